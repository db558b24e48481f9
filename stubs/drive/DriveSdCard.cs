// Part of the drive stand-in (see Program.cs): the drive's SD-card slot as LormeVel's SD-card
// clone (PSD_Tcp_Core.DO__CloneDrive2SDcard) uses it: file command 15 with 0x205E.5 = "MemCard"
// copies the drive's file system onto the card, a folder beside the file system folder
// ("<folder>.MemCard"), emptied first as the card is formatted. While copying the status has no
// ready bit and 0x205E.4 counts the bytes copied up to 0x40000000; then ready and success. The
// card is there while 0x2511.14 is 1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DriveStub
{
    public class DriveSdCard : DriveFunction
    {
        const uint Done = 0x40000000;

        List<string> files;
        int next;
        long total, copied;
        string card;

        public override bool FsCommand(int cmd, string localPath)
        {
            if (cmd != 15 || Table.Text(DriveFs.Index, 5) != "MemCard") return false;
            if (Table.UInt(0x2511, 14) == 0) { Fs.Result(DriveFs.Ready, DriveFs.ErrCantOpen); return true; }
            card = Fs.Root.TrimEnd(Path.DirectorySeparatorChar) + ".MemCard";
            if (Directory.Exists(card)) Directory.Delete(card, true);
            Directory.CreateDirectory(card);
            files = Directory.GetFiles(Fs.Root, "*", SearchOption.AllDirectories).ToList();
            total = files.Sum(f => new FileInfo(f).Length);
            copied = 0;
            next = 0;
            Table.SetText(DriveFs.Index, 4, "0");
            Fs.Result(0, 0);
            return true;
        }

        /// <summary>One file a tick.</summary>
        public override void Tick()
        {
            if (files == null) return;
            if (next < files.Count)
            {
                string f = files[next++];
                string target = Path.Combine(card, f.Substring(Fs.Root.Length).TrimStart(Path.DirectorySeparatorChar));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(f, target, true);
                copied += new FileInfo(f).Length;
            }
            Table.SetText(DriveFs.Index, 4, (total == 0 ? Done : (uint)(copied * Done / total)).ToString());
            if (next < files.Count) return;
            files = null;
            Fs.Result(DriveFs.Ready | DriveFs.Success, 0);
        }
    }
}
