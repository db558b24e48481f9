/*
 * Fills a property grid with the rows for the device-level pages of a PSD configuration wizard.
 * INIT_Device_Selector clears the grid and calls each page builder in turn. Each builder compares
 * _wizardID with its own page id and returns false on a mismatch, so the first builder that
 * matches fills the grid and stops the chain. The builders read device, safety, PLC and I/O board
 * data from _metadata and global settings from PSD_core, and add categories, value rows and
 * clickable action rows through the ADD_ helpers. Right after those helpers the code reads
 * gcatENUM and gpropENUM as the current category and property, so helpers and caller share that
 * state.
 */
using System;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Forms;
using VisualHint.SmartPropertyGrid;
using System.Diagnostics;
using System.ComponentModel;
using System.Media;

namespace DorveRel
{
    #region PSDgui_CfgGrid

    internal partial class PSDgui_CfgGrid : VisualHint.SmartPropertyGrid.PropertyGrid
    {
        #region fields

        /// <summary>
        /// Set nowhere in this file; it only declares the flag.
        /// </summary>
        private bool InitializedComponent;
        /// <summary>
        /// Created with the grid instance; nothing here starts or stops it.
        /// </summary>
        public Timer WizTimer = new Timer();
        public PSD_Object ObjInfo = null;
        /// <summary>
        /// Enumerators for the current category and property; gcatENUM and gpropENUM are written by
        /// AppendRootCategory and AppendManagedProperty here and read after ADD_ calls.
        /// </summary>
        PropertyEnumerator gcatFirst, gcatENUM, gcatSubENUM, gpropENUM, gpropSubENUM;
        private Property selProperty;
        private object value;
        private int _opacity;
        private System.Drawing.Color _backColor;

        /// <summary>
        /// One shared instance, passed to every row that must not be edited.
        /// </summary>
        ReadOnlyAttribute attrRO = new ReadOnlyAttribute(true); // read only attribute
        /// <summary>
        /// One shared instance for editable rows; PSD_DeviceTCPsettings also assigns it to its attr
        /// parameter to reopen the sleep rows.
        /// </summary>
        ReadOnlyAttribute attrRW = new ReadOnlyAttribute(false); // read write attribute
        ReadOnlyAttribute attrSAF = new ReadOnlyAttribute(false); // safety input read only attribute
        /// <summary>
        /// Source of all device, axis, safety and core data read below; the builders dereference it
        /// without a null check, so it must be set before any INIT_ method runs.
        /// </summary>
        PSD_CFG_WizMetaData _metadata = null;

        #endregion

        #region device function

        /// <summary>
        /// Returns true when some builder claimed the current _wizardID. Returns false when none
        /// did, which leaves the grid empty.
        /// </summary>
        private bool INIT_Device_Selector()
        {
            // Clears first so rows from the previous page do not mix with the new page's rows.
            Clear();

            if (INIT_DeviceInfo()) return true;
            if (INIT_DeviceSettings()) return true;

            if (INIT_DeviceGearingSource1()) return true;
            if (INIT_DeviceErrorReactions()) return true;

            if (INIT_DeviceSafety()) return true;
            if (INIT_PSD_OnlDeviceIdentification()) return true;

            if (INIT_DeviceConnection()) return true;
            if (INIT_DeviceFunctions()) return true;

            if (INIT_Device_PLC_Functions()) return true;
            if (INIT_Device_IO_Functions()) return true;

            if (INIT_RS_GodMode()) return true;

            return false;
        }

        /// <summary>
        /// Adds one category with a single read-only row that always says no braking resistor,
        /// whatever the device holds.
        /// </summary>
        private bool INIT_DeviceBrakingResistor()
        {
            if (_wizardID != eWizardIds.DeviceBrakingResistor) return false;

            gcatENUM = AppendRootCategory(100, "Braking Resistor");
            gpropENUM = AppendManagedProperty(gcatENUM, 101, "Type", typeof(string), "no braking resistor", "--", attrRO);
            return true;
        }

        /// <summary>
        /// The device selection page is drawn entirely by DEVICE_ShowState.
        /// </summary>
        private bool INIT_DeviceInfo()
        {
            if (_wizardID != eWizardIds.DeviceSelection) return false;

            DEVICE_ShowState();
            return true;
        }

        /// <summary>
        /// Builds the settings page from _metadata.GetDevice. The category ids (100, 150, 160, 200,
        /// 220) are fixed, and each section is added only when the device has that feature.
        /// </summary>
        private bool INIT_DeviceSettings()
        {
            if (_wizardID != eWizardIds.DeviceSettings) return false;

            PSD_Device device = _metadata.GetDevice;

            // If DEVICE_Select_OrderCode returns true, the method returns at once and none of the
            // settings rows below are built.
            if (DEVICE_Select_OrderCode()) return true;
            GUI_PSD_OrderCode_Info(false);
            ADD_RootCategory(100, "PSD device settings:  " + device.OrderCode_with_CustomizedOption);


            // The two lines after this one style gpropENUM, so they act on the row this call just
            // created. Moving them past another ADD_ call would style the wrong row.
            ADD_Property(101, "Mains input voltage", typeof(string), device.mainsVoltageVACstr, PSD_core.Hlp.REM_CfgFilePath(1000));
            gpropENUM.Property.BackColor = PSD_core.colSeldelioGold;
            gpropENUM.Property.Feel = GetRegisteredFeel("list");

            ADD_Property(102, "STO Setup", typeof(string), device.STO_SetupStr(), PSD_core.Hlp.REM_CfgFilePath(1001));
            gpropENUM.Property.Feel = GetRegisteredFeel("list");
            // The FSoE stop-mode row, bound to object 0x22FA subindex 0, appears only on devices
            // with the safety option.
            if (device.SAF_HasSafetyOption)
            {
                ADD_PropertyDeviceOBJ(110, "SafeStopMode by FS over FSoE", typeof(eSafeStopModebyFSoverFSoE), device.SafeStopModeFSoE, 0x22FA, 0);
            }

            // A multi-fieldbus device gets an extra row naming the fieldbus type. Any other device
            // shows its fieldbus order-code item in the category caption instead.
            if (device.FB_isMultiFieldbusDevice)
            {
                ADD_RootCategory(150, "PSD multi fieldbus");
                ADD_Property(151, "Fieldbus type",typeof(string), device.FieldBus.MultiFieldbus.ToString(), "");
            }
            else
            {
                ADD_RootCategory(150, "PSD fieldbus: " + device.GetOrderCodeItem(eOrderCodeIds._08_Fieldbus));
            }

            // Multi-feedback devices show an editable feedback type whose enum depends on the axis
            // layout: eFeedbackTypeMultiA23 for multi-axis devices, eFeedbackTypeMultiA1
            // otherwise. The same DeviceFeedbackType value is cast to whichever enum applies. Both
            // branches use axis object 0x10000, subindex 1.
            if (device.FBA_isMultiFeedbackDevice)
            {
                if (_metadata.GetDevice.PSD_IsMultiAxis)
                {
                    ADD_RootCategory(160, "PSD multi feedback: Hiperface DSL / Resolver");
                    eFeedbackTypeMultiA23 eFB = (eFeedbackTypeMultiA23)device.DeviceFeedbackType;
                    ADD_PropertyAxisOBJ(161, "PSD feedback type", typeof(eFeedbackTypeMultiA23), eFB, 0x10000, 1);
                }
                else
                {
                    ADD_RootCategory(160, "PSD multi feedback: All");
                    eFeedbackTypeMultiA1 eFB = (eFeedbackTypeMultiA1)device.DeviceFeedbackType;
                    ADD_PropertyAxisOBJ(161, "PSD feedback type", typeof(eFeedbackTypeMultiA1), eFB, 0x10000, 1);
                }
                // Passes the current feedback type so the supply voltage matches it. The
                // single-feedback branch calls the overload without an argument.
                ADD_PropertyAxisOBJRO(162, "PSD feedback supply voltage", typeof(string), device.FBA_GetFeedbackSupplyVoltage(device.DeviceFeedbackType));
            }
            else
            {
                ADD_RootCategory(160, "PSD feedback: " + device.DeviceFeedbackType.ToString());
                ADD_PropertyAxisOBJRO(162, "PSD feedback supply voltage", typeof(string), device.FBA_GetFeedbackSupplyVoltage());
            }

            // The braking resistor section exists only for PSD_IsSingleAxis_S devices. An action
            // row always opens the resistor editor.
            if (_metadata.GetDevice.PSD_IsSingleAxis_S)
            {
                ADD_RootCategory(200, "PSD Braking Resistor");
                ADD_ACTION_Property(eActionIds.PSD_DEV_BrakingResistor, "Define or select Braking Resistor for PSD1-S");

                // Resistance, rated power and power ratio are shown read-only from object 0x2190,
                // subindexes 1 to 3, and only once a resistor is defined. Otherwise a single text
                // row appears.
                if (device.BrakingResistor.ResistorDefined)
                {
                    ADD_Property(210, "", typeof(string), _metadata.GetDevice.BrakingResistor.Name, "");
                    ADD_PropertyDeviceOBJattr(211, "Resistance [Ohm]", typeof(ushort), device.BrakingResistor.Resistor, 0x2190, 1, attrRO);
                    ADD_PropertyDeviceOBJattr(212, "Rated Power [W]", typeof(ushort), device.BrakingResistor.RatedPower, 0x2190, 2, attrRO);
                    ADD_PropertyDeviceOBJattr(213, "max Power Ratio [%]", typeof(uint), device.BrakingResistor.MaxPowerRatio, 0x2190, 3, attrRO);
                }
                else
                {
                    ADD_Property(210, "", typeof(string), _metadata.GetDevice.NoBrakingResistorString, "");
                }
            }

            // Basic devices get no PLC category. All other devices show the downgrade flag
            // (0x2810) and the cycle-time jitter (0x2812).
            if (!_metadata.GetDevice.PSD_IsBasic)
            {
                ADD_RootCategory(220, "PSD PLC programmability");
                ADD_PropertyDeviceOBJ(221, "Disable Programmability", typeof(bool), device.PLC.IsDowngraded, 0x2810, 0);
                ADD_PropertyDeviceOBJ(222, "PLC Cycle Time Jitter", typeof(ushort), device.PLC.PCL_CycleTimeJitter, 0x2812, 0);
            }

            return true;
        }

        /// <summary>
        /// Claims the gearing page but adds no rows, so the chain stops and the grid stays empty
        /// for that page.
        /// </summary>
        private bool INIT_DeviceGearingSource1()
        {
            if (_wizardID != eWizardIds.DeviceGearingSource1) return false;

            return true;
        }

        /// <summary>
        /// Builds the safety page from _metadata.GetDevice.Safety. Device and import/export
        /// categories are always added. SuC details, user management and up/download appear only
        /// when a safety firmware version is known.
        /// </summary>
        private bool INIT_DeviceSafety()
        {
            if (_wizardID != eWizardIds.DeviceSafety) return false;

            Clear();

            PSD_DEV_Safety safety = _metadata.GetDevice.Safety;

            // device stuff
            ADD_RootSafCategory(100, "PSD device safety settings", wizardCaptionFix: "DEVICE");
            ADD_Property(101, "Machine name", typeof(string), safety.MachineName, PSD_core.Hlp.REM_SafDevFilePath(1));
            ADD_Property(102, "Hardware STO mode active", typeof(bool), safety.HardwareSTOModeActive, PSD_core.Hlp.REM_SafDevFilePath(2));
            ADD_Property(103, "Average time for the speed computation [ms]", typeof(byte), safety.SpeedComputationTime, PSD_core.Hlp.REM_SafDevFilePath(3));
            // Added straight to gcatENUM with attrRO, so the data type version is shown but cannot
            // be edited.
            AppendManagedProperty(gcatENUM, 199, "Date Type Version", typeof(int), safety.DataTypeVersion, "", attrRO);

            // action related
            ADD_RootSafCategory(200, "PSD Import/Export settings", wizardCaptionFix: "ACTION");
            ADD_ACTION_Property(eActionIds.Export_PSDSafetySettings, "Export safety settings to file");
            ADD_ACTION_Property(eActionIds.Import_PSDSafetySettings, "Import safety settings from file");
            
            // A SucFirmwareVersion of 0 means no safety unit data has been read. In that case the
            // whole SuC block, including user management and up/download actions, is skipped.
            if (safety.SucFirmwareVersion > 0)
            {
                ADD_RootCategory(300, "PSD SuC device information");
                ADD_PropertyRO(301, "Firmware version", typeof(string), safety.FirmwareVersion);
                ADD_PropertyRO(302, "Modul  <Type no>", typeof(string), string.Format("{0}   <{1}>", safety.PAO_NameID, safety.SucTypeNo));
                ADD_PropertyRO(303, "Serial no", typeof(string), safety.SucSerialNo);
                ADD_PropertyRO(304, "Part no", typeof(string), safety.SucPartNo);
                ADD_PropertyRO(310, "ErrorNo", typeof(string), safety.SucErrortext);
                ADD_PropertyRO(312, "Node address", typeof(string), safety.GetNodeAdress);
                // Starts at "no" and switches to "yes" only when an SD card is reported, so the
                // row never shows a bare bool.
                string present = "no";
                if (_metadata.GetDevice.Safety.SucSdCardPresent)
                {
                    present = "yes";
                }
                gpropENUM = AppendManagedProperty(gcatENUM, 305, "SDcard present", typeof(string), present, "", attrRO);
                // Upload details appear only when UploadMode is non-empty. The CRC is printed as
                // uppercase hex, so 6699 shows as "1A2B".
                if (safety.UploadMode != "")
                {
                    ADD_PropertyRO(306, "Last upload", typeof(string), safety.UploadDate.ToString());
                    ADD_PropertyRO(309, "Last upload CRC", typeof(string), safety.UploadCRC.ToString("X"));
                    ADD_PropertyRO(311, "Upload mode", typeof(string), safety.UploadMode);
                }
                // Same rule for downloads: date, CRC and mode are shown only when DownloadMode is
                // non-empty.
                if (safety.DownloadMode != "")
                {
                    ADD_PropertyRO(320, "Last download", typeof(string), safety.DownloadDate.ToString());
                    ADD_PropertyRO(321, "Last download CRC", typeof(string), safety.DownloadCRC.ToString("X"));
                    ADD_PropertyRO(322, "Download mode", typeof(string), safety.DownloadMode);
                }
                ADD_RootCategory(400, "PSD Safety user management");
                // User names go only to debug output. The grid gets no rows for them, only the
                // action to set a user name and password.
                if (safety.UserNames != null)
                {
                    foreach (string item in safety.UserNames)
                    {
                        Debug.WriteLine(item);
                    }
                }

                ADD_ACTION_Property(eActionIds.Edit_SAF_UnamePwd, "Set safety username / password");

                ADD_RootCategory(600, "PSD Safety Up-/ Download");
                // Safety firmware download is offered only in developer mode. Configuration
                // download and upload are always offered inside this block.
                if (_metadata.Core.USER_DevModeActive)
                {
                    ADD_ACTION_Property(eActionIds.TCP_SAF_DL_Firmware, "Start safety firmware download");
                }
                ADD_ACTION_Property(eActionIds.TCP_SAF_DL_CFG, "Start safety configuration download");
                ADD_ACTION_Property(eActionIds.TCP_SAF_UL_CFG, "Start safety configuration upload");
            }

            // Developer mode shows all three version and logoff actions. Otherwise the switch to
            // version 3 appears only while DataTypeVersion is below 3, so a device at version 2
            // shows it and one at version 3 does not.
            if (_metadata.Core.USER_DevModeActive)
            {
                ADD_RootCategory(500, "DEV - functions");
                ADD_ACTION_Property(eActionIds.GM_SetDataVersion2, "GM switch to data type version 2");
                ADD_ACTION_Property(eActionIds.GM_SetDataVersion3, "GM switch to data type version 3");
                ADD_ACTION_Property(eActionIds.GM_DO_SAF_LogOff, "GM    do a safety logoff");
            }
            else
            {
                if (safety.DataTypeVersion < 3)
                {
                    ADD_RootCategory(500, "Misc - functions");
                    ADD_ACTION_Property(eActionIds.GM_SetDataVersion3, "GM switch to data type version 3");
                }
            }
            return true;
        }

        /// <summary>
        /// Adds one row per listed error code under a single category. Each code is paired with its
        /// label in GRID_AddDeviceErrorReaction, which builds the row.
        /// </summary>
        private bool INIT_DeviceErrorReactions()
        {
            if (_wizardID != eWizardIds.DeviceErrorReactions) return false;
            gcatENUM = AppendRootCategory(100, "Device Error Reactions");
            GRID_AddDeviceErrorReaction(0x2312, "Continous Overcurrent Drive");
            GRID_AddDeviceErrorReaction(0x3210, "DC Link Overvoltage");
            GRID_AddDeviceErrorReaction(0x3220, "DC Link Undervoltage");
            GRID_AddDeviceErrorReaction(0xFF26, "Error During Validate Configuration");
            GRID_AddDeviceErrorReaction(0x4210, "Excess Temperature Device");
            GRID_AddDeviceErrorReaction(0xFF42, "No Objects Available");
            GRID_AddDeviceErrorReaction(0xFF41, "Stored Data Invalid");
            GRID_AddDeviceErrorReaction(0x6082, "System Overload 31.25us");
            GRID_AddDeviceErrorReaction(0xFF25, "System Timing FPGA Fault");
            return true;
        }

        /// <summary>
        /// Two layouts. In plugin mode the page shows the read-only TCP/EoE parameters and CODESYS
        /// data from ThePlugin. Otherwise it shows connection action rows. Both layouts end with
        /// the editable timeouts from PSD_DeviceTCPsettings.
        /// </summary>
        private bool INIT_DeviceConnection()
        {
            if (_wizardID != eWizardIds.DeviceConnection) return false;

            if (PSD_core.PSD_Plugin_Mode_Active)
            {
                Clear();

                ADD_RootCategory(100, "PSD device TCP/EoE connection (CODESYS)");

                // Without plugin data the page shows a single error row and returns true, so no
                // later builder runs.
                if (_metadata.Core.ThePlugin == null)
                {
                    ADD_PropertyRO(500, "ERROR: no PSD plugin info available", typeof(string), "");
                    return true;
                }

                ADD_PropertyRO(500, "Virtual Ethernet Port", typeof(bool), _metadata.Core.ThePlugin.TcpEoeParams.EoeEnabled);
                ADD_PropertyRO(501, "Virtual MAC Id", typeof(string), _metadata.Core.ThePlugin.TcpEoeParams.VirtualMacId);
                ADD_PropertyRO(502, "IP Port", typeof(bool), _metadata.Core.ThePlugin.TcpEoeParams.IpPortEnabled);
                ADD_PropertyRO(503, "IP Address", typeof(string), _metadata.Core.ThePlugin.TcpEoeParams.IpAddress);
                ADD_PropertyRO(504, "Subnet Mask", typeof(string), _metadata.Core.ThePlugin.TcpEoeParams.SubNetMask);
                ADD_PropertyRO(505, "Default Gateway", typeof(string), _metadata.Core.ThePlugin.TcpEoeParams.DefaultGateway);
                ADD_PropertyRO(506, "DNS Server", typeof(string), _metadata.Core.ThePlugin.TcpEoeParams.DnsServer);
                ADD_PropertyRO(507, "DNS Name", typeof(string), _metadata.Core.ThePlugin.TcpEoeParams.DnsName);

                // attrRW makes the timeout rows editable, though the sleep rows may still be
                // locked inside the call.
                PSD_DeviceTCPsettings(attrRW);

                ADD_RootCategory(600, "CODESYS: PSD device softmotion information");
                ADD_PropertyRO(601, "EtherCAT caption", typeof(string), _metadata.Core.ThePlugin.CODESYS__Caption);
                // Uses the same property id 601 as the caption row above.
                ADD_PropertyRO(601, "EtherCAT description", typeof(string), _metadata.Core.ThePlugin.CODESYS__Description);
                ADD_PropertyRO(602, "EtherCAT device counter", typeof(int), _metadata.Core.ThePlugin.CODESYS__EtherCatID);
                ADD_PropertyRO(603, "EtherCAT device axis", typeof(int), _metadata.Core.ThePlugin.CODESYS__AxisCnt);

            }
            else
            {
                Clear();

                ADD_RootCategory(100, "PSD device connection");
                ADD_ACTION_Property(eActionIds.Set_NetAdapter, "Change net adapter settings");
                ADD_ACTION_Property(eActionIds.Set_TcpSettings, "PSD net scan");
                ADD_ACTION_Property(eActionIds.Set_TCPIP_address, "Change TCP/IP target address");
                ADD_ACTION_Property(eActionIds.Set_PSD_ConfigPort, "Change PSD config port settings");
                ADD_ACTION_Property(eActionIds.Set_PSD_FBIEthPort, "Change PSD FBI ethernet port settings");

                PSD_DeviceTCPsettings(attrRW);
            }

            return true;
        }

        /// <summary>
        /// Builds a fixed set of diagnosis, fieldbus, SD card and download/upload actions.
        /// Developer, tools and service entries are added only when their conditions hold.
        /// </summary>
        private bool INIT_DeviceFunctions()
        {
            if (_wizardID != eWizardIds.DeviceFunctions) return false;

            ADD_RootCategory(420, "PSD diagnosis functions");
            ADD_ACTION_Property(eActionIds.UL_ErrorHistory, "Upload and show error history");
            ADD_ACTION_Property(eActionIds.GUI_ShowErrorHistory, "Show last error history");

            ADD_RootCategory(400, "Fieldbus functions");
            ADD_ACTION_Property(eActionIds.FB__DeleteMapping, "Delete fieldbus mapping");

            ADD_RootCategory(410, "SDcard functions");
            ADD_ACTION_Property(eActionIds.DEV_CloneDrive2SDcard, "Clone Drive to SD-Card");

            ADD_RootCategory(440, "PSD special download functions");
            ADD_ACTION_Property(eActionIds.TCP_PSD_DL_Firmware_V3, "Download PSD firmware package");
            ADD_ACTION_Property(eActionIds.TCP_PSD_RESET_Config, "Reset PSD Configuration to default values");

            ADD_RootCategory(445, "PSD special upload functions");
            ADD_ACTION_Property(eActionIds.UL_PsdCompleteParameterList, "Upload config parameter list for project compare");

            if (_metadata.Core.USER_DevModeActive)
            {
                ADD_RootCategory(430, "PSD developer functions");
                ADD_ACTION_Property(eActionIds.GM_StartFileCommander, "Start File Commander");
                ADD_ACTION_Property(eActionIds.UL_PsdParCache, "Upload par Cache");
                ADD_ACTION_Property(eActionIds.GM_ONL_CMD13, "Execute CMD 13 (Restart)");
                ADD_ACTION_Property(eActionIds.GM_EditProgramSettings, "Edit program settings");
                ADD_ACTION_Property(eActionIds.TCP_PSD_DL_Firmware_V2, "Update/Download PSD firmware v2");
                ADD_ACTION_Property(eActionIds.TCP_PSD_DL_Firmware_V3, "Update/Download PSD firmware v3");
            }

            // The tools category is shown only when the "activate" key in the "Tools" section
            // reads true; when the key is absent it defaults to false. The RTF editor entry also
            // needs its executable to exist.
            if (PSD_core.PSD_Tools.INI_RdBool("Tools", "activate", false))
            {
                ADD_RootCategory(500, "PSD additional tools");
                ADD_ACTION_Property(eActionIds.TOOLS_ErrorViewer, "Start PSD ErrorViewer");
                if (File.Exists(PSD_core.PATH_RtfEditor())) ADD_ACTION_Property(eActionIds.TOOLS_RtfEditor, "Start RTF - Editor");
            }

            // The backup action is added to whichever category was added last, with no category of
            // its own.
            if (_metadata.Core.USER_DevModeActive || PSD_core.UserIsPrinorex)
            {
                ADD_ACTION_Property(eActionIds.GM_DoFileBackup, "Service - do file backup");
            }

            return true;
        }

        /// <summary>
        /// Which PLC actions appear depends on state. A downgraded PLC shows only a hint. A running
        /// CODESYS limits the list to upload, import, export and project info. Otherwise
        /// start-or-select, upload, download, delete, import and export are offered.
        /// </summary>
        private bool INIT_Device_PLC_Functions()
        {
            if (_wizardID != eWizardIds.DevicePLC) return false;

            ADD_RootCategory(100, "PSD PLC programming");
            if (_metadata.GetDevice.PLC.IsDowngraded)
            {
                ADD_YellowPropertyHint("PSD PLC function disabled !");
            }
            else
            {
                if (PSD_core.PLC.CodesysIsRunning)
                {
                    ADD_YellowPropertyHint("During CODESYS running some functions are not available !");
                    ADD_ACTION_Property(eActionIds.PLC_UploadProject, "Upload PLC project from PSD");
                    ADD_ACTION_Property(eActionIds.PLC_ImportProject, "Import PLC projectarchive");
                    // Export, and download in the branch below, are offered only when the
                    // application and CRC files are present in the temp folder on the PC.
                    if (PSD_core.PLC.Applica_app_and_crc_is_available_on_temp_PC_folder)
                    {
                        ADD_ACTION_Property(eActionIds.PLC_ExportProject, "Export PLC projectarchive");
                    }
                    ADD_PLC_ProjectInfo();
                }
                else
                {
                    // If no CODESYS executable is known yet, it tries to find one without forcing
                    // a prompt. The result decides between the start action and the path-selection
                    // action.
                    if (PSD_core.PLC.Codesys_exe == null)
                    {
                        PSD_core.PLC.SelectCodesys(false); // no force
                    }
                    if (PSD_core.PLC.CODESYS_isAvailable)
                    {
                        ADD_ACTION_Property(eActionIds.PLC_StartCodesys, "Start CODESYS for programming PSD");
                    }
                    else
                    {
                        ADD_ACTION_Property(eActionIds.PLC_SelectCodesysExePath, "Select CODESYS execute path");
                    }
                    ADD_ACTION_Property(eActionIds.PLC_UploadProject, "Upload PLC project from PSD");
                    if (PSD_core.PLC.Applica_app_and_crc_is_available_on_temp_PC_folder)
                    {
                        ADD_ACTION_Property(eActionIds.PLC_DownloadProject, "Download PLC project to PSD");
                    }
                    ADD_ACTION_Property(eActionIds.PLC_DeleteProject, "Delete PLC project on PSD");
                    ADD_ACTION_Property(eActionIds.PLC_ImportProject, "Import PLC projectarchive");
                    if (PSD_core.PLC.Applica_app_and_crc_is_available_on_temp_PC_folder)
                    {
                        ADD_ACTION_Property(eActionIds.PLC_ExportProject, "Export PLC projectarchive");
                    }
                    ADD_PLC_ProjectInfo();
                    ADD_PLC_CodesysInfo();
                }
                // Counted on both CODESYS branches. A hint appears only when at least one instance
                // is running, for example "Running CODESYS instances: 2".
                var l = PSD_core.PLC.ListofRunningCodesysProcesses;
                if (l.Length>0)
                {
                    int icodicount = l.Length;
                    ADD_YellowPropertyHint(string.Format("Running CODESYS instances: {0}", icodicount));
                }
            }
            return true;
        }

        /// <summary>
        /// Clears the grid and adds one section per fitted I/O board. Board 2 is built before board
        /// 1, so board 2's rows are appended first, under category 200 ahead of board 1's category
        /// 100.
        /// </summary>
        private bool INIT_Device_IO_Functions()
        {
            if (_wizardID != eWizardIds.DeviceIOBoard) return false;

            Clear();

            if (_metadata.GetDevice.PSD_HasIOBoard2)
            {
                INIT_Device_IO_Functions(2);
            }
            if (_metadata.GetDevice.PSD_HasIOBoard1)
            {
                INIT_Device_IO_Functions(1);
            }
            return true;
        }

        /// <summary>
        /// Fills one board section. Board 1 uses parno 0 and idelta 0. Board 2 uses parno 100 and
        /// idelta 32. The offsets move the action ids and most object indexes, so the two boards
        /// never share an id.
        /// </summary>
        private void INIT_Device_IO_Functions(int iobno)
        {
            string s_iobnr = string.Format("PSD I/O board {0}", iobno);
            int parno = 0;
            int idelta = 0;
            if (iobno == 2)
            {
                parno = 100;
                idelta = 32;
            }

            // Root category id is 100 times the board number: 100 for board 1, 200 for board 2.
            ADD_RootCategory(100 * iobno, s_iobnr);

            // Action ids are built from integers. Board 1 gets 700090 and 700091, board 2 gets
            // 700190 and 700191.
            ADD_ACTION_Property((eActionIds)(700090 + parno), "Import IO option board config");
            ADD_ACTION_Property((eActionIds)(700091 + parno), "Export IO option board config");

            //--- Digital I/O ---
            int objIndex;

            PSD_DEV_IOBoard iob = _metadata.GetDevice.IOboard(iobno);
            ADD_SubCategory(gcatENUM, 191, "Digital I/O");
            ADD_SubACTION_Property((eActionIds)(700002 + parno), "Digital I/O config");
            // Digital I/O object index: 0x2900 on board 1, 0x2920 on board 2, with subindexes 2 to
            // 4.
            objIndex = 0x2900 + idelta;
            ADD_SUBPropertyRO("Invert Mask", iob.DIO_InvertMask, objIndex, 2);
            ADD_SUBPropertyRO("Debounce Time [ms]", iob.DigitalIO.DebounceTime.ToString(), objIndex, 3);
            ADD_SUBPropertyRO("Debounce Mask", iob.DIO_DebounceMask, objIndex, 4);

            //--- encoder input ---
            ADD_SubCategory(gcatENUM, 102, "Encoder configuration");
            ADD_SubACTION_Property((eActionIds)(700003 + parno), "Encoder config");
            // Encoder object index: 0x2908 on board 1, 0x2928 on board 2. The encoder mode at
            // subindex 1 is shown whether or not the encoder is used.
            objIndex = 0x2908 + idelta;
            ADD_SUBPropertyRO("Encoder Mode", iob.ENC_OpMode(iob.EncoderConfig.EncoderMode), objIndex, 1);

            if (iob.ENC_OpMode_Used)
            {
                // In simulation mode the source row uses 0x2910 on both boards. A yellow hint
                // appears when IOB_Check_MaxIncrFreq fails for this board.
                if (iob.ENC_Simulation_Used)
                {
                    ADD_SUBPropertyRO("Encoder Source", iob.ENC_SourceSel(iob.EncSim.SourceSel), 0x2910, 1);
                    if (!_metadata.GetDevice.IOB_Check_MaxIncrFreq(iobno))
                    {
                        ADD_YellowPropertyHint(iob.GUI_TXT(320) + " " + iob.GUI_TXT(321));
                    }
                }

                // Type, invert and the optional fields are shown only when bypass is off. In
                // bypass mode the only possible row is a yellow hint, shown when
                // IOB_Check_EncoderBypassMode fails.
                if (!iob.ENC_Bypass_Used)
                {
                    ADD_SUBPropertyRO("Encoder Type", iob.ENC_EncoderType(iob.EncoderConfig.EncoderType), objIndex, 2);
                    ADD_SUBPropertyRO("Invert", iob.EncoderConfig.Invert.ToString(), objIndex, 6);
                    if (!iob.ENC_Simulation_Used)
                    {
                        ADD_SUBPropertyRO("Linear encoder", iob.EncoderConfig.IsLinear.ToString(), objIndex, 3);
                    }
                    // && binds tighter than ||, so resolution is shown when SSI is unused, or when
                    // SSI is used with a linear encoder. A rotary SSI encoder shows no resolution
                    // row.
                    if (iob.ENC_SSI_Used && iob.EncoderConfig.IsLinear || !iob.ENC_SSI_Used)
                    {
                        ADD_SUBPropertyRO(string.Format("Resolution {0}", iob.ENC_ResolutionUNIT), iob.EncoderConfig.Resolution.ToString(), objIndex, 5);
                    }
                    if (iob.EncoderConfig.IsLinear)
                    {
                        ADD_SUBPropertyRO("Vmax linear encoder [mm/s]", iob.EncoderConfig.VmaxLinearEncoder.ToString(), objIndex, 4);
                    }
                }
                else
                {
                    if (!_metadata.GetDevice.IOB_Check_EncoderBypassMode())
                    {
                        ADD_YellowPropertyHint(iob.GUI_TXT(311));
                    }
                }
            }

            //--- SSI ---
            if (iob.ENC_SSI_Used)
            {
                ADD_SubCategory(gcatENUM, 103, "SSI configuration");
                ADD_SubACTION_Property((eActionIds)(700004 + parno), "SSI config");
                objIndex = 0x2909 + idelta;
                ADD_SUBPropertyRO("Baudrate [kBaud]", iob.SSIConfig.Baudrate.ToString(), objIndex, 1);
                ADD_SUBPropertyRO("SSI poll period TA [us]", iob.SSIConfig.TAus.ToString(), objIndex, 2);
                ADD_SUBPropertyRO("Graycode", iob.SSIConfig.IsGraycode.ToString(), objIndex, 7);
                ADD_SUBPropertyRO("SSI word length", iob.SSIConfig.Wordlength.ToString(), objIndex, 5);
                if (!iob.EncoderConfig.IsLinear)
                {
                    ADD_SUBPropertyRO("Multiturn Bits", iob.SSIConfig.MultiturnBits.ToString(), objIndex, 6);
                }
            }

            //--- LoadControl ---
            if (iob.ENC_LoadControl_Used)
            {
                ADD_SubCategory(gcatENUM, 103, "Load Control configuration");
                ADD_SubACTION_Property((eActionIds)(700005 + parno), "Load Control config");
                objIndex = 0x2911 + idelta;
                ADD_SUBPropertyRO(iob.GUI_TXT(301), iob.LC_Axis(iob.LoadControl.LC_TargetAxis), objIndex, 1);
                // Shows the numerator/denominator text followed by the ratio IOB_Calc_NomDenom
                // computes for the target axis, in parentheses.
                ADD_SUBPropertyRO(iob.GUI_TXT(300, true), iob.LoadControl.LC_NomDenom() + "  (" + _metadata.GetDevice.IOB_Calc_NomDenom(iob.LoadControl.LC_TargetAxis, iob.LoadControl.LC_Numerator, iob.LoadControl.LC_Denominator) + ")", objIndex, 2);
                PSD_Ax ax = _metadata.GetAxis_(iob.LoadControl.LC_TargetAxis);
                // The threshold is converted into the target axis's user units, so the axis from
                // GetAxis_ must exist.
                ADD_SUBPropertyRO(iob.GUI_TXT(400), ax.UserUnit.Calc_rev_mm_UU(iob.LoadControl.LC_DeviationErrorThreshold), 0x3852, 5);
                // A threshold of 0 turns the row yellow. gpropENUM still points at the threshold
                // row at this point.
                if (iob.LoadControl.LC_DeviationErrorThreshold == 0) gpropENUM.Property.BackColor = System.Drawing.Color.Yellow;
                ADD_SUBPropertyRO(iob.GUI_TXT(302), iob.LoadControl.LC_VelocityLimit.ToString(), 0x3852, 3);
                ADD_SUBPropertyRO(iob.GUI_TXT(303), iob.LoadControl.LC_ActiveSwitch.ToString(), objIndex, 5);

                // Building the page changes the configuration: the user sees a hint dialog and the
                // external setpoint source is reset to 0.
                if (iob.ExternalSetpoint.Source > 0) //deactivate Ext. Setpoint because it contradicts the LoadControl
                {
                    PSDgui_MsgDlg3 dlg3 = new PSDgui_MsgDlg3(PSDgui_MsgDlg3.DlgMode.Hint_LoadControlAndExternalSetpoint);
                    dlg3.ShowDialog();
                    iob.ExternalSetpoint.Source = 0; // disable external setpoint
                }
            }
            else // ExternalSetpoint does NOT work with Load Control Option
            {
                ADD_SubCategory(gcatENUM, 104, "External setpoint configuration");
                ADD_SubACTION_Property((eActionIds)(700006 + parno), "External setpoint config");
                // The source selects which rows follow. 0 shows only the source row. 1 and 2 add
                // analog source, range and PLC TA, plus torque scaling for 1 (subindex 4) or speed
                // scaling for 2 (subindex 3). A value of 3 or more shows only the source row.
                byte source = iob.ExternalSetpoint.Source;
                objIndex = 0x2912 + idelta;
                ADD_SUBPropertyRO(iob.GUI_TXT(500), iob.ES_Source(source), objIndex, 1);
                if (source > 0)
                {
                    if (source < 3) // range check - Analog setpoint settings
                    {
                        ADD_SUBPropertyRO(iob.GUI_TXT(501), iob.ES_AnalogSource(iob.ExternalSetpoint.AnalogSource), objIndex, 2);
                        // The analog range row uses fixed object 0x2919 on both boards. The other
                        // rows use the board-offset objIndex.
                        ADD_SUBPropertyRO(iob.GUI_TXT(502), iob.ES_AnalogRange(iob.ExternalSetpoint.AnalogSourceIsUin, iob.ExternalSetpoint.AnalogRange), 0x2919, 4);
                        if (source == 1)
                        {
                            ADD_SUBPropertyRO(iob.GUI_TXT(504), iob.ExternalSetpoint.TorqueAnalogscaling.ToString(), objIndex, 4);
                        }
                        if (source == 2)
                        {
                            ADD_SUBPropertyRO(iob.GUI_TXT(503), iob.ExternalSetpoint.SpeedAnalogscaling.ToString(), objIndex, 3);
                        }
                        ADD_SUBPropertyRO(iob.GUI_TXT(505), iob.ExternalSetpoint.PLC_TA.ToString(), objIndex, 5);
                    }
                }
            }
        }

        /// <summary>
        /// Adds the TCP timeout rows with the caller's attr, then the sleep rows. The sleep rows
        /// may replace attr with attrRO or attrRW first, so their editability can differ from the
        /// timeout rows.
        /// </summary>
        private void PSD_DeviceTCPsettings(ReadOnlyAttribute attr)
        {
            // In ServoManager mode the target address and port are always read-only, whatever attr
            // is passed.
            if (PSD_core.PSD_ServoManager_Mode_Active)
            {
                ADD_RootCategory(200, "PSD device TCP/EoE settings");
                ADD_Property(201, "TCP adr", typeof(string), _metadata.GetDevice.TcpSettings.Adr, PSD_core.Hlp.REM_CfgFilePath(900), attrRO);
                ADD_Property(202, "TCP port", typeof(string), _metadata.GetDevice.TcpSettings.Port.ToString(), PSD_core.Hlp.REM_CfgFilePath(901), attrRO);
            }

            ADD_Property(110, "Connect timeout [ms]", typeof(int), PSD_core.TCP_ConnectTimeout, PSD_core.Hlp.REM_CfgFilePath(910), attr);
            ADD_Property(111, "Send timeout [ms]", typeof(int), PSD_core.TCP_SendTimeout, PSD_core.Hlp.REM_CfgFilePath(911), attr);
            ADD_Property(112, "Receive timeout [ms]", typeof(int), PSD_core.TCP_ReceiveTimeout, PSD_core.Hlp.REM_CfgFilePath(912), attr);
            ADD_Property(113, "Ping timeout [ms]", typeof(int), PSD_core.TCP_Ping_Timeout, PSD_core.Hlp.REM_CfgFilePath(913), attr);
            ADD_Property(114, "Ping attemps", typeof(int), PSD_core.TCP_Ping_Attempts, PSD_core.Hlp.REM_CfgFilePath(914), attr);
            // The last local endpoint is always read-only.
            ADD_Property(115, "last local endpoint", typeof(string), PSD_core.TCP_LastLocalEndpoint, "", attrRO);
           
            ADD_RootCategory(300, "TCP sleep (PSD with PLC, EoE or forced)");
            // When sleep is on, the sleep rows are locked if PLC sleep is active and editable
            // otherwise, with a matching yellow hint. When sleep is off they keep the caller's
            // attr.
            if (PSD_core.PLC__Sleep_is_ON)
            {
                string warning;
                if (PSD_core.PLC__SleepON)
                {
                    attr = attrRO; // disable PLC sleep
                    warning = "PLC Sleep is active !";
                }
                else
                {
                    attr = attrRW; // enable PLC sleep
                    warning = "TCP Sleep is active !";
                }
                ADD_YellowPropertyHint(warning);
            }
            // Added in the order 301, 303, 302.
            ADD_Property(301, "Force sleep", typeof(bool), PSD_core.PLC__ForceSleep, PSD_core.Hlp.REM_CfgFilePath(920), attr);
            ADD_Property(303, "Sleep is OFF", typeof(bool), PSD_core.PLC_RD_SleepIsOFF, PSD_core.Hlp.REM_CfgFilePath(922), attr);
            ADD_Property(302, "Sleep time [ms]", typeof(int), PSD_core.PLC_RD_Sleep_ms, PSD_core.Hlp.REM_CfgFilePath(921), attr);
        }

        #endregion
    }

    #endregion
}
