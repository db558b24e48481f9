/*
 * Fills the property grid with read-only rows and clickable action entries for device-level wizard
 * pages, and writes the user's edits on those pages back into the project model. The builders are
 * covered here: order code selection and decoding, project meta info, PLC and CODESYS data,
 * developer tools, and the last online identification of the drive. Both builders and change
 * handlers check `_wizardID` first, so each one only acts on its own page. Rows are added under
 * the category most recently opened with ADD_RootCategory, and `gcatENUM`/`gpropENUM` hold the
 * current category and property that later colouring or expanding calls act on. Change handlers
 * return false when the page is not theirs and true once they have consumed the event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VisualHint.SmartPropertyGrid;

namespace DorveRel
{
	/// <summary>
	/// this implements the "hull", buiding a specific gui wizard page
	/// </summary>
	internal partial class PSDgui_CfgGrid : VisualHint.SmartPropertyGrid.PropertyGrid
	{
        #region main

        #region local

        /// <summary>
        /// Adds read-only rows for the PLC files held in the project, or a single yellow hint when
        /// none are available.
        /// </summary>
        void ADD_PLC_ProjectInfo()
        {
            // A file status below 1 is treated as "no PLC files", so neither file row is
            // attempted.
            if (PSD_core.PLC.Get_FileStatus_PC < 1)
            {
                ADD_YellowPropertyHint("No PLC project files are available");
            }
            else
            {
                string i;
                // `i` is reused for both lookups, and a row is added only when the lookup returns
                // text; either file can be missing on its own.
                i = PSD_core.PLC.Get_FileInfo_STR(ENV_PLC_Info.PLC_FilesOnPSD.PSD_projectarchive);
                if (!string.IsNullOrEmpty(i)) { ADD_PropertyRO("PLC projectarchive", i, ""); }

                i = PSD_core.PLC.Get_FileInfo_STR(ENV_PLC_Info.PLC_FilesOnPSD.Applica_app);
                if (!string.IsNullOrEmpty(i)) { ADD_PropertyRO("PLC boot application", i, ""); }
            }
        }
   
        /// <summary>
        /// Opens a CODESYS category whose title carries the version text and offers actions to pick
        /// the executable and the start profile. It also shows the current path and profile when an
        /// executable object exists.
        /// </summary>
        void ADD_PLC_CodesysInfo()
        {
            // codesys
            ADD_RootCategory(200, "CODESYS" + PSD_core.PLC.CodesysVersion());
            ADD_ACTION_Property(eActionIds.PLC_SelectCodesysExePath, "Select CODESYS execute path");
            ADD_ACTION_Property(eActionIds.PLC_SelectCodesysProfile, "Select CODESYS start profile");

            if (PSD_core.PLC.Codesys_exe != null)
            {
                // The path row is skipped when no file info has been resolved yet, but the profile
                // row below is still shown.
                if (PSD_core.PLC.Codesys_exe.CodesysExeInfo != null)
                {
                    ADD_PropertyRO("Codesys path", PSD_core.PLC.Codesys_exe.CodesysExeInfo.FullName, "");
                }
                // When no default profile is set, the profile selection is run first, so the row
                // below shows the newly chosen profile instead of an empty value.
                if (string.IsNullOrEmpty(PSD_core.PLC.Codesys_exe.GetDefaultProfile()))
                {
                    PSD_core.PLC.Select_CODESYS_Profile(false);
                }
                ADD_PropertyRO("Codesys start profile", PSD_core.PLC.Codesys_exe.GetDefaultProfile(), "");
            }
        }

		/// <summary>
		/// Builds the developer page and returns true only when the active wizard is the god-mode
		/// page. For any other page it returns false before adding anything.
		/// </summary>
		bool INIT_RS_GodMode()
		{
			if (_wizardID != eWizardIds.RS_GodMode)
				return false;

			GUI_Add_ProjectInfo();
			// Passes false, so the runtime info category starts collapsed if it is shown at all.
			GUI_Add_CodesysInfo(false);

			ADD_RootCategory(400, "Developer functions");
            ADD_PropertyRO(1401, "Warning !", typeof(string), "the use of this functions are on your own risk !", "Please be careful !");
            // Colours whatever property `gpropENUM` refers to after the warning row is added, so
            // the warning stands out in yellow.
            gpropENUM.Property.BackColor = System.Drawing.Color.Yellow;

            ADD_ACTION_Property(eActionIds.GM_EditProgramSettings, "Edit program settings");
            ADD_ACTION_Property(eActionIds.GM_EditSimulateSettings, "Edit simulate settings");
            ADD_ACTION_Property(eActionIds.GM_StartFileCommander, "Start File Commander");
            ADD_ACTION_Property(eActionIds.GM_ForceParCacheUpload, "Force parameter cache upload (reset flag)");
            ADD_ACTION_Property(eActionIds.GUI_SHOW_ODI_TXT, "Show ODI info from PSD project");
            ADD_ACTION_Property(eActionIds.GUI_SHOW_WIZARD_CFG, "Show wizard cfg info from PSD project");
            ADD_ACTION_Property(eActionIds.GUI_SHOW_OBJDIR_CSV, "Show objdir csv from PSD project");
            // Collapses the category that was just filled; the same is done for the online
            // category below.
            ExpandProperty(gcatENUM, false);

            ADD_RootCategory(401, "Developer online functions");
            ADD_ACTION_Property(eActionIds.UL_PsdParCache, "Upload parameter cache");
            ADD_ACTION_Property(eActionIds.UL_ErrorHistory, "Upload error history");
 
            ADD_ACTION_Property(eActionIds.TCP_PSD_DL_Firmware_V1, "Download FWP (old variant) v1");
            ADD_ACTION_Property(eActionIds.TCP_PSD_DL_Firmware_V2, "Download FWP (old variant) v2");
            ADD_ACTION_Property(eActionIds.TCP_PSD_DL_Firmware_V3, "Download FWP (NEW variant) v3");
            ADD_ACTION_Property(eActionIds.DEV_EXECUTE_SCRIPT, "Execute online C# script");
            ExpandProperty(gcatENUM, false);

            ADD_RootCategory(410, "Performance data");
            // Each performance row uses "--" as the text shown when no value exists. The init time
            // goes through GUI_ShowMs for formatting, while the other values are used as they are
            // returned.
            ADD_PropertyRO(410, "Last PSD init time", typeof(string), GUI_ShowMs(_metadata.Core.MetaData.InitTimeMS), "--");
            ADD_PropertyRO(410, "Last PSD ODI", typeof(string), _metadata.GetDevice.Online.PSD_GetUploadDate, "--");
            ADD_PropertyRO(410, "Last PSD WR Flash", typeof(string), _metadata.Core.MetaData.STR_PC_WrFlash(), "--");
            ADD_PropertyRO(410, "Last PSD CFG upload", typeof(string), _metadata.Core.MetaData.PSD_Get_CFG_UL_DtEt, "--");
            ADD_PropertyRO(410, "Last PSD CFG download", typeof(string), _metadata.Core.MetaData.PSD_Get_CFG_DL_DtEt, "--");
            ADD_PropertyRO(410, "Last PSD error history upload", typeof(string), _metadata.Core.MetaData.PSD_Get_EH_UL_DtEt, "--");
            ADD_PropertyRO(410, "Last PSD parameter cache upload", typeof(string), _metadata.Core.MetaData.PSD_Get_PC_UL_DtEt, "--");
            ADD_PropertyRO(410, "Last PSD complete parameter list upload", typeof(string), _metadata.Core.MetaData.PSD_Get_COV_UL_DtEt, "--");

            // This category needs a second check besides the wizard id: it only appears when the
            // core's god-mode flag is also set.
            if (PSD_core.RS_GodMode)
            {
                ADD_RootCategory(420, "RS developer functions");
                ADD_ACTION_Property(eActionIds.RS_StartTestGui, "Start test GUI function");
                ADD_ACTION_Property(eActionIds.RS_CopyIni2Clipboard, "Copy OE args to clipboard");
            }

			return true;
		}
  
        /// <summary>
        /// Opens the order code category and returns true when the project has no order code yet.
        /// In that case the caller stops building, because the rest of the device page depends on a
        /// decoded order code.
        /// </summary>
        bool DEVICE_Select_OrderCode()
		{
			if (string.IsNullOrEmpty(_metadata.GetDevice.OrderCode))
			{

				ADD_RootCategory(10, "PSD ordercode selection action:");
                ADD_Property(0, "Project has no PSD ordercode", typeof(string), "Please select PSD ordercode first", "");
                // Highlights the "no ordercode" row in yellow so the missing selection is obvious.
                gpropENUM.Property.BackColor = System.Drawing.Color.Yellow;

                DEVICE_Select_OrderCode_a();
				return true;
			}
			else
			{
				// With a known order code, developer mode still offers the selection actions so
				// the type can be changed. Normal users only see the code, plus a hint in
				// servo-manager mode that a new project is needed instead.
				if (_metadata.Core.USER_DevModeActive)
				{
					ADD_RootCategory(10, "PSD ordercode: "+_metadata.GetDevice.OrderCode);
                    DEVICE_Select_OrderCode_a();
				}
				else
				{
					ADD_RootCategory(10, "PSD ordercode: "+_metadata.GetDevice.OrderCode);
					if (PSD_core.PSD_ServoManager_Mode_Active)
					{
                        ADD_YellowPropertyHint("If you need another PSD odercode","Please create new PSD project");
                    }
				}
				// Returns false in both branches with a known order code, so DEVICE_ShowState goes
				// on to add the remaining categories.
				return false;
			}
		}
        /// <summary>
        /// Adds the order code selection actions. The "use last ordercode" entry appears only when
        /// the core has remembered a previously selected device, and it shows that code in its
        /// label.
        /// </summary>
        void DEVICE_Select_OrderCode_a()
		{
			ADD_ACTION_Property(eActionIds.PSD_SelectFromWizard, "Select other PSD device type");
			ADD_ACTION_Property(eActionIds.PSD_UL_DeviceIndentification_USE, "Use Ordercode from connected PSD device");
            if (!string.IsNullOrEmpty(PSD_core.PSD_GetLastSelectedDevice))
            {
                ADD_ACTION_Property(eActionIds.PSD_use_last_Ordercode, "Use last Ordercode: " + PSD_core.PSD_GetLastSelectedDevice);
            }
		}


  
		/// <summary>
		/// Rebuilds the whole device page from scratch. Clear comes first so that repeated calls do
		/// not stack duplicate categories.
		/// </summary>
		void DEVICE_ShowState()
		{
			Clear();
            // Stops after the selection prompt when there is no order code; nothing else on the
            // page is meaningful without one.
            if (DEVICE_Select_OrderCode()) return;
            // true expands the decoded order code category.
            GUI_PSD_OrderCode_Info(true);

            //---------------------
            // last codesys/pam info
            //---------------------
            if (_metadata.Core.thePSD.CodesysDeviceInfo.Name != null)
            {
                // The runtime info category is shown only when the name is non-null and the ID is
                // non-empty, the same condition GUI_Add_CodesysInfo uses. Here fixed ids 301–304
                // are used through AppendManagedProperty.
                if (_metadata.Core.thePSD.CodesysDeviceInfo.ID != "")
                { 
                    ADD_RootCategory(300, "Codesys/PAM runtime info");
                    gpropENUM = AppendManagedProperty(gcatENUM, 301,"Name", typeof(string), _metadata.Core.thePSD.CodesysDeviceInfo.Name, "--", attrRO);
                    gpropENUM = AppendManagedProperty(gcatENUM, 302,"ID", typeof(string), _metadata.Core.thePSD.CodesysDeviceInfo.ID, "--", attrRO);
                    gpropENUM = AppendManagedProperty(gcatENUM, 303, "Order number", typeof(string), _metadata.Core.thePSD.CodesysDeviceInfo.OrderNumber, "--", attrRO);
                    gpropENUM = AppendManagedProperty(gcatENUM, 304, "Description", typeof(string), _metadata.Core.thePSD.CodesysDeviceInfo.Description, "--", attrRO);
                }
            }

            //---------------
            // Device Remark
            //---------------
			ADD_RootCategory(200, "Device Remark");
			// The remark row is the only editable entry on this page, and its id 201 is the one
			// PCHANGED_DeviceInfo maps back to the device remark.
			gpropENUM = AppendManagedProperty(gcatENUM, 201, "Remark", typeof(string), _metadata.GetDevice.Remark, "--", attrRW);
			gpropENUM = AppendManagedProperty(gcatENUM, 202, "Vendor", typeof(string), "Seldelio Fennotor", "--", attrRO);

            //------------------------------------
            GUI_Add_ProjectInfo();
            //------------------------------------


            if (_metadata.GetDevice.MetaData.PRJ_AfterLoadOnline != null)
            {
                // If the data from the last online identification is not marked valid, the method
                // ends here and the "Last online device info" category is left out. It is the
                // final section, so nothing else is skipped.
                if (!_metadata.GetDevice.MetaData.PRJ_AfterLoadOnline.ODI_DataValid) return;

                // Local alias so the long list of rows below reads from one identification object.
                PSD_Online_Identification psdonline = _metadata.GetDevice.MetaData.PRJ_AfterLoadOnline;

                ADD_RootCategory(400, "Last online device info");
                gpropENUM = AppendManagedProperty(gcatENUM, 401, "Last online date", typeof(string), psdonline.LastUploadDate.ToString(), "--", attrRO);
                gpropENUM = AppendManagedProperty(gcatENUM, 402, "OrderCode", typeof(string), psdonline.PSD_OrderCode, "--", attrRO);
                gpropENUM = AppendManagedProperty(gcatENUM, 403, "PSD serial number", typeof(string), psdonline.SerialNumber, "--", attrRO);
                gpropENUM = AppendManagedProperty(gcatENUM, 404, "PSD date of production", typeof(string), psdonline.DateOfProduction, "--", attrRO);
                // Version text and build are joined with a slash, so version "2.1" with build 7
                // shows as "2.1/7".
                gpropENUM = AppendManagedProperty(gcatENUM, 405, "PSD firmware version/build", typeof(string), psdonline.FW_VersionSTR + "/" + psdonline.FW_Build, "--", attrRO);
                // Numeric rows declare their actual type (uint or int) so the grid displays the
                // number directly, while other values are passed as strings.
                gpropENUM = AppendManagedProperty(gcatENUM, 407, "PSD number of axis", typeof(uint), psdonline.NumberOfAxis, "--", attrRO);
                gpropENUM = AppendManagedProperty(gcatENUM, 409, "PSD mains voltage [V]", typeof(int), psdonline.MainsVoltage, "--", attrRO);
                gpropENUM = AppendManagedProperty(gcatENUM, 410, "PSD PWM frequency [Hz]", typeof(uint), psdonline.PWMfrequency, "--", attrRO);
                gpropENUM = AppendManagedProperty(gcatENUM, 411, "PSD FPGA version", typeof(string), psdonline.FPGADesignVersion, "--", attrRO);

                // The PAC, PAP, PAO1 and PAO2 groups each show id code, serial number and date of
                // production, read from their own data objects on the identification.
                gpropENUM = AppendManagedProperty(gcatENUM, 412, "PAC id code", typeof(string), psdonline.PACdata.IdCode, "--", attrRO);
                gpropENUM = AppendManagedProperty(gcatENUM, 413, "PAC serial number", typeof(string), psdonline.PACdata.SerialNumber, "--", attrRO);
                gpropENUM = AppendManagedProperty(gcatENUM, 413, "PAC test date", typeof(string), psdonline.PACdata.DateOfProduction, "--", attrRO);

                gpropENUM = AppendManagedProperty(gcatENUM, 414, "PAP id code", typeof(string), psdonline.PAPdata.IdCode, "--", attrRO);
                gpropENUM = AppendManagedProperty(gcatENUM, 415, "PAP serial number", typeof(string), psdonline.PAPdata.SerialNumber, "--", attrRO);
                gpropENUM = AppendManagedProperty(gcatENUM, 416, "PAP test date", typeof(string), psdonline.PAPdata.DateOfProduction, "--", attrRO);

                gpropENUM = AppendManagedProperty(gcatENUM, 417, "PAO1 id code", typeof(string), psdonline.PAO1data.IdCode, "--", attrRO);
                gpropENUM = AppendManagedProperty(gcatENUM, 418, "PAO1 serial number", typeof(string), psdonline.PAO1data.SerialNumber, "--", attrRO);
                gpropENUM = AppendManagedProperty(gcatENUM, 419, "PAO1 test date", typeof(string), psdonline.PAO1data.DateOfProduction, "--", attrRO);

                gpropENUM = AppendManagedProperty(gcatENUM, 420, "PAO2 id code", typeof(string), psdonline.PAO2data.IdCode, "--", attrRO);
                gpropENUM = AppendManagedProperty(gcatENUM, 421, "PAO2 serial number", typeof(string), psdonline.PAO2data.SerialNumber, "--", attrRO);
                gpropENUM = AppendManagedProperty(gcatENUM, 422, "PAO2 test date", typeof(string), psdonline.PAO2data.DateOfProduction, "--", attrRO);

                gpropENUM = AppendManagedProperty(gcatENUM, 430, "TCP ip adr", typeof(string), psdonline.ETH_IpAddress, "--", attrRO);
                // The port is turned into a string because the row is declared as a string
                // property.
                gpropENUM = AppendManagedProperty(gcatENUM, 431, "TCP port", typeof(string), psdonline.ETH_Port.ToString(), "--", attrRO);
                gpropENUM = AppendManagedProperty(gcatENUM, 432, "TCP mac adr", typeof(string), psdonline.ETH_MacAddress, "--", attrRO);
                gpropENUM = AppendManagedProperty(gcatENUM, 433, "TCP hostname", typeof(string), psdonline.ETH_HostName, "--", attrRO);
                gpropENUM = AppendManagedProperty(gcatENUM, 434, "TCP gateway", typeof(string), psdonline.ETH_Gateway, "--", attrRO);
                gpropENUM = AppendManagedProperty(gcatENUM, 435, "TCP subnet mask", typeof(string), psdonline.ETH_SubNetmask, "--", attrRO);
            }
		}

		/// <summary>
		/// Returns true after adding an error category, a hint and a jump to the device settings
		/// page when no mains voltage is defined. The caller can then stop building a page that
		/// needs the voltage.
		/// </summary>
		bool PSDgui_PleaseSelectMainsVoltageFirst()
		{
			if (_metadata.GetDevice.MainsVoltageIsUndefined)
			{
                ADD_RootCategory(0, "Invalid PSD device configuration");
                ADD_YellowPropertyHint("","Please select device mains voltage first");
				ADD_ACTION_Property(eActionIds.GUI_goto_DeviceSettings,"goto PSD device settings page");
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Same pattern as the mains voltage guard but for the feedback type. It offers no
		/// navigation action, only the hint.
		/// </summary>
		bool PSDgui_PleaseSelectFeedbackType()
		{
			if (_metadata.GetDevice.FBA_is_NOT_defined)
			{
                ADD_RootCategory(0, "Invalid PSD device configuration");
                string m = "Please select device feedback first";
                // On axis 1, choosing a motor is suggested as another way to define the feedback,
                // so the hint text is extended.
                if (_metadata.GetAxis.MetaData.AxisNo ==1)
                    m = m + " or select motor for axis 1";
                ADD_YellowPropertyHint("",m);
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Adds the "Project Meta Info" category and returns false with a hint when no project is
		/// loaded, detected by an empty servo manager version.
		/// </summary>
		bool GUI_Add_ProjectInfo()
		{
			ADD_RootCategory(0, "Project Meta Info");
			if (string.IsNullOrEmpty(_metadata.GetDevice.MetaData.PRJ_PSD_ServoManager_Version))
			{
                ADD_YellowPropertyHint("no project loaded","no info available");
                return false;
			}
			// Any exception while reading the metadata ends the row list early. The rows added so
			// far stay, and the method still returns true.
			try
			{
				PSD_DEV_MetaData m = _metadata.GetDevice.MetaData;

				// from project archive
                ADD_PropertyRO("Project saved", m.SaveDate, "");
                // The GUI library version is appended in angle brackets, for example "3.4 <1.2>".
                ADD_PropertyRO("with Servomanager Version", m.PRJ_PSD_ServoManager_Version + " <" + m.SaveGuiLibVersion + ">", "");
                ADD_PropertyRO("operating system", m.SaveOsVersion, "");                
                ADD_PropertyRO("user info", m.SaveUserInfo, "");               
                ADD_PropertyRO("machine info", m.SaveMachineInfo, "");

                // from device
                if (!string.IsNullOrEmpty(m.LastOnl_Hardware))
                {
                    ADD_PropertyRO("PSD hardware", m.LastOnl_Hardware, "");
                    ADD_PropertyRO("PSD last ordercode", m.LastOrderCode, "");
                    ADD_PropertyRO("PSD firmware", m.LastOnl_Firmware, "");
                    ADD_PropertyRO("PSD firmware version", m.FW_GetLastFWVersion, "");
                    ADD_PropertyRO("PSD firmware build", m.FW_GetLastFWBuild, "");
                }
			}
			catch
			{
			}

			return true;
		}

		/// <summary>
		/// Shows the order code and, if it decodes, each field of it as read-only rows. `expand`
		/// decides whether the category is left open.
		/// </summary>
		void GUI_PSD_OrderCode_Info(bool expand)
		{
			ADD_RootCategory(999, "PSD device type information from ordercode (this project)");
            ADD_PropertyRO("Ordercode", _metadata.GetDevice.OrderCode, "--");
			// An undecodable order code gets one error row and an early return, so the fields
			// below are never queried and the category is not expanded.
			if (!_metadata.GetDevice.ValidOrderCode)
			{
				ADD_PropertyRO("ERROR !", "Invalid ordercode", "Could not interpret");
				return;
			}

            
            // Marks the property `gpropENUM` refers to at this point in green, meaning the order
            // code was interpreted.
            gpropENUM.Property.BackColor = Color.LightGreen;
			ADD_PropertyRO("Count Axis", _metadata.GetDevice.AxisCount.ToString(), "");
            // Each row asks GetOrderCodeItem for one position of the order code, from generation
            // through the customizing part.
            ADD_PropertyRO("Generation", _metadata.GetDevice.GetOrderCodeItem(eOrderCodeIds._02_Generation), "");
            ADD_PropertyRO("Device Type", _metadata.GetDevice.GetOrderCodeItem(eOrderCodeIds._03_DeviceType), "");
            ADD_PropertyRO("Mounting Type", _metadata.GetDevice.GetOrderCodeItem(eOrderCodeIds._04_MountingType), "");
            ADD_PropertyRO("Motor Outputs", _metadata.GetDevice.GetOrderCodeItem(eOrderCodeIds._05_MotorOutputs), "");
            ADD_PropertyRO("PowerInfo", _metadata.GetDevice.GetOrderCodeItem(eOrderCodeIds._06_PowerInfo), "");
            ADD_PropertyRO("Technology", _metadata.GetDevice.GetOrderCodeItem(eOrderCodeIds._07_Technology), "");
            ADD_PropertyRO("Interface/Fieldbus", _metadata.GetDevice.GetOrderCodeItem(eOrderCodeIds._08_Fieldbus), "");
            ADD_PropertyRO("Feedback", _metadata.GetDevice.GetOrderCodeItem(eOrderCodeIds._09_Feedback), "");
            ADD_PropertyRO("Option 1", _metadata.GetDevice.GetOrderCodeItem(eOrderCodeIds._10_Option1), "");
            ADD_PropertyRO("Option 2", _metadata.GetDevice.GetOrderCodeItem(eOrderCodeIds._11_Option2), "");
            ADD_PropertyRO("Customizing", _metadata.GetDevice.GetOrderCodeItem(eOrderCodeIds._12_CustomInfo), "");
            ExpandProperty(gcatENUM, expand);
        }

		/// <summary>
		/// Adds the CODESYS/PAM runtime info, but only when the device info has a non-null name and
		/// a non-empty ID; otherwise it adds nothing.
		/// </summary>
		void GUI_Add_CodesysInfo(bool expand)
		{
            PSD_CDS_DdDeviceInfo cd = _metadata.Core.thePSD.CodesysDeviceInfo;
			if (cd.Name == null)
				return;
			if (cd.ID == "")
				return;

			ADD_RootCategory(0, "Codesys/PAM runtime info");
			ADD_PropertyRO("Name", cd.Name, "");
			ADD_PropertyRO("ID", cd.ID, "");
			ADD_PropertyRO("Order number", cd.OrderNumber, "");
			ADD_PropertyRO("Description", cd.Description, "");
			ExpandProperty(gcatENUM, expand);
		}
        /// <summary>
        /// Opens the order code selection dialog with the plugin mode flag, the current order code
        /// and the developer mode flag.
        /// </summary>
        void PSD_SelectOrderCodeWizard()
        {
            PSDgui_Select_PSD_Ordercode _ocw = new PSDgui_Select_PSD_Ordercode(PSD_core.PSD_Plugin_Mode_Active, _metadata.GetDevice.OrderCode, _metadata.Core.USER_DevModeActive);
            if (_ocw.ShowDialog() == DialogResult.OK)
            {
                // Only an OK result changes the project. The new code is stored first, and then
                // the "new selected device" command is run so the rest of the program reacts to
                // it.
                _metadata.GetDevice.SetOrderCode(_ocw.PSD_GetSelectedOrderCode);
                _metadata.Core.ExecuteCmdArgs(eExecuteCmds.psdNewSelectedDevice, "");
            }
        }

        #endregion // local
        #region on change value

        /// <summary>
        /// On the device selection page, property 201 writes the edited text into the device
        /// remark. Every change is passed on to the base grid handling, and the method returns true
        /// for any property on this page.
        /// </summary>
        bool PCHANGED_DeviceInfo(PropertyChangedEventArgs e)
		{
			if (_wizardID != eWizardIds.DeviceSelection) return false;

			if (e.PropertyEnum.Property.Id == 201)
			{// remark
				_metadata.GetDevice.Remark = (string)e.PropertyEnum.Property.Value.GetValue();
				base.OnPropertyChanged(e);      
				return true;
			}

            base.OnPropertyChanged(e);
            return true;
        }

		/// <summary>
		/// Dispatches edits on the device settings page by property id to the matching device or
		/// axis setting. Any id not matched below is treated as an error reaction entry.
		/// </summary>
		bool PCHANGED_DeviceSettings(PropertyChangedEventArgs e)
		{
			if (_wizardID != eWizardIds.DeviceSettings) return false;

				
			if (e.PropertyEnum.Property.Id == 101)
			{// mains
				// The mains voltage is parsed from the shown text. Because dependent motor values
				// change with it, each existing axis has its flag turned off and its values
				// recomputed from the device. Axis 3 is only checked when axis 2 exists.
				_metadata.GetDevice.MainsVoltageVAC = _metadata.GetDevice.GetMainsVoltage(e.PropertyEnum.Property.Value.GetValue().ToString());
                
                _metadata.GetAxis_(1).Motor.Extension1.RP_Active = false;
				_metadata.GetAxis_(1).Motor.Extension1.RP_GetValues_NEW_(_metadata.GetDevice);
				if (_metadata.GetDevice.HasAxis2)
				{
					_metadata.GetAxis_(2).Motor.Extension1.RP_Active = false;
					_metadata.GetAxis_(2).Motor.Extension1.RP_GetValues_NEW_(_metadata.GetDevice);
					if (_metadata.GetDevice.HasAxis3)
					{
						_metadata.GetAxis_(3).Motor.Extension1.RP_Active = false;
						_metadata.GetAxis_(3).Motor.Extension1.RP_GetValues_NEW_(_metadata.GetDevice);
					}
				}
                base.OnPropertyChanged(e);
                return true;
            }
			else if (e.PropertyEnum.Property.Id == 102)
			{// sto
                // The STO setup mode is found from the displayed text, not from an enum value.
                _metadata.GetDevice.STO_setup =
                    _metadata.GetDevice.GetStoSetupMode(e.PropertyEnum.Property.Value.GetValue().ToString()); 

                base.OnPropertyChanged(e);
                return true;
			}
			else if (e.PropertyEnum.Property.Id == 110)
            {// sto
                // Here the value is cast straight to the enum, so the grid must hold an
                // `eSafeStopModebyFSoverFSoE`; any other boxed type throws InvalidCastException.
                _metadata.GetDevice.SafeStopModeFSoE =
                    (eSafeStopModebyFSoverFSoE)e.PropertyEnum.Property.Value.GetValue();

                base.OnPropertyChanged(e);
                return true;
            }
            else if (e.PropertyEnum.Property.Id == 151)
			{// fieldbus
				// The old multi-fieldbus value is kept so the clean-up below runs only when the
				// choice really changed.
				eMultiFieldbus multiFB_before_change = _metadata.GetDevice.FieldBus.MultiFieldbus;
				_metadata.GetDevice.FieldBus.SetNewMultiFieldbus((string)e.PropertyEnum.Property.Value.GetValue());

				// A changed fieldbus makes the configured operation modes invalid. They are
				// deleted for each axis present (AxisCount 2 also clears axis 2, 3 also clears
				// axis 3), and the parameter channel is reset to unused.
				if (multiFB_before_change != _metadata.GetDevice.FieldBus.MultiFieldbus)
				{// delete fieldbus action mode
					_metadata.GetAxis_(1).Fieldbus.ACT_DeleteOperationMode();                    
					_metadata.GetDevice.FieldBus.APA = eProfiNetPKW.ParameterChannel_not_used;
					if (_metadata.GetDevice.AxisCount > 1)
						_metadata.GetAxis_(2).Fieldbus.ACT_DeleteOperationMode();
					if (_metadata.GetDevice.AxisCount > 2)
						_metadata.GetAxis_(3).Fieldbus.ACT_DeleteOperationMode();
				}

				// The fieldbus choice changes which rows the page should show, so the wizard is
				// told to rebuild the page.
				_metadata.Core.GUI_WIZ_NeedPageRefresh = true;// update wizard apge!
                base.OnPropertyChanged(e);
                return true;
			}
			else if (e.PropertyEnum.Property.Id == 161)
			{// feedback
				eFeedbackType ft_last = _metadata.GetDevice.DeviceFeedbackType;
				eFeedbackType ft_new = (eFeedbackType)e.PropertyEnum.Property.Value.GetValue();
				// FBA_SetNewFeedbackType is given only the new type.
				_metadata.GetDevice.FBA_SetNewFeedbackType(ft_new);
				base.OnPropertyChanged(e);
			    return true;
			}
			else if (e.PropertyEnum.Property.Id == 221)
			{// use downgrade method
                // After the downgrade flag is stored, the navigator is switched to device mode
                // through a core command.
                _metadata.GetDevice.PLC.IsDowngraded = (bool)e.PropertyEnum.Property.Value.GetValue();
                _metadata.Core.ExecuteCmdArgs(eExecuteCmds.GUI_SetNavigatorModeDevice, "");
                return true;
			}
            if (e.PropertyEnum.Property.Id == 222)
            {
                // The boxed value is unboxed as ushort, so the grid property must carry a ushort;
                // other numeric types throw InvalidCastException.
                _metadata.GetDevice.PLC.PCL_CycleTimeJitter = (ushort)e.PropertyEnum.Property.Value.GetValue();
                return true;
            }

            // Fallback for every other id on this page: the id is used as the error reaction key
            // and the value must be an `eErrorReaction`.
            _metadata.GetDevice.ErrorReactions.SetValue(e.PropertyEnum.Property.Id, (eErrorReaction)e.PropertyEnum.Property.Value.GetValue());
			base.OnPropertyChanged(e);
			return true;
		}

		/// <summary>
		/// Handles edits on the safety page: the machine name, the hardware STO switch and the
		/// speed computation time.
		/// </summary>
		bool PCHANGED_DeviceSafety(PropertyChangedEventArgs e)
		{
			if (_wizardID != eWizardIds.DeviceSafety) return false;

			object o = e.PropertyEnum.Property.Value.GetValue();
			if (e.PropertyEnum.Property.Id == 101)
			{// machinename
				_metadata.GetDevice.Safety.MachineName = (string)o;
				// Names over 32 characters are cut and the shortened text is written back into the
				// grid cell, so the display matches the stored value.
				if (_metadata.GetDevice.Safety.MachineName.Length > 32)
				{
					_metadata.GetDevice.Safety.MachineName = _metadata.GetDevice.Safety.MachineName.Substring(0,31);
					e.PropertyEnum.Property.Value.SetValue(_metadata.GetDevice.Safety.MachineName);
				}
				_metadata.GetDevice.Safety.MachineName = _metadata.GetDevice.Safety.MachineName.Trim();
				_metadata.GetDevice.Safety.MachineName = _metadata.GetDevice.Safety.MachineName.Replace(" ", "");
				INIT_DeviceSafety();
				return true;
			}
			if (e.PropertyEnum.Property.Id == 102)
			{// hard sto enable
				_metadata.GetDevice.Safety.HardwareSTOModeActive = (bool)o;
			}
			if (e.PropertyEnum.Property.Id == 103)
			{
				// PAR_Range_Byte is given the property, the new value and the current time, and
				// its result replaces the stored speed computation time.
				_metadata.GetDevice.Safety.SpeedComputationTime = PAR_Range_Byte(e.PropertyEnum.Property, o, _metadata.GetDevice.Safety.SpeedComputationTime);
			}
            base.OnPropertyChanged(e);
            return true;
        }

        /// <summary>
        /// Connection page edits all go through PCHANGED_DO_TimeoutValues before the base grid
        /// handling.
        /// </summary>
        bool PCHANGED_DeviceConnection(PropertyChangedEventArgs e)
        {
            if (_wizardID != eWizardIds.DeviceConnection) return false;

            PCHANGED_DO_TimeoutValues(e);

            base.OnPropertyChanged(e);
            return true;
        }

        /// <summary>
        /// Persists TCP timeouts (ids 110–113) and PLC sleep options (ids 301–303) to the INI
        /// settings. The sleep options are also copied into the core fields, and the page is then
        /// rebuilt.
        /// </summary>
        void PCHANGED_DO_TimeoutValues(PropertyChangedEventArgs e)
        {
            object o = e.PropertyEnum.Property.Value.GetValue();
            if (e.PropertyEnum.Property.Id == 110)
            {// tcp timeout
                // The value is unboxed as int, so these timeout properties must carry int values.
                PSD_core.PSD_ServoManager.INI_WrInt("TCP", "ConnectTimeout", (int)o);
            }

            if (e.PropertyEnum.Property.Id == 111)
            {// tcp timeout
                PSD_core.PSD_ServoManager.INI_WrInt("TCP", "SendTimeout", (int)o);
            }
            if (e.PropertyEnum.Property.Id == 112)
            {// tcp timeout
                PSD_core.PSD_ServoManager.INI_WrInt("TCP", "ReceiveTimeout", (int)o);
            }
            if (e.PropertyEnum.Property.Id == 113)
            {// tcp timeout
                PSD_core.PSD_ServoManager.INI_WrInt("TCP", "PingTimeout", (int)o);
            }

            // PLC
            if (e.PropertyEnum.Property.Id == 301)
            {// PLC force sleep
                PSD_core.PSD_ServoManager.INI_WrBool("PLC", "ForceSleep", (bool)o);
                PSD_core.PLC__ForceSleep = (bool)o;
                INIT_DeviceConnection();
            }
            else if (e.PropertyEnum.Property.Id == 302)
            {// PLC sleep
                PSD_core.PSD_ServoManager.INI_WrInt("PLC", "Sleep", (int)o);
                PSD_core.PLC__Sleep_ms = (int)o;
                INIT_DeviceConnection();
            }
            else if (e.PropertyEnum.Property.Id == 303)
            {// PLC sleep off
                PSD_core.PSD_ServoManager.INI_WrBool("PLC", "SetSleepOFF", (bool)o);
                PSD_core.PLC__SleepIsOFF = (bool)o;
                INIT_DeviceConnection();
            }
            else _metadata.Core.ExecuteCmdArgs(eExecuteCmds.tcp_ChangeIpAdressNoDialog, "");
        }

        /// <summary>
        /// On the error reactions page, each edited property id is used directly as the error
        /// reaction key, and the value is stored as an `eErrorReaction`.
        /// </summary>
        bool PCHANGED_DeviceErrorReactions(PropertyChangedEventArgs e)
        {
            if (_wizardID != eWizardIds.DeviceErrorReactions) return false;

            _metadata.GetDevice.ErrorReactions.SetValue(e.PropertyEnum.Property.Id, (eErrorReaction)e.PropertyEnum.Property.Value.GetValue());
            base.OnPropertyChanged(e);
            return true;
        }
        #endregion
        #endregion
    }
}
