using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EvmeLin
{
    partial class ucChView : UserControl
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucChView));
            this.tsCH1_1 = new System.Windows.Forms.ToolStrip();
            this.btnCH1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.menSelectColorCH1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.InsertTestValues = new System.Windows.Forms.ToolStripMenuItem();
            this.TestValues1 = new System.Windows.Forms.ToolStripMenuItem();
            this.TestValues2 = new System.Windows.Forms.ToolStripMenuItem();
            this.TestValues3 = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCH1YDIV_Selector = new System.Windows.Forms.ToolStripButton();
            this.btnCH1Offset = new System.Windows.Forms.ToolStripButton();
            this.btnCH1mode = new System.Windows.Forms.ToolStripDropDownButton();
            this.menDC1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menAC1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menOff1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsCH1_2 = new System.Windows.Forms.ToolStrip();
            this.lblCH1Name = new System.Windows.Forms.ToolStripLabel();
            this.lblCH1Mouse = new System.Windows.Forms.ToolStripLabel();
            this.lblCH1Value = new System.Windows.Forms.ToolStripLabel();
            this.lblCH1unit = new System.Windows.Forms.ToolStripLabel();
            this.lblCH1M1M2 = new System.Windows.Forms.ToolStripLabel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.lblMouseWheelMode = new System.Windows.Forms.ToolStripLabel();
            this.tsCH2_1 = new System.Windows.Forms.ToolStrip();
            this.btnCH2 = new System.Windows.Forms.ToolStripDropDownButton();
            this.menSelectColorCH2 = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCH2YDIV_Selector = new System.Windows.Forms.ToolStripButton();
            this.btnCH2Offset = new System.Windows.Forms.ToolStripButton();
            this.btnCH2mode = new System.Windows.Forms.ToolStripDropDownButton();
            this.menDC2 = new System.Windows.Forms.ToolStripMenuItem();
            this.menAC2 = new System.Windows.Forms.ToolStripMenuItem();
            this.menOff2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsCH2_2 = new System.Windows.Forms.ToolStrip();
            this.lblCH2Name = new System.Windows.Forms.ToolStripLabel();
            this.lblCH2Mouse = new System.Windows.Forms.ToolStripLabel();
            this.lblCH2Value = new System.Windows.Forms.ToolStripLabel();
            this.lblCH2unit = new System.Windows.Forms.ToolStripLabel();
            this.lblCH2M1M2 = new System.Windows.Forms.ToolStripLabel();
            this.tsCH3_2 = new System.Windows.Forms.ToolStrip();
            this.lblCH3Name = new System.Windows.Forms.ToolStripLabel();
            this.lblCH3Mouse = new System.Windows.Forms.ToolStripLabel();
            this.lblCH3Value = new System.Windows.Forms.ToolStripLabel();
            this.lblCH3unit = new System.Windows.Forms.ToolStripLabel();
            this.lblCH3M1M2 = new System.Windows.Forms.ToolStripLabel();
            this.tsCH3_1 = new System.Windows.Forms.ToolStrip();
            this.btnCH3 = new System.Windows.Forms.ToolStripDropDownButton();
            this.menSelectColorCH3 = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCH3YDIV_Selector = new System.Windows.Forms.ToolStripButton();
            this.btnCH3Offset = new System.Windows.Forms.ToolStripButton();
            this.btnCH3mode = new System.Windows.Forms.ToolStripDropDownButton();
            this.menDC3 = new System.Windows.Forms.ToolStripMenuItem();
            this.menAC3 = new System.Windows.Forms.ToolStripMenuItem();
            this.menOff3 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsCH4_2 = new System.Windows.Forms.ToolStrip();
            this.lblCH4Name = new System.Windows.Forms.ToolStripLabel();
            this.lblCH4Mouse = new System.Windows.Forms.ToolStripLabel();
            this.lblCH4Value = new System.Windows.Forms.ToolStripLabel();
            this.lblCH4unit = new System.Windows.Forms.ToolStripLabel();
            this.lblCH4M1M2 = new System.Windows.Forms.ToolStripLabel();
            this.tsCH4_1 = new System.Windows.Forms.ToolStrip();
            this.btnCH4 = new System.Windows.Forms.ToolStripDropDownButton();
            this.menSelectColorCH4 = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCH4YDIV_Selector = new System.Windows.Forms.ToolStripButton();
            this.btnCH4Offset = new System.Windows.Forms.ToolStripButton();
            this.btnCH4mode = new System.Windows.Forms.ToolStripDropDownButton();
            this.menDC4 = new System.Windows.Forms.ToolStripMenuItem();
            this.menAC4 = new System.Windows.Forms.ToolStripMenuItem();
            this.menOff4 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsCH1_1.SuspendLayout();
            this.tsCH1_2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.tsCH2_1.SuspendLayout();
            this.tsCH2_2.SuspendLayout();
            this.tsCH3_2.SuspendLayout();
            this.tsCH3_1.SuspendLayout();
            this.tsCH4_2.SuspendLayout();
            this.tsCH4_1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsCH1_1
            // 
            this.tsCH1_1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnCH1,
            this.btnCH1YDIV_Selector,
            this.btnCH1Offset,
            this.btnCH1mode});
            this.tsCH1_1.Location = new System.Drawing.Point(0, 0);
            this.tsCH1_1.Name = "tsCH1_1";
            this.tsCH1_1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsCH1_1.Size = new System.Drawing.Size(441, 25);
            this.tsCH1_1.TabIndex = 0;
            this.tsCH1_1.Text = "toolStrip1";
            // 
            // btnCH1
            // 
            this.btnCH1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnCH1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menSelectColorCH1,
            this.toolStripMenuItem1,
            this.InsertTestValues});
            this.btnCH1.Image = ((System.Drawing.Image)(resources.GetObject("btnCH1.Image")));
            this.btnCH1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCH1.Name = "btnCH1";
            this.btnCH1.Size = new System.Drawing.Size(43, 22);
            this.btnCH1.Tag = "1";
            this.btnCH1.Text = "CH1";
            // 
            // menSelectColorCH1
            // 
            this.menSelectColorCH1.Name = "menSelectColorCH1";
            this.menSelectColorCH1.Size = new System.Drawing.Size(162, 22);
            this.menSelectColorCH1.Text = "Select Color";
            this.menSelectColorCH1.Click += new System.EventHandler(this.menSelectColorCH1_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(159, 6);
            // 
            // InsertTestValues
            // 
            this.InsertTestValues.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TestValues1,
            this.TestValues2,
            this.TestValues3});
            this.InsertTestValues.Name = "InsertTestValues";
            this.InsertTestValues.Size = new System.Drawing.Size(162, 22);
            this.InsertTestValues.Text = "Insert Test Values";
            // 
            // TestValues1
            // 
            this.TestValues1.Name = "TestValues1";
            this.TestValues1.Size = new System.Drawing.Size(133, 22);
            this.TestValues1.Text = "TestValues1";
            this.TestValues1.Click += new System.EventHandler(this.TestValues1_Click);
            // 
            // TestValues2
            // 
            this.TestValues2.Name = "TestValues2";
            this.TestValues2.Size = new System.Drawing.Size(133, 22);
            this.TestValues2.Text = "TestValues2";
            this.TestValues2.Click += new System.EventHandler(this.TestValues2_Click_1);
            // 
            // TestValues3
            // 
            this.TestValues3.Name = "TestValues3";
            this.TestValues3.Size = new System.Drawing.Size(133, 22);
            this.TestValues3.Text = "TestValues3";
            this.TestValues3.Click += new System.EventHandler(this.TestValues3_Click);
            // 
            // btnCH1YDIV_Selector
            // 
            this.btnCH1YDIV_Selector.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnCH1YDIV_Selector.Image = ((System.Drawing.Image)(resources.GetObject("btnCH1YDIV_Selector.Image")));
            this.btnCH1YDIV_Selector.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCH1YDIV_Selector.Name = "btnCH1YDIV_Selector";
            this.btnCH1YDIV_Selector.Size = new System.Drawing.Size(36, 22);
            this.btnCH1YDIV_Selector.Tag = "CH1";
            this.btnCH1YDIV_Selector.Text = "YDIV";
            this.btnCH1YDIV_Selector.ToolTipText = "CH1 select YDIV";
            this.btnCH1YDIV_Selector.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCH1YDIV_Selector_MouseDown);
            this.btnCH1YDIV_Selector.MouseEnter += new System.EventHandler(this.btnCHxYDIV_Selector_MouseEnter);
            this.btnCH1YDIV_Selector.MouseLeave += new System.EventHandler(this.btnCHxYDIV_Selector_MouseLeave);
            this.btnCH1YDIV_Selector.MouseHover += new System.EventHandler(this.btnCH1YDIV_Selector_MouseHover);
            // 
            // btnCH1Offset
            // 
            this.btnCH1Offset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnCH1Offset.Image = ((System.Drawing.Image)(resources.GetObject("btnCH1Offset.Image")));
            this.btnCH1Offset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCH1Offset.Name = "btnCH1Offset";
            this.btnCH1Offset.Size = new System.Drawing.Size(43, 22);
            this.btnCH1Offset.Tag = "CH1o";
            this.btnCH1Offset.Text = "Offset";
            this.btnCH1Offset.ToolTipText = "CH1 select Offset";
            this.btnCH1Offset.Click += new System.EventHandler(this.btnCHxOffset_Click);
            this.btnCH1Offset.MouseEnter += new System.EventHandler(this.btnCHxOffset_MouseEnter);
            this.btnCH1Offset.MouseLeave += new System.EventHandler(this.btnCHxOffset_MouseLeave);
            // 
            // btnCH1mode
            // 
            this.btnCH1mode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnCH1mode.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menDC1,
            this.menAC1,
            this.menOff1});
            this.btnCH1mode.Image = ((System.Drawing.Image)(resources.GetObject("btnCH1mode.Image")));
            this.btnCH1mode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCH1mode.Name = "btnCH1mode";
            this.btnCH1mode.Size = new System.Drawing.Size(36, 22);
            this.btnCH1mode.Text = "DC";
            // 
            // menDC1
            // 
            this.menDC1.Name = "menDC1";
            this.menDC1.Size = new System.Drawing.Size(95, 22);
            this.menDC1.Text = "DC";
            this.menDC1.Click += new System.EventHandler(this.menDC1_Click);
            // 
            // menAC1
            // 
            this.menAC1.Name = "menAC1";
            this.menAC1.Size = new System.Drawing.Size(95, 22);
            this.menAC1.Text = "AC";
            this.menAC1.Click += new System.EventHandler(this.menAC1_Click);
            // 
            // menOff1
            // 
            this.menOff1.Name = "menOff1";
            this.menOff1.Size = new System.Drawing.Size(95, 22);
            this.menOff1.Text = "OFF";
            this.menOff1.Click += new System.EventHandler(this.menOff1_Click);
            // 
            // tsCH1_2
            // 
            this.tsCH1_2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblCH1Name,
            this.lblCH1Mouse,
            this.lblCH1Value,
            this.lblCH1unit,
            this.lblCH1M1M2});
            this.tsCH1_2.Location = new System.Drawing.Point(0, 25);
            this.tsCH1_2.Name = "tsCH1_2";
            this.tsCH1_2.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsCH1_2.Size = new System.Drawing.Size(441, 25);
            this.tsCH1_2.TabIndex = 1;
            this.tsCH1_2.Text = "toolStrip1";
            // 
            // lblCH1Name
            // 
            this.lblCH1Name.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
            this.lblCH1Name.Name = "lblCH1Name";
            this.lblCH1Name.Size = new System.Drawing.Size(30, 22);
            this.lblCH1Name.Text = "CH1";
            // 
            // lblCH1Mouse
            // 
            this.lblCH1Mouse.BackColor = System.Drawing.Color.White;
            this.lblCH1Mouse.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.lblCH1Mouse.Name = "lblCH1Mouse";
            this.lblCH1Mouse.Size = new System.Drawing.Size(18, 22);
            this.lblCH1Mouse.Text = "m";
            // 
            // lblCH1Value
            // 
            this.lblCH1Value.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.lblCH1Value.Name = "lblCH1Value";
            this.lblCH1Value.Size = new System.Drawing.Size(13, 22);
            this.lblCH1Value.Text = "v";
            // 
            // lblCH1unit
            // 
            this.lblCH1unit.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblCH1unit.Name = "lblCH1unit";
            this.lblCH1unit.Size = new System.Drawing.Size(36, 22);
            this.lblCH1unit.Text = "[unit]";
            // 
            // lblCH1M1M2
            // 
            this.lblCH1M1M2.BackColor = System.Drawing.Color.Yellow;
            this.lblCH1M1M2.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.lblCH1M1M2.Name = "lblCH1M1M2";
            this.lblCH1M1M2.Size = new System.Drawing.Size(29, 22);
            this.lblCH1M1M2.Text = "mm";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblMouseWheelMode});
            this.toolStrip1.Location = new System.Drawing.Point(0, 197);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(441, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // lblMouseWheelMode
            // 
            this.lblMouseWheelMode.Name = "lblMouseWheelMode";
            this.lblMouseWheelMode.Size = new System.Drawing.Size(17, 22);
            this.lblMouseWheelMode.Text = "--";
            // 
            // tsCH2_1
            // 
            this.tsCH2_1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnCH2,
            this.btnCH2YDIV_Selector,
            this.btnCH2Offset,
            this.btnCH2mode});
            this.tsCH2_1.Location = new System.Drawing.Point(0, 50);
            this.tsCH2_1.Name = "tsCH2_1";
            this.tsCH2_1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsCH2_1.Size = new System.Drawing.Size(441, 25);
            this.tsCH2_1.TabIndex = 3;
            this.tsCH2_1.Text = "toolStrip1";
            // 
            // btnCH2
            // 
            this.btnCH2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnCH2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menSelectColorCH2});
            this.btnCH2.Image = ((System.Drawing.Image)(resources.GetObject("btnCH2.Image")));
            this.btnCH2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCH2.Name = "btnCH2";
            this.btnCH2.Size = new System.Drawing.Size(43, 22);
            this.btnCH2.Tag = "2";
            this.btnCH2.Text = "CH2";
            // 
            // menSelectColorCH2
            // 
            this.menSelectColorCH2.Name = "menSelectColorCH2";
            this.menSelectColorCH2.Size = new System.Drawing.Size(137, 22);
            this.menSelectColorCH2.Text = "Select Color";
            this.menSelectColorCH2.Click += new System.EventHandler(this.menSelectColorCH2_Click);
            // 
            // btnCH2YDIV_Selector
            // 
            this.btnCH2YDIV_Selector.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnCH2YDIV_Selector.Image = ((System.Drawing.Image)(resources.GetObject("btnCH2YDIV_Selector.Image")));
            this.btnCH2YDIV_Selector.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCH2YDIV_Selector.Name = "btnCH2YDIV_Selector";
            this.btnCH2YDIV_Selector.Size = new System.Drawing.Size(36, 22);
            this.btnCH2YDIV_Selector.Tag = "CH2";
            this.btnCH2YDIV_Selector.Text = "YDIV";
            this.btnCH2YDIV_Selector.ToolTipText = "CH2 select YDIV";
            this.btnCH2YDIV_Selector.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCH2YDIV_Selector_MouseDown);
            this.btnCH2YDIV_Selector.MouseEnter += new System.EventHandler(this.btnCHxYDIV_Selector_MouseEnter);
            this.btnCH2YDIV_Selector.MouseLeave += new System.EventHandler(this.btnCHxYDIV_Selector_MouseLeave);
            // 
            // btnCH2Offset
            // 
            this.btnCH2Offset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnCH2Offset.Image = ((System.Drawing.Image)(resources.GetObject("btnCH2Offset.Image")));
            this.btnCH2Offset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCH2Offset.Name = "btnCH2Offset";
            this.btnCH2Offset.Size = new System.Drawing.Size(43, 22);
            this.btnCH2Offset.Tag = "CH2o";
            this.btnCH2Offset.Text = "Offset";
            this.btnCH2Offset.ToolTipText = "CH2 select Offset";
            this.btnCH2Offset.Click += new System.EventHandler(this.btnCHxOffset_Click);
            this.btnCH2Offset.MouseEnter += new System.EventHandler(this.btnCHxOffset_MouseEnter);
            this.btnCH2Offset.MouseLeave += new System.EventHandler(this.btnCHxOffset_MouseLeave);
            // 
            // btnCH2mode
            // 
            this.btnCH2mode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnCH2mode.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menDC2,
            this.menAC2,
            this.menOff2});
            this.btnCH2mode.Image = ((System.Drawing.Image)(resources.GetObject("btnCH2mode.Image")));
            this.btnCH2mode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCH2mode.Name = "btnCH2mode";
            this.btnCH2mode.Size = new System.Drawing.Size(36, 22);
            this.btnCH2mode.Text = "DC";
            // 
            // menDC2
            // 
            this.menDC2.Name = "menDC2";
            this.menDC2.Size = new System.Drawing.Size(95, 22);
            this.menDC2.Text = "DC";
            this.menDC2.Click += new System.EventHandler(this.menDC2_Click);
            // 
            // menAC2
            // 
            this.menAC2.Name = "menAC2";
            this.menAC2.Size = new System.Drawing.Size(95, 22);
            this.menAC2.Text = "AC";
            this.menAC2.Click += new System.EventHandler(this.menAC2_Click);
            // 
            // menOff2
            // 
            this.menOff2.Name = "menOff2";
            this.menOff2.Size = new System.Drawing.Size(95, 22);
            this.menOff2.Text = "OFF";
            this.menOff2.Click += new System.EventHandler(this.menOff2_Click);
            // 
            // tsCH2_2
            // 
            this.tsCH2_2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblCH2Name,
            this.lblCH2Mouse,
            this.lblCH2Value,
            this.lblCH2unit,
            this.lblCH2M1M2});
            this.tsCH2_2.Location = new System.Drawing.Point(0, 75);
            this.tsCH2_2.Name = "tsCH2_2";
            this.tsCH2_2.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsCH2_2.Size = new System.Drawing.Size(441, 25);
            this.tsCH2_2.TabIndex = 4;
            this.tsCH2_2.Text = "toolStrip1";
            // 
            // lblCH2Name
            // 
            this.lblCH2Name.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
            this.lblCH2Name.Name = "lblCH2Name";
            this.lblCH2Name.Size = new System.Drawing.Size(30, 22);
            this.lblCH2Name.Text = "CH2";
            // 
            // lblCH2Mouse
            // 
            this.lblCH2Mouse.BackColor = System.Drawing.Color.White;
            this.lblCH2Mouse.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.lblCH2Mouse.Name = "lblCH2Mouse";
            this.lblCH2Mouse.Size = new System.Drawing.Size(18, 22);
            this.lblCH2Mouse.Text = "m";
            // 
            // lblCH2Value
            // 
            this.lblCH2Value.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.lblCH2Value.Name = "lblCH2Value";
            this.lblCH2Value.Size = new System.Drawing.Size(13, 22);
            this.lblCH2Value.Text = "v";
            // 
            // lblCH2unit
            // 
            this.lblCH2unit.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblCH2unit.Name = "lblCH2unit";
            this.lblCH2unit.Size = new System.Drawing.Size(36, 22);
            this.lblCH2unit.Text = "[unit]";
            // 
            // lblCH2M1M2
            // 
            this.lblCH2M1M2.BackColor = System.Drawing.Color.Yellow;
            this.lblCH2M1M2.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.lblCH2M1M2.Name = "lblCH2M1M2";
            this.lblCH2M1M2.Size = new System.Drawing.Size(29, 22);
            this.lblCH2M1M2.Text = "mm";
            // 
            // tsCH3_2
            // 
            this.tsCH3_2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblCH3Name,
            this.lblCH3Mouse,
            this.lblCH3Value,
            this.lblCH3unit,
            this.lblCH3M1M2});
            this.tsCH3_2.Location = new System.Drawing.Point(0, 125);
            this.tsCH3_2.Name = "tsCH3_2";
            this.tsCH3_2.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsCH3_2.Size = new System.Drawing.Size(441, 25);
            this.tsCH3_2.TabIndex = 6;
            this.tsCH3_2.Text = "toolStrip1";
            // 
            // lblCH3Name
            // 
            this.lblCH3Name.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
            this.lblCH3Name.Name = "lblCH3Name";
            this.lblCH3Name.Size = new System.Drawing.Size(30, 22);
            this.lblCH3Name.Text = "CH3";
            // 
            // lblCH3Mouse
            // 
            this.lblCH3Mouse.BackColor = System.Drawing.Color.White;
            this.lblCH3Mouse.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.lblCH3Mouse.Name = "lblCH3Mouse";
            this.lblCH3Mouse.Size = new System.Drawing.Size(18, 22);
            this.lblCH3Mouse.Text = "m";
            // 
            // lblCH3Value
            // 
            this.lblCH3Value.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.lblCH3Value.Name = "lblCH3Value";
            this.lblCH3Value.Size = new System.Drawing.Size(13, 22);
            this.lblCH3Value.Text = "v";
            // 
            // lblCH3unit
            // 
            this.lblCH3unit.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblCH3unit.Name = "lblCH3unit";
            this.lblCH3unit.Size = new System.Drawing.Size(36, 22);
            this.lblCH3unit.Text = "[unit]";
            // 
            // lblCH3M1M2
            // 
            this.lblCH3M1M2.BackColor = System.Drawing.Color.Yellow;
            this.lblCH3M1M2.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.lblCH3M1M2.Name = "lblCH3M1M2";
            this.lblCH3M1M2.Size = new System.Drawing.Size(29, 22);
            this.lblCH3M1M2.Text = "mm";
            // 
            // tsCH3_1
            // 
            this.tsCH3_1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnCH3,
            this.btnCH3YDIV_Selector,
            this.btnCH3Offset,
            this.btnCH3mode});
            this.tsCH3_1.Location = new System.Drawing.Point(0, 100);
            this.tsCH3_1.Name = "tsCH3_1";
            this.tsCH3_1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsCH3_1.Size = new System.Drawing.Size(441, 25);
            this.tsCH3_1.TabIndex = 5;
            this.tsCH3_1.Text = "toolStrip1";
            // 
            // btnCH3
            // 
            this.btnCH3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnCH3.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menSelectColorCH3});
            this.btnCH3.Image = ((System.Drawing.Image)(resources.GetObject("btnCH3.Image")));
            this.btnCH3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCH3.Name = "btnCH3";
            this.btnCH3.Size = new System.Drawing.Size(43, 22);
            this.btnCH3.Tag = "3";
            this.btnCH3.Text = "CH3";
            // 
            // menSelectColorCH3
            // 
            this.menSelectColorCH3.Name = "menSelectColorCH3";
            this.menSelectColorCH3.Size = new System.Drawing.Size(137, 22);
            this.menSelectColorCH3.Text = "Select Color";
            this.menSelectColorCH3.Click += new System.EventHandler(this.menSelectColorCH3_Click);
            // 
            // btnCH3YDIV_Selector
            // 
            this.btnCH3YDIV_Selector.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnCH3YDIV_Selector.Image = ((System.Drawing.Image)(resources.GetObject("btnCH3YDIV_Selector.Image")));
            this.btnCH3YDIV_Selector.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCH3YDIV_Selector.Name = "btnCH3YDIV_Selector";
            this.btnCH3YDIV_Selector.Size = new System.Drawing.Size(36, 22);
            this.btnCH3YDIV_Selector.Tag = "CH3";
            this.btnCH3YDIV_Selector.Text = "YDIV";
            this.btnCH3YDIV_Selector.ToolTipText = "CH3 select YDIV";
            this.btnCH3YDIV_Selector.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCH3YDIV_Selector_MouseDown);
            this.btnCH3YDIV_Selector.MouseEnter += new System.EventHandler(this.btnCHxYDIV_Selector_MouseEnter);
            this.btnCH3YDIV_Selector.MouseLeave += new System.EventHandler(this.btnCHxYDIV_Selector_MouseLeave);
            // 
            // btnCH3Offset
            // 
            this.btnCH3Offset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnCH3Offset.Image = ((System.Drawing.Image)(resources.GetObject("btnCH3Offset.Image")));
            this.btnCH3Offset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCH3Offset.Name = "btnCH3Offset";
            this.btnCH3Offset.Size = new System.Drawing.Size(43, 22);
            this.btnCH3Offset.Tag = "CH3o";
            this.btnCH3Offset.Text = "Offset";
            this.btnCH3Offset.ToolTipText = "CH3 select Offset";
            this.btnCH3Offset.Click += new System.EventHandler(this.btnCHxOffset_Click);
            this.btnCH3Offset.MouseEnter += new System.EventHandler(this.btnCHxOffset_MouseEnter);
            this.btnCH3Offset.MouseLeave += new System.EventHandler(this.btnCHxOffset_MouseLeave);
            // 
            // btnCH3mode
            // 
            this.btnCH3mode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnCH3mode.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menDC3,
            this.menAC3,
            this.menOff3});
            this.btnCH3mode.Image = ((System.Drawing.Image)(resources.GetObject("btnCH3mode.Image")));
            this.btnCH3mode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCH3mode.Name = "btnCH3mode";
            this.btnCH3mode.Size = new System.Drawing.Size(36, 22);
            this.btnCH3mode.Text = "DC";
            // 
            // menDC3
            // 
            this.menDC3.Name = "menDC3";
            this.menDC3.Size = new System.Drawing.Size(95, 22);
            this.menDC3.Text = "DC";
            this.menDC3.Click += new System.EventHandler(this.menDC3_Click);
            // 
            // menAC3
            // 
            this.menAC3.Name = "menAC3";
            this.menAC3.Size = new System.Drawing.Size(95, 22);
            this.menAC3.Text = "AC";
            this.menAC3.Click += new System.EventHandler(this.menAC3_Click);
            // 
            // menOff3
            // 
            this.menOff3.Name = "menOff3";
            this.menOff3.Size = new System.Drawing.Size(95, 22);
            this.menOff3.Text = "OFF";
            this.menOff3.Click += new System.EventHandler(this.menOff3_Click);
            // 
            // tsCH4_2
            // 
            this.tsCH4_2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblCH4Name,
            this.lblCH4Mouse,
            this.lblCH4Value,
            this.lblCH4unit,
            this.lblCH4M1M2});
            this.tsCH4_2.Location = new System.Drawing.Point(0, 175);
            this.tsCH4_2.Name = "tsCH4_2";
            this.tsCH4_2.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsCH4_2.Size = new System.Drawing.Size(441, 25);
            this.tsCH4_2.TabIndex = 8;
            this.tsCH4_2.Text = "toolStrip1";
            // 
            // lblCH4Name
            // 
            this.lblCH4Name.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
            this.lblCH4Name.Name = "lblCH4Name";
            this.lblCH4Name.Size = new System.Drawing.Size(30, 22);
            this.lblCH4Name.Text = "CH4";
            // 
            // lblCH4Mouse
            // 
            this.lblCH4Mouse.BackColor = System.Drawing.Color.White;
            this.lblCH4Mouse.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.lblCH4Mouse.Name = "lblCH4Mouse";
            this.lblCH4Mouse.Size = new System.Drawing.Size(18, 22);
            this.lblCH4Mouse.Text = "m";
            // 
            // lblCH4Value
            // 
            this.lblCH4Value.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.lblCH4Value.Name = "lblCH4Value";
            this.lblCH4Value.Size = new System.Drawing.Size(13, 22);
            this.lblCH4Value.Text = "v";
            // 
            // lblCH4unit
            // 
            this.lblCH4unit.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblCH4unit.Name = "lblCH4unit";
            this.lblCH4unit.Size = new System.Drawing.Size(36, 22);
            this.lblCH4unit.Text = "[unit]";
            // 
            // lblCH4M1M2
            // 
            this.lblCH4M1M2.BackColor = System.Drawing.Color.Yellow;
            this.lblCH4M1M2.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.lblCH4M1M2.Name = "lblCH4M1M2";
            this.lblCH4M1M2.Size = new System.Drawing.Size(29, 22);
            this.lblCH4M1M2.Text = "mm";
            // 
            // tsCH4_1
            // 
            this.tsCH4_1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnCH4,
            this.btnCH4YDIV_Selector,
            this.btnCH4Offset,
            this.btnCH4mode});
            this.tsCH4_1.Location = new System.Drawing.Point(0, 150);
            this.tsCH4_1.Name = "tsCH4_1";
            this.tsCH4_1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsCH4_1.Size = new System.Drawing.Size(441, 25);
            this.tsCH4_1.TabIndex = 7;
            this.tsCH4_1.Text = "toolStrip1";
            // 
            // btnCH4
            // 
            this.btnCH4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnCH4.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menSelectColorCH4});
            this.btnCH4.Image = ((System.Drawing.Image)(resources.GetObject("btnCH4.Image")));
            this.btnCH4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCH4.Name = "btnCH4";
            this.btnCH4.Size = new System.Drawing.Size(43, 22);
            this.btnCH4.Tag = "4";
            this.btnCH4.Text = "CH4";
            // 
            // menSelectColorCH4
            // 
            this.menSelectColorCH4.Name = "menSelectColorCH4";
            this.menSelectColorCH4.Size = new System.Drawing.Size(137, 22);
            this.menSelectColorCH4.Text = "Select Color";
            this.menSelectColorCH4.Click += new System.EventHandler(this.menSelectColorCH4_Click);
            // 
            // btnCH4YDIV_Selector
            // 
            this.btnCH4YDIV_Selector.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnCH4YDIV_Selector.Image = ((System.Drawing.Image)(resources.GetObject("btnCH4YDIV_Selector.Image")));
            this.btnCH4YDIV_Selector.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCH4YDIV_Selector.Name = "btnCH4YDIV_Selector";
            this.btnCH4YDIV_Selector.Size = new System.Drawing.Size(36, 22);
            this.btnCH4YDIV_Selector.Tag = "CH4";
            this.btnCH4YDIV_Selector.Text = "YDIV";
            this.btnCH4YDIV_Selector.ToolTipText = "CH4 select YDIV";
            this.btnCH4YDIV_Selector.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCH4YDIV_Selector_MouseDown);
            this.btnCH4YDIV_Selector.MouseEnter += new System.EventHandler(this.btnCHxYDIV_Selector_MouseEnter);
            this.btnCH4YDIV_Selector.MouseLeave += new System.EventHandler(this.btnCHxYDIV_Selector_MouseLeave);
            // 
            // btnCH4Offset
            // 
            this.btnCH4Offset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnCH4Offset.Image = ((System.Drawing.Image)(resources.GetObject("btnCH4Offset.Image")));
            this.btnCH4Offset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCH4Offset.Name = "btnCH4Offset";
            this.btnCH4Offset.Size = new System.Drawing.Size(43, 22);
            this.btnCH4Offset.Tag = "CH4o";
            this.btnCH4Offset.Text = "Offset";
            this.btnCH4Offset.ToolTipText = "CH4 select Offset";
            this.btnCH4Offset.Click += new System.EventHandler(this.btnCHxOffset_Click);
            this.btnCH4Offset.MouseEnter += new System.EventHandler(this.btnCHxOffset_MouseEnter);
            this.btnCH4Offset.MouseLeave += new System.EventHandler(this.btnCHxOffset_MouseLeave);
            // 
            // btnCH4mode
            // 
            this.btnCH4mode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnCH4mode.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menDC4,
            this.menAC4,
            this.menOff4});
            this.btnCH4mode.Image = ((System.Drawing.Image)(resources.GetObject("btnCH4mode.Image")));
            this.btnCH4mode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCH4mode.Name = "btnCH4mode";
            this.btnCH4mode.Size = new System.Drawing.Size(36, 22);
            this.btnCH4mode.Text = "DC";
            // 
            // menDC4
            // 
            this.menDC4.Name = "menDC4";
            this.menDC4.Size = new System.Drawing.Size(95, 22);
            this.menDC4.Text = "DC";
            this.menDC4.Click += new System.EventHandler(this.menDC4_Click);
            // 
            // menAC4
            // 
            this.menAC4.Name = "menAC4";
            this.menAC4.Size = new System.Drawing.Size(95, 22);
            this.menAC4.Text = "AC";
            this.menAC4.Click += new System.EventHandler(this.menAC4_Click);
            // 
            // menOff4
            // 
            this.menOff4.Name = "menOff4";
            this.menOff4.Size = new System.Drawing.Size(95, 22);
            this.menOff4.Text = "OFF";
            this.menOff4.Click += new System.EventHandler(this.menOff4_Click);
            // 
            // ucChView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tsCH4_2);
            this.Controls.Add(this.tsCH4_1);
            this.Controls.Add(this.tsCH3_2);
            this.Controls.Add(this.tsCH3_1);
            this.Controls.Add(this.tsCH2_2);
            this.Controls.Add(this.tsCH2_1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.tsCH1_2);
            this.Controls.Add(this.tsCH1_1);
            this.Name = "ucChView";
            this.Size = new System.Drawing.Size(441, 222);
            this.tsCH1_1.ResumeLayout(false);
            this.tsCH1_1.PerformLayout();
            this.tsCH1_2.ResumeLayout(false);
            this.tsCH1_2.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tsCH2_1.ResumeLayout(false);
            this.tsCH2_1.PerformLayout();
            this.tsCH2_2.ResumeLayout(false);
            this.tsCH2_2.PerformLayout();
            this.tsCH3_2.ResumeLayout(false);
            this.tsCH3_2.PerformLayout();
            this.tsCH3_1.ResumeLayout(false);
            this.tsCH3_1.PerformLayout();
            this.tsCH4_2.ResumeLayout(false);
            this.tsCH4_2.PerformLayout();
            this.tsCH4_1.ResumeLayout(false);
            this.tsCH4_1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip tsCH1_1;
        private System.Windows.Forms.ToolStripDropDownButton btnCH1;
        private System.Windows.Forms.ToolStripMenuItem menSelectColorCH1;
        private System.Windows.Forms.ToolStrip tsCH1_2;
        private System.Windows.Forms.ToolStripButton btnCH1YDIV_Selector;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel lblMouseWheelMode;
        private System.Windows.Forms.ToolStripButton btnCH1Offset;
        private System.Windows.Forms.ToolStrip tsCH2_1;
        private System.Windows.Forms.ToolStripDropDownButton btnCH2;
        private System.Windows.Forms.ToolStripMenuItem menSelectColorCH2;
        private System.Windows.Forms.ToolStripButton btnCH2YDIV_Selector;
        private System.Windows.Forms.ToolStripButton btnCH2Offset;
        private System.Windows.Forms.ToolStrip tsCH2_2;
        private System.Windows.Forms.ToolStrip tsCH3_2;
        private System.Windows.Forms.ToolStrip tsCH3_1;
        private System.Windows.Forms.ToolStripDropDownButton btnCH3;
        private System.Windows.Forms.ToolStripMenuItem menSelectColorCH3;
        private System.Windows.Forms.ToolStripButton btnCH3YDIV_Selector;
        private System.Windows.Forms.ToolStripButton btnCH3Offset;
        private System.Windows.Forms.ToolStrip tsCH4_2;
        private System.Windows.Forms.ToolStrip tsCH4_1;
        private System.Windows.Forms.ToolStripDropDownButton btnCH4;
        private System.Windows.Forms.ToolStripMenuItem menSelectColorCH4;
        private System.Windows.Forms.ToolStripButton btnCH4YDIV_Selector;
        private System.Windows.Forms.ToolStripButton btnCH4Offset;
        private System.Windows.Forms.ToolStripLabel lblCH1Name;
        private System.Windows.Forms.ToolStripLabel lblCH2Name;
        private System.Windows.Forms.ToolStripLabel lblCH3Name;
        public System.Windows.Forms.ToolStripLabel lblCH4Name;
        public System.Windows.Forms.ToolStripLabel lblCH1Value;
        public System.Windows.Forms.ToolStripLabel lblCH2Value;
        public System.Windows.Forms.ToolStripLabel lblCH3Value;
        public System.Windows.Forms.ToolStripLabel lblCH4Value;
        public System.Windows.Forms.ToolStripLabel lblCH1Mouse;
        public System.Windows.Forms.ToolStripLabel lblCH2Mouse;
        public System.Windows.Forms.ToolStripLabel lblCH3Mouse;
        public System.Windows.Forms.ToolStripLabel lblCH4Mouse;
        public System.Windows.Forms.ToolStripLabel lblCH1unit;
        public System.Windows.Forms.ToolStripLabel lblCH2unit;
        public System.Windows.Forms.ToolStripLabel lblCH3unit;
        public System.Windows.Forms.ToolStripLabel lblCH4unit;
        public System.Windows.Forms.ToolStripDropDownButton btnCH1mode;
        private System.Windows.Forms.ToolStripMenuItem menDC1;
        private System.Windows.Forms.ToolStripMenuItem menAC1;
        private System.Windows.Forms.ToolStripMenuItem menOff1;
        public System.Windows.Forms.ToolStripDropDownButton btnCH2mode;
        private System.Windows.Forms.ToolStripMenuItem menDC2;
        private System.Windows.Forms.ToolStripMenuItem menAC2;
        private System.Windows.Forms.ToolStripMenuItem menOff2;
        public System.Windows.Forms.ToolStripDropDownButton btnCH3mode;
        private System.Windows.Forms.ToolStripMenuItem menDC3;
        private System.Windows.Forms.ToolStripMenuItem menAC3;
        private System.Windows.Forms.ToolStripMenuItem menOff3;
        public System.Windows.Forms.ToolStripDropDownButton btnCH4mode;
        private System.Windows.Forms.ToolStripMenuItem menDC4;
        private System.Windows.Forms.ToolStripMenuItem menAC4;
        private System.Windows.Forms.ToolStripMenuItem menOff4;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem InsertTestValues;
        private System.Windows.Forms.ToolStripMenuItem TestValues1;
        private System.Windows.Forms.ToolStripMenuItem TestValues2;
        private System.Windows.Forms.ToolStripMenuItem TestValues3;
        public System.Windows.Forms.ToolStripLabel lblCH1M1M2;
        public System.Windows.Forms.ToolStripLabel lblCH2M1M2;
        public System.Windows.Forms.ToolStripLabel lblCH3M1M2;
        public System.Windows.Forms.ToolStripLabel lblCH4M1M2;
    }
}
