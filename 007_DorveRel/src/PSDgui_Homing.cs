/*
 * A dialog that helps choose a homing mode for one axis. The ticked checkboxes form a bitmask, and
 * the bitmask decides which mode numbers the drop-down lists. When an entry is selected, its mode
 * number is parsed back from the display text, a matching picture is shown and Accept is enabled.
 * Accept writes that mode into the axis metadata given to the constructor, while Cancel only
 * closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace DorveRel
{
    public class PSDgui_Homing : Form
    {
        /// <summary>
        /// Supplies AxisNo for the title and receives the chosen mode through
        /// GetAxis.Homing.HomingMode on Accept.
        /// </summary>
        PSD_CFG_WizMetaData meta;
        string pathPIC;

        private PictureBox picHoming;
        private GroupBox gbxHoming;
        private CheckBox chk4;
        private CheckBox chk3;
        private CheckBox chk2;
        private CheckBox chk1;
        private Label lblHint;
        private ComboBox cbxModeSelector;
        private Button btnCancel;
        private Button btnAccept;

        private IContainer components = null;

        public PSDgui_Homing(PSD_CFG_WizMetaData metadata)
        {
            InitializeComponent();

            meta = metadata;

            // Must be set before LoadPicture runs, because LoadPicture builds every image path
            // from it.
            pathPIC = System.IO.Path.Combine(PSD_core.PATH_DB, "DOC", "PIC");
            LoadPicture(0);
            // With no box ticked the mask is 0, so the list starts with modes 37, 128 and 129.
            FillSelectionList();

            this.Text = string.Format("Selection Assistance for the Homing mode Axis {0}", meta.AxisNo);

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnAccept_Click(object sender, EventArgs e)
        {
            // Accept is enabled only while an item is selected, so SelectedItem is non-null here.
            string s = cbxModeSelector.SelectedItem.ToString();
            int hno = GetHomingNo(s);

            meta.GetAxis.Homing.HomingMode = (eHomingMode)(short)hno;
            Close();
        }

        /// <summary>
        /// Packs the boxes as chk1=1, chk2=2, chk3=4, chk4=8; for example, chk1 plus chk3 gives 5.
        /// </summary>
        int GetCheckState()
        {
            int n = 0;
            if (chk1.Checked) ++n;
            if (chk2.Checked) n += 2;
            if (chk3.Checked) n += 4;
            if (chk4.Checked) n += 8;

            return n;
        }
        private void chk1_CheckStateChanged(object sender, EventArgs e)
        {
            // chk4 is shown only while chk1 is ticked and is cleared on every chk1 change, so bit
            // 8 only ever appears together with bit 1.
            chk4.Visible = chk1.Checked;
            chk4.Checked = false;
            FillSelectionList();
        }

        private void chk2_CheckStateChanged(object sender, EventArgs e)
        {
            FillSelectionList();
        }

        private void chk3_CheckStateChanged(object sender, EventArgs e)
        {
            FillSelectionList();
        }

        private void chk4_CheckStateChanged(object sender, EventArgs e)
        {
            FillSelectionList();
        }

        /// <summary>
        /// Masks without a branch, such as 13 (chk1+chk3+chk4), leave the list empty, so Accept
        /// stays disabled.
        /// </summary>
        private void FillSelectionList()
        {
            cbxModeSelector.Items.Clear();
            lblHint.Visible = true;
            // Clearing the items drops any selection, so Accept is disabled again until a new
            // choice is made.
            btnAccept.Enabled = false;

            int n = GetCheckState();
           
            LoadPicture(0);

            if (n==0)
            {
                AddHomingMode(37);
                AddHomingMode(128);
                AddHomingMode(129);
            }
            else if (n==1)
            {
                AddHomingMode(19);
                AddHomingMode(20);
            }
            else if (n==2)
            {
                AddHomingMode(33);
                AddHomingMode(34);
            }
            else if (n==3)
            {
                AddHomingMode(3);
                AddHomingMode(4);
            }           
            else if (n==4)
            {
                AddHomingMode(17);
                AddHomingMode(18);
            }
            else if (n==5)
            {
                AddHomingMode(23);
                AddHomingMode(24);
                AddHomingMode(25);
                AddHomingMode(26);
            }
            else if (n==6)
            {
                AddHomingMode(1);
                AddHomingMode(2);
            }
            else if (n==7)
            {
                AddHomingMode(7);
                AddHomingMode(8);
                AddHomingMode(9);
                AddHomingMode(10);
            }
            else if (n==9)
            {
                AddHomingMode(21);
                AddHomingMode(22);
            }
            else if (n==11)
            {
                AddHomingMode(5);
                AddHomingMode(6);
            }
            else if (n==15)
            {
                AddHomingMode(11);
                AddHomingMode(12);
                AddHomingMode(13);
                AddHomingMode(14);
            }
        }

        private void AddHomingMode(int no)
        {
            eHomingMode mode = (eHomingMode)(short)no;
            // The text after the first underscore of the enum name is used as the description.
            string[] parts = mode.ToString().Split('_');

            // Modes below 128 show a zero-padded number, e.g. 19 becomes "019 - …". Modes 128 and
            // 129 show "UserMode1" and "UserMode2" (no - 127) instead.
            if (no < 128)
                cbxModeSelector.Items.Add(string.Format("{0} - {1}", no.ToString("D3"), parts[1]));
            else
                cbxModeSelector.Items.Add(string.Format("UserMode{2} - {1}", no.ToString("D3"), parts[1], no - 127));
        }

        private void cbxModeSelector_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnAccept.Enabled = cbxModeSelector.SelectedItem != null;
            lblHint.Visible = cbxModeSelector.SelectedItem == null;
            LoadSelectedPicture();
        }

        private int GetHomingNo(string s)
        {
            // Reverses AddHomingMode's format. "019 - …" parses to 19, while "Use" fails to parse,
            // leaving -1 for the UserMode prefix checks.
            string p= s.Substring(0, 3);
            int n = -1;
            try
            {
                n = int.Parse(p);
            }
            catch { };

            if (n==-1)
            {
                if (s.StartsWith("UserMode1"))
                {
                    n = 128;
                }
                if (s.StartsWith("UserMode2"))
                {
                    n = 129;
                }
            }


            return n;
        }

        private void LoadSelectedPicture()
        {
            if (cbxModeSelector.SelectedItem == null) return;

            string s = cbxModeSelector.SelectedItem.ToString();
            LoadPicture(GetHomingNo(s));
        }

        private void LoadPicture(int no)
        {
            // Mode 19 looks for MN_MODE19.png, without padding. If that is missing, ph.png is
            // used, and if both are missing the picture is cleared.
            string fn = System.IO.Path.Combine(pathPIC, string.Format("MN_MODE{0}.png", no));
            if (System.IO.File.Exists(fn))
            {
                picHoming.Image = System.Drawing.Image.FromFile(fn);
                return;
            }

            fn = System.IO.Path.Combine(pathPIC, "ph.png");
            if (System.IO.File.Exists(fn))
            {
                picHoming.Image = System.Drawing.Image.FromFile(fn);
                return;
            }

            picHoming.Image = null;
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer's component container along with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PSDgui_Homing));
            this.picHoming = new System.Windows.Forms.PictureBox();
            this.gbxHoming = new System.Windows.Forms.GroupBox();
            this.chk4 = new System.Windows.Forms.CheckBox();
            this.chk3 = new System.Windows.Forms.CheckBox();
            this.chk2 = new System.Windows.Forms.CheckBox();
            this.chk1 = new System.Windows.Forms.CheckBox();
            this.lblHint = new System.Windows.Forms.Label();
            this.cbxModeSelector = new System.Windows.Forms.ComboBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnAccept = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.picHoming)).BeginInit();
            this.gbxHoming.SuspendLayout();
            this.SuspendLayout();
            // 
            // picHoming
            // 
            this.picHoming.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.picHoming.BackColor = System.Drawing.Color.Silver;
            this.picHoming.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picHoming.Location = new System.Drawing.Point(12, 0);
            this.picHoming.Margin = new System.Windows.Forms.Padding(10);
            this.picHoming.Name = "picHoming";
            this.picHoming.Padding = new System.Windows.Forms.Padding(20, 5, 20, 5);
            this.picHoming.Size = new System.Drawing.Size(596, 310);
            this.picHoming.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picHoming.TabIndex = 0;
            this.picHoming.TabStop = false;
            // 
            // gbxHoming
            // 
            this.gbxHoming.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxHoming.Controls.Add(this.chk4);
            this.gbxHoming.Controls.Add(this.chk3);
            this.gbxHoming.Controls.Add(this.chk2);
            this.gbxHoming.Controls.Add(this.chk1);
            this.gbxHoming.Location = new System.Drawing.Point(12, 312);
            this.gbxHoming.Name = "gbxHoming";
            this.gbxHoming.Size = new System.Drawing.Size(596, 131);
            this.gbxHoming.TabIndex = 1;
            this.gbxHoming.TabStop = false;
            // 
            // chk4
            // 
            this.chk4.AutoSize = true;
            this.chk4.Location = new System.Drawing.Point(19, 99);
            this.chk4.Name = "chk4";
            this.chk4.Size = new System.Drawing.Size(334, 17);
            this.chk4.TabIndex = 0;
            this.chk4.Text = "Home to negative edge of Home switch (Standard: positive edge)";
            this.chk4.UseVisualStyleBackColor = true;
            this.chk4.Visible = false;
            this.chk4.CheckStateChanged += new System.EventHandler(this.chk4_CheckStateChanged);
            // 
            // chk3
            // 
            this.chk3.AutoSize = true;
            this.chk3.Location = new System.Drawing.Point(19, 76);
            this.chk3.Name = "chk3";
            this.chk3.Size = new System.Drawing.Size(307, 17);
            this.chk3.TabIndex = 0;
            this.chk3.Text = "Use of HW travel limit switch or current limit as Home switch";
            this.chk3.UseVisualStyleBackColor = true;
            this.chk3.CheckStateChanged += new System.EventHandler(this.chk3_CheckStateChanged);
            // 
            // chk2
            // 
            this.chk2.AutoSize = true;
            this.chk2.Location = new System.Drawing.Point(19, 53);
            this.chk2.Name = "chk2";
            this.chk2.Size = new System.Drawing.Size(276, 17);
            this.chk2.TabIndex = 0;
            this.chk2.Text = "Use of motor reference point (feedback zero position)";
            this.chk2.UseVisualStyleBackColor = true;
            this.chk2.CheckStateChanged += new System.EventHandler(this.chk2_CheckStateChanged);
            // 
            // chk1
            // 
            this.chk1.AutoSize = true;
            this.chk1.Location = new System.Drawing.Point(19, 30);
            this.chk1.Name = "chk1";
            this.chk1.Size = new System.Drawing.Size(196, 17);
            this.chk1.TabIndex = 0;
            this.chk1.Text = "Use of Machine Zero (Home) switch";
            this.chk1.UseVisualStyleBackColor = true;
            this.chk1.CheckStateChanged += new System.EventHandler(this.chk1_CheckStateChanged);
            // 
            // lblHint
            // 
            this.lblHint.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblHint.BackColor = System.Drawing.Color.Yellow;
            this.lblHint.Location = new System.Drawing.Point(12, 458);
            this.lblHint.Name = "lblHint";
            this.lblHint.Size = new System.Drawing.Size(596, 23);
            this.lblHint.TabIndex = 2;
            this.lblHint.Text = "Please select the desired Homing mode below";
            this.lblHint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cbxModeSelector
            // 
            this.cbxModeSelector.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxModeSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxModeSelector.FormattingEnabled = true;
            this.cbxModeSelector.Location = new System.Drawing.Point(12, 484);
            this.cbxModeSelector.Name = "cbxModeSelector";
            this.cbxModeSelector.Size = new System.Drawing.Size(596, 21);
            this.cbxModeSelector.TabIndex = 3;
            this.cbxModeSelector.SelectedIndexChanged += new System.EventHandler(this.cbxModeSelector_SelectedIndexChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(533, 525);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnAccept
            // 
            this.btnAccept.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAccept.Enabled = false;
            this.btnAccept.Location = new System.Drawing.Point(12, 525);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(292, 23);
            this.btnAccept.TabIndex = 4;
            this.btnAccept.Text = "Accept Homing mode";
            this.btnAccept.UseVisualStyleBackColor = true;
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // PSDgui_Homing
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(620, 557);
            this.Controls.Add(this.picHoming);
            this.Controls.Add(this.btnAccept);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.cbxModeSelector);
            this.Controls.Add(this.lblHint);
            this.Controls.Add(this.gbxHoming);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PSDgui_Homing";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PSDgui_Homing";
            ((System.ComponentModel.ISupportInitialize)(this.picHoming)).EndInit();
            this.gbxHoming.ResumeLayout(false);
            this.gbxHoming.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
