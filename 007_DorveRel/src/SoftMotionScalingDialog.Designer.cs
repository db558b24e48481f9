using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DorveRel
{
    partial class SoftMotionScalingDialog
    {
        private IContainer components = null;
        private CheckBox chkInvertDirection;
        private TextBox edt5000;
        private Label lbl1;
        private TextBox edt5001;
        private Label lbl2;
        private TextBox edt5003;
        private TextBox edt5002;
        private Label lbl3;
        private TextBox edt5005;
        private TextBox edt5004;
        private Button Cancel;
        private Button btnSubmit;
        private ErrorProvider errorProvider1;
        private Label lblHint;

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.chkInvertDirection = new CheckBox();
            this.edt5000 = new TextBox();
            this.lbl1 = new Label();
            this.edt5001 = new TextBox();
            this.lbl2 = new Label();
            this.edt5003 = new TextBox();
            this.edt5002 = new TextBox();
            this.lbl3 = new Label();
            this.edt5005 = new TextBox();
            this.edt5004 = new TextBox();
            this.Cancel = new Button();
            this.btnSubmit = new Button();
            this.errorProvider1 = new ErrorProvider(this.components);
            this.lblHint = new Label();
            ((System.ComponentModel.ISupportInitialize)this.errorProvider1).BeginInit();
            this.SuspendLayout();
            // chkInvertDirection
            this.chkInvertDirection.AutoSize = true;
            this.chkInvertDirection.Location = new System.Drawing.Point(22, 12);
            this.chkInvertDirection.Name = "chkInvertDirection";
            this.chkInvertDirection.Size = new System.Drawing.Size(96, 17);
            this.chkInvertDirection.TabIndex = 0;
            this.chkInvertDirection.Text = "Invert direction";
            this.chkInvertDirection.UseVisualStyleBackColor = true;
            // edt5000
            this.edt5000.Location = new System.Drawing.Point(22, 35);
            this.edt5000.Name = "edt5000";
            this.edt5000.Size = new System.Drawing.Size(100, 20);
            this.edt5000.TabIndex = 1;
            // lbl1
            this.lbl1.Location = new System.Drawing.Point(126, 41);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new System.Drawing.Size(247, 16);
            this.lbl1.TabIndex = 2;
            this.lbl1.Text = "increments <=> motor turns";
            this.lbl1.TextAlign = ContentAlignment.MiddleCenter;
            // edt5001
            this.edt5001.Location = new System.Drawing.Point(379, 38);
            this.edt5001.Name = "edt5001";
            this.edt5001.Size = new System.Drawing.Size(100, 20);
            this.edt5001.TabIndex = 2;
            // lbl2
            this.lbl2.Location = new System.Drawing.Point(126, 77);
            this.lbl2.Name = "lbl2";
            this.lbl2.Size = new System.Drawing.Size(247, 16);
            this.lbl2.TabIndex = 5;
            this.lbl2.Text = "motor turns <=> gear output turns";
            this.lbl2.TextAlign = ContentAlignment.MiddleCenter;
            // edt5003
            this.edt5003.Location = new System.Drawing.Point(379, 70);
            this.edt5003.Name = "edt5003";
            this.edt5003.Size = new System.Drawing.Size(100, 20);
            this.edt5003.TabIndex = 4;
            // edt5002
            this.edt5002.Location = new System.Drawing.Point(22, 71);
            this.edt5002.Name = "edt5002";
            this.edt5002.Size = new System.Drawing.Size(100, 20);
            this.edt5002.TabIndex = 3;
            // lbl3
            this.lbl3.Location = new System.Drawing.Point(126, 117);
            this.lbl3.Name = "lbl3";
            this.lbl3.Size = new System.Drawing.Size(247, 16);
            this.lbl3.TabIndex = 8;
            this.lbl3.Text = "gear output turns <=> units in application";
            this.lbl3.TextAlign = ContentAlignment.MiddleCenter;
            // edt5005
            this.edt5005.Location = new System.Drawing.Point(379, 113);
            this.edt5005.Name = "edt5005";
            this.edt5005.Size = new System.Drawing.Size(100, 20);
            this.edt5005.TabIndex = 6;
            // edt5004
            this.edt5004.Location = new System.Drawing.Point(22, 114);
            this.edt5004.Name = "edt5004";
            this.edt5004.Size = new System.Drawing.Size(100, 20);
            this.edt5004.TabIndex = 5;
            // Cancel
            this.Cancel.Image = DorveRel.Properties.Resources.choiceno;
            this.Cancel.ImageAlign = ContentAlignment.MiddleLeft;
            this.Cancel.Location = new System.Drawing.Point(378, 203);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(101, 23);
            this.Cancel.TabIndex = 8;
            this.Cancel.Text = "Cancel";
            this.Cancel.UseVisualStyleBackColor = true;
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // btnSubmit
            this.btnSubmit.Image = DorveRel.Properties.Resources.choiceyes;
            this.btnSubmit.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnSubmit.Location = new System.Drawing.Point(157, 204);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(149, 23);
            this.btnSubmit.TabIndex = 7;
            this.btnSubmit.Text = "Submit to Softmotion";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // errorProvider1
            this.errorProvider1.ContainerControl = this;
            // lblHint
            this.lblHint.BackColor = System.Drawing.Color.Yellow;
            this.lblHint.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblHint.Location = new System.Drawing.Point(22, 167);
            this.lblHint.Name = "lblHint";
            this.lblHint.Size = new System.Drawing.Size(457, 23);
            this.lblHint.TabIndex = 9;
            this.lblHint.Text = "Changes of softmotion parameter needs PSD config download !";
            this.lblHint.TextAlign = ContentAlignment.MiddleCenter;
            // SoftMotionScalingDialog
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(491, 237);
            this.Controls.Add(this.lblHint);
            this.Controls.Add(this.btnSubmit);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.lbl3);
            this.Controls.Add(this.edt5005);
            this.Controls.Add(this.edt5004);
            this.Controls.Add(this.lbl2);
            this.Controls.Add(this.edt5003);
            this.Controls.Add(this.edt5002);
            this.Controls.Add(this.lbl1);
            this.Controls.Add(this.edt5001);
            this.Controls.Add(this.edt5000);
            this.Controls.Add(this.chkInvertDirection);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "SoftMotionScalingDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "PSD Softmotion scaling parameter";
            this.Load += new System.EventHandler(this.SoftMotionScalingDialog_Load);
            ((System.ComponentModel.ISupportInitialize)this.errorProvider1).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
