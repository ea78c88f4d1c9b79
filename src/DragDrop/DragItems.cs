using System;
using System.Collections.Generic;
using PELDEBEX.Client.DragDrop;
using PELDEBEX.Client.Entity;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Framework.Main.BusinessPanel.DragItems
{
    using Entity = PELDEBEX.ServerCluster.Object.Entity;

    /// <summary>Records dragged or copied out of a panel, with the parent they were listed under.</summary>
    [Serializable]
    public class EntityDragItem : IDragItem
    {
        public EntityDragItem(EntityType entityType, IList<IEntityItem> entities, IEntityItem parentEntityItem, EntityRelationType parentRelation, DragDropAction dragDropAction)
        {
            EntityType = entityType;
            Entities = entities;
            ParentEntityItem = parentEntityItem;
            ParentRelation = parentRelation;
            DragDropAction = dragDropAction;
        }

        public EntityType EntityType { get; }
        public IList<IEntityItem> Entities { get; }
        public IEntityItem ParentEntityItem { get; }
        public Entity SrcEntity => ParentEntityItem?.Entity;
        public EntityRelationType ParentRelation { get; }
        public DragDropAction DragDropAction { get; set; }
        public int Count => Entities.Count;
    }
}

namespace PELDEBEX.Client.Framework.Windows.DragItems
{
    /// <summary>Files dropped or copied from the desktop.</summary>
    [Serializable]
    public class OleFileDragItem
    {
        public OleFileDragItem(string[] files)
        {
            Files = files;
        }

        public string[] Files { get; }
    }

    /// <summary>Attachments dragged out of a mail client.</summary>
    [Serializable]
    public class OutlookAttachmentDragItem
    {
    }

    /// <summary>A web address dropped as text.</summary>
    [Serializable]
    public class UrlTextDragItem
    {
        public UrlTextDragItem(string url)
        {
            Data = url;
        }

        public object Data { get; }
    }
}

namespace PELDEBEX.Client.Framework.DragDrop
{
    using Entity = PELDEBEX.ServerCluster.Object.Entity;

    /// <summary>A row of another module's list (a note, task, call, ...), as it is dragged.</summary>
    [Serializable]
    public abstract class ItemListView
    {
    }

    [Serializable] public class NoteListView : ItemListView { }
    [Serializable] public class TaskListView : ItemListView { }
    [Serializable] public class OpportunityListView : ItemListView { }
    [Serializable] public class PhoneListView : ItemListView { }
    [Serializable] public class TicketListView : ItemListView { }
    [Serializable] public class SMSMainListView : ItemListView { }

    /// <summary>Rows pasted onto a record, for the module that owns them.</summary>
    public class PasteEventArgs<T> : System.EventArgs
    {
        public PasteEventArgs(DragItem<T> dragItem, Entity destEntity)
        {
            DragItem = dragItem;
            DestEntity = destEntity;
        }

        public DragItem<T> DragItem { get; }
        public Entity DestEntity { get; }
    }
}

namespace PELDEBEX.Client.Framework.Base
{
    using Entity = PELDEBEX.ServerCluster.Object.Entity;

    /// <summary>Items moved onto a record of a panel, for the module that owns them.</summary>
    public class MoveEventArgs : System.EventArgs
    {
        public MoveEventArgs(IMultiPanel panel, object items, EntityType entityType, IEntityItem destItem, EntityType parentType, IEntityItem parentEntity)
        {
            Panel = panel;
            Items = items;
            EntityType = entityType;
            DestItem = destItem;
            ParentType = parentType;
            ParentEntity = parentEntity;
        }

        public IMultiPanel Panel { get; }
        public object Items { get; }
        public EntityType EntityType { get; }
        public IEntityItem DestItem { get; }
        public EntityType ParentType { get; }
        public IEntityItem ParentEntity { get; }
    }

    /// <summary>A web address to open for a record.</summary>
    public class LoadFormArgs : System.EventArgs
    {
        public LoadFormArgs(Entity entity, string url)
        {
            Entity = entity;
            Url = url;
        }

        public Entity Entity { get; }
        public string Url { get; }
    }
}

namespace PELDEBEX.Client.Framework.Email.Action.EventArgs
{
    [Serializable]
    public class Recipient
    {
        public IList<IEntityItem> ToItems { get; } = new List<IEntityItem>();
    }

    /// <summary>A mail as it is dragged.</summary>
    [Serializable]
    public class NewEmailEventArgs
    {
        public Recipient Recipient { get; } = new Recipient();
    }

    /// <summary>Mails associated with a record, for the mail module.</summary>
    public class AssociateEventArgs : Base.MoveEventArgs
    {
        public AssociateEventArgs(IMultiPanel panel, IList<NewEmailEventArgs> emails, EntityType entityType, IEntityItem destItem, EntityType parentType, IEntityItem parentEntity)
            : base(panel, emails, entityType, destItem, parentType, parentEntity)
        {
        }
    }
}

namespace PELDEBEX.Client.Framework.Calendar.Action.EventArgs
{
    /// <summary>An appointment as it is dragged.</summary>
    [Serializable]
    public class NewCalendarEventArgs
    {
    }

    /// <summary>Appointments associated with a record, for the calendar module.</summary>
    public class AssociateEventArgs : Base.MoveEventArgs
    {
        public AssociateEventArgs(IMultiPanel panel, IList<NewCalendarEventArgs> calendars, EntityType entityType, IEntityItem destItem, EntityType parentType, IEntityItem parentEntity)
            : base(panel, calendars, entityType, destItem, parentType, parentEntity)
        {
        }
    }
}

namespace PELDEBEX.Client.Framework.Scan.LogPanel.EventArgs
{
    /// <summary>A scanned page as it is dragged.</summary>
    [Serializable]
    public class NewScanEventArgs
    {
    }
}

namespace PELDEBEX.Client.Framework.Documents.DocumentDepot.EventArgs
{
    using DevExpress.XtraTreeList.Nodes;
    using PELDEBEX.ServerCluster.Document;

    /// <summary>A document of the depot as it is dragged.</summary>
    [Serializable]
    public class DepotItem
    {
    }

    /// <summary>Something dropped onto a record, for the document module to file.</summary>
    public class AssociateEventArgs : System.EventArgs
    {
        public AssociateEventArgs(object dropped, IEntityItem destItem, string destName, FolderShort folder, TreeListNode node)
        {
            Dropped = dropped;
            DestItem = destItem;
            DestName = destName;
            Folder = folder;
            Node = node;
        }

        public object Dropped { get; }
        public IEntityItem DestItem { get; }
        public string DestName { get; }
        public FolderShort Folder { get; }
        public TreeListNode Node { get; }
    }
}
