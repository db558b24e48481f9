/*
 * Shows a top-most safety hint dialog whose title, button captions and message depend on the
 * DlgMode passed in. The constructor stores the mode and an optional identification object, then
 * InitDialog picks the device image, sets the shared texts and runs the branch for the mode. That
 * branch calls a GUI_Show helper to write the message. Each helper assigns txtBox.Text whole, so
 * any text added to it must come after the call. The caller reads DialogResult: OK comes only from
 * btnOK_Click, and any other close leaves Cancel.
 */
using System;
using System.Windows.Forms;

namespace DorveRel
{
   public class PSDgui_MsgDlg3 : Form
   {
      /// <summary>
      /// Selects the texts InitDialog shows; RS_GodMode, TestForm1 and TestForm2 reuse the
      /// setup-mode or load-control message with the enum name as the window title.
      /// </summary>
      public enum DlgMode
      {
         Hint_PowerOn,
         Hint_LoadControlActive,
         Hint_ActivateSetupMode,
         Hint_AutoTuneandActiveLoadControl,
         Hint_LoadControlAndExternalSetpoint,
         HINT_RestartAfterSafetyDownload,
         ShowAdvicePara002,
         RS_GodMode,
         TestForm1,
         TestForm2
      }

      #region init form

      PSDgui_MsgDlg3.DlgMode theMode;

      private PSD_Online_Identification theODI;
      /// <summary>
      /// odi may be null: the S image is then shown and the PLC line of the setup-mode text is left
      /// out.
      /// </summary>
      public PSDgui_MsgDlg3(PSDgui_MsgDlg3.DlgMode mode, PSD_Online_Identification odi = null)
      {
         InitializeComponent();
         theMode = mode;
         theODI = odi;
         // Starts from Cancel, so OK is returned only after btnOK_Click.
         this.DialogResult = DialogResult.Cancel;
         InitDialog();
      }

      private void InitDialog()
      {
         // The image follows the device variant that odi reports; with no odi the S image is used.
         if (theODI != null)
         {
            if (theODI.PSD_is_S_Device)
               this.img.Image = PSD_core.GUI_LoadImage("PSD_S_IO");
            else
               this.img.Image = PSD_core.GUI_LoadImage("PSD_M_IO");
         }
         else
         {
            this.img.Image = PSD_core.GUI_LoadImage("PSD_S_IO");

         }
         this.btnCancel.Text = "Cancel";
         this.lblHint.Text = "Please heed the safety instruction under all circumstances";

         // The mode checks are separate ifs, but theMode holds one value, so only one branch runs;
         // the Cancel text and lblHint set above stay unless that branch overrides them.
         if (theMode == DlgMode.Hint_PowerOn)
         {
            this.Text = "Important hint for enabling power";
            this.btnOK.Text = "Enable Power ON";
            GUI_ShowLoadControlWarningText();
         }

         if (theMode == DlgMode.Hint_LoadControlActive)
         {
            this.Text = "Important hint for activating load control";
            this.btnOK.Text = "Activate load control";
            GUI_ShowLoadControlWarningText();
         }

         if (theMode == DlgMode.Hint_ActivateSetupMode)
         {
            this.Text = "Important hint for activating PSD setup mode";
            this.btnOK.Text = "YES, activate setup mode";
            this.btnCancel.Text = "NO, cancel";
            GUI_ShowSetupModeWarningText();
         }

         if (theMode == DlgMode.Hint_AutoTuneandActiveLoadControl)
         {
            this.Text = "Autotuning not allowed during active load control";
            this.btnOK.Text = "OK, I understand";
            this.btnCancel.Text = "Cancel";
            GUI_ShowAutoTuningWarningText();
         }
         if (theMode == DlgMode.Hint_LoadControlAndExternalSetpoint)
         {
            this.Text = "Invalid IO-Configuration";
            this.btnOK.Text = "OK, I understand";
            this.btnCancel.Text = "Cancel";
            // Only OK is offered, since the message states that the external setpoint will be set
            // to not configured and leaves nothing to choose.
            this.btnCancel.Visible = false;
            GUI_ShowExternalSetpointConfiguration();
         }

         if (theMode == DlgMode.HINT_RestartAfterSafetyDownload)
         {
            this.Text = "Safety configuration download";
            this.btnOK.Text = "OK, I understand";
            this.btnCancel.Visible = false;
            GUI_ShowRestartAfterSafetyDownload();
         }

         // after a safety download to firmware up to V01.11.01 the device parameter P002
         // (hardware STO mode) takes effect only after a restart
         if (theMode == DlgMode.ShowAdvicePara002)
         {
            this.Text = "Safety configuration download";
            this.btnOK.Text = "OK, I understand";
            this.btnCancel.Visible = false;
            GUI_ShowRestartAfterSafetyDownload();
            // Appends after the helper call because the helper overwrites txtBox.Text; swapping
            // the two lines would lose this sentence.
            this.txtBox.Text += Environment.NewLine + "           Safety parameter P002 (hardware STO mode) takes effect after the restart.";
         }

         // developer menu entries: show the dialog with the setup mode and load control texts
         if (theMode == DlgMode.RS_GodMode || theMode == DlgMode.TestForm1)
         {
            this.Text = theMode.ToString();
            GUI_ShowSetupModeWarningText();
         }
         if (theMode == DlgMode.TestForm2)
         {
            this.Text = theMode.ToString();
            GUI_ShowLoadControlWarningText();
         }

      }


      /// <summary>
      /// {0} is Environment.NewLine: the text opens with three empty lines, then the ATTENTION line
      /// and a blank line, then the two numbered steps, each ending with a line break.
      /// </summary>
      private void GUI_ShowRestartAfterSafetyDownload()
      {
         this.txtBox.Text = string.Format(
             "{0}{0}{0}" +
             "{1}{0}{0}" +
             "{2}{0}{3}{0}",
             Environment.NewLine,
             "           ATTENTION:",
             "           1. Switch off PSD and wait 10s.",
             "           2. Switch on  PSD to avoid unexpected Errors."
             );
      }

      /// <summary>
      /// Four leading line breaks push the text down; a blank line follows the attention sentence
      /// and the scaling sentence, and the last line has no trailing break.
      /// </summary>
      private void GUI_ShowLoadControlWarningText()
      {
         this.txtBox.Text = string.Format(
             "{0}{0}{0}{0}" +
             "{1}{0}{0}" +
             "{2}{0}" +
             "{3}{0}{0}" +
             "{4}{0}" +
             "{5}",
             Environment.NewLine,
             "ATTENTION: You are to activate the PSD drive with enabled load mounted feedback.",
             "Please make sure that both the counting direction",
             "and the scaling of the load mounted feedback are correct",
             "Otherwise the activation could lead to",
             "undesired motion with possibly high velocity !"
             );
      }

      /// <summary>
      /// Same layout as the load-control text: four leading breaks, the ATTENTION line and a blank
      /// line, then two lines, with the final blank line from the trailing {0}{0}.
      /// </summary>
      private void GUI_ShowAutoTuningWarningText()
      {
         this.txtBox.Text = string.Format(
             "{0}{0}{0}{0}" +
             "{1}{0}{0}" +
             "{2}{0}" +
             "{3}{0}{0}",
             Environment.NewLine,
             "ATTENTION:",
             "It is not possible to use the Autotuning function",
             "during active Load Control."
             );
      }
      private void GUI_ShowSetupModeWarningText()
      {
         // Stays empty unless odi is present and reports PLC programmability; it then holds
         // NewLine, the PLC sentence and NewLine. Because {5} is followed by {0}, the empty case
         // leaves one blank line before the question, and the filled case puts the PLC sentence
         // between blank lines.
         string hint_plc_app_will_be_stopped = "";
         if (theODI != null && theODI.PSD_with_PLC_programmability)
            hint_plc_app_will_be_stopped = string.Format("{0}" +
         "PLC application will be stopped !{0}",
             Environment.NewLine);


         this.txtBox.Text = string.Format(
             "{0}{0}{0}{0}" +
             "{1}{0}{0}" +
             "{2}{0}" +
             "{3}{0}" +
             "{4}{0}" +
             "{5}{0}" +
             "{6}",
             Environment.NewLine,
             " WARNING: You are to activate the PSD drive SETUP MODE",
             "In setup mode axis will stop current motion and will not react to external motion & control command",
             "Fieldbus process data will not be received(no object update)",
             "Fieldbus acyclic write access is forbidden.",
             hint_plc_app_will_be_stopped,
             "Do you want to proceed ?"
             );
      }


      /// <summary>
      /// The extra {0} between {2} and {3} leaves a blank line before the closing sentence, which
      /// has no trailing break.
      /// </summary>
      private void GUI_ShowExternalSetpointConfiguration()
      {
         this.txtBox.Text = string.Format(
             "{0}{0}{0}{0}" +
             "{1}{0}{0}" +
             "{2}{0}" +
             "{0}" +
             "{3}",
             Environment.NewLine,
             " WARNING: Invalid I/O configuration",
             "External setpoint configuration is not allowed during active Load Control configuration",
             "External setpoint will be set to not configured !"
             );
      }
      #endregion

      #region buttons handling

      /// <summary>
      /// Sets OK before closing; btnOK is also the form's AcceptButton, so pressing Enter triggers
      /// it as well.
      /// </summary>
      private void btnOK_Click(object sender, EventArgs e)
      {
         this.DialogResult = DialogResult.OK;
         this.Close();

      }


      #endregion buttons

      #region gui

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

      #region Windows Form Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PSDgui_MsgDlg3));
         this.pnlBottom = new System.Windows.Forms.Panel();
         this.pnlMessage = new System.Windows.Forms.Panel();
         this.lblHint = new System.Windows.Forms.Label();
         this.splitContainer1 = new System.Windows.Forms.SplitContainer();
         this.img = new System.Windows.Forms.PictureBox();
         this.txtBox = new System.Windows.Forms.TextBox();
         this.btnOK = new System.Windows.Forms.Button();
         this.btnCancel = new System.Windows.Forms.Button();
         this.pnlBottom.SuspendLayout();
         this.pnlMessage.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
         this.splitContainer1.Panel1.SuspendLayout();
         this.splitContainer1.Panel2.SuspendLayout();
         this.splitContainer1.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.img)).BeginInit();
         this.SuspendLayout();
         // 
         // pnlBottom
         // 
         this.pnlBottom.Controls.Add(this.btnCancel);
         this.pnlBottom.Controls.Add(this.btnOK);
         this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
         this.pnlBottom.Location = new System.Drawing.Point(0, 426);
         this.pnlBottom.Name = "pnlBottom";
         this.pnlBottom.Size = new System.Drawing.Size(887, 58);
         this.pnlBottom.TabIndex = 0;
         // 
         // pnlMessage
         // 
         this.pnlMessage.Controls.Add(this.lblHint);
         this.pnlMessage.Dock = System.Windows.Forms.DockStyle.Bottom;
         this.pnlMessage.Location = new System.Drawing.Point(0, 375);
         this.pnlMessage.Name = "pnlMessage";
         this.pnlMessage.Size = new System.Drawing.Size(887, 51);
         this.pnlMessage.TabIndex = 1;
         // 
         // lblHint
         // 
         this.lblHint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
         this.lblHint.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
         this.lblHint.Dock = System.Windows.Forms.DockStyle.Fill;
         this.lblHint.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblHint.Location = new System.Drawing.Point(0, 0);
         this.lblHint.Margin = new System.Windows.Forms.Padding(10, 0, 10, 0);
         this.lblHint.Name = "lblHint";
         this.lblHint.Size = new System.Drawing.Size(887, 51);
         this.lblHint.TabIndex = 0;
         this.lblHint.Text = "lblHint";
         this.lblHint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // splitContainer1
         // 
         this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
         this.splitContainer1.Location = new System.Drawing.Point(0, 0);
         this.splitContainer1.Name = "splitContainer1";
         // 
         // splitContainer1.Panel1
         // 
         this.splitContainer1.Panel1.Controls.Add(this.img);
         // 
         // splitContainer1.Panel2
         // 
         this.splitContainer1.Panel2.Controls.Add(this.txtBox);
         this.splitContainer1.Size = new System.Drawing.Size(887, 375);
         this.splitContainer1.SplitterDistance = 201;
         this.splitContainer1.TabIndex = 2;
         // 
         // img
         // 
         this.img.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.img.Dock = System.Windows.Forms.DockStyle.Fill;
         this.img.Location = new System.Drawing.Point(0, 0);
         this.img.Name = "img";
         this.img.Size = new System.Drawing.Size(201, 375);
         this.img.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
         this.img.TabIndex = 0;
         this.img.TabStop = false;
         // 
         // txtBox
         // 
         this.txtBox.Dock = System.Windows.Forms.DockStyle.Fill;
         this.txtBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.txtBox.Location = new System.Drawing.Point(0, 0);
         this.txtBox.Multiline = true;
         this.txtBox.Name = "txtBox";
         this.txtBox.ReadOnly = true;
         this.txtBox.Size = new System.Drawing.Size(682, 375);
         this.txtBox.TabIndex = 0;
         // 
         // btnOK
         // 
         this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
         this.btnOK.Image = global::DorveRel.Properties.Resources.choiceyes;
         this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
         this.btnOK.Location = new System.Drawing.Point(17, 9);
         this.btnOK.Name = "btnOK";
         this.btnOK.Size = new System.Drawing.Size(260, 40);
         this.btnOK.TabIndex = 1;
         this.btnOK.Text = "btnOK";
         this.btnOK.UseVisualStyleBackColor = true;
         this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
         // 
         // btnCancel
         // 
         this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.btnCancel.Image = global::DorveRel.Properties.Resources.choiceno;
         this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
         this.btnCancel.Location = new System.Drawing.Point(601, 9);
         this.btnCancel.Name = "btnCancel";
         this.btnCancel.Size = new System.Drawing.Size(260, 40);
         this.btnCancel.TabIndex = 0;
         this.btnCancel.Text = "btnCancel";
         this.btnCancel.UseVisualStyleBackColor = true;
         // 
         // PSDgui_MsgDlg3
         // 
         this.AcceptButton = this.btnOK;
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.CancelButton = this.btnCancel;
         this.ClientSize = new System.Drawing.Size(887, 484);
         this.Controls.Add(this.splitContainer1);
         this.Controls.Add(this.pnlMessage);
         this.Controls.Add(this.pnlBottom);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
         this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "PSDgui_MsgDlg3";
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         this.Text = "PSDgui_MsgDlg3";
         this.TopMost = true;
         this.pnlBottom.ResumeLayout(false);
         this.pnlMessage.ResumeLayout(false);
         this.splitContainer1.Panel1.ResumeLayout(false);
         this.splitContainer1.Panel2.ResumeLayout(false);
         this.splitContainer1.Panel2.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
         this.splitContainer1.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.img)).EndInit();
         this.ResumeLayout(false);

      }

      #endregion

      private System.Windows.Forms.Panel pnlBottom;
      private System.Windows.Forms.Panel pnlMessage;
      private System.Windows.Forms.Label lblHint;
      private System.Windows.Forms.SplitContainer splitContainer1;
      private System.Windows.Forms.PictureBox img;
      private System.Windows.Forms.TextBox txtBox;
      /// <summary>
      /// The designer gives btnCancel DialogResult.Cancel and makes it the form's CancelButton, so
      /// clicking it closes the dialog with Cancel without a handler of its own.
      /// </summary>
      private System.Windows.Forms.Button btnCancel;
      private System.Windows.Forms.Button btnOK;
      #endregion
   }
}
