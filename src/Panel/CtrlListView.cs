using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Entity
{
    public delegate void EntitiesEventHandler(object sender, ISinglePanel panel, IList<IEntityItem> entityItems, IEntityItem entityItem, ItemType itemType, Item item);

    /// <summary>A list row bound to a record; its text comes from the comparer.</summary>
    public interface IListViewBindItem
    {
        IEntityItem EntityItem { get; set; }
        EntityComparer EntityComparer { get; set; }
        void RefreshText();
    }

    public class ListViewBindItem : ListViewItem, IListViewBindItem
    {
        private IEntityItem entityItem;
        private EntityComparer entityComparer;

        public IEntityItem EntityItem
        {
            get => entityItem;
            set
            {
                entityItem = value;
                RefreshText();
            }
        }

        public EntityComparer EntityComparer
        {
            get => entityComparer;
            set
            {
                entityComparer = value;
                RefreshText();
            }
        }

        public void RefreshText()
        {
            if (entityItem == null)
                return;
            Text = entityComparer?.GetDisplayText(entityItem) ?? entityItem.Name;
            ForeColor = entityItem.IfDisabled ? SystemColors.GrayText : SystemColors.WindowText;
        }
    }

    /// <summary>
    /// The list of a panel's records: rows are bind items sorted by the panel's comparer; disabled
    /// records are listed only when asked. A double click opens the selected records, the Delete
    /// key deletes them.
    /// </summary>
    public class CtrlListView : ListView
    {
        private readonly ISinglePanel panel;
        private readonly List<IListViewBindItem> allItems = new List<IListViewBindItem>();
        private bool showDisabled;
        private IComparer<IEntityItem> comparer;
        /// <summary>Set while the list changes its own rows; the panel tells of selection changes those make.</summary>
        private bool changingRows;

        public CtrlListView(ISinglePanel panel)
        {
            this.panel = panel;
            View = View.List;
            HideSelection = false;
        }

        public event EventHandler SelectedEntitiesChanged;
        public event EntitiesEventHandler OpenEntities;
        public event EntitiesEventHandler DeleteEntities;

        public IEntityItem ParentEntity { get; set; }
        public EntityRelationType ParentRelation { get; set; }

        public IList<IEntityItem> SelectedEntities => SelectedItems.Cast<IListViewBindItem>().Select(item => item.EntityItem).ToList();

        internal void SetItems(IEnumerable<IListViewBindItem> items, EntityComparer comparer)
        {
            this.comparer = comparer;
            allItems.Clear();
            allItems.AddRange(items);
            Refill();
        }

        /// <summary>Adds the record's row, or updates it when the record is listed already.</summary>
        public void AddItem(IListViewBindItem item)
        {
            if (Find(item.EntityItem.Id) != null)
            {
                UpdateItem(item);
                return;
            }
            allItems.Add(item);
            Refill();
        }

        /// <summary>Shows the record's new data when it is listed; a selected record's change is told as a selection change.</summary>
        public void UpdateItem(IListViewBindItem item)
        {
            var listed = Find(item.EntityItem.Id);
            if (listed == null)
                return;
            var selected = ((ListViewItem)listed).Selected;
            listed.EntityItem = item.EntityItem;
            Refill();
            if (selected && ((ListViewItem)listed).Selected)
                RaiseSelectedEntitiesChanged();
        }

        /// <summary>Removes the record's row; false when it was not listed.</summary>
        public bool RemoveItem(Guid id)
        {
            var listed = Find(id);
            if (listed == null)
                return false;
            allItems.Remove(listed);
            changingRows = true;
            Items.Remove((ListViewItem)listed);
            changingRows = false;
            return true;
        }

        public void SortAndResetPrevSelectedIndices() => Refill();

        public void ChangeDisplayText()
        {
            foreach (var item in allItems)
                item.RefreshText();
        }

        public void ShowDisabled(bool show)
        {
            if (showDisabled == show)
                return;
            showDisabled = show;
            Refill();
        }

        public void RaiseSelectedEntitiesChanged() => SelectedEntitiesChanged?.Invoke(this, EventArgs.Empty);

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (!changingRows)
                RaiseSelectedEntitiesChanged();
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            Raise(OpenEntities);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Delete)
                Raise(DeleteEntities);
        }

        private void Raise(EntitiesEventHandler handler)
        {
            var entities = SelectedEntities;
            if (entities.Count > 0)
                handler?.Invoke(this, panel, entities, entities[0], ItemType.None, null);
        }

        private IListViewBindItem Find(Guid id) => allItems.FirstOrDefault(item => item.EntityItem.Id == id);

        /// <summary>Lists the rows the show-disabled choice lets through, in the comparer's order, keeping the selection; a selected record left out is told as a selection change.</summary>
        private void Refill()
        {
            var selected = SelectedEntities.Select(entity => entity.Id).ToList();
            changingRows = true;
            BeginUpdate();
            Items.Clear();
            foreach (var item in allItems.Where(item => showDisabled || !item.EntityItem.IfDisabled).OrderBy(item => item.EntityItem, comparer))
            {
                var row = (ListViewItem)item;
                item.RefreshText();
                Items.Add(row);
                row.Selected = selected.Contains(item.EntityItem.Id);
            }
            EndUpdate();
            changingRows = false;
            if (SelectedItems.Count != selected.Count)
                RaiseSelectedEntitiesChanged();
        }
    }
}
