using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Entity.ItemForm
{
    using Entity = PELDEBEX.ServerCluster.Object.Entity;

    /// <summary>
    /// Merges records into the one the user keeps: the others' links move to it, then the others
    /// are removed.
    /// </summary>
    public class FrmMerge : Form
    {
        private Label lblRecords;
        private ListBox lstRecords;
        private Button btnMerge;
        private Button btnCancel;

        public FrmMerge()
        {
            InitializeComponent();
            UpdateButtons();
        }

        /// <summary>Lists the records to merge; the first is selected.</summary>
        public void LoadMergeList(IList<IEntityItem> list)
        {
            lstRecords.BeginUpdate();
            lstRecords.Items.Clear();
            foreach (var item in list ?? new List<IEntityItem>())
            {
                if (item != null)
                    lstRecords.Items.Add(new MergeRow(item));
            }
            lstRecords.EndUpdate();
            if (lstRecords.Items.Count > 0)
                lstRecords.SelectedIndex = 0;
            UpdateButtons();
        }

        private void UpdateButtons() => btnMerge.Enabled = lstRecords.Items.Count > 1 && lstRecords.SelectedItem != null;

        private void OnMergeClick(object sender, EventArgs e)
        {
            if (!(lstRecords.SelectedItem is MergeRow keptRow))
                return;
            var kept = keptRow.Item.Entity;
            foreach (var other in lstRecords.Items.Cast<MergeRow>().Select(row => row.Item).Where(item => item.Entity != kept))
            {
                foreach (var relation in EntityRelationDB.ListRelations(other.Entity))
                {
                    var otherIsLeft = new Entity(relation.LeftType, relation.LeftId) == other.Entity;
                    var partner = otherIsLeft ? new Entity(relation.RightType, relation.RightId) : new Entity(relation.LeftType, relation.LeftId);
                    if (partner == kept || partner == other.Entity)
                        continue;
                    if (otherIsLeft)
                        EntityRelationDB.Link(this, kept, partner, relation.Type);
                    else
                        EntityRelationDB.Link(this, partner, kept, relation.Type);
                }
                CommonDB.Remove(this, CommonDB.GetEntityItem(other.Entity) ?? other);
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            lblRecords = new Label();
            lstRecords = new ListBox();
            btnMerge = new Button();
            btnCancel = new Button();
            SuspendLayout();

            lblRecords.Name = "lblRecords";
            lblRecords.Text = "&Choose the record to keep; the others are merged into it and removed:";
            lblRecords.AutoSize = true;
            lblRecords.Location = new Point(12, 9);
            lblRecords.TabIndex = 0;

            lstRecords.Name = "lstRecords";
            lstRecords.IntegralHeight = false;
            lstRecords.Location = new Point(12, 28);
            lstRecords.Size = new Size(416, 196);
            lstRecords.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lstRecords.TabIndex = 1;
            lstRecords.SelectedIndexChanged += (sender, e) => UpdateButtons();

            btnMerge.Name = "btnMerge";
            btnMerge.Text = "&Merge";
            btnMerge.Location = new Point(272, 236);
            btnMerge.Size = new Size(75, 25);
            btnMerge.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnMerge.TabIndex = 2;
            btnMerge.Click += OnMergeClick;

            btnCancel.Name = "btnCancel";
            btnCancel.Text = "Cancel";
            btnCancel.Location = new Point(353, 236);
            btnCancel.Size = new Size(75, 25);
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.TabIndex = 3;
            btnCancel.Click += (sender, e) => Close();

            Text = "Merge records";
            ClientSize = new Size(440, 273);
            MinimumSize = new Size(320, 200);
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            MinimizeBox = false;
            AcceptButton = btnMerge;
            CancelButton = btnCancel;
            Controls.Add(lblRecords);
            Controls.Add(lstRecords);
            Controls.Add(btnMerge);
            Controls.Add(btnCancel);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>A listed record, shown with what tells duplicates apart.</summary>
        private sealed class MergeRow
        {
            public MergeRow(IEntityItem item)
            {
                Item = item;
            }

            public IEntityItem Item { get; }

            public override string ToString()
            {
                var parts = new[] { Item.TypeName, Item.EmailAddress, "created " + Item.CreateTime.ToString("g", CultureInfo.CurrentCulture) };
                return Item.Name + " (" + string.Join(", ", parts.Where(part => !string.IsNullOrWhiteSpace(part))) + ")";
            }
        }
    }
}
