/*
 * Keeps a generic entity list panel in step with user commands and with cache and language events.
 * Menu clicks and open/delete requests act on the list view's current selection, usually cloning
 * items before use, and open forms or run workers. Cache events for item add, update and remove
 * and for link add and remove may arrive on other threads, so each handler moves the call to the
 * UI thread with a blocking Invoke. They then filter by PanelEntityType and by the list's
 * ParentEntity and ParentRelation before adding, updating or removing a row. Dispose detaches the
 * same handlers and the drop support.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Microsoft.Extensions.Logging;
using PELDEBEX.Client.Access.Cache;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.DragDrop;
using PELDEBEX.Client.Entity.Action;
using PELDEBEX.Client.Entity.ItemForm;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Global;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Entity;

public partial class CtrlEntityListViewPanel<T> : CtrlListViewPanel where T : IEntityItem
{
    /// <summary>
    /// Cleanup runs only for an explicit dispose; base.Dispose is still called on the finalizer
    /// path.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // A new delegate instance still detaches the handler, because delegate equality
            // compares target and method rather than instance identity.
            LanguageService.LanguageChanged -= new LanguageChangedDlg(OnLanguageChanged);
            Events.RemoveSupportedEvent(CompEvents.ADDSENDERASCONTACT, ADDCONTACTNAME, OnSenderAddedAsContact);
            EntityRelationEvents.NewLink -= new Access.Cache.LinkEventHandler(OnNewLink);
            EntityRelationEvents.RemoveLink -= new Access.Cache.LinkEventHandler(OnRemoveLink);
            EntityItemEvents.AddEntityItem -= new Access.Cache.AddEntityItemEventHandler(OnAddEntityItem);
            EntityItemEvents.UpdateEntityItem -= new Access.Cache.UpdateEntityItemEventHandler(OnUpdateEntityItem);
            EntityItemEvents.RemoveEntityItem -= new Access.Cache.RemoveEntityItemEventHandler(OnRemoveEntityItem);
            // Stops the list view from accepting drops once the panel is gone.
            Facade.RemoveSupportedDrop(base.CtrlListView);
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Dispatches on the identity of the clicked bar item, and the first match in the chain wins;
    /// an item that matches none of them does nothing.
    /// </summary>
    private void OnMenuItemClick(object sender, ItemClickEventArgs e)
    {
        if (e.Item == m_mnuSortAsc)
        {
            ApplySortOrder(SortOrder.Ascending, SortOptions.Name);
        }
        else if (e.Item == m_mnuSortDsc)
        {
            ApplySortOrder(SortOrder.Descending, SortOptions.Name);
        }
        else if (e.Item == CreateTimeSortAscButton)
        {
            ApplySortOrder(SortOrder.Ascending, SortOptions.CreateTime);
        }
        else if (e.Item == CreateTimeSortDescButton)
        {
            ApplySortOrder(SortOrder.Descending, SortOptions.CreateTime);
        }
        else if (e.Item == ModifyTimeSortAscButton)
        {
            ApplySortOrder(SortOrder.Ascending, SortOptions.ModifyTime);
        }
        else if (e.Item == ModifyTimeSortDescButton)
        {
            ApplySortOrder(SortOrder.Descending, SortOptions.ModifyTime);
        }
        else if (e.Item == LastContactTimeSortAscButton)
        {
            ApplySortOrder(SortOrder.Ascending, SortOptions.LastContactTime);
        }
        else if (e.Item == LastContactTimeSortDescButton)
        {
            ApplySortOrder(SortOrder.Descending, SortOptions.LastContactTime);
        }
        else if (e.Item == OneLineDisplayButton)
        {
            ApplyDisplayOptions(TextDisplayOptions.OneLine);
        }
        else if (e.Item == MultipleLineDisplayButton)
        {
            ApplyDisplayOptions(TextDisplayOptions.MultipleLine);
        }
        else if (e.Item == m_mnuSortType)
        {
            SetSortByType(true);
        }
        else if (e.Item == m_mnuSortName)
        {
            SetSortByType(false);
        }
        else if (e.Item == ShowTypeItem)
        {
            ApplyShowType();
        }
        else if (e.Item == DisplayNameButton)
        {
            SetDisplayOptions(TextDisplayOptions.OneLine);
        }
        else if (e.Item == DisplayCaptionButton)
        {
            SetDisplayOptions(TextDisplayOptions.MultipleLine);
        }
        else if (e.Item == CopyButton)
        {
            Copy();
        }
        else if (e.Item == CutItem)
        {
            Cut();
        }
        else if (e.Item == PasteButton)
        {
            PasteFromClipboard();
        }
        else if (e.Item == PasteLinkButton)
        {
            PasteLink();
        }
        else if (e.Item == CopyDetailsButton)
        {
            CopyPlainText();
        }
        else if (e.Item == PrintDetailsButton)
        {
            PrintSelected();
        }
        else if (e.Item == CopyEmailAddressButton)
        {
            ItemAction.CopyEmailAddress(this);
        }
        else if (e.Item == ShowDisabledButton)
        {
            // Flips the flag first, so SetShowDisabledOptions receives the new state.
            base.IsShowDisabled = !base.IsShowDisabled;
            SetShowDisabledOptions(base.IsShowDisabled);
        }
        else if (e.Item == SummaryButton)
        {
            ItemAction.ShowSummary(this);
        }
        else if (e.Item == AddToProjectItem)
        {
            ShareToProject();
        }
        else if (e.Item == EditStatusItem)
        {
            EditStatus();
        }
        else if (e.Item == EditPercentItem)
        {
            EditPercent();
        }
        else if (e.Item != BulkEmailAnalyticsButton)
        {
            if (e.Item == MergeButton)
            {
                ShowMergeForm();
                return;
            }
            if (e.Item == DuplicatesButton)
            {
                ShowDuplicateManager();
                return;
            }
            if (e.Item == BirthdayAlarmButton)
            {
                PerformImport();
            }
        }
    }

    private void PerformImport()
    {
        // Runs the action registered under these two keys, with this panel as the context and no
        // extra argument.
        Actions.PerformAction("IMPORT", "ITEM", this, null);
    }

    /// <summary>
    /// Opens the duplicate manager for entity type T, centred on the main window and owned by it,
    /// as a modeless form.
    /// </summary>
    private void ShowDuplicateManager()
    {
        Form form = new FrmDuplicateManagerFactory().CreateFrmDuplicateManager(typeof(T));
        // Centring example: main Left 100, Width 1000, form Width 400 gives (1000 - 400) / 2 + 100
        // = 400. Integer division drops a half pixel.
        form.Left = (Global.Global.FrmMain.Width - form.Width) / 2 + Global.Global.FrmMain.Left;
        form.Top = (Global.Global.FrmMain.Height - form.Height) / 2 + Global.Global.FrmMain.Top;
        form.Show(Global.Global.FrmMain);
    }

    private void ShowMergeForm()
    {
        // The whole selection, of any size, is handed to the merge form.
        IList<IEntityItem> list = base.CtrlListView.SelectedEntities;
        FrmMerge frmMerge = new FrmMerge();
        frmMerge.Left = (Global.Global.FrmMain.Width - frmMerge.Width) / 2 + Global.Global.FrmMain.Left;
        frmMerge.Top = (Global.Global.FrmMain.Height - frmMerge.Height) / 2 + Global.Global.FrmMain.Top;
        frmMerge.LoadMergeList(list);
        frmMerge.Show(Global.Global.FrmMain);
    }

    /// <summary>
    /// Opens the percent editor for a single selected project; any other selection or type returns
    /// silently.
    /// </summary>
    private void EditPercent()
    {
        IList<IEntityItem> list = base.CtrlListView.SelectedEntities;
        // A null selection or one that is not exactly one item stops here.
        if (list == null || list.Count != 1)
        {
            return;
        }
        IEntityItem entityItem = list[0].Clone();
        if (entityItem.EntityType != EntityType.Project)
        {
            return;
        }
        // The full project record is read from the cache by id; a project that is missing from the
        // cache ends the command.
        ProjectLong project = Access.Cache.Shared.ProjectDB.Read(entityItem.Id);
        if (project == null)
        {
            return;
        }
        using FrmEditPercent frmEditPercent = new FrmEditPercent(project.Project);
        if (frmEditPercent.ShowDialog() == DialogResult.OK)
        {
            // On OK, the same ProjectLong instance that was read is passed to Update, with this
            // panel as the sender.
            Access.Cache.Shared.ProjectDB.Update(this, project);
        }
    }

    /// <summary>
    /// Works like EditPercent, but the status form receives the whole ProjectLong rather than its
    /// Project part.
    /// </summary>
    private void EditStatus()
    {
        IList<IEntityItem> list = base.CtrlListView.SelectedEntities;
        if (list == null || list.Count != 1)
        {
            return;
        }
        IEntityItem entityItem = list[0].Clone();
        if (entityItem.EntityType != EntityType.Project)
        {
            return;
        }
        ProjectLong project = Access.Cache.Shared.ProjectDB.Read(entityItem.Id);
        if (project == null)
        {
            return;
        }
        using FrmEditStatus frmEditStatus = new FrmEditStatus(project);
        if (frmEditStatus.ShowDialog() == DialogResult.OK)
        {
            Access.Cache.Shared.ProjectDB.Update(this, project);
        }
    }

    private void ShareToProject()
    {
        // The entity type sent to the worker comes from the first selected item only. It falls
        // back to Document when nothing is selected.
        EntityType entityType = EntityType.Document;
        List<IEntityItem> list = base.CtrlListView.SelectedEntities.Select(item => item.Clone()).ToList();
        if (list.Count > 0)
        {
            entityType = list[0].EntityType;
        }
        string name = string.Empty;
        // The project dialog is pre-filled with a name only when exactly one item is selected;
        // otherwise it starts empty.
        if (list.Count == 1)
        {
            name = list[0].Name;
        }
        // The id is assigned only on the OK path; every other path returns first, so it is always
        // set when the worker runs.
        Guid id;
        using (FrmAddToProject frmAddToProject = new FrmAddToProject(name))
        {
            if (frmAddToProject.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            name = frmAddToProject.ProjectName;
            id = frmAddToProject.ProjectId;
        }
        // The worker receives the cloned items, not the live list entries.
        new ShareProjectWorker(id, name).Run(new ShareProjectArgs(list, entityType), true, false, Global.Global.FrmMain);
    }

    /// <summary>
    /// Reuses the Edit button's click path by sending a synthetic click. Nothing happens unless the
    /// button's visibility is exactly Always.
    /// </summary>
    private void OnOpenEntities(object sender, ISinglePanel panel, IList<IEntityItem> entityItems, IEntityItem entityItem, ItemType itemType, Item item)
    {
        if (EditButton.Visibility == BarItemVisibility.Always)
        {
            m_ItemClick(this, new ItemClickEventArgs(EditButton, null, MouseButtons.None));
        }
    }

    /// <summary>
    /// The same pattern as OnOpenEntities, routed through the Delete button.
    /// </summary>
    private void OnDeleteEntities(object sender, ISinglePanel panel, IList<IEntityItem> entityItems, IEntityItem entityItem, ItemType itemType, Item item)
    {
        if (DeleteButton.Visibility == BarItemVisibility.Always)
        {
            m_ItemClick(this, new ItemClickEventArgs(DeleteButton, null, MouseButtons.None));
        }
    }

    private void OnUpdateEntityItem(object sender, IEntityItem entityItem)
    {
        // Items of another entity type are dropped before any thread switch.
        if (entityItem.EntityType == PanelEntityType)
        {
            if (InvokeRequired)
            {
                // The delegate is created once and then reused for later cross-thread calls.
                // Invoke blocks the raising thread until the UI thread has applied the update.
                if (UpdateEntityItemHandler == null)
                {
                    UpdateEntityItemHandler = UpdateEntityItemView;
                }
                Invoke(UpdateEntityItemHandler, sender, entityItem);
            }
            else
            {
                UpdateEntityItemView(sender, entityItem);
            }
        }
    }

    private void UpdateEntityItemView(object sender, IEntityItem entityItem)
    {
        // The update is passed as a fresh bind item carrying the current comparer, so the list can
        // re-place the row under the active sort.
        IListViewBindItem listViewBindItem = _NewBindItem();
        listViewBindItem.EntityItem = entityItem;
        listViewBindItem.EntityComparer = _GetEntityComparer();
        base.CtrlListView.UpdateItem(listViewBindItem);
    }

    private void OnNewLink(object sender, LinkEventArgs args)
    {
        // Unlike the item events, links are not filtered by type before marshalling; HandleNewLink
        // does all filtering on the UI thread.
        if (InvokeRequired)
        {
            if (NewLinkHandler == null)
            {
                NewLinkHandler = HandleNewLink;
            }
            Invoke(NewLinkHandler, sender, args);
        }
        else
        {
            HandleNewLink(sender, args);
        }
    }

    /// <summary>
    /// Adds the panel-side entity of a new relation when the list is showing that relation's other
    /// side.
    /// </summary>
    private void HandleNewLink(object sender, LinkEventArgs args)
    {
        PELDEBEX.ServerCluster.Object.Entity entity;
        PELDEBEX.ServerCluster.Object.Entity otherEntity;
        // Orients the relation: entity is the side of the panel's type and otherEntity is the
        // opposite side. If both sides have the panel's type, the left side wins. Example: Left =
        // contact A, Right = project P, panel type Contact gives entity A and otherEntity P.
        if (args.EntityRelation.LeftType == PanelEntityType)
        {
            entity = new PELDEBEX.ServerCluster.Object.Entity(PanelEntityType, args.EntityRelation.LeftId);
            otherEntity = new PELDEBEX.ServerCluster.Object.Entity(args.EntityRelation.RightType, args.EntityRelation.RightId);
        }
        else
        {
            if (args.EntityRelation.RightType != PanelEntityType)
            {
                return;
            }
            entity = new PELDEBEX.ServerCluster.Object.Entity(PanelEntityType, args.EntityRelation.RightId);
            otherEntity = new PELDEBEX.ServerCluster.Object.Entity(args.EntityRelation.LeftType, args.EntityRelation.LeftId);
        }
        // A child link counts only when the list shows the children of otherEntity.
        if (args.EntityRelation.Type == EntityRelationType.Child)
        {
            if (base.CtrlListView.ParentEntity == null || !base.CtrlListView.ParentEntity.Entity.Equals(otherEntity))
            {
                return;
            }
            if (base.CtrlListView.ParentRelation != EntityRelationType.Child)
            {
                return;
            }
            IEntityItem entityItem = Access.Cache.Shared.CommonDB.GetEntityItem(entity);
            if (entityItem == null)
            {
                return;
            }
            IListViewBindItem listViewBindItem = _NewBindItem();
            // The explicit cast to T throws InvalidCastException if the cached item is not a T.
            listViewBindItem.EntityItem = (T)entityItem;
            listViewBindItem.EntityComparer = _GetEntityComparer();
            base.CtrlListView.AddItem(listViewBindItem);
        }
        else
        {
            if (args.EntityRelation.Type != EntityRelationType.Member)
            {
                return;
            }
            // Member links that touch a project follow their own rules. When the list's parent is
            // the current user, only a link whose other side is that user's own contact matches.
            // Otherwise the parent must equal the cached item of otherEntity, and the list must
            // show members.
            if (args.EntityRelation.LeftType == EntityType.Project || args.EntityRelation.RightType == EntityType.Project)
            {
                bool isRelated = false;
                if (base.CtrlListView.ParentEntity != null && base.CtrlListView.ParentEntity.Entity.Equals(Access.Cache.Shared.UserDB.CurrentUser().Entity))
                {
                    if (otherEntity.EntityType == EntityType.Contact && otherEntity.Id == Access.Cache.Shared.UserDB.CurrentUser().ContactId)
                    {
                        isRelated = true;
                    }
                }
                else if (base.CtrlListView.ParentEntity != null && base.CtrlListView.ParentEntity.Entity.Equals(Access.Cache.Shared.CommonDB.GetEntityItem(otherEntity)?.Entity) && base.CtrlListView.ParentRelation == EntityRelationType.Member)
                {
                    isRelated = true;
                }
                if (!isRelated)
                {
                    return;
                }
            }
            else
            {
                // A non-project member link counts only when the list shows the members of
                // otherEntity.
                if (base.CtrlListView.ParentEntity == null || !base.CtrlListView.ParentEntity.Entity.Equals(otherEntity))
                {
                    return;
                }
                if (base.CtrlListView.ParentRelation != EntityRelationType.Member)
                {
                    return;
                }
            }
            // As in the child branch, a record that is not in the cache is not added.
            IEntityItem linkedItem = Access.Cache.Shared.CommonDB.GetEntityItem(entity);
            if (linkedItem == null)
            {
                return;
            }
            IListViewBindItem linkedBindItem = _NewBindItem();
            linkedBindItem.EntityItem = (T)linkedItem;
            linkedBindItem.EntityComparer = _GetEntityComparer();
            base.CtrlListView.AddItem(linkedBindItem);
        }
    }

    /// <summary>
    /// Filters by entity type before marshalling, like OnUpdateEntityItem.
    /// </summary>
    private void OnAddEntityItem(object sender, IEntityItem entityItem, IEntityItem parentItem)
    {
        if (entityItem.EntityType == PanelEntityType)
        {
            if (InvokeRequired)
            {
                if (AddEntityItemHandler == null)
                {
                    AddEntityItemHandler = HandleAddEntityItem;
                }
                Invoke(AddEntityItemHandler, sender, entityItem, parentItem);
            }
            else
            {
                HandleAddEntityItem(sender, entityItem, parentItem);
            }
        }
    }

    /// <summary>
    /// A new item is added only when the list's parent is the current user's entity; the parent
    /// item passed with the event is not consulted.
    /// </summary>
    private void HandleAddEntityItem(object sender, IEntityItem entityItem, IEntityItem parentItem)
    {
        if (base.CtrlListView.ParentEntity != null && base.CtrlListView.ParentEntity.Entity.Equals(Access.Cache.Shared.UserDB.CurrentUser().Entity))
        {
            IListViewBindItem listViewBindItem = _NewBindItem();
            listViewBindItem.EntityItem = (T)entityItem;
            listViewBindItem.EntityComparer = _GetEntityComparer();
            base.CtrlListView.AddItem(listViewBindItem);
        }
    }

    private void OnRemoveEntityItem(object sender, IEntityItem entityItem, IEntityItem parentItem)
    {
        // No type filter is applied before marshalling; _EntityEvents_Remove checks the type
        // itself, and its null-conditional check skips a null item.
        if (InvokeRequired)
        {
            if (RemoveEntityItemHandler == null)
            {
                RemoveEntityItemHandler = _EntityEvents_Remove;
            }
            Invoke(RemoveEntityItemHandler, sender, entityItem, parentItem);
        }
        else
        {
            _EntityEvents_Remove(sender, entityItem, parentItem);
        }
    }

    /// <summary>
    /// Removes the row, then raises a selection change if the removed item was part of the
    /// selection. Derived panels may override this method.
    /// </summary>
    protected virtual void _EntityEvents_Remove(object sender, IEntityItem entityItem, IEntityItem parentItem)
    {
        if (PanelEntityType == entityItem?.EntityType)
        {
            // The selection is read before RemoveItem, so the check below uses what was selected
            // while the item was still present.
            int count = base.CtrlListView.SelectedEntities.Count;
            IList<IEntityItem> selectedEntities = base.CtrlListView.SelectedEntities;
            IEntityItem selectedItem = ((count == 1) ? selectedEntities[0] : null);
            base.CtrlListView.RemoveItem(entityItem.Id);
            // Raises when the removed item was the only selected item, or one of exactly two.
            // Example: selection {A, B} with A removed raises; {A, B, C} with A removed does not.
            if (selectedItem?.Entity == entityItem.Entity || (count == 2 && selectedEntities.Any(selected => selected.Entity == entityItem.Entity)))
            {
                base.CtrlListView.RaiseSelectedEntitiesChanged();
            }
        }
    }

    private void OnRemoveLink(object sender, LinkEventArgs args)
    {
        if (InvokeRequired)
        {
            if (RemoveLinkHandler == null)
            {
                RemoveLinkHandler = HandleRemoveLink;
            }
            Invoke(RemoveLinkHandler, sender, args);
        }
        else
        {
            HandleRemoveLink(sender, args);
        }
    }

    /// <summary>
    /// Mirrors HandleNewLink: it uses the same orientation of the relation, then removes the
    /// panel-side entity when the list shows the other side.
    /// </summary>
    private void HandleRemoveLink(object sender, LinkEventArgs args)
    {
        PELDEBEX.ServerCluster.Object.Entity entity;
        PELDEBEX.ServerCluster.Object.Entity otherEntity;
        // Same orientation as in HandleNewLink, with the left side preferred when both sides have
        // the panel's type.
        if (args.EntityRelation.LeftType == PanelEntityType)
        {
            entity = new PELDEBEX.ServerCluster.Object.Entity(PanelEntityType, args.EntityRelation.LeftId);
            otherEntity = new PELDEBEX.ServerCluster.Object.Entity(args.EntityRelation.RightType, args.EntityRelation.RightId);
        }
        else
        {
            if (args.EntityRelation.RightType != PanelEntityType)
            {
                return;
            }
            entity = new PELDEBEX.ServerCluster.Object.Entity(PanelEntityType, args.EntityRelation.RightId);
            otherEntity = new PELDEBEX.ServerCluster.Object.Entity(args.EntityRelation.LeftType, args.EntityRelation.LeftId);
        }
        // For a child link, only the parent entity is compared before removal.
        if (args.EntityRelation.Type == EntityRelationType.Child)
        {
            if (base.CtrlListView.ParentEntity == null || !base.CtrlListView.ParentEntity.Entity.Equals(otherEntity))
            {
                return;
            }
            IList<IEntityItem> selectedEntities = base.CtrlListView.SelectedEntities;
            // Non-short-circuit & is deliberate: RemoveItem must run even when the selection check
            // or IfVisible is false, so the item always leaves the list. An event is raised only
            // if all three hold.
            bool shouldRaise = ((selectedEntities.Count == 0) ? Guid.Empty : selectedEntities[0].Id) == entity.Id & base.CtrlListView.RemoveItem(entity.Id) & base.IfVisible;
            if (shouldRaise)
            {
                base.RaiseSelectedEntitiesChanged();
            }
        }
        else if (args.EntityRelation.Type == EntityRelationType.Member)
        {
            // When the left side is a project, the list's parent must equal otherEntity and the
            // list must show members. The non-project branch requires the same.
            if (args.EntityRelation.LeftType == EntityType.Project)
            {
                bool isRelated = false;
                if (base.CtrlListView.ParentEntity == null)
                {
                    return;
                }
                if (!base.CtrlListView.ParentEntity.Entity.Equals(otherEntity))
                {
                    return;
                }
                if (base.CtrlListView.ParentRelation == EntityRelationType.Member)
                {
                    isRelated = true;
                }
                if (!isRelated)
                {
                    return;
                }
            }
            else
            {
                if (base.CtrlListView.ParentEntity == null || !base.CtrlListView.ParentEntity.Entity.Equals(otherEntity))
                {
                    return;
                }
                if (base.CtrlListView.ParentRelation != EntityRelationType.Member)
                {
                    return;
                }
            }
            IList<IEntityItem> selectedEntities = base.CtrlListView.SelectedEntities;
            // Same combination as the child branch. Example: selection [X], X is removed and the
            // panel is visible, so the event is raised. With an empty selection, Guid.Empty never
            // equals the id, but the row is still removed.
            bool shouldRaise = ((selectedEntities.Count == 0) ? Guid.Empty : selectedEntities[0].Id) == entity.Id & base.CtrlListView.RemoveItem(entity.Id) & base.IfVisible;
            if (shouldRaise)
            {
                base.RaiseSelectedEntitiesChanged();
            }
        }
    }

    /// <summary>
    /// The language value is ignored; captions are rebuilt from the language service's current
    /// state on the UI thread.
    /// </summary>
    private void OnLanguageChanged(object sender, string language)
    {
        if (InvokeRequired)
        {
            Invoke(new System.Action(RefreshLanguage));
        }
        else
        {
            RefreshLanguage();
        }
    }

    private void RefreshLanguage()
    {
        // Only the menu captions are refreshed on a language change.
        InitializeMenuCaptions();
    }
}
