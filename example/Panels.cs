using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Entity;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.ServerCluster.Object;

namespace Example
{
    /// <summary>The host's part: list panels of the library for one record type each.</summary>
    public class ContactListPanel : CtrlEntityListViewPanel<ContactItem>
    {
        public ContactListPanel(IMultiPanel parent) : base(parent)
        {
            ExampleData.OfferAllMenus(PanelMenus);
        }

        public override EntityType PanelEntityType => EntityType.Contact;

        protected override IList<ContactItem> _LoadEntities(IEntityItem entityItem, EntityRelationType relationType)
        {
            return ExampleData.Linked<ContactItem>(entityItem, EntityType.Contact, relationType);
        }

        protected override DragDropEffects _GetDropEffect(object dropObj, IEntityItem destItem) => DragDropEffects.Move | DragDropEffects.Copy;
    }

    public class ProjectListPanel : CtrlEntityListViewPanel<ProjectItem>
    {
        public ProjectListPanel(IMultiPanel parent) : base(parent)
        {
            ExampleData.OfferAllMenus(PanelMenus);
        }

        public override EntityType PanelEntityType => EntityType.Project;

        protected override IList<ProjectItem> _LoadEntities(IEntityItem entityItem, EntityRelationType relationType)
        {
            return ExampleData.Linked<ProjectItem>(entityItem, EntityType.Project, relationType);
        }

        protected override DragDropEffects _GetDropEffect(object dropObj, IEntityItem destItem) => DragDropEffects.Move | DragDropEffects.Copy;
    }

    /// <summary>A checked list of all cached companies.</summary>
    public class CompanyCheckedList : CtrlEntityCheckedList<CompanyItem>
    {
        protected override IEntityItem[] _loadItems() => CommonDB.List(EntityType.Company).ToArray();
    }
}
