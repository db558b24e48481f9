/*
 * Builds the read-only property grid for the online device identification wizard, and picks the
 * builder for the axis safety wizards. INIT_PSD_OnlDeviceIdentification chooses one identification
 * data block: the live online block, or the block stored after a project load. It then walks that
 * block from top to bottom: device and firmware rows, PLC info, up to three axes, EEPROM modules
 * and IO boards. Network, fieldbus, object directory and RTOS rows follow only for live data.
 * ODI_ShowAxisConfigInfo drives the per-axis helpers in a fixed order, and each helper adds its
 * own root category. Rows are coloured through the shared gpropENUM right after they are added,
 * and gcatFirst holds the category that stays expanded at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VisualHint.SmartPropertyGrid;
using System.Windows.Forms;
using System.Drawing;

namespace DorveRel
{
    /// <summary>
    /// Extension class for PropertyGrid Control
    /// </summary>
    internal partial class PSDgui_CfgGrid : VisualHint.SmartPropertyGrid.PropertyGrid
    {
        /// <summary>
        /// Returns false when another wizard is active; otherwise it fills the grid and returns
        /// true. The source block psdo is the live Online block when DataValid2 is set, else the
        /// project-load block when DOI_ProjectInfoValid allows it. With neither, only a root
        /// category, the ODI action and the error list are shown before returning true.
        /// </summary>
        private bool INIT_PSD_OnlDeviceIdentification()
        {
            

            if (_wizardID != eWizardIds.DeviceOnlineIdentification) return false;

            // gcatFirst is reset here and set again only once a data source has been chosen; the
            // no-data branch returns before it is ever read.
            gcatFirst = null;
            PSD_Online_Identification psdo;
            // onlinedata stays false for project-load data. That hides the ServoManager version
            // checks and the network and fieldbus categories, and it changes the heading text for
            // unconfigured axes.
            bool onlinedata = false;
            if (!_metadata.GetDevice.Online.DataValid2)
            {
                //
                // no data available from actual (online) device !!
                // maybe only project data available, look after
                //
                if (DOI_ProjectInfoValid())
                {
                    psdo = _metadata.GetDevice.MetaData.PRJ_AfterLoadOnline;
                    ADD_RootCategory(100, "Online PSD device information from project load");
                    // The ODI text file lives at a fixed path; when the file is missing, a yellow
                    // hint takes the place of the action that would show it.
                    if (System.IO.File.Exists(PSD_core.PATH__ODI_TEXT))
                    {
                        ADD_ACTION_Property(eActionIds.GUI_SHOW_ODI_TXT, "Show ODI info from PSD project");
                    }
                    else
                    {
                        ADD_YellowPropertyHint("Not all data available");
                    }
                }
                else
                {
                    // Neither live nor project data exists, so only the identification action and
                    // the error list are offered before stopping; nothing below would have a data
                    // block to read.
                    ADD_RootCategory(100,"No online PSD device data available");
                    ADD_ACTION_Property(eActionIds.PSD_UL_DeviceIdentification,"Do PSD online device identification (ODI)");

                    GUI_Add_ErrorList_DeviceIdentification();
                    return true;
                }
            }
            else
            {
                ADD_RootCategory(100, "Online PSD device information");
                // Live data path: psdo points at the Online block, and onlinedata enables the
                // live-only sections further down.
                psdo = _metadata.GetDevice.Online;
                onlinedata = true;
            }
            // gcatFirst takes whatever gcatENUM refers to right after the first root category was
            // added, and that is the single category reopened at the end.
            gcatFirst = gcatENUM;
            // The identification action is added for both live and project data, since both
            // branches reach this line.
            ADD_ACTION_Property(eActionIds.PSD_UL_DeviceIdentification, "Do PSD online device identification (ODI)");
            GUI_Show_QuitAx_ODI();

            //
            // simulate
            //
            if (psdo.Simulate_PSD)
            {
                // Simulation mode is flagged with a yellow row and an action that turns it off.
                ADD_PropertyRO(1, "SIMULATE MODE", typeof(string), "ON !!!", "--");
                gpropENUM.Property.BackColor = System.Drawing.Color.Yellow;
                ADD_ACTION_Property(eActionIds.GM_DisableSimulateMode, "Disable PSD Simulate Mode");
            }
            //
            // Show general device info
            //
            ADD_PropertyRO(101, "Online PSD Ordercode", typeof(string), _metadata.GetDevice.Online.PSD_OrderCode, "--");
            //
            // ordercode
            //
            if (_metadata.GetDevice.CHK_OrderCode_Can_Be_Used())
            {
                // The colour lines in this block act on the order code row, which always reads the
                // live Online block, even for project data. The row is lime when the project order
                // code can be used. A different power class still counts as usable but adds a
                // yellow hint carrying the project order code.
                gpropENUM.Property.BackColor = System.Drawing.Color.Lime;
                //
                // check if different power class, show yellow then
                //
                if (_metadata.GetDevice.CHK_OrderCode_Different_PowerClass())
                {
                    ADD_YellowPropertyHint("Attention: Different power class", _metadata.GetDevice.OrderCode_PSD1SPlus);
                }
            }
            else
            {
                // Unusable order code: the hint shows the project order code, or a placeholder
                // text when that is null or empty. A second hint reports the mismatch unless the
                // online order code is the literal "n/a".
                gpropENUM.Property.BackColor = System.Drawing.Color.Yellow;
                string t = _metadata.GetDevice.OrderCode_PSD1SPlus;
                if (string.IsNullOrEmpty(t)) t = "No project loaded or project empty";
                ADD_YellowPropertyHint("PSD project ordercode", t);
                if (_metadata.GetDevice.Online.PSD_OrderCode != "n/a")
                {
                    ADD_YellowPropertyHint("", "Online PSD ordercode differs from project PSD ordercode!");
                }

            }
            // Serial number and production date share one row, so serial SN and date D appear as
            // "SN [D]".
            ADD_PropertyRO(102, "Serial number [Date of production]", typeof(string), string.Format("{0} [{1}]", psdo.SerialNumber, psdo.DateOfProduction), "--");
            
            // These version checks need live data. If the device reports that a newer ServoManager
            // is required, the required minimum is shown in yellow. Otherwise a minimum above 1000
            // is shown as a plain requirement, and a value at or below 1000 becomes a yellow hint
            // with the raw number.
            if (onlinedata)
            {
                if (psdo.PSD_NewServoManagerVersionNeeded)
                {
                    ADD_PropertyRO(99, "OLD PSD ServoManager version", typeof(string), string.Format("Firmware needs: v {0}", PSD_core.CVT_Uint2VersionStr(psdo.PSDSM_NeededMinVersion)), "--");
                    gpropENUM.Property.BackColor = System.Drawing.Color.Yellow;
                }
                else
                {
                    if (psdo.PSDSM_NeededMinVersion > 1000)
                    {
                        ADD_PropertyRO(99, "Firmware needs  ", typeof(string), string.Format("PSD ServoManager >= v {0}", PSD_core.CVT_Uint2VersionStr(psdo.PSDSM_NeededMinVersion)), "--");
                    }
                    else
                    {
                        ADD_YellowPropertyHint(string.Format("OLD PSD firmware detected !? 0x2113.3 = {0}", psdo.PSDSM_NeededMinVersion));
                    }
                }
            }

            // The last-download ServoManager version is shown only when it is above 10; unlike the
            // checks above, this applies to project data too.
            if (psdo.PSDSM_UsedVersion > 10)
            {
                ADD_PropertyRO(99, "Last config download with PSD ServoManager", typeof(string), string.Format("v {0}", PSD_core.CVT_Uint2VersionStr(psdo.PSDSM_UsedVersion)), "--");
            }

            ADD_PropertyRO(104, "Firmware release info", typeof(string), psdo.CAN_SoftwareRevision, "--");
            ADD_PropertyRO(105, "Firmware version/build", typeof(string),
                string.Format("{0}  Bootloader: {1}  FPGA: {2} ODIR: {3}",
                            psdo.FW__VersionBuildStr,
                            psdo.BL__VersionBuildStr,
                            psdo.FPGADesignVersion,
                            psdo.OBJDIR_Version), "--");

            // Developer-mode rows appear only when USER_DevModeActive is set; the same flag gates
            // the PLC task, object directory and RTOS categories further down.
            if (_metadata.Core.USER_DevModeActive)
            {
                ADD_PropertyRO(109, "Developer build", typeof(string), psdo.DeveloperBuild, "--");
            }

            // The IO board firmware rows follow the board presence flags of the chosen data block.
            if (psdo.PSD_HasIOBoard1)
            {
                ADD_PropertyRO(107, "IO Board 1 Firmware version/build", typeof(string), psdo.IOB1.PSD_IOB_FirmwareInfo(), "--");
            }
            if (psdo.PSD_HasIOBoard2)
            {
                ADD_PropertyRO(108, "IO Board 2 Firmware version/build", typeof(string), psdo.IOB2.PSD_IOB_FirmwareInfo(), "--");
            }
            ADD_PropertyRO(110, "Number of axis", typeof(uint), psdo.NumberOfAxis, "--");
            ADD_PropertyRO(111, "Mains voltage", typeof(string), psdo.MainsVoltageStr, "--");
            ADD_PropertyRO(112, "PWM frequency", typeof(uint), psdo.PWMfrequency, "--");
            ADD_PropertyRO(119, "SDcard status", typeof(string), psdo.SDcard_StatusInfo, "--");
            //
            // color it
            //
            if (psdo.SDcard_ReadyForUse)
            {
                // SD card colouring: lime when ready for use, yellow when write protected, and the
                // default colour in every other state.
                gpropENUM.Property.BackColor = Color.Lime;
            }
            else
            {
                if (psdo.SDcard_IsWriteProtected)
                {
                    gpropENUM.Property.BackColor = Color.Yellow;
                }
            }

            ADD_PropertyRO(121, "Adress Switch S12 / S13", typeof(string), psdo.AdressSwitchInfo, "--");
            ADD_PropertyRO(120, "Device Feedback", typeof(string), psdo.Device_Feedback(), "--");
            ADD_PropertyRO(703, "Actual running Fieldbus Type", typeof(string), psdo.FB_FieldbusStr, "need solution");
            // This fieldbus type row is always coloured yellow; for live data the same row is
            // added again under the Fieldbus info category.
            gpropENUM.Property.BackColor = System.Drawing.Color.Yellow;


            ADD_PropertyRO(121, "Developer mode", typeof(string), psdo.FW_SCI_ControlInfo, "--");
            ADD_PropertyRO(122, "OperationTime [hh:mm:ss]", typeof(string), psdo.OperationTimeHMS, "--");
            ADD_PropertyRO(130, "Upload date", typeof(string), psdo.PSD_GetUploadDate, "--");
            // The global VC error row is added only for a nonzero error ID, and it is marked
            // yellow.
            if (psdo.GlobalVC_ErrorID != 0)
            {
                ADD_PropertyRO(131, "Global VC Error", typeof(string), psdo.Global_VC_ErrorInfo, "--");
                gpropENUM.Property.BackColor = System.Drawing.Color.Yellow;
            }
            //
            // is plcdevice, show enable / state
            //
            ODI_Show_PLC_Info(psdo);

            //
            // show axis infos
            //
            ODI_ShowAxisConfigInfo(1, psdo, onlinedata);
            // Axes 2 and 3 are requested unconditionally; ODI_ShowAxisConfigInfo itself drops them
            // when the device reports too few axes.
            ODI_ShowAxisConfigInfo(2, psdo, onlinedata);
            ODI_ShowAxisConfigInfo(3, psdo, onlinedata);
            //
            // Show E2P data
            //
            GUI_ShowEEdata(psdo.PACdata);
            // EEPROM blocks whose IdCode marks them as not assigned are skipped inside
            // GUI_ShowEEdata, so these calls need no check here.
            GUI_ShowEEdata(psdo.PAPdata);
            // A nonzero fieldbus module firmware version means the module is connected. Its EEPROM
            // block and identity rows are then shown. Otherwise the PAO1 block is shown and IO
            // board 1 is listed instead.
            if (psdo.SOBmodul.FWversion > 0)
            {
                //
                // this is a connected fieldbus module
                //

                //
                // unknown data
                //
                GUI_ShowEEdata(psdo.PAO1data);
                //
                // known data
                //
                if (psdo.SOBmodul.FWversion > 0)
                {
                    ADD_PropertyRO(1001, "Firmware version", typeof(string), psdo.SOBmodul.FWversionstr, "--");
                    ADD_PropertyRO(1002, "Type number", typeof(string), psdo.SOBmodul.TypeNo, "--");
                    ADD_PropertyRO(1003, "Part number", typeof(string), psdo.SOBmodul.PartNo, "--");
                    ADD_PropertyRO(1004, "Node address", typeof(string), psdo.SOBmodul.SOB_GetNodeAdress, "--");
                    // The module error row appears only for a positive error number.
                    if (psdo.SOBmodul.SOB_ErrorNo > 0)
                    {
                        ADD_PropertyRO(1005, "Error number", typeof(string), psdo.SOBmodul.SOB_ErrorStr, "--");
                    }
                }
            }
            else
            {
                //
                // no PSD-O1 module
                //
                GUI_ShowEEdata(psdo.PAO1data);
                // IO board 1 is listed only when no fieldbus module reported firmware, while board
                // 2 below is always attempted. Both calls return early when the board is absent.
                GUI_Show_IOBoardData(1);
            }

            GUI_ShowEEdata(psdo.PAO2data);
            GUI_Show_IOBoardData(2);
            //
            // Show Network info
            //
            if (onlinedata)
            {
                // Network, fieldbus, object directory and RTOS categories need live data and are
                // skipped for project-load data.
                ADD_RootCategory(600, "Network info");
                ADD_PropertyRO(601, "IP adr / Actual Ip adr", typeof(string), string.Format("{0} / {1}", psdo.ETH_IpAddress, psdo.ETH_Actual_IpAddress), "");
                ADD_PropertyRO(602, "Port", typeof(uint), psdo.ETH_Port, "--");
                ADD_PropertyRO(603, "MAC id", typeof(string), psdo.ETH_MacAddress, "--");
                ADD_PropertyRO(604, "Hostname / Actual Hostname", typeof(string), string.Format("{0} / {1}", psdo.ETH_HostName, psdo.ETH_Actual_HostName), "");
                ADD_PropertyRO(605, "Host gateway", typeof(string), psdo.ETH_Gateway, "--");
                ADD_PropertyRO(606, "Subnet mask", typeof(string), psdo.ETH_SubNetmask, "--");

                ADD_RootCategory(700, "Fieldbus info");
                ADD_PropertyRO(703, "Actual running Fieldbus Type", typeof(string), psdo.FB_FieldbusStr, "need solution");
                gpropENUM.Property.BackColor = System.Drawing.Color.Yellow;
                // The update-disable masks and the mapping task switch are shown as eight-digit
                // uppercase hex, so 255 becomes "000000FF"; the Ethernet control word below uses
                // four digits.
                ADD_PropertyRO(704, "RX update disable", typeof(string), psdo.FB_RxUpdateDisable.ToString("X8"), "");
                ADD_PropertyRO(705, "TX update disable", typeof(string), psdo.FB_TxUpdateDisable.ToString("X8"), "");
                ADD_PropertyRO(706, "Byte Order", typeof(string), psdo.FB_ByteOrder, "");
                ADD_PropertyRO(707, "Mapping Task Switch", typeof(string), psdo.FB_MappingTaskSwitch.ToString("X8"), "");
                if (_metadata.Core.USER_DevModeActive)
                {
                    ADD_PropertyRO(799, "FBI Ethernet Control", typeof(string), psdo.FBI_Ethernet_Control.ToString("X4"), "");
                }
                //
                // Profinet PDO info
                //
                if (psdo.Actual_Running_FB_Type == eFieldbusType.Profinet)
                {
                    // The Profinet slot lengths and the EtherCAT EoE category depend on the
                    // fieldbus type currently running, so at most one of them appears.
                    ADD_PropertyRO(708, "PN PROFINET PDO slot 1..4 ", typeof(string), psdo.FB_PN_PD_SlotLen.ToString("X8"), "");
                }
                //
                // EtherCAT EoE info
                //
                if (psdo.Actual_Running_FB_Type == eFieldbusType.EtherCAT)
                {
                    ADD_RootCategory(800, "Fieldbus EOE info");
                    ADD_PropertyRO(801, "EoE Hostname", typeof(string), psdo.EoE_ActualHostname, "");
                    ADD_PropertyRO(802, "EoE Actual IP address", typeof(string), psdo.EoE_ActualIpAdr, "--");
                    ADD_PropertyRO(803, "EoE Actual subnet mask", typeof(string), psdo.EoE_ActualSubnetMask, "--");
                    ADD_PropertyRO(804, "EoE Actual gateway", typeof(string), psdo.EoE_ActualGateway, "--");
                }

                if (_metadata.Core.USER_DevModeActive)
                {
                    //
                    // Show ObjDir info
                    //
                    ADD_RootCategory(1000, "ObjDir info");
                    // Object directory values are shown in decimal through ToString.
                    ADD_PropertyRO(1001, "Version", typeof(string), psdo.OBJDIR_FwVersion.ToString(), "");
                    ADD_PropertyRO(1002, "Dirsize", typeof(string), psdo.OBJDIR_DirSize.ToString(), "");
                    ADD_PropertyRO(1003, "EntryCount", typeof(string), psdo.OBJDIR_EntryCnt.ToString(), "");
                    ADD_PropertyRO(1004, "Entrysize", typeof(string), psdo.OBJDIR_EntrySize.ToString(), "");
                }
                if (_metadata.Core.USER_DevModeActive)
                {
                    //
                    // Show RTOS info
                    //
                    ADD_RootCategory(1100, "RTOS Taskinfo");
                    // Both task periods are divided by 1000 before the ms suffix, so a raw 100000
                    // is shown as 100ms.
                    ADD_PropertyRO(1001, "100ms Task Period", typeof(string), string.Format("{0}ms / {1}ms", psdo.RTOS100msTaskPeriod / 1000, psdo.RTOS100msTaskPeriodMax / 1000), "");

                }

            }

            //
            // show error list in any case
            //
            GUI_Add_ErrorList_DeviceIdentification();
            //
            // auto expand
            //
            ExpandAllProperties(false);
            // All properties are collapsed first, and only the remembered first category is
            // reopened; when gcatFirst is null, nothing stays expanded.
            if (gcatFirst != null)
            {
                ExpandProperty(gcatFirst, true);
            }
            return true;
        }


        private void GUI_Show_QuitAx_ODI()
        {
            bool ua, ub, uc;

        }

        /// <summary>
        /// Adds one error overview category per axis. Axes 1 and 2 are matched explicitly, and any
        /// other number uses axis 3. The last error text is shown only for a nonzero error code,
        /// while the show-error action is always added. Extension error lists follow only when
        /// psdo.Extensions is not null.
        /// </summary>
        private void GUI_ShowLastErrorList(int axisno, PSD_Online_Identification psdo)
        {
            ADD_RootCategory(1400, string.Format("Axis {0} - Error overview",axisno));
            if (axisno == 1)
            {
                if (psdo.A1.ErrorCode != 0)
                {
                    ADD_PropertyRO(1303, "Last error code", typeof(string), psdo.A1.ErrI.errText2, "--");
                }
                ADD_ACTION_Property(eActionIds.A1_ShowErrorInfo, "Show error info");
            }
            else
            {
                if (axisno == 2)
                {
                    if (psdo.A2.ErrorCode != 0)
                    {
                        ADD_PropertyRO(1303, "Last error code", typeof(string), psdo.A2.ErrI.errText2, "--");
                    }
                    ADD_ACTION_Property(eActionIds.A2_ShowErrorInfo, "Show error info");
                }
                else
                {
                    if (psdo.A3.ErrorCode != 0)
                    {
                        ADD_PropertyRO(1303, "Last error code", typeof(string), psdo.A3.ErrI.errText2, "--");
                    }
                    ADD_ACTION_Property(eActionIds.A3_ShowErrorInfo, "Show error info");
                }
            }

            
            
            if (psdo.Extensions == null) return;
            //
            // errorlist extension
            //
            List<PSD_ErrorItem> errlist = psdo.Extensions.Errors_A1;
            // The address template has one placeholder for the 1-based list position, so the
            // second axis 2 entry is labelled "Last errorcode 0x42E0.2". Axis 1 is the default
            // here, so any number other than 2 or 3 keeps axis 1.
            string list_adress = "Last errorcode 0x32E0.{0}";
            if (axisno == 2)
            {
                errlist = psdo.Extensions.Errors_A2;
                list_adress = "Last errorcode 0x42E0.{0}";
            }
            if (axisno == 3)
            {
                errlist = psdo.Extensions.Errors_A3;
                list_adress = "Last errorcode 0x52E0.{0}";
            }
            // c starts at 1 and rises once per item, so labels follow list order; an empty list
            // adds no rows, and all entries share sort key 1199.
            int c = 1;
            foreach (PSD_ErrorItem e in errlist)
            {
                ADD_PropertyRO(1199, string.Format(list_adress, c), typeof(string),
                  e.errText2, "--");
                c += 1;
            }
        }


        /// <summary>
        /// Adds the axis root category and returns whether the axis is configured; the caller adds
        /// further axis rows only when it is. Axis 1 values are read first and replaced for axes 2
        /// and 3, so any other number reports axis 1. Configured axes show their name and the
        /// status from Ax_GetStatus, which is told whether BrakeType is nonzero.
        /// </summary>
        private bool ADD_RootCategory_AxisConfigurated(int axisno, PSD_Online_Identification psdo, bool onlinedata)
        {
            bool _is_config = psdo.A1.IsConfigured;
            string _name = psdo.A1.Name;
            bool _has_brake = psdo.A1.BrakeType != 0;
            if (axisno == 2)
            {
                _is_config = psdo.A2.IsConfigured;
                _name = psdo.A2.Name;
                _has_brake = psdo.A2.BrakeType != 0;
            }
            if (axisno == 3)
            {
                _is_config = psdo.A3.IsConfigured;
                _name = psdo.A3.Name;
                _has_brake = psdo.A3.BrakeType != 0;
            }
            //
            // root category configurated ?
            //
            string r;
            if (_is_config)
            {
                r = string.Format("Axis {0}  {1}- configured   [{2}]", axisno, _name,
                                    psdo.Ax_GetStatus(axisno, _has_brake));
            }
            else
            {
                if (onlinedata)
                {
                    r = string.Format("Axis {0} - not configured !", axisno);
                }
                else
                {
                    r = string.Format("Axis {0} - online data not available", axisno);
                }
            }
            ADD_RootCategory(1100, r);

            return _is_config;
        }

        /// <summary>
        /// Axes 1 and 2 are matched, and every other number returns the axis 3 state, unlike the
        /// helpers here that default to axis 1.
        /// </summary>
        private eAxisStates AxisState(int axisno, PSD_Online_Identification psdo)
        {
            if (axisno == 1) return psdo.A1.State;
            else if (axisno == 2) return psdo.A2.State;
            else return psdo.A3.State;
        }

        /// <summary>
        /// Does nothing for devices without the PLC flag. Without PLC programmability, the status
        /// row is coloured yellow and the method stops. Otherwise a PLC state row takes its colour
        /// from PLC_State_Color, and developer mode adds four task rows.
        /// </summary>
        private void ODI_Show_PLC_Info(PSD_Online_Identification psdo)
        {
            if (!psdo.PSD_PLC_Device) return;

            ADD_PropertyRO(140, "PLC programmability", typeof(string), psdo.PSD_PLC_Status, "--");
            if (psdo.PSD_with_PLC_programmability)
            {
                // This lime colour marks the programmability row before the separate PLC status
                // row is added and coloured.
                gpropENUM.Property.BackColor = System.Drawing.Color.Lime;
                ADD_PropertyRO(141, "PLC status", typeof(string), psdo.PLC.PLC_State_Str(true),  "--");
                gpropENUM.Property.BackColor = psdo.PLC.PLC_State_Color;
            }
            else
            {
                gpropENUM.Property.BackColor = System.Drawing.Color.Yellow;
                return;
            }

            //
            // show task infos, actual active tasks
            //
            if (_metadata.Core.USER_DevModeActive)
            {
                ADD_RootCategory(1200, "PLC Task Info");
                ADD_PropertyRO(1210, "Task 1", typeof(string), psdo.PLC.PLC_Task_Info(1), "--");
                ADD_PropertyRO(1220, "Task 2", typeof(string), psdo.PLC.PLC_Task_Info(2), "--");
                ADD_PropertyRO(1220, "Task 3", typeof(string), psdo.PLC.PLC_Task_Info(3), "--");
                ADD_PropertyRO(1220, "Task 4", typeof(string), psdo.PLC.PLC_Task_Info(4), "--");
            }
        }

        /// <summary>
        /// Adds the full block for one axis. Axis 2 needs NumberOfAxisGreaterThan_1, and axis 3
        /// needs that flag and NumberOfAxisGreaterThan_2. An unconfigured axis gets only its
        /// heading. Otherwise the motor rows are followed by the inertia, metadata, feedback, IO,
        /// user unit and error helpers, in that order.
        /// </summary>
        private void ODI_ShowAxisConfigInfo(int axisno, PSD_Online_Identification psdo, bool onlinedata)
        {
            if (axisno > 1)
            {
                if (!psdo.NumberOfAxisGreaterThan_1) return;
                if (axisno > 2)
                {
                    if (!psdo.NumberOfAxisGreaterThan_2) return;
                }
            }
            bool hasConfig = ADD_RootCategory_AxisConfigurated(axisno, psdo, onlinedata);
            //
            // only read if axis data available
            //
            if (!hasConfig)  return;

            ADD_PropertyRO(1000, "State", typeof(string), AxisState(axisno, psdo).ToString(), "--");
            ADD_PropertyRO(1000, "State Level", typeof(uint), psdo.Ax(axisno).StateLevel, "--");

            if (axisno == 1)
            {
                // Only axis 1 shows the DC-link voltage; the raw value is divided by 1000, so
                // 48000 appears as 48 V.
                ADD_PropertyRO(1000, "DC-Link voltage [V]", typeof(uint), psdo.A1.DCLinkVoltage / 1000, "--");
            }

            PSD_Ax_Motor am = psdo.Ax(axisno).Motor;


            ADD_PropertyRO(1000, "Motor name", typeof(string), am.MotorName, "--");
            ADD_PropertyRO(1000, "Motor dataset revision", typeof(string), PSD_core.CVT_Object2HexStr(am.Extension1.Nameplate_Revision), "--");
            //
            // Motor from catalog ??
            //
            if (am.HttpMotorCatalogAdressIsValid)
            {
                // The catalog action id is chosen per axis and defaults to axis 1; the address row
                // below is added whether or not the address is valid.
                eActionIds ea = eActionIds.A1_GotoMotorCatalog;
                if (axisno == 2) ea = eActionIds.A2_GotoMotorCatalog;
                if (axisno == 3) ea = eActionIds.A3_GotoMotorCatalog;
                ADD_ACTION_Property(ea, "Do show motor catalog page");
            }
            ADD_PropertyRO(1000, "Motor catalog adress", typeof(string), am.HttpMotorCatalogAdress, "--");

            ADD_PropertyRO(1000, "Motor manufacturer", typeof(string), am.Manufacturer, "--");
            ADD_PropertyRO(1000, "Motor brake type: state", typeof(string), psdo.Ax_BrakeState(axisno), "--");
            //
            // Inertia warning ?
            //
            GUI_ShowInertiaUnknownWarning(axisno, psdo);
            //
            //
            // Meta data only if userlevel expert
            //
            GUI_ShowMetaData(axisno, psdo);




            GUI_ShowFeedbackData(axisno, psdo);
            
            
            GUI_Show_IO_CFG_Data(axisno, psdo);

            GUI_ShowUserUnitData(axisno, psdo);
        
        
            GUI_ShowLastErrorList(axisno, psdo);
        }

        /// <summary>
        /// Developer mode only. The axis MetaData string is split on ';', and its first three
        /// fields become the date, user and ServoManager rows; "d;u" gives only the date and user
        /// rows, and extra fields are ignored. Split always yields at least one element, so the
        /// date row appears even for an empty string.
        /// </summary>
        private void GUI_ShowMetaData(int axisno, PSD_Online_Identification psdo)
        {
            //
            // Meta data only if userlevel expert
            //
            if (!_metadata.Core.USER_DevModeActive) return;

            string s = psdo.Ax(axisno).MetaData;
            string[] words = s.Split(';');
            if (words.Count() > 0)
            {
                ADD_PropertyAxisOBJRO(1991, "Meta CfgDL date", typeof(string), words[0], 0, 0);
            }
            if (words.Count() > 1)
            {
                ADD_PropertyAxisOBJRO(1992, "Meta CfgDL user", typeof(string), words[1], 0, 0);
            }
            if (words.Count() > 2)
            {
                ADD_PropertyAxisOBJRO(1993, "Meta CfgDL PSD-ServoManager", typeof(string), words[2], 0, 0);
            }
        }

        /// <summary>
        /// The heading combines the feedback type and the DSL feedback state. The object rows use
        /// index 0x31B0, with subindex 1 for the type and 3 for the firmware version.
        /// </summary>
        private void GUI_ShowFeedbackData(int axisno, PSD_Online_Identification psdo)
        {
            PSD_DEV_Online_Ax oax = psdo.Ax(axisno);
            //
            // Feedback / Nameplate
            //
            ADD_RootCategory(1500, string.Format("Axis {0} - Feedback / Nameplate data : {1} // {2}",
                   axisno, oax.Feedbacktype.ToString(), psdo.DSL_Ax_FeedbackState(axisno)));

            PSD_Ax_Motor axmot = oax.Motor;
            string feedbacktype = oax.Feedbacktype;
            string feedback_version = oax.FeedbackFwVersion;




            ADD_PropertyRO(1503, GUI_add1("Motor serial no"), typeof(string), axmot.Extension1.MotorSerial, "--");
            ADD_PropertyRO(1505, GUI_add1("Motor nameplate revision"), typeof(string), PSD_core.CVT_Object2HexStr(axmot.Extension1.Nameplate_Version), "--");
            // The calibration date row exists only for nameplate versions of 16 and above.
            if (axmot.Extension1.Nameplate_Version >= 16)
            {
                ADD_PropertyRO(1506, GUI_add1("Motor calibration date"), typeof(string), axmot.Extension1.MotorCalibrationDateStr, "--");
            }

            ADD_PropertyRO(1507, GUI_add1("Motor production date"), typeof(string), axmot.Extension1.ProductionYearWeekStr, "--");



            ADD_PropertyAxisOBJRO(1501, "Feedback Type", typeof(string), feedbacktype, 0x31B0, 1);
            ADD_PropertyAxisOBJRO(1502, "Feedback firmware version", typeof(string), feedback_version, 0x31B0, 3);
        }

        /// <summary>
        /// Inputs labelled 0 to 3 read configuration entries 1 to 4, shown as subindexes 1 to 4 of
        /// 0x31C0; the debounce time is subindex 9.
        /// </summary>
        private void GUI_Show_IO_CFG_Data(int axisno, PSD_Online_Identification psdo)
        {
            PSD_DEV_Online_Ax oax = psdo.Ax(axisno);

            ADD_RootCategory(1520, string.Format("Axis {0} - Input / output configuration", axisno));
            //
            // inputs
            //
            ADD_PropertyAxisOBJRO(1521, "Input 0", typeof(string), oax.GET_Input_CFG(1), 0x31C0, 1);
            ADD_PropertyAxisOBJRO(1521, "Input 1", typeof(string), oax.GET_Input_CFG(2), 0x31C0, 2);
            ADD_PropertyAxisOBJRO(1521, "Input 2", typeof(string), oax.GET_Input_CFG(3), 0x31C0, 3);
            ADD_PropertyAxisOBJRO(1521, "Input 3", typeof(string), oax.GET_Input_CFG(4), 0x31C0, 4);

            ADD_PropertyAxisOBJRO(1529, "Debounce time", typeof(string), oax.Get_Input_DebounceTime(), 0x31C0, 9);




            //
            //
            // outputs
            //
            ADD_PropertyAxisOBJRO(1522, "Output 0", typeof(string), oax.GET_Output_CFG(1,true), 0x31C0, 4);
            ADD_PropertyAxisOBJRO(1522, "Output 1", typeof(string), oax.GET_Output_CFG(2, true), 0x31C0, 4);
        }

        /// <summary>
        /// Always adds the inertia row and colours it yellow, whatever the flag's value. The object
        /// index moves by 0x1000 per axis (0x3120, 0x4120, 0x5120, subindex 3); any other axis
        /// number keeps the axis 1 index.
        /// </summary>
        private void GUI_ShowInertiaUnknownWarning(int axisno, PSD_Online_Identification psdo)
        {
            bool inertUnknown = psdo.Ax(axisno).Warning_InertiaUnknown;
            int cobid = 0x3120;
            if (axisno == 2)
            {
                cobid = 0x4120;
            }
            if (axisno == 3)
            {
                cobid = 0x5120;
            }
            ADD_PropertyAxisOBJRO(1130, "WARNING Inertia unknown", typeof(bool), inertUnknown, cobid, 3);
            gpropENUM.Property.BackColor = System.Drawing.Color.Yellow;
        }

        /// <summary>
        /// Skipped when the firmware lacks user unit support. The decimal indexes follow the same
        /// per-axis step: 12547, 16643 and 20739 equal 0x3103, 0x4103 and 0x5103. Subindex 3 holds
        /// the increment-to-user-unit factor and 5 the reverse; other axis numbers keep axis 1.
        /// </summary>
        private void GUI_ShowUserUnitData(int axisno, PSD_Online_Identification psdo)
        {
            if (!psdo.PSD_FW_Supports_UserUnit)
            {
                return;
            }
            //
            // Userunit
            //
            PSD_Ax_UserUnit uu = psdo.A1.UU;

            int cobid = 12547;
            if (axisno == 2)
            {
                uu = psdo.A2.UU;
                cobid = 16643;
            }
            if (axisno == 3)
            {
                uu = psdo.A3.UU;
                cobid = 20739;
            }

            ADD_RootCategory(1800, string.Format("Axis {0} - Userunit: {1}", axisno, uu.Get_UserUnit_Name));
            ADD_PropertyAxisOBJRO(1801, "factor incr -> userunit", typeof(double), uu.Vel_Inc2UU, cobid, 3);
            ADD_PropertyAxisOBJRO(1802, "factor userunit -> incr", typeof(double), uu.Vel_UU2Inc, cobid, 5);
        }


        /// <summary>
        /// Adds one EEPROM category with serial number and production date rows. IdCode is
        /// lowercased before the prefix match, so any casing of "not ass" hides the module.
        /// </summary>
        private void GUI_ShowEEdata(PSD_E2prom_ModulData md)
        {
            //
            // dont show empty modules
            //
            if (md.IdCode.ToLower().StartsWith("not ass"))
            return;
            ADD_RootCategory(200, string.Format("{0} EE-Data: {1}", md.Name, md.IdCode));
            ADD_PropertyRO(202, "Serial number", typeof(string), md.SerialNumber, "--");
            ADD_PropertyRO(203, "Date of production", typeof(string), md.DateOfProduction, "--");
        }

        /// <summary>
        /// The sub category key is 1000 * iobno, giving 1000 or 2000. Status and error words print
        /// as four hex digits, so 165 and 0 give "0x00A5 / 0x0000". The masks go through
        /// PSD_core.u16_to_8bit, and the four analog inputs read AIn_Value 1 to 4.
        /// </summary>
        private void GUI_Show_IOBoardData(int iobno)
        {
            // Presence is read from the device. The board data below comes from the live block,
            // or from the project data when no valid online data exists.
            if ((iobno == 1) && (!_metadata.GetDevice.PSD_HasIOBoard1)) return;
            if ((iobno == 2) && (!_metadata.GetDevice.PSD_HasIOBoard2)) return;
            PSD_Online_Identification src = _metadata.GetDevice.Online;
            if (!_metadata.GetDevice.Online.DataValid2 && DOI_ProjectInfoValid()) src = _metadata.GetDevice.MetaData.PRJ_AfterLoadOnline;
            PSD_DEV_Online_IOBoard iob = src.IOB1;
            if (iobno == 2) iob = src.IOB2;
            //
            // add category
            //
            ADD_SubCategory(gcatENUM, 1000 * iobno, string.Format("IO Board {0}:  {1}", iobno, iob.IOBoardStatus));
            ADD_SUBPropertyRO("Status word / Error word", string.Format("0x{0} / 0x{1}",
                                iob.StatusWrd.ToString("X4"), iob.ErrorWrd.ToString("X4")), 0x2907, 1);
            ADD_SUBPropertyRO("Input status / invert mask / debounce mask",
                            string.Format("{0} / {1} / {2}", PSD_core.u16_to_8bit(iob.StatusInput),
                                            PSD_core.u16_to_8bit( iob.InvertMask),
                                            PSD_core.u16_to_8bit( iob.DebounceMask)), 0x2900, 1);

            ADD_SUBPropertyRO("AI 1", iob.AIn_Value(1), 0x2918, 1);
            ADD_SUBPropertyRO("AI 2", iob.AIn_Value(2), 0x2919, 1);
            ADD_SUBPropertyRO("AI 3", iob.AIn_Value(3), 0x291C, 1);
            ADD_SUBPropertyRO("AI 4", iob.AIn_Value(4), 0x291D, 1);
        }



        /// <summary>
        /// True only when a project-load block exists and reports its ODI data as valid; the null
        /// check comes first, so a missing block returns false.
        /// </summary>
        private bool DOI_ProjectInfoValid()
        {
            if (_metadata.GetDevice.MetaData.PRJ_AfterLoadOnline == null) return false;
            return _metadata.GetDevice.MetaData.PRJ_AfterLoadOnline.ODI_DataValid;
        }


        /// <summary>
        /// Returns false without touching the grid for wizards outside the axis safety range.
        /// Otherwise the grid is cleared, and each safety builder is tried in the listed order. The
        /// first one returning true ends the search; if none claims the wizard, false is returned
        /// after the grid was already cleared.
        /// </summary>
        private bool INIT_AxisSafetySelector()
        {
            if (SAF_IsNotAxisSafetyWizard(_wizardID))
            {
                return false;
            }
            Clear();
            if (INIT_AxisSafety()) return true;
            if (INIT_AxisSafetySOS()) return true;
            if (INIT_AxisSafetySS1()) return true;
            if (INIT_AxisSafetySS2()) return true;
            if (INIT_AxisSafetySLS()) return true;
            if (INIT_AxisSafetySDI()) return true;
            if (INIT_AxisSafetySLI()) return true;
            if (INIT_AxisSafetySLP()) return true;
            if (INIT_AxisSafetySMS()) return true;
            if (INIT_AxisSafetySSM()) return true;
            if (INIT_AxisSafetySCA()) return true;
            return false;
        }

        /// <summary>
        /// Relies on enum order: every id from SafetyAxIntro to SafetyAxIntroSCA inclusive counts
        /// as an axis safety wizard, so any new axis safety wizard id must be declared inside that
        /// range.
        /// </summary>
        private bool SAF_IsNotAxisSafetyWizard(eWizardIds wizid)
        {
            if (wizid < eWizardIds.SafetyAxIntro) return true;
            if (wizid > eWizardIds.SafetyAxIntroSCA ) return true;
            return false;
        }

    }
}
