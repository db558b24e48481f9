/*
 * Client end of an IPC link that exchanges commands with a server process through a shared INI
 * file, read and written with the Win32 profile functions. Construction finds the server by the
 * PrcID in section SRV, raises its UsedChannels count and claims a channel section through
 * rsIPCcmd_Client; CloseIPC lowers the count again. A command writes its fields into the channel
 * section, clears the answer keys, then polls them until filled or WaitTimeout passes, leaving the
 * result in CurrCMD. The two-argument write overloads reuse the section of the previous call, so
 * call order matters.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Threading;

namespace MiveLio
{
    public class rsIPC
    {
        /// <summary>
        /// Win32 INI access; both work on the file at theIniFilePath, and keys and sections match
        /// without regard to case.
        /// </summary>
        [DllImport("kernel32", SetLastError = true)]
        private static extern int WritePrivateProfileString(string section, string key, string value, string fileName);
        [DllImport("kernel32", SetLastError = true)]
        private static extern int GetPrivateProfileString(string section, string key, string defaultValue, StringBuilder result, int size, string fileName);

        /// <summary>
        /// INI Filename(full path)
        /// </summary>
        private string theIniFilePath;
        /// <summary>
        /// Path of new.cmd in the same directory as the INI file; CreateTriggerCmd rewrites it for
        /// each IPC_DoCmd or SC command.
        /// </summary>
        private string theNewCmdFile;
        /// <summary>
        /// Set by every three-argument read or write, including the answer-reading properties; the
        /// two-argument overloads write into whatever section this holds.
        /// </summary>
        private string theLastSection;
        private string thePrjTempPath;
        private Process theOwnProcess;
        /// <summary>
        /// The server process
        /// </summary>
        public Process TheServerProcess;
        private Thread theThread;
        private bool breakThread;
        private int cntChannels;

        private string lastError;
        /// <summary>
        /// Timeout in ms default = 2000ms = 2s
        /// </summary>
        public int WaitTimeout;
        /// <summary>
        /// Holds the timeout saved by SetTempTimeoutValue so ResetTimeoutValue can restore it.
        /// </summary>
        public int WaitTimeout_tmp;

        private int ServerPrcID;
        /// <summary>
        /// UsedCHs is this client's count taken from the shared UsedChannels key; UsedCH is the
        /// channel number actually claimed.
        /// </summary>
        private int UsedCHs;
        private int UsedCH;

        /// <summary>
        /// Highest valid index of cyclicCmds, so the ring has maxCyclicCmd + 1 slots.
        /// </summary>
        private int maxCyclicCmd;
        public string[] cyclicCmds;
        private int cntCyclicCmd;

        private string clientString;
        private rsIPCcmd_Client curcmd;
        public ProcessCmdExt TheExtProcessCmdFunction;
        public rsIPC.GUI_ext TheExtGuiLog;
        public bool Offline;

        /// <summary>
        /// The outcome of the last command (answer or error) is read from here after a command
        /// method returns.
        /// </summary>
        public rsIPCcmd_Client CurrCMD
        {
            get { return curcmd; }
        }

        public string ThePrjTempPath
        {
            get { return thePrjTempPath; }
        }
        /// <summary>
        /// Reads PrjPath from section SRV; a missing or empty value gives "na".
        /// </summary>
        public void RD_PrjTempPath()
        {
            thePrjTempPath = INI_RdStr("SRV", "PrjPath", "na");
        }

        public string ClientString
        {
            get { return clientString; }
        }

        /// <summary>
        /// Init_IPC runs at once, so the server must already have written its PrcID for the client
        /// to come up online.
        /// </summary>
        public rsIPC(string ipcfilepath, string theClient)
        {
            theOwnProcess = Process.GetCurrentProcess();
            theIniFilePath = ipcfilepath;
            theNewCmdFile = Path.Combine(Path.GetDirectoryName(ipcfilepath), "new.cmd");
            clientString = theClient;
            Init_IPC();
        }

        private void Init_IPC()
        {
            TheExtProcessCmdFunction = null;
            TheExtGuiLog = null;

            // Default wait of 2000 ms; the saved copy starts equal so ResetTimeoutValue is
            // harmless before any temporary change.
            WaitTimeout = 2000;
            WaitTimeout_tmp = WaitTimeout;

            // A missing or unparsable PrcID reads as 0; if the lookup then throws, the catch
            // leaves curcmd null and marks the client Offline.
            ServerPrcID = INI_RdInt("SRV", "PrcID");
            try
            {
                TheServerProcess = Process.GetProcessById(ServerPrcID);
                // The read just set theLastSection to SRV, so the two-argument write puts the
                // raised count back there; e.g. UsedChannels 2 becomes 3.
                UsedCHs = INI_RdInt("SRV", "UsedChannels") + 1;
                INI_WrStr("UsedChannels", UsedCHs.ToString());

                // Each client takes the channel of its count. The server polls its channels 1 to
                // CntCh only, so a count outside them (left by a client that ended without
                // CloseIPC) takes channel 1.
                int cntCh = INI_RdInt("SRV", "CntCh");
                // Worked cases: cntCh 4 and count 3 claims channel 3; cntCh 4 and count 5 claims
                // channel 1; cntCh missing reads 0, so any count of 1 or more is kept.
                UsedCH = (UsedCHs >= 1 && (cntCh < 1 || UsedCHs <= cntCh)) ? UsedCHs : 1;
                curcmd = new rsIPCcmd_Client(UsedCH);

                // This write sets theLastSection to the channel section, so the Client and
                // StartTime writes below land there too.
                INI_WrStr(curcmd.Get_Section, "PrcID", theOwnProcess.Id.ToString());
                INI_WrStr("Client", clientString);
                INI_WrStr("StartTime", DateTime.Now.ToString());
                // Reached only when every step above succeeded.
                Offline = false;
            }
            catch(Exception ex)
            {
                Debug.WriteLine(ex.Message);
                lastError = ex.Message;
                Offline = true;
            }
            // The cyclic ring is set up even when offline: six empty strings at indexes 0 to 5.
            maxCyclicCmd = 5;
            cyclicCmds = new string[maxCyclicCmd + 1];
            for (int i = 0; i <= maxCyclicCmd; i++)
            {
                cyclicCmds[i] = "";
            }
        }

        /// <summary>
        /// Does nothing when the INI file is gone; any exception is only written to debug output.
        /// </summary>
        public void CloseIPC()
        {
            try
            {
                if (IPC_InterfaceFileExists)
                {
                    if (curcmd != null)
                    {
                        INI_WrStr(curcmd.Get_Section, "PrcID", "");
                    }
                    // Goes to theLastSection, which is the channel section after the PrcID clear
                    // when curcmd exists.
                    INI_WrStr("StopTime", DateTime.Now.ToString());
                    // This read switches theLastSection to SRV, so the lowered count is written
                    // back to SRV; e.g. 3 becomes 2.
                    this.UsedCHs = INI_RdInt("SRV", "UsedChannels") - 1;
                    INI_WrStr("UsedChannels", UsedCHs.ToString());
                }
            }
            catch(Exception ex)
            {
                Debug.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Reads into a 250-character buffer, so longer values come back cut short; zero
        /// characters, from a missing key or an empty value, returns defaultvalue.
        /// </summary>
        public string INI_RdStr(string section, string key, string defaultvalue)
        {
            StringBuilder sb = new StringBuilder(250);
            theLastSection = section;
            int num_of_chars = GetPrivateProfileString(theLastSection, key, defaultvalue, sb, 250, theIniFilePath);
            if (num_of_chars < 1) return defaultvalue.ToString();
            else return sb.ToString();
        }
        public string INI_RdStr(string key, string defaultvalue)
        {
            return INI_RdStr(theLastSection, key, defaultvalue);
        }

        /// <summary>
        /// A missing key parses the default "0" and gives 0; unparsable text also gives 0 and
        /// records the message in lastError.
        /// </summary>
        private int INI_RdInt(string section, string key)
        {
            int value = 0;
            try
            {
                value = int.Parse(INI_RdStr(section, key, "0"));
            }
            catch(Exception ex)
            {
                lastError = ex.Message;
                Debug.WriteLine(lastError);
                value = 0;
            }
            return value;
        }

        /// <summary>
        /// Returns the Win32 result, nonzero on success; also records the section for the
        /// two-argument overload.
        /// </summary>
        public int INI_WrStr(string section, string key, string value)
        {
            theLastSection = section;
            return WritePrivateProfileString(theLastSection, key, value, theIniFilePath);
        }
        public int INI_WrStr(string key, string value)
        {
            return WritePrivateProfileString(theLastSection, key, value, theIniFilePath);
        }

        private void GUI_ShowText(string text)
        {
            if(TheExtGuiLog != null)
            {
                TheExtGuiLog(text);
            }           
        }

        /// <summary>
        /// Stores "1" or "0" under OPT/ENABLED; PSM_Status_OptimizationEnabled reads it back
        /// through the key Enabled, which matches because profile keys ignore case.
        /// </summary>
        public void OPT_IsEnabled(bool yes)
        {
            string value = "0";
            if (yes) value = "1";

            OPT_Wr("ENABLED", value);
        }
        public void OPT_Wr(string name, string value)
        {
            INI_WrStr("OPT", name, value);
        }
        public void OPT_Wr(string name, int value)
        {
            INI_WrStr("OPT", name, value.ToString());
        }

        /// <summary>
        /// Example result: server 1234 on channel 2 gives "IPC 1234 CH2".
        /// </summary>
        public string IPC_idstr
        {
            get { return String.Format("IPC {0} CH{1}", TheServerProcess.Id,  UsedCH); }
        }

        private void CreateTriggerCmd()
        {
            // Overwrites the whole file each time with the same fixed text.
            File.WriteAllText(theNewCmdFile, "NewCmd");
        }

        /// <summary>
        /// Empty default, so a missing key and a cleared key both read as "" and keep the wait
        /// loops polling.
        /// </summary>
        internal string theINIAnswer
        {
            get { return INI_RdStr(curcmd.Get_Section, "CmdAnswer", string.Empty); }
        }
        internal string theINIAnswerBin
        {
            get
            {
                return INI_RdStr(curcmd.Get_Section, "CmdAnswerBin", string.Empty);
            }
        }

        /// <summary>
        /// True until both CmdAnswer and CmdAnswerBin are non-empty; WaitingAnswer2 below needs
        /// only CmdAnswer.
        /// </summary>
        internal bool WaitingAnswer()
        {
            if (string.IsNullOrEmpty(theINIAnswerBin)) return true;
            if (string.IsNullOrEmpty(theINIAnswer)) return true;

            return false;
        }
        internal bool WaitingAnswer2()
        {
            if (string.IsNullOrEmpty(theINIAnswer)) return true;
            return false;
        }

        public void IPC_DoCmd(string cmd, int idx, int sidx, string value)
        {
            // SET_Command must come first, since the section and the elapsed time checked in the
            // loop come from curcmd.
            curcmd.SET_Command(cmd);
            string section = curcmd.Get_Section;

            INI_WrStr(section, "idx", idx.ToString());
            INI_WrStr("sidx", sidx.ToString());
            INI_WrStr("value", value);
            INI_WrStr("lastCmd", curcmd.CMD);

            // Both answer keys are cleared before cmd is written and the trigger file made, so an
            // answer left from the previous command is not taken as this one.
            INI_WrStr("CmdAnswer", "");
            INI_WrStr("CmdAnswerBin", "");
            INI_WrStr("cmd", curcmd.CMD);
            CreateTriggerCmd();

            while(WaitingAnswer())
            {
                Thread.Sleep(30);
                // Polls every 30 ms; on timeout the error carries the elapsed time from
                // CMD_ExecTime and the method returns without reading answers.
                if(WaitTimeout < curcmd.GetExecTicks)
                {
                    curcmd.SET_Error("WaitTimeout", String.Format("{0}ms", curcmd.CMD_ExecTime),"");                      
                    return;
                }
            }
            string theframestr = theINIAnswer;
            string theframestrb = theINIAnswerBin;

            // A quoted answer is unwrapped, e.g. 'abc' becomes abc; a bare ' of length 1 also
            // matches both tests and would make Length - 2 negative.
            if (theframestr.StartsWith("'") && theframestr.EndsWith("'"))
            {
                theframestr = theframestr.Substring(1, theframestr.Length - 2);
            }
            // An answer empty after unwrapping, such as '', or starting with #ERR# is an error,
            // and CmdAnswerBin is passed as both error texts.
            if (string.IsNullOrEmpty(theframestr) || theframestr.StartsWith("#ERR#"))
            {
                curcmd.SET_Error(theframestrb, theframestrb, INI_RdStr(section, "CmdUserUnit", ""));
            }
            else
            {
                curcmd.SET_Answer(theframestr, theframestrb, INI_RdStr(section, "CmdUserUnit", ""));
            }
            Debug.WriteLine(theframestr);
        }
        /// <summary>
        /// Blanks idx, sidx and value, and waits on CmdAnswer only, so a reply without CmdAnswerBin
        /// still completes.
        /// </summary>
        public void IPC_DoCmd(string cmd)
        {
            curcmd.SET_Command(cmd);
            string section = curcmd.Get_Section;

            INI_WrStr(section, "idx","");
            INI_WrStr("sidx","");
            INI_WrStr("value","");
            INI_WrStr("lastCmd", curcmd.CMD);

            INI_WrStr("CmdAnswer", "");
            INI_WrStr("CmdAnswerBin", "");
            INI_WrStr("cmd", curcmd.CMD);
            CreateTriggerCmd();

            while (WaitingAnswer2())
            {
                Thread.Sleep(30);
                if (WaitTimeout < curcmd.GetExecTicks)
                {
                    curcmd.SET_Error("WaitTimeout", String.Format("{0}ms", curcmd.CMD_ExecTime), "");
                    return;
                }
            }
            string theframestr = theINIAnswer;
            string theframestrb = theINIAnswerBin;

            if (theframestr.StartsWith("'") && theframestr.EndsWith("'"))
            {
                theframestr = theframestr.Substring(1, theframestr.Length - 2);
            }
            if (string.IsNullOrEmpty(theframestr) || theframestr.StartsWith("#ERR#"))
            {
                curcmd.SET_Error(theframestrb, theframestrb, INI_RdStr(section, "CmdUserUnit", ""));
            }
            else
            {
                curcmd.SET_Answer(theframestr, theframestrb, INI_RdStr(section, "CmdUserUnit", ""));
            }
            Debug.WriteLine(theframestr);
        }

        /// <summary>
        /// Sends command SC with sub-command cmd2; unlike IPC_DoCmd it polls without sleeping,
        /// reads no quotes off the answer, and treats only an exact #ERR# as failure.
        /// </summary>
        public void IPC_DoSCCmd(string cmd2, int idx, int sidx, string value)
        {
            curcmd.SET_Command("SC");
            string section = curcmd.Get_Section;

            INI_WrStr(section, "cmd", curcmd.CMD);
            INI_WrStr(section, "cmd2", cmd2);
            INI_WrStr("idx", idx.ToString());
            INI_WrStr("sidx", sidx.ToString());
            INI_WrStr("value", value);
            INI_WrStr(section, "CmdAnswer", "");
            INI_WrStr(section, "CmdAnswerBin", "");

            CreateTriggerCmd();
            int start = System.Environment.TickCount;
            // Elapsed time is TickCount minus start in unchecked int arithmetic, which stays
            // correct when TickCount wraps past int.MaxValue.
            while (WaitTimeout > System.Environment.TickCount - start)
            {
                string answer = INI_RdStr(section, "CmdAnswer", "");
                if (answer != "")
                {
                    if (answer == "#ERR#")
                    {
                        // The error text comes from CmdError, falling back to "#ERR#" when that
                        // key is empty or missing.
                        curcmd.SET_Error(INI_RdStr(section, "CmdError", answer), INI_RdStr(section, "CmdAnswerBin", ""),
                            INI_RdStr(section,"CmdUserUnit", ""));
                    }
                    else
                    {
                        curcmd.SET_Answer(answer, INI_RdStr(section, "CmdAnswerBin", ""), INI_RdStr(section, "CmdUserUnit", ""));
                    }
                    // On success or error the server's LastRdCmd and LastWrCmd values are also
                    // copied into curcmd.
                    curcmd.Set_LastCmd(INI_RdStr(section, "LastRdCmd", ""),INI_RdStr(section, "LastWrCmd", ""));
                    return;
                }
            }
            // Reports the configured WaitTimeout, not a measured time, as the elapsed value.
            curcmd.SET_Error("WaitTimeout", String.Format("{0}ms", WaitTimeout), "");               
        }

        /// <summary>
        /// Sends command SI with sub-command cmd2 and a value; answer handling matches IPC_DoSCCmd
        /// except that the last read and write commands are not copied.
        /// </summary>
        public void IPC_Do_SICmd(string cmd2, string value)
        {
            curcmd.SET_Command("SI");
            string section = curcmd.Get_Section;

            INI_WrStr(section, "cmd", curcmd.CMD);
            INI_WrStr(section, "cmd2", cmd2);
            INI_WrStr("value", value);
            INI_WrStr(section, "CmdAnswer", "");
            INI_WrStr(section, "CmdAnswerBin", "");

            int start = System.Environment.TickCount;
            while (WaitTimeout > System.Environment.TickCount - start)
            {
                string answer = INI_RdStr(section, "CmdAnswer", "");
                if (answer != "")
                {
                    if (answer == "#ERR#")
                    {
                        curcmd.SET_Error(INI_RdStr(section, "CmdError", answer), 
                            INI_RdStr(section, "CmdAnswerBin", ""),
                            INI_RdStr(section, "CmdUserUnit", ""));
                    }
                    else
                    {
                        curcmd.SET_Answer(answer,
                            INI_RdStr(section, "CmdAnswerBin", ""),
                            INI_RdStr(section, "CmdUserUnit", ""));
                    }
                    return;
                }
            }
            curcmd.SET_Error("WaitTimeout",String.Format("{0}ms", WaitTimeout),"");
        }         

        public bool IPC_InterfaceFileExists
        {
            get { return File.Exists(this.theIniFilePath); }
        }

        /// <summary>
        /// Steps through indexes 0 to maxCyclicCmd and wraps, e.g. 5 goes to 0.
        /// </summary>
        public void CLC_IncreaseCmdPtr()
        {
            if (cntCyclicCmd < maxCyclicCmd) cntCyclicCmd++;
            else cntCyclicCmd = 0;
        }
        public string CLC_GetCurrentCmd
        {
            get { return cyclicCmds[cntCyclicCmd]; }
        }
        public int CLC_GetCurrentIndex
        {
            get { return cntCyclicCmd; }
        }

        /// <summary>
        /// An index outside 0 to 5 throws inside the try and returns false; the ring is left
        /// unchanged.
        /// </summary>
        public bool CLC_SetCommand(int n, string cmd)
        {
            try
            {
                cyclicCmds[n] = cmd;
                return true;
            }
            catch(Exception ex)
            {
                Debug.WriteLine(ex.Message);
            }
            return false;
        }


        public int PSM_Status_OptimizationEnabled()
        {
            int value = INI_RdInt("OPT", "Enabled");
            return value;
        }
        /// <summary>
        /// Any positive ScopeON counts as on; missing or unparsable reads 0, giving false.
        /// </summary>
        public bool PSM_Status_ScopeisOn()
        {
            int value = INI_RdInt("OPT", "ScopeON");
            return value > 0;
        }

        /// <summary>
        /// Pairs with ResetTimeoutValue; a second call before reset overwrites the saved value,
        /// e.g. 2000, set 5000, set 8000, then reset restores 5000.
        /// </summary>
        public void SetTempTimeoutValue(int newtimeout)
        {
            WaitTimeout_tmp = WaitTimeout;
            WaitTimeout = newtimeout;
        }

        public void ResetTimeoutValue()
        {
            WaitTimeout = WaitTimeout_tmp;
        }

        /// <summary>
        /// Callback type for TheExtGuiLog; GUI_ShowText calls it only when one is assigned.
        /// </summary>
        public delegate void GUI_ext(string text);
        public delegate string ProcessCmdExt(int chno, string cmd);
    }

}
