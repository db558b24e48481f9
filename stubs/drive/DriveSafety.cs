// Part of the drive stand-in (see Program.cs): the drive's safety unit (SuC) behind the gateway
// object 0x251C as LormeVel's PSD_SafetyFunctions sends to it with DorveRel's PSD_Safety frames.
// .1 is the parameter channel, .2 the firmware channel (octet strings): a write is a command
// (byte 0) with its data, the next reads of the channel give its reply. Parameter channel replies:
// 0x60+cmd acknowledge, +0x10 (0x7C/0x7E) when another block of the reply follows, 0x80+cmd
// with the error number in byte 1 (texts in DB/LUT/lutSafErrors.psd). The unit keeps the
// parameter block last written (V1 in one frame 02, V2/V3 in slices 0B/0D) and gives it back
// bit-inverted (05, 0C/0E with continuations 1C/1E); the text report (07) lists that block and
// a download counts once its CRC-32 comes back (08). Users are 8 slots of name and password
// (7 characters each), slot 0 "admin"/"password" at start; 09 sets a slot after a login (03).
// Firmware channel replies are two bytes: 0x60+cmd 00, 08 00 for an accepted image, 0x80 and
// the error number. After a validated download is logged off the unit restarts: 0x2511.16
// counts down to 0 (ready) in a second.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DriveStub
{
    public class DriveSafety : DriveFunction
    {
        const int Gateway = 0x251C, Info = 0x2511;

        // error numbers of the replies
        const byte ErrCommand = 1, ErrNotLoggedIn = 2, ErrLogin = 3, ErrSlot = 4, ErrGroup = 5, ErrSequence = 6,
            ErrReportCrc = 7, ErrFirmwareCrc = 8, ErrNoSdCard = 9;

        readonly string[] users = { "admin", "", "", "", "", "", "", "" };
        readonly string[] passwords = { "password", "", "", "", "", "", "", "" };
        bool loggedIn;
        byte[] parReply = { 0 }, fwReply = { 0, 0 };

        byte[] parameters = new byte[0];
        List<byte> slices = new List<byte>();
        byte[] readBack;
        int readBackPos;
        byte[] report;
        int reportPos;
        bool validated;
        int restart;
        List<byte> image;
        bool imageDone;

        public override byte[] Read(int idx, int sidx, out int err)
        {
            err = 0;
            if (idx != Gateway) return null;
            if (sidx == 1) return (byte[])parReply.Clone();
            if (sidx == 2) return (byte[])fwReply.Clone();
            return null;
        }

        public override int Written(int idx, int sidx)
        {
            if (idx != Gateway || (sidx != 1 && sidx != 2)) return 0;
            int err;
            byte[] f = Table.Read(idx, sidx, out err);
            if (f == null || f.Length == 0) return DriveTable.ErrLength;
            if (sidx == 1) parReply = Parameter(f);
            else fwReply = Firmware(f);
            return 0;
        }

        public override void Tick()
        {
            if (restart <= 0) return;
            restart -= 10;
            Table.SetText(Info, 16, Math.Max(restart, 0).ToString());
        }

        byte[] Parameter(byte[] f)
        {
            byte cmd = f[0];
            byte ack = (byte)(0x60 + cmd);
            switch (cmd)
            {
                case 0x01:
                    loggedIn = false;
                    slices.Clear();
                    readBack = null;
                    report = null;
                    return new[] { ack };
                case 0x03:
                    int slot = Slot(Text(f, 1), Text(f, 9));
                    if (slot < 0) return Error(cmd, ErrLogin);
                    loggedIn = true;
                    return new[] { ack };
                case 0x04:
                    loggedIn = false;
                    if (validated) { validated = false; restart = 1000; Table.SetText(Info, 16, restart.ToString()); }
                    return new[] { ack };
                case 0x09:
                    if (!loggedIn) return Error(cmd, ErrNotLoggedIn);
                    if (f.Length < 2 || f[1] >= users.Length) return Error(cmd, ErrSlot);
                    users[f[1]] = Text(f, 2);
                    passwords[f[1]] = Text(f, 10);
                    return new[] { ack };
                case 0x02:
                    if (!loggedIn) return Error(cmd, ErrNotLoggedIn);
                    parameters = f.Skip(1).ToArray();
                    return new[] { ack };
                case 0x0B:
                case 0x0D:
                    if (!loggedIn) return Error(cmd, ErrNotLoggedIn);
                    slices.AddRange(f.Skip(1));
                    return new[] { ack };
                case 0x05:
                    // V1: acknowledge, a byte the client skips, the block inverted, its CRC-32
                    Keep();
                    if (parameters.Length > 250) return Error(cmd, ErrSequence);
                    List<byte> r = new List<byte> { ack, 0 };
                    r.AddRange(parameters.Select(b => (byte)~b));
                    r.AddRange(Be(DriveFs.Crc32(parameters)));
                    return r.ToArray();
                case 0x0C:
                case 0x0E:
                    Keep();
                    readBack = parameters.Select(b => (byte)~b).ToArray();
                    readBackPos = 0;
                    return NextBlock(ack);
                case 0x1C:
                case 0x1E:
                    if (readBack == null) return Error(cmd, ErrSequence);
                    return NextBlock((byte)(ack - 0x10));
                case 0x06:
                    if (!loggedIn) return Error(cmd, ErrNotLoggedIn);
                    if (f.Length < 2 || f[1] > 6) return Error(cmd, ErrGroup);
                    return new[] { ack };
                case 0x07:
                    if (!loggedIn) return Error(cmd, ErrNotLoggedIn);
                    if (f.Length < 2 || f[1] == 0) { report = Encoding.ASCII.GetBytes(Report()); reportPos = 0; }
                    if (report == null || reportPos >= report.Length) return Error(cmd, ErrSequence);
                    // parts of up to 250 characters, 0x77 while more follows; none shorter than 2
                    int n = Math.Min(250, report.Length - reportPos);
                    if (report.Length - reportPos - n == 1) n--;
                    List<byte> part = new List<byte> { (byte)(reportPos + n < report.Length ? 0x77 : ack) };
                    part.AddRange(report.Skip(reportPos).Take(n));
                    reportPos += n;
                    return part.ToArray();
                case 0x08:
                    if (!loggedIn) return Error(cmd, ErrNotLoggedIn);
                    if (report == null || f.Length < 5 || BeUInt(f, 1) != DriveFs.Crc32(report)) return Error(cmd, ErrReportCrc);
                    validated = true;
                    return new[] { ack };
                default:
                    return Error(cmd, ErrCommand);
            }
        }

        /// <summary>Slices written since the start command become the kept parameter block.</summary>
        void Keep()
        {
            if (slices.Count == 0) return;
            parameters = slices.ToArray();
            slices.Clear();
        }

        byte[] NextBlock(byte ack)
        {
            int n = Math.Min(250, readBack.Length - readBackPos);
            List<byte> r = new List<byte> { (byte)(readBackPos + n < readBack.Length ? ack + 0x10 : ack) };
            r.AddRange(readBack.Skip(readBackPos).Take(n));
            readBackPos += n;
            return r.ToArray();
        }

        string Report()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("SAFETY PARAMETER REPORT\r\nParameter block: {0} bytes, CRC-32 {1:X8}\r\n", parameters.Length, DriveFs.Crc32(parameters));
            for (int p = 0; p < parameters.Length; p += 16)
                sb.AppendFormat("{0:D4}: {1}\r\n", p, BitConverter.ToString(parameters, p, Math.Min(16, parameters.Length - p)).Replace("-", " "));
            return sb.ToString();
        }

        byte[] Firmware(byte[] f)
        {
            byte cmd = f[0];
            switch (cmd)
            {
                case 0x01:
                    if (Table.UInt(Info, 14) == 0) return FwError(ErrNoSdCard);
                    image = new List<byte>();
                    imageDone = false;
                    break;
                case 0x02:
                    if (image == null || imageDone || f.Length < 5 || BeUInt(f, 1) != image.Count) return FwError(ErrSequence);
                    image.AddRange(f.Skip(5));
                    break;
                case 0x04:
                    if (image == null) return FwError(ErrSequence);
                    imageDone = true;
                    break;
                case 0x03:
                    if (image == null || !imageDone || f.Length < 21) return FwError(ErrSequence);
                    if (Slot(Text(f, 1), Text(f, 9)) < 0) return FwError(ErrLogin);
                    if (BeUInt(f, 17) != DriveFs.Crc32(image.ToArray())) return FwError(ErrFirmwareCrc);
                    image = null;
                    return new byte[] { 0x08, 0x00 };
                default:
                    return FwError(ErrCommand);
            }
            return new byte[] { (byte)(0x60 + cmd), 0x00 };
        }

        static byte[] Error(byte cmd, byte err) { return new[] { (byte)(0x80 + Math.Min(Math.Max(cmd & 0x0F, 1), 0x0E)), err }; }

        static byte[] FwError(byte err) { return new byte[] { 0x80, err }; }

        int Slot(string user, string password)
        {
            for (int i = 0; i < users.Length; i++)
                if (users[i] != "" && Cut(users[i]) == user && Cut(passwords[i]) == password) return i;
            return -1;
        }

        // frames carry 7 characters of a name or password
        static string Cut(string s) { return s.Length > 7 ? s.Substring(0, 7) : s; }

        /// <summary>A name or password field: up to 7 characters from pos, ended by a 0.</summary>
        static string Text(byte[] f, int pos)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = pos; i < Math.Min(f.Length, pos + 7) && f[i] != 0; i++) sb.Append((char)f[i]);
            return sb.ToString();
        }

        static uint BeUInt(byte[] f, int pos)
        {
            return (uint)(f[pos] << 24 | f[pos + 1] << 16 | f[pos + 2] << 8 | f[pos + 3]);
        }

        static byte[] Be(uint v) { return new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }; }
    }
}
