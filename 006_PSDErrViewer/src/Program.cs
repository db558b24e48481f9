using System;
using System.Windows.Forms;

namespace PSDErrViewer
{
    static class Program
    {
        /// <summary>
        /// Started as PSDErrViewer.exe AXIS=n  CANOPENID=m (decimal); Core reads the arguments.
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
