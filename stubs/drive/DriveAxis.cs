// Part of the drive stand-in (see Program.cs): the axis state machine. The axis command 0x3400.0
// (LormeVel TCP_DoExecuteCommand, PSD_Tcp_Do_Cmd910, PSD_Tcp_Do_OPT) moves each axis through the
// states LormeVel polls (TCP_WaitDeviceState, ONL_RD_AxisStateInfo): 0x3408.2 state number
// (DorveRel eAxisStates), 0x3408.1 state level (> 5 powered), 0x3411 status bits (0 powered,
// 1 error, 4 standstill, 5 brake open), 0x6041.0 statusword, and the position 0x6064.0 that jog,
// homing and test move change. A restart (file command 13 on 0x205E.2, or 10 after power off 9)
// passes through state 0 (booting) to state 2 (INIT, ready for power on); power on (10 in state 2)
// passes through state 2 to 13.
// Axes 2 and 3 use their objects at +0x1000 (0x3xxx) and +0x800 (0x6xxx) as the client does.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace DriveStub
{
    public class DriveAxis : DriveFunction
    {
        // commands (DorveRel eAxisCxxs) and states (eAxisStates) the stand-in knows
        const int C09PowerOff = 9, C10PowerOn = 10, C13Stop = 13, C24ResetError = 24, C28JogPlus = 28, C29JogMinus = 29,
            C30Homing = 30, C31StopJog = 31, C41GearIn = 41, C43AbsTestMove = 43, C44RelTestMove = 44;
        const int S00Booting = 0, S01PowerOff = 1, S02Init = 2, S13OperationEnabled = 13, S20Homing = 20, S21Jogging = 21,
            S33InGear = 33, S35TestMove = 35;
        // time the drive takes to boot after a restart, to power on, and to home
        const int BootMs = 1000, PowerOnMs = 600, HomingMs = 1000;
        // speed of jog and test move when 0x6081 (profile velocity) is 0, in increments per second
        const long DefaultSpeed = 10000;

        class Axis
        {
            public int No, State, JogDir;
            public bool PoweringOn;
            public long Target;
            public Stopwatch InState = Stopwatch.StartNew();
        }

        readonly List<Axis> axes = new List<Axis>();
        readonly Stopwatch clock = Stopwatch.StartNew();
        long lastTick;

        static int Idx(int axisno, int idx)
        {
            if (axisno == 1) return idx;
            if (idx >= 0x3000 && idx <= 0x3FFF) return idx + 0x1000 * (axisno - 1);
            return idx + 0x800 * (axisno - 1);
        }

        List<Axis> Axes()
        {
            if (axes.Count == 0)
            {
                for (int no = 1; no <= 3 && Table.Text(Idx(no, 0x3400), 0) != null; no++)
                {
                    Axis a = new Axis { No = no };
                    axes.Add(a);
                    Enter(a, S02Init);
                }
            }
            return axes;
        }

        public override int Written(int idx, int sidx)
        {
            if (idx == DriveFs.Index && sidx == 2 && Table.UInt(DriveFs.Index, 2) == 13)
            {
                // restart: every axis boots and comes up ready for power on, without error
                foreach (Axis a in Axes()) { Table.SetText(Idx(a.No, 0x603F), 0, "0"); Enter(a, S00Booting); }
                return 0;
            }
            foreach (Axis a in Axes())
            {
                if (idx == Idx(a.No, 0x3400) && sidx == 0) Command(a, (int)Table.UInt(idx, 0));
            }
            return 0;
        }

        void Command(Axis a, int cmd)
        {
            bool powered = a.State >= S13OperationEnabled;
            switch (cmd)
            {
                case C09PowerOff:
                    Enter(a, S01PowerOff);
                    break;
                case C10PowerOn:
                    // after power off (9) the axis starts again (the warm start after a
                    // configuration download), else it powers on
                    if (a.State == S01PowerOff) { Enter(a, S00Booting); break; }
                    if (powered || a.State == S00Booting || Error(a)) break;
                    Enter(a, S02Init);
                    a.PoweringOn = true;
                    break;
                case C13Stop:
                case C31StopJog:
                    if (powered) Enter(a, S13OperationEnabled);
                    break;
                case C24ResetError:
                    Table.SetText(Idx(a.No, 0x603F), 0, "0");
                    Show(a);
                    break;
                case C28JogPlus:
                case C29JogMinus:
                    if (!powered) break;
                    Enter(a, S21Jogging);
                    a.JogDir = cmd == C28JogPlus ? 1 : -1;
                    break;
                case C30Homing:
                    if (powered) Enter(a, S20Homing);
                    break;
                case C41GearIn:
                    if (powered) Enter(a, S33InGear);
                    break;
                case C43AbsTestMove:
                case C44RelTestMove:
                    if (!powered) break;
                    long target = Long(Idx(a.No, 0x607A));
                    a.Target = cmd == C43AbsTestMove ? target : Long(Idx(a.No, 0x6064)) + target;
                    Enter(a, S35TestMove);
                    break;
            }
        }

        public override void Tick()
        {
            long now = clock.ElapsedMilliseconds, ms = now - lastTick;
            lastTick = now;
            foreach (Axis a in Axes())
            {
                long t = a.InState.ElapsedMilliseconds;
                if (a.State == S00Booting && t >= BootMs) Enter(a, S02Init);
                else if (a.State == S02Init && a.PoweringOn && t >= PowerOnMs) Enter(a, S13OperationEnabled);
                else if (a.State == S20Homing && t >= HomingMs)
                {
                    // homed: the position is the home offset
                    Table.SetText(Idx(a.No, 0x6064), 0, Long(Idx(a.No, 0x607C)).ToString());
                    Enter(a, S13OperationEnabled);
                }
                else if (a.State == S21Jogging) Move(a, a.JogDir * Speed(a) * ms / 1000, null);
                else if (a.State == S35TestMove)
                {
                    long pos = Long(Idx(a.No, 0x6064)), step = Speed(a) * ms / 1000;
                    if (Move(a, a.Target > pos ? step : -step, a.Target)) Enter(a, S13OperationEnabled);
                }
                // the objects show the state even after a reload from flash wrote over them
                Show(a);
            }
        }

        /// <summary>Moves the position by step, not past target; true when the target is reached.</summary>
        bool Move(Axis a, long step, long? target)
        {
            int p = Idx(a.No, 0x6064);
            long pos = Long(p) + step;
            bool reached = target.HasValue && (step >= 0 ? pos >= target.Value : pos <= target.Value);
            if (reached) pos = target.Value;
            Table.SetText(p, 0, pos.ToString());
            return reached;
        }

        long Speed(Axis a)
        {
            long v = Long(Idx(a.No, 0x6081));
            return v > 0 ? v : DefaultSpeed;
        }

        long Long(int idx)
        {
            long l;
            return long.TryParse(Table.Text(idx, 0), out l) ? l : 0;
        }

        bool Error(Axis a) { return Table.UInt(Idx(a.No, 0x603F), 0) != 0; }

        void Enter(Axis a, int state)
        {
            a.PoweringOn = false;
            a.State = state;
            a.InState.Restart();
            Show(a);
        }

        /// <summary>The state as the objects show it.</summary>
        void Show(Axis a)
        {
            bool powered = a.State >= S13OperationEnabled, error = Error(a);
            bool standstill = a.State != S20Homing && a.State != S21Jogging && a.State != S35TestMove;
            Table.SetText(Idx(a.No, 0x3408), 2, a.State.ToString());
            Table.SetText(Idx(a.No, 0x3408), 1, (powered ? 6 : a.State).ToString());
            Table.SetText(Idx(a.No, 0x3411), 0, ((powered ? 0x21 : 0) | (error ? 2 : 0) | (standstill ? 0x10 : 0)).ToString());
            // CiA 402 statusword: ready to switch on, switched on, operation enabled, fault, voltage
            // enabled, quick stop, switch on disabled, remote, target reached
            int sw = powered ? 0x0237 : 0x0250;
            if (error) sw |= 0x08;
            if (standstill) sw |= 0x400;
            Table.SetText(Idx(a.No, 0x6041), 0, sw.ToString());
        }
    }
}
