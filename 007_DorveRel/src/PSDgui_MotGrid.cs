/*
 * Shows and edits a servo motor's data in a property grid. InitPropertyGrid stores the wizard page
 * id and the motor manager, reads grid settings from the INI file, and lets at most one INIT_
 * method claim the page. The edit paths work on a cloned motor: MOTOR_EditRefresh rebuilds every
 * category and row from that copy, and select-wizard mode shows read-only info with rated values
 * matched to the drive's mains voltage. Rows are appended through a shared category/property
 * cursor and get help metadata by index and subindex. Edits come back through OnPropertyChanged,
 * which decodes the row id and writes the value into the copy.
 */
using System.Diagnostics;
using System;
using VisualHint.SmartPropertyGrid;
using System.Drawing;

namespace DorveRel
{
    public class PSDgui_MotGrid : PropertyGrid
    {
        #region variables

        /// <summary>
        /// Page id passed to InitPropertyGrid; it decides which INIT_ method fills the grid and
        /// whether MOTOR_Edit may take the manager's linear or rotative motor.
        /// </summary>
        eMotWizIds theWizId;
        /// <summary>
        /// Motor family being edited. MOTOR_IsLinear and MOTOR_IsRotative read this field, not
        /// theMotor, so it must be set before MOTOR_Edit or MOTOR_EditRefresh run. INIT_RotMotors,
        /// INIT_LinMotors or MOTOR_Edit set it.
        /// </summary>
        eCO_MotorType editMotorType;
        PSDgui_MotManager theMotManager;

        /// <summary>
        /// Current category cursor: each ADD_Cat or root-category call replaces it, and every
        /// property appended afterwards goes under the category it points to, so append order
        /// defines the grid layout.
        /// </summary>
        PropertyEnumerator gcatENUM;
        /// <summary>
        /// Last appended property. The ADD_ParMeta helpers and the colour settings act on whatever
        /// this points to, so they must run right after the append they belong to.
        /// </summary>
        PropertyEnumerator gpropENUM;

        /// <summary>
        /// One shared read-only attribute instance and one shared writable one, created in the
        /// constructor and passed to every AppendManagedProperty call to make a row locked or
        /// editable.
        /// </summary>
        System.ComponentModel.ReadOnlyAttribute attrRO;
        System.ComponentModel.ReadOnlyAttribute attrRW;

        /// <summary>
        /// Developer-mode flag from the INI file. It is passed to the metadata lookups, and
        /// ADD_ParMetaFile uses it to show a "not found" path in a row's comment.
        /// </summary>
        bool devPHDevMode;
        /// <summary>
        /// Working copy that edits are written into; null until MOTOR_Edit assigns a clone, and
        /// left null when MOTOR_Edit finds no motor at all.
        /// </summary>
        PSD_Ax_Motor theMotor;
        /// <summary>
        /// Second clone of the manager's motor, taken in the same step as theMotor, so it keeps the
        /// values from before any edit.
        /// </summary>
        PSD_Ax_Motor theOldMotor;
        /// <summary>
        /// Mains voltage of the selected drive, as stored by MOTOR_ShowInfo; Motor_ShowRatedValues
        /// reads it to choose which rated dataset to show.
        /// </summary>
        int PSD_MainsVoltage;
        /// <summary>
        /// Voltage whose rated dataset was last found valid; 0 means none. RatedValuesInvalid
        /// writes it on every probe and resets it to 0 on failure.
        /// </summary>
        int UsedMainsVoltage;

        /// <summary>
        /// Rated speed, current and torque-or-force that RatedValuesInvalid copied from the
        /// extension data for UsedMainsVoltage; Motor_ShowRatedValues displays them.
        /// </summary>
        uint RatedSpeed;
        uint RatedCurrent;
        uint RatedTorqueForce;
        /// <summary>
        /// Set by Motor_ShowRatedValues: true when the dataset for the drive's voltage, or the next
        /// one up for 400/480 V drives, had all three rated values non-zero.
        /// </summary>
        public bool RP_ValueOK;
        #endregion

        #region PropertyValidatorAttribute

        [PropertyValidator(typeof(PropertyValidatorMinMax), 0, 100)]
        public PSD_Ax_Motor TheMotor
        {
            // Returns the working copy, so it is null before MOTOR_Edit has run or after it failed
            // to find a motor.
            get
            {
                return theMotor;
            }
        }

        #endregion

        #region init GUI - PropertyGrid

        /// <summary>
        /// Only creates the two shared attribute instances; the grid stays empty until
        /// InitPropertyGrid is called.
        /// </summary>
        public PSDgui_MotGrid()
        {
            attrRO = new System.ComponentModel.ReadOnlyAttribute(true);
            attrRW = new System.ComponentModel.ReadOnlyAttribute(false);
        }

        /// <summary>
        /// Sets comment and selection colours and the grey read-only look between BeginInit/EndInit
        /// and Suspend/ResumeLayout, so the grid applies the settings in one batch.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();

            this.CommentsBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.HighlightedTextColor = System.Drawing.Color.Black;
            this.ReadOnlyVisual = VisualHint.SmartPropertyGrid.PropertyGrid.ReadOnlyVisuals.Grayed;
            this.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Must be called before any editing, because it stores the page id and manager that every
        /// later method reads. The three INI keys fall back to a comments height of 100, a hidden
        /// toolbar and developer mode off. Can be called again to switch pages, since Clear empties
        /// the grid first.
        /// </summary>
        public void InitPropertyGrid(eMotWizIds newWizId, PSDgui_MotManager MotManager)
        {

            theWizId = newWizId;
            CommentsVisibility = true;
            CommentsHeight = PSD_core.PSD_ServoManager.INI_RdInt("MotWizard", "CommentsHeight", 100);
            ToolbarVisibility = PSD_core.PSD_ServoManager.INI_RdBool("MotWizard", "Toolbarvisible", false);

            // Read before any row is appended, because the metadata helpers pass this flag on.
            devPHDevMode = PSD_core.PSD_ServoManager.INI_RdBool("MotWizard", "DevModeActive", false);

            this.SelectedNotFocusedBackColor = System.Drawing.Color.White;
            this.SelectedBackColor = PSD_core.colSeldelioGold;
            this.DrawingManager = VisualHint.SmartPropertyGrid.PropertyGrid.DrawManagers.Office2007;
            this.TabKeyNavigationMode = VisualHint.SmartPropertyGrid.PropertyGrid.TabKeyNavigationModes.JumpBetweenPanelsAndControls;

            theMotManager = MotManager;

            this.Visible = true;
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            // Removes the rows from a previous page before the INIT_ methods append new ones.
            this.Clear();
            Debug.WriteLine(theWizId.ToString());

            // Each INIT_ method returns false at once if the page id is not its own and true once
            // it has handled the page, so at most one of them does work. RefreshProperties is
            // reached only for a page id none of them claims.
            if (INIT_Nothing()) return;
            if (INIT_RotMotors()) return;
            if (INIT_LinMotors()) return;
            if (INIT_MotorSelected()) return;

            this.RefreshProperties();
        }

        /// <summary>
        /// Text for the voltage whose rated dataset is shown: 400 gives "400 VAC", and 0 (no valid
        /// dataset) or any other value gives "undefined !".
        /// </summary>
        public string UsedMainVoltageStr
        {
            get
            {
                if (UsedMainsVoltage == 115) return "110/115 VAC";
                if (UsedMainsVoltage == 230) return "230 VAC";
                if (UsedMainsVoltage == 400) return "400 VAC";
                if (UsedMainsVoltage == 480) return "480 VAC";

                return "undefined !";
            }
        }

        #endregion

        #region init GUI edit motors

        /// <summary>
        /// The nested-wizard page gets only a title category and no motor rows.
        /// </summary>
        private bool INIT_Nothing()
        {
            if (theWizId != eMotWizIds.NestedWizard) return false;
            ADD_RootCategory(100, "PSD Motor manager / viewer");
            return true;
        }

        /// <summary>
        /// Rotative page: sets the family first, because MOTOR_Edit's branch choice and
        /// MOTOR_EditRefresh's row sets depend on MOTOR_IsRotative. The mode checks are ordered, so
        /// select-wizard mode wins over the edit modes and leaves the grid as cleared by
        /// InitPropertyGrid. Edit mode passes false and new-motor mode passes true to MOTOR_Edit.
        /// The method claims the page even if no mode flag is set.
        /// </summary>
        private bool INIT_RotMotors()
        {
            if (theWizId != eMotWizIds.RotMotors) return false;

            editMotorType = eCO_MotorType.RotativePM_sync_AC_Motor;
            if (theMotManager.MODE_SelectMotorWizard)
            {
                return true;
            }


            if (theMotManager.MODE_EditMotor)
            {
                MOTOR_Edit(false);
                return true;
            }

            if (theMotManager.MODE_EditNewMotor)
            {
                MOTOR_Edit(true);
                return true;
            }
            return true;
        }

        /// <summary>
        /// Linear counterpart of INIT_RotMotors with the same mode order and the same return
        /// behaviour, except that it sets the linear family.
        /// </summary>
        private bool INIT_LinMotors()
        {
            if (theWizId != eMotWizIds.LinMotors) return false;

            editMotorType = eCO_MotorType.LinearPM_sync_AC_Motor;
            if (theMotManager.MODE_SelectMotorWizard)
            {
                return true;
            }

            if (theMotManager.MODE_EditMotor)
            {
                MOTOR_Edit(false);
                return true;
            }

            if (theMotManager.MODE_EditNewMotor)
            {
                MOTOR_Edit(true);
                return true;
            }
            return true;
        }

        /// <summary>
        /// Does not set editMotorType: MOTOR_Edit skips both wizard branches for this page and
        /// takes the type from the manager's selected motor.
        /// </summary>
        private bool INIT_MotorSelected()
        {
            if (theWizId != eMotWizIds.MotorSelected) return false;
            MOTOR_Edit(false);

            return true;
        }

        /// <summary>
        /// Rebuilds the whole grid from theMotor, so it can be called again after an edit that
        /// changes which rows exist. In select-wizard mode it shows the read-only summary instead.
        /// Category titles follow theMotor's own type, but the rows that follow use editMotorType
        /// through MOTOR_IsLinear and MOTOR_IsRotative.
        /// </summary>
        private void MOTOR_EditRefresh()
        {
            if (theMotManager.MODE_SelectMotorWizard)
            {
                MOTOR_ShowInfo();
                return;
            }
            this.Clear();

            if (theMotor.MotorTypeIsLinear)
            {
                ADD_Cat(200, "Edit linear motor");
            }
            if (theMotor.MotorTypeIsRotative)
            {
                ADD_Cat(200, "Edit rotative motor");
            }

            // This overload uses the literal number as the row id, and GUI_Motor_ValueChanged's
            // first branches match those numbers directly; the last two arguments only select help
            // metadata, for example 25604/0 for the manufacturer.
            ADD_PropertyAxisOBJ(201, "Motor Manufacturer", typeof(string), theMotor.Manufacturer, 25604, 0);
            ADD_PropertyAxisOBJ(202, "Motor name", typeof(string), theMotor.MotorName, 12420, 0);
            ADD_PropertyAxisOBJ(203, "Motor remark", typeof(string), theMotor.MotorRemark, 0, 0);
            // The id-less overload builds the id as index*1000+subindex: 25605*1000+0 = 25605000.
            // The Ois(id, 25605, 0) branch of the change handler matches that id.
            ADD_PropertyAxisOBJ("Http motor catalogue address", typeof(string), theMotor.HttpMotorCatalogAdress, 25605, 0, attrRW);

            // Read-only row with id 25602000. The change handler has no branch for this id, so the
            // type cannot be changed here.
            ADD_PropertyAxisOBJ("Motor type", typeof(eCO_MotorType), theMotor.MotorType, 25602, 0, attrRO);
            // Extension data is read once here and reused by every extension row below.
            PSD_Ax_MotorExt1 ext1 = theMotor.Extension1;

            ADD_PropertyAxisOBJ(205, "Max. main voltage [Vrms]", typeof(int), theMotor.MaxMainVoltage, 12429, 0);
            ADD_PropertyAxisOBJ(230, "Stall current continuous [mA]", typeof(int), theMotor.StallCurrent, 12426, 0);
            ADD_PropertyAxisOBJ(211, "Peak current [mA]", typeof(int), theMotor.PeakCurrent, 12442, 0);
            ADD_PropertyAxisOBJ(212, "Peak current time [ms]", typeof(int), theMotor.PeakCurrentTime, 12428, 0);
            // Shown as a string with three decimals under the motor's own label text; index 0 and
            // subindex 0 give id 0, so no handler branch matches it.
            ADD_PropertyAxisOBJ(theMotor.kx_text, typeof(string), theMotor.kx.ToString("F3"), 0, 0, attrRO);
            ADD_PropertyAxisOBJ(214, "Thermal time constant [s]", typeof(int), theMotor.ThermalTimeConstant, 12443, 0);
            ADD_PropertyAxisOBJ(220, "Winding Resistance [mOhm]", typeof(int), theMotor.Resistance, 12424, 0);
            ADD_PropertyAxisOBJ(221, "Winding Inductance [uH]", typeof(int), theMotor.Inductance, 12425, 0);

            // Linear and rotative mechanics get disjoint row sets. Ids 250-253 and 231-234 each
            // map to their own field in the change handler.
            if (MOTOR_IsLinear)
            {
                ADD_PropertyAxisOBJ(250, "Motor load [g]", typeof(int), theMotor.LinMotorLoad_g, 12419, 3);
                ADD_PropertyAxisOBJ(251, "Voltage constant (Back EMF) [V/m/s]", typeof(int), theMotor.LinMotorVoltageConstant, 12419, 2);
                ADD_PropertyAxisOBJ(252, "Pitch [um]", typeof(int), theMotor.LinPitch, 12419, 1);
                ADD_PropertyAxisOBJ(253, "Max. speed [mm/s]", typeof(int), theMotor.LinMaxSpeed, 12419, 5);
            }
            if (MOTOR_IsRotative)
            {
                ADD_PropertyAxisOBJ(231, "Inertia [kgmm²]", typeof(int), theMotor.RotMotorInertia, 12434, 0);
                ADD_PropertyAxisOBJ(232, "Voltage constant [V/1000rpm]", typeof(int), theMotor.RotMotorVoltageConstant, 12432, 0);
                ADD_PropertyAxisOBJ(233, "Number of poles", typeof(int), theMotor.NumberOfPoles, 12430, 0);
                ADD_PropertyAxisOBJ(234, "Maximum mechanical speed [rpm]", typeof(int), theMotor.RotMaxMotorSpeed, 24704, 0);
            }

            ADD_Cat(300, "Temperature sensor");
            ADD_PropertyAxisOBJ(301, "Temperatur sensor type", typeof(eThermalSensorType), theMotor.TempSensorType, 12480, 0);
            ADD_PropertyAxisOBJ(302, "Fault level [Ohm]", typeof(int), theMotor.TemperatureFaultLevel, 12481, 0);
            ADD_PropertyAxisOBJ(303, "Warn  level [Ohm]", typeof(int), theMotor.TemperatureWarnLevel, 12482, 0);
            ADD_PropertyAxisOBJ(305, "Digital feedback source", typeof(eDigitalFeedbackSource), theMotor.TempSensorDigFeedbackSource, 12483, 0);

            ADD_Cat(400, "Feedback data");

            // FeedbackType is shown through a family-specific enum so the drop-down lists only
            // that family's choices. If the conversion throws, the message goes to the debug
            // output and the row shows NoFeedBack. Both families use row id 401.
            if (MOTOR_IsLinear)
            {
                eLinFeedbackType ff = eLinFeedbackType.NoFeedBack;
                try
                {
                    ff = (eLinFeedbackType)theMotor.FeedbackType;
                }
                catch (Exception x)
                {
                    Debug.WriteLine(x.Message);
                }
                ADD_PropertyAxisOBJ(401, "Linear feedback type", typeof(eLinFeedbackType), ff, 12496, 0);
            }
            if (MOTOR_IsRotative)
            {
                eRotFeedbackType ff = eRotFeedbackType.NoFeedBack;
                try
                {
                    ff = (eRotFeedbackType)theMotor.FeedbackType;
                }
                catch (Exception x)
                {
                    Debug.WriteLine(x.Message);
                }
                ADD_PropertyAxisOBJ(401, "Rotative feedback type", typeof(eRotFeedbackType), ff, 12496, 0);
            }

            // Feedback rows read theMotor.Feedback directly; the two resolution rows share help
            // index 24719 and differ only by subindex (1 = numerator, 2 = denominator).
            ADD_PropertyAxisOBJ(402, "Invert feedback sensor direction", typeof(bool), theMotor.Feedback.InvertDirection, 12497, 0);
            ADD_PropertyAxisOBJ(403, "Numerator encoder resolution", typeof(int), theMotor.Feedback.ResNumerator, 24719, 1);
            ADD_PropertyAxisOBJ(404, "Denominator encoder resolution", typeof(int), theMotor.Feedback.ResDemoninator, 24719, 2);
            ADD_PropertyAxisOBJ(405, "Feedback error compensation", typeof(bool), theMotor.Feedback.ErrorCompensation, 12504, 0);
            ADD_PropertyAxisOBJ(406, "Feedback zero by index track", typeof(bool), theMotor.Feedback.ZeroIndexTrack, 12502, 0);

            ADD_Cat(500, "Motor brake data");
            // Changing this row makes the change handler call MOTOR_EditRefresh, which is how the
            // delay and brake-extension rows below appear or disappear with HasBrake().
            ADD_PropertyAxisOBJ(501, "Motor brake type", typeof(eBrakeType), theMotor.BrakeType, 12488, 0);
            if (theMotor.HasBrake())
            {
                ADD_PropertyAxisOBJ(502, "Open  time delay [ms]", typeof(ushort), theMotor.Brake.OpenTimeDelay, 12489, 0);
                ADD_PropertyAxisOBJ(503, "Close time delay [ms]", typeof(ushort), theMotor.Brake.CloseTimeDelay, 12490, 0);
                if (MOTOR_IsRotative)
                {
                    // Torque and inertia for rotative motors and force and mass for linear ones
                    // share help indices 12491 and 12493; subindex 1 or 2 tells the handler which
                    // extension field to write.
                    ADD_PropertyAxisOBJ("Brake holding torque [mNm]", typeof(uint), ext1.BrakeHoldingTorque, 12491, 1);
                    ADD_PropertyAxisOBJ("Brake unit inertia [kgmm²]", typeof(uint), ext1.BrakeUnitInertia, 12493, 1);
                }
                if (MOTOR_IsLinear)
                {
                    ADD_PropertyAxisOBJ("Brake holding force [mN]", typeof(uint), ext1.BrakeHoldingForce, 12491, 2);
                    ADD_PropertyAxisOBJ("Brake unit mass [g]", typeof(uint), ext1.BrakeUnitMass, 12493, 2);
                }
                ADD_PropertyAxisOBJ("Brake current demand [mA]", typeof(uint), ext1.BrakeCurrentDemand, 12492, 0);
            }

            ADD_Cat(600, "Commutation");
            // Editable through the attribute overload; its id 12536000 is matched by Ois(id,
            // 12536, 0), which writes CommuSource on the motor itself rather than on the
            // extension.
            ADD_PropertyAxisOBJ("Cummutation source", typeof(eCommutationSource), theMotor.CommuSource, 12536, 0, attrRW);
            ADD_PropertyAxisOBJ(602, "Invert direction", typeof(bool), theMotor.CommuInvertDirection, 12537, 0);
            ADD_PropertyAxisOBJ(604, "Commutation angle [Degree]", typeof(int), theMotor.CommuAngle, 12538, 0);

            ADD_Cat(1000, "Extension");

            ADD_PropertyAxisOBJ("Revision of motor dataset", typeof(byte), ext1.Nameplate_Revision, 12458, 0);
            ADD_PropertyAxisOBJ("Motor series type model", typeof(ushort), ext1.MotorSeriesTypeModel, 12459, 0);

            ADD_PropertyAxisOBJ("Motor service period", typeof(uint), ext1.MotorServicePeriod, 25607, 0);

            ADD_PropertyAxisOBJ("Ld Lq ratio", typeof(ushort), ext1.LdLqRatio, 12423, 0);
            ADD_PropertyAxisOBJ("Additive mass inertia variant", typeof(eAdditiveInertiaMass), ext1.AdditiveMassInertiaVariant, 12453, 0);
            if (MOTOR_IsRotative)
            {
                ADD_PropertyAxisOBJ("Additive rotor inertia medium [kgmm²]", typeof(uint), ext1.AdditiveRotorInertia1, 12435, 0);
                ADD_PropertyAxisOBJ("Additive rotor inertia high [kgmm²]", typeof(uint), ext1.AdditiveRotorInertia2, 12436, 0);
            }
            if (MOTOR_IsLinear)
            {
                ADD_PropertyAxisOBJ("Additive forcer mass medium [g]", typeof(uint), ext1.AdditiveForcerMass1, 12419, 6);
                ADD_PropertyAxisOBJ("Additive forcer mass high [g]", typeof(uint), ext1.AdditiveForcerMass2, 12419, 7);
            }

            ADD_PropertyAxisOBJ("Control damping factor EMN", typeof(double), ext1.ControlDampingFactorEMN, 12494, 0);
            ADD_PropertyAxisOBJ("Field weakening optimal torque", typeof(byte), ext1.FieldWeakening_OptimalTorque, 12448, 0);

            // The five alpha-angle rows share index 12450 with subindices 1-5, and the handler
            // maps each subindex to one extension field.
            ADD_PropertyAxisOBJ("Alpha angle rated 115V [°electr]", typeof(sbyte), ext1.AlphaAngleRated_115V, 12450, 1);
            ADD_PropertyAxisOBJ("Alpha angle rated 230V [°electr]", typeof(sbyte), ext1.AlphaAngleRated_230V, 12450, 2);
            ADD_PropertyAxisOBJ("Alpha angle rated 400V [°electr]", typeof(sbyte), ext1.AlphaAngleRated_400V, 12450, 3);
            ADD_PropertyAxisOBJ("Alpha angle rated 480V [°electr]", typeof(sbyte), ext1.AlphaAngleRated_480V, 12450, 4);
            ADD_PropertyAxisOBJ("Alpha angle  peak 480V [°electr]", typeof(sbyte), ext1.AlphaAnglePeak, 12450, 5);

            // Rated datasets use one index per family (12422 linear, 12445 rotative) with
            // subindices 1-12: three values per voltage, in the order speed, torque/force,
            // current, for 115, 230, 400 and 480 V. Subindex 7 is therefore the 400 V speed, which
            // is why Get_SubIndexOffset returns 1, 4, 7 and 10.
            if (MOTOR_IsLinear)
            {
                ADD_PropertyAxisOBJ("rated speed   115V [mm/s]", typeof(uint), ext1.LIN_RatedSpeed_115V, 12422, 1);
                ADD_PropertyAxisOBJ("rated torque  115V [mN]", typeof(uint), ext1.LIN_RatedForce_115V, 12422, 2);
                ADD_PropertyAxisOBJ("rated current 115V [mA]", typeof(uint), ext1.LIN_RatedCurrent_115V, 12422, 3);
                ADD_PropertyAxisOBJ("rated speed   230V [mm/s]", typeof(uint), ext1.LIN_RatedSpeed_230V, 12422, 4);
                ADD_PropertyAxisOBJ("rated force   230V [mN]", typeof(uint), ext1.LIN_RatedForce_230V, 12422, 5);
                ADD_PropertyAxisOBJ("rated current 230V [mA]", typeof(uint), ext1.LIN_RatedCurrent_230V, 12422, 6);
                ADD_PropertyAxisOBJ("rated speed   400V [mm/s]", typeof(uint), ext1.LIN_RatedSpeed_400V, 12422, 7);
                ADD_PropertyAxisOBJ("rated force   400V [mN]", typeof(uint), ext1.LIN_RatedForce_400V, 12422, 8);
                ADD_PropertyAxisOBJ("rated current 400V [mA]V", typeof(uint), ext1.LIN_RatedCurrent_400V, 12422, 9);
                ADD_PropertyAxisOBJ("rated speed   480V [mm/s]", typeof(uint), ext1.LIN_RatedSpeed_480V, 12422, 10);
                ADD_PropertyAxisOBJ("rated force   480V [mN]", typeof(uint), ext1.LIN_RatedForce_480V, 12422, 11);
                ADD_PropertyAxisOBJ("rated current 480V [mA]", typeof(uint), ext1.LIN_RatedCurrent_480V, 12422, 12);


            }
            if (MOTOR_IsRotative)
            {
                ADD_PropertyAxisOBJ("rated speed   115V [rpm]", typeof(uint), ext1.ROT_RatedSpeed_115V, 12445, 1);
                ADD_PropertyAxisOBJ("rated torque  115V [mNm]", typeof(uint), ext1.ROT_RatedTorque_115V, 12445, 2);
                ADD_PropertyAxisOBJ("rated current 115V [mA]", typeof(uint), ext1.ROT_RatedCurrent_115V, 12445, 3);
                ADD_PropertyAxisOBJ("rated speed   230V [rpm]", typeof(uint), ext1.ROT_RatedSpeed_230V, 12445, 4);
                ADD_PropertyAxisOBJ("rated torque  230V [mNm]", typeof(uint), ext1.ROT_RatedTorque_230V, 12445, 5);
                ADD_PropertyAxisOBJ("rated current 230V [mA]", typeof(uint), ext1.ROT_RatedCurrent_230V, 12445, 6);
                ADD_PropertyAxisOBJ("rated speed   400V [rpm]", typeof(uint), ext1.ROT_RatedSpeed_400V, 12445, 7);
                ADD_PropertyAxisOBJ("rated torque  400V [mNm]", typeof(uint), ext1.ROT_RatedTorque_400V, 12445, 8);
                ADD_PropertyAxisOBJ("rated current 400V [mA]", typeof(uint), ext1.ROT_RatedCurrent_400V, 12445, 9);
                ADD_PropertyAxisOBJ("rated speed   480V [rpm]", typeof(uint), ext1.ROT_RatedSpeed_480V, 12445, 10);
                ADD_PropertyAxisOBJ("rated torque  480V [mNm]", typeof(uint), ext1.ROT_RatedTorque_480V, 12445, 11);
                ADD_PropertyAxisOBJ("rated current 480V [mA]", typeof(uint), ext1.ROT_RatedCurrent_480V, 12445, 12);
            }

            ADD_PropertyAxisOBJ("Saturation minimal inductance [%]", typeof(int), ext1.SaturationMinimalInductance, 12444, 3);
            ADD_PropertyAxisOBJ("Start saturation [%]", typeof(int), ext1.StartSaturation, 12444, 4);
            ADD_PropertyAxisOBJ("End saturation [%]", typeof(int), ext1.EndSaturation, 12444, 5);

            // Only the value 1 counts as present; the handler writes back 1 or 0 when the checkbox
            // changes and then rebuilds the grid, so the alternative section appears at once.
            bool ABSysUsed = ext1.AB_SectionAvailable == 1 ? true : false;


            ADD_PropertyAxisOBJ("Alternative data section available", typeof(bool), ABSysUsed, 12417, 0);
            if (ABSysUsed)
            {
                // Alternative operating point values use indices 12446, 12447 (rotative) and 12452
                // (linear), with the same three-per-voltage subindex layout as the main rated
                // datasets.
                ADD_Cat(1000, "Alternative operating point");

                ADD_PropertyAxisOBJ("Section usage description", typeof(string), ext1.AB_SectionUsageDescription, 12446, 1);
                ADD_PropertyAxisOBJ("Stall current [mA]", typeof(uint), ext1.AB_StallCurrent, 12446, 2);
                ADD_PropertyAxisOBJ("Peak current [mA]", typeof(uint), ext1.AB_PeakCurrent, 12446, 4);
                ADD_PropertyAxisOBJ("Peak current time [ms]", typeof(uint), ext1.AB_PeakCurrentTime, 12446, 3);
                ADD_PropertyAxisOBJ("Thermal time constant [s]", typeof(uint), ext1.AB_ThermalTimeConstant, 12446, 5);

                if (MOTOR_IsRotative)
                {
                    ADD_PropertyAxisOBJ("rated speed   115V [rpm]", typeof(uint), ext1.AB_ROT_RatedSpeed_115V, 12447, 1);
                    ADD_PropertyAxisOBJ("rated torque  115V [mNm]", typeof(uint), ext1.AB_ROT_RatedTorque_115V, 12447, 2);
                    ADD_PropertyAxisOBJ("rated current 115V [mA]", typeof(uint), ext1.AB_ROT_RatedCurrent_115V, 12447, 3);
                    ADD_PropertyAxisOBJ("rated speed   230V [rpm]", typeof(uint), ext1.AB_ROT_RatedSpeed_230V, 12447, 4);
                    ADD_PropertyAxisOBJ("rated torque  230V [mNm]", typeof(uint), ext1.AB_ROT_RatedTorque_230V, 12447, 5);
                    ADD_PropertyAxisOBJ("rated current 230V [mA]", typeof(uint), ext1.AB_ROT_RatedCurrent_230V, 12447, 6);
                    ADD_PropertyAxisOBJ("rated speed   400V [rpm]", typeof(uint), ext1.AB_ROT_RatedSpeed_400V, 12447, 7);
                    ADD_PropertyAxisOBJ("rated torque  400V [mNm", typeof(uint), ext1.AB_ROT_RatedTorque_400V, 12447, 8);
                    ADD_PropertyAxisOBJ("rated current 400V [mA]", typeof(uint), ext1.AB_ROT_RatedCurrent_400V, 12447, 9);
                    ADD_PropertyAxisOBJ("rated speed   480V [rpm]", typeof(uint), ext1.AB_ROT_RatedSpeed_480V, 12447, 10);
                    ADD_PropertyAxisOBJ("rated torque  480V [mNm]", typeof(uint), ext1.AB_ROT_RatedTorque_480V, 12447, 11);
                    ADD_PropertyAxisOBJ("rated current 480V [mA]", typeof(uint), ext1.AB_ROT_RatedCurrent_480V, 12447, 12);
                }
                if (MOTOR_IsLinear)
                {
                    ADD_PropertyAxisOBJ("rated speed   115V [mm/s]", typeof(uint), ext1.AB_LIN_RatedSpeed_115V, 12452, 1);
                    ADD_PropertyAxisOBJ("rated force   115V [mN]", typeof(uint), ext1.AB_LIN_RatedForce_115V, 12452, 2);
                    ADD_PropertyAxisOBJ("rated current 115V [mA]", typeof(uint), ext1.AB_LIN_RatedCurrent_115V, 12452, 3);
                    ADD_PropertyAxisOBJ("rated speed   230V [mm/s]", typeof(uint), ext1.AB_LIN_RatedSpeed_230V, 12452, 4);
                    ADD_PropertyAxisOBJ("rated force   230V [mN]", typeof(uint), ext1.AB_LIN_RatedForce_230V, 12452, 5);
                    ADD_PropertyAxisOBJ("rated current 230V [mA]", typeof(uint), ext1.AB_LIN_RatedCurrent_230V, 12452, 6);
                    ADD_PropertyAxisOBJ("rated speed   400V [mm/s]", typeof(uint), ext1.AB_LIN_RatedSpeed_400V, 12452, 7);
                    ADD_PropertyAxisOBJ("rated force   400V [mN]", typeof(uint), ext1.AB_LIN_RatedForce_400V, 12452, 8);
                    ADD_PropertyAxisOBJ("rated current 400V [mA]", typeof(uint), ext1.AB_LIN_RatedCurrent_400V, 12452, 9);
                    ADD_PropertyAxisOBJ("rated speed   480V [mm/s]", typeof(uint), ext1.AB_LIN_RatedSpeed_480V, 12452, 10);
                    ADD_PropertyAxisOBJ("rated force   480V [mN]", typeof(uint), ext1.AB_LIN_RatedForce_480V, 12452, 11);
                    ADD_PropertyAxisOBJ("rated current 480V [mA]", typeof(uint), ext1.AB_LIN_RatedCurrent_480V, 12452, 12);
                }

                ADD_PropertyAxisOBJ("Saturation minimal inductance", typeof(uint), ext1.AB_SaturationMinimalInductance, 12446, 6);
                ADD_PropertyAxisOBJ("Start saturation", typeof(uint), ext1.AB_StartSaturation, 12446, 7);
                ADD_PropertyAxisOBJ("End saturation", typeof(uint), ext1.AB_EndSaturation, 12446, 8);
            }
        }

        /// <summary>
        /// Read-only summary for select-wizard mode. It stores the drive's mains voltage before
        /// calling Motor_ShowRatedValues, which depends on that value. Yellow marks the voltage
        /// heading.
        /// </summary>
        private void MOTOR_ShowInfo()
        {
            this.Clear();
            PSD_MainsVoltage = (int)theMotManager.ThePSD.MainsVoltageVAC;

            ADD_Cat(199, string.Format("Selected PSD mains voltage: {0}", theMotManager.ThePSD.MainsVoltageVAC_s));
            // Straight after ADD_Cat the cursor points to the new category, so the colour applies
            // to that heading.
            gcatENUM.Property.BackColor = System.Drawing.Color.Yellow;

            // An empty category serves as a spacer between the voltage heading and the motor info.
            ADD_Cat(199, "");

            if (theMotor.MotorTypeIsLinear)
            {
                ADD_Cat(200, string.Format("Linear motor info:  {0}", theMotor.MotorName));
                ADD_PropertyRO(202, "Motor load [g]", theMotor.LinMotorLoad_g.ToString());

                Motor_ShowRatedValues();

                ADD_PropertyROint("Maximum speed [mm/s]", theMotor.LinMaxSpeed, 12419, 5);

                ADD_PropertyROstr("Feedback type", theMotor.Feedback.Type.ToString(), 12496, 0);
                ADD_PropertyROint("EMF (Voltage constant) [V/(m/s)]", theMotor.LinMotorVoltageConstant, 12419, 2);
                ADD_PropertyROstr(theMotor.kx_text, theMotor.kx.ToString("F3"), 0, 0);
                ADD_PropertyROstr("Remark", theMotor.MotorRemark, 0, 0);
            }

            if (theMotor.MotorTypeIsRotative)
            {
                ADD_Cat(200, string.Format("Rotative motor info:  {0}", theMotor.MotorName));
                ADD_PropertyRO(202, "Motor inertia [kgmm²]", theMotor.RotMotorInertia.ToString());

                Motor_ShowRatedValues();

                ADD_PropertyROint("Maximum speed [rpm]", theMotor.RotMaxMotorSpeed, 24704, 0);
                ADD_PropertyROstr("Feedback type", theMotor.Feedback.Type.ToString(), 12496, 0);
                ADD_PropertyROint("EMF (Voltage constant)", theMotor.RotMotorVoltageConstant, 12432, 0);
                ADD_PropertyROstr(theMotor.kx_text, theMotor.kx.ToString("F3"), 0, 0);

                // Only the rotative summary reports brake status; a motor without a brake gets a
                // row with an empty value.
                if (theMotor.HasBrake())
                {
                    ADD_PropertyROstr("Motor has brake !", theMotor.BrakeType.ToString(), 0, 0);
                }
                else
                {
                    ADD_PropertyROstr("Motor has no brake !", "", 0, 0);
                }
                ADD_PropertyROstr("Remark", theMotor.MotorRemark, 0, 0);
            }
        }

        /// <summary>
        /// Maps a supported mains voltage to the first subindex of its rated dataset (115→1, 230→4,
        /// 400→7, 480→10). Any other voltage gives 0.
        /// </summary>
        int Get_SubIndexOffset(int voltage)
        {
            if (voltage == 115) return 1;
            if (voltage == 230) return 4;
            if (voltage == 400) return 7;
            if (voltage == 480) return 10;

            return 0;
        }

        /// <summary>
        /// Probes one voltage's rated dataset: it loads speed, current and torque or force for the
        /// motor's family into the shared fields, and reports invalid if any of them is 0. On
        /// success UsedMainsVoltage keeps the probed voltage; on failure it is set back to 0. A
        /// voltage outside the four, or a motor of neither family, leaves all three at 0 and is
        /// invalid.
        /// </summary>
        private bool RatedValuesInvalid(int voltage)
        {
            UsedMainsVoltage = voltage;
            RatedSpeed = 0;
            RatedCurrent = 0;
            RatedTorqueForce = 0;

            if (theMotor.MotorTypeIsRotative)
            {

                if (voltage == 115)
                {
                    RatedSpeed = theMotor.Extension1.ROT_RatedSpeed_115V;
                    RatedCurrent = theMotor.Extension1.ROT_RatedCurrent_115V;
                    RatedTorqueForce = theMotor.Extension1.ROT_RatedTorque_115V;

                }
                if (voltage == 230)
                {
                    RatedSpeed = theMotor.Extension1.ROT_RatedSpeed_230V;
                    RatedCurrent = theMotor.Extension1.ROT_RatedCurrent_230V;
                    RatedTorqueForce = theMotor.Extension1.ROT_RatedTorque_230V;
                }

                if (voltage == 400)
                {
                    RatedSpeed = theMotor.Extension1.ROT_RatedSpeed_400V;
                    RatedCurrent = theMotor.Extension1.ROT_RatedCurrent_400V;
                    RatedTorqueForce = theMotor.Extension1.ROT_RatedTorque_400V;
                }

                if (voltage == 480)
                {
                    RatedSpeed = theMotor.Extension1.ROT_RatedSpeed_480V;
                    RatedCurrent = theMotor.Extension1.ROT_RatedCurrent_480V;
                    RatedTorqueForce = theMotor.Extension1.ROT_RatedTorque_480V;
                }
            }

            if (theMotor.MotorTypeIsLinear)
            {
                if (voltage == 115)
                {
                    RatedSpeed = theMotor.Extension1.LIN_RatedSpeed_115V;
                    RatedCurrent = theMotor.Extension1.LIN_RatedCurrent_115V;
                    RatedTorqueForce = theMotor.Extension1.LIN_RatedForce_115V;

                }
                if (voltage == 230)
                {
                    RatedSpeed = theMotor.Extension1.LIN_RatedSpeed_230V;
                    RatedCurrent = theMotor.Extension1.LIN_RatedCurrent_230V;
                    RatedTorqueForce = theMotor.Extension1.LIN_RatedForce_230V;
                }

                if (voltage == 400)
                {
                    RatedSpeed = theMotor.Extension1.LIN_RatedSpeed_400V;
                    RatedCurrent = theMotor.Extension1.LIN_RatedCurrent_400V;
                    RatedTorqueForce = theMotor.Extension1.LIN_RatedForce_400V;
                }

                if (voltage == 480)
                {
                    RatedSpeed = theMotor.Extension1.LIN_RatedSpeed_480V;
                    RatedCurrent = theMotor.Extension1.LIN_RatedCurrent_480V;
                    RatedTorqueForce = theMotor.Extension1.LIN_RatedForce_480V;
                }
            }

            bool invalid = false;
            if (RatedSpeed < 1) invalid = true;
            if (RatedCurrent < 1) invalid = true;
            if (RatedTorqueForce < 1) invalid = true;

            if (invalid)
            {
                UsedMainsVoltage = 0;
            }

            return invalid;
        }

        /// <summary>
        /// Tries datasets in a fixed preference order and leaves the first valid one in the shared
        /// fields. It returns true only for the drive's own voltage or, for 400/480 V drives, the
        /// other high voltage. Example: drive at 230 V, 230 V set empty, 400 V set valid →
        /// UsedMainsVoltage 400, returns false. A voltage of 115 or below uses the 115 V order. Any
        /// other voltage, such as 300, matches no branch and returns false without probing.
        /// </summary>
        private bool Motor_SearchRatedValues(int psdmainsvoltage)
        {
            if (psdmainsvoltage == 480)
            {
                if (!RatedValuesInvalid(480)) return true;
                if (!RatedValuesInvalid(400)) return true;
                if (!RatedValuesInvalid(230)) return false;
                if (!RatedValuesInvalid(115)) return false;
            }

            if (psdmainsvoltage == 400)
            {
                if (!RatedValuesInvalid(400)) return true;
                if (!RatedValuesInvalid(480)) return true;
                if (!RatedValuesInvalid(230)) return false;
                if (!RatedValuesInvalid(115)) return false;
            }

            if (psdmainsvoltage == 230)
            {
                if (!RatedValuesInvalid(230)) return true;
                if (!RatedValuesInvalid(400)) return false;
                if (!RatedValuesInvalid(480)) return false;
                if (!RatedValuesInvalid(115)) return false;
            }

            if (psdmainsvoltage <= 115)
            {
                if (!RatedValuesInvalid(115)) return true;
                if (!RatedValuesInvalid(230)) return false;
                if (!RatedValuesInvalid(400)) return false;
                if (!RatedValuesInvalid(480)) return false;
            }

            return false;
        }

        /// <summary>
        /// Adds rated rows for the best dataset under the current category. UsedMainsVoltage is
        /// reset first, so it stays 0 when the search probes nothing. A voltage below 1 only adds a
        /// yellow hint.
        /// </summary>
        public void Motor_ShowRatedValues()
        {
            UsedMainsVoltage = 0;
            if (PSD_MainsVoltage < 1)
            {
                ADD_YellowHint("Invalid configuration", string.Format("Mains voltage: {0} VAC", PSD_MainsVoltage), "");
                return;
            }

            RP_ValueOK = Motor_SearchRatedValues(PSD_MainsVoltage);

            // Rows are added only if some dataset was valid. The offsets +0, +1 and +2 pick speed,
            // torque/force and current metadata from the same subindices that the edit rows use.
            if (UsedMainsVoltage > 0)
            {
                int offset = Get_SubIndexOffset(UsedMainsVoltage);

                if (theMotor.MotorTypeIsRotative)
                {
                    ADD_PropertyROstr("Rated speed    [rpm]", RatedSpeed.ToString(), 12445, offset + 0);
                    ADD_PropertyROstr("Rated current  [mA]", RatedCurrent.ToString(), 12445, offset + 2);
                    ADD_PropertyROstr("Rated torque   [mA]", RatedTorqueForce.ToString(), 12445, offset + 1);
                }
                if (theMotor.MotorTypeIsLinear)
                {
                    ADD_PropertyROstr("Rated speed    [mm/s]", RatedSpeed.ToString(), 12422, offset + 0);
                    ADD_PropertyROstr("Rated current  [mA]", RatedCurrent.ToString(), 12422, offset + 2);
                    ADD_PropertyROstr("Rated force    [mA]", RatedTorqueForce.ToString(), 12422, offset + 1);

                }

                // A dataset from another voltage is shown with a yellow hint naming the voltage
                // actually used.
                if (!RP_ValueOK)
                {
                    ADD_YellowHint("No valid rated point found", string.Format(" use {0} VAC dataset", UsedMainsVoltage), "");
                }

            }
        }

        /// <summary>
        /// Loads the motor to edit and draws it. For the wizard pages, the manager's linear or
        /// rotative motor is cloned twice: once as the editable copy, forced to the page's family,
        /// and once as the unchanged copy. The newMotor argument does not change the steps shown
        /// here.
        /// </summary>
        private void MOTOR_Edit(bool newMotor)
        {
            this.Clear();

            // Reset so that the null check below shows whether a wizard branch supplied a motor.
            theMotor = null;

            if (MOTOR_IsLinear && theWizId != eMotWizIds.MotorSelected)
            {
                if (theMotManager.LinMotor != null)
                {
                    theMotor = theMotManager.LinMotor.CloneMotor();
                    theMotor.Set_MotorType(eCO_MotorType.LinearPM_sync_AC_Motor);
                    theOldMotor = theMotManager.LinMotor.CloneMotor();
                }
            }

            if (MOTOR_IsRotative && theWizId != eMotWizIds.MotorSelected)
            {
                if (theMotManager.RotMotor != null)
                {
                    theMotor = theMotManager.RotMotor.CloneMotor();
                    theMotor.Set_MotorType(eCO_MotorType.RotativePM_sync_AC_Motor);
                    theOldMotor = theMotManager.RotMotor.CloneMotor();
                }
            }

            // The selected-motor page, or a wizard type without a motor, edits the selected motor.
            // editMotorType is taken from that motor so MOTOR_IsLinear and MOTOR_IsRotative agree
            // with it.
            if (theMotor == null)
            {
                if (theMotManager.SelectedMotor == null)
                {
                    // With no motor anywhere, it shows a yellow error heading and a red empty
                    // category and returns with theMotor still null.
                    this.ADD_Cat(200, "ERROR: Invalid program state");
                    gcatENUM.Property.BackColor = System.Drawing.Color.Yellow;

                    gcatENUM = AppendRootCategory(201, "");
                    gcatENUM.Property.BackColor = System.Drawing.Color.Red;
                    return;
                }

                theMotor = theMotManager.SelectedMotor.CloneMotor();
                editMotorType = theMotor.MotorType;
            }

            MOTOR_EditRefresh();
        }

        #region PropertyGrid Append
        /// <summary>
        /// Makes the new category the target for the following appends.
        /// </summary>
        private void ADD_Cat(int catId, string catName)
        {
            gcatENUM = base.AppendRootCategory(catId, catName);
        }

        /// <summary>
        /// Appends a row with an empty comment: writable here, read-only in ADD_PropRO.
        /// </summary>
        private void ADD_Prop(int propID, string propName, Type valuetype, object initialValue)
        {
            gpropENUM = AppendManagedProperty(gcatENUM, propID, propName, valuetype, initialValue, "", attrRW);
        }

        private void ADD_PropRO(int propID, string propName, Type valuetype, object initialValue)
        {
            gpropENUM = AppendManagedProperty(gcatENUM, propID, propName, valuetype, initialValue, "", attrRO);
        }

        #endregion


        #endregion

        #region VH GUI Functions

        /// <summary>
        /// Maps a changed row back to its motor field by id. Ids below 1000 come from the numeric
        /// append overload and are compared directly; larger ids are index*1000+subindex and go
        /// through Ois in the extension block. The modified flag is set before the cast, so a value
        /// of the wrong boxed type still marks the motor and then throws to OnPropertyChanged. Ids
        /// with no branch, such as 0 or 25602000, change nothing.
        /// </summary>
        private void GUI_Motor_ValueChanged(PropertyChangedEventArgs e)
        {
            int id = e.PropertyEnum.Property.Id;
            object value = e.PropertyEnum.Property.Value.GetValue();
            theMotor.SetModifiedFlag();

            if ((id == 201)) theMotor.Manufacturer = (string)value;
            else if ((id == 202)) theMotor.MotorName = (string)value;
            else if ((id == 203)) theMotor.MotorRemark = (string)value;
            else if ((id == 205)) theMotor.MaxMainVoltage = (int)value;
            else if ((id == 210)) theMotor.RatedCurrent = (uint)value;
            else if ((id == 230)) theMotor.StallCurrent = (int)value;
            else if ((id == 211)) theMotor.PeakCurrent = (int)value;
            else if ((id == 212)) theMotor.PeakCurrentTime = (int)value;
            else if ((id == 214)) theMotor.ThermalTimeConstant = (int)value;
            else if ((id == 220)) theMotor.Resistance = (int)value;
            else if ((id == 221)) theMotor.Inductance = (int)value;
            else if ((id == 250)) theMotor.LinMotorLoad_g = (int)value;
            else if ((id == 251)) theMotor.LinMotorVoltageConstant = (int)value;
            else if ((id == 252)) theMotor.LinPitch = (int)value;
            else if ((id == 253)) theMotor.LinMaxSpeed = (int)value;
            else if ((id == 254)) theMotor.LinRatedSpeed_AtRecV = (int)value;

            else if ((id == 231)) theMotor.RotMotorInertia = (int)value;
            else if ((id == 232)) theMotor.RotMotorVoltageConstant = (int)value;
            else if ((id == 233)) theMotor.NumberOfPoles = (int)value;
            else if ((id == 234)) theMotor.RotMaxMotorSpeed = (int)value;
            else if ((id == 235)) theMotor.RotRatedSpeed = (int)value;

            else if ((id == 301)) theMotor.TempSensorType = (eThermalSensorType)value;
            else if ((id == 302)) theMotor.TemperatureFaultLevel = (int)value;
            else if ((id == 303)) theMotor.TemperatureWarnLevel_set((int)value, false);
            else if ((id == 305)) theMotor.TempSensorDigFeedbackSource = (eDigitalFeedbackSource)value;

            else if ((id == 401)) theMotor.FeedbackType = (eFeedbackType)value;
            else if ((id == 402)) theMotor.Feedback.InvertDirection = (bool)value;
            else if ((id == 403)) theMotor.Feedback.ResNumerator = (int)value;
            else if ((id == 404)) theMotor.Feedback.ResDemoninator = (int)value;
            else if ((id == 405)) theMotor.Feedback.ErrorCompensation = (bool)value;
            else if ((id == 406)) theMotor.Feedback.ZeroIndexTrack = (bool)value;

            else if ((id == 501))
            {
                // When there is no brake object, one of type No_Brake with zero delays is created.
                // When there is one and No_Brake is chosen, both delays are reset to 0 and the
                // type is synced. Either way, the grid is rebuilt so the brake rows match
                // HasBrake().
                theMotor.BrakeType = (eBrakeType)value;
                if (theMotor.Brake == null)
                {
                    theMotor.Brake = new PSD_Ax_MotorBrake(eBrakeType.No_Brake, 0, 0);
                }
                else
                {
                    if (theMotor.BrakeType == eBrakeType.No_Brake)
                    {
                        TheMotor.Brake.Type = theMotor.BrakeType;
                        TheMotor.Brake.OpenTimeDelay = 0;
                        TheMotor.Brake.CloseTimeDelay = 0;
                    }
                    theMotor.Brake.Type = theMotor.BrakeType;
                }

                MOTOR_EditRefresh();
            }

            else if ((id == 502)) theMotor.Brake.OpenTimeDelay = (ushort)value;
            else if ((id == 503)) theMotor.Brake.CloseTimeDelay = (ushort)value;

            else if ((id == 602)) theMotor.CommuInvertDirection = (bool)value;
            else if ((id == 604)) theMotor.CommuAngle = (int)value;
            else if ((id == 605)) theMotor.CommuInvertHallDirection = (bool)value;

            else if (Ois(id, 25605, 0)) TheMotor.HttpMotorCatalogAdress = (string)value;

            else
            {
                // Ids not matched by the branches above are looked up as index/subindex pairs on
                // the extension data.
                PSD_Ax_MotorExt1 ext1 = theMotor.Extension1;

                if (Ois(id, 12418, 0)) ext1.AB_UserSelection = (eUserselection)value;
                else if (Ois(id, 12457, 0)) ext1.Nameplate_Version = (byte)value;
                else if (Ois(id, 12458, 0)) ext1.Nameplate_Revision = (byte)value;
                else if (Ois(id, 12459, 0)) ext1.MotorSeriesTypeModel = (ushort)value;
                else if (Ois(id, 12460, 0)) ext1.ProductionYearWeek = (ushort)value;
                else if (Ois(id, 12461, 0)) ext1.ManufacturerCode = (byte)value;

                else if (Ois(id, 25606, 0)) ext1.MotorCalibrationDate = (string)value;
                else if (Ois(id, 25607, 0)) ext1.MotorServicePeriod = (uint)value;

                else if (Ois(id, 12423, 0)) ext1.Set_LdLqRatio((ushort)value);
                else if (Ois(id, 12453, 0)) ext1.AdditiveMassInertiaVariant = (eAdditiveInertiaMass)value;

                else if (Ois(id, 12491, 1)) ext1.BrakeHoldingTorque = (uint)value;
                else if (Ois(id, 12491, 2)) ext1.BrakeHoldingForce = (uint)value;
                else if (Ois(id, 12492, 0)) ext1.BrakeCurrentDemand = (uint)value;
                else if (Ois(id, 12493, 1)) ext1.BrakeUnitInertia = (uint)value;
                else if (Ois(id, 12493, 2)) ext1.BrakeUnitMass = (uint)value;

                else if (Ois(id, 12435, 0)) ext1.AdditiveRotorInertia1 = (uint)value;
                else if (Ois(id, 12436, 0)) ext1.AdditiveRotorInertia2 = (uint)value;

                else if (Ois(id, 12419, 6)) ext1.AdditiveForcerMass1 = (uint)value;
                else if (Ois(id, 12419, 7)) ext1.AdditiveForcerMass2 = (uint)value;

                else if (Ois(id, 12494, 0)) ext1.ControlDampingFactorEMN = (double)value;
                else if (Ois(id, 12536, 0))
                {
                    theMotor.CommuSource = (eCommutationSource)value;
                }

                else if (Ois(id, 12448, 0)) ext1.FieldWeakening_OptimalTorque = (byte)value;

                else if (Ois(id, 12417, 0))
                {
                    // Stores the checkbox as 1 or 0 (the only encoding the display treats as
                    // present) and rebuilds the grid to show or hide the alternative section.
                    bool exist = (bool)value;
                    if (exist)
                    {
                        ext1.AB_SectionAvailable = 1;
                    }
                    else
                    {
                        ext1.AB_SectionAvailable = 0;
                    }

                    MOTOR_EditRefresh();
                }

                else if (Ois(id, 12450, 1)) ext1.AlphaAngleRated_115V = (sbyte)value;
                else if (Ois(id, 12450, 2)) ext1.AlphaAngleRated_230V = (sbyte)value;
                else if (Ois(id, 12450, 3)) ext1.AlphaAngleRated_400V = (sbyte)value;
                else if (Ois(id, 12450, 4)) ext1.AlphaAngleRated_480V = (sbyte)value;
                else if (Ois(id, 12450, 5)) ext1.AlphaAnglePeak = (sbyte)value;

                else if (Ois(id, 12445, 1)) ext1.ROT_RatedSpeed_115V = (uint)value;
                else if (Ois(id, 12422, 1)) ext1.LIN_RatedSpeed_115V = (uint)value;
                else if (Ois(id, 12445, 2)) ext1.ROT_RatedTorque_115V = (uint)value;
                else if (Ois(id, 12422, 2)) ext1.LIN_RatedForce_115V = (uint)value;
                else if (Ois(id, 12445, 3)) ext1.ROT_RatedCurrent_115V = (uint)value;
                else if (Ois(id, 12422, 3)) ext1.LIN_RatedCurrent_115V = (uint)value;

                else if (Ois(id, 12445, 4)) ext1.ROT_RatedSpeed_230V = (uint)value;
                else if (Ois(id, 12422, 4)) ext1.LIN_RatedSpeed_230V = (uint)value;
                else if (Ois(id, 12445, 5)) ext1.ROT_RatedTorque_230V = (uint)value;
                else if (Ois(id, 12422, 5)) ext1.LIN_RatedForce_230V = (uint)value;
                else if (Ois(id, 12445, 6)) ext1.ROT_RatedCurrent_230V = (uint)value;
                else if (Ois(id, 12422, 6)) ext1.LIN_RatedCurrent_230V = (uint)value;

                else if (Ois(id, 12445, 7)) ext1.ROT_RatedSpeed_400V = (uint)value;
                else if (Ois(id, 12422, 7)) ext1.LIN_RatedSpeed_400V = (uint)value;
                else if (Ois(id, 12445, 8)) ext1.ROT_RatedTorque_400V = (uint)value;
                else if (Ois(id, 12422, 8)) ext1.LIN_RatedForce_400V = (uint)value;
                else if (Ois(id, 12445, 9)) ext1.ROT_RatedCurrent_400V = (uint)value;
                else if (Ois(id, 12422, 9)) ext1.LIN_RatedCurrent_400V = (uint)value;

                else if (Ois(id, 12445, 10)) ext1.ROT_RatedSpeed_480V = (uint)value;
                else if (Ois(id, 12422, 10)) ext1.LIN_RatedSpeed_480V = (uint)value;
                else if (Ois(id, 12445, 11)) ext1.ROT_RatedTorque_480V = (uint)value;
                else if (Ois(id, 12422, 11)) ext1.LIN_RatedForce_480V = (uint)value;
                else if (Ois(id, 12445, 12)) ext1.ROT_RatedCurrent_480V = (uint)value;
                else if (Ois(id, 12422, 12)) ext1.LIN_RatedCurrent_480V = (uint)value;

                else if (Ois(id, 12444, 3)) ext1.SaturationMinimalInductance = (int)value;
                else if (Ois(id, 12444, 4)) ext1.StartSaturation = (int)value;
                else if (Ois(id, 12444, 5)) ext1.EndSaturation = (int)value;

                else if (Ois(id, 12446, 1)) ext1.AB_SectionUsageDescription = (string)value;
                else if (Ois(id, 12446, 2)) ext1.AB_StallCurrent = (uint)value;
                else if (Ois(id, 12446, 4)) ext1.AB_PeakCurrent = (uint)value;
                else if (Ois(id, 12446, 3)) ext1.AB_PeakCurrentTime = (uint)value;
                else if (Ois(id, 12446, 5)) ext1.AB_ThermalTimeConstant = (uint)value;

                else if (Ois(id, 12447, 1)) ext1.AB_ROT_RatedSpeed_115V = (uint)value;
                else if (Ois(id, 12452, 1)) ext1.AB_LIN_RatedSpeed_115V = (uint)value;
                else if (Ois(id, 12447, 2)) ext1.AB_ROT_RatedTorque_115V = (uint)value;
                else if (Ois(id, 12452, 2)) ext1.AB_LIN_RatedForce_115V = (uint)value;
                else if (Ois(id, 12447, 3)) ext1.AB_ROT_RatedCurrent_115V = (uint)value;
                else if (Ois(id, 12452, 3)) ext1.AB_LIN_RatedCurrent_115V = (uint)value;

                else if (Ois(id, 12447, 4)) ext1.AB_ROT_RatedSpeed_230V = (uint)value;
                else if (Ois(id, 12452, 4)) ext1.AB_LIN_RatedSpeed_230V = (uint)value;
                else if (Ois(id, 12447, 5)) ext1.AB_ROT_RatedTorque_230V = (uint)value;
                else if (Ois(id, 12452, 5)) ext1.AB_LIN_RatedForce_230V = (uint)value;
                else if (Ois(id, 12447, 6)) ext1.AB_ROT_RatedCurrent_230V = (uint)value;
                else if (Ois(id, 12452, 6)) ext1.AB_LIN_RatedCurrent_230V = (uint)value;

                else if (Ois(id, 12447, 7)) ext1.AB_ROT_RatedSpeed_400V = (uint)value;
                else if (Ois(id, 12452, 7)) ext1.AB_LIN_RatedSpeed_400V = (uint)value;
                else if (Ois(id, 12447, 8)) ext1.AB_ROT_RatedTorque_400V = (uint)value;
                else if (Ois(id, 12452, 8)) ext1.AB_LIN_RatedForce_400V = (uint)value;
                else if (Ois(id, 12447, 9)) ext1.AB_ROT_RatedCurrent_400V = (uint)value;
                else if (Ois(id, 12452, 9)) ext1.AB_LIN_RatedCurrent_400V = (uint)value;

                else if (Ois(id, 12447, 10)) ext1.AB_ROT_RatedSpeed_480V = (uint)value;
                else if (Ois(id, 12452, 10)) ext1.AB_LIN_RatedSpeed_480V = (uint)value;
                else if (Ois(id, 12447, 11)) ext1.AB_ROT_RatedTorque_480V = (uint)value;
                else if (Ois(id, 12452, 11)) ext1.AB_LIN_RatedForce_480V = (uint)value;
                else if (Ois(id, 12447, 12)) ext1.AB_ROT_RatedCurrent_480V = (uint)value;
                else if (Ois(id, 12452, 12)) ext1.AB_LIN_RatedCurrent_480V = (uint)value;

                else if (Ois(id, 12446, 6)) ext1.AB_SaturationMinimalInductance = (uint)value;
                else if (Ois(id, 12446, 7)) ext1.AB_StartSaturation = (uint)value;
                else if (Ois(id, 12446, 8)) ext1.AB_EndSaturation = (uint)value;

            }

        }

        /// <summary>
        /// Only in new-motor mode does an edit tell the manager to enable motor selection.
        /// </summary>
        private void GUI_EnableAcceptButton()
        {
            if (theMotManager.MODE_EditNewMotor)
            {
                theMotManager.GUI_EnableSelectMotor();
            }
        }

        /// <summary>
        /// True when id equals index*1000+subindex; for example Ois(12445004, 12445, 4) is true.
        /// This must stay in step with CalcID and the id-less append overloads.
        /// </summary>
        private bool Ois(int id, int index, int subindex)
        {
            int sid = index * 1000 + subindex;
            return (id == sid);
        }

        /// <summary>
        /// Same id formula as Ois: CalcID(12422, 10) = 12422010.
        /// </summary>
        private int CalcID(int index, int subindex)
        {
            return index * 1000 + subindex;
        }


        #endregion

        #region Events
        /// <summary>
        /// An exception from the handler, such as a failed unboxing cast, is shown as an "Invalid
        /// value" message naming the row. The base event still fires afterwards.
        /// </summary>
        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            try
            {
                GUI_Motor_ValueChanged(e);
                GUI_EnableAcceptButton();
            }
            catch (Exception x)
            {
                PSD_core.GUI_ShowError(string.Format("{0}: Invalid value", e.PropertyEnum.Property.DisplayName), x.Message);
            }

            base.OnPropertyChanged(e);
        }

        protected override void OnPropertyChanging(PropertyChangingEventArgs e)
        {
            base.OnPropertyChanging(e);

        }
        protected override void OnDisplayedValuesNeeded(DisplayedValuesNeededEventArgs e)
        {
            base.OnDisplayedValuesNeeded(e);
        }

        /// <summary>
        /// Every hyperlink click shows the same message box with the row's name and the action id,
        /// which is noAction here.
        /// </summary>
        protected override void OnHyperLinkPropertyClicked(PropertyHyperLinkClickedEventArgs e)
        {
            eActionIds aid = eActionIds.noAction;

            PSD_core.GUI_ShowError("", string.Format("{0}{1}Function not implemented yet!{1}{2}", e.PropertyEnum.Property.DisplayName, Environment.NewLine, aid.ToString()));

        }

        protected override void OnEndCommitChanges(CommitChangesEventArgs e)
        {
            base.OnEndCommitChanges(e);
        }

        /// <summary>
        /// When the grid reports a validation exception, a message with a blank line and then the
        /// row's name is shown before the base handling runs.
        /// </summary>
        protected override void OnValueValidation(ValueValidationEventArgs e)
        {
            if (e.Exception != null)
            {
                PSD_core.GUI_ShowError("Value Validation", string.Format("{1}{0}{0}{2}{0}", Environment.NewLine, "Input value not valid !", e.PropertyEnum.Property.DisplayName));
            }
            base.OnValueValidation(e);
        }

        #endregion
        #region GUI: Hint and exception helper functions

        /// <summary>
        /// Adds a yellow read-only hint row with id 0 under the current category. Any exception
        /// while appending is swallowed, so a failed hint never breaks the page.
        /// </summary>
        void ADD_YellowHint(string name, string value, string remark)
        {
            try
            {
                gpropENUM = AppendManagedProperty(gcatENUM, 0, name, typeof(string), value, remark, attrRO);
                gpropENUM.Property.BackColor = System.Drawing.Color.Yellow;
            }
            catch { }
        }


        #endregion

        #region append properties

        /// <summary>
        /// Read-only integer row with id index*1000+subindex. If the append fails, a string row
        /// with the exception message is added under the same id, and metadata is still applied to
        /// whichever row was added.
        /// </summary>
        private void ADD_PropertyROint(string propName, int initValue, int idx, int sidx)
        {
            int id = CalcID(idx, sidx);

            try
            {
                gpropENUM = AppendManagedProperty(gcatENUM, id,
                propName, typeof(int), initValue, "", attrRO);
            }
            catch (Exception x)
            {
                string remark = string.Format("ERR AddPropertyROint:  {0} -> {1}", propName, x.Message);

                gpropENUM = AppendManagedProperty(gcatENUM, id,
                    propName, typeof(string), x.Message, remark, attrRO);

            }
            ADD_ParMetaFile(idx, sidx);
        }

        private void ADD_PropertyROstr(string propName, string initValue, int idx, int sidx)
        {
            int id = CalcID(idx, sidx);

            try
            {
                gpropENUM = AppendManagedProperty(gcatENUM, id,
                propName, typeof(string), initValue, "", attrRO);

            }
            catch (Exception x)
            {
                string remark = string.Format("ERR AddPropertyROstr:  {0} -> {1}", propName, x.Message);

                gpropENUM = AppendManagedProperty(gcatENUM, id,
                    propName, typeof(string), x.Message, remark, attrRO);

            }
            ADD_ParMetaFile(idx, sidx);
        }

        /// <summary>
        /// On failure, adds an orange-red "ERR creating" row with the exception message as its
        /// comment. This overload loads no metadata.
        /// </summary>
        private void ADD_PropertyRO(int id, string propName, string initValue)
        {
            try
            {
            gpropENUM = AppendManagedProperty(gcatENUM, id,
                propName, typeof(string), initValue, "", attrRO);

            }
            catch (Exception x)
            {
                gpropENUM = AppendManagedProperty(gcatENUM, id,
                    string.Format("ERR creating: {0}", propName),
                    typeof(string), "", x.Message, attrRO);
                gpropENUM.Property.BackColor = Color.OrangeRed;

            }
        }

        /// <summary>
        /// Like the string version, but the value type is chosen by the caller and metadata comes
        /// from the given help file path.
        /// </summary>
        private void ADD_PropertyRO(int id, string propName, System.Type valueType, object initValue, string helpfile)
        {
            try
            {
                gpropENUM = AppendManagedProperty(gcatENUM, id,
                    propName, valueType, initValue, "", attrRO);
            }
            catch (Exception x)
            {
                gpropENUM = AppendManagedProperty(gcatENUM, id,
                    string.Format("ERR creating: {0}", propName),
                    typeof(string), "", x.Message, attrRO);
                gpropENUM.Property.BackColor = Color.OrangeRed;

            }
            ADD_ParMeta(helpfile);
        }

        /// <summary>
        /// The row id is the action enum's value, and the same id gives the help file path that is
        /// used both as the link target and for the metadata. If the append fails, the error row is
        /// added and no metadata is loaded.
        /// </summary>
        private void ADD_HLProperty(eActionIds aId, string propName)
        {
            int id = (int)aId;
            string filePath = PSD_core.Hlp.REM_CfgFilePath(id);
            try
            {
                gpropENUM = AppendHyperLinkProperty(gcatENUM, id, propName, filePath);
            }
            catch (Exception x)
            {
                gpropENUM = AppendManagedProperty(gcatENUM, id,
                    string.Format("ERR creating: {0}", propName),
                    typeof(string), "", x.Message, attrRO);
                gpropENUM.Property.BackColor = Color.OrangeRed;
                return;
            }

            ADD_ParMeta(filePath);
        }


        /// <summary>
        /// Starts a new category and moves the cursor to it. The category id passed to the grid is
        /// always 100.
        /// </summary>
        private void ADD_RootCategory(int id, string catName)
        {
            gcatENUM = base.AppendRootCategory(100, catName);
        }

        /// <summary>
        /// Compares the family chosen for editing, not the motor's own type, so it reflects the
        /// page or the selected motor as set by the INIT_ methods or MOTOR_Edit.
        /// </summary>
        public bool MOTOR_IsLinear
        {
            get
            {

                return editMotorType == eCO_MotorType.LinearPM_sync_AC_Motor ? true : false;

            }
        }

        public bool MOTOR_IsRotative
        {
            get
            {

                return editMotorType == eCO_MotorType.RotativePM_sync_AC_Motor ? true : false;

            }
        }

        /// <summary>
        /// Editable row with id idx*1000+sidx, matched by Ois in the change handler. If the append
        /// fails, an orange-red read-only error row is added and the method returns before
        /// metadata, so the error text is not overwritten.
        /// </summary>
        private void ADD_PropertyAxisOBJ(string propName, Type valueType, object initValue, int idx, int sidx)
        {
            int id = idx * 1000 + sidx;

            try
            {
                gpropENUM = AppendManagedProperty(gcatENUM, id,
                        propName, valueType, initValue, "", attrRW);
            }
            catch (Exception x)
            {
                gpropENUM = AppendManagedProperty(gcatENUM, id,
                    string.Format("ERR creating: {0}", propName),
                    typeof(string), "", x.Message, attrRO);
                gpropENUM.Property.BackColor = Color.OrangeRed;
                return;
            }
            ADD_ParMeta(idx, sidx);
        }

        /// <summary>
        /// The id is passed explicitly, so the handler's direct numeric branches apply; idx and
        /// sidx only choose the metadata.
        /// </summary>
        private void ADD_PropertyAxisOBJ(int id, string propName, Type valueType, object initValue, int idx, int sidx)
        {
            try
            {
                gpropENUM = AppendManagedProperty(gcatENUM, id,
                        propName, valueType, initValue, "", attrRW);
            }
            catch (Exception x)
            {
                gpropENUM = AppendManagedProperty(gcatENUM, id,
                    string.Format("ERR creating: {0}", propName),
                    typeof(string), "", x.Message, attrRO);
                gpropENUM.Property.BackColor = Color.OrangeRed;
                return;
            }
            ADD_ParMeta(idx, sidx);
        }

        /// <summary>
        /// Like the first overload, but the caller picks the read-only or writable attribute. The
        /// error row is always read-only.
        /// </summary>
        private void ADD_PropertyAxisOBJ(string propName, Type valueType, object initValue, int idx, int sidx, System.Attribute theAttr)
        {
            int id = idx * 1000 + sidx;

            try
            {
                gpropENUM = AppendManagedProperty(gcatENUM, id,
                        propName, valueType, initValue, "", theAttr);
            }
            catch (Exception x)
            {
                gpropENUM = AppendManagedProperty(gcatENUM, id,
                    string.Format("ERR creating: {0}", propName),
                    typeof(string), "", x.Message, attrRO);
                gpropENUM.Property.BackColor = Color.OrangeRed;
                return;
            }
            ADD_ParMeta(idx, sidx);
        }

        /// <summary>
        /// The help file path comes from idoffset+id (for example id 5, offset 100 → the path for
        /// 105), while the row itself keeps the plain id.
        /// </summary>
        private void ADD_PropertyCFG(int id, string propName, Type valueType, object initValue, int idoffset)
        {
            int tid = idoffset + id;
            try
            {
                gpropENUM = AppendManagedProperty(gcatENUM, id,
                        propName, valueType, initValue, "", attrRW);
            }
            catch (Exception x)
            {
                gpropENUM = AppendManagedProperty(gcatENUM, id,
                    string.Format("ERR creating: {0}", propName),
                    typeof(string), "", x.Message, attrRO);
                gpropENUM.Property.BackColor = Color.OrangeRed;
                return;
            }
            ADD_ParMeta(PSD_core.Hlp.REM_CfgFilePath(tid));
        }

        /// <summary>
        /// A null or empty path adds nothing. For a valid description file, the row gets its
        /// comment, keeps the metadata object in Tag for the range checks, and has its name rebuilt
        /// with the unit.
        /// </summary>
        private void ADD_ParMeta(string filepath)
        {
            if (string.IsNullOrEmpty(filepath)) return;

            PSD_OBJ_Metadata newMeta = new PSD_OBJ_Metadata(filepath, devPHDevMode);

            if (newMeta.DescriptionFileIsValid)
            {
                gpropENUM.Property.Comment = newMeta.comment;
                gpropENUM.Property.Tag = newMeta;
                gpropENUM.Property.DisplayName = newMeta.Name_Unit(gpropENUM.Property.DisplayName);
            }
            else
            {
                gpropENUM.Property.Comment = string.Format("Description file not found: {0}", filepath);
            }

        }

        /// <summary>
        /// Always looks up with the third argument true. If no description is found, a comment
        /// naming the missing path is set only when idx is above 1, so rows with index 0 (such as
        /// remark and kx) stay without one.
        /// </summary>
        private void ADD_ParMeta(int idx, int sidx)
        {
            PSD_OBJ_Metadata newMeta = new PSD_OBJ_Metadata(idx, sidx, true);

            if (newMeta.DescriptionFileIsValid)
            {
                gpropENUM.Property.Comment = newMeta.comment;
                gpropENUM.Property.Tag = newMeta;
                gpropENUM.Property.DisplayName = newMeta.Name_Unit(gpropENUM.Property.DisplayName);
            }
            else
            {
                if (idx > 1)
                {
                    gpropENUM.Property.Comment = string.Format("No description found for {0}", newMeta.FilePath);
                }
            }
        }

        /// <summary>
        /// Even without a description file, the display name is passed through Name_Unit. The
        /// missing path is shown only in developer mode.
        /// </summary>
        private void ADD_ParMetaFile(int idx, int sidx)
        {
            PSD_OBJ_Metadata newMeta = new PSD_OBJ_Metadata(idx, sidx, devPHDevMode);

            if (newMeta.DescriptionFileIsValid)
            {
                gpropENUM.Property.Comment = newMeta.comment;
                gpropENUM.Property.Tag = newMeta;
                gpropENUM.Property.DisplayName = newMeta.Name_Unit(gpropENUM.Property.DisplayName);
            }
            else
            {
                if (devPHDevMode)
                {
                    gpropENUM.Property.Comment = newMeta.FilePath + " not found !!";
                }

                gpropENUM.Property.DisplayName = newMeta.Name_Unit(gpropENUM.Property.DisplayName);
            }
        }
        #endregion

        #region parameter value validation

        /// <summary>
        /// Range check that uses the Min/Max strings of the metadata stored in Tag. The new value
        /// must be a boxed byte or the cast throws. Without metadata, or if Min or Max cannot be
        /// parsed, the value is accepted. Outside the range, an error is shown, the row is set back
        /// to defvalue and defvalue is returned. Example: range 0..100 and value 150 give sgn 1,
        /// which resets the row.
        /// </summary>
        private byte PAR_RangeByte(Property theProperty, object theNewValue, byte defvalue)
        {
            PSD_OBJ_Metadata meta = null;

            byte value = (byte)theNewValue;

            if (theProperty.Tag == null) return value;

            byte min = 0;
            byte max = 0;
            try
            {
                meta = (PSD_OBJ_Metadata)theProperty.Tag;
                min = byte.Parse(meta.Min);
                max = byte.Parse(meta.Max);
            }
            catch
            {
                return value;
            }

            int sgn = 0;
            if (min > value) sgn = -1;
            if (max < value) sgn = 1;

            if (sgn != 0)
            {
                PSD_core.GUI_ShowError(string.Format("Value range Validation"), string.Format("{5}{0}{0}valid range: {1} .. {2}{0}your value: {3}{0}use old value {4}", Environment.NewLine, min, max, theNewValue, defvalue, meta.Name));
                theProperty.Value.SetValue(defvalue);
                return defvalue;
            }

            return value;
        }

        /// <summary>
        /// Same flow as the byte check for int. Parsed bounds are inclusive, so with Min "-10" and
        /// Max "10" a value of -10 passes and -11 is reset to defvalue.
        /// </summary>
        private int PAR_RangeInt(Property theProperty, object theNewValue, int defvalue)
        {
            PSD_OBJ_Metadata meta = null;

            int value = (int)theNewValue;

            if (theProperty.Tag == null) return value;

            int min = 0;
            int max = 0;
            try
            {
                meta = (PSD_OBJ_Metadata)theProperty.Tag;
                min = int.Parse(meta.Min);
                max = int.Parse(meta.Max);
            }
            catch
            {
                return value;
            }

            int sgn = 0;
            if (min > value) sgn = -1;
            if (max < value) sgn = 1;

            if (sgn != 0)
            {
                PSD_core.GUI_ShowError(string.Format("Value range Validation"), string.Format("{5}{0}{0}valid range: {1} .. {2}{0}your value: {3}{0}use old value {4}", Environment.NewLine, min, max, theNewValue, defvalue, meta.Name));
                theProperty.Value.SetValue(defvalue);
                return defvalue;
            }

            return value;
        }


        /// <summary>
        /// Unsigned version: Min and Max must parse as uint, so a negative bound string makes Parse
        /// throw and the value is accepted unchecked.
        /// </summary>
        private uint PAR_RangeUint(Property theProperty, object theNewValue, uint defvalue)
        {
            PSD_OBJ_Metadata meta = null;

            uint value = (uint)theNewValue;

            if (theProperty.Tag == null) return value;

            uint min = 0;
            uint max = 0;
            try
            {
                meta = (PSD_OBJ_Metadata)theProperty.Tag;
                min = uint.Parse(meta.Min);
                max = uint.Parse(meta.Max);
            }
            catch
            {
                return value;
            }

            int sgn = 0;
            if (min > value) sgn = -1;
            if (max < value) sgn = 1;

            if (sgn != 0)
            {
                PSD_core.GUI_ShowError(string.Format("Value range Validation"), string.Format("{5}{0}{0}valid range: {1} .. {2}{0}your value: {3}{0}use old value {4}", Environment.NewLine, min, max, theNewValue, defvalue, meta.Name));
                theProperty.Value.SetValue(defvalue);
                return defvalue;
            }

            return value;
        }

        /// <summary>
        /// ushort version of the same check; bounds above 65535 fail to parse, and the value is
        /// then accepted unchecked.
        /// </summary>
        private ushort PAR_RangeUInt16(Property theProperty, object theNewValue, ushort defvalue)
        {
            PSD_OBJ_Metadata meta = null;

            ushort value = (ushort)theNewValue;

            if (theProperty.Tag == null) return value;

            ushort min = 0;
            ushort max = 0;
            try
            {
                meta = (PSD_OBJ_Metadata)theProperty.Tag;
                min = ushort.Parse(meta.Min);
                max = ushort.Parse(meta.Max);
            }
            catch
            {
                return value;
            }

            int sgn = 0;
            if (min > value) sgn = -1;
            if (max < value) sgn = 1;

            if (sgn != 0)
            {
                PSD_core.GUI_ShowError(string.Format("Value range Validation"), string.Format("{5}{0}{0}valid range: {1} .. {2}{0}your value: {3}{0}use old value {4}", Environment.NewLine, min, max, theNewValue, defvalue, meta.Name));
                theProperty.Value.SetValue(defvalue);
                return defvalue;
            }

            return value;
        }


        /// <summary>
        /// Int16 version. Comparisons promote to int, so a parsed range such as -100..100 rejects
        /// 200 and returns defvalue after the message.
        /// </summary>
        private Int16 PAR_RangeInt16(Property theProperty, object theNewValue, Int16 defvalue)
        {
            PSD_OBJ_Metadata meta = null;

            Int16 value = (Int16)theNewValue;

            if (theProperty.Tag == null) return value;

            Int16 min = 0;
            Int16 max = 0;
            try
            {
                meta = (PSD_OBJ_Metadata)theProperty.Tag;
                min = Int16.Parse(meta.Min);
                max = Int16.Parse(meta.Max);
            }
            catch
            {
                return value;
            }

            int sgn = 0;
            if (min > value) sgn = -1;
            if (max < value) sgn = 1;

            if (sgn != 0)
            {
                PSD_core.GUI_ShowError(string.Format("Value range Validation"), string.Format("{5}{0}{0}valid range: {1} .. {2}{0}your value: {3}{0}use old value {4}", Environment.NewLine, min, max, theNewValue, defvalue, meta.Name));
                theProperty.Value.SetValue(defvalue);
                return defvalue;
            }

            return value;
        }

        #endregion
    }
}
