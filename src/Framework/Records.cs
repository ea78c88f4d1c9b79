/*
 * Defines the record model that the cache, lists and print page work with. EntityItem fixes each
 * record's type in its constructor and gives it a new id and matching create and modify times.
 * Subclasses only pass their type and add fields; ContactItem and CompanyItem compute Name.
 * Entity, the cache key, is rebuilt from the type and id on every read, and Clone makes a shallow
 * copy.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Framework.Business
{
    using Entity = PELDEBEX.ServerCluster.Object.Entity;

    /// <summary>A record shown in the panels.</summary>
    public interface IEntityItem
    {
        Guid Id { get; }
        string Name { get; }
        EntityType EntityType { get; }
        /// <summary>
        /// The key used by the cache and links, compared by value.
        /// </summary>
        Entity Entity { get; }
        /// <summary>The record's kind within its type (e.g. customer, supplier); sorted and shown on request.</summary>
        string TypeName { get; }
        string EmailAddress { get; }
        bool IfDisabled { get; }
        bool IfSystem { get; }
        DateTime CreateTime { get; }
        DateTime ModifyTime { get; }
        DateTime LastContactTime { get; }
        /// <summary>
        /// Used by ProjectDB.Read to hand out an editable copy.
        /// </summary>
        IEntityItem Clone();
    }

    [Serializable]
    public abstract class EntityItem : IEntityItem
    {
        protected EntityItem(EntityType entityType)
        {
            EntityType = entityType;
            // A fresh id on construction. The setter lets a record loaded from elsewhere take its
            // stored id.
            Id = Guid.NewGuid();
            // Both times start equal, at local time.
            CreateTime = ModifyTime = DateTime.Now;
        }

        public Guid Id { get; set; }
        public virtual string Name { get; set; }
        public EntityType EntityType { get; }
        /// <summary>
        /// A new Entity on every read. Compare keys with == or Equals, never by reference.
        /// </summary>
        public Entity Entity => new Entity(EntityType, Id);
        public string TypeName { get; set; }
        public string EmailAddress { get; set; }
        public bool IfDisabled { get; set; }
        public bool IfSystem { get; set; }
        public DateTime CreateTime { get; set; }
        public DateTime ModifyTime { get; set; }
        public DateTime LastContactTime { get; set; }
        public string Website { get; set; }

        /// <summary>
        /// Shallow: a cloned ContactItem shares the same PostAddress object with the original.
        /// </summary>
        public virtual IEntityItem Clone() => (IEntityItem)MemberwiseClone();
        public override string ToString() => Name;
    }

    [Serializable]
    public class PostAddress
    {
        public string Street1 { get; set; }
        public string City { get; set; }
        public string Zip { get; set; }
        public string Region { get; set; }
        public string Country { get; set; }
    }

    [Serializable]
    public class ContactItem : EntityItem
    {
        public ContactItem() : base(EntityType.Contact) { }

        public string FirstName { get; set; }
        public string LastName { get; set; }
        public PostAddress PostAddress { get; set; }
        /// <summary>
        /// Built from the two names, so a value set through the base Name setter is not what this
        /// returns. First name null with last name "B" joins to " B" and trims to "B".
        /// </summary>
        public override string Name => string.Join(" ", FirstName, LastName).Trim();
    }

    [Serializable]
    public class CompanyItem : EntityItem
    {
        public CompanyItem() : base(EntityType.Company) { }

        public string CompanyName { get; set; }
        /// <summary>
        /// Null whenever CompanyName is null.
        /// </summary>
        public override string Name => CompanyName;
    }

    [Serializable]
    public class ProjectItem : EntityItem
    {
        public ProjectItem() : base(EntityType.Project) { }

        public string Status { get; set; }
        /// <summary>
        /// No range is enforced.
        /// </summary>
        public int PercentComplete { get; set; }
    }

    /// <summary>A project as read from the cache for editing: a copy, written back by ProjectDB.Update.</summary>
    public class ProjectLong
    {
        /// <summary>
        /// Wraps the given item without copying it. ProjectDB.Read passes a clone.
        /// </summary>
        public ProjectLong(ProjectItem project)
        {
            Project = project;
        }

        public ProjectItem Project { get; }
    }

    [Serializable]
    public class UserShort : EntityItem
    {
        public UserShort() : base(EntityType.User) { }

        /// <summary>The user's own contact record.</summary>
        public Guid ContactId { get; set; }
    }

    [Serializable]
    public class CategoryItem : EntityItem
    {
        public CategoryItem() : base(EntityType.ActionCategory) { }
    }

    /// <summary>A category wrapped as a record, so it can travel as a clipboard parent.</summary>
    [Serializable]
    public class CategoryEntityItem : CategoryItem
    {
        /// <summary>
        /// Copies only Id and Name. Times are set to now, and every other field keeps its default.
        /// </summary>
        public CategoryEntityItem(CategoryItem category)
        {
            Id = category.Id;
            Name = category.Name;
        }
    }

    /// <summary>A non-record item (mail, note, ...) that a list may open with its records; the panels pass none.</summary>
    public class Item
    {
    }
}
