// Stand-in for the commercial UI toolkit, which no registry serves: bar items, each shown by a ToolStripMenuItem.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars;

/// <summary>
/// This stub has only two values; DevExpress also offers OnlyInCustomizing and OnlyInRuntime.
/// </summary>
public enum BarItemVisibility { Always, Never }

public enum BarButtonStyle { Check }

public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

public class ItemClickEventArgs : EventArgs
{
    /// <summary>
    /// This stub keeps only the item and drops the link and mouse button, whereas DevExpress
    /// exposes the link as Link.
    /// </summary>
    public ItemClickEventArgs(BarItem item, BarItemLink link, MouseButtons button) => Item = item;

    public BarItem Item { get; }
}

public class BarItemLink { }

public class BarItemImageOptions
{
    readonly BarItem owner;
    Image image;

    internal BarItemImageOptions(BarItem owner) => this.owner = owner;

    public Image Image
    {
        get => image;
        set { image = value; owner.Sync(); }
    }
}

public abstract class BarItem
{
    string caption = "";
    BarItemVisibility visibility;
    int imageIndex = -1;
    BarManager manager;

    protected BarItem()
    {
        ImageOptions = new BarItemImageOptions(this);
        MenuItem = new ToolStripMenuItem { Tag = this };
        MenuItem.Click += (sender, e) => OnClick();
        Sync();
    }

    // The menu entry that shows this item; its Tag is this item.
    internal ToolStripMenuItem MenuItem { get; }

    public string Caption { get => caption; set { caption = value; Sync(); } }
    public BarItemVisibility Visibility { get => visibility; set { visibility = value; Sync(); } }
    public int ImageIndex { get => imageIndex; set { imageIndex = value; Sync(); } }
    public BarManager Manager { get => manager; set { manager = value; Sync(); } }
    public BarItemImageOptions ImageOptions { get; }
    public Guid CategoryGuid { get; set; }
    public int Id { get; set; }
    public string Name { get; set; }
    public object Tag { get; set; }

    public event ItemClickEventHandler ItemClick;

    protected virtual void OnClick() => ItemClick?.Invoke(this, new ItemClickEventArgs(this, null, MouseButtons.Left));

    internal void Sync() => Sync(MenuItem);

    protected virtual void Sync(ToolStripMenuItem menuItem)
    {
        var list = manager?.Images;
        menuItem.Text = caption;
        menuItem.Available = visibility == BarItemVisibility.Always;
        menuItem.Image = ImageOptions.Image
            ?? (list != null && imageIndex >= 0 && imageIndex < list.Images.Count ? list.Images[imageIndex] : null);
    }
}

public class BarButtonItem : BarItem
{
    bool down;

    /// <summary>
    /// ButtonStyle is only stored here: unlike DevExpress, where a Check-style button toggles Down
    /// on click, it has no effect in this stub.
    /// </summary>
    public BarButtonStyle ButtonStyle { get; set; }

    // Only shown: a click leaves it as it is, the caller sets it.
    public bool Down { get => down; set { down = value; Sync(); } }

    protected override void Sync(ToolStripMenuItem menuItem)
    {
        base.Sync(menuItem);
        menuItem.Checked = down;
    }
}

public class BarCheckItem : BarItem
{
    bool down;

    public bool Down { get => down; set { down = value; Sync(); } }

    protected override void OnClick()
    {
        Down = !Down;
        base.OnClick();
    }

    protected override void Sync(ToolStripMenuItem menuItem)
    {
        base.Sync(menuItem);
        menuItem.Checked = down;
    }
}

// A submenu: its links' items fill the drop-down of its menu entry.
public class BarSubItem : BarItem
{
    public BarSubItem()
    {
        LinksPersistInfo = new BarCollection<LinkPersistInfo>(changed: () => LinkPersistInfo.Fill(MenuItem.DropDown, LinksPersistInfo));
        ItemLinks = new BarItemLinkCollection(this);
        MenuItem.DropDown.Opening += (sender, e) => LinkPersistInfo.UpdateSeparators(LinksPersistInfo);
    }

    public BarCollection<LinkPersistInfo> LinksPersistInfo { get; }
    public BarItemLinkCollection ItemLinks { get; }
}

public class BarItemLinkCollection
{
    readonly BarSubItem owner;

    internal BarItemLinkCollection(BarSubItem owner) => this.owner = owner;

    public int Count => owner.LinksPersistInfo.Count;

    public void Add(BarItem item)
    {
        if (item.Manager == null)
            item.Manager = owner.Manager;
        owner.LinksPersistInfo.Add(new LinkPersistInfo(item));
    }
}
