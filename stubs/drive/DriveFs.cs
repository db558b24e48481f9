// Stand-in for the servo drive's file system (part of the drive stand-in, see Program.cs), driven
// through object 0x205E as LormeVel uses it (PSD_Tcp_Core file commands, PSD_Tcp_DL_File,
// PSD_Tcp_UL_File, PSD_Tcp_Do_FileCommander, LANRAVO_Tcp_Ul_DirContent): .1 file data (0xC0 blocks
// in, block reads out), .2 command in / status word out, .3 path, .4 block size in / size or CRC-32
// out, .5 second name in / directory item out. The files live in a folder of this machine; drive
// paths (FW\boot.bin, /APP/x) are taken relative to it, matched without regard to case.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DriveStub
{
    public class DriveFs
    {
        public const int Index = 0x205E;

        // status word (LANRAVO_Tcp_ULDL_Status): bit0 ready, bit1 success, bit2 file open; FS error number in bits 16-31
        public const uint Ready = 1, Success = 2, Open = 4;
        public const uint ErrNotSupported = 4, ErrAlreadyOpen = 9, ErrNotOpen = 13, ErrCantOpen = 14, ErrNoDir = 33;

        readonly string root;
        readonly DriveTable table;
        uint status = Ready | Success, errno;
        FileStream file;
        bool fileForWrite;
        int blockSize = 240;
        List<string> dirItems = new List<string>();
        int dirPos;

        /// <summary>The folder that holds the drive's files.</summary>
        public string Root { get { return root; } }

        public DriveFs(string folder, DriveTable t)
        {
            root = Path.GetFullPath(folder);
            Directory.CreateDirectory(root);
            table = t;
        }

        /// <summary>Reads of .2 (status) and .1 (next file block); null for the subindexes the table answers.</summary>
        public byte[] Read(int sidx, out int err)
        {
            err = 0;
            if (sidx == 2)
            {
                uint w = (errno << 16) | status;
                return new byte[] { (byte)(w >> 24), (byte)(w >> 16), (byte)(w >> 8), (byte)w };
            }
            if (sidx == 1)
            {
                if (file == null || fileForWrite) { err = DriveTable.ErrValue; return null; }
                byte[] b = new byte[Math.Min(blockSize, 256)];
                int n = file.Read(b, 0, b.Length);
                if (n == 0) { err = DriveTable.ErrValue; return null; }
                Array.Resize(ref b, n);
                return b;
            }
            return null;
        }

        /// <summary>Data of an 0xC0 block: appended to the file opened for write.</summary>
        public int WriteBlock(byte[] block)
        {
            if (file == null || !fileForWrite) return DriveTable.ErrValue;
            file.Write(block, 0, block.Length);
            return 0;
        }

        /// <summary>Called after the table took a write to 0x205E.sidx: .4 sets the block size, .2 runs a command.</summary>
        public int Written(int sidx)
        {
            if (sidx == 4) blockSize = (int)table.UInt(Index, 4);
            if (sidx == 2) Command((int)table.UInt(Index, 2));
            return 0;
        }

        /// <summary>Runs the commands the drive functions (DriveFunction.FsCommand) add; true if one ran it.</summary>
        public Func<int, string, bool> MoreCommands = (cmd, path) => false;

        public void Result(uint st, uint err)
        {
            status = st | (file != null ? Open : 0);
            errno = err;
        }

        void Command(int cmd)
        {
            string path = Local(table.Text(Index, 3));
            switch (cmd)
            {
                case 1:
                case 2:
                    if (file != null) { Result(Ready, ErrAlreadyOpen); return; }
                    try
                    {
                        if (cmd == 1) Directory.CreateDirectory(Path.GetDirectoryName(path));
                        file = cmd == 1 ? new FileStream(path, FileMode.Create) : new FileStream(path, FileMode.Open, FileAccess.Read);
                        fileForWrite = cmd == 1;
                        Result(Ready | Success, 0);
                    }
                    catch (Exception) { Result(Ready, ErrCantOpen); }
                    return;
                case 3:
                    if (file == null) { Result(Ready, ErrNotOpen); return; }
                    string name = file.Name;
                    file.Close();
                    file = null;
                    table.SetText(Index, 4, Crc32(File.ReadAllBytes(name)).ToString());
                    Result(Ready | Success, 0);
                    return;
                case 4:
                    Result(Ready | Success, 0);
                    return;
                case 5:
                    if (File.Exists(path)) File.Delete(path);
                    else if (Directory.Exists(path) && path != root) Directory.Delete(path, true);
                    else { Result(Ready, ErrCantOpen); return; }
                    Result(Ready | Success, 0);
                    return;
                case 6:
                    string sizeOf = file != null ? file.Name : path;
                    if (!File.Exists(sizeOf)) { Result(Ready, ErrCantOpen); return; }
                    table.SetText(Index, 4, new FileInfo(sizeOf).Length.ToString());
                    Result(Ready | Success, 0);
                    return;
                case 8:
                case 136:
                    dirItems = new List<string>();
                    dirPos = 0;
                    if (!Directory.Exists(path)) { table.SetText(Index, 5, ""); Result(Ready, ErrNoDir); return; }
                    dirItems = Directory.GetFileSystemEntries(path).Select(Path.GetFileName).OrderBy(s => s, StringComparer.OrdinalIgnoreCase).ToList();
                    NextDirItem();
                    return;
                case 9:
                case 137:
                    NextDirItem();
                    return;
                case 10:
                    // the new name (.5, a bare name as the firmware download sends it) stays in the source's folder
                    try
                    {
                        string target = Local(Path.GetDirectoryName(path.Substring(root.Length)) + "/" + Path.GetFileName(table.Text(Index, 5).Replace('\\', '/')));
                        if (File.Exists(target)) File.Delete(target);
                        if (Directory.Exists(path)) Directory.Move(path, target); else File.Move(path, target);
                        Result(Ready | Success, 0);
                    }
                    catch (Exception) { Result(Ready, ErrCantOpen); }
                    return;
                case 13:
                    // reboot: open files are closed, the values come back from flash, the file system starts idle
                    if (file != null) { file.Close(); file = null; }
                    if (File.Exists(Local(ObjDirBin))) Flash(2);
                    Result(Ready | Success, 0);
                    return;
                default:
                    if (!MoreCommands(cmd, path)) Result(Ready, ErrNotSupported);
                    return;
            }
        }

        const string ObjDirBin = "SYSTEM\\ObjDir.bin";

        /// <summary>
        /// Flash command 0x2064.1: 1 writes the object values to SYSTEM\ObjDir.bin, 2 reloads them from
        /// there (after a configuration download put a new ObjDir.bin on the drive).
        /// </summary>
        public int Flash(uint cmd)
        {
            string p = Local(ObjDirBin);
            if (cmd == 1)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(p));
                File.WriteAllBytes(p, table.ObjDir());
            }
            else if (cmd == 2)
            {
                if (!File.Exists(p)) return DriveTable.ErrValue;
                table.LoadObjDir(File.ReadAllBytes(p));
            }
            return 0;
        }

        void NextDirItem()
        {
            table.SetText(Index, 5, dirPos < dirItems.Count ? dirItems[dirPos++] : "");
            Result(Ready | Success, 0);
        }

        /// <summary>Drive path to a path under the folder: "\" and "/" separate, ".." is not followed, names match in any case.</summary>
        string Local(string drivePath)
        {
            string p = root;
            foreach (string part in (drivePath ?? "").Split('\\', '/'))
            {
                if (part == "" || part == "." || part == "..") continue;
                string match = Directory.Exists(p)
                    ? Directory.GetFileSystemEntries(p).FirstOrDefault(e => string.Equals(Path.GetFileName(e), part, StringComparison.OrdinalIgnoreCase))
                    : null;
                p = match ?? Path.Combine(p, part);
            }
            return p;
        }

        /// <summary>CRC-32 (polynomial 0xEDB88320 reflected, start and final xor 0xFFFFFFFF), read from .4 after a close; the safety unit checks with it too.</summary>
        public static uint Crc32(byte[] data)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in data)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            return ~crc;
        }
    }
}
