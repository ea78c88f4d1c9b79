/*
 * Builds the example window and wires it to the seeded data. The constructor seeds the cache and
 * module registry, then logs each module call. It lays out two contact panels, a project panel and
 * a checked company list in four equal captioned columns, then loads them. As the panels'
 * IMultiPanel, the form receives selection and ribbon-state callbacks and writes them to the log
 * box. Seed runs before the panels are built and loaded, because loading reads the cache and
 * relations it fills.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PELDEBEX.Client.Entity;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Framework.Main.BusinessPanel;
using PELDEBEX.ServerCluster.Object;
using Global = PELDEBEX.Client.Global.Global;

namespace Example
{
    /// <summary>The host's main window: two companies' contacts, the user's projects, a checked list of companies and a log.</summary>
    public class MainForm : Form, IMultiPanel
    {
        private readonly TextBox log = new TextBox { Dock = DockStyle.Bottom, Height = 120, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };

        public MainForm()
        {
            Text = "Record panels";
            Size = new System.Drawing.Size(1000, 600);
            Global.FrmMain = this;
            var module = ExampleData.Seed();
            // The handler runs after the call is recorded, so Describe always finds an entry.
            module.ActionReceived += (sender, e) => Log("module received " + module.Describe());

            AcmeContacts = new ContactListPanel(this) { Dock = DockStyle.Fill };
            GlobexContacts = new ContactListPanel(this) { Dock = DockStyle.Fill };
            Projects = new ProjectListPanel(this) { Dock = DockStyle.Fill };
            Companies = new CompanyCheckedList { Dock = DockStyle.Fill };

            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 4, RowCount = 2 };
            for (int i = 0; i < 4; i++)
                table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25));
            // Row 0 sizes itself to the captions and row 1 takes all remaining height.
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            var captions = new[] { "Acme Ltd: contacts", "Globex: contacts", "My projects", "Companies" };
            var controls = new Control[] { AcmeContacts, GlobexContacts, Projects, Companies };
            for (int i = 0; i < 4; i++)
            {
                table.Controls.Add(new Label { Text = captions[i], AutoSize = true }, i, 0);
                // Column i gets caption i above control i, so the two arrays must stay in the same
                // order.
                table.Controls.Add(controls[i], i, 1);
            }
            Controls.Add(table);
            // Added after the filling table, the log is docked first and keeps its bottom strip
            // while the table fills the rest; swapping the two adds would let the table cover it.
            Controls.Add(log);

            // Each panel loads the records linked to its parent by Member; the projects panel's
            // parent is the login user.
            AcmeContacts.LoadItems(ExampleData.Acme, EntityRelationType.Member);
            GlobexContacts.LoadItems(ExampleData.Globex, EntityRelationType.Member);
            Projects.LoadItems(ExampleData.User, EntityRelationType.Member);
            Companies.LoadEntities();
            Companies.CheckItems(new IEntityItem[] { ExampleData.Globex });
        }

        public ContactListPanel AcmeContacts { get; }
        public ContactListPanel GlobexContacts { get; }
        public ProjectListPanel Projects { get; }
        public CompanyCheckedList Companies { get; }

        public void OnSelectedEntitiesChanged(ISinglePanel panel, IList<IEntityItem> entities)
        {
            // Logs the selected records' names joined by commas; an empty selection logs only the
            // prefix.
            Log("selected: " + string.Join(", ", entities.Select(entity => entity.Name)));
        }

        public void OnItemStateChanged(ISinglePanel panel, IDictionary<ItemButtonType, bool> states)
        {
            // Counts only entries whose value is true: five states with three true logs 3.
            Log("ribbon buttons shown: " + states.Count(state => state.Value));
        }

        private void Log(string line) => log.AppendText(line + Environment.NewLine);

        /// <summary>
        /// Windows Forms, and the clipboard calls the panels make, need a single-threaded
        /// apartment.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new MainForm());
        }
    }
}
