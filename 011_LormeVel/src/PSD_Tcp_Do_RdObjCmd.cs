/*
 * Handles one read-object exchange over TCP. The constructor builds the read frame for an index
 * and subindex and takes the matching object from the cache. SetAnswer then reads whatever the
 * socket holds, checks its length and CRC, and either stores the decoded value in that cached
 * object or takes the device error code from a NAK. ErrorNo is 0 for a valid answer and -1 before
 * any answer; codes 65536 to 65540 mark local receive, CRC, length, conversion and short-NAK
 * errors.
 */
using System;
using System.Net.Sockets;

namespace LormeVel {
    public class PSD_Tcp_Do_RdObjCmd {
        PSD_Tcp_Core theTcpCore;
        DorveRel.PSD_Object obj;
        PSD_BinProt.SendFrame sendFrame;

        // Output
        public string ErrorMessage;
        public int ErrorNo;
        private byte[] binaryAnswer;
        private int binayAnswerLen;
        private byte[] receiveData;
        private DorveRel.PSD_core.PSD_ConvertRes answerRes;
        public int SendedBytes { get; set; }
        public int ReceivedBytes { get; set; }
        public int ExecutionTime { get; set; }
        System.DateTime timestamp;
        private eBinAnswerType binaryAnswerType;

        // Properties
        public PSD_BinProt.SendFrame SendFrame { get { return sendFrame; } }
        public byte[] ReceiveData { get { return receiveData; } }

        // Constructor
        public PSD_Tcp_Do_RdObjCmd(int idx, int sidx, PSD_Tcp_Core thetcpcore) {
            theTcpCore = thetcpcore;
            ResetCmd(idx, sidx);
        }

        // Methods
        private void ResetCmd(int idx, int sidx) {
            sendFrame = PSD_BinProt.PSD_BuildRdObjFrame(idx, sidx);
            obj = theTcpCore.GLOBAL_PSD_GetObjFromCache(idx, sidx);
            // -1 means no answer has been processed yet, so AnswerIsValid stays false until a good
            // response arrives.
            ErrorNo = -1;
            ErrorMessage = "";
            binaryAnswerType = eBinAnswerType.undefined;
            binayAnswerLen = 0;
            ExecutionTime = 0;
        }

        /// <summary>
        /// Returns false when 4 or fewer bytes are waiting, so the caller can poll again, or when a
        /// full message is neither RSP nor NAK. Every other path returns true with ErrorNo set, and
        /// on errors it clears the object's value.
        /// </summary>
        public bool SetAnswer(Socket srv) {
            // Answer datalength
            if (srv.Available > 4) {
                this.receiveData = new byte[srv.Available];
                timestamp = System.DateTime.Now;
                // Read Message
                try {
                    ReceivedBytes = srv.Receive(this.receiveData);
                    // The first byte of the frame holds the answer type.
                    this.binaryAnswerType = (eBinAnswerType)(this.receiveData[0]);
                } catch (Exception ex) {
                    this.binaryAnswerType = eBinAnswerType.undefined;
                    ErrorNo = 65536;
                    ErrorMessage = ex.Message;
                }
                // Parse Message
                this.binayAnswerLen = receiveData[1] + 1;
                // The second byte holds the payload length minus one, and the payload starts at
                // offset 2. For example, a value of 3 means four payload bytes at offsets 2 to 5,
                // so at least 6 bytes must have been received.
                if (ReceivedBytes < 2 || ReceivedBytes > this.receiveData.Length || 2 + this.binayAnswerLen > ReceivedBytes) {
                    this.binayAnswerLen = 0;
                    this.binaryAnswer = new byte[0];
                    ErrorNo = 65538;
                    ErrorMessage = "ERR: answer length";
                    this.obj.Value = "";
                    return true;
                }
                this.binaryAnswer = new byte[this.binayAnswerLen];
                // The CRC that follows is checked over all received bytes, not just the copied
                // payload.
                Buffer.BlockCopy(this.ReceiveData, 2, binaryAnswer, 0, this.binayAnswerLen);
                // CRC check
                if (!PSD_BinProt.CRC_IsOK(ref this.receiveData, ReceivedBytes)) {
                    ErrorNo = 65537;
                    ErrorMessage = "CRC ERROR";
                    this.obj.Value = "";
                    return true;
                }
                if (this.binaryAnswerType == eBinAnswerType.RSP) {
                    this.ErrorNo = 0;
                    // Decodes the payload from offset 0 using the cached object's own type
                    // information.
                    answerRes = DorveRel.PSD_core.PSD_GetValueFromByteArray(obj, this.binaryAnswer, 0);
                    if (answerRes.ConvertOK == true) {
                        this.obj.Value = answerRes.Value;
                    } else {
                        this.obj.Value = "";
                        ErrorNo = 65539;
                        ErrorMessage = "ERR: value converting";
                    }
                    return true;
                } else if (AnswerIsNAK) {
                    if (ReceivedBytes > 3) {
                        // The NAK code is big-endian in bytes 2 and 3: 0x01 and 0x2A give 298,
                        // which is then mapped to a text.
                        this.ErrorNo = ((ushort)this.ReceiveData[2]) * 256 + (ushort)this.ReceiveData[3];
                        this.ErrorMessage = DorveRel.PSD_core.PSD_GetErrorText(this.ErrorNo);
                        this.obj.Value = "";
                    } else {
                        ErrorNo = 65540;
                        ErrorMessage = "NAK Error";
                        this.obj.Value = "";
                    }
                    return true;
                }
            }
            return false;
        }

        // Properties
        public Boolean AnswerIsNAK { get { return (binaryAnswerType == eBinAnswerType.NAK); } }
        public Boolean AnswerIsValid { get { return ErrorNo == 0; } }
        public Boolean AnswerIsValidOrNAK { get { return AnswerIsValid || AnswerIsNAK; } }
        public DorveRel.PSD_Object TheObj { get { return obj; } }
        public string Answer { get { return obj.Value.ToString(); } }
        public byte[] AnswerBin { get { return binaryAnswer; } }
        public int AnswerBinLen { get { return binayAnswerLen; } }
        /// <summary>
        /// Formats the index as four hex digits and the subindex as two, so index 0x1A00 with
        /// subindex 1 gives "rd Obj 0x1A00.01 // &lt;name&gt;".
        /// </summary>
        public string RdObjStr { get { return string.Format("rd Obj 0x{0}.{1} // {2}", obj.Index.ToString("X4"), obj.SubIndex.ToString("X2"), obj.Name); } }
        public string LogStr { get { return string.Format("r 0x{0}.{1} // {2}", obj.Index.ToString("X4"), obj.SubIndex.ToString("X2"), obj.Name); } }
    }
}
