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
        /// Sets up the toolbar and context menu for the panel's record type. It assigns icons and
        /// command tags, shows only the sort choices that fit this type, marks the saved sort and
        /// display choices, and appends configured form templates to the menu.
        /// </summary>
        private void ConfigureToolbarState()
        {
            // Layout is suspended so that the many visibility and image changes do not each
            // trigger a relayout. The finally block resumes layout even if setup throws, passing
            // false so no immediate layout pass is forced.
            SuspendLayout();
            try
            {
                // The image list must be set before any ImageIndex below, because the indexes
                // point into this list.
                m_barManager.Images = ControlIconList.ImageList;

                // Only companies, contacts and projects get a type icon on the new-record button.
                // Other types keep whatever image the button already had.
                switch (PanelEntityType)
                {
                    case EntityType.Company: NewEntityButton.ImageIndex = ControlIconList.Company;
                        break;
                    case EntityType.Contact: NewEntityButton.ImageIndex = ControlIconList.Contact;
                        break;
                    case EntityType.Project: NewEntityButton.ImageIndex = ControlIconList.Project;
                        break;
                }

                // The project contact and company buttons are shown only on project panels. Their
                // icons below are set for every panel type.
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
                
                ProjectContactButton.ImageIndex = ControlIconList.Contact;
                ProjectCompanyButton.ImageIndex = ControlIconList.Company;
                DefaultActionItemTwo.ImageIndex = ControlIconList.Remove;
                RemoveSecondaryButton.ImageIndex = ControlIconList.Remove;
                DefaultActionItemOne.ImageIndex = ControlIconList.Edit;
                EmailSubItem.ImageIndex = ControlIconList.Email;
                SmsButton.ImageIndex = ControlIconList.SMS;
                DocumentSubItem.ImageIndex = ControlIconList.Document;
                BulkEmailButton.ImageIndex = ControlIconList.BulkEmail;
                BulkSmsButton.ImageIndex = ControlIconList.SMS;
                PhoneCallButton.ImageIndex = ControlIconList.PhoneCall;
                PasteButton.ImageIndex = ControlIconList.Paste;
                CopyLocalButton.ImageIndex = ControlIconList.CopyLocal;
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
                SecondaryTaskButton.ImageIndex = ControlIconList.Task;
                InternetButton.ImageIndex = ControlIconList.Internet;
                CommentButton.ImageIndex = ControlIconList.Comment;
                CopyButton.ImageIndex = ControlIconList.Copy;
                CopyAltButton.ImageIndex = ControlIconList.Copy;
                AddToProjectItem.ImageIndex = ControlIconList.ProjectShare;
                MassEmailButton.ImageIndex = ControlIconList.BulkEmail;
                AllViewButton.ImageIndex = ControlIconList.AllView;
                AllViewSecondaryButton.ImageIndex = ControlIconList.AllView;
                ExpandItem.ImageIndex = ControlIconList.Print;
                BirthdayAlarmButton.ImageIndex = ControlIconList.BirthdayAlarm;

                // Turns off the ListView's built-in sorting, so the order comes only from the
                // entity comparer and not from item text.
                CtrlListView.Sorting = System.Windows.Forms.SortOrder.None;

                EntityComparer comparer = _GetEntityComparer();

                // Only one sort button is pressed, matching the saved field and direction. A
                // SortOrder of None presses nothing, and buttons for other fields are not released
                // here.
                if(comparer.SortOptions == SortOptions.ByHistory)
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
                else if (comparer.SortOptions == SortOptions.ByStatus)
                {
                    if (comparer.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                    {
                        ContactSortAscButton.Down = true;
                    }
                    else if (comparer.SortOrder == System.Windows.Forms.SortOrder.Descending)
                    {
                        ContactSortDescButton.Down = true;
                    }
                }
                else if(comparer.SortOptions == SortOptions.ByRate)
                {
                    if (comparer.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                    {
                        SecondarySortAscButton.Down = true;
                    }
                    else if (comparer.SortOrder == System.Windows.Forms.SortOrder.Descending)
                    {
                        SecondarySortDescButton.Down = true;
                    }
                }
                else if (comparer.SortOptions == SortOptions.ByPriority)
                {
                    if (comparer.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                    {
                        PrioritySortAscButton.Down = true;
                    }
                    else if (comparer.SortOrder == System.Windows.Forms.SortOrder.Descending)
                    {
                        PrioritySortDescButton.Down = true;
                    }
                }
                else if (comparer.SortOptions == SortOptions.ByDial)
                {
                    if (comparer.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                    {
                        ExtraSortAscButton.Down = true;
                    }
                    else if (comparer.SortOrder == System.Windows.Forms.SortOrder.Descending)
                    {
                        ExtraSortDescButton.Down = true;
                    }
                }

                // ShowAllItem is driven by the comparer's ShowType flag. The type and name sort
                // items below are shown only when the comparer offers type options.
                ShowAllItem.Down = comparer.ShowType;

                if(comparer.ShowTypeOptions)
                {
                    m_mnuSortType.Visibility = BarItemVisibility.Always;
                    m_mnuSortName.Visibility = BarItemVisibility.Always;
                    
                    m_mnuSortType.Down = comparer.SortByType;
                    // Type and name sorting are mutually exclusive, so exactly one of the two is
                    // pressed.
                    m_mnuSortName.Down = !comparer.SortByType;
                }
                else
                {
                    m_mnuSortType.Visibility = BarItemVisibility.Never;
                    m_mnuSortName.Visibility = BarItemVisibility.Never;
                }

                // An Icon display option presses the name button and a Text display option presses
                // the caption button. Any other value hides the whole display submenu instead of
                // leaving it with nothing pressed.
                if(comparer.DisplayOptions == TextDisplayOptions.Icon)
                {
                    DisplayNameButton.Down = true;
                }
                else if(comparer.DisplayOptions == TextDisplayOptions.Text)
                {
                    DisplayCaptionButton.Down = true;
                }
                else
                {
                    DisplaySubItem.Visibility = BarItemVisibility.Never;
                }

                // The ByDial branch above may have pressed an extra sort button, but that button
                // is always hidden here. The saved choice is then kept without a visible control.
                LegacySortAscButton.Visibility = LegacySortDescButton.Visibility = BarItemVisibility.Never;
                ExtraSortAscButton.Visibility = ExtraSortDescButton.Visibility = BarItemVisibility.Never;

                // Status sort buttons are offered only for contacts. Rate sort buttons are offered
                // for contacts and companies.
                if (PanelEntityType == EntityType.Contact)
                {
                    ContactSortAscButton.Visibility = ContactSortDescButton.Visibility = BarItemVisibility.Always;
                }
                else
                {
                    ContactSortAscButton.Visibility = ContactSortDescButton.Visibility = BarItemVisibility.Never;
                }

                if (PanelEntityType == EntityType.Contact || PanelEntityType == EntityType.Company)
                {
                    SecondarySortAscButton.Visibility = SecondarySortDescButton.Visibility = BarItemVisibility.Always;
                }
                else 
                {
                    SecondarySortAscButton.Visibility = SecondarySortDescButton.Visibility = BarItemVisibility.Never;
                }

                // Priority sorting is offered for contacts and companies only, and is hidden again
                // when the global ShowPriority setting is off.
                if (PanelEntityType == EntityType.Contact || PanelEntityType == EntityType.Company)
                {

                    PrioritySortAscButton.Visibility = PrioritySortDescButton.Visibility = BarItemVisibility.Always;
                    

                    if (!Global.Global.ShowPriority)
                    {
                        PrioritySortAscButton.Visibility = PrioritySortDescButton.Visibility = BarItemVisibility.Never;
                    }
                }
                else
                {
                    PrioritySortAscButton.Visibility = PrioritySortDescButton.Visibility = BarItemVisibility.Never;
                }
                
                // Each shared button gets a type-specific command, so one click handler can act on
                // the Tag.
                switch (PanelEntityType)
                {
                    case EntityType.User:
                    {
                        NewEntityButton.Tag = ItemButtonType.NewUser;
                        DefaultActionItemOne.Tag = ItemButtonType.OpenUser;
                        DefaultActionItemTwo.Tag = ItemButtonType.RemoveUser;
                        RemoveSecondaryButton.Tag = ItemButtonType.RemoveUser;
                        ActionButton.Tag = ItemButtonType.AddNewUser;
                        TypeSpecificButton.Tag = ItemButtonType.CopyToClipboardUser;
                        break;
                    }
                    case EntityType.Company:
                    {
                        NewEntityButton.Tag = ItemButtonType.NewCompany;
                        DefaultActionItemOne.Tag = ItemButtonType.OpenCompany;
                        DefaultActionItemTwo.Tag = ItemButtonType.RemoveCompany;
                        RemoveSecondaryButton.Tag = ItemButtonType.RemoveCompany;
                        ActionButton.Tag = ItemButtonType.AddNewCompany;
                        TypeSpecificButton.Tag = ItemButtonType.CopyToClipboardCompany;
                        break;
                    }
                    case EntityType.Contact:
                    {
                        NewEntityButton.Tag = ItemButtonType.NewContact;
                        DefaultActionItemOne.Tag = ItemButtonType.OpenContact;
                        DefaultActionItemTwo.Tag = ItemButtonType.RemoveContact;
                        RemoveSecondaryButton.Tag = ItemButtonType.RemoveContact;
                        ActionButton.Tag = ItemButtonType.AddNewContact;
                        TypeSpecificButton.Tag = ItemButtonType.CopyToClipboardContact;
                        break;
                    }
                    case EntityType.Project:
                    {
                        NewEntityButton.Tag = ItemButtonType.NewProject;
                        DefaultActionItemOne.Tag = ItemButtonType.OpenProject;
                        DefaultActionItemTwo.Tag = ItemButtonType.RemoveProject;
                        RemoveSecondaryButton.Tag = ItemButtonType.RemoveProject;
                        ActionButton.Tag = ItemButtonType.AddNewProject;
                        TypeSpecificButton.Tag = ItemButtonType.CopyToClipboardProject;
                        break;
                    }
                }

                DefaultActionButton.Tag = ItemButtonType.DefaultAction;
                SettingsButton.Tag = ItemButtonType.Settings;
                SmsButton.Tag = ItemButtonType.SendSMS;
                DocumentSubItem.Tag = ItemButtonType.Document;
                ProjectDocumentButton.Tag = ItemButtonType.Document;
                ReportsButton.Tag = ItemButtonType.Reports;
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
                SecondaryTaskButton.Tag = ItemButtonType.NewTaskLine;
                EstimateButton.Tag = ItemButtonType.NewEstimate;
                InvoiceButton.Tag = ItemButtonType.NewInvoice;
                WaybillButton.Tag = ItemButtonType.NewWaybill;
                TicketButton.Tag = ItemButtonType.NewTicket;
                MassEmailButton.Tag = ItemButtonType.ExportAll;
                AllViewButton.Tag = ItemButtonType.AllView;
                AllViewSecondaryButton.Tag = ItemButtonType.AllViewSecondary;
                BirthdayAlarmButton.Tag = ItemButtonType.SendBirthdayAlarm;
                FilterButton.Tag = ItemButtonType.Filter;
                SearchButton.Tag = ItemButtonType.Search;
                RefreshButton.Tag = ItemButtonType.RefreshView;
                InternetButton.Tag = ItemButtonType.OpenInternetContactWebsite;
                MapButton.Tag = ItemButtonType.GoogleMap;
                CommentButton.Tag = ItemButtonType.Comment;

                // The full list of tagged buttons is stored so they can be handled as one group.
                // Submenus and template items are not part of it, and a new tagged button must be
                // added here to be included.
                var items = new List<BarButtonItem> {NewEntityButton,DefaultActionItemOne,DefaultActionItemTwo,RemoveSecondaryButton,
                    ActionButton,TypeSpecificButton,DefaultActionButton,SettingsButton,SmsButton,BulkEmailButton,BulkSmsButton,
                    ProjectDocumentButton,ReportsButton,PhoneCallButton,AppointmentButton,NoteButton,RosterButton,AddToRosterButton,
                    TaskButton,SecondaryTaskButton,OpportunityButton,EstimateButton,InvoiceButton,WaybillButton,TicketButton,
                    InternetButton,MapButton,CommentButton,MassEmailButton,AllViewButton,AllViewSecondaryButton,
                    FilterButton,SearchButton,RefreshButton,BirthdayAlarmButton};
                AllMenuButtons = items;

                // Attaches the main popup as the list view's right-click menu.
                m_barManager.SetPopupContextMenu(CtrlListView, m_ppuMain);
                
                // The indexer requires an entry for every record type this panel can show. The
                // saved show-disabled choice is applied to both the field and the toggle button.
                IsShowDisabled = DisplaySort.ShowDisabledOptions[PanelEntityType];
                ShowDisabledButton.Down = IsShowDisabled;

                InitializeMenuCaptions();
                
                // The shared calendar submenu is filled only when the Macro feature is enabled.
                if(Global.Global.IsEnabled(ClientFeatureType.Macro))
                {
                    PopulateSharedCalendarMenu();
                }

                FormConfigMenuItems = new List<BarButtonItem>();
                // When FormConfigs is null, FormConfigMenuItems stays an empty list rather than
                // null, so code that reads it needs no null check.
                if (Global.Global.FormConfigs != null)
                {
                    var addSep = true;
                    // Appending to LinksPersistInfo adds links each time this runs. A second call
                    // would add a duplicate set of template items, while FormConfigMenuItems is
                    // rebuilt and would hold only the newest set.
                    foreach (var formConfig in Global.Global.FormConfigs)
                    {
                        // A template is shown only when it is flagged for the context menu and
                        // lists this panel's record type among its MenuTypes.
                        if (formConfig.ShowInContextMenu && formConfig.MenuTypes.Any(typ => typ == PanelEntityType))
                        {
                            // Each item carries its FormConfig in Tag. OnFormMenuItemClick casts
                            // Tag back to FormConfig, so these items must keep that Tag type.
                            var bmn = new BarButtonItem()
                            {
                                Manager = m_barManager,
                                Caption = formConfig.MenuDisplayName,
                                Visibility = BarItemVisibility.Always,
                                Tag = formConfig
                            };
                            bmn.ItemClick += OnFormMenuItemClick;
                            bmn.ImageIndex = ControlIconList.Template;
                            // The first template link is added with a separator and later ones
                            // without it, so the templates form one group below the existing menu
                            // entries. No separator is added when no template matches.
                            m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(bmn, addSep));
                            FormConfigMenuItems.Add(bmn);
                            addSep = false;
                        }
                    }
                }
            }
            finally
            {
                ResumeLayout(false);
            }
        }

        private void OnFormMenuItemClick(object sender, ItemClickEventArgs e)
        {
            var item = e.Item;
            // A direct cast is used because only the template items built above are wired to this
            // handler, and their Tag is always a FormConfig.
            var formConfig = (FormConfig) item.Tag;
            ComposeMailToEntity(formConfig);
        }
    }
}
