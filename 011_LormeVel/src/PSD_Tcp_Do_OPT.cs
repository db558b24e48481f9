using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using System.Threading;
using DorveRel;
using eAT_Status = DorveRel.PSD_OPT_AutoTuningView.eAT_Status;

namespace LormeVel
{
    /// <summary>
    /// One instance per PSD_Tcp_Core: the constructor stores it as Settings.theOptimization, so
    /// other code reaches the optimization through the core's settings.
    /// </summary>
    public class PSD_Tcp_Do_OPT
    {
        #region Core
        public delegate void _delShowStatus(string _statusstring);
        /// <summary>
        /// theTcpCore carries every read, write and command, opt holds the shared status and GUI
        /// request objects, and cfg holds the identified device record.
        /// </summary>
        PSD_Tcp_Core theTcpCore;
        PSD_OPT_MainView opt;
        PSD_CFG_Core cfg;
        /// <summary>
        /// theScope and theSsa are created in DO__Start just before the worker thread starts, so
        /// the scope and analyzer steps always find them set; a new pair is made on each start.
        /// </summary>
        PSD_InternalScope theScope;
        PSD_ServoSignalAnalyzer theSsa;
        /// <summary>
        /// Scratch text shared by the watchdog and setup-mode helpers; each sets it just before
        /// logging or printing it.
        /// </summary>
        string gui_message;
        /// <summary>
        /// Thread start
        /// </summary>
        private void T_START_THREAD()
        {
            // The thread handle is kept in the shared PSD_core.WT holder rather than in this
            // class.
            PSD_core.WT.OPT_Thread = new Thread(new ThreadStart(T_OPT_THREAD));
            PSD_core.WT.OPT_Thread.Name = "OPT_THREAD";
            PSD_core.WT.OPT_Thread.Priority = ThreadPriority.Normal;
            PSD_core.WT.OPT_Thread.Start();
            // Busy-waits until T_OPT_THREAD has called OPT_SET_ACTIVE, so DO__Start only updates
            // the GUI once the session already counts as active. The loop has no timeout and no
            // sleep.
            while (!opt.ActualStatus.OPT_IS_ACTIVE)
            {
            }
            System.Diagnostics.Debug.WriteLine("### OPT START ###");
        }
        /// <summary>
        /// Core Interface Thread
        /// </summary>
        private void T_OPT_THREAD()
        {
            // Marking the session active comes first so the spin loop in T_START_THREAD is
            // released before any device traffic.
            opt.ActualStatus.OPT_SET_ACTIVE();
            // Device mode is switched on with the same call that the eGlobalTCP_CPL_Off command
            // uses; the matching switch-off at the end runs only when no communication error is
            // pending.
            theTcpCore.TCP_SetDevMode(true,true);
            // The status view from now on works on the device record that identification in
            // DO__Start produced.
            opt.ActualStatus.DeviceState = cfg.thePSD.Device.Online;
            // Announces the working axis over IPC; teardown later sends 0 through the same call.
            IPC_Enabled(true);
            cfg.thePSD.Device.Online.PLC.PLC_CheckState();
            // Uses CntAxis set in DO__Start; PLC__ForceSleep is cleared again right after the loop
            // ends.
            PSD_core.PLC_ForceSleep(opt.ActualStatus.CntAxis);
            // Reads the homing parameters once without opening the dialog, so HomeSettings holds
            // device values before the user first asks for them.
            CMD_HOME_RdParameter(false);
            // One pass per iteration with no sleep, so the cycle rate is set by how long the
            // device transfers take. GUI requests run before the status reads, and the command
            // step can hold a pass for seconds, e.g. PPLAYER_StartMove waits up to three 4000 ms
            // timeouts.
            while (!opt.ActualStatus.OPT_ShutDownRequest)
            {
                ONL_DO_01_Requests(); //exec gui cmds
                ONL_DO_02_Optimization(); // regelmässig.Rd Bewegungsinformationen
                ONL_DO_03_StatusView();
                ONL_DO_04_WatchDog();
                ONL_DO_05_Commands();
                ONL_DO_06_Scope();
                ONL_DO_07_SSA();
                ONL_DO_08_AutoTuning();
                ONL_DO_09_RdOptParameter();
                ONL_DO_10_WrOptParameter();
                ONL_DO_11_FSOE_STATE2();
                ONL_DO_12_IPC();
                ONL_DO_13_PLC();
                ONL_DO_14_PLUGIN();
                ONL_DO_15_IOBOARD();
                // Marks the end of a full pass in the status object.
                opt.ActualStatus.SetCycleTime();
            }
            // Teardown order: PLC sleep and IPC are released first, then setup mode and the
            // watchdog are turned off. That step may set plc_restartrequest, which TCP_Restart_PLC
            // consumes next.
            PSD_core.PLC__ForceSleep = false;
            IPC_Enabled(false);
            TCP_SetupMode_OFF(false);
            // With a communication error pending, the PLC restart and the device-mode reset are
            // skipped. Disconnect and clearing the active flag run in every case.
            if (!OPT_IsCommunicationError())
            {
                TCP_Restart_PLC();
                theTcpCore.TCP_SetDevMode(false,true);
            }
            theTcpCore.TCP.SRV_DisConnect();
            // Clearing the active flag is what releases the wait loop in THREAD_AskForClosing.
            opt.ActualStatus.SET_OPT_ACTIVE(false);
        }

        /// <summary>
        /// Core Interface
        /// </summary>
        /// <param name="thetcpCore"></param>
        public PSD_Tcp_Do_OPT(PSD_Tcp_Core thetcpCore)
        {
            // opt and cfg are taken from the core's settings, so the view and configuration
            // objects must already be set there when this is constructed.
            theTcpCore = thetcpCore;
            opt = theTcpCore.Settings.theOptView;
            cfg = theTcpCore.Settings.theCfgCore;
            // Registers this instance back into the settings so other code can reach it through
            // the core.
            theTcpCore.Settings.theOptimization = this;
            // A new instance always starts on axis 1; DO__Start only asks the user for an axis
            // when WorkingAxis has dropped below 1.
            Reset_WorkingAxis();
        }

        public void Reset_WorkingAxis()
        {
            opt.ActualStatus.WorkingAxis = 1;
        }

        #region shut down
        /// <summary>
        /// Only sets the shutdown request. The worker notices it at the top of its next pass and
        /// runs the teardown, so this returns before the session has actually ended.
        /// </summary>
        public void SHUTDOWN_Request(bool ULDL, string info)
        {
            opt.ActualStatus.OPT_SHUTDOWN_Request(ULDL);
            opt.TheStatusView.STATUS_SaveLastSessionSettings();
            // Counts as a communication error event and increments the error counter. Only if the
            // status then does not report a communication error is the GUI restarted with a new
            // axis; otherwise the text goes to the error log.
            if (!OPT_CommErrorEvent("ShutDown Request - " + info))
            {
                opt.GUI_RestartWithNewAxis();
            }

        }
        public void DO__Stop()
        {
            // The shutdown request is skipped when no session is active, but the main view is
            // updated either way.
            if (opt.ActualStatus.OPT_IS_ACTIVE)
            {
                SHUTDOWN_Request(false, "DO stop");
            }
            opt.GUI_Update_OPT_MainView(false, true);
        }
        #endregion shut down

        #region Start
        /// <summary>
        /// Start Optimization, connection to PSD
        /// </summary>
        public bool DO__Start()
        {
            // Clears any command left from a previous session so ONL_DO_05_Commands does not
            // replay it on the first pass.
            ONL_ResetCommand();
            PSD_core.WT.StatusGUI2 = String.Format("Start Optimization -> Do PSD device identification");
            PSD_Tcp_UL_OnlineDeviceIdenfication ul = new PSD_Tcp_UL_OnlineDeviceIdenfication(theTcpCore);
            // Identification replaces the device record, and every later capability check (axis
            // count, safety, PLC, IO boards, UserUnit) reads from this new record.
            cfg.thePSD.Device.Online = ul.DO_OnlineDeviceIdentification(true);
            opt.ActualStatus.DeviceState = cfg.thePSD.Device.Online;
            // Returns before any thread or scope is created, so a failed identification leaves the
            // session inactive.
            if (!cfg.thePSD.Device.Online.ODI_DataValid)
            {
                PSD_core.LOG_AddErrLine("Couldn't start optimization", "DOI invalid");
                return false;
            }
            // The parameter cache is reloaded only when the core reports that it is needed.
            if (theTcpCore.TCP_UL_PC_IfNessary())
            {
                theTcpCore.PSD_UL_ParameterCache(false);
            }
            // CntAxis limits the per-axis reads in the safety step, e.g. on a 2-axis device the A3
            // safety objects are never read.
            opt.ActualStatus.CntAxis = (int)cfg.thePSD.Device.Online.NumberOfAxis;
            opt.ActualStatus.PSD_HasSafety = cfg.thePSD.Device.Online.PSD_HasSafety;
            opt.ActualStatus.PSD_isPLC = cfg.thePSD.Device.Online.PSD_with_PLC_programmability;
            opt.ActualStatus.UseSwitchAxis();
            opt.GUI_ResetAxisBtns((uint)opt.ActualStatus.CntAxis);
            // The selection dialog only appears when WorkingAxis is below 1. If it is still below
            // 1 afterwards, for example because the dialog was cancelled, the start is aborted.
            if (opt.ActualStatus.WorkingAxis < 1)
            {
                opt.GUI_SelectWorkingAxis();
                if (opt.ActualStatus.WorkingAxis < 1) return false;
            }
            // From here on a valid device and axis are assumed. The watchdog is enabled and the
            // scope and signal analyzer are bound to the core; then the thread starts and this
            // call blocks until the thread reports active.
            opt.CMD_DO_WatchDog_Enable();
            theScope = new PSD_InternalScope(theTcpCore);
            theSsa = new PSD_ServoSignalAnalyzer(theTcpCore);
            T_START_THREAD();
            opt.GUI_ClearLogList();
            opt.GUI_Update_OPT_MainView(true,false);
            opt.GUI_AddLogList(string.Format("Connected with {0} [v{1} BLv{2}]", cfg.thePSD.Device.Online.PSD_OrderCode, cfg.thePSD.Device.Online.FW__VersionBuildStr, cfg.thePSD.Device.Online.BL__VersionBuildStr));
            // These log lines report whether the firmware supports UserUnit and, if it does,
            // whether the working axis has one configured with its increments per unit. Nothing
            // here changes state.
            if (cfg.thePSD.Device.Online.PSD_FW_Supports_UserUnit)
            {
                if (opt.ActualStatus.WorkingAxis_UserUnit.UU_Disabled)
                {
                    opt.GUI_AddLogList(string.Format("A{0} UserUnit is disabled!",opt.ActualStatus.WorkingAxis));
                }
                else opt.GUI_AddLogList(string.Format("PSD FW supports UserUnit & UserUnit A{0} is configured   {1} Incr per {2}",
                                            opt.ActualStatus.WorkingAxis, opt.ActualStatus.WorkingAxis_UserUnit.Calc_IncrPerUU(), opt.ActualStatus.WorkingAxis_UserUnit.Get_UserUnit_Name));
            }
            else opt.GUI_AddLogList(string.Format("PSD FW didn't support UserUnit!", opt.ActualStatus.WorkingAxis));
            if (PSD_core.PSD_Plugin_Mode_Active)
            {
                opt.GUI_AddLogList(string.Format("Codesys Plugin Mode!"));
            }
            return true;
        }

        /// <summary>
        /// Runs once at teardown. Without a pending restart request it just sets the state to 0.
        /// With one, it sets the state to 1 and waits until other code changes it. A value above 1
        /// clears the state and sends a PLC start through CMD_DoPLC_Command; a value of 0 ends the
        /// wait without a restart.
        /// </summary>
        private void TCP_Restart_PLC()
        {
            if (opt.ActualStatus.DeviceState.PLC.plc_restartrequest == false)
            {
                opt.ActualStatus.DeviceState.PLC.plc_restartrequestSTATE = 0;
            }
            else
            {
                opt.ActualStatus.DeviceState.PLC.plc_restartrequestSTATE = 1;
                // No timeout: the wait ends only when the state leaves 1.
                while (opt.ActualStatus.DeviceState.PLC.plc_restartrequestSTATE == 1)
                {
                    // wait
                }
                if (opt.ActualStatus.DeviceState.PLC.plc_restartrequestSTATE > 1)
                {
                    opt.ActualStatus.DeviceState.PLC.plc_restartrequestSTATE = 0;
                    CMD_DoPLC_Command(eExecuteCmds.ePLC_Sart);
                }
            }
        }

        #endregion Start

        /// <summary>
        /// Reflects the flag that the worker sets first on start and clears last on teardown;
        /// THREAD_AskForClosing polls it.
        /// </summary>
        public bool OPT_IS_ACTIVE
        {
            get { return opt.ActualStatus.OPT_IS_ACTIVE; }
        }
        #endregion Core
        #region gui requests
        /// <summary>
        /// add gui event
        /// </summary>
        /// <param name="newcmd"></param>
        private void ONL_AddGuiRequest(eGuiCmd newcmd)
        {
            // Requests are keyed by command kind. A second request of the same kind while the
            // first is pending is dropped, and the first remark is kept. The check also keeps
            // Dictionary.Add from throwing on a duplicate key.
            if (opt.ActualStatus.OnlGUIRequest.ContainsKey(newcmd))
                return;
            opt.ActualStatus.OnlGUIRequest.Add(newcmd, "");
        }
        /// <summary>
        /// Same rule as above, but with a remark, e.g. the name of the parameter that was just
        /// written.
        /// </summary>
        private void ONL_AddGuiRequest(eGuiCmd newcmd, string rem)
        {
            if (opt.ActualStatus.OnlGUIRequest.ContainsKey(newcmd))
                return;
            opt.ActualStatus.OnlGUIRequest.Add(newcmd, rem);
        }
        #endregion gui requests
        #region On Commands
        /// <summary>
        /// Ask IOB for input and status
        /// </summary>
        private void ONL_DO_15_IOBOARD()
        {
            // Each fitted board gets one read per pass, each advancing its own stateptr. Nothing
            // is read while a communication error is pending.
            if (OPT_IsCommunicationError())
                return;
            if (opt.ActualStatus.DeviceState.PSD_HasIOBoard1)
            {
                ONL_DO_15_IOBOARD1(opt.ActualStatus.DeviceState.IOB1);
            }
            if (opt.ActualStatus.DeviceState.PSD_HasIOBoard2)
            {
                ONL_DO_15_IOBOARD2(opt.ActualStatus.DeviceState.IOB2);
            }
        }
        private void ONL_DO_15_IOBOARD1(PSD_DEV_Online_IOBoard iob)
        {
            // stateptr runs 1..8, and case 8 resets it to 0, so a full refresh of one board takes
            // eight passes. Starting from 0, the first call reads the input status.
            iob.stateptr++;
            int ival;
            switch (iob.stateptr)
            {
                case 1:
                    TCP_RdAxisObjUInt16(10496, 1, out iob.StatusInput);
                    break;
                case 2:
                    TCP_RdAxisObjUInt16(10503, 1, out iob.StatusWrd);
                    break;
                case 3:
                    TCP_RdAxisObjUInt16(10496, 2, out iob.InvertMask);
                    break;
                case 4:
                    // Analog values are read as int and narrowed to short, so an out-of-range
                    // value wraps, e.g. 40000 becomes -25536. The stored value changes only when
                    // the read reports success.
                    if (TCP_RdAxisObjInt(10520, 1, out ival))
                        iob.PSD_Set_AIxValue(1,(short)ival);
                    break;
                case 5:
                    if (TCP_RdAxisObjInt(10521, 1, out ival))
                        iob.PSD_Set_AIxValue(2, (short)ival);
                    break;
                case 6:
                    if (TCP_RdAxisObjInt(10524, 1, out ival))
                        iob.PSD_Set_AIxValue(3, (short)ival);
                    break;
                case 7:
                    if (TCP_RdAxisObjInt(10525, 1, out ival))
                        iob.PSD_Set_AIxValue(4, (short)ival);
                    break;
                case 8:
                    TCP_RdAxisObjUInt16(10503, 2, out iob.ErrorWrd);
                    // Resetting here makes the next pass start the scan again at case 1.
                    iob.stateptr = 0;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Same eight-step scan as board 1, using the second board's object indices. Each board
        /// keeps its own stateptr, so the two advance independently.
        /// </summary>
        private void ONL_DO_15_IOBOARD2(PSD_DEV_Online_IOBoard iob)
        {
            iob.stateptr++;
            int ival;
            switch (iob.stateptr)
            {
                case 1:
                    TCP_RdAxisObjUInt16(10528, 1, out iob.StatusInput);
                    break;
                case 2:
                    TCP_RdAxisObjUInt16(10535, 1, out iob.StatusWrd);
                    break;
                case 3:
                    TCP_RdAxisObjUInt16(10528, 2, out iob.InvertMask);
                    break;
                case 4:
                    if (TCP_RdAxisObjInt(10552, 1, out ival))
                        iob.PSD_Set_AIxValue(1, (short)ival);
                    break;
                case 5:
                    if (TCP_RdAxisObjInt(10553, 1, out ival))
                        iob.PSD_Set_AIxValue(2, (short) ival);
                    break;
                case 6:
                    if (TCP_RdAxisObjInt(10556, 1, out ival))
                        iob.PSD_Set_AIxValue(3,(short)ival);
                    break;
                case 7:
                    if (TCP_RdAxisObjInt(10557, 1, out ival))
                        iob.PSD_Set_AIxValue(4,(short)ival);
                    break;
                case 8:
                    TCP_RdAxisObjUInt16(10535, 2, out iob.ErrorWrd);
                    iob.stateptr = 0;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// ask Plugin 
        /// </summary>
        private void ONL_DO_14_PLUGIN()
        {
            if (!PSD_core.PSD_Plugin_Mode_Active)
                return;
            if (cfg.ThePlugin == null)
            {
            }
        }
        /// <summary>
        /// ask ipc for commands
        /// </summary>
        private void ONL_DO_12_IPC()
        {
            // The IPC command runs only when the IPC link is valid, the TCP layer reports an
            // active IPC command and no communication error is pending.
            if (!IPC_isValid)
                return;
            if (!theTcpCore.TCP.IPC_cmdAktiv)
                return;
            if (OPT_IsCommunicationError())
                return;
            theTcpCore.IPC_DoCmd_OPT();
        }
        /// <summary>
        /// ask plc for state
        /// </summary>
        private void ONL_DO_13_PLC()
        {
            // PLC__SleepON is cleared on devices without PLC and during communication errors, so
            // sleep stays off whenever the PLC cannot be polled.
            if (!opt.ActualStatus.DeviceState.PSD_with_PLC_programmability)
            {
                PSD_core.PLC__SleepON = false;
                return;
            }
            if (OPT_IsCommunicationError())
            {
                PSD_core.PLC__SleepON = false;
                return;
            }
            // The runtime error is read only after the status read succeeded. PLC_CheckState then
            // runs in every case with whatever values are current.
            if (TCP_RdAxisObjUInt(10257, 6, out opt.ActualStatus.DeviceState.PLC.RunTimeStatus))
            {
                TCP_RdAxisObjUInt(10257, 7, out opt.ActualStatus.DeviceState.PLC.RunTimeError);
            }
            opt.ActualStatus.DeviceState.PLC.PLC_CheckState();
        }


        /// <summary>
        /// ask gui requests like jog, cmds etc..
        /// </summary>
        private void ONL_DO_01_Requests()
        {
            // While a communication error is pending nothing from the GUI is executed; the request
            // flags stay set until a pass without error.
            if (OPT_IsCommunicationError())
                return;
            try
            {
                // JogStop is checked before the jog directions. If stop and a direction are both
                // pending, the stop goes out first and the jog follows in the same pass.
                if (opt.ActionRequest.JogStop)
                {
                    // The flag is cleared only after the command call returns; if the call throws,
                    // the flag stays set and the command is sent again on the next pass.
                    theTcpCore.TCP_DoExecuteCommand(opt.ActualStatus.WorkingAxis, eAxisCxxs.AxJogStop);
                    opt.ActionRequest.JogStop = false;
                    ONL_AddGuiRequest(eGuiCmd.AXISSTATUS_ONLY);
                }
                if (opt.ActionRequest.JogPlus)
                {
                    theTcpCore.TCP_DoExecuteCommand(opt.ActualStatus.WorkingAxis, eAxisCxxs.AxRJ);
                    opt.ActionRequest.JogPlus = false;
                    ONL_AddGuiRequest(eGuiCmd.CMDFWD_BTN_PRESSED);
                }
                if (opt.ActionRequest.JogMinus)
                {
                    theTcpCore.TCP_DoExecuteCommand(opt.ActualStatus.WorkingAxis, eAxisCxxs.AxLJ);
                    opt.ActionRequest.JogMinus = false;
                    ONL_AddGuiRequest(eGuiCmd.CMDBWD_BTN_PRESSED);
                }
                // The command line is interpreted on this thread; its boolean result is not used
                // here.
                if (opt.ActionRequest.Cmd)
                {
                    CMD_InterpretCmdLine();
                    opt.ActionRequest.Cmd = false;
                }
                // This flag is cleared before sending, so a failed toggle is not repeated. The
                // direction comes from AxisPowered as last read: powered sends MOFF, otherwise
                // MON.
                if (opt.ActionRequest.MotorPowerOnOff)
                {
                    opt.ActionRequest.MotorPowerOnOff = false;
                    if (opt.ActualStatus.AxisState.AxisPowered)
                    {
                        theTcpCore.TCP_DoExecuteCommand(opt.ActualStatus.WorkingAxis, eAxisCxxs.MOFF);
                    }
                    else theTcpCore.TCP_DoExecuteCommand(opt.ActualStatus.WorkingAxis, eAxisCxxs.MON);
                }
            }
            catch (Exception x)
            {
                // Any exception ends the remaining checks for this pass and is only written to the
                // error log.
                PSD_core.LOG_AddErrLine("ONL_DO_Requests()", x.Message);
            }
        }
        /// <summary>
        /// loesche alle vorher aktiven commands
        /// </summary>
        private void ONL_ResetCommand()
        {
            // eInvalidCmd is the empty marker that ONL_DO_05_Commands treats as no work.
            opt.ActualStatus.actCmdId = eExecuteCmds.eInvalidCmd;
        }
        /// <summary>
        /// Functionen ausführen
        /// </summary>
        private void ONL_DO_05_Commands()
        {
            // The id is taken and cleared before anything else, so each command runs at most once.
            // With a communication error pending it is dropped, not deferred.
            eExecuteCmds cmd = opt.ActualStatus.actCmdId;
            ONL_ResetCommand();

            if (cmd == eExecuteCmds.eInvalidCmd)
                return;

            if (OPT_IsCommunicationError())
                return;
            // Dispatch compares the integer values of the enum, and the first match wins. Ids
            // matched by none of these branches fall through to the UserUnit, PLC and diagnostics
            // handlers at the end.
            if ((int)cmd == (int)eExecuteCmds.eSetupModeToggle)
            {
                if (opt.ActualStatus.SETUP_Mode_Is_Enabled)
                    TCP_SetupMode_OFF(false);
                else
                    TCP_SetupMode_ON(false);
                // Toggling setup mode sets DeviceAxisIdentification, so the next optimization pass
                // rereads the feed constant and the motor type.
                opt.ActionRequest.DeviceAxisIdentification = true;
            }
            else if ((int)cmd == (int)eExecuteCmds.eQuit24)
            {
                TCP_PSD_ExecuteCommand(eAxisCxxs.AxQH_E, "#> QUIT COR24 <#");
            }
            else if ((int)cmd == (int)eExecuteCmds.eQuiet_Cor24_AllAxis)
            {
                // Axis 1 is sent first. Axes 2 and 3 are sent only if that succeeds and the device
                // has that many axes, e.g. a 2-axis device gets the command on axes 1 and 2.
                if (theTcpCore.TCP_DoExecuteCommand(1, eAxisCxxs.AxQH_E))
                {
                    opt.GUI_AddLogList("#> GLOBAL QUIT COR24 <#");
                    if (cfg.thePSD.Device.Online.NumberOfAxis > 1)
                        theTcpCore.TCP_DoExecuteCommand(2, eAxisCxxs.AxQH_E);
                    if (cfg.thePSD.Device.Online.NumberOfAxis > 2)
                        theTcpCore.TCP_DoExecuteCommand(3, eAxisCxxs.AxQH_E);
                }
            }
            else if ((int)cmd == (int)eExecuteCmds.eFroceLastError)
            {
                // eFroceLastError is served by the same stop routine that the parameter reads
                // below use.
                CMD_STOPMOVE();
            }
            else if ((int)cmd == (int)eExecuteCmds.eWF_Parameter)
            {
                TCP_PSD_Execute_WF();
            }
            else if ((int)cmd == (int)eExecuteCmds.eVP_Verify)
            {
                TCP_PSD_ExecuteValidParameter_VP();
            }
            else if ((int)cmd == (int)eExecuteCmds.eVP_Verify_A1)
            {
                theTcpCore.TCP_DoVP(1);
            }
            else if ((int)cmd == (int)eExecuteCmds.eVP_Verify_A2)
            {
                theTcpCore.TCP_DoVP(2);
            }
            else if ((int)cmd == (int)eExecuteCmds.eVP_Verify_A3)
            {
                theTcpCore.TCP_DoVP(3);
            }
            else if ((int)cmd == (int)eExecuteCmds.eVH_Verify)
            {
                TCP_PSD_ExecuteValidConfiguration_VC();
            }
            else if ((int)cmd == (int)eExecuteCmds.eTestMove_GetParam)
            {
                CMD_TestMove_RdParameter();
            }
            else if ((int)cmd == (int)eExecuteCmds.eTestMove_SetParam)
            {
                CMD_TestMove_WrParameter();
            }
            else if ((int)cmd == (int)eExecuteCmds.eTestMove_Start)
            {
                CMD_TestMove_StartMove();
            }
            else if ((int)cmd == (int)eExecuteCmds.eJogMove_GetParam)
            {
                // Any motion, including a running profile player, is stopped before the jog
                // parameters are read and the dialog is flagged.
                CMD_STOPMOVE();
                CMD_JogMove_RdParameter();
            }
            else if ((int)cmd == (int)eExecuteCmds.eJogMove_SetParam)
            {
                CMD_JogMove_WrParameter();
            }
            else if ((int)cmd == (int)eExecuteCmds.eHome_GetParam)
            {
                CMD_STOPMOVE();
                CMD_HOME_RdParameter(true);
            }
            else if ((int)cmd == (int)eExecuteCmds.eHome_SetParam)
            {
                CMD_HOME_WrParameter();
            }
            else if ((int)cmd == (int)eExecuteCmds.eProfilePlayer_Get)
            {
                CMD_STOPMOVE();
                CMD_ProfileMoveGetParams();
            }
            else if ((int)cmd == (int)eExecuteCmds.eProfilePlayer_Start)
            {
                PPLAYER_StartMove();
            }
            else if ((int)cmd == (int)eExecuteCmds.eHoming)
            {
                TCP_PSD_ExecuteCommand(eAxisCxxs.AxHomingONOFF, "Homing C30");
            }
            else if ((int)cmd == (int)eExecuteCmds.eSetupModeOn)
            {
                return;
            }
            else if ((int)cmd == (int)eExecuteCmds.eCmdC_CmdSpecial1)
            {
                try
                {
                    // The ASCII command text comes from actCmdArgs, and the result is read back
                    // from Settings.LastAsciiCmd. The command, then either the answer or the error
                    // message, is logged.
                    theTcpCore.TCP_DoAsciiCmd(opt.ActualStatus.actCmdArgs, false);
                    opt.GUI_AddLogList(theTcpCore.Settings.LastAsciiCmd.Cmd);
                    if (theTcpCore.Settings.LastAsciiCmd.AnswerIsValid)
                    {
                        opt.GUI_AddLogList(theTcpCore.Settings.LastAsciiCmd.Answer);
                    }
                    else
                    {
                        opt.GUI_AddLogList(theTcpCore.Settings.LastAsciiCmd.ErrorMessage);
                    }
                }
                catch (Exception x)
                {
                    opt.GUI_AddLogList(x.Message);
                }
            }
            else if ((int)cmd == (int)eExecuteCmds.eGlobalVP)
            {
                theTcpCore.TCP_DoGlobalVP();
            }
            else if ((int)cmd == (int)eExecuteCmds.eGlobalWF)
            {
                // Both flash-write commands use TCP_WrObj, so the index is written as given
                // without working-axis mapping; they differ only in the value written.
                TCP_WrObj(0x251D, 1, "10");
            }
            else if ((int)cmd == (int)eExecuteCmds.eSOB_WF)
            {
                TCP_WrObj(0x251D, 1, "14");
            }
            else if ((int)cmd == (int)eExecuteCmds.eGlobalTCP_CPL_Off)
            {
                // The mapping is inverted: CPL_Off switches device mode on, and CPL_On switches it
                // off.
                theTcpCore.TCP_SetDevMode(true,true);
            }
            else if ((int)cmd == (int)eExecuteCmds.eGlobalTCP_CPL_On)
            {
                theTcpCore.TCP_SetDevMode(false,true);
            }
            else if ((int)cmd == (int)eExecuteCmds.eBrakeToggle)
            {
                // Writes 3 when AxisBrakeIsClosed is set in the cached axis state and 2 otherwise.
                string brake = "2";
                if (opt.ActualStatus.AxisState.AxisBrakeIsClosed)
                {
                    brake = "3";
                }
                TCP_WrAxisObj(0x3402, 0, brake);
            }
            else if ((int)cmd == (int)eExecuteCmds.ePLC_Slp_ON)
            {
                // Sleep on and off only change the shared PSD_core flag and the status text;
                // nothing is written to the device here.
                PSD_core.PLC__SleepON = true;
                opt.ActualStatus.DeviceState.PLC.SleepStatus = String.Format("PLC sleep ON ! {0} ms", PSD_core.PLC__Sleep_ms);
            }
            else if ((int)cmd == (int)eExecuteCmds.ePLC_Slp_OFF)
            {
                PSD_core.PLC__SleepON = false;
                opt.ActualStatus.DeviceState.PLC.SleepStatus = "PLC sleep OFF !";
            }
            else if ((int)cmd == (int)eExecuteCmds.PLoadControl)
            {
                // Toggles by writing 0 when load control is reported active and 1 otherwise.
                // LoadControl is refreshed once every 14 passes by ONL_DO_02_Optimization.
                if (opt.ActualStatus.AxisState.LoadControlIsActive)
                {
                    TCP_WrAxisObj(0x3850, 1, "0");
                }
                else TCP_WrAxisObj(0x3850, 1, "1");
            }
            else if ((int)cmd == (int)eExecuteCmds.PLC_LxTargetSet)
            {
                TCP_WrAxisObj(0x3850, 2, "1");
            }
            else if (CMD_DoUU_Update(cmd))
            {
                return;
            }
            else if (CMD_DoPLC_Command(cmd))
            {
                return;
            }
            else if (PSD_core.RS_GodMode)
            {
                opt.GUI_AddLogList(String.Format("@rs   Cmd {0} {1} not supported !", cmd, opt.ActualStatus.actCmdArgs));
            }
        }

        /// <summary>
        /// Grafischer Server
        /// </summary>
        private void ONL_DO_06_Scope()
        {
            if (OPT_IsCommunicationError())
                return;
            theScope.ONL_DO_Scope();
        }
        /// <summary>
        /// signalanalyzer 
        /// </summary>
        private void ONL_DO_07_SSA()
        {
            if (OPT_IsCommunicationError())
                return;
            theSsa.ONL_DO_SsaStateMachine();
        }
        #region CMD functions
        /// <summary>
        /// eigentliches update ...
        /// </summary>
        /// <param name="cmd"></param>
        private bool CMD_DoUU_Update(eExecuteCmds cmd)
        {
            // Returns false for any other command, so the dispatcher can try the PLC handler. For
            // eUpdateUserUnit it always returns true: the read helpers assign 0 to their out field
            // first, so a failed read leaves 0 in that field of the record.
            if (cmd != eExecuteCmds.eUpdateUserUnit)
                return false;
            // Picks the record of the working axis; any axis number other than 2 or 3 uses A1.
            PSD_Ax_UserUnit tuu = cfg.thePSD.Device.Online.A1.UU;
            if (opt.ActualStatus.WorkingAxis == 2)
                tuu = cfg.thePSD.Device.Online.A2.UU;
            if (opt.ActualStatus.WorkingAxis == 3)
                tuu = cfg.thePSD.Device.Online.A3.UU;
            TCP_RdAxisObjUInt(0x6092, 1, out tuu.Feed);
            TCP_RdAxisObjUInt(0x6092, 2, out tuu.DrivingShaftRevolutions);
            uint tmpUint;
            TCP_RdAxisObjUInt(0x607E, 0, out tmpUint);
            // The raw number is cast to eInvertMotorDirection as read.
            tuu.InvertMotorRotation = (eInvertMotorDirection)tmpUint;
            TCP_RdAxisObjUInt(0x3102, 1, out tuu.UU_Numerator);
            TCP_RdAxisObjUInt(0x3102, 2, out tuu.UU_Denominator);
            object tmpobj = "";
            // The unit name arrives as an object and is taken with ToString; a failed read sets an
            // empty name.
            if (TCP_RdAxisObj(0x3102, 3, out tmpobj))
                tuu.SetUserUnitName(tmpobj.ToString());
            else
                tuu.SetUserUnitName("");
            TCP_RdAxisObjUInt(0x3100, 1, out tuu.UU_MotorShaft_Numerator);
            TCP_RdAxisObjUInt(0x3100, 2, out tuu.UU_MotorShaft_Denominator);
            TCP_RdAxisObjUInt(0x3120, 11, out tuu.DriveModulo_Numerator);
            TCP_RdAxisObjUInt(0x3120, 12, out tuu.DriveModulo_Denominator);
            TCP_RdAxisObjUInt(0x6091, 1, out tuu.GearMotorShaftRevolution);
            TCP_RdAxisObjUInt(0x6091, 2, out tuu.GearDrivingShaftRevolution);
            TCP_RdAxisObjUInt(0x6096, 1, out tuu.VelocityFactor_Numerator);
            TCP_RdAxisObjUInt(0x6096, 2, out tuu.VelocityFactor_Denominator);
            TCP_RdAxisObjUInt(0x6097, 1, out tuu.AccelerationFactor_Numerator);
            TCP_RdAxisObjUInt(0x6097, 2, out tuu.AccelerationFactor_Denominator);
            TCP_RdAxisObjUInt(0x60A2, 1, out tuu.JerkFactor_Numerator);
            TCP_RdAxisObjUInt(0x60A2, 2, out tuu.JerkFactor_Denominator);
            // The filled record goes through PSD_CalcUserUnit, and the result is stored back on
            // the same axis it was read for.
            if (opt.ActualStatus.WorkingAxis == 1)
                cfg.thePSD.Device.Online.A1.UU = PSD_core.PSD_CalcUserUnit(tuu, "INIT OPTiMiZATION A1 UU");
            if (opt.ActualStatus.WorkingAxis == 2)
                cfg.thePSD.Device.Online.A2.UU = PSD_core.PSD_CalcUserUnit(tuu, "INIT OPTiMiZATION A2 UU");
            if (opt.ActualStatus.WorkingAxis == 3)
                cfg.thePSD.Device.Online.A3.UU = PSD_core.PSD_CalcUserUnit(tuu, "INIT OPTiMiZATION A3 UU");
            opt.GUI_AddLogList(String.Format("UserUnit Update axis{0} !", opt.ActualStatus.WorkingAxis));
            opt.GUI_AddLogList(String.Format("POS A1 uu  -> inc {0}", cfg.thePSD.Device.Online.A1.UU.Pos_UU2Inc.ToString()));
            opt.GUI_AddLogList(String.Format("POS A1 inc ->  uu {0}", cfg.thePSD.Device.Online.A1.UU.Pos_Inc2UU.ToString()));
            return true;
        }
        /// <summary>
        /// plc commands
        /// </summary>
        /// <param name="cmd"></param>
        private bool CMD_DoPLC_Command(eExecuteCmds cmd)
        {
            // The PLC commands form the range ePLC_Sart..ePLC_CSP inclusive, so this check depends
            // on their declaration order in eExecuteCmds. Set_CmdId can still refuse an id; then
            // false is returned and the dispatcher moves on.
            int intcmd = (int)cmd;
            if (intcmd >= (int)eExecuteCmds.ePLC_Sart && intcmd <= (int)eExecuteCmds.ePLC_CSP)
            {
                if (opt.ActualStatus.DeviceState.PLC.Set_CmdId(intcmd))
                {
                    // The result flag and answer text are stored on the PLC state. The method
                    // returns true even when execution fails.
                    opt.ActualStatus.DeviceState.PLC.cmd_executeOK = theTcpCore.PLC_DoCommand(opt.ActualStatus.DeviceState.PLC.cmd_id, out opt.ActualStatus.DeviceState.PLC.cmd_answer);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// sonder befehle ...
        /// </summary>
        private bool CMD_InterpretCmdLine()
        {
            // Matching is by prefix on the upper-cased text, checked in order, so trailing text is
            // ignored, e.g. SETUPON NOW still turns setup mode on.
            String cmd = opt.ActionRequest.theCommand.ToUpper();

            if (cmd.StartsWith("COR"))
            {
                int cor;
                // The text after COR is parsed as a number. int.TryParse with the default style
                // accepts surrounding spaces, so cor 12 and COR12 both send 12. A missing or
                // non-numeric value, or 0 or less, sends nothing, but the line still counts as
                // handled.
                String p = cmd.Substring(3);
                if (int.TryParse(p, out cor))
                {
                    try
                    {
                        if(cor > 0)
                        {
                            // Any positive number is cast to eAxisCxxs and sent on the working
                            // axis. An exception from the call goes to the GUI log instead of
                            // ending the pass.
                            TCP_ExecuteCommand((eAxisCxxs)cor, String.Format("COR {0}",cor));
                        }
                    }
                    catch (Exception x)
                    {
                        opt.GUI_AddLogList(x.Message);
                    }
                }
                return true;
            }

            if (cmd.StartsWith("SETUPON"))
            {
                TCP_SetupMode_ON(true);
                return true;
            }
            if (cmd.StartsWith("SETUPOFF"))
            {
                TCP_SetupMode_OFF(true);
                return true;
            }
            if (cmd.StartsWith("CMD910"))
            {
                return true;
            }
            if (cmd.StartsWith("INFO1"))
            {
                opt.GUI_AddLogList(">  INFO 1 <");
                object obj;
                // INFO1 reads the setup-mode object directly and compares its text with 1,
                // independent of the cached SetupMode.
                if (TCP_RdAxisObj(0x36b1, 1, out obj))
                {
                    if (obj.ToString() == "1")
                        opt.GUI_AddLogList("Setup Mode = ON");
                    else
                        opt.GUI_AddLogList("Setup Mode = OFF");
                }
                else opt.GUI_AddLogList("ERR: rd 0x36B1.1");
                opt.GUI_AddLogList("");
                return true;
            }
            return false;
        }

        #endregion CMD functions
        #region ZYKLISHCHES UPDATE ON/ONL
        /// <summary>
        /// Statusinformation der Optimization
        /// </summary>
        private bool ONL_DO_02_Optimization()
        {
            // The axis state is read on every pass. If that fails, the rest is skipped and the
            // rotating counter does not advance; otherwise exactly one extra object is read per
            // pass, chosen by the counter.
            if (OPT_IsCommunicationError())
                return false;
            if (!ONL_RD_AxisStateInfo())
                return false;
            // idx is the value before the update. The counter runs 0..13 and resets after 13, so
            // idx cycles through 14 slots; slots 0 and 13 read nothing extra. For example, setup
            // mode in slot 6 is refreshed once every 14 passes.
            int idx = opt.ActualStatus.onlCounter;
            if (opt.ActualStatus.onlCounter > 12)
                opt.ActualStatus.onlCounter = 0;
            else
                opt.ActualStatus.onlCounter++;
            uint ui;
            int i;
            // An identification request takes over the pass: this slot's read is skipped because
            // the counter has already moved on. The flag is cleared before reading, so a failed
            // feed-constant read is not retried.
            if (opt.ActionRequest.DeviceAxisIdentification)
            {
                opt.ActionRequest.DeviceAxisIdentification = false;
                if (!TCP_RdAxisObjUInt(0x6092, 1, out ui))
                    return false;
                opt.ActualStatus.AxisState.FeedConstant_Z = ui;
                if (!TCP_RdAxisObjUInt(0x6092, 2, out ui))
                    return false;
                opt.ActualStatus.AxisState.FeedConstant_N = ui;
                try
                {
                    // Any exception from the motor-type read is swallowed so that it cannot end
                    // the pass; the previous type is then kept.
                    if (TCP_RdAxisObjInt(0x6402, 0, out i))
                        opt.ActualStatus.AxisState.MotorType = (eCO_MotorType)(ushort)i;
                }
                catch
                {
                }
                return true;
            }
            else if (idx == 1)
            {
                if (!TCP_RdAxisObjUInt(0x24C0, 2, out ui))
                    return false;
                opt.ActualStatus.DeviceState.ProfilePlayerStatus = ui;
                return true;
            }
            else if (idx == 2)
            {

                if (!TCP_RdAxisObjUInt(0x6079, 0, out ui))
                    return false;
                // Integer division truncates, e.g. 48750 becomes 48.
                opt.ActualStatus.DeviceState.DClinkCircuitVoltage = ui / 1000;
                return true;
            }
            else if (idx == 3)
            {
                if (!TCP_RdAxisObjUInt(0x2708, 1, out ui))
                    return false;
                opt.ActualStatus.DeviceState.SetDeviceState(ui);
                return true;
            }
            else if (idx == 4)
            {
                if (!TCP_RdAxisObjUInt(0x2065, 1, out ui))
                    return false;
                opt.ActualStatus.DeviceState.OperationTime = ui;
                return true;
            }
            else if (idx == 5)
            {
                if (!TCP_RdAxisObjInt(0x31c1, 1, out i))
                    return false;
                opt.ActualStatus.AxisState.InputStatus = i;
                return true;
            }
            else if (idx == 6)
            {
                if (!TCP_RdAxisObjInt(0x36b1, 1, out i))
                    return false;
                opt.ActualStatus.AxisState.SetupMode = i;

                // The device value drives the local setup-mode flag: 1 enables it and any other
                // value disables it. ONL_DO_08_AutoTuning checks this flag for its emergency stop.
                if (opt.ActualStatus.AxisState.SetupMode == 1)
                {
                    opt.ActualStatus.SETUP_Mode_Enabled();
                }
                else
                {
                    opt.ActualStatus.SETUP_Mode_Disabled();
                }
                return true;
            }
            else if (idx == 7)
            {
                if (!TCP_RdAxisObjUInt(0x603F, 0, out ui))
                    return false;
                opt.ActualStatus.AxisState.LastError = ui;
                return true;
            }
            else if (idx == 8)
            {
                if (!TCP_RdAxisObjInt(0x31c5, 1, out i))
                    return false;
                opt.ActualStatus.AxisState.OutputStatus = i;
                return true;
            }
            else if (idx == 9)
            {
                if (!TCP_RdAxisObjInt(0x3851, 1, out i))
                    return false;
                opt.ActualStatus.AxisState.LoadControl = (byte)i;
                return true;
            }
            else if (idx == 10)
            {
                // Slots 10 to 12 ignore read failures and report success either way.
                TCP_RdAxisObjUInt(0x2070, 0, out opt.ActualStatus.DeviceState.DigitalDriveInputs);
                return true;
            }
            else if (idx == 11)
            {
                TCP_RdAxisObjUInt(0x2057, 3, out opt.ActualStatus.DeviceState.RTOS100msTaskPeriod);
                TCP_RdAxisObjUInt(0x2057, 4, out opt.ActualStatus.DeviceState.RTOS100msTaskPeriodMax);
                return true;
            }
            else if (idx == 12)
            {
                if (TCP_RdAxisObjInt(0x3402, 0, out i))
                {
                    opt.ActualStatus.AxisState.BrakeControl = i;
                }
                return true;
            }
            return true;
        }
        /// <summary>
        /// Lese FSOE status ab
        /// </summary>
        private void ONL_DO_11_FSOE_STATE2()
        {
            // Skipped entirely on devices without safety. The counter runs 0..7 with one slot per
            // pass, and slot 7 resets it, so a full safety refresh takes 8 passes; any other value
            // also resets it.
            if (opt.ActualStatus.PSD_HasNoSafety)
                return;
            int idx = opt.ActualStatus.onlSafetyCounter;
            opt.ActualStatus.onlSafetyCounter++;
            if (idx == 0)
            {
                // Results are not checked in this step; a failed read leaves 0 in the target
                // field, because the helper assigns 0 to its out parameter first.
                TCP_RdAxisObjUInt(0x2511, 45, out opt.ActualStatus.DeviceState.A1.SMC_FSoE_MSCmd);
                // The safety module firmware version is read only while it is still below 1, so
                // once a nonzero value is stored it is not read again; BuildFWV runs after each
                // store.
                if (opt.ActualStatus.DeviceState.SOBmodul.FWversion < 1)
                {
                    uint ui = 0;
                    if (TCP_RdAxisObjUInt(0x2511, 1, out ui))
                    {
                        opt.ActualStatus.DeviceState.SOBmodul.FWversion = (ushort)ui;
                        opt.ActualStatus.DeviceState.SOBmodul.BuildFWV();
                    }
                }
            }
            else if (idx == 1)
            {
                // Per-axis reads are gated by CntAxis. On a 1-axis device, slot 1 reads only
                // SMC_SysState and slot 2 reads nothing.
                if (opt.ActualStatus.CntAxis > 1)
                    TCP_RdAxisObjUInt(0x2511, 46, out opt.ActualStatus.DeviceState.A2.SMC_FSoE_MSCmd);
                TCP_RdAxisObjUInt(0x2511, 20, out opt.ActualStatus.DeviceState.SMC_SysState);
            }
            else if (idx == 2)
            {
                if (opt.ActualStatus.CntAxis > 2)
                {
                    TCP_RdAxisObjUInt(0x2511, 47, out opt.ActualStatus.DeviceState.A3.SMC_FSoE_MSCmd);
                    TCP_RdAxisObjUInt(0x2511, 5, out opt.ActualStatus.DeviceState.SMC_ErrCode);
                }
            }
            else if (idx == 3)
            {
                TCP_RdAxisObjUInt(0x2511, 27, out opt.ActualStatus.DeviceState.A1.SMC_AsfState);
                if (opt.ActualStatus.CntAxis > 1)
                {
                    TCP_RdAxisObjUInt(0x2511, 28, out opt.ActualStatus.DeviceState.A2.SMC_AsfState);
                    if (opt.ActualStatus.CntAxis > 2)
                    {
                        TCP_RdAxisObjUInt(0x2511, 29, out opt.ActualStatus.DeviceState.A3.SMC_AsfState);
                    }
                }
            }
            else if (idx == 4)
            {
                TCP_RdAxisObjUInt(0x2511, 16, out opt.ActualStatus.DeviceState.SMC_FPGA_ARBinaryCnt);
            }
            else if (idx == 5)
            {
                TCP_RdAxisObjUInt(0x2511, 24, out opt.ActualStatus.DeviceState.SMC_AllStates);
            }
            else if (idx == 6)
            {
                // SMC_ErrCode is read here on every device, and slot 2 also reads it on 3-axis
                // devices, so those devices refresh it twice per round.
                TCP_RdAxisObjUInt(0x2511, 5, out opt.ActualStatus.DeviceState.SMC_ErrCode);
            }
            else if (idx == 7)
            {
                TCP_RdAxisObjUInt(0x2511, 36, out opt.ActualStatus.DeviceState.A1.SMC_ActualPosition);
                TCP_RdAxisObjInt(0x2511, 39, out opt.ActualStatus.DeviceState.A1.SMC_ActualVelocity);
                if (opt.ActualStatus.CntAxis > 1)
                {
                    TCP_RdAxisObjUInt(0x2511, 37, out opt.ActualStatus.DeviceState.A2.SMC_ActualPosition);
                    TCP_RdAxisObjInt(0x2511, 40, out opt.ActualStatus.DeviceState.A2.SMC_ActualVelocity);
                    if (opt.ActualStatus.CntAxis > 2)
                    {
                        TCP_RdAxisObjUInt(0x2511, 38, out opt.ActualStatus.DeviceState.A3.SMC_ActualPosition);
                        TCP_RdAxisObjInt(0x2511, 41, out opt.ActualStatus.DeviceState.A3.SMC_ActualVelocity);
                    }
                }
                opt.ActualStatus.onlSafetyCounter = 0;
            }
            else
                opt.ActualStatus.onlSafetyCounter = 0;
        }
        #endregion ZYKLISHCHES UPDATE ON/ONL
        #region Auto Tuning
        /// <summary>
        /// stoppe Auto Tuning
        /// </summary>
        private void ONL_AT_STOP()
        {
            // Writing 0 to the auto-tuning control object stops the tuning; ONL_AT_Stop builds on
            // this.
            TCP_WrAxisObj(0x3710, 0, "0");
        }
        /// <summary>
        /// stoppe Auto Tuning, ggf. testmove, parameter zurück schreiben
        /// </summary>
        /// <param name="doStop"></param>
        private void ONL_AT_Stop(bool doStop)
        {
            // Restores the motion values that ONL_DO_08_AutoTuning saved in The_AT_TestMove on
            // first entry. They are written raw because they were read raw, while the tuning
            // values were written through the UserUnit conversion.
            if (doStop)
            {
                ONL_AT_STOP();
            }
            TCP_WrAxisObj(0x6083, 0, opt.ActualStatus.The_AT_TestMove.OldAccel.ToString());
            TCP_WrAxisObj(0x6084, 0, opt.ActualStatus.The_AT_TestMove.OldDecel.ToString());
            TCP_WrAxisObj(0x6081, 0, opt.ActualStatus.The_AT_TestMove.OldSpeed.ToString());
            TCP_WrAxisObj(0x607A, 0, opt.ActualStatus.The_AT_TestMove.OldPositionDistance.ToString());
            TCP_WrAxisObj(0x6065, 0, opt.ActualStatus.The_AT_TestMove.OldTrackingError.ToString());
        }
        /// <summary>
        /// Wir pollen die gui funktionen, daher haben wir den cylce entspreched nicht finer
        /// </summary>
        private void ONL_DO_08_AutoTuning()
        {
            // Off and EmergencyOff cause no device traffic. Every other state first refreshes the
            // device's tuning status, error and state-machine values, which the branches below
            // test.
            if (OPT_IsCommunicationError())
                return;
            if (opt.ActualStatus.The_AT_StateMachine == eAT_Status.eAT_Off)
                return;
            if (opt.ActualStatus.The_AT_StateMachine == eAT_Status.eAT_EmergencyOff)
                return;
            TCP_RdAxisObjUInt(0x3712, 1, out opt.ActualStatus.The_AT_Parameter.Status);
            TCP_RdAxisObjUInt(0x3712, 2, out opt.ActualStatus.The_AT_Parameter.Error);
            TCP_RdAxisObjUInt(0x3712, 3, out opt.ActualStatus.The_AT_Parameter.Statemachine);
            // Branch order matters: the setup-mode check comes after the ModeOn_OK, ModeOn,
            // Finished and OKandGo branches. So disabling setup mode triggers the emergency stop
            // only from states those four do not handle, such as Start, MEASURE, Results or
            // Applied.
            if (opt.ActualStatus.The_AT_StateMachine == eAT_Status.eAT_ModeOn_OK)
            {
                // A negative MeasureCounter marks first entry: the current motion values are saved
                // for ONL_AT_Stop and converted to user units as tuning defaults. Setting the
                // counter to 0 keeps a later return to ModeOn_OK, e.g. after Quit, from
                // overwriting the saved values.
                if (opt.ActualStatus.The_AT_Parameter.MeasureCounter < 0)
                {
                    if (TCP_RdAxisObjUInt(0x6083, 0, out opt.ActualStatus.The_AT_TestMove.OldAccel))
                    {
                        opt.ActualStatus.The_AT_TestMove.AT_AccelDecel = theTcpCore.UU_CalcUserUnit(opt.ActualStatus, (double)opt.ActualStatus.The_AT_TestMove.OldAccel);
                    }
                    // The deceleration is saved but not converted; the tuning uses AT_AccelDecel
                    // for both ramps.
                    TCP_RdAxisObjUInt(0x6084, 0, out opt.ActualStatus.The_AT_TestMove.OldDecel);
                    if (TCP_RdAxisObjUInt(0x6081, 0, out opt.ActualStatus.The_AT_TestMove.OldSpeed))
                    {
                        opt.ActualStatus.The_AT_TestMove.AT_Speed = theTcpCore.UU_CalcUserUnit(opt.ActualStatus, (double)opt.ActualStatus.The_AT_TestMove.OldSpeed);
                    }
                    if (TCP_RdAxisObjInt(0x607A, 0, out opt.ActualStatus.The_AT_TestMove.OldPositionDistance))
                    {
                        opt.ActualStatus.The_AT_TestMove.AT_PositionDistance = theTcpCore.UU_CalcUserUnit(opt.ActualStatus, (double)opt.ActualStatus.The_AT_TestMove.OldPositionDistance);
                    }
                    if (TCP_RdAxisObjUInt(0x6065, 0, out opt.ActualStatus.The_AT_TestMove.OldTrackingError))
                    {
                        opt.ActualStatus.The_AT_TestMove.AT_TrackingError = theTcpCore.UU_CalcUserUnit(opt.ActualStatus, (double)opt.ActualStatus.The_AT_TestMove.OldTrackingError);
                    }
                    opt.ActualStatus.The_AT_Parameter.MeasureCounter = 0;
                }
                opt.ActualStatus.The_AT_StateMachine = eAT_Status.eAT_ModeOn;
                opt.ActualStatus.The_AT_Parameter.UpdateGuiGrid = true;
            }
            else if (opt.ActualStatus.The_AT_StateMachine == eAT_Status.eAT_ModeOn)
            {
                //Supervise PSD ATAlgoParam[3].Statemachine == 0 (SM_FINISH)
                if (opt.ActualStatus.The_AT_Parameter.Statemachine == 0)
                {
                    opt.ActualStatus.The_AT_StateMachine = eAT_Status.eAT_ModeOn_Finished;
                }
            }
            else if (opt.ActualStatus.The_AT_StateMachine == eAT_Status.eAT_ModeOn_Finished)
            {
                // Finished is left unchanged here; the state stays until something outside this
                // method sets a new one.
                return;
            }
            else if (opt.ActualStatus.The_AT_StateMachine == eAT_Status.eAT_ModeOn_OKandGo)
            {
                //Vor starten Bewegung Parameter schreiben
                TCP_WR_UUAxisObj(0x6083, 0, opt.ActualStatus.The_AT_TestMove.AT_AccelDecel.ToString());
                // The same AT_AccelDecel value is written to both ramp objects, each converted to
                // increments when UserUnit is active, and then the tuning parameters are set. The
                // measurement itself starts one pass later, in the Start state.
                TCP_WR_UUAxisObj(0x6084, 0, opt.ActualStatus.The_AT_TestMove.AT_AccelDecel.ToString());
                TCP_WR_UUAxisObj(0x6081, 0, opt.ActualStatus.The_AT_TestMove.AT_Speed.ToString());
                TCP_WR_UUAxisObj(0x607A, 0, opt.ActualStatus.The_AT_TestMove.AT_PositionDistance.ToString());
                TCP_WR_UUAxisObj(0x6065, 0, opt.ActualStatus.The_AT_TestMove.AT_TrackingError.ToString());
                TCP_WrAxisObj(0x3711, 4, opt.ActualStatus.The_AT_TestMove.TestMode.ToString());
                TCP_WrAxisObj(0x3711, 1, opt.ActualStatus.The_AT_Parameter.PlantParameter.ToString());
                TCP_WrAxisObj(0x3711, 2, opt.ActualStatus.The_AT_Parameter.CountMeasure.ToString());
                //Start Bewegung über TCP
                opt.ActualStatus.The_AT_StateMachine = eAT_Status.eAT_ModeOn_Start;
            }
            else if (opt.ActualStatus.SETUP_Mode_Is_Disabled)
            {
                // Emergency path: stop tuning, restore the saved motion values and park in
                // EmergencyOff, which the early return keeps inactive.
                System.Diagnostics.Debug.WriteLine(" #### AT Notfall Inbetriebnahme aus");
                ONL_AT_Stop(true);
                opt.ActualStatus.The_AT_StateMachine = eAT_Status.eAT_EmergencyOff;
            }
            else if (opt.ActualStatus.The_AT_StateMachine == eAT_Status.eAT_ModeOn_Start)
            {
                // Writing StartValue to the control object begins a measurement; MeasureCounter
                // counts the measurements started since first entry.
                TCP_WrAxisObj(0x3710, 0, opt.ActualStatus.The_AT_Parameter.StartValue.ToString());
                opt.ActualStatus.The_AT_Parameter.MeasureCounter++;
                opt.ActualStatus.The_AT_StateMachine = eAT_Status.eAT_ModeOn_MEASURE;
            }
            else if (opt.ActualStatus.The_AT_StateMachine == eAT_Status.eAT_ModeOn_MEASURE)
            {
                TCP_RdAxisObjUInt(0x3712, 4, out opt.ActualStatus.The_AT_Parameter.Progress);
                // Both checks run in the same pass. If the device reports finished and off
                // together, the results are stored, but the state still ends up as Off.
                if (opt.ActualStatus.The_AT_Parameter.AT_finished)
                {
                    TCP_RdAxisObjInt(0x3713, 1, out opt.ActualStatus.The_AT_Results.InertiaLoad);
                    TCP_RdAxisObjInt(0x3713, 2, out opt.ActualStatus.The_AT_Results.CoulombFriction);
                    TCP_RdAxisObjInt(0x3713, 3, out opt.ActualStatus.The_AT_Results.ViscousFriction);
                    TCP_RdAxisObjInt(0x3713, 4, out opt.ActualStatus.The_AT_Results.OffsetCurrent);
                    opt.ActualStatus.The_AT_Results.ResultsValid = true;
                    opt.ActualStatus.The_AT_Parameter.UpdateGuiGrid = true;
                    opt.ActualStatus.The_AT_StateMachine = eAT_Status.eAT_ModeOn_Results;
                }
                if (opt.ActualStatus.The_AT_Parameter.AT_Off)
                {
                    ONL_AT_Stop(true);
                    opt.ActualStatus.The_AT_StateMachine = eAT_Status.eAT_Off;
                    return;
                }
            }
            else if (opt.ActualStatus.The_AT_StateMachine == eAT_Status.eAT_TimeOut)
            {
                ONL_AT_Stop(true);
                opt.ActualStatus.The_AT_StateMachine = eAT_Status.eAT_Quit;
            }
            else if (opt.ActualStatus.The_AT_StateMachine == eAT_Status.eAT_Measure_OKthenApply)
            {
                // Builds a bit mask from the selected results: min 8, max 16, Coulomb 32, viscous
                // 64. For example, min plus Coulomb friction writes 40. The mask is written and
                // then the saved motion values are restored, with no separate stop write.
                uint value = 0;
                if (opt.ActualStatus.The_AT_Results.SetMinValue)
                    value += 8;
                if (opt.ActualStatus.The_AT_Results.SetMaxValue)
                    value += 16;
                if (opt.ActualStatus.The_AT_Results.SetCoulombFriction)
                    value += 32;
                if (opt.ActualStatus.The_AT_Results.SetViscousFriction)
                    value += 64;
                TCP_WrAxisObj(0x3710, 0, value.ToString("d"));
                ONL_AT_Stop(false);
                opt.ActualStatus.The_AT_Parameter.UpdateGuiGrid = true;
                opt.ActualStatus.The_AT_StateMachine = eAT_Status.eAT_Applied; // wir warten auf erfolg
            }
            else if (opt.ActualStatus.The_AT_StateMachine == eAT_Status.eAT_Quit)
            {
                // Quit returns to ModeOn_OK. Since MeasureCounter is no longer negative, that
                // state moves straight on to ModeOn without saving values again.
                opt.ActualStatus.The_AT_StateMachine = eAT_Status.eAT_ModeOn_OK;
            }
        }
        #endregion AutoTuning

        /// <summary>
        /// Only float objects are reformatted, with G4 to four significant digits: 123.4567 becomes
        /// 123.5 and 123456 becomes 1.235E+05. Parsing uses the current culture. Text that is not
        /// float, or does not parse, is returned unchanged.
        /// </summary>
        private string OBJ_FormatAnswer(PSD_Tcp_Do_RdObjCmd ro)
        {
            if (ro.TheObj.DataType_is_FLOAT)
            {
                float val = 0;
                if (float.TryParse(ro.Answer, out val))
                {
                    return val.ToString("G4");
                }
            }
            return ro.Answer;
        }
        #region List Einträge
        /// <summary>
        /// Opt Parameter Dictionary lesen (Key = idx * 1000 + sidx)
        /// </summary>
        private void ONL_DO_09_RdOptParameter()
        {
            // Runs only when the GUI has set ONL_RD_OptPar_Dictionary. It then drains the whole
            // request dictionary in this one pass and clears the flag.
            if (!opt.ActualStatus.ONL_RD_OptPar_Dictionary)
                return;
            while (opt.ActualStatus.ONL_RD_OptPar_Request.Count > 0)
            {
                try
                {
                    // Each entry is removed before it is processed, so an exception, swallowed
                    // below, drops that request instead of retrying it. The processing order
                    // follows the Dictionary's enumeration order.
                    KeyValuePair<int, string> isp = opt.ActualStatus.ONL_RD_OptPar_Request.ElementAt(0);
                    opt.ActualStatus.ONL_RD_OptPar_Request.Remove(isp.Key);
                    // Keys pack index and subindex as idx*1000 + sidx, e.g. key 24707005 splits
                    // into index 24707 and subindex 5. Keys with an index part below 1000 are
                    // skipped, and a subindex above 999 cannot be packed.
                    int iidx = isp.Key / 1000;
                    int isidx = isp.Key - (iidx * 1000);
                    if (iidx < 1000)
                    {
                        continue;
                    }
                    if (iidx == 0x2919)
                    {
                        if (isidx == 0x5)
                            System.Diagnostics.Debug.WriteLine("STOP");
                    }
                    // This read uses TCP_DoRdObj with the index as given, not the working-axis
                    // helpers, and its failures are not passed to OPT_CommErrorEvent.
                    PSD_Tcp_Do_RdObjCmd Ro = theTcpCore.TCP_DoRdObj(iidx, isidx);
                    if (Ro.AnswerIsValid)
                    {
                        // The formatted raw answer is stored when user units are not shown, when
                        // the object has no UserUnit, or when it is a jerk object. Otherwise the
                        // value is converted and stored as value#*#unit, with the unit name taken
                        // from axis 1's UserUnit record.
                        if (!(opt.ActualStatus.Show_UserUnit && !Ro.TheObj.UU_IsNotActive) || Ro.TheObj.UU_IsJerkFlag)
                        {
                            opt.ActualStatus.RdOpt_AddValue(isp.Key, OBJ_FormatAnswer(Ro));
                        }
                        else
                        {
                            String valunit = opt.ActualStatus.Axis_UserUnit(1).Get_UserUnit(opt.ActualStatus.Show_UserUnit, Ro.TheObj.UU_GetUserUnitType);
                            String s = String.Format("{0}#*#{1}", theTcpCore.UU_CalcUserUnit(theTcpCore.Settings.theOptView.ActualStatus, Ro.Answer), valunit);
                            opt.ActualStatus.RdOpt_AddValue(isp.Key, s);
                        }
                    }
                    else
                    {
                        // A failed read stores the last read's error message in place of the
                        // value.
                        opt.ActualStatus.RdOpt_AddValue(isp.Key, theTcpCore.Settings.LastRdObj.ErrorMessage);
                    }
                }
                catch
                {
                }
            }
            opt.ActualStatus.ONL_RD_OptPar_Dictionary = false;
        }
        /// <summary>
        /// Opt Parameter Dictionary schreiben (Key = idx * 1000 + sidx)
        /// </summary>
        private void ONL_DO_10_WrOptParameter()
        {
            // Unlike the read step, writes are held back while a communication error is pending,
            // and the requests stay queued.
            if (OPT_IsCommunicationError())
                return;
            while (opt.ActualStatus.OnlWrOptRequest.Count > 0)
            {
                KeyValuePair<int, string> isp = opt.ActualStatus.OnlWrOptRequest.ElementAt(0);
                opt.ActualStatus.OnlWrOptRequest.Remove(isp.Key);
                int iidx = isp.Key / 1000;
                int isidx = isp.Key - (iidx * 1000);
                // Same key packing as the read step; the value is converted from user units when
                // that applies and written to the working axis.
                bool shi = TCP_WR_UUAxisObj(iidx, isidx, isp.Value);
                // The response is recorded with the requested value whether or not the write
                // succeeded. Only a success queues a dialog update, and because requests are
                // de-duplicated by kind, a second success adds no second update while the first is
                // pending.
                opt.ActualStatus.WrOpt_AddResponse(isp.Key, isp.Value);
                if (shi)
                {
                    ONL_AddGuiRequest(eGuiCmd.UPDATE_SINGLE_PARAMETER_DLG, theTcpCore.Settings.LastWrObj.TheObj.Name);
                }
            }
        }
        #endregion List Einträge
        #region On Error on Status
        /// <summary>
        /// ask gui for errors and status 
        /// </summary>
        private void ONL_DO_03_StatusView()
        {
            // One item per pass: the status view hands out its next status item or error item,
            // depending on its mode, and a null item means there is nothing to read.
            if (OPT_IsCommunicationError())
                return;
            if (opt.TheStatusView.GUI_ModeIsStatus == true)
            {
                PSD_onl_StatusItem itm = opt.TheStatusView.GetNextStatusItem();
                if (itm != null)
                    TCP_Rd_StatusObj(itm);
            }
            else
            {
                PSD_onl_ErrorItem itm = opt.TheStatusView.GetNextErrorItem();
                if (itm != null)
                    TCP_Rd_ErrorObj(itm);
            }
        }

        private void TCP_Rd_ErrorObj(PSD_onl_ErrorItem itm)
        {
            // Reads the code, time and internal error for slot itm.no in turn. The chain stops at
            // the first failed read, and Reset clears the item, so it never keeps a partial set
            // from this pass.
            int idx = itm.no;
            bool err = false;
            if (TCP_RdAxisObjUInt16(0x32E0, idx, out itm.ErrCode))
            {
                if (TCP_RdAxisObjUInt64(0x32E1, idx, out itm.ErrTime))
                {
                    if (TCP_RdAxisObjUInt16(0x32E2, idx, out itm.InternalError))
                    {
                    }
                    else err = true;
                }
                else err = true;
            }
            else err = true;
            if (err)
                itm.Reset();
        }
        private bool TCP_Rd_StatusObj(PSD_onl_StatusItem itm)
        {
            // Uses TCP_DoRdObj with the item's index as given. A NAK returns false without
            // counting an error; no answer at all counts a communication error and still returns
            // true until the error state is raised.
            PSD_Tcp_Do_RdObjCmd rd = theTcpCore.TCP_DoRdObj(itm.Idx, itm.Sidx);
            if (rd.AnswerIsValidOrNAK)
            {
                if (rd.AnswerIsValid)
                {
                    // The value goes through the UserUnit conversion and the name comes from
                    // Settings.LastRdObj; the unit type is stored with it.
                    itm.SetValue(theTcpCore.UU_CalcUserUnit(rd, opt.ActualStatus), theTcpCore.Settings.LastRdObj.TheObj.Name);
                    itm.UserUnitType = rd.TheObj.UU_GetUserUnitType;
                    OPT_Reset_CommErrorCounter();
                    return true;
                }
                return false;
            }
            return !OPT_CommErrorEvent(rd.RdObjStr);
        }
        #endregion On Error on Status
        private bool OPT_IsCommunicationError()
        {
            // A forced shutdown is treated like a communication error, so every step that checks
            // this also pauses during a forced shutdown.
            if (opt.ActualStatus.FORCE_OPT__ShutDown)
                return true;
            if (opt.ActualStatus.ATTENTION_CommunicationError)
                return true;
            return false;
        }
        #region CMD Execution... ================================

        private void CMD_JogMove_RdParameter()
        {
            // Failed reads keep the previous settings, except deceleration, which falls back to 0.
            // The dialog is flagged to open either way.
            int val;
            uint uval;

            if (TCP_RdAxisObjUInt(0x3468, 0, out uval))
                opt.ActualStatus.AxisState.JogMoveSettings._02_Acceleration = theTcpCore.UU_CalcUserUnit(opt.ActualStatus, uval.ToString());
            if (TCP_RdAxisObjUInt(0x346E, 0, out uval))
                opt.ActualStatus.AxisState.JogMoveSettings._02_Deceleration = theTcpCore.UU_CalcUserUnit(opt.ActualStatus, uval.ToString());
            else
                opt.ActualStatus.AxisState.JogMoveSettings._02_Deceleration = "0";
            if (TCP_RdAxisObjInt(0x346A, 0, out val))
                opt.ActualStatus.AxisState.JogMoveSettings._01_Speed = theTcpCore.UU_CalcUserUnit(opt.ActualStatus, val.ToString());
            if (TCP_RdAxisObjInt(0x346C, 0, out val))
                opt.ActualStatus.AxisState.JogMoveSettings._04_Timeout = (short)val;
            if (TCP_RdAxisObjUInt(0x3469, 0, out uval))
                opt.ActualStatus.AxisState.JogMoveSettings._03_Jerk = uval;
            opt.ActionRequest.SHOW_JogMoveParameterDlg = true;
        }

        private void CMD_JogMove_WrParameter()
        {
            // Mirror of the read: the three converted values go through TCP_WR_UUAxisObj, and jerk
            // and timeout are written raw.
            TCP_WR_UUAxisObj(0x3468, 0, opt.ActualStatus.AxisState.JogMoveSettings._02_Acceleration);
            TCP_WR_UUAxisObj(0x346E, 0, opt.ActualStatus.AxisState.JogMoveSettings._02_Deceleration);
            TCP_WR_UUAxisObj(0x346A, 0, opt.ActualStatus.AxisState.JogMoveSettings._01_Speed);
            TCP_WrAxisObj(0x3469, 0, opt.ActualStatus.AxisState.JogMoveSettings._03_Jerk.ToString());
            TCP_WrAxisObj(0x346C, 0, opt.ActualStatus.AxisState.JogMoveSettings._04_Timeout.ToString());
            opt.GUI_AddLogList("#> Wr JOG params <#");
        }


        private void CMD_HOME_RdParameter(bool showHomeParameterDlg)
        {
            // Fills HomeSettings from the working axis, converting positions, speeds and
            // acceleration to user units; the mode passes through Axis1.Homing.UL_HomingMode. The
            // thread start calls this with false, so the settings are filled silently.
            int val;
            if (TCP_RdAxisObjInt(0x6098, 0, out val))
                opt.ActualStatus.AxisState.HomeSettings._01_HomingMode = cfg.thePSD.Axis1.Homing.UL_HomingMode((short)val);
            if (TCP_RdAxisObjInt(0x607c, 0, out val))
                opt.ActualStatus.AxisState.HomeSettings._02_HomingOffset = theTcpCore.UU_CalcUserUnit(opt.ActualStatus, val.ToString());
            if (TCP_RdAxisObjInt(0x3458, 0, out val))
                opt.ActualStatus.AxisState.HomeSettings._03_HomingPosition = theTcpCore.UU_CalcUserUnit(opt.ActualStatus, val.ToString());
            uint uval;
            if (TCP_RdAxisObjUInt(0x6099, 1, out uval))
                opt.ActualStatus.AxisState.HomeSettings._04_HomingSpeed_switch = theTcpCore.UU_CalcUserUnit(opt.ActualStatus, uval.ToString());
            if (TCP_RdAxisObjUInt(0x6099, 2, out uval))
                opt.ActualStatus.AxisState.HomeSettings._05_HomingSpeed_zero = theTcpCore.UU_CalcUserUnit(opt.ActualStatus, uval.ToString());
            if (TCP_RdAxisObjUInt(0x609a, 0, out uval))
                opt.ActualStatus.AxisState.HomeSettings._06_HomingAcceleration = theTcpCore.UU_CalcUserUnit(opt.ActualStatus, uval.ToString());
            if (TCP_RdAxisObjUInt(0x3459, 0, out uval))
                opt.ActualStatus.AxisState.HomeSettings._07_HomingJerk = uval;

            if (TCP_RdAxisObjInt(0x345a, 0, out val))
                opt.ActualStatus.AxisState.HomeSettings._08_HomingSwitchAdjustment = (short)val;
            bool flag;
            if (TCP_RdAxisObjBool(0x345b, 0, out flag))
                opt.ActualStatus.AxisState.HomeSettings._09_Move_to_home_offset = flag;

            // Bool reads accept only the text true in any case; an answer such as 1 reads as
            // false.
            if (TCP_RdAxisObjBool(0x345c, 1, out flag))
                opt.ActualStatus.AxisState.HomeSettings._10_HomingUseTorqueLimitAsHoming = flag;
            if (TCP_RdAxisObjUInt(0x345c, 2, out uval))
                opt.ActualStatus.AxisState.HomeSettings._11_HomingTorqueLimit = (ushort)uval;
            opt.ActionRequest.SHOW_HomeParameterDlg = showHomeParameterDlg;
        }

        private void CMD_HOME_WrParameter()
        {
            // Converted values are written first, then the mode through DL_HomingMode, then the
            // raw values; the bools go out as 1 or 0 through the bool overload.
            TCP_WR_UUAxisObj(0x6099, 1, opt.ActualStatus.AxisState.HomeSettings._04_HomingSpeed_switch);
            TCP_WR_UUAxisObj(0x6099, 2, opt.ActualStatus.AxisState.HomeSettings._05_HomingSpeed_zero);
            TCP_WR_UUAxisObj(0x3458, 0, opt.ActualStatus.AxisState.HomeSettings._03_HomingPosition);
            TCP_WR_UUAxisObj(0x607c, 0, opt.ActualStatus.AxisState.HomeSettings._02_HomingOffset);
            TCP_WR_UUAxisObj(0x609a, 0, opt.ActualStatus.AxisState.HomeSettings._06_HomingAcceleration);

            TCP_WrAxisObj(0x6098, 0, cfg.thePSD.Axis1.Homing.DL_HomingMode(opt.ActualStatus.AxisState.HomeSettings._01_HomingMode).ToString());
            TCP_WrAxisObj(0x3459, 0, opt.ActualStatus.AxisState.HomeSettings._07_HomingJerk.ToString());

            TCP_WrAxisObj(0x345a, 0, opt.ActualStatus.AxisState.HomeSettings._08_HomingSwitchAdjustment.ToString());
            TCP_WrAxisObj(0x345b, 0, opt.ActualStatus.AxisState.HomeSettings._09_Move_to_home_offset);

            TCP_WrAxisObj(0x345c, 1, opt.ActualStatus.AxisState.HomeSettings._10_HomingUseTorqueLimitAsHoming);
            TCP_WrAxisObj(0x345c, 2, opt.ActualStatus.AxisState.HomeSettings._11_HomingTorqueLimit);
            opt.GUI_AddLogList("#> Wr HOME params <#");
        }

        #endregion

        #region Communication Error

        /// <summary>
        /// reset Error to provide PSD ok !
        /// </summary>
        private void OPT_Reset_CommErrorCounter()
        {
            // Every successful read or write in the helpers calls this.
            opt.ActualStatus.TcpMetaData.ONL_ResetCommErrors();
        }
        /// <summary>
        /// CommunicationError!
        /// </summary>
        /// <param name="theCmd"></param>
        private bool OPT_CommErrorEvent(string theCmd)
        {
            // Increments the counter and returns true only if the status now reports a
            // communication error; in that case the command text goes to the error log. Helpers
            // return the negation, so until then a failed transfer still reports success to its
            // caller.
            opt.ActualStatus.TcpMetaData.ErrorCounter++;
            if (opt.ActualStatus.ATTENTION_CommunicationError)
            {
                PSD_core.LOG_AddErrLine("Communication Error", theCmd);
                return true;
            }
            return false;
        }

        #endregion Communication Error

        #region ON/onl commands ============================

        /// <summary>
        /// Lese Statusinformation der PSD ab
        /// </summary>
        private bool ONL_RD_AxisStateInfo()
        {
            // Three reads in order: state, state level and the axis state word. The first failure
            // stops the rest and returns false, which makes ONL_DO_02_Optimization skip this pass.
            // PPLAYER_StartMove also calls this to poll for state changes.
            uint um;
            if (!TCP_RdAxisObjUInt(0x3408, 2, out um))
                return false;
            opt.ActualStatus.AxisState.SetNewState(um);
            if (!TCP_RdAxisObjUInt(0x3408, 1, out um))
                return false;
            opt.ActualStatus.AxisState.SetNewStateLevel(um);
            if (!TCP_RdAxisObjUInt(0x3411, 0, out um))
                return false;
            opt.ActualStatus.AxisState.AxisState = um;
            return true;
        }
        #endregion ON/onl commands
        /// <summary>
        /// Watchdog einschalten (falls möglich)
        /// </summary>
        public void ONL_DO_04_WatchDog()
        {
            if (OPT_IsCommunicationError())
                return;
            // Writes the watchdog value on every pass; WD_Timer_ValueToWrite picks the value
            // depending on whether setup mode is enabled.
            TCP_WrAxisObj(0x2065, 2, opt.ActualStatus.AxisState.WD_Timer_ValueToWrite(opt.ActualStatus.SETUP_Mode_Is_Enabled).ToString());
        }
        #region TCP funktions ...


        public bool TCP_RdAxisObjBool(int idx, int sidx, out bool value)
        {
            PSD_Tcp_Do_RdObjCmd rdo = theTcpCore.TCP_DoRdObj(opt.ActualStatus.WorkingAxis, idx, sidx);
            value = false;
            if (rdo.AnswerIsValidOrNAK)
            {
                if (rdo.AnswerIsValid)
                {
                    try
                    {
                        value = (rdo.Answer.ToLower() == "true");
                        OPT_Reset_CommErrorCounter();
                    }
                    catch (Exception x)
                    {
                        value = false;
                        System.Diagnostics.Debug.WriteLine(x.Message);
                    }
                    return true;
                }
                return false;
            }
            return !OPT_CommErrorEvent(rdo.RdObjStr);
        }
        public bool TCP_RdAxisObjUInt16(int idx, int sidx, out ushort value)
        {
            // Reads through the uint helper and narrows, so large values wrap, e.g. 70000 becomes
            // 4464.
            uint uival = 0;
            bool Ok = TCP_RdAxisObjUInt(idx, sidx, out uival);
            value = (ushort)uival;
            return Ok;
        }
        public bool TCP_RdAxisObjUInt64(int idx, int sidx, out UInt64 value)
        {
            // Unlike the other readers, this one does not use the error counter and returns only
            // AnswerIsValid. The unboxing cast works only when the stored object is a UInt64;
            // anything else falls into the catch and gives 0.
            PSD_Tcp_Do_RdObjCmd Ro = theTcpCore.TCP_DoRdObj(opt.ActualStatus.WorkingAxis, idx, sidx);
            try
            {
                value = (UInt64)Ro.TheObj.Value;
            }
            catch
            {
                value = 0;
            }
            return Ro.AnswerIsValid;
        }


        public bool TCP_RdAxisObjUInt(int idx, int sidx, out uint value)
        {
            // Reads a subindex of the working axis's object. A valid answer is parsed and returns
            // true; a parse failure gives 0 but still returns true. A NAK gives 0 and false. No
            // answer counts a communication error and returns true with 0 until the error state is
            // raised, then false.
            PSD_Tcp_Do_RdObjCmd Ro = theTcpCore.TCP_DoRdObj(opt.ActualStatus.WorkingAxis, idx, sidx);
            value = 0;
            if (Ro.AnswerIsValidOrNAK)
            {
                if (Ro.AnswerIsValid)
                {
                    try
                    {
                        value = uint.Parse(Ro.Answer);
                        OPT_Reset_CommErrorCounter();
                    }
                    catch (Exception x)
                    {
                        value = 0;
                        System.Diagnostics.Debug.WriteLine(x.Message);
                    }
                    return true;
                }
                return false;
            }
            return !OPT_CommErrorEvent(Ro.RdObjStr);
        }
        /// <summary>
        /// liest wert 
        /// </summary>
        /// <param name="idx"></param>
        /// <param name="sidx"></param>
        /// <param name="value"></param>
        private bool TCP_RdAxisObjInt(int idx, int sidx, out int value)
        {
            PSD_Tcp_Do_RdObjCmd Ro = theTcpCore.TCP_DoRdObj(opt.ActualStatus.WorkingAxis, idx, sidx);
            value = 0;
            if (Ro.AnswerIsValidOrNAK)
            {
                if (Ro.AnswerIsValid)
                {
                    try
                    {
                        // On a parse failure the value keeps the 0 assigned above, and the method
                        // still returns true.
                        value = int.Parse(Ro.Answer);
                        OPT_Reset_CommErrorCounter();
                    }
                    catch (Exception x)
                    {
                        System.Diagnostics.Debug.WriteLine(x.Message);
                    }
                    return true;
                }
                return false;
            }
            return !OPT_CommErrorEvent(Ro.RdObjStr);
        }
        private bool TCP_RdAxisObj(int idx, int sidx, out object value)
        {
            // The result is taken from Settings.LastRdObj after the call, not from the call's
            // return value; value starts as a boxed 0.
            theTcpCore.TCP_DoRdObj(opt.ActualStatus.WorkingAxis, idx, sidx);
            value = 0;
            PSD_Tcp_Do_RdObjCmd Ro = theTcpCore.Settings.LastRdObj;
            if (Ro.AnswerIsValidOrNAK)
            {
                if (Ro.AnswerIsValid)
                {
                    value = Ro.TheObj.Value;
                    OPT_Reset_CommErrorCounter();
                    return true;
                }
                return false;
            }
            return !OPT_CommErrorEvent(Ro.RdObjStr);
        }
        public bool TCP_WrAxisObj(int idx, int sidx, bool yes)
        {
            // Bools are sent as 1 or 0.
            String value = "0";
            if (yes)
                value = "1";
            return TCP_WrAxisObj(idx, sidx, value);
        }
        public bool TCP_WrAxisObj(int idx, int sidx, ushort value)
        {
            return TCP_WrAxisObj(idx, sidx, value.ToString());
        }
        /// <summary>
        /// e.g.  3326 1
        /// -> wr 0x3326 1 4
        /// </summary>
        /// <param name="idx"></param>
        /// <param name="sidx"></param>
        /// <param name="value"></param>
        public bool TCP_WrAxisObj(int idx, int sidx, string value)
        {
            // The written index comes from PSD_CFG_Core.PSD_CalcAxisObjIdx for the working axis. A
            // NAK still returns true: only a valid answer resets the counter, and only a missing
            // answer counts as an error.
            PSD_Tcp_Do_WrObjCmd wro = theTcpCore.TCP_DoWrObj(PSD_CFG_Core.PSD_CalcAxisObjIdx(opt.ActualStatus.WorkingAxis, idx), sidx, value);
            if (wro.AnswerIsValidOrNAK)
            {
                if (wro.AnswerIsValid)
                {
                    OPT_Reset_CommErrorCounter();
                }
                return true;
            }
            return !OPT_CommErrorEvent(wro.ErrorMessage);
        }

        /// <summary>
        /// e.g.  3326 1
        /// -> wr 0x3326 1 4
        /// -2000 => -10000 inc
        /// 8 => 40000 inc
        /// </summary>
        /// <param name="idx"></param>
        /// <param name="sidx"></param>
        /// <param name="value"></param>
        public bool TCP_WR_UUAxisObj(int idx, int sidx, string value)
        {
            // Conversion applies only when UserUnit is active online and the cached object
            // description has a UserUnit; otherwise the text is written unchanged.
            if (opt.ActualStatus.ONLINE_UserUnit_is_Active)
            {
                PSD_Object po = theTcpCore.GLOBAL_PSD_GetObjFromCache(idx, sidx);
                if (!po.UU_IsNotActive)
                {
                    Double showval = 0.0d;
                    Double incval = 0.0d;
                    try
                    {
                        // Double.Parse uses the current culture. The input is multiplied by the
                        // axis's UU2Inc factor for the object's unit type. Integer objects are
                        // floored, which rounds toward negative infinity: with factor 2, 2.25
                        // gives 4 and -2.25 gives -5, while non-integer types keep 4.5. On any
                        // exception the original text is logged and written as it is.
                        showval = Double.Parse(value);
                        // The UserUnit record is that of the working axis's object, the one
                        // written below.
                        incval = opt.ActualStatus.Axis_UserUnit(PSD_CFG_Core.PSD_CalcAxisObjIdx(opt.ActualStatus.WorkingAxis, idx)).UU2Inc(po.UU_GetUserUnitType) * showval;
                        if (IsGanzZahl(po))
                        {
                            value = Math.Floor(incval).ToString();
                        }
                        else
                        {
                            value = incval.ToString();
                        }
                    }
                    catch
                    {
                        opt.GUI_AddLogList(String.Format("ERR WR UU object 0x{0}.{1}={2}", idx.ToString("X4"), sidx.ToString("X2"), value));
                    }
                }
            }
            return TCP_WrAxisObj(idx, sidx, value);
        }
        /// <summary>
        /// e.g.  3326 1
        ///         -> wr 0x3326 1 4
        /// -2000 => -10000 inc
        /// 8 => 40000 inc
        /// </summary>
        /// <param name="idx"></param>
        /// <param name="sidx"></param>
        /// <param name="value"></param>
        public bool TCP_WR_UUObj(int idx, int sidx, string value)
        {
            // Same conversion as TCP_WR_UUAxisObj, but the index is used as given both for picking
            // the UserUnit record and for the write through TCP_WrObj, with no working-axis
            // mapping.
            if (opt.ActualStatus.ONLINE_UserUnit_is_Active)
            {
                PSD_Object po = theTcpCore.GLOBAL_PSD_GetObjFromCache(idx, sidx);
                if (!po.UU_IsNotActive)
                {
                    Double showval = 0.0d;
                    Double incval = 0.0d;
                    try
                    {
                        showval = Double.Parse(value);
                        incval = opt.ActualStatus.Axis_UserUnit(idx).UU2Inc(po.UU_GetUserUnitType) * showval;
                        if (IsGanzZahl(po))
                        {
                            value = Math.Floor(incval).ToString();
                        }
                        else
                        {
                            value = incval.ToString();
                        }
                    }
                    catch
                    {
                        opt.GUI_AddLogList(String.Format("ERR WR UU object 0x{0}.{1}={2}", idx.ToString("X4"), sidx.ToString("X2"), value));
                    }
                }
            }
            return TCP_WrObj(idx, sidx, value);
        }

        private bool IsGanzZahl(PSD_Object o)
        {
            // Double, float and string objects keep their fraction; every other type counts as
            // integer and is floored before writing.
            if (o.DataType_is_DOUBLE) return false;
            if (o.DataType_is_FLOAT) return false;
            if (o.DataType_is_O_STRING) return false;
            return true;
        }

        /// <summary>
        /// e.g.  3326 1
        ///         -> wr 0x3326 1 4
        /// </summary>
        /// <param name="idx"></param>
        /// <param name="sidx"></param>
        /// <param name="value"></param>
        private bool TCP_WrObj(int idx, int sidx, string value)
        {
            // Same result rules as TCP_WrAxisObj, with the index written as given.
            PSD_Tcp_Do_WrObjCmd wro = theTcpCore.TCP_DoWrObj(idx, sidx, value);
            if (wro.AnswerIsValidOrNAK)
            {
                if (wro.AnswerIsValid)
                {
                    OPT_Reset_CommErrorCounter();
                }
                return true;
            }
            return !OPT_CommErrorEvent(wro.ErrorMessage);
        }

        #endregion TCP funktions ...
        #region CMD ...
        private void TCP_WatchDogOFF(bool guilog)
        {
            // Writes 0 to the watchdog subindex that ONL_DO_04_WatchDog rewrites on every pass, so
            // the next pass writes its own value again.
            gui_message = "WatchDog WD OFF";
            if (guilog)
            {
                opt.GUI_AddLogList(gui_message);
            }
            System.Diagnostics.Debug.WriteLine(gui_message);
            TCP_WrAxisObj(0x2065, 2, "0");
        }
        private void TCP_SetupMode_OFF(bool guilog)
        {
            // The device write and the PLC bookkeeping happen only when setup mode is on locally
            // and no communication error is pending. A PLC program stopped by TCP_SetupMode_ON is
            // marked for restart, and TCP_Restart_PLC performs that restart at thread teardown.
            if (opt.ActualStatus.SETUP_Mode_Is_Enabled)
            {
                gui_message = "PSD Setup Mode OFF";
                if (guilog)
                {
                    opt.GUI_AddLogList(gui_message);
                }
                if (!OPT_IsCommunicationError())
                {
                    TCP_WrAxisObj(0x36B1, 1, "0");
                    if (opt.ActualStatus.DeviceState.PSD_with_PLC_programmability)
                    {
                        if (opt.ActualStatus.DeviceState.PLC.plc_stopped_during_setupmode)
                        {
                            opt.ActualStatus.DeviceState.PLC.plc_stopped_during_setupmode = false;
                            opt.ActualStatus.DeviceState.PLC.plc_restartrequest = true;
                        }
                    }
                }
            }
            // The watchdog is switched off whether or not setup mode was on. The local flag is
            // cleared in every case, even when nothing could be written.
            if (!OPT_IsCommunicationError())
            {
                TCP_WatchDogOFF(false);
            }
            opt.ActualStatus.SETUP_Mode_Disabled();
        }
        private void TCP_SetupMode_ON(bool guilog)
        {
            gui_message = "PSD Setup Mode ON";
            if (guilog)
            {
                opt.GUI_AddLogList(gui_message);
            }
            // A running PLC program is stopped first and recorded in plc_stopped_during_setupmode,
            // so turning setup mode off can request its restart. Unlike the off path, there is no
            // communication error check here.
            if(opt.ActualStatus.DeviceState.PSD_with_PLC_programmability)
            {
                if(opt.ActualStatus.DeviceState.PLC.PLC_Programm_Is_Running)
                {
                    opt.ActualStatus.DeviceState.PLC.cmd_id = 2;// CMD_STOP_PLC_PROGRAMM;
                    opt.ActualStatus.DeviceState.PLC.cmd_executeOK = theTcpCore.PLC_DoCommand(opt.ActualStatus.DeviceState.PLC.cmd_id,out opt.ActualStatus.DeviceState.PLC.cmd_answer);
                    opt.ActualStatus.DeviceState.PLC.plc_stopped_during_setupmode = true;                    
                }
            }
            TCP_WrAxisObj(0x36B1, 1, "1");
            if (guilog)
            {
                opt.GUI_AddLogList("Watchdog ON !");
            }
            // Local state is set whatever the write's result; ONL_DO_02_Optimization later resyncs
            // SetupMode from the device.
            opt.ActualStatus.AxisState.WD_Disabled = false;
            opt.ActualStatus.SETUP_Mode_Enabled();
        }
        private void TCP_ExecuteCommand(eAxisCxxs cmd, String rem)
        {
            // Sends on the working axis and logs rem only on success, with no communication error
            // check, unlike TCP_PSD_ExecuteCommand.
            if (theTcpCore.TCP_DoExecuteCommand(opt.ActualStatus.WorkingAxis, cmd))
            {
                opt.GUI_AddLogList(rem);
            }
        }
        public void TCP_PSD_ExecuteCommand(eAxisCxxs newcmd, String rem)
        {
            if (OPT_IsCommunicationError())
                return;
            if (theTcpCore.TCP_DoExecuteCommand(opt.ActualStatus.WorkingAxis, newcmd))
            {
                // An empty rem suppresses the log line; for the homing command, the working axis's
                // homing mode is appended to it.
                if (rem != "")
                {
                    if (newcmd == eAxisCxxs.AxHomingONOFF)
                    {
                        rem += " " + opt.ActualStatus.DeviceState.Ax(opt.ActualStatus.WorkingAxis).HomingMode;
                    }
                    opt.GUI_AddLogList(rem);
                }
            }
        }
        private void TCP_PSD_ExecuteValidParameter_VPalt()
        {
            // The receive timeout is raised to 5000 for this single write and reset afterwards;
            // the steps are the same as the non-IO-board branch of
            // TCP_PSD_ExecuteValidParameter_VP.
            theTcpCore.TCP.SRV_SetTmpReceiveTimeout(5000);
            if (TCP_WrAxisObj(0x3050, 2, "1"))
            {
                ONL_AddGuiRequest(eGuiCmd.UPDATE_CONFIGURATION_STATE_VIEW);
                opt.GUI_AddLogList("VP " + opt.ActualStatus.WorkingAxisStr + " ok");
            }
            else
            {
                opt.GUI_AddLogList("ERR: VP " + opt.ActualStatus.WorkingAxisStr);
            }
            theTcpCore.TCP.SRV_ResetTmpReceiveTimeout();
        }

        public bool TCP_PSD_Execute_WF()
        {
            if (opt.ActualStatus.SETUP_Mode_Is_Enabled)
            {
                // In setup mode the watchdog object is set to 6000 before the flash write; the
                // next watchdog pass writes its regular value again.
                TCP_WrAxisObj(0x2065, 2, (ushort)6000); //Watchdog
            }
            if (theTcpCore.TCP_DoWrFlash(false, ""))
            {
                opt.GUI_AddLogList("#> WR-FLASH <#");
                return true;
            }
            else
            {
                opt.GUI_AddLogList("ERR:  WR-FLASH");
                return false;
            }
        }

        private void TCP_PSD_ExecuteValidParameter_VP()
        {
            // The temporary 5000 receive timeout covers the single write. A NAK counts as success
            // here, because TCP_WrAxisObj returns true for it.
            theTcpCore.TCP.SRV_SetTmpReceiveTimeout(5000);
            if (opt.ActualStatus.DeviceState.PSD_HasIOBoard)
            {
                // The value puts 0xFF at the working axis's byte position and adds 4: axis 1 gives
                // 0xFF04 (65284) and axis 2 gives 0xFF0004 (16711684). For axis 3 the shift
                // reaches the sign bit, so the decimal text is -16777212 while the log shows
                // FF000004.
                int a = (0xFF << (8 * opt.ActualStatus.WorkingAxis)) + 0x04;
                string b = a.ToString();
                if (TCP_WrAxisObj(0x2110, 1, b))
                {
                    ONL_AddGuiRequest(eGuiCmd.UPDATE_CONFIGURATION_STATE_VIEW);
                    opt.GUI_AddLogList("VP IOB ok " + a.ToString("X"));
                }
                else
                {
                    opt.GUI_AddLogList("ERR: VP IOB");
                }
            }
            else
            {
                if (TCP_WrAxisObj(0x3050, 2, "1"))
                {
                    ONL_AddGuiRequest(eGuiCmd.UPDATE_CONFIGURATION_STATE_VIEW);
                    opt.GUI_AddLogList("VP " + opt.ActualStatus.WorkingAxisStr + " ok");
                }
                else
                {
                    opt.GUI_AddLogList("ERR: VP " + opt.ActualStatus.WorkingAxisStr);
                }
            }
            theTcpCore.TCP.SRV_ResetTmpReceiveTimeout();
        }
        public void TCP_PSD_ExecuteValidConfiguration_VC()
        {
            // Same temporary-timeout pattern as the VP write; a NAK also counts as success.
            theTcpCore.TCP.SRV_SetTmpReceiveTimeout(5000);
            if (TCP_WrAxisObj(0x3052, 1, "1"))
            {
                ONL_AddGuiRequest(eGuiCmd.UPDATE_CONFIGURATION_STATE_VIEW);
                opt.GUI_AddLogList("Axis VC ok");
            }
            else opt.GUI_AddLogList("ERR: Axis VC");
            theTcpCore.TCP.SRV_ResetTmpReceiveTimeout();
        }
        private void CMD_TestMove_StartMove()
        {
            // The configured eTestMoveMode value is cast straight to eAxisCxxs and sent, so its
            // numeric values serve as command codes.
            TCP_PSD_ExecuteCommand((eAxisCxxs)opt.ActualStatus.AxisState.TestMoveSettings.Mode, String.Format("#> Start test move {0} <#", opt.ActualStatus.AxisState.TestMoveSettings.Mode));
        }
        private void CMD_STOPMOVE()
        {
            // Halt is always sent. If the profile player is not off, it is stopped, given 500 ms,
            // switched off, and the gearing source saved by PPLAYER_StartMove is written back; the
            // sleep holds the worker pass.
            TCP_PSD_ExecuteCommand(eAxisCxxs.Halt, "#> STOP COR 13 <#");
            if (!opt.ActualStatus.DeviceState.ProfileIsOFF_0x00)
            {
                opt.ActionRequest.ProfilePlayerMode = eProfilePlayerMode.OFF;
                TCP_WrAxisObj(0x24C0, 1, "3"); //_PR_STOP
                System.Threading.Thread.Sleep(500);
                TCP_WrAxisObj(0x24C0, 1, "4"); //_PR_OFF
                TCP_WrAxisObj(0x34A8, 3, opt.ActualStatus.DeviceState.A1.GearingSource.ToString());
                opt.GUI_AddLogList("Reset Profile Player Mode");
            }
        }

        private void CMD_TestMove_RdParameter()
        {
            // Failed reads keep the previous values. If the velocity text is then exactly 0, all
            // fields are loaded from the stored INI section instead, with built-in defaults such
            // as 10000 and -10000 for the targets.
            int val;
            if (TCP_RdAxisObjInt(0x607a, 0, out val))
                opt.ActualStatus.AxisState.TestMoveSettings._01_TargetPosition = theTcpCore.UU_CalcUserUnit(opt.ActualStatus, val.ToString());
            if (TCP_RdAxisObjInt(0x3419, 0, out val))
                opt.ActualStatus.AxisState.TestMoveSettings._02_TargetPosition2 = theTcpCore.UU_CalcUserUnit(opt.ActualStatus, val.ToString());
            uint uval;
            if (TCP_RdAxisObjUInt(0x6081, 0, out uval))
                opt.ActualStatus.AxisState.TestMoveSettings._03_ProfileVelocity = theTcpCore.UU_CalcUserUnit(opt.ActualStatus, uval.ToString());
            if (TCP_RdAxisObjUInt(0x6083, 0, out uval))
                opt.ActualStatus.AxisState.TestMoveSettings._04_ProfileAccel = theTcpCore.UU_CalcUserUnit(opt.ActualStatus, uval.ToString());
            if (TCP_RdAxisObjUInt(0x6084, 0, out uval))
                opt.ActualStatus.AxisState.TestMoveSettings._05_ProfileDecel = theTcpCore.UU_CalcUserUnit(opt.ActualStatus, uval.ToString());

            if (TCP_RdAxisObjUInt(0x60A4, 1, out uval))
                opt.ActualStatus.AxisState.TestMoveSettings._06_Jerk = uval;
            if (TCP_RdAxisObjInt(0x341A, 0, out val))
                opt.ActualStatus.AxisState.TestMoveSettings._07_WaitingTime = val;
            if (opt.ActualStatus.AxisState.TestMoveSettings._03_ProfileVelocity == "0")
            {
                PSD_inifile pi = PSD_core.PSD_ServoManager;
                String sectionstr = STR_Get_TestMove_Section;
                opt.ActualStatus.AxisState.TestMoveSettings._01_TargetPosition = pi.INI_RdInt(sectionstr, "TargetPosition", 10000).ToString();
                opt.ActualStatus.AxisState.TestMoveSettings._02_TargetPosition2 = pi.INI_RdInt(sectionstr, "TargetPosition2", -10000).ToString();
                opt.ActualStatus.AxisState.TestMoveSettings._03_ProfileVelocity = pi.INI_RdUInt(sectionstr, "ProfileVelocity", 10000).ToString();
                opt.ActualStatus.AxisState.TestMoveSettings._04_ProfileAccel = pi.INI_RdUInt(sectionstr, "ProfileAccel", 1000000).ToString();
                opt.ActualStatus.AxisState.TestMoveSettings._05_ProfileDecel = pi.INI_RdUInt(sectionstr, "ProfileDecel", 1000000).ToString();
                opt.ActualStatus.AxisState.TestMoveSettings._06_Jerk = pi.INI_RdUInt(sectionstr, "Jerk", 1);
                opt.ActualStatus.AxisState.TestMoveSettings._07_WaitingTime = pi.INI_RdInt(sectionstr, "WaitingTime", 0);
                opt.ActualStatus.AxisState.TestMoveSettings.Mode = (eTestMoveMode)pi.INI_RdInt(sectionstr, "Mode", (int)eTestMoveMode.ePos);

            }
            opt.ActionRequest.SHOW_TestMoveParameterDlg = true;
        }

        private string STR_Get_TestMove_Section
        {
            get
            {
                    // Returns TestMove_UU when Show_UserUnit is set, so values entered in user
                    // units are stored apart from values entered in increments.
                    String section = "TestMove";
                if (opt.ActualStatus.Show_UserUnit)
                {
                    return section + "_UU";
                }
                else return section;
            }
        }
        private void CMD_TestMove_WrParameter()
        {
            // Writes the dialog values to the device, then saves them to the same INI section; a
            // later read that finds velocity 0 restores these values.
            TCP_WR_UUAxisObj(0x607a, 0, opt.ActualStatus.AxisState.TestMoveSettings._01_TargetPosition);
            TCP_WR_UUAxisObj(0x3419, 0, opt.ActualStatus.AxisState.TestMoveSettings._02_TargetPosition2);
            TCP_WR_UUAxisObj(0x6081, 0, opt.ActualStatus.AxisState.TestMoveSettings._03_ProfileVelocity);
            TCP_WR_UUAxisObj(0x6083, 0, opt.ActualStatus.AxisState.TestMoveSettings._04_ProfileAccel);
            TCP_WR_UUAxisObj(0x6084, 0, opt.ActualStatus.AxisState.TestMoveSettings._05_ProfileDecel);

            TCP_WrAxisObj(0x60A4, 1, opt.ActualStatus.AxisState.TestMoveSettings._06_Jerk.ToString());
            TCP_WrAxisObj(0x341A, 0, opt.ActualStatus.AxisState.TestMoveSettings._07_WaitingTime.ToString());
            opt.GUI_AddLogList("#> Wr Test move params <#");
            PSD_inifile pi = PSD_core.PSD_ServoManager;
            String sectionstr = STR_Get_TestMove_Section;
            pi.INI_WrStr(sectionstr, "TargetPosition", opt.ActualStatus.AxisState.TestMoveSettings._01_TargetPosition.ToString());
            pi.INI_WrStr(sectionstr, "TargetPosition2", opt.ActualStatus.AxisState.TestMoveSettings._02_TargetPosition2.ToString());
            pi.INI_WrStr(sectionstr, "ProfileVelocity", opt.ActualStatus.AxisState.TestMoveSettings._03_ProfileVelocity.ToString());
            pi.INI_WrStr(sectionstr, "ProfileAccel", opt.ActualStatus.AxisState.TestMoveSettings._04_ProfileAccel.ToString());
            pi.INI_WrStr(sectionstr, "ProfileDecel", opt.ActualStatus.AxisState.TestMoveSettings._05_ProfileDecel.ToString());
            pi.INI_WrStr(sectionstr, "WaitingTime", opt.ActualStatus.AxisState.TestMoveSettings._07_WaitingTime.ToString());
            pi.INI_WrStr(sectionstr, "Jerk", opt.ActualStatus.AxisState.TestMoveSettings._06_Jerk.ToString());
            int mode = (int)(opt.ActualStatus.AxisState.TestMoveSettings.Mode);
            pi.INI_WrStr(sectionstr, "Mode", mode.ToString());
        }


        #region ProfilePlayer

        private void CMD_ProfileMoveGetParams()
        {
            // Reads the numerator/denominator pairs the profile player dialog shows; failed reads
            // keep the previous values.
            uint val;
            if (TCP_RdAxisObjUInt(0x6092, 1, out val))
                opt.ActualStatus.AxisState.ProfilePlayerSettings.IncrPerMasterRev_Numerator = val;
            if (TCP_RdAxisObjUInt(0x6092, 2, out val))
                opt.ActualStatus.AxisState.ProfilePlayerSettings.IncrPerMasterRev_Denominator = val;
            if (TCP_RdAxisObjUInt(0x6096, 1, out val))
                opt.ActualStatus.AxisState.ProfilePlayerSettings.VelocityFactor_Numerator = val;
            if (TCP_RdAxisObjUInt(0x6096, 2, out val))
                opt.ActualStatus.AxisState.ProfilePlayerSettings.VelocityFactor_Denominator = val;

            if (TCP_RdAxisObjUInt(0x6097, 1, out val))
                opt.ActualStatus.AxisState.ProfilePlayerSettings.AccelerationFactor_Numerator = val;
            if (TCP_RdAxisObjUInt(0x6097, 2, out val))
                opt.ActualStatus.AxisState.ProfilePlayerSettings.AccelerationFactor_Denominator = val;

            if (TCP_RdAxisObjUInt(0x60A2, 1, out val))
                opt.ActualStatus.AxisState.ProfilePlayerSettings.JerkFactor_Numerator = val;
            if (TCP_RdAxisObjUInt(0x60A2, 2, out val))
                opt.ActualStatus.AxisState.ProfilePlayerSettings.JerkFactor_Denominator = val;
            opt.ActionRequest.SHOW_PPlayerParameterDlg = true;
        }

        private void PPLAYER_StartMove()
        {
            // Runs on the worker thread inside the command step and holds the whole cycle until it
            // is done. It downloads the profile, loads it and waits for it to be loaded. It then
            // sets the gear factor and source, gears in and waits for INPOS, and starts the
            // profile. Each wait has a 4000 ms limit on Sw1, and Sw2 times the whole start.
            if (!File.Exists(cfg.MetaData.ProfileBinPath))
            {
                PPLAYER_CancelOperation("Profile.bin not found");
            }
            else
            {
                // The watchdog is switched off first, because the waits below hold up the pass
                // that refreshes it.
                TCP_WatchDogOFF(true);
                opt.ActionRequest.ProfilePlayerMode = eProfilePlayerMode.LoadFW;
                PSD_Tcp_DL_File dlfile = new PSD_Tcp_DL_File(cfg.MetaData.ProfileBinPath, "App\\Profile.bin",theTcpCore);
                if (!dlfile.DO_DL_File(1))
                {
                    PPLAYER_CancelOperation("Couldn't download profile.bin to PSD");
                }
                else
                {
                    opt.GUI_AddLogList("#> Profile downloaded <#");
                    TCP_WrObj(0x24C0, 3, "APP\\Profile.BIN");
                    opt.GUI_AddLogList("Cycle Time 1 125us * 4 = 500us");
                    TCP_WrObj(0x24C0, 5, "4");
                    opt.GUI_AddLogList("Load Profile cmd..");
                    TCP_WrObj(0x24C0, 1, "1");
                    //wait for profile loaded
                    opt.ActionRequest.ProfilePlayerMode = eProfilePlayerMode.LoadProfileBin;
                    opt.ActionRequest.Sw1.Restart();
                    opt.ActionRequest.Sw2.Restart();
                    while (!opt.ActualStatus.DeviceState.ProfileIsLoaded_0x04)
                    {
                        System.Threading.Thread.Sleep(300);
                        ONL_RD_AxisStateInfo();
                        if (opt.ActionRequest.Sw1.ElapsedMilliseconds > 4000)
                        {
                            PPLAYER_CancelOperation("LoadProfileBin");
                            return;
                        }
                    }
                    opt.GUI_AddLogList(String.Format("Profile loaded {0}ms", opt.ActionRequest.Sw1.ElapsedMilliseconds.ToString()));
                    opt.ActionRequest.Sw1.Stop();
                    // A zero denominator is replaced by 1 to avoid dividing by zero. The factor is
                    // Z*100/N in unsigned integer math, so fractions are cut, e.g. Z 3 and N 2
                    // give 150.
                    if (opt.ActualStatus.AxisState.FeedConstant_N == 0)
                    {
                        opt.ActualStatus.AxisState.FeedConstant_N = 1;
                    }
                    uint vfac = (opt.ActualStatus.AxisState.FeedConstant_Z * 100) / opt.ActualStatus.AxisState.FeedConstant_N;
                    TCP_WrAxisObj(0x34A8, 1, vfac.ToString());
                    // The current gearing source is saved before it is replaced, so CMD_STOPMOVE
                    // can restore it.
                    TCP_RdAxisObjUInt(0x34AC, 0, out opt.ActualStatus.DeviceState.A1.GearingSource);
                    System.Diagnostics.Debug.WriteLine("Set Gear Source  0x34AC.0 = 0x24C00006");
                    int t = 0x24C00006;
                    TCP_WrAxisObj(0x34AC, 0, t.ToString());
                    TCP_PSD_ExecuteCommand(eAxisCxxs.AxGEAR0, "Gear In and wait for state 33");
                    //wait for gearin
                    opt.ActionRequest.ProfilePlayerMode = eProfilePlayerMode.StartGearing;
                    opt.ActionRequest.Sw1.Restart();
                    while (opt.ActualStatus.AxisState.ActualState != eAxisStates.INPOS)
                    {
                        System.Threading.Thread.Sleep(300);
                        ONL_RD_AxisStateInfo();
                        if (opt.ActionRequest.Sw1.ElapsedMilliseconds > 4000)
                        {
                            PPLAYER_CancelOperation("Timeout waiting GearIN");
                            return;
                        }
                    }
                    opt.ActionRequest.Sw1.Stop();
                    System.Diagnostics.Debug.WriteLine("Start Profile: " + opt.ActionRequest.Sw1.ElapsedMilliseconds.ToString() + " ms");
                    TCP_WrAxisObj(0x24C0, 1, "2");
                    opt.ActionRequest.ProfilePlayerMode = eProfilePlayerMode.StartProfile;
                    opt.ActionRequest.Sw1.Restart();
                    // This wait polls with no sleep between reads.
                    while (!opt.ActualStatus.DeviceState.ProfileStarted_0x06)
                    {
                        ONL_RD_AxisStateInfo();
                        if (opt.ActionRequest.Sw1.ElapsedMilliseconds > 4000)
                        {
                            PPLAYER_CancelOperation("PR Gearing 0x3400.0 = 41");
                            return;
                        }
                    }
                    opt.ActionRequest.Sw1.Stop();
                    opt.GUI_AddLogList("Start Gearing 0x3400.0 = 41");
                    TCP_WrAxisObj(0x3400, 0, "41"); //AXS_GEAR
                    opt.ActionRequest.ProfilePlayerMode = eProfilePlayerMode.StartProfilePlayer;
                    opt.GUI_AddLogList(string.Format("Start Profile PLayer {0} ms", opt.ActionRequest.Sw2.ElapsedMilliseconds.ToString()));
                    opt.ActionRequest.Sw2.Stop();
                }
            }
        }
        private void PPLAYER_CancelOperation(String reason)
        {
            // Returns the mode to OFF and stops Sw1; an empty reason skips the log lines.
            if (reason != "")
            {
                opt.GUI_AddLogList("!! cancel ProfilePlayerMode: ");
                opt.GUI_AddLogList(reason);
            }
            opt.ActionRequest.ProfilePlayerMode = eProfilePlayerMode.OFF;
            opt.ActionRequest.Sw1.Stop();
        }
        #endregion

        public bool THREAD_AskForClosing(String title, bool stopplc, bool restartrequired)
        {
            // Returns true at once when no session is running. Otherwise it asks the user, with
            // added notes on setup mode, PLC stop and restart. On Yes it requests shutdown and
            // pumps the calling thread's Windows Forms messages until the worker clears the active
            // flag. On No it returns false, and the session keeps running.
            if (!OPT_IS_ACTIVE)
                return true;
            String text = String.Format("Function {1}{0}couldn't execute !{0}{0}Do you want to terminate optimization ?", Environment.NewLine, title);
            if (opt.ActualStatus.SETUP_Mode_Is_Enabled)
            {
                text = String.Format("{1}{0}{2}", Environment.NewLine, text, "Setup mode will be disabled");
                // The non-short-circuit & gives the same result as && for these two bools.
                if (opt.ActualStatus.DeviceState.PLC.plc_stopped_during_setupmode & restartrequired)
                {
                    text = String.Format("{1}{0}{2}", Environment.NewLine, text, "PLC will be restarted");
                }
            }
            else
            {
                // The PLC note appears only outside setup mode, when stopplc is set and the device
                // is programmable; restartrequired adds the restart line.
                if (cfg.thePSD.Device.Online.PSD_with_PLC_programmability & stopplc)
                {
                    if (restartrequired)
                    {
                        text = String.Format("{1}{0}{0}{2}{0}{3}{0}{4}", Environment.NewLine, text, "and PLC program will be stopped", "a PSD restart is required", "do you want to continue ?");
                    }
                    else
                    {
                        text = String.Format("{1}{0}{0}{2}{0}{3}", Environment.NewLine, text, "and PLC program will be stopped","do you want to continue ?");
                    }
                }
            }
            if (PSD_core.GUI_ShowConfirmation("Optimization is running", text) == DialogResult.Yes)
            {
                SHUTDOWN_Request(true, String.Format("Ask for closing {0}", title));
                while (OPT_IS_ACTIVE)
                {
                    Application.DoEvents();
                }
                return true;
            }
            return false;
        }


        #endregion CMD ...
        #endregion On Commands

        #region IPC Interface

        private bool IPC_isValid { get { return theTcpCore.IPC_IsValid; } }
        /// <summary>
        /// optimization Enable/Disable
        /// </summary>
        /// <param name="b"></param>
        private void IPC_Enabled(bool b)
        {
            // Sends the working axis when enabling and 0 when disabling. Exceptions from the IPC
            // call are swallowed so that they cannot end the worker thread.
            if (theTcpCore.IPC_IsValid)
            {
                try
                {
                    int aid = 0;
                    if (b)
                    {
                        aid = opt.ActualStatus.WorkingAxis;
                    }
                    theTcpCore.IPC.OPT_IsEnabled(aid);
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// OPTScope Enable/Disable
        /// </summary>
        /// <param name="b"></param>
        private void IPC_ScopeON(bool b)
        {
            // Makes the same OPT_IsEnabled call as IPC_Enabled, with the same axis-or-0 rule.
            if (theTcpCore.IPC_IsValid)
            {
                try
                {
                    int aid = 0;
                    if (b)
                    {
                        aid = opt.ActualStatus.WorkingAxis;
                    }
                    theTcpCore.IPC.OPT_IsEnabled(aid);
                }
                catch
                {
                }
            }
        }


        #endregion IPC
        public PSD_InternalScope TheScope
        {
            // Null until DO__Start has run; each start replaces it with a new scope.
            get { return theScope; }
        }
    }
}
