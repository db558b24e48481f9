using System;
using System.Linq;


namespace LormeVel
{
    /// <summary>
    /// this class contains the information on the firmware combinations to be used
    /// </summary>
    public class PSD_FWfileItem
    {

        private string orderCode;

        /// <summary>
        /// Type of the PAC, e.g. RIB2L22CEW
        /// </summary>
        private string pacType;
        /// <summary>
        /// Type of the PAP
        /// </summary>
        private string papType;

        /// <summary>
        /// name of the boot loader file for programming
        /// </summary>
        private string bootloader;
        /// <summary>
        /// name of the main firmware file for DDR2
        /// </summary>
        private string mainFWDDR2;
        /// <summary>
        /// name of the main firmware file for SRAM
        /// </summary>
        private string mainFWSRAM;
        /// <summary>
        /// name of the FPGA image file
        /// </summary>
        private string fpgaDesign;
        /// <summary>
        /// name of the field bus FW (on NIOS2)
        /// for final PSD it is named fbiFwEsc.bin
        /// Only ESC has its own FW
        /// </summary>
        private string fieldbusFW;
        
        /// <summary>
        /// name of the closedloop processor for closed loop
        /// </summary>
        private string closedLoopNiosFW;

        private bool allowedCombination;
        private bool validValues;

        private string rem01;
        private string rem02;
        public string rem03;
        private string rem04;
        private string rem05;

        private string theCsvLine;

        /// <summary>
        /// holds the value for PAC###
        /// </summary>
        public uint PAC_Rxxx;

        private bool variousFPGAsize;

        /// <summary>
        /// get the "various FPGA size flag
        /// </summary>
        public bool VariousFPGAsize
        {
            get { return variousFPGAsize; }
            
        }

        /// <summary>
        /// parse the csv line and deliver the dedicated portions of the line
        /// </summary>
        /// <param name="csvline"></param>
        public PSD_FWfileItem(string csvline)
        {
            // Rows are split on ';' only, so a field holding a semicolon shifts every later
            // column; no quoting is recognised.
            string[] items = csvline.Split(';');
            theCsvLine = csvline;
            validValues = false;
            variousFPGAsize = false;

            // Fewer than 13 fields leaves the item invalid with all file names null, so callers
            // must check ValidValues before using it.
            if (items.Count() < 13)
                return;

            orderCode = items[0].ToUpper();
            // The order code is upper-cased first, so "psd1..." is accepted too; any other prefix
            // (a header row, for example) leaves the item invalid.
            if (orderCode.StartsWith("PSD1") == false)
                return;

            pacType = items[1].ToUpper();
            papType = items[2].ToUpper();
            bootloader = items[3].Trim();
            mainFWDDR2 = items[4].Trim();
            mainFWSRAM = items[5].Trim();
            fpgaDesign = items[6].Trim();
            fieldbusFW = items[7].Trim();
            closedLoopNiosFW = items[8].Trim();
            // Only the start of the field is tested, so "true", "TRUE " and "Truex" all count as
            // true; an empty or other value gives false.
            allowedCombination = items[9].ToUpper().StartsWith("TRUE");
            variousFPGAsize = items[10].ToUpper().StartsWith("TRUE");
            try
            {
                // Column 10 feeds both variousFPGAsize and rem01; the remark fields start at the
                // same index as the flag.
                rem01 = strMakeValidString(items[10].ToUpper());
                rem02 = strMakeValidString(items[11].ToUpper());
                rem03 = strMakeValidString(items[12].ToUpper());
                // With exactly 13 fields, items[13] throws here and the empty catch swallows it,
                // so rem04 and rem05 stay null while the item still becomes valid.
                rem04 = strMakeValidString(items[13].ToUpper());
                if (items.Count() >= 15)
                    rem05 = strMakeValidString(items[14].ToUpper());
            }
            catch
            {

            }
            validValues = true;
        }

        /// <summary>
        /// This constructor leaves the order code null and the item invalid until SetOrderCode is
        /// called.
        /// </summary>
        public PSD_FWfileItem()
        {
            validValues = false;

            bootloader = "boot.bin";
            mainFWDDR2 = "boot2.bin";
            mainFWSRAM = "iSRAM.bin";
            fpgaDesign = "FPGA_Cfg.rbf";
            fieldbusFW = "fbiFwEsc.bin";
            closedLoopNiosFW = "Clc4Psd.bin";
        }

        private string strMakeValidString(string instr)
        {
            string tstr = instr.Replace('\t', ' ');
            // Tabs are mapped to spaces first so that one Replace removes both; for example "A\tB
            // C" becomes "ABC".
            tstr = tstr.Replace(" ", "");
            return tstr;
        }

        /// <summary>
        /// set the order code in case it was not read from the CSV file
        /// </summary>
        /// <param name="ocode"></param>
        public void SetOrderCode(string ocode)
        {
            orderCode = ocode;
            // The item is marked valid without checking the code, so FieldBus and Feedback can
            // still throw if the code is shorter than 13 characters.
            validValues = true;
        }

        /// <summary>
        /// is the entry valid?
        /// </summary>
        public bool ValidValues
        {
            get { return validValues; }
        }

        /// <summary>
        /// get the order code
        /// </summary>
        public string OrderCode
        {
            get { return orderCode; }
        }

        public string PACType
        {
            get { return pacType; }
        }
        public string PAPType
        {
            get { return papType; }
        }

        public string Bootloader
        {
            get { return bootloader; }
        }
        public string MainFWDDR2
        {
            get { return mainFWDDR2; }
        }
        public string MainFWSRAM
        {
            get { return mainFWSRAM; }
        }
        public string FpgaDesign
        {
            get { return fpgaDesign; }
        }
        public string FieldbusFW
        {
            get { return fieldbusFW; }
        }

        public string ClosedLoopNiosFW
        {
            get { return closedLoopNiosFW; }
        }

        /// <summary>
        /// get the complete CSV line
        /// </summary>
        public string TheCsvLine
        {
            get { return theCsvLine; }
        }
        /// <summary>
        /// 1: EtherCAT, 
        /// 2: Profinet,
        /// 3: EthernetIP,
        /// 4: CANOpen 
        /// </summary>
        public char FieldBus
        {
            // This reads the fixed position 11 of the order code; a null code throws
            // NullReferenceException and a code of 11 characters or fewer throws
            // IndexOutOfRangeException.
            get { return orderCode[11]; }
        }
        /// <summary>
        /// 0: closed loop, 1: SSI/DSL, 2: Field bus type, 3: all fbk mixed
        /// </summary>
        public char Feedback
        {
            // This reads position 12, so the order code needs at least 13 characters.
            get { return orderCode[12]; }
        }

        /// <summary>
        /// flag for "EtherCat bus used?
        /// </summary>
        public bool FBisEtherCat
        {
            get { return FieldBus == '1'; }
        }
        /// <summary>
        /// flag for "CanOpen bus used?
        /// </summary>
        public bool FBisCANopen
        {
            get { return FieldBus == '4'; }
        }
        /// <summary>
        /// flag for "Profinet bus used"
        /// </summary>
        public bool FBisProfinet
        {
            get { return FieldBus == '2'; }
        }
        /// <summary>
        /// flag for "Ethernet Ip bus used"
        /// </summary>
        public bool FBisEthernetIP
        {
            get { return FieldBus == '3'; }
        }

        /// <summary>
        /// flag for "all FBK used"
        /// </summary>
        public bool FeedBackisAllFbk
        {
            // This tests for '2', which the Feedback comment calls "Field bus type", not "all fbk
            // mixed" ('3').
            get { return Feedback == '2'; }
        }
        /// <summary>
        /// flag for "DSL Fbk used"
        /// </summary>
        public bool FeedBackisDSL
        {
            get { return Feedback == '1'; }
        }
    }



    /// <summary>
    /// class that represents a line in the firmware table that maps the firmware name to the version ID-CRC
    /// </summary>
    public class PSD_FWfileNameItem
    {

        /// <summary>
        /// name of the file in the package
        /// </summary>
        private string fileName;
        private string fileName_New;
        
        /// <summary>
        /// CRC32 value in format 0x12345678
        /// </summary>
        string fileCRC;

        /// <summary>
        /// build id from 0.....
        /// </summary>
        uint fileBuild;

        /// <summary>
        /// version as uint in format 0x00xxxxxx: <br />
        /// xxxxxx = major * 0x10000 + minor * 0x100 + rev
        /// </summary>
        uint fileVersion;

        /// <summary>
        /// Version provided in the table in format Vx.xx.xx
        /// </summary>
        string fileVersionStr;

        string fileDesc1;

        private bool itemValid;


        public PSD_FWfileNameItem(string csvline)
        {

            itemValid = false;

            // string.Split never returns null, so of the two checks below only the count check can
            // reject a row.
            string[] items = csvline.Split(';');

            if (items == null)
                return;
            // At least 7 fields are needed because the CRC is taken from index 6; column 1 and
            // column 5 are not read.
            if (items.Count() < 7)
                return;

            fileDesc1 = items[0];

            fileVersionStr = items[2];
            var todo = fileVersionStr.Split('.');
            // A version with fewer than three dot-separated parts is not parsed and fileVersion
            // stays 0, the same as a failed parse; parts beyond the third are ignored.
            if (todo.Count() > 2)
            {
                try
                {
                    // The "Vx.xx.xx" form in the field comment would make the first part start
                    // with 'V', which UInt32.Parse rejects, and the catch then sets the version to
                    // 0.
                    uint v1 = UInt32.Parse(todo[0]);
                    uint v2 = UInt32.Parse(todo[1]);
                    uint v3 = UInt32.Parse(todo[2]);
                    // Each part takes one byte position, for example "1.2.3" gives 0x010203. A
                    // part of 256 or more spills into the next part and is not rejected.
                    fileVersion = v1 * 0x10000 + v2 * 0x100 + v3;
                }
                catch (Exception e)
                {
                    System.Diagnostics.Debug.WriteLine(e.Message);
                    System.Diagnostics.Debug.WriteLine(csvline);
                    fileVersion = 0;
                }
            }
            try
            {
                // A build that is missing or not numeric is logged to the debug output and stored
                // as 0, so 0 cannot be told apart from a real build 0.
                fileBuild = UInt32.Parse(items[3]);
            }
            catch (Exception e2)
            {
                System.Diagnostics.Debug.WriteLine(" filebuild: ");
                System.Diagnostics.Debug.WriteLine(csvline);
                System.Diagnostics.Debug.WriteLine(e2.Message);
                fileBuild = 0;
            }

            fileName = items[4];
            // fileName_New is set only for names starting with "P1" and stays null otherwise.
            if (fileName.StartsWith("P1"))
            {
                fileName_New = items[4];
            }
            fileCRC = items[6];
            // Version and build parse failures do not clear validity; any row with 7 or more
            // fields is marked valid.
            itemValid = true;
        }




        public string FileName
        {
            get { return fileName; }
        }

        public string FileName_New
        {
            get { return fileName_New; }
        }

        public string FileCRC
        {
            get { return fileCRC; }
        }
        public uint FileBuild
        {
            get { return fileBuild; }
        }
        public uint FileVersion
        {
            get { return fileVersion; }
        }
        public string FileVersionStr
        {
            get { return fileVersionStr; }
        }

        public string FileDescription1
        {
            get { return fileDesc1; }
        }

        public bool ValidValues
        {
            get { return itemValid; }
        }


    }
}
