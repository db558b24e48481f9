using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace LormeVel
{
    /// <summary>
    /// Log window of the safety functions: a list of log lines, a status line and a progress bar.
    /// Closing it by hand or by Close() only hides it (PSD_SafetyFunctions keeps writing to it and
    /// waits on Visible); while ActionActive is set it cannot be closed.
    /// </summary>
    public class frmLog : Form
    {
        public ListBox lbxLog = new ListBox();
        public bool ActionActive;
        public string LogPath;
        Label lblStatus = new Label();
        ProgressBar progress = new ProgressBar();

        public frmLog(string action, string path, string kind)
        {
            Text = action;
            LogPath = Path.Combine(path, kind);
            Directory.CreateDirectory(LogPath);
            lbxLog.Dock = DockStyle.Fill;
            lbxLog.HorizontalScrollbar = true;
            lblStatus.Dock = DockStyle.Top;
            lblStatus.Visible = false;
            progress.Dock = DockStyle.Bottom;
            progress.Visible = false;
            Controls.Add(lbxLog);
            Controls.Add(lblStatus);
            Controls.Add(progress);
            ClientSize = new Size(640, 400);
            FormClosing += (s, e) =>
            {
                if (e.CloseReason != CloseReason.UserClosing) return;
                e.Cancel = true;
                if (!ActionActive) Hide();
            };
        }

        public void Add(string line) { lbxLog.Items.Add(line); }
        public void AddEmptyLine() { lbxLog.Items.Add(""); }
        public void GUI_ShowBottom() { if (lbxLog.Items.Count > 0) lbxLog.TopIndex = lbxLog.Items.Count - 1; }

        public void GUI_ChangeState(bool showStatus, bool showProgress)
        {
            lblStatus.Visible = showStatus;
            progress.Visible = showProgress;
        }

        public void GUI_ChangeStateERROR()
        {
            ActionActive = false;
            GUI_SetError("ERROR");
            GUI_HideProgress();
        }

        public void GUI_HideProgress() { progress.Visible = false; }
        public void GUI_SetStatus(string text) { SetStatus(text, SystemColors.Control); }
        public void GUI_SetError(string text) { SetStatus(text, Color.Red); }
        public void GUI_SetGreenStatus(string text) { SetStatus(text, Color.LightGreen); }

        void SetStatus(string text, Color back)
        {
            lblStatus.Visible = true;
            lblStatus.Text = text;
            lblStatus.BackColor = back;
            Update();
        }

        /// <summary>
        /// Writes the log lines to LogPath; name may hold {0} for the time stamp, else the stamp
        /// and ".txt" are appended. startAsProcess opens the file afterwards.
        /// </summary>
        public void GUI_SaveLog(string name, bool startAsProcess)
        {
            string file = name.Contains("{0}") ? string.Format(name, DorveRel.PSD_core.DateTime_GetNowString())
                : string.Format("{0}_{1}.txt", name, DorveRel.PSD_core.DateTime_GetNowString());
            try
            {
                Directory.CreateDirectory(LogPath);
                file = Path.Combine(LogPath, file);
                File.WriteAllLines(file, lbxLog.Items.Cast<object>().Select(o => o.ToString()).ToArray());
                if (startAsProcess) { if (Environment.OSVersion.Platform == PlatformID.Unix) Process.Start("xdg-open", "\"" + file + "\""); else Process.Start(file); }
            }
            catch (Exception ex) { Debug.WriteLine(ex.Message); }
        }

        public void GUI_SetMaximum(int max) { progress.Maximum = max; }

        public void GUI_SetProgress(int n, int max)
        {
            progress.Maximum = max;
            GUI_SetProgress(n);
        }

        public void GUI_SetProgress(int n)
        {
            progress.Value = Math.Min(Math.Max(n, 0), progress.Maximum);
            progress.Update();
        }
    }
}
