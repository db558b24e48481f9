/*
 * Opens the help document that fits the given device and the installed UI language. HLP_Execute
 * finds the Help folder under PSD_core.PATH_DB and a PSDhelp.def definition file. It reads the
 * file name for the device's section and language key and hands it to HLP_Start, retrying with the
 * English key. Each failure path ends in HLP_Error, which shows a GUI error.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace DorveRel
{
    public class PSD_Helper
    {
        /// <summary>
        /// Process started for the last opened help file; set to null when starting it fails.
        /// </summary>
        public static Process HLP_ProcessInfo;

        public PSD_Helper() {}

        public static void HLP_Execute(PSD_Device theDevice)
        {
            CultureInfo culture = CultureInfo.InstalledUICulture;

            string path = Path.Combine(PSD_core.PATH_DB, "Help");

            if (!Directory.Exists(path))
            {
                HLP_Error("Path {0} not found", path);
                return;
            }

            // The definition file in PATH_DB takes precedence; the copy inside the Help folder is
            // used only when that one is missing.
            PSD_inifile iniDef = new PSD_inifile(Path.Combine(PSD_core.PATH_DB, "PSDhelp.def"));
            if (!iniDef.IniFileExists)
            {
                iniDef = new PSD_inifile(Path.Combine(path, "PSDhelp.def"));
                if (!iniDef.IniFileExists)
                {
                    HLP_Error("File {0} not exists !", iniDef.IniFilePath);
                    return;
                }
            }

            // Key for the language, e.g. a German UI gives "DE".
            string suffix = culture.TwoLetterISOLanguageName.ToUpper();

            // Later checks override earlier ones, so PLC_Active wins over EthernetIP, which wins
            // over ProfiNet; EtherCAT is the default.
            string section = "HelpFile_ETHERCAT";
            if (theDevice.FB_IsProfiNet) section = "HelpFile_PROFINET";
            if (theDevice.FB_IsEthernetIP) section = "HelpFile_EthernetIP";
            if (theDevice.PLC_Active) section = "HelpFile_Programmable";
            string fname = iniDef.INI_RdStr(section, suffix, "");
            // A missing key reads as "", so filepath becomes the Help folder itself, which
            // File.Exists reports as absent, and the fallback is tried.
            string filepath = Path.Combine(path, fname);
            if (HLP_Start(filepath)) return;

            if (suffix != "EN")
            {
                fname = iniDef.INI_RdStr(section, "EN", "");
                filepath = Path.Combine(path, fname);
                if (HLP_Start(filepath)) return;
            }

            HLP_Error("No help file available !", "");
        }

        private static bool HLP_Start(string filepath)
        {
            if (!File.Exists(filepath))
                return false;

            try
            {
                // Mono does not hand a document to the desktop's opener itself
                HLP_ProcessInfo = Environment.OSVersion.Platform == PlatformID.Unix ? Process.Start("xdg-open", "\"" + filepath + "\"") : Process.Start(filepath);
            }
            catch (Exception e)
            {
                HLP_ProcessInfo = null;
                HLP_Error(e.Message, "");
                return false;
            }
            return true;
        }

        public static void HLP_Error(string reason1, string reason2)
        {
            PSD_core.GUI_ShowError("Could not start help !", string.Format(reason1, reason2));
        }
    }
}
