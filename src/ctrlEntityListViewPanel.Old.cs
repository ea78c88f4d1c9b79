/*
 * Shows the entities of one type (company, contact, project or category) that are linked to a
 * parent entity in a list view, with a DevExpress bar manager supplying the context menu and the
 * panel's action buttons. The constructor builds the menu, tags each action button with an
 * ItemButtonType, subscribes to list, menu, module and entity-change events, and registers a drop
 * handler with Facade for each drag item type and drop type. _SetButtons recomputes captions,
 * visibility and enabled state from PanelMenus and the current selection, then reports button
 * states through _RaiseItemStateChanged. Entity and relation change events are filtered, moved to
 * the UI thread with Invoke, and applied by underscore-prefixed twins that add, update or remove
 * list rows. Subclasses supply the data through _LoadEntities, accept drops through _GetDropEffect
 * and can block paste through _HidePaste, while Dispose undoes the shared subscriptions and drop
 * registrations.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using log4net;
using PELDEBEX.Client.Access.Cache;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Config.Business;
using PELDEBEX.Client.DragDrop;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Framework.Email;
using PELDEBEX.Client.Framework.DragDrop;
using PELDEBEX.Client.Framework.Email.Action.DragItems;
using PELDEBEX.Client.Framework.Main.BusinessPanel.DragItems;
using PELDEBEX.Client.Framework.Phone;
using PELDEBEX.Client.Framework.Phone.Action.DragItems;
using PELDEBEX.Client.Framework.Note.Action.DragItems;
using PELDEBEX.Client.Framework.Recording.Action.DragItems;
using PELDEBEX.Client.Framework.Recording.Action.EventArgs;
using PELDEBEX.Client.Framework.Fax.Action.DragItems;
using PELDEBEX.Client.Framework.Fax.Action.EventArgs;
using PELDEBEX.Client.Framework.Documents.DocumentDepot.DragItems;
using PELDEBEX.Client.Framework.Documents.DocumentDepot.EventArgs;
using PELDEBEX.Client.Framework.Windows.DragItems;
using PELDEBEX.Library.ClientLibrary;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Framework.Entity.EntityDetail.EventArgs;
using PELDEBEX.Client.Framework.Generic;
using PELDEBEX.Client.Framework.Main.BusinessPanel;
using PELDEBEX.Client.Framework.Task;
using PELDEBEX.Client.Framework.Scan.LogPanel.DragItems;
using PELDEBEX.Client.Framework.Scan.LogPanel.EventArgs;
using PELDEBEX.Client.Framework.Recording;
using PELDEBEX.Client.Framework.Scan.LogPanel;
using PELDEBEX.Client.Framework.Windows;
using PELDEBEX.Client.Framework.Calendar.Action.DragItems;
using PELDEBEX.Client.Framework.Opportunity.Action.DragItems;
using PELDEBEX.Client.Framework.Fax;
using PELDEBEX.Client.Framework.Phone.Action.EventArgs;
using PELDEBEX.Client.Framework.Calendar.Action.EventArgs;
using PELDEBEX.Client.Framework.Email.Action.EventArgs;
using PELDEBEX.Client.Framework.Note.Action.EventArgs;
using PELDEBEX.Client.Framework.Phone.LogPanel.EventArgs;
using PELDEBEX.Client.Language;
using PELDEBEX.Client.Framework.Base;
using PELDEBEX.Client.Framework.Calendar;
using PELDEBEX.Client.Framework.Email.Action;
using PELDEBEX.Client.Framework.Note;
using PELDEBEX.Client.Framework.Opportunity.Action.EventArgs;
using PELDEBEX.Client.Framework.Phone.Action;
using PELDEBEX.Client.Framework.Documents.DocumentDepot;
using PELDEBEX.Client.Framework.Phone.LogPanel;
using PELDEBEX.Client.Framework.Base.Collaboration.DragItmes;
using PELDEBEX.Library.Chilkat;
using PELDEBEX.Client.Framework.Calendar.Action;
using PELDEBEX.Client.Framework.Fax.Action;
using PELDEBEX.Client.Framework.Main.Shell.EventArgs;
using PELDEBEX.Client.Framework.Tasks;
using PELDEBEX.Client.Framework.Opportunity.Action;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.IM;
using PELDEBEX.ServerCluster.License;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Task;

namespace PELDEBEX.Client.Entity
{
    /// <summary>
    /// Generic list panel whose rows wrap items of T. Several handlers cast an incoming IEntityItem
    /// to T, and such a cast throws for an object that is not a T. For that reason the update, add
    /// and reload paths compare against PanelEntityType first, and the link paths look up only
    /// entities of the panel's own type.
    /// </summary>
    public class ctrlEntityListViewPanel<T> : ctrlListViewPanel where T : IEntityItem
    {
        #region Events

        /// <summary>
        /// Subscribers are added and removed without a lock. Each accessor builds the new
        /// invocation list from a snapshot and publishes it only if m_fullyPainted still holds that
        /// snapshot, retrying otherwise, so concurrent subscribe and unsubscribe calls do not
        /// overwrite each other's change.
        /// </summary>
        public event EventHandler FullyPainted {
            add
            {
                // The loop starts from the value read here; a stale read costs one extra pass and
                // nothing more.
                EventHandler handler = m_fullyPainted;
                EventHandler comparand;
                do
                {
                    comparand = handler;
                    var combined = (EventHandler) Delegate.Combine(comparand, value);
                    // CompareExchange returns the value it found. When that equals comparand the
                    // swap happened and the loop ends; otherwise handler now holds the newer list
                    // and the combine is redone on it.
                    handler = Interlocked.CompareExchange(ref m_fullyPainted, combined, comparand);
                } while (handler != comparand);
            }
            // Same retry loop as add, with Delegate.Remove. Removing a handler that was never
            // added returns the list unchanged, so the swap still succeeds and the loop ends after
            // one pass.
            remove
            {
                EventHandler handler = m_fullyPainted;
                EventHandler comparand;
                do
                {
                    comparand = handler;
                    var removed = (EventHandler) Delegate.Remove(comparand, value);
                    handler = Interlocked.CompareExchange(ref m_fullyPainted, removed, comparand);
                } while (handler != comparand);
            }
        }

        /// <summary>
        /// The base call runs first so the window has painted before FullyPainted fires. The event
        /// is raised on the first WM_PAINT only and passes null as its EventArgs, so handlers must
        /// not read their second argument.
        /// </summary>
        protected override void WndProc(ref Message m) {
            base.WndProc(ref m);
            // 15 is the Win32 WM_PAINT message code, compared against every message the control
            // receives.
            const int WM_PAINT = 15;
            if (m.Msg == WM_PAINT) { //WM_Paint
                // m_isFullyPainted latches to true, and nothing in the class sets it back, so
                // later repaints, including those after resizing or uncovering, raise nothing.
                if (!m_isFullyPainted) {
                    m_isFullyPainted = true;
                    if (m_fullyPainted != null)
                        m_fullyPainted(this, null);
                }
            }
        }
        #endregion

        /// <summary>
        /// The order matters. InitializeComponent creates the bar items, InitControls reads them
        /// and fills m_itemButtons, InitEvents loops over m_itemButtons, and InitDrop registers
        /// against CtrlListView. Calling InitEvents before InitControls would loop over a null
        /// list.
        /// </summary>
        public ctrlEntityListViewPanel(IMultiPanel parent)
            : base(parent)
        {
            InitializeComponent();
            InitControls();
            InitEvents();
            InitDrop();
        }

        #region Properties

        private readonly IClientImpl m_server = ServerProvider.Server;
        /// <summary>
        /// Set on the first WM_PAINT in WndProc and never cleared, limiting FullyPainted to one
        /// raise per instance.
        /// </summary>
        private bool m_isFullyPainted = false;
        /// <summary>
        /// One effects value is passed to every Facade.addSupportedDrop call in InitDrop, so
        /// changing it changes the effects registered for all drag types at once.
        /// </summary>
        private const int DragEffects = 10;
        #endregion

        #region Init
        /// <summary>
        /// Prepares menu images, sort and display check states, button tags and the context menu
        /// before any event is wired. Layout is suspended and resumed in finally, so an exception
        /// part way through still turns layout back on.
        /// </summary>
        private void InitControls()
        {
            SuspendLayout();
            try
            {
                // Every ImageIndex below is an index into ControlIconList.ImageList, so this list
                // has to be on the bar manager before the indexes mean anything.
                m_barManager.Images = ControlIconList.ImageList;
                // Set the default image
                switch (PanelEntityType)
                {
                    // Only Company, Contact and Project get a type icon for the Add item; a
                    // category panel and any other type keep whatever the designer gave it.
                    case EntityType.Company:
                        m_mnuAdd.ImageIndex = ControlIconList.Company;
                        break;
                    case EntityType.Contact:
                        m_mnuAdd.ImageIndex = ControlIconList.Contact;
                        break;
                    case EntityType.Project:
                        m_mnuAdd.ImageIndex = ControlIconList.Project;
                        break;
                }

                m_mnuRemove.ImageIndex = ControlIconList.Remove;
                m_mnuEdit.ImageIndex = ControlIconList.Edit;
                m_mnuNewEmail.ImageIndex = ControlIconList.Email;
                m_mnuNewLetterMenu.ImageIndex = ControlIconList.Document;
                m_mnuNewBulkEmail.ImageIndex = ControlIconList.BulkEmail;
                m_mnuNewFax.ImageIndex = ControlIconList.Fax;
                m_mnuNewPhoneCall.ImageIndex = ControlIconList.PhoneCall;
                m_mnuNewRecording.ImageIndex = ControlIconList.Recording;
                m_mnuPaste.ImageIndex = ControlIconList.Paste;
                m_mnuPasteSpecial.ImageIndex = ControlIconList.Show;
                m_mnuPasteDuplicate.ImageIndex = ControlIconList.CopyLocal;
                m_mnuPasteLink.ImageIndex = ControlIconList.ContactSync;
                m_mnuPasteMove.ImageIndex = ControlIconList.NewUpload;
                m_mnuSkypeCall.ImageIndex = ControlIconList.SkypeCall;
                m_mnuSkypeIM.ImageIndex = ControlIconList.SkypeIM;
                m_mnuShowMap.ImageIndex = ControlIconList.Map;
                m_mnuNewAppointment.ImageIndex = ControlIconList.Appointment;
                m_mnuNewAppointmentOnBehalf.ImageIndex = ControlIconList.CalendarShare;
                m_mnuNewNote.ImageIndex = ControlIconList.Note;
                m_mnuNewOpp.ImageIndex = ControlIconList.Opportunity;
                m_mnuNewTask.ImageIndex = ControlIconList.Task;
                m_mnuShowWebsite.ImageIndex = ControlIconList.Internet;
                m_mnuShowSummary.ImageIndex = ControlIconList.Comment;
                m_mnuCopy.ImageIndex = ControlIconList.Copy;
                m_mnuCopyEmailAddress.ImageIndex = ControlIconList.Copy;
                m_mnuShareToProject.ImageIndex = ControlIconList.ProjectShare;
                m_mnuBulkEmailAnalysis.ImageIndex = ControlIconList.BulkEmail;

                // Get Sorting option.
                CtrlListView.Sorting = SortOrder.None;
                // The control's own sort is switched off and the entity comparer installed. The
                // comparer then drives both the row order and the initial check states of the
                // sort, category and display menus read below.
                CtrlListView.ListViewItemSorter = _GetEntityComparer();
                // A comparer order of None presses neither A-Z nor Z-A, and both items stay
                // unpressed until the user picks one.
                if (_GetEntityComparer().SortOrder == SortOrder.Ascending)
                    m_mnuSortAsc.Down = true;
                else if (_GetEntityComparer().SortOrder == SortOrder.Descending)
                    m_mnuSortDsc.Down = true;

                // Sort by Category
                m_mnuSortByCategory.Down = _GetEntityComparer().SortByCategory;
                // Sort by category and sort by name are set as exact opposites of one comparer
                // flag, so exactly one of the two is pressed.
                m_mnuSortByName.Down = !_GetEntityComparer().SortByCategory;
                m_mnuShowCategory.Down = _GetEntityComparer().ShowCategory;

                // When the comparer hides category options, both category sort items are hidden,
                // and the pressed states set above are left as they are.
                if (_GetEntityComparer().ShowCategoryOptions)
                {
                    m_mnuSortByCategory.Visibility = BarItemVisibility.Always;
                    m_mnuSortByName.Visibility = BarItemVisibility.Always;
                    m_mnuSortByCategory.Down = _GetEntityComparer().SortByCategory;
                    m_mnuSortByName.Down = !_GetEntityComparer().SortByCategory;
                }
                else
                {
                    m_mnuSortByCategory.Visibility = BarItemVisibility.Never;
                    m_mnuSortByName.Visibility = BarItemVisibility.Never;
                }

                // First presses First+Last and Last presses Last+First. Any other value hides the
                // whole Display submenu here, and _SetButtons applies the same rule later with
                // DisplayOptions != None.
                if (_GetEntityComparer().DisplayOptions == TextDisplayOptions.First)
                    m_mnuDisplayFirstLast.Down = true;
                else if (_GetEntityComparer().DisplayOptions == TextDisplayOptions.Last)
                    m_mnuDisplayLastFirst.Down = true;
                else
                    m_mnuDisplay.Visibility = BarItemVisibility.Never;
                // The first-name and last-name sort items are always hidden. menu_ItemClick still
                // routes them to Sort(TextDisplayOptions), which Display also calls, so their
                // check states are kept current even though they never show.
                m_mnuSortFirstName.Visibility = BarItemVisibility.Never;
                m_mnuSortLastName.Visibility = BarItemVisibility.Never;

                // set button tags, so we can feed them to the handler.
                switch (PanelEntityType)
                {
                    // These tags are later unboxed to ItemButtonType by _RaiseItemStateChanged and
                    // _ClickItem. The five items set in this switch get no tag for any other panel
                    // type, and unboxing a null tag throws, so the panel type must be one of these
                    // four cases.
                    case EntityType.Category:
                        m_mnuAdd.Tag = ItemButtonType.AddCategory;
                        m_mnuEdit.Tag = ItemButtonType.EditCategory;
                        m_mnuRemove.Tag = ItemButtonType.RemoveCategory;
                        m_mnuEnable.Tag = ItemButtonType.EnableCategory;
                        m_mnuDisable.Tag = ItemButtonType.DisableCategory;
                        break;
                    case EntityType.Company:
                        m_mnuAdd.Tag = ItemButtonType.AddCompany;
                        m_mnuEdit.Tag = ItemButtonType.EditCompany;
                        m_mnuRemove.Tag = ItemButtonType.RemoveCompany;
                        m_mnuEnable.Tag = ItemButtonType.EnableCompany;
                        m_mnuDisable.Tag = ItemButtonType.DisableCompany;
                        break;
                    case EntityType.Contact:
                        m_mnuAdd.Tag = ItemButtonType.AddContact;
                        m_mnuEdit.Tag = ItemButtonType.EditContact;
                        m_mnuRemove.Tag = ItemButtonType.RemoveContact;
                        m_mnuEnable.Tag = ItemButtonType.EnableContact;
                        m_mnuDisable.Tag = ItemButtonType.DisableContact;
                        break;
                    case EntityType.Project:
                        m_mnuAdd.Tag = ItemButtonType.AddProject;
                        m_mnuEdit.Tag = ItemButtonType.EditProject;
                        m_mnuRemove.Tag = ItemButtonType.RemoveProject;
                        m_mnuEnable.Tag = ItemButtonType.EnableProject;
                        m_mnuDisable.Tag = ItemButtonType.DisableProject;
                        break;
                }

                // Every other member of m_itemButtons gets its tag here whatever the panel type.
                // The letter submenu and its default-template entry share NewLetterDefault, and
                // only the entry is in m_itemButtons.
                m_mnuNewEmailDefault.Tag = ItemButtonType.NewEmailDefault;
                m_mnuNewEmailOthers.Tag = ItemButtonType.NewEmailOthers;
                m_mnuNewLetterMenu.Tag = ItemButtonType.NewLetterDefault;
                // Both letter items carry the same tag; because only m_mnuNewLetter is listed
                // below, it is the one _ClickItem finds for NewLetterDefault.
                m_mnuNewLetter.Tag = ItemButtonType.NewLetterDefault;
                m_mnuNewLetterOther.Tag = ItemButtonType.NewLetterOthers;
                m_mnuNewBulkEmail.Tag = ItemButtonType.NewBulkEmail;
                m_mnuNewFax.Tag = ItemButtonType.NewFax;
                m_mnuNewRecording.Tag = ItemButtonType.NewRecording;
                m_mnuSkypeCall.Tag = ItemButtonType.NewSkypeCall;
                m_mnuSkypeIM.Tag = ItemButtonType.NewSkypeIM;
                m_mnuNewPhoneCall.Tag = ItemButtonType.NewPhoneCall;
                m_mnuNewAppointment.Tag = ItemButtonType.NewAppointment;
                m_mnuNewAppointmentOnBehalf.Tag = ItemButtonType.NewAppointmentOnBehalf;
                m_mnuNewNote.Tag = ItemButtonType.NewNote;
                m_mnuNewOpp.Tag = ItemButtonType.NewOpportunity;
                m_mnuNewTask.Tag = ItemButtonType.NewTask;
                m_mnuBulkEmailAnalysis.Tag = ItemButtonType.BulkEmailAnalytics;
                m_mnuFacebook.Tag = ItemButtonType.OpenFacebook;
                m_mnuTwitter.Tag = ItemButtonType.OpenTwitter;
                m_mnuLinkedIn.Tag = ItemButtonType.OpenLinkedIn;
                m_mnuGooglePlus.Tag = ItemButtonType.OpenGooglePlus;
                m_mnuShowWebsite.Tag = ItemButtonType.ShowWebsite;
                m_mnuShowMap.Tag = ItemButtonType.ShowMap;
                m_mnuShowSummary.Tag = ItemButtonType.BulkEmailSummary;

                // m_itemButtons is the set whose ItemClick goes to itemButtons_ItemClick, whose
                // visibility _RaiseItemStateChanged reports, and which _ClickItem searches by tag
                // in this order. An item left out gets none of these, even if
                // itemButtons_ItemClick has a branch for it.
                List<BarButtonItem> list = new List<BarButtonItem>
                                                {
                                                    m_mnuAdd,
                                                    m_mnuEdit,
                                                    m_mnuRemove,
                                                    m_mnuEnable,
                                                    m_mnuDisable,
                                                    m_mnuNewEmailDefault,
                                                    m_mnuNewEmailOthers,
                                                    m_mnuNewBulkEmail,
                                                    m_mnuNewLetter,
                                                    m_mnuNewLetterOther,
                                                    m_mnuNewFax,
                                                    m_mnuNewRecording,
                                                    m_mnuSkypeCall,
                                                    m_mnuSkypeIM,
                                                    m_mnuNewPhoneCall,
                                                    m_mnuNewAppointment,
                                                    m_mnuNewNote,
                                                    m_mnuNewTask,
                                                    m_mnuNewOpp,
                                                    m_mnuShowWebsite,
                                                    m_mnuShowMap,
                                                    m_mnuShowSummary,
                                                    m_mnuBulkEmailAnalysis,
                                                    m_mnuFacebook,
                                                    m_mnuTwitter,
                                                    m_mnuLinkedIn,
                                                    m_mnuGooglePlus
                                                };
                // Held as an IList so _RaiseItemStateChanged and _ClickItem can index it by
                // position.
                m_itemButtons = list;

                // Right-clicks on the list view open m_ppuMain through the bar manager, which
                // raises BeforePopup before the menu is shown.
                m_barManager.SetPopupContextMenu(CtrlListView, m_ppuMain);

                // ShowDisabled is one flag bit in DisplaySort.ViewOptions. The same test is
                // repeated in m_ppuMain_BeforePopup, so the check mark follows changes made to the
                // options elsewhere.
                IfShowDisabled = ((DisplaySort.ViewOptions & UserViewOptions.ShowDisabled) != 0);
                m_mnuShowDisabled.Down = IfShowDisabled;

                // The IM submenu is visible only when collaboration has that account type enabled,
                // but only until _SetButtons runs, which sets its visibility again from PanelMenus
                // alone.
                m_mnuSkype.Visibility = Collaboration.instanceOf().getEnable(IMAccountType.Skype) ? BarItemVisibility.Always : BarItemVisibility.Never;

                // Only the sort and display submenu captions are localised here; the remaining
                // captions are built in _SetButtons from the selection.
                SetMenuCaption();
                // The on-behalf-of appointment submenu gets one entry per shared calendar owner.
                // The entries are built once here, so owners added later do not appear on this
                // panel.
                if (Global.Global.IsEnabled(ClientFeatureType.SharedCalendaring)) InitSharedCalendar();
            }
            finally
            {
                // Passing false resumes layout without forcing the pending layout to run at once.
                ResumeLayout(false);
            }
        }

        /// <summary>
        /// Connects list view, menu, module and entity events. Each subscription on a shared source
        /// here has a matching removal in Dispose, and any new subscription on such a source needs
        /// one as well, or the disposed panel keeps receiving calls.
        /// </summary>
        private void InitEvents()
        {
            // Entity Control events.
            CtrlListView.OpenEntities += m_ctrlListView_OpenEntities;
            // Open and delete requests from the list view become clicks on the edit and remove
            // items, so they obey those items' visibility and enabled state.
            CtrlListView.DeleteEntities += m_ctrlListView_DeleteEntities;

            // button events.
            foreach (BarItem item in m_itemButtons)
                item.ItemClick += itemButtons_ItemClick;

            // menu click eventa.
            m_mnuCopy.ItemClick += menu_ItemClick;
            // All these items share menu_ItemClick, which tells them apart by comparing e.Item
            // with each field.
            m_mnuCut.ItemClick += menu_ItemClick;
            m_mnuCopyEmailAddress.ItemClick += menu_ItemClick;
            m_mnuPaste.ItemClick += menu_ItemClick;
            m_mnuSortAsc.ItemClick += menu_ItemClick;
            m_mnuSortDsc.ItemClick += menu_ItemClick;
            m_mnuSortFirstName.ItemClick += menu_ItemClick;
            m_mnuSortLastName.ItemClick += menu_ItemClick;
            m_mnuSortByCategory.ItemClick += menu_ItemClick;
            m_mnuSortByName.ItemClick += menu_ItemClick;
            m_mnuShowCategory.ItemClick += menu_ItemClick;
            m_mnuDisplayFirstLast.ItemClick += menu_ItemClick;
            m_mnuDisplayLastFirst.ItemClick += menu_ItemClick;
            m_mnuShowDisabled.ItemClick += menu_ItemClick;
            // m_mnuShowSummary is also in m_itemButtons, so its click reaches both handlers; only
            // menu_ItemClick has a branch for it.
            m_mnuShowSummary.ItemClick += menu_ItemClick;
            m_mnuBulkEmailAnalysis.ItemClick += menu_ItemClick;
            m_mnuPasteDuplicate.ItemClick += menu_ItemClick;
            m_mnuPasteLink.ItemClick += menu_ItemClick;
            m_mnuPasteMove.ItemClick += menu_ItemClick;
            m_mnuCopyDetails.ItemClick += menu_ItemClick;
            m_mnuPrint.ItemClick += menu_ItemClick;
            m_mnuShareToProject.ItemClick += menu_ItemClick;
            m_mnuEditPercentComplete.ItemClick += menu_ItemClick;
            m_mnuEditStatus.ItemClick += menu_ItemClick;

            // popup menu event.
            m_ppuMain.BeforePopup += m_ppuMain_BeforePopup;

            // registry change events.
            ModuleInfoCollection.DefaultModule.AddSupportedEvent("Default.EventKeys.EntityNameChanged", OnEntityNameChanged);

            // A line status change from the line manager module calls OnLineStatus, which rebuilds
            // every button state and reports the result.
            Events.AddSupportedEvent("Phone.LineManager.Modules.LineManager", "Phone.LineManager.EventKeys.LineStatusChanged",
                            new EventModuleHandler(OnLineStatus));

            // EntityRelation events
            EntityRelationEvents.NewLink += EntityRelationEvents_NewLink;
            // Relation and item change events follow. Each handler checks type, parent or relation
            // before touching the list and moves the work to the UI thread when needed.
            EntityRelationEvents.RemoveLink += EntityRelationEvents_RemoveLink;

            // Reload, update and add events are checked against PanelEntityType before any thread
            // switch; remove events are checked afterwards in the virtual handler.
            EntityItemEvents.Reload += EntityItemEvents_Reload;
            EntityItemEvents.AddEntityItem += EntityEvents_AddEntity;
            EntityItemEvents.UpdateEntityItem += EntityItemEvents_UpdateEntityItem;
            EntityItemEvents.RemoveEntityItem += EntityEvents_Remove;

            // A language switch re-reads the sort and display captions; the other captions follow
            // on the next _SetButtons call.
            LanguageService.OnLanguageChanged += LanguageService_OnLanguageChanged;
        }

        /// <summary>
        /// Asks the calendar shared-storage module for the calendar owners and adds one submenu
        /// button per owner. Each button's Tag holds that owner's Id, so mnuContact_ItemClick knows
        /// for whom the appointment is made.
        /// </summary>
        private void InitSharedCalendar() {
            IModule module = ModuleInfoCollection.InstanceOf()["Calendar.Main.Modules.SharedStorageList"].PrimaryModule;
            // The action result is cast straight to ListSharedCalendarsArgs. With no owners the
            // loop adds nothing, and _SetButtons then hides the submenu because it has no links.
            ListSharedCalendarsArgs data = (ListSharedCalendarsArgs)module.PerformAction(
                "Calendar.Main.SupportedKeys.GetSharedCalendarOwners", this, null);
            // The owner's first and last name fill the two placeholders of the localised
            // Contact.Name format, so that format decides the order in which they appear.
            foreach (UserShort user in data.SharedCalendarOwners) {
                var mnuContact = new BarButtonItem {
                    Caption = string.Format(LanguageService.GetString("Contact.Name"), user.FirstName, user.LastName),
                    ImageIndex = ControlIconList.Contact,
                    Tag = user.Id
                };
                // All owner buttons share one click handler and are told apart only by their Tag.
                mnuContact.ItemClick += mnuContact_ItemClick;
                m_mnuNewAppointmentOnBehalf.ItemLinks.Add(mnuContact);
            }
        }

        /// <summary>
        /// Tag holds the owner Id stored in InitSharedCalendar, unboxed as a Guid. The appointment
        /// is created through ItemAction with this panel as context.
        /// </summary>
        private void mnuContact_ItemClick(object sender, ItemClickEventArgs e) {
            Guid contactId = (Guid)e.Item.Tag;
            ItemAction.NewSharedAppointment(this, contactId);
        }

        /// <summary>
        /// Each addSupportedDrop call binds a drag item type to an effect callback and an action.
        /// Calls without a DropType register the default drop, and those with Move, Link or
        /// Duplicate register the variants that PasteMove, PasteLink and PasteDuplicate ask for.
        /// The two strings are a singular and plural noun for the dragged kind and are null for
        /// entity drags.
        /// </summary>
        private void InitDrop()
        {
            // entity drop
            Facade.addSupportedDrop(this.CtrlListView, (typeof(EntityDragItem)), DragEffects,
                null, null, new DropEffectDelegate(DropEffect), new DropActionDelegate(DropEntityItem));
            // Entity drags link the dragged entities by default through DropEntityItem and move
            // the reference on Move through MoveEntityItem.
            Facade.addSupportedDrop(this.CtrlListView, (typeof(EntityDragItem)), DropType.Move, DragEffects,
                null, null, new DropEffectDelegate(DropEffect), new DropActionDelegate(this.MoveEntityItem));

            // Entities dragged out of a project also link by default; Move goes through
            // MoveEntityFromProject with the relation type carried by the drag item.
            Facade.addSupportedDrop(this.CtrlListView, (typeof(EntityFromProjectDragItem)),
                DragEffects, null, null, new DropEffectDelegate(DropEffect),
                new DropActionDelegate(DropEntityItem));
            Facade.addSupportedDrop(this.CtrlListView, (typeof(EntityFromProjectDragItem)), DropType.Move,
                DragEffects, null, null, new DropEffectDelegate(DropEffect),
                new DropActionDelegate(this.MoveEntityFromProject));

            // Projects dragged onto entities link by default; on Move the drag item's own relation
            // type is kept.
            Facade.addSupportedDrop(this.CtrlListView, (typeof(ProjectToEntityDragItem)),
                DragEffects, null, null, new DropEffectDelegate(DropEffect),
                new DropActionDelegate(DropEntityItem));
            Facade.addSupportedDrop(this.CtrlListView, (typeof(ProjectToEntityDragItem)), DropType.Move,
                DragEffects, null, null, new DropEffectDelegate(DropEffect),
                new DropActionDelegate(this.MoveProjectToEntityRelation));


            // File drop
            Facade.addSupportedDrop(this.CtrlListView, (typeof(OleFileDragItem)), DragEffects,
                "file", "files", new DropEffectDelegate(DropEffect), new DropActionDelegate(AssociateDocumentDepot));

            // Email drop
            Facade.addSupportedDrop(this.CtrlListView, (typeof(NewEmailEventArgs)), DragEffects,
                "email", "emails", new DropEffectDelegate(DropEffect), new DropActionDelegate(DropEmail));
            // Both new-email arguments and existing email drags associate by default; only
            // EmailDragItem has a Move variant.
            Facade.addSupportedDrop(this.CtrlListView, (typeof(EmailDragItem)), DragEffects, "email", "emails", new DropEffectDelegate(DropEffect), new DropActionDelegate(DropEmail));
            Facade.addSupportedDrop(this.CtrlListView, (typeof(EmailDragItem)), DropType.Move, DragEffects, "email", "emails", new DropEffectDelegate(this.DropEffect), new DropActionDelegate(this.MoveEmail));

            // Document Depot drop
            Facade.addSupportedDrop(this.CtrlListView, (typeof(DepotItem)), DragEffects, "document", "documents", new DropEffectDelegate(DropEffect), new DropActionDelegate(DropDocumentDepot));
            // Depot drags link by default, since DropDocumentDepot calls LinkDocumentDepot, and
            // each of Duplicate, Link and Move passes its own key to the document depot module.
            Facade.addSupportedDrop(this.CtrlListView, (typeof(DepotDocumentDragItem)), DragEffects, "document", "documents", new DropEffectDelegate(DropEffect), new DropActionDelegate(DropDocumentDepot));

            // Duplicate, Link and Move are each registered for both depot drag types, so either
            // type answers every paste special variant.
            Facade.addSupportedDrop(this.CtrlListView, (typeof(DepotItem)), DropType.Duplicate, DragEffects, "document", "documents", new DropEffectDelegate(this.DropEffect), new DropActionDelegate(this.DuplicateDocumentDepot));
            Facade.addSupportedDrop(this.CtrlListView, (typeof(DepotDocumentDragItem)), DropType.Duplicate, DragEffects, "document", "documents", new DropEffectDelegate(this.DropEffect), new DropActionDelegate(this.DuplicateDocumentDepot));

            Facade.addSupportedDrop(this.CtrlListView, (typeof(DepotItem)), DropType.Link, DragEffects, "document", "documents", new DropEffectDelegate(this.DropEffect), new DropActionDelegate(this.LinkDocumentDepot));
            Facade.addSupportedDrop(this.CtrlListView, (typeof(DepotDocumentDragItem)), DropType.Link, DragEffects, "document", "documents", new DropEffectDelegate(this.DropEffect), new DropActionDelegate(this.LinkDocumentDepot));

            // Move for depot documents goes to the depot module rather than to a list panel as the
            // other moves do.
            Facade.addSupportedDrop(this.CtrlListView, (typeof(DepotItem)), DropType.Move, DragEffects, "document", "documents", new DropEffectDelegate(this.DropEffect), new DropActionDelegate(this.MoveDocumentDepot));
            Facade.addSupportedDrop(this.CtrlListView, (typeof(DepotDocumentDragItem)), DropType.Move, DragEffects, "document", "documents", new DropEffectDelegate(this.DropEffect), new DropActionDelegate(this.MoveDocumentDepot));

            // Recording drop
            Facade.addSupportedDrop(this.CtrlListView, (typeof(RecordingDragItem)), DragEffects, "recording", "recordings", new DropEffectDelegate(this.DropEffect), new DropActionDelegate(this.DropRecording));
            // Recordings associate by default; only a dragged RecordingDragItem has a Move
            // registration.
            Facade.addSupportedDrop(this.CtrlListView, (typeof(NewRecordingEventArgs)), DragEffects, "recording", "recordings", new DropEffectDelegate(this.DropEffect), new DropActionDelegate(this.DropRecording));
            Facade.addSupportedDrop(this.CtrlListView, (typeof(RecordingDragItem)), DropType.Move, DragEffects, "recording", "recordings", new DropEffectDelegate(this.DropEffect), new DropActionDelegate(this.MoveRecording));

            // Fax drop
            Facade.addSupportedDrop(this.CtrlListView, (typeof(NewFaxEventArgs)), DragEffects, "fax", "faxes", new DropEffectDelegate(DropEffect), new DropActionDelegate(DropFax));
            // Faxes register the default drop only, for both new-fax arguments and fax drags.
            Facade.addSupportedDrop(this.CtrlListView, (typeof(FaxDragItem)), DragEffects, "fax", "faxes", new DropEffectDelegate(DropEffect), new DropActionDelegate(DropFax));

            // Call drop
            Facade.addSupportedDrop(this.CtrlListView, (typeof(NewPhoneEventArgs)), DragEffects, "call", "calls", new DropEffectDelegate(DropEffect), new DropActionDelegate(DropCall));
            // Calls associate by default, and PhoneDragItem can also be moved to another entity.
            Facade.addSupportedDrop(this.CtrlListView, (typeof(PhoneDragItem)), DragEffects, "call", "calls", new DropEffectDelegate(DropEffect), new DropActionDelegate(DropCall));
            Facade.addSupportedDrop(this.CtrlListView, (typeof(PhoneDragItem)), DropType.Move, DragEffects, "call", "calls", new DropEffectDelegate(DropEffect), new DropActionDelegate(MoveCall));

            // Appointment drop
            Facade.addSupportedDrop(this.CtrlListView, (typeof(NewCalendarEventArgs)), DragEffects, "calendar", "calendar", new DropEffectDelegate(DropEffect), new DropActionDelegate(DropCalendar));
            // Calendar items use the same label for singular and plural, and CalendarDragItem can
            // also be moved.
            Facade.addSupportedDrop(this.CtrlListView, (typeof(CalendarDragItem)), DragEffects, "calendar", "calendar", new DropEffectDelegate(DropEffect), new DropActionDelegate(DropCalendar));
            Facade.addSupportedDrop(this.CtrlListView, (typeof(CalendarDragItem)), DropType.Move, DragEffects, "calendar", "calendar", new DropEffectDelegate(DropEffect), new DropActionDelegate(MoveCalendar));

            // Note drop
            Facade.addSupportedDrop(this.CtrlListView, (typeof(NewNoteEventArgs)), DragEffects, "note", "notes", new DropEffectDelegate(DropEffect), new DropActionDelegate(DropNote));
            // Notes associate by default and can be moved when dragged as NoteDragItem.
            Facade.addSupportedDrop(this.CtrlListView, (typeof(NoteDragItem)), DragEffects, "note", "notes", new DropEffectDelegate(DropEffect), new DropActionDelegate(DropNote));
            Facade.addSupportedDrop(this.CtrlListView, (typeof(NoteDragItem)), DropType.Move, DragEffects, "note", "notes", new DropEffectDelegate(this.DropEffect), new DropActionDelegate(this.MoveNote));

            // scan drop
            Facade.addSupportedDrop(this.CtrlListView, (typeof(NewScanEventArgs)), DragEffects,
                "scan", "scans", new DropEffectDelegate(DropEffect), new DropActionDelegate(DropScan));
            // Scans go to the document depot with the Associate key, like dropped files.
            Facade.addSupportedDrop(this.CtrlListView, (typeof(ScanDragItem)), DragEffects,
                "scan", "scans", new DropEffectDelegate(DropEffect), new DropActionDelegate(DropScan));

            // url drop
            Facade.addSupportedDrop(this.CtrlListView, (typeof(UrlTextDragItem)), DragEffects,
                "url", "urls", new DropEffectDelegate(DropEffect), new DropActionDelegate(DropUrl));

            // Task Drop
            Facade.addSupportedDrop(this.CtrlListView, (typeof(TaskDragItem)), DragEffects,
                "task", "tasks", new DropEffectDelegate(DropEffect), new DropActionDelegate(DropTask));
            // Task drags associate through DropTask and move through MoveTask, which uses the task
            // list panel.
            Facade.addSupportedDrop(this.CtrlListView, (typeof(TaskDragItem)), DropType.Move,
                DragEffects,
                "task", "tasks", new DropEffectDelegate(DropEffect), new DropActionDelegate(MoveTask));


            // Opp Drop
            Facade.addSupportedDrop(this.CtrlListView, (typeof(OpportunityDragItem)), DragEffects,
                 "opportunity", "opportunities", new DropEffectDelegate(DropEffect), new DropActionDelegate(DropOpportunity));
        }

        /// <summary>
        /// Registers DragItem&lt;TS&gt; with TS's type name as the singular label and that name
        /// plus "s" as the plural; for a type named Task this gives "Task" and "Tasks".
        /// </summary>
        private void InitDrop<TS>(DropActionDelegate dropAction, DropActionDelegate moveAction) where TS : IGenericItem
        {
            string single = typeof(TS).Name;
            string plural = single + "s";
            Facade.addSupportedDrop(this.CtrlListView, (typeof(DragItem<TS>)), DragEffects, single, plural, new DropEffectDelegate(DropEffect), dropAction);
            Facade.addSupportedDrop(this.CtrlListView, (typeof(DragItem<TS>)), DragEffects, single, plural, new DropEffectDelegate(DropEffect), dropAction);
            Facade.addSupportedDrop(this.CtrlListView, (typeof(DragItem<TS>)), DropType.Move, DragEffects, single, plural, new DropEffectDelegate(DropEffect), moveAction);
        }
        #endregion

        /// <summary>
        /// Builds the drag payload from the current selection: a plain text form with the names
        /// joined by "; " for targets that take text, and an EntityDragItem carrying the panel type
        /// and the selected items for targets registered in Facade.
        /// </summary>
        public override DataObject _DragItem(object sender, ItemDragEventArgs e)
        {
            IEntityItem[] entities = CtrlListView.SelectedEntities;
            DataObject obj = new DataObject();

            StringBuilder sb = new StringBuilder();
            foreach (IEntityItem entity in entities)
            {
                // The separator goes before every name but the first, so names A, B and C give "A;
                // B; C"; an empty selection gives an empty string.
                if (sb.Length != 0)
                    sb.Append("; ");
                sb.Append(entity.Name);
            }

            obj.SetData(DataFormats.StringFormat, sb.ToString());
            // This constructor takes no parent, so the payload carries only the panel type and the
            // items.
            EntityDragItem exchanger = new EntityDragItem(PanelEntityType, entities);
            obj.SetData(exchanger);

            return obj;
        }

        #region Interface
        /// <summary>
        /// Rebuilds every menu item's visibility and caption from PanelMenus, the entity comparer
        /// and the selection, then enables items by what the selection contains. ifRaiseEvent
        /// decides whether listeners hear about the new states.
        /// </summary>
        public override void _SetButtons(bool ifRaiseEvent)
        {
            IEntityItem[] entities = CtrlListView.SelectedEntities;
            // Captions use the singular entity name when count <= 1, so an empty selection and a
            // single item both pick the singular name, and two or more pick the plural.
            int count = entities.Length;
            // BeginUpdate and EndUpdate in finally batch the many property changes into one
            // refresh, and an exception still ends the update.
            m_barManager.BeginUpdate();
            try
            {
                // Add
                m_mnuAdd.Visibility = PanelMenus.Add ? BarItemVisibility.Always : BarItemVisibility.Never;
                // The third argument to GetCurrentEntityName is true in every caption here; only
                // the second, singular or plural, varies with the selection.
                m_mnuAdd.Caption = String.Format(
                    LanguageService.GetString("Common.Button.NewEntitySub"),
                    Library.ClientLibrary.Entity.GetCurrentEntityName(PanelEntityType, count <= 1, true));

                // Edit
                m_mnuEdit.Visibility = PanelMenus.Edit ? BarItemVisibility.Always : BarItemVisibility.Never;
                m_mnuEdit.Caption = String.Format(
                    LanguageService.GetString("Common.Button.EditEntity"),
                    Library.ClientLibrary.Entity.GetCurrentEntityName(PanelEntityType,
                                                                                      count <= 1, true));

                // Remove
                m_mnuRemove.Visibility = PanelMenus.Delete ? BarItemVisibility.Always : BarItemVisibility.Never;
                // A ParentRelation equal to the enum's zero value selects the Delete wording; any
                // other relation selects the Remove wording.
                string delPattern = ParentRelation == 0 ? "Common.Button.DeleteEntity" : "Common.Button.RemoveEntity";
                m_mnuRemove.Caption = String.Format(
                    LanguageService.GetString(delPattern),
                    Library.ClientLibrary.Entity.GetCurrentEntityName(PanelEntityType,
                                                                                      count <= 1, true));

                // Copy
                m_mnuCopy.Visibility = PanelMenus.Copy ? BarItemVisibility.Always : BarItemVisibility.Never;
                m_mnuCopy.Caption = String.Format(
                    LanguageService.GetString("Common.Button.CopyEntity"),
                    Library.ClientLibrary.Entity.GetCurrentEntityName(PanelEntityType,
                                                                                      count <= 1, true));
                // Cut
                m_mnuCut.Visibility = PanelMenus.Cut ? BarItemVisibility.Always : BarItemVisibility.Never;
                m_mnuCut.Caption = String.Format(
                    LanguageService.GetString("Common.Button.CutEntity"),
                    Library.ClientLibrary.Entity.GetCurrentEntityName(PanelEntityType,
                                                                                      count <= 1, true));
                // Copy EmailAddress
                m_mnuCopyEmailAddress.Visibility = PanelMenus.CopyEmailAddress ? BarItemVisibility.Always : BarItemVisibility.Never;
                // These captions are plain strings with no entity name: zero or one selected item
                // gives the singular key, more gives the plural key.
                m_mnuCopyEmailAddress.Caption = count <= 1 ? LanguageService.GetString("Common.Button.CopyEmailAddress") : LanguageService.GetString("Common.Button.CopyEmailAddresses");

                // Copy Details
                m_mnuCopyDetails.Visibility = PanelMenus.CopyDetails ? BarItemVisibility.Always : BarItemVisibility.Never;
                m_mnuCopyDetails.Caption = String.Format(
                    LanguageService.GetString("Common.Button.CopyDetails"),
                    Library.ClientLibrary.Entity.GetCurrentEntityName(PanelEntityType,
                                                                                      count <= 1, true));

                // Paste
                m_mnuPaste.Visibility = PanelMenus.Paste ? BarItemVisibility.Always : BarItemVisibility.Never;
                // The paste special captions are refreshed on every call, even though the submenu
                // is hidden again near the end of this method.
                m_mnuPasteSpecial.Caption = LanguageService.GetString("Common.Button.PasteSpecial");
                m_mnuPasteDuplicate.Caption = LanguageService.GetString("Common.Button.PasteDuplicate");
                m_mnuPasteLink.Caption = LanguageService.GetString("Common.Button.PasteLink");
                m_mnuPasteMove.Caption = LanguageService.GetString("Common.Button.PasteMove");

                // Print Details
                m_mnuPrint.Visibility = PanelMenus.PrintDetails ? BarItemVisibility.Always : BarItemVisibility.Never;
                m_mnuPrint.Caption = String.Format(
                    LanguageService.GetString("Common.Button.PrintDetails"),
                    Library.ClientLibrary.Entity.GetCurrentEntityName(PanelEntityType,
                                                                                      count <= 1, true));

                // Enable
                m_mnuEnable.Visibility = PanelMenus.EnableDisable ? BarItemVisibility.Always : BarItemVisibility.Never;
                m_mnuEnable.Caption = String.Format(
                    LanguageService.GetString("Common.Button.EnableEntity"),
                    Library.ClientLibrary.Entity.GetCurrentEntityName(PanelEntityType,
                                                                                      count <= 1, true));
                // Disable
                m_mnuDisable.Visibility = PanelMenus.EnableDisable ? BarItemVisibility.Always : BarItemVisibility.Never;
                m_mnuDisable.Caption = String.Format(
                    LanguageService.GetString("Common.Button.DisableEntity"),
                    Library.ClientLibrary.Entity.GetCurrentEntityName(PanelEntityType,
                                                                                      count <= 1, true));
                // Show Summary follows its own PanelMenus flag, while Show Disabled follows
                // EnableDisable like the Enable and Disable items.
                m_mnuShowSummary.Visibility = PanelMenus.ShowSummary ? BarItemVisibility.Always : BarItemVisibility.Never;
                m_mnuShowDisabled.Visibility = PanelMenus.EnableDisable ? BarItemVisibility.Always : BarItemVisibility.Never;

                // Sorting
                m_mnuSorting.Visibility = BarItemVisibility.Always;
                // Same rules as InitControls: display options of None hide the Display submenu,
                // and hidden category options hide Show Category.
                m_mnuDisplay.Visibility = _GetEntityComparer().DisplayOptions != TextDisplayOptions.None ? BarItemVisibility.Always : BarItemVisibility.Never;
                m_mnuShowCategory.Visibility = _GetEntityComparer().ShowCategoryOptions ? BarItemVisibility.Always : BarItemVisibility.Never;

                // New Email
                m_mnuNewEmailOthers.Visibility = m_mnuNewEmailDefault.Visibility = m_mnuNewEmail.Visibility = PanelMenus.NewEmail ? BarItemVisibility.Always : BarItemVisibility.Never;
                // NewTo takes the activity word and the entity name; the email submenu and both of
                // its entries share one visibility set on the line above.
                m_mnuNewEmail.Caption = String.Format(LanguageService.GetString("Common.Button.NewTo"), LanguageService.GetString("Common.Entity.Email"), Library.ClientLibrary.Entity.GetCurrentEntityName(PanelEntityType, count <= 1, true));
                // New Letter
                m_mnuNewLetter.Visibility = m_mnuNewLetterMenu.Visibility = PanelMenus.NewLetter ? BarItemVisibility.Always : BarItemVisibility.Never;
                m_mnuNewLetterMenu.Caption = String.Format(LanguageService.GetString("Common.Button.NewTo"), LanguageService.GetString("Common.Entity.Letter"), Library.ClientLibrary.Entity.GetCurrentEntityName(PanelEntityType, count <= 1, true));
                // New Letter
                m_mnuNewLetter.Visibility = PanelMenus.NewLetter ? BarItemVisibility.Always : BarItemVisibility.Never;
                // The default-template entry gets a fixed caption, and the other-template entry
                // below always shares its visibility.
                m_mnuNewLetter.Caption = LanguageService.GetString("Common.Entity.DefaultTemplate");
                // Copying the entry's visibility keeps both template choices shown or hidden
                // together.
                m_mnuNewLetterOther.Visibility = m_mnuNewLetter.Visibility;
                m_mnuNewLetterOther.Caption = LanguageService.GetString("Common.Entity.OtherTemplate");
                // New Bulk Email
                m_mnuNewBulkEmail.Visibility = PanelMenus.NewBulkEmail ? BarItemVisibility.Always : BarItemVisibility.Never;
                // Project panels use the plain Email word for the bulk item; every other panel
                // uses the BulkEmail word.
                if (PanelEntityType == EntityType.Project) {
                    m_mnuNewBulkEmail.Caption = string.Format(LanguageService.GetString("Common.Button.NewTo")
                        , LanguageService.GetString("Common.Entity.Email")
                        , Library.ClientLibrary.Entity.GetCurrentEntityName(PanelEntityType, count <= 1, true));
                }
                else {
                    m_mnuNewBulkEmail.Caption = string.Format(LanguageService.GetString("Common.Button.NewTo")
                        , LanguageService.GetString("Common.Entity.BulkEmail")
                        , Library.ClientLibrary.Entity.GetCurrentEntityName(PanelEntityType, count <= 1, true));
                }
                // New Fax
                m_mnuNewFax.Visibility = PanelMenus.NewFax ? BarItemVisibility.Always : BarItemVisibility.Never;
                m_mnuNewFax.Caption = String.Format(LanguageService.GetString("Common.Button.NewTo"), LanguageService.GetString("Common.Entity.Fax"), Library.ClientLibrary.Entity.GetCurrentEntityName(PanelEntityType, count <= 1, true));

                // New Recording
                m_mnuNewRecording.Visibility = PanelMenus.NewRecording ? BarItemVisibility.Always : BarItemVisibility.Never;
                m_mnuNewRecording.Caption = String.Format(LanguageService.GetString("Common.Button.NewTo"), LanguageService.GetString("Common.Entity.Recording"), Library.ClientLibrary.Entity.GetCurrentEntityName(PanelEntityType, count <= 1, true));
                // New Skype Call
                m_mnuSkypeCall.Visibility = PanelMenus.NewSkypeCall ? BarItemVisibility.Always : BarItemVisibility.Never;
                // New Skype IM
                m_mnuSkypeIM.Visibility = PanelMenus.NewSkypeIM ? BarItemVisibility.Always : BarItemVisibility.Never;
                // New Skype
                m_mnuSkype.Visibility = (PanelMenus.NewSkypeCall || PanelMenus.NewSkypeIM) ? BarItemVisibility.Always : BarItemVisibility.Never;
                // The IM submenu shows when either of its two entries is allowed.
                m_mnuSkype.Caption = LanguageService.GetString("Common.Entity.Skype");
                // New Phone Call
                m_mnuNewPhoneCall.Visibility = PanelMenus.NewPhoneCall ? BarItemVisibility.Always : BarItemVisibility.Never;
                m_mnuNewPhoneCall.Caption = String.Format(LanguageService.GetString("Common.Button.NewTo"), LanguageService.GetString("Common.Entity.PhoneCall"), Library.ClientLibrary.Entity.GetCurrentEntityName(PanelEntityType, count <= 1, true));

                // New Appointment
                m_mnuNewAppointment.Visibility = PanelMenus.NewAppointment ? BarItemVisibility.Always : BarItemVisibility.Never;
                m_mnuNewAppointment.Caption = String.Format(LanguageService.GetString("Common.Button.NewTo"), LanguageService.GetString("Common.Entity.Appointment"), Library.ClientLibrary.Entity.GetCurrentEntityName(PanelEntityType, count <= 1, true));
                // The on-behalf submenu needs the shared calendaring feature, the appointment flag
                // and at least one owner entry from InitSharedCalendar; if any of these is missing
                // it stays hidden.
                if (Global.Global.IsEnabled(ClientFeatureType.SharedCalendaring)) {
                    m_mnuNewAppointmentOnBehalf.Visibility = PanelMenus.NewAppointment ? BarItemVisibility.Always : BarItemVisibility.Never;
                    m_mnuNewAppointmentOnBehalf.Caption = string.Format(LanguageService.GetString("Common.Button.NewOnBehalfOf")
                        , LanguageService.GetString("Common.Entity.Appointment"));
                    // Zero links means InitSharedCalendar found no owners, so the empty submenu is
                    // hidden even when the flag allows it.
                    if (m_mnuNewAppointmentOnBehalf.ItemLinks.Count == 0) m_mnuNewAppointmentOnBehalf.Visibility = BarItemVisibility.Never;
                }
                else m_mnuNewAppointmentOnBehalf.Visibility = BarItemVisibility.Never;
                // New Note
                m_mnuNewNote.Visibility = PanelMenus.NewNote ? BarItemVisibility.Always : BarItemVisibility.Never;
                m_mnuNewNote.Caption = String.Format(LanguageService.GetString("Common.Button.NewTo"), LanguageService.GetString("Common.Entity.Note"), Library.ClientLibrary.Entity.GetCurrentEntityName(PanelEntityType, count <= 1, true));

                m_mnuNewOpp.Visibility = PanelMenus.NewOpportunity ? BarItemVisibility.Always : BarItemVisibility.Never;
                m_mnuNewOpp.Caption = String.Format(LanguageService.GetString("Common.Button.NewTo"), LanguageService.GetString("Common.Entity.Opportunity"), Library.ClientLibrary.Entity.GetCurrentEntityName(PanelEntityType, count <= 1, true));
                // New Task
                m_mnuNewTask.Visibility = PanelMenus.NewTask ? BarItemVisibility.Always : BarItemVisibility.Never;
                m_mnuNewTask.Caption = String.Format(LanguageService.GetString("Common.Button.NewTo"), LanguageService.GetString("Common.Entity.Task"), Library.ClientLibrary.Entity.GetCurrentEntityName(PanelEntityType, count <= 1, true));

                
                // Show Map
                m_mnuShowMap.Visibility = PanelMenus.ShowMap ? BarItemVisibility.Always : BarItemVisibility.Never;
                // Show Website
                m_mnuShowWebsite.Visibility = PanelMenus.ShowWebsite ? BarItemVisibility.Always : BarItemVisibility.Never;
                // Show Facebook
                m_mnuFacebook.Visibility = PanelMenus.Facebook ? BarItemVisibility.Always : BarItemVisibility.Never;
                // Show Twitter
                m_mnuTwitter.Visibility = PanelMenus.Twitter ? BarItemVisibility.Always : BarItemVisibility.Never;
                // Show LinkedIn
                m_mnuLinkedIn.Visibility = PanelMenus.LinkedIn ? BarItemVisibility.Always : BarItemVisibility.Never;
                // Show GooglePlus
                m_mnuGooglePlus.Visibility = PanelMenus.GooglePlus ? BarItemVisibility.Always : BarItemVisibility.Never;

                // Bulk Email Summar
                m_mnuBulkEmailAnalysis.Visibility = PanelMenus.BulkEmailAnalytics ? BarItemVisibility.Always : BarItemVisibility.Never;
                m_mnuBulkEmailAnalysis.Caption = LanguageService.GetString("Common.Button.BulkEmailAnalysis");

                // Count of Disabled or Enabled item and email
                bool hasDisabled = false;
                // One pass over the selection. System entities are left out of the enabled and
                // disabled tally but still count for email, so one disabled normal contact plus
                // one system entry with an address gives Enable on, Disable off and the email
                // items on.
                bool hasEnabled = false;
                bool hasEmail = false;
                for (int i = 0; i < count; i++)
                {
                    IEntityItem tempEntity = entities[i];
                    if (!tempEntity.IfSystem)
                    {
                        if (tempEntity.IfDisabled)
                            hasDisabled = true;
                        else
                            hasEnabled = true;
                    }
                    if (!string.IsNullOrEmpty(tempEntity.EmailAddress))
                        hasEmail = true;
                }
                // Enable needs at least one disabled non-system item and Disable at least one
                // enabled one; an empty selection turns both off.
                m_mnuEnable.Enabled = hasDisabled;
                m_mnuDisable.Enabled = hasEnabled;
                // New email and copy address need at least one selected item with a non-empty
                // address.
                m_mnuNewEmail.Enabled = m_mnuCopyEmailAddress.Enabled = hasEmail;

                // Remove
                bool ifEnableRemove = true;
                // Remove starts allowed and is turned off at the first item that breaks a rule; an
                // empty selection leaves it allowed.
                for (int i = 0; i < count; i++)
                {
                    IEntityItem tempEntity = entities[i];
                    // Any system entity in the selection blocks removal of the whole selection.
                    if (tempEntity.IfSystem)
                    {
                        ifEnableRemove = false;
                        break;
                    }
                    //not BOX Contact, can not move inserted contact to somewhere else.
                    if (tempEntity is ContactItem || tempEntity is CompanyItem)
                    {
                        // A contact or company can only be removed from a list that has a parent
                        // entity.
                        if (CtrlListView.ParentEntity == null)
                        {
                            ifEnableRemove = false;
                            break;
                        }
                        // Inside a Folder parent, a contact or company owned by anyone other than
                        // the logged-in user blocks removal.
                        if (tempEntity.OwnerId != Global.Global.LoginUserId && CtrlListView.ParentEntity.EntityType == EntityType.Folder)
                        {
                            ifEnableRemove = false;
                            break;
                        }
                    }
                }
                m_mnuRemove.Enabled = ifEnableRemove;

                // Paste special stays hidden whatever PanelMenus says; its Duplicate, Link and
                // Move entries remain wired to menu_ItemClick.
                m_mnuPasteSpecial.Visibility = BarItemVisibility.Never;
                // The share caption always names the project type in its singular form, whatever
                // the panel type.
                m_mnuShareToProject.Caption = string.Format(LanguageService.GetString("Common.Button.ShareToProject")
                    , Library.ClientLibrary.Entity.GetCurrentEntityName(EntityType.Project, true, true));
                m_mnuShareToProject.Visibility = PanelMenus.ShareToProject ? BarItemVisibility.Always : BarItemVisibility.Never;
                m_mnuEditPercentComplete.Visibility = PanelMenus.EditPercentComplete ? BarItemVisibility.Always : BarItemVisibility.Never;
                m_mnuEditStatus.Visibility = PanelMenus.EditStatus ? BarItemVisibility.Always : BarItemVisibility.Never;
            }
            finally
            {
                m_barManager.EndUpdate();
            }
            // Runs after EndUpdate and overrides the PanelMenus values set above, so Enable,
            // Disable and Show Disabled never appear, and _RaiseItemStateChanged then reports
            // Enable and Disable as not visible.
            m_mnuEnable.Visibility = BarItemVisibility.Never;
            m_mnuDisable.Visibility = BarItemVisibility.Never;
            m_mnuShowDisabled.Visibility = BarItemVisibility.Never;
            // Callers that only refresh the menu pass false, so no state change is broadcast.
            if (ifRaiseEvent)
                _RaiseItemStateChanged();
        }

        /// <summary>
        /// Releases the subscriptions on shared sources made in InitEvents and the drop
        /// registrations made in InitDrop, so the disposed panel gets no further callbacks from
        /// them. The base class is disposed whether or not disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing)
            {
                LanguageService.OnLanguageChanged -= LanguageService_OnLanguageChanged; 
                
                ModuleInfoCollection.DefaultModule.RemoveSupportedEvent("Default.EventKeys.EntityNameChanged", OnEntityNameChanged);
                // A new EventModuleHandler over the same method and instance is passed; delegates
                // with the same target and method compare equal.
                Events.RemoveSupportedEvent("Phone.LineManager.Modules.LineManager", "Phone.LineManager.EventKeys.LineStatusChanged",
                                new EventModuleHandler(OnLineStatus));

                // EntityRelation events
                EntityRelationEvents.NewLink -= EntityRelationEvents_NewLink;
                EntityRelationEvents.RemoveLink -= EntityRelationEvents_RemoveLink;
                EntityItemEvents.Reload -= EntityItemEvents_Reload;
                EntityItemEvents.AddEntityItem -= EntityEvents_AddEntity;
                EntityItemEvents.UpdateEntityItem -= EntityItemEvents_UpdateEntityItem;
                EntityItemEvents.RemoveEntityItem -= EntityEvents_Remove;

                // Only the list view is given here, unlike the per-type registrations in InitDrop.
                Facade.removeSupportedDrop(this.CtrlListView);
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Handles
        /// <summary>
        /// Dispatches by comparing e.Item with each field in turn; an item that matches no branch
        /// does nothing.
        /// </summary>
        private void menu_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (e.Item == m_mnuSortAsc)
                Sort(SortOrder.Ascending);
            else if (e.Item == m_mnuSortDsc)
                Sort(SortOrder.Descending);
            else if (e.Item == m_mnuSortFirstName)
                Sort(TextDisplayOptions.First);
            else if (e.Item == m_mnuSortLastName)
                Sort(TextDisplayOptions.Last);
            else if (e.Item == m_mnuSortByCategory)
                Sort(true);
            else if (e.Item == m_mnuSortByName)
                Sort(false);
            else if (e.Item == m_mnuShowCategory)
                ShowCategory();
            else if (e.Item == m_mnuDisplayFirstLast)
                Display(TextDisplayOptions.First);
            else if (e.Item == m_mnuDisplayLastFirst)
                Display(TextDisplayOptions.Last);
            else if (e.Item == m_mnuCopy)
                Copy();
            else if (e.Item == m_mnuCut)
                Cut();
            else if (e.Item == m_mnuPaste)
                Paste();
            else if (e.Item == m_mnuCopyDetails)
                CopyDetails();
            else if (e.Item == m_mnuPrint)
                PrintDetails();
            else if (e.Item == m_mnuCopyEmailAddress)
                ItemAction.CopyEmailAddress(this);
            else if (e.Item == m_mnuShowDisabled)
                ItemAction.ShowDisabled(this);
            else if (e.Item == m_mnuShowSummary)
                ItemAction.ShowSummary(this);
            else if (e.Item == m_mnuPasteDuplicate)
                PasteDuplicate();
            else if (e.Item == m_mnuPasteLink)
                PasteLink();
            else if (e.Item == m_mnuPasteMove)
                PasteMove();
            else if (e.Item == m_mnuShareToProject)
                ShareToProject();
            else if (e.Item == m_mnuEditStatus) 
                EditStatus();
            else if (e.Item == m_mnuEditPercentComplete) 
                EditPercentComplete();
            else if (e.Item == m_mnuBulkEmailAnalysis) {                
            }
        }

        /// <summary>
        /// Acts on exactly one selected project; any other count or type returns silently. The
        /// project is read fresh from ProjectDB, the dialog gets project.Project, and only OK
        /// writes the same ProjectLong back, so the dialog's edits have to be made on that object.
        /// </summary>
        private void EditPercentComplete()
        {
            IEntityItem[] entities = CtrlListView.SelectedEntities;
            if (entities == null || entities.Length != 1) return;
            IEntityItem item = entities[0].Clone();
            if (item.EntityType != EntityType.Project)
                return;

            // A project that ProjectDB cannot find ends the call before any dialog opens.
            ProjectLong project = ProjectDB.Read(item.Id);
            if (project == null) return;
            using (var dlg = new frmEditPercentComplete(project.Project)) {
                DialogResult result = dlg.ShowDialog();
                if (result == DialogResult.OK)
                    ProjectDB.Update(this, project);
            }
        }   
        
        /// <summary>
        /// Same single-project rule as EditPercentComplete, but the dialog receives the whole
        /// ProjectLong, and OK writes it back through ProjectDB.Update.
        /// </summary>
        private void EditStatus()
        {
            IEntityItem[] entities = CtrlListView.SelectedEntities;
            if (entities == null || entities.Length != 1) return;
            IEntityItem item = entities[0].Clone();
            if (item.EntityType != EntityType.Project)
                return;

            ProjectLong project = ProjectDB.Read(item.Id);
            if (project == null)
                return;
            using (var dlg = new frmEditStatus(project))
            {
                DialogResult result = dlg.ShowDialog();
                if (result == DialogResult.OK)
                    ProjectDB.Update(this, project);
            }
        }

        /// <summary>
        /// Shares the selected entities with a project chosen or named in FrmSharedProject. The
        /// entity type comes from the first selected item and falls back to Folder for an empty
        /// selection.
        /// </summary>
        private void ShareToProject()
        {
            EntityType type = EntityType.Folder;
            IEntityItem[] items = CtrlListView.SelectedEntities;
            IEntityItem[] items2 = new IEntityItem[items.Length];
            for (int i = 0; i < items.Length; i++)
                items2[i] = items[i].Clone();

            if (items2.Length > 0)
                type = items2[0].EntityType;
            string newProjectName = string.Empty;  
  
            // With exactly one item its name pre-fills the project name; with several the field
            // starts empty.
            if (items2.Length == 1) {  
                newProjectName = items2[0].Name;  
            }
            Guid projectId;
            using (FrmSharedProject dlg = new FrmSharedProject(newProjectName))
            {
                // Cancel returns before the worker is built, so projectId is assigned on every
                // path that reaches the worker.
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    newProjectName = dlg.ProjectName;
                    projectId = dlg.ProjectId;
                }
                else
                    return;
            }

            // The worker gets the cloned items with their type and the project name and id from
            // the dialog.
            var worker = new ShareProjectWorker(projectId, newProjectName);
            worker.Run(new ShareProjectArgs(items2, type), true, false, Global.Global.FrmMain);
        }

        /// <summary>
        /// Maps a button to its ItemAction call, with this panel as context. The email and letter
        /// submenus share the default actions of their entries, and Enable passes false while
        /// Disable passes true to EnableDisable.
        /// </summary>
        private void itemButtons_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (e.Item == m_mnuAdd)
                ItemAction.AddItem(this);
            else if (e.Item == m_mnuEdit)
                ItemAction.EditItem(this);
            else if (e.Item == m_mnuRemove)
                ItemAction.DeleteItem(this);

            else if (e.Item == m_mnuNewEmail || e.Item == m_mnuNewEmailDefault)
                ItemAction.NewEmail(this);

            else if (e.Item == m_mnuNewEmailOthers)
                ItemAction.NewEmailOthers(this);
            else if (e.Item == m_mnuNewLetter || e.Item == m_mnuNewLetterMenu)
                ItemAction.NewLetter(this);
            else if (e.Item == m_mnuNewLetterOther)
                ItemAction.NewLetterOther(this);
            else if (e.Item == m_mnuNewBulkEmail)
                ItemAction.NewBulkEmail(this);
            else if (e.Item == m_mnuNewFax)
                ItemAction.NewFax(this);
            else if (e.Item == m_mnuNewRecording)
                ItemAction.NewRecording(this);
            else if (e.Item == m_mnuSkypeCall)
                ItemAction.NewSkypeCall(this);
            else if (e.Item == m_mnuSkypeIM)
                ItemAction.NewSkypeIM(this);
            else if (e.Item == m_mnuNewPhoneCall)
                ItemAction.NewPhoneCall(this);
            else if (e.Item == m_mnuNewAppointment)
                ItemAction.NewAppointment(this);
            else if (e.Item == m_mnuNewOpp)
                ItemAction.NewOpportunity(this);
            else if (e.Item == m_mnuNewNote)
                ItemAction.NewNote(this);
            else if (e.Item == m_mnuNewTask)
                ItemAction.NewTask(this);
            else if (e.Item == m_mnuShowMap)
                ItemAction.ShowMap(this);
            else if (e.Item == m_mnuShowWebsite)
                ItemAction.ShowWebsite(this);
            else if (e.Item == m_mnuFacebook)
                ItemAction.Facebook(this);
            else if (e.Item == m_mnuTwitter)
                ItemAction.Twitter(this);
            else if (e.Item == m_mnuLinkedIn)
                ItemAction.LinkedIn(this);
            else if (e.Item == m_mnuGooglePlus)
                ItemAction.GooglePlus(this);
            else if (e.Item == m_mnuEnable)
                ItemAction.EnableDisable(this, false);
            else if (e.Item == m_mnuDisable)
                ItemAction.EnableDisable(this, true);
        }

        /// <summary>
        /// The panel and entity arguments are not passed on; ItemAction.EditItem works from this
        /// panel, and nothing happens while the edit item is hidden or disabled.
        /// </summary>
        private void m_ctrlListView_OpenEntities(object sender, ISinglePanel panel, IEntityItem[] entities, IEntityItem parentEntity)
        {
            if (m_mnuEdit.Visibility == BarItemVisibility.Always && m_mnuEdit.Enabled)
                itemButtons_ItemClick(this, new ItemClickEventArgs(m_mnuEdit, null));
        }

        /// <summary>
        /// Same gate using the remove item, so the rules in _SetButtons that disable remove also
        /// block delete requests coming from the list.
        /// </summary>
        private void m_ctrlListView_DeleteEntities(object sender, ISinglePanel panel, IEntityItem[] entities, IEntityItem parentEntity)
        {
            if (m_mnuRemove.Visibility == BarItemVisibility.Always && m_mnuRemove.Enabled)
                itemButtons_ItemClick(this, new ItemClickEventArgs(m_mnuRemove, null));
        }

        /// <summary>
        /// Refreshes paste and show-disabled state just before the context menu opens, with the
        /// selected rows as the paste target.
        /// </summary>
        private void m_ppuMain_BeforePopup(object sender, EventArgs e)
        {
            // change the paste toolbar.
            var items = new ListViewItem[CtrlListView.SelectedItems.Count];
            CtrlListView.SelectedItems.CopyTo(items, 0);
            var param = new ListViewParam(items);
            // Facade returns the caption for what it could paste here, or null when nothing fits;
            // null disables paste and restores the plain caption.
            string text = Facade.getPasteText(CtrlListView, param);
            m_mnuPaste.Enabled = (text != null);
            m_mnuPaste.Caption = text ?? LanguageService.GetString("Common.Button.Paste");

            // The show-disabled flag is read again because view options can change between
            // openings of the menu.
            IfShowDisabled = ((DisplaySort.ViewOptions & UserViewOptions.ShowDisabled) != 0);
            m_mnuShowDisabled.Down = IfShowDisabled;

            // overwrite paste toolbar availability.
            m_mnuPaste.Enabled = m_mnuPaste.Enabled && !_HidePaste(CtrlListView, param);
        }
        #region virtual
        /// <summary>
        /// Checked last in BeforePopup, so an override can only turn paste off, never on; the base
        /// never hides it.
        /// </summary>
        protected virtual bool _HidePaste(ctrlListView pasteControl, ListViewParam param) {
            return false;
        }
        #endregion

        /// <summary>
        /// Effect callback shared by every drop registration. A param with no items means the drop
        /// landed on empty space and the destination is null; otherwise it is the entity of the row
        /// under the drop. The base _GetDropEffect returns None, so this panel accepts no drop
        /// until a subclass overrides it.
        /// </summary>
        private DragDropEffects DropEffect(object obj, IBaseParam param)
        {
            ListViewParam p = (ListViewParam)param;
            IEntityItem destItem = p.Count == 0 ? null : ((EntityListViewItem)p.DestItem).ListViewBindItem.EntityItem;
            return _GetDropEffect(obj, destItem);
        }


        /// <summary>
        /// Moves the dragged entities from the drag item's source to the row under the drop, or to
        /// null on empty space, always as a Reference relation.
        /// </summary>
        private void MoveEntityItem(object args, IBaseParam param)
        {
            ListViewParam p = (ListViewParam)param;
            EntityListViewItem fromItem = ((EntityListViewItem)p.DestItem);
            IEntityItem destItem = fromItem == null ? null : fromItem.ListViewBindItem.EntityItem;

            IEntityItem[] entities = ((EntityDragItem)args).Entities;
            IEntityItem from = ((EntityDragItem)args).FromEntity;
            EntityRelation.MoveEntity(this, entities, from, destItem, EntityRelationType.Reference);
        }

        /// <summary>
        /// Like MoveEntityItem, but the relation type comes from the project-to-entity drag item
        /// instead of being fixed.
        /// </summary>
        private void MoveProjectToEntityRelation(object args, IBaseParam param)
        {
            ListViewParam p = (ListViewParam)param;
            EntityListViewItem fromItem = ((EntityListViewItem)p.DestItem);
            IEntityItem destItem = fromItem == null ? null : fromItem.ListViewBindItem.EntityItem;

            IEntityItem[] entities = ((ProjectToEntityDragItem)args).Entities;
            EntityRelationType type = ((ProjectToEntityDragItem)args).RelationToOrigin;
            IEntityItem from = ((ProjectToEntityDragItem)args).FromEntity;
            EntityRelation.MoveProjectToEntity(this, entities, from, destItem, type);
        }

        /// <summary>
        /// The source here is the drag item's SourceProject rather than FromEntity, and the
        /// relation type comes from the drag item.
        /// </summary>
        private void MoveEntityFromProject(object args, IBaseParam param)
        {
            ListViewParam p = (ListViewParam)param;
            EntityListViewItem fromItem = ((EntityListViewItem)p.DestItem);
            IEntityItem destItem = fromItem == null ? null : fromItem.ListViewBindItem.EntityItem;

            IEntityItem[] entities = ((EntityFromProjectDragItem)args).Entities;
            EntityRelationType type = ((EntityFromProjectDragItem)args).RelationToOrigin;
            IEntityItem from = ((EntityFromProjectDragItem)args).SourceProject;
            EntityRelation.MoveEntityFromProject(this, entities, from, destItem, type);
        }

        /// <summary>
        /// Default entity drop: links the dragged entities to the destination row, or to null on
        /// empty space.
        /// </summary>
        private void DropEntityItem(object args, IBaseParam param) {
            ListViewParam p = (ListViewParam)param;
            EntityListViewItem fromItem = ((EntityListViewItem)p.DestItem);
            IEntityItem destItem = fromItem == null ? null : fromItem.ListViewBindItem.EntityItem;

            IEntityItem[] entities = ((EntityDragItem)args).Entities;
            EntityRelation.InsertEntityLinks(this, entities, destItem);
        }

        /// <summary>
        /// Hands the emails to the email action module's Associate key with the panel type, the
        /// destination, and the list's parent type and parent. CtrlListView.ParentEntity is read
        /// without a null check here and in the handlers below, so these drops need a list with a
        /// parent.
        /// </summary>
        private void DropEmail(object data, IBaseParam param)
        {
            ListViewParam p = (ListViewParam)param;
            IEntityItem destEntity = p.DestItem == null ? null :((EntityListViewItem)p.DestItem).ListViewBindItem.EntityItem;

            NewEmailEventArgs[] atts = (NewEmailEventArgs[])data;
            Actions.PerformAction("Email.Action.Modules.EmailAction", "Email.Action.SupportedKeys.Associate", this, new Framework.Email.Action.EventArgs.AssociateEventArgs("Main.BusinessPanel.Modules.ctrlBusinessPanel", atts, PanelEntityType, destEntity, CtrlListView.ParentEntity.EntityType, CtrlListView.ParentEntity));
        }

        /// <summary>
        /// The move handlers below all pass the business panel module key as the source, then panel
        /// type, destination, parent type and parent; they differ only in target module, key and
        /// drag item type.
        /// </summary>
        private void MoveCall(object data, IBaseParam param)
        {
            ListViewParam p = (ListViewParam)param;
            IEntityItem destEntity = p.DestItem == null ? null : ((EntityListViewItem)p.DestItem).ListViewBindItem.EntityItem;
            PhoneDragItem dragItem = (PhoneDragItem)data;

            Actions.PerformAction("Phone.ListPanel.Modules.ctrlPhoneLineList", "Phone.ListPanel.SupportedKeys.Move", this, new MoveEventArgs("Main.BusinessPanel.Modules.ctrlBusinessPanel", dragItem, PanelEntityType, destEntity, CtrlListView.ParentEntity.EntityType, CtrlListView.ParentEntity));
        }

        /// <summary>
        /// Recording moves go to the recording list panel's Move key.
        /// </summary>
        private void MoveRecording(object data, IBaseParam param)
        {
            ListViewParam p = (ListViewParam)param;
            IEntityItem destEntity = p.DestItem == null ? null : ((EntityListViewItem)p.DestItem).ListViewBindItem.EntityItem;
            RecordingDragItem dragItem = (RecordingDragItem)data;

            Actions.PerformAction("Recording.ListPanel.Modules.ctrlRecordingList", "Recording.ListPanel.SupportedKeys.Move", this, new MoveEventArgs("Main.BusinessPanel.Modules.ctrlBusinessPanel", dragItem, PanelEntityType, destEntity, CtrlListView.ParentEntity.EntityType, CtrlListView.ParentEntity));
        }

        /// <summary>
        /// Note moves go to the note list panel's Move key.
        /// </summary>
        private void MoveNote(object data, IBaseParam param)
        {
            ListViewParam p = (ListViewParam)param;
            IEntityItem destEntity = p.DestItem == null ? null : ((EntityListViewItem)p.DestItem).ListViewBindItem.EntityItem;
            NoteDragItem dragItem = (NoteDragItem)data;

            Actions.PerformAction("Note.ListPanel.Modules.ctrlNoteList", "Note.ListPanel.SupportedKeys.Move", this, new MoveEventArgs("Main.BusinessPanel.Modules.ctrlBusinessPanel", dragItem, PanelEntityType, destEntity, CtrlListView.ParentEntity.EntityType, CtrlListView.ParentEntity));
        }

        /// <summary>
        /// Task moves use the generic PerformAction with StandardKeys.Move on the task list panel.
        /// </summary>
        private void MoveTask(object data, IBaseParam param)
        {
            ListViewParam p = (ListViewParam)param;
            IEntityItem destEntity = p.DestItem == null ? null : ((EntityListViewItem)p.DestItem).ListViewBindItem.EntityItem;
            DragItem<ServerCluster.Task.Task> dragItem = (DragItem<ServerCluster.Task.Task>)data;

            Actions.PerformAction<ServerCluster.Task.Task, StandardKeys>("Task.Module.ListPanel", StandardKeys.Move, this, new MoveEventArgs("Main.BusinessPanel.Modules.ctrlBusinessPanel", dragItem, PanelEntityType, destEntity, CtrlListView.ParentEntity.EntityType, CtrlListView.ParentEntity));
        }

        /// <summary>
        /// Calendar moves go to the calendar list panel's Move key.
        /// </summary>
        private void MoveCalendar(object data, IBaseParam param)
        {
            ListViewParam p = (ListViewParam)param;
            IEntityItem destEntity = p.DestItem == null ? null : ((EntityListViewItem)p.DestItem).ListViewBindItem.EntityItem;
            CalendarDragItem dragItem = (CalendarDragItem)data;

            Actions.PerformAction("Calendar.ListPanel.Modules.ctrlCalendarList", "Calendar.ListPanel.SupportedKeys.Move", this, new MoveEventArgs("Main.BusinessPanel.Modules.ctrlBusinessPanel", dragItem, PanelEntityType, destEntity, CtrlListView.ParentEntity.EntityType, CtrlListView.ParentEntity));
        }

        /// <summary>
        /// Email moves go to the email list panel, while email drops go to the email action module.
        /// </summary>
        private void MoveEmail(object data, IBaseParam param)
        {
            ListViewParam p = (ListViewParam)param;
            IEntityItem destEntity = p.DestItem == null ? null : ((EntityListViewItem)p.DestItem).ListViewBindItem.EntityItem;
            EmailDragItem dragItem = (EmailDragItem)data;

            Actions.PerformAction("Email.ListPanel.Modules.ctrlEmailList", "Email.ListPanel.SupportedKeys.Move", this, new MoveEventArgs("Main.BusinessPanel.Modules.ctrlBusinessPanel", dragItem, PanelEntityType, destEntity, CtrlListView.ParentEntity.EntityType, CtrlListView.ParentEntity));
        }

        /// <summary>
        /// The depot variants differ only in the key they hand to _DropDocumentDepot.
        /// </summary>
        private void MoveDocumentDepot(object data, IBaseParam param)
        {
            this._DropDocumentDepot("Documents.DocumentDepot.SupportedKeys.Move", data, param);
        }

        private void LinkDocumentDepot(object data, IBaseParam param)
        {
            this._DropDocumentDepot("Documents.DocumentDepot.SupportedKeys.Link", data, param);
        }

        private void DuplicateDocumentDepot(object data, IBaseParam param)
        {
            this._DropDocumentDepot("Documents.DocumentDepot.SupportedKeys.Duplicate", data, param);
        }

        /// <summary>
        /// A plain depot drop is handled as a link.
        /// </summary>
        private void DropDocumentDepot(object data, IBaseParam param)
        {
            this.LinkDocumentDepot(data, param);
        }

        /// <summary>
        /// Dropped files use the Associate key.
        /// </summary>
        private void AssociateDocumentDepot(object data, IBaseParam param)
        {
            this._DropDocumentDepot("Documents.DocumentDepot.SupportedKeys.Associate", data, param);
        }

        /// <summary>
        /// Creates a new document depot module instance, runs the keyed action with the dropped
        /// data, the destination and its name (null on empty space), then shows the module's UI
        /// owned by the main form.
        /// </summary>
        private void _DropDocumentDepot(string key, object data, IBaseParam param)
        {
            ListViewParam p = (ListViewParam)param;
            IEntityItem destEntity = p.DestItem == null ? null : ((EntityListViewItem)p.DestItem).ListViewBindItem.EntityItem;

            IModule module = ModuleInfoCollection.InstanceOf()["Documents.DocumentDepot.Modules.frmDocumentDepot"].CreateModule();
            module.PerformAction(key, this, new Framework.Documents.DocumentDepot.EventArgs.AssociateEventArgs(data, destEntity, destEntity == null ? null : destEntity.Name, null, null));
            module.ShowUI(true, Global.Global.FrmMain);
        }

        /// <summary>
        /// Recordings are associated through the recording action module.
        /// </summary>
        private void DropRecording(object data, IBaseParam param)
        {
            ListViewParam p = (ListViewParam)param;
            IEntityItem destEntity = p.DestItem == null ? null : ((EntityListViewItem)p.DestItem).ListViewBindItem.EntityItem;

            NewRecordingEventArgs[] atts = (NewRecordingEventArgs[])data;
            Actions.PerformAction("Recording.Action.Modules.RecordingAction", "Recording.Action.SupportedKeys.Associate", this, new Framework.Recording.Action.EventArgs.AssociateEventArgs("Main.BusinessPanel.Modules.ctrlBusinessPanel", atts, PanelEntityType, destEntity, CtrlListView.ParentEntity.EntityType, CtrlListView.ParentEntity));
        }

        /// <summary>
        /// Faxes go to the fax log panel module rather than to an action module.
        /// </summary>
        private void DropFax(object data, IBaseParam param)
        {
            ListViewParam p = (ListViewParam)param;
            IEntityItem destEntity = p.DestItem == null ? null : ((EntityListViewItem)p.DestItem).ListViewBindItem.EntityItem;

            NewFaxEventArgs[] atts = (NewFaxEventArgs[])data;
            Actions.PerformAction("Fax.LogPanel.Modules.ctrlFaxLog", "Fax.LogPanel.SupportedKeys.Associate", this, new Framework.Fax.LogPanel.EventArgs.AssociateEventArgs("Main.BusinessPanel.Modules.ctrlBusinessPanel", atts, PanelEntityType, destEntity, CtrlListView.ParentEntity.EntityType, CtrlListView.ParentEntity));
        }

        /// <summary>
        /// Calls are associated through the phone action module.
        /// </summary>
        private void DropCall(object data, IBaseParam param)
        {
            ListViewParam p = (ListViewParam)param;
            IEntityItem destEntity = p.DestItem == null ? null : ((EntityListViewItem)p.DestItem).ListViewBindItem.EntityItem;

            NewPhoneEventArgs[] atts = (NewPhoneEventArgs[])data;
            Actions.PerformAction("Phone.Action.Modules.PhoneAction", "Phone.Action.SupportedKeys.Associate", this, new Framework.Phone.Action.EventArgs.AssociateEventArgs("Main.BusinessPanel.Modules.ctrlBusinessPanel", atts, PanelEntityType, destEntity, CtrlListView.ParentEntity.EntityType, CtrlListView.ParentEntity));
        }

        /// <summary>
        /// Calendar items are associated through the calendar action module.
        /// </summary>
        private void DropCalendar(object data, IBaseParam param)
        {
            ListViewParam p = (ListViewParam)param;
            IEntityItem destEntity = p.DestItem == null ? null : ((EntityListViewItem)p.DestItem).ListViewBindItem.EntityItem;

            NewCalendarEventArgs[] atts = (NewCalendarEventArgs[])data;
            Actions.PerformAction("Calendar.Action.Modules.CalendarAction", "Calendar.Action.SupportedKeys.Associate", this, new Framework.Calendar.Action.EventArgs.AssociateEventArgs("Main.BusinessPanel.Modules.ctrlBusinessPanel", atts, PanelEntityType, destEntity, CtrlListView.ParentEntity.EntityType, CtrlListView.ParentEntity));
        }

        /// <summary>
        /// Notes are associated through the note action module.
        /// </summary>
        private void DropNote(object data, IBaseParam param)
        {
            ListViewParam p = (ListViewParam)param;
            IEntityItem destEntity = p.DestItem == null ? null : ((EntityListViewItem)p.DestItem).ListViewBindItem.EntityItem;

            NewNoteEventArgs[] atts = (NewNoteEventArgs[])data;
            Actions.PerformAction("Note.Action.Modules.NoteAction", "Note.Action.SupportedKeys.Associate", this, new Framework.Note.Action.EventArgs.AssociateEventArgs("Main.BusinessPanel.Modules.ctrlBusinessPanel", atts, PanelEntityType, destEntity, CtrlListView.ParentEntity.EntityType, CtrlListView.ParentEntity));
        }

        /// <summary>
        /// Scans follow the same depot path as _DropDocumentDepot with the Associate key, but pass
        /// the cast scan arguments array as the data.
        /// </summary>
        private void DropScan(object data, IBaseParam param)
        {
            ListViewParam p = (ListViewParam)param;
            IEntityItem destEntity = p.DestItem == null ? null : ((EntityListViewItem)p.DestItem).ListViewBindItem.EntityItem;
            NewScanEventArgs[] atts = (NewScanEventArgs[])data;

            IModule module = ModuleInfoCollection.InstanceOf()["Documents.DocumentDepot.Modules.frmDocumentDepot"].CreateModule();
            module.PerformAction("Documents.DocumentDepot.SupportedKeys.Associate", this, new Framework.Documents.DocumentDepot.EventArgs.AssociateEventArgs(atts, destEntity, destEntity == null ? null : destEntity.Name, null, null));
            module.ShowUI(true, Global.Global.FrmMain);
        }

        private void DropUrl(object data, IBaseParam param)
        {
            ListViewParam p = (ListViewParam)param;
            // As with the other drops, a URL dropped on empty space is handed on with no record.
            IEntityItem destEntity = p.DestItem == null ? null : ((EntityListViewItem)p.DestItem).ListViewBindItem.EntityItem;

            UrlTextDragItem urlDragItem = (UrlTextDragItem)data;
            // The dragged data is cast to string; it and the destination's Entity go to the form
            // manager's EditForm key.
            LoadFormArgs args = new LoadFormArgs(destEntity?.Entity, (string)urlDragItem.Data);
            Actions.PerformAction("Entity.EntityDetail.Modules.FormManager", "Entity.EntityDetail.SupportedKeys.EditForm", this, args);
        }

        /// <summary>
        /// Associates the dropped tasks through the task log panel when that module is registered
        /// with a primary module, and through the task list panel otherwise.
        /// </summary>
        private void DropTask(object data, IBaseParam param) {
            ListViewParam p = (ListViewParam)param;
            IEntityItem destEntity = p.DestItem == null ? null : ((EntityListViewItem)p.DestItem).ListViewBindItem.EntityItem;

            NewEventArgs<ServerCluster.Task.Task>[] tasks = (NewEventArgs<ServerCluster.Task.Task>[])data;
            if (ModuleInfoCollection.InstanceOf()["Task.Module.LogPanel"] != null && ModuleInfoCollection.InstanceOf()["Task.Module.LogPanel"].PrimaryModule != null)
                Actions.PerformAction<ServerCluster.Task.Task, StandardKeys>("Task.Module.LogPanel", StandardKeys.Associate, this, new AssociateEventArgs<ServerCluster.Task.Task>("Main.BusinessPanel.Modules.ctrlBusinessPanel", tasks, PanelEntityType, destEntity, CtrlListView.ParentEntity.EntityType, CtrlListView.ParentEntity));
            else
                Actions.PerformAction<ServerCluster.Task.Task, StandardKeys>("Task.Module.ListPanel", StandardKeys.Associate, this, new AssociateEventArgs<ServerCluster.Task.Task>("Main.BusinessPanel.Modules.ctrlBusinessPanel", tasks, PanelEntityType, destEntity, CtrlListView.ParentEntity.EntityType, CtrlListView.ParentEntity));
        }

        /// <summary>
        /// Same log-panel-first fallback as DropTask, applied to opportunities.
        /// </summary>
        private void DropOpportunity(object data, IBaseParam param) {
            ListViewParam p = (ListViewParam)param;
            IEntityItem destEntity = p.DestItem == null ? null : ((EntityListViewItem)p.DestItem).ListViewBindItem.EntityItem;

            NewEventArgs<ServerCluster.Opportunity.Opportunity>[] opps = (NewEventArgs<ServerCluster.Opportunity.Opportunity>[])data;

            if (ModuleInfoCollection.InstanceOf()["Opportunity.Module.LogPanel"] != null && ModuleInfoCollection.InstanceOf()["Opportunity.Module.LogPanel"].PrimaryModule != null)
                Actions.PerformAction<ServerCluster.Opportunity.Opportunity, StandardKeys>("Opportunity.Module.LogPanel", StandardKeys.Associate, this, new AssociateEventArgs<ServerCluster.Opportunity.Opportunity>("Main.BusinessPanel.Modules.ctrlBusinessPanel", opps, PanelEntityType, destEntity, CtrlListView.ParentEntity.EntityType, CtrlListView.ParentEntity));
            else
                Actions.PerformAction<ServerCluster.Opportunity.Opportunity, StandardKeys>("Opportunity.Module.ListPanel", StandardKeys.Associate, this, new AssociateEventArgs<ServerCluster.Opportunity.Opportunity>("Main.BusinessPanel.Modules.ctrlBusinessPanel", opps, PanelEntityType, destEntity, CtrlListView.ParentEntity.EntityType, CtrlListView.ParentEntity));
        }

        /// <summary>
        /// The base refuses every drop; subclasses decide per drag object and destination row.
        /// </summary>
        protected virtual DragDropEffects _GetDropEffect(object dropObj, IEntityItem destItem)
        {
            return DragDropEffects.None;
        }

        /// <summary>
        /// _LoadItems enumerates the result without a null check, so an override must return a
        /// list, possibly empty, for any non-null parent.
        /// </summary>
        protected virtual IList<T> _LoadEntities(IEntityItem entityItem, EntityRelationType relationType)
        {
            return null;
        }

        /// <summary>
        /// Returns null for a null parent. Otherwise it times the load under a label such as "Load
        /// entities of Contact" and copies the T items into an IList&lt;IEntityItem&gt;, because an
        /// IList&lt;T&gt; cannot be used as an IList&lt;IEntityItem&gt; directly.
        /// </summary>
        public override IList<IEntityItem> _LoadItems(IEntityItem parentEntity, EntityRelationType parentRelation)
        {
            if (parentEntity == null) return null;
            using (Library.CommonLibrary.MeasureExecutionTime m = new Library.CommonLibrary.MeasureExecutionTime(String.Format("Load entities of {0}", PanelEntityType.ToString())))
            {
                IList<T> list = _LoadEntities(parentEntity, parentRelation);
                IList<IEntityItem> entities = new List<IEntityItem>();
                foreach (T entity in list)
                    entities.Add(entity);
                return entities;
            }
        }

        /// <summary>
        /// Reports each tagged button as visible or not, keyed by its tag; only Visibility is
        /// reported, not Enabled.
        /// </summary>
        protected override void _RaiseItemStateChanged()
        {
            Dictionary<ItemButtonType, bool> itemStates = new Dictionary<ItemButtonType, bool>();
            for (int i = 0; i < m_itemButtons.Count; i++)
            {
                ItemButtonType tag = (ItemButtonType)m_itemButtons[i].Tag;
                // With a repeated tag the first button in m_itemButtons wins, and ContainsKey
                // keeps Dictionary.Add from throwing.
                if (!itemStates.ContainsKey(tag))
                    itemStates.Add(tag, (m_itemButtons[i].Visibility == BarItemVisibility.Always));
            }
            raiseItemStateChanged(this, itemStates);
        }

        /// <summary>
        /// An Add request for another entity type, such as AddContact on a company panel, creates
        /// that type directly. Every other tag clicks the first matching button in m_itemButtons,
        /// and only if that button is visible; its Enabled state is not checked.
        /// </summary>
        protected override void _ClickItem(object itemTag)
        {
            ItemButtonType type = ((ItemButtonType)itemTag);

            if (type == ItemButtonType.AddCompany && PanelEntityType != EntityType.Company)
                ItemAction.AddItem(this, EntityType.Company);
            else if (type == ItemButtonType.AddContact && PanelEntityType != EntityType.Contact)
                ItemAction.AddItem(this, EntityType.Contact);
            else if (type == ItemButtonType.AddCategory && PanelEntityType != EntityType.Category)
                ItemAction.AddItem(this, EntityType.Category);
            else if (type == ItemButtonType.AddProject && PanelEntityType != EntityType.Project)
                ItemAction.AddItem(this, EntityType.Project);
            else
            {
                for (int i = 0; i < m_itemButtons.Count; i++)
                {
                    if ((ItemButtonType)m_itemButtons[i].Tag == type)
                    {
                        if (m_itemButtons[i].Visibility == BarItemVisibility.Always)
                            itemButtons_ItemClick(this, new ItemClickEventArgs(m_itemButtons[i], null));
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The paste variants use the selected rows as the drop target and force the drop type, so
        /// Facade runs the matching Move, Link or Duplicate registration from InitDrop.
        /// </summary>
        private void PasteMove()
        {
            var items = new ListViewItem[CtrlListView.SelectedItems.Count];
            CtrlListView.SelectedItems.CopyTo(items, 0);
            var param = new ListViewParam(items);
            Facade.doDropAction(CtrlListView, param, DropType.Move);
        }

        private void PasteLink()
        {
            var items = new ListViewItem[CtrlListView.SelectedItems.Count];
            CtrlListView.SelectedItems.CopyTo(items, 0);
            var param = new ListViewParam(items);
            Facade.doDropAction(CtrlListView, param, DropType.Link);
        }

        private void PasteDuplicate()
        {
            var items = new ListViewItem[CtrlListView.SelectedItems.Count];
            CtrlListView.SelectedItems.CopyTo(items, 0);
            var param = new ListViewParam(items);
            Facade.doDropAction(CtrlListView, param, DropType.Duplicate);
        }

        /// <summary>
        /// Facade decides what kind of paste this is: Copy and CopyToSameWhenPaste run the default
        /// drop, Move runs the Move drop, and any other copy type does nothing.
        /// </summary>
        private void Paste()
        {
            var items = new ListViewItem[CtrlListView.SelectedItems.Count];
            CtrlListView.SelectedItems.CopyTo(items, 0);
            var param = new ListViewParam(items);
            switch (Facade.getCopyType(CtrlListView, param))
            {
                case CopyType.Copy:
                case CopyType.CopyToSameWhenPaste:
                    Facade.doDropAction(CtrlListView, param);
                    break;
                case CopyType.Move:
                    Facade.doDropAction(CtrlListView, param, DropType.Move);
                    break;
            }
        }

        /// <summary>
        /// Puts a move payload for the selection on the clipboard. ParentEntity is read without a
        /// null check, so Cut needs a parent.
        /// </summary>
        private void Cut()
        {
            IEntityItem parent = ParentEntity.Clone();
            EntityType type = ParentEntity.EntityType;
            if (type == EntityType.Category)
            {
                // if get under category items, don't include reference itself.
                parent = new CategoryEntityItem((CategoryItem)parent);
            }
            // Folder stands only for an empty selection; otherwise the first item's type decides
            // the payload.
            EntityType entityType = EntityType.Folder;
            IEntityItem[] items = CtrlListView.SelectedEntities;
            IEntityItem[] items2 = new IEntityItem[items.Length];
            for (int i = 0; i < items.Length; i++)
                items2[i] = items[i].Clone();
            if (items2.Length > 0)
                entityType = items2[0].EntityType;

            EntityDragItem item;

            var o = new DataObject();
            // A project parent with company or contact items gives EntityFromProjectDragItem,
            // project items give ProjectToEntityDragItem, and anything else gives a plain
            // EntityDragItem with the parent; all are marked CopyType.Move.
            if (type == EntityType.Project
                && (entityType == EntityType.Company || entityType == EntityType.Contact))
                item = new EntityFromProjectDragItem(PanelEntityType, items2, parent, ParentRelation, CopyType.Move);
            else if (entityType == EntityType.Project)
                item = new ProjectToEntityDragItem(PanelEntityType, items2, parent, ParentRelation, CopyType.Move);
            else
                item = new EntityDragItem(PanelEntityType, items2, parent, CopyType.Move);
            o.SetData(item);
            // Passing true keeps the data on the clipboard after the application exits.
            Clipboard.SetDataObject(o, true);
        }

        /// <summary>
        /// Clones the selection and builds the details on a worker. The completed handler shows
        /// them in FrmPrintEntity. Worker exceptions are logged.
        /// </summary>
        private void PrintDetails()
        {
            IEntityItem[] items = CtrlListView.SelectedEntities;
            IEntityItem[] items2 = new IEntityItem[items.Length];
            for (int i = 0; i < items.Length; i++)
                items2[i] = items[i].Clone();

            PrintWorker printWorker = new PrintWorker();
            // A new worker is created on each call, with its own handlers attached before it
            // starts.
            printWorker.WorkerCompleted += m_printWorker_WorkerCompleted;
            printWorker.WorkerException += m_printWorker_WorkerException;
            printWorker.BeginRun(items2, true, false, Global.Global.FrmMain);
        }

        private void m_printWorker_WorkerException(object sender, Exception ex)
        {
            m_logger.Error(ex);
        }

        /// <summary>
        /// A null or empty result shows nothing. Otherwise the dialog opens on the UI thread,
        /// through a delegate created once and reused.
        /// </summary>
        private void m_printWorker_WorkerCompleted(object sender, bool ifSuccessful, string ret)
        {
            if (ret == null || ret == String.Empty)
                return;
            else
            {
                if (InvokeRequired)
                {
                    if (m_populateUI == null)
                        m_populateUI = PopulateUI;
                    Invoke(m_populateUI, new object[] { ret });
                }
                else
                    PopulateUI(ret);
            }
        }

        /// <summary>
        /// The dialog is modal and owned by this panel; any exception from it is logged, not
        /// raised.
        /// </summary>
        private void PopulateUI(string result)
        {
            try
            {
                using (FrmPrintEntity dlg = new FrmPrintEntity(result)) {
                    dlg.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                m_logger.Error(ex);
            }
        }

        /// <summary>
        /// Runs the same PrintWorker as PrintDetails on clones of the selection, but the result
        /// goes to the clipboard as text instead of to a dialog.
        /// </summary>
        private void CopyDetails()
        {
            IEntityItem[] items = CtrlListView.SelectedEntities;
            IEntityItem[] items2 = new IEntityItem[items.Length];
            for (int i = 0; i < items.Length; i++)
                items2[i] = items[i].Clone();
            PrintWorker copyDetailsWorker = new PrintWorker();
            copyDetailsWorker.WorkerCompleted += copyDetailsWorker_WorkerCompleted;
            copyDetailsWorker.WorkerException += copyDetailsWorker_WorkerException;
            copyDetailsWorker.BeginRun(items2, true, false, Global.Global.FrmMain);
        }

        private void copyDetailsWorker_WorkerException(object sender, Exception ex)
        {
            m_logger.Error(ex);
        }

        /// <summary>
        /// Same marshalling as the print handler, using the cached m_copyUI delegate.
        /// </summary>
        private void copyDetailsWorker_WorkerCompleted(object sender, bool ifSuccessful, string ret)
        {
            if (ret == null || ret == String.Empty)
                return;
            else
            {
                if (InvokeRequired)
                {
                    if (m_copyUI == null)
                        m_copyUI = CopyUI;
                    Invoke(m_copyUI, new object[] { ret });
                }
                else
                    CopyUI(ret);
            }
        }

        private void CopyUI(string result)
        {
            try
            {
                // The worker's result is turned from HTML into plain text before copying.
                string text = HtmlLib.HtmlToText(result);
                // Keeps the text after exit and retries up to five times, 200 ms apart, when the
                // clipboard is busy; any exception is caught and discarded without logging.
                Clipboard.SetDataObject(text, true, 5, 200);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Copy payload: a project parent with company or contact items gives
        /// EntityFromProjectDragItem marked Copy. Every other case gets a plain EntityDragItem
        /// without a parent, so unlike Cut there is no project-item case and no category wrapping.
        /// </summary>
        private void Copy()
        {
            IEntityItem parent = ParentEntity.Clone();
            EntityType parentType = ParentEntity.EntityType;
            EntityType entityType = EntityType.Folder;
            IEntityItem[] items = CtrlListView.SelectedEntities;
            IEntityItem[] items2 = new IEntityItem[items.Length];
            for (int i = 0; i < items.Length; i++)
                items2[i] = items[i].Clone();
            if (items2.Length > 0)
                entityType = items2[0].EntityType;

            EntityDragItem item;

            var o = new DataObject();
            if (parentType == EntityType.Project && (entityType == EntityType.Company || entityType == EntityType.Contact))
                item = new EntityFromProjectDragItem(PanelEntityType, items2, parent, ParentRelation, CopyType.Copy);
            else
                item = new EntityDragItem(PanelEntityType, items2);
            o.SetData(item);
            Clipboard.SetDataObject(o, true);
        }

        /// <summary>
        /// Stores the order in the comparer, sets the A-Z and Z-A checks, re-sorts, keeps the
        /// focused row in view and saves the comparer's settings. An order of None changes the
        /// comparer but leaves both checks as they were.
        /// </summary>
        private void Sort(SortOrder sortOrder)
        {
            _GetEntityComparer().SortOrder = sortOrder;
            if (sortOrder == SortOrder.Ascending)
            {
                m_mnuSortAsc.Down = true;
                m_mnuSortDsc.Down = false;
            }
            else if (sortOrder == SortOrder.Descending)
            {
                m_mnuSortAsc.Down = false;
                m_mnuSortDsc.Down = true;
            }
            CtrlListView.Sort();
            if (CtrlListView.FocusedItem != null)
                CtrlListView.FocusedItem.EnsureVisible();

            _GetEntityComparer().SaveConfig();
        }

        /// <summary>
        /// Same steps for the category flag, except that the settings are saved before the list is
        /// re-sorted.
        /// </summary>
        private void Sort(bool sortByCategory)
        {
            _GetEntityComparer().SortByCategory = sortByCategory;
            _GetEntityComparer().SaveConfig();

            if (sortByCategory)
            {
                m_mnuSortByCategory.Down = true;
                m_mnuSortByName.Down = false;
            }
            else
            {
                m_mnuSortByCategory.Down = false;
                m_mnuSortByName.Down = true;
            }

            CtrlListView.Sort();
            if (CtrlListView.FocusedItem != null)
                CtrlListView.FocusedItem.EnsureVisible();
        }

        /// <summary>
        /// Stores the name sort choice; called from the hidden name items and from Display.
        /// </summary>
        private void Sort(TextDisplayOptions sortOptions)
        {
            _GetEntityComparer().SortOptions = sortOptions;
            if (sortOptions == TextDisplayOptions.First)
            {
                m_mnuSortFirstName.Down = true;
                m_mnuSortLastName.Down = false;
            }
            else if (sortOptions == TextDisplayOptions.Last)
            {
                m_mnuSortFirstName.Down = false;
                m_mnuSortLastName.Down = true;
            }
            CtrlListView.Sort();
            if (CtrlListView.FocusedItem != null)
                CtrlListView.FocusedItem.EnsureVisible();

            _GetEntityComparer().SaveConfig();
        }

        /// <summary>
        /// Uses the Show Category check state as it stands when the handler runs, and reloads the
        /// rows instead of re-sorting them.
        /// </summary>
        private void ShowCategory()
        {
            _GetEntityComparer().ShowCategory = m_mnuShowCategory.Down;

            _GetEntityComparer().SaveConfig();

            CtrlListView.reloadItems();
        }

        /// <summary>
        /// Sets how names are shown, then reloads, saves and re-sorts with the same option, so
        /// choosing Last+First also makes Last the sort option. The settings are saved twice, once
        /// here and once inside Sort.
        /// </summary>
        private void Display(TextDisplayOptions displayOptions)
        {
            _GetEntityComparer().DisplayOptions = displayOptions;
            if (displayOptions == TextDisplayOptions.First)
            {
                m_mnuDisplayFirstLast.Down = true;
                m_mnuDisplayLastFirst.Down = false;
            }
            else if (displayOptions == TextDisplayOptions.Last)
            {
                m_mnuDisplayFirstLast.Down = false;
                m_mnuDisplayLastFirst.Down = true;
            }
            CtrlListView.reloadItems();
            _GetEntityComparer().SaveConfig();
            Sort(displayOptions);
        }
        #endregion


        #region Enity refresh
        /// <summary>
        /// Items of other types are dropped before any thread switch. The UI-thread delegate is
        /// created when first needed and reused for later events.
        /// </summary>
        private void EntityItemEvents_UpdateEntityItem(object sender, IEntityItem entityItem) {
            if (entityItem.EntityType != PanelEntityType)
                return;
            if (InvokeRequired)
            {
                if (m_updateEntityItemDlg == null)
                    m_updateEntityItemDlg = _EntityItemEvents_UpdateEntityItem;
                Invoke(m_updateEntityItemDlg, new object[] { sender, entityItem });
            }
            else
                _EntityItemEvents_UpdateEntityItem(sender, entityItem);
        }

        /// <summary>
        /// Wraps the item in a new bind item with the current comparer. When updateItem reports a
        /// change and the single selected row is that entity, selection listeners are told so their
        /// views refresh.
        /// </summary>
        private void _EntityItemEvents_UpdateEntityItem(object sender, IEntityItem entityItem) {
            IListViewBindItem listViewBindItem = _NewBindItem();
            listViewBindItem.EntityItem = (T)entityItem;
            listViewBindItem.EntityComparer = _GetEntityComparer();
            if (CtrlListView.updateItem(listViewBindItem))
            {
                IEntityItem[] entityItems = CtrlListView.SelectedEntities;
                if (entityItems.Length == 1 && entityItems[0].Entity == entityItem.Entity)
                    RaiseSelectedEntitiesChanged();
            }
        }

        private void EntityRelationEvents_NewLink(object sender, LinkEventArgs e) {
            if (InvokeRequired)
            {
                if (m_newLinkDlg == null)
                    m_newLinkDlg = _EntityRelationEvents_NewLink;
                Invoke(m_newLinkDlg, new object[] { sender, e });
            }
            else
                _EntityRelationEvents_NewLink(sender, e);
        }

        /// <summary>
        /// Puts the relation in panel orientation: leftEntity is the side whose type is this
        /// panel's, rightEntity the other side. For a relation with Project on the left and Contact
        /// on the right seen on a contact panel, leftEntity is the contact and rightEntity the
        /// project. Relations with neither side of this type are ignored.
        /// </summary>
        private void _EntityRelationEvents_NewLink(object sender, LinkEventArgs e) {
            EntityBase leftEntity;
            EntityBase rightEntity;
            if (e.EntityRelation.LeftType == PanelEntityType)
            {
                leftEntity = new EntityBase(PanelEntityType, e.EntityRelation.LeftId);
                rightEntity = new EntityBase(e.EntityRelation.RightType, e.EntityRelation.RightId);
            }
            else if (e.EntityRelation.RightType == PanelEntityType)
            {
                leftEntity = new EntityBase(PanelEntityType, e.EntityRelation.RightId);
                rightEntity = new EntityBase(e.EntityRelation.LeftType, e.EntityRelation.LeftId);
            }
            else
                return;
            // A Reference link adds a row only when the list shows the other side under a
            // Reference relation.
            if (e.EntityRelation.Type == EntityRelationType.Reference)
            {
                if (CtrlListView.ParentEntity == null || CtrlListView.ParentEntity.Entity.Equals(rightEntity) == false)
                    return;
                if (CtrlListView.ParentRelation != EntityRelationType.Reference)
                    return;
                // The row is built from the cached item; its cast to T relies on leftEntity having
                // the panel type.
                IEntityItem entityItem = CommonDB.GetEntityItem(leftEntity);
                if (entityItem == null)
                    return;

                IListViewBindItem item = _NewBindItem();
                item.EntityItem = (T)entityItem;
                item.EntityComparer = _GetEntityComparer();
                bool ifChanged = CtrlListView.addItem(item);
                bool ifVisible = IfVisible;
            }
            else if (e.EntityRelation.Type == EntityRelationType.Ownership)
            {
                // For ownership links that involve a project, the row is added in two cases: the
                // list belongs to the current user and the other side is that user's contact, or
                // the list's parent is the other side and the list shows ownership.
                if (e.EntityRelation.LeftType == EntityType.Project || e.EntityRelation.RightType == EntityType.Project)
                {
                    // For project, use can't change the owner. if we can find the vcard by email, we should check the ownership is for current user.
                    bool bFound = false;
                    if (CtrlListView.ParentEntity != null && CtrlListView.ParentEntity.Entity.Equals(UserDB.CurrentUser().Entity))
                    {
                        if (rightEntity.EntityType == EntityType.Contact && rightEntity.Id == UserDB.CurrentUser().ContactId)
                            bFound = true;
                    }
                    else if (CtrlListView.ParentEntity != null && CtrlListView.ParentEntity.Entity.Equals(CommonDB.GetEntityItem(rightEntity)?.Entity))
                    {
                        // team member case.
                        if (CtrlListView.ParentRelation == EntityRelationType.Ownership)
                            bFound = true;
                    }
                    if (!bFound)
                        return;
                }
                else
                {
                    // Ownership links without a project need the same parent match as reference
                    // links, under an Ownership relation.
                    if (CtrlListView.ParentEntity == null || CtrlListView.ParentEntity.Entity.Equals(rightEntity) == false) return;
                    if (CtrlListView.ParentRelation != EntityRelationType.Ownership)
                        return;
                }
                // As in the Reference branch, an item that is not in the cache is not added.
                IEntityItem entityItem = CommonDB.GetEntityItem(leftEntity);
                if (entityItem == null)
                    return;
                IListViewBindItem item = _NewBindItem();
                item.EntityItem = (T)entityItem;
                item.EntityComparer = _GetEntityComparer();
                bool ifChanged = CtrlListView.addItem(item);
                bool ifVisible = IfVisible;
            }
        }

        /// <summary>
        /// The type filter runs before marshalling, as in the update handler.
        /// </summary>
        private void EntityEvents_AddEntity(object sender, IEntityItem entityItem, IEntityItem parentItem) {
            if (entityItem.EntityType != PanelEntityType)
                return;
            if (InvokeRequired)
            {
                if (m_addEntity == null)
                    m_addEntity = _EntityEvents_AddEntity;
                Invoke(m_addEntity, new object[] { sender, entityItem, parentItem });
            }
            else
                _EntityEvents_AddEntity(sender, entityItem, parentItem);
        }

        private void _EntityEvents_AddEntity(object sender, IEntityItem entityItem, IEntityItem parentItem) {
            // New items are added only to a list whose parent is the current user's own entity;
            // the parentItem argument is not consulted.
            if (CtrlListView.ParentEntity == null || CtrlListView.ParentEntity.Entity.Equals(UserDB.CurrentUser().Entity) == false)
                return;

            IListViewBindItem item = _NewBindItem();
            item.EntityItem = (T)entityItem;
            item.EntityComparer = _GetEntityComparer();
            bool ifChanged = CtrlListView.addItem(item);
            bool ifVisible = IfVisible;
        }

        /// <summary>
        /// No type filter runs here; the virtual _EntityEvents_Remove filters after marshalling, so
        /// subclasses can change the rule.
        /// </summary>
        private void EntityEvents_Remove(object sender, IEntityItem entityItem, IEntityItem parentItem) {
            if (InvokeRequired)
            {
                if (m_removeEntity == null)
                    m_removeEntity = _EntityEvents_Remove;
                Invoke(m_removeEntity, new object[] { sender, entityItem, parentItem });
            }
            else
                _EntityEvents_Remove(sender, entityItem, parentItem);
        }

        protected virtual void _EntityEvents_Remove(object sender, IEntityItem entityItem, IEntityItem parentItem)
        {
            if (entityItem == null) return;

            // Delete the Item
            if (PanelEntityType == entityItem.EntityType)
            {
                // Removes the row by type and Id, then raises the selection change with true.
                CtrlListView.removeItem(new EntityBase(entityItem.EntityType, entityItem.Id));
                CtrlListView.raiseSelectedEntitiesChanged(true);
            }
        }

        private void EntityRelationEvents_RemoveLink(object sender, LinkEventArgs e) {
            if (InvokeRequired)
            {
                if (m_removeLinkDlg == null)
                    m_removeLinkDlg = _EntityRelationEvents_RemoveLink;
                Invoke(m_removeLinkDlg, new object[] { sender, e });
            }
            else
                _EntityRelationEvents_RemoveLink(sender, e);
        } 

        /// <summary>
        /// Uses the same orientation as _EntityRelationEvents_NewLink.
        /// </summary>
        private void _EntityRelationEvents_RemoveLink(object sender, LinkEventArgs e) {
            EntityBase leftEntity;
            EntityBase rightEntity;
            if (e.EntityRelation.LeftType == PanelEntityType)
            {
                leftEntity = new EntityBase(PanelEntityType, e.EntityRelation.LeftId);
                rightEntity = new EntityBase(e.EntityRelation.RightType, e.EntityRelation.RightId);
            }
            else if (e.EntityRelation.RightType == PanelEntityType)
            {
                leftEntity = new EntityBase(PanelEntityType, e.EntityRelation.RightId);
                rightEntity = new EntityBase(e.EntityRelation.LeftType, e.EntityRelation.LeftId);
            }
            else
                return;
            if (e.EntityRelation.Type == EntityRelationType.Reference)
            {
                if (CtrlListView.ParentEntity == null || CtrlListView.ParentEntity.Entity.Equals(rightEntity) == false) return;
                IEntityItem[] items = CtrlListView.SelectedEntities;
                // Only the first selected row is compared, so removing a selected row that was not
                // first does not raise the selection event.
                Guid selectItem = items.Length == 0 ? Guid.Empty : items[0].Id;
                bool ifSelected = selectItem == leftEntity.Id;
                bool ifChanged = CtrlListView.removeItem(leftEntity);
                bool ifVisible = IfVisible;
                // The event fires only when the removed row was selected, a row was actually
                // removed and the panel is visible.
                if (ifSelected && ifChanged && ifVisible)
                    RaiseSelectedEntitiesChanged();
            }
            else if (e.EntityRelation.Type == EntityRelationType.Ownership)
            {
                // Here only relations with the project on the left take the project path, and the
                // list must show the right-hand entity with Ownership.
                if (e.EntityRelation.LeftType == EntityType.Project)
                {
                    // For project, use can't change the owner. if we can find the vcard by email, we should check the ownership is for current user.
                    bool bFound = false;
                    if (CtrlListView.ParentEntity == null) return;

                    if (CtrlListView.ParentEntity.Entity.Equals(rightEntity))
                    {
                        if (CtrlListView.ParentRelation == EntityRelationType.Ownership)
                            bFound = true;
                    }
                    if (!bFound)
                        return;
                }
                else
                {
                    // Other ownership links need the list's parent to be the right-hand entity
                    // under an Ownership relation.
                    if (CtrlListView.ParentEntity == null || CtrlListView.ParentEntity.Entity.Equals(rightEntity) == false)
                        return;
                    if (CtrlListView.ParentRelation != EntityRelationType.Ownership)
                        return;
                }
                IEntityItem[] items = CtrlListView.SelectedEntities;
                Guid selectItem = items.Length == 0 ? Guid.Empty : items[0].Id;
                bool ifSelected = selectItem == leftEntity.Id;
                bool ifChanged = CtrlListView.removeItem(leftEntity);
                bool ifVisible = IfVisible;
                if (ifSelected && ifChanged && ifVisible)
                    RaiseSelectedEntitiesChanged();
            }
        }
        #endregion

        /// <summary>
        /// Reload events name a panel type, and only panels of that type reload.
        /// </summary>
        private void EntityItemEvents_Reload(object sender, ReloadEventArgs e) {
            if (e.PanelType != PanelEntityType)
                return;
            if (InvokeRequired)
            {
                if (m_reloadDlg == null)
                    m_reloadDlg = _EntityItemEvents_Reload;
                Invoke(m_reloadDlg, new object[] { sender, e });
            }
            else
                _EntityItemEvents_Reload(sender, e);
        }

        /// <summary>
        /// Rebuilds all rows, then always raises the selection change.
        /// </summary>
        private void _EntityItemEvents_Reload(object sender, ReloadEventArgs e) {
            CtrlListView.reloadItems();
            RaiseSelectedEntitiesChanged();
        }

        #region Delegate

        /// <summary>
        /// Invoke takes a Delegate, so the method group is cast to ChangeUILanguageDlg to give it a
        /// delegate type.
        /// </summary>
        private void LanguageService_OnLanguageChanged(object sender, string newLanguage)
        {
            if (InvokeRequired)
                Invoke((ChangeUILanguageDlg)(ChangeUILanguage));
            else
                ChangeUILanguage();
        }

        /// <summary>
        /// Parameterless delegate type used only for that Invoke.
        /// </summary>
        private delegate void ChangeUILanguageDlg();

        private void ChangeUILanguage()
        {
            SetMenuCaption();
        }

        /// <summary>
        /// Sets captions for the sort and display submenus and their name entries; all other
        /// captions are rebuilt by _SetButtons.
        /// </summary>
        private void SetMenuCaption()
        {
            m_mnuSorting.Caption = LanguageService.GetString("Common.Button.Sort");
            m_mnuDisplay.Caption = LanguageService.GetString("Common.Button.DispalyIconsBy");
            m_mnuSortFirstName.Caption = LanguageService.GetString("Common.Button.Sort.First");
            m_mnuSortLastName.Caption = LanguageService.GetString("Common.Button.Sort.Last");
            m_mnuDisplayFirstLast.Caption = LanguageService.GetString("Common.Button.DisplayIconsBy.First");
            m_mnuDisplayLastFirst.Caption = LanguageService.GetString("Common.Button.DisplayIconsBy.Last");
        }

        /// <summary>
        /// Delegate types taking a string, used to move worker results to CopyUI and PopulateUI on
        /// the UI thread.
        /// </summary>
        private delegate void CopyUIDelegate(string result);
        private delegate void PopulateUIDelegate(string result);
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarDockControl barDockControlTop;
        private BarManager m_barManager;
        /// <summary>
        /// Built in InitControls; the action buttons wired to itemButtons_ItemClick and searched by
        /// tag.
        /// </summary>
        private IList<BarButtonItem> m_itemButtons;
        private BarButtonItem m_mnuAdd;
        private BarButtonItem m_mnuCopy;
        private BarButtonItem m_mnuCopyEmailAddress;
        private BarButtonItem m_mnuDisable;
        private BarSubItem m_mnuDisplay;
        private BarButtonItem m_mnuDisplayFirstLast;
        private BarButtonItem m_mnuDisplayLastFirst;
        private BarButtonItem m_mnuEdit;
        private BarButtonItem m_mnuEnable;
        private BarButtonItem m_mnuShowMap;
        private BarButtonItem m_mnuNewAppointment;
        private BarSubItem m_mnuNewAppointmentOnBehalf;
        private BarButtonItem m_mnuNewBulkEmail;
        private BarSubItem m_mnuNewEmail;
        private BarButtonItem m_mnuNewEmailDefault;
        private BarButtonItem m_mnuNewEmailOthers;
        private BarButtonItem m_mnuNewFax;
        private BarButtonItem m_mnuNewNote;
        private BarButtonItem m_mnuNewTask;
        private BarButtonItem m_mnuNewPhoneCall;
        private BarButtonItem m_mnuNewRecording;
        private BarButtonItem m_mnuPaste;
        private BarButtonItem m_mnuRemove;
        private BarButtonItem m_mnuShowDisabled;
        private BarButtonItem m_mnuShowSummary;
        private BarButtonItem m_mnuSortAsc;
        private BarButtonItem m_mnuSortDsc;
        private BarButtonItem m_mnuSortFirstName;
        private BarSubItem m_mnuSorting;
        private BarButtonItem m_mnuSortLastName;
        private BarButtonItem m_mnuShowWebsite;
        private PopupMenu m_ppuMain;
        private BarSubItem m_mnuPasteSpecial;
        private BarButtonItem m_mnuPasteDuplicate;
        private BarButtonItem m_mnuPasteLink;
        private BarButtonItem m_mnuPasteMove;
        private BarButtonItem m_mnuCut;
        private DevExpress.XtraBars.BarCheckItem m_mnuSortByCategory;
        private DevExpress.XtraBars.BarCheckItem m_mnuSortByName;
        private DevExpress.XtraBars.BarCheckItem m_mnuShowCategory;
        private DevExpress.XtraBars.BarButtonItem m_mnuShareToProject;
        private BarButtonItem m_mnuNewLetter;
        private BarSubItem m_mnuNewLetterMenu;
        private BarButtonItem m_mnuNewLetterOther;
        private DevExpress.XtraBars.BarButtonItem m_mnuEditStatus;
        private DevExpress.XtraBars.BarButtonItem m_mnuEditPercentComplete;

        private BarSubItem m_mnuSkype;
        private BarButtonItem m_mnuSkypeCall;
        private BarButtonItem m_mnuFacebook;
        private BarButtonItem m_mnuTwitter;
        private BarButtonItem m_mnuLinkedIn;
        private BarButtonItem m_mnuGooglePlus;
        private BarButtonItem m_mnuSkypeIM;

        private BarButtonItem m_mnuPrint;
        private BarButtonItem m_mnuCopyDetails;

        private DevExpress.XtraBars.BarButtonItem m_mnuNewOpp;

        /// <summary>
        /// Backing field of FullyPainted, swapped atomically by the event accessors and read by
        /// WndProc.
        /// </summary>
        private EventHandler m_fullyPainted;
        /// <summary>
        /// Marshalling delegates, each created on the first off-thread call of its handler and
        /// reused afterwards.
        /// </summary>
        private PopulateUIDelegate m_populateUI;
        private CopyUIDelegate m_copyUI;
        private LinkEventHandler m_newLinkDlg;
        private LinkEventHandler m_removeLinkDlg;
        private RemoveEntityItemEventHandler m_removeEntity;
        private UpdateEntityItemEventHandler m_updateEntityItemDlg;
        private EventHandler<ReloadEventArgs> m_reloadDlg;
        private AddEntityItemEventHandler m_addEntity;
        private DevExpress.XtraBars.BarButtonItem m_mnuBulkEmailAnalysis;

        /// <summary>
        /// One logger for the class, named after its declaring type.
        /// </summary>
        private static readonly ILog m_logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Creates and lays out the bar manager, the dock controls, every menu item and the popup
        /// menu. The captions set here are defaults that _SetButtons and SetMenuCaption overwrite
        /// at run time, and the order of entries in m_ppuMain, with true marking the start of a
        /// group, is the order the context menu shows.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_barManager = new DevExpress.XtraBars.BarManager();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.m_mnuSorting = new DevExpress.XtraBars.BarSubItem();
            this.m_mnuSortFirstName = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuSortLastName = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuSortByName = new DevExpress.XtraBars.BarCheckItem();
            this.m_mnuSortByCategory = new DevExpress.XtraBars.BarCheckItem();
            this.m_mnuSortAsc = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuSortDsc = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuDisplay = new DevExpress.XtraBars.BarSubItem();
            this.m_mnuDisplayFirstLast = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuDisplayLastFirst = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuAdd = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuEdit = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuRemove = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuNewEmail = new DevExpress.XtraBars.BarSubItem();
            this.m_mnuNewEmailDefault = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuNewEmailOthers = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuNewBulkEmail = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuNewFax = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuNewRecording = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuNewAppointment = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuNewAppointmentOnBehalf = new DevExpress.XtraBars.BarSubItem();
            this.m_mnuNewNote = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuNewTask = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuNewPhoneCall = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuCopy = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuCopyEmailAddress = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuPaste = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuPasteSpecial = new DevExpress.XtraBars.BarSubItem();
            this.m_mnuPasteDuplicate = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuPasteLink = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuPasteMove = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuShowMap = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuShowWebsite = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuDisable = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuShowDisabled = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuEnable = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuShowSummary = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuBulkEmailAnalysis = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuCut = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuShowCategory = new DevExpress.XtraBars.BarCheckItem();
            this.m_mnuShareToProject = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuNewLetter = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuNewLetterMenu = new DevExpress.XtraBars.BarSubItem();
            this.m_mnuNewLetterOther = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuEditStatus = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuEditPercentComplete = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuSkype = new DevExpress.XtraBars.BarSubItem();
            this.m_mnuSkypeCall = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuFacebook = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuTwitter = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuLinkedIn = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuGooglePlus = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuSkypeIM = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuPrint = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuCopyDetails = new DevExpress.XtraBars.BarButtonItem();
            this.m_ppuMain = new DevExpress.XtraBars.PopupMenu();
            this.m_mnuNewOpp = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.m_barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ppuMain)).BeginInit();
            this.SuspendLayout();
            // 
            // m_barManager
            // 
            this.m_barManager.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
            new DevExpress.XtraBars.BarManagerCategory("Items", new System.Guid("a191ef43-023b-4898-847c-32a3fbed070b")),
            new DevExpress.XtraBars.BarManagerCategory("Sorting", new System.Guid("1026e04c-05c3-4d9c-84a2-4cd2d9496a82")),
            new DevExpress.XtraBars.BarManagerCategory("Copy", new System.Guid("4d96588b-04e3-4da1-84a7-84554463c447"))});
            this.m_barManager.DockControls.Add(this.barDockControlTop);
            this.m_barManager.DockControls.Add(this.barDockControlBottom);
            this.m_barManager.DockControls.Add(this.barDockControlLeft);
            this.m_barManager.DockControls.Add(this.barDockControlRight);
            this.m_barManager.Form = this;
            this.m_barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.m_mnuSorting,
            this.m_mnuSortFirstName,
            this.m_mnuSortLastName,
            this.m_mnuSortAsc,
            this.m_mnuSortDsc,
            this.m_mnuDisplay,
            this.m_mnuDisplayFirstLast,
            this.m_mnuDisplayLastFirst,
            this.m_mnuAdd,
            this.m_mnuEdit,
            this.m_mnuRemove,
            this.m_mnuNewEmail,
            this.m_mnuNewBulkEmail,
            this.m_mnuNewFax,
            this.m_mnuNewRecording,
            this.m_mnuNewAppointment,
            this.m_mnuNewAppointmentOnBehalf,
            this.m_mnuNewNote,
            this.m_mnuNewTask,
            this.m_mnuNewPhoneCall,
            this.m_mnuCopy,
            this.m_mnuCopyEmailAddress,
            this.m_mnuPaste,
            this.m_mnuPasteSpecial,
            this.m_mnuShowMap,
            this.m_mnuShowWebsite,
            this.m_mnuDisable,
            this.m_mnuShowDisabled,
            this.m_mnuEnable,
            this.m_mnuNewEmailDefault,
            this.m_mnuShowSummary,
            this.m_mnuBulkEmailAnalysis,
            this.m_mnuNewEmailOthers,
            this.m_mnuPasteDuplicate,
            this.m_mnuPasteLink,
            this.m_mnuPasteMove,
            this.m_mnuCut,
            this.m_mnuSortByCategory,
            this.m_mnuSortByName,
            this.m_mnuShowCategory,
            this.m_mnuShareToProject,
            this.m_mnuNewLetter,
            this.m_mnuNewLetterMenu,
            this.m_mnuNewLetterOther,
            this.m_mnuEditStatus,
            this.m_mnuEditPercentComplete,
            this.m_mnuSkype,
            this.m_mnuSkypeCall,
            this.m_mnuSkypeIM,
            this.m_mnuFacebook,
            this.m_mnuTwitter,
            this.m_mnuLinkedIn,
            this.m_mnuGooglePlus,
            this.m_mnuPrint,
            this.m_mnuCopyDetails,
            this.m_mnuNewOpp
            });
            this.m_barManager.MaxItemId = 81;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(150, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 150);
            this.barDockControlBottom.Size = new System.Drawing.Size(150, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 150);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(150, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 150);
            // 
            // m_mnuSorting
            // 
            this.m_mnuSorting.Caption = "A&rrange Companies By";
            this.m_mnuSorting.CategoryGuid = new System.Guid("1026e04c-05c3-4d9c-84a2-4cd2d9496a82");
            this.m_mnuSorting.Id = 0;
            this.m_mnuSorting.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuSortFirstName),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuSortLastName),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuSortByName),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuSortByCategory),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuSortAsc, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuSortDsc)});
            this.m_mnuSorting.Name = "m_mnuSorting";
            // 
            // m_mnuSortFirstName
            // 
            this.m_mnuSortFirstName.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.m_mnuSortFirstName.Caption = "First Name";
            this.m_mnuSortFirstName.CategoryGuid = new System.Guid("1026e04c-05c3-4d9c-84a2-4cd2d9496a82");
            this.m_mnuSortFirstName.Id = 46;
            this.m_mnuSortFirstName.Name = "m_mnuSortFirstName";
            // 
            // m_mnuSortLastName
            // 
            this.m_mnuSortLastName.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.m_mnuSortLastName.Caption = "Last Name";
            this.m_mnuSortLastName.CategoryGuid = new System.Guid("1026e04c-05c3-4d9c-84a2-4cd2d9496a82");
            this.m_mnuSortLastName.Id = 47;
            this.m_mnuSortLastName.Name = "m_mnuSortLastName";
            // 
            // m_mnuSortByName
            // 
            this.m_mnuSortByName.Caption = "Sort By Name";
            this.m_mnuSortByName.CategoryGuid = new System.Guid("1026e04c-05c3-4d9c-84a2-4cd2d9496a82");
            this.m_mnuSortByName.Id = 58;
            this.m_mnuSortByName.Name = "m_mnuSortByName";
            // 
            // m_mnuSortByCategory
            // 
            this.m_mnuSortByCategory.Caption = "Sort By Category";
            this.m_mnuSortByCategory.CategoryGuid = new System.Guid("1026e04c-05c3-4d9c-84a2-4cd2d9496a82");
            this.m_mnuSortByCategory.Id = 56;
            this.m_mnuSortByCategory.Name = "m_mnuSortByCategory";
            // 
            // m_mnuSortAsc
            // 
            this.m_mnuSortAsc.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.m_mnuSortAsc.Caption = "A-Z";
            this.m_mnuSortAsc.CategoryGuid = new System.Guid("1026e04c-05c3-4d9c-84a2-4cd2d9496a82");
            this.m_mnuSortAsc.Id = 1;
            this.m_mnuSortAsc.Name = "m_mnuSortAsc";
            // 
            // m_mnuSortDsc
            // 
            this.m_mnuSortDsc.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.m_mnuSortDsc.Caption = "Z-A";
            this.m_mnuSortDsc.CategoryGuid = new System.Guid("1026e04c-05c3-4d9c-84a2-4cd2d9496a82");
            this.m_mnuSortDsc.Id = 2;
            this.m_mnuSortDsc.Name = "m_mnuSortDsc";
            // 
            // m_mnuDisplay
            // 
            this.m_mnuDisplay.Caption = "&Display Icons By";
            this.m_mnuDisplay.CategoryGuid = new System.Guid("1026e04c-05c3-4d9c-84a2-4cd2d9496a82");
            this.m_mnuDisplay.Id = 48;
            this.m_mnuDisplay.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuDisplayFirstLast),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuDisplayLastFirst)});
            this.m_mnuDisplay.Name = "m_mnuDisplay";
            // 
            // m_mnuDisplayFirstLast
            // 
            this.m_mnuDisplayFirstLast.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.m_mnuDisplayFirstLast.Caption = "First Name + Last Name";
            this.m_mnuDisplayFirstLast.CategoryGuid = new System.Guid("1026e04c-05c3-4d9c-84a2-4cd2d9496a82");
            this.m_mnuDisplayFirstLast.Id = 49;
            this.m_mnuDisplayFirstLast.Name = "m_mnuDisplayFirstLast";
            // 
            // m_mnuDisplayLastFirst
            // 
            this.m_mnuDisplayLastFirst.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.m_mnuDisplayLastFirst.Caption = "Last Name + First Name";
            this.m_mnuDisplayLastFirst.CategoryGuid = new System.Guid("1026e04c-05c3-4d9c-84a2-4cd2d9496a82");
            this.m_mnuDisplayLastFirst.Id = 50;
            this.m_mnuDisplayLastFirst.Name = "m_mnuDisplayLastFirst";
            // 
            // m_mnuAdd
            // 
            this.m_mnuAdd.Caption = "&New Company";
            this.m_mnuAdd.CategoryGuid = new System.Guid("a191ef43-023b-4898-847c-32a3fbed070b");
            this.m_mnuAdd.Id = 3;
            this.m_mnuAdd.Name = "m_mnuAdd";
            // 
            // m_mnuEdit
            // 
            this.m_mnuEdit.Caption = "&Open";
            this.m_mnuEdit.CategoryGuid = new System.Guid("a191ef43-023b-4898-847c-32a3fbed070b");
            this.m_mnuEdit.Id = 4;
            this.m_mnuEdit.Name = "m_mnuEdit";
            // 
            // m_mnuRemove
            // 
            this.m_mnuRemove.Caption = "&Remove";
            this.m_mnuRemove.CategoryGuid = new System.Guid("a191ef43-023b-4898-847c-32a3fbed070b");
            this.m_mnuRemove.Id = 5;
            this.m_mnuRemove.Name = "m_mnuRemove";
            // 
            // m_mnuNewEmail
            // 
            this.m_mnuNewEmail.Caption = "New &Email to Company";
            this.m_mnuNewEmail.CategoryGuid = new System.Guid("a191ef43-023b-4898-847c-32a3fbed070b");
            this.m_mnuNewEmail.Id = 11;
            this.m_mnuNewEmail.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuNewEmailDefault),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuNewEmailOthers)});
            this.m_mnuNewEmail.Name = "m_mnuNewEmail";
            // 
            // m_mnuNewEmailDefault
            // 
            this.m_mnuNewEmailDefault.Caption = "New &Email to Default Address";
            this.m_mnuNewEmailDefault.Id = 41;
            this.m_mnuNewEmailDefault.Name = "m_mnuNewEmailDefault";
            // 
            // m_mnuNewEmailOthers
            // 
            this.m_mnuNewEmailOthers.Caption = "New &Email to Other Addresses...";
            this.m_mnuNewEmailOthers.Id = 42;
            this.m_mnuNewEmailOthers.Name = "m_mnuNewEmailOthers";
            // 
            // m_mnuNewBulkEmail
            // 
            this.m_mnuNewBulkEmail.Caption = "New &Bulk Email to Company";
            this.m_mnuNewBulkEmail.CategoryGuid = new System.Guid("a191ef43-023b-4898-847c-32a3fbed070b");
            this.m_mnuNewBulkEmail.Id = 12;
            this.m_mnuNewBulkEmail.Name = "m_mnuNewBulkEmail";
            // 
            // m_mnuNewFax
            // 
            this.m_mnuNewFax.Caption = "New &Fax to Company";
            this.m_mnuNewFax.CategoryGuid = new System.Guid("a191ef43-023b-4898-847c-32a3fbed070b");
            this.m_mnuNewFax.Id = 13;
            this.m_mnuNewFax.Name = "m_mnuNewFax";
            // 
            // m_mnuNewRecording
            // 
            this.m_mnuNewRecording.Caption = "New &Recording for Company";
            this.m_mnuNewRecording.CategoryGuid = new System.Guid("a191ef43-023b-4898-847c-32a3fbed070b");
            this.m_mnuNewRecording.Id = 14;
            this.m_mnuNewRecording.Name = "m_mnuNewRecording";
            // 
            // m_mnuNewAppointment
            // 
            this.m_mnuNewAppointment.Caption = "New &Appointment with Company";
            this.m_mnuNewAppointment.CategoryGuid = new System.Guid("4d96588b-04e3-4da1-84a7-84554463c447");
            this.m_mnuNewAppointment.Id = 22;
            this.m_mnuNewAppointment.Name = "m_mnuNewAppointment";
            // 
            // m_mnuNewAppointmentOnBehalf
            // 
            this.m_mnuNewAppointmentOnBehalf.Caption = "New Appointment On Behalf Of";
            this.m_mnuNewAppointmentOnBehalf.CategoryGuid = new System.Guid("4d96588b-04e3-4da1-84a7-84554463c447");
            this.m_mnuNewAppointmentOnBehalf.Id = 23;
            this.m_mnuNewAppointmentOnBehalf.Name = "m_mnuNewAppointmentOnBehalf";
            // 
            // m_mnuNewNote
            // 
            this.m_mnuNewNote.Caption = "New &Note about Company";
            this.m_mnuNewNote.CategoryGuid = new System.Guid("1ead54cb-1c4d-460a-a9a3-ab52f0addfd1");
            this.m_mnuNewNote.Id = 24;
            this.m_mnuNewNote.Name = "m_mnuNewNote";
            // 
            // m_mnuNewTask
            // 
            this.m_mnuNewTask.Caption = "New &Task about Company";
            this.m_mnuNewTask.CategoryGuid = new System.Guid("1ead54cb-1c4d-460a-a9a3-ab52f0addfd1");
            this.m_mnuNewTask.Id = 24;
            this.m_mnuNewTask.Name = "m_mnuNewTask";
            // 
            // m_mnuNewPhoneCall
            // 
            this.m_mnuNewPhoneCall.Caption = "C&all Company...";
            this.m_mnuNewPhoneCall.CategoryGuid = new System.Guid("a191ef43-023b-4898-847c-32a3fbed070b");
            this.m_mnuNewPhoneCall.Id = 17;
            this.m_mnuNewPhoneCall.Name = "m_mnuNewPhoneCall";
            // 
            // m_mnuCopy
            // 
            this.m_mnuCopy.Caption = "Copy Company";
            this.m_mnuCopy.CategoryGuid = new System.Guid("4d96588b-04e3-4da1-84a7-84554463c447");
            this.m_mnuCopy.Id = 19;
            this.m_mnuCopy.Name = "m_mnuCopy";
            // 
            // m_mnuCopyEmailAddress
            // 
            this.m_mnuCopyEmailAddress.Caption = "Copy Email Address";
            this.m_mnuCopyEmailAddress.CategoryGuid = new System.Guid("4d96588b-04e3-4da1-84a7-84554463c447");
            this.m_mnuCopyEmailAddress.Id = 20;
            this.m_mnuCopyEmailAddress.Name = "m_mnuCopyEmailAddress";
            // 
            // m_mnuPaste
            // 
            this.m_mnuPaste.Caption = "&Paste";
            this.m_mnuPaste.CategoryGuid = new System.Guid("4d96588b-04e3-4da1-84a7-84554463c447");
            this.m_mnuPaste.Id = 21;
            this.m_mnuPaste.Name = "m_mnuPaste";
            // 
            // m_mnuPasteSpecial
            // 
            this.m_mnuPasteSpecial.Caption = "Paste Special";
            this.m_mnuPasteSpecial.CategoryGuid = new System.Guid("4d96588b-04e3-4da1-84a7-84554463c447");
            this.m_mnuPasteSpecial.Id = 51;
            this.m_mnuPasteSpecial.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuPasteDuplicate),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuPasteLink),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuPasteMove)});
            this.m_mnuPasteSpecial.Name = "m_mnuPasteSpecial";
            // 
            // m_mnuPasteDuplicate
            // 
            this.m_mnuPasteDuplicate.Caption = "Duplicate";
            this.m_mnuPasteDuplicate.Id = 52;
            this.m_mnuPasteDuplicate.Name = "m_mnuPasteDuplicate";
            // 
            // m_mnuPasteLink
            // 
            this.m_mnuPasteLink.Caption = "Link";
            this.m_mnuPasteLink.Id = 53;
            this.m_mnuPasteLink.Name = "m_mnuPasteLink";
            // 
            // m_mnuPasteMove
            // 
            this.m_mnuPasteMove.Caption = "Move";
            this.m_mnuPasteMove.Id = 54;
            this.m_mnuPasteMove.Name = "m_mnuPasteMove";
            // 
            // m_mnuShowMap
            // 
            this.m_mnuShowMap.Caption = "Find &Location...";
            this.m_mnuShowMap.CategoryGuid = new System.Guid("4d96588b-04e3-4da1-84a7-84554463c447");
            this.m_mnuShowMap.Id = 21;
            this.m_mnuShowMap.Name = "m_mnuShowMap";
            // 
            // m_mnuShowWebsite
            // 
            this.m_mnuShowWebsite.Caption = "Visit &Website";
            this.m_mnuShowWebsite.CategoryGuid = new System.Guid("a191ef43-023b-4898-847c-32a3fbed070b");
            this.m_mnuShowWebsite.Id = 28;
            this.m_mnuShowWebsite.Name = "m_mnuShowWebsite";
            // 
            // m_mnuDisable
            // 
            this.m_mnuDisable.Caption = "&Disable";
            this.m_mnuDisable.Id = 29;
            this.m_mnuDisable.Name = "m_mnuDisable";
            // 
            // m_mnuShowDisabled
            // 
            this.m_mnuShowDisabled.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.m_mnuShowDisabled.Caption = "S&how Disabled";
            this.m_mnuShowDisabled.Id = 30;
            this.m_mnuShowDisabled.Name = "m_mnuShowDisabled";
            // 
            // m_mnuEnable
            // 
            this.m_mnuEnable.Caption = "&Enable";
            this.m_mnuEnable.Id = 31;
            this.m_mnuEnable.Name = "m_mnuEnable";
            // 
            // m_mnuShowSummary
            // 
            this.m_mnuShowSummary.Caption = "Show &Summary";
            this.m_mnuShowSummary.Id = 33;
            this.m_mnuShowSummary.Name = "m_mnuShowSummary";
            // 
            // m_mnuBulkEmailAnalysis
            // 
            this.m_mnuBulkEmailAnalysis.Caption = "Bulk Email Analysis";
            this.m_mnuBulkEmailAnalysis.Id = 63;
            this.m_mnuBulkEmailAnalysis.Name = "m_mnuBulkEmailAnalysis";
            // 
            // m_mnuCut
            // 
            this.m_mnuCut.Caption = "Cut";
            this.m_mnuCut.CategoryGuid = new System.Guid("4d96588b-04e3-4da1-84a7-84554463c447");
            this.m_mnuCut.Id = 56;
            this.m_mnuCut.Name = "m_mnuCut";
            // 
            // m_mnuShowCategory
            // 
            this.m_mnuShowCategory.Caption = "Show Category";
            this.m_mnuShowCategory.CategoryGuid = new System.Guid("1026e04c-05c3-4d9c-84a2-4cd2d9496a82");
            this.m_mnuShowCategory.Id = 60;
            this.m_mnuShowCategory.Name = "m_mnuShowCategory";
            // 
            // m_mnuShareToProject
            // 
            this.m_mnuShareToProject.Caption = "Share to Project...";
            this.m_mnuShareToProject.Id = 62;
            this.m_mnuShareToProject.Name = "m_mnuShareToProject";
            // 
            // m_mnuNewLetter
            // 
            this.m_mnuNewLetter.Caption = "Default Template";
            this.m_mnuNewLetter.Id = 64;
            this.m_mnuNewLetter.Name = "m_mnuNewLetter";
            // 
            // m_mnuNewLetterMenu
            // 
            this.m_mnuNewLetterMenu.Caption = "New Letter to Company";
            this.m_mnuNewLetterMenu.Id = 66;
            this.m_mnuNewLetterMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuNewLetter),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuNewLetterOther)});
            this.m_mnuNewLetterMenu.Name = "m_mnuNewLetterMenu";
            // 
            // m_mnuNewLetterOther
            // 
            this.m_mnuNewLetterOther.Caption = "Choose Another Template";
            this.m_mnuNewLetterOther.Id = 67;
            this.m_mnuNewLetterOther.Name = "m_mnuNewLetterOther";
            // 
            // m_mnuEditStatus
            // 
            this.m_mnuEditStatus.Caption = "Edit Status...";
            this.m_mnuEditStatus.Id = 68;
            this.m_mnuEditStatus.Name = "m_mnuEditStatus";
            // 
            // m_mnuEditPercentComplete
            // 
            this.m_mnuEditPercentComplete.Caption = "Edit % Complete...";
            this.m_mnuEditPercentComplete.CategoryGuid = new System.Guid("a191ef43-023b-4898-847c-32a3fbed070b");
            this.m_mnuEditPercentComplete.Id = 69;
            this.m_mnuEditPercentComplete.Name = "m_mnuEditPercentComplete";

            // 
            // m_mnuSkype
            // 
            this.m_mnuSkype.Caption = "S&kype...";
            this.m_mnuSkype.CategoryGuid = new System.Guid("a191ef43-023b-4898-847c-32a3fbed070b");
            this.m_mnuSkype.Glyph = global::PELDEBEX.Client.Entity.Properties.Resources.skype;
            this.m_mnuSkype.Id = 70;
            this.m_mnuSkype.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuSkypeCall),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuSkypeIM)});
            this.m_mnuSkype.Name = "m_mnuSkype";
            // 
            // m_mnuSkypeCall
            // 
            this.m_mnuSkypeCall.Caption = "Call";
            this.m_mnuSkypeCall.CategoryGuid = new System.Guid("a191ef43-023b-4898-847c-32a3fbed070b");
            this.m_mnuSkypeCall.Id = 71;
            this.m_mnuSkypeCall.Name = "m_mnuSkypeCall";
            // 
            // m_mnuSkypeIM
            // 
            this.m_mnuSkypeIM.Caption = "Send IM";
            this.m_mnuSkypeIM.CategoryGuid = new System.Guid("a191ef43-023b-4898-847c-32a3fbed070b");
            this.m_mnuSkypeIM.Id = 72;
            this.m_mnuSkypeIM.Name = "m_mnuSkypeIM";
            // 
            // m_mnuFacebook
            // 
            this.m_mnuFacebook.Caption = "Facebook";
            this.m_mnuFacebook.Glyph = global::PELDEBEX.Client.Entity.Properties.Resources.facebook;
            this.m_mnuFacebook.Id = 73;
            this.m_mnuFacebook.Name = "m_mnuFacebook";
            // 
            // m_mnuTwitter
            // 
            this.m_mnuTwitter.Caption = "Twitter";
            this.m_mnuTwitter.Glyph = global::PELDEBEX.Client.Entity.Properties.Resources.twitter;
            this.m_mnuTwitter.Id = 74;
            this.m_mnuTwitter.Name = "m_mnuTwitter";
            // 
            // m_mnuLinkedIn
            // 
            this.m_mnuLinkedIn.Caption = "LinkedIn";
            this.m_mnuLinkedIn.Glyph = global::PELDEBEX.Client.Entity.Properties.Resources.linked_in;
            this.m_mnuLinkedIn.Id = 75;
            this.m_mnuLinkedIn.Name = "m_mnuLinkedIn";
            // 
            // m_mnuGooglePlus
            // 
            this.m_mnuGooglePlus.Caption = "Google+";
            this.m_mnuGooglePlus.Glyph = global::PELDEBEX.Client.Entity.Properties.Resources.google_plus;
            this.m_mnuGooglePlus.Id = 76;
            this.m_mnuGooglePlus.Name = "m_mnuGooglePlus";
            // 
            // m_mnuPrint
            // 
            this.m_mnuPrint.Caption = "Print...";
            this.m_mnuPrint.Id = 77;
            this.m_mnuPrint.Name = "m_mnuPrint";
            // 
            // m_mnuCopyDetails
            // 
            this.m_mnuCopyDetails.Caption = "Copy Details";
            this.m_mnuCopyDetails.Id = 78;
            this.m_mnuCopyDetails.Name = "m_mnuCopyDetails";
            // 
            // m_ppuMain
            // 
            this.m_ppuMain.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuEditStatus),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuEditPercentComplete),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuAdd, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuNewEmail, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuNewLetterMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuNewBulkEmail),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuNewFax),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuNewRecording),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuShowWebsite),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuNewAppointment, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuNewAppointmentOnBehalf),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuNewNote),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuNewTask),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuNewOpp),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuNewPhoneCall, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuFacebook, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuTwitter),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuSkype),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuLinkedIn),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuGooglePlus),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuShowMap, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuCut, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuCopy),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuCopyEmailAddress),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuCopyDetails),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuPaste),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuPasteSpecial),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuPrint),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuEnable, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuDisable),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuRemove, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuSorting, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuShowCategory),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuDisplay),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuShowDisabled, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuShowSummary, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuBulkEmailAnalysis, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuShareToProject)});
            this.m_ppuMain.Manager = this.m_barManager;
            this.m_ppuMain.Name = "m_ppuMain";
            // 
            // m_mnuNewOpp
            // 
            this.m_mnuNewOpp.Caption = "New Opportunity";
            this.m_mnuNewOpp.Id = 80;
            this.m_mnuNewOpp.Name = "barButtonItem1";
            // 
            // ctrlEntityListViewPanel
            // 
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ctrlEntityListViewPanel";
            ((System.ComponentModel.ISupportInitialize)(this.m_barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ppuMain)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
        #region EventHandler
        /// <summary>
        /// Added to the default module under the entity name change key and removed in Dispose; it
        /// returns null and changes nothing in the panel.
        /// </summary>
        private static EventArgs OnEntityNameChanged(object key, object sender, EventArgs e)
        {
            return null;
        }

        /// <summary>
        /// Rebuilds all menu states and raises the item state change, then returns null to the
        /// module registry.
        /// </summary>
        private EventArgs OnLineStatus(object key, object sender, EventArgs e) {
            _SetButtons(true);
            return null;
        }
        #endregion
    }
}
