using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Object
{
    /// <summary>
    /// Record types. The second names stay so that settings files holding them still load.
    /// </summary>
    public enum EntityType
    {
        None = 0,
        Contact = 1, CONTACT = Contact, Person = Contact,
        Company = 2, COMPANY = Company, Client = Company,
        Project = 3, PROJECT = Project,
        User = 4,
        ACCOUNT = 5,
        CONNECT = 6,
        Folder = 7,
        ActionCategory = 8,
        Ticket = 9,
        Opportunity = 10,
        Action_SMS = 11,
        Document = 12,
    }

    public enum EntityRelationType { Default = 0, Child = 1, Member = 2, DATA = 3 }

    /// <summary>Kinds of non-record items (mail, notes, ...) whose creation rights are granted per user.</summary>
    public enum ItemType { None = 0, EMAIL, SMS, LETTER, BULK_EMAIL, APPOINTMENT, NOTE, ROSTER, OPPORTUNITY, TASK, ESTIMATE, TICKET }

    [Flags]
    public enum AccessRight
    {
        READ = 1,
        CREATE = 2,
        UPDATE = 4,
        DELETE = 8,
        ManageRelation = 16,
        MERGE = 32,
        POST = 64,
    }

    /// <summary>A record's key: its type and id. Equal by value.</summary>
    [Serializable]
    public class Entity : IEquatable<Entity>
    {
        public Entity(EntityType entityType, Guid id)
        {
            EntityType = entityType;
            Id = id;
        }

        public EntityType EntityType { get; }
        public Guid Id { get; }

        public bool Equals(Entity other) => other is object && other.EntityType == EntityType && other.Id == Id;
        public override bool Equals(object obj) => Equals(obj as Entity);
        public override int GetHashCode() => ((int)EntityType * 397) ^ Id.GetHashCode();
        public static bool operator ==(Entity left, Entity right) => left is null ? right is null : left.Equals(right);
        public static bool operator !=(Entity left, Entity right) => !(left == right);
    }

    /// <summary>The owner of a right on a record type: a user (Guid.Empty for every user).</summary>
    public class OwnerEntity
    {
        public OwnerEntity(EntityType entityType, Guid userId)
        {
            EntityType = entityType;
            UserId = userId;
        }

        public EntityType EntityType { get; }
        public Guid UserId { get; }
    }

    /// <summary>The owner of a right on an item type: a user (Guid.Empty for every user).</summary>
    public class OwnerItem
    {
        public OwnerItem(ItemType itemType, Guid userId)
        {
            ItemType = itemType;
            UserId = userId;
        }

        public ItemType ItemType { get; }
        public Guid UserId { get; }
    }

    /// <summary>A link between two records.</summary>
    [Serializable]
    public class EntityRelationItem
    {
        public EntityRelationItem(EntityType leftType, Guid leftId, EntityType rightType, Guid rightId, EntityRelationType type)
        {
            LeftType = leftType;
            LeftId = leftId;
            RightType = rightType;
            RightId = rightId;
            Type = type;
        }

        public EntityType LeftType { get; }
        public Guid LeftId { get; }
        public EntityType RightType { get; }
        public Guid RightId { get; }
        public EntityRelationType Type { get; }
    }
}

namespace PELDEBEX.ServerCluster.Server
{
    using PELDEBEX.ServerCluster.Object;

    /// <summary>A web-search template offered in the context menu of the listed record types.</summary>
    public class FormConfig
    {
        public string Label { get; set; }
        public string MenuDisplayName { get; set; }
        public bool ShowInContextMenu { get; set; }
        public IList<EntityType> MenuTypes { get; set; } = new List<EntityType>();
    }
}

namespace PELDEBEX.ServerCluster.Document
{
    /// <summary>A document folder; drops onto a record pass none.</summary>
    public class FolderShort
    {
    }
}
