/*
 * Holds a snapshot of what is read from a connected drive: identity strings, firmware and
 * bootloader versions, network, fieldbus, SD card and status words. It also holds child objects
 * for three axes, two I/O boards, the PLC and the module records. The constructors call
 * ResetValues, which creates fresh child objects, so A1–A3, IOB1, IOB2 and PLC are non-null right
 * after construction. Most members are read-only properties that decode raw fields on demand: bit
 * masks on status words, fixed character positions of the order code, and versions packed as
 * major, minor and build bytes. SetDeviceState and SMC_CalcErrorState are the methods that write
 * derived state back into fields.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.IO;

namespace DorveRel
{
    /// <summary>
    /// This class holds all online information that come from the device
    ///  like the object dictionary object list with all their subitems
    /// </summary>
    public class PSD_Online_Identification
    {
        #region PUBLIC class members
        public PSD_DEV_Online_Ext Extensions;
        public PSD_DEV_Online_PLC PLC;
        public PSD_DEV_Online_Ax A1;
        public PSD_DEV_Online_Ax A2;
        public PSD_DEV_Online_Ax A3;
        public PSD_DEV_Online_IOBoard IOB1;
        public PSD_DEV_Online_IOBoard IOB2;
        public bool Simulate_PSD = false;

        /// <summary>
        /// ResetValues sets this to false; DataValid2 derives validity separately from
        /// RD_OK_Counter.
        /// </summary>
        public bool ODI_DataValid;
        public int RD_OK_Counter;
        public int RD_FAILED_Counter;
        //
        public string HelloString;
        public string PSD_OrderCode;
        public string SerialNumber;
        public string DateOfProduction;
        public string FW_VersionSTR;
        public uint FW_Version;
        public string FW_Build;
        public string DeveloperBuild;

        /// <summary>
        /// Several axis-scanning properties consult this count and look at A2 and A3 only when it
        /// reaches 2 and 3.
        /// </summary>
        public uint NumberOfAxis;
        public string FPGADesignVersion;
        public string Vendor;
        public uint CAN_VendorID;
        public uint CAN_ProductCode;
        public string CAN_DeviceName;
        public string DeviceType;
        public uint DeviceTypeID;
        public string CAN__HardwareVersion;
        public string CAN_SoftwareRevision;

        public uint OBJDIR_EntryCnt;
        public uint OBJDIR_EntrySize;
        public uint OBJDIR_DirSize;
        public uint OBJDIR_FwVersion;
        public uint OBJDIR_Version;

        //---------------------------------------------
        public uint GlobalVC_ErrorID;
        //---------------------------------------------
        public uint ETH_Control;
        public string ETH_MacAddress;
        public string ETH_HostName;
        public string ETH_Actual_HostName;
        public string ETH_IpAddress;
        public string ETH_Actual_IpAddress;
        public string ETH_SubNetmask;
        public string ETH_Gateway;
        public uint ETH_Port;
        public UInt16 SCI_Control;
        public UInt16 SDcardInfo;
        public uint DClinkCircuitVoltage;
        public uint DeviceState;
        private uint lastDeviceState; 
        public bool StateChanged;
        public uint DeviceStartupResult;
        public uint RTOS100msTaskPeriod;
        public uint RTOS100msTaskPeriodMax;
        public uint OperationTime;
        public bool OperationTimeOK;
        public uint LastError;
        public uint ProfilePlayerStatus;
        public uint VC_globalID;
        //---------------------------------------------
        public int MainsVoltage;
        public uint PWMfrequency;
        public int StopTime;
        public uint DigitalDriveInputs;
        public uint SMC_SysState;
        public uint SMC_AllStates;
        public uint SMC_ErrCode;
        public uint SMC_FPGA_ARBinaryCnt;
        //
        public int SMC____ErrCode;
        public bool SMC_IsAxisErr;


        public uint FB_RxUpdateDisable;
        public uint FB_TxUpdateDisable;
        public bool FB_MappingByteOrder;
        public uint FB_MappingTaskSwitch;
        public uint FB_PN_PD_SlotLen;
        public int FB_FieldBusType;
        public string FB_FieldbusStr;
        public int FBA_FeedbackType;

        public UInt16 FBI_Ethernet_Control;
        public string EoE_ActualHostname;
        public string EoE_ActualIpAdr;
        public string EoE_ActualSubnetMask;
        public string EoE_ActualGateway;
        public string BL_VersionSTR;
        public uint BL_Version;
        public uint BL_Build;
        public bool SdCardAvailable;

        public List<string> ErrorList;
        public uint PSDSM_UsedVersion;
        public uint PSDSM_ActualVersion;
        public uint PSDSM_NeededMinVersion;

        public int AdressSwitch;
        //------------------------------------
        private string prjOrderCode;
        public string ERR_FailedReason;//this is not part of the PSD
        public DateTime LastUploadDate;
        public int ExecutionTime;
        public PSD_E2prom_ModulData PACdata;
        public PSD_E2prom_ModulData PAPdata;
        public PSD_E2prom_ModulData PAO1data;
        public PSD_E2prom_ModulData PAO2data;//last hw revision with IOB
        public PSDPao1SobModul SOBmodul;
        #endregion
        //-------------------------------------------------------------------
        #region Constructors
        public PSD_Online_Identification()
        {
            // Only the two other constructors build a PSD_DEV_Online_Ext, passing 0 as args when
            // none is given; here Extensions stays null.
            this.Extensions = null;
            ResetValues();
        }
        public PSD_Online_Identification(eODI_ExtensionMode options)
        {
            this.Extensions = new PSD_DEV_Online_Ext(options,0);
            ResetValues();
        }
        public PSD_Online_Identification(eODI_ExtensionMode options,uint args)
        {
            this.Extensions = new PSD_DEV_Online_Ext(options,args);
            ResetValues();
        }
        #endregion
        //-------------------------------------------------------------------
        #region PROPERTIES
        public bool DataValid2
        {
            get {
                // Needs more than 20 successful reads: a counter of 20 gives false and 21 gives
                // true.
                if (this.RD_OK_Counter > 20) return true;
                return false;
            }
        }
        
        public bool SMC_FwLowerThenV3_58
        {
            get
            {
                // The module firmware number is compared as a plain integer, so 1 through 357
                // count as lower. 0 is excluded, so a module reporting 0 gets the newer bit layout
                // in SMC_CalcErrorState.
                if (SOBmodul.FWversion < 358 && SOBmodul.FWversion > 0) return true;
                return false;
            }
        }
        #endregion
        //-------------------------------------------------------------------
        #region default properties

        /// <summary>
        /// set default values on Instanz
        /// </summary>
        public void ResetValues()
        {
            // Replaces every child object with a new instance, so references to the previous axes,
            // boards, PLC, module records or ErrorList held elsewhere stop reflecting this object.
            // Extensions and many scalar fields, such as StateChanged, are not touched.
            Simulate_PSD = false;
            ODI_DataValid = false;
            Vendor = "Seldelio Fennotor";
            PSD_OrderCode = "n/a";
            this.PRJ_OrderCode = "";
            this.DeviceStartupResult = 0;
            this.DeviceState = 0;
            this.OperationTime = 0;
            this.LastError = 0;
            this.ProfilePlayerStatus = 0;
            this.OperationTimeOK = false;
            this.MainsVoltage = 0;
            this.StopTime = 0;
            // With the default of 1, the axis-scanning properties below look only at A1 until a
            // real count is stored.
            this.NumberOfAxis = 1;
            SMC_AllStates = 0;
            PLC = new PSD_DEV_Online_PLC();
            PACdata = new PSD_E2prom_ModulData("PAC");
            PAPdata = new PSD_E2prom_ModulData("PAP");
            PAO1data = new PSD_E2prom_ModulData("PAO1");
            PAO2data = new PSD_E2prom_ModulData("PAO2");
            SOBmodul = new PSDPao1SobModul();
            ErrorList = new List<string>();
            A1 = new PSD_DEV_Online_Ax(1);
            A2 = new PSD_DEV_Online_Ax(2);
            A3 = new PSD_DEV_Online_Ax(3);
            IOB1 = new PSD_DEV_Online_IOBoard(1);
            IOB2 = new PSD_DEV_Online_IOBoard(2);
        }
        #endregion
        //-------------------------------------------------------------------
        public void SetDeviceState(uint newstate)
        {
            // StateChanged must be computed before DeviceState is overwritten; otherwise it would
            // compare the new state with itself. Example: DeviceState 3 and a call with 5 gives
            // true and lastDeviceState 3, while a call with 3 gives false.
            this.StateChanged = newstate != this.DeviceState;
            this.lastDeviceState = this.DeviceState;
            this.DeviceState = newstate;
        }

        public string OperationTimeHMS
        {
            get
            {
                uint hours, minutes, seconds, restsec;
                // Example: OperationTime 3725 s gives hours 1, restsec 125, minutes 2, seconds 5,
                // printed "01:02:05". D2 is a minimum width, so 100 hours or more prints three
                // digits.
                hours = this.OperationTime / 3600;
                restsec = this.OperationTime - (hours * 3600);
                minutes = restsec / 60;
                seconds = restsec - (minutes * 60);
                return String.Format("{0:D2}:{1:D2}:{2:D2}", hours, minutes, seconds);
            }
        }

        public bool PSD_OrderCode_is_Invalid
        {
            get {
                // Only null or empty count as invalid; the "n/a" default from ResetValues passes,
                // and index lookups on it fall to the length checks below.
                if(string.IsNullOrEmpty(PSD_OrderCode)) return true;
                return false;
            }
        }

        public char PSD_GetOrderCode_Part(int p)
        {
            char invalid = '?';
            if (PSD_OrderCode_is_Invalid) return invalid;

            // The index is zero-based; with the three-character default "n/a", any p of 3 or more
            // returns '?'. A negative p passes this check and makes the indexer throw.
            if (PSD_OrderCode.Length <= p) return invalid;
            char ch = PSD_OrderCode[p];
            return ch;
        }

        public string PSD_GetOrderCode_Part(int p,int n)
        {
            string invalid = "???";
            if (PSD_OrderCode_is_Invalid) return invalid;

            // The slice must fit, so p+n-1 has to be a valid index. Example: a 14-character code
            // with p 11 and n 3 gives 13 < 14 and returns the last three characters; a
            // 13-character code returns "???".
            if (PSD_OrderCode.Length <= p+n-1) return invalid;
            string ch = PSD_OrderCode.Substring(p,n);
            return ch;
        }

        #region PROFILE PLAYER

        public bool ProfileIsOFF_0x00
        {
            get
            {
                // Only a status of exactly zero counts as off; the other checks test individual
                // bits, so several of them can be true at once.
                if (this.ProfilePlayerStatus == 0) return true;
                return false;
            }
        }


        public bool ProfileIsLoaded_0x04
        {
            get
            {
                if ((this.ProfilePlayerStatus & 0x04) == 0x04) return true;
                return false;
            }
        }

        public bool ProfileStarted_0x06//PSD_IO_PP_Ready + PSD_IO_PP_Running
        {
            get
            {
                // Both 0x02 and 0x04 must be set; a status of 0x04 alone satisfies
                // ProfileIsLoaded_0x04 but not this.
                if ((this.ProfilePlayerStatus & 0x06) == 0x06) return true;
                return false;
            }
        }

        public bool ProfilePlayerBusy_0x01
        {
            get
            {
                if ((this.ProfilePlayerStatus & 0x01) == 0x01) return true;
                return false;
            }
        }

        public bool ProfilePlayerRunning_0x02
        {
            get
            {
                if ((this.ProfilePlayerStatus & 0x02) == 0x02) return true;
                return false;
            }
        }

        public bool ProfilePlayerERROR_0x10
        {
            get
            {
                if ((this.ProfilePlayerStatus & 0x10) == 0x10) return true;
                return false;
            }
        }
        #endregion
        #region MISC
        public string FW_BuildVersionStr(uint uiVersion)
        {
            // Unpacks the low three bytes and ignores anything above 0xFFFFFF. Example: 0x010A02
            // gives major 1, minor 10, build 2 and "1.10.2".
            uint build = uiVersion & 0xFF;
            uint minor = (uiVersion & 0xFF00) >> 8;
            uint major = (uiVersion & 0xFF0000) >> 16;
            return string.Format("{0}.{1}.{2}", major, minor, build);
        }

        public uint FW_RebuildVersion(string ver)
        {
            uint build = 0;
            uint minor = 0;
            uint major = 0;
            // Each part is parsed only if the previous one parsed, so later parts stay 0 after a
            // failure. When parts[0] parses, at least two dot-separated parts are needed, and
            // three once parts[1] parses; fewer make the indexing throw.
            string[] parts = ver.Split('.');
            if (uint.TryParse(parts[0], out major))
            {
                if (uint.TryParse(parts[1], out minor))
                {
                    uint.TryParse(parts[2], out build);
                }
            }
            // Example: "01.06.01" gives 1*65536 + 6*256 + 1 = 67073 (0x010601), the same byte
            // layout FW_BuildVersionStr decodes, so the two round-trip for parts up to 255.
            return major * 65536 + minor * 256 + build;
        }


        public void SetBootloaderVersion(uint uiVersion)
        {
            uint build = uiVersion & 0xFF;
            uint minor = (uiVersion & 0xFF00) >> 8;
            uint major = (uiVersion & 0xFF0000) >> 16;
            // Stores the raw packed value and its decoded text together so BL_Version and
            // BL_VersionSTR agree; BL_Build is set separately.
            BL_Version = uiVersion;
            BL_VersionSTR = string.Format("{0}.{1}.{2}", major, minor, build);
        }

        #endregion

        //------------------------------------------------------------------------
        public bool PSD_IsPowered
        {
            get
            {
                // Returns true as soon as any axis within NumberOfAxis reports powered. A1 is
                // checked even when the count is 0; A2 and A3 only when the count reaches 2 and 3.
                if (A1.IsPowered == true) return true;
                if (NumberOfAxis < 2) return false;
                if (A2.IsPowered == true) return true;
                if (NumberOfAxis < 3) return false;
                if (A3.IsPowered == true) return true;
                return false;
            }
        }

        public string Ax_BrakeState(int axisno)
        {
            // Ax maps any number other than 1 or 2 to A3, so out-of-range axis numbers report on
            // axis 3. Only bit 5 (0x20) changes the wording; the raw bits are printed in decimal.
            if (Ax(axisno).HasBrake() == false) return "motor has no brake";
            int bits = Ax(axisno).BrakeState;
            // Bit7:    Brake active: Shadow mode
            // Bit6:    Brake User ON/OFF mode
            // Bit5:    brake is currently open (0 = closed)
            bool UserMode = (bits & 0x40) == 0x40;
            bool brkOpen = (bits & 0x20) == 0x20;
            // Example: BrakeType 1 with bits 0x60 gives "BT1: - 96  state OPEN".
            string str = string.Format("BT{0}: - {1}",Ax(axisno).BrakeType, bits);
            if (brkOpen)
            {
                str += "  state OPEN";
            }
            else
            {
                str += "  state CLOSED";
            }
            return str;
        }

        public int FirmwareBuildChangeSet
        {
            get
            {
                int changeSetNo = 0;
                try
                {
                    // Int32.Parse throws on null, empty, non-numeric or out-of-range FW_Build; the
                    // catch writes the message to debug output and the property returns 0.
                    changeSetNo = Int32.Parse(FW_Build);
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Debug.WriteLine(ex.Message);
                }
                return changeSetNo;
            }
        }
        #region FIRWMARE DEV MODE

        public bool FW_DevModeActive
        {
            // Bit 13 (0x2000) of SCI_Control alone decides developer mode.
            get { return (((this.SCI_Control & 0x2000) == 0x2000)); }
        }

        public string FW_SCI_ControlInfo
        {
            get
            {
                // Example: SCI_Control 0x2005 yields "True // SCI Control: 0x2005".
                return string.Format("{0} // SCI Control: 0x{1}", FW_DevModeActive, this.SCI_Control.ToString("X4"));
            }
        }

        #endregion
        #region FIELDBUS PROPERTIES
        public string FB_ByteOrder
        {
            get
            {
                // True means little-endian; false, including the default, reports big-endian.
                if (FB_MappingByteOrder) return "Little Endian";
                return "Big Endian";
            }
        }

        /// <summary>
        /// FB_Type is from device-reality
        /// not from project metadata
        /// </summary>
        public eFieldbusType FB_Type
        {
            get
            {
                return Actual_Running_FB_Type;
            }
        }

        public eFieldbusType Actual_Running_FB_Type
        {
            get
            {
                // Only the lower-cased start of FB_FieldbusStr is matched, so "EtherCAT slave"
                // maps to EtherCAT; null, empty or any other text maps to NoFieldbus. FB_Type and
                // the FB_Is... checks all derive from this.
                if (string.IsNullOrEmpty(FB_FieldbusStr)) return eFieldbusType.NoFieldbus;
                if (FB_FieldbusStr.ToLower().StartsWith("ethercat")) return eFieldbusType.EtherCAT;
                if (FB_FieldbusStr.ToLower().StartsWith("profinet")) return eFieldbusType.Profinet;
                if (FB_FieldbusStr.ToLower().StartsWith("canopen")) return eFieldbusType.CANopen;
                return eFieldbusType.NoFieldbus;
            }
        }

        public bool FB_IsEtherCat
        {
            get
            {
                if (FB_Type == eFieldbusType.EtherCAT) return true;
                return false;
            }
        }

        public bool FB_IsProfiNet
        {
            get
            {
                if (FB_Type == eFieldbusType.Profinet) return true;
                return false;
            }
        }

        public bool FB_IsEthernetIP
        {
            get
            {
                if (FB_Type == eFieldbusType.Ethernet_IP) return true;
                return false;
            }
        }
        #endregion
        #region ORDERCODE interpretation
        public bool PSD_is_S_Device
        {
            get
            {
                // True when "PSD1S" appears anywhere in the order code, not only at its start; the
                // comparison is case-sensitive.
                return PSD_OrderCode.Contains("PSD1S");
            }
        }

        public bool PSD_HasSafety
        {
            get
            {
                bool has_safety;
                try
                {
                    // Index 13 carries an option digit: '1' here means safety, while '2' means I/O
                    // board 1 in PSD_HasIOBoard1, so the two cannot both be true. A short or
                    // missing code yields '?', which reads as no safety.
                    has_safety = (PSD_GetOrderCode_Part(13) == '1');
                }
                catch(Exception ex) {
                    Debug.WriteLine(ex.Message);
                    Debug.WriteLine("ERR: PSD_HasSafety");
                    has_safety = false;
                }
                return has_safety;
            }
        }

        public bool PSD_HasIOBoard
        {
            get
            {
                // True if either board digit, index 13 or index 14, equals '2'.
                return (PSD_HasIOBoard1 || PSD_HasIOBoard2);
            }
        }
        /// <summary>
        /// have only one PCBA on customer devices
        /// </summary>
        public bool PSD_HasIOBoard1
        {
            get
            {
                return (PSD_GetOrderCode_Part(13) == '2');
            }
        }

        public bool PSD_HasIOBoard2
        {
            get
            {
                // The second board uses the next position, index 14; a code of 14 characters or
                // fewer gives '?' and false.
                return (PSD_GetOrderCode_Part(14) == '2');
                
            }
        }

        #endregion
        #region PSD_GetUploadDate
        public string PSD_GetUploadDate
        {
            get
            {
                // DateTime.ToString() uses the current culture's format; the two counters appear
                // as successful and failed read totals.
                return string.Format("{0}   {1}ms  {2}ok/{3}err",
                    LastUploadDate.ToString(), ExecutionTime.ToString(),RD_OK_Counter,RD_FAILED_Counter);
            }
        }
        #endregion

        #region ERROR LIST
        public bool DI_ErrorOccured
        {
            get {
                // True once ErrorList holds any entry; ResetValues replaces it with an empty list.
                if(this.ErrorList.Count>0) return true;
                return false;
            }
        }
        #endregion
        #region SDcard INFO
        public bool SDcard_ReadyForUse
        {
            get
            {
                // Requires SDcardInfo to equal 0x0007 exactly, so any extra bit makes it not
                // ready; for example, write protection 0x0008 gives 0x000F.
                return (SDcardInfo == 0x0007);
            }
        }

        public bool SDcard_IsWriteProtected
        {
            get
            {
                return ((SDcardInfo & 0x0008) == 0x0008);
            }
        }

        public string SDcard_StatusInfo
        {
            get
            {
                // The order of checks matters: availability first, then write protection, so a
                // protected card reports "write protected !" before readiness is tested. The raw
                // value is shown in decimal, for example "present <7>".
                if (SdCardAvailable == false) return "not present !";
                if (SDcard_IsWriteProtected) return "write protected !";
                if (SDcard_ReadyForUse)
                {
                    return string.Format("present <{0}>", SDcardInfo);
                }
                return string.Format("present but could not be used <{0}>", SDcardInfo);
            }
        }
        #endregion
        #region Adress switch INFO
        public string AdressSwitchInfo
        {
            get
            {
                // Example: AdressSwitch 0x3A gives S12 "3" from the high part and S13 "A" from the
                // low nibble, printed "S12=3  S13=A   // 0x3A". highPart keeps every bit above the
                // low nibble, so values above 0xFF print more than one hex digit there.
                int lowNibble = AdressSwitch & 0x0F;
                int highPart = AdressSwitch >> 4;
                return string.Format("S12={0}  S13={1}   // 0x{2}",
                    highPart.ToString("X"),
                    lowNibble.ToString("X"),
                    AdressSwitch.ToString("X2"));
            }
        }
        #endregion


        #region Customer Option
        public bool FB_IsMultiFieldBusDevice
        {
            get
            {
                char chdig;
                try
                {
                    // Reads index 11 of the order code; the '?' returned for a short code simply
                    // fails the '2' test.
                    chdig = PSD_GetOrderCode_Part(11);
                }
                catch
                {
                    return false;
                }
                // Order code options 11 to 13 equal to "002" mean the Pridanex option. There, the
                // '0' at index 11 would not read as multi-fieldbus anyway; the check keeps the
                // rule explicit.
                if (CUO_IsPridanexOption) return false; //Ignore  Pridanex option !

                return chdig == '2';
            }
        }

        public string ORDERCODE_CustomerOption
        {
            get
            {
                // Returns the characters at indices 11 to 13, or "???" when the code has fewer
                // than 14 characters.
                return PSD_GetOrderCode_Part(11,3);                
            }
        }

        public bool CUO_IsPridanexOption
        {
            get
            {
                // "002" is the customer option that FB_IsMultiFieldBusDevice excludes.
                string chval = ORDERCODE_CustomerOption;
                if (chval == "002") return true;
                return false;
            }
        }

        public bool FBA_IsMultiFeedbackDevice
        {
            get
            {
                char chdig;
                try
                {
                    chdig = PSD_GetOrderCode_Part(12);
                }
                catch(Exception ex) {
                    Debug.WriteLine(ex.Message);
                    Debug.WriteLine("ERR FBA_IsMultiFeedbackDevice");
                    return false;
                }

                // Index 12 equal to '2' marks a multi-feedback device; this index lies inside the
                // customer-option slice read by ORDERCODE_CustomerOption.
                return (chdig == '2');
            }
        }

        #endregion
        #region FEEDBACK
        public string FBA_DeviceFeedbackType
        {
            get
            {
                // Devices that are not multi-feedback always report HiperfaceDSL, whatever motors
                // are connected. For multi-feedback devices, the first axis with a feedback
                // decides; if none has one, the fixed text depends on whether there is more than
                // one axis.
                if (FBA_IsMultiFeedbackDevice)
                {
                    eFeedbackType fbtype = PSD_FeedbackType;
                    if (fbtype == eFeedbackType.NoFeedBack)
                    {
                        if (NumberOfAxis > 1) return "MultiFeedback: DSL or Resolver or Others";
                        return "MultiFeedback: DSL or Resolver";
                    }
                    return fbtype.ToString();
                }
                return eFeedbackType.HiperfaceDSL.ToString();
            }
        }

        /// <summary>
        /// READ CONNECTED MOTOR
        /// </summary>
        public eFeedbackType PSD_FeedbackType
        {
            get
            {
                // Scans A1, then A2 and A3 only within NumberOfAxis, and returns the first type
                // other than NoFeedBack. Each read is wrapped in try/catch, so an exception such
                // as a null Motor skips that axis instead of failing the property.
                eFeedbackType fbtype = eFeedbackType.NoFeedBack;
                try
                {
                    fbtype = A1.Motor.FeedbackType;
                    if(fbtype != eFeedbackType.NoFeedBack) {
                        return fbtype;
                    }
                }
                catch { }
                if (NumberOfAxis > 1) { //A2
                    try
                    {
                        fbtype = A2.Motor.FeedbackType;
                        if (fbtype != eFeedbackType.NoFeedBack)
                        {
                            return fbtype;
                        }
                    }
                    catch { }
                    if (NumberOfAxis > 2)
                    { //A3
                        try
                        {
                            fbtype = A3.Motor.FeedbackType;
                            if (fbtype != eFeedbackType.NoFeedBack)
                            {
                                return fbtype;
                            }
                        }
                        catch { }
                    }
                }

                return eFeedbackType.NoFeedBack;
            }
        }

        /// <summary>
        /// SINGLE or MULTI
        /// READ CONNECTED MOTOR
        /// </summary>
        public bool PSD_AllFeedBacksDisabled
        {
            get
            {
                // Same scan order as PSD_FeedbackType but without try/catch, so an exception while
                // reading a Motor reaches the caller. It returns false at the first axis that has
                // a feedback.
                bool fbt1Disabled = A1.Motor.FeedbackType == eFeedbackType.NoFeedBack;
                if (fbt1Disabled == false) return false;

                if (NumberOfAxis > 1)
                {
                    bool fbt2Disabled = A2.Motor.FeedbackType == eFeedbackType.NoFeedBack;
                    if (fbt2Disabled == false) return false;

                    if (NumberOfAxis > 2)
                    {
                        bool fbt3Disabled = A3.Motor.FeedbackType == eFeedbackType.NoFeedBack;
                        if (fbt3Disabled == false) return false;
                    }
                }
                return true;
            }
        }
        #endregion

        #region PROPERTIES
        public string MainsVoltageStr
        {
            get
            {
                // A value of 5 is shown as the 24 VDC supply; every other value, including 0, is
                // printed as a VAC number.
                if (MainsVoltage == 5) return "24 VDC  <5>";

                return string.Format("{0} VAC", MainsVoltage);
            }
        }

        public bool NumberOfAxisGreaterThan_1
        {
            get
            {
                if (NumberOfAxis > 1) return true;
                return false;
            }
        }

        public bool NumberOfAxisGreaterThan_2
        {
            get
            {
                if (NumberOfAxis > 2) return true;
                return false;
            }
        }
        #endregion

        #region STATUS INFORMATION EXTENSION
        public bool SMC_CalcErrorState()
        {
            // The low byte becomes the error code copied to flagged axes; the upper bits select
            // which axis it belongs to.
            SMC____ErrCode = (int)(SMC_ErrCode & 0xFF);
            A1.SMC_IsAxisErr = false;
            A2.SMC_IsAxisErr = false;
            A3.SMC_IsAxisErr = false;
            // Module firmware 1–357 encodes one axis as a two-bit number in bits 14–15. Newer
            // firmware, or 0, uses one bit per axis in bits 13, 14 and 15, so several axes can be
            // flagged at once. Example: SMC_ErrCode 0x8012 flags A2 on old firmware and A3 on
            // newer firmware, with code 0x12 (18) either way.
            if (this.SMC_FwLowerThenV3_58)
            {
                if ((SMC_ErrCode & 0xC000) == 0x4000) A1.SMC_IsAxisErr = true;
                if ((SMC_ErrCode & 0xC000) == 0x8000) A2.SMC_IsAxisErr = true;
                // With 0xC000 both bits must be set. Each axis matches only its own two-bit
                // pattern, so on old firmware an A3 error flags only A3.
                if ((SMC_ErrCode & 0xC000) == 0xC000) A3.SMC_IsAxisErr = true;
            }
            else
            {
                if ((this.SMC_ErrCode & 0x2000) == 0x2000) A1.SMC_IsAxisErr = true;
                if ((SMC_ErrCode & 0x4000) == 0x4000) A2.SMC_IsAxisErr = true;
                if ((SMC_ErrCode & 0x8000) == 0x8000) A3.SMC_IsAxisErr = true;
            }
            //-----------------------------------------------
            A1.SMC_ErrCode = 0;
            A2.SMC_ErrCode = 0;
            A3.SMC_ErrCode = 0;
            this.SMC_IsAxisErr = false;
            if (A1.SMC_IsAxisErr)
            {
                A1.SMC_ErrCode = this.SMC____ErrCode;
                this.SMC_IsAxisErr = true;
            }
            if (A2.SMC_IsAxisErr)
            {
                A2.SMC_ErrCode = this.SMC____ErrCode;
                this.SMC_IsAxisErr = true;
            }
            if (A3.SMC_IsAxisErr)
            {
                A3.SMC_ErrCode = this.SMC____ErrCode;
                this.SMC_IsAxisErr = true;
            }

            // True when at least one axis was flagged; the per-axis and summary fields stay
            // updated as side effects of the call.
            return this.SMC_IsAxisErr;
        }
        #endregion

        #region CKECK IF FW version is newer than servo manager needs
        /// <summary>
        /// Keeps only decimal digits and concatenates them, skipping dots, letters and signs.
        /// Example: "V1.2.3" gives 123. A null string makes foreach throw, which the empty catch
        /// absorbs, and the result is 0.
        /// </summary>
        public int CvtStr2Int(string sin)
        {
            int d = 0;
            try
            {
                foreach (char c in sin)
                {
                    if ((c >= '0') && (c <= '9'))
                    {
                        d = (d * 10) + (c - '0');
                    }
                }
            }
            catch
            {
            }
            return d;
        }

        public bool PSD_NewServoManagerVersionNeeded
        {
            get {
                // Compares the library version with the device's minimum requirement as unsigned
                // integers; with the minimum left at 0, the result is always false.
                if (PSD_core.DLL_GUILIB_GetVersionU32 < PSDSM_NeededMinVersion) {
                    return true;
                }
                return false;
            }
        }

        #endregion
        #region PSD_core FIRMWARE STATIC PROPS
        public string FW__VersionBuildStr
        {
            get
            {
                // Example: FW_VersionSTR "1.10.2" and FW_Build "345" give "1.10.2/345", the slash
                // layout that FW_GetLastFWVersion and FW_GetLastFWBuild in PSD_DEV_MetaData split
                // apart.
                return string.Format("{0}/{1}",FW_VersionSTR,this.FW_Build);
            }
        }

        public string BL__VersionBuildStr
        {
            get
            {
                return string.Format("{0}/{1}",BL_VersionSTR, BL_Build);
            }
        }


        public bool FW_igt_V01_06_01
        {
            get
            {
                // The threshold is rebuilt from its dotted text on every call, so "01.06.01"
                // becomes 0x010601. The unsigned comparison uses >=, so an equal firmware version
                // counts as reached.
                uint varfw = FW_RebuildVersion("01.06.01");
                return this.FW_Version >= varfw;
            }
        }

        public bool FW_igt_V01_09_01
        {
            get
            {
                uint varfw = FW_RebuildVersion("01.09.01");
                return this.FW_Version >= varfw;
            }
        }

        public bool FW_igt_V01_10_02
        {
            get
            {
                uint varfw = FW_RebuildVersion("01.10.02");
                return this.FW_Version >= varfw;
            }
        }

        public bool FW_igt_V01_11_00
        {
            get
            {
                uint varfw = FW_RebuildVersion("01.11.00");
                return this.FW_Version >= varfw;
            }
        }

        public bool FW_igt_V01_11_01
        {
            get
            {
                uint varfw = FW_RebuildVersion("01.11.02");
                return this.FW_Version >= varfw;
            }
        }
        #endregion


        #region ASF INFO
        public string SMC_Ax_AsfMode(int axisno)
        {
            // Values other than 1 and 2, including 0, read as without ASF; axis numbers other than
            // 1 or 2 fall to A3 through Ax.
            uint val =Ax(axisno).SMC_ASF_Mode;

            if (val == 1) return "ASF with Position and Speed";
            if (val == 2) return "ASF (Control/Status) only";
            return "Without ASF";
        }
        #endregion

        #region Feedback
        public eFeedbackType Device_FeedbackType()
        {
            eFeedbackType fb1 = A1.Motor.FeedbackType;
            eFeedbackType fb2 = A2.Motor.FeedbackType;
            eFeedbackType fb3 = A3.Motor.FeedbackType;

            // Unlike PSD_FeedbackType, this reads all three motors up front whatever NumberOfAxis
            // says, and it has no exception handling. A count outside 1–3 gives NoFeedBack. With 2
            // or 3 axes, A1 wins unless it has no feedback; then the next axis that has one wins.
            if(this.NumberOfAxis == 1)
            {
                return fb1;
            }else if(this.NumberOfAxis == 2)
            {
                if (fb1 == eFeedbackType.NoFeedBack)
                {
                    if (fb2 != eFeedbackType.NoFeedBack) return fb2;
                }
                return fb1;
            }
            else if (this.NumberOfAxis == 3)
            {
                if (fb1 == eFeedbackType.NoFeedBack)
                {
                    if (fb2 != eFeedbackType.NoFeedBack) return fb2;
                    if (fb3 != eFeedbackType.NoFeedBack) return fb3;
                }
                return fb1;
            }
            else
            {
                return eFeedbackType.NoFeedBack;
            }
        }

        public string Device_Feedback()
        {
            return Device_FeedbackType().ToString();
        }

        public string DSL_Ax_FeedbackState(int axisno)
        {
            if (Device_FeedbackType() != eFeedbackType.HiperfaceDSL)
            {
                return "No DSL !";
            }
            // The axis DSL state is read only when the device feedback is DSL. Values up to 200
            // are labelled not connected and 510 is labelled sync mode; other values get no extra
            // text. Example: 150 gives "STATE: 150  Feedback not connected !".
            uint state = Ax(axisno).Motor.DSL_StateofOperation;
            string addinfo = "";
            if (state <= 200) addinfo = "Feedback not connected !";
            if (state == 510) addinfo = "SYNC mode";

            return string.Format("STATE: {0}  {1}", state, addinfo);
        }
        #endregion

        #region PSD CONFIGURATION INFO
        public bool PSD_IsBasic
        {
            get
            {
                char cht;
                try
                {
                    // Index 10 equal to 'B' marks a basic device, and 'C' marks a PLC device in
                    // PSD_PLC_Device, so the two are exclusive. With a short code, the '?' makes
                    // both false.
                    cht = PSD_GetOrderCode_Part(10);
                }
                catch
                {
                    return true;
                }
                return cht == 'B';
            }
        }

        public bool PSD_PLC_Device
        {
            get
            {
                char cht;
                try
                {
                    cht = PSD_GetOrderCode_Part(10);
                }
                catch
                {
                    return false;
                }
                return cht == 'C';
            }
        }

        public string PSD_PLC_Status
        {
            get
            {
                string plcstate = "Programmability Enabled";
                // The base text follows the PLC's disabled flag; the APP, CRC and PRJ markers are
                // appended only for a 'C' device with programmability enabled. Example: all three
                // available gives "Programmability Enabled    APP  |  CRC  |  PRJ".
                if (this.PLC.ProgrammabilityIsDisabled) plcstate = "Programmability Disabled";
                if (this.PSD_with_PLC_programmability)
                {
                    if (this.PLC.Appl_app_isavailable) plcstate += "    APP";
                    if (this.PLC.Appl_crc_isavailable) plcstate += "  |  CRC";
                    if (this.PLC.Archive_prj_isavailable) plcstate += "  |  PRJ";
                }
                return plcstate;
            }
        }

        public bool PSD_with_PLC_programmability
        {
            get
            {
                // Requires both the order-code letter 'C' and the PLC reporting programmability as
                // enabled.
                if (!this.PSD_PLC_Device) return false;
                if (this.PLC.ProgrammabilityIsDisabled) return false;
                return true;
            }
        }
        #endregion

        #region PSD APPLICATION/PROJECT ORDERCODE
        /// <summary>
        /// ORDERCODE from SAVED PROJECT
        /// </summary>
        public string PRJ_OrderCode
        {
            get { return prjOrderCode; }
            set { prjOrderCode = value; }
        }

        public bool PLC_DifferentOrdercode
        {
            get
            {
                // Compares the first 7 characters of the project and device order codes. A code
                // shorter than 7 characters is compared as far as it goes.
                return (string.CompareOrdinal(PRJ_OrderCode, 0, PSD_OrderCode, 0, 7) != 0);
            }
        }

        public bool ActionFailed
        {
            get
            {
                // Any non-empty ERR_FailedReason counts as a failure; setting it to null or ""
                // clears the state.
                if (string.IsNullOrEmpty(this.ERR_FailedReason)) return false;
                return true;
            }
        }
        #endregion


        #region Firmware caps
        public bool PSD_FW_Supports_UserUnit
        {
            get
            {
                // Basic devices need firmware 1.10.2 or later; every other device, including one
                // whose order code yields '?', uses the 1.9.1 threshold.
                if (this.PSD_IsBasic)
                {
                    if (FW_igt_V01_10_02) return true;//B
                }
                else
                {   //PLC
                    if (FW_igt_V01_09_01) return true;//P
                }
                return false;
            }
        }

        #endregion
        #region Per Axis X Properties
        /// <summary>
        /// Return PSD-online-axis by number
        /// </summary>
        /// <param name="axisno"></param>
        /// <returns></returns>
        public PSD_DEV_Online_Ax Ax(int axisno)
        {
            // Any number other than 1 or 2, including 0 and negatives, returns A3, so callers get
            // no range error for a bad axis number.
            if (axisno == 1) return A1;
            if (axisno == 2) return A2;
            return A3;
        }

        public string Ax_GetStatus(int axisX, bool motorhasbrake)
        {
            string StateInfoText = string.Format(" Status: ");
            uint StateInfo = Ax(axisX).Status;
            bool setupmode = Ax(axisX).SetupModeActive;
            // Each status bit picks one of two words: bit 0 powered, bit 1 error, bit 2 STO, bit 4
            // standstill versus motion, and bit 3 VC error. Example: Status 0x11 on a motor
            // without a brake gives " Status: Powered STANDSTILL ".
            StateInfoText += Ax_BitOption(StateInfo & 1, "Not Powered ", "Powered ");
            StateInfoText += Ax_BitOption(StateInfo & 2, "", "ERROR ");
            StateInfoText += Ax_BitOption(StateInfo & 4, "", "STO ");//ST block
            StateInfoText += Ax_BitOption(StateInfo & 0x10, "MOTION ", "STANDSTILL ");
            if (motorhasbrake)
            {
                // The brake bit 0x20 set gives "Brake open ", the same reading Ax_BrakeState uses;
                // the brake text appears only when the caller says the motor has a brake.
                StateInfoText += Ax_BitOption((uint)(Ax(axisX).BrakeState & 0x20), "Brake closed ", "Brake open ");
            }
            StateInfoText += Ax_BitOption(StateInfo & 8, "", "VC ERROR ");
            if (setupmode)
            {
                StateInfoText += "SetupMode! ";
            }
            return StateInfoText;
        }
        #endregion

        #region Misc helper methods
        private string Ax_BitOption(uint value, string notset, string set)
        {
            // Any non-zero masked value counts as set, so callers pass the masked bit without
            // shifting it down to 1.
            if (value != 0) return set;
            return notset;
        }
        //-------------------------------------------------------
        public string Global_VC_ErrorInfo
        {
            get
            {
                // A zero ID returns "No Error" without opening the list file. Otherwise the high
                // 16 bits are looked up in the GVC_ERRORID section and the low 16 bits in
                // GVC_POSITIONID, both keyed by decimal text. Example: 0x00030010 looks up keys
                // "3" and "16".
                string hexid = GlobalVC_ErrorID.ToString("X8");
                string ret = string.Format("0x{0} - {1}", hexid, "No Error");
                if (this.GlobalVC_ErrorID == 0) return ret;
                uint hi = GlobalVC_ErrorID >> 16;
                uint lo = GlobalVC_ErrorID & 0xffff;

                string fname = Path.Combine(PSD_core.PATH_DB, "PSD_GVC_ERROR.lst");
                PSD_inifile inif = new PSD_inifile(fname);

                string showit = inif.INI_RdStr("GVC_ERRORID", hi.ToString(), "");
                string adinfo = inif.INI_RdStr("GVC_POSITIONID", lo.ToString(), "");

                return string.Format("0x{0}:  {1}  [{2}]",
                    hexid, adinfo, showit);
            }
        }
        #endregion
        #region CSV rows

        public string CSV_Meta2
        {
            get
            {
                // Every field, including the last, is followed by PSD_core.CSV_separator; with ';'
                // the row reads "META2;<order code>;<firmware>;<bootloader>;".
                return string.Format("META2{0}{1}{0}{2}{0}{3}{0}",
                    PSD_core.CSV_separator,
                    this.PSD_OrderCode,
                    this.FW_VersionSTR,
                    this.BL_VersionSTR);
            }
        }
        #endregion
    }



}
