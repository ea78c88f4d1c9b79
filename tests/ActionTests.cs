/*
 * Drives the contact and project list panels of the example main window as a user would, then
 * checks what each action leaves behind. A test selects rows by their text with Select, presses a
 * bar item by its name with Click or a ribbon tag with ClickItem, and reads the result from one of
 * several places: Module.Received, the ordered list of action names and arguments the module was
 * handed; the records in CommonDB; the rows still shown; the clipboard; or an item's Visibility.
 * Last and HandedRecords read the newest entry of that list, so they must be read right after the
 * click under test.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Example;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Entity;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Base;
using PELDEBEX.Client.Framework.Main.BusinessPanel;
using PELDEBEX.ServerCluster.Object;
using Xunit;

namespace Tests
{
    public class ActionTests : Host
    {
        /// <summary>
        /// Last() throws InvalidOperationException when the module has received nothing, so a click
        /// that sends no action fails here rather than at the assert.
        /// </summary>
        private (string Action, object Args) Last => Module.Received.Last();

        /// <summary>
        /// Works only when the newest action carries ItemActionArgs; with any other argument type
        /// the cast throws.
        /// </summary>
        private string[] HandedRecords => ((ItemActionArgs)Last.Args).Entities.Select(entity => entity.Name).ToArray();

        [Fact]
        public void CopyEmailAddressesPutsTheSelectedAddressesOnTheClipboard()
        {
            Select(Main.AcmeContacts, "Alice Archer", "Bob Baker");
            Click(Main.AcmeContacts, "CopyEmailAddressButton");
            // Both selected addresses come back as one text, joined by a semicolon and a space.
            Assert.Equal("alice@acme.example; bob@acme.example", Clipboard.GetText());
        }

        /// <summary>
        /// Each row pairs a bar item name with the action its click must send; EmailSubItem and
        /// EmailButton both send NewEmail.
        /// </summary>
        [Theory]
        [InlineData("NewEntityButton", Actions.NewEntity)]
        [InlineData("EditButton", Actions.OpenEntity)]
        [InlineData("EmailSubItem", Actions.NewEmail)]
        [InlineData("EmailButton", Actions.NewEmail)]
        [InlineData("EmailOthersButton", Actions.NewEmailOthers)]
        [InlineData("SmsButton", Actions.NewSMS)]
        [InlineData("LetterButton", Actions.NewLetter)]
        [InlineData("LetterOtherButton", Actions.NewLetterOther)]
        [InlineData("BulkEmailButton", Actions.NewBulkEmail)]
        [InlineData("BulkSmsButton", Actions.NewBulkSMS)]
        [InlineData("PhoneCallButton", Actions.NewPhoneCall)]
        [InlineData("AppointmentButton", Actions.NewAppointment)]
        [InlineData("NoteButton", Actions.NewNote)]
        [InlineData("RosterButton", Actions.NewRoster)]
        [InlineData("AddToRosterButton", Actions.AddRosterMember)]
        [InlineData("TaskButton", Actions.NewTask)]
        [InlineData("TaskWorkflowButton", Actions.TaskTemplate)]
        [InlineData("OpportunityButton", Actions.NewOpportunity)]
        [InlineData("EstimateButton", Actions.NewEstimate)]
        [InlineData("InvoiceButton", Actions.NewInvoice)]
        [InlineData("TicketButton", Actions.NewTicket)]
        [InlineData("SummaryButton", Actions.ShowSummary)]
        public void ItemButtonsHandTheSelectionToTheirModule(string button, string action)
        {
            Select(Main.AcmeContacts, "Alice Archer");
            Click(Main.AcmeContacts, button);
            Assert.Equal(action, Last.Action);
            // NewEntity is handed an empty record list, while every other button is handed the one
            // selected record.
            Assert.Equal(action == Actions.NewEntity ? new string[0] : new[] { "Alice Archer" }, HandedRecords);
        }

        /// <summary>
        /// A null url marks the Internet button, whose expected page is checked below. The map
        /// query is the street, postcode and city, each followed by an escaped space, so "1 Main
        /// St" becomes 1%20Main%20St%20.
        /// </summary>
        [Theory]
        [InlineData("MapButton", "https://www.google.com/maps/search/?api=1&query=1%20Main%20St%2012345%20Springfield%20")]
        [InlineData("InternetButton", null)]
        [InlineData("FacebookButton", "https://www.facebook.com/search/top?q=Alice%20Archer")]
        [InlineData("TwitterButton", "https://twitter.com/search?q=Alice%20Archer")]
        [InlineData("LinkedInButton", "https://www.linkedin.com/search/results/all/?keywords=Alice%20Archer")]
        public void WebButtonsOpenTheRecordsPageInTheBrowser(string button, string url)
        {
            Select(Main.AcmeContacts, "Alice Archer", "Bob Baker");
            Click(Main.AcmeContacts, button);
            // Collects the address of each BrowseWebsite action in the order sent, ignoring any
            // other action the click recorded.
            var pages = Module.Received.Where(received => received.Action == Actions.BrowseWebsite).Select(received => ((LoadFormArgs)received.Args).Url).ToList();
            Assert.Equal(url ?? "https://bob.example", pages.First());
            // With two records selected, each search button opens one page per record, so the
            // count is 2 and Alice's page comes first. The Internet button opens only 1 page,
            // Bob's site.
            Assert.Equal(url == null ? 1 : 2, pages.Count);
        }

        /// <summary>A connect group, a record of the host program's own.</summary>
        private class ConnectGroup : PELDEBEX.Client.Framework.Business.EntityItem
        {
            /// <summary>
            /// The base constructor gets the record type; the class adds nothing else and serves as
            /// a group that contacts can be linked to.
            /// </summary>
            public ConnectGroup() : base(EntityType.CONNECT)
            {
            }
        }

        [Fact]
        public void DeleteRemovesTheRecordAndRemoveOnlyUnlinksIt()
        {
            Select(Main.AcmeContacts, "Alice Archer");
            Click(Main.AcmeContacts, "DeleteButton");
            // Delete removes the record itself from CommonDB, so the lookup returns null.
            Assert.Null(CommonDB.GetEntityItem(ExampleData.Alice.Entity));
            Assert.Equal(new[] { "Bob Baker" }, Rows(Main.AcmeContacts));

            // A second panel on the main window lists the members of a new group instead of a
            // company's contacts.
            var panel = new ContactListPanel(Main);
            Main.Controls.Add(panel);
            var group = new ConnectGroup { Name = "Newsletter" };
            CommonDB.Add(null, group);
            // Bob is linked to the group as a Member, the relation LoadItems is told to list, so
            // he is the panel's one row.
            EntityRelationDB.Link(null, group.Entity, ExampleData.Bob.Entity, EntityRelationType.Member);
            panel.LoadItems(group, EntityRelationType.Member);
            Select(panel, "Bob Baker");
            Click(panel, "RemoveButton");
            Assert.Empty(Rows(panel));
            // Remove took Bob off the group's list, but his record still exists in CommonDB.
            Assert.NotNull(CommonDB.GetEntityItem(ExampleData.Bob.Entity));
        }

        [Fact]
        public void DisableAndEnableChangeTheRecordAndTheList()
        {
            Select(Main.AcmeContacts, "Bob Baker");
            // Bob is enabled, so with only him selected the Enable item is hidden.
            Assert.Equal(BarItemVisibility.Never, Item(Main.AcmeContacts, "EnableButton").Visibility);
            Click(Main.AcmeContacts, "DisableButton");
            Assert.True(CommonDB.GetEntityItem(ExampleData.Bob.Entity).IfDisabled);
            Assert.Equal(new[] { "Alice Archer" }, Rows(Main.AcmeContacts));

            // ShowDisabled brings disabled rows back, which reveals Carol, who was missing from
            // the list above.
            Click(Main.AcmeContacts, "ShowDisabledButton");
            Select(Main.AcmeContacts, "Bob Baker", "Carol Cook");
            Click(Main.AcmeContacts, "EnableButton");
            Assert.False(CommonDB.GetEntityItem(ExampleData.Carol.Entity).IfDisabled);
            // Enable cleared Carol's flag, so no selected record is disabled any more and the
            // Enable item is hidden again.
            Assert.Equal(BarItemVisibility.Never, Item(Main.AcmeContacts, "EnableButton").Visibility);
        }

        [Fact]
        public void DoubleClickOpensAndTheDeleteKeyDeletes()
        {
            Select(Main.AcmeContacts, "Bob Baker");
            // OnDoubleClick is protected on Control, so reflection calls it on the list view to
            // raise DoubleClick as a mouse would; this opens the selected record.
            typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Main.AcmeContacts.CtrlListView, new object[] { EventArgs.Empty });
            Assert.Equal(Actions.OpenEntity, Last.Action);
            Assert.Equal(new[] { "Bob Baker" }, HandedRecords);

            // In the same way, OnKeyDown with Keys.Delete deletes the selected Bob, leaving only
            // Alice.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Main.AcmeContacts.CtrlListView, new object[] { new KeyEventArgs(Keys.Delete) });
            Assert.Equal(new[] { "Alice Archer" }, Rows(Main.AcmeContacts));
        }

        [Fact]
        public void TheParentsRibbonRunsAnotherTypesNewOrTheShownButtonWithThatTag()
        {
            // With no row selected, the ribbon's NewTicket tag runs NewEntity for the Ticket type.
            Main.AcmeContacts.ClickItem(ItemButtonType.NewTicket);
            Assert.Equal(Actions.NewEntity, Last.Action);
            Assert.Equal(EntityType.Ticket, ((ItemActionArgs)Last.Args).EntityType);

            Select(Main.AcmeContacts, "Alice Archer");
            Main.AcmeContacts.ClickItem(ItemButtonType.NewNote);
            Assert.Equal(Actions.NewNote, Last.Action);

            // Once the user's note right is granted as READ, a NewNote click with Bob selected
            // sends nothing, so the count of received actions stays the same.
            PermissionDB.Grant(ExampleData.User.Id, ItemType.NOTE, AccessRight.READ);
            Select(Main.AcmeContacts, "Bob Baker");
            var count = Module.Received.Count;
            Main.AcmeContacts.ClickItem(ItemButtonType.NewNote);
            Assert.Equal(count, Module.Received.Count);
        }

        [Fact]
        public void ATemplateStartsItsWebSearchForOneSelectedRecordOnly()
        {
            // FormConfigMenuItems is a private field read through Field; Single throws unless the
            // example data yields exactly one template item.
            var template = Field<System.Collections.Generic.IList<BarButtonItem>>(Main.AcmeContacts, "FormConfigMenuItems").Single();
            Select(Main.AcmeContacts, "Alice Archer", "Bob Baker");
            Assert.Equal(BarItemVisibility.Never, template.Visibility);

            Select(Main.AcmeContacts, "Alice Archer");
            var menu = OpenMenu(Main.AcmeContacts);
            var entry = MenuEntry(menu, template);
            Assert.True(entry.Available);
            // Mono here has no handler for web addresses: the start is attempted and refused.
            Assert.Throws<Win32Exception>(() => entry.PerformClick());
            menu.Close();

            // A local program named as the exact address stands for the search page: it starts only
            // when every term is escaped.
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            ((PELDEBEX.ServerCluster.Server.FormConfig)template.Tag).Label = Path.Combine(folder, "search");
            // A street with spaces, & and # checks escaping: it must turn into
            // Lane%203%20%26%204%20%232 in the address below.
            ExampleData.Alice.PostAddress.Street1 = "Lane 3 & 4 #2";
            // The file name is the full expected address. The q value holds the name, email,
            // street, city and postcode, each escaped (@ as %40) and each preceded by +, so q
            // opens with one; the record id and user id follow. Because /bin/true exits at once,
            // the click passes only if the built address names this file exactly; otherwise the
            // start fails and the click throws.
            File.Copy("/bin/true", Path.Combine(folder, $"search?q=+Alice+Archer+alice%40acme.example+Lane%203%20%26%204%20%232+Springfield+12345&id={ExampleData.Alice.Id}&loginUserId={ExampleData.User.Id}"));
            MenuEntry(OpenMenu(Main.AcmeContacts), template).PerformClick();
            Directory.Delete(folder, true);
        }

        [Fact]
        public void AProjectPanelAddsANewContactOrCompanyToTheSelectedProject()
        {
            var project = Main.Projects;
            Assert.Equal(BarItemVisibility.Never, Item(project, "ProjectContactButton").Visibility);
            foreach (ListViewItem row in project.CtrlListView.Items)
                row.Selected = true;
            // Selecting every row and pumping messages lets the panel react to the selection
            // before the click.
            Pump();
            Click(project, "ProjectCompanyButton");
            var args = (ItemActionArgs)Last.Args;
            Assert.Equal(Actions.NewEntity, Last.Action);
            Assert.Equal(EntityType.Company, args.EntityType);
            // The new company's parent is the selected project record itself.
            Assert.Same(ExampleData.Website, args.ParentEntity);
        }

        [Fact]
        public void TheImportEntryRunsTheImportAction()
        {
            // The item named BirthdayAlarmButton is the import entry, and its click sends IMPORT.
            Click(Main.AcmeContacts, "BirthdayAlarmButton");
            Assert.Equal("IMPORT", Last.Action);
        }

        [Fact]
        public void TheSharedCalendarSubmenuStaysOffWithoutTheLicence()
        {
            Select(Main.AcmeContacts, "Alice Archer");
            var calendars = (BarSubItem)Item(Main.AcmeContacts, "CalendarShareSubItem");
            Assert.Equal(0, calendars.ItemLinks.Count);
            Assert.Equal(BarItemVisibility.Never, calendars.Visibility);
            // With the example setup the shared-calendar submenu gets no entries and stays hidden,
            // and selecting a record sends no request to list shared calendars.
            Assert.DoesNotContain(Module.Received, received => received.Action == PELDEBEX.ServerCluster.Module.CalendarActionConstants.LIST_SHARED_CALENDAR);
        }
    }
}
