/*
 * Stores per-project metadata for the GUI: the host and remark texts, the project path, firmware
 * versions and builds, and the elapsed times and timestamps of uploads, downloads and flash
 * writes. The parameterless constructor runs ResetValues, which also clears the parameter-cache
 * record through PC_ResetValues. The three-argument constructor sets only the host, the remarks
 * and insideCodesys. The InfoStrings members format the timings into display text, and
 * ParCache_NeedsUpdate compares the device firmware against the firmware recorded for the
 * parameter cache.
 */
using System;
using System.IO;

namespace DorveRel
{
    public class PSD_MetaData
    {
        private string guiHost;

        private string remark1;
        private string remark2;
        private string projectPath;
        private bool insideCodesys;

        public uint DIO_FW_Version;
        public string DIO_FW_Build;

        public int PFM_CFG_UL_ET;
        public DateTime PFM_CFG_UL_Date;
        public int PFM_CFG_DL_ET;
        public DateTime PFM_CFG_DL_Date;
        public int PFM_EH_UL_ET;
        public DateTime PFM_EH_UL_Date;

        public int PFM_PC_UL_ET;
        public int PFM_COV_UL_ET;
        public int n_tries;
        public DateTime PFM_PC_UL_Date;
        public DateTime PFM_COV_UL_Date;
        public string PC_LoadInfo;
        public int PC_CountObjects;
        public int PC_LoadTime;

        public uint PC_Used_FW_Version;
        public string PC_Used_FW_Build;

        public int PC_WrFlash_ms;
        public bool PC_WrFlash_OK;
        public DateTime PC_WrFlash_Date;

        public int InitTimeMS;

        public PSD_MetaData()
        {
            ResetValues();
        }

        /// <summary>
        /// Does not call ResetValues, so projectPath and PC_Used_FW_Build stay null here.
        /// </summary>
        public PSD_MetaData(string guihost, string rem1, string rem2)
        {
            guiHost = guihost;
            remark1 = rem1;
            remark2 = rem2;
            insideCodesys = false;
        }


        public string Remark1
        {
            get { return remark1; }
            set { remark1 = value; }
        }

        public string Remark2
        {
            get { return remark2; }
            set { remark2 = value; }
        }

        public string GuiHost
        {
            get { return guiHost; }
            set { guiHost = value; }
        }

        public string ProjectPath
        {
            get { return projectPath; }
            set { projectPath = value; }
        }

        public bool InsideCodesys
        {
            get { return insideCodesys; }
            set { insideCodesys = value; }
        }

        public string ProfileBinPath
        {
            get
            {
                // Path.Combine throws ArgumentNullException while projectPath is null. ResetValues
                // never assigns it, so ProjectPath must be set before these paths are read.
                return Path.Combine(projectPath, "PROFILE.BIN");
            }
        }

        public string ProfileCsvPath
        {
            get
            {
                return Path.Combine(projectPath, "PROFILE.CSV");
            }
        }

        public string PC_UsedFirmware
        {
            get
            {
                // Version in uppercase hex, then a slash and the build text; version 0x2A1 gives
                // "2A1/" followed by the build.
                return string.Format("{0}/{1}", PC_Used_FW_Version.ToString("X"), PC_Used_FW_Build);
            }
        }

        public void ResetValues()
        {
            guiHost = "";

            remark1 = "";
            remark2 = "";
            insideCodesys = false;

            // Afterwards ParCache_NeedsUpdate compares the device firmware against version 0 and
            // an empty build.
            PC_ResetValues();
        }

        public void PC_ResetValues()
        {
            PC_Used_FW_Version = 0;
            PC_Used_FW_Build = "";
            PC_CountObjects = 0;
            PC_LoadTime = 0;
        }

        #region InfoStrings für GUI

        public string PSD_Get_CFG_UL_DtEt
        {
            get
            {
                return STR_GetDateET(PFM_CFG_UL_Date, PFM_CFG_UL_ET);
            }
        }

        public string PSD_Get_CFG_DL_DtEt
        {
            get
            {
                return STR_GetDateET(PFM_CFG_DL_Date, PFM_CFG_DL_ET);
            }
        }

        public string PSD_Get_EH_UL_DtEt
        {
            get
            {
                return STR_GetDateET(PFM_EH_UL_Date, PFM_EH_UL_ET);
            }
        }

        public string PSD_Get_PC_UL_DtEt
        {
            get
            {
                // Integer milliseconds per object, or 0 when no objects were counted; 1500 ms over
                // 300 objects gives 5.
                var ret = string.Format("{0} {1}objs {2}ms/obj ",
                    STR_GetDateET(PFM_PC_UL_Date, PFM_PC_UL_ET), PC_CountObjects,
                    PC_CountObjects > 0 ? PFM_PC_UL_ET / PC_CountObjects : 0);
                return ret;
            }
        }

        public string PSD_Get_COV_UL_DtEt
        {
            get
            {
                return STR_GetDateET(PFM_COV_UL_Date, PFM_COV_UL_ET);
            }
        }

        private string STR_GetDateET(DateTime dt, int et)
        {
            // DateTime.ToString uses the current culture, so the date layout follows the machine's
            // regional settings.
            return string.Format("{0}   {1}ms", dt.ToString(), et.ToString());
        }

        public bool ParCache_NeedsUpdate
        {
            get
            {
                // The string comparison tells null from empty, so a null DIO_FW_Build against the
                // empty build set by PC_ResetValues counts as different.
                if (DIO_FW_Version != PC_Used_FW_Version) return true;
                if (this.DIO_FW_Build != PC_Used_FW_Build) return true;
                return false;
            }

        }

        public string STR_PC_WrFlash()
        {
            // "OK" only when the last flash write succeeded, otherwise "ERR", followed by its date
            // and duration.
            string okstr = "ERR";
            if (PC_WrFlash_OK)
            {
                okstr = "OK";
            }

            return string.Format("{0}: {1}   {2}ms", okstr, PC_WrFlash_Date.ToString(), PC_WrFlash_ms);
        }
        #endregion

    }
}
