/*
 * Fills a VisualHint SmartPropertyGrid with the motor, actuator and gear pages, and runs the motor
 * import, motor export and ramp reset actions. MOTOR_ShowInformation drives the motor page. After
 * the mains voltage and feedback checks it adds the selection actions, then calls
 * MOTOR_AdvancedOptions, MOTOR_ShowReferencePoint and MOTOR_ShowInformation2, so their rows land
 * in that order, mixed with the rows added in between. Device and axis data are read through the
 * shared _metadata object. gcatENUM and gpropENUM hold the most recently appended category and
 * property, and code adjusts them directly after an append. Import and export both end with
 * MOTOR_ShowInformation(false), so the page is rebuilt from the axis data after either dialog
 * closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DorveRel.Properties;
using VisualHint.SmartPropertyGrid;


// ReSharper disable CheckNamespace
// ReSharper disable UnusedParameter.Local
namespace DorveRel
{
    internal partial class PSDgui_CfgGrid : VisualHint.SmartPropertyGrid.PropertyGrid
    {
        #region motor selection
        /// <summary>
        /// Builds the motor page. With showSelectionsonly set, the page is not cleared and output
        /// stops after the selection actions and the motor image. Otherwise the page is rebuilt
        /// from scratch and first checks that mains voltage and feedback type are selected.
        /// </summary>
        private void MOTOR_ShowInformation(bool showSelectionsonly) {
            if (!showSelectionsonly)
            {
                // The feedback image is set only on a full rebuild. When the motor has valid data,
                // a motor image loaded further down can replace it.
                GUI_SetImage( Resources.MotorFeedback);
                // Clear runs only on a full rebuild. In selection-only mode the rows below are
                // appended to whatever the grid already holds.
                Clear();
                // Nothing is shown until a mains voltage exists, because later values such as the
                // reference point depend on it.
                if (PSDgui_PleaseSelectMainsVoltageFirst()) return;
                if (PSDgui_PleaseSelectFeedbackType())
                {
                    // Only axis 1 is offered the repository action while the feedback type is
                    // still missing.
                    if (_metadata.GetAxis.MetaData.AxisNo==1)
                        {
                            // On other axes no action is added, so the page keeps only what the
                            // feedback check itself put there.
                            ADD_ACTION_Property(eActionIds.Select_MotorFromRepository, "Select Seldelio motor and feedback");
                        }
                       
                    // This return also skips every motor action below, including import and the
                    // customer motor entry.
                    return;
                }
            }
            // ax_Device is used in this method only for its FBA_is_DSL flag.
            PSD_Device ax_Device = _metadata.GetDevice;
            // The category keys passed to ADD_RootCategory are not unique in this file. For
            // example, 200 is used for both motor information categories and 600 for the choke,
            // commutation and brake categories.
            ADD_RootCategory(100, "Motor selection actions");
            // Type plate upload is offered only when the device has this feedback.
            if (ax_Device.FBA_is_DSL) //! download of type plate only possible via FBA_DSL
            {
                ADD_ACTION_Property(eActionIds.UL_MotorNamePlate,"Upload from motor type plate");
            }
            // Once the checks above pass, this action is added in every mode, selection-only
            // included.
            ADD_ACTION_Property(eActionIds.Select_MotorFromRepository, "Load Seldelio motor");
            // The customer motor action depends only on PathExists of PSD_core.TheCustomerMotors,
            // not on the current motor.
            if (PSD_core.TheCustomerMotors.PathExists)
                {
                    ADD_ACTION_Property(eActionIds.Select_CustomerMotor,"Load Customer motor");
                }
                // Import is offered whether or not the current motor has valid data.
                ADD_ACTION_Property(eActionIds.Import_MotorFromFile,"Import motor from file");
                // ax_Motor is read once. Its properties are read again for each row, so every row
                // reflects the motor's state while the page is built.
                PSD_Ax_Motor ax_Motor = _metadata.GetAxis.Motor;
                // This is called for its return value and is also called before the grid entries
                // it gates, so whatever it adds appears above the following actions.
                bool motorHasValidData = MOTOR_AdvancedOptions();
                // A motor without valid data gets no export, edit, image or details, only the
                // actions above.
                if (!ax_Motor.Motor_has_valid_Data)
                {
                    // Both branches add "Create new motor" under the same condition. With valid
                    // data it follows the export and edit actions; without valid data it is the
                    // last action.
                    if (motorHasValidData)
                    {
                        ADD_ACTION_Property(eActionIds.Edit_NewMotor,"Create new motor");
                    }
                }
                else
                {
                    ADD_ACTION_Property(eActionIds.Export_MotorToFile, "Export motor to file");
                    ADD_ACTION_Property(eActionIds.Edit_ExistingMotor, "Edit motor");
                    if (motorHasValidData)
                    {
                        ADD_ACTION_Property(eActionIds.Edit_NewMotor,"Create new motor");
                    }
                    // The image path comes from PSD_core.BMP_GetMotorBmpPath for this motor. The
                    // image is loaded before the selection-only return, so both modes show it.
                    GUI_LoadImagefromPath( PSD_core.BMP_GetMotorBmpPath(ax_Motor));
                    // Returning here keeps the selection-only view limited to actions and the
                    // image.
                    if (showSelectionsonly) return;
                    // Everything from here on is built only on a full rebuild of a motor with
                    // valid data.
                    ADD_RootCategory(700, "Operation Point");
                    // An AB_SectionAvailable value of 0 gives a fixed read-only note. Any other
                    // value gives a row bound to IX_NominalValuesBasis that shows the current
                    // selection text.
                    if (ax_Motor.Extension1.AB_SectionAvailable == 0)
                    {
                        ADD_PropertyRO(700, "", typeof (string), "only nominal operation point !", 0x3082);
                    }
                    else
                    {
                        ADD_PropertyAxisOBJ((int)eCFG_AxisMotorIDs.IX_NominalValuesBasis, "user selection", typeof (string), ax_Motor.Extension1.AB_UserSelectionStr(), 0x3082);
                    }
                    // The reference point category is added right after the operation point rows,
                    // before the inertia or mass variant category.
                    MOTOR_ShowReferencePoint(ax_Motor);
                    // The "??" text stays as the category title when the motor type is neither
                    // rotative nor linear.
                    string catText = "??";
                    // The two type flags are tested separately, so if a motor reports both, the
                    // linear title set second wins.
                    if (ax_Motor.MotorTypeIsRotative)
                    {
                        catText = "Increased inertia motor variant";
                    }
                    if (ax_Motor.MotorTypeIsLinear)
                    {
                        catText = "Increased mass motor variant";
                    }
                    // Key 730 is passed with the title chosen above, so the same category reads
                    // "Increased inertia motor variant" for rotative motors and "Increased mass
                    // motor variant" for linear ones.
                    ADD_RootCategory(730, catText);
                    // The three variant checks below read the stored AdditiveMassInertiaVariant. A
                    // value other than Standard, Medium or High adds no row after this one.
                    ADD_PropertyAxisOBJ((int)eCFG_AxisMotorIDs.SI_AdditiveMassInertiaVariant, "active", typeof (eAdditiveInertiaMass), ax_Motor.Extension1.AdditiveMassInertiaVariant, 0x30A5);
                    // Each inertia or mass variant shows only its own value. Standard shows a
                    // placeholder row instead.
                    if (ax_Motor.Extension1.AdditiveMassInertiaVariant == eAdditiveInertiaMass.Standard)
                    {
                        // For a rotative motor this row reads "No Increased inertia motor variant"
                        // with the value "--".
                        ADD_Property(0, ("No " + catText), typeof (string), "--");
                    }
                    // Medium shows the first stored value, AdditiveRotorInertia1 or
                    // AdditiveForcerMass1. High shows the second, so each variant pairs with its
                    // own field.
                    if (ax_Motor.Extension1.AdditiveMassInertiaVariant == eAdditiveInertiaMass.Medium)
                    {
                        if (ax_Motor.MotorTypeIsRotative)
                        {
                            ADD_PropertyAxisOBJRO(0, "Increased inertia [kgmm²]", typeof (uint), ax_Motor.Extension1.AdditiveRotorInertia1, 12435);
                        }
                        if (ax_Motor.MotorTypeIsLinear)
                        {
                            ADD_PropertyAxisOBJRO(0, "Increased mass 1 [g]", typeof (uint), ax_Motor.Extension1.AdditiveForcerMass1, 0x3083, 6);
                        }
                    }
                    if (ax_Motor.Extension1.AdditiveMassInertiaVariant == eAdditiveInertiaMass.High)
                    {
                        if (ax_Motor.MotorTypeIsRotative)
                        {
                            ADD_PropertyAxisOBJRO(0, "Increased inertia [kgmm²]", typeof (uint), ax_Motor.Extension1.AdditiveRotorInertia2, 12436);
                        }
                        if (ax_Motor.MotorTypeIsLinear)
                        {
                            ADD_PropertyAxisOBJRO(0, "Increased mass 2 [g]", typeof (uint), ax_Motor.Extension1.AdditiveForcerMass2, 0x3083, 7);
                        }
                    }
                    // The title embeds TempSensorType.ToString(). It is added even when
                    // HasTempSensor is false, so the category then names the type but has no rows.
                    ADD_RootCategory(300,string.Format("Temperature sensor: {0}",ax_Motor.TempSensorType.ToString() ) );
                    if (ax_Motor.HasTempSensor())
                    {
                        // The fault level row is read-only. The warning level row beside it is
                        // added through the axis-object helper with the TEMP_AWL ID.
                        ADD_PropertyRO(302, "Fault   level [Ohm]", typeof (int), ax_Motor.TemperatureFaultLevel, 0x30C1);
                        ADD_PropertyAxisOBJ((int)eCFG_AxisMotorIDs.TEMP_AWL__TemperatureWarnLevel, "Warning level [Ohm]", typeof (int), ax_Motor.TemperatureWarnLevel, 0x30C2);
                        // The warning reaction row is added only when a sensor exists, together
                        // with the level rows.
                        ADD_AxisWarningReaction(29057, " Motor temperatur warning");
                        // An empty or null hint means no warning temperature is added.
                        string hint = ax_Motor.TEMP_CalcWarningTemperature();
                        if (!String.IsNullOrEmpty(hint))
                        {
                          ADD_YellowPropertyHint(1000303,"", hint);
                        }
                       
                    }
                    // The choke category and its action are added for every motor with valid data.
                    // Name, inductance and resistance follow only when NoMotorChoke is false.
                    ADD_RootCategory(600, "Motor choke");
                    ADD_ACTION_Property(eActionIds.PSD_Motor_Choke,  "Select or define Motor Choke");
                    if (!ax_Motor.Choke.NoMotorChoke)
                    {
                        ADD_PropertyRO(601, "Name", typeof (string), ax_Motor.Choke.Name);
                        ADD_PropertyRO(602, "Inductance [uH]", typeof (uint), ax_Motor.Choke.Inductance, 0x30A6, 1);
                        ADD_PropertyRO(603, "Resistance [mOhm]", typeof (uint), ax_Motor.Choke.Resistance, 0x30A6, 0x02);
                    }
                    ADD_RootCategory(200, "Motor information");
                    ADD_PropertyRO(202, "Motor name", typeof (string), ax_Motor.MotorName, 0x3084);
                    ADD_PropertyRO(204, "Motor type", typeof (eCO_MotorType), ax_Motor.MotorType, 0x6402, 0x00);
                    // A MaxMainVoltage of zero or below hides this row, so unset values show
                    // nothing rather than 0.
                    if (ax_Motor.MaxMainVoltage > 0)
                    {
                        ADD_PropertyRO(205, "Max, main voltage [V]", typeof (int), ax_Motor.MaxMainVoltage, 0x308D, 0x00);
                    }
                    // MOTOR_ShowInformation2 appends its inertia, speed and current rows under
                    // "Motor information", before the advanced category below.
                    MOTOR_ShowInformation2(ax_Motor);
                    // The advanced branch shows the full data set. The other branch shows only the
                    // feedback type and brake data.
                    if (motorHasValidData)
                    {
                        // This category reuses key 200 from "Motor information" above.
                        ADD_RootCategory(200, "Advanced motor information");
                        ADD_PropertyRO(220, "Resistance [mOhm]", typeof (int), ax_Motor.Resistance, 0x3088, 0x00);
                        ADD_PropertyRO(221, "Inductance [uH]", typeof (int), ax_Motor.Inductance, 0x3089, 0);
                        // A rotative motor adds poles and voltage constant, and a linear one adds
                        // back EMF constant and pitch. A motor with neither flag shows only
                        // resistance and inductance here.
                        if (ax_Motor.MotorTypeIsRotative)
                        {
                            ADD_PropertyRO(231, "Number of poles", typeof (int), ax_Motor.NumberOfPoles, 0x308E, 0);
                            ADD_PropertyRO(206, "Voltage constant", typeof (int), ax_Motor.RotMotorVoltageConstant, 0x3090, 0x00);
                        }
                        if (ax_Motor.MotorTypeIsLinear)
                        {
                            ADD_PropertyRO(251, "Voltage constant (Back EMF) [V/(m/s)]", typeof (int), ax_Motor.LinMotorVoltageConstant, 0x3083, 0x02);
                            ADD_PropertyRO(252, "Pitch  [um]", typeof (int), ax_Motor.LinPitch, 0x3083, 0x01);
                        }
                        // In the advanced branch, brake data uses key 500. The other branch puts
                        // the same brake rows under key 600.
                        ADD_RootCategory(500, "Motor brake data");
                        ADD_PropertyRO(501, "Motor brake type", typeof (eBrakeType), ax_Motor.BrakeType, 0x30C8, 0x00);
                        // The delays are shown only for motors with a brake.
                        if (_metadata.GetAxis.Motor.BrakeType != eBrakeType.No_Brake)
                        {
                            ADD_PropertyRO(502, "Open time delay", typeof (ushort), ax_Motor.Brake.OpenTimeDelay, 0x30C9, 0x00);
                            ADD_PropertyRO(503, "Close time delay", typeof (ushort), ax_Motor.Brake.CloseTimeDelay, 0x30CA, 0x00);
                        }
                        // Commutation reuses key 600, already used by "Motor choke" above.
                        ADD_RootCategory(600, "Commutation");
                        ADD_PropertyRO(601, "Invert direction", typeof (bool), ax_Motor.CommuInvertDirection, 0x30F9);
                        ADD_PropertyRO(602, "Source", typeof (eCommutationSource), ax_Motor.CommuSource, 0x30F8);
                        ADD_PropertyRO(603, "Commutation angle", typeof (int), ax_Motor.CommuAngle, 0x30FA);
                        // The full feedback block shows type, direction, both resolution parts,
                        // error compensation and index zeroing.
                        ADD_RootCategory(400, "Feedback data");
                        ADD_PropertyRO(401, "Feedback type", typeof (string), ax_Motor.Feedback_Type_Name, 0x30D0);
                        ADD_PropertyRO(402, "Invert feedback sensor direction", typeof (bool), ax_Motor.Feedback.InvertDirection, 0x30D1);
                        ADD_PropertyRO(403, "Numerator encoder resolution", typeof (int), ax_Motor.Feedback.ResNumerator, 0x608F, 1);
                        ADD_PropertyRO(404, "Denominator encoder resolution", typeof (int), ax_Motor.Feedback.ResDemoninator, 0x608F, 2);
                        ADD_PropertyRO(405, "Feedback error compensation", typeof (bool), ax_Motor.Feedback.ErrorCompensation, 0x30D8);
                        ADD_PropertyRO(406, "Feedback zero by index track", typeof (bool), ax_Motor.Feedback.ZeroIndexTrack, 0x30D6);
                    }
                    else
                    {
                        // This branch shows the same feedback type and brake rows as the advanced
                        // branch, without commutation, resistance or inductance.
                        ADD_RootCategory(400, "Feedback data");
                        ADD_PropertyRO(401, "Feedback type", typeof (string), ax_Motor.Feedback_Type_Name, 0x30D0);
                        ADD_RootCategory(600, "Motor brake");
                        ADD_PropertyRO(501, "Motor brake type", typeof (eBrakeType), ax_Motor.BrakeType, 0x30C8, 0x00);
                        if (_metadata.GetAxis.Motor.BrakeType != eBrakeType.No_Brake)
                        {
                            ADD_PropertyRO(502, "Open time delay", typeof (ushort), ax_Motor.Brake.OpenTimeDelay, 0x30C9, 0x00);
                            ADD_PropertyRO(503, "Close time delay", typeof (ushort), ax_Motor.Brake.CloseTimeDelay, 0x30CA, 0x00);
                        }
                    }
                }
            
        }

        /// <summary>
        /// Shows inertia or mass data and the data of the operation point the user selected. The
        /// nominal point reads the base motor values and the alternative point reads the AB_
        /// values. Any other selection shows no current data.
        /// </summary>
        private void MOTOR_ShowInformation2(PSD_Ax_Motor mot) {
            // The type flags are tested independently, so a motor with both flags set gets both
            // the rotative and the linear rows.
            if (mot.MotorTypeIsRotative)
            {
                ADD_PropertyRO(208, "Motor inertia [kgmm²]", typeof (int), mot.RotMotorInertia, 0x3092, 0x00);
                ADD_PropertyRO(209, "Max. speed [rev/min]", typeof (int), mot.RotMaxMotorSpeed, 0x6080);
            }
            if (mot.MotorTypeIsLinear)
            {
                ADD_PropertyRO(252, "Motor load [g]", typeof (int), mot.LinMotorLoad_g, 0x3083, 0x03);
                ADD_PropertyRO(253, "Maximum speed [mm/s]", typeof (int), mot.LinMaxSpeed, 0x3083, 0x05);
            }
            // Only Nominal_0 and Alternative_1 are handled. Any other AB_UserSelection value adds
            // no current, saturation or rated rows.
            if (mot.Extension1.AB_UserSelection == eUserselection.Nominal_0)
            {
                ADD_PropertyRO(230, "Stall current [mA]", typeof (int), mot.StallCurrent, 0x308A, 0x00);
                ADD_PropertyRO(211, "Peak current [mA]", typeof (int), mot.PeakCurrent, 0x309A, 0x00);
                ADD_PropertyRO(212, "Peak current time [ms]", typeof (int), mot.PeakCurrentTime, 0x308C, 0x00);
                // The label comes from kx_text. The value is formatted with "F3", so 1.23456 shows
                // as "1.235", using the current culture's decimal separator.
                ADD_PropertyRO(213, mot.kx_text, typeof (string), mot.kx.ToString("F3"), 0);
                ADD_PropertyRO(214, "Thermal time constant [s]", typeof (int), mot.ThermalTimeConstant, 0x309B, 0x00);
                // Even on the nominal point, the saturation values come from Extension1 rather
                // than the base motor fields.
                ADD_PropertyRO(260, "Saturation minimal inductance [%]", typeof(int), mot.Extension1.SaturationMinimalInductance, 0x309C, 3);
                ADD_PropertyRO(261, "Beginning of saturation [%]", typeof(int), mot.Extension1.StartSaturation, 0x309C, 4);
                ADD_PropertyRO(262, "End of saturation [%]", typeof(int), mot.Extension1.EndSaturation, 0x309C, 5);
                // Rated values are listed for every mains voltage, not only the configured one, so
                // all of them can be compared.
                if (mot.MotorTypeIsRotative)
                {
                    // Each of the four mains voltages gets its own category with key 260, holding
                    // the rated current, speed and torque for that voltage.
                    ADD_RootCategory(260, "mains voltage: 115 V");
                    ADD_PropertyRO(260, "Rated current [mA]", typeof (uint), mot.Extension1.ROT_RatedCurrent_115V, 0x309D, 3);
                    ADD_PropertyRO(260, "Rated speed   [rpm]", typeof (uint), mot.Extension1.ROT_RatedSpeed_115V, 0x309D, 1);
                    ADD_PropertyRO(260, "Rated torque  [mNm]", typeof (uint), mot.Extension1.ROT_RatedTorque_115V, 0x309D, 0x02);
                    ADD_RootCategory(260, "mains voltage: 230 V");
                    ADD_PropertyRO(260, "Rated current [mA]", typeof (uint), mot.Extension1.ROT_RatedCurrent_230V, 0x309D, 6);
                    ADD_PropertyRO(260, "Rated speed   [rpm]", typeof (uint), mot.Extension1.ROT_RatedSpeed_230V, 0x309D, 4);
                    ADD_PropertyRO(260, "Rated torque  [mNm]", typeof (uint), mot.Extension1.ROT_RatedTorque_230V, 0x309D, 5);
                    ADD_RootCategory(260, "mains voltage: 400 V");
                    ADD_PropertyRO(260, "Rated current [mA]", typeof (uint), mot.Extension1.ROT_RatedCurrent_400V, 0x309D, 9);
                    ADD_PropertyRO(260, "Rated speed   [rpm]", typeof (uint), mot.Extension1.ROT_RatedSpeed_400V, 0x309D, 7);
                    ADD_PropertyRO(260, "Rated torque  [mNm]", typeof (uint), mot.Extension1.ROT_RatedTorque_400V, 0x309D, 8);
                    ADD_RootCategory(260, "mains voltage: 480 V");
                    ADD_PropertyRO(260, "Rated current [mA]", typeof (uint), mot.Extension1.ROT_RatedCurrent_480V, 0x309D, 12);
                    ADD_PropertyRO(260, "Rated speed   [rpm]", typeof (uint), mot.Extension1.ROT_RatedSpeed_480V, 0x309D, 10);
                    ADD_PropertyRO(260, "Rated torque  [mNm]", typeof (uint), mot.Extension1.ROT_RatedTorque_480V, 0x309D, 11);
                }
                if (mot.MotorTypeIsLinear)
                {
                    // Linear motors list the same four voltages with LIN_ fields, using mm/s for
                    // speed and mN for force instead of rpm and mNm.
                    ADD_RootCategory(260, "mains voltage: 115 V");
                    ADD_PropertyRO(260, "Rated current [mA]", typeof (uint), mot.Extension1.LIN_RatedCurrent_115V, 0x3086, 3);
                    ADD_PropertyRO(260, "Rated speed   [mm/s]", typeof (uint), mot.Extension1.LIN_RatedSpeed_115V, 0x3086, 1);
                    ADD_PropertyRO(260, "Rated force   [mN]", typeof (uint), mot.Extension1.LIN_RatedForce_115V, 0x3086, 0x02);
                    ADD_RootCategory(260, "mains voltage: 230 V");
                    ADD_PropertyRO(260, "Rated current [mA]", typeof (uint), mot.Extension1.LIN_RatedCurrent_230V, 0x3086, 6);
                    ADD_PropertyRO(260, "Rated speed   [mm/s]", typeof (uint), mot.Extension1.LIN_RatedSpeed_230V, 0x3086, 4);
                    ADD_PropertyRO(260, "Rated force   [mN]", typeof (uint), mot.Extension1.LIN_RatedForce_230V, 0x3086, 5);
                    ADD_RootCategory(260, "mains voltage: 400 V");
                    ADD_PropertyRO(260, "Rated current [mA]", typeof (uint), mot.Extension1.LIN_RatedCurrent_400V, 0x3086, 9);
                    ADD_PropertyRO(260, "Rated speed   [mm/s]", typeof (uint), mot.Extension1.LIN_RatedSpeed_400V, 0x3086, 7);
                    ADD_PropertyRO(260, "Rated force   [mN]", typeof (uint), mot.Extension1.LIN_RatedForce_400V, 0x3086, 8);
                    ADD_RootCategory(260, "mains voltage: 480 V");
                    ADD_PropertyRO(260, "Rated current [mA]", typeof (uint), mot.Extension1.LIN_RatedCurrent_480V, 0x3086, 12);
                    ADD_PropertyRO(260, "Rated speed   [mm/s]", typeof (uint), mot.Extension1.LIN_RatedSpeed_480V, 0x3086, 10);
                    ADD_PropertyRO(260, "Rated force   [mN]", typeof (uint), mot.Extension1.LIN_RatedForce_480V, 0x3086, 11);
                }
            }
            else if (mot.Extension1.AB_UserSelection == eUserselection.Alternative_1)
            {
                // The alternative point opens its own category before its rows. The nominal branch
                // instead keeps its first rows in "Motor information".
                ADD_RootCategory(260,"Alternative operation point" );
                // The alternative values are typed uint, while the nominal branch shows the
                // matching base values as int.
                ADD_PropertyRO(230, "Stall current [mA]", typeof (uint), mot.Extension1.AB_StallCurrent, 0x309E, 2);
                ADD_PropertyRO(211, "Peak current [mA]", typeof (uint), mot.Extension1.AB_PeakCurrent, 0x309E, 4);
                ADD_PropertyRO(212, "Peak current time [ms]", typeof (uint), mot.Extension1.AB_PeakCurrentTime, 0x309E, 3);
                ADD_PropertyRO(214, "Thermal time constant [s]", typeof (uint), mot.Extension1.AB_ThermalTimeConstant, 0x309E, 5);
                ADD_PropertyRO(260, "Saturation minimal inductance [%]", typeof(uint), mot.Extension1.AB_SaturationMinimalInductance, 0x309E, 6);
                ADD_PropertyRO(261, "Beginning of saturation [%]", typeof(uint), mot.Extension1.AB_StartSaturation, 0x309E, 7);
                ADD_PropertyRO(262, "End of saturation [%]", typeof(uint), mot.Extension1.AB_EndSaturation, 0x309E, 8);

                // The rotative block has the same four voltage categories as the nominal branch,
                // reading the AB_ROT_ fields.
                if (mot.MotorTypeIsRotative)
                {
                    ADD_RootCategory(260, "mains voltage: 115 V");
                    ADD_PropertyRO(260, "Rated current [mA]", typeof (uint), mot.Extension1.AB_ROT_RatedCurrent_115V, 0x309F, 3);
                    ADD_PropertyRO(260, "Rated speed   [rpm]", typeof (uint), mot.Extension1.AB_ROT_RatedSpeed_115V, 0x309F, 1);
                    ADD_PropertyRO(260, "Rated torque  [mNm]", typeof (uint), mot.Extension1.AB_ROT_RatedTorque_115V, 0x309F, 0x02);
                    ADD_RootCategory(260, "mains voltage: 230 V");
                    ADD_PropertyRO(260, "Rated current [mA]", typeof (uint), mot.Extension1.AB_ROT_RatedCurrent_230V, 0x309F, 6);
                    ADD_PropertyRO(260, "Rated speed   [rpm]", typeof (uint), mot.Extension1.AB_ROT_RatedSpeed_230V, 0x309F, 4);
                    ADD_PropertyRO(260, "Rated torque  [mNm]", typeof (uint), mot.Extension1.AB_ROT_RatedTorque_230V, 0x309F, 5);
                    ADD_RootCategory(260, "mains voltage: 400 V");
                    ADD_PropertyRO(260, "Rated current [mA]", typeof (uint), mot.Extension1.AB_ROT_RatedCurrent_400V, 0x309D, 9);
                    ADD_PropertyRO(260, "Rated speed   [rpm]", typeof (uint), mot.Extension1.AB_ROT_RatedSpeed_400V, 0x309D, 7);
                    ADD_PropertyRO(260, "Rated torque  [mNm]", typeof (uint), mot.Extension1.AB_ROT_RatedTorque_400V, 0x309D, 8);
                    ADD_RootCategory(260, "mains voltage: 480 V");
                    ADD_PropertyRO(260, "Rated current [mA]", typeof (uint), mot.Extension1.AB_ROT_RatedCurrent_480V, 0x309D, 12);
                    ADD_PropertyRO(260, "Rated speed   [rpm]", typeof (uint), mot.Extension1.AB_ROT_RatedSpeed_480V, 0x309D, 10);
                    ADD_PropertyRO(260, "Rated torque  [mNm]", typeof (uint), mot.Extension1.AB_ROT_RatedTorque_480V, 0x309D, 11);
                }
                if (mot.MotorTypeIsLinear)
                {
                    // The linear block reads the AB_LIN_ fields in the same current, speed, force
                    // order per voltage.
                    ADD_RootCategory(260, "mains voltage: 115 V");
                    ADD_PropertyRO(260, "Rated current [mA]", typeof (uint), mot.Extension1.AB_LIN_RatedCurrent_115V, 0x30A4, 3);
                    ADD_PropertyRO(260, "Rated speed   [mm/s]", typeof (uint), mot.Extension1.AB_LIN_RatedSpeed_115V, 0x30A4, 1);
                    ADD_PropertyRO(260, "Rated force   [mN]", typeof (uint), mot.Extension1.AB_LIN_RatedForce_115V, 0x30A4, 0x02);
                    ADD_RootCategory(260, "mains voltage: 230 V");
                    ADD_PropertyRO(260, "Rated current [mA]", typeof (uint), mot.Extension1.AB_LIN_RatedCurrent_230V, 0x30A4, 6);
                    ADD_PropertyRO(260, "Rated speed   [mm/s]", typeof (uint), mot.Extension1.AB_LIN_RatedSpeed_230V, 0x30A4, 4);
                    ADD_PropertyRO(260, "Rated force   [mN]", typeof (uint), mot.Extension1.AB_LIN_RatedForce_230V, 0x30A4, 5);
                    ADD_RootCategory(260, "mains voltage: 400 V");
                    ADD_PropertyRO(260, "Rated current [mA]", typeof (uint), mot.Extension1.AB_LIN_RatedCurrent_400V, 0x30A4, 9);
                    ADD_PropertyRO(260, "Rated speed   [mm/s]", typeof (uint), mot.Extension1.AB_LIN_RatedSpeed_400V, 0x30A4, 7);
                    ADD_PropertyRO(260, "Rated force   [mN]", typeof (uint), mot.Extension1.AB_LIN_RatedForce_400V, 0x30A4, 8);
                    ADD_RootCategory(260, "mains voltage: 480 V");
                    ADD_PropertyRO(260, "Rated current [mA]", typeof (uint), mot.Extension1.AB_LIN_RatedCurrent_480V, 0x30A4, 12);
                    ADD_PropertyRO(260, "Rated speed   [mm/s]", typeof (uint), mot.Extension1.AB_LIN_RatedSpeed_480V, 0x30A4, 10);
                    ADD_PropertyRO(260, "Rated force   [mN]", typeof (uint), mot.Extension1.AB_LIN_RatedForce_480V, 0x30A4, 11);
                }
            }
        }
     


        /// <summary>
        /// Shows the reference point for the configured mains voltage and adds yellow hints when
        /// current, speed, nominal point, reachable speed or the KT check fails. The labels switch
        /// between "Reference" and "Rated" wording depending on RP_Active.
        /// </summary>
        private void MOTOR_ShowReferencePoint(PSD_Ax_Motor mot)
        {
            // The device supplies the mains voltage text shown in the category title.
            PSD_Device ax_Device = _metadata.GetDevice;
            ADD_RootCategory(720, string.Format("Reference Point   Mains Voltage: {0}", ax_Device.mainsVoltageVACstr));
            // This row shows RP_Active. The labels and read/write mode chosen below use the value
            // read while the page is built.
            ADD_PropertyAxisOBJ((int)eCFG_AxisMotorIDs.RP_EXT_ACTIVE, "active", typeof (bool), mot.Extension1.RP_Active, 0x308B);
            // v1 and v2 hold the range hints for current and speed. They are shown only when the
            // matching check fails.
            string v1 = "";
            string v2 = "";
            string rotorName = "";
            string linName = "";
            string torqName = "";
            // When the reference point is not active, its rows are shown read only, so the user
            // sees rated values instead of editable reference values.
            ReadOnlyAttribute ReadWriteMode;
            // referenceActive is read once here. Later hint wording and the read/write choice all
            // follow this value.
            bool referenceActive = mot.Extension1.RP_Active;
            if (referenceActive)
            {
                // attrRW and attrRO are passed as the last argument of the three reference point
                // rows, so only an active reference point gives editable rows.
                ReadWriteMode = attrRW;
                linName = "Reference speed ";
                rotorName = "Reference current";
                if (mot.MotorTypeIsLinear)
                {
                    torqName = "Reference force";
                }
                else
                {
                    torqName = "Reference torque";
                }
            }
            else
            {
                ReadWriteMode = attrRO;
                linName = "Rated speed ";
                rotorName = "Rated current";
                if (mot.MotorTypeIsLinear)
                {
                    torqName = "Rated force";
                }
                else
                {
                    torqName = "Rated torque";
                }
            }
            // The hint text is built before the unit suffix is added to rotorName, so it reads
            // "Reference current 1 .. N mA" while the grid label becomes "Reference current [mA]".
            // For example, a maximum of 2400 gives "Reference current 1 .. 2400 mA".
            v1 = string.Format("{0} 1 .. {1} mA", rotorName, (int)mot.Extension1.RP_Current_MAX(mot));
            // The unit suffix is added only after v1 is built, so the hint and the grid label
            // differ as described above.
            rotorName = string.Format("{0} [mA]", rotorName);
            // These two object indices are passed as the last arguments of the reference point
            // rows; ratedSpeedIdx switches to a different value for linear motors.
            int ratedCurrentIdx = 0x6075;
            // This default index stays for a motor that is neither linear nor rotative.
            int ratedSpeedIdx = 0x3098;
            // A motor that is neither linear nor rotative leaves v2 empty and the labels without
            // unit suffixes.
            if (mot.MotorTypeIsLinear)
            {
                v2 = string.Format("{0}: 1 .. {1} mm/s", linName, mot.Extension1.RP_Speed_MAX(mot));
                linName = string.Format("{0} [mm/s]", linName);
                torqName = string.Format("{0} [mN]", torqName);
                ratedSpeedIdx = 0x30A3;
            }
            if (mot.MotorTypeIsRotative)
            {
                // With RP_Speed_MAX at 3000 this gives "Reference speed : 1 .. 3000 rpm". The
                // trailing space in linName makes the label "Reference speed  [rpm]".
                v2 = string.Format("{0}: 1 .. {1} rpm", linName, mot.Extension1.RP_Speed_MAX(mot));
                linName = string.Format("{0} [rpm]", linName);
                torqName = string.Format("{0} [mNm]", torqName);
                ratedSpeedIdx = 0x3098;
            }
            // The current row is bound to RP_EXT_RG1_THS and uses the read/write mode chosen
            // above.
            ADD_PropertyAxisOBJattr((int)eCFG_AxisMotorIDs.RP_EXT_RG1_THS, rotorName, typeof (uint), mot.Extension1.RP__Current, ratedCurrentIdx, 0, ReadWriteMode);
            // A failed current check shows one of two messages, picked by RP_Current_Is0, and then
            // the v1 range hint. Wording switches to "Rated" and "Invalid motor data" when the
            // reference point is inactive.
            if (!mot.Extension1.RP_Current_OK(mot))
            {
                if (mot.Extension1.RP_Current_Is0())
                {
                    string txt = "Reference point current == 0";
                    string reason = "Please set valid value";
                    if (!referenceActive)
                    {
                        txt = "Rated current == 0";
                        reason = "Invalid motor data";
                    }
                    ADD_YellowPropertyHint(txt, reason);
                }
                else
                {
                    // The 1.33 factor appears only in this message text; the limit itself comes
                    // from RP_Current_OK and RP_Current_MAX.
                    string txt = "Reference point current > max current * 1.33";
                    string reason = "Please set valid value";
                    if (!referenceActive)
                    {
                        txt = "Rated current > max current * 1.33";
                        reason = "Invalid motor data";
                    }
                    ADD_YellowPropertyHint(txt, reason);
                }
                // The empty first argument makes this hint show only the allowed range text from
                // v1.
                ADD_YellowPropertyHint("", v1);
            }
            // The speed row uses ratedSpeedIdx, which depends on the motor type, and the same
            // read/write mode as the current row.
            ADD_PropertyAxisOBJattr((int)eCFG_AxisMotorIDs.RP_EXT_RG2_THD, linName, typeof (uint), mot.Extension1.RP__Speed, ratedSpeedIdx, 0, ReadWriteMode);
            // The speed warning text is chosen by the current-is-zero test rather than a speed
            // test, so the "== 0" wording follows the current value.
            if (!mot.Extension1.RP_Speed_OK(mot))
            {
                if (mot.Extension1.RP_Current_Is0())
                {
                    string txt = "Reference Speed == 0 ";
                    string reason = "Please set valid value";
                    if (!referenceActive)
                    {
                        txt = "Rated Speed == 0 ";
                        reason = "invalid motor data";
                    }
                    ADD_YellowPropertyHint(txt, reason);
                }
                else
                {
                    string txt = "Reference Speed > max speed ";
                    string reason = "Please set valid value";
                    if (!referenceActive)
                    {
                        txt = "Rated Speed > max speed ";
                        reason = "invalid motor data";
                    }
                    ADD_YellowPropertyHint(txt, reason);
                }
                // After either speed message, the v2 range hint follows. v2 stays empty for a
                // motor of neither type.
                ADD_YellowPropertyHint("", v2);
            }
            // The torque or force row is bound to RP_EXT_RG3_THM. No range check or hint follows
            // it here.
            ADD_PropertyAxisOBJattr((int)eCFG_AxisMotorIDs.RP_EXT_RG3_THM, torqName, typeof (uint), mot.Extension1.RP__TorqueForce, 0x6076, 0, ReadWriteMode);
            // A missing nominal value gives a single hint. The permission prompt below is checked
            // only when a nominal value exists.
            if (mot.Extension1.RP_IsNotActive_NominalValueMissing)
            {
                ADD_YellowPropertyHint("Nominal point missing ", "Please define valid reference point");
            }
            else
            {
                if (mot.Extension1.RP_NeedsUserPermission)
                {
                    ADD_YellowPropertyHint("No valid nominal point found for", "configured PSD Mains Voltage !");
                    string hint1 = "Confirm usage of proposed nominal point";
                    // The dataset voltage is named only when it is above zero; otherwise the plain
                    // hint is used.
                    if (mot.Extension1.RP__UsedVoltage > 0)
                    {
                        // With RP__UsedVoltage of 230 the action text becomes "Confirm usage of
                        // proposed nominal point from 230 V dataset".
                        hint1 = string.Format("{0} from {1} V dataset", hint1, mot.Extension1.RP__UsedVoltage);
                    }
                    ADD_ACTION_Property(eActionIds.Confirm_usageOfProposedNominalPoint,hint1);
                    // gpropENUM still refers to the confirmation action added just above, so only
                    // that row turns yellow.
                    gpropENUM.Property.BackColor = Color.Yellow;
                }
            }

            //check maxspeed with nominal reference point
            if (mot.RatedSpeedCouldNotBeReached(_metadata.GetDevice.MainsVoltageVAC))
            {
                // The device's MainsVoltageVAC is passed to RatedSpeedCouldNotBeReached. On a true
                // result, a general warning and a calculated speed hint follow.
                ADD_YellowPropertyHint("Warning", "rated speed might not be reached !");
                string hint1 = "Calculated max. speed @ rated current";
                if (mot.Extension1.RP_Active)
                {
                    hint1 = "Calculated max. speed @ reference current";
                }
                // The label says "reference current" or "rated current" depending on RP_Active,
                // and the value shown is MaxCalculatedMotorSpeed.
                ADD_YellowPropertyHint(hint1, mot.MaxCalculatedMotorSpeed);
            }
            //KT Check
            if (!mot.KT_Check())
            {
                // The warning text comes from the motor's Kt_WarningMessage and is added only when
                // KT_Check returns false.
                ADD_YellowPropertyHint("Warning", mot.Kt_WarningMessage());
            }

        }
        #endregion
       

        /// <summary>
        /// Rebuilds the actuator page with fixed links and a read-only "nothing selected" row. No
        /// actuator data is read.
        /// </summary>
        private void ACTUATOR_ShowState(){
            // After Clear, each append stores its result in gcatENUM or gpropENUM, so each
            // following Comment or BackColor line changes the item just appended.
            Clear();
            gcatENUM = AppendRootCategory(100, "Actuator selection options");
            gpropENUM = AppendHyperLinkProperty(gcatENUM, 100012, "Select from actuator database", "");
            // Each hyperlink row gets an empty comment.
            gpropENUM.Property.Comment = "";
            gpropENUM = AppendHyperLinkProperty(gcatENUM, 100013, "Import from file template", "");
            gpropENUM.Property.Comment = "";
            gcatENUM = AppendRootCategory(200, "Actuator data");
            // A ReadOnlyAttribute(true) is passed so the placeholder text cannot be edited. The
            // gold back color then marks this row.
            gpropENUM = AppendManagedProperty(gcatENUM, 99, "Actuator type", typeof (string), "no actuator defined / selected", "", new ReadOnlyAttribute(true));
            gpropENUM.Property.BackColor =  PSD_core.colSeldelioGold;
        }

        /// <summary>
        /// Rebuilds the gear page the same way as the actuator page, with one extra link for
        /// defining a gear.
        /// </summary>
        private void GEAR_ShowState(){
            // The gear page is rebuilt from an empty grid, so nothing from the motor or actuator
            // page remains.
            Clear();
            gcatENUM = AppendRootCategory(100, "Gear selection options");
            gpropENUM = AppendHyperLinkProperty(gcatENUM, 100022, "Select from gear database", "");
            gpropENUM.Property.Comment = "";
            gpropENUM = AppendHyperLinkProperty(gcatENUM, 100023, "Import from file template", "");
            gpropENUM.Property.Comment = "";
            // A third link is added here, which the actuator page does not have.
            gpropENUM = AppendHyperLinkProperty(gcatENUM, 100024, "Define your on gear", "");
            gpropENUM.Property.Comment = "";
            gcatENUM = AppendRootCategory(200, "Gear data");
            gpropENUM = AppendManagedProperty(gcatENUM, 99, "Gear type", typeof (string), "no gear defined / selected", "", new ReadOnlyAttribute(true));
            // The read-only gear placeholder gets the same gold back color as the actuator
            // placeholder.
            gpropENUM.Property.BackColor = PSD_core.colSeldelioGold;
        }

     
        /// <summary>
        /// Imports a motor file. The motor is rejected if its feedback differs from the device
        /// feedback. The page is always redrawn afterwards, even when the dialog is cancelled.
        /// </summary>
        private void MOTOR_ImportFromFile(){
            OpenFileDialog importmotorfromfile = new OpenFileDialog();
            // The title names the device feedback type, because the check below rejects motors
            // with a different feedback.
            importmotorfromfile.Title = string.Format("Import Motor from file (only {0})", _metadata.GetDevice.DeviceFeedbackType);
            // The .PsdMotor entry comes first in the filter, so it is the type preselected when
            // the dialog opens.
            importmotorfromfile.Filter = "PSD motor files (*.PsdMotor)|*.PsdMotor|All files (*.*)|*.*";
            // Import remembers its folder under its own "ImportMotor" key, apart from the export
            // folder.
            importmotorfromfile.InitialDirectory = PSD_core.PATH_GetInitialDir("ImportMotor");
            if (importmotorfromfile.ShowDialog() == DialogResult.OK)
            {
                // The device is passed into the import along with the chosen file name.
                PSD_Ax_Motor newMotor = PSD_core.PSD_ImportMotorFromFile2(importmotorfromfile.FileName, _metadata.GetDevice);
                // A null result from the import changes nothing and shows no error.
                if (newMotor != null && newMotor.MotorHasDifferentFeedback(_metadata.GetDevice))
                {
                    // {0} is a line break, so the message is the motor name, a blank line, the
                    // motor feedback, a blank line, then the device feedback.
                    string hint =string.Format("Motor {1}{0}{0}Motor Feedback: {2}{0}{0}PSD   Feedback: {3}",Environment.NewLine, newMotor.MotorName,newMotor.FeedbackType, _metadata.GetDevice.DeviceFeedbackType );
                    // On a mismatch the axis keeps its old motor and the dirty flag is not set.
                    PSD_core.GUI_ShowError("Motor feedback differs PSD feedback settings",hint  );
                }
                else
                {
                    if (newMotor != null)
                    {
                        // The new motor is stored on the axis first, so the reference point check
                        // below reads the imported motor through _metadata.
                        _metadata.GetAxis.Motor = newMotor;

                        // The folder is remembered only after a successful import, so a failed
                        // file does not change the next start folder.
                        PSD_core.PATH_SetInitialDir("ImportMotor", importmotorfromfile.FileName);
                        PSD_Device ax_Device = _metadata.GetDevice;
                        // When no nominal value was imported, the reference values are filled for
                        // the device's mains voltage. This needs a device.
                        if (_metadata.GetAxis.Motor.Extension1.RP_IsNotActive_NominalValueMissing)
                        {
                            if (ax_Device != null)
                            {
                                // The reference point values are filled from the device. Without a
                                // device the imported motor keeps the missing nominal value.
                                _metadata.GetAxis.Motor.Extension1.RP_GetValues_NEW_(ax_Device);
                            }
                        }
                        // The dirty flag is set only when the motor was actually replaced.
                        ACTION_SetDirtyFlag();
                    }
                }

            }
            // The full rebuild runs after a cancel, a rejection or a successful import, so the
            // page always reflects the current axis motor.
            MOTOR_ShowInformation(false);
        }

        /// <summary>
        /// Exports the current motor. The file name defaults to the motor name, and the page is
        /// redrawn whether or not the dialog was confirmed.
        /// </summary>
        private void MOTOR_ExportToFile(){
            SaveFileDialog exportmotorfromfile = new SaveFileDialog();
            exportmotorfromfile.Title = "Export Motor to file";
            exportmotorfromfile.Filter = "PSD motor files (*.PsdMotor)|*.PsdMotor|All files (*.*)|*.*";
            exportmotorfromfile.InitialDirectory = PSD_core.PATH_GetInitialDir("ExportMotor");
            // The motor name becomes the default file name in the save dialog.
            exportmotorfromfile.FileName = _metadata.GetAxis.Motor.MotorName;
            if (exportmotorfromfile.ShowDialog() == DialogResult.OK)
            {
                // Export writes the chosen path from the current axis motor. No dirty flag is set,
                // because the axis data does not change.
                PSD_core.PSD_ExportMotorToFile2(exportmotorfromfile.FileName, _metadata.GetAxis.Motor);
                PSD_core.PATH_SetInitialDir("ExportMotor", exportmotorfromfile.FileName);
            }
            // Like import, export rebuilds the whole motor page even when the dialog is cancelled.
            MOTOR_ShowInformation(false);
        }

        //===================================================================================
        //              reset JERKS, RAMPS
        //===================================================================================
        private void WORLD_SetToDefault(){
            // Nothing is reset unless the user answers Yes, and the dirty flag is set only then.
            if (PSD_core.GUI_ShowConfirmation("Do you want to", "reset jerks, ramps to default value? ") == DialogResult.Yes)
            {
                // The reset is not followed by a page rebuild here, unlike the motor import and
                // export.
                _metadata.GetAxis.ResetLimitRamps(false);
                ACTION_SetDirtyFlag();
            }
        }
    }
}
