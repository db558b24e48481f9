/*
 * Handles value edits on the axis wizard pages of a property grid and writes each new value into
 * the axis configuration. Each PCHANGED_ handler first compares _wizardID with its own page and
 * returns false on a mismatch, so the caller can offer the event to the next page's handler. A
 * matching handler reads the new value, picks the target field by the property Id and usually
 * returns true. Object-backed rows get Ids of the form index*256+subindex from ID_Calc when
 * ADD_UU_AxisOBJ creates them. SET_UU_AxisObject writes those rows back, and PAR_Calc and
 * PAR_Calc_UU split the Id again, optionally scaling by the user-unit factor.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DorveRel;
using VisualHint.SmartPropertyGrid;
using Timer = System.Threading.Timer;

namespace DorveRel
{
	// ----- PropertyGrid Events


	internal partial class PSDgui_CfgGrid
	{
		#region ========== PropertyChanged (axis) ==========
		/// <summary>
		/// Handles a property change on the axis inertia page.
		/// Returns TRUE, if this page is the active one.
		/// </summary>
		private bool PCHANGED_AxisInertia(VisualHint.SmartPropertyGrid.PropertyChangedEventArgs e)
		{
			// The page guard comes first: returning false tells the caller this handler did not
			// take the event.
			if (_wizardID != eWizardIds.AxisInertia)
				return false;

			// The new value goes into the shared field value, which every branch below casts.
			// Unboxing to UInt32 or bool throws InvalidCastException if the grid holds another
			// boxed type.
			value = e.PropertyEnum.Property.Value.GetValue();
			RS_GM_PC("Ax-Inertia", e);
		
			// Ids 101 and 102 hold the inertia minimum and maximum, and 201 and 202 the linear
			// external-load bounds. Each writes the same number into both the plain field and its
			// _RES twin so the pair stays equal.
			if (e.PropertyEnum.Property.Id == 101)
			{
				UInt32 u32 = (UInt32) value;
				_metadata.GetAxis.UserUnit.InertiaMinimum_RES = u32;
				_metadata.GetAxis.UserUnit.InertiaMinimum = u32;
				return true;
			}
			else if (e.PropertyEnum.Property.Id == 201)
			{
				UInt32 u32 = (UInt32) value;
				_metadata.GetAxis.Motor.LinMinimumExternalLoad = u32;
				_metadata.GetAxis.Motor.LinMinimumExternalLoad_RES = u32;
				return true;
			}
			else if (e.PropertyEnum.Property.Id == 102)
			{
				UInt32 u32 = (UInt32) value;
				_metadata.GetAxis.UserUnit.InertiaMaximum_RES = u32;
				_metadata.GetAxis.UserUnit.InertiaMaximum = u32;
				return true;
			}
			else if (e.PropertyEnum.Property.Id == 202)
			{
				UInt32 u32 = (UInt32) value;
				_metadata.GetAxis.Motor.LinMaximumExternalLoad = u32;
				_metadata.GetAxis.Motor.LinMaximumExternalLoad_RES = u32;
				return true;
			}
			else if (e.PropertyEnum.Property.Id == 103)
			{
				// Toggling "unknown" rebuilds the page with INIT_AxisInertia, so rows that depend
				// on the flag are redrawn.
				_metadata.GetAxis.UserUnit.InertiaUnknown = (bool) value;
				this.INIT_AxisInertia();
				return true;
			}

			// Ids that match no branch are still reported as handled, although nothing is stored.
			return true;
		}

		private bool PCHANGED_AxisLimits(VisualHint.SmartPropertyGrid.PropertyChangedEventArgs e)
		{
			if (_wizardID != eWizardIds.AxisLimits)
				return false;

			value = e.PropertyEnum.Property.Value.GetValue();
			RS_GM_PC("Ax-Limits", e);

			// The user-unit object rows are tried first. Their Ids, such as 0x607D02, lie far
			// above the small page Ids below, so the two sets never collide.
			if (SET_UU_AxisObject(e)) return true;

			if (e.PropertyEnum.Property.Id == 102)
			{
				theAxis.ErrorReactions.SWPositiveLimit = (eErrorReaction) value;
				return true;
			}
			else if (e.PropertyEnum.Property.Id == 112)
			{
				theAxis.ErrorReactions.SWNegativeLimit = (eErrorReaction) value;
				return true;
			}
			else if (e.PropertyEnum.Property.Id == 202)
			{
				theAxis.ErrorReactions.HWLimitSwitchPositiv = (eErrorReaction) value;
				return true;
			}
			else if (e.PropertyEnum.Property.Id == 212)
			{
				theAxis.ErrorReactions.HWLimitSwitchNegativ = (eErrorReaction) value;
				return true;
			}
			else if (e.PropertyEnum.Property.Id == 313)
			{
				// The range helper gets the property, the new value and the current field value,
				// and its result replaces the field.
				theAxis.Supervision.CurrentMax =
					this.PAR_Range_UInt16(e.PropertyEnum.Property, value, theAxis.Supervision.CurrentMax);
				return true;
			}
			else if (e.PropertyEnum.Property.Id == 314)
			{
				theAxis.Supervision.CurrentMin =
					this.PAR_Range_UInt16(e.PropertyEnum.Property, value, theAxis.Supervision.CurrentMin);
				return true;
			}
			else if (e.PropertyEnum.Property.Id == 315)
			{
				theAxis.Limits.SpeedLimit2 = this.PAR_Range_UInt(
					e.PropertyEnum.Property, value, theAxis.Limits.SpeedLimit2);
				return true;
			}
			else if (e.PropertyEnum.Property.Id == 401)
			{
				theAxis.Supervision.FollowingErrorWindow = this.PAR_Range_UInt(
					e.PropertyEnum.Property, value, theAxis.Supervision.FollowingErrorWindow);
				return true;
			}
			else if (e.PropertyEnum.Property.Id == 402)
			{
				theAxis.Supervision.FollowingErrorWindowTime =
					this.PAR_Range_UInt16(e.PropertyEnum.Property, value,
						theAxis.Supervision.FollowingErrorWindowTime);
				return true;
			}
			else if (e.PropertyEnum.Property.Id == 501)
			{
				theAxis.Supervision.PositionWindow = this.PAR_Range_Int(
					e.PropertyEnum.Property, value, theAxis.Supervision.PositionWindow);
				return true;
			}
			else if (e.PropertyEnum.Property.Id == 502)
			{
				theAxis.Supervision.PositionWindowTime = this.PAR_Range_Int(
					e.PropertyEnum.Property, value, theAxis.Supervision.PositionWindowTime);
				return true;
			}
			else if (e.PropertyEnum.Property.Id == 701)
			{
				theAxis.Supervision.VelocityWindow =
					this.PAR_Range_UInt16(e.PropertyEnum.Property, value,
						theAxis.Supervision.VelocityWindow);
				// Only this supervision row also passes the event on to the base grid.
				base.OnPropertyChanged(e);
				return true;
			}
			else if (e.PropertyEnum.Property.Id == 702)
			{
				theAxis.Supervision.VelocityWindowTime =
					this.PAR_Range_UInt16(e.PropertyEnum.Property, value,
						theAxis.Supervision.VelocityWindowTime);
				return true;
			}
			else if (e.PropertyEnum.Property.Id == 801)
			{
				theAxis.Supervision.VelocityTreshhold =
					this.PAR_Range_UInt16(e.PropertyEnum.Property, value,
						theAxis.Supervision.VelocityTreshhold);
				return true;
			}
			else if (e.PropertyEnum.Property.Id == 802)
			{
				theAxis.Supervision.VelocityThresholdTime =
					this.PAR_Range_UInt16(e.PropertyEnum.Property, value,
						theAxis.Supervision.VelocityThresholdTime);
				return true;
			}
			else if (e.PropertyEnum.Property.Id == 901)
			{
				theAxis.Supervision.AboveVelocityTreshhold = this.PAR_Range_UInt(
					e.PropertyEnum.Property, value, theAxis.Supervision.AboveVelocityTreshhold);
				return true;
			}
			else if (e.PropertyEnum.Property.Id == 902)
			{
				theAxis.Supervision.AboveVelocityThresholdTime =
					this.PAR_Range_UInt16(e.PropertyEnum.Property, value,
						theAxis.Supervision.AboveVelocityThresholdTime);
				return true;
			}
			else
			{
				// Any Id not matched above is treated as an error-reaction entry and stored
				// through ErrorReactions.SetValue. For Id 0x7311 the grid is also cleared and the
				// limits page rebuilt, and clearing first keeps the old rows from staying next to
				// the new ones.
				theAxis.ErrorReactions.SetValue(e.PropertyEnum.Property.Id, (eErrorReaction) value);
				if (e.PropertyEnum.Property.Id == 0x7311)
				{
					base.Clear();
					INIT_AxisLimits();
				}

				return true;
			}
		}

		private bool PCHANGED_AxisHoming(VisualHint.SmartPropertyGrid.PropertyChangedEventArgs e)
		{
			if (_wizardID != eWizardIds.AxisHoming)
				return false;

			value = e.PropertyEnum.Property.Value.GetValue();
			RS_GM_PC("Ax-Homing", e);

			// The homing mode is handled before the user-unit rows and the jerk ramps, so Id 101
			// never reaches them.
			if (e.PropertyEnum.Property.Id == 101)
			{
				theAxis.Homing.HomingMode = (eHomingMode) value;
				return true;
			}

			if (SET_UU_AxisObject(e)) return true;

			// SetJerk returns true when it recognises the Id, given the user-unit display flag.
			// The page is then rebuilt so rows derived from the jerk values refresh.
			if (theAxis.JerkRamps.SetJerk(e.PropertyEnum.Property.Id, PSD_core.WIZ_Show_UserUnit, e.PropertyEnum.Property.Value.GetValue()))
			{
				INIT_AxisHoming();
				return true;
			}

			if (e.PropertyEnum.Property.Id == 107)
			{
				// If the adjustment read from the axis metadata is above 180, the value is capped
				// at 180, written back into the grid cell, and false is returned. An entry of 200,
				// for example, is shown as 180. Values of 180 or less fall through to the final
				// return true.
				theAxis.Homing.MnSwitchAdjustment = (Int16) value;
				if (_metadata.GetAxis.Homing.MnSwitchAdjustment > 180)
				{
					theAxis.Homing.MnSwitchAdjustment = 180;
					e.PropertyEnum.Property.Value.SetValue(theAxis.Homing.MnSwitchAdjustment);
					return false;
				}
			}
			else if (e.PropertyEnum.Property.Id == 108)
			{
				theAxis.JerkRamps.HomingJerk = (UInt32) value;
				return true;
			}
			else if (e.PropertyEnum.Property.Id == 109)
			{
				theAxis.Homing.MnPosTargetAfterHoming = (bool) value;
				return true;
			}
			else if (e.PropertyEnum.Property.Id == 110)
			{
				theAxis.Homing.MnUseTorqueLimitAsHoming = (bool) value;
				return true;
			}
			else if (e.PropertyEnum.Property.Id == 111)
			{
				theAxis.Homing.MnTorqueLimit = (UInt16) value;
				return true;
			}
			else if (e.PropertyEnum.Property.Id == 112)
			{
				theAxis.Homing.MultiTurnEmulation = (bool) value;
				return true;
			}
			else if (e.PropertyEnum.Property.Id == 113)
			{
				// This branch has no return of its own and ends at the final return true.
				theAxis.Homing.MultiTurnEmulationWindow = this.PAR_Range_UInt(
					e.PropertyEnum.Property, value, theAxis.Homing.MultiTurnEmulationWindow);
			}
			else if (e.PropertyEnum.Property.Id == 114)
			{
				theAxis.Homing.StoreEncoderPosAfterHoming = (bool) value;
				return true;
			}

			return true;
		}

		private bool PCHANGED_AxisInputsOutputs(VisualHint.SmartPropertyGrid.PropertyChangedEventArgs e)
		{
			if (_wizardID != eWizardIds.AxisDigitalIO)
				return false;

			// Unlike the other pages, this handler keeps the value in a local instead of the
			// shared value field.
			var objValue = e.PropertyEnum.Property.Value.GetValue();

			if (e.PropertyEnum.Property.Id == 101)
			{
				// Ids 101 to 104 map to inputs 1 to 4 for the bounce-time setter.
				IO_SetBounceTime(e, 1); 
				return true;
			}
			else if  (e.PropertyEnum.Property.Id == 102)
			{
				IO_SetBounceTime(e, 2); 
				return true;
			}
			else if (e.PropertyEnum.Property.Id == 103)
			{
				IO_SetBounceTime(e, 3); 
				return true;
			}
			else if (e.PropertyEnum.Property.Id == 104)
			{
				IO_SetBounceTime(e, 4); 
				return true;
			}
			else if (e.PropertyEnum.Property.Id == 111)
			{
				// Ids 111 to 114 set the debounce flag of inputs 1 to 4 and then forward the event
				// to the base grid.
				_metadata.GetAxis.IOconfig.Input1Debounce = (bool) e.PropertyEnum.Property.Value.GetValue();
				base.OnPropertyChanged(e);
				return true;
			}
			else if (e.PropertyEnum.Property.Id == 112)
			{
				_metadata.GetAxis.IOconfig.Input2Debounce = (bool) e.PropertyEnum.Property.Value.GetValue();
				base.OnPropertyChanged(e);
				return true;
			}
			else if (e.PropertyEnum.Property.Id == 113)
			{
				_metadata.GetAxis.IOconfig.Input3Debounce = (bool) e.PropertyEnum.Property.Value.GetValue();
				base.OnPropertyChanged(e);
				return true;
			}
			else if (e.PropertyEnum.Property.Id == 114)
			{
				_metadata.GetAxis.IOconfig.Input4Debounce = (bool) e.PropertyEnum.Property.Value.GetValue();
				base.OnPropertyChanged(e);
				return true;
			}
			else if (e.PropertyEnum.Property.Id == 115)
			{
				// Id 115 is the shared debounce time, range-handled as an int.
				_metadata.GetAxis.IOconfig.InputDebounceTime =
					this.PAR_Range_Int(e.PropertyEnum.Property, objValue,
						_metadata.GetAxis.IOconfig.InputDebounceTime);
				base.OnPropertyChanged(e);
				return true;
			}
			else
			{
				// Unrecognised Ids are only forwarded to the base grid.
				base.OnPropertyChanged(e);
				return true;
			}
		}

		private bool PCHANGED_AxisActuator(VisualHint.SmartPropertyGrid.PropertyChangedEventArgs e)
		{
			if (_wizardID != eWizardIds.AxisActuator)
				return false;

			// The actuator page stores nothing here and only forwards the event.
			base.OnPropertyChanged(e);
			return true;
		}

		private bool PCHANGED_AxisGear(VisualHint.SmartPropertyGrid.PropertyChangedEventArgs e)
		{
			if (_wizardID != eWizardIds.AxisGear)
				return false;

			// The gear page likewise only forwards the event.
			base.OnPropertyChanged(e);
			return true;
		}

		private bool PCHANGED_AxisInfo(VisualHint.SmartPropertyGrid.PropertyChangedEventArgs e)
		{
			if (_wizardID != eWizardIds.AxisInfo)
				return false;

			if (e.PropertyEnum.Property.Id == 201)
			{
				// Only the axis name comment (Id 201) is stored. Other Ids on this page are
				// accepted without effect.
				theAxis.MetaData.AxisNameComment = (string)e.PropertyEnum.Property.Value.GetValue();
				return true;
			}

			return true;
		}

		#endregion ========== PropertyChanged (axis) ==========

		#region  ------------- PLC Events ---------------

		private void PLC_EditRecipeTable()
		{
			// Opens the recipe editor for the current axis as a modal dialog. ShowDialog blocks
			// until it closes, and its result is ignored.
			PSDgui_Recipe dlg = new PSDgui_Recipe(_metadata.Core.thePSD, _metadata.AxisNo);
			dlg.ShowDialog();
		}

		#endregion  ------------- PLC Events ---------------

		private int ID_Calc(int idx, int sidx)
		{
			// Packs an object index and subindex into one property Id, for example idx 0x607D with
			// sidx 2 gives 0x607D02. PAR_Calc reverses this with /256 and &0xFF, which only
			// round-trips while sidx is below 256.
			return (idx * 256) + sidx;
		}

		private string UU_Unit(PSD_Object o)
		{
			// Returns the unit text for the object's user-unit type, chosen by the global
			// user-unit display flag.
			return theAxis.UserUnit.Get_UserUnit(PSD_core.WIZ_Show_UserUnit, o.UU_GetUserUnitType);
		}

		private void ADD_UU_AxisOBJ(int idx, int sidx, string propName, Type valueType, object initValue, ReadOnlyAttribute attr)
		{
			// The row Id is built from index and subindex so later handlers can recover the object
			// from the Id alone.
			int ID = ID_Calc(idx, sidx);

			// The metadata starts from index, subindex, developer mode and axis number, then is
			// replaced by the enriched copy that PSD_OBJ_UpdateMetaData returns.
			PSD_OBJ_Metadata md = new PSD_OBJ_Metadata(idx, sidx, _metadata.Core.USER_DevModeActive, _metadata.AxisNo);
			md.SetName(propName);
			md = PSD_core.PSD_OBJ_UpdateMetaData(md);
			
			// The cached object is kept in the shared ObjInfo field, which the unit text lookups
			// below read.
			ObjInfo = PSD_core.PSD_GetObjFromCache(idx, sidx);
			// In user-unit mode the row becomes a Double, and the initial value, min and max are
			// converted with UU2Inc_Value. The unit text is set for the user-unit display.
			if (PSD_core.WIZ_Show_UserUnit)
			{
				valueType = typeof(Double);
				initValue = theAxis.UserUnit.UU2Inc_Value(ObjInfo.UU_GetUserUnitType, initValue);

				md.Min = theAxis.UserUnit.UU2Inc_Value(ObjInfo.UU_GetUserUnitType, md.Min);
				md.Max = theAxis.UserUnit.UU2Inc_Value(ObjInfo.UU_GetUserUnitType, md.Max);
				md.Unit = theAxis.UserUnit.Get_UserUnit(true, ObjInfo.UU_GetUserUnitType);
			}

			// The new row is appended under the current category gcatENUM and kept in the shared
			// gpropENUM field for the steps below.
			gpropENUM = AppendManagedProperty(gcatENUM, ID, propName, valueType, initValue, "", attr);

			// With a valid description file, the row takes the file's comment and its name plus
			// the unit suffix.
			if (md.DescriptionFileIsValid)
			{
				gpropENUM.Property.Comment = md.comment;
				gpropENUM.Property.Tag = md;
				gpropENUM.Property.DisplayName = $"{md.Name} {UU_Unit(ObjInfo)}";
			}
			else
			{
				// Without a description file, only developer mode adds a diagnostic comment with
				// the object Id, min, max and default when known, and the file path. In both
				// branches the metadata is stored in the row's Tag.
				if (_metadata.Core.USER_DevModeActive)
				{
					string s = $"Wizard info: {md.INFO_id_sidx}{Environment.NewLine}" + "no wizard information available !";
					if (md.FLAG_hasMinMax)
					{
						s = $"{s}{Environment.NewLine}min {md.Min} ... max {md.Max}    default: {md.Default} {Environment.NewLine}";
					}

					s = $"{s}{Environment.NewLine} {md.FilePath}{Environment.NewLine}";
					gpropENUM.Property.Comment = s;
				}

				gpropENUM.Property.Tag = md;
				// Keeps the grid's display name and appends the unit text.
				gpropENUM.Property.DisplayName = $"{gpropENUM.Property.DisplayName} {UU_Unit(ObjInfo)}";
			}
		}

		private bool SET_UU_AxisObject(VisualHint.SmartPropertyGrid.PropertyChangedEventArgs e)
		{
			// Maps object-backed row Ids (index*256+subindex, for example 0x607D02 is index
			// 0x607D, subindex 2) to axis fields. It returns false when the Id is not one of them
			// so the page handler can go on to its own Ids. These helpers take only the property
			// and the current field value, not a separate new value.
			if (e.PropertyEnum.Property.Id == 0x607D02)
			{
				theAxis.Limits.SWLimitPos =
					this.PAR_UU_Range_Int(e.PropertyEnum.Property, theAxis.Limits.SWLimitPos);
				return true;
			}
			else if (e.PropertyEnum.Property.Id == 0x607D01)
			{
				theAxis.Limits.SWLimitNeg =
					this.PAR_UU_Range_Int(e.PropertyEnum.Property, theAxis.Limits.SWLimitNeg);
				return true;
			}
			else if (e.PropertyEnum.Property.Id == 0x320000)
			{
				theAxis.Supervision.PosSpeed =
					this.PAR_UU_Range_UInt(e.PropertyEnum.Property, theAxis.Supervision.PosSpeed);
				return true;
			}
			else if (e.PropertyEnum.Property.Id == 0x320100)
			{
				theAxis.Supervision.NegSpeed =
					this.PAR_UU_Range_UInt(e.PropertyEnum.Property, theAxis.Supervision.NegSpeed);
				return true;
			}
			else if (e.PropertyEnum.Property.Id == 0x606500)
			{
				// The same following-error field can also be set by Id 401 on the limits page, so
				// two rows may write it.
				theAxis.Supervision.FollowingErrorWindow = this.PAR_UU_Range_UInt(
					e.PropertyEnum.Property, theAxis.Supervision.FollowingErrorWindow);
				return true;
			}
			else if (e.PropertyEnum.Property.Id == 0x606700)
			{
				theAxis.Supervision.PositionWindow =
					this.PAR_UU_Range_Int(e.PropertyEnum.Property, theAxis.Supervision.PositionWindow);
				return true;
			}
			else if (e.PropertyEnum.Property.Id == 0x606D00)
			{
				theAxis.Supervision.VelocityWindow = this.PAR_UU_Range_UInt16(
					e.PropertyEnum.Property, theAxis.Supervision.VelocityWindow);
				return true;
			}
			else if (e.PropertyEnum.Property.Id == 0x606F00)
			{
				theAxis.Supervision.VelocityTreshhold = this.PAR_UU_Range_UInt16(
					e.PropertyEnum.Property, theAxis.Supervision.VelocityTreshhold);
				return true;
			}
			else if (e.PropertyEnum.Property.Id == 0x320201)
			{
				theAxis.Supervision.AboveVelocityTreshhold = this.PAR_UU_Range_UInt(
					e.PropertyEnum.Property, theAxis.Supervision.AboveVelocityTreshhold);
				return true;
			}

			else if (e.PropertyEnum.Property.Id == 0x607C00)
			{
				theAxis.Homing.MnOffset = this.PAR_UU_Range_Int(
					e.PropertyEnum.Property, theAxis.Homing.MnOffset);
				return true;
			}
			else if (e.PropertyEnum.Property.Id == 0x345800)
			{
				theAxis.Homing.MnPosition = this.PAR_UU_Range_Int(
					e.PropertyEnum.Property, theAxis.Homing.MnPosition);
				return true;
			}
			else if (e.PropertyEnum.Property.Id == 0x609901)
			{
				theAxis.Homing.MnSpeedSearchForSwitch = this.PAR_UU_Range_UInt(
					e.PropertyEnum.Property, theAxis.Homing.MnSpeedSearchForSwitch);
				return true;
			}
			else if (e.PropertyEnum.Property.Id == 0x609902)
			{
				theAxis.Homing.MnSpeedSearchForZero = this.PAR_UU_Range_UInt(
					e.PropertyEnum.Property, theAxis.Homing.MnSpeedSearchForZero);
				return true;
			}
			else if (e.PropertyEnum.Property.Id == 0x609A00)
			{
				theAxis.JerkRamps.HomingAccDec =
					this.PAR_UU_Range_UInt(e.PropertyEnum.Property, theAxis.JerkRamps.HomingAccDec);
				return true;
			}
			else if (e.PropertyEnum.Property.Id == 0x342800)
			{
				theAxis.JerkRamps.StopAccDec =
					this.PAR_UU_Range_UInt(e.PropertyEnum.Property, theAxis.JerkRamps.StopAccDec);
				return true;
			}
			else if (e.PropertyEnum.Property.Id == 0x343800)
			{
				theAxis.JerkRamps.ErrorAccDec =
					this.PAR_UU_Range_UInt(e.PropertyEnum.Property, theAxis.JerkRamps.ErrorAccDec);
				return true;
			}
			else if (e.PropertyEnum.Property.Id == 0x608300)
			{
				theAxis.JerkRamps.PositioningAcc =
					this.PAR_UU_Range_UInt(e.PropertyEnum.Property, theAxis.JerkRamps.PositioningAcc);
				return true;
			}
			else if (e.PropertyEnum.Property.Id == 0x346A00)
			{
				theAxis.JerkRamps.JogVelocity =
					this.PAR_UU_Range_UInt(e.PropertyEnum.Property, theAxis.JerkRamps.JogVelocity);
				return true;
			}
			else if (e.PropertyEnum.Property.Id == 0x608400)
			{
				theAxis.JerkRamps.PositioningDec =
					this.PAR_UU_Range_UInt(e.PropertyEnum.Property, theAxis.JerkRamps.PositioningDec);
				return true;
			}
			else if (e.PropertyEnum.Property.Id == 0x346800)
			{
				theAxis.JerkRamps.JogAcceleration =
					this.PAR_UU_Range_UInt(e.PropertyEnum.Property, theAxis.JerkRamps.JogAcceleration);
				return true;
			}
			else if (e.PropertyEnum.Property.Id == 0x346E00)
			{
				theAxis.JerkRamps.JogDeceleration =
					this.PAR_UU_Range_UInt(e.PropertyEnum.Property, theAxis.JerkRamps.JogDeceleration);
				return true;
			}
			else if (e.PropertyEnum.Property.Id == 0x344800)
			{
				theAxis.JerkRamps.VelocityAccDec =
					this.PAR_UU_Range_UInt(e.PropertyEnum.Property, theAxis.JerkRamps.VelocityAccDec);
				return true;
			}
			else if (e.PropertyEnum.Property.Id == 0x34A800)
			{
				theAxis.JerkRamps.GearingAccDec =
					this.PAR_UU_Range_UInt(e.PropertyEnum.Property, theAxis.JerkRamps.GearingAccDec);
				return true;
			}
			else if (e.PropertyEnum.Property.Id == 0x31200B)
			{
				theAxis.UserUnit.DriveModulo_Numerator =
					this.PAR_UU_Range_UInt(e.PropertyEnum.Property, theAxis.UserUnit.DriveModulo_Numerator);
				return true;
			}

			return false;
		}

		private PAR_RangeResult  PAR_Calc_UU(Property theProperty, object value, object _min, object _max)
		{
			PAR_RangeResult Result = new PAR_RangeResult();

			// Splits the Id back into index and subindex, for example 0x607D02 gives Idx 0x607D
			// and Sidx 2, and looks up the cached object.
			Result.Idx = theProperty.Id / 256;
			Result.Sidx = theProperty.Id & 0xFF;
			ObjInfo = PSD_core.PSD_GetObjFromCache(Result.Idx, Result.Sidx);
			// Parses the value's text, so non-numeric text throws FormatException.
			Result.NewValue = double.Parse(value.ToString());

			if (PSD_core.WIZ_Show_UserUnit)
			{
				// The factor comes from the object's user-unit type. A zero factor is replaced by
				// 1 so the min and max divisions below stay finite.
				Result.UU_k_faktor = theAxis.UserUnit.UU2Inc(ObjInfo.UU_GetUserUnitType);
				if (Result.UU_k_faktor == 0d)
				{
					Result.UU_k_faktor = 1d;
				}
			}
			else
			{
				Result.UU_k_faktor = 1d;
			}

			// Converts to increments and rounds toward negative infinity. With factor 1000 and
			// input 1.2345, this gives floor(1234.5) = 1234. With factor 1 and input -1.5, it
			// gives -2.
			Result.NewValue_INCR = Math.Floor(Result.UU_k_faktor * Result.NewValue);

			try
			{
				// The bounds are divided by the factor into display units, for example max 100000
				// with factor 1000 becomes 100. If the conversion fails, the field keeps the value
				// the new PAR_RangeResult gave it.
				Result.min = Convert.ToDouble(_min) / Result.UU_k_faktor;
			}
			catch
			{
			}

			try
			{
				Result.max = Convert.ToDouble(_max) / Result.UU_k_faktor;
			}
			catch
			{
			}

			return Result;
		}

		private PAR_RangeResult PAR_Calc(Property theProperty, object value, object _min, object _max)
		{
			// Does the same split and parse as PAR_Calc_UU but without unit scaling: the factor is
			// fixed at 1 and the new value is only floored.
			PAR_RangeResult Result = new PAR_RangeResult();

			Result.Idx = theProperty.Id / 256;
			Result.Sidx = theProperty.Id & 0xFF;
			ObjInfo = PSD_core.PSD_GetObjFromCache(Result.Idx, Result.Sidx);
			Result.NewValue = double.Parse(value.ToString());
			Result.UU_k_faktor = 1;
			Result.NewValue_INCR = Math.Floor(Result.NewValue);

			// These conversions are not wrapped, so an unconvertible bound throws to the caller. A
			// null bound converts to 0.
			Result.min = Convert.ToDouble(_min);
			Result.max = Convert.ToDouble(_max);

			return Result;
		}
	}
}
