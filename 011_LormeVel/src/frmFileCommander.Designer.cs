namespace LormeVel {
    partial class frmFileCommander {

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFileCommander));
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("");
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("");
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem("");
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lvLeft = new System.Windows.Forms.ListView();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colSize = new System.Windows.Forms.ColumnHeader();
            this.colDate = new System.Windows.Forms.ColumnHeader();
            this.colAttr = new System.Windows.Forms.ColumnHeader();
            this.tsPC = new System.Windows.Forms.ToolStrip();
            this.tsTopPC = new System.Windows.Forms.ToolStrip();
            this.btnRefreshPC = new System.Windows.Forms.ToolStripButton();
            this.btnSelectFolder = new System.Windows.Forms.ToolStripButton();
            this.lblLeftSide = new System.Windows.Forms.ToolStripLabel();
            this.lvRight = new System.Windows.Forms.ListView();
            this.colFileName = new System.Windows.Forms.ColumnHeader();
            this.colFileSize = new System.Windows.Forms.ColumnHeader();
            this.colRem = new System.Windows.Forms.ColumnHeader();
            this.cmFile = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uploadFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.uploadFilePCAndExecuteonlytxtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menIOBoard = new System.Windows.Forms.ToolStripMenuItem();
            this.menCmd25_OPT1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menCmd25_OPT2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPSD = new System.Windows.Forms.ToolStrip();
            this.lblULspeedPSD = new System.Windows.Forms.ToolStripLabel();
            this.lblDLspeedPSD = new System.Windows.Forms.ToolStripLabel();
            this.lblRefreshInfo = new System.Windows.Forms.ToolStripLabel();
            this.tsTopPSD = new System.Windows.Forms.ToolStrip();
            this.btnRefreshPSD = new System.Windows.Forms.ToolStripButton();
            this.lblWorkFolder = new System.Windows.Forms.ToolStripLabel();
            this.lblRightSide = new System.Windows.Forms.ToolStripLabel();
            this.lblOrderCode = new System.Windows.Forms.ToolStripLabel();
            this.tsBottom = new System.Windows.Forms.ToolStrip();
            this.btnClose = new System.Windows.Forms.ToolStripButton();
            this.lblSTATUS = new System.Windows.Forms.ToolStripLabel();
            this.pbProgress = new System.Windows.Forms.ToolStripProgressBar();
            this.lblIpAdr = new System.Windows.Forms.ToolStripLabel();
            this.cmPC = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.downloadFilePSDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.calcFileCRCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.deletePCFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sysTimer = new System.Windows.Forms.Timer(this.components);
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.bootloaderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menCopyBootToNOR = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tsTopPC.SuspendLayout();
            this.cmFile.SuspendLayout();
            this.tsPSD.SuspendLayout();
            this.tsTopPSD.SuspendLayout();
            this.tsBottom.SuspendLayout();
            this.cmPC.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.White;
            this.pnlTop.Controls.Add(this.pictureBox1);
            this.pnlTop.Controls.Add(this.panel3);
            this.pnlTop.Controls.Add(this.pictureBox2);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(986, 64);
            this.pnlTop.TabIndex = 5;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(938, 7);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(40, 40);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(185)))), ((int)(((byte)(29)))));
            this.panel3.Location = new System.Drawing.Point(8, 51);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(971, 6);
            this.panel3.TabIndex = 6;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBox2.Location = new System.Drawing.Point(8, 8);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(89, 35);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 5;
            this.pictureBox2.TabStop = false;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 64);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.lvLeft);
            this.splitContainer1.Panel1.Controls.Add(this.tsPC);
            this.splitContainer1.Panel1.Controls.Add(this.tsTopPC);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.lvRight);
            this.splitContainer1.Panel2.Controls.Add(this.tsPSD);
            this.splitContainer1.Panel2.Controls.Add(this.tsTopPSD);
            this.splitContainer1.Size = new System.Drawing.Size(986, 512);
            this.splitContainer1.SplitterDistance = 482;
            this.splitContainer1.TabIndex = 12;
            // 
            // lvLeft
            // 
            this.lvLeft.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.lvLeft.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colSize,
            this.colDate,
            this.colAttr});
            this.lvLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvLeft.FullRowSelect = true;
            this.lvLeft.HideSelection = false;
            this.lvLeft.Location = new System.Drawing.Point(0, 27);
            this.lvLeft.Name = "lvLeft";
            this.lvLeft.Size = new System.Drawing.Size(482, 460);
            this.lvLeft.TabIndex = 1;
            this.lvLeft.UseCompatibleStateImageBehavior = false;
            this.lvLeft.View = System.Windows.Forms.View.Details;
            this.lvLeft.SelectedIndexChanged += new System.EventHandler(this.lvLeft_SelectedIndexChanged);
            this.lvLeft.DoubleClick += new System.EventHandler(this.lvLeft_DoubleClick);
            // 
            // colName
            // 
            this.colName.Text = "Name";
            this.colName.Width = 225;
            // 
            // colSize
            // 
            this.colSize.Text = "Size";
            this.colSize.Width = 45;
            // 
            // colDate
            // 
            this.colDate.Text = "Date";
            // 
            // colAttr
            // 
            this.colAttr.Text = "Attr";
            this.colAttr.Width = 57;
            // 
            // tsPC
            // 
            this.tsPC.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tsPC.Location = new System.Drawing.Point(0, 487);
            this.tsPC.Name = "tsPC";
            this.tsPC.Size = new System.Drawing.Size(482, 25);
            this.tsPC.TabIndex = 2;
            this.tsPC.Text = "toolStrip1";
            // 
            // tsTopPC
            // 
            this.tsTopPC.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsTopPC.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnRefreshPC,
            this.btnSelectFolder,
            this.lblLeftSide});
            this.tsTopPC.Location = new System.Drawing.Point(0, 0);
            this.tsTopPC.Name = "tsTopPC";
            this.tsTopPC.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsTopPC.Size = new System.Drawing.Size(482, 27);
            this.tsTopPC.TabIndex = 0;
            this.tsTopPC.Text = "toolStrip1";
            // 
            // btnRefreshPC
            // 
            this.btnRefreshPC.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnRefreshPC.Image = global::LormeVel.Properties.Resources.ico00017;
            this.btnRefreshPC.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRefreshPC.Name = "btnRefreshPC";
            this.btnRefreshPC.Size = new System.Drawing.Size(24, 24);
            this.btnRefreshPC.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.btnRefreshPC.Click += new System.EventHandler(this.btnRefreshPC_Click);
            // 
            // btnSelectFolder
            // 
            this.btnSelectFolder.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSelectFolder.Name = "btnSelectFolder";
            this.btnSelectFolder.Size = new System.Drawing.Size(78, 24);
            this.btnSelectFolder.Text = "Select Folder";
            this.btnSelectFolder.ToolTipText = "Select Folder PC";
            this.btnSelectFolder.Click += new System.EventHandler(this.btnSelectFolder_Click);
            // 
            // lblLeftSide
            // 
            this.lblLeftSide.Name = "lblLeftSide";
            this.lblLeftSide.Size = new System.Drawing.Size(0, 24);
            // 
            // lvRight
            // 
            this.lvRight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.lvRight.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colFileName,
            this.colFileSize,
            this.colRem});
            this.lvRight.ContextMenuStrip = this.cmFile;
            this.lvRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvRight.FullRowSelect = true;
            this.lvRight.HideSelection = false;
            this.lvRight.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3});
            this.lvRight.LabelWrap = false;
            this.lvRight.Location = new System.Drawing.Point(0, 27);
            this.lvRight.MultiSelect = false;
            this.lvRight.Name = "lvRight";
            this.lvRight.Size = new System.Drawing.Size(500, 460);
            this.lvRight.TabIndex = 2;
            this.lvRight.UseCompatibleStateImageBehavior = false;
            this.lvRight.View = System.Windows.Forms.View.Details;
            this.lvRight.SelectedIndexChanged += new System.EventHandler(this.lvRight_SelectedIndexChanged);
            this.lvRight.DoubleClick += new System.EventHandler(this.lvRight_DoubleClick);
            // 
            // colFileName
            // 
            this.colFileName.Text = "Name";
            this.colFileName.Width = 150;
            // 
            // colFileSize
            // 
            this.colFileSize.Text = "Size";
            this.colFileSize.Width = 101;
            // 
            // colRem
            // 
            this.colRem.Text = "Rem";
            this.colRem.Width = 100;
            // 
            // cmFile
            // 
            this.cmFile.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmFile.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteFileToolStripMenuItem,
            this.uploadFileToolStripMenuItem,
            this.toolStripMenuItem1,
            this.uploadFilePCAndExecuteonlytxtToolStripMenuItem,
            this.toolStripSeparator1,
            this.menIOBoard,
            this.toolStripSeparator2,
            this.bootloaderToolStripMenuItem});
            this.cmFile.Name = "cmFile";
            this.cmFile.Size = new System.Drawing.Size(289, 154);
            // 
            // deleteFileToolStripMenuItem
            // 
            this.deleteFileToolStripMenuItem.Name = "deleteFileToolStripMenuItem";
            this.deleteFileToolStripMenuItem.Size = new System.Drawing.Size(288, 22);
            this.deleteFileToolStripMenuItem.Text = "Delete File";
            this.deleteFileToolStripMenuItem.Click += new System.EventHandler(this.deleteFileToolStripMenuItem_Click);
            // 
            // uploadFileToolStripMenuItem
            // 
            this.uploadFileToolStripMenuItem.Name = "uploadFileToolStripMenuItem";
            this.uploadFileToolStripMenuItem.Size = new System.Drawing.Size(288, 22);
            this.uploadFileToolStripMenuItem.Text = "Upload File -> PC";
            this.uploadFileToolStripMenuItem.Click += new System.EventHandler(this.uploadFileToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(285, 6);
            // 
            // uploadFilePCAndExecuteonlytxtToolStripMenuItem
            // 
            this.uploadFilePCAndExecuteonlytxtToolStripMenuItem.Name = "uploadFilePCAndExecuteonlytxtToolStripMenuItem";
            this.uploadFilePCAndExecuteonlytxtToolStripMenuItem.Size = new System.Drawing.Size(288, 22);
            this.uploadFilePCAndExecuteonlytxtToolStripMenuItem.Text = "Upload File -> PC and execute (only .txt)";
            this.uploadFilePCAndExecuteonlytxtToolStripMenuItem.Click += new System.EventHandler(this.uploadFilePCAndExecuteonlytxtToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(285, 6);
            // 
            // menIOBoard
            // 
            this.menIOBoard.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menCmd25_OPT1,
            this.menCmd25_OPT2});
            this.menIOBoard.Enabled = false;
            this.menIOBoard.Name = "menIOBoard";
            this.menIOBoard.Size = new System.Drawing.Size(288, 22);
            this.menIOBoard.Text = "IO-Board";
            // 
            // menCmd25_OPT1
            // 
            this.menCmd25_OPT1.Enabled = false;
            this.menCmd25_OPT1.Name = "menCmd25_OPT1";
            this.menCmd25_OPT1.Size = new System.Drawing.Size(231, 22);
            this.menCmd25_OPT1.Text = "CMD25 - Copy fw to IO OPT1 ";
            this.menCmd25_OPT1.Click += new System.EventHandler(this.menCmd25_OPT1_Click);
            // 
            // menCmd25_OPT2
            // 
            this.menCmd25_OPT2.Enabled = false;
            this.menCmd25_OPT2.Name = "menCmd25_OPT2";
            this.menCmd25_OPT2.Size = new System.Drawing.Size(231, 22);
            this.menCmd25_OPT2.Text = "CMD15 - Copy fw to IO OPT2";
            this.menCmd25_OPT2.Click += new System.EventHandler(this.menCmd25_OPT2_Click);
            // 
            // tsPSD
            // 
            this.tsPSD.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tsPSD.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblULspeedPSD,
            this.lblDLspeedPSD,
            this.lblRefreshInfo});
            this.tsPSD.Location = new System.Drawing.Point(0, 487);
            this.tsPSD.Name = "tsPSD";
            this.tsPSD.Size = new System.Drawing.Size(500, 25);
            this.tsPSD.TabIndex = 3;
            this.tsPSD.Text = "toolStrip1";
            // 
            // lblULspeedPSD
            // 
            this.lblULspeedPSD.Name = "lblULspeedPSD";
            this.lblULspeedPSD.Size = new System.Drawing.Size(17, 22);
            this.lblULspeedPSD.Text = "--";
            // 
            // lblDLspeedPSD
            // 
            this.lblDLspeedPSD.Name = "lblDLspeedPSD";
            this.lblDLspeedPSD.Size = new System.Drawing.Size(17, 22);
            this.lblDLspeedPSD.Text = "--";
            // 
            // lblRefreshInfo
            // 
            this.lblRefreshInfo.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblRefreshInfo.Name = "lblRefreshInfo";
            this.lblRefreshInfo.Size = new System.Drawing.Size(17, 22);
            this.lblRefreshInfo.Text = "--";
            // 
            // tsTopPSD
            // 
            this.tsTopPSD.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsTopPSD.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnRefreshPSD,
            this.lblWorkFolder,
            this.lblRightSide,
            this.lblOrderCode});
            this.tsTopPSD.Location = new System.Drawing.Point(0, 0);
            this.tsTopPSD.Name = "tsTopPSD";
            this.tsTopPSD.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsTopPSD.Size = new System.Drawing.Size(500, 27);
            this.tsTopPSD.TabIndex = 0;
            this.tsTopPSD.Text = "toolStrip2";
            // 
            // btnRefreshPSD
            // 
            this.btnRefreshPSD.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnRefreshPSD.Image = global::LormeVel.Properties.Resources.ico00017;
            this.btnRefreshPSD.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRefreshPSD.Name = "btnRefreshPSD";
            this.btnRefreshPSD.Size = new System.Drawing.Size(24, 24);
            this.btnRefreshPSD.Text = "Refresh";
            this.btnRefreshPSD.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // lblWorkFolder
            // 
            this.lblWorkFolder.Name = "lblWorkFolder";
            this.lblWorkFolder.Size = new System.Drawing.Size(108, 24);
            this.lblWorkFolder.Text = "<- Click to Refresh ";
            // 
            // lblRightSide
            // 
            this.lblRightSide.Name = "lblRightSide";
            this.lblRightSide.Size = new System.Drawing.Size(0, 24);
            // 
            // lblOrderCode
            // 
            this.lblOrderCode.Name = "lblOrderCode";
            this.lblOrderCode.Size = new System.Drawing.Size(0, 24);
            // 
            // tsBottom
            // 
            this.tsBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tsBottom.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsBottom.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.lblSTATUS,
            this.pbProgress,
            this.lblIpAdr});
            this.tsBottom.Location = new System.Drawing.Point(0, 576);
            this.tsBottom.Name = "tsBottom";
            this.tsBottom.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsBottom.Size = new System.Drawing.Size(986, 25);
            this.tsBottom.TabIndex = 13;
            this.tsBottom.Text = "toolStrip3";
            // 
            // btnClose
            // 
            this.btnClose.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(23, 22);
            this.btnClose.Text = "toolStripButton1";
            // 
            // lblSTATUS
            // 
            this.lblSTATUS.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.lblSTATUS.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSTATUS.Name = "lblSTATUS";
            this.lblSTATUS.Size = new System.Drawing.Size(17, 22);
            this.lblSTATUS.Text = "--";
            // 
            // pbProgress
            // 
            this.pbProgress.Name = "pbProgress";
            this.pbProgress.Size = new System.Drawing.Size(100, 22);
            this.pbProgress.Visible = false;
            // 
            // lblIpAdr
            // 
            this.lblIpAdr.Name = "lblIpAdr";
            this.lblIpAdr.Size = new System.Drawing.Size(40, 22);
            this.lblIpAdr.Text = "0.0.0.0";
            // 
            // cmPC
            // 
            this.cmPC.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmPC.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.downloadFilePSDToolStripMenuItem,
            this.calcFileCRCToolStripMenuItem,
            this.toolStripMenuItem2,
            this.deletePCFileToolStripMenuItem});
            this.cmPC.Name = "cmPC";
            this.cmPC.Size = new System.Drawing.Size(188, 76);
            // 
            // downloadFilePSDToolStripMenuItem
            // 
            this.downloadFilePSDToolStripMenuItem.Name = "downloadFilePSDToolStripMenuItem";
            this.downloadFilePSDToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.downloadFilePSDToolStripMenuItem.Text = "Download file -> PSD";
            this.downloadFilePSDToolStripMenuItem.Click += new System.EventHandler(this.downloadFilePSDToolStripMenuItem_Click);
            // 
            // calcFileCRCToolStripMenuItem
            // 
            this.calcFileCRCToolStripMenuItem.Name = "calcFileCRCToolStripMenuItem";
            this.calcFileCRCToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.calcFileCRCToolStripMenuItem.Text = "Calc file CRC";
            this.calcFileCRCToolStripMenuItem.Click += new System.EventHandler(this.calcFileCRCToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(184, 6);
            // 
            // deletePCFileToolStripMenuItem
            // 
            this.deletePCFileToolStripMenuItem.Name = "deletePCFileToolStripMenuItem";
            this.deletePCFileToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.deletePCFileToolStripMenuItem.Text = "Delete PC - File";
            this.deletePCFileToolStripMenuItem.Click += new System.EventHandler(this.deletePCFileToolStripMenuItem_Click);
            // 
            // sysTimer
            // 
            this.sysTimer.Tick += new System.EventHandler(this.sysTimer_Tick);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(285, 6);
            // 
            // bootloaderToolStripMenuItem
            // 
            this.bootloaderToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menCopyBootToNOR});
            this.bootloaderToolStripMenuItem.Name = "bootloaderToolStripMenuItem";
            this.bootloaderToolStripMenuItem.Size = new System.Drawing.Size(288, 22);
            this.bootloaderToolStripMenuItem.Text = "Bootloader";
            // 
            // menCopyBootToNOR
            // 
            this.menCopyBootToNOR.Enabled = false;
            this.menCopyBootToNOR.Name = "menCopyBootToNOR";
            this.menCopyBootToNOR.Size = new System.Drawing.Size(192, 22);
            this.menCopyBootToNOR.Text = "Copy boot.bin to NOR";
            this.menCopyBootToNOR.Click += new System.EventHandler(this.menCopyBootToNOR_Click);
            // 
            // frmFileCommander
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.ClientSize = new System.Drawing.Size(986, 601);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.tsBottom);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmFileCommander";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmDL3";
            this.Load += new System.EventHandler(this.frmDL3_Load);
            this.pnlTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tsTopPC.ResumeLayout(false);
            this.tsTopPC.PerformLayout();
            this.cmFile.ResumeLayout(false);
            this.tsPSD.ResumeLayout(false);
            this.tsPSD.PerformLayout();
            this.tsTopPSD.ResumeLayout(false);
            this.tsTopPSD.PerformLayout();
            this.tsBottom.ResumeLayout(false);
            this.tsBottom.PerformLayout();
            this.cmPC.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.TreeView tvPSD;
        public System.Windows.Forms.ListBox lbLOG;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.SplitContainer splitContainer1;
        public System.Windows.Forms.ListView lvLeft;
        public System.Windows.Forms.ListView lvRight;
        private System.Windows.Forms.ColumnHeader colFileName;
        private System.Windows.Forms.ColumnHeader colFileSize;
        private System.Windows.Forms.ColumnHeader colRem;
        public System.Windows.Forms.ToolStrip tsBottom;
        private System.Windows.Forms.ToolStripButton btnClose;
        public System.Windows.Forms.ToolStripLabel lblWorkFolder;
        public System.Windows.Forms.ContextMenuStrip cmFile;
        private System.Windows.Forms.ToolStripMenuItem deleteFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uploadFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.ColumnHeader colSize;
        private System.Windows.Forms.ColumnHeader colDate;
        private System.Windows.Forms.ColumnHeader colAttr;
        public System.Windows.Forms.ToolStripButton btnSelectFolder;
        private System.Windows.Forms.ContextMenuStrip cmPC;
        private System.Windows.Forms.ToolStripMenuItem deletePCFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem downloadFilePSDToolStripMenuItem;
        public System.Windows.Forms.ToolStripButton btnRefreshPSD;
        private System.Windows.Forms.ToolStripMenuItem calcFileCRCToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        public System.Windows.Forms.ToolStripButton btnRefreshPC;
        private System.Windows.Forms.ToolStripMenuItem uploadFilePCAndExecuteonlytxtToolStripMenuItem;
        private System.Windows.Forms.ToolStripLabel lblSTATUS;
        private System.Windows.Forms.Timer sysTimer;
        private System.Windows.Forms.ToolStripProgressBar pbProgress;
        public System.Windows.Forms.ToolStripLabel lblLeftSide;
        public System.Windows.Forms.ToolStrip tsTopPC;
        public System.Windows.Forms.ToolStrip tsTopPSD;
        public System.Windows.Forms.ToolStripLabel lblRightSide;
        private System.Windows.Forms.ToolStripLabel lblIpAdr;
        public System.Windows.Forms.ToolStripLabel lblOrderCode;
        private System.Windows.Forms.ToolStrip tsPC;
        private System.Windows.Forms.ToolStrip tsPSD;
        public System.Windows.Forms.ToolStripLabel lblULspeedPSD;
        public System.Windows.Forms.ToolStripLabel lblDLspeedPSD;
        public System.Windows.Forms.ToolStripLabel lblRefreshInfo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        public System.Windows.Forms.ToolStripMenuItem menIOBoard;
        public System.Windows.Forms.ToolStripMenuItem menCmd25_OPT1;
        public System.Windows.Forms.ToolStripMenuItem menCmd25_OPT2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem bootloaderToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem menCopyBootToNOR;
    }
}
