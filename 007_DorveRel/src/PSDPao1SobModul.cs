/*
 * Holds a safety option board module's identity, firmware version and error data. Text fields
 * start empty, so FWversionstr stays empty until BuildFWV runs.
 */
using System;

namespace DorveRel
{
    public class PSDPao1SobModul
    {

        public UInt16 FWversion;
        public string FWversionstr;

        public string TypeNo;
        public string SerialNo;
        public string PartNo;
        
        // Safety Option Board - error data.
        public UInt16 SOB_ErrorNo;
        public string SOB_ErrorStr;
        public UInt16 SOB_NodeAdress;

        public PSDPao1SobModul()
        {
            FWversion = 0;
            FWversionstr = "";
            TypeNo = "";
            SerialNo = "";
            PartNo = "";
            SOB_ErrorNo = 0;
            SOB_ErrorStr = "";
        }

        public bool DataValid
        {
            get
            {
                // Valid needs both a built version string and a serial number; type and part
                // numbers are not checked.
                if (FWversionstr == "") return false;
                else if (SerialNo == "") return false;
                else return true;
            }
        }
        
        // build FW version string
        public void BuildFWV()
        {
            // The low byte is the minor number and the high byte the major, so 0x0203 gives "v
            // 2.3".
            byte x = (byte)(FWversion & 0xFF);
            byte y = (byte)((FWversion >> 8) & 0xFF);

            FWversionstr = string.Format("v {0}.{1}", y, x);
        }
        
        //get node adress string
        public string SOB_GetNodeAdress
        {
            get
            {
                // Shows hex and decimal, so 26 gives "0x1A / 26".
                return string.Format("0x{0} / {1}", SOB_NodeAdress.ToString("X2"), SOB_NodeAdress);
            }
        }
    }
}
