/*
 * Builds binary request frames for a device protocol and parses the reply read from a TCP socket.
 * One command object holds one frame, filled either by the block constructor or by one of the
 * FRAME_Build methods through PSD_BinProt. Bytes2Send exposes the frame's bytes for sending.
 * SetAnswer then reads what the socket has buffered, checks the length and CRC, and classifies the
 * reply by its first byte. ErrorNo starts at -1 and becomes 0 only for a reply of type ACK, RSP or
 * LRSP that passes both checks, which is what AnswerIsValid reports.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Net.Sockets;
using DorveRel;

namespace LormeVel {
  public class PSD_Tcp_Do_SendFrameCmd {

  #region Properties
  private PSD_BinProt.SendFrame frame; // send buffer
  public int SendedBytes  { get; set; }  // no of sended bytes
  public int ReceivedBytes  { get; set; }  // no of received bytes
  public string ErrorMessage; // return error message
  public int ErrorNo; // return error code
  private Byte[] binaryAnswer; // this is the answer
  private int binayAnswerLen;  // len of answer array
  private eBinAnswerType binaryAnswerType; // AA:ACK, 6A:RSP, 99:NAK
  public int ExecutionTime { get; set; }          // time elapsed
  private byte[] receiveData; 
  public byte[] ReceiveData {
    get { return this.receiveData; }
  }
  private DateTime timestanp;

  public byte[] Bytes2Send { get { return this.frame.array; } }

  public void SetFrame(PSD_BinProt.SendFrame newframe) { this.frame = newframe; }
  public PSD_BinProt.SendFrame GetFrame() { return this.frame; }
  #endregion
  //------------------------------------------------------------------------------
  #region Constructor
  public PSD_Tcp_Do_SendFrameCmd(byte[] barray, uint offset, int blocksize) {
      this.frame = PSD_BinProt.BuildFileBlockFrame2(barray, offset, blocksize);
      this.Init();
  }
  public PSD_Tcp_Do_SendFrameCmd() { this.Init(); }
  private void Init() {
      // Starting at -1 keeps AnswerIsValid false until SetAnswer has accepted a reply.
      this.ErrorNo = -1;
      this.ErrorMessage = "";
      this.binaryAnswerType = eBinAnswerType.undefined;
      this.binayAnswerLen = 0;
      this.ExecutionTime = 0;
  }
  #endregion
  //------------------------------------------------------------------------------
  #region Frame Generation
  /// <summary>
  /// Rd_Scope_status_FB_Addr    := 5174;
  /// Rd_Ssa_status_FB_Addr      := 5177;
  /// </summary>
  public void FRAME_BuildRdScopeStatusFrame() {
    /*
    D8 A430 180A 2401 8001 2401 8002 2401 8006
*/
    this.frame = PSD_BinProt.GetNewFrameType(0xA4, 13);
    // Payload bytes are placed by counting back from frame.len, so they follow whatever header
    // GetNewFrameType wrote. The bytes follow the pattern in the comment above, and CRC_Calc must
    // run only after every byte is set.
    this.frame.array[frame.len - 12] = 0x08;
    this.frame.array[frame.len - 11] = 0x24;
    this.frame.array[frame.len - 10] = 0x80;
    this.frame.array[frame.len - 9] = 0x01;

    this.frame.array[frame.len - 8] = 0x24;
    this.frame.array[frame.len - 7] = 0x80;
    this.frame.array[frame.len - 6] = 0x02;
    this.frame.array[frame.len - 5] = 0x24;

    this.frame.array[frame.len - 4] = 0x80;
    this.frame.array[frame.len - 3] = 0x06;

    PSD_BinProt.CRC_Calc(ref this.frame);
      this.frame.ErrorNO = 0;
  }

  public void FRAME_BuildRdSSaStatusFrame() {
    /*
     * D8 A430 180A 2401 A101 2401 A102 2401 A103
     */
    this.frame = PSD_BinProt.GetNewFrameType(0xA4, 13);
    // Same layout as the scope status frame; only the middle bytes of each entry differ.
    this.frame.array[frame.len - 12] = 0x08;
    this.frame.array[frame.len - 11] = 0x24;
    this.frame.array[frame.len - 10] = 0xA1;
    this.frame.array[frame.len - 9] = 0x01;

    this.frame.array[frame.len - 8] = 0x24;
    this.frame.array[frame.len - 7] = 0xA1;
    this.frame.array[frame.len - 6] = 0x02;
    this.frame.array[frame.len - 5] = 0x24;

    this.frame.array[frame.len - 4] = 0xA1;
    this.frame.array[frame.len - 3] = 0x03;

    PSD_BinProt.CRC_Calc(ref this.frame);
    this.frame.ErrorNO = 0;
  }

  public void FRAME_BuildRdScopeValuesFrame(int chno, bool is8ByteDatatype, int countvalues) {
    /* built simpel frame to read countvalues times the same webserver value. This is easier for
     * simulation measurement acquisition
     * A430 041C 2401 80NN 2403 2401 80NN 2403
     *           2401 80NN 2403 2401 80NN 2403
     *           2401 80NN 2403 2401 80NN 2403
     *           xxxx*/
    byte inframelen = (byte) (/*2401 80 NN 2403*/4 + /*count*/countvalues * 3);
    // With countvalues = 3, inframelen = 4 + 3*3 = 13, the same size the fixed status frames use.
    this.frame = PSD_BinProt.GetNewFrameType(0xA4, inframelen);

    // The channel selects the second byte of each entry: chno 0 gives 0x8F and chno 1 gives 0x90.
    byte byteNN = (byte)(0x008F + chno);
    byte typeBits_2403 = (byte)0x03;
    if (is8ByteDatatype)
        typeBits_2403 = (byte)0x05;
    // This is the first byte of the payload area. For inframelen 13 it is frame.len - 12, the same
    // slot the status frames use for their length byte.
    int startofR8Values = this.frame.len - inframelen + 1;

        // len without length and cmd
    this.frame.array[startofR8Values] = (byte)(inframelen - 5);
    int idx = this.frame.len - (2/*CRC*/+/*3403 CRC*/4);
    for (int i = 0; i < countvalues; i++) {
      // Each value takes 3 bytes starting one past idx. So i = 0 writes startofR8Values+1..+3 and
      // i = 1 writes +4..+6, directly after the length byte.
      idx = startofR8Values + (i * 3); // 2401, 8000, 2403
      this.frame.array[idx + 1] = 0x24;
      this.frame.array[idx + 2] = byteNN;
      this.frame.array[idx + 3] = typeBits_2403;
    }
    PSD_BinProt.CRC_Calc(ref this.frame);
    this.frame.ErrorNO = 0;
  }
  /// <summary>
  /// max of 4 could be used
  /// </summary>
  public void FRAME_STM_BuildRdScopeValuesFrame(int usedChannels, int idx1, int sidx1,
    int idx2, int sidx2, int idx3, int sidx3, int idx4, int sidx4) {
      // Three bytes per channel. For example, 4 channels give 12 data bytes, inFrameLen 16 and a
      // length byte of 11.
      byte data1Len = (byte) (usedChannels * 3); // IDX: 00-09F SIDX MOD 9
      byte inFrameLen = (byte)(data1Len + 4 /*A4 LEN H0014*/);
      this.frame = PSD_BinProt.GetNewFrameType(0xA4, inFrameLen);
    byte startPos = (byte)(this.frame.len - inFrameLen + 1);
    this.frame.array[startPos] = (byte)(data1Len - 1); // without length and cmd AAbb   numbytes + (-1 beacsue numbytes already include H0001)
    if (usedChannels > 0) {
      // The pre-increment writes the first byte just after the length byte. Each channel takes idx
      // high byte, idx low byte, then sidx low byte. Channels beyond the fourth are never written.
      this.frame.array[++startPos] = (byte)((idx1 & 0xFF00) >> 8);
      this.frame.array[++startPos] = (byte)(idx1 & 0x00FF);
      this.frame.array[++startPos] = (byte) (sidx1 & 0x00FF);
    }
    if (usedChannels > 1) {
      this.frame.array[++startPos] = (byte)((idx2 & 0xFF00) >> 8);
      this.frame.array[++startPos] = (byte)(idx2 & 0x00FF);
      this.frame.array[++startPos] = (byte) (sidx2 & 0x00FF);
    }
    if (usedChannels > 2) {
      this.frame.array[++startPos] = (byte)((idx3 & 0xFF00) >> 8);
      this.frame.array[++startPos] = (byte)(idx3 & 0x00FF);
      this.frame.array[++startPos] = (byte) (sidx3 & 0x00FF);
    }
    if (usedChannels > 3) {
      this.frame.array[++startPos] = (byte)((idx4 & 0xFF00) >> 8);
      this.frame.array[++startPos] = (byte)(idx4 & 0x00FF);
      this.frame.array[++startPos] = (byte) (sidx4 & 0x00FF);
    }
    PSD_BinProt.CRC_Calc(ref this.frame);
  }
  #endregion
  //------------------------------------------------------------------------------
  /// <param name="srv">socket</param>
  /// <returns>true if an answer come in</returns>
  public bool SetAnswer(Socket srv) {
    // With 4 or fewer bytes buffered, nothing is read and false is returned, so a caller can poll
    // again later.
    if (srv.Available > 4) {
      // The buffer is sized to what is available at this moment, so one call reads at most that
      // many bytes.
      receiveData = new byte[srv.Available];
      timestanp = DateTime.Now;
      try {
        ReceivedBytes = srv.Receive(receiveData);
        binaryAnswerType = (eBinAnswerType) receiveData[0];
      }
      catch (Exception exception) {
        binaryAnswerType = eBinAnswerType.undefined;
        ErrorNo = 0x00010000;
        ErrorMessage = exception.Message;
      }
      // Byte 1 gives the payload length minus one. For example, byte 1 = 5 means 6 payload bytes
      // copied from offset 2, which needs at least 8 received bytes to pass the check below.
      binayAnswerLen = receiveData[1] + 1;  // count of the bytes of array
      if (ReceivedBytes > receiveData.Length || binayAnswerLen + 2 > ReceivedBytes) {
        binayAnswerLen = 0;
        binaryAnswer = new byte[0];
        binaryAnswerType = eBinAnswerType.undefined;
        ErrorNo = 0x00010002;
        ErrorMessage = "Frame length error";
        System.Diagnostics.Debug.WriteLine(ErrorMessage);
        return true;
      }
      binaryAnswer = new byte[binayAnswerLen];
      System.Buffer.BlockCopy(ReceiveData, 2, binaryAnswer, 0, binayAnswerLen);
      // check CRC
      if (!PSD_BinProt.CRC_IsOK(ref receiveData, ReceivedBytes)) {
        ErrorNo = 0x00010001;
        ErrorMessage = "CRC ERROR";
        System.Diagnostics.Debug.WriteLine(ErrorMessage);
        return true;
      }
      // analyze runtype and set defaults
      if (binaryAnswerType == eBinAnswerType.ACK) {
        ErrorNo = 0;
        return true;
      }
      else if (binaryAnswerType == eBinAnswerType.RSP) {
        ErrorNo = 0;
        return true;
      }
      else if (binaryAnswerType == eBinAnswerType.LRSP) {
        ErrorNo = 0;
        return true;
      }
      else if (binaryAnswerType == eBinAnswerType.NAK) {
        // A NAK carries a two-byte error code, big-endian, in bytes 2 and 3. For example, 0x01
        // 0x02 gives 258, which is looked up as text.
        if (ReceivedBytes > 3) {
          ErrorNo = (ReceiveData[2] * 0x100) + ReceiveData[3];
          ErrorMessage = PSD_core.PSD_GetErrorText(ErrorNo);
        } else {
          ErrorNo = 0x00010004;
          ErrorMessage = "NAK Error";
        }
        System.Diagnostics.Debug.WriteLine(ErrorMessage);
        return true ;
      }

    }
    // This is also reached when the first byte matches none of the four answer types; the bytes
    // were consumed, but ErrorNo keeps its earlier value.
    return false ;
  }

  public bool AnswerIsValid { get { return this.ErrorNo == 0; } }
  }
//------------------------------------------------------------------------------
}
