/*
 * Fixed-size dialog that edits a project's status in a combo offering fixed choices that also
 * takes free text. OK writes the trimmed text to the project; Cancel writes nothing.
 */
using System;
using System.Windows.Forms;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Language;

namespace PELDEBEX.Client.Entity.ItemForm
{
    /// <summary>Edits a project's status; OK writes it to the project, Cancel leaves it.</summary>
    public class FrmEditStatus : DialogForm
    {
        private static readonly string[] statuses = { "Open", "In progress", "On hold", "Closed" };

        private readonly ProjectLong project;
        private readonly ComboBox cboStatus = new ComboBox { Name = "cboStatus" };

        public FrmEditStatus(ProjectLong project) : base(LanguageService.GetString("Edit.Status"), 264, 85)
        {
            this.project = project ?? throw new ArgumentNullException(nameof(project));
            AddField(LanguageService.GetString("Status.Field"), cboStatus, 70);
            AddButton("btnOK", LanguageService.GetString("Dialog.OK"), DialogResult.None, OnOKClick);
            AddButton("btnCancel", LanguageService.GetString("Dialog.Cancel"), DialogResult.Cancel);
            cboStatus.Items.AddRange(statuses);
            var status = project.Project.Status;
            // A stored status missing from the list, such as "Archived", is added as an extra item
            // so it shows in the drop-down. FindStringExact ignores case, so "closed" matches
            // "Closed" and is not added.
            if (!string.IsNullOrEmpty(status) && cboStatus.FindStringExact(status) < 0)
                cboStatus.Items.Add(status);
            cboStatus.Text = status ?? string.Empty;
        }

        private void OnOKClick(object sender, EventArgs e)
        {
            project.Project.Status = cboStatus.Text.Trim();
            DialogResult = DialogResult.OK;
        }
    }
}
