namespace DorveRel
{
    partial class PSDgui_FB_CANopen_MappingWizard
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("");
            this.tsTop = new System.Windows.Forms.ToolStrip();
            this.btnUpload = new System.Windows.Forms.ToolStripButton();
            this.btnDownload = new System.Windows.Forms.ToolStripButton();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.menResetMappingToDefault = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.menONL_DeleteMapping = new System.Windows.Forms.ToolStripMenuItem();
            this.tsBottom = new System.Windows.Forms.ToolStrip();
            this.btnAcceptMapping = new System.Windows.Forms.ToolStripButton();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lblOpMode = new System.Windows.Forms.Label();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.cmMapping = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menImportMapping = new System.Windows.Forms.ToolStripMenuItem();
            this.menExportMapping = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.menClearMapping = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tsRxBottom = new System.Windows.Forms.ToolStrip();
            this.btnRxDelete = new System.Windows.Forms.ToolStripButton();
            this.lvRPDO = new System.Windows.Forms.ListView();
            this.colNo = new System.Windows.Forms.ColumnHeader();
            this.colRPDO = new System.Windows.Forms.ColumnHeader();
            this.tsRPDO = new System.Windows.Forms.ToolStrip();
            this.lblRPDO = new System.Windows.Forms.ToolStripLabel();
            this.pBarRPDO = new System.Windows.Forms.ToolStripProgressBar();
            this.btnTxDelete = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.lvTPDO = new System.Windows.Forms.ListView();
            this.colNoTPDO = new System.Windows.Forms.ColumnHeader();
            this.colTPDO = new System.Windows.Forms.ColumnHeader();
            this.tsTPDO = new System.Windows.Forms.ToolStrip();
            this.lblTPDO = new System.Windows.Forms.ToolStripLabel();
            this.pBarTPDO = new System.Windows.Forms.ToolStripProgressBar();
            this.tsTop.SuspendLayout();
            this.tsBottom.SuspendLayout();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.cmMapping.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tsRxBottom.SuspendLayout();
            this.tsRPDO.SuspendLayout();
            this.btnTxDelete.SuspendLayout();
            this.tsTPDO.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsTop
            // 
            this.tsTop.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsTop.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnUpload,
            this.btnDownload,
            this.toolStripDropDownButton1});
            this.tsTop.Location = new System.Drawing.Point(0, 0);
            this.tsTop.Name = "tsTop";
            this.tsTop.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsTop.Size = new System.Drawing.Size(1268, 33);
            this.tsTop.TabIndex = 0;
            this.tsTop.Text = "toolStrip1";
            this.tsTop.Visible = false;
            // 
            // btnUpload
            // 
            this.btnUpload.Image = global::DorveRel.Properties.Resources.Upload1;
            this.btnUpload.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new System.Drawing.Size(146, 30);
            this.btnUpload.Text = "Upload Mapping";
            this.btnUpload.Visible = false;
            // 
            // btnDownload
            // 
            this.btnDownload.Image = global::DorveRel.Properties.Resources.Download1;
            this.btnDownload.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(166, 30);
            this.btnDownload.Text = "Download Mapping";
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menResetMappingToDefault,
            this.toolStripMenuItem1,
            this.menONL_DeleteMapping});
            this.toolStripDropDownButton1.Image = global::DorveRel.Properties.Resources.Tools2;
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(34, 30);
            this.toolStripDropDownButton1.Text = "toolStripDropDownButton1";
            // 
            // menResetMappingToDefault
            // 
            this.menResetMappingToDefault.Name = "menResetMappingToDefault";
            this.menResetMappingToDefault.Size = new System.Drawing.Size(387, 26);
            this.menResetMappingToDefault.Text = "Reset Mapping to default";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(384, 6);
            // 
            // menONL_DeleteMapping
            // 
            this.menONL_DeleteMapping.Name = "menONL_DeleteMapping";
            this.menONL_DeleteMapping.Size = new System.Drawing.Size(387, 26);
            this.menONL_DeleteMapping.Text = "Online: Delete mapping n device (temporay)";
            // 
            // tsBottom
            // 
            this.tsBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tsBottom.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsBottom.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAcceptMapping});
            this.tsBottom.Location = new System.Drawing.Point(0, 742);
            this.tsBottom.Name = "tsBottom";
            this.tsBottom.Size = new System.Drawing.Size(1268, 31);
            this.tsBottom.TabIndex = 1;
            this.tsBottom.Text = "toolStrip2";
            // 
            // btnAcceptMapping
            // 
            this.btnAcceptMapping.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnAcceptMapping.Image = global::DorveRel.Properties.Resources.choiceyes;
            this.btnAcceptMapping.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAcceptMapping.Name = "btnAcceptMapping";
            this.btnAcceptMapping.Size = new System.Drawing.Size(170, 28);
            this.btnAcceptMapping.Text = "Accept this mapping";
            this.btnAcceptMapping.Click += new System.EventHandler(this.btnAcceptMapping_Click);
            // 
            // pnlTop
            // 
            this.pnlTop.AccessibleRole = System.Windows.Forms.AccessibleRole.MenuBar;
            this.pnlTop.CausesValidation = false;
            this.pnlTop.Controls.Add(this.lblOpMode);
            this.pnlTop.Controls.Add(this.picLogo);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Margin = new System.Windows.Forms.Padding(4);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(1268, 102);
            this.pnlTop.TabIndex = 2;
            // 
            // lblOpMode
            // 
            this.lblOpMode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOpMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOpMode.Location = new System.Drawing.Point(195, 36);
            this.lblOpMode.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblOpMode.Name = "lblOpMode";
            this.lblOpMode.Size = new System.Drawing.Size(1057, 31);
            this.lblOpMode.TabIndex = 1;
            this.lblOpMode.Text = "----";
            this.lblOpMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // picLogo
            // 
            this.picLogo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.picLogo.ContextMenuStrip = this.cmMapping;
            this.picLogo.Location = new System.Drawing.Point(16, 15);
            this.picLogo.Margin = new System.Windows.Forms.Padding(4);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(171, 71);
            this.picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picLogo.TabIndex = 0;
            this.picLogo.TabStop = false;
            // 
            // cmMapping
            // 
            this.cmMapping.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmMapping.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cmMapping.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menImportMapping,
            this.menExportMapping,
            this.toolStripMenuItem2,
            this.menClearMapping});
            this.cmMapping.Name = "cmMapping";
            this.cmMapping.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.cmMapping.Size = new System.Drawing.Size(192, 88);
            // 
            // menImportMapping
            // 
            this.menImportMapping.Image = global::DorveRel.Properties.Resources.Load;
            this.menImportMapping.Name = "menImportMapping";
            this.menImportMapping.Size = new System.Drawing.Size(191, 26);
            this.menImportMapping.Text = "Import Mapping";
            this.menImportMapping.Click += new System.EventHandler(this.menImportMapping_Click);
            // 
            // menExportMapping
            // 
            this.menExportMapping.Image = global::DorveRel.Properties.Resources.save;
            this.menExportMapping.Name = "menExportMapping";
            this.menExportMapping.Size = new System.Drawing.Size(191, 26);
            this.menExportMapping.Text = "Export Mapping";
            this.menExportMapping.Click += new System.EventHandler(this.menExportMapping_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(188, 6);
            // 
            // menClearMapping
            // 
            this.menClearMapping.Image = global::DorveRel.Properties.Resources.choiceno;
            this.menClearMapping.Name = "menClearMapping";
            this.menClearMapping.Size = new System.Drawing.Size(191, 26);
            this.menClearMapping.Text = "Clear Mapping";
            this.menClearMapping.Click += new System.EventHandler(this.menClearMapping_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 102);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(4);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tsRxBottom);
            this.splitContainer1.Panel1.Controls.Add(this.lvRPDO);
            this.splitContainer1.Panel1.Controls.Add(this.tsRPDO);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.btnTxDelete);
            this.splitContainer1.Panel2.Controls.Add(this.lvTPDO);
            this.splitContainer1.Panel2.Controls.Add(this.tsTPDO);
            this.splitContainer1.Size = new System.Drawing.Size(1268, 640);
            this.splitContainer1.SplitterDistance = 625;
            this.splitContainer1.SplitterWidth = 5;
            this.splitContainer1.TabIndex = 3;
            // 
            // tsRxBottom
            // 
            this.tsRxBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tsRxBottom.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsRxBottom.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnRxDelete});
            this.tsRxBottom.Location = new System.Drawing.Point(0, 609);
            this.tsRxBottom.Name = "tsRxBottom";
            this.tsRxBottom.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsRxBottom.Size = new System.Drawing.Size(625, 31);
            this.tsRxBottom.TabIndex = 3;
            this.tsRxBottom.Text = "toolStrip1";
            // 
            // btnRxDelete
            // 
            this.btnRxDelete.Image = global::DorveRel.Properties.Resources.close;
            this.btnRxDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRxDelete.Name = "btnRxDelete";
            this.btnRxDelete.Size = new System.Drawing.Size(29, 24);
            this.btnRxDelete.Visible = false;
            // 
            // lvRPDO
            // 
            this.lvRPDO.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.lvRPDO.AllowColumnReorder = true;
            this.lvRPDO.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colNo,
            this.colRPDO});
            this.lvRPDO.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvRPDO.FullRowSelect = true;
            this.lvRPDO.GridLines = true;
            this.lvRPDO.HideSelection = false;
            this.lvRPDO.Location = new System.Drawing.Point(0, 33);
            this.lvRPDO.Margin = new System.Windows.Forms.Padding(4);
            this.lvRPDO.MultiSelect = false;
            this.lvRPDO.Name = "lvRPDO";
            this.lvRPDO.ShowItemToolTips = true;
            this.lvRPDO.Size = new System.Drawing.Size(625, 607);
            this.lvRPDO.TabIndex = 0;
            this.lvRPDO.UseCompatibleStateImageBehavior = false;
            this.lvRPDO.View = System.Windows.Forms.View.Details;
            this.lvRPDO.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvRPDO_ItemSelectionChanged);
            this.lvRPDO.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lvRPDO_MouseDown);
            // 
            // colNo
            // 
            this.colNo.Text = "No";
            this.colNo.Width = 100;
            // 
            // colRPDO
            // 
            this.colRPDO.Text = "RPDO Mapping";
            this.colRPDO.Width = 300;
            // 
            // tsRPDO
            // 
            this.tsRPDO.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsRPDO.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblRPDO,
            this.pBarRPDO});
            this.tsRPDO.Location = new System.Drawing.Point(0, 0);
            this.tsRPDO.Name = "tsRPDO";
            this.tsRPDO.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsRPDO.Size = new System.Drawing.Size(625, 33);
            this.tsRPDO.TabIndex = 2;
            this.tsRPDO.Text = "toolStrip3";
            // 
            // lblRPDO
            // 
            this.lblRPDO.Name = "lblRPDO";
            this.lblRPDO.Size = new System.Drawing.Size(48, 30);
            this.lblRPDO.Text = "RPDO";
            this.lblRPDO.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblRPDO_MouseDown);
            // 
            // pBarRPDO
            // 
            this.pBarRPDO.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.pBarRPDO.BackColor = System.Drawing.Color.Black;
            this.pBarRPDO.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.pBarRPDO.Name = "pBarRPDO";
            this.pBarRPDO.Size = new System.Drawing.Size(133, 30);
            this.pBarRPDO.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pBarRPDO.Value = 55;
            // 
            // btnTxDelete
            // 
            this.btnTxDelete.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnTxDelete.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.btnTxDelete.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1});
            this.btnTxDelete.Location = new System.Drawing.Point(0, 609);
            this.btnTxDelete.Name = "btnTxDelete";
            this.btnTxDelete.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.btnTxDelete.Size = new System.Drawing.Size(638, 31);
            this.btnTxDelete.TabIndex = 4;
            this.btnTxDelete.Text = "toolStrip1";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = global::DorveRel.Properties.Resources.close;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(29, 24);
            this.toolStripButton1.Visible = false;
            // 
            // lvTPDO
            // 
            this.lvTPDO.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.lvTPDO.AllowColumnReorder = true;
            this.lvTPDO.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colNoTPDO,
            this.colTPDO});
            this.lvTPDO.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvTPDO.FullRowSelect = true;
            this.lvTPDO.GridLines = true;
            this.lvTPDO.HideSelection = false;
            this.lvTPDO.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1});
            this.lvTPDO.Location = new System.Drawing.Point(0, 33);
            this.lvTPDO.Margin = new System.Windows.Forms.Padding(4);
            this.lvTPDO.MultiSelect = false;
            this.lvTPDO.Name = "lvTPDO";
            this.lvTPDO.ShowItemToolTips = true;
            this.lvTPDO.Size = new System.Drawing.Size(638, 607);
            this.lvTPDO.TabIndex = 1;
            this.lvTPDO.UseCompatibleStateImageBehavior = false;
            this.lvTPDO.View = System.Windows.Forms.View.Details;
            this.lvTPDO.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvTPDO_ItemSelectionChanged);
            this.lvTPDO.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lvTPDO_MouseDown);
            // 
            // colNoTPDO
            // 
            this.colNoTPDO.Text = "No";
            this.colNoTPDO.Width = 100;
            // 
            // colTPDO
            // 
            this.colTPDO.Text = "TPDO Mapping";
            this.colTPDO.Width = 300;
            // 
            // tsTPDO
            // 
            this.tsTPDO.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsTPDO.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblTPDO,
            this.pBarTPDO});
            this.tsTPDO.Location = new System.Drawing.Point(0, 0);
            this.tsTPDO.Name = "tsTPDO";
            this.tsTPDO.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsTPDO.Size = new System.Drawing.Size(638, 33);
            this.tsTPDO.TabIndex = 3;
            this.tsTPDO.Text = "toolStrip4";
            // 
            // lblTPDO
            // 
            this.lblTPDO.Name = "lblTPDO";
            this.lblTPDO.Size = new System.Drawing.Size(47, 30);
            this.lblTPDO.Text = "TPDO";
            this.lblTPDO.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblTPDO_MouseDown);
            // 
            // pBarTPDO
            // 
            this.pBarTPDO.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.pBarTPDO.BackColor = System.Drawing.Color.Black;
            this.pBarTPDO.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.pBarTPDO.Name = "pBarTPDO";
            this.pBarTPDO.Size = new System.Drawing.Size(133, 30);
            this.pBarTPDO.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pBarTPDO.Value = 44;
            // 
            // PSDgui_FB_CANopen_MappingWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.ClientSize = new System.Drawing.Size(1268, 773);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.tsBottom);
            this.Controls.Add(this.tsTop);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "PSDgui_FB_CANopen_MappingWizard";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PSDguiFbMappingWizard";
            this.tsTop.ResumeLayout(false);
            this.tsTop.PerformLayout();
            this.tsBottom.ResumeLayout(false);
            this.tsBottom.PerformLayout();
            this.pnlTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.cmMapping.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tsRxBottom.ResumeLayout(false);
            this.tsRxBottom.PerformLayout();
            this.tsRPDO.ResumeLayout(false);
            this.tsRPDO.PerformLayout();
            this.btnTxDelete.ResumeLayout(false);
            this.btnTxDelete.PerformLayout();
            this.tsTPDO.ResumeLayout(false);
            this.tsTPDO.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip tsTop;
        private System.Windows.Forms.ToolStrip tsBottom;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.PictureBox picLogo;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ListView lvRPDO;
        private System.Windows.Forms.ColumnHeader colNo;
        private System.Windows.Forms.ColumnHeader colRPDO;
        private System.Windows.Forms.ListView lvTPDO;
        private System.Windows.Forms.ColumnHeader colNoTPDO;
        private System.Windows.Forms.ColumnHeader colTPDO;
        private System.Windows.Forms.Label lblOpMode;
        private System.Windows.Forms.ToolStrip tsRPDO;
        private System.Windows.Forms.ToolStrip tsTPDO;
        private System.Windows.Forms.ToolStripLabel lblRPDO;
        private System.Windows.Forms.ToolStripLabel lblTPDO;
        private System.Windows.Forms.ToolStripButton btnUpload;
        private System.Windows.Forms.ToolStripButton btnDownload;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripMenuItem menResetMappingToDefault;
        private System.Windows.Forms.ToolStripButton btnAcceptMapping;
        private System.Windows.Forms.ToolStripProgressBar pBarRPDO;
        private System.Windows.Forms.ToolStripProgressBar pBarTPDO;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem menONL_DeleteMapping;
        private System.Windows.Forms.ContextMenuStrip cmMapping;
        private System.Windows.Forms.ToolStripMenuItem menImportMapping;
        private System.Windows.Forms.ToolStripMenuItem menExportMapping;
        private System.Windows.Forms.ToolStrip tsRxBottom;
        private System.Windows.Forms.ToolStripButton btnRxDelete;
        private System.Windows.Forms.ToolStrip btnTxDelete;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem menClearMapping;
    }
}
