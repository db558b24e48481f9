namespace DorveRel
{
    partial class PSDgui_Select_PSD_Ordercode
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PSDgui_Select_PSD_Ordercode));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.lblUserHint = new System.Windows.Forms.ToolStripLabel();
            this.tsBottom = new System.Windows.Forms.ToolStrip();
            this.btnBACK = new System.Windows.Forms.ToolStripButton();
            this.pnlStep1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnPSD1SW1 = new System.Windows.Forms.Button();
            this.btnPSD1MW1 = new System.Windows.Forms.Button();
            this.btnPSD1MW2 = new System.Windows.Forms.Button();
            this.btnPSD1MW3 = new System.Windows.Forms.Button();
            this.pnlStep2 = new System.Windows.Forms.SplitContainer();
            this.pnlOptions = new System.Windows.Forms.TableLayoutPanel();
            this.cbxCustomizing = new System.Windows.Forms.ComboBox();
            this.cbxOption2 = new System.Windows.Forms.ComboBox();
            this.cbxOption1 = new System.Windows.Forms.ComboBox();
            this.cbxFeedback = new System.Windows.Forms.ComboBox();
            this.cbxFieldbus = new System.Windows.Forms.ComboBox();
            this.cbxTechnology = new System.Windows.Forms.ComboBox();
            this.toolStrip1.SuspendLayout();
            this.tsBottom.SuspendLayout();
            this.pnlStep1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlStep2)).BeginInit();
            this.pnlStep2.SuspendLayout();
            this.pnlOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblUserHint});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip1.Size = new System.Drawing.Size(820, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // lblUserHint
            // 
            this.lblUserHint.Name = "lblUserHint";
            this.lblUserHint.Size = new System.Drawing.Size(22, 22);
            this.lblUserHint.Text = "--";
            // 
            // tsBottom
            // 
            this.tsBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tsBottom.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsBottom.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsBottom.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnBACK});
            this.tsBottom.Location = new System.Drawing.Point(0, 502);
            this.tsBottom.Name = "tsBottom";
            this.tsBottom.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsBottom.Size = new System.Drawing.Size(820, 27);
            this.tsBottom.TabIndex = 1;
            this.tsBottom.Text = "toolStrip2";
            // 
            // btnBACK
            // 
            this.btnBACK.Enabled = false;
            this.btnBACK.Image = global::DorveRel.Properties.Resources.arrowbleft;
            this.btnBACK.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnBACK.Name = "btnBACK";
            this.btnBACK.Size = new System.Drawing.Size(61, 24);
            this.btnBACK.Text = "BACK";
            this.btnBACK.Click += new System.EventHandler(this.btnBACK_Click);
            // 
            // pnlStep1
            // 
            this.pnlStep1.ColumnCount = 4;
            this.pnlStep1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.pnlStep1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.pnlStep1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.pnlStep1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.pnlStep1.Controls.Add(this.btnPSD1SW1, 0, 0);
            this.pnlStep1.Controls.Add(this.btnPSD1MW1, 1, 0);
            this.pnlStep1.Controls.Add(this.btnPSD1MW2, 2, 0);
            this.pnlStep1.Controls.Add(this.btnPSD1MW3, 3, 0);
            this.pnlStep1.Location = new System.Drawing.Point(41, 60);
            this.pnlStep1.Name = "pnlStep1";
            this.pnlStep1.RowCount = 1;
            this.pnlStep1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlStep1.Size = new System.Drawing.Size(245, 303);
            this.pnlStep1.TabIndex = 2;
            // 
            // btnPSD1SW1
            // 
            this.btnPSD1SW1.BackgroundImage = global::DorveRel.Properties.Resources.PSD1SW1;
            this.btnPSD1SW1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnPSD1SW1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnPSD1SW1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnPSD1SW1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPSD1SW1.Location = new System.Drawing.Point(3, 3);
            this.btnPSD1SW1.Name = "btnPSD1SW1";
            this.btnPSD1SW1.Size = new System.Drawing.Size(55, 297);
            this.btnPSD1SW1.TabIndex = 0;
            this.btnPSD1SW1.Text = "PSD1SW1";
            this.btnPSD1SW1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnPSD1SW1.UseVisualStyleBackColor = true;
            this.btnPSD1SW1.Click += new System.EventHandler(this.btnPSD1SW1_Click);
            // 
            // btnPSD1MW1
            // 
            this.btnPSD1MW1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPSD1MW1.BackgroundImage")));
            this.btnPSD1MW1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnPSD1MW1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnPSD1MW1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnPSD1MW1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPSD1MW1.Location = new System.Drawing.Point(71, 3);
            this.btnPSD1MW1.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.btnPSD1MW1.Name = "btnPSD1MW1";
            this.btnPSD1MW1.Size = new System.Drawing.Size(48, 297);
            this.btnPSD1MW1.TabIndex = 1;
            this.btnPSD1MW1.Text = "PSD1MW1";
            this.btnPSD1MW1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnPSD1MW1.UseVisualStyleBackColor = true;
            this.btnPSD1MW1.Click += new System.EventHandler(this.btnPSD1MW1_Click);
            // 
            // btnPSD1MW2
            // 
            this.btnPSD1MW2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPSD1MW2.BackgroundImage")));
            this.btnPSD1MW2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnPSD1MW2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnPSD1MW2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnPSD1MW2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPSD1MW2.Location = new System.Drawing.Point(132, 3);
            this.btnPSD1MW2.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.btnPSD1MW2.Name = "btnPSD1MW2";
            this.btnPSD1MW2.Size = new System.Drawing.Size(48, 297);
            this.btnPSD1MW2.TabIndex = 2;
            this.btnPSD1MW2.Text = "PSD1MW2";
            this.btnPSD1MW2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnPSD1MW2.UseVisualStyleBackColor = true;
            this.btnPSD1MW2.Click += new System.EventHandler(this.btnPSD1MW2_Click);
            // 
            // btnPSD1MW3
            // 
            this.btnPSD1MW3.BackgroundImage = global::DorveRel.Properties.Resources.PSD1MW3;
            this.btnPSD1MW3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnPSD1MW3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnPSD1MW3.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnPSD1MW3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPSD1MW3.Location = new System.Drawing.Point(193, 3);
            this.btnPSD1MW3.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.btnPSD1MW3.Name = "btnPSD1MW3";
            this.btnPSD1MW3.Size = new System.Drawing.Size(49, 297);
            this.btnPSD1MW3.TabIndex = 3;
            this.btnPSD1MW3.Text = "PSD1MW3";
            this.btnPSD1MW3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnPSD1MW3.UseVisualStyleBackColor = true;
            this.btnPSD1MW3.Click += new System.EventHandler(this.btnPSD1MW3_Click);
            // 
            // pnlStep2
            // 
            this.pnlStep2.Location = new System.Drawing.Point(407, 135);
            this.pnlStep2.Name = "pnlStep2";
            // 
            // pnlStep2.Panel1
            // 
            this.pnlStep2.Panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlStep2.Size = new System.Drawing.Size(150, 100);
            this.pnlStep2.SplitterDistance = 33;
            this.pnlStep2.TabIndex = 3;
            // 
            // pnlOptions
            // 
            this.pnlOptions.ColumnCount = 1;
            this.pnlOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlOptions.Controls.Add(this.cbxCustomizing, 0, 5);
            this.pnlOptions.Controls.Add(this.cbxOption2, 0, 4);
            this.pnlOptions.Controls.Add(this.cbxOption1, 0, 3);
            this.pnlOptions.Controls.Add(this.cbxFeedback, 0, 2);
            this.pnlOptions.Controls.Add(this.cbxFieldbus, 0, 1);
            this.pnlOptions.Controls.Add(this.cbxTechnology, 0, 0);
            this.pnlOptions.Location = new System.Drawing.Point(581, 49);
            this.pnlOptions.Name = "pnlOptions";
            this.pnlOptions.RowCount = 6;
            this.pnlOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.pnlOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.pnlOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.pnlOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.pnlOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.pnlOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.pnlOptions.Size = new System.Drawing.Size(200, 186);
            this.pnlOptions.TabIndex = 6;
            this.pnlOptions.Visible = false;
            // 
            // cbxCustomizing
            // 
            this.cbxCustomizing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbxCustomizing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCustomizing.FormattingEnabled = true;
            this.cbxCustomizing.Items.AddRange(new object[] {
            "000 non Customized"});
            this.cbxCustomizing.Location = new System.Drawing.Point(3, 103);
            this.cbxCustomizing.Name = "cbxCustomizing";
            this.cbxCustomizing.Size = new System.Drawing.Size(194, 21);
            this.cbxCustomizing.TabIndex = 5;
            this.cbxCustomizing.SelectedIndexChanged += new System.EventHandler(this.Options_SelectedIndexChanged);
            // 
            // cbxOption2
            // 
            this.cbxOption2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbxOption2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxOption2.FormattingEnabled = true;
            this.cbxOption2.Items.AddRange(new object[] {
            "0 No Option"});
            this.cbxOption2.Location = new System.Drawing.Point(3, 83);
            this.cbxOption2.Name = "cbxOption2";
            this.cbxOption2.Size = new System.Drawing.Size(194, 21);
            this.cbxOption2.TabIndex = 4;
            this.cbxOption2.SelectedIndexChanged += new System.EventHandler(this.Options_SelectedIndexChanged);
            // 
            // cbxOption1
            // 
            this.cbxOption1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbxOption1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxOption1.FormattingEnabled = true;
            this.cbxOption1.Location = new System.Drawing.Point(3, 63);
            this.cbxOption1.Name = "cbxOption1";
            this.cbxOption1.Size = new System.Drawing.Size(194, 21);
            this.cbxOption1.TabIndex = 3;
            this.cbxOption1.SelectedIndexChanged += new System.EventHandler(this.Options_SelectedIndexChanged);
            // 
            // cbxFeedback
            // 
            this.cbxFeedback.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbxFeedback.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxFeedback.FormattingEnabled = true;
            this.cbxFeedback.Items.AddRange(new object[] {
            "1 DSL"});
            this.cbxFeedback.Location = new System.Drawing.Point(3, 43);
            this.cbxFeedback.Name = "cbxFeedback";
            this.cbxFeedback.Size = new System.Drawing.Size(194, 21);
            this.cbxFeedback.TabIndex = 2;
            this.cbxFeedback.SelectedIndexChanged += new System.EventHandler(this.Options_SelectedIndexChanged);
            // 
            // cbxFieldbus
            // 
            this.cbxFieldbus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbxFieldbus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxFieldbus.FormattingEnabled = true;
            this.cbxFieldbus.Items.AddRange(new object[] {
            "1 EtherCAT",
            "2 Multi fieldbus (default PROFINET)"});
            this.cbxFieldbus.Location = new System.Drawing.Point(3, 23);
            this.cbxFieldbus.Name = "cbxFieldbus";
            this.cbxFieldbus.Size = new System.Drawing.Size(194, 21);
            this.cbxFieldbus.TabIndex = 1;
            this.cbxFieldbus.SelectedIndexChanged += new System.EventHandler(this.Options_SelectedIndexChanged);
            // 
            // cbxTechnology
            // 
            this.cbxTechnology.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbxTechnology.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxTechnology.Location = new System.Drawing.Point(3, 3);
            this.cbxTechnology.Name = "cbxTechnology";
            this.cbxTechnology.Size = new System.Drawing.Size(194, 21);
            this.cbxTechnology.TabIndex = 0;
            this.cbxTechnology.SelectedIndexChanged += new System.EventHandler(this.Options_SelectedIndexChanged);
            // 
            // PSDgui_Select_PSD_Ordercode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(820, 529);
            this.Controls.Add(this.pnlOptions);
            this.Controls.Add(this.pnlStep2);
            this.Controls.Add(this.pnlStep1);
            this.Controls.Add(this.tsBottom);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PSDgui_Select_PSD_Ordercode";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select PSD ordercode";
            this.Load += new System.EventHandler(this.PSDguiSelPSD_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tsBottom.ResumeLayout(false);
            this.tsBottom.PerformLayout();
            this.pnlStep1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlStep2)).EndInit();
            this.pnlStep2.ResumeLayout(false);
            this.pnlOptions.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStrip tsBottom;
        private System.Windows.Forms.TableLayoutPanel pnlStep1;
        private System.Windows.Forms.Button btnPSD1SW1;
        private System.Windows.Forms.Button btnPSD1MW1;
        private System.Windows.Forms.Button btnPSD1MW2;
        private System.Windows.Forms.Button btnPSD1MW3;
        private System.Windows.Forms.ToolStripButton btnBACK;
        private System.Windows.Forms.ToolStripLabel lblUserHint;
        private System.Windows.Forms.SplitContainer pnlStep2;
        private System.Windows.Forms.TableLayoutPanel pnlOptions;
        private System.Windows.Forms.ComboBox cbxCustomizing;
        private System.Windows.Forms.ComboBox cbxOption2;
        private System.Windows.Forms.ComboBox cbxOption1;
        private System.Windows.Forms.ComboBox cbxFeedback;
        private System.Windows.Forms.ComboBox cbxFieldbus;
        private System.Windows.Forms.ComboBox cbxTechnology;
        private bool initflag = true;
    }
}
