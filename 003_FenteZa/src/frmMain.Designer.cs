namespace FenteZa {
    partial class frmMain {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.tsTop = new System.Windows.Forms.ToolStrip();
            this.btnStartScan = new System.Windows.Forms.ToolStripButton();
            this.btnStatus = new System.Windows.Forms.ToolStripButton();
            this.btnStopScan = new System.Windows.Forms.ToolStripButton();
            this.tcMain = new System.Windows.Forms.TabControl();
            this.tpPSDdevices = new System.Windows.Forms.TabPage();
            this.scScan = new System.Windows.Forms.SplitContainer();
            this.tvScan = new System.Windows.Forms.TreeView();
            this.tsScanBottom = new System.Windows.Forms.ToolStrip();
            this.btnAcceptIpAdr = new System.Windows.Forms.ToolStripButton();
            this.tsScan = new System.Windows.Forms.ToolStrip();
            this.lblPsdListInfo = new System.Windows.Forms.ToolStripLabel();
            this.tpSettings = new System.Windows.Forms.TabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tvAdapterList = new System.Windows.Forms.TreeView();
            this.tsAdapterList = new System.Windows.Forms.ToolStrip();
            this.btnRefreshNetAdapters = new System.Windows.Forms.ToolStripButton();
            this.btnNetConnection = new System.Windows.Forms.ToolStripButton();
            this.gbxSleep = new System.Windows.Forms.GroupBox();
            this.numSleepTime = new System.Windows.Forms.NumericUpDown();
            this.gbxRange = new System.Windows.Forms.GroupBox();
            this.lblB0xx_yy = new System.Windows.Forms.Label();
            this.addB3 = new System.Windows.Forms.NumericUpDown();
            this.addB2 = new System.Windows.Forms.NumericUpDown();
            this.addB4 = new System.Windows.Forms.NumericUpDown();
            this.chkAddAdditionalRange = new System.Windows.Forms.CheckBox();
            this.numMax = new System.Windows.Forms.NumericUpDown();
            this.numMin = new System.Windows.Forms.NumericUpDown();
            this.tpLog = new System.Windows.Forms.TabPage();
            this.lbxLog = new System.Windows.Forms.ListBox();
            this.tsBottom = new System.Windows.Forms.ToolStrip();
            this.progressCountDown = new System.Windows.Forms.ToolStripProgressBar();
            this.systimer = new System.Windows.Forms.Timer(this.components);
            this.tsTop.SuspendLayout();
            this.tcMain.SuspendLayout();
            this.tpPSDdevices.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scScan)).BeginInit();
            this.scScan.Panel1.SuspendLayout();
            this.scScan.SuspendLayout();
            this.tsScanBottom.SuspendLayout();
            this.tsScan.SuspendLayout();
            this.tpSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tsAdapterList.SuspendLayout();
            this.gbxSleep.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSleepTime)).BeginInit();
            this.gbxRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.addB3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addB2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addB4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMin)).BeginInit();
            this.tpLog.SuspendLayout();
            this.tsBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsTop
            // 
            this.tsTop.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsTop.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnStartScan,
            this.btnStatus,
            this.btnStopScan});
            this.tsTop.Location = new System.Drawing.Point(0, 0);
            this.tsTop.Name = "tsTop";
            this.tsTop.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsTop.Size = new System.Drawing.Size(640, 27);
            this.tsTop.TabIndex = 0;
            this.tsTop.Text = "toolStrip1";
            // 
            // btnStartScan
            // 
            this.btnStartScan.Image = ((System.Drawing.Image)(resources.GetObject("btnStartScan.Image")));
            this.btnStartScan.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnStartScan.Name = "btnStartScan";
            this.btnStartScan.Size = new System.Drawing.Size(83, 24);
            this.btnStartScan.Text = "Start Scan";
            this.btnStartScan.Click += new System.EventHandler(this.btnStartScan_Click);
            // 
            // btnStatus
            // 
            this.btnStatus.Image = ((System.Drawing.Image)(resources.GetObject("btnStatus.Image")));
            this.btnStatus.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnStatus.Name = "btnStatus";
            this.btnStatus.Size = new System.Drawing.Size(89, 24);
            this.btnStatus.Text = "Scanning ..";
            this.btnStatus.Visible = false;
            this.btnStatus.Click += new System.EventHandler(this.btnStatus_Click);
            // 
            // btnStopScan
            // 
            this.btnStopScan.Enabled = false;
            this.btnStopScan.Image = ((System.Drawing.Image)(resources.GetObject("btnStopScan.Image")));
            this.btnStopScan.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnStopScan.Name = "btnStopScan";
            this.btnStopScan.Size = new System.Drawing.Size(82, 24);
            this.btnStopScan.Text = "Stop scan";
            this.btnStopScan.Click += new System.EventHandler(this.btnStopScan_Click);
            // 
            // tcMain
            // 
            this.tcMain.Controls.Add(this.tpPSDdevices);
            this.tcMain.Controls.Add(this.tpSettings);
            this.tcMain.Controls.Add(this.tpLog);
            this.tcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcMain.Location = new System.Drawing.Point(0, 27);
            this.tcMain.Name = "tcMain";
            this.tcMain.SelectedIndex = 0;
            this.tcMain.Size = new System.Drawing.Size(640, 308);
            this.tcMain.TabIndex = 2;
            // 
            // tpPSDdevices
            // 
            this.tpPSDdevices.Controls.Add(this.scScan);
            this.tpPSDdevices.Controls.Add(this.tsScanBottom);
            this.tpPSDdevices.Controls.Add(this.tsScan);
            this.tpPSDdevices.Location = new System.Drawing.Point(4, 22);
            this.tpPSDdevices.Name = "tpPSDdevices";
            this.tpPSDdevices.Padding = new System.Windows.Forms.Padding(3);
            this.tpPSDdevices.Size = new System.Drawing.Size(632, 282);
            this.tpPSDdevices.TabIndex = 0;
            this.tpPSDdevices.Text = "PSD Devices";
            this.tpPSDdevices.UseVisualStyleBackColor = true;
            // 
            // scScan
            // 
            this.scScan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scScan.Location = new System.Drawing.Point(3, 28);
            this.scScan.Name = "scScan";
            // 
            // scScan.Panel1
            // 
            this.scScan.Panel1.Controls.Add(this.tvScan);
            // 
            // scScan.Panel2
            // 
            this.scScan.Panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.scScan.Size = new System.Drawing.Size(626, 224);
            this.scScan.SplitterDistance = 488;
            this.scScan.TabIndex = 3;
            // 
            // tvScan
            // 
            this.tvScan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvScan.Font = new System.Drawing.Font("Courier New", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tvScan.Location = new System.Drawing.Point(0, 0);
            this.tvScan.Name = "tvScan";
            this.tvScan.ShowNodeToolTips = true;
            this.tvScan.Size = new System.Drawing.Size(488, 224);
            this.tvScan.TabIndex = 0;
            this.tvScan.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvScan_AfterSelect);
            this.tvScan.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tvScan_MouseDoubleClick);
            // 
            // tsScanBottom
            // 
            this.tsScanBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tsScanBottom.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsScanBottom.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAcceptIpAdr});
            this.tsScanBottom.Location = new System.Drawing.Point(3, 252);
            this.tsScanBottom.Name = "tsScanBottom";
            this.tsScanBottom.Size = new System.Drawing.Size(626, 27);
            this.tsScanBottom.TabIndex = 2;
            this.tsScanBottom.Text = "toolStrip1";
            // 
            // btnAcceptIpAdr
            // 
            this.btnAcceptIpAdr.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnAcceptIpAdr.Enabled = false;
            this.btnAcceptIpAdr.Image = global::FenteZa.Properties.Resources.choice_yes;
            this.btnAcceptIpAdr.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAcceptIpAdr.Name = "btnAcceptIpAdr";
            this.btnAcceptIpAdr.Size = new System.Drawing.Size(68, 24);
            this.btnAcceptIpAdr.Text = "Accept";
            this.btnAcceptIpAdr.Click += new System.EventHandler(this.btnAcceptIpAdr_Click);
            // 
            // tsScan
            // 
            this.tsScan.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsScan.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblPsdListInfo});
            this.tsScan.Location = new System.Drawing.Point(3, 3);
            this.tsScan.Name = "tsScan";
            this.tsScan.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsScan.Size = new System.Drawing.Size(626, 25);
            this.tsScan.TabIndex = 1;
            this.tsScan.Text = "toolStrip1";
            // 
            // lblPsdListInfo
            // 
            this.lblPsdListInfo.Name = "lblPsdListInfo";
            this.lblPsdListInfo.Size = new System.Drawing.Size(152, 22);
            this.lblPsdListInfo.Text = "PSD drive list from last scan";
            // 
            // tpSettings
            // 
            this.tpSettings.Controls.Add(this.splitContainer1);
            this.tpSettings.Location = new System.Drawing.Point(4, 22);
            this.tpSettings.Name = "tpSettings";
            this.tpSettings.Size = new System.Drawing.Size(632, 282);
            this.tpSettings.TabIndex = 1;
            this.tpSettings.Text = "Settings";
            this.tpSettings.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tvAdapterList);
            this.splitContainer1.Panel1.Controls.Add(this.tsAdapterList);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.gbxSleep);
            this.splitContainer1.Panel2.Controls.Add(this.gbxRange);
            this.splitContainer1.Size = new System.Drawing.Size(632, 282);
            this.splitContainer1.SplitterDistance = 210;
            this.splitContainer1.TabIndex = 0;
            // 
            // tvAdapterList
            // 
            this.tvAdapterList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvAdapterList.Location = new System.Drawing.Point(0, 27);
            this.tvAdapterList.Name = "tvAdapterList";
            this.tvAdapterList.Size = new System.Drawing.Size(210, 255);
            this.tvAdapterList.TabIndex = 0;
            // 
            // tsAdapterList
            // 
            this.tsAdapterList.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsAdapterList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnRefreshNetAdapters,
            this.btnNetConnection});
            this.tsAdapterList.Location = new System.Drawing.Point(0, 0);
            this.tsAdapterList.Name = "tsAdapterList";
            this.tsAdapterList.Size = new System.Drawing.Size(210, 27);
            this.tsAdapterList.TabIndex = 1;
            this.tsAdapterList.Text = "toolStrip2";
            // 
            // btnRefreshNetAdapters
            // 
            this.btnRefreshNetAdapters.Image = global::FenteZa.Properties.Resources.refresh;
            this.btnRefreshNetAdapters.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRefreshNetAdapters.Name = "btnRefreshNetAdapters";
            this.btnRefreshNetAdapters.Size = new System.Drawing.Size(145, 24);
            this.btnRefreshNetAdapters.Text = "List of NET - Adapters";
            this.btnRefreshNetAdapters.Click += new System.EventHandler(this.btnRefreshNetAdapters_Click);
            // 
            // btnNetConnection
            // 
            this.btnNetConnection.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNetConnection.Image = global::FenteZa.Properties.Resources.connect;
            this.btnNetConnection.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNetConnection.Name = "btnNetConnection";
            this.btnNetConnection.Size = new System.Drawing.Size(24, 24);
            this.btnNetConnection.Text = "toolStripButton1";
            this.btnNetConnection.ToolTipText = "Start net adapter settings";
            this.btnNetConnection.Click += new System.EventHandler(this.btnNetConnection_Click);
            // 
            // gbxSleep
            // 
            this.gbxSleep.Controls.Add(this.numSleepTime);
            this.gbxSleep.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbxSleep.Location = new System.Drawing.Point(0, 140);
            this.gbxSleep.Name = "gbxSleep";
            this.gbxSleep.Size = new System.Drawing.Size(418, 62);
            this.gbxSleep.TabIndex = 1;
            this.gbxSleep.TabStop = false;
            this.gbxSleep.Text = "Sleep [ms] between ARP-request (0 == off)";
            // 
            // numSleepTime
            // 
            this.numSleepTime.Location = new System.Drawing.Point(18, 25);
            this.numSleepTime.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.numSleepTime.Name = "numSleepTime";
            this.numSleepTime.Size = new System.Drawing.Size(84, 20);
            this.numSleepTime.TabIndex = 0;
            // 
            // gbxRange
            // 
            this.gbxRange.Controls.Add(this.lblB0xx_yy);
            this.gbxRange.Controls.Add(this.addB3);
            this.gbxRange.Controls.Add(this.addB2);
            this.gbxRange.Controls.Add(this.addB4);
            this.gbxRange.Controls.Add(this.chkAddAdditionalRange);
            this.gbxRange.Controls.Add(this.numMax);
            this.gbxRange.Controls.Add(this.numMin);
            this.gbxRange.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbxRange.Location = new System.Drawing.Point(0, 0);
            this.gbxRange.Name = "gbxRange";
            this.gbxRange.Size = new System.Drawing.Size(418, 140);
            this.gbxRange.TabIndex = 0;
            this.gbxRange.TabStop = false;
            this.gbxRange.Text = "Search  Range 192.168.xxx.from .. to";
            // 
            // lblB0xx_yy
            // 
            this.lblB0xx_yy.AutoSize = true;
            this.lblB0xx_yy.Location = new System.Drawing.Point(192, 89);
            this.lblB0xx_yy.Name = "lblB0xx_yy";
            this.lblB0xx_yy.Size = new System.Drawing.Size(37, 13);
            this.lblB0xx_yy.TabIndex = 3;
            this.lblB0xx_yy.Text = "1..100";
            // 
            // addB3
            // 
            this.addB3.BackColor = System.Drawing.SystemColors.Control;
            this.addB3.Location = new System.Drawing.Point(76, 87);
            this.addB3.Maximum = new decimal(new int[] {
            254,
            0,
            0,
            0});
            this.addB3.Name = "addB3";
            this.addB3.Size = new System.Drawing.Size(52, 20);
            this.addB3.TabIndex = 2;
            this.addB3.Value = new decimal(new int[] {
            168,
            0,
            0,
            0});
            // 
            // addB2
            // 
            this.addB2.Location = new System.Drawing.Point(134, 87);
            this.addB2.Maximum = new decimal(new int[] {
            254,
            0,
            0,
            0});
            this.addB2.Name = "addB2";
            this.addB2.ReadOnly = true;
            this.addB2.Size = new System.Drawing.Size(52, 20);
            this.addB2.TabIndex = 2;
            // 
            // addB4
            // 
            this.addB4.BackColor = System.Drawing.SystemColors.Control;
            this.addB4.Location = new System.Drawing.Point(18, 87);
            this.addB4.Maximum = new decimal(new int[] {
            254,
            0,
            0,
            0});
            this.addB4.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.addB4.Name = "addB4";
            this.addB4.Size = new System.Drawing.Size(52, 20);
            this.addB4.TabIndex = 2;
            this.addB4.Value = new decimal(new int[] {
            192,
            0,
            0,
            0});
            this.addB4.ValueChanged += new System.EventHandler(this.addB4_ValueChanged);
            // 
            // chkAddAdditionalRange
            // 
            this.chkAddAdditionalRange.AutoSize = true;
            this.chkAddAdditionalRange.Location = new System.Drawing.Point(18, 64);
            this.chkAddAdditionalRange.Name = "chkAddAdditionalRange";
            this.chkAddAdditionalRange.Size = new System.Drawing.Size(170, 17);
            this.chkAddAdditionalRange.TabIndex = 1;
            this.chkAddAdditionalRange.Text = "Add additional free scan range";
            this.chkAddAdditionalRange.UseVisualStyleBackColor = true;
            this.chkAddAdditionalRange.CheckedChanged += new System.EventHandler(this.chkAddAdditionalRange_CheckedChanged);
            // 
            // numMax
            // 
            this.numMax.Location = new System.Drawing.Point(138, 25);
            this.numMax.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numMax.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numMax.Name = "numMax";
            this.numMax.Size = new System.Drawing.Size(84, 20);
            this.numMax.TabIndex = 0;
            this.numMax.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numMax.ValueChanged += new System.EventHandler(this.numMax_ValueChanged);
            // 
            // numMin
            // 
            this.numMin.Location = new System.Drawing.Point(18, 25);
            this.numMin.Maximum = new decimal(new int[] {
            254,
            0,
            0,
            0});
            this.numMin.Name = "numMin";
            this.numMin.Size = new System.Drawing.Size(84, 20);
            this.numMin.TabIndex = 0;
            this.numMin.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numMin.ValueChanged += new System.EventHandler(this.numMin_ValueChanged);
            // 
            // tpLog
            // 
            this.tpLog.Controls.Add(this.lbxLog);
            this.tpLog.Location = new System.Drawing.Point(4, 22);
            this.tpLog.Name = "tpLog";
            this.tpLog.Size = new System.Drawing.Size(632, 282);
            this.tpLog.TabIndex = 2;
            this.tpLog.Text = "Log";
            this.tpLog.UseVisualStyleBackColor = true;
            // 
            // lbxLog
            // 
            this.lbxLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbxLog.FormattingEnabled = true;
            this.lbxLog.Location = new System.Drawing.Point(0, 0);
            this.lbxLog.Name = "lbxLog";
            this.lbxLog.Size = new System.Drawing.Size(632, 282);
            this.lbxLog.TabIndex = 0;
            // 
            // tsBottom
            // 
            this.tsBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tsBottom.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsBottom.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.progressCountDown});
            this.tsBottom.Location = new System.Drawing.Point(0, 335);
            this.tsBottom.Name = "tsBottom";
            this.tsBottom.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsBottom.Size = new System.Drawing.Size(640, 25);
            this.tsBottom.TabIndex = 3;
            this.tsBottom.Text = "toolStrip2";
            // 
            // progressCountDown
            // 
            this.progressCountDown.Name = "progressCountDown";
            this.progressCountDown.Size = new System.Drawing.Size(100, 29);
            this.progressCountDown.Visible = false;
            // 
            // systimer
            // 
            this.systimer.Tick += new System.EventHandler(this.systimer_Tick);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 360);
            this.Controls.Add(this.tcMain);
            this.Controls.Add(this.tsTop);
            this.Controls.Add(this.tsBottom);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form1";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.tsTop.ResumeLayout(false);
            this.tsTop.PerformLayout();
            this.tcMain.ResumeLayout(false);
            this.tpPSDdevices.ResumeLayout(false);
            this.tpPSDdevices.PerformLayout();
            this.scScan.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scScan)).EndInit();
            this.scScan.ResumeLayout(false);
            this.tsScanBottom.ResumeLayout(false);
            this.tsScanBottom.PerformLayout();
            this.tsScan.ResumeLayout(false);
            this.tsScan.PerformLayout();
            this.tpSettings.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tsAdapterList.ResumeLayout(false);
            this.tsAdapterList.PerformLayout();
            this.gbxSleep.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numSleepTime)).EndInit();
            this.gbxRange.ResumeLayout(false);
            this.gbxRange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.addB3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.addB2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.addB4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMin)).EndInit();
            this.tpLog.ResumeLayout(false);
            this.tsBottom.ResumeLayout(false);
            this.tsBottom.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.ToolStrip tsTop;
        private System.Windows.Forms.TabControl tcMain;
        private System.Windows.Forms.TabPage tpPSDdevices;
        private System.Windows.Forms.ToolStrip tsScan;
        public System.Windows.Forms.ToolStripButton btnStartScan;
        public System.Windows.Forms.ToolStripButton btnStopScan;
        public System.Windows.Forms.ToolStripButton btnStatus;
        public System.Windows.Forms.ToolStrip tsBottom;
        public System.Windows.Forms.ToolStripLabel lblPsdListInfo;
        private System.Windows.Forms.TabPage tpSettings;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ToolStrip tsAdapterList;
        private System.Windows.Forms.TreeView tvAdapterList;
        private System.Windows.Forms.GroupBox gbxRange;
        private System.Windows.Forms.NumericUpDown numMax;
        private System.Windows.Forms.NumericUpDown numMin;
        private System.Windows.Forms.Timer systimer;
        private System.Windows.Forms.ToolStrip tsScanBottom;
        public System.Windows.Forms.TreeView tvScan;
        public System.Windows.Forms.SplitContainer scScan;
        public System.Windows.Forms.ToolStripButton btnAcceptIpAdr;
        private System.Windows.Forms.ToolStripProgressBar progressCountDown;
        private System.Windows.Forms.GroupBox gbxSleep;
        private System.Windows.Forms.NumericUpDown numSleepTime;
        private System.Windows.Forms.TabPage tpLog;
        private System.Windows.Forms.ListBox lbxLog;
        private System.Windows.Forms.ToolStripButton btnNetConnection;
        private System.Windows.Forms.ToolStripButton btnRefreshNetAdapters;
        public System.Windows.Forms.CheckBox chkAddAdditionalRange;
        public System.Windows.Forms.NumericUpDown addB2;
        public System.Windows.Forms.NumericUpDown addB3;
        private System.Windows.Forms.Label lblB0xx_yy;
        public System.Windows.Forms.NumericUpDown addB4;
    }
}
