/*
 * Builds the per-axis pages of the configuration property grid from the axis and device model
 * reached through _metadata and theAxis. Each page has an INIT_ method that compares the shared
 * _wizardID with its own page id, returns false on a mismatch, and otherwise fills the grid and
 * returns true. INIT_AxisSelector clears the grid and tries these handlers in a fixed order,
 * stopping at the first that accepts. The fieldbus pages share helpers for the drive profile,
 * mapping action and process-data size rows. Some steps write values back into the model while the
 * page is built, such as a default operation mode, a created CANopen object and per-axis word
 * counts. gcatENUM and gpropENUM hold the category and the property that later calls attach to or
 * recolour.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.Eventing.Reader;
using System.Drawing;
using System.Linq;
using System.Runtime.Remoting.Metadata.W3cXsd2001;
using System.Security.Cryptography;
using System.Security.Policy;
using System.Text;
using VisualHint.SmartPropertyGrid;

namespace DorveRel
{
	internal partial class PSDgui_CfgGrid : VisualHint.SmartPropertyGrid.PropertyGrid
	{
		/*---------------------------------------------------------------------*/
		private void GUI_Add_ErrorList_DeviceIdentification()
		{
			// Reads the device's online identification. Nothing is added unless it reports an
			// error.
			PSD_Online_Identification oi = _metadata.GetDevice.Online;
			#region  Service infos
			if (oi.DI_ErrorOccured)
			{
				// Category 1000 is shown in orange-red. Its rows take the ids after it, so three
				// messages become rows 1001, 1002 and 1003, labelled "Errline 1" to "Errline 3".
				ADD_RootCategory(1000, "Service info:  (ODI) ", Color.OrangeRed);
				int i = 1;
				foreach (string msg in oi.ErrorList)
				{
					ADD_PropertyRO(1000 + i, "Errline " + i.ToString(), typeof(string), msg, "--");
					++i;
				}
			}
			#endregion

		}
		/*---------------------------------------------------------------------*/
		private void GRID_AddDeviceErrorReaction(int canOpenID, string name)
		{
			// Adds an editable enum row under whatever category gcatENUM currently holds, so a
			// category must be set first. The CANopen id is used both as the row id and as the key
			// to read the device's current eErrorReaction. The new row is kept in gpropENUM.
			gpropENUM = AppendManagedProperty(gcatENUM, canOpenID, name
			  , typeof(eErrorReaction), _metadata.GetDevice.ErrorReactions.GetValue(canOpenID)
			  , "--", new Attribute[] { new ReadOnlyAttribute(false) });
		}
		/*---------------------------------------------------------------------*/
		private bool INIT_AxisSelector()
		{
			// The grid is emptied once before any handler runs. A handler that does not match
			// leaves it untouched, so the page that finally matches starts from an empty grid.
			this.Clear();

			// Every handler returns false unless _wizardID names its page, so at most one of them
			// builds. The first that returns true ends the search.
			if (INIT_AxisInfo()) return true;
			if (INIT_AxisMotor()) return true;
			if (INIT_AxisWorld()) return true;
			if (INIT_AxisInertia()) return true;
			if (INIT_AxisLimits()) return true;
			if (INIT_AxisHoming()) return true;
			if (INIT_AxisJerkRamps()) return true;
			if (INIT_AxisInputsOutputs()) return true;
			if (INIT_AxisOptimization()) return true;
			if (INIT_AxisErrorReactions()) return true;
			if (INIT_AxisFbProfinet()) return true;
			if (INIT_AxisFbEthercat()) return true;
			if (INIT_AxisFbEthernetIP()) return true;
			if (INIT_AxisFbCANopen()) return true;
			if (INIT_AxisPLC_RecipeTable()) return true;
			// No listed page matched _wizardID. The grid stays empty.
			return false;
		}
		/*---------------------------------------------------------------------*/
		#region individual axis
		private bool INIT_AxisSupervision()
		{
			// Builds the supervision page: speed and current limits, the in-position window and
			// the following-error window, each bound to a c_PSD property id.
			if (_wizardID != eWizardIds.AxisSupervision) return false;

			PSD_Ax ax = _metadata.GetAxis;
			this.ADD_RootCategory(100, "Supervision - Limits");
			this.ADD_Property(c_PSD.FPI_SuMotorSpeLiP, "pos. Speed [Units]", typeof(uint), ax.Supervision.PosSpeed, "--");
			this.ADD_Property(c_PSD.FPI_SuMotorSpeLiN, "neg. Speed[Units]", typeof(uint), ax.Supervision.NegSpeed, "--");
			this.ADD_Property(c_PSD.FPI_SuMotorCurLiP, "pos. Current [‰ of rated current]", typeof(int), ax.Supervision.CurrentMax, "--");
			this.ADD_Property(c_PSD.FPI_SuMotorCurLiN, "neg. Current [‰ of rated current]", typeof(int), ax.Supervision.CurrentMin, "--");
			this.ADD_RootCategory(200, "In position window");
			this.ADD_Property(c_PSD.FPI_SuPositionWindow, "In position window [Units]", typeof(int), ax.Supervision.PositionWindow, "--");
			this.ADD_Property(c_PSD.FPI_SuPositionWindowTime, "In position window time [ms]", typeof(int), ax.Supervision.PositionWindowTime, "--");
			this.ADD_Property(c_PSD.FPI_SuPositionWindowAutomatic, "Link to target position value", typeof(bool), ax.Supervision.LinkInPositionwindowToTargetPositionValue, "--");
			this.ADD_RootCategory(400, "Following error");
			this.ADD_Property(c_PSD.FPI_SuFollowingErrorWindow, "Following error window [Units]", typeof(uint), ax.Supervision.FollowingErrorWindow, "--");
			this.ADD_Property(c_PSD.FPI_SuFollowingErrorTime, "Following error window timeout [ms]", typeof(ushort), ax.Supervision.FollowingErrorWindowTime, "--");
			// The following-error reaction sits in the "Following error" category directly after
			// its window and timeout rows.
			this.ADD_Axis_ErrorReaction((int)eE_PSD_Error.FollowingError, "Following error error reaction");

			return true;
		}
		/*---------------------------------------------------------------------*/
		private bool INIT_AxisErrorReactions()
		{
			if (_wizardID != eWizardIds.AxisErrorReactions) return false;

			// Uses AppendRootCategory rather than ADD_RootCategory and stores the result in
			// gcatENUM, so the reaction rows below land in this category. For axis number 2 the
			// title reads "Axis2 Error Reactions (Advanced)".
			this.gcatENUM = AppendRootCategory(100, string.Format("Axis{0} Error Reactions (Advanced)", _metadata.GetAxis.MetaData.AxisNo));
			// Each row id is an enum member cast to int. Members of eE_PSD_Error, eW_PSD_Error and
			// eWF_PSD_Error are all passed into this one category as plain ints.
			this.ADD_Axis_ErrorReaction((int)eE_PSD_Error.OverCurrent, "Continuous over current no.1, motor");
			this.ADD_Axis_ErrorReaction((int)eE_PSD_Error.ShortCircuit, "Short circuit/earth leakage (motor-side)");
			this.ADD_Axis_ErrorReaction((int)eE_PSD_Error.CurrentLimit, "Current Continuously Limited");
			this.ADD_Axis_ErrorReaction((int)eE_PSD_Error.ExcessTemperatureDrive, "Excess temperature drive (motor)");
			this.ADD_Axis_ErrorReaction((int)eE_PSD_Error.STOError, "STO Error");
			this.ADD_Axis_ErrorReaction((int)eE_PSD_Error.LimitSwitch5, "Limit switch I5 (X12/12)");
			this.ADD_Axis_ErrorReaction((int)eE_PSD_Error.LimitSwitch6, "Limit switch I6 (X12/13)");
			this.ADD_Axis_ErrorReaction((int)eE_PSD_Error.MotorBlocked, "Motor blocked");
			// The motor temperature entry goes through ADD_AxisWarningReaction. The other entries
			// here go through ADD_Axis_ErrorReaction.
			this.ADD_AxisWarningReaction((int)eW_PSD_Error.MotorTemperature, "Motor temperatur warning");
			this.ADD_Axis_ErrorReaction((int)eE_PSD_Error.TooHighSpeed, "Speed too high");
			this.ADD_Axis_ErrorReaction((int)eW_PSD_Error.SpeedUsed, "Speed too high warning");
			this.ADD_Axis_ErrorReaction((int)eE_PSD_Error.TargetPositionBeyondPositiveEndLimit, "Target position beyond positive end limit");
			this.ADD_Axis_ErrorReaction((int)eE_PSD_Error.TargetPositionBeyondNegativeEndLimit, "Target position beyond negative end limit");
			this.ADD_Axis_ErrorReaction((int)eE_PSD_Error.FeedbackError, "Feedback error");
			this.ADD_Axis_ErrorReaction((int)eE_PSD_Error.GroupErrorBit, "SinCos internal feedback error (group bit)");
			this.ADD_Axis_ErrorReaction((int)eE_PSD_Error.FeedbackCommunicationError, "Feedback communication error");
			this.ADD_Axis_ErrorReaction((int)eE_PSD_Error.FeedbackEepromError, "Feedback eeprom data invalid");
			this.ADD_Axis_ErrorReaction((int)eE_PSD_Error.FieldBusInterpolatorSpeedToHigh, "Field bus interpolator: Speed too high");
			this.ADD_Axis_ErrorReaction((int)eE_PSD_Error.FieldBusInterpolatorInputOutOfRange, "Field bus interpolator: Bus input out of range");
			this.ADD_Axis_ErrorReaction((int)eE_PSD_Error.FieldBusInterpolatorInvalidModulo, "Field bus interpolator: Invalid Modulo settings");
			this.ADD_Axis_ErrorReaction((int)eE_PSD_Error.OverflowInCalculationOfTheModuloFBPosition, "Overflow in Calculation of the Modulo Fieldbus Position");
			this.ADD_Axis_ErrorReaction((int)eE_PSD_Error.InvalidModuloSettingOfTheFBPosition, "Invalid Modulo Setting of the Fieldbus Position");
			this.ADD_Axis_ErrorReaction((int)eE_PSD_Error.InvalidVelocity, "invalid velocity");
			this.ADD_Axis_ErrorReaction((int)eE_PSD_Error.InvalidSpecificationForMachineZero, "Invalid position specification for machine zero");
			this.ADD_Axis_ErrorReaction((int)eE_PSD_Error.FollowingError, "Following error");
			this.ADD_Axis_ErrorReaction((int)eW_PSD_Error.FollowingError, "FollowingError warning");
			this.ADD_Axis_ErrorReaction((int)eWF_PSD_Error.SinCosCounterOverflow, "SinCos Counter overflow");
			this.ADD_Axis_ErrorReaction((int)eWF_PSD_Error.SinCosInvalidAccessToEncoderResources, "SinCos Invalid Access to Encoder resources");
			this.ADD_Axis_ErrorReaction((int)eWF_PSD_Error.SinCosCriticalSupplyVoltage, "SinCos Critical supply voltage");
			this.ADD_Axis_ErrorReaction((int)eWF_PSD_Error.SinCosTransmitterCurrentApproachingLimit, "SinCos Transmitter current approaching limit");
			this.ADD_Axis_ErrorReaction((int)eWF_PSD_Error.SinCosFeedbackTemperatureApproachingLimit, "SinCos Feedback temperature approaching limit");
			this.ADD_Axis_ErrorReaction((int)eWF_PSD_Error.SinCosPositionSingleturnUnreliable, "SinCos Position Singleturn unreliable");
			this.ADD_Axis_ErrorReaction((int)eWF_PSD_Error.SinCosPositionErrorMultiturn, "SinCos Position error Multiturn");
			this.ADD_Axis_ErrorReaction((int)eWF_PSD_Error.UnknownSinCosEncoderType, "Unknown SinCos encoder type");

			return true;
		}
		/*---------------------------------------------------------------------*/
		private bool INIT_AxisJerkRamps()
		{
			if (_wizardID != eWizardIds.AxisJerkRamps) return false;

			// Clears the grid again, so the page also builds cleanly when this method is called
			// without INIT_AxisSelector's Clear.
			this.Clear();
			gcatENUM = AppendRootCategory(100, "Stop (slow down) settings");
			// Each ADD_UU_AxisOBJ call passes an object-dictionary entry, a subindex, the label,
			// the value type and the current value from theAxis.JerkRamps. Every row here is
			// read-write.
			ADD_UU_AxisOBJ(eOD.StopAccelerationDeceleration, 0,
				"Deceleration", typeof(UInt32), theAxis.JerkRamps.StopAccDec, attrRW);

			gcatENUM = AppendRootCategory(200, "Error (quick down) settings");
			ADD_UU_AxisOBJ(eOD.ErrorAccelerationDeceleration, 0,
				"Deceleration", typeof(UInt32), theAxis.JerkRamps.ErrorAccDec, attrRW);

			// The category ids are passed in the order 100, 200, 410, 400, 300, 500, not in
			// ascending order.
			gcatENUM = AppendRootCategory(410, "Motion speed settings");
			ADD_UU_AxisOBJ(eOD.JogVelocity, 0,
				"Jog move velocity", typeof(UInt32), theAxis.JerkRamps.JogVelocity, attrRW);

			gcatENUM = AppendRootCategory(400, "Motion accel/decel settings");
			ADD_UU_AxisOBJ(eOD.PositioningAcceleration, 0,
				"Positioning (profile) acceleration", typeof(UInt32), theAxis.JerkRamps.PositioningAcc, attrRW);
			ADD_UU_AxisOBJ(eOD.PositioningDeceleration, 0,
				"Positioning (profile) deceleration", typeof(UInt32), theAxis.JerkRamps.PositioningDec, attrRW);
			ADD_UU_AxisOBJ(eOD.JogAcceleration, 0,
				"Jog acceleration", typeof(UInt32), theAxis.JerkRamps.JogAcceleration, attrRW);
			ADD_UU_AxisOBJ(eOD.JogDeceleration, 0,
				"Jog deceleration", typeof(UInt32), theAxis.JerkRamps.JogDeceleration, attrRW);
			ADD_UU_AxisOBJ(eOD.VelocityAccelerationDeceleration, 0,
				"Velocity acceleration & deceleration", typeof(UInt32), theAxis.JerkRamps.VelocityAccDec, attrRW);
			ADD_UU_AxisOBJ(eOD.GearAccelerationDeceleration, 0,
				"Gearing acceleration & deceleration", typeof(UInt32), theAxis.JerkRamps.GearingAccDec, attrRW);

			gcatENUM = AppendRootCategory(300, "Jerk settings");
			// The positioning jerk is bound to subindex 1 of its entry. The other jerk rows use
			// subindex 0.
			ADD_UU_AxisOBJ(eOD.PositioningProfileJerk, 1,
				"Positioning/profile jerk", typeof(UInt32), theAxis.JerkRamps.Jerk(eJerk.PositioningJerk, PSD_core.WIZ_Show_UserUnit), attrRW);
			ADD_UU_AxisOBJ(eOD.JogProfileJerk, 0,
				"Jog jerk", typeof(UInt32), theAxis.JerkRamps.Jerk(eJerk.JogJerk, PSD_core.WIZ_Show_UserUnit), attrRW);
			ADD_UU_AxisOBJ(eOD.VelocityProfileJerk, 0,
				"Velocity jerk", typeof(UInt32), theAxis.JerkRamps.Jerk(eJerk.VelocityJerk, PSD_core.WIZ_Show_UserUnit), attrRW);
			ADD_UU_AxisOBJ(eOD.GearProfileJerk, 0,
				"Gearing jerk", typeof(UInt32), theAxis.JerkRamps.Jerk(eJerk.GearingJerk, PSD_core.WIZ_Show_UserUnit), attrRW);
			ADD_UU_AxisOBJ(eOD.HomingJerk, 0,
				"Homing jerk", typeof(UInt32), theAxis.JerkRamps.Jerk(eJerk.HomingJerk, PSD_core.WIZ_Show_UserUnit), attrRW);

			gcatENUM = AppendRootCategory(500, "Position options");
			// The position options are enum rows bound to their object-dictionary entries at
			// subindex 0.
			ADD_PropertyAxisOBJ(c_PSD.FPI_AxS_JR_ResetToPositionMode_Index, "Reset position mode",
				typeof(eBoolValue_I8), theAxis.JerkRamps.ResetPositionMode
				, (uint)eOD.ResetPositionMode, 0);
			ADD_PropertyAxisOBJ(c_PSD.FPI_AxS_JR_RelativeOption_Index, "Relative positioning options",
				typeof(eRelativeOption), theAxis.JerkRamps.RelativeOptionValue
				, (uint)eOD.RelativeOption, 0);

			#region only Rotary axis
			// The direction option is added only when both conditions hold: the motor is rotative
			// and the drive modulo numerator is non-zero. A linear motor, or a rotary one with
			// numerator 0, gets no such row.
			if (theAxis.Motor.MotorTypeIsRotative)
			{
				if (theAxis.UserUnit.DriveModulo_Numerator != 0)
				{
					ADD_PropertyAxisOBJ(c_PSD.FPI_AxS_JR_RotaryAxisDirOption_Index, "Rotary axis direction option",
						typeof(eRotaryAxisDirection), theAxis.JerkRamps.RotaryAxisDirectionOption
						, (uint)eOD.RotaryAxisDirection, 0);
				}
			#endregion
			}
		return true;
		}
		/*---------------------------------------------------------------------*/
		private bool INIT_AxisOperationMode()
		{
			// Unlike the pages above, this method adds rows straight to gcatENUM with fixed row id
			// 101, and its content depends on the device's fieldbus type.
			if (_wizardID != eWizardIds.AxisOperationMode) return false;

			GUI_LoadImage_FB();

			// On EtherCAT the axis mode is forced to M129_Settings_via_Master in the model as soon
			// as the page opens. The row then shows a fixed, read-only text.
			if (_metadata.GetDevice.FB_IsEtherCat)
			{
				gcatENUM = AppendRootCategory(100, string.Format("Axis{0} EtherCAT operation mode", _metadata.AxisNo));
				_metadata.GetAxis.Fieldbus.OperationMode = eOperationMode.M129_Settings_via_Master;
				gpropENUM = AppendManagedProperty(gcatENUM, 101, "operation mode"
					, typeof(string), "Settings via master", "no change possible", new Attribute[] { attrRO });

				return true;
			}
			// The mode text is formatted once for the device's fieldbus type and then shared by
			// the PROFINET and EthernetIP branches.
			string smode= _metadata.GetAxis.Fieldbus.OperationModeSTR(_metadata.GetDevice.FB_Type);
			if (_metadata.GetDevice.FB_IsProfiNet)
			{
				gcatENUM = AppendRootCategory(100, string.Format("Axis{0} PROFINET operation mode", _metadata.AxisNo));
				gpropENUM = AppendManagedProperty(gcatENUM, 101, "operation mode"
					, typeof(string), smode, "select mode", new Attribute[] { attrRW });

				return true;
			}
			// If none of the three bus types matches, the method still returns true, with only the
			// image loaded and no category added.
			if (_metadata.GetDevice.FB_IsEthernetIP)
			{
				gcatENUM = AppendRootCategory(100, string.Format("Axis{0} EthernetIP operation mode", _metadata.AxisNo));
				gpropENUM = AppendManagedProperty(gcatENUM, 101, "operation mode"
					, typeof(string), smode, "select mode", new Attribute[] { attrRW });
			}
			return true;
		}
		/*---------------------------------------------------------------------*/
		private bool INIT_AxisMotor()
		{
			if (_wizardID != eWizardIds.AxisMotor) return false;

			// The motor page is built entirely by MOTOR_ShowInformation. Its false argument is
			// passed through unchanged.
			MOTOR_ShowInformation(false);

			return true;
		}
		private bool INIT_AxisActuator()
		{
			if (_wizardID != eWizardIds.AxisActuator) return false;

			// The ETH resource image is set before the actuator state rows are added.
			this.GUI_SetImage(Properties.Resources.ETH);
			ACTUATOR_ShowState();

			return true;
		}
		private bool INIT_AxisGear()
		{
			if (_wizardID != eWizardIds.AxisGear) return false;

			GEAR_ShowState();

			return true;
		}
		/*---------------------------------------------------------------------*/
		/*---------------------------------------------------------------------*/
		private bool INIT_AxisInputsOutputs()
		{
			// Row ids 101–104 hold the input functions and 111–114 the matching debounce flags.
			// The label "Input n" reads IOconfig.Input(n+1), the function at subindex n+1 and the
			// debounce at subindex n+5 of the DigitalInputs entry. For example, "Input 2" uses
			// Input3, subindex 3 and subindex 7.
			if (_wizardID != eWizardIds.AxisDigitalIO) return false;

			ADD_RootCategory(100, "Inputs");
			ADD_PropertyAxisOBJ(101, "Input 0 function"
				, typeof(eInputFunktionMode), _metadata.GetAxis.IOconfig.Input1
				, (int)eOD.DigitalInputs, 1);
			// Whether the debounce row is writable is decided once, from the function value at
			// build time, by IO_SetRW.
			ADD_PropertyAxisOBJbool(111, "Input 0 debounce"
				, _metadata.GetAxis.IOconfig.Input1Debounce
				, (int)eOD.DigitalInputs, 5
				, IO_SetRW(_metadata.GetAxis.IOconfig.Input1));

			ADD_PropertyAxisOBJ(102, "Input 1 function"
				, typeof(eInputFunktionMode), _metadata.GetAxis.IOconfig.Input2
				, (int)eOD.DigitalInputs, 2);
			ADD_PropertyAxisOBJbool(112, "Input 1 debounce"
				, _metadata.GetAxis.IOconfig.Input2Debounce
				, (int)eOD.DigitalInputs, 6
				, IO_SetRW(_metadata.GetAxis.IOconfig.Input2));

			ADD_PropertyAxisOBJ(103, "Input 2 function"
				, typeof(eInputFunktionMode), _metadata.GetAxis.IOconfig.Input3
				, (int)eOD.DigitalInputs, 3);
			ADD_PropertyAxisOBJbool(113, "Input 2 debounce"
				, _metadata.GetAxis.IOconfig.Input3Debounce
				, (int)eOD.DigitalInputs, 7
				, IO_SetRW(_metadata.GetAxis.IOconfig.Input3));

			ADD_PropertyAxisOBJ(104, "Input 3 function"
				, typeof(eInputFunktionMode), _metadata.GetAxis.IOconfig.Input4
				, (int)eOD.DigitalInputs, 4);
			ADD_PropertyAxisOBJbool(114, "Input 3 debounce"
				, _metadata.GetAxis.IOconfig.Input4Debounce
				, (int)eOD.DigitalInputs, 8
				, IO_SetRW(_metadata.GetAxis.IOconfig.Input4));

			// The shared debounce time uses subindex 9 of the same DigitalInputs entry.
			ADD_PropertyAxisOBJ(115, "Input debounce time"
				, typeof(int), _metadata.GetAxis.IOconfig.InputDebounceTime
				, (int)eOD.DigitalInputs, 9, "");

			// The Outputs category is added with no rows beneath it.
			ADD_RootCategory(200, "Outputs");
			return true;
		}
		/*---------------------------------------------------------------------*/
		private ReadOnlyAttribute IO_SetRW(eInputFunktionMode mode)
		{
			// A debounce row is read-only only when its input is configured as Touchprobe1_Source.
			// Every other function makes it writable.
			if (mode == eInputFunktionMode.Touchprobe1_Source) return attrRO;
			return attrRW;
		}
		/*---------------------------------------------------------------------*/
		private bool INIT_AxisOptimization()
		{
			if (_wizardID != eWizardIds.AxisOptimization) return false;

			// BuildList runs first so that TheOptCatList and TheOptParList are filled before they
			// are read below.
			theAxis.Optimization.BuildList();
			ADD_RootCategory(1, string.Format("Optimization:  Axis {0} <advanced> (readonly)", theAxis.MetaData.AxisNo));
			foreach (PSD_OPT_CAT cat in theAxis.Optimization.TheOptCatList)
			{
				// Each optimisation category gets id cat.ID + 100, so category 3 becomes 103. The
				// category held in gcatENUM is then shown collapsed.
				ADD_RootCategory(cat.ID+100, cat.Name);
				this.ExpandProperty(gcatENUM, false);

				// The whole parameter list is scanned once per category, and only parameters with
				// a matching CatID are considered.
				foreach (PSD_OPT_PAR par in theAxis.Optimization.TheOptParList)
				{
					if (par.CatID == cat.ID)
					{
						// Only parameters with an index above 4096 (0x1000) are listed, so index
						// 4096 itself is skipped and 4097 is shown. Each shown row uses
						// par.IdxSidx as its id and is read-only.
						if (par.Index > 4096)
						{
							ADD_PropertyAxisOBJRO(par.IdxSidx, par.NameX, typeof(string), par.Value, par.Index, par.SubIndex);
						}
					}
				}
			}
			return true;
		}
		/*---------------------------------------------------------------------*/
		private void INIT_AxisFieldBus()
		{
			// The checks are separate ifs, not else-ifs, so every matching bus handler is called.
			// Each one still builds only when _wizardID names its own page, and those handlers
			// clear the grid themselves.
			if (_metadata.GetDevice.FB_IsProfiNet) INIT_AxisFbProfinet();
			if (_metadata.GetDevice.FB_IsEthernetIP) INIT_AxisFbEthernetIP();
			if (_metadata.GetDevice.FB_IsEtherCat) INIT_AxisFbEthercat();
			if (_metadata.GetDevice.FB_IsCANopen) INIT_AxisFbCANopen();

		}
		/*---------------------------------------------------------------------*/
		private string STR_AxisX_operation_mode => string.Format("Axis{0} operation mode", _metadata.AxisNo);

		/*---------------------------------------------------------------------*/
		private bool INIT_AxisFbProfinet()
		{
			if (_wizardID != eWizardIds.AxisFieldbusProfiNet) return false;

			// The page is rebuilt from scratch, so the fieldbus image is loaded after Clear.
			this.Clear();
			GUI_LoadImage_FB();

			// PARAMETER     slot 1&2
			this.ADD_RootCategory(100, "Settings");
			FB_AddSelectedDriveProfile(theAxis, eFieldbusType.Profinet);
			// The operation mode row shows the mode text formatted for the device's fieldbus type.
			// It is bound to subindex 0 of the OperationMode entry.
			ADD_PropertyAxisOBJ(c_PSD.FPI_Tel_OperationMode_Index, STR_AxisX_operation_mode, typeof(string)
				, _metadata.GetAxis.Fieldbus.OperationModeSTR(_metadata.GetDevice.FB_Type)
				, (uint)eOD.OperationMode, 0);
			// The APA row is a device-level setting shared by all axes, not an axis object.
			ADD_Property(c_PSD.FPI_ProfiNetPKW, "Acyclic Parameter Access (APA)", typeof(eProfiNetPKW), _metadata.GetDevice.FieldBus.APA, "");
			ADD_Axis_ErrorReaction((int)eE_PSD_Error.FieldBusInterfaceTimeout, "FBI timeout 0x7583");

			// The mapping rows come after the Settings rows. The process-data and axis mapping
			// categories then follow in that order.
			FB_Add_Edit_Mapping();
			INIT_FB_ProcessDataSize(theAxis, eFieldbusType.Profinet);
			INIT_FB_AxisMapping(theAxis);

			return true;
		}
		/*---------------------------------------------------------------------*/
		private bool INIT_AxisFbEthernetIP()
		{
			if (_wizardID != eWizardIds.AxisFieldbusEthernetIP) return false;

			this.Clear();
			// INIT_OperationMode runs before any row is built, so an undefined mode is replaced
			// before the operation mode row formats its text.
			INIT_OperationMode(theAxis);

			GUI_LoadImage_FB();
			// PARAMETER     slot 1&2
			ADD_RootCategory(100, "Settings");
			FB_AddSelectedDriveProfile(theAxis, eFieldbusType.Ethernet_IP);
			ADD_PropertyAxisOBJ(c_PSD.FPI_Tel_OperationMode_Index, STR_AxisX_operation_mode, typeof(string)
				, _metadata.GetAxis.Fieldbus.OperationModeSTR(_metadata.GetDevice.FB_Type)
				, (uint)eOD.OperationMode, 0);
			ADD_Property(c_PSD.FPI_ProfiNetPKW, "Acyclic Parameter Access (APA)", typeof(eProfiNetPKW), _metadata.GetDevice.FieldBus.APA, "");
			ADD_Axis_ErrorReaction((int)eE_PSD_Error.FieldBusInterfaceTimeout, "FBI timeout 0x7583");

			FB_Add_Edit_Mapping();
			INIT_FB_ProcessDataSize(theAxis, eFieldbusType.Ethernet_IP);
			INIT_FB_AxisMapping(theAxis);

			return true;
		}
		/*---------------------------------------------------------------------*/
		private bool INIT_AxisFbEthercat()
		{
			if (_wizardID != eWizardIds.AxisFieldbusEtherCAT) return false;

			this.Clear();

			// An undefined mode becomes M129_Settings_via_Master here. The INIT_OperationMode call
			// that follows then returns at once, because the mode is no longer
			// M0_NoOperationModedefined. The DS402 default therefore never applies to EtherCAT.
			if (theAxis.Fieldbus.OperationMode == eOperationMode.M0_NoOperationModedefined)
			{
				theAxis.Fieldbus.OperationMode = eOperationMode.M129_Settings_via_Master;
			}
			INIT_OperationMode(theAxis);
			GUI_LoadImage_FB();

			// PARAMETER     slot 1&2
			ADD_RootCategory(100, "Settings");
			FB_AddSelectedDriveProfile(theAxis, eFieldbusType.EtherCAT);
			ADD_PropertyAxisOBJ(c_PSD.FPI_Tel_OperationMode_Index, STR_AxisX_operation_mode, typeof(string)
				, _metadata.GetAxis.Fieldbus.OperationModeSTR(_metadata.GetDevice.FB_Type)
				, (uint)eOD.OperationMode, 0);
			ADD_Property(c_PSD.FPI_ProfiNetPKW, "Acyclic Parameter Access (APA)", typeof(eProfiNetPKW), _metadata.GetDevice.FieldBus.APA, "");
			ADD_Axis_ErrorReaction((int)eE_PSD_Error.FieldBusInterfaceTimeout, "FBI timeout 0x7583");

			FB_Add_Edit_Mapping();
			INIT_FB_ProcessDataSize(theAxis, eFieldbusType.EtherCAT);
			INIT_FB_AxisMapping(theAxis);


			return true;
		}
		/*---------------------------------------------------------------------*/
		private bool INIT_AxisFbCANopen()
		{
			if (_wizardID != eWizardIds.AxisFieldbusCANopen) return false;

			this.Clear();

			// As for EtherCAT, an undefined mode is set to M129 before INIT_OperationMode, which
			// then leaves it unchanged.
			if (theAxis.Fieldbus.OperationMode == eOperationMode.M0_NoOperationModedefined)
			{
				theAxis.Fieldbus.OperationMode = eOperationMode.M129_Settings_via_Master;
			}
			// The CANopen device object is created on first use. The bitrate row and
			// INIT_FB_CANopen_DataSize below both dereference FB_CANopen, so this step must come
			// before them.
			if (_metadata.GetDevice.FB_CANopen==null)
			{
				_metadata.GetDevice.FB_CANopen = new PSD_DEV_FB_CANopen(_metadata.GetDevice);
			}
			INIT_OperationMode(theAxis);
			GUI_LoadImage_FB();

			// PARAMETER     slot 1&2
			ADD_RootCategory(100, "Settings");
			FB_AddSelectedDriveProfile(theAxis, eFieldbusType.CANopen);
			// The label is fixed to "CANopen operation mode" instead of the per-axis
			// STR_AxisX_operation_mode text.
			ADD_PropertyAxisOBJ(c_PSD.FPI_Tel_OperationMode_Index, "CANopen operation mode" , typeof(string)
				, _metadata.GetAxis.Fieldbus.OperationModeSTR(_metadata.GetDevice.FB_Type)
				, (uint)eOD.OperationMode, 0);
			// The bitrate is an enum row bound to subindex 2 of the CANopenFBOperatingMode entry.
			ADD_PropertyAxisOBJ(c_PSD.FPI_CANopenBitrate, "BitRate", typeof(PSD_DEV_FB_CANopen.eCANopenBitRate)
				, _metadata.GetDevice.FB_CANopen.eBitRate
				, (uint)eOD.CANopenFBOperatingMode, 2);

			ADD_Axis_ErrorReaction((int)eE_PSD_Error.FieldBusInterfaceTimeout, "FBI timeout 0x7583");

			// CANopen pages use their own mapping action and PDO size listing instead of
			// FB_Add_Edit_Mapping and INIT_FB_ProcessDataSize.
			FB_Add_Edit_CANopen_Mapping();
			INIT_FB_CANopen_DataSize(_metadata.GetDevice.FB_CANopen);


			return true;
		}
		/*---------------------------------------------------------------------*/
		private void FB_Add_Edit_Mapping()
		{
			// When the selected operation mode has a mapping mode, an action row for the mapping
			// editor is added. Otherwise a read-only note with row id 102 and an empty label takes
			// its place.
			if (theAxis.Fieldbus.OM_HasSelectedMappingMode)
			{
				ADD_ACTION_Property(eActionIds.FB__Edit_Mapping, "Edit Mapping");
			}
			else
			{
				ADD_PropertyRO(102, "", typeof(string), "operation mode allows no mapping", "");
			}
		}
		/*---------------------------------------------------------------------*/
		private void FB_Add_Edit_CANopen_Mapping()
		{
			// Same choice as FB_Add_Edit_Mapping, but the action id opens the CANopen mapping
			// editor.
			if (theAxis.Fieldbus.OM_HasSelectedMappingMode)
			{
				ADD_ACTION_Property(eActionIds.FB__Edit_CANopenMapping, "Edit CANopen mapping");
			}
			else
			{
				ADD_PropertyRO(102, "", typeof(string), "operation mode allows no mapping", "");
			}
		}
		/*---------------------------------------------------------------------*/
		private void FB_AddSelectedDriveProfile(PSD_Ax axis, eFieldbusType fbtype)
		{
			// The selected profile is cast to eDriveProfile so it can be edited as an enum.
			eDriveProfile dp = (eDriveProfile)axis.Fieldbus.SelDriveProfile;
			// In developer mode both the editable profile selector and the size-format row appear.
			// On EthernetIP without developer mode only the size-format row appears. Otherwise
			// neither appears.
			if (_metadata.Core.USER_DevModeActive || _metadata.GetDevice.FB_IsEthernetIP)
			{
				if (_metadata.Core.USER_DevModeActive)
				{
					this.ADD_PropertyAxisOBJ(c_PSD.FPI_ProfiNetSel, "Drive Profile", typeof(eDriveProfile)
						, dp, (uint)eOD.DriveProfileId, 0);
				}
				this.ADD_Property(c_PSD.FPI_ProfiNet_Size_Format, "Size format", typeof(eShowMapping), _metadata.GetDevice.FieldBus.SizeFormat, "");
			}

			// The read-only profile text with row id 301 is always added, formatted for the given
			// bus type.
			this.ADD_PropertyRO(301, "Drive Profile", typeof(string), axis.Fieldbus.DriveProfile(fbtype), "");
		}
		/*---------------------------------------------------------------------*/
		private void INIT_FB_ProcessDataSize(PSD_Ax axis, eFieldbusType fbtype)
		{
			this.ADD_RootCategory(200, "Process Data Size");

			// Rows are added only for axes 1 to 3. An AxisCount of 2 gives rows for axes 1 and 2,
			// and counts above 3 still show only three axes.
			int axisCount = _metadata.GetDevice.AxisCount;
			bool split = (_metadata.GetDevice.AxisCount > 1);
			// isCAN is true for EtherCAT and Ethernet_IP and false for Profinet. It is passed on
			// to every word-count and size-string call.
			bool isCAN = (fbtype == eFieldbusType.EtherCAT || fbtype == eFieldbusType.Ethernet_IP);

			// Each axis's RPDO word count is stored on the device fieldbus object before the row
			// showing that axis's size string is built. A formatter reading A1RxWords therefore
			// sees the fresh count.
			_metadata.GetDevice.FieldBus.A1RxWords = _metadata.GetAxis_(1).Fieldbus.RPDO_GetCountWords(isCAN);
			this.ADD_PropertyRO(113, _metadata.GetDevice.FieldBus.FB_SettingsInfo(1, true, split), typeof(string)
				, _metadata.GetDevice.FieldBus.FB_AnXx_SizeStr(1, true, isCAN), "");
			// The colour is applied to the row held in gpropENUM, which is expected to be the row
			// just added. IsActualAxis_Color compares the given axis with axis number 1.
			this.gpropENUM.Property.BackColor = IsActualAxis_Color(axis, 1);
			if (axisCount > 1)
			{
				_metadata.GetDevice.FieldBus.A2RxWords = _metadata.GetAxis_(2).Fieldbus.RPDO_GetCountWords(isCAN);
				this.ADD_PropertyRO(114, _metadata.GetDevice.FieldBus.FB_SettingsInfo(2, true, split), typeof(string)
					, _metadata.GetDevice.FieldBus.FB_AnXx_SizeStr(2, true, isCAN), "");
				this.gpropENUM.Property.BackColor = IsActualAxis_Color(axis, 2);
			}
			if (axisCount > 2)
			{
				_metadata.GetDevice.FieldBus.A3RxWords = _metadata.GetAxis_(3).Fieldbus.RPDO_GetCountWords(isCAN);
				this.ADD_PropertyRO(115, _metadata.GetDevice.FieldBus.FB_SettingsInfo(3, true, split), typeof(string)
					, _metadata.GetDevice.FieldBus.FB_AnXx_SizeStr(3, true, isCAN), "");
				this.gpropENUM.Property.BackColor = IsActualAxis_Color(axis, 3);
			}

			// The Tx rows reuse row ids 113–115 from the Rx rows. They are built the same way,
			// from TPDO word counts and with the direction flag false.
			_metadata.GetDevice.FieldBus.A1TxWords = _metadata.GetAxis_(1).Fieldbus.TPDO_GetCountWords(isCAN);
			this.ADD_PropertyRO(113, _metadata.GetDevice.FieldBus.FB_SettingsInfo(1, false, split), typeof(string)
				, _metadata.GetDevice.FieldBus.FB_AnXx_SizeStr(1, false, isCAN), "");
			this.gpropENUM.Property.BackColor = IsActualAxis_Color(axis, 1);
			if (axisCount > 1)
			{
				_metadata.GetDevice.FieldBus.A2TxWords = _metadata.GetAxis_(2).Fieldbus.TPDO_GetCountWords(isCAN);
				this.ADD_PropertyRO(114, _metadata.GetDevice.FieldBus.FB_SettingsInfo(2, false, split), typeof(string)
					, _metadata.GetDevice.FieldBus.FB_AnXx_SizeStr(2, false, isCAN), "");
				this.gpropENUM.Property.BackColor = IsActualAxis_Color(axis, 2);
			}
			if (axisCount > 2)
			{
				_metadata.GetDevice.FieldBus.A3TxWords = _metadata.GetAxis_(3).Fieldbus.TPDO_GetCountWords(isCAN);
				this.ADD_PropertyRO(115, _metadata.GetDevice.FieldBus.FB_SettingsInfo(3, false, split), typeof(string)
					, _metadata.GetDevice.FieldBus.FB_AnXx_SizeStr(3, false, isCAN), "");
				this.gpropENUM.Property.BackColor = IsActualAxis_Color(axis, 3);
			}


			this.ADD_RootCategory(250, "Communication Parameters");
			// EthernetIP and EtherCAT add the same pair of green rows 251 and 252. In each row the
			// label uses one direction flag of Get_xx_SizeStr and the value uses the opposite flag
			// of FB_xxxput_SizeStr.
			if (fbtype == eFieldbusType.Ethernet_IP)
			{
				this.ADD_PropertyRO(251, axis.Fieldbus.Get_xx_SizeStr(false, _metadata.GetDevice.FB_Type), typeof(string)
					, _metadata.GetDevice.FieldBus.FB_xxxput_SizeStr(true, isCAN), "");
				this.gpropENUM.Property.BackColor = Color.LightGreen;
				this.ADD_PropertyRO(252, axis.Fieldbus.Get_xx_SizeStr(true, _metadata.GetDevice.FB_Type), typeof(string)
					, _metadata.GetDevice.FieldBus.FB_xxxput_SizeStr(false, isCAN), "");
				this.gpropENUM.Property.BackColor = Color.LightGreen;
			}
			if (fbtype == eFieldbusType.Profinet)
			{
				// On Profinet the APA row and every per-axis PD_IO row share row id 110. There is
				// one PD_IO row per axis up to three.
				this.ADD_PropertyRO(110, "APA_IO", typeof(string)
					, _metadata.GetDevice.FieldBus.FB_APA_1632BitWords(), "");
				this.gpropENUM.Property.BackColor = Color.LightGreen;

				this.ADD_PropertyRO(110, "A1_PD_IO", typeof(string)
					, _metadata.GetDevice.FieldBus.FB_PD_IO_Sizestr(1, false), "");
				this.gpropENUM.Property.BackColor = Color.LightGreen;
				if (axisCount > 1)
				{
					this.ADD_PropertyRO(110, "A2 PD_IO", typeof(string)
						, _metadata.GetDevice.FieldBus.FB_PD_IO_Sizestr(2, false), "");
					this.gpropENUM.Property.BackColor = Color.LightGreen;
				}
				if (axisCount > 2)
				{
					this.ADD_PropertyRO(110, "A3 PD_IO", typeof(string)
						, _metadata.GetDevice.FieldBus.FB_PD_IO_Sizestr(3, false), "");
					this.gpropENUM.Property.BackColor = Color.LightGreen;
				}

			}
			if (fbtype == eFieldbusType.EtherCAT)
			{
				this.ADD_PropertyRO(251, axis.Fieldbus.Get_xx_SizeStr(false, _metadata.GetDevice.FB_Type), typeof(string)
					, _metadata.GetDevice.FieldBus.FB_xxxput_SizeStr(true, isCAN), "");
				this.gpropENUM.Property.BackColor = Color.LightGreen;
				this.ADD_PropertyRO(252, axis.Fieldbus.Get_xx_SizeStr(true, _metadata.GetDevice.FB_Type), typeof(string)
					, _metadata.GetDevice.FieldBus.FB_xxxput_SizeStr(false, isCAN), "");
				this.gpropENUM.Property.BackColor = Color.LightGreen;
			}
		}
		/*---------------------------------------------------------------------*/
		private void INIT_FB_CANopen_DataSize(PSD_DEV_FB_CANopen co)
		{
			// The totals count all RxPDOs (true) and all TxPDOs (false). They are shown as
			// "Output" and "Input" in the Communication Parameters category.
			string RxPDOs_Used = string.Format("{0} bytes", co.Get_used_Bytes_PDOs(true));
			string TxPDOs_Used = string.Format("{0} bytes", co.Get_used_Bytes_PDOs(false));

			ADD_RootCategory(250, "Communication Parameters");
			ADD_PropertyRO("Output", RxPDOs_Used, "");
			this.gpropENUM.Property.BackColor = Color.LightGreen;
			ADD_PropertyRO("Input ", TxPDOs_Used, "");
			this.gpropENUM.Property.BackColor = Color.LightGreen;

			for (int rPDOorder = 1; rPDOorder <= 4; rPDOorder++)
			{
				// Category ids are 210 plus the PDO number, so RxPDO 1–4 use 211–214. The TxPDO
				// categories below reuse the same four ids.
				this.ADD_RootCategory(200 + rPDOorder + 10, string.Format("RxPDO {0}: {1} bytes", rPDOorder, co.Get_used_Bytes_PDOs(true, rPDOorder)));
				// At most four mapped entries are listed per PDO. The loop stops at the first
				// empty sub-entry, so a gap hides any entries after it.
				for (int i = 1; i <= 4; i++)
				{
					PSD_FB_MappingObj rpdo = co.Get_RTxPDOn_si(true, rPDOorder, i);
					if (rpdo != null)
					{
						ADD_PropertyRO(string.Format("RxPDO {0}  {1}", rPDOorder, co.PDO_BuildObjIdxSidx(true, rPDOorder, i)), co.PDO_GetMappingDisplayName(rpdo), "");
					}
					else
						break;
				}
			}
			// An empty read-only row separates the RxPDO listing from the TxPDO listing.
			ADD_PropertyRO("", "", "");
			for (int tPDOorder = 1; tPDOorder <= 4; tPDOorder++)
			{
				this.ADD_RootCategory(200 + tPDOorder + 10, string.Format("TxPDO {0}: {1} bytes", tPDOorder, co.Get_used_Bytes_PDOs(false, tPDOorder)));
				for (int i = 1; i <= 4; i++)
				{
					PSD_FB_MappingObj tpdo = co.Get_RTxPDOn_si(false, tPDOorder, i);
					if (tpdo != null)
					{
						ADD_PropertyRO(string.Format("TxPDO {0}  {1}", tPDOorder, co.PDO_BuildObjIdxSidx(false, tPDOorder, i)), co.PDO_GetMappingDisplayName(tpdo), "");
					}
					else
						break;
				}

				// The inhibit row is added only for a TxPDO that has at least one used PDO. Its
				// label comes from GUI_GetUseInhibitText(1, n) and its value from
				// GUI_GetUseInhibitText(2, n).
				if (co.Get_used_PDOs(false, tPDOorder) > 0)
				{ // mapping entry erst möglich nachdem PDOs benutzt werden

					ADD_PropertyRO(co.GUI_GetUseInhibitText(1, tPDOorder), co.GUI_GetUseInhibitText(2, tPDOorder), ""); // UseInhibit Status/Text
				}
			}


		}
		/*---------------------------------------------------------------------*/
		private void INIT_OperationMode(PSD_Ax axis)
		{
			// A mode that is already set is kept. Only M0_NoOperationModedefined is replaced, with
			// M1 for a DS402 drive profile on the device's bus type and M2 for any other profile.
			if (axis.Fieldbus.OperationMode != eOperationMode.M0_NoOperationModedefined) return;
			if (axis.Fieldbus.DriveProfile_(_metadata.GetDevice.FB_Type) == eDriveProfile.DS402)
			{
				axis.Fieldbus.OperationMode = eOperationMode.M1_OperationMode;
			}
			else
			{
				axis.Fieldbus.OperationMode = eOperationMode.M2_OperationMode;
			}
		}
		#endregion
	}
}
