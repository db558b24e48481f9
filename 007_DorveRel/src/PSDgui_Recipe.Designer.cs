namespace DorveRel
{
    partial class PSDgui_Recipe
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PSDgui_Recipe));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tsTop = new System.Windows.Forms.ToolStrip();
            this.btnA1 = new System.Windows.Forms.ToolStripButton();
            this.btnA2 = new System.Windows.Forms.ToolStripButton();
            this.btnA3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnExport = new System.Windows.Forms.ToolStripButton();
            this.btnImport = new System.Windows.Forms.ToolStripButton();
            this.lblErrorText = new System.Windows.Forms.ToolStripLabel();
            this.menImportAx = new System.Windows.Forms.ToolStripDropDownButton();
            this.menImportA1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menImportA2 = new System.Windows.Forms.ToolStripMenuItem();
            this.menImportA3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.menImportCSV = new System.Windows.Forms.ToolStripMenuItem();
            this.menExportCSV = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDownload = new System.Windows.Forms.ToolStripButton();
            this.btnUpload = new System.Windows.Forms.ToolStripButton();
            this.tsBottom = new System.Windows.Forms.ToolStrip();
            this.btnCancel = new System.Windows.Forms.ToolStripButton();
            this.btnOK = new System.Windows.Forms.ToolStripButton();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.row = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmDEV = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmSetTestValues1 = new System.Windows.Forms.ToolStripMenuItem();
            this.cmSetTestValues2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.cmClearValues = new System.Windows.Forms.ToolStripMenuItem();
            this.tsTop.SuspendLayout();
            this.tsBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.cmDEV.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsTop
            // 
            this.tsTop.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnA1,
            this.btnA2,
            this.btnA3,
            this.toolStripSeparator1,
            this.btnExport,
            this.btnImport,
            this.lblErrorText,
            this.menImportAx,
            this.btnUpload,
            this.btnDownload});
            this.tsTop.Location = new System.Drawing.Point(0, 0);
            this.tsTop.Name = "tsTop";
            this.tsTop.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsTop.Size = new System.Drawing.Size(866, 25);
            this.tsTop.TabIndex = 0;
            this.tsTop.Text = "toolStrip1";
            // 
            // btnA1
            // 
            this.btnA1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnA1.Image = ((System.Drawing.Image)(resources.GetObject("btnA1.Image")));
            this.btnA1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnA1.Name = "btnA1";
            this.btnA1.Size = new System.Drawing.Size(25, 22);
            this.btnA1.Text = "A1";
            this.btnA1.Click += new System.EventHandler(this.btnA1_Click);
            // 
            // btnA2
            // 
            this.btnA2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnA2.Image = ((System.Drawing.Image)(resources.GetObject("btnA2.Image")));
            this.btnA2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnA2.Name = "btnA2";
            this.btnA2.Size = new System.Drawing.Size(25, 22);
            this.btnA2.Text = "A2";
            this.btnA2.Click += new System.EventHandler(this.btnA2_Click);
            // 
            // btnA3
            // 
            this.btnA3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnA3.Image = ((System.Drawing.Image)(resources.GetObject("btnA3.Image")));
            this.btnA3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnA3.Name = "btnA3";
            this.btnA3.Size = new System.Drawing.Size(25, 22);
            this.btnA3.Text = "A3";
            this.btnA3.Click += new System.EventHandler(this.btnA3_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // btnExport
            // 
            this.btnExport.Image = global::DorveRel.Properties.Resources.save;
            this.btnExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(61, 22);
            this.btnExport.Text = "Export";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnImport
            // 
            this.btnImport.Image = global::DorveRel.Properties.Resources.Load;
            this.btnImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(63, 22);
            this.btnImport.Text = "Import";
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // lblErrorText
            // 
            this.lblErrorText.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblErrorText.Name = "lblErrorText";
            this.lblErrorText.Size = new System.Drawing.Size(21, 22);
            this.lblErrorText.Text = "err";
            // 
            // menImportAx
            // 
            this.menImportAx.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.menImportAx.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menImportA1,
            this.menImportA2,
            this.menImportA3,
            this.toolStripMenuItem2,
            this.menImportCSV,
            this.menExportCSV});
            this.menImportAx.Image = global::DorveRel.Properties.Resources.Load1;
            this.menImportAx.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menImportAx.Name = "menImportAx";
            this.menImportAx.Size = new System.Drawing.Size(29, 22);
            this.menImportAx.Text = "menImportAx";
            // 
            // menImportA1
            // 
            this.menImportA1.Name = "menImportA1";
            this.menImportA1.Size = new System.Drawing.Size(234, 22);
            this.menImportA1.Text = "Import from Axis1 recipe table";
            this.menImportA1.Click += new System.EventHandler(this.menImportA1_Click);
            // 
            // menImportA2
            // 
            this.menImportA2.Name = "menImportA2";
            this.menImportA2.Size = new System.Drawing.Size(234, 22);
            this.menImportA2.Text = "Import from Axis2 recipe table";
            this.menImportA2.Click += new System.EventHandler(this.menImportA2_Click);
            // 
            // menImportA3
            // 
            this.menImportA3.Name = "menImportA3";
            this.menImportA3.Size = new System.Drawing.Size(234, 22);
            this.menImportA3.Text = "Import from Axis3 recipe table";
            this.menImportA3.Click += new System.EventHandler(this.menImportA3_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(231, 6);
            // 
            // menImportCSV
            // 
            this.menImportCSV.Name = "menImportCSV";
            this.menImportCSV.Size = new System.Drawing.Size(234, 22);
            this.menImportCSV.Text = "Import from CSV file";
            this.menImportCSV.Click += new System.EventHandler(this.menImportCSV_Click);
            // 
            // menExportCSV
            // 
            this.menExportCSV.Name = "menExportCSV";
            this.menExportCSV.Size = new System.Drawing.Size(234, 22);
            this.menExportCSV.Text = "Export to CSV file";
            this.menExportCSV.Click += new System.EventHandler(this.menExportCSV_Click);
            // 
            // btnDownload
            // 
            this.btnDownload.Image = global::DorveRel.Properties.Resources.Download1;
            this.btnDownload.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(127, 22);
            this.btnDownload.Text = "Download with WF";
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // btnUpload
            // 
            this.btnUpload.Image = global::DorveRel.Properties.Resources.Upload1;
            this.btnUpload.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new System.Drawing.Size(65, 22);
            this.btnUpload.Text = "Upload";
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            // 
            // tsBottom
            // 
            this.tsBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tsBottom.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnCancel,
            this.btnOK});
            this.tsBottom.Location = new System.Drawing.Point(0, 499);
            this.tsBottom.Name = "tsBottom";
            this.tsBottom.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsBottom.Size = new System.Drawing.Size(866, 25);
            this.tsBottom.TabIndex = 1;
            this.tsBottom.Text = "toolStrip2";
            // 
            // btnCancel
            // 
            this.btnCancel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnCancel.Image = global::DorveRel.Properties.Resources.choiceno;
            this.btnCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(63, 22);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnOK.Image = global::DorveRel.Properties.Resources.choiceyes;
            this.btnOK.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(101, 22);
            this.btnOK.Text = "Submit values";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // dgv
            // 
            this.dgv.AllowUserToAddRows = false;
            this.dgv.AllowUserToDeleteRows = false;
            this.dgv.AllowUserToResizeRows = false;
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.row,
            this.col1,
            this.col2,
            this.col3,
            this.col4,
            this.col5,
            this.col6,
            this.col7,
            this.col8,
            this.col9,
            this.col10,
            this.col11});
            this.dgv.ContextMenuStrip = this.cmDEV;
            this.dgv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgv.Location = new System.Drawing.Point(0, 25);
            this.dgv.MultiSelect = false;
            this.dgv.Name = "dgv";
            this.dgv.ReadOnly = true;
            this.dgv.Size = new System.Drawing.Size(866, 474);
            this.dgv.TabIndex = 2;
            this.dgv.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgv_CellBeginEdit);
            this.dgv.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellEndEdit);
            this.dgv.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellLeave);
            this.dgv.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellValueChanged);
            // 
            // row
            // 
            this.row.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.row.DefaultCellStyle = dataGridViewCellStyle1;
            this.row.Frozen = true;
            this.row.HeaderText = "Row";
            this.row.Name = "row";
            this.row.ReadOnly = true;
            this.row.Width = 54;
            // 
            // col1
            // 
            this.col1.HeaderText = "Col1 LREAL";
            this.col1.Name = "col1";
            this.col1.ReadOnly = true;
            // 
            // col2
            // 
            this.col2.HeaderText = "Col2 LREAL";
            this.col2.Name = "col2";
            this.col2.ReadOnly = true;
            // 
            // col3
            // 
            this.col3.HeaderText = "Col3 LREAL";
            this.col3.Name = "col3";
            this.col3.ReadOnly = true;
            // 
            // col4
            // 
            this.col4.HeaderText = "Col4 DINT";
            this.col4.Name = "col4";
            this.col4.ReadOnly = true;
            // 
            // col5
            // 
            this.col5.HeaderText = "Col5 DINT";
            this.col5.Name = "col5";
            this.col5.ReadOnly = true;
            // 
            // col6
            // 
            this.col6.HeaderText = "Col6 DINT";
            this.col6.Name = "col6";
            this.col6.ReadOnly = true;
            // 
            // col7
            // 
            this.col7.HeaderText = "Col7 DINT";
            this.col7.Name = "col7";
            this.col7.ReadOnly = true;
            // 
            // col8
            // 
            this.col8.HeaderText = "Col8 INT";
            this.col8.Name = "col8";
            this.col8.ReadOnly = true;
            // 
            // col9
            // 
            this.col9.HeaderText = "Col9 INT";
            this.col9.Name = "col9";
            this.col9.ReadOnly = true;
            // 
            // col10
            // 
            this.col10.HeaderText = "Col10 LINT";
            this.col10.Name = "col10";
            this.col10.ReadOnly = true;
            // 
            // col11
            // 
            this.col11.HeaderText = "Col12 String[80]";
            this.col11.Name = "col11";
            this.col11.ReadOnly = true;
            // 
            // cmDEV
            // 
            this.cmDEV.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmSetTestValues1,
            this.cmSetTestValues2,
            this.toolStripMenuItem1,
            this.cmClearValues});
            this.cmDEV.Name = "cmDEV";
            this.cmDEV.Size = new System.Drawing.Size(159, 76);
            // 
            // cmSetTestValues1
            // 
            this.cmSetTestValues1.Name = "cmSetTestValues1";
            this.cmSetTestValues1.Size = new System.Drawing.Size(158, 22);
            this.cmSetTestValues1.Text = "Set Test values";
            this.cmSetTestValues1.Click += new System.EventHandler(this.cmSetTestValues1_Click);
            // 
            // cmSetTestValues2
            // 
            this.cmSetTestValues2.Name = "cmSetTestValues2";
            this.cmSetTestValues2.Size = new System.Drawing.Size(158, 22);
            this.cmSetTestValues2.Text = "Set Test values 2";
            this.cmSetTestValues2.Click += new System.EventHandler(this.cmSetTestValues2_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(155, 6);
            // 
            // cmClearValues
            // 
            this.cmClearValues.Name = "cmClearValues";
            this.cmClearValues.Size = new System.Drawing.Size(158, 22);
            this.cmClearValues.Text = "Clear values";
            this.cmClearValues.Click += new System.EventHandler(this.cmClearValues_Click);
            // 
            // PSDgui_Recipe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.ClientSize = new System.Drawing.Size(866, 524);
            this.Controls.Add(this.dgv);
            this.Controls.Add(this.tsBottom);
            this.Controls.Add(this.tsTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PSDgui_Recipe";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PSDgui_Recipe";
            this.tsTop.ResumeLayout(false);
            this.tsTop.PerformLayout();
            this.tsBottom.ResumeLayout(false);
            this.tsBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.cmDEV.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip tsTop;
        private System.Windows.Forms.ToolStripLabel lblErrorText;
        private System.Windows.Forms.ToolStrip tsBottom;
        private System.Windows.Forms.ToolStripButton btnCancel;
        private System.Windows.Forms.ToolStripButton btnOK;
        private System.Windows.Forms.DataGridView dgv;
        private System.Windows.Forms.DataGridViewTextBoxColumn row;
        private System.Windows.Forms.DataGridViewTextBoxColumn col1;
        private System.Windows.Forms.DataGridViewTextBoxColumn col2;
        private System.Windows.Forms.DataGridViewTextBoxColumn col3;
        private System.Windows.Forms.DataGridViewTextBoxColumn col4;
        private System.Windows.Forms.DataGridViewTextBoxColumn col5;
        private System.Windows.Forms.DataGridViewTextBoxColumn col6;
        private System.Windows.Forms.DataGridViewTextBoxColumn col7;
        private System.Windows.Forms.DataGridViewTextBoxColumn col8;
        private System.Windows.Forms.DataGridViewTextBoxColumn col9;
        private System.Windows.Forms.DataGridViewTextBoxColumn col10;
        private System.Windows.Forms.DataGridViewTextBoxColumn col11;
        private System.Windows.Forms.ToolStripButton btnExport;
        private System.Windows.Forms.ToolStripButton btnImport;
        private System.Windows.Forms.ContextMenuStrip cmDEV;
        private System.Windows.Forms.ToolStripMenuItem cmSetTestValues1;
        private System.Windows.Forms.ToolStripButton btnDownload;
        private System.Windows.Forms.ToolStripButton btnUpload;
        private System.Windows.Forms.ToolStripButton btnA1;
        private System.Windows.Forms.ToolStripButton btnA2;
        private System.Windows.Forms.ToolStripButton btnA3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem cmSetTestValues2;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem cmClearValues;
        private System.Windows.Forms.ToolStripDropDownButton menImportAx;
        private System.Windows.Forms.ToolStripMenuItem menImportA1;
        private System.Windows.Forms.ToolStripMenuItem menImportA2;
        private System.Windows.Forms.ToolStripMenuItem menImportA3;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem menImportCSV;
        private System.Windows.Forms.ToolStripMenuItem menExportCSV;
    }
}
