/*
 * Runs the SD-card clone as a polled state machine: every 200 ms the timer hands this form to the
 * core, which reads and writes its public fields and drives the status label, picture and progress
 * bar through the GUI_ methods. Button clicks only set flags that the next tick consumes, and
 * STATE_SetTo clears them so a press acts on at most one state change.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace LormeVel
{
    /// <summary>
    /// Dialog of the SD-card clone: a timer steps PSD_Tcp_Core.DO__CloneDrive2SDcard, which reads
    /// the button presses (doNext, doCancel) and moves TheState on. The dialog closes in
    /// CloseDialog99. Closing the window while copying asks the state machine to break (CopyBreak);
    /// an error enables Cancel again so the dialog can be left.
    /// </summary>
    public class frmCopySD : Form
    {
        /// <summary>
        /// Order matters: STATE_isError tests &gt;= ActionERR_START, so every member listed after
        /// it counts as an error and every one before it does not.
        /// </summary>
        public enum eCopy2SDState
        {
            Init00, Init01, Init02, WaitStart05, DoAction10, DoActionCopying,
            ActionOK40, ActionOK41, CloseDialog99,
            ActionERR_START, ActionERR_Copying, ActionERR_DeviceNotResponding, ActionERR_DevicePowered,
            ActionERR_FirmwareTooOld, ActionERR_SDcardNotPresent, ActionERR_SDcardisWrProtected, ActionERR_UserBreak,
        }

        public eCopy2SDState TheState = eCopy2SDState.Init00;
        public bool doNext;
        public bool doCancel;
        /// <summary>
        /// Set instead of doCancel while copying, by Cancel or by the window's close box;
        /// STATE_SetTo does not clear it.
        /// </summary>
        public bool CopyBreak;
        public Stopwatch TheWatch = new Stopwatch();
        public ushort ERRNo;
        public string ERRtext = "";
        public StringBuilder LOG = new StringBuilder();
        public uint progressU32_alt;
        public uint progressU32_neu;

        public TextBox txtBox = new TextBox();
        public Button btnStart = new Button();
        public Button btnCancel = new Button();
        public ProgressBar progressBar = new ProgressBar();
        PictureBox picture = new PictureBox();
        Label lblStatus = new Label();
        Timer timer = new Timer();
        PSD_Tcp_Core theCore;
        /// <summary>
        /// Keeps a tick from re-entering the core while a step is still running, for instance if
        /// that step lets the message loop run.
        /// </summary>
        bool busy;

        public frmCopySD(PSD_Tcp_Core core)
        {
            theCore = core;
            Text = "Copy PSD to SD-card";
            txtBox.Multiline = true;
            txtBox.Dock = DockStyle.Fill;
            picture.Dock = DockStyle.Left;
            picture.Width = 120;
            picture.SizeMode = PictureBoxSizeMode.Zoom;
            lblStatus.Dock = DockStyle.Top;
            progressBar.Dock = DockStyle.Bottom;
            progressBar.Visible = false;
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            btnCancel.Text = "Cancel";
            btnCancel.AutoSize = true;
            btnStart.AutoSize = true;
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnStart);
            Controls.Add(txtBox);
            Controls.Add(picture);
            Controls.Add(lblStatus);
            Controls.Add(progressBar);
            Controls.Add(buttons);
            ClientSize = new Size(640, 420);
            StartPosition = FormStartPosition.CenterScreen;

            btnStart.Click += (s, e) => doNext = true;
            btnCancel.Click += (s, e) =>
            {
                if (TheState == eCopy2SDState.DoActionCopying) CopyBreak = true;
                else doCancel = true;
            };
            timer.Interval = 200;
            timer.Tick += (s, e) =>
            {
                if (busy) return;
                busy = true;
                try { theCore.DO__CloneDrive2SDcard(this); }
                finally { busy = false; }
                // Checked after each step so the dialog closes right after the core reaches
                // CloseDialog99; the timer is stopped first so no further step runs.
                if (TheState == eCopy2SDState.CloseDialog99) { timer.Stop(); Close(); }
            };
            Shown += (s, e) => timer.Start();
            FormClosing += (s, e) =>
            {
                // Only a user close during copying is refused and turned into a break request; in
                // any other state, or for other close reasons, the window closes without passing
                // CloseDialog99.
                if (e.CloseReason == CloseReason.UserClosing && TheState == eCopy2SDState.DoActionCopying) { CopyBreak = true; e.Cancel = true; }
            };
            FormClosed += (s, e) => timer.Stop();
        }

        public bool STATE_isError { get { return TheState >= eCopy2SDState.ActionERR_START; } }

        /// <summary>
        /// Clearing the flags stops a press made in the old state from also acting in the new one.
        /// </summary>
        public void STATE_SetTo(eCopy2SDState state)
        {
            TheState = state;
            doNext = false;
            doCancel = false;
        }

        public void STATE_RemainState() { }

        public void GUI_LoadImage(string name)
        {
            picture.Image = Properties.Resources.ResourceManager.GetObject(name) as Image;
        }

        public void GUI_ShowError(string text)
        {
            GUI_ShowStatus(text, Color.Red);
            LOG.AppendLine("ERR: " + text);
            // Re-enabled so the user can leave after an error; in an error state Cancel sets
            // doCancel, not CopyBreak.
            btnCancel.Enabled = true;
        }

        public void GUI_ShowStatus(string text, Color back)
        {
            lblStatus.Text = text;
            lblStatus.BackColor = back;
        }

        public void GUI_ResetStatus()
        {
            lblStatus.Text = "";
            lblStatus.BackColor = SystemColors.Control;
        }
    }
}
