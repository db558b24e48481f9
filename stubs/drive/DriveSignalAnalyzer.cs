// Part of the drive stand-in (see Program.cs): the servo signal analyzer as LormeVel
// PSD_ServoSignalAnalyzer uses it. 0x24A0.1 = 1 starts a measurement (0x24A1.1 status bit 0
// running): for system number 0 (0x24A0.9) the input and output objects 0x24A0.3/.4 become the
// channels 0x248A.1/.2 (index << 16 | subindex). Every 0x2480.4 x 125 us the analyzer excites the
// input: it writes a pseudo-random +/- 0x24A0.7 x 100 (each value held 2^0x24A0.5 samples) into the
// input object of the table, and the stand-in's axis takes the output object on by that much (the
// output sums the input, as a position sums a speed); both channels record their objects' table
// values. .3 counts the progress in per cent; after 0x24A0.6 samples the status gets bit 2 (new
// data) and the captures are read from 0x2490.3/.5 (channel 1) and 0x2491.3/.5 (channel 2), from
// their read pointers .1, which start at 0. 0x24A0.1 = 0 clears the running bit; a scope start
// (0x2480.1) drops the capture, and the scope answers those objects again.
using System.Diagnostics;

namespace DriveStub
{
    public class DriveSignalAnalyzer : DriveFunction
    {
        const int Running = 0x01, NewData = 0x04;

        int samples, k, hold, taken;
        long amplitude;
        uint lfsr;
        byte[][][] capture;         // [channel][sample]: the value's bytes, big-endian, widened to 8
        readonly Stopwatch clock = new Stopwatch();

        public override byte[] Read(int idx, int sidx, out int err)
        {
            err = 0;
            int ch = idx - 0x2490;
            if (ch < 0 || ch > 1 || capture == null || taken < samples || (sidx != 3 && sidx != 5)) return null;
            int rd = (int)(Table.UInt(idx, 1) % (uint)samples);
            Table.SetText(idx, 1, ((rd + 1) % samples).ToString());
            byte[] v = capture[ch][rd];
            return sidx == 5 ? v : new byte[] { v[4], v[5], v[6], v[7] };
        }

        public override int Written(int idx, int sidx)
        {
            if (idx == 0x2480 && sidx == 1 && Table.UInt(0x2480, 1) != 0) { capture = null; Status(0, 0, 0); }
            if (idx != 0x24A0 || sidx != 1) return 0;
            if (Table.UInt(0x24A0, 1) == 0)
            {
                clock.Reset();
                Status((int)Table.UInt(0x24A1, 1) & ~Running, 0, (int)Table.UInt(0x24A1, 3));
                return 0;
            }
            if (Table.UInt(0x24A0, 9) == 0)
            {
                Table.SetText(0x248A, 1, Table.UInt(0x24A0, 3).ToString());
                Table.SetText(0x248A, 2, Table.UInt(0x24A0, 4).ToString());
            }
            samples = (int)Table.UInt(0x24A0, 6);
            if (samples < 1) return DriveTable.ErrValue;
            k = (int)System.Math.Max(1, Table.UInt(0x2480, 4));
            hold = 1 << (int)System.Math.Min(10, Table.UInt(0x24A0, 5));
            amplitude = Table.UInt(0x24A0, 7) * 100L;
            capture = new byte[2][][] { new byte[samples][], new byte[samples][] };
            taken = 0;
            lfsr = 0xACE1;
            for (int ch = 0; ch < 2; ch++) Table.SetText(0x2490 + ch, 1, "0");
            Status(Running, 1, 0);
            clock.Restart();
            return 0;
        }

        void Status(int status, int state, int progress)
        {
            Table.SetText(0x24A1, 1, status.ToString());
            Table.SetText(0x24A1, 2, state.ToString());
            Table.SetText(0x24A1, 3, progress.ToString());
        }

        public override void Tick()
        {
            if (!clock.IsRunning || capture == null) return;
            long due = System.Math.Min(samples, (long)(clock.Elapsed.TotalSeconds * 8000 / k));
            for (; taken < due; taken++)
            {
                if (taken % hold == 0) lfsr = (lfsr >> 1) ^ ((lfsr & 1) != 0 ? 0xB400u : 0u);
                long u = (lfsr & 1) != 0 ? amplitude : -amplitude;
                uint i = Table.UInt(0x248A, 1), o = Table.UInt(0x248A, 2);
                Table.SetText((int)(i >> 16), (int)(i & 0xFF), u.ToString());
                Table.SetText((int)(o >> 16), (int)(o & 0xFF), (Long(o) + u).ToString());
                capture[0][taken] = Value(i);
                capture[1][taken] = Value(o);
            }
            if (taken < samples) { Table.SetText(0x24A1, 3, (taken * 100 / samples).ToString()); return; }
            clock.Reset();
            Status(Running | NewData, 0, 100);
        }

        long Long(uint o)
        {
            long v;
            return long.TryParse(Table.Text((int)(o >> 16), (int)(o & 0xFF)), out v) ? v : 0;
        }

        byte[] Value(uint o)
        {
            int err;
            byte[] raw = Table.Read((int)(o >> 16), (int)(o & 0xFF), out err) ?? new byte[0];
            byte fill = (Table.Text((int)(o >> 16), (int)(o & 0xFF)) ?? "").StartsWith("-") ? (byte)0xFF : (byte)0;
            byte[] v = new byte[8];
            for (int b = 0; b < 8; b++) v[7 - b] = b < raw.Length ? raw[raw.Length - 1 - b] : fill;
            return v;
        }
    }
}
