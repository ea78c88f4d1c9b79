// Stand-in for the commercial UI toolkit, which no registry serves: the popup menu, a ContextMenuStrip built from its links.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraBars;

public class PopupMenu : Component, ISupportInitialize
{
    public PopupMenu(IContainer container)
    {
        container?.Add(this);
        LinksPersistInfo = new BarCollection<LinkPersistInfo>(changed: () => LinkPersistInfo.Fill(ContextMenuStrip, LinksPersistInfo));
        ContextMenuStrip.Opening += OnOpening;
    }

    public ContextMenuStrip ContextMenuStrip { get; } = new ContextMenuStrip();
    public BarCollection<LinkPersistInfo> LinksPersistInfo { get; }
    public BarManager Manager { get; set; }
    public string Name { get; set; }

    // Raised as the menu opens; a handler may change the items, or cancel.
    public event CancelEventHandler BeforePopup;

    public void HidePopup() => ContextMenuStrip.Close();

    void OnOpening(object sender, CancelEventArgs e)
    {
        BeforePopup?.Invoke(this, e);
        LinkPersistInfo.UpdateSeparators(LinksPersistInfo);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
            ContextMenuStrip.Dispose();
        base.Dispose(disposing);
    }

    void ISupportInitialize.BeginInit() { }

    void ISupportInitialize.EndInit() { }
}

// One entry of a menu; beginGroup puts a separator before it, unless no shown entry precedes it.
public class LinkPersistInfo
{
    readonly ToolStripSeparator separator;

    public LinkPersistInfo(BarItem item) : this(item, false) { }

    public LinkPersistInfo(BarItem item, bool beginGroup)
    {
        Item = item;
        separator = beginGroup ? new ToolStripSeparator() : null;
    }

    public BarItem Item { get; }

    internal static void Fill(ToolStripDropDown menu, IEnumerable<LinkPersistInfo> links)
    {
        menu.SuspendLayout();
        menu.Items.Clear();
        foreach (var link in links)
        {
            if (link.separator != null)
                menu.Items.Add(link.separator);
            menu.Items.Add(link.Item.MenuItem);
        }
        menu.ResumeLayout();
        UpdateSeparators(links);
    }

    internal static void UpdateSeparators(IEnumerable<LinkPersistInfo> links)
    {
        var shown = false;
        foreach (var link in links)
        {
            var visible = link.Item.Visibility == BarItemVisibility.Always;
            if (link.separator != null)
                link.separator.Available = visible && shown;
            shown |= visible;
        }
    }
}
