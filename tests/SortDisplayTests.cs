/*
 * Clicks the Acme contacts panel's sort and display entries and checks three things: the rows are
 * reordered or redrawn, exactly the chosen entry is pressed, and the choice is written to the
 * test's settings file. A second panel is then built and loaded to show what a reopened panel
 * takes from that file, so the reopened panel is always checked last. Rows, button states and file
 * contents all come from the window and temp file set up by Host.
 */
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Example;
using PELDEBEX.Client.Config;
using Xunit;

namespace Tests
{
    public class SortDisplayTests : Host
    {
        /// <summary>
        /// These eight entries are expected to behave as one group in which only the last one
        /// clicked is pressed.
        /// </summary>
        private static readonly string[] SortEntries = { "m_mnuSortAsc", "m_mnuSortDsc", "CreateTimeSortAscButton", "CreateTimeSortDescButton", "ModifyTimeSortAscButton", "ModifyTimeSortDescButton", "LastContactTimeSortAscButton", "LastContactTimeSortDescButton" };

        /// <summary>A new contacts panel, after the settings are read back from their file; the tests check it last.</summary>
        private ContactListPanel Reopened()
        {
            // The same path is assigned again so that the property's setter runs before the new
            // panel is built, and what the panel shows is then compared with what was saved.
            DisplaySort.ConfigFile = DisplaySort.ConfigFile;
            var panel = new ContactListPanel(Main);
            Main.Controls.Add(panel);
            panel.LoadItems(ExampleData.Acme, PELDEBEX.ServerCluster.Object.EntityRelationType.Member);
            return panel;
        }

        private static bool Down(Control panel, string name)
        {
            var item = Item(panel, name);
            // Each entry is either a check item or a button item; any other type fails the cast.
            return item is BarCheckItem check ? check.Down : ((BarButtonItem)item).Down;
        }

        [Fact]
        public void SortingByCreatedDescendingOrdersPressesAndIsSaved()
        {
            Click(Main.AcmeContacts, "CreateTimeSortDescButton");
            // The expected order means Bob Baker was created after Alice Archer.
            Assert.Equal(new[] { "Bob Baker", "Alice Archer" }, Rows(Main.AcmeContacts));
            Assert.True(Down(Main.AcmeContacts, "CreateTimeSortDescButton"));
            Assert.False(Down(Main.AcmeContacts, "m_mnuSortAsc"));

            var reopened = Reopened();
            Assert.True(Down(reopened, "CreateTimeSortDescButton"));
            Assert.False(Down(reopened, "m_mnuSortAsc"));
            Assert.Equal(new[] { "Bob Baker", "Alice Archer" }, Rows(reopened));
        }

        [Fact]
        public void EachSortEntryPressesItselfAlone()
        {
            // The list is walked in reverse, so the final click lands on m_mnuSortAsc. The loop
            // therefore ends with name order back and that entry saved as the pressed one.
            foreach (var name in SortEntries.Reverse())
            {
                Click(Main.AcmeContacts, name);
                // After each click exactly one entry is pressed, the one just clicked.
                Assert.Equal(new[] { name }, SortEntries.Where(entry => Down(Main.AcmeContacts, entry)));
            }
            Assert.Equal(new[] { "Alice Archer", "Bob Baker" }, Rows(Main.AcmeContacts));
            Assert.Equal(new[] { "m_mnuSortAsc" }, SortEntries.Where(entry => Down(Reopened(), entry)));
        }

        [Fact]
        public void SortingByTypeGroupsTheKindsAndIsSaved()
        {
            Click(Main.AcmeContacts, "m_mnuSortType");
            // Grouping by type puts the Customer, Bob, ahead of the Supplier, Alice, which is the
            // reverse of name order.
            Assert.Equal(new[] { "Bob Baker", "Alice Archer" }, Rows(Main.AcmeContacts));
            Assert.True(Down(Main.AcmeContacts, "m_mnuSortType"));
            Assert.False(Down(Main.AcmeContacts, "m_mnuSortName"));

            Click(Main.AcmeContacts, "m_mnuSortName");
            Assert.Equal(new[] { "Alice Archer", "Bob Baker" }, Rows(Main.AcmeContacts));
            // Type sorting is clicked again so that the saved state is type.
            Click(Main.AcmeContacts, "m_mnuSortType");
            Assert.True(Down(Reopened(), "m_mnuSortType"));
        }

        [Fact]
        public void DisplayOptionsAndShowTypeChangeTheTextAndAreSaved()
        {
            Click(Main.AcmeContacts, "DisplayCaptionButton");
            // Caption display adds the email address on a second line of the row text.
            Assert.Equal("Alice Archer\nalice@acme.example", Rows(Main.AcmeContacts)[0]);
            Assert.True(Down(Main.AcmeContacts, "DisplayCaptionButton"));
            Assert.False(Down(Main.AcmeContacts, "DisplayNameButton"));

            Click(Main.AcmeContacts, "DisplayNameButton");
            Click(Main.AcmeContacts, "ShowTypeItem");
            // With name display back on, ShowTypeItem prefixes each row with its type in brackets.
            Assert.Equal(new[] { "[Supplier] Alice Archer", "[Customer] Bob Baker" }, Rows(Main.AcmeContacts));
            // Caption display is turned on again before reopening, to show that it and the type
            // prefix are saved and restored together.
            Click(Main.AcmeContacts, "DisplayCaptionButton");
            var reopened = Reopened();
            Assert.True(Down(reopened, "DisplayCaptionButton"));
            Assert.True(Down(reopened, "ShowTypeItem"));
            Assert.Equal("[Supplier] Alice Archer\nalice@acme.example", Rows(reopened)[0]);
        }

        [Fact]
        public void ShowDisabledListsDisabledRecordsAndIsSavedPerType()
        {
            Click(Main.AcmeContacts, "ShowDisabledButton");
            Assert.Equal(new[] { "Alice Archer", "Bob Baker", "Carol Cook" }, Rows(Main.AcmeContacts));
            // Opening the menu runs its refresh, which sets the pressed states that are checked
            // next.
            OpenMenu(Main.AcmeContacts).Close();
            Assert.True(Down(Main.AcmeContacts, "ShowDisabledButton"));
            // The setting is kept per record type, so the Projects panel is unaffected.
            Assert.False(Down(Main.Projects, "ShowDisabledButton"));
            Select(Main.AcmeContacts, "Carol Cook");
            Click(Main.AcmeContacts, "ShowDisabledButton");
            Assert.Equal(new[] { "Alice Archer", "Bob Baker" }, Rows(Main.AcmeContacts));
            // Hiding disabled records drops the selected Carol Cook and its selection, so edit is
            // hidden.
            Assert.Equal(BarItemVisibility.Never, Item(Main.AcmeContacts, "EditButton").Visibility);
            // Turned on once more, so that the saved state is on and the reopened panel lists all
            // three contacts.
            Click(Main.AcmeContacts, "ShowDisabledButton");

            var reopened = Reopened();
            Assert.Equal(3, Rows(reopened).Length);
            Assert.True(Down(reopened, "ShowDisabledButton"));
        }
    }
}
