/*
 * Holds the latest status read from one I/O board and turns it into display text and colours. That
 * status covers firmware, status and error words, digital input and output masks, and four analog
 * values. IOBoardStatus decides the board state and, as a side effect, sets StateBkColor and the
 * DIOstate and AINstate flags. AIn_Status checks AINstate, so IOBoardStatus must be read before
 * the analog texts.
 */
using System;
using System.Drawing;

namespace DorveRel
{
    public class PSD_DEV_Online_IOBoard
    {
        int iobno;
        string iobsstr;

        public int stateptr;
        public UInt32 Firmware;
        public UInt32 Build;
        public UInt16 StatusWrd;
        public bool DIOstate;
        public bool AINstate;
        public Color StateBkColor;
        public UInt16 ErrorWrd;
        public UInt16 StatusInput;
        public UInt16 InvertMask;
        public UInt16 DebounceMask;

        public byte StatusOutput;
        public byte DoutErrorStatus;
        public byte DoutErrormask;

        public double AI1_Status_V;
        public double AI2_Status_V;
        public double AI3_Status_mA;
        public double AI4_Status_mA;

        public PSD_DEV_Online_IOBoard(int iobNo)
        {
            iobno = iobNo;
            iobsstr = string.Format("IOB{0} State:", iobno);
            stateptr = 0;
        }

        public string StatusWrd_DevState
        {
            get
            {
                // The low four bits hold the device state.
                UInt16 w = (UInt16)(StatusWrd & 0x0f);
                if (w == 0)
                    return "Startup";
                if (w == 1)
                    return "Operation";
                if (w == 2)
                    return "Error";
                if (w == 3)
                    return "FW Download";
                return "undefined";
            }
        }

        public string IOBoardStatus
        {
            get
            {
                UInt16 w = (UInt16)(StatusWrd & 0x0f);
                DIOstate = false;
                AINstate = false;
                StateBkColor = Color.OrangeRed;
                // The mask 0xffd6 leaves out bits 0, 3 and 5, which the later checks report with
                // their own texts. Any other error bit in the error state gives a red "Error".
                if (w == 2 && (ErrorWrd & 0xffd6) > 0)
                {
                    return string.Format("{0} Error",iobsstr);
                }
                if (w == 0)
                {
                    StateBkColor = Color.Yellow;
                    return string.Format("{0} Startup",iobsstr);
                }
        
                // From here on the analog inputs count as active, and after the two 24 V checks
                // the digital I/O does too, so a 24 V fault leaves DIOstate false.
                AINstate = true;
                if ((ErrorWrd & 0x08) > 0)
                {
                    return string.Format("{0} 24V overload",iobsstr);
                }
                if ((ErrorWrd & 0x20) > 0)
                {
                    StateBkColor = Color.Yellow;
                    return string.Format("{0} 24V off or too low",iobsstr);
                }
                DIOstate = true;
                if ((ErrorWrd & 0x01) > 0)
                {
                    StateBkColor = Color.Yellow;
                    return string.Format("{0} Dout overload",iobsstr);
                }
                StateBkColor = Color.LightGreen;
                return string.Format("{0} operational",iobsstr);
            }
        }

        public string AIn_Status(int ain)
        {
            string tmp;
            if (AINstate)
            {
                tmp = AIn_Value(ain);
            }
            else
            {
                tmp = "off";
            }
            return string.Format("AI{0} {1}", ain, tmp);
        }

        public string AIn_Value(int ain)
        {
            string f = "0.00";
            if (ain == 1)
                return string.Format("{0}V", AI1_Status_V.ToString(f));
            if (ain == 2)
                return string.Format("{0}V", AI2_Status_V.ToString(f));
            if (ain == 3)
                return string.Format("{0}mA", AI3_Status_mA.ToString(f));
            if (ain == 4)
                return string.Format("{0}mA", AI4_Status_mA.ToString(f));
            return "??";
        }

        public string PSD_IOB_FirmwareInfo()
        {
            // Bits 0–7 are the build, 8–15 the bugfix and 16–23 the minor number, shown as
            // minor.bugfix.build/Build. For example, Firmware 0x00020105 gives "2.1.5/" followed
            // by Build; the top byte is not shown.
            UInt32 build = (Firmware & 0xff);
            UInt32 bugfix = (Firmware & 0xff00) >> 8;
            UInt32 minor = (Firmware & 0xff0000) >> 16;
            return string.Format( "{0}.{1}.{2}/{3}",minor,bugfix,build,Build);
        }

        /// <summary>
        /// Scales the raw value by 1/1000, so 4500 gives 4.5. Channels 1 and 2 are stored as volts,
        /// 3 and 4 as milliamps, and other numbers are ignored.
        /// </summary>
        public void PSD_Set_AIxValue(int x, Int16 i16)
        {
            double d = i16;
            d = d / 1000;

            if (x == 1)
                AI1_Status_V = d;
            if (x == 2)
                AI2_Status_V = d;
            if (x == 3)
                AI3_Status_mA = d;
            if (x == 4)
                AI4_Status_mA = d;
        }
        
        /// <summary>
        /// Moves a single set bit through bits 0 to 7 on each call. 0 becomes 0x01, and 0x80 shifts
        /// to 0x100, which wraps to 0, so the next call starts again at 0x01. It also fixes
        /// InvertMask at bit 7.
        /// </summary>
        public void TEST_InputStatus()
        {
            
            this.InvertMask = 0x0080;
            if (this.StatusInput == 0)
            {
                this.StatusInput = 0x01;
            }
            else
            {
                this.StatusInput = (UInt16)(this.StatusInput << 1);
                if (this.StatusInput > 0xff)
                {
                    this.StatusInput = 0;
                }
            }
        }

        public bool StatusInput_Bit(int bitno)
        {
            // bitno is zero-based, so 3 tests 0x08.
            return ((this.StatusInput & (1 << bitno)) != 0);
        }

        public bool InvertMask_Bit(int bitno)
        {
            return ((this.InvertMask & (1 << bitno)) != 0);
        }
    }
}
