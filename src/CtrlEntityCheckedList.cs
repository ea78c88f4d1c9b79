/*
 * Shows entities as a checkable list sorted by name, lets callers check entities by Id, and
 * returns the checked entities. LoadEntities fills the rows from the overridable _loadItems and
 * records each entity's row index in a map. CheckItems looks up rows through that map, so it only
 * affects entities loaded beforehand.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using PELDEBEX.Client.Framework.Business;

namespace PELDEBEX.Client.Entity
{
    public class CtrlEntityCheckedList<T> : XtraUserControl
        where T : IEntityItem
    {
        /// <summary>
        /// Maps entity Id to its row index, so CheckItems can find a row without searching the
        /// list.
        /// </summary>
        Dictionary<Guid, int> _itemBindingMap;

        IContainer components = null;
        CheckedListBoxControl hlcCheckedList;

        public CtrlEntityCheckedList()
        {
            _itemBindingMap = new Dictionary<Guid, int>();

            InitializeComponent();

            _init();
            _initEvents();
        }

        void _init()
        {
            hlcCheckedList.IncrementalSearch = true;
        }

        void _initEvents()
        {
        }

        public void LoadEntities()
        {
            // The map and the rows are rebuilt together, so a second load replaces the first.
            _itemBindingMap = new Dictionary<Guid, int>();
            hlcCheckedList.Items.Clear();

            IEnumerable<IEntityItem> _items = _loadItems();

            if (_items == null)
                return;

            // Rows are added after sorting, so each stored index matches the row as displayed.
            _items = _items.OrderBy(e => e.Name);

            foreach (var item in _items)
            {
                var _index = hlcCheckedList.Items.Add(item, item.Name);

                // Dictionary.Add throws on a repeated Id, which stops the load with only the
                // earlier rows added.
                _itemBindingMap.Add(item.Id, _index);
            }
        }

        protected virtual IEntityItem[] _loadItems()
        {
            return new IEntityItem[] { };
        }

        public void CheckItems(IEntityItem[] items)
        {
            var _focusSetted = false;

            foreach (var item in items)
            {
                // Ids that were never loaded are skipped without error.
                if (_itemBindingMap.ContainsKey(item.Id))
                {
                    var _index = _itemBindingMap[item.Id];

                    hlcCheckedList.Items[_index].CheckState = CheckState.Checked;

                    // Only the first matched entity gets selected: for input [X not loaded, B, C],
                    // B and C are checked and B is selected.
                    if (!_focusSetted)
                    {
                        _focusSetted = true;

                        hlcCheckedList.SelectedItem = hlcCheckedList.Items[_index];
                    }
                }
            }
        }

        public IEntityItem[] CheckedItems
        {
            get
            {
                if (hlcCheckedList.CheckedItems == null)
                    return null;

                var _items = new List<IEntityItem>();

                foreach (CheckedListBoxItem item in hlcCheckedList.CheckedItems)
                {
                    // Value is the entity object given to Items.Add, so the cast returns that same
                    // entity.
                    _items.Add((IEntityItem)item.Value);
                }

                return _items.ToArray<IEntityItem>();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            components = new Container();
            hlcCheckedList = new CheckedListBoxControl();
            ((ISupportInitialize)hlcCheckedList).BeginInit();
            SuspendLayout();
            hlcCheckedList.Dock = DockStyle.Fill;
            hlcCheckedList.Location = new System.Drawing.Point(0, 0);
            hlcCheckedList.Name = Localization.StringLookup.CAJFBXdvGE(0);
            hlcCheckedList.Size = new System.Drawing.Size(304, 500);
            hlcCheckedList.TabIndex = 1;
            hlcCheckedList.CheckOnClick = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(hlcCheckedList);
            Name = Localization.StringLookup.CAJFBXdvGE(22);
            Size = new System.Drawing.Size(304, 500);
            ((ISupportInitialize)hlcCheckedList).EndInit();
            ResumeLayout(false);
        }
    }
}
