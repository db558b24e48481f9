// Part of the drive stand-in (see Program.cs): the auto-tuning (plant identification) as LormeVel
// PSD_Tcp_Do_OPT.ONL_DO_08_AutoTuning and DorveRel PSD_OPT_AutoTuningView use it, per axis
// (0x37xx of axis 2 and 3 at +0x1000). 0x3710 = 5 (standard) or 7 (single shot) starts
// 0x3711.2 measurements of MeasureMs each: 0x3712.1 status reads 0x11 (running, acquisition),
// .3 state 1, .4 progress (measurement number in bits 7 up, percent in bits 0-6); then status
// 0xC1 (running, estimation finished, ready to set), state 0, and the results in 0x3713: .1 the
// inertia the axis moves as the table holds it (motor 0x3092, additive 0x3093/0x3094, brake
// 0x30CD.1); the stand-in's motor has no friction and no current offset, so .2 Coulomb, .3 viscous
// friction and .4 offset current are 0. 0x3710 = a mask of 8 / 16 (and 32, 64) sets the
// identified inertia as minimum 0x3120.1 / maximum 0x3120.2 and ends the run with status 0x100
// (parameters set); 0x3710 = 0 stops it (status 0).
using System.Diagnostics;

namespace DriveStub
{
    public class DriveAutoTuning : DriveFunction
    {
        const int Running = 0x01, Acquisition = 0x10, EstimationFinished = 0x40, ReadyForSet = 0x80, ParametersSet = 0x100,
            SetMin = 8, SetMax = 16, MeasureMs = 1000;

        readonly Stopwatch[] runs = { new Stopwatch(), new Stopwatch(), new Stopwatch() };

        static int Idx(int axis, int idx) { return idx + 0x1000 * axis; }

        public override int Written(int idx, int sidx)
        {
            int axis = (idx - 0x3710) / 0x1000;
            if (axis < 0 || axis > 2 || idx != Idx(axis, 0x3710)) return 0;
            uint cmd = Table.UInt(idx, 0);
            runs[axis].Reset();
            if (cmd == 5 || cmd == 7)
            {
                Table.SetText(Idx(axis, 0x3712), 2, "0");
                for (int s = 1; s <= 4; s++) Table.SetText(Idx(axis, 0x3713), s, "0");
                Status(axis, Running | Acquisition, 1, 1 << 7);
                runs[axis].Start();
            }
            else if (cmd >= SetMin)
            {
                string inertia = Table.Text(Idx(axis, 0x3713), 1);
                if ((cmd & SetMin) != 0) Table.SetText(Idx(axis, 0x3120), 1, inertia);
                if ((cmd & SetMax) != 0) Table.SetText(Idx(axis, 0x3120), 2, inertia);
                Status(axis, ParametersSet, 0, 0);
            }
            else Status(axis, 0, 0, 0);
            return 0;
        }

        void Status(int axis, int status, int state, uint progress)
        {
            Table.SetText(Idx(axis, 0x3712), 1, status.ToString());
            Table.SetText(Idx(axis, 0x3712), 3, state.ToString());
            Table.SetText(Idx(axis, 0x3712), 4, progress.ToString());
        }

        public override void Tick()
        {
            for (int axis = 0; axis < runs.Length; axis++)
            {
                if (!runs[axis].IsRunning) continue;
                long ms = runs[axis].ElapsedMilliseconds;
                uint count = System.Math.Max(1, Table.UInt(Idx(axis, 0x3711), 2));
                if (ms < count * MeasureMs)
                {
                    Table.SetText(Idx(axis, 0x3712), 4, ((ms / MeasureMs + 1) << 7 | ms % MeasureMs * 100 / MeasureMs).ToString());
                    continue;
                }
                runs[axis].Reset();
                long inertia = Long(Idx(axis, 0x3092), 0) + Long(Idx(axis, 0x3093), 0) + Long(Idx(axis, 0x3094), 0) + Long(Idx(axis, 0x30CD), 1);
                Table.SetText(Idx(axis, 0x3713), 1, inertia.ToString());
                Status(axis, Running | EstimationFinished | ReadyForSet, 0, count << 7 | 100);
            }
        }

        long Long(int idx, int sidx)
        {
            long v;
            return long.TryParse(Table.Text(idx, sidx), out v) ? v : 0;
        }
    }
}
