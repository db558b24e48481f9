using System;
using System.Windows.Forms;

namespace FenteZa
{
    /// <summary>
    /// PSD drive scanner main class. Arguments (read by Core): -S or #AUTOSCAN# scan hidden and close,
    /// -T timeout, #ipadr&lt;ip&gt;# the drive the caller uses now.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain());
        }
    }
}
