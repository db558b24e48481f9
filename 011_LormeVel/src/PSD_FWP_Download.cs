/*
 * Works out which firmware files in a package folder go to the connected device, and under which
 * names. ACTION_RdMetaDataV3 (or the older ACTION_RdMetaData) sets SourceFolder and opens a log
 * there. It parses P1L00000.BIN when the folder follows the new convention, parses Version.txt,
 * then fills the fi_* slots and the download list and picks FWdlMode. Device identity comes from
 * odi1, which must be assigned first, and INI section "FWP" supplies the bootloader flags and a
 * firmware version threshold. Callers pass FWdlMode to MISC_GetTargetFilePath and
 * MISC_GetRenameFileName for each file's names, and ADD_File_to_FPGA_DL_List gathers sibling P1F
 * files. The log stays open until LOG_CloseFile.
 */
#define DEBUG

using DorveRel;
using ValreTro;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace LormeVel
{
    /// <summary>
    /// State from one package read lives on the instance. ACTION_RdMetaDataV3 fills a slot only
    /// while it is still null, and devFPGAFiles2Download only grows. A second package therefore
    /// starts cleanly only on a new instance.
    /// </summary>
    public class PSD_FWP_Download
    {
        /// <summary>
        /// Holds rows of P1L00000.BIN that report ValidValues. The V3 read keeps only rows whose
        /// first seven order-code characters match odi1, then replaces the list with the result of
        /// MISC_FilterFileList_1. The list is null until a new-convention folder has been read.
        /// </summary>
        private List<PSD_FWfileItem> devInfoList;                   // list with information for which device which fwfile should be taken.
        /// <summary>
        /// Filled from the lines after the "#List of file" header of Version.txt. It stays null
        /// when Version.txt is missing, and then every MISC_FindFWFileNameInfo lookup returns null.
        /// </summary>
        private List<PSD_FWfileNameItem> devFilenameList;           // list with info about fw filenames
        /// <summary>
        /// Receives the unrecognised Version.txt lines that follow "#Description". Only lines
        /// containing a ':' get this far, because InterpretVersionTxt drops the others earlier.
        /// </summary>
        private List<string> devFWPdescription;
        /// <summary>
        /// A new list is created on every read. In the V3 path, ADD_File_to_DL_List keeps file
        /// names unique. MISC_GetFile2Download returns the first entry with a given eFwFileId.
        /// </summary>
        private List<PSD_FWfileDLNameItem> devFiles2Download;      // the FW files to be downloaded to PSD.
        /// <summary>
        /// Created on the first file that ADD_File_to_FPGA_DL_List finds on disk, and never emptied
        /// afterwards. It stays null if no variant file exists.
        /// </summary>
        private List<PSD_FWfileDLNameItem> devFPGAFiles2Download;   // the FPGA files to be downloaded to PSD.
        /// <summary>
        /// Used here only for its settings: the INI values under section strFWP that control log
        /// display, bootloader locking or forcing, and the firmware-version threshold.
        /// </summary>
        private PSD_Tcp_Core theTcpCore;
        private const string strFWP = "FWP";
        /// <summary>
        /// Set by the "#Description" header and cleared by the "#List of file" header. While it is
        /// set, InterpretVersionTxt appends unmatched lines to devFWPdescription.
        /// </summary>
        private bool stateIsDecription;
        /// <summary>
        /// Once true, every later Version.txt line is parsed as a file entry instead of a header
        /// line. Both read methods reset it to false first, so a repeated read starts in the header
        /// state.
        /// </summary>
        private bool stateIsListofFilesSection;

        /// <summary>
        /// FWdlMode starts as undefined and no uploaded bootloader info is known. Until a read
        /// method runs, the other lists and slots are null.
        /// </summary>
        public PSD_FWP_Download(PSD_Tcp_Core thetcpcore)
        {
            FWdlMode = eFwDlMode.undefined;
            theTcpCore = thetcpcore;
            this.fi_UploadBootloader = null;
        }

        /// <summary>
        /// The V3 read writes this string as the first log line, with "   BATCHMODE !" appended in
        /// batch mode.
        /// </summary>
        public string FWP_DL_Version = "PSD Firmware Package Download  V3.2";

        /// <summary>
        /// These slots are filled during a read. The new-convention V3 path fills the bootloader,
        /// main, per-fieldbus FB/FPGA/CLN and IO-board slots. The other paths fill fi_FPGA,
        /// fi_FieldBus and fi_ClosedLoopNios instead.
        /// </summary>
        public PSD_FWfileDLNameItem fi_Bootloader;      // new downloadfiles
        public PSD_FWfileDLNameItem fi_Main_DDR2;
        public PSD_FWfileDLNameItem fi_Main_SRAM;
        public PSD_FWfileDLNameItem fi_FPGA;
        public PSD_FWfileDLNameItem fi_FieldBus;
        public PSD_FWfileDLNameItem fi_ClosedLoopNios;
        public PSD_FWfileDLNameItem fi_SafetyFW;
        public PSD_FWfileDLNameItem fi_IoBoardFW;
        public PSD_FWfileDLNameItem fi_IoBoardBoot;
        /// <summary>
        /// Set by BL_GetVersionBuild from the first line starting with "bootloader;". When present,
        /// STATUS_BootloaderUpdateNecessary compares against it instead of odi1's bootloader
        /// version.
        /// </summary>
        public PSD_FWfileNameItem fi_UploadBootloader;  //info about Bootloader in PSD
        // -------------------------------- Fieldbus-Files [CD = Compare/Download] --------------------------------
        public PSD_FWfileDLNameItem fi_FB_EtherCat;     // Firmware file for EtherCat 
        public PSD_FWfileDLNameItem fi_FB_ProfiNet;     // Firmware file for Profinet
        public PSD_FWfileDLNameItem fi_FB_EthernetIP;   // Firmware file for Ethernet IP
        public PSD_FWfileDLNameItem fi_FB_CANopen;      // Firmware file for CANopen
        // FPGA firmware for these field bus variations
        public PSD_FWfileDLNameItem fi_FPGA_EtherCat;   // FPGA firmware file for EtherCat [1st fpga fw]
        public PSD_FWfileDLNameItem fi_FPGA_ProfiNet;   // FPGA firmware file for Profinet [1st fpga fw]
        public PSD_FWfileDLNameItem fi_FPGA_EthernetIP; // FPGA firmware file for Ethernet IP [ 1st fpga fw]
        public PSD_FWfileDLNameItem fi_FPGA_CANopen;    // FPGA firmware file for CANopen [ 1st fpga fw]
        /// <summary>
        /// A "2" slot receives a second FPGA file when a later matching variant row for the same
        /// fieldbus names a different FpgaDesign. A row whose FPGA name repeats is rejected by
        /// ADD_File_to_DL_List, and the slot stays null.
        /// </summary>
        public PSD_FWfileDLNameItem fi_FPGA_EtherCat2;  // FPGA firmware file for EtherCat [2nd fpga fw]
        public PSD_FWfileDLNameItem fi_FPGA_ProfiNet2;  // FPGA firmware file for Profinet [2nd fpga fw]
        public PSD_FWfileDLNameItem fi_FPGA_EthernetIP2;// FPGA firmware file for Ethernet IP [ 2nd fpga fw]
        public PSD_FWfileDLNameItem fi_FPGA_CANopen2;   // FPGA firmware file for CANopen [ 2nd fpga fw]
        // Closed Loop Nios files
        public PSD_FWfileDLNameItem fi_CLN_EtherCat;
        /// <summary>
        /// Each CLN slot takes the ClosedLoopNiosFW of the first matching row for that fieldbus. A
        /// later row with the same file name would be dropped as a duplicate anyway.
        /// </summary>
        public PSD_FWfileDLNameItem fi_CLN_ProfiNet;
        public PSD_FWfileDLNameItem fi_CLN_EthernetIP;
        public PSD_FWfileDLNameItem fi_CLN_CANopen;
        // --------------------------------
        public string PackageName { get; set; }             // PackageName from FW-PackageInfo
        public string PackageRelease { get; set; }          // PackageRelease from FW-PackageInfo
        /// <summary>
        /// FW_Version and FW_Build are only assigned when the release text contains '_'. For
        /// "1.10.19_704" they become "1.10.19" and "704"; otherwise they keep their previous
        /// values.
        /// </summary>
        public string FW_Version { get; set; }              // Firmware version from FW-PackageInfo, extracted from Revision: "0.9.0_1259"
        public string FW_Build { get; set; }                // Firmware build number from FW-PackageInfo, extracted from Revision: "0.9.0_1259"
        public string PackageDateOfCreation { get; set; }   // Date of package creation, FW-PackageInfo
        public string DeviceFamily { get; set; }            // The device family from FW-PackageInfo
        /// <summary>
        /// Opened by the read methods in overwrite mode with the system default encoding. All LOG_*
        /// helpers write through it.
        /// </summary>
        private StreamWriter logFile;
        /// <summary>
        /// Only used as the "File:" line of LOG_AddMetaInfo. The read methods do not set it.
        /// </summary>
        public string FwpFile { get; set; }                 // The full file path to the FPW file 
        /// <summary>
        /// Built as "FWP_LOG_" plus PSD_core's current date-time string plus ".txt", inside the
        /// source folder. This puts the log next to the package files.
        /// </summary>
        public string LogFilePath { get; set; }             // the full filepath to the logfile
        /// <summary>
        /// Base folder for Build_SourceFile. While it is null, Path.Combine throws and
        /// Build_SourceFile returns "", so every FILE_* path is empty and both
        /// STATUS_*FileKonvention checks are false.
        /// </summary>
        public string SourceFolder { get; set; }
        /// <summary>
        /// odi1 must be set before any read, before MISC_FwSupportNewFileConvention, and before the
        /// bootloader checks. Each of these dereferences it without a null test.
        /// </summary>
        public PSD_Online_Identification odi1 { get; set; }
        public PSD_Online_Identification odi2 { get; set; }
        /// <summary>
        /// One of four modes, chosen from two tests: whether the package follows the new
        /// convention, and whether the device firmware supports the new naming
        /// (MISC_FwSupportNewFileConvention). The mode is the key for MISC_GetTargetFilePath and
        /// MISC_GetRenameFileName.
        /// </summary>
        public eFwDlMode FWdlMode { get; set; }             // Mode for the FW-download: different FW file conventions for different FW versions

        /// <summary>
        /// Read-only access to the writer that the read methods open. LOG_AddError and LOG_AddEmpty
        /// go through this property.
        /// </summary>
        public StreamWriter LogFile
        {
            get { return logFile; }
        }

        /// <summary>
        /// Joins SourceFolder with a file name. Any exception, for example a null SourceFolder or
        /// invalid path characters, is written to the debug output and turned into "".
        /// </summary>
        public string Build_SourceFile(string filename)
        {
            try
            {
                return Path.Combine(this.SourceFolder, filename);
            }
            catch (System.Exception ex)
            {
                Debug.WriteLine(ex.Message);
                return "";
            }
        }

        /// <summary>
        /// Writes a fixed header block and then the caller's line. Nothing happens when no log is
        /// open, for example when the StreamWriter could not be created.
        /// </summary>
        public void LOG_AddMetaInfo(string line)
        {
            if (this.logFile != null)
            {
                this.logFile.WriteLine("FWP - Download 2");
                this.logFile.WriteLine("");
                this.logFile.WriteLine("File:     " + this.FwpFile);
                this.logFile.WriteLine("User:     " + System.Environment.UserName);
                this.logFile.WriteLine("Domain:   " + System.Environment.UserDomainName);
                this.logFile.WriteLine("Machine:  " + System.Environment.MachineName);
                this.logFile.WriteLine("Version 2 " + PSD_core.DLL_GUILIB_GetVersion);
                this.logFile.WriteLine(line);
            }
        }
        /// <summary>
        /// Write a line in the logfile
        /// </summary>
        /// <param name="s"></param>
        public void LOG_AddLine(string s, bool emptylinebefore = false)
        {
            if (emptylinebefore) LOG_AddEmpty();
            if (this.logFile != null)
            {
                this.logFile.WriteLine(s);
            }
        }
        /// <summary>
        /// End of Log
        /// </summary>
        public void LOG_CloseFile()
        {
            if(this.logFile != null)
            {
                this.logFile.Close();
                DEBUG_ShowLogFile();
            }
        }

        /// <summary>
        /// Log an error where a file was not found.
        /// </summary>
        /// <param name="filepath"></param>
        public void LOG_AddError_FileNotFound(string filepath)
        {
            LOG_AddError(2, "File not found:", filepath);
            return;
        }

        /// <summary>
        /// Log an error
        /// </summary>
        /// <param name="errno">Error Number</param>
        /// <param name="s1">short description</param>
        /// <param name="s2">optional filepath</param>
        public void LOG_AddError(int errno, string s1, string s2 = "")
        {
            if(this.LogFile != null)
            {
                this.LogFile.WriteLine(string.Format(" ERROR {0}: {1} - {2}", errno, s1, s2));
            }            
        }

        /// <summary>
        /// Writes one blank line through LogFile.
        /// </summary>
        public void LOG_AddEmpty()
        {
            this.LogFile.WriteLine("");
        }

        /// <summary>
        /// Called once per line of device data. Only the first line starting with "bootloader;"
        /// (any case) is used, because later calls return while fi_UploadBootloader is set. A
        /// constructor exception leaves the field null, so a later matching line can still succeed.
        /// </summary>
        public void BL_GetVersionBuild(string s)
        {
            if (this.fi_UploadBootloader != null) return;
            if(s.ToLower().StartsWith("bootloader;"))
            {
                try
                {
                    this.fi_UploadBootloader = new PSD_FWfileNameItem(s);
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// The presence of this name in SourceFolder is what marks a package as following the old
        /// convention.
        /// </summary>
        public string Boot2_Bin 
        { 
            get { return "boot2.bin"; } 
        }

        /// <summary>
        /// Returns true only when the INI flag is set and the viewer start did not throw. Any
        /// exception from Process.Start is swallowed and yields false.
        /// </summary>
        public bool DEBUG_ShowLogFile()
        {
            if (theTcpCore.Settings.PSD_ServoManager.INI_RdBool(strFWP, "ShowLogFile", false) == true)
                {
                try
                {
                    // On Unix the path goes to xdg-open wrapped in quotes, so spaces survive as
                    // one argument. Elsewhere the path is passed to Process.Start as the program
                    // to start.
                    if (Environment.OSVersion.Platform == PlatformID.Unix) System.Diagnostics.Process.Start("xdg-open", "\"" + this.LogFilePath + "\""); else System.Diagnostics.Process.Start(this.LogFilePath);
                    return true;
                }
                catch { }
            }
            return false;
        }

        /// <summary>
        /// True when boot2.bin exists in SourceFolder. Before SourceFolder is set the path is ""
        /// and File.Exists gives false.
        /// </summary>
        public bool STATUS_OldFileKonvention
        {
            get
            {
                string s = Build_SourceFile(this.Boot2_Bin);
                return File.Exists(s);
            }
        }

        /// <summary>
        /// A folder that holds both P1L00000.BIN and boot2.bin counts as old convention, because
        /// this check requires the old marker to be absent.
        /// </summary>
        public bool STATUS_NewFileKonvention
        {
            get
            {
                return File.Exists(FILE_FwVariantList) && !STATUS_OldFileKonvention;
            }
        }

        /// <summary>
        /// INI key NoBootLoaderUpdate in section "FWP", default false. It is read on every access,
        /// so a changed INI takes effect without a new instance.
        /// </summary>
        public bool STATUS_LockBootLoaderUpdate
        {
            get 
            {
                return theTcpCore.Settings.PSD_ServoManager.INI_RdBool(strFWP, "NoBootLoaderUpdate", false);
            }            
        }

        /// <summary>
        /// Force Update Bootloader, ignore version check
        /// </summary>
        public bool STATUS_ForceBootLoaderUpdate
        {
            get
            {
                // INI key ForceBootLoaderUpdate, default false. STATUS_BootloaderUpdateNecessary
                // gives the lock priority over this flag.
                return theTcpCore.Settings.PSD_ServoManager.INI_RdBool(strFWP, "ForceBootLoaderUpdate", false);
            }
        }

        /// <summary>
        /// updateStatus -> Compare Bootloader Info in FWP to Bootloader in PSD Servo...
        /// </summary>
        public bool STATUS_BootloaderUpdateNecessary
        {
            get 
            {
                // Precedence: the lock wins over force, force wins over a missing bootloader file,
                // and only then are versions compared. A forced update therefore returns true even
                // when fi_Bootloader is null.
                if (this.STATUS_LockBootLoaderUpdate)                               // Update Lock 
                {
                    return false;
                }
                else if (this.STATUS_ForceBootLoaderUpdate)                         // Forced
                {
                    return true;
                }
                else if (this.fi_Bootloader == null)                                // Not Existent
                {
                    return false;
                }
                else
                {
                    // An uploaded bootloader record takes the place of the device's reported
                    // bootloader version. The comparison is version first, then build only when
                    // the versions are equal.
                    if (this.fi_UploadBootloader != null)                           // Compare with already uploaded bootloader Version
                    {
                        // Example: package Version 5 Build 10 against uploaded 5/9 gives true.
                        // Against 6/0 it gives false, and against 5/10 it also gives false because
                        // equal builds are not newer.
                        if (this.fi_Bootloader.Version > this.fi_UploadBootloader.FileVersion) return true;
                        if (this.fi_Bootloader.Version == this.fi_UploadBootloader.FileVersion)
                        {
                            if (this.fi_Bootloader.Build > this.fi_UploadBootloader.FileBuild) return true;
                        }
                    }
                    else
                    {
                        // Without uploaded info, the comparison uses odi1.BL_Version and
                        // odi1.BL_Build with the same version-then-build rule.
                        if (this.fi_Bootloader.Version > this.odi1.BL_Version) return true;     // Compare new with existing BL in PSD
                        if (this.fi_Bootloader.Version == this.odi1.BL_Version)
                        {
                            if (this.fi_Bootloader.Build > this.odi1.BL_Build) return true;
                        }                        
                    }
                    return false;
                }
            }
        }

        /// <summary>
        /// Devices with this firmware version cannot update the bootloader!
        /// </summary>
        public bool CHECK_BootloaderUpdateNotPossible
        {
            get
            {
                // True only for one exact firmware version code. Any other value, higher or lower,
                // gives false.
                if (this.odi1.FW_Version == 0x00010301)
                {
                    return true;
                }
                return false;
            }
        }

        // ----------------------------- FW file names
        public string FILE_FwVariantList { get { return this.Build_SourceFile("P1L00000.BIN"); } }        // file to interpret : which fw file is valid for which device 

        /// <summary>
        /// Text file with the package header and the file table that InterpretVersionTxt and
        /// PSD_FWfileNameItem parse.
        /// </summary>
        public string FILE_FwVersionTxt { get { return this.Build_SourceFile("Version.txt"); } }       // file to interpret : info about Firmware file versions

        /// <summary>
        /// The path is built from SourceFolder like the other FILE_* paths, so it is "" while
        /// SourceFolder is null.
        /// </summary>
        public string FILE_FwHardwareCheck { get { return this.Build_SourceFile("P1H00000.bin"); } }       // file for hardware consistency check

        /// <summary>
        /// Add mainfirmware file !
        /// </summary>
        /// <param name="fnew"></param>
        /// <returns></returns>
        private PSD_FWfileDLNameItem ADD_File_to_DL_List(PSD_FWfileDLNameItem fnew)
        {
            // Returns the added item, or null when the name is empty or already listed. Comparison
            // is exact and case-sensitive, so "a.bin" and "A.bin" both get in. Callers assign a
            // slot only on a non-null result.
            if (string.IsNullOrEmpty(fnew.FileName)) return null;
            foreach(PSD_FWfileDLNameItem f in this.devFiles2Download)
            {
                if (f.FileName == fnew.FileName) return null;               // Double File -> do not add
            }
            devFiles2Download.Add(fnew);
            return fnew;
        }

        /// <summary>
        /// read files, find meta-data in the downloadfiles
        /// </summary>
        /// <returns></returns>
        public bool ACTION_RdMetaData(string sourcefolder)
        {
            // The older read. The variant list is not narrowed by order code at parse time.
            // MISC_FindFileList takes the single first matching row, and missing bootloader, main,
            // FPGA or fieldbus entries make the result false. The method keeps going after a
            // failure, so the log records every missing file.
            bool returnvalue = true;
            this.stateIsDecription = false;
            this.stateIsListofFilesSection = false;
            this.devFWPdescription = new List<string>();

            // ----------------------- CREATE LOGFILE --------------------
            try
            {
                // SourceFolder has to be set before the STATUS_*FileKonvention checks below,
                // because they build their paths from it.
                this.SourceFolder = sourcefolder;
                this.LogFilePath = Path.Combine(sourcefolder, string.Format("FWP_LOG_{0}.txt", PSD_core.DateTime_GetNowString()));
                // Creating the writer with append false truncates a log of the same name, which
                // can only exist when the time stamp repeats.
                this.logFile = new StreamWriter(this.LogFilePath, false, System.Text.Encoding.Default);                
            }
            catch(System.Exception ex)
            {
                Debug.WriteLine("ERR LOGFILE:");
                Debug.WriteLine(ex.Message);
                Debug.WriteLine("");
                returnvalue = false;
            }

            // ----------------------- PARSE variantList file ------------------------------
            if (STATUS_NewFileKonvention)
            {
                // Every line becomes a PSD_FWfileItem. Only rows reporting ValidValues are kept,
                // so headers and blank lines drop out if the parser rejects them.
                string[] lines = File.ReadAllLines(FILE_FwVariantList, System.Text.Encoding.Default);
                this.devInfoList = new List<PSD_FWfileItem>();
                PSD_FWfileItem fi;
                foreach(string s in lines)
                {
                    fi = new PSD_FWfileItem(s);
                    if (fi.ValidValues)
                    {
                        this.devInfoList.Add(fi);
                    }
                }
                Debug.WriteLine("items" + this.devInfoList.Count().ToString());
            }

            // ----------------------- PARSE FW package file ------------------------------
            if (File.Exists(FILE_FwVersionTxt))
            {
                // A new list is created only when Version.txt exists. Without the file,
                // devFilenameList keeps its earlier value, which is null on a new instance.
                string[] lines = File.ReadAllLines(FILE_FwVersionTxt, System.Text.Encoding.Default);
                this.devFilenameList = new List<PSD_FWfileNameItem>();
                PSD_FWfileNameItem filelistentry;
                foreach (string s in lines)
                {
                    Debug.WriteLine(s);
                    // Lines are treated as header text until InterpretVersionTxt reports the
                    // "#List of file" line. After that, every line is a candidate file entry.
                    if (stateIsListofFilesSection)
                    {
                        filelistentry = new PSD_FWfileNameItem(s);
                        if (filelistentry.ValidValues)
                        {
                            this.devFilenameList.Add(filelistentry);
                        }
                    }
                    else
                    {
                        this.stateIsListofFilesSection = InterpretVersionTxt(s);
                    }
                }
            }

            // ----------------------- CREATE LIST OF FILES TO DOWNLOAD -------------------
            this.devFiles2Download = new List<PSD_FWfileDLNameItem>();
            // The branch taken here also decides FWdlMode: modes 1 or 2 for the new convention, 3
            // or 4 for the old one.
            if (STATUS_NewFileKonvention)
            {
                // Takes the first variant row whose order code (with the characters 10 to 13
                // check), PAC and PAP types all match odi1.
                PSD_FWfileItem fi = MISC_FindFileList(this.odi1);
                if (fi == null)
                {
                    // Without a matching row the method stops here, before any file is listed and
                    // before FWdlMode is set.
                    return false;
                }
                Debug.WriteLine(fi.OrderCode);
                LOG_AddLine(string.Format("NEW FILE CONVENTION !", fi.FieldbusFW), false);
                if (fi != null)
                {
                    // Each lookup is a case-insensitive prefix match of the name from the variant
                    // row against the Version.txt file table. The item built from it carries the
                    // role as an eFwFileId.
                    PSD_FWfileNameItem fni = MISC_FindFWFileNameInfo(fi.Bootloader);
                    if (fni != null)
                    {
                        this.fi_Bootloader = MISC_CVT2FWfileDLNameItem(eFwFileId.bootloader, fni, false);
                        this.devFiles2Download.Add(this.fi_Bootloader);
                    }
                    else
                    {
                        LOG_AddLine(string.Format("File info not found: {0}", fi.Bootloader), false);
                        returnvalue = false;
                    }

                    fni = MISC_FindFWFileNameInfo(fi.MainFWDDR2);
                    if (fni != null)
                    {
                        this.fi_Main_DDR2 = MISC_CVT2FWfileDLNameItem(eFwFileId.P1Mx0000_bin, fni, false);
                        this.devFiles2Download.Add(this.fi_Main_DDR2);
                    }
                    else
                    {
                        LOG_AddLine(string.Format("File info not found: {0}", fi.MainFWDDR2), false);
                        returnvalue = false;
                    }

                    fni = MISC_FindFWFileNameInfo(fi.MainFWSRAM);
                    if (fni != null)
                    {
                        this.fi_Main_SRAM = MISC_CVT2FWfileDLNameItem(eFwFileId.P1Nx0000_bin, fni, false);
                        this.devFiles2Download.Add(this.fi_Main_SRAM);
                    }
                    else
                    {
                        LOG_AddLine(string.Format("File info not found: {0}", fi.MainFWSRAM), false);
                        returnvalue = false;
                    }

                    fni = MISC_FindFWFileNameInfo(fi.FpgaDesign);
                    if(fni != null)
                    {
                        this.fi_FPGA = MISC_CVT2FWfileDLNameItem(eFwFileId.P1Fx0000_bin, fni, false);
                        this.devFiles2Download.Add(this.fi_FPGA);
                    }
                    else
                    {
                        LOG_AddLine(string.Format("File info not found: {0}", fi.FpgaDesign), false);
                        returnvalue = false;
                    }

                    fni = MISC_FindFWFileNameInfo(fi.FieldbusFW);
                    if (fni != null)
                    {
                        this.fi_FieldBus = MISC_CVT2FWfileDLNameItem(eFwFileId.P1IOx000_bin, fni, false);
                        this.devFiles2Download.Add(this.fi_FieldBus);
                    }
                    else
                    {
                        LOG_AddLine(string.Format("File info not found: {0}", fi.FieldbusFW), false);
                        returnvalue = false;
                    }

                    fni = MISC_FindFWFileNameInfo(fi.ClosedLoopNiosFW);
                    if (fni != null)
                    {
                        this.fi_ClosedLoopNios = MISC_CVT2FWfileDLNameItem(eFwFileId.P1Cx0000_bin, fni, false);
                        this.devFiles2Download.Add(this.fi_ClosedLoopNios);
                    }
                    else
                    {
                        // A missing Closed Loop Nios entry is only logged. It does not make the
                        // result false, unlike the other files.
                        LOG_AddLine("No NIOS file to download !", false);
                    }

                    // A device whose firmware meets the INI threshold gets mode 1 and keeps the
                    // package names. Otherwise mode 2 maps the main files to the old fixed names.
                    if (MISC_FwSupportNewFileConvention())
                    {
                        FWdlMode = eFwDlMode.FWnewFWPnew_1;
                    }
                    else
                    {
                        FWdlMode = eFwDlMode.FWoldFWPnew_2;
                    }
                }
                else
                {
                    LOG_AddLine(string.Format("FileInfo not found", fi.ClosedLoopNiosFW), false);
                    returnvalue = false;
                }
            }
            else
            {
                // Without a variant list, the item is set up from the device order code alone via
                // SetOrderCode, and its file-name properties drive the lookups below.
                PSD_FWfileItem fi = new PSD_FWfileItem();
                fi.SetOrderCode(this.odi1.PSD_OrderCode);

                PSD_FWfileNameItem fni = MISC_FindFWFileNameInfo(fi.Bootloader);
                if (fni != null)
                {
                    this.fi_Bootloader = MISC_CVT2FWfileDLNameItem(eFwFileId.bootloader, fni, false);
                    this.devFiles2Download.Add(this.fi_Bootloader);
                }
                else
                {
                    LOG_AddLine(string.Format("FileInfo not found", fi.Bootloader), false);
                    returnvalue = false;
                }
                
                fni = MISC_FindFWFileNameInfo(fi.MainFWDDR2);
                if (fni != null)
                {
                    this.fi_Main_DDR2 = MISC_CVT2FWfileDLNameItem(eFwFileId.P1Mx0000_bin, fni, false);
                    this.devFiles2Download.Add(this.fi_Main_DDR2);
                }
                else
                {
                    LOG_AddLine(string.Format("FileInfo not found", fi.MainFWDDR2), false);
                    returnvalue = false;
                }

                fni = MISC_FindFWFileNameInfo(fi.MainFWSRAM);
                if (fni != null)
                {
                    this.fi_Main_SRAM = MISC_CVT2FWfileDLNameItem(eFwFileId.P1Nx0000_bin, fni, false);
                    this.devFiles2Download.Add(this.fi_Main_SRAM);
                }
                else
                {
                    LOG_AddLine(string.Format("FileInfo not found: {0}", fi.MainFWSRAM), false);
                    returnvalue = false;
                }

                fni = MISC_FindFWFileNameInfo(fi.FpgaDesign);
                if(fni != null)
                {
                    this.fi_FPGA = MISC_CVT2FWfileDLNameItem(eFwFileId.P1Fx0000_bin, fni, false);
                    this.devFiles2Download.Add(this.fi_FPGA);
                }
                else
                {
                    LOG_AddLine(string.Format("FileInfo not found: {0}", fi.FpgaDesign), false);
                    returnvalue = false;
                }

                fni = MISC_FindFWFileNameInfo(fi.FieldbusFW);
                if (fni != null)
                {
                    this.fi_FieldBus = MISC_CVT2FWfileDLNameItem(eFwFileId.P1IOx000_bin, fni, false);
                    this.devFiles2Download.Add(this.fi_FieldBus);
                }
                else
                {
                    LOG_AddLine(string.Format("FileInfo not found: {0}", fi.FieldbusFW), false);
                    returnvalue = false;
                }

                fni = MISC_FindFWFileNameInfo(fi.ClosedLoopNiosFW);
                if (fni != null)
                {
                    this.fi_ClosedLoopNios = MISC_CVT2FWfileDLNameItem(eFwFileId.P1Cx0000_bin, fni, false);
                    this.devFiles2Download.Add(this.fi_ClosedLoopNios);
                }
                else
                {
                    // As in the new-convention branch, a missing NIOS file does not change the
                    // result.
                    LOG_AddLine(string.Format("FileInfo not found: {0}", fi.ClosedLoopNiosFW), false);

                }

                // Old-convention packages get mode 3 or 4. Both map every file to a fixed target
                // name in MISC_GetTargetFilePath.
                if (MISC_FwSupportNewFileConvention())
                {
                    FWdlMode = eFwDlMode.FWnewFWPold_3;
                }
                else
                {
                    FWdlMode = eFwDlMode.FWoldFWPold_4;
                }
            }
            return returnvalue;
        }

        /// <summary>
        /// Read FW-Meta data and check, what files are to be downloaded !
        /// </summary>
        /// <param name="sourcefolder"></param>
        /// <returns></returns>
        public bool ACTION_RdMetaDataV3(string sourcefolder)
        {
            // The current read. It differs from ACTION_RdMetaData in writing a full log header and
            // pre-filtering variant rows by order code. It can also accept several matching rows
            // and fill one slot set per fieldbus, plus a second FPGA slot each.
            bool returnvalue = true;
            this.stateIsDecription = false;
            this.stateIsListofFilesSection = false;
            this.devFWPdescription = new List<string>();
            // ----------------------- CREATE LOGFILE --------------------
            try
            {
                this.SourceFolder = sourcefolder;
                this.LogFilePath = Path.Combine(sourcefolder, string.Format("FWP_LOG_{0}.txt", PSD_core.DateTime_GetNowString()));
                this.logFile = new StreamWriter(this.LogFilePath, false, System.Text.Encoding.Default);

                // In batch mode the log path is handed to the batch result so the caller can
                // locate the log.
                if (PSD_core.PSD_BatchMode.IsActive)
                {
                    LOG_AddLine(FWP_DL_Version + "   BATCHMODE !", false);                    
                    PSD_core.PSD_BatchMode.ResultStr2 = LogFilePath;
                }
                else
                {
                    LOG_AddLine(FWP_DL_Version, false);
                }
                // Logs user, domain, machine and OS, so a log file identifies where the download
                // ran.
                LOG_AddLine(string.Format("User: {0}  Domain: {1}  Machine: {2}  OS: {3}",
                    System.Environment.UserName, System.Environment.UserDomainName, System.Environment.MachineName, OSInfo.CompleteVersionString), false);
                LOG_AddLine(string.Format("PSD ServoManager: {0} ", PSD_core.PSD_ServoManager_VersionStr), false);
                LOG_AddEmpty();
            }
            catch (System.Exception ex)
            {
                // A log failure is reported to the user and makes the result false, but the read
                // continues. LOG_AddLine checks for a null writer.
                PSD_core.GUI_ShowError("Couldn't not Create logfile", ex.Message, 5000);
                returnvalue = false;
            }

            // ----------------------- PARSE variantList file ------------------------------
            if (STATUS_NewFileKonvention)
            {
                string[] lines = File.ReadAllLines(FILE_FwVariantList, System.Text.Encoding.Default);
                this.devInfoList = new List<PSD_FWfileItem>();
                PSD_FWfileItem fi;
                foreach (string s in lines)
                {
                    fi = new PSD_FWfileItem(s);
                    // The pre-filter uses only the first seven order-code characters (withBxx
                    // false). The finer order-code, PAC and PAP matching happens later in
                    // MISC_FilterFileList_1.
                    if (fi.ValidValues)
                    {
                        // Only compare LAYER A FW variant list
                        if (ChK_OrderCode(fi.OrderCode, this.odi1.PSD_OrderCode, false))
                        {
                            this.devInfoList.Add(fi);
                        }
                    }
                }
                // The count logged here is taken after the seven-character pre-filter, not over
                // all lines in the file.
                LOG_AddLine(String.Format(" * RD {0} [{1} items]", FILE_FwVariantList, this.DevInfoList.Count), false);
            }
            
            // ----------------------- PARSE FW package file ------------------------------
            if (File.Exists(FILE_FwVersionTxt))
            {
                string[] lines = File.ReadAllLines(FILE_FwVersionTxt, System.Text.Encoding.Default);
                this.devFilenameList = new List<PSD_FWfileNameItem>();
                PSD_FWfileNameItem filelistentry;
                foreach (string s in lines)
                {
                    Debug.WriteLine(s);
                    if (stateIsListofFilesSection)
                    {
                        filelistentry = new PSD_FWfileNameItem(s);
                        if (filelistentry.ValidValues)
                        {
                            this.devFilenameList.Add(filelistentry);
                        }
                    }
                    else
                    {
                        this.stateIsListofFilesSection = InterpretVersionTxt(s);
                    }
                }
                // Logs how many file-table entries Version.txt provided.
                LOG_AddLine(String.Format(" * RD {0} [{1} items]", FILE_FwVersionTxt, this.devFilenameList.Count), false);
            }

            // ----------------------- CREATE LIST OF FILES TO DOWNLOAD -------------------
            this.devFiles2Download = new List<PSD_FWfileDLNameItem>();
            if (STATUS_NewFileKonvention)
            {
                // Replaces the pre-filtered list with the rows matching one of odi1's order-code
                // options. For each option, rows are sorted by ascending PAC_Rxxx and kept only if
                // not below the device's revision.
                devInfoList = this.MISC_FilterFileList_1(devInfoList, this.odi1);

                // An empty filter result ends the read with false. The error is logged before
                // returning.
                if (this.devInfoList.Count < 1)
                {
                    LOG_AddError(1, "After filter infoList has no items !");
                    return false;
                }
                // Rows are visited in filtered order. Each still-null slot takes the first row
                // that yields an acceptable file, so earlier options and lower PAC_Rxxx values
                // win.
                foreach (PSD_FWfileItem fi in this.devInfoList)
                {
                    PSD_FWfileDLNameItem f;
                    PSD_FWfileNameItem fni;                    

                    // The bootloader and main files are shared by all rows. After the first
                    // accepted file their slots are set and later rows skip them.
                    if(this.fi_Bootloader == null)
                    {
                        fni = MISC_FindFWFileNameInfo(fi.Bootloader);
                        f = MISC_CVT2FWfileDLNameItem(eFwFileId.bootloader, fni, false);
                        if (this.ADD_File_to_DL_List(f) != null) { this.fi_Bootloader = f; }
                    }
                    if (this.fi_Main_DDR2 == null)
                    {
                        fni = MISC_FindFWFileNameInfo(fi.MainFWDDR2);
                        f = MISC_CVT2FWfileDLNameItem(eFwFileId.P1Mx0000_bin, fni, false);
                        if (this.ADD_File_to_DL_List(f) != null) { this.fi_Main_DDR2 = f; }
                    } 
                    
                    if(this.fi_Main_SRAM == null)
                    {
                        fni = MISC_FindFWFileNameInfo(fi.MainFWSRAM);
                        f = MISC_CVT2FWfileDLNameItem(eFwFileId.P1Nx0000_bin, fni, false);
                        if (this.ADD_File_to_DL_List(f) != null) { this.fi_Main_SRAM = f; }
                    }

                    // A row can flag several fieldbuses. Each flagged bus gets its own fieldbus
                    // firmware, FPGA and CLN slots from that row.
                    if(fi.FBisEtherCat)
                    {                        
                        if(this.fi_FB_EtherCat == null)
                        {
                            fni = MISC_FindFWFileNameInfo(fi.FieldbusFW);
                            f = MISC_CVT2FWfileDLNameItem(eFwFileId.P1IOx000_bin, fni, false);
                            if (this.ADD_File_to_DL_List(f) != null) { this.fi_FB_EtherCat = f; }
                        }                        
                        // The first FPGA file for a fieldbus fills the main slot. The next row for
                        // that bus tries the "2" slot, and ADD_File_to_DL_List accepts it only if
                        // its name differs from every listed file.
                        if(this.fi_FPGA_EtherCat == null)
                        {
                            fni = MISC_FindFWFileNameInfo(fi.FpgaDesign);
                            f = MISC_CVT2FWfileDLNameItem(eFwFileId.P1Fx0000_bin, fni, this.SupportsVariousFPGAsize );
                            if (this.ADD_File_to_DL_List(f) != null) { this.fi_FPGA_EtherCat = f; }
                        }
                        else
                        {
                            if(this.fi_FPGA_EtherCat2 == null)
                            {
                                fni = MISC_FindFWFileNameInfo(fi.FpgaDesign);
                                f = MISC_CVT2FWfileDLNameItem(eFwFileId.P1Fx0000_bin, fni, this.SupportsVariousFPGAsize);
                                if (this.ADD_File_to_DL_List(f) != null) { this.fi_FPGA_EtherCat2 = f; }
                            }
                        }
                        if(this.fi_CLN_EtherCat == null)
                        {
                            fni = MISC_FindFWFileNameInfo(fi.ClosedLoopNiosFW);
                            f = MISC_CVT2FWfileDLNameItem(eFwFileId.P1Cx0000_bin, fni, this.SupportsVariousFPGAsize);
                            if (this.ADD_File_to_DL_List(f) != null) { this.fi_CLN_EtherCat = f; }
                        }
                    }

                    if(fi.FBisProfinet)
                    {
                        if(this.fi_FB_ProfiNet == null)
                        {
                            fni = MISC_FindFWFileNameInfo(fi.FieldbusFW);
                            f = MISC_CVT2FWfileDLNameItem(eFwFileId.P1IOx000_bin, fni, this.SupportsVariousFPGAsize);
                            if (this.ADD_File_to_DL_List(f) != null) { this.fi_FB_ProfiNet = f; }
                        }
                        if(this.fi_FPGA_ProfiNet == null)
                        {
                            fni = MISC_FindFWFileNameInfo(fi.FpgaDesign);
                            f = MISC_CVT2FWfileDLNameItem(eFwFileId.P1Fx0000_bin, fni, this.SupportsVariousFPGAsize);
                            if (this.ADD_File_to_DL_List(f) != null) { this.fi_FPGA_ProfiNet = f; }
                        }
                        else
                        {
                            if(this.fi_FPGA_ProfiNet2 == null)
                            {
                                fni = MISC_FindFWFileNameInfo(fi.FpgaDesign);
                                f = MISC_CVT2FWfileDLNameItem(eFwFileId.P1Fx0000_bin, fni, this.SupportsVariousFPGAsize);
                                if (this.ADD_File_to_DL_List(f) != null) { this.fi_FPGA_ProfiNet2 = f; }
                            }
                        }
                        if(this.fi_CLN_ProfiNet == null)
                        {
                            fni = MISC_FindFWFileNameInfo(fi.ClosedLoopNiosFW);
                            f = MISC_CVT2FWfileDLNameItem(eFwFileId.P1Cx0000_bin, fni, this.SupportsVariousFPGAsize);
                            if (this.ADD_File_to_DL_List(f) != null) { this.fi_CLN_ProfiNet = f; }
                        }
                    }

                    if(fi.FBisEthernetIP)
                    {
                        if(this.fi_FB_EthernetIP == null)
                        {
                            fni = MISC_FindFWFileNameInfo(fi.FieldbusFW);
                            f = MISC_CVT2FWfileDLNameItem(eFwFileId.P1IOx000_bin, fni, this.SupportsVariousFPGAsize);
                            if (this.ADD_File_to_DL_List(f) != null) { this.fi_FB_EthernetIP = f; }
                        }
                        if(this.fi_FPGA_EthernetIP == null)
                        {
                            fni = MISC_FindFWFileNameInfo(fi.FpgaDesign);
                            f = MISC_CVT2FWfileDLNameItem(eFwFileId.P1Fx0000_bin, fni, this.SupportsVariousFPGAsize);
                            if (this.ADD_File_to_DL_List(f) != null) { this.fi_FPGA_EthernetIP = f; }
                        }
                        else
                        {
                            if (this.fi_FPGA_EthernetIP2 == null)
                            {
                                fni = MISC_FindFWFileNameInfo(fi.FpgaDesign);
                                f = MISC_CVT2FWfileDLNameItem(eFwFileId.P1Fx0000_bin, fni, this.SupportsVariousFPGAsize);
                                if (this.ADD_File_to_DL_List(f) != null) { this.fi_FPGA_EthernetIP2 = f; }
                            }
                        }
                        if(this.fi_CLN_EthernetIP == null)
                        {
                            fni = MISC_FindFWFileNameInfo(fi.ClosedLoopNiosFW);
                            f = MISC_CVT2FWfileDLNameItem(eFwFileId.P1Cx0000_bin, fni, this.SupportsVariousFPGAsize);
                            if (this.ADD_File_to_DL_List(f) != null) { this.fi_CLN_EthernetIP = f; }
                        }
                    }

                    if(fi.FBisCANopen)
                    {
                        if(this.fi_FB_CANopen == null)
                        {
                            fni = MISC_FindFWFileNameInfo(fi.FieldbusFW);
                            f = MISC_CVT2FWfileDLNameItem(eFwFileId.P1IOx000_bin, fni, this.SupportsVariousFPGAsize);
                            if (this.ADD_File_to_DL_List(f) != null) { this.fi_FB_CANopen = f; }
                        }
                        if(this.fi_FPGA_CANopen == null)
                        {
                            fni = MISC_FindFWFileNameInfo(fi.FpgaDesign);
                            f = MISC_CVT2FWfileDLNameItem(eFwFileId.P1Fx0000_bin, fni, this.SupportsVariousFPGAsize);
                            if (this.ADD_File_to_DL_List(f) != null) { this.fi_FPGA_CANopen = f; }
                        }
                        else
                        {
                            if (this.fi_FPGA_CANopen2 == null)
                            {
                                fni = MISC_FindFWFileNameInfo(fi.FpgaDesign);
                                f = MISC_CVT2FWfileDLNameItem(eFwFileId.P1Fx0000_bin, fni, this.SupportsVariousFPGAsize);
                                if (this.ADD_File_to_DL_List(f) != null) { this.fi_FPGA_CANopen2 = f; }
                            }
                        }
                        if(this.fi_CLN_CANopen == null)
                        {
                            fni = MISC_FindFWFileNameInfo(fi.ClosedLoopNiosFW);
                            f = MISC_CVT2FWfileDLNameItem(eFwFileId.P1Cx0000_bin, fni, this.SupportsVariousFPGAsize);
                            if (this.ADD_File_to_DL_List(f) != null) { this.fi_CLN_CANopen = f; }
                        }
                    }

                    // The IO board file name is fixed. After the first iteration the name is
                    // already listed, so ADD_File_to_DL_List returns null and fi_IoBoardFW keeps
                    // its first value.
                    if (this.odi1.PSD_HasIOBoard)
                    {
                        fni = MISC_FindFWFileNameInfo("P1O11000.bin");
                        f = MISC_CVT2FWfileDLNameItem(eFwFileId.P1O11000_bin, fni, false);
                        if (this.ADD_File_to_DL_List(f) != null) { this.fi_IoBoardFW = f; }
                    }
                }
                // ------------------------------
                if (MISC_FwSupportNewFileConvention())
                {
                    FWdlMode = eFwDlMode.FWnewFWPnew_1;
                    
                }
                else
                {
                    FWdlMode = eFwDlMode.FWoldFWPnew_2;
                    
                }
                // Logs the final list size and the chosen mode for the new convention.
                this.LOG_AddLine(String.Format(" * FW files added to download list: {0} {1} // New File Convention]", this.devFiles2Download.Count, FWdlMode));
            }
            else
            {
                // The old-convention part matches ACTION_RdMetaData, except that a missing file is
                // logged as ERROR 2 with its name.
                PSD_FWfileItem fi = new PSD_FWfileItem();
                fi.SetOrderCode(this.odi1.PSD_OrderCode);

                PSD_FWfileNameItem fni = MISC_FindFWFileNameInfo(fi.Bootloader);
                if (fni != null)
                {
                    this.fi_Bootloader = MISC_CVT2FWfileDLNameItem(eFwFileId.bootloader, fni, false);
                    this.devFiles2Download.Add(this.fi_Bootloader);
                }
                else
                {
                    LOG_AddError_FileNotFound(fi.Bootloader);
                    returnvalue = false;
                }

                fni = MISC_FindFWFileNameInfo(fi.MainFWDDR2);
                if (fni != null)
                {
                    this.fi_Main_DDR2 = MISC_CVT2FWfileDLNameItem(eFwFileId.P1Mx0000_bin, fni, false);
                    this.devFiles2Download.Add(this.fi_Main_DDR2);
                }
                else
                {
                    LOG_AddError_FileNotFound(fi.MainFWDDR2);
                    returnvalue = false;
                }

                fni = MISC_FindFWFileNameInfo(fi.MainFWSRAM);
                if (fni != null)
                {
                    this.fi_Main_SRAM = MISC_CVT2FWfileDLNameItem(eFwFileId.P1Nx0000_bin, fni, false);
                    this.devFiles2Download.Add(this.fi_Main_SRAM);
                }
                else
                {
                    LOG_AddError_FileNotFound(fi.MainFWSRAM);
                    returnvalue = false;
                }

                fni = MISC_FindFWFileNameInfo(fi.FpgaDesign);
                if (fni != null)
                {
                    this.fi_FPGA = MISC_CVT2FWfileDLNameItem(eFwFileId.P1Fx0000_bin, fni, false);
                    this.devFiles2Download.Add(this.fi_FPGA);
                }
                else
                {
                    LOG_AddError_FileNotFound(fi.FpgaDesign);
                    returnvalue = false;
                }
                    
                fni = MISC_FindFWFileNameInfo(fi.FieldbusFW);
                if (fni != null)
                {
                    this.fi_FieldBus = MISC_CVT2FWfileDLNameItem(eFwFileId.P1IOx000_bin, fni, false);
                    this.devFiles2Download.Add(this.fi_FieldBus);
                }
                else
                {
                    LOG_AddError_FileNotFound(fi.FieldbusFW);
                    returnvalue = false;
                }

                fni = MISC_FindFWFileNameInfo(fi.ClosedLoopNiosFW);
                if (fni != null)
                {
                    this.fi_ClosedLoopNios = MISC_CVT2FWfileDLNameItem(eFwFileId.P1Cx0000_bin, fni, false);
                    this.devFiles2Download.Add(this.fi_ClosedLoopNios);
                }
                else
                {
                    // As elsewhere, a missing Closed Loop Nios file does not turn the result
                    // false.
                    LOG_AddError_FileNotFound(fi.ClosedLoopNiosFW);
                }

                if (MISC_FwSupportNewFileConvention())
                {
                    FWdlMode = eFwDlMode.FWnewFWPold_3;
                    
                }
                else
                {
                    FWdlMode = eFwDlMode.FWoldFWPold_4;
                    
                }
                // Logs the final list size and the chosen mode for the old convention.
                this.LOG_AddLine(String.Format(" * FW files added to download list: {0} {1} // Old File Convention]", this.devFiles2Download.Count, FWdlMode));
            }

            // True only if the log could be created and every required file was found. A missing
            // NIOS file is not counted.
            return returnvalue;
        }

        /// <summary>
        /// Returns i2, or null if it has the same file name as i1.
        /// </summary>
        /// <param name="i1"></param>
        /// <param name="i2"></param>
        /// <returns></returns>
        private PSD_FWfileDLNameItem ACTION_CheckDoubleFileName(PSD_FWfileDLNameItem i1, PSD_FWfileDLNameItem i2)
        {
            // A null first item cannot clash, so the second is kept. A null second stays null.
            // Only two items with identical (case-sensitive) names make the second one null.
            if (i1 == null) return i2;
            if (i2 == null) return i2;
            if (i1.FileName != i2.FileName) return i2;
            return null;
        }

        /// <summary>
        /// Check, if field bus files are same (EtherCat, profinet, Ethernet IP) and omit second download of files !
        /// Some files are to be downloaded only once.
        /// </summary>
        private void ACTION_CheckDoubleFileNames()
        {
            // Each pair compares a later variant with an earlier one, in the order EtherCat,
            // ProfiNet, EthernetIP. Example: when all three CLN names are equal, ProfiNet and
            // EthernetIP become null and only the EtherCat slot remains. The download list itself
            // is not changed.
            this.fi_CLN_EthernetIP = this.ACTION_CheckDoubleFileName(this.fi_CLN_EtherCat, this.fi_CLN_EthernetIP);
            this.fi_CLN_ProfiNet = this.ACTION_CheckDoubleFileName(this.fi_CLN_EtherCat, this.fi_CLN_ProfiNet);
            this.fi_CLN_EthernetIP = this.ACTION_CheckDoubleFileName(this.fi_CLN_ProfiNet, this.fi_CLN_EthernetIP);

            this.fi_FB_EthernetIP = this.ACTION_CheckDoubleFileName(this.fi_FB_EtherCat, this.fi_FB_EthernetIP);
            this.fi_FB_ProfiNet = this.ACTION_CheckDoubleFileName(this.fi_FB_EtherCat, this.fi_FB_ProfiNet);
            this.fi_FB_EthernetIP = this.ACTION_CheckDoubleFileName(this.fi_FB_ProfiNet, this.fi_FB_EthernetIP);

            this.fi_FPGA_EthernetIP = this.ACTION_CheckDoubleFileName(this.fi_FPGA_EtherCat, this.fi_FPGA_EthernetIP);
            this.fi_FPGA_ProfiNet = this.ACTION_CheckDoubleFileName(this.fi_FPGA_EtherCat, this.fi_FPGA_ProfiNet);
            this.fi_FPGA_EthernetIP = this.ACTION_CheckDoubleFileName(this.fi_FPGA_ProfiNet, this.fi_FPGA_EthernetIP);

            return;            
        }

        /// <summary>
        /// Exact, case-sensitive name comparison of two download items.
        /// </summary>
        private bool fi_isSameFileName(PSD_FWfileDLNameItem n1, PSD_FWfileDLNameItem n2)
        {
            return (n1.FileName == n2.FileName);
        }

        /// <summary>
        /// True when strA starts with strB, ignoring case. With a length limit of strB's length,
        /// string.Compare reports a difference when strA is shorter. Example: ("#List of files",
        /// "#List of file") is true; ("#List", "#List of file") is false.
        /// </summary>
        private bool StrIsThis(string strA, string strB)
        {
            string a = strA.ToLower();
            string b = strB.ToLower();
            int l2 = strB.Length;
            bool same = (string.Compare(a, 0, b, 0, b.Length, StringComparison.OrdinalIgnoreCase) == 0);
            return same;

        }

        /// <summary>
        /// Returns true only on the "#List of file" header line; the caller then treats every later
        /// line as a file entry. Other lines without ':' are ignored, so description text without a colon
        /// is not collected. Values keep everything after the first ':' only, because later colons
        /// split off further fields.
        /// </summary>
        private bool InterpretVersionTxt(string csv)
        {
            /* GRAMMAR
             *  #Package Name:XXXXXX
             *  #Device Family:PSD
             *  #Release:1.10.19_704
             *  #Date of creation:2010-11-20
             *  #Description
             *  New features:
             *  2000 or invalid speed command values are now rejected.
             *  The device has to be re-enabled to accept new velocity commands.
             *  #List of files
             *  ID #File;Version;Release date;CRC32;CRC16;Symbol
             *  0;FPGA_Cfg.ttf;1.0/24;YYYY-MM-DD;0x96CFF553;0x5F72;C4CE115I
             *  1;FPGA_Cfg.ttf;1.0/25;YYYY-MM-DD;0x96CFF553;0x5F72;C3CE115I
             *  ...  
             */
            string[] fields = csv.Split(new char[] { ':' });
            // A line without ':' is ignored unless it starts with one of the two section headers.
            // This lets "#Description" and "#List of files" through although they carry no value.
            if (fields.Count() < 2 && !StrIsThis(fields[0], "#Description") && !StrIsThis(fields[0], "#List of file"))
            {
                Debug.WriteLine("No items found");
                Debug.WriteLine(csv);
                return false;
            }
            else
            if (StrIsThis(fields[0], "#Package Name"))
            {
                // Only the text between the first and second ':' is stored. The checks are prefix
                // matches tried in this order, so the first header that fits wins.
                this.PackageName = fields[1];
                return false;
            }
            else
            if (StrIsThis(fields[0], "#Release"))
            {
                this.PackageRelease = fields[1];
                // Example: "1.10.19_704" splits into "1.10.19" and "704". Only the first two parts
                // are used if more underscores follow.
                string[] rels = this.PackageRelease.Split(new char[] { '_' });
                if (rels.Length > 1)
                {
                    this.FW_Version = rels[0];
                    this.FW_Build = rels[1];
                }
                return false;
            }
            else
            if (StrIsThis(fields[0], "#Device Family"))
            {
                this.DeviceFamily = fields[1];
                return false;
            }
            else
            if (StrIsThis(fields[0], "#Date of creation"))
            {
                this.PackageDateOfCreation = fields[1];
                return false;
            }
            else
            if (StrIsThis(fields[0], "Date of creation"))
            {
                // Also accepts the creation date line written without the leading '#'.
                this.PackageDateOfCreation = fields[1];
                return false;
            }
            else
            if (StrIsThis(fields[0], "#Description"))
            {
                this.stateIsDecription = true;
                return false;
            }
            else
            if (StrIsThis(fields[0], "#List of file"))
            {
                this.stateIsDecription = false;
                return true;
            }
            else
            {
                // Any other line with a ':' is description text while inside the #Description
                // section. Outside it, the line is dropped.
                if (this.stateIsDecription) 
                {
                    this.devFWPdescription.Add(csv);                
                }
                return false;
            }          
        }

        /// <summary>
        /// Find a given orderCode in the iList.
        /// </summary>
        private PSD_FWfileItem MISC_FindFileList(PSD_Online_Identification odi)
        {
            // Returns the first row in file order matching the device. Order code uses the
            // characters 10 to 13 check, and PAC and PAP types are compared in full with '*'
            // wildcards from the row. Returns null when nothing fits.
            foreach (PSD_FWfileItem fi in this.devInfoList)
            {                
                if (ChK_OrderCode(fi.OrderCode, odi.PSD_OrderCode, true))
                {                    
                    if (ChK_String(fi.PACType, odi.PACdata.IdCode) == true)
                    {                        
                        if (ChK_String(fi.PAPType, odi.PAPdata.IdCode) == true)
                        {                            
                            return fi;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// filter the filelist to find the right file...
        /// </summary>
        /// <param name="theList"></param>
        /// <param name="odi"></param>
        /// <returns></returns>
        private List<PSD_FWfileItem> MISC_FilterFileList_1(List<PSD_FWfileItem> theList, PSD_Online_Identification odi)
        {
            // Builds a list of order-code options for odi1. For each option, it collects rows
            // matching order code, the first 12 characters of PAC type and of PAP type, then sorts
            // them by PAC revision and keeps those not below the device's PAC revision. Results of
            // all options are appended in option order.
            List<PSD_FWfileItem> orderList = new List<PSD_FWfileItem>();
            List<PSD_FWfileItem> filterList = new List<PSD_FWfileItem>();
            List<PSD_FWfileItem> outList = new List<PSD_FWfileItem>();
            // The device's own revision value. If its PAC code ends in a wildcard, this is
            // 0xFFFFFFFF, and only rows whose revision is also 0xFFFFFFFF pass the filter.
            uint rxxx = PSD_FWP_Download.EXT_Rxxx(odi.PACdata.IdCode);
            Debug.WriteLine("");
            Debug.WriteLine("");

            string filterOrderCode, listOrderCode, pacitem, pacentry, papitem, papentry;
            List<string> orderCodeOptions = new List<string>();
            // create orderCode-OPTION list for 1MWx or 2MWx 
            if (!odi.FB_IsMultiFieldBusDevice)
            {
                orderCodeOptions.Add(odi.PSD_OrderCode);
            }
            else
            {
                // create special 2x "-R***" OrderCodes for multifieldbus devices                    
                string orderCodestr = odi.PSD_OrderCode.Substring(0, 11) + "1" + odi.PSD_OrderCode.Substring(12);
                // A multi-fieldbus device is searched under three codes with character 11 set to
                // 1, 2 and 3. Example: "XXXXXXXXXXX0000" gives "XXXXXXXXXXX1000",
                // "XXXXXXXXXXX2000" and "XXXXXXXXXXX3000". Its own code is not among them.
                orderCodeOptions.Add(orderCodestr);
                orderCodestr = odi.PSD_OrderCode.Substring(0, 11) + "2" + odi.PSD_OrderCode.Substring(12);
                orderCodeOptions.Add(orderCodestr);
                orderCodestr = odi.PSD_OrderCode.Substring(0, 11) + "3" + odi.PSD_OrderCode.Substring(12);
                orderCodeOptions.Add(orderCodestr);
            }
            // A multi-feedback device gets further options added after those above, so rows
            // matching them come later in the output and lose slot races.
            if(odi.FBA_IsMultiFeedbackDevice)
            {
                // create special 2x "-R***" OrderCodes for multifieldbus devices                    
                if (odi.FB_IsMultiFieldBusDevice)
                {
                    // Characters 11 and 12 are set together. Example: "XXXXXXXXXXX0000" gives
                    // "XXXXXXXXXXX1100", "XXXXXXXXXXX2100" and "XXXXXXXXXXX3100".
                    string orderCodestr = odi.PSD_OrderCode.Substring(0, 11) + "11" + odi.PSD_OrderCode.Substring(13);
                    orderCodeOptions.Add(orderCodestr);
                    orderCodestr = odi.PSD_OrderCode.Substring(0, 11) + "21" + odi.PSD_OrderCode.Substring(13);
                    orderCodeOptions.Add(orderCodestr);
                    orderCodestr = odi.PSD_OrderCode.Substring(0, 11) + "31" + odi.PSD_OrderCode.Substring(13);
                    orderCodeOptions.Add(orderCodestr);
                }
                else
                {
                    // For a single-fieldbus device only character 12 is set to 1, alongside the
                    // device's own code already listed.
                    string orderCodestr = odi.PSD_OrderCode.Substring(0, 12) + "1" + odi.PSD_OrderCode.Substring(13);
                    orderCodeOptions.Add(orderCodestr);
                }
            }
            
            Debug.WriteLine("** DEBUG OrderCode List");
            foreach (string z in orderCodeOptions)
            {
                Debug.WriteLine(z);
            }
            Debug.WriteLine("** ----");
            Debug.WriteLine("");

            foreach (string orderCodeOption in orderCodeOptions)
            {
                // The per-option list is reused and cleared, so sorting and the revision check
                // apply to one option at a time.
                filterList.Clear();
                //-------------
                foreach (PSD_FWfileItem fi in theList)
                {
                    filterOrderCode = orderCodeOption;
                    listOrderCode = fi.OrderCode;
                    if (ChK_OrderCode(listOrderCode, filterOrderCode, true))
                    {
                        // Both PAC codes are cut to 12 characters before the wildcard comparison,
                        // so any differences after that, such as a revision suffix, are ignored
                        // here.
                        pacitem = MISC_substr12(fi.PACType);
                        pacentry = MISC_substr12(odi.PACdata.IdCode);
                        if (ChK_String(pacitem, pacentry) == true)
                        {
                            papitem = MISC_substr12(fi.PAPType);
                            papentry = MISC_substr12(odi.PAPdata.IdCode);
                            if (ChK_String(papitem, papentry) == true)
                            {
                                // The revision is stored on the shared row object, which
                                // Sort_List_Rxxx and later filters read. A row matching several
                                // options is appended once per option.
                                fi.PAC_Rxxx = PSD_FWP_Download.EXT_Rxxx(fi.PACType);
                                filterList.Add(fi);
                            }
                        }
                    }
                }
                Debug.WriteLine("Sort:" + orderCodeOption.ToString());
                filterList = Sort_List_Rxxx(filterList);
                foreach (PSD_FWfileItem fo in filterList)
                {
                    // Rows with a lower revision than the device are dropped. Equal and higher
                    // ones, including wildcard rows at 0xFFFFFFFF, are kept.
                    if (fo.PAC_Rxxx < rxxx)
                    {
                        // skip list entry
                    }
                    else
                    {
                        outList.Add(fo);
                    }
                }
            }

            foreach (PSD_FWfileItem fi in outList)
            {
                Debug.WriteLine("{0} {1}", fi.OrderCode, fi.PACType);
            }

            return outList;
        }

        /// <summary>
        /// Bubble sort in place by ascending PAC_Rxxx. Only strictly greater neighbours are
        /// swapped, so rows with equal revisions keep their file order. Each pass shrinks the range
        /// by one, since the largest value has settled at the end. The same list instance is
        /// returned.
        /// </summary>
        List<PSD_FWfileItem> Sort_List_Rxxx(List<PSD_FWfileItem> inList)
        {
            int length = inList.Count;
            PSD_FWfileItem tfi;
            bool swapped;

            do
            {
                swapped = false;
                for (int i = 0; i < length - 1; i++)
                {
                    if (inList[i].PAC_Rxxx > inList[i + 1].PAC_Rxxx)
                    {
                        tfi = inList[i+1];
                        inList[i+1] = inList[i];
                        inList[i] = tfi;
                        swapped = true;
                    }
                }
                length--;
            } while (swapped);
            foreach (PSD_FWfileItem fi in inList)
            {
                Debug.WriteLine("  {0} {1}", fi.OrderCode, fi.PACType);
            }

            return inList;
        }

        /// <summary>
        /// FILTER out hardwares, that do not fit.
        /// </summary>
        /// <param name="inFilterList"></param>
        /// <param name="odiRxxx"></param>
        /// <returns></returns>
        List<PSD_FWfileItem> RxxxFilter(List<PSD_FWfileItem> inFilterList, uint odiRxxx)
        {
            // Keeps rows whose revision is at least odiRxxx, in input order. When
            // odi1.Simulate_PSD is set, it returns right after the first kept row.
            List<PSD_FWfileItem> outList = new List<PSD_FWfileItem>();
            foreach (PSD_FWfileItem fi in inFilterList)
            {
                if (fi.PAC_Rxxx < odiRxxx)
                {
                    // skip list entry
                }
                else
                {
                    outList.Add(fi);
                    if (this.odi1.Simulate_PSD) return outList;
                }
            }
            return outList;
        }

        /// <summary>
        /// returns max 12 length
        /// </summary>
        /// <param name="instr"></param>
        /// <returns></returns>
        string MISC_substr12(string instr)
        {
            // Returns the first 12 characters, or the whole string when shorter. A null input
            // throws on the length check.
            string s = instr;
            if(s.Length >= 12)
            {
                s = instr.Substring(0, 12);                
            }
            return s;
        }

        /// <summary>
        /// For Matching toolboard -R*** 2-MWX with odi identification
        /// algorithm selects minimum version but larger than current identify -  above !
        /// </summary>
        /// <param name="theList"></param>
        /// <param name="odi"></param>
        /// <returns></returns>
        private List<PSD_FWfileItem> MISC_FilterFileList_PAC(List<PSD_FWfileItem> theList, PSD_Online_Identification odi)
        {
            // Chooses the smallest PAC revision that is at least the device's revision, then
            // returns all rows with exactly that revision. Example: device 5 and rows 3, 9, 7 give
            // minRev 9 then 7, so the rows with 7 are returned. If no row qualifies, minRev stays
            // 0 and only rows with revision 0 are returned.
            uint minRev = 0;
            uint frev, rxxx = PSD_FWP_Download.EXT_Rxxx(odi.PACdata.IdCode);
            string pacitem = "??";
            foreach (PSD_FWfileItem fi in theList)
            {
                frev = fi.PAC_Rxxx;
                Debug.WriteLine(fi.PACType);
                // This branch can only fire after minRev has been raised. It lowers minRev toward
                // the device revision.
                if (frev < minRev)
                {
                    if (frev >= rxxx)
                    {
                        minRev = frev;
                        pacitem = fi.PACType;
                    }
                }
                else
                {
                    if (frev >= minRev)
                    {
                        if (frev >= rxxx)
                        {
                            // A higher or equal revision replaces minRev only while minRev is
                            // still below the device revision. This covers the first qualifying
                            // row.
                            if (minRev < rxxx)
                            {
                                minRev = frev;
                                pacitem = fi.PACType;
                            }

                        }
                    }
                }
            }
            Debug.WriteLine(string.Format("Rxxx: {0}  dev {1}  pac {2}", minRev.ToString("X8"), rxxx.ToString("X8"), pacitem));
            //-------------
            List<PSD_FWfileItem> outlist = new List<PSD_FWfileItem>();
            foreach (PSD_FWfileItem fi in theList)
            {
                if (fi.PAC_Rxxx == minRev)
                {
                    outlist.Add(fi);
                }
            }
            return outlist;
        }

        /// <summary>
        /// Find the full information about a specific filename
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        private PSD_FWfileNameItem MISC_FindFWFileNameInfo(string filename)
        {
            // Returns null when Version.txt was not read or the name is empty, so callers can test
            // the result instead of catching.
            if (this.devFilenameList == null) return null;
            if (filename == "") return null;
            foreach (PSD_FWfileNameItem fni in this.devFilenameList)
            {
                // Case-insensitive prefix match: the first table entry whose name starts with the
                // requested name wins. Table order decides between entries that share a prefix.
                if (StrIsThis(fni.FileName, filename))
                {
                    return fni;
                }
            }
            return null;
        }

        /// <summary>
        /// Create a Downloadfileitem from an enum and a fwfilenameitem !
        /// </summary>
        /// <param name="id"></param>
        /// <param name="fni"></param>
        /// <returns></returns>
        private PSD_FWfileDLNameItem MISC_CVT2FWfileDLNameItem(eFwFileId id, PSD_FWfileNameItem fni, bool supportVariousFPGAfiles = false)
        {
            // Wraps the table entry with its role and the various-FPGA flag. The flag is what
            // ADD_File_to_FPGA_DL_List later requires before adding sibling files.
            PSD_FWfileDLNameItem fi = new PSD_FWfileDLNameItem(id, fni, supportVariousFPGAfiles);
            return fi;
        }

        /// <summary>
        /// check if PSD firmware supports newFileNaming convention !
        /// </summary>
        /// <returns></returns>
        public bool MISC_FwSupportNewFileConvention()
        {
            // The threshold comes from the INI, defaulting to version "1.2.2" and build 1791.
            string s = theTcpCore.Settings.PSD_ServoManager.INI_RdStr(strFWP, "FwSupportsNewFileNaming", "1.2.2");
            uint ib = theTcpCore.Settings.PSD_ServoManager.INI_RdUInt(strFWP, "FwBuild", 1791 );
            uint uiFWver = 0x00100000;
            uint uiFWbuild = 0xFFFF;
            try
            {
                string[] ss = s.Split(new char[] { '.' });
                uint newmajor = uint.Parse(ss[0]);
                uint newbugfix = uint.Parse(ss[1]);
                uint newpatch = uint.Parse(ss[2]);
                // Packs the dotted version as major*65536 + middle*256 + last. Example: "1.2.2"
                // gives 65536 + 512 + 2 = 66050.
                uiFWver = newmajor * 65536 + newbugfix * 256 + newpatch;
                // The device build string is parsed in the same try block. If the version text is
                // malformed, parsing stops before this line and uiFWbuild keeps 0xFFFF.
                uiFWbuild = uint.Parse(this.odi1.FW_Build);
            }
            catch (System.Exception ex)
            {
                // On a parse failure, the values assigned before the failing step remain. If the
                // version parsed but the build did not, the build stays 0xFFFF and passes the
                // default build check.
                Debug.WriteLine(ex.Message);
            }
            // Version decides first. Only for an equal version does the build matter. Example:
            // equal version and build "1800" against 1791 gives true.
            if (this.odi1.FW_Version < uiFWver) return false;
            if (this.odi1.FW_Version > uiFWver) return true;
            return (uiFWbuild >= ib);
        }

        /// <summary>
        /// Extract the hardware revision (last three characters) as a number.
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static uint EXT_Rxxx(string s)
        {
            // Converts a PAC code's last three characters into one sortable number. Codes ending
            // in a wildcard map to 0xFFFFFFFF, which passes every "at least" revision test.
            s = s.ToUpper();
            if (s.EndsWith("-R***")) return 0xFFFFFFFF;
            if (s.EndsWith("-****")) return 0xFFFFFFFF;
            if (s == "*") return 0xFFFFFFFF;
            uint retVal = 0;
            int l = s.Length;
            try
            {
                string r = s.Substring(l - 3, 3).ToUpper();
                char ry = r[0];
                char rx = r[1];
                char rp = r[2];
                // Each character weighs by position, so the numeric order equals the character
                // order. Example: "R12" gives 82*65536 + 49*256 + 50 = 5386546 (0x523132).
                retVal = ry * 65536u + rx * 256u + rp;
            }
            catch(System.Exception ex)
            {
                // A string shorter than three characters throws in Substring, and the result is 0.
                Debug.WriteLine(ex.Message);
                Debug.WriteLine(s);
            }
            return retVal;
        }

        /// <summary>
        /// Plain exact, case-sensitive equality of the two strings.
        /// </summary>
        private bool CHK_PSD1x(string sfilter, string s2)
        {
            if (sfilter != s2)
            {
                return false;
            }
            return true;
        }

        private bool ChK_String(string sfilter, string s2)
        {
            // A lone "*" matches anything, including an empty string.
            if (sfilter == "*") return true;
            int l1 = sfilter.Length;
            int l2 = s2.Length;
            // The filter is a prefix pattern: it may not be longer than the value, and extra
            // characters of the value are ignored. Example: "AB*" matches "ABCDEF" and "ABX", but
            // not "AC".
            if (l1 > l2) return false;
            char c1, c2;
            for (int i = 0; i < l1; i++)
            {
                c1 = sfilter[i];
                c2 = s2[i];
                // A '*' in the filter accepts any character at that position. The value's
                // characters are never treated as wildcards.
                if (c1 == '*')
                {
                    ;
                }
                else
                {
                    if (c1 != c2)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Both codes need at least 13 characters and equal first seven characters. With withBxx
        /// set, characters 10 to 13 are also compared, and a '*' in the first code accepts any
        /// character there. Characters 7 to 9 are not compared.
        /// </summary>
        private bool ChK_OrderCode(string ordercode1, string ordercode2, bool withBxx)
        {
            int l1 = ordercode1.Length;
            int l2 = ordercode2.Length;
            if (l1 < 13) return false;
            if (l2 < 13) return false;
            if (ordercode1.Substring(0, 7) != ordercode2.Substring(0, 7))
                return false;

            if (withBxx)
            {
                string edv, edv1;
                edv = ordercode1.Substring(10, 4);
                edv1 = ordercode2.Substring(10, 4);
                if(edv != edv1)
                {
                    // Example: first code "*1**" against "0123" at positions 10 to 13 passes,
                    // because only position 11 must be '1'.
                    for (int i = 0; i <= 3; i++)
                    {
                        char c1 = edv[i];
                        char c2 = edv1[i];
                        if (c1 != '*')
                        {
                            if (c1 != c2) return false;
                            // Everything is ok
                        }

                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns false for codes shorter than 13 characters or differing in the first seven, and
        /// true otherwise.
        /// </summary>
        private bool ChK_OrderCode(string ordercode1, string ordercode2)
        {
            int l1 = ordercode1.Length;
            int l2 = ordercode2.Length;
            if (l1 < 13) return false;
            if (l2 < 13) return false;
            if (ordercode1.Substring(0, 7) != ordercode2.Substring(0, 7))
                return false;
            string edv, edv1;
            edv = ordercode1.Substring(10, 3);
            edv1 = ordercode2.Substring(10, 3);
            return true;
        }

        /// <summary>
        /// Get item by enum from the Downloadlist
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public PSD_FWfileDLNameItem MISC_GetFile2Download(eFwFileId id)
        {
            // Linear search by role. With several items of the same role, the first one added is
            // returned. Null means the role is not in the list.
            foreach(PSD_FWfileDLNameItem fdi in this.devFiles2Download)
            {
                if (fdi.ID == id)
                {
                    return fdi;
                }
            }
            return null;
        }

        /// <summary>
        /// Return source filename with full path.
        /// </summary>
        /// <param name="fdi"></param>
        /// <returns></returns>
        public string MISC_GetTargetFilePath(PSD_FWfileDLNameItem fdi)
        {
            // Example: "P1M10000.bin" becomes "FW\P1M10000.new". The replacement is
            // case-sensitive, so a ".BIN" name keeps its extension.
            string s = string.Format(@"FW\{0}", fdi.FileName);
            s = s.Replace(".bin", ".new");
            return s;            
        }

        /// <summary>
        /// Return source filename with full path.
        /// </summary>
        /// <param name="m"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public string MISC_GetTargetFilePath(eFwDlMode m, eFwFileId id)
        {            
            // In mode 1 the bootloader goes to the fixed name FW\boot.bin. Every other role keeps
            // its package name with .new, looked up from the download list.
            if (m == eFwDlMode.FWnewFWPnew_1)
            {
                if (id == eFwFileId.bootloader) return @"FW\boot.bin";
                if (id == eFwFileId.P1Mx0000_bin)
                {
                    string s = string.Format(@"FW\{0}", MISC_GetFile2Download(id).FileName);
                    s = s.Replace(".bin", ".new");
                    return s;
                }
                if (id == eFwFileId.P1Nx0000_bin)
                {
                    string s = string.Format(@"FW\{0}", MISC_GetFile2Download(id).FileName);
                    s = s.Replace(".bin", ".new");
                    return s;
                }
                if (id == eFwFileId.P1Fx0000_bin)
                {
                    string s = string.Format(@"FW\{0}", MISC_GetFile2Download(id).FileName);
                    s = s.Replace(".bin", ".new");
                    return s;
                }
                if (id == eFwFileId.P1IOx000_bin)
                {
                    string s = string.Format(@"FW\{0}", MISC_GetFile2Download(id).FileName);
                    s = s.Replace(".bin", ".new");
                    return s;
                }
                if (id == eFwFileId.P1Cx0000_bin)
                {
                    string s = string.Format(@"FW\{0}", MISC_GetFile2Download(id).FileName);
                    s = s.Replace(".bin", ".new");
                    return s;
                }
            }

            // Mode 2 sends the main DDR2 and SRAM files under the old fixed names boot2.new and
            // iSRAM.new. FPGA, fieldbus and CLN files keep their package names.
            if (m == eFwDlMode.FWoldFWPnew_2)
            {
                if (id == eFwFileId.bootloader) return @"FW\boot.bin";
                if (id == eFwFileId.P1Mx0000_bin) return @"FW\boot2.new";
                if (id == eFwFileId.P1Nx0000_bin) return @"FW\iSRAM.new";
                if (id == eFwFileId.P1Fx0000_bin) 
                {
                    string s = string.Format(@"FW\{0}", MISC_GetFile2Download(id).FileName);
                    s = s.Replace(".bin", ".new");
                    return s;
                }
                if (id == eFwFileId.P1IOx000_bin)
                {
                    string s = string.Format(@"FW\{0}", MISC_GetFile2Download(id).FileName);
                    s = s.Replace(".bin", ".new");
                    return s;
                }
                if (id == eFwFileId.P1Cx0000_bin)
                {
                    string s = string.Format(@"FW\{0}", MISC_GetFile2Download(id).FileName);
                    s = s.Replace(".bin", ".new");
                    return s;
                }
            }

            // Modes 3 and 4 map every role to a fixed old name, so the download list is not
            // consulted.
            if (m == eFwDlMode.FWnewFWPold_3)
            {
                if (id == eFwFileId.bootloader) return @"FW\boot.bin";
                if (id == eFwFileId.P1Mx0000_bin) return @"FW\boot2.new";
                if (id == eFwFileId.P1Nx0000_bin) return @"FW\iSRAM.new";
                if (id == eFwFileId.P1Fx0000_bin) return @"FW\FPGA_Cfg.new";
                if (id == eFwFileId.P1IOx000_bin) return @"FW\FbiFwEsc.new";
                if (id == eFwFileId.P1Cx0000_bin) return @"FW\Clc4Psd.new";
            }

            if (m == eFwDlMode.FWoldFWPold_4)
            {
                if (id == eFwFileId.bootloader) return @"FW\boot.bin";
                if (id == eFwFileId.P1Mx0000_bin) return @"FW\boot2.new";
                if (id == eFwFileId.P1Nx0000_bin) return @"FW\iSRAM.new";
                if (id == eFwFileId.P1Fx0000_bin) return @"FW\FPGA_Cfg.new";
                if (id == eFwFileId.P1IOx000_bin) return @"FW\FbiFwEsc.new";
                if (id == eFwFileId.P1Cx0000_bin) return @"FW\Clc4Psd.new";
            }
            // An undefined mode or an unlisted role falls through to "".
            return "";
        }

        /// <summary>
        /// Get Filename associated with device specific filename
        /// </summary>
        /// <param name="m"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public string MISC_GetRenameFileName(eFwDlMode m, eFwFileId id)
        {
            // In mode 1 the final name on the device is the package file name itself for every
            // role.
            if (m == eFwDlMode.FWnewFWPnew_1)
            {
                if (id == eFwFileId.bootloader) return MISC_GetFile2Download(id).FileName;
                if (id == eFwFileId.P1Mx0000_bin) return MISC_GetFile2Download(id).FileName;
                if (id == eFwFileId.P1Nx0000_bin) return MISC_GetFile2Download(id).FileName;
                if (id == eFwFileId.P1Fx0000_bin) return MISC_GetFile2Download(id).FileName;
                if (id == eFwFileId.P1IOx000_bin) return MISC_GetFile2Download(id).FileName;
                if (id == eFwFileId.P1Cx0000_bin) return MISC_GetFile2Download(id).FileName;
            }

            // Modes 2, 3 and 4 rename bootloader and main files to the fixed old names. FPGA,
            // fieldbus and CLN files keep their package names.
            if (m == eFwDlMode.FWoldFWPnew_2)
            {
                if (id == eFwFileId.bootloader) return "boot.bin";
                if (id == eFwFileId.P1Mx0000_bin) return "boot2.bin";
                if (id == eFwFileId.P1Nx0000_bin) return "iSRAM.bin";
                if (id == eFwFileId.P1Fx0000_bin) return MISC_GetFile2Download(id).FileName;
                if (id == eFwFileId.P1IOx000_bin) return MISC_GetFile2Download(id).FileName;
                if (id == eFwFileId.P1Cx0000_bin) return MISC_GetFile2Download(id).FileName;
            }

            if (m == eFwDlMode.FWnewFWPold_3)
            {
                if (id == eFwFileId.bootloader) return "boot.bin";
                if (id == eFwFileId.P1Mx0000_bin) return "boot2.bin";
                if (id == eFwFileId.P1Nx0000_bin) return "iSRAM.bin";
                if (id == eFwFileId.P1Fx0000_bin) return MISC_GetFile2Download(id).FileName;
                if (id == eFwFileId.P1IOx000_bin) return MISC_GetFile2Download(id).FileName;
                if (id == eFwFileId.P1Cx0000_bin) return MISC_GetFile2Download(id).FileName;
            }

            if (m == eFwDlMode.FWoldFWPold_4)
            {
                if (id == eFwFileId.bootloader) return "boot.bin";
                if (id == eFwFileId.P1Mx0000_bin) return "boot2.bin";
                if (id == eFwFileId.P1Nx0000_bin) return "iSRAM.bin";
                if (id == eFwFileId.P1Fx0000_bin) return MISC_GetFile2Download(id).FileName;
                if (id == eFwFileId.P1IOx000_bin) return MISC_GetFile2Download(id).FileName;
                if (id == eFwFileId.P1Cx0000_bin) return MISC_GetFile2Download(id).FileName;
            }

            // Returns "" for an undefined mode or an unlisted role.
            return "";
        }

        public string fiBL__VersionStr()
        {
            // Returns placeholder text instead of throwing when no bootloader file was found in
            // the package.
            if (this.fi_Bootloader == null) return "no version info";
            return this.fi_Bootloader.VersionStr;
        }

        public uint fiBL__Build()
        {
            // Returns 0 when there is no bootloader file.
            if (this.fi_Bootloader == null) return 0;
            return this.fi_Bootloader.Build;
        }
        
        /// <summary>
        /// Exposes the live list, so callers see the filtered rows after a V3 read.
        /// </summary>
        public List<PSD_FWfileItem> DevInfoList
        {
            get { return this.devInfoList; }
        }

        /// <summary>
        /// Uses the first variant row's flag for the whole package. Reading it needs devInfoList to
        /// be set, which the V3 path guarantees by returning early on an empty filtered list.
        /// </summary>
        public bool SupportsVariousFPGAsize
        {
            get
            {
                bool b = false;
                if(devInfoList.Count > 0)
                {
                    b = devInfoList[0].VariousFPGAsize;
                }
                return b;
            }
        }

        /// <summary>
        /// The list built by the last read, in the order files were accepted.
        /// </summary>
        public List<PSD_FWfileDLNameItem> Files2Download
        {
            get { return this.devFiles2Download; }
        }

        private bool FPGA_IsIndustrial(PSD_FWfileDLNameItem item)
        {
            // Character index 7 of the file name carries the device code. The set A, 9, 8, 4, 3
            // counts as industrial and everything else as consumer.
            char c = item.FileName.ToUpper()[7];
            if (c == 'A') return true;
            if (c == '9') return true;
            if (c == '8') return true;
            if (c == '4') return true;

            if (c == '3') return true;
            return false;
        }

        /// <summary>
        /// Replaces character index 7. Returns null when the name already has that character, so
        /// callers skip the file's own name.
        /// </summary>
        private string ReplaceFileName(string filename, char c)
        {
            char[] s = filename.ToCharArray();
            s[7] = c;
            string newstr = new string(s);
            if (newstr == filename) return null;
            return newstr;
        }

        /// <summary>
        /// Lists the other industrial codes. Example: "P1F01204.bin" yields "P1F01208.bin",
        /// "P1F01203.bin", "P1F01209.bin" and "P1F0120A.bin".
        /// </summary>
        private List<string> CreateIndustrialTemperatureGrade(PSD_FWfileDLNameItem item)
        {
            List<string> l = new List<string>();
            string s = item.FileName;            
            string news = ReplaceFileName(s, '4');
            if (!string.IsNullOrEmpty(news)) l.Add(news);
            news = ReplaceFileName(s, '8');
            if (!string.IsNullOrEmpty(news)) l.Add(news);
            news = ReplaceFileName(s, '3');
            if (!string.IsNullOrEmpty(news)) l.Add(news);
            news = ReplaceFileName(s, '9');
            if (!string.IsNullOrEmpty(news)) l.Add(news);
            news = ReplaceFileName(s, 'A');
            if (!string.IsNullOrEmpty(news)) l.Add(news);

            return l;
        }

        /// <summary>
        /// Same idea with the consumer codes 2, 7, 1, 6 and 5. A name that already has one of them
        /// yields the other four.
        /// </summary>
        private List<string> CreateConsumerTemperatureGrade(PSD_FWfileDLNameItem item)
        {
            List<string> l = new List<string>();
            string s = item.FileName;
            string news = ReplaceFileName(s, '2');
            if (!string.IsNullOrEmpty(news)) l.Add(news);
            news = ReplaceFileName(s, '7');
            if (!string.IsNullOrEmpty(news)) l.Add(news);
            news = ReplaceFileName(s, '1');
            if (!string.IsNullOrEmpty(news)) l.Add(news);
            news = ReplaceFileName(s, '6');
            if (!string.IsNullOrEmpty(news)) l.Add(news);
            news = ReplaceFileName(s, '5');
            if (!string.IsNullOrEmpty(news)) l.Add(news);
            return l;
        }

        /// <summary>
        /// The candidates stay within the same group as the listed file, so an industrial file
        /// never brings in consumer variants.
        /// </summary>
        private List<string> CreateFPGAfileList(PSD_FWfileDLNameItem fnew)
        {
            if(FPGA_IsIndustrial(fnew))
            {
                return CreateIndustrialTemperatureGrade(fnew);                
            }
            return CreateConsumerTemperatureGrade(fnew);
        }

        /// <summary>
        /// Case-sensitive name comparison against the FPGA extra list. It is called only after the
        /// list exists.
        /// </summary>
        private bool IsNewFPGAfile(PSD_FWfileDLNameItem ffdlni)
        {
            foreach(PSD_FWfileDLNameItem pf in this.devFPGAFiles2Download)
            {
                if (pf.FileName == ffdlni.FileName) return false;
            }
            return true;
        }

        /// <summary>
        /// Add P1F file
        /// </summary>
        /// <param name="fnew"></param>
        /// <returns></returns>
        public bool ADD_File_to_FPGA_DL_List(PSD_FWfileDLNameItem fnew)
        {
            // Accepts only P1F files at least 12 characters long whose item was created with the
            // various-FPGA flag. Any other input returns false without touching the list.
            if (string.IsNullOrEmpty(fnew.FileName)) return false;
            if (!fnew.SupportVariousFPGAfiles) return false;            
            if (!fnew.FileName.ToUpper().StartsWith("P1F")) return false;
            if (fnew.FileName.Length < 12) return false;

            List<string> l = CreateFPGAfileList(fnew);
            foreach(string s in l)
            {
                // Each candidate is added only if the file exists in SourceFolder. A missing
                // folder gives "" and skips the candidate.
                string outfilename = Build_SourceFile(s);
                // check for existance of file .... 
                if(!string.IsNullOrEmpty(outfilename))
                {
                    if(File.Exists(outfilename))
                    {
                        // 1st add ? 
                        if (this.devFPGAFiles2Download == null)
                        {
                            this.devFPGAFiles2Download = new List<PSD_FWfileDLNameItem>();
                        }
                        // The new item keeps the role of the original file but points at the
                        // sibling's name and full path.
                        PSD_FWfileDLNameItem newFFDLNI = new PSD_FWfileDLNameItem(fnew.ID, s, outfilename);
                        // test if already in list !
                        if (IsNewFPGAfile(newFFDLNI))
                        {
                            // only if new !
                            this.devFPGAFiles2Download.Add(newFFDLNI);
                        }                        
                    }
                }
            }
            // The result reflects the whole list, including files added by earlier calls, not just
            // this one.
            if (this.devFPGAFiles2Download == null) return false;
            return this.devFPGAFiles2Download.Count() > 0;
        }

        /// <summary>
        /// Null until some sibling file has been found.
        /// </summary>
        public List<PSD_FWfileDLNameItem> AdditionalFPGAFiles2Download
        {
            get { return this.devFPGAFiles2Download; }
        }

        public string FPGA_Type(string P1F_file)
        {
            if (!string.IsNullOrEmpty(P1F_file))
            {
                if (P1F_file.Length > 7)
                {
                    // Reads character index 7 and maps it to a device string. Example:
                    // "P1F01204.bin" has '4' and gives "C4CE30I". Unknown codes and names of 7
                    // characters or fewer give "n/a".
                    char deviceId = P1F_file[7];
                    switch (deviceId)
                    {
                        case '4':
                            return "C4CE30I";
                        case '8':
                            return "C4CE40I"; 
                        case '3':
                            return "C4CE55I";
                        case '9':
                            return "C4CE75I";

                        case 'A':
                            return "C4CE115I";

                        case '2':
                            return "C4CE30";
                        case '7':
                            return "C4CE40";
                        case '1':
                            return "C4CE55";
                        case '6':
                            return "C4CE75";
                        case '5':
                            return "C4CE115";
                        default:
                            break;
                    }
                }
            }
            return "n/a";
        }

        public string PAC_Type(string P1F_file)
        {
            if (!string.IsNullOrEmpty(P1F_file))
            {
                if (P1F_file.Length > 7)
                {                    
                    // Reads character index 6. Example: "P1F01204.bin" has '0' and gives "ALL".
                    char pacId = P1F_file[6];
                    switch (pacId)
                    {
                        case '0':
                            return "ALL";
                        case '1':
                            return "PSD1SWx";
                        case '2':
                            return "PSD1MWx";
                        case '3':
                            return "PSD1SWx2";
                        default:
                            break;
                    }
                }
            }
            return "n/a";
        }

        public string Feedback_Type(string P1F_file)
        {
            if (!string.IsNullOrEmpty(P1F_file))
            {
                if (P1F_file.Length > 7)
                {
                    // Reads character index 5. Example: "P1F01204.bin" has '2' and gives "ALL".
                    char feedbId = P1F_file[5];
                    switch (feedbId)
                    {
                        case '0':
                            return "None";                            
                        case '1':
                            return "DSL";                            
                        case '2':
                            return "ALL";
                        case '4':
                            return "Resolver";
                        default:
                            break;
                    }
                }
            }
            return "n/a";
        }

        public string Fieldbus_Type(string P1F_file)
        {
            if (!string.IsNullOrEmpty(P1F_file))
            {
                if (P1F_file.Length > 7)
                {                    
                    // Reads character index 4. Example: "P1F01204.bin" has '1' and gives
                    // "Ethercat". Like the others, it needs a name longer than 7 characters.
                    char fbusId = P1F_file[4];
                    switch (fbusId)
                    {
                        case '0':
                            return "All";
                        case '1':
                            return "Ethercat";
                        case '2':
                            return "Profinet";
                        case '3':
                            return "EtherNet IP";
                        case '4':
                            return "CANopen";
                        default:
                            break;
                    }
                }
            }
            return "n/a";
        }
    }
}
