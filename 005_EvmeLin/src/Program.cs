/*
 * Starts the Windows Forms application and runs the main form, which receives the command-line
 * arguments so it can load a file.
 */
using System;
using System.Windows.Forms;

namespace EvmeLin
{
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain(args));
        }
    }
}
