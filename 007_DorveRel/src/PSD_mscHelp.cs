/*
 * Builds paths for documentation, help and picture files under the database folder that
 * PSD_core.PATH_DB gives at construction. Most of these paths put PSD_core.GUI_LanguageIdStr into
 * the file name. Object and error files encode ids in hexadecimal, SAF files a decimal number.
 * REM_ReturnFileContent reads the path last recorded by FILE_Exists, and RTF_StartHelpFile opens
 * an object's RTF help.
 */
using System;
using System.IO;

namespace DorveRel
{
    public class PSD_mscHelp
    {
        private string pathDatabase;

        private string helpfile; // temporär vergebener Datei-Name

        public PSD_mscHelp()
        {
            // Copied once, so a later change to PSD_core.PATH_DB does not affect this instance's
            // paths.
            pathDatabase =
                 PSD_core.PATH_DB; 
        }

        public string REM_ReturnFileContent()
        {
            try
            {

                // helpfile is set only by FILE_Exists. Until then it is null, File.ReadAllText
                // throws ArgumentNullException, and the catch returns that message.
                return File.ReadAllText(helpfile);
            }
            catch (Exception ex)
            {
                // Returns the error message and the file path.
                return string.Format("{1}{0}{2}", Environment.NewLine, ex.Message, helpfile);
            }
            return "";
        }
        private bool FILE_Exists(string filebuild)
        {
            // The path is recorded even when the file is absent, so REM_ReturnFileContent then
            // returns the not-found message and the path.
            helpfile = filebuild;
            return File.Exists(helpfile);
        }

        /// <summary>
        /// D3 pads to at least three digits, so 7 gives "P", the language id and "007.txt".
        /// </summary>
        public string REM_SafDevFilePath(int pxxx)
        {
            // DOC\SAF\DEV\P0000.txt
            return string.Format("{0}/DOC/SAF/DEV/P{1}{2}.txt", pathDatabase, PSD_core.GUI_LanguageIdStr, pxxx.ToString("D3"));
        }

        public string REM_SafAxisFilePath(int pxxx)
        {
            // DOC\SAF\DEV\P0000.txt
            return string.Format("{0}/DOC/SAF/AXIS_V2/P{1}{2}.txt", pathDatabase, PSD_core.GUI_LanguageIdStr, pxxx.ToString("D3"));
        }

        public string REM_SafCatFilePath(string catID)
        {
            // DOC\SAF\DEV\P0000.txt
            return string.Format("{0}/DOC/SAF/CAT/CAT{1}{2}.txt", pathDatabase, PSD_core.GUI_LanguageIdStr, catID);
        }

        /// <summary>
        /// C:/_work_db/DOC/CFG/AXIS/O4BB0_00.txt
        /// </summary>
        /// <param name="idx"></param>
        /// <param name="sidx"></param>
        /// <returns></returns>
        public string REM_AxisObjFilePath(int idx, int sidx)
        {
            // DOC/CFG/DEV/O3002_10_.txt
            string path = string.Format("{0}/DOC/CFG/AXIS/O{1}{2}_{3}.txt",
                pathDatabase,
                PSD_core.GUI_LanguageIdStr,
                idx.ToString("X4"), sidx.ToString("X2"));
            // The index is padded to four uppercase hex digits and the subindex to two; 0x3002 and
            // 0x10 give "O", the language id and "3002_10.txt".
            return path;
        }


        public string REM_AxisObjFilePath(int idx, int sidx, string ext)
        {
            // DOC/CFG/DEV/O3002_10_.txt
            string path = string.Format("{0}/DOC/CFG/AXIS/O{1}{2}_{3}{4}.txt",
                pathDatabase,
                PSD_core.GUI_LanguageIdStr,
                idx.ToString("X4"), sidx.ToString("X2"), ext);
            // ext goes between the subindex and ".txt"; "_A" gives "3002_10_A.txt".
            return path;
        }

        public string REM_Axis_ErrorReactionFilePath(int canopenid, string ext)
        {
            // ..\DEV\CFG\AXIS/ER0_.txt
            string path = string.Format("{0}/DOC/CFG/AXIS/ER{1}{2}.txt",
                pathDatabase,
                PSD_core.GUI_LanguageIdStr,
                canopenid.ToString("X4"), ext);
            // The id is padded to four hex digits; 0x1001 gives "ER", the language id and
            // "1001.txt".
            return path;
        }

        public string REM_Device_ErrorReactionFilePath(int canopenid, string ext)
        {
            // ..\DEV\CFG\DEV/ER0_.txt
            string path = string.Format("{0}/DOC/CFG/DEV/ER{1}{2}.txt",
                pathDatabase,
                PSD_core.GUI_LanguageIdStr,
                canopenid.ToString("X4"), ext);
            return path;
        }

        /// <summary>
        /// C:/_work_db/DOC/CFG/DEV/O4BB0_00.txt
        /// </summary>
        /// <param name="idx"></param>
        /// <param name="sidx"></param>
        /// <returns></returns>
        public string REM_Device_ObjFilePath(int idx, int sidx)
        {
            // DOC/CFG/DEV/O3002_10_.txt
            string path = string.Format("{0}/DOC/CFG/DEV/O{1}{2}_{3}.txt",
                pathDatabase,
                PSD_core.GUI_LanguageIdStr,
                idx.ToString("X4"), sidx.ToString("X2"));
            // Same pattern as the axis object path, under DOC/CFG/DEV.
            return path;
        }

        /// <summary>
        /// cxxx is printed in plain decimal without padding.
        /// </summary>
        public string REM_CfgFilePath(int cxxx)
        {
            // DOC\CFG\C3.txt
            return string.Format("{0}/DOC/CFG/C{1}{2}.txt", pathDatabase, PSD_core.GUI_LanguageIdStr, cxxx.ToString());
        }

        public string REM_CfgCatFilePath(string catid)
        {
            // DOC\CFG\CAT\CAT1000_GENERALDEVICEPARAMETERS.txt
            return string.Format("{0}/DOC/CFG/CAT/CAT{1}{2}.txt", pathDatabase, PSD_core.GUI_LanguageIdStr, catid);
        }

        /// <summary>
        /// C:\_work_db\DOC\PIC\ACT_IP.PNG
        /// </summary>
        /// <param name="name_png"></param>
        /// <returns></returns>
        public string REM_PicFilePath(string name_png)
        {
            // DOC\PIC\ACT_IP.PNG
            return string.Format("{0}/DOC/PIC/{1}.png", pathDatabase, name_png);
        }

        /// <summary>
        /// The subfolder comes before the hex id, and no language id is used; 0x0FA5 with "OEM"
        /// gives DOC/ERR/OEM/ERR0x0FA5.rtf.
        /// </summary>
        public string REM_ErrDescDevFilePath(int canOpenID, string subfolder)
        {
            //C:\_work_db.DOC\ERR\DPE\ERR0X1001.rtf
            //C:\_work_db.DOC\ERR\OEM\ERR0X0FA5.rtf
            return string.Format("{0}/DOC/ERR/{2}/ERR0x{1}.rtf", pathDatabase, canOpenID.ToString("X4"), subfolder);
        }

        public string PATH_OBJ_RTF_HelpFile(int idx, int sidx)
        {
            // No language id here; 0x3002 and 0x10 give DOC/PAR/DEV/P0x3002.0x10.rtf.
            return string.Format("{0}/DOC/PAR/DEV/P0x{1}.0x{2}.rtf", pathDatabase, idx.ToString("X4"), sidx.ToString("X2"));
        }

        public string REM_WIZ_AddComment(string comment_filepath, bool isDeveloperMode)
        {
            // Unlike REM_ReturnFileContent, read errors propagate to the caller. Developer mode
            // appends the path on a new line.
            string sHelp = File.ReadAllText(comment_filepath);
            if (isDeveloperMode)
            {
                sHelp = sHelp + string.Format("{0}path: {1}", Environment.NewLine, comment_filepath);
            }
            return sHelp;
        }

        public bool RTF_StartHelpFile(int idx, int sidx)
        {
            string fn = PATH_OBJ_RTF_HelpFile(idx, sidx);

            if (File.Exists(fn) == false) return false;
            // On Unix the path goes to xdg-open in quotes, so spaces stay in one argument;
            // elsewhere the path itself is passed to Process.Start. True means the file existed
            // and the start call returned.
            if (Environment.OSVersion.Platform == PlatformID.Unix) System.Diagnostics.Process.Start("xdg-open", "\"" + fn + "\""); else System.Diagnostics.Process.Start(fn);
            return true;
        }
    }
}
