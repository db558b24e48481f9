namespace DorveRel
{
    partial class PSD_OPT_InbView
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlSetupMode = new System.Windows.Forms.Panel();
            this.btnSetupOnOff = new System.Windows.Forms.Button();
            this.pnlMotorPower = new System.Windows.Forms.Panel();
            this.btnMotorPowereOnOff = new System.Windows.Forms.Button();
            this.tlpActionButtons = new System.Windows.Forms.TableLayoutPanel();
            this.btnHome = new System.Windows.Forms.Button();
            this.btnStopMove = new System.Windows.Forms.Button();
            this.btnJogPlus = new System.Windows.Forms.Button();
            this.btnJogMinus = new System.Windows.Forms.Button();
            this.pnlAction = new System.Windows.Forms.Panel();
            this.tlpActionButtons2 = new System.Windows.Forms.TableLayoutPanel();
            this.btnLC_Reset = new System.Windows.Forms.Button();
            this.btnLC_OnOFF = new System.Windows.Forms.Button();
            this.btnAutoTuning = new System.Windows.Forms.Button();
            this.btnBrake = new System.Windows.Forms.Button();
            this.pnlTestMovement = new System.Windows.Forms.TableLayoutPanel();
            this.btnTestMoveSettings = new System.Windows.Forms.Button();
            this.btnStartTestMove = new System.Windows.Forms.Button();
            this.pnlProfilePlayer = new System.Windows.Forms.Panel();
            this.btnStartProfilePlayer = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlSetupMode.SuspendLayout();
            this.pnlMotorPower.SuspendLayout();
            this.tlpActionButtons.SuspendLayout();
            this.pnlAction.SuspendLayout();
            this.tlpActionButtons2.SuspendLayout();
            this.pnlTestMovement.SuspendLayout();
            this.pnlProfilePlayer.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlSetupMode
            // 
            this.pnlSetupMode.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlSetupMode.Controls.Add(this.btnSetupOnOff);
            this.pnlSetupMode.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSetupMode.Location = new System.Drawing.Point(0, 0);
            this.pnlSetupMode.Name = "pnlSetupMode";
            this.pnlSetupMode.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.pnlSetupMode.Size = new System.Drawing.Size(533, 35);
            this.pnlSetupMode.TabIndex = 0;
            // 
            // btnSetupOnOff
            // 
            this.btnSetupOnOff.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnSetupOnOff.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSetupOnOff.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSetupOnOff.Location = new System.Drawing.Point(10, 0);
            this.btnSetupOnOff.Name = "btnSetupOnOff";
            this.btnSetupOnOff.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.btnSetupOnOff.Size = new System.Drawing.Size(513, 35);
            this.btnSetupOnOff.TabIndex = 0;
            this.btnSetupOnOff.Text = "Click to activate  Setup Mode";
            this.btnSetupOnOff.UseVisualStyleBackColor = true;
            this.btnSetupOnOff.Click += new System.EventHandler(this.btnSetupOnOff_Click);
            // 
            // pnlMotorPower
            // 
            this.pnlMotorPower.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlMotorPower.Controls.Add(this.btnMotorPowereOnOff);
            this.pnlMotorPower.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMotorPower.Location = new System.Drawing.Point(0, 35);
            this.pnlMotorPower.Name = "pnlMotorPower";
            this.pnlMotorPower.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.pnlMotorPower.Size = new System.Drawing.Size(533, 35);
            this.pnlMotorPower.TabIndex = 1;
            // 
            // btnMotorPowereOnOff
            // 
            this.btnMotorPowereOnOff.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnMotorPowereOnOff.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnMotorPowereOnOff.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMotorPowereOnOff.Location = new System.Drawing.Point(10, 0);
            this.btnMotorPowereOnOff.Name = "btnMotorPowereOnOff";
            this.btnMotorPowereOnOff.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.btnMotorPowereOnOff.Size = new System.Drawing.Size(513, 35);
            this.btnMotorPowereOnOff.TabIndex = 1;
            this.btnMotorPowereOnOff.Text = "Click to power motor";
            this.btnMotorPowereOnOff.UseVisualStyleBackColor = true;
            this.btnMotorPowereOnOff.Click += new System.EventHandler(this.btnMotorPowereOnOff_Click);
            // 
            // tlpActionButtons
            // 
            this.tlpActionButtons.AutoSize = true;
            this.tlpActionButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpActionButtons.ColumnCount = 4;
            this.tlpActionButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpActionButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpActionButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpActionButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpActionButtons.Controls.Add(this.btnHome, 2, 0);
            this.tlpActionButtons.Controls.Add(this.btnStopMove, 3, 0);
            this.tlpActionButtons.Controls.Add(this.btnJogPlus, 1, 0);
            this.tlpActionButtons.Controls.Add(this.btnJogMinus, 0, 0);
            this.tlpActionButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpActionButtons.Location = new System.Drawing.Point(0, 75);
            this.tlpActionButtons.Name = "tlpActionButtons";
            this.tlpActionButtons.RowCount = 1;
            this.tlpActionButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            this.tlpActionButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpActionButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpActionButtons.Size = new System.Drawing.Size(533, 46);
            this.tlpActionButtons.TabIndex = 3;
            // 
            // btnHome
            // 
            this.btnHome.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHome.AutoSize = true;
            this.btnHome.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnHome.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnHome.Location = new System.Drawing.Point(271, 5);
            this.btnHome.Margin = new System.Windows.Forms.Padding(5);
            this.btnHome.Name = "btnHome";
            this.btnHome.Size = new System.Drawing.Size(123, 36);
            this.btnHome.TabIndex = 5;
            this.btnHome.Text = "Home";
            this.btnHome.UseVisualStyleBackColor = true;
            this.btnHome.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnHome_MouseDown);
            // 
            // btnStopMove
            // 
            this.btnStopMove.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStopMove.AutoSize = true;
            this.btnStopMove.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnStopMove.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStopMove.Image = global::DorveRel.Properties.Resources.close;
            this.btnStopMove.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnStopMove.Location = new System.Drawing.Point(404, 5);
            this.btnStopMove.Margin = new System.Windows.Forms.Padding(5);
            this.btnStopMove.Name = "btnStopMove";
            this.btnStopMove.Size = new System.Drawing.Size(124, 36);
            this.btnStopMove.TabIndex = 4;
            this.btnStopMove.Text = "Stop";
            this.btnStopMove.UseVisualStyleBackColor = true;
            this.btnStopMove.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnStopMove_MouseDown);
            // 
            // btnJogPlus
            // 
            this.btnJogPlus.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnJogPlus.AutoSize = true;
            this.btnJogPlus.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnJogPlus.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnJogPlus.Location = new System.Drawing.Point(138, 5);
            this.btnJogPlus.Margin = new System.Windows.Forms.Padding(5);
            this.btnJogPlus.Name = "btnJogPlus";
            this.btnJogPlus.Size = new System.Drawing.Size(123, 36);
            this.btnJogPlus.TabIndex = 2;
            this.btnJogPlus.Text = "JOG +";
            this.btnJogPlus.UseVisualStyleBackColor = true;
            this.btnJogPlus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnJogPlus_MouseDown);
            this.btnJogPlus.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnJogPlus_MouseUp);
            // 
            // btnJogMinus
            // 
            this.btnJogMinus.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnJogMinus.AutoSize = true;
            this.btnJogMinus.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnJogMinus.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnJogMinus.Location = new System.Drawing.Point(5, 5);
            this.btnJogMinus.Margin = new System.Windows.Forms.Padding(5);
            this.btnJogMinus.Name = "btnJogMinus";
            this.btnJogMinus.Size = new System.Drawing.Size(123, 36);
            this.btnJogMinus.TabIndex = 3;
            this.btnJogMinus.Text = "JOG - ";
            this.btnJogMinus.UseVisualStyleBackColor = true;
            this.btnJogMinus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnJogMinus_MouseDown);
            this.btnJogMinus.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnJogMinus_MouseUp);
            // 
            // pnlAction
            // 
            this.pnlAction.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlAction.BackColor = System.Drawing.SystemColors.Control;
            this.pnlAction.Controls.Add(this.tlpActionButtons2);
            this.pnlAction.Controls.Add(this.tlpActionButtons);
            this.pnlAction.Controls.Add(this.pnlTestMovement);
            this.pnlAction.Controls.Add(this.pnlProfilePlayer);
            this.pnlAction.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAction.Location = new System.Drawing.Point(0, 70);
            this.pnlAction.Name = "pnlAction";
            this.pnlAction.Size = new System.Drawing.Size(533, 159);
            this.pnlAction.TabIndex = 2;
            // 
            // tlpActionButtons2
            // 
            this.tlpActionButtons2.AutoSize = true;
            this.tlpActionButtons2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpActionButtons2.ColumnCount = 4;
            this.tlpActionButtons2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpActionButtons2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpActionButtons2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpActionButtons2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpActionButtons2.Controls.Add(this.btnLC_Reset, 3, 0);
            this.tlpActionButtons2.Controls.Add(this.btnLC_OnOFF, 2, 0);
            this.tlpActionButtons2.Controls.Add(this.btnAutoTuning, 0, 0);
            this.tlpActionButtons2.Controls.Add(this.btnBrake, 0, 0);
            this.tlpActionButtons2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpActionButtons2.Location = new System.Drawing.Point(0, 121);
            this.tlpActionButtons2.Name = "tlpActionButtons2";
            this.tlpActionButtons2.RowCount = 1;
            this.tlpActionButtons2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpActionButtons2.Size = new System.Drawing.Size(533, 38);
            this.tlpActionButtons2.TabIndex = 5;
            this.tlpActionButtons2.Paint += new System.Windows.Forms.PaintEventHandler(this.tlpActionButtons2_Paint);
            // 
            // btnLC_Reset
            // 
            this.btnLC_Reset.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLC_Reset.AutoSize = true;
            this.btnLC_Reset.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnLC_Reset.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnLC_Reset.Location = new System.Drawing.Point(404, 5);
            this.btnLC_Reset.Margin = new System.Windows.Forms.Padding(5);
            this.btnLC_Reset.Name = "btnLC_Reset";
            this.btnLC_Reset.Size = new System.Drawing.Size(124, 28);
            this.btnLC_Reset.TabIndex = 7;
            this.btnLC_Reset.Text = "LC Reset";
            this.toolTip.SetToolTip(this.btnLC_Reset, "Load Control Reset");
            this.btnLC_Reset.UseVisualStyleBackColor = true;
            this.btnLC_Reset.Click += new System.EventHandler(this.btnLoadControlReset_Click);
            // 
            // btnLC_OnOFF
            // 
            this.btnLC_OnOFF.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLC_OnOFF.AutoSize = true;
            this.btnLC_OnOFF.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnLC_OnOFF.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnLC_OnOFF.Location = new System.Drawing.Point(271, 5);
            this.btnLC_OnOFF.Margin = new System.Windows.Forms.Padding(5);
            this.btnLC_OnOFF.Name = "btnLC_OnOFF";
            this.btnLC_OnOFF.Size = new System.Drawing.Size(123, 28);
            this.btnLC_OnOFF.TabIndex = 6;
            this.btnLC_OnOFF.Text = "LC --";
            this.toolTip.SetToolTip(this.btnLC_OnOFF, "Toggle Load Control on/off");
            this.btnLC_OnOFF.UseVisualStyleBackColor = true;
            this.btnLC_OnOFF.Click += new System.EventHandler(this.btnLoadControlONOFF_Click);
            // 
            // btnAutoTuning
            // 
            this.btnAutoTuning.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAutoTuning.AutoSize = true;
            this.btnAutoTuning.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnAutoTuning.Enabled = false;
            this.btnAutoTuning.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAutoTuning.Location = new System.Drawing.Point(5, 5);
            this.btnAutoTuning.Margin = new System.Windows.Forms.Padding(5);
            this.btnAutoTuning.Name = "btnAutoTuning";
            this.btnAutoTuning.Size = new System.Drawing.Size(123, 28);
            this.btnAutoTuning.TabIndex = 5;
            this.btnAutoTuning.Text = "Auto Tuning";
            this.toolTip.SetToolTip(this.btnAutoTuning, "Show Auto Tuning panel");
            this.btnAutoTuning.UseVisualStyleBackColor = true;
            this.btnAutoTuning.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnAutoTuning_MouseDown);
            // 
            // btnBrake
            // 
            this.btnBrake.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrake.AutoSize = true;
            this.btnBrake.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnBrake.Enabled = false;
            this.btnBrake.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBrake.Location = new System.Drawing.Point(138, 5);
            this.btnBrake.Margin = new System.Windows.Forms.Padding(5);
            this.btnBrake.Name = "btnBrake";
            this.btnBrake.Size = new System.Drawing.Size(123, 28);
            this.btnBrake.TabIndex = 4;
            this.btnBrake.Text = "Brake";
            this.btnBrake.UseVisualStyleBackColor = true;
            this.btnBrake.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnBrake_MouseDown);
            // 
            // pnlTestMovement
            // 
            this.pnlTestMovement.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlTestMovement.ColumnCount = 2;
            this.pnlTestMovement.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 75F));
            this.pnlTestMovement.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.pnlTestMovement.Controls.Add(this.btnTestMoveSettings, 0, 0);
            this.pnlTestMovement.Controls.Add(this.btnStartTestMove, 0, 0);
            this.pnlTestMovement.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTestMovement.Location = new System.Drawing.Point(0, 35);
            this.pnlTestMovement.Name = "pnlTestMovement";
            this.pnlTestMovement.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.pnlTestMovement.RowCount = 1;
            this.pnlTestMovement.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.pnlTestMovement.Size = new System.Drawing.Size(533, 40);
            this.pnlTestMovement.TabIndex = 4;
            // 
            // btnTestMoveSettings
            // 
            this.btnTestMoveSettings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnTestMoveSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnTestMoveSettings.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTestMoveSettings.Location = new System.Drawing.Point(397, 3);
            this.btnTestMoveSettings.Name = "btnTestMoveSettings";
            this.btnTestMoveSettings.Size = new System.Drawing.Size(123, 34);
            this.btnTestMoveSettings.TabIndex = 5;
            this.btnTestMoveSettings.Text = "Settings";
            this.btnTestMoveSettings.UseVisualStyleBackColor = true;
            this.btnTestMoveSettings.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnTestMoveSettings_MouseDown);
            // 
            // btnStartTestMove
            // 
            this.btnStartTestMove.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnStartTestMove.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnStartTestMove.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnStartTestMove.Location = new System.Drawing.Point(13, 3);
            this.btnStartTestMove.Name = "btnStartTestMove";
            this.btnStartTestMove.Size = new System.Drawing.Size(378, 34);
            this.btnStartTestMove.TabIndex = 1;
            this.btnStartTestMove.Text = "Select and start test movement mode ...";
            this.btnStartTestMove.UseVisualStyleBackColor = true;
            this.btnStartTestMove.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnStartTestMove_MouseDown);
            // 
            // pnlProfilePlayer
            // 
            this.pnlProfilePlayer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlProfilePlayer.Controls.Add(this.btnStartProfilePlayer);
            this.pnlProfilePlayer.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlProfilePlayer.Enabled = false;
            this.pnlProfilePlayer.Location = new System.Drawing.Point(0, 0);
            this.pnlProfilePlayer.Name = "pnlProfilePlayer";
            this.pnlProfilePlayer.Size = new System.Drawing.Size(533, 35);
            this.pnlProfilePlayer.TabIndex = 3;
            this.pnlProfilePlayer.Visible = false;
            // 
            // btnStartProfilePlayer
            // 
            this.btnStartProfilePlayer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStartProfilePlayer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnStartProfilePlayer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnStartProfilePlayer.Location = new System.Drawing.Point(10, 0);
            this.btnStartProfilePlayer.Name = "btnStartProfilePlayer";
            this.btnStartProfilePlayer.Size = new System.Drawing.Size(513, 36);
            this.btnStartProfilePlayer.TabIndex = 0;
            this.btnStartProfilePlayer.Text = "Select and start profile player movement mode ...";
            this.btnStartProfilePlayer.UseVisualStyleBackColor = true;
            this.btnStartProfilePlayer.Click += new System.EventHandler(this.btnStartProfilePlayer_Click);
            // 
            // PSD_OPT_InbView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.pnlAction);
            this.Controls.Add(this.pnlMotorPower);
            this.Controls.Add(this.pnlSetupMode);
            this.Name = "PSD_OPT_InbView";
            this.Size = new System.Drawing.Size(533, 252);
            this.Load += new System.EventHandler(this.PSD_OPT_InbView_Load);
            this.pnlSetupMode.ResumeLayout(false);
            this.pnlMotorPower.ResumeLayout(false);
            this.tlpActionButtons.ResumeLayout(false);
            this.tlpActionButtons.PerformLayout();
            this.pnlAction.ResumeLayout(false);
            this.pnlAction.PerformLayout();
            this.tlpActionButtons2.ResumeLayout(false);
            this.tlpActionButtons2.PerformLayout();
            this.pnlTestMovement.ResumeLayout(false);
            this.pnlProfilePlayer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.Panel pnlSetupMode;
        public System.Windows.Forms.Button btnSetupOnOff;
        public System.Windows.Forms.Panel pnlMotorPower;
        private System.Windows.Forms.TableLayoutPanel tlpActionButtons;
        public System.Windows.Forms.Button btnJogMinus;
        public System.Windows.Forms.Button btnJogPlus;
        public System.Windows.Forms.Panel pnlAction;
        public System.Windows.Forms.Panel pnlProfilePlayer;
        public System.Windows.Forms.Button btnStartProfilePlayer;
        public System.Windows.Forms.Button btnStopMove;
        public System.Windows.Forms.Button btnHome;
        private System.Windows.Forms.ToolTip toolTip;
        public System.Windows.Forms.Button btnTestMoveSettings;
        public System.Windows.Forms.Button btnStartTestMove;
        public System.Windows.Forms.TableLayoutPanel pnlTestMovement;
        private System.Windows.Forms.TableLayoutPanel tlpActionButtons2;
        public System.Windows.Forms.Button btnBrake;
        public System.Windows.Forms.Button btnAutoTuning;
        public System.Windows.Forms.Button btnMotorPowereOnOff;
        public System.Windows.Forms.Button btnLC_Reset;
        public System.Windows.Forms.Button btnLC_OnOFF;
    }
}
