/*
 * Edits the axis settings of a configuration property grid, working through several wizard pages.
 * The motor methods open a PSDgui_MotManager dialog and, only on OK with a selection, put
 * CloneMotor()'s result into the axis and set the dirty flag. Each of them ends with
 * MOTOR_ShowInformation(false). Each PCHANGED_ handler first compares _wizardID with its own page
 * and returns false when the page differs; otherwise it unboxes the grid value, writes it into the
 * axis or device model and returns true. Depending on the page, it then forwards the event to
 * base.OnPropertyChanged and/or rebuilds the page through an INIT_ method. The world-table handler
 * also recalculates the user units through PSD_core.PSD_CalcUserUnit before rebuilding.
 */
using System;
using System.Windows.Forms;
using VisualHint.SmartPropertyGrid;

namespace DorveRel
{
  /// <summary>
  /// Wizard für Konfiguration
  /// </summary>
  partial class PSDgui_CfgGrid : VisualHint.SmartPropertyGrid.PropertyGrid
  {
    /// <summary>
    /// Achse: Import Motor
    /// </summary>
    private void MOTOR_ImportFromRepository()
    {
      // The dialog opens in repository selector mode and gets the current device; the model
      // changes only after the dialog returns.
      PSDgui_MotManager frm = new PSDgui_MotManager(PSDgui_MotManager.eMotorManagerMode.WizardMotorSelector, _metadata.GetDevice);

      // On Cancel or any result other than OK, the axis motor stays as it is, but the information
      // refresh at the end still runs.
      if (frm.ShowDialog() == DialogResult.OK)
      {
        // OK without a selected motor changes nothing and does not set the dirty flag.
        if (frm.SelectedMotor != null)
        {
          // The axis receives the result of CloneMotor() rather than the dialog's SelectedMotor
          // object itself.
          _metadata.GetAxis.Motor = frm.SelectedMotor.CloneMotor();
          PSD_Device device = _metadata.GetDevice;


          // Rated values are pulled from the device only when the extension reports them missing
          // and a device exists; without a device, the motor is kept as selected.
          if (_metadata.GetAxis.Motor.Extension1.RP_IsNotActive_NominalValueMissing)
          {
            if (device != null)
            {
              _metadata.GetAxis.Motor.Extension1.RP_GetValues_NEW_(device);
            }
          }
          // The dirty flag is set for every accepted selection, whether or not values were loaded
          // above.
          ACTION_SetDirtyFlag();
        }
      }
      // Runs on every path, Cancel included, so the shown information always matches the axis
      // motor after the dialog closes.
      MOTOR_ShowInformation(false); // erzwingen
    }


    private void MOTOR_ImportFromCustomerRepository()
    {
      // Same flow as the repository import, but the dialog opens in customer-motor selector mode;
      // the nominal-value check and dirty flag are handled identically.
      PSDgui_MotManager frm = new PSDgui_MotManager(PSDgui_MotManager.eMotorManagerMode.WizardCustomerMotorSelector, _metadata.GetDevice);

      if (frm.ShowDialog() == DialogResult.OK)
      {
        if (frm.SelectedMotor != null)
        {
          _metadata.GetAxis.Motor = frm.SelectedMotor.CloneMotor();
          PSD_Device device = _metadata.GetDevice;


          if (_metadata.GetAxis.Motor.Extension1.RP_IsNotActive_NominalValueMissing)
          {
            if (device != null)
            {
              _metadata.GetAxis.Motor.Extension1.RP_GetValues_NEW_(device);
            }
          }
          ACTION_SetDirtyFlag();
        }
      }
      MOTOR_ShowInformation(false); // erzwingen
    }

    private void MOTOR_CreateNewMotor()
    {
      // Create mode: there is no nominal-value check on the new motor, unlike the two import
      // paths.
      PSDgui_MotManager frm = new PSDgui_MotManager(PSDgui_MotManager.eMotorManagerMode.CreateAndEditNewMotor, _metadata.GetDevice);

      if (frm.ShowDialog() == DialogResult.OK)
      {
        if (frm.SelectedMotor != null)
        {
          _metadata.GetAxis.Motor = frm.SelectedMotor.CloneMotor();
        }

        // Unlike the import paths, the dirty flag is set on OK even when SelectedMotor is null.
        ACTION_SetDirtyFlag();
      }
      MOTOR_ShowInformation(false); // erzwingen
    }


    private void MOTOR_EditExistingMotor()
    {
      // Edit mode: the dialog is given the axis motor to edit through MOTOR_SetEditMotor below,
      // before ShowDialog is called.
      PSDgui_MotManager frm = new PSDgui_MotManager(PSDgui_MotManager.eMotorManagerMode.EditMotor, _metadata.GetDevice);

      // Motor klonen, wegen NullReference bei "Abbrechen" oder "Übernehmen"
      PSD_Ax_Motor editmotor = _metadata.GetAxis.Motor.CloneMotor();

      // The dialog works on the clone, so the axis keeps its own motor object until the OK branch
      // replaces it.
      frm.MOTOR_SetEditMotor(editmotor);


      if (frm.ShowDialog() == DialogResult.OK)
      {
        if (frm.SelectedMotor != null)
        {
          _metadata.GetAxis.Motor = frm.SelectedMotor.CloneMotor();
          // After replacement, RP_Update2 runs on every accepted edit with the current device,
          // without the null-device check used by the import paths.
          _metadata.GetAxis.Motor.Extension1.RP_Update2(_metadata.GetDevice);
          ACTION_SetDirtyFlag();
        }
      }

      MOTOR_ShowInformation(false); // erzwingen
    }


    private void MOTOR_TestCsvExport()
    {
      // Round-trip check of the CSV format: the current motor is exported, parsed back, and
      // exported again, so csv1 and csv2 can be compared.
      string csv1 = PSD_core.PSD_ExportMotorToCSV(_metadata.GetAxis.Motor);

      PSD_Ax_Motor motor = PSD_core.PSD_ImportMotorFromCSV(csv1);
      string csv2 = PSD_core.PSD_ExportMotorToCSV(motor);

      Clipboard.Clear();
      // {0} is the newline, {1} and {2} the two exports, so the clipboard holds csv1, newline,
      // csv2, newline; identical halves mean the round trip kept every exported field.
      string result = string.Format("{1}{0}{2}{0}", Environment.NewLine,
                                                     csv1,
                                                     csv2);
      Clipboard.SetText(result);
    }




    /// <summary>
    /// Event PropertyChanged: Achse - Motor
    /// </summary>
    /// <param name="e"></param>
    private bool PCHANGED_AxisMotor(PropertyChangedEventArgs e)
    {
      // Returning false tells the caller this handler did not take the event because another
      // wizard page is active.
      if (_wizardID != eWizardIds.AxisMotor) return false;

      // Each branch unboxes this object to the exact type its model field needs; in C#, a boxed
      // value unboxes only to its own type, so a boxed uint cast to int throws
      // InvalidCastException.
      object value = e.PropertyEnum.Property.Value.GetValue();
      int id = e.PropertyEnum.Property.Id;

      // The tests are separate ifs, not else-if, so every matching test runs; all paths reach
      // MOTOR_ShowInformation and return true.
      if (id == (int)eCFG_AxisMotorIDs.TEMP_AWL__TemperatureWarnLevel)
      {
        theAxis.Motor.TemperatureWarnLevel_set((int)value, false);
      }

      if (id == (int)eCFG_AxisMotorIDs.WPN__WarningNode)
      {
        // The warning node is stored under the key SERCOSERROR_WARNADDOFFSET +
        // APP_MOTOR_TEMPERATURE, the same key that the id branch further down writes through.
        theAxis.ErrorReactions.SetWarningValue(PSD_Device.SERCOSERROR_WARNADDOFFSET + c_PSD_Error.APP_MOTOR_TEMPERATURE, (int)value);
      }

      if (id == (int)eCFG_AxisMotorIDs.IX_NominalValuesBasis)
      {
        // The selection text is recognised by its leading digit and space: "0 ..." selects
        // Nominal_0 and "1 ..." selects Alternative_1. Any other text leaves AB_UserSelection
        // unchanged, but the deactivation and update below still run.
        if (value.ToString().StartsWith("0 "))
        {
          theAxis.Motor.Extension1.AB_UserSelection = eUserselection.Nominal_0;
        }
        else
        {
          if (value.ToString().StartsWith("1 "))
          {
            theAxis.Motor.Extension1.AB_UserSelection = eUserselection.Alternative_1;
          }
        }
        theAxis.Motor.Extension1.RP_Active = false; // Grundwertquelle wird umgeschaltet.
        // RP_Active is cleared first, so RP_Update2 works with the extension inactive after the
        // source change.
        theAxis.Motor.Extension1.RP_Update2(_metadata.GetDevice);
      }


      if (id == (int)eCFG_AxisMotorIDs.RP_EXT_ACTIVE)
      {
        // Checked: the extension is activated, and rated values are loaded only if RP_IsInvalid2
        // reports them invalid. Unchecked: it is deactivated and values are reloaded from the
        // device.
        if ((bool)value)
        {
          theAxis.Motor.Extension1.RP_Active = true;
          if (theAxis.Motor.Extension1.RP_IsInvalid2)
          {
            theAxis.Motor.Extension1.RP_GetRatedValues();
          }
        }
        else
        {
          theAxis.Motor.Extension1.RP_Active = false;
          theAxis.Motor.Extension1.RP_GetValues_NEW_(_metadata.GetDevice);
        }
      }
      if (id == (int)eCFG_AxisMotorIDs.RP_EXT_RG1_THS)
      {
        // These three RP__ values are unboxed as uint, so the grid properties must hold boxed uint
        // values.
        theAxis.Motor.Extension1.RP__Current = (uint)value;
      }
      if (id == (int)eCFG_AxisMotorIDs.RP_EXT_RG2_THD)
      {
        theAxis.Motor.Extension1.RP__Speed = (uint)value;
      }
      if (id == (int)eCFG_AxisMotorIDs.RP_EXT_RG3_THM)
      {
        theAxis.Motor.Extension1.RP__TorqueForce = (uint)value;
      }

      if (id == (int)eCFG_AxisMotorIDs.SI_AdditiveMassInertiaVariant)
      {
        theAxis.Motor.Extension1.AdditiveMassInertiaVariant = (eAdditiveInertiaMass)value;
      }
      // A property whose id is itself the warning key writes through that id directly, matching
      // the WarningNode branch above.
      if (id == PSD_Device.SERCOSERROR_WARNADDOFFSET + c_PSD_Error.APP_MOTOR_TEMPERATURE)
      {
        theAxis.ErrorReactions.SetWarningValue(id, (int)value);
      }

      // Runs for every change on this page, including ids no branch matched.
      MOTOR_ShowInformation(false); // erzwingen
      return true;
    }

    /// <summary>
    /// Event PropertyChanged: Achse - Zulässige Grenzwerte (Supervision)
    /// </summary>
    /// <param name="e"></param>
    private bool PCHANGED_AxisSupervision(PropertyChangedEventArgs e)
    {
      if (_wizardID != eWizardIds.AxisSupervision) return false;

      object value = e.PropertyEnum.Property.Value.GetValue();
      PSD_Ax axis = _metadata.GetAxis;

      // Each matched branch writes one Supervision field, forwards the event to the base grid and
      // reports it handled. The casts differ (int, uint, ushort) and must match each property's
      // boxed type.
      if (e.PropertyEnum.Property.Id == c_PSD.FPI_SuMotorCurLi)
      {
        // Motor Strom positiv
        _metadata.GetAxis.Supervision.CurrentLimit = (int)value;
        base.OnPropertyChanged(e);
        return true;

      }
      else if (e.PropertyEnum.Property.Id == c_PSD.FPI_SuMotorSpeLiP)
      {
        // Motor Speed positiv
        _metadata.GetAxis.Supervision.PosSpeed = (uint)value;
        base.OnPropertyChanged(e);
        return true;

      }
      else if (e.PropertyEnum.Property.Id == c_PSD.FPI_SuMotorSpeLiN)
      {
        // Motor Speed negativ
        _metadata.GetAxis.Supervision.NegSpeed = (uint)value;
        base.OnPropertyChanged(e);
        return true;

      }
      else if (e.PropertyEnum.Property.Id == c_PSD.FPI_SuMotorCurLiP)
      {
        // MCS Current Limit positive direction
        _metadata.GetAxis.Supervision.CurrentMax = (ushort)value;
        base.OnPropertyChanged(e);
        return true;
      }
      else if (e.PropertyEnum.Property.Id == c_PSD.FPI_SuMotorCurLiN)
      {
        // MCS Current Limit negative direction 
        _metadata.GetAxis.Supervision.CurrentMin = (ushort)value;
        base.OnPropertyChanged(e);
        return true;
      }
      else if (e.PropertyEnum.Property.Id == c_PSD.FPI_SuPositionWindow)
      {
        _metadata.GetAxis.Supervision.PositionWindow = (int)value;
        base.OnPropertyChanged(e);
        return true;
      }
      else if (e.PropertyEnum.Property.Id == c_PSD.FPI_SuPositionWindowTime)
      {
        _metadata.GetAxis.Supervision.PositionWindowTime = (int)value;
        base.OnPropertyChanged(e);
        return true;
      }

      else if (e.PropertyEnum.Property.Id == c_PSD.FPI_SuPositionWindowAutomatic)
      {
        // A bool that links the in-position window to the target position value.
        _metadata.GetAxis.Supervision.LinkInPositionwindowToTargetPositionValue = (bool)value;
        base.OnPropertyChanged(e);
        return true;
      }

      else if (e.PropertyEnum.Property.Id == c_PSD.FPI_SuFollowingErrorWindow)
      {
        _metadata.GetAxis.Supervision.FollowingErrorWindow = (uint)value;
        base.OnPropertyChanged(e);
        return true;

      }
      else if (e.PropertyEnum.Property.Id == c_PSD.FPI_SuFollowingErrorTime)
      {
        _metadata.GetAxis.Supervision.FollowingErrorWindowTime = (ushort)value;
        base.OnPropertyChanged(e);
        return true;

      }
      else if (e.PropertyEnum.Property.Id > 0x2000)
      {
        _metadata.GetAxis.ErrorReactions.SetValue(e.PropertyEnum.Property.Id, (eErrorReaction)value);
        base.OnPropertyChanged(e);
        return true;
      }
      else
      {
        // Unmatched ids are still forwarded to the base grid and counted as handled.
        base.OnPropertyChanged(e);
        return true;
      }

    }





    /// <summary>
    /// Event PropertyChanged: Achse - Fehlerreaktionen
    /// </summary>
    /// <param name="e"></param>
    private bool PCHANGED_AxisErrorReactions(PropertyChangedEventArgs e)
    {
      if (_wizardID != eWizardIds.AxisErrorReactions) return false;

      // Every property on this page is an error reaction keyed by its property id; the value must
      // be a boxed eErrorReaction.
      _metadata.GetAxis.ErrorReactions.SetValue(e.PropertyEnum.Property.Id, (eErrorReaction)e.PropertyEnum.Property.Value.GetValue());
      base.OnPropertyChanged(e);
      return true;
    }


    /// <summary>
    /// Event PropertyChanged: Achse - Fehlerreaktionen PLC
    /// </summary>
    /// <param name="e"></param>
    private bool PCHANGED_AxisPLCProgramming(PropertyChangedEventArgs e)
    {
      if (_wizardID != eWizardIds.AxisPLCProgramming) return false;

        // Handled exactly like the error-reaction page: the property id is the key and the value
        // an eErrorReaction.
        _metadata.GetAxis.ErrorReactions.SetValue(e.PropertyEnum.Property.Id, (eErrorReaction)e.PropertyEnum.Property.Value.GetValue());
        base.OnPropertyChanged(e);
      
      return true;
    }

    /// <summary>
    /// Event PropertyChanged: Achse - Ruckbegrenzung
    /// </summary>
    /// <param name="e"></param>
    private bool PCHANGED_AxisJerkRamps(PropertyChangedEventArgs e)
    {
      if (_wizardID != eWizardIds.AxisJerkRamps) return false;

      // Read once for the enum branches below; the SetJerk call reads the grid value again itself.
      object value = e.PropertyEnum.Property.Value.GetValue();

      // User-unit properties are tried first. When SET_UU_AxisObject consumes the change, the page
      // is rebuilt instead of calling base.OnPropertyChanged.
      if (SET_UU_AxisObject(e))
      {
        INIT_AxisJerkRamps();
        return true;
      }

      // SetJerk receives the id, the user-unit display flag and the raw value, and returns true
      // when it owns that id. The page is then rebuilt so dependent jerk values are shown again.
      if (theAxis.JerkRamps.SetJerk(e.PropertyEnum.Property.Id, PSD_core.WIZ_Show_UserUnit, e.PropertyEnum.Property.Value.GetValue()))
      {
        INIT_AxisJerkRamps();
        return true;
      }

      if (e.PropertyEnum.Property.Id == c_PSD.FPI_AxS_JR_ResetToPositionMode_Index) // Rücksetzen auf Positionsmodus
      {
        theAxis.JerkRamps.ResetPositionMode = (eBoolValue_I8)value;
        base.OnPropertyChanged(e);
        return true;
      }

      if (e.PropertyEnum.Property.Id == c_PSD.FPI_AxS_JR_RelativeOption_Index) // Relativoption
      {
        theAxis.JerkRamps.RelativeOptionValue = (eRelativeOption)value;
        base.OnPropertyChanged(e);
        return true;
      }

      if (e.PropertyEnum.Property.Id == c_PSD.FPI_AxS_JR_RotaryAxisDirOption_Index) // drehende Achse
      {
        theAxis.JerkRamps.RotaryAxisDirectionOption = (eRotaryAxisDirection)value;
        base.OnPropertyChanged(e);
        return true;
      }
      // Any remaining id is forwarded to the base grid and reported handled, without writing to
      // the model.
      base.OnPropertyChanged(e);
      return true;
    }



    /// <summary>
    /// Event PropertyChanged: Achse - Optimierung
    /// </summary>
    /// <param name="e"></param>
    private bool PCHANGED_AxisOptimization(PropertyChangedEventArgs e)
    {
      if (_wizardID != eWizardIds.AxisOptimization) return false;

      // This page writes nothing into the model; it only forwards the event.
      base.OnPropertyChanged(e);
      return true;
    }

    /// <summary>
    /// Event PropertyChanged: Achse - Fieldbus Profinet
    /// </summary>
    /// <param name="e"></param>
    private bool PCHANGED_AxisFbProfinet(PropertyChangedEventArgs e)
    {
      if (_wizardID != eWizardIds.AxisFieldbusProfiNet) return false;

      if (e.PropertyEnum.Property.Id == c_PSD.FPI_Tel_OperationMode_Index)
      {
        // The operation mode arrives as its display string and is parsed by SetOperationMode.
        _metadata.GetAxis.Fieldbus.SetOperationMode((string)e.PropertyEnum.Property.Value.GetValue());

        // --- Falls sich die Betriebsart geändert hat, muss ein neues Mapping erstellt werden
        _metadata.GetAxis.Fieldbus.ACT_DeleteMapping();
        // The mapping is deleted on every write of this property, even if the same mode is chosen
        // again. The mapping editor opens only when the new mode has a selected mapping mode.
        if (_metadata.GetAxis.Fieldbus.OM_HasSelectedMappingMode)
        {
          _metadata.Core.FieldBus_EditMapping(_metadata);
        }


        base.OnPropertyChanged(e);
        // Rebuilding after base.OnPropertyChanged lets the page's ranges follow the new mode.
        INIT_AxisFbProfinet(); // Bereich anpassen
        return true;
      }

      if (e.PropertyEnum.Property.Id == c_PSD.FPI_ProfiNetPKW)
      {
        // The PKW setting is stored on the device's FieldBus, not on the axis's Fieldbus.
        _metadata.GetDevice.FieldBus.APA = (eProfiNetPKW)e.PropertyEnum.Property.Value.GetValue();

        base.OnPropertyChanged(e);
        INIT_AxisFbProfinet(); // Bereich anpassen
        return true;
      }

      if (e.PropertyEnum.Property.Id == c_PSD.FPI_ProfiNetSel)
      {
        eDriveProfile profileSellist = (eDriveProfile)e.PropertyEnum.Property.Value.GetValue();

        // Profiles are compared as short: choosing the same profile again keeps the mapping, and
        // only a different profile deletes it.
        if ((short)profileSellist != (short)_metadata.GetAxis.Fieldbus.SelDriveProfile)
        {
          _metadata.GetAxis.Fieldbus.ACT_DeleteMapping(); // Mapping löschen
        }
        _metadata.GetAxis.Fieldbus.SelDriveProfile = (short)profileSellist;

        // --- Falls sich die Betriebsart geändert hat, muss ein neues Mapping erstellt werden
        base.OnPropertyChanged(e);
        INIT_AxisFbProfinet(); // Bereich anpassen
        return true;
      }

      if (e.PropertyEnum.Property.Id == c_PSD.FPI_ProfiNet_Size_Format)
      {
        // Only the display format is changed; the existing mapping is left in place.
        _metadata.GetDevice.FieldBus.SizeFormat = (eShowMapping)e.PropertyEnum.Property.Value.GetValue();
        // kein Mapping löschen -> kein Abfragen, da gelesen wird "32 Bit (TRUNC)" vom Drive 
        base.OnPropertyChanged(e);
        INIT_AxisFbProfinet(); // Bereich anpassen
        return true;
      }


      // Any other id is taken as an error reaction. Unlike the branches above, it neither forwards
      // to the base grid nor rebuilds the page.
      _metadata.GetAxis.ErrorReactions.SetValue(e.PropertyEnum.Property.Id, (eErrorReaction)e.PropertyEnum.Property.Value.GetValue());
      return true;
    }

    /// <summary>
    /// Event PropertyChanged: Achse - Fieldbus Eternet IP
    /// </summary>
    /// <param name="e"></param>
    private bool PCHANGED_AxisFbEthernetIP(PropertyChangedEventArgs e)
    {
      // Same structure and ProfiNet property ids as the Profinet handler; only the page guard and
      // the INIT_AxisFbEthernetIP rebuild differ.
      if (_wizardID != eWizardIds.AxisFieldbusEthernetIP) return false;

      if (e.PropertyEnum.Property.Id == c_PSD.FPI_Tel_OperationMode_Index)
      {
        _metadata.GetAxis.Fieldbus.SetOperationMode((string)e.PropertyEnum.Property.Value.GetValue());

        // --- Falls sich die Betriebsart geändert hat, muss ein neues Mapping erstellt werden
        _metadata.GetAxis.Fieldbus.ACT_DeleteMapping();
        if (_metadata.GetAxis.Fieldbus.OM_HasSelectedMappingMode)
        {
          _metadata.Core.FieldBus_EditMapping(_metadata);
        }


        base.OnPropertyChanged(e);
        INIT_AxisFbEthernetIP(); // Bereich anpassen
        return true;
      }

      if (e.PropertyEnum.Property.Id == c_PSD.FPI_ProfiNetPKW)
      {
        _metadata.GetDevice.FieldBus.APA = (eProfiNetPKW)e.PropertyEnum.Property.Value.GetValue();

        base.OnPropertyChanged(e);
        INIT_AxisFbEthernetIP(); // Bereich anpassen
        return true;
      }

      if (e.PropertyEnum.Property.Id == c_PSD.FPI_ProfiNetSel)
      {
        eDriveProfile profileSellist = (eDriveProfile)e.PropertyEnum.Property.Value.GetValue();

        if ((short)profileSellist != (short)_metadata.GetAxis.Fieldbus.SelDriveProfile)
        {
          _metadata.GetAxis.Fieldbus.ACT_DeleteMapping(); // Mapping löschen
        }
        _metadata.GetAxis.Fieldbus.SelDriveProfile = (short)profileSellist;

        // --- Falls sich die Betriebsart geändert hat, muss ein neues Mapping erstellt werden
        base.OnPropertyChanged(e);
        INIT_AxisFbEthernetIP(); // Bereich anpassen
        return true;
      }

      if (e.PropertyEnum.Property.Id == c_PSD.FPI_ProfiNet_Size_Format)
      {
        _metadata.GetDevice.FieldBus.SizeFormat = (eShowMapping)e.PropertyEnum.Property.Value.GetValue();
        // kein Mapping löschen -> kein Abfragen, da gelesen wird "32 Bit (TRUNC)" vom Drive 
        base.OnPropertyChanged(e);
        INIT_AxisFbEthernetIP(); // Bereich anpassen
        return true;
      }


      _metadata.GetAxis.ErrorReactions.SetValue(e.PropertyEnum.Property.Id, (eErrorReaction)e.PropertyEnum.Property.Value.GetValue());
      return true;
    }




    /// <summary>
    /// Event PropertyChanged: Achse - Ethercat
    /// </summary>
    /// <param name="e"></param>
    private bool PCHANGED_AxisFbEtherCat(PropertyChangedEventArgs e)
    {
      // Same structure and ProfiNet property ids as the Profinet handler; only the page guard and
      // the INIT_AxisFbEthercat rebuild differ.
      if (_wizardID != eWizardIds.AxisFieldbusEtherCAT) return false;

      if (e.PropertyEnum.Property.Id == c_PSD.FPI_Tel_OperationMode_Index)
      {
        _metadata.GetAxis.Fieldbus.SetOperationMode((string)e.PropertyEnum.Property.Value.GetValue());

        // --- Falls sich die Betriebsart geändert hat, muss ein neues Mapping erstellt werden
        _metadata.GetAxis.Fieldbus.ACT_DeleteMapping();
        if (_metadata.GetAxis.Fieldbus.OM_HasSelectedMappingMode)
        {
          _metadata.Core.FieldBus_EditMapping(_metadata);
        }


        base.OnPropertyChanged(e);
        INIT_AxisFbEthercat(); // Bereich anpassen
        return true;
      }

      if (e.PropertyEnum.Property.Id == c_PSD.FPI_ProfiNetPKW)
      {
        _metadata.GetDevice.FieldBus.APA = (eProfiNetPKW)e.PropertyEnum.Property.Value.GetValue();

        base.OnPropertyChanged(e);
        INIT_AxisFbEthercat(); // Bereich anpassen
        return true;
      }

      if (e.PropertyEnum.Property.Id == c_PSD.FPI_ProfiNetSel)
      {
        eDriveProfile profileSellist = (eDriveProfile)e.PropertyEnum.Property.Value.GetValue();

        if ((short)profileSellist != (short)_metadata.GetAxis.Fieldbus.SelDriveProfile)
        {
          _metadata.GetAxis.Fieldbus.ACT_DeleteMapping(); // Mapping löschen
        }
        _metadata.GetAxis.Fieldbus.SelDriveProfile = (short)profileSellist;

        // --- Falls sich die Betriebsart geändert hat, muss ein neues Mapping erstellt werden
        base.OnPropertyChanged(e);
        INIT_AxisFbEthercat(); // Bereich anpassen
        return true;
      }

      if (e.PropertyEnum.Property.Id == c_PSD.FPI_ProfiNet_Size_Format)
      {
        _metadata.GetDevice.FieldBus.SizeFormat = (eShowMapping)e.PropertyEnum.Property.Value.GetValue();
        // kein Mapping löschen -> kein Abfragen, da gelesen wird "32 Bit (TRUNC)" vom Drive 
        base.OnPropertyChanged(e);
        INIT_AxisFbEthercat(); // Bereich anpassen
        return true;
      }


      _metadata.GetAxis.ErrorReactions.SetValue(e.PropertyEnum.Property.Id, (eErrorReaction)e.PropertyEnum.Property.Value.GetValue());
      return true;
    }




    /// <summary>
    /// Event PropertyChanged: Achse - Canopen
    /// </summary>
    /// <param name="e"></param>
    private bool PCHANGED_AxisFbCANopen(PropertyChangedEventArgs e)
    {
      if (_wizardID != eWizardIds.AxisFieldbusCANopen) return false;

      if (e.PropertyEnum.Property.Id == c_PSD.FPI_Tel_OperationMode_Index)
      {
        // Unlike the other fieldbus pages, the mapping is not deleted before editing, and the
        // CANopen-specific mapping editor is used.
        _metadata.GetAxis.Fieldbus.SetOperationMode((string)e.PropertyEnum.Property.Value.GetValue());


        // --- Falls sich die Betriebsart geändert hat, muss ein neues Mapping erstellt werden
        if (_metadata.GetAxis.Fieldbus.OM_HasSelectedMappingMode)
        {
          _metadata.Core.FieldBus_EditCANopenMapping(_metadata);
        }

        // No branch on this page calls base.OnPropertyChanged, and only an operation-mode change
        // rebuilds the page.
        INIT_AxisFbCANopen(); // Bereich anpassen
        return true;
      }
      if (e.PropertyEnum.Property.Id == c_PSD.FPI_CANopenBitrate)
      {
        // The bit rate is stored on the device and unboxed as ushort.
        _metadata.GetDevice.FB_CANopen.BitRate = (ushort)e.PropertyEnum.Property.Value.GetValue();
        return true;
      }

      if (e.PropertyEnum.Property.Id == c_PSD.FPI_ProfiNetSel)
      {
        eDriveProfile profileSellist = (eDriveProfile)e.PropertyEnum.Property.Value.GetValue();

        // As on the other fieldbus pages, the mapping is deleted only when the chosen profile
        // differs from the stored one.
        if ((short)profileSellist != (short)_metadata.GetAxis.Fieldbus.SelDriveProfile)
        {
          _metadata.GetAxis.Fieldbus.ACT_DeleteMapping(); // Mapping löschen
        }
        _metadata.GetAxis.Fieldbus.SelDriveProfile = (short)profileSellist;

        return true;
      }

      if (e.PropertyEnum.Property.Id == c_PSD.FPI_ProfiNet_Size_Format)
      {
        _metadata.GetDevice.FieldBus.SizeFormat = (eShowMapping)e.PropertyEnum.Property.Value.GetValue();

        // kein Mapping löschen -> kein Abfragen, da gelesen wird "32 Bit (TRUNC)" vom Drive 

        return true;
      }

      // Remaining ids are taken as error reactions, with no base call and no rebuild.
      _metadata.GetAxis.ErrorReactions.SetValue(e.PropertyEnum.Property.Id, (eErrorReaction)e.PropertyEnum.Property.Value.GetValue());
      return true;
    }



    /// <summary>
    /// Event PropertyChanged: Achse - Umrechnungstabelle
    /// </summary>
    /// <param name="e"></param>
    private bool PCHANGED_AxisWorld(PropertyChangedEventArgs e)
    {
      if (_wizardID != eWizardIds.AxisWorld) return false;

      // The value goes into the class member value rather than a local, and the branches below
      // read it from there.
      value = e.PropertyEnum.Property.Value.GetValue();

      // Called with the page tag and the event before any branch is tested, so it runs for every
      // change on this page.
      RS_GM_PC("Ax-World", e);

      // The branches edit UU. Only those that call PCHANGED_AxisWorld_Calc pass it on for
      // recalculation and store the result back in theAxis.UserUnit.
      PSD_Ax_UserUnit UU = theAxis.UserUnit;

      if (e.PropertyEnum.Property.Id == c_PSD.FPI_WorldTable_Feed_Index)
      {
        // PAR_Range_UInt receives the property, the new value and the current Feed. Feed is also
        // copied into UU_Numerator; for example, Feed 360 with DrivingShaftRevolutions 1 gives a
        // user-unit ratio of 360/1.
        UU.Feed = PAR_Range_UInt(e.PropertyEnum.Property, value, UU.Feed);
        UU.UU_Numerator = UU.Feed;
        PCHANGED_AxisWorld_Calc(UU);
        return true;
      }
      else if (e.PropertyEnum.Property.Id == c_PSD.FPI_WorldTable_DrivingShaftRevolutions_Index)
      {
        UU.DrivingShaftRevolutions = PAR_Range_UInt(e.PropertyEnum.Property, value, UU.DrivingShaftRevolutions);
        // The revolutions become the user-unit denominator, paired with Feed as the numerator set
        // above.
        UU.UU_Denominator = UU.DrivingShaftRevolutions;
        PCHANGED_AxisWorld_Calc(UU);
        return true;
      }
      else if (e.PropertyEnum.Property.Id == c_PSD.FPI_WorldTable_InvertMotorRotation_Index)
      {
        UU.InvertMotorRotation = (eInvertMotorDirection)value;
        PCHANGED_AxisWorld_Calc(UU);
        return true;
      }
      else if (e.PropertyEnum.Property.Id == c_PSD.FPI_WorldTable_GearMotorShaftRevolution_Index)
      {
        // Gear revolutions and the velocity, acceleration and jerk factors below are stored raw,
        // with no recalculation or page rebuild.
        UU.GearMotorShaftRevolution = (uint)value;
        return true;
      }
      else if (e.PropertyEnum.Property.Id == c_PSD.FPI_WorldTable_GearDrivingShaftRevolution_Index)
      {
        UU.GearDrivingShaftRevolution = (uint)value;
        return true;
      }




      else if (e.PropertyEnum.Property.Id == c_PSD.FPI_WorldTable_VelocityFactor_Numerator_Index)
      {
        UU.VelocityFactor_Numerator = (uint)value;
        return true;
      }
      else if (e.PropertyEnum.Property.Id == c_PSD.FPI_WorldTable_VelocityFactor_Denominator_Index)
      {
        UU.VelocityFactor_Denominator = (uint)value;
        return true;
      }

      else if (e.PropertyEnum.Property.Id == c_PSD.FPI_WorldTable_AccelerationFactor_Numerator_Index)
      {
        UU.AccelerationFactor_Numerator = (uint)value;
        return true;
      }
      else if (e.PropertyEnum.Property.Id == c_PSD.FPI_WorldTable_AccelerationFactor_Denominator_Index)
      {
        UU.AccelerationFactor_Denominator = (uint)value;
        return true;
      }

      else if (e.PropertyEnum.Property.Id == c_PSD.FPI_WorldTable_JerkFactor_Numerator_Index)
      {
        UU.JerkFactor_Numerator = (uint)value;
        return true;
      }
      else if (e.PropertyEnum.Property.Id == c_PSD.FPI_WorldTable_JerkFactor_Denominator_Index)
      {
        UU.JerkFactor_Denominator = (uint)value;
        return true;
      }
      else if (SET_UU_AxisObject(e))
      {
        PCHANGED_AxisWorld_Calc(UU);
        return true;
      }
      else if (e.PropertyEnum.Property.Id == c_PSD.FPI_WorldTable_DriveModulo_Numerator_Index)
      {
        // Modulo and user-unit ratio parts go through PAR_Range_UInt with their current value and
        // then trigger a recalculation.
        UU.DriveModulo_Numerator = PAR_Range_UInt(e.PropertyEnum.Property, value, UU.DriveModulo_Numerator);
        PCHANGED_AxisWorld_Calc(UU);
        return true;
      }
      else if (e.PropertyEnum.Property.Id == c_PSD.FPI_WorldTable_DriveModulo_Denominator_Index)
      {
        UU.DriveModulo_Denominator = PAR_Range_UInt(e.PropertyEnum.Property, value, UU.DriveModulo_Denominator);
        PCHANGED_AxisWorld_Calc(UU);
        return true;
      }

      else if (e.PropertyEnum.Property.Id == c_PSD.FPI_WorldTable_UserUnits_Numerator_Index)
      {
        UU.UU_Numerator = PAR_Range_UInt(e.PropertyEnum.Property, value, UU.UU_Numerator);
        PCHANGED_AxisWorld_Calc(UU);
        return true;
      }
      else if (e.PropertyEnum.Property.Id == c_PSD.FPI_WorldTable_UserUnits_Denominator_Index)
      {
        UU.UU_Denominator = PAR_Range_UInt(e.PropertyEnum.Property, value, UU.UU_Denominator);
        PCHANGED_AxisWorld_Calc(UU);
        return true;
      }

      else if (e.PropertyEnum.Property.Id == c_PSD.FPI_WorldTable_UserUnits_Name_Index)
      {
        // The unit name is set through SetUserUnitName and then recalculated like the numeric
        // parts.
        UU.SetUserUnitName((string)value);
        PCHANGED_AxisWorld_Calc(UU);
        return true;
      }


      else if (e.PropertyEnum.Property.Id == c_PSD.FPI_WorldTable_OptUserUnits_Numerator_Index)
      {
        UU.UU_MotorShaft_Numerator = PAR_Range_UInt(e.PropertyEnum.Property, value, UU.UU_MotorShaft_Numerator);
        PCHANGED_AxisWorld_Calc(UU);
        return true;
      }
      else if (e.PropertyEnum.Property.Id == c_PSD.FPI_WorldTable_OptUserUnits_Denominator_Index)
      {
        UU.UU_MotorShaft_Denominator = PAR_Range_UInt(e.PropertyEnum.Property, value, UU.UU_MotorShaft_Denominator);
        PCHANGED_AxisWorld_Calc(UU);
        return true;
      }



      // SM izw EXP
      else if (e.PropertyEnum.Property.Id == c_PSD.FPI_WorldTable_ENCOWIZ_ScalingIncs_Index)
      {
        // The encoder-wizard scaling values are stored as given, with no recalculation.
        UU.SM_ScalingIncs = (uint)value;
        return true;
      }
      else if (e.PropertyEnum.Property.Id == c_PSD.FPI_WorldTable_ENCOWIZ_ScalingMotorTurns1_Index)
      {
        UU.SM_ScalingMotorTurns1 = (uint)value;
        return true;
      }

      else if (e.PropertyEnum.Property.Id == c_PSD.FPI_WorldTable_ENCOWIZ_ScalingMotorTurns2_Index)
      {
        UU.SM_ScalingMotorTurns2 = (uint)value;
        return true;
      }

      else if (e.PropertyEnum.Property.Id == c_PSD.FPI_WorldTable_ENCOWIZ_ScalingGearOutput1_Index)
      {
        UU.SM_ScalingGearOutput1 = (uint)value;
        return true;
      }
      else if (e.PropertyEnum.Property.Id == c_PSD.FPI_WorldTable_ENCOWIZ_ScalingGearOutput2_Index)
      {
        UU.SM_ScalingGearOutput2 = (uint)value;
        return true;
      }

      else if (e.PropertyEnum.Property.Id == c_PSD.FPI_WorldTable_ENCOWIZ_ScalingUnits_Index)
      {
        UU.SM_ScalingUnits = (uint)value;
        return true;
      }

      else if (e.PropertyEnum.Property.Id == c_PSD.FPI_WorldTable_ENCOWIZ_InvertDirection_Index)
      {
        // The invert flag is mirrored into InvertMotorRotation but, unlike the direct
        // InvertMotorRotation branch, triggers no recalculation.
        UU.SM_InvertDirection = (bool)value;
        if (UU.SM_InvertDirection)
        {
          UU.InvertMotorRotation = eInvertMotorDirection.Inverted;
        }
        else
        {
          UU.InvertMotorRotation = eInvertMotorDirection.NonInverted;
        }
        return true;
      }


      // Ids that no branch matches are reported handled without any change.
      return true;
    }

    /// <summary>
    /// Neu rechnen, wenn etwas an einem Parameter geändert wurden
    /// </summary>
    private void PCHANGED_AxisWorld_Calc(PSD_Ax_UserUnit userunit)
    {
      // PSD_CalcUserUnit returns the computed units, which replace theAxis.UserUnit; the string is
      // a label passed with the call. INIT_AxisWorld runs after the assignment, so the page is
      // rebuilt from the new values.
      theAxis.UserUnit = PSD_core.PSD_CalcUserUnit(userunit, "Changed AxisWorld Calc");
      INIT_AxisWorld();
    }
  }
}
