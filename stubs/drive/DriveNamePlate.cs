// Part of the drive stand-in (see Program.cs): the motor's electronic name plate, as LormeVel
// PSD_Tcp_UL_MotorNamePlate reads it. The plate is the file PSD-DriveStub.Plate.csv beside the exe
// (index;subindex;value rows of axis 1's motor objects, 0x3080.4 the plate type: 0x10 type A, 0x20
// type B). At power on the drive reads it: 0x3080.3 = 1 (a plate was read), 0x3080.4 = its type;
// without the file 0x3080.3 stays 0. A command written to 0x3080.1 (bit 0 = busy) copies the plate
// into the axis's motor objects (1, 8193, 8257, 4161), or with bit 4 (0x2051, batch dlcfg2) the
// motor objects into the plate; done, the drive sets 0x3080.1 to 0. The plate is kept in memory.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace DriveStub
{
    public class DriveNamePlate : DriveFunction
    {
        const int Mnp = 0x3080;
        // time the copy from the plate takes
        const int CopyMs = 200;

        List<string[]> plate;
        bool read;
        readonly Dictionary<int, Stopwatch> copying = new Dictionary<int, Stopwatch>();

        static int Idx(int axisno, int idx)
        {
            if (axisno == 1) return idx;
            if (idx >= 0x3000 && idx <= 0x3FFF) return idx + 0x1000 * (axisno - 1);
            return idx + 0x800 * (axisno - 1);
        }

        void PowerOn()
        {
            read = true;
            string p = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PSD-DriveStub.Plate.csv");
            plate = File.Exists(p) ? File.ReadAllLines(p).Select(l => l.Split(';')).Where(c => c.Length == 3).ToList() : null;
            string[] type = plate == null ? null : plate.FirstOrDefault(c => Num(c[0]) == Mnp && Num(c[1]) == 4);
            Table.SetText(Mnp, 3, plate == null ? "0" : "1");
            Table.SetText(Mnp, 4, type == null ? "0" : type[2]);
        }

        static int Num(string s)
        {
            s = s.Trim();
            return s.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? Convert.ToInt32(s.Substring(2), 16) : int.Parse(s);
        }

        public override int Written(int idx, int sidx)
        {
            // a restart reads the plate again
            if (idx == DriveFs.Index && sidx == 2 && Table.UInt(DriveFs.Index, 2) == 13) read = false;
            for (int axisno = 1; axisno <= 3; axisno++)
            {
                if (idx == Idx(axisno, Mnp) && sidx == 1 && (Table.UInt(idx, 1) & 1) != 0) copying[axisno] = Stopwatch.StartNew();
            }
            return 0;
        }

        public override void Tick()
        {
            if (!read) PowerOn();
            foreach (int axisno in copying.Keys.ToList())
            {
                if (copying[axisno].ElapsedMilliseconds < CopyMs) continue;
                copying.Remove(axisno);
                int cmd = Idx(axisno, Mnp);
                bool toPlate = (Table.UInt(cmd, 1) & 0x10) != 0;
                foreach (string[] c in plate ?? new List<string[]>())
                {
                    int idx = Idx(axisno, Num(c[0])), sidx = Num(c[1]);
                    if (idx == cmd) continue;
                    if (toPlate) c[2] = Table.Text(idx, sidx) ?? c[2];
                    else Table.SetText(idx, sidx, c[2]);
                }
                Table.SetText(cmd, 1, "0");
            }
        }
    }
}
