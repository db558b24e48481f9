using System;

namespace DorveRel
{
    /// <summary>
    /// One entry (1..32) of the drive's error history, read by 011 PSD_Tcp_Do_OPT from objects
    /// 0x32E0 (code), 0x32E1 (time, ms) and 0x32E2 (internal error), subindex no. The values are
    /// fields because the reader passes them as out arguments.
    /// </summary>
    public class PSD_onl_ErrorItem
    {
        public int no;
        public ushort ErrCode;
        public UInt64 ErrTime;
        public ushort InternalError;

        public PSD_onl_ErrorItem(int no)
        {
            this.no = no;
        }

        /// <summary>
        /// A time of 0 means the entry holds nothing to show.
        /// </summary>
        public void Reset()
        {
            ErrCode = 0;
            ErrTime = 0;
            InternalError = 0;
        }
    }
}
