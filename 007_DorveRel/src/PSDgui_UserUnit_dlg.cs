/*
 * Lets the user edit an axis's user-unit settings: feed, user units per gear revolution, gear
 * revolutions per motor revolution and drive modulo. GUI_InitValues builds the working object uu
 * from the axis with PSD_core.PSD_CalcUserUnit, sets control ranges and fills the controls through
 * GUI_SetValues_Init. Every edit handler then funnels into GUI_Get_UU_Values, which copies all
 * controls back into uu and refreshes the derived labels. The InitFinished flag blocks that sync
 * while the code itself writes to controls. Only Submit and the default reset assign
 * theAxis.UserUnit; Cancel just closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DorveRel
{
    public partial class PSDgui_UserUnit_dlg : Form
    {
        /// <summary>
        /// Set once in GUI_InitValues. When true, the unit combo box is shown and the drive modulo
        /// group and ratio button are hidden.
        /// </summary>
        bool isLinearMotor;
        PSD_Ax theAxis;
        /// <summary>
        /// Stays false until GUI_InitValues completes, and is cleared again around code that
        /// refills controls. While false, GUI_Get_UU_Values returns at once, so ValueChanged events
        /// raised by those writes do not push half-filled control values into uu.
        /// </summary>
        bool InitFinished;

        public PSDgui_UserUnit_dlg(PSD_Ax axis)
        {
            InitializeComponent();
            theAxis = axis;
            GUI_InitValues();
        }

        /// <summary>
        /// Feed_A and Feed_B hold the feed numerator and driving-shaft revolutions as they were
        /// when the dialog opened; btnResetRatio_Click restores them.
        /// </summary>
        private uint Feed_A;
        private uint Feed_B;

        private PSD_Ax_UserUnit uu;
        PSD_Object objDriveModuloNumerator;

        private void GUI_InitValues()
        {
            this.Text = string.Format("Edit User Unit axis {0} ", theAxis.MetaData.AxisNo);

            // uu is the object every handler reads and modifies; the caption is built first and
            // the unit text is appended below.
            uu = PSD_core.PSD_CalcUserUnit(theAxis.UserUnit, "INIT UserUnit Dialog");


            isLinearMotor = theAxis.Motor.MotorTypeIsLinear;
            if (isLinearMotor)
            {
                this.Text += "lin. motor";
            }
            else
            {
                this.Text += "rot. motor";
            }

            // Ranges must be set before GUI_SetValues_Init assigns values, because a NumericUpDown
            // rejects values outside its range, and the default maximum of 100 would reject larger
            // stored settings. Only the modulo numerator may be 0.
            numNumerator.Maximum = UInt32.MaxValue;
            numNumerator.Minimum = 1;
            numDenominator.Maximum = UInt32.MaxValue;
            numDenominator.Minimum = 1;
            numGearNumerator.Maximum = UInt32.MaxValue;
            numGearNumerator.Minimum = 1;
            numGearDenominator.Maximum = UInt32.MaxValue;
            numGearDenominator.Minimum = 1;
            numFeedNumerator.Maximum = UInt32.MaxValue;
            numFeedNumerator.Minimum = 1;
            numFeedDenominator.Maximum = UInt32.MaxValue;
            numFeedDenominator.Minimum = 1;
            numModuloNumerator.Maximum = UInt32.MaxValue;
            numModuloNumerator.Minimum = 0;
            numModuloDenominator.Maximum = UInt32.MaxValue;
            numModuloDenominator.Minimum = 1;

            // Motor image
            motorImage.Image = Image.FromFile(PSD_core.BMP_GetMotorBmpPath(theAxis.Motor));

            objDriveModuloNumerator = PSD_core.PSD_GetObjFromCache(0x3120, 11);

            GUI_SetValues_Init();

            // Enabled only after all controls hold the loaded values, so user edits from here on
            // are synced into uu.
            InitFinished = true;
        }

        /// <summary>
        /// Maps the stored unit name to a combo index; any name other than "Incr", "mm" or "Inch"
        /// selects index 3 ("user defined"). Changing SelectedIndex raises SelectedIndexChanged,
        /// which runs LIN_ChangeUserUnit and can rewrite the numeric fields.
        /// </summary>
        private void LIN_SetUserUnit()
        {
            if (!isLinearMotor) return;

            if (uu.UU_StringName_Achse == "Incr")
            {
                cbxUserUnitsLin.SelectedIndex = 0;
            }
            else if (uu.UU_StringName_Achse == "mm")
            {
                cbxUserUnitsLin.SelectedIndex = 1;
            }
            else if (uu.UU_StringName_Achse == "Inch")
            {
                cbxUserUnitsLin.SelectedIndex = 2;
            }
            else
                cbxUserUnitsLin.SelectedIndex = 3;
        }

        /// <summary>
        /// Applies preset ratios for the chosen linear unit. Incr uses feed over gear-shaft
        /// revolutions; mm uses 1/1; inch uses 10/254, which equals 1/25.4. Index 3 keeps the
        /// current values. The edit box is hidden here, and GUI_SetCtrl_EnaVis shows it again only
        /// for "user defined".
        /// </summary>
        private void LIN_ChangeUserUnit()
        {
            if (!isLinearMotor) return;

            int iUserUnit = cbxUserUnitsLin.SelectedIndex;
            edtUserUnit.Text = cbxUserUnitsLin.Text;
            edtUserUnit.Visible = false;

            if (iUserUnit == 0) // INCR
            {
                numNumerator.Value = uu.Feed;
                numDenominator.Value = uu.GearMotorShaftRevolution;
                numGearNumerator.Value = 1;
                numGearDenominator.Value = 1;
            }
            if (iUserUnit == 1) // mm
            {
                numNumerator.Value = 1;
                numDenominator.Value = 1;
                numGearNumerator.Value = 1;
                numGearDenominator.Value = 1;
            }
            if (iUserUnit == 2) // inch
            {
                numNumerator.Value = 10;
                numDenominator.Value = 254;
                numGearNumerator.Value = 1;
                numGearDenominator.Value = 1;
            }

            GUI_Get_UU_Values();
        }

        private void GUI_SetValues_Init()
        {
            // Snapshot for the Reset ratio button, taken before any edits.
            Feed_A = uu.Feed;
            Feed_B = uu.DrivingShaftRevolutions;

            GUI_SetValuesFeed_Init();

            numNumerator.Value = uu.UU_Numerator;
            numDenominator.Value = uu.UU_Denominator;

            numGearNumerator.Value = uu.UU_MotorShaft_Numerator;
            numGearDenominator.Value = uu.UU_MotorShaft_Denominator;

            edtUserUnit.Text = uu.UU_StringName_Achse;
            edtUserUnit.Enabled = uu.UU_Enabled;

            numModuloNumerator.Value = (decimal)uu.CALC_UU_DriveModulo_Numerator();    
            
            // If the stored denominator is outside the control's range of 1 to UInt32.MaxValue
            // (for example 0), the setter throws. The catch then forces both uu and the control to
            // 1.
            try
            {
                numModuloDenominator.Value = uu.DriveModulo_Denominator;
            }
            catch
            {
                uu.DriveModulo_Denominator = 1;
                numModuloDenominator.Value = uu.DriveModulo_Denominator;
            }
            
            // The group texts and unit selection are set after the values, and the result labels
            // and control states are computed last, so they reflect the loaded data.
            GUI_Show_UserUnit_State();

            gbxFeed.Text = uu.GUI_GetText(eUU_Group.Feed, isLinearMotor);
            gbxUserUnits.Text = uu.GUI_GetText(eUU_Group.UserUnitsPerGearRev, isLinearMotor);
            gbxGearRevolution.Text = uu.GUI_GetText(eUU_Group.GearRevolutionPerMotorRev, isLinearMotor);

            LIN_SetUserUnit();            
            btnRatio.Text = "Define new ratio (Inc per User Unit)";

            CALC_ResultingIncValue();
            CALC_ResultingDriveModuloCheck();
            GUI_SetCtrl_EnaVis();
            GUI_CalcGearRatio();
            this.Update();
        }


        private void GUI_SetValuesFeed_Init()
        {
            numFeedNumerator.Value = uu.Feed;
            numFeedDenominator.Value = uu.DrivingShaftRevolutions;
        }

        private void GUI_Show_UserUnit_State()
        {
            btnActivate.Visible = ! uu.UU_Enabled;
        }

        /// <summary>
        /// Writes feed, user-unit ratio, gear ratio, modulo denominator and unit name from the
        /// controls into uu, then recomputes the increment label. Only rotary motors take the
        /// modulo step: the numerator is converted through DriveModulo_Numerator and then checked.
        /// Linear motors skip it.
        /// </summary>
        private void GUI_Get_UU_Values()
        {
            if (!InitFinished) return;

            uu.Feed = (uint)numFeedNumerator.Value;
            uu.DrivingShaftRevolutions = (uint)numFeedDenominator.Value;

            uu.UU_Numerator = (uint)numNumerator.Value;
            uu.UU_Denominator = (uint)numDenominator.Value;
            uu.UU_MotorShaft_Numerator = (uint)numGearNumerator.Value;
            uu.UU_MotorShaft_Denominator = (uint)numGearDenominator.Value;

            uu.DriveModulo_Denominator = (uint)numModuloDenominator.Value;

            uu.SetUserUnitName(edtUserUnit.Text);

            CALC_ResultingIncValue();

            if (isLinearMotor)
            {
                // Drive Modulo for linear motors is invalid
            }
            else
            {
                edtUserUnit.Enabled = uu.UU_Enabled;
                uu.DriveModulo_Numerator = DriveModulo_Numerator;
                uu.DriveModulo_Denominator = (uint)numModuloDenominator.Value;
                CALC_ResultingDriveModuloCheck();
            }

            GUI_Show_UserUnit_State();

            GUI_CalcGearRatio();
        }

        /// <summary>
        /// Enables Submit first, then disables it only when uu rejects the modulo numerator, so
        /// each call re-evaluates from scratch. The OK text is written only while user units are
        /// enabled, and the label is hidden otherwise.
        /// </summary>
        private void CALC_ResultingDriveModuloCheck()
        {
            string sCheck = "Drive Modulo check";
            btnSubmit.Enabled = true;

            if (uu.DriveModulo_Numerator_Check_OK(numModuloNumerator.Value))
            {
                if (uu.UU_Enabled)
                {
                    lblDriveModuloCheck.Text = string.Format("{0} OK", sCheck, uu.DriveModuloCheckValue);
                    lblDriveModuloCheck.BackColor = Color.LightGreen;
                }
            }
            else
            {
                string sInfo = string.Format("{1} failed ! {0}{3}{2}{0}{4}",
                    Environment.NewLine, sCheck, uu.DriveModuloCheckValue, "Resulting modulo value in Fieldbus Incr ", "is > 2^31 or is no integer. Please adapt ‘Increments per motor revolution’ settings.");

                lblDriveModuloCheck.Text = sInfo;
                lblDriveModuloCheck.BackColor = Color.Yellow;
                btnSubmit.Enabled = false;
            }

            lblDriveModuloCheck.Visible = uu.UU_Enabled;
            // Both numerator captions show the current unit name, for example "Numerator [mm]".
            lblDriveModuloNumerator.Text =  string.Format("Numerator [{0}]", uu.UU_StringName_Achse);
            lblUUNumerator.Text = lblDriveModuloNumerator.Text;

            this.Update();
        }

        private void CALC_ResultingIncValue()
        {
            lblResultingIncrValue.Text = uu.GUI_Get_ResultingIncrValue();
        }

        private void GUI_CalcGearRatio()
        {
            lblGearRatio.Text = string.Format("Gear ratio i = {0}", uu.UU_Gear_Ratio);
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void numNumerator_ValueChanged(object sender, EventArgs e)
        {
            GUI_Get_UU_Values();
        }

        private void numDenominator_ValueChanged(object sender, EventArgs e)
        {
            GUI_Get_UU_Values();
        }

        private void numGearNumerator_ValueChanged(object sender, EventArgs e)
        {
            GUI_Get_UU_Values();
        }

        private void numGearDenominator_ValueChanged(object sender, EventArgs e)
        {
            GUI_Get_UU_Values();
        }

        private void edtUserUnit_TextChanged(object sender, EventArgs e)
        {
            GUI_Get_UU_Values();
        }

        private void numFeedNumerator_ValueChanged(object sender, EventArgs e)
        {
            GUI_Get_UU_Values();
        }

        private void numFeedDenominator_ValueChanged(object sender, EventArgs e)
        {
            GUI_Get_UU_Values();
        }

        private void numModuloDenominator_ValueChanged(object sender, EventArgs e)
        {
            GUI_Get_UU_Values();

        }

        private void cbxUserUnitsLin_SelectedIndexChanged(object sender, EventArgs e)
        {
            LIN_ChangeUserUnit();
            GUI_SetCtrl_EnaVis();
        }

        /// <summary>
        /// Sets the unit name to the object's increment unit. InitFinished is cleared so that a
        /// combo change triggered by LIN_SetUserUnit does not sync controls into uu partway through
        /// this update.
        /// </summary>
        private void btnActivate_Click(object sender, EventArgs e)
        {
            uu.SetUserUnitName(uu.UserUnit_Incr);

            InitFinished = false;
            if (isLinearMotor)
            {
                LIN_SetUserUnit();
            }
            edtUserUnit.Text = uu.UU_StringName_Achse;
            GUI_SetCtrl_EnaVis();
            GUI_Show_UserUnit_State();
            InitFinished = true;
        }

        /// <summary>
        /// For rotary motors, every input follows uu.UU_Enabled. For linear motors, the unit-name
        /// box and ratio fields are editable only when user units are enabled and "user defined" is
        /// selected; for example, enabled with "mm" leaves them disabled. The modulo group and
        /// ratio button are always hidden for linear motors.
        /// </summary>
        private void GUI_SetCtrl_EnaVis()
        {
            bool bVal = uu.UU_Enabled;

            btnActivate.Visible = ! bVal;

            cbxUserUnitsLin.Visible = isLinearMotor;

            gbxResult.Visible = bVal;
            gbxDriveModulo.Visible = bVal;
            btnRatio.Visible = bVal;

            if (isLinearMotor)
            {
                if (bVal)
                {
                    bVal = cbxUserUnitsLin.SelectedIndex == 3;
                }
                edtUserUnit.Visible = bVal;
                gbxDriveModulo.Visible = false;
                btnRatio.Visible = false;
            }
            edtUserUnit.Enabled = bVal;
            numNumerator.Enabled = bVal;
            numDenominator.Enabled = bVal;
            numGearNumerator.Enabled = bVal;
            numGearDenominator.Enabled = bVal;
        }

        private void btnRatio_Click(object sender, EventArgs e)
        {
            // Asks for an integer increments-per-user-unit value; uu.CALC_Ratio returns false when
            // it cannot apply it.
            PSDgui_InputBox ib = new PSDgui_InputBox("Input ratio 'Inc per User Unit'", " ", "1", ePSDInputBoxMode.intvalue);
            if (ib.ShowDialog() == DialogResult.OK)
            {
                if (uu.CALC_Ratio((uint)ib.asIntValue))
                {
                    // The feed controls are refreshed with sync suppressed, because uu already
                    // holds the new feed. The labels are then recomputed explicitly, since the
                    // suppressed events did not do it.
                    InitFinished = false;
                    GUI_SetValuesFeed_Init();
                    InitFinished = true;
                    CALC_ResultingIncValue();
                    CALC_ResultingDriveModuloCheck();
                }
                else
                {
                    PSD_core.GUI_ShowError("Error 'Inc per User Unit' calculation", "'Inc per User Unit' ratio too high ! Values couldn't be set");
                }
            }
        }

        /// <summary>
        /// Restores the feed values captured at open. The controls are refilled with sync
        /// suppressed, then one explicit sync updates uu and all derived labels.
        /// </summary>
        private void btnResetRatio_Click(object sender, EventArgs e)
        {
            uu.Feed = Feed_A;
            uu.DrivingShaftRevolutions = Feed_B;

            InitFinished = false;
            GUI_SetValuesFeed_Init();
            InitFinished = true;
            GUI_Get_UU_Values();
        }

        private void edtUserUnit_Leave(object sender, EventArgs e)
        {
            GUI_Get_UU_Values();
        }

        private void numModuloNumerator_Leave(object sender, EventArgs e)
        {
            GUI_Get_UU_Values();
        }

        /// <summary>
        /// Converts the entered modulo from user units to increments while user units are enabled.
        /// For example, 360.000 with 1000 increments per unit gives 360000. The cast truncates any
        /// fraction, so 2.333 × 1.5 = 3.4995 becomes 3.
        /// </summary>
        private UInt32 DriveModulo_Numerator
        {
            // UserUnit-compatible modulo value
            get
            {
                double dModuloA = (double) numModuloNumerator.Value;                
                if (uu.UU_Enabled)
                {
                  double dModuloB = dModuloA * uu.Calc_IncrPerUU();
                  return (UInt32) dModuloB;
                }
                else
                  return (UInt32) dModuloA;              
            }
        }

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            // Pulls the latest control values into uu first, because leave events may not have
            // fired for the focused control. The result is then recomputed before it replaces the
            // axis setting.
            GUI_Get_UU_Values();
            theAxis.UserUnit = PSD_core.PSD_CalcUserUnit(this.uu, "UU dlg do submit");
            this.Close();
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            // Restores uu to its defaults and writes it to the axis at once, without asking for
            // confirmation.
            uu.ResetValues();
            theAxis.UserUnit = PSD_core.PSD_CalcUserUnit(this.uu, "UU dlg do reset ");
            this.Close();
        }
    }
}
