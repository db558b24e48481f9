/*
 * Keeps bookkeeping text for one axis: its number, a name comment, the creation time, and the last
 * download and upload with their users. CfgMetaData1 packs and unpacks the download fields as one
 * semicolon-separated string.
 */
using System;

namespace DorveRel
{

    public class PSD_Ax_MetaData
    {
        /// <summary>
        /// ResetValues runs first, so the name comment it clears is then replaced by _axisname;
        /// Created records the local time as text.
        /// </summary>
        public PSD_Ax_MetaData(int _axisno, string _axisname)
        {
            ResetValues();
            AxisNo = _axisno;
            AxisNameComment = _axisname;
            Created = DateTime.Now.ToString();
        }
        /// <summary>
        /// Clears only the text fields; AxisNo and Created keep their values.
        /// </summary>
        public void ResetValues()
        {
            AxisNameComment = "";
            LastDownload = "";
            LastDownloadUser = "";
            LastUpload = "";
            LastUploadUser = "";
            LastDLVersionBuild = "";

        }
        public string AxisNameComment
        {
            set; get;

        }

        public int AxisNo
        {
            set; get;

        }

        public string Created
        {
            set;get;

        }




        public string LastDownload
        {
            set; get;

        }

        public string LastDownloadUser
        {
            set; get;
        }


        public string LastUpload
        {
            set; get;
        }

        public string LastUploadUser
        {
            set; get;
        }
        public string LastDLVersionBuild
        {
            set; get;
        }


        public string CfgMetaData1
        {
            set
            {
                // Splits on semicolons. With two or more parts, part 0 becomes LastDownload and
                // part 1 LastDownloadUser; with three or more, part 2 becomes LastDLVersionBuild.
                // For example, a;b;c; sets all three fields, while input with no semicolon leaves
                // all three empty.
                string[] txt = value.Split('\u003B');
                try
                {
                    LastDownload = "";
                    LastDownloadUser = "";
                    LastDLVersionBuild = "";
                    if (txt.Length > 1)
                    {
                        LastDownload = txt[0];
                        LastDownloadUser = txt[1];
                    }
                    if (txt.Length > 2)
                    {
                        LastDLVersionBuild = txt[2];
                    }
                } catch (Exception ex)
                {
                    LastDownload = ex.Message;
                }
            }
            get
            {
                // Writes the current PSD_core.PSD_ServoManager_VersionStr in the third slot
                // instead of LastDLVersionBuild.
                return $"{LastDownload};{LastDownloadUser};{PSD_core.PSD_ServoManager_VersionStr};";
            }
        }
    }
}
