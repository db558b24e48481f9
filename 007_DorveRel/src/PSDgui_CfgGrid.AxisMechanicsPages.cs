/*
 * Builds the property-grid pages for the axis wizards: recipe table, not-available, info,
 * world/user units, inertia, limits and homing. Each INIT_ method compares _wizardID with one
 * wizard id and returns false on a mismatch without touching the grid; otherwise it adds
 * categories and properties and returns true. The code treats gcatENUM and gpropENUM as the
 * current category and property, so later calls such as ExpandProperty, BackColor changes and
 * ADD_ParMetaFile act on whatever was created last. Values come from the axis model
 * (_metadata.GetAxis or theAxis), and the inertia page also writes limit values back into that
 * model before showing them. The remaining methods handle property changes (debounce coupling,
 * debug trace) or decide editability from global mode flags.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;

using ValreTro;
using LantaNor;
using VisualHint.SmartPropertyGrid;
using System.ComponentModel;

namespace DorveRel
{
    partial class PSDgui_CfgGrid : VisualHint.SmartPropertyGrid.PropertyGrid
    {
        // INITS
        // INITS
        // INITS

        bool INIT_AxisPLC_RecipeTable()
        {
            // A false return means this page is not the active wizard, and nothing is added.
            if (_wizardID != eWizardIds.AxisPLCProgramming)
                return false;

            // Category 100 holds only the page header and the action that opens the recipe table
            // editor.
            ADD_RootCategory(100, string.Format("Axis{0}: PLC recipe table", _metadata.AxisNo));

            ADD_ACTION_Property(eActionIds.PLC_EditAxisRecipeTable, "Edit axis recipe table");

            // Eleven columns each get their own category with id col * 100, so column 3 lands in
            // category 300 and column 11 in 1100.
            for (int col = 1; col <= 11; col++)
            {
                int catid = col * 100;
                ADD_RootCategory(catid, _metadata.GetAxis.PLC.getColHead2(col));
                // Each column category is collapsed right after it is created, which keeps the 11
                // × 32 read-only rows out of view until the user opens one.
                ExpandProperty(gcatENUM, false);
                for (int n = 1; n <= 32; n++)
                {
                    // The label comes from getColItem2(col, n), but the value comes from
                    // get_COLrc(n, col), which takes row first and column second.
                    ADD_PropertyRO(_metadata.GetAxis.PLC.getColItem2(col, n), _metadata.GetAxis.PLC.get_COLrc(n, col), "");
                }

            }

            ADD_RootCategory(999, "PSD PLC User Error 0xFFF0 .. 0xFFFF");

            // Inclusive loop over 16 codes; X4 gives four uppercase hex digits, so code 0xFFF3
            // produces the label "User error 0xFFF3".
            for (int code = 0xFFF0; code <= 0xFFFF; code++)
                ADD_Axis_ErrorReaction(code, string.Format("User error 0x{0}", code.ToString("X4")));

            // Collapses the user-error category, which is the last one created.
            ExpandProperty(gcatENUM, false);

            return true;
        }



        /// <summary>
        /// Yellow marks the row of the axis whose number matches axisno; any other axis gets the
        /// background of the current category, so gcatENUM must already be set.
        /// </summary>
        System.Drawing.Color IsActualAxis_Color(PSD_Ax axis, int axisno)
        {
            if (axis.MetaData.AxisNo == axisno)
                return System.Drawing.Color.Yellow;

            return gcatENUM.Property.BackColor;
        }

        /// <summary>
        /// Lists the RX PDO entries under category 300 and the TX PDO entries under category 400,
        /// then adds a mapping-error history under category 600 when the last download reported
        /// one.
        /// </summary>
        void INIT_FB_AxisMapping(PSD_Ax axis)
        {
            ADD_RootCategory(300, axis.Fieldbus.RxPDO(axis.MetaData.AxisNo, _metadata.GetDevice.PSD_IsMultiAxis_M));
            // The fieldbus offset for this axis is reset once before the RX loop and is not reset
            // again before the TX loop.
            _metadata.GetDevice.FieldBus.ResetOffset(axis.MetaData.AxisNo);
            // Slots run from 0 to 31 and empty (null) slots are skipped, so ids can have gaps.
            // Slot 5 gets id 306, and a 32-bit entry passes 32 / 8 = 4 bytes. The integer division
            // turns a 12-bit entry into 1.
            for (int i = 0; i < 32; i++)
            {
                if (axis.Fieldbus.R_PDO[i] != null)
                {
                    ADD_PropertyRO(301 + i, _metadata.GetDevice.FieldBus.EntryTextRX(i, axis.Fieldbus.R_PDO[i].BitSize / 8), typeof(string), axis.Fieldbus.RPDO_GetMappingDisplayName(i), "");
                }
            }

            ADD_RootCategory(400, axis.Fieldbus.TxPDO(axis.MetaData.AxisNo, _metadata.GetDevice.PSD_IsMultiAxis_M));
            for (int i = 0; i < 32; i++)
            {
                if (axis.Fieldbus.T_PDO[i] != null)
                {
                    ADD_PropertyRO(401 + i, _metadata.GetDevice.FieldBus.EntryTextTX(i, axis.Fieldbus.T_PDO[i].BitSize / 8), typeof(string), axis.Fieldbus.TPDO_GetMappingDisplayName(i), "");
                }
            }

            // The history category is painted OrangeRed and shows each log line as a read-only row
            // with id 0.
            if (axis.Fieldbus.DL_MappingError)
            {
                ADD_RootCategory(600, "CFG - DL - Mapping error history");
                gcatENUM.Property.BackColor = System.Drawing.Color.OrangeRed;
                foreach (string s in axis.Fieldbus.DL_ErrorLog)
                {
                    ADD_PropertyRO(0, s, typeof(string), "", "");
                }
            }

        }
        bool INIT_AxisNotAvailable()
        {
            if (_wizardID != eWizardIds.AxisNotAvailable)
                return false;
            // The grid is cleared before the device summary, so nothing from a previous page stays
            // visible.
            Clear();
            ADD_RootCategory(100, _metadata.Name);

            ADD_PropertyRO(101, "Order code", typeof(string), _metadata.GetDevice.OrderCode, "");
            ADD_PropertyRO(102, "Count Axis", typeof(int), _metadata.GetDevice.AxisCount, "");
            ADD_PropertyRO(103, "Generation", typeof(string), _metadata.GetDevice.GetOrderCodeItem(eOrderCodeIds._02_Generation), "");

            return true;
        }

        bool INIT_AxisInfo()
        {
            if (_wizardID != eWizardIds.AxisInfo) return false;
            // When either prerequisite check reports a missing choice, the method returns true
            // without building the status page. Mains voltage is checked before the feedback type.
            if (PSDgui_PleaseSelectMainsVoltageFirst()) return true;
            if (PSDgui_PleaseSelectFeedbackType()) return true;

            Clear();
            ADD_RootCategory(100, string.Format("Axis {0} Configuration status", theAxis.MetaData.AxisNo));
            ADD_PropertyRO(101, "Config status", typeof(string), theAxis.GetConfigureStatus(), "");
            ADD_PropertyRO(102, "Motor", typeof(string), theAxis.Motor.MotorName, "");
            ADD_PropertyRO(102, "Motor feedback", typeof(string), string.Format("{0}", theAxis.Motor.FeedbackType), "");

            // The inertia warning appears only while the user unit model flags the inertia as
            // unknown.
            if (theAxis.UserUnit.InertiaUnknown)
            {
                ADD_YellowPropertyWarning("Inertia unknown");
            }

            ADD_RootCategory(200, string.Format("Axis {0} Meta informations", theAxis.MetaData.AxisNo));
            // This is the only editable row on the page; it is bound to object 12384, subindex 0.
            // The download and upload rows below are read-only.
            ADD_PropertyAxisOBJ(201, "Axis Name / comment", typeof(string), theAxis.MetaData.AxisNameComment, 12384, 0);
            ADD_PropertyRO(202, "Last download", typeof(string), theAxis.MetaData.LastDownload, "");
            ADD_PropertyRO(203, "Last download user", typeof(string), theAxis.MetaData.LastDownloadUser, "");
            ADD_PropertyRO(206, "Last download PSD ServoManager", typeof(string), theAxis.MetaData.LastDLVersionBuild, "");
            ADD_PropertyRO(204, "Last upload", typeof(string), theAxis.MetaData.LastUpload, "");
            ADD_PropertyRO(205, "Last upload user", typeof(string), theAxis.MetaData.LastUploadUser, "");

            ADD_RootCategory(300, "Import / Export axis configuration");
            ADD_ACTION_Property(eActionIds.Import_AxisConfiguration, "Import axis configuration from file");
            ADD_ACTION_Property(eActionIds.Export_AxisConfiguration, "Export axis configuration to file");

            return true;
        }

        bool INIT_AxisWorld()
        {
            if (_wizardID != eWizardIds.AxisWorld) return false;
            // The grid is cleared before the precondition check, so a failed check leaves an empty
            // page that is still reported as handled.
            Clear();
            if (CFG_CheckAxisPreconditionsNotOk(_metadata.GetAxis.Motor)) return true;

            var uu = _metadata.GetAxis.UserUnit;

            INIT_AxisWorld_Plugin(uu);
            // Linear and rotary motors share this page; the linear flag changes the category texts
            // and leaves out the modulo section.
            INIT_AxisWorld_UserUnit(uu, _metadata.GetAxis.Motor.MotorTypeIsLinear);

            return true;
        }

        void INIT_AxisWorld_Plugin(PSD_Ax_UserUnit uu)
        {
        }

        void INIT_AxisWorld_UserUnit(PSD_Ax_UserUnit uu, bool isLinearMotor)
        {
            bool _rotmot = !isLinearMotor;

            // feed constant
            gcatENUM = AppendRootCategory(200, uu.GUI_GetText(eUU_Group.Feed, isLinearMotor));

            // The same action id is used in both branches; only the hint and the button text
            // depend on whether user units are enabled.
            if( uu.UU_Enabled)
            {
                ADD_YellowPropertyHint("User Units are possible for PSD PLC devices or PSD firmware >= v1.10.1 !");
                ADD_ACTION_Property(eActionIds.UU_EditUserUnits, "Edit all World/User Units parameters here");
            }
            else
            {
                ADD_YellowPropertyHint("User Units are disabled !");
                ADD_ACTION_Property(eActionIds.UU_EditUserUnits, "Activate and edit User Units");
            }
            // For DLL - gui mode, then user untis are editable
            ReadOnlyAttribute attr_UU_CfgGui = Misc_Get_ATTR( uu.UU_Enabled);

            if (_rotmot)
            {
                // For PSD ServoManager gui mode, maybe there u don't need userunits..
                if (PSD_core.PSD_Plugin_Mode_Active)
                {
                }
            }

            // Feed numerator and denominator are subindexes 1 and 2 of object 24722, and their
            // editability follows Misc_Get_ATTR. Motor direction (24702) is always read-write.
            ADD_PropertyAxisOBJattr(c_PSD.FPI_WorldTable_Feed_Index, "Numerator (Feed)", typeof(uint), uu.Feed, 24722, 1, attr_UU_CfgGui);
            ADD_PropertyAxisOBJattr(c_PSD.FPI_WorldTable_DrivingShaftRevolutions_Index, "Denominator", typeof(uint), uu.DrivingShaftRevolutions, 24722, 2, attr_UU_CfgGui);
            ADD_PropertyAxisOBJattr(c_PSD.FPI_WorldTable_InvertMotorRotation_Index, "motor direction", typeof(eInvertMotorDirection), uu.InvertMotorRotation, 24702, 0, attrRW);

            // user unit
            if( uu.UU_Enabled)
            {
                // Category 950 exists only when user units are enabled, and its rows are read-only
                // because they are edited through the UU_EditUserUnits action.
                gcatENUM = AppendRootCategory(950, uu.GUI_GetText(eUU_Group.UserUnitsPerGearRev, isLinearMotor));
                ADD_PropertyAxisOBJattr(c_PSD.FPI_WorldTable_UserUnits_Numerator_Index, "Numerator", typeof(uint), uu.UU_Numerator, 12546, 1, attrRO);
                ADD_PropertyAxisOBJattr(c_PSD.FPI_WorldTable_UserUnits_Denominator_Index, "Denominator", typeof(uint), uu.UU_Denominator, 12546, 2, attrRO);
                ADD_PropertyAxisOBJattr(c_PSD.FPI_WorldTable_UserUnits_Name_Index, "UserUnit", typeof(string), uu.Get_UserUnit_Name, 12546, 3, attrRO);
                // The resulting increments value is computed by the user unit model and shown as
                // plain text on a Wheat background.
                ADD_PropertyRO("Resulting (Fieldbus) Increments per User Unit", uu.GUI_Get_ResultingIncrValue(), "", Color.Wheat);

                // Category 960 shows the gear-to-motor revolution ratio from object 12544 and the
                // gear ratio derived from it.
                gcatENUM = AppendRootCategory(960, uu.GUI_GetText(eUU_Group.GearRevolutionPerMotorRev, isLinearMotor));
                ADD_PropertyAxisOBJattr(c_PSD.FPI_WorldTable_OptUserUnits_Numerator_Index, "Numerator", typeof(uint), uu.UU_MotorShaft_Numerator, 12544, 1, attrRO);
                ADD_PropertyAxisOBJattr(c_PSD.FPI_WorldTable_OptUserUnits_Denominator_Index, "Denominator", typeof(uint), uu.UU_MotorShaft_Denominator, 12544, 2, attrRO);
                ADD_PropertyRO("Gear ratio i", uu.UU_Gear_Ratio.ToString(), "", Color.Wheat);

            }
            // Modulo
            if (_rotmot)
            {
                // The drive modulo section applies only to rotary motors.
                gcatENUM = AppendRootCategory(900, "Drive modulo");
                // The numerator is calculated as a double, in user units or increments depending
                // on WIZ_Show_UserUnit, so it is bound as a string property.
                double mod = uu.CALC_UU_DriveModulo_Numerator(PSD_core.WIZ_Show_UserUnit);
                ADD_PropertyAxisOBJattr(c_PSD.FPI_WorldTable_DriveModulo_Numerator_Index, uu.GUI_UU_Show("Numerator", PSD_core.WIZ_Show_UserUnit), typeof(string), mod.ToString(), 12576, 11, attr_UU_CfgGui, false);
                ADD_PropertyAxisOBJattr(c_PSD.FPI_WorldTable_DriveModulo_Denominator_Index, "Denominator", typeof(uint), uu.DriveModulo_Denominator, 12576, 12, attr_UU_CfgGui);

                // The modulo check runs only when user units are being displayed.
                if (PSD_core.WIZ_Show_UserUnit)
                {
                    // The check takes a decimal, so the double is cast first. A passing result is
                    // shown only with user units enabled, and gpropENUM then points at the hint
                    // just added, which turns green.
                    if (uu.DriveModulo_Numerator_Check_OK((decimal)mod))
                    {
                        if (uu.UU_Enabled)
                        {
                            ADD_YellowPropertyHint("Modulo check", "OK");
                            gpropENUM.Property.BackColor = Color.LightGreen;
                        }
                    }
                    else
                    {
                        // A failure is reported whether or not user units are enabled, and the
                        // hint includes DriveModuloCheckValue.
                        ADD_YellowPropertyHint("Modulo check", string.Format("failed {0}", uu.DriveModuloCheckValue));
                    }
                }
            }
            // The debug category appears in developer mode or whenever the user unit calculation
            // failed, so a failure is visible even for normal users.
            if (_metadata.Core.USER_DevModeActive || !uu.UU_CalculationOK)
            {
                gcatENUM = AppendRootCategory(999, "User Unit debug info");

                // On a failed calculation, three hint rows show the error, the suggested action,
                // and the fallback of resetting to user units off.
                if (!uu.UU_CalculationOK)
                {
                    ADD_YellowPropertyHint("UserUnit calculation failed !", uu.ERR_UU_Calculation);
                    ADD_YellowPropertyHint("", uu.ERR_Action);
                    ADD_YellowPropertyHint("", "RESET to UU off");
                }

                // The raw feed and user unit ratios are repeated here only when user units are
                // disabled, because category 950 is not built in that case.
                if (!uu.UU_Enabled)
                {
                    ADD_PropertyRO("Numerator (Feed) -> userunit 0x6092.1", uu.Feed.ToString(), "", Color.Wheat);
                    ADD_PropertyRO("Denominator      -> userunit 0x6092.2", uu.DrivingShaftRevolutions.ToString(), "", Color.Wheat);
                    ADD_PropertyRO("Numerator   -> userunit 0x3102.1", uu.UU_Numerator.ToString(), "", Color.Wheat);
                    ADD_PropertyRO("Denominator -> userunit 0x3102.2", uu.UU_Denominator.ToString(), "", Color.Wheat);
                }
                // The inc/user-unit conversion factors for position, velocity and acceleration are
                // always listed in the debug category, each labelled with its object index and
                // subindex.
                ADD_PropertyRO("Position inc -> userunit 0x3103.1", uu.Pos_Inc2UU.ToString(), "", Color.Wheat);
                ADD_PropertyRO("Position userunit -> inc 0x3103.2", uu.Pos_UU2Inc.ToString(), "", Color.Wheat);
                ADD_PropertyRO("Velocity inc -> userunit 0x3103.4", uu.Vel_Inc2UU.ToString(), "", Color.Wheat);
                ADD_PropertyRO("Velocity userunit -> inc 0x3103.5", uu.Vel_UU2Inc.ToString(), "", Color.Wheat);
                ADD_PropertyRO("Acceleration inc -> userunit 0x3103.7", uu.Acc_Inc2UU.ToString(), "", Color.Wheat);
                ADD_PropertyRO("Acceleration userunit -> inc 0x3103.8", uu.Acc_UU2Inc.ToString(), "", Color.Wheat);

                ADD_PropertyRO("VelocityFactor Numerator 0x6096.1", uu.VelocityFactor_Numerator.ToString(), "", Color.Wheat);
                ADD_PropertyRO("VelocityFactor Denominator 0x6096.2", uu.VelocityFactor_Denominator.ToString(), "", Color.Wheat);
                ADD_PropertyRO("AccelerationFactor Numerator 0x6097.1", uu.AccelerationFactor_Numerator.ToString(), "", Color.Wheat);
                ADD_PropertyRO("AccelerationFactor Denominator 0x6097.2", uu.AccelerationFactor_Denominator.ToString(), "", Color.Wheat);
            }

        }

        /// <summary>
        /// Returns read-only unless the ServoManager mode is active and user units are off. For
        /// example, ServoManager on with UU off gives attrRW, and UU on gives attrRO in every mode.
        /// </summary>
        ReadOnlyAttribute Misc_Get_ATTR(bool userunit_is_active)
        {
            ReadOnlyAttribute ua = attrRO;

            // if PSD ServoManager is active, the guikit can edit them all
            if (PSD_core.PSD_ServoManager_Mode_Active && !userunit_is_active)
                ua = attrRW;

            return ua;
        }
        #region Events

        void RS_GM_PC(string title, VisualHint.SmartPropertyGrid.PropertyChangedEventArgs e)
        {
            // Tracing happens only in RS_GodMode; otherwise the method returns at once.
            if (!PSD_core.RS_GodMode) return;

            // Any exception while building the trace line is swallowed, so it never reaches the
            // caller.
            try
            {
                Debug.WriteLine(string.Format(" ~PC - {0}: {1} = {2}",
                    title,
                    e.PropertyEnum.Property.Id,
                    value)
                    );
            }
            catch { }
        }
        #endregion



        bool INIT_AxisInertia()
        {
            if (_wizardID != eWizardIds.AxisInertia) return false;

            Clear();

            // The grid is cleared first, so a failed precondition check leaves the page empty but
            // still handled.
            if (CFG_CheckAxisPreconditionsNotOk(theAxis.Motor)) return true;

            // Rotary motors configure load inertia in kgmm²; linear motors configure external load
            // in grams. Each uses different subindexes of object 12576.
            if (theAxis.Motor.MotorTypeIsRotative)
            {
                gcatENUM = AppendRootCategory(100, "Inertia");
                ADD_PropertyAxisOBJ(103, "Inertia unknown", typeof(bool), theAxis.UserUnit.InertiaUnknown, 12576, 3);
                // With unknown inertia, the model limits are overwritten with 0 and 99 × rotor
                // inertia and shown read-only. A rotor inertia of 12 gives a maximum of 1188.
                if (theAxis.UserUnit.InertiaUnknown)
                {
                    // gpropENUM is the "Inertia unknown" checkbox just added, so that checkbox is
                    // the row highlighted in yellow.
                    gpropENUM.Property.BackColor = Color.Yellow;
                    // motor property knows
                    theAxis.UserUnit.InertiaMinimum = 0;
                    theAxis.UserUnit.InertiaMaximum = (uint)(99 * theAxis.Motor.RotMotorInertia);
                    ADD_PropertyAxisOBJRO(101, "min. Inertia [kgmm²]", typeof(uint), theAxis.UserUnit.InertiaMinimum, 12576, 1);
                    ADD_PropertyAxisOBJRO(102, "max. Inertia [kgmm²]", typeof(uint), theAxis.UserUnit.InertiaMaximum, 12576, 2);
                }
                else
                {
                    // With known inertia, the limits are restored from the _RES fields and become
                    // editable, replacing the values forced in the unknown case.
                    theAxis.UserUnit.InertiaMinimum = theAxis.UserUnit.InertiaMinimum_RES;
                    theAxis.UserUnit.InertiaMaximum = theAxis.UserUnit.InertiaMaximum_RES;
                    ADD_PropertyAxisOBJ(101, "min. Inertia [kgmm²]", typeof(uint), theAxis.UserUnit.InertiaMinimum, 12576, 1);
                    ADD_PropertyAxisOBJ(102, "max. Inertia [kgmm²]", typeof(uint), theAxis.UserUnit.InertiaMaximum, 12576, 2);
                }
                gcatENUM = AppendRootCategory(300, string.Format("Motor information: {0}", theAxis.Motor.MotorName));
                // The rotary branch also shows LinMotorLoad_g from object 12419, subindex 3, and
                // returns from inside the branch.
                ADD_PropertyAxisOBJRO(301, "Motor load [g]", typeof(int), theAxis.Motor.LinMotorLoad_g, 12419, 3);
                return true;
            }
            else if (theAxis.Motor.MotorTypeIsLinear)
            {

                gcatENUM = AppendRootCategory(200, "External load");
                // The extra "lin" argument is what sets this checkbox apart from the rotary one,
                // since both bind object 12576, subindex 3.
                ADD_PropertyAxisOBJ(103, "External load unknown", typeof(bool), theAxis.UserUnit.InertiaUnknown, 12576, 3, "lin");
                if (theAxis.UserUnit.InertiaUnknown)
                {
                    gpropENUM.Property.BackColor = Color.Yellow;
                    // motor property knows
                    theAxis.Motor.LinMinimumExternalLoad = 0;
                    // The same scheme as the rotary branch: 0 to 99 × motor load in grams, so a
                    // 500 g motor allows up to 49500 g.
                    theAxis.Motor.LinMaximumExternalLoad = (uint)(99 * theAxis.Motor.LinMotorLoad_g);
                    ADD_PropertyAxisOBJRO(201, "min. external load [g]", typeof(uint), theAxis.Motor.LinMinimumExternalLoad, 12576, 13);
                    ADD_PropertyAxisOBJRO(202, "max. external load [g]", typeof(uint), theAxis.Motor.LinMaximumExternalLoad, 12576, 14);
                }
                else
                {
                    // Known load restores the _RES limits and makes both rows editable.
                    theAxis.Motor.LinMinimumExternalLoad = theAxis.Motor.LinMinimumExternalLoad_RES;
                    theAxis.Motor.LinMaximumExternalLoad = theAxis.Motor.LinMaximumExternalLoad_RES;
                    ADD_PropertyAxisOBJ(201, "min. external load [g]", typeof(uint), theAxis.Motor.LinMinimumExternalLoad, 12576, 13);
                    ADD_PropertyAxisOBJ(202, "max. external load [g]", typeof(uint), theAxis.Motor.LinMaximumExternalLoad, 12576, 14);
                }
                gcatENUM = AppendRootCategory(300, string.Format("Motor information: {0}", theAxis.Motor.MotorName));
                ADD_PropertyAxisOBJRO(301, "Motor load [g]", typeof(int), theAxis.Motor.LinMotorLoad_g, 12419, 3);
            }
            // A motor that is neither rotary nor linear gets a cleared page, and true is still
            // returned.
            return true;

        }

        bool INIT_AxisLimits()
        {
            if (_wizardID != eWizardIds.AxisLimits) return false;
            ADD_RootCategory(100, "Software Limits (SW)");
            // Both software limits use object 24701: subindex 2 is the positive limit and subindex
            // 1 the negative one, each followed by its error reaction code.
            ADD_UU_AxisOBJ(24701, 2, "(SW) Positive Limit", typeof(int), theAxis.Limits.SWLimitPos, attrRW);
            ADD_Axis_ErrorReaction(29603, "(SW) Error Reaction Positive Limit");
            ADD_UU_AxisOBJ(24701, 1, "(SW) Negative Limit", typeof(int), theAxis.Limits.SWLimitNeg, attrRW);
            ADD_Axis_ErrorReaction(29604, "(SW) Error Reaction Negative Limit");

            ADD_RootCategory(200, "Hardware Limits (HW)");
            ADD_Axis_ErrorReaction(21664, "(HW)Error reaction limit switch Positiv");
            ADD_Axis_ErrorReaction(21665, "(HW)Error reaction limit switch Negativ");

            ADD_RootCategory(300, "Speed/Current Limits");
            // Speed limits are added through ADD_UU_AxisOBJ, like the other values that take user
            // units; current limits use plain per-mille properties.
            ADD_UU_AxisOBJ(12800, 0, "pos. Speed", typeof(uint), theAxis.Supervision.PosSpeed, attrRW);
            ADD_UU_AxisOBJ(12801, 0, "neg. Speed", typeof(uint), theAxis.Supervision.NegSpeed, attrRW);
            ADD_Axis_ErrorReaction(29457, "(SW) Error reaction speed limit 2");
            // Speed limit 2 is listed only when its error reaction, as stored in the model at
            // build time, is not "completely disregarded".
            if (theAxis.ErrorReactions.SpeedTooHigh2 != eErrorReaction.ErrorIsCompletelyDisregarded)
                ADD_PropertyAxisOBJ(315, "Speed Limit 2 [‰ of speed limit]", typeof(uint), theAxis.Limits.SpeedLimit2, 12803, 0, "");
            ADD_PropertyAxisOBJ(313, "pos. Current [‰ of rated current]", typeof(ushort), theAxis.Supervision.CurrentMax, 12816, 0, "");
            ADD_PropertyAxisOBJ(314, "neg. Current [‰ of rated current]", typeof(ushort), theAxis.Supervision.CurrentMin, 12817, 0, "");

            ADD_RootCategory(400, "Following error");
            ADD_UU_AxisOBJ(24677, 0, "Following error window", typeof(uint), theAxis.Supervision.FollowingErrorWindow, attrRW);
            ADD_PropertyAxisOBJ(402, "Following error window timeout [ms]", typeof(ushort), theAxis.Supervision.FollowingErrorWindowTime, 24678, 0, "");
            ADD_Axis_ErrorReaction(34321, "Following error error reaction");

            ADD_RootCategory(500, "Position reached");
            ADD_UU_AxisOBJ(24679, 0, "Position window", typeof(int), theAxis.Supervision.PositionWindow, attrRW);
            ADD_PropertyAxisOBJ(502, "Position window time [ms]", typeof(int), theAxis.Supervision.PositionWindowTime, 24680, 0);

            ADD_RootCategory(700, "Velocity reached");
            ADD_UU_AxisOBJ(24685, 0, "Velocity window", typeof(ushort), theAxis.Supervision.VelocityWindow, attrRW);
            ADD_PropertyAxisOBJ(702, "Velocity window time [ms]", typeof(ushort), theAxis.Supervision.VelocityWindowTime, 24686, 0);

            ADD_RootCategory(800, "Below velocity threshold (DS402)");
            ADD_UU_AxisOBJ(24687, 0, "Velocity treshold", typeof(ushort), theAxis.Supervision.VelocityTreshhold, attrRW);
            ADD_PropertyAxisOBJ(802, "Velocity threshold time [ms]", typeof(ushort), theAxis.Supervision.VelocityThresholdTime, 24688, 0);

            ADD_RootCategory(900, "Above Velocity threshold (PROFIdrive)");
            ADD_UU_AxisOBJ(12802, 1, "Velocity treshold", typeof(uint), theAxis.Supervision.AboveVelocityTreshhold, attrRW);
            ADD_PropertyAxisOBJ(902, "Above Velocity threshold time [ms]", typeof(ushort), theAxis.Supervision.AboveVelocityThresholdTime, 12802, 2);

            // Category 600 is created last, after 900, so its position among the categories
            // follows call order rather than numeric order.
            ADD_RootCategory(600, "Additional reaction settings");
            ADD_Axis_ErrorReaction(28961, "Error reaction motor stall (0x7121)");
            ADD_Axis_ErrorReaction(9089, "Current continuously limit (0x2381)");


            return true;

        }

        bool INIT_AxisHoming()
        {
            if (_wizardID != eWizardIds.AxisHoming) return false;

            Clear();

            gcatENUM = AppendRootCategory(100, "Homing configuration");
            ADD_ACTION_Property(eActionIds.PSD_SelectHoming, "Select Assistant for Homing mode");
            // Homing mode is added through AMP_rw, so it is read-write and linked to object 24728,
            // subindex 0, through the meta file.
            AMP_rw(101, 24728, 0, "Homing mode", typeof(eHomingMode), theAxis.Homing.HomingMode);
            ADD_UU_AxisOBJ(24700, 0, "Homing offset", typeof(int), theAxis.Homing.MnOffset, attrRW);
            ADD_UU_AxisOBJ(13400, 0, "Homing position", typeof(int), theAxis.Homing.MnPosition, attrRW);
            ADD_UU_AxisOBJ(24729, 1, "Homing speed during search for switch", typeof(uint), theAxis.Homing.MnSpeedSearchForSwitch, attrRW);
            ADD_UU_AxisOBJ(24729, 2, "Homing speed during search for zero", typeof(uint), theAxis.Homing.MnSpeedSearchForZero, attrRW);
            ADD_UU_AxisOBJ(24730, 0, "Homing acceleration", typeof(uint), theAxis.JerkRamps.HomingAccDec, attrRW);
            // The jerk value is fetched with the user unit flag, so it appears in user units or
            // increments to match the rest of the page.
            ADD_UU_AxisOBJ(13401, 0, "Homing jerk", typeof(uint), theAxis.JerkRamps.Jerk(eJerk.HomingJerk, PSD_core.WIZ_Show_UserUnit), attrRW);
            ADD_PropertyAxisOBJ(107, "Homing zero switch adjustment [°] ", typeof(short), theAxis.Homing.MnSwitchAdjustment, 13402, 0);
            ADD_PropertyAxisOBJ(109, "Position Target after Homing", typeof(bool), theAxis.Homing.MnPosTargetAfterHoming, 13403, 0);
            // The end-stop switch and its current limit are subindexes 1 and 2 of object 13404;
            // the limit is in per mille of rated current.
            ADD_PropertyAxisOBJ(110, "Use mechanical end stop as homing limit switch", typeof(bool), theAxis.Homing.MnUseTorqueLimitAsHoming, 13404, 1);
            ADD_PropertyAxisOBJ(111, "Homing current limit [per mille rated current]", typeof(ushort), theAxis.Homing.MnTorqueLimit, 13404, 2);
            ADD_PropertyAxisOBJ(112, "Homing multiturn emulation", typeof(bool), theAxis.Homing.MultiTurnEmulation, 12577, 1);
            ADD_PropertyAxisOBJ(113, "Homing multiturn emulation window", typeof(uint), theAxis.Homing.MultiTurnEmulationWindow, 12577, 2);
            ADD_PropertyAxisOBJ(114, "Store absolute position in feedback", typeof(bool), theAxis.Homing.StoreEncoderPosAfterHoming, 12578, 1);
            return true;

        }


        void AMP_rw(int id, int idx, int sidx, string propName, Type valueType, object initialValue)
        {
            // The new property is stored in gpropENUM before ADD_ParMetaFile runs with the object
            // index and subindex.
            gpropENUM = AppendManagedProperty(gcatENUM, id, propName, valueType, initialValue, "--", attrRW);
            ADD_ParMetaFile(idx, sidx);
        }


        void IO_SetBounceTime(VisualHint.SmartPropertyGrid.PropertyChangedEventArgs e, int n)
        {
            // The debounce property of an input is found at the changed property's id + 10; a
            // function row with id 205 controls debounce row 215.
            int id = e.PropertyEnum.Property.Id + 10;
            eInputFunktionMode v = (eInputFunktionMode)e.PropertyEnum.Property.Value.GetValue();
            bool ro = false;
            try
            {

                // Touchprobe1_Source forces debounce off and locks that row. Any other function
                // only unlocks the row and leaves its value as it is.
                if (v == eInputFunktionMode.Touchprobe1_Source)
                {
                    FindProperty(id).Property.Value.SetValue(false);
                    ro = true;
                    FindProperty(id).Property.Value.ReadOnly = ro;
                }
                else
                {
                    FindProperty(id).Property.Value.ReadOnly = false;
                }

                // n picks input 1 to 4. Any other n updates the grid but not the IO model, and the
                // model debounce is cleared only in the touch-probe case.
                if (n == 1)
                {
                    _metadata.GetAxis.IOconfig.Input1 = v;
                    if (ro)
                        _metadata.GetAxis.IOconfig.Input1Debounce = false;
                }
                if (n == 2)
                {
                    _metadata.GetAxis.IOconfig.Input2 = v;
                    if (ro)
                        _metadata.GetAxis.IOconfig.Input2Debounce = false;
                }
                if (n == 3)
                {
                    _metadata.GetAxis.IOconfig.Input3 = v;
                    if (ro)
                        _metadata.GetAxis.IOconfig.Input3Debounce = false;
                }
                if (n == 4)
                {
                    _metadata.GetAxis.IOconfig.Input4 = v;
                    if (ro)
                        _metadata.GetAxis.IOconfig.Input4Debounce = false;
                }

            }
            catch { }
            // base.OnPropertyChanged is raised even if the lookup or model update threw, since the
            // catch block swallows the exception.
            base.OnPropertyChanged(e);
        }

        bool MOTOR_AdvancedOptions()
        {
            // Developer mode and god mode enable advanced motor options before the INI setting
            // WIZARD/UseAdvancedMotorOptions is read; that setting defaults to false.
            if (_metadata.Core.USER_DevModeActive) return true;
            if (PSD_core.RS_GodMode) return true;
            if (PSD_core.PSD_ServoManager.INI_RdBool("WIZARD", "UseAdvancedMotorOptions", false)) return true;
            return false;
        }

    }
}
