/*
 * Holds the shared runtime state of an optimizer session: the selected axis, online device and
 * axis state, dictionaries for parameter read and write requests, auto-tuning state, the current
 * API command and TCP communication metadata. The constructor selects axis 1 and calls
 * ResetValues, which allocates fresh dictionaries and state objects. OPT_SET_ACTIVE marks the
 * optimizer thread active through SET_OPT_ACTIVE, restarts cycle-time measurement and resets
 * auto-tuning. A shutdown is requested either explicitly through OPT_SHUTDOWN_Request or
 * implicitly once the TCP error counter reaches its maximum. Working-axis properties read axis 1,
 * 2 or 3 data out of DeviceState.
 */
using System;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Collections.Generic;

namespace DorveRel {
    public class PSD_OPT_Status {

        /// <summary>
        /// Set only by OPT_SHUTDOWN_Request, cleared by SET_OPT_ACTIVE and read through
        /// OPT_ShutDownRequest.
        /// </summary>
        private bool OPT_Shutdownrequest = false;
        public bool OPT_Reason_ULDL = false;

        private bool stp_ModeIsEnabled = false;

        public int onlCounter = 0;

        public int onlSafetyCounter = 0;

        // DEBUG--- Cycletime
        public int  StartTick = 0;
        /// <summary>
        /// CycleTime is the TickCount difference in milliseconds between successive SetCycleTime
        /// calls. MaxCycleTime is the largest such difference since OPT_SET_ACTIVE zeroed it.
        /// </summary>
        public UInt32 CycleTime = 0;
        public UInt32 MaxCycleTime = 0;

        public bool FORCE_OPT__ShutDown = false;
        public bool FORCE_Restart_PLC = false;
        public bool FORCE_OPT__GUI_UpdateMainView = false;
        public bool FORCE_OPT__ClosingActions = false;

        public eUserMode UserMode = eUserMode.Standard;

        public int INIT_UU_AfterStart = 0;

        private PSD_onl_ActionRequest actreq;

        /// <summary>
        /// These dictionaries are keyed by an int index and are replaced with empty instances by
        /// ResetValues.
        /// </summary>
        public Dictionary<int,string> OnlWrOptRequest = null;
        public Dictionary<int,string> OnlWrOptResponse = null;

        public Dictionary<int, string> ONL_RD_OptPar_Request = null;
        public Dictionary<int, string> ONL_RD_OptPar_Value = null;
        public bool ONL_RD_OptPar_Dictionary = false;

        public Dictionary<eGuiCmd, string> OnlGUIRequest = null;

        public int WorkingAxis{ get; set; }
        public int SwitchWorkingAxis { get; set; }

        public string WorkingAxisStr {
            get { return "Axis "+WorkingAxis.ToString(); }
        }

        public int CntAxis { get; set; }

        public PSD_Ax_Online AxisState { get; set; }

        public PSD_Online_Identification DeviceState { get; set; }

        public PSD_OPT_AutoTuningView.eAT_Status The_AT_StateMachine;
        public PSD_OPT_AutoTuningView.AT_Results The_AT_Results;
        public PSD_OPT_AutoTuningView.AT_TestMoveParams The_AT_TestMove;
        public PSD_OPT_AutoTuningView.AT_Parameter The_AT_Parameter;

        // API ---
        public eExecuteCmds actCmdId = eExecuteCmds._UNKNOWN;
        public eExecuteCmds lastCmdId = eExecuteCmds._UNKNOWN;
        public string actCmdArgs = null;

        public bool   Show_UserUnit = false;

        public PSDTcpMetaData TcpMetaData { get; set; }

        public bool CMDID_IsOnlineCommand {
            get {
                // Online commands are the ids from 10000 to 19999 inclusive, so 10000 and 19999
                // give true and 9999 or 20000 give false.
                if ((int)actCmdId < 10000) return false;
                if ((int)actCmdId > 19999) return false;
                return true;
            }
        }

        public bool UserMode_is_Advanced {
            get { return UserMode == eUserMode.Advanced; }
        }

        /// <summary>
        /// ResetValues runs before actreq is assigned.
        /// </summary>
        public PSD_OPT_Status(PSD_onl_ActionRequest _actreq) {
            WorkingAxis = 1;
            SwitchWorkingAxis = 0;
            ResetValues();
            actreq = _actreq;
        }

        private void ResetValues() {
            SETUP_Mode_Disabled();
            onlCounter = 0;
            onlSafetyCounter = 0;
            CntAxis = 1;
            AxisState = new PSD_Ax_Online();
            DeviceState = new PSD_Online_Identification();
            OnlWrOptRequest = new Dictionary<int, string>();
            OnlWrOptResponse = new Dictionary<int, string>();
            ONL_RD_OptPar_Request = new Dictionary<int, string>();
            ONL_RD_OptPar_Value = new Dictionary<int, string>();
            OnlGUIRequest = new Dictionary<eGuiCmd, string>();
            TcpMetaData = new PSDTcpMetaData();
            PSD_HasSafety = false;
            // -1 is the same start value that OPT_SET_ACTIVE sets when a session starts.
            The_AT_Parameter.MeasureCounter = -1;
            The_AT_StateMachine = PSD_OPT_AutoTuningView.eAT_Status.at_off;
            Show_UserUnit = false;

            UserMode = eUserMode.Standard;
        }

        public void SET_OPT_ACTIVE(bool isactive) {
            // Deactivating sets FORCE_OPT__ClosingActions, activating clears it. In both
            // directions the shutdown and restart flags are cleared and the communication errors
            // are reset, so OPT_ShutDownRequest starts out false.
            FORCE_OPT__ClosingActions = ! isactive;
            PSD_core.WT.OPT_ThreadActive = isactive;
            FORCE_OPT__ShutDown = false;
            FORCE_Restart_PLC = false;
            OPT_Shutdownrequest = false;
            OPT_Reason_ULDL = false;
            TcpMetaData.ONL_ResetCommErrors();
        }

        public void UseSwitchAxis() {
            // A value of 0 or less means no switch is pending. A positive value is used once and
            // then reset to 0, so 2 makes WorkingAxis 2.
            if (SwitchWorkingAxis > 0) {
                WorkingAxis = SwitchWorkingAxis;
                SwitchWorkingAxis = 0;
            }
        }

        public void SetCycleTime() {
            // With StartTick 1000 and a current tick of 1250, CycleTime becomes 250. A negative
            // difference is stored as its magnitude.
            int dtime = System.Environment.TickCount - StartTick;
            StartTick = System.Environment.TickCount;
            if (dtime < 0) { CycleTime = (UInt32)(0 - dtime); }
                      else { CycleTime = (UInt32)(dtime); }
            if (CycleTime > MaxCycleTime) MaxCycleTime = CycleTime;
        }

        public void OPT_SHUTDOWN_Request(bool uldl) {
            OPT_Shutdownrequest = true;
            OPT_Reason_ULDL = uldl;
        }

        public bool OPT_IS_ACTIVE { 
            get { 
                return PSD_core.WT.OPT_ThreadActive; 
            } 
        }

        public void OPT_SET_ACTIVE() {
            SET_OPT_ACTIVE(true);
            StartTick = System.Environment.TickCount;
            MaxCycleTime = 0;
            this.The_AT_Parameter.MeasureCounter = -1;
            this.The_AT_Results.Reset();
            this.The_AT_StateMachine = PSD_OPT_AutoTuningView.eAT_Status.at_off;
            // Set to 20 on every activation.
            this.INIT_UU_AfterStart = 20;
        }

        public bool OPT_ShutDownRequest {
            get {
                if (OPT_Shutdownrequest) { return true; }
                // A communication error counts as a shutdown request even when none was made
                // explicitly.
                if (ATTENTION_CommunicationError) { return true; }
                return false;
            }
        }

        public bool ONLINE_UserUnit_is_Usable {
            get {
                // User units are usable only while the optimizer thread is active and the device
                // firmware supports them. ONLINE_UserUnit_is_Active then defers to Show_UserUnit.
                if (!OPT_IS_ACTIVE) return false;
                if (!DeviceState.PSD_FW_Supports_UserUnit) return false;
                return true;
            }
        }

        public bool ONLINE_UserUnit_is_Active {
            get {
                if (ONLINE_UserUnit_is_Usable) { return Show_UserUnit; }
                return false;
            }
        }

        // Stellt den Modus SETUP-MODE ein.
        public void SETUP_Mode_Enabled() { stp_ModeIsEnabled = true; }

        // Stellt den Modus OPTIMIZER-MODE ein.
        public void SETUP_Mode_Disabled() { stp_ModeIsEnabled = false; }

        // true, wenn der Modus SETUP-MODE ist.
        public bool SETUP_Mode_Is_Enabled { get { return stp_ModeIsEnabled; } }

        // true, wenn der Modus OPTIMIZER-MODE ist.
        public bool SETUP_Mode_Is_Disabled { get { return (stp_ModeIsEnabled == false); } }

        // Api: RdOpt_AddValue
        public void RdOpt_AddValue(int idxsidx, string value) {
            // Null or empty values are stored as "n/a". Dictionary.Add throws ArgumentException if
            // the same index is added twice.
            if (string.IsNullOrEmpty(value)) {
                value = "n/a";
            }
            ONL_RD_OptPar_Value.Add(idxsidx, value); 
        }

        // Api: WrOpt_AddResponse
        public void WrOpt_AddResponse(int idxsidx, string value) {
            // Unlike RdOpt_AddValue, the value is stored unchanged, and a duplicate index also
            // throws.
            OnlWrOptResponse.Add(idxsidx, value);
        }

        public bool PSD_HasSafety { get; set; }

        public bool PSD_isPLC { get; set; }

        public bool PSD_HasNoSafety {
            get { return (!PSD_HasSafety); }
        }

        public bool  WorkingAxis_HasBrake { 
            get {
                return DeviceState.Ax(WorkingAxis).HasBrake();
            }
        }

        public uint WorkingAxis_BrakeType { 
            get {
                return DeviceState.Ax(WorkingAxis).BrakeType;
            }
        }

        public PSD_Ax_UserUnit WorkingAxis_UserUnit {
            get {
                // Any WorkingAxis other than 1 or 2, such as 0 or 4, falls through to axis 3.
                if (WorkingAxis == 1) return DeviceState.A1.UU;
                if (WorkingAxis == 2) return DeviceState.A2.UU;
                                      return DeviceState.A3.UU;
            }
        }

        public PSD_Ax_UserUnit Axis_UserUnit(int idx) {
            // The index is first mapped to an axis number. Results of 1 or less select axis 1, 2
            // selects axis 2, and anything higher selects axis 3.
            int ax_num = PSD_core.PSD_GetAxisNo(idx);
            if (ax_num <= 1) return DeviceState.A1.UU;
            if (ax_num == 2) return DeviceState.A2.UU;
            return DeviceState.A3.UU;
        }

        public string Ax_UserUnitinfo() {
            string info = WorkingAxis_UserUnit.Get_UserUnit_Name;
            int cntax = CntAxis;

            // The string starts with the working axis's unit name and then appends the others. For
            // example, WorkingAxis 2 with CntAxis 3 gives "<A2 name> A1: <A1 name> A3: <A3 name>".
            // Only the axis 1 branch and the axis 3 check look at CntAxis.
            if (WorkingAxis == 1) {
                if (CntAxis > 1) info += string.Format(" A2: {0}", DeviceState.A2.UU.Get_UserUnit_Name);
                if (CntAxis > 2) info += string.Format(" A3: {0}", DeviceState.A3.UU.Get_UserUnit_Name);
                return info;
            }
            else if (WorkingAxis == 2) {
                info += string.Format(" A1: {0}", DeviceState.A1.UU.Get_UserUnit_Name);
                if (CntAxis > 2) info += string.Format(" A3: {0}", DeviceState.A3.UU.Get_UserUnit_Name);
                return info;
            }
            else {
                // This branch appends both A1 and A2 regardless of CntAxis.
                info += string.Format(" A1: {0}", DeviceState.A1.UU.Get_UserUnit_Name);
                info += string.Format(" A2: {0}", DeviceState.A2.UU.Get_UserUnit_Name);
                return info;
            }
        }

        public bool ATTENTION_CommunicationError { 
            get { 
                // The flag becomes true once ErrorCounter reaches ErrorCounter_MAX, for example at
                // 3 of a maximum of 3.
                return (TcpMetaData.ErrorCounter >= TcpMetaData.ErrorCounter_MAX); 
            }
        }

    }

}
