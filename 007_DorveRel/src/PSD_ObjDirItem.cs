using System;

namespace DorveRel
{
    /// <summary>
    /// ParameterItem of Object directory.
    /// Format: Sidx(2)_Idx(2)_Size(2)_Data(Size).
    /// This class contains index, sub index and data.
    /// </summary>
    public class PSD_ObjDirItem
    {
        private short idx;
        private short sidx;
        private short size;
        byte[] rawvalue;
        int nextItemPtr;
        bool validdata;

        /// <summary>
        /// Creates instance.
        /// </summary>
        /// <param name="b"></param>
        /// <param name="offset"></param>
        public PSD_ObjDirItem(byte[] b, int offset)
            {
            size = 0;
            validdata = false;
            try
                {
                // Header is 6 bytes; at least one data byte past it is required, so an item with
                // size zero at the very end of the buffer is rejected.
                if (b.Length < offset + 7) return;
                // Layout is subindex first, then index, each little-endian on the usual platforms.
                idx = BitConverter.ToInt16(b, offset + 2);
                sidx = BitConverter.ToInt16(b, offset + 0);
                size = BitConverter.ToInt16(b, offset + 4);
                // A negative size makes the allocation throw and a size beyond the buffer makes
                // BlockCopy throw; both leave validdata false with size already set.
                rawvalue = new byte[size];
                Buffer.BlockCopy(b, offset + 6, rawvalue, 0, size);
                // Offset of the following item, e.g. offset 10 with size 4 gives 20.
                nextItemPtr = offset + 6 + size;
                validdata = true;
                }
            catch
                {
                validdata = false;
                }
            }

        /// <summary>
        /// returns index as integer
        /// </summary>
        public int Index { get { return idx; } }

        /// <summary>
        /// returns subindex as integer
        /// </summary>
        public int SubIndex { get { return sidx; } }

        /// <summary>
        /// returns length of data as integer
        /// </summary>
        public int Size { get { return size; } }

        /// <summary>
        /// returns start of next item in item list
        /// </summary>
        public int GetNextItemPtr { get { return nextItemPtr; } }

        /// <summary>
        /// returns true if data are valid
        /// </summary>
        public bool ValidData { get { return validdata; } }

        /// <summary>
        /// Null when the constructor returned early or failed before allocating.
        /// </summary>
        public byte[] GetRawData { get { return rawvalue; } }

        /// <summary>
        /// returns index and subindex in format 0xAAAA.BBB
        /// </summary>
        public string GetIdxSidx { get { return string.Format("0x{0}.{1}", idx.ToString("X4"), sidx.ToString("D3")); } }

        /// <summary>
        /// returns value as hex string
        /// </summary>
        public string GetValueStr { get { return BitConverter.ToString(rawvalue).Replace("-", ""); } }
        }
}
