using System;
using System.Drawing;
using System.Windows.Forms;
using PELDEBEX.Client.Framework.Business;

namespace PELDEBEX.Client.Entity.ItemForm
{
    /// <summary>Edits a project's status; OK writes it to the project, Cancel leaves it.</summary>
    public class FrmEditStatus : Form
    {
        private static readonly string[] statuses = { "Open", "In progress", "On hold", "Closed" };

        private readonly ProjectLong project;
        private Label lblStatus;
        private ComboBox cboStatus;
        private Button btnOK;
        private Button btnCancel;

        public FrmEditStatus(ProjectLong project)
        {
            this.project = project ?? throw new ArgumentNullException(nameof(project));
            InitializeComponent();
            cboStatus.Items.AddRange(statuses);
            var status = project.Project.Status;
            if (!string.IsNullOrEmpty(status) && cboStatus.FindStringExact(status) < 0)
                cboStatus.Items.Add(status);
            cboStatus.Text = status ?? string.Empty;
        }

        private void OnOKClick(object sender, EventArgs e)
        {
            project.Project.Status = cboStatus.Text.Trim();
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            lblStatus = new Label();
            cboStatus = new ComboBox();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();

            lblStatus.Name = "lblStatus";
            lblStatus.Text = "&Status:";
            lblStatus.AutoSize = true;
            lblStatus.Location = new Point(12, 15);
            lblStatus.TabIndex = 0;

            cboStatus.Name = "cboStatus";
            cboStatus.DropDownStyle = ComboBoxStyle.DropDown;
            cboStatus.Location = new Point(70, 12);
            cboStatus.Size = new Size(182, 21);
            cboStatus.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cboStatus.TabIndex = 1;

            btnOK.Name = "btnOK";
            btnOK.Text = "OK";
            btnOK.Location = new Point(96, 48);
            btnOK.Size = new Size(75, 25);
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.TabIndex = 2;
            btnOK.Click += OnOKClick;

            btnCancel.Name = "btnCancel";
            btnCancel.Text = "Cancel";
            btnCancel.Location = new Point(177, 48);
            btnCancel.Size = new Size(75, 25);
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.TabIndex = 3;

            Text = "Edit status";
            ClientSize = new Size(264, 85);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
            MaximizeBox = false;
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.Add(lblStatus);
            Controls.Add(cboStatus);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
