/*
 * Connects the generic entity list panel to the rest of the client: it subscribes context-menu
 * buttons and shared entity, relation and language events, registers drop handlers for many kinds
 * of dragged items, and fills a submenu with shared calendar owners. The list control's current
 * selection is the shared input for two paths. One builds the drag payload when entities are
 * dragged out of the list. The other builds a query URL from a single selected entity and hands it
 * to the shell.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using PELDEBEX.Client.Access.Cache;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.DragDrop;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Framework.DragDrop;
using PELDEBEX.Client.Framework.Email.Action;
using PELDEBEX.Client.Framework.Main.BusinessPanel.DragItems;
using PELDEBEX.Client.Framework.Scan.LogPanel;
using PELDEBEX.Client.Framework.Windows.DragItems;
using PELDEBEX.Client.Global;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Server;
using FormConfig = PELDEBEX.ServerCluster.Server.FormConfig;
using ItemName = PELDEBEX.Client.Config.ItemName;

namespace PELDEBEX.Client.Entity
{
    public partial class CtrlEntityListViewPanel<T> : CtrlListViewPanel where T : IEntityItem
    {
        /// <summary>
        /// Builds a URL from the config's Label plus search terms taken from the single selected
        /// entity, then passes it to Process.Start. It returns without doing anything when the
        /// config is null or when the selection is not exactly one entity. For example, a contact
        /// with first name "Ann" and last name "Lee" and no other fields, with a label lacking
        /// "?q=", yields Label + "?q=+Ann+Lee&amp;id=&lt;id&gt;&amp;loginUserId=&lt;user&gt;".
        /// </summary>
        private void OpenWebSearch(FormConfig e)
        {
            if (e == null)
            {
                return;
            }

            var googleAddress = new StringBuilder(e.Label);

            // When the label already holds "?q=", nothing is added here, so the terms are appended
            // straight after whatever text already ends the label.
            if (!e.Label.Contains("?q="))
            {
                googleAddress.Append("?q=");
            }

            // The selection is checked only after the builder is started. A missing selection, an
            // empty one or a multi-item one all end the method quietly, with no message shown.
            var entityItems = CtrlListView.SelectedEntities;
            if (entityItems == null || entityItems.Count != 1)
            {
                return;
            }

            var entityItem = entityItems[0].Clone();

            // Both values are taken before the switch, so they are appended for every entity type
            // that does not throw below.
            var id = entityItem.Id;
            var loginUserId = Global.Global.LoginUserId;

            switch (entityItem.EntityType)
            {
                
                // Each term is appended only when it is not null or whitespace, and each one is
                // prefixed with "+". The query text therefore starts with "+" directly after
                // "?q=".
                case EntityType.Contact:
                    var contact = (ContactItem)entityItem;

                    if (!string.IsNullOrWhiteSpace(contact.FirstName))
                    {
                        googleAddress.Append("+" + Uri.EscapeDataString(contact.FirstName));
                    }

                    if (!string.IsNullOrWhiteSpace(contact.LastName))
                    {
                        googleAddress.Append("+" + Uri.EscapeDataString(contact.LastName));
                    }

                    if (!string.IsNullOrWhiteSpace(contact.EmailAddress))
                    {
                        googleAddress.Append("+" + Uri.EscapeDataString(contact.EmailAddress));
                    }

                    // Only the first id returned for a Default relation to a company is used, so
                    // which company name appears depends on the order ListAllIds returns.
                    var companyIds = EntityRelationDB.ListAllIds(EntityType.Contact, contact.Id, EntityType.Company, EntityRelationType.Default);

                    if (companyIds.Length > 0)
                    {
                        var company = CompanyDB.CompanyFromCompanyId(companyIds[0]);

                        // The null-conditional covers a lookup that returns no company as well as
                        // a company with an empty name. In both cases the term is skipped.
                        if (!string.IsNullOrWhiteSpace(company?.CompanyName))
                        {
                            googleAddress.Append("+" + Uri.EscapeDataString(company.CompanyName));
                        }
                    }

                    // Postal fields are added in a fixed order (street, city, zip, region,
                    // country), and only when the contact has a PostAddress object.
                    if (contact.PostAddress != null)
                    {
                        if (!string.IsNullOrWhiteSpace(contact.PostAddress.Street1))
                        {
                            googleAddress.Append("+" + Uri.EscapeDataString(contact.PostAddress.Street1));
                        }

                        if (!string.IsNullOrWhiteSpace(contact.PostAddress.City))
                        {
                            googleAddress.Append("+" + Uri.EscapeDataString(contact.PostAddress.City));
                        }

                        if (!string.IsNullOrWhiteSpace(contact.PostAddress.Zip))
                        {
                            googleAddress.Append("+" + Uri.EscapeDataString(contact.PostAddress.Zip));
                        }

                        if (!string.IsNullOrWhiteSpace(contact.PostAddress.Region))
                        {
                            googleAddress.Append("+" + Uri.EscapeDataString(contact.PostAddress.Region));
                        }

                        if (!string.IsNullOrWhiteSpace(contact.PostAddress.Country))
                        {
                            googleAddress.Append("+" + Uri.EscapeDataString(contact.PostAddress.Country));
                        }
                    }

                    break;

                // Companies and users add no terms, so their URL carries an empty query followed
                // by only the id and login user parameters.
                case EntityType.Company:
                case EntityType.User:
                    break;

                // Any other entity type throws here, before Process.Start is reached. The
                // exception is not caught in this method, so it reaches whoever invoked
                // OpenWebSearch.
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // The id and login user id are formatted with their default string form and are not
            // escaped, unlike the search terms.
            googleAddress.Append(string.Format("&id={0}", id));

            googleAddress.Append(string.Format("&loginUserId={0}", loginUserId));
            // Each term was escaped on its own, so the "?", "&" and "=" added above stay the only
            // separators, and an "&", "#" or "+" inside a name or address stays part of its term.
            Process.Start(googleAddress.ToString());
        }

        /// <summary>
        /// Every subscription uses +=, so each call adds another copy of each handler. Running this
        /// more than once on the same panel makes every click and event be handled repeatedly.
        /// </summary>
        private void InitListViewEvents()
        {
            CtrlListView.OpenEntities += OnOpenEntities;
            CtrlListView.DeleteEntities += OnDeleteEntities;

            // These buttons share one handler, as do EmailSubItem and SmsButton. The clicked item
            // arrives in ItemClickEventArgs, so a single handler can serve all of them.
            foreach (BarButtonItem item in AllMenuButtons)
            {
                item.ItemClick += m_ItemClick;
            }
            EmailSubItem.ItemClick += m_ItemClick;
            SmsButton.ItemClick += m_ItemClick;

            // The two project buttons get dedicated handlers, which differ only in the EntityType
            // they pass to ItemAction.AddEntityToProject.
            ProjectContactButton.ItemClick += OnAddContactToProjectClick;
            ProjectCompanyButton.ItemClick += OnAddCompanyToProjectClick;
            CopyButton.ItemClick += OnMenuItemClick;
            CutItem.ItemClick += OnMenuItemClick;
            CopyEmailAddressButton.ItemClick += OnMenuItemClick;
            PasteButton.ItemClick += OnMenuItemClick;
            m_mnuSortAsc.ItemClick += OnMenuItemClick;
            m_mnuSortDsc.ItemClick += OnMenuItemClick;
            CreateTimeSortAscButton.ItemClick += OnMenuItemClick;
            CreateTimeSortDescButton.ItemClick += OnMenuItemClick;
            ModifyTimeSortAscButton.ItemClick += OnMenuItemClick;
            ModifyTimeSortDescButton.ItemClick += OnMenuItemClick;
            LastContactTimeSortAscButton.ItemClick += OnMenuItemClick;
            LastContactTimeSortDescButton.ItemClick += OnMenuItemClick;
            OneLineDisplayButton.ItemClick += OnMenuItemClick;
            MultipleLineDisplayButton.ItemClick += OnMenuItemClick;
            m_mnuSortType.ItemClick += OnMenuItemClick;
            m_mnuSortName.ItemClick += OnMenuItemClick;
            ShowTypeItem.ItemClick += OnMenuItemClick;
            DisplayNameButton.ItemClick += OnMenuItemClick;
            DisplayCaptionButton.ItemClick += OnMenuItemClick;
            ShowDisabledButton.ItemClick += OnMenuItemClick;
            SummaryButton.ItemClick += OnMenuItemClick;
            BulkEmailAnalyticsButton.ItemClick += OnMenuItemClick;
            MergeButton.ItemClick += OnMenuItemClick;
            DuplicatesButton.ItemClick += OnMenuItemClick;
            PasteLinkButton.ItemClick += OnMenuItemClick;
            CopyDetailsButton.ItemClick += OnMenuItemClick;
            PrintDetailsButton.ItemClick += OnMenuItemClick;
            AddToProjectItem.ItemClick += OnMenuItemClick;
            EditPercentItem.ItemClick += OnMenuItemClick;
            EditStatusItem.ItemClick += OnMenuItemClick;
            BirthdayAlarmButton.ItemClick += OnMenuItemClick;
            // The paste menu is refreshed every time the popup is about to open, so its state
            // matches what is available at that moment rather than at setup.
            m_ppuMain.BeforePopup += RefreshPasteMenu;

            // Registers OnSenderAddedAsContact as this panel's handler for the ADDSENDERASCONTACT
            // component event, under the ADDCONTACTNAME label.
            Events.AddSupportedEvent(CompEvents.ADDSENDERASCONTACT, ADDCONTACTNAME, OnSenderAddedAsContact);

            // From here on the panel listens to entity relation changes, entity add, update and
            // remove events, and language changes raised outside this control.
            EntityRelationEvents.NewLink += OnNewLink;
            EntityRelationEvents.RemoveLink += OnRemoveLink;
            EntityItemEvents.AddEntityItem += OnAddEntityItem;
            EntityItemEvents.UpdateEntityItem += OnUpdateEntityItem;
            EntityItemEvents.RemoveEntityItem += OnRemoveEntityItem;
            LanguageService.LanguageChanged += OnLanguageChanged;
        }

        private void OnAddCompanyToProjectClick(object sender, ItemClickEventArgs e)
        {
            ItemAction.AddEntityToProject(this, EntityType.Company);
        }

        private void OnAddContactToProjectClick(object sender, ItemClickEventArgs e)
        {
            ItemAction.AddEntityToProject(this, EntityType.Contact);
        }

        /// <summary>
        /// Asks the calendar module's primary module for the list of shared calendar owners, then
        /// adds one button per owner to CalendarShareSubItem. If no primary module is present, the
        /// submenu is left unchanged. Existing links are not removed here, so each call appends
        /// another set of owner buttons.
        /// </summary>
        private void PopulateSharedCalendarMenu()
        {
            var module = ModuleInfoCollection.InstanceOf()[ModuleId.CALENDAR].PrimaryModule;

            if (module == null)
            {
                return;
            }

            var eventArgs = (ListSharedCalendarsArgs)module.PerformAction(CalendarActionConstants.LIST_SHARED_CALENDAR, this, null);

            foreach (var sharedCalendarOwner in eventArgs.SharedCalendarOwners)
            {
                // The owner's Id is stored in Tag because OnSharedCalendarItemClick reads it back
                // from the clicked item to decide whose calendar receives the new appointment.
                var item = new BarButtonItem
                {
                    Caption = sharedCalendarOwner.ToString(),
                    ImageIndex = ControlIconList.User,
                    Tag = sharedCalendarOwner.Id
                };

                item.ItemClick += OnSharedCalendarItemClick;

                CalendarShareSubItem.ItemLinks.Add(item);
            }
        }

        private void OnSharedCalendarItemClick(object sender, ItemClickEventArgs e)
        {
            // The unboxing cast requires Tag to hold a Guid, which matches the owner Id stored by
            // PopulateSharedCalendarMenu.
            var ownerId = (Guid)e.Item.Tag;

            ItemAction.NewSharedAppointment(this, ownerId);
        }

        /// <summary>
        /// Maps each dragged item type, and where given a DragDropAction, to the handler that
        /// processes a drop onto the list. Every registration uses GetDragDropEffect and the same
        /// value 10. Most types are registered twice: once through the overload without an action
        /// and once with DragDropAction.Copy, and each registration has its own handler. The two
        /// strings are the lowercased singular and plural item names. The null-conditional passes
        /// null when a name is missing.
        /// </summary>
        private void RegisterDropTargets()
        {
            Facade.AddSupportedDrop(CtrlListView, typeof(EntityDragItem), 10, null, null, GetDragDropEffect, HandleEntityDrop);

            Facade.AddSupportedDrop(CtrlListView, typeof(EntityDragItem), DragDropAction.Copy, 10, null, null, GetDragDropEffect, HandleEntityDrop);

            // Outlook attachments and OLE files both route to HandleFileDrop for the Move action,
            // using the fixed labels "file" and "files".
            Facade.AddSupportedDrop(CtrlListView, typeof(OutlookAttachmentDragItem), DragDropAction.Move, 10, "file", "files", GetDragDropEffect, HandleFileDrop);

            Facade.AddSupportedDrop(CtrlListView, typeof(OleFileDragItem), DragDropAction.Move, 10, "file", "files", GetDragDropEffect, HandleFileDrop);

            Facade.AddSupportedDrop(CtrlListView, typeof(DragItem<global::PELDEBEX.Client.Framework.Email.Action.EventArgs.NewEmailEventArgs>), 10, ItemName.Email?.ToLower(), ItemName.EmailPlural?.ToLower(), GetDragDropEffect, HandleEmailDrop);

            Facade.AddSupportedDrop(CtrlListView, typeof(DragItem<global::PELDEBEX.Client.Framework.Email.Action.EventArgs.NewEmailEventArgs>), DragDropAction.Copy, 10, ItemName.Email?.ToLower(), ItemName.EmailPlural?.ToLower(), GetDragDropEffect, HandleEmailMoveDrop);

            // Documents get three registrations (Move, CopyNoDialog and Copy), each routed to a
            // different handler.
            Facade.AddSupportedDrop(CtrlListView, typeof(DragItem<global::PELDEBEX.Client.Framework.Documents.DocumentDepot.EventArgs.DepotItem>), DragDropAction.Move, 10, ItemName.Document?.ToLower(), ItemName.DocumentPlural?.ToLower(), GetDragDropEffect, HandleDocumentScheduleDrop);

            Facade.AddSupportedDrop(CtrlListView, typeof(DragItem<global::PELDEBEX.Client.Framework.Documents.DocumentDepot.EventArgs.DepotItem>), DragDropAction.CopyNoDialog, 10, ItemName.Document?.ToLower(), ItemName.DocumentPlural?.ToLower(), GetDragDropEffect, HandleDocumentTaskDrop);

            Facade.AddSupportedDrop(CtrlListView, typeof(DragItem<global::PELDEBEX.Client.Framework.Documents.DocumentDepot.EventArgs.DepotItem>), DragDropAction.Copy, 10, ItemName.Document?.ToLower(), ItemName.DocumentPlural?.ToLower(), GetDragDropEffect, HandleDocumentLogDrop);

            Facade.AddSupportedDrop(CtrlListView, typeof(DragItem<PhoneListView>), 10, ItemName.Call?.ToLower(), ItemName.CallPlural?.ToLower(), GetDragDropEffect, HandlePhonePaste);

            Facade.AddSupportedDrop(CtrlListView, typeof(DragItem<PhoneListView>), DragDropAction.Copy, 10, ItemName.Call?.ToLower(), ItemName.CallPlural?.ToLower(), GetDragDropEffect, HandlePhoneMovePaste);

            Facade.AddSupportedDrop(CtrlListView, typeof(DragItem<global::PELDEBEX.Client.Framework.Calendar.Action.EventArgs.NewCalendarEventArgs>), 10, ItemName.Appointment?.ToLower(), ItemName.AppointmentPlural?.ToLower(), GetDragDropEffect, HandleCalendarDrop);

            Facade.AddSupportedDrop(CtrlListView, typeof(DragItem<global::PELDEBEX.Client.Framework.Calendar.Action.EventArgs.NewCalendarEventArgs>), DragDropAction.Copy, 10, ItemName.Appointment?.ToLower(), ItemName.AppointmentPlural?.ToLower(), GetDragDropEffect, HandleCalendarMoveDrop);

            Facade.AddSupportedDrop(CtrlListView, typeof(DragItem<global::PELDEBEX.Client.Framework.Scan.LogPanel.EventArgs.NewScanEventArgs>), 10, ItemName.Scan?.ToLower(), ItemName.ScanPlural?.ToLower(), GetDragDropEffect, HandleScanDrop);

            Facade.AddSupportedDrop(CtrlListView, typeof(UrlTextDragItem), 10, "file", "files", GetDragDropEffect, HandleUrlTextDrop);

            Facade.AddSupportedDrop(CtrlListView, typeof(DragItem<NoteListView>), 10, ItemName.Note?.ToLower(), ItemName.NotePlural?.ToLower(), GetDragDropEffect, HandleNotePaste);

            Facade.AddSupportedDrop(CtrlListView, typeof(DragItem<NoteListView>), DragDropAction.Copy, 10, ItemName.Note?.ToLower(), ItemName.NotePlural?.ToLower(), GetDragDropEffect, HandleNoteMovePaste);

            Facade.AddSupportedDrop(CtrlListView, typeof(DragItem<TaskListView>), 10, ItemName.Task?.ToLower(), ItemName.TaskPlural?.ToLower(), GetDragDropEffect, HandleTaskPaste);

            Facade.AddSupportedDrop(CtrlListView, typeof(DragItem<TaskListView>), DragDropAction.Copy, 10, ItemName.Task?.ToLower(), ItemName.TaskPlural?.ToLower(), GetDragDropEffect, HandleTaskMovePaste);

            Facade.AddSupportedDrop(CtrlListView, typeof(DragItem<OpportunityListView>), 10, ItemName.Opportunity?.ToLower(), ItemName.OpportunityPlural?.ToLower(), GetDragDropEffect, HandleOpportunityPaste);

            Facade.AddSupportedDrop(CtrlListView, typeof(DragItem<OpportunityListView>), DragDropAction.Copy, 10, ItemName.Opportunity?.ToLower(), ItemName.OpportunityPlural?.ToLower(), GetDragDropEffect, HandleOpportunityMovePaste);

            Facade.AddSupportedDrop(CtrlListView, typeof(DragItem<TicketListView>), 10, ItemName.Ticket?.ToLower(), ItemName.TicketPlural?.ToLower(), GetDragDropEffect, HandleTicketPaste);

            Facade.AddSupportedDrop(CtrlListView, typeof(DragItem<TicketListView>), DragDropAction.Copy, 10, ItemName.Ticket?.ToLower(), ItemName.TicketPlural?.ToLower(), GetDragDropEffect, HandleTicketMovePaste);

            Facade.AddSupportedDrop(CtrlListView, typeof(DragItem<SMSMainListView>), 10, ItemName.SMS?.ToLower(), ItemName.SMSPlural?.ToLower(), GetDragDropEffect, OnDragDropPaste);

            Facade.AddSupportedDrop(CtrlListView, typeof(DragItem<SMSMainListView>), DragDropAction.Copy, 10, ItemName.SMS?.ToLower(), ItemName.SMSPlural?.ToLower(), GetDragDropEffect, OnDragDropMove);
        }

        /// <summary>
        /// Builds the drag payload for the current selection in two formats. The plain-text format
        /// holds the entity names, one per line, with the newline written only between names. For
        /// example, "Acme" and "Beta" become "Acme" + Environment.NewLine + "Beta", and an empty
        /// selection gives an empty string.
        /// </summary>
        public override DataObject _DragItem(object sender, ItemDragEventArgs e)
        {
            var selectedEntities = CtrlListView.SelectedEntities;
            var data = new DataObject();
            var stringBuilder = new StringBuilder();
            foreach (var item in selectedEntities)
            {
                if (stringBuilder.Length != 0)
                {
                    stringBuilder.Append(Environment.NewLine);
                }
                stringBuilder.Append(item.Name);
            }
            // The text format lets targets that only accept strings receive the selected names.
            data.SetData(DataFormats.StringFormat, stringBuilder.ToString());
            // Both Move and Copy are offered, so a drop target can choose either action; the Copy
            // registrations above rely on this.
            var action = DragDropAction.Move | DragDropAction.Copy;

            var itemDragItem = new EntityDragItem(PanelEntityType, selectedEntities, CtrlListView.ParentEntity, ParentRelation, action);
            // SetData with a single object stores the payload under its type's name. That is the
            // format the EntityDragItem drop registrations above look for.
            data.SetData(itemDragItem);
            return data;
        }
    }
}
