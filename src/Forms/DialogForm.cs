using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PELDEBEX.Client.Entity.ItemForm
{
    /// <summary>
    /// Base of the library's dialogs: no taskbar entry or minimize box, centred on the owner, a
    /// 12-pixel edge, controls in tab order as added and a row of buttons at the bottom right.
    /// </summary>
    public abstract class DialogForm : Form
    {
        private const int Edge = 12;
        private static readonly Size ButtonSize = new Size(75, 25);

        /// <summary>Without a minimum size the dialog has a fixed size; with one it is resizable down to it.</summary>
        private protected DialogForm(string text, int width, int height, Size? minimumSize = null)
        {
            Text = text;
            ClientSize = new Size(width, height);
            if (minimumSize == null)
            {
                FormBorderStyle = FormBorderStyle.FixedDialog;
                MaximizeBox = false;
            }
            else
            {
                MinimumSize = minimumSize.Value;
            }
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
        }

        private int ButtonTop => ClientSize.Height - Edge - ButtonSize.Height;

        /// <summary>Adds a label and the input, from <paramref name="left"/>, as one row at the top; without a width the input stretches to the right edge.</summary>
        private protected void AddField(string label, Control input, int left, int? width = null)
        {
            AddLabel(label, 15);
            input.Location = new Point(left, Edge);
            input.Width = width ?? ClientSize.Width - Edge - left;
            if (width == null)
                input.Anchor |= AnchorStyles.Right;
            Add(input);
        }

        /// <summary>Adds the control that fills the dialog above the buttons and grows with it, under the label if one is given.</summary>
        private protected void AddBody(string label, Control body)
        {
            var top = Edge;
            if (label != null)
            {
                AddLabel(label, 9);
                top = 28;
            }
            body.Bounds = new Rectangle(Edge, top, ClientSize.Width - 2 * Edge, ButtonTop - Edge - top);
            body.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Add(body);
        }

        /// <summary>
        /// Adds a button at the right end of the bottom row, moving those already there one place
        /// left. The first button added is the form's AcceptButton; the one that returns Cancel is
        /// its CancelButton.
        /// </summary>
        private protected Button AddButton(string name, string text, DialogResult result, EventHandler click = null)
        {
            foreach (var other in Controls.OfType<Button>())
                other.Left -= ButtonSize.Width + 6;
            var button = new Button
            {
                Name = name,
                Text = text,
                DialogResult = result,
                Bounds = new Rectangle(new Point(ClientSize.Width - Edge - ButtonSize.Width, ButtonTop), ButtonSize),
                Anchor = AnchorStyles.Bottom | AnchorStyles.Right,
            };
            if (click != null)
                button.Click += click;
            Add(button);
            if (AcceptButton == null)
                AcceptButton = button;
            if (result == DialogResult.Cancel)
                CancelButton = button;
            return button;
        }

        private void AddLabel(string text, int top) => Add(new Label { Text = text, AutoSize = true, Location = new Point(Edge, top) });

        private void Add(Control control)
        {
            control.TabIndex = Controls.Count;
            Controls.Add(control);
        }
    }
}
