using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PELDEBEX.Client.Entity;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Framework.Main.BusinessPanel.DragItems;
using PELDEBEX.Client.Framework.Windows.DragItems;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.DragDrop
{
    /// <summary>What a drop or paste does. A cut pastes as a move.</summary>
    [Flags]
    public enum DragDropAction
    {
        None = 0,
        Move = 1, Cut = Move,
        Copy = 2,
        CopyNoDialog = 4,
    }

    /// <summary>Where a drop or paste lands.</summary>
    public interface IDragParam
    {
    }

    /// <summary>A dragged or copied set of items of the application's own.</summary>
    public interface IDragItem
    {
        DragDropAction DragDropAction { get; set; }
        int Count { get; }
    }

    public delegate DragDropEffects DropEffectHandler(object dragItem, IDragParam param);
    public delegate void DropActionHandler(object dragItem, IDragParam param);

    /// <summary>A drop or paste onto a record list: its selection and the record dropped on.</summary>
    public class ListViewParam : IDragParam
    {
        public ListViewParam(IList<IEntityItem> entities)
        {
            DestItem = entities.FirstOrDefault();
        }

        /// <summary>The record dropped or pasted on; null for the list's parent.</summary>
        public IEntityItem DestItem { get; set; }
    }

    [Serializable]
    public class DragItem<T> : IDragItem
    {
        public DragItem(IList<T> listViews, DragDropAction dragDropAction)
        {
            ListViews = listViews;
            DragDropAction = dragDropAction;
        }

        public IList<T> ListViews { get; }
        public DragDropAction DragDropAction { get; set; }
        public int Count => ListViews.Count;
    }

    /// <summary>
    /// The drag-and-drop registry: per control, the data types it accepts, for which action, with
    /// an effect callback (drag feedback) and an action callback (drop or paste). Drops and
    /// pastes (from the clipboard) run the registration that fits the item and the action: the
    /// one for that action, else the one for no particular action, else any for the type.
    /// </summary>
    public class Facade
    {
        private class Registration
        {
            public Control Control;
            public Type Type;
            public DragDropAction Action;
            public int Priority;
            public string Singular;
            public string Plural;
            public DropEffectHandler Effect;
            public DropActionHandler Drop;
        }

        private static readonly List<Registration> registrations = new List<Registration>();

        protected Facade()
        {
        }

        public static void AddSupportedDrop(Control control, Type type, int priority, string singular, string plural, DropEffectHandler effect, DropActionHandler drop)
        {
            AddSupportedDrop(control, type, DragDropAction.None, priority, singular, plural, effect, drop);
        }

        public static void AddSupportedDrop(Control control, Type type, DragDropAction action, int priority, string singular, string plural, DropEffectHandler effect, DropActionHandler drop)
        {
            if (registrations.All(registration => registration.Control != control))
            {
                control.AllowDrop = true;
                control.DragEnter += OnDragOver;
                control.DragOver += OnDragOver;
                control.DragDrop += OnDragDrop;
            }
            registrations.Add(new Registration { Control = control, Type = type, Action = action, Priority = priority, Singular = singular, Plural = plural, Effect = effect, Drop = drop });
        }

        public static void RemoveSupportedDrop(Control control)
        {
            control.DragEnter -= OnDragOver;
            control.DragOver -= OnDragOver;
            control.DragDrop -= OnDragDrop;
            registrations.RemoveAll(registration => registration.Control == control);
        }

        /// <summary>The clipboard's item when the control accepts it, else null.</summary>
        public static object GetClipBoardObject(Control control, IDragParam param)
        {
            return Match(control, Clipboard.GetDataObject(), DragDropAction.None, out var item) == null ? null : item;
        }

        public static IDragItem GetDragItem(Control control, IDragParam param) => GetClipBoardObject(control, param) as IDragItem;

        /// <summary>What a paste would bring, such as "2 contacts"; null when the control accepts nothing on the clipboard.</summary>
        public static string GetPasteText(Control control, IDragParam param)
        {
            var registration = Match(control, Clipboard.GetDataObject(), DragDropAction.None, out var item);
            if (registration == null)
                return null;
            int count = (item as IDragItem)?.Count ?? (item as OleFileDragItem)?.Files.Length ?? 1;
            var name = count == 1 ? registration.Singular : registration.Plural;
            if (name == null && item is EntityDragItem entityDragItem)
                name = PELDEBEX.Library.ClientLibrary.Entity.GetEntityName(entityDragItem.EntityType, count == 1, false);
            return count + " " + name;
        }

        /// <summary>Pastes the clipboard's item onto the control, when its effect callback allows it.</summary>
        public static void DoDropAction(Control control, IDragParam param, DragDropAction action = DragDropAction.None)
        {
            var registration = Match(control, Clipboard.GetDataObject(), action, out var item);
            if (registration != null && registration.Effect(item, param) != DragDropEffects.None)
                registration.Drop(item, param);
        }

        private static Registration Match(Control control, IDataObject data, DragDropAction action, out object item)
        {
            item = null;
            if (data == null)
                return null;
            var candidates = registrations.Where(registration => registration.Control == control && Extract(data, registration.Type) != null)
                .OrderByDescending(registration => registration.Priority).ToList();
            var match = candidates.FirstOrDefault(registration => registration.Action == action)
                ?? candidates.FirstOrDefault(registration => registration.Action == DragDropAction.None)
                ?? candidates.FirstOrDefault();
            if (match != null)
                item = Extract(data, match.Type);
            return match;
        }

        /// <summary>
        /// The data as the registered type, else null. Files and web addresses from outside the
        /// program come in the desktop's formats and are handed on in their drag items.
        /// </summary>
        private static object Extract(IDataObject data, Type type)
        {
            if (data.GetDataPresent(type))
                return data.GetData(type);
            if (type == typeof(OleFileDragItem) && data.GetData(DataFormats.FileDrop) is string[] files)
                return new OleFileDragItem(files);
            if (type == typeof(UrlTextDragItem) && Uri.TryCreate(data.GetData(DataFormats.UnicodeText) as string, UriKind.Absolute, out var url)
                && (url.Scheme == Uri.UriSchemeHttp || url.Scheme == Uri.UriSchemeHttps))
                return new UrlTextDragItem(url.OriginalString);
            return null;
        }

        private static IDragParam CreateParam(Control control, DragEventArgs e)
        {
            var listView = (CtrlListView)control;
            var point = listView.PointToClient(new System.Drawing.Point(e.X, e.Y));
            return new ListViewParam(listView.SelectedEntities) { DestItem = (listView.GetItemAt(point.X, point.Y) as IListViewBindItem)?.EntityItem };
        }

        /// <summary>Holding Ctrl asks for a copy; otherwise the registration for no particular action runs.</summary>
        private static DragDropAction ActionOf(DragEventArgs e) => (e.KeyState & 8) != 0 ? DragDropAction.Copy : DragDropAction.None;

        private static void OnDragOver(object sender, DragEventArgs e)
        {
            var registration = Match((Control)sender, e.Data, ActionOf(e), out var item);
            e.Effect = registration == null ? DragDropEffects.None : registration.Effect(item, CreateParam((Control)sender, e)) & e.AllowedEffect;
        }

        private static void OnDragDrop(object sender, DragEventArgs e)
        {
            var registration = Match((Control)sender, e.Data, ActionOf(e), out var item);
            registration?.Drop(item, CreateParam((Control)sender, e));
        }
    }
}

namespace PELDEBEX.Client.Entity
{
    /// <summary>The drag-and-drop registry as the record panels reach it, with the record checks they need.</summary>
    public class Facade : PELDEBEX.Client.DragDrop.Facade
    {
        /// <summary>True for a client (company) record.</summary>
        public static bool IsClient(IEntityItem item) => item?.EntityType == EntityType.Company;
    }
}
