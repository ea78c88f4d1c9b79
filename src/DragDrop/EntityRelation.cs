/*
 * Static helpers that turn a drop or paste on a record panel into relation changes in the client
 * cache through EntityRelationDB. MoveEntity unlinks each item from its source parent under the
 * source relation and links it to the target under the panel's relation. The two project variants
 * forward to it unchanged, and InsertEntityLinks only adds links.
 */
using System.Collections.Generic;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Entity;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Framework.Common
{
    /// <summary>
    /// Moves and links records dropped or pasted onto a panel, through the client cache. The
    /// target is the record dropped on, or the panel's parent; links take the panel's relation.
    /// </summary>
    public static class EntityRelation
    {
        public static void MoveEntity(ISinglePanel panel, IList<IEntityItem> entities, IEntityItem srcParent, IEntityItem dest, EntityRelationType srcRelation)
        {
            // A null dest means the drop landed on no record, so the panel's parent becomes the
            // target.
            var target = dest ?? panel.ParentEntity;
            foreach (var entity in entities)
            {
                // Skips an unlink and relink under the same parent and relation, which would
                // change nothing; the test does not depend on the item, so it skips all items or
                // none.
                if (srcParent != null && srcParent.Entity == target.Entity && srcRelation == panel.ParentRelation)
                    continue;
                // Without a source parent nothing is unlinked, so the item keeps its existing
                // links and only gains the new one.
                if (srcParent != null)
                    EntityRelationDB.Unlink(panel, srcParent.Entity, entity.Entity, srcRelation);
                EntityRelationDB.Link(panel, target.Entity, entity.Entity, panel.ParentRelation);
            }
        }

        public static void MoveEntityFromProject(ISinglePanel panel, IList<IEntityItem> entities, IEntityItem project, IEntityItem dest, EntityRelationType srcRelation)
        {
            MoveEntity(panel, entities, project, dest, srcRelation);
        }

        public static void MoveProjectToEntity(ISinglePanel panel, IList<IEntityItem> projects, IEntityItem srcParent, IEntityItem dest, EntityRelationType srcRelation)
        {
            MoveEntity(panel, projects, srcParent, dest, srcRelation);
        }

        public static void InsertEntityLinks(ISinglePanel panel, IList<IEntityItem> entities, IEntityItem dest)
        {
            var target = dest ?? panel.ParentEntity;
            foreach (var entity in entities)
                EntityRelationDB.Link(panel, target.Entity, entity.Entity, panel.ParentRelation);
        }
    }
}
