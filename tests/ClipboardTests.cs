/*
 * Tests copy, cut, paste and drag and drop on the contact list panels. Records copied or cut go to
 * the clipboard with their parent, and pasting or dropping them links or moves them. Items of
 * other modules, files and web addresses are handed to their module together with the target
 * record. The clipboard helpers read or write data under its type, and Drop raises the list view's
 * protected drag events in WinForms order, so the drop handler runs only when the drag-over
 * handler offered an effect. Each test then checks rows, the clipboard, the offered effect or the
 * newest action the module received.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Example;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.DragDrop;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Base;
using PELDEBEX.Client.Framework.Calendar.Action.EventArgs;
using PELDEBEX.Client.Framework.Documents.DocumentDepot.EventArgs;
using PELDEBEX.Client.Framework.DragDrop;
using PELDEBEX.Client.Framework.Email.Action.EventArgs;
using PELDEBEX.Client.Framework.Main.BusinessPanel.DragItems;
using PELDEBEX.Client.Framework.Scan.LogPanel.EventArgs;
using PELDEBEX.Client.Framework.Windows.DragItems;
using PELDEBEX.ServerCluster.Object;
using Xunit;

namespace Tests
{
    public class ClipboardTests : Host
    {
        /// <summary>
        /// Reads the data stored under the EntityDragItem type; when none is there the cast gives
        /// null.
        /// </summary>
        private static EntityDragItem ClipboardRecords() => (EntityDragItem)Clipboard.GetDataObject().GetData(typeof(EntityDragItem));

        private static void OnClipboard(object item)
        {
            var data = new DataObject();
            data.SetData(item);
            // Passing true keeps the data on the clipboard after the application exits.
            Clipboard.SetDataObject(data, true);
        }

        /// <summary>Drags the data over the named row, else the panel's empty space, and drops it; returns the effect the panel offered.</summary>
        private static DragDropEffects Drop(ContactListPanel panel, IDataObject data, string row = null)
        {
            var listView = panel.CtrlListView;
            // Bounds is null when no row has the text, as when row is left null.
            var bounds = listView.Items.Cast<ListViewItem>().FirstOrDefault(item => item.Text == row)?.Bounds;
            // Aims 5 pixels inside the named row's top-left corner, or else 5 pixels inside the
            // list view's bottom-right corner as empty space. DragEventArgs takes screen
            // coordinates, hence PointToScreen.
            var point = listView.PointToScreen(bounds == null ? new Point(listView.Width - 5, listView.Height - 5) : new Point(bounds.Value.X + 5, bounds.Value.Y + 5));
            // No keys are held, every effect is allowed and the effect starts as None, so any
            // other result means OnDragOver set it.
            var e = new DragEventArgs(data, 0, point.X, point.Y, DragDropEffects.All, DragDropEffects.None);
            Invoke(listView, "OnDragOver", e);
            if (e.Effect != DragDropEffects.None)
                Invoke(listView, "OnDragDrop", e);
            return e.Effect;
        }

        private static void Invoke(Control control, string method, EventArgs e)
        {
            // The On... methods are protected on Control, so reflection calls them to raise the
            // events.
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
        }

        [Fact]
        public void CopyAndCutPutTheRecordsWithTheirParentOnTheClipboard()
        {
            Select(Main.AcmeContacts, "Alice Archer");
            Click(Main.AcmeContacts, "CopyButton");
            var copied = ClipboardRecords();
            Assert.Equal(new[] { "Alice Archer" }, copied.Entities.Select(entity => entity.Name));
            Assert.Equal("Acme Ltd", copied.ParentEntityItem.Name);
            Assert.Equal(DragDropAction.Copy, copied.DragDropAction);

            Click(Main.AcmeContacts, "CutItem");
            // Cut puts the same records on the clipboard, with only the action changed to Cut.
            Assert.Equal(DragDropAction.Cut, ClipboardRecords().DragDropAction);
        }

        [Fact]
        public void PasteLinksCopiedRecordsAndMovesCutOnes()
        {
            Select(Main.AcmeContacts, "Alice Archer");
            Click(Main.AcmeContacts, "CopyButton");
            var menu = OpenMenu(Main.GlobexContacts);
            var paste = MenuEntry(menu, Item(Main.GlobexContacts, "PasteButton"));
            Assert.True(paste.Available);
            // The paste entry names what it will paste, here one contact.
            Assert.Equal("1 contact", paste.Text);
            menu.Close();
            Click(Main.GlobexContacts, "PasteButton");
            Assert.Equal(new[] { "Alice Archer", "Dave Diaz" }, Rows(Main.GlobexContacts));
            // A pasted copy also links Alice to Globex, and she stays in Acme.
            Assert.Contains("Alice Archer", Rows(Main.AcmeContacts));

            Select(Main.AcmeContacts, "Bob Baker");
            Click(Main.AcmeContacts, "CutItem");
            Click(Main.GlobexContacts, "PasteButton");
            Assert.Contains("Bob Baker", Rows(Main.GlobexContacts));
            // A pasted cut moves Bob: he joins Globex and leaves Acme.
            Assert.DoesNotContain("Bob Baker", Rows(Main.AcmeContacts));
        }

        [Fact]
        public void PasteIsOfferedOnlyWithTheRightToLinkToTheParent()
        {
            Select(Main.AcmeContacts, "Alice Archer");
            Click(Main.AcmeContacts, "CopyButton");
            PermissionDB.Grant(ExampleData.User.Id, EntityType.Company, AccessRight.READ);
            var menu = OpenMenu(Main.GlobexContacts);
            // Once the user's Company right is granted as READ, Globex's paste entry is not
            // offered.
            Assert.False(MenuEntry(menu, Item(Main.GlobexContacts, "PasteButton")).Available);
            menu.Close();
        }

        [Fact]
        public void DraggingRecordsCarriesTheirNamesAndTheRecords()
        {
            Select(Main.AcmeContacts, "Alice Archer", "Bob Baker");
            var data = Main.AcmeContacts._DragItem(null, null);
            // The plain-text form lists the dragged names one per line, separated by
            // Environment.NewLine.
            Assert.Equal("Alice Archer" + Environment.NewLine + "Bob Baker", data.GetData(DataFormats.StringFormat));
            var dragged = (EntityDragItem)data.GetData(typeof(EntityDragItem));
            Assert.Equal(2, dragged.Entities.Count);
            // A drag allows both Move and Copy, whereas the clipboard copy above carries Copy
            // alone.
            Assert.Equal(DragDropAction.Move | DragDropAction.Copy, dragged.DragDropAction);
        }

        [Fact]
        public void DroppingRecordsLinksThemAndIsRefusedWithoutRights()
        {
            Select(Main.AcmeContacts, "Alice Archer", "Bob Baker");
            var data = Main.AcmeContacts._DragItem(null, null);
            Assert.NotEqual(DragDropEffects.None, Drop(Main.GlobexContacts, data));
            // Dropping onto Globex's empty space links both records, and Globex's rows stay sorted
            // by name.
            Assert.Equal(new[] { "Alice Archer", "Bob Baker", "Dave Diaz" }, Rows(Main.GlobexContacts));

            PermissionDB.Grant(ExampleData.User.Id, EntityType.Contact, AccessRight.ManageRelation);
            Select(Main.GlobexContacts, "Dave Diaz");
            // Once the user's Contact right is granted as ManageRelation, dropping Dave onto Acme
            // is refused with None and links nothing.
            Assert.Equal(DragDropEffects.None, Drop(Main.AcmeContacts, Main.GlobexContacts._DragItem(null, null)));
            Assert.DoesNotContain("Dave Diaz", Rows(Main.AcmeContacts));
        }

        public static IEnumerable<object[]> ModuleItems()
        {
            // Wraps one item in a single-item DragItem marked Copy.
            DragItem<T> Of<T>(T item) => new DragItem<T>(new List<T> { item }, DragDropAction.Copy);
            yield return new object[] { Of(new NewEmailEventArgs()), Actions.EventPasteProjectEmail };
            yield return new object[] { Of(new NewCalendarEventArgs()), Actions.EventPasteProjectCalendar };
            yield return new object[] { Of(new NoteListView()), Actions.EventPasteProjectNote };
            yield return new object[] { Of(new TaskListView()), Actions.EventPasteProjectTask };
            yield return new object[] { Of(new OpportunityListView()), Actions.EventPasteProjectOpportunity };
            yield return new object[] { Of(new PhoneListView()), Actions.EventPasteProjectPhone };
            yield return new object[] { Of(new TicketListView()), Actions.EventPasteProjectTicket };
            // The SMS list's expected action is given as a literal name rather than an Actions
            // member.
            yield return new object[] { Of(new SMSMainListView()), "MenuEvent_CategoryText_ItemClickPaste" };
            yield return new object[] { Of(new NewScanEventArgs()), Actions.EventPasteScan };
            yield return new object[] { Of(new DepotItem()), Actions.EventPasteSchedule };
        }

        [Theory]
        [MemberData(nameof(ModuleItems))]
        public void ItemsOfOtherModulesPastedOnARecordGoToTheirModule(object item, string action)
        {
            // The item goes on the clipboard directly, not through a panel's copy, and is then
            // pasted onto the selected Alice.
            OnClipboard(item);
            Select(Main.AcmeContacts, "Alice Archer");
            Click(Main.AcmeContacts, "PasteButton");
            Assert.Equal(action, Module.Received.Last().Action);
        }
    
        [Fact]
        public void FilesAndWebAddressesFromTheDesktopGoToTheirModuleWithTheRecord()
        {
            var files = new DataObject(DataFormats.FileDrop, new[] { "/tmp/offer.pdf", "/tmp/plan.png" });
            // Files dropped on Bob's row go to the scan action with Bob as the target and the file
            // paths kept in order.
            Assert.NotEqual(DragDropEffects.None, Drop(Main.AcmeContacts, files, "Bob Baker"));
            var scan = (PELDEBEX.Client.Framework.Documents.DocumentDepot.EventArgs.AssociateEventArgs)Module.Received.Last().Args;
            Assert.Equal(Actions.EventPasteScan, Module.Received.Last().Action);
            Assert.Equal(new[] { "/tmp/offer.pdf", "/tmp/plan.png" }, ((OleFileDragItem)scan.Dropped).Files);
            Assert.Equal("Bob Baker", scan.DestItem.Name);

            Clipboard.SetDataObject(files, true);
            Select(Main.AcmeContacts, "Alice Archer");
            var menu = OpenMenu(Main.AcmeContacts);
            // With the files on the clipboard the paste entry reads 2 files, counting the paths.
            Assert.Equal("2 files", MenuEntry(menu, Item(Main.AcmeContacts, "PasteButton")).Text);
            menu.Close();
            Click(Main.AcmeContacts, "PasteButton");
            // Pasting targets the selected record, Alice, rather than the row under a pointer.
            Assert.Equal("Alice Archer", ((PELDEBEX.Client.Framework.Documents.DocumentDepot.EventArgs.AssociateEventArgs)Module.Received.Last().Args).DestItem.Name);

            // A web address dropped on Bob's row is opened in the browser and tied to Bob's
            // record.
            Assert.NotEqual(DragDropEffects.None, Drop(Main.AcmeContacts, new DataObject(DataFormats.UnicodeText, "https://acme.example/offer"), "Bob Baker"));
            var browse = (LoadFormArgs)Module.Received.Last().Args;
            Assert.Equal(Actions.BrowseWebsite, Module.Received.Last().Action);
            Assert.Equal("https://acme.example/offer", browse.Url);
            Assert.Equal(ExampleData.Bob.Entity, browse.Entity);
            Assert.NotEqual(DragDropEffects.None, Drop(Main.AcmeContacts, new DataObject(DataFormats.UnicodeText, "https://acme.example/offer")));
            // An address dropped on empty space is opened with no record.
            Assert.Null(((LoadFormArgs)Module.Received.Last().Args).Entity);
            // Text that is not a web address is refused.
            Assert.Equal(DragDropEffects.None, Drop(Main.AcmeContacts, new DataObject(DataFormats.UnicodeText, "Acme offer"), "Bob Baker"));
        }
    }
}
