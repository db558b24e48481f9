namespace DorveRel
{
    partial class PSDScope_CHxView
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PSDScope_CHxView));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnCH2Color = new System.Windows.Forms.Button();
            this.cmCH = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menCHX = new System.Windows.Forms.ToolStripMenuItem();
            this.menSetCHxSrc = new System.Windows.Forms.ToolStripMenuItem();
            this.menResetCH = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.menSetCHxLineColor = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.menSetMode = new System.Windows.Forms.ToolStripMenuItem();
            this.menSetModeDC = new System.Windows.Forms.ToolStripMenuItem();
            this.SetModeAC = new System.Windows.Forms.ToolStripMenuItem();
            this.setModeDig = new System.Windows.Forms.ToolStripMenuItem();
            this.SetModeGND = new System.Windows.Forms.ToolStripMenuItem();
            this.SetModeOff = new System.Windows.Forms.ToolStripMenuItem();
            this.menResetOffset = new System.Windows.Forms.ToolStripMenuItem();
            this.setLineWidthToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.llinewidth1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.linewidth2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.linewidth3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setDIGMaskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setDIGmask0xFFFF = new System.Windows.Forms.ToolStripMenuItem();
            this.setDIGmask0x0001 = new System.Windows.Forms.ToolStripMenuItem();
            this.setDIGmaskUserInput = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCH3Color = new System.Windows.Forms.Button();
            this.btnCH4Color = new System.Windows.Forms.Button();
            this.btnCH1Color = new System.Windows.Forms.Button();
            this.pnlCH1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnCH1YdivDown = new System.Windows.Forms.ToolStripButton();
            this.lblCH1YDiv = new System.Windows.Forms.ToolStripLabel();
            this.btnCH1YdivUp = new System.Windows.Forms.ToolStripButton();
            this.btnCH1ModeSelector = new System.Windows.Forms.ToolStripButton();
            this.btnCH1SetOffset0 = new System.Windows.Forms.ToolStripButton();
            this.lblCH1value = new System.Windows.Forms.ToolStripLabel();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.lblCH1error = new System.Windows.Forms.ToolStripLabel();
            this.lblCH1Name = new System.Windows.Forms.ToolStripLabel();
            this.lblMxCh1 = new System.Windows.Forms.ToolStripLabel();
            this.pnlCH2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.btnCH2YdivDown = new System.Windows.Forms.ToolStripButton();
            this.lblCH2YDiv = new System.Windows.Forms.ToolStripLabel();
            this.btnCH2YdivUp = new System.Windows.Forms.ToolStripButton();
            this.btnCH2ModeSelector = new System.Windows.Forms.ToolStripButton();
            this.btnCH2SetOffset0 = new System.Windows.Forms.ToolStripButton();
            this.lblCH2value = new System.Windows.Forms.ToolStripLabel();
            this.toolStrip4 = new System.Windows.Forms.ToolStrip();
            this.lblCH2error = new System.Windows.Forms.ToolStripLabel();
            this.lblCH2Name = new System.Windows.Forms.ToolStripLabel();
            this.lblMxCh2 = new System.Windows.Forms.ToolStripLabel();
            this.pnlCH3 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.toolStrip5 = new System.Windows.Forms.ToolStrip();
            this.btnCH3YdivDown = new System.Windows.Forms.ToolStripButton();
            this.lblCH3YDiv = new System.Windows.Forms.ToolStripLabel();
            this.btnCH3YdivUp = new System.Windows.Forms.ToolStripButton();
            this.btnCH3ModeSelector = new System.Windows.Forms.ToolStripButton();
            this.btnCH3SetOffset0 = new System.Windows.Forms.ToolStripButton();
            this.lblCH3value = new System.Windows.Forms.ToolStripLabel();
            this.toolStrip6 = new System.Windows.Forms.ToolStrip();
            this.lblCH3error = new System.Windows.Forms.ToolStripLabel();
            this.lblCH3Name = new System.Windows.Forms.ToolStripLabel();
            this.lblMxCh3 = new System.Windows.Forms.ToolStripLabel();
            this.pnlCH4 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.toolStrip7 = new System.Windows.Forms.ToolStrip();
            this.btnCH4YdivDown = new System.Windows.Forms.ToolStripButton();
            this.lblCH4YDiv = new System.Windows.Forms.ToolStripLabel();
            this.btnCH4YdivUp = new System.Windows.Forms.ToolStripButton();
            this.btnCH4ModeSelector = new System.Windows.Forms.ToolStripButton();
            this.btnCH4SetOffset0 = new System.Windows.Forms.ToolStripButton();
            this.lblCH4value = new System.Windows.Forms.ToolStripLabel();
            this.toolStrip8 = new System.Windows.Forms.ToolStrip();
            this.lblCH4error = new System.Windows.Forms.ToolStripLabel();
            this.lblCH4Name = new System.Windows.Forms.ToolStripLabel();
            this.lblMxCh4 = new System.Windows.Forms.ToolStripLabel();
            this.cmCH.SuspendLayout();
            this.pnlCH1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.pnlCH2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            this.toolStrip4.SuspendLayout();
            this.pnlCH3.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.toolStrip5.SuspendLayout();
            this.toolStrip6.SuspendLayout();
            this.pnlCH4.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.toolStrip7.SuspendLayout();
            this.toolStrip8.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCH2Color
            // 
            this.btnCH2Color.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnCH2Color.BackColor = System.Drawing.Color.Yellow;
            this.btnCH2Color.ContextMenuStrip = this.cmCH;
            this.btnCH2Color.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnCH2Color.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCH2Color.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCH2Color.Location = new System.Drawing.Point(0, 0);
            this.btnCH2Color.Margin = new System.Windows.Forms.Padding(0);
            this.btnCH2Color.Name = "btnCH2Color";
            this.btnCH2Color.Size = new System.Drawing.Size(61, 53);
            this.btnCH2Color.TabIndex = 4;
            this.btnCH2Color.Tag = "2";
            this.btnCH2Color.Text = "CH2";
            this.toolTip1.SetToolTip(this.btnCH2Color, "Set channel color");
            this.btnCH2Color.UseVisualStyleBackColor = false;
            this.btnCH2Color.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCH2Color_MouseDown);
            this.btnCH2Color.MouseEnter += new System.EventHandler(this.btnCH2Color_MouseEnter);
            // 
            // cmCH
            // 
            this.cmCH.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmCH.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menCHX,
            this.menSetCHxSrc,
            this.menResetCH,
            this.toolStripMenuItem1,
            this.menSetCHxLineColor,
            this.toolStripMenuItem2,
            this.menSetMode,
            this.menResetOffset,
            this.setLineWidthToolStripMenuItem,
            this.setDIGMaskToolStripMenuItem});
            this.cmCH.Name = "cmCH";
            this.cmCH.Size = new System.Drawing.Size(203, 192);
            this.cmCH.Opening += new System.ComponentModel.CancelEventHandler(this.cmCH_Opening);
            // 
            // menCHX
            // 
            this.menCHX.Name = "menCHX";
            this.menCHX.Size = new System.Drawing.Size(202, 22);
            this.menCHX.Text = "CH{0}";
            // 
            // menSetCHxSrc
            // 
            this.menSetCHxSrc.Name = "menSetCHxSrc";
            this.menSetCHxSrc.Size = new System.Drawing.Size(202, 22);
            this.menSetCHxSrc.Text = "Select channel source..";
            this.menSetCHxSrc.Click += new System.EventHandler(this.menSetCHxSrc_Click);
            // 
            // menResetCH
            // 
            this.menResetCH.Name = "menResetCH";
            this.menResetCH.Size = new System.Drawing.Size(202, 22);
            this.menResetCH.Text = "Clear CHx and above";
            this.menResetCH.Click += new System.EventHandler(this.menResetCH_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(199, 6);
            // 
            // menSetCHxLineColor
            // 
            this.menSetCHxLineColor.Name = "menSetCHxLineColor";
            this.menSetCHxLineColor.Size = new System.Drawing.Size(202, 22);
            this.menSetCHxLineColor.Text = "Select channel line color";
            this.menSetCHxLineColor.Click += new System.EventHandler(this.menSetCHxLineColor_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(199, 6);
            // 
            // menSetMode
            // 
            this.menSetMode.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menSetModeDC,
            this.SetModeAC,
            this.setModeDig,
            this.SetModeGND,
            this.SetModeOff});
            this.menSetMode.Name = "menSetMode";
            this.menSetMode.Size = new System.Drawing.Size(202, 22);
            this.menSetMode.Text = "Select mode";
            // 
            // menSetModeDC
            // 
            this.menSetModeDC.Name = "menSetModeDC";
            this.menSetModeDC.Size = new System.Drawing.Size(99, 22);
            this.menSetModeDC.Text = "DC";
            this.menSetModeDC.Click += new System.EventHandler(this.menSetModeDC_Click);
            // 
            // SetModeAC
            // 
            this.SetModeAC.Name = "SetModeAC";
            this.SetModeAC.Size = new System.Drawing.Size(99, 22);
            this.SetModeAC.Text = "AC";
            this.SetModeAC.Click += new System.EventHandler(this.SetModeAC_Click);
            // 
            // setModeDig
            // 
            this.setModeDig.Name = "setModeDig";
            this.setModeDig.Size = new System.Drawing.Size(99, 22);
            this.setModeDig.Text = "DIG";
            this.setModeDig.Click += new System.EventHandler(this.setModeDig_Click);
            // 
            // SetModeGND
            // 
            this.SetModeGND.Name = "SetModeGND";
            this.SetModeGND.Size = new System.Drawing.Size(99, 22);
            this.SetModeGND.Text = "GND";
            this.SetModeGND.Click += new System.EventHandler(this.SetModeGND_Click);
            // 
            // SetModeOff
            // 
            this.SetModeOff.Name = "SetModeOff";
            this.SetModeOff.Size = new System.Drawing.Size(99, 22);
            this.SetModeOff.Text = "OFF";
            this.SetModeOff.Click += new System.EventHandler(this.SetModeOff_Click);
            // 
            // menResetOffset
            // 
            this.menResetOffset.Name = "menResetOffset";
            this.menResetOffset.Size = new System.Drawing.Size(202, 22);
            this.menResetOffset.Text = "Reset offset";
            this.menResetOffset.Click += new System.EventHandler(this.menResetOffset_Click);
            // 
            // setLineWidthToolStripMenuItem
            // 
            this.setLineWidthToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.llinewidth1ToolStripMenuItem,
            this.linewidth2ToolStripMenuItem,
            this.linewidth3ToolStripMenuItem});
            this.setLineWidthToolStripMenuItem.Name = "setLineWidthToolStripMenuItem";
            this.setLineWidthToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.setLineWidthToolStripMenuItem.Text = "Set line width";
            // 
            // llinewidth1ToolStripMenuItem
            // 
            this.llinewidth1ToolStripMenuItem.Name = "llinewidth1ToolStripMenuItem";
            this.llinewidth1ToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.llinewidth1ToolStripMenuItem.Text = "linewidth = 1";
            this.llinewidth1ToolStripMenuItem.Click += new System.EventHandler(this.llinewidth1ToolStripMenuItem_Click);
            // 
            // linewidth2ToolStripMenuItem
            // 
            this.linewidth2ToolStripMenuItem.Name = "linewidth2ToolStripMenuItem";
            this.linewidth2ToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.linewidth2ToolStripMenuItem.Text = "linewidth = 2";
            this.linewidth2ToolStripMenuItem.Click += new System.EventHandler(this.linewidth2ToolStripMenuItem_Click);
            // 
            // linewidth3ToolStripMenuItem
            // 
            this.linewidth3ToolStripMenuItem.Name = "linewidth3ToolStripMenuItem";
            this.linewidth3ToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.linewidth3ToolStripMenuItem.Text = "linewidth = 3";
            this.linewidth3ToolStripMenuItem.Click += new System.EventHandler(this.linewidth3ToolStripMenuItem_Click);
            // 
            // setDIGMaskToolStripMenuItem
            // 
            this.setDIGMaskToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.setDIGmask0xFFFF,
            this.setDIGmask0x0001,
            this.setDIGmaskUserInput});
            this.setDIGMaskToolStripMenuItem.Name = "setDIGMaskToolStripMenuItem";
            this.setDIGMaskToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.setDIGMaskToolStripMenuItem.Text = "Set DIG mask";
            // 
            // setDIGmask0xFFFF
            // 
            this.setDIGmask0xFFFF.Name = "setDIGmask0xFFFF";
            this.setDIGmask0xFFFF.Size = new System.Drawing.Size(127, 22);
            this.setDIGmask0xFFFF.Text = "0xFFFF";
            this.setDIGmask0xFFFF.Click += new System.EventHandler(this.setDIGmask0xFFFF_Click);
            // 
            // setDIGmask0x0001
            // 
            this.setDIGmask0x0001.Name = "setDIGmask0x0001";
            this.setDIGmask0x0001.Size = new System.Drawing.Size(127, 22);
            this.setDIGmask0x0001.Text = "0x0001";
            this.setDIGmask0x0001.Click += new System.EventHandler(this.setDIGmask0x0001_Click);
            // 
            // setDIGmaskUserInput
            // 
            this.setDIGmaskUserInput.Name = "setDIGmaskUserInput";
            this.setDIGmaskUserInput.Size = new System.Drawing.Size(127, 22);
            this.setDIGmaskUserInput.Text = "user input";
            this.setDIGmaskUserInput.Click += new System.EventHandler(this.setDIGmaskUserInput_Click);
            // 
            // btnCH3Color
            // 
            this.btnCH3Color.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnCH3Color.BackColor = System.Drawing.Color.Yellow;
            this.btnCH3Color.ContextMenuStrip = this.cmCH;
            this.btnCH3Color.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnCH3Color.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCH3Color.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCH3Color.Location = new System.Drawing.Point(0, 0);
            this.btnCH3Color.Margin = new System.Windows.Forms.Padding(0);
            this.btnCH3Color.Name = "btnCH3Color";
            this.btnCH3Color.Size = new System.Drawing.Size(61, 53);
            this.btnCH3Color.TabIndex = 4;
            this.btnCH3Color.Tag = "3";
            this.btnCH3Color.Text = "CH3";
            this.toolTip1.SetToolTip(this.btnCH3Color, "Set channel color");
            this.btnCH3Color.UseVisualStyleBackColor = false;
            this.btnCH3Color.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCH3Color_MouseDown);
            this.btnCH3Color.MouseEnter += new System.EventHandler(this.btnCH3Color_MouseEnter);
            // 
            // btnCH4Color
            // 
            this.btnCH4Color.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnCH4Color.BackColor = System.Drawing.Color.Yellow;
            this.btnCH4Color.ContextMenuStrip = this.cmCH;
            this.btnCH4Color.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnCH4Color.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCH4Color.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCH4Color.Location = new System.Drawing.Point(0, 0);
            this.btnCH4Color.Margin = new System.Windows.Forms.Padding(0);
            this.btnCH4Color.Name = "btnCH4Color";
            this.btnCH4Color.Size = new System.Drawing.Size(61, 53);
            this.btnCH4Color.TabIndex = 4;
            this.btnCH4Color.Tag = "4";
            this.btnCH4Color.Text = "CH4";
            this.btnCH4Color.UseVisualStyleBackColor = false;
            this.btnCH4Color.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCH4Color_MouseDown);
            this.btnCH4Color.MouseEnter += new System.EventHandler(this.btnCH4Color_MouseEnter);
            // 
            // btnCH1Color
            // 
            this.btnCH1Color.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnCH1Color.BackColor = System.Drawing.Color.Yellow;
            this.btnCH1Color.ContextMenuStrip = this.cmCH;
            this.btnCH1Color.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnCH1Color.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCH1Color.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCH1Color.Location = new System.Drawing.Point(0, 0);
            this.btnCH1Color.Margin = new System.Windows.Forms.Padding(0);
            this.btnCH1Color.Name = "btnCH1Color";
            this.btnCH1Color.Size = new System.Drawing.Size(61, 53);
            this.btnCH1Color.TabIndex = 4;
            this.btnCH1Color.Tag = "1";
            this.btnCH1Color.Text = "CH1";
            this.btnCH1Color.UseVisualStyleBackColor = false;
            this.btnCH1Color.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCH1Color_MouseDown);
            this.btnCH1Color.MouseEnter += new System.EventHandler(this.btnCH1Color_MouseEnter);
            // 
            // pnlCH1
            // 
            this.pnlCH1.ColumnCount = 2;
            this.pnlCH1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.44131F));
            this.pnlCH1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 87.55869F));
            this.pnlCH1.Controls.Add(this.btnCH1Color, 0, 0);
            this.pnlCH1.Controls.Add(this.tableLayoutPanel2, 1, 0);
            this.pnlCH1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCH1.Location = new System.Drawing.Point(0, 0);
            this.pnlCH1.Name = "pnlCH1";
            this.pnlCH1.RowCount = 1;
            this.pnlCH1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlCH1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.pnlCH1.Size = new System.Drawing.Size(493, 53);
            this.pnlCH1.TabIndex = 8;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.toolStrip1, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.toolStrip2, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(64, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(426, 47);
            this.tableLayoutPanel2.TabIndex = 5;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnCH1YdivDown,
            this.lblCH1YDiv,
            this.btnCH1YdivUp,
            this.btnCH1ModeSelector,
            this.btnCH1SetOffset0,
            this.lblCH1value});
            this.toolStrip1.Location = new System.Drawing.Point(0, 23);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip1.Size = new System.Drawing.Size(426, 24);
            this.toolStrip1.TabIndex = 7;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnCH1YdivDown
            // 
            this.btnCH1YdivDown.AutoSize = false;
            this.btnCH1YdivDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCH1YdivDown.Image = global::DorveRel.Properties.Resources.down1;
            this.btnCH1YdivDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCH1YdivDown.Margin = new System.Windows.Forms.Padding(0);
            this.btnCH1YdivDown.Name = "btnCH1YdivDown";
            this.btnCH1YdivDown.Size = new System.Drawing.Size(24, 24);
            this.btnCH1YdivDown.Text = "toolStripButton1";
            this.btnCH1YdivDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCH1YdivDown_MouseDown);
            // 
            // lblCH1YDiv
            // 
            this.lblCH1YDiv.AutoSize = false;
            this.lblCH1YDiv.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblCH1YDiv.Margin = new System.Windows.Forms.Padding(0);
            this.lblCH1YDiv.Name = "lblCH1YDiv";
            this.lblCH1YDiv.Size = new System.Drawing.Size(250, 21);
            this.lblCH1YDiv.Text = "ydiv";
            this.lblCH1YDiv.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblCH1YDiv_MouseDown);
            this.lblCH1YDiv.MouseEnter += new System.EventHandler(this.lblCH1YDiv_MouseEnter);
            this.lblCH1YDiv.MouseLeave += new System.EventHandler(this.SetMousewheelMode_OFF);
            // 
            // btnCH1YdivUp
            // 
            this.btnCH1YdivUp.AutoSize = false;
            this.btnCH1YdivUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCH1YdivUp.Image = global::DorveRel.Properties.Resources.up1;
            this.btnCH1YdivUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCH1YdivUp.Margin = new System.Windows.Forms.Padding(0);
            this.btnCH1YdivUp.Name = "btnCH1YdivUp";
            this.btnCH1YdivUp.Size = new System.Drawing.Size(24, 24);
            this.btnCH1YdivUp.Text = "toolStripButton2";
            this.btnCH1YdivUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCH1YdivUp_MouseDown);
            // 
            // btnCH1ModeSelector
            // 
            this.btnCH1ModeSelector.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnCH1ModeSelector.Image = ((System.Drawing.Image)(resources.GetObject("btnCH1ModeSelector.Image")));
            this.btnCH1ModeSelector.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCH1ModeSelector.Margin = new System.Windows.Forms.Padding(0);
            this.btnCH1ModeSelector.Name = "btnCH1ModeSelector";
            this.btnCH1ModeSelector.Size = new System.Drawing.Size(27, 24);
            this.btnCH1ModeSelector.Text = "DC";
            this.btnCH1ModeSelector.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCH1ModeSelector_MouseDown);
            // 
            // btnCH1SetOffset0
            // 
            this.btnCH1SetOffset0.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnCH1SetOffset0.Image = ((System.Drawing.Image)(resources.GetObject("btnCH1SetOffset0.Image")));
            this.btnCH1SetOffset0.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCH1SetOffset0.Name = "btnCH1SetOffset0";
            this.btnCH1SetOffset0.Size = new System.Drawing.Size(23, 21);
            this.btnCH1SetOffset0.Text = "0";
            this.btnCH1SetOffset0.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCH1SetOffset0_MouseDown);
            this.btnCH1SetOffset0.MouseEnter += new System.EventHandler(this.btnCH1SetOffset0_MouseEnter);
            this.btnCH1SetOffset0.MouseLeave += new System.EventHandler(this.SetMousewheelMode_OFF);
            // 
            // lblCH1value
            // 
            this.lblCH1value.BackColor = System.Drawing.Color.Yellow;
            this.lblCH1value.Margin = new System.Windows.Forms.Padding(0);
            this.lblCH1value.Name = "lblCH1value";
            this.lblCH1value.Size = new System.Drawing.Size(13, 24);
            this.lblCH1value.Text = "v";
            // 
            // toolStrip2
            // 
            this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip2.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblCH1error,
            this.lblCH1Name,
            this.lblMxCh1});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip2.Size = new System.Drawing.Size(426, 23);
            this.toolStrip2.TabIndex = 8;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // lblCH1error
            // 
            this.lblCH1error.BackColor = System.Drawing.Color.Red;
            this.lblCH1error.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblCH1error.ForeColor = System.Drawing.Color.Yellow;
            this.lblCH1error.Name = "lblCH1error";
            this.lblCH1error.Size = new System.Drawing.Size(17, 20);
            this.lblCH1error.Text = "--";
            // 
            // lblCH1Name
            // 
            this.lblCH1Name.AutoToolTip = true;
            this.lblCH1Name.Name = "lblCH1Name";
            this.lblCH1Name.Size = new System.Drawing.Size(33, 20);
            this.lblCH1Name.Text = "CH1:";
            this.lblCH1Name.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblCH1Name_MouseDown);
            // 
            // lblMxCh1
            // 
            this.lblMxCh1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblMxCh1.BackColor = System.Drawing.Color.FromArgb(128, 255, 128);
            this.lblMxCh1.Name = "lblMxCh1";
            this.lblMxCh1.Size = new System.Drawing.Size(18, 20);
            this.lblMxCh1.Text = "m";
            // 
            // pnlCH2
            // 
            this.pnlCH2.ColumnCount = 2;
            this.pnlCH2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.44131F));
            this.pnlCH2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 87.55869F));
            this.pnlCH2.Controls.Add(this.btnCH2Color, 0, 0);
            this.pnlCH2.Controls.Add(this.tableLayoutPanel3, 1, 0);
            this.pnlCH2.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCH2.Location = new System.Drawing.Point(0, 53);
            this.pnlCH2.Name = "pnlCH2";
            this.pnlCH2.RowCount = 1;
            this.pnlCH2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlCH2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.pnlCH2.Size = new System.Drawing.Size(493, 53);
            this.pnlCH2.TabIndex = 9;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.Controls.Add(this.toolStrip3, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.toolStrip4, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(64, 3);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(426, 47);
            this.tableLayoutPanel3.TabIndex = 5;
            // 
            // toolStrip3
            // 
            this.toolStrip3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStrip3.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip3.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnCH2YdivDown,
            this.lblCH2YDiv,
            this.btnCH2YdivUp,
            this.btnCH2ModeSelector,
            this.btnCH2SetOffset0,
            this.lblCH2value});
            this.toolStrip3.Location = new System.Drawing.Point(0, 23);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip3.Size = new System.Drawing.Size(426, 24);
            this.toolStrip3.TabIndex = 7;
            this.toolStrip3.Text = "toolStrip3";
            // 
            // btnCH2YdivDown
            // 
            this.btnCH2YdivDown.AutoSize = false;
            this.btnCH2YdivDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCH2YdivDown.Image = global::DorveRel.Properties.Resources.down1;
            this.btnCH2YdivDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCH2YdivDown.Margin = new System.Windows.Forms.Padding(0);
            this.btnCH2YdivDown.Name = "btnCH2YdivDown";
            this.btnCH2YdivDown.Size = new System.Drawing.Size(24, 24);
            this.btnCH2YdivDown.Text = "toolStripButton1";
            this.btnCH2YdivDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCH2YdivDown_MouseDown);
            // 
            // lblCH2YDiv
            // 
            this.lblCH2YDiv.AutoSize = false;
            this.lblCH2YDiv.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblCH2YDiv.Margin = new System.Windows.Forms.Padding(0);
            this.lblCH2YDiv.Name = "lblCH2YDiv";
            this.lblCH2YDiv.Size = new System.Drawing.Size(250, 21);
            this.lblCH2YDiv.Text = "ydiv";
            this.lblCH2YDiv.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblCH2YDiv_MouseDown);
            this.lblCH2YDiv.MouseEnter += new System.EventHandler(this.lblCH2YDiv_MouseEnter);
            this.lblCH2YDiv.MouseLeave += new System.EventHandler(this.SetMousewheelMode_OFF);
            // 
            // btnCH2YdivUp
            // 
            this.btnCH2YdivUp.AutoSize = false;
            this.btnCH2YdivUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCH2YdivUp.Image = global::DorveRel.Properties.Resources.up1;
            this.btnCH2YdivUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCH2YdivUp.Margin = new System.Windows.Forms.Padding(0);
            this.btnCH2YdivUp.Name = "btnCH2YdivUp";
            this.btnCH2YdivUp.Size = new System.Drawing.Size(24, 24);
            this.btnCH2YdivUp.Text = "toolStripButton2";
            this.btnCH2YdivUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCH2YdivUp_MouseDown);
            // 
            // btnCH2ModeSelector
            // 
            this.btnCH2ModeSelector.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnCH2ModeSelector.Image = ((System.Drawing.Image)(resources.GetObject("btnCH2ModeSelector.Image")));
            this.btnCH2ModeSelector.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCH2ModeSelector.Margin = new System.Windows.Forms.Padding(0);
            this.btnCH2ModeSelector.Name = "btnCH2ModeSelector";
            this.btnCH2ModeSelector.Size = new System.Drawing.Size(27, 24);
            this.btnCH2ModeSelector.Text = "DC";
            this.btnCH2ModeSelector.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCH2ModeSelector_MouseDown);
            // 
            // btnCH2SetOffset0
            // 
            this.btnCH2SetOffset0.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnCH2SetOffset0.Image = ((System.Drawing.Image)(resources.GetObject("btnCH2SetOffset0.Image")));
            this.btnCH2SetOffset0.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCH2SetOffset0.Name = "btnCH2SetOffset0";
            this.btnCH2SetOffset0.Size = new System.Drawing.Size(23, 21);
            this.btnCH2SetOffset0.Text = "0";
            this.btnCH2SetOffset0.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCH2SetOffset0_MouseDown);
            this.btnCH2SetOffset0.MouseEnter += new System.EventHandler(this.btnCH2SetOffset0_MouseEnter);
            this.btnCH2SetOffset0.MouseLeave += new System.EventHandler(this.SetMousewheelMode_OFF);
            // 
            // lblCH2value
            // 
            this.lblCH2value.BackColor = System.Drawing.Color.Yellow;
            this.lblCH2value.Margin = new System.Windows.Forms.Padding(0);
            this.lblCH2value.Name = "lblCH2value";
            this.lblCH2value.Size = new System.Drawing.Size(13, 24);
            this.lblCH2value.Text = "v";
            // 
            // toolStrip4
            // 
            this.toolStrip4.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip4.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip4.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblCH2error,
            this.lblCH2Name,
            this.lblMxCh2});
            this.toolStrip4.Location = new System.Drawing.Point(0, 0);
            this.toolStrip4.Name = "toolStrip4";
            this.toolStrip4.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip4.Size = new System.Drawing.Size(426, 23);
            this.toolStrip4.TabIndex = 8;
            this.toolStrip4.Text = "toolStrip4";
            // 
            // lblCH2error
            // 
            this.lblCH2error.BackColor = System.Drawing.Color.Red;
            this.lblCH2error.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblCH2error.ForeColor = System.Drawing.Color.Yellow;
            this.lblCH2error.Name = "lblCH2error";
            this.lblCH2error.Size = new System.Drawing.Size(17, 20);
            this.lblCH2error.Text = "--";
            // 
            // lblCH2Name
            // 
            this.lblCH2Name.Name = "lblCH2Name";
            this.lblCH2Name.Size = new System.Drawing.Size(33, 20);
            this.lblCH2Name.Text = "CH2:";
            this.lblCH2Name.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblCH2Name_MouseDown);
            // 
            // lblMxCh2
            // 
            this.lblMxCh2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblMxCh2.BackColor = System.Drawing.Color.FromArgb(128, 255, 128);
            this.lblMxCh2.Name = "lblMxCh2";
            this.lblMxCh2.Size = new System.Drawing.Size(18, 20);
            this.lblMxCh2.Text = "m";
            // 
            // pnlCH3
            // 
            this.pnlCH3.ColumnCount = 2;
            this.pnlCH3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.44131F));
            this.pnlCH3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 87.55869F));
            this.pnlCH3.Controls.Add(this.btnCH3Color, 0, 0);
            this.pnlCH3.Controls.Add(this.tableLayoutPanel5, 1, 0);
            this.pnlCH3.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCH3.Location = new System.Drawing.Point(0, 106);
            this.pnlCH3.Name = "pnlCH3";
            this.pnlCH3.RowCount = 1;
            this.pnlCH3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlCH3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.pnlCH3.Size = new System.Drawing.Size(493, 53);
            this.pnlCH3.TabIndex = 10;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 1;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel5.Controls.Add(this.toolStrip5, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.toolStrip6, 0, 0);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(64, 3);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 2;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(426, 47);
            this.tableLayoutPanel5.TabIndex = 5;
            // 
            // toolStrip5
            // 
            this.toolStrip5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStrip5.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip5.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip5.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnCH3YdivDown,
            this.lblCH3YDiv,
            this.btnCH3YdivUp,
            this.btnCH3ModeSelector,
            this.btnCH3SetOffset0,
            this.lblCH3value});
            this.toolStrip5.Location = new System.Drawing.Point(0, 23);
            this.toolStrip5.Name = "toolStrip5";
            this.toolStrip5.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip5.Size = new System.Drawing.Size(426, 24);
            this.toolStrip5.TabIndex = 7;
            this.toolStrip5.Text = "toolStrip5";
            // 
            // btnCH3YdivDown
            // 
            this.btnCH3YdivDown.AutoSize = false;
            this.btnCH3YdivDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCH3YdivDown.Image = global::DorveRel.Properties.Resources.down1;
            this.btnCH3YdivDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCH3YdivDown.Margin = new System.Windows.Forms.Padding(0);
            this.btnCH3YdivDown.Name = "btnCH3YdivDown";
            this.btnCH3YdivDown.Size = new System.Drawing.Size(24, 24);
            this.btnCH3YdivDown.Text = "toolStripButton1";
            this.btnCH3YdivDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCH3YdivDown_MouseDown);
            // 
            // lblCH3YDiv
            // 
            this.lblCH3YDiv.AutoSize = false;
            this.lblCH3YDiv.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblCH3YDiv.Margin = new System.Windows.Forms.Padding(0);
            this.lblCH3YDiv.Name = "lblCH3YDiv";
            this.lblCH3YDiv.Size = new System.Drawing.Size(250, 21);
            this.lblCH3YDiv.Text = "ydiv";
            this.lblCH3YDiv.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblCH3YDiv_MouseDown);
            this.lblCH3YDiv.MouseEnter += new System.EventHandler(this.lblCH3YDiv_MouseEnter);
            this.lblCH3YDiv.MouseLeave += new System.EventHandler(this.SetMousewheelMode_OFF);
            // 
            // btnCH3YdivUp
            // 
            this.btnCH3YdivUp.AutoSize = false;
            this.btnCH3YdivUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCH3YdivUp.Image = global::DorveRel.Properties.Resources.up1;
            this.btnCH3YdivUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCH3YdivUp.Margin = new System.Windows.Forms.Padding(0);
            this.btnCH3YdivUp.Name = "btnCH3YdivUp";
            this.btnCH3YdivUp.Size = new System.Drawing.Size(24, 24);
            this.btnCH3YdivUp.Text = "toolStripButton2";
            this.btnCH3YdivUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCH3YdivUp_MouseDown);
            // 
            // btnCH3ModeSelector
            // 
            this.btnCH3ModeSelector.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnCH3ModeSelector.Image = ((System.Drawing.Image)(resources.GetObject("btnCH3ModeSelector.Image")));
            this.btnCH3ModeSelector.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCH3ModeSelector.Margin = new System.Windows.Forms.Padding(0);
            this.btnCH3ModeSelector.Name = "btnCH3ModeSelector";
            this.btnCH3ModeSelector.Size = new System.Drawing.Size(27, 24);
            this.btnCH3ModeSelector.Text = "DC";
            this.btnCH3ModeSelector.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCH3ModeSelector_MouseDown);
            // 
            // btnCH3SetOffset0
            // 
            this.btnCH3SetOffset0.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnCH3SetOffset0.Image = ((System.Drawing.Image)(resources.GetObject("btnCH3SetOffset0.Image")));
            this.btnCH3SetOffset0.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCH3SetOffset0.Name = "btnCH3SetOffset0";
            this.btnCH3SetOffset0.Size = new System.Drawing.Size(23, 21);
            this.btnCH3SetOffset0.Text = "0";
            this.btnCH3SetOffset0.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCH3SetOffset0_MouseDown);
            this.btnCH3SetOffset0.MouseEnter += new System.EventHandler(this.btnCH3SetOffset0_MouseEnter);
            this.btnCH3SetOffset0.MouseLeave += new System.EventHandler(this.SetMousewheelMode_OFF);
            // 
            // lblCH3value
            // 
            this.lblCH3value.BackColor = System.Drawing.Color.Yellow;
            this.lblCH3value.Margin = new System.Windows.Forms.Padding(0);
            this.lblCH3value.Name = "lblCH3value";
            this.lblCH3value.Size = new System.Drawing.Size(13, 24);
            this.lblCH3value.Text = "v";
            // 
            // toolStrip6
            // 
            this.toolStrip6.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip6.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip6.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblCH3error,
            this.lblCH3Name,
            this.lblMxCh3});
            this.toolStrip6.Location = new System.Drawing.Point(0, 0);
            this.toolStrip6.Name = "toolStrip6";
            this.toolStrip6.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip6.Size = new System.Drawing.Size(426, 23);
            this.toolStrip6.TabIndex = 8;
            this.toolStrip6.Text = "toolStrip6";
            // 
            // lblCH3error
            // 
            this.lblCH3error.BackColor = System.Drawing.Color.Red;
            this.lblCH3error.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblCH3error.ForeColor = System.Drawing.Color.Yellow;
            this.lblCH3error.Name = "lblCH3error";
            this.lblCH3error.Size = new System.Drawing.Size(17, 20);
            this.lblCH3error.Text = "--";
            // 
            // lblCH3Name
            // 
            this.lblCH3Name.Name = "lblCH3Name";
            this.lblCH3Name.Size = new System.Drawing.Size(33, 20);
            this.lblCH3Name.Text = "CH3:";
            this.lblCH3Name.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblCH3Name_MouseDown);
            // 
            // lblMxCh3
            // 
            this.lblMxCh3.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblMxCh3.BackColor = System.Drawing.Color.FromArgb(128, 255, 128);
            this.lblMxCh3.Name = "lblMxCh3";
            this.lblMxCh3.Size = new System.Drawing.Size(18, 20);
            this.lblMxCh3.Text = "m";
            // 
            // pnlCH4
            // 
            this.pnlCH4.ColumnCount = 2;
            this.pnlCH4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.44131F));
            this.pnlCH4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 87.55869F));
            this.pnlCH4.Controls.Add(this.btnCH4Color, 0, 0);
            this.pnlCH4.Controls.Add(this.tableLayoutPanel7, 1, 0);
            this.pnlCH4.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCH4.Location = new System.Drawing.Point(0, 159);
            this.pnlCH4.Name = "pnlCH4";
            this.pnlCH4.RowCount = 1;
            this.pnlCH4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlCH4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.pnlCH4.Size = new System.Drawing.Size(493, 53);
            this.pnlCH4.TabIndex = 11;
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.ColumnCount = 1;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel7.Controls.Add(this.toolStrip7, 0, 1);
            this.tableLayoutPanel7.Controls.Add(this.toolStrip8, 0, 0);
            this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel7.Location = new System.Drawing.Point(64, 3);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 2;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel7.Size = new System.Drawing.Size(426, 47);
            this.tableLayoutPanel7.TabIndex = 5;
            // 
            // toolStrip7
            // 
            this.toolStrip7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStrip7.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip7.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip7.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnCH4YdivDown,
            this.lblCH4YDiv,
            this.btnCH4YdivUp,
            this.btnCH4ModeSelector,
            this.btnCH4SetOffset0,
            this.lblCH4value});
            this.toolStrip7.Location = new System.Drawing.Point(0, 23);
            this.toolStrip7.Name = "toolStrip7";
            this.toolStrip7.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip7.Size = new System.Drawing.Size(426, 24);
            this.toolStrip7.TabIndex = 7;
            this.toolStrip7.Text = "toolStrip7";
            // 
            // btnCH4YdivDown
            // 
            this.btnCH4YdivDown.AutoSize = false;
            this.btnCH4YdivDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCH4YdivDown.Image = global::DorveRel.Properties.Resources.down1;
            this.btnCH4YdivDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCH4YdivDown.Margin = new System.Windows.Forms.Padding(0);
            this.btnCH4YdivDown.Name = "btnCH4YdivDown";
            this.btnCH4YdivDown.Size = new System.Drawing.Size(24, 24);
            this.btnCH4YdivDown.Text = "toolStripButton1";
            this.btnCH4YdivDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCH4YdivDown_MouseDown);
            // 
            // lblCH4YDiv
            // 
            this.lblCH4YDiv.AutoSize = false;
            this.lblCH4YDiv.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblCH4YDiv.Margin = new System.Windows.Forms.Padding(0);
            this.lblCH4YDiv.Name = "lblCH4YDiv";
            this.lblCH4YDiv.Size = new System.Drawing.Size(250, 21);
            this.lblCH4YDiv.Text = "ydiv";
            this.lblCH4YDiv.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblCH4YDiv_MouseDown);
            this.lblCH4YDiv.MouseEnter += new System.EventHandler(this.lblCH4YDiv_MouseEnter);
            this.lblCH4YDiv.MouseLeave += new System.EventHandler(this.SetMousewheelMode_OFF);
            // 
            // btnCH4YdivUp
            // 
            this.btnCH4YdivUp.AutoSize = false;
            this.btnCH4YdivUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCH4YdivUp.Image = global::DorveRel.Properties.Resources.up1;
            this.btnCH4YdivUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCH4YdivUp.Margin = new System.Windows.Forms.Padding(0);
            this.btnCH4YdivUp.Name = "btnCH4YdivUp";
            this.btnCH4YdivUp.Size = new System.Drawing.Size(24, 24);
            this.btnCH4YdivUp.Text = "toolStripButton2";
            this.btnCH4YdivUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCH4YdivUp_MouseDown);
            // 
            // btnCH4ModeSelector
            // 
            this.btnCH4ModeSelector.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnCH4ModeSelector.Image = ((System.Drawing.Image)(resources.GetObject("btnCH4ModeSelector.Image")));
            this.btnCH4ModeSelector.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCH4ModeSelector.Margin = new System.Windows.Forms.Padding(0);
            this.btnCH4ModeSelector.Name = "btnCH4ModeSelector";
            this.btnCH4ModeSelector.Size = new System.Drawing.Size(27, 24);
            this.btnCH4ModeSelector.Text = "DC";
            this.btnCH4ModeSelector.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCH4ModeSelector_MouseDown);
            // 
            // btnCH4SetOffset0
            // 
            this.btnCH4SetOffset0.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnCH4SetOffset0.Image = ((System.Drawing.Image)(resources.GetObject("btnCH4SetOffset0.Image")));
            this.btnCH4SetOffset0.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCH4SetOffset0.Name = "btnCH4SetOffset0";
            this.btnCH4SetOffset0.Size = new System.Drawing.Size(23, 21);
            this.btnCH4SetOffset0.Text = "0";
            this.btnCH4SetOffset0.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCH4SetOffset0_MouseDown);
            this.btnCH4SetOffset0.MouseEnter += new System.EventHandler(this.btnCH4SetOffset0_MouseEnter);
            this.btnCH4SetOffset0.MouseLeave += new System.EventHandler(this.SetMousewheelMode_OFF);
            // 
            // lblCH4value
            // 
            this.lblCH4value.BackColor = System.Drawing.Color.Yellow;
            this.lblCH4value.Margin = new System.Windows.Forms.Padding(0);
            this.lblCH4value.Name = "lblCH4value";
            this.lblCH4value.Size = new System.Drawing.Size(13, 24);
            this.lblCH4value.Text = "v";
            // 
            // toolStrip8
            // 
            this.toolStrip8.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip8.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip8.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblCH4error,
            this.lblCH4Name,
            this.lblMxCh4});
            this.toolStrip8.Location = new System.Drawing.Point(0, 0);
            this.toolStrip8.Name = "toolStrip8";
            this.toolStrip8.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip8.Size = new System.Drawing.Size(426, 23);
            this.toolStrip8.TabIndex = 8;
            this.toolStrip8.Text = "toolStrip8";
            // 
            // lblCH4error
            // 
            this.lblCH4error.BackColor = System.Drawing.Color.Red;
            this.lblCH4error.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblCH4error.ForeColor = System.Drawing.Color.Yellow;
            this.lblCH4error.Name = "lblCH4error";
            this.lblCH4error.Size = new System.Drawing.Size(17, 20);
            this.lblCH4error.Text = "--";
            // 
            // lblCH4Name
            // 
            this.lblCH4Name.Name = "lblCH4Name";
            this.lblCH4Name.Size = new System.Drawing.Size(33, 20);
            this.lblCH4Name.Text = "CH4:";
            this.lblCH4Name.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblCH4Name_MouseDown);
            // 
            // lblMxCh4
            // 
            this.lblMxCh4.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblMxCh4.BackColor = System.Drawing.Color.FromArgb(128, 255, 128);
            this.lblMxCh4.Name = "lblMxCh4";
            this.lblMxCh4.Size = new System.Drawing.Size(18, 20);
            this.lblMxCh4.Text = "m";
            // 
            // PSDScope_CHxView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.pnlCH4);
            this.Controls.Add(this.pnlCH3);
            this.Controls.Add(this.pnlCH2);
            this.Controls.Add(this.pnlCH1);
            this.MinimumSize = new System.Drawing.Size(225, 146);
            this.Name = "PSDScope_CHxView";
            this.Size = new System.Drawing.Size(493, 282);
            this.Tag = "0";
            this.cmCH.ResumeLayout(false);
            this.pnlCH1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.pnlCH2.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.toolStrip4.ResumeLayout(false);
            this.toolStrip4.PerformLayout();
            this.pnlCH3.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.toolStrip5.ResumeLayout(false);
            this.toolStrip5.PerformLayout();
            this.toolStrip6.ResumeLayout(false);
            this.toolStrip6.PerformLayout();
            this.pnlCH4.ResumeLayout(false);
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            this.toolStrip7.ResumeLayout(false);
            this.toolStrip7.PerformLayout();
            this.toolStrip8.ResumeLayout(false);
            this.toolStrip8.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TableLayoutPanel pnlCH1;
        public System.Windows.Forms.Button btnCH1Color;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnCH1YdivUp;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.TableLayoutPanel pnlCH2;
        public System.Windows.Forms.Button btnCH2Color;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.ToolStrip toolStrip3;
        private System.Windows.Forms.ToolStripButton btnCH2YdivUp;
        private System.Windows.Forms.ToolStrip toolStrip4;
        public System.Windows.Forms.ToolStripLabel lblCH2Name;
        private System.Windows.Forms.TableLayoutPanel pnlCH3;
        public System.Windows.Forms.Button btnCH3Color;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.ToolStrip toolStrip5;
        private System.Windows.Forms.ToolStripButton btnCH3YdivUp;
        private System.Windows.Forms.ToolStrip toolStrip6;
        public System.Windows.Forms.ToolStripLabel lblCH3Name;
        private System.Windows.Forms.TableLayoutPanel pnlCH4;
        public System.Windows.Forms.Button btnCH4Color;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.ToolStrip toolStrip7;
        public System.Windows.Forms.ToolStripButton btnCH4YdivDown;
        private System.Windows.Forms.ToolStripButton btnCH4YdivUp;
        private System.Windows.Forms.ToolStripButton btnCH4SetOffset0;
        private System.Windows.Forms.ToolStrip toolStrip8;
        public System.Windows.Forms.ToolStripLabel lblCH4Name;
        public System.Windows.Forms.ToolStripButton btnCH1YdivDown;
        public System.Windows.Forms.ToolStripLabel lblCH1Name;
        public System.Windows.Forms.ToolStripButton btnCH3YdivDown;
        public System.Windows.Forms.ToolStripButton btnCH2YdivDown;
        public System.Windows.Forms.ToolStripLabel lblCH2YDiv;
        public System.Windows.Forms.ToolStripLabel lblCH3YDiv;
        public System.Windows.Forms.ToolStripLabel lblCH4YDiv;
        public System.Windows.Forms.ToolStripLabel lblCH1YDiv;
        public System.Windows.Forms.ToolStripButton btnCH1ModeSelector;
        public System.Windows.Forms.ToolStripButton btnCH2ModeSelector;
        public System.Windows.Forms.ToolStripButton btnCH3ModeSelector;
        public System.Windows.Forms.ToolStripButton btnCH4ModeSelector;
        public System.Windows.Forms.ToolStripButton btnCH1SetOffset0;
        public System.Windows.Forms.ToolStripButton btnCH2SetOffset0;
        public System.Windows.Forms.ToolStripButton btnCH3SetOffset0;
        public System.Windows.Forms.ToolStripLabel lblCH1value;
        public System.Windows.Forms.ToolStripLabel lblCH2value;
        public System.Windows.Forms.ToolStripLabel lblCH3value;
        public System.Windows.Forms.ToolStripLabel lblCH4value;
        private System.Windows.Forms.ToolStripLabel lblCH1error;
        private System.Windows.Forms.ToolStripLabel lblCH2error;
        private System.Windows.Forms.ToolStripLabel lblCH3error;
        private System.Windows.Forms.ToolStripLabel lblCH4error;
        private System.Windows.Forms.ContextMenuStrip cmCH;
        private System.Windows.Forms.ToolStripMenuItem menSetCHxSrc;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem menSetCHxLineColor;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem menSetMode;
        private System.Windows.Forms.ToolStripMenuItem menResetOffset;
        private System.Windows.Forms.ToolStripMenuItem menSetModeDC;
        private System.Windows.Forms.ToolStripMenuItem SetModeAC;
        private System.Windows.Forms.ToolStripMenuItem SetModeGND;
        private System.Windows.Forms.ToolStripMenuItem SetModeOff;
        private System.Windows.Forms.ToolStripMenuItem setLineWidthToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem llinewidth1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem linewidth2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem linewidth3ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menCHX;
        private System.Windows.Forms.ToolStripMenuItem menResetCH;
        public System.Windows.Forms.ToolStripLabel lblMxCh1;
        public System.Windows.Forms.ToolStripLabel lblMxCh2;
        public System.Windows.Forms.ToolStripLabel lblMxCh3;
        public System.Windows.Forms.ToolStripLabel lblMxCh4;
        private System.Windows.Forms.ToolStripMenuItem setModeDig;
        private System.Windows.Forms.ToolStripMenuItem setDIGMaskToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setDIGmask0xFFFF;
        private System.Windows.Forms.ToolStripMenuItem setDIGmask0x0001;
        private System.Windows.Forms.ToolStripMenuItem setDIGmaskUserInput;
    }
}
