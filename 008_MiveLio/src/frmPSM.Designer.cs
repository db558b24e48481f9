namespace MiveLio
{
    partial class frmPSM
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.StatusStrip ssPSM;
        private System.Windows.Forms.ToolStrip tsPSMTop;
        private System.Windows.Forms.ToolStripButton btnRefreshPSM;
        private System.Windows.Forms.SplitContainer scPSM;
        private System.Windows.Forms.ListView lvPrc;
        private System.Windows.Forms.ColumnHeader cID;
        private System.Windows.Forms.ColumnHeader cPath;
        private System.Windows.Forms.ColumnHeader cCaption;
        private System.Windows.Forms.ListView lvPrcDetail;
        private System.Windows.Forms.ColumnHeader cName;
        private System.Windows.Forms.ColumnHeader cValue;
        private System.Windows.Forms.ContextMenuStrip cmPSM;
        private System.Windows.Forms.ToolStripTextBox edtPSM;
        private System.Windows.Forms.ToolStripMenuItem menClose;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPSM));
            this.ssPSM = new System.Windows.Forms.StatusStrip();
            this.tsPSMTop = new System.Windows.Forms.ToolStrip();
            this.btnRefreshPSM = new System.Windows.Forms.ToolStripButton();
            this.scPSM = new System.Windows.Forms.SplitContainer();
            this.lvPrc = new System.Windows.Forms.ListView();
            this.cID = new System.Windows.Forms.ColumnHeader();
            this.cPath = new System.Windows.Forms.ColumnHeader();
            this.cCaption = new System.Windows.Forms.ColumnHeader();
            this.lvPrcDetail = new System.Windows.Forms.ListView();
            this.cName = new System.Windows.Forms.ColumnHeader();
            this.cValue = new System.Windows.Forms.ColumnHeader();
            this.cmPSM = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.edtPSM = new System.Windows.Forms.ToolStripTextBox();
            this.menClose = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPSMTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scPSM)).BeginInit();
            this.scPSM.Panel1.SuspendLayout();
            this.scPSM.Panel2.SuspendLayout();
            this.scPSM.SuspendLayout();
            this.cmPSM.SuspendLayout();
            this.SuspendLayout();
            // 
            // ssPSM
            // 
            this.ssPSM.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.ssPSM.Location = new System.Drawing.Point(0, 781);
            this.ssPSM.Name = "ssPSM";
            this.ssPSM.Size = new System.Drawing.Size(1228, 22);
            this.ssPSM.TabIndex = 0;
            this.ssPSM.Text = "statusStrip1";
            // 
            // tsPSMTop
            // 
            this.tsPSMTop.ContextMenuStrip = this.cmPSM;
            this.tsPSMTop.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsPSMTop.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnRefreshPSM});
            this.tsPSMTop.Location = new System.Drawing.Point(0, 0);
            this.tsPSMTop.Name = "tsPSMTop";
            this.tsPSMTop.Size = new System.Drawing.Size(1228, 27);
            this.tsPSMTop.TabIndex = 1;
            this.tsPSMTop.Text = "toolStrip1";
            // 
            // btnRefreshPSM
            // 
            this.btnRefreshPSM.Image = ((System.Drawing.Image)(resources.GetObject("btnRefreshPSM.Image")));
            this.btnRefreshPSM.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRefreshPSM.Name = "btnRefreshPSM";
            this.btnRefreshPSM.Size = new System.Drawing.Size(138, 24);
            this.btnRefreshPSM.Text = "Refresh PSM list";
            this.btnRefreshPSM.Click += new System.EventHandler(this.btnRefreshPSM_Click);
            // 
            // scPSM
            // 
            this.scPSM.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scPSM.Location = new System.Drawing.Point(0, 27);
            this.scPSM.Name = "scPSM";
            this.scPSM.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // scPSM.Panel1
            // 
            this.scPSM.Panel1.Controls.Add(this.lvPrc);
            // 
            // scPSM.Panel2
            // 
            this.scPSM.Panel2.Controls.Add(this.lvPrcDetail);
            this.scPSM.Size = new System.Drawing.Size(1228, 754);
            this.scPSM.SplitterDistance = 409;
            this.scPSM.TabIndex = 2;
            // 
            // lvPrc
            // 
            this.lvPrc.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.cID,
            this.cPath,
            this.cCaption});
            this.lvPrc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvPrc.FullRowSelect = true;
            this.lvPrc.GridLines = true;
            this.lvPrc.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvPrc.HideSelection = false;
            this.lvPrc.Location = new System.Drawing.Point(0, 0);
            this.lvPrc.Margin = new System.Windows.Forms.Padding(4);
            this.lvPrc.MultiSelect = false;
            this.lvPrc.Name = "lvPrc";
            this.lvPrc.Size = new System.Drawing.Size(1228, 409);
            this.lvPrc.TabIndex = 1;
            this.lvPrc.UseCompatibleStateImageBehavior = false;
            this.lvPrc.View = System.Windows.Forms.View.Details;
            this.lvPrc.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvPrc_ItemSelectionChanged);
            this.lvPrc.SelectedIndexChanged += new System.EventHandler(this.lvPrc_SelectedIndexChanged);
            // 
            // cID
            // 
            this.cID.Text = "ID";
            // 
            // cPath
            // 
            this.cPath.Text = "Path";
            this.cPath.Width = 200;
            // 
            // cCaption
            // 
            this.cCaption.Text = "Caption";
            this.cCaption.Width = 500;
            // 
            // lvPrcDetail
            // 
            this.lvPrcDetail.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.cName,
            this.cValue});
            this.lvPrcDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvPrcDetail.HideSelection = false;
            this.lvPrcDetail.Location = new System.Drawing.Point(0, 0);
            this.lvPrcDetail.Margin = new System.Windows.Forms.Padding(4);
            this.lvPrcDetail.Name = "lvPrcDetail";
            this.lvPrcDetail.Size = new System.Drawing.Size(1228, 341);
            this.lvPrcDetail.TabIndex = 2;
            this.lvPrcDetail.UseCompatibleStateImageBehavior = false;
            this.lvPrcDetail.View = System.Windows.Forms.View.Details;
            // 
            // cName
            // 
            this.cName.Text = "Name";
            this.cName.Width = 250;
            // 
            // cValue
            // 
            this.cValue.Text = "Value";
            this.cValue.Width = 500;
            // 
            // cmPSM
            // 
            this.cmPSM.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmPSM.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.edtPSM,
            this.menClose});
            this.cmPSM.Name = "cmPSM";
            this.cmPSM.Size = new System.Drawing.Size(211, 85);
            this.cmPSM.Opening += new System.ComponentModel.CancelEventHandler(this.cmPSM_Opening);
            // 
            // edtPSM
            // 
            this.edtPSM.Enabled = false;
            this.edtPSM.Name = "edtPSM";
            this.edtPSM.Size = new System.Drawing.Size(100, 27);
            // 
            // menClose
            // 
            this.menClose.Name = "menClose";
            this.menClose.Size = new System.Drawing.Size(210, 24);
            this.menClose.Text = "close PSM";
            // 
            // frmPSM
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1228, 803);
            this.Controls.Add(this.scPSM);
            this.Controls.Add(this.tsPSMTop);
            this.Controls.Add(this.ssPSM);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmPSM";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "shows running PSD-ServoManager instances";
            this.Load += new System.EventHandler(this.frmPSM_Load);
            this.tsPSMTop.ResumeLayout(false);
            this.tsPSMTop.PerformLayout();
            this.scPSM.Panel1.ResumeLayout(false);
            this.scPSM.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scPSM)).EndInit();
            this.scPSM.ResumeLayout(false);
            this.cmPSM.ResumeLayout(false);
            this.cmPSM.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
