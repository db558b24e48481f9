// Part of the drive stand-in (see Program.cs): the drive's scope as LormeVel PSD_InternalScope and
// DorveRel PSDScope_Settings use it. A non-zero command to 0x2480.1 starts a sweep of 0x2480.3
// samples, one every 0x2480.4 x 125 us, of the 0x2480.5 channels whose objects 0x248A.n names
// (index << 16 | subindex); each sample is the object's value in the table at that time.
// 0x2480.1 then reads as the status word (DorveRel PSDScopeStatus: bit 0 running, 1 triggered,
// 2 new values, 3 roll mode, 0x100 channel error, 0x200 sweep error), 0x2480.2 as the sweep
// position and 0x2480.6 as the sample counter. Start commands: 0x408 roll mode (samples run on in
// a ring), 0x21 one sweep without trigger, 1 one sweep around the trigger of 0x2482 (.1 channel
// 0-3, .2 mode 0 DC / 1 AC / 2 logic with mask .7, .3 edge 0 falling / 1 rising, .4 level, .6
// samples before the trigger); after it 0x2482.5 is the ring position of the trigger sample.
// A read of 0x2490+n-1 .3 (4 bytes) or .5 (8 bytes) gives channel n's sample at its read pointer
// .1 and moves the pointer on.
using System;
using System.Diagnostics;
using System.Globalization;

namespace DriveStub
{
    public class DriveScope : DriveFunction
    {
        const int Running = 0x01, Triggered = 0x02, NewValues = 0x04, RollMode = 0x08, NoTrigger = 0x20,
            ErrChannel = 0x100, ErrSweep = 0x200, MaxChannels = 4;

        int status, sweepLen, k, channels, pos, counter, afterTrigger;
        byte[][][] ring;            // [channel][ring position]: the value's bytes, big-endian, widened to 8
        double prev, sum;
        readonly Stopwatch clock = new Stopwatch();
        long taken;

        public override byte[] Read(int idx, int sidx, out int err)
        {
            err = 0;
            if (idx == 0x2480 && sidx == 1) return new byte[] { (byte)(status >> 24), (byte)(status >> 16), (byte)(status >> 8), (byte)status };
            int ch = idx - 0x2490;
            if (ch < 0 || ch >= channels || ring == null || (sidx != 3 && sidx != 5)) return null;
            if (ch < 2 && Table.UInt(0x24A1, 1) != 0) return null; // the signal analyzer's capture (DriveSignalAnalyzer)
            int rd = (int)(Table.UInt(idx, 1) % (uint)sweepLen);
            Table.SetText(idx, 1, ((rd + 1) % sweepLen).ToString());
            byte[] v = ring[ch][rd] ?? new byte[8];
            return sidx == 5 ? v : new byte[] { v[4], v[5], v[6], v[7] };
        }

        public override int Written(int idx, int sidx)
        {
            if (idx == 0x248A)
            {
                // a channel names an object of the table (0 = none)
                uint o = Table.UInt(idx, sidx);
                return o == 0 || Table.Text((int)(o >> 16), (int)(o & 0xFF)) != null ? 0 : DriveTable.ErrValue;
            }
            if (idx == 0x2480 && sidx == 1) Start((int)Table.UInt(0x2480, 1));
            return 0;
        }

        void Start(int cmd)
        {
            clock.Reset();
            ring = null;
            status = 0;
            if (cmd == 0) return;
            sweepLen = (int)Table.UInt(0x2480, 3);
            k = (int)Table.UInt(0x2480, 4);
            channels = (int)Table.UInt(0x2480, 5);
            if (sweepLen < 1 || k < 1) { status = ErrSweep; return; }
            if (channels < 1 || channels > MaxChannels) { status = ErrChannel; channels = 0; return; }
            ring = new byte[channels][][];
            for (int c = 0; c < channels; c++) ring[c] = new byte[sweepLen][];
            pos = counter = 0;
            afterTrigger = -1;
            sum = 0;
            taken = 0;
            status = Running | (cmd & (RollMode | NoTrigger));
            Table.SetText(0x2480, 2, "0");
            Table.SetText(0x2480, 6, "0");
            clock.Start();
        }

        public override void Tick()
        {
            if ((status & Running) == 0) return;
            long due = (long)(clock.Elapsed.TotalSeconds * 8000 / k);
            long n = Math.Min(due - taken, sweepLen);
            taken = due;
            for (long i = 0; i < n && (status & Running) != 0; i++) Sample();
            Table.SetText(0x2480, 2, pos.ToString());
            Table.SetText(0x2480, 6, counter.ToString());
        }

        /// <summary>One sample of every channel at the ring position, then the trigger and the end of the sweep.</summary>
        void Sample()
        {
            for (int c = 0; c < channels; c++) ring[c][pos] = Value(c);
            int at = pos;
            pos = (pos + 1) % sweepLen;
            counter++;
            if ((status & RollMode) != 0) return;
            if ((status & NoTrigger) != 0)
            {
                if (counter >= sweepLen) status = NewValues;
                return;
            }
            if (afterTrigger < 0 && Trigger()) { Table.SetText(0x2482, 5, at.ToString()); status |= Triggered; afterTrigger = sweepLen - (int)Table.UInt(0x2482, 6) - 1; }
            else if (afterTrigger > 0) afterTrigger--;
            if (afterTrigger == 0) status = Triggered | NewValues;
        }

        byte[] Value(int c)
        {
            uint o = Table.UInt(0x248A, c + 1);
            int err;
            byte[] raw = Table.Read((int)(o >> 16), (int)(o & 0xFF), out err) ?? new byte[0];
            string text = Table.Text((int)(o >> 16), (int)(o & 0xFF)) ?? "";
            byte[] v = new byte[8];
            byte fill = text.StartsWith("-") ? (byte)0xFF : (byte)0;
            for (int i = 0; i < 8; i++) v[7 - i] = i < raw.Length ? raw[raw.Length - 1 - i] : fill;
            return v;
        }

        /// <summary>
        /// Whether the trigger channel's value crossed the level (DC; AC: its distance from the mean
        /// of the sweep; logic: the masked bits) on the edge set, once the samples before the trigger are there.
        /// </summary>
        bool Trigger()
        {
            int ch = (int)Table.UInt(0x2482, 1), mode = (int)Table.UInt(0x2482, 2);
            if (ch >= channels) return false;
            uint o = Table.UInt(0x248A, ch + 1);
            double v;
            double.TryParse(Table.Text((int)(o >> 16), (int)(o & 0xFF)), NumberStyles.Float, CultureInfo.InvariantCulture, out v);
            sum += v;
            double level = (int)Table.UInt(0x2482, 4);
            if (mode == 1) v -= sum / counter;
            if (mode == 2) { v = ((long)v & Table.UInt(0x2482, 7)) != 0 ? 1 : 0; level = 0.5; }
            bool rising = Table.UInt(0x2482, 3) != 0;
            double last = prev;
            prev = v;
            if (counter <= 1 || counter <= Table.UInt(0x2482, 6)) return false;
            return rising ? last < level && v >= level : last > level && v <= level;
        }
    }
}
