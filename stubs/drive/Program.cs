// Stand-in for the servo drive (a device, not rebuilt here): listens on a loopback TCP port and
// answers the binary object protocol and the CR-terminated ASCII commands that LormeVel
// (PSD_BinProt, PSD_Tcp_MetaData) and FenteZa (LANRAVO_TcpAlib) send. Answers come from the object
// table (DriveTable.cs) and the drive's file system folder (DriveFs.cs).
//
// Start: mono PSD-DriveStub.exe [address [port [fs-folder]]]
//   address 127.0.0.1, port 44821, fs-folder "PSD-DriveStub.FS" beside the exe by default; the
//   folder starts with the files of "PSD-DriveStub.Delivered" beside the exe that it lacks.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace DriveStub
{
    public static class Program
    {
        static readonly object deviceLock = new object();
        static DriveTable table;
        static DriveFs fs;
        static List<DriveFunction> functions;
        static Timer ticker;

        public static int Main(string[] args)
        {
            string exeDir = AppDomain.CurrentDomain.BaseDirectory;
            IPAddress adr = IPAddress.Parse(args.Length > 0 ? args[0] : "127.0.0.1");
            int port = args.Length > 1 ? int.Parse(args[1]) : 44821;
            string fsFolder = args.Length > 2 ? args[2] : Path.Combine(exeDir, "PSD-DriveStub.FS");
            if (!IPAddress.IsLoopback(adr))
            {
                Console.Error.WriteLine("PSD-DriveStub listens on loopback addresses only (127.0.0.0/8).");
                return 2;
            }
            table = new DriveTable(Path.Combine(exeDir, "PSD-DriveStub.csv"));
            Delivered(Path.Combine(exeDir, "PSD-DriveStub.Delivered"), fsFolder);
            fs = new DriveFs(fsFolder, table);
            functions = DriveFunction.All(table, fs);
            fs.MoreCommands = (cmd, path) => functions.Any(f => f.FsCommand(cmd, path));
            ticker = new Timer(_ => { lock (deviceLock) functions.ForEach(f => f.Tick()); }, null, 10, 10);

            TcpListener listener = new TcpListener(adr, port);
            listener.Start();
            Console.WriteLine("PSD-DriveStub: {0} objects, file system {1}, listening on {2}:{3}",
                table.Count, fsFolder, adr, port);
            while (true)
            {
                Socket s = listener.AcceptSocket();
                s.NoDelay = true;
                new Thread(() => Serve(s)) { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// A file system folder starts as the drive is delivered: the files of PSD-DriveStub.Delivered
        /// beside the exe that it lacks are copied into it.
        /// </summary>
        static void Delivered(string from, string to)
        {
            if (!Directory.Exists(from)) return;
            foreach (string f in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                string t = Path.Combine(to, f.Substring(from.Length + 1));
                if (File.Exists(t)) continue;
                Directory.CreateDirectory(Path.GetDirectoryName(t));
                File.Copy(f, t);
            }
        }

        /// <summary>
        /// One connection: requests are taken from the stream one by one and each gets its answer in
        /// one write; the client reads exactly what is available as one answer.
        /// </summary>
        static void Serve(Socket s)
        {
            List<byte> buf = new List<byte>();
            byte[] rx = new byte[4096];
            try
            {
                while (true)
                {
                    int n = s.Receive(rx);
                    if (n <= 0) break;
                    for (int i = 0; i < n; i++) buf.Add(rx[i]);
                    byte[] answer;
                    while ((answer = NextAnswer(buf)) != null)
                    {
                        if (answer.Length > 0) s.Send(answer);
                    }
                }
            }
            catch (Exception e) when (!(e is SocketException || e is ObjectDisposedException))
            {
                // a request the stand-in cannot take ends this connection, not the stand-in
                Console.Error.WriteLine("PSD-DriveStub: " + e.Message);
            }
            catch (Exception) { }
            s.Close();
        }

        /// <summary>
        /// Takes one complete request off the buffer and returns its answer (empty for bytes that
        /// are skipped), or null while the request is incomplete.
        /// </summary>
        static byte[] NextAnswer(List<byte> buf)
        {
            if (buf.Count == 0) return null;
            byte t = buf[0];
            if (t == '\r' || t == '\n') { buf.RemoveAt(0); return new byte[0]; }
            if (t >= 0x20 && t < 0x7F)
            {
                // ASCII command (_?, O$...); binary frames start with 0x94, 0xA4, 0xC4 or 0xC0
                int cr = buf.IndexOf((byte)'\r');
                if (cr < 0) return null;
                string cmd = Encoding.ASCII.GetString(buf.GetRange(0, cr).ToArray());
                buf.RemoveRange(0, cr + 1);
                string ans;
                lock (deviceLock) { ans = Ascii(cmd); }
                return Encoding.ASCII.GetBytes(ans + "\r");
            }
            int total;
            if (t == 0xC0)
            {
                // file block: byte 1 = 0x10 + payload high byte, byte 2 = payload low byte
                if (buf.Count < 3) return null;
                total = ((buf[1] - 0x10) << 8 | buf[2]) + 5;
            }
            else if (t == 0xA4 || t == 0xC4 || t == 0x94)
            {
                if (buf.Count < 2) return null;
                total = buf[1] + 5;
            }
            else
            {
                buf.Clear();
                return Nak(DriveTable.ErrFrame);
            }
            if (buf.Count < total) return null;
            byte[] f = buf.GetRange(0, total).ToArray();
            buf.RemoveRange(0, total);
            if (Crc16(f, total - 2) != (f[total - 2] << 8 | f[total - 1])) return Nak(DriveTable.ErrFrame);
            lock (deviceLock) { return Binary(f); }
        }

        static byte[] Binary(byte[] f)
        {
            int err;
            if (f[0] == 0xA4)
            {
                // one or more objects: {idxH idxL sidx} x n; the answer carries their values back to back
                List<byte> data = new List<byte>();
                for (int p = 2; p + 3 <= f.Length - 2; p += 3)
                {
                    byte[] v = Read((f[p] << 8) | f[p + 1], f[p + 2], out err);
                    if (v == null) return Nak(err);
                    data.AddRange(v);
                }
                return Frame(0x05, data.ToArray());
            }
            if (f[0] == 0xC4)
            {
                byte[] v = new byte[f[1] - 2];
                Array.Copy(f, 5, v, 0, v.Length);
                err = Write((f[2] << 8) | f[3], f[4], v);
                return err == 0 ? Frame(0x06, 0x00) : Nak(err);
            }
            if (f[0] == 0x94)
            {
                uint n = (uint)(f[2] << 24 | f[3] << 16 | f[4] << 8 | f[5]);
                if (n == 0xFFFFFFFF) return Frame(0x05, (byte)(table.Count >> 24), (byte)(table.Count >> 16), (byte)(table.Count >> 8), (byte)table.Count);
                if (n >= table.Count) return Nak(DriveTable.ErrNoObject);
                return Frame(0x05, table.DictionaryEntry((int)n));
            }
            // 0xC0: data for 0x205E.1 after the 3 header bytes 20 5E 01
            int payload = (f[1] - 0x10) << 8 | f[2];
            byte[] block = new byte[payload - 3];
            Array.Copy(f, 6, block, 0, block.Length);
            err = fs.WriteBlock(block);
            return err == 0 ? Frame(0x06, 0x00) : Nak(err);
        }

        static byte[] Read(int idx, int sidx, out int err)
        {
            err = 0;
            foreach (DriveFunction f in functions)
            {
                byte[] a = f.Read(idx, sidx, out err);
                if (a != null || err != 0) return a;
            }
            if (idx == DriveFs.Index) { byte[] v = fs.Read(sidx, out err); if (v != null || err != 0) return v; }
            return table.Read(idx, sidx, out err);
        }

        static int Write(int idx, int sidx, byte[] v)
        {
            int err = table.Write(idx, sidx, v);
            if (err == 0 && idx == DriveFs.Index) err = fs.Written(sidx);
            if (err == 0 && idx == 0x2064 && sidx == 1) err = fs.Flash(table.UInt(0x2064, 1));
            if (err == 0 && idx == 0x2064 && sidx == 2 && table.UInt(0x2064, 2) == 1) table.ResetToDefault();
            foreach (DriveFunction f in functions) if (err == 0) err = f.Written(idx, sidx);
            return err;
        }

        /// <summary>
        /// ASCII commands: _? hello, _#m delete fieldbus mapping, _Rm n read byte n of E2 memory m
        /// (1 PAC, 2 PAP, 3 PAO1, 4 PAO2), O$idx.sub read and O$idx.sub=value write (idx hex).
        /// </summary>
        static string Ascii(string cmd)
        {
            if (cmd == "_?")
                return string.Format("PSD {0} SN {1} FW {2} build {3}", table.Text(0x2040, 1), table.Text(0x2040, 2), table.Text(0x2040, 4), table.Text(0x2040, 5));
            if (cmd == "_#m")
            {
                for (int sidx = 1; sidx <= 11; sidx++) { table.SetText(0x2601, sidx, "0"); table.SetText(0x2602, sidx, "0"); }
                return "OK";
            }
            if (cmd.StartsWith("_R") && cmd.Length > 3)
            {
                int m, adr;
                if (int.TryParse(cmd.Substring(2, 1), out m) && m >= 1 && m <= 4 && int.TryParse(cmd.Substring(3).Trim(), out adr))
                {
                    byte[] e2 = table.E2Memory(m);
                    if (adr >= 0 && adr < e2.Length) return e2[adr].ToString();
                }
                return "ERR";
            }
            if (cmd.StartsWith("O$"))
            {
                string[] iv = cmd.Substring(2).Split(new char[] { '=' }, 2);
                string[] p = iv[0].Split('.');
                int idx, sidx;
                if (p.Length != 2 || !int.TryParse(p[0], System.Globalization.NumberStyles.HexNumber, null, out idx)) return "ERR";
                // FenteZa sends the subindex in decimal (O$2020.10) and, in DO_RdObj, in hex
                if (!int.TryParse(p[1], out sidx) && !int.TryParse(p[1], System.Globalization.NumberStyles.HexNumber, null, out sidx)) return "ERR";
                if (iv.Length == 2 && !table.SetText(idx, sidx, iv[1])) return "ERR";
                string t = table.Text(idx, sidx);
                return t ?? "ERR";
            }
            return "ERR";
        }

        static byte[] Nak(int err) { return Frame(0x07, (byte)(err >> 8), (byte)err); }

        /// <summary>
        /// Answer frame [type][len][data][crcH][crcL] with len = data bytes - 1; data longer than
        /// 256 bytes goes as 0x02 with a two-byte length [02][lenH][lenL][data][crc].
        /// </summary>
        static byte[] Frame(byte type, params byte[] data)
        {
            if (data.Length == 0) data = new byte[] { 0 };
            int head = data.Length > 256 ? 3 : 2;
            byte[] f = new byte[head + data.Length + 2];
            if (head == 3) { f[0] = 0x02; f[1] = (byte)(data.Length >> 8); f[2] = (byte)data.Length; }
            else { f[0] = type; f[1] = (byte)(data.Length - 1); }
            Array.Copy(data, 0, f, head, data.Length);
            uint crc = Crc16(f, f.Length - 2);
            f[f.Length - 2] = (byte)(crc >> 8);
            f[f.Length - 1] = (byte)crc;
            return f;
        }

        static uint[] crcTable;

        /// <summary>
        /// The CRC-16 the client computes (PSD_BinProt.CRC_CalcNewCRC16): table of polynomial 0x1021,
        /// crc = T[(crc >> 8) &amp; 0xFF] ^ (crc &lt;&lt; 8) ^ byte, starting at 0, over all bytes but the last two.
        /// </summary>
        static uint Crc16(byte[] b, int len)
        {
            if (crcTable == null)
            {
                uint[] t = new uint[256];
                for (uint i = 0; i < 256; i++)
                {
                    uint c = i << 8;
                    for (int k = 0; k < 8; k++) c = (c & 0x8000) != 0 ? (c << 1) ^ 0x1021 : c << 1;
                    t[i] = c & 0xFFFF;
                }
                crcTable = t;
            }
            uint crc = 0;
            for (int i = 0; i < len; i++) crc = crcTable[(crc >> 8) & 0xFF] ^ (crc << 8) ^ b[i];
            return crc & 0xFFFF;
        }
    }
}
