/*
 * A checked list of entity items that loads rows from the overridable _loadItems, sorts them by
 * name and records each row's index by item Id. CheckItems uses that map to tick rows, and
 * CheckedItems reads the ticked rows back as items. LoadEntities must run first, or CheckItems
 * matches nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.Client.Framework.Business;
using DevExpress.XtraEditors.Controls;


namespace PELDEBEX.Client.Entity
{
    public partial class ctrlEntityCheckedList<T> : DevExpress.XtraEditors.XtraUserControl
        where T: IEntityItem
    {
        /// <summary>
        /// Item Id to row index, rebuilt by each LoadEntities call.
        /// </summary>
        private Dictionary<Guid, int> m_items = new Dictionary<Guid, int>();
        public ctrlEntityCheckedList()
        {
            InitializeComponent();
            InitControls();
            InitEvents();
        }

        private void InitControls()
        {
        }

        private void InitEvents()
        {

        }

        public void LoadEntities()
        {
            // The map and the list's rows are rebuilt together, so a second call replaces the rows
            // of an earlier load.
            m_items = new Dictionary<Guid, int>();
            this.m_chkList.Items.Clear();
            IEnumerable<IEntityItem> items = _loadItems();
            if (items == null) return;
            // Rows are added in name order, so the stored indexes follow that order.
            items = from Item in items orderby Item.Name select Item;
            int index;
            foreach (var item in items)
            {
                index = this.m_chkList.Items.Add(item, item.Name);
                // A duplicate Id makes Dictionary.Add throw partway through the load.
                m_items.Add(item.Id, index);
            }
        }

        /// <summary>
        /// The base version loads no rows.
        /// </summary>
        protected virtual IEntityItem[] _loadItems()
        {
            return new IEntityItem[] { };
        }

        public void CheckItems(IEntityItem[] items)
        {
            bool r = false;
            foreach (var item in items)
            {
                // Ids from outside the last load are skipped.
                if (!m_items.ContainsKey(item.Id)) continue;
                int index = m_items[item.Id];
                this.m_chkList.Items[index].CheckState = System.Windows.Forms.CheckState.Checked;
                // Only the first matched row is selected; for inputs X (not loaded), B, C, row B
                // is selected.
                if (!r)
                {
                    r = true;
                    this.m_chkList.SelectedItem = this.m_chkList.Items[index];
                }
            }
        }
        public IEntityItem[] CheckedItems
        {
            get
            {
                if (this.m_chkList.CheckedItems == null) return null;
                List<IEntityItem> items = new List<IEntityItem>();
                foreach(CheckedListBoxItem item in this.m_chkList.CheckedItems)
                    items.Add((IEntityItem)item.Value);
                return items.ToArray();
            }
        }
    }

    public class ctrlEntityTreeViewPanel : CtrlTreeViewPanel
    {
        public ctrlEntityTreeViewPanel()
        {
           
        }
    }
}
