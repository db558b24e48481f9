/*
 * Builds binary request frames for a device protocol and checks their 16-bit table-driven
 * checksum. Static state set through InitProtocol, a device address and a gateway flag, steers the
 * builders: in the SendFrame builders a nonzero address adds an address byte after the type byte
 * and raises the type code by 1, or by 3 with the gateway flag. Each SendFrame builder fills a
 * byte array, mostly placing fields by offsets from the frame end so one layout serves both cases,
 * then calls CRC_Calc, which writes the checksum big-endian into the last two bytes. The
 * parameterless InitProtocol must run before any build, because it loads the table that CRC_Calc
 * and CRC_IsOK index into. The write builders hand value encoding to PSD_core and report its
 * result through ErrorNO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using LantaNor;
using System.Diagnostics;
using System.Windows.Forms;
using DorveRel;

namespace LormeVel
{ 
    public class PSD_BinProt
    {
        /// <summary>
        /// Created by CRC_InitTable and kept across later calls; it is null until then, so
        /// PSD_ParCache returns null before initialization. The property hands out the list itself,
        /// so callers can change its contents.
        /// </summary>
        private static List<PSD_Object> PSDParCache;
        public static List<PSD_Object> PSD_ParCache { get { return PSDParCache; } }

        /// <summary>
        /// 256-entry lookup table indexed by one byte; it stays null until CRC_InitTable runs, and
        /// CRC_CalcNewCRC16 dereferences it, so building any frame before InitProtocol() throws
        /// NullReferenceException.
        /// </summary>
        private static uint[] CRC16_table;

        /// <summary>
        /// Device address written into frames; 0 means frames carry no address byte.
        /// </summary>
        static byte _adrNo;
        static bool _useGateway;

        /// <summary>
        /// One table step: the entry chosen by bits 8–15 of the running value is XORed with that
        /// value shifted left by 8 and with the new byte, which lands in the low 8 bits. The value
        /// is not masked between steps; bits above 15 never flow back into bits 0–15 because only
        /// bits 8–15 choose the entry, so masking once at the end gives the same result.
        /// </summary>
        private static uint CRC_CalcNewCRC16(uint crc16, uint value)
        {
            return CRC16_table[(int)((crc16 >>8)& 0xFF)] ^ (crc16 << 8) ^ value;
        }

        /// <summary>
        /// Runs the step over the first size bytes starting from 0 and keeps the low 16 bits;
        /// CRC_IsOK uses it to recompute the checksum of a received frame.
        /// </summary>
        private static uint CRC_CalcCRC16(byte[] arrayofbyte, int size)
        {
            uint tmpval = 0;
            uint tmpbyteval;

            for (int i = 0; i < size; i++)
            {
                tmpbyteval = (uint)arrayofbyte[i];
                tmpval = CRC_CalcNewCRC16(tmpval,tmpbyteval);
            }
            return tmpval & 0x0000FFFF;
        }

        /// <summary>
        /// Checksums f.array up to f.len and writes the result into its last two bytes; the array
        /// is shared by reference, so every copy of the SendFrame sees the written bytes.
        /// </summary>
        public static UInt32 CRC_Calc(ref SendFrame f)
        {
            return CRC_Calc(ref f.array, f.len);
        }

        /// <summary>
        /// Covers bytes 0 to frameLen-3, then stores the high byte first in the last two positions,
        /// so frameLen must be at least 2 and the array at least frameLen long. Example: frameLen 7
        /// sums bytes 0–4 and writes bytes 5 and 6.
        /// </summary>
        private static UInt32 CRC_Calc(ref byte[] arrayofbyte , int frameLen)
        {
          uint tmpval = 0;
          uint tmpbyteval;
          for (int i = 0; i < frameLen - 2; i++)
          {
              tmpbyteval = (uint)arrayofbyte[i];
              tmpval = CRC_CalcNewCRC16(tmpval, tmpbyteval);
          }

          arrayofbyte[frameLen - 2] = (byte)(tmpval >>8);
          arrayofbyte[frameLen - 1] = (byte)(tmpval & 0xFF);

          return tmpval & 0x0000FFFF;
        }

        /// <summary>
        /// Reads the last two bytes back as high*256+low and recomputes over the bytes before them,
        /// matching the layout CRC_Calc writes, so an unchanged frame built here passes. On a
        /// mismatch both values go out in hex through Debug.WriteLine, which only emits output in
        /// builds with DEBUG defined.
        /// </summary>
        public static bool CRC_IsOK(ref  byte[] arrayofbyte, int frameLen)
        {
            int size = arrayofbyte[1];
            uint tmpcrc = (uint)arrayofbyte[frameLen - 2] * 256 + arrayofbyte[frameLen - 1];
            uint calccrc = CRC_CalcCRC16(arrayofbyte, frameLen - 2);
            if (tmpcrc == calccrc)
                return true;
            else
            {
                Debug.WriteLine(string.Format("CRC ERR ! {0} {1}", tmpcrc.ToString("X"), calccrc.ToString("X")));
                return false;              
            }
        }

        /// <summary>
        /// Replaces the table on every call but creates the cache list only while it is null, so
        /// calling this again keeps cached objects.
        /// </summary>
        public static void CRC_InitTable()
        {
            CRC16_table = new uint[]
            {
            0x0000,0x1021,0x2042,0x3063,0x4084,0x50a5,0x60c6,0x70e7,
            0x8108,0x9129,0xa14a,0xb16b,0xc18c,0xd1ad,0xe1ce,0xf1ef,
            0x1231,0x0210,0x3273,0x2252,0x52b5,0x4294,0x72f7,0x62d6,
            0x9339,0x8318,0xb37b,0xa35a,0xd3bd,0xc39c,0xf3ff,0xe3de,
            0x2462,0x3443,0x0420,0x1401,0x64e6,0x74c7,0x44a4,0x5485,
            0xa56a,0xb54b,0x8528,0x9509,0xe5ee,0xf5cf,0xc5ac,0xd58d,
            0x3653,0x2672,0x1611,0x0630,0x76d7,0x66f6,0x5695,0x46b4,
            0xb75b,0xa77a,0x9719,0x8738,0xf7df,0xe7fe,0xd79d,0xc7bc,
            0x48c4,0x58e5,0x6886,0x78a7,0x0840,0x1861,0x2802,0x3823,
            0xc9cc,0xd9ed,0xe98e,0xf9af,0x8948,0x9969,0xa90a,0xb92b,
            0x5af5,0x4ad4,0x7ab7,0x6a96,0x1a71,0x0a50,0x3a33,0x2a12,
            0xdbfd,0xcbdc,0xfbbf,0xeb9e,0x9b79,0x8b58,0xbb3b,0xab1a,
            0x6ca6,0x7c87,0x4ce4,0x5cc5,0x2c22,0x3c03,0x0c60,0x1c41,
            0xedae,0xfd8f,0xcdec,0xddcd,0xad2a,0xbd0b,0x8d68,0x9d49,
            0x7e97,0x6eb6,0x5ed5,0x4ef4,0x3e13,0x2e32,0x1e51,0x0e70,
            0xff9f,0xefbe,0xdfdd,0xcffc,0xbf1b,0xaf3a,0x9f59,0x8f78,
            0x9188,0x81a9,0xb1ca,0xa1eb,0xd10c,0xc12d,0xf14e,0xe16f,
            0x1080,0x00a1,0x30c2,0x20e3,0x5004,0x4025,0x7046,0x6067,
            0x83b9,0x9398,0xa3fb,0xb3da,0xc33d,0xd31c,0xe37f,0xf35e,
            0x02b1,0x1290,0x22f3,0x32d2,0x4235,0x5214,0x6277,0x7256,
            0xb5ea,0xa5cb,0x95a8,0x8589,0xf56e,0xe54f,0xd52c,0xc50d,
            0x34e2,0x24c3,0x14a0,0x0481,0x7466,0x6447,0x5424,0x4405,
            0xa7db,0xb7fa,0x8799,0x97b8,0xe75f,0xf77e,0xc71d,0xd73c,
            0x26d3,0x36f2,0x0691,0x16b0,0x6657,0x7676,0x4615,0x5634,
            0xd94c,0xc96d,0xf90e,0xe92f,0x99c8,0x89e9,0xb98a,0xa9ab,
            0x5844,0x4865,0x7806,0x6827,0x18c0,0x08e1,0x3882,0x28a3,
            0xcb7d,0xdb5c,0xeb3f,0xfb1e,0x8bf9,0x9bd8,0xabbb,0xbb9a,
            0x4a75,0x5a54,0x6a37,0x7a16,0x0af1,0x1ad0,0x2ab3,0x3a92,
            0xfd2e,0xed0f,0xdd6c,0xcd4d,0xbdaa,0xad8b,0x9de8,0x8dc9,
            0x7c26,0x6c07,0x5c64,0x4c45,0x3ca2,0x2c83,0x1ce0,0x0cc1,
            0xef1f,0xff3e,0xcf5d,0xdf7c,0xaf9b,0xbfba,0x8fd9,0x9ff8,
            0x6e17,0x7e36,0x4e55,0x5e74,0x2e93,0x3eb2,0x0ed1,0x1ef0
            };

            if (PSDParCache == null)
            {
                PSDParCache = new List<PSD_Object>();
            }
        }

        /// <summary>
        /// Loads the table and clears the address and gateway flag, so frames carry no address byte
        /// until the two-argument overload sets one.
        /// </summary>
        public static void InitProtocol()
        {
            CRC_InitTable();
            _adrNo = 0;
            _useGateway = false;
        }

        /// <summary>
        /// Sets only the address and gateway flag and does not load the table. The address is cut
        /// to a byte, so 256 becomes 0 and frames then carry no address byte.
        /// </summary>
        public static void InitProtocol(int adrno, bool usegateway)
        {
            _adrNo = (byte)adrno;
            _useGateway = usegateway;
        }

        public static byte AdrNo { get { return _adrNo; } }
        public static bool UseGateway { get { return _useGateway; } }

        /// <summary>
        /// Allocates framelen bytes, or one more with an address, which goes to index 1. The type
        /// rises by 1, or by 3 with the gateway flag; without an address the gateway flag is
        /// ignored. Example: type 0xA4, framelen 7, address 5, gateway on gives len 8, bytes A7 05
        /// and the CRC at 6–7. Callers place fields as offsets from len so they land correctly in
        /// both layouts.
        /// </summary>
        public static SendFrame GetNewFrameType(byte frametype , byte framelen)
        {
            SendFrame f = new SendFrame();
            f.len = framelen;
            f.type = frametype;
            if (_adrNo>0)
            {
                f.len = f.len + 1;
                f.array = new byte[f.len];
                f.array[1] = _adrNo;
                if (_useGateway)
                {
                    f.type += 3;
                }
                else
                {
                    f.type += 1;
                }
            }
            else
            {
                f.array = new byte[f.len];
            }
            f.array[0] = f.type;
            return f;
        }

        /// <summary>
        /// A length byte is followed by one three-byte entry per value, then the CRC. Example:
        /// countvalues 2 gives frameLen 10, poslen 1 without address, length byte 5 (the six entry
        /// bytes minus one), entries at 2–4 and 5–7, CRC at 8–9. frameLen is a byte, so more than
        /// 83 values wrap it.
        /// </summary>
        public static SendFrame PSD_BuildRdScopeValuesFrame(int chno , bool is8ByteDatatype, int countvalues)
        {
            byte frameLen = (byte)(4 + countvalues * 3);

            SendFrame psdframe = GetNewFrameType(0xA4, frameLen);

            // chno 1 gives 0x90 and each higher channel one more; the byte cast truncates sums
            // above 0xFF.
            byte fc = (byte)(0x90 - 1 + chno);
            byte tmpb = 0x03;

            if (is8ByteDatatype)
                tmpb = 0x05;

            // 1 without the address byte, 2 with it; the length byte goes here, directly after the
            // header.
            int poslen = psdframe.len - frameLen + 1;

            psdframe.array[poslen] = (byte)(frameLen - 5);


            int pos = psdframe.len - 6;
            for (int i=0;i<countvalues;i++)
            {
                // Entry i fills poslen+1+3i to poslen+3+3i, so the last entry ends just before the
                // two CRC bytes.
                pos = poslen + i * 3;
                psdframe.array[pos + 1] = (byte)0x24;
                psdframe.array[pos + 2] = fc;
                psdframe.array[pos + 3] = tmpb;
            }

            CRC_Calc(ref psdframe);
            // Set explicitly so BuildOK reports true for this frame.
            psdframe.ErrorNO = 0;

            return psdframe;
        }

        /// <summary>
        /// Ten bytes from len-12 to len-3: length byte 8 (the nine bytes after it minus one), four
        /// fixed bytes, index high byte first, two zero bytes and the low byte of subindex; the CRC
        /// follows.
        /// </summary>
        public static SendFrame C3_BuildWrObj20_4Frame(int index, int subindex)
        {
            SendFrame psdframe = GetNewFrameType((byte)(0xC4), (byte)13);
            psdframe.array[psdframe.len - 12] = 0x08;
            psdframe.array[psdframe.len - 11] = 0x00;
            psdframe.array[psdframe.len - 10] = 20;
            psdframe.array[psdframe.len - 9] = 4;
            psdframe.array[psdframe.len - 8] = 0;
            psdframe.array[psdframe.len - 7] = (byte)((index >> 8)&0xFF);
            psdframe.array[psdframe.len - 6] = (byte)(index&0xFF);
            psdframe.array[psdframe.len - 5] = 0;
            psdframe.array[psdframe.len - 4] = 0;
            psdframe.array[psdframe.len - 3] = (byte)(subindex & 0xff);
            CRC_Calc(ref psdframe);
            return psdframe;
        }
        
        /// <summary>
        /// Shares its fixed bytes with C4_BuildCloseFileFrame; the two frames differ only in the
        /// byte at len-3, 1 here and 3 there.
        /// </summary>
        public static SendFrame C4_BuildOpenFileDownloadFrame()
        {
            SendFrame psdframe = GetNewFrameType((byte)(0xC4), (byte)11);
            psdframe.array[psdframe.len - 10] = 0x06;
            psdframe.array[psdframe.len - 9] = 0x20;
            psdframe.array[psdframe.len - 8] = 0x5e;
            psdframe.array[psdframe.len - 7] = 0x02;
            psdframe.array[psdframe.len - 6] = 0;
            psdframe.array[psdframe.len - 5] = 0;
            psdframe.array[psdframe.len - 4] = 0;
            psdframe.array[psdframe.len - 3] = 1;
            CRC_Calc(ref psdframe);
            return psdframe;
        }

        public static SendFrame C4_BuildCloseFileFrame()
        {
            SendFrame psdframe = GetNewFrameType((byte)(0xC4), (byte)11);
            psdframe.array[psdframe.len - 10] = 0x06;
            psdframe.array[psdframe.len - 9] = 0x20;
            psdframe.array[psdframe.len - 8] = 0x5e;
            psdframe.array[psdframe.len - 7] = 0x02;
            psdframe.array[psdframe.len - 6] = 0;
            psdframe.array[psdframe.len - 5] = 0;
            psdframe.array[psdframe.len - 4] = 0;
            psdframe.array[psdframe.len - 3] = 3;
            CRC_Calc(ref psdframe);
            return psdframe;
        }

        /// <summary>
        /// Copies Blocksize bytes of b starting at offset after a length byte and three fixed
        /// bytes; the length byte is Blocksize+2, the bytes after it minus one. framelen is cast to
        /// byte, so Blocksize above 248 wraps, and b must hold offset+Blocksize bytes or the copy
        /// throws IndexOutOfRangeException. Example: Blocksize 100, no address gives len 107, data
        /// at 5–104, CRC at 105–106.
        /// </summary>
        public static SendFrame C4_BuildFileBlockFrame(byte[] b, uint offset, int Blocksize)
        {
            int framelen = Blocksize + 7;
            SendFrame psdframe = GetNewFrameType((byte)(0xC4), (byte)framelen);
            byte poslen = (byte)(psdframe.len - framelen + 1);
            psdframe.payload = Blocksize + 2;
             psdframe.array[poslen] = (byte)psdframe.payload;
             psdframe.array[poslen + 1] = 0x20;
             psdframe.array[poslen + 2] = 0x5e;
             psdframe.array[poslen + 3] = 0x1;
             for (int i = 0; i < Blocksize; i++)
             {
                 psdframe.array[poslen + 4 + i] = b[i + offset];
             }
             CRC_Calc(ref psdframe);
            return psdframe;
        }

        /// <summary>
        /// Builds the header by hand rather than through GetNewFrameType: byte 1 carries the high
        /// part of the payload length, the address moves to index 2, and the low length byte
        /// follows it, so the data may exceed what one length byte can count.
        /// </summary>
        public static SendFrame BuildFileBlockFrame2(byte[] b, uint offset, int Blocksize)
        {
            SendFrame psdframe = new SendFrame();
            psdframe.len = Blocksize + 8;			// data-4
            psdframe.type = 0xC0;
             byte poslen = 2;
             if (AdrNo > 0)
             {
                 psdframe.len = psdframe.len + 1;
                 psdframe.array = new byte[psdframe.len];
                 psdframe.array[2] = AdrNo;
                 if (UseGateway)
                     psdframe.type += 3;
                 else
                     psdframe.type += 1;
                 poslen++;
             }
             else
             {
                 psdframe.array = new byte[psdframe.len];
             }
             psdframe.payload = Blocksize + 3; // data-3
             psdframe.array[0] = psdframe.type;
             // Example: Blocksize 509 gives payload 512, so byte 1 is 512/256 + 0x10 = 0x12 and
             // the byte at poslen is 0x00; payload equals the bytes after that low byte up to the
             // CRC.
             psdframe.array[1] = (byte)((psdframe.payload / 256) + 0x10);
             psdframe.array[poslen] = (byte)(psdframe.payload & 0xFF);
             psdframe.array[poslen + 1] = 0x20;
             psdframe.array[poslen + 2] = 0x5e;
             psdframe.array[poslen + 3] = 0x1;
             // BlockCopy throws ArgumentException when offset+Blocksize runs past the end of b.
             System.Buffer.BlockCopy(b, (int)offset, psdframe.array, poslen + 4, Blocksize);

            CRC_Calc(ref psdframe);
            return psdframe;
        }

        /// <summary>
        /// Same layout as BuildRdObjFrame, with the three bytes after the length byte fixed.
        /// </summary>
        public static SendFrame C4_BuildRdFSStatusFrame()
        {
            SendFrame psdframe = GetNewFrameType((byte)(0xA4), (byte)(7));
            psdframe.array[psdframe.len - 6] = 0x02;
            psdframe.array[psdframe.len - 5] = 0x20;
            psdframe.array[psdframe.len - 4] = 0x5e;
            psdframe.array[psdframe.len - 3] = 2;
            CRC_Calc(ref psdframe);
            return psdframe;
        }

        /// <summary>
        /// Type, length byte 2 (three bytes follow, minus one), index high, index low, subindex,
        /// CRC. Example: index 0x1234, subindex 5, no address gives A4 02 12 34 05 and the CRC at
        /// 5–6.
        /// </summary>
        public static SendFrame BuildRdObjFrame(int index, byte subindex)
        {
            SendFrame psdframe = GetNewFrameType((byte)(0xA4), (byte)(7));
            psdframe.array[psdframe.len - 6] = 0x02;
            psdframe.array[psdframe.len - 5] = (byte)((index >> 8) & 0xff);
            psdframe.array[psdframe.len - 4] = (byte)(index & 0xff);
            psdframe.array[psdframe.len - 3] = subindex;
            CRC_Calc(ref psdframe);
            return psdframe;
        }


        /// <summary>
        /// Produces the same bytes as BuildRdObjFrame by choosing 0xA4, 0xA5 or 0xA7 directly and
        /// placing the address at index 1 itself.
        /// </summary>
        public static SendFrame PSD_BuildRdObjFrame(int index, int subindex)
        {
            SendFrame psdframe = new SendFrame();

            psdframe.AddOn = PSDRdObjRequestAddOn.undefined;

            bool useAddon = psdframe.AddOn != PSDRdObjRequestAddOn.undefined;

            if (_adrNo>0)
            {
                psdframe.len = 8;

                if (useAddon)
                {
                    psdframe.len = 9;
                    psdframe.array = new byte[psdframe.len];
                    psdframe.array[1] = (byte)psdframe.AddOn;
                    psdframe.array[2] = _adrNo;
                }
                else
                {
                    psdframe.array = new byte[psdframe.len];
                    psdframe.array[1] = _adrNo;
                }

                if (_useGateway)
                {
                    psdframe.type = 0xA7;
                }
                else
                {
                    psdframe.type = 0xA5;
                }
            }
            else
            {
                psdframe.len = 7;
                if (useAddon)
                {
                    psdframe.len = 8;
                    psdframe.array = new byte[psdframe.len];
                    psdframe.array[1] = (byte)psdframe.AddOn;
                }
                else
                {
                    psdframe.array = new byte[psdframe.len];
                }
                psdframe.type = 0xA4;
            }

            if (useAddon)
 	            psdframe.type = (byte)(0xFB & psdframe.type);

            psdframe.array[0] = psdframe.type;

            psdframe.array[psdframe.len - 6] = 0x02;
            psdframe.array[psdframe.len - 5] = (byte)((index >> 8) & 0xff);
            psdframe.array[psdframe.len - 4] = (byte)(index & 0xff);
            // Only the low byte of subindex is kept, so 0x105 is sent as 0x05.
            psdframe.array[psdframe.len - 3] = (byte)(subindex & 0xff);
            CRC_Calc(ref psdframe);
            return psdframe;
        }

        /// <summary>
        /// Sends a 32-bit idx after length byte 3, most significant byte first. Without an address
        /// the frame is 8 bytes: type 0x94 at 0, length byte at 1, idx at 2–5, CRC at 6–7.
        /// </summary>
        public static SendFrame PSD_BuildRdDicFrame(UInt32 idx)
        {
            SendFrame psdframe = new SendFrame();

            psdframe.AddOn = PSDRdObjRequestAddOn.undefined;

            if (_adrNo > 0)
            {
                psdframe.len = 9;
                psdframe.array = new byte[psdframe.len];
                psdframe.array[1] = _adrNo;
                if (_useGateway)
                {
                    psdframe.type = 0x97;
                }
                else
                {
                    psdframe.type = 0x95;
                }
            }
            else
            {
                psdframe.len = 8;
                psdframe.array = new byte[psdframe.len];
                psdframe.type = 0x94;
            }

           psdframe.array[0] = psdframe.type;
            psdframe.array[psdframe.len - 7] = 0x03;
            // BitConverter uses the host's byte order; on a little-endian host index 0 is the
            // least significant byte, so reading 3 down to 0 writes idx high byte first. Example:
            // 0x00012345 becomes 00 01 23 45.
            byte[] tmpar = BitConverter.GetBytes(idx);
            psdframe.array[psdframe.len - 6] = tmpar[3];
            psdframe.array[psdframe.len - 5] = tmpar[2];
            psdframe.array[psdframe.len - 4] = tmpar[1];
            psdframe.array[psdframe.len - 3] = tmpar[0];


            CRC_Calc(ref psdframe);
            return psdframe;
        }
        
        /// <summary>
        /// Value type: copying a SendFrame copies its fields, but the copies share one array, so
        /// CRC_Calc on either changes the bytes both see. In every builder here len equals the
        /// array length. ErrorNO 0 means built OK and is also the default, so builders that never
        /// set it report BuildOK true; payload is set only by the file block builders.
        /// </summary>
        public struct SendFrame
        {
            public byte type;
            public int len;
            public int  payload;
            public PSDRdObjRequestAddOn AddOn;
            public byte[] array;
            public int ErrorNO;
            public bool BuildOK { get { return ErrorNO == 0; } }
        }

        /// <summary>
        /// For parameters that PSD_core.PSD_ParameterIsStr accepts, adds the string's character
        /// count, or nothing for null; otherwise adds p.SizeOf and ignores value. Example: add 7
        /// with SizeOf 4 gives 11.
        /// </summary>
        public static int PSD_BuildCalcFramelen(PSD_Object p, int add, string value)
        {
            int tmplen = add;
            if (PSD_core.PSD_ParameterIsStr(p))
            {
                if (value != null)
                    tmplen = add + value.Length;
                else
                    tmplen = add;
            }
            else
            {
                tmplen = add + p.SizeOf;
            }
            return tmplen;
        }

        /// <summary>
        /// Value bytes come from PSD_core.PSD_SetValueToByteArray and follow the length byte, index
        /// and subindex. The length byte is len-idxstart-4, the bytes after it minus one. Example:
        /// no address and a 4-byte parameter give len 11, length byte 6, index and subindex at 2–4,
        /// value at 5–8, CRC at 9–10.
        /// </summary>
        public static SendFrame PSD_BuildWrObjFrame(PSD_Object o , string value)
        {
            if (o.DataType_is_O_STRING)
            {
                // Spaces are removed before the length is computed, so the array is sized for the
                // stripped string.
                value = value.Replace(" ", "");
            }


            SendFrame psdframe = new SendFrame();

            int idxstart = 1;

            psdframe.AddOn = PSDRdObjRequestAddOn.undefined;

            if (_adrNo > 0)
            {
                psdframe.len = PSD_BuildCalcFramelen(o,8,value);
                psdframe.array = new byte[psdframe.len];
                psdframe.array[1] = _adrNo;
                if (_useGateway)
                {
                    psdframe.type = 0xC7;
                }
                else
                {
                    psdframe.type = 0xC5;
                }
                // Index of the length byte, moved one right by the address byte.
                idxstart = 2;
            }
            else
            {
                psdframe.len = PSD_BuildCalcFramelen(o,7,value);
                psdframe.array = new byte[psdframe.len];
                psdframe.type = 0xC4;

            }
            psdframe.array[0] = psdframe.type;

            psdframe.array[idxstart] = (byte)(psdframe.len - idxstart - 4);
            psdframe.array[idxstart + 1] = (byte)((o.Index >> 8) & 0xff);
            psdframe.array[idxstart + 2] = (byte)(o.Index & 0xff);
            psdframe.array[idxstart + 3] = (byte)(o.SubIndex);
            // The encoder's result becomes ErrorNO, but the CRC is written either way, so callers
            // must check BuildOK before sending.
            psdframe.ErrorNO = PSD_core.PSD_SetValueToByteArray(o, ref psdframe.array, idxstart + 4, value);

            CRC_Calc(ref psdframe);
            return psdframe;
        }

        /// <summary>
        /// Same layout as the string overload, but the data length is the element count of value
        /// instead of coming from PSD_BuildCalcFramelen.
        /// </summary>
        public static SendFrame PSD_BuildWrObjFrame(PSD_Object p, byte[] value)
        {
            SendFrame psdframe = new SendFrame();

            int idxstart = 1;

            psdframe.AddOn = PSDRdObjRequestAddOn.undefined;

            if (_adrNo > 0)
            {
                psdframe.len = 8 + value.Count();
                psdframe.array = new byte[psdframe.len];
                psdframe.array[1] = _adrNo;
                if (_useGateway)
                {
                    psdframe.type = 0xC7;
                }
                else
                {
                    psdframe.type = 0xC5;
                }
                idxstart = 2;
            }
            else
            {
                psdframe.len = 7 + value.Count();
                psdframe.array = new byte[psdframe.len];
                psdframe.type = 0xC4;

            }
            psdframe.array[0] = psdframe.type;

            psdframe.array[idxstart] = (byte)(psdframe.len - idxstart - 4);
            psdframe.array[idxstart + 1] = (byte)((p.Index >> 8) & 0xff);
            psdframe.array[idxstart + 2] = (byte)(p.Index & 0xff);
            psdframe.array[idxstart + 3] = (byte)(p.SubIndex);
            psdframe.ErrorNO = PSD_core.PSD_SetValueToByteArray(p,ref psdframe.array, idxstart + 4, value);

            CRC_Calc(ref psdframe);
            return psdframe;
        }


        /// <summary>
        /// Returns a 260-byte zeroed buffer with only the type and address set; no length or CRC is
        /// written, so the caller fills from poslen onward and finishes the frame. Unlike
        /// GetNewFrameType, the gateway flag applies even when the address is 0. Example: a
        /// frametype value of 0xA0 yields 0xA7 with gateway, 0xA5 with an address, 0xA4 with
        /// neither.
        /// </summary>
        public static Byte[] BuildFrame(FrameType frametype, out int poslen)
        {
            Byte[] frame = new Byte[260];
            for (int i = 0; i < frame.Length; i++)
                frame[i] = 0;

            // poslen is the first free index: 2 after an address byte, 1 when there is none.
            poslen = 2;

            frame[0] = (byte)frametype;
            if (_useGateway)
            {
                frame[0] += 7;
                frame[1] = _adrNo;
                return frame;
            }
            else
            {
                if (_adrNo > 0)
                {
                    frame[0] += 5;
                    frame[1] = _adrNo;
                }
                else
                {
                    poslen = 1;
                    frame[0] += 4;
                }
                return frame;
            }
        }

        /// <summary>
        /// Packs one triple per channel: index high, index low, subindex. Example: 2 channels, no
        /// address gives len 10, length byte 5 at 1, triples at 2–4 and 5–7, CRC at 8–9. idx and
        /// sidx need at least cntChannels entries, and more than 83 channels wrap the byte lengths.
        /// </summary>
        public static SendFrame STM_BuildRdFrame(int cntChannels, int[] idx, int[] sidx)
        {
            byte tlen = (byte)(cntChannels * 3);
            byte framelen = (byte)(tlen + 4);

            SendFrame psdframe = GetNewFrameType((byte)(0xA4), framelen);

            byte poslen = (byte)(psdframe.len - framelen + 1);
            psdframe.array[poslen] = (byte)(tlen - 1);
            for (int i = 0; i < cntChannels; i++)
            {
                // Pre-increment steps past the length byte before the first write, so the triples
                // start directly after it.
                psdframe.array[++poslen] = (byte)(((int)idx[i] & 0xff00) >> 8);
                psdframe.array[++poslen] = (byte)(idx[i] & 0xff);
                psdframe.array[++poslen] = (byte)(sidx[i] & 0xFF);
            }

            CRC_Calc(ref psdframe);
            return psdframe;
        }
    }
}
