/*
 * Dispatches hyperlink clicks in the configuration property grid to device, axis, motor, safety,
 * fieldbus and PLC actions, and provides helpers for range-checking edited numeric values and for
 * appending properties with description metadata. The clicked property's Id is read as an
 * eActionIds value. Most actions hand a command enum plus an argument string to
 * _metadata.Core.ExecuteCmdArgs; others open a dialog and then rebuild the affected grid part
 * through an INIT_ method. New properties go through ADD_Property or ADD_PropertySAF, which append
 * to the category held in gcatENUM and leave the new property in gpropENUM for the caller to
 * style. The PSD_OBJ_Metadata they attach as Tag is where PAR__CheckRange later reads Min, Max,
 * Name and Unit from, and the PAR_Range_ wrappers turn its verdict into either the new value or a
 * supplied default.
 */
namespace DorveRel
{
    using System;
    using System.Dynamic;
    using VisualHint.SmartPropertyGrid;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;

    internal partial class PSDgui_CfgGrid : VisualHint.SmartPropertyGrid.PropertyGrid
    {
        /// <summary>
        /// Maps the clicked hyperlink property to an action through its Id and runs it. The
        /// branches are tested in order and the first match wins. Branches that change the data
        /// model rebuild the grid part they affect through an INIT_ method, while branches that
        /// only send a command leave the grid as it is.
        /// </summary>
        protected override void OnHyperLinkPropertyClicked(PropertyHyperLinkClickedEventArgs e)
        {
            // Starts as noAction so that, if reading the Id throws, the chain below still runs
            // with a defined value; no branch names noAction directly.
            eActionIds actionId = eActionIds.noAction;
            try
            {
                actionId = (eActionIds)e.PropertyEnum.Property.Id;
            }
            catch (Exception exc) { Debug.WriteLine(exc.Message); }

            if (actionId == eActionIds.UL_MotorNamePlate)
            {
                // Sends the command with an empty argument string; most command branches below
                // follow this pattern and differ only in the eExecuteCmds value.
                this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.onl_UL_MotorNamePlate, "");
            }
            else
            if (actionId == eActionIds.Select_MotorFromRepository)
            {
                // Motor actions are handled by MOTOR_ methods of this class rather than by core
                // commands.
                this.MOTOR_ImportFromRepository();
            }
            else if (actionId == eActionIds.Select_CustomerMotor)
            {
                this.MOTOR_ImportFromCustomerRepository();
            }
            else if (actionId == eActionIds.Import_MotorFromFile)
            {
                this.MOTOR_ImportFromFile();
            }
            else if (actionId == eActionIds.Edit_NewMotor)
            {
                this.MOTOR_CreateNewMotor();
            }            
            else if (actionId == eActionIds.Edit_ExistingMotor)
            {
                this.MOTOR_EditExistingMotor();
            }
            else if (actionId == eActionIds.Test_CsvExport)
            {
                this.MOTOR_TestCsvExport();
            }            
            else if (actionId == eActionIds.Export_MotorToFile)
            {
                this.MOTOR_ExportToFile();
            }
            else if (actionId == eActionIds.Set_WorldTODefault)
            {
                this.WORLD_SetToDefault();
            }
            else if (actionId == eActionIds.PSD_SelectFromWizard)
            {
              this.PSD_SelectOrderCodeWizard();
            }
            else if (actionId == eActionIds.PSD_UL_DeviceIndentification_USE)
            {
              // The device identification upload is shared by several actions that pass the same
              // command with different argument strings: "#USEPLC" here, and below an empty string
              // and "#QTA1" to "#QTA3".
              this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.onl_UL_ODI_from_PSD, "#USEPLC");
            }
            else if (actionId == eActionIds.PSD_use_last_Ordercode)
            {
              this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.PSD_use_last_Ordercode, "");
            }
            else if (actionId == eActionIds.PSD_UL_DeviceIdentification)
            {
              this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.onl_UL_ODI_from_PSD, "");
            }
            else if (actionId == eActionIds.PSD_UL_DeviceIdentification_QT_A1)
            {
                this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.onl_UL_ODI_from_PSD, "#QTA1");
            }
            else if (actionId == eActionIds.PSD_UL_DeviceIdentification_QT_A2)
            {
                this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.onl_UL_ODI_from_PSD, "#QTA2");
            }
            else if (actionId == eActionIds.PSD_UL_DeviceIdentification_QT_A3)
            {
                this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.onl_UL_ODI_from_PSD, "#QTA3");
            }
            else if (actionId == eActionIds.GUI_SHOW_ODI_TXT)
            {
              this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.GUI_Show_ODI_TXT, "");
            }
            else if (actionId == eActionIds.GUI_SHOW_WIZARD_CFG)
            {
              this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.GUI_Show_WIZARD_CFG, "");
            }
            else if (actionId == eActionIds.GUI_SHOW_OBJDIR_CSV)
            {
              this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.GUI_SHOW_OBJDIR_CSV, "");
            }
            else if (actionId == eActionIds.PLC_EditAxisRecipeTable)
            {
              this.PLC_EditRecipeTable();
            }
            else if (actionId == eActionIds.Set_NetAdapter)
            {
                // Starts Ncpa.cpl as a separate process; if it cannot be started, the exception
                // message is shown to the user instead of propagating.
                try { System.Diagnostics.Process.Start("Ncpa.cpl"); }
                catch (Exception exc) { PSD_core.GUI_ShowError("Couldn't start net adapter", exc.Message, 5); }
            }
            else if (actionId == eActionIds.Set_PSD_ConfigPort)
            {
              this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.tcpChangePsdConfigPortDlg, "");
            }
            else if (actionId == eActionIds.Set_PSD_FBIEthPort)
            {
              this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.tcpChangePsdFBIEthernetPortDlg, "");
            }
            else if (actionId == eActionIds.GM_DisableSimulateMode)
            {
              this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.gm_DisableSimulateMode, "");
            }
            else if (actionId == eActionIds.Set_TcpSettings)
            {
                // Calls the network scanner on the core directly instead of going through
                // ExecuteCmdArgs.
                this._metadata.Core.GUI_PSD_NetScanner();
            }
            else if (actionId == eActionIds.Set_TCPIP_address)
            {
              this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.tcp_ChangeIpAdressWithUpload, "");
            }
            else if (actionId == eActionIds.Export_PSDSafetySettings)
            {
              this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.Export_PSDSafetySettings, "");
            }
            else if (actionId == eActionIds.Import_PSDSafetySettings)
            {
              this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.Import_PSDSafetySettings, "");
            }
            else if (actionId == eActionIds.Edit_SAF_UnamePwd)
            {
              this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.psdEditSafetyUserPwd, "");
            }
            else if (actionId == eActionIds.TCP_SAF_DL_Firmware)
            {
              this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.onl_SAF_DL_FWP, "");
            }
            else if (actionId == eActionIds.TCP_SAF_DL_CFG)
            {
              this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.onl_DL_CFG_to_PSD, "");
            }
            else if (actionId == eActionIds.TCP_SAF_UL_CFG)
            {
              this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.onl_UL_CFG_From_PSD, "");
            }
            else if (actionId == eActionIds.GM_SetDataVersion2)
            {
              // Changes the safety data type version and rebuilds the device safety section so the
              // grid shows the properties for that version.
              this._metadata.GetDevice.Safety.DataTypeVersion = 2;
              this.INIT_DeviceSafety();
            }
            else if (actionId == eActionIds.GM_SetDataVersion3)
            {
              this._metadata.GetDevice.Safety.DataTypeVersion = 3;
              // Version 3 also sets the dirty flag before the safety section is rebuilt.
              this.ACTION_SetDirtyFlag();
              this.INIT_DeviceSafety();
            }
            else if (actionId == eActionIds.GM_DO_SAF_LogOff)
            {
              this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.psd_DO_Safety_Logoff, "");
            }
            else if (actionId == eActionIds.Select_V3AxisEncoder)
            {
                // The user picks an encoder first; the axis safety section is rebuilt afterwards
                // so the grid shows the choice.
                this.SAF_User_SelectEncoderfromList();
                this.INIT_AxisSafety();
            }
            else if (actionId == eActionIds.Select_V3AxisEncoderPSD)
            {
              // The identification upload runs before the selection list, in that order.
              this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.onl_UL_ODI_from_PSD, "");
                this.SAF_PSD_SelectEncoderfromList();
            }
            else if (actionId == eActionIds.FB__Edit_Mapping)
            {
                // The mapping editor receives the whole _metadata; afterwards the axis fieldbus
                // section is rebuilt from the edited data.
                this._metadata.Core.FieldBus_EditMapping(_metadata);
                this.INIT_AxisFieldBus();
            }
            else if (actionId == eActionIds.FB__Edit_CANopenMapping)
            {
                this._metadata.Core.FieldBus_EditCANopenMapping(_metadata);
                this.INIT_AxisFieldBus();
            }
            else if (actionId == eActionIds.FB__Upload_Mapping)
            {
                // Upload and download of the fieldbus mapping both pass "profinet" as the
                // argument.
                this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.onl_UL_FieldBusMapping, "profinet");
            }
            else if (actionId == eActionIds.FB__Download_Mapping)
            {
                this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.onl_DL_FieldBusMapping, "profinet");
            }
            else if (actionId == eActionIds.A1_ShowErrorInfo)
            {
                // The axis number is fixed per action (1, 2 or 3), independent of the axis
                // currently shown.
                this.GUI_ShowAxisError(1);
            }
            else if (actionId == eActionIds.A2_ShowErrorInfo)
            {
                this.GUI_ShowAxisError(2);
            }
            else if (actionId == eActionIds.A3_ShowErrorInfo)
            {
                this.GUI_ShowAxisError(3);
            }                    
            else if (actionId == eActionIds.UL_PsdParCache)
            {
                this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.onl_UL_PsdParCache, "");
            }
            else if (actionId == eActionIds.UL_PsdCompleteParameterList)
            {
              this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.onl_UL_PsdCompleteParameterList, "");
            }
            else if (actionId == eActionIds.FB__DeleteMapping)
            {
                this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.onl_FB_DeleteMapping, "");
            }
            else if (actionId == eActionIds.TCP_PSD_RESET_Config)
            {
              this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.onl_RESET_ConfigToDefault, "");
            }
            else if (actionId == eActionIds.UL_ErrorHistory)
            {
              this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.onl_UL_ErrorHistory, "");
            }
            else if (actionId == eActionIds.GUI_ShowErrorHistory)
            {
              this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.onl_SHOW_ErrorHistory, "");
            }
            else if (actionId == eActionIds.DEV_CloneDrive2SDcard)
            {
                this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.onl_CloneDrive2SDcard, "");
            }
            else if (actionId == eActionIds.GM_OpenObjectViewer)
            {
              this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.gm_OpenObjectViewer, "");
            }
            else if (actionId == eActionIds.GM_EditProgramSettings)
            {
              this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.gm_EditProgramSettings, "");
            }
            else if (actionId == eActionIds.GM_EditSimulateSettings)
            {
                this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.gm_EditSimulateSettings, "");
            }
            else if (actionId == eActionIds.GM_StartTerminal)
            {
                this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.gm_StartTerminal, "");
            }
            else if (actionId == eActionIds.GM_StartFileCommander)
            {
                this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.gm_StartFileCommander, "");
            }
            else if (actionId == eActionIds.GM_DoFileBackup)
            {
                this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.gm_Service_DoFileBackup, "");
            }
            else if (actionId == eActionIds.GM_ForceParCacheUpload)
            {
              this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.gm_ForceParCacheUpload, "");
            }
            else if (actionId == eActionIds.GM_ONL_CMD13)
            {
                this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.gm_ONL_CMD13, "");
            }
            else if (actionId == eActionIds.Export_AxisConfiguration)
            {
                // The current axis number is passed as a decimal string, e.g. axis 2 gives "2";
                // import rebuilds the axis info section afterwards.
                this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.psdExportAxisConfiguration, _metadata.GetAxis.MetaData.AxisNo.ToString());
            }            
            else if (actionId == eActionIds.Import_AxisConfiguration)
            {
                this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.psdImportAxisConfiguration, _metadata.GetAxis.MetaData.AxisNo.ToString());
                this.INIT_AxisInfo();
            }
            else if (actionId == eActionIds.SM_SetSoftMotionParameter)
            {
                // Only sets request flags on the axis user unit: the submit flag is raised and the
                // previous result and error message are cleared; nothing is sent from here.
                this._metadata.GetAxis.UserUnit.SM_SubmitSettingsToSoftMotion = true;
                this._metadata.GetAxis.UserUnit.SM_SubmitSettingsToSoftMotion_OK = false;
                this._metadata.GetAxis.UserUnit.SM_SubmitSettingsToSoftMotion_ErrMsg = "";
            }
            else if (actionId == eActionIds.SM_GetSoftMotionParameter)
            {
                // Requests a reload instead of a submit, again clearing the previous result and
                // error message so an old outcome is not shown.
                this._metadata.GetAxis.UserUnit.SM_SubmitSettingsToSoftMotion = false;
                this._metadata.GetAxis.UserUnit.SM_SubmitSettingsToSoftMotion_OK = false;
                this._metadata.GetAxis.UserUnit.SM_SubmitSettingsToSoftMotion_ErrMsg = "";
                this._metadata.GetAxis.UserUnit.SM_ReloadSettingsFromSoftMotion = true;
            }                        
            else if (actionId == eActionIds.SM_EditSoftMotionParameter)
            {
                // While logged in to Codesys the scaling dialog is not opened; only the world
                // section is rebuilt and the handler returns.
                if (this.Codesys_IsLoggedIn())
                {
                    this.INIT_AxisWorld();//only soft motion
                    return;
                }
                DorveRel.SoftMotionScalingDialog smdlg = new DorveRel.SoftMotionScalingDialog();
                smdlg.scal = _metadata.GetAxis.UserUnit;
                smdlg.ShowDialog();
                // The world section is rebuilt only if the submit flag is set once the dialog has
                // closed.
                if (_metadata.GetAxis.UserUnit.SM_SubmitSettingsToSoftMotion == true)
                {
                    this.INIT_AxisWorld();//only soft motion
                }
            }          
            else if (actionId == eActionIds.UU_EditUserUnits)
            {
                PSDgui_UserUnit_dlg dlg = new PSDgui_UserUnit_dlg(_metadata.GetAxis);
                dlg.ShowDialog();
              // Shows or hides the user unit part of the wizard according to UU_Enabled as left by
              // the dialog, then rebuilds the world section.
              PSD_core.TheWizardGUI.GUI_ActivateAndShowUserUnit(_metadata.GetAxis.UserUnit.UU_Enabled);
              this.INIT_AxisWorld();
            }
            else if (actionId == eActionIds.RS_StartTestGui)
            {
              this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.RS_StartTestGui, "");
            }
            else if (actionId == eActionIds.RS_CopyIni2Clipboard)
            {
                // An empty or null value is replaced by "n/a" in PSD_core.TheObjectEditor_args
                // itself, so later reads see "n/a" too; the value is then shown in an information
                // box.
                if (string.IsNullOrEmpty(PSD_core.TheObjectEditor_args))
                    PSD_core.TheObjectEditor_args = "n/a";
              PSD_core.GUI_ShowInformation("OE args", PSD_core.TheObjectEditor_args);
            }
            else if (actionId == eActionIds.TCP_PSD_DL_Firmware_V2)
            {
              this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.onl_UpdatePsdFirmware_V2, "");
            }
            else if (actionId == eActionIds.TCP_PSD_DL_Firmware_V1)
            {
              this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.onl_UpdatePsdFirmware_V1, "");
            }
            else if (actionId == eActionIds.TCP_PSD_DL_Firmware_V3)
            {
              this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.onl_UpdatePsdFirmware_V3, "");
            }
            else if (actionId == eActionIds.DEV_EXECUTE_SCRIPT)
            {
              this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.onl_DevExecuteScript, "");
            }
            else if (actionId == eActionIds.TCP_PSD_UL_Config)
            {
              this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.onl_UL_CFG_From_PSD, "");
            }
            else if (actionId == eActionIds.TCP_SAF_DL_CFG)
            {
              this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.onl_DL_CFG_to_PSD, "");
            }
            else if (actionId == eActionIds.PLC_StartCodesys)
            {
              this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.PLC_StartCodesys, "");
            }
            else if (actionId == eActionIds.PLC_UploadProject)
            {
              this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.PLC_UploadProject, "");
            }
            else if (actionId == eActionIds.PLC_DownloadProject)
            {
                this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.PLC_DownloadProject, "");
            }
            else if (actionId == eActionIds.PLC_ImportProject)
            {
                this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.PLC_ImportProject, "");
            }
            else if (actionId == eActionIds.PLC_ExportProject)
            {
                this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.PLC_ExportProject, "");
            }
            else if (actionId == eActionIds.PLC_DeleteProject)
            {
                this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.PLC_DeleteProject, "");
            }
            else if (actionId == eActionIds.TOOLS_ErrorViewer)
            {
              this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.TOOLS_ErrorViewer, "");
            }
            else if (actionId == eActionIds.PLC_SelectCodesysExePath)
            {
              // Passes true to the selection and then rebuilds the device selector so the grid
              // reflects the selected path.
              PSD_core.PLC.SelectCodesys(true);
              this.INIT_Device_Selector();
            }
            else if (actionId == eActionIds.PLC_SelectCodesysProfile)
            {
              PSD_core.PLC.Select_CODESYS_Profile(true);
              this.INIT_AxisInfo();
            }
            else if (actionId == eActionIds.TOOLS_RtfEditor)
            {
              this._metadata.Core.ExecuteCmdArgs(eExecuteCmds.TOOLS_RtfEditor, "");
            }
            else if (actionId == eActionIds.PSD_DEV_BrakingResistor)
            {
                PSD_Device dev = _metadata.GetDevice;
                PSDgui_BrakingResistor gem = new PSDgui_BrakingResistor(_metadata.GetDevice, _metadata.GetDevice.BrakingResistor);
                // The resistor is stored only when the dialog returns OK; the grid is then cleared
                // completely and the device settings are built again. Otherwise nothing is changed
                // here.
                if (gem.ShowDialog() == DialogResult.OK)
                {
                    dev.BrakingResistor = gem.SelectedBrakingResistor;
                    this.Clear();
                    this.INIT_DeviceSettings();
                }
            }            
            else if (actionId == eActionIds.PSD_Motor_Choke)
            {
                // The same dialog class serves the motor choke through a constructor that takes
                // only the current choke; on OK the selected choke replaces it and the axis
                // selector is rebuilt.
                PSDgui_BrakingResistor gem = new PSDgui_BrakingResistor(_metadata.GetAxis.Motor.Choke);
                if (gem.ShowDialog() == DialogResult.OK)
                {
                    _metadata.GetAxis.Motor.Choke = gem.SelectedMotorChoke;
                    this.INIT_AxisSelector();
                }
            }            
            else if (actionId == eActionIds.Confirm_usageOfProposedNominalPoint)
            {
                // Marks the proposed point as active and rebuilds the motor section so the grid
                // shows it.
                _metadata.GetAxis.Motor.Extension1.RP_Active = true;
                this.INIT_AxisMotor();
            }
            else if (actionId == eActionIds.A1_GotoMotorCatalog)
            {
                // Each of these three actions opens the catalog address of its own fixed axis, 1,
                // 2 or 3.
                PSD_core.GO_WebSite(_metadata.GetAxis_(1).Motor.HttpMotorCatalogAdress);
            }
            else if (actionId == eActionIds.A2_GotoMotorCatalog)
            {
                PSD_core.GO_WebSite(_metadata.GetAxis_(2).Motor.HttpMotorCatalogAdress);
            }
            else if (actionId == eActionIds.A3_GotoMotorCatalog)
            {
                PSD_core.GO_WebSite(_metadata.GetAxis_(3).Motor.HttpMotorCatalogAdress);
            }
            else if (actionId == eActionIds.GUI_goto_DeviceSettings)
            {
                // The device settings callback is optional and is invoked only when it is set.
                if (this._metadata.Core.WIZ_DeviceSettings != null)
                {
                    this._metadata.Core.WIZ_DeviceSettings();
                }
            }
            else if (actionId == eActionIds.PSD_SelectHoming)
            {
              PSDgui_Homing gem = new PSDgui_Homing(_metadata);
              if (gem.ShowDialog() == DialogResult.OK)
              {
                this.INIT_AxisSelector();
              }
            }
            else if (actionId >= eActionIds.I01_Example && actionId <= eActionIds.I16_WinDrv)
            {
              PSDgui_IO_Wizard dlg1 = new PSDgui_IO_Wizard(this._metadata, actionId);
              try
              {
                // The dialog is shown only when the wizard is not in import/export mode; any
                // exception from it is swallowed, and the IO functions are rebuilt in either case.
                if (!dlg1.isImportExport)
                  dlg1.ShowDialog();
              }
              catch { }
              this.INIT_Device_IO_Functions();
            }
            else PSD_core.GUI_ShowError("", e.PropertyEnum.Property.DisplayName + Environment.NewLine + "Function not implemented yet!" + Environment.NewLine + actionId.ToString());//not implemented yet
        }

        /// <summary>
        /// Looks up the online error item of the given axis number, as used by the A1 to A3
        /// actions, and opens the error list for that axis.
        /// </summary>
        private void GUI_ShowAxisError(int axisNo)
        {
            PSD_ErrorItem errorItem = this._metadata.GetDevice.Online.Ax(axisNo).ErrI;
            this._metadata.Core.GUI_ShowErrorList(axisNo, errorItem.CanOpenID);//don't use errorItem.ID_new, for the list outside only the id delivered by drive is valid (not the ones we guess because drives complains only insufficient errors)
        }

        protected override void OnEndCommitChanges(CommitChangesEventArgs e)
        {
            base.OnEndCommitChanges(e);
        }

        /// <summary>
        /// Shows the validation exception, if any, as its message, a blank line, then the property
        /// display name; the base handler runs in every case.
        /// </summary>
        protected override void OnValueValidation(ValueValidationEventArgs e)
        {
            if (e.Exception != null)
            {
                PSD_core.GUI_ShowError("Value Validation", String.Format("{1}{0}{0}{2}", Environment.NewLine, e.Exception.Message, e.PropertyEnum.Property.DisplayName));
            }
            base.OnValueValidation(e);
        }

        /// <summary>
        /// Narrows the range in inres with the Min and Max strings of the PSD_OBJ_Metadata in the
        /// property Tag, then compares NewValue against it. In range, Valid is set to true and
        /// inres is returned. Out of range, the user sees an error, the property is reset to
        /// DefaulValue and a grid refresh is scheduled.
        /// </summary>
        private PAR_RangeResult PAR__CheckRange(VisualHint.SmartPropertyGrid.Property theProperty, PAR_RangeResult inres)
        {
            PSD_OBJ_Metadata Pxx = null;
            try
            {
                // Without a Tag, the min and max already in inres are used as they are.
                if (theProperty.Tag != null)
                {
                    Pxx = (PSD_OBJ_Metadata)theProperty.Tag;
                    // Double.Parse uses the current culture. If the Tag cast or a parse throws,
                    // inres is returned at once, with no check and without Valid being set here.
                    if (!String.IsNullOrEmpty(Pxx.Min))
                        inres.min = Double.Parse(Pxx.Min);
                    if (!String.IsNullOrEmpty(Pxx.Max))
                        inres.max = Double.Parse(Pxx.Max);
                }
            }
            catch { return inres; }
            // Both checks run. If both match, the later one wins, so ErrTxt and rngViolation end
            // as "value too high" and +1. Example: min 0, max 100 and NewValue 150 give "value too
            // high" and +1; NewValue -5 gives "value too low" and -1.
            if (inres.min > inres.NewValue)
            {
                inres.ErrTxt = "value too low";
                inres.rngViolation = -1;
            }
            if (inres.max < inres.NewValue)
            {
                inres.ErrTxt = "value too high";
                inres.rngViolation = +1;
            }

            if (inres.OutOfRange())
            {
              // A null unit is made empty so the message shows no unit text. A property with no
              // tag (no description file) shows its display name and no unit.
              if(Pxx != null && String.IsNullOrEmpty(Pxx.Unit))
                Pxx.Unit = "";
              // The message lists the name, the valid range with unit, the new value with unit,
              // the error text and the old value; placeholder 0 is the line break. The name comes
              // from the metadata when present and from the display name otherwise.
              PSD_core.GUI_ShowError(String.Format("Value out of range"),
                    String.Format("{5}{0}{0}valid range: {1} .. {2} {7}{0}{0}your value: {3} {7}{0}{6}{0}use old value {4}", Environment.NewLine, inres.min, inres.max, inres.NewValue, inres.DefaulValue, Pxx != null ? Pxx.Name : theProperty.DisplayName, inres.ErrTxt, Pxx != null ? Pxx.Unit : ""));
                // Writes the old value back into the grid property so the rejected entry is not
                // kept.
                theProperty.Value.SetValue(inres.DefaulValue);
                this.WIZ_Timer_Start(eWIZ_CMD.WIZ_Refresh, 100);//dirty shows gui with previous value
                return inres;
            }
            else
            {
                // Valid is set only on this path, and it is what the PAR_Range_ wrappers test.
                inres.Valid = true;
                return inres;
            }
        }        

      /// <summary>
      /// Builds a range result from the property's current grid value, with int.MinValue and
      /// int.MaxValue as bounds, and checks it. Returns NewValue_INCR cast to byte, or theDefValue
      /// when the check fails. The PAR_Range_ wrappers below work the same way for their own types.
      /// </summary>
      private byte PAR_Range_Byte(VisualHint.SmartPropertyGrid.Property theProperty, object theNewValue,byte theDefValue)
        {
            PAR_RangeResult theRange = PAR_Calc(theProperty, theProperty.Value.GetValue(),int.MinValue, int.MaxValue);
            PAR_RangeResult chk = PAR__CheckRange(theProperty, theRange);
            if (chk.Valid)
                return (byte)chk.NewValue_INCR;
            else
                return theDefValue;
        }
		/// <summary>
		/// Same pattern, returning the checked value as int.
		/// </summary>
		private int PAR_Range_Int(VisualHint.SmartPropertyGrid.Property theProperty, object theNewValue, int theDefValue)
		{
		    PAR_RangeResult theRange = PAR_Calc(theProperty, theProperty.Value.GetValue(),    int.MinValue, int.MaxValue);              
			PAR_RangeResult chk = PAR__CheckRange(theProperty, theRange);
		    if (chk.Valid)
				return (int)chk.NewValue_INCR;
		    else
				return theDefValue;
		}

		/// <summary>
		/// Same as the PAR_Range_ wrappers, but the range result is built with PAR_Calc_UU instead
		/// of PAR_Calc.
		/// </summary>
		private int PAR_UU_Range_Int(VisualHint.SmartPropertyGrid.Property theProperty, int theDefValue)
		{
            PAR_RangeResult theRange = PAR_Calc_UU(theProperty, theProperty.Value.GetValue(), int.MinValue, int.MaxValue);
            PAR_RangeResult chk = PAR__CheckRange(theProperty, theRange);
		    if (chk.Valid)
				return (int)chk.NewValue_INCR;
		    else
				return theDefValue;
		}
		/// <summary>
		/// Returns the checked value as uint through PAR_Calc_UU, or theDefValue when it is not
		/// valid.
		/// </summary>
		private uint PAR_UU_Range_UInt(VisualHint.SmartPropertyGrid.Property theProperty,  uint theDefValue)
		{
            PAR_RangeResult theRange = PAR_Calc_UU(theProperty, theProperty.Value.GetValue(), int.MinValue, int.MaxValue);
            PAR_RangeResult chk = PAR__CheckRange(theProperty, theRange);
		    if (chk.Valid)
				return (uint)chk.NewValue_INCR;
		    else
				return theDefValue;
		}

		/// <summary>
		/// Returns the checked value as ushort through PAR_Calc_UU, or theDefValue when it is not
		/// valid.
		/// </summary>
		private ushort PAR_UU_Range_UInt16(VisualHint.SmartPropertyGrid.Property theProperty, ushort theDefValue)
		{
            PAR_RangeResult theRange = PAR_Calc_UU(theProperty, theProperty.Value.GetValue(),  int.MinValue, int.MaxValue);
            PAR_RangeResult chk = PAR__CheckRange(theProperty, theRange);

		    if (chk.Valid)
				return (ushort)chk.NewValue_INCR;
		    else
				return theDefValue;			
		}
		private uint PAR_Range_UInt(VisualHint.SmartPropertyGrid.Property theProperty, object theNewValue, uint theDefValue)
		{
            PAR_RangeResult theRange = PAR_Calc(theProperty, theProperty.Value.GetValue(), int.MinValue, int.MaxValue);
            PAR_RangeResult chk = PAR__CheckRange(theProperty, theRange);
		    if (chk.Valid)
				return (uint)chk.NewValue_INCR;
		    else
				return theDefValue;
		}

		private ushort PAR_Range_UInt16(VisualHint.SmartPropertyGrid.Property theProperty, object theNewValue, ushort theDefValue)
		{
            PAR_RangeResult theRange = PAR_Calc(theProperty, theProperty.Value.GetValue(), int.MinValue, int.MaxValue);
            PAR_RangeResult chk = PAR__CheckRange(theProperty, theRange);
			if (chk.Valid)
				return (ushort)chk.NewValue_INCR;
			else
				return theDefValue;			
		}
		/// <summary>
		/// Returns the checked value as short, or theDefValue when it is not valid.
		/// </summary>
		private short PAR_Range_Int16(VisualHint.SmartPropertyGrid.Property theProperty, object theNewValue, short theDefValue)
		{            
            PAR_RangeResult theRange = PAR_Calc(theProperty, theProperty.Value.GetValue(), int.MinValue, int.MaxValue);
            PAR_RangeResult chk = PAR__CheckRange(theProperty, theRange);
            if(chk.Valid)
                return (short)chk.NewValue_INCR;
            else
                return theDefValue;
		}



        /// <summary>
        /// Adds a read-only yellow row labelled "Hint" with the given text; every label overload
        /// ends in the id overload with id 0.
        /// </summary>
        private void ADD_YellowPropertyHint(string hint)
        {
            ADD_YellowPropertyHint("Hint", hint);
        }

        /// <summary>
        /// Same yellow row, labelled "Warning".
        /// </summary>
        private void ADD_YellowPropertyWarning(string warning)
        {
            ADD_YellowPropertyHint("Warning", warning);
        }

        private void ADD_YellowPropertyHint(string hintleft, string hintright)
        {
            ADD_YellowPropertyHint(0, hintleft, hintright);
        }

        /// <summary>
        /// Appends a read-only string property named by the left text and valued by the right text,
        /// then colors it through gpropENUM, which ADD_Property has just set. Errors go only to the
        /// debug output, and the grid is updated in every case.
        /// </summary>
        private void ADD_YellowPropertyHint(int id, string hintleft, string hintright)
        {
            try
            {
                this.ADD_Property(id, hintleft, typeof(System.String), hintright, "", this.attrRO);
                this.gpropENUM.Property.BackColor = Color.Yellow;
            }
            catch (Exception exc)
            {
                System.Diagnostics.Debug.WriteLine("ADD_YellowPropertyHint: " + exc.Message);
                System.Diagnostics.Debug.WriteLine("  " + hintleft + " | " + hintright);
            }
            this.Update();
        }

        /// <summary>
        /// Same as the yellow hint, but with any background color.
        /// </summary>
        private void ADD_ColorPropertyHint(int id, string hintleft, string hintright, Color col)
        {
            try
            {
                this.ADD_Property(id, hintleft, typeof(System.String), hintright, "", this.attrRO);
                this.gpropENUM.Property.BackColor = col;
            }
            catch (Exception exc)
            {
                System.Diagnostics.Debug.WriteLine("ADD_YellowPropertyHint: " + exc.Message);
                System.Diagnostics.Debug.WriteLine("  " + hintleft + " | " + hintright);
            }
            this.Update();
        }


        /// <summary>
        /// Appends a property to the category in gcatENUM and keeps it in gpropENUM, which callers
        /// use right after the call to style it. If appending with the requested type fails, a
        /// read-only string property holding the exception message is appended instead, so the row
        /// still appears.
        /// </summary>
        private void ADD_Property(int id, string propName, System.Type valueType, object initValue, string helpfile, System.ComponentModel.ReadOnlyAttribute ro)
        {
            try
            {
                this.gpropENUM = base.AppendManagedProperty(this.gcatENUM, id, propName, valueType, initValue, "", ro);
            }
            catch (Exception exc)
            {
                string conCat = String.Format("ERR Addproperty:  {0} {1} -> {2}", propName, valueType, exc.Message);

                this.gpropENUM = base.AppendManagedProperty(this.gcatENUM, id, propName, typeof(System.String), exc.Message, conCat, this.attrRO);
                System.Diagnostics.Debug.WriteLine(conCat);
            }

            //category or propery independent meta-informations
            PSD_OBJ_Metadata Pxx = new PSD_OBJ_Metadata(helpfile, this._metadata.Core.USER_DevModeActive);
            // Description metadata is loaded from helpfile. When valid, it supplies the comment, a
            // non-empty name replaces the display name, and it is stored in Tag, where
            // PAR__CheckRange reads range and unit. In developer mode an invalid file leaves its
            // path as the comment.
            if (Pxx.DescriptionFileIsValid)
            {
                this.gpropENUM.Property.Comment = Pxx.comment;
                this.gpropENUM.Property.Tag = Pxx;
                if (Pxx.Name != "")
                    this.gpropENUM.Property.DisplayName = Pxx.Name;
            }
            else
            {
                if (this._metadata.Core.USER_DevModeActive)
                {
                    this.gpropENUM.Property.Comment = helpfile;
                }
            }
        }

        /// <summary>
        /// Shifts a parameter number by axis, with each axis taking instancecnt numbers. Example:
        /// pxxx 100 and count 3 give 100 for axis 1, 103 for axis 2 and 106 for axis 3.
        /// </summary>
        private int Pxxx_CalcAxisNo(int pxxx, int axisno, int instancecnt)
        {
            return pxxx + (axisno - 1) * instancecnt;
        }

        /// <summary>
        /// Stores the read-only attribute in attrSAF, where it stays for all later calls of the
        /// overload without an attribute.
        /// </summary>
        private void ADD_PropertySAF(int id, string propName, System.Type valueType, object initValue, int parxxx, System.ComponentModel.ReadOnlyAttribute theattr)
        {
            this.attrSAF = theattr;
            this.ADD_PropertySAF(id, propName, valueType, initValue, parxxx);
        }

        /// <summary>
        /// Appends a safety property using attrSAF. Unlike ADD_Property, a failed append is only
        /// logged and no replacement row is added. The description file path is derived from
        /// parxxx.
        /// </summary>
        private void ADD_PropertySAF(int id, string propName, System.Type valueType, object initValue, int parxxx)
        {            
            try
            {
                this.gpropENUM = base.AppendManagedProperty(this.gcatENUM, id, propName, valueType, initValue, "", this.attrSAF);
            }
            catch (Exception exc)
            {                
                System.Diagnostics.Debug.WriteLine(exc.Message);
            }

            string SngFile = PSD_core.Hlp.REM_SafAxisFilePath(parxxx);

            //category or propery independent meta-informations
            PSD_OBJ_Metadata Pxx = new PSD_OBJ_Metadata(SngFile, this._metadata.Core.USER_DevModeActive);
            if (Pxx.DescriptionFileIsValid)
            {
                this.gpropENUM.Property.Comment = Pxx.comment;
                this.gpropENUM.Property.Tag = Pxx;
                // The display name is the axis-shifted number with three digits, two spaces, then
                // the name. Example: parxxx 100, axis 2, InstCnt 3 and name "Speed" give "P103:
                // Speed"; a number of 7 would show as "P007".
                if (Pxx.Name != "")
                    this.gpropENUM.Property.DisplayName = String.Format("P{1}:  {0}", Pxx.Name, Pxxx_CalcAxisNo(parxxx, this.theAxis.MetaData.AxisNo, Pxx.InstCnt).ToString("D3"));
            }
            else
            {
                // In developer mode, the comment shows the description file path when the file is
                // not valid.
                if (this._metadata.Core.USER_DevModeActive)
                {
                    this.gpropENUM.Property.Comment = SngFile;
                }
            }
        }
    }
}
