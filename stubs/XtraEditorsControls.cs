// Stand-in for the commercial UI toolkit, which no registry serves: the rows of the checked list.
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Controls;

public class CheckedListBoxItem
{
    readonly CheckedListBox list;
    CheckState checkState;

    /// <summary>
    /// The constructor is internal, so rows come only from Items.Add in this stub, while
    /// DevExpress's CheckedListBoxItem has public constructors.
    /// </summary>
    internal CheckedListBoxItem(CheckedListBox list, object value, string description)
    {
        this.list = list;
        Value = value;
        Description = description;
    }

    public object Value { get; }
    public string Description { get; }

    // Setting it ticks the row in the list.
    public CheckState CheckState
    {
        get => checkState;
        set
        {
            checkState = value;
            var index = list.Items.IndexOf(this);
            if (index >= 0)
                list.SetItemCheckState(index, value);
        }
    }

    internal void SyncCheckState(CheckState state) => checkState = state;

    public override string ToString() => Description;
}

public class CheckedListBoxItemCollection
{
    readonly CheckedListBox list;

    internal CheckedListBoxItemCollection(CheckedListBox list) => this.list = list;

    public CheckedListBoxItem this[int index] => (CheckedListBoxItem)list.Items[index];

    public int Add(object value, string description) => list.Items.Add(new CheckedListBoxItem(list, value, description));

    public void Clear() => list.Items.Clear();
}
