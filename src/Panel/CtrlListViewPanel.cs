/*
 * Defines the panel side of a record list: the ribbon command tags, the host and panel interfaces,
 * a set of menu flags and a base panel that subclasses fill in through virtual hooks. LoadItems
 * stores the parent on the list, asks _LoadItems for records, wraps each one in a bind item
 * carrying the comparer, hands them to the list and then calls _SetButtons. When the list reports
 * a selection change, the panel refreshes its buttons and passes the selection to its IMultiPanel
 * host. A drag starts only when _DragItem returns data.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Framework.Main.BusinessPanel;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Framework.Main.BusinessPanel
{
    /// <summary>The commands a panel offers to its parent's ribbon, tagged on its menu buttons.</summary>
    public enum ItemButtonType
    {
        /// <summary>
        /// Members are numbered implicitly in declaration order (NewUser 0, OpenUser 1, …), so
        /// inserting or reordering members renumbers every member after the change.
        /// </summary>
        NewUser, OpenUser, RemoveUser, AddNewUser, CopyToClipboardUser,
        NewCompany, OpenCompany, RemoveCompany, AddNewCompany, CopyToClipboardCompany,
        NewContact, OpenContact, RemoveContact, AddNewContact, CopyToClipboardContact,
        NewProject, OpenProject, RemoveProject, AddNewProject, CopyToClipboardProject,
        DefaultAction, Settings, SendSMS, NewSMS, Document, NewDocument, Reports, BulkEmail, BulkSMS, MakeCall,
        NewAppointment, ShareAppointment, NewNote, NewRoster, AddToRoster, NewOpportunity, NewTask, NewTaskLine,
        NewEstimate, NewInvoice, NewWaybill, NewTicket, ExportAll, AllView, AllViewSecondary, SendBirthdayAlarm,
        Filter, Search, RefreshView, OpenInternetContactWebsite, GoogleMap, Comment,
    }
}

namespace PELDEBEX.Client.Entity
{
    /// <summary>The host's container of panels: it hears of their selection and button states.</summary>
    public interface IMultiPanel
    {
        /// <summary>
        /// Called by the panel only after it has refreshed its own buttons for the new selection.
        /// </summary>
        void OnSelectedEntitiesChanged(ISinglePanel panel, IList<IEntityItem> entities);
        /// <summary>
        /// Reached through RaiseItemStateChanged, which passes the panel and the states on
        /// unchanged.
        /// </summary>
        void OnItemStateChanged(ISinglePanel panel, IDictionary<ItemButtonType, bool> states);
    }

    /// <summary>One panel of records, as the actions and the parent see it.</summary>
    public interface ISinglePanel
    {
        EntityType PanelEntityType { get; }
        IEntityItem ParentEntity { get; }
        EntityRelationType ParentRelation { get; }
        IList<IEntityItem> SelectedEntities { get; }
        /// <summary>A click from the parent's ribbon on the command with this tag.</summary>
        void ClickItem(object itemTag);
    }

    /// <summary>Which menu entries a panel offers; set by the subclass.</summary>
    public class PanelMenus
    {
        /// <summary>
        /// Every flag starts false, so a panel offers only the entries its subclass switches on.
        /// </summary>
        public bool Add { get; set; }
        public bool Edit { get; set; }
        public bool Delete { get; set; }
        public bool Copy { get; set; }
        public bool Cut { get; set; }
        public bool Paste { get; set; }
        public bool CopyEmailAddress { get; set; }
        public bool CopyDetails { get; set; }
        public bool PrintDetails { get; set; }
        public bool EnableDisable { get; set; }
        public bool ShowSummary { get; set; }
        public bool ShowDisabled { get; set; }
        public bool NewEmail { get; set; }
        public bool NewSMS { get; set; }
        public bool NewLetter { get; set; }
        public bool NewBulkEmail { get; set; }
        public bool NewBulkSMS { get; set; }
        public bool NewPhoneCall { get; set; }
        public bool NewAppointment { get; set; }
        public bool NewNote { get; set; }
        public bool NewRoster { get; set; }
        public bool AddRosterMember { get; set; }
        public bool NewOpportunity { get; set; }
        public bool NewTask { get; set; }
        public bool NewTaskWorkflow { get; set; }
        public bool NewEstimate { get; set; }
        public bool NewInvoice { get; set; }
        public bool NewTicket { get; set; }
        public bool ShowMap { get; set; }
        public bool ShowWebsite { get; set; }
        public bool Facebook { get; set; }
        public bool Twitter { get; set; }
        public bool LinkedIn { get; set; }
        public bool BulkEmailAnalytics { get; set; }
        public bool MergeDuplicates { get; set; }
        public bool CheckDuplicates { get; set; }
        public bool AddToProject { get; set; }
        public bool EditPercentComplete { get; set; }
        public bool EditStatus { get; set; }
        public bool ShowBirthday { get; set; }
    }

    /// <summary>
    /// Base of the record list panels: owns a docked CtrlListView, loads it for a parent record
    /// through _LoadItems, updates the buttons on selection changes, starts drags through
    /// _DragItem and tells the parent of selection and button states.
    /// </summary>
    public class CtrlListViewPanel : XtraUserControl, ISinglePanel
    {
        /// <summary>
        /// Mirrors the list's own flag; it is changed only through IsShowDisabled.
        /// </summary>
        private bool isShowDisabled;

        public CtrlListViewPanel(IMultiPanel parent)
        {
            EntityPanel = parent;
            // The list gets this panel so its open and delete events can carry it; Fill docking
            // makes it cover the whole panel.
            CtrlListView = new CtrlListView(this) { Dock = DockStyle.Fill };
            Controls.Add(CtrlListView);
            // Every selection change the list reports, including those Refill raises when it drops
            // selected rows, runs RaiseSelectedEntitiesChanged.
            CtrlListView.SelectedEntitiesChanged += (sender, e) => RaiseSelectedEntitiesChanged();
            CtrlListView.ItemDrag += OnItemDrag;
        }

        /// <summary>The host's events; the name hides Component.Events, which the panels do not use.</summary>
        protected static new Events Events => Events.Instance;

        /// <summary>
        /// May be null; the Raise methods then tell no one.
        /// </summary>
        public IMultiPanel EntityPanel { get; }
        public CtrlListView CtrlListView { get; }
        /// <summary>The record type listed; the subclass overrides it.</summary>
        public virtual EntityType PanelEntityType => EntityType.None;
        public PanelMenus PanelMenus { get; } = new PanelMenus();
        public IEntityItem ParentEntity => CtrlListView.ParentEntity;
        public EntityRelationType ParentRelation => CtrlListView.ParentRelation;
        /// <summary>
        /// Built afresh from the selected rows on each read, so callers may keep or change the list
        /// they get.
        /// </summary>
        public IList<IEntityItem> SelectedEntities => CtrlListView.SelectedEntities;
        public bool IfVisible => Visible;

        public bool IsShowDisabled
        {
            get => isShowDisabled;
            // The value is always stored and passed on, but the list refills only when the value
            // differs from its own flag.
            set
            {
                isShowDisabled = value;
                CtrlListView.ShowDisabled(value);
            }
        }

        /// <summary>Lists the parent's records.</summary>
        public void LoadItems(IEntityItem parentEntity, EntityRelationType parentRelation)
        {
            // The parent is set before _LoadItems runs, so a subclass that reads ParentEntity
            // during the load sees the new one.
            CtrlListView.ParentEntity = parentEntity;
            CtrlListView.ParentRelation = parentRelation;
            // The base _LoadItems returns null, which gives an empty list.
            var items = _LoadItems(parentEntity, parentRelation) ?? new List<IEntityItem>();
            var comparer = _GetEntityComparer();
            // The Select is lazy: SetItems enumerates it after clearing the old rows, so the bind
            // items are created then. Each row's text is set twice, first from Name while the
            // comparer is still null and then from the comparer.
            CtrlListView.SetItems(items.Select(item =>
            {
                var bindItem = _NewBindItem();
                bindItem.EntityItem = item;
                bindItem.EntityComparer = comparer;
                return bindItem;
            }), comparer);
            // Runs even when Refill raised no selection change; when Refill did raise one, the
            // buttons are set twice.
            _SetButtons(true);
        }

        public void ClickItem(object itemTag) => _ClickItem(itemTag);

        public virtual IList<IEntityItem> _LoadItems(IEntityItem parentEntity, EntityRelationType parentRelation) => null;

        public virtual void _SetButtons(bool ifRaiseEvent)
        {
        }

        /// <summary>
        /// Returning null, as the base does, means OnItemDrag starts no drag.
        /// </summary>
        public virtual DataObject _DragItem(object sender, ItemDragEventArgs e) => null;

        protected virtual void _RaiseItemStateChanged()
        {
        }

        protected virtual void _ClickItem(object itemTag)
        {
        }

        protected virtual EntityComparer _GetEntityComparer() => DisplaySort.GetEntityComparer(PanelEntityType);

        /// <summary>
        /// An override must return a ListViewItem, because the list casts each bind item to one and
        /// a different type throws.
        /// </summary>
        protected virtual IListViewBindItem _NewBindItem() => new ListViewBindItem();

        protected void RaiseItemStateChanged(ISinglePanel panel, Dictionary<ItemButtonType, bool> states)
        {
            EntityPanel?.OnItemStateChanged(panel, states);
        }

        protected void RaiseSelectedEntitiesChanged()
        {
            // The buttons are refreshed before the host hears of the new selection.
            _SetButtons(true);
            EntityPanel?.OnSelectedEntitiesChanged(this, SelectedEntities);
        }

        private void OnItemDrag(object sender, ItemDragEventArgs e)
        {
            var data = _DragItem(sender, e);
            // Move, Copy and Link are all allowed; the drop target picks the effect.
            if (data != null)
                CtrlListView.DoDragDrop(data, DragDropEffects.Move | DragDropEffects.Copy | DragDropEffects.Link);
        }
    }

    /// <summary>Base of the record tree panels.</summary>
    public class CtrlTreeViewPanel : XtraUserControl
    {
    }
}
