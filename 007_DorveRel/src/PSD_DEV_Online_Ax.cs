/*
 * Holds a snapshot of one axis's live state in public fields: status words, digital IO
 * configuration, brake, homing and SMC values, plus motor and user-unit objects. Helper methods
 * decode the raw input and output configuration words into display text. Input function names are
 * looked up in an ini-style list file whose path PSD_core builds.
 */
using System;


using ValreTro;

namespace DorveRel
{
    public class PSD_DEV_Online_Ax
    {
        private int AxisNo;

        public string MetaData;
        public string Name; // Unit Name
        public bool IsConfigured;
        public string Feedbacktype;
        public string FeedbackFwVersion;
        public eAxisStates State;
        public uint StateLevel;
        public uint Status;
        public uint ErrorCode;
        public PSD_ErrorItem ErrI;
        public uint DCLinkVoltage;
        public bool SetupModeActive;
        public uint GearingSource;
        public UInt32 VC_globalID;
        public uint BrakeType;
        public int BrakeState;
        public bool Warning_InertiaUnknown;
        public eHomingMode HomingMode;

        // digital inputs
        public int Input0_CFG;
        public int Input1_CFG;
        public int Input2_CFG;
        public int Input3_CFG;
        public int Input0_CFG_DEB;
        public int Input1_CFG_DEB;
        public int Input2_CFG_DEB;
        public int Input3_CFG_DEB;
        public Int16 Input_DebounceTime;

        // digital outputs
        public uint Output0_CFG_Source;
        public uint Output1_CFG_Source;
        public uint Output0_CFG_Mask;
        public uint Output1_CFG_Mask;
        public ushort Outputx_CFG_Invert;
        public ushort Outputx_Value;
        public uint Outputx_DemandValue;
        public uint Outputx_EnableMask;

        // SMC 
        public uint SMC_AsfState;
        public uint SMC_ASF_Mode;
        public uint SMC_FSoE_MSCmd;
        public uint SMC_ActualPosition;
        public Int32 SMC_ActualVelocity;
        public Int32 SMC_ErrCode;
        public bool SMC_IsAxisErr;

        public PSD_Ax_Motor Motor;
        public PSD_Ax_UserUnit UU;

        /// <summary>
        /// Inputs are numbered from 1: inx 1..3 select inputs 0..2, and any other value, including
        /// 0 or 4, falls through to input 3. debounce picks the debounce field instead of the
        /// configuration field.
        /// </summary>
        public int Inputx_Get(int inx, bool debounce)
            {
            if (debounce)
                {
                if (inx == 1) return Input0_CFG_DEB;
                if (inx == 2) return Input1_CFG_DEB;
                if (inx == 3) return Input2_CFG_DEB;
                return Input3_CFG_DEB;
                }
            if (inx == 1) return Input0_CFG;
            if (inx == 2) return Input1_CFG;
            if (inx == 3) return Input2_CFG;
            return Input3_CFG;
            }

        /// <summary>
        /// Low-active when any bit above the low 16 is set; negative words read as not low-active.
        /// Example: 0x10005 gives true, 0x0005 gives false.
        /// </summary>
        public bool Inputx_GetLowActive(int inx)
            {
            int v = Inputx_Get(inx, false);
            return v > (int)0xFFFF;
            }


        public PSD_DEV_Online_Ax(int axisno)
            {
            AxisNo = axisno;
            ResetValues();
            }

        /// <summary>
        /// Replaces Motor and UU with new objects, so references taken earlier keep the old ones;
        /// of the other fields, only BrakeType is cleared.
        /// </summary>
        public void ResetValues()
        {
            Motor = new PSD_Ax_Motor();
            UU = new PSD_Ax_UserUnit(null);
            BrakeType = 0;
          }

        /// <summary>
        /// Bit 1 of Status flags an error: Status 3 gives true, Status 1 gives false.
        /// </summary>
        public bool HasError
            {
            get => (Status & 2) == 2;
            }

        public bool HasBrake() {
            return BrakeType != 0;
                }

        /// <summary>
        /// A StateLevel of 6 or above counts as powered.
        /// </summary>
        public bool IsPowered
            {
            get => StateLevel > 5;
            }
  
        private string PATH_Get_PSD_IO_LST()
            {
            return PSD_core.PATH_Build_DBpath("PSD_IOCFG.LST");
            }

        /// <summary>
        /// The low byte of the raw word picks key V&lt;n&gt; in section IN-FCT of the list file,
        /// with "Free" when the key is missing. A word above 0xFFFF marks low active, and a
        /// debounce word above 0 marks debounced. A new PSD_inifile is created on every call.
        /// Example: word 0x10003 with debounce 1 gives "&lt;V3 text&gt; [Low Active] is debounced".
        /// </summary>
        public string GET_Input_CFG(int inx)
        {
            PSD_inifile pf = new PSD_inifile(PATH_Get_PSD_IO_LST());
            int iv = Inputx_Get(inx, false);
            int ivdebounced = Inputx_Get(inx, true);
            int n = iv & 0xFF;
            string ll = "High Active";
            if (iv > 0xFFFF)
            {
                ll = "Low Active";
            }

            string db = " not ";
            if (ivdebounced > 0) {
                db = " ";
            }
            return  string.Format("{3} [{2}] is{1}debounced",inx,db,ll,pf.INI_RdStr("IN-FCT",string.Format("V{0}",n.ToString()),"Free"));
        }

        /// <summary>
        /// outx 1 reads output 0 and bit 0 of the invert and value words; any other outx reads
        /// output 1 and bit 1. The source holds a system word in its upper 16 bits and a bit number
        /// in the lower 16, and is shown only when that word exceeds 0x1000. Example: source
        /// 0x20010005 gives "0x2001.5".
        /// </summary>
        public string GET_Output_CFG(int outx, bool withvalue)
        {
            uint src;
            uint mask;
            if (outx==1)
            {
                src = Output0_CFG_Source;
                mask = Output0_CFG_Mask;
            }
            else
            {
                src = Output1_CFG_Source;
                mask = Output1_CFG_Mask;
            }
            uint sysword = (src & 0xFFFF0000) >> 16;
            uint sysbitno = src & 0xFFFF;
            string rets = "n/a";
            if (sysword > 0x1000)
            {
                rets = string.Format("0x{0}.{1}",sysword.ToString("X4"),sysbitno.ToString("X1"));
            }

            string nel = "non ";
            string val = "0";
            if (outx == 1)
            {
                if ((Outputx_Value & 0x01) == 0x01) val = "1";
                if ((Outputx_CFG_Invert & 0x01) == 0x01) nel = "";
            }
            else
            {
                if ((Outputx_Value & 0x02) == 0x02) val = "1";
                if ((Outputx_CFG_Invert & 0x02) == 0x02) nel = "";
            }
            nel = nel + "inverted";
            if (withvalue)
            {
                val = string.Format(" value: {0}",val);
            }
            else
            {
                val = "";
            }

        return string.Format("src = {1} mask = 0x{2} [{3}]{4}", outx, rets, mask.ToString("X8"), nel,val);
        }

        /// <summary>
        /// Zero or negative times read as "off".
        /// </summary>
        public string Get_Input_DebounceTime()
            {
            if (Input_DebounceTime < 1) return "off";
            return string.Format("{0} ms", Input_DebounceTime);
            }
    }
}
