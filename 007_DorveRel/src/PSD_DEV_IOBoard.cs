/*
 * Holds the configuration of one IO board of a servo drive in public structs for digital IO,
 * encoder, SSI, encoder simulation, load control and external setpoint, which callers read and
 * write field by field. The constructor and Load both call ResetValues, which writes defaults into
 * part of those fields. Hex-mask string properties parse and format the digital IO masks, and a
 * set of lookup methods turns numeric codes into labels and GUI captions. GUI_UU_TXT and
 * AxisMotorIsLinear ask the owning drive for per-axis motor and user-unit state.
 */
using System;

namespace DorveRel 
{
    public class PSD_DEV_IOBoard
    {
        private int ioBoardNo;
        /// <summary>
        /// Owning drive, queried per axis by AxisMotorIsLinear and GUI_UU_TXT; both calls
        /// dereference it, so it must be non-null by then.
        /// </summary>
        private PSDServoDrive thePSD_ServoDrive;

        // Digital Input 8872
        private const ushort devDebounceMask = 0xFFFF;
        /// <summary>
        /// Defaults written by ResetValues: a debounce time of 10 and the all-ones debounce mask,
        /// which is also the fallback when DIO_DebounceMask is set to text that does not parse.
        /// </summary>
        private const ushort devDebounceTime = 10;

        /// <summary>
        /// Error number and file name of the last import; ResetValues sets them to 0 and empty.
        /// </summary>
        public struct sMetaImport
        {
            public int ErrNo;
            public string ImportFile;
        }

        public sMetaImport MetaImport;

        /// <summary>
        /// The invert and debounce masks are 16 bits wide, while the output value and output status
        /// are single bytes.
        /// </summary>
        public struct sDigitalIO
        {
            public ushort StatusInput;
            public ushort InvertMask;
            public ushort DebounceTime; // Input debounce time transit
            public ushort DebounceMask;
            public byte SetOutputValue;
            public byte StatusOutput;
        }

        public sDigitalIO DigitalIO;

        /// <summary>
        /// EncoderMode and EncoderType hold the codes that ENC_OpMode and ENC_EncoderType label and
        /// that the ENC_*_Used properties test.
        /// </summary>
        public struct sEncoderConfig
        {
          public byte EncoderMode; // EncoderModeIDs
          public ushort EncoderType; // EncoderTypeIDs
          public bool IsLinear;
          public ushort VmaxLinearEncoder; // Requried encoder max. frequency for linear encoders.
          public uint Resolution; // the value is = resolution * 4
          public bool Invert;
        }
        public sEncoderConfig EncoderConfig;

        /// <summary>
        /// ResetValues sets baud rate 300 and zero Ta, word length and multiturn bits, so TAus
        /// reads 125 after a reset.
        /// </summary>
        public struct sSSIConfig
        {
            public uint Baudrate;
            public byte Ta; // valid range from 0 to 7 : T =125us * 2^TA
            public int IncrLimitPos;
            public int IncrLimitNeg;
            public byte Wordlength; // The word length depends and is derived from the
                                    // "Resolution" and "Multi-turn resolution" values.
            public byte MultiturnBits;
            public bool IsGraycode;
            public UInt32 EncoderData;
            public UInt16 MaskBitNoLow;
            public UInt16 MaskBitNoHigh;
            public UInt16 BitMaskedoutLow;
            public UInt16 BitMaskedoutHigh;

            public UInt16 FaultMaskLow;
            public UInt16 FaultMaskHigh;

            public int IncrPosition;
            public double AbsPosition;

            /// <summary>
            /// Cycle time in microseconds as 125 * 2^n, truncated to int; n is not range-checked.
            /// Example: n = 3 gives 125 * 8 = 1000.
            /// </summary>
            public int TA_us(int n)
            {
                return (int)(125.0 * Math.Pow(2, n));
            }

            public int TAus { get => TA_us(Ta); }
           }
        public sSSIConfig SSIConfig;

        public struct sMasterDistPerEncRev
        {
          public UInt32 Numerator; // The PLC has to enter the desired load travel in Masterunit per LOAD encoder revolution as a fraction. This variable specifies the numerator (= result of multiplying the desired travel per LOAD encoder revolution with the LOAD encoder's denominator value)
          public UInt32 Denominator; // This value is determined by the "Resolution" of the LOAD FEEDBACK system.
          public string MasterUnit; //  Shall contain the Master encoder (position or velocity) units
        }
        public sMasterDistPerEncRev MasterDistPerEncRev;

        /// <summary>
        /// SourceSel codes are labelled by ENC_SourceSel.
        /// </summary>
        public struct sEncSim
        {
            public byte SourceSel; // EncoderSourceSelIDs, buildin enc or given error counter
            public UInt32 SourcePtr;
            public double Gain;
            public int OffsetZeroImpuls;
            public int SetZeroImpuls;
            public int Demand;
            public int Actual;
            public int Deviation;
        }
        public sEncSim EncSim;

        /// <summary>
        /// LC_TargetAxis values are labelled by LC_Axis; numerator and denominator form the ratio
        /// that LC_NomDenom prints.
        /// </summary>
        public struct sLoadControl
        {
            public byte LC_TargetAxis; // 1 ... 3 value of last parameter change, has to be set  in EncoderConfig.EncoderMode = 2
            public ulong LC_Numerator;
            public  uint LC_Denominator;
            public int LC_DeviationErrorThreshold;
            public byte LC_VelocityLimit; // with EncoderActiveSwitch = false it limits the speed additional to the axes speed limt
            public bool LC_ActiveSwitch;
            /// <summary>
            /// Formats the ratio as "numerator / denominator"; after ResetValues this reads "1 /
            /// 1".
            /// </summary>
            public string LC_NomDenom()
                {
                return string.Format("{0} / {1}", LC_Numerator, LC_Denominator);
                }
        }
        public sLoadControl LoadControl;

        /// <summary>
        /// Source is labelled by ES_Source, AnalogSource by ES_AnalogSource and AnalogRange by
        /// ES_AnalogRange. ResetValues sets source 0, analog source 0 and range 1.
        /// </summary>
        public struct sExternalSetpoint
        {
          public byte Source; // External Setpoint Source: 16534  ExternalSetpointSourceIDs
          public byte AnalogSource; // AnalogInputSelIDs bit1==0->Uin bit1==1->Iin
          public byte AnalogRange; //16535  AnalogInputFormatIDs
          public int SpeedAnalogscaling; // 16536  Multiplied with the Input value = velocity external setpoint in % or Axis inc/s
          public Int16 TorqueAnalogscaling; // 16537  Multiplied with the input value = current external setpoint in ‰
          public Int16 PLC_TA; // 16538 PLC communication cycle time in us
          public UInt16 FilterSpeed; // 16539  Velocity external setpoint filter time constant in s
          public UInt16 FilterAccel; // 16540  Accleration external setpoint filter time constant in s
          public UInt16 FilterJerk; //16541  Jerk external setpoint filter time constant in s

          /// <summary>
          /// Codes 0 and 1 are the voltage inputs and 2 and 3 the current inputs, matching
          /// ES_AnalogSource; any code of 2 or more counts as current. This is the flag
          /// ES_AnalogRange expects.
          /// </summary>
          public bool AnalogSourceIsUin
                {
                get
                    {
                    return  AnalogSource < 2;
                    }
                }

            /// <summary>
            /// Maps AnalogSource to one of four index numbers: 0, 1 and 2 each have their own, and
            /// every other code, including 3, gets the last one.
            /// </summary>
            public int RangeIdx
                {
                get
                    {
                    if (AnalogSource == 0) return 10520;
                    if (AnalogSource == 1) return 10521;
                    if (AnalogSource == 2) return 10524;
                    return 10525;
                    }
                }
        }
        public sExternalSetpoint ExternalSetpoint;

        public struct sExternalSetpointTrajectory
        {
          public double Position; // 12339 32 Bit! if readonly = Position of load-side encoder if writeable = Position of the trajectory generator of the external setpoint Load Control: mm/Rotary: Scaling
          public int Velocity; // 12341  Velocity of the external setpoint Load Control: m/s Rotary: 1/ms
          public int Acceleration; // 12343  Acceleration of the external setpoint Load Control: m/s2 Rotary: 1/ms2
          public int Jerk; // 12345  Jerk of the external setpoint Load Control: m/s3 Rotary: 1/ms3
          public double PositionFloat;//{12339 : 32  Bit: R +12349 :float:R} if writeable = Position of the trajectory generator of the external setpoint Load Control: mm/Rotary: Scaling
          public double VelocityFloat; // {12341 : I   Bit: R +12351 :float:R}  Velocity of the external setpoint Load Control: m/s Rotary: 1/ms
          public double  AccelerationFloat; // {12343 : I: R + 12353 :float:R}   Acceleration of the external setpoint Load Control: m/s2 Rotary: 1/ms2
          public double JerkFloat; // {12345 :  I  Bit: R + 12355:float:R}   Jerk of the external setpoint Load Control: m/s3 Rotary: 1/ms3
          public double Torque;// 12347  Feed forward torque of the external setpoint Axis increments/s² at rated speed (motor Kt constant must be in set for this)
          public double TorqueRise; // 12348  This value represents the maximum change in current permill per external setpoint cycle time (TA) for the external setpoint heading [ per mille ]
        }

        public sExternalSetpointTrajectory ExternalSetpointTrajectory;

        public struct sWizardControl
            {
            public eActionIds lastActionID;
            }

        /// <summary>
        /// Stores the board number and owning drive, then fills defaults through ResetValues.
        /// </summary>
        public PSD_DEV_IOBoard(int  ioboardno,PSDServoDrive the_PSD_ServoDrive)
        {
            ioBoardNo = ioboardno;
            thePSD_ServoDrive = the_PSD_ServoDrive;
            
            ResetValues();
        }

        /// <summary>
        /// Writes defaults into the listed fields only; every other struct field keeps its current
        /// value, which is zero on a fresh instance. Example defaults: encoder resolution 4096,
        /// load control ratio 1/1 on axis 1, speed scaling 100000, torque scaling 1000 and PLC
        /// cycle 1000.
        /// </summary>
        public void ResetValues()
        {
           

            MetaImport.ErrNo = 0;
            MetaImport.ImportFile = "";

            DigitalIO.InvertMask = 0;
            DigitalIO.DebounceTime = devDebounceTime;
            DigitalIO.DebounceMask = devDebounceMask;
            EncoderConfig.Resolution = 4096;

            SSIConfig.Baudrate = 300;
            SSIConfig.Ta = 0;
            SSIConfig.Wordlength = 0;
            SSIConfig.MultiturnBits = 0;

            LoadControl.LC_TargetAxis = 1;
            LoadControl.LC_Denominator = 1;
            LoadControl.LC_Numerator = 1;
            LoadControl.LC_DeviationErrorThreshold = 1;

            ExternalSetpoint.Source = 0;
            ExternalSetpoint.AnalogSource = 0;
            ExternalSetpoint.AnalogRange = 1;
            ExternalSetpoint.SpeedAnalogscaling = 100000;
            ExternalSetpoint.TorqueAnalogscaling = 1000;
            ExternalSetpoint.PLC_TA = 1000;
        }

        public void Load(string filepath)
        {
            ResetValues();
        }

        /// <summary>
        /// Reads as "0x" plus four upper-case hex digits, two spaces and the PSD_core.u16_to_8bit
        /// text; for example, mask 0x00A5 starts with "0x00A5  ". The setter parses bare hex digits
        /// and stores 0 when parsing fails.
        /// </summary>
        public string DIO_InvertMask { get
                { 
                    return string.Format("0x{0}  {1}",DigitalIO.InvertMask.ToString("X4"),PSD_core.u16_to_8bit(DigitalIO.InvertMask)); 
                }
            set
                {
                    DigitalIO.InvertMask = CVT_16BitMask(value, 0);
                }
            }

        /// <summary>
        /// Same format as DIO_InvertMask, but unparsable text restores the default all-ones mask
        /// instead of 0.
        /// </summary>
        public string DIO_DebounceMask
            {
                get
                {
                    return string.Format("0x{0}  {1}", DigitalIO.DebounceMask.ToString("X4"), PSD_core.u16_to_8bit(DigitalIO.DebounceMask));
                }
                set
                {
                    DigitalIO.DebounceMask = CVT_16BitMask(value, devDebounceMask);
                }

            }

        /// <summary>
        /// Parses hex digits such as "1F" (31) with NumberStyles.HexNumber, which accepts no "0x"
        /// prefix. Null, empty or non-hex text and values above FFFF throw, and the default is
        /// returned instead.
        /// </summary>
        private ushort CVT_16BitMask(string instr, ushort defvalue = 0)
        {
            ushort woret = defvalue;
            try
                {
                woret = ushort.Parse(instr,System.Globalization.NumberStyles.HexNumber);
                }
            catch
                {
                }

            return woret;
        }

        /// <summary>
        /// Labels encoder modes 0..4 with the code in front; any other byte gives "&lt;code&gt;
        /// invalid mode". The label methods below follow the same pattern, where the fallback text
        /// is built first and a matching case overwrites it.
        /// </summary>
        public string ENC_OpMode(byte opmode)
        {
            string ret = string.Format("{0} invalid mode",opmode);
            switch (opmode)
            {
                case 0:
                    ret = "0 Encoder not used"; 
                    break;
                case 1:
                    ret = "1 Encoder Input";
                    break;
                case 2:
                    ret = "2 Load Control";
                    break;
                case 3:
                    ret = "3 Encoder Simulation";
                    break;
                case 4:
                    ret = "4 Encoder Bypass";
                    break;

            }
            return ret;
        }

        /// <summary>
        /// Labels external setpoint sources 0..3; other codes give "&lt;code&gt; invalid source".
        /// </summary>
        public string ES_Source(byte m)
        {
            string ret = string.Format("{0} invalid source",m);
            switch (m)
            {
                case 0:
                    ret = "0 not used";
                    break;
                case 1:
                    ret = "1 AnalogIn to current";
                    break;
                case 2:
                    ret = "2 AnalogIn to velocity";
                    break;
                case 3:
                    ret = "3 Encoder position";
                    break;

            }
            return ret;
        }

        /// <summary>
        /// Delegates to the owning drive's axis; the axis number is passed through unchecked.
        /// </summary>
        public bool AxisMotorIsLinear(int axis)
        {
            return thePSD_ServoDrive.Axis(axis).Motor.MotorTypeIsLinear;
        }

        /// <summary>
        /// Builds a unit caption for ids 304 and 305 and returns an empty string for any other id.
        /// The drive's axis is looked up first for every id to learn whether user units are
        /// enabled; if so, a user-unit bracket is appended after "=". Example: id 304, user units
        /// on, linear encoder and rotary motor gives
        /// "[Motor_rev/load_ecoder_mm]=[user_units/load_encoder_mm]".
        /// </summary>
        public string GUI_UU_TXT( int id,int axisno,bool EncoderConfigisLinear,bool MotorisLinear)
        {
            bool muu = thePSD_ServoDrive.Axis(axisno).UserUnit.UU_Enabled;
            string syst;
            string uus;
            if (id == 304)
            {
                if (muu)
                {
                    if (EncoderConfigisLinear)
                    {
                        uus = "[user_units/load_encoder_mm]";
                    }
                    else
                    {
                        uus = "[user_units/load_encoder_rev]";
                    }
                }
                else
                {
                    uus = string.Empty;
                }
                // The system bracket combines both flags: the encoder flag picks mm or rev for the
                // load encoder, and the motor flag picks mm or rev for the motor.
                if (EncoderConfigisLinear)
                {
                    if (MotorisLinear)
                    {
                        syst = "[Motor_mm/load_ecoder_mm]";
                    }
                    else
                    {
                        syst = "[Motor_rev/load_ecoder_mm]";
                    }
                }
                else
                {
                    if (MotorisLinear)
                    {
                        syst = "[Motor_mm/load_ecoder_rev]";
                    }
                    else
                    {
                        syst = "[Motor_rev/load_ecoder_rev]";
                    }
                }
                if (string.IsNullOrEmpty(uus))
                {
                    return syst;
                }
                return string.Format("{0}={1}", syst, uus);
            }
            else
            if (id == 305)
            {
                if (muu)
                {
                    uus = "[user_units]";
                }
                else
                {
                    uus = string.Empty;
                }
                if (EncoderConfigisLinear)
                {
                    syst = "[Motor_mm]";
                }
                else
                {
                    syst = "[Motor_rev]";
                }

               // As for 304, the user-unit bracket is appended only when user units are enabled,
               // giving for example "[Motor_rev]=[user_units]".
               if (string.IsNullOrEmpty(uus))
                {
                    return syst;
                }
                return string.Format("{0}={1}", syst, uus);
            }

            return "";
        }

        /// <summary>
        /// Returns a fixed caption per numeric id; only id 300 varies, choosing among four texts by
        /// EncoderConfig.IsLinear and p1, which no other id reads. An unknown id returns "GUI
        /// &lt;id&gt; not found" rather than null or empty.
        /// </summary>
        public string GUI_TXT(int id,bool p1 = false)
        {
          if (id==300)
                {
                if (EncoderConfig.IsLinear)
                    {
                    if (p1)
                    {
                        return "Motor load travel per load side (2nd) encoder mm [axis incr] -> axis_incr/load_encoder_mm";
                    }
                    else
                    {
                        return "Scaling factor per load feedback denominator";
                    }
                }
                else
                    {
                    if (p1)
                    {
                        return "Motor load travel per load side (2nd) encoder revolution [axis incr] -> axis_incr/load_encoder_rev";
                    }
                    else
                    {
                        return "Load travel per feedback revolution denominator";
                    }
                }
                }
            else
            if (id == 301)
            {
                return "Target Axis";
            }
            else
            if (id == 302)
            {
                return "Velocity limit [%]";
            }
            else

            if (id == 303)
            {
                return "Active Switch";
            }
            else
            if (id ==310)
            {
                return "Warning";
            }
            else
            if (id == 311)
            {
                return "Encoder bypass is not possible with the motor feedback system";
            }
            else
            if (id ==320)
            {
                return "Maximum encoder output frequency exceeds the limit of 400kHz";
            }
            else
            if (id ==321)
                {
                return "Please reduce the resolution!";
                }
            else
            if (id ==330)
                {
                return "Encoder mode: Load Control";
                }
            else
            if (id ==331)
                {
                return "already configured on the other ioboard !";
                }
            else
            if (id == 332)
                {
                return "already configured on the other ioboard ! Please select different target axis";
                }
            else
            if (id == 400)
                    {
                return "Deviation Error Treshold [axis incr]";
                    }
            else
            if (id == 500)
                    {
                return "Setpoint | control mode";
                    }

            else
            if (id == 501)
                    {
                return "Analog Source";
                    }

            else
            if (id == 502)
                    {
                return "Analog Range";
                    }

            else
            if (id == 503)
                    {
                return "Velocity @ analog_max [axis incr/s]";
                    }

            else
            if (id == 504)
                    {
                return "Current @ analog_max [permille of reference motor current]";
                    }
             else
            if (id == 505)
                    {
                return "PLC setpoint update time TA [us]";
                    }
            return string.Format("GUI {0} not found",id);
            }

        /// <summary>
        /// Labels analog sources 0..3 as two voltage inputs followed by two current inputs, the
        /// split that AnalogSourceIsUin relies on.
        /// </summary>
        public string ES_AnalogSource(byte m)
        {
            string ret = string.Format("{0} invalid source",m);
            switch (m)
            {
                case 0:
                    ret = "0 Voltage Input 0 (Uin 0)";
                    break;
                case 1:
                    ret = "1 Voltage Input 1 (Uin 1)";
                    break;
                case 2:
                    ret = "2 Current Input 0 (Iin 0)";
                    break;
                case 3:
                    ret = "3 Current Input 1 (Iin 1)";
                    break;
            }
            return ret;
        }

        /// <summary>
        /// isUin picks the voltage table or the current table, each with codes 0..3. The same code
        /// means a different range in each, so the flag must match the chosen source. Example: code
        /// 1 is -10V..+10V signed for voltage but 4..20mA signed for current.
        /// </summary>
        public string ES_AnalogRange(bool isUin, byte m)
        {
            string ret = string.Format("{0} invalid range",m);
            if (isUin)
            {
                switch (m)
                {
                    case 0:
                        ret = "  0V..+10V (unsigned, 0=0V)";
                        break;
                    case 1:
                        ret =  "-10V..+10V (signed, 0=0V)";
                        break;
                    case 2:
                        ret = "-10V..+10V (unsigned, 0=-10V)";
                        break;
                    case 3:
                        ret = "  0V..+10V (signed, 0=+5V)";
                        break;
                }
            }
            else
            {
                switch (m)
                {
                    case 0:  
                    ret = "4..20mA (unsigned 0= 4mA)";
                        break;
                    case 1:
                        ret = "4..20mA (signed   0=12mA)";
                        break;
                    case 2:
                        ret = "0..20mA (unsigned 0= 0mA)";
                        break;
                    case 3:
                        ret = "0..20mA (signed   0=10mA)";
                        break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Valid target axes are 1..3, matching the LC_TargetAxis default of 1; 0 and anything
        /// above 3 give "Invalid axis".
        /// </summary>
        public string LC_Axis(byte no)
        {
            string ret = string.Format("Invalid axis {0}",no);
            switch (no)
            {
                case 1:
                    ret = "Axis 1";
                    break;
                case 2:
                    ret = "Axis 2";
                    break;
                case 3:
                    ret = "Axis 3";
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Labels encoder types 0..3; ENC_SSI_Used and ENC_BISS_Used test codes 2 and 3 of this
        /// list.
        /// </summary>
        public string ENC_EncoderType(ushort fbt)
        {
            string wores = string.Format("{0} invalid type", fbt);
            switch (fbt)
                {
                    case 0:
                    wores = "0 A/B (quadrature encoder)";
                    break;
                    case 1:
                    wores = "1 S/D (Step (Clock) / Direction)";
                    break;
                    case 2:
                    wores = "2 SSI";
                    break;
                    case 3:
                    wores = "3 Biss";
                    break;
                }
            return wores;
        }

        /// <summary>
        /// Even codes select an actual position and odd codes a demand position, with axis = code /
        /// 2 + 1. Example: 3 gives "Axis 2 Demand Position"; codes above 5 are invalid.
        /// </summary>
        public string ENC_SourceSel(byte srcsel)
        {
            string ret = string.Format("{0} invalid source",srcsel);
            switch (srcsel)
            {
                case 0:
                    ret = "0 Axis 1 Actual Position";
                    break;
                case 1:
                    ret = "1 Axis 1 Demand Position";
                    break;
                case 2:
                    ret = "2 Axis 2 Actual Position";
                    break;
                case 3:
                    ret = "3 Axis 2 Demand Position";
                    break;
                case 4:
                    ret = "4 Axis 3 Actual Position";
                    break;
                case 5:
                    ret = "5 Axis 3 Demand Position";
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Plain decimal text, with no scaling by the factor of 4 noted on
        /// EncoderConfig.Resolution.
        /// </summary>
        public string ENC_Resolution(uint v)
        {
            return  v.ToString();
        }

        /// <summary>
        /// Predicates over the stored mode and type codes, using the numbering labelled by
        /// ENC_OpMode and ENC_EncoderType.
        /// </summary>
        public bool ENC_OpMode_Used { get => EncoderConfig.EncoderMode > 0; } 
        public bool ENC_Simulation_Used { get => EncoderConfig.EncoderMode == 3; }
        public bool ENC_Bypass_Used { get => EncoderConfig.EncoderMode == 4; }
        public bool ENC_SSI_Used { get => EncoderConfig.EncoderType == 2; }
        public bool ENC_LoadControl_Used { get => EncoderConfig.EncoderMode == 2; }
        public bool ENC_EncoderInput_Used { get => EncoderConfig.EncoderMode == 1; }
        public bool ENC_BISS_Used { get => EncoderConfig.EncoderType == 3; }

        /// <summary>
        /// Unit text for the current settings, passing mode, linear flag and type from
        /// EncoderConfig.
        /// </summary>
        public string ENC_ResolutionUNIT { get => ENC_Resolution_UNIT(EncoderConfig.EncoderMode, EncoderConfig.IsLinear, EncoderConfig.EncoderType); }

        /// <summary>
        /// Modes below 3 (not used, encoder input, load control) give nanometres for linear
        /// encoders and increments for rotary ones, with a note on quadrature or edge evaluation
        /// chosen by encoder type. Simulation, bypass and any higher mode share one generic text.
        /// enctype defaults to 0 and only matters for rotary modes below 3.
        /// </summary>
        public string ENC_Resolution_UNIT(byte opmode , bool islinear, ushort enctype = 0)
        {
            if (opmode < 3)
            {
                if (islinear)
                {
                    return "[nm]";
                }
                else
                {
                    // Enum values are cast to ushort to compare with the ushort type code.
                    if (enctype == (ushort)eEncoderTypeIDs.ABQuadratureEncoder)
                    {
                        return "[incr] (after 4 fold (quadrature) evaluation)";
                    }
                    if (enctype == (ushort)eEncoderTypeIDs.SSIEncoder)
                    {
                        return "[incr] (after 2 fold (edges) evaluation)";
                    };
                    return "[incr]";
                }
            }
            else
            {
                return  "rot: [incr/rev]  or lin:[incr/mm] ";
            }
        }
    }
}
