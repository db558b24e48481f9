/*
 * A dialog that finds PSD devices on the network and lets the user pick one whose IP address is
 * then applied to the configured device. Scan runs an external scanner program and then reads the
 * device list back from an INI-style file, which is also shown as history when the dialog opens.
 * Each list row keeps its PSDTcpDeviceInfo in Tag, and selection, double-click and the "Use this
 * IP" button all work from the ipadr field that selection fills. The chosen address is written
 * back to the same file as SelectedIP so the next load selects that row again.
 */
using DorveRel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DorveRel
{
    public class PSDgui_NetPsdScanner : System.Windows.Forms.Form
    {
        /// <summary>
        /// Holds the device whose TcpSettings.Adr is overwritten by GUI_UseSelectedIP.
        /// </summary>
        private PSD_CFG_Core _theCfgCore;
        /// <summary>
        /// IP of the most recently selected tagged row; GUI_UseSelectedIP reads it.
        /// </summary>
        private string ipadr;
        /// <summary>
        /// File-backed list under ToolData/Upload/ScannedIpList.txt, holding a Meta section plus
        /// one ITEMn section per device, numbered from 1.
        /// </summary>
        private PSD_inifile theIpList;

        public ToolStrip tsBottom;
        private ToolStripButton btnCancel;
        private GroupBox gbxPSD;
        private ToolStrip toolStrip1;
        private ToolStripProgressBar tsProgressBar;

        public ToolStripButton btnScan;

        public ListView listView;

        public ToolStripLabel lblStatus;

        private ToolStripButton btnUseThisIP;
        private System.ComponentModel.IContainer components = null;

        public PSDgui_NetPsdScanner(PSD_CFG_Core theCfgCore)
        {
            InitializeComponent();
            tsProgressBar.Visible = false;

            TopMost = true;
            _theCfgCore = theCfgCore;
            theIpList = new PSD_inifile(Path.Combine(PSD_core.PATH_PSD_ToolData, "Upload", "ScannedIpList.txt"));
            // Passing true makes the status line show the date of the stored scan instead of being
            // cleared.
            GUI_LoadIpList(true);
        }
       public void GUI_ResetStatus()
        {
            lblStatus.Text = "";
        }
        public void GUI_SetStatus(string text)
        {
            lblStatus.Text = text;
            lblStatus.BackColor = Color.Yellow;
            // Repaints at once, because btnScan_Click blocks the UI thread while the scanner runs
            // and the text would otherwise not appear.
            this.Update();
        }
        private void PSDgui_NetPsdScanner_Load(object sender, EventArgs e)
        { }
        private void listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Hidden first so the button only stays visible when a selected row carries device
            // info. The list is single-select, so at most one row sets ipadr.
            btnUseThisIP.Visible = false;

            foreach (ListViewItem lv in listView.SelectedItems)
            {
                if (lv != null)
                {
                    try
                    {
                        if (lv.Tag != null)
                        {
                            PSDTcpDeviceInfo pSDTcpDeviceInfo = (PSDTcpDeviceInfo)lv.Tag;
                            ipadr = pSDTcpDeviceInfo.IP;
                            btnUseThisIP.Text = "Use this IP " + ipadr;
                            btnUseThisIP.Visible = true;
                        }
                    }
                    catch (Exception ee)
                    { Debug.WriteLine(ee.Message); }
                }
            }
        }

        private void btnUseThisIP_Click(object sender, EventArgs e)
        {//Set IP Adr
            GUI_UseSelectedIP();
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }
        private void btnScan_Click(object sender, EventArgs e)
        {
            btnUseThisIP.Visible = false;
            // Disabling the whole form stops a second scan or a selection from starting while the
            // synchronous wait below is in progress.
            this.Enabled = false;
            listView.Items.Clear();
            GUI_SetStatus(" executing device scan ... (max. 20s)");
            TopMost = false; // annoying while other progs starting in foreground
            // The old file is removed first, so a Count above zero afterwards can only come from a
            // file written during this scan.
            GUI_DeleteOldIpList();
            // The result is not used; success is judged by the file's Count below instead.
            if (NET_ScanPsd(theIpList.IniFilePath))
            {
            }
            TopMost = true;
            if (theIpList.INI_RdInt("META", "Count", 0) > 0)
                GUI_LoadIpList(false);
            else PSD_core.GUI_ShowError("No PSD device found", "scan failed");
            GUI_ResetStatus();
            this.Enabled = true;
        }
        private void listView_DoubleClick(object sender, EventArgs e)
        {
            // The button is only visible when a tagged row is selected, so ipadr matches the row
            // that was double-clicked.
            if (btnUseThisIP.Visible)
                GUI_UseSelectedIP();
        }
        private void GUI_UseSelectedIP()
        {
            // The address is stored on the device settings before the command runs, and the
            // command is given no arguments of its own.
            _theCfgCore.thePSD.Device.TcpSettings.Adr = ipadr;
            _theCfgCore.ExecuteCmdArgs(eExecuteCmds.tcp_ChangeIpAdressNoDialog, "");
            // Stored so the next GUI_LoadIpList selects the same row again.
            theIpList.INI_WrStr("Meta", "SelectedIP", ipadr);
            DialogResult = DialogResult.OK;
            Close();
        }
        private void GUI_DeleteOldIpList()
        {
            try
            {
                File.Delete(theIpList.IniFilePath);
            }
            catch (Exception ee)
            { Debug.WriteLine(ee.Message); }
        }
        private void GUI_SaveIpList()
        {
            Debug.WriteLine(PSD_core.PATH_PSD_ToolData);
            int tmplistCount = listView.Items.Count;

            // Clears the file first so that sections left over from a longer earlier list do not
            // remain.
            GUI_DeleteOldIpList();
            if (tmplistCount < 1)
                return;

            theIpList.INI_WrStr("META", "Date", DateTime.Now.ToString());
            theIpList.INI_WrStr("User", Environment.UserName);
            theIpList.INI_WrStr("Machine", Environment.MachineName);
            theIpList.INI_WrStr("Count", listView.Items.Count.ToString());
            tmplistCount = 0;

            PSDTcpDeviceInfo pSDTcpDeviceInfo;
            foreach (ListViewItem lv in listView.Items)
            {
                pSDTcpDeviceInfo = (PSDTcpDeviceInfo)lv.Tag;
                if (pSDTcpDeviceInfo != null)
                {
                    tmplistCount++;
                    // Section names count only rows that have a Tag, so they run ITEM1, ITEM2, ...
                    // without gaps, as GUI_LoadIpList expects.
                    string listItemX = String.Format("ITEM{0}", tmplistCount);
                    theIpList.INI_WrStr(listItemX, "DeviceName", pSDTcpDeviceInfo.DeviceName);

                    theIpList.INI_WrStr(listItemX, "DeviceType", pSDTcpDeviceInfo.DeviceType);

                    theIpList.INI_WrStr("IP", pSDTcpDeviceInfo.IP);
                    theIpList.INI_WrStr("MacId", pSDTcpDeviceInfo.MacID);

                    theIpList.INI_WrStr("OrderCode", pSDTcpDeviceInfo.OrderCode);
                    theIpList.INI_WrStr("Port", pSDTcpDeviceInfo.Port.ToString());

                }
            }
        }
        private void GUI_LoadIpList(bool showhistory)
        {
            if (!File.Exists(theIpList.IniFilePath))
                // no history
                return;
            // Rebuilds the columns and removes all rows, so a reload never adds to old content.
            GUI_BuildRow(listView);

            PSDTcpDeviceInfo pSDTcpDeviceInfo;
            int tmplistCount = 0;
            string tmpGuiDeviceType, tmpGuiIp;
            int tmpGuiTcpPort;
            string listItemX;
            int histcount = theIpList.INI_RdInt("Meta", "Count", 0);
            string selected_ip = theIpList.INI_RdStr("Meta", "SelectedIP", "");
            // Row numbers come from tmplistCount and not i, so skipped duplicates leave no gaps.
            // For example, with Count 3 where ITEM2 and ITEM3 share an IP, the rows shown are 1
            // and 2.
            for (int i = 1; i <= histcount; i++)
            {
                listItemX = String.Format("ITEM{0}", i);
                tmpGuiDeviceType = theIpList.INI_RdStr(listItemX, "DeviceType", "");

                tmpGuiIp = theIpList.INI_RdStr("IP", "127.0.0.1");
                if (isNewIpAdr(tmpGuiIp))
                {
                    // A missing entry falls back to port 44821 and an IP of 127.0.0.1. A second
                    // entry with a missing IP is then dropped as a duplicate.
                    tmpGuiTcpPort = theIpList.INI_RdInt("Port", 44821);
                    pSDTcpDeviceInfo = new PSDTcpDeviceInfo(tmpGuiIp, tmpGuiTcpPort, tmpGuiDeviceType);
                    pSDTcpDeviceInfo.MacID = theIpList.INI_RdStr("MacId", "");
                    pSDTcpDeviceInfo.OrderCode = theIpList.INI_RdStr("OrderCode", "");
                    pSDTcpDeviceInfo.HostName = theIpList.INI_RdStr("HostName", "");

                    tmplistCount++;
                    ListViewItem lvItem = listView.Items.Add(tmplistCount.ToString());
                    { // cols
                        lvItem.SubItems.Add(pSDTcpDeviceInfo.IP);
                        lvItem.SubItems.Add(pSDTcpDeviceInfo.DeviceType);
                        lvItem.SubItems.Add(pSDTcpDeviceInfo.HostName);
                        lvItem.SubItems.Add(pSDTcpDeviceInfo.OrderCode);
                        lvItem.SubItems.Add(pSDTcpDeviceInfo.MacID);
                    }
                    lvItem.Tag = pSDTcpDeviceInfo;
                    // Marks the row picked last time with GUI_UseSelectedIP, found by comparing
                    // the stored SelectedIP string exactly.
                    if (pSDTcpDeviceInfo.IP == selected_ip)
                        lvItem.Selected = true;
                }
            }
            if (showhistory)
                GUI_SetStatus($"History from {theIpList.INI_RdStr("META", "DATE", "N/A")}");
            else
                GUI_ResetStatus();
        }

        /// <summary>
        /// The column order must match the order of SubItems.Add calls in GUI_LoadIpList.
        /// isNewIpAdr also relies on TCP/IP being column index 1.
        /// </summary>
        public void GUI_BuildRow(ListView _lv)
        {
            // remove previus entries
            _lv.Columns.Clear();

            // No
            ColumnHeader ch = _lv.Columns.Add("No");
            ch.Width = 40;

            ch = _lv.Columns.Add("TCP/IP");
            ch.Width = 150;
            ch = _lv.Columns.Add("DeviceType");
            ch.Width = 200;

            ch = _lv.Columns.Add("HostName");
            ch.Width = 150;
            ch = _lv.Columns.Add("Ordercode");
            ch.Width = 250;

            ch = _lv.Columns.Add("MacID");
            ch.Width = 100;
            _lv.Items.Clear();
        }
        /// <summary>
        /// Scans every row linearly. SubItems[0] is the row number, so index 1 holds the IP text,
        /// and the comparison is an exact string match.
        /// </summary>
        private bool isNewIpAdr(string newipAdr)
        {
            foreach (ListViewItem lv in listView.Items)
            {
                Debug.WriteLine(lv.SubItems[1].ToString());
                if (lv.SubItems[1].Text == newipAdr)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Starts the scanner with the #AUTOSCAN# argument and blocks for up to 20000 ms. It
        /// returns true whenever the start and wait raise no exception, even if the wait times out,
        /// and returns false if starting fails.
        /// </summary>
        public bool NET_ScanPsd(string filepathDevices)
        {
            Process myProcess = null;
            try
            {
                myProcess = Process.Start(new ProcessStartInfo(PSD_core.PATH_PsdIpScanner(), "#AUTOSCAN#"));
                myProcess.WaitForExit(20000);
                myProcess.Close();
                return true;
            }
            catch (Exception ee)
            {
                Debug.WriteLine(ee.Message);
            }
            finally
            {
                if (myProcess != null)
                    myProcess.Close();
            }
            return false;
        }
        /// <summary>
        /// Disposes designer components before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Builds a bottom strip with Cancel, a progress bar and the initially hidden "Use this IP"
        /// button, plus a group box filled by a single-select details list under the Scan strip.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PSDgui_NetPsdScanner));
            this.tsBottom = new System.Windows.Forms.ToolStrip();
            this.btnCancel = new System.Windows.Forms.ToolStripButton();
            this.tsProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.btnUseThisIP = new System.Windows.Forms.ToolStripButton();
            this.gbxPSD = new System.Windows.Forms.GroupBox();
            this.listView = new System.Windows.Forms.ListView();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnScan = new System.Windows.Forms.ToolStripButton();
            this.lblStatus = new System.Windows.Forms.ToolStripLabel();
            this.tsBottom.SuspendLayout();
            this.gbxPSD.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsBottom
            // 
            this.tsBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tsBottom.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnCancel,
            this.tsProgressBar,
            this.btnUseThisIP});
            this.tsBottom.Location = new System.Drawing.Point(0, 333);
            this.tsBottom.Name = "tsBottom";
            this.tsBottom.Size = new System.Drawing.Size(776, 25);
            this.tsBottom.TabIndex = 1;
            this.tsBottom.Text = "toolStrip1";
            // 
            // btnCancel
            // 
            this.btnCancel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnCancel.Image = global::DorveRel.Properties.Resources.close;
            this.btnCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(63, 22);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tsProgressBar
            // 
            this.tsProgressBar.Name = "tsProgressBar";
            this.tsProgressBar.Size = new System.Drawing.Size(100, 22);
            // 
            // btnUseThisIP
            // 
            this.btnUseThisIP.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnUseThisIP.Image = global::DorveRel.Properties.Resources.choiceyes;
            this.btnUseThisIP.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUseThisIP.Name = "btnUseThisIP";
            this.btnUseThisIP.Size = new System.Drawing.Size(37, 22);
            this.btnUseThisIP.Text = "--";
            this.btnUseThisIP.Visible = false;
            this.btnUseThisIP.Click += new System.EventHandler(this.btnUseThisIP_Click);
            // 
            // gbxPSD
            // 
            this.gbxPSD.Controls.Add(this.listView);
            this.gbxPSD.Controls.Add(this.toolStrip1);
            this.gbxPSD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxPSD.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxPSD.Location = new System.Drawing.Point(0, 0);
            this.gbxPSD.Name = "gbxPSD";
            this.gbxPSD.Size = new System.Drawing.Size(776, 333);
            this.gbxPSD.TabIndex = 2;
            this.gbxPSD.TabStop = false;
            this.gbxPSD.Text = "PSD Devices";
            // 
            // listView
            // 
            this.listView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView.FullRowSelect = true;
            this.listView.Location = new System.Drawing.Point(3, 45);
            this.listView.MultiSelect = false;
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(770, 285);
            this.listView.TabIndex = 6;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
            this.listView.DoubleClick += new System.EventHandler(this.listView_DoubleClick);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnScan,
            this.lblStatus});
            this.toolStrip1.Location = new System.Drawing.Point(3, 20);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip1.Size = new System.Drawing.Size(770, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnScan
            // 
            this.btnScan.Image = global::DorveRel.Properties.Resources.Refresh;
            this.btnScan.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnScan.Name = "btnScan";
            this.btnScan.Size = new System.Drawing.Size(172, 22);
            this.btnScan.Text = "Scan reachable PSD devices";
            this.btnScan.Click += new System.EventHandler(this.btnScan_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 22);
            // 
            // PSDgui_NetPsdScanner
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(776, 358);
            this.Controls.Add(this.gbxPSD);
            this.Controls.Add(this.tsBottom);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PSDgui_NetPsdScanner";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PSD TCP - Scan";
            this.Load += new System.EventHandler(this.PSDgui_NetPsdScanner_Load);
            this.tsBottom.ResumeLayout(false);
            this.tsBottom.PerformLayout();
            this.gbxPSD.ResumeLayout(false);
            this.gbxPSD.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
