using System;
using System.Windows.Forms;

namespace BrinoTro
{
    /// <summary>
    /// PSD ServoManager main class.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application. The arguments go to frmMain, which opens a
        /// project named on the command line; they are never null.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            // Must run before any window is created, otherwise Windows Forms throws
            // InvalidOperationException.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain(args));
        }
    }
}
