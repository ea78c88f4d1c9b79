using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Base;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Entity
{
    /// <summary>What an item action hands to the host's module: the panel's records and their parent.</summary>
    public class ItemActionArgs : System.EventArgs
    {
        public ItemActionArgs(EntityType entityType, IList<IEntityItem> entities, IEntityItem parentEntity, object value = null)
        {
            EntityType = entityType;
            Entities = entities;
            ParentEntity = parentEntity;
            Value = value;
        }

        public EntityType EntityType { get; }
        public IList<IEntityItem> Entities { get; }
        public IEntityItem ParentEntity { get; }
        /// <summary>What else the action needs: a calendar owner's id, a web address.</summary>
        public object Value { get; }
    }

    /// <summary>
    /// The panels' item commands. Those that open another module of the host (mail, calendar,
    /// record editor, ...) hand the selected records to the module registered under the action's
    /// name; delete, unlink, enable/disable and copying email addresses act here on the cache and
    /// the clipboard.
    /// </summary>
    public static class ItemAction
    {
        public static void AddItem(ISinglePanel panel) => AddItem(panel, panel.PanelEntityType);
        public static void AddItem(ISinglePanel panel, EntityType entityType) => NewEntity(panel, entityType, panel.ParentEntity);
        public static void EditItem(ISinglePanel panel) => Hand(Actions.OpenEntity, panel);
        public static void NewEmail(ISinglePanel panel) => Hand(Actions.NewEmail, panel);
        public static void NewSMS(ISinglePanel panel) => Hand(Actions.NewSMS, panel);
        public static void NewEmailOthers(ISinglePanel panel) => Hand(Actions.NewEmailOthers, panel);
        public static void NewLetter(ISinglePanel panel) => Hand(Actions.NewLetter, panel);
        public static void NewLetterOther(ISinglePanel panel) => Hand(Actions.NewLetterOther, panel);
        public static void NewBulkEmail(ISinglePanel panel) => Hand(Actions.NewBulkEmail, panel);
        public static void NewBulkSMS(ISinglePanel panel) => Hand(Actions.NewBulkSMS, panel);
        public static void NewPhoneCall(ISinglePanel panel) => Hand(Actions.NewPhoneCall, panel);
        public static void NewAppointment(ISinglePanel panel) => Hand(Actions.NewAppointment, panel);
        public static void NewSharedAppointment(ISinglePanel panel, Guid ownerId) => Hand(Actions.NewSharedAppointment, panel, ownerId);
        public static void NewNote(ISinglePanel panel) => Hand(Actions.NewNote, panel);
        public static void NewRoster(ISinglePanel panel) => Hand(Actions.NewRoster, panel);
        public static void AddRosterMember(ISinglePanel panel) => Hand(Actions.AddRosterMember, panel);
        public static void NewTask(ISinglePanel panel) => Hand(Actions.NewTask, panel);
        public static void TaskTemplate(ISinglePanel panel) => Hand(Actions.TaskTemplate, panel);
        public static void NewOpportunity(ISinglePanel panel) => Hand(Actions.NewOpportunity, panel);
        public static void NewEstimate(ISinglePanel panel) => Hand(Actions.NewEstimate, panel);
        public static void NewInvoice(ISinglePanel panel) => Hand(Actions.NewInvoice, panel);
        public static void NewWaybill(ISinglePanel panel) => Hand(Actions.NewWaybill, panel);
        public static void NewTicket(ISinglePanel panel) => Hand(Actions.NewTicket, panel);
        public static void ShowSummary(ISinglePanel panel) => Hand(Actions.ShowSummary, panel);

        /// <summary>A new record of the type, made by the record editor in the selected project.</summary>
        public static void AddEntityToProject(ISinglePanel panel, EntityType entityType) => NewEntity(panel, entityType, panel.SelectedEntities.FirstOrDefault());

        /// <summary>Deletes the selected records, or only unlinks them from the panel's parent.</summary>
        public static void DeleteItem(ISinglePanel panel, bool unlinkOnly)
        {
            foreach (var entity in panel.SelectedEntities)
            {
                if ((unlinkOnly || panel.ParentRelation == EntityRelationType.DATA) && panel.ParentEntity != null)
                    EntityRelationDB.Unlink(panel, panel.ParentEntity.Entity, entity.Entity, panel.ParentRelation);
                else
                    CommonDB.Remove(panel, entity);
            }
        }

        public static void EnableDisable(ISinglePanel panel, bool disable)
        {
            foreach (var entity in panel.SelectedEntities)
            {
                var changed = (EntityItem)entity.Clone();
                changed.IfDisabled = disable;
                CommonDB.Update(panel, changed);
            }
        }

        /// <summary>Puts the selected records' email addresses on the clipboard, separated by "; ".</summary>
        public static void CopyEmailAddress(ISinglePanel panel)
        {
            var addresses = panel.SelectedEntities.Select(entity => entity.EmailAddress).Where(address => !string.IsNullOrEmpty(address)).ToList();
            if (addresses.Count > 0)
                Clipboard.SetText(string.Join("; ", addresses));
        }

        public static Task ShowMap(ISinglePanel panel)
        {
            Browse(panel, entity =>
            {
                var address = (entity as ContactItem)?.PostAddress;
                var query = address == null ? entity.Name : string.Join(" ", address.Street1, address.Zip, address.City, address.Country);
                return "https://www.google.com/maps/search/?api=1&query=" + Uri.EscapeDataString(query);
            });
            return Task.CompletedTask;
        }

        public static void ShowWebsite(ISinglePanel panel) => Browse(panel, entity => ((EntityItem)entity).Website);
        public static void Facebook(ISinglePanel panel) => Browse(panel, entity => "https://www.facebook.com/search/top?q=" + Uri.EscapeDataString(entity.Name));
        public static void Twitter(ISinglePanel panel) => Browse(panel, entity => "https://twitter.com/search?q=" + Uri.EscapeDataString(entity.Name));
        public static void LinkedIn(ISinglePanel panel) => Browse(panel, entity => "https://www.linkedin.com/search/results/all/?keywords=" + Uri.EscapeDataString(entity.Name));

        /// <summary>Asks the record editor for a new record of the type under the parent.</summary>
        private static void NewEntity(ISinglePanel panel, EntityType entityType, IEntityItem parent)
        {
            Actions.PerformAction(Actions.NewEntity, "", panel, new ItemActionArgs(entityType, new List<IEntityItem>(), parent));
        }

        private static void Hand(string actionName, ISinglePanel panel, object value = null)
        {
            Actions.PerformAction(actionName, "", panel, new ItemActionArgs(panel.PanelEntityType, panel.SelectedEntities, panel.ParentEntity, value));
        }

        /// <summary>Opens a web page per selected record in the host's browser; records with no address are passed over.</summary>
        private static void Browse(ISinglePanel panel, Func<IEntityItem, string> address)
        {
            foreach (var entity in panel.SelectedEntities)
            {
                var url = address(entity);
                if (!string.IsNullOrWhiteSpace(url))
                    Actions.PerformAction(Actions.BrowseWebsite, "", panel, new LoadFormArgs(entity.Entity, url));
            }
        }
    }
}
