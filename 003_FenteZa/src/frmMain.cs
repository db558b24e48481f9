/*
 * The main window wraps a Core instance, which does the scanning and fills the controls, and
 * exposes the range, sleep and adapter controls to it through properties. Scans run synchronously
 * on the UI thread: TCP_DoScan times one Core scan and logs it, and Update and DoEvents keep the
 * window responsive meanwhile. One WinForms timer does two jobs, chosen by its Tag. A null Tag
 * runs a countdown that closes the form. A TimerMode Tag runs a one-shot delayed action. In
 * auto-scan mode the form stays hidden, scans once on Load and then counts down to close.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace FenteZa {
    public partial class frmMain : Form {
        private Core theCore;

        public frmMain() {
            InitializeComponent();

            // Core receives this form so it can call the public GUI_ and TCP_ members below; its
            // AUTOSCAN and TIMEOUT flags are read right after construction.
            theCore = new Core(this);

            if (theCore.AUTOSCAN) {  //-S = start scan
                this.Visible = false;
            }

            if (theCore.TIMEOUT) {   //-T timeout
            }


            btnRefreshNetAdapters.ToolTipText = String.Format("Scan net adapters{0}exclude DHCP adapters{0}", Environment.NewLine);
        }

        private void frmMain_Load(object sender, EventArgs e) {

            if (theCore.AUTOSCAN) {  //-S = start scan
                this.Visible = false;

                // Hidden before and after the blocking scan, so the window never appears in
                // auto-scan mode.
                theCore.TCP_DoScan(true);
                this.Visible = false;
                SYSTIMER_Start(2);  //close after two seconds
            }
            else {
                theCore.GUI_ShowOpeningList();
                // The one-second delay lets the form finish showing the opening list before the
                // first scan blocks the UI thread.
                SYSTIMER_Start(TimerMode.ScanAgain, 1000);  //then scan again
            }

        }

        /// <summary>
        /// Countdown mode: a null Tag marks it, and the bar starts full and drops by one every 500
        /// ms.
        /// </summary>
        private void SYSTIMER_Start(int steps) {
            //close after 2 seconds
            progressCountDown.Minimum = 0;
            progressCountDown.Maximum = steps;
            // At least two steps, so steps = 1 still gives a visible countdown of 2.
            if (progressCountDown.Maximum < 2) progressCountDown.Maximum = 2;
            progressCountDown.Value = progressCountDown.Maximum;
            progressCountDown.Visible = true;

            systimer.Tag = null;
            systimer.Interval = 500;
            systimer.Enabled = true;
        }

        /// <summary>
        /// The timer is not re-enabled after the mode action runs, so each call schedules exactly
        /// one run of the action.
        /// </summary>
        private void SYSTIMER_Start(TimerMode mode, int interval) {

            systimer.Tag = mode;
            systimer.Interval = interval;
            systimer.Enabled = true;
        }


        private void SYSTIMER_DO(TimerMode mode) {
            switch (mode) {
                case TimerMode.ScanAgain:
                    TCP_DoScan(2, "Timer scan ..");
                    break;
            }
        }

        private void systimer_Tick(object sender, EventArgs e) {
            // Disabled first so a long action cannot overlap the next tick; only the countdown
            // branch re-enables it.
            systimer.Enabled = false;

            if (systimer.Tag == null) { //close after x seconds
                // Trace for steps = 2: the tick at 500 ms takes the value to 1, the tick at 1000
                // ms takes it to 0, and the tick at 1500 ms closes the form.
                if (progressCountDown.Value > progressCountDown.Minimum) {
                    progressCountDown.Value--;
                    systimer.Enabled = true;
                    return;
                }

                //close after x seconds
                GUI_SetStateStop();
                this.Close();
                return;
            }

            SYSTIMER_DO((TimerMode)systimer.Tag);
        }

        private void btnStartScan_Click(object sender, EventArgs e) {
            GUI_SetStateStart();
            TCP_DoScan(1, "Start scan ..");
        }

        /// <summary>
        /// The number n only tags the log line, for example n = 1 with 250 ms logs "1 Scan time
        /// 250ms". The first tab is selected so the results are visible.
        /// </summary>
        private void TCP_DoScan(int n, string message) {
            this.tcMain.SelectedIndex = 0;

            GUI_SetScannedIpInfo(message, Color.Yellow);
            GUI_LogAddLine(message);

            var sw = new Stopwatch();
            sw.Start();
            theCore.TCP_DoScan(true);
            sw.Stop();

            string time = String.Format("{1} Scan time {0}ms", sw.ElapsedMilliseconds, n);
            GUI_LogAddLine(time);

            GUI_SetScannedIpInfo("", Color.Yellow);
        }


        private void btnStopScan_Click(object sender, EventArgs e) {
            theCore.GUI_SetStopRequest();
        }

        public void GUI_SetStatus(string statusstring, Color statusbackcolor) {
            this.btnStatus.Text = statusstring;
            this.btnStatus.BackColor = statusbackcolor;
            // Update repaints now, because the scan blocks the message loop that would normally
            // paint.
            this.Update();
        }

        public void GUI_SetStatusGreen(string statusstring) {
            GUI_SetStatus(statusstring, Color.LightGreen);
        }

        public void GUI_SetStateStart() {
            btnStartScan.Enabled = false;
            btnStopScan.Enabled = true;
            btnStatus.Visible = true;
            this.Update();
        }

        public void GUI_SetStateStop() {
            btnStartScan.Enabled = true;
            btnStopScan.Enabled = false;
            btnStatus.Visible = false;
            this.Update();
        }

        /// <summary>
        /// Processes queued window messages, so clicks such as Stop and repaints are handled while
        /// a call runs on the UI thread.
        /// </summary>
        public void TASK_DoEvents() {
            Application.DoEvents();
        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e) {
            // Closing during a scan is cancelled and handed to Core as a request instead.
            if (theCore.IsScanning) {
                e.Cancel = true;
                theCore.GUI_SetCloseRequest();
            }
            else {
                // The timer is stopped so no tick fires into a closing form.
                systimer.Enabled = false;
                theCore.APP_DoCloseAction();
            }
        }


        public TreeView TCP_AdapterList { get { return tvAdapterList; } }

        /// <summary>
        /// The decimal value is cast to byte. Setting a value outside the control's
        /// Minimum..Maximum (0..254 here, 1..255 for the maximum) throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public byte TCP_MinRange {
            get { return (byte)numMin.Value; }
            set { numMin.Value = value; }
        }


        public byte TCP_MaxRange {
            get { return (byte)numMax.Value; }
            set { numMax.Value = value; }
        }

        public int TCP_SleepTime {
            get { return (int)numSleepTime.Value; }
            set { numSleepTime.Value = value; }
        }

        public void GUI_SetScannedIpInfo(string text, Color backcolor) {
            lblPsdListInfo.Text = text;
            lblPsdListInfo.BackColor = backcolor;
            this.Update();
        }

        public void GUI_LogAddLine(string line) {
            lbxLog.Items.Add(line);
        }

        private void tvScan_AfterSelect(object sender, TreeViewEventArgs e) {
            theCore.GUI_ShowSelectedPsdInfo();
        }

        private void btnAcceptIpAdr_Click(object sender, EventArgs e) {
            // The Tag is expected to hold the PsdIpInfo of the selected device; the Accept button
            // starts disabled.
            theCore.GUI_AcceptIPandClose((PsdIpInfo)btnAcceptIpAdr.Tag);
        }

        //anwenden und schliessen (doppelclick)
        private void tvScan_MouseDoubleClick(object sender, MouseEventArgs e) {
            // The enabled state guards against double-clicks before a valid device is selected.
            if (this.btnAcceptIpAdr.Enabled) {
                theCore.GUI_AcceptIPandClose((PsdIpInfo)btnAcceptIpAdr.Tag);
            }

        }


        //Click - start windows network connection dialog
        private void btnNetConnection_Click(object sender, EventArgs e) {
            System.Diagnostics.Process.Start("ncpa.cpl");
        }

        //btnRefretshNetAdapters
        private void btnRefreshNetAdapters_Click(object sender, EventArgs e) {
            theCore.TCP_FillAdapterList();
        }

        private void chkAddAdditionalRange_CheckedChanged(object sender, EventArgs e) {
            GUI_Update_AddRange();
        }

        private void addB4_ValueChanged(object sender, EventArgs e) {

        }
        private void GUI_Update_AddRange() {

            // All three octet boxes follow the checkbox, so testing addB2 alone below stands for
            // the whole group.
            addB2.ReadOnly = !chkAddAdditionalRange.Checked;
            addB3.ReadOnly = !chkAddAdditionalRange.Checked;
            addB4.ReadOnly = !chkAddAdditionalRange.Checked;

            if (addB2.ReadOnly) {
                addB2.BackColor = System.Drawing.Color.Gray;
                addB3.BackColor = System.Drawing.Color.Gray;
                addB4.BackColor = System.Drawing.Color.Gray;
            }
            else {
                addB2.BackColor = System.Drawing.Color.Yellow;
                addB3.BackColor = System.Drawing.Color.Yellow;
                addB4.BackColor = System.Drawing.Color.Yellow;
            }
            GUI_UpdateAddRangeB0();
            this.Update();
        }

        private void GUI_UpdateAddRangeB0() {
            // Shows the current last-octet range, for example "1 .. 100" with the default values.
            lblB0xx_yy.Text = String.Format("{0} .. {1}", numMin.Value, numMax.Value);
        }

        public void GUI_ClearScannedPSDList() {
            tvScan.Nodes.Clear();
        }

        private void numMin_ValueChanged(object sender, EventArgs e) {
            GUI_UpdateAddRangeB0();
        }

        private void numMax_ValueChanged(object sender, EventArgs e) {
            GUI_UpdateAddRangeB0();
        }

        private void btnStatus_Click(object sender, EventArgs e) {

        }
    }
}
