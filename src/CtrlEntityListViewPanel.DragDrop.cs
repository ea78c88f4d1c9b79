/*
 * Handles paste and drag-and-drop into an entity list panel. It sets the paste menu's visibility
 * and captions from the selection, the clipboard contents and the user's permissions, and it
 * allows a drag-over effect only when the user holds create and relation rights. Each drop handler
 * takes its destination from the ListViewParam's DestItem and then calls EntityRelation to move or
 * link entities, runs a named action through Actions.PerformAction, or creates a document module,
 * runs a paste action on it and shows it. The move variants set the shared drag item's
 * DragDropAction to Move before dispatch, so one paste action receives a move request.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraTreeList.Nodes;

using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Base;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Framework.Common;
using PELDEBEX.Client.Framework.DragDrop;
using PELDEBEX.Client.Framework.Main.BusinessPanel;
using PELDEBEX.Client.Framework.Main.BusinessPanel.DragItems;
using PELDEBEX.Client.Framework.ResourceCollection;
using PELDEBEX.Client.Framework.Windows.DragItems;
using PELDEBEX.Client.Framework.Documents.DocumentDepot.EventArgs;
using PELDEBEX.Client.DragDrop;
using PELDEBEX.Client.Language;

using NewEmailEventArgs = PELDEBEX.Client.Framework.Email.Action.EventArgs.NewEmailEventArgs;
using NewCalendarEventArgs = PELDEBEX.Client.Framework.Calendar.Action.EventArgs.NewCalendarEventArgs;
using NewScanEventArgs = PELDEBEX.Client.Framework.Scan.LogPanel.EventArgs.NewScanEventArgs;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Document;
using PELDEBEX.ServerCluster.Module;
using Microsoft.Extensions.Logging.Abstractions;

namespace PELDEBEX.Client.Entity
{
    #region CtrlEntityListViewPanel
    public partial class CtrlEntityListViewPanel<T> : CtrlListViewPanel
        where T : IEntityItem
    {
        #region OnEventPaste
        /// <summary>
        /// Recomputes the paste and paste-link buttons and resyncs the show-disabled toggle. Paste
        /// visibility is set first and captions after. Paste-link visibility reads the paste
        /// button's final visibility, so that order must stay.
        /// </summary>
        private void RefreshPasteMenu(object sender, EventArgs e)
        {
            IList<IEntityItem> entityList = this.CtrlListView.SelectedEntities;

            // One ListViewParam goes to the paste-text lookup, the clipboard lookup and
            // _HidePaste, so all three see the same selection snapshot.
            var listViewParam = new ListViewParam(entityList);
            // A null paste text hides the paste button in every visibility branch below. When
            // there is no clipboard depot item, it also falls back to a generic caption.
            string pasteText = Facade.GetPasteText(this.CtrlListView, listViewParam);
            // This is null unless the clipboard holds a depot drag item.
            var item = GetClipboardDragItem(listViewParam);

            // The show-disabled flag is read from configuration per panel entity type, and the
            // toggle's pressed state is mirrored from it on each refresh.
            IsShowDisabled = Config.DisplaySort.ShowDisabledOptions[this.PanelEntityType];

            this.ShowDisabledButton.Down = IsShowDisabled;

            // With nothing selected inside a folder, pasting creates new entities. So this checks
            // the CREATE right for the panel entity type, owned by the logged-in user, rather than
            // relation rights.
            if (this.ParentEntity?.EntityType == EntityType.Folder && entityList.Count == 0)
            {
                this.PasteButton.Visibility = this.PanelMenus.Paste &&
                    !_HidePaste(this.CtrlListView, listViewParam) && pasteText != null &&
                    Access.Cache.Shared.PermissionDB.IsAuthorized(new OwnerEntity(PanelEntityType, Global.Global.LoginUserId),
                        AccessRight.CREATE) ? BarItemVisibility.Always : BarItemVisibility.Never;
            }
            else if (entityList.Count == 0)
            {
                // With nothing selected outside a folder, pasting attaches to the parent entity,
                // so ManageRelation on that parent is required.
                this.PasteButton.Visibility = this.PanelMenus.Paste &&
                    !_HidePaste(this.CtrlListView, listViewParam) && pasteText != null &&
                    Access.Cache.Shared.PermissionDB.IsAuthorized(this.ParentEntity,
                        AccessRight.ManageRelation) ? BarItemVisibility.Always : BarItemVisibility.Never;

            }
            else if (this.PanelEntityType == EntityType.Project)
            {
                // For selected projects, paste is suppressed when the clipboard holds emails
                // addressed to a client. Example: two emails with a client in one To list gives
                // true, and the button is hidden whatever the permissions.
                bool hasClientRecipient = false;
                var dragItem = Facade.GetDragItem(this.CtrlListView, listViewParam);
                if (dragItem != null)
                {
                    // Only email drag items are inspected. Any other drag item, or none, leaves
                    // the flag false and falls through to the normal checks.
                    var newEmailItem = dragItem as DragItem<NewEmailEventArgs>;
                    if (newEmailItem != null)
                    {
                        hasClientRecipient = newEmailItem.ListViews.Any(n => n.Recipient.ToItems.Any(c => Entity.Facade.IsClient(c)));
                    }
                }

                if (hasClientRecipient)
                {
                    this.PasteButton.Visibility = BarItemVisibility.Never;
                }
                else
                {
                    this.PasteButton.Visibility = this.PanelMenus.Paste &&
                        !_HidePaste(this.CtrlListView, listViewParam) &&
                        pasteText != null && Access.Cache.Shared.PermissionDB.IsAuthorized(CtrlListView.SelectedEntities,
                            AccessRight.ManageRelation) ? BarItemVisibility.Always : BarItemVisibility.Never;
                }
            }
            else
            {
                // Any other selection needs ManageRelation as judged by the permission cache for
                // the selected entities.
                this.PasteButton.Visibility = this.PanelMenus.Paste &&
                !_HidePaste(this.CtrlListView, listViewParam) && pasteText != null &&
                Access.Cache.Shared.PermissionDB.IsAuthorized(this.CtrlListView.SelectedEntities,
                    AccessRight.ManageRelation) ? BarItemVisibility.Always : BarItemVisibility.Never;
            }

            // With no depot item, the caption is the paste text, or the generic tooltip string
            // when that is null. Otherwise a prefix chosen by the drag action is joined to the
            // paste text with " <".
            if (item == null)
            {
                this.PasteButton.Caption = pasteText ?? LanguageService.GetString("PasteEntityToolTip");
            }
            else if (item.DragDropAction == DragDropAction.Move)
            {
                this.PasteButton.Caption = LanguageService.GetString("PasteAndLink") + " <" + pasteText;
            }
            else
            {
                this.PasteButton.Caption = LanguageService.GetString("EntityPaste") + " <" + pasteText;
            }

            // Paste link needs a visible paste button and a depot item whose action includes Copy.
            // Example: Move|Copy shows it, while Move alone or no depot item hides it.
            this.PasteLinkButton.Visibility = this.PasteButton.Visibility == BarItemVisibility.Always &&
                item != null && (item.DragDropAction & DragDropAction.Copy) > 0 ? BarItemVisibility.Always : BarItemVisibility.Never;

            // The caption is set even while hidden, so it is current when a later refresh shows
            // the button.
            this.PasteLinkButton.Caption = LanguageService.GetString("PasteLink") + " <" + pasteText;
        }
        #endregion OnEventPaste

        /// <summary>
        /// The "as" cast yields null for any other clipboard object, which the caption and
        /// paste-link logic treat as no clipboard item.
        /// </summary>
        private DragItem<DepotItem> GetClipboardDragItem(IDragParam e)
        {
            return Facade.GetClipBoardObject(this.CtrlListView, e) as DragItem<DepotItem>;
        }

        /// <summary>
        /// A hook for subclasses: returning true hides the paste button whatever the permissions.
        /// This base version never hides it.
        /// </summary>
        protected virtual bool _HidePaste(CtrlListView pasteControl, ListViewParam param)
        {
            return false;
        }

        #region ODragOver
        /// <summary>
        /// Returns None unless the user holds the combined create and relation rights for the panel
        /// entity type. Otherwise _GetDropEffect decides the effect from the destination item. The
        /// param must be a ListViewParam or the cast throws.
        /// </summary>
        private DragDropEffects GetDragDropEffect(object drgEvent, IDragParam param)
        {
            if (Access.Cache.Shared.PermissionDB.IsAuthorized(new OwnerEntity(this.PanelEntityType, Global.Global.LoginUserId),
                AccessRight.CREATE | AccessRight.ManageRelation) == false)
            {
                return DragDropEffects.None;
            }

            var entity = ((ListViewParam)param).DestItem;
            return _GetDropEffect(drgEvent, entity);
        }
        #endregion

        #region ODragDrop
        /// <summary>
        /// Moves or links the dragged entities under the destination item. The EntityRelation call
        /// is chosen from the drag action, the Shift key and the source and dragged entity types.
        /// </summary>
        private void HandleEntityDrop(object drgEvent, IDragParam param)
        {
            var dtgItem = (EntityDragItem)drgEvent;

            var entity = ((ListViewParam)param).DestItem;

            var entities = dtgItem.Entities;
            // Because && binds tighter than ||, an exact Move always moves, while a drag merely
            // allowing Move moves only when Shift alone is held. Example: Move|Copy without Shift
            // goes to the link branch, and with Shift it moves. Shift with Ctrl does not equal
            // Keys.Shift, so it links.
            if (dtgItem.DragDropAction == DragDropAction.Move || Control.ModifierKeys == Keys.Shift && (dtgItem.DragDropAction & DragDropAction.Move) > 0)
            {
                // Companies and contacts dragged out of a project use the project-specific move.
                if (dtgItem.SrcEntity.EntityType == EntityType.Project &&
                    (dtgItem.EntityType == EntityType.Company || dtgItem.EntityType == EntityType.Contact))
                {
                    EntityRelation.MoveEntityFromProject(this, entities, dtgItem.ParentEntityItem, entity,
                        dtgItem.ParentRelation);
                    // This return keeps the generic move below from also running.
                    return;
                }
                if (dtgItem.EntityType == EntityType.Project)
                {
                    // Projects have their own move routine, and the return again skips the generic
                    // MoveEntity.
                    EntityRelation.MoveProjectToEntity(this, entities, dtgItem.ParentEntityItem, entity, dtgItem.ParentRelation);
                    return;
                }
                //执行移动实体
                EntityRelation.MoveEntity(this, entities, dtgItem.ParentEntityItem, entity, dtgItem.ParentRelation);
            }
            else if ((dtgItem.DragDropAction & DragDropAction.Copy) > 0)
            {
                //执行插入链接
                EntityRelation.InsertEntityLinks(this, entities, entity);
            }
        }
        #endregion

        #region OCtrlDrop_OnCtrlDropLog
        /// <summary>
        /// The log, task, schedule and file drops differ only in the document-module action name
        /// they pass on.
        /// </summary>
        private void HandleDocumentLogDrop(object drgEvent, IDragParam param)
        {
            PerformDropModuleAction(Actions.EventPasteLog, drgEvent, param);
        }
        #endregion

        #region OCtrlDrop_OnCtrlDropTask
        private void HandleDocumentTaskDrop(object drgEvent, IDragParam param)
        {
            PerformDropModuleAction(Actions.EventPasteTask, drgEvent, param);
        }
        #endregion

        #region OCtrlDrop_OnCtrlDropSchedule
        private void HandleDocumentScheduleDrop(object drgEvent, IDragParam param)
        {
            PerformDropModuleAction(Actions.EventPasteSchedule, drgEvent, param);
        }
        #endregion

        #region OCtrlDrop_OnCtrlDropScan
        /// <summary>
        /// File drops use the same scan paste action as HandleScanDrop, but pass the raw drag
        /// object without a type cast.
        /// </summary>
        private void HandleFileDrop(object drgEvent, IDragParam param)
        {
            PerformDropModuleAction(Actions.EventPasteScan, drgEvent, param);
        }
        #endregion

        #region OCtrlDropIcon
        /// <summary>
        /// Creates a fresh document module for each drop and runs the named action with the drag
        /// object and destination, with no folder and no tree node. Only after that does it show
        /// the module over the main form.
        /// </summary>
        private void PerformDropModuleAction(string actionName, object drgEvent, IDragParam param)
        {
            var entity = ((ListViewParam)param).DestItem;

            var frmModule = ModuleInfoCollection.InstanceOf()[ResourceItem.Document.Key].CreateModule();

            // A null destination gives a null name through the null-conditional, so the args can
            // still be built with no target.
            var e = new AssociateEventArgs(drgEvent, entity, entity?.Name, (FolderShort)null, (TreeListNode)null);
            frmModule.PerformAction(actionName, this, e);

            frmModule.ShowUI(true, Global.Global.FrmMain, true);
        }
        #endregion

        #region OCtrlDrop_OnCtrlDropProjectLog
        private void HandleEmailDrop(object drgEvent, IDragParam param)
        {
            var entity = ((ListViewParam)param).DestItem;
            // The cast throws if the drop is not an email drag item.
            var dragItem = (DragItem<NewEmailEventArgs>)drgEvent;
            // An exact Move sends the whole drag item to the email paste action as a move. Any
            // other action links the dragged email list views to the destination. Both paths read
            // the list view's parent entity type, so ParentEntity must be non-null.
            if (dragItem.DragDropAction == DragDropAction.Move)
            {
                Actions.PerformAction(Actions.EventPasteEmail, "NewEmailEventArgs", this,
                new Framework.Base.MoveEventArgs(EntityPanel, dragItem, PanelEntityType, entity, this.CtrlListView.ParentEntity.EntityType, this.CtrlListView.ParentEntity));
                return;
            }
            var emails = dragItem.ListViews;
            Actions.PerformAction(Actions.EventPasteProjectEmail, "NewProjectEmailEventArgs", this,
                new Framework.Email.Action.EventArgs.AssociateEventArgs(EntityPanel,  emails, PanelEntityType, entity, this.CtrlListView.ParentEntity.EntityType, this.CtrlListView.ParentEntity));
        }

        private void HandleEmailMoveDrop(object drgEvent, IDragParam param)
        {
            var entity = ((ListViewParam)param).DestItem;
            var dragItem = (DragItem<NewEmailEventArgs>)drgEvent;
            // Forcing Move on the shared drag item makes the email paste action treat it as a move
            // whatever the drag started with. The change stays on the item after the call.
            dragItem.DragDropAction = DragDropAction.Move;
            Actions.PerformAction(Actions.EventPasteEmail, "NewEmailEventArgs", this,
            new Framework.Base.MoveEventArgs(EntityPanel, dragItem, PanelEntityType, entity, this.CtrlListView.ParentEntity.EntityType, this.CtrlListView.ParentEntity));
        }
        #endregion

        #region OCtrlDrop_OnCtrlDropProjectCalendar
        /// <summary>
        /// The calendar counterpart of HandleEmailDrop, with the same split on an exact Move
        /// action.
        /// </summary>
        private void HandleCalendarDrop(object drgEvent, IDragParam param)
        {
            var entity = ((ListViewParam)param).DestItem;
            var dragItem = (DragItem<NewCalendarEventArgs>)drgEvent;
            if (dragItem.DragDropAction == DragDropAction.Move)
            {
                Actions.PerformAction(Actions.EventPasteCalendar, "NewCalendarEventArgs", this,
                new Framework.Base.MoveEventArgs(EntityPanel, dragItem, PanelEntityType, entity, this.CtrlListView.ParentEntity.EntityType, this.CtrlListView.ParentEntity));
            }
            else
            {
                var calendars = dragItem.ListViews;
                Actions.PerformAction(Actions.EventPasteProjectCalendar, "NewProjectCalendarEventArgs", this,
                    new Framework.Calendar.Action.EventArgs.AssociateEventArgs(EntityPanel, calendars, PanelEntityType, entity, this.CtrlListView.ParentEntity.EntityType, this.CtrlListView.ParentEntity));
            }
        }

        private void HandleCalendarMoveDrop(object drgEvent, IDragParam param)
        {
            var entity = ((ListViewParam)param).DestItem;
            var dragItem = (DragItem<NewCalendarEventArgs>)drgEvent;
            // Forces Move the same way as HandleEmailMoveDrop.
            dragItem.DragDropAction = DragDropAction.Move;

            Actions.PerformAction(Actions.EventPasteCalendar, "NewCalendarEventArgs", this,
                new Framework.Base.MoveEventArgs(EntityPanel, dragItem, PanelEntityType, entity, this.CtrlListView.ParentEntity.EntityType, this.CtrlListView.ParentEntity));
        }
        #endregion

        #region OCtrlDrop_OnCtrlDropProjectNote
        /// <summary>
        /// A note paste needs a record behind the destination item. With none, or with a drag item
        /// that is not a note drag, nothing happens.
        /// </summary>
        private void HandleNotePaste(object drgEvent, IDragParam param)
        {
            var entity = ((ListViewParam)param).DestItem?.Entity;
            if (entity == null)
            {
                return;
            }

            if (!(drgEvent is DragItem<NoteListView> dragItem))
            {
                return;
            }

            Actions.PerformAction(Actions.EventPasteProjectNote, "LoadFormNoteListView", this, new PasteEventArgs<NoteListView>(dragItem, entity));
        }
        #endregion

        #region OtrlDrop_OnCtrlDropCopyNote
        /// <summary>
        /// Runs the same checks as HandleNotePaste, then marks the drag item as Move so the same
        /// action performs a move.
        /// </summary>
        private void HandleNoteMovePaste(object drgEvent, IDragParam param)
        {
            var entity = ((ListViewParam)param).DestItem?.Entity;
            if (entity == null)
            {
                return;
            }

            if (!(drgEvent is DragItem<NoteListView> dragItem))
            {
                return;
            }

            dragItem.DragDropAction = DragDropAction.Move;

            Actions.PerformAction(Actions.EventPasteProjectNote, "LoadFormNoteListView", this, new PasteEventArgs<NoteListView>(dragItem, entity));
        }
        #endregion

        #region OCtrlDrop_OnCtrlDropProjectTask
        /// <summary>
        /// Unlike the note handlers, this does not check the destination record. A null entity goes
        /// into the paste args as is, and only the drag item's type is tested.
        /// </summary>
        private void HandleTaskPaste(object drgEvent, IDragParam param)
        {
            var entity = ((ListViewParam)param).DestItem?.Entity;
            if (!(drgEvent is DragItem<TaskListView> dragItem))
            {
                return;
            }

            Actions.PerformAction(Actions.EventPasteProjectTask, "LoadFormNoteListView", this, new PasteEventArgs<TaskListView>(dragItem, entity));
        }

        /// <summary>
        /// The move variant sets Move on the drag item before the same task paste action.
        /// </summary>
        private void HandleTaskMovePaste(object drgEvent, IDragParam param)
        {
            var entity = ((ListViewParam)param).DestItem?.Entity;
            if (!(drgEvent is DragItem<TaskListView> dragItem))
            {
                return;
            }

            dragItem.DragDropAction = DragDropAction.Move;

            Actions.PerformAction(Actions.EventPasteProjectTask, "LoadFormNoteListView", this, new PasteEventArgs<TaskListView>(dragItem, entity));
        }
        #endregion

        #region OCtrlDrop_OnCtrlDropProjectOpportunity
        /// <summary>
        /// Opportunity paste follows the task pattern: only the drag item type is tested, and the
        /// destination record may be null.
        /// </summary>
        private void HandleOpportunityPaste(object drgEvent, IDragParam param)
        {
            var entity = ((ListViewParam)param).DestItem?.Entity;
            if (!(drgEvent is DragItem<OpportunityListView> dragItem))
            {
                return;
            }

            Actions.PerformAction(Actions.EventPasteProjectOpportunity, "LoadFormNoteListView", this, new PasteEventArgs<OpportunityListView>(dragItem, entity));
        }

        private void HandleOpportunityMovePaste(object drgEvent, IDragParam param)
        {
            var entity = ((ListViewParam)param).DestItem?.Entity;
            if (!(drgEvent is DragItem<OpportunityListView> dragItem))
            {
                return;
            }
            dragItem.DragDropAction = DragDropAction.Move;

            Actions.PerformAction(Actions.EventPasteProjectOpportunity, "LoadFormNoteListView", this, new PasteEventArgs<OpportunityListView>(dragItem, entity));
        }
        #endregion

        #region OCtrlDrop_OnCtrlDropProjectPhone
        /// <summary>
        /// Phone paste follows the same pattern as the task and opportunity handlers.
        /// </summary>
        private void HandlePhonePaste(object drgEvent, IDragParam param)
        {
            var entity = ((ListViewParam)param).DestItem?.Entity;
            if (!(drgEvent is DragItem<PhoneListView> dragItem))
            {
                return;
            }

            Actions.PerformAction(Actions.EventPasteProjectPhone, "LoadFormNoteListView", this, new PasteEventArgs<PhoneListView>(dragItem, entity));
        }

        private void HandlePhoneMovePaste(object drgEvent, IDragParam param)
        {
            var entity = ((ListViewParam)param).DestItem?.Entity;
            if (!(drgEvent is DragItem<PhoneListView> dragItem))
            {
                return;
            }

            dragItem.DragDropAction = DragDropAction.Move;

            Actions.PerformAction(Actions.EventPasteProjectPhone, "LoadFormNoteListView", this, new PasteEventArgs<PhoneListView>(dragItem, entity));
        }
        #endregion

        #region OCtrlDrop_OnCtrlDropScan
        /// <summary>
        /// Works like PerformDropModuleAction with the scan action, but casts to a scan drag item
        /// first. A different drag type throws before any module is created.
        /// </summary>
        private void HandleScanDrop(object drgEvent, IDragParam param)
        {
            var entity = ((ListViewParam)param).DestItem;
            var dragItem = (DragItem<NewScanEventArgs>)drgEvent;

            var frmModule = ModuleInfoCollection.InstanceOf()[ResourceItem.Document.Key].CreateModule();

            var e = new AssociateEventArgs(dragItem, entity, entity?.Name, (FolderShort)null, (TreeListNode)null);
            frmModule.PerformAction(Actions.EventPasteScan, this, e);

            frmModule.ShowUI(true, Global.Global.FrmMain, true);
        }
        #endregion

        #region OCtrlDrop_OnCtrlDropUrl
        /// <summary>
        /// Opens the browse-website action with the destination record and the dropped text. A drag
        /// item that is not a UrlTextDragItem throws on the cast.
        /// </summary>
        private void HandleUrlTextDrop(object drgEvent, IDragParam param)
        {
            var entity = ((ListViewParam)param).DestItem;
            var dragItem = (UrlTextDragItem)drgEvent;

            // As with the other drops, a URL dropped where no destination item exists is handed on
            // with no record; the drag data is expected to be a string.
            LoadFormArgs e = new LoadFormArgs(entity?.Entity, (string)dragItem.Data);
            Actions.PerformAction(Actions.BrowseWebsite, "", this, e);
        }
        #endregion

        #region OCtrlDrop_OnCtrlDropProjectTicket
        /// <summary>
        /// Ticket paste mirrors the task pair, including passing a possibly null destination
        /// record.
        /// </summary>
        private void HandleTicketPaste(object drgEvent, IDragParam param)
        {
            var entity = ((ListViewParam)param).DestItem?.Entity;
            if (!(drgEvent is DragItem<TicketListView> dragItem))
            {
                return;
            }

            Actions.PerformAction(Actions.EventPasteProjectTicket, "LoadFormNoteListView", this, new PasteEventArgs<TicketListView>(dragItem, entity));
        }

        /// <summary>
        /// The move variant marks the drag item as Move before the same ticket paste action.
        /// </summary>
        private void HandleTicketMovePaste(object drgEvent, IDragParam param)
        {
            var entity = ((ListViewParam)param).DestItem?.Entity;
            if (!(drgEvent is DragItem<TicketListView> dragItem))
            {
                return;
            }

            dragItem.DragDropAction = DragDropAction.Move;

            Actions.PerformAction(Actions.EventPasteProjectTicket, "LoadFormNoteListView", this, new PasteEventArgs<TicketListView>(dragItem, entity));
        }


        #endregion
    }
    #endregion
}
