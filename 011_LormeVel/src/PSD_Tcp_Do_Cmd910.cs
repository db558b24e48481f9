/*
 * Restarts the device by writing 9 to object 13312, waiting for axes 1 to 3 (as far as AxisCount
 * reaches) to reach AxisInit, and then writing 10. After that the TCP link is dropped,
 * re-established with a ping, and axis 1 must reach AxisReady. The INI TIMING section supplies
 * every timeout and pause, with the defaults written in the calls. Each step reports its text
 * through GUI_ShowStatus, which keeps it in actiontext. The first failure calls SetError with a
 * step code and that text; success ends in SetResult, and both disconnect.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using DorveRel;
using System.Threading;

namespace LormeVel
{
    /// <summary>
    /// provides a warmstart of the device
    /// </summary>
    public class PSD_Tcp_Do_Cmd910
    { 
        private PSD_Tcp_Core theTcpCore;
        private PSD_CFG_Core theCfgCore;
        private PSD_ProjectContainer TheProject;

        public string ErrorMessage1;
        public string ErrorMessage2;
        private string actiontext;
        IWin32Window parWnd;
        private bool result;
        private int errorNo;
        public int ErrorNo
        {
            get { return errorNo; }
        }
        public bool IsErrorState
        {
            // Non-zero errorNo marks an error; SetResult resets errorNo to 0.
            get { return errorNo != 0; }
        }

        private string errorText;
        public string ErrorText
        {
            get { return errorText; }
        }

        /// <summary>
        /// When set, GUI_ShowError returns without a message box, while ErrorNo and ErrorText are
        /// still recorded.
        /// </summary>
        public bool ShowNoError2User;

        public PSD_Tcp_Do_Cmd910(IWin32Window parent, PSD_Tcp_Core thetcpcore)
        {
            theTcpCore = thetcpcore;
            theCfgCore = thetcpcore.Settings.theCfgCore;
            TheProject = thetcpcore.Settings.TheProject;

            Debug.WriteLine(" # TCP Do Cmd 9 -> 10");


            ErrorMessage1 = "";
            ErrorMessage2 = "";
            ShowNoError2User = false;
            parWnd = parent;
        }

        /// <summary>
        /// sleeptime is a pause in milliseconds before CMD 9. Error codes: 2 means the CMD 9 write
        /// failed; 3, 4 and 5 mean axis 1, 2 or 3 did not reach AxisInit; 6 means the CMD 10 write
        /// or the reconnect failed; 7 means axis 1 did not become ready. With AxisCount 1 only axis
        /// 1 is awaited; with 3 or more, axes 1 to 3.
        /// </summary>
        public bool DO_Cmd910(int sleeptime)
        {
            GUI_ShowStatus(">  CMD 9 (PowerOFF) <");

            Thread.Sleep(sleeptime);

            if (theTcpCore.TCP_DoWrObj2(13312,0,"9") == false)
            {
                return SetError(2, actiontext);
            }
            else
            {
                GUI_ShowStatus("Waiting device state axis 1");
                if (theTcpCore.TCP_WaitDeviceState(1, eAxisStates.AxisInit,
                    theTcpCore.Settings.PSD_ServoManager.INI_RdInt("TIMING", "WaitDeviceState", 10000))==false)
                {
                    return SetError(3, actiontext);
                }
                else
                {
                    if (theCfgCore.thePSD.Device.AxisCount >1)
                    {
                        GUI_ShowStatus("Waiting device state axis 2");
                        if (theTcpCore.TCP_WaitDeviceState(2,
                            eAxisStates.AxisInit,
                            theTcpCore.Settings.PSD_ServoManager.INI_RdInt("TIMING",
                                "WaitDeviceState", 10000))==false)
                        {
                            return SetError(4, actiontext);
                        }
                    }

                    if (theCfgCore.thePSD.Device.AxisCount > 2)
                    {
                        GUI_ShowStatus("Waiting device state axis 3");
                        if (theTcpCore.TCP_WaitDeviceState(3, eAxisStates.AxisInit, 
                            theTcpCore.Settings.PSD_ServoManager.INI_RdInt("TIMING", "WaitDeviceState", 10000)) == false)

                        {
                            return SetError(5, actiontext);
                        }
                    }
                    
                    Thread.Sleep(theTcpCore.Settings.PSD_ServoManager.INI_RdInt("TIMING","SleepCmd910_1",5000));

                    GUI_ShowStatus(">  CMD 10 (PowerON) <");

                    if (theTcpCore.TCP_DoWrObj2(13312, 0, "10") == false)
                    {
                        return SetError(6, actiontext);
                    }
                    else
                    {
                        // The link is closed after CMD 10. After the SleepCmd910_2 pause (default
                        // 3000 ms), SRV_ConnectWithPing gets the ConnectAfterCmd910 value (default
                        // 90000) to reach the restarted device.
                        theTcpCore.TCP.SRV_DisConnect();
                        
                        Thread.Sleep(theTcpCore.Settings.PSD_ServoManager.INI_RdInt("TIMING", "SleepCmd910_2", 3000));

                        GUI_ShowStatus("PSD restart: Waiting for device response");

                        if (theTcpCore.TCP.SRV_ConnectWithPing(theTcpCore.Settings.PSD_ServoManager.INI_RdInt("TIMING", "ConnectAfterCmd910",90000)) == false)
                            return SetError(6, actiontext);

                        GUI_ShowStatus("Waiting device state <POWER OnInterLock> axis 1");
                        if (theTcpCore.TCP_WaitDeviceState(1, eAxisStates.AxisReady,
                            theTcpCore.Settings.PSD_ServoManager.INI_RdInt("TIMING", "WaitDeviceState2", 30000)) == false)
                        {
                            return SetError(7, actiontext);
                        }
                        
                        return SetResult();
                    }
                }
            }
        }

        private void GUI_ShowError()
        {
            if (ShowNoError2User == true)
                return;
            string s = string.Format("{1}{0}{2}{0}{3}", 
                Environment.NewLine, 
                actiontext, 
                ErrorMessage1, 
                ErrorMessage2);

             MessageBox.Show(parWnd, s, "ERR: Cmd9/10", 
                MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Stores the step text so that SetError and GUI_ShowError can name the step that failed.
        /// </summary>
        private void GUI_ShowStatus(string s)
        {
            actiontext = s;
            theTcpCore.GUI_WT_StatusGUI2_Wait(s);
        }

        private void GUI_ResetStatus()
        {
            theTcpCore.GUI_WT_ResetStatus();
        }

        /// <summary>
        /// Disconnects even on success and passes an empty status, which also sets actiontext to
        /// "".
        /// </summary>
        private bool SetResult()
        {
            errorNo = 0;
            result = true;
            theTcpCore.TCP.SRV_DisConnect();
            GUI_ShowStatus("");
            return result;
        }

        private bool SetError(int errno, string errtext)
        {
            result = false;
            errorNo = errno;
            // DO_Cmd910 passes actiontext as errtext, so ErrorText holds the status text of the
            // failed step.
            errorText = errtext;
            Debug.WriteLine("");
            Debug.WriteLine("CMD9/10 ERR: " + errno.ToString());
            Debug.WriteLine("  " + errtext);
            Debug.WriteLine("  " + actiontext);
            Debug.WriteLine("");
            
            theTcpCore.TCP.SRV_DisConnect();
            GUI_ResetStatus();
            GUI_ShowError();
            return result;
        }
    } // END

}
