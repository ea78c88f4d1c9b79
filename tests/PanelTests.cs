/*
 * Checks list panels on the main window. The tests cover the context menu built for each record
 * type, loading of linked enabled records in name order, and a minimal custom panel for users.
 * They also cover menu entries that follow the selection and access rights, rows that follow link,
 * update and remove events from the caches, and captions that follow a language change. Each test
 * starts from the window and settings that Host builds. Rows are often read straight after a cache
 * call with no pumping, which shows that those updates run synchronously on the calling thread.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Example;
using PELDEBEX.Client.Access.Cache;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Entity;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Framework.DragDrop;
using PELDEBEX.Client.Framework.Main.BusinessPanel;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Object;
using Xunit;

namespace Tests
{
    public class PanelTests : Host
    {
        [Fact]
        public void CreatingAPanelBuildsItsMenuForTheRecordType()
        {
            var panel = Main.AcmeContacts;
            var menu = panel.CtrlListView.ContextMenuStrip;
            Assert.NotNull(menu);
            Assert.Equal(ControlIconList.Contact, Item(panel, "NewEntityButton").ImageIndex);
            Assert.Equal(ItemButtonType.OpenContact, Item(panel, "EditButton").Tag);
            Assert.Equal(LanguageService.GetString(Localization.StringLookup.CAJFBXdvGE(4522)), Item(panel, "mnuSort").Caption);
            Assert.Contains(menu.Items.OfType<ToolStripMenuItem>(), entry => entry.Text == "Search the web");
            // The same entry is hidden on the Projects panel, so the menu differs by record type.
            Assert.Equal(BarItemVisibility.Never, Item(Main.Projects, "CreateTimeSortAscButton").Visibility);

            // A copied note is put on the clipboard; getting "1 note" as paste text shows that the
            // panel's list view is registered with the drag-drop facade. The dispose test below
            // expects null here instead.
            var data = new DataObject();
            data.SetData(new PELDEBEX.Client.DragDrop.DragItem<NoteListView>(new[] { new NoteListView() }, PELDEBEX.Client.DragDrop.DragDropAction.Copy));
            Clipboard.SetDataObject(data, true);
            Assert.Equal("1 note", PELDEBEX.Client.DragDrop.Facade.GetPasteText(panel.CtrlListView, null));
        }

        [Fact]
        public void LoadsTheParentsEnabledRecordsSortedByName()
        {
            // Only enabled linked records appear, in name order; the disabled Carol Cook of Acme
            // shows up only once ShowDisabledButton is on.
            Assert.Equal(new[] { "Alice Archer", "Bob Baker" }, Rows(Main.AcmeContacts));
            Assert.Equal(new[] { "Dave Diaz" }, Rows(Main.GlobexContacts));
            Assert.Same(ExampleData.Acme, Main.AcmeContacts.ParentEntity);
        }

        /// <summary>
        /// Only the entity type is overridden, so loading, sorting and the menu all come from
        /// RecordListPanel.
        /// </summary>
        private class UserListPanel : RecordListPanel<UserShort>
        {
            public UserListPanel(IMultiPanel parent) : base(parent)
            {
            }

            public override EntityType PanelEntityType => EntityType.User;
        }

        [Fact]
        public void APanelOfUsersLoadsAndOpensTheSelectedUser()
        {
            // Records are added in reverse order, so a sorted result proves the panel sorts
            // instead of keeping insertion order.
            foreach (var name in new[] { "zoe", "adam" })
            {
                var user = new UserShort { Name = name };
                CommonDB.Add(null, user);
                EntityRelationDB.Link(null, ExampleData.Globex.Entity, user.Entity, EntityRelationType.Member);
            }
            var panel = new UserListPanel(Main);
            // The panel is hosted on the shown window before loading, as the window's own panels
            // are.
            Main.Controls.Add(panel);
            panel.LoadItems(ExampleData.Globex, EntityRelationType.Member);
            Assert.Equal(new[] { "adam", "zoe" }, Rows(panel));

            Select(panel, "zoe");
            Click(panel, "EditButton");
            Assert.Equal(Actions.OpenEntity, Module.Received.Last().Action);
            // The action arguments carry only the selected user, not every row.
            Assert.Equal(new[] { "zoe" }, ((ItemActionArgs)Module.Received.Last().Args).Entities.Select(entity => entity.Name));
        }

        [Fact]
        public void TheMenuFollowsSelectionRightsAndTellsTheParent()
        {
            var panel = Main.AcmeContacts;
            var edit = Item(panel, "EditButton");
            var delete = Item(panel, "DeleteButton");
            // With nothing selected, the edit entry is hidden.
            Assert.Equal(BarItemVisibility.Never, edit.Visibility);

            Select(panel, "Alice Archer");
            Assert.Equal(BarItemVisibility.Always, edit.Visibility);
            Assert.Equal("Edit Contact", edit.Caption);
            Assert.Equal(BarItemVisibility.Always, Item(panel, "CopyEmailAddressButton").Visibility);

            // Main writes what its panels report to a private log box; clearing it first isolates
            // the messages caused by the next selection.
            var log = Field<TextBox>(Main, "log");
            log.Clear();
            Select(panel, "Alice Archer", "Bob Baker");
            Assert.Equal("Edit Contacts", edit.Caption);
            Assert.Equal("Copy email addresses", Item(panel, "CopyEmailAddressButton").Caption);
            Assert.Contains("ribbon buttons shown", log.Text);

            // With only read and update rights, delete and new disappear while edit stays visible.
            PermissionDB.Grant(ExampleData.User.Id, EntityType.Contact, AccessRight.READ | AccessRight.UPDATE);
            Select(panel, "Bob Baker");
            Assert.Equal(BarItemVisibility.Never, delete.Visibility);
            Assert.Equal(BarItemVisibility.Never, Item(panel, "NewEntityButton").Visibility);
            Assert.Equal(BarItemVisibility.Always, edit.Visibility);
        }

        [Fact]
        public void TheListFollowsTheCacheAndTheCaptionsTheLanguage()
        {
            var panel = Main.AcmeContacts;
            // A new Member link from Acme adds the row without a reload; Member links name the
            // parent first.
            EntityRelationDB.Link(null, ExampleData.Acme.Entity, ExampleData.Dave.Entity, EntityRelationType.Member);
            Assert.Contains("Dave Diaz", Rows(panel));
            EntityRelationDB.Unlink(null, ExampleData.Acme.Entity, ExampleData.Dave.Entity, EntityRelationType.Member);
            Assert.DoesNotContain("Dave Diaz", Rows(panel));
            // Links to a record the cache does not know, or from a parent other than Acme, leave
            // the list unchanged.
            EntityRelationDB.Link(null, ExampleData.Acme.Entity, new Entity(EntityType.Contact, Guid.NewGuid()), EntityRelationType.Member);
            EntityRelationDB.Link(null, new Entity(EntityType.Project, Guid.NewGuid()), ExampleData.Alice.Entity, EntityRelationType.Member);
            Assert.Equal(new[] { "Alice Archer", "Bob Baker" }, Rows(panel));

            // Edits go through a clone saved with Update; the row text changes and its place in
            // the sort follows.
            var bob = (ContactItem)ExampleData.Bob.Clone();
            bob.LastName = "Brown";
            CommonDB.Update(null, bob);
            Assert.Equal(new[] { "Alice Archer", "Bob Brown" }, Rows(panel));

            CommonDB.Remove(null, ExampleData.Alice);
            Assert.Equal(new[] { "Bob Brown" }, Rows(panel));

            var sort = Item(panel, "mnuSort");
            var caption = sort.Caption;
            // The caption is overwritten so that the check below proves the language change
            // re-reads it from the language service.
            sort.Caption = "stale";
            LanguageService.SetLanguage("en");
            Assert.Equal(caption, sort.Caption);
        }

        [Fact]
        public void ARemovedChildLinkTellsTheParentOnlyWhenTheRemovedRecordWasSelected()
        {
            var panel = new ContactListPanel(Main);
            Main.Controls.Add(panel);
            // A Child-loaded panel expects links that name the record first and Acme second, the
            // reverse of Member links.
            panel.LoadItems(ExampleData.Acme, EntityRelationType.Child);
            EntityRelationDB.Link(null, ExampleData.Bob.Entity, ExampleData.Acme.Entity, EntityRelationType.Child);
            EntityRelationDB.Link(null, ExampleData.Alice.Entity, ExampleData.Acme.Entity, EntityRelationType.Child);
            Select(panel, "Alice Archer");
            var log = Field<TextBox>(Main, "log");
            log.Clear();

            EntityRelationDB.Unlink(null, ExampleData.Bob.Entity, ExampleData.Acme.Entity, EntityRelationType.Child);
            Assert.Equal(new[] { "Alice Archer" }, Rows(panel));
            // Removing a record that was not selected changes the rows but sends the parent
            // nothing about the selection.
            Assert.DoesNotContain("selected", log.Text);

            EntityRelationDB.Unlink(null, ExampleData.Alice.Entity, ExampleData.Acme.Entity, EntityRelationType.Child);
            Assert.Empty(Rows(panel));
            // Removing the selected record also removes the selection, and the parent is told.
            Assert.Contains("selected", log.Text);
        }

        [Fact]
        public void FullyPaintedIsRaisedOnceOnTheFirstPaint()
        {
            // A separate form lets the test observe the panel's first paint itself, instead of one
            // that already happened on Main.
            using (var form = new Form())
            {
                var panel = new ContactListPanel(Main) { Dock = DockStyle.Fill };
                var raised = 0;
                panel.FullyPainted += (sender, e) => raised++;
                form.Controls.Add(panel);
                form.Show();
                Pump(() => raised > 0);
                // Refresh forces a second, synchronous repaint; the count must stay at one.
                panel.Refresh();
                Pump();
                Assert.Equal(1, raised);
            }
        }

        [Fact]
        public void DisposingThePanelUnhooksItFromEveryEventSource()
        {
            var panel = new ContactListPanel(Main);
            var listView = panel.CtrlListView;
            // Counts the handlers whose target is this panel in six static event fields, where a
            // null field counts zero, plus entries in the private handlers list of Events.Instance
            // whose Item3 field holds a delegate aimed at the panel.
            Func<int> hooks = () => new Delegate[]
            {
                StaticEvent(typeof(EntityItemEvents), "AddEntityItem"), StaticEvent(typeof(EntityItemEvents), "UpdateEntityItem"),
                StaticEvent(typeof(EntityItemEvents), "RemoveEntityItem"), StaticEvent(typeof(EntityRelationEvents), "NewLink"),
                StaticEvent(typeof(EntityRelationEvents), "RemoveLink"), StaticEvent(typeof(LanguageService), "LanguageChanged"),
            }.Sum(handlers => handlers?.GetInvocationList().Count(handler => handler.Target == panel) ?? 0)
                + Field<System.Collections.IEnumerable>(Events.Instance, "handlers").Cast<object>().Count(entry => ((Delegate)entry.GetType().GetField("Item3").GetValue(entry)).Target == panel);
            // Seven hooks exist as soon as the panel is constructed, without adding it to a form
            // or loading it.
            Assert.Equal(7, hooks());
            panel.Dispose();
            Assert.Equal(0, hooks());
            var data = new DataObject();
            data.SetData(new PELDEBEX.Client.DragDrop.DragItem<NoteListView>(new[] { new NoteListView() }, PELDEBEX.Client.DragDrop.DragDropAction.Copy));
            Clipboard.SetDataObject(data, true);
            // The list view is captured before Dispose; a null paste text shows that its drag-drop
            // registration is gone too.
            Assert.Null(PELDEBEX.Client.DragDrop.Facade.GetPasteText(listView, null));
        }

        private static Delegate StaticEvent(Type type, string name)
        {
            // Reads the non-public static field behind the event; a wrong name makes GetField
            // return null, so GetValue then throws.
            return (Delegate)type.GetField(name, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
        }
    }
}
