/*
 * Binds the library's list panels to the seeded data. RecordListPanel switches on every panel menu
 * at construction, loads its rows through ExampleData.Linked with the subclass's PanelEntityType,
 * and accepts any drop as move or copy. The two subclasses only choose the record type, while
 * CompanyCheckedList lists every cached company regardless of links.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Entity;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.ServerCluster.Object;

namespace Example
{
    /// <summary>The host's part: a list panel of the library for one record type, over the records linked to its parent.</summary>
    public abstract class RecordListPanel<T> : CtrlEntityListViewPanel<T> where T : IEntityItem
    {
        protected RecordListPanel(IMultiPanel parent) : base(parent)
        {
            ExampleData.OfferAllMenus(PanelMenus);
        }

        protected override IList<T> _LoadEntities(IEntityItem entityItem, EntityRelationType relationType)
        {
            // PanelEntityType decides which cached type the related ids are looked up as; a
            // mismatched type yields an empty list rather than an error.
            return ExampleData.Linked<T>(entityItem, PanelEntityType, relationType);
        }

        /// <summary>
        /// Both effects are offered for any dropped object onto any record.
        /// </summary>
        protected override DragDropEffects _GetDropEffect(object dropObj, IEntityItem destItem) => DragDropEffects.Move | DragDropEffects.Copy;
    }

    public class ContactListPanel : RecordListPanel<ContactItem>
    {
        public ContactListPanel(IMultiPanel parent) : base(parent)
        {
        }

        public override EntityType PanelEntityType => EntityType.Contact;
    }

    public class ProjectListPanel : RecordListPanel<ProjectItem>
    {
        public ProjectListPanel(IMultiPanel parent) : base(parent)
        {
        }

        public override EntityType PanelEntityType => EntityType.Project;
    }

    /// <summary>A checked list of all cached companies.</summary>
    public class CompanyCheckedList : CtrlEntityCheckedList<CompanyItem>
    {
        protected override IEntityItem[] _loadItems() => CommonDB.List(EntityType.Company).ToArray();
    }
}
