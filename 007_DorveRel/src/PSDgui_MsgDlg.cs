/*
 * Builds a fixed-size message box from an icon, a text label and a right-to-left button row, then
 * runs it modally inside InitDlg, which every constructor calls. The constructors differ only in
 * how they choose Yes/No or OK and whether they pass a show time. The plain constructor asks
 * Yes/No only for the Question icon. The onlyOK constructor asks Yes/No whenever onlyOK is false,
 * whatever the icon. The timed constructor always has a single OK button. After ShowDialog
 * returns, the close timer, if one was created, is disposed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DorveRel
{
    /// <summary>
    /// Modal message box of the ServoManager. It is shown inside the constructor, so creating it
    /// blocks until it is closed; DialogResult then holds the answer. Question, and a warning
    /// with onlyOK false, ask Yes/No; all others have one OK button. With a show time the box
    /// closes itself after that many seconds.
    /// </summary>
    public class PSDgui_MsgDlg : Form
    {
        private int showTime;
        private Timer closeTimer;

        public PSDgui_MsgDlg(MessageBoxIcon icon, string caption, string msg)
        {
            InitDlg(icon, caption, msg, icon == MessageBoxIcon.Question, 0);
        }

        public PSDgui_MsgDlg(MessageBoxIcon icon, string caption, string msg, bool onlyOK)
        {
            InitDlg(icon, caption, msg, !onlyOK, 0);
        }

        public PSDgui_MsgDlg(MessageBoxIcon icon, string caption, string msg, int showtime)
        {
            InitDlg(icon, caption, msg, false, showtime);
        }

        private void InitDlg(MessageBoxIcon icon, string caption, string msg, bool yesNo, int showtime)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(520, 200);

            PictureBox pic = new PictureBox { Image = GetIcon(icon).ToBitmap(), Location = new Point(12, 12), Size = new Size(32, 32) };
            Label lbl = new Label { Text = msg, Location = new Point(56, 12), Size = new Size(452, 130), Font = new Font(Font.FontFamily, 10f) };
            // With RightToLeft flow, the first control added sits at the far right, so No is added
            // before Yes and ends up to the right of it.
            FlowLayoutPanel pnl = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 44, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(6) };
            if (yesNo)
            {
                pnl.Controls.Add(NewButton("No", DialogResult.No));
                pnl.Controls.Add(NewButton("Yes", DialogResult.Yes));
            }
            else
                pnl.Controls.Add(NewButton("OK", DialogResult.OK));
            Controls.Add(lbl);
            Controls.Add(pic);
            Controls.Add(pnl);

            showTime = showtime;
            if (showTime > 0)
            {
                closeTimer = new Timer { Interval = 1000 };
                // Each tick counts down one second. With showtime 3, the ticks leave 2, 1 and 0,
                // and the third tick stops the timer and sets DialogResult, which closes the modal
                // dialog after about three seconds.
                closeTimer.Tick += (s, e) => { if (--showTime < 1) { closeTimer.Stop(); DialogResult = DialogResult.OK; } };
                closeTimer.Start();
            }
            ShowDialog();
            closeTimer?.Dispose();
        }

        private Button NewButton(string text, DialogResult result)
        {
            Button b = new Button { Text = text, DialogResult = result, Size = new Size(90, 28) };
            // Yes or OK becomes the AcceptButton, so Enter gives the positive answer; No never
            // becomes the AcceptButton.
            if (result != DialogResult.No)
                AcceptButton = b;
            return b;
        }

        /// <summary>
        /// Error and Stop share Hand's value, and Warning shares Exclamation's, so those icons
        /// match here as well. Asterisk, None and any other value fall back to Information.
        /// </summary>
        private static Icon GetIcon(MessageBoxIcon icon)
        {
            if (icon == MessageBoxIcon.Hand) return SystemIcons.Error;
            if (icon == MessageBoxIcon.Exclamation) return SystemIcons.Warning;
            if (icon == MessageBoxIcon.Question) return SystemIcons.Question;
            return SystemIcons.Information;
        }
    }
}
