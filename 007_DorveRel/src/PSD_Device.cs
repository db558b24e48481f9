/*
 * Holds one servo drive's device-level settings and derives most of its capabilities from a parsed
 * order code. SetOrderCode splits the code into fixed-position characters, and the many bool and
 * string properties (fieldbus, feedback, I/O boards, PLC, axis count, power class) read those
 * characters back. ResetValues rebuilds the sub-objects and clears the code through
 * ResetOrderCode; ResetValues2 rebuilds identification, TCP and metadata objects.
 * CHK_OrderCode_Can_Be_Used compares the project order code with the one reported online and fills
 * the public CFG_DL_ fields, which CFG_DL_Get_Fieldbus and CFG_DL_Get_Feedback read afterwards, so
 * the check has to run first. The IOB_ methods check I/O board options against the axis count and
 * against motors fetched from the owning drive.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Drawing;

namespace DorveRel
{
    public class PSD_Device
    {
        /// <summary>
        /// Owning drive; it is handed to both I/O boards and used by the IOB_ checks to reach axes
        /// and motors, so it must be set before ResetValues runs.
        /// </summary>
        PSDServoDrive thePSD_ServoDrive = null;

        private string orderCode;
        private bool validOrderCode;
        /// <summary>
        /// Number of the last failed order code check; each later failing check overwrites it, so
        /// with several faults only the highest-numbered one that fails remains.
        /// </summary>
        private int orderCodeErr;
        private string remark;
        private PSD_DEV_MetaData metaData;
        private PSD_DEV_ErrorReaction errorReactions;
        private PSD_DEV_Limits limits;
        private PSD_DEV_Fieldbus fieldbus;
        private PSD_DEV_FB_CANopen fb_CANopen;
        private PSD_Online_Identification online;
        private PSD_DEV_PLC plc;
        // warning codes are this offset plus their low part (c_PSD_Error)
        public const int SERCOSERROR_WARNADDOFFSET = 0x7000;
        private PSD_DEV_IOBoard ioboard1;
        private PSD_DEV_IOBoard ioboard2;
        private eMainsVoltageVAC mainsVoltageVAC;
        private eStoSetupModes stoSetup;
        private eSafeStopModebyFSoverFSoE safeStopModeFSoE;
        private PSD_DEV_GearingSource1 gearingSource1;
        /// <summary>
        /// Stored as given; nothing in this class checks or converts it.
        /// </summary>
        private int pwmFrequency;
        /// <summary>
        /// Number of power stages. It is 0 after ResetOrderCode and 1 to 3 after SetOrderCode; the
        /// HasAxisN, PSD_IsSingleAxis and IOB_ checks all read it.
        /// </summary>
        private int axisCount;
        private PSD_DEV_Safety safety;
        private PSD_DEV_BrakingResistor brakingResistor;
        private eFeedbackType deviceFeedbackType;
        /// <summary>
        /// Each of these chars is one character of orderCode at a fixed index, 3 through 14. They
        /// hold '\0' after ResetOrderCode, which none of the letter tests match.
        /// </summary>
        private char psdGeneration;
        private char psdDeviceType;
        private char psdMountingType;
        private char psdAxisCount;
        private char psdTechnology;
        private char psdFieldBus;
        private char psdFeedback;
        private char psdOptions1;
        private char psdOptions2;
        /// <summary>
        /// Order code characters 15 to 17. It is empty after a reset and "000" when SetOrderCode
        /// runs on a code too short to reach them.
        /// </summary>
        private string psdCustomizing;
        /// <summary>
        /// Order code characters 7 to 9. It is read by index in PSD_IsSingleAxis_S_Plus and
        /// GetPowerInfo; after a reset the device type is '\0', so the 'S' path that indexes it is
        /// not taken.
        /// </summary>
        private string psdPowerInfo;
        private PSDTcpSettings tcpSettings;

        /// <summary>
        /// The drive reference is stored first because ResetValues passes it into the two I/O board
        /// constructors.
        /// </summary>
        public PSD_Device(PSDServoDrive the_PSD_ServoDrive)
        {
            this.thePSD_ServoDrive = the_PSD_ServoDrive;
            ResetValues();
            ResetValues2();
        }

        /// <summary>
        /// Builds a default code from the flags. The character at index 10 is 'C' when programmable
        /// and 'B' when basic, matching PSD_IsPLC and PSD_IsBasic. For example, non-standalone,
        /// programmable, axiscount 2 gives "PSD1MW2630C2200000", which SetOrderCode parses as type
        /// 'M', axis count '2', power "630" and technology 'C'. A non-standalone axiscount outside
        /// 1 to 3 returns "PSD1_undefined".
        /// </summary>
        public static string PSD_GetDefault_OrderCode(
            bool isStandalone, bool isProgrammable, int axiscount)
        {
            if (isStandalone)
            {
                if (isProgrammable) return "PSD1SW1300C2200000";
                else                return "PSD1SW1300B2200000";
            }
            else
            {
                if (isProgrammable)
                {
                    if (axiscount == 1) return "PSD1MW1800C2200000";
                    if (axiscount == 2) return "PSD1MW2630C2200000";
                    if (axiscount == 3) return "PSD1MW3433C2200000";
                }
                else
                {
                    if (axiscount == 1) return "PSD1MW1800B2200000";
                    if (axiscount == 2) return "PSD1MW2630B2200000";
                    if (axiscount == 3) return "PSD1MW3433B2200000";
                }
                return "PSD1_undefined";
            }
        }

        /// <summary>
        /// Replaces every listed sub-object with a new instance, so objects fetched earlier through
        /// the properties are no longer the ones this device holds. It ends with ResetOrderCode,
        /// which leaves axisCount at 0 and all code-derived properties at their unset results.
        /// </summary>
        public void ResetValues() // via Ordercode
        {
            errorReactions = new PSD_DEV_ErrorReaction();
            limits = new PSD_DEV_Limits();
            fieldbus = new PSD_DEV_Fieldbus();
            gearingSource1 = new PSD_DEV_GearingSource1();
            safety = new PSD_DEV_Safety();
            plc = new PSD_DEV_PLC();
            brakingResistor = new PSD_DEV_BrakingResistor();

            ioboard1 = new PSD_DEV_IOBoard(1, thePSD_ServoDrive);
            ioboard2 = new PSD_DEV_IOBoard(2, thePSD_ServoDrive);            

            mainsVoltageVAC = eMainsVoltageVAC.UnDefined;
            stoSetup = eStoSetupModes.STOgeneratesNoError;
            safeStopModeFSoE = eSafeStopModebyFSoverFSoE.Mode_1;
            deviceFeedbackType = eFeedbackType.NoFeedBack;
            
            ResetOrderCode();
        }

        /// <summary>
        /// Resets only identification, connection and metadata objects. The order code and the
        /// per-device settings set by ResetValues are left as they are.
        /// </summary>
        public void ResetValues2() // Device infos
        {
            online = new PSD_Online_Identification();
            tcpSettings = new PSDTcpSettings("192.168.10.2", 44821);
            metaData = new PSD_DEV_MetaData();
        }

        public string OrderCode { get { return orderCode; } }

        /// <summary>
        /// Adds the custom-variant text when there is one; for example, customizing "007" gives
        /// "&lt;code&gt; - Variant 007". Customizing "000" or empty returns the plain code.
        /// </summary>
        public string OrderCode_with_CustomizedOption
        {
            get
            {
                string ss = GetCustomInfo();
                if (string.IsNullOrEmpty(ss)) return OrderCode_PSD1SPlus;
                return string.Format("{0} - {1}", OrderCode_PSD1SPlus, ss);
            }
        }
        /// <summary>
        /// Appends " (PSD1S+)" only when PSD_IsSingleAxis_S_Plus holds; any other device type
        /// returns the raw code.
        /// </summary>
        public string OrderCode_PSD1SPlus
        {
            get
            {
                if (PSD_IsSingleAxis_S_Plus) return string.Format("{0} (PSD1S+)", orderCode);
                return orderCode;
            }
        }
        
        public PSD_DEV_Limits Limits { get { return limits; } set { limits = value; } }
        public PSD_DEV_ErrorReaction ErrorReactions { get { return errorReactions; } set { errorReactions = value; } }
        public PSD_DEV_GearingSource1 GearingSource1 { get { return gearingSource1; } set { gearingSource1 = value; } }
        public eMainsVoltageVAC MainsVoltageVAC { get { return mainsVoltageVAC; } set { mainsVoltageVAC = value; } }

        /// <summary>
        /// Display text for the stored enum; _200VAC shows as "200/208 VAC", and UnDefined or any
        /// unlisted value shows "undefined".
        /// </summary>
        public string MainsVoltageVAC_s
        {
            get
            {
                if (mainsVoltageVAC == eMainsVoltageVAC._110VAC)   return "110/115 VAC";
                if (mainsVoltageVAC == eMainsVoltageVAC._200VAC)   return "200/208 VAC";
                if (mainsVoltageVAC == eMainsVoltageVAC._230VAC)   return "230 VAC";
                if (mainsVoltageVAC == eMainsVoltageVAC._380VAC)   return "380 VAC";
                if (mainsVoltageVAC == eMainsVoltageVAC._24Vtestm) return "24 VDC";
                if (mainsVoltageVAC == eMainsVoltageVAC._40Vtest)  return "40 VDC";
                if (mainsVoltageVAC == eMainsVoltageVAC._400VAC)   return "400 VAC";
                if (mainsVoltageVAC == eMainsVoltageVAC._480VAC)   return "480 VAC";
                return "undefined";
            }
        }

        /// <summary>
        /// Lower bound text for the selected voltage. Values with no entry here, including _200VAC
        /// and UnDefined, give "NN"; the two test voltages are shown in VDC.
        /// </summary>
        public string MainsVoltage_MinRange_VAC
        {
            get
            {
                if (mainsVoltageVAC == eMainsVoltageVAC._110VAC)   return " 92 VAC";
                if (mainsVoltageVAC == eMainsVoltageVAC._230VAC)   return "184 VAC";
                if (mainsVoltageVAC == eMainsVoltageVAC._380VAC)   return "304 VAC";
                if (mainsVoltageVAC == eMainsVoltageVAC._24Vtestm) return "24 VDC";
                if (mainsVoltageVAC == eMainsVoltageVAC._40Vtest)  return "40 VDC";
                if (mainsVoltageVAC == eMainsVoltageVAC._400VAC)   return "320 VAC";
                if (mainsVoltageVAC == eMainsVoltageVAC._480VAC)   return "384 VAC";
                return "NN";
            }
        }
        /// <summary>
        /// Upper bound text matching MainsVoltage_MinRange_VAC; the same unlisted values give "NN".
        /// </summary>
        public string MainsVoltage_MaxRange_VAC
        {
            get
            {
                if (mainsVoltageVAC == eMainsVoltageVAC._110VAC)   return "138 VAC";
                if (mainsVoltageVAC == eMainsVoltageVAC._230VAC)   return "275 VAC";
                if (mainsVoltageVAC == eMainsVoltageVAC._380VAC)   return "456 VAC";
                if (mainsVoltageVAC == eMainsVoltageVAC._24Vtestm) return "24 VDC";
                if (mainsVoltageVAC == eMainsVoltageVAC._40Vtest)  return "48 VDC";
                if (mainsVoltageVAC == eMainsVoltageVAC._400VAC)   return "480 VAC";
                if (mainsVoltageVAC == eMainsVoltageVAC._480VAC)   return "576 VAC";
                return "NN";
            }
        }

        public bool MainsVoltageIsUndefined { get { return MainsVoltageVAC == eMainsVoltageVAC.UnDefined; } }

        public eStoSetupModes STO_setup { get { return stoSetup; } set { stoSetup = value; } }
        public eSafeStopModebyFSoverFSoE SafeStopModeFSoE { get { return safeStopModeFSoE; } set { safeStopModeFSoE = value; } }
        public PSD_DEV_Fieldbus FieldBus { get { return fieldbus; } set { fieldbus = value; } }

        public string MainsVoltageSTR { get { return mainsVoltageVAC.ToString(); } }
        public int MainsVoltageINT { get { return (int)mainsVoltageVAC; } }

        public int STO_setupINT { get { return (int)stoSetup; } }
        /// <summary>
        /// Text for the current STO setting; its leading digit is what GetStoSetupMode reads back.
        /// </summary>
        public string STO_SetupStr()
        {
            return STO_SetupStr(stoSetup);
        }
        /// <summary>
        /// Only STOgeneratesNoError gives the "0" text; every other enum value gives the "1" text.
        /// </summary>
        public string STO_SetupStr(eStoSetupModes essm)
        {
            if (essm == eStoSetupModes.STOgeneratesNoError) return "0 STO generates no error (but a warning)";
            return "1 STO generates an error, quit necessary";
        }

        public int PwmFrequency { get { return pwmFrequency; } set { pwmFrequency = value; } }
        public string Remark { get { return remark; } set { remark = value; } }
        public PSDTcpSettings TcpSettings { get { return tcpSettings; } set { tcpSettings = value; } }
        public PSD_DEV_Safety Safety { get { return safety; } set { safety = value; } }
        public PSD_Online_Identification Online { get { return online; } set { online = value; } }
        public PSD_DEV_MetaData MetaData { get { return metaData; } set { metaData = value; } }
        public PSD_DEV_PLC PLC { get { return plc; } }
        /// <summary>
        /// Any number other than 1, including 0 or 3, returns board 2.
        /// </summary>
        public PSD_DEV_IOBoard IOboard(int no)
        {
            if (no == 1) return ioboard1;
            return ioboard2;
        }
        public PSD_DEV_FB_CANopen FB_CANopen { get { return fb_CANopen; } set {fb_CANopen=value;} }
        public int AxisCount { get { return axisCount; } }
        /// <summary>
        /// These read the parsed axis count, so all of them are false after a reset, when axisCount
        /// is 0.
        /// </summary>
        public bool HasAxis1 { get { return axisCount > 0; } }
        public bool HasAxis2 { get { return axisCount > 1; } }
        public bool HasAxis3 { get { return axisCount > 2; } }
        public bool has1Axis { get { return axisCount == 1; } }

        public bool ValidOrderCode { get { return validOrderCode; } }
        /// <summary>
        /// Tests the device-type letter at index 4; PSD_IsMultiAxis tests the axis count instead,
        /// and the two can differ.
        /// </summary>
        public bool PSD_IsMultiAxis_M { get { return psdDeviceType == 'M'; } }
        public bool PSD_IsSingleAxis_S { get { return psdDeviceType == 'S'; } }
        /// <summary>
        /// An 'S' device counts as S+ when the first power character sorts above '3'. For example,
        /// power info "300" is not S+, and a first character of '4' or 'A' is, because the
        /// comparison is by char code.
        /// </summary>
        public bool PSD_IsSingleAxis_S_Plus
        {
            get
            {
                if (psdDeviceType != 'S') return false;
                char c = psdPowerInfo[0];
                return c > '3';
            }
        }
        public string NoBrakingResistorString
        {
            get
            {
                if (PSD_IsSingleAxis_S_Plus)
                    return "None";
                return "no ext. Braking Resistor";
            }
        }

        /// <summary>
        /// True when the technology char is unset ('\0', as after a reset) or 'B', so PSD_IsPLC is
        /// false until a code with 'C' is parsed.
        /// </summary>
        public bool PSD_IsBasic { get { if (this.psdTechnology == 0) return true; return this.psdTechnology == 'B'; } }
        public bool PSD_IsPLC { get { return !PSD_IsBasic; } }
        /// <summary>
        /// Option character '2' means an I/O option board, per GetOrderCodeItem; index 13 is board
        /// 1 and index 14 is board 2.
        /// </summary>
        public bool PSD_HasIOBoard1 { get { return psdOptions1 == '2'; } }
        public bool PSD_HasIOBoard2 { get { return psdOptions2 == '2'; } }

        /// <summary>
        /// Records the error and clears validOrderCode, but does not stop the caller, so
        /// SetOrderCode keeps parsing and checking after a failure.
        /// </summary>
        private void SetOrderCodeError(int errno)
        {
            Debug.WriteLine(string.Format(" # Error PSD ordercode {0} - {1}", orderCode, errno));
            orderCodeErr = errno; validOrderCode = false;
        }
        /// <summary>
        /// Matches only whole strings by equality, not substrings.
        /// </summary>
        private bool strContains(string src, string[] pattern)
        {
            foreach (string c in pattern) { if (src == c) return true; }
            return false;
        }
        private bool chrContains(char src, char[] pattern)
        {
            foreach (char c in pattern) { if (src == c) return true; }
            return false;
        }
        /// <summary>
        /// Parses and validates an order code, storing it uppercased. Every check runs even after
        /// one fails, and the result is true only if none failed. For example, "psd1mw2630c2200000"
        /// becomes "PSD1MW2630C2200000" with type 'M', mounting 'W', axis count 2, power "630",
        /// technology 'C', fieldbus '2', feedback '2', options '0' and '0', and customizing "000".
        /// Null or empty input returns false and leaves the previous code and fields untouched.
        /// </summary>
        public bool SetOrderCode(string newOrderCode)
        {
            if (string.IsNullOrEmpty(newOrderCode))
            {
                Debug.WriteLine(" - No PSD ordercode !");
                validOrderCode = false;
                return false;
            }
            // Starts from valid, and each failing check below clears the flag through
            // SetOrderCodeError.
            validOrderCode = true;
            orderCodeErr = 0;
            axisCount = 1;
            orderCode = newOrderCode.ToUpper();

            // LINQ Count on a string counts its characters, the same as Length.
            int slen = orderCode.Count();
            if (slen < 13) SetOrderCodeError(1);
            if (!orderCode.StartsWith("PSD")) SetOrderCodeError(2);

            // Fallbacks for the positions a short code may not reach. The remaining char fields
            // are not preset here and keep whatever they held before.
            psdGeneration = '1';
            psdOptions1 = '0';
            psdOptions2 = '0';
            psdCustomizing = "000";

            // Reads positions in order until one is past the end. The out-of-range exception is
            // caught and logged, so a 13-character code sets everything up to feedback and keeps
            // options '0' and customizing "000".
            try
            {
                psdGeneration = orderCode[3];
                psdDeviceType = orderCode[4];
                psdMountingType = orderCode[5];
                psdAxisCount = orderCode[6];
                psdPowerInfo = orderCode.Substring(7, 3);

                psdTechnology = orderCode[10];
                psdFieldBus = orderCode[11];
                psdFeedback = orderCode[12];
                psdOptions1 = orderCode[13];
                psdOptions2 = orderCode[14];
                psdCustomizing = orderCode.Substring(15, 3);
            }
            catch (Exception exc)
            {
                Debug.WriteLine(exc.Message);
            }

            // Enumerable.Contains on a one-character string only tests whether psdGeneration is
            // '1'.
            if (!System.Linq.Enumerable.Contains(psdGeneration.ToString(), '1'))
                SetOrderCodeError(5);
            if (!chrContains(psdDeviceType, new char[] { 'L', 'S', 'B', 'M', 'H' }))
                SetOrderCodeError(10);
            if (!chrContains(psdMountingType, new char[] { 'W', 'C', 'P', 'F', 'I' }))
                SetOrderCodeError(11);
            if (!chrContains(psdAxisCount, new char[] { '1', '2', '3' }))
                SetOrderCodeError(12);
            if (!chrContains(psdTechnology, new char[] { 'B', 'C' }))
                SetOrderCodeError(13);
            if (!chrContains(psdFieldBus, new char[] { '1', '2', '3', '4' }))
                SetOrderCodeError(14);
            if (!chrContains(psdFeedback, new char[] { '1', '2', '3', '4' }))
                SetOrderCodeError(15);

            // Any character other than '2' or '3' leaves the count at 1; an invalid character has
            // already flagged error 12.
            axisCount = 1;
            if (psdAxisCount == '2') axisCount = 2;
            if (psdAxisCount == '3') axisCount = 3;

            if (validOrderCode)
            {
                Debug.WriteLine(string.Format(" # valid PSD ordercode set to {0}", orderCode));
            }
            return validOrderCode;
        }

        /// <summary>
        /// Clears the code, every parsed position and the remark; validOrderCode is left as it was.
        /// </summary>
        public void ResetOrderCode()
        {
            orderCode = string.Empty;
            psdGeneration = '\0';
            psdDeviceType = '\0';
            psdMountingType = '\0';
            psdAxisCount = '\0';
            psdTechnology = '\0';
            psdFieldBus = '\0';
            psdFeedback = '\0';
            psdOptions1 = '\0';
            psdOptions2 = '\0';
            psdCustomizing = string.Empty;
            psdPowerInfo = string.Empty;
            axisCount = 0;
            remark = "";
        }


        /// <summary>
        /// Maps one power character to a current label; characters outside '0' to '9', 'A' and 'B'
        /// yield "invalid code" plus the character.
        /// </summary>
        public string GetPowerInfo(char c)
        {
            if (c == '0') return "NA";
            if (c == '1') return "1 A";
            if (c == '2') return "2 A";
            if (c == '3') return "5 A";
            if (c == '4') return "8 A";
            if (c == '5') return "10 A";
            if (c == '6') return "15 A";
            if (c == '7') return "20 A";
            if (c == '8') return "30 A";
            if (c == '9') return "45 A";
            if (c == 'A') return "70 A";
            if (c == 'B') return "?? A";
            return "invalid code " + c;
        }

        /// <summary>
        /// Chooses the format by device type. For 'M', each of the three power characters is one
        /// axis, so "630" gives "15 A/5 A/NA". For 'L', 'S', 'B' or 'H', only the first is used, so
        /// "300" gives "Drive current 5 A". For 'A' or 'P' all three are read as one number, and a
        /// failed parse leaves n at 0.
        /// </summary>
        public string GetPowerInfo()
        {
            int n = 0;
            
            if (psdDeviceType == 'A' || psdDeviceType == 'P')
            {
                int.TryParse(psdPowerInfo, out n);
                return string.Format("Powersupply {0} kVA", n);
            }
            else if (psdDeviceType == 'C')
            {
                int.TryParse(psdPowerInfo, out n);
                return string.Format("Capacity {0}uF", n);
            }
            else if (psdDeviceType == 'M')
            {
                return string.Format("{0}/{1}/{2}", GetPowerInfo(psdPowerInfo[0]), GetPowerInfo(psdPowerInfo[1]), GetPowerInfo(psdPowerInfo[2]));
            }
            else if (chrContains(psdDeviceType, new char[] { 'L', 'S', 'B', 'H' }))
            {
                return string.Format("Drive current {0}", GetPowerInfo(psdPowerInfo[0]));
            }
            return "Invalid drive current " + psdPowerInfo;
        }

        /// <summary>
        /// Customizing "000" or empty gives "", which OrderCode_with_CustomizedOption reads as no
        /// suffix; "002" has a fixed text, and other values give "Variant " plus the code.
        /// </summary>
        public string GetCustomInfo()
        {
            if (string.IsNullOrEmpty(psdCustomizing)) return "";
            if (psdCustomizing == "000") return "";
            if (psdCustomizing == "002") return "002 PRIDANEX CANopen prototype 2019";
            return "Variant " + psdCustomizing;
        }

        /// <summary>
        /// Gives readable text for one order code field, reading the chars parsed by SetOrderCode;
        /// an id not handled below returns "".
        /// </summary>
        public string GetOrderCodeItem(eOrderCodeIds id)
        {
            if (id == eOrderCodeIds._01_PSD) return "PSD Seldelio Servo Drive";
            if (id == eOrderCodeIds._02_Generation) return "1. Generation";

            if (id == eOrderCodeIds._03_DeviceType)
            {
                char c = psdDeviceType;
                if (c == 'L') return "Standalone Low Power 120V & 230V";
                if (c == 'S') return "Standalone 230V";
                if (c == 'B') return "Standalone Medium Power 400V";
                if (c == 'M') return "Multi-Axis 400V";
                if (c == 'H') return "Standalone High Power 400V";
                return "Invalid device type " + c;
            }

            if (id == eOrderCodeIds._04_MountingType)
            {
                char c = psdMountingType;
                if (c == 'W') return "Wall mounting";
                if (c == 'C') return "Cold Plate";
                if (c == 'P') return "Push Through IP20";
                if (c == 'F') return "Push Through IP6x";
                if (c == 'I') return "Decentralized IP6x";
                return "Invalid mounting type " + c;
            }

            // Knows more letters than SetOrderCode accepts at this position; those letters still
            // set error 12 there and leave axisCount at 1.
            if (id == eOrderCodeIds._05_MotorOutputs)
            {
                char c = psdAxisCount;
                if (c == '1') return "1 Powerstage";
                if (c == '2') return "2 Powerstages";
                if (c == '3') return "3 Powerstages";
                if (c == 'A') return "Activ Powersupply";
                if (c == 'P') return "Passiv Powersupply";
                if (c == 'C') return "Capacity Module";
                if (c == 'I') return "Interface Module (PSI)";
                if (c == 'D') return "DC-Feed in";
                return "Invalid motor outputs " + c;
            }

            if (id == eOrderCodeIds._06_PowerInfo)
            {
                return this.GetPowerInfo();
            }

            if (id == eOrderCodeIds._07_Technology)
            {
                char c = psdTechnology;
                if (c == 'B') return "Basic";
                if (c == 'C') return "PLC programmable";
                return "Invalid technology " + c;
            }

            if (id == eOrderCodeIds._08_Fieldbus)
            {
                char c = psdFieldBus;
                if (c == '1') return "EtherCAT";
                if (c == '2') return "Multi Fieldbus (default ProfiNet)";
                if (c == '3') return "Ethernet IP";
                if (c == '4') return "CANopen";
                return "Invalid interface " + c;
            }

            if (id == eOrderCodeIds._09_Feedback)
            {
                char c = psdFeedback;
                if (c == '1') return "DSL";
                if (c == '2') return "Multi Feedback";
                if (c == '4') return "Resolver";
                return "Invalid feedback ordercode" + c;
            }

            if (id == eOrderCodeIds._10_Option1)
            {
                char c = psdOptions1;
                if (c == '0') return "No Option";
                if (c == '1') return "Functional Safety over EtherCAT";
                if (c == '2') return "I/O option board";
                return "Invalid option 1 " + c;
            }

            if (id == eOrderCodeIds._11_Option2)
            {
                char c = psdOptions2;
                if (c == '0') return "No Option";
                if (c == '2') return "I/O option board";
                if (c == 'B') return "Encoder Output";
                return "Invalid option 2 " + c;
            }

            if (id == eOrderCodeIds._12_CustomInfo)
            {                
                return GetCustomInfo();
            }

            return "";
        }

        /// <summary>
        /// Picks the image by axis count and by the "PSD1M" prefix. Variants with an I/O board come
        /// from GUI_LoadImage and fall back to the embedded resource when that returns null. With
        /// axisCount 0, as after a reset, the else branch gives the multi-axis image.
        /// </summary>
        public Image GetDeviceImage
        {
            get
            {
                Image tmpImg = null;

                if (axisCount == 1)
                {
                    if (orderCode.StartsWith("PSD1M"))
                    {
                        if (PSD_HasIOBoards)
                        {
                            tmpImg = PSD_core.GUI_LoadImage("PSD_M_IO");
                            if (tmpImg != null) return tmpImg;
                        }
                        return Properties.Resources.PSD1MW1;
                    }
                    else
                    {
                        if (PSD_HasIOBoards)
                        {
                            tmpImg = PSD_core.GUI_LoadImage("PSD_S_IO");
                            if (tmpImg != null) return tmpImg;
                        }
                        return Properties.Resources.PSD1SW1;
                    }
                }
                else
                {
                    if (PSD_HasIOBoards)
                    {
                        tmpImg = PSD_core.GUI_LoadImage("PSD_M_IO");
                        if (tmpImg != null) return tmpImg;
                    }
                    return Properties.Resources.PSD1MW3;
                }
            }
        }

        /// <summary>
        /// Enum name with underscores removed, so _230VAC becomes "230VAC".
        /// </summary>
        public string mainsVoltageVACstr
        {
            get
            {
                string s = mainsVoltageVAC.ToString();
                return s.Replace("_", "");
            }
        }

        /// <summary>
        /// Lists the entries a user may pick; each entry is parsed back by GetMainsVoltage through
        /// its leading digits, so "208 VAC" maps to _200VAC. Advanced or RS_GodMode adds the test
        /// voltage for the device class, and the multi-axis standard list adds "200/208 VAC"
        /// instead of a test entry.
        /// </summary>
        public string[] mainsVoltageSelectionList(bool AdvancedMode)
        {
            if (PSD_IsMultiAxis_M)
            {
                if (AdvancedMode || PSD_core.RS_GodMode)
                {
                    return new string[] { "24 VDC <test>", "110/115 VAC", "230 VAC", "380 VAC", "400 VAC", "480 VAC" };
                }
                else return new string[] { "110/115 VAC", "200/208 VAC", "230 VAC", "380 VAC", "400 VAC", "480 VAC" };
            }
            else
            {
                if (AdvancedMode || PSD_core.RS_GodMode)
                {
                    return new string[] { "40 VDC <test>", "110/115 VAC", "208 VAC", "230 VAC" };
                }
                else return new string[] { "110/115 VAC", "208 VAC", "230 VAC" };
            }
        }
        /// <summary>
        /// Builds the names from the enum's ToString, so renaming those members changes these
        /// strings.
        /// </summary>
        public string[] multiFieldBusSelectionList()
        {
            return new string[] {
                eFieldbusType.EtherCAT.ToString(),
                eFieldbusType.Profinet.ToString(),
                eFieldbusType.Ethernet_IP.ToString()
            };
        }

        /// <summary>
        /// Builds the entries with STO_SetupStr, so the "1 STO" prefix check in GetStoSetupMode
        /// maps them back.
        /// </summary>
        public string[] stoSetSetupSelectionList()
        {
            return new string[] {
                STO_SetupStr(eStoSetupModes.STOgeneratesNoError),
                STO_SetupStr(eStoSetupModes.STOgeneratesNoError_QTnecessary)
            };
        }
        /// <summary>
        /// Matches by prefix in the order shown. "40V" and "40 V" both give the 40 V test value,
        /// "200" and "208" both give _200VAC, and anything unmatched gives UnDefined. A null string
        /// throws, because StartsWith is called on it.
        /// </summary>
        public eMainsVoltageVAC GetMainsVoltage(string s)
        {
            if (s.StartsWith("24")) return eMainsVoltageVAC._24Vtestm;
            if (s.StartsWith("40V")) return eMainsVoltageVAC._40Vtest;
            if (s.StartsWith("40 V")) return eMainsVoltageVAC._40Vtest;
            if (s.StartsWith("110")) return eMainsVoltageVAC._110VAC;
            if (s.StartsWith("200")) return eMainsVoltageVAC._200VAC;
            if (s.StartsWith("208")) return eMainsVoltageVAC._200VAC;
            if (s.StartsWith("230")) return eMainsVoltageVAC._230VAC;
            if (s.StartsWith("380")) return eMainsVoltageVAC._380VAC;
            if (s.StartsWith("400")) return eMainsVoltageVAC._400VAC;
            if (s.StartsWith("480")) return eMainsVoltageVAC._480VAC;
            return eMainsVoltageVAC.UnDefined;
        }

        /// <summary>
        /// Only text beginning "1 STO" selects the quit-necessary mode; any other string falls back
        /// to STOgeneratesNoError.
        /// </summary>
        public eStoSetupModes GetStoSetupMode(string s)
        {
            if (s.StartsWith("1 STO"))
                return eStoSetupModes.STOgeneratesNoError_QTnecessary;
            return eStoSetupModes.STOgeneratesNoError;
        }

        /// <summary>
        /// Based on axisCount only, so an 'M' device with one power stage counts as single-axis
        /// here.
        /// </summary>
        public bool PSD_IsSingleAxis
        {
            get
            {
                return axisCount == 1;
            }
        }

        public bool PSD_IsMultiAxis
        {
            get
            {
                return axisCount > 1;
            }
        }

        /// <summary>
        /// Validates the stored voltage for the device class. For 'M' devices, every defined value
        /// except the two test values passes; the 24 V test passes only in advanced or wrapper
        /// mode, in RS_GodMode, or when the INI key CFGDL/ACCEPT24V is true; the 40 V test never
        /// passes. Other devices accept only the 40 V test, _110VAC, _200VAC and _230VAC, so for
        /// example _400VAC on an 'S' device returns false.
        /// </summary>
        public bool CheckMainsVoltage(bool AdvancedMode, bool WrapperMode)
        {
            if (mainsVoltageVAC == eMainsVoltageVAC.UnDefined) return false;
            
            if (PSD_IsMultiAxis_M)
            {
                if (mainsVoltageVAC == eMainsVoltageVAC._24Vtestm)
                {
                    if (AdvancedMode) return true;
                    if (WrapperMode)  return true;                    
                    if (PSD_core.RS_GodMode) return true;
                    if (PSD_core.PSD_ServoManager.INI_RdBool("CFGDL", "ACCEPT24V", false)) return true;
                    return false;
                }
                else if (mainsVoltageVAC == eMainsVoltageVAC._40Vtest)
                {
                    return false;
                }
                return true;
            }
            else
            {
                if (mainsVoltageVAC == eMainsVoltageVAC._40Vtest) return true;
            }
            if (mainsVoltageVAC == eMainsVoltageVAC._110VAC) return true;
            if (mainsVoltageVAC == eMainsVoltageVAC._200VAC) return true;
            if (mainsVoltageVAC == eMainsVoltageVAC._230VAC) return true;
            return false;
        }

        /// <summary>
        /// Option 1 character '1' means functional safety over EtherCAT, per GetOrderCodeItem.
        /// </summary>
        public bool SAF_HasSafetyOption
        {
            get
            {
                bool rc = false;

                try
                {
                    rc = (psdOptions1 == '1');
                    if (rc) return rc;
                }
                catch(Exception exc)
                {
                    Debug.WriteLine(exc.Message);
                }
                return rc;                
            }
        }

        /// <summary>
        /// Customizing "002" forces false. Fieldbus '2' counts as PROFINET when MultiFieldbus is
        /// Profinet or defFieldbus; fieldbus '3' only when it is Profinet. Any exception, such as a
        /// null fieldbus object, is swallowed and gives false.
        /// </summary>
        public bool FB_IsProfiNet
        {
            get
            {
                try
                {
                    if (CUO_IsPridanexOption) return false;

                    if (psdFieldBus == '2')
                    {
                        if (fieldbus.MultiFieldbus == eMultiFieldbus.Profinet) return true;
                        if (fieldbus.MultiFieldbus == eMultiFieldbus.defFieldbus) return true;
                    }
                    if (psdFieldBus == '3')
                    {
                        if (fieldbus.MultiFieldbus == eMultiFieldbus.Profinet) return true;
                    }
                }
                catch { }			
                return false;
            }
        }
        /// <summary>
        /// Fieldbus '1' is always EtherCAT; a multi-fieldbus device counts only when EtherCAT is
        /// selected, and customizing "002" overrides both.
        /// </summary>
        public bool FB_IsEtherCat
        {
            get
            {
                try
                {
                    if (CUO_IsPridanexOption) return false;
                    if (psdFieldBus == '1') return true;
                    if (FB_isMultiFieldbusDevice)
                    {
                        if (fieldbus.MultiFieldbus == eMultiFieldbus.EtherCAT) return true;
                    }
                }
                catch { }
                return false;
            }
        }

        public bool CUO_IsPridanexOption { get { return psdCustomizing == "002"; } }

        /// <summary>
        /// Customizing "002" makes the device CANopen whatever its fieldbus character is; otherwise
        /// only fieldbus '4' counts.
        /// </summary>
        public bool FB_IsCANopen
        {
            get
            {
                try
                {
					if (CUO_IsPridanexOption) return true;
                    if (psdFieldBus == '4') return true;
                }
                catch (Exception exc) { Debug.WriteLine(exc.Message); }
                return false;
            }
        }

        /// <summary>
        /// Unlike the other fieldbus tests, this one does not check the customizing; fieldbus '3'
        /// is always true here.
        /// </summary>
        public bool FB_IsEthernetIP
        {
            get
            {
                try
                {
                    if (psdFieldBus == '3') return true;
                    if (FB_isMultiFieldbusDevice)
                    {
                        if (fieldbus.MultiFieldbus == eMultiFieldbus.Ethernet_IP) return true;
                    }
                }
                catch (Exception exc)
                {
                    Debug.WriteLine(exc.Message);
                }
                return false;
            }
        }
        /// <summary>
        /// Customizing "002" turns off multi-fieldbus handling even when the fieldbus character is
        /// '2'.
        /// </summary>
        public bool FB_isMultiFieldbusDevice
        {
            get
            {
                if (CUO_IsPridanexOption) return false;
                return (psdFieldBus == '2');
            }

        }
        /// <summary>
        /// The order of tests decides ties. A fieldbus '3' device with Profinet selected reports
        /// Profinet, and a device matching none, such as one with no order code, reports EtherCAT.
        /// </summary>
        public eFieldbusType FB_Type
        {
            get
            {
                if (FB_IsProfiNet) return eFieldbusType.Profinet;
                if (FB_IsEthernetIP) return eFieldbusType.Ethernet_IP;
                if (FB_IsCANopen) return eFieldbusType.CANopen;
                return eFieldbusType.EtherCAT;
            }
        }

        
        /// <summary>
        /// Feedback character '2' means a selectable feedback type, stored by
        /// FBA_SetNewFeedbackType.
        /// </summary>
        public bool FBA_isMultiFeedbackDevice { get { return (psdFeedback == '2'); } }
        /// <summary>
        /// The second test covers a multi-feedback device whose stored type is HiperfaceDSL; for
        /// character '1', DeviceFeedbackType already returns HiperfaceDSL.
        /// </summary>
        public bool FBA_is_DSL
        {
            get
            {
                if (psdFeedback == '1') return true;
                if (DeviceFeedbackType == eFeedbackType.HiperfaceDSL) return true;
                return false;
            }
        }
        /// <summary>
        /// Only a multi-feedback device with nothing selected yet counts as undefined;
        /// fixed-feedback devices always return false.
        /// </summary>
        public bool FBA_is_NOT_defined
        {
            get
            {
                if (!FBA_isMultiFeedbackDevice) return false;
                if (DeviceFeedbackType != eFeedbackType.NoFeedBack) return false;
                return true;
            }
        }

        /// <summary>
        /// Uses the same order of tests as FB_Type, so the text and the enum always agree.
        /// </summary>
        public string FB_TypeStr
        {
            get
            {
                if (FB_IsProfiNet) return "PROFINET";
                if (FB_IsEthernetIP) return "EthernetIP";
                if (FB_IsCANopen) return "CANopen";
                return "EtherCAT";
            }
        }

        public PSD_DEV_BrakingResistor BrakingResistor { get { return brakingResistor; } set { brakingResistor = value; } }
                
        /// <summary>
        /// Only multi-feedback devices report the stored field; fixed devices derive the type from
        /// the order code, so a value stored by FBA_SetNewFeedbackType does not show for them.
        /// </summary>
        public eFeedbackType DeviceFeedbackType
        {
            get
            {
                if (FBA_isMultiFeedbackDevice)
                {
                    return deviceFeedbackType;
                }

                if (psdFeedback == '1') return eFeedbackType.HiperfaceDSL;
                if (psdFeedback == '4') return eFeedbackType.Resolver;

                return eFeedbackType.NoFeedBack;
            }
        }

        /// <summary>
        /// Delegates to the enum overload; if that throws, NoFeedBack is stored and false is
        /// returned.
        /// </summary>
        public bool FBA_SetNewFeedbackType(int newFBA)
        {
            try
            {
                return FBA_SetNewFeedbackType((eFeedbackType)newFBA);
            }
            catch { }
            deviceFeedbackType = eFeedbackType.NoFeedBack;
            return false;
        }
        /// <summary>
        /// A multi-feedback device accepts any type. Any other device accepts only HiperfaceDSL and
        /// otherwise stores NoFeedBack and returns false; for example, a resolver device passed
        /// Resolver returns false.
        /// </summary>
        public bool FBA_SetNewFeedbackType(eFeedbackType newFBA)
        {
            if (FBA_isMultiFeedbackDevice)
            {
                deviceFeedbackType = newFBA;
            }
            else
            {
                if (newFBA != eFeedbackType.HiperfaceDSL)
                {
                    deviceFeedbackType = eFeedbackType.NoFeedBack;
                    return false;
                }
                deviceFeedbackType = eFeedbackType.HiperfaceDSL;
            }
            return true;
        }

        /// <summary>
        /// Supply text per feedback type; every type not listed, including any encoder types, gets
        /// 5.0 V.
        /// </summary>
        public string FBA_GetFeedbackSupplyVoltage(eFeedbackType fbatype)
        {
            if (fbatype == eFeedbackType.HiperfaceDSL) return " 8.5V (DC)";
            if (fbatype == eFeedbackType.Resolver)     return " 7.0V (AC)";
            if (fbatype == eFeedbackType.Endat_22)     return "12.0V (DC)";
            if (fbatype == eFeedbackType.BISS_C_12V)   return "12.0V (DC)";
            if (fbatype == eFeedbackType.NoFeedBack)   return "OFF";
            return " 5.0V (DC)"; // all other
        }

        /// <summary>
        /// Supply voltage for this device's own feedback, taken from the order code or, for '2',
        /// from the selected type.
        /// </summary>
        public string FBA_GetFeedbackSupplyVoltage()
        {
            if (psdFeedback == '1') return FBA_GetFeedbackSupplyVoltage(eFeedbackType.HiperfaceDSL);
            if (psdFeedback == '2') return FBA_GetFeedbackSupplyVoltage(this.DeviceFeedbackType);
            if (psdFeedback == '4') return FBA_GetFeedbackSupplyVoltage(eFeedbackType.Resolver);
            return "Invalid or not supported FeedBack " + psdFeedback;
        }

        /// <summary>
        /// NoFeedBack on either side counts as no difference. Otherwise the supply texts are
        /// compared: HiperfaceDSL against Resolver gives " 8.5V (DC)" against " 7.0V (AC)", which
        /// differ, while Endat_22 against BISS_C_12V both give "12.0V (DC)", so false.
        /// </summary>
        public bool FBA_SupplyVoltage_differs(eFeedbackType online, eFeedbackType motor)
        {
            if (motor == eFeedbackType.NoFeedBack) return false;
            if (online == eFeedbackType.NoFeedBack) return false;

            string s1, s2;
            s1 = FBA_GetFeedbackSupplyVoltage(online);
            s2 = FBA_GetFeedbackSupplyVoltage(motor);
            return s1 != s2;
        }

        /// <summary>
        /// DSL and resolver are accepted on any device; the listed encoder and Hall types only when
        /// the axis count is exactly 1.
        /// </summary>
        public bool FBA_IsValidPSD_FeedbackType(eFeedbackType fbt)
        {
            if (fbt == eFeedbackType.HiperfaceDSL) return true;
            if (fbt == eFeedbackType.Resolver) return true;

            if (this.axisCount == 1)
            {
                if (fbt == eFeedbackType.Encoder_1Vpp) return true;
                if (fbt == eFeedbackType.Encoder_AB_5V) return true;
                if (fbt == eFeedbackType.Analog_HALL__90) return true;
				if (fbt == eFeedbackType.Endat_22) return true;
            }
            return false;
        }

        /// <summary>
        /// Needs PLC technology ('C') and a PLC that is not downgraded.
        /// </summary>
        public bool PLC_Active
        {            
            get 
            {
                if (PSD_IsBasic) return false;
                if (plc.IsDowngraded) return false;
                return true; 
            }
        }

        public bool PLC_NotActive { get { return !PLC_Active;} }

        public bool PSD_HasIOBoards
        {
            get
            {
                if (this.PSD_HasIOBoard1) return true;
                if (this.PSD_HasIOBoard2) return true;
                return false;
            }
        }

        /// <summary>
        /// Compares power characters 7 to 9 only when the codes pass CHK_OrderCode_Can_Be_Used.
        /// That call also rewrites the CFG_DL_ fields as a side effect.
        /// </summary>
        public bool CHK_OrderCode_Different_PowerClass()
        {
            if (CHK_OrderCode_Can_Be_Used())
            {
                string sPrj = this.orderCode.Substring(7, 3);
                string sONl = this.online.PSD_OrderCode.Substring(7, 3);
                if (sPrj != sONl) return true;
            }
            
            return false;
        }

        /// <summary>
        /// Both codes need at least 10 characters, or Substring throws ArgumentOutOfRangeException.
        /// </summary>
        public bool CHK_OrderCode_Different_PowerClass(string prj_ordercode, string onl_ordercode)
        {
            string sPrj = prj_ordercode.Substring(7, 3);
            string sONl = onl_ordercode.Substring(7, 3);
            return sPrj != sONl;
        }

        /// <summary>
        /// Compares the project code with the code reported online, including the technology,
        /// fieldbus and feedback rules.
        /// </summary>
        public bool CHK_OrderCode_Can_Be_Used()
        {
            string prj = this.orderCode;
            string onl = this.online.PSD_OrderCode;
            return CHK_OrderCode_Can_Be_Used(prj, onl, true);
        }

        /// <summary>
        /// The first seven characters must match exactly, for example "PSD1MW2". The I/O board
        /// fields are then always updated. With checkBxx false, the result is false even when the
        /// prefixes match, and only the check of positions 10 to 12 can return true.
        /// </summary>
        public bool CHK_OrderCode_Can_Be_Used(string prj_ordercode, string onl_ordercode, bool checkBxx = false)
        {
            if (prj_ordercode.Length < 8) return false;
            if (onl_ordercode.Length < 8) return false;

            string s1, s2;

            s1 = prj_ordercode.Substring(0, 7);
            s2 = onl_ordercode.Substring(0, 7);
            if (s1 != s2) { return false; }

            Check_IOB_Options(prj_ordercode, onl_ordercode);

            if (checkBxx)
            {
                if (Check_Bxx_options(prj_ordercode, onl_ordercode)) return true;
            }
            return false;
        }

        /// <summary>
        /// Encodes each board position as 1 when both codes have a board, -1 when only the project
        /// has one, -2 when only the device has one, and 0 when neither does. For example, project
        /// '2' and online '0' at index 13 gives CFG_DL_IOB1 = -1.
        /// </summary>
        private void Check_IOB_Options(string prj, string onl)
        {
            bool bp13 = (prj[13] == '2');
            bool bp14 = (prj[14] == '2');
            bool bo13 = (onl[13] == '2');
            bool bo14 = (onl[14] == '2');

            if (bp13)
            {
                if (bo13) CFG_DL_IOB1 = 1; else CFG_DL_IOB1 = -1;
            }
            else
            {
                if (bo13) CFG_DL_IOB1 = -2; else CFG_DL_IOB1 = 0;
            }

            if (bp14)
            {
                if (bo14) CFG_DL_IOB2 = 1; else CFG_DL_IOB2 = -1;
            }
            else
            {
                if (bo14) CFG_DL_IOB2 = -2; else CFG_DL_IOB2 = 0;
            }
        }

        /// <summary>
        /// Set by Check_Bxx_options for the last compared pair and read by CFG_DL_Get_Fieldbus and
        /// CFG_DL_Get_Feedback.
        /// </summary>
        public bool CFG_DL_isB1xToB2x;
        public bool CFG_DL_isBx1ToBx2;
        public bool CFG_DL_isB2xToB1x;
        public bool CFG_DL_isBx2ToBx1;

        public int CFG_DL_IOB = 0;
        /// <summary>
        /// Results of Check_IOB_Options, using the 1, -1, -2 and 0 encoding.
        /// </summary>
        public int CFG_DL_IOB1 = 0;
        public int CFG_DL_IOB2 = 0;

        /// <summary>
        /// Flags are cleared first so results from an earlier pair do not linger. Technology (index
        /// 10) must match. A fieldbus difference (index 11) is allowed only for project '1' to
        /// online '2', or for '2' to '1' when the device reports fieldbus type 1, and then returns
        /// without looking at feedback. A feedback difference (index 12) follows the same pattern.
        /// Identical positions return true.
        /// </summary>
        private bool Check_Bxx_options(string prj_ordercode, string onl_ordercode)
        {
            CFG_DL_isB1xToB2x = false;
            CFG_DL_isBx1ToBx2 = false;
            CFG_DL_isB2xToB1x = false;
            CFG_DL_isBx2ToBx1 = false;

            char c1 = prj_ordercode[10];
            char c2 = onl_ordercode[10];
            if (c1 != c2) return false; // Bxx

            c1 = prj_ordercode[11];
            c2 = onl_ordercode[11];

            if (c1 != c2)
            {
                if (c1 == '1' && c2 == '2')
                {
                    Debug.WriteLine("Fieldbus download B1x -> B2x allowed");
                    CFG_DL_isB1xToB2x = true;
                    return true;
                }

                if (c1 == '2' && c2 == '1')
                {
                    if (online.FB_FieldBusType == 1)
                    {
                        Debug.WriteLine("Fieldbus download B2x -> B1x allowed");
                        CFG_DL_isB2xToB1x = true;
                        return true;
                    }
                }
                return false;
            }

            c1 = prj_ordercode[12];
            c2 = onl_ordercode[12];

            if (c1 != c2)
            {
                if (c1 == '1' && c2 == '2')
                {
                    Debug.WriteLine("Feedback download Bx1 -> Bx2 allowed");
                    CFG_DL_isBx1ToBx2 = true;
                    return true;
                }

                if (c1 == '2' && c2 == '1')
                {
                    if (online.FBA_FeedbackType == 1)
                    {
                        Debug.WriteLine("Feedback download B2x -> B1x allowed");
                        CFG_DL_isBx2ToBx1 = true;
                        return true;
                    }
                }
                return false;
            }
            return true;            
        }

        /// <summary>
        /// Compares customizing characters 15 to 17 of both codes; both codes need at least 18
        /// characters for Substring.
        /// </summary>
        public bool CustomerOption_DifferentAndDangerous()
        {
            string s1, s2;

            s1 = this.orderCode.Substring(15, 3);
            s2 = this.online.PSD_OrderCode.Substring(15, 3);
            if (s1 == s2) return false;

            // The special customizing "005" on either side makes a mismatch acceptable. This
            // differs from CUO_IsPridanexOption, which tests "002".
            if (CustomerOption_Is_PRIDANEX(this.orderCode))       return false;
            if (CustomerOption_Is_PRIDANEX(this.online.PSD_OrderCode)) return false;

            return true;
        }

        public bool CustomerOption_Is_PRIDANEX(string ordercode)
        {
            string s1 = ordercode.Substring(15, 3);
            return (s1 == "005");
        }

        /// <summary>
        /// Returns the selected multi-fieldbus value as a decimal string, except that after a B1x
        /// to B2x match it is forced to 1 and the switch is logged.
        /// </summary>
        public string CFG_DL_Get_Fieldbus()
        {
            int n = (int)this.FieldBus.MultiFieldbus;
            if (CFG_DL_isB1xToB2x)
            {
                PSD_core.LOG_Add(" # B1x -> B2x mode", false);
                n = 0x01;
            }
            return n.ToString();
        }

        /// <summary>
        /// After a Bx1 to Bx2 match, the value is forced to 1 and the switch is logged.
        /// </summary>
        public string CFG_DL_Get_Feedback()
        {
            // This reads the device feedback type as its base value.
            int n = (int)this.DeviceFeedbackType;
            if (CFG_DL_isBx1ToBx2)
            {
                PSD_core.LOG_Add(" # Bx1 -> Bx2 mode", false);
                n = 0x01;
            }
            return n.ToString();
        }

        /// <summary>
        /// Checks board iobno against the other board. It is refused when the other board uses load
        /// control on a single-axis device, or when the other board already targets the same axis.
        /// Without the other board or its load control it is allowed. Any iobno other than 1 is
        /// handled as board 2.
        /// </summary>
        public bool IOB_Check_LoadControl(int iobno, int targetaxis)
        {
            if (iobno == 1)
            {
                if (this.PSD_HasIOBoard2)
                {
                    if (this.ioboard2.ENC_LoadControl_Used)
                    {
                        if (axisCount == 1)
                        {
                            return false;
                        }
                        return !(targetaxis == ioboard2.LoadControl.LC_TargetAxis);
                    }
                }
                return true;
            }
            else
            {
                if (PSD_HasIOBoard1)
                {
                    if (ioboard1.ENC_LoadControl_Used)
                    {
                        if (axisCount == 1)
                        {
                            return false;
                        }
                        return !(targetaxis == ioboard1.LoadControl.LC_TargetAxis);
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Returns the first failure found: -1 when board 1 targets an axis above AxisCount, -2
        /// when both boards target the same axis, -11 when board 2 targets an axis above AxisCount,
        /// and 0 otherwise. Board 1 is checked first, so -1 wins over the others.
        /// </summary>
        public int IOB_Check_LoadControl()
        {
            if (PSD_HasIOBoard1)
            {
                if (ioboard1.ENC_LoadControl_Used)
                {
                    if (ioboard1.LoadControl.LC_TargetAxis > this.AxisCount)
                    {
                        return -1;
                    }

                    if (PSD_HasIOBoard2)
                    {
                        if (ioboard2.ENC_LoadControl_Used)
                        {
                            if (ioboard1.LoadControl.LC_TargetAxis == ioboard2.LoadControl.LC_TargetAxis)
                            {
                                return -2;
                            }
                        }
                    }
                }
            }

            if (PSD_HasIOBoard2)
            {
                if (ioboard2.ENC_LoadControl_Used)
                {
                    if (ioboard2.LoadControl.LC_TargetAxis > this.AxisCount)
                    {
                        return -11;
                    }

                }
            }
            return 0;
        }

        /// <summary>
        /// Text for the codes from IOB_Check_LoadControl; any other number is shown as "ERRNO: n".
        /// </summary>
        public string IOB_Get_Check_LoadControlErrText(int errno)
        {
            if (errno == -1) return "IOB1 uses Targetaxis > PSD AxisCount";
            if (errno == -2) return "IOB1 has same Targetaxis as IOB2";
            if (errno == -11) return "IOB2 uses Targetaxis > PSD AxisCount";

            return string.Format("ERRNO: {0}", errno);
        }


        /// <summary>
        /// Encoder bypass on either board needs a 1 Vpp or TTL feedback on axis 1's motor; when no
        /// board uses bypass, the check passes.
        /// </summary>
        public bool IOB_Check_EncoderBypassMode()
        {
            bool bIsSinCos = thePSD_ServoDrive.Axis1.Motor.Feedbackis_1Vpp_or_TTL;

            if (PSD_HasIOBoard1)
            {
                if (ioboard1.ENC_Bypass_Used)
                {
                    return bIsSinCos;
                }
            }
            if (PSD_HasIOBoard2)
            {
                if (ioboard2.ENC_Bypass_Used)
                {
                    return bIsSinCos;
                }
            }
            return true;
        }

        /// <summary>
        /// Only boards the order code includes are checked; each must stay within the encoder
        /// output limit.
        /// </summary>
        public bool IOB_Check_MaxIncrFreq()
        {
            if (PSD_HasIOBoard1)
            {
                if (!IOB_Check_MaxIncrFreq(1)) return false;
            }
            if (PSD_HasIOBoard2)
            {
                if (!IOB_Check_MaxIncrFreq(2)) return false;
            }
            return true;
        }

        /// <summary>
        /// Boards without encoder simulation pass. Otherwise the computed maximum output frequency
        /// may be at most 400 kHz.
        /// </summary>
        public bool IOB_Check_MaxIncrFreq(int iobno)
        {
            PSD_DEV_IOBoard iob = this.IOboard(iobno);
            if (!iob.ENC_Simulation_Used) return true;

            uint n = IOB_Calc_MaxEncOutputFrequency(iob);
            if (n > 400) // 400kHz
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The axis comes from SourceSel / 2 + 1, so sources 0 and 1 use axis 1 and 2 and 3 use
        /// axis 2. A nonzero CHK_HasValidMotor returns 0. Rotary motors use resolution times rated
        /// speed per minute divided by 60; for example, 4096 x 3000 / 60 = 204800, AB divides by 4
        /// to 51200, and / 1000 gives 51 kHz. Linear motors use resolution times the maximum speed;
        /// other encoder types divide by 2 instead of 4. All divisions are integer divisions and
        /// truncate.
        /// </summary>
        public uint IOB_Calc_MaxEncOutputFrequency(PSD_DEV_IOBoard iob)
        {
            uint frq = 0;

            int axisno = iob.EncSim.SourceSel / 2 + 1;

            if (thePSD_ServoDrive.Axis(axisno).CHK_HasValidMotor() != 0) return frq;

            PSD_Ax_Motor theMotor = thePSD_ServoDrive.Axis(axisno).Motor;
            if (theMotor.MotorTypeIsLinear)
            {
                frq = iob.EncoderConfig.Resolution * (uint)theMotor.LinMaxSpeed;
            }
            else
            {
                frq = (uint)(iob.EncoderConfig.Resolution * theMotor.RotRatedSpeed) / 60; // U/s
            }
            

            if (iob.EncoderConfig.EncoderType == 0) // AB
            {
                frq /= 4;
            }
            else
            {
                frq /= 2;
            }

            return frq / 1000; // => kHz
        }

        /// <summary>
        /// Same computation as the board overload, with axis, resolution and encoder type given
        /// directly.
        /// </summary>
        public uint IOB_Calc_MaxEncOutputFrequency(int axisno, uint resolution, bool EncoderisAB)
        {
            uint frq = 0;

            if (thePSD_ServoDrive.Axis(axisno).CHK_HasValidMotor() != 0) return frq;

            PSD_Ax_Motor theMotor = thePSD_ServoDrive.Axis(axisno).Motor;
            if (theMotor.MotorTypeIsLinear)
            {
                frq = resolution * (uint)theMotor.LinMaxSpeed;
            }
            else
            {
                frq = (uint)(resolution * theMotor.RotRatedSpeed) / 60; // U/s
            }

            if (EncoderisAB) // AB
            {
                frq /= 4;
            }
            else
            {
                frq /= 2;
            }

            return frq / 1000; // => kHz
        }

        /// <summary>
        /// Zero or negative values mean the threshold is off; other values are converted by the
        /// axis's user unit.
        /// </summary>
        public string IOB_Calc_DeviationErrorTreshhold(int AxisNo, int deviationValue)
        {
            int intValue = deviationValue;
            if (intValue <= 0) return "off";
            return thePSD_ServoDrive.Axis(AxisNo).UserUnit.Calc_rev_mm_UU2(intValue);
        }

        /// <summary>
        /// The ratio is computed in double, so a zero denominator gives infinity, or NaN when the
        /// numerator is also 0, before conversion by the axis's user unit.
        /// </summary>
        public string IOB_Calc_NomDenom(int AxisNo, UInt64 numerator, uint denominator)
        {
            double navg = (double)numerator / (double)denominator;
            return thePSD_ServoDrive.Axis(AxisNo).UserUnit.Calc_rev_mm_UU2(navg);
        }
    }
}
