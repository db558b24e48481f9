/*
 * Shows a modal message box whose look follows a MessageBoxIcon and that can close itself after a
 * given number of seconds. The constructor runs the whole dialog: InitDlg builds the controls,
 * sets icon, caption and text, then calls ShowDialog, so construction returns only once the dialog
 * has closed. On Shown the form is centred and a one-second timer starts, and each tick counts
 * showTime down until the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DorveRel
{
    public partial class MessageDialog : Form
    {
        /// <summary>
        /// Seconds left before auto-close; zero or less when the form is shown means the timer
        /// never starts and only Close ends the dialog.
        /// </summary>
        private int showTime;

        private void InitDlg(MessageBoxIcon ico, string caption, string content, int showtime)
        {
            this.InitializeComponent();
            // GetImage must run after InitializeComponent because it also sets the title and
            // colours on the created controls.
            this.btnCaption.Image = this.GetImage(ico).ToBitmap();
            this.btnCaption.Text = caption;
            this.lblContent.Text = content;
            this.showTime = showtime;
            this.delayTimer.Interval = 1000;
            this.ShowDialog();
        }

        public MessageDialog(MessageBoxIcon ico, string caption, string content, int showtime)
        {
            this.InitDlg(ico, caption, content, showtime);
        }

        public MessageDialog(MessageBoxIcon ico, string caption, string content, int showtime, bool forcetimer)
        {
            this.InitDlg(ico, caption, content, showtime);
        }

        private Icon GetImage(MessageBoxIcon ico)
        {
            // Hand, Exclamation and Asterisk share values with Error, Warning and Information, so
            // those match too; any other icon keeps the designer title and colours and shows the
            // Windows logo.
            if (ico == MessageBoxIcon.Hand)
            {
                this.Text = "Error";
                this.tsTop.BackColor = Color.OrangeRed;
                return SystemIcons.Error;
            }
            else if (ico == MessageBoxIcon.Exclamation)
            {
                this.Text = "Warning";
                this.tsTop.BackColor = Color.Yellow;
                return SystemIcons.Warning;
            }
            else if (ico == MessageBoxIcon.Asterisk)
            {
                this.Text = "Information";
                this.lblContent.BackColor = Color.LightGreen;
                return SystemIcons.Information;
            }
            else
                return SystemIcons.WinLogo;
        }

        private void delayTimer_Tick(object sender, EventArgs e)
        {
            // Stopped while the tick is handled so it cannot fire again meanwhile. With showtime
            // 3, the first two ticks leave 2 and 1 and update the hint, and the third reaches 0
            // and closes, about three seconds after Shown.
            this.delayTimer.Enabled = false;
            this.showTime--;
            if (this.showTime < 1)
            {
                this.CloseDialog();
                return;
            }

            this.GUI_ArrangeFrm();
            this.lblHint.Text = string.Format("This message disappears after {0}s", this.showTime);
            this.delayTimer.Enabled = true;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.CloseDialog();
        }

        private void CloseDialog()
        {
            // The timer is stopped first so no tick arrives during or after Close.
            this.delayTimer.Enabled = false;
            this.Close();
        }

        private void lblContent_MouseDown(object sender, MouseEventArgs e)
        {
            // A right click stores the inverse of the timer state under GUI/TimedHint: true when
            // no countdown runs, false while one does.
            if (e.Button == MouseButtons.Right)
                PSD_core.PSD_ServoManager.INI_WrBool("GUI", "TimedHint", !this.delayTimer.Enabled);
        }

        private void MessageDialog_Shown(object sender, EventArgs e)
        {
            this.GUI_ArrangeFrm();
            this.TopMost = true;
            this.delayTimer.Interval = 1000;
            this.delayTimer.Enabled = this.showTime > 0;
        }

        private void GUI_ArrangeFrm()
        {
            int workingAreaWidth;
            int workingAreaHeight;
            int w = this.Width;
            int h = this.Height;
            Form them = PSD_core.TheMainFrm;
            if (them != null)
            {
                workingAreaWidth = them.Width;
                workingAreaHeight = them.Height;
                // Centres on the main form: a main form 1000 wide at Left 100 and a dialog 707
                // wide give Left 100 + 293 / 2 = 246, with integer division.
                this.Top = them.Top + (workingAreaHeight - h) / 2;
                this.Left = them.Left + (workingAreaWidth - w) / 2;
                return;
            }

            workingAreaWidth = Screen.PrimaryScreen.WorkingArea.Width;
            workingAreaHeight = Screen.PrimaryScreen.WorkingArea.Height;
            this.Top = (workingAreaHeight - h) / 2;
            this.Left = (workingAreaWidth - w) / 2;
        }
    }
}
