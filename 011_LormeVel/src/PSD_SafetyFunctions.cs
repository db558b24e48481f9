/*
 * Drives the safety unit of a PSD servo device over the TCP object channel. It uploads and
 * downloads safety parameter sets in three protocol versions, sends SuC firmware in 200-byte
 * blocks, and changes user name and password pairs. Most exchanges write a frame to object 9500
 * and then poll the same object until an acknowledge byte, an error code or a poll limit ends the
 * wait. The latest read and write commands are kept in shared fields, so decoders and error
 * loggers always see the most recent reply. Parameter downloads expect PreDownloadParameter to run
 * first, because it creates the login dialog whose fields the later steps read and reuse.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Diagnostics;
using DorveRel;
using System.IO.Ports;
using System.Timers;
using System.Runtime.InteropServices;
using System.Drawing.Printing;
using System.Drawing;
using System.Threading;
using System.Text;

namespace LormeVel
{
    /// <summary>
    /// Holds one session's state: the safety model in safUL, the latest gateway commands, the
    /// firmware image with its transfer position, and the log window that every step writes to.
    /// </summary>
    public class PSD_SafetyFunctions
    {
        /// <summary>
        /// Safety model built from theCore. It creates every outgoing frame, decodes uploads and
        /// holds the device data that is later copied back into theCore.
        /// </summary>
        PSD_Safety safUL;
        PSD_CFG_Core theCore;
        /// <summary>
        /// Most recent read of the gateway object. GTW_WaitAckResponse, UL_Block_xxx, the V1
        /// decoders and GUI_ShowRdErrorInfo all read its ReceiveData, so any new read replaces what
        /// they see.
        /// </summary>
        PSD_Tcp_Do_RdObjCmd theRdGateway;
        /// <summary>
        /// Most recent write to the gateway object. GUI_ShowWrErrorInfo takes its error message,
        /// request string and reply bytes from here.
        /// </summary>
        PSD_Tcp_Do_WrObjCmd theWrGateway;
        string FwFilePath;
        PSDgui_LvDlg theDlg;
        /// <summary>
        /// Whole firmware image read into memory; each block is sliced out of it at FwFileOffset.
        /// </summary>
        byte[] FwFile;
        /// <summary>
        /// CRC32 of the image, byte order reversed so that BitConverter.ToString prints it most
        /// significant byte first.
        /// </summary>
        byte[] FwFileCRC32;
        string FwFileCRC32s;
        int FwFileSize;
        /// <summary>
        /// Bytes already acknowledged by the SuC. It advances by a block's size only after that
        /// block's ack has arrived.
        /// </summary>
        int FwFileOffset;
        bool FwDownloadFinished;
        /// <summary>
        /// Set by GTW_WaitAckResponse when the safety answers 0x7C or 0x7E, meaning more data
        /// follows. UL_Block_xxx keeps sending continue requests while it is true. Every ack wait
        /// clears it first.
        /// </summary>
        bool rdRepeat ;
        /// <summary>
        /// Data length taken from the latest ack. UL_Block_xxx overwrites it with AnswerBinLen - 1
        /// before copying.
        /// </summary>
        int rdLenData;
        /// <summary>
        /// Block count shown in the log only, FwFileSize / 200 + 1; the transfer loop stops on
        /// FwFileOffset instead.
        /// </summary>
        int FwFileBlocks;
        public frmLog Log;
        byte[] lastSendFrame;
        /// <summary>
        /// Login and CRC taken from the firmware login dialog and packed into the verification
        /// frame.
        /// </summary>
        string fw_username;
        string fw_password;
        uint fw_crc32;
        //Firmware Download
        string saf_errtext;
        /// <summary>
        /// Set by the SuC readiness and info reads. PreDownloadParameter passes it to batch mode as
        /// ErrText2.
        /// </summary>
        string saf_errtext2;
        string saf_errtext3;

        public PSD_Safety SafUL 
        { get { return safUL; } }

        PSD_Tcp_Core theTcpCore;
		public PSD_Tcp_Core TheTcpCore 
        { get { return theTcpCore; } }
        PSD_SM_BatchMode theBatchMode;
        /// <summary>
        /// Label of the step being acknowledged. Error paths may append the reply text to it, and
        /// DL_ErrorBreak() reports it to batch mode.
        /// </summary>
        string lastAckLogText;
        /// <summary>
        /// Poll limit for most ack waits, from INI key SAF/MaxTries with default 200. Each poll
        /// sleeps 10 ms first, so 200 tries wait at least 2 s.
        /// </summary>
        int maxTries;
        /// <summary>
        /// Capacity in bytes for the collected validation report, from SAF/AsciiBufferSize with
        /// default 20000. A report that would overflow it ends the read.
        /// </summary>
        int asciiBufferSize;

        /// <summary>
        /// Override flags from the SAF section of the INI file. In the DO_Vx properties they are
        /// checked before any version detection.
        /// </summary>
        bool forceV1Download;
        bool forceV1Upload;
        bool forceV2Download;
        bool forceV2Upload;
        bool forceV3Download;
        bool forceV3Upload;
        /// <summary>
        /// When set, the raw parameter block of a download or upload is also written to a CSV file.
        /// </summary>
        public bool csvexportDL;
        public bool csvexportUL;

        public string ActionText;
        /// <summary>
        /// Last safety error text built by GUI_ShowWrErrorInfo or by the firmware download.
        /// DO_ChangeUserNamepassword shows it in its error box.
        /// </summary>
        public string SafLastErrText
        { get { return saf_errtext; } }

        public PSD_Tcp_Do_RdObjCmd TheRdGateway
        { get { return theRdGateway; } }
        public PSD_Tcp_Do_WrObjCmd TheWrGateway
        { get { return theWrGateway; } }
        public PSDgui_LvDlg TheDlg
        { get { return theDlg; } }

        string ReverseStr(string s)
        {
            char[] charArray = s.ToCharArray();
            Array.Reverse(charArray);
            return new string(charArray);
        }

        /// <summary>
        /// Takes the configuration core from the TCP core's settings and builds a fresh safety
        /// model from it. It opens a log window titled actionText and reads every SAF INI option
        /// once, so later INI changes take effect only in a new instance.
        /// </summary>
        public PSD_SafetyFunctions(PSD_Tcp_Core thetcpcore, string actionText)
        {
            theTcpCore = thetcpcore;
            theCore = thetcpcore.Settings.theCfgCore;
            safUL = new PSD_Safety(theCore);
            Log = new frmLog(actionText, theTcpCore.Settings.PATH_PSD_ToolData, "SAF_DOWNLOAD");
            ActionText = actionText;
           
            forceV1Upload = theTcpCore.Settings.PSD_ServoManager.INI_RdBool("SAF", "ForceV1Upload", false);
            forceV2Upload = theTcpCore.Settings.PSD_ServoManager.INI_RdBool("SAF", "ForceV2Upload", false);
            forceV3Upload = theTcpCore.Settings.PSD_ServoManager.INI_RdBool("SAF", "ForceV3Upload", false);
            forceV1Download = theTcpCore.Settings.PSD_ServoManager.INI_RdBool("SAF", "ForceV1Download", false);
            forceV2Download = theTcpCore.Settings.PSD_ServoManager.INI_RdBool("SAF", "ForceV2Download", false);
            forceV3Download = theTcpCore.Settings.PSD_ServoManager.INI_RdBool("SAF", "ForceV3Download", false);
            // Defaults apply when a key is missing: 200 polls and a 20000-byte report buffer.
            maxTries = theTcpCore.Settings.PSD_ServoManager.INI_RdInt("SAF", "MaxTries", 200);
            asciiBufferSize = theTcpCore.Settings.PSD_ServoManager.INI_RdInt("SAF", "AsciiBufferSize", 20000);
            csvexportDL = theTcpCore.Settings.PSD_ServoManager.INI_RdBool("SAF", "DownloadCsvExport", false);
            csvexportUL = theTcpCore.Settings.PSD_ServoManager.INI_RdBool("SAF", "UploadCsvExport", false);

            // Batch mode comes from the global core and may be null, which BatchMode_ACTIVE treats
            // as inactive.
            theBatchMode = PSD_core.PSD_BatchMode;
            saf_errtext2 = "";
            saf_errtext3 = "";


        }

        /// <summary>
        /// False when no batch object exists or when reading IsActive throws, so a failing batch
        /// object falls back to interactive behaviour.
        /// </summary>
        public bool BatchMode_ACTIVE
        {
            get
            {
                if (theBatchMode == null) return false;
                try
                {
                    return theBatchMode.IsActive;
                }
                catch {}
                return false;
            }
        }

        public bool BatchMode_INACTIVE
        {
            get { return !BatchMode_ACTIVE; }
        }

        /// <summary>
        /// Checked in order: a forced V3 or V2 upload wins, then a forced V1, then wizard data type
        /// 1, then SuC firmware below 512. For example, firmware 300 with no flags and data type 0
        /// gives true.
        /// </summary>
        public bool DO_V1_Upload
        {
            get {
                if (forceV3Upload) return false;
                if (forceV2Upload) return false;
                if (forceV1Upload) return true;
                if (safUL.wizDevice.DataTypeVersion == 1) return true;
                if (safUL.ulDevice.SucFirmwareVersion < 512) return true;
                return false;
            }
        }
        /// <summary>
        /// True for a forced V2 unless V3 is forced, for wizard data type 2, or for firmware 512 to
        /// 832 inclusive. The properties are not exclusive: data type 3 with firmware 600 makes
        /// both this and DO_V3_Upload true, so the caller's test order decides.
        /// </summary>
        public bool DO_V2_Upload
        {
            get {
                if (forceV3Upload) return false;
                if (forceV2Upload) return true;
                if (safUL.wizDevice.DataTypeVersion == 2) return true;
                if ((safUL.ulDevice.SucFirmwareVersion >= 512) && (safUL.ulDevice.SucFirmwareVersion <= 832)) return true;
                return false;
            }
        }

        /// <summary>
        /// Only a forced V3 or wizard data type 3 selects V3. The firmware version plays no part
        /// here.
        /// </summary>
        public bool DO_V3_Upload
        {
            get
            {
                if (forceV3Upload) return true;
                if (safUL.wizDevice.DataTypeVersion == 3) return true;
                return false;
            }
        }


        /// <summary>
        /// Unlike the upload check, no other force flag blocks this one: a forced V1 or firmware
        /// below 512 is enough.
        /// </summary>
        public bool DO_V1_Download
        {
            get
            {
                if (forceV1Download) return true;
                if (safUL.ulDevice.SucFirmwareVersion < 512) return true;
                return false;
            }
        }

        /// <summary>
        /// The download range for V2 ends at 816, below the 832 used for upload. Firmware 820 with
        /// data type 0 is V2 for upload but matches no download version unless a flag is set.
        /// </summary>
        public bool DO_V2_Download
        {
            get
            {
                if (forceV2Download) return true;
                if (safUL.wizDevice.DataTypeVersion == 2) return true;
                if ((safUL.ulDevice.SucFirmwareVersion >= 512) && (safUL.ulDevice.SucFirmwareVersion <= 816)) return true;
                return false;
            }
        }

        public bool DO_V3_Download
        {
            get
            {
                if (forceV3Download) return true;
                if (safUL.wizDevice.DataTypeVersion == 3) return true;
                return false;
            }
        }

        /// <summary>
        /// Sends the frame unchanged to object 9500 subindex 1, traces it as hex and returns
        /// whether the gateway judged its answer valid. The safety's own acknowledge must still be
        /// polled with GTW_WaitAckResponse.
        /// </summary>
        public bool GTW_WriteFrame2Safety(byte[] ba)
        {
            string wr = string.Format("SAF : {0} : {1}", ba.Length, BitConverter.ToString(ba));
            Debug.WriteLine(wr);
            lastSendFrame = ba;
            theWrGateway = theTcpCore.TCP_DoWrObj(9500, 1, ba, wr);
            return theWrGateway.AnswerIsValid;
        }

        /// <summary>
        /// Builds a fixed 17-byte frame: command byte 0x0a, up to 7 user name characters from index
        /// 1 and up to 7 password characters from index 9. Longer strings are cut and shorter ones
        /// leave zeros, so bytes 8 and 16 are always zero. Each char is cast to byte, which keeps
        /// only its low 8 bits.
        /// </summary>
        public bool GTW_SetNewUsernamePassword(int n, string username, string password)
        {
            byte[] ba = new byte[17];
            ba[0] = 0x0a;
            int len = username.Length;
            if (len > 7) len = 7;
            for (int i = 0; i < len; i++)
            {
                ba[1 + i] = (byte)username[i];
            }
            len = password.Length;
            if (len > 7) len = 7;
            for (int i = 0; i < len; i++)
            {
                ba[9 + i] = (byte)password[i];
            }
           
            string wr = string.Format("SAF : {0} : {1}", ba.Length, BitConverter.ToString(ba));
            Debug.WriteLine(wr);
            lastSendFrame = ba;
            theWrGateway = theTcpCore.TCP_DoWrObj(9500, 1, ba, wr);
            return theWrGateway.AnswerIsValid;
        }

        /// <summary>
        /// Puts cmd in front of the payload, so a 10-byte payload becomes an 11-byte frame with cmd
        /// at index 0. The verify steps of V2 and V3 use this with command 6.
        /// </summary>
        public bool GTW_WriteFrame2Safety(byte cmd, byte[] ba)
        {
            int len = ba.Length;
            byte[] bannode = new byte[ba.Length+1];
            bannode[0] = cmd;
            System.Buffer.BlockCopy(ba, 0, bannode, 1, len);
            string wr = string.Format("SAF : {0} : {1}", bannode.Length, BitConverter.ToString(bannode));
            Debug.WriteLine(wr);
            lastSendFrame = ba;
            theWrGateway = theTcpCore.TCP_DoWrObj(9500, 1, bannode, wr);
            return theWrGateway.AnswerIsValid;
        }

        /// <summary>
        /// Sends ba[start .. start+len-1] behind command byte 0x0b. DL_Parameters_V2 calls it with
        /// slices of 250, 250, 250 and 28 bytes, covering a 778-byte block. The trace line shows
        /// the whole source array, not the slice.
        /// </summary>
        bool GTW_WriteFrame2SafetyV2TD(byte[] ba, int start, int len)
        {
            string wr = string.Format("SAF : {0} : {1}", ba.Length, BitConverter.ToString(ba));
            Debug.WriteLine(wr);
            byte[] banout = new byte[len + 1];
            Buffer.BlockCopy(ba, start, banout, 1, len);
            banout[0] = 0x0b;

            lastSendFrame = banout;
            theWrGateway = theTcpCore.TCP_DoWrObj(9500, 1, banout , wr);
            return theWrGateway.AnswerIsValid;
        }

        /// <summary>
        /// Same slicing with command byte 0x0d. DL_Parameters_V3 sends 250, 250, 250 and 97 bytes,
        /// 847 in all.
        /// </summary>
        bool GTW_WriteFrame2SafetyV3TD(byte[] ba, int start, int len)
        {
            string wr = string.Format("SAF : {0} : {1}", ba.Length, BitConverter.ToString(ba));
            Debug.WriteLine(wr);
            byte[] banout = new byte[len + 1];
            Buffer.BlockCopy(ba, start, banout, 1, len);
            banout[0] = 0x0d;

            lastSendFrame = banout;
            theWrGateway = theTcpCore.TCP_DoWrObj(9500, 1, banout, wr);
            return theWrGateway.AnswerIsValid;
        }

        /// <summary>
        /// Firmware frames go to subindex 2 of object 9500 without a trace line. Their acks are
        /// polled on the same subindex by GTW_WaitFWAckResponse and GTW_WaitFWDoneResponse.
        /// </summary>
        bool GTW_WriteFrame2SafetyFW(byte[] ba)
        {
            lastSendFrame = ba;
            theWrGateway = theTcpCore.TCP_DoWrObj(9500, 2, ba, "");
            return theWrGateway.AnswerIsValid;
        }

        /// <summary>
        /// Polls object 9500 subindex 1 every 10 ms and tests byte 2 of the reply. It returns true
        /// on the expected ack 0x60 + cmdid, on the more-data codes 0x7C and 0x7E, or, for cmdid 8
        /// and 11, on any ack from 0x60 to 0x69. It returns false on an error byte from 0x81 to
        /// 0x8E or after too many polls, and logs the cause in both cases.
        /// </summary>
        public bool GTW_WaitAckResponse(int cmdid, string acklogtext, int maxtries)
        {
            bool done = false;
            int cnt_rd = 0;
            rdRepeat = false;
            lastAckLogText = acklogtext;
            uint u32 = 0;
            // For cmdid 5 the expected ack is 0x65; for cmdid 14 it is 0x6E.
            byte safCmdAck = (byte)(0x60 + cmdid);
            // Starts at 0xFF so that no test matches before a reply with data arrives. When a read
            // returns no data, the bytes of the previous read stay and are tested again.
            byte safCmdAck1 = 0xff;
            byte safCmdAck2 = 0;
            while (!done)
            {
                System.Threading.Thread.Sleep(10);
                theRdGateway = theTcpCore.TCP_DoRdObj(9500, 1);
                u32 = CVT_Str2UInt32(theRdGateway.TheObj.Value.ToString());
                if (theRdGateway.ReceiveData != null)
                {
                    // Byte 2 carries the ack or error code, and byte 3 the safety error number
                    // used in error reports.
                    safCmdAck1 = theRdGateway.ReceiveData[2];
                    safCmdAck2 = theRdGateway.ReceiveData[3];
                }
                else {
                    //nix
                }
                if (safCmdAck1 == safCmdAck)
                {
                    LogAdd(lastAckLogText + " -> OK !");
                    //nothing todo
                    rdLenData = theRdGateway.ReceiveData[1];
                    done = true;
                    return true;
                }
                // The bounds are exclusive: 0x81 to 0x8E count as errors, while 0x80 and 0x8F do
                // not.
                if ((safCmdAck1 > 0x80) && (safCmdAck1 < 0x8f))
                {
                    //fehlerhafter Zugriff auf PSD mit Fehlerinfo von Safety
                    if (theRdGateway.ReceiveData.Length >= 8)
                    {
                        // With at least 8 bytes the reply also names the rejected parameter,
                        // big-endian in bytes 4 and 5; for example, 0x01 and 0x2C give 300.
                        int parameterID = theRdGateway.ReceiveData[4] * 256 + theRdGateway.ReceiveData[5];
                        lastAckLogText = string.Format("{0} <{1}>", lastAckLogText, theRdGateway.TheObj.Value.ToString());
                        GUI_ShowWrErrorInfo(lastAckLogText, safCmdAck2, parameterID);
                    }
                    else
                    {
                        GUI_ShowWrErrorInfo(lastAckLogText, safCmdAck2);
                    }
                    done = true;
                    return false;//Cancel 
                }

                // For validation (8) and command 11, any ack in this range is accepted, so an ack
                // carrying another command id also passes.
                if ((safCmdAck1 >= 0x60) && (safCmdAck1 <= 0x69))
                {
                    if ((cmdid == 8) || (cmdid == 11))
                    {
                        //done HACKED // in deutsch = "pfuschen , fuschen" bedeutet stümperhafte Arbeit
                        lastAckLogText += " -> OK ! HACK expect 0x68 !";
                        LogAdd(lastAckLogText);
                        done = true;
                        return true;
                    }
                }
                // More data is pending. rdRepeat tells UL_Block_xxx to send a continue request,
                // and the stored length counts one byte more than a normal ack does.
                if ((safCmdAck1 == 0x7c) || (safCmdAck1 == 0x7e))
                {
                    //debug info for Safety
                    rdRepeat = true;
                    rdLenData = theRdGateway.ReceiveData[1] + 1;
                    return true;
                }
                try
                {
                    // Unmatched replies are only traced; then the loop polls again.
                    Debug.WriteLine("RSP: " + u32.ToString("X4") + "  <- " + BitConverter.ToString(theRdGateway.ReceiveData));
                }
                catch (Exception ex) { Debug.WriteLine(ex.Message); }

                cnt_rd++;
                // The test is >, so maxtries + 1 polls happen before giving up. With maxtries 5,
                // the sixth unmatched reply ends the wait.
                if (cnt_rd > maxtries)
                {
                    GUI_ShowWrErrorInfo("ERR:  To many rd request - " + acklogtext, 0);
                    done = true;
                    return false;//Cancel 
                }
            }
            return false;

        }

        /// <summary>
        /// Polls object 9500 subindex 2, normalises the answer text with CVT_Str2UInt32 and
        /// compares it with (0x60 + cmdid) * 256, for example 0x6200 for a block ack. Codes from
        /// 0x8001 to 0x8FFE end the wait, with the low byte as safety error number. The message
        /// loop runs between polls, so the log window stays responsive.
        /// </summary>
        bool GTW_WaitFWAckResponse(int cmdid, string acklogtext, int maxrds, bool showProgress)
        {
            int sleep = 2;
            // The firmware-done ack (4) can take long. The caller's limit is replaced by 1000
            // polls one second apart, so this wait can last about 17 minutes.
            if (cmdid == 4)
            {
                maxrds = 1000;
                sleep = 1000;
            }
            else {
                //nix
            }
            bool done = false;
            int cnt_rd = 0;
            uint u32 = 0;
            uint aaBB = (uint)((0x60 + cmdid) * 256);
            if (showProgress)
            {
                // With progress on, the bar counts polls against maxrds.
                Log.GUI_SetProgress(cnt_rd, maxrds);
            }
            while (!done)
            {
               
                theRdGateway = theTcpCore.TCP_DoRdObj(9500, 2);
                u32 = CVT_Str2UInt32(theRdGateway.Answer);
                if (showProgress)
                {
                    Log.GUI_SetProgress(cnt_rd);
                }
                if (u32 == aaBB)
                {
                    //nothing todo , done
                    done = true;
                    return true;
                }
                if ((u32 > 0x8000) && (u32 < (uint)0x8fff))
                {
                    //fehlerhafter Zugriff auf PSD
                    GUI_ShowWrErrorInfo(acklogtext, (int)u32 & 0xff);
                    done = true;
                    return false;//Cancel 
                }

                cnt_rd++;
                if (cnt_rd > maxrds)
                {
                    GUI_ShowWrErrorInfo("ERR:  To many rd request - " + acklogtext, 0);
                    done = true;
                    return false;//Cancel 
                }
                
                Application.DoEvents();
                System.Threading.Thread.Sleep(sleep);
            }
            return false;
        }

        /// <summary>
        /// Waits for the final 0x0800 after verification, or for an error code. The loop has no
        /// read limit. It ends on one of those two replies, polling every 500 ms, or when the user
        /// closes the log window, which gives UserBreak. The progress
        /// bar range of 200 covers about 100 s, and later reads only push the value past it.
        /// </summary>
        eFwDlDownResult GTW_WaitFWDoneResponse()
        {
            int sleep = 500;
            bool done = false;
            int cnt_rd = 0;
            uint u32 = 0;
            eFwDlDownResult result = eFwDlDownResult.UserBreak;
            Log.GUI_SetProgress(0, 200);
              
            while (!done)
            {
                cnt_rd++;
                theRdGateway = theTcpCore.TCP_DoRdObj(9500, 2);
                u32 = CVT_Str2UInt32(theRdGateway.Answer);
                Log.GUI_SetProgress(cnt_rd);
                // 0x0800 is the normalised success reply. CVT_Str2UInt32 turns any answer from 08
                // to 08FF into it.
                if (u32 == 0x0800)
                {
                    //nothing todo , done
                    done = true;
                    result = eFwDlDownResult.FirmwareDownloadSuccesfully;
                }
                if ((u32 > 0x8000) && (u32 < (uint)0x8fff))
                {
                    //fehlerhafter Zugriff auf PSD
                    GUI_ShowWrErrorInfo("Wait for firmware done event", (int)u32 & 0xff);
                    done = true;
                    result = eFwDlDownResult.DeviceResponseError;
                }
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(sleep);
                // Closing the log window is the only way out while neither reply arrives. This
                // check comes after the sleep and does not override a result already found.
                if (!done && !Log.Visible)
                {
                    done = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Reads at most the first four hex digits after removing spaces and reduces the value to a
        /// code in the high byte. A one- or two-digit answer is shifted up, so 61 becomes 0x6100;
        /// below 0x8000 the low byte is dropped, so 6105 becomes 0x6100. Error codes at or above
        /// 0x8000 keep their low byte, so 8307 stays 0x8307. Unparsable text is logged and gives 0.
        /// </summary>
        uint CVT_Str2UInt32(string s)
        {
            string s1 = s.Replace(" ", "");
            int n = s1.Length;
            if (n > 4) n = 4;
            
            uint u32 = 0;
            try
            {
                u32 = uint.Parse(s1.Substring(0, n), System.Globalization.NumberStyles.HexNumber);
                if (u32 < 0x100) { u32 = u32 * 256; }
                if (u32 < 0x8000) { u32 = u32 & 0xff00; } 
            }
            catch (Exception ex) { LogAdd(ex.Message); }
            return u32;
        }

        /// <summary>
        /// Parses the whole space-free string as hex, so a dashed CRC must have its dashes removed
        /// first, as the firmware dialog does. Other characters, or more than eight digits, throw;
        /// the exception is logged and the result is 0.
        /// </summary>
        uint CVT_HexStr2UInt32(string s)
        {
            string s1 = s.Replace(" ", "");
            uint u32 = 0;
            try
            {
                u32 = uint.Parse(s1, System.Globalization.NumberStyles.HexNumber);
            }
            catch (Exception ex) { LogAdd(ex.Message); }
            return u32;
        }
        /// <summary>
        /// Appends to ActionText and shows the full text as the log window's title.
        /// </summary>
        public void GUI_AddActionText(string addstr)
        {
            ActionText += addstr;
            Log.Text = ActionText;
        }

         /// <summary>
         /// Writes an error block from the last read command: the label, then the answer with its
         /// LB text for a positive error number, the request string and the raw reply bytes.
         /// </summary>
         void GUI_ShowRdErrorInfo(string logtext, int safErrNo)
        {
            LOG_AddEmpty();
            LogAdd("ERR: " + logtext);
            if ((theRdGateway != null) && (safErrNo > 0)) 
            {
                LogAdd("     " + theRdGateway.Answer + " - " + safUL.ERR_GetSafLB_String(safErrNo));
            }
            LogAdd("  -> " + theRdGateway.RdObjStr);
            if (theRdGateway.ReceiveData != null)
            {
                LogAdd("  <- " + BitConverter.ToString(theRdGateway.ReceiveData));
            }
        }

        /// <summary>
        /// Same layout built from the last write command. A positive error number also sets
        /// saf_errtext, which SafLastErrText exposes.
        /// </summary>
        void GUI_ShowWrErrorInfo(string logtext, int safErrNo)
        {
            LOG_AddEmpty();
            LogAdd("ERR: " + logtext);
            if ((theWrGateway != null) && (safErrNo > 0))
            {
                saf_errtext = theWrGateway.ErrorMessage + " - " + safUL.ERR_GetSafetyError(safErrNo);
                LogAdd("     " +saf_errtext);
            }
            LogAdd("  -> " + theWrGateway.WrObjStr);
            if (theWrGateway.ReceiveData != null)
            {
                LogAdd("  <- " + BitConverter.ToString(theWrGateway.ReceiveData));
            }
        }

        /// <summary>
        /// When the parameter id is zero or more, the parameter's name from safUL is appended to
        /// the error text.
        /// </summary>
        void GUI_ShowWrErrorInfo(string logtext, int safErrNo, int parameterID)
        {
            LOG_AddEmpty();
            LogAdd("ERR: " + logtext);
            if ((theWrGateway != null) && (safErrNo > 0))
            {
                saf_errtext = theWrGateway.ErrorMessage + " - " + safUL.ERR_GetSafetyError(safErrNo);
                if (parameterID >= 0) { saf_errtext = string.Format("{0} -> {1}", saf_errtext, safUL.ERR_GetParIDString(parameterID)); }
                LogAdd("     " + saf_errtext);
            }
            LogAdd("  -> " + theWrGateway.WrObjStr);
            if (theWrGateway.ReceiveData != null)
            {
                LogAdd("  <- " + BitConverter.ToString(theWrGateway.ReceiveData));
            }
        }

        /// <summary>
        /// Creates a fallback log window when none exists, so LogAdd and LOG_AddEmpty can run
        /// before any step has made a log.
        /// </summary>
        private void CheckLog()
        {
            if (Log == null)
            {
                Log = new frmLog("dummy", theTcpCore.Settings.PATH_PSD_ToolData, "SAF_DOWNLOAD");
            }
        }

        void LOG_AddEmpty()
        {
            CheckLog();
            Log.AddEmptyLine();
        }

        /// <summary>
        /// Update repaints the window at once, so the line shows even while a polling loop keeps
        /// the message loop from running.
        /// </summary>
        void LogAdd(string addline)
        {
            CheckLog();
            Log.Add(addline);
            Log.Update();
        }

        /// <summary>
        /// Joins both parts with a space and, unlike the one-part form, does not force a repaint.
        /// </summary>
        void LogAdd(string addline, string addline_)
        {
            CheckLog();
            Log.Add(addline + " " + addline_);
        }

        /// <summary>
        /// Closes the TCP connection first, then shows the dialog and pumps messages until the user
        /// reacts, returning whether the user accepted. In batch mode the dialog is accepted after
        /// one second without input. The firmware download and the password change reconnect with
        /// SRV_Connect2 after it.
        /// </summary>
        public bool GUI_WaitUserResponse(PSDgui_LvDlg dlg)
        {
            TheTcpCore.TCP.SRV_DisConnect();
            PSD_core.GUI_ShowForm(dlg, TheTcpCore.ParentControl,30);
            dlg.Focus();
            dlg.Update();
            if (BatchMode_ACTIVE)
            {
                Thread.Sleep(1000);
               dlg.Set_UserAccept();
            }
            // The loop has neither sleep nor timeout and ends only when the dialog sets
            // User_Reaction.
            while (dlg.User_Reaction == false)
            {
                dlg.Update();
                Application.DoEvents();
            }
            return dlg.User_Accept;
        }

        /// <summary>
        /// Opens the user management dialog modally with this instance, then disconnects.
        /// </summary>
        public void GUI_ManageUserNames()
        {
            frmSafPwd dlg = new frmSafPwd(this, "SuC User management dialog");
            dlg.ShowDialog();
            TheTcpCore.TCP.SRV_DisConnect();
        }

        public void GUI_LOG_BringtoFront()
        {
            if (Log != null)
            {
                Log.BringToFront();
            }
        }


        /// <summary>
        /// Writes every log line to a text file in the SAF_DOWNLOAD folder of the tool data path.
        /// StartAsProcess marks the name _failed_ instead of _success_ and opens the file in the
        /// default viewer, through xdg-open on Unix. Any exception is only traced.
        /// </summary>
        public void GUI_LOG_SaveErrorLog(bool StartAsProcess)
        {
            if (Log == null) return;
            try
            {
                //Rev.B1.00.0007
                string path = Path.Combine(PSD_core.PATH_PSD_ToolData, "SAF_DOWNLOAD");
                string errText = "_success_";
                if (StartAsProcess) errText = "_failed_";
                path = Path.Combine(path, String.Format("SAFFwDl{1}_{0}.txt", PSD_core.DateTime_GetNowString(), errText));
                 
                StreamWriter sw = new StreamWriter(path);
                foreach (string item in Log.lbxLog.Items)
                {
                    sw.WriteLine(item);
                }
                sw.Close();
                if (StartAsProcess)
                {
                    if (Environment.OSVersion.Platform == PlatformID.Unix) Process.Start("xdg-open", "\"" + path + "\""); else Process.Start(path);
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
            }
        }

        //SUC
        public bool SuC_isNotReady()
        {
            // Reads object 9489 subindex 16 and treats exactly 0 as ready. A missing object, a
            // non-numeric value or any other number counts as not ready; the reason is logged and
            // saf_errtext2 is set. TCP_Rd_SMC_FPGAARBinaryCnt reads the same object.
            PSD_Object pobj = theTcpCore.TCP_DoRdObj(9489, 16).TheObj;
            if (pobj != null)
            {
                try
                {
                    int fwi = int.Parse(pobj.Value.ToString());
                    if (fwi == 0) return false;
                }
                catch (Exception ex) { LogAdd(ex.Message); }
            }
            saf_errtext2 = "SuC is not ready for command";
            LogAdd(saf_errtext2);
            return true;
        }

        /// <summary>
        /// Reads the SuC identity from object 9489 subindexes 1 to 5 and 14 into safUL.ulDevice.
        /// Each read has its own try block, so one failure does not stop the rest, but any of them
        /// makes the result false. The reads of 0x2048 and 0xF980 only log their errors. The log
        /// window is shown first and receives a summary when all counted reads worked.
        /// </summary>
        public bool SuC_ReadInfo()
        {
            PSD_Object pobj = theTcpCore.TCP_DoRdObj(9489, 1).TheObj;
            bool done = true;
            PSD_core.GUI_ShowForm(Log, theTcpCore.ParentControl, 20);
            try
            {
                // The firmware version is read first because the error text lookup below uses it,
                // and DO_Vx later chooses the protocol from it.
                safUL.ulDevice.SucFirmwareVersion = ushort.Parse(pobj.Value.ToString());
            }
            catch { saf_errtext2 = "reading SuC FW version"; done = false; }
            try
            {
                pobj = theTcpCore.TCP_DoRdObj(9489, 2).TheObj;
                safUL.ulDevice.SucTypeNo = pobj.Value.ToString();
            }
            catch (Exception ex) { done = false; saf_errtext2 = "reading SuC Type No"; LogAdd(saf_errtext2); LogAdd(ex.Message); }
            try
            {
                pobj = theTcpCore.TCP_DoRdObj(9489, 3).TheObj;
                safUL.ulDevice.SucSerialNo = pobj.Value.ToString();
            }
            catch (Exception ex) { done = false; saf_errtext2 = "reading SuC Serial No"; LogAdd(ex.Message); }
            try
            {
                pobj = theTcpCore.TCP_DoRdObj(9489, 4).TheObj;
                safUL.ulDevice.SucPartNo = pobj.Value.ToString();
            }
            catch (Exception ex) { done = false; LogAdd(ex.Message); }
            try
            {
                pobj = theTcpCore.TCP_DoRdObj(9489, 5).TheObj;
                safUL.ulDevice.SucErrorCode = ushort.Parse(pobj.Value.ToString());
                safUL.ulDevice.SucErrortext = safUL.ERR_GetErrorString((int)(safUL.ulDevice.SucErrorCode),(int)safUL.ulDevice.SucFirmwareVersion);
            }
            catch (Exception ex) { done = false; LogAdd(ex.Message); safUL.ulDevice.SucErrorCode = 0xff00; }
            try
            {
                // The core device's SD card flag is cleared before the read. The value read goes
                // to safUL.ulDevice and reaches the core only through SUC_CopyDataAfterDownload or
                // UploadLog.
                theCore.thePSDdevice.Safety.SucSdCardPresent = false;
                pobj = theTcpCore.TCP_DoRdObj(9489, 14).TheObj;
                // The cast throws unless the value is a boxed bool, and that counts as a failed
                // read.
                safUL.ulDevice.SucSdCardPresent = (bool)pobj.Value;
            }
            catch (Exception ex) { done = false; LogAdd(ex.Message); }
            try
            {
                pobj = theTcpCore.TCP_DoRdObj(0x2048, 1).TheObj;
                safUL.ulDevice.PAO_NameID = (string)pobj.Value;
            }
            catch (Exception ex) { LogAdd(ex.Message); }
            try
            {
                pobj = theTcpCore.TCP_DoRdObj(0xF980, 1).TheObj;
                safUL.ulDevice.NodeAdress = (ushort)pobj.Value;
            }
            catch (Exception ex) { LogAdd(ex.Message); }

            LOG_AddEmpty();
            if (done)
            {
                LogAdd("INFO SuC:");
                LogAdd(" firmware:   " + safUL.ulDevice.FirmwareVersion);
                LogAdd(" TypeNo:     " + safUL.ulDevice.SucTypeNo);
                LogAdd(" PartNo:     " + safUL.ulDevice.SucPartNo);
                LogAdd(" SerialNo:   " + safUL.ulDevice.SucSerialNo);
                LogAdd(" Error:      " + safUL.ulDevice.SucErrortext);
                LogAdd(" Node address: " + safUL.ulDevice.GetNodeAdress);
                string s = "no";
                if (safUL.ulDevice.SucSdCardPresent) { s = "yes"; }
                LogAdd(" SdCard:   " + s);
            }
            else
            {
                LogAdd("Error reading SuC-Modul-Info");
            }
            LOG_AddEmpty();
            return done;

        }

        /// <summary>
        /// Copies the SuC identity and the download CRC from the safety model into the core device
        /// and stamps the download date. It is called only after a validation ack.
        /// </summary>
        void SUC_CopyDataAfterDownload()
        {
            theCore.thePSDdevice.Safety.SucFirmwareVersion = safUL.ulDevice.SucFirmwareVersion;
            theCore.thePSDdevice.Safety.SucPartNo = safUL.ulDevice.SucPartNo; 
            theCore.thePSDdevice.Safety.SucSdCardPresent = safUL.ulDevice.SucSdCardPresent;
            theCore.thePSDdevice.Safety.SucSerialNo = safUL.ulDevice.SucSerialNo;
            theCore.thePSDdevice.Safety.SucTypeNo = safUL.ulDevice.SucTypeNo;
            theCore.thePSDdevice.Safety.SetDownloadDateNow();
            theCore.thePSDdevice.Safety.DownloadCRC = safUL.ulDevice.DownloadCRC;
        }


        /// <summary>
        /// Waits 600 ms, checks readiness, sends the log-off frame and waits a few polls for ack 4.
        /// Each failing step logs and, in batch mode, reports its own error number: 1101, 1102 or
        /// 1103.
        /// </summary>
        public bool SAF_LogOff()
        {
            System.Threading.Thread.Sleep(600);
            if (SuC_isNotReady())
            {
                SAF_Batch_LogAddErr(1101, "SuC not ready -> LogOff failed ! ");
                return false;
            }
            if (!GTW_WriteFrame2Safety(safUL.Create_LogOFF()))
            {
                SAF_Batch_LogAddErr(1102, "SuC wr cmd4 -> LogOff failed ! ");
                return false;
            }
            if (GTW_WaitAckResponse(4, "LogOff !", 5))
            {
                return true;
            }
            SAF_Batch_LogAddErr(1103, "LogOff failed ! ");
            return false;
        }

        /// <summary>
        /// Logs the line and, in batch mode, also hands it to the batch object with the error
        /// number.
        /// </summary>
        void SAF_Batch_LogAddErr(int errno, string addline)
        {
            LogAdd(addline);
            if (BatchMode_ACTIVE)
            {
                theBatchMode.SetErrorText(errno, addline);
            }
        }

        /// <summary>
        /// The log gets both parts, the batch object only the second.
        /// </summary>
        void SAF_Batch_LogAddErr(int errno, string addline1, string addline2)
        {
            LogAdd(addline1 , addline2);
            if (BatchMode_ACTIVE)
            {
                theBatchMode.SetErrorText(errno, addline2);
            }
        }

        /// <summary>
        /// Reads object 9489 subindex 16 as an unsigned number. An invalid answer or non-numeric
        /// text gives 0, the same value as a ready unit, so the reboot wait in DL_Parameters_V3
        /// also ends on read errors.
        /// </summary>
        uint TCP_Rd_SMC_FPGAARBinaryCnt()
        {
            uint u32 = 0;
            PSD_Tcp_Do_RdObjCmd tcp = theTcpCore.TCP_DoRdObj(9489, 16);
            if (tcp.AnswerIsValid)
            {
                try
                {
                    u32 = uint.Parse(tcp.Answer);
                    Debug.WriteLine("FPGA: " + tcp.Answer);
                }
                catch (Exception ex)
                {
                    Debug.WriteLine(ex.Message + " TCP_Rd_SMC_FPGAARBinaryCnt()");
                }
            }
            else
            {
                Debug.WriteLine("FPGA: " + tcp.ErrorMessage);
            }
            return u32;
        }

        /// <summary>
        /// Returns the bytes left, capped at 200. For a 450-byte image, offsets 0, 200 and 400 give
        /// blocks of 200, 200 and 50.
        /// </summary>
        int CalcFWBlockSize()
        {
            int ris = FwFileSize - FwFileOffset;
            if (ris > 200) ris = 200;
            return ris;
        }

        #region SUC firmware download
        /// <summary>
        /// Picks the .bin file from a batch parameter or a dialog and checks readiness and the SD
        /// card. It then sends start and waits for ack 1, sends 200-byte blocks each acked with 2,
        /// and sends done and waits for ack 4. After that it asks the user to confirm user,
        /// password and CRC, sends the verification frame and waits for the final reply. Failures
        /// before verification return false; after it, the method returns true once the log window
        /// is closed, whatever the result.
        /// </summary>
        public bool DO_DL_SAF_FW()
        { //SuC FW Download
            string acttext = "1. Download Safety firmware";

            if (PSD_core.PSD_BatchMode.IsActive)
            {
                FwFilePath = PSD_core.PSD_BatchMode.ThePa1;
            }
            else
            {
                //Openfiledialog
                OpenFileDialog ofd = new OpenFileDialog();
                
                try
                {
		            ofd.Title = "Select Safety Firmware file to download";
		            ofd.Filter = "bin files (*.bin)|*.bin|All files (*.*)|*.*";
                    ofd.DefaultExt = "bin";
		            ofd.InitialDirectory = PSD_core.PATH_GetInitialDir("SAFFWDOWNLOAD");
                }
                catch (Exception ex) { Debug.WriteLine(ex.Message); }

		        if (ofd.ShowDialog() != DialogResult.OK)
                {
					//Cancel 
                    return false;
				}

		        FwFilePath = ofd.FileName;
            }
            // A missing file is logged to the current log window, before the download log below is
            // created.
            if (!File.Exists(FwFilePath))
            {
                LogAdd("ERR: File not found", FwFilePath); 
                return false;
            }
            // A new log window replaces the previous one, so lines written earlier stay in the old
            // window.
            Log = new frmLog(acttext, theTcpCore.Settings.PATH_PSD_ToolData, "SAF_DOWNLOAD");
            PSD_core.GUI_ShowForm(Log, TheTcpCore.ParentControl,30);
            Log.GUI_ChangeState(true, false);
            Log.AddEmptyLine();
            PSD_core.PATH_SetInitialDir("SAFFWDOWNLOAD", FwFilePath);
            FwFileBlocks = 0;
            FwFile = File.ReadAllBytes(FwFilePath);
            
		    FwFileSize = FwFile.Count();
            // CRC32 over the whole image with start value 0xFFFFFFFF. Reversing the BitConverter
            // bytes on a little-endian machine puts the most significant byte first, so 0x12345678
            // logs as 12-34-56-78.
            FwFileCRC32 = BitConverter.GetBytes(safUL.CRC_calcCRC32(0xffffffff, FwFile, 0, (uint)FwFileSize));   
            Array.Reverse(FwFileCRC32);
            FwFileOffset = 0;
		    // FwFileSize / 200 + 1, for example 3 for 450 bytes; it is used only for the log.
		    FwFileBlocks = FwFileSize / 200 + 1;

            LogAdd("Firmware file:", FwFilePath);
            LogAdd("Firmware size:", FwFileSize.ToString());
            FwFileCRC32s = BitConverter.ToString(FwFileCRC32).ToUpper();
            LogAdd("Firmware CRC :", FwFileCRC32s);
            LogAdd("max.Blocksize:", "200 byte");
            LogAdd("Transfer:     ", (FwFileSize / 200 + 1).ToString());
            if (PSD_core.PSD_BatchMode.IsActive)
            {
                LogAdd("Batch Mode !", "");
            }

            theTcpCore.TCP_SetDevMode(true, false);
            if (SuC_isNotReady())
            {
                saf_errtext = "SuC not ready !";
                Log.GUI_SetError(saf_errtext);
                return false;
            }
            else {}
            Stopwatch sw = new Stopwatch();
            sw.Start();
            SuC_ReadInfo();
            //load data and check
            
            if (safUL.ulDevice.SucSdCardPresent == false)
            {
                // A download needs an SD card on the SuC, as read by SuC_ReadInfo. Without one,
                // the log is set to error and nothing is sent.
                string ee1 = "Safety firmware download aborted";
                string ee2 = "SD-Card missing !";
                LogAdd(ee1, ee2);
                Log.GUI_ChangeState(true, true);
                saf_errtext = ee2;
                Log.GUI_SetError(saf_errtext);
                return false;        
            }
            else {}
            FwDownloadFinished = false;
            LogAdd("Send StartFirmwareUpdate 0x01");
            // The start frame goes out before any block. Its ack 1 is awaited with the progress
            // bar over 100 polls.
            if (!GTW_WriteFrame2SafetyFW(safUL.Create_FwStartUpdate()))
            {
                return false;
            }
             
            if (!GTW_WaitFWAckResponse(1, "Wait ACK StartFirmwareUpdate 0x01", 100, true))
            {
                return false;
            }
            
            Log.GUI_SetMaximum(FwFileSize);
            Log.GUI_SetStatus(acttext);
            Log.GUI_ChangeState(true, true);
            Log.ActionActive = true;
            // Each block's success is judged by its ack 2, not by the write result. On failure the
            // log reports FwFileOffset, which counts only acknowledged bytes.
            while (!FwDownloadFinished)
            {
                int blocksize = CalcFWBlockSize();
                byte[] fileblock = new byte[blocksize];
                Buffer.BlockCopy(FwFile, FwFileOffset, fileblock, 0, blocksize);
                // Each frame carries the block's file offset as well as its bytes.
                GTW_WriteFrame2SafetyFW(safUL.Create_FwTransmitBlock((uint)FwFileOffset, fileblock ));
                 //wait
                if (!GTW_WaitFWAckResponse(2, "Wait ACK StartFirmwareUpdate", 200, false))
                { 
                    LogAdd("Transmitted bytes :" + FwFileOffset.ToString());
                    Log.GUI_ChangeStateERROR();
                    return false;
                }
                FwFileOffset += blocksize;
                Log.GUI_SetProgress(FwFileOffset);
                FwDownloadFinished = FwFileOffset >= FwFileSize;
            }
            sw.Stop();
            LogAdd(string.Format("Download time:  {0} s", sw.ElapsedMilliseconds/1000));
            sw = new Stopwatch();
            sw.Start();
            Log.GUI_SetStatus("2. Wait Firmware download finished event");
            // The done frame follows the last block. Its ack 4 uses the long wait in
            // GTW_WaitFWAckResponse, and that wait is logged as checking time.
            if (!GTW_WriteFrame2SafetyFW(safUL.Create_FwDone()))
            {
                GUI_ShowWrErrorInfo(theWrGateway.ErrorMessage, 0);
                Log.GUI_ChangeStateERROR();
                return false;
            }
            LogAdd("Send firmware done");
            if (!GTW_WaitFWAckResponse(4, "Wait ACK Firmware Nop", 100, true))
            {
                Log.GUI_ChangeStateERROR();
                return false;
            }
            
            sw.Stop();
            LogAdd(string.Format("Checking time:  {0} s", sw.ElapsedMilliseconds/1000));
            //4. Login,Pw,  CRC
            theTcpCore.TCP.SRV_DisConnect();   //clear and disconnect so PSD is inactive
            //Login
            PSDgui_LvDlg dlg = new PSDgui_LvDlg(PSDgui_LvDlg.eLcDlgStyle.vbPSDgui_LvDlg_passwordCRC, acttext, "1. Login Firmware Download", safUL);
            // The login dialog is filled from batch parameters in batch mode and from fixed values
            // when the auto-login setting is on. When both apply, the auto-login values are
            // written last and win.
            if (BatchMode_ACTIVE)
            {
                dlg.edtUser.Text = theBatchMode.ThePa2;
                dlg.edtPassword.Text = theBatchMode.ThePa3;
                dlg.edtPassword.PasswordChar = '*';
            }
            if (TheTcpCore.Settings.DEV_SAF_AutoLogin())
            {
                dlg.edtUser.Text = "FIRMWARE";
                dlg.edtPassword.Text = "FW_PASSWORD_PLACEHOLDER";
                dlg.edtPassword.PasswordChar = '*';
            }
            dlg.lblOption1.Text = "CRC firmware file (HEX)";
            // The computed CRC is offered without dashes so that CVT_HexStr2UInt32 can parse it.
            // The user may overwrite it, and whatever the field holds is sent.
            dlg.edtOption1.Text = FwFileCRC32s.Replace("-","");
            // GUI_WaitUserResponse disconnects, so the link is rebuilt below before the
            // verification frame.
            if (!GUI_WaitUserResponse(dlg))
            {
                Log.GUI_ChangeStateERROR();
                dlg.HideAndClose();
                return false;
            }
            //connect and write
            theTcpCore.TCP.SRV_Connect2("4. Send Login, password and CRC");
            fw_username = dlg.edtUser.Text;
            fw_password = dlg.edtPassword.Text;
            // An unparsable CRC becomes 0 and is still sent.
            fw_crc32 = CVT_HexStr2UInt32(dlg.edtOption1.Text);
            Debug.WriteLine(fw_crc32.ToString("X4"));
            Debug.WriteLine(dlg.edtOption1.Text);
            dlg.HideAndClose();
            if (!GTW_WriteFrame2SafetyFW(safUL.Create_FwVerification(fw_username, fw_password, fw_crc32)))
            {
                Log.GUI_ChangeStateERROR();
                return false;
            }
                
            Log.ActionActive = false;
            sw = new Stopwatch();
            sw.Start();
            Log.GUI_SetStatus("3. Wait firmware done & accept event");
            //wait for res
            eFwDlDownResult result = GTW_WaitFWDoneResponse();
            sw.Stop();
            Log.Add(string.Format("Firmware download time:  {0} s", sw.ElapsedMilliseconds/1000));
            if (result == eFwDlDownResult.FirmwareDownloadSuccesfully)
            {
                 LogAdd("!! Safety firmware download succesfully finished !!");
                 Log.ActionActive = false;
                 Log.GUI_SetGreenStatus("SuC firmware download succesfully finished");
                 Log.GUI_ShowBottom();
                 Log.GUI_HideProgress();
            }
            if (result == eFwDlDownResult.UserBreak)
            {
                LogAdd("!! Safety firmware download USER BREAK !!");
            }
            if (result == eFwDlDownResult.DeviceResponseError)
            {
                LogAdd("!! Safety firmware download DEVICE ERROR !!");
            }
            LOG_AddEmpty();
            theTcpCore.TCP_SetDevMode(true , false);
            // Blocks, pumping messages, until the user closes the log window.
            while (Log.Visible)
            {
                System.Windows.Forms.Application.DoEvents();
            }
            return true;
        }

        #endregion

        #region GUI Upload 

        /// <summary>
        /// Upload in V1 format: start (ack 1), request the verification data (ack 5), decode the
        /// single reply into the wizard, then ask the user to confirm before UploadLog copies it
        /// into the core.
        /// </summary>
        public bool UL_Parameters_V1()
        {
            bool ok;
            if (!GTW_WriteFrame2Safety(safUL.Create_StartSafetyParameterDownload()))
            {
                GUI_ShowWrErrorInfo(theWrGateway.ErrorMessage, 0);
                return UploadLog(false);
            }
            if (!GTW_WaitAckResponse(1, "Start safety parameter upload V1", maxTries)) { return UploadLog(false); }
            //------------------------------

            GTW_WriteFrame2Safety(safUL.Create_RequestParametersForVerification(1));
            if (!GTW_WaitAckResponse(5, "Request parameters for verification V1", maxTries)) { return UploadLog(false); }

            // Byte 1 of the reply is the length n, and the result has n bytes. Byte 0 becomes the
            // ack minus 0x60, so 0x65 gives 5. Bytes 1 to n-5 are the bitwise inverse of reply
            // bytes 4 onward, and the last four bytes are copied unchanged. For n = 40, bytes 1 to
            // 35 are inverted and bytes 36 to 39 come from reply bytes 39 to 42.
            byte[] banOri = theRdGateway.ReceiveData;
            int len = banOri[1];
            byte[] ban = new byte[len];
            ban[0] = (byte)(banOri[2] - 96);
            len -= 4;
            for (int i = 1; i < len; i++)
            {
                ban[i] = (byte)(~banOri[i + 3]);
            }
            for (int i = len; i < len + 4; i++)
            {
                ban[i] = banOri[i + 3];
            }
            Debug.WriteLine(string.Format("Array: {0}bytes // nach Decodierung", len));
            Debug.WriteLine(BitConverter.ToString(ban));
            Debug.WriteLine("");
            safUL.WIZARD_SetParameterFromPSDuploadV1(ban);
            ok = false;
            PSDgui_LvDlg dlg = new PSDgui_LvDlg(PSDgui_LvDlg.eLcDlgStyle.vbPSDgui_LvDlg_login1000, ActionText, "2. Confirm PSD safety settings upload" , safUL);
            dlg.edtUser.Text = "admin";
            dlg.edtPassword.Text = "password";
            // Declining skips UploadLog entirely, so nothing reaches the core. The CSV export
            // still runs when enabled.
            if (GUI_WaitUserResponse(dlg))
            {
                //wizard update
                ok = UploadLog(true);
            }
            else
            {
                LogAdd("No uploaded parameters copying Safety parameters to wizard");
            }
            dlg.HideAndClose();

            if (csvexportUL)
            {
                CSV_DoUploadExport(ban);
            }
            return ok;
        }

        /// <summary>
        /// Same flow as V1, but the reply comes in blocks. Ack 12 answers the request, and
        /// UL_Block_xxx gathers and inverts the blocks, sending continue code 0x1C while the SuC
        /// signals more data.
        /// </summary>
        public bool UL_Parameters_V2()
        {
            bool ok;
            if (!GTW_WriteFrame2Safety(safUL.Create_StartSafetyParameterDownload()))
            {
                GUI_ShowWrErrorInfo(theWrGateway.ErrorMessage, 0);
                return UploadLog(false);
            }
            if (!GTW_WaitAckResponse(1, "Start safety parameter upload V2", maxTries)) { return UploadLog(false); }
            //------------------------------

            GTW_WriteFrame2Safety(safUL.Create_RequestParametersForVerification(2));
            if (!GTW_WaitAckResponse(12, "Request parameters for verification V2", maxTries)) { return UploadLog(false); }

            // Null means a block overflowed the buffer or a continue ack failed. UploadLog(false)
            // then copies only the device data and logs the failure.
            byte[] ban = UL_Block_xxx(maxTries, 12, 0x1c);
            if (ban == null)
            {
                UploadLog(false);
                return false;
            }
            safUL.WIZARD_SetParameterFromPSDuploadV2(ban);
            ok = false;
            PSDgui_LvDlg dlg = new PSDgui_LvDlg(PSDgui_LvDlg.eLcDlgStyle.vbPSDgui_LvDlg_login1000, ActionText, "2. Confirm PSD safety settings upload", safUL);
            dlg.edtUser.Text = "admin";
            dlg.edtPassword.Text = "password";
            if (GUI_WaitUserResponse(dlg))
            {
                //wizard update
                ok = UploadLog(true);
            }
            else
            {
                LogAdd("No uploaded parameters copying Safety parameters to wizard");
            }
            if (csvexportUL)
            {
                CSV_DoUploadExport(ban);
            }
            dlg.HideAndClose();
            return ok;
        }

        /// <summary>
        /// V3 uses ack 14 and continue code 0x1E, logs off before decoding, and passes 848 to the
        /// wizard decoder.
        /// </summary>
        public bool UL_Parameters_V3()
        {
            bool ok;
            if (!GTW_WriteFrame2Safety(safUL.Create_StartSafetyParameterDownload()))
            {
                GUI_ShowWrErrorInfo(theWrGateway.ErrorMessage, 0);
                return UploadLog(false);
            }
            if (!GTW_WaitAckResponse(1, "Start safety parameter upload V3", maxTries)) { return UploadLog(false); }
            //------------------------------

            GTW_WriteFrame2Safety(safUL.Create_RequestParametersForVerification(3));
            if (!GTW_WaitAckResponse(14, "Request parameters for verification V3", maxTries)) { return UploadLog(false); }

            byte[] ban = UL_Block_xxx(maxTries, 14, 0x1e);
            if (ban == null)
            {
                UploadLog(false);
                return false;
            }
            // The log-off result is ignored; decoding and the confirm dialog follow either way.
            if ( !SAF_LogOff())
            {
            }
            safUL.WIZARD_SetParameterFromPSDuploadV3(ban, 848);
            ok = false;
            PSDgui_LvDlg dlg = new PSDgui_LvDlg(PSDgui_LvDlg.eLcDlgStyle.vbPSDgui_LvDlg_login1000, ActionText, "2. Confirm PSD safety settings upload", safUL);
            dlg.edtUser.Text = "admin";
            dlg.edtPassword.Text = "password";
            if (GUI_WaitUserResponse(dlg))
            {
                //wizard update
                ok = UploadLog(true);
            }
            else
            {
                LogAdd("No uploaded parameters copying Safety parameters to wizard");
            }
            if (csvexportUL)
            {
                CSV_DoUploadExport(ban);
            }
            dlg.HideAndClose();
            return ok;
        }

        /// <summary>
        /// Gathers a multi-block reply into a 1000-byte buffer. The first block is taken from the
        /// reply already in theRdGateway, so the caller must have just waited for the request ack.
        /// Each block drops the reply's first byte; while more data is signalled, it sends continue
        /// code cmdid2 and waits for ack cmdid. It returns the bitwise inverse of the data, or null
        /// on overflow or a failed continue.
        /// </summary>
        byte[] UL_Block_xxx(int maxtries, int cmdid, byte cmdid2)
        {
            byte[] bansum = new byte[1000];
            int sumpos = 0;
            rdLenData = theRdGateway.AnswerBinLen - 1;
            // The check keeps sumpos below 1000 after every append, so bansum[sumpos] read below
            // is always inside the buffer. A first block of 999 bytes passes; 1000 fails.
            if ((rdLenData < 0) || (sumpos + rdLenData >= bansum.Length))
            {
                LogAdd("ERR: Parameter block exceeds buffer size");
                return null;
            }
            byte[] ban = new byte[rdLenData];
            Buffer.BlockCopy(theRdGateway.AnswerBin, 1, ban, 0, rdLenData);
            System.Diagnostics.Debug.WriteLine(string.Format("{1}_RD {0} + {2} ", sumpos, Environment.NewLine , rdLenData));
            System.Diagnostics.Debug.WriteLine(BitConverter.ToString(theRdGateway.ReceiveData));
            System.Diagnostics.Debug.WriteLine(BitConverter.ToString(ban));
            Buffer.BlockCopy(theRdGateway.AnswerBin, 1, bansum, sumpos, rdLenData);
            sumpos += rdLenData;
            // rdRepeat comes from the latest ack wait: 0x7C or 0x7E keeps the loop going, and an
            // exact ack ends it.
            while (rdRepeat == true)
            {
                GTW_WriteFrame2Safety(safUL.Create_ContinueData(cmdid2));
                if (!GTW_WaitAckResponse(cmdid, "Request parameters Continue", maxtries)) { return null; }
                rdLenData = theRdGateway.AnswerBinLen - 1;
                if ((rdLenData < 0) || (sumpos + rdLenData >= bansum.Length))
                {
                    LogAdd("ERR: Parameter block exceeds buffer size");
                    return null;
                }
                ban = new byte[rdLenData];
                Buffer.BlockCopy(theRdGateway.AnswerBin, 1, ban, 0, rdLenData);
                System.Diagnostics.Debug.WriteLine(string.Format("{1}_RD {0} +{2} ", sumpos, Environment.NewLine, rdLenData));
                System.Diagnostics.Debug.WriteLine(BitConverter.ToString(ban));
                Buffer.BlockCopy(theRdGateway.AnswerBin, 1, bansum, sumpos, rdLenData);
                sumpos += rdLenData;
            }

            Debug.WriteLine("");
            Debug.WriteLine(string.Format("Array: {0}bytes // vor Decodierung", sumpos));
            Debug.WriteLine(BitConverter.ToString(bansum));

            // The result is one byte longer than the data. That byte comes from the unwritten zero
            // at bansum[sumpos] and inverts to 0xFF, so data 00-0F-F0 gives FF-F0-0F-FF.
            byte[] ban2 = new byte[sumpos + 1];
            for (int i = 0; i < (sumpos + 1); i++)
            {
                ban2[i] = (byte)(~bansum[i]);
            }
            Debug.WriteLine(string.Format("Array: {0}bytes // nach Decodierung", sumpos ));
            Debug.WriteLine(BitConverter.ToString(ban2));
            Debug.WriteLine("");
            return ban2;
        }

        /// <summary>
        /// Always copies the uploaded device data into the core. With ok it also copies the safety
        /// and advanced safety data of the three axes, stamps the upload date and closes the log;
        /// without it, only the failure time is logged. It returns ok so callers can return its
        /// result directly.
        /// </summary>
        public bool UploadLog(bool ok)
        {
            //Copy
            theCore.thePSDdevice.Safety = safUL.ulDevice;
            if (ok)
            {
                theCore.thePSDAxis1.Safety = safUL.ulAxis1;
                theCore.thePSDAxis1.SafetyAdv = safUL.ulAdvAxis1;
                theCore.thePSDAxis2.Safety = safUL.ulAxis2;
                theCore.thePSDAxis2.SafetyAdv = safUL.ulAdvAxis2;
                theCore.thePSDAxis3.Safety = safUL.ulAxis3;
                theCore.thePSDAxis3.SafetyAdv = safUL.ulAdvAxis3;
                theCore.thePSDdevice.Safety.SetUploadDateNow();
                Log.Add("Upload date: " + theCore.thePSDdevice.Safety.UploadDate.ToString());
                Log.Add("Uploaded safety parameters v2 copied to wizard");
                Log.Close();
            }
             else
            {
                Log.Add("Upload failed : " + DateTime.Now.ToString());
            }
            return ok;
        }
        #endregion
        #region GUI Download

        /// <summary>
        /// Gets user and password from batch parameters or the login dialog, opens a fresh log,
        /// checks readiness, reads the SuC info into safUL and logs off. On success theDlg stays
        /// open, because the download methods read its fields and reuse it for the comparison
        /// steps.
        /// </summary>
        public bool PreDownloadParameter(Control theParent, string actiontext)
        {
            //Login
            theDlg = new PSDgui_LvDlg(PSDgui_LvDlg.eLcDlgStyle.vbPSDgui_LvDlg_password, actiontext, "1. Login", safUL);
            if (BatchMode_ACTIVE)
            {
                theDlg.edtUser.Text = theBatchMode.ThePa2;
                theDlg.edtPassword.Text = theBatchMode.ThePa3;
                theDlg.edtPassword.PasswordChar = '*';
            }
            else
            {
                if (TheTcpCore.Settings.DEV_SAF_AutoLogin())
                {
                    theDlg.edtUser.Text = "admin";
                    theDlg.edtPassword.Text = "password";
                    theDlg.edtPassword.PasswordChar = '*';
                }
                if (!GUI_WaitUserResponse(theDlg))
                {
                    theDlg.HideAndClose();
                    return false;
                }
            }
            Log = new frmLog(actiontext, theTcpCore.Settings.PATH_PSD_ToolData,"SAF_DOWNLOAD");
            Log.Show();
            LOG_AddEmpty();
            // When the unit is not ready, the dialog is closed and, in batch mode, saf_errtext2 is
            // passed on.
            if (SuC_isNotReady())
            {
                if (BatchMode_ACTIVE)
                {
                    theBatchMode.ErrText2 = saf_errtext2;
                }
                else
                {
                }
                theDlg.HideAndClose();
                return false;
            }
            // A failed info read returns false and leaves the dialog open.
            if (!SuC_ReadInfo()) { return false; }
            
            // The log-off result does not affect the return value.
            SAF_LogOff();
            return true;
           
        }


        /// <summary>
        /// V1 download: start, login, transmit the V1 block and read it back for verification. Then
        /// the user walks through four comparison views, and the validation report is read and
        /// validated with its CRC. Declining a comparison view skips that view's verify frame and
        /// goes on, unlike V2 and V3.
        /// </summary>
        public bool DLParameters_V1()
        {
            string s;
            if (!GTW_WriteFrame2Safety(safUL.Create_StartSafetyParameterDownload()))
            {
                theDlg.HideAndClose();
                GUI_ShowWrErrorInfo(theWrGateway.ErrorMessage, 0);
                return false;
            }
            if (!GTW_WaitAckResponse(1, "Start safety parameter V1 download", maxTries)) { theDlg.HideAndClose(); return false; }
            //------------------------------
            GTW_WriteFrame2Safety(safUL.Create_Login(theDlg.edtUser.Text, theDlg.edtPassword.Text));
            if (!GTW_WaitAckResponse(3, "Login with username and password", maxTries)) { theDlg.HideAndClose(); return false; }
            //------------------------------
            GTW_WriteFrame2Safety(safUL.Create_TransmitData_V1());
            if (!GTW_WaitAckResponse(2, "Transmit parameters to device", maxTries)) { theDlg.HideAndClose(); return false; }
            //------------------------------
            GTW_WriteFrame2Safety(safUL.Create_RequestParametersForVerification(1));
            if (!GTW_WaitAckResponse(5, "Request parameters for verification V1", maxTries)) { theDlg.HideAndClose(); return false; }

            // Decoded the same way as in UL_Parameters_V1.
            byte[] banOri = theRdGateway.ReceiveData;
            int len = banOri[1];
            byte[] ban = new byte[len];
            ban[0] = (byte)(banOri[2] - 96);
            len -= 4;
            for (int i = 1; i < len; i++)
            {
                ban[i] = (byte)(~banOri[i + 3]);
            }
            for (int i = len; i < len + 4; i++)
            {
                ban[i] = banOri[i + 3];
            }
            Debug.WriteLine(BitConverter.ToString(ban));

            // The read-back must decode into the wizard; otherwise the download stops after
            // logging off.
            if (safUL.WIZARD_SetParameterFromPSDuploadV1(ban))
            {
                LogAdd("Get parameters from PSD .. ");
            }
            else
            {
                theDlg.HideAndClose();
                LogAdd("Invalid parameters from PSD .. ");
                SAF_LogOff();
                return false;
            }

            //1
            theDlg.GUI_SetNewState(PSDgui_LvDlg.eLcDlgStyle.vbPSDgui_LvDlg_view10, "2. Compare general group parameter");
            if (GUI_WaitUserResponse(theDlg))
            {
                GTW_WriteFrame2Safety(safUL.Create_VeriFyGroupDeviceV1());
                if (!GTW_WaitAckResponse(6, "Verify general parameters", maxTries)) { theDlg.HideAndClose(); return false; }
            }

            //2
            theDlg.GUI_SetNewState(PSDgui_LvDlg.eLcDlgStyle.vbPSDgui_LvDlg_view11, "3. Compare Axis1 group parameter");
            if (GUI_WaitUserResponse(theDlg))
            {
                GTW_WriteFrame2Safety(safUL.Create_VeriFyGroupAxisV1(1));
                if (!GTW_WaitAckResponse(6, "Verify axis1 parameters", maxTries)) { theDlg.HideAndClose(); return false; }
            }
            //3
            theDlg.GUI_SetNewState(PSDgui_LvDlg.eLcDlgStyle.vbPSDgui_LvDlg_view12, "4. Compare Axis2 group parameter");
            if (GUI_WaitUserResponse(theDlg))
            {
                GTW_WriteFrame2Safety(safUL.Create_VeriFyGroupAxisV1(2));
                if (!GTW_WaitAckResponse(6, "Verify axis2 parameters", maxTries)) { theDlg.HideAndClose(); return false; }
            }

            //4
            theDlg.GUI_SetNewState(PSDgui_LvDlg.eLcDlgStyle.vbPSDgui_LvDlg_view13, "5. Compare Axis3 group parameter");
            if (GUI_WaitUserResponse(theDlg))
            {
                GTW_WriteFrame2Safety(safUL.Create_VeriFyGroupAxisV1(3));
                if (!GTW_WaitAckResponse(6, "Verify axis3 parameters", maxTries)) { theDlg.HideAndClose(); return false; }
            }
            System.Threading.Thread.Sleep(10);
            bool done = false;
            //5
            theDlg.GUI_SetNewState(PSDgui_LvDlg.eLcDlgStyle.vbPSDgui_LvDlg_view100, "Validate safety parameter summary");
          
            // Passed to Create_RequestParametersForValidation: false for the first request, true
            // for every later one.
            bool progress = false;
            // The raw report bytes are kept here for the CRC, while the dialog gets the same bytes
            // as characters.
            byte[] baNoGood = new byte[asciiBufferSize];
            int noGoodPos = 0;
            bool s_SAFReq_ascii_report = true;
            LogAdd("Reading ascii report from SuC");
            LogAdd("BufferSize = " + asciiBufferSize.ToString());
            // Reads the validation report. A request is sent, then object 9500/1 is read until a
            // reply with data (byte 1 > 1) arrives. The text runs from byte 3 up to Length-3. Byte
            // 2 equal to 0x77 asks for another request, and any other value ends the loop after
            // this chunk. A short reply with 0x87 in byte 2 is an error with its number in byte 3;
            // other short replies are read again after 2 ms.
            while (!done)
            {
                if (s_SAFReq_ascii_report)
                {
                    GTW_WriteFrame2Safety(safUL.Create_RequestParametersForValidation(progress));
                    s_SAFReq_ascii_report = false;
                }
                theRdGateway = theTcpCore.TCP_DoRdObj(9500, 1);
                byte[] baRep = theRdGateway.ReceiveData;
                if (baRep == null) { GUI_ShowRdErrorInfo("Reading Ascii Report: " + theRdGateway.ErrorMessage, 0); done = true; break; }
                // Example: a 20-byte reply with 0x77 in byte 2 gives len 18, adds the 15
                // characters at bytes 3 to 17 and asks for more.
                int len2 = baRep.Length - 2;
                progress = true;
                LogAdd(string.Format("rd AR {0:D4}b {1}", noGoodPos, len2 ), theRdGateway.Answer);
                if (baRep[1] > 1)
                {
                    s = "";
                    if (baRep[2] != 0x77) { done = true; }
                    // The overflow test comes before copying, so baNoGood is never written past
                    // asciiBufferSize; a chunk that would exactly fill it is still accepted.
                    if (noGoodPos + Math.Max(len2 - 3, 0) > baNoGood.Length)
                    {
                        GUI_ShowRdErrorInfo("Reading Ascii Report: buffer size exceeded", 0);
                        done = true;
                        break;
                    }
                    for (int i = 3; i < len2; i++)
                    {
                        s += ((char)baRep[i]).ToString();
                        baNoGood[noGoodPos] = baRep[i];
                        noGoodPos++;
                    }
                    theDlg.rtfAscii.Text += s;
                    theDlg.Update();
                    s_SAFReq_ascii_report = true;
                }
                else
                {
                    if (baRep[2] == 0x87)
                    {
                        GUI_ShowRdErrorInfo("Reading Ascii Report", baRep[3]);      
                        done = true;
                        break;
                    }

                    System.Threading.Thread.Sleep(2);
                } 
            }
            LogAdd(string.Format("REPORT finished:  {0} bytes", theDlg.rtfAscii.Text.Count()));
            // Accepting the report sends the CRC32 of the raw report bytes, not of the dialog
            // text. Declining skips validation but still logs off.
            if (GUI_WaitUserResponse(theDlg))
            {
                uint ucrc32 = safUL.CRC_calcCRC32(baNoGood, 0, (uint)noGoodPos);
                LogAdd("Length ascii report: ", noGoodPos.ToString());
                LogAdd("CRC ascii report: ", ucrc32.ToString("X4"));
                GTW_WriteFrame2Safety(safUL.Create_ValidateTheParameters(ucrc32));
                if (!string.IsNullOrEmpty(theDlg.rtfAscii.Text))
                {
                    //clipboard
                    Clipboard.SetText(theDlg.rtfAscii.Text);
                }
                // Validation may take long, so up to 1000 polls are allowed. Ack 8 also accepts
                // any ack from 0x60 to 0x69.
                if (!GTW_WaitAckResponse(8, "Validate the parameters", 1000))
                {
                    SAF_LogOff();
                    theDlg.Hide();
                    theDlg.HideAndClose();
                    return false;
                }
                
                LogAdd("Print preview ascii report");
                theDlg.Hide();
                theDlg.GUI_ShowAsciiPrintPreview(theDlg.rtfAscii.Text);
                //Report to File
                string ff = Path.Combine(theTcpCore.Settings.TheProject.TempProjectFolder, string.Format("SafetyReport{0}.TXT", PSD_core.DateTime_GetNowString()));
                theDlg.FILE_SaveAsciiReport(ff);

                // The core device data is updated only after the validation ack.
                SUC_CopyDataAfterDownload();
            }
            //logoff
            SAF_LogOff();
            theDlg.HideAndClose();
            return true;
    }


        /// <summary>
        /// V2 download: start, login, and send the 778-byte V2 block in four slices, each answered
        /// by ack 11. The block is read back through UL_Block_xxx, then six comparison views are
        /// each verified with command 6. Declining a view or a failed ack ends the download through
        /// DL_ErrorBreak, which logs off. The report steps match DLParameters_V1, and the report is
        /// also saved to the temp folder and opened with a viewer.
        /// </summary>
        public bool DL_Parameters_V2()
        {
             if (!GTW_WriteFrame2Safety(safUL.Create_StartSafetyParameterDownload()))
            {
                GUI_ShowWrErrorInfo(theWrGateway.ErrorMessage, 0);
                return DL_ErrorBreak("", false);
            }
             if (!GTW_WaitAckResponse(1, "Start safety parameter download V2", maxTries)) { return DL_ErrorBreak("", false); }
            //------------------------------
            GTW_WriteFrame2Safety(safUL.Create_Login(theDlg.edtUser.Text, theDlg.edtPassword.Text));
            if (!GTW_WaitAckResponse(3, "Login with username and password", maxTries)) { return DL_ErrorBreak("", false); }
            //------------------------------
            byte[] ban = safUL.Create_TransmitData_V2();//778

            // The CSV export is written before the block is sent.
            if (csvexportDL)
            {
                CSV_DoDownloadExport(ban);
            }
            // Slices at 0, 250, 500 and 750 with lengths 250, 250, 250 and 28 cover bytes 0 to
            // 777.
            GTW_WriteFrame2SafetyV2TD(ban, 0, 250);//idx 0  -> 0 .. 0f9 ( 11 +f9)
            if (!GTW_WaitAckResponse(11, "1. Transmit parameters to device 0", maxTries)) { return DL_ErrorBreak("", false); }
            GTW_WriteFrame2SafetyV2TD(ban, 250, 250);//idx 250
            if (!GTW_WaitAckResponse(11, "2. Transmit parameters to device 250", maxTries)) { return DL_ErrorBreak("", false); }
            GTW_WriteFrame2SafetyV2TD(ban, 500, 250);//idx 500
            if (!GTW_WaitAckResponse(11, "3. Transmit parameters to device 500", maxTries)) { return DL_ErrorBreak("", false); }
            GTW_WriteFrame2SafetyV2TD(ban, 750, 28);//idx 750
            if (!GTW_WaitAckResponse(11, "Transmit parameters to device 750", maxTries)) { return DL_ErrorBreak("", false); }
            //------------------------------
            GTW_WriteFrame2Safety(safUL.Create_RequestParametersForVerification(2));
            if (!GTW_WaitAckResponse(12, "Request parameters for verification V2", maxTries)) { return DL_ErrorBreak("", false); }

            // The read-back uses ack 12 and continue code 0x1C.
            byte[] banOri = UL_Block_xxx(maxTries, 12, 0x1c);
            if (banOri == null) {return DL_ErrorBreak("Block 778 upload failed .. ", false);}
            if (safUL.WIZARD_SetParameterFromPSDuploadV2(banOri))
            {
                LogAdd("Get parameters from PSD upload.. ");
            }
            else
            {
                return DL_ErrorBreak("Invalid parameters from PSD .. ", false);
            }
             
            //get parameters for validation : general group
            string s = "2. Compare general group parameter V2";
            theDlg.GUI_SetNewState(PSDgui_LvDlg.eLcDlgStyle.vbPSDgui_LvDlg_view20, s);
            if (GUI_WaitUserResponse(theDlg))
            {
                GTW_WriteFrame2Safety(6, safUL.Create_VeriFyGroupDeviceV2());
                if (!GTW_WaitAckResponse(6, s, maxTries)) { return DL_ErrorBreak(s, false); }
            }
            else
            {
               // Declining a view counts as a user break and stops the download.
               return DL_ErrorBreak(s, true);
            }
            //1
            s = "3. Compare Axis1 group parameter V2";
            theDlg.GUI_SetNewState(PSDgui_LvDlg.eLcDlgStyle.vbPSDgui_LvDlg_view21, s);
            if (GUI_WaitUserResponse(theDlg))
            {
                GTW_WriteFrame2Safety(6, safUL.Create_VeriFyGroupAxisV2(1));
                if (!GTW_WaitAckResponse(6, s, maxTries)) { return DL_ErrorBreak(s, false); }
            }
            else
            {
                return DL_ErrorBreak(s, true);
            }
            //2 advaned
            s = "4. Compare Axis1 group advanced parameter V2";
            theDlg.GUI_SetNewState(PSDgui_LvDlg.eLcDlgStyle.vbPSDgui_LvDlg_view24, s);
            if (GUI_WaitUserResponse(theDlg))
            {
                GTW_WriteFrame2Safety(6, safUL.Create_VeriFyGroupAxisV2A(1));
                if (!GTW_WaitAckResponse(6, s, maxTries)) { return DL_ErrorBreak(s, false); }
            }
            else
            {
                return DL_ErrorBreak(s, true);
            }

            //3
            s = "5. Compare Axis2 group parameter V2";
            theDlg.GUI_SetNewState(PSDgui_LvDlg.eLcDlgStyle.vbPSDgui_LvDlg_view22, s);
            if (GUI_WaitUserResponse(theDlg))
            {
                GTW_WriteFrame2Safety(6, safUL.Create_VeriFyGroupAxisV2(2));
                if (!GTW_WaitAckResponse(6, s, maxTries)) { return DL_ErrorBreak("", false); }
            }
            else
            {
                return DL_ErrorBreak(s, true);
            }

            //4
            s = "6. Compare Axis2 group advanced parameter V2";
            theDlg.GUI_SetNewState(PSDgui_LvDlg.eLcDlgStyle.vbPSDgui_LvDlg_view25, s);
            if (GUI_WaitUserResponse(theDlg))
            {
                GTW_WriteFrame2Safety(6, safUL.Create_VeriFyGroupAxisV2A(2));
                if (!GTW_WaitAckResponse(6, s, maxTries)) { return DL_ErrorBreak(s, false); }
            }
            else
            {
                return DL_ErrorBreak(s, true);
            }
            //5
            s = "7. Compare Axis3 group parameter V2";
            theDlg.GUI_SetNewState(PSDgui_LvDlg.eLcDlgStyle.vbPSDgui_LvDlg_view23, s);
            if (GUI_WaitUserResponse(theDlg))
            {
                GTW_WriteFrame2Safety(6, safUL.Create_VeriFyGroupAxisV2(3));
                if (!GTW_WaitAckResponse(6, s, maxTries)) { return DL_ErrorBreak(s, false); }
            }
            else
            {
                return DL_ErrorBreak(s, true);
            }

            //6
            s = "8. Compare Axis3 group advanced parameter V2";
            theDlg.GUI_SetNewState(PSDgui_LvDlg.eLcDlgStyle.vbPSDgui_LvDlg_view26, s);
            if (GUI_WaitUserResponse(theDlg))
            {
                GTW_WriteFrame2Safety(6, safUL.Create_VeriFyGroupAxisV2A(3));
                if (!GTW_WaitAckResponse(6, s, maxTries)) { return DL_ErrorBreak(s, false); }
            }
            else
            {
                return DL_ErrorBreak(s, true);
            }
            
             System.Threading.Thread.Sleep(10);
             bool done = false;
            s = "9. Validate safety parameter summary";
             theDlg.GUI_SetNewState(PSDgui_LvDlg.eLcDlgStyle.vbPSDgui_LvDlg_view100, s);
            bool progress = false;
            byte[] baNoGood = new byte[asciiBufferSize];
            int noGoodPos = 0;
            bool s_SAFReq_ascii_report = true; 
            LogAdd("Reading ascii report from SuC");
            LogAdd("BufferSize = " + asciiBufferSize.ToString());
            // Same report loop as in DLParameters_V1.
            while (!done)
            {
                if (s_SAFReq_ascii_report)
                {
                    GTW_WriteFrame2Safety(safUL.Create_RequestParametersForValidation(progress));
                    s_SAFReq_ascii_report = false;
                }
                theRdGateway = theTcpCore.TCP_DoRdObj(9500, 1);
                byte[] baRep = theRdGateway.ReceiveData;
                if (baRep == null) { GUI_ShowRdErrorInfo("Reading Ascii Report: " + theRdGateway.ErrorMessage, 0); done = true; break; }
                int len = baRep.Length - 2;
                progress = true;
                LogAdd(string.Format("rd AR {0:D4}b {1}", noGoodPos, len ), theRdGateway.Answer);
                if (baRep[1] > 1)
                {
                    s = "";
                    if (baRep[2] != 0x77) { done = true; }
                    if (noGoodPos + Math.Max(len - 3, 0) > baNoGood.Length)
                    {
                        GUI_ShowRdErrorInfo("Reading Ascii Report: buffer size exceeded", 0);
                        done = true;
                        break;
                    }
                    for (int i = 3; i < len; i++)
                    {
                        s += ((char)baRep[i]).ToString ();
                        baNoGood[noGoodPos] = baRep[i];
                        noGoodPos++;
                    }
                    theDlg.rtfAscii.Text += s;
                    theDlg.Update();
                    s_SAFReq_ascii_report = true;
                }
                else
                {
                    if (baRep[2] == 0x87)
                    {
                       
                        GUI_ShowRdErrorInfo("Reading Ascii Report", baRep[3]);

                        done = true;
                        break;
                    }

                    System.Threading.Thread.Sleep(2);
                }
            }
            LogAdd(string.Format("REPORT finished:  {0} bytes", theDlg.rtfAscii.Text.Count()));
            // Declining the report skips validation and the report files, but still logs off and
            // returns true.
            if (GUI_WaitUserResponse(theDlg))
            {
                uint ucrc32 = safUL.CRC_calcCRC32(baNoGood, 0, (uint)noGoodPos);
                LogAdd("Length ascii report: ", noGoodPos.ToString());
                LogAdd("CRC ascii report: ", ucrc32.ToString("X4"));
                GTW_WriteFrame2Safety(safUL.Create_ValidateTheParameters(ucrc32));
                if (theDlg.rtfAscii.Text != null)
                {
                    // Here the clipboard copy happens only for text of more than 20 characters.
                    if (theDlg.rtfAscii.Text.Length > 20)
                    {
                        //clipboard
                        Clipboard.SetText(theDlg.rtfAscii.Text);
                    }
                }
                if (!GTW_WaitAckResponse(8, "Validate the parameters", 1000))
                {
                    // A failed validation ack is reported as a user break, which shows an error
                    // box outside batch mode.
                    return DL_ErrorBreak("Validate parameter user break #10", true);
                }

                LogAdd("Print preview ascii report cancelled");
                 
                theDlg.GUI_CreateAsciiProtokoll(theDlg.rtfAscii.Text, ucrc32, safUL.ulDevice.SucSdCardPresent, theTcpCore.DOI);
                string ff = Path.Combine(theTcpCore.Settings.TheProject.TempProjectFolder, string.Format("SafetyReport{0}.TXT", PSD_core.DateTime_GetNowString()));
                //Report to File
                theDlg.FILE_SaveAsciiReport(ff);

                SUC_CopyDataAfterDownload();
                ff = Path.Combine(Path.GetTempPath(), string.Format("SafetyReport{0}.TXT", PSD_core.DateTime_GetNowString()));
                try
                {
                    LogAdd("Save and Show: " + ff);
                    theDlg.FILE_SaveAsciiReport(ff);
                    // The viewer comes from SAF/ReportViewer, default notepad.exe. Any failure to
                    // save the file or start the viewer is ignored.
                    string app = PSD_core.PSD_ServoManager.INI_RdStr("SAF", "ReportViewer", @"notepad.exe");
                    Process.Start(app, ff);
                }
                catch (Exception) {  }
            }
            else
            { /*User break !*/ }
            
            
            SAF_LogOff();
            theDlg.HideAndClose();
            return true;

        }

        /// <summary>
        /// Like V2, but with frame prefix 0x0D, transmit ack 13, read-back ack 14 with continue
        /// code 0x1E, and the V3 comparison views. Start and transmit failures use the
        /// DL_ErrorBreak overload that reports lastAckLogText to batch mode. After log-off it waits
        /// for object 9489/16 to read 0 again.
        /// </summary>
        public bool DL_Parameters_V3()
        {
            if (!GTW_WriteFrame2Safety(safUL.Create_StartSafetyParameterDownload()))
            {
                GUI_ShowWrErrorInfo(theWrGateway.ErrorMessage, 0);
                return DL_ErrorBreak();
            }
            if (!GTW_WaitAckResponse(1, "Start safety parameter download V3", maxTries)) { return DL_ErrorBreak(); }
            //------------------------------
            GTW_WriteFrame2Safety(safUL.Create_Login(theDlg.edtUser.Text, theDlg.edtPassword.Text));
            if (!GTW_WaitAckResponse(3, "Login with username and password V3", maxTries)) { return DL_ErrorBreak() ; }
            //------------------------------
            byte[] ban = safUL.Create_TransmitData_V3();
            
            if (csvexportDL)
            {
                CSV_DoDownloadExport(ban);
            }
            GTW_WriteFrame2SafetyV3TD(ban, 0, 250);//idx 0  -> 0 .. 0f9 ( 11 +f9)
            if (!GTW_WaitAckResponse(13, "1. DL par to PSD SuC    0 V3", maxTries)) { return DL_ErrorBreak(); }
            GTW_WriteFrame2SafetyV3TD(ban, 250, 250);//idx 250
            if (!GTW_WaitAckResponse(13, "2. DL par to PSD SuC  250 V3", maxTries)) { return DL_ErrorBreak(); }
            GTW_WriteFrame2SafetyV3TD(ban, 500, 250);//idx 500
            if (!GTW_WaitAckResponse(13, "3. DL par to PSD SuC  500 V3", maxTries)) { return DL_ErrorBreak(); }
            // The slices cover 847 bytes: 3 × 250 + 97.
            GTW_WriteFrame2SafetyV3TD(ban, 750, 97);//idx 750
            if (!GTW_WaitAckResponse(13, "4. DL par to PSD SuC  750 V3", maxTries)) { return DL_ErrorBreak(); }
            //------------------------------
            GTW_WriteFrame2Safety(safUL.Create_RequestParametersForVerification(3));
            if (!GTW_WaitAckResponse(14, "Request parameters for verification V3", maxTries)) { return DL_ErrorBreak(); }

            byte[] banOri = UL_Block_xxx(maxTries, 14, 0x1e);
            if (banOri == null)
            { 
                return DL_ErrorBreak("Block 844 upload failed .. ", false);
            }
            // 848 is passed to the V3 decoder, as in UL_Parameters_V3.
            if (safUL.WIZARD_SetParameterFromPSDuploadV3(banOri, 848))
            {
                LogAdd("Get parameters from PSD upload.. ");
            }
            else
            {
                return DL_ErrorBreak("Invalid parameters from PSD .. ", false);
            }
            
            //get parameters for validation : general group
            string s = "2. Compare general parameter group V3";
            theDlg.GUI_SetNewState(PSDgui_LvDlg.eLcDlgStyle.vbPSDgui_LvDlg_view30, s);
            if (GUI_WaitUserResponse(theDlg))
            {
                GTW_WriteFrame2Safety(6, safUL.Create_VeriFyGroupDeviceV3());
                if (!GTW_WaitAckResponse(6, s, maxTries)) { return DL_ErrorBreak(s, false); }
            }
            else
            {
                return DL_ErrorBreak(s , true);
            }
            //1
            s = "3. Compare Axis1 parameter group V3";
            theDlg.GUI_SetNewState(PSDgui_LvDlg.eLcDlgStyle.vbPSDgui_LvDlg_view31, s);
            if (GUI_WaitUserResponse(theDlg))
            {
                GTW_WriteFrame2Safety(6, safUL.Create_VeriFyGroupAxisV3(1));
                if (!GTW_WaitAckResponse(6, s, maxTries)) { return DL_ErrorBreak(s, false); }
            }
            else
            {
                return DL_ErrorBreak(s, true);
            }
            //2 advaned
            s = "4. Compare Axis1 advanced parameter group V3";
            theDlg.GUI_SetNewState(PSDgui_LvDlg.eLcDlgStyle.vbPSDgui_LvDlg_view34, s);
            if (GUI_WaitUserResponse(theDlg))
            {
                GTW_WriteFrame2Safety(6, safUL.Create_VeriFyGroupAxisV3A(1));
                if (!GTW_WaitAckResponse(6, s, maxTries)) { return DL_ErrorBreak(s, false); }
            }
            else
            {
                return DL_ErrorBreak(s, true);
            }
            //3
            s = "5. Compare Axis2 parameter group V3";
            theDlg.GUI_SetNewState(PSDgui_LvDlg.eLcDlgStyle.vbPSDgui_LvDlg_view32, s);
            if (GUI_WaitUserResponse(theDlg))
            {
                GTW_WriteFrame2Safety(6, safUL.Create_VeriFyGroupAxisV3(2));
                if (!GTW_WaitAckResponse(6, s, maxTries)) { return DL_ErrorBreak("", false); }
            }
            else
            {
                return DL_ErrorBreak(s, true);
            }

            //4
            s = "6. Compare Axis2 advanced parameter group V3";
            theDlg.GUI_SetNewState(PSDgui_LvDlg.eLcDlgStyle.vbPSDgui_LvDlg_view35, s);
            if (GUI_WaitUserResponse(theDlg))
            {
                GTW_WriteFrame2Safety(6, safUL.Create_VeriFyGroupAxisV3A(2));
                if (!GTW_WaitAckResponse(6, s, maxTries)) { return DL_ErrorBreak(s, false); }
            }
            else
            {
                return DL_ErrorBreak(s, true);
            }
            //5
            s = "7. Compare Axis3 parameter group V3";
            theDlg.GUI_SetNewState(PSDgui_LvDlg.eLcDlgStyle.vbPSDgui_LvDlg_view33, s);
            if (GUI_WaitUserResponse(theDlg))
            {
                GTW_WriteFrame2Safety(6, safUL.Create_VeriFyGroupAxisV3(3));
                if (!GTW_WaitAckResponse(6, s, maxTries)) { return DL_ErrorBreak(s, false); }
            }
            else
            {
                return DL_ErrorBreak(s, true);
            }

            //6
            s = "8. Compare Axis3 advanced parameter group V3";
            theDlg.GUI_SetNewState(PSDgui_LvDlg.eLcDlgStyle.vbPSDgui_LvDlg_view36, s);
            if (GUI_WaitUserResponse(theDlg))
            {
                GTW_WriteFrame2Safety(6, safUL.Create_VeriFyGroupAxisV3A(3));
                if (!GTW_WaitAckResponse(6, s, maxTries)) { return DL_ErrorBreak(s, false); }
            }
            else
            {
                return DL_ErrorBreak(s, true);
            }

            System.Threading.Thread.Sleep(10);
            bool done = false;
            s = "9. Validate safety parameter summary";
            theDlg.GUI_SetNewState(PSDgui_LvDlg.eLcDlgStyle.vbPSDgui_LvDlg_view100, s);
            bool progress = false;
            byte[] baNoGood = new byte[asciiBufferSize];
            int noGoodPos = 0;
            bool s_SAFReq_ascii_report = true;
            LogAdd("Reading ascii report from SuC");
            LogAdd("BufferSize = " + asciiBufferSize.ToString());
            while (!done)
            {
                if (s_SAFReq_ascii_report)
                {
                    GTW_WriteFrame2Safety(safUL.Create_RequestParametersForValidation(progress));
                    s_SAFReq_ascii_report = false;
                }
                theRdGateway = theTcpCore.TCP_DoRdObj(9500, 1);
                byte[] baRep = theRdGateway.ReceiveData;
                if (baRep == null) { GUI_ShowRdErrorInfo("Reading Ascii Report: " + theRdGateway.ErrorMessage, 0); done = true; break; }
                int len = baRep.Length - 2;
                progress = true;
                LogAdd(string.Format("rd AR {0:D4}b {1}", noGoodPos, len), theRdGateway.Answer);
                if (baRep[1] > 1)
                {
                    s = "";
                    if (baRep[2] != 0x77) { done = true; }
                    if (noGoodPos + Math.Max(len - 3, 0) > baNoGood.Length)
                    {
                        GUI_ShowRdErrorInfo("Reading Ascii Report: buffer size exceeded", 0);
                        done = true;
                        break;
                    }
                    for (int i = 3; i < len; i++)
                    {
                        s += ((char)baRep[i]).ToString();
                        baNoGood[noGoodPos] = baRep[i];
                        noGoodPos++;
                    }
                    theDlg.rtfAscii.Text += s;
                    theDlg.Update();
                    s_SAFReq_ascii_report = true;
                }
                else
                {
                    // V3 also treats 0x97 in byte 2 as a report error.
                    if ((baRep[2] == 0x87) || (baRep[2] == 0x97))
                    {

                        GUI_ShowRdErrorInfo("Reading Ascii Report", baRep[3]);   

                        done = true;
                        break;
                    }

                    System.Threading.Thread.Sleep(2);
                }
            }
            LogAdd(string.Format("REPORT finished:  {0} bytes", theDlg.rtfAscii.Text.Count()));
            if (GUI_WaitUserResponse(theDlg))
            {
                uint ucrc32 = safUL.CRC_calcCRC32(baNoGood, 0, (uint)noGoodPos);
                LogAdd("Length ascii report: ", noGoodPos.ToString());
                LogAdd("CRC ascii report: ", ucrc32.ToString("X4"));
                GTW_WriteFrame2Safety(safUL.Create_ValidateTheParameters(ucrc32));
                try
                {
                    if (theDlg.rtfAscii.Text != null)
                    {
                        if (theDlg.rtfAscii.Text.Length > 20)
                        {
                            //clipboard
                            Clipboard.SetText(theDlg.rtfAscii.Text);
                        }
                    }

                }
                catch { }
                if (!GTW_WaitAckResponse(8, "Validate the parameters", 1000))
                {
                    return DL_ErrorBreak("Validate parameter user break #10", true);
                }

                LogAdd("Print preview ascii report cancelled");

                theDlg.GUI_CreateAsciiProtokoll(theDlg.rtfAscii.Text, ucrc32, safUL.ulDevice.SucSdCardPresent, theTcpCore.DOI);
                string ff = Path.Combine(theTcpCore.Settings.TheProject.TempProjectFolder, string.Format("SafetyReport{0}.TXT", PSD_core.DateTime_GetNowString()));
                //Report to File
                theDlg.FILE_SaveAsciiReport(ff);

                SUC_CopyDataAfterDownload();

                ff = Path.Combine(Path.GetTempPath(), string.Format("SafetyReport{0}.TXT", PSD_core.DateTime_GetNowString()));

                try
                {
                    // In batch mode the report goes to a BatchSafetyReport file under
                    // SAF_DOWNLOAD, with its path in ResultStr1. Otherwise it is saved to the temp
                    // folder and shown when SAF/ShowReport is true, which is the default.
                    if (BatchMode_ACTIVE)
                    {
                        theBatchMode.ResultStr1 = Path.Combine(PSD_core.PATH_PSD_ToolData, "SAF_DOWNLOAD", string.Format("BatchSafetyReport{0}.TXT", PSD_core.DateTime_GetNowString()));
                        theDlg.FILE_SaveAsciiReport(theBatchMode.ResultStr1);
                    }
                    else
                    {
                        LogAdd("Save and Show: " + ff);
                        theDlg.FILE_SaveAsciiReport(ff);
                        if (PSD_core.PSD_ServoManager.INI_RdBool("SAF", "ShowReport", true))
                        {
                            string app = PSD_core.PSD_ServoManager.INI_RdStr("SAF", "ReportViewer", @"notepad.exe");
                            Process.Start(app, ff);
                        }
                    }
                }
                catch (Exception ex) { LogAdd(ex.Message); }
            }
            else
            {
  
            }
            //64605018 SpC firmware download timing problem. Restart SuC after DL
            System.Threading.Thread.Sleep(100);
            SAF_LogOff();
            theDlg.GUI_SetNewState(PSDgui_LvDlg.eLcDlgStyle.vbPSDgui_LvDlg_view4000, "Waiting SuC reboot");
            // The progress bar starts at 2000 and follows the nonzero counter read from object
            // 9489/16, every 400 ms. There is no time limit; the loop ends only when the read
            // returns 0, which TCP_Rd_SMC_FPGAARBinaryCnt also returns on read errors.
            uint u32 = 2000;
            theDlg.GUI_SetProgressBar(u32);
            System.Threading.Thread.Sleep(200);
            do
            {
                u32 = TCP_Rd_SMC_FPGAARBinaryCnt();
                if (u32 != 0) { theDlg.GUI_SetProgressBar(u32); }
                Application.DoEvents();
                System.Threading.Thread.Sleep(400);
            }
            while (u32 != 0);
            theDlg.HideAndClose();
            return true;
        }

        /// <summary>
        /// Closes the dialog and logs off. A user break is framed in the log and, outside batch
        /// mode, shown in an error box with errtxt; errtxt is logged in every case. It always
        /// returns false so callers can return it.
        /// </summary>
        bool DL_ErrorBreak(string errtxt, bool userbreak)
        {
            theDlg.HideAndClose();
            SAF_LogOff();
            if (userbreak)
            {
                LogAdd(">>  USER BREAK !!  <<");
                //pop
                if (BatchMode_INACTIVE)
                {
                    theTcpCore.GUI_ShowError("User break !!", string.Format("Safety configuration download{0}{1}", Environment.NewLine, errtxt));
                }
                LogAdd("---------------------");
            }
            LogAdd(errtxt);
            return false;
        }

        /// <summary>
        /// Abort used by V3 protocol failures: logs an empty first part and the last ack label, and
        /// reports that label to batch mode as error 1201.
        /// </summary>
        bool DL_ErrorBreak()
        {
            theDlg.HideAndClose();
            SAF_LogOff();
            SAF_Batch_LogAddErr(1201, Environment.NewLine, lastAckLogText);
            return false;
        }

        #endregion

        #region Change username password
        /// <summary>
        /// Asks for a login, reconnects, starts a parameter session (ack 1), logs in (ack 3), sends
        /// the new pair for index idx and waits up to 10 polls for ack 9. A failed ack 9 shows an
        /// error box with SafLastErrText. Log-off and disconnect happen only when the login ack
        /// succeeded; earlier failures return false directly.
        /// </summary>
        public bool DO_ChangeUserNamepassword(byte idx, string username, string password)
        {
            bool done = false;
            Debug.WriteLine("");
            Debug.WriteLine("DO_ChangeUserNamepassword ..");
            Debug.WriteLine("");

            // Disconnects first; the dialog wait disconnects again, and SRV_Connect2 below reopens
            // the link.
            theTcpCore.TCP.SRV_DisConnect();

            //Login
            theDlg = new PSDgui_LvDlg(PSDgui_LvDlg.eLcDlgStyle.vbPSDgui_LvDlg_password, "Change username password " ,"1. Login", safUL);
            if (TheTcpCore.Settings.DEV_SAF_AutoLogin())
            {
                theDlg.edtUser.Text = "admin";
                theDlg.edtPassword.Text = "password";
                theDlg.edtPassword.PasswordChar = '*';
            }
            if (!GUI_WaitUserResponse(theDlg))
            {
                theDlg.HideAndClose();
                return done;
            }
            string s_username = theDlg.edtUser.Text;
            string s_password = theDlg.edtPassword.Text;
            theDlg.HideAndClose();

            if (!theTcpCore.TCP.SRV_Connect2(" DO_ChangeUserNamepassword"))
            {
                Debug.WriteLine("Connect failed ..");
                return done;
            }
             
            Debug.WriteLine("Connected ..");
            if (!GTW_WriteFrame2Safety(SafUL.Create_StartSafetyParameterDownload()))
            {
                Debug.WriteLine("Send CMD 1  failed");
                return done;
            }
            if (!GTW_WaitAckResponse(1, "Start safety parameter download", 100))
            {
                Debug.WriteLine("Wait Ack CMD 1  failed");
                return done;
            }
            if (!GTW_WriteFrame2Safety(safUL.Create_Login(s_username, s_password)))
			{
                Debug.WriteLine("Write login failed");
				return false;
			}
			//---------------
			if (!GTW_WaitAckResponse(3, "Login with username and password", maxTries)) { theDlg.HideAndClose(); return false; }
            // A failed write of the new pair does not return here; the ack wait that follows
            // decides the result.
            if (!GTW_WriteFrame2Safety(SafUL.Create_UserPwdPair(idx, username, password)))
            {
                done = false;
            }
            if (!GTW_WaitAckResponse(9, "Change Username passwort !", 10))
            {
                done = false;
                string s = string.Format("{1}{0}{2}{0}", Environment.NewLine, "Writing new username password combination", SafLastErrText);
                MessageBox.Show(s, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                done = true;
            }
            SAF_LogOff();
            theTcpCore.TCP.SRV_DisConnect();
            return done;
        }
        #endregion

        public void DO_CloseConnection()
        {
            theTcpCore.TCP.SRV_DisConnect();
        }
        
        private void PrintDocumentOnPrintPage(object sender, PrintPageEventArgs e)
        {
            e.Graphics.DrawString(theDlg.rtfAscii.Text, theDlg.rtfAscii.Font, Brushes.Black, 10, 25);
        }

        /// <summary>
        /// Writes one CSV line per byte, with index, decimal, hex and printable character, to a
        /// timestamped file under SAF_UPLOAD; byte 0x41 at index 7 gives 007;0065;41;A;. The path
        /// is stored as SAF/LastUlExport, and CSV_StartProcess may open the file. Nothing is
        /// written if the tool data folder is missing.
        /// </summary>
        void CSV_DoUploadExport(byte[] b)
        {
            string pn = theTcpCore.Settings.PATH_PSD_ToolData;
            if (!Directory.Exists(pn))
            {
                Debug.WriteLine(string.Format("GUI_SaveLog: {0}  not exists", pn));
                return;
            }

            string pndl = Path.Combine(pn, "SAF_UPLOAD");
            if (!Directory.Exists(pndl))
            {
                try
                {
                    Directory.CreateDirectory(pndl);
                }
                catch (Exception ex) { Debug.WriteLine(ex.Message); return; }
            }
            string file = Path.Combine(pndl, String.Format("SAFULEXPORT{0}.csv", PSD_core.DateTime_GetNowString()));
            int lenb = b.Length;
            StringBuilder sb = new StringBuilder();

            string line = "Adr; Value; Value$;char;";
            try
            {
                sb.AppendLine(line);
                for (int i = 0; i < lenb; i++)
                {
                    line = string.Format("{0};{1};{2};{3};", i.ToString("D3"), b[i].ToString("D4"), b[i].ToString("X2"), Byte2CharStr(b[i]));
                    sb.AppendLine(line);
                }
                File.WriteAllText(file, sb.ToString());
                theTcpCore.Settings.PSD_ServoManager.INI_WrStr("SAF", "LastUlExport", file);
                CSV_StartProcess(file);
            }
            catch (Exception ex) { Debug.WriteLine(ex.Message); }
        }

        /// <summary>
        /// Same format for the download block, under SAF_DOWNLOAD and stored as SAF/LastDlExport.
        /// Errors while writing are dropped without a trace.
        /// </summary>
        void CSV_DoDownloadExport(byte[] b)
        {
            string pn = theTcpCore.Settings.PATH_PSD_ToolData;
            if (!Directory.Exists(pn))
            {
                Debug.WriteLine(string.Format("GUI_SaveLog: {0}  not exists", pn));
                return;
            }

            string pndl = Path.Combine(pn, "SAF_DOWNLOAD");
            PSD_core.DIR_CreateIfNotExist(pndl);
            string file = Path.Combine(pndl, String.Format("SAFDLEXPORT{0}.csv", PSD_core.DateTime_GetNowString()));
            int lenb = b.Length;

            StringBuilder sb = new StringBuilder();
            
            string line = "Adr; Value; Value$;char";
            try
            {
                sb.AppendLine(line);
                byte vb;
                for (int i = 0; i < lenb; i++)
                {
                    vb = b[i];
                    line = string.Format("{0};{1};{2};{3};", i.ToString("D3"), vb.ToString   ("D4"), vb.ToString("X2"), Byte2CharStr(vb));
                    sb.AppendLine(line);
                }
                File.WriteAllText(file, sb.ToString());
                theTcpCore.Settings.PSD_ServoManager.INI_WrStr("SAF", "LastDlExport", file);
                CSV_StartProcess(file);
            }
            catch  {  }
        }

        /// <summary>
        /// Opens the file only when SAF/ShowCsvExport is true (default false), with xdg-open on
        /// Unix and the shell file association elsewhere.
        /// </summary>
        void CSV_StartProcess(string filepath)
        {
            bool done = theTcpCore.Settings.PSD_ServoManager.INI_RdBool("SAF", "ShowCsvExport", false);
            if (!done) return;
            try
            {
                if (Environment.OSVersion.Platform == PlatformID.Unix) Process.Start("xdg-open", "\"" + filepath + "\""); else Process.Start(filepath);
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Printable ASCII 0x20 to 0x7E becomes its character and anything else an empty string, so
        /// the char column can be blank.
        /// </summary>
        string Byte2CharStr(byte b)
        {
            if ((b >= 0x20) & ((b < 0x7f)))
            {
                return ((char)b).ToString();
            }
             else
            {
                return "";
            }
        }

        /// <summary>
        /// UserBreak is the starting value in GTW_WaitFWDoneResponse. It stays so when that loop
        /// ends because the log window was closed.
        /// </summary>
        public enum eFwDlDownResult
        {
            UserBreak = 0 ,
            DeviceResponseError = 10, 
            FirmwareDownloadSuccesfully = 100,
        }
    }
}
