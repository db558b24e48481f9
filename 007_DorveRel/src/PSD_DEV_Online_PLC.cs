using System.Drawing;

namespace DorveRel
{
    /// <summary>
    /// PLC part of the online device identification: what 011 reads from the drive (runtime state
    /// 0x2811.6/0x2801.6, runtime error, programmability 0x2810, the four PLC tasks 0x2814..0x2817,
    /// the PLC files on the drive) and the bookkeeping of the PLC commands sent from the OPT view.
    /// </summary>
    public class PSD_DEV_Online_PLC
    {
        /// <summary>
        /// Runtime state of the PLC application, the value of RunTimeStatus.
        /// </summary>
        public enum ePLCstate
        {
            none = 0,
            running = 1,
            stopped = 2,
            A_STOPPED = stopped,
            PLC_program_in_Stop = stopped
        }

        public uint RunTimeStatus;
        public uint RunTimeError;
        public ushort DisableProgrammability;
        public bool CoDeSys_is_ONLINE;

        public bool Appl_app_isavailable, Appl_crc_isavailable, Archive_prj_isavailable;
        public bool UL_Applica_app_OK, UL_Applica_crc_OK, UL_Archive_prj_OK;
        public bool DL_Applica_app_OK, DL_Applica_crc_OK, DL_Archive_prj_OK;
        public bool DEL_Applica_app_OK, DEL_Applica_crc_OK, DEL_Archive_prj_OK;

        public string PLC_Task1_Name, PLC_Task2_Name, PLC_Task3_Name, PLC_Task4_Name;
        public uint PLC_Task1_CycleTimeConfigured, PLC_Task1_CycleTimeMax, PLC_Task1_CycleTimeActual;
        public uint PLC_Task2_CycleTimeConfigured, PLC_Task2_CycleTimeMax, PLC_Task2_CycleTimeActual;
        public uint PLC_Task3_CycleTimeConfigured, PLC_Task3_CycleTimeMax, PLC_Task3_CycleTimeActual;
        public uint PLC_Task4_CycleTimeConfigured, PLC_Task4_CycleTimeMax, PLC_Task4_CycleTimeActual;

        // command sent from the OPT view (011 CMD_DoPLC_Command) and its result
        public uint cmd_id;
        public bool cmd_trigger;
        public bool cmd_executeOK;
        public ushort cmd_answer;
        public string SleepStatus;
        public bool plc_stopped_during_setupmode;
        public bool plc_restartrequest;
        public int plc_restartrequestSTATE;

        public ePLCstate PLC_State { get { return (ePLCstate)RunTimeStatus; } }
        public bool PLC_Programm_Is_Running { get { return PLC_State == ePLCstate.running; } }
        public bool PLC_Programm_Is_Stopped { get { return PLC_State == ePLCstate.stopped; } }
        public bool ProgrammabilityIsDisabled { get { return DisableProgrammability != 0; } }
        public bool CoDeSys_is_NOT_ONLINE { get { return !CoDeSys_is_ONLINE; } }

        /// <summary>
        /// The PLC sleep (PSD_core.PLC__SleepON) is on while the PLC program runs.
        /// </summary>
        public ePLCstate PLC_CheckState()
        {
            PSD_core.PLC__SleepON = PLC_Programm_Is_Running;
            return PLC_State;
        }

        /// <summary>
        /// Maps the OPT view's PLC command (eExecuteCmds.onl_PLC_*) to the drive's PLC command
        /// number: start 1, stop 2, reload 3, reset 4, delete 0x8001, load application 0x8002.
        /// Returns false for any other command.
        /// </summary>
        public bool Set_CmdId(int cmd)
        {
            switch ((eExecuteCmds)cmd)
            {
                case eExecuteCmds.onl_PLC_StartProgramm: cmd_id = 1; break;
                case eExecuteCmds.onl_PLC_StopProgramm: cmd_id = 2; break;
                case eExecuteCmds.onl_PLC_ReloadProgramm: cmd_id = 3; break;
                case eExecuteCmds.onl_PLC_Reset500: cmd_id = 4; break;
                case eExecuteCmds.onl_PLC_Delete: cmd_id = 0x8001; break;
                case eExecuteCmds.onl_PLC_LOADAPP: cmd_id = 0x8002; break;
                default: return false;
            }
            cmd_trigger = true;
            return true;
        }

        public string PLC_State_Str(bool withCaption)
        {
            string s = PLC_State.ToString();
            if (PLC_State == ePLCstate.stopped) s = "stopped";
            return withCaption ? "PLC: " + s : s;
        }

        public Color PLC_State_Color
        {
            get
            {
                if (PLC_State == ePLCstate.running) return Color.Lime;
                if (PLC_State == ePLCstate.stopped) return Color.Yellow;
                return Color.LightGray;
            }
        }

        public string PLC_State_ToolTipStr()
        {
            return string.Format("PLC {0} (runtime state {1}, error {2}){3}{4}", PLC_State_Str(false), RunTimeStatus, RunTimeError,
                CoDeSys_is_ONLINE ? ", CODESYS online" : "", string.IsNullOrEmpty(SleepStatus) ? "" : ", " + SleepStatus);
        }

        /// <summary>
        /// "name  configured/max/actual" of PLC task n (1..4).
        /// </summary>
        public string PLC_Task_Info(int n)
        {
            switch (n)
            {
                case 1: return TaskInfo(PLC_Task1_Name, PLC_Task1_CycleTimeConfigured, PLC_Task1_CycleTimeMax, PLC_Task1_CycleTimeActual);
                case 2: return TaskInfo(PLC_Task2_Name, PLC_Task2_CycleTimeConfigured, PLC_Task2_CycleTimeMax, PLC_Task2_CycleTimeActual);
                case 3: return TaskInfo(PLC_Task3_Name, PLC_Task3_CycleTimeConfigured, PLC_Task3_CycleTimeMax, PLC_Task3_CycleTimeActual);
                case 4: return TaskInfo(PLC_Task4_Name, PLC_Task4_CycleTimeConfigured, PLC_Task4_CycleTimeMax, PLC_Task4_CycleTimeActual);
            }
            return "";
        }

        private static string TaskInfo(string name, uint configured, uint max, uint actual)
        {
            return string.Format("{0}  cycle time configured {1} / max {2} / actual {3}", name, configured, max, actual);
        }
    }
}
