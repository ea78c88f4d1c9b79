/*
 * Shows records' details as plain text and prints them. The constructor strips the given HTML to
 * its inner text in a read-only box. Print opens the print dialog; BeginPrint copies the box's
 * text into remainingText. Each PrintPage draws the part that fits the margins, cuts it off, and
 * asks for another page while text is left.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Microsoft.Extensions.Logging;
using PELDEBEX.Client.Entity.ItemForm;
using PELDEBEX.Client.Language;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Library.FormLibrary
{
    /// <summary>Shows the records' details as text and prints them.</summary>
    public class FrmPrintEntity : DialogForm
    {
        private static readonly ILogger logger = AppLogger.CreateLogger(typeof(FrmPrintEntity));

        private readonly TextBox txtDetails = new TextBox { Name = "txtDetails", Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false };
        private string remainingText;

        /// <summary>Shows the text of the page made by PrintWorker.</summary>
        public FrmPrintEntity(string html) : base(LanguageService.GetString("Print.Details"), 520, 413, new Size(300, 200))
        {
            AddBody(null, txtDetails);
            AddButton("btnPrint", LanguageService.GetString("Print.Dialog.Button"), DialogResult.None, OnPrintClick);
            AddButton("btnClose", LanguageService.GetString("Dialog.Close"), DialogResult.Cancel);
            // Null HTML gives an empty box; Select(0, 0) puts the caret at the start with nothing
            // highlighted.
            txtDetails.Text = HtmlUtils.GetInnerText(html ?? string.Empty);
            txtDetails.Select(0, 0);
        }

        private void OnPrintClick(object sender, EventArgs e)
        {
            try
            {
                using (var document = new PrintDocument())
                using (var dialog = new PrintDialog())
                {
                    document.DocumentName = Text;
                    // Reset on BeginPrint so each print job, including a repeat, starts from the
                    // full text.
                    document.BeginPrint += (s, args) => remainingText = txtDetails.Text;
                    document.PrintPage += OnPrintPage;
                    dialog.Document = document;
                    dialog.UseEXDialog = true;
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                        document.Print();
                }
            }
            catch (Exception ex)
            {
                // A failure while opening the dialog or printing is logged and shown, rather than
                // escaping the click handler.
                logger.LogError(ex, "FrmPrintEntity.Print");
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>Prints as much of the remaining text as fits the page's margins.</summary>
        private void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            var font = txtDetails.Font;
            var bounds = e.MarginBounds;
            using (var format = new StringFormat(StringFormat.GenericTypographic))
            {
                // The label and value of a row are tab-separated: one stop lines the values up.
                format.SetTabStops(0f, new[] { 150f });
                // charsFitted counts the characters that fit the margin rectangle with this font
                // and tab stop, and the page is cut there.
                e.Graphics.MeasureString(remainingText, font, bounds.Size, format, out int charsFitted, out _);
                // When nothing fits, such as a line taller than the page, the whole rest is drawn
                // on this page; otherwise each page would be empty and printing would never end.
                if (charsFitted <= 0 || charsFitted > remainingText.Length)
                    charsFitted = remainingText.Length;
                e.Graphics.DrawString(remainingText.Substring(0, charsFitted), font, Brushes.Black, bounds, format);
                remainingText = remainingText.Substring(charsFitted);
            }
            // Another PrintPage follows only while text remains.
            e.HasMorePages = remainingText.Length > 0;
        }
    }
}
