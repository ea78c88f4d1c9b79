/*
 * Builds and runs the duplicate manager. The factory checks the record class and returns the form,
 * which scans the cache lists for records of that class, groups them by trimmed name ignoring case
 * and shows the groups of two or more. Merge or a double-click hands the selected group to a
 * FrmMerge opened over it. When that form closes, the groups are reloaded so merged records drop
 * out.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Entity.ItemForm
{
    /// <summary>Makes the duplicate manager for a record class.</summary>
    public class FrmDuplicateManagerFactory
    {
        /// <summary>A form listing the cached records of the type that share a name, to merge them.</summary>
        public Form CreateFrmDuplicateManager(Type type)
        {
            // Throws at once on a null type rather than later in LoadGroups, where
            // type.IsInstanceOfType runs for each record.
            return new FrmDuplicateManager(type ?? throw new ArgumentNullException(nameof(type)));
        }
    }

    /// <summary>Lists groups of cached records that share a name (case-insensitive, trimmed); Merge opens FrmMerge on one.</summary>
    internal class FrmDuplicateManager : DialogForm
    {
        private readonly Type type;
        private readonly ListBox lstDuplicates = new ListBox { Name = "lstDuplicates", IntegralHeight = false };
        private readonly Button btnMerge;

        public FrmDuplicateManager(Type type) : base(LanguageService.GetString("Duplicate.Records"), 380, 333, new Size(280, 200))
        {
            this.type = type;
            // Replaces the base's CenterParent, so the form opens wherever its Location is set.
            StartPosition = FormStartPosition.Manual;
            AddBody(LanguageService.GetString("Duplicate.Records.Field"), lstDuplicates);
            // As the first button added, Merge is also the AcceptButton, so Enter merges the
            // selected group; DialogResult.None keeps the dialog open afterwards.
            btnMerge = AddButton("btnMerge", LanguageService.GetString("Merge.Dialog.Button"), DialogResult.None, OnMergeClick);
            AddButton("btnClose", LanguageService.GetString("Dialog.Close"), DialogResult.Cancel, (sender, e) => Close());
            lstDuplicates.SelectedIndexChanged += (sender, e) => UpdateButtons();
            lstDuplicates.DoubleClick += OnMergeClick;
            LoadGroups();
        }

        private void LoadGroups()
        {
            // Lists the cache for each EntityType value, with Distinct dropping enum members that
            // share a value. It then keeps instances of the requested class that have a non-blank
            // name.
            var records = Enum.GetValues(typeof(EntityType)).Cast<EntityType>().Distinct()
                .SelectMany(CommonDB.List)
                .Where(item => type.IsInstanceOfType(item) && !string.IsNullOrWhiteSpace(item.Name));
            // Trimmed names are compared ignoring case: "Acme", " acme " and "ACME" form one group
            // keyed by the first name seen, "Acme", and it is listed as "Acme (3)".
            var groups = records
                .GroupBy(item => item.Name.Trim(), StringComparer.CurrentCultureIgnoreCase)
                .Where(group => group.Count() > 1)
                .OrderBy(group => group.Key, StringComparer.CurrentCultureIgnoreCase)
                .Select(group => new DuplicateRow(group.Key, group.ToList()));
            lstDuplicates.BeginUpdate();
            lstDuplicates.Items.Clear();
            lstDuplicates.Items.AddRange(groups.Cast<object>().ToArray());
            lstDuplicates.EndUpdate();
            // The first group is selected so Merge is enabled at once; with no groups it stays
            // disabled.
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
            // Centred over this form by hand, because FrmMerge sets its start position to Manual.
            frmMerge.Left = Left + (Width - frmMerge.Width) / 2;
            frmMerge.Top = Top + (Height - frmMerge.Height) / 2;
            frmMerge.LoadMergeList(row.Records);
            // Runs after the merge form closes, whether it merged or was cancelled; the IsDisposed
            // check covers this form having been disposed by then.
            frmMerge.FormClosed += (s, args) =>
            {
                if (!IsDisposed)
                    LoadGroups();
            };
            // Modeless and owned by this form, so the duplicate list stays visible while merging.
            frmMerge.Show(this);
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
