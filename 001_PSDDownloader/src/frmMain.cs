using System;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Windows.Forms;

namespace PSD_Downloader
{
    /// <summary>
    /// Main window: starts the download of the batch command (PSD_core.DL_Start), shows its progress,
    /// writes the batch result when it ends and closes on the core's timer action.
    /// </summary>
    public partial class frmMain : Form
    {
        public enum ActionIDs
        {
            None,
            CloseProgram
        }

        private ActionIDs timerAction = ActionIDs.None;

        public frmMain()
        {
            InitializeComponent();
            PSD_core.InitializeCore(this);
            // Reads PSD_core.WC, so this line has to stay after InitializeCore(this).
            PSD_core.WC.DownloadFileCompleted += new AsyncCompletedEventHandler(WC_DownloadFileCompleted);
        }

        private void frmMain_Shown(object sender, EventArgs e)
        {
            // In file-download mode the batch parameters pa1 and pa2 give the file and the target
            // path; they must be set before DL_Start reads them.
            if (PSD_core.PSD_BatchMode.MODE_DL_FILE)
            {
                PSD_core.DL_File = PSD_core.PSD_BatchMode.ThePa1;
                PSD_core.DL_TargetPath = PSD_core.PSD_BatchMode.ThePa2;
            }
            if (!PSD_core.DL_Start())
            {
                GUI_SetText("Nothing to download: start with \"#cmd=<dltv|dlfwp|dlbsi|dlfile>#pa1=..#end#\"", Color.Yellow);
                // Errors out with number 1, so a batch run still gets a result written when
                // nothing was started.
                DL_Finished(1, "Nothing to download");
            }
        }

        // runs after PSD_core's own handler, which shows the result and sets the close timer
        private void WC_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                // error number: the HTTP status, else the WebException status
                WebException we = e.Error as WebException;
                // Stays 1 when the error is not a WebException or has no status, so DL_Finished
                // still records a failure.
                int errNo = 1;
                if (we != null && we.Response is HttpWebResponse)
                {
                    // For example, a missing file gives 404.
                    errNo = (int)((HttpWebResponse)we.Response).StatusCode;
                }
                else if (we != null && we.Status != WebExceptionStatus.Success)
                {
                    errNo = (int)we.Status;
                }
                DL_Finished(errNo, e.Error.Message);
            }
            else
            {
                DL_Finished(0, "");
            }
        }

        private void DL_Finished(int errNo, string errText)
        {
            // Only a positive number sets the error text; 0 means success and leaves it untouched.
            if (errNo > 0)
            {
                PSD_core.PSD_BatchMode.SetErrorText(errNo, errText);
            }
            // The batch result is written on success and on failure alike.
            if (PSD_core.PSD_BatchMode.IsActive)
            {
                PSD_core.PSD_BatchMode.WrBatchResult();
            }
        }

        public void GUI_SetText(string text, Color backColor)
        {
            lblInfo.Text = text;
            lblInfo.BackColor = backColor;
        }

        public void GUI_SetProgress(DownloadProgressChangedEventArgs e)
        {
            pbDownload.Value = e.ProgressPercentage;
            lblProgress.Text = String.Format("{0} / {1} bytes", e.BytesReceived, e.TotalBytesToReceive);
        }

        public void TIMER_Start(int ms, ActionIDs actionId)
        {
            timerAction = actionId;
            tmrAction.Interval = ms;
            tmrAction.Start();
        }

        private void tmrAction_Tick(object sender, EventArgs e)
        {
            // Stops first, so the action runs only once per TIMER_Start.
            tmrAction.Stop();
            if (timerAction == ActionIDs.CloseProgram)
            {
                Close();
            }
        }
    }
}
