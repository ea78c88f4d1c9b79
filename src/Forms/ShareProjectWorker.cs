using System;
using System.Collections.Generic;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Entity.Action
{
    /// <summary>The records to add to a project.</summary>
    public class ShareProjectArgs
    {
        public ShareProjectArgs(IList<IEntityItem> entities, EntityType entityType)
        {
            Entities = entities;
        }

        public IList<IEntityItem> Entities { get; }
    }

    /// <summary>Adds records to a cached project, or to a new one made under the given name.</summary>
    public class ShareProjectWorker : AsyncWorker<ShareProjectArgs, ProjectLong>
    {
        private readonly Guid projectId;
        private readonly string projectName;

        /// <summary>projectId Guid.Empty makes a new project named projectName.</summary>
        public ShareProjectWorker(Guid projectId, string projectName)
        {
            this.projectId = projectId;
            this.projectName = projectName;
        }

        /// <summary>Makes or reads the project, links every record to it as a member and returns it.</summary>
        protected override ProjectLong DoWork(ShareProjectArgs args)
        {
            ProjectLong project;
            if (projectId == Guid.Empty)
            {
                if (string.IsNullOrWhiteSpace(projectName))
                    throw new ArgumentException("A new project needs a name.");
                var item = new ProjectItem { Name = projectName.Trim() };
                CommonDB.Add(this, item);
                project = new ProjectLong(item);
            }
            else
            {
                project = ProjectDB.Read(projectId) ?? throw new InvalidOperationException("The project " + projectId + " is not in the cache.");
            }
            foreach (var record in args?.Entities ?? new List<IEntityItem>())
            {
                if (record != null && record.Entity != project.Project.Entity)
                    EntityRelationDB.Link(this, project.Project.Entity, record.Entity, EntityRelationType.Member);
            }
            return project;
        }
    }
}
