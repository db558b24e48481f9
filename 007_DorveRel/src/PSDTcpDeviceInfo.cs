/*
 * Holds a device endpoint record, a save and load path for scope measurements, a command-line
 * batch-mode controller, a wizard-page contract and two enums. Saving builds semicolon-delimited
 * rows from the scope's shared settings object, and loading sends each file line back into that
 * same object by its leading tag, then refreshes the display. The batch-mode class parses the
 * process command line once, in its constructor. Callers then read its mode flags, step its state
 * counter and record errors, and finish with WrBatchResult, which writes the result log and sets
 * the process exit code.
 */
namespace DorveRel
{

    using System;

   /// <summary>
   /// Mutable record of one device's address, port and identity strings; every constructor clears
   /// the optional strings to empty before setting the address fields.
   /// </summary>
   public class PSDTcpDeviceInfo
    {




        string ip; //  ip address   or dnsname.local  
        /// <summary>
        /// The constructors that take no port set it to 44821; the three-argument constructor
        /// accepts any int without a range check.
        /// </summary>
        int port; // 44821
        string devicetype; // DPH-CoE,AXD-BC

        //these values only maybe filled from a list
        string devicename; // like axd_xyz
        string ordercode;
        string macid;
        string hostname;

        public PSDTcpDeviceInfo()
        {
            this.ResetValues();
            ip = string.Empty;
            port = 44821;
        }

        public PSDTcpDeviceInfo(string _ip)
        {
            this.ResetValues();
            ip = _ip;
            port = 44821;
        }

        public PSDTcpDeviceInfo(string _ip, int _port, string _devicetype)
        {
            // ResetValues has to run before devicetype is assigned, because it sets devicetype to
            // empty and would wipe the passed value if called afterwards.
            this.ResetValues();
            ip = _ip;
            port = _port;
            devicetype = _devicetype;
        }

        /// <summary>
        /// Leaves ip and port alone, so each constructor must set those itself.
        /// </summary>
        private void ResetValues()
        {
            devicetype = String.Empty;
            devicename = String.Empty;
            ordercode = String.Empty;
            macid = String.Empty;
            hostname = String.Empty;
        }

        // getter and setter
        public string DeviceName { get { return devicename; } set { devicename = value; } }
        public string DeviceType { get { return devicetype; } set { devicetype = value; } }
        public string IP { get { return ip; } set { ip = value; } }
        public int Port { get { return port; } set { port = value; } }
        public string OrderCode { get { return ordercode; } set { ordercode = value; } }
        public string MacID { get { return macid; } set { macid = value; } }
        public string HostName { get { return hostname; } set { hostname = value; } }

    }

    /// <summary>
    /// Writes and reads measurement files through the settings object taken from the scope view
    /// when this instance is built; it keeps using those captured references afterwards.
    /// </summary>
    public class PSDScope_Measure
    {
        /// <summary>
        /// Set to ';' at the start of every save and load, so both directions split fields the same
        /// way.
        /// </summary>
        char csvlimiter;
        private PSDScope_TheView scopeView;
        private PSDScope_Settings ss;
        private PSDScope_SettingsView sv;
        private PSDScope_CHxView sc;

        /// <summary>
        /// Used only when saving, where it is passed to the SCOPE row; the one-argument constructor
        /// leaves it empty.
        /// </summary>
        private string userUnit;

        /// <summary>
        /// Format number written into the META row on save.
        /// </summary>
        private int Version = 1;


        public PSDScope_Measure(PSDScope_TheView theScopeView)
        {
            scopeView = theScopeView;
            ss = scopeView.Settings;
            sv = scopeView.TheSettingsView;
            sc = scopeView.TheChannelView;
            userUnit = "";
        }

        public PSDScope_Measure(PSDScope_TheView theScopeView, string uUnit)
        {
            scopeView = theScopeView;
            ss = scopeView.Settings;
            sv = scopeView.TheSettingsView;
            sc = scopeView.TheChannelView;
            userUnit = uUnit;
        }

        public void SaveMeasurement()
        {
            // Read before the modal dialog opens, so it reflects the key state when the save was
            // started rather than when the dialog closes.
            bool Ispressed_shift = PSD_core.KEY_SHIFT_pressed;
            System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog();
            sfd.Title = "Save scope measuring to file";
            sfd.FileName = String.Format("scope{0}.measure", PSD_core.DateTime_GetNowString());
            sfd.Filter = "scope measure files (*.measure)|*.measure|All files (*.*)|*.*";
            // Cancelling returns without creating or writing any file.
            if (!(sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)) return;
            csvlimiter = ';';
            // Rows go out as META, SCOPE, TRIGGER, then CH1 to CH4; the loader matches each line
            // by its leading tag, not by its position.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.AppendLine(ss.CSV_GetMETA(csvlimiter, Version));
            sb.AppendLine(ss.CSV_GetSCOPE(csvlimiter, userUnit));
            sb.AppendLine(ss.CSV_GetTrigger(csvlimiter));
            sb.AppendLine(ss.CH1.CSV_GetExportData(csvlimiter));
            sb.AppendLine(ss.CH2.CSV_GetExportData(csvlimiter));
            sb.AppendLine(ss.CH3.CSV_GetExportData(csvlimiter));
            sb.AppendLine(ss.CH4.CSV_GetExportData(csvlimiter));
            // Replaces any existing file with the same name.
            System.IO.File.WriteAllText(sfd.FileName, sb.ToString());
            // With Shift held at the start, the file just written is opened in the scope viewer.
            if (Ispressed_shift)
            {
                PSD_core.GUI_StartScopeViewer(sfd.FileName);
            }
        }


        public void LoadMeasurement()
        {
            System.Windows.Forms.OpenFileDialog ofd = new System.Windows.Forms.OpenFileDialog();
            ofd.Title = "Load scope measuring from file";
            ofd.Filter = "scope measure files (*.measure)|*.measure|All files (*.*)|*.*";
            ofd.FileName = "";
            if (!(ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK))
            {
                // Cancled do nothing
            }
            else
            {
                // The path is remembered only when loading reports success; a missing file leaves
                // the stored path unchanged.
                if (LoadMeasurement(ofd.FileName))
                {
                    PSD_core.PSD_ServoManager.INI_WrStr("PATH", "LastOpenedScopeMeasure", ofd.FileName);
                }
            }
        }


        /// <summary>
        /// Returns false only when the file does not exist. Read and import exceptions propagate,
        /// and any existing file returns true even if no line matched a known tag.
        /// </summary>
        public bool LoadMeasurement(string filepath)
        {
            if (!System.IO.File.Exists(filepath))
            {
                return false;
            }

            string[] csv = System.IO.File.ReadAllLines(filepath);
            csvlimiter = ';';
            // Lines with no known tag are ignored; a tag that appears twice is imported twice, and
            // the later line is applied last.
            foreach (string line in csv)
            {
                CSV_InterpretLine(line);
            }


            // These refresh steps read the freshly imported values, so they must run after every
            // line is interpreted: mark the used channels, reset zoom to 1, then autoscale and
            // recolour channels 1 to 4, then rebuild the trigger info.
            ss.Set_UsedChannels();
            ss.TheScopeView.ACTION_Zoom(eZoomAction.ResetZoomTo1);
            for (int i = 1; i <= 4; i++)
            {
                ss.TheScopeView.Settings.YDIV_AutoScale_Channel(i);
                ss.TheScopeView.Settings.CH_SetColor(i, ss.CHx(i).LineColor);
            }
            ss.TheScopeView.Settings.Build_TriggerInfo(ss.TheScopeView.Settings.SCOPE_TriggerIsUsed);



            return true;
        }

        /// <summary>
        /// Tags are compared case-sensitively as prefixes and the first match wins, so a line
        /// starting "CH10" would be handled as CH1.
        /// </summary>
        private void CSV_InterpretLine(string line)
        {
            if (line.StartsWith("META"))
            {
                ss.CSV_ImportMETA(csvlimiter, line);
            }
            else if (line.StartsWith("SCOPE"))
            {
                ss.CSV_ImportSCOPE(csvlimiter, line);
            }
            else if (line.StartsWith("TRIGGER"))
            {
                ss.CSV_ImportTrigger(csvlimiter, line);
            }
            else if (line.StartsWith("CH1"))
            {
                ss.CH1.CSV_ImportData(csvlimiter, line);
            }
            else if (line.StartsWith("CH2"))
            {
                ss.CH2.CSV_ImportData(csvlimiter, line);
            }
            else if (line.StartsWith("CH3"))
            {
                ss.CH3.CSV_ImportData(csvlimiter, line);
            }
            else if (line.StartsWith("CH4"))
            {
                ss.CH4.CSV_ImportData(csvlimiter, line);
            }
        }
    }

    /// <summary>
    /// Batch-mode state parsed from the process command line, plus the error and result values
    /// gathered during the run and later written out by WrBatchResult.
    /// </summary>
    public class PSD_SM_BatchMode
    {
        /// <summary>
        /// True only when a command, pa1 and the end marker were all given.
        /// </summary>
        private bool isactive; // AND Flag, not OR

        // Commandline StringValues
        // for e.g. PSD_ServoManager.exe cmd=dlcfg2 .... (cmd=xyz is mendatory for active)
        private string theCmdLine; // default for filling global value
        private string theCmd; // default for filling global value
        private string theTcpIp; // optional for fast dl
        private string thePa1; // axd01;  1st of remote/local data 
        private string thePa2; // axd02;  2nd of remote/local data
        private string thePa3; // axd03;  3rd of remote/local data
        private string thePa4; // axd04;  4th of remote/local data
        private string thePa5; // axd05;  5th of remote/local data
        private string thePa6; // axd06;  6th of remote/local data
        private bool cmdEnd; // for e.g. a end

        // Commandline result values
        private int errno; // never return parameter stuff
        private string errtext; // user error info
        private string errtext2; // user error info 2
        private string errtext3; // user error info 3
        private string PathBatchResultFile; // BatchResult.log
        /// <summary>
        /// Environment.TickCount taken at construction; WrBatchResult subtracts it to log the
        /// elapsed milliseconds.
        /// </summary>
        private int StartTick;

        public string ResultStr1;
        public string ResultStr2;
        public string Info1;
        public string Info2;
        public string Info3;
        public string Info4;
        public string Info5;
        // state counters
        private int theState;
        public bool FailedStatus1;
        private string FailedStatus1_Reason;
        public System.Diagnostics.Stopwatch TheStopWatch { get; set; }
        private PSD_inifile theBatchResult;

        public PSD_Online_Identification Odi;

        public bool IsActive { get { return isactive; } }
        public bool Is_NOT_Active { get { return !isactive; } }


        public string TheCmd { get { return theCmd; } }
        public string TheTcpIp { get { return theTcpIp; } }
        public string ThePa1 { get { return thePa1; } }
        public string ThePa2 { get { return thePa2; } }
        public string ThePa3 { get { return thePa3; } }
        public string ThePa4 { get { return thePa4; } }
        public string ThePa5 { get { return thePa5; } }
        public string ThePa6 { get { return thePa6; } }
        public string ErrText2 { get { return errtext2; } set { errtext2 = value; } }
        public string ErrText3 { get { return errtext3; } set { errtext3 = value; } }
        /// <summary>
        /// Replaces any earlier reason instead of appending; the trailing ';' terminates the single
        /// entry.
        /// </summary>
        public void SetFailedStatus1(string reason)
        {
            this.FailedStatus1 = true;
            this.FailedStatus1_Reason = reason + ";"; // ensure last reason entry
        }

        public PSD_SM_BatchMode()
        {

            //nothing else set --> not active
            isactive = false;
            theState = 0;
            StartTick = Environment.TickCount;
            errno = 0;
            errtext = "";
            errtext2 = "";
            errtext3 = "";

            theCmdLine = Environment.CommandLine;
            // bla.exe key1 val1 key2 val2 key3 val3 ... 
            // bla.exe cmd=idcode  #tcp=ip.or.dns  #par1=value1   #par2=value2  #end
            // so cmd= is mendatory (script stuff for next)
            string[] cmdlineparts = Environment.CommandLine.Split('#');
            for (int i = 0; i < cmdlineparts.Length; i++) cmdlineparts[i] = cmdlineparts[i].Trim();
            // The first part still holds the program path, so it is cut back to its last "cmd=";
            // "tool.exe cmd=DLCFG2" becomes "cmd=DLCFG2". A position of 0 means the part already
            // starts with the key.
            int cmdPos = cmdlineparts[0].ToLower().LastIndexOf("cmd=");
            if (cmdPos > 0) cmdlineparts[0] = cmdlineparts[0].Substring(cmdPos);
            foreach (string line in cmdlineparts)
            {
                // Keys are matched case-insensitively, and a repeated key overwrites the earlier
                // value.
                if (line.ToLower().StartsWith("cmd="))
                {
                    // Only the command is lower-cased, giving "dlcfg2" in the example; the other
                    // values keep their case.
                    theCmd = line.ToLower().Substring(4);
                }
                else if (line.ToLower().StartsWith("tcp="))
                {
                    theTcpIp = line.Substring(4);
                }
                else if (line.ToLower().StartsWith("pa1="))
                {
                    thePa1 = line.Substring(4);
                }
                else if (line.ToLower().StartsWith("pa2="))
                {
                    thePa2 = line.Substring(4);
                }
                else if (line.ToLower().StartsWith("pa3="))
                {
                    thePa3 = line.Substring(4);
                }
                else if (line.ToLower().StartsWith("pa4="))
                {
                    thePa4 = line.Substring(4);
                }
                else if (line.ToLower().StartsWith("pa5="))
                {
                    thePa5 = line.Substring(4);
                }
                else if (line.ToLower().StartsWith("pa6="))
                {
                    thePa6 = line.Substring(4);
                }
                else if (line.ToLower().StartsWith("end"))
                {
                    cmdEnd = true;
                }
            }

            // Non-short-circuit '&' evaluates all three checks; the result equals a plain logical
            // AND.
            isactive = (cmdEnd & !String.IsNullOrEmpty(theCmd) & !String.IsNullOrEmpty(thePa1));
            if (isactive)
            {
                System.Diagnostics.Debug.WriteLine(" * PSD Batchmode is actice: " + theCmd);

                // check / create result file
                PathBatchResultFile = System.IO.Path.Combine(PSD_core.PATH_PSD_ToolData, "BatchResult.log");
                if (System.IO.File.Exists(PathBatchResultFile))
                {
                    System.IO.File.Delete(PathBatchResultFile);
                }
                theBatchResult = new PSD_inifile(PathBatchResultFile);
            }
        }

        // state coutner
        public int StateCounter { get { return theState; } }
        public void NextState() { theState++; }
        public bool IsErrorState { get { return theState >= 999; } }
        /// <summary>
        /// Advances the counter on a match, so repeated polling steps through each state once. With
        /// state 2, StateCounterIs(2) returns true and moves to 3; a second call with 2 returns
        /// false.
        /// </summary>
        public bool StateCounterIs(int isstate)
        {
            if (theState == isstate)
            {
                NextState(); // count inside
                return true;
            }
            else return false;
        }

        /// <summary>
        /// These compare against the lower-cased command, so "cmd=DLCFG" on the command line
        /// matches "dlcfg".
        /// </summary>
        public bool MODE_DL_CFG { get { return theCmd == "dlcfg"; } }
        public bool MODE_DL_CFG2 { get { return theCmd == "dlcfg2"; } }
        public bool MODE_DL_FWP { get { return theCmd == "dlfwp"; } }
        public bool MODE_UL_SF1 { get { return theCmd == "ulsf1"; } }
        public bool MODE_UL_CFG { get { return theCmd == "ulcfg"; } }
        public bool MODE_DL_SAFCFG { get { return theCmd == "dlsafcfg"; } }
        public bool MODE_DL_SAFFWP { get { return theCmd == "dlsaffwp"; } }
        public bool MODE_DL_CFGx { get { return MODE_DL_CFG || MODE_DL_CFG2; } }
        public bool MODE_LOAD_CFGx { get { return theCmd == "loadcfg"; } }

        /// <summary>
        /// Only a positive number counts here.
        /// </summary>
        public bool IsError { get { return errno > 0; } }

        /// <summary>
        /// sets the error number and text
        /// </summary>
        /// <param name="errNo">Number 1..n, default 1</param>
        /// <param name="errText">only 40-50 Char on ServoPack display</param>
        public void SetErrorText(int errNo, string errText)
        {
            // The two-argument form leaves any earlier errtext2 in place.
            errno = errNo;
            errtext = errText;
        }

        /// <summary>
        /// sets the error number and text
        /// </summary>
        /// <param name="errNo">Number 1..n, default 1</param>
        /// <param name="errText">only 40-50 Char on ServoPack display</param>
        /// <param name="errText2">additionally if more space is needed for errortext on ServoPack</param>
        public void SetErrorText(int errNo, string errText, string errText2)
        {
            errno = errNo;
            errtext = errText;
            errtext2 = errText2;
        }

        /// <summary>
        /// Writes all infos to BatchResul.log
        /// should be called after PSD processing
        /// </summary>
        public void WrBatchResult()
        {
            theBatchResult.INI_WrStr("CMD", "cmdid", theCmd);
            theBatchResult.INI_WrStr("cmdline", theCmdLine);
            theBatchResult.INI_WrStr("ipadr", theTcpIp);
            theBatchResult.INI_WrStr("user", Environment.UserName);
            theBatchResult.INI_WrStr("machine", Environment.MachineName);
            theBatchResult.INI_WrStr("datetime", DateTime.Now.ToString());
            theBatchResult.INI_WrStr("PSD-ServoManager", PSD_core.PSD_ServoManager_VersionStr);
            theBatchResult.INI_WrStr("PSM-Path", PSD_core.PATH_BIN);

            // Any non-zero errno is written as FAILED and becomes the process exit code; 0 gives
            // exit code 0 and "OK".
            if (errno == 0)
            {
                theBatchResult.INI_WrStr("result", "OK");
                Environment.ExitCode = 0;
                Console.WriteLine("PSD-Servomanager result OK");
            }
            else
            {
                theBatchResult.INI_WrStr("result", "FAILED");
                Environment.ExitCode = errno;
                Console.WriteLine(String.Format("PSD-Servomanager result error {0} -> {1}", errno, errtext));
                Console.WriteLine("   details, see BatchResult");
            }
            theBatchResult.INI_WrStr("errno", errno.ToString());
            theBatchResult.INI_WrStr("errtxt", errtext);
            theBatchResult.INI_WrStr("errtxt2", errtext2);


            // print time
            int elapsedTicks = Environment.TickCount - StartTick;
            theBatchResult.INI_WrStr("time", elapsedTicks.ToString());
            if (PSD_core.PSD_BatchMode.TheStopWatch != null)
            {
                // Integer division truncates to whole seconds, so 2999 ms is logged as 2.
                long ElapsedSec = TheStopWatch.ElapsedMilliseconds / 1000;
                theBatchResult.INI_WrStr("Stopwatch", ElapsedSec.ToString());
            }
            // print idcode from olc
            if (Odi != null)
            {
                theBatchResult.INI_WrStr("PSD", "ordercode", Odi.PSD_OrderCode);
                theBatchResult.INI_WrStr("serial", Odi.SerialNumber);
                theBatchResult.INI_WrStr("firmware", Odi.FW_VersionSTR);
                theBatchResult.INI_WrStr("build", Odi.FW_Build);
            }

            //
            // special for some batchmodes
            //
            if (MODE_DL_CFG2)
            {
                theBatchResult.INI_WrStr("Motor", "SeNo", ThePa3);
                theBatchResult.INI_WrStr("Production", ThePa4);
                theBatchResult.INI_WrStr("Calibration", ThePa5);
                if (FailedStatus1)
                {
                    theBatchResult.INI_WrStr("WR_NamePlate", "Failed1");
                    theBatchResult.INI_WrStr("Reason 1", FailedStatus1_Reason);

                }
            }
            //
            if (MODE_DL_SAFCFG)
            {
                theBatchResult.INI_WrStr("SAFETY", "Report", ResultStr1);
                theBatchResult.INI_WrStr("SAFETY", "SucTypeNo", Info1);
                theBatchResult.INI_WrStr("SAFETY", "SucPartNo", Info2);
                theBatchResult.INI_WrStr("SAFETY", "SucSerialNo", Info3);
                theBatchResult.INI_WrStr("SAFETY", "SucErrortext", Info4);
                theBatchResult.INI_WrStr("SAFETY", "SucFirmwareVersion", Info5);
            }
            //
            if (MODE_DL_SAFFWP)
            {
                theBatchResult.INI_WrStr("SAFETY", "Report", ResultStr1);
            }
            //
            if (MODE_DL_FWP)
            {
                theBatchResult.INI_WrStr("FWPDL", "LogFile", ResultStr2);
            }
            //
            if (OPTION_NoCmd910)
            {
                theBatchResult.INI_WrStr("OPTION", "NoCmd910", "Please PowerOffOn PSD");
            }
        }

        /// <summary>
        /// True only for an active run whose pa2 equals "nocmd910", ignoring case; a missing pa2
        /// gives false.
        /// </summary>
        public bool OPTION_NoCmd910
        {
            get
            {
                if (!IsActive) return false;
                if (String.IsNullOrEmpty(thePa2)) return false;
                return (thePa2.ToLower() == "nocmd910");
            }

        }


    }
    /// <summary>
    /// all wizpage must implement this interface for main form operation
    /// </summary>
    public interface IPSDCfgwizPage
    {
        PSD_CFG_WizMetaData metaData { get; set; }
        void PSD_GetSettings();
        void PSD_SetSettings();
    }

    // DataTypes for file operations INT= signed, UINT = unsigned, BYTE INT8, DWORD UINT32 and so on.
    /// <summary>
    /// PSD datatypes from ENUM = byte + 1
    /// LANG[eINI::FileName]
    ///   INI_WR_Bool	= 0
    ///   iINI_WR_Byte	= 1
    ///   iINI_WR_Word	= 2
    ///   iINI_WR_DWord	= 3
    ///   iINI_WR_LWord	= 4
    /// </summary>
    public enum PSDDataType : byte
    {
        /// <summary>
        /// Implicit members count up by one from the previous value: BOOL=1, BYTE=2 to LWORD=5,
        /// UINT16=10 to UINT64=12, INT16=18 to INT64=20, O_STRING=26, DOUBLE=34, DATE=50 to DT=52.
        /// Inserting a member inside a block shifts the values after it.
        /// </summary>
        None = 0,
        BOOL,
        BYTE, WORD, DWORD, LWORD,
        UINT8 = 9, UINT16, UINT32, UINT64,
        INT8 = 17, INT16, INT32, INT64,
        V_STRING = 25, O_STRING,
        FLOAT = 33, DOUBLE,
        TIME = 49, DATE, TOD, DT,
        BOOLU8 = 99
    }

    /// <summary>
    /// No explicit values, so members number 0 to 10 in declaration order; reordering them changes
    /// those numbers.
    /// </summary>
    public enum KnownFolder
    {
        Contacts,
        Desktop,
        Documents,
        Downloads,
        Favorites,
        Links,
        Music,
        Pictures,
        SavedGames,
        SavedSearches,
        Videos
    }
}
