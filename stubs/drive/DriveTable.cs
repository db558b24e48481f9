// Stand-in for the servo drive's object dictionary (part of the drive stand-in, see Program.cs):
// the objects the drive holds, loaded at start from PSD-DriveStub.csv beside the exe and kept in
// memory. The file has the rows of the ServoManager's parameter cache CSV (LormeVel
// PSD_Create_CSV_Line): index;subindex;name;datatype;sizeof;rawtype;normfactor;access;siunit;min;max;
// address;visualname;value, numbers decimal or 0x-hex. The last column is the value the drive
// starts with. Values are kept as the bytes the protocol carries: numbers big-endian with sizeof
// bytes, V_STRING as its characters, O_STRING as raw bytes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace DriveStub
{
    public class DriveTable
    {
        // NAK codes the stand-in answers with (the ServoManager looks their text up in its error list)
        public const int ErrFrame = 0x0001, ErrNoObject = 0x0602, ErrLength = 0x0607, ErrValue = 0x0609;

        class Obj
        {
            public int Index, Sub, Type, Size, Raw, Norm;
            public uint Access, SiUnit, Address;
            public string Name, Min, Max;
            public byte[] Value, Start;
        }

        // access flags of the parameters a configuration holds (DorveRel PSD_Object.UserExportFlag)
        const uint UserExport = 0x204;

        readonly List<Obj> objs = new List<Obj>();
        readonly Dictionary<int, Obj> byKey = new Dictionary<int, Obj>();

        public DriveTable(string path)
        {
            foreach (string line in File.ReadAllLines(path))
            {
                string[] c = line.Split(';');
                if (c.Length < 14) continue;
                Obj o = new Obj
                {
                    Index = (int)Num(c[0]), Sub = (int)Num(c[1]), Name = c[2], Type = (int)Num(c[3]), Size = (int)Num(c[4]),
                    Raw = (int)Num(c[5]), Norm = (int)Num(c[6]), Access = Num(c[7]), SiUnit = Num(c[8]),
                    Min = c[9], Max = c[10], Address = Num(c[11])
                };
                o.Value = o.Start = Encode(o, c[13]) ?? new byte[IsStr(o) ? 0 : o.Size];
                objs.Add(o);
                byKey[o.Index << 8 | o.Sub] = o;
            }
        }

        public int Count { get { return objs.Count; } }

        static uint Num(string s)
        {
            s = s.Trim();
            if (s.StartsWith("0x", StringComparison.OrdinalIgnoreCase)) return uint.Parse(s.Substring(2), NumberStyles.HexNumber);
            return uint.Parse(s);
        }

        Obj Find(int idx, int sidx)
        {
            Obj o;
            return byKey.TryGetValue(idx << 8 | sidx, out o) ? o : null;
        }

        static bool IsStr(Obj o) { return o.Type == 25 || o.Type == 26; }

        /// <summary>
        /// Value bytes of an object as a read answer carries them: exactly sizeof bytes for numbers,
        /// the characters and a 0 terminator for V_STRING.
        /// </summary>
        public byte[] Read(int idx, int sidx, out int err)
        {
            Obj o = Find(idx, sidx);
            err = o == null ? ErrNoObject : 0;
            if (o == null) return null;
            if (o.Type != 25) return (byte[])o.Value.Clone();
            byte[] v = new byte[Math.Min(o.Value.Length, 255) + 1];
            Array.Copy(o.Value, v, v.Length - 1);
            return v;
        }

        public int Write(int idx, int sidx, byte[] v)
        {
            Obj o = Find(idx, sidx);
            if (o == null) return ErrNoObject;
            if (!IsStr(o) && v.Length != o.Size) return ErrLength;
            o.Value = v;
            return 0;
        }

        /// <summary>The value as text (numbers in decimal), or null for an unknown object.</summary>
        public string Text(int idx, int sidx)
        {
            Obj o = Find(idx, sidx);
            return o == null ? null : Decode(o, o.Value);
        }

        public bool SetText(int idx, int sidx, string text)
        {
            Obj o = Find(idx, sidx);
            byte[] v = o == null ? null : Encode(o, text);
            if (v == null) return false;
            o.Value = v;
            return true;
        }

        public uint UInt(int idx, int sidx)
        {
            uint u;
            return uint.TryParse(Text(idx, sidx), out u) ? u : 0;
        }

        static string Decode(Obj o, byte[] v)
        {
            if (o.Type == 25)
            {
                int n = Array.IndexOf(v, (byte)0);
                return Encoding.ASCII.GetString(v, 0, n < 0 ? v.Length : n);
            }
            if (o.Type == 26) return BitConverter.ToString(v).Replace("-", " ");
            byte[] le = (byte[])v.Clone();
            Array.Reverse(le);
            if (o.Type == 33) return BitConverter.ToSingle(le, 0).ToString(CultureInfo.InvariantCulture);
            if (o.Type == 34) return BitConverter.ToDouble(le, 0).ToString(CultureInfo.InvariantCulture);
            ulong u = 0;
            foreach (byte b in v) u = u << 8 | b;
            if (o.Type >= 17 && o.Type <= 20 && v.Length < 8 && (u >> (v.Length * 8 - 1)) != 0) return ((long)u - (1L << (v.Length * 8))).ToString();
            return o.Type >= 17 && o.Type <= 20 ? ((long)u).ToString() : u.ToString();
        }

        /// <summary>Text to value bytes (decimal, 0x-hex, true/false for numbers); null if it doesn't convert.</summary>
        static byte[] Encode(Obj o, string text)
        {
            text = (text ?? "").Trim();
            try
            {
                if (o.Type == 25) return Encoding.ASCII.GetBytes(text);
                if (o.Type == 26)
                {
                    string h = text.Replace(" ", "");
                    byte[] r = new byte[h.Length / 2];
                    for (int i = 0; i < r.Length; i++) r[i] = byte.Parse(h.Substring(2 * i, 2), NumberStyles.HexNumber);
                    return r;
                }
                byte[] le;
                if (o.Type == 33) le = BitConverter.GetBytes(float.Parse(text, CultureInfo.InvariantCulture));
                else if (o.Type == 34) le = BitConverter.GetBytes(double.Parse(text, CultureInfo.InvariantCulture));
                else
                {
                    long l;
                    if (text.Equals("true", StringComparison.OrdinalIgnoreCase)) l = 1;
                    else if (text.Equals("false", StringComparison.OrdinalIgnoreCase)) l = 0;
                    else if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase)) l = (long)ulong.Parse(text.Substring(2), NumberStyles.HexNumber);
                    else if (text.StartsWith("-")) l = long.Parse(text);
                    else l = (long)ulong.Parse(text);
                    le = BitConverter.GetBytes(l);
                }
                byte[] v = new byte[o.Size];
                for (int i = 0; i < o.Size && i < le.Length; i++) v[o.Size - 1 - i] = le[i];
                return v;
            }
            catch (FormatException) { return null; }
            catch (OverflowException) { return null; }
        }

        /// <summary>Reset to default (0x2064.2 = 1): the parameters take their start values again.</summary>
        public void ResetToDefault()
        {
            foreach (Obj o in objs) if ((o.Access & UserExport) == UserExport) o.Value = o.Start;
        }

        /// <summary>
        /// Dictionary entry n as the client parses it (DorveRel PSD_Object(framelen, frame)): ASCIIZ
        /// name (a subindex without its "parent." prefix), type, index(2), subindex(2), sizeof,
        /// rawtype, normfactor, access(4), value slot(4), SI unit(4), min and max (sizeof each),
        /// address(4); the value runs on over the fields after its slot where it is longer.
        /// </summary>
        public byte[] DictionaryEntry(int n)
        {
            Obj o = objs[n];
            string name = o.Name;
            Obj parent = o.Sub == 0 ? null : Find(o.Index, 0);
            if (parent != null && name.StartsWith(parent.Name + ".")) name = name.Substring(parent.Name.Length + 1);
            List<byte> d = new List<byte>(Encoding.ASCII.GetBytes(name));
            d.Add(0);
            d.Add((byte)o.Type);
            d.AddRange(Be(o.Index, 2)); d.AddRange(Be(o.Sub, 2));
            d.Add((byte)o.Size); d.Add((byte)o.Raw); d.Add((byte)o.Norm);
            d.AddRange(Be(o.Access, 4));
            if (o.Type == 25)
            {
                // the client reads a V_STRING from the value slot on to its first control byte, and
                // a string has no SI unit or limits: the characters fill those fields
                byte[] text = new byte[8 + 2 * o.Size];
                Array.Copy(o.Value, text, Math.Min(o.Value.Length, text.Length - 1));
                d.AddRange(text);
            }
            else
            {
                // a value longer than the 4-byte slot (8-byte numbers) runs on over the SI unit,
                // as the client reads sizeof bytes from the slot
                byte[] slot = new byte[o.Type == 26 ? 4 : Math.Max(4, o.Value.Length)];
                Array.Copy(o.Value, slot, Math.Min(slot.Length, o.Value.Length));
                d.AddRange(slot);
                if (slot.Length < 8) d.AddRange(Be(o.SiUnit, 4));
                d.AddRange(IsStr(o) ? new byte[o.Size] : Encode(o, o.Min) ?? new byte[o.Size]);
                d.AddRange(IsStr(o) ? new byte[o.Size] : Encode(o, o.Max) ?? new byte[o.Size]);
            }
            d.AddRange(Be(o.Address, 4));
            return d.ToArray();
        }

        /// <summary>
        /// The values as the drive's SYSTEM\ObjDir.bin holds them (DorveRel PSD_ObjDir/PSD_ObjDirItem):
        /// header count, device code, device version, firmware code, firmware version (u32 each), then per
        /// object subindex(2), index(2), size(2), value; all little-endian.
        /// </summary>
        public byte[] ObjDir()
        {
            MemoryStream m = new MemoryStream();
            BinaryWriter w = new BinaryWriter(m);
            w.Write((uint)objs.Count); w.Write(0u); w.Write(0u); w.Write(0u); w.Write(UInt(0x2040, 4));
            foreach (Obj o in objs)
            {
                w.Write((ushort)o.Sub); w.Write((ushort)o.Index); w.Write((ushort)o.Value.Length);
                w.Write(Swap(o, o.Value));
            }
            return m.ToArray();
        }

        /// <summary>Takes the values of an ObjDir.bin for the objects the table holds.</summary>
        public void LoadObjDir(byte[] b)
        {
            for (int p = 0x14; p + 6 <= b.Length;)
            {
                int sidx = BitConverter.ToUInt16(b, p), idx = BitConverter.ToUInt16(b, p + 2), n = BitConverter.ToUInt16(b, p + 4);
                if (p + 6 + n > b.Length) break;
                Obj o = Find(idx, sidx);
                byte[] v = new byte[n];
                Array.Copy(b, p + 6, v, 0, n);
                if (o != null && (IsStr(o) || n == o.Size)) o.Value = Swap(o, v);
                p += 6 + n;
            }
        }

        // numbers are big-endian on the wire and little-endian in ObjDir.bin
        static byte[] Swap(Obj o, byte[] v)
        {
            byte[] r = (byte[])v.Clone();
            if (!IsStr(o)) Array.Reverse(r);
            return r;
        }

        static byte[] Be(long v, int n)
        {
            byte[] r = new byte[n];
            for (int i = 0; i < n; i++) r[n - 1 - i] = (byte)(v >> (8 * i));
            return r;
        }

        /// <summary>
        /// E2 memory m (1 PAC, 2 PAP, 3 PAO1, 4 PAO2) as 251 bytes: the module's id code, serial number
        /// and production date (objects 0x2044/46/48/4A .1-.3), each 0-terminated, the rest 0xFF.
        /// </summary>
        public byte[] E2Memory(int m)
        {
            byte[] e2 = new byte[251];
            for (int i = 0; i < e2.Length; i++) e2[i] = 0xFF;
            int p = 0;
            for (int sidx = 1; sidx <= 3; sidx++)
            {
                byte[] t = Encoding.ASCII.GetBytes((Text(0x2042 + 2 * m, sidx) ?? "") + "\0");
                Array.Copy(t, 0, e2, p, Math.Min(t.Length, e2.Length - p));
                p = Math.Min(e2.Length, p + t.Length);
            }
            return e2;
        }
    }
}
