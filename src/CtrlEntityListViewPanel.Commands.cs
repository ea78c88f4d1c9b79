/*
 * Handles the commands of a generic entity list panel: drag-and-drop paste and move, item loading,
 * ribbon button state and clicks, clipboard copy, cut and paste, printing, plain-text copy, and
 * sort and display options. Drops are passed to a named paste action. Clipboard operations wrap
 * cloned selected entities and their parent in an EntityDragItem, and pasting hands the current
 * selection to the DragDrop Facade. Printing and text copy both run a PrintWorker in the
 * background and marshal its result back to the UI thread. Sort and display settings live on the
 * shared entity comparer, which saves them through SaveConfig and then re-sorts or refreshes the
 * list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraBars;

using Microsoft.Extensions.Logging;

using PELDEBEX.Client.DragDrop;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Framework.Common;
using PELDEBEX.Client.Framework.DragDrop;
using PELDEBEX.Client.Framework.Main.BusinessPanel;
using PELDEBEX.Client.Framework.Main.BusinessPanel.DragItems;
using PELDEBEX.Client.Framework.Windows.DragItems;
using PELDEBEX.Client.Global;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.Client.Config;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Entity {
    public partial class CtrlEntityListViewPanel<T> : CtrlListViewPanel where T : IEntityItem {

        #region "Drag Drop Tools"
        /// <summary>
        /// Drop into the sheet
        /// </summary>
        private void OnDragDropPaste(object e, IDragParam m) {
            // The parameter must be a ListViewParam, and this cast happens before the dragged
            // object is checked. The destination is null when the drop lands on no item.
            PELDEBEX.ServerCluster.Object.Entity destEntity = ((ListViewParam)m).DestItem?.Entity;
            // Only drags of SMSMainListView items are handled; any other dragged object is
            // ignored.
            if (!(e is DragItem<SMSMainListView> dragItem)) {
                return;
            }
            // The paste is delegated to the action registered under this name for MODULE_NAME, and
            // the drag item keeps whatever DragDropAction it already carries.
            Actions.PerformAction("MenuEvent_CategoryText_ItemClickPaste", MODULE_NAME, this,
                                  new PasteEventArgs<SMSMainListView>(dragItem, destEntity));
        }

        private void OnDragDropMove(object e, IDragParam m) {
            PELDEBEX.ServerCluster.Object.Entity destEntity = ((ListViewParam)m).DestItem?.Entity;
            if (!(e is DragItem<SMSMainListView> dragItem)) {
                return;
            }
            // This is the only difference from OnDragDropPaste: the drag item is marked Cut before
            // the same paste action runs, so the action receives a cut instead of the item's
            // original action.
            dragItem.DragDropAction = DragDropAction.Cut;
            Actions.PerformAction("MenuEvent_CategoryText_ItemClickPaste", MODULE_NAME, this,
                                  new PasteEventArgs<SMSMainListView>(dragItem, destEntity));
        }

        /// <summary>
        /// By default every drop is refused; derived panels override this to allow effects for
        /// particular drop objects and targets.
        /// </summary>
        protected virtual DragDropEffects _GetDropEffect(object dropObj, IEntityItem destItem) {
            return DragDropEffects.None;
        }
        #endregion

        #region "Data Loader"
        /// <summary>
        /// Derived panels override this to fetch the related entities of type T for the given item;
        /// the base returns null.
        /// </summary>
        protected virtual IList<T> _LoadEntities(IEntityItem entityItem, EntityRelationType relationType) {
            return null;
        }

        /// <summary>
        ///     Load the items from database
        ///     <para>parentEntity</para>
        ///     <para>parentRelation</para>
        /// </summary>
        /// <param name="parentEntity">父节点</param>
        /// <param name="parentRelation"> 父节点之间的关系</param>
        public override IList<IEntityItem> _LoadItems(IEntityItem parentEntity, EntityRelationType parentRelation) {
            // With no parent there is nothing to load, so null is returned rather than an empty
            // list.
            if (parentEntity == null) {
                return null;
            }

            // The using scope times the load and labels the measurement with the panel's entity
            // type.
            using (new MeasureExecutionTime(string.Format("Load Items for {0}", PanelEntityType))) {
                IList<T> entityItems = _LoadEntities(parentEntity, parentRelation);
                // Items are copied into a new list because IList<T> cannot be used as
                // IList<IEntityItem>, since IList is invariant.
                IList<IEntityItem> result = new List<IEntityItem>();
                foreach (T entityItem in entityItems) {
                    result.Add(entityItem);
                }

                return result;
            }
        }
        #endregion

        /// <summary>
        /// Maps each button type to whether its button is shown with BarItemVisibility.Always. When
        /// several buttons share a tag, only the first in AllMenuButtons counts, because later
        /// duplicates are skipped.
        /// </summary>
        protected override void _RaiseItemStateChanged() {
            //display panelItem button in Ribbon
            var dList = new Dictionary<ItemButtonType, bool>();
            foreach (BarButtonItem item in AllMenuButtons) {
                // Every menu button's Tag is expected to hold an ItemButtonType; otherwise the
                // cast throws.
                var key = (ItemButtonType)item.Tag;
                if (!dList.ContainsKey(key)) {
                    dList.Add(key, item.Visibility == BarItemVisibility.Always);
                }
            }
            base.RaiseItemStateChanged(this, dList);
        }

        /// <summary>
        /// "New" commands for an entity type other than the panel's own go straight to
        /// ItemAction.AddItem. For example, NewTicket in a Document panel adds a Ticket, while
        /// NewTicket in a Ticket panel falls through to the button loop below.
        /// </summary>
        protected override void _ClickItem(object itemTag) {
            var tag = (ItemButtonType)itemTag;

            if (tag == ItemButtonType.NewTicket && EntityType.Ticket != PanelEntityType) {
                ItemAction.AddItem(this, EntityType.Ticket);
                return;
            }

            if (tag == ItemButtonType.NewOpportunity && EntityType.Opportunity != PanelEntityType) {
                ItemAction.AddItem(this, EntityType.Opportunity);
                return;
            }

            if (tag == ItemButtonType.NewSMS && PanelEntityType != EntityType.Action_SMS) {
                ItemAction.AddItem(this, EntityType.Action_SMS);
                return;
            }

            if (tag == ItemButtonType.NewDocument && EntityType.Document != PanelEntityType) {
                ItemAction.AddItem(this, EntityType.Document);
                return;
            }

            // The first button with a matching tag decides the outcome. If that button is not
            // fully visible the loop stops and nothing happens; otherwise its click handler runs
            // as if the button were pressed with no mouse button.
            foreach (BarButtonItem item in AllMenuButtons) {
                if ((ItemButtonType)item.Tag != tag) {
                    continue;
                }

                if (item.Visibility != BarItemVisibility.Always) {
                    break;
                }

                m_ItemClick(this, new ItemClickEventArgs(item, null, MouseButtons.None));
                return;
            }
        }

        #region "Copy & Paste & Cut"

        /// <summary>
        /// Pastes the clipboard's records onto the selection as links.
        /// </summary>
        private void PasteLink() {
            // The current selection is the paste target, and the clipboard content is always
            // dropped with Copy.
            var param = new ListViewParam(CtrlListView.SelectedEntities);
            PELDEBEX.Client.DragDrop.Facade.DoDropAction(CtrlListView, param, DragDropAction.Copy);
        }

        private void PasteFromClipboard() {
            var param = new ListViewParam(CtrlListView.SelectedEntities);
            // The clipboard content is read relative to the selected target entities.
            object obj = PELDEBEX.Client.DragDrop.Facade.GetClipBoardObject(CtrlListView, param);
            var file = obj as OleFileDragItem;
            var attach = obj as OutlookAttachmentDragItem;
            // Internal drag items keep their recorded mode, so an item placed by Cut() is dropped
            // with Cut. OLE files and Outlook attachments are forced to Copy, and anything else
            // uses DoDropAction's default action.
            if (obj is IDragItem dragItem) {
                if (dragItem.DragDropAction == DragDropAction.Cut) {
                    PELDEBEX.Client.DragDrop.Facade.DoDropAction(CtrlListView, param, DragDropAction.Cut);
                } else {
                    PELDEBEX.Client.DragDrop.Facade.DoDropAction(CtrlListView, param);
                }
            }
            else if (file != null || attach != null) {
                PELDEBEX.Client.DragDrop.Facade.DoDropAction(CtrlListView, param, DragDropAction.Copy);
            }
            else {
                PELDEBEX.Client.DragDrop.Facade.DoDropAction(CtrlListView, param);
            }
        }

        private void Cut() {
            // Without a parent entity nothing is placed on the clipboard.
            if (ParentEntity != null) {
                // The parent is cloned, and an action category is rewrapped as a
                // CategoryEntityItem so the drag item carries that type.
                IEntityItem entityParent = ParentEntity.Clone();
                if (ParentEntity.EntityType == EntityType.ActionCategory) {
                    entityParent = new CategoryEntityItem((CategoryItem)entityParent);
                }
                var entities = CtrlListView.SelectedEntities.Select(entity => entity.Clone()).ToList();
                // The drag item records the panel's entity type, the cloned selection, the parent
                // and its relation. It is marked Cut, so PasteFromClipboard later passes Cut to
                // DoDropAction.
                var entityDragItem = new EntityDragItem(PanelEntityType, entities, entityParent, ParentRelation, DragDropAction.Cut);
                var obj = new DataObject();
                obj.SetData(entityDragItem);
                // Passing true keeps the data on the clipboard after the application exits.
                Clipboard.SetDataObject(obj, true);
            }
        }
        #endregion

        private void PrintSelected() {
            // The worker runs in the background, so its completion and exception handlers are
            // attached before BeginRun starts it.
            var entities = CtrlListView.SelectedEntities.Select(entity => entity.Clone()).ToList();
            var print = new PrintWorker();
            print.WorkerCompleted += OnPrintCompleted;
            print.WorkerException += OnPrintException;
            print.BeginRun(entities, true, false, Global.Global.FrmMain);
        }

        private void OnPrintException(object sender, Exception e) {
            logger.LogError(e, "CtrlEntityListViewPanel.Print_WorkerException");
        }

        /// <summary>
        /// A null or empty result is ignored. Otherwise, if the call arrives off the UI thread, the
        /// delegate is created once, cached in printDelegate, and invoked to show the dialog on the
        /// UI thread.
        /// </summary>
        private void OnPrintCompleted(object sender, bool result, string rst) {
            if (string.IsNullOrEmpty(rst))
                return;
            if (InvokeRequired) {
                if (printDelegate == null) {
                    printDelegate = new PrintEntityHandler(ShowPrintForm);
                }
                Invoke(printDelegate, rst);
                return;
            }
            ShowPrintForm(rst);
        }

        /// <summary>
        /// The dialog is owned by this panel and disposed after it closes; any failure is logged
        /// instead of being thrown.
        /// </summary>
        private void ShowPrintForm(string file) {
            try {
                using (var form = new FrmPrintEntity(file)) {
                    _ = form.ShowDialog(this);
                }
            } catch (Exception e) {
                logger.LogError(e, "CtrlEntityListViewPanel._printEntity");
            }
        }

        /// <summary>
        /// 以文本格式复制
        /// </summary>
        private void CopyPlainText() {
            // This runs the same PrintWorker with the same arguments as printing; only the
            // completion handler differs, turning the produced HTML into text.
            var entities = CtrlListView.SelectedEntities.Select(entity => entity.Clone()).ToList();
            var print = new PrintWorker();
            print.WorkerCompleted += OnCopyTextCompleted;
            print.WorkerException += OnCopyTextException;
            print.BeginRun(entities, true, false, Global.Global.FrmMain);
        }

        private void OnCopyTextException(object sender, Exception e) {
            logger.LogError(e, "CtrlEntityListViewPanel.CopyText_WorkerException");
        }

        private void OnCopyTextCompleted(object sender, bool result, string rst) {
            if (string.IsNullOrEmpty(rst)) {
                return;
            }
            // The result is marshalled to the UI thread through the cached copyTextDelegate,
            // because clipboard access belongs on that thread.
            if (InvokeRequired) {
                if (copyTextDelegate == null) {
                    copyTextDelegate = new CopyTextHandler(CopyTextToClipboard);
                }
                Invoke(copyTextDelegate, rst);
                return;
            }
            CopyTextToClipboard(rst);
        }

        private void CopyTextToClipboard(string html) {
            try {
                // This overload retries up to 5 times, 200 ms apart, if another process holds the
                // clipboard. Only the inner text of the HTML is stored.
                Clipboard.SetDataObject(HtmlUtils.GetInnerText(html), true, 5, 200);
            } catch (Exception e) {
                logger.LogError(e, "CtrlEntityListViewPanel._printTextCopy");
            }
        }

        /// <summary>
        /// 拷贝(复制)
        /// </summary>
        private void Copy() {
            // Works like Cut but tags the item Copy; here the category check is made on the clone.
            if (ParentEntity != null) {
                IEntityItem entityParent = ParentEntity.Clone();
                if (entityParent.EntityType == EntityType.ActionCategory) {
                    entityParent = new CategoryEntityItem((CategoryItem)entityParent);
                }
                var entities = CtrlListView.SelectedEntities.Select(entity => entity.Clone()).ToList();
                var entityDragItem = new EntityDragItem(PanelEntityType, entities, entityParent, ParentRelation, DragDropAction.Copy);
                var obj = new DataObject();
                obj.SetData(entityDragItem);
                Clipboard.SetDataObject(obj, true);
            }
        }

        /// <summary>
        /// Updates the comparer, releases all eight sort buttons, then presses only the one that
        /// matches the column and order. For example, CreateTime with Descending presses only
        /// CreateTimeSortDescButton, and SortOrder.None leaves them all released. Finally it
        /// re-sorts, keeps the focused item visible and saves the settings.
        /// </summary>
        private void ApplySortOrder(SortOrder sortOrder, SortOptions sortColumn) {
            _GetEntityComparer().SortOptions = sortColumn;
            _GetEntityComparer().SortOrder = sortOrder;

            m_mnuSortAsc.Down = false;
            m_mnuSortDsc.Down = false;
            CreateTimeSortAscButton.Down = false;
            CreateTimeSortDescButton.Down = false;
            ModifyTimeSortAscButton.Down = false;
            ModifyTimeSortDescButton.Down = false;
            LastContactTimeSortAscButton.Down = false;
            LastContactTimeSortDescButton.Down = false;

            if (sortColumn == SortOptions.Name) {
                if (sortOrder == SortOrder.Ascending) {
                    m_mnuSortAsc.Down = true;
                } else if (sortOrder == SortOrder.Descending) {
                    m_mnuSortDsc.Down = true;
                }
            }

            if (sortColumn == SortOptions.CreateTime) {
                if (sortOrder == SortOrder.Ascending) {
                    CreateTimeSortAscButton.Down = true;
                } else if (sortOrder == SortOrder.Descending) {
                    CreateTimeSortDescButton.Down = true;
                }
            }

            if (sortColumn == SortOptions.ModifyTime) {
                if (sortOrder == SortOrder.Ascending) {
                    ModifyTimeSortAscButton.Down = true;
                } else if (sortOrder == SortOrder.Descending) {
                    ModifyTimeSortDescButton.Down = true;
                }
            }

            if (sortColumn == SortOptions.LastContactTime) {
                if (sortOrder == SortOrder.Ascending) {
                    LastContactTimeSortAscButton.Down = true;
                } else if (sortOrder == SortOrder.Descending) {
                    LastContactTimeSortDescButton.Down = true;
                }
            }

            CtrlListView.SortAndResetPrevSelectedIndices();
            CtrlListView.FocusedItem?.EnsureVisible();
            _GetEntityComparer().SaveConfig();
        }

        private void SetSortByType(bool isSortByEntityType) {
            // The setting is saved before the list is re-sorted, and the two buttons are kept
            // mutually exclusive.
            _GetEntityComparer().SortByType = isSortByEntityType;
            _GetEntityComparer().SaveConfig();

            if (isSortByEntityType) {
                m_mnuSortType.Down = true;
                m_mnuSortName.Down = false;
            } else {
                m_mnuSortType.Down = false;
                m_mnuSortName.Down = true;
            }

            CtrlListView.SortAndResetPrevSelectedIndices();
            CtrlListView.FocusedItem?.EnsureVisible();
        }

        /// <summary>
        /// Sets the display option and presses its one-line or multi-line button.
        /// </summary>
        private void ApplyDisplayOptions(TextDisplayOptions value) {
            // When sorting by name, the list is re-sorted and the focused item kept visible. For
            // any other sort column, only the displayed text is refreshed.
            _GetEntityComparer().DisplayOptions = value;

            if (value == TextDisplayOptions.OneLine) {
                OneLineDisplayButton.Down = true;
                MultipleLineDisplayButton.Down = false;
            } else if (value == TextDisplayOptions.MultipleLine) {
                OneLineDisplayButton.Down = false;
                MultipleLineDisplayButton.Down = true;
            }

            if (_GetEntityComparer().SortOptions == SortOptions.Name) {
                CtrlListView.SortAndResetPrevSelectedIndices();
                CtrlListView.FocusedItem?.EnsureVisible();
            } else {
                CtrlListView.ChangeDisplayText();
            }

            _GetEntityComparer().SaveConfig();
        }

        private void ApplyShowType() {
            // The flag is read from ShowTypeItem's pressed state, so this must run after the
            // button has toggled.
            _GetEntityComparer().ShowType = ShowTypeItem.Down;
            _GetEntityComparer().SaveConfig();
            CtrlListView.ChangeDisplayText();

        }

        #region "Display"

        /// <summary>
        /// 显示方式
        /// </summary>
        /// <param name="value"></param>
        private void SetDisplayOptions(TextDisplayOptions value) {
            // Sets and saves the option with the name and caption buttons, then
            // ApplyDisplayOptions sets the same value again, presses the one-line or multi-line
            // pair and saves again. Both button pairs therefore end up matching.
            _GetEntityComparer().DisplayOptions = value;

            if (value == TextDisplayOptions.OneLine) {
                DisplayNameButton.Down = true;
                DisplayCaptionButton.Down = false;
            } else if (value == TextDisplayOptions.MultipleLine) {
                DisplayNameButton.Down = false;
                DisplayCaptionButton.Down = true;
            }

            _GetEntityComparer().SaveConfig();
            ApplyDisplayOptions(value);
        }

        private void SetShowDisabledOptions(bool checkState) {
            // The flag is stored per panel entity type in DisplaySort.ShowDisabledOptions and
            // applied to the list, then the DisplaySort instance saves it.
            DisplaySort.ShowDisabledOptions[PanelEntityType] = checkState;
            CtrlListView.ShowDisabled(checkState);
            DisplaySort.InstanceOf().SaveConfig();
        }
        #endregion
    }
}
