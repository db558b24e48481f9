namespace LormeVel
{
    /// <summary>
    /// CRC-32 of a whole file as the drive reports it in 0x205E.4 after a transfer
    /// (polynomial 0x04C11DB7 reflected, start 0xFFFFFFFF, final xor 0xFFFFFFFF).
    /// </summary>
    public static class PSD_Crc32
    {
        static readonly uint[] table = MakeTable();

        static uint[] MakeTable()
        {
            uint[] t = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                uint c = n;
                for (int k = 0; k < 8; k++) c = ((c & 1) != 0) ? (0xEDB88320 ^ (c >> 1)) : (c >> 1);
                t[n] = c;
            }
            return t;
        }

        public static uint Compute(byte[] data)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in data) crc = table[(crc ^ b) & 0xFF] ^ (crc >> 8);
            return crc ^ 0xFFFFFFFF;
        }
    }
}
