/*
 * Reads a batch command from the process command line and, when the command is complete, prepares
 * a result log that is filled in when the run ends. The command line is split on '#', and segments
 * starting with cmd=, tcp=, pa1=, pa2=, pa3= or end fill the matching fields. Batch mode is active
 * only when end was seen and both cmd and pa1 are non-empty. A caller can run each stage once
 * through StateCounterIs, record a failure with SetErrorText, and finish with WrBatchResult, which
 * writes the outcome as INI entries and sets the process exit code. PSD_core.PATH_PSD_ToolData
 * must be set before construction, because the log path is built from it.
 */
using System;
using System.Diagnostics;
using System.IO.Ports;

namespace PSD_Downloader
{
    public class PSD_BatchMode
    {
        private bool isactive = false;
        private string theCmdLine;
        private string theCmd;
        private string theTcpIp;
        private string thePa1;
        private string thePa2;
        private string thePa3;
        private bool cmdEnd;

        private int errno;
        private string errtext;

        private string PathBatchResultFile;
        private int StartTick;
        /// <summary>
        /// Step counter for the batch sequence; it starts at 0 and only moves forward through
        /// NextState.
        /// </summary>
        private int theState;
        
        private PSD_Inifile theBatchResult;

        public bool IsActive { get { return isactive; } }
        public string TheCmd { get { return theCmd; } }
        public string ThePa1 { get { return thePa1; } }
        public string ThePa2 { get { return thePa2; } }
        public string ThePa3 { get { return thePa3; } }

        public PSD_BatchMode()
        {
            isactive = false;
            theState = 0;
            StartTick = Environment.TickCount;
            errno = 0;
            errtext = "";
            theCmdLine = Environment.CommandLine;
            // For example, `app.exe cmd=dlfile # pa1=x # end` becomes "app.exe cmd=dlfile",
            // "pa1=x" and "end" after trimming.
            string[] items = Environment.CommandLine.Split('#');
            for (int i = 0; i < items.Length; i++) items[i] = items[i].Trim();
            // The first segment still holds the executable path, so everything before its last
            // "cmd=" is dropped, turning "app.exe cmd=dlfile" into "cmd=dlfile"; when "cmd=" is at
            // index 0 or absent (-1), the segment is left unchanged.
            int cmdPos = items[0].ToLower().LastIndexOf("cmd=");
            if (cmdPos > 0) items[0] = items[0].Substring(cmdPos);
            foreach (string item in items)
            {
                Debug.WriteLine(item);
                // Keys match case-insensitively, and a repeated key overwrites the earlier value.
                if (item.ToLower().StartsWith("cmd="))
                {
                    // Only the command is lowercased, so the MODE_ properties can compare against
                    // lowercase literals; the other values keep their case.
                    theCmd = item.ToLower().Substring(4);
                }
                else if (item.ToLower().StartsWith("tcp="))
                {
                    theTcpIp = item.Substring(4);
                }
                else if (item.ToLower().StartsWith("pa1="))
                {
                    thePa1 = item.Substring(4);
                }
                else if (item.ToLower().StartsWith("pa2="))
                {
                    thePa2 = item.Substring(4);
                }
                else if (item.ToLower().StartsWith("pa3="))
                {
                    thePa3 = item.Substring(4);
                }
                else if (item.ToLower().StartsWith("end"))
                {
                    cmdEnd = true;
                }
                
            }

            isactive = (cmdEnd & !string.IsNullOrEmpty(theCmd) & !string.IsNullOrEmpty(thePa1));
            if (isactive)
            {
                PathBatchResultFile = System.IO.Path.Combine(PSD_core.PATH_PSD_ToolData,
                    "BatchResult.log");
                
                try
                {
                    // Removes the log of an earlier run so its entries cannot mix with this run's;
                    // any failure to delete is ignored.
                    System.IO.File.Delete(PathBatchResultFile);
                }
                catch
                {
                }
                // The log object exists only in active batch mode, so WrBatchResult may only be
                // called when IsActive is true.
                theBatchResult = new PSD_Inifile(PathBatchResultFile);
            }

        }

        public int StateCounter { get { return theState; } }

        public void NextState()
        {
            theState++;
        }

        /// <summary>
        /// Returns true at most once per state and advances the counter, so a polled chain such as
        /// StateCounterIs(0), StateCounterIs(1) runs each step once and in order.
        /// </summary>
        public bool StateCounterIs(int isstate)
        {
            if (theState == isstate)
            {
                NextState();
                return true;
            }
            return false;
        }


        public bool MODE_DL_FILE { get { return theCmd == "dlfile"; } }
        public bool MODE_DL_TEAMVIEWER { get { return theCmd == "dltv"; } }
        public bool MODE_DL_BSI_TEST { get { return theCmd == "dlbsi"; } }
        public bool MODE_DL_PSD_FWP { get { return theCmd == "dlfwp"; } }

        public bool IsError
        {
            get
            {
                return (errno > 0);
            }
        }

        public void SetErrorText(int errNo, string errText)
        {
            errno = errNo;
            errtext = errText;
        }


        public void WrBatchResult()
        {
            // The first write sets the section to "CMD", and the two-argument writes that follow
            // reuse it, so every key lands in [CMD]; this call must stay first.
            theBatchResult.INI_WrStr("CMD","cmdid",theCmd);
            theBatchResult.INI_WrStr("cmdline", theCmdLine);
            theBatchResult.INI_WrStr("ipadr", theTcpIp);
            theBatchResult.INI_WrStr("user", Environment.UserName);
            theBatchResult.INI_WrStr("machine", Environment.MachineName);
            theBatchResult.INI_WrStr("datetime", DateTime.Now.ToString());
            if (errno == 0)
            {
                theBatchResult.INI_WrStr("result", "OK");
                Environment.ExitCode = 0;
            }
            else
            {
                theBatchResult.INI_WrStr("result", "FAILED");
                // The process exit code equals the recorded error number, so a calling script can
                // tell failures apart.
                Environment.ExitCode = errno;
            }
            theBatchResult.INI_WrStr("errno", errno.ToString());
            theBatchResult.INI_WrStr("errtxt", errtext);
            // Milliseconds elapsed since this object was constructed.
            int delTick = Environment.TickCount - StartTick;
            theBatchResult.INI_WrStr("time",delTick.ToString());
        }

    }
}
