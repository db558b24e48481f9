/*
 * Keeps metadata recorded with a saved project: date, OS, user, machine and library version
 * strings. It also keeps what was last seen on the device online, including an optional online
 * identification snapshot. Two read-only properties split the stored last-firmware string at '/'
 * into a version part and a build part, with fallbacks when a part is missing. The constructor
 * calls ResetValues, which clears only the snapshot and the servo-manager version string; every
 * other string keeps its default null until assigned.
 */
using System;

namespace DorveRel
{
    /// <summary>
    /// This Class holds all project depending informations
    /// and additional data that come with the loaded project from CAN/NET
    /// e.g. last online project part from CAN/NET
    /// </summary>
    public class PSD_DEV_MetaData
    {
        private string saveDate;
        private string saveOsVersion;
        private string saveUserInfo;
        private string saveMachineInfo;
        private string saveGuiLibVersion;
        private string saveBrinoTroVersion;
        //--------------------------------
        private string lastOnl_Firmware;
        private string lastOnl_Hardware;
        private string lastOrderCode;
        private string lastFirmware;
        //--------------------------------
        private PSD_Online_Identification prjAfterLoadOnline;


        //---------------------------------------------------------------
        public PSD_DEV_MetaData()
        {
            ResetValues();
        }
        //---------------------------------------------------------------
        #region SAVE information
        public string SaveDate
        {
            get { return saveDate; }
            set { saveDate = value; }
        }

        public string SaveOsVersion
        {
            get { return saveOsVersion; }
            set { saveOsVersion = value; }
        }

        public string SaveUserInfo
        {
            get { return saveUserInfo; }
            set { saveUserInfo = value; }
        }

        public string SaveMachineInfo
        {
            get { return saveMachineInfo; }
            set { saveMachineInfo = value; }
        }

        public string SaveGuiLibVersion
        {
            get { return saveGuiLibVersion; }
            set { saveGuiLibVersion = value; }
        }

        /// <summary>
        /// The public name differs from its backing field: this property reads and writes
        /// saveBrinoTroVersion, the field ResetValues sets to empty.
        /// </summary>
        public string PRJ_PSD_ServoManager_Version
        {
            get { return saveBrinoTroVersion; }
            set { saveBrinoTroVersion = value; }
        }
        #endregion
        //-------------------------------------------------------------------
        #region LAST ONLINE information
        public string LastOnl_Firmware
        {
            get { return lastOnl_Firmware; }
            set { lastOnl_Firmware = value; }
        }

        public string LastOnl_Hardware
        {
            get { return lastOnl_Hardware; }
            set { lastOnl_Hardware = value; }
        }

        public string LastOrderCode
        {
            get { return lastOrderCode; }
            set { lastOrderCode = value; }
        }
        public string LastFirmware
        {
            get { return lastFirmware; }
            set { lastFirmware = value; }
        }

        public PSD_Online_Identification PRJ_AfterLoadOnline
        {
            get { return prjAfterLoadOnline; }
            set { prjAfterLoadOnline = value; }
        }

        /// <summary>
        /// Only these two fields are reset, so calling this on a used instance keeps all save and
        /// last-online texts as they were.
        /// </summary>
        public void ResetValues()
        {
            prjAfterLoadOnline = null;
            saveBrinoTroVersion = string.Empty;
        }

        /// <summary>
        /// Example: LastFirmware "1.2.3/456" yields "1.2.3"; a string with no '/' yields the whole
        /// string, because Split then returns a single element and index 0 always exists.
        /// </summary>
        public string FW_GetLastFWVersion
        {
            get
            {
                string def = "0.0.0";

                // Testing the property first means both null and empty return "0.0.0" before Split
                // is reached.
                if (string.IsNullOrEmpty(this.LastFirmware)) return def;

                string[] split = lastFirmware.Split('/');
                try
                {
                    return split[0];
                }
                catch
                {
                    return def;
                }
            }
        }

        /// <summary>
        /// Example: "1.2.3/456" yields "456". With no '/' the split has one element, index 1 throws
        /// IndexOutOfRangeException, and the catch returns "0". Text after a second '/' is ignored.
        /// </summary>
        public string FW_GetLastFWBuild
        {
            get
            {
                string def = "0";

                if (string.IsNullOrEmpty(this.LastFirmware)) return def;

                string[] split = lastFirmware.Split('/');
                try
                {
                    return split[1];
                }
                catch
                {
                    return def;
                }
            }
        }
  
        #endregion
    }
}
