// Part of the drive stand-in (see Program.cs): a function of the drive (axis states, scope, safety
// gateway, ...) in a file of its own. Program finds every class derived from DriveFunction at start
// and hands each request to them under the device lock: a read before the table answers it, a write
// after the table took it, a file command (0x205E.2) that the file system does not know, and a tick
// every 10 ms for what runs in time.
using System;
using System.Collections.Generic;
using System.Linq;

namespace DriveStub
{
    public abstract class DriveFunction
    {
        protected DriveTable Table;
        protected DriveFs Fs;

        /// <summary>The answer to a read of idx.sidx, or null (err 0) to leave it to the next function and the table.</summary>
        public virtual byte[] Read(int idx, int sidx, out int err) { err = 0; return null; }

        /// <summary>Called after the table took a write to idx.sidx; a non-zero return is the NAK code.</summary>
        public virtual int Written(int idx, int sidx) { return 0; }

        /// <summary>A file command the file system does not run itself; true if this function ran it.</summary>
        public virtual bool FsCommand(int cmd, string localPath) { return false; }

        public virtual void Tick() { }

        public static List<DriveFunction> All(DriveTable table, DriveFs fs)
        {
            return typeof(DriveFunction).Assembly.GetTypes()
                .Where(t => t.IsSubclassOf(typeof(DriveFunction)) && !t.IsAbstract)
                .Select(t => { DriveFunction f = (DriveFunction)Activator.CreateInstance(t); f.Table = table; f.Fs = fs; return f; })
                .ToList();
        }
    }
}
