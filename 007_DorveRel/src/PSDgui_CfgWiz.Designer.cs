namespace DorveRel
{
    partial class PSDgui_CfgWiz
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PSDgui_CfgWiz));
            this.tsDevice = new System.Windows.Forms.ToolStrip();
            this.btnUpload = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnDownload = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnUserUnit_Wizard = new System.Windows.Forms.ToolStripButton();
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.wizTimer = new System.Windows.Forms.Timer(this.components);
            this.scWizard = new System.Windows.Forms.SplitContainer();
            this.tvNavigator = new System.Windows.Forms.TreeView();
            this.tsNavigator = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.pnlWizBase = new System.Windows.Forms.Panel();
            this.scWizard2 = new System.Windows.Forms.SplitContainer();
            this.theBmpLeft = new System.Windows.Forms.PictureBox();
            this.theWizGrid = new DorveRel.PSDgui_CfgGrid();
            this.tsGrid = new System.Windows.Forms.ToolStrip();
            this.btnExpandAll = new System.Windows.Forms.ToolStripButton();
            this.btnCollapseAll = new System.Windows.Forms.ToolStripButton();
            this.btnCopyClipboard = new System.Windows.Forms.ToolStripButton();
            this.tsBottom = new System.Windows.Forms.ToolStrip();
            this.btnHelp = new System.Windows.Forms.ToolStripButton();
            this.btnDownload2 = new System.Windows.Forms.ToolStripButton();
            this.btnNext = new System.Windows.Forms.ToolStripButton();
            this.btnBack = new System.Windows.Forms.ToolStripButton();
            this.tsDevice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scWizard)).BeginInit();
            this.scWizard.Panel1.SuspendLayout();
            this.scWizard.Panel2.SuspendLayout();
            this.scWizard.SuspendLayout();
            this.tsNavigator.SuspendLayout();
            this.pnlWizBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scWizard2)).BeginInit();
            this.scWizard2.Panel1.SuspendLayout();
            this.scWizard2.Panel2.SuspendLayout();
            this.scWizard2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theBmpLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theWizGrid)).BeginInit();
            this.tsGrid.SuspendLayout();
            this.tsBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsDevice
            // 
            this.tsDevice.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsDevice.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnUpload,
            this.toolStripSeparator1,
            this.btnDownload,
            this.toolStripSeparator2,
            this.btnUserUnit_Wizard});
            this.tsDevice.Location = new System.Drawing.Point(13, 0);
            this.tsDevice.Name = "tsDevice";
            this.tsDevice.Size = new System.Drawing.Size(1019, 27);
            this.tsDevice.TabIndex = 1;
            this.tsDevice.Text = "toolStrip1";
            // 
            // btnUpload
            // 
            this.btnUpload.Image = global::DorveRel.Properties.Resources.Upload1;
            this.btnUpload.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new System.Drawing.Size(149, 24);
            this.btnUpload.Text = "Upload from PSD";
            this.btnUpload.ToolTipText = "Upload configuration from PSD";
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.AutoSize = false;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(10, 25);
            // 
            // btnDownload
            // 
            this.btnDownload.Image = global::DorveRel.Properties.Resources.Download1;
            this.btnDownload.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(151, 24);
            this.btnDownload.Text = "Download to PSD";
            this.btnDownload.ToolTipText = "Download configurations to PSD";
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 27);
            // 
            // btnUserUnit_Wizard
            // 
            this.btnUserUnit_Wizard.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnUserUnit_Wizard.Image = ((System.Drawing.Image)(resources.GetObject("btnUserUnit_Wizard.Image")));
            this.btnUserUnit_Wizard.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUserUnit_Wizard.Name = "btnUserUnit_Wizard";
            this.btnUserUnit_Wizard.Size = new System.Drawing.Size(71, 24);
            this.btnUserUnit_Wizard.Text = "Unit: incr";
            this.btnUserUnit_Wizard.ToolTipText = "Switch between UserUnit / Incr";
            this.btnUserUnit_Wizard.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnUserUnit_Wizard_MouseDown);
            // 
            // imgList
            // 
            this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
            this.imgList.TransparentColor = System.Drawing.Color.Transparent;
            this.imgList.Images.SetKeyName(0, "arrowbLeft.gif");
            this.imgList.Images.SetKeyName(1, "arrowbRight.gif");
            this.imgList.Images.SetKeyName(2, "checked");
            this.imgList.Images.SetKeyName(3, "done.gif");
            this.imgList.Images.SetKeyName(4, "down.gif");
            this.imgList.Images.SetKeyName(5, "ledAqua.gif");
            this.imgList.Images.SetKeyName(6, "ledbAqua.gif");
            this.imgList.Images.SetKeyName(7, "ledbBlue.gif");
            this.imgList.Images.SetKeyName(8, "ledbGreen.gif");
            this.imgList.Images.SetKeyName(9, "ledBlue.gif");
            this.imgList.Images.SetKeyName(10, "ledbRed.gif");
            this.imgList.Images.SetKeyName(11, "ledbYellow.gif");
            this.imgList.Images.SetKeyName(12, "ledGray.gif");
            this.imgList.Images.SetKeyName(13, "ledGreen.gif");
            this.imgList.Images.SetKeyName(14, "ledOrange.gif");
            this.imgList.Images.SetKeyName(15, "ledPurple.gif");
            this.imgList.Images.SetKeyName(16, "ledRed.gif");
            this.imgList.Images.SetKeyName(17, "ledYellow.gif");
            this.imgList.Images.SetKeyName(18, "left.gif");
            this.imgList.Images.SetKeyName(19, "new.gif");
            this.imgList.Images.SetKeyName(20, "no.gif");
            this.imgList.Images.SetKeyName(21, "plus.gif");
            this.imgList.Images.SetKeyName(22, "right.gif");
            this.imgList.Images.SetKeyName(23, "todo");
            this.imgList.Images.SetKeyName(24, "unchecked");
            this.imgList.Images.SetKeyName(25, "up");
            this.imgList.Images.SetKeyName(26, "yes");
            this.imgList.Images.SetKeyName(27, "pinned");
            this.imgList.Images.SetKeyName(28, "unpinned");
            // 
            // wizTimer
            // 
            this.wizTimer.Tick += new System.EventHandler(this.wizTimer_Tick);
            // 
            // scWizard
            // 
            this.scWizard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scWizard.Location = new System.Drawing.Point(13, 27);
            this.scWizard.Margin = new System.Windows.Forms.Padding(4);
            this.scWizard.Name = "scWizard";
            // 
            // scWizard.Panel1
            // 
            this.scWizard.Panel1.Controls.Add(this.tvNavigator);
            this.scWizard.Panel1.Controls.Add(this.tsNavigator);
            this.scWizard.Panel1MinSize = 10;
            // 
            // scWizard.Panel2
            // 
            this.scWizard.Panel2.Controls.Add(this.pnlWizBase);
            this.scWizard.Size = new System.Drawing.Size(1019, 551);
            this.scWizard.SplitterDistance = 201;
            this.scWizard.SplitterIncrement = 2;
            this.scWizard.SplitterWidth = 5;
            this.scWizard.TabIndex = 10;
            // 
            // tvNavigator
            // 
            this.tvNavigator.BackColor = System.Drawing.Color.White;
            this.tvNavigator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvNavigator.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tvNavigator.FullRowSelect = true;
            this.tvNavigator.HideSelection = false;
            this.tvNavigator.Location = new System.Drawing.Point(0, 25);
            this.tvNavigator.Margin = new System.Windows.Forms.Padding(4);
            this.tvNavigator.Name = "tvNavigator";
            this.tvNavigator.Size = new System.Drawing.Size(201, 526);
            this.tvNavigator.TabIndex = 12;
            this.tvNavigator.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvNavigator_AfterSelect);
            this.tvNavigator.MouseEnter += new System.EventHandler(this.tvNavigator_MouseEnter);
            // 
            // tsNavigator
            // 
            this.tsNavigator.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsNavigator.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1});
            this.tsNavigator.Location = new System.Drawing.Point(0, 0);
            this.tsNavigator.Name = "tsNavigator";
            this.tsNavigator.Size = new System.Drawing.Size(201, 25);
            this.tsNavigator.TabIndex = 11;
            this.tsNavigator.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(75, 22);
            this.toolStripLabel1.Text = "Navigator";
            // 
            // pnlWizBase
            // 
            this.pnlWizBase.AutoScroll = true;
            this.pnlWizBase.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlWizBase.BackColor = System.Drawing.SystemColors.Control;
            this.pnlWizBase.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlWizBase.Controls.Add(this.scWizard2);
            this.pnlWizBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWizBase.Location = new System.Drawing.Point(0, 0);
            this.pnlWizBase.Margin = new System.Windows.Forms.Padding(4);
            this.pnlWizBase.Name = "pnlWizBase";
            this.pnlWizBase.Size = new System.Drawing.Size(813, 551);
            this.pnlWizBase.TabIndex = 8;
            // 
            // scWizard2
            // 
            this.scWizard2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scWizard2.Location = new System.Drawing.Point(0, 0);
            this.scWizard2.Margin = new System.Windows.Forms.Padding(4);
            this.scWizard2.Name = "scWizard2";
            // 
            // scWizard2.Panel1
            // 
            this.scWizard2.Panel1.Controls.Add(this.theBmpLeft);
            // 
            // scWizard2.Panel2
            // 
            this.scWizard2.Panel2.Controls.Add(this.theWizGrid);
            this.scWizard2.Panel2.Controls.Add(this.tsGrid);
            this.scWizard2.Size = new System.Drawing.Size(811, 549);
            this.scWizard2.SplitterDistance = 196;
            this.scWizard2.SplitterIncrement = 2;
            this.scWizard2.SplitterWidth = 5;
            this.scWizard2.TabIndex = 0;
            // 
            // theBmpLeft
            // 
            this.theBmpLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.theBmpLeft.Location = new System.Drawing.Point(0, 0);
            this.theBmpLeft.Margin = new System.Windows.Forms.Padding(4);
            this.theBmpLeft.Name = "theBmpLeft";
            this.theBmpLeft.Padding = new System.Windows.Forms.Padding(5);
            this.theBmpLeft.Size = new System.Drawing.Size(196, 549);
            this.theBmpLeft.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.theBmpLeft.TabIndex = 0;
            this.theBmpLeft.TabStop = false;
            // 
            // theWizGrid
            // 
            this.theWizGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.theWizGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.theWizGrid.FormBackColor = System.Drawing.Color.Empty;
            this.theWizGrid.ImeMode = System.Windows.Forms.ImeMode.On;
            this.theWizGrid.Location = new System.Drawing.Point(0, 27);
            this.theWizGrid.Margin = new System.Windows.Forms.Padding(4);
            this.theWizGrid.Name = "theWizGrid";
            this.theWizGrid.Opacity = 0;
            this.theWizGrid.Size = new System.Drawing.Size(610, 522);
            this.theWizGrid.TabIndex = 0;
            this.theWizGrid.Text = "psDgui_CfgGrid1";
            this.theWizGrid.MouseEnter += new System.EventHandler(this.theWizGrid_MouseEnter);
            this.theWizGrid.MouseLeave += new System.EventHandler(this.theWizGrid_MouseLeave);
            // 
            // tsGrid
            // 
            this.tsGrid.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnExpandAll,
            this.btnCollapseAll,
            this.btnCopyClipboard});
            this.tsGrid.Location = new System.Drawing.Point(0, 0);
            this.tsGrid.Name = "tsGrid";
            this.tsGrid.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsGrid.Size = new System.Drawing.Size(610, 27);
            this.tsGrid.TabIndex = 1;
            this.tsGrid.Text = "toolStrip1";
            // 
            // btnExpandAll
            // 
            this.btnExpandAll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(185)))), ((int)(((byte)(29)))));
            this.btnExpandAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnExpandAll.Image = ((System.Drawing.Image)(resources.GetObject("btnExpandAll.Image")));
            this.btnExpandAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExpandAll.Margin = new System.Windows.Forms.Padding(2, 1, 2, 2);
            this.btnExpandAll.Name = "btnExpandAll";
            this.btnExpandAll.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.btnExpandAll.Size = new System.Drawing.Size(29, 24);
            this.btnExpandAll.Text = "E";
            this.btnExpandAll.ToolTipText = "Expand all categories";
            this.btnExpandAll.Click += new System.EventHandler(this.btnExpandAll_Click);
            // 
            // btnCollapseAll
            // 
            this.btnCollapseAll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(185)))), ((int)(((byte)(29)))));
            this.btnCollapseAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnCollapseAll.Image = ((System.Drawing.Image)(resources.GetObject("btnCollapseAll.Image")));
            this.btnCollapseAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCollapseAll.Margin = new System.Windows.Forms.Padding(2, 1, 2, 2);
            this.btnCollapseAll.Name = "btnCollapseAll";
            this.btnCollapseAll.Size = new System.Drawing.Size(29, 24);
            this.btnCollapseAll.Text = "C";
            this.btnCollapseAll.ToolTipText = "Collapse all categories";
            this.btnCollapseAll.Click += new System.EventHandler(this.btnCollapseAll_Click);
            // 
            // btnCopyClipboard
            // 
            this.btnCopyClipboard.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCopyClipboard.Image = global::DorveRel.Properties.Resources.CopyClip;
            this.btnCopyClipboard.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCopyClipboard.Margin = new System.Windows.Forms.Padding(2, 1, 2, 2);
            this.btnCopyClipboard.Name = "btnCopyClipboard";
            this.btnCopyClipboard.Size = new System.Drawing.Size(29, 24);
            this.btnCopyClipboard.Text = "toolStripButton1";
            this.btnCopyClipboard.ToolTipText = "Copy content to clipboard";
            this.btnCopyClipboard.Click += new System.EventHandler(this.btnCopyClipboard_Click);
            // 
            // tsBottom
            // 
            this.tsBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tsBottom.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.tsBottom.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsBottom.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnHelp,
            this.btnDownload2,
            this.btnNext,
            this.btnBack});
            this.tsBottom.Location = new System.Drawing.Point(13, 578);
            this.tsBottom.Name = "tsBottom";
            this.tsBottom.Size = new System.Drawing.Size(1019, 35);
            this.tsBottom.TabIndex = 11;
            this.tsBottom.Text = "toolStrip1";
            // 
            // btnHelp
            // 
            this.btnHelp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnHelp.Image = ((System.Drawing.Image)(resources.GetObject("btnHelp.Image")));
            this.btnHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.btnHelp.Size = new System.Drawing.Size(30, 32);
            this.btnHelp.Text = "?";
            this.btnHelp.ToolTipText = "Help";
            this.btnHelp.Visible = false;
            // 
            // btnDownload2
            // 
            this.btnDownload2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnDownload2.Image = global::DorveRel.Properties.Resources.Download1;
            this.btnDownload2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDownload2.Name = "btnDownload2";
            this.btnDownload2.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.btnDownload2.Size = new System.Drawing.Size(201, 32);
            this.btnDownload2.Text = "Download to PSD";
            this.btnDownload2.Visible = false;
            this.btnDownload2.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // btnNext
            // 
            this.btnNext.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnNext.Image = global::DorveRel.Properties.Resources.arrowbRight;
            this.btnNext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNext.Name = "btnNext";
            this.btnNext.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.btnNext.Size = new System.Drawing.Size(87, 32);
            this.btnNext.Text = "Next";
            this.btnNext.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnWizNext_MouseDown);
            // 
            // btnBack
            // 
            this.btnBack.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnBack.Image = global::DorveRel.Properties.Resources.arrowbleft;
            this.btnBack.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(76, 32);
            this.btnBack.Text = "Back";
            this.btnBack.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnWizBack_MouseDown);
            // 
            // PSDgui_CfgWiz
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Controls.Add(this.scWizard);
            this.Controls.Add(this.tsDevice);
            this.Controls.Add(this.tsBottom);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "PSDgui_CfgWiz";
            this.Padding = new System.Windows.Forms.Padding(13, 0, 0, 0);
            this.Size = new System.Drawing.Size(1032, 613);
            this.Load += new System.EventHandler(this.PSDCfgWiz_Load);
            this.tsDevice.ResumeLayout(false);
            this.tsDevice.PerformLayout();
            this.scWizard.Panel1.ResumeLayout(false);
            this.scWizard.Panel1.PerformLayout();
            this.scWizard.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scWizard)).EndInit();
            this.scWizard.ResumeLayout(false);
            this.tsNavigator.ResumeLayout(false);
            this.tsNavigator.PerformLayout();
            this.pnlWizBase.ResumeLayout(false);
            this.scWizard2.Panel1.ResumeLayout(false);
            this.scWizard2.Panel2.ResumeLayout(false);
            this.scWizard2.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scWizard2)).EndInit();
            this.scWizard2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theBmpLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theWizGrid)).EndInit();
            this.tsGrid.ResumeLayout(false);
            this.tsGrid.PerformLayout();
            this.tsBottom.ResumeLayout(false);
            this.tsBottom.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip tsDevice;
        private System.Windows.Forms.Timer wizTimer;
        private System.Windows.Forms.ToolStripButton btnUpload;
        private System.Windows.Forms.ToolStripButton btnDownload;
        public System.Windows.Forms.ImageList imgList;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.SplitContainer scWizard;
        private System.Windows.Forms.TreeView tvNavigator;
        private System.Windows.Forms.ToolStrip tsNavigator;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.Panel pnlWizBase;
        private System.Windows.Forms.SplitContainer scWizard2;
        private System.Windows.Forms.PictureBox theBmpLeft;
        private PSDgui_CfgGrid theWizGrid;
        private System.Windows.Forms.ToolStrip tsBottom;
        private System.Windows.Forms.ToolStripButton btnBack;
        private System.Windows.Forms.ToolStripButton btnNext;
        private System.Windows.Forms.ToolStripButton btnHelp;
        public System.Windows.Forms.ToolStripButton btnDownload2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton btnUserUnit_Wizard;
        private System.Windows.Forms.ToolStrip tsGrid;
        private System.Windows.Forms.ToolStripButton btnExpandAll;
        private System.Windows.Forms.ToolStripButton btnCollapseAll;
        private System.Windows.Forms.ToolStripButton btnCopyClipboard;
    }
}
