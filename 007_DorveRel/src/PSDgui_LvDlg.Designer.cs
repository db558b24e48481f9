namespace DorveRel
{
	partial class PSDgui_LvDlg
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PSDgui_LvDlg));
			this.pnlBottom = new System.Windows.Forms.Panel();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnAccept = new System.Windows.Forms.Button();
			this.pnlTop = new System.Windows.Forms.Panel();
			this.lblCaption = new System.Windows.Forms.Label();
			this.tcSafety = new System.Windows.Forms.TabControl();
			this.tpUserPassword = new System.Windows.Forms.TabPage();
			this.lblOption1 = new System.Windows.Forms.Label();
			this.edtOption1 = new System.Windows.Forms.TextBox();
			this.lblHint = new System.Windows.Forms.Label();
			this.lblPassword = new System.Windows.Forms.Label();
			this.edtPassword = new System.Windows.Forms.TextBox();
			this.lblUser = new System.Windows.Forms.Label();
			this.edtUser = new System.Windows.Forms.TextBox();
			this.tpCompareParameters = new System.Windows.Forms.TabPage();
			this.lvParam = new System.Windows.Forms.ListView();
			this.colName = new System.Windows.Forms.ColumnHeader();
			this.colWizard = new System.Windows.Forms.ColumnHeader();
			this.colSafety = new System.Windows.Forms.ColumnHeader();
			this.tpShowAsciiReport = new System.Windows.Forms.TabPage();
			this.rtfAscii = new System.Windows.Forms.RichTextBox();
			this.btnAccept2 = new System.Windows.Forms.Button();
			this.pBar = new System.Windows.Forms.ProgressBar();
			this.tpReboot = new System.Windows.Forms.TabPage();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.pnlBottom.SuspendLayout();
			this.pnlTop.SuspendLayout();
			this.tcSafety.SuspendLayout();
			this.tpUserPassword.SuspendLayout();
			this.tpCompareParameters.SuspendLayout();
			this.tpShowAsciiReport.SuspendLayout();
			this.tpReboot.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlBottom
			// 
			this.pnlBottom.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
			this.pnlBottom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlBottom.BackgroundImage")));
			this.pnlBottom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.pnlBottom.CausesValidation = false;
			this.pnlBottom.Controls.Add(this.btnCancel);
			this.pnlBottom.Controls.Add(this.btnAccept);
			this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottom.Location = new System.Drawing.Point(0, 448);
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.Size = new System.Drawing.Size(668, 76);
			this.pnlBottom.TabIndex = 2;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
			this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnCancel.Location = new System.Drawing.Point(476, 6);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(187, 61);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "CANCEL";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnAccept
			// 
			this.btnAccept.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnAccept.Image = ((System.Drawing.Image)(resources.GetObject("btnAccept.Image")));
			this.btnAccept.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnAccept.Location = new System.Drawing.Point(5, 6);
			this.btnAccept.Name = "btnAccept";
			this.btnAccept.Size = new System.Drawing.Size(187, 61);
			this.btnAccept.TabIndex = 0;
			this.btnAccept.Text = "ACCEPT";
			this.btnAccept.UseVisualStyleBackColor = true;
			this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
			// 
			// pnlTop
			// 
			this.pnlTop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlTop.BackgroundImage")));
			this.pnlTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.pnlTop.Controls.Add(this.lblCaption);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(668, 50);
			this.pnlTop.TabIndex = 3;
			// 
			// lblCaption
			// 
			this.lblCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lblCaption.BackColor = System.Drawing.Color.Yellow;
			this.lblCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCaption.Location = new System.Drawing.Point(67, 7);
			this.lblCaption.Name = "lblCaption";
			this.lblCaption.Size = new System.Drawing.Size(547, 37);
			this.lblCaption.TabIndex = 0;
			this.lblCaption.Text = "Group Comparison";
			this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// tcSafety
			// 
			this.tcSafety.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
			this.tcSafety.Controls.Add(this.tpUserPassword);
			this.tcSafety.Controls.Add(this.tpCompareParameters);
			this.tcSafety.Controls.Add(this.tpShowAsciiReport);
			this.tcSafety.Controls.Add(this.tpReboot);
			this.tcSafety.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tcSafety.Location = new System.Drawing.Point(0, 50);
			this.tcSafety.Multiline = true;
			this.tcSafety.Name = "tcSafety";
			this.tcSafety.SelectedIndex = 0;
			this.tcSafety.Size = new System.Drawing.Size(668, 398);
			this.tcSafety.TabIndex = 5;
			// 
			// tpUserPassword
			// 
			this.tpUserPassword.Controls.Add(this.lblOption1);
			this.tpUserPassword.Controls.Add(this.edtOption1);
			this.tpUserPassword.Controls.Add(this.lblHint);
			this.tpUserPassword.Controls.Add(this.lblPassword);
			this.tpUserPassword.Controls.Add(this.edtPassword);
			this.tpUserPassword.Controls.Add(this.lblUser);
			this.tpUserPassword.Controls.Add(this.edtUser);
			this.tpUserPassword.Location = new System.Drawing.Point(4, 25);
			this.tpUserPassword.Name = "tpUserPassword";
			this.tpUserPassword.Padding = new System.Windows.Forms.Padding(3);
			this.tpUserPassword.Size = new System.Drawing.Size(660, 369);
			this.tpUserPassword.TabIndex = 0;
			this.tpUserPassword.Text = "Login";
			this.tpUserPassword.UseVisualStyleBackColor = true;
			// 
			// lblOption1
			// 
			this.lblOption1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblOption1.Location = new System.Drawing.Point(47, 179);
			this.lblOption1.Name = "lblOption1";
			this.lblOption1.Size = new System.Drawing.Size(338, 23);
			this.lblOption1.TabIndex = 6;
			this.lblOption1.Text = "Option1";
			this.lblOption1.Visible = false;
			// 
			// edtOption1
			// 
			this.edtOption1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.edtOption1.Location = new System.Drawing.Point(51, 205);
			this.edtOption1.MaxLength = 8;
			this.edtOption1.Name = "edtOption1";
			this.edtOption1.Size = new System.Drawing.Size(187, 26);
			this.edtOption1.TabIndex = 5;
			this.edtOption1.Visible = false;
			// 
			// lblHint
			// 
			this.lblHint.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lblHint.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblHint.Location = new System.Drawing.Point(3, 299);
			this.lblHint.Name = "lblHint";
			this.lblHint.Size = new System.Drawing.Size(654, 67);
			this.lblHint.TabIndex = 4;
			this.lblHint.Text = "Please enter your  name and password";
			this.lblHint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblPassword
			// 
			this.lblPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPassword.Location = new System.Drawing.Point(47, 90);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(338, 23);
			this.lblPassword.TabIndex = 3;
			this.lblPassword.Text = "Password (8 chars)";
			// 
			// edtPassword
			// 
			this.edtPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.edtPassword.Location = new System.Drawing.Point(51, 116);
			this.edtPassword.MaxLength = 8;
			this.edtPassword.Name = "edtPassword";
			this.edtPassword.Size = new System.Drawing.Size(187, 26);
			this.edtPassword.TabIndex = 2;
			this.edtPassword.UseSystemPasswordChar = true;
			this.edtPassword.MouseDown += new System.Windows.Forms.MouseEventHandler(this.edtPassword_MouseDown);
			// 
			// lblUser
			// 
			this.lblUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblUser.Location = new System.Drawing.Point(47, 25);
			this.lblUser.Name = "lblUser";
			this.lblUser.Size = new System.Drawing.Size(338, 23);
			this.lblUser.TabIndex = 1;
			this.lblUser.Text = "User (max 8 chars)";
			// 
			// edtUser
			// 
			this.edtUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.edtUser.Location = new System.Drawing.Point(51, 51);
			this.edtUser.MaxLength = 8;
			this.edtUser.Name = "edtUser";
			this.edtUser.Size = new System.Drawing.Size(187, 26);
			this.edtUser.TabIndex = 0;
			// 
			// tpCompareParameters
			// 
			this.tpCompareParameters.Controls.Add(this.lvParam);
			this.tpCompareParameters.Location = new System.Drawing.Point(4, 25);
			this.tpCompareParameters.Name = "tpCompareParameters";
			this.tpCompareParameters.Padding = new System.Windows.Forms.Padding(3);
			this.tpCompareParameters.Size = new System.Drawing.Size(660, 369);
			this.tpCompareParameters.TabIndex = 1;
			this.tpCompareParameters.Text = "Compare";
			this.tpCompareParameters.UseVisualStyleBackColor = true;
			// 
			// lvParam
			// 
			this.lvParam.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.colName,
			this.colWizard,
			this.colSafety});
			this.lvParam.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvParam.FullRowSelect = true;
			this.lvParam.Location = new System.Drawing.Point(3, 3);
			this.lvParam.Name = "lvParam";
			this.lvParam.Size = new System.Drawing.Size(654, 363);
			this.lvParam.TabIndex = 2;
			this.lvParam.UseCompatibleStateImageBehavior = false;
			this.lvParam.View = System.Windows.Forms.View.Details;
			// 
			// colName
			// 
			this.colName.Text = "Parameter";
			this.colName.Width = 201;
			// 
			// colWizard
			// 
			this.colWizard.Text = "Configuration Wizard";
			this.colWizard.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.colWizard.Width = 200;
			// 
			// colSafety
			// 
			this.colSafety.Text = "Configuration ReadBack";
			this.colSafety.Width = 200;
			// 
			// tpShowAsciiReport
			// 
			this.tpShowAsciiReport.Controls.Add(this.rtfAscii);
			this.tpShowAsciiReport.Controls.Add(this.btnAccept2);
			this.tpShowAsciiReport.Controls.Add(this.pBar);
			this.tpShowAsciiReport.Location = new System.Drawing.Point(4, 25);
			this.tpShowAsciiReport.Name = "tpShowAsciiReport";
			this.tpShowAsciiReport.Padding = new System.Windows.Forms.Padding(3);
			this.tpShowAsciiReport.Size = new System.Drawing.Size(660, 369);
			this.tpShowAsciiReport.TabIndex = 2;
			this.tpShowAsciiReport.Text = "Ascii";
			this.tpShowAsciiReport.UseVisualStyleBackColor = true;
			// 
			// rtfAscii
			// 
			this.rtfAscii.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rtfAscii.Location = new System.Drawing.Point(3, 3);
			this.rtfAscii.Margin = new System.Windows.Forms.Padding(10);
			this.rtfAscii.Name = "rtfAscii";
			this.rtfAscii.ReadOnly = true;
			this.rtfAscii.Size = new System.Drawing.Size(654, 279);
			this.rtfAscii.TabIndex = 5;
			this.rtfAscii.Text = "";
			// 
			// btnAccept2
			// 
			this.btnAccept2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.btnAccept2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnAccept2.Image = ((System.Drawing.Image)(resources.GetObject("btnAccept2.Image")));
			this.btnAccept2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnAccept2.Location = new System.Drawing.Point(3, 282);
			this.btnAccept2.Name = "btnAccept2";
			this.btnAccept2.Size = new System.Drawing.Size(654, 61);
			this.btnAccept2.TabIndex = 7;
			this.btnAccept2.Text = "ACCEPT";
			this.btnAccept2.UseVisualStyleBackColor = true;
			this.btnAccept2.Visible = false;
			this.btnAccept2.Click += new System.EventHandler(this.btnAccept_Click);
			// 
			// pBar
			// 
			this.pBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pBar.Location = new System.Drawing.Point(3, 343);
			this.pBar.Name = "pBar";
			this.pBar.Size = new System.Drawing.Size(654, 23);
			this.pBar.TabIndex = 6;
			this.pBar.Value = 50;
			this.pBar.Visible = false;
			// 
			// tpReboot
			// 
			this.tpReboot.Controls.Add(this.progressBar);
			this.tpReboot.Location = new System.Drawing.Point(4, 25);
			this.tpReboot.Name = "tpReboot";
			this.tpReboot.Size = new System.Drawing.Size(660, 369);
			this.tpReboot.TabIndex = 3;
			this.tpReboot.Text = "Safety reboot after download";
			this.tpReboot.UseVisualStyleBackColor = true;
			// 
			// progressBar
			// 
			this.progressBar.Location = new System.Drawing.Point(8, 119);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(644, 101);
			this.progressBar.TabIndex = 0;
			this.progressBar.Value = 99;
			// 
			// PSDgui_LvDlg
			// 
			this.AcceptButton = this.btnAccept;
			this.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(668, 524);
			this.ControlBox = false;
			this.Controls.Add(this.tcSafety);
			this.Controls.Add(this.pnlTop);
			this.Controls.Add(this.pnlBottom);
			this.DoubleBuffered = true;
			this.Name = "PSDgui_LvDlg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "PSDguiLvDlg";
			this.Activated += new System.EventHandler(this.PSDguiLvDlg_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PSDguiLvDlg_FormClosing);
			this.Load += new System.EventHandler(this.PSDguiLvDlg_Load);
			this.Leave += new System.EventHandler(this.PSDguiLvDlg_Leave);
			this.pnlBottom.ResumeLayout(false);
			this.pnlTop.ResumeLayout(false);
			this.tcSafety.ResumeLayout(false);
			this.tpUserPassword.ResumeLayout(false);
			this.tpUserPassword.PerformLayout();
			this.tpCompareParameters.ResumeLayout(false);
			this.tpShowAsciiReport.ResumeLayout(false);
			this.tpReboot.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Panel pnlBottom;
		private System.Windows.Forms.Panel pnlTop;
		private System.Windows.Forms.Label lblCaption;
		public System.Windows.Forms.TabControl tcSafety;
		private System.Windows.Forms.TabPage tpUserPassword;
		private System.Windows.Forms.TabPage tpCompareParameters;
		public System.Windows.Forms.ColumnHeader colName;
		private System.Windows.Forms.ColumnHeader colWizard;
		private System.Windows.Forms.ColumnHeader colSafety;
		private System.Windows.Forms.TabPage tpShowAsciiReport;
		public System.Windows.Forms.TextBox edtPassword;
		public System.Windows.Forms.TextBox edtUser;
		public System.Windows.Forms.Button btnCancel;
		public System.Windows.Forms.Button btnAccept;
		public System.Windows.Forms.Label lblPassword;
		public System.Windows.Forms.Label lblUser;
		public System.Windows.Forms.ListView lvParam;
		public System.Windows.Forms.RichTextBox rtfAscii;
		public System.Windows.Forms.Label lblHint;
		public System.Windows.Forms.ProgressBar pBar;
		public System.Windows.Forms.Button btnAccept2;
		public System.Windows.Forms.Label lblOption1;
		public System.Windows.Forms.TextBox edtOption1;
		private System.Windows.Forms.TabPage tpReboot;
		private System.Windows.Forms.ProgressBar progressBar;
	}
}
