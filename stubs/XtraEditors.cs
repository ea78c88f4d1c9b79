// Stand-in for the commercial UI toolkit, which no registry serves: editors on plain WinForms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors;

public class XtraUserControl : UserControl { }

// A checked list: a WinForms CheckedListBox whose rows are CheckedListBoxItem.
public class CheckedListBoxControl : Control, ISupportInitialize
{
    readonly CheckedListBox list = new CheckedListBox { Dock = DockStyle.Fill, IntegralHeight = false };
    string typed = "";
    DateTime lastKey;

    public CheckedListBoxControl()
    {
        Items = new CheckedListBoxItemCollection(list);
        list.ItemCheck += (sender, e) => Items[e.Index].SyncCheckState(e.NewValue);
        list.KeyPress += OnKeyPress;
        Controls.Add(list);
    }

    public CheckedListBoxItemCollection Items { get; }
    public bool IncrementalSearch { get; set; }
    public bool CheckOnClick { get => list.CheckOnClick; set => list.CheckOnClick = value; }

    public CheckedListBoxItem SelectedItem
    {
        get => list.SelectedItem as CheckedListBoxItem;
        set => list.SelectedItem = value;
    }

    public IEnumerable<CheckedListBoxItem> CheckedItems => list.CheckedItems.Cast<CheckedListBoxItem>();

    // Typing selects the first row whose text starts with the letters typed in the last second.
    void OnKeyPress(object sender, KeyPressEventArgs e)
    {
        if (!IncrementalSearch || char.IsControl(e.KeyChar))
            return;
        typed = (DateTime.Now - lastKey).TotalSeconds < 1 ? typed + e.KeyChar : e.KeyChar.ToString();
        lastKey = DateTime.Now;
        var match = list.Items.Cast<CheckedListBoxItem>()
            .FirstOrDefault(item => item.Description.StartsWith(typed, StringComparison.CurrentCultureIgnoreCase));
        if (match != null)
            SelectedItem = match;
        e.Handled = true;
    }

    void ISupportInitialize.BeginInit() { }

    void ISupportInitialize.EndInit() { }
}
