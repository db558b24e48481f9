/*
 * Holds shared static state for a file downloader. InitializeCore must run first: it stores the
 * main form, chooses between portable and shared data paths, builds the batch-mode parser, and
 * sets up one WebClient with its event handlers. DL_Start turns the batch command into a source
 * address and a target path and starts an asynchronous download. The completion handler reports
 * the outcome on the main form and, on success, schedules the program to close through the form's
 * timer. Helpers locate companion executables, clamp values, and append to an optional log that
 * does nothing until LOG is assigned.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text;
using System.Runtime.InteropServices;
using System.Drawing;

namespace PSD_Downloader
{
    public class PSD_core
    {
        #region Win32API
        [System.Runtime.InteropServices.DllImport("USER32.DLL")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

       
        /// <summary>
        /// Win32 message and command values; sending WM_SYSCOMMAND with SC_RESTORE restores a
        /// minimized window.
        /// </summary>
        public static int WM_SYSCOMMAND = 0x0112;
        public static int SC_RESTORE = 0xF120;

        [DllImport("USER32.DLL", SetLastError = true)]
        public static extern IntPtr SetActiveWindow(IntPtr hWnd);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern bool SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);
        #endregion

        #region GLOBALS

        /// <summary>
        /// RS_GodMode reads from this, so it must be assigned before that property is used.
        /// </summary>
        public static PSD_Inifile PSD_ServoManager;
        public static PSD_BatchMode PSD_BatchMode;

        public static string PSD_Downloader_Version;

        // ----------------------------------------------------------------
        public static string PATH_CommonAppData = "";
        public static string PATH_DB = "";
        public static string PATH_DB_LUT = "";
        public static string PATH_DB_GUI = "";

        // PSD_TOOLDATA
        public static string PATH_PSD_ToolData = "";
        /// <summary>
        /// Computed on each access, so it always follows the current PATH_PSD_ToolData.
        /// </summary>
        public static string PATH_PSD_StatusFolder { get { return Path.Combine(PATH_PSD_ToolData,"STATUS"); } }
        public static string PATH_PSD_ErrorList = "";

        // ----------------------------------------------------------------
        // PSD_ServoManager Config Files 
        private static string PATH_strGuiLanguage_psd = "";

        // FORM ACCESS
        private static frmMain TheMainForm = null;

        static private WebClient wc;
        static public WebClient WC { get { return wc; } }

        static public bool PortableInstallation = false;
        static public bool IsPlugin = false;
        public static bool IsStandAlone { get { return !IsPlugin; } }

        public static string DL_File = "";
        public static string DL_TargetPath = "";
        #endregion

        #region STARTUP AND CLOSE
        /// <summary>
        /// Uses plain concatenation, so additem must bring its own separator: "/DB" appends a
        /// subfolder, and "" returns the executable's folder.
        /// </summary>
        private static string DIR_BuildExePath(string additem)
        {
            return Path.GetDirectoryName(Application.ExecutablePath) + additem;
        }

        private static string PATH_BuildExePath(string addfile)
        {
            return Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), addfile);
        }

        /// <summary>
        /// Returns "" when the dialog is cancelled.
        /// </summary>
        private static string PATH_SelectFolder(string caption)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.Description = caption;
            DialogResult result = fbd.ShowDialog();
            if (result == DialogResult.OK)
            {
                return fbd.SelectedPath;
            }
            return "";
        }

        static public void InitializeCore(frmMain The_MainForm)
        {
            TheMainForm = The_MainForm;

            // Portable Installation?
            string path_exe_db = DIR_BuildExePath(@"/DB");

            // Common application data is the machine-wide folder, for example ProgramData on
            // Windows.
            PATH_CommonAppData = Environment.GetFolderPath(
            Environment.SpecialFolder.CommonApplicationData);

            PortableInstallation = false;
            // A DB folder next to the executable marks a portable install, in which DB and tool
            // data live beside the program; otherwise both live under common application data.
            if (Directory.Exists(path_exe_db))
            {
                PortableInstallation = true;
                PATH_DB = path_exe_db;
                PATH_PSD_ToolData = Path.Combine(DIR_BuildExePath(""), @"PSD_TOOLDATA");
            }
            else
            {
                PATH_DB = Path.Combine(PATH_CommonAppData,
                    @"Seldelio Fennotor/PSD1_TOOL/DB");

                PATH_PSD_ToolData = Path.Combine(PATH_CommonAppData,
                    @"Seldelio Fennotor/PSD1_TOOL/PSD_TOOLDATA");
            }
            PATH_DB_LUT = Path.Combine(PATH_DB,@"LUT");
            PATH_DB_GUI = Path.Combine(PATH_DB, @"GUI");


            PSD_Downloader_Version = "n/a"; 

            // Must follow the path setup above, because the batch-mode constructor builds its
            // result log path from PATH_PSD_ToolData.
            PSD_BatchMode = new PSD_BatchMode();

            //////////////////////////////////////////////////
            // Async DL
            wc = new WebClient();
            // Uses the system proxy with the current user's credentials, so downloads also work
            // behind an authenticating proxy.
            System.Net.IWebProxy defaultProxy = System.Net.WebRequest.DefaultWebProxy;
            defaultProxy.Credentials = System.Net.CredentialCache.DefaultCredentials;
            wc.Proxy = defaultProxy;
            // When DL_Start is called from the UI thread, WebClient raises these events on that
            // thread, so the handlers can update the form.
            wc.DownloadProgressChanged += new DownloadProgressChangedEventHandler(wc_DownloadProgressChanged);
            wc.DownloadFileCompleted += new AsyncCompletedEventHandler(wc_DownloadFileCompleted);
            //////////////////////////////////////////////////

            TheMainForm.Text = string.Format("{0}  v{1}",
                        Application.ProductName, Application.ProductVersion);

            // Clears any earlier request, so for the generic file mode DL_File must be assigned
            // after this call and before DL_Start.
            DL_File = string.Empty;
            DL_TargetPath = string.Empty;
            

        }

        static public void CloseCore()
        {

        }
        #endregion

        #region COLORS
        /// <summary>
        /// Fixed RGB color (255, 185, 29) used as a brand accent.
        /// </summary>
        static public Color colSeldelioGold
        {
            get
            {
                return Color.FromArgb(255, 185, 29);
            }
        }
        #endregion

        #region GENERIC FUNCTIONS
        public static string DateTime_GetNowString()
        {
            // Year, month and day, then an underscore and hours, minutes and seconds, so the text
            // sorts in time order.
            return System.DateTime.Now.ToString("yyyyMMdd_HHmmss");
        }

        public static string DateTime_GetDateString()
        {
            return System.DateTime.Now.ToString("yyyyMMdd");
        }
        #endregion

        #region PATH HANDLERS
        public static string PATH_ProgramFilesx86PSD1_ServoManager
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86),
                    @"Seldelio Fennotor\PSD1-ServoManager");
            }
        }

        public static string PATH_ProgramDataSeldelioFennotorPSD1_ToolBin
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(
                    Environment.SpecialFolder.CommonApplicationData), 
                    @"Seldelio Fennotor\PSD1_Tool\BIN");
            }
        }

        /// <summary>
        /// As a plugin, it returns the shared BIN path without checking that the file exists.
        /// Standalone, it prefers a copy next to the executable, then the shared BIN copy, and
        /// returns "" when neither exists.
        /// </summary>
        public static string PATH_exefilename(string exefilename, bool showError)
        {
            string thePath = Path.Combine(PSD_core.PATH_ProgramDataSeldelioFennotorPSD1_ToolBin, exefilename);
            if (PSD_core.IsPlugin)
            {
                return thePath;
            }
            string thePath2 = Path.Combine(Application.StartupPath, exefilename);
            if (File.Exists(thePath2)) return thePath2;
            if (File.Exists(thePath)) return thePath;
            return "";
        }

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
            return PATH_exefilename("MiveLio.exe", true);
        }
        public static string PATH_SafetyDiag()
        {
            return PATH_exefilename("PSDSafDiag.exe", true);
        }
        public static string PATH_PsdScanner()
        {
            return PATH_exefilename("FastPsdScan.exe", true);
        }

        
        #endregion

        #region GodMode
        /// <summary>
        /// Reads GUI/RsGodMode as an integer, defaulting to 0. For the user matched by
        /// UserIsPrinorex the flag is on unless the value is 666; for everyone else it is on only
        /// when the value is 1.
        /// </summary>
        public static bool RS_GodMode
        {
            get
            {
                int v = PSD_core.PSD_ServoManager.INI_RdInt("GUI", "RsGodMode", 0);
                if (UserIsPrinorex)
                {
                    if (v == 666) return false;
                    return true;
                }
                return v == 1;
            }
        }

        public static bool UserIsPrinorex
        {
            get
            {
                // Lowercasing the current user name makes the comparison case-insensitive.
                return Environment.UserName.ToLower() == "devuser01";
            }
        }
        #endregion

        public static void GO_Seldelio()
        {
            try
            {
                // On Unix the address goes to xdg-open; elsewhere Process.Start hands the bare
                // address to the shell. Failures only reach debug output.
                if (Environment.OSVersion.Platform == PlatformID.Unix) System.Diagnostics.Process.Start("xdg-open", "\"http://www.vendor.example\""); else System.Diagnostics.Process.Start("www.vendor.example");
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// For unsigned values, only 0 is replaced by the default.
        /// </summary>
        public static uint RANGE_SetIfZero(uint thevalue, uint defvalue)
        {
            if (thevalue == 0) return defvalue;
            return thevalue;
        }
        /// <summary>
        /// Negative values are replaced as well, so RANGE_SetIfZero(-3, 10) returns 10.
        /// </summary>
        public static int RANGE_SetIfZero(int thevalue, int defvalue)
        {
            if (thevalue <= 0) return defvalue;
            return thevalue;
        }
        /// <summary>
        /// All LOG_ methods do nothing while LOG is null.
        /// </summary>
        public static void LOG_Add()
        {
            if (LOG == null) return;
            LOG.AppendLine("");
        }
        public static void LOG_Add(string line)
        {
            if (LOG == null) return;
            LOG.AppendLine(line);
        }

        public static void LOG_Add(string line_a, string line_b)
        {
            if (LOG == null) return;
            LOG.AppendLine(String.Format("{0}: {1}", line_a, line_b));
        }

        /// <summary>
        /// Adds a blank separator line before the text.
        /// </summary>
        public static void LOG_Add2(string line)
        {
            if (LOG == null) return;
            LOG.AppendLine("");
            LOG.AppendLine(line);
        }

        public static void LOG_Save(string targetfilepath)
        {
            if (LOG == null) return;
            // Overwrites any existing file at the target path.
            File.WriteAllText(targetfilepath, LOG.ToString());
        }


        /////////////////////////////////////////////////////////////////////
        /////////////////////////////////////////////////////////////////////
        /////////////////////////////////////////////////////////////////////
        public static StringBuilder LOG = null;

        public static Control ParentForm;
        /////////////////////////////////////////////////////////////////////
        public static bool DL_Start()
        {
            // The command holds a single value, so at most one of these blocks runs; for "dlfile"
            // none runs and DL_File keeps whatever was assigned to it.
            if (PSD_BatchMode.MODE_DL_TEAMVIEWER)
            {
                DL_File = "http://divapps.vendor.example/divapps/eme/EME/downloads\\PSD\\TeamViewerQS.exe";
                DL_TargetPath = string.Empty;

            }
            if (PSD_BatchMode.MODE_DL_BSI_TEST)
            {
                DL_File = "https://www.bsi.bund.de/SharedDocs/Downloads/DE/BSI/Publikationen/Magazin/BSI-Magazin_2018_02.pdf";
                DL_TargetPath = string.Empty;
            }
            if (PSD_BatchMode.MODE_DL_PSD_FWP)
            {
                DL_File = "http://www.vendor.example/Literature/Electromechanical%20Europe/Downloads/PSD1FWP.zip";
                DL_TargetPath = string.Empty;
            }
            if (string.IsNullOrEmpty(DL_File))
            {
                // False means no download was started because there is no source address.
                return false;
            }
            // Backslashes become slashes so the last segment is taken as the file name on every
            // platform; "a\b\c.exe" gives "c.exe".
            string thefilename = Path.GetFileName(DL_File.Replace('\\', '/'));
            if (string.IsNullOrEmpty(DL_TargetPath))
            {
                // Default target is the Download folder under tool data, with the source file's
                // name.
                DL_TargetPath = Path.Combine(PSD_core.PATH_PSD_ToolData, @"Download", thefilename);
            }
            string ddd = Path.GetDirectoryName(DL_TargetPath);
            // If the target folder does not exist, it is not created; the file goes to the folder
            // returned for KnownFolder.Downloads instead.
            if (!System.IO.Directory.Exists(ddd))
            {
                ddd = global::PSD_Downloader.KnownFolders.GetPath(KnownFolder.Downloads);
                DL_TargetPath = Path.Combine(ddd,thefilename);
            }

            TheMainForm.GUI_SetText(String.Format("Download: {0} -> {1}",DL_File,DL_TargetPath)
                ,Color.Aquamarine);
            // Returns immediately; progress and the result arrive through the two handlers wired
            // in InitializeCore. WebClient throws if a second download starts while one is still
            // running.
            wc.DownloadFileAsync(
                // Param1 = Link of file
                new System.Uri(DL_File),
                // Param2 = Path to save
                DL_TargetPath
            );
            // True means the download was started, not that it finished.
            return true;
        }

        static private void wc_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            try
            {
                // Exceptions from the form update are caught and sent to debug output, so a failed
                // progress refresh does not escape the event.
                TheMainForm.GUI_SetProgress(e);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
            }
        }

        static private void PRC_Start(string prcpath)
        {
            try
            {
                // Same Unix/shell split as GO_Seldelio; any start failure is silently ignored.
                if (Environment.OSVersion.Platform == PlatformID.Unix) System.Diagnostics.Process.Start("xdg-open", "\"" + prcpath + "\""); else System.Diagnostics.Process.Start(prcpath);
            }
            catch
            {
            }

        }

        static private void wc_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // A cancelled download only shows a message and schedules no close, so the program
            // stays open.
            if (e.Cancelled)
            {
                TheMainForm.GUI_SetText("The download has been cancelled", Color.Yellow);
            }
            else if (e.Error != null)
            {
                TheMainForm.GUI_SetText(String.Format("ERR: {0}", e.Error.Message), Color.Yellow);
                // execute teamviewer us
                if (PSD_BatchMode.MODE_DL_TEAMVIEWER)
                {
                    // In the remote-support mode, a failed download opens a web page in its place,
                    // and the program closes after one second.
                    PRC_Start("https://get.teamviewer.com/en/parkerremotesupport");
                    TheMainForm.TIMER_Start(1000, frmMain.ActionIDs.CloseProgram);
                }
            }
            else
            {
                TheMainForm.GUI_SetText("File succesfully downloaded", Color.LightGreen);
                // A successful download closes the program after two seconds; cancellation and
                // other errors leave it open.
                TheMainForm.TIMER_Start(2000, frmMain.ActionIDs.CloseProgram);
            }
        }
    }
}
