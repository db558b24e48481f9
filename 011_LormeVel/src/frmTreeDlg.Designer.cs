namespace LormeVel
{
    partial class frmTreeDlg
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTreeDlg));
            this.tsTop = new System.Windows.Forms.ToolStrip();
            this.tsStatusTop = new System.Windows.Forms.ToolStripLabel();
            this.ProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.lblStatus = new System.Windows.Forms.ToolStripLabel();
            this.lblStatus2 = new System.Windows.Forms.ToolStripLabel();
            this.tv = new System.Windows.Forms.TreeView();
            this.tsbottom = new System.Windows.Forms.ToolStrip();
            this.btnCancel = new System.Windows.Forms.ToolStripButton();
            this.btnStart = new System.Windows.Forms.ToolStripButton();
            this.pnlBottom1 = new System.Windows.Forms.Panel();
            this.chkOption2 = new System.Windows.Forms.CheckBox();
            this.chkOption1 = new System.Windows.Forms.CheckBox();
            this.sysTimer = new System.Windows.Forms.Timer(this.components);
            this.pnlPLC = new System.Windows.Forms.Panel();
            this.lblPLC_Hint2 = new System.Windows.Forms.Label();
            this.lblPLC_Hint = new System.Windows.Forms.Label();
            this.chkOption3 = new System.Windows.Forms.CheckBox();
            this.tsTop.SuspendLayout();
            this.tsbottom.SuspendLayout();
            this.pnlBottom1.SuspendLayout();
            this.pnlPLC.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsTop
            // 
            this.tsTop.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsTop.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsTop.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsStatusTop,
            this.ProgressBar,
            this.toolStripSeparator1,
            this.lblStatus,
            this.lblStatus2});
            this.tsTop.Location = new System.Drawing.Point(0, 0);
            this.tsTop.Name = "tsTop";
            this.tsTop.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsTop.Size = new System.Drawing.Size(945, 26);
            this.tsTop.TabIndex = 1;
            this.tsTop.Text = "--";
            // 
            // tsStatusTop
            // 
            this.tsStatusTop.Name = "tsStatusTop";
            this.tsStatusTop.Size = new System.Drawing.Size(0, 23);
            // 
            // ProgressBar
            // 
            this.ProgressBar.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.ProgressBar.Name = "ProgressBar";
            this.ProgressBar.Size = new System.Drawing.Size(100, 23);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 26);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoToolTip = true;
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(22, 23);
            this.lblStatus.Text = "--";
            // 
            // lblStatus2
            // 
            this.lblStatus2.Name = "lblStatus2";
            this.lblStatus2.Size = new System.Drawing.Size(22, 23);
            this.lblStatus2.Text = "--";
            // 
            // tv
            // 
            this.tv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tv.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tv.FullRowSelect = true;
            this.tv.Location = new System.Drawing.Point(0, 26);
            this.tv.Name = "tv";
            this.tv.Size = new System.Drawing.Size(945, 413);
            this.tv.TabIndex = 3;
            this.tv.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tv_MouseDown);
            this.tv.MouseHover += new System.EventHandler(this.tv_MouseHover);
            // 
            // tsbottom
            // 
            this.tsbottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tsbottom.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsbottom.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsbottom.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnCancel,
            this.btnStart});
            this.tsbottom.Location = new System.Drawing.Point(0, 503);
            this.tsbottom.Name = "tsbottom";
            this.tsbottom.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsbottom.Size = new System.Drawing.Size(945, 28);
            this.tsbottom.TabIndex = 4;
            this.tsbottom.MouseHover += new System.EventHandler(this.tsbottom_MouseHover);
            // 
            // btnCancel
            // 
            this.btnCancel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnCancel.Image = global::LormeVel.Properties.Resources.close;
            this.btnCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Padding = new System.Windows.Forms.Padding(0, 0, 20, 0);
            this.btnCancel.Size = new System.Drawing.Size(100, 25);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnCancel.MouseHover += new System.EventHandler(this.btnCancel_MouseHover);
            // 
            // btnStart
            // 
            this.btnStart.Image = ((System.Drawing.Image)(resources.GetObject("btnStart.Image")));
            this.btnStart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnStart.Name = "btnStart";
            this.btnStart.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.btnStart.Size = new System.Drawing.Size(109, 25);
            this.btnStart.Text = "btnStart";
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            this.btnStart.MouseHover += new System.EventHandler(this.btnStart_MouseHover);
            // 
            // pnlBottom1
            // 
            this.pnlBottom1.Controls.Add(this.chkOption2);
            this.pnlBottom1.Controls.Add(this.chkOption1);
            this.pnlBottom1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom1.Location = new System.Drawing.Point(0, 471);
            this.pnlBottom1.Name = "pnlBottom1";
            this.pnlBottom1.Size = new System.Drawing.Size(945, 32);
            this.pnlBottom1.TabIndex = 5;
            this.pnlBottom1.MouseHover += new System.EventHandler(this.pnlBottom1_MouseHover);
            // 
            // chkOption2
            // 
            this.chkOption2.AutoSize = true;
            this.chkOption2.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkOption2.Location = new System.Drawing.Point(91, 0);
            this.chkOption2.Name = "chkOption2";
            this.chkOption2.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.chkOption2.Size = new System.Drawing.Size(101, 32);
            this.chkOption2.TabIndex = 1;
            this.chkOption2.Text = "chkOption2";
            this.chkOption2.UseVisualStyleBackColor = true;
            this.chkOption2.Visible = false;
            // 
            // chkOption1
            // 
            this.chkOption1.AutoSize = true;
            this.chkOption1.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkOption1.Location = new System.Drawing.Point(0, 0);
            this.chkOption1.Name = "chkOption1";
            this.chkOption1.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.chkOption1.Size = new System.Drawing.Size(91, 32);
            this.chkOption1.TabIndex = 0;
            this.chkOption1.Text = "chkOption1";
            this.chkOption1.UseVisualStyleBackColor = true;
            // 
            // sysTimer
            // 
            this.sysTimer.Interval = 500;
            this.sysTimer.Tick += new System.EventHandler(this.sysTimer_Tick);
            // 
            // pnlPLC
            // 
            this.pnlPLC.Controls.Add(this.lblPLC_Hint2);
            this.pnlPLC.Controls.Add(this.lblPLC_Hint);
            this.pnlPLC.Controls.Add(this.chkOption3);
            this.pnlPLC.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlPLC.Location = new System.Drawing.Point(0, 439);
            this.pnlPLC.Name = "pnlPLC";
            this.pnlPLC.Size = new System.Drawing.Size(945, 32);
            this.pnlPLC.TabIndex = 6;
            this.pnlPLC.Visible = false;
            // 
            // lblPLC_Hint2
            // 
            this.lblPLC_Hint2.AutoSize = true;
            this.lblPLC_Hint2.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblPLC_Hint2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPLC_Hint2.Location = new System.Drawing.Point(864, 0);
            this.lblPLC_Hint2.Name = "lblPLC_Hint2";
            this.lblPLC_Hint2.Padding = new System.Windows.Forms.Padding(0, 3, 10, 0);
            this.lblPLC_Hint2.Size = new System.Drawing.Size(44, 19);
            this.lblPLC_Hint2.TabIndex = 2;
            this.lblPLC_Hint2.Text = "hint2";
            this.lblPLC_Hint2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPLC_Hint
            // 
            this.lblPLC_Hint.AutoSize = true;
            this.lblPLC_Hint.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblPLC_Hint.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPLC_Hint.Location = new System.Drawing.Point(908, 0);
            this.lblPLC_Hint.Name = "lblPLC_Hint";
            this.lblPLC_Hint.Padding = new System.Windows.Forms.Padding(0, 3, 10, 0);
            this.lblPLC_Hint.Size = new System.Drawing.Size(37, 19);
            this.lblPLC_Hint.TabIndex = 1;
            this.lblPLC_Hint.Text = "hint";
            this.lblPLC_Hint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkOption3
            // 
            this.chkOption3.AutoSize = true;
            this.chkOption3.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkOption3.Location = new System.Drawing.Point(0, 0);
            this.chkOption3.Name = "chkOption3";
            this.chkOption3.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.chkOption3.Size = new System.Drawing.Size(91, 32);
            this.chkOption3.TabIndex = 0;
            this.chkOption3.Text = "chkOption3";
            this.chkOption3.UseVisualStyleBackColor = true;
            this.chkOption3.CheckStateChanged += new System.EventHandler(this.chkOption3_CheckStateChanged);
            // 
            // frmTreeDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.ClientSize = new System.Drawing.Size(945, 531);
            this.Controls.Add(this.tv);
            this.Controls.Add(this.pnlPLC);
            this.Controls.Add(this.pnlBottom1);
            this.Controls.Add(this.tsbottom);
            this.Controls.Add(this.tsTop);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTreeDlg";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmTreeDlg";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTreeDlg_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmTreeDlg_FormClosed);
            this.Load += new System.EventHandler(this.frmTreeDlg_Load);
            this.tsTop.ResumeLayout(false);
            this.tsTop.PerformLayout();
            this.tsbottom.ResumeLayout(false);
            this.tsbottom.PerformLayout();
            this.pnlBottom1.ResumeLayout(false);
            this.pnlBottom1.PerformLayout();
            this.pnlPLC.ResumeLayout(false);
            this.pnlPLC.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public System.Windows.Forms.ToolStrip tsTop;
        public System.Windows.Forms.TreeView tv;
        public System.Windows.Forms.ToolStrip tsbottom;
        private System.Windows.Forms.ToolStripButton btnCancel;
        public System.Windows.Forms.ToolStripButton btnStart;
        public System.Windows.Forms.Panel pnlBottom1;
        public System.Windows.Forms.CheckBox chkOption1;
        public System.Windows.Forms.ToolStripLabel tsStatusTop;
        public System.Windows.Forms.ToolStripProgressBar ProgressBar;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        public System.Windows.Forms.ToolStripLabel lblStatus;
        private System.Windows.Forms.Timer sysTimer;
        public System.Windows.Forms.CheckBox chkOption2;
        private System.Windows.Forms.ToolStripLabel lblStatus2;
        public System.Windows.Forms.Panel pnlPLC;
        public System.Windows.Forms.CheckBox chkOption3;
        private System.Windows.Forms.Label lblPLC_Hint;
        private System.Windows.Forms.Label lblPLC_Hint2;
    }
}
