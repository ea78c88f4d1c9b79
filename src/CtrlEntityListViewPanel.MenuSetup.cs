/*
 * Configures the entity list panel's toolbar and right-click menu from the panel's entity type,
 * global settings and the current entity comparer. ConfigureToolbarState does all of this inside
 * one layout suspension. It assigns icons, marks the check state that matches the comparer's sort
 * and display settings, and shows or hides items by entity type. It then tags each button with an
 * ItemButtonType, records the buttons in AllMenuButtons and attaches the popup to the list view.
 * Last, it appends one menu item per matching form configuration, whose clicks reach
 * OnFormMenuItemClick and then OpenWebSearch with the FormConfig stored in the item's Tag.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using DevExpress.XtraBars;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Framework.Main;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Global;
using PELDEBEX.ServerCluster.License;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Server;
using PELDEBEX.Client.Icon;
using ItemButtonType = PELDEBEX.Client.Framework.Main.BusinessPanel.ItemButtonType;

namespace PELDEBEX.Client.Entity
{
    public partial class CtrlEntityListViewPanel<T> : CtrlListViewPanel where T: IEntityItem
    {
        /// <summary>
        /// Does a single pass that touches icons, check states, visibility, tags and dynamic menu
        /// items. It also writes AllMenuButtons, IsShowDisabled and FormConfigMenuItems, so code
        /// that reads those depends on this having run first.
        /// </summary>
        private void ConfigureToolbarState()
        {
            // Layout is suspended for the whole batch of changes, and the finally block resumes it
            // even if a step throws part way through.
            SuspendLayout();
            try
            {
                // The bar manager must point at the shared image list before any ImageIndex below
                // means anything, because each index is looked up in that list.
                m_barManager.Images = ControlIconList.ImageList;

                // Only Company, Contact and Project get an icon for the new-entity button; for
                // User or any other type the button keeps whatever ImageIndex it already had.
                switch (PanelEntityType)
                {
                    case EntityType.Company: NewEntityButton.ImageIndex = ControlIconList.Company;
                        break;
                    case EntityType.Contact: NewEntityButton.ImageIndex = ControlIconList.Contact;
                        break;
                    case EntityType.Project: NewEntityButton.ImageIndex = ControlIconList.Project;
                        break;
                }

                // The two project-link buttons apply only to project lists, so the chained
                // assignment shows or hides both together.
                if (PanelEntityType == EntityType.Project)
                {
                    ProjectContactButton.Visibility = ProjectCompanyButton.Visibility =
                                                 BarItemVisibility.Always;
                }
                else
                {
                    ProjectContactButton.Visibility = ProjectCompanyButton.Visibility =
                                                 BarItemVisibility.Never;
                }
                
                // These icon assignments do not depend on entity type; several buttons
                // deliberately share one icon, such as both Remove and Delete, or Copy and
                // CopyEmailAddress.
                ProjectContactButton.ImageIndex = ControlIconList.Contact;
                ProjectCompanyButton.ImageIndex = ControlIconList.Company;
                DeleteButton.ImageIndex = ControlIconList.Remove;
                RemoveButton.ImageIndex = ControlIconList.Remove;
                EditButton.ImageIndex = ControlIconList.Edit;
                EmailSubItem.ImageIndex = ControlIconList.Email;
                SmsButton.ImageIndex = ControlIconList.SMS;
                LetterSubItem.ImageIndex = ControlIconList.Document;
                BulkEmailButton.ImageIndex = ControlIconList.BulkEmail;
                BulkSmsButton.ImageIndex = ControlIconList.SMS;
                PhoneCallButton.ImageIndex = ControlIconList.PhoneCall;
                PasteButton.ImageIndex = ControlIconList.Paste;
                PasteLinkButton.ImageIndex = ControlIconList.CopyLocal;
                MapButton.ImageIndex = ControlIconList.Map;
                AppointmentButton.ImageIndex = ControlIconList.Appointment;
                CalendarShareSubItem.ImageIndex = ControlIconList.CalendarShare;
                NoteButton.ImageIndex = ControlIconList.Note;
                RosterButton.ImageIndex = ControlIconList.Roster;
                AddToRosterButton.ImageIndex = ControlIconList.AddToRoster;
                OpportunityButton.ImageIndex = ControlIconList.Opportunity;
                EstimateButton.ImageIndex = ControlIconList.Estimate;
                InvoiceButton.ImageIndex = ControlIconList.Invoice;
                WaybillButton.ImageIndex = ControlIconList.Waybill;
                TicketButton.ImageIndex = ControlIconList.Ticket;
                TaskButton.ImageIndex = ControlIconList.Task;
                TaskWorkflowButton.ImageIndex = ControlIconList.Task;
                InternetButton.ImageIndex = ControlIconList.Internet;
                SummaryButton.ImageIndex = ControlIconList.Comment;
                CopyButton.ImageIndex = ControlIconList.Copy;
                CopyEmailAddressButton.ImageIndex = ControlIconList.Copy;
                AddToProjectItem.ImageIndex = ControlIconList.ProjectShare;
                BulkEmailAnalyticsButton.ImageIndex = ControlIconList.BulkEmail;
                MergeButton.ImageIndex = ControlIconList.AllView;
                DuplicatesButton.ImageIndex = ControlIconList.AllView;
                PrintDetailsButton.ImageIndex = ControlIconList.Print;
                BirthdayAlarmButton.ImageIndex = ControlIconList.BirthdayAlarm;

                // Sorting is set to None so the list view adds no text-based ordering of its own,
                // leaving order to the entity comparer, whose current settings are only mirrored
                // into the menu below.
                CtrlListView.Sorting = System.Windows.Forms.SortOrder.None;

                // The comparer supplies the sort field, sort direction, type display flags and
                // text display mode that the rest of this block turns into menu check states.
                EntityComparer comparer = _GetEntityComparer();

                // Each sort field has an ascending and a descending button, and only the one
                // matching both field and direction is marked. For example, ModifyTime with
                // Descending sets ModifyTimeSortDescButton.Down. A SortOrder of None, or a field
                // not listed here, marks nothing, and no button is cleared in this method.
                if(comparer.SortOptions == SortOptions.Name)
                {
                    if (comparer.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                    {
                        m_mnuSortAsc.Down = true;
                    }
                    else if (comparer.SortOrder == System.Windows.Forms.SortOrder.Descending)
                    {
                        m_mnuSortDsc.Down = true;
                    }
                }
                else if (comparer.SortOptions == SortOptions.CreateTime)
                {
                    if (comparer.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                    {
                        CreateTimeSortAscButton.Down = true;
                    }
                    else if (comparer.SortOrder == System.Windows.Forms.SortOrder.Descending)
                    {
                        CreateTimeSortDescButton.Down = true;
                    }
                }
                else if(comparer.SortOptions == SortOptions.ModifyTime)
                {
                    if (comparer.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                    {
                        ModifyTimeSortAscButton.Down = true;
                    }
                    else if (comparer.SortOrder == System.Windows.Forms.SortOrder.Descending)
                    {
                        ModifyTimeSortDescButton.Down = true;
                    }
                }
                else if (comparer.SortOptions == SortOptions.LastContactTime)
                {
                    if (comparer.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                    {
                        LastContactTimeSortAscButton.Down = true;
                    }
                    else if (comparer.SortOrder == System.Windows.Forms.SortOrder.Descending)
                    {
                        LastContactTimeSortDescButton.Down = true;
                    }
                }
                else if (comparer.SortOptions == SortOptions.ByDial)
                {
                    if (comparer.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                    {
                        DialSortAscButton.Down = true;
                    }
                    else if (comparer.SortOrder == System.Windows.Forms.SortOrder.Descending)
                    {
                        DialSortDescButton.Down = true;
                    }
                }

                // ShowTypeItem is driven by the comparer's ShowType flag. The type and name sort
                // items below are shown only when the comparer offers type options.
                ShowTypeItem.Down = comparer.ShowType;

                if(comparer.ShowTypeOptions)
                {
                    m_mnuSortType.Visibility = BarItemVisibility.Always;
                    m_mnuSortName.Visibility = BarItemVisibility.Always;
                    
                    m_mnuSortType.Down = comparer.SortByType;
                    m_mnuSortName.Down = !comparer.SortByType;
                }
                else
                {
                    m_mnuSortType.Visibility = BarItemVisibility.Never;
                    m_mnuSortName.Visibility = BarItemVisibility.Never;
                }

                // OneLine checks DisplayNameButton and MultipleLine checks DisplayCaptionButton.
                // Any other display mode hides the whole display submenu instead of leaving it
                // with nothing checked.
                if(comparer.DisplayOptions == TextDisplayOptions.OneLine)
                {
                    DisplayNameButton.Down = true;
                }
                else if(comparer.DisplayOptions == TextDisplayOptions.MultipleLine)
                {
                    DisplayCaptionButton.Down = true;
                }
                else
                {
                    DisplaySubItem.Visibility = BarItemVisibility.Never;
                }

                // These four buttons are hidden whatever the entity type. DialSort buttons can
                // still be marked Down above when the comparer sorts ByDial, but they are not
                // shown.
                OneLineDisplayButton.Visibility = MultipleLineDisplayButton.Visibility = BarItemVisibility.Never;
                DialSortAscButton.Visibility = DialSortDescButton.Visibility = BarItemVisibility.Never;

                // Create-time sorting is offered only for contacts.
                if (PanelEntityType == EntityType.Contact)
                {
                    CreateTimeSortAscButton.Visibility = CreateTimeSortDescButton.Visibility = BarItemVisibility.Always;
                }
                else
                {
                    CreateTimeSortAscButton.Visibility = CreateTimeSortDescButton.Visibility = BarItemVisibility.Never;
                }

                // Modify-time sorting is offered for contacts and companies and hidden for every
                // other type.
                if (PanelEntityType == EntityType.Contact || PanelEntityType == EntityType.Company)
                {
                    ModifyTimeSortAscButton.Visibility = ModifyTimeSortDescButton.Visibility = BarItemVisibility.Always;
                }
                else 
                {
                    ModifyTimeSortAscButton.Visibility = ModifyTimeSortDescButton.Visibility = BarItemVisibility.Never;
                }

                // Last-contact sorting needs two conditions: a contact or company list, and
                // Global.ShowPriority set. For example, a company list with ShowPriority false
                // hides both buttons through the inner branch.
                if (PanelEntityType == EntityType.Contact || PanelEntityType == EntityType.Company)
                {

                    LastContactTimeSortAscButton.Visibility = LastContactTimeSortDescButton.Visibility = BarItemVisibility.Always;
                    

                    if (!Global.Global.ShowPriority)
                    {
                        LastContactTimeSortAscButton.Visibility = LastContactTimeSortDescButton.Visibility = BarItemVisibility.Never;
                    }
                }
                else
                {
                    LastContactTimeSortAscButton.Visibility = LastContactTimeSortDescButton.Visibility = BarItemVisibility.Never;
                }
                
                // Each button's Tag holds the ItemButtonType value matching this panel's entity
                // kind. For a type outside these four cases, the tags on these six buttons are
                // left unchanged.
                switch (PanelEntityType)
                {
                    case EntityType.User:
                    {
                        NewEntityButton.Tag = ItemButtonType.NewUser;
                        EditButton.Tag = ItemButtonType.OpenUser;
                        DeleteButton.Tag = ItemButtonType.RemoveUser;
                        RemoveButton.Tag = ItemButtonType.RemoveUser;
                        EnableButton.Tag = ItemButtonType.AddNewUser;
                        DisableButton.Tag = ItemButtonType.CopyToClipboardUser;
                        break;
                    }
                    case EntityType.Company:
                    {
                        NewEntityButton.Tag = ItemButtonType.NewCompany;
                        EditButton.Tag = ItemButtonType.OpenCompany;
                        DeleteButton.Tag = ItemButtonType.RemoveCompany;
                        RemoveButton.Tag = ItemButtonType.RemoveCompany;
                        EnableButton.Tag = ItemButtonType.AddNewCompany;
                        DisableButton.Tag = ItemButtonType.CopyToClipboardCompany;
                        break;
                    }
                    case EntityType.Contact:
                    {
                        NewEntityButton.Tag = ItemButtonType.NewContact;
                        EditButton.Tag = ItemButtonType.OpenContact;
                        DeleteButton.Tag = ItemButtonType.RemoveContact;
                        RemoveButton.Tag = ItemButtonType.RemoveContact;
                        EnableButton.Tag = ItemButtonType.AddNewContact;
                        DisableButton.Tag = ItemButtonType.CopyToClipboardContact;
                        break;
                    }
                    case EntityType.Project:
                    {
                        NewEntityButton.Tag = ItemButtonType.NewProject;
                        EditButton.Tag = ItemButtonType.OpenProject;
                        DeleteButton.Tag = ItemButtonType.RemoveProject;
                        RemoveButton.Tag = ItemButtonType.RemoveProject;
                        EnableButton.Tag = ItemButtonType.AddNewProject;
                        DisableButton.Tag = ItemButtonType.CopyToClipboardProject;
                        break;
                    }
                }

                // These tags are the same for every entity type.
                EmailButton.Tag = ItemButtonType.DefaultAction;
                EmailOthersButton.Tag = ItemButtonType.Settings;
                SmsButton.Tag = ItemButtonType.SendSMS;
                LetterSubItem.Tag = ItemButtonType.Document;
                LetterButton.Tag = ItemButtonType.Document;
                LetterOtherButton.Tag = ItemButtonType.Reports;
                BulkEmailButton.Tag = ItemButtonType.BulkEmail;
                BulkSmsButton.Tag = ItemButtonType.BulkSMS;
                PhoneCallButton.Tag = ItemButtonType.MakeCall;
                AppointmentButton.Tag = ItemButtonType.NewAppointment;
                CalendarShareSubItem.Tag = ItemButtonType.ShareAppointment;
                NoteButton.Tag = ItemButtonType.NewNote;
                RosterButton.Tag = ItemButtonType.NewRoster;
                AddToRosterButton.Tag = ItemButtonType.AddToRoster;
                OpportunityButton.Tag = ItemButtonType.NewOpportunity;
                TaskButton.Tag = ItemButtonType.NewTask;
                TaskWorkflowButton.Tag = ItemButtonType.NewTaskLine;
                EstimateButton.Tag = ItemButtonType.NewEstimate;
                InvoiceButton.Tag = ItemButtonType.NewInvoice;
                WaybillButton.Tag = ItemButtonType.NewWaybill;
                TicketButton.Tag = ItemButtonType.NewTicket;
                BulkEmailAnalyticsButton.Tag = ItemButtonType.ExportAll;
                MergeButton.Tag = ItemButtonType.AllView;
                DuplicatesButton.Tag = ItemButtonType.AllViewSecondary;
                BirthdayAlarmButton.Tag = ItemButtonType.SendBirthdayAlarm;
                FacebookButton.Tag = ItemButtonType.Filter;
                TwitterButton.Tag = ItemButtonType.Search;
                LinkedInButton.Tag = ItemButtonType.RefreshView;
                InternetButton.Tag = ItemButtonType.OpenInternetContactWebsite;
                MapButton.Tag = ItemButtonType.GoogleMap;
                SummaryButton.Tag = ItemButtonType.Comment;

                // Only BarButtonItem instances are collected here. The sub-items (EmailSubItem,
                // LetterSubItem, CalendarShareSubItem) and some buttons configured above, such as
                // PasteButton, CopyButton and the project-link buttons, are not in AllMenuButtons.
                var items = new List<BarButtonItem> {NewEntityButton,EditButton,DeleteButton,RemoveButton,
                    EnableButton,DisableButton,EmailButton,EmailOthersButton,SmsButton,BulkEmailButton,BulkSmsButton,
                    LetterButton,LetterOtherButton,PhoneCallButton,AppointmentButton,NoteButton,RosterButton,AddToRosterButton,
                    TaskButton,TaskWorkflowButton,OpportunityButton,EstimateButton,InvoiceButton,WaybillButton,TicketButton,
                    InternetButton,MapButton,SummaryButton,BulkEmailAnalyticsButton,MergeButton,DuplicatesButton,
                    FacebookButton,TwitterButton,LinkedInButton,BirthdayAlarmButton};
                AllMenuButtons = items;

                // Attaches m_ppuMain as the list view's right-click menu through the bar manager,
                // so the items configured here are the ones the context menu shows.
                m_barManager.SetPopupContextMenu(CtrlListView, m_ppuMain);
                
                // The show-disabled preference is looked up per entity type, stored in
                // IsShowDisabled, and mirrored into the toggle button's check state.
                IsShowDisabled = DisplaySort.ShowDisabledOptions[PanelEntityType];
                ShowDisabledButton.Down = IsShowDisabled;

                // Runs after tags, visibility and AllMenuButtons are in place.
                InitializeMenuCaptions();
                
                // The shared calendar menu is filled only when the Macro client feature is
                // enabled; otherwise it is left as it is.
                if(Global.Global.IsEnabled(ClientFeatureType.Macro))
                {
                    PopulateSharedCalendarMenu();
                }

                // A new list is created on every call, so FormConfigMenuItems is never null after
                // this point. It stays empty when there are no form configurations or none match.
                FormConfigMenuItems = new List<BarButtonItem>();
                if (Global.Global.FormConfigs != null)
                {
                    // addSep is true only for the first matching configuration, so that item alone
                    // begins a new group. All form items then sit together after one separator.
                    // For example, with three matches, only the first link is created with
                    // beginGroup true.
                    var addSep = true;
                    foreach (var formConfig in Global.Global.FormConfigs)
                    {
                        // A configuration is added only if it is flagged for the context menu and
                        // its MenuTypes include this panel's entity type; a configuration with
                        // empty MenuTypes never matches.
                        if (formConfig.ShowInContextMenu && formConfig.MenuTypes.Any(typ => typ == PanelEntityType))
                        {
                            // The item is bound to m_barManager and carries its FormConfig in Tag,
                            // which OnFormMenuItemClick casts back when the item is clicked.
                            var bmn = new BarButtonItem()
                            {
                                Manager = m_barManager,
                                Caption = formConfig.MenuDisplayName,
                                Visibility = BarItemVisibility.Always,
                                Tag = formConfig
                            };
                            bmn.ItemClick += OnFormMenuItemClick;
                            bmn.ImageIndex = ControlIconList.Template;
                            // Adding a LinkPersistInfo to the popup's LinksPersistInfo places the
                            // item at the end of the existing context menu. The second argument
                            // decides whether a group separator goes before it.
                            m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(bmn, addSep));
                            FormConfigMenuItems.Add(bmn);
                            addSep = false;
                        }
                    }
                }
            }
            finally
            {
                // Passing false resumes layout logic without forcing an immediate layout pass.
                ResumeLayout(false);
            }
        }

        /// <summary>
        /// Handles clicks only on the form-configuration items created in ConfigureToolbarState; it
        /// is the handler attached to those items there.
        /// </summary>
        private void OnFormMenuItemClick(object sender, ItemClickEventArgs e)
        {
            var item = e.Item;
            // The cast relies on ConfigureToolbarState having stored a FormConfig in Tag. Any
            // other non-null Tag would throw an InvalidCastException, and a null Tag would pass
            // null on to OpenWebSearch.
            var formConfig = (FormConfig) item.Tag;
            OpenWebSearch(formConfig);
        }
    }
}
