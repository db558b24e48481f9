/*
 * Copies a file from a remote device to a local path over TCP. It connects, sets the source path,
 * opens the file and reads its size, then reads content blocks in a loop into one buffer until
 * that size is reached. It then writes the buffer to disk and compares a device-side CRC with one
 * computed locally. A shared in-progress flag on PSD_core.WT is set once the transfer starts, and
 * cleared on failures and after each public entry point returns. Results are exposed as a boolean
 * plus two error texts for the GUI.
 */
using System;
using System.Data;
using System.Net.Sockets;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Collections.Concurrent;
using System.IO;
using LormeVel;
using DorveRel;
using System.Windows.Forms;

namespace LormeVel
{
	public class PSD_Tcp_UL_File
	{
		/// <summary>
		/// Object index passed to every file-system object read and write in this class.
		/// </summary>
		private int FSindex = 8286;

		string srcPath;
		string trgPath;
		PSD_Tcp_Core theTcpCore;
		string ErrorText1;
		string ErrorText2;
		public int StopTime;
		public int Blocksize;
		public UInt32 SizeOfFile;
		public UInt32 mycrc;
		public UInt32 fwcrc;
		private Boolean ul_res;

		public PSD_Tcp_UL_File(string sourcepath, string targetPath, PSD_Tcp_Core thetcpCore)
		{
			srcPath = sourcepath;
			trgPath = targetPath;
			theTcpCore = thetcpCore;
			ErrorText1 = "";
			ErrorText2 = "";
			Blocksize = Blocksize = PSD_core.TCP_UL_BlockSize;
			mycrc = 0;
			// The two CRCs start unequal, so CRC_isOK stays false until a complete upload has
			// computed both.
			fwcrc = 1;
			RESET_UpLoad_inProgress();
		}

		private void RESET_UpLoad_inProgress()
		{
			PSD_core.WT.STATUS_FILE_UL_InProgress = false;
		}
		private void SET_UpLoad_inProgress()
		{
			PSD_core.WT.STATUS_FILE_UL_InProgress = true;
		}

		public string UL_Speed()
		{
			// StopTime holds elapsed milliseconds only after a finished upload; after an early
			// failure it still holds the raw start tick count.
			string res = PSD_core.GUI_CalcSpeed("UL", (uint)SizeOfFile, StopTime);
			return res;
		}

		public Boolean CRC_isOK
		{
			get { return (fwcrc == mycrc) ? true : false; }
		}

		private void ResetUploadInProgress(string errortext1, string errortext2)
		{
			ErrorText1 = errortext1;
			ErrorText2 = errortext2;
			RESET_UpLoad_inProgress();
		}

		private void ResetUploadInProgressWrObj(string errortext1)
		{
			ErrorText1 = errortext1;
			// The secondary text comes from the core's most recent write-object result.
			ErrorText2 = theTcpCore.Settings.LastWrObj.ErrorMessage;
			RESET_UpLoad_inProgress();
		}

		private void ResetUploadInProgressRdObj(string errortext1)
		{
			ErrorText1 = errortext1;
			ErrorText2 = theTcpCore.Settings.LastRdObj.ErrorMessage;
			RESET_UpLoad_inProgress();
		}

		public Boolean DO_ThreadFileUpload()
		{
			// The in-progress flag is cleared after the worker-thread call returns, whatever
			// DO_Upload did.
			theTcpCore.DO__WorkerThread(delegate() { DO_Upload(); });
			RESET_UpLoad_inProgress();
			return ul_res;
		}

		public Boolean DO__FileUpload()
		{
			DO_Upload();
			PSD_core.WT.STATUS_FILE_UL_InProgress = false;
			return ul_res;
		}

		/// <summary>
		/// TCP file upload
		/// </summary>
		private void DO_Upload()
		{
			string FileName = string.Format("TCP file upload {0}", Path.GetFileName(trgPath));

			// Every early return below leaves the result false.
			ul_res = false;
			if (!theTcpCore.TCP.SRV_Connect2(FileName))
			{
				// Returns before the in-progress flag is set, so no reset is needed here.
				ErrorText1 = string.Format("Couldn't connect to " + theTcpCore.TCP.SRV_EndPoint.ToString());
				return;
			}

			// *****************************
			//     FILE UPLOAD
			// *****************************
			StopTime = Environment.TickCount;
			SET_UpLoad_inProgress();

			// Closes any file still open on the device before the source path is set and the file
			// opened.
			theTcpCore.TCP_DoCloseFileIfOpen();

			if (!theTcpCore.TCP_DoWrObj2(FSindex, (int)eFscmds_pars.SourceFilename,
						srcPath, "Set upload source path"))
			{
				ResetUploadInProgressWrObj("Set upload source path");
				theTcpCore.TCP.SRV_DisConnect();
				return;
			}

			if (!theTcpCore.TCP_DoFileSystemCommand(eFScommands.OpenFileForRead, srcPath))
			{
				ResetUploadInProgressWrObj("FS Open file for read");
				theTcpCore.TCP.SRV_DisConnect();
				return;
			}

			if (!theTcpCore.TCP_DoFileSystemCommand(eFScommands.GetFileSize, srcPath))
			{
				ResetUploadInProgressWrObj("FS Get FileSize");
				theTcpCore.TCP.SRV_DisConnect();
				return;
			}

			PSD_Tcp_Do_RdObjCmd thert = theTcpCore.TCP_DoRdObj(FSindex, (int)eFscmds_pars.FileSize);
			if (!thert.AnswerIsValid)
			{
				ResetUploadInProgressRdObj("Rd file size");
				theTcpCore.TCP.SRV_DisConnect();
				return;
			}
			SizeOfFile = theTcpCore.GetValue(thert, 0);
			// A zero size is treated as an error, since the buffer and the loop's end condition
			// depend on it.
			if (SizeOfFile == 0)
			{
				ResetUploadInProgressRdObj("Size of file = 0");
				theTcpCore.TCP.SRV_DisConnect();
				return;
			}
			// The whole file is held in memory before anything is written locally.
			byte[] context = new byte[SizeOfFile];
			UInt32 offset = 0;

			if (!theTcpCore.TCP_DoWrObj2(FSindex, (int)eFscmds_pars.Blocksize,
						Blocksize.ToString(), "Set blocksize"))
			{
				ResetUploadInProgressWrObj("Set Blocksize " + Blocksize.ToString());
				theTcpCore.TCP.SRV_DisConnect();
				return;
			}

			while (true)
			{
				thert = theTcpCore.TCP_DoRdObj(FSindex, (int)eFscmds_pars.FileContent);

				if (!thert.AnswerIsValid)
				{
					ResetUploadInProgressRdObj("Rd file content " + offset.ToString());
					theTcpCore.TCP.SRV_DisConnect();
					return;
				}

				try
				{
					// If a block would run past the buffer, BlockCopy throws and the catch below
					// ends the upload; for example, size 1000, offset 900 and a 200-byte answer.
					System.Buffer.BlockCopy(thert.AnswerBin, 0, context, (int)offset, thert.AnswerBinLen);
				}
				catch (Exception e)
				{
					ResetUploadInProgressRdObj(e.Message + " " + offset.ToString());
					theTcpCore.TCP.SRV_DisConnect();
					return;
				}

				theTcpCore.GUI_WT_Status(FileName, offset, SizeOfFile);
				// Example: size 2500 with blocksize 1024 gives offsets 0, 1024 and 2048; after the
				// third read, offset 2500 reaches the size and the loop finishes.
				offset += (uint)thert.AnswerBinLen;
				if (offset >= SizeOfFile)
				{
					theTcpCore.GUI_WT_ResetStatus();
					theTcpCore.Settings.SetActionText("Close file after upload");
					// A failed close records its error but does not stop the upload, so the file
					// is still written and the result can still be true.
					if (!theTcpCore.TCP_DoFileSystemCommand(eFScommands.CloseFile, srcPath))
					{
						ResetUploadInProgressWrObj("Close file after upload");
					}
					try
                    {
						File.WriteAllBytes(trgPath, context);
					} catch (Exception e)
                    {
						Debug.WriteLine(string.Format(" # ERR PSD File upload: {0} -> {1} <{2}>", srcPath, trgPath, e.Message));
						ResetUploadInProgress(e.Message, "");
						theTcpCore.TCP.SRV_DisConnect();
						return;
					}

					// Compare crc
					fwcrc = theTcpCore.TCP_DoRdFileCRC();
					mycrc = PSD_Crc32.Compute(context);
					// The elapsed time includes the local file write.
					StopTime = Environment.TickCount - StopTime;

					if (CRC_isOK)
					{
						ErrorText1 = "UL CRC OK: " + mycrc.ToString("X");
						ul_res = true;
					}
					else
					{
						ErrorText1 = string.Format("UL CRC ERR:  PSD {0} TOOL {1}", fwcrc.ToString("X"), mycrc.ToString("X"));
						ul_res = false;
					}
                    // The timing and byte count are appended to the message in both the match and
                    // the mismatch case.
                    ErrorText1 = string.Format("{0} time: {1} ms  {2} byte", ErrorText1, StopTime, SizeOfFile);
					Debug.WriteLine(string.Format(" # PSD File upload: {0} -> {1} <{2}>", srcPath, trgPath, ErrorText1));
					theTcpCore.TCP.SRV_DisConnect();
					return;
				}
			}
		}

		public string GUI_GetErrorText1 => ErrorText1;
		public string GUI_GetErrorText2 => ErrorText2;

	} // class
}
