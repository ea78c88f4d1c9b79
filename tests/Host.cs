/*
 * Gives each UI test a shown main window whose display-sort settings go to a temp file unique to
 * that test, with an empty clipboard and the module registered for the new-email action, and tears
 * all of it down in Dispose. The helpers act the way a person would: they select list rows, open a
 * panel's context menu and click the entry whose Tag is a given bar item. Each step pumps the
 * Windows message loop afterwards so the handlers have run before the test asserts. Parallel runs
 * are turned off for the whole assembly because the clipboard and the static config path are
 * shared.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Example;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Entity;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The example's main window with fresh data and settings for each test, and the few moves a
    /// person makes: select rows, open the menu and click an entry.
    /// </summary>
    public abstract class Host : IDisposable
    {
        /// <summary>
        /// A new window is built for every test, because xUnit creates a new test class instance
        /// per test.
        /// </summary>
        protected readonly MainForm Main;
        protected readonly StandInModule Module;

        protected Host()
        {
            // A fresh file name keeps settings saved by one test out of the next; Dispose deletes
            // it.
            DisplaySort.ConfigFile = Path.Combine(Path.GetTempPath(), "panels-" + Guid.NewGuid() + ".cfg");
            // Cleared so the paste-text checks see only what the test itself puts on the
            // clipboard.
            Clipboard.Clear();
            Main = new MainForm();
            Main.Show();
            // Lets pending load and layout messages run before any test reads rows from the
            // window.
            Pump();
            // The cast throws if the registered primary module is not a StandInModule.
            Module = (StandInModule)PELDEBEX.ServerCluster.Module.ModuleInfoCollection.InstanceOf()[PELDEBEX.Client.Framework.Actions.NewEmail].PrimaryModule;
        }

        public void Dispose()
        {
            Main.Close();
            Main.Dispose();
            // File.Delete does not throw when no setting was ever written and the file is missing.
            File.Delete(DisplaySort.ConfigFile);
        }

        protected static void Pump(Func<bool> until = null)
        {
            var end = DateTime.Now.AddSeconds(10);
            // The loop always runs DoEvents at least once. With no predicate it runs only once.
            // With a predicate it keeps going until the predicate is true or 10 seconds pass, and
            // on timeout it returns quietly, so the caller's asserts must catch a wait that
            // failed.
            do
                Application.DoEvents();
            while (until != null && !until() && DateTime.Now < end);
        }

        protected static T Field<T>(object owner, string name)
        {
            // The search walks up the base types because GetField does not return private fields
            // declared on a base class.
            for (var type = owner.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(name);
        }

        /// <summary>
        /// Bar items are found by the name of the panel field that holds them.
        /// </summary>
        protected static BarItem Item(Control panel, string name) => Field<BarItem>(panel, name);

        protected static void Select(CtrlListViewPanel panel, params string[] names)
        {
            // Every row is assigned, so rows that are not named become deselected; names are
            // compared exactly with the row text, and a name that matches no row is ignored.
            foreach (ListViewItem row in panel.CtrlListView.Items)
                row.Selected = names.Contains(row.Text);
            Pump();
        }

        protected static ToolStripMenuItem MenuEntry(ContextMenuStrip menu, BarItem item)
        {
            // Tags are compared by reference, and First throws if no entry, at any depth, is
            // tagged with the item.
            return Flatten(menu.Items).First(entry => entry.Tag == item);
        }

        private static System.Collections.Generic.IEnumerable<ToolStripMenuItem> Flatten(ToolStripItemCollection items)
        {
            // Visits entries depth-first, parent before its children. Separators and other
            // non-menu entries are skipped, along with anything beneath them.
            foreach (var entry in items.OfType<ToolStripMenuItem>())
            {
                yield return entry;
                foreach (var inner in Flatten(entry.DropDownItems))
                    yield return inner;
            }
        }

        /// <summary>Opens the panel's context menu (running its before-popup refresh) and returns it.</summary>
        protected static ContextMenuStrip OpenMenu(Control panel)
        {
            var menu = ((CtrlListViewPanel)panel).CtrlListView.ContextMenuStrip;
            // Showing the menu raises its opening events, which refresh the entries' captions and
            // states before the test reads them.
            menu.Show(panel, 5, 5);
            Pump();
            return menu;
        }

        /// <summary>Opens the context menu and clicks the entry of the named bar item.</summary>
        protected static void Click(Control panel, string name)
        {
            var menu = OpenMenu(panel);
            var entry = MenuEntry(menu, Item(panel, name));
            // Available is false for an entry the menu refresh has hidden; clicking it would test
            // nothing.
            Assert.True(entry.Available, name + " is not shown");
            entry.PerformClick();
            // Closes the menu, then pumps so that work posted by the click handler finishes before
            // the test asserts.
            menu.Close();
            Pump();
        }

        protected static string[] Rows(Control panel) => ((CtrlListViewPanel)panel).CtrlListView.Items.Cast<ListViewItem>().Select(row => row.Text).ToArray();

        /// <summary>Runs the action on the first dialog of the type to open while the block runs.</summary>
        protected static void WithDialog<TForm>(Action<TForm> onShown, Action block) where TForm : Form
        {
            // A Windows Forms timer ticks on the UI thread, so it still fires inside a modal
            // dialog's own message loop while the block is blocked on ShowDialog.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                var form = Application.OpenForms.OfType<TForm>().FirstOrDefault(f => f.Visible);
                if (form == null)
                    return;
                // The timer is stopped before the action runs, so that a tick arriving while the
                // action pumps messages cannot run it a second time.
                timer.Stop();
                onShown(form);
            };
            timer.Start();
            try
            {
                block();
            }
            finally
            {
                // The timer is disposed even if the block throws, so it cannot fire into later
                // tests; if no matching dialog ever became visible, onShown never runs.
                timer.Dispose();
            }
        }
    }
}
