namespace MiveLio
{
    partial class frmExportOptPar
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExportOptPar));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.lbxLog = new System.Windows.Forms.ListBox();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.pBar = new System.Windows.Forms.ToolStripProgressBar();
            this.btnCancel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnStartExport = new System.Windows.Forms.ToolStripDropDownButton();
            this.StartExportA1 = new System.Windows.Forms.ToolStripMenuItem();
            this.StartExportA2 = new System.Windows.Forms.ToolStripMenuItem();
            this.StartExportA3 = new System.Windows.Forms.ToolStripMenuItem();
            this.btnStartImport = new System.Windows.Forms.ToolStripDropDownButton();
            this.StartImportA3 = new System.Windows.Forms.ToolStripMenuItem();
            this.StartImportA2 = new System.Windows.Forms.ToolStripMenuItem();
            this.StartImportA1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(790, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // lbxLog
            // 
            this.lbxLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbxLog.FormattingEnabled = true;
            this.lbxLog.ItemHeight = 16;
            this.lbxLog.Location = new System.Drawing.Point(0, 25);
            this.lbxLog.Name = "lbxLog";
            this.lbxLog.Size = new System.Drawing.Size(790, 442);
            this.lbxLog.TabIndex = 2;
            // 
            // toolStrip2
            // 
            this.toolStrip2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip2.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pBar,
            this.btnCancel,
            this.toolStripSeparator1,
            this.btnStartExport,
            this.btnStartImport});
            this.toolStrip2.Location = new System.Drawing.Point(0, 440);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(790, 27);
            this.toolStrip2.TabIndex = 3;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // pBar
            // 
            this.pBar.Name = "pBar";
            this.pBar.Size = new System.Drawing.Size(300, 24);
            // 
            // btnCancel
            // 
            this.btnCancel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(77, 24);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 27);
            // 
            // btnStartExport
            // 
            this.btnStartExport.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnStartExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnStartExport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StartExportA3,
            this.StartExportA2,
            this.StartExportA1});
            this.btnStartExport.Image = ((System.Drawing.Image)(resources.GetObject("btnStartExport.Image")));
            this.btnStartExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnStartExport.Name = "btnStartExport";
            this.btnStartExport.Size = new System.Drawing.Size(34, 24);
            this.btnStartExport.ToolTipText = "Export Ax Optimization params";
            // 
            // StartExportA1
            // 
            this.StartExportA1.Name = "StartExportA1";
            this.StartExportA1.Size = new System.Drawing.Size(224, 26);
            this.StartExportA1.Text = "Start Export A1 ...";
            this.StartExportA1.Click += new System.EventHandler(this.StartExportA1_Click);
            // 
            // StartExportA2
            // 
            this.StartExportA2.Name = "StartExportA2";
            this.StartExportA2.Size = new System.Drawing.Size(224, 26);
            this.StartExportA2.Text = "Start Export A2 ...";
            this.StartExportA2.Click += new System.EventHandler(this.StartExportA2_Click);
            // 
            // StartExportA3
            // 
            this.StartExportA3.Name = "StartExportA3";
            this.StartExportA3.Size = new System.Drawing.Size(224, 26);
            this.StartExportA3.Text = "Start Export A3 ...";
            this.StartExportA3.Click += new System.EventHandler(this.StartExportA3_Click);
            // 
            // btnStartImport
            // 
            this.btnStartImport.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnStartImport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnStartImport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StartImportA3,
            this.StartImportA2,
            this.StartImportA1});
            this.btnStartImport.Image = ((System.Drawing.Image)(resources.GetObject("btnStartImport.Image")));
            this.btnStartImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnStartImport.Name = "btnStartImport";
            this.btnStartImport.Size = new System.Drawing.Size(34, 24);
            this.btnStartImport.ToolTipText = "Export Ax Optimization params";
            // 
            // StartImportA3
            // 
            this.StartImportA3.Name = "StartImportA3";
            this.StartImportA3.Size = new System.Drawing.Size(224, 26);
            this.StartImportA3.Text = "Start Import A3 ...";
            this.StartImportA3.Click += new System.EventHandler(this.StartImportA3_Click);
            // 
            // StartImportA2
            // 
            this.StartImportA2.Name = "StartImportA2";
            this.StartImportA2.Size = new System.Drawing.Size(224, 26);
            this.StartImportA2.Text = "Start Import A2 ...";
            this.StartImportA2.Click += new System.EventHandler(this.StartImportA2_Click);
            // 
            // StartImportA1
            // 
            this.StartImportA1.Name = "StartImportA1";
            this.StartImportA1.Size = new System.Drawing.Size(224, 26);
            this.StartImportA1.Text = "Start Import A1 ...";
            this.StartImportA1.Click += new System.EventHandler(this.StartImportA1_Click);
            // 
            // frmExportOptPar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(790, 467);
            this.Controls.Add(this.toolStrip2);
            this.Controls.Add(this.lbxLog);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmExportOptPar";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmExportOptPar";
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ListBox lbxLog;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripProgressBar pBar;
        private System.Windows.Forms.ToolStripButton btnCancel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripDropDownButton btnStartExport;
        private System.Windows.Forms.ToolStripMenuItem StartExportA3;
        private System.Windows.Forms.ToolStripMenuItem StartExportA2;
        private System.Windows.Forms.ToolStripMenuItem StartExportA1;
        private System.Windows.Forms.ToolStripDropDownButton btnStartImport;
        private System.Windows.Forms.ToolStripMenuItem StartImportA3;
        private System.Windows.Forms.ToolStripMenuItem StartImportA2;
        private System.Windows.Forms.ToolStripMenuItem StartImportA1;
    }
}
