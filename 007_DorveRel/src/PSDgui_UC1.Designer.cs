namespace DorveRel
{
    partial class PSDgui_UC1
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
            this.tsBottom = new System.Windows.Forms.ToolStrip();
            this.btnCancel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnAccept = new System.Windows.Forms.ToolStripButton();
            this.lblStatus = new System.Windows.Forms.ToolStripLabel();
            this.gbxTPDO = new System.Windows.Forms.GroupBox();
            this.lblUnit = new System.Windows.Forms.Label();
            this.intValue = new System.Windows.Forms.NumericUpDown();
            this.chkUseInhibitTime = new System.Windows.Forms.CheckBox();
            this.tsBottom.SuspendLayout();
            this.gbxTPDO.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.intValue)).BeginInit();
            this.SuspendLayout();
            // 
            // tsBottom
            // 
            this.tsBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tsBottom.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnCancel,
            this.toolStripSeparator1,
            this.btnAccept,
            this.lblStatus});
            this.tsBottom.Location = new System.Drawing.Point(0, 385);
            this.tsBottom.Name = "tsBottom";
            this.tsBottom.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsBottom.Size = new System.Drawing.Size(482, 25);
            this.tsBottom.TabIndex = 0;
            this.tsBottom.Text = "toolStrip1";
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
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // btnAccept
            // 
            this.btnAccept.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnAccept.Image = global::DorveRel.Properties.Resources.choiceyes;
            this.btnAccept.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(64, 22);
            this.btnAccept.Text = "Accept";
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 22);
            // 
            // gbxTPDO
            // 
            this.gbxTPDO.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.gbxTPDO.Controls.Add(this.lblUnit);
            this.gbxTPDO.Controls.Add(this.intValue);
            this.gbxTPDO.Controls.Add(this.chkUseInhibitTime);
            this.gbxTPDO.Location = new System.Drawing.Point(15, 24);
            this.gbxTPDO.Name = "gbxTPDO";
            this.gbxTPDO.Size = new System.Drawing.Size(453, 100);
            this.gbxTPDO.TabIndex = 1;
            this.gbxTPDO.TabStop = false;
            this.gbxTPDO.Text = "bllbla";
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(97, 55);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(35, 13);
            this.lblUnit.TabIndex = 2;
            this.lblUnit.Text = "label1";
            // 
            // intValue
            // 
            this.intValue.Location = new System.Drawing.Point(15, 53);
            this.intValue.Name = "intValue";
            this.intValue.Size = new System.Drawing.Size(76, 20);
            this.intValue.TabIndex = 1;
            // 
            // chkUseInhibitTime
            // 
            this.chkUseInhibitTime.AutoSize = true;
            this.chkUseInhibitTime.Location = new System.Drawing.Point(15, 30);
            this.chkUseInhibitTime.Name = "chkUseInhibitTime";
            this.chkUseInhibitTime.Size = new System.Drawing.Size(102, 17);
            this.chkUseInhibitTime.TabIndex = 0;
            this.chkUseInhibitTime.Text = "Use Inhibit Time";
            this.chkUseInhibitTime.UseVisualStyleBackColor = true;
            this.chkUseInhibitTime.CheckedChanged += new System.EventHandler(this.chkUseInhibitTime_CheckedChanged);
            // 
            // PSDgui_UC1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.gbxTPDO);
            this.Controls.Add(this.tsBottom);
            this.Name = "PSDgui_UC1";
            this.Size = new System.Drawing.Size(482, 410);
            this.tsBottom.ResumeLayout(false);
            this.tsBottom.PerformLayout();
            this.gbxTPDO.ResumeLayout(false);
            this.gbxTPDO.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.intValue)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip tsBottom;
        private System.Windows.Forms.ToolStripButton btnCancel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnAccept;
        private System.Windows.Forms.ToolStripLabel lblStatus;
        private System.Windows.Forms.GroupBox gbxTPDO;
        private System.Windows.Forms.CheckBox chkUseInhibitTime;
        private System.Windows.Forms.Label lblUnit;
        protected System.Windows.Forms.NumericUpDown intValue;
    }
}
