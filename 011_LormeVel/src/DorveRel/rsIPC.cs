/*
 * Exchanges commands with other processes through an INI file and a shared marker file in an IPC
 * folder. After StartServerThread, a thread wakes every 100 ms and checks for the marker new.cmd
 * for channels 1 to cntChannels in order. The first channel whose section IPCn holds a non-empty
 * CMD deletes the marker, clears its keys and passes its rsIPCcmd to TheExtProcessCmdFunction. The
 * handler reports back through DO_SetAnswer or DO_SetError. curcmd and theLastSection are shared
 * by all these calls, and two-argument INI_WrStr writes go to whichever section was last read or
 * written.
 */
#define DEBUG
using DorveRel;
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace DorveRel
{
    public class rsIPC
    {
        [DllImport("kernel32", SetLastError = true)]
        private static extern int WritePrivateProfileString(string section, string key, string value, string fileName);
        [DllImport("kernel32", SetLastError = true)]
        private static extern int GetPrivateProfileString(string section, string key, string defaultValue,
            System.Text.StringBuilder result, int size, string fileName);

        public System.Threading.Thread TheThread { get { return (theThread); } }
        public string TheIniFilePath { get { return (theIniFilePath); } }
        public string TheIpcFolder { get { return (theIpcFolder); } }

        private string theIniFilePath;
        private string theNewCmdFile;
        /// <summary>
        /// Set by every INI_RdStr or three-argument INI_WrStr; the two-argument forms read and
        /// write in this section.
        /// </summary>
        private string theLastSection;
        private bool isServer;
        private System.Diagnostics.Process theOwnProcess;
        private System.Threading.Thread theThread;
        private bool breakThread;
        private int cntChannels;
        /// <summary>
        /// Holds cntch + 1 entries indexed by channel number; entry 0 is built, but the polling
        /// loop visits only 1..cntChannels.
        /// </summary>
        private rsIPCcmd[] cmds;
        private string lastError;
        public int WaitTimeout;
        public ProcessCmdExt TheExtProcessCmdFunction;
        public GUI_ext TheExtGuiLog;
        public string PluginCaption;

        public delegate void ProcessCmdExt(rsIPCcmd theCmd);
        public delegate void GUI_ext(string text);

        /// <summary>
        /// The command being handled; null until the first command arrives, then the object of
        /// whichever channel ran last.
        /// </summary>
        private rsIPCcmd curcmd;
        private bool IsBatch;

        private string theIpcFolder; 
        private PSD_CFG_Core theCfgCore;

        /// <summary>
        /// The host gets 4 channels and a file PSD&lt;pid&gt;.IPC, a plugin gets 2 and
        /// PSD-PLUGIN_&lt;caption&gt;.IPC, both under &lt;psd_tooldatapath&gt;\IPC. For example,
        /// process id 4321 gives ...\IPC\PSD4321.IPC. IsBatch is set before Init_IPC, so in batch
        /// mode no channel objects are created.
        /// </summary>
        public rsIPC(string psd_tooldatapath, bool isPlugin, bool isBatch, PSD_CFG_Core thecfgcore, string _pluginCaption)	// CTOR / Process
        {
            theOwnProcess = System.Diagnostics.Process.GetCurrentProcess();
            isServer = true;
            IsBatch = isBatch;  
            theCfgCore = thecfgcore;
            int cntCH = 4;
            
            theIpcFolder = Path.Combine( psd_tooldatapath , "IPC");
            PSD_core.DIR_CreateIfNotExits(theIpcFolder);

            if (isPlugin)
            {
                PluginCaption = _pluginCaption;
                CreateIniFile(String.Format("PSD-PLUGIN_{0}.IPC",PluginCaption));
                cntCH = 2;
            }
            else { 
                CreateIniFile(String.Format("PSD{0}.IPC",theOwnProcess.Id));
            }

            Init_IPC(cntCH);
        }

        /// <summary>
        /// Here new.cmd sits beside the given INI file, and IsBatch keeps its default false, so
        /// channels are always created. theIpcFolder and theCfgCore are left unset by this
        /// constructor.
        /// </summary>
        public rsIPC(string iniFilePath, System.Diagnostics.Process p, bool IsServer, int cntch)	// CTOR / Process
        {
            theIniFilePath = iniFilePath;
            theNewCmdFile = Path.Combine(Path.GetDirectoryName(iniFilePath), "new.cmd");
            theOwnProcess = p;
            isServer = IsServer;
            Init_IPC(cntch);
        }

       
        /// <summary>
        /// Creates no file; it only combines theIpcFolder with the name to set both paths, so
        /// theIpcFolder must already be set.
        /// </summary>
        public void CreateIniFile(string iniFilePath)
        {
            theIniFilePath = Path.Combine(theIpcFolder,  iniFilePath);
            theNewCmdFile = Path.Combine(theIpcFolder, "new.cmd"); 
        }

        /// <summary>
        /// Resets both delegates to null, so a handler or log delegate assigned before this call is
        /// cleared.
        /// </summary>
        public void Init_IPC(int cntch)
        {
            if (IsBatch) return;

            cntChannels = cntch;
            TheExtProcessCmdFunction = null;
            TheExtGuiLog = null;
            cmds = new rsIPCcmd[cntch + 1];

            for (int ch = 0; ch <= cntch; ch++)
            {
                cmds[ch] = new rsIPCcmd(ch);
            }
            WaitTimeout = 5000;
        }

       
        #region ServerThreadFunctions

        /// <summary>
        /// The thread is created with the default IsBackground false, so the process keeps running
        /// until StopServerThread ends it. The key writes after PrcID use the two-argument form and
        /// land in SRV, which the PrcID write sets. The result is whether the thread is alive at
        /// the moment of the check.
        /// </summary>
        public bool StartServerThread()
        {
            if (IsBatch) return false;

            breakThread = false;
            theThread = new System.Threading.Thread(DO_ServerThread);
            theThread.Name = String.Format("IPC_{0}",this.theOwnProcess.Id);
            theThread.Start();

            INI_WrStr("SRV", "PrcID", theOwnProcess.Id.ToString());
            INI_WrStr("StartTime", DateTime.Now.ToString());
            INI_WrStr("CntCh", cntChannels.ToString());
            INI_WrStr("Plugin", PluginCaption);

            return (SRV_ThreadIsRunning);
        }

        /// <summary>
        /// Spins in 1 ms sleeps until the thread ends. The thread sees the flag only after its
        /// current 100 ms sleep and channel pass, so a handler that blocks also blocks this call.
        /// </summary>
        public void StopServerThread()
        {
            if (IsBatch) return;
            breakThread = true;
            while (SRV_ThreadIsRunning)
            {
                Thread.Sleep(1);
            }
            theThread = null;
        }

        /// <summary>
        /// Writes RUN=1 to SRV while the thread is alive, otherwise 0.
        /// </summary>
        private void SRV_IPC_Context()
        {
            string isrun = "0";

            if (SRV_ThreadIsRunning) isrun = "1";
            INI_WrStr("SRV", "RUN", isrun);
        }

        public bool SRV_ThreadIsRunning
        {
            get
            {
                if (theThread == null) return (false);
                return (theThread.IsAlive);
            }
        }

        /// <summary>
        /// Exceptions are caught once per pass, so a failing channel does not end the loop; the
        /// message is kept in lastError and written to debug output.
        /// </summary>
        private void DO_ServerThread()
        {
            SRV_IPC_Context();
            GUI_ShowText(String.Format(" # IPC started <{0} channels>: {1}", cntChannels, theIniFilePath));

            while (!breakThread)
            {
                try
                {
                    Thread.Sleep(100);
                    for (int ch = 1; ch <= cntChannels; ch++)
                    {
                        DO_IPC_Channel(ch);
                    }
                }
                catch (Exception e)
                {
                    lastError = e.Message;
                    Debug.WriteLine(lastError);
                }
            }
            SRV_IPC_Context();
            GUI_ShowText("  # IPC stopped");
        }

        /// <summary>
        /// Every channel shares the single marker. A channel whose CMD is empty leaves the marker
        /// for the next one. For example, with IPC1 CMD empty and IPC2 CMD=X, channel 1 skips, and
        /// channel 2 deletes the marker and runs X. If every CMD is empty, the marker stays and is
        /// checked again on each pass.
        /// </summary>
        private void DO_IPC_Channel(int chno)
        {
            if (File.Exists(theNewCmdFile))
            {
                curcmd = cmds[chno];
                string cmd = INI_RdStr(curcmd.Get_Section, "CMD", "");

                if (cmd != "")
                {
                    File.Delete(theNewCmdFile);
                    DO_IPC_ProcessCmd(cmd);
                }
            }
        }

        private void DO_IPC_ProcessCmd(string cmd)
        {
            // Clearing CMD keeps the command from running again; this write also sets
            // theLastSection to IPCn, so the two following keys go to the same section.
            INI_WrStr(curcmd.Get_Section, "CMD", "");
            INI_WrStr("CmdAnswer", "");
            INI_WrStr("CmdError", "");
        
           
            curcmd.SET_Command(cmd);
            // An answer reaches the file only when the handler calls DO_SetAnswer or DO_SetError
            // on this thread, or when the handler throws and its message is written as an error.
            if (TheExtProcessCmdFunction != null)
            {
                try
                {
                    TheExtProcessCmdFunction(curcmd);
                }
                catch (Exception e)
                {
                    lastError = e.Message;
                    DO_SetError(e.Message);
                }
            }
            else
            {
                DO_SetError(String.Format("Couldn't execute {0} -> invalid functionsptr", cmd));
            }
        }

        /// <summary>
        /// Reads the current command's section. Because errors write #ERR# and answers are written
        /// in quotes, this is true after either outcome.
        /// </summary>
        public bool CMD_AnswerIsAvailable()
        {
            string answer = INI_RdStr(curcmd.Get_Section, "CmdAnswer", "");
            return (answer != "");
        }
        /// <summary>
        /// A null answer becomes empty, but SET_Answer wraps it in quotes, so CmdAnswer is written
        /// as '' rather than empty; "OK" is written as 'OK'. The first write sets the section, so
        /// the remaining keys go to IPCn. CmdUserUnit is cleared, and Ipadr is read through
        /// theCfgCore.
        /// </summary>
        public void DO_SetAnswer(string answer, string answerbin)
        {
            if (String.IsNullOrEmpty(answer)) { answer = ""; }

            curcmd.SET_Answer(answer);
            INI_WrStr(curcmd.Get_Section, "CMDno", curcmd.CMD_No.ToString());
            INI_WrStr("CMDExeTime", curcmd.CMD_ExecTime.ToString());

            INI_WrStr("CmdAnswer", curcmd.ANSWER);
            INI_WrStr("CmdAnswerBin", answerbin);
            INI_WrStr("CmdError", "");
            INI_WrStr("CmdUserUnit", "");
            INI_WrStr("Ipadr", theCfgCore.thePSD.Device.TcpSettings.Adr);
        }

        
        /// <summary>
        /// Unlike the two-argument form, an empty answer or binary answer becomes n/a, and the user
        /// unit is written as given.
        /// </summary>
        public void DO_SetAnswer(string answer, string answerbin, string userunit)
        {
            if (String.IsNullOrEmpty(answer)) { answer = "n/a"; }
            if (String.IsNullOrEmpty(answerbin)) { answerbin = "n/a"; }

            curcmd.SET_Answer(answer);
            INI_WrStr(curcmd.Get_Section, "CMDno", curcmd.CMD_No.ToString());
            INI_WrStr("CMDExeTime", curcmd.CMD_ExecTime.ToString());

            INI_WrStr("CmdAnswer", curcmd.ANSWER);
          
            INI_WrStr("CmdAnswerBin", answerbin); 

            INI_WrStr("CmdError", "");
            INI_WrStr("CmdUserUnit", userunit);
            INI_WrStr("Ipadr",theCfgCore.thePSD.Device.TcpSettings.Adr);
        }
        /// <summary>
        /// Writes into theLastSection, which is IPCn after a command's answer but can be another
        /// section after calls such as OPT_Wr.
        /// </summary>
        public void DO_SetLastTcpCmd(bool rd, string cmdstr)
        {
            if (rd)
            {
                INI_WrStr("LastRdCmd", cmdstr);
            }
            else
            {
                INI_WrStr("LastWrCmd",  cmdstr);
            }
          
        }
        /// <summary>
        /// Also writes into theLastSection.
        /// </summary>
        public void DO_SetAnswer_RD(string answer, string answerbin)
        {
            INI_WrStr("CmdAnswerBinRD", answerbin);
            INI_WrStr("CmdAnswerRD", answer);
        }

        /// <summary>
        /// The error text goes to both CmdError and CmdAnswerBin, with the fixed marker #ERR# in
        /// CmdAnswer. SET_Error leaves the time that SET_Command reset, so CMDExeTime is 0 on this
        /// path unless an answer was set first.
        /// </summary>
        public void DO_SetError(string error)
        {
            curcmd.SET_Error(error);
            INI_WrStr(curcmd.Get_Section, "CMDno", curcmd.CMD_No.ToString());
            INI_WrStr("CMDExeTime", curcmd.CMD_ExecTime.ToString());

            INI_WrStr("CmdError", curcmd.ERROR);
            INI_WrStr("CmdAnswerBin", curcmd.ERROR);
            INI_WrStr("CmdAnswer", "#ERR#");
            GUI_ShowText(error);
        }

        #endregion
        #region IPC FunctionsClientSide
        /// <summary>
        /// Reads at most 249 characters plus the terminator into the 250-character buffer. When
        /// nothing is copied the default is returned, so a key that is stored but empty also yields
        /// the default. This call also sets theLastSection.
        /// </summary>
        public string INI_RdStr(string section, string key, string defaultvalue)
        {
            StringBuilder returnValue = new StringBuilder(250);
            theLastSection = section;

            int counter = GetPrivateProfileString(theLastSection, key, defaultvalue, returnValue, 250, theIniFilePath);
            if (counter < 1) return (defaultvalue.ToString());
            return (returnValue.ToString());
        }
        public string INI_RdStr(string key, string defaultvalue)
        {
            return (INI_RdStr(theLastSection,key, defaultvalue));
        }

        /// <summary>
        /// A value that does not parse, such as 12a, yields the default, and the parse error is
        /// written to debug output.
        /// </summary>
        public int INI_RdInt(string section, string key, int defaultvalue)
        {
            string returnValue = INI_RdStr(section, key, defaultvalue.ToString());
            int res = defaultvalue;

            try
            {
                res = int.Parse(returnValue);
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
            }
            return (res);
        }

        /// <summary>
        /// Returns the API's result: nonzero on success, 0 on failure.
        /// </summary>
        public int INI_WrStr(string section, string key, string value)
        {
            theLastSection = section;
            return (WritePrivateProfileString(theLastSection, key, value, theIniFilePath));
        }

        public int INI_WrStr(string key, string value)
        {
            return (WritePrivateProfileString(theLastSection, key, value, theIniFilePath));
        }
       
        /// <summary>
        /// The log delegate runs on the calling thread, which is the IPC thread for messages raised
        /// during polling and error handling.
        /// </summary>
        private void GUI_ShowText(String text)
        {
            if (TheExtGuiLog != null)
            {
                TheExtGuiLog(text);
            }
            else
            {
                Debug.WriteLine(text);
            }
        }

        /// <summary>
        /// Returns the answer in its quoted form, as SET_Answer stored it.
        /// </summary>
        public string CMD_GetLastAnswer(int ipcch)
        {
            return cmds[ipcch].ANSWER;
        }
        /// <summary>
        /// A failed delete is only written to debug output.
        /// </summary>
        public void FILE_DeleteIPCFile()
        {
            try
            {
                File.Delete(theIniFilePath);
            }
            catch(Exception e)
            {
                Debug.WriteLine(e.Message);
                return;
            }
        }

        public void OPT_IsEnabled(int axis)
        {
            OPT_Wr("ENABLED",axis.ToString());
        }
        public void Scope_IsEnabled(bool on)
        {
            OPT_Wr("ScopeON", PSD_core.CVT_Bool2Str(on));
        }
        /// <summary>
        /// Also sets theLastSection to OPT, which redirects later two-argument writes.
        /// </summary>
        public void OPT_Wr(string name, string value)
        {
            INI_WrStr("OPT", name, value);
        }
        public void OPT_Wr(string name, int value)
        {
            INI_WrStr("OPT", name,value.ToString());
        }
        public void OPTSAF_WR(string name, uint value)
        {
            INI_WrStr("OPTSAF", name, value.ToString());
        }
      
        
        #endregion
        public rsIPCcmd ActiveCmd { get { return (curcmd); } }
    }


}
