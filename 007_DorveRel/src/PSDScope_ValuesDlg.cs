/*
 * Shows the values held in a scope settings object as a table, one row per sample, with a
 * row-number column, a time column, four channel columns and a remark column. On load and on
 * refresh, DO_Refresh clears the list, sets the headers and status, and then calls one refresh
 * routine per run mode. Each routine returns at once unless its mode flag is set. The IRM and STM
 * routines read circular buffers starting at the set pointer, while single, normal and auto modes
 * list one sweep from index 0. The filled list is the only source for the semicolon-separated text
 * that is copied to the clipboard or saved to a file.
 */
#region USING

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

#endregion


namespace DorveRel
{
    public class PSDScope_ValuesDlg : Form
    {
        /// <summary>
        /// Supplies every value shown: mode flags, counts, buffers, channel names and unit info. It
        /// is passed in and never replaced.
        /// </summary>
        PSDScope_Settings scopeSettings;
        /// <summary>
        /// Taken once at construction and shown in the window title, so later refreshes still show
        /// the time the dialog was opened.
        /// </summary>
        DateTime timestamp;

        private ToolStripButton btnLoad;
        private ToolStripButton btnSave;
        private ToolStripDropDownButton toolStripDropDownButton1;
        private ToolStripMenuItem copyContentToClipboardcsvToolStripMenuItem;
        private ToolStripTextBox edtRem;
        private StatusStrip statusStrip1;
        /// <summary>
        /// Column positions are relied on by index: 0 is the row number, 1 is time, 2 to 5 are
        /// channels 1 to 4, and 6 is the remark.
        /// </summary>
        private ListView lvValues;
        private ColumnHeader colNo;
        private ColumnHeader colCH1;
        private ColumnHeader colCH2;
        private ColumnHeader colCH3;
        private ColumnHeader colCH4;
        private ToolStripButton btnRefresh;
        private ToolStripLabel lblStatus;
        public ToolStrip tsTop;
        private ToolStripButton btnTopMost;
        private ColumnHeader colTime;
        private ColumnHeader ColRem;
        private ToolStripButton btnCopyClipboard;
        private ToolStripButton btnUserUnit;
        private System.ComponentModel.IContainer components = null;

        public PSDScope_ValuesDlg(PSDScope_Settings scopesettings)
        {
            InitializeComponent();
            this.scopeSettings = scopesettings;
            this.timestamp = DateTime.Now;
            // Matches the pinned icon that InitializeComponent puts on btnTopMost, so the first
            // toggle unpins.
            this.TopMost = true;
        } //PSDgui_ScopeValuesDlg

        private void PSDgui_ScopeValuesDlg_Load(object sender, EventArgs e)
        {
            DO_Refresh();
        } //PSDgui_ScopeValuesDlg_Load

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            DO_Refresh();
        } //btnRefresh_Click

        private void DO_Refresh()
        {
            // Also clears the rows, so each refresh starts from an empty list.
            DO_GUI_COMMON();

            DO_RefreshSingle();
            DO_RefreshNormal();
            DO_RefreshAuto();
            DO_RefreshIRM();
            DO_RefreshSTM();
        } //DO_Refresh

        private void DO_GUI_COMMON()
        {
            lvValues.Items.Clear();
            if (scopeSettings.SCOPE_StateIsRunning)
            {
                lblStatus.Text = "!! RUNNING !!";
                lblStatus.BackColor = Color.Yellow;
            }
            else
            {
                lblStatus.Text = "";
                // Resets the label to the toolbar colour so the yellow running marker disappears
                // when the scope is stopped.
                lblStatus.BackColor = this.tsTop.BackColor;
            }

            for (int i = 1; i <= 4; i++)
            {
                // Column index 1+i puts channel i in columns 2 to 5, while the name lookup is
                // zero-based; for example, i = 1 writes column 2 with the name of channel index 0.
                lvValues.Columns[1 + i].Text = String.Format("CH{0} - {1}", i, scopeSettings.TheScopeView.TheChannelView.GUI_GetCHxNameInfo(i-1));
            } //for i

            btnUserUnit.Text = scopeSettings.UserUnit_Info;
            if (scopeSettings.Show_UserUnit)
            {
                // Green when user units are shown, yellow otherwise.
                btnUserUnit.BackColor = Color.LightGreen;
            }
            else
            {
                btnUserUnit.BackColor = Color.Yellow;
            }
        } //DO_GUI_COMMON

        private void DO_RefreshIRM() 
        {
            if (!scopeSettings.SCOPE_RunModeIsIRM) return;

            // Rows are ordered oldest first. With fewer values than one view, for example 100
            // samples per view and 30 values, 30 rows are listed from index 0. Otherwise listing
            // starts at the set pointer and wraps.
            int i_cnt = (int)scopeSettings.SCOPE_SamplesPerView;
            int i_ptr = 0; //index in the circular buffers (value array)

            // The comparison is done in UInt64 so the count is not narrowed first. When it is
            // smaller, it is below i_cnt and fits in int.
            if (scopeSettings.SCOPE_CntValues < (UInt64)i_cnt)
            {
                i_cnt = (int)scopeSettings.SCOPE_CntValues;
                i_ptr = 0;
            }
            else
            {
                i_ptr = (int)scopeSettings.CHx_Value_SetPtr;
            }

            lvValues.Columns[1].Text = "Time [ms]";
            int cur_time = 0;
            // Time is a running sum in milliseconds; at 5 ms per sample, rows show 0, 5, 10 and so
            // on.
            int inc_time = scopeSettings.SCOPE__TimePerSmp_ms;
            ListViewItem newItem = null;
            int usedChs = scopeSettings.SCOPE_UsedChannels;

            for (int i = 0; i < i_cnt; i++)
            {
                // The row number is the display position from 0, not the buffer index.
                newItem = lvValues.Items.Add(i.ToString());
                newItem.SubItems.Add(cur_time.ToString());

                for(int j=1;j<=4; j++)
                {
                    if (j <= usedChs)
                    {
                        newItem.SubItems.Add(scopeSettings.CHx(j).GetValue((UInt32)i_ptr));
                    }
                    else
                    {
                        newItem.SubItems.Add("");
                    }
                }
                // Empty remark cell, so every row has seven cells to match the seven columns.
                newItem.SubItems.Add("");

                cur_time += inc_time;

                i_ptr++;
                // Wraps at i_cnt. With 100 samples per view and a set pointer of 70, rows read
                // indices 70 to 99 and then 0 to 69.
                if (i_ptr >= i_cnt)
                {
                    i_ptr = 0;
                }
            } //for i

            // Title shows elapsed ms, total values, rows listed and the dialog's opening time.
            this.Text = String.Format("IRM: {0}ms {1}/{2}smps //{3}", 
                scopeSettings.SCOPE_ElapsedMilliseconds, 
                scopeSettings.SCOPE_CntValues,
                i_cnt,
                timestamp.ToString());
        } //DO_RefreshIRM

        private void DO_RefreshSTM()
        {
            if (!scopeSettings.SCOPE_RunModeIsSTM) return;

            // The STM buffers are treated as 2000 entries long, both for the row count and for the
            // wrap below.
            const int maxtime_ms = 2000;
            int i_cnt = maxtime_ms;
            int i_ptr = 0;  //index in the circular buffers (value array)
            lvValues.Columns[1].Text = "Time [ms]";
            if (scopeSettings.SCOPE_Status.allValuesFromStart < (UInt64)maxtime_ms) 
            {
                // Before 2000 values have arrived, rows cover buffer indices 0 up to one below the
                // set pointer.
                i_cnt = (int)scopeSettings.CHx_Value_SetPtr;
                i_ptr = 0;
            }
            else
            {
                i_ptr = (int)scopeSettings.CHx_Value_SetPtr;
            }

            ListViewItem newItem = null;
            int usedChs = scopeSettings.SCOPE_UsedChannels;
            Int64 curTime;

            // STM rows are numbered from 1, unlike IRM and sweep rows, which start at 0.
            for (int i = 1; i <= i_cnt; i++)
            {
                newItem = lvValues.Items.Add(i.ToString());
                curTime = scopeSettings.ValueTicks[i_ptr];
                // A tick value of zero or below leaves the time cell blank.
                if (curTime > 0)
                {
                    newItem.SubItems.Add(curTime.ToString("0"));
                }
                else
                {
                    newItem.SubItems.Add("");
                }

                for(int j=1;j<=4; j++)
                {
                    if(j <= usedChs)
                    {
                        newItem.SubItems.Add(scopeSettings.CHx(j).GetValue((UInt32)i_ptr));
                    }
                    else
                    {
                        // Unused channels show "--" here but stay empty in the other modes.
                        newItem.SubItems.Add("--");
                    }
                }
                newItem.SubItems.Add("");

                i_ptr++;
                // Wraps at 2000 even when fewer rows are listed. When the buffer is full with the
                // pointer at 1500, rows read 1500 to 1999 and then 0 to 1499.
                if (i_ptr >= maxtime_ms)
                {
                    i_ptr = 0;
                }
            } //for i

            Text = String.Format("STM: {0}ms {1}smps  // {2}", 
                scopeSettings.SCOPE_ElapsedMilliseconds, 
                scopeSettings.SCOPE_CntValues,
                timestamp.ToString());
        }

        /// <summary>
        /// Lists one sweep from buffer index 0 to sweeplen - 1. The time is index times the
        /// per-sample time in microseconds, so at 20 us per sample row 5 shows 100.
        /// </summary>
        private void DO_RefreshAllModes()
        {
            int usedChs = scopeSettings.SCOPE_UsedChannels;
            int sweeplen = scopeSettings.SCOPE__SweepLen;
            int timePerSmp = scopeSettings.SCOPE__TimePerSmp_us;
            ListViewItem newItem = null;

            lvValues.Columns[1].Text = "Time [us]";

            for (int i = 0; i < sweeplen; i++)
            {
                newItem = lvValues.Items.Add(i.ToString());
                newItem.SubItems.Add(String.Format("{0}", timePerSmp * i));

                for (int j = 1; j <= 4; j++)
                {
                    if (j <= usedChs)
                    {
                        newItem.SubItems.Add(scopeSettings.CHx(j).GetValue((UInt32)i));
                    }
                    else
                    {
                        newItem.SubItems.Add("");
                    }
                }
                newItem.SubItems.Add("");
            } //for i
        }//DO_RefreshAllModes

        /// <summary>
        /// Each of the single, auto and normal routines clears the list again through DO_GUI_COMMON
        /// before filling it.
        /// </summary>
        private void DO_RefreshSingle()
        {
            if (scopeSettings.SCOPE_RunModeIsSingle == false) return;

            DO_GUI_COMMON();
            DO_RefreshAllModes();
        }

        private void DO_RefreshAuto()
        {
            if (scopeSettings.SCOPE_RunModeIsAuto == false) return;

            DO_GUI_COMMON();
            DO_RefreshAllModes();
        }

        private void DO_RefreshNormal()
        {
            if (scopeSettings.SCOPE_RunModeIsNormal == false) return;

            DO_GUI_COMMON();
            DO_RefreshAllModes();
        }

        private void btnTopMost_Click(object sender, EventArgs e)
        {
            this.TopMost = !this.TopMost; //toogle state
            if (this.TopMost)
            {
                // The icon follows the new state: pinned while on top, unpinned otherwise.
                btnTopMost.Image = Properties.Resources.pinned;
            }
            else
            {
                btnTopMost.Image = Properties.Resources.unpinned;
            }
        } //btnTopMost_Click

        /// <summary>
        /// Builds key;value header lines, one name line per used channel, the column header row and
        /// then one line per list row. Only the first six columns are written, because the seventh
        /// placeholder carries the line break, so remarks are dropped.
        /// </summary>
        String CSV_CreateContent()
        {
            String sTxt = "";
            String cr = Environment.NewLine;

            try
            {
                sTxt = String.Format("ScopeMode;{0}{1}", scopeSettings.SCOPE_GetRunModeStr(), cr);
                sTxt += String.Format("Domain;{0}{1}", Environment.UserDomainName, cr);
                sTxt += String.Format("UserName;{0}{1}", Environment.UserName, cr);
                sTxt += String.Format("MachineName;{0}{1}", Environment.MachineName, cr);
                sTxt += String.Format("OsVersion;{0}{1}", PSD_core.OS_Version_String, cr);
                sTxt += String.Format("PSD_SM_Version;{0}{1}", PSD_core.PSD_ServoManager_Version, cr); ;
                sTxt += String.Format("PSD_FW_Version;{0}{1}", "", cr);
                // UserUnit_Info fills the second placeholder with no line break, giving "User
                // Unit;info"; the break is added on the next line.
                sTxt += String.Format("User Unit;{0}{1}", "", scopeSettings.UserUnit_Info);
                sTxt += cr;
                sTxt += String.Format("Date;{0}{1}", DateTime.Now.ToShortDateString(), cr);
                sTxt += String.Format("Time;{0}{1}", DateTime.Now.ToShortTimeString(), cr);
                sTxt += cr;
                // Only used channels get a name line, numbered from 1.
                for (int i = 1; i <= scopeSettings.SCOPE_UsedChannels; i++)
                {
                    sTxt += String.Format("CH{0};{1}{2}", i, scopeSettings.CHx(i).ObjNameInfo(scopeSettings.Show_UserUnit), cr);
                }
                sTxt += cr;
                //Column Names
                sTxt += String.Format("{0};{1};{2};{3};{4};{5};{6}", 
                    this.lvValues.Columns[0].Text, 
                    this.lvValues.Columns[1].Text, 
                    this.lvValues.Columns[2].Text,
                    this.lvValues.Columns[3].Text,
                    this.lvValues.Columns[4].Text, 
                    this.lvValues.Columns[5].Text, 
                    cr);

                for (int i = 0; i < this.lvValues.Items.Count; i++)
                {
                    ListViewItem item = lvValues.Items[i];
                    sTxt += String.Format("{0};{1};{2};{3};{4};{5};{6}", 
                        item.SubItems[0].Text,//  no
                        item.SubItems[1].Text,//  time
                        item.SubItems[2].Text,//  ch1
                        item.SubItems[3].Text,//  ch2
                        item.SubItems[4].Text,//  ch3
                        item.SubItems[5].Text,//  ch4
                        cr );
                }
            }
            catch (Exception ex)
            {
                // Any exception is appended to the text built so far, so callers get partial
                // content ending in an ERR line rather than an exception.
                sTxt += String.Format("ERR: {0}", ex.Message);
            }

            return sTxt;
        } //CSV_CreateContent

        private void btnCopyClipboard_Click(object sender, EventArgs e)
        {
            // Copies the same text that btnSave_Click writes to a file.
            Clipboard.SetText(CSV_CreateContent());
        }//btnCopyClipboard_Click

        private void btnSave_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();

            dlg.Title = "Export scope values to csv file";
            dlg.Filter = "CSV file|*.csv|All files|*.*";
            dlg.FilterIndex = 0;
            // The suggested name is "ScopeValues" followed by the core date string, for example
            // ScopeValues<date>.csv.
            dlg.FileName = String.Format("{0}{1}.csv", "ScopeValues", PSD_core.DateTime_GetNowString());

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The file is fully written before the user is asked whether to open it.
                    File.WriteAllText(dlg.FileName, CSV_CreateContent());

                    if(PSD_core.GUI_ShowConfirmation("Start Export with associated program ?", "") == DialogResult.Yes)
                    {
                        // On Unix the file is passed in quotes to xdg-open; elsewhere the path
                        // itself is started.
                        if (Environment.OSVersion.Platform == PlatformID.Unix) Process.Start("xdg-open", "\"" + dlg.FileName + "\""); else Process.Start(dlg.FileName);
                    }
                }

                catch (Exception ex)
                {
                    // Errors from writing or from starting the program are reported in a dialog
                    // instead of being thrown.
                    PSD_core.GUI_ShowError("Export scope values to file", ex.Message);
                } //try-catch
            } //if
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the toolbar, the seven list columns and the layout. Only the top-most, clipboard,
        /// save and refresh buttons get click handlers; btnUserUnit only shows the unit text and
        /// colour set by DO_GUI_COMMON.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PSDScope_ValuesDlg));
            this.tsTop = new ToolStrip();
            this.btnTopMost = new ToolStripButton();
            this.btnCopyClipboard = new ToolStripButton();
            this.btnLoad = new ToolStripButton();
            this.btnSave = new ToolStripButton();
            this.toolStripDropDownButton1 = new ToolStripDropDownButton();
            this.copyContentToClipboardcsvToolStripMenuItem = new ToolStripMenuItem();
            this.edtRem = new ToolStripTextBox();
            this.btnRefresh = new ToolStripButton();
            this.lblStatus = new ToolStripLabel();
            this.btnUserUnit = new ToolStripButton();
            this.statusStrip1 = new StatusStrip();
            this.lvValues = new ListView();
            this.colNo = new ColumnHeader();
            this.colTime = new ColumnHeader();
            this.colCH1 = new ColumnHeader();
            this.colCH2 = new ColumnHeader();
            this.colCH3 = new ColumnHeader();
            this.colCH4 = new ColumnHeader();
            this.ColRem = new ColumnHeader();
            this.tsTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsTop
            // 
            this.tsTop.AutoSize = false;
            this.tsTop.Font = new Font("Times New Roman", 20.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tsTop.ImageScalingSize = new Size(20, 20);
            this.tsTop.Items.AddRange(new ToolStripItem[] {
            this.btnTopMost,
            this.btnCopyClipboard,
            this.btnLoad,
            this.btnSave,
            this.toolStripDropDownButton1,
            this.edtRem,
            this.btnRefresh,
            this.lblStatus,
            this.btnUserUnit});
            this.tsTop.Location = new Point(0, 0);
            this.tsTop.MinimumSize = new Size(0, 40);
            this.tsTop.Name = "tsTop";
            this.tsTop.RenderMode = ToolStripRenderMode.System;
            this.tsTop.Size = new Size(809, 40);
            this.tsTop.TabIndex = 1;
            this.tsTop.Text = "toolStrip1";
            // 
            // btnTopMost
            // 
            this.btnTopMost.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnTopMost.Image = Properties.Resources.pinned;
            this.btnTopMost.ImageTransparentColor = Color.Magenta;
            this.btnTopMost.Name = "btnTopMost";
            this.btnTopMost.Size = new Size(24, 37);
            this.btnTopMost.Text = "toolStripButton1";
            this.btnTopMost.ToolTipText = "Window on top on/off";
            this.btnTopMost.Click += new EventHandler(this.btnTopMost_Click);
            // 
            // btnCopyClipboard
            // 
            this.btnCopyClipboard.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnCopyClipboard.Image = Properties.Resources.CopyClip;
            this.btnCopyClipboard.ImageTransparentColor = Color.Magenta;
            this.btnCopyClipboard.Name = "btnCopyClipboard";
            this.btnCopyClipboard.Size = new Size(24, 37);
            this.btnCopyClipboard.Text = "toolStripButton1";
            this.btnCopyClipboard.ToolTipText = "Copy data to clipboard (csv)";
            this.btnCopyClipboard.Click += new EventHandler(this.btnCopyClipboard_Click);
            // 
            // btnLoad
            // 
            this.btnLoad.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnLoad.Image = Properties.Resources.Load;
            this.btnLoad.ImageTransparentColor = Color.Magenta;
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new Size(24, 37);
            this.btnLoad.Text = "toolStripButton1";
            this.btnLoad.ToolTipText = "Load data from CSV file";
            this.btnLoad.Visible = false;
            // 
            // btnSave
            // 
            this.btnSave.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnSave.Image = Properties.Resources.save;
            this.btnSave.ImageTransparentColor = Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Overflow = ToolStripItemOverflow.Never;
            this.btnSave.Size = new Size(24, 37);
            this.btnSave.Text = "toolStripButton2";
            this.btnSave.ToolTipText = "Save data to CSV file...";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownButton1.DropDownItems.AddRange(new ToolStripItem[] {
            this.copyContentToClipboardcsvToolStripMenuItem});
            this.toolStripDropDownButton1.ImageTransparentColor = Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new Size(13, 37);
            this.toolStripDropDownButton1.Text = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Visible = false;
            // 
            // copyContentToClipboardcsvToolStripMenuItem
            // 
            this.copyContentToClipboardcsvToolStripMenuItem.Name = "copyContentToClipboardcsvToolStripMenuItem";
            this.copyContentToClipboardcsvToolStripMenuItem.Size = new Size(435, 36);
            this.copyContentToClipboardcsvToolStripMenuItem.Text = "Copy content to clipboard (csv)";
            // 
            // edtRem
            // 
            this.edtRem.AutoSize = false;
            this.edtRem.Name = "edtRem";
            this.edtRem.Size = new Size(200, 40);
            this.edtRem.Text = "Remark";
            this.edtRem.ToolTipText = "Remark";
            // 
            // btnRefresh
            // 
            this.btnRefresh.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnRefresh.Image = Properties.Resources.Refresh;
            this.btnRefresh.ImageTransparentColor = Color.Magenta;
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new Size(24, 37);
            this.btnRefresh.Text = "toolStripButton1";
            this.btnRefresh.ToolTipText = "Refresh view";
            this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new Size(0, 37);
            // 
            // btnUserUnit
            // 
            this.btnUserUnit.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.btnUserUnit.Image = ((Image)(resources.GetObject("btnUserUnit.Image")));
            this.btnUserUnit.ImageTransparentColor = Color.Magenta;
            this.btnUserUnit.Name = "btnUserUnit";
            this.btnUserUnit.Size = new Size(116, 37);
            this.btnUserUnit.Text = "UserUnit";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Location = new Point(0, 501);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(809, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // lvValues
            // 
            this.lvValues.Columns.AddRange(new ColumnHeader[] {
            this.colNo,
            this.colTime,
            this.colCH1,
            this.colCH2,
            this.colCH3,
            this.colCH4,
            this.ColRem});
            this.lvValues.Dock = DockStyle.Fill;
            this.lvValues.GridLines = true;
            this.lvValues.HideSelection = false;
            this.lvValues.Location = new Point(0, 40);
            this.lvValues.Name = "lvValues";
            this.lvValues.Size = new Size(809, 461);
            this.lvValues.TabIndex = 4;
            this.lvValues.UseCompatibleStateImageBehavior = false;
            this.lvValues.View = View.Details;
            // 
            // colNo
            // 
            this.colNo.Text = "NO";
            this.colNo.Width = 55;
            // 
            // colTime
            // 
            this.colTime.Text = "Time";
            this.colTime.Width = 61;
            // 
            // colCH1
            // 
            this.colCH1.Text = "Channel 1";
            this.colCH1.Width = 150;
            // 
            // colCH2
            // 
            this.colCH2.Text = "Channel 2";
            this.colCH2.Width = 150;
            // 
            // colCH3
            // 
            this.colCH3.Text = "Channel 3";
            this.colCH3.Width = 150;
            // 
            // colCH4
            // 
            this.colCH4.Text = "Channel 4";
            this.colCH4.Width = 150;
            // 
            // ColRem
            // 
            this.ColRem.Text = "Remark";
            // 
            // PSDScope_ValuesDlg
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(809, 523);
            this.Controls.Add(this.lvValues);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.tsTop);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PSDScope_ValuesDlg";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "PSDgui_ScopeValuesDlg";
            this.Load += new EventHandler(this.PSDgui_ScopeValuesDlg_Load);
            this.tsTop.ResumeLayout(false);
            this.tsTop.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    } //class PSDScope_ValuesDlg
}
