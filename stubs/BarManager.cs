// Stand-in for the commercial UI toolkit, which no registry serves: the bar manager on plain WinForms.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraBars;

public class BarManager : Component, ISupportInitialize
{
    readonly List<ToolStrip> suspended = new List<ToolStrip>();
    ImageList images;
    int updates;

    public BarManager(IContainer container)
    {
        container?.Add(this);
        Items = new BarCollection<BarItem>(item => item.Manager = this);
    }

    public BarCollection<BarManagerCategory> Categories { get; } = new BarCollection<BarManagerCategory>();
    public BarCollection<BarDockControl> DockControls { get; } = new BarCollection<BarDockControl>();
    public BarCollection<BarItem> Items { get; }
    public Control Form { get; set; }
    public int MaxItemId { get; set; }

    public ImageList Images
    {
        get => images;
        set
        {
            images = value;
            foreach (var item in Items)
                item.Sync();
        }
    }

    public void SetPopupContextMenu(Control control, PopupMenu popup) => control.ContextMenuStrip = popup?.ContextMenuStrip;

    // Batches many item changes: the menus showing this manager's items lay out once, at EndUpdate.
    public void BeginUpdate()
    {
        if (updates++ > 0)
            return;
        suspended.AddRange(Items.Select(item => item.MenuItem.Owner).Where(owner => owner != null).Distinct());
        suspended.ForEach(owner => owner.SuspendLayout());
    }

    public void EndUpdate()
    {
        if (updates == 0 || --updates > 0)
            return;
        suspended.ForEach(owner => owner.ResumeLayout(true));
        suspended.Clear();
    }

    void ISupportInitialize.BeginInit() { }

    void ISupportInitialize.EndInit() { }
}

public class BarManagerCategory
{
    /// <summary>
    /// This stub discards the name and GUID, which the DevExpress category keeps as its Name and
    /// Guid.
    /// </summary>
    public BarManagerCategory(string name, Guid guid)
    {
    }
}

// A zero-size placeholder for the toolbar dock areas; the stand-in shows no toolbars.
public class BarDockControl : Control
{
    public BarManager Manager { get; set; }
}

public class BarCollection<T> : Collection<T>
{
    readonly Action<T> added;
    readonly Action changed;

    internal BarCollection(Action<T> added = null, Action changed = null)
    {
        this.added = added;
        this.changed = changed;
    }

    public void AddRange(T[] items)
    {
        foreach (var item in items)
            Add(item);
    }

    protected override void InsertItem(int index, T item)
    {
        base.InsertItem(index, item);
        added?.Invoke(item);
        changed?.Invoke();
    }
}
