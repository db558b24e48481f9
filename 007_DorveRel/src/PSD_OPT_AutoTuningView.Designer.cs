using System.ComponentModel;
using System.Windows.Forms;

namespace DorveRel
{
    public partial class PSD_OPT_AutoTuningView
    {
        /// <summary> 
        /// Variable designer files required.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Allen verwendeten Ressourcen bereinigen.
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PSD_OPT_AutoTuningView));
            this.tsTOP = new System.Windows.Forms.ToolStrip();
            this.lblTitle = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.lblStatus = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsProgress = new System.Windows.Forms.ToolStripProgressBar();
            this.lblCycleNumber = new System.Windows.Forms.ToolStripLabel();
            this.lblDebug = new System.Windows.Forms.ToolStripLabel();
            this.tsBottom = new System.Windows.Forms.ToolStrip();
            this.btnStart = new System.Windows.Forms.ToolStripButton();
            this.btnStop = new System.Windows.Forms.ToolStripButton();
            this.theGrid = new DorveRel.PSD_OPT_PiGrid(this);
            this.tsTOP.SuspendLayout();
            this.tsBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // tsTOP
            // 
            this.tsTOP.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsTOP.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsTOP.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblTitle,
            this.toolStripSeparator1,
            this.lblStatus,
            this.toolStripSeparator3,
            this.toolStripSeparator2,
            this.tsProgress,
            this.lblCycleNumber,
            this.lblDebug});
            this.tsTOP.Location = new System.Drawing.Point(0, 0);
            this.tsTOP.Name = "tsTOP";
            this.tsTOP.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsTOP.Size = new System.Drawing.Size(406, 25);
            this.tsTOP.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(68, 22);
            this.lblTitle.Text = "Autotuning";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.AutoSize = false;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(25, 25);
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(39, 22);
            this.lblStatus.Text = "Status";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.AutoSize = false;
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(25, 25);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsProgress
            // 
            this.tsProgress.Alignment = ToolStripItemAlignment.Right;             
            this.tsProgress.Name = "tsProgress";
            this.tsProgress.Size = new System.Drawing.Size(75, 22);
            // 
            // lblCycleNumber
            // 
            this.lblCycleNumber.Alignment = ToolStripItemAlignment.Right;
            this.lblCycleNumber.Name = "lblCycleNumber";
            this.lblCycleNumber.Size = new System.Drawing.Size(0, 22);
            // 
            // lblDebug
            // 
            this.lblDebug.Alignment =  ToolStripItemAlignment.Right;
            this.lblDebug.Name = "lblDebug";
            this.lblDebug.Size = new System.Drawing.Size(13, 22);
            this.lblDebug.Text = "..";
            this.lblDebug.Visible = false;
            // 
            // tsBottom
            // 
            this.tsBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tsBottom.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsBottom.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsBottom.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnStart,
            this.btnStop});
            this.tsBottom.Location = new System.Drawing.Point(0, 298);
            this.tsBottom.Name = "tsBottom";
            this.tsBottom.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsBottom.Size = new System.Drawing.Size(406, 27);
            this.tsBottom.TabIndex = 1;
            // 
            // btnStart
            // 
            this.btnStart.Image = ((System.Drawing.Image)(resources.GetObject("btnStart.Image")));
            this.btnStart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(55, 24);
            this.btnStart.Text = "Start";
            this.btnStart.ToolTipText = "Start AutoTuning";
            this.btnStart.MouseDown += new System.Windows.Forms.MouseEventHandler(btnStart_MouseDown);
            // 
            // btnStop
            // 
            this.btnStop.Image = global::DorveRel.Properties.Resources.choiceno;
            this.btnStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(88, 24);
            this.btnStop.Text = "Stop/Reset";
            this.btnStop.MouseDown += new System.Windows.Forms.MouseEventHandler(btnStop_MouseDown);
            //
            // theGrid
            //
            this.theGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.theGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.theGrid.Location = new System.Drawing.Point(0, 25);
            this.theGrid.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.theGrid.Name = "theGrid";
            this.theGrid.Size = new System.Drawing.Size(406, 273);           
            this.theGrid.TabIndex = 2;
            this.theGrid.TabKeyNavigationMode = VisualHint.SmartPropertyGrid.PropertyGrid.TabKeyNavigationModes.Default;
            this.theGrid.Text = "psD_OPT_PiGrid1";
            this.theGrid.ToolbarVisibility = false;
            // 
            // PSD_OPT_AutoTuningView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.theGrid);
            this.Controls.Add(this.tsTOP);
            this.Controls.Add(this.tsBottom);
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Name = "PSD_OPT_AutoTuningView";
            this.Size = new System.Drawing.Size(406, 325);
            this.tsTOP.ResumeLayout(false);
            this.tsTOP.PerformLayout();
            this.tsBottom.ResumeLayout(false);
            this.tsBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
