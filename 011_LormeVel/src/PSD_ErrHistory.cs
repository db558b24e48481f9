/*
 * Reads a binary history file made of 8-byte records and decodes each record into an item with
 * event id, error reaction, axis and operation time in milliseconds. PSD_ErrHistory loads the
 * whole file at once and derives the record count from its length. It reports failures through
 * ValidData and LastError instead of throwing, so callers check those after construction.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DorveRel;

namespace LormeVel {
  public class PSD_ErrHistoryItem {
    public ulong OperationTime; // ms
    public long diftime; // ms
    public int AxisNo; // actually 2 bits
    public int ErrorReaction; // actually 4 bits
    public int EventId;
    public PSD_ErrorItem eidb; //if null, not from data base


    /// <summary>
    /// Record layout: bytes 0-1 hold the event id; byte 2 holds the reaction in its low nibble and
    /// the axis in bits 4-5; the 32-bit word at byte 2, shifted right by 6, gives a 10-bit
    /// millisecond part; bytes 4-7 count 1024 ms units. E.g. t2 = 3 and t = 100 give 3172 ms.
    /// BitConverter reads in the machine's byte order.
    /// </summary>
    public PSD_ErrHistoryItem(byte[] b, int offset) {
      eidb = null;
      // The mask undoes sign extension; e.g. 0x8001 read as short -32767 becomes 0x8001.
      EventId = (System.BitConverter.ToInt16(b, offset) & 0xFFFF);
      ErrorReaction = (b[(offset) + 2] & 0x0F);
      AxisNo = ((b[(offset) + 2] & 0x30) >> 4);
      uint t = (System.BitConverter.ToUInt32(b, (offset) + 2) >> 6) & 0x3FF;
      uint t2 = System.BitConverter.ToUInt32(b, (offset) + 4);
      OperationTime = (t2 * 1024UL) + t;
    }

    /// <summary>
    /// Axis 0 is shown as "PSD"; axes 1-3 get a leading space.
    /// </summary>
    public string ErrContext() {
      if (AxisNo == 1) return " A1";
      if (AxisNo == 2) return " A2";
      if (AxisNo == 3) return " A3";
      return "PSD";
    }

    public string ErrReactStr() {
      return ((eErrorReaction) ErrorReaction).ToString();
    }

    /// <summary>
    /// Sub-second milliseconds are dropped and hours are not wrapped; e.g. 3,725,000 ms gives
    /// "01:02:05", and more than 99 hours prints three or more hour digits.
    /// </summary>
    public string OperationTimeHMS() {
      ulong h = OperationTime / 3600000;
      ulong rh = OperationTime - (h * 3600000);
      ulong m = rh / 60000;
      rh -= m * 60000;
      ulong s = rh / 1000;
      return string.Format("{0:D2}:{1:D2}:{2:D2}", h, m, s);
    }
  }

  public class PSD_ErrHistory {
    public bool ValidData;
    byte[] content;
    public int cntErrItems;
    public List<PSD_ErrHistoryItem> ErrList;
    public string LastError;
    
    public PSD_ErrHistory(string filepath) {
      LastError = "";
      ValidData = true;
      cntErrItems = 0;
      ErrList = new List<PSD_ErrHistoryItem>();
      
      if (!File.Exists(filepath)) {
        SetNotValidData("File didn't exist");
        return;
      }
      try {
        content = File.ReadAllBytes(filepath);
        // Trailing bytes that do not fill a whole record are ignored; e.g. a 20-byte file gives 2
        // records.
        cntErrItems = content.Count() / 8;
      }
      catch (Exception x) {
        SetNotValidData(x.Message);
        return;
      }
      if (cntErrItems < 1) {
        SetNotValidData("Empty bin file");
        return;
      }
      for (int i = 0; i < cntErrItems; i++) {
        try {
          ErrList.Add(new PSD_ErrHistoryItem(content, i * 8));
        }
        catch (Exception x) {
          // A record that fails to decode is skipped and the loop goes on, so ErrList can hold
          // fewer than cntErrItems entries.
          SetNotValidData(x.Message);
        }
      }
    }

    private void SetNotValidData(string message) {
      ValidData = false;
      LastError = message;
    }
  }
}
