/*
 * Recomputes the visibility and caption of the panel's bar and menu items from the current
 * selection, the panel's menu flags, the parent entity, a client feature switch and permission
 * checks. _SetButtons reads the selection once and scans it for disabled, enabled, e-mail and
 * delete-eligibility flags. It then assigns each item's Visibility and Caption inside a
 * BeginUpdate/EndUpdate pair on the bar manager. Captions are built from LanguageService keys
 * filled with the panel's entity name. When asked to, it raises the item-state-changed
 * notification only after the bar update has been closed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using PELDEBEX.Client.Access.Cache;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Entity;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Language;
using PELDEBEX.Client.Global;
using PELDEBEX.ServerCluster.License;
using PELDEBEX.ServerCluster.Object;


namespace PELDEBEX.Client.Entity
{
    public partial class CtrlEntityListViewPanel<T> : CtrlListViewPanel where T : IEntityItem
    {
		#region Support Methods

        /// <summary>
        /// Recomputes the state of the bar items for the current selection and, when ifRaiseEvent
        /// is true, calls _RaiseItemStateChanged after the bar manager update ends. Calling it
        /// again simply overwrites every Visibility and Caption it touches, so it can be run after
        /// any selection or context change.
        /// </summary>
        public override void _SetButtons(bool ifRaiseEvent)
        {
            // The selection is read once here for the local scans and the count, while the
            // permission checks further down read CtrlListView.SelectedEntities again.
            // selectionCount drives the single-selection gates and the name form passed to
            // GetEntityName.
            IList<IEntityItem> selectedEntities = CtrlListView.SelectedEntities;
            int selectionCount = selectedEntities.Count;
            // BeginUpdate batches the many Visibility and Caption changes below. The matching
            // EndUpdate sits in the finally block, so the bar manager is closed even if a
            // permission or language lookup throws part way through.
            this.m_barManager.BeginUpdate();
            try
            {
                // Form configuration entries appear only when exactly one entity is selected. With
                // zero or two or more selected they are hidden.
                foreach (BarButtonItem buttonControl in FormConfigMenuItems)
                {
                    buttonControl.Visibility = selectionCount == 1 ? BarItemVisibility.Always : BarItemVisibility.Never;
                }

                // These flags record whether any selected item is disabled, any is enabled, and
                // any has a non-empty e-mail address. A mixed selection sets both disabled and
                // enabled, so the Enable and Disable buttons can show together. An empty selection
                // leaves all three false.
                bool disabled = false;
                bool enabled = false;
                bool hasEmailAddress = false;
                for (int i = 0; i < selectionCount; i++)
                {
                    IEntityItem item = selectedEntities[i];
                    if (item.IfDisabled)
                    {
                        disabled = true;
                    }
                    else
                    {
                        enabled = true;
                    }
                    if (!string.IsNullOrEmpty(item.EmailAddress))
                    {
                        hasEmailAddress = true;
                    }
                }

                // allowDelete becomes true as soon as any selected item is not a system item. A
                // contact or company under a parent whose type is not ACCOUNT also forces it true
                // and ends the scan early. Example: two system contacts under a Project parent
                // give true on the first item. The same contacts under an ACCOUNT parent, or under
                // no parent, give false. An empty selection gives false, which hides Delete and
                // Remove.
                bool allowDelete = false;
                for (int i = 0; i < selectionCount; i++)
                {
                    IEntityItem item = selectedEntities[i];
                    if (!item.IfSystem)
                    {
                        allowDelete = true;
                    }
                    if (item is ContactItem || item is CompanyItem)
                    {
                        // With no parent entity the contact/company rule is skipped, and only the
                        // IfSystem test above can set allowDelete.
                        if (CtrlListView.ParentEntity != null)
                        {
                            if (CtrlListView.ParentEntity?.EntityType != EntityType.ACCOUNT)
                            {
                                allowDelete = true;
                                break;
                            }
                        }
                    }
                }

                //Edit
                if (PanelEntityType == EntityType.Project)
                {
                    // On a Project panel the project contact and company buttons need a single
                    // selection. On any other panel type they are always hidden.
                    this.ProjectContactButton.Visibility = this.ProjectCompanyButton.Visibility = selectionCount == 1 ? BarItemVisibility.Always : BarItemVisibility.Never;
                }
                else
                {
                    this.ProjectContactButton.Visibility = this.ProjectCompanyButton.Visibility = BarItemVisibility.Never;
                }
                // New depends only on the Add flag and the CREATE right for the panel's entity
                // type owned by the logged-in user, not on the selection. The name argument
                // selectionCount <= 1 means zero and one selected items give the same name form,
                // and two or more give the other.
                NewEntityButton.Visibility = PanelMenus.Add && PermissionDB.IsAuthorized(new OwnerEntity(PanelEntityType, Global.Global.LoginUserId), AccessRight.CREATE) ? BarItemVisibility.Always : BarItemVisibility.Never;
                NewEntityButton.Caption = LanguageService.GetString("New.0", PELDEBEX.Library.ClientLibrary.Entity.GetEntityName(this.PanelEntityType, selectionCount <= 1, true));
                // This runs after the default caption is set and overwrites it. The effect is that
                // a contact or company panel nested under a Project gets a different New caption,
                // so these two steps must stay in this order.
                if (this.ParentEntity?.EntityType == EntityType.Project)
                {
                    if (PanelEntityType == EntityType.Contact || PanelEntityType == EntityType.Company)
                    {
                        NewEntityButton.Caption = LanguageService.GetString("New.With.Account.ID.0", PELDEBEX.Library.ClientLibrary.Entity.GetEntityName(this.PanelEntityType, selectionCount <= 1, true));
                    }
                }
                // The UPDATE right is checked against the whole current selection, not against a
                // single owner entity as New does.
                EditButton.Visibility = PanelMenus.Edit && PermissionDB.IsAuthorized(CtrlListView.SelectedEntities, AccessRight.UPDATE) ? BarItemVisibility.Always : BarItemVisibility.Never;
                EditButton.Caption = LanguageService.GetString("Edit.0", PELDEBEX.Library.ClientLibrary.Entity.GetEntityName(this.PanelEntityType, selectionCount <= 1, true));
                // Delete needs the menu flag, the allowDelete result from the scan above, and the
                // DELETE right on the selection. Failing any one of them hides the button.
                DeleteButton.Visibility = PanelMenus.Delete && allowDelete && PermissionDB.IsAuthorized(CtrlListView.SelectedEntities, AccessRight.DELETE) ? BarItemVisibility.Always : BarItemVisibility.Never;

                // Under a DATA parent relation the Delete button shows the Remove text instead.
                // The key is used as a format string with the entity name as its argument.
                string text = this.ParentRelation == EntityRelationType.DATA ? LanguageService.GetString("Remove.0") : LanguageService.GetString("Delete.0");
                DeleteButton.Caption = string.Format(text, PELDEBEX.Library.ClientLibrary.Entity.GetEntityName(this.PanelEntityType, selectionCount <= 1, true));
                // Remove uses the same conditions as Delete plus a parent of type CONNECT. A null
                // parent makes the ?. comparison false, so the button is hidden.
                RemoveButton.Visibility = (PanelMenus.Delete && allowDelete && this.ParentEntity?.EntityType == EntityType.CONNECT && PermissionDB.IsAuthorized(CtrlListView.SelectedEntities, AccessRight.DELETE)) ? BarItemVisibility.Always : BarItemVisibility.Never;
                RemoveButton.Caption = string.Format(LanguageService.GetString("Remove.0"), PELDEBEX.Library.ClientLibrary.Entity.GetEntityName(this.PanelEntityType, selectionCount <= 1, true));

                CopyButton.Visibility = PanelMenus.Copy ? BarItemVisibility.Always : BarItemVisibility.Never;
                CopyButton.Caption = LanguageService.GetString("Copy.0", PELDEBEX.Library.ClientLibrary.Entity.GetEntityName(this.PanelEntityType, selectionCount <= 1, true));

                // Cut is gated on the DELETE right on the selection as well as its menu flag.
                // Copy, by contrast, depends on its flag alone.
                CutItem.Visibility = PanelMenus.Cut && PermissionDB.IsAuthorized(CtrlListView.SelectedEntities, AccessRight.DELETE) ? BarItemVisibility.Always : BarItemVisibility.Never;
                CutItem.Caption = LanguageService.GetString("Cut.0", PELDEBEX.Library.ClientLibrary.Entity.GetEntityName(this.PanelEntityType, selectionCount <= 1, true));

                // Copy e-mail needs at least one selected item with a non-empty address. Its
                // caption switches between the single and plural keys using the same zero-or-one
                // rule as the entity names.
                CopyEmailAddressButton.Visibility = PanelMenus.CopyEmailAddress && hasEmailAddress ? BarItemVisibility.Always : BarItemVisibility.Never;
                CopyEmailAddressButton.Caption = selectionCount <= 1 ? LanguageService.GetString("Copy.Email.Address") : LanguageService.GetString("Copy.Email.Addresses");

                CopyDetailsButton.Visibility = PanelMenus.CopyDetails ? BarItemVisibility.Always : BarItemVisibility.Never;
                CopyDetailsButton.Caption = LanguageService.GetString("Copy.Details.0", PELDEBEX.Library.ClientLibrary.Entity.GetEntityName(this.PanelEntityType, selectionCount <= 1, true));

                PasteButton.Visibility = PanelMenus.Paste ? BarItemVisibility.Always : BarItemVisibility.Never;

                PrintDetailsButton.Visibility = this.PanelMenus.PrintDetails ? BarItemVisibility.Always : BarItemVisibility.Never;
                PrintDetailsButton.Caption = string.Format(LanguageService.GetString("Print.0.Details"), PELDEBEX.Library.ClientLibrary.Entity.GetEntityName(this.PanelEntityType, selectionCount <= 1, true));

                // Enable is offered when at least one selected item is disabled. Disable, below,
                // is offered when at least one is enabled, and both also need the UPDATE right on
                // the selection.
                EnableButton.Visibility = PanelMenus.EnableDisable && disabled && PermissionDB.IsAuthorized(CtrlListView.SelectedEntities, AccessRight.UPDATE) ? BarItemVisibility.Always : BarItemVisibility.Never;
                EnableButton.Caption = String.Format(LanguageService.GetString("Enable.0"), PELDEBEX.Library.ClientLibrary.Entity.GetEntityName(this.PanelEntityType, selectionCount <= 1, true));

                DisableButton.Visibility = PanelMenus.EnableDisable && enabled && PermissionDB.IsAuthorized(CtrlListView.SelectedEntities, AccessRight.UPDATE) ? BarItemVisibility.Always : BarItemVisibility.Never;
                DisableButton.Caption = string.Format(LanguageService.GetString("Disable.0"), PELDEBEX.Library.ClientLibrary.Entity.GetEntityName(this.PanelEntityType, selectionCount <= 1, true));

                SummaryButton.Visibility = this.PanelMenus.ShowSummary ? BarItemVisibility.Always : BarItemVisibility.Never;

                ShowDisabledButton.Visibility = PanelMenus.ShowDisabled ? BarItemVisibility.Always : BarItemVisibility.Never;


                mnuSort.Visibility = BarItemVisibility.Always;

                // The display submenu is hidden when the comparer reports DISPLAY_INVALID. The
                // comparer is fetched once for each of these two lines.
                DisplaySubItem.Visibility = _GetEntityComparer().DisplayOptions != TextDisplayOptions.DISPLAY_INVALID ? BarItemVisibility.Always : BarItemVisibility.Never;
                ShowTypeItem.Visibility = _GetEntityComparer().ShowTypeOptions ? BarItemVisibility.Always : BarItemVisibility.Never;

                //Actions
                EmailSubItem.Visibility = EmailButton.Visibility = EmailOthersButton.Visibility = PanelMenus.NewEmail && PermissionDB.IsAuthorized(new OwnerItem(ItemType.EMAIL, Global.Global.LoginUserId), AccessRight.CREATE) ? BarItemVisibility.Always : BarItemVisibility.Never;
                // SMS uses the SMS item-type CREATE right. The e-mail line before it gives the
                // e-mail submenu and both e-mail buttons one shared visibility from the NewEmail
                // flag and the EMAIL CREATE right.
                SmsButton.Visibility = PanelMenus.NewSMS && PermissionDB.IsAuthorized(new OwnerItem(ItemType.SMS, Global.Global.LoginUserId), AccessRight.CREATE) ? BarItemVisibility.Always : BarItemVisibility.Never;
                // This narrows the shared e-mail visibility for EmailOthersButton to a single
                // selection. It reads the value just assigned by the chained line, so it must stay
                // after that assignment.
                EmailOthersButton.Visibility = EmailOthersButton.Visibility == BarItemVisibility.Always && selectionCount == 1 ? BarItemVisibility.Always : BarItemVisibility.Never;

                EmailSubItem.Caption = String.Format(LanguageService.GetString("New.0.For.1"), LanguageService.GetString("Email"), PELDEBEX.Library.ClientLibrary.Entity.GetEntityName(this.PanelEntityType, selectionCount <= 1, true));
                SmsButton.Caption = String.Format(LanguageService.GetString("New.0.For.1"), LanguageService.GetString("Letter.SMS"), PELDEBEX.Library.ClientLibrary.Entity.GetEntityName(this.PanelEntityType, selectionCount <= 1, true));
                // The letter submenu and LetterButton are computed from the same flag and LETTER
                // right.
                LetterSubItem.Visibility = PanelMenus.NewLetter && PermissionDB.IsAuthorized(new OwnerItem(ItemType.LETTER, Global.Global.LoginUserId), AccessRight.CREATE) ? BarItemVisibility.Always : BarItemVisibility.Never;

                LetterSubItem.Caption = String.Format(LanguageService.GetString("New.0.For.1"), LanguageService.GetString("Letter.Mail"), PELDEBEX.Library.ClientLibrary.Entity.GetEntityName(this.PanelEntityType, selectionCount <= 1, true));
                LetterButton.Visibility = PanelMenus.NewLetter && PermissionDB.IsAuthorized(new OwnerItem(ItemType.LETTER, Global.Global.LoginUserId), AccessRight.CREATE) ? BarItemVisibility.Always : BarItemVisibility.Never;
                // LetterOtherButton copies LetterButton's final visibility, so it must follow the
                // assignment above it.
                LetterOtherButton.Visibility = LetterButton.Visibility;
                BulkEmailButton.Visibility = this.PanelMenus.NewBulkEmail && PermissionDB.IsAuthorized(new OwnerItem(ItemType.BULK_EMAIL, Global.Global.LoginUserId), AccessRight.CREATE) ? BarItemVisibility.Always : BarItemVisibility.Never;
                // Bulk SMS checks the same SMS CREATE right as the single SMS button.
                BulkSmsButton.Visibility = this.PanelMenus.NewBulkSMS && PermissionDB.IsAuthorized(new OwnerItem(ItemType.SMS, Global.Global.LoginUserId), AccessRight.CREATE) ? BarItemVisibility.Always : BarItemVisibility.Never;

                // On Project panels only the bulk e-mail caption is set, using the Email key, and
                // the bulk SMS caption keeps its previous text. Other panel types use the
                // Invitation keys for both captions.
                if (PanelEntityType == EntityType.Project)
                {
                    BulkEmailButton.Caption = String.Format(LanguageService.GetString("New.0.For.1"), LanguageService.GetString("Email"), PELDEBEX.Library.ClientLibrary.Entity.GetEntityName(this.PanelEntityType, selectionCount <= 1, true));
                }
                else
                {
                    BulkEmailButton.Caption = String.Format(LanguageService.GetString("New.0.For.1"), LanguageService.GetString("Invitation"), PELDEBEX.Library.ClientLibrary.Entity.GetEntityName(this.PanelEntityType, selectionCount <= 1, true));
                    BulkSmsButton.Caption = String.Format(LanguageService.GetString("New.0.For.1"), LanguageService.GetString("Invitation.SMS"), PELDEBEX.Library.ClientLibrary.Entity.GetEntityName(this.PanelEntityType, selectionCount <= 1, true));
                }

                // Phone call depends only on its menu flag; no permission check is made for it.
                PhoneCallButton.Visibility = PanelMenus.NewPhoneCall ? BarItemVisibility.Always : BarItemVisibility.Never;
                PhoneCallButton.Caption = String.Format(LanguageService.GetString("New.0.For.1"), LanguageService.GetString("Phone.Call"), PELDEBEX.Library.ClientLibrary.Entity.GetEntityName(this.PanelEntityType, selectionCount <= 1, true));

                AppointmentButton.Visibility = PanelMenus.NewAppointment && PermissionDB.IsAuthorized(new OwnerItem(ItemType.APPOINTMENT, Global.Global.LoginUserId), AccessRight.CREATE) ? BarItemVisibility.Always : BarItemVisibility.Never;
                AppointmentButton.Caption = string.Format(LanguageService.GetString("New.0.For.1"), LanguageService.GetString("Appointment"), PELDEBEX.Library.ClientLibrary.Entity.GetEntityName(this.PanelEntityType, selectionCount <= 1, true));
                // Online calendar sharing needs the NEXT_LEVEL client feature. Even then, a
                // submenu with no item links is hidden regardless of flag and permission, so an
                // empty submenu never shows. Without the feature it is always hidden.
                if (Global.Global.IsEnabled(ClientFeatureType.NEXT_LEVEL))
                {
                    CalendarShareSubItem.Visibility = PanelMenus.NewAppointment && PermissionDB.IsAuthorized(new OwnerItem(ItemType.APPOINTMENT, Global.Global.LoginUserId), AccessRight.CREATE) ? BarItemVisibility.Always : BarItemVisibility.Never;
                    CalendarShareSubItem.Caption = String.Format(LanguageService.GetString("New.Online.0"), LanguageService.GetString("Appointment"));
                    if (CalendarShareSubItem.ItemLinks.Count == 0)
                    {
                        CalendarShareSubItem.Visibility = BarItemVisibility.Never;
                    }
                }
                else
                {
                    CalendarShareSubItem.Visibility = BarItemVisibility.Never;
                }

                NoteButton.Visibility = this.PanelMenus.NewNote && PermissionDB.IsAuthorized(new OwnerItem(ItemType.NOTE, Global.Global.LoginUserId), AccessRight.CREATE) ? BarItemVisibility.Always : BarItemVisibility.Never;
                NoteButton.Caption = string.Format(LanguageService.GetString("New.0.For.1"), LanguageService.GetString("Note"), PELDEBEX.Library.ClientLibrary.Entity.GetEntityName(this.PanelEntityType, selectionCount <= 1, true));

                RosterButton.Visibility = this.PanelMenus.NewRoster && PermissionDB.IsAuthorized(new OwnerItem(ItemType.ROSTER, Global.Global.LoginUserId), AccessRight.CREATE) ? BarItemVisibility.Always : BarItemVisibility.Never;
                RosterButton.Caption = String.Format(LanguageService.GetString("New.0.For.1"), LanguageService.GetString("Roster"), PELDEBEX.Library.ClientLibrary.Entity.GetEntityName(this.PanelEntityType, selectionCount <= 1, true));
                // Add to roster is checked with the ROSTER CREATE right, the same one used for a
                // new roster. Its caption names the roster item type, not the panel's entity.
                AddToRosterButton.Visibility = this.PanelMenus.AddRosterMember && PermissionDB.IsAuthorized(new OwnerItem(ItemType.ROSTER, Global.Global.LoginUserId), AccessRight.CREATE) ? BarItemVisibility.Always : BarItemVisibility.Never;
                AddToRosterButton.Caption = String.Format(LanguageService.GetString("Add.0.To"), LanguageService.GetString("Roster"));

                OpportunityButton.Visibility = this.PanelMenus.NewOpportunity && PermissionDB.IsAuthorized(new OwnerItem(ItemType.OPPORTUNITY, Global.Global.LoginUserId), AccessRight.CREATE) ? BarItemVisibility.Always : BarItemVisibility.Never;
                OpportunityButton.Caption = string.Format(LanguageService.GetString("New.0.For.1"), ItemName.Opportunity, PELDEBEX.Library.ClientLibrary.Entity.GetEntityName(this.PanelEntityType, selectionCount <= 1, true));
                TaskButton.Visibility = this.PanelMenus.NewTask && PermissionDB.IsAuthorized(new OwnerItem(ItemType.TASK, Global.Global.LoginUserId), AccessRight.CREATE) ? BarItemVisibility.Always : BarItemVisibility.Never;
                TaskButton.Caption = string.Format(LanguageService.GetString("New.0.For.1"), ItemName.Task, PELDEBEX.Library.ClientLibrary.Entity.GetEntityName(this.PanelEntityType, selectionCount <= 1, true));
                // The task workflow entry reuses the TASK CREATE right. Its caption is filled with
                // the task item name only.
                TaskWorkflowButton.Visibility = this.PanelMenus.NewTaskWorkflow && PermissionDB.IsAuthorized(new OwnerItem(ItemType.TASK, Global.Global.LoginUserId), AccessRight.CREATE) ? BarItemVisibility.Always : BarItemVisibility.Never;
                TaskWorkflowButton.Caption = LanguageService.GetString("Show.Task.Workflow.0", ItemName.Task);         

                this.EstimateButton.Visibility = this.PanelMenus.NewEstimate && PermissionDB.IsAuthorized(new OwnerItem(ItemType.ESTIMATE, Global.Global.LoginUserId), AccessRight.CREATE) ? BarItemVisibility.Always : BarItemVisibility.Never;
                this.EstimateButton.Caption = string.Format(LanguageService.GetString("New.0.For.1"), ItemName.Estimate, PELDEBEX.Library.ClientLibrary.Entity.GetEntityName(this.PanelEntityType, selectionCount <= 1, true));
                // Invoice visibility is computed with the ESTIMATE item-type CREATE right, the
                // same check as the estimate button above it.
                this.InvoiceButton.Visibility = this.PanelMenus.NewInvoice && PermissionDB.IsAuthorized(new OwnerItem(ItemType.ESTIMATE, Global.Global.LoginUserId), AccessRight.CREATE) ? BarItemVisibility.Always : BarItemVisibility.Never;
                this.InvoiceButton.Caption = string.Format(LanguageService.GetString("New.0.For.1"), ItemName.Invoice, PELDEBEX.Library.ClientLibrary.Entity.GetEntityName(this.PanelEntityType, selectionCount <= 1, true));

                this.WaybillButton.Visibility = BarItemVisibility.Never;
                this.WaybillButton.Caption = string.Format(LanguageService.GetString("New.0.For.1"), LanguageService.GetString("Document"), PELDEBEX.Library.ClientLibrary.Entity.GetEntityName(this.PanelEntityType, selectionCount <= 1, true));

                this.TicketButton.Visibility = this.PanelMenus.NewTicket && PermissionDB.IsAuthorized(new OwnerItem(ItemType.TICKET, Global.Global.LoginUserId), AccessRight.CREATE) ? BarItemVisibility.Always : BarItemVisibility.Never;
                this.TicketButton.Caption = string.Format(LanguageService.GetString("New.0.For.1"), LanguageService.GetString("Ticket"), PELDEBEX.Library.ClientLibrary.Entity.GetEntityName(this.PanelEntityType, selectionCount <= 1, true));

                //Online Map
                MapButton.Visibility = this.PanelMenus.ShowMap ? BarItemVisibility.Always : BarItemVisibility.Never;

                //Online Web Site
                InternetButton.Visibility = this.PanelMenus.ShowWebsite ? BarItemVisibility.Always : BarItemVisibility.Never;

                //Social Media
                FacebookButton.Visibility = this.PanelMenus.Facebook ? BarItemVisibility.Always : BarItemVisibility.Never;
                // Each social media button follows its own PanelMenus flag alone, with no
                // permission check.
                TwitterButton.Visibility = this.PanelMenus.Twitter ? BarItemVisibility.Always : BarItemVisibility.Never;
                LinkedInButton.Visibility = this.PanelMenus.LinkedIn ? BarItemVisibility.Always : BarItemVisibility.Never;

                //Analytics
                BulkEmailAnalyticsButton.Visibility = this.PanelMenus.BulkEmailAnalytics ? BarItemVisibility.Always : BarItemVisibility.Never;

                //Duplicates
                MergeButton.Visibility = this.PanelMenus.MergeDuplicates && PermissionDB.IsAuthorized(new OwnerEntity(this.PanelEntityType, Global.Global.LoginUserId), AccessRight.MERGE) ? BarItemVisibility.Always : BarItemVisibility.Never;
                // Checking duplicates is gated on the MERGE right for the panel's entity type, the
                // same right that gates merging.
                DuplicatesButton.Visibility = this.PanelMenus.CheckDuplicates && PermissionDB.IsAuthorized(new OwnerEntity(this.PanelEntityType, Global.Global.LoginUserId), AccessRight.MERGE) ? BarItemVisibility.Always : BarItemVisibility.Never;

                //Contacts Tool
                AddToProjectItem.Visibility = this.PanelMenus.AddToProject && (PermissionDB.IsAuthorized(new OwnerEntity(EntityType.Project, Global.Global.LoginUserId), AccessRight.POST) || PermissionDB.IsAuthorized(new OwnerEntity(EntityType.Project, Guid.Empty), AccessRight.UPDATE)) ? BarItemVisibility.Always : BarItemVisibility.Never;
                // The caption always passes true for the name argument, so it does not vary with
                // the selection count as the other captions do. Visibility on the line above needs
                // the AddToProject flag and either of the two Project permission checks.
                AddToProjectItem.Caption = LanguageService.GetString("Add.0.To", PELDEBEX.Library.ClientLibrary.Entity.GetEntityName(EntityType.Project, true, true));

                //Edit
                EditPercentItem.Visibility = this.PanelMenus.EditPercentComplete && PermissionDB.IsAuthorized(CtrlListView.SelectedEntities, AccessRight.UPDATE) ? BarItemVisibility.Always : BarItemVisibility.Never;
                // Status editing, like percent editing, needs the UPDATE right on the current
                // selection.
                EditStatusItem.Visibility = this.PanelMenus.EditStatus && PermissionDB.IsAuthorized(CtrlListView.SelectedEntities, AccessRight.UPDATE) ? BarItemVisibility.Always : BarItemVisibility.Never;

                //Tool
                PasteLinkButton.Visibility = BarItemVisibility.Never;
                // The birthday alarm is shown only with its flag and the READ right for the
                // panel's entity type. The paste-link button above is always hidden here.
                BirthdayAlarmButton.Visibility = this.PanelMenus.ShowBirthday && PermissionDB.IsAuthorized(new OwnerEntity(PanelEntityType, Global.Global.LoginUserId), AccessRight.READ) ? BarItemVisibility.Always : BarItemVisibility.Never;
            }
            finally
            {
                // Closing the update in finally keeps the bar manager balanced with the
                // BeginUpdate above, even when an exception leaves the method.
                this.m_barManager.EndUpdate();
            }

            // The notification fires only after EndUpdate, so listeners see the final item states.
            // If an exception escapes the try block, it propagates and the event is not raised.
            if (ifRaiseEvent) _RaiseItemStateChanged();
        }

		#endregion
    }
}
