/*
 * Holds the static core shared by the servo manager tool and its plugin. InitializeCore must run
 * first: it works out where the install lives, which is a portable DB folder beside the
 * executable, a folder named in a redirect file, or fixed folders under the machine-wide
 * application data folder. It then opens the main ini and Tools.INI and loads the axis-state
 * table, and only after that do the path, timeout and lookup helpers work. Motor data is converted
 * between PSD_Ax_Motor and two text forms, an ini-style file keyed by object index and subindex
 * and a ';'-separated record, and each import mirrors its export field for field. Object values
 * are read from and written to big-endian byte frames according to each object's data type. Other
 * helpers parse numbers and versions, append error lines to dated CSV files, show dialogs and
 * compute user-unit scaling factors, with shared state kept in public static fields and delegates
 * that callers assign.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Linq;
using PSD_KnownFolders = PSD_Downloader.KnownFolders;

namespace DorveRel
{
    public partial class PSD_core
    {
        /// <summary>
        /// Main settings ini inside the tool data folder, with its file name chosen by
        /// PATH_Build_PSD_ServoManagerIni. It stays null until InitializeCore runs, and
        /// InitializeCore treats a non-null value as "already initialised". The TCP, PLC, path,
        /// RS_GodMode and last-device properties all dereference it, so they must not be read
        /// before InitializeCore.
        /// </summary>
        public static PSD_inifile PSD_ServoManager;
        public static PSD_inifile PSD_SMPRC;
        /// <summary>
        /// Tools.INI from the DB folder, opened by InitializeCore. It supplies the customer motor
        /// folder and the executable names read by PATH_TeamViewer and PATH_RtfEditor.
        /// </summary>
        public static PSD_inifile PSD_Tools;
        public static PSD_SM_BatchMode PSD_BatchMode;
        /// <summary>
        /// Reference window for GUI_ArrangeForm. While it is null, forms are centred on the primary
        /// screen's working area instead.
        /// </summary>
        public static Form TheMainFrm;
        public static string PSD_ServoManager_Version;
        /// <summary>
        /// Written into the header of exported motor files and into every error-log line through
        /// LOG_GetMetaInfo. InitializeCore does not set it, and string.Format prints an unset value
        /// as an empty field.
        /// </summary>
        public static string PSD_ServoManager_VersionStr;
        public static string PSD_ServoManager_Builddate;
        /// <summary>
        /// Numeric form of the program version. Nothing in this class fills it.
        /// </summary>
        public static uint PSD_ServoManager_VersionU32;
        /// <summary>
        /// Inserted into CSV_Meta1 as its second field.
        /// </summary>
        public static string OS_Version_String;
        /// <summary>
        /// Created by InitializeCore; GUI_LoadImage resolves picture names to file paths through
        /// it.
        /// </summary>
        public static PSD_mscHelp Hlp;
        public static PSD_mscRangeCheck RngChk;

        public static string PATH_CommonAppData;
        public static string PATH_CommonAppData_PSD1_TOOL;
        public static string PATH_BIN;
        public static string PATH_DB;
        public static string PATH_DB_LUT;
        public static string PATH_DB_GUI;
        public static string PATH_DB_MOTOR;
        public static string PATH_PSD_ToolData;
        /// <summary>
        /// Recomputed on every read from PATH_PSD_ToolData. It matches the Status subfolder that
        /// DIR_Create_PSD_ToolDataSet creates.
        /// </summary>
        public static string PATH_PSD_StatusFolder { get { return Path.Combine(PATH_PSD_ToolData, "Status"); } }
        /// <summary>
        /// Base folder for PATH__TempProjectFolder and the odi, wizard and objdir paths built from
        /// it. InitializeCore leaves it unset, so it must be assigned before those paths are
        /// requested.
        /// </summary>
        public static string PATH_TempProjectFolder;
        public static string PATH_SysTiming;
        public static string PATH_PC_ParCacheFile;
        public static string PATH_PSD_ErrorList;

        /// <summary>
        /// Path of the language file that GUI_Fill_LanguageStringLUT tried last.
        /// </summary>
        private static string PATH_strGuiLanguage_xx;

        /// <summary>
        /// When set, LOG_AddErrLine(string) also adds each error line, prefixed with "ERR: ", to
        /// this list box and repaints it at once.
        /// </summary>
        public static ListBox lbxLOG;
        public static ENV_PLC_Info PLC;
        /// <summary>
        /// Error items keyed by CanOpenID, loaded lazily by PSD_GetErrorItem on its first call.
        /// Null means the table has not been loaded yet, or the last load failed.
        /// </summary>
        public static Dictionary<int, PSD_ErrorItem> LUT_ErrorItems;
        /// <summary>
        /// Axis-state texts keyed by number, filled by InitializeCore from lutAxisState.psd. It
        /// stays null if that file is missing or has fewer than three lines.
        /// </summary>
        public static Dictionary<int, string> LUT_AxisState;
        /// <summary>
        /// Translations keyed by string id. The table is null whenever the language is EN or
        /// loading failed, and GUI() then returns the caller's default text.
        /// </summary>
        public static Dictionary<int, string> LUT_GUI_Strings;
        public static ArrayList LOG_StartScope;

        public static eGuiLanguageIds GUI_LanguageId;
        public static string GUI_LanguageIdStr { get { return GUI_LanguageId.ToString(); } }

        /// <summary>
        /// Object viewer process started by PRC_Start_ObjEditor. It is kept so that a second
        /// request can focus the running window instead of starting another copy, and it is cleared
        /// once the process has exited.
        /// </summary>
        public static Process TheObjectEditor;
        public static string TheObjectEditor_args;

        /// <summary>
        /// Reset to false by InitializeCore. While it is false, GUI_ShowError_DevOnly shows
        /// nothing.
        /// </summary>
        public static bool DEV_Mode_Active;
        /// <summary>
        /// Step of the key sequence tracked by DEV_DoActivateSequence: 0 waits for Ctrl alone, and
        /// 1 means Ctrl was seen and the method now waits for Alt alone.
        /// </summary>
        public static int DEV_Mode_SEQ;

        /// <summary>
        /// Read from DEBUG/ShowID in the main ini during InitializeCore, false when absent.
        /// </summary>
        public static bool DEBUG_ShowID;
        /// <summary>
        /// True when a DB folder sits beside the executable; all data and tool data are then kept
        /// next to the executable.
        /// </summary>
        public static bool PortableInstallation;
        /// <summary>
        /// Set from InitializeCore's argument before any path is built. It chooses the ini file
        /// name, the default TCP timeout, the error-log file name and how PATH_exefilename searches
        /// for executables.
        /// </summary>
        public static bool PSD_Plugin_Mode_Active;
        
        public static bool WIZ_Show_UserUnit;
        /// <summary>
        /// Worker status held as a struct in a static field. Methods called and fields assigned
        /// through PSD_core.WT act on the static field itself, but a copy taken into a local
        /// variable changes only that copy.
        /// </summary>
        public static WT_Status WT;
        public static int GUI_WizardSplitterDistance;
        public static PSDgui_CfgWiz TheWizardGUI;

        /// <summary>
        /// Folder for customer motor and catalog files, read from Tools.INI at start-up with a
        /// default folder beside the executable.
        /// </summary>
        public static CustomerMotors TheCustomerMotors;
        /// <summary>
        /// In-memory log text. While it is null, LOG_Add, LOG_Add2 and LOG_Save return without
        /// doing anything.
        /// </summary>
        public static StringBuilder LOG;
        public static int Max_OptStatusItems = 20;
        
        /// <summary>
        /// Win32 call that PRC_Start_ObjEditor uses to bring the running object viewer's main
        /// window to the front.
        /// </summary>
        [DllImport("USER32.DLL")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Message and command values for SendMessage below: sending WM_SYSCOMMAND with SC_RESTORE
        /// as wParam asks a window to return from minimized or maximized to its normal size.
        /// </summary>
        public static int WM_SYSCOMMAND = 0x0112;  // 0x0112 = 274
        public static int SC_RESTORE = 0xF120;      // 0xF120 = 61728

        /// <summary>
        /// Win32 imports that act on other windows by handle. SetLastError = true lets
        /// Marshal.GetLastWin32Error report why a call failed.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

        [DllImport("USER32.DLL", SetLastError = true)]
        public static extern IntPtr SetActiveWindow(IntPtr hWnd);

        /// <summary>
        /// Sends a window message synchronously and waits until the target window has handled it.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);
                
        /// <summary>
        /// Inverse of PSD_Plugin_Mode_Active, so exactly one of the two modes is active at any
        /// time.
        /// </summary>
        public static bool PSD_ServoManager_Mode_Active { get { return !PSD_Plugin_Mode_Active; } }
        /// <summary>
        /// Optional hook applied by PSD_OBJ_UpdateMetaData. While it is unset, metadata passes
        /// through unchanged.
        /// </summary>
        public static Del_UpdateParameterInfo OBJ_UpdateMetaData { get; set; }
        /// <summary>
        /// Optional lookup used by PSD_GetObjFromCache and PSD_ObjExists to fetch an object by
        /// index and subindex from a shared cache.
        /// </summary>
        public static Del_GetPSDobjFromGlobalCache PSD_Get_PSD_Object2FromGlobalCache { get; set; }

        /// <summary>
        /// Callback signatures for the hooks stored in the static properties of this class.
        /// </summary>
        public delegate void Del_Cmd_Args(eExecuteCmds cmdId, string args);
        public delegate void Del_Gui_Args(string guitext);
        public delegate void Del();
        public delegate bool Del_ULDL_PLC_RecipeTable(bool upload, PSD_Ax_PLC plc, int axisno);
        public delegate PSD_OBJ_Metadata Del_UpdateParameterInfo(PSD_OBJ_Metadata parMetaIn);
        public delegate PSD_Object Del_GetPSDobjFromGlobalCache(int index, int subindex);

        /// <summary>
        /// Value type holding the customer motor folder; PathExists queries the disk on every read.
        /// </summary>
        public struct CustomerMotors
        {
            public string Path;
            public bool PathExists
            {
                get
                {
                    // An unset or empty path counts as missing without touching the file system.
                    if (string.IsNullOrEmpty(Path)) return false;
                    return Directory.Exists(Path);
                }
            }
        }

        /// <summary>
        /// State shared between worker threads and the GUI: the status texts the main window shows,
        /// progress counters, action flags and the worker thread handles.
        /// </summary>
        public struct WT_Status
        {
            public string StatusGUI2;
            public string StatusGUI1;
            public string GUI_ActionText;
            private string statusMain;
            public int ValueAct;
            public int ValueMax;
            public bool ACTION_GUI_WaitResponse;
            public bool ACTION_GUI_RESET_MainWindowStatus;
            public bool ACTION_BringtoForeGround;
            public bool ACTION_GUI_Refresh_ODI;
            public string WorkerThread_Name;
            public Thread WorkerThread;
            public Thread OPT_Thread;
            public bool STATUS_CFG_DL_Ready;
            public bool STATUS_FILE_UL_InProgress;
            public bool STATUS_FILE_DL_InProgress;
            public int LastWorkerThreadTime;
            public bool CFG_DL_isActive;
            public bool OPT_ThreadActive;

            /// <summary>
            /// True as soon as a thread object is stored, whether or not that thread is still
            /// running. It turns false only when WorkerThread is set back to null.
            /// </summary>
            public bool WorkerTreadIsActive { get { return WorkerThread != null; } }
            /// <summary>
            /// Also reports activity while a configuration download is flagged through
            /// CFG_DL_isActive, even if no worker thread is stored.
            /// </summary>
            public bool WT_is_Active { get { return WorkerTreadIsActive || CFG_DL_isActive; } }

            /// <summary>
            /// Builds the main status line by priority. With both StatusGUI1 and StatusGUI2 set the
            /// result is "first - second", with one set it is that text alone, and only when both
            /// are empty does GUI_ActionText appear. For example, "Upload" and "50%" give "Upload -
            /// 50%". The result is also kept in statusMain.
            /// </summary>
            public string StatusMain()
            {
                statusMain = string.Empty;
                if (!string.IsNullOrEmpty(StatusGUI1))
                {
                    if (!string.IsNullOrEmpty(StatusGUI2))
                    {
                        statusMain = string.Format("{0} - {1}", PSD_core.WT.StatusGUI1, StatusGUI2);
                    }
                    else
                    {
                        statusMain = PSD_core.WT.StatusGUI1;
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(StatusGUI2))
                    {
                        statusMain = StatusGUI2;
                    }
                }
                // The action text is only a fallback; it never appears together with the status
                // texts.
                if (string.IsNullOrEmpty(statusMain))
                {
                    if (!string.IsNullOrEmpty(GUI_ActionText))
                    {
                        statusMain = GUI_ActionText;
                    }
                }
                return statusMain;
            }

            /// <summary>
            /// Clears the three texts so that StatusMain returns an empty string. Progress values
            /// are cleared separately by GUI_Reset_ProgressBar.
            /// </summary>
            public void GUI_Reset()
            {
                StatusGUI2 = string.Empty;
                StatusGUI1 = string.Empty;
                GUI_ActionText = string.Empty;
            }

            public void GUI_Reset_ProgressBar()
            {
                ValueAct = 0;
                ValueMax = 0;
            }

            /// <summary>
            /// Shows the bar only while ValueAct is positive; zero or a negative value hides it. If
            /// ValueAct has run past ValueMax, the maximum is first raised to ValueAct + 2. With
            /// ValueAct 12 and ValueMax 10 the bar becomes 14 wide and shows 12, and the raised
            /// maximum is stored back into this struct.
            /// </summary>
            public void GUI_Update_ProgressBar(ToolStripProgressBar pb)
            {
                if (ValueAct > 0)
                {
                    try
                    {
                        if (ValueAct > ValueMax)
                        {
                            ValueMax = ValueAct + 2;
                        }
                        // Maximum is assigned before Value because a ProgressBar throws when Value
                        // falls outside Minimum..Maximum. Any such exception hides the bar instead
                        // of escaping to the caller.
                        pb.Maximum = ValueMax;
                        pb.Value = ValueAct;
                        pb.Visible = true;
                    }
                    catch (Exception e)
                    {
                        Debug.WriteLine(e.Message);
                        pb.Visible = false;
                    }
                }
                else
                {
                    pb.Visible = false;
                }
            }
        }

        /// <summary>
        /// Passes metadata through the optional hook, or returns the same object unchanged when no
        /// hook is assigned.
        /// </summary>
        public static PSD_OBJ_Metadata PSD_OBJ_UpdateMetaData(PSD_OBJ_Metadata indata)
        {
            if (OBJ_UpdateMetaData == null) return indata;
            return OBJ_UpdateMetaData(indata);
        }

        /// <summary>
        /// shows the status text in the main form status strip
        /// </summary>
        public static Del_Gui_Args GUI_SetStatusGUI1 { get; set; }
        
        /// <summary>
        /// shows the status text in the main form status strip
        /// </summary>
        public static Del_Gui_Args GUI_SetStatusGUI2 { get; set; }

        /// <summary>
        /// resets all stored objects in MainForm
        /// </summary>
        public static Del GUI_ResetStatus { get; set; }
        /// <summary>
        /// Optional hook for moving a PLC recipe table for one axis; it is stored here for other
        /// code to assign and call.
        /// </summary>
        public static Del_ULDL_PLC_RecipeTable ULDL_PLC_RecipeTable { get; set; }

        /// <summary>
        /// Joins a file name onto PATH_BIN as set by InitializeCore. With a redirect file or in
        /// plugin layout, PATH_BIN is not necessarily the running executable's own folder.
        /// </summary>
        public static string PATH_Build_EXEpath(string additem)
        {
            return Path.Combine(PATH_BIN, additem);
        }

        /// <summary>
        /// Joins a file name onto PATH_DB, so it needs InitializeCore to have run first.
        /// </summary>
        public static string PATH_Build_DBpath(string additem)
        {
            return Path.Combine(PATH_DB, additem);
        }

        /// <summary>
        /// Creates a new ini object over Release.info in the bin folder on every call; nothing is
        /// cached.
        /// </summary>
        public static PSD_inifile PSD_GetReleaseInfo()
        {
            return new PSD_inifile(PATH_Build_EXEpath("Release.info"));
        }

        /// <summary>
        /// Returns a fresh ini object over lutSafErrors.psd in the LUT folder each time it is read.
        /// </summary>
        public static PSD_inifile PSD_lutSafErrors_psd
        {
            get { return new PSD_inifile(Path.Combine(PATH_DB_LUT, "lutSafErrors.psd")); }
        }

        /// <summary>
        /// Joins a name onto PATH_TempProjectFolder. Path.Combine throws ArgumentNullException
        /// while that folder is still unset.
        /// </summary>
        public static string PATH__TempProjectFolder(string additem)
        {
            return Path.Combine(PATH_TempProjectFolder, additem);
        }

        /// <summary>
        /// returns the complete PATH to the odi.txt file
        /// </summary>
        public static string PATH__ODI_TEXT
        {
            get { return PATH__TempProjectFolder("odi.txt"); }
        }

        /// <summary>
        /// returns the complete PATH to the wizard.PSDcfg file
        /// </summary>
        public static string PATH__WIZARD_CFG
        {
            get { return PATH__TempProjectFolder("wizard.PSDcfg"); }
        }

        /// <summary>
        /// returns the complete PATH to the objdir.csv file
        /// </summary>
        public static string PATH__OBJDIR_CSV
        {
            get { return PATH__TempProjectFolder("objdir.csv"); }
        }

        #region TCP
        /// <summary>
        /// Fallback for the TCP timeouts when the main ini has no entry: 2000 ms in plugin mode and
        /// 1000 ms otherwise.
        /// </summary>
        private static int TCP_GetDefaultTimeout
        {
            get
            {
                if (PSD_Plugin_Mode_Active) return 2000;
                else return 1000;
            }
        }

        /// <summary>
        /// Each TCP property reads the main ini again on every access, with the mode-dependent
        /// default when a key is absent.
        /// </summary>
        public static int TCP_ReceiveTimeout { get { return PSD_ServoManager.INI_RdInt("TCP", "ReceiveTimeout", TCP_GetDefaultTimeout); } }
        public static int TCP_SendTimeout { get { return PSD_ServoManager.INI_RdInt("TCP", "SendTimeout", TCP_GetDefaultTimeout); } }
        public static int TCP_ConnectTimeout { get { return PSD_ServoManager.INI_RdInt("TCP", "ConnectTimeout", TCP_GetDefaultTimeout); } }
        public static int TCP_Ping_Timeout { get { return PSD_ServoManager.INI_RdInt("TCP", "PingTimeout", TCP_GetDefaultTimeout); } }
        /// <summary>
        /// Number of ping attempts, 5 unless TCP/Attempts is set in the main ini.
        /// </summary>
        public static int TCP_Ping_Attempts { get { return PSD_ServoManager.INI_RdInt("TCP", "Attempts", 5); } }

        /// <summary>
        /// gets max block size for firmware upload
        /// </summary>
        public static int TCP_UL_BlockSize { get { return PSD_ServoManager.INI_RdInt("TCP", "ULBS", 240); } }

        /// <summary>
        /// gets max block size for firmware download
        /// </summary>
        public static int TCP_DL_BlockSize { get { return PSD_ServoManager.INI_RdInt("TCP", "DLBS", 1200); } }
        /// <summary>
        /// Last TCP error text and local endpoint; they are stored here for other code to fill and
        /// show.
        /// </summary>
        public static string TCP_LastError { get; set; }
        public static string TCP_LastLocalEndpoint { get; set; }
        #endregion TCP

        #region PLC
        /// <summary>
        /// gets the time in ms the PLC has to wait for the PSD after every parameter downlaod
        /// </summary>
        public static int PLC_RD_Sleep_ms { get { return PSD_ServoManager.INI_RdInt("PLC", "Sleep", 10); } }
        /// <summary>
        /// Ini-backed PLC settings, read afresh on each access. The defaults are SleepMIN 1 ms and
        /// Divider 5, and both switches below are off.
        /// </summary>
        public static int PLC_RD_SleepMIN_ms { get { return PSD_ServoManager.INI_RdInt("PLC", "SleepMIN", 1); } }
        public static int PLC_RD_Divider { get { return PSD_ServoManager.INI_RdInt("PLC", "Divider", 5); } }
        public static bool PLC_RD_ForceSleep { get { return PSD_ServoManager.INI_RdBool("PLC", "ForceSleep", false); } }
        public static bool PLC_RD_SleepIsOFF { get { return PSD_ServoManager.INI_RdBool("PLC", "SetSleepOFF", false); } }
        
        /// <summary>
        /// Runtime PLC sleep switches, separate from the ini-backed PLC_RD_* values above.
        /// </summary>
        public static bool PLC__ForceSleep;
        public static bool PLC__SleepIsOFF;
        public static bool PLC__SleepON;
        /// <summary>
        /// SleepIsOFF overrides everything, ForceSleep then forces sleeping on, and only when
        /// neither is set does PLC__SleepON decide. For example, ForceSleep and SleepIsOFF both
        /// true give false.
        /// </summary>
        public static bool PLC__Sleep_is_ON
        {
            get
            {
                if (PLC__SleepIsOFF) return false;
                if (PLC__ForceSleep) return true;
                return PLC__SleepON;
            }
        }
        public static int PLC__Sleep_ms;
        public static bool LOG_DoNot_ADD_NakError;

        /// <summary>
        /// Forces sleeping on with divider 5 and 8 ms per axis: 3 axes give PLC__Sleep_ms 24, and 0
        /// axes give 0 ms.
        /// </summary>
        public static void PLC_ForceSleep(int cntaxis)
        {
            PLC__ForceSleep = true;
            PLC__Divider = 5;
            PLC__Sleep_ms = 8 * cntaxis;
        }
        public static int PLC__Divider;
        public static int PLC__Divider_Value;
        #endregion PLC

        /// <summary>
        /// Blocks the calling thread for the given number of milliseconds.
        /// </summary>
        public static void PRC_Sleep(int ms)
        {
            Thread.Sleep(ms);
        }

        /// <summary>
        /// Sleeps in whole seconds only and counts down in the status bar. With 3500 ms and text
        /// "Wait" it shows "Wait  3s", "Wait  2s", "Wait  1s" and sleeps 3 s; the 500 ms remainder
        /// is dropped, and anything under 1000 ms does not sleep at all.
        /// </summary>
        public static void PRC_Sleep(int sleep_ms, string guitext)
        {
            int x = sleep_ms / 1000;
            for (int i = x; i > 0; i--)
            {
                if (!string.IsNullOrEmpty(guitext))
                {
                    // GUI_SetStatusGUI1 is invoked directly, so it must be assigned whenever
                    // guitext is non-empty.
                    GUI_SetStatusGUI1(string.Format("{0}  {1}s", guitext, i));
                }
                PRC_Sleep(1000);
            }
        }

        /// <summary>
        /// Returns true when the folder already exists or was created, and false when creation
        /// threw. The failure is written only to the debug output.
        /// </summary>
        public static bool DIR_CreateIfNotExist(string dirpath)
        {
            if (Directory.Exists(dirpath)) return true;
            else 
            {
                try
                {
                    Directory.CreateDirectory(dirpath);
                    Debug.WriteLine(string.Format(" ## DIR: Created {0}", dirpath));
                    return true;
                }
                catch (Exception e)
                {
                    Debug.WriteLine(string.Format(" ## ERROR: Couldn't create Direcory {0} {1}", dirpath, e.Message));
                    return false;
                }
            }
        }

        /// <summary>
        /// Optionally appends iniItem to dirpath, creates that folder if needed, and records the
        /// resulting path under PATH/iniItem in the main ini. With addItem false, the folder passed
        /// in is itself stored under the key iniItem.
        /// </summary>
        public static void DIR_CreateIfNotExist(string dirpath, string iniItem, bool addItem)
        {
            if (addItem) 
            {
                dirpath = Path.Combine(dirpath, iniItem);
            }
            if (!Directory.Exists(dirpath))
            {
                try
                {
                    Directory.CreateDirectory(dirpath);
                    Debug.WriteLine(string.Format(" ## DIR: Created {0}", dirpath));
                }
                catch (Exception e)
                {
                    Debug.WriteLine(string.Format(" ## ERROR: Couldn't create Directory {0} {1}", dirpath, e.Message));
                }
            }
            // Written even when creation failed, so the ini entry holds the intended path, not
            // proof that the folder exists.
            PSD_ServoManager.INI_WrStr("PATH", iniItem, dirpath);
        }        

        /// <summary>
        /// Modal folder picker. It returns the chosen folder, or an empty string when the dialog is
        /// cancelled or closed.
        /// </summary>
        private static string PATH_SelectFolder(string caption)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog() { Description = caption };
            DialogResult r = fbd.ShowDialog();
            if (r == DialogResult.OK)
            {
                return fbd.SelectedPath;
            }
            return string.Empty;
        }

        /// <summary>
        /// Plugin and main program keep separate settings files in the same tool data folder.
        /// </summary>
        private static string PATH_Build_PSD_ServoManagerIni(string dir)
        {
            if (PSD_Plugin_Mode_Active)
            {
                return Path.Combine(dir, "PSD-Plugin.INI");
            }
            return Path.Combine(dir, "PSD-ServoManager.INI");
        }
      

        /// <summary>
        /// Runs once per process. Because a non-null PSD_ServoManager makes later calls return at
        /// once, a second call with a different isplugin value changes nothing.
        /// </summary>
        public static void InitializeCore(bool isplugin)
        {
            if (PSD_ServoManager != null) return;
            DEV_Mode_Active = false;
            DEV_Mode_SEQ = 0;
            // Must be set before PATH_Build_PSD_ServoManagerIni below, which picks the ini file
            // name from it.
            PSD_Plugin_Mode_Active = isplugin;
            PATH_BIN = Path.GetDirectoryName(Application.ExecutablePath);
            // Machine-wide application data folder; the fixed tool subfolder under it is where
            // Create_Plugin_Environment looks for the redirect file and its defaults.
            PATH_CommonAppData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            PATH_CommonAppData_PSD1_TOOL = Path.Combine(PATH_CommonAppData, "Seldelio Fennotor", "PSD1_TOOL");
            PortableInstallation = false;
            
            // A DB folder next to the executable marks a portable installation. DB and tool data
            // then live beside the executable, and the redirect file is never read.
            string portableDB = PATH_Build_EXEpath("DB");
            if (Directory.Exists(portableDB))
            {
                PortableInstallation = true;
                PATH_DB = portableDB;
                PATH_PSD_ToolData = Path.Combine(PATH_BIN, "PSD_TOOLDATA");
            }
            else
            {
                // Otherwise PATH_BIN, PATH_DB and PATH_PSD_ToolData all come from the redirect
                // file or the common-data defaults, so PATH_BIN set above is overwritten.
                Create_Plugin_Environment();
            }

            // A failure is reported in a dialog, but start-up goes on regardless.
            if (!DIR_CreateIfNotExist(PATH_PSD_ToolData))
            {
                GUI_ShowError("Fatal error", string.Format("Directory didn't exist ! {0}", PATH_PSD_ToolData));
            }

            // The ini is opened only after the tool data folder exists. Writing LastRun straight
            // away records every start.
            PSD_ServoManager = new PSD_inifile(PATH_Build_PSD_ServoManagerIni(PATH_PSD_ToolData));
            PSD_ServoManager.INI_SYSTEM_WrStr("LastRun", DateTime.Now.ToString());
            // Creates the Script, Upload, Status, Error, ParCache and IPC subfolders and stores
            // their paths in the new ini, so this call has to follow the ini creation.
            DIR_Create_PSD_ToolDataSet(PATH_PSD_ToolData);

            // The DB subpaths are derived only after PATH_DB is final. PSD_Fill_AxisStateLUT below
            // reads from PATH_DB_LUT, so it has to stay after this line.
            PATH_DB_LUT = Path.Combine(PATH_DB, "LUT");
            PATH_DB_GUI = Path.Combine(PATH_DB, "GUI");
            PATH_DB_MOTOR = Path.Combine(PATH_DB, "MOTOR");
            PATH_PSD_ErrorList = Path.Combine(PATH_DB, "PSD_ErrorList.ini");

            DEBUG_ShowID = PSD_ServoManager.INI_RdBool("DEBUG", "ShowID", false);
            
            PATH_SysTiming = Path.Combine(PATH_DB, "SysTiming.ini");
            PSD_Tools = new PSD_inifile(Path.Combine(PATH_DB, "Tools.INI"));
                                    
            Hlp = new PSD_mscHelp();
            RngChk = new PSD_mscRangeCheck();
            
            // Placeholder until the real version string is assigned elsewhere.
            PSD_ServoManager_Version = "n/a";
            
            // The return value is ignored: a missing or short axis-state file only leaves
            // LUT_AxisState null.
            PSD_Fill_AxisStateLUT();
            PSD_BatchMode = new PSD_SM_BatchMode();

            // all motor and catalog files stored at customer
            TheCustomerMotors.Path = PSD_Tools.INI_RdStr("Customer", "Motors", Path.Combine(PATH_BIN, "PSD_CustomerMotors"));
        }

        /// <summary>
        /// Resolves the three base folders when there is no portable DB folder. A dlink.to ini in
        /// the common-data tool folder may name an installation folder under PSD1/PSMfolder, and if
        /// that folder exists, BIN, DB and tool data are taken from it. A missing file, an empty
        /// entry or a missing folder falls through to BIN, DB and PSD_TOOLDATA directly under the
        /// common-data tool folder.
        /// </summary>
        public static void Create_Plugin_Environment()
        {
            PSD_inifile dlinkto = new PSD_inifile(Path.Combine(PATH_CommonAppData_PSD1_TOOL, "dlink.to"));
            if (dlinkto.IniFileExists)
            {
                string psmfolder = dlinkto.INI_RdStr("PSD1", "PSMfolder", "");
                if (!string.IsNullOrEmpty(psmfolder))
                {
                    if (Directory.Exists(psmfolder))
                    {
                        PATH_BIN = psmfolder;
                        PATH_DB = Path.Combine(psmfolder, "DB");
                        PATH_PSD_ToolData = Path.Combine(psmfolder, "PSD_TOOLDATA");
                        // Returning here skips the fixed defaults below.
                        return;
                    }
                }                
            }

            PATH_BIN = Path.Combine(PATH_CommonAppData_PSD1_TOOL, "BIN");
            PATH_DB = Path.Combine(PATH_CommonAppData_PSD1_TOOL, "DB");
            PATH_PSD_ToolData = Path.Combine(PATH_CommonAppData_PSD1_TOOL, "PSD_TOOLDATA");
        }

        /// <summary>
        /// The first call creates nothing new (addItem is false) and stores parentdir itself under
        /// PATH/ToolData. Each later call creates one subfolder and stores its full path under its
        /// own key.
        /// </summary>
        public static void DIR_Create_PSD_ToolDataSet(string parentdir)
        {
            DIR_CreateIfNotExist(parentdir, "ToolData", false);
            DIR_CreateIfNotExist(parentdir, "Script", true);
            DIR_CreateIfNotExist(parentdir, "Upload", true);
            DIR_CreateIfNotExist(parentdir, "Status", true);
            DIR_CreateIfNotExist(parentdir, "Error", true);
            DIR_CreateIfNotExist(parentdir, "ParCache", true);
            DIR_CreateIfNotExist(parentdir, "IPC", true);
        }

        public static void CloseCore()
        {
        }
   
        /// <summary>
        /// Builds a motor from an ini-style file as written by PSD_ExportMotorToFile2. Keys have
        /// the form xIIII_SS: the object index in four hex digits and the subindex in two, for
        /// example x3084_00. It returns null when the file does not exist, and absent keys fall
        /// back to the defaults given, mostly 0.
        /// </summary>
        public static PSD_Ax_Motor PSD_ImportMotorFromFile2(string importFilePath, PSD_Device thePSD)
        {
            PSD_inifile ini = new PSD_inifile(importFilePath);
            if (!ini.IniFileExists) return null;

            PSD_Ax_Motor theMotor = new PSD_Ax_Motor();
            string section = "Motor";
            theMotor.MotorName = ini.INI_RdStr(section, "x3084_00", "");
            theMotor.HttpMotorCatalogAdress = ini.INI_RdStr("x6405_00");
            theMotor.BmpName = ini.INI_RdStr("BitmapID");
            theMotor.CatPath = ini.INI_RdStr("CatPath");
            theMotor.ImportFilePath = importFilePath;
            theMotor.MotorRemark = ini.INI_RdStr("Remark");
            
            theMotor.Manufacturer = ini.INI_RdStr("x6404_00", "Seldelio Fennotor");            
            // The motor type is set first because the rotative and linear blocks below, and the
            // rated-current copy near the end, all branch on it.
            theMotor.Set_NewMotorType(ini.INI_RdInt("x6402_00", 0));

            theMotor.MaxMainVoltage = ini.INI_RdInt("x308D_00", 0);
            theMotor.RatedCurrent = ini.INI_RdUInt("x6075_00", 0);
            theMotor.StallCurrent = ini.INI_RdInt("x308A_00", 0);
            theMotor.PeakCurrent = ini.INI_RdInt("x309A_00", 0);
            theMotor.PeakCurrentTime = ini.INI_RdInt("x308C_00", 0);
            theMotor.ThermalTimeConstant = ini.INI_RdInt("x309B_00", 0);
            theMotor.Resistance = ini.INI_RdInt("x3088_00", 0);
            theMotor.Inductance = ini.INI_RdInt("x3089_00", 0);
            // Only the block for the motor's own type is read; the other type's fields keep the
            // values the new motor object starts with.
            if (theMotor.MotorTypeIsRotative)
            {
                theMotor.NumberOfPoles = ini.INI_RdInt("x308E_00", 0);
                theMotor.RotMotorInertia = ini.INI_RdInt("x3092_00", 0);
                theMotor.RotMotorVoltageConstant = ini.INI_RdInt("x3090_00", 0);
                theMotor.RotMaxMotorSpeed = ini.INI_RdInt("x6080_00", 0);
                theMotor.RotRatedSpeed = ini.INI_RdInt("x3098_00", 0);
            }
            if (theMotor.MotorTypeIsLinear)
            {
                theMotor.LinMotorLoad_g = ini.INI_RdInt("x3083_03", 0);
                theMotor.LinMotorVoltageConstant = ini.INI_RdInt("x3083_02", 0);
                theMotor.LinPitch = ini.INI_RdInt("x3083_01", 0);
                theMotor.LinMaxSpeed = ini.INI_RdInt("x3083_05", 0);
                theMotor.LinRatedSpeed_AtRecV = ini.INI_RdInt("x3083_04", 0);
            }

            // A missing sensor type reads as -1 and is cast to eThermalSensorType. Fault level,
            // warning level and feedback source are read only when the type is not None.
            theMotor.TempSensorType = (eThermalSensorType)ini.INI_RdInt("TempSensor", "x30C0_00", -1);
            if (theMotor.TempSensorType != eThermalSensorType.None)
            {
                theMotor.TemperatureFaultLevel = ini.INI_RdInt("x30C1_00", 0);
                theMotor.TemperatureWarnLevel_set(ini.INI_RdInt("x30C2_00", 0), true);
                theMotor.TempSensorDigFeedbackSource = (eDigitalFeedbackSource)ini.INI_RdInt("x30C3_00", 0);
            }

            // A new brake object replaces whatever the motor held, built from the MotorBrake
            // section's three values.
            theMotor.Brake = new PSD_Ax_MotorBrake() 
            {
                Type = (eBrakeType)ini.INI_RdInt("MotorBrake", "x30C8_00", 0), 
                OpenTimeDelay = (ushort)ini.INI_RdUInt("x30C9_00", 0),
                CloseTimeDelay = (ushort)ini.INI_RdUInt("x30CA_00", 0),
            };

            theMotor.FeedbackType = (eFeedbackType)ini.INI_RdInt("FeedBack", "x30D0_00", 0);
            // A new feedback object is built from the type before its fields are filled, replacing
            // any earlier one.
            theMotor.Feedback = new PSD_Ax_Feedback(theMotor.FeedbackType);
            theMotor.Feedback.InvertDirection = ini.INI_RdBool("x30D1_00", false);
            theMotor.Feedback.ResNumerator = ini.INI_RdInt("x608F_01", 0);
            theMotor.Feedback.ResDemoninator = ini.INI_RdInt("x608F_02", 0);
            theMotor.Feedback.ErrorCompensation = ini.INI_RdBool("x30D8_00", false);
            theMotor.Feedback.ZeroIndexTrack = ini.INI_RdBool("x30D6_00", false);
            theMotor.Feedback.ReferenceMarksBaseDistance = ini.INI_RdInt("x30D7_00", 0);
            // The pole count defaults to 2 when the key is absent, unlike most other values here,
            // which default to 0.
            theMotor.Feedback.NumberOfPoles = ini.INI_RdInt("x30D5_00", 2);
            theMotor.Feedback.FeedbackTypeName = ini.INI_RdStr("0x31B0_01", ""); // ASCII31B00100 FeedbackName

            // Commutation source goes through Int2eCommutationSource, where 2 maps to Feedback and
            // other numbers are cast as they are.
            theMotor.CommuSource = Int2eCommutationSource(ini.INI_RdInt("Commutation", "x30F8_00", 0));
            theMotor.CommuInvertDirection = ini.INI_RdBool("x30F9_00", false);
            theMotor.CommuAngle = ini.INI_RdInt("x30FA_00", 0);

            theMotor.Extension1.Nameplate_Revision = (byte)ini.INI_RdInt("MotorExtension1", "x30AA_00", 0);
            theMotor.Extension1.MotorSeriesTypeModel = (ushort)ini.INI_RdUInt("x30AB_00", 0);
            theMotor.Extension1.ProductionYearWeek = (ushort)ini.INI_RdUInt("x30AC_00", 0);
            theMotor.Extension1.ManufacturerCode = (byte)ini.INI_RdUInt("x30AD_00", 0);
            theMotor.Extension1.MotorCalibrationDate = ini.INI_RdStr("x6406_00", "");
            theMotor.Extension1.MotorServicePeriod = ini.INI_RdUInt("x6407_00", 0);
            theMotor.Extension1.Set_LdLqRatio((ushort)ini.INI_RdUInt("x3087_00", 0));
            theMotor.Extension1.AdditiveMassInertiaVariant = (eAdditiveInertiaMass)(byte)ini.INI_RdInt("x30A5_00", 0);
            theMotor.Extension1.BrakeHoldingTorque = ini.INI_RdUInt("x30CB_01", 0);
            theMotor.Extension1.BrakeHoldingForce = ini.INI_RdUInt("x30CB_02", 0);
            theMotor.Extension1.BrakeCurrentDemand = ini.INI_RdUInt("x30CC_00", 0);
            theMotor.Extension1.BrakeUnitInertia = ini.INI_RdUInt("x30CD_01", 0);
            theMotor.Extension1.BrakeUnitMass = ini.INI_RdUInt("x30CD_02", 0);
            theMotor.Extension1.AdditiveRotorInertia1 = ini.INI_RdUInt("x3093_00", 0);
            theMotor.Extension1.AdditiveRotorInertia2 = ini.INI_RdUInt("x3094_00", 0);
            theMotor.Extension1.AdditiveForcerMass1 = ini.INI_RdUInt("x3083_06", 0);
            theMotor.Extension1.AdditiveForcerMass2 = ini.INI_RdUInt("x3083_07", 0);
            theMotor.Extension1.ControlDampingFactorEMN = ini.INI_RdDouble("x30CE_00", 0d);
            theMotor.Extension1.AB_SectionAvailable = (byte)ini.INI_RdUInt("x3081_00", 0); // AlternativeDataSectionAvailable
            theMotor.Extension1.AB_UserSelection = (eUserselection)(byte)ini.INI_RdUInt("x3082_00", 0); // AltSecUserSelection
            theMotor.Extension1.FieldWeakening_OptimalTorque = (byte)ini.INI_RdUInt("x30A0_00", 0);
            theMotor.Extension1.AlphaAngleRated_115V = (sbyte)ini.INI_RdInt("x30A2_01", 0);
            theMotor.Extension1.AlphaAngleRated_230V = (sbyte)ini.INI_RdInt("x30A2_02", 0);
            theMotor.Extension1.AlphaAngleRated_400V = (sbyte)ini.INI_RdInt("x30A2_03", 0);
            theMotor.Extension1.AlphaAngleRated_480V = (sbyte)ini.INI_RdInt("x30A2_04", 0);
            theMotor.Extension1.AlphaAnglePeak = (sbyte)ini.INI_RdInt("x30A2_05", 0);
            theMotor.Extension1.ROT_RatedSpeed_115V = ini.INI_RdUInt("x309D_01", 0);
            theMotor.Extension1.LIN_RatedSpeed_115V = ini.INI_RdUInt("x3086_01", 0);
            theMotor.Extension1.ROT_RatedTorque_115V = ini.INI_RdUInt("x309D_02", 0);
            theMotor.Extension1.LIN_RatedForce_115V = ini.INI_RdUInt("x3086_02", 0);
            theMotor.Extension1.ROT_RatedCurrent_115V = ini.INI_RdUInt("x309D_03", 0);
            theMotor.Extension1.LIN_RatedCurrent_115V = ini.INI_RdUInt("x3086_03", 0);
            theMotor.Extension1.ROT_RatedSpeed_230V = ini.INI_RdUInt("x309D_04", 0);
            theMotor.Extension1.LIN_RatedSpeed_230V = ini.INI_RdUInt("x3086_04", 0);
            theMotor.Extension1.ROT_RatedTorque_230V = ini.INI_RdUInt("x309D_05", 0);
            theMotor.Extension1.LIN_RatedForce_230V = ini.INI_RdUInt("x3086_05", 0);
            theMotor.Extension1.ROT_RatedCurrent_230V = ini.INI_RdUInt("x309D_06", 0);
            theMotor.Extension1.LIN_RatedCurrent_230V = ini.INI_RdUInt("x3086_06", 0);
            theMotor.Extension1.ROT_RatedSpeed_400V = ini.INI_RdUInt("x309D_07", 0);
            theMotor.Extension1.LIN_RatedSpeed_400V = ini.INI_RdUInt("x3086_07", 0);
            theMotor.Extension1.ROT_RatedTorque_400V = ini.INI_RdUInt("x309D_08", 0);
            theMotor.Extension1.LIN_RatedForce_400V = ini.INI_RdUInt("x3086_08", 0);
            theMotor.Extension1.ROT_RatedCurrent_400V = ini.INI_RdUInt("x309D_09", 0);
            theMotor.Extension1.LIN_RatedCurrent_400V = ini.INI_RdUInt("x3086_09", 0);
            theMotor.Extension1.ROT_RatedSpeed_480V = ini.INI_RdUInt("x309D_0A", 0);
            theMotor.Extension1.LIN_RatedSpeed_480V = ini.INI_RdUInt("x3086_0A", 0);
            theMotor.Extension1.ROT_RatedTorque_480V = ini.INI_RdUInt("x309D_0B", 0);
            theMotor.Extension1.LIN_RatedForce_480V = ini.INI_RdUInt("x3086_0B", 0);
            theMotor.Extension1.ROT_RatedCurrent_480V = ini.INI_RdUInt("x309D_0C", 0);
            theMotor.Extension1.LIN_RatedCurrent_480V = ini.INI_RdUInt("x3086_0C", 0);
            // RANGE_SetIfZero substitutes the Extension1 default when the file holds 0 or a
            // negative number, so a missing saturation entry still gets a usable value.
            theMotor.Extension1.SaturationMinimalInductance = RANGE_SetIfZero(ini.INI_RdInt("x309C_03", 0), theMotor.Extension1.SaturationMinimalInductance_default);
            theMotor.Extension1.StartSaturation = RANGE_SetIfZero(ini.INI_RdInt("x309C_04", 0), theMotor.Extension1.StartSaturation_default);
            theMotor.Extension1.EndSaturation = RANGE_SetIfZero(ini.INI_RdInt("x309C_05", 0), theMotor.Extension1.EndSaturation_default);
            theMotor.Extension1.AB_SectionUsageDescription = ini.INI_RdStr("x309E_01", ""); // visString AlternativeSectionUsageDescription;
            theMotor.Extension1.AB_StallCurrent = ini.INI_RdUInt("x309E_02", 0);
            theMotor.Extension1.AB_PeakCurrent = ini.INI_RdUInt("x309E_04", 0);
            theMotor.Extension1.AB_PeakCurrentTime = ini.INI_RdUInt("x309E_03", 0);
            theMotor.Extension1.AB_ThermalTimeConstant = ini.INI_RdUInt("x309E_05", 0);
            theMotor.Extension1.AB_ROT_RatedSpeed_115V = ini.INI_RdUInt("x309F_01", 0);
            theMotor.Extension1.AB_LIN_RatedSpeed_115V = ini.INI_RdUInt("x30A4_01", 0);
            theMotor.Extension1.AB_ROT_RatedTorque_115V = ini.INI_RdUInt("x309F_02", 0);
            theMotor.Extension1.AB_LIN_RatedForce_115V = ini.INI_RdUInt("x30A4_02", 0);
            theMotor.Extension1.AB_ROT_RatedCurrent_115V = ini.INI_RdUInt("x309F_03", 0);
            theMotor.Extension1.AB_LIN_RatedCurrent_115V = ini.INI_RdUInt("x30A4_03", 0);
            theMotor.Extension1.AB_ROT_RatedSpeed_230V = ini.INI_RdUInt("x309F_04", 0);
            theMotor.Extension1.AB_LIN_RatedSpeed_230V = ini.INI_RdUInt("x30A4_04", 0);
            theMotor.Extension1.AB_ROT_RatedTorque_230V = ini.INI_RdUInt("x309F_05", 0);
            theMotor.Extension1.AB_LIN_RatedForce_230V = ini.INI_RdUInt("x30A4_05", 0);
            theMotor.Extension1.AB_ROT_RatedCurrent_230V = ini.INI_RdUInt("x309F_06", 0);
            theMotor.Extension1.AB_LIN_RatedCurrent_230V = ini.INI_RdUInt("x30A4_06", 0);
            theMotor.Extension1.AB_ROT_RatedSpeed_400V = ini.INI_RdUInt("x309F_07", 0);
            theMotor.Extension1.AB_LIN_RatedSpeed_400V = ini.INI_RdUInt("x30A4_07", 0);
            theMotor.Extension1.AB_ROT_RatedTorque_400V = ini.INI_RdUInt("x309F_08", 0);
            theMotor.Extension1.AB_LIN_RatedForce_400V = ini.INI_RdUInt("x30A4_08", 0);
            theMotor.Extension1.AB_ROT_RatedCurrent_400V = ini.INI_RdUInt("x309F_09", 0);
            theMotor.Extension1.AB_LIN_RatedCurrent_400V = ini.INI_RdUInt("x30A4_09", 0);
            theMotor.Extension1.AB_ROT_RatedSpeed_480V = ini.INI_RdUInt("x309F_0A", 0);
            theMotor.Extension1.AB_LIN_RatedSpeed_480V = ini.INI_RdUInt("x30A4_0A", 0);
            theMotor.Extension1.AB_ROT_RatedTorque_480V = ini.INI_RdUInt("x309F_0B", 0);
            theMotor.Extension1.AB_LIN_RatedForce_480V = ini.INI_RdUInt("x30A4_0B", 0);
            theMotor.Extension1.AB_ROT_RatedCurrent_480V = ini.INI_RdUInt("x309F_0C", 0);
            theMotor.Extension1.AB_LIN_RatedCurrent_480V = ini.INI_RdUInt("x30A4_0C", 0);
            // The alternative-section saturation values use the uint overload, which replaces only
            // an exact 0, with the main section's defaults converted to uint.
            theMotor.Extension1.AB_SaturationMinimalInductance = RANGE_SetIfZero(ini.INI_RdUInt("x309E_06", 0), (uint)theMotor.Extension1.SaturationMinimalInductance_default);
            theMotor.Extension1.AB_StartSaturation = RANGE_SetIfZero(ini.INI_RdUInt("x309E_07", 0), (uint)theMotor.Extension1.StartSaturation_default);
            theMotor.Extension1.AB_EndSaturation = RANGE_SetIfZero(ini.INI_RdUInt("x309E_08", 0), (uint)theMotor.Extension1.EndSaturation_default);
            // Marks the extension data as coming from a motor file import.
            theMotor.Extension1.FromSource = eSource.ImportFromMotorFile;

            // RP_Active defaults to true when the key is absent.
            theMotor.Extension1.RP_Active = ini.INI_RdBool("x308B_00", true);
            // Both motor types copy RatedCurrent into RP__Current, so the rated current just read
            // also becomes the reference-point current.
            if (theMotor.MotorTypeIsRotative)
            {
                theMotor.Extension1.RP__Current = theMotor.RatedCurrent;
            }
            if (theMotor.MotorTypeIsLinear)
            {
                theMotor.Extension1.RP__Current = theMotor.RatedCurrent;
            }

            // The reference point is recalculated through RP_Update when it is flagged invalid or
            // switched off; thePSD is used only for this call.
            if (theMotor.Extension1.RP_IsInvalid2 || !theMotor.Extension1.RP_Active)
            {
                theMotor.Extension1.RP_Update(thePSD);
            }

            return theMotor;
        }

        /// <summary>
        /// Writes the motor as an ini-style text file that PSD_ImportMotorFromFile2 can read back:
        /// '; ' comment lines, [section] headers and xIIII_SS=value lines. It returns false without
        /// touching any file when the target lies inside the DB motor folder. Otherwise it
        /// overwrites the file and returns true.
        /// </summary>
        public static bool PSD_ExportMotorToFile2(string exportFilePath, PSD_Ax_Motor theMotor)
        {
            // Case-insensitive prefix test, so any path under PATH_DB_MOTOR, including its
            // subfolders, is refused.
            if (exportFilePath.ToLower().StartsWith(PATH_DB_MOTOR.ToLower()))
            {
                GUI_ShowError("Couldn't save motor", "No rights to export motor to this path !");
                return false;
            }

            // The false argument makes the writer overwrite an existing file instead of appending
            // to it.
            StreamWriter sw = new StreamWriter(exportFilePath, false, System.Text.Encoding.Default);
                    
            // force to store motor data to user defined motor ... otherwise it can't be imported !
            theMotor.SetModifiedFlag();
            // Series type and manufacturer code are saved before SetMotorToUserModel and restored
            // after writing. The motor in memory keeps its identity while the file carries the
            // user-model values.
            ushort oobTypenr = theMotor.Extension1.MotorSeriesTypeModel;
            byte oobManu = theMotor.Extension1.ManufacturerCode;
            theMotor.SetMotorToUserModel();
            
            // Header lines identify the format version and the program version that wrote the
            // file.
            PSD_WrComment(sw, string.Format("META DATA v3  <{0}>", PSD_ServoManager_VersionStr));
            PSD_WrComment(sw, string.Format(" export {0} from {1} {2}", DateTime.Now.ToString(), Environment.UserName, Environment.MachineName));
            PSD_WrComment(sw, "");
            PSD_WrComment(sw, "");

            PSD_WrComment3(sw, "Basic motor data");
            PSD_WrSection(sw, "Motor");
            PSD_WrComment(sw, "Motor name");
            PSD_WrValuePair(sw, 0x3084, 0, theMotor.MotorName);
            PSD_WrComment2(sw, "Motor catalog address");
            PSD_WrValuePair(sw, 0x6405, 0, theMotor.HttpMotorCatalogAdress);
            PSD_WrComment2(sw, "Motor remark");
            PSD_WrValuePair(sw, "Remark", theMotor.MotorRemark);
            PSD_WrComment2(sw, "Motor manufacturer");            
            PSD_WrValuePair(sw, 0x6404, 0, theMotor.Manufacturer);            
            
            PSD_WrComment2(sw, "Motor type: " + theMotor.MotorType.ToString());
            PSD_WrComment(sw, " rot motor = 0x000A =    10");
            PSD_WrComment(sw, " lin motor = 0x800A = 32778");
            // The numeric type value goes under 0x6402; the two comment lines above give the
            // values for rotative and linear motors.
            PSD_WrValuePair(sw, 0x6402, 0, ((ushort)theMotor.MotorType).ToString());

            PSD_WrComment2(sw, "max Motor voltage [V]");
            PSD_WrValuePair(sw, 0x308D, 0, theMotor.MaxMainVoltage);
            PSD_WrComment2(sw, "Motor rated current [mA]");
            // Key 0x6075 is filled from RP__Current. Import reads that key into RatedCurrent and
            // then copies it into RP__Current, so a round trip keeps the value.
            PSD_WrValuePair(sw, 0x6075, 0, theMotor.Extension1.RP__Current);
            PSD_WrComment2(sw, "Motor stall current [mA]");
            PSD_WrValuePair(sw, 0x308A, 0, theMotor.StallCurrent);
            PSD_WrComment2(sw, "Motor peak current [mA]");
            PSD_WrValuePair(sw, 0x309A, 0, theMotor.PeakCurrent);
            PSD_WrComment2(sw, "Motor peak current time [ms]");
            PSD_WrValuePair(sw, 0x308C, 0, theMotor.PeakCurrentTime);
            PSD_WrComment2(sw, "Motor thermal time constant [s]");
            PSD_WrValuePair(sw, 0x309B, 0, theMotor.ThermalTimeConstant);
            PSD_WrComment2(sw, "Motor winding resistance phase to phase [mOhm]");
            PSD_WrValuePair(sw, 0x3088, 0, theMotor.Resistance);
            PSD_WrComment2(sw, "Motor winding inductance phase to phase [uH]");
            PSD_WrValuePair(sw, 0x3089, 0, theMotor.Inductance);
 
            // Rated speed in both type blocks comes from RP__Speed, the reference-point speed.
            if (theMotor.MotorTypeIsRotative)
            {
                PSD_WrComment3(sw, "Rotative motor data");
                PSD_WrComment2(sw, "Motor pole number");
                PSD_WrValuePair(sw, 0x308E, 0, theMotor.NumberOfPoles);
                PSD_WrComment2(sw, "Motor inertia [kgmm²]");
                PSD_WrValuePair(sw, 0x3092, 0, theMotor.RotMotorInertia);
                PSD_WrComment2(sw, "Voltage constant (back EMF) [Vpeak_phase_phase/Krpm]");
                PSD_WrValuePair(sw, 0x3090, 0, theMotor.RotMotorVoltageConstant);
                PSD_WrComment2(sw, "Max mechanical speed [rpm]");
                PSD_WrValuePair(sw, 0x6080, 0, theMotor.RotMaxMotorSpeed);
                PSD_WrComment2(sw, "Rated motor speed [rpm]");
                PSD_WrValuePair(sw, 0x3098, 0, theMotor.Extension1.RP__Speed);
            }

            if (theMotor.MotorTypeIsLinear)
            {
                PSD_WrComment3(sw, "Linear motor data");
                PSD_WrComment2(sw, "Motor load [g]");
                PSD_WrValuePair(sw, 0x3083, 3, theMotor.LinMotorLoad_g);
                PSD_WrComment2(sw, "Motor voltage constant (back EMF) [Vpeak_phase_phase/(m/s)]");
                PSD_WrValuePair(sw, 0x3083, 2, theMotor.LinMotorVoltageConstant);
                PSD_WrComment2(sw, "Motor pitch [um]");
                PSD_WrValuePair(sw, 0x3083, 1, theMotor.LinPitch);
                PSD_WrComment2(sw, "Maximum motor speed [mm/s]");
                PSD_WrValuePair(sw, 0x3083, 5, theMotor.LinMaxSpeed);
                PSD_WrComment2(sw, "Rated motor speed");
                PSD_WrValuePair(sw, 0x3083, 4, theMotor.Extension1.RP__Speed);
            }

            // The section names written here match the ones the importer asks for, so keys land in
            // the same groups on the way back.
            PSD_WrComment3(sw, "TempSensor");
            PSD_WrSection(sw, "TempSensor");
            
            PSD_WrComment2(sw, "SensorType: " + theMotor.TempSensorType.ToString());
            PSD_WrValuePair(sw, 0x30C0, 0, (int)theMotor.TempSensorType);
            PSD_WrComment2(sw, "Temperature fault level [Ohm]");
            PSD_WrValuePair(sw, 0x30C1, 0, theMotor.TemperatureFaultLevel);
            PSD_WrComment2(sw, "Temperature warning level [Ohm]");
            PSD_WrValuePair(sw, 0x30C2, 0, theMotor.TemperatureWarnLevel);
            PSD_WrComment2(sw, "Digital feedback source");
            PSD_WrValuePair(sw, 0x30C3, 0, (int)theMotor.TempSensorDigFeedbackSource);

            PSD_WrComment3(sw, "MotorBrake");
            PSD_WrSection(sw, "MotorBrake");
            PSD_WrComment2(sw, "BrakeType: " + theMotor.Brake.Type.ToString());
            PSD_WrValuePair(sw, 0x30C8, 0, (int)theMotor.Brake.Type);
            PSD_WrComment2(sw, "Open time delay [ms]");
            PSD_WrValuePair(sw, 0x30C9, 0, (int)theMotor.Brake.OpenTimeDelay);
            PSD_WrComment2(sw, "Close time delay [ms]");
            PSD_WrValuePair(sw, 0x30CA, 0, (int)theMotor.Brake.CloseTimeDelay);

            PSD_WrComment3(sw, "MotorExtension1");
            PSD_WrSection(sw, "MotorExtension1");
            PSD_WrComment2(sw, "Revision of motor dataSet");
            PSD_WrValuePair(sw, 0x30AA, 0, (int)theMotor.Extension1.Nameplate_Revision);
            PSD_WrComment2(sw, string.Format("Motor series type model: {0}", theMotor.Extension1.MotorSeriesTypeModelStr));
            PSD_WrValuePair(sw, 0x30AB, 0, (int)theMotor.Extension1.MotorSeriesTypeModel); 
            PSD_WrComment2(sw, "Production year / week");
            PSD_WrValuePair(sw, 0x30AC, 0, (int)theMotor.Extension1.ProductionYearWeek);
            PSD_WrComment2(sw, "Manufacturer code");
            PSD_WrValuePair(sw, 0x30AD, 0, (int)theMotor.Extension1.ManufacturerCode);
            PSD_WrComment2(sw, "Motor calibration date");
            PSD_WrValuePair(sw, 0x6406, 0, theMotor.Extension1.MotorCalibrationDate);
            PSD_WrComment2(sw, "Motor service period");
            PSD_WrValuePair(sw, 0x6407, 0, theMotor.Extension1.MotorServicePeriod.ToString());
            PSD_WrComment2(sw, "Ld Lq ratio");
            PSD_WrValuePair(sw, 0x3087, 0, (int)theMotor.Extension1.LdLqRatio);
            PSD_WrComment2(sw, "Additive mass inertia variant");
            PSD_WrValuePair(sw, 0x30A5, 0, ((byte)theMotor.Extension1.AdditiveMassInertiaVariant).ToString());
            PSD_WrComment2(sw, "Reference point active");            
            PSD_WrValuePair(sw, 0x308B, 0, CVT_Bool2Str(theMotor.Extension1.RP_Active));

            // Linear motors store brake force, brake mass and forcer masses. Rotative motors store
            // holding torque, brake inertia and rotor inertias, under the sibling subindices of
            // the same objects.
            if (theMotor.MotorTypeIsLinear)
            {
                PSD_WrComment2(sw, "Brake holding force [mN]");
                PSD_WrValuePair(sw, 0x30CB, 2, theMotor.Extension1.BrakeHoldingForce.ToString());
                PSD_WrComment2(sw, "Brake - massbrake [g]");
                PSD_WrValuePair(sw, 0x30CD, 2, theMotor.Extension1.BrakeUnitMass.ToString());                
                PSD_WrComment2(sw, "Rotor forcer mass [g]"); 
                PSD_WrValuePair(sw, 0x3083, 6, theMotor.Extension1.AdditiveForcerMass1.ToString());                
                PSD_WrValuePair(sw, 0x3083, 7, theMotor.Extension1.AdditiveForcerMass2.ToString());                
                
                PSD_WrComment2(sw, "LIN rated speed 115V [mm/s]");
                PSD_WrValuePair(sw, 0x3086, 1, theMotor.Extension1.LIN_RatedSpeed_115V);
                PSD_WrComment2(sw, "LIN rated force 115V [mN]");
                PSD_WrValuePair(sw, 0x3086, 2, theMotor.Extension1.LIN_RatedForce_115V);
                PSD_WrComment2(sw, "LIN rated current 115V [mA]");
                PSD_WrValuePair(sw, 0x3086, 3, theMotor.Extension1.LIN_RatedCurrent_115V);
                PSD_WrComment2(sw, "LIN rated speed 230V [mm/s]");
                PSD_WrValuePair(sw, 0x3086, 4, theMotor.Extension1.LIN_RatedSpeed_230V);
                PSD_WrComment2(sw, "LIN rated force 230V [mN]");
                PSD_WrValuePair(sw, 0x3086, 5, theMotor.Extension1.LIN_RatedForce_230V);
                PSD_WrComment2(sw, "LIN rated current 230V [mA]");
                PSD_WrValuePair(sw, 0x3086, 6, theMotor.Extension1.LIN_RatedCurrent_230V);
                PSD_WrComment2(sw, "LIN rated speed 400V [mm/s]");
                PSD_WrValuePair(sw, 0x3086, 7, theMotor.Extension1.LIN_RatedSpeed_400V);
                PSD_WrComment2(sw, "LIN rated force 400V [mN]");
                PSD_WrValuePair(sw, 0x3086, 8, theMotor.Extension1.LIN_RatedForce_400V);
                PSD_WrComment2(sw, "LIN rated current 400V [mA]");
                PSD_WrValuePair(sw, 0x3086, 9, theMotor.Extension1.LIN_RatedCurrent_400V);
                PSD_WrComment2(sw, "LIN rated speed 480V [mm/s]");
                PSD_WrValuePair(sw, 0x3086, 10, theMotor.Extension1.LIN_RatedSpeed_480V);
                PSD_WrComment2(sw, "LIN rated force 480V [mN]");
                PSD_WrValuePair(sw, 0x3086, 11, theMotor.Extension1.LIN_RatedForce_480V);
                PSD_WrComment2(sw, "LIN rated current 480V [mA]");
                PSD_WrValuePair(sw, 0x3086, 12, theMotor.Extension1.LIN_RatedCurrent_480V);
            }

            if (theMotor.MotorTypeIsRotative)
            {
                PSD_WrComment2(sw, "Brake holding torque [mNm]");
                PSD_WrValuePair(sw, 0x30CB, 1, theMotor.Extension1.BrakeHoldingTorque.ToString());
                PSD_WrComment2(sw, "Brake unit inertia [kgmm²]");
                PSD_WrValuePair(sw, 0x30CD, 1, theMotor.Extension1.BrakeUnitInertia.ToString());
                
                PSD_WrComment2(sw, "Additive Rotor inertia [kgmm²]");
                PSD_WrValuePair(sw, 0x3093, 0, theMotor.Extension1.AdditiveRotorInertia1.ToString());
                PSD_WrValuePair(sw, 0x3094, 0, theMotor.Extension1.AdditiveRotorInertia2.ToString());
                PSD_WrComment2(sw, "ROT rated speed 115V [rpm]");
                PSD_WrValuePair(sw, 0x309D, 1, theMotor.Extension1.ROT_RatedSpeed_115V);
                PSD_WrComment2(sw, "ROT rated torque 115V [mNm]");
                PSD_WrValuePair(sw, 0x309D, 2, theMotor.Extension1.ROT_RatedTorque_115V);
                PSD_WrComment2(sw, "ROT rated current 115V [mA]");
                PSD_WrValuePair(sw, 0x309D, 3, theMotor.Extension1.ROT_RatedCurrent_115V);
                PSD_WrComment2(sw, "ROT rated speed 230V [rpm]");
                PSD_WrValuePair(sw, 0x309D, 4, theMotor.Extension1.ROT_RatedSpeed_230V);
                PSD_WrComment2(sw, "ROT rated torque 230V [mNm]");
                PSD_WrValuePair(sw, 0x309D, 5, theMotor.Extension1.ROT_RatedTorque_230V);
                PSD_WrComment2(sw, "ROT rated current 230V [mA]");
                PSD_WrValuePair(sw, 0x309D, 6, theMotor.Extension1.ROT_RatedCurrent_230V);
                PSD_WrComment2(sw, "ROT rated speed 400V [rpm]");
                PSD_WrValuePair(sw, 0x309D, 7, theMotor.Extension1.ROT_RatedSpeed_400V);
                PSD_WrComment2(sw, "ROT rated torque 400V [mNm]");
                PSD_WrValuePair(sw, 0x309D, 8, theMotor.Extension1.ROT_RatedTorque_400V);
                PSD_WrComment2(sw, "ROT rated current 400V [mA]");
                PSD_WrValuePair(sw, 0x309D, 9, theMotor.Extension1.ROT_RatedCurrent_400V);
                PSD_WrComment2(sw, "ROT rated speed 480V [rpm]");
                PSD_WrValuePair(sw, 0x309D, 10, theMotor.Extension1.ROT_RatedSpeed_480V);
                PSD_WrComment2(sw, "ROT rated torque 480V [mNm]");
                PSD_WrValuePair(sw, 0x309D, 11, theMotor.Extension1.ROT_RatedTorque_480V);
                PSD_WrComment2(sw, "ROT rated current 480V [mA]");
                PSD_WrValuePair(sw, 0x309D, 12, theMotor.Extension1.ROT_RatedCurrent_480V);                
            }

            // From here on, the values are written for both motor types.
            PSD_WrComment2(sw, "Brake Current Demand [mA]");
            PSD_WrValuePair(sw, 0x30CC, 0, theMotor.Extension1.BrakeCurrentDemand.ToString());
            PSD_WrComment2(sw, "Control damping factor EMN");
            PSD_WrValuePair(sw, 0x30CE, 0, theMotor.Extension1.ControlDampingFactorEMN.ToString());
            PSD_WrComment2(sw, "Alternative data section available");
            PSD_WrValuePair(sw, 0x3081, 0, (int)theMotor.Extension1.AB_SectionAvailable);
            PSD_WrComment2(sw, "Field weakening optimal Torque");
            PSD_WrValuePair(sw, 0x30A0, 0, (int)theMotor.Extension1.FieldWeakening_OptimalTorque);
            PSD_WrComment2(sw, "Alpha angle rated 115V [deg]");
            PSD_WrValuePair(sw, 0x30A2, 1, (int)theMotor.Extension1.AlphaAngleRated_115V);
            PSD_WrComment2(sw, "Alpha angle rated 230V [deg]");
            PSD_WrValuePair(sw, 0x30A2, 2, (int)theMotor.Extension1.AlphaAngleRated_230V);
            PSD_WrComment2(sw, "Alpha angle rated 400V [deg]");
            PSD_WrValuePair(sw, 0x30A2, 3, (int)theMotor.Extension1.AlphaAngleRated_400V);
            PSD_WrComment2(sw, "Alpha angle rated 480V [deg]");
            PSD_WrValuePair(sw, 0x30A2, 4, (int)theMotor.Extension1.AlphaAngleRated_480V);
            PSD_WrComment2(sw, "Alpha angle peak [deg]");
            PSD_WrValuePair(sw, 0x30A2, 5, (int)theMotor.Extension1.AlphaAnglePeak);
            PSD_WrComment2(sw, "Saturation minimal inductance [%]");
            PSD_WrValuePair(sw, 0x309C, 3, theMotor.Extension1.SaturationMinimalInductance);
            PSD_WrComment2(sw, "Start saturation [%]");
            PSD_WrValuePair(sw, 0x309C, 4, theMotor.Extension1.StartSaturation);
            PSD_WrComment2(sw, "End saturation [%]");
            PSD_WrValuePair(sw, 0x309C, 5, theMotor.Extension1.EndSaturation);
            PSD_WrComment2(sw, "AB user selection");
            PSD_WrValuePair(sw, 0x3082, 0, (int)(byte)theMotor.Extension1.AB_UserSelection);
            PSD_WrComment2(sw, "AB section usage description");
            PSD_WrValuePair(sw, 0x309E, 1, theMotor.Extension1.AB_SectionUsageDescription);
            PSD_WrComment2(sw, "AB stall current [mA]");
            PSD_WrValuePair(sw, 0x309E, 2, theMotor.Extension1.AB_StallCurrent);
            PSD_WrComment2(sw, "AB peak current [mA]");
            PSD_WrValuePair(sw, 0x309E, 4, theMotor.Extension1.AB_PeakCurrent);
            PSD_WrComment2(sw, "AB peak current time [ms]");
            PSD_WrValuePair(sw, 0x309E, 3, theMotor.Extension1.AB_PeakCurrentTime);
            PSD_WrComment2(sw, "AB thermal time constant [s]");
            PSD_WrValuePair(sw, 0x309E, 5, theMotor.Extension1.AB_ThermalTimeConstant);
            
            // Alternative-section rated values follow the same split: subindices 1..12 of 0x309F
            // for rotative motors and of 0x30A4 for linear ones, ordered speed, torque or force,
            // then current for 115, 230, 400 and 480 V.
            if (theMotor.MotorTypeIsRotative)
            {
                PSD_WrComment2(sw, "AB ROT rated speed 115V [rpm]");
                PSD_WrValuePair(sw, 0x309F, 1, theMotor.Extension1.AB_ROT_RatedSpeed_115V);
                PSD_WrComment2(sw, "AB ROT rated torque 115V [mNm]");
                PSD_WrValuePair(sw, 0x309F, 2, theMotor.Extension1.AB_ROT_RatedTorque_115V);
                PSD_WrComment2(sw, "AB ROT rated current 115V [mA]");
                PSD_WrValuePair(sw, 0x309F, 3, theMotor.Extension1.AB_ROT_RatedCurrent_115V);
                PSD_WrComment2(sw, "AB ROT rated speed 230V [rpm]");
                PSD_WrValuePair(sw, 0x309F, 4, theMotor.Extension1.AB_ROT_RatedSpeed_230V);
                PSD_WrComment2(sw, "AB ROT rated torque 230V [mNm]");
                PSD_WrValuePair(sw, 0x309F, 5, theMotor.Extension1.AB_ROT_RatedTorque_230V);
                PSD_WrComment2(sw, "AB ROT rated current 230V [mA]");
                PSD_WrValuePair(sw, 0x309F, 6, theMotor.Extension1.AB_ROT_RatedCurrent_230V);
                PSD_WrComment2(sw, "AB ROT rated speed 400V [rpm]");
                PSD_WrValuePair(sw, 0x309F, 7, theMotor.Extension1.AB_ROT_RatedSpeed_400V);
                PSD_WrComment2(sw, "AB ROT rated torque 400V [mNm]");
                PSD_WrValuePair(sw, 0x309F, 8, theMotor.Extension1.AB_ROT_RatedTorque_400V);
                PSD_WrComment2(sw, "AB ROT rated current 400V [mA]");
                PSD_WrValuePair(sw, 0x309F, 9, theMotor.Extension1.AB_ROT_RatedCurrent_400V);
                PSD_WrComment2(sw, "AB ROT rated speed 480V [rpm]");
                PSD_WrValuePair(sw, 0x309F, 10, theMotor.Extension1.AB_ROT_RatedSpeed_480V);
                PSD_WrComment2(sw, "AB ROT rated torque 480V [mNm]");
                PSD_WrValuePair(sw, 0x309F, 11, theMotor.Extension1.AB_ROT_RatedTorque_480V);
                PSD_WrComment2(sw, "AB ROT rated current 480V [mA]");
                PSD_WrValuePair(sw, 0x309F, 12, theMotor.Extension1.AB_ROT_RatedCurrent_480V);
            }
            
            if (theMotor.MotorTypeIsLinear)
            {
                PSD_WrComment2(sw, "AB LIN rated speed 115V [mm/s]");
                PSD_WrValuePair(sw, 0x30A4, 1, theMotor.Extension1.AB_LIN_RatedSpeed_115V);
                PSD_WrComment2(sw, "AB LIN rated force 115V [mN]");
                PSD_WrValuePair(sw, 0x30A4, 2, theMotor.Extension1.AB_LIN_RatedForce_115V);
                PSD_WrComment2(sw, "AB LIN rated current 115V [mA]");
                PSD_WrValuePair(sw, 0x30A4, 3, theMotor.Extension1.AB_LIN_RatedCurrent_115V);
                PSD_WrComment2(sw, "AB LIN rated speed 230V [mm/s]");
                PSD_WrValuePair(sw, 0x30A4, 4, theMotor.Extension1.AB_LIN_RatedSpeed_230V);
                PSD_WrComment2(sw, "AB LIN rated force 230V [mN]");
                PSD_WrValuePair(sw, 0x30A4, 5, theMotor.Extension1.AB_LIN_RatedForce_230V);
                PSD_WrComment2(sw, "AB LIN rated current 230V [mA]");
                PSD_WrValuePair(sw, 0x30A4, 6, theMotor.Extension1.AB_LIN_RatedCurrent_230V);
                PSD_WrComment2(sw, "AB LIN rated speed 400V [mm/s]");
                PSD_WrValuePair(sw, 0x30A4, 7, theMotor.Extension1.AB_LIN_RatedSpeed_400V);
                PSD_WrComment2(sw, "AB LIN rated force 400V [mN]");
                PSD_WrValuePair(sw, 0x30A4, 8, theMotor.Extension1.AB_LIN_RatedForce_400V);
                PSD_WrComment2(sw, "AB LIN rated current 400V [mA]");
                PSD_WrValuePair(sw, 0x30A4, 9, theMotor.Extension1.AB_LIN_RatedCurrent_400V);
                PSD_WrComment2(sw, "AB LIN rated speed 480V [mm/s]");
                PSD_WrValuePair(sw, 0x30A4, 10, theMotor.Extension1.AB_LIN_RatedSpeed_480V);
                PSD_WrComment2(sw, "AB LIN rated force 480V [mN]");
                PSD_WrValuePair(sw, 0x30A4, 11, theMotor.Extension1.AB_LIN_RatedForce_480V);
                PSD_WrComment2(sw, "AB LIN rated current 480V [mA]");
                PSD_WrValuePair(sw, 0x30A4, 12, theMotor.Extension1.AB_LIN_RatedCurrent_480V);
            }

            PSD_WrComment2(sw, "AB Saturation minimal inductance [%]");
            PSD_WrValuePair(sw, 0x309E, 6, theMotor.Extension1.AB_SaturationMinimalInductance);
            PSD_WrComment2(sw, "AB Start saturation [%]");
            PSD_WrValuePair(sw, 0x309E, 7, theMotor.Extension1.AB_StartSaturation);
            PSD_WrComment2(sw, "AB End saturation [%]");
            PSD_WrValuePair(sw, 0x309E, 8, theMotor.Extension1.AB_EndSaturation);

            // Commutation source is written as its enum number; the inversion flag goes out as an
            // int property.
            PSD_WrComment3(sw, "Commutation");
            PSD_WrSection(sw, "Commutation");
            PSD_WrComment2(sw, "Commutation source " + theMotor.CommuSource.ToString());
            PSD_WrValuePair(sw, 0x30F8, 0, (int)theMotor.CommuSource);
            PSD_WrComment2(sw, "Invert commutation direction");
            PSD_WrValuePair(sw, 0x30F9, 0, theMotor.CommuInvertDirectionInt);
            PSD_WrComment2(sw, "commutation angle [°]");
            PSD_WrValuePair(sw, 0x30FA, 0, theMotor.CommuAngle);
            PSD_WrComment2(sw, "Invert commutation hall direction");
            PSD_WrComment3(sw, "Feedback");
            PSD_WrSection(sw, "Feedback");

            PSD_WrComment2(sw, "Feedback type: " + theMotor.Feedback.Type.ToString());
            PSD_WrValuePair(sw, 0x30D0, 0, (int)theMotor.Feedback.Type);      
            PSD_WrComment2(sw, "Invert feedback sensor direction");
            PSD_WrValuePair(sw, 0x30D1, 0, CVT_Bool2Str(theMotor.Feedback.InvertDirection));
            PSD_WrComment2(sw, "Numerator Encoder Resolution");
            PSD_WrValuePair(sw, 0x608F, 1, theMotor.Feedback.ResNumerator);
            PSD_WrComment2(sw, "Denominator Encoder Resolution");
            PSD_WrValuePair(sw, 0x608F, 2, theMotor.Feedback.ResDemoninator);
            PSD_WrComment2(sw, "Feedback zero by index track");
            PSD_WrValuePair(sw, 0x30D6, 0, theMotor.Feedback.ZeroIndexTrackInt);
            PSD_WrComment2(sw, "Reference mark base distance");
            PSD_WrValuePair(sw, 0x30D7, 0, theMotor.Feedback.ReferenceMarksBaseDistance);
            PSD_WrComment2(sw, "Feedback error compensation");
            PSD_WrValuePair(sw, 0x30D8, 0, CVT_Bool2Str(theMotor.Feedback.ErrorCompensation));
            PSD_WrComment2(sw, "Feedback Number of poles");
            PSD_WrValuePair(sw, 0x30D5, 0, theMotor.Feedback.NumberOfPoles);
            PSD_WrComment3(sw, "End of file");
            // Closing the writer flushes the buffered text to disk.
            sw.Close();

            // restore seriestype

            theMotor.Extension1.MotorSeriesTypeModel = oobTypenr;
            theMotor.Extension1.ManufacturerCode = oobManu;

            return true;
        }

        /// <summary>
        /// Parses one ';'-separated record from PSD_ExportMotorToCSV. The first field must be
        /// "MOT", and null, empty or records with 12 fields or fewer return null. Fields are read
        /// by fixed position: 1..15 basic data, 16..20 type data, 22..25 sensor, 27..29 brake,
        /// 31..40 nameplate, 42..57 type extension, 59..77 shared extension, 79..90 alternative
        /// section, 92..94, 96..99 commutation and 101..108 feedback. The positions skipped in
        /// between hold the resXX markers. Each Parse call throws on a malformed field.
        /// </summary>
        public static PSD_Ax_Motor PSD_ImportMotorFromCSV(string csv)
        {
            if (string.IsNullOrEmpty(csv)) return null;
            string[] s = csv.Split(new char[] { ';' });
            if (s.Length <= 12) return null;
            if (s[0] != "MOT") return null;

            PSD_Ax_Motor theMotor = new PSD_Ax_Motor();
            theMotor.MotorName = s[1];
            theMotor.HttpMotorCatalogAdress = s[2];
            theMotor.MotorRemark = s[3];
            theMotor.BmpName = s[4];
            theMotor.Manufacturer = s[5];
            // Set first because positions 16..20, 42..57 and 79..90 carry rotative or linear
            // values depending on the type; both record kinds share those positions.
            theMotor.Set_NewMotorType(ushort.Parse(s[6]));
            theMotor.MaxMainVoltage = int.Parse(s[7]);
            // Position 8 goes into RP__Current, since the export writes RP__Current there.
            theMotor.Extension1.RP__Current = uint.Parse(s[8]);
            theMotor.StallCurrent = int.Parse(s[9]);
            theMotor.PeakCurrent = int.Parse(s[10]);
            theMotor.PeakCurrentTime = int.Parse(s[11]);
            theMotor.ThermalTimeConstant = int.Parse(s[12]);
            theMotor.Resistance = int.Parse(s[13]);
            theMotor.Inductance = int.Parse(s[14]);
            theMotor.CatPath = s[15];

            if (theMotor.MotorTypeIsRotative)
            {
                theMotor.NumberOfPoles = int.Parse(s[16]);
                theMotor.RotMotorInertia = int.Parse(s[17]);
                theMotor.RotMotorVoltageConstant = int.Parse(s[18]);
                theMotor.RotMaxMotorSpeed = int.Parse(s[19]);
                theMotor.Extension1.RP__Speed = uint.Parse(s[20]);
            }
            if (theMotor.MotorTypeIsLinear)
            {
                theMotor.LinMotorLoad_g = int.Parse(s[16]);
                theMotor.LinMotorVoltageConstant = int.Parse(s[17]);
                theMotor.LinPitch = int.Parse(s[18]);
                theMotor.LinMaxSpeed = int.Parse(s[19]);
                theMotor.Extension1.RP__Speed = uint.Parse(s[20]);
            }

            // Position 21 carries the res03 marker and is skipped.
            theMotor.TempSensorType = (eThermalSensorType)uint.Parse(s[22]);
            theMotor.TemperatureFaultLevel = int.Parse(s[23]);
            theMotor.TemperatureWarnLevel_set(int.Parse(s[24]), false);
            theMotor.TempSensorDigFeedbackSource = (eDigitalFeedbackSource)int.Parse(s[25]);
            // s[26] .. obsolete (free) for older motordata file format v2
            theMotor.Brake.Type = (eBrakeType)int.Parse(s[27]);
            theMotor.Brake.OpenTimeDelay = ushort.Parse(s[28]);
            theMotor.Brake.CloseTimeDelay = ushort.Parse(s[29]);
            // 30 obsolete/free
            theMotor.Extension1.Nameplate_Revision = byte.Parse(s[31]);
            theMotor.Extension1.MotorSeriesTypeModel = ushort.Parse(s[32]);
            theMotor.Extension1.ProductionYearWeek = ushort.Parse(s[33]);
            theMotor.Extension1.ManufacturerCode = byte.Parse(s[34]);
            theMotor.Extension1.MotorCalibrationDate = s[35]; // "30/11/95";
            theMotor.Extension1.MotorSerial = s[36];
            theMotor.Extension1.MotorServicePeriod = uint.Parse(s[37]);
            theMotor.Extension1.LdLqRatio = ushort.Parse(s[38]);
            theMotor.Extension1.AdditiveMassInertiaVariant = (eAdditiveInertiaMass)((byte)uint.Parse(s[39]));
            // Any non-zero number counts as active; the export writes 1 or 0.
            theMotor.Extension1.RP_Active = uint.Parse(s[40]) != 0;

            if (theMotor.MotorTypeIsRotative)
            {
                // Position 41 (res06) is skipped. The rotative block reads brake torque, brake
                // inertia, two rotor inertias, then speed, torque and current per voltage from 115
                // V to 480 V.
                theMotor.Extension1.BrakeHoldingTorque = uint.Parse(s[42]);
                theMotor.Extension1.BrakeUnitInertia = uint.Parse(s[43]);
                theMotor.Extension1.AdditiveRotorInertia1 = uint.Parse(s[44]);
                theMotor.Extension1.AdditiveRotorInertia2 = uint.Parse(s[45]);
                theMotor.Extension1.ROT_RatedSpeed_115V = uint.Parse(s[46]);
                theMotor.Extension1.ROT_RatedTorque_115V = uint.Parse(s[47]);
                theMotor.Extension1.ROT_RatedCurrent_115V = uint.Parse(s[48]);
                theMotor.Extension1.ROT_RatedSpeed_230V = uint.Parse(s[49]);
                theMotor.Extension1.ROT_RatedTorque_230V = uint.Parse(s[50]);
                theMotor.Extension1.ROT_RatedCurrent_230V = uint.Parse(s[51]);
                theMotor.Extension1.ROT_RatedSpeed_400V = uint.Parse(s[52]);
                theMotor.Extension1.ROT_RatedTorque_400V = uint.Parse(s[53]);
                theMotor.Extension1.ROT_RatedCurrent_400V = uint.Parse(s[54]);
                theMotor.Extension1.ROT_RatedSpeed_480V = uint.Parse(s[55]);
                theMotor.Extension1.ROT_RatedTorque_480V = uint.Parse(s[56]);
                theMotor.Extension1.ROT_RatedCurrent_480V = uint.Parse(s[57]);                
            }

            if (theMotor.MotorTypeIsLinear)
            {
                theMotor.Extension1.BrakeHoldingForce = uint.Parse(s[42]);
                theMotor.Extension1.BrakeUnitMass = uint.Parse(s[43]);
                theMotor.Extension1.AdditiveForcerMass1 = uint.Parse(s[44]);
                theMotor.Extension1.AdditiveForcerMass2 = uint.Parse(s[45]);
                theMotor.Extension1.LIN_RatedSpeed_115V = uint.Parse(s[46]);
                theMotor.Extension1.LIN_RatedForce_115V = uint.Parse(s[47]);
                theMotor.Extension1.LIN_RatedCurrent_115V = uint.Parse(s[48]);
                theMotor.Extension1.LIN_RatedSpeed_230V = uint.Parse(s[49]);
                theMotor.Extension1.LIN_RatedForce_230V = uint.Parse(s[50]);
                theMotor.Extension1.LIN_RatedCurrent_230V = uint.Parse(s[51]);
                theMotor.Extension1.LIN_RatedSpeed_400V = uint.Parse(s[52]);
                theMotor.Extension1.LIN_RatedForce_400V = uint.Parse(s[53]);
                theMotor.Extension1.LIN_RatedCurrent_400V = uint.Parse(s[54]);
                theMotor.Extension1.LIN_RatedSpeed_480V = uint.Parse(s[55]);
                theMotor.Extension1.LIN_RatedForce_480V = uint.Parse(s[56]);
                theMotor.Extension1.LIN_RatedCurrent_480V = uint.Parse(s[57]); 
            }

            //58 obsolete/free
            theMotor.Extension1.BrakeCurrentDemand = uint.Parse(s[59]);
            theMotor.Extension1.ControlDampingFactorEMN = double.Parse(s[60]);
            theMotor.Extension1.AB_SectionAvailable = byte.Parse(s[61]);
            theMotor.Extension1.FieldWeakening_OptimalTorque = byte.Parse(s[62]);
            theMotor.Extension1.AlphaAngleRated_115V = sbyte.Parse(s[63]);
            theMotor.Extension1.AlphaAngleRated_230V = sbyte.Parse(s[64]);
            theMotor.Extension1.AlphaAngleRated_400V = sbyte.Parse(s[65]);
            theMotor.Extension1.AlphaAngleRated_480V = sbyte.Parse(s[66]);
            theMotor.Extension1.AlphaAnglePeak = sbyte.Parse(s[67]);
            // 68 obsolete/free
            theMotor.Extension1.SaturationMinimalInductance = int.Parse(s[69]);
            theMotor.Extension1.StartSaturation = int.Parse(s[70]);
            theMotor.Extension1.EndSaturation = int.Parse(s[71]);
            theMotor.Extension1.AB_UserSelection = (eUserselection)((byte)int.Parse(s[72]));
            theMotor.Extension1.AB_SectionUsageDescription = s[73];
            theMotor.Extension1.AB_StallCurrent = uint.Parse(s[74]);
            theMotor.Extension1.AB_PeakCurrent = uint.Parse(s[75]);
            theMotor.Extension1.AB_PeakCurrentTime = uint.Parse(s[76]);
            theMotor.Extension1.AB_ThermalTimeConstant = uint.Parse(s[77]);
            //78 obsolete/free

            if (theMotor.MotorTypeIsRotative)
            {
                theMotor.Extension1.AB_ROT_RatedSpeed_115V = uint.Parse(s[79]);
                theMotor.Extension1.AB_ROT_RatedTorque_115V = uint.Parse(s[80]);
                theMotor.Extension1.AB_ROT_RatedCurrent_115V = uint.Parse(s[81]);
                theMotor.Extension1.AB_ROT_RatedSpeed_230V = uint.Parse(s[82]);
                theMotor.Extension1.AB_ROT_RatedTorque_230V = uint.Parse(s[83]);
                theMotor.Extension1.AB_ROT_RatedCurrent_230V = uint.Parse(s[84]);
                theMotor.Extension1.AB_ROT_RatedSpeed_400V = uint.Parse(s[85]);
                theMotor.Extension1.AB_ROT_RatedTorque_400V = uint.Parse(s[86]);
                theMotor.Extension1.AB_ROT_RatedCurrent_400V = uint.Parse(s[87]);
                theMotor.Extension1.AB_ROT_RatedSpeed_480V = uint.Parse(s[88]);
                theMotor.Extension1.AB_ROT_RatedTorque_480V = uint.Parse(s[89]);
                theMotor.Extension1.AB_ROT_RatedCurrent_480V = uint.Parse(s[90]);                
            }

            if (theMotor.MotorTypeIsLinear)
            {
                theMotor.Extension1.AB_LIN_RatedSpeed_115V = uint.Parse(s[79]);
                theMotor.Extension1.AB_LIN_RatedForce_115V = uint.Parse(s[80]);
                theMotor.Extension1.AB_LIN_RatedCurrent_115V = uint.Parse(s[81]);
                theMotor.Extension1.AB_LIN_RatedSpeed_230V = uint.Parse(s[82]);
                theMotor.Extension1.AB_LIN_RatedForce_230V = uint.Parse(s[83]);
                theMotor.Extension1.AB_LIN_RatedCurrent_230V = uint.Parse(s[84]);
                theMotor.Extension1.AB_LIN_RatedSpeed_400V = uint.Parse(s[85]);
                theMotor.Extension1.AB_LIN_RatedForce_400V = uint.Parse(s[86]);
                theMotor.Extension1.AB_LIN_RatedCurrent_400V = uint.Parse(s[87]);
                theMotor.Extension1.AB_LIN_RatedSpeed_480V = uint.Parse(s[88]);
                theMotor.Extension1.AB_LIN_RatedForce_480V = uint.Parse(s[89]);
                theMotor.Extension1.AB_LIN_RatedCurrent_480V = uint.Parse(s[90]);
            }
            //91 obsolete/free

            theMotor.Extension1.AB_SaturationMinimalInductance = uint.Parse(s[92]);
            theMotor.Extension1.AB_StartSaturation = uint.Parse(s[93]);
            theMotor.Extension1.AB_EndSaturation = uint.Parse(s[94]);
            //95 obsolete/free
            theMotor.CommuSource = (eCommutationSource)int.Parse(s[96]);
            theMotor.CommuInvertDirection = int.Parse(s[97]) > 0;
            theMotor.CommuAngle = int.Parse(s[98]);
            theMotor.CommuInvertHallDirection = int.Parse(s[99]) > 0;
            //100 obsolete/free
            theMotor.Feedback.Type = (eFeedbackType)int.Parse(s[101]);
            theMotor.Feedback.InvertDirection = int.Parse(s[102]) > 0;
            theMotor.Feedback.ResNumerator = int.Parse(s[103]);
            theMotor.Feedback.ResDemoninator = int.Parse(s[104]);
            theMotor.Feedback.ZeroIndexTrack = int.Parse(s[105]) > 0;
            theMotor.Feedback.ReferenceMarksBaseDistance = int.Parse(s[106]);
            theMotor.Feedback.ErrorCompensation = int.Parse(s[107]) > 0;
            theMotor.Feedback.NumberOfPoles = int.Parse(s[108]);

            return theMotor;
        }

        /// <summary>
        /// Builds one record: "MOT;" followed by every value with a ';' after it, so the string
        /// ends in a separator and splitting it yields an empty last field. The resXX markers pad
        /// positions the importer skips. The order here must match PSD_ImportMotorFromCSV position
        /// by position.
        /// </summary>
        public static string PSD_ExportMotorToCSV(PSD_Ax_Motor theMotor)
        {
            string rs = "MOT;";
            string TF = "{0};";
            rs += string.Format(TF, theMotor.MotorName);
            rs += string.Format(TF, theMotor.HttpMotorCatalogAdress);
            rs += string.Format(TF, theMotor.MotorRemark);
            rs += string.Format(TF, theMotor.BmpName);
            rs += string.Format(TF, theMotor.Manufacturer);
            // Motor type as its ushort value, which the importer reads back with ushort.Parse.
            rs += string.Format(TF, (ushort)theMotor.MotorType);
            rs += string.Format(TF, theMotor.MaxMainVoltage);
            rs += string.Format(TF, theMotor.Extension1.RP__Current);
            rs += string.Format(TF, theMotor.StallCurrent);
            rs += string.Format(TF, theMotor.PeakCurrent);
            rs += string.Format(TF, theMotor.PeakCurrentTime);
            rs += string.Format(TF, theMotor.ThermalTimeConstant);
            rs += string.Format(TF, theMotor.Resistance);
            rs += string.Format(TF, theMotor.Inductance);
            rs += string.Format(TF, theMotor.CatPath);
            if (theMotor.MotorTypeIsRotative)
            {
                rs += string.Format(TF, theMotor.NumberOfPoles);
                rs += string.Format(TF, theMotor.RotMotorInertia);
                rs += string.Format(TF, theMotor.RotMotorVoltageConstant);
                rs += string.Format(TF, theMotor.RotMaxMotorSpeed);
                rs += string.Format(TF, theMotor.Extension1.RP__Speed);
                // "res03" fills position 21 for either type, keeping the sensor fields at 22..25.
                rs += string.Format(TF, "res03");
            }
            if (theMotor.MotorTypeIsLinear)
            {
                rs += string.Format(TF, theMotor.LinMotorLoad_g);
                rs += string.Format(TF, theMotor.LinMotorVoltageConstant);
                rs += string.Format(TF, theMotor.LinPitch);
                rs += string.Format(TF, theMotor.LinMaxSpeed);
                rs += string.Format(TF, theMotor.Extension1.RP__Speed);
                rs += string.Format(TF, "res03");
            }
            rs += string.Format(TF, (int)theMotor.TempSensorType);
            rs += string.Format(TF, theMotor.TemperatureFaultLevel);
            rs += string.Format(TF, theMotor.TemperatureWarnLevel);
            rs += string.Format(TF, (int)theMotor.TempSensorDigFeedbackSource);
            // res04 fills position 26; brake type, open and close delays follow at 27..29.
            rs += string.Format(TF, "res04");
            rs += string.Format(TF, (int)theMotor.Brake.Type);
            rs += string.Format(TF, theMotor.Brake.OpenTimeDelay);
            rs += string.Format(TF, theMotor.Brake.CloseTimeDelay);
            rs += string.Format(TF, "res05");
            rs += string.Format(TF, theMotor.Extension1.Nameplate_Revision);
            rs += string.Format(TF, theMotor.Extension1.MotorSeriesTypeModel);
            rs += string.Format(TF, theMotor.Extension1.ProductionYearWeek);
            rs += string.Format(TF, theMotor.Extension1.ManufacturerCode);
            rs += string.Format(TF, theMotor.Extension1.MotorCalibrationDate);
            rs += string.Format(TF, theMotor.Extension1.MotorSerial);
            rs += string.Format(TF, theMotor.Extension1.MotorServicePeriod);
            rs += string.Format(TF, theMotor.Extension1.LdLqRatio);
            rs += string.Format(TF, (uint)theMotor.Extension1.AdditiveMassInertiaVariant);
            // Written as "1" or "0"; the importer treats any non-zero number as true.
            rs += string.Format(TF, CVT_Bool2Str(theMotor.Extension1.RP_Active));
            rs += string.Format(TF, "res06");

            if (theMotor.MotorTypeIsRotative)
            {
                rs += string.Format(TF, theMotor.Extension1.BrakeHoldingTorque);
                rs += string.Format(TF, theMotor.Extension1.BrakeUnitInertia);
                rs += string.Format(TF, theMotor.Extension1.AdditiveRotorInertia1);
                rs += string.Format(TF, theMotor.Extension1.AdditiveRotorInertia2);
                rs += string.Format(TF, theMotor.Extension1.ROT_RatedSpeed_115V);
                rs += string.Format(TF, theMotor.Extension1.ROT_RatedTorque_115V);
                rs += string.Format(TF, theMotor.Extension1.ROT_RatedCurrent_115V);
                rs += string.Format(TF, theMotor.Extension1.ROT_RatedSpeed_230V);
                rs += string.Format(TF, theMotor.Extension1.ROT_RatedTorque_230V);
                rs += string.Format(TF, theMotor.Extension1.ROT_RatedCurrent_230V);
                rs += string.Format(TF, theMotor.Extension1.ROT_RatedSpeed_400V);
                rs += string.Format(TF, theMotor.Extension1.ROT_RatedTorque_400V);
                rs += string.Format(TF, theMotor.Extension1.ROT_RatedCurrent_400V);
                rs += string.Format(TF, theMotor.Extension1.ROT_RatedSpeed_480V);
                rs += string.Format(TF, theMotor.Extension1.ROT_RatedTorque_480V);
                rs += string.Format(TF, theMotor.Extension1.ROT_RatedCurrent_480V);
                rs += string.Format(TF, "res07");
            }

            if (theMotor.MotorTypeIsLinear)
            {
                rs += string.Format(TF, theMotor.Extension1.BrakeHoldingForce);
                rs += string.Format(TF, theMotor.Extension1.BrakeUnitMass);
                rs += string.Format(TF, theMotor.Extension1.AdditiveForcerMass1);
                rs += string.Format(TF, theMotor.Extension1.AdditiveForcerMass2);
                rs += string.Format(TF, theMotor.Extension1.LIN_RatedSpeed_115V);
                rs += string.Format(TF, theMotor.Extension1.LIN_RatedForce_115V);
                rs += string.Format(TF, theMotor.Extension1.LIN_RatedCurrent_115V);
                rs += string.Format(TF, theMotor.Extension1.LIN_RatedSpeed_230V);
                rs += string.Format(TF, theMotor.Extension1.LIN_RatedForce_230V);
                rs += string.Format(TF, theMotor.Extension1.LIN_RatedCurrent_230V);
                rs += string.Format(TF, theMotor.Extension1.LIN_RatedSpeed_400V);
                rs += string.Format(TF, theMotor.Extension1.LIN_RatedForce_400V);
                rs += string.Format(TF, theMotor.Extension1.LIN_RatedCurrent_400V);
                rs += string.Format(TF, theMotor.Extension1.LIN_RatedSpeed_480V);
                rs += string.Format(TF, theMotor.Extension1.LIN_RatedForce_480V);
                rs += string.Format(TF, theMotor.Extension1.LIN_RatedCurrent_480V);
                rs += string.Format(TF, "res07");
            }
            // Position 59 onward, identical for both motor types.
            rs += string.Format(TF, theMotor.Extension1.BrakeCurrentDemand);
            rs += string.Format(TF, theMotor.Extension1.ControlDampingFactorEMN);
            rs += string.Format(TF, theMotor.Extension1.AB_SectionAvailable);
            rs += string.Format(TF, theMotor.Extension1.FieldWeakening_OptimalTorque);
            rs += string.Format(TF, theMotor.Extension1.AlphaAngleRated_115V);
            rs += string.Format(TF, theMotor.Extension1.AlphaAngleRated_230V);
            rs += string.Format(TF, theMotor.Extension1.AlphaAngleRated_400V);
            rs += string.Format(TF, theMotor.Extension1.AlphaAngleRated_480V);
            rs += string.Format(TF, theMotor.Extension1.AlphaAnglePeak);
            rs += string.Format(TF, "res08");
            rs += string.Format(TF, theMotor.Extension1.SaturationMinimalInductance);
            rs += string.Format(TF, theMotor.Extension1.StartSaturation);
            rs += string.Format(TF, theMotor.Extension1.EndSaturation);
            rs += string.Format(TF, (int)theMotor.Extension1.AB_UserSelection);
            rs += string.Format(TF, theMotor.Extension1.AB_SectionUsageDescription);
            rs += string.Format(TF, theMotor.Extension1.AB_StallCurrent);
            rs += string.Format(TF, theMotor.Extension1.AB_PeakCurrent);
            rs += string.Format(TF, theMotor.Extension1.AB_PeakCurrentTime);
            rs += string.Format(TF, theMotor.Extension1.AB_ThermalTimeConstant);
            // res09 fills position 78; the type-specific alternative values that follow occupy
            // 79..90.
            rs += string.Format(TF, "res09");
            if (theMotor.MotorTypeIsRotative)
            {
                rs += string.Format(TF, theMotor.Extension1.AB_ROT_RatedSpeed_115V);
                rs += string.Format(TF, theMotor.Extension1.AB_ROT_RatedTorque_115V);
                rs += string.Format(TF, theMotor.Extension1.AB_ROT_RatedCurrent_115V);
                rs += string.Format(TF, theMotor.Extension1.AB_ROT_RatedSpeed_230V);
                rs += string.Format(TF, theMotor.Extension1.AB_ROT_RatedTorque_230V);
                rs += string.Format(TF, theMotor.Extension1.AB_ROT_RatedCurrent_230V);
                rs += string.Format(TF, theMotor.Extension1.AB_ROT_RatedSpeed_400V);
                rs += string.Format(TF, theMotor.Extension1.AB_ROT_RatedTorque_400V);
                rs += string.Format(TF, theMotor.Extension1.AB_ROT_RatedCurrent_400V);
                rs += string.Format(TF, theMotor.Extension1.AB_ROT_RatedSpeed_480V);
                rs += string.Format(TF, theMotor.Extension1.AB_ROT_RatedTorque_480V);
                rs += string.Format(TF, theMotor.Extension1.AB_ROT_RatedCurrent_480V);
                rs += string.Format(TF, "res10");
            }
            if (theMotor.MotorTypeIsLinear)
            {
                rs += string.Format(TF, theMotor.Extension1.AB_LIN_RatedSpeed_115V);
                rs += string.Format(TF, theMotor.Extension1.AB_LIN_RatedForce_115V);
                rs += string.Format(TF, theMotor.Extension1.AB_LIN_RatedCurrent_115V);
                rs += string.Format(TF, theMotor.Extension1.AB_LIN_RatedSpeed_230V);
                rs += string.Format(TF, theMotor.Extension1.AB_LIN_RatedForce_230V);
                rs += string.Format(TF, theMotor.Extension1.AB_LIN_RatedCurrent_230V);
                rs += string.Format(TF, theMotor.Extension1.AB_LIN_RatedSpeed_400V);
                rs += string.Format(TF, theMotor.Extension1.AB_LIN_RatedForce_400V);
                rs += string.Format(TF, theMotor.Extension1.AB_LIN_RatedCurrent_400V);
                rs += string.Format(TF, theMotor.Extension1.AB_LIN_RatedSpeed_480V);
                rs += string.Format(TF, theMotor.Extension1.AB_LIN_RatedForce_480V);
                rs += string.Format(TF, theMotor.Extension1.AB_LIN_RatedCurrent_480V);
                rs += string.Format(TF, "res10");
            }
            rs += string.Format(TF, theMotor.Extension1.AB_SaturationMinimalInductance);
            rs += string.Format(TF, theMotor.Extension1.AB_StartSaturation);
            rs += string.Format(TF, theMotor.Extension1.AB_EndSaturation);
            // res11 fills position 95; commutation source, direction, angle and hall direction
            // follow at 96..99.
            rs += string.Format(TF, "res11");
            rs += string.Format(TF, (int)theMotor.CommuSource);
            rs += string.Format(TF, theMotor.CommuInvertDirectionInt);
            rs += string.Format(TF, theMotor.CommuAngle);
            rs += string.Format(TF, theMotor.CommuInvertHallDirectionInt);
            rs += string.Format(TF, "res12");
            rs += string.Format(TF, (int)theMotor.Feedback.Type);
            rs += string.Format(TF, theMotor.Feedback.InvertDirectionInt);
            rs += string.Format(TF, theMotor.Feedback.ResNumerator);
            rs += string.Format(TF, theMotor.Feedback.ResDemoninator);
            rs += string.Format(TF, theMotor.Feedback.ZeroIndexTrackInt);
            rs += string.Format(TF, theMotor.Feedback.ReferenceMarksBaseDistance);
            rs += string.Format(TF, CVT_Bool2Str(theMotor.Feedback.ErrorCompensation));
            rs += string.Format(TF, theMotor.Feedback.NumberOfPoles);
            // Trailing marker at position 109; the importer reads nothing beyond position 108.
            rs += string.Format(TF, "res13");
            return rs;
        }

        /// <summary>
        /// Starts the scope viewer, passing filepath as its command line when one is given, and
        /// does nothing when the executable is missing. Outside plugin mode, PATH_EvmeLin itself
        /// shows a not-found error.
        /// </summary>
        public static void GUI_StartScopeViewer(string filepath = null)
        {
            // filePath is the viewer executable and filepath is the argument; the two names differ
            // only in case.
            string filePath = PATH_EvmeLin();
            if (File.Exists(filePath))
            {
                if (string.IsNullOrEmpty(filepath))
                {
                    Process.Start(filePath);
                }
                else
                {
                    Process.Start(filePath, filepath);
                }
            }
        }

        #region TOOLS
        /// <summary>
        /// Writers for the ini-style motor file. PSD_WrSection writes a blank line and "[section]",
        /// and PSD_WrComment writes a "; " line. PSD_WrComment2 adds a blank line first, and
        /// PSD_WrComment3 frames the comment between separator lines after a blank line.
        /// </summary>
        public static void PSD_WrSection(StreamWriter sw, string section)
        {
            sw.WriteLine("");
            sw.WriteLine("[" + section + "]");
        }
        public static void PSD_WrComment(StreamWriter sw, string comment)
        {
            sw.WriteLine("; " + comment);
        }
        public static void PSD_WrComment2(StreamWriter sw, string comment)
        {
            sw.WriteLine("");
            sw.WriteLine("; " + comment);
        }
        public static void PSD_WrComment3(StreamWriter sw, string comment)
        {
            sw.WriteLine("");
            PSD_WrSeparator(sw);
            sw.WriteLine("; " + comment);
            PSD_WrSeparator(sw);
        }
        public static void PSD_WrValuePair(StreamWriter sw, string keyname, string value)
        {
            sw.WriteLine(string.Format("{0}={1}", keyname, value));
        }
        public static void PSD_WrValuePair(StreamWriter sw, string keyname, int value)
        {
            sw.WriteLine(string.Format("{0}={1}", keyname, value));
        }
        /// <summary>
        /// Builds the key from the object address: index 0x3084 with subindex 0 gives "x3084_00",
        /// the same key form the importer reads.
        /// </summary>
        public static void PSD_WrValuePair(StreamWriter sw, int idx, int sidx, string value)
        {
            sw.WriteLine(string.Format("x{0}_{1}={2}", idx.ToString("X4"), sidx.ToString("X2"), value));
        }
        public static void PSD_WrValuePair(StreamWriter sw, int idx, int sidx, int value)
        {
            sw.WriteLine(string.Format("x{0}_{1}={2}", idx.ToString("X4"), sidx.ToString("X2"), value));
        }
        public static void PSD_WrValuePair(StreamWriter sw, int idx, int sidx, uint value)
        {
            sw.WriteLine(string.Format("x{0}_{1}={2}", idx.ToString("X4"), sidx.ToString("X2"), value));
        }
        public static void PSD_WrSeparator(StreamWriter sw)
        {
            PSD_WrComment(sw, "---------------------------------");
        }
        /// <summary>
        /// Booleans go into the files as "1" or "0".
        /// </summary>
        public static string CVT_Bool2Str(bool isset)
        {
            if (isset) return "1";
            return "0";
        }
        /// <summary>
        /// Fixed ARGB colour with red 255, green 185 and blue 29.
        /// </summary>
        public static Color colSeldelioGold { get { return Color.FromArgb(255, 185, 29); } }

        /// <summary>
        /// Creates the error dialog with the hand icon and does not keep or return the object.
        /// </summary>
        public static void GUI_ShowError(string caption, string text)
        {
            PSDgui_MsgDlg m = new PSDgui_MsgDlg(MessageBoxIcon.Hand, caption, text);
        }

        /// <summary>
        /// Same as GUI_ShowError, but only while DEV_Mode_Active is true.
        /// </summary>
        public static void GUI_ShowError_DevOnly(string caption, string text)
        {
            if (!DEV_Mode_Active) return;
            PSDgui_MsgDlg m = new PSDgui_MsgDlg(MessageBoxIcon.Hand, caption, text);
        }

        /// <summary>
        /// These overloads use MessageDialog with a display time instead of PSDgui_MsgDlg; showtime
        /// is passed on unchanged.
        /// </summary>
        public static void GUI_ShowError(string caption, string text, int showtime)
        {
            MessageDialog m = new MessageDialog(MessageBoxIcon.Hand, caption, text, showtime);
        }

        public static void GUI_ShowWarning(string caption, string text, int showtime)
        {
            MessageDialog m = new MessageDialog(MessageBoxIcon.Exclamation, caption, text, showtime);
        }

        public static void GUI_ShowInformation(string caption, string text, int showtime)
        {
            MessageDialog m = new MessageDialog(MessageBoxIcon.Asterisk, caption, text, showtime);
        }

        public static void GUI_ShowInformation(string caption, string msg)
        {
            PSDgui_MsgDlg m = new PSDgui_MsgDlg(MessageBoxIcon.Asterisk, caption, msg);
        }

        /// <summary>
        /// Returns the dialog's DialogResult as it stands after construction; onlyOK is forwarded
        /// to the dialog.
        /// </summary>
        public static DialogResult GUI_ShowWarning(string caption, string msg, bool onlyOK)
        {
            PSDgui_MsgDlg m = new PSDgui_MsgDlg(MessageBoxIcon.Exclamation, caption, msg, onlyOK);
            return m.DialogResult;
        }

        /// <summary>
        /// Callers compare the result with DialogResult.Yes, as the download prompt further down
        /// does.
        /// </summary>
        public static DialogResult GUI_ShowConfirmation(string caption, string msg)
        {
            PSDgui_MsgDlg m = new PSDgui_MsgDlg(MessageBoxIcon.Question, caption, msg);
            return m.DialogResult;
        }

        /// <summary>
        /// Opens the colour picker with initcol preselected. It returns the picked colour, or
        /// initcol unchanged when the dialog is cancelled.
        /// </summary>
        public static Color GUI_SelectColor(Color initcol)
        {
            Color ret = initcol;
            ColorDialog cd = new ColorDialog()
            {
                AllowFullOpen = false,
                ShowHelp = true,
                Color = initcol
            };
            // Overrides the AllowFullOpen = false from the initializer, so the custom-colour part
            // of the dialog is available.
            cd.AllowFullOpen = true;
            if (cd.ShowDialog() == DialogResult.OK)
            {
                ret = cd.Color;
            }
            return ret;
        }
        #endregion TOOLS

        #region LUT

        /// <summary>
        /// Loads "number;text" lines from lutAxisState.psd into LUT_AxisState. It returns false
        /// when the file is missing or shorter than three lines, and true otherwise.
        /// </summary>
        private static bool PSD_Fill_AxisStateLUT()
        {
            string datapath = Path.Combine(PATH_DB_LUT, "lutAxisState.psd");
            if (!File.Exists(datapath)) return false;
            string[] frame = File.ReadAllLines(datapath);
            // The check comes before the table is created, so a short file leaves any earlier
            // LUT_AxisState in place.
            if (frame.Length < 3)
            {
                return false;
            }
            LUT_AxisState = new Dictionary<int, string>();
            foreach (string line in frame)
            {
                string[] tok = line.Split(new char[] { ';' });
                if (tok.Length > 1)
                {
                    try
                    {
                        // A first field that is not an integer, or a number already in the table,
                        // throws here. The catch skips only that line, so the first entry for a
                        // number wins.
                        int v = int.Parse(tok[0]);
                        LUT_AxisState.Add(v, tok[1]);
                    }
                    catch (Exception e)
                    {
                        Debug.WriteLine(e.Message);
                    }
                }
            }
            return true;
        }

        private static void PSD__AddNewLanguagestr(string id, string defEnStr)
        {
            try
            {
                string s = string.Format("{1}{0}{2}{0}{2}{0}{0}{0}{3}", ";", id, defEnStr, Environment.NewLine);
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
            }
        }
        
        /// <summary>
        /// Loads error items from lutErrorList.psd. It returns false for a missing file or one with
        /// fewer than three lines, leaving LUT_ErrorItems as it was.
        /// </summary>
        private static bool PSD_Fill_ErrorItemLUT()
        {
            string datapath = Path.Combine(PATH_DB_LUT, "lutErrorList.psd");
            if (!File.Exists(datapath)) return false;
            string[] frame = File.ReadAllLines(datapath);
            if (frame.Length < 3)
            {
                return false;
            }
            LUT_ErrorItems = new Dictionary<int, PSD_ErrorItem>();
            foreach (string line in frame)
            {
                string[] tok = line.Split(new char[] { ';' });
                // Only lines with at least 14 ';'-separated fields are used; shorter lines are
                // skipped without notice.
                if (tok.Length > 13)
                {
                    PSD_ErrorItem i = new PSD_ErrorItem();
                    // The id goes through Str2Int, so it may be written as 0x... hex or as plain
                    // decimal digits.
                    i.SetId(Str2Int(tok[0]));
                    i.ForceDefaultReaction = Str2Bool(tok[1]);
                    int n;
                    // A field that fails TryParse leaves that member at its default. The
                    // dictionary key is CanOpenID from field 2, not the id from field 0.
                    if (int.TryParse(tok[2], out n)) i.CanOpenID = n;
                    i.errText = tok[3];
                    i.errRem = tok[4];
                    if (int.TryParse(tok[5], out n)) i.errCat = n;
                    if (int.TryParse(tok[6], out n)) i.errWord = n;
                    i.errNipple = byte.Parse(tok[7]);
                    if (int.TryParse(tok[8], out n)) i.DefaultErrorReaction = (eErrorReaction)n;
                    if (int.TryParse(tok[9], out n)) i.errPrioMin = n;
                    i.Implemented = Str2Bool(tok[10]);
                    i.NotQuittable = Str2Bool(tok[11]);
                    try
                    {
                        // A duplicate CanOpenID throws; the first item stays, and a developer
                        // error dialog shows the message and file path for 5.
                        LUT_ErrorItems.Add(i.CanOpenID, i);
                    }
                    catch (Exception e)
                    {                        
                        GUI_ShowError("@DEVELOPER  PSD_Fill_ErrorItemLUT()", string.Format("{0}{1}{0}{2}{0}{3}", Environment.NewLine, e.Message, tok, datapath), 5);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Loads the error table on first use and looks up canOpenID. A missing table or a missing
        /// id yields a placeholder item whose text names the id in four hex digits, e.g. "CanOpenID
        /// error 0x2310 : no error found in LUT".
        /// </summary>
        public static PSD_ErrorItem PSD_GetErrorItem(int canOpenID)
        {
            if (LUT_ErrorItems == null)
            {
                // A failed load leaves LUT_ErrorItems null, so the next call tries the file again.
                if (!PSD_Fill_ErrorItemLUT())
                {
                    PSD_ErrorItem tmp = new PSD_ErrorItem()
                    {
                        CanOpenID = canOpenID,
                        errText = string.Format("CanOpenID error 0x{0} : no LUT file found", canOpenID.ToString("X4"))
                    };
                    return tmp;
                }
            }
            PSD_ErrorItem ei;
            if (LUT_ErrorItems.TryGetValue(canOpenID, out ei)) return ei;
            else
            {
                PSD_ErrorItem tmp = new PSD_ErrorItem()
                {
                    CanOpenID = canOpenID,
                    errText = string.Format("CanOpenID error 0x{0} : no error found in LUT", canOpenID.ToString("X4"))
                };
                return tmp;
            }
        }
        #endregion LUT

        /// <summary>
        /// Reads this assembly's file version attribute and falls back to a fixed string when the
        /// attribute is absent.
        /// </summary>
        public static string DLL_GUILIB_GetVersion
        {
            get
            {
                var fvAttr = typeof(PSD_core).Assembly.GetCustomAttributes(typeof(
                AssemblyFileVersionAttribute), true).FirstOrDefault() as AssemblyFileVersionAttribute;

                return fvAttr != null ? fvAttr.Version : "v1.6.2.??";
            }
        }
        public static uint DLL_GUILIB_GetVersionU32
        {
            get
            {
                string ver = DLL_GUILIB_GetVersion;
                try
                {
                    string[] tok = ver.Split(new char[] { '.' });
                    uint major = uint.Parse(tok[0]);
                    uint minor = uint.Parse(tok[2]);
                    uint bugfix = uint.Parse(tok[3]);
                    uint uLibVer = (uint)(major * 10000) + (uint)(minor * 100) + bugfix;
                    return uLibVer;
                }
                catch { }
                return 10602;
            }
        }

        /// <summary>
        /// Case-insensitive test for "TRUE"; "1", "yes" and every other text give false.
        /// </summary>
        public static bool Str2Bool(string s)
        {
            return s.ToUpper() == "TRUE";
        }

        /// <summary>
        /// Parses a leading number: "0x" or "$" marks hexadecimal, otherwise decimal digits are
        /// read. Reading stops at the first character that does not fit, keeping the value so far.
        /// "0x1A" gives 26, "12ab" gives 12, and empty or blank text gives 0.
        /// </summary>
        public static int Str2Int(string s)
        {
            int i = 0;
            // Upper-casing first turns "0x" into "0X", which is then rewritten to "$", so both
            // prefixes reach the same hex branch.
            s = s.ToUpper().Replace("0X", "$");
            s = s.Trim();
            if (s.Length < 1) return i;
            if (s[0] == '$')
            {
                for (int p = 1; p <= s.Length - 1; p++)
                {
                    char c = s[p];
                    int o = 255;
                    if ((c >= '0') && (c <= '9'))
                    {
                        o = (c - '0');
                    }
                    else
                    {
                        if ((c >= 'A') && (c <= 'F'))
                        {
                            o = (c - 'A') + 10;
                        }
                    }
                    // 255 marks a character that is not a hex digit; the loop ends there and
                    // returns what it has accumulated.
                    if (o == 255)
                    {
                        break;
                    }
                    else
                    {
                        i = (i * 16) + o;
                    }
                }
                return i;
            }
            else
            {
                // The decimal branch accepts only digits, so a leading sign ends it at once and
                // "-5" returns 0.
                for (int p = 0; p <= s.Length - 1; p++)
                {
                    char c = s[p];
                    int o = 255;
                    if ((c >= '0') && (c <= '9'))
                    {
                        o = (c - '0');
                    }
                    if (o == 255)
                    {
                        break;
                    }
                    else
                    {
                        i = (i * 10) + o;
                    }
                }
                return i;
            }
        }

        /// <summary>
        /// Unsigned twin of Str2Int with the same prefix and stop rules.
        /// </summary>
        public static uint Str2UInt(string s)
        {
            uint i = 0;
            s = s.ToUpper().Replace("0X", "$");
            s = s.Trim();
            if (s.Length < 1) return i;
            if (s[0] == '$')
            {
                for (int p = 1; p <= s.Length - 1; p++)
                {
                    char c = s[p];
                    uint o = 255;
                    if ((c >= '0') && (c <= '9'))
                    {
                        o = (uint)(c - '0');
                    }
                    else
                    {
                        if ((c >= 'A') && (c <= 'F'))
                        {
                            o = (uint)((c - 'A') + 10);
                        }
                    }
                    if (o == 255)
                    {
                        break;
                    }
                    else
                    {
                        i = (i * 16) + o;
                    }
                }
                return i;
            }
            else
            {
                for (int p = 0; p <= s.Length - 1; p++)
                {
                    char c = s[p];
                    uint o = 255;
                    if ((c >= '0') && (c <= '9'))
                    {
                        o = (uint)(c - '0');
                    }
                    if (o == 255)
                    {
                        break;
                    }
                    else
                    {
                        i = (i * 10) + o;
                    }
                }
                return i;
            }
        }

        /// <summary>
        /// Parses "index.subindex" into index * 256 + subindex, each part read by Str2Int.
        /// "0x3084.1" gives 0x308401. Text without exactly one dot returns -1.
        /// </summary>
        public static int Str2IdxSidx(string idxsidx)
        {
            int ret = -1;
            string[] s = idxsidx.Split(new char[] { '.' });
            if (s.Length != 2) return ret;
            try
            {
                ret = Str2Int(s[0]) * 256;
                int sidx = Str2Int(s[1]);
                // A subindex of 256 or more is dropped, leaving only index * 256.
                if (sidx < 256) ret += sidx;
            }
            catch
            {
                ret = -1;
            }
            return ret;
        }

        /// <summary>
        /// Strips the lower-case "0x" prefix and all spaces, then parses hex: "0x1F" gives 31.
        /// Unparsable text or a value above FF gives 0.
        /// </summary>
        public static byte Hexstr2byte(string s)
        {
            byte ret = 0;
            s = s.Replace("0x", "");
            s = s.Replace(" ", "");
            try
            {
                ret = Convert.ToByte(s, 16);
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
            }
            return ret;
        }

        /// <summary>
        /// Removes spaces and converts each pair of hex digits to a byte, so "0A 1B" gives {0x0A,
        /// 0x1B}.
        /// </summary>
        public static byte[] HexstrToByteArray(string hex)
        {
            hex = hex.Replace(" ", "");
            int NumberChars = hex.Length;
            // An odd number of hex digits makes the last Substring run past the end and throw.
            byte[] bytes = new byte[NumberChars / 2];
            for (int i = 0; i < NumberChars; i += 2)
                bytes[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);
            return bytes;
        }

        /// <summary>
        /// Timestamp form yyyyMMdd_HHmmss, used in log lines and CSV meta data; the date form below
        /// omits the time.
        /// </summary>
        public static string DateTime_GetNowString()
        {
            return DateTime.Now.ToString("yyyyMMdd_HHmmss");
        }

        public static string DateTime_GetDateString()
        {
            return DateTime.Now.ToString("yyyyMMdd");
        }

        /// <summary>
        /// Both overloads build paths inside the OptTree folder under PATH_DB; the bool overload
        /// chooses between Advanced.optlist and Standard.optlist.
        /// </summary>
        public static string PATH_OptTree(string filename)
        {
            string dir = Path.Combine(PATH_DB, "OptTree");
            return Path.Combine(dir, filename);
        }

        public static string PATH_OptTree(bool advanced)
        {
            string dir = Path.Combine(PATH_DB, "OptTree");
            if (advanced) return Path.Combine(dir, "Advanced.optlist");
            return Path.Combine(dir, "Standard.optlist");
        }

        /// <summary>
        /// Maps an object index to a short category. Indexes up to 0x2FFF are "DEV", except
        /// 0x2900..0x291F ("IO1") and 0x2920..0x293F ("IO2"). 0x3000, 0x4000 and 0x5000 blocks are
        /// A1..A3, the 0x6000..0x77FF blocks repeat A1..A3 in steps of 0x800, and anything above is
        /// "?". So 0x2905 gives "IO1" and 0x6900 gives "A2".
        /// </summary>
        public static string OBJ_GetCategoryStr(int idx)
        {
            if (idx <= 0x2FFF)
            {
                if ((idx >= 0x2900) && (idx < 0x2920)) return "IO1";
                if ((idx >= 0x2920) && (idx < 0x2940)) return "IO2";
                return "DEV";
            }
            if (idx <= 0x3FFF) return "A1";
            if (idx <= 0x4FFF) return "A2";
            if (idx <= 0x5FFF) return "A3";
            if (idx <= 0x67FF) return "A1";
            if (idx <= 0x6FFF) return "A2";
            if (idx <= 0x77FF) return "A3";
            return "?";
        }

        /// <summary>
        /// Exact comparisons: while two buttons are held, each of these returns false.
        /// </summary>
        public static bool MB_LEFT() { return Control.MouseButtons == MouseButtons.Left; }
        public static bool MB_MIDDLE() { return Control.MouseButtons == MouseButtons.Middle; }
        public static bool MB_RIGHT() { return Control.MouseButtons == MouseButtons.Right; }
        public static bool MB_XBUTTON1() { return Control.MouseButtons == MouseButtons.XButton1; }
        public static bool MB_XBUTTON2() { return Control.MouseButtons == MouseButtons.XButton2; }

        /// <summary>
        /// Resolves the picture name through Hlp and loads it into the picture box. A missing file
        /// only writes a debug line. Image.FromFile keeps the file open for as long as the image
        /// exists.
        /// </summary>
        public static void GUI_LoadImage(PictureBox pic, string picname)
        {
            string path = Hlp.REM_PicFilePath(picname);
            if (File.Exists(path))
            {
                pic.Image = Image.FromFile(path);
                pic.Update();
            }
            else
            {
                Debug.WriteLine("File not found: " + path);
            }
        }

        /// <summary>
        /// Returns null when the resolved file does not exist.
        /// </summary>
        public static Image GUI_LoadImage(string picname)
        {
            string path = Hlp.REM_PicFilePath(picname);
            if (File.Exists(path))
            {
                return Image.FromFile(path);
            }
            return null;
        }

        /// <summary>
        /// Returns the largest CSV file in the ParCache folder, keeping the first one found when
        /// sizes tie. An empty folder, or one holding only empty files, gives an empty string.
        /// </summary>
        public static string PSD_PC_GetGreatest_ParCacheFile()
        {
            System.Collections.Generic.IEnumerable<string> files = Directory.EnumerateFiles(Path.Combine(PATH_PSD_ToolData, "ParCache"), "*.CSV");
            long maxsz = 0;
            string thefilepath = "";
            FileInfo fi;
            foreach (string path in files)
            {
                fi = new FileInfo(path);
                if (fi.Length > maxsz)
                {
                    maxsz = fi.Length;
                    thefilepath = path;
                }
            }
            return thefilepath;
        }

        /// <summary>
        /// Bit width by data type: 32 for DWORD, INT32 and UINT32; 16 for the 16-bit types; 64 for
        /// the 64-bit types and DOUBLE. Every other type gives 8.
        /// </summary>
        public static byte PSD_GetBitSize(PSD_Object o)
        {
            if (o.Datatype == PSDDataType.DWORD) return 32;
            if (o.Datatype == PSDDataType.INT32) return 32;
            if (o.Datatype == PSDDataType.UINT32) return 32;
            if (o.Datatype == PSDDataType.UINT16) return 16;
            if (o.Datatype == PSDDataType.INT16) return 16;
            if (o.Datatype == PSDDataType.WORD) return 16;
            if (o.Datatype == PSDDataType.INT64) return 64;
            if (o.Datatype == PSDDataType.UINT64) return 64;
            if (o.Datatype == PSDDataType.DOUBLE) return 64;
            return 8;
        }

        /// <summary>
        /// Without a cache lookup delegate, a new object is built from index and subindex;
        /// otherwise the delegate's result is returned as is.
        /// </summary>
        public static PSD_Object PSD_GetObjFromCache(int index, int subindex)
        {
            if (PSD_Get_PSD_Object2FromGlobalCache == null)
            {
                return new PSD_Object(index, subindex);
            }
            PSD_Object retobj = PSD_Get_PSD_Object2FromGlobalCache(index, subindex);
            return retobj;
        }

        /// <summary>
        /// Calls the lookup delegate directly, so the delegate must be assigned before this is
        /// used.
        /// </summary>
        public static bool PSD_ObjExists(int index, int subindex)
        {
            PSD_Object retobj = PSD_Get_PSD_Object2FromGlobalCache(index, subindex);
            return retobj.IsValid;
        }

        /// <summary>
        /// Returns string with error no and text using PATH_PSD_ErrorList file during absence of CANOpen support
        /// </summary>
        /// <param name="errorno"></param>
        /// <returns></returns>
        public static string PSD_GetErrorText(int errorno)
        {
            // Opens PSD_ErrorList.ini on each call and looks the number up in section ERROR under
            // its four-digit hex key. 4660 becomes "0x1234" and yields "0x1234 - text", or "0x1234
            // - No err text found" when the key is absent.
            PSD_inifile f = new PSD_inifile(PATH_PSD_ErrorList);

            string s = "0x" + errorno.ToString("X4");
            string itm = f.INI_RdStr("ERROR", s, "No err text found");
            return string.Format("{0} - {1}", s, itm);
        }

        /// <summary>
        /// In plugin mode the path under PATH_BIN is returned without checking that it exists.
        /// Otherwise the startup folder is tried first, then PATH_BIN, and an empty string comes
        /// back when neither holds the file, after an error dialog if showError is set.
        /// </summary>
        public static string PATH_exefilename(string exefilename, bool showError)
        {
            string exepath = Path.Combine(PATH_BIN, exefilename);
            if (PSD_Plugin_Mode_Active)
            {
                return exepath;
            }
            string startuppath = Path.Combine(Application.StartupPath, exefilename);
            if (File.Exists(startuppath)) return startuppath;
            if (File.Exists(exepath)) return exepath;
            if (showError)
            {
                GUI_ShowError("File not found", exepath);
            }
            return "";
        }

        /// <summary>
        /// Wrappers for the bundled tools. Only PATH_ObjectViewer passes showError false, so it
        /// alone stays silent when its file is missing.
        /// </summary>
        public static string PATH_ErrorViewer()
        {
            return PATH_exefilename("PSDErrViewer.exe", true);
        }

        public static string PATH_7Zexe()
        {
            return PATH_exefilename("7z.exe", true);
        }

        public static string PATH_ObjectViewer()
        {
            return PATH_exefilename("MiveLio.exe", false);
        }

        public static string PATH_SafetyDiag()
        {
            return PATH_exefilename("PSDSafDiag.exe", true);
        }

        public static string PATH_PsdIpScanner()
        {
            return PATH_exefilename("FenteZa.exe", true);
        }

        public static string PATH_EvmeLin()
        {
            return PATH_exefilename("EvmeLin.exe", true);
        }

        /// <summary>
        /// Reads GUI/RsGodMode from the main ini. For the account matched by UserIsPrinorex the
        /// result is true unless the stored value is 666. For every other user it is true only when
        /// the value is 1.
        /// </summary>
        public static bool RS_GodMode
        {
            get
            {
                int godmn = PSD_ServoManager.INI_RdInt("GUI", "RsGodMode", 0);
                if (UserIsPrinorex)
                {
                    if (godmn == 666) return false;
                    return true;
                }
                return godmn == 1;
            }
        }

        /// <summary>
        /// True when the current user name, lower-cased, equals one fixed account name.
        /// </summary>
        public static bool UserIsPrinorex
        {
            get { return Environment.UserName.ToLower() == "user0001"; }
        }

        /// <summary>
        /// 2 maps to Feedback and any other number is cast directly, so values without a named
        /// member pass through unchanged.
        /// </summary>
        public static eCommutationSource Int2eCommutationSource(int n)
        {
            eCommutationSource retVal;
            if (n == 2) retVal = eCommutationSource.Feedback;
            else
            {
                try
                {
                    retVal = (eCommutationSource)n;    
                }
                catch (Exception e)
                {
                    Debug.WriteLine(e.Message);
                    retVal = eCommutationSource.Feedback;
                }
                
            }            
            return retVal;
        }

        /// <summary>
        /// Opens a fixed web address through GO_WebSite and ignores whether that worked.
        /// </summary>
        public static void GO_Seldelio()
        {
            GO_WebSite("www.vendor.example");
        }

        public static bool GO_WebSite(string adr)
        {
            try
            {
                if (Environment.OSVersion.Platform == PlatformID.Unix) Process.Start("xdg-open", "\"" + (adr.Contains("://") ? adr : "http://" + adr) + "\""); else Process.Start(adr);
                return true;
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Reads an executable name from Tools.INI and joins it to PATH_BIN. A missing entry gives
        /// the name "notfound", so the result is never empty; callers check for the file
        /// themselves.
        /// </summary>
        public static string PATH_TeamViewer()
        {
            string exename = PSD_Tools.INI_RdStr("TeamViewer", "filename", "notfound");
            return PATH_Build_EXEpath(exename);
        }

        public static string PATH_RtfEditor()
        {
            string exename = PSD_Tools.INI_RdStr("RtfEditor", "filename", "notfound");
            return PATH_Build_EXEpath(exename);
        }

        /// <summary>
        /// Selects the GUI language and loads its strings from strGuiLanguage.&lt;id&gt; in the GUI
        /// folder. EN needs no file and returns true with an empty table.
        /// </summary>
        public static bool GUI_Fill_LanguageStringLUT(eGuiLanguageIds theLanguageID)
        {
            GUI_LanguageId = theLanguageID;
            LUT_GUI_Strings = null;
            if (GUI_LanguageId == eGuiLanguageIds.EN) return true;

            PATH_strGuiLanguage_xx = Path.Combine(PATH_DB_GUI, "strGuiLanguage." + GUI_LanguageId.ToString());
            // A missing language file switches back to EN and returns false.
            if (!File.Exists(PATH_strGuiLanguage_xx))
            {
                GUI_LanguageId = eGuiLanguageIds.EN;
                return false;
            }
            string[] frame = File.ReadAllLines(PATH_strGuiLanguage_xx);
            // A file shorter than three lines returns false but keeps the requested language id,
            // with LUT_GUI_Strings still null, so GUI() shows the defaults.
            if (frame.Length < 3)
            {
                return false;
            }
            LUT_GUI_Strings = new Dictionary<int, string>();
            PSD_GuiStrItem lz;
            foreach (string line in frame)
            {
                lz = new PSD_GuiStrItem(line);
                if (lz.IsValid)
                {
                    // The first line for an id wins; later lines with the same id are ignored.
                    if (!LUT_GUI_Strings.ContainsKey(lz.ID))
                    {
                        LUT_GUI_Strings.Add(lz.ID, lz.Value);
                    }
                }                
            }            
            return true;            
        }

        /// <summary>
        /// Returns the translation for id, or defstr when there is no table or no entry, which is
        /// always the case for EN.
        /// </summary>
        public static string GUI(int id, string defstr)
        {
            if (LUT_GUI_Strings != null)
            {
                if (LUT_GUI_Strings.ContainsKey(id))
                {
                    string ret;
                    if (LUT_GUI_Strings.TryGetValue(id, out ret))
                    {
                        return ret;
                    }
                }
            }

            return defstr;
        }

        /// <summary>
        /// Looks for a fixed support executable, first in the user's Downloads folder and then
        /// through PATH_exefilename without an error message, and starts the first one that starts
        /// successfully. If none does, it asks whether to run PSD-Downloader.exe from the startup
        /// folder with a download command.
        /// </summary>
        public static void GUI_StartTeamViewer()
        {
            string tvqsExePath = PSD_KnownFolders.GetPath(KnownFolder.Downloads);            
            string filename = "TeamViewerQS.exe";
            string pathN = Path.Combine(tvqsExePath, filename);
            if (File.Exists(pathN))
            {
                // A failed start has already shown an error in PRC_Start, and the next location is
                // then tried.
                if (PRC_Start(pathN)) return;
            }
            
            pathN = PATH_exefilename(filename, false);
            if (File.Exists(pathN))
            {
                if (PRC_Start(pathN)) return;
            }

            if (GUI_ShowConfirmation("Download TeamViewer", "Try to download Seldelio TeamViewer from side") == DialogResult.Yes)
            {
                try
                {
                    string pfn = Path.Combine(Application.StartupPath, "PSD-Downloader.exe");
                    string parg = "#cmd=dltv#end#";
                    Process p = Process.Start(pfn, parg);
                    // Blocks the calling thread for up to 20 s while the downloader runs; the
                    // downloaded file is not started afterwards.
                    p.WaitForExit(20000);
                }
                catch (Exception e)
                {
                    Debug.WriteLine(e.Message);
                }
            }
        }

        /// <summary>
        /// Formats a transfer rate from bytes and elapsed milliseconds, returning "" for a time
        /// below 1. The division is on whole numbers before the result becomes double. 10240 B in 5
        /// ms gives 2048 * 1000 = 2048000 B/s, which exceeds 1024 and becomes "UL: 2000.00kB/s  [
        /// 10240B  5ms ]".
        /// </summary>
        public static string GUI_CalcSpeed(string header, uint SizeOfFile, int StopTime)
        {
            if (StopTime < 1) return "";
            double n = (long)SizeOfFile / StopTime;
            n *= 1000;
            
            string p = "B/s";
            if (n > 1024)
            {
                n /= 1024;
                p = "kB/s";
            }
            return string.Format("UL: {0:0.00}{1}  [ {2}B  {3}ms ]", n, p, SizeOfFile, StopTime);
        }

        /// <summary>
        /// Splits a number of the form xxyyzz into parts: 10602 gives xx = 1, yy = 6 and zz = 2,
        /// shown as "1.06.02".
        /// </summary>
        public static string CVT_Uint2VersionStr(uint _xxyyzz)
        {
            uint xx = (uint)_xxyyzz / 10000;
            uint yy = (_xxyyzz - (xx * 10000)) / 100;
            uint zz = (_xxyyzz - (xx * 10000)) - (yy * 100);
            return string.Format("{0}.{1}.{2}", xx, yy.ToString("D2"), zz.ToString("D2"));
        }

        /// <summary>
        /// The stored entry is a file path, and its folder is returned. "D:\proj\a.csv" gives
        /// "D:\proj". With no entry, the user's documents folder is returned.
        /// </summary>
        public static string PATH_GetInitialDir(string name)
        {
            string path = PSD_ServoManager.INI_RdStr("Path", name, "");
            if (!string.IsNullOrEmpty(path))
            {
                return Path.GetDirectoryName(path);
            }
            return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }

        /// <summary>
        /// Store a file path here, because PATH_GetInitialDir strips the last part of the stored
        /// value.
        /// </summary>
        public static void PATH_SetInitialDir(string name, string value)
        {
            PSD_ServoManager.INI_WrStr("Path", name, value);
        }

        /// <summary>
        /// The uint overload replaces only 0, while the int overload below also replaces negative
        /// values.
        /// </summary>
        public static uint RANGE_SetIfZero(uint thevalue, uint defvalue)
        {
            if (thevalue == 0) return defvalue;
            return thevalue;
        }
        public static int RANGE_SetIfZero(int thevalue, int defvalue)
        {
            if (thevalue <= 0) return defvalue;
            return thevalue;
        }

        /// <summary>
        /// Appends to the in-memory log, optionally after a blank line; it does nothing while LOG
        /// is null.
        /// </summary>
        public static void LOG_Add(string line, bool addlinebefore = false)
        {
            if (LOG == null) return;
            if (addlinebefore)
            {
                LOG.AppendLine("");
            }
            LOG.AppendLine(line);
        }

        public static void LOG_Add(string line_a, string line_b, bool addlinebefore = false)
        {
            if (LOG == null) return;
            if (addlinebefore)
            {
                LOG.AppendLine("");
            }
            LOG.AppendLine(string.Format("{0}: {1}", line_a, line_b));
        }


        /// <summary>
        /// Same as LOG_Add with a blank line before the text.
        /// </summary>
        public static void LOG_Add2(string line)
        {
            LOG_Add(line, true);
        }

        /// <summary>
        /// Overwrites the target file with the whole log; it does nothing while LOG is null.
        /// </summary>
        public static void LOG_Save(string targetfilepath)
        {
            if (LOG == null) return;
            File.WriteAllText(targetfilepath, LOG.ToString());
        }

        /// <summary>
        /// Builds a per-day path from the current date on each read, such as &lt;tool
        /// data&gt;/Error/yyyyMMdd_ERR.csv, with _PLUGIN_ERR in plugin mode, so the plugin and the
        /// main program log to different files.
        /// </summary>
        public static string LOG_Get_ERR_LogfilePath
        {
            get
            {
                if (PSD_Plugin_Mode_Active)
                {                    
                    return string.Format("{0}/Error/{1}_PLUGIN_ERR.csv", PATH_PSD_ToolData, DateTime_GetDateString());
                }
                else
                {
                    return string.Format("{0}/Error/{1}_ERR.csv", PATH_PSD_ToolData, DateTime_GetDateString());
                }
            }
        }

        /// <summary>
        /// Fixes PATH_ERR_LogFile on the first call. Later calls keep that path, so a session
        /// running past midnight keeps writing to the file of the day it started.
        /// </summary>
        public static void LOG_Set_ERR_LogfilePath()
        {
            if (string.IsNullOrEmpty(PATH_ERR_LogFile))
            {
                PATH_ERR_LogFile = LOG_Get_ERR_LogfilePath;
            }
        }

        public static string PATH_ERR_LogFile;

        /// <summary>
        /// Line prefix "timestamp;machine;user;version;process id;". Its trailing separator lets
        /// the message follow directly as the next CSV column.
        /// </summary>
        public static string LOG_GetMetaInfo { get { return string.Format("{0};{1};{2};{3};{4};", DateTime_GetNowString(), Environment.MachineName, Environment.UserName, PSD_ServoManager_VersionStr, Process.GetCurrentProcess().Id); } }

        /// <summary>
        /// Recomputes the dated path on every call instead of using PATH_ERR_LogFile. The text is
        /// appended without a line break, so consecutive calls continue the same line.
        /// </summary>
        public static void LOG_AddErrLine_(string s1, string s2)
        {
            string line = "";
            try
            {
                line = string.Format("{0}{1}{2}", LOG_GetMetaInfo, s1, s2);
                File.AppendAllText(LOG_Get_ERR_LogfilePath, line);
            }
            catch (Exception e)
            {
                DEB_WritelineError(e.Message, line);
                DEB_WritelineError("", "LOG_AddErrLine_");
            }
        }
        /// <summary>
        /// Shows the message in lbxLOG when one is set, then appends it as one CSV line to the
        /// session's error file. Write failures go only to the debug output.
        /// </summary>
        public static void LOG_AddErrLine(string s)
        {
            if (lbxLOG != null) { lbxLOG.Items.Add(string.Format("ERR: {0}", s)); lbxLOG.Update(); }
            string line = "";
            try
            {
                // Line breaks inside the message become ';', so each entry stays on one CSV line.
                s = s.Replace(Environment.NewLine, ";");
                LOG_Set_ERR_LogfilePath();
                line = string.Format("{0}{1};", LOG_GetMetaInfo, s) + Environment.NewLine;
                File.AppendAllText(PATH_ERR_LogFile, line);
            }
            catch (Exception e)
            {
                DEB_WritelineError(e.Message, line);
            }
        }

        /// <summary>
        /// Two-column form of LOG_AddErrLine; it does not update lbxLOG.
        /// </summary>
        public static void LOG_AddErrLine(string s1, string s2)
        {
            string line = "";
            try
            {
                s1 = s1.Replace(Environment.NewLine, ";");
                s2 = s2.Replace(Environment.NewLine, ";");
                LOG_Set_ERR_LogfilePath();
                line = string.Format("{0}{1};{2};", LOG_GetMetaInfo, s1, s2);
                File.AppendAllText(PATH_ERR_LogFile, line + Environment.NewLine);
            }
            catch (Exception e)
            {
                DEB_WritelineError(e.Message, line);
            }
            // Blocks the caller for one second after every call, whether or not the write
            // succeeded.
            Thread.Sleep(1000);
        }

        public static void DEB_WritelineError(string l1, string l2)
        {
            Debug.WriteLine("## ERR: " + l1);
            Debug.WriteLine("        " + l2);
        }

        /// <summary>
        /// Converts "v1.6.2" style text to major * 1000000 + minor * 1000 + bugfix, so "v1.6.2"
        /// gives 1006002. Null or empty gives 0, "*" gives uint.MaxValue, and text that does not
        /// parse also gives uint.MaxValue.
        /// </summary>
        public static uint CVT_VersionStringToUint(string version)
        {
            if (string.IsNullOrEmpty(version)) return 0;
            if (version == "*") return uint.MaxValue;
            string v = version.ToUpper().Trim();
            // Every "V" is removed, not only a leading one, after upper-casing and trimming.
            v = v.Replace("V", "");
            string[] s = v.Split(new char[] { '.' });
            try
            {
                uint major = uint.Parse(s[0]);
                uint minor = uint.Parse(s[1]);
                uint bugfix = uint.Parse(s[2]);
                return bugfix + (minor * 1000) + (major * 1000000);
            }
            catch (Exception e)
            {
                DEB_WritelineError(e.Message, string.Format("CVT_VersionStringToUint({0})", version));
            }
            return uint.MaxValue;
        }

        /// <summary>
        /// Formats a byte as "0x" plus two upper-case hex digits: 10 gives "0x0A".
        /// </summary>
        public static string CVT_Object2HexStr(byte b)
        {
            return string.Format("0x{0}", b.ToString("X2"));
        }

        /// <summary>
        /// Starts a program or document and returns true. On failure it shows the exception for 10
        /// and returns false.
        /// </summary>
        public static bool PRC_Start(string exepath)
        {
            try
            {
                // On Unix, targets not ending in ".exe" are handed to xdg-open in quotes.
                // Everything else, and every target on other platforms, goes to Process.Start
                // directly.
                Process p = Environment.OSVersion.Platform == PlatformID.Unix && !exepath.EndsWith(".exe") ? Process.Start("xdg-open", "\"" + exepath + "\"") : Process.Start(exepath);
                return true;
            }
            catch (Exception e)
            {
                GUI_ShowError("Start Process", string.Format("{0}{1}{0}{2}", Environment.NewLine, e.Message, exepath), 10);
            }
            return false;
        }

        /// <summary>
        /// Looks up the motor picture by series type first, e.g. series 0x12 gives "0x0012.jpg". It
        /// then tries BmpName, and finally the generic picture for the motor type. It returns ""
        /// when that generic picture is missing.
        /// </summary>
        public static string BMP_GetMotorBmpPath(PSD_Ax_Motor mot)
        {
            string path = Path.Combine(PATH_DB_MOTOR, "Bitmap", string.Format("0x{0}.jpg", mot.Extension1.MotorSeriesTypeModel.ToString("X4")));
            if (!File.Exists(path))
            {
                path = Path.Combine(PATH_DB_MOTOR, "Bitmap", mot.BmpName);
                if (File.Exists(path)) return path;
                if (mot.MotorTypeIsRotative)
                {
                    path = Path.Combine(PATH_DB_MOTOR, "Bitmap", "0xFFFE.jpg");
                    if (!File.Exists(path)) return "";
                }
                if (mot.MotorTypeIsLinear)
                {
                    path = Path.Combine(PATH_DB_MOTOR, "Bitmap", "0xFFFF.jpg");
                    if (!File.Exists(path)) return "";
                }
            }
            return path;
        }

        #region ExportFunctionsForPluginCOM
        /// <summary>
        /// Returns true only when this call created the folder. An existing folder and a failed
        /// creation both return false, unlike DIR_CreateIfNotExist, which treats an existing folder
        /// as success.
        /// </summary>
        public static bool DIR_CreateIfNotExits(string folderpath)
        {
            try
            {
                if (!Directory.Exists(folderpath))
                {
                    Directory.CreateDirectory(folderpath);
                    return true;
                }
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
            }
            return false;
        }

        #region PARA

        /// <summary>
        /// returns the last lastselected device ... of empty if not avilable
        /// </summary>
        public static string PSD_GetLastSelectedDevice
        {
            get { return PSD_ServoManager.INI_RdStr("PSD", "LastSelectedDevice", ""); }
        }
        #endregion PARA

        #region OBJECTS

        /// <summary>
        /// Copies the settings into a new axis-less user-unit object and computes the six
        /// conversion factors in integer arithmetic. Numerator and denominator are pre-scaled with
        /// shift counts so that the 64-bit products leave room.
        /// </summary>
        public static PSD_Ax_UserUnit PSD_CalcUserUnit__(PSD_Ax_UserUnit inUU)
        {
            PSD_Ax_UserUnit outUU = new PSD_Ax_UserUnit(null)
            {
                AccelerationFactor_Denominator = inUU.AccelerationFactor_Denominator,
                AccelerationFactor_Numerator = inUU.AccelerationFactor_Numerator,
                DriveModulo_Denominator = inUU.DriveModulo_Denominator,
                DriveModulo_Numerator = inUU.DriveModulo_Numerator,
                DrivingShaftRevolutions = inUU.DrivingShaftRevolutions,
                Feed = inUU.Feed,
                GearDrivingShaftRevolution = inUU.GearDrivingShaftRevolution,
                GearMotorShaftRevolution = inUU.GearMotorShaftRevolution,
                InertiaMaximum = inUU.InertiaMaximum,
                InertiaMaximum_RES = inUU.InertiaMaximum_RES,
                InertiaMinimum = inUU.InertiaMinimum,
                InertiaMinimum_RES = inUU.InertiaMinimum_RES,
                InertiaUnknown = inUU.InertiaUnknown,
                InvertMotorRotation = inUU.InvertMotorRotation,
                JerkFactor_Denominator = inUU.JerkFactor_Denominator,
                JerkFactor_Numerator = inUU.JerkFactor_Numerator,
                SM_AxisNo = inUU.SM_AxisNo,
                SM_InvertDirection = inUU.SM_InvertDirection,
                SM_ReloadSettingsFromSoftMotion = inUU.SM_ReloadSettingsFromSoftMotion,
                SM_ScalingGearOutput1 = inUU.SM_ScalingGearOutput1,
                SM_ScalingGearOutput2 = inUU.SM_ScalingGearOutput2,
                SM_ScalingIncs = inUU.SM_ScalingIncs,
                SM_ScalingMotorTurns1 = inUU.SM_ScalingMotorTurns1,
                SM_ScalingMotorTurns2 = inUU.SM_ScalingMotorTurns2,
                SM_ScalingUnits = inUU.SM_ScalingUnits,
                SM_SubmitSettingsToSoftMotion = inUU.SM_SubmitSettingsToSoftMotion,
                SM_SubmitSettingsToSoftMotion_ErrMsg = inUU.SM_SubmitSettingsToSoftMotion_ErrMsg,
                SM_SubmitSettingsToSoftMotion_OK = inUU.SM_SubmitSettingsToSoftMotion_OK,
                UU_StringName_Achse = inUU.UU_StringName_Achse,
                UU_Numerator = inUU.UU_Numerator,
                UU_Denominator = inUU.UU_Denominator,
                UU_MotorShaft_Numerator = inUU.UU_MotorShaft_Numerator,
                UU_MotorShaft_Denominator = inUU.UU_MotorShaft_Denominator,
                VelocityFactor_Denominator = inUU.VelocityFactor_Denominator,
                VelocityFactor_Numerator = inUU.VelocityFactor_Numerator
            };
            
            ulong tz, nz;
            // Position numerator product, motor-shaft numerator times driving-shaft revolutions,
            // plus a working copy nz that is shifted only to count bits.
            tz = nz = inUU.UU_MotorShaft_Numerator * inUU.DrivingShaftRevolutions;
            
            ulong tn, nn;
            tn = nn = inUU.UU_MotorShaft_Denominator * inUU.Feed;

            uint tmpUU_INC_Z = inUU.UU_Numerator;
            uint tmpUU_INC_N = inUU.UU_Denominator;

            ushort shift_Z = 0;
            ushort shift_N = 0;
            ushort shift_ZMAX = 0;
            ushort shift_NMAX = 0;
            
            // Counts the leading zero bits of the 64-bit product, at most 63 so a zero product
            // counts 63, and then those of the 32-bit user-unit numerator, adding both into
            // shift_Z.
            for (byte i = 0; i < 63; i++)
            {
                if ((nz & 0x8000000000000000) == 0x8000000000000000)
                {
                    break;
                }                
                else
                {
                    nz = nz << 1;
                    shift_Z++;
                }
            }            
            for (byte i = 0; i < 31; i++)
            {
                if ((tmpUU_INC_Z & 0x80000000) == 0x80000000)
                {
                    break;
                }
                else
                {
                    tmpUU_INC_Z = tmpUU_INC_Z << 1;
                    shift_Z++;
                }
            }

            // shift_ZMAX becomes 32 minus the combined count when that count is below 32, and 0
            // otherwise. It is the number of low bits dropped from the user-unit numerator before
            // the multiplication. A product of 1000 has 54 leading zeros, so nothing is dropped.
            while (shift_Z < 32)
            {
                shift_Z++;
                shift_ZMAX++;
            }

            tmpUU_INC_Z = inUU.UU_Numerator >> shift_ZMAX;
            tz *= tmpUU_INC_Z;

            // The same leading-zero count is repeated for the denominator product and the
            // user-unit denominator, collected in shift_N and shift_NMAX.
            for (byte i = 0; i < 63; i++)
            {
                if ((nn & 0x8000000000000000) == 0x8000000000000000)
                {
                    break;
                }
                else
                {
                    nn = nn << 1;
                    shift_N++;
                }
            }
            
            for (byte i = 0; i < 31; i++)
            {
                if ((tmpUU_INC_N & 0x80000000) == 0x80000000)
                {
                    break;
                }
                else
                {
                    tmpUU_INC_N = tmpUU_INC_N << 1;
                    shift_N++;
                }
            }

            while (shift_N < 32)
            {
                shift_N++;
                shift_NMAX++;
            }

            tmpUU_INC_N = inUU.UU_Denominator >> shift_ZMAX;
            tn *= tmpUU_INC_N;

            // Position factor from increments to user units is tz / tn, and its inverse goes the
            // other way. The velocity and acceleration factors multiply these in turn by the
            // velocity and then acceleration ratios, so each stage builds on the previous one.
            double f = (double)((double)tz / (double)tn);
            outUU.Pos_Inc2UU = (double)f;

            double inc2uu = (double)((double)tn / (double)tz);
            outUU.Pos_UU2Inc = inc2uu;

            double f1 = (double)((double)inUU.VelocityFactor_Denominator / (double)inUU.VelocityFactor_Numerator);
            f1 *= f;
            outUU.Vel_Inc2UU = f1;

            double inc2uu1 = (double)((double)inUU.VelocityFactor_Numerator / (double)inUU.VelocityFactor_Denominator);
            inc2uu1 *= inc2uu;
            outUU.Vel_UU2Inc = inc2uu1;

            double f2 = (double)((double)inUU.AccelerationFactor_Denominator / (double)inUU.AccelerationFactor_Numerator);
            f2 *= f1;
            outUU.Acc_Inc2UU = f2;

            double inc2uu2 = (double)((double)inUU.AccelerationFactor_Numerator / (double)inUU.AccelerationFactor_Denominator);
            inc2uu2 *= inc2uu1;
            outUU.Acc_UU2Inc = inc2uu2;

            return outUU;
        }

        /// <summary>
        /// Copies every setting into a new user-unit object for the same axis and computes the six
        /// conversion factors from decimal products. UU_RESET_calculationOK receives ActionStr
        /// before anything else, so the OK state is cleared even when the calculation fails.
        /// </summary>
        public static PSD_Ax_UserUnit PSD_CalcUserUnit(PSD_Ax_UserUnit inUU, string ActionStr)
        {
            PSD_Ax_UserUnit outUU = new PSD_Ax_UserUnit(inUU.TheAxis);
            outUU.UU_RESET_calculationOK(ActionStr);
            outUU.AccelerationFactor_Denominator = inUU.AccelerationFactor_Denominator;
            outUU.AccelerationFactor_Numerator = inUU.AccelerationFactor_Numerator;
            outUU.DriveModulo_Denominator = inUU.DriveModulo_Denominator;
            outUU.DriveModulo_Numerator = inUU.DriveModulo_Numerator;
            outUU.DrivingShaftRevolutions = inUU.DrivingShaftRevolutions;
            outUU.Feed = inUU.Feed;
            outUU.GearDrivingShaftRevolution = inUU.GearDrivingShaftRevolution;
            outUU.GearMotorShaftRevolution = inUU.GearMotorShaftRevolution;
            outUU.InertiaMaximum = inUU.InertiaMaximum;
            outUU.InertiaMaximum_RES = inUU.InertiaMaximum_RES;
            outUU.InertiaMinimum = inUU.InertiaMinimum;
            outUU.InertiaMinimum_RES = inUU.InertiaMinimum_RES;
            outUU.InertiaUnknown = inUU.InertiaUnknown;
            outUU.InvertMotorRotation = inUU.InvertMotorRotation;
            outUU.JerkFactor_Denominator = inUU.JerkFactor_Denominator;
            outUU.JerkFactor_Numerator = inUU.JerkFactor_Numerator;
            outUU.SM_AxisNo = inUU.SM_AxisNo;
            outUU.SM_InvertDirection = inUU.SM_InvertDirection;
            outUU.SM_ReloadSettingsFromSoftMotion = inUU.SM_ReloadSettingsFromSoftMotion;
            outUU.SM_ScalingGearOutput1 = inUU.SM_ScalingGearOutput1;
            outUU.SM_ScalingGearOutput2 = inUU.SM_ScalingGearOutput2;
            outUU.SM_ScalingIncs = inUU.SM_ScalingIncs;
            outUU.SM_ScalingMotorTurns1 = inUU.SM_ScalingMotorTurns1;
            outUU.SM_ScalingMotorTurns2 = inUU.SM_ScalingMotorTurns2;
            outUU.SM_ScalingUnits = inUU.SM_ScalingUnits;
            outUU.SM_SubmitSettingsToSoftMotion = inUU.SM_SubmitSettingsToSoftMotion;
            outUU.SM_SubmitSettingsToSoftMotion_ErrMsg = inUU.SM_SubmitSettingsToSoftMotion_ErrMsg;
            outUU.SM_SubmitSettingsToSoftMotion_OK = inUU.SM_SubmitSettingsToSoftMotion_OK;
            outUU.UU_StringName_Achse = inUU.UU_StringName_Achse;
            outUU.UU_Numerator = inUU.UU_Numerator;
            outUU.UU_Denominator = inUU.UU_Denominator;
            outUU.UU_MotorShaft_Numerator = inUU.UU_MotorShaft_Numerator;
            outUU.UU_MotorShaft_Denominator = inUU.UU_MotorShaft_Denominator;
            outUU.VelocityFactor_Denominator = inUU.VelocityFactor_Denominator;
            outUU.VelocityFactor_Numerator = inUU.VelocityFactor_Numerator;

            decimal tz = (decimal)outUU.UU_MotorShaft_Numerator * (decimal)outUU.DrivingShaftRevolutions * (decimal)outUU.UU_Numerator;
            decimal tn = (decimal)outUU.UU_MotorShaft_Denominator * (decimal)outUU.Feed * (decimal)outUU.UU_Denominator;

            // A zero denominator product ends the calculation. Each zero denominator setting is
            // replaced by 1 and named in ERR_UU_Calculation, and the values are reset without the
            // OK flag.
            if (tn == decimal.Zero)
            {
                outUU.ERR_UU_Calculation = "Denominator == 0";
                if (outUU.UU_MotorShaft_Denominator == 0)
                {
                    outUU.UU_MotorShaft_Denominator = 1;
                    outUU.ERR_UU_Calculation = string.Format("{0}: [{1}]", outUU.ERR_UU_Calculation, "UU_MotorShaft_Denominator == 0");
                }
                if (outUU.UU_Denominator == 0)
                {
                    outUU.UU_Denominator = 1;
                    outUU.ERR_UU_Calculation = string.Format("{0}: [{1}]", outUU.ERR_UU_Calculation, "UU_Denominator == 0");
                }
                outUU.ResetValues_UserUnit(false);
                return outUU;
            }

            // Example: motor-shaft 1/1, 1 driving revolution, feed 1 and user units 360/65536 give
            // tz = 360 and tn = 65536, so Pos_Inc2UU is about 0.00549 and Pos_UU2Inc about 182.04.
            decimal f1 = tz / tn;
            try
            {
                outUU.Pos_Inc2UU = (double)f1;
                // Velocity factors use VelocityFactor_Denominator / Numerator towards user units
                // and the inverse ratio back. Acceleration factors multiply the velocity factors
                // by the acceleration ratios in the same way.
                outUU.Pos_UU2Inc = 1.0 / outUU.Pos_Inc2UU;
                outUU.Vel_Inc2UU = outUU.Pos_Inc2UU * ((double)outUU.VelocityFactor_Denominator / (double)outUU.VelocityFactor_Numerator);
                outUU.Vel_UU2Inc = outUU.Pos_UU2Inc * ((double)outUU.VelocityFactor_Numerator / (double)outUU.VelocityFactor_Denominator);
                outUU.Acc_Inc2UU = outUU.Vel_Inc2UU * ((double)outUU.AccelerationFactor_Denominator / (double)outUU.AccelerationFactor_Numerator);
                outUU.Acc_UU2Inc = outUU.Vel_UU2Inc * ((double)outUU.AccelerationFactor_Numerator / (double)outUU.AccelerationFactor_Denominator);
                // The OK flag is set only after every factor has been assigned. An exception
                // instead leaves its message in ERR_UU_Calculation.
                outUU.UU_SET_calculationOK();
            }
            catch (Exception e)
            {
                outUU.ERR_UU_Calculation = e.Message;
            }

            return outUU;
        }

        /// <summary>
        /// Without a "0x" prefix the text is parsed as decimal. With one it is parsed as hex, then
        /// as decimal. Any failure returns 0, so "0x1F" gives 31 and "abc" gives 0.
        /// </summary>
        public static uint CVT_HexToUInt(string n)
        {
            uint ret = 0;
            if (!n.ToLower().Contains("0x"))
            {
                try
                {
                    ret = uint.Parse(n);
                }
                catch (Exception e)
                {
                    Debug.WriteLine("CVT_HexToUInt" + e.Message);
                }
                return ret;
            }            
            string s = n.ToLower().Replace("0x", "");
            try
            {
                ret = uint.Parse(s, System.Globalization.NumberStyles.HexNumber);
            }
            catch
            {
                try
                {
                    ret = uint.Parse(s);
                }
                catch
                {
                }
            }
            return ret;
        }
        /// <summary>
        /// Reads four bytes as a big-endian signed value: 00 00 01 2C gives 300. Any exception,
        /// such as too few bytes, returns 0.
        /// </summary>
        public static int CONV_BUFFER_TO_Int32(byte[] b, int offset)
        {
            try
            {
                return (int)b[offset] << 24 | (int)b[offset + 1] << 16 | (int)b[offset + 2] << 8 | b[offset + 3];
            }
            catch
            {
                return (int)0;
            }
        }
        /// <summary>
        /// Shows only the low byte in binary with a space between the nibbles: 0x00A5 gives "1010
        /// 0101".
        /// </summary>
        public static string u16_to_8bit(ushort u)
        {
            string s = Convert.ToString((ushort)(u & 0xFF), 2).PadLeft(8, '0');
            return s.Insert(s.Length - 4, " ");
        }
        /// <summary>
        /// Low 16 bits in binary, padded to 16 digits: 0x12345 gives "0010001101000101".
        /// </summary>
        public static string CVT_u32_to_16bit(uint ui)
        {
            return Convert.ToString((UInt16)(ui & 0xFFFF), 2).PadLeft(16, '0');
        }
        /// <summary>
        /// Reads 2 or 4 bytes big-endian, e.g. 12 34 gives 0x1234. It returns 0 when the buffer is
        /// shorter than offset + count.
        /// </summary>
        public static UInt64 CONV_BUFFER_TO_UINT(byte[] b, int offset, int count)
        {
            if (b.Length < offset + count)
            {
                return 0;
            }
            if (count == 2)
            {
                return (UInt64)((UInt16)b[offset] << 8 | b[offset + 1]);
            }
            if (count == 4)
            {
                return (UInt64)((UInt32)b[offset] << 24 | (UInt32)b[offset + 1] << 16 | (UInt32)b[offset + 2] << 8 | b[offset + 3]);
            }
            // Any other count reads eight bytes and reverses them, so BitConverter's little-endian
            // read on a little-endian machine yields the big-endian value: 00 … 00 01 becomes 1.
            byte[] t = new byte[8];
            for (int i = 0; i <= 7; i++)
            {
                t[7 - i] = b[i + offset];
            }
            return System.BitConverter.ToUInt64(t, 0);
        }
        /// <summary>
        /// Int16 values are unboxed and formatted as Int16; every other type uses the boxed value's
        /// ToString.
        /// </summary>
        public static string PSD_GetValueStrFromType(PSD_Object p)
        {
            Type t = p.Value.GetType();
            Debug.WriteLine("Type {0}", t);
            if (t == typeof(Int16)) return ((Int16)p.Value).ToString();
            return p.Value.ToString();
        }
        /// <summary>
        /// Decodes one value of p's type as a double from frame at offset. A null object or an
        /// unhandled type gives 0, and so do string types.
        /// </summary>
        public static double PSD_GetDoubleFromByteArray2(PSD_Object p, byte[] frame, ref int offset)
        {
            if (p == null) return (double)0;
            int l = p.SizeOf;
            byte[] t = new byte[l];
            Buffer.BlockCopy(frame, offset, t, 0, l);
            // offset advances by SizeOf before decoding, even when decoding later fails, so
            // consecutive calls walk through a packed frame.
            offset += l;
            // Reversing the copied bytes turns the frame's big-endian order into the little-endian
            // order BitConverter reads on a little-endian machine, so 00 00 01 2C becomes 300.
            t = ChangeByteArray(t);
            try
            {
                if (p.DataType_is_UINT16 || p.DataType_is_WORD)
                {
                    UInt16 u16 = System.BitConverter.ToUInt16(t, 0);
                    return (double)u16;
                }
                if (p.DataType_is_INT16)
                {
                    Int16 i16 = System.BitConverter.ToInt16(t, 0);
                    return (double)i16;
                }
                if (p.DataType_is_DWORD)
                {
                    UInt32 u32 = System.BitConverter.ToUInt32(t, 0);
                    return (double)u32;
                }
                if (p.DataType_is_INT32)
                {
                    Int32 i32 = System.BitConverter.ToInt32(t, 0);
                    return (double)i32;
                }
                if (p.DataType_is_INT64)
                {
                    Int64 i64 = System.BitConverter.ToInt64(t, 0);
                    return (double)i64;
                }
                if (p.DataType_is_UINT32)
                {
                    UInt32 u32 = System.BitConverter.ToUInt32(t, 0);
                    return (double)u32;
                }
                if (p.DataType_is_UINT64)
                {
                    UInt64 u64 = System.BitConverter.ToUInt64(t, 0);
                    return (double)u64;
                }

                if (p.DataType_is_V_STRING)
                {
                    return (double)0;
                }
                if (p.DataType_is_O_STRING)
                {
                    return (double)0;
                }
                if (p.DataType_is_DOUBLE)
                {
                    double d = System.BitConverter.ToDouble(t, 0);
                    return d;
                }

                if (p.DataType_is_FLOAT)
                {
                    float f = System.BitConverter.ToSingle(t, 0);
                    return (double)f;
                }
                if (p.DataType_is_BOOL)
                {
                    // BOOL occupies four bytes, and any non-zero content counts as 1.
                    UInt32 ui = System.BitConverter.ToUInt32(t, 0);
                    double d = (double)0;
                    if (ui != 0) d = 1.0;
                    return d;
                }
                if (p.DataType_is_BOOLU8)
                {
                    double d;
                    if (t[0] == 0)
                    {
                        d = (double)0;
                    }
                    else
                    {
                        d = 1.0;
                    }
                    return d;
                }
                if (p.DataType_is_INT8)
                {
                    // Signed byte: 200 becomes 200 - 256 = -56.
                    double d = (double)t[0];
                    if (d > (double)127) d -= (double)256;
                    return d;
                }
                if (p.DataType_is_1BYTE)
                {
                    return (double)t[0];
                }
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
            }
            return (double)0;
        }

        /// <summary>
        /// Result of PSD_GetValueFromByteArray: ConvertOK with the boxed Value on success,
        /// otherwise an error text. bData is sized to the object, but that method does not fill it.
        /// </summary>
        public struct PSD_ConvertRes
        {
            public bool ConvertOK;
            public int ConvertError;
            public string ConvertErrorStr;
            public object Value;
            public byte[] bData;
            public void SetOk(object value)
            {
                ConvertOK = true;
                ConvertError = 0;
                this.Value = value;
                this.ConvertErrorStr = "";
            }
        }

        /// <summary>
        /// Decodes the value at offset by p's data type into a PSD_ConvertRes. Multi-byte values
        /// are read big-endian. The boxed type follows the branch: bool, Int32, Int16, UInt16,
        /// UInt32, Int64, UInt64, string or double.
        /// </summary>
        public static PSD_ConvertRes PSD_GetValueFromByteArray(PSD_Object p, byte[] frame, int offset)
        {
            PSD_ConvertRes retVal;
            retVal.ConvertOK = false;
            retVal.ConvertError = 1;
            retVal.ConvertErrorStr = "reset";
            retVal.bData = new byte[p.SizeOf];
            retVal.Value = null;

            try
            {                
                if (p.DataType_is_BOOL)
                {
                    // These branches reverse the whole frame and read at the mirrored position,
                    // so the value at offset is read big-endian.
                    UInt32 ui = System.BitConverter.ToUInt32(ChangeByteArray(frame), frame.Length - offset - 4);
                    bool bNew = (ui != 0);                    
                    retVal.SetOk(bNew);
                    return retVal;
                    
                }
                if (p.DataType_is_1BYTE)
                {
                    // One-byte values are boxed as Int32; for signed types 200 becomes -56.
                    Int32 l32 = (Int32)frame[offset];
                    if (p.DataType_is_INT)
                    {
                        if (l32 >= 128)
                        {
                            l32 -= 256;
                        }
                    }
                    retVal.SetOk(l32);
                    return retVal;                    
                }
                if (p.DataType_is_2BYTE)
                {
                    // For a signed 16-bit value, 0xFFFE is 65534; subtracting 65536 wraps the
                    // UInt64, and the Int16 cast keeps the low 16 bits, giving -2.
                    UInt64 ul = CONV_BUFFER_TO_UINT(frame, offset, 2);
                    if (p.DataType_is_INT)
                    {
                        if (ul >= 32768)
                        {
                            ul -= 65536;
                        }
                        retVal.SetOk((Int16)ul);
                    }
                    else
                    {
                        retVal.SetOk((UInt16)ul);
                    }                    
                    return retVal;
                }
                if (p.DataType_is_DWORD)
                {
                    // DWORD is read through CONV_BUFFER_TO_UINT, which returns 0 when fewer than
                    // four bytes remain.
                    UInt32 ul = (UInt32)CONV_BUFFER_TO_UINT(frame, offset, 4);                    
                    retVal.SetOk(ul);
                    return retVal;
                }
                // Same mirrored read as BOOL: in a 10-byte frame with offset 2, value bytes 2..5
                // land at 4..7 of the reversed frame, and 10 - 2 - 4 = 4.
                if (p.DataType_is_INT32)
                {
                    Int32 l32 = System.BitConverter.ToInt32(ChangeByteArray(frame), frame.Length - offset - 4);
                    retVal.SetOk(l32);
                    return retVal;
                }
                if (p.DataType_is_INT64)
                {
                    Int64 i64 = System.BitConverter.ToInt64(ChangeByteArray(frame), frame.Length - offset - 8);
                    retVal.SetOk(i64);
                    return retVal;
                }
                if (p.DataType_is_UINT32)
                {
                    UInt32 u32 = System.BitConverter.ToUInt32(ChangeByteArray(frame), frame.Length - offset - 4);
                    retVal.SetOk(u32);
                    return retVal;
                }
                if (p.DataType_is_UINT64)
                {
                    UInt64 u64 = System.BitConverter.ToUInt64(ChangeByteArray(frame), frame.Length - offset - 8);
                    retVal.SetOk(u64);
                    return retVal;
                }

                // Collects bytes from offset as characters while they lie in 32..254. The first
                // control byte or 0xFF ends the text, so 'A', 'B', 0 gives "AB".
                if (p.DataType_is_V_STRING)
                {
                    string s = "";
                    int Max = frame.Length;
                    for (int i = 0; i < Max; i++)
                    {
                        char c = (char)frame[offset + i];
                        if ((c >= 32) && (c < 255))
                        {
                            s += c.ToString();
                        }
                        else
                        {
                            break;
                        }
                    }
                    retVal.SetOk(s);
                    return retVal;
                }
                // Renders up to SizeOf bytes from offset as two-digit hex, each followed by a
                // space, stopping at the end of the frame.
                if (p.DataType_is_O_STRING)
                {
                    string s = "";
                    int Max = offset + p.SizeOf;
                    if (frame.Length < Max)
                    {
                        Max = frame.Length;
                    }
                    for (int i = offset; i < Max; i++)
                    {
                        s += frame[i].ToString("X2") + " ";
                    }
                    s.Trim();
                    retVal.SetOk(s);
                    return retVal;
                }
                if (p.DataType_is_DOUBLE)
                {
                    double d = System.BitConverter.ToDouble(ChangeByteArray(frame), frame.Length - offset - 8);
                    retVal.SetOk(d);
                    return retVal;
                }
                if (p.DataType_is_FLOAT)
                {
                    double d = (double)System.BitConverter.ToSingle(ChangeByteArray(frame), frame.Length - offset - 4);
                    retVal.SetOk(d);
                    return retVal;
                }
                // One byte, where any non-zero value means true.
                if (p.DataType_is_BOOLU8)
                {
                    bool b = (frame[offset] != 0);
                    retVal.SetOk(b);
                    return retVal;
                }
            }
            catch (Exception e)
            {
                retVal.ConvertErrorStr = e.Message;
            }            
            // Reached by an unmatched data type or after a caught exception. ConvertOK stays
            // false, and this message replaces any exception text.
            retVal.ConvertErrorStr = string.Format("## No obj dataType available: {0}", p.Name);
            return retVal;
        }
        
        /// <summary>
        /// Decodes the value at offset and returns it boxed, with the type depending on the branch.
        /// Callers must test the runtime type. On failure the error text itself is returned as a
        /// string after an error dialog shown for 5.
        /// </summary>
        public static object PSD_GetValueFromByteArray2(PSD_Object p, byte[] frame, int offset)
        {
            string errmsg = string.Empty;
            byte[] t = new byte[p.SizeOf];
            // Only when the frame holds SizeOf bytes from offset are they copied and reversed into
            // t. Otherwise t stays zero, and the multi-byte reads below that use t return 0.
            if (frame.Length >= p.SizeOf + offset)
            {
                Array.Copy(frame, offset, t, 0, p.SizeOf);
                t = ChangeByteArray(t);
            }

            try
            {
                
                if (p.DataType_is_BOOL)
                {
                    UInt32 ui = System.BitConverter.ToUInt32(t, 0);
                    bool bNew = (ui != 0);
                    return bNew;
                    
                }
                if (p.DataType_is_1BYTE)
                {
                    // One- and two-byte types read the frame directly rather than t; one-byte
                    // values come back as Int32.
                    Int32 l32 = (Int32)frame[offset];
                    if (p.DataType_is_INT)
                    {
                        if (l32 >= 128)
                        {
                            l32 -= 256;
                        }
                    }
                    return l32;
                    
                }
                if (p.DataType_is_2BYTE)
                {
                    UInt64 ul = CONV_BUFFER_TO_UINT(frame, offset, 2);
                    if (p.DataType_is_INT)
                    {
                        if (ul >= 32768)
                        {
                            return (Int64)ul - 65536;
                        }
                    }
                    // Two-byte values come back as UInt64, a negative INT16 as Int64.
                    return ul;
                }
                if (p.DataType_is_DWORD)
                {
                    // DWORD is read big-endian straight from the frame, boxed as UInt32.
                    UInt32 dw = (UInt32)CONV_BUFFER_TO_UINT(frame, offset, 4);
                    return dw;
                }
                if (p.DataType_is_INT32)
                {
                    Int32 l32 = System.BitConverter.ToInt32(t, 0);
                    return l32;
                }
                if (p.DataType_is_INT64)
                {
                    long l64 = System.BitConverter.ToInt64(t, 0);
                    return l64;
                }
                if (p.DataType_is_UINT32)
                {
                    UInt32 u32 = System.BitConverter.ToUInt32(t, 0);
                    return u32;
                }
                if (p.DataType_is_UINT64)
                {
                    UInt64 u64 = System.BitConverter.ToUInt64(t, 0);
                    return u64;
                }
                // Same printable-byte scan as in PSD_GetValueFromByteArray.
                if (p.DataType_is_V_STRING)
                {
                    string s = "";
                    int Max = frame.Length;                    
                    for (int i = 0; i < Max; i++)
                    {
                        char c = (char)frame[offset + i];
                        if ((c >= 32) && (c < 255))
                        {
                            s += c.ToString();
                        }
                        else
                        {
                            break;
                        }
                    }
                    return s;
                }
                if (p.DataType_is_O_STRING)
                {
                    string s = "";
                    int l = p.SizeOf;
                    if (frame.Length < l)
                    {
                        l = frame.Length;
                    }
                    for (int i = offset; i < l; i++)
                    {
                        s += frame[i].ToString("X2") + " ";
                    }
                    s.Trim();
                    return s;
                }
                if (p.DataType_is_DOUBLE)
                {
                    double d = System.BitConverter.ToDouble(t, 0);                    
                    return d;
                }
                if (p.DataType_is_FLOAT)
                {
                    double d = (double)System.BitConverter.ToSingle(t, 0);                    
                    return d;
                }
                if (p.DataType_is_BOOLU8)
                {
                    bool b = (frame[offset] != 0);                    
                    return b;
                }                
            }
            catch (Exception e)
            {
                errmsg = e.Message;
            }
            errmsg = string.Format("## No obj dataType available: {0} // {1}", p.Name, errmsg);
            if (!string.IsNullOrEmpty(errmsg))
            {
                GUI_ShowError("PSD_GetValueFromByteArray2", errmsg, 5);
            }
            return errmsg;
        }

        /// <summary>
        /// Converts pairs of hex digits to bytes: "0A1B" gives {0x0A, 0x1B}. An odd length throws
        /// on the last pair.
        /// </summary>
        public static byte[] StringToByteArray(string hex)
        {
            return Enumerable.Range(0, hex.Length)
                       .Where(x => x % 2 == 0)
                       .Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
                       .ToArray();
        }
        /// <summary>
        /// HexString
        /// ### ALWAYS IN HEX !!! ###
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static byte parseByte(string value, System.Globalization.NumberStyles ns)
        {
            // byte.TryParse leaves b at 0 on failure, so bad or out-of-range text yields 0.
            // Whether the text is read as hex depends on the NumberStyles passed in.
            byte b;
            if (byte.TryParse(value, ns, null, out b))
            {
                return b;
            }
            return b;
        }
        /// <summary>
        /// HexString
        /// ### ALWAYS IN HEX !!! ###
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static byte ParseInt8(string value, System.Globalization.NumberStyles ns)
        {
            // Keeps only the low 8 bits of the parsed int: "-1" gives 0xFF and "300" gives 44.
            // Unparsable text gives 0.
            int b;
            if (int.TryParse(value, ns, null, out b))
            {
                return (byte)(b & 0xFF);
                
            }
            return (byte)(b);
        }
        /// <summary>
        /// HexString
        /// ### ALWAYS IN HEX !!! ###
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static byte[] ParseINT16(string value, System.Globalization.NumberStyles ns)
        {
            // Returns BitConverter bytes, little-endian on a little-endian machine; callers
            // reverse them for the frame.
            Int16 u;
            if (Int16.TryParse(value, ns, null, out u))
            {
                return System.BitConverter.GetBytes(u);
            }
            Int64 l = 0;
            try
            {
                l = Int64.Parse(value, ns);
                // Text that parses as Int64 but not as Int16 is clamped: "40000" gives 32767 and
                // "-40000" gives -32768. Text that is not a number at all falls through to 0.
                if (l >= Int16.MaxValue) return System.BitConverter.GetBytes(Int16.MaxValue);
                return System.BitConverter.GetBytes(Int16.MinValue);
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
            }
            return System.BitConverter.GetBytes(u);
        }

        /// <summary>
        /// HexString
        /// ### ALWAYS IN HEX !!! ###
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static byte[] parseUINT16(string value, System.Globalization.NumberStyles ns)
        {
            // Same scheme as ParseINT16 for UInt16.
            UInt16 u;
            if (UInt16.TryParse(value, ns, null, out u))
            {
                return System.BitConverter.GetBytes(u);
            }
            Int64 l = 0;
            try
            {
                l = Int64.Parse(value, ns);
                // Values too large clamp to 65535; anything else that fails the UInt16 parse but
                // parses as Int64, such as "-5", becomes 0.
                if (l >= UInt16.MaxValue) return System.BitConverter.GetBytes(UInt16.MaxValue);
                return System.BitConverter.GetBytes((UInt16)0);
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
            }
            return System.BitConverter.GetBytes(u);
        }

        /// <summary>
        /// HexString
        /// ### ALWAYS IN HEX !!! ###
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static byte[] parseINT32(string value, System.Globalization.NumberStyles ns)
        {
            // Same clamping scheme for Int32: too large gives Int32.MaxValue, too small gives
            // Int32.MinValue, and unparsable text gives 0.
            Int32 u;
            if (Int32.TryParse(value, ns, null, out u))
            {
                return System.BitConverter.GetBytes(u);
            }
            Int64 l = 0;
            try
            {
                l = Int64.Parse(value, ns);
                if (l >= Int32.MaxValue) return System.BitConverter.GetBytes(Int32.MaxValue);
                return System.BitConverter.GetBytes(Int32.MinValue);
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
            }
            return System.BitConverter.GetBytes(u);
        }
        /// <summary>
        /// HexString
        /// ### ALWAYS IN HEX !!! ###
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static byte[] parseUINT32(string value, System.Globalization.NumberStyles ns)
        {
            // Same scheme for UInt32: too large gives UInt32.MaxValue, while negatives and other
            // out-of-range values give 0.
            UInt32 u = 0;
            if (UInt32.TryParse(value, ns, null, out u))
            {
                return System.BitConverter.GetBytes(u);
            }
            Int64 l = 0;
            try
            {
                l = Int64.Parse(value, ns);
                if (l >= UInt32.MaxValue) return System.BitConverter.GetBytes(UInt32.MaxValue);
                return System.BitConverter.GetBytes((UInt32)0);                
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
            }
            return System.BitConverter.GetBytes(u);
        }
        /// <summary>
        /// HexString
        /// ### ALWAYS IN HEX !!! ###
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static byte[] parseINT64(string value, System.Globalization.NumberStyles ns)
        {
            // When the integer parse fails, the value is parsed as a double.
            Int64 u = 0;
            if (Int64.TryParse(value, ns, null, out u))
            {
                return System.BitConverter.GetBytes(u);
            }
            double d = 0;
            try
            {
                // This fallback uses Double.Parse with its default style, not ns. "2.7" fails the
                // integer parse and becomes 2 after truncation, and "1e19" clamps to
                // Int64.MaxValue.
                d = Double.Parse(value);
                if (d >= Int64.MaxValue) return System.BitConverter.GetBytes(Int64.MaxValue);
                if (d < Int64.MinValue) return System.BitConverter.GetBytes(Int64.MinValue);                
                u = (Int64)d;
                return System.BitConverter.GetBytes(u);
            }
            catch (Exception e)
            {
               Debug.WriteLine(e.Message);
            }
            return System.BitConverter.GetBytes(u);
        }
        /// <summary>
        /// HexString
        /// ### ALWAYS IN HEX !!! ###
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static byte[] parseUINT64(string value, System.Globalization.NumberStyles ns)
        {
            // Unsigned form of parseINT64 with the same double fallback.
            UInt64 u;
            if (UInt64.TryParse(value, ns, null, out u))
            {
                return System.BitConverter.GetBytes(u);
            }
            double d = 0;
            try
            {
                d = Double.Parse(value);
                if (d >= UInt64.MaxValue) return System.BitConverter.GetBytes(UInt64.MaxValue);
                // Negative values clamp to 0; "2.7" becomes 2 after truncation.
                if (d < 0) return System.BitConverter.GetBytes(UInt64.MinValue);
                u = (UInt64)d;
                return System.BitConverter.GetBytes(u);                
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
            }
            return System.BitConverter.GetBytes(u);
        }
        /// <summary>
        /// Returns a new array with the bytes in reverse order; the input is left unchanged.
        /// </summary>
        public static byte[] ChangeByteArray(byte[] inputarray)
        {
            int c = inputarray.Length;
            byte[] neu = new byte[c];

            for (int i = 0; i < c; i++)
            {
                neu[c - i - 1] = inputarray[i];
            }
            return neu;
        }
        /// <summary>
        /// Reverses only the first l bytes into a new array of length l, so the input must hold at
        /// least l bytes.
        /// </summary>
        public static byte[] ChangeByteArray(byte[] inputarray, int l)
        {
            byte[] neu = new byte[l];

            for (int i = 0; i < l; i++)
            {
                neu[l - i - 1] = inputarray[i];
            }
            return neu;
        }
        /// <summary>
        /// value ... Hex if datatype == hexadecimal !!!
        /// </summary>
        /// <param name="p"></param>
        /// <param name="frame"></param>
        /// <param name="offset"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static int PSD_SetValueToByteArray(PSD_Object p, ref byte[] frame, int offset, string value)
        {            
            // Encodes text into frame at offset, most significant byte first, according to p's
            // data type. It returns 0 on success, -1 for an invalid object with WR_ConvertError
            // set, -100 when an exception escapes, such as a write past the frame end, and -200
            // for a type with no branch.
            p.WR_ConvertError = "";
            if (string.IsNullOrEmpty(value))
            {
                value = "";
            }
            if (!p.IsValid)
            {
                p.WR_ConvertError = string.Format(" # ERROR: No object 0x{0}.{1} found", p.Index.ToString("X4"), p.SubIndex.ToString("X2"));
                return -1;
            }
            try
            {
                if (p.DataType_is_BOOL)
                {
                    int n = 0;
                    // "TRUE" in any case, or "1", gives 1 and everything else 0, written as four
                    // bytes with the most significant byte first.
                    if (value.ToUpper() == "TRUE") n = 1;
                    if (value.ToUpper() == "1") n = 1;                                        
                    byte[] t = BitConverter.GetBytes(n);
                    frame[offset] = t[3];
                    frame[offset + 1] = t[2];
                    frame[offset + 2] = t[1];
                    frame[offset + 3] = t[0];
                    return 0;
                }
                System.Globalization.NumberStyles ns = System.Globalization.NumberStyles.Number;
                if (!p.DataType_is_V_STRING)
                {
                    if (!p.DataType_is_O_STRING)
                    {
                        // For numeric types a "0x" or "$" anywhere switches to hex parsing and is
                        // removed, so "0x1F" becomes "1F" read with HexNumber.
                        string tlowString = value.ToUpper().Replace("0X", "$");
                        if (tlowString.Contains("$"))
                        {
                            value = tlowString.Replace("$", "");
                            ns = System.Globalization.NumberStyles.HexNumber;
                        }
                    }
                }

                if (p.DataType_is_DWORD)
                {                    
                    // The parse helpers return BitConverter's little-endian bytes, and reversing
                    // them writes the most significant byte first: 300 becomes 00 00 01 2C.
                    byte[] t = ChangeByteArray(parseUINT32(value, ns));
                    Buffer.BlockCopy(t, 0, frame, offset, 4);
                    return 0;
                }
                if (p.DataType_is_1BYTE)
                {
                    if (p.DataType_is_INT)
                    {
                        // Signed bytes go through ParseInt8, so "-1" is stored as 0xFF.
                        frame[offset] = ParseInt8(value, ns);
                    }
                    else
                    {
                        // BOOLU8 accepts "TRUE" in any case or "1" as 1; other one-byte unsigned
                        // types parse the number.
                        if (p.Datatype == PSDDataType.BOOLU8)
                        {
                            byte bb = 0;
                            if (value.ToUpper() == "TRUE") bb = 1;
                            if (value.ToUpper() == "1") bb = 1;                            
                            frame[offset] = bb;
                        }
                        else
                        {
                            frame[offset] = parseByte(value, ns);
                        }
                    }                        
                    
                    return 0;
                }
                
                if (p.DataType_is_INT16)
                {
                    byte[] t = ChangeByteArray(ParseINT16(value, ns));
                    Buffer.BlockCopy(t, 0, frame, offset, 2);
                    return 0;
                }
                if (p.DataType_is_INT32)
                {
                    byte[] t = ChangeByteArray(parseINT32(value, ns));
                    Buffer.BlockCopy(t, 0, frame, offset, 4);
                    return 0;
                }
                if (p.DataType_is_INT64)
                {
                    byte[] t = ChangeByteArray(parseINT64(value, ns));
                    Buffer.BlockCopy(t, 0, frame, offset, 8);
                    return 0;
                }
                if (p.DataType_is_UINT16)
                {
                    byte[] t = ChangeByteArray(parseUINT16(value, ns));
                    Buffer.BlockCopy(t, 0, frame, offset, 2);
                    return 0;
                }
                if (p.DataType_is_UINT32)
                {
                    byte[] t = ChangeByteArray(parseUINT32(value, ns));
                    Buffer.BlockCopy(t, 0, frame, offset, 4);
                    return 0;
                }
                if (p.DataType_is_UINT64)
                {
                    byte[] t = ChangeByteArray(parseUINT64(value, ns));
                    Buffer.BlockCopy(t, 0, frame, offset, 8);
                    return 0;
                }
                // WORD is written like UINT16.
                if (p.DataType_is_WORD)
                {
                    byte[] t = ChangeByteArray(parseUINT16(value, ns));
                    Buffer.BlockCopy(t, 0, frame, offset, 2);
                    return 0;
                }
                if (p.DataType_is_V_STRING)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        int l = value.Length;
                        for (int i = 0; i < l; i++)
                        {
                            // Each character is cast to a byte, keeping only its low 8 bits. No
                            // terminator is written, so the frame must have room for the whole
                            // text.
                            frame[offset + i] = (byte)(value[i]);
                        }
                    }
                    return 0;
                }
                if (p.DataType_is_O_STRING)
                {
                    // Octet strings are written from hex text, two digits per byte: "0A1B" writes
                    // 0A 1B.
                    byte[] t = StringToByteArray(value);
                    int l = t.Count();
                    for (int i = 0; i < l; i++)
                    {
                        frame[offset + i] = t[i];
                    }
                    return 0;
                }
                if (p.DataType_is_DOUBLE)
                {
                    double val = 0;
                    // A failed TryParse leaves 0, which is then written as eight bytes, most
                    // significant first.
                    double.TryParse(value, ns, null, out val);
                    byte[] t = ChangeByteArray(BitConverter.GetBytes(val));
                    Buffer.BlockCopy(t, 0, frame, offset, 8);
                    return 0;
                }
                if (p.DataType_is_FLOAT)
                {
                    float val = 0;
                    float.TryParse(value, ns, null, out val);
                    byte[] t = ChangeByteArray(BitConverter.GetBytes(val));
                    Buffer.BlockCopy(t, 0, frame, offset, 4);
                    return 0;
                }
            }
            catch (Exception)
            {
                return -100;
            }
            return -200;
        }
        /// <summary>
        /// Sets byte[] values to buffer. Please take care, the BE/LE conversion is done in calling functions !
        /// </summary>
        /// <param name="p"></param>
        /// <param name="frame"></param>
        /// <param name="offset"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static int PSD_SetValueToByteArray(PSD_Object p, ref byte[] frame, int offset, byte[] value)
        {
            // Copies the bytes as given, with no byte-order change, and returns -300 if the copy
            // throws.
            try
            {
                Buffer.BlockCopy(value, 0, frame, offset, value.Count());
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
                return -300;
            }
            return 0;
        }
        
        /// <summary>
        /// Short flag letters for the access flags, each followed by a space: 0x205 gives "I W C ".
        /// Flags of 0 give an empty string.
        /// </summary>
        public static string PSD_GetFlagInfo(PSD_Object p)
        {
            uint flag = p.AccessFlags;
            string s = "";
            if (flag < 1) return s;
            if ((flag & (uint)0x1) == (uint)0x1) s += "I ";
            if ((flag & (uint)0x2) == (uint)0x2) s += "E ";
            if ((flag & (uint)0x4) == (uint)0x4) s += "W ";
            if ((flag & (uint)0x8) == (uint)0x8) s += "MM ";
            if ((flag & (uint)0x10) == (uint)0x10) s += "PR ";
            if ((flag & (uint)0x20) == (uint)0x20) s += "PW ";
            if ((flag & (uint)0x80) == (uint)0x80) s += "PR ";
            if ((flag & (uint)0x100) == (uint)0x100) s += "D ";
            if ((flag & (uint)0x200) == (uint)0x200) s += "C ";
            return s;
        }

        /// <summary>
        /// Bit 0x4 of the access flags marks the object writable, the same bit shown as "W" above.
        /// </summary>
        public static bool PSD_IsWritable(PSD_Object p)
        {
            return (p.AccessFlags & (uint)0x4) == (uint)0x4;
        }

        /// <summary>
        /// Bit 0x200 marks a configuration object.
        /// </summary>
        public static bool PSD_IsConfigObj(PSD_Object p)
        {
            return (p.AccessFlags & (uint)0x200) == (uint)0x200;
        }

        /// <summary>
        /// Long flag names plus the index and subindex written as index * 1000 + subindex in
        /// decimal. Index 0x3084 (12420) with subindex 1 gives "… IdxSidx 12420001".
        /// </summary>
        public static string PSD_GetFlagInfo2(PSD_Object p)
        {
            uint flag = p.AccessFlags;
            string s = "";
            if (flag < 1) return "no flags defined";
            if ((flag & (uint)0x1) == (uint)0x1) s += "Init ";
            if ((flag & (uint)0x2) == (uint)0x2) s += "Exe ";
            if ((flag & (uint)0x4) == (uint)0x4) s += "Wr ";
            if ((flag & (uint)0x8) == (uint)0x8) s += "MinMax ";
            if ((flag & (uint)0x10) == (uint)0x10) s += "FBrd ";
            if ((flag & (uint)0x20) == (uint)0x20) s += "FBwr ";
            if ((flag & (uint)0x80) == (uint)0x80) s += "Rec ";
            if ((flag & (uint)0x100) == (uint)0x100) s += "Domain ";
            if ((flag & (uint)0x200) == (uint)0x200) s += "Config";
            return string.Format("{0}  IdxSidx {1}", s, (p.Index * 1000 + p.SubIndex));
        }

        public static string PSD_GetDS402RangeInfo(int idx)
        {
            // A combined value above 65535 is treated as index * 256 + subindex and reduced to the
            // index, so 0x308400 reports the 0x3000..0x3FFF axis-1 range.
            if (idx > 65535) idx /= 256;
            if (idx >= 0x1000 && idx <= 0x1FFF) return "CANopen Device 0x1000 .. 0x1FFF";
            if (idx >= 0x2000 && idx <= 0x2FFF) return "PH PSD  Device 0x2000 .. 0x2FFF";
            if (idx >= 0x3000 && idx <= 0x3FFF) return "PH PSD  Axis1  0x3000 .. 0x3FFF";
            if (idx >= 0x4000 && idx <= 0x4FFF) return "PH PSD  Axis2  0x4000 .. 0x4FFF";
            if (idx >= 0x5000 && idx <= 0x5FFF) return "PH PSD  Axis3  0x5000 .. 0x5FFF";
            if (idx >= 0x6000 && idx <= 0x67FF) return "CANopen Axis1  0x6000 .. 0x67FF";
            if (idx >= 0x6800 && idx <= 0x6FFF) return "CANopen Axis2  0x6800 .. 0x6FFF";
            if (idx >= 0x7000 && idx <= 0x77FF) return "CANopen Axis3  0x7000 .. 0x77FF";
            if (idx >= 0x7800 && idx <= 0x7FFF) return "CANopen Axis4  0x7800 .. 0x7FFF";
            if (idx >= 0x8000 && idx <= 0x87FF) return "CANopen Axis5  0x8000 .. 0x87FF";
            if (idx >= 0x8800 && idx <= 0x8FFF) return "CANopen Axis6  0x8800 .. 0x8FFF";
            if (idx >= 0x9000 && idx <= 0x97FF) return "CANopen Axis7  0x9000 .. 0x97FF";
            if (idx >= 0x9800 && idx <= 0x9FFF) return "CANopen Axis8  0x9800 .. 0x9FFF";
            return string.Format("Undefined Range {0}", idx.ToString("X4"));
        }

        /// <summary>
        /// Axis number 1..3 for the 0x3000..0x5FFF blocks and for the 0x6000..0x77FF blocks in
        /// steps of 0x800; every other index gives 0.
        /// </summary>
        public static int PSD_GetAxisNo(int idx)
        {
            if (idx >= 0x3000 && idx <= 0x3FFF) return 1;
            if (idx >= 0x4000 && idx <= 0x4FFF) return 2;
            if (idx >= 0x5000 && idx <= 0x5FFF) return 3;
            if (idx >= 0x6000 && idx <= 0x67FF) return 1;
            if (idx >= 0x6800 && idx <= 0x6FFF) return 2;
            if (idx >= 0x7000 && idx <= 0x77FF) return 3;
            return 0;
        }

        public static bool PSD_ParameterIsStr(PSD_Object p)
        {
            return (p.DataType_is_O_STRING || p.DataType_is_V_STRING);
        }

        /// <summary>
        /// Maps a combined index * 256 + subindex value to the jerk kind it holds, e.g. 0x319002 to
        /// StopJerk, and anything else to Invalid.
        /// </summary>
        public static eJerk GetEJerk(int idxsidx)
        {
            if (idxsidx == 0x319002) return eJerk.StopJerk;
            if (idxsidx == 0x319004) return eJerk.ErrorJerk;
            if (idxsidx == 0x345900) return eJerk.HomingJerk;
            if (idxsidx == 0x344A00) return eJerk.VelocityJerk;
            if (idxsidx == 0x60A401) return eJerk.PositioningJerk;
            if (idxsidx == 0x346900) return eJerk.JogJerk;
            if (idxsidx == 0x34A900) return eJerk.GearingJerk;
            return eJerk.Invalid;
        }

        /// <summary>
        /// Returns a combined index and subindex for five jerk kinds and 0 for StopJerk, ErrorJerk
        /// and Invalid. These values differ from the ones the int overload maps from.
        /// </summary>
        public static int GetEJerk(eJerk jerk)
        {
            if (jerk == eJerk.HomingJerk) return 0x609A00;
            if (jerk == eJerk.VelocityJerk) return 0x344800;
            if (jerk == eJerk.PositioningJerk) return 0x608300;
            if (jerk == eJerk.JogJerk) return 0x346800;
            if (jerk == eJerk.GearingJerk) return 0x34A800;
            return 0;
        }

        /// <summary>
        /// Exact comparisons against Control.ModifierKeys: with Ctrl and Shift held,
        /// KEY_CTRL_pressed is false.
        /// </summary>
        public static bool KEY_CTRL_pressed
        {
            get { return (Control.ModifierKeys == Keys.Control); }
        }

        public static bool KEY_CTRL_ALT_pressed
        {
            get { return (Control.ModifierKeys == (Keys.Control | Keys.Alt)); }
        }

        public static bool KEY_ALT_pressed
        {
            get { return (Control.ModifierKeys == (Keys.Alt)); }
        }        

        public static bool KEY_SHIFT_pressed
        {
            get { return (Control.ModifierKeys == Keys.Shift); }
        }

        /// <summary>
        /// Euclid's algorithm for the greatest common divisor: 12 and 18 give 6. A second argument
        /// of 0 throws DivideByZeroException at the first modulo.
        /// </summary>
        public static UInt64 Math_GGT(UInt64 _zahl1, UInt64 _zahl2)
        {
            UInt64 i, rest, zahl1, zahl2;
            zahl1 = _zahl1;
            zahl2 = _zahl2;
            rest = 0;
            i = 0;

            while ((zahl1 % zahl2) != 0)
            {
                rest = zahl1 % zahl2;
                zahl1 = zahl2;
                zahl2 = rest;
            }
            i = zahl2;
            return (i);
        }

        /// <summary>
        /// Converts "a.b.c" to a * 1000000 + b * 1000 + c, so "1.2.10" gives 1002010. Empty text,
        /// fewer than three parts or any parse failure gives 0.
        /// </summary>
        public static uint VER_VersionStr2Uint(string version)
        {
            uint retVal = 0;
            if (string.IsNullOrEmpty(version)) return retVal;
            try
            {
                string[] tok = version.Split(new char[] { '.' });
                retVal = uint.Parse(tok[0]) * 1000000 + uint.Parse(tok[1]) * 1000 + uint.Parse(tok[2]);
            }
            catch (Exception e)
            {
                Debug.WriteLine(string.Format("EX: {0} - {1}", e.Source, e.Message));
            }
            return retVal;
        }

        /// <summary>
        /// Any version that converts to 0 makes both comparisons false. "1.2.3" against "1.2.10"
        /// compares 1002003 with 1002010 and gives false.
        /// </summary>
        public static bool VER_CHK_ver1_GreaterOrEqual_ver2(string ver1, string ver2)
        {
            uint v1 = VER_VersionStr2Uint(ver1);
            uint v2 = VER_VersionStr2Uint(ver2);
            if (v1 == 0 || v2 == 0) return false;
            return (v1 >= v2);
        }

        public static bool VER_CHK_ver1_Greater_ver2(string ver1, string ver2)
        {
            uint v1 = VER_VersionStr2Uint(ver1);
            uint v2 = VER_VersionStr2Uint(ver2);
            if (v1 == 0 || v2 == 0) return false;
            return (v1 > v2);
        }

        /// <summary>
        /// These parsers return 0 or false instead of throwing and log the failing text to the
        /// debug output.
        /// </summary>
        public static int LUT_ParseInt(string s)
        {
            int i = 0;
            try
            {
                i = int.Parse(s);
            }
            catch (Exception e)
            {
                Debug.WriteLine(string.Format("EX: {0} - {1}", e.Source, e.Message));
                Debug.WriteLine(string.Format("    LUT_ParseInt({0})", s));
            }
            return i;
        }

        public static uint LUT_ParseUInt(string s)
        {
            uint i = 0;
            try
            {
                i = uint.Parse(s);
            }
            catch (Exception e)
            {
                Debug.WriteLine(string.Format("EX: {0} - {1}", e.Source, e.Message));
                Debug.WriteLine(string.Format("    LUT_ParseUInt({0})", s));
            }
            return i;
        }

        public static bool LUT_ParseBool(string s)
        {
            bool b = false;
            try
            {
                b = (s.ToUpper() == "TRUE");
            }
            catch (Exception e)
            {
                Debug.WriteLine(string.Format("EX: {0} - {1}", e.Source, e.Message));
                Debug.WriteLine(string.Format("    LUT_ParseBool({0})", s));
            }
            return b;
        }

        /// <summary>
        /// ASCII bytes of the text followed by a carriage return. Characters outside ASCII become
        /// '?' with ASCIIEncoding.
        /// </summary>
        public static byte[] ToByteArrayCR(string s)
        {
            System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();            
            byte[] byteArray = encoding.GetBytes(s + "\r");
            return byteArray;
        }

        /// <summary>
        /// Setting TopMost and then clearing it raises the form above other windows without leaving
        /// it always on top.
        /// </summary>
        public static void GUI_BringFormToTop(Form frm)
        {
            frm.TopMost = true;
            frm.BringToFront();
            frm.TopMost = false;
        }

        /// <summary>
        /// Places the form tldif pixels right of and below the parent's top-left corner.
        /// StartPosition Manual keeps Show from moving it elsewhere.
        /// </summary>
        public static void GUI_ShowForm(Form thefrm, Control par, int tldif)
        {
            thefrm.Top = par.Top + tldif;
            thefrm.Left = par.Left + tldif;
            thefrm.StartPosition = FormStartPosition.Manual;            
            thefrm.Show();
        }

        /// <summary>
        /// Recognises Ctrl alone followed by Alt alone across successive calls and returns true on
        /// the Alt step. No keys at step 0 return false, and Ctrl at step 0 advances to step 1. No
        /// keys at step 1 go back to step 0, and any other combination resets. A true result leaves
        /// the step at 1, so another call with Alt alone returns true again.
        /// </summary>
        public static bool DEV_DoActivateSequence()
        {
            if (DEV_Mode_SEQ == 0)
            {
                if (Control.ModifierKeys == Keys.None)
                {
                    return false;
                }
                if (Control.ModifierKeys == Keys.Control)
                {
                    DEV_Mode_SEQ = 1;
                }
                return false;
            }
            if (DEV_Mode_SEQ == 1)
            {                
                if (Control.ModifierKeys == Keys.None)
                {
                    DEV_Mode_SEQ = 0;
                    return false;
                }
                if (Control.ModifierKeys == Keys.Alt)
                {
                    return true;
                }
            }
            DEV_Mode_SEQ = 0;
            return false;
        }

        /// <summary>
        /// Starts the system calculator; any failure is ignored.
        /// </summary>
        public static void PRC_Start_Calc()
        {
            try
            {
                Process.Start("calc.exe");
            }
            catch { }
        }

        /// <summary>
        /// Centres a form on TheMainFrm, or on the primary screen's working area when there is
        /// none. With the main form at (100, 50) sized 800 x 600 and a 400 x 300 form, the result
        /// is left 300 and top 200.
        /// </summary>
        public static void GUI_ArrangeForm(Form theFrm)
        {
            if (theFrm == null) return;
            int oW;
            int oH;
            int nLeft;
            int nTop;
            int nW = theFrm.Width;
            int nH = theFrm.Height;
            Form frm = PSD_core.TheMainFrm;
            if (frm != null)
            {
                oW = frm.Width;
                oH = frm.Height;

                nTop = frm.Location.Y + ((oH - nH) / 2);
                int wdif = (oW - nW) / 2;
                if (frm.Location.X < 0)
                {
                    nLeft = frm.Location.X + wdif; // maximized mode !
                }
                else
                {
                    nLeft = frm.Location.X + wdif;
                }
            }
            else
            {
                oW = Screen.PrimaryScreen.WorkingArea.Width;
                oH = Screen.PrimaryScreen.WorkingArea.Height;
                nLeft = (oW - nW) / 2;
                nTop = ((oH - nH) / 2);
            }
            // Manual start position stops Windows from overriding the location set next.
            theFrm.StartPosition = FormStartPosition.Manual;
            theFrm.SetDesktopLocation(nLeft, nTop);
            theFrm.BringToFront();
        }

        #region VIEWER

        /// <summary>
        /// returns the CSV Seperator ';'
        /// </summary>
        public static char CSV_separator { get { return ';'; } }
        /// <summary>
        /// return 'META;OSVersion;MachineName;UserDomainName;UserName;Now'
        /// </summary>
        public static string CSV_Meta1 { get { return string.Format("META1{0}{1}{0}{2}{0}{3}{0}{4}", CSV_separator, OS_Version_String, Environment.MachineName, Environment.UserDomainName, Environment.UserName, DateTime_GetNowString()); } }
        /// <summary>
        /// returns the headline fitting to the LinesCSV(Parameter) function
        /// </summary>
        public static string CSV_ObjHeadline { get { return string.Format("index{0}subindex{0}name{0}visualname{0}datatype{0}bytes{0}rawdatatype{0}normfactor{0}accessflags{0}unit{0}minvalue{0}maxvalue{0}value{0}", CSV_separator); } }
        /// <summary>
        /// Short header matching CSV_ObjInfoLineUSER: index, subindex, name, value and unit, with a
        /// trailing separator.
        /// </summary>
        public static string CSV_ObjHeadlineUSER { get { return string.Format("index{0}subindex{0}name{0}value{0}unit{0}", CSV_separator); } }

        /// <summary>
        /// One ';'-separated line per object: index as 0x plus four hex digits and subindex as 0x
        /// plus two, then name, data type, size, raw type, norm factor, flags, unit, limits, value
        /// and default value.
        /// </summary>
        public static string CSV_ObjInfoLine(PSD_Object o) { return string.Format("0x{1}{0}0x{2}{0}{3}{0}{4}{0}{5}{0}{6}{0}{7}{0}{8}{0}{9}{0}{10}{0}{11}{0}{12}{0}{13}", CSV_separator, o.Index.ToString("X4"), o.SubIndex.ToString("X2"), o.Name, o.Datatype.ToString(), o.SizeOf, o.RawDataType.ToString(), o.NormFactor, o.AccessFlags, o.SiUnit, o.MinValue, o.MaxValue, o.Value, o.DefaultValue); }
        /// <summary>
        /// User form of the object line; the unit column is always left empty.
        /// </summary>
        public static string CSV_ObjInfoLineUSER(PSD_Object o) { return string.Format("0x{1}{0}0x{2}{0}{3}{0}{4}{0}{5}{0}", CSV_separator, o.Index.ToString("X4"), o.SubIndex.ToString("X2"), o.Name, o.Value, ""); }
        #endregion VIEWER

        /// <summary>
        /// Reuses a running, responsive object viewer by bringing its window to the front.
        /// Otherwise it starts the viewer with args and keeps the process. It returns false and
        /// shows an error when the executable is missing or fails to start.
        /// </summary>
        public static bool PRC_Start_ObjEditor(string args)
        {
            if (TheObjectEditor != null)
            {
                if (TheObjectEditor.HasExited)
                {
                    TheObjectEditor = null;
                }
                else
                {
                    // A running but unresponsive viewer is left alone, and a new one is started
                    // below.
                    if (TheObjectEditor.Responding)
                    {
                        SetForegroundWindow(TheObjectEditor.MainWindowHandle);
                        return true;
                    }
                }                
            }
            string exepath = PATH_ObjectViewer();
            if (File.Exists(exepath))
            {
                try
                {
                    TheObjectEditor_args = args;
                    TheObjectEditor = Process.Start(exepath, PSD_core.TheObjectEditor_args);
                    return true;
                }
                catch (Exception e)
                {
                    GUI_ShowError(e.Message, string.Format("{0}{1}{0}{2}", Environment.NewLine, exepath, TheObjectEditor_args, 5));
                }
            }
            else
            {
                GUI_ShowError("No ObjectViewer found !", exepath, 5);
            }
            return false;
        }

        /// <summary>
        /// converts the system.drawing.color to a string to be saved in a file
        /// </summary>
        /// <param name="col"></param>
        /// <returns></returns>
        public static string Color2String(Color col)
        {
            // An empty colour gives an empty string. Otherwise Color.Name is returned: a name such
            // as "Red" for named colours, or the ARGB value as hex digits such as "ff123456" for
            // the rest.
            if (col.IsEmpty) return string.Empty;
            if (col.IsNamedColor)
            {
                return col.Name;
            }
            return col.Name;
        }

        public static Color String2Color(string colstr)
        {
            // Color2String stores a colour without a name as hex ARGB digits, read back here.
            Color c = Color.FromName(colstr);
            // Color.FromName on unknown text gives a colour that is not a known colour, so the hex
            // route then runs. Text that is neither a name nor hex keeps that result, whose ARGB
            // value is 0.
            int argb;
            if (!c.IsKnownColor && int.TryParse(colstr, System.Globalization.NumberStyles.HexNumber, null, out argb))
                c = Color.FromArgb(argb);
            return c;
        }
        #endregion OBJECTS
        #endregion ExportFunctionsForPluginCOM
    }
}
