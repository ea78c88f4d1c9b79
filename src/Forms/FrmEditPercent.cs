/*
 * Fixed-size dialog that edits a project's percent complete with a 0–100 spinner. OK writes the
 * value to the ProjectItem and closes; Cancel closes without writing.
 */
using System;
using System.Windows.Forms;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Language;

namespace PELDEBEX.Client.Entity.ItemForm
{
    /// <summary>Edits a project's percent complete; OK writes it to the project, Cancel leaves it.</summary>
    public class FrmEditPercent : DialogForm
    {
        private readonly ProjectItem project;
        private readonly NumericUpDown nudPercent = new NumericUpDown { Name = "nudPercent", Minimum = 0, Maximum = 100 };

        public FrmEditPercent(ProjectItem project) : base(LanguageService.GetString("Edit.Percent.Complete"), 244, 85)
        {
            this.project = project ?? throw new ArgumentNullException(nameof(project));
            AddField(LanguageService.GetString("Percent.Complete.Field"), nudPercent, 120, 60);
            AddButton("btnOK", LanguageService.GetString("Dialog.OK"), DialogResult.None, OnOKClick);
            AddButton("btnCancel", LanguageService.GetString("Dialog.Cancel"), DialogResult.Cancel);
            // Clamped because NumericUpDown.Value throws outside Minimum and Maximum: a stored 120
            // shows as 100 and a stored -5 as 0.
            nudPercent.Value = Math.Max(0, Math.Min(100, project.PercentComplete));
        }

        private void OnOKClick(object sender, EventArgs e)
        {
            project.PercentComplete = (int)nudPercent.Value;
            DialogResult = DialogResult.OK;
        }
    }
}
