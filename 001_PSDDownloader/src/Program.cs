using System;
using System.Windows.Forms;

namespace PSD_Downloader
{
    /// <summary>
    /// PSD-Downloader main class: downloads the file its batch command line names.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain());
        }
    }
}
