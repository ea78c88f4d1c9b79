using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Library.FormLibrary
{
    /// <summary>Shows the records' details as text and prints them.</summary>
    public class FrmPrintEntity : Form
    {
        private static readonly ILogger logger = AppLogger.CreateLogger(typeof(FrmPrintEntity));

        private TextBox txtDetails;
        private Button btnPrint;
        private Button btnClose;
        private string remainingText;

        /// <summary>Shows the text of the page made by PrintWorker.</summary>
        public FrmPrintEntity(string html)
        {
            InitializeComponent();
            txtDetails.Text = HtmlUtils.GetInnerText(html ?? string.Empty);
            txtDetails.Select(0, 0);
        }

        private void InitializeComponent()
        {
            txtDetails = new TextBox();
            btnPrint = new Button();
            btnClose = new Button();
            SuspendLayout();

            txtDetails.Name = "txtDetails";
            txtDetails.Multiline = true;
            txtDetails.ReadOnly = true;
            txtDetails.ScrollBars = ScrollBars.Both;
            txtDetails.WordWrap = false;
            txtDetails.Location = new Point(12, 12);
            txtDetails.Size = new Size(496, 352);
            txtDetails.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtDetails.TabIndex = 0;

            btnPrint.Name = "btnPrint";
            btnPrint.Text = "&Print...";
            btnPrint.Location = new Point(352, 376);
            btnPrint.Size = new Size(75, 25);
            btnPrint.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnPrint.TabIndex = 1;
            btnPrint.Click += OnPrintClick;

            btnClose.Name = "btnClose";
            btnClose.Text = "Close";
            btnClose.Location = new Point(433, 376);
            btnClose.Size = new Size(75, 25);
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.TabIndex = 2;

            Text = "Print details";
            ClientSize = new Size(520, 413);
            MinimumSize = new Size(300, 200);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
            AcceptButton = btnPrint;
            CancelButton = btnClose;
            Controls.Add(txtDetails);
            Controls.Add(btnPrint);
            Controls.Add(btnClose);
            ResumeLayout(false);
            PerformLayout();
        }

        private void OnPrintClick(object sender, EventArgs e)
        {
            try
            {
                using (var document = new PrintDocument())
                using (var dialog = new PrintDialog())
                {
                    document.DocumentName = Text;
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
                e.Graphics.MeasureString(remainingText, font, bounds.Size, format, out int charsFitted, out _);
                if (charsFitted <= 0 || charsFitted > remainingText.Length)
                    charsFitted = remainingText.Length;
                e.Graphics.DrawString(remainingText.Substring(0, charsFitted), font, Brushes.Black, bounds, format);
                remainingText = remainingText.Substring(charsFitted);
            }
            e.HasMorePages = remainingText.Length > 0;
        }
    }
}
