using System;
using System.Diagnostics;

namespace LormeVel
{
    /// <summary>
    /// Status object for the FS module (upload and download)
    /// </summary>
    public class PSD_Tcp_ULDL_Status
    {
        uint status, errno;
        public string ErrStr1, ErrStr2, ErrStr3; /* for user information */
        public string REM; /* for failure/status explanation*/
        /// <summary>
        /// default is invalid
        /// </summary>
        public PSD_Tcp_ULDL_Status()
        {
            Reset();            
        }
        void Reset()
        {
            // uint.MaxValue makes InvalidStatus true, and errno 0xffff makes Error true and maps
            // to the invalid-status text.
            this.status = uint.MaxValue;
            errno = 0xffff;
            ErrStr1 = ErrStr2 = ErrStr3 = REM = string.Empty;
            return;
        }
        /// <summary>
        /// Init-value from status-word
        /// </summary>
        /// <param name="v"></param>
        public PSD_Tcp_ULDL_Status(uint v)
        {
            // Unlike the parsing constructor, the whole 32-bit word is kept as status, and errno
            // is its upper 16 bits. For example, 0x00020001 gives errno 2.
            this.status = v;
            errno = status;
            errno >>= 16;            
        }
        /// <summary>
        /// Init Status from the status-word of the previous command
        /// </summary>
        /// <param name="o"></param>
        public PSD_Tcp_ULDL_Status(PSD_Tcp_Do_RdObjCmd o)
        {
            Reset();
            // A null command leaves the invalid defaults from Reset in place.
            if (o == null) return;
            try
            {
                // Decimal text is expected. Null, empty, negative, non-numeric or over-range
                // answers throw and are handled below.
                uint tmp = uint.Parse(o.Answer);                
                // Only the low byte is kept as status, so bits 8 to 15 are dropped. For example,
                // the answer "196611" (0x00030003) gives status 3 and errno 3.
                this.status = tmp & 0xff;
                errno = tmp; errno >>= 16;
            }
            catch (Exception e)
            {
                // These are the same markers Reset sets, so any parse failure reads as an invalid
                // status, and GetErrorStr reports it.
                this.status = uint.MaxValue;
                errno = 0xffff;
                Debug.WriteLine(e.Message);
            }
        }
        /// <summary>
        /// LANRAVO-Statuswort 
        /// STATUS:   XXXX XXXX   \\ bit15-8 error no
        /// BITNR:    7654 3210   \\ bit7-0   Status
        /// XXXX XXXX XXXX XXXX BREM 1 CFO CBY CTR CST
        /// dabei ist
        /// B  BUSY
        ///  0: No command must be sended while the last command is busy
        ///  1: It is allowed to send a command
        /// R  RDY
        ///  0: FS is not ready for operation
        ///  1: FS is ready for operation,
        /// EM Error Or Message
        ///  0: No Message or Valid Error Code
        ///  1: Error- or Informationmessage from FS' Operation occured   
        /// Bit 1 - Res          Reserved
        /// CFO    CommandFileOpen      File is open for download or upload   
        /// CBY    CommandBusy          command periferie is processing  
        /// CTR    CommandTransfer      command periferie is processing download or upload
        /// CST    CommandSuccess       previous command successfully processed, 
        ///                                                                   error occured when it is 0
        ///                                                                   no message is a valid status
        /// </summary> 
        public bool InvalidStatus { get { return ((status & 0xffff) > 0xf); } }

        public bool CMDprocessRunning //asking in progress
        {
            get
            {
                // This is the exact complement of FS_Ready and depends only on bit 0.
                return ((status & 0x1) == 0);
            }
        }

        public bool FS_Ready
        {
            get
            {
                return ((status & 0x1) == 0x01);
            }
        }
        /// <summary>
        /// bit-1: CST
        /// </summary>
        public bool FS_Success
        {
            get
            {
                return ((status & 0x2) == 2);
            }
        }
        /// <summary>
        /// bit-0: RDY, bit-1: CST
        /// </summary>
        public bool FS_ReadyAndSuccess
        {
            get
            {
                return ((status & 0x3) == 3);
            }
        }
        /// <summary>
        /// true when statusbyte is 1 or 3
        /// </summary>
        public bool FS_ReadyOrSuccess
        {
            get
            {
                // This is true for low bits 01 or 11, and false for 10 (success without ready).
                if ((status & 0x3) == 3) return true;
                else return FS_Ready;
            }
        }
        public bool FS_ReadyAndSuccesIgnoreError
        {
            get
            {
                return ((status & 0x3) == 3);
            }
        }
        public bool FS_FileOpen
        {
            get
            {
                return ((status & 0x4) == 0x4);
            }
        }
        public bool FS_Download //upload active
        {
            get
            {
                return ((status & 0x8) == 0x8);
            }
        }
        public bool FS_ReadyForDownload //DownloadCommand allowed
        {
            get
            {
                // Mask 0xf3 ignores bits 2 and 3 (file open, transfer). Bits 0 and 1 must be set
                // and bits 4 to 7 clear. For example, 0x0B passes and 0x13 fails.
                if ((((status & 0xf3) == 3) ||
                    ((status & 0xf3) == 0x03))) return true; //status == 3 until PowerOfPCU
                return false;
            }
        }
        public bool FS_ReadyForUpload //not download, CommandRdy and FileOpen and 
        {
            get
            {
                // Bits 0, 1, 2 and 4 must all be set, and bit 3 is ignored, so both 0x17 and 0x1F
                // pass.
                if ((((status & 0x17) == 0x17) ||
                    ((status & 0x17) == 0x17))) return true;
                return false;
            }
        }
        public bool FS_ReadyForValidCRC
        {
            get
            {
                // This gives the same result as FS_ReadyAndSuccess.
                if (((status & 0x03) == 3) || ((status & 0x03) == 0x03)) return true;
                return false;
            }
        }
        /// <summary>
        /// True when error is different from 0x00
        /// </summary>
        public bool Error { get { return (errno != 0x00); } }

        /// <summary>
        /// More precise information about the errors occured
        /// </summary>
        public ushort ErrorNo { get { return (ushort)errno; } }

        /// <summary>
        /// more user friendly description of the error no
        /// </summary>
        /// <returns></returns>
        public string GetErrorStr()
        {
            // errno never exceeds 0xffff, since it is either a 16-bit shift result or the reset
            // value.
            if (errno == 0) return "OK - No FS ERROR";
            else if (errno == 1) return "FS ERROR EOF";
            else if (errno == 2) return "FS ERROR DISK FULL";
            else if (errno == 3) return "FS ERROR INVALID PAR";
            else if (errno == 4) return "FS ERROR NOT SUPPORTED CMD";
            else if (errno == 5) return "FS ERROR WRITE ONLY";
            else if (errno == 6) return "FS ERROR READ ONLY";
            else if (errno == 7) return "FS ERROR READ ERROR";
            else if (errno == 8) return "FS ERROR WRITE ERROR";
            else if (errno == 9) return "FS ERROR FILE ALREADY OPEN";
            else if (errno == 13) return "FS ERROR FILE IS NOT OPEN";
            else if (errno == 14) return "FS ERROR CANT OPEN FILE";
            else if (errno == 15) return "FS ERROR ACCESS DENIED";
            else if (errno == 16) return "FS cannot close file";
            else if (errno == 32) return "FS access denied";
            else if (errno == 33) return "FS directory not exit";
            else if (errno == 34) return "FS directory is not open";
            else if (errno == 0xffff) return "ERROR  INVALID STATUS OBJECT";
            else return string.Format("FS ERROR {0} UNKNOWN", errno);
        }
        /// <summary>
        /// Converted to printable string
        /// </summary>
        public string Status { get { return status.ToString("X4"); } }
    }
}
