/*
 * Seeds the shared client state that the example's panels read. Seed clears the record cache, the
 * permission store and the module registry, then fills the cache with a handful of records and
 * Member links. It makes the seeded user the login user and grants that user rights on every
 * entity and item type. It also registers one StandInModule under every action name and module
 * key. Linked is how the list panels load their rows: it turns relation ids back into cached
 * records. StandInModule is where each registered action ends up; it keeps the call and raises
 * ActionReceived so the window can log it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Entity;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Server;
using Global = PELDEBEX.Client.Global.Global;

namespace Example
{
    /// <summary>
    /// Stand-in for the host's other modules (mail, calendar, documents, record editor, ...),
    /// which are not part of this library: it only records and shows what it was handed.
    /// </summary>
    public class StandInModule : IModule
    {
        /// <summary>
        /// Every action in call order, with the args it came with; Describe reads only the last
        /// entry.
        /// </summary>
        public List<(string Action, object Args)> Received { get; } = new List<(string, object)>();

        /// <summary>
        /// Raised after the call is recorded, so a handler that calls Describe sees that very call.
        /// </summary>
        public event EventHandler ActionReceived;

        public object PerformAction(string actionName, object sender, object args)
        {
            Received.Add((actionName, args));
            ActionReceived?.Invoke(this, EventArgs.Empty);
            // Only the shared-calendar query gets an answer, an empty ListSharedCalendarsArgs, so
            // a caller looking for shared calendar owners finds none; every other action returns
            // null.
            return actionName == CalendarActionConstants.LIST_SHARED_CALENDAR ? new ListSharedCalendarsArgs() : null;
        }

        public void ShowUI(bool show, IWin32Window owner, bool activate)
        {
        }

        /// <summary>A line telling what the module received last.</summary>
        public string Describe()
        {
            // Last throws on an empty list, so Describe is only valid after PerformAction has run
            // at least once; the ActionReceived handler meets that.
            var (action, args) = Received.Last();
            // Records are named only when args is an ItemActionArgs with a non-null Entities list;
            // otherwise records stays null.
            var records = (args as ItemActionArgs)?.Entities?.Select(entity => entity.Name);
            // Example: a new-email action on two selected contacts gives the action name, a colon
            // and the two names joined by commas. Other args, such as a LoadFormArgs, print
            // through ToString after a space, and null args leave just the action and a space.
            return action + (records == null ? " " + args : ": " + string.Join(", ", records));
        }
    }

    /// <summary>The host's data and session: a few records in the client cache, the login user and the grants.</summary>
    public static class ExampleData
    {
        /// <summary>
        /// Filled by Seed and null until it runs.
        /// </summary>
        public static CompanyItem Acme, Globex;
        public static ContactItem Alice, Bob, Carol, Dave;
        public static ProjectItem Website;
        public static UserShort User;

        public static StandInModule Seed()
        {
            // The cache, the grants and the module registry are emptied first, so nothing from an
            // earlier Seed is kept in those three.
            CommonDB.Clear();
            PermissionDB.Clear();
            ModuleInfoCollection.InstanceOf().Clear();

            // The login user's own contact record; User points to it through ContactId.
            var me = new ContactItem { FirstName = "Una", LastName = "User", EmailAddress = "una@example.com" };
            User = new UserShort { Name = "una", ContactId = me.Id };
            Acme = new CompanyItem { CompanyName = "Acme Ltd", EmailAddress = "info@acme.example" };
            Globex = new CompanyItem { CompanyName = "Globex" };
            // Only this contact has a postal address, which the map command uses instead of the
            // record name.
            Alice = new ContactItem { FirstName = "Alice", LastName = "Archer", EmailAddress = "alice@acme.example", TypeName = "Supplier", CreateTime = DateTime.Today.AddDays(-3), PostAddress = new PostAddress { Street1 = "1 Main St", City = "Springfield", Zip = "12345" } };
            Bob = new ContactItem { FirstName = "Bob", LastName = "Baker", EmailAddress = "bob@acme.example", TypeName = "Customer", CreateTime = DateTime.Today.AddDays(-1), Website = "https://bob.example" };
            // No email address, so copying addresses passes over this contact; it is also the one
            // seeded as disabled.
            Carol = new ContactItem { FirstName = "Carol", LastName = "Cook", TypeName = "Customer", CreateTime = DateTime.Today.AddDays(-2), IfDisabled = true };
            Dave = new ContactItem { FirstName = "Dave", LastName = "Diaz", EmailAddress = "dave@globex.example" };
            Website = new ProjectItem { Name = "New website", Status = "Open", PercentComplete = 10 };
            Global.LoginUserId = User.Id;
            foreach (var item in new IEntityItem[] { User, me, Acme, Globex, Alice, Bob, Carol, Dave, Website })
                CommonDB.Add(null, item);
            // Each company links its contacts as Member, and these are the relations Linked reads
            // back: three rows for the first company's panel, one for the second's.
            foreach (var contact in new[] { Alice, Bob, Carol })
                EntityRelationDB.Link(null, Acme.Entity, contact.Entity, EntityRelationType.Member);
            EntityRelationDB.Link(null, Globex.Entity, Dave.Entity, EntityRelationType.Member);
            // The user's Member link to the project is what fills the projects panel.
            EntityRelationDB.Link(null, User.Entity, Website.Entity, EntityRelationType.Member);

            // A single form config, offered in the context menu for contacts only.
            Global.FormConfigs = new List<FormConfig>
            {
                new FormConfig { Label = "https://www.google.com/search", MenuDisplayName = "Search the web", ShowInContextMenu = true, MenuTypes = { EntityType.Contact } },
            };
            // Every right listed here on each entity type, then CREATE alone on each item type.
            foreach (EntityType entityType in Enum.GetValues(typeof(EntityType)))
                PermissionDB.Grant(User.Id, entityType, AccessRight.READ | AccessRight.CREATE | AccessRight.UPDATE | AccessRight.DELETE | AccessRight.ManageRelation | AccessRight.MERGE | AccessRight.POST);
            foreach (ItemType itemType in Enum.GetValues(typeof(ItemType)))
                PermissionDB.Grant(User.Id, itemType, AccessRight.CREATE);

            var module = new StandInModule();
            // Collects the value of every public static field of Actions and ModuleId, plus two
            // further keys; the cast holds because each such field shown is a string.
            var keys = typeof(Actions).GetFields(BindingFlags.Public | BindingFlags.Static)
                .Concat(typeof(ModuleId).GetFields(BindingFlags.Public | BindingFlags.Static))
                .Select(field => (string)field.GetValue(null)).Concat(new[] { "IMPORT", "MenuEvent_CategoryText_ItemClickPaste" });
            foreach (var key in keys)
                ModuleInfoCollection.InstanceOf().Register(key, () => module);
            return module;
        }

        public static void OfferAllMenus(PanelMenus menus)
        {
            // Sets each public property of PanelMenus to true by reflection; a property that is
            // not a writable bool makes SetValue throw.
            foreach (var property in typeof(PanelMenus).GetProperties())
                property.SetValue(menus, true);
        }

        /// <summary>The cached records of a type linked to the parent by the relation.</summary>
        public static IList<T> Linked<T>(IEntityItem parent, EntityType entityType, EntityRelationType relationType) where T : IEntityItem
        {
            // ListAllIds gives the ids related to the parent, and each is looked up in the cache
            // as the requested type. OfType drops null or differently typed lookups, so an id
            // missing from the cache just leaves no row.
            return EntityRelationDB.ListAllIds(parent.EntityType, parent.Id, entityType, relationType)
                .Select(id => CommonDB.GetEntityItem(new Entity(entityType, id))).OfType<T>().ToList();
        }
    }
}
