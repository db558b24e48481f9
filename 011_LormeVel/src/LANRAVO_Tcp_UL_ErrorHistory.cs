/*
 * Copies a device's error and event history files over TCP into the project's temp folder, logs
 * each step, then hands the local copies to a viewer that exports them as CSV and can display
 * them. DoUpload drives the sequence: it times the four transfers into the config metadata, treats
 * only the first file as required, and finishes through SetResult, which disconnects and saves the
 * step log. Failures go through SetError, which records the error number, disconnects and shows
 * the message. ErrorNo and IsErrorState expose the outcome afterwards.
 */
using DorveRel;
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace LormeVel
{
    public class PSD_Tcp_UL_ErrorHistory
    {
        private PSD_Tcp_Core theTcpCore;
        private PSD_CFG_Core theCfgCore;
        private PSD_ProjectContainer TheProject;

		public _delShowProgress guiShowProgress;
		public _delShowStatus guiShowStatus;

		private bool result;
		
        /// <summary>
        /// Zero means no error. SetResult clears it, and a failed upload of the first file sets it
        /// to 2.
        /// </summary>
        private int errorNo;
        public int ErrorNo { get { return errorNo; } }

        public bool IsErrorState { get { return (errorNo != 0); } }

        private string errorText;

        private string pathErrorAct;
        private string pathErrorOld;
        private string pathEventAct;
        private string pathEventOld;

        private string sourcepath;

        /// <summary>
        /// Step log started by the constructor with a timestamped header. Only SetResult writes it
        /// to disk, so entries that SetError adds on a failed run stay in memory.
        /// </summary>
        private System.Collections.Specialized.StringCollection ulLOG;

        public PSD_Tcp_UL_ErrorHistory(PSD_Tcp_Core thetcpcore)
        {
			theTcpCore = thetcpcore;
            theCfgCore = thetcpcore.Settings.theCfgCore;
            TheProject = thetcpcore.Settings.TheProject;
            ulLOG = new System.Collections.Specialized.StringCollection();
            ulLOG.Add("LANRAVO_TcpUploadErrorHistory " + PSD_core.DateTime_GetNowString());
        }


        /// <summary>
        /// Rebuilt from TempProjectFolder on each read, so the four paths follow the project's
        /// current temp folder. DoUpload and GUI_ShowErrorHistory use the same properties, so the
        /// viewer reads exactly what the upload wrote.
        /// </summary>
        public string PATH_GetErrActBin
        {
            get
            {
                return Path.Combine(TheProject.TempProjectFolder, "ErrorAct.Bin");
            }
        }



        public string PATH_GetErrOldBin
        {
            get
            {
                return Path.Combine(TheProject.TempProjectFolder, "ErrorOld.Bin");
            }
        }

        public string PATH_GetEventActBin
        {
            get
            {
                return Path.Combine(TheProject.TempProjectFolder, "EventAct.Bin");
            }
        }



        public string PATH_GetEventOldBin
        {
            get
            {
                return Path.Combine(TheProject.TempProjectFolder, "EventOld.Bin");
            }
        }



        public bool DoUpload(bool showHistory)
        {
            result = true;

            // Holds the start tick for now and becomes elapsed milliseconds after the transfers.
            // Int subtraction still gives the right span if TickCount wraps; for example, start
            // 1000 and end 4500 gives 3500.
            theCfgCore.MetaData.PFM_EH_UL_ET = Environment.TickCount;

            pathErrorAct = PATH_GetErrActBin;
            sourcepath = ("SYSTEM\\ErrorAct.Bin");
            ulLOG.Add("Upload 1: " + sourcepath + " -> " + pathErrorAct);

            PSD_Tcp_UL_File fulerr = new PSD_Tcp_UL_File(sourcepath, pathErrorAct, theTcpCore);
            // Only ErrorAct.Bin is required. If it fails, the run ends with error 2 before the
            // other files are tried and before SetResult writes the log.
            if (!fulerr.DO_ThreadFileUpload())
            {
                return SetError(2, fulerr.GUI_GetErrorText1);
            }

            pathErrorOld = PATH_GetErrOldBin;
            sourcepath = ("SYSTEM\\ErrorOld.Bin");
            fulerr = new PSD_Tcp_UL_File(sourcepath, pathErrorOld, theTcpCore);
            ulLOG.Add("Upload 2: " + sourcepath + " -> " + pathErrorOld);
            // The remaining files may be absent on the device, so a failed transfer is logged and
            // the sequence continues.
            if (!fulerr.DO_ThreadFileUpload())
            {
                ulLOG.Add("no file to upload ! Allowed");
            }
            

            pathEventAct = PATH_GetEventActBin;
            sourcepath = ("SYSTEM\\EventAct.Bin");
            fulerr = new PSD_Tcp_UL_File(sourcepath, pathEventAct, theTcpCore);
            ulLOG.Add("Upload 4: " + sourcepath + " -> " + pathEventAct);
            if (!fulerr.DO_ThreadFileUpload())
            {
                ulLOG.Add("no file to upload ! Allowed");
            }

           
            pathEventOld = PATH_GetEventOldBin;
            sourcepath = ("SYSTEM\\EventOld.Bin");
            fulerr = new PSD_Tcp_UL_File(sourcepath, pathEventOld, theTcpCore);
            ulLOG.Add("Upload 4: " + sourcepath + " -> " + pathEventOld);
            if (!fulerr.DO_ThreadFileUpload())
            {
                ulLOG.Add("no file to upload ! Allowed");
            }

            //  jetzt muss dieses File mit dem Viewer gezeigt werden
            theCfgCore.MetaData.PFM_EH_UL_ET = Environment.TickCount - theCfgCore.MetaData.PFM_EH_UL_ET;
            theCfgCore.MetaData.PFM_EH_UL_Date = DateTime.Now;

            if (showHistory)            {
                 ulLOG.Add("Show result !");                
            }

            // SetResult runs before the viewer, so the connection is closed and the log saved even
            // if showing the history later fails.
            SetResult();
            // csvexport is always true here, so every successful upload also produces both CSV
            // exports, whether or not the history is shown.
            return GUI_ShowErrorHistory(showHistory, true);
        }




        /// <summary>
        /// Works only on the local copies, so it can be called again without a new upload. It
        /// returns the viewer's result when showhistory is set and true otherwise.
        /// </summary>
        public bool GUI_ShowErrorHistory(bool showhistory, bool csvexport)
        {
            PSD_GUI_ShowErrorHistory showerrorhist = new PSD_GUI_ShowErrorHistory(TheProject.TempProjectFolder);
            showerrorhist.pathErrorAct = PATH_GetErrActBin;
            showerrorhist.pathErrorOld = PATH_GetErrOldBin;
            showerrorhist.pathEventAct = PATH_GetEventActBin;
            showerrorhist.pathEventOld = PATH_GetEventOldBin;
            if (csvexport)
            {
                showerrorhist.GUI_CreateErrorHistoryCSV();
                showerrorhist.GUI_CreateEventHistoryCSV();
            }

            if (showhistory)
            {
                return showerrorhist.GUI_ShowErrorHistoryNew();
            }
            else return true;
        }

        //  Result setzen/löschen

        private bool SetResult()
        {
            errorNo = 0;
            result = true;
            theTcpCore.TCP.SRV_DisConnect();
            // The timestamped name keeps each run's log in its own file in the settings' error
            // folder.
            string ll = string.Format("ULERRLOG{0}.txt", PSD_core.DateTime_GetNowString());
            ll = Path.Combine(theTcpCore.Settings.PATH_GetErrorFolder(), ll);
            // A failed log write only goes to the debug output, so it never changes the returned
            // result.
            try
            {
                File.WriteAllLines(ll, ulLOG.Cast<string>());
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.WriteLine(e.Message);
            }
            return result;
        }

        //  Result zurücksetzen
        private bool SetError(int errno)
        {
            result = false;
            errorNo = errno;
            ulLOG.Add(string.Format("TCP-Error {0}", errno));
            theTcpCore.TCP.SRV_DisConnect();
            return result;
        }

        // Result zurücksetzen sowie ERror anzeigen
        private bool SetError(int errno, string errtext)
        {
            // Besides recording the error, this overload shows errtext to the user through
            // PSD_core.GUI_ShowError, labelled with the error number.
            result = false;
            errorNo = errno;
            errorText = errtext;
            System.Diagnostics.Debug.WriteLine("");
            System.Diagnostics.Debug.WriteLine("ERR: " + errno.ToString());
            System.Diagnostics.Debug.WriteLine(errtext);
            ulLOG.Add(string.Format("TCP-Error {0}: {1} ", errno, errtext));
            theTcpCore.TCP.SRV_DisConnect();
            PSD_core.GUI_ShowError(string.Format("{0}", errno), errtext);
            return result;
        }


        public delegate void _delShowProgress(int _100percentvalue);
        public delegate void _delShowStatus(string _statusstring);


    }

}
