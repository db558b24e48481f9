namespace FenteZa
{
    partial class guiPSD1M2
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
            this.scPSD = new System.Windows.Forms.SplitContainer();
            this.lbxInfo = new System.Windows.Forms.ListBox();
            this.btnIP = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.scPSD)).BeginInit();
            this.scPSD.Panel2.SuspendLayout();
            this.scPSD.SuspendLayout();
            this.SuspendLayout();
            // 
            // scPSD
            // 
            this.scPSD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scPSD.Location = new System.Drawing.Point(0, 23);
            this.scPSD.Name = "scPSD";
            // 
            // scPSD.Panel1
            // 
            this.scPSD.Panel1.BackgroundImage = global::FenteZa.Properties.Resources.PSD1MW2;
            this.scPSD.Panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            // 
            // scPSD.Panel2
            // 
            this.scPSD.Panel2.Controls.Add(this.lbxInfo);
            this.scPSD.Size = new System.Drawing.Size(221, 176);
            this.scPSD.SplitterDistance = 44;
            this.scPSD.TabIndex = 0;
            // 
            // lbxInfo
            // 
            this.lbxInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbxInfo.FormattingEnabled = true;
            this.lbxInfo.Location = new System.Drawing.Point(0, 0);
            this.lbxInfo.Name = "lbxInfo";
            this.lbxInfo.Size = new System.Drawing.Size(173, 176);
            this.lbxInfo.TabIndex = 1;
            // 
            // btnIP
            // 
            this.btnIP.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnIP.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnIP.Location = new System.Drawing.Point(0, 0);
            this.btnIP.Name = "btnIP";
            this.btnIP.Size = new System.Drawing.Size(221, 23);
            this.btnIP.TabIndex = 2;
            this.btnIP.Text = "button1";
            this.btnIP.UseVisualStyleBackColor = true;
            this.btnIP.Click += new System.EventHandler(this.btnIP_Click);
            // 
            // guiPSD1M2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Controls.Add(this.scPSD);
            this.Controls.Add(this.btnIP);
            this.DoubleBuffered = true;
            this.Name = "guiPSD1M2";
            this.Size = new System.Drawing.Size(221, 199);
            this.scPSD.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scPSD)).EndInit();
            this.scPSD.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.SplitContainer scPSD;
        private System.Windows.Forms.ListBox lbxInfo;
        private System.Windows.Forms.Button btnIP;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
