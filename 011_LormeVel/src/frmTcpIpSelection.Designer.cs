namespace LormeVel
{
    partial class frmTcpIpSelection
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTcpIpSelection));
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "192.168.10.2"),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "LANRAVO default adress", System.Drawing.SystemColors.WindowText, System.Drawing.Color.Aqua, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))))}, -1);
            this.tsBottom = new System.Windows.Forms.ToolStrip();
            this.btnCancel = new System.Windows.Forms.ToolStripButton();
            this.btnOK = new System.Windows.Forms.ToolStripButton();
            this.btnUpload = new System.Windows.Forms.ToolStripButton();
            this.tsTop = new System.Windows.Forms.ToolStrip();
            this.edtIpAdr = new System.Windows.Forms.ToolStripTextBox();
            this.edtDevice = new System.Windows.Forms.ToolStripTextBox();
            this.btnAdd = new System.Windows.Forms.ToolStripButton();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.deleteSavedIpadrListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lvTcpIpAdr = new System.Windows.Forms.ListView();
            this.colTCPIP = new System.Windows.Forms.ColumnHeader();
            this.colDeviceRRemark = new System.Windows.Forms.ColumnHeader();
            this.colPing = new System.Windows.Forms.ColumnHeader();
            this.cmList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menDeleteSelectedIpAdr = new System.Windows.Forms.ToolStripMenuItem();
            this.cbIpHoistName = new System.Windows.Forms.ToolStripComboBox();
            this.menPingSelectedIPadr = new System.Windows.Forms.ToolStripMenuItem();
            this.tsBottom.SuspendLayout();
            this.tsTop.SuspendLayout();
            this.cmList.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsBottom
            // 
            this.tsBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tsBottom.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnCancel,
            this.btnOK,
            this.btnUpload});
            this.tsBottom.Location = new System.Drawing.Point(0, 472);
            this.tsBottom.Name = "tsBottom";
            this.tsBottom.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsBottom.Size = new System.Drawing.Size(819, 28);
            this.tsBottom.TabIndex = 0;
            this.tsBottom.Text = "toolStrip1";
            // 
            // btnCancel
            // 
            this.btnCancel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnCancel.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.btnCancel.Image = global::LormeVel.Properties.Resources.close;
            this.btnCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(76, 25);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnOK.Image = ((System.Drawing.Image)(resources.GetObject("btnOK.Image")));
            this.btnOK.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(67, 25);
            this.btnOK.Text = "Select ..";
            this.btnOK.Visible = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnUpload
            // 
            this.btnUpload.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnUpload.Image = ((System.Drawing.Image)(resources.GetObject("btnUpload.Image")));
            this.btnUpload.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new System.Drawing.Size(67, 25);
            this.btnUpload.Text = "Select ..";
            this.btnUpload.Visible = false;
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            // 
            // tsTop
            // 
            this.tsTop.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cbIpHoistName,
            this.edtIpAdr,
            this.edtDevice,
            this.btnAdd,
            this.toolStripDropDownButton1});
            this.tsTop.Location = new System.Drawing.Point(0, 0);
            this.tsTop.Name = "tsTop";
            this.tsTop.Size = new System.Drawing.Size(819, 29);
            this.tsTop.TabIndex = 1;
            this.tsTop.Text = "toolStrip1";
            // 
            // edtIpAdr
            // 
            this.edtIpAdr.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.edtIpAdr.Name = "edtIpAdr";
            this.edtIpAdr.Size = new System.Drawing.Size(130, 29);
            this.edtIpAdr.Text = "192.168.10.2";
            this.edtIpAdr.TextChanged += new System.EventHandler(this.edtIpAdr_TextChanged);
            // 
            // edtDevice
            // 
            this.edtDevice.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.edtDevice.Name = "edtDevice";
            this.edtDevice.Size = new System.Drawing.Size(200, 29);
            // 
            // btnAdd
            // 
            this.btnAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd.Image")));
            this.btnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(81, 26);
            this.btnAdd.Text = "Add to list";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteSavedIpadrListToolStripMenuItem});
            this.toolStripDropDownButton1.Image = global::LormeVel.Properties.Resources.tool;
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(29, 26);
            this.toolStripDropDownButton1.Text = "toolStripDropDownButton1";
            // 
            // deleteSavedIpadrListToolStripMenuItem
            // 
            this.deleteSavedIpadrListToolStripMenuItem.Image = global::LormeVel.Properties.Resources.close;
            this.deleteSavedIpadrListToolStripMenuItem.Name = "deleteSavedIpadrListToolStripMenuItem";
            this.deleteSavedIpadrListToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.deleteSavedIpadrListToolStripMenuItem.Text = "Delete saved ipadr list";
            this.deleteSavedIpadrListToolStripMenuItem.Click += new System.EventHandler(this.deleteSavedIpadrListToolStripMenuItem_Click);
            // 
            // lvTcpIpAdr
            // 
            this.lvTcpIpAdr.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lvTcpIpAdr.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvTcpIpAdr.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colTCPIP,
            this.colDeviceRRemark,
            this.colPing});
            this.lvTcpIpAdr.ContextMenuStrip = this.cmList;
            this.lvTcpIpAdr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvTcpIpAdr.FullRowSelect = true;
            this.lvTcpIpAdr.HideSelection = false;
            this.lvTcpIpAdr.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1});
            this.lvTcpIpAdr.Location = new System.Drawing.Point(0, 29);
            this.lvTcpIpAdr.MultiSelect = false;
            this.lvTcpIpAdr.Name = "lvTcpIpAdr";
            this.lvTcpIpAdr.Size = new System.Drawing.Size(819, 443);
            this.lvTcpIpAdr.TabIndex = 2;
            this.lvTcpIpAdr.UseCompatibleStateImageBehavior = false;
            this.lvTcpIpAdr.View = System.Windows.Forms.View.Details;
            this.lvTcpIpAdr.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvTcpIpAdr_ColumnClick);
            this.lvTcpIpAdr.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvTcpIpAdr_ItemSelectionChanged);
            this.lvTcpIpAdr.SelectedIndexChanged += new System.EventHandler(this.lvTcpIpAdr_SelectedIndexChanged);
            this.lvTcpIpAdr.DoubleClick += new System.EventHandler(this.lvTcpIpAdr_DoubleClick);
            // 
            // colTCPIP
            // 
            this.colTCPIP.Text = "TCP/IP address";
            this.colTCPIP.Width = 180;
            // 
            // colDeviceRRemark
            // 
            this.colDeviceRRemark.Text = "LANRAVO Device remark";
            this.colDeviceRRemark.Width = 503;
            // 
            // colPing
            // 
            this.colPing.Text = "PING test";
            this.colPing.Width = 100;
            // 
            // cmList
            // 
            this.cmList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menDeleteSelectedIpAdr,
            this.menPingSelectedIPadr});
            this.cmList.Name = "cmList";
            this.cmList.Size = new System.Drawing.Size(187, 70);
            // 
            // menDeleteSelectedIpAdr
            // 
            this.menDeleteSelectedIpAdr.Image = global::LormeVel.Properties.Resources.close;
            this.menDeleteSelectedIpAdr.Name = "menDeleteSelectedIpAdr";
            this.menDeleteSelectedIpAdr.Size = new System.Drawing.Size(186, 22);
            this.menDeleteSelectedIpAdr.Text = "Delete selected ip adr";
            this.menDeleteSelectedIpAdr.Click += new System.EventHandler(this.menDeleteSelectedIpAdr_Click);
            // 
            // cbIpHoistName
            // 
            this.cbIpHoistName.AutoToolTip = true;
            this.cbIpHoistName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbIpHoistName.Items.AddRange(new object[] {
            "Hostname",
            "IP Adr´"});
            this.cbIpHoistName.Name = "cbIpHoistName";
            this.cbIpHoistName.Size = new System.Drawing.Size(121, 29);
            // 
            // menPingSelectedIPadr
            // 
            this.menPingSelectedIPadr.Image = global::LormeVel.Properties.Resources.ico00017;
            this.menPingSelectedIPadr.Name = "menPingSelectedIPadr";
            this.menPingSelectedIPadr.Size = new System.Drawing.Size(186, 22);
            this.menPingSelectedIPadr.Text = "Ping selected ip adr";
            this.menPingSelectedIPadr.Click += new System.EventHandler(this.menPingSelectedIPadr_Click);
            // 
            // frmTcpIpSelection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(819, 500);
            this.Controls.Add(this.lvTcpIpAdr);
            this.Controls.Add(this.tsTop);
            this.Controls.Add(this.tsBottom);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmTcpIpSelection";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmTcpIpSelection";
            this.Load += new System.EventHandler(this.frmTcpIpSelection_Load);
            this.tsBottom.ResumeLayout(false);
            this.tsBottom.PerformLayout();
            this.tsTop.ResumeLayout(false);
            this.tsTop.PerformLayout();
            this.cmList.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip tsBottom;
        private System.Windows.Forms.ToolStrip tsTop;
        private System.Windows.Forms.ToolStripTextBox edtIpAdr;
        private System.Windows.Forms.ListView lvTcpIpAdr;
        private System.Windows.Forms.ColumnHeader colTCPIP;
        private System.Windows.Forms.ColumnHeader colDeviceRRemark;
        private System.Windows.Forms.ToolStripButton btnCancel;
        private System.Windows.Forms.ToolStripButton btnOK;
        private System.Windows.Forms.ToolStripTextBox edtDevice;
        private System.Windows.Forms.ToolStripButton btnAdd;
        private System.Windows.Forms.ContextMenuStrip cmList;
        private System.Windows.Forms.ToolStripMenuItem menDeleteSelectedIpAdr;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripMenuItem deleteSavedIpadrListToolStripMenuItem;
        private System.Windows.Forms.ColumnHeader colPing;
        private System.Windows.Forms.ToolStripButton btnUpload;
        private System.Windows.Forms.ToolStripComboBox cbIpHoistName;
        private System.Windows.Forms.ToolStripMenuItem menPingSelectedIPadr;
    }
}
