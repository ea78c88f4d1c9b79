using System;
using System.Drawing;
using System.Windows.Forms;
using PELDEBEX.Client.Framework.Business;

namespace PELDEBEX.Client.Entity.ItemForm
{
    /// <summary>Edits a project's percent complete; OK writes it to the project, Cancel leaves it.</summary>
    public class FrmEditPercent : Form
    {
        private readonly ProjectItem project;
        private Label lblPercent;
        private NumericUpDown nudPercent;
        private Button btnOK;
        private Button btnCancel;

        public FrmEditPercent(ProjectItem project)
        {
            this.project = project ?? throw new ArgumentNullException(nameof(project));
            InitializeComponent();
            nudPercent.Value = Math.Max(0, Math.Min(100, project.PercentComplete));
        }

        private void OnOKClick(object sender, EventArgs e)
        {
            project.PercentComplete = (int)nudPercent.Value;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            lblPercent = new Label();
            nudPercent = new NumericUpDown();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();

            lblPercent.Name = "lblPercent";
            lblPercent.Text = "&Percent complete:";
            lblPercent.AutoSize = true;
            lblPercent.Location = new Point(12, 15);
            lblPercent.TabIndex = 0;

            nudPercent.Name = "nudPercent";
            nudPercent.Minimum = 0;
            nudPercent.Maximum = 100;
            nudPercent.Location = new Point(120, 12);
            nudPercent.Size = new Size(60, 20);
            nudPercent.TabIndex = 1;

            btnOK.Name = "btnOK";
            btnOK.Text = "OK";
            btnOK.Location = new Point(76, 48);
            btnOK.Size = new Size(75, 25);
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.TabIndex = 2;
            btnOK.Click += OnOKClick;

            btnCancel.Name = "btnCancel";
            btnCancel.Text = "Cancel";
            btnCancel.Location = new Point(157, 48);
            btnCancel.Size = new Size(75, 25);
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.TabIndex = 3;

            Text = "Edit percent complete";
            ClientSize = new Size(244, 85);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
            MaximizeBox = false;
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.Add(lblPercent);
            Controls.Add(nudPercent);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
