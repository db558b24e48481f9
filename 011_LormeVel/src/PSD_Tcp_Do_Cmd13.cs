/*
 * Restarts the device by writing 13 to object 0x205E, subindex 2, and then waits for it to come
 * back. The steps are: disconnect, sleep, reconnect by ping, and wait until axis 1 reaches INIT.
 * The wait times come from the CMD13 section of the system timing ini file, with defaults given in
 * code. SetResult and SetError both close the connection and record the outcome, and only SetError
 * shows an error dialog.
 */
using System;

using System.Windows.Forms;
using System.Diagnostics;

using DorveRel;

using LormeVel;

namespace LormeVel
{
    public class PSD_Tcp_Do_Cmd13
    {
        private PSD_Tcp_Core theTcpCore;
        private PSD_CFG_Core theCfgCore;
        private PSD_ProjectContainer TheProject;

        private string actiontext;

        private IWin32Window parWnd;

        private bool result;
        private int errorNo;
        private string errorText;

        /// <summary>
        /// errorNo is 0 after success, and 1, 6 or 7 when the first connect, the reconnect or the
        /// state wait fails.
        /// </summary>
        public int ErrorNo { get { return errorNo; } }
        public bool IsErrorState { get { return errorNo != 0; } }
        public string ErrorText { get { return errorText; } }
        public string ResultText;

        private PSD_inifile sysTiming;

        public PSD_Tcp_Do_Cmd13(IWin32Window parent, PSD_Tcp_Core thetcpcore)
        {
            theTcpCore = thetcpcore;
            theCfgCore = thetcpcore.Settings.theCfgCore;
            TheProject = thetcpcore.Settings.TheProject;
            parWnd = parent;
            sysTiming = new PSD_inifile(PSD_core.PATH_SysTiming);
        }

        private int Timing(string name, int defaultvalue)
        {
            return sysTiming.INI_RdInt("CMD13", name, defaultvalue);
        }

        public bool DO_Cmd_13()
        {
            if (!theTcpCore.TCP.SRV_Connect2("CMD 13"))
            {
                return SetError(1, "Connecting PSD ...");
            }
            Stopwatch sw = new Stopwatch();
            sw.Start();
            // The write result is not checked; the restart is judged only by the reconnect and the
            // state wait.
            theTcpCore.TCP_DoWrObj2(0x205E, 2, "13");

            theTcpCore.TCP.SRV_DisConnect();
            // Sleep1 defaults to 15000; ConnectAfterCmd13 and WaitDeviceState2 both default to
            // 200000.
            PSD_core.PRC_Sleep(Timing("Sleep1",15000), "PSD restart using CMD 13 <sleeping>");
            int time = Timing("ConnectAfterCmd13",200000);
            if (!theTcpCore.TCP.SRV_ConnectWithPing(time))
            {
                sw.Stop();
                return SetError(6, actiontext);
            }
            time = Timing("WaitDeviceState2",200000);
            if (!theTcpCore.TCP_WaitDeviceState(1, eAxisStates.INIT, time))
            {
                sw.Stop();
                return SetError(7, actiontext);
            }
            sw.Stop();
            // The elapsed time covers the write, the sleep, the reconnect and the state wait.
            return SetResult(sw.ElapsedMilliseconds);
        }

        private void GUI_ShowCmd13Error()
        {
            string msg = string.Format("{1}{0}{2}{0}{3}",Environment.NewLine,actiontext,ResultText,"");
            PSD_core.GUI_ShowError("ERR: Cmd 13 PSD Restart",msg);
        }

        private void GUI_ResetStatus()
        {
            theTcpCore.GUI_WT_ResetStatus();
        }

        private bool SetResult(long processtimems)
        {
            errorNo = 0;
            result = true;
            // Integer division drops the fraction, so 42750 ms is shown as 42s.
            ResultText = string.Format("PSD reboot succesfully ! {0}s",processtimems/1000);
            theTcpCore.TCP.SRV_DisConnect();
            PSD_core.GUI_ResetStatus();
            return result;
        }

        private bool SetError(int errno,string errtext)
        {
            result = false;
            errorNo = errno;
            errorText = errtext;
            ResultText = string.Format("CMD13 failed: ERR{0} - {1}",errno,errtext);
            theTcpCore.TCP.SRV_DisConnect();
            GUI_ResetStatus();
            GUI_ShowCmd13Error();
            return result;
        }
    }
}
