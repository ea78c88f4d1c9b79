using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Entity.ItemForm
{
    /// <summary>Asks for the project to add records to: a cached one, or the name of a new one.</summary>
    public class FrmAddToProject : Form
    {
        private Label lblProject;
        private ComboBox cboProject;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>Lists the cached projects, with the given name prefilled.</summary>
        public FrmAddToProject(string name)
        {
            InitializeComponent();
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

        private void InitializeComponent()
        {
            lblProject = new Label();
            cboProject = new ComboBox();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();

            lblProject.Name = "lblProject";
            lblProject.Text = "&Project:";
            lblProject.AutoSize = true;
            lblProject.Location = new Point(12, 15);
            lblProject.TabIndex = 0;

            cboProject.Name = "cboProject";
            cboProject.DropDownStyle = ComboBoxStyle.DropDown;
            cboProject.Location = new Point(70, 12);
            cboProject.Size = new Size(262, 21);
            cboProject.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cboProject.TabIndex = 1;
            cboProject.TextChanged += (sender, e) => UpdateButtons();
            cboProject.SelectedIndexChanged += (sender, e) => UpdateButtons();

            btnOK.Name = "btnOK";
            btnOK.Text = "OK";
            btnOK.Location = new Point(176, 48);
            btnOK.Size = new Size(75, 25);
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.DialogResult = DialogResult.OK;
            btnOK.TabIndex = 2;

            btnCancel.Name = "btnCancel";
            btnCancel.Text = "Cancel";
            btnCancel.Location = new Point(257, 48);
            btnCancel.Size = new Size(75, 25);
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.TabIndex = 3;

            Text = "Add to project";
            ClientSize = new Size(344, 85);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
            MaximizeBox = false;
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.Add(lblProject);
            Controls.Add(cboProject);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
