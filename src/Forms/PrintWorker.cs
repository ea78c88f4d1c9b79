/*
 * Builds an HTML page that describes a list of records, with one heading and one table per record.
 * The page is built as the worker's result string. Labels come from LanguageService and values
 * from the record's own fields. Every label and value is HTML-encoded before it is written. Rows
 * whose value is blank are left out, so each table holds only the fields that are set.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Library.FormLibrary
{
    /// <summary>Makes an HTML page of the records' details, for printing or copying as text.</summary>
    public class PrintWorker : AsyncWorker<IList<IEntityItem>, string>
    {
        public void BeginRun(IList<IEntityItem> entities, bool inBackground, bool showProgress, IWin32Window owner)
        {
            // Hands the records and options straight to the base worker's Run; what Run does with
            // them is up to AsyncWorker.
            Run(entities, inBackground, showProgress, owner);
        }

        /// <summary>The page: per record a heading with its name and a table of its set fields; empty for no records.</summary>
        protected override string DoWork(IList<IEntityItem> entities)
        {
            // No records gives an empty string rather than an empty page.
            if (entities == null || entities.Count == 0)
                return string.Empty;
            var html = new StringBuilder();
            html.Append("<html><head><meta charset=\"utf-8\"><title>").Append(Encode(LanguageService.GetString("Details"))).Append("</title></head><body>\n");
            // Null entries are skipped, so a list holding only nulls still gives the html/body
            // shell with no tables.
            foreach (var entity in entities.Where(entity => entity != null))
            {
                html.Append("<h2>").Append(Encode(entity.Name)).Append("</h2>\n<table>\n");
                // The singular, capitalised type name is read from the language table, as for
                // example key "Entity.Contact".
                AppendRow(html, "Print.Type", ClientLibrary.Entity.GetEntityName(entity.EntityType, true, true));
                AppendRow(html, "Print.Kind", entity.TypeName);
                AppendRow(html, "Print.Email", entity.EmailAddress);
                // FormatAddress can return "" when every address part is blank, and AppendRow then
                // drops the row.
                if (entity is ContactItem contact && contact.PostAddress != null)
                    AppendRow(html, "Print.Address", FormatAddress(contact.PostAddress));
                if (entity is CompanyItem company)
                    AppendRow(html, "Print.Company", company.CompanyName);
                if (entity is ProjectItem project)
                {
                    AppendRow(html, "Print.Status", project.Status);
                    // A percentage is never blank, so every project gets this row; for example 40
                    // becomes "40 %".
                    AppendRow(html, "Print.Percent.Complete", project.PercentComplete.ToString(CultureInfo.CurrentCulture) + " %");
                }
                // Website exists only on EntityItem, so an IEntityItem that does not derive from
                // it gets no website row.
                if (entity is EntityItem item)
                    AppendRow(html, "Print.Website", item.Website);
                // An unset time (default DateTime) becomes null through FormatDate and its row is
                // skipped.
                AppendRow(html, "Print.Created", FormatDate(entity.CreateTime));
                AppendRow(html, "Print.Modified", FormatDate(entity.ModifyTime));
                html.Append("</table>\n");
            }
            html.Append("</body></html>\n");
            return html.ToString();
        }

        /// <summary>One label, from the language table, and value, skipped when the value is not set.</summary>
        private static void AppendRow(StringBuilder html, string labelKey, string value)
        {
            // Null, empty and whitespace-only values all count as unset.
            if (string.IsNullOrWhiteSpace(value))
                return;
            // The label key goes through GetString, so a key missing from the table shows as the
            // key itself. The value is trimmed before encoding.
            html.Append("<tr><td>").Append(Encode(LanguageService.GetString(labelKey))).Append("</td><td>").Append(Encode(value.Trim())).Append("</td></tr>\n");
        }

        private static string FormatAddress(PostAddress address)
        {
            // Zip and city share one line joined by a space, and a blank half is dropped: zip "12"
            // with city " Town " gives "12 Town".
            var cityLine = string.Join(" ", new[] { address.Zip, address.City }.Where(part => !string.IsNullOrWhiteSpace(part)).Select(part => part.Trim()));
            var parts = new[] { address.Street1, cityLine, address.Region, address.Country };
            // Blank parts are dropped before the ", " join, so street "S", no city line, region
            // null and country "C" give "S, C".
            return string.Join(", ", parts.Where(part => !string.IsNullOrWhiteSpace(part)).Select(part => part.Trim()));
        }

        /// <summary>
        /// "g" is the culture's short date with short time.
        /// </summary>
        private static string FormatDate(DateTime time) => time == default(DateTime) ? null : time.ToString("g", CultureInfo.CurrentCulture);

        /// <summary>
        /// Null is encoded as "".
        /// </summary>
        private static string Encode(string value) => WebUtility.HtmlEncode(value ?? string.Empty);
    }
}
