/*
 * Holds the client's records in memory, keyed by their type and id, together with a list of the
 * links between them. CommonDB and EntityRelationDB each lock their own collection while changing
 * it. They raise the matching static event after the lock is released, on the thread that made the
 * change. CompanyDB, ProjectDB and UserDB read typed records through CommonDB.GetEntityItem.
 * PermissionDB keeps granted rights as flag masks per user and type, and tests a requested mask
 * against them. Removing a record first unlinks each of its links, then drops the record, then
 * raises the remove event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Access.Cache
{
    /// <summary>
    /// parentItem is whatever the caller passed to CommonDB.Add, null by default. CommonDB.Remove
    /// always passes null.
    /// </summary>
    public delegate void AddEntityItemEventHandler(object sender, IEntityItem entityItem, IEntityItem parentItem);
    public delegate void UpdateEntityItemEventHandler(object sender, IEntityItem entityItem);
    public delegate void RemoveEntityItemEventHandler(object sender, IEntityItem entityItem, IEntityItem parentItem);
    public delegate void LinkEventHandler(object sender, LinkEventArgs args);

    /// <summary>
    /// Carries the single relation that was added or removed.
    /// </summary>
    public class LinkEventArgs : EventArgs
    {
        public LinkEventArgs(EntityRelationItem entityRelation)
        {
            EntityRelation = entityRelation;
        }

        public EntityRelationItem EntityRelation { get; }
    }

    /// <summary>Raised by the client cache when records are added, changed or removed.</summary>
    public static class EntityItemEvents
    {
        /// <summary>
        /// Handlers subscribe once for the whole process, because the events are static.
        /// </summary>
        public static event AddEntityItemEventHandler AddEntityItem;
        public static event UpdateEntityItemEventHandler UpdateEntityItem;
        public static event RemoveEntityItemEventHandler RemoveEntityItem;

        /// <summary>
        /// The null-conditional Invoke makes a raise with no subscribers a no-op. Handlers run
        /// synchronously on the raising thread.
        /// </summary>
        internal static void RaiseAdd(object sender, IEntityItem item, IEntityItem parent) => AddEntityItem?.Invoke(sender, item, parent);
        internal static void RaiseUpdate(object sender, IEntityItem item) => UpdateEntityItem?.Invoke(sender, item);
        internal static void RaiseRemove(object sender, IEntityItem item, IEntityItem parent) => RemoveEntityItem?.Invoke(sender, item, parent);
    }

    /// <summary>Raised by the client cache when links between records are made or removed.</summary>
    public static class EntityRelationEvents
    {
        public static event LinkEventHandler NewLink;
        public static event LinkEventHandler RemoveLink;

        /// <summary>
        /// Each raise wraps the relation in a new LinkEventArgs.
        /// </summary>
        internal static void RaiseNewLink(object sender, EntityRelationItem relation) => NewLink?.Invoke(sender, new LinkEventArgs(relation));
        internal static void RaiseRemoveLink(object sender, EntityRelationItem relation) => RemoveLink?.Invoke(sender, new LinkEventArgs(relation));
    }
}

namespace PELDEBEX.Client.Access.Cache.Shared
{
    using Entity = PELDEBEX.ServerCluster.Object.Entity;

    using PELDEBEX.Client.Global;

    /// <summary>
    /// The client's in-memory record cache. Workers change it off the UI thread: the data is
    /// locked, the events are raised outside the lock.
    /// </summary>
    public static class CommonDB
    {
        /// <summary>
        /// Keyed by Entity, which compares by type and id. A freshly built Entity with the same
        /// pair therefore finds the stored record.
        /// </summary>
        private static readonly Dictionary<Entity, IEntityItem> items = new Dictionary<Entity, IEntityItem>();

        /// <summary>
        /// A null key returns null before the lookup is made. A Dictionary lookup would throw on a
        /// null key.
        /// </summary>
        public static IEntityItem GetEntityItem(Entity entity)
        {
            lock (items)
                return entity != null && items.TryGetValue(entity, out var item) ? item : null;
        }

        /// <summary>
        /// ToList copies the matching values while the lock is held, so callers can enumerate the
        /// result without the lock.
        /// </summary>
        public static IEnumerable<IEntityItem> List(EntityType entityType)
        {
            lock (items)
                return items.Values.Where(item => item.EntityType == entityType).ToList();
        }

        /// <summary>
        /// The indexer overwrites any record with the same key. Adding a record that is already
        /// cached therefore replaces it and still raises Add, not Update.
        /// </summary>
        public static void Add(object sender, IEntityItem item, IEntityItem parent = null)
        {
            // The event is raised after the lock is released, so other threads are not blocked
            // while handlers run.
            lock (items)
                items[item.Entity] = item;
            EntityItemEvents.RaiseAdd(sender, item, parent);
        }

        /// <summary>
        /// Works like Add, but raises Update. A record that is not yet cached is inserted.
        /// </summary>
        public static void Update(object sender, IEntityItem item)
        {
            lock (items)
                items[item.Entity] = item;
            EntityItemEvents.RaiseUpdate(sender, item);
        }

        /// <summary>Removes the record and its links.</summary>
        public static void Remove(object sender, IEntityItem item)
        {
            // ListRelations returns a copy, so unlinking inside this loop does not change the
            // sequence being enumerated. Each unlink raises RemoveLink before the record's own
            // Remove event.
            foreach (var relation in EntityRelationDB.ListRelations(item.Entity))
            {
                EntityRelationDB.Unlink(sender, relation);
            }
            // Removing a key that is absent does nothing, but the Remove event is still raised.
            lock (items)
                items.Remove(item.Entity);
            EntityItemEvents.RaiseRemove(sender, item, null);
        }

        /// <summary>
        /// Empties records and links without raising any event. PermissionDB is left untouched.
        /// </summary>
        public static void Clear()
        {
            lock (items)
                items.Clear();
            EntityRelationDB.Clear();
        }
    }

    public static class CompanyDB
    {
        /// <summary>
        /// Returns null when the company is not cached or the cached record is not a CompanyItem.
        /// </summary>
        public static CompanyItem CompanyFromCompanyId(Guid companyId) => CommonDB.GetEntityItem(new Entity(EntityType.Company, companyId)) as CompanyItem;
    }

    public static class ProjectDB
    {
        /// <summary>Reads a copy of the project for editing; null when it is not cached.</summary>
        public static ProjectLong Read(Guid projectId)
        {
            // A record cached under the project key but of another class counts as not cached.
            var project = CommonDB.GetEntityItem(new Entity(EntityType.Project, projectId)) as ProjectItem;
            // Clone is a memberwise copy, so field edits on the result do not reach the cache
            // until Update stores it. Reference members, such as objects, are still shared.
            return project == null ? null : new ProjectLong((ProjectItem)project.Clone());
        }

        public static void Update(object sender, ProjectLong project)
        {
            // Stamps local time before storing, so every update through here refreshes ModifyTime.
            project.Project.ModifyTime = DateTime.Now;
            CommonDB.Update(sender, project.Project);
        }
    }

    public static class UserDB
    {
        /// <summary>
        /// Null when the login user's record is not cached.
        /// </summary>
        public static UserShort CurrentUser() => CommonDB.GetEntityItem(new Entity(EntityType.User, Global.LoginUserId)) as UserShort;
    }

    public static class EntityRelationDB
    {
        /// <summary>
        /// A plain list with no key. Link's Find check is what keeps one relation per pair and
        /// type.
        /// </summary>
        private static readonly List<EntityRelationItem> relations = new List<EntityRelationItem>();

        /// <summary>Ids of the records of rightType linked to the given record by the relation, on either side.</summary>
        public static Guid[] ListAllIds(EntityType leftType, Guid leftId, EntityType rightType, EntityRelationType relationType)
        {
            // Matches links in either direction. For example, link (Project P, Contact C, Member)
            // with ListAllIds(Contact, C, Project, Member) hits the second branch and yields P.
            var ids = new List<Guid>();
            lock (relations)
            {
                foreach (var relation in relations.Where(r => r.Type == relationType))
                {
                    if (relation.LeftType == leftType && relation.LeftId == leftId && relation.RightType == rightType)
                        ids.Add(relation.RightId);
                    else if (relation.RightType == leftType && relation.RightId == leftId && relation.LeftType == rightType)
                        ids.Add(relation.LeftId);
                }
            }
            // Distinct returns each id once, whichever branch matched it.
            return ids.Distinct().ToArray();
        }

        /// <summary>
        /// Returns a copy of every link with the entity on either side.
        /// </summary>
        public static IList<EntityRelationItem> ListRelations(Entity entity)
        {
            lock (relations)
                return relations.Where(r => new Entity(r.LeftType, r.LeftId) == entity || new Entity(r.RightType, r.RightId) == entity).ToList();
        }

        /// <summary>Links parent and child; a link that exists already is left as it is.</summary>
        public static void Link(object sender, Entity parent, Entity child, EntityRelationType relationType)
        {
            // Built outside the lock, with parent on the left and child on the right.
            var relation = new EntityRelationItem(parent.EntityType, parent.Id, child.EntityType, child.Id, relationType);
            lock (relations)
            {
                // Find checks both orientations, so linking B to A when A to B exists is a no-op
                // and raises no event.
                if (Find(parent, child, relationType) != null)
                    return;
                relations.Add(relation);
            }
            // Raised only when a new relation was actually stored.
            EntityRelationEvents.RaiseNewLink(sender, relation);
        }

        /// <summary>
        /// When no matching link exists, nothing happens and no event is raised.
        /// </summary>
        public static void Unlink(object sender, Entity parent, Entity child, EntityRelationType relationType)
        {
            EntityRelationItem relation;
            lock (relations)
                relation = Find(parent, child, relationType);
            if (relation != null)
                Unlink(sender, relation);
        }

        /// <summary>
        /// List.Remove compares EntityRelationItem by reference, because the class does not
        /// override Equals, so the exact stored instance must be passed.
        /// </summary>
        internal static void Unlink(object sender, EntityRelationItem relation)
        {
            lock (relations)
                relations.Remove(relation);
            EntityRelationEvents.RaiseRemoveLink(sender, relation);
        }

        /// <summary>
        /// Raises no RemoveLink events.
        /// </summary>
        internal static void Clear()
        {
            lock (relations)
                relations.Clear();
        }

        /// <summary>
        /// Does not lock itself, so callers must already hold the lock on relations.
        /// </summary>
        private static EntityRelationItem Find(Entity parent, Entity child, EntityRelationType relationType)
        {
            return relations.FirstOrDefault(r => r.Type == relationType &&
                (new Entity(r.LeftType, r.LeftId) == parent && new Entity(r.RightType, r.RightId) == child ||
                 new Entity(r.LeftType, r.LeftId) == child && new Entity(r.RightType, r.RightId) == parent));
        }
    }

    /// <summary>Rights granted per user and record or item type, set by the host.</summary>
    public static class PermissionDB
    {
        /// <summary>
        /// Keyed by the (user id, type) tuple. Each Grant replaces the earlier mask instead of
        /// merging with it: granting READ and then UPDATE leaves only UPDATE.
        /// </summary>
        private static readonly Dictionary<(Guid, EntityType), AccessRight> entityRights = new Dictionary<(Guid, EntityType), AccessRight>();
        private static readonly Dictionary<(Guid, ItemType), AccessRight> itemRights = new Dictionary<(Guid, ItemType), AccessRight>();

        public static void Grant(Guid userId, EntityType entityType, AccessRight rights) => entityRights[(userId, entityType)] = rights;
        public static void Grant(Guid userId, ItemType itemType, AccessRight rights) => itemRights[(userId, itemType)] = rights;

        public static void Clear()
        {
            entityRights.Clear();
            itemRights.Clear();
        }

        /// <summary>True when the owner holds every right in the mask.</summary>
        public static bool IsAuthorized(OwnerEntity owner, AccessRight rights)
        {
            // A missing key leaves granted at 0. For example, granted READ|UPDATE (5) asked for
            // READ|DELETE (9) gives 5&9=1, which is not 9, so the result is false. Asking for 0 is
            // always true.
            entityRights.TryGetValue((owner.UserId, owner.EntityType), out var granted);
            return (granted & rights) == rights;
        }

        /// <summary>
        /// Same mask test against the item-type grants.
        /// </summary>
        public static bool IsAuthorized(OwnerItem owner, AccessRight rights)
        {
            itemRights.TryGetValue((owner.UserId, owner.ItemType), out var granted);
            return (granted & rights) == rights;
        }

        /// <summary>The login user's rights on the record's type; false for no record.</summary>
        public static bool IsAuthorized(IEntityItem entityItem, AccessRight rights)
        {
            // Looks up the rights for the exact login user id and the record's type.
            return entityItem != null && IsAuthorized(new OwnerEntity(entityItem.EntityType, Global.LoginUserId), rights);
        }

        /// <summary>True when there are records and the login user holds the rights on every one.</summary>
        public static bool IsAuthorized(IList<IEntityItem> entityItems, AccessRight rights)
        {
            // An empty or null list is false, and so is any null record within it.
            return entityItems != null && entityItems.Count > 0 && entityItems.All(item => IsAuthorized(item, rights));
        }
    }
}
