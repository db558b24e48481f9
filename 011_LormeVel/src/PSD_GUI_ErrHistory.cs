/*
 * Shows error and event history files in two list views, newest entries first, and logs each step
 * on a Log tab. GUI_ShowContent is the entry point, and the path fields must be set before it is
 * called. It checks the files, shows the form, loads four PSD_ErrHistory objects and turns each
 * entry into a row through GUI_AddErrEventItem, which skips entries hidden by the axis filter
 * buttons. Toggling a filter only marks the view stale by showing the Refresh button, which
 * rebuilds everything through GUI_ShowContent again. The copy and save menu items work on the two
 * CSV paths, reading them at click time.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using DorveRel;

namespace LormeVel
{
    public partial class PSD_GUI_ErrHistory : System.Windows.Forms.Form

    {
        /// <summary>
        /// These four paths are read on every GUI_ShowContent call. Only pathErrorAct must exist;
        /// if it is missing, the form closes.
        /// </summary>
        public string pathErrorAct;     // path to file with error data
        public string pathErrorOld;     // path to file with last error data       
        public string pathEventAct;     // path to file with action event
        public string pathEventOld;     // path to file with last event

        /// <summary>
        /// The copy and save menu items for each CSV are enabled only if the file existed when the
        /// view was last built.
        /// </summary>
        public string pathErrorCSV;     // path to old version of error history as csv file
        public string pathEventCSV;     // path to old version of event history as csv file

        /// <summary>
        /// Running row number shared by both list views in one build. It is reset only once per
        /// build, so event rows continue numbering where the error rows stopped.
        /// </summary>
        private int ierrno;
        /// <summary>
        /// Holds the message of the last missing file found by FILE_Exists.
        /// </summary>
        private string ErrorText;
        /// <summary>
        /// Reset to zero on each build in GUI_ShowContent.
        /// </summary>
        public ulong OperationTimeOld;  // last error in list

        private ToolStrip tsTOP;
        private System.Windows.Forms.ToolStrip tsBottom;
        public System.Windows.Forms.TabControl tcMain;
        private System.Windows.Forms.TabPage tpErrorHistory;
        private System.Windows.Forms.ListView lvErrorHistory;
        private System.Windows.Forms.ColumnHeader colOpTime;
        private System.Windows.Forms.ColumnHeader colErrNo;
        private System.Windows.Forms.ColumnHeader colAxis;
        private System.Windows.Forms.ColumnHeader colErrText;
        private System.Windows.Forms.ColumnHeader colErrReaction;
        private System.Windows.Forms.TabPage tpEventHistory;
        public System.Windows.Forms.ToolStripLabel lblStatus;
        private System.Windows.Forms.ListView lvEventHistory;
        private System.Windows.Forms.ColumnHeader colOpTime2;
        private System.Windows.Forms.ColumnHeader colErrNo2;
        private System.Windows.Forms.ColumnHeader colAxis2;
        private System.Windows.Forms.ColumnHeader colErrorText2;
        private System.Windows.Forms.ColumnHeader colErrorReaction2;
        private System.Windows.Forms.ColumnHeader colNo;
        private System.Windows.Forms.ColumnHeader colNo2;
        private System.Windows.Forms.TabPage tbLog;
        private System.Windows.Forms.ListBox lbxLog;
        private System.Windows.Forms.ToolStripLabel lblOnTop;
        private System.Windows.Forms.ToolStripDropDownButton btnCopyClipboard;
        private System.Windows.Forms.ToolStripMenuItem btnCCerror;
        private System.Windows.Forms.ToolStripMenuItem btnCCevent;
        private System.Windows.Forms.ToolStripDropDownButton btnSaveMenu;
        private System.Windows.Forms.ToolStripMenuItem btnSaveErrorCSVto;
        private System.Windows.Forms.ToolStripMenuItem btnSaveEventCSVto;
        private ToolStripButton btnFPSD;
        private ToolStripButton btnFAxis1;
        private ToolStripButton btnFAxis2;
        private ToolStripButton btnFAxis3;
        private ToolStripButton btnRefreshView;

        /// <summary>
        /// All four are replaced with new instances on every build, so a refresh re-reads the files
        /// from disk.
        /// </summary>
        PSD_ErrHistory                  // object read after start                              
            hist = null,                // error history
            histold = null,             // last old error history 
            evnt = null,                // event history
            evntold = null;             // last old event history

        #region GUI handling
        public PSD_GUI_ErrHistory()
        {
            InitializeComponent();

        }

        private void PSD_GUI_ErrHistory_Load(object sender, EventArgs e)
        {
            btnSaveMenu.ToolTipText = String.Format("Save error or warning history to file", System.Environment.NewLine);
        }
        #endregion

        #region func

        /// <summary>
        /// Update forces an immediate repaint, so the text appears while the long build still
        /// blocks the UI thread.
        /// </summary>
        public void GUI_YellowStatus(string text)
        {
            lblStatus.Text = text;
            lblStatus.BackColor = Color.Yellow;
            this.Update();
        }
        /// <summary>
        /// Only the text is cleared; the background stays yellow.
        /// </summary>
        public void GUI_ResetStatus()
        {
            GUI_YellowStatus("");
        }
        public void GUI_LogAddLine(string line)
        {
            lbxLog.Items.Add(line);
        }
        public void GUI_LogAddErrorLine(string line)
        {
            lbxLog.Items.Add(String.Format("ERR: {0}", line));
        }
        /// <summary>
        /// Returns true when the item should be hidden. Axis 0 belongs to the PSD button and axes 1
        /// to 3 to their own buttons. Any other axis number is never filtered out.
        /// </summary>
        bool GUI_FilteredOut(PSD_ErrHistoryItem ei)
        {
            if (ei.AxisNo == 0)
            {
                if (!btnFPSD.Checked) return true;
                else return false;
            }
            else if (ei.AxisNo == 1)
            {
                if (!btnFAxis1.Checked) return true;
                else return false;
            }
            else if (ei.AxisNo == 2)
            {
                if (!btnFAxis2.Checked) return true;
                else return false;
            }
            else if (ei.AxisNo == 3)
            {
                if (!btnFAxis3.Checked) return true;
                else return false;
            }
            else return false;
        }

        /// <summary>
        /// Returns null for a filtered item: no row is added and the counter is not advanced.
        /// Otherwise the row holds counter, time, code, axis, text and reaction. Quit rows (EventId
        /// 1) have only the first four cells.
        /// </summary>
        public ListViewItem GUI_AddErrEventItem(ListView lv, PSD_ErrHistoryItem ei)
        {
            if (GUI_FilteredOut(ei)) return null;
            // The looked-up text record is stored on the item itself, so later calls such as
            // ErrReactStr can use it.
            ei.eidb = PSD_core.PSD_GetErrorItem(ei.EventId);  // Text
            ierrno++;
            //--- store to graphic element               
            ListViewItem lvi = lv.Items.Add(ierrno.ToString());  // counter no
            lvi.SubItems.Add(ei.OperationTimeHMS());      // error/warning time
            if (ei.EventId == 1)
            {
                lvi.SubItems.Add(" Q U I T");             // complete code
                lvi.SubItems.Add(ei.ErrContext());        // axis
                lvi.BackColor = System.Drawing.Color.LightGreen;
            }
            else
            {
                // The code is shown in hex with an x prefix, for example EventId 24708 shows as
                // x6084.
                lvi.SubItems.Add(String.Format("x{0}", ei.EventId.ToString("X"))); // complete code
                lvi.SubItems.Add(ei.ErrContext());        // axis
                lvi.SubItems.Add(ei.eidb.errText);        // error text 

                lvi.SubItems.Add(ei.ErrReactStr());  // reaction 
                // This one code gets a dark green row, apart from the light green quit rows.
                if (ei.EventId == 24708)
                {
                    lvi.BackColor = System.Drawing.Color.Green;
                }
            }
            return lvi;
        }

        #endregion ---------------


        #region Button handling
        //---------------------------------------------------------------------------

        private bool FILE_Exists(string p, bool showerror)
        {
            // Returns whether the file exists and always writes a Log line. When the file is
            // missing, it also keeps the message in ErrorText and, if showerror is set, shows an
            // error dialog.
            if (!File.Exists(p))
            {
                ErrorText = String.Format("File not found: {0}", p);
                if (showerror) {
                    PSD_core.GUI_ShowError("Couldn't show Error history", ErrorText);
                }
                GUI_LogAddErrorLine(ErrorText);
                return false;
            }
            GUI_LogAddLine(String.Format("File act error: {0}", p));
            return true;
        }

        public bool GUI_ShowContent()
        {
            // Overrides the CenterParent position set in the designer.
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            lbxLog.Items.Clear();
            // The title is stamped with the current time and is also the first line of the freshly
            // cleared log.
            Text = String.Format("Error / Warning history: {0}", DateTime.Now.ToString());
            lbxLog.Items.Add(Text);

            GUI_YellowStatus("Building error/warning history ..");
            // Without the current error file nothing is shown. The form closes and the caller gets
            // false.
            if (!FILE_Exists(pathErrorAct, true)) { // mandatory
                Close();
                return false;
            }
            // These checks only log. The optional files are still passed to PSD_ErrHistory below
            // whether or not they exist.
            FILE_Exists(pathErrorOld, false);
            FILE_Exists(pathEventAct, false);
            FILE_Exists(pathEventOld, false);
            btnCCerror.Enabled = FILE_Exists(pathErrorCSV, false);
            btnCCevent.Enabled = FILE_Exists(pathEventCSV, false);
            // Each save item mirrors the enabled state of its copy item, since both need the same
            // CSV file.
            btnSaveErrorCSVto.Enabled = btnCCerror.Enabled;
            btnSaveEventCSVto.Enabled = btnCCevent.Enabled;


            // The form is shown before the slow loading, so the yellow status text is visible
            // during the build.
            Show();

            hist = new PSD_ErrHistory(pathErrorAct);        // error history
            histold = new PSD_ErrHistory(pathErrorOld);     // last old error history
            lvErrorHistory.Items.Clear();                   // graphic element  
            lvEventHistory.Items.Clear();
            OperationTimeOld = 0;
            ierrno = 0;
            // error history (latest error first)
            //--- actual error history
            if (hist != null)
            {
                // Walks from the last entry down to the first, so with cntErrItems 3 the rows come
                // from indices 2, 1 and 0.
                for (int il = hist.cntErrItems; il > 0; il--)  // +++ invers
                {
                    GUI_AddErrEventItem(lvErrorHistory, hist.ErrList[il - 1]);
                }
            }
            //--- old error history
            lvErrorHistory.Items.Add("-> old").BackColor = Color.Yellow;
            if (histold != null)
            {
                for (int il = histold.cntErrItems; il > 0; il--)  // +++ invers
                {
                    GUI_AddErrEventItem(lvErrorHistory, histold.ErrList[il - 1]);
                }
            }
            //--- error history ende

            // event history
            evnt = new PSD_ErrHistory(pathEventAct);        // event history
            // Event rows go through the same formatter, so the same filter and shared counter
            // apply.
            evntold = new PSD_ErrHistory(pathEventOld);     // last old event history              
            //--- actual file
            if (evnt != null)
            {
                for (int il = evnt.cntErrItems; il > 0; il--)  // +++ invers
                {
                    GUI_AddErrEventItem(lvEventHistory, evnt.ErrList[il - 1]);
                }
            }
            //--- old file
            lvEventHistory.Items.Add("-> old").BackColor = Color.Yellow;
            if (evntold != null)
            {
                for (int il = evntold.cntErrItems; il > 0; il--)  // +++ invers
                {
                    GUI_AddErrEventItem(lvEventHistory, evntold.ErrList[il - 1]);
                }
            }
            //--- event history ende
            TopMost = true;
            // The status is cleared and the On Top label refreshed only after all rows are in, so
            // the label matches the TopMost value set just above.
            GUI_ResetStatus();
            GUI_ShowOnTop();
            return true;
        }


        /// <summary>
        /// Toggles always-on-top and keeps the label's text and colour in step with it.
        /// </summary>
        private void lblOnTop_Click(object sender, EventArgs e)
        {
            TopMost = !TopMost;
            GUI_ShowOnTop();
        }

        private void GUI_ShowOnTop()
        {
            if (TopMost)
            {
                lblOnTop.Text = "On Top: ON";
                lblOnTop.BackColor = Color.LightGreen;
            }
            else
            {
                lblOnTop.Text = "On Top: off";
                lblOnTop.BackColor = SystemColors.Control;
            }
            // Repaints at once so the label change shows right away.
            this.Update();
        }

        // handling of error or event csv file -----------
        private void btnCCerror_Click(object sender, EventArgs e)
        {
            // Reads the file again at click time, so a file removed since the build only produces
            // an ERR line in the Log tab. An empty file also ends here, because Clipboard.SetText
            // rejects an empty string.
            try
            {
                string content = System.IO.File.ReadAllText(pathErrorCSV);
                System.Windows.Forms.Clipboard.SetText(content);
            }
            catch (System.Exception exc)
            {
                GUI_LogAddErrorLine(exc.Message);
            }
        }

        private void btnCCevent_Click(object sender, EventArgs e)
        {
            try
            {
                // Same as the error copy, but for the event CSV.
                string content = System.IO.File.ReadAllText(pathEventCSV);
                System.Windows.Forms.Clipboard.SetText(content);
            }
            catch (System.Exception exc)
            {
                GUI_LogAddErrorLine(exc.Message);
            }
        }

        private void btnSaveErrorCSVto_Click(object sender, EventArgs e)
        {
            // The prefix only seeds the suggested file name.
            GUI_CopyFileTo(pathErrorCSV, "Copy Error CSV to ..", "ErrHist");
        }

        private void btnSaveEventCSVto_Click(object sender, EventArgs e)
        {
            GUI_CopyFileTo(pathEventCSV, "Copy Event CSV to ..", "WarnHist");
        }
        /// <summary>
        /// Does nothing if the source file is missing. Otherwise it suggests prefix plus the
        /// current time string as the name, for example ErrHist followed by the stamp and .csv.
        /// </summary>
        private void GUI_CopyFileTo(string srcfilepath, string caption, string prefix)
        {
            if (!File.Exists(srcfilepath)) return;
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();

            saveFileDialog1.Title = caption;
            saveFileDialog1.Filter = "CSV file|*.csv|All files|*.*";
            saveFileDialog1.FilterIndex = 0;
            saveFileDialog1.FileName = String.Format("{0}{1}.csv", prefix, PSD_core.DateTime_GetNowString());

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Overwrite is allowed because the save dialog already asked before replacing
                    // an existing file.
                    File.Copy(srcfilepath, saveFileDialog1.FileName, true);
                }
                catch (System.Exception exc)
                {
                    GUI_LogAddErrorLine(exc.Message);
                    // Copy failures are both logged and shown in a dialog, unlike clipboard
                    // failures, which are only logged.
                    PSD_core.GUI_ShowError("Couldn't save file", exc.Message);
                }
            }
        }
        #endregion

        #region filter events
        /// <summary>
        /// CheckOnClick has already flipped Checked, so the icon shows the new state. Rows are
        /// filtered only when the view is rebuilt, so Refresh is shown.
        /// </summary>
        private void btnFPSD_Click(object sender, EventArgs e)
        {
            btnFPSD.Image = GUI_GetImage(btnFPSD.Checked);
            btnRefreshView.Visible = true;              // refresh needed
        }

        private void btnFAxis1_Click(object sender, EventArgs e)
        {
            btnFAxis1.Image = GUI_GetImage(btnFAxis1.Checked);
            btnRefreshView.Visible = true;              // refresh needed
        }

        private void btnFAxis2_Click(object sender, EventArgs e)
        {
            btnFAxis2.Image = GUI_GetImage(btnFAxis2.Checked);
            btnRefreshView.Visible = true;              // refresh needed
        }

        private void btnFAxis3_Click(object sender, EventArgs e)
        {
            btnFAxis3.Image = GUI_GetImage(btnFAxis3.Checked);
            btnRefreshView.Visible = true;              // refresh needed
        }
        /// <summary>
        /// Checked maps to the yes icon, the same one the designer sets at start.
        /// </summary>
        private Image GUI_GetImage(bool ischecked)
        {
            if (ischecked) return Properties.Resources.choice_yes;
            return Properties.Resources.choice_no;
        }
        /// <summary>
        /// Rebuilds fully: it re-reads the files, restarts numbering and applies the current
        /// filters. If the current error file is gone, this closes the form.
        /// </summary>
        private void btnRefreshView_Click(object sender, EventArgs e)
        {
            GUI_ShowContent();
            btnRefreshView.Visible = false;
        }
        #endregion


    }
}
