namespace DorveRel
{
    partial class PSD_OPT_StatusView
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PSD_OPT_StatusView));
            this.tsUp = new System.Windows.Forms.ToolStrip();
            this.btnStatusMode = new System.Windows.Forms.ToolStripDropDownButton();
            this.cLEARSStatusViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.loadDefaultSetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadProjectSet1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadProjectSet2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.saveProjectSet1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveProjectSet2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.menLoadStatus = new System.Windows.Forms.ToolStripMenuItem();
            this.menSaveStatus = new System.Windows.Forms.ToolStripMenuItem();
            this.lblHint = new System.Windows.Forms.ToolStripLabel();
            this.lblFirmware = new System.Windows.Forms.ToolStripLabel();
            this.btnSafDiag = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.lblCycleTime = new System.Windows.Forms.ToolStripLabel();
            this.pbRTOSTime = new System.Windows.Forms.ToolStripProgressBar();
            this.lblRTOSPeriodtime = new System.Windows.Forms.ToolStripLabel();
            this.btnErrorMode = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnCopyClipboard = new System.Windows.Forms.ToolStripButton();
            this.tsDown = new System.Windows.Forms.ToolStrip();
            this.lblI0 = new System.Windows.Forms.ToolStripLabel();
            this.lblI1 = new System.Windows.Forms.ToolStripLabel();
            this.lblI2 = new System.Windows.Forms.ToolStripLabel();
            this.lblI3 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.lblO0 = new System.Windows.Forms.ToolStripLabel();
            this.lblO1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.lblVoltage = new System.Windows.Forms.ToolStripLabel();
            this.btnBack = new System.Windows.Forms.ToolStripButton();
            this.btnClearLine = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.lblSTO1A = new System.Windows.Forms.ToolStripLabel();
            this.lblSTO1B = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.lblSTO2A = new System.Windows.Forms.ToolStripLabel();
            this.lblSAF = new System.Windows.Forms.ToolStripLabel();
            this.lblSTO2B = new System.Windows.Forms.ToolStripLabel();
            this.cmStatusList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.menClearLine = new System.Windows.Forms.ToolStripMenuItem();
            this.menDisplayFormat = new System.Windows.Forms.ToolStripMenuItem();
            this.menFrmWithout = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.menFrmHex = new System.Windows.Forms.ToolStripMenuItem();
            this.menFrmHex2 = new System.Windows.Forms.ToolStripMenuItem();
            this.menFrmHex4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.menFrmDec2 = new System.Windows.Forms.ToolStripMenuItem();
            this.menFrmDec4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.menFrmdp2 = new System.Windows.Forms.ToolStripMenuItem();
            this.menFrmdp3 = new System.Windows.Forms.ToolStripMenuItem();
            this.menFrmdp4 = new System.Windows.Forms.ToolStripMenuItem();
            this.menFrmdp5 = new System.Windows.Forms.ToolStripMenuItem();
            this.menFrmdp6 = new System.Windows.Forms.ToolStripMenuItem();
            this.menBackColor = new System.Windows.Forms.ToolStripMenuItem();
            this.menResetAllBackColors = new System.Windows.Forms.ToolStripMenuItem();
            this.menWrObjValue = new System.Windows.Forms.ToolStripMenuItem();
            this.tsIOBoard1 = new System.Windows.Forms.ToolStrip();
            this.IOB1DIO0 = new System.Windows.Forms.ToolStripLabel();
            this.IOB1DIO1 = new System.Windows.Forms.ToolStripLabel();
            this.IOB1DIO2 = new System.Windows.Forms.ToolStripLabel();
            this.IOB1DIO3 = new System.Windows.Forms.ToolStripLabel();
            this.IOB1DIO4 = new System.Windows.Forms.ToolStripLabel();
            this.IOB1DIO5 = new System.Windows.Forms.ToolStripLabel();
            this.IOB1DIO6 = new System.Windows.Forms.ToolStripLabel();
            this.IOB1DIO7 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.AIN1 = new System.Windows.Forms.ToolStripLabel();
            this.AIN2 = new System.Windows.Forms.ToolStripLabel();
            this.AIN3 = new System.Windows.Forms.ToolStripLabel();
            this.AIN4 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.IOB1Status = new System.Windows.Forms.ToolStripLabel();
            this.tsIOBoard2 = new System.Windows.Forms.ToolStrip();
            this.IOB2DIO0 = new System.Windows.Forms.ToolStripLabel();
            this.IOB2DIO1 = new System.Windows.Forms.ToolStripLabel();
            this.IOB2DIO2 = new System.Windows.Forms.ToolStripLabel();
            this.IOB2DIO3 = new System.Windows.Forms.ToolStripLabel();
            this.IOB2DIO4 = new System.Windows.Forms.ToolStripLabel();
            this.IOB2DIO5 = new System.Windows.Forms.ToolStripLabel();
            this.IOB2DIO6 = new System.Windows.Forms.ToolStripLabel();
            this.IOB2DIO7 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.AIN1_2 = new System.Windows.Forms.ToolStripLabel();
            this.AIN2_2 = new System.Windows.Forms.ToolStripLabel();
            this.AIN3_2 = new System.Windows.Forms.ToolStripLabel();
            this.AIN4_2 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.IOB2Status = new System.Windows.Forms.ToolStripLabel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.lvStatus = new System.Windows.Forms.ListView();
            this.colNo = new System.Windows.Forms.ColumnHeader();
            this.colObjName = new System.Windows.Forms.ColumnHeader();
            this.colValue = new System.Windows.Forms.ColumnHeader();
            this.colRem = new System.Windows.Forms.ColumnHeader();
            this.lvError = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.tsUp.SuspendLayout();
            this.tsDown.SuspendLayout();
            this.cmStatusList.SuspendLayout();
            this.tsIOBoard1.SuspendLayout();
            this.tsIOBoard2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsUp
            // 
            this.tsUp.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsUp.ImageScalingSize = new System.Drawing.Size(25, 25);
            this.tsUp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnStatusMode,
            this.lblHint,
            this.lblFirmware,
            this.btnSafDiag,
            this.toolStripSeparator7,
            this.lblCycleTime,
            this.pbRTOSTime,
            this.lblRTOSPeriodtime,
            this.btnErrorMode,
            this.btnCopyClipboard});
            this.tsUp.Location = new System.Drawing.Point(0, 0);
            this.tsUp.Name = "tsUp";
            this.tsUp.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.tsUp.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsUp.Size = new System.Drawing.Size(933, 47);
            this.tsUp.TabIndex = 0;
            this.tsUp.TabStop = true;
            this.tsUp.MouseEnter += new System.EventHandler(this.tsUp_MouseEnter);
            // 
            // btnStatusMode
            // 
            this.btnStatusMode.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cLEARSStatusViewToolStripMenuItem,
            this.toolStripMenuItem1,
            this.loadDefaultSetToolStripMenuItem,
            this.loadProjectSet1ToolStripMenuItem,
            this.loadProjectSet2ToolStripMenuItem,
            this.toolStripMenuItem2,
            this.saveProjectSet1ToolStripMenuItem,
            this.saveProjectSet2ToolStripMenuItem,
            this.toolStripMenuItem3,
            this.menLoadStatus,
            this.menSaveStatus});
            this.btnStatusMode.Image = global::DorveRel.Properties.Resources.Tools2;
            this.btnStatusMode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnStatusMode.Name = "btnStatusMode";
            this.btnStatusMode.Size = new System.Drawing.Size(103, 42);
            this.btnStatusMode.Text = "Status";
            this.btnStatusMode.ToolTipText = "Load / Save status sets";
            this.btnStatusMode.Click += new System.EventHandler(this.btnModeSelector_Click);
            // 
            // cLEARSStatusViewToolStripMenuItem
            // 
            this.cLEARSStatusViewToolStripMenuItem.Name = "cLEARSStatusViewToolStripMenuItem";
            this.cLEARSStatusViewToolStripMenuItem.Size = new System.Drawing.Size(278, 34);
            this.cLEARSStatusViewToolStripMenuItem.Text = "CLEAR Status view";
            this.cLEARSStatusViewToolStripMenuItem.Click += new System.EventHandler(this.cLEARSStatusViewToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(275, 6);
            // 
            // loadDefaultSetToolStripMenuItem
            // 
            this.loadDefaultSetToolStripMenuItem.Name = "loadDefaultSetToolStripMenuItem";
            this.loadDefaultSetToolStripMenuItem.Size = new System.Drawing.Size(278, 34);
            this.loadDefaultSetToolStripMenuItem.Text = "Load default set";
            this.loadDefaultSetToolStripMenuItem.Click += new System.EventHandler(this.loadDefaultSetToolStripMenuItem_Click);
            // 
            // loadProjectSet1ToolStripMenuItem
            // 
            this.loadProjectSet1ToolStripMenuItem.Name = "loadProjectSet1ToolStripMenuItem";
            this.loadProjectSet1ToolStripMenuItem.Size = new System.Drawing.Size(278, 34);
            this.loadProjectSet1ToolStripMenuItem.Text = "Load project set 1";
            this.loadProjectSet1ToolStripMenuItem.Click += new System.EventHandler(this.loadProjectSet1ToolStripMenuItem_Click);
            // 
            // loadProjectSet2ToolStripMenuItem
            // 
            this.loadProjectSet2ToolStripMenuItem.Name = "loadProjectSet2ToolStripMenuItem";
            this.loadProjectSet2ToolStripMenuItem.Size = new System.Drawing.Size(278, 34);
            this.loadProjectSet2ToolStripMenuItem.Text = "Load project set 2";
            this.loadProjectSet2ToolStripMenuItem.Click += new System.EventHandler(this.loadProjectSet2ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(275, 6);
            // 
            // saveProjectSet1ToolStripMenuItem
            // 
            this.saveProjectSet1ToolStripMenuItem.Name = "saveProjectSet1ToolStripMenuItem";
            this.saveProjectSet1ToolStripMenuItem.Size = new System.Drawing.Size(278, 34);
            this.saveProjectSet1ToolStripMenuItem.Text = "Save project set 1";
            this.saveProjectSet1ToolStripMenuItem.Click += new System.EventHandler(this.saveProjectSet1ToolStripMenuItem_Click);
            // 
            // saveProjectSet2ToolStripMenuItem
            // 
            this.saveProjectSet2ToolStripMenuItem.Name = "saveProjectSet2ToolStripMenuItem";
            this.saveProjectSet2ToolStripMenuItem.Size = new System.Drawing.Size(278, 34);
            this.saveProjectSet2ToolStripMenuItem.Text = "Save project set 2";
            this.saveProjectSet2ToolStripMenuItem.Click += new System.EventHandler(this.saveProjectSet2ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(275, 6);
            // 
            // menLoadStatus
            // 
            this.menLoadStatus.Name = "menLoadStatus";
            this.menLoadStatus.Size = new System.Drawing.Size(278, 34);
            this.menLoadStatus.Text = "Load Status from file";
            this.menLoadStatus.Click += new System.EventHandler(this.menLoadStatus_Click);
            // 
            // menSaveStatus
            // 
            this.menSaveStatus.Name = "menSaveStatus";
            this.menSaveStatus.Size = new System.Drawing.Size(278, 34);
            this.menSaveStatus.Text = "Save Status to file";
            this.menSaveStatus.Click += new System.EventHandler(this.menSaveStatus_Click);
            // 
            // lblHint
            // 
            this.lblHint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.lblHint.Name = "lblHint";
            this.lblHint.Size = new System.Drawing.Size(0, 42);
            // 
            // lblFirmware
            // 
            this.lblFirmware.Name = "lblFirmware";
            this.lblFirmware.Size = new System.Drawing.Size(0, 42);
            this.lblFirmware.ToolTipText = "Current firmware version";
            this.lblFirmware.Visible = false;
            // 
            // btnSafDiag
            // 
            this.btnSafDiag.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnSafDiag.BackColor = System.Drawing.Color.Yellow;
            this.btnSafDiag.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSafDiag.Image = ((System.Drawing.Image)(resources.GetObject("btnSafDiag.Image")));
            this.btnSafDiag.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSafDiag.Name = "btnSafDiag";
            this.btnSafDiag.Size = new System.Drawing.Size(39, 42);
            this.btnSafDiag.Text = "SD";
            this.btnSafDiag.ToolTipText = "Safety Diagnosis";
            this.btnSafDiag.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnSafDiag_MouseDown);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 47);
            // 
            // lblCycleTime
            // 
            this.lblCycleTime.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblCycleTime.AutoSize = false;
            this.lblCycleTime.Margin = new System.Windows.Forms.Padding(0, 1, 5, 2);
            this.lblCycleTime.Name = "lblCycleTime";
            this.lblCycleTime.Size = new System.Drawing.Size(150, 24);
            this.lblCycleTime.Text = "--";
            this.lblCycleTime.ToolTipText = "Cycle time info";
            this.lblCycleTime.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblCycleTime_MouseDown);
            this.lblCycleTime.MouseEnter += new System.EventHandler(this.lblCycleTime_MouseEnter);
            this.lblCycleTime.MouseLeave += new System.EventHandler(this.lblCycleTime_MouseLeave);
            // 
            // pbRTOSTime
            // 
            this.pbRTOSTime.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.pbRTOSTime.AutoToolTip = true;
            this.pbRTOSTime.Maximum = 250;
            this.pbRTOSTime.Name = "pbRTOSTime";
            this.pbRTOSTime.Size = new System.Drawing.Size(120, 42);
            this.pbRTOSTime.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pbRTOSTime.Click += new System.EventHandler(this.pbRTOSTime_Click);
            this.pbRTOSTime.MouseEnter += new System.EventHandler(this.pbRTOSTime_MouseEnter);
            this.pbRTOSTime.MouseLeave += new System.EventHandler(this.pbRTOSTime_MouseLeave);
            // 
            // lblRTOSPeriodtime
            // 
            this.lblRTOSPeriodtime.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblRTOSPeriodtime.AutoSize = false;
            this.lblRTOSPeriodtime.Name = "lblRTOSPeriodtime";
            this.lblRTOSPeriodtime.Size = new System.Drawing.Size(100, 29);
            this.lblRTOSPeriodtime.Text = "--";
            this.lblRTOSPeriodtime.ToolTipText = "RTOS 100ms PeriodTime";
            this.lblRTOSPeriodtime.Click += new System.EventHandler(this.lblRTOSPeriodtime_Click);
            // 
            // btnErrorMode
            // 
            this.btnErrorMode.Image = global::DorveRel.Properties.Resources.ERROR;
            this.btnErrorMode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnErrorMode.Name = "btnErrorMode";
            this.btnErrorMode.Size = new System.Drawing.Size(111, 42);
            this.btnErrorMode.Text = "ERROR";
            this.btnErrorMode.Click += new System.EventHandler(this.btnErrorMode_Click);
            // 
            // btnCopyClipboard
            // 
            this.btnCopyClipboard.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCopyClipboard.Image = global::DorveRel.Properties.Resources.CopyClip;
            this.btnCopyClipboard.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCopyClipboard.Name = "btnCopyClipboard";
            this.btnCopyClipboard.Size = new System.Drawing.Size(34, 42);
            this.btnCopyClipboard.Text = "btnCopy";
            this.btnCopyClipboard.Click += new System.EventHandler(this.btnCopyClipboard_Click);
            // 
            // tsDown
            // 
            this.tsDown.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tsDown.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsDown.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsDown.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblI0,
            this.lblI1,
            this.lblI2,
            this.lblI3,
            this.toolStripSeparator1,
            this.lblO0,
            this.lblO1,
            this.toolStripSeparator2,
            this.lblVoltage,
            this.btnBack,
            this.btnClearLine,
            this.toolStripSeparator3,
            this.lblSTO1A,
            this.lblSTO1B,
            this.toolStripSeparator4,
            this.lblSTO2A,
            this.lblSAF,
            this.lblSTO2B});
            this.tsDown.Location = new System.Drawing.Point(0, 342);
            this.tsDown.Name = "tsDown";
            this.tsDown.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.tsDown.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsDown.Size = new System.Drawing.Size(933, 30);
            this.tsDown.TabIndex = 2;
            this.tsDown.Text = "toolStrip1";
            // 
            // lblI0
            // 
            this.lblI0.Name = "lblI0";
            this.lblI0.Size = new System.Drawing.Size(27, 25);
            this.lblI0.Text = "I0";
            this.lblI0.ToolTipText = "Input 0 state";
            // 
            // lblI1
            // 
            this.lblI1.Name = "lblI1";
            this.lblI1.Size = new System.Drawing.Size(27, 25);
            this.lblI1.Text = "I1";
            this.lblI1.ToolTipText = "Input 1 state";
            // 
            // lblI2
            // 
            this.lblI2.Name = "lblI2";
            this.lblI2.Size = new System.Drawing.Size(27, 25);
            this.lblI2.Text = "I2";
            this.lblI2.ToolTipText = "Input 2 state";
            // 
            // lblI3
            // 
            this.lblI3.Name = "lblI3";
            this.lblI3.Size = new System.Drawing.Size(27, 25);
            this.lblI3.Text = "I3";
            this.lblI3.ToolTipText = "Input 3 state";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.AutoSize = false;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(10, 25);
            // 
            // lblO0
            // 
            this.lblO0.Name = "lblO0";
            this.lblO0.Size = new System.Drawing.Size(36, 25);
            this.lblO0.Text = "O0";
            this.lblO0.ToolTipText = "Output 0 state";
            // 
            // lblO1
            // 
            this.lblO1.Name = "lblO1";
            this.lblO1.Size = new System.Drawing.Size(36, 25);
            this.lblO1.Text = "O1";
            this.lblO1.ToolTipText = "Output 1 state";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.AutoSize = false;
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(10, 25);
            // 
            // lblVoltage
            // 
            this.lblVoltage.Name = "lblVoltage";
            this.lblVoltage.Size = new System.Drawing.Size(43, 25);
            this.lblVoltage.Text = " 0 V";
            this.lblVoltage.ToolTipText = "DC Link Voltage";
            // 
            // btnBack
            // 
            this.btnBack.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnBack.BackColor = System.Drawing.Color.Yellow;
            this.btnBack.Image = global::DorveRel.Properties.Resources.choiceno;
            this.btnBack.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(130, 29);
            this.btnBack.Text = "Cancel/Back";
            this.btnBack.Visible = false;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnClearLine
            // 
            this.btnClearLine.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnClearLine.BackColor = System.Drawing.Color.Yellow;
            this.btnClearLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnClearLine.Image = ((System.Drawing.Image)(resources.GetObject("btnClearLine.Image")));
            this.btnClearLine.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClearLine.Name = "btnClearLine";
            this.btnClearLine.Size = new System.Drawing.Size(87, 29);
            this.btnClearLine.Text = "Clear line";
            this.btnClearLine.Visible = false;
            this.btnClearLine.Click += new System.EventHandler(this.btnClearLine_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 30);
            // 
            // lblSTO1A
            // 
            this.lblSTO1A.Name = "lblSTO1A";
            this.lblSTO1A.Size = new System.Drawing.Size(66, 25);
            this.lblSTO1A.Text = "STO1A";
            // 
            // lblSTO1B
            // 
            this.lblSTO1B.Name = "lblSTO1B";
            this.lblSTO1B.Size = new System.Drawing.Size(64, 25);
            this.lblSTO1B.Text = "STO1B";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 30);
            // 
            // lblSTO2A
            // 
            this.lblSTO2A.Name = "lblSTO2A";
            this.lblSTO2A.Size = new System.Drawing.Size(66, 25);
            this.lblSTO2A.Text = "STO2A";
            this.lblSTO2A.Visible = false;
            // 
            // lblSAF
            // 
            this.lblSAF.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.lblSAF.Name = "lblSAF";
            this.lblSAF.Size = new System.Drawing.Size(0, 25);
            // 
            // lblSTO2B
            // 
            this.lblSTO2B.Name = "lblSTO2B";
            this.lblSTO2B.Size = new System.Drawing.Size(64, 25);
            this.lblSTO2B.Text = "STO2B";
            this.lblSTO2B.Visible = false;
            // 
            // cmStatusList
            // 
            this.cmStatusList.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmStatusList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menSelect,
            this.menClearLine,
            this.menDisplayFormat,
            this.menBackColor,
            this.menResetAllBackColors,
            this.menWrObjValue});
            this.cmStatusList.Name = "cmStatusList";
            this.cmStatusList.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.cmStatusList.Size = new System.Drawing.Size(241, 196);
            this.cmStatusList.Opening += new System.ComponentModel.CancelEventHandler(this.cmStatusList_Opening);
            // 
            // menSelect
            // 
            this.menSelect.Name = "menSelect";
            this.menSelect.Size = new System.Drawing.Size(240, 32);
            this.menSelect.Text = "Select parameter..";
            this.menSelect.Click += new System.EventHandler(this.menSelect_Click);
            // 
            // menClearLine
            // 
            this.menClearLine.Name = "menClearLine";
            this.menClearLine.Size = new System.Drawing.Size(240, 32);
            this.menClearLine.Text = "Clear line";
            this.menClearLine.Click += new System.EventHandler(this.menClearLine_Click);
            // 
            // menDisplayFormat
            // 
            this.menDisplayFormat.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.menDisplayFormat.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menFrmWithout,
            this.toolStripSeparator5,
            this.menFrmHex,
            this.menFrmHex2,
            this.menFrmHex4,
            this.toolStripSeparator6,
            this.menFrmDec2,
            this.menFrmDec4,
            this.toolStripMenuItem4,
            this.menFrmdp2,
            this.menFrmdp3,
            this.menFrmdp4,
            this.menFrmdp5,
            this.menFrmdp6});
            this.menDisplayFormat.Name = "menDisplayFormat";
            this.menDisplayFormat.Size = new System.Drawing.Size(240, 32);
            this.menDisplayFormat.Text = "Display Format:";
            // 
            // menFrmWithout
            // 
            this.menFrmWithout.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.menFrmWithout.Name = "menFrmWithout";
            this.menFrmWithout.Size = new System.Drawing.Size(244, 34);
            this.menFrmWithout.Text = "without format";
            this.menFrmWithout.Click += new System.EventHandler(this.withoutToolStripMenuItem_Click_1);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(241, 6);
            // 
            // menFrmHex
            // 
            this.menFrmHex.Name = "menFrmHex";
            this.menFrmHex.Size = new System.Drawing.Size(244, 34);
            this.menFrmHex.Text = "hex ";
            this.menFrmHex.Click += new System.EventHandler(this.menFrmHex_Click);
            // 
            // menFrmHex2
            // 
            this.menFrmHex2.Name = "menFrmHex2";
            this.menFrmHex2.Size = new System.Drawing.Size(244, 34);
            this.menFrmHex2.Text = "hex 2";
            this.menFrmHex2.Click += new System.EventHandler(this.menFrmHex2_Click);
            // 
            // menFrmHex4
            // 
            this.menFrmHex4.Name = "menFrmHex4";
            this.menFrmHex4.Size = new System.Drawing.Size(244, 34);
            this.menFrmHex4.Text = "hex 4";
            this.menFrmHex4.Click += new System.EventHandler(this.menFrmHex4_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(241, 6);
            // 
            // menFrmDec2
            // 
            this.menFrmDec2.Name = "menFrmDec2";
            this.menFrmDec2.Size = new System.Drawing.Size(244, 34);
            this.menFrmDec2.Text = "decimal 2";
            this.menFrmDec2.Click += new System.EventHandler(this.menFrmDec2_Click);
            // 
            // menFrmDec4
            // 
            this.menFrmDec4.Name = "menFrmDec4";
            this.menFrmDec4.Size = new System.Drawing.Size(244, 34);
            this.menFrmDec4.Text = "decimal 4";
            this.menFrmDec4.Click += new System.EventHandler(this.menFrmDec4_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(241, 6);
            // 
            // menFrmdp2
            // 
            this.menFrmdp2.Name = "menFrmdp2";
            this.menFrmdp2.Size = new System.Drawing.Size(244, 34);
            this.menFrmdp2.Text = "decimal places 2";
            this.menFrmdp2.Click += new System.EventHandler(this.menFrmdp2_Click);
            // 
            // menFrmdp3
            // 
            this.menFrmdp3.Name = "menFrmdp3";
            this.menFrmdp3.Size = new System.Drawing.Size(244, 34);
            this.menFrmdp3.Text = "decimal places 3";
            this.menFrmdp3.Click += new System.EventHandler(this.menFrmdp3_Click);
            // 
            // menFrmdp4
            // 
            this.menFrmdp4.Name = "menFrmdp4";
            this.menFrmdp4.Size = new System.Drawing.Size(244, 34);
            this.menFrmdp4.Text = "decimal places 4";
            this.menFrmdp4.Click += new System.EventHandler(this.menFrmdp4_Click);
            // 
            // menFrmdp5
            // 
            this.menFrmdp5.Name = "menFrmdp5";
            this.menFrmdp5.Size = new System.Drawing.Size(244, 34);
            this.menFrmdp5.Text = "decimal places 6";
            this.menFrmdp5.Click += new System.EventHandler(this.menFrmdp5_Click);
            // 
            // menFrmdp6
            // 
            this.menFrmdp6.Name = "menFrmdp6";
            this.menFrmdp6.Size = new System.Drawing.Size(244, 34);
            this.menFrmdp6.Text = "decimal places 8";
            this.menFrmdp6.Click += new System.EventHandler(this.menFrmdp6_Click);
            // 
            // menBackColor
            // 
            this.menBackColor.Name = "menBackColor";
            this.menBackColor.Size = new System.Drawing.Size(240, 32);
            this.menBackColor.Text = "BackColor";
            this.menBackColor.Click += new System.EventHandler(this.menBackColor_Click);
            // 
            // menResetAllBackColors
            // 
            this.menResetAllBackColors.Name = "menResetAllBackColors";
            this.menResetAllBackColors.Size = new System.Drawing.Size(240, 32);
            this.menResetAllBackColors.Text = "Reset all BackColors";
            this.menResetAllBackColors.Click += new System.EventHandler(this.menResetAllBackColors_Click);
            // 
            // menWrObjValue
            // 
            this.menWrObjValue.Name = "menWrObjValue";
            this.menWrObjValue.Size = new System.Drawing.Size(240, 32);
            this.menWrObjValue.Text = "wr object value ..";
            this.menWrObjValue.Click += new System.EventHandler(this.menWrObjValue_Click);
            // 
            // tsIOBoard1
            // 
            this.tsIOBoard1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tsIOBoard1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsIOBoard1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.IOB1DIO0,
            this.IOB1DIO1,
            this.IOB1DIO2,
            this.IOB1DIO3,
            this.IOB1DIO4,
            this.IOB1DIO5,
            this.IOB1DIO6,
            this.IOB1DIO7,
            this.toolStripSeparator8,
            this.AIN1,
            this.AIN2,
            this.AIN3,
            this.AIN4,
            this.toolStripSeparator9,
            this.IOB1Status});
            this.tsIOBoard1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.tsIOBoard1.Location = new System.Drawing.Point(0, 402);
            this.tsIOBoard1.Name = "tsIOBoard1";
            this.tsIOBoard1.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.tsIOBoard1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsIOBoard1.Size = new System.Drawing.Size(933, 30);
            this.tsIOBoard1.TabIndex = 5;
            this.tsIOBoard1.Text = "IOB1";
            // 
            // IOB1DIO0
            // 
            this.IOB1DIO0.Name = "IOB1DIO0";
            this.IOB1DIO0.Size = new System.Drawing.Size(41, 25);
            this.IOB1DIO0.Text = "IO0";
            // 
            // IOB1DIO1
            // 
            this.IOB1DIO1.Name = "IOB1DIO1";
            this.IOB1DIO1.Size = new System.Drawing.Size(41, 25);
            this.IOB1DIO1.Text = "IO1";
            // 
            // IOB1DIO2
            // 
            this.IOB1DIO2.Name = "IOB1DIO2";
            this.IOB1DIO2.Size = new System.Drawing.Size(41, 25);
            this.IOB1DIO2.Text = "IO2";
            // 
            // IOB1DIO3
            // 
            this.IOB1DIO3.Name = "IOB1DIO3";
            this.IOB1DIO3.Size = new System.Drawing.Size(41, 25);
            this.IOB1DIO3.Text = "IO3";
            // 
            // IOB1DIO4
            // 
            this.IOB1DIO4.Name = "IOB1DIO4";
            this.IOB1DIO4.Size = new System.Drawing.Size(41, 25);
            this.IOB1DIO4.Text = "IO4";
            // 
            // IOB1DIO5
            // 
            this.IOB1DIO5.Name = "IOB1DIO5";
            this.IOB1DIO5.Size = new System.Drawing.Size(41, 25);
            this.IOB1DIO5.Text = "IO5";
            // 
            // IOB1DIO6
            // 
            this.IOB1DIO6.Name = "IOB1DIO6";
            this.IOB1DIO6.Size = new System.Drawing.Size(41, 25);
            this.IOB1DIO6.Text = "IO6";
            // 
            // IOB1DIO7
            // 
            this.IOB1DIO7.Name = "IOB1DIO7";
            this.IOB1DIO7.Size = new System.Drawing.Size(41, 25);
            this.IOB1DIO7.Text = "IO7";
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 23);
            // 
            // AIN1
            // 
            this.AIN1.Name = "AIN1";
            this.AIN1.Size = new System.Drawing.Size(34, 25);
            this.AIN1.Text = "A1";
            // 
            // AIN2
            // 
            this.AIN2.Name = "AIN2";
            this.AIN2.Size = new System.Drawing.Size(34, 25);
            this.AIN2.Text = "A2";
            // 
            // AIN3
            // 
            this.AIN3.Name = "AIN3";
            this.AIN3.Size = new System.Drawing.Size(34, 25);
            this.AIN3.Text = "A3";
            // 
            // AIN4
            // 
            this.AIN4.Name = "AIN4";
            this.AIN4.Size = new System.Drawing.Size(34, 25);
            this.AIN4.Text = "A4";
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 23);
            // 
            // IOB1Status
            // 
            this.IOB1Status.Name = "IOB1Status";
            this.IOB1Status.Size = new System.Drawing.Size(36, 25);
            this.IOB1Status.Text = "<>";
            // 
            // tsIOBoard2
            // 
            this.tsIOBoard2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tsIOBoard2.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsIOBoard2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.IOB2DIO0,
            this.IOB2DIO1,
            this.IOB2DIO2,
            this.IOB2DIO3,
            this.IOB2DIO4,
            this.IOB2DIO5,
            this.IOB2DIO6,
            this.IOB2DIO7,
            this.toolStripSeparator10,
            this.AIN1_2,
            this.AIN2_2,
            this.AIN3_2,
            this.AIN4_2,
            this.toolStripSeparator11,
            this.IOB2Status});
            this.tsIOBoard2.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.tsIOBoard2.Location = new System.Drawing.Point(0, 372);
            this.tsIOBoard2.Name = "tsIOBoard2";
            this.tsIOBoard2.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.tsIOBoard2.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsIOBoard2.Size = new System.Drawing.Size(933, 30);
            this.tsIOBoard2.TabIndex = 4;
            this.tsIOBoard2.Text = "toolStrip1";
            // 
            // IOB2DIO0
            // 
            this.IOB2DIO0.BackColor = System.Drawing.SystemColors.Control;
            this.IOB2DIO0.Name = "IOB2DIO0";
            this.IOB2DIO0.Size = new System.Drawing.Size(41, 25);
            this.IOB2DIO0.Text = "IO0";
            // 
            // IOB2DIO1
            // 
            this.IOB2DIO1.Name = "IOB2DIO1";
            this.IOB2DIO1.Size = new System.Drawing.Size(41, 25);
            this.IOB2DIO1.Text = "IO1";
            // 
            // IOB2DIO2
            // 
            this.IOB2DIO2.Name = "IOB2DIO2";
            this.IOB2DIO2.Size = new System.Drawing.Size(41, 25);
            this.IOB2DIO2.Text = "IO2";
            // 
            // IOB2DIO3
            // 
            this.IOB2DIO3.Name = "IOB2DIO3";
            this.IOB2DIO3.Size = new System.Drawing.Size(41, 25);
            this.IOB2DIO3.Text = "IO3";
            // 
            // IOB2DIO4
            // 
            this.IOB2DIO4.Name = "IOB2DIO4";
            this.IOB2DIO4.Size = new System.Drawing.Size(41, 25);
            this.IOB2DIO4.Text = "IO4";
            // 
            // IOB2DIO5
            // 
            this.IOB2DIO5.Name = "IOB2DIO5";
            this.IOB2DIO5.Size = new System.Drawing.Size(41, 25);
            this.IOB2DIO5.Text = "IO5";
            // 
            // IOB2DIO6
            // 
            this.IOB2DIO6.Name = "IOB2DIO6";
            this.IOB2DIO6.Size = new System.Drawing.Size(41, 25);
            this.IOB2DIO6.Text = "IO6";
            // 
            // IOB2DIO7
            // 
            this.IOB2DIO7.Name = "IOB2DIO7";
            this.IOB2DIO7.Size = new System.Drawing.Size(41, 25);
            this.IOB2DIO7.Text = "IO7";
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 23);
            // 
            // AIN1_2
            // 
            this.AIN1_2.Name = "AIN1_2";
            this.AIN1_2.Size = new System.Drawing.Size(34, 25);
            this.AIN1_2.Text = "A1";
            // 
            // AIN2_2
            // 
            this.AIN2_2.Name = "AIN2_2";
            this.AIN2_2.Size = new System.Drawing.Size(34, 25);
            this.AIN2_2.Text = "A2";
            // 
            // AIN3_2
            // 
            this.AIN3_2.Name = "AIN3_2";
            this.AIN3_2.Size = new System.Drawing.Size(34, 25);
            this.AIN3_2.Text = "A3";
            // 
            // AIN4_2
            // 
            this.AIN4_2.Name = "AIN4_2";
            this.AIN4_2.Size = new System.Drawing.Size(34, 25);
            this.AIN4_2.Text = "A4";
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(6, 23);
            // 
            // IOB2Status
            // 
            this.IOB2Status.Name = "IOB2Status";
            this.IOB2Status.Size = new System.Drawing.Size(36, 25);
            this.IOB2Status.Text = "<>";
            // 
            // toolTip
            // 
            this.toolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // lvStatus
            // 
            this.lvStatus.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colNo,
            this.colObjName,
            this.colValue,
            this.colRem});
            this.lvStatus.ContextMenuStrip = this.cmStatusList;
            this.lvStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvStatus.FullRowSelect = true;
            this.lvStatus.GridLines = true;
            this.lvStatus.HideSelection = false;
            this.lvStatus.Location = new System.Drawing.Point(0, 47);
            this.lvStatus.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lvStatus.MultiSelect = false;
            this.lvStatus.Name = "lvStatus";
            this.lvStatus.Size = new System.Drawing.Size(933, 295);
            this.lvStatus.TabIndex = 6;
            this.lvStatus.UseCompatibleStateImageBehavior = false;
            this.lvStatus.View = System.Windows.Forms.View.Details;
            this.lvStatus.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lv_ItemSelectionChanged);
            this.lvStatus.DoubleClick += new System.EventHandler(this.lv_DoubleClick);
            // 
            // colNo
            // 
            this.colNo.Text = "No";
            this.colNo.Width = 30;
            // 
            // colObjName
            // 
            this.colObjName.Text = "Object Name";
            this.colObjName.Width = 270;
            // 
            // colValue
            // 
            this.colValue.Text = "Value";
            this.colValue.Width = 80;
            // 
            // colRem
            // 
            this.colRem.Text = "Remark Info";
            this.colRem.Width = 100;
            // 
            // lvError
            // 
            this.lvError.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.lvError.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvError.FullRowSelect = true;
            this.lvError.GridLines = true;
            this.lvError.HideSelection = false;
            this.lvError.Location = new System.Drawing.Point(0, 47);
            this.lvError.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lvError.MultiSelect = false;
            this.lvError.Name = "lvError";
            this.lvError.Size = new System.Drawing.Size(933, 295);
            this.lvError.TabIndex = 7;
            this.lvError.UseCompatibleStateImageBehavior = false;
            this.lvError.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "No";
            this.columnHeader1.Width = 30;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "OperationTime";
            this.columnHeader2.Width = 150;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Error";
            this.columnHeader3.Width = 500;
            // 
            // PSD_OPT_StatusView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.Controls.Add(this.lvError);
            this.Controls.Add(this.lvStatus);
            this.Controls.Add(this.tsUp);
            this.Controls.Add(this.tsDown);
            this.Controls.Add(this.tsIOBoard2);
            this.Controls.Add(this.tsIOBoard1);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "PSD_OPT_StatusView";
            this.Size = new System.Drawing.Size(933, 432);
            this.MouseEnter += new System.EventHandler(this.PSD_OPT_StatusView_MouseEnter);
            this.tsUp.ResumeLayout(false);
            this.tsUp.PerformLayout();
            this.tsDown.ResumeLayout(false);
            this.tsDown.PerformLayout();
            this.cmStatusList.ResumeLayout(false);
            this.tsIOBoard1.ResumeLayout(false);
            this.tsIOBoard1.PerformLayout();
            this.tsIOBoard2.ResumeLayout(false);
            this.tsIOBoard2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        public System.Windows.Forms.ToolStrip tsUp;
        private System.Windows.Forms.ToolStripButton btnBack;
        private System.Windows.Forms.ToolStripButton btnClearLine;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        public System.Windows.Forms.ToolStripLabel lblSTO1A;
        public System.Windows.Forms.ToolStripLabel lblSTO1B;
        public System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        public System.Windows.Forms.ToolStripLabel lblSTO2A;
        public System.Windows.Forms.ToolStripLabel lblSTO2B;
        public System.Windows.Forms.ToolStrip tsDown;
        public System.Windows.Forms.ToolStripLabel lblFirmware;
        public System.Windows.Forms.ToolStripLabel lblSAF;
        public System.Windows.Forms.ToolStripDropDownButton btnStatusMode;
        private System.Windows.Forms.ContextMenuStrip cmStatusList;
        private System.Windows.Forms.ToolStripMenuItem menDisplayFormat;
        private System.Windows.Forms.ToolStripMenuItem menFrmWithout;
        private System.Windows.Forms.ToolStripMenuItem menFrmHex;
        private System.Windows.Forms.ToolStripMenuItem menFrmDec2;
        private System.Windows.Forms.ToolStripMenuItem menFrmDec4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem menFrmHex2;
        private System.Windows.Forms.ToolStripMenuItem menFrmHex4;
        public System.Windows.Forms.ToolStripButton btnSafDiag;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem menFrmdp2;
        private System.Windows.Forms.ToolStripMenuItem menFrmdp3;
        private System.Windows.Forms.ToolStripMenuItem menFrmdp4;
        private System.Windows.Forms.ToolStripMenuItem menFrmdp5;
        private System.Windows.Forms.ToolStripMenuItem menFrmdp6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem menSelect;
        private System.Windows.Forms.ToolStripMenuItem menClearLine;
        public System.Windows.Forms.ToolStripLabel IOB1DIO0;
        private System.Windows.Forms.ToolStripLabel IOB1DIO1;
        public System.Windows.Forms.ToolStripLabel IOB1DIO2;
        private System.Windows.Forms.ToolStripLabel IOB1DIO3;
        private System.Windows.Forms.ToolStripLabel IOB1DIO4;
        private System.Windows.Forms.ToolStripLabel IOB1DIO5;
        private System.Windows.Forms.ToolStripLabel IOB1DIO6;
        private System.Windows.Forms.ToolStripLabel IOB1DIO7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        public System.Windows.Forms.ToolStripLabel AIN1;
        public System.Windows.Forms.ToolStripLabel AIN2;
        public System.Windows.Forms.ToolStripLabel AIN3;
        public System.Windows.Forms.ToolStripLabel AIN4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        public System.Windows.Forms.ToolStripLabel IOB2DIO0;
        private System.Windows.Forms.ToolStripLabel IOB2DIO1;
        public System.Windows.Forms.ToolStripLabel IOB2DIO2;
        private System.Windows.Forms.ToolStripLabel IOB2DIO3;
        private System.Windows.Forms.ToolStripLabel IOB2DIO4;
        private System.Windows.Forms.ToolStripLabel IOB2DIO5;
        private System.Windows.Forms.ToolStripLabel IOB2DIO6;
        private System.Windows.Forms.ToolStripLabel IOB2DIO7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        public System.Windows.Forms.ToolStripLabel AIN1_2;
        public System.Windows.Forms.ToolStripLabel AIN2_2;
        public System.Windows.Forms.ToolStripLabel AIN3_2;
        public System.Windows.Forms.ToolStripLabel AIN4_2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        public System.Windows.Forms.ToolStrip tsIOBoard2;
        public System.Windows.Forms.ToolStrip tsIOBoard1;
        private System.Windows.Forms.ToolStripLabel IOB1Status;
        private System.Windows.Forms.ToolStripLabel IOB2Status;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ToolStripMenuItem menLoadStatus;
        private System.Windows.Forms.ToolStripMenuItem menSaveStatus;
        public System.Windows.Forms.ListView lvStatus;
        private System.Windows.Forms.ColumnHeader colObjName;
        private System.Windows.Forms.ColumnHeader colNo;
        private System.Windows.Forms.ColumnHeader colValue;
        private System.Windows.Forms.ColumnHeader colRem;
        private System.Windows.Forms.ToolStripMenuItem menBackColor;
        private System.Windows.Forms.ToolStripMenuItem menWrObjValue;
        public System.Windows.Forms.ToolStripLabel lblCycleTime;
        private System.Windows.Forms.ToolStripProgressBar pbRTOSTime;
        private System.Windows.Forms.ToolStripLabel lblRTOSPeriodtime;
        private System.Windows.Forms.ToolStripDropDownButton btnErrorMode;
        public System.Windows.Forms.ListView lvError;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ToolStripMenuItem cLEARSStatusViewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadProjectSet1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadProjectSet2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveProjectSet1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveProjectSet2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadDefaultSetToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel lblI0;
        private System.Windows.Forms.ToolStripLabel lblI1;
        private System.Windows.Forms.ToolStripLabel lblI2;
        private System.Windows.Forms.ToolStripLabel lblI3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel lblO0;
        private System.Windows.Forms.ToolStripLabel lblO1;
        private System.Windows.Forms.ToolStripLabel lblHint;
        private System.Windows.Forms.ToolStripLabel lblVoltage;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem menResetAllBackColors;
        private System.Windows.Forms.ToolStripButton btnCopyClipboard;
    }
}
