/*
 * Carries one write-object request and its reply. A constructor looks up the object in the global
 * cache, records the value to write, and builds the binary send frame. SetAnswer later takes the
 * reply from the socket, checks the CRC, and classifies it as ACK or NAK while setting ErrorNo and
 * ErrorMessage. The answer properties are all derived from ErrorNo and the answer type. ErrorNo
 * starts at -1, so a command that never got an ACK never counts as valid.
 */
using System;
using System.Linq;
using System.Net.Sockets;



using DorveRel;  // PSD_Object

namespace LormeVel
{
    public class PSD_Tcp_Do_WrObjCmd
    {
        PSD_Tcp_Core theTcpCore;


        PSD_Object obj;
        PSD_BinProt.SendFrame sendFrame;

        public PSD_BinProt.SendFrame SendFrame { get { return sendFrame; } }

        public string ErrorMessage;
        /// <summary>
        /// Error codes set here: 0 for ACK, -1 for no answer yet, -2 for a missing object, 65536
        /// for a receive exception, 65537 for a CRC error, 65540 for a short NAK, and otherwise the
        /// two-byte code from a NAK.
        /// </summary>
        public int ErrorNo;

        byte[] binaryAnswer;
        int binayAnswerLen;
        eBinAnswerType binaryAnswerType;

        public int SendedBytes { get; set; }
        public int ReceivedBytes { get; set; }
        public int ExecutionTime {get;set;}

        byte[] receiveData;
        public byte[] ReceiveData { get { return receiveData; } }

        PSD_core.PSD_ConvertRes answerRes;


        // ******************************************************************
        DateTime timestamp;


        public PSD_Tcp_Do_WrObjCmd(int idx, int sidx, String value, PSD_Tcp_Core thetcpcore)
        {
            theTcpCore = thetcpcore;

            obj = thetcpcore.GLOBAL_PSD_GetObjFromCache(idx, sidx);

            // Builds a frame only for a valid cached object. The error branch still reads
            // obj.Index, so it relies on the cache returning an object rather than null.
            if (obj.IsValid)
            {
                obj.ValueToWrite = value;

                sendFrame = PSD_BinProt.PSD_BuildWrObjFrame(obj, value);


                ErrorNo = -1;
                ErrorMessage = "";

                binaryAnswerType = eBinAnswerType.undefined;
                binayAnswerLen = 0;

                ExecutionTime = 0;
            }
            else
            {
                ErrorMessage = string.Format(" # ERROR: No obj 0x{0}.{1} found in global cache !", 
                    obj.Index.ToString("X4"), obj.SubIndex);
                ErrorNo = -2;
                sendFrame.ErrorNO = -2;
            }

        }

        // Remark:
        public PSD_Tcp_Do_WrObjCmd(int idx, int sidx, String value, String rem, PSD_Tcp_Core thetcpcore)
        {
            // Unlike the first constructor, this one builds the frame without checking IsValid,
            // and rem is not used.
            obj = thetcpcore.GLOBAL_PSD_GetObjFromCache(idx, sidx);
            obj.ValueToWrite = value;

            sendFrame = PSD_BinProt.PSD_BuildWrObjFrame(obj, value);


            ErrorNo = -1;
            ErrorMessage = "";

            binaryAnswerType = eBinAnswerType.undefined;
            binayAnswerLen = 0;

            ExecutionTime = 0;
        }

        // Constructor for any Datatyp ( last parameter is Remark )
        public PSD_Tcp_Do_WrObjCmd(int idx, int sidx, byte[] value, String rem, PSD_Tcp_Core thetcpcore)
        {
            theTcpCore = thetcpcore;

            // get PSD obj
            obj = theTcpCore.GLOBAL_PSD_GetObjFromCache(idx, sidx);

            // ValueToWrite is not set for byte values, so WrObjStr and LogStr show whatever the
            // object held before.
            sendFrame = PSD_BinProt.PSD_BuildWrObjFrame(obj, value);


            ErrorNo = -1;
            ErrorMessage = "";

            binaryAnswerType = eBinAnswerType.undefined;
            binayAnswerLen = 0;

            ExecutionTime = 0;
        }



        // ********************************************************************


        // SetAnswer()
        //  - set the receive data
        public bool SetAnswer(Socket srv)
        {
            // Acts only when more than 4 bytes are waiting. Otherwise it returns false without
            // reading anything.
            if (srv.Available > 4)
            {
                // The buffer is sized to the bytes available at this moment, so a reply that
                // arrives in parts is cut at that length.
                receiveData = new byte[srv.Available];
                timestamp = DateTime.Now;
                try
                {
                    ReceivedBytes = srv.Receive(receiveData);

                    // check binary protocol
                    binaryAnswerType = (eBinAnswerType)receiveData[0];

                }
                catch (Exception ex)
                {
                    binaryAnswerType = eBinAnswerType.undefined;
                    ErrorNo = 65536;
                    ErrorMessage = ex.Message;
                    LOG_AddErrLine("EXCEPTION - received bytes !");
                }

                // set binary answer (UALL read Value)
                binayAnswerLen = receiveData[1] + 1;
                int availableAnswerLen = Math.Max(0, Math.Min(ReceivedBytes, receiveData.Length) - 2);
                if (binayAnswerLen > availableAnswerLen)
                    binayAnswerLen = availableAnswerLen;
                binaryAnswer = new byte[binayAnswerLen];
                System.Buffer.BlockCopy(ReceiveData, 2, binaryAnswer, 0, binayAnswerLen);


                // A CRC failure ends the exchange with the error fields set (as in the read
                // command), so a corrupted frame is never taken as an ACK.
                if (PSD_BinProt.CRC_IsOK(ref receiveData, ReceivedBytes) == false)
                {
                    ErrorNo = 65537;
                    ErrorMessage = "CRC ERROR";
                    LOG_AddErrLine("");
                    return true;
                }

                // success - ACK received
                if (binaryAnswerType == eBinAnswerType.ACK)
                {
                    obj.Value = "ACK";
                    ErrorNo = 0;
                    return true;
                }

                // NAK - MEANS OBJ WAS NOT WRITTEN   ( without response check )
                if (AnswerIsNAK)
                {
                    // derive error Nr from answer
                    obj.Value = "";
                    if (ReceivedBytes > 3)
                    {
                        // The error number is big-endian. For example, bytes 0x01 and 0x02 give
                        // 258.
                        ErrorNo = ReceiveData[2] * 256 + ReceiveData[3];
                        ErrorMessage = PSD_core.PSD_GetErrorText(ErrorNo);
                    }
                    else
                    {
                        ErrorNo = 65540;
                        ErrorMessage = " rec bytes <= 3";
                    }

                    // DO NOT write this, because lots of space (for timer, too)
                    if (PSD_core.LOG_DoNot_ADD_NakError == false)
                        LOG_AddErrLine("NAK Error");

                    return true;
                }
            }

            // Also reached when the CRC is fine but the type is neither ACK nor NAK. ErrorNo then
            // stays as it was.
            return false;
        }

        /// <summary>
        /// Only an ACK in SetAnswer sets ErrorNo to 0.
        /// </summary>
        public bool AnswerIsValid { get { return ErrorNo == 0 ? true : false; } }

        public bool AnswerIsNAK { get { return binaryAnswerType == eBinAnswerType.NAK ? true : false; } }
        public bool AnswerIsValidOrNAK { get { return AnswerIsValid || AnswerIsNAK; } }

        public bool AnswerError { get { return ErrorNo != 0 ? true : false; } }

        public PSD_Object TheObj { get { return obj; } }
        public string WrObjStr {
            get
            {
                return string.Format("wrObj 0x{0}.{1} = {2}",
                    obj.Index.ToString("X4"), obj.SubIndex, obj.ValueToWrite);
            }
        }

        public string LogStr
        {
            get
            {
                // Unlike WrObjStr, this shows the subindex as two hex digits and adds the object
                // name.
                return string.Format("w 0x{0}.{1} = {2} // {3}",
                    obj.Index.ToString("X4"), obj.SubIndex.ToString("X2"), obj.ValueToWrite, obj.Name);
            }
        }

        void LOG_AddErrLine(String rem)
        {
            PSD_core.LOG_AddErrLine(
                string.Format(" # ERR: {0} {1} // {2}",
                WrObjStr,
                ErrorMessage, rem));
        }
    }
}
