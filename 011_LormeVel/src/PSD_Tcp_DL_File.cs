/*
 * Copies a local file into the drive's file system over TCP and confirms the transfer by comparing
 * a local CRC32 with the CRC the drive reports. The steps run in a fixed order: an optional delete
 * of the target, a close of any open file, block size and target path written to object 8286,
 * open-for-write, and a poll until the drive is ready. Then the file is sent in Blocksize chunks,
 * followed by a close command, a wait for the file system and the CRC read. DO_DL_File and
 * DO_DL_File_Treaded retry a full connect-download-disconnect cycle, while DO_Download_woC runs
 * the same steps without connecting or disconnecting.
 */
using DorveRel;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace LormeVel
{
    public class PSD_Tcp_DL_File
    {
        private string srcPath;
        private string trgPath;
        private PSD_Tcp_Core theTcpCore;
        /// <summary>
        /// Object index used for the block size (subindex 4), the target path (subindex 3) and the
        /// close command (subindex 2).
        /// </summary>
        private int FSobjIndex = 8286;
        public delegate void _delShowProgress();
        public string OkText;
        public string LogText;
        private string ErrorText1;
        private string ErrorText2;
        /// <summary>
        /// Holds the start tick while a download runs and the elapsed milliseconds afterwards;
        /// DL_Speed passes it with SizeOfFile to GUI_CalcSpeed.
        /// </summary>
        public int StopTime;
        public int Blocksize;

        public uint SizeOfFile;
        /// <summary>
        /// The constructor gives these two values that differ, so CRC_isOK stays false until a
        /// download has compared real CRCs.
        /// </summary>
        public uint mycrc;
        public uint fwcrc;
        private byte[] bytes2DL;

        /// <summary>
        /// Result of the last attempt; it is set true only when the CRCs match.
        /// </summary>
        private bool dl_res;

        private bool delTargetBefore;

        public PSD_Tcp_DL_File(string sourcepath, string targetPath, PSD_Tcp_Core thetcpCore)
        {
            srcPath = sourcepath;
            trgPath = targetPath;
            theTcpCore = thetcpCore;
            ErrorText1 = "";
            ErrorText2 = "";
            Blocksize = PSD_core.TCP_DL_BlockSize;
            mycrc = 0;
            fwcrc = 1;

            delTargetBefore = false;

            RESET_DownLoad_inProgress();
        }

        private void RESET_DownLoad_inProgress()
        {
            // This shared flag is set just before sending starts and cleared on construction and
            // by each error path below.
            PSD_core.WT.STATUS_FILE_DL_InProgress = false;
        }

        private void SET_DownLoad_inProgress()
        {
            PSD_core.WT.STATUS_FILE_DL_InProgress = true;
        }

        public string DL_Speed()            { return PSD_core.GUI_CalcSpeed("DL", SizeOfFile, StopTime); }
        /// <summary>
        /// No member clears this flag, so every later attempt on this instance deletes the target
        /// first.
        /// </summary>
        public void Set_DeleteTargetBefore(){ delTargetBefore = true; }

        public bool CRC_isOK
        {
            get { return (mycrc == fwcrc); }
        }

        private void ResetDownploadInProgress(string errortext1, string errortext2)
        {
            ErrorText1 = errortext1;
            ErrorText2 = errortext2;
            RESET_DownLoad_inProgress();
        }

        private void ResetDownloadInProgressWrObj(string errortext1)
        {
            ErrorText1 = errortext1;
            ErrorText2 = theTcpCore.Settings.LastWrObj.ErrorMessage;
            RESET_DownLoad_inProgress();
        }

        private void ResetDownloadInProgressRdObj(string errortext1)
        {
            ErrorText1 = errortext1;
            ErrorText2 = theTcpCore.Settings.LastRdObj.ErrorMessage;
            RESET_DownLoad_inProgress();
        }

        public bool DO_DL_File_Treaded(int cnttries)
        {
            // Each try is a full download cycle, and the loop stops at the first success. A
            // cnttries of 0 or less makes no attempt and returns false.
            for (int i = 1; i <= cnttries; i++)
            {
                if (DO_ThreadFileDownload())
                    return true;
            }

            return false;
        }

        public bool DO_DL_File(int cnttries)
        {
            for (int i = 1; i <= cnttries; i++)
            {
                if (DO__FileDownload())
                    return true;
            }

            return false;
        }

        public bool DO_ThreadFileDownload()
        {
            // dl_res is reset first, so a missing source or an early failure reports false.
            dl_res = false;

            if (!File.Exists(srcPath))
            {
                ErrorText1 = "Source didn't exists: " + srcPath;
                return dl_res;
            }

            // The download runs through the core's worker-thread helper, and the value returned
            // below is dl_res as it stands when that call returns.
            theTcpCore.DO__WorkerThread(() =>
            {
                DO_Download2();
            });

            return dl_res;
        }

        public bool DO__FileDownload()
        {
            dl_res = false;

            if (!File.Exists(srcPath))
            {
                ErrorText1 = "Source didn't exists: " + srcPath;
                return dl_res;
            }

            DO_Download2();
            return dl_res;
        }

        private void DO_Download2()
        {
            // Disconnect and GUI reset follow every attempt, whether it succeeded, failed or
            // returned early.
            DO_Download();

            theTcpCore.TCP.SRV_DisConnect();
            theTcpCore.GUI_WT_ResetStatus();
        }

        private void DO_Download()
        {
            LogText = "";

            //Connect to Device
            if (!theTcpCore.TCP.SRV_Connect2("TCP File download"))
            {
                // A failed connect returns before StopTime is taken and before the progress flag
                // is set.
                ErrorText1 = "Couldn't connect to " + theTcpCore.TCP.SRV_EndPoint.ToString();
                return;
            }

            StopTime = Environment.TickCount;

            SET_DownLoad_inProgress();

            if (delTargetBefore)
                TCP_DoFileDelete(trgPath);

            // Any file still open on the drive is closed before a new one is opened for writing.
            theTcpCore.TCP_DoCloseFileIfOpen();
            bytes2DL = File.ReadAllBytes(srcPath);
            SizeOfFile = (uint)Enumerable.Count<byte>(bytes2DL);

            if (theTcpCore.TCP_DoWrObj2(FSobjIndex, 4, Blocksize.ToString(), "Set Blocksize") == false)
            {
                ResetDownloadInProgressWrObj("Set Blocksize");
                return;
            }

            if (theTcpCore.TCP_DoWrObj2(FSobjIndex, 3, trgPath, "Set download target path") == false)
            {
                ResetDownloadInProgressWrObj("Set download target path");
                return;
            }

            if (theTcpCore.TCP_DoFileSystemCommand(eFScommands.OpenFileForWrite, trgPath) == false)
            {
                ResetDownloadInProgressWrObj("FS Open file for write");
                return;
            }

            // The CRC is computed over the same bytes that are then sent.
            mycrc = PSD_Crc32.Compute(bytes2DL);

            // With maxtries 50, this allows up to 51 status reads before giving up.
            if (TCP_WaitForReadyToDownload(50) == false)
            {
                ResetDownloadInProgressWrObj("ERROR: Wait for ready download");
                return;
            }

            //Start Sending File
            uint cnt = 0;                                           //Byteznähler gesamtes File

            // Example: 10000 bytes with Blocksize 4096 go out as 4096, 4096 and 1808. An empty
            // file skips the loop and goes straight to the close command, and progress is reported
            // with the offset from before each block.
            while (cnt < SizeOfFile)
            {
                PSD_Tcp_Do_SendFrameCmd tmpFrame;
                int cntblock = (int)(SizeOfFile - cnt);             //Byteanzahl aktueller Block
                if (cntblock >= Blocksize)
                    cntblock = Blocksize;

                tmpFrame = theTcpCore.TCP_DoSendFrame(bytes2DL, cnt, cntblock);
                theTcpCore.GUI_WT_Status("DL: " + trgPath, cnt, SizeOfFile);

                if (tmpFrame.AnswerIsValid == false)
                {
                    ResetDownloadInProgressWrObj("ERROR: Wait for ready download");
                    return;
                }

                cnt += (uint)cntblock;
            }//while

            //Send "Close file"
            if (theTcpCore.TCP_DoWrObj2(FSobjIndex, 2, "3", "Close file for Download") == false)
            { 
                ResetDownloadInProgressWrObj("Close file for Download"); 
                return;
            }

            // The result of this wait is ignored; only the CRC comparison below decides success.
            if (theTcpCore.TCP_DoWaitFor_FSREADY2(500, 100, "waiting end of file CRC calculation") == false)
            { }

            // If the drive does not report success, fwcrc stays unequal to mycrc and the
            // comparison fails.
            fwcrc = ~mycrc;
            if (theTcpCore.TCP_WaitForSuccess(2))
                fwcrc = theTcpCore.TCP_DoRdFileCRC();

            // Turns the start tick into elapsed milliseconds.
            StopTime = Environment.TickCount - StopTime;

            if (CRC_isOK)
            {
                OkText = string.Format("CRC OK: {0}  {1} bytes {2} ms", mycrc.ToString("X8"), SizeOfFile, StopTime);
                dl_res = true;
                LogText = string.Format(" # DL file {0} -> {1} {2}", srcPath, trgPath, OkText);
            }
            else
            {
                ErrorText1 = string.Format("CRC ERR: {0} DL {1}  {2}bytes {3}ms", mycrc.ToString("X8"), srcPath, SizeOfFile, StopTime);
                LogText = string.Format(" # ERR DL file {0} -> {1} {2}", srcPath, trgPath, ErrorText1);
            }

            Debug.WriteLine(LogText);
        }

        public bool DO_Download_woC()
        {
            // Runs the same steps as DO_Download but without a connection step or source existence
            // check, returns the result directly and does not write LogText.
            dl_res = false;
            StopTime = Environment.TickCount;

            SET_DownLoad_inProgress();

            if (delTargetBefore)
            {
                // A failed delete does not stop the download.
                if (!TCP_DoFileDelete(trgPath))
                {
                }
            }

            theTcpCore.TCP_DoCloseFileIfOpen();
            bytes2DL = File.ReadAllBytes(srcPath);
            SizeOfFile = (uint)Enumerable.Count<byte>(bytes2DL);

            if (theTcpCore.TCP_DoWrObj2(FSobjIndex, 4, Blocksize.ToString(), "Set Blocksize") == false)
            {
                ResetDownloadInProgressWrObj("Set Blocksize");
                return false;
            }

            if (theTcpCore.TCP_DoWrObj2(FSobjIndex, 3, trgPath, "Set download target path") == false)
            {
                ResetDownloadInProgressWrObj("Set download target path");
                return false;
            }

            if (theTcpCore.TCP_DoFileSystemCommand(eFScommands.OpenFileForWrite, trgPath) == false)
            {
                ResetDownloadInProgressWrObj("FS Open file for write");
                return false;
            }

            mycrc = PSD_Crc32.Compute(bytes2DL);

            if (TCP_WaitForReadyToDownload(50) == false)
            {
                ResetDownloadInProgressWrObj("ERROR: Wait for ready download");
                return false;
            }

            //Start Sending File
            uint cnt = 0;                                           //Byteznähler gesamtes File

            while (cnt < SizeOfFile)
            {
                PSD_Tcp_Do_SendFrameCmd tmpFrame;
                int cntblock = (int)(SizeOfFile - cnt);             //Byteanzahl aktueller Block

                if (cntblock >= Blocksize)
                    cntblock = Blocksize;

                tmpFrame = theTcpCore.TCP_DoSendFrame(bytes2DL, cnt, cntblock);
                theTcpCore.GUI_WT_Status("DL: " + trgPath, cnt, SizeOfFile);

                if (tmpFrame.AnswerIsValid == false)
                {
                    ResetDownloadInProgressWrObj("ERROR: Wait for ready download");
                    return false;
                }

                cnt += (uint)cntblock;
            }//while

            //Send "Close file"
            if (theTcpCore.TCP_DoWrObj2(FSobjIndex, 2, "3", "Close file for Download") == false)
            {
                ResetDownloadInProgressWrObj("Close file for Download");
                return false;
            }

            if (theTcpCore.TCP_DoWaitFor_FSREADY2(500, 100, "waiting end of file CRC calculation") == false)
            { }

            // Same CRC fallback as in DO_Download: without a success answer, the comparison fails.
            fwcrc = ~mycrc;
            if (theTcpCore.TCP_WaitForSuccess(2))
                fwcrc = theTcpCore.TCP_DoRdFileCRC();

            StopTime = Environment.TickCount - StopTime;

            if (CRC_isOK)
            {
                OkText = string.Format("CRC OK: {0}  {1} bytes {2} ms", mycrc.ToString("X8"), SizeOfFile, StopTime);
                dl_res = true;
                Debug.WriteLine(" # DL file {0} -> {1} {2}", srcPath, trgPath, OkText);
            }
            else
            {
                ErrorText1 = string.Format("CRC ERR: {0} DL {1}  {2}bytes {3}ms", 
                    mycrc.ToString("X8"), srcPath, SizeOfFile, StopTime);
                Debug.WriteLine(" # ERR DL file {0} -> {1} {2}", srcPath, trgPath, ErrorText1);
            }

            return dl_res;
        }

        private bool TCP_WaitForReadyToDownload(int maxtries)
        {
            // The limit is checked before each read, so maxtries 50 allows 51 reads. The method
            // returns true when the drive reports it is ready or reports error number 9, and false
            // once the limit is passed.
            int cnt = 0;

            theTcpCore.Settings.LastUDS = new PSD_Tcp_ULDL_Status();

            do
            {
                if (cnt > maxtries)
                    return false;

                theTcpCore.Settings.LastUDS = theTcpCore.TCP_DoRdFileStatus();

                if (theTcpCore.Settings.LastUDS.Error && theTcpCore.Settings.LastUDS.ErrorNo == 9)
                    return true;

                cnt++;
            }
            while (!theTcpCore.Settings.LastUDS.FS_ReadyForDownload);

            return true;
        }

        private bool TCP_DoFileDelete(string filetodelete)
        {
            // Writes the path to subindex 3, the slot that also holds the download target, then
            // issues the delete command; returns false if either step fails.
            if (!theTcpCore.TCP_DoWrObj(8286, 3, filetodelete).AnswerIsValid)
                return false;

            return theTcpCore.TCP_DoFileSystemCommand(eFScommands.Deletefile, filetodelete);
        }

        public string GUI_GetErrorText1
        {
            get { return ErrorText1;}
        }

        public string GUI_GetErrorText2
        {
            get { return ErrorText2; }
        }
    }
}
