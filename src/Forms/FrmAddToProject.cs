using System;
using System.Linq;
using System.Windows.Forms;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Entity.ItemForm
{
    /// <summary>Asks for the project to add records to: a cached one, or the name of a new one.</summary>
    public class FrmAddToProject : DialogForm
    {
        private readonly ComboBox cboProject = new ComboBox { Name = "cboProject" };
        private readonly Button btnOK;

        /// <summary>Lists the cached projects, with the given name prefilled.</summary>
        public FrmAddToProject(string name) : base(LanguageService.GetString("Add.To.Project"), 344, 85)
        {
            AddField(LanguageService.GetString("Project.Field"), cboProject, 70);
            btnOK = AddButton("btnOK", LanguageService.GetString("Dialog.OK"), DialogResult.OK);
            AddButton("btnCancel", LanguageService.GetString("Dialog.Cancel"), DialogResult.Cancel);
            cboProject.TextChanged += (sender, e) => UpdateButtons();
            cboProject.SelectedIndexChanged += (sender, e) => UpdateButtons();
            cboProject.Items.AddRange(CommonDB.List(EntityType.Project)
                .Where(project => !string.IsNullOrWhiteSpace(project.Name))
                .OrderBy(project => project.Name, StringComparer.CurrentCultureIgnoreCase)
                .Cast<object>().ToArray());
            cboProject.Text = name ?? string.Empty;
            UpdateButtons();
        }

        /// <summary>The project's name as entered.</summary>
        public string ProjectName => cboProject.Text.Trim();

        /// <summary>The id of the cached project the name stands for; Guid.Empty for a new project.</summary>
        public Guid ProjectId
        {
            get
            {
                var name = ProjectName;
                if (cboProject.SelectedItem is IEntityItem selected && IsNamed(selected, name))
                    return selected.Id;
                var project = cboProject.Items.OfType<IEntityItem>().FirstOrDefault(item => IsNamed(item, name));
                return project?.Id ?? Guid.Empty;
            }
        }

        private static bool IsNamed(IEntityItem project, string name)
        {
            return string.Equals(project.Name?.Trim(), name, StringComparison.CurrentCultureIgnoreCase);
        }

        private void UpdateButtons() => btnOK.Enabled = ProjectName.Length > 0;
    }
}
