using System;
using System.Windows.Forms;
using System.Drawing;

namespace LormeVel
{
    partial class PSD_GUI_ErrHistory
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

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        /// 

        //------------------------------------------------------------------------------------
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PSD_GUI_ErrHistory));
            this.tsTOP = new System.Windows.Forms.ToolStrip();
            this.lblOnTop = new System.Windows.Forms.ToolStripLabel();
            this.lblStatus = new System.Windows.Forms.ToolStripLabel();
            this.tsBottom = new System.Windows.Forms.ToolStrip();
            this.tcMain = new System.Windows.Forms.TabControl();
            this.tpErrorHistory = new System.Windows.Forms.TabPage();
            this.lvErrorHistory = new System.Windows.Forms.ListView();
            this.colNo = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.colOpTime = new System.Windows.Forms.ColumnHeader();
            this.colErrNo = new System.Windows.Forms.ColumnHeader();
            this.colAxis = new System.Windows.Forms.ColumnHeader();
            this.colErrText = new System.Windows.Forms.ColumnHeader();
            this.colErrReaction = new System.Windows.Forms.ColumnHeader();
            this.tpEventHistory = new System.Windows.Forms.TabPage();
            this.lvEventHistory = new System.Windows.Forms.ListView();
            this.colNo2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.colOpTime2 = new System.Windows.Forms.ColumnHeader();
            this.colErrNo2 = new System.Windows.Forms.ColumnHeader();
            this.colAxis2 = new System.Windows.Forms.ColumnHeader();
            this.colErrorText2 = new System.Windows.Forms.ColumnHeader();
            this.colErrorReaction2 = new System.Windows.Forms.ColumnHeader();
            this.tbLog = new System.Windows.Forms.TabPage();
            this.lbxLog = new System.Windows.Forms.ListBox();
            this.btnFPSD = new System.Windows.Forms.ToolStripButton();
            this.btnFAxis1 = new System.Windows.Forms.ToolStripButton();
            this.btnFAxis2 = new System.Windows.Forms.ToolStripButton();
            this.btnFAxis3 = new System.Windows.Forms.ToolStripButton();
            this.btnRefreshView = new System.Windows.Forms.ToolStripButton();
            this.btnCopyClipboard = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnCCerror = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCCevent = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSaveMenu = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnSaveErrorCSVto = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSaveEventCSVto = new System.Windows.Forms.ToolStripMenuItem();
            this.tsTOP.SuspendLayout();
            this.tsBottom.SuspendLayout();
            this.tcMain.SuspendLayout();
            this.tpErrorHistory.SuspendLayout();
            this.tpEventHistory.SuspendLayout();
            this.tbLog.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsTOP
            // 
            this.tsTOP.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblOnTop,
            this.lblStatus,
            this.btnCopyClipboard,
            this.btnSaveMenu});
            this.tsTOP.Location = new System.Drawing.Point(0, 0);
            this.tsTOP.Name = "tsTOP";
            this.tsTOP.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsTOP.Size = new System.Drawing.Size(815, 25);
            this.tsTOP.TabIndex = 0;
            this.tsTOP.Text = "toolStrip1";
            // 
            // lblOnTop
            // 
            this.lblOnTop.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblOnTop.Name = "lblOnTop";
            this.lblOnTop.Size = new System.Drawing.Size(17, 22);
            this.lblOnTop.Text = "--";
            this.lblOnTop.Click += new System.EventHandler(this.lblOnTop_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(33, 22);
            this.lblStatus.Text = "init ..";
            // 
            // tsBottom
            // 
            this.tsBottom.BackColor = System.Drawing.SystemColors.Control;
            this.tsBottom.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnFPSD,
            this.btnFAxis1,
            this.btnFAxis2,
            this.btnFAxis3,
            this.btnRefreshView});
            this.tsBottom.Location = new System.Drawing.Point(0, 25);
            this.tsBottom.Name = "tsBottom";
            this.tsBottom.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsBottom.Size = new System.Drawing.Size(815, 25);
            this.tsBottom.TabIndex = 1;
            this.tsBottom.Text = "toolStrip2";
            // 
            // tcMain
            // 
            this.tcMain.Controls.Add(this.tpErrorHistory);
            this.tcMain.Controls.Add(this.tpEventHistory);
            this.tcMain.Controls.Add(this.tbLog);
            this.tcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcMain.Location = new System.Drawing.Point(0, 50);
            this.tcMain.Name = "tcMain";
            this.tcMain.SelectedIndex = 0;
            this.tcMain.Size = new System.Drawing.Size(815, 417);
            this.tcMain.TabIndex = 2;

            // tpErrorHistory
            this.tpErrorHistory.Controls.Add(this.lvErrorHistory);
            this.tpErrorHistory.Location = new System.Drawing.Point(4, 22);
            this.tpErrorHistory.Name = "tpErrorHistory";
            this.tpErrorHistory.Padding = new System.Windows.Forms.Padding(3);
            this.tpErrorHistory.Size = new System.Drawing.Size(807, 391);
            this.tpErrorHistory.TabIndex = 0;
            this.tpErrorHistory.Text = "ErrorHistory";
            this.tpErrorHistory.UseVisualStyleBackColor = true;
            // 
            // lvErrorHistory
            // 
            this.lvErrorHistory.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colNo,
            this.colOpTime,
            this.colErrNo,
            this.colAxis,
            this.colErrText,
            this.colErrReaction});
            this.lvErrorHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvErrorHistory.Location = new System.Drawing.Point(3, 3);
            this.lvErrorHistory.Name = "lvErrorHistory";
            this.lvErrorHistory.Size = new System.Drawing.Size(801, 385);
            this.lvErrorHistory.TabIndex = 0;
            this.lvErrorHistory.UseCompatibleStateImageBehavior = false;
            this.lvErrorHistory.View = System.Windows.Forms.View.Details;
            // 
            // colNo
            // 
            this.colNo.Text = "No";
            this.colNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colNo.Width = 40;
            // 
            // colOpTime
            // 
            this.colOpTime.Text = "OperationTime";
            this.colOpTime.Width = 94;
            // 
            // colErrNo
            // 
            this.colErrNo.Text = "ErrNo";
            this.colErrNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // colAxis
            // 
            this.colAxis.Text = "Axis";
            this.colAxis.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colAxis.Width = 50;
            // 
            // colErrText
            // 
            this.colErrText.Text = "Error text";
            this.colErrText.Width = 250;
            // 
            // colErrReaction
            // 
            this.colErrReaction.Text = "Error reaction";
            this.colErrReaction.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colErrReaction.Width = 195;
            //--
            this.tpEventHistory.Controls.Add(this.lvEventHistory);
            this.tpEventHistory.Location = new System.Drawing.Point(4, 22);
            this.tpEventHistory.Name = "tpEventHistory";
            this.tpEventHistory.Padding = new System.Windows.Forms.Padding(3);
            this.tpEventHistory.Size = new System.Drawing.Size(807, 391);
            this.tpEventHistory.TabIndex = 1;
            this.tpEventHistory.Text = "Event History";
            this.tpEventHistory.UseVisualStyleBackColor = true;
            // 
            // lvEventHistory
            // 
            this.lvEventHistory.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colNo2,
            this.colOpTime2,
            this.colErrNo2,
            this.colAxis2,
            this.colErrorText2,
            this.colErrorReaction2});
            this.lvEventHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvEventHistory.Location = new System.Drawing.Point(3, 3);
            this.lvEventHistory.Name = "lvEventHistory";
            this.lvEventHistory.Size = new System.Drawing.Size(801, 385);
            this.lvEventHistory.TabIndex = 1;
            this.lvEventHistory.UseCompatibleStateImageBehavior = false;
            this.lvEventHistory.View = System.Windows.Forms.View.Details;
            // 
            // colNo2
            // 
            this.colNo2.Text = "No";
            this.colNo2.Width = 30;
            // 
            // colOpTime2
            // 
            this.colOpTime2.Text = "OperationTime";
            this.colOpTime2.Width = 94;
            // 
            // colErrNo2
            // 
            this.colErrNo2.Text = "ErrNo";
            this.colErrNo2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // colAxis2
            // 
            this.colAxis2.Text = "Axis";
            this.colAxis2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colAxis2.Width = 50;
            // 
            // colErrorText2
            // 
            this.colErrorText2.Text = "Warning text";
            this.colErrorText2.Width = 250;
            // 
            // colErrorReaction2
            // 
            this.colErrorReaction2.Text = "Error reaction";
            this.colErrorReaction2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colErrorReaction2.Width = 195;
            //---
            this.tbLog.Controls.Add(this.lbxLog);
            this.tbLog.Location = new System.Drawing.Point(4, 22);
            this.tbLog.Name = "tbLog";
            this.tbLog.Padding = new System.Windows.Forms.Padding(3);
            this.tbLog.Size = new System.Drawing.Size(807, 391);
            this.tbLog.TabIndex = 2;
            this.tbLog.Text = "Log";
            this.tbLog.UseVisualStyleBackColor = true;
            // 
            // lbxLog
            // 
            this.lbxLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbxLog.FormattingEnabled = true;
            this.lbxLog.Location = new System.Drawing.Point(3, 3);
            this.lbxLog.Name = "lbxLog";
            this.lbxLog.Size = new System.Drawing.Size(801, 385);
            this.lbxLog.TabIndex = 0;
            //--
            // btnFPSD
            // 
            this.btnFPSD.BackColor = System.Drawing.SystemColors.Control;
            this.btnFPSD.Checked = true;
            this.btnFPSD.CheckOnClick = true;
            this.btnFPSD.CheckState = System.Windows.Forms.CheckState.Checked;
            this.btnFPSD.Image = global::LormeVel.Properties.Resources.choice_yes;
            this.btnFPSD.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFPSD.Name = "btnFPSD";
            this.btnFPSD.Size = new System.Drawing.Size(48, 22);
            this.btnFPSD.Text = "PSD";
            this.btnFPSD.ToolTipText = "PSD Filter";
            this.btnFPSD.Click += new System.EventHandler(this.btnFPSD_Click);
            // 
            // btnFAxis1
            // 
            this.btnFAxis1.BackColor = System.Drawing.SystemColors.Control;
            this.btnFAxis1.Checked = true;
            this.btnFAxis1.CheckOnClick = true;
            this.btnFAxis1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.btnFAxis1.Image = global::LormeVel.Properties.Resources.choice_yes;
            this.btnFAxis1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFAxis1.Name = "btnFAxis1";
            this.btnFAxis1.Size = new System.Drawing.Size(57, 22);
            this.btnFAxis1.Text = "Axis 1";
            this.btnFAxis1.Click += new System.EventHandler(this.btnFAxis1_Click);
            // 
            // btnFAxis2
            // 
            this.btnFAxis2.BackColor = System.Drawing.SystemColors.Control;
            this.btnFAxis2.Checked = true;
            this.btnFAxis2.CheckOnClick = true;
            this.btnFAxis2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.btnFAxis2.Image = global::LormeVel.Properties.Resources.choice_yes;
            this.btnFAxis2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFAxis2.Name = "btnFAxis2";
            this.btnFAxis2.Size = new System.Drawing.Size(57, 22);
            this.btnFAxis2.Text = "Axis 2";
            this.btnFAxis2.Click += new System.EventHandler(this.btnFAxis2_Click);
            // 
            // btnFAxis3
            // 
            this.btnFAxis3.BackColor = System.Drawing.SystemColors.Control;
            this.btnFAxis3.Checked = true;
            this.btnFAxis3.CheckOnClick = true;
            this.btnFAxis3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.btnFAxis3.Image = global::LormeVel.Properties.Resources.choice_yes;
            this.btnFAxis3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFAxis3.Name = "btnFAxis3";
            this.btnFAxis3.Size = new System.Drawing.Size(57, 22);
            this.btnFAxis3.Text = "Axis 3";
            this.btnFAxis3.Click += new System.EventHandler(this.btnFAxis3_Click);
            // 
            // btnRefreshView
            // 
            this.btnRefreshView.Image = global::LormeVel.Properties.Resources.ico000171;
            this.btnRefreshView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRefreshView.Name = "btnRefreshView";
            this.btnRefreshView.Size = new System.Drawing.Size(66, 22);
            this.btnRefreshView.Text = "Refresh";
            this.btnRefreshView.Visible = false;
            this.btnRefreshView.Click += new System.EventHandler(this.btnRefreshView_Click);
            // 
            // btnCopyClipboard
            // 
            this.btnCopyClipboard.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCopyClipboard.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnCCerror,
            this.btnCCevent});
            this.btnCopyClipboard.Image = global::LormeVel.Properties.Resources.CopyClip;
            this.btnCopyClipboard.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCopyClipboard.Name = "btnCopyClipboard";
            this.btnCopyClipboard.Size = new System.Drawing.Size(29, 22);
            this.btnCopyClipboard.ToolTipText = "Copy clipboard";
            // 
            // btnCCerror
            // 
            this.btnCCerror.Image = global::LormeVel.Properties.Resources.CopyClip;
            this.btnCCerror.Name = "btnCCerror";
            this.btnCCerror.Size = new System.Drawing.Size(260, 22);
            this.btnCCerror.Text = "Copy csv error history to clipboard";
            this.btnCCerror.Click += new System.EventHandler(this.btnCCerror_Click);
            // 
            // btnCCevent
            // 
            this.btnCCevent.Image = global::LormeVel.Properties.Resources.CopyClip;
            this.btnCCevent.Name = "btnCCevent";
            this.btnCCevent.Size = new System.Drawing.Size(260, 22);
            this.btnCCevent.Text = "Copy csv event history to clipboard";
            this.btnCCevent.Click += new System.EventHandler(this.btnCCevent_Click);
            // 
            // btnSaveMenu
            // 
            this.btnSaveMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSaveMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSaveErrorCSVto,
            this.btnSaveEventCSVto});
            this.btnSaveMenu.Image = global::LormeVel.Properties.Resources.save;
            this.btnSaveMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSaveMenu.Name = "btnSaveMenu";
            this.btnSaveMenu.Size = new System.Drawing.Size(29, 22);
            this.btnSaveMenu.Text = "toolStripDropDownButton1";
            // 
            // btnSaveErrorCSVto
            // 
            this.btnSaveErrorCSVto.Image = global::LormeVel.Properties.Resources.save;
            this.btnSaveErrorCSVto.Name = "btnSaveErrorCSVto";
            this.btnSaveErrorCSVto.Size = new System.Drawing.Size(199, 22);
            this.btnSaveErrorCSVto.Text = "Save error CSV file to ...";
            this.btnSaveErrorCSVto.Click += new System.EventHandler(this.btnSaveErrorCSVto_Click);
            // 
            // btnSaveEventCSVto
            // 
            this.btnSaveEventCSVto.Image = global::LormeVel.Properties.Resources.save;
            this.btnSaveEventCSVto.Name = "btnSaveEventCSVto";
            this.btnSaveEventCSVto.Size = new System.Drawing.Size(199, 22);
            this.btnSaveEventCSVto.Text = "Save event CSV file to ...";
            this.btnSaveEventCSVto.Click += new System.EventHandler(this.btnSaveEventCSVto_Click);
            // 
            // PSD_GUI_ErrHistory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.ClientSize = new System.Drawing.Size(815, 467);
            this.Controls.Add(this.tcMain);
            this.Controls.Add(this.tsBottom);
            this.Controls.Add(this.tsTOP);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PSD_GUI_ErrHistory";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PSD_GUI_ErrHistory";
            this.Load += new System.EventHandler(this.PSD_GUI_ErrHistory_Load);
            this.tsTOP.ResumeLayout(false);
            this.tsTOP.PerformLayout();
            this.tsBottom.ResumeLayout(false);
            this.tsBottom.PerformLayout();
            this.tcMain.ResumeLayout(false);
            this.tpErrorHistory.ResumeLayout(false);
            this.tpEventHistory.ResumeLayout(false);
            this.tbLog.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
