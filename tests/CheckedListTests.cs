/*
 * Tests the checked list of records shown by ctrlEntityCheckedList subclasses: rows sorted by
 * name, ticks set by record, the ticked records read back, reloads, and a load that meets a
 * repeated record.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Example;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Entity;
using PELDEBEX.Client.Framework.Business;
using Xunit;

namespace Tests
{
    public class CheckedListTests : Host
    {
        /// <summary>
        /// Serves a fixed array in place of a query; Items is public so a test can swap it before
        /// loading.
        /// </summary>
        private class OldCompanyList : ctrlEntityCheckedList<CompanyItem>
        {
            public IEntityItem[] Items = { ExampleData.Globex, ExampleData.Acme };
            protected override IEntityItem[] _loadItems() => Items;
        }

        /// <summary>
        /// Reads the texts of the inner WinForms list's rows, which are the items' descriptions.
        /// </summary>
        private static string[] Rows(CheckedListBoxControl list) => list.Controls.OfType<CheckedListBox>().Single().Items.Cast<object>().Select(row => row.ToString()).ToArray();

        [Fact]
        public void ListsByNameTicksByIdAndReadsTheTickedRecordsBack()
        {
            var list = Field<CheckedListBoxControl>(Main.Companies, "hlcCheckedList");
            // Rows come sorted by name, and Globex, the ticked record, is also the selected row.
            Assert.Equal(new[] { "Acme Ltd", "Globex" }, Rows(list));
            Assert.Equal(new IEntityItem[] { ExampleData.Globex }, Main.Companies.CheckedItems);
            Assert.Same(list.Items[1], list.SelectedItem);
        }

        [Fact]
        public void ASecondLoadReplacesTheRowsInBothVersions()
        {
            CommonDB.Add(null, new CompanyItem { CompanyName = "Aardvark & Co" });
            Main.Companies.LoadEntities();
            Main.Companies.CheckItems(new IEntityItem[] { ExampleData.Acme });
            Assert.Equal(new[] { "Aardvark & Co", "Acme Ltd", "Globex" }, Rows(Field<CheckedListBoxControl>(Main.Companies, "hlcCheckedList")));
            // CheckItems replaces the ticks: after ticking Acme only Acme is read back, and the
            // new Aardvark row sorts first.
            Assert.Equal(new IEntityItem[] { ExampleData.Acme }, Main.Companies.CheckedItems);

            var old = new OldCompanyList();
            old.LoadEntities();
            // Loading twice must leave two rows, not four.
            old.LoadEntities();
            old.CheckItems(new IEntityItem[] { ExampleData.Globex });
            Assert.Equal(new[] { "Acme Ltd", "Globex" }, Rows(Field<CheckedListBoxControl>(old, "m_chkList")));
            Assert.Equal(new IEntityItem[] { ExampleData.Globex }, old.CheckedItems);
        }

        [Fact]
        public void ADuplicateIdStopsTheLoadAfterTheRowsBeforeIt()
        {
            var old = new OldCompanyList();
            old.Items = new IEntityItem[] { ExampleData.Acme, ExampleData.Globex, ExampleData.Acme };
            // The repeated Acme makes the load throw ArgumentException, and the test expects two
            // Acme Ltd rows and no Globex row left.
            Assert.Throws<ArgumentException>(() => old.LoadEntities());
            Assert.Equal(new[] { "Acme Ltd", "Acme Ltd" }, Rows(Field<CheckedListBoxControl>(old, "m_chkList")));
        }
    }
}
