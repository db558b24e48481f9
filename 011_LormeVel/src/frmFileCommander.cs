/*
 * Each list-view, toolbar and menu event becomes a command that runs later from a timer, not
 * inside the event handler. Handlers call StartTimer, which stores the command in sysTimer.Tag and
 * arms the timer for 100 ms. On the tick the command goes to theAction, or to theBackupAction when
 * DoServiceBackup is set. After a file command the timer re-arms every 500 ms with an empty tag to
 * update the progress bar while ActionActive stays true; GUI_ResetStatus ends that polling. Both
 * delegates must be assigned before any event fires, since they are invoked without a null check.
 */
using DorveRel;
using System;
using System.Windows.Forms;
using System.Diagnostics;
using LormeVel.Properties;


namespace LormeVel {
    public partial class frmFileCommander : Form {

        //==================================================================
        public FILE_Action theAction;
        public Backup_Action theBackupAction; 

        PSD_Tcp_Core theTcpCore;

        /// <summary>
        /// Set when a command is dispatched and cleared only through Reset_ActionActive; while
        /// true, empty-tag ticks keep polling progress instead of bringing the form to the top.
        /// </summary>
        public bool ActionActive = false;
        public bool DoServiceBackup = false;

        //==================================================================
        public delegate void FILE_Action(PSD_Tcp_Do_FileCommander.FileActionType action);
        public delegate void Backup_Action(PSD_Tcp_Do_FileCommander.BackupActionType action);
        public PSD_Tcp_Do_FileCommander.BackupActionType theBackup;

        //==================================================================
        //==================================================================
        public frmFileCommander(PSD_Tcp_Core tcpcore) {
            InitializeComponent();
            theTcpCore = tcpcore;
        }

        public void Reset_ActionActive() {
            ActionActive = false;
        }
        //==================================================================

        private void frmDL3_Load(object sender, EventArgs e) {
            get_TCP_Infos();
        }

        //============================================================
        private void get_TCP_Infos() {
            // Shows the device endpoint as address and port joined by a colon, read from the
            // settings reached through the core passed to the constructor.
            lblIpAdr.Text = string.Format("{0}:{1}", theTcpCore.Settings.theCfgCore.thePSD.Device.TcpSettings.Adr, theTcpCore.Settings.theCfgCore.thePSD.Device.TcpSettings.Port);
        }

        //==================================================================
        private void btnRefresh_Click(object sender, EventArgs e) {
            StartTimer(PSD_Tcp_Do_FileCommander.FileActionType.PSD_RefreshWorkingFolder);
        }

        #region "          FILEITEM/LVI_Files          "

        private void lvRight_DoubleClick(object sender, EventArgs e) {
            StartTimer(PSD_Tcp_Do_FileCommander.FileActionType.PSD_DblClicItm);
        }

        private void lvRight_SelectedIndexChanged(object sender, EventArgs e) {
            StartTimer(PSD_Tcp_Do_FileCommander.FileActionType.PSD_SelectedItemChanged);
        }

        private void deleteFileToolStripMenuItem_Click(object sender, EventArgs e) {
            StartTimer(PSD_Tcp_Do_FileCommander.FileActionType.PSD_FileDelete);
        }

        #endregion "          FILEITEM/LVI_Files          "

        /// <summary>
        /// Passing false removes the menu, so right-clicks on lvRight show nothing until it is set
        /// again. lvRight starts with cmFile while lvLeft starts with none, so cmPC appears only
        /// after CM_Left(true).
        /// </summary>
        public void CM_Right(bool setfilecontextmenu) {
            if (setfilecontextmenu) {
                lvRight.ContextMenuStrip = cmFile;
            } else {
                lvRight.ContextMenuStrip = null; 
            }           
        }
        public void CM_Left(bool setfilecontextmenu) {
            if (setfilecontextmenu) {
                lvLeft.ContextMenuStrip = cmPC;
            } else {
                lvLeft.ContextMenuStrip = null;
            }
        }

        /// <summary>
        /// Returns the selected row, or null when nothing is selected; lvRight disallows multiple
        /// selection, so there is at most one.
        /// </summary>
        public ListViewItem LVR_GetSelectedItem() {
            if (lvRight.SelectedItems == null) {
                return null;
            } else if (lvRight.SelectedItems.Count < 1) {
                return null;
            } else
                return lvRight.SelectedItems[0];
        }

        /// <summary>
        /// lvLeft keeps the default multi-select, so only the first of several selected rows is
        /// returned.
        /// </summary>
        public ListViewItem LVL_GetSelectedItem() {
            if (lvLeft.SelectedItems == null) {
                return null;
            } else if (lvLeft.SelectedItems.Count < 1) {
                return null;
            } else
                return lvLeft.SelectedItems[0];
        }

        private void btnSelectFolder_Click(object sender, EventArgs e) {
            StartTimer(PSD_Tcp_Do_FileCommander.FileActionType.PSD_SelectFolderPC);
        }

        private void btnRefreshPC_Click(object sender, EventArgs e) {
            StartTimer(PSD_Tcp_Do_FileCommander.FileActionType.PSD_RefreshLeftSide);
        }

        private void lvLeft_SelectedIndexChanged(object sender, EventArgs e) {
            StartTimer(PSD_Tcp_Do_FileCommander.FileActionType.PC_SelectedItemChanged);
        }

        private void lvLeft_DoubleClick(object sender, EventArgs e) {
            StartTimer(PSD_Tcp_Do_FileCommander.FileActionType.PC_DblClicItm);
        }

        private void uploadFileToolStripMenuItem_Click(object sender, EventArgs e) {
            StartTimer(PSD_Tcp_Do_FileCommander.FileActionType.PSD_FileUpload);
        }

        private void uploadFilePCAndExecuteonlytxtToolStripMenuItem_Click(object sender, EventArgs e) {
            StartTimer(PSD_Tcp_Do_FileCommander.FileActionType.PSD_FileUploadShow);
        }

        private void deletePCFileToolStripMenuItem_Click(object sender, EventArgs e) {
            StartTimer(PSD_Tcp_Do_FileCommander.FileActionType.PC_FileDelete);
        }

        private void downloadFilePSDToolStripMenuItem_Click(object sender, EventArgs e) {
            StartTimer(PSD_Tcp_Do_FileCommander.FileActionType.PC_FileDownload);
        }

        private void calcFileCRCToolStripMenuItem_Click(object sender, EventArgs e) {
            StartTimer(PSD_Tcp_Do_FileCommander.FileActionType.PC_FileCrcCalc);
        }

        /// <summary>
        /// A non-empty status gets the sleep time appended while that sleep is on, e.g. "Upload"
        /// with 20 ms becomes "Upload  &lt;20ms&gt;". An empty string is left as is so the label
        /// can be cleared. Update repaints the bottom strip now instead of waiting for the message
        /// loop.
        /// </summary>
        public void GUI_SetStatus(string s) {            
            if (!string.IsNullOrEmpty(s)) {
                if (PSD_core.PLC__Sleep_is_ON) {
                    s = string.Format("{0}  <{1}ms>", s, PSD_core.PLC__Sleep_ms);
                }
            }
            lblSTATUS.Text = s;
            tsBottom.Update();
        }

        /// <summary>
        /// Clears the status, hides the progress bar and clears ActionActive, which makes the next
        /// empty-tag tick stop polling.
        /// </summary>
        public void GUI_ResetStatus() {
            GUI_SetStatus("");
            pbProgress.Visible = false;
            Reset_ActionActive();
        }

        /// <summary>
        /// Skipped while ValueMax is 0 or less. Maximum is set before Value so the value is checked
        /// against the new range; an out-of-range value makes the bar throw, which is caught and
        /// only written to debug output.
        /// </summary>
        public void GUI_ShowProgress() {
            if (PSD_core.WT.ValueMax>0) {
                try {
                    pbProgress.Visible = true;
                    pbProgress.Maximum = PSD_core.WT.ValueMax;
                    pbProgress.Value = PSD_core.WT.ValueAct;
                    Update();
                } catch (Exception ex) {
                    Debug.WriteLine(ex.Message);
                }
            }
        }

        /// <summary>
        /// Overwrites whatever tag is pending, including the poll marker, so two events within one
        /// interval run only the later command.
        /// </summary>
        public void StartTimer(PSD_Tcp_Do_FileCommander.FileActionType thecmd) {
            sysTimer.Tag = thecmd;
            sysTimer.Interval = 100;
            sysTimer.Enabled = true;
        }
        /// <summary>
        /// The enum type stored here must match DoServiceBackup, because the tick casts the tag to
        /// the type its chosen path expects and a mismatch throws InvalidCastException.
        /// </summary>
        public void StartTimer(PSD_Tcp_Do_FileCommander.BackupActionType thecmd) {
            sysTimer.Tag = thecmd;
            sysTimer.Interval = 100;
            sysTimer.Enabled = true;
        }

        /// <summary>
        /// Arms a 500 ms tick with no command, which the file path reads as a progress poll.
        /// </summary>
        private void StartTimer() {
            sysTimer.Tag = null;
            sysTimer.Interval = 500;
            sysTimer.Enabled = true;
        }

        private void sysTimer_Tick(object sender, EventArgs e) {
            // Disabling first makes each arming yield one tick; the chosen path alone decides
            // whether to re-arm.
            sysTimer.Enabled = false;
            if (DoServiceBackup) {
                ST_DoBackupAction();
            } else {
                ST_DoFileAction();
            }
        }

        private void ST_DoFileAction() {

            if (sysTimer.Tag != null) {
                ActionActive = true;
                PSD_Tcp_Do_FileCommander.FileActionType thecmd = (PSD_Tcp_Do_FileCommander.FileActionType)sysTimer.Tag;
                theAction.Invoke(thecmd);       
                // Re-arms only after Invoke returns, so polling starts once the delegate hands
                // control back.
                StartTimer();
            } else if (ActionActive) {
                GUI_ShowProgress();
                StartTimer();
            } else PSD_core.GUI_BringFormToTop(this);
        }

        /// <summary>
        /// Runs a backup command once and does not re-arm the timer, so no progress polling
        /// follows.
        /// </summary>
        private void ST_DoBackupAction() {
            if (sysTimer.Tag != null) {
                ActionActive = true;
                PSD_Tcp_Do_FileCommander.BackupActionType thecmd = (PSD_Tcp_Do_FileCommander.BackupActionType)sysTimer.Tag;
                theBackupAction.Invoke(thecmd);
            }
        }

        //==================================================================
        public void GUI_LOG_AddRemLine(string s) {
            // Remarks are prefixed with "; ", and the two-argument form writes key=value, e.g.
            // "Port" and "502" give "Port=502".
            GUI_LOG_AddLine(string.Format("; {0}", s));
        }
        public void GUI_LOG_AddLine(string s1, string s2) {
            GUI_LOG_AddLine(string.Format("{0}={1}", s1, s2));
        }
        public void GUI_LOG_AddLine() {
            GUI_LOG_AddLine("");
        }

        public void GUI_LOG_AddLine(string s) {
            // InitializeComponent never creates lbLOG, so lines are written only after a list box
            // has been assigned to this public field.
            if (lbLOG == null)
                return;
            lbLOG.Items.Add(s);
            this.Update();
        }

        /// <summary>
        /// These menu items start disabled in the designer and queue their command only once
        /// enabled.
        /// </summary>
        private void menCmd25_OPT1_Click(object sender, EventArgs e) {
            StartTimer(PSD_Tcp_Do_FileCommander.FileActionType.PSD_CMD25_OPT1);
        }
        private void menCmd25_OPT2_Click(object sender, EventArgs e) {
            StartTimer(PSD_Tcp_Do_FileCommander.FileActionType.PSD_CMD25_OPT2);
        }
        private void menCopyBootToNOR_Click(object sender, EventArgs e) {
            StartTimer(PSD_Tcp_Do_FileCommander.FileActionType.PSD_COPY_BOOT_TO_NOR);
        }
    }
}
