/*
 * Launches Windows system tools: each public method passes one fixed tool name to PRC_Start, which
 * hands it to Process.Start and returns the started Process, or null when starting fails.
 */
using System;
using System.Diagnostics;

namespace BrinoTro
{
    /// <summary>
    /// Class with methods to launch systemtools
    /// </summary>
    public class WinSystemTools
    {
        #region Public methods


        public static Process MsSysteminfo32()
        {
            return PRC_Start("msinfo32.exe");
        }

        public static Process DeviceManager()
        {
            return PRC_Start("devmgmt.msc");
        }

        public static Process DiskManagement()
        {
            return PRC_Start("diskmgmt.msc");
        }

        public static Process NetWorkSettings()
        {
            return PRC_Start("ncpa.cpl");
        }

        public static Process DiskCleaner()
        {
            return PRC_Start("cleanmgr.exe");
        }

        public static Process CmdLine()
        {
            return PRC_Start("cmd.exe");
        }

        public static Process ComputerManagement()
        {
            return PRC_Start("compmgmt.msc");
        }

        /// <summary>
        /// Callers get null either when Process.Start throws, caught below, or when it starts no
        /// new process.
        /// </summary>
        public static Process PRC_Start(string s)
        {
            try
            {
                return (Process.Start(s));
            }
            catch (Exception ex)
            {
                // The exception is only written to debug output and not rethrown, so callers must
                // check for null.
                Debug.WriteLine(string.Format("EX PRC_START {0}", ex.Message), new object[] { true });
                return null;
            }
        }

        #endregion
    }
}
