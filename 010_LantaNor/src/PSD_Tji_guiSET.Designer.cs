namespace LantaNor
{
    partial class PSD_Tji_guiSET
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PSD_Tji_guiSET));
            this.tsTop = new System.Windows.Forms.ToolStrip();
            this.btnStart = new System.Windows.Forms.ToolStripButton();
            this.lblTjiStatus = new System.Windows.Forms.ToolStripLabel();
            this.btnSetJext = new System.Windows.Forms.ToolStripButton();
            this.btnStartTuning = new System.Windows.Forms.ToolStripButton();
            this.tsResult = new System.Windows.Forms.ToolStrip();
            this.lblResultInertia = new System.Windows.Forms.ToolStripLabel();
            this.lblResultRc = new System.Windows.Forms.ToolStripLabel();
            this.lblResultRv = new System.Windows.Forms.ToolStripLabel();
            this.lblResultOffset = new System.Windows.Forms.ToolStripLabel();
            this.cbxMeasureMode = new System.Windows.Forms.ComboBox();
            this.lblfreq = new System.Windows.Forms.Label();
            this.edtPositioningTime = new System.Windows.Forms.TextBox();
            this.edtNoise = new System.Windows.Forms.TextBox();
            this.lblNoise = new System.Windows.Forms.Label();
            this.edtAmplitude = new System.Windows.Forms.TextBox();
            this.lblAmplitude = new System.Windows.Forms.Label();
            this.edtNoOfCuMeasures = new System.Windows.Forms.TextBox();
            this.lblNoOfCuMeasures = new System.Windows.Forms.Label();
            this.edtLambda = new System.Windows.Forms.TextBox();
            this.lbllambda = new System.Windows.Forms.Label();
            this.btnTestMoveSettings = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.lblJextUnknown = new System.Windows.Forms.Label();
            this.chkJextUnknown = new System.Windows.Forms.CheckBox();
            this.btnWrFlash = new System.Windows.Forms.ToolStripButton();
            this.tsTop.SuspendLayout();
            this.tsResult.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsTop
            // 
            this.tsTop.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnStart,
            this.lblTjiStatus,
            this.btnSetJext,
            this.btnStartTuning,
            this.btnWrFlash});
            this.tsTop.Location = new System.Drawing.Point(0, 0);
            this.tsTop.Name = "tsTop";
            this.tsTop.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsTop.Size = new System.Drawing.Size(538, 27);
            this.tsTop.TabIndex = 1;
            // 
            // btnStart
            // 
            this.btnStart.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStart.Image = ((System.Drawing.Image)(resources.GetObject("btnStart.Image")));
            this.btnStart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(60, 24);
            this.btnStart.Text = "Start";
            // 
            // lblTjiStatus
            // 
            this.lblTjiStatus.Name = "lblTjiStatus";
            this.lblTjiStatus.Size = new System.Drawing.Size(22, 24);
            this.lblTjiStatus.Text = "---";
            // 
            // btnSetJext
            // 
            this.btnSetJext.Image = ((System.Drawing.Image)(resources.GetObject("btnSetJext.Image")));
            this.btnSetJext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSetJext.Name = "btnSetJext";
            this.btnSetJext.Size = new System.Drawing.Size(65, 24);
            this.btnSetJext.Text = "Set Jext";
            // 
            // btnStartTuning
            // 
            this.btnStartTuning.Image = ((System.Drawing.Image)(resources.GetObject("btnStartTuning.Image")));
            this.btnStartTuning.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnStartTuning.Name = "btnStartTuning";
            this.btnStartTuning.Size = new System.Drawing.Size(92, 24);
            this.btnStartTuning.Text = "Start Tuning";
            // 
            // tsResult
            // 
            this.tsResult.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblResultInertia,
            this.lblResultRc,
            this.lblResultRv,
            this.lblResultOffset});
            this.tsResult.Location = new System.Drawing.Point(0, 27);
            this.tsResult.Name = "tsResult";
            this.tsResult.Size = new System.Drawing.Size(538, 25);
            this.tsResult.TabIndex = 2;
            this.tsResult.Text = "toolStrip1";
            // 
            // lblResultInertia
            // 
            this.lblResultInertia.Name = "lblResultInertia";
            this.lblResultInertia.Size = new System.Drawing.Size(40, 22);
            this.lblResultInertia.Text = "Inertia";
            // 
            // lblResultRc
            // 
            this.lblResultRc.Name = "lblResultRc";
            this.lblResultRc.Size = new System.Drawing.Size(20, 22);
            this.lblResultRc.Text = "Rc";
            // 
            // lblResultRv
            // 
            this.lblResultRv.Name = "lblResultRv";
            this.lblResultRv.Size = new System.Drawing.Size(20, 22);
            this.lblResultRv.Text = "Rv";
            // 
            // lblResultOffset
            // 
            this.lblResultOffset.Name = "lblResultOffset";
            this.lblResultOffset.Size = new System.Drawing.Size(39, 22);
            this.lblResultOffset.Text = "Offset";
            // 
            // cbxMeasureMode
            // 
            this.cbxMeasureMode.FormattingEnabled = true;
            this.cbxMeasureMode.Location = new System.Drawing.Point(20, 64);
            this.cbxMeasureMode.Name = "cbxMeasureMode";
            this.cbxMeasureMode.Size = new System.Drawing.Size(497, 21);
            this.cbxMeasureMode.TabIndex = 3;
            // 
            // lblfreq
            // 
            this.lblfreq.AutoSize = true;
            this.lblfreq.Location = new System.Drawing.Point(17, 107);
            this.lblfreq.Name = "lblfreq";
            this.lblfreq.Size = new System.Drawing.Size(154, 13);
            this.lblfreq.TabIndex = 4;
            this.lblfreq.Text = "Positioning Time (10..20000ms)";
            // 
            // edtPositioningTime
            // 
            this.edtPositioningTime.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.edtPositioningTime.Location = new System.Drawing.Point(417, 107);
            this.edtPositioningTime.Name = "edtPositioningTime";
            this.edtPositioningTime.Size = new System.Drawing.Size(100, 20);
            this.edtPositioningTime.TabIndex = 5;
            // 
            // edtNoise
            // 
            this.edtNoise.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.edtNoise.Location = new System.Drawing.Point(417, 136);
            this.edtNoise.Name = "edtNoise";
            this.edtNoise.Size = new System.Drawing.Size(100, 20);
            this.edtNoise.TabIndex = 7;
            // 
            // lblNoise
            // 
            this.lblNoise.AutoSize = true;
            this.lblNoise.Location = new System.Drawing.Point(17, 136);
            this.lblNoise.Name = "lblNoise";
            this.lblNoise.Size = new System.Drawing.Size(125, 13);
            this.lblNoise.TabIndex = 6;
            this.lblNoise.Text = "Noise bandwidth (0 .. 11)";
            // 
            // edtAmplitude
            // 
            this.edtAmplitude.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.edtAmplitude.Location = new System.Drawing.Point(417, 162);
            this.edtAmplitude.Name = "edtAmplitude";
            this.edtAmplitude.Size = new System.Drawing.Size(100, 20);
            this.edtAmplitude.TabIndex = 9;
            // 
            // lblAmplitude
            // 
            this.lblAmplitude.AutoSize = true;
            this.lblAmplitude.Location = new System.Drawing.Point(17, 162);
            this.lblAmplitude.Name = "lblAmplitude";
            this.lblAmplitude.Size = new System.Drawing.Size(114, 13);
            this.lblAmplitude.TabIndex = 8;
            this.lblAmplitude.Text = "Amplitude (0% .. 100%)";
            // 
            // edtNoOfCuMeasures
            // 
            this.edtNoOfCuMeasures.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.edtNoOfCuMeasures.Location = new System.Drawing.Point(417, 190);
            this.edtNoOfCuMeasures.Name = "edtNoOfCuMeasures";
            this.edtNoOfCuMeasures.Size = new System.Drawing.Size(100, 20);
            this.edtNoOfCuMeasures.TabIndex = 11;
            // 
            // lblNoOfCuMeasures
            // 
            this.lblNoOfCuMeasures.AutoSize = true;
            this.lblNoOfCuMeasures.Location = new System.Drawing.Point(17, 190);
            this.lblNoOfCuMeasures.Name = "lblNoOfCuMeasures";
            this.lblNoOfCuMeasures.Size = new System.Drawing.Size(198, 13);
            this.lblNoOfCuMeasures.TabIndex = 10;
            this.lblNoOfCuMeasures.Text = "Number of cumulated  measures (1 .. 50)";
            // 
            // edtLambda
            // 
            this.edtLambda.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.edtLambda.Location = new System.Drawing.Point(417, 216);
            this.edtLambda.Name = "edtLambda";
            this.edtLambda.Size = new System.Drawing.Size(100, 20);
            this.edtLambda.TabIndex = 13;
            // 
            // lbllambda
            // 
            this.lbllambda.AutoSize = true;
            this.lbllambda.Location = new System.Drawing.Point(17, 216);
            this.lbllambda.Name = "lbllambda";
            this.lbllambda.Size = new System.Drawing.Size(98, 13);
            this.lbllambda.TabIndex = 12;
            this.lbllambda.Text = "Lambda (0 .. 100%)";
            // 
            // btnTestMoveSettings
            // 
            this.btnTestMoveSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTestMoveSettings.Location = new System.Drawing.Point(417, 275);
            this.btnTestMoveSettings.Name = "btnTestMoveSettings";
            this.btnTestMoveSettings.Size = new System.Drawing.Size(100, 23);
            this.btnTestMoveSettings.TabIndex = 14;
            this.btnTestMoveSettings.Text = "Test Move Settings";
            this.toolTip.SetToolTip(this.btnTestMoveSettings, "Test Move Settings");
            this.btnTestMoveSettings.UseVisualStyleBackColor = true;
            // 
            // lblJextUnknown
            // 
            this.lblJextUnknown.AutoSize = true;
            this.lblJextUnknown.Location = new System.Drawing.Point(17, 244);
            this.lblJextUnknown.Name = "lblJextUnknown";
            this.lblJextUnknown.Size = new System.Drawing.Size(289, 13);
            this.lblJextUnknown.TabIndex = 15;
            this.lblJextUnknown.Text = "Jext unknown (use default => Jmin=0 and Jmax = 100*Jmot)";
            // 
            // chkJextUnknown
            // 
            this.chkJextUnknown.AutoSize = true;
            this.chkJextUnknown.Location = new System.Drawing.Point(417, 244);
            this.chkJextUnknown.Name = "chkJextUnknown";
            this.chkJextUnknown.Size = new System.Drawing.Size(15, 14);
            this.chkJextUnknown.TabIndex = 16;
            this.chkJextUnknown.UseVisualStyleBackColor = true;
            // 
            // btnWrFlash
            // 
            this.btnWrFlash.BackColor = System.Drawing.Color.Yellow;
            this.btnWrFlash.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnWrFlash.Image = ((System.Drawing.Image)(resources.GetObject("btnWrFlash.Image")));
            this.btnWrFlash.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnWrFlash.Name = "btnWrFlash";
            this.btnWrFlash.Size = new System.Drawing.Size(56, 24);
            this.btnWrFlash.Text = "Wr Flash";
            this.btnWrFlash.Visible = false;
            // 
            // PSD_Tji_guiSET
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.chkJextUnknown);
            this.Controls.Add(this.lblJextUnknown);
            this.Controls.Add(this.btnTestMoveSettings);
            this.Controls.Add(this.edtLambda);
            this.Controls.Add(this.lbllambda);
            this.Controls.Add(this.edtNoOfCuMeasures);
            this.Controls.Add(this.lblNoOfCuMeasures);
            this.Controls.Add(this.edtAmplitude);
            this.Controls.Add(this.lblAmplitude);
            this.Controls.Add(this.edtNoise);
            this.Controls.Add(this.lblNoise);
            this.Controls.Add(this.edtPositioningTime);
            this.Controls.Add(this.lblfreq);
            this.Controls.Add(this.cbxMeasureMode);
            this.Controls.Add(this.tsResult);
            this.Controls.Add(this.tsTop);
            this.Name = "PSD_Tji_guiSET";
            this.Size = new System.Drawing.Size(538, 401);
            this.tsTop.ResumeLayout(false);
            this.tsTop.PerformLayout();
            this.tsResult.ResumeLayout(false);
            this.tsResult.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip tsTop;
        public System.Windows.Forms.ToolStripButton btnStart;
        public System.Windows.Forms.ToolStripLabel lblTjiStatus;
        public System.Windows.Forms.ToolStrip tsResult;
        public System.Windows.Forms.ComboBox cbxMeasureMode;
        public System.Windows.Forms.Label lblfreq;
        public System.Windows.Forms.Label lblNoise;
        public System.Windows.Forms.Label lblAmplitude;
        public System.Windows.Forms.Label lblNoOfCuMeasures;
        public System.Windows.Forms.Label lbllambda;
        public System.Windows.Forms.ToolStripButton btnSetJext;
        public System.Windows.Forms.ToolStripButton btnStartTuning;
        public System.Windows.Forms.ToolStripLabel lblResultInertia;
        public System.Windows.Forms.ToolStripLabel lblResultRc;
        public System.Windows.Forms.ToolStripLabel lblResultRv;
        public System.Windows.Forms.ToolStripLabel lblResultOffset;
        public System.Windows.Forms.TextBox edtPositioningTime;
        public System.Windows.Forms.TextBox edtNoise;
        public System.Windows.Forms.TextBox edtAmplitude;
        public System.Windows.Forms.TextBox edtNoOfCuMeasures;
        public System.Windows.Forms.TextBox edtLambda;
        private System.Windows.Forms.ToolTip toolTip;
        public System.Windows.Forms.Label lblJextUnknown;
        private System.Windows.Forms.CheckBox chkJextUnknown;
        public System.Windows.Forms.Button btnTestMoveSettings;
        public System.Windows.Forms.ToolStripButton btnWrFlash;
    }
}
