using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DorveRel
{
    partial class MessageDialog
    {
        private IContainer components = null;
        private ToolStrip tsTop;
        private ToolStripButton btnSeldelio;
        private Timer delayTimer;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton btnCaption;
        private Label lblContent;
        private ToolStrip tsBottom;
        private ToolStripButton btnClose;
        private ToolStripLabel lblHint;

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof (MessageDialog));
            this.tsTop = new ToolStrip();
            this.btnSeldelio = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.btnCaption = new ToolStripButton();
            this.delayTimer = new Timer(this.components);
            this.lblContent = new Label();
            this.tsBottom = new ToolStrip();
            this.btnClose = new ToolStripButton();
            this.lblHint = new ToolStripLabel();
            this.tsTop.SuspendLayout();
            this.tsBottom.SuspendLayout();
            this.SuspendLayout();
            this.tsTop.GripMargin = new Padding(0);
            this.tsTop.GripStyle = ToolStripGripStyle.Hidden;
            this.tsTop.ImageScalingSize = new Size(25, 25);
            this.tsTop.Items.AddRange(new ToolStripItem[3]{this.btnSeldelio, this.toolStripSeparator1, this.btnCaption});
            this.tsTop.Location = new Point(0, 0);
            this.tsTop.Name = "tsTop";
            this.tsTop.Padding = new Padding(3, 0, 3, 0);
            this.tsTop.RenderMode = ToolStripRenderMode.System;
            this.tsTop.Size = new Size(707, 32);
            this.tsTop.TabIndex = 0;
            this.tsTop.Text = "toolStrip1";
            this.btnSeldelio.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnSeldelio.Image = (Image) componentResourceManager.GetObject("btnSeldelio.Image");
            this.btnSeldelio.ImageTransparentColor = Color.Magenta;
            this.btnSeldelio.Name = "btnSeldelio";
            this.btnSeldelio.Size = new Size(29, 29);
            this.btnSeldelio.Text = "Seldelio Fennotor";
            this.btnSeldelio.ToolTipText = " Seldelio Fennotor";
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 32);
            this.btnCaption.Font = new Font("Segoe UI", 12f, FontStyle.Bold);
            this.btnCaption.Image = (Image) componentResourceManager.GetObject("btnCaption.Image");
            this.btnCaption.ImageTransparentColor = Color.Magenta;
            this.btnCaption.Name = "btnCaption";
            this.btnCaption.Size = new Size(124, 29);
            this.btnCaption.Text = "theCaption";
            this.delayTimer.Tick += new System.EventHandler(this.delayTimer_Tick);
            this.lblContent.BorderStyle = BorderStyle.Fixed3D;
            this.lblContent.Dock = DockStyle.Fill;
            this.lblContent.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte) 0);
            this.lblContent.Location = new Point(0, 32);
            this.lblContent.Margin = new Padding(6);
            this.lblContent.Name = "lblContent";
            this.lblContent.Padding = new Padding(10, 20, 10, 10);
            this.lblContent.Size = new Size(707, 197);
            this.lblContent.TabIndex = 1;
            this.lblContent.Text = "content";
            this.lblContent.TextAlign = ContentAlignment.TopCenter;
            this.lblContent.MouseDown += new MouseEventHandler(this.lblContent_MouseDown);
            this.tsBottom.Dock = DockStyle.Bottom;
            this.tsBottom.GripStyle = ToolStripGripStyle.Hidden;
            this.tsBottom.ImageScalingSize = new Size(25, 25);
            this.tsBottom.Items.AddRange(new ToolStripItem[2]{this.btnClose, this.lblHint});
            this.tsBottom.Location = new Point(0, 229);
            this.tsBottom.Name = "tsBottom";
            this.tsBottom.RenderMode = ToolStripRenderMode.System;
            this.tsBottom.Size = new Size(707, 32);
            this.tsBottom.TabIndex = 2;
            this.tsBottom.Text = "toolStrip1";
            this.btnClose.Alignment = ToolStripItemAlignment.Right;
            this.btnClose.Image = DorveRel.Properties.Resources.choiceno;
            this.btnClose.ImageTransparentColor = Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(65, 29);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.lblHint.Name = "lblHint";
            this.lblHint.Size = new Size(0, 29);
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoValidate = AutoValidate.Disable;
            this.ClientSize = new Size(707, 261);
            this.Controls.Add(this.lblContent);
            this.Controls.Add(this.tsBottom);
            this.Controls.Add(this.tsTop);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Icon = (Icon) componentResourceManager.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = nameof (MessageDialog);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = nameof (MessageDialog);
            this.Shown += new System.EventHandler(this.MessageDialog_Shown);
            this.tsTop.ResumeLayout(false);
            this.tsTop.PerformLayout();
            this.tsBottom.ResumeLayout(false);
            this.tsBottom.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }
    }
}
