using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace DorveRel
{
    /// <summary>
    /// Frames LormeVel's PSD_SafetyFunctions writes to the safety gateway (0x251C.1 parameters,
    /// .2 firmware) and the decoding of the parameter sets it reads back. Byte 0 of a frame is the
    /// command; the unit acknowledges it with 0x60 + command. Numbers are big-endian.
    /// A parameter set is the device block (HardwareSTOModeActive, SpeedComputationTime), then per
    /// axis 1..3 the axis and advanced parameters in declaration order: layout 1 holds no advanced
    /// parameters, layout 2 holds no encoder configuration (P272 on, shown only from data type
    /// version 3), layout 3 holds it in place of the old EncoderType; 2 and 3 are padded with
    /// zeros to 778 and 848 bytes.
    /// </summary>
    public partial class PSD_Safety
    {
        public byte[] Create_StartSafetyParameterDownload() { return new byte[] { 0x01 }; }
        public byte[] Create_LogOFF() { return new byte[] { 0x04 }; }

        /// <summary>Command 3: user at bytes 1..7, password at 9..15 (as the new-password frame 0x0a).</summary>
        public byte[] Create_Login(string username, string password)
        {
            byte[] ba = new byte[17];
            ba[0] = 0x03;
            PutText(ba, 1, username, 7);
            PutText(ba, 9, password, 7);
            return ba;
        }

        /// <summary>Command 9: user slot, then user and password fields of 8 bytes each.</summary>
        public byte[] Create_UserPwdPair(byte idx, string username, string password)
        {
            byte[] ba = new byte[18];
            ba[0] = 0x09;
            ba[1] = idx;
            PutText(ba, 2, username, 7);
            PutText(ba, 10, password, 7);
            return ba;
        }

        /// <summary>Layout 1 is acknowledged as command 5, layouts 2 and 3 as 12 and 14.</summary>
        public byte[] Create_RequestParametersForVerification(int layout)
        {
            return new byte[] { (byte)(layout == 1 ? 0x05 : layout == 2 ? 0x0c : 0x0e) };
        }

        /// <summary>Asks for the next block of a reply (0x1c layout 2, 0x1e layout 3).</summary>
        public byte[] Create_ContinueData(byte cmd) { return new byte[] { cmd }; }

        /// <summary>Command 7: the ASCII report, 0 for a new report, 1 for the next part.</summary>
        public byte[] Create_RequestParametersForValidation(bool next) { return new byte[] { 0x07, (byte)(next ? 1 : 0) }; }

        /// <summary>Command 8 with the CRC-32 of the ASCII report the user accepted.</summary>
        public byte[] Create_ValidateTheParameters(uint crc32)
        {
            byte[] ba = new byte[5];
            ba[0] = 0x08;
            PutBE(ba, 1, crc32, 4);
            return ba;
        }

        public byte[] Create_TransmitData_V1()
        {
            List<byte> ba = new List<byte> { 0x02 };
            ba.AddRange(ParameterSet(1, wizDevice, new[] { wizAxis1, wizAxis2, wizAxis3 }, new[] { wizAdvAxis1, wizAdvAxis2, wizAdvAxis3 }));
            return ba.ToArray();
        }
        public byte[] Create_TransmitData_V2() { return Pad(ParameterSet(2, wizDevice, new[] { wizAxis1, wizAxis2, wizAxis3 }, new[] { wizAdvAxis1, wizAdvAxis2, wizAdvAxis3 }), 778); }
        public byte[] Create_TransmitData_V3() { return Pad(ParameterSet(3, wizDevice, new[] { wizAxis1, wizAxis2, wizAxis3 }, new[] { wizAdvAxis1, wizAdvAxis2, wizAdvAxis3 }), 848); }

        /// <summary>
        /// The user confirmed a group of the read-back: 0 device, 1..3 axis, 4..6 advanced
        /// parameters of axis 1..3. Layout 1 frames carry command 6; for 2 and 3 the caller adds it.
        /// </summary>
        public byte[] Create_VeriFyGroupDeviceV1() { return new byte[] { 0x06, 0 }; }
        public byte[] Create_VeriFyGroupAxisV1(int axis) { return new byte[] { 0x06, (byte)axis }; }
        public byte[] Create_VeriFyGroupDeviceV2() { return new byte[] { 0 }; }
        public byte[] Create_VeriFyGroupAxisV2(int axis) { return new byte[] { (byte)axis }; }
        public byte[] Create_VeriFyGroupAxisV2A(int axis) { return new byte[] { (byte)(axis + 3) }; }
        public byte[] Create_VeriFyGroupDeviceV3() { return Create_VeriFyGroupDeviceV2(); }
        public byte[] Create_VeriFyGroupAxisV3(int axis) { return Create_VeriFyGroupAxisV2(axis); }
        public byte[] Create_VeriFyGroupAxisV3A(int axis) { return Create_VeriFyGroupAxisV2A(axis); }

        /// <summary>
        /// Layout 1 as PSD_SafetyFunctions decodes it: byte 0 command, the parameters, the last 4
        /// bytes the unit's CRC of them (kept as UploadCRC).
        /// </summary>
        public bool WIZARD_SetParameterFromPSDuploadV1(byte[] ban)
        {
            if (ban == null || ban.Length < 5) return false;
            byte[] par = new byte[ban.Length - 5];
            Buffer.BlockCopy(ban, 1, par, 0, par.Length);
            if (!ReadParameterSet(1, par)) return false;
            ulDevice.UploadCRC = (uint)GetBE(ban, ban.Length - 4, 4);
            return true;
        }
        public bool WIZARD_SetParameterFromPSDuploadV2(byte[] ban) { return ReadParameterSet(2, ban); }
        /// <summary>len is the size of layout 3 (848); the parameters are read from the front.</summary>
        public bool WIZARD_SetParameterFromPSDuploadV3(byte[] ban, int len) { return ReadParameterSet(3, ban); }

        /// <summary>Text of an error number of the read gateway's acknowledge (byte 3).</summary>
        public string ERR_GetSafLB_String(int errNo) { return new LUT_SafErrorInfo(errNo).GUI_Text(); }

        /// <summary>Error code of the safety unit (0x2511.5) with its text.</summary>
        public string ERR_GetErrorString(int errorCode, int fwVersion) { return new LUT_SafErrorInfo(errorCode).GUI_Text((uint)errorCode); }

        /// <summary>
        /// Parameter number of an error acknowledge as the wizard names it, e.g. 14 gives
        /// "P014_BrakeDelay"; the numbers of axes 2 and 3 follow axis 1's (15, 16).
        /// </summary>
        public string ERR_GetParIDString(int parameterID)
        {
            foreach (Type t in new[] { typeof(PSD_Ax_Safety), typeof(PSD_Ax_SafetyAdvanced) })
                foreach (PropertyInfo p in t.GetProperties())
                    if (p.Name.StartsWith(string.Format("P{0:D3}_", parameterID))) return p.Name;
            return string.Format("P{0:D3}", parameterID);
        }

        public uint CRC_calcCRC32(byte[] data, int start, uint len) { return CRC_calcCRC32(0xffffffff, data, start, len); }

        /// <summary>CRC-32 (polynomial 0xEDB88320 reflected, final xor 0xFFFFFFFF) from the given start value.</summary>
        public uint CRC_calcCRC32(uint crc, byte[] data, int start, uint len)
        {
            for (int i = start; i < start + len; i++)
            {
                crc ^= data[i];
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            return ~crc;
        }

        // --- safety firmware (0x251C.2): start 1, blocks 2, done 4, then login and file CRC 3
        public byte[] Create_FwStartUpdate() { return new byte[] { 0x01 }; }
        public byte[] Create_FwDone() { return new byte[] { 0x04 }; }

        public byte[] Create_FwTransmitBlock(uint offset, byte[] block)
        {
            byte[] ba = new byte[5 + block.Length];
            ba[0] = 0x02;
            PutBE(ba, 1, offset, 4);
            Buffer.BlockCopy(block, 0, ba, 5, block.Length);
            return ba;
        }

        public byte[] Create_FwVerification(string username, string password, uint crc32)
        {
            byte[] ba = new byte[21];
            ba[0] = 0x03;
            PutText(ba, 1, username, 7);
            PutText(ba, 9, password, 7);
            PutBE(ba, 17, crc32, 4);
            return ba;
        }

        static void PutText(byte[] ba, int pos, string s, int max)
        {
            for (int i = 0; i < Math.Min(s.Length, max); i++) ba[pos + i] = (byte)s[i];
        }

        static void PutBE(byte[] ba, int pos, ulong v, int size)
        {
            for (int i = size - 1; i >= 0; i--, v >>= 8) ba[pos + i] = (byte)v;
        }

        static ulong GetBE(byte[] ba, int pos, int size)
        {
            ulong v = 0;
            for (int i = 0; i < size; i++) v = (v << 8) | ba[pos + i];
            return v;
        }

        static byte[] Pad(byte[] ba, int len)
        {
            Array.Resize(ref ba, Math.Max(len, ba.Length));
            return ba;
        }

        /// <summary>The parameters of one object in a layout: settable numbers, flags and enums.</summary>
        static IEnumerable<PropertyInfo> Parameters(Type t, int layout)
        {
            return t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                .Where(p => p.CanRead && p.CanWrite && (p.PropertyType.IsEnum || p.PropertyType.IsPrimitive))
                .Where(p => !(layout < 3 && ParNo(p) >= 272) && !(layout == 3 && p.Name == "EncoderType"))
                .OrderBy(p => p.MetadataToken);
        }

        static int ParNo(PropertyInfo p)
        {
            int n;
            return (p.Name.Length > 4 && p.Name[0] == 'P' && p.Name[4] == '_' && int.TryParse(p.Name.Substring(1, 3), out n)) ? n : 0;
        }

        static int SizeOf(Type t)
        {
            if (t.IsEnum) t = Enum.GetUnderlyingType(t);
            return t == typeof(bool) ? 1 : System.Runtime.InteropServices.Marshal.SizeOf(t);
        }

        static List<object> Objects(PSD_Ax_Safety[] axes, PSD_Ax_SafetyAdvanced[] adv, int layout)
        {
            List<object> objs = new List<object>();
            for (int a = 0; a < 3; a++)
            {
                objs.Add(axes[a]);
                if (layout > 1) objs.Add(adv[a]);
            }
            return objs;
        }

        byte[] ParameterSet(int layout, PSD_DEV_Safety dev, PSD_Ax_Safety[] axes, PSD_Ax_SafetyAdvanced[] adv)
        {
            List<byte> ba = new List<byte> { (byte)(dev.HardwareSTOModeActive ? 1 : 0), dev.SpeedComputationTime };
            foreach (object o in Objects(axes, adv, layout))
                foreach (PropertyInfo p in Parameters(o.GetType(), layout))
                {
                    byte[] v = new byte[SizeOf(p.PropertyType)];
                    object val = p.GetValue(o, null);
                    PutBE(v, 0, val is bool ? ((bool)val ? 1UL : 0UL) : unchecked((ulong)Convert.ToInt64(val)), v.Length);
                    ba.AddRange(v);
                }
            return ba.ToArray();
        }

        bool ReadParameterSet(int layout, byte[] ba)
        {
            if (ba == null || ba.Length < ParameterSet(layout, ulDevice, new[] { ulAxis1, ulAxis2, ulAxis3 }, new[] { ulAdvAxis1, ulAdvAxis2, ulAdvAxis3 }).Length) return false;
            ulDevice.HardwareSTOModeActive = ba[0] != 0;
            ulDevice.SpeedComputationTime = ba[1];
            ulDevice.DataTypeVersion = layout;
            int pos = 2;
            foreach (object o in Objects(new[] { ulAxis1, ulAxis2, ulAxis3 }, new[] { ulAdvAxis1, ulAdvAxis2, ulAdvAxis3 }, layout))
                foreach (PropertyInfo p in Parameters(o.GetType(), layout))
                {
                    int size = SizeOf(p.PropertyType);
                    ulong v = GetBE(ba, pos, size);
                    pos += size;
                    Type t = p.PropertyType.IsEnum ? Enum.GetUnderlyingType(p.PropertyType) : p.PropertyType;
                    object val = t == typeof(bool) ? (object)(v != 0) : Convert.ChangeType(SignExtend(v, size, t), t);
                    p.SetValue(o, p.PropertyType.IsEnum ? Enum.ToObject(p.PropertyType, val) : val, null);
                }
            return true;
        }

        static object SignExtend(ulong v, int size, Type t)
        {
            bool signed = t == typeof(sbyte) || t == typeof(short) || t == typeof(int) || t == typeof(long);
            if (!signed) return v;
            int shift = 64 - 8 * size;
            return ((long)(v << shift)) >> shift;
        }
    }
}
