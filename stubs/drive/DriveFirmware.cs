// Part of the drive stand-in (see Program.cs): the firmware commands of the file object 0x205E.2
// that the firmware package download (PSD_Tcp_DL_Fwp2, PSD_Tcp_Core) sends after the files are in
// FW\: 11 and 12 activate the downloaded main firmware (the .new files become the .bin files the
// drive boots from; 11 for the old names boot2/ISRAM, 12 for the package names P1M*/P1N*), 135
// copies the bootloader (.3 = FW\boot.bin) into the boot flash (.5 = "NOR"), 25 copies an IO board
// firmware file (.3) to the board named in .5 ("IO OPT1" or "IO OPT2").
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DriveStub
{
    public class DriveFirmware : DriveFunction
    {
        // what the boot flash and the IO boards hold after 135 and 25
        byte[] nor;
        readonly Dictionary<string, byte[]> ioBoards = new Dictionary<string, byte[]>();

        public override bool FsCommand(int cmd, string localPath)
        {
            switch (cmd)
            {
                case 11:
                    Activate(localPath, n => n == "BOOT2.NEW" || n == "ISRAM.NEW");
                    return true;
                case 12:
                    Activate(localPath, n => (n.StartsWith("P1M") || n.StartsWith("P1N")) && n.EndsWith(".NEW"));
                    return true;
                case 135:
                    if (Table.Text(DriveFs.Index, 5) != "NOR") { Fs.Result(DriveFs.Ready, DriveFs.ErrNotSupported); return true; }
                    if (!File.Exists(localPath)) { Fs.Result(DriveFs.Ready, DriveFs.ErrCantOpen); return true; }
                    nor = File.ReadAllBytes(localPath);
                    Fs.Result(DriveFs.Ready | DriveFs.Success, 0);
                    return true;
                case 25:
                    string board = Table.Text(DriveFs.Index, 5);
                    if (board != "IO OPT1" && board != "IO OPT2") { Fs.Result(DriveFs.Ready, DriveFs.ErrNotSupported); return true; }
                    if (!File.Exists(localPath)) { Fs.Result(DriveFs.Ready, DriveFs.ErrCantOpen); return true; }
                    ioBoards[board] = File.ReadAllBytes(localPath);
                    Fs.Result(DriveFs.Ready | DriveFs.Success, 0);
                    return true;
            }
            return false;
        }

        /// <summary>Renames the FW\*.new files the name test picks (upper case) to *.bin; error when there is none.</summary>
        void Activate(string localPath, Func<string, bool> picks)
        {
            string fw = Path.Combine(Root(localPath), "FW");
            string[] files = Directory.Exists(fw) ? Directory.GetFiles(fw).Where(f => picks(Path.GetFileName(f).ToUpperInvariant())).ToArray() : new string[0];
            if (files.Length == 0) { Fs.Result(DriveFs.Ready, DriveFs.ErrCantOpen); return; }
            foreach (string f in files)
            {
                string bin = Path.ChangeExtension(f, ".bin");
                foreach (string old in Directory.GetFiles(fw).Where(o => string.Equals(o, bin, StringComparison.OrdinalIgnoreCase))) File.Delete(old);
                File.Move(f, bin);
            }
            Fs.Result(DriveFs.Ready | DriveFs.Success, 0);
        }

        /// <summary>The file system folder: the local path of .3 less as many parts as the drive path .3 has.</summary>
        string Root(string localPath)
        {
            string p = localPath;
            foreach (string part in (Table.Text(DriveFs.Index, 3) ?? "").Split('\\', '/'))
                if (part != "" && part != "." && part != "..") p = Path.GetDirectoryName(p);
            return p;
        }
    }
}
