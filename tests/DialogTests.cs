/*
 * Tests the dialogs that list buttons open: printing and copying a record's details, adding
 * records to a project, editing a project's status and percent, and the duplicates manager and
 * merge. WithDialog is given the steps to take on the dialog of the named type and the click that
 * opens it, and Pump with a condition is used to wait for a result. Results are checked in
 * CommonDB, EntityRelationDB and ProjectDB, in the rows shown and on the clipboard.
 */
using System.Linq;
using System.Windows.Forms;
using Example;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Entity.ItemForm;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.ServerCluster.Object;
using Xunit;

namespace Tests
{
    public class DialogTests : Host
    {
        /// <summary>
        /// Searches all nested controls by name; Single throws unless exactly one matches.
        /// </summary>
        private static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        private static string[] ProjectsOf(IEntityItem record)
        {
            // Names of the projects the record is a Member of, found by id and then looked up in
            // CommonDB.
            return EntityRelationDB.ListAllIds(record.EntityType, record.Id, EntityType.Project, EntityRelationType.Member)
                .Select(id => CommonDB.GetEntityItem(new Entity(EntityType.Project, id)).Name).ToArray();
        }

        private void SelectProject()
        {
            // The first project row, which the later asserts read as the Website project.
            Main.Projects.CtrlListView.Items[0].Selected = true;
            Pump();
        }

        [Fact]
        public void PrintShowsTheDetailsAndCopyDetailsPutsThemOnTheClipboardAsText()
        {
            Select(Main.AcmeContacts, "Alice Archer");
            string shown = null;
            WithDialog<FrmPrintEntity>(form =>
            {
                shown = Find<TextBox>(form, "txtDetails").Text;
                form.Close();
            }, () =>
            {
                Click(Main.AcmeContacts, "PrintDetailsButton");
                // Waits until the dialog's handler has read the details text.
                Pump(() => shown != null);
            });
            Assert.Contains("Alice Archer", shown);
            Assert.Contains("alice@acme.example", shown);

            Click(Main.AcmeContacts, "CopyDetailsButton");
            // The wait is for the city Springfield, part of the copied details, to appear on the
            // clipboard.
            Pump(() => Clipboard.GetText().Contains("Springfield"));
            Assert.Contains("Alice Archer", Clipboard.GetText());
            // No < appears in the text, so the details are copied as plain text, not markup.
            Assert.DoesNotContain("<", Clipboard.GetText());
        }

        [Fact]
        public void AddToProjectMakesANewProjectOrUsesAnExistingOneAndLinksTheRecords()
        {
            Select(Main.AcmeContacts, "Alice Archer", "Bob Baker");
            WithDialog<FrmAddToProject>(form =>
            {
                Find<ComboBox>(form, "cboProject").Text = "Launch";
                Find<Button>(form, "btnOK").PerformClick();
            }, () => Click(Main.AcmeContacts, "AddToProjectItem"));
            // Typing a name no project has yet creates the project Launch and links both records
            // to it.
            Pump(() => ProjectsOf(ExampleData.Bob).Length == 1);
            Assert.Equal(new[] { "Launch" }, ProjectsOf(ExampleData.Alice));
            Assert.Equal(new[] { "Launch" }, ProjectsOf(ExampleData.Bob));
            Assert.Contains("Launch", Rows(Main.Projects));

            Select(Main.AcmeContacts, "Alice Archer");
            WithDialog<FrmAddToProject>(form =>
            {
                Find<ComboBox>(form, "cboProject").Text = "New website";
                Find<Button>(form, "btnOK").PerformClick();
            }, () => Click(Main.AcmeContacts, "AddToProjectItem"));
            Pump(() => ProjectsOf(ExampleData.Alice).Length == 2);
            // There are 2 projects in all, Website and Launch: "New website" matched the existing
            // project, so Alice gained a second project and none was created.
            Assert.Equal(2, CommonDB.List(EntityType.Project).Count());
        }

        [Fact]
        public void StatusAndPercentAreSavedOnOkOnly()
        {
            SelectProject();
            WithDialog<FrmEditStatus>(form =>
            {
                Find<ComboBox>(form, "cboStatus").Text = "Closed";
                Find<Button>(form, "btnOK").PerformClick();
            }, () => Click(Main.Projects, "EditStatusItem"));
            Assert.Equal("Closed", ProjectDB.Read(ExampleData.Website.Id).Project.Status);

            WithDialog<FrmEditPercent>(form =>
            {
                Find<NumericUpDown>(form, "nudPercent").Value = 80;
                Find<Button>(form, "btnCancel").PerformClick();
            }, () => Click(Main.Projects, "EditPercentItem"));
            // Cancel keeps the stored percent, 10 in the example data; only OK saves the 80.
            Assert.Equal(10, ProjectDB.Read(ExampleData.Website.Id).Project.PercentComplete);

            WithDialog<FrmEditPercent>(form =>
            {
                Find<NumericUpDown>(form, "nudPercent").Value = 80;
                Find<Button>(form, "btnOK").PerformClick();
            }, () => Click(Main.Projects, "EditPercentItem"));
            Assert.Equal(80, ProjectDB.Read(ExampleData.Website.Id).Project.PercentComplete);
        }

        [Fact]
        public void MergingKeepsOneRecordWithTheOthersLinksAndTheManagerListsDuplicates()
        {
            var twin = new ContactItem { FirstName = "Alice", LastName = "Archer" };
            CommonDB.Add(null, twin);
            // A second Alice, linked to both companies, makes her a duplicate.
            EntityRelationDB.Link(null, ExampleData.Acme.Entity, twin.Entity, EntityRelationType.Member);
            EntityRelationDB.Link(null, ExampleData.Globex.Entity, twin.Entity, EntityRelationType.Member);

            Click(Main.AcmeContacts, "DuplicatesButton");
            // The duplicates manager is the one open form that holds lstDuplicates.
            var manager = Application.OpenForms.Cast<Form>().Single(form => form.Controls.Find("lstDuplicates", true).Any());
            // Each duplicate name is listed once with its count, here Alice Archer (2).
            Assert.Equal(new[] { "Alice Archer (2)" }, Find<ListBox>(manager, "lstDuplicates").Items.Cast<object>().Select(item => item.ToString()));
            manager.Close();

            Select(Main.AcmeContacts, "Alice Archer");
            Click(Main.AcmeContacts, "MergeButton");
            var merge = Application.OpenForms.OfType<FrmMerge>().Single();
            var records = Find<ListBox>(merge, "lstRecords");
            // Picks the row with Alice's address, the original record, as the one to keep; the
            // twin was made without an address.
            records.SelectedIndex = records.Items.Cast<object>().ToList().FindIndex(item => item.ToString().Contains("alice@acme.example"));
            Find<Button>(merge, "btnMerge").PerformClick();
            Pump();

            // The twin is deleted and its Globex link moves to the kept Alice, who now shows in
            // both companies.
            Assert.Null(CommonDB.GetEntityItem(twin.Entity));
            Assert.Equal(new[] { "Alice Archer", "Bob Baker" }, Rows(Main.AcmeContacts));
            Assert.Equal(new[] { "Alice Archer", "Dave Diaz" }, Rows(Main.GlobexContacts));
        }
    }
}
