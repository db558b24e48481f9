namespace DorveRel
{
    partial class PSDgui_UserUnit_dlg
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
            this.Cancel = new System.Windows.Forms.Button();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.btnReset = new System.Windows.Forms.Button();
            this.motorImage = new System.Windows.Forms.PictureBox();
            this.gbxUserUnits = new System.Windows.Forms.GroupBox();
            this.btnActivate = new System.Windows.Forms.Button();
            this.cbxUserUnitsLin = new System.Windows.Forms.ComboBox();
            this.edtUserUnit = new System.Windows.Forms.TextBox();
            this.numDenominator = new System.Windows.Forms.NumericUpDown();
            this.lblDenominator = new System.Windows.Forms.Label();
            this.numNumerator = new System.Windows.Forms.NumericUpDown();
            this.lblUUNumerator = new System.Windows.Forms.Label();
            this.gbxGearRevolution = new System.Windows.Forms.GroupBox();
            this.numGearDenominator = new System.Windows.Forms.NumericUpDown();
            this.lblGearDenominator = new System.Windows.Forms.Label();
            this.numGearNumerator = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.gbxFeed = new System.Windows.Forms.GroupBox();
            this.btnResetRatio = new System.Windows.Forms.Button();
            this.btnRatio = new System.Windows.Forms.Button();
            this.numFeedDenominator = new System.Windows.Forms.NumericUpDown();
            this.lblFeedDenominator = new System.Windows.Forms.Label();
            this.numFeedNumerator = new System.Windows.Forms.NumericUpDown();
            this.lblFeedNumerator = new System.Windows.Forms.Label();
            this.gbxResult = new System.Windows.Forms.GroupBox();
            this.lblResultingIncrValue = new System.Windows.Forms.Label();
            this.gbxDriveModulo = new System.Windows.Forms.GroupBox();
            this.lblDriveModuloCheck = new System.Windows.Forms.Label();
            this.numModuloDenominator = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.numModuloNumerator = new System.Windows.Forms.NumericUpDown();
            this.lblDriveModuloNumerator = new System.Windows.Forms.Label();
            this.lblGearRatio = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.motorImage)).BeginInit();
            this.gbxUserUnits.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDenominator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numNumerator)).BeginInit();
            this.gbxGearRevolution.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numGearDenominator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGearNumerator)).BeginInit();
            this.gbxFeed.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFeedDenominator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFeedNumerator)).BeginInit();
            this.gbxResult.SuspendLayout();
            this.gbxDriveModulo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numModuloDenominator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numModuloNumerator)).BeginInit();
            this.SuspendLayout();
            // 
            // Cancel
            // 
            this.Cancel.Image = global::DorveRel.Properties.Resources.choiceno;
            this.Cancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Cancel.Location = new System.Drawing.Point(687, 598);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(101, 23);
            this.Cancel.TabIndex = 52;
            this.Cancel.Text = "Cancel";
            this.Cancel.UseVisualStyleBackColor = true;
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // btnSubmit
            // 
            this.btnSubmit.Image = global::DorveRel.Properties.Resources.choiceyes;
            this.btnSubmit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSubmit.Location = new System.Drawing.Point(424, 598);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(257, 23);
            this.btnSubmit.TabIndex = 51;
            this.btnSubmit.Text = "Submit values";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // btnReset
            // 
            this.btnReset.Image = global::DorveRel.Properties.Resources.choiceyes;
            this.btnReset.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnReset.Location = new System.Drawing.Point(157, 598);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(257, 23);
            this.btnReset.TabIndex = 50;
            this.btnReset.Text = "Reset values to default (User Units OFF)";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // motorImage
            // 
            this.motorImage.Location = new System.Drawing.Point(12, 12);
            this.motorImage.Name = "motorImage";
            this.motorImage.Size = new System.Drawing.Size(127, 609);
            this.motorImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.motorImage.TabIndex = 11;
            this.motorImage.TabStop = false;
            // 
            // gbxUserUnits
            // 
            this.gbxUserUnits.Controls.Add(this.btnActivate);
            this.gbxUserUnits.Controls.Add(this.cbxUserUnitsLin);
            this.gbxUserUnits.Controls.Add(this.edtUserUnit);
            this.gbxUserUnits.Controls.Add(this.numDenominator);
            this.gbxUserUnits.Controls.Add(this.lblDenominator);
            this.gbxUserUnits.Controls.Add(this.numNumerator);
            this.gbxUserUnits.Controls.Add(this.lblUUNumerator);
            this.gbxUserUnits.Location = new System.Drawing.Point(157, 137);
            this.gbxUserUnits.Name = "gbxUserUnits";
            this.gbxUserUnits.Size = new System.Drawing.Size(631, 125);
            this.gbxUserUnits.TabIndex = 2;
            this.gbxUserUnits.TabStop = false;
            this.gbxUserUnits.Text = "User Units per gear  revolution";
            // 
            // btnActivate
            // 
            this.btnActivate.Location = new System.Drawing.Point(26, 32);
            this.btnActivate.Name = "btnActivate";
            this.btnActivate.Size = new System.Drawing.Size(125, 23);
            this.btnActivate.TabIndex = 1;
            this.btnActivate.Text = "Activate UserUnit";
            this.btnActivate.UseVisualStyleBackColor = true;
            this.btnActivate.Click += new System.EventHandler(this.btnActivate_Click);
            // 
            // cbxUserUnitsLin
            // 
            this.cbxUserUnitsLin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxUserUnitsLin.FormattingEnabled = true;
            this.cbxUserUnitsLin.Items.AddRange(new object[] {
            "Incr",
            "mm",
            "Inch",
            "user defined"});
            this.cbxUserUnitsLin.Location = new System.Drawing.Point(230, 34);
            this.cbxUserUnitsLin.Name = "cbxUserUnitsLin";
            this.cbxUserUnitsLin.Size = new System.Drawing.Size(121, 21);
            this.cbxUserUnitsLin.TabIndex = 2;
            this.cbxUserUnitsLin.Visible = false;
            this.cbxUserUnitsLin.SelectedIndexChanged += new System.EventHandler(this.cbxUserUnitsLin_SelectedIndexChanged);
            // 
            // edtUserUnit
            // 
            this.edtUserUnit.Location = new System.Drawing.Point(357, 35);
            this.edtUserUnit.Name = "edtUserUnit";
            this.edtUserUnit.Size = new System.Drawing.Size(243, 20);
            this.edtUserUnit.TabIndex = 2;
            this.edtUserUnit.Leave += new System.EventHandler(this.edtUserUnit_Leave);
            // 
            // numDenominator
            // 
            this.numDenominator.Location = new System.Drawing.Point(480, 91);
            this.numDenominator.Name = "numDenominator";
            this.numDenominator.Size = new System.Drawing.Size(120, 20);
            this.numDenominator.TabIndex = 4;
            this.numDenominator.ValueChanged += new System.EventHandler(this.numDenominator_ValueChanged);
            // 
            // lblDenominator
            // 
            this.lblDenominator.AutoSize = true;
            this.lblDenominator.Location = new System.Drawing.Point(23, 93);
            this.lblDenominator.Name = "lblDenominator";
            this.lblDenominator.Size = new System.Drawing.Size(67, 13);
            this.lblDenominator.TabIndex = 2;
            this.lblDenominator.Text = "Denominator";
            // 
            // numNumerator
            // 
            this.numNumerator.Location = new System.Drawing.Point(480, 66);
            this.numNumerator.Name = "numNumerator";
            this.numNumerator.Size = new System.Drawing.Size(120, 20);
            this.numNumerator.TabIndex = 3;
            this.numNumerator.ValueChanged += new System.EventHandler(this.numNumerator_ValueChanged);
            // 
            // lblUUNumerator
            // 
            this.lblUUNumerator.AutoSize = true;
            this.lblUUNumerator.Location = new System.Drawing.Point(23, 68);
            this.lblUUNumerator.Name = "lblUUNumerator";
            this.lblUUNumerator.Size = new System.Drawing.Size(65, 13);
            this.lblUUNumerator.TabIndex = 0;
            this.lblUUNumerator.Text = "Numerator []";
            // 
            // gbxGearRevolution
            // 
            this.gbxGearRevolution.Controls.Add(this.lblGearRatio);
            this.gbxGearRevolution.Controls.Add(this.numGearDenominator);
            this.gbxGearRevolution.Controls.Add(this.lblGearDenominator);
            this.gbxGearRevolution.Controls.Add(this.numGearNumerator);
            this.gbxGearRevolution.Controls.Add(this.label2);
            this.gbxGearRevolution.Location = new System.Drawing.Point(157, 270);
            this.gbxGearRevolution.Name = "gbxGearRevolution";
            this.gbxGearRevolution.Size = new System.Drawing.Size(631, 107);
            this.gbxGearRevolution.TabIndex = 3;
            this.gbxGearRevolution.TabStop = false;
            this.gbxGearRevolution.Text = "Gear revolution per motor revolution ( = 1 / i )";
            // 
            // numGearDenominator
            // 
            this.numGearDenominator.Location = new System.Drawing.Point(480, 54);
            this.numGearDenominator.Name = "numGearDenominator";
            this.numGearDenominator.Size = new System.Drawing.Size(120, 20);
            this.numGearDenominator.TabIndex = 7;
            this.numGearDenominator.ValueChanged += new System.EventHandler(this.numGearDenominator_ValueChanged);
            // 
            // lblGearDenominator
            // 
            this.lblGearDenominator.AutoSize = true;
            this.lblGearDenominator.Location = new System.Drawing.Point(23, 56);
            this.lblGearDenominator.Name = "lblGearDenominator";
            this.lblGearDenominator.Size = new System.Drawing.Size(67, 13);
            this.lblGearDenominator.TabIndex = 6;
            this.lblGearDenominator.Text = "Denominator";
            // 
            // numGearNumerator
            // 
            this.numGearNumerator.Location = new System.Drawing.Point(480, 29);
            this.numGearNumerator.Name = "numGearNumerator";
            this.numGearNumerator.Size = new System.Drawing.Size(120, 20);
            this.numGearNumerator.TabIndex = 5;
            this.numGearNumerator.ValueChanged += new System.EventHandler(this.numGearNumerator_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(23, 31);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Numerator";
            // 
            // gbxFeed
            // 
            this.gbxFeed.Controls.Add(this.btnResetRatio);
            this.gbxFeed.Controls.Add(this.btnRatio);
            this.gbxFeed.Controls.Add(this.numFeedDenominator);
            this.gbxFeed.Controls.Add(this.lblFeedDenominator);
            this.gbxFeed.Controls.Add(this.numFeedNumerator);
            this.gbxFeed.Controls.Add(this.lblFeedNumerator);
            this.gbxFeed.Location = new System.Drawing.Point(157, 11);
            this.gbxFeed.Name = "gbxFeed";
            this.gbxFeed.Size = new System.Drawing.Size(631, 112);
            this.gbxFeed.TabIndex = 1;
            this.gbxFeed.TabStop = false;
            this.gbxFeed.Text = "Feed";
            // 
            // btnResetRatio
            // 
            this.btnResetRatio.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnResetRatio.Location = new System.Drawing.Point(480, 80);
            this.btnResetRatio.Name = "btnResetRatio";
            this.btnResetRatio.Size = new System.Drawing.Size(120, 23);
            this.btnResetRatio.TabIndex = 4;
            this.btnResetRatio.Text = "Reset";
            this.btnResetRatio.UseVisualStyleBackColor = true;
            this.btnResetRatio.Click += new System.EventHandler(this.btnResetRatio_Click);
            // 
            // btnRatio
            // 
            this.btnRatio.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRatio.Location = new System.Drawing.Point(26, 80);
            this.btnRatio.Name = "btnRatio";
            this.btnRatio.Size = new System.Drawing.Size(433, 23);
            this.btnRatio.TabIndex = 3;
            this.btnRatio.Text = "Calculate new ratio";
            this.btnRatio.UseVisualStyleBackColor = true;
            this.btnRatio.Click += new System.EventHandler(this.btnRatio_Click);
            // 
            // numFeedDenominator
            // 
            this.numFeedDenominator.Location = new System.Drawing.Point(480, 54);
            this.numFeedDenominator.Name = "numFeedDenominator";
            this.numFeedDenominator.Size = new System.Drawing.Size(120, 20);
            this.numFeedDenominator.TabIndex = 2;
            this.numFeedDenominator.ValueChanged += new System.EventHandler(this.numFeedDenominator_ValueChanged);
            // 
            // lblFeedDenominator
            // 
            this.lblFeedDenominator.AutoSize = true;
            this.lblFeedDenominator.Location = new System.Drawing.Point(23, 56);
            this.lblFeedDenominator.Name = "lblFeedDenominator";
            this.lblFeedDenominator.Size = new System.Drawing.Size(67, 13);
            this.lblFeedDenominator.TabIndex = 6;
            this.lblFeedDenominator.Text = "Denominator";
            // 
            // numFeedNumerator
            // 
            this.numFeedNumerator.Location = new System.Drawing.Point(480, 29);
            this.numFeedNumerator.Name = "numFeedNumerator";
            this.numFeedNumerator.Size = new System.Drawing.Size(120, 20);
            this.numFeedNumerator.TabIndex = 1;
            this.numFeedNumerator.ValueChanged += new System.EventHandler(this.numFeedNumerator_ValueChanged);
            // 
            // lblFeedNumerator
            // 
            this.lblFeedNumerator.AutoSize = true;
            this.lblFeedNumerator.Location = new System.Drawing.Point(23, 31);
            this.lblFeedNumerator.Name = "lblFeedNumerator";
            this.lblFeedNumerator.Size = new System.Drawing.Size(86, 13);
            this.lblFeedNumerator.TabIndex = 4;
            this.lblFeedNumerator.Text = "Numerator (feed)";
            // 
            // gbxResult
            // 
            this.gbxResult.Controls.Add(this.lblResultingIncrValue);
            this.gbxResult.Location = new System.Drawing.Point(157, 385);
            this.gbxResult.Name = "gbxResult";
            this.gbxResult.Size = new System.Drawing.Size(631, 41);
            this.gbxResult.TabIndex = 15;
            this.gbxResult.TabStop = false;
            this.gbxResult.Text = "Resulting (Fieldbus) Increments per User Unit";
            // 
            // lblResultingIncrValue
            // 
            this.lblResultingIncrValue.AutoSize = true;
            this.lblResultingIncrValue.Location = new System.Drawing.Point(354, 19);
            this.lblResultingIncrValue.Name = "lblResultingIncrValue";
            this.lblResultingIncrValue.Size = new System.Drawing.Size(13, 13);
            this.lblResultingIncrValue.TabIndex = 10;
            this.lblResultingIncrValue.Text = "--";
            // 
            // gbxDriveModulo
            // 
            this.gbxDriveModulo.Controls.Add(this.lblDriveModuloCheck);
            this.gbxDriveModulo.Controls.Add(this.numModuloDenominator);
            this.gbxDriveModulo.Controls.Add(this.label1);
            this.gbxDriveModulo.Controls.Add(this.numModuloNumerator);
            this.gbxDriveModulo.Controls.Add(this.lblDriveModuloNumerator);
            this.gbxDriveModulo.Location = new System.Drawing.Point(157, 442);
            this.gbxDriveModulo.Name = "gbxDriveModulo";
            this.gbxDriveModulo.Size = new System.Drawing.Size(631, 150);
            this.gbxDriveModulo.TabIndex = 4;
            this.gbxDriveModulo.TabStop = false;
            this.gbxDriveModulo.Text = "Drive modulo";
            // 
            // lblDriveModuloCheck
            // 
            this.lblDriveModuloCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDriveModuloCheck.Location = new System.Drawing.Point(27, 83);
            this.lblDriveModuloCheck.Name = "lblDriveModuloCheck";
            this.lblDriveModuloCheck.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblDriveModuloCheck.Size = new System.Drawing.Size(573, 61);
            this.lblDriveModuloCheck.TabIndex = 11;
            this.lblDriveModuloCheck.Text = "--";
            this.lblDriveModuloCheck.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // numModuloDenominator
            // 
            this.numModuloDenominator.Location = new System.Drawing.Point(480, 54);
            this.numModuloDenominator.Name = "numModuloDenominator";
            this.numModuloDenominator.Size = new System.Drawing.Size(120, 20);
            this.numModuloDenominator.TabIndex = 7;
            this.numModuloDenominator.ValueChanged += new System.EventHandler(this.numModuloDenominator_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 56);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Denominator";
            // 
            // numModuloNumerator
            // 
            this.numModuloNumerator.DecimalPlaces = 3;
            this.numModuloNumerator.Location = new System.Drawing.Point(480, 29);
            this.numModuloNumerator.Name = "numModuloNumerator";
            this.numModuloNumerator.Size = new System.Drawing.Size(120, 20);
            this.numModuloNumerator.TabIndex = 5;
            this.numModuloNumerator.Leave += new System.EventHandler(this.numModuloNumerator_Leave);
            // 
            // lblDriveModuloNumerator
            // 
            this.lblDriveModuloNumerator.AutoSize = true;
            this.lblDriveModuloNumerator.Location = new System.Drawing.Point(23, 31);
            this.lblDriveModuloNumerator.Name = "lblDriveModuloNumerator";
            this.lblDriveModuloNumerator.Size = new System.Drawing.Size(65, 13);
            this.lblDriveModuloNumerator.TabIndex = 4;
            this.lblDriveModuloNumerator.Text = "Numerator []";
            // 
            // lblGearRatio
            // 
            this.lblGearRatio.Location = new System.Drawing.Point(347, 79);
            this.lblGearRatio.Name = "lblGearRatio";
            this.lblGearRatio.Size = new System.Drawing.Size(253, 20);
            this.lblGearRatio.TabIndex = 8;
            this.lblGearRatio.Text = "-";
            this.lblGearRatio.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // PSDgui_UserUnit_dlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 634);
            this.Controls.Add(this.gbxDriveModulo);
            this.Controls.Add(this.gbxResult);
            this.Controls.Add(this.gbxFeed);
            this.Controls.Add(this.gbxGearRevolution);
            this.Controls.Add(this.gbxUserUnits);
            this.Controls.Add(this.motorImage);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnSubmit);
            this.Controls.Add(this.Cancel);
            this.Name = "PSDgui_UserUnit_dlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PSDgui_UserUnit_dlg";
            ((System.ComponentModel.ISupportInitialize)(this.motorImage)).EndInit();
            this.gbxUserUnits.ResumeLayout(false);
            this.gbxUserUnits.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDenominator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numNumerator)).EndInit();
            this.gbxGearRevolution.ResumeLayout(false);
            this.gbxGearRevolution.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numGearDenominator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGearNumerator)).EndInit();
            this.gbxFeed.ResumeLayout(false);
            this.gbxFeed.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFeedDenominator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFeedNumerator)).EndInit();
            this.gbxResult.ResumeLayout(false);
            this.gbxResult.PerformLayout();
            this.gbxDriveModulo.ResumeLayout(false);
            this.gbxDriveModulo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numModuloDenominator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numModuloNumerator)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button Cancel;
        private System.Windows.Forms.Button btnSubmit;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.PictureBox motorImage;
        private System.Windows.Forms.GroupBox gbxUserUnits;
        private System.Windows.Forms.ComboBox cbxUserUnitsLin;
        private System.Windows.Forms.TextBox edtUserUnit;
        private System.Windows.Forms.NumericUpDown numDenominator;
        private System.Windows.Forms.Label lblDenominator;
        private System.Windows.Forms.NumericUpDown numNumerator;
        private System.Windows.Forms.Label lblUUNumerator;
        private System.Windows.Forms.GroupBox gbxGearRevolution;
        private System.Windows.Forms.NumericUpDown numGearDenominator;
        private System.Windows.Forms.Label lblGearDenominator;
        private System.Windows.Forms.NumericUpDown numGearNumerator;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnActivate;
        private System.Windows.Forms.GroupBox gbxFeed;
        private System.Windows.Forms.Button btnRatio;
        private System.Windows.Forms.NumericUpDown numFeedDenominator;
        private System.Windows.Forms.Label lblFeedDenominator;
        private System.Windows.Forms.NumericUpDown numFeedNumerator;
        private System.Windows.Forms.Label lblFeedNumerator;
        private System.Windows.Forms.Button btnResetRatio;
        private System.Windows.Forms.GroupBox gbxResult;
        private System.Windows.Forms.Label lblResultingIncrValue;
        private System.Windows.Forms.GroupBox gbxDriveModulo;
        private System.Windows.Forms.NumericUpDown numModuloDenominator;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numModuloNumerator;
        private System.Windows.Forms.Label lblDriveModuloNumerator;
        private System.Windows.Forms.Label lblDriveModuloCheck;
        private System.Windows.Forms.Label lblGearRatio;
    }
}
