using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Entity.ItemForm
{
    /// <summary>Makes the duplicate manager for a record class.</summary>
    public class FrmDuplicateManagerFactory
    {
        /// <summary>A form listing the cached records of the type that share a name, to merge them.</summary>
        public Form CreateFrmDuplicateManager(Type type)
        {
            return new FrmDuplicateManager(type ?? throw new ArgumentNullException(nameof(type)));
        }
    }

    /// <summary>Lists groups of cached records that share a name (case-insensitive, trimmed); Merge opens FrmMerge on one.</summary>
    internal class FrmDuplicateManager : Form
    {
        private readonly Type type;
        private Label lblDuplicates;
        private ListBox lstDuplicates;
        private Button btnMerge;
        private Button btnClose;

        public FrmDuplicateManager(Type type)
        {
            this.type = type;
            InitializeComponent();
            LoadGroups();
        }

        private void LoadGroups()
        {
            var records = Enum.GetValues(typeof(EntityType)).Cast<EntityType>().Distinct()
                .SelectMany(CommonDB.List)
                .Where(item => type.IsInstanceOfType(item) && !string.IsNullOrWhiteSpace(item.Name));
            var groups = records
                .GroupBy(item => item.Name.Trim(), StringComparer.CurrentCultureIgnoreCase)
                .Where(group => group.Count() > 1)
                .OrderBy(group => group.Key, StringComparer.CurrentCultureIgnoreCase)
                .Select(group => new DuplicateRow(group.Key, group.ToList()));
            lstDuplicates.BeginUpdate();
            lstDuplicates.Items.Clear();
            lstDuplicates.Items.AddRange(groups.Cast<object>().ToArray());
            lstDuplicates.EndUpdate();
            if (lstDuplicates.Items.Count > 0)
                lstDuplicates.SelectedIndex = 0;
            UpdateButtons();
        }

        private void UpdateButtons() => btnMerge.Enabled = lstDuplicates.SelectedItem != null;

        private void OnMergeClick(object sender, EventArgs e)
        {
            if (!(lstDuplicates.SelectedItem is DuplicateRow row))
                return;
            var frmMerge = new FrmMerge();
            frmMerge.Left = Left + (Width - frmMerge.Width) / 2;
            frmMerge.Top = Top + (Height - frmMerge.Height) / 2;
            frmMerge.LoadMergeList(row.Records);
            frmMerge.FormClosed += (s, args) =>
            {
                if (!IsDisposed)
                    LoadGroups();
            };
            frmMerge.Show(this);
        }

        private void InitializeComponent()
        {
            lblDuplicates = new Label();
            lstDuplicates = new ListBox();
            btnMerge = new Button();
            btnClose = new Button();
            SuspendLayout();

            lblDuplicates.Name = "lblDuplicates";
            lblDuplicates.Text = "&Records that share a name:";
            lblDuplicates.AutoSize = true;
            lblDuplicates.Location = new Point(12, 9);
            lblDuplicates.TabIndex = 0;

            lstDuplicates.Name = "lstDuplicates";
            lstDuplicates.IntegralHeight = false;
            lstDuplicates.Location = new Point(12, 28);
            lstDuplicates.Size = new Size(356, 256);
            lstDuplicates.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lstDuplicates.TabIndex = 1;
            lstDuplicates.SelectedIndexChanged += (sender, e) => UpdateButtons();
            lstDuplicates.DoubleClick += OnMergeClick;

            btnMerge.Name = "btnMerge";
            btnMerge.Text = "&Merge...";
            btnMerge.Location = new Point(212, 296);
            btnMerge.Size = new Size(75, 25);
            btnMerge.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnMerge.TabIndex = 2;
            btnMerge.Click += OnMergeClick;

            btnClose.Name = "btnClose";
            btnClose.Text = "Close";
            btnClose.Location = new Point(293, 296);
            btnClose.Size = new Size(75, 25);
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.TabIndex = 3;
            btnClose.Click += (sender, e) => Close();

            Text = "Duplicate records";
            ClientSize = new Size(380, 333);
            MinimumSize = new Size(280, 200);
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            MinimizeBox = false;
            AcceptButton = btnMerge;
            CancelButton = btnClose;
            Controls.Add(lblDuplicates);
            Controls.Add(lstDuplicates);
            Controls.Add(btnMerge);
            Controls.Add(btnClose);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>One group of records with the same name, shown as "Name (n)".</summary>
        private sealed class DuplicateRow
        {
            public DuplicateRow(string name, IList<IEntityItem> records)
            {
                Name = name;
                Records = records;
            }

            public string Name { get; }
            public IList<IEntityItem> Records { get; }

            public override string ToString() => Name + " (" + Records.Count + ")";
        }
    }
}
