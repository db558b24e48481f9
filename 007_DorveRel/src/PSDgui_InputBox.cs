/*
 * Reads one value from the user in a fixed-size modal dialog. OK checks the trimmed text against
 * the mode and only then sets DialogResult; Cancel closes through CancelButton. Once the dialog
 * has returned OK, the caller reads asIntValue or asUIntValue, which convert the same trimmed
 * entry again. The hex check and the hex conversion both go through HexDigits, so an entry that
 * passed the check converts the same way.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Net;
using System.Windows.Forms;

namespace DorveRel
{
    /// <summary>
    /// One-line input dialog. The mode decides what OK accepts: intvalue a decimal integer,
    /// uintvalue an unsigned hex number (with or without 0x), ipadr an IP address, defaultmode
    /// any text. OK with an invalid entry shows the hint again and keeps the dialog open.
    /// </summary>
    public class PSDgui_InputBox : Form
    {
        private readonly ePSDInputBoxMode mode;
        private readonly TextBox edtValue;
        private readonly Label lblHint;

        public PSDgui_InputBox(string caption, string hint, string init, ePSDInputBoxMode mode)
        {
            this.mode = mode;
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(380, 110);

            lblHint = new Label { Text = hint, Location = new Point(12, 10), Size = new Size(356, 20) };
            edtValue = new TextBox { Text = init, Location = new Point(12, 34), Size = new Size(356, 20) };
            Button btnOK = new Button { Text = "OK", Location = new Point(196, 72), Size = new Size(80, 26) };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(288, 72), Size = new Size(80, 26) };
            // A modal dialog stays open until DialogResult is set, so an invalid entry only turns
            // the hint red. Enter reaches this handler too, because btnOK is the AcceptButton.
            btnOK.Click += (s, e) =>
            {
                if (IsValid) { DialogResult = DialogResult.OK; return; }
                lblHint.ForeColor = Color.Red;
                edtValue.Focus();
            };
            Controls.AddRange(new Control[] { lblHint, edtValue, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        private string Entry { get { return edtValue.Text.Trim(); } }

        private bool IsValid
        {
            get
            {
                switch (mode)
                {
                    case ePSDInputBoxMode.intvalue: return int.TryParse(Entry, out _);
                    // NumberStyles.HexNumber does not accept a 0x prefix, so HexDigits strips it
                    // first: "0x1F" and "1f" both give 31. "0x" alone leaves an empty string,
                    // which fails.
                    case ePSDInputBoxMode.uintvalue: return uint.TryParse(HexDigits, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out _);
                    case ePSDInputBoxMode.ipadr: return IPAddress.TryParse(Entry, out _);
                    default: return true;
                }
            }
        }

        private string HexDigits
        {
            get { return Entry.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? Entry.Substring(2) : Entry; }
        }

        /// <summary>
        /// If the entry does not parse, TryParse leaves v at 0, so these give 0 unless the dialog
        /// ended with OK in the matching mode.
        /// </summary>
        public int asIntValue { get { int.TryParse(Entry, out int v); return v; } }

        public uint asUIntValue
        {
            get { uint.TryParse(HexDigits, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint v); return v; }
        }
    }
}
