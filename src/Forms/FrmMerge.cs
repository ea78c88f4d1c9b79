/*
 * Merges a set of records into the one selected as kept. LoadMergeList fills the list and skips
 * nulls; merging needs at least two rows and a selection. For each other record, every cached
 * relation is re-created on the kept record with the same type and side. The other record is then
 * removed from the cache, and the dialog closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Entity.ItemForm
{
    using Entity = PELDEBEX.ServerCluster.Object.Entity;

    /// <summary>
    /// Merges records into the one the user keeps: the others' links move to it, then the others
    /// are removed.
    /// </summary>
    public class FrmMerge : DialogForm
    {
        private readonly ListBox lstRecords = new ListBox { Name = "lstRecords", IntegralHeight = false };
        private readonly Button btnMerge;

        public FrmMerge() : base(LanguageService.GetString("Merge.Records"), 440, 273, new Size(320, 200))
        {
            StartPosition = FormStartPosition.Manual;
            AddBody(LanguageService.GetString("Merge.Choose.Kept"), lstRecords);
            btnMerge = AddButton("btnMerge", LanguageService.GetString("Merge.Button"), DialogResult.None, OnMergeClick);
            AddButton("btnCancel", LanguageService.GetString("Dialog.Cancel"), DialogResult.Cancel, (sender, e) => Close());
            lstRecords.SelectedIndexChanged += (sender, e) => UpdateButtons();
            UpdateButtons();
        }

        /// <summary>Lists the records to merge; the first is selected.</summary>
        public void LoadMergeList(IList<IEntityItem> list)
        {
            lstRecords.BeginUpdate();
            lstRecords.Items.Clear();
            // A null list gives an empty dialog with Merge disabled rather than throwing.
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

        /// <summary>
        /// A single row has nothing to merge into it, so Merge stays disabled.
        /// </summary>
        private void UpdateButtons() => btnMerge.Enabled = lstRecords.Items.Count > 1 && lstRecords.SelectedItem != null;

        private void OnMergeClick(object sender, EventArgs e)
        {
            if (!(lstRecords.SelectedItem is MergeRow keptRow))
                return;
            var kept = keptRow.Item.Entity;
            // Compares by entity, so rows for the same entity as the kept one are neither relinked
            // nor removed.
            foreach (var other in lstRecords.Items.Cast<MergeRow>().Select(row => row.Item).Where(item => item.Entity != kept))
            {
                foreach (var relation in EntityRelationDB.ListRelations(other.Entity))
                {
                    // Finds which side of the relation the other record holds, so the kept record
                    // takes the same side. With the other record on the left and a contact on the
                    // right, the new link has kept on the left and the contact on the right.
                    var otherIsLeft = new Entity(relation.LeftType, relation.LeftId) == other.Entity;
                    var partner = otherIsLeft ? new Entity(relation.RightType, relation.RightId) : new Entity(relation.LeftType, relation.LeftId);
                    // A link to the kept record would become a self-link, and a link of the record
                    // to itself goes with it, so both are skipped.
                    if (partner == kept || partner == other.Entity)
                        continue;
                    if (otherIsLeft)
                        EntityRelationDB.Link(this, kept, partner, relation.Type);
                    else
                        EntityRelationDB.Link(this, partner, kept, relation.Type);
                }
                // Removes the cache's own item for the entity when there is one, else the listed
                // item.
                CommonDB.Remove(this, CommonDB.GetEntityItem(other.Entity) ?? other);
            }
            DialogResult = DialogResult.OK;
            Close();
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
                // Type, email and creation time tell same-named records apart. Blank parts are
                // dropped, so a record without an email shows only its type and creation time in
                // brackets.
                var parts = new[] { Item.TypeName, Item.EmailAddress, LanguageService.GetString("Created.0", Item.CreateTime.ToString("g", CultureInfo.CurrentCulture)) };
                return Item.Name + " (" + string.Join(", ", parts.Where(part => !string.IsNullOrWhiteSpace(part))) + ")";
            }
        }
    }
}
