/*
 * Holds the motor filter choices a user makes in this dialog and applies them to candidate motors.
 * The constructor keeps the device, sets default choices in the brake, feedback and mains voltage
 * lists, and ticks both motor-type boxes. After Accept filter closes the dialog with OK, a caller
 * passes each motor to FilterMotor, either as an ini file path or as a PSD_Ax_Motor. FilterMotor
 * reads the current list choices and returns false at the first test the motor fails.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DorveRel
{
   public class PSDgui_MotFilter : Form
   {

      #region Constructor & Init 

      PSD_inifile motorfile;
      PSD_Device thePsd;
      public eFeedbackType Feedback;
      bool MotorHasBrake;



      public PSDgui_MotFilter(PSD_Device psd)
      {
         InitializeComponent();

         chkShowLin.Checked = true;
         chkShowRot.Checked = true;
         thePsd     = psd;
         // A device reporting NoFeedBack is stored here as HiperfaceDSL; the tests in FilterMotor
         // compare against thePsd.DeviceFeedbackType directly, not against this field.
         Feedback   = thePsd.DeviceFeedbackType;
         if (Feedback == eFeedbackType.NoFeedBack)
            Feedback = eFeedbackType.HiperfaceDSL;

         if (cbxBrake.SelectedIndex < 0)
            cbxBrake.SelectedIndex = 0;


         // Without a defined FBA the feedback filter starts at 0, where the device judges whether
         // each type is valid; with one it starts at 1, an exact match with the device type.
         if (cbxFeedback.SelectedIndex < 0)
            if (psd.FBA_is_NOT_defined)
               cbxFeedback.SelectedIndex = 0;
            else
               cbxFeedback.SelectedIndex = 1;


         // Index 1 turns the mains voltage limit on by default; only the PSD_Ax_Motor overload of
         // FilterMotor applies it.
         if (cbxMainsVoltage.SelectedIndex < 0)
            cbxMainsVoltage.SelectedIndex = 1;
      }

     /// <summary>
     /// Hides the window as it closes; e.Cancel stays false, so the close still goes ahead.
     /// </summary>
     private void PSDgui_MotFilter_FormClosing(object sender, FormClosingEventArgs e)
     {
         this.Hide();
     }

      #endregion


      private void btnAcceptFilter_Click(object sender, EventArgs e)
      {
         this.DialogResult = DialogResult.OK;
         this.Close();
      }

      /// <summary>
      /// Reads brake and feedback data from the motor ini file at path and tests them against the
      /// chosen options; unlike the PSD_Ax_Motor overload it makes no mains voltage test. Each call
      /// replaces motorfile and MotorHasBrake.
      /// </summary>
      public bool FilterMotor(string path)
      {
         this.motorfile = new PSD_inifile(path);

         //Test for Brake usage
         if (cbxBrake.SelectedIndex > 0)
         {
            // A positive brake entry counts as a brake, and 0 or below counts as none; index 1
            // then requires a brake and index 2 forbids one.
            MotorHasBrake = (motorfile.INI_RdInt("MotorBrake", "x30C8_00", 0) > 0);
            if (cbxBrake.SelectedIndex == 1)
            {
               if (!MotorHasBrake)
                  return false; // required to have brake
            }
            else
            {
               if (MotorHasBrake)
                  return false; // not allowed to have brake
            }
         }


         //Test for feedback usage
         int picked = cbxFeedback.SelectedIndex;
         eFeedbackType FB = (eFeedbackType)motorfile.INI_RdInt("Feedback", "x30D0_00", 0);
         // Index 1 demands the same type as the device; index 0 still drops motors whose type the
         // device reports as invalid, so neither choice is a pure pass-through.
         if (picked > 0) // => check for same feedback as PSD
         {
            if (!(thePsd.DeviceFeedbackType == FB))
               return false;
         }
         else // filtern nach gültigem Feedback (beeinflusst von Bereichseinstellungsvorraussetzungen!!)
         {
            if (!thePsd.FBA_IsValidPSD_FeedbackType(FB))
               return false;
         }

         return true;
      }

      public bool FilterMotor(PSD_Ax_Motor theMotor)
      {
         if (theMotor.MotorName.StartsWith("BE230DR"))
             System.Diagnostics.Debug.WriteLine("stop");
         //Test for Brake usage
         int picked = cbxBrake.SelectedIndex;
         if (picked > 0)
         {
            if (picked == 1)
            {
               if (!theMotor.HasBrake())
                  return false; // required to have brake
            }
            else
            {
               if (theMotor.HasBrake())
                  return false; // not allowed to have brake
            }
         }


         //Test for feedback usage
         int picked2 = cbxFeedback.SelectedIndex;
         if (picked2 > 0) // => check for same feedback as PSD
         {
            eFeedbackType FB = theMotor.Feedback.Type;
            if (!(thePsd.DeviceFeedbackType == FB))
               return false;
         }
         else // filtern nach gültigem Feedback (beeinflusst von Bereichseinstellungsvorraussetzungen!!)
         {
            if (!thePsd.FBA_IsValidPSD_FeedbackType(theMotor.Feedback.Type))
            {
               return false;
            }
         }


         //2013-06-18: Motorvorschlagsliste nach gewählter Mainsspannung filtern
         int picked3 = cbxMainsVoltage.SelectedIndex;
         // At 380 mains a value above 21 rejects the motor, and at 400 a value above 82 does; at
         // 400, for example, 50 passes and 90 fails. Any other mains voltage sets no limit, and
         // the value is only computed when this filter is on.
         if (picked3 > 0)
         {
            int check = theMotor.Extension1.RP_GetValues_NEW_(thePsd);

            if (thePsd.MainsVoltageINT == 380 && check > 21)
               return false;

            if (thePsd.MainsVoltageINT == 400 && check > 82)
               return false;

         }


         return true;
      }

      #region  gui 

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
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PSDgui_MotFilter));
         this.gbxMotorType = new System.Windows.Forms.GroupBox();
         this.chkShowLin = new System.Windows.Forms.CheckBox();
         this.chkShowRot = new System.Windows.Forms.CheckBox();
         this.gbxFilterOptions = new System.Windows.Forms.GroupBox();
         this.cbxMainsVoltage = new System.Windows.Forms.ComboBox();
         this.cbxFeedback = new System.Windows.Forms.ComboBox();
         this.cbxBrake = new System.Windows.Forms.ComboBox();
         this.btnAcceptFilter = new System.Windows.Forms.Button();
         this.gbxMotorType.SuspendLayout();
         this.gbxFilterOptions.SuspendLayout();
         this.SuspendLayout();
         // 
         // gbxMotorType
         // 
         this.gbxMotorType.Controls.Add(this.chkShowLin);
         this.gbxMotorType.Controls.Add(this.chkShowRot);
         this.gbxMotorType.Dock = System.Windows.Forms.DockStyle.Top;
         this.gbxMotorType.Location = new System.Drawing.Point(0, 0);
         this.gbxMotorType.Name = "gbxMotorType";
         this.gbxMotorType.Size = new System.Drawing.Size(424, 85);
         this.gbxMotorType.TabIndex = 0;
         this.gbxMotorType.TabStop = false;
         this.gbxMotorType.Text = "Motor type";
         // 
         // chkShowLin
         // 
         this.chkShowLin.AutoSize = true;
         this.chkShowLin.Location = new System.Drawing.Point(42, 52);
         this.chkShowLin.Name = "chkShowLin";
         this.chkShowLin.Size = new System.Drawing.Size(115, 17);
         this.chkShowLin.TabIndex = 1;
         this.chkShowLin.Text = "Show linear motors";
         this.chkShowLin.UseVisualStyleBackColor = true;
         // 
         // chkShowRot
         // 
         this.chkShowRot.AutoSize = true;
         this.chkShowRot.Location = new System.Drawing.Point(42, 29);
         this.chkShowRot.Name = "chkShowRot";
         this.chkShowRot.Size = new System.Drawing.Size(125, 17);
         this.chkShowRot.TabIndex = 1;
         this.chkShowRot.Text = "Show rotative motors";
         this.chkShowRot.UseVisualStyleBackColor = true;
         // 
         // gbxFilterOptions
         // 
         this.gbxFilterOptions.Controls.Add(this.cbxMainsVoltage);
         this.gbxFilterOptions.Controls.Add(this.cbxFeedback);
         this.gbxFilterOptions.Controls.Add(this.cbxBrake);
         this.gbxFilterOptions.Dock = System.Windows.Forms.DockStyle.Top;
         this.gbxFilterOptions.Location = new System.Drawing.Point(0, 85);
         this.gbxFilterOptions.Name = "gbxFilterOptions";
         this.gbxFilterOptions.Size = new System.Drawing.Size(424, 153);
         this.gbxFilterOptions.TabIndex = 1;
         this.gbxFilterOptions.TabStop = false;
         this.gbxFilterOptions.Text = "Filter options";
         // 
         // cbxMainsVoltage
         // 
         this.cbxMainsVoltage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cbxMainsVoltage.FormattingEnabled = true;
         this.cbxMainsVoltage.Items.AddRange(new object[] {
            "0 Don\'t filter by mains voltage (show all)",
            "1 Show only motors which have valid reference values"});
         this.cbxMainsVoltage.Location = new System.Drawing.Point(43, 101);
         this.cbxMainsVoltage.Name = "cbxMainsVoltage";
         this.cbxMainsVoltage.Size = new System.Drawing.Size(354, 21);
         this.cbxMainsVoltage.TabIndex = 2;
         // 
         // cbxFeedback
         // 
         this.cbxFeedback.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cbxFeedback.FormattingEnabled = true;
         this.cbxFeedback.Items.AddRange(new object[] {
            "0 Don\'t filter by feedback option (show all)",
            "1 Show only motors with PSD feedback type"});
         this.cbxFeedback.Location = new System.Drawing.Point(42, 61);
         this.cbxFeedback.Name = "cbxFeedback";
         this.cbxFeedback.Size = new System.Drawing.Size(354, 21);
         this.cbxFeedback.TabIndex = 1;
         // 
         // cbxBrake
         // 
         this.cbxBrake.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cbxBrake.FormattingEnabled = true;
         this.cbxBrake.Items.AddRange(new object[] {
            "0 Don\'t filter by brake option",
            "1 Show only motors with brake",
            "2 Show only motors without brake"});
         this.cbxBrake.Location = new System.Drawing.Point(42, 19);
         this.cbxBrake.Name = "cbxBrake";
         this.cbxBrake.Size = new System.Drawing.Size(354, 21);
         this.cbxBrake.TabIndex = 0;
         // 
         // btnAcceptFilter
         // 
         this.btnAcceptFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.btnAcceptFilter.Image = global::DorveRel.Properties.Resources.choiceyes;
         this.btnAcceptFilter.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
         this.btnAcceptFilter.Location = new System.Drawing.Point(249, 290);
         this.btnAcceptFilter.Name = "btnAcceptFilter";
         this.btnAcceptFilter.Size = new System.Drawing.Size(163, 40);
         this.btnAcceptFilter.TabIndex = 2;
         this.btnAcceptFilter.Text = "Accept filter";
         this.btnAcceptFilter.UseVisualStyleBackColor = true;
         this.btnAcceptFilter.Click += new System.EventHandler(this.btnAcceptFilter_Click);
         // 
         // PSDgui_MotFilter
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size(424, 342);
         this.Controls.Add(this.btnAcceptFilter);
         this.Controls.Add(this.gbxFilterOptions);
         this.Controls.Add(this.gbxMotorType);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "PSDgui_MotFilter";
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         this.Text = "PSDgui_MotFilter";
         this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PSDgui_MotFilter_FormClosing);
         this.gbxMotorType.ResumeLayout(false);
         this.gbxMotorType.PerformLayout();
         this.gbxFilterOptions.ResumeLayout(false);
         this.ResumeLayout(false);

      }

      #endregion

      private System.Windows.Forms.GroupBox gbxMotorType;
      private System.Windows.Forms.GroupBox gbxFilterOptions;
      private System.Windows.Forms.Button btnAcceptFilter;
      public System.Windows.Forms.CheckBox chkShowLin;
      public System.Windows.Forms.CheckBox chkShowRot;
      private System.Windows.Forms.ComboBox cbxBrake;
      private System.Windows.Forms.ComboBox cbxFeedback;
      private System.Windows.Forms.ComboBox cbxMainsVoltage;
      #endregion
   }
}
