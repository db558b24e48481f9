/*
 * Runs the optimization screen for a drive and dispatches its commands. Buttons, mouse gestures
 * and the command box become eExecuteCmds values handed to the core's ExecuteCmdArgs delegate, and
 * results come back through the shared ActualStatus and ActionRequest objects. A WinForms timer
 * drives the screen: each tick drains queued results (parameter reads, write acknowledgements, GUI
 * requests, log lines) and redraws the status, scope, safety and PLC indicators. The timer re-arms
 * only while optimization is active or closing work is pending. GUI_Update_OPT_MainView switches
 * the whole surface between its on and off layouts, and GUI_SetOptShowMode shows one view at a
 * time in the lower left pane.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

using ValreTro;
using LantaNor;

namespace DorveRel
{
    /// <summary>
    /// The control is built in two steps: the designer part creates the bare controls, then
    /// InitializeOptComponents adds the child views that need the core and the shared status
    /// objects, so the child views cannot exist before the constructor has run both.
    /// </summary>
    public class PSD_OPT_MainView : UserControl
    {
        /// <summary>
        /// Setup and jog view, docked into the lower right pane by GUI_ShowSetup(1); it receives
        /// the same ActionRequest and ActualStatus instances as this control, so flags it sets are
        /// seen by the next timer pass here.
        /// </summary>
        PSD_OPT_InbView theInbView;
        /// <summary>
        /// Status view docked into the upper right pane at start-up; the timer feeds it in
        /// GUI_ShowStateInfo and GUI_UpdateSMC, and the closing path asks it to save the session.
        /// </summary>
        PSD_OPT_StatusView theStatusView;
        /// <summary>
        /// Parameter grid view shown by OptListMode; GUI_UpdateRdOpt writes read values into its
        /// grid and GUI_UpdateWrOpt clears the highlight of acknowledged writes.
        /// </summary>
        PSD_OPT_OptView theOptimizationView;
        PSD_OPT_AutoTuningView theAutoTuningView;
        /// <summary>
        /// Null until SAF_CreateForm runs and again after SAF_DestroyForm, which is why
        /// GUI_UpdateSMC tests it before asking the form to refresh.
        /// </summary>
        PSD_OPT_SafForm theSafetyForm = null;
        /// <summary>
        /// Core handed in by the constructor; it supplies the command delegate, the developer-mode
        /// flag and the device data read by the on and off layouts.
        /// </summary>
        PSD_CFG_Core theCfgCore;
        public PSD_CFG_Core TheCore { get { return theCfgCore; } }

        public PSD_OPT_StatusView TheStatusView { get { return theStatusView; } }
        public PSD_OPT_InbView TheInbView { get { return theInbView; } }
        public PSD_OPT_SafForm TheSafetyForm { get { return theSafetyForm; } }

        /// <summary>
        /// Shared status object read on every timer pass and written by the child views and the
        /// command path; it is built around ActionRequest, so both must come from
        /// InitializeOptComponents together.
        /// </summary>
        public PSD_OPT_Status ActualStatus;
        /// <summary>
        /// Request flags exchanged with the rest of the program, such as Cmd, JogStop and the SHOW_
        /// dialog flags; the timer clears each SHOW_ flag before opening its dialog so one request
        /// opens one dialog.
        /// </summary>
        public PSD_onl_ActionRequest ActionRequest;
        public PSDScope_TheView TheScope;

        public LantaNor.PSD_Ssa_guiSET TheSsaGuiSet;
        public LantaNor.PSD_Ssa_guiFA TheSSA;

        /// <summary>
        /// One grid dialog reused for test move, jog move and homing parameters; GUI_GridShowMode
        /// sets its mode and texts before each showing, and GUI_GridExecuteActionBtn reads the mode
        /// back.
        /// </summary>
        PSDgui_GridDlg dlgParaGrid;
        /// <summary>
        /// Command and message list, created in code rather than by the designer; command-list mode
        /// reparents it into the lower left pane, and log lines reach it only through logList on a
        /// timer tick.
        /// </summary>
        ListBox lbxCmdList;

        /// <summary>
        /// Buffer of log lines waiting for the next timer tick, which moves them into lbxCmdList in
        /// arrival order; callers can add lines without touching the list box.
        /// </summary>
        List<string> logList;
        /// <summary>
        /// Command history for the arrow keys, kept free of duplicates in first-entered order by
        /// cmd_AddNewCmd.
        /// </summary>
        List<string> cmdList;
        /// <summary>
        /// Index into cmdList used by arrow-key browsing; it starts at 0 and is set back to 0 by
        /// the CLRCMD command.
        /// </summary>
        int cmdListPtr;


        /// <summary>
        /// Non-null only while the control is hosted in the separate window built by
        /// GUI_ShowAsExternal.
        /// </summary>
        Form TheExForm;
        /// <summary>
        /// Host the control had before it moved into the external window; ExFormClosed puts it back
        /// there.
        /// </summary>
        Control TheOldParent;
        /// <summary>
        /// When set, the next normal timer pass closes the external window and clears the flag.
        /// </summary>
        bool ShowEmbeddedRequest;

        /// <summary>
        /// Last error code written to lblLastError; GUI_ShowDeviceAxisState rewrites the label only
        /// when the drive reports a different value.
        /// </summary>
        uint obj_LastError;
        /// <summary>
        /// Copy of SMC_AllStates taken by the last GUI_UpdateSMC pass.
        /// </summary>
        uint obj_Last_SMC_AllStates;
        /// <summary>
        /// Set just before the control moves between the embedded and the external host; the next
        /// GUI_Update_OPT_MainView call in the active branch clears it and skips reloading the
        /// default status and the scope start-up settings.
        /// </summary>
        bool ExtFormSwitch;

        /// <summary>
        /// Signature used with BeginInvoke so GUI_AddLogListSVR can call itself again on the UI
        /// thread.
        /// </summary>
        private delegate void Invoker(string parameter);

        /// <summary>
        /// The order matters: InitializeComponent must create scLeft and the tool strips before the
        /// child views use them, and the core must be stored before InitializeOptComponents passes
        /// it to the setup view.
        /// </summary>
        public PSD_OPT_MainView(PSD_CFG_Core refcore)
        {
            InitializeComponent();
            theCfgCore = refcore;
            InitializeOptComponents();
            ObjReset();
        }

        /// <summary>
        /// Moves the control into a new host and fills it, then sets the refresh flag so the next
        /// timer tick redraws the main view for the new host, and makes the scope command strip
        /// visible.
        /// </summary>
        public void SetParentControl(Control parentctrl)
        {
            Parent = parentctrl;
            Dock = DockStyle.Fill;

            ActualStatus.FORCE_OPT__GUI_UpdateMainView = true;
            GUI_ActivateInternalScope(true);
        }

        /// <summary>
        /// Puts the error cache back to its start value so the first error check after
        /// construction, or after the view switches off, rewrites the label.
        /// </summary>
        private void ObjReset()
        {
            obj_LastError = 0x10000;

            obj_Last_SMC_AllStates = 0x1000000;
        }
        /// <summary>
        /// Builds the child views in dependency order and leaves the screen in its off layout;
        /// nothing here starts the refresh timer.
        /// </summary>
        void InitializeOptComponents()
        {
            
            lbxCmdList = new ListBox();

            // ActionRequest has to exist first because ActualStatus is built around it, and the
            // setup view takes both.
            ActionRequest = new PSD_onl_ActionRequest();
            ActualStatus = new PSD_OPT_Status(ActionRequest);
            theInbView = new PSD_OPT_InbView(this, theCfgCore, ActionRequest, ActualStatus);
            theStatusView = new PSD_OPT_StatusView(this);

            theOptimizationView = new PSD_OPT_OptView(this, ActualStatus);

            dlgParaGrid = new PSDgui_GridDlg(this);
            // The scope draws into the upper left pane, so it depends on InitializeComponent
            // having created scLeft.
            TheScope = new PSDScope_TheView(scLeft.Panel1, this);

            TheSSA = new LantaNor.PSD_Ssa_guiFA();
            // Any exception while building or wiring the frequency measure settings panel is
            // swallowed, and the rest of the setup continues.
            try
            {
                TheSsaGuiSet = new LantaNor.PSD_Ssa_guiSET();

                TheSsaGuiSet.btnStart.Image = Properties.Resources.off;
                TheSsaGuiSet.cbxSystemNo.SelectedIndexChanged += SSA_cbxSystemNo_SelectedIndexChanged;
                TheSsaGuiSet.cbxBandwidth.SelectedIndexChanged += SSA_cbxBandWidth_SelectedIndexChanged;
                TheSsaGuiSet.btnStart.MouseDown += SSA_btnStart_MouseDown;
                // The handler is already attached, so moving the selection from none to index 0
                // runs SSA_cbxSystemNo_SelectedIndexChanged once; it fills in the bandwidth and
                // coupling defaults and enables the user-defined inputs.
                TheSsaGuiSet.cbxSystemNo.SelectedIndex = 0;
            }
            catch
            {
                
            }
           
          
            // Created before GUI_SetOptShowMode and GUI_UU_ShowState run below, because
            // GUI_HideViews hides this view and GUI_UU_ShowState writes the unit into its grid.
            theAutoTuningView = new PSD_OPT_AutoTuningView(this);


            GUI_ShowSetup(1);
            theStatusView.GUI_DockToParent(scRigth.Panel1);
            // GUI_HideViews inside this call also hides TheSsaGuiSet and the auto tuning view, so
            // both must already be built when it runs.
            GUI_SetOptShowMode(eOptShowMode.CmdListMode);
            GUI_SetToolTips();
            // Starts in the off layout: the tool strips are disabled, the axis buttons are sized
            // from the configured axis count and the scope settings are saved.
            GUI_Update_OPT_MainView(false);
            // The lists are only created here; this is still early enough because the timer that
            // drains logList is not running yet and the off branch above does not start it.
            logList = new List<string>();
            cmdList = new List<string>();

            GUI_UU_ShowState();
        }

        void GUI_SetToolTips()
        {
            tsbtnInbOnOff.ToolTipText = string.Format("Enable/Disable Online Mode{0}Left: Activate last axis or select one{0}Mid: select new axis {0}Right: select axis 1", Environment.NewLine);
            btnUserMode.ToolTipText = string.Format("Click to switch between Standard / Advanced mode");
            btnUserUnit.ToolTipText = string.Format("Click to switch between User-Unit / Increment mode");
        }

        /// <summary>
        /// Forwards a command id and a text label to the core's delegate, and does nothing when no
        /// delegate is set. For example, AXIS_Switch(2) sends onl_OPT_OnOFF with the label "OPT
        /// A2".
        /// </summary>
        public void FRMexecuteCmd(eExecuteCmds cmdId, string args)
        {
            if (theCfgCore.ExecuteCmdArgs != null)
            {
                theCfgCore.ExecuteCmdArgs(cmdId, args);
            }
        }

        //-------------------------------------------------------------------------------------
        //#opt# axis selection: On/Off, Right-Activate1,mid-Toggle Axis select,left - activat 
        private void tsbtnInbOnOff_MouseDown(object sender, MouseEventArgs e)
        {
            // Left click toggles optimization and, with Ctrl, first clears WorkingAxis; middle
            // click sets SwitchWorkingAxis to 1 and leaves WorkingAxis as it is; right click
            // clears both before toggling.
            if (e.Button == MouseButtons.Left)
            {
                // ModifierKeys must equal Control exactly, so Ctrl+Shift or Ctrl+Alt do not count
                // as this case.
                if (ModifierKeys == Keys.Control)
                {
                    ActualStatus.WorkingAxis = 0;
                }
                FRMexecuteCmd(eExecuteCmds.onl_OPT_OnOFF, "OPT On/Off");
            }
            else if (e.Button == MouseButtons.Middle)
            {
                ActualStatus.SwitchWorkingAxis = 1;
                FRMexecuteCmd(eExecuteCmds.onl_OPT_OnOFF, "OPT On/Off");
            }
            else if (e.Button == MouseButtons.Right)
            {
                ActualStatus.WorkingAxis = 0;
                ActualStatus.SwitchWorkingAxis = 0;
                FRMexecuteCmd(eExecuteCmds.onl_OPT_OnOFF, "OPT On/Off");
            }
        }


        private void btnA1_MouseDown(object sender, MouseEventArgs e)
        {
            AXIS_Switch(1);
        }

        private void btnA2_MouseDown(object sender, MouseEventArgs e)
        {
            AXIS_Switch(2);
        }

        private void btnA3_MouseDown(object sender, MouseEventArgs e)
        {
            AXIS_Switch(3);
        }

        /// <summary>
        /// Stores the requested axis in SwitchWorkingAxis before sending the on/off command, so the
        /// receiver of the command can read the axis, then brings the command list back into view.
        /// </summary>
        void AXIS_Switch(int axisno)
        {
            ActualStatus.SwitchWorkingAxis = axisno;
            FRMexecuteCmd(eExecuteCmds.onl_OPT_OnOFF, string.Format("OPT A{0}",axisno));
            GUI_SetOptShowMode(eOptShowMode.CmdListMode);
        }
    
        
        //-------------------------------------------------------------------------------------
        //#opt WF# write FLASH Command
        private void tsbtnWF_Click(object sender, EventArgs e)
        {
            CMD_DoWriteFlash();
        }
        //-------------------------------------------------------------------------------------
        //#opt VP# VALID PARAMETER Command
        private void tsbtnVP_Click(object sender, EventArgs e)
        {
            CMD_DoVP();
        }
        //-------------------------------------------------------------------------------------
        //#opt QT# Quit Command
        private void tsbtnQuit_Click(object sender, EventArgs e)
        {
            CMD_DoQuit();
        }
        //#----------------------------------------------------------------------------------------------
        //#opt-cmd#
        private string cmd
        {
            // Raw text of the command box; callers uppercase it themselves before matching or
            // sending.
            get
            {
                return edtCommand.Text;
            }
        }

        private void cmd_Clear()
        {
            edtCommand.Text = "";
        }

        /// <summary>
        /// Compares the new command with every stored entry, exactly and case-sensitively, and
        /// returns on the first match. The history therefore keeps its first-entered order, while
        /// "qt" and "QT" are stored as two separate entries.
        /// </summary>
        private void cmd_AddNewCmd(string newcmd)
        {
            //skip multiple entrys
            foreach (string oldcmd in cmdList)
            {
                if (newcmd == oldcmd)
                    return;
                
            }
            cmdList.Add(newcmd);
        }

        /// <summary>
        /// Up and Down browse the history in a ring, and Enter runs the typed text.
        /// </summary>
        private void edtCommand_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
            {
                // With an empty history both arrow keys leave the box and the index unchanged.
                if (cmdList.Count < 1)
                    return;

                //Browse Cmd history upwards
                if (cmdListPtr == 0)
                {
                    cmdListPtr = cmdList.Count - 1;
                }
                else
                {
                    if (cmdListPtr > 0)
                    { cmdListPtr--; }
                }

                edtCommand.Text = cmdList[cmdListPtr];
            }
            else if (e.KeyCode == Keys.Down)
            {
                if (cmdList.Count < 1)
                    return;

                //Browse cmd history downwards
                if (cmdListPtr < (cmdList.Count - 1))
                {
                    cmdListPtr++;
                }
                else
                {
                    cmdListPtr = 0;
                }
                edtCommand.Text = cmdList[cmdListPtr];
            }
            else if (e.KeyCode == Keys.Enter)
            {
                //and optimization command?
                if (GUI_DoInternalCommand(cmd.ToUpper()))
                {

                }
                else
                {
                    CMD_DoCMD(cmd);
                }

                // The raw text is stored and the box cleared after the command has run, whichever
                // path handled it.
                cmd_AddNewCmd(cmd);
                cmd_Clear();
            }
        }

        /// <summary>
        /// Raises the Cmd flag and stores the uppercased text in ActionRequest before the command
        /// fires, so the receiver finds both already set. This is also the entry point used by
        /// other classes to send a terminal command.
        /// </summary>
        public void CMD_DoCMD(string cmd)
        {
            ActionRequest.Cmd = true;
            ActionRequest.theCommand = cmd.ToUpper();
            FRMexecuteCmd(eExecuteCmds.onl_ActionRequest_Cmd, ActionRequest.theCommand);
        }



        public void CMD_DoWriteFlash()
        {
            FRMexecuteCmd(eExecuteCmds.onl_WF_WrFlash, "WF Write Flash");
        }
        public void CMD_DoQuit()
        {
            FRMexecuteCmd(eExecuteCmds.onl_QT_QuitError, "QT Quit Error");
        }
        /// <summary>
        /// Global quit, reached from the GQT command-box command; the single-axis quit uses
        /// CMD_DoQuit.
        /// </summary>
        public void CMD_DoGlobalQuit()
        {
            FRMexecuteCmd(eExecuteCmds.onl_QT_GlobalQuitError, "GQT Global Quit Error");
        }
        public void CMD_DoVP()
        {
            FRMexecuteCmd(eExecuteCmds.onl_VP_ValidParameter, "VP Valid Parameter");
        }

        /// <summary>
        /// Axis numbers other than 1, 2 or 3 only produce the debug line and send nothing.
        /// </summary>
        public void CMD_DoVPAxis(int axis)
        {
            System.Diagnostics.Debug.WriteLine("onl cmd vp axis " + axis.ToString());
            if (axis == 1)
                FRMexecuteCmd(eExecuteCmds.onl_VP_ValidParameterA1, "VP Axis1");
            if (axis == 2)
                FRMexecuteCmd(eExecuteCmds.onl_VP_ValidParameterA2, "VP Axis2");
            if (axis == 3)
                FRMexecuteCmd(eExecuteCmds.onl_VP_ValidParameterA3, "VP Axis3");
        }
        //.............................................................................
        private void CMD_Do_WatchDog_Set(string cmd)
        {
            string[] elements = cmd.Split(' ');
            if (elements.Count() > 1)
            {
                int val = 0;
                try
                {
                    // int.Parse throws on text that is not a number; the empty catch turns that
                    // into a silent no-op.
                    val = int.Parse(elements[1]);
                    // Only values above 1000 are stored, so the INI entry never holds 1000 or less
                    // from this path.
                    if (val > 1000)
                    {
                        PSD_core.PSD_ServoManager.INI_WrInt("OPT", "WatchDogTimer", val);
                        CMD_DO_WatchDog_Enable();
                    }
                }
                catch
                {
                }
            }
        }

        public void CMD_DO_WatchDog_Disable()
        {
            // Only sets the flag; the watchdog label follows it on the next GUI_ShowStateInfo
            // pass.
            ActualStatus.AxisState.WD_Disabled = true;
        }
        public void CMD_DO_WatchDog_Enable()
        {
            ActualStatus.AxisState.WD_Disabled = false;
            // Reads the stored timer value back, falling back to 2000 when the INI key is absent,
            // so enabling always restores the last WDSET value.
            ActualStatus.AxisState.WD_Timer500us = PSD_core.PSD_ServoManager.INI_RdInt("OPT", "WatchDogTimer", 2000);
        }



        #region GUITimer

        /// <summary>
        /// Arms the refresh timer only while optimization is active or closing actions are pending;
        /// otherwise the timer stays stopped until something calls this again.
        /// </summary>
        public void GUI_TIMER_START()
        {
            guiTimer.Enabled = ActualStatus.OPT_IS_ACTIVE || ActualStatus.FORCE_OPT__ClosingActions;
        }

        private void guiTimer_Tick(object sender, EventArgs e)
        {
            GUI_TIMER_DO();
        }

        /// <summary>
        /// One refresh pass. Its three branches are: a shutdown request, a forced redraw with or
        /// without closing actions, and the normal update of every indicator, which is also the
        /// only branch that re-arms the timer at its end.
        /// </summary>
        void GUI_TIMER_DO()
        {
            // The timer is stopped for the whole pass, so a modal dialog opened below (grid
            // dialog, confirmation box) cannot let another tick start a second pass while it pumps
            // messages.
            guiTimer.Enabled = false;

            // On a shutdown request only the main view is switched; when OPT_IS_ACTIVE is false
            // the off layout runs and nothing re-arms the timer, which ends the refresh loop.
            if (ActualStatus.OPT_ShutDownRequest)
            {
                GUI_Update_OPT_MainView(ActualStatus.OPT_IS_ACTIVE, true);
            }
            else
            {
                //Refresh main view area after change has been operated in external windows
                if (ActualStatus.FORCE_OPT__GUI_UpdateMainView)
                {
                    // The flag is cleared before the redraw so a request raised during the redraw
                    // is kept for the next pass rather than lost.
                    ActualStatus.FORCE_OPT__GUI_UpdateMainView = false;
                    GUI_Update_OPT_MainView(ActualStatus.OPT_IS_ACTIVE);
                }

                //Closing actions
                if (ActualStatus.FORCE_OPT__ClosingActions)
                {
                    // Closing actions save the last session through the status view and redraw the
                    // main view; this pass skips the normal updates, and the timer runs on only if
                    // the redraw's active branch re-arms it.
                    ActualStatus.FORCE_OPT__ClosingActions = false;
                    theStatusView.STATUS_SaveLastSessionSettings();
                    GUI_Update_OPT_MainView(ActualStatus.OPT_IS_ACTIVE);
                }
                else
                {

                    GUI_Update_IPC();
                    // GUI_ShowStateInfo clears the StateChanged flags before the status view
                    // draws, so a change arriving during the draw is flagged again for the next
                    // pass.
                    GUI_ShowStateInfo();
                    GUI_UpdateScope();
                    GUI_UpdateSSA();
                    theAutoTuningView.GUI_DoStateMachine();
                    GUI_UpdateSMC();
                    GUI_UpdateSetupMode();


                    //#optpar write response#
                    GUI_UpdateRdOpt();
                    GUI_UpdateWrOpt();

                    GUI_ShowDeviceAxisState();
                    GUI_Update_GUI_Requests();
                    GUI_Update_PLC_Status();

                    // Each dialog flag is cleared before its modal dialog opens, so one request
                    // opens the dialog once even though the dialog blocks this pass.
                    if (ActionRequest.SHOW_TestMoveParameterDlg)
                    {
                        ActionRequest.SHOW_TestMoveParameterDlg = false;
                        GUI_GridShowMode(eGuiGridMode.TestMoveParameters);
                    }

                    if (ActionRequest.SHOW_JogMoveParameterDlg)
                    {
                        ActionRequest.SHOW_JogMoveParameterDlg = false;
                        GUI_GridShowMode(eGuiGridMode.JogMoveParameters);
                    }

                    if (ActionRequest.SHOW_PPlayerParameterDlg)
                    {
                        ActionRequest.SHOW_PPlayerParameterDlg = false;
                        GUI_GridShowMode(eGuiGridMode.ProfilePlayerMode);
                    }

                    if (ActionRequest.SHOW_HomeParameterDlg)
                    {
                        ActionRequest.SHOW_HomeParameterDlg = false;
                        GUI_GridShowMode(eGuiGridMode.HomeMode);
                    }

                    if (ActionRequest.SHOW_ScopeStartErrorInfo)
                    {
                        ActionRequest.SHOW_ScopeStartErrorInfo = false;
                        GUI_ShowScopeStartError();
                    }

                    // Lines move into the list box in arrival order, and selecting the last item
                    // scrolls it into view; the selection only changes when at least one line was
                    // moved.
                    if (logList.Count > 0)
                    {
                        while (logList.Count > 0)
                        {
                            lbxCmdList.Items.Add(logList[0]);
                            logList.RemoveAt(0);
                        }

                        lbxCmdList.SelectedIndex = lbxCmdList.Items.Count - 1;
                    }

                    // In setup mode a jog runs only while the left mouse button is held; once the
                    // current button state shows it released, a jog stop is requested on this
                    // pass.
                    if (ActualStatus.AxisState.AxisInJogMode && ActualStatus.SETUP_Mode_Is_Enabled)
                    {
                        if ((MouseButtons & MouseButtons.Left) != MouseButtons.Left)
                        {
                            ActionRequest.JogStop = true;
                        }
                    }

                    if (ShowEmbeddedRequest)
                    {
                        GUI_CloseExForm();
                        ShowEmbeddedRequest = false;
                    }

                    // Counts down once per pass and acts at 1. Starting from 3, pass one gives 2,
                    // pass two gives 1 and runs the user-unit update and the IO tooltips, and pass
                    // three gives 0. A start value of 1 goes to 0 without acting.
                    if (ActualStatus.INIT_UU_AfterStart > 0)
                    {
                        ActualStatus.INIT_UU_AfterStart--;
                        if (ActualStatus.INIT_UU_AfterStart == 1)
                        {
                            GUI_UU_Update(true);
                            TheStatusView.GUI_SetIO_ToolTyps(ActualStatus.DeviceState.Ax(ActualStatus.WorkingAxis));
                        }
                    }

                    // Re-arms the timer for the next pass; if optimization was switched off during
                    // this pass, GUI_TIMER_START leaves it stopped.
                    GUI_TIMER_START();
                }
            }
        }

        /// <summary>
        /// Flips the label between "*" and "#"; any other text, including the empty text left by
        /// GUI_CleanUp, becomes "*".
        /// </summary>
        void GUI_LiveSignal()
        {
            if (lblLiveSignal.Text == "*")
            {
                lblLiveSignal.Text = "#";
            }
            else
            {
                lblLiveSignal.Text = "*";
            }
        }


        /// <summary>
        /// Hides the PLC indicators and blanks the live signal as part of the off layout;
        /// GUI_Update_PLC_Status shows the PLC label again when the device reports PLC support.
        /// </summary>
        void GUI_CleanUp()
        {
            lblPLCstatus.Visible = false;
            lblCodesys.Visible = false;
            lblLiveSignal.Text = "";
        }

        #endregion GUITimer

        void GUI_UpdateScope()
        {
            TheScope.RePaint();
        }

        void GUI_Update_IPC()
        {
            if (!ActualStatus.PSD_HasSafety)
            {
            }
        }

        #region Status

        /// <summary>
        /// Clears the StateChanged flags, lets the status view redraw from ActualStatus, and then
        /// sets the watchdog label.
        /// </summary>
        void GUI_ShowStateInfo()
        {
            ActualStatus.AxisState.StateChanged = false;
            ActualStatus.DeviceState.StateChanged = false;
            theStatusView.GUI_DoGeneral(ActualStatus);
            theStatusView.GUI_DoStatusView();
            theStatusView.GUI_Do_Update_IoBoards(ActualStatus);


            // Disabled in setup mode shows "OFF !!" on orange-red; disabled outside setup mode
            // shows "OFF" on the normal background. The tooltip warns in both cases.
            if (ActualStatus.AxisState.WD_Disabled)
            {
                lblWDStatus.ToolTipText = string.Format("ATTENTION WatchDog OFF{0}No supervison", Environment.NewLine);
                if (ActualStatus.SETUP_Mode_Is_Enabled)
                {
                    lblWDStatus.Text = "OFF !!";
                    lblWDStatus.BackColor = Color.OrangeRed;
                }
                else
                {
                    lblWDStatus.Text = "OFF";
                    lblWDStatus.BackColor = SystemColors.Control;
                }
            }
            else
            {
                lblWDStatus.Text = "ON";
                // The timer value is halved for display, so a value of 2000 to write shows as
                // "WatchDog ON 1000 ms".
                lblWDStatus.ToolTipText = string.Format("WatchDog ON {0} ms", ActualStatus.AxisState.WD_Timer_ValueToWrite(ActualStatus.SETUP_Mode_Is_Enabled) / 2);
                if (ActualStatus.SETUP_Mode_Is_Enabled)
                {
                    lblWDStatus.BackColor = Color.LightGreen;
                }
                else
                {
                    lblWDStatus.BackColor = SystemColors.Control;
                }

            }

        }


        /// <summary>
        /// Appends to the pending buffer without marshalling, so it is meant for the UI thread; the
        /// line appears on the next timer tick.
        /// </summary>
        public void GUI_AddLogList(string line)
        {
            {
                logList.Add(line);
            }
        }

        /// <summary>
        /// Same as GUI_AddLogList, and also passes the line to PSD_core.LOG_Add when addlogcvs is
        /// true.
        /// </summary>
        public void GUI_AddLogList(string line, bool addlogcvs)
        {
            {
                logList.Add(line);
            }
            if (addlogcvs)
            {
                PSD_core.LOG_Add(line, false);
            }
        }

        /// <summary>
        /// Variant for callers on other threads: it re-posts itself to the UI thread so that
        /// logList is only touched there.
        /// </summary>
        public void GUI_AddLogListSVR(string line)
        {
            try
            {
                if (InvokeRequired)
                {
                    // BeginInvoke queues the call and returns at once, so the caller never waits
                    // on the UI thread, and lines from one thread keep their order.
                    BeginInvoke(new Invoker(this.GUI_AddLogListSVR), new object[] { line });
                }
                else
                {
                    {
                        logList.Add(line);
                    }
                }
            }
            catch (Exception e)
            {
                // Failures, for example BeginInvoke before the window handle exists, are written
                // to debug output and that line is dropped.
                System.Diagnostics.Debug.WriteLine("EX: GUI_LOG_AddLineSVR " + e.Message);
            }
        }
     


        private void btnShowCmdList_Click(object sender, EventArgs e)
        {
            GUI_SetOptShowMode(eOptShowMode.CmdListMode);
        }


        #region Scope

        //---------------------------------------
        private void CH1SetParameter_Click(object sender, EventArgs e)
        {
            // The four channel handlers differ only in the command id; the scope channel
            // parameters themselves are set by whoever handles the command.
            FRMexecuteCmd(eExecuteCmds.onl_ScopeSetCH1, "Set CH1 parameter");
        }

        private void CH2SetParameter_Click(object sender, EventArgs e)
        {
            FRMexecuteCmd(eExecuteCmds.onl_ScopeSetCH2, "Set CH2 parameter");
        }

        private void CH3SetParameter_Click(object sender, EventArgs e)
        {
            FRMexecuteCmd(eExecuteCmds.onl_ScopeSetCH3, "Set CH3 parameter");
        }

        private void CH4SetParameter_Click(object sender, EventArgs e)
        {
            FRMexecuteCmd(eExecuteCmds.onl_ScopeSetCH4, "Set CH4 parameter");
        }


        #endregion Scope

        #endregion STATUS

        private void btnSetup1_Click(object sender, EventArgs e)
        {
            // Button 1 docks and shows the setup view; button 2 calls the same method with mode 2.
            GUI_ShowSetup(1);
        }

        private void btnSetup2_Click(object sender, EventArgs e)
        {
            GUI_ShowSetup(2);
        }

        private void btnShowOptParView_Click(object sender, EventArgs e)
        {
            GUI_SetOptShowMode(eOptShowMode.OptListMode);
        }
        private void btnUploadError_Click(object sender, EventArgs e)
        {
            FRMexecuteCmd(eExecuteCmds.onl_UL_ErrorHistory, "Error history");
        }

        private void tsBtnVC_Click(object sender, EventArgs e)
        {
            FRMexecuteCmd(eExecuteCmds.onl_VC_ValidConfiguration, "Valid Configuration");
        }

        /// <summary>
        /// Only the left button opens the frequency measure settings page; a right click does
        /// nothing.
        /// </summary>
        private void btnShowSsaSettings_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                GUI_SetOptShowMode(eOptShowMode.FGSettingsView);
            else if (e.Button == MouseButtons.Right)
            {
            }
        }
        #region GridView

        #region SelectWorkingAxis
        public void GUI_SelectWorkingAxis()
        {
            // Opens the axis chooser at the mouse position and waits until it closes; the dialog
            // works on ActualStatus directly.
            PSDgui_Select_AxisView dlg = new PSDgui_Select_AxisView(ActualStatus);
            dlg.Location = Cursor.Position;
            dlg.ShowDialog();
        }
        #endregion

        public void GUI_ActivateInternalScope(bool b)
        {
            // Shows or hides the scope's own command strip; SetParentControl passes true each time
            // the control changes host.
            TheScope.tsScopeCmd.Visible = b;
        }

        /// <summary>
        /// Configures the shared grid dialog for one mode and shows it modally; the call returns
        /// only after the dialog is closed.
        /// </summary>
        public void GUI_GridShowMode(eGuiGridMode newMode)
        {
            // Without the dialog there is nothing to show, so the request is dropped.
            if (dlgParaGrid == null)
                return;



            if (dlgParaGrid.Visible)
            {
                dlgParaGrid.BringToFront();
            }
            // The status is reset and the mode set before the texts and the grid object, so the
            // dialog never shows fields of the previous mode under the new mode.
            dlgParaGrid.GUI_ResetStatus();
            dlgParaGrid.SetMode(newMode);


            // Each mode points the grid at its own settings object in AxisState and names the
            // action button; ScopeStartErrorInfo and any other mode keep the texts from the
            // previous showing.
            if (newMode == eGuiGridMode.TestMoveParameters)
            {
                dlgParaGrid.Text = "Test Move Parameter";
                dlgParaGrid.TheGrid.SelectedObject = ActualStatus.AxisState.TestMoveSettings;
                dlgParaGrid.btnGo.Text = "Click to write settings to drive";
            }

            if (newMode == eGuiGridMode.JogMoveParameters)
            {
                dlgParaGrid.Text = "Jog Move Parameter";
                dlgParaGrid.TheGrid.SelectedObject = ActualStatus.AxisState.JogMoveSettings;
                dlgParaGrid.btnGo.Text = "Write jog settings to drive";
            }

            if (newMode == eGuiGridMode.HomeMode)
            {
                dlgParaGrid.Text = "Homing Parameter";
                dlgParaGrid.TheGrid.SelectedObject = ActualStatus.AxisState.HomeSettings;
                dlgParaGrid.btnGo.Text = "Write homing settings to drive";
            }

            if (newMode == eGuiGridMode.ScopeStartErrorInfo)
            {
            }



            dlgParaGrid.ShowDialog();
        }

        /// <summary>
        /// Reads the dialog's current mode and sends the matching write command. Every mode hides
        /// the dialog, and the modes without a command send nothing.
        /// </summary>
        public void GUI_GridExecuteActionBtn()
        {
            eGuiGridMode actMode = dlgParaGrid.RunMode;
            if (actMode == eGuiGridMode.TestMoveParameters)
            {
                FRMexecuteCmd(eExecuteCmds.onl_WR_TestMoveParameter, "WR test move parameter");
                dlgParaGrid.Hide();
            }
            else if (actMode == eGuiGridMode.JogMoveParameters)
            {
                FRMexecuteCmd(eExecuteCmds.onl_WR_JogMoveParameter, "WR jog move Parameter");
                dlgParaGrid.Hide();
            }
            else if (actMode == eGuiGridMode.HomeMode)
            {
                FRMexecuteCmd(eExecuteCmds.onl_HOME_SetValues, "WR Home Parameter");
                dlgParaGrid.Hide();
            }
            else
                dlgParaGrid.Hide();
        }

        #endregion GridView

        #region SetupMode

        /// <summary>
        /// Mirrors setup mode and motor power into the setup view's buttons and panels, and brings
        /// the setup view back when setup mode is on and no profile is playing.
        /// </summary>
        public void GUI_UpdateSetupMode()
        {
            // Paints any pending invalidation of the scope pane before the setup view's panels are
            // enabled or disabled.
            scLeft.Panel1.Update();
            //Group enable / disable setup pages
            if (ActualStatus.SETUP_Mode_Is_Enabled)
            {
                theInbView.btnSetupOnOff.Image = global::DorveRel.Properties.Resources.on;
                theInbView.btnSetupOnOff.Text = "Click to Deactivate Setup mode";
                theInbView.pnlMotorPower.Enabled = true;
                theInbView.GUI_EnableSetupOn(true, ActualStatus.AxisState.AxisPowered);

                // The enum comparison uses the underlying values: while ProfilePlayerMode is above
                // JogMove the setup view is not forced back, so a running profile keeps its
                // layout.
                if (ActionRequest.ProfilePlayerMode > eProfilePlayerMode.JogMove)
                {
                    //do nothing until profile play finished
                    //or escape was pressed
                }
                else
                {
                    if (!theInbView.Visible)
                    {
                        GUI_ShowSetup(1);
                    }
                }
            }
            else
            {
                theInbView.btnSetupOnOff.Image = global::DorveRel.Properties.Resources.off;
                theInbView.btnSetupOnOff.Text = "Click to Activate Setup mode";
                theInbView.pnlMotorPower.Enabled = false;
                theInbView.GUI_EnableSetupOn(false, false);
            }

            //Motor power on / off
            if (ActualStatus.AxisState.AxisPowered && ActualStatus.SETUP_Mode_Is_Enabled)
            {
                theInbView.btnMotorPowereOnOff.Image = global::DorveRel.Properties.Resources.on;
                theInbView.btnMotorPowereOnOff.Text = "Click to Power Off motor";
                theInbView.pnlTestMovement.Enabled = true;
                theInbView.pnlProfilePlayer.Enabled = theCfgCore.USER_DevModeActive;
            }
            else
            {
                theInbView.btnMotorPowereOnOff.Image = global::DorveRel.Properties.Resources.off;
                theInbView.btnMotorPowereOnOff.Text = "Click to Power On motor";
                theInbView.pnlTestMovement.Enabled = false;
                // Clearing the image drops any running-test indicator when power or setup mode
                // goes away.
                theInbView.btnStartTestMove.Image = null;
            }

            theInbView.GUI_ShowTestMoveState();
            theInbView.GUI_ShowBrakeState();
        }
        #endregion

        /// <summary>
        /// Drains the pending parameter reads one entry at a time. Each entry is removed before its
        /// value is written into the grid, so an entry is not applied a second time on the next
        /// pass.
        /// </summary>
        public void GUI_UpdateRdOpt()
        {
            if (ActualStatus.ONL_RD_OptPar_Value == null)
                return;
            while (ActualStatus.ONL_RD_OptPar_Value.Count > 0)
            {
                KeyValuePair<int, string> dx = ActualStatus.ONL_RD_OptPar_Value.ElementAt(0);
                if (ActualStatus.ONL_RD_OptPar_Value.Remove(dx.Key))
                {
                }
                theOptimizationView.Grid.SetPropertyValue(dx.Key, dx.Value);
            }
        }

        /// <summary>
        /// Drains the write acknowledgements the same way; for each key the grid's highlight is
        /// cleared, which shows the write was confirmed.
        /// </summary>
        public void GUI_UpdateWrOpt()
        {
            if (ActualStatus.OnlWrOptResponse == null)
                return;
            while (ActualStatus.OnlWrOptResponse.Count > 0)
            {
                KeyValuePair<int, string> dx = ActualStatus.OnlWrOptResponse.ElementAt(0);
                if (ActualStatus.OnlWrOptResponse.Remove(dx.Key))
                {
                }
                theOptimizationView.Grid.ResetPropertyBackColor(dx.Key);
            }
        }


        #region PLC

        public void GUI_Update_PLC_Status()
        {
            // The PLC label is visible only for devices with PLC programmability; for other
            // devices the method stops after hiding it.
            lblPLCstatus.Visible = ActualStatus.DeviceState.PSD_with_PLC_programmability;
            if (!ActualStatus.DeviceState.PSD_with_PLC_programmability)
                return;

            lblPLCstatus.Text = ActualStatus.DeviceState.PLC.PLC_State_Str(false);
            lblPLCstatus.BackColor = ActualStatus.DeviceState.PLC.PLC_State_Color;
            lblPLCstatus.ToolTipText = ActualStatus.DeviceState.PLC.PLC_State_ToolTipStr();
            lblCodesys.Visible = ActualStatus.DeviceState.PLC.CoDeSys_is_ONLINE;

            //Command answer?
            if (ActualStatus.DeviceState.PLC.cmd_trigger)
            {
                ActualStatus.DeviceState.PLC.cmd_trigger = false;

                string cmd = "START";
                // cmd_id 2 gives STOP and 3 gives RELOAD; every other id keeps the default START.
                if (ActualStatus.DeviceState.PLC.cmd_id == 2) cmd = "STOP";
                if (ActualStatus.DeviceState.PLC.cmd_id == 3) cmd = "RELOAD";
                string stat = "ERR";
                if (ActualStatus.DeviceState.PLC.cmd_executeOK) stat = "OK";
                lbxCmdList.Items.Add(string.Format("PLC: {0} {1} - {2}", cmd, stat, ActualStatus.DeviceState.PLC.cmd_answer.ToString()));
            }

            //Setup mode = 0 => PLC DISABLED !!
            if (ActualStatus.DeviceState.PLC.plc_restartrequest)
            {
                string caption = string.Format("PLC: Setup mode closed");
                string question = string.Format("Do you want to start PLC application again ?");
                if (PSD_core.GUI_ShowConfirmation(caption, question) == DialogResult.Yes)
                {
                    if (ActualStatus.DeviceState.PLC.plc_restartrequestSTATE == 1)
                    {
                        ActualStatus.DeviceState.PLC.plc_restartrequestSTATE = 2; //wait for return then start
                    }
                    else
                    {
                        FRMexecuteCmd(eExecuteCmds.onl_PLC_StartProgramm, "Start PLC program");
                    }
                }
                else
                {
                    ActualStatus.DeviceState.PLC.plc_restartrequestSTATE = 0;
                }
                ActualStatus.DeviceState.PLC.plc_restartrequest = false;
            }

            //Sleep mode?
            if (!string.IsNullOrEmpty(ActualStatus.DeviceState.PLC.SleepStatus))
            {
                lbxCmdList.Items.Add(ActualStatus.DeviceState.PLC.SleepStatus);
                ActualStatus.DeviceState.PLC.SleepStatus = "";
            }
        }
        #endregion

        #region GUI Request
        //....................................................................
        //#optgr
        public void GUI_Update_GUI_Requests()
        {
            // Processes the pending GUI requests one entry at a time; each request runs before its
            // entry is removed from the dictionary.
            if (ActualStatus.OnlGUIRequest == null)
                return;
            while (ActualStatus.OnlGUIRequest.Count > 0)
            {
                KeyValuePair<eGuiCmd, string> dx = ActualStatus.OnlGUIRequest.ElementAt(0);
                GUI_DoGuiRequest(dx);
                if (ActualStatus.OnlGUIRequest.Remove(dx.Key))
                {
                }
            }
        }

        /// <summary>
        /// Maps each request kind to one screen change: the VP button image, the jog button
        /// highlights, the jog reset, or a forced on/off command. Any other kind is ignored.
        /// </summary>
        void GUI_DoGuiRequest(KeyValuePair<eGuiCmd, string> dx)
        {
            if (dx.Key == eGuiCmd.ResetVCBTN)
            {
                tsbtnVP.Image = global::DorveRel.Properties.Resources.VP1;
            }
            else if (dx.Key == eGuiCmd.SetVCBTN)
            {
                tsbtnVP.Image = global::DorveRel.Properties.Resources.VP2;
            }
            else if (dx.Key == eGuiCmd.JogPlusEnabled)
            {
                theInbView.btnJogPlus.BackColor = Color.Yellow;
                theInbView.JOG_IsActive = true;
            }
            else if (dx.Key == eGuiCmd.JogMinusEnabled)
            {
                theInbView.btnJogMinus.BackColor = Color.Yellow;
                theInbView.JOG_IsActive = true;
            }
            else if (dx.Key == eGuiCmd.JogStopExecuted)
            {
                theInbView.JOG_ResetMode();
            }
            else if (dx.Key == eGuiCmd.CloseOptimization)
            {
                FRMexecuteCmd(eExecuteCmds.onl_OPT_OnOFF, "Force Off");
            }
        }
        #endregion

        /// <summary>
        /// Resets the colours and shows one button per axis. A count of 2 shows A1 and A2; 1 or 0
        /// shows only A1, which is never hidden.
        /// </summary>
        public void GUI_ResetAxisBtns(uint numberOfAxis)
        {
            btnA1.BackColor = tsTop.BackColor;
            btnA2.BackColor = tsTop.BackColor;
            btnA3.BackColor = tsTop.BackColor;
            btnA1.Visible = true;
            btnA2.Visible = (numberOfAxis > 1);
            btnA3.Visible = (numberOfAxis > 2);
        }

        /// <summary>
        /// Switches the whole surface between the on and off layouts. stopOptMode is used only by
        /// the off branch, which passes it to the status view when closing.
        /// </summary>
        public void GUI_Update_OPT_MainView(bool isactive, bool stopOptMode = false)
        {
            if (isactive)
            {
                tsbtnInbOnOff.Image = global::DorveRel.Properties.Resources.on;
                tsbtnInbOnOff.Text = "";

                tsBottom.Enabled = true;

                tsRO.Enabled = true;
                tsRU.Enabled = true;
                tsLUtop.Enabled = true;

                TheScope.TheChannelView.Enabled = true;
                TheScope.tsScopeCmd.Enabled = true;
                TheScope.btnScope_StartStop.Enabled = true;
                theInbView.pnlSetupMode.Enabled = true;
                tsBtnVC.Visible = theCfgCore.USER_DevModeActive;
                btnSsaSettings.Visible = theCfgCore.USER_DevModeActive;


                // The on layout sizes the axis buttons from the online axis count, while the off
                // layout uses the configured device count.
                GUI_ResetAxisBtns(TheCore.thePSDdevice.Online.NumberOfAxis);
                // Only the working axis button turns green. An unconfigured axis also gets a
                // yellow name label, which only the off branch resets.
                if (ActualStatus.WorkingAxis == 1)
                {
                    btnA1.BackColor = Color.LightGreen;
                    if (TheCore.thePSDdevice.Online.A1.IsConfigured)
                        lblAxisName.Text = string.Format("Axis {0}: {1}",ActualStatus.WorkingAxis, TheCore.thePSDdevice.Online.A1.Name);
                    else
                    {
                        lblAxisName.Text = "Axis 1 not configured !";
                        lblAxisName.BackColor = Color.Yellow;
                    }
                }

                if (ActualStatus.WorkingAxis == 2)
                {
                    btnA2.BackColor = Color.LightGreen;
                    if (TheCore.thePSDdevice.Online.A2.IsConfigured)
                        lblAxisName.Text = string.Format("Axis {0}: {1}", ActualStatus.WorkingAxis, TheCore.thePSDdevice.Online.A2.Name);
                    else
                    {
                        lblAxisName.Text = "Axis 2 not configured !";
                        lblAxisName.BackColor = Color.Yellow;
                    }
                }

                if (ActualStatus.WorkingAxis == 3)
                {
                    if (TheCore.thePSDdevice.Online.A3.IsConfigured)
                        lblAxisName.Text = string.Format("Axis {0}: {1}", ActualStatus.WorkingAxis, TheCore.thePSDdevice.Online.A3.Name);
                    else
                    {
                        lblAxisName.Text = "Axis 3 not configured !";
                        lblAxisName.BackColor = Color.Yellow;
                    }

                    btnA3.BackColor = Color.LightGreen;
                }


                // The safety diagnosis and IO board buttons appear only for the parts the device
                // reports.
                theStatusView.btnSafDiag.Visible = ActualStatus.PSD_HasSafety;
                theStatusView.tsIOBoard1.Visible = ActualStatus.DeviceState.PSD_HasIOBoard1;
                theStatusView.tsIOBoard2.Visible = ActualStatus.DeviceState.PSD_HasIOBoard2;
                
                // A host switch only reparents the control, so the default status and the start-up
                // scope settings are loaded only on a real start.
                if (ExtFormSwitch)
                {
                    ExtFormSwitch = false;
                }
                else
                {
                    theStatusView.GUI_LoadDefaultStatus();

                    //resume last session chart settings
                    TheScope.Settings.LOAD_ScopeSettings_AtStartup();
                }

                // Starts the refresh loop; GUI_TIMER_START checks OPT_IS_ACTIVE again, so the
                // timer stays stopped if that flag is false.
                GUI_TIMER_START();

                Debug.WriteLine(" ## GUI_Update_OPT_MainView  ON ##");
            }
            else
            {
                // Off layout: the command list is shown, the tool strips are disabled, every
                // indicator is blanked, the safety form is closed, the status is saved and the
                // scope is stopped.
                Color backColor = tsTop.BackColor;
                GUI_SetOptShowMode(eOptShowMode.CmdListMode);
                GUI_ResetAxisBtns((uint)TheCore.thePSD.Device.AxisCount);

                tsbtnInbOnOff.Image = global::DorveRel.Properties.Resources.off;
                tsbtnInbOnOff.Text = "";

                tsBottom.Enabled = false;

                tsRO.Enabled = false;
                tsRU.Enabled = false;
                tsLUtop.Enabled = false;

                TheScope.btnScope_StartStop.Enabled = false;

                lblDeviceState.BackColor = backColor;
                lblPower.BackColor = backColor;
                lblMotion.BackColor = backColor;
                lblLastError.BackColor = backColor;
                lblLastError.Text = "";

                lblDeviceState.Text = "<- Click (On/Off) to start";
                lblDeviceState.ToolTipText = "";
                lblWDStatus.Text = "";
                lblWDStatus.ToolTipText = "WD Off";
                lblWDStatus.BackColor = backColor;

                //UserUnit off
                ActualStatus.Show_UserUnit = false;
                GUI_UU_ShowState();
                lblAxisName.BackColor = tsTop.BackColor;
                lblAxisName.Text = "";
                lblSAFerror.Text = "";


                btnSsaSettings.Visible = false;
                theStatusView.btnSafDiag.Visible = false;
                theStatusView.tsIOBoard1.Visible = false;
                theStatusView.tsIOBoard2.Visible = false;
                SAF_DestroyForm();

                theInbView.DisableAll();

                //Closing Status, save last session
                theStatusView.GUI_CloseStatus(stopOptMode);

                // Clearing the test move mode keeps a pending test move from carrying into the
                // next session.
                ActualStatus.AxisState.TestMoveSettings.Mode = eTestMoveMode.NoTestMove;




                // Resetting the error cache makes the first error check of the next session
                // rewrite the label.
                ObjReset();

                //save last session chart settings
                TheScope.Settings.DO_StopScope();
                // The scope is stopped before its settings are saved, so the saved settings are
                // the ones in effect at the stop.
                TheScope.Settings.SAVE_ScopeSettings(null);
                GUI_CleanUp();
                Debug.WriteLine(" ## GUI_Update_OPT_MainView  OFF ##");
            }
            // Paints the new layout at once instead of waiting for the next paint message.
            Update();
        }

        /// <summary>
        /// Arms the one-shot restart timer only when a different axis has been requested. A request
        /// for the current axis, or SwitchWorkingAxis 0, leaves the timer stopped.
        /// </summary>
        public void GUI_RestartWithNewAxis()
        {
            if (ActualStatus.SwitchWorkingAxis > 0)
            {
                if (ActualStatus.WorkingAxis != ActualStatus.SwitchWorkingAxis)
                {
                    RestartTimer.Enabled = true;
                }
            }
        }


        /// <summary>
        /// An empty StartWrError means the channel mapped and nothing is reported; otherwise two
        /// lines go to the list and the channel's error label is set.
        /// </summary>
        private void GUI_ShowScopeStartError(int chno)
        {
            PSDScope_ChInfo info;
            info = TheScope.Settings.CHx(chno);
            if (info.StartWrError != "")
            {
                lbxCmdList.Items.Add(string.Format("CH{0}: could not map as scope channel {1}", info.CH_number, info.ObjNameInfo(false)));
                lbxCmdList.Items.Add(info.StartWrError);
                TheScope.TheChannelView.GUI_GetCHlblError(chno).Text = string.Format("Couldn't map as scope channel",info.StartWrError);
            }
        }

        /// <summary>
        /// Blanks the error labels of channels 1 to 4.
        /// </summary>
        private void GUI_ResetScopeStartError()
        {
            TheScope.TheChannelView.GUI_GetCHlblError(1).Text = "";
            TheScope.TheChannelView.GUI_GetCHlblError(2).Text = "";
            TheScope.TheChannelView.GUI_GetCHlblError(3).Text = "";
            TheScope.TheChannelView.GUI_GetCHlblError(4).Text = "";
        }

        /// <summary>
        /// Switches to the channel view so the error labels are visible, then reports channels 1 to
        /// 4 in order.
        /// </summary>
        private void GUI_ShowScopeStartError()
        {
            GUI_SetOptShowMode(eOptShowMode.ScopeChannelView);
            lbxCmdList.Items.Add(string.Format("ERROR: Couldn't start scope !"));
            GUI_ShowScopeStartError(1);
            GUI_ShowScopeStartError(2);
            GUI_ShowScopeStartError(3);
            GUI_ShowScopeStartError(4);
        }

        #region ShowViews
        //---------------------------------------------------
        private void GUI_HideViews()
        {
            // Every selectable view is hidden first and both view buttons go back to yellow, so
            // exactly one view and one highlight remain after GUI_SetOptShowMode.
            lbxCmdList.Hide();

            theOptimizationView.Hide();

            TheScope.GUI_HideScopeSettings();

            TheSsaGuiSet.Hide();

            theAutoTuningView.Hide();

            btnAutoTuning.BackColor = Color.Yellow;
            btnSsaSettings.BackColor = Color.Yellow;
        }

        /// <summary>
        /// Shows one view in the lower left pane after hiding all of them; a mode with no branch
        /// here leaves every view hidden.
        /// </summary>
        public void GUI_SetOptShowMode(eOptShowMode mode)
        {
            GUI_HideViews();

            if (mode == eOptShowMode.CmdListMode)
            {
                // The list box is reparented each time because other views share the same pane;
                // BringToFront puts it above them.
                lbxCmdList.Parent = scLeft.Panel2;
                lbxCmdList.Dock = DockStyle.Fill;
                lbxCmdList.BringToFront();
                lbxCmdList.Show();
                // Also makes the scope refresh its channel information.
                TheScope.Settings.GUI_UpdateChInfos(false);
            }
            else if (mode == eOptShowMode.OptListMode)
            {
                theOptimizationView.GUI_ShowView(scLeft.Panel2);
                
            }
            else if (mode == eOptShowMode.ScopeSettingsView)
            {
                TheScope.GUI_ShowSettingsView();
            }
            else if (mode == eOptShowMode.ScopeChannelView)
            {
                TheScope.GUI_ShowChannelView();
            }
            else if (mode == eOptShowMode.FGSettingsView)
            {
                TheSsaGuiSet.Parent = scLeft.Panel2;
                TheSsaGuiSet.Dock = DockStyle.Fill; 
                TheSsaGuiSet.BringToFront();
                btnSsaSettings.BackColor = Color.LightGreen;
                TheSsaGuiSet.Show();
            }
            else if (mode == eOptShowMode.AutoTuningView)
            {  
                theAutoTuningView.GUI_ShowView();
            }
        }

        /// <summary>
        /// Mode 1 docks and shows the setup view in the lower right pane and highlights button 1;
        /// other values leave the layout unchanged.
        /// </summary>
        public void GUI_ShowSetup(int mode)
        {
            if (mode == 1)
            {
                theInbView.Parent = scRigth.Panel2;
                theInbView.Dock = DockStyle.Fill;
                theInbView.Show();
                theInbView.BringToFront();
                btnSetup1.BackColor = Color.Yellow;
                btnSetup2.BackColor = tsBottom.BackColor;
            }
        }
        #endregion ShowViews

        #region DeviceState

        private string GUI_GetAxisState(eAxisStates theAxisState)
        {
            // The enum's integer value is the key into the shared lookup table.
            int iAxisState = (int)theAxisState;

            string axisState = "";

            try
            {
                // A state found in the table returns its text; a missing key or an exception from
                // the lookup falls through to the enum member's name.
                if(PSD_core.LUT_AxisState.TryGetValue(iAxisState,out axisState))
                {
                    return axisState;
                }
            }
            catch
            {

            }

            return theAxisState.ToString();

        }


        

        //---------------------------------------------------
        public void GUI_ShowDeviceAxisState()
        {

            // Writes the state text, then the error label, then the power and motion colours, from
            // the working axis's state.
            lblDeviceState.Text = GUI_GetAxisState(ActualStatus.AxisState.ActualState);
            lblDeviceState.ToolTipText = string.Format("Actual {1} State{0}{0}{2}", Environment.NewLine, ActualStatus.WorkingAxisStr, lblDeviceState.Text);
            // A communication error overrides the error label on every pass until the link
            // recovers.
            if (ActualStatus.ATTENTION_CommunicationError)
            {
                lblLastError.Text = "TCP COMM ERROR";
                lblLastError.ToolTipText = "";
                lblLastError.BackColor = Color.OrangeRed;
                lblLastError.ForeColor = Color.Yellow;
                // Setting the cached code to a value no error code can have means any error
                // present once the link recovers, zero included, counts as a change and is
                // written again.
                obj_LastError = 0x10000;
            }
            else
            {
                // The label is rebuilt only when the code changes, so an unchanged error costs no
                // error-table lookup per tick.
                if (obj_LastError != ActualStatus.AxisState.LastError)
                {
                    obj_LastError = ActualStatus.AxisState.LastError;

                    if (obj_LastError != 0)
                    {
                        PSD_ErrorItem err = PSD_core.PSD_GetErrorItem((int)obj_LastError);
                        // The code is printed as four hex digits followed by the table text; for
                        // example, code 0x2A shows as "0x002A <text>".
                        lblLastError.Text = string.Format("0x{0} {1}", obj_LastError.ToString("X4"), err.errText);
                        lblLastError.ToolTipText = lblLastError.Text;
                        // The error item is stored in the label's Tag for the click handler; code
                        // 0 shows "--" and clears the Tag, so a click then does nothing.
                        lblLastError.Tag = err;
                    }
                    else
                    {
                        lblLastError.Text = "--";
                        lblLastError.Tag = null;
                    }
                }

                // Entering an error state also resets jog mode in the setup view, so the jog
                // buttons do not stay highlighted.
                if (ActualStatus.AxisState.AxisInErrorState)
                {
                    lblLastError.BackColor = Color.OrangeRed;
                    lblLastError.ForeColor = Color.Yellow;
                    theInbView.JOG_ResetMode();
                }
                else
                {
                    lblLastError.ForeColor = ForeColor;
                    lblLastError.BackColor = BackColor;
                }
            }

            // Powered sets the state and power labels green; standstill then marks motion yellow,
            // and movement marks it green. Unpowered sets the state label yellow and clears both
            // the power and motion colours.
            if (ActualStatus.AxisState.AxisPowered)
            {
                lblDeviceState.BackColor = Color.LightGreen;
                lblPower.ToolTipText = "POWERED !";
                lblPower.BackColor = Color.LightGreen;

                if (ActualStatus.AxisState.AxisInStandStill)
                {
                    lblMotion.ToolTipText = "stand still !";
                    lblMotion.BackColor = Color.Yellow;
                }
                else
                {
                    if (ActualStatus.AxisState.AxisPowered)
                    {
                        lblDeviceState.BackColor = Color.LightGreen;
                        if (ActualStatus.AxisState.AxisInStandStill)
                        {
                            lblMotion.ToolTipText = "STANDING";
                            lblMotion.BackColor = Color.Yellow;
                        }
                        else
                        {
                            lblMotion.ToolTipText = "In MOTION";
                            lblMotion.BackColor = Color.LightGreen;
                        }
                    }
                    else
                    {
                        lblDeviceState.BackColor = Color.Yellow;
                    }
                }
            }
            else
            {
                lblDeviceState.BackColor = Color.Yellow;
                lblPower.ToolTipText = "POWER off";
                lblPower.BackColor = BackColor;
                lblMotion.BackColor = BackColor;
            }

        }

        #endregion DeviceState

        #region SSAView
        /// <summary>
        /// System index 0 enables the user-defined inputs. Empty bandwidth and coupling selections
        /// get defaults (index 0 and index 2) so that DoStart always finds a selection.
        /// </summary>
        private void SSA_cbxSystemNo_SelectedIndexChanged(object sender, EventArgs e)
        {
            int system = TheSsaGuiSet.cbxSystemNo.SelectedIndex;

            if (TheSsaGuiSet.cbxBandwidth.SelectedIndex < 0)
            {
                TheSsaGuiSet.cbxBandwidth.SelectedIndex = 0;
            }

            if (TheSsaGuiSet.cbxCouplingPoint.SelectedIndex < 0)
            {
                TheSsaGuiSet.cbxCouplingPoint.SelectedIndex = 2;
            }


            SSA_UserDefinedMode(system == 0);
        }

        /// <summary>
        /// Enables or disables the coupling point and the input and output object fields together.
        /// </summary>
        private void SSA_UserDefinedMode(bool b)
        {

            TheSsaGuiSet.cbxCouplingPoint.Enabled = b;
            TheSsaGuiSet.edtInputObject.Enabled = b;
            TheSsaGuiSet.edtOutputObject.Enabled = b;
        }

        private void SSA_cbxBandWidth_SelectedIndexChanged(object sender, EventArgs e)
        {
            int bandwidth = TheSsaGuiSet.cbxBandwidth.SelectedIndex;
        }

        /// <summary>
        /// Left click starts from the ready state and otherwise requests a stop; right click forces
        /// the stop state and resets the button image at once.
        /// </summary>
        private void SSA_btnStart_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (TheSSA.TheStatus.ActionState == eSsaActionState.sa__ready)
                {
                    SSA_GUI_DoStart();
                }
                else
                {
                    SSA_GUI_DoStop();
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                TheSSA.TheStatus.ActionState = eSsaActionState.sa_entry_stop;
                TheSsaGuiSet.btnStart.Image = global::DorveRel.Properties.Resources.off;
            }

        }

        private void SSA_GUI_ShowStatus(string message, Color backColor)
        {
            TheSsaGuiSet.lblSSaStatus.Text = message;
            TheSsaGuiSet.lblSSaStatus.BackColor = backColor;
        }

        private void SSA_GUI_ResetStatus()
        {
            TheSsaGuiSet.lblSSaStatus.Text = "";
        }

        /// <summary>
        /// Refuses to start without motor power. Otherwise it copies every setting from the panel
        /// into TheSSA and then moves the state to saving settings, which starts the measure
        /// sequence.
        /// </summary>
        private void SSA_GUI_DoStart()
        {
            if (!ActualStatus.AxisState.AxisPowered)
            {
                PSD_core.GUI_ShowError("Couldn't start frequency measure", "Motor not powered !");
                return;
            }

            // All settings are copied before the state changes, so the sequence never starts with
            // a mix of old and new values.
            TheSSA.TheSettings.SystemNo = TheSsaGuiSet.SystemNo;
            TheSSA.TheSettings.Samples = TheSsaGuiSet.Samples;
            TheSSA.TheSettings.InputObjAdr = TheSsaGuiSet.InputObjAdr;
            TheSSA.TheSettings.BandWidthNo = TheSsaGuiSet.BandWidth;
            TheSSA.TheSettings.Amplitude = TheSsaGuiSet.Amplitude;
            TheSSA.TheSettings.OutputObjAdr = TheSsaGuiSet.OutputObjAdr;
            TheSSA.TheSettings.CouplingPoint = TheSsaGuiSet.CouplingPoint;

            TheSSA.TheStatus.ActionState = eSsaActionState.sa_saving_settings;
            SSA_GUI_ShowStatus("Starting frequency measure ..", Color.LightGreen);
        }


        /// <summary>
        /// Only requests the stop state; the button and status reset once GUI_UpdateSSA sees the
        /// ready state again.
        /// </summary>
        private void SSA_GUI_DoStop()
        {
            TheSSA.TheStatus.ActionState = eSsaActionState.sa_entry_stop;
        }


        /// <summary>
        /// Runs each tick. In the ready state it resets the button and re-enables the scope; in any
        /// other state it disables the scope, aborts when power is lost, and shows the progress of
        /// the current step.
        /// </summary>
        private void GUI_UpdateSSA()
        {
            if (TheSSA.TheStatus.ActionState == eSsaActionState.sa__ready)
            {
                TheSsaGuiSet.btnStart.Image = global::DorveRel.Properties.Resources.off;
                TheSsaGuiSet.btnStart.Text = "Start measure";
                SSA_GUI_ResetStatus();
                // The scope is disabled while a measure runs, and only the first tick of a run
                // changes the button, because the check on TheScope.Enabled sees the change made
                // on that tick.
                if (!TheScope.Enabled)
                {
                    TheScope.Enabled = true;
                }
            }
            else
            {
                if (TheScope.Enabled)
                {
                    TheScope.Enabled = false;
                    TheSsaGuiSet.btnStart.Image = global::DorveRel.Properties.Resources.on;
                    TheSsaGuiSet.btnStart.Text = "Stop measure ";
                }

                // Losing motor power during a measure returns the state straight to ready without
                // a stop step.
                if (!ActualStatus.AxisState.AxisPowered)
                {
                    TheSSA.TheStatus.ActionState = eSsaActionState.sa__ready;
                    TheSsaGuiSet.btnStart.Image = global::DorveRel.Properties.Resources.off;
                    SSA_GUI_ResetStatus();
                }
                else
                {
                    // At the end state the result is shown and the state returns to ready in the
                    // same tick, so the result appears once.
                    if (TheSSA.TheStatus.ActionState == eSsaActionState.sa_entry_end)
                    {
                        SSA_GUI_ShowStatus(string.Format("Calculating measure ..", TheSSA.TheStatus.ValueArrPtr), Color.LightGreen);
                        TheSSA.GUI_ShowResult();
                        TheSSA.TheStatus.ActionState = eSsaActionState.sa__ready;
                    }
                    else if (TheSSA.TheStatus.ActionState == eSsaActionState.sa_activating_system)
                    {
                        SSA_GUI_ShowStatus(string.Format("Running {0} ..", TheSSA.TheSettings.SystemNoStr), Color.LightGreen);
                    }
                    else if (TheSSA.TheStatus.ActionState == eSsaActionState.sa_deactivating_system)
                    {
                        SSA_GUI_ShowStatus(string.Format("Closing ..", TheSSA.TheSettings.SystemNoStr), Color.LightGreen);
                    }
                    else if (TheSSA.TheStatus.ActionState == eSsaActionState.sa_reading_ssadata)
                    {
                        SSA_GUI_ShowStatus(string.Format("Reading values {0} ..", TheSSA.TheStatus.ValueArrPtr), Color.LightGreen);
                    }
                }
            }
        }


        #endregion SSAView

        #region SMC

        //--------------------------------------------
        private void GUI_UpdateSMC()
        {
            // The second STO labels show only on devices with more than one axis, and the STO
            // indicators update even when the device has no safety part.
            bool has2Axis = (ActualStatus.CntAxis > 1);
            theStatusView.lblSTO2A.Visible = has2Axis;
            theStatusView.lblSTO2B.Visible = has2Axis;

            theStatusView.GUI_STO__IO_State();


            // Without safety the safety labels are blanked and the rest is skipped.
            if (!ActualStatus.PSD_HasSafety)
            {
                theStatusView.lblSAF.Text = string.Empty;
                lblSAFerror.Text = string.Empty;
                return;
            }

            // The error state is computed before it is read below and before the safety form
            // refreshes.
            ActualStatus.DeviceState.SMC_CalcErrorState();

            if (theSafetyForm != null)
            {
                theSafetyForm.GUI__UpdateForm();
            }
            //ErrState
            if (ActualStatus.DeviceState.SMC_IsAxisErr)
            {
                // Lists each axis in error with a two-digit hex code; for example, errors 0x12 on
                // A1 and 0x05 on A3 give "SMC ERR A1:12 A3:05 ".
                string str = "SMC ERR ";
                if (ActualStatus.DeviceState.A1.SMC_IsAxisErr)
                {
                    str = string.Format("{0}A1:{1} ", str, ActualStatus.DeviceState.A1.SMC_ErrCode.ToString("X2"));
                }
                if (ActualStatus.DeviceState.A2.SMC_IsAxisErr)
                {
                    str = string.Format("{0}A2:{1} ", str, ActualStatus.DeviceState.A2.SMC_ErrCode.ToString("X2"));
                }
                if (ActualStatus.DeviceState.A3.SMC_IsAxisErr)
                {
                    str = string.Format("{0}A3:{1}", str, ActualStatus.DeviceState.A3.SMC_ErrCode.ToString("X2"));
                }

                lblSAFerror.Text = str;
                lblSAFerror.BackColor = Color.OrangeRed;
            }
            else
            {
                // Without an axis error a general code above 0 is still shown, and code 0 blanks
                // the label.
                if (ActualStatus.DeviceState.SMC____ErrCode > 0)
                {
                    lblSAFerror.Text = string.Format("SMC general error: {0}", ActualStatus.DeviceState.SMC____ErrCode.ToString("X2"));
                    lblSAFerror.BackColor = Color.OrangeRed;
                }
                else
                {
                    lblSAFerror.Text = "";
                }
            }


            // Splits the 32-bit state into four bytes, lowest first. For 0x01020305: n1 = 0x05, n2
            // = 0x03, n3 = 0x02, n4 = 0x01.
            UInt32 state = obj_Last_SMC_AllStates = ActualStatus.DeviceState.SMC_AllStates;

            UInt32 n1 = ((state & 0xFF));
            UInt32 n2 = ((state & 0xFF00) >> 8);
            UInt32 n3 = ((state & 0xFF0000) >> 16);
            UInt32 n4 = ((state & 0xFF000000) >> 24);

            string toolTip = "";

            // Shows the general error code and the full state as eight hex digits, for example
            // "e00 state 01020305".
            theStatusView.lblSAF.Text = string.Format("e{1} state {0}", state.ToString("X8"), ActualStatus.DeviceState.SMC____ErrCode.ToString("X2"));

            //Allgemeiner Error?
            if (n1 > 5)
            {
                // A system byte above 5 paints both STO indicators red and puts only the system
                // text in the tooltip; the second tooltip part stays empty.
                theStatusView.GUI_SetSTO1_BackColor(Color.Red);
                theStatusView.GUI_SetSTO2_BackColor(Color.Red);
                string toolTip1 = string.Format("{1}{0}",Environment.NewLine, GUI_SuC_SystemState(n1));


                theStatusView.GUI_SetSTOtoolTip(toolTip1, toolTip);
            }
            else
            {
                // Otherwise the first tooltip part holds the system text, the first axis byte and
                // the byte summary, and the second part holds the other two axis bytes.
                string toolTip1 = string.Format("{1}{0}{2}{0}{3}", Environment.NewLine,
                    GUI_SuC_SystemState(n1),
                    GUI_SuC_AxisState(n2),
                    GUI_SuC_StateSum(n2, n3, n4, n1));

                toolTip = string.Format("{1}{0}{2}", Environment.NewLine,
                    GUI_SuC_AxisState(n3),
                    GUI_SuC_AxisState(n4));

                theStatusView.GUI_SetSTOtoolTip(toolTip1, toolTip);
            }
        }


        /// <summary>
        /// Maps the system byte to a fixed text; values outside 1 to 10 give "SuC: Invalid State
        /// n".
        /// </summary>
        string GUI_SuC_SystemState(UInt32 n)
        {
            if (n == 1) return "SuC: Start-up";
            else if (n == 2) return "SuC: Hardware STO Mode Active";
            else if (n == 3) return "SuC: Configuration needed";
            else if (n == 4) return "SuC: Update needed";
            else if (n == 5) return "SuC: Normal operation";
            else if (n == 6) return "SuC: Safe brake test";
            else if (n == 7) return "SuC: brake failure state";
            else if (n == 8) return "SuC: Repair state";
            else if (n == 9) return "SuC: IO failure";
            else if (n == 10) return "SuC: Internal failure";
            else return string.Format("SuC: Invalid State {0}", n);
        }
        /// <summary>
        /// Reports only the lowest of the four low bits that is set. 0x03 gives "STO active ", 0x0C
        /// gives "Ramp down required ", and 0x10 or 0 give an empty string.
        /// </summary>
        string GUI_SuC_AxisState(UInt32 n)
        {
            string res = "";
            if ((n & 0x01) == 0x01) return res + "STO active ";
            else if ((n & 0x02) == 0x02) return res + "Brake active ";
            else if ((n & 0x04) == 0x04) return res + "Ramp down required ";
            else if ((n & 0x08) == 0x08) return res + "Brake test in progress ";
            else return res;
        }

        /// <summary>
        /// Prints the bytes from highest to lowest. Called with (n2, n3, n4, n1) for state
        /// 0x01020305, it returns "01 02 03 05", the same order as the hex state.
        /// </summary>
        string GUI_SuC_StateSum(UInt32 a1, UInt32 a2, UInt32 a3, UInt32 suc)
        {

            return string.Format("{0} {1} {2} {3}",
                a3.ToString("X2"),
                a2.ToString("X2"),
                a1.ToString("X2"),
                suc.ToString("X2"));

        }
        #endregion SMC
        //--------------------------------------------

        private void btnShowTjiSettings_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Asks for the TJISettingsView mode, which GUI_SetOptShowMode has no branch for,
                // so the left pane ends up with every view hidden.
                GUI_SetOptShowMode(eOptShowMode.TJISettingsView);
            }
        }

        private void lblLastError_MouseDown(object sender, MouseEventArgs e)
        {
            GUI_ShowLastErrorInfo();
        }

        /// <summary>
        /// Opens the core's error list for the working axis at the error stored in the label's Tag;
        /// with no stored error nothing happens, and failures only go to debug output.
        /// </summary>
        private void GUI_ShowLastErrorInfo()
        {
            if (lblLastError.Tag == null)
                return;

            try
            {
                PSD_ErrorItem err = (PSD_ErrorItem)lblLastError.Tag;
                TheCore.GUI_ShowErrorList(ActualStatus.WorkingAxis, err.CanOpenID);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// One-shot: the timer stops itself before sending the on/off command, so each
        /// GUI_RestartWithNewAxis request sends "RESTART" once.
        /// </summary>
        private void RestartTimer_Tick(object sender, EventArgs e)
        {
            RestartTimer.Enabled = false;
            FRMexecuteCmd(eExecuteCmds.onl_OPT_OnOFF, "RESTART");
        }

        private void tsTop_MouseHover(object sender, EventArgs e)
        {
            // Hovering over a tool strip gives this control the focus, so key presses go to it
            // without a click.
            Focus();
        }

        private void tsLU_MouseHover(object sender, EventArgs e)
        {
            Focus();
        }

        private void tsBottom_MouseHover(object sender, EventArgs e)
        {
            Focus();
        }

        private void lblWDStatus_MouseDown(object sender, MouseEventArgs e)
        {
            // Only Ctrl plus a right click toggles the watchdog; other clicks do nothing.
            if (e.Button == MouseButtons.Right)
            {
                if (ModifierKeys == Keys.Control)
                {
                    if (ActualStatus.AxisState.WD_Disabled)
                    {
                        CMD_DO_WatchDog_Enable();
                    }
                    else
                    {
                        CMD_DO_WatchDog_Disable();
                    }
                }
                else
                {

                }
            }
        }



        private void btnShowPlantIdent_MouseDown(object sender, MouseEventArgs e)
        {
            // Opens the auto tuning view in the left pane.
            GUI_SetOptShowMode(eOptShowMode.AutoTuningView);
        }


        #region ExternalWindoew handling

        //-----------------------
        public void GUI_ShowEmbedded()
        {
            // Without an external window the control is shown and filled in its current host; with
            // one, the external window is maximized instead.
            if (TheExForm == null)
            {
                Show();
                Dock = DockStyle.Fill;
                BringToFront();
            }
            else
            {
                GUI_ShowEx(true);
            }
        }

        public void GUI_ReembedWindowandHide()
        {
            // Closing the external window puts the control back through ExFormClosed.
            GUI_CloseExForm();
        }

        //## ExForm#
        private void GUI_ShowAsExternal()
        {
            // Builds a maximized window, remembers the current host, and moves the control into
            // the new window. SetParentControl also forces a main-view refresh on the next tick.
            TheExForm = new Form();
            TheExForm.WindowState = FormWindowState.Maximized;
            TheExForm.ShowInTaskbar = true;
            // ParentForm is read before the control moves, so the control must be on a form when
            // this runs.
            TheExForm.Icon = ParentForm.Icon;

            TheOldParent = Parent;

            btnExForm.Text = "";
            btnExForm.Image = global::DorveRel.Properties.Resources.Minimize;
            btnExForm.ToolTipText = "Dock this window to main window";

            SetParentControl(TheExForm);

            // The handler is attached before the window opens, so closing it in any way returns
            // the control to TheOldParent.
            TheExForm.FormClosed += ExFormClosed;
            TheExForm.Show();

            TheExForm.Text = "PSD ServoManager: Optimization";
            // In plugin mode the host's caption is added to the title; if that lookup fails the
            // plain title stays.
            if (PSD_core.PSD_Plugin_Mode_Active)
            {
                try
                {
                    TheExForm.Text = string.Format("{0} - [{1}]", TheExForm.Text, TheCore.ThePlugin.CODESYS__Caption);
                }
                catch
                {

                }
            }
        }

        //## ExForm#
        public void GUI_CloseExForm()
        {
            // Close raises FormClosed, whose handler moves the control back to its old host before
            // this method clears the reference.
            if (TheExForm != null)
            {
                TheExForm.Close();
                TheExForm = null;
            }
        }

        /// <summary>
        /// Clears the reference, returns the control to its previous host, and restores the undock
        /// button.
        /// </summary>
        private void ExFormClosed(object sender, FormClosedEventArgs e)
        {
            Debug.WriteLine("Closed");
            TheExForm = null;
            SetParentControl(TheOldParent);
            btnExForm.Text = "";
            btnExForm.Image = global::DorveRel.Properties.Resources.Maximize;
            btnExForm.ToolTipText = "Undock to full screen window";
        }

        /// <summary>
        /// Sets ExtFormSwitch first, so the refresh that follows the host change keeps the current
        /// status and scope settings, then undocks or redocks depending on the current state.
        /// </summary>
        private void GUI_SwitchEmbeddedExtern()
        {
            ExtFormSwitch = true;
            if (TheExForm == null)
            {
                GUI_ShowAsExternal();
            }
            else
            {
                GUI_CloseExForm();
            }
        }


        #endregion


        private void btnMinimize_Click(object sender, EventArgs e)
        {
            GUI_ShowEx(false);
        }

        private void btnMaximize_Click(object sender, EventArgs e)
        {
            GUI_ShowEx(true);
        }

        //##ExForm##
        private void GUI_ShowEx(bool maximized)
        {
            // Without an external window the call does nothing.
            if (TheExForm == null)
                return;
            if (maximized)
                TheExForm.WindowState = FormWindowState.Maximized;
            else
                TheExForm.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Creates the safety form on first use and reuses it afterwards, so repeated calls only
        /// bring up the same form.
        /// </summary>
        public void SAF_CreateForm()
        {
            if (theSafetyForm == null)
            {
                theSafetyForm = new PSD_OPT_SafForm(ActualStatus, this);
            }
            theSafetyForm.Show();
        }
        /// <summary>
        /// Closes the form if there is one and always clears the reference, so the next create
        /// builds a new form.
        /// </summary>
        public void SAF_DestroyForm()
        {
            if (theSafetyForm != null)
            {
                theSafetyForm.Close();
            }
            theSafetyForm = null;
        }

        private void menStartPLCprogram_Click(object sender, EventArgs e)
        {
            // The PLC menu items send their commands without the setup-mode check used by the
            // command box and the PLC label.
            FRMexecuteCmd(eExecuteCmds.onl_PLC_StartProgramm, "");
        }

        private void menStopPLCprogram_Click(object sender, EventArgs e)
        {
            FRMexecuteCmd(eExecuteCmds.onl_PLC_StopProgramm, "");
        }
        private void menReloadPLCprogram_Click(object sender, EventArgs e)
        {
            FRMexecuteCmd(eExecuteCmds.onl_PLC_ReloadProgramm, "");
        }

        private void lblPLCstatus_MouseDown(object sender, MouseEventArgs e)
        {
            // In setup mode every click, including the middle button, only shows the setup-mode
            // warning.
            if (ActualStatus.SETUP_Mode_Is_Enabled)
            {
                PSD_core.PLC.GUI_ShowWarning_PSD_SetupMode_Active();
                return;
            }


            // Ctrl plus a right click stops a running program or starts a stopped one without
            // asking; other states and a right click without Ctrl do nothing.
            if (e.Button == MouseButtons.Right)
            {
                if (ModifierKeys == Keys.Control)
                {
                    if (ActualStatus.DeviceState.PLC.PLC_Programm_Is_Running)
                    {
                        FRMexecuteCmd(eExecuteCmds.onl_PLC_StopProgramm, "");
                        return;
                    }
                    else if (ActualStatus.DeviceState.PLC.PLC_State == PSD_DEV_Online_PLC.ePLCstate.PLC_program_in_Stop)
                    {
                        FRMexecuteCmd(eExecuteCmds.onl_PLC_StartProgramm, "");
                        return;
                    }
                }
            }
            else if (e.Button == MouseButtons.Left)
            {
                // A left click asks for confirmation before stopping a running program or starting
                // a stopped one.
                if (ActualStatus.DeviceState.PLC.PLC_Programm_Is_Running)
                {
                    if (PSD_core.GUI_ShowConfirmation("PLC program is running !", "click YES to stop PLC program") == DialogResult.Yes)
                    {
                        FRMexecuteCmd(eExecuteCmds.onl_PLC_StopProgramm, "");
                    }

                    return;
                }
                else if (ActualStatus.DeviceState.PLC.PLC_State == PSD_DEV_Online_PLC.ePLCstate.PLC_program_in_Stop)
                {
                    if (PSD_core.GUI_ShowConfirmation("PLC program is stopped", "click YES to start PLC program") == DialogResult.Yes)
                    {
                        FRMexecuteCmd(eExecuteCmds.onl_PLC_StartProgramm, "");
                    }

                    return;
                }
            }
            else if (e.Button == MouseButtons.Middle)
            {
                // The middle button writes the PLC state and task details to the command list.
                PLC_Show_Status();
            }

        }

        private void lblUserUnit_MouseDown(object sender, MouseEventArgs e)
        {
            // When user units cannot be used, any click turns the display off instead of toggling
            // it.
            if (!ActualStatus.ONLINE_UserUnit_is_Usable)
            {
                GUI_UU_ON_OFF(false);
                return;
            }

            if (e.Button == MouseButtons.Left)
            {
                // A left click toggles between user units and increments; a right click asks for
                // fresh user-unit data from the drive.
                GUI_UU_Update(false);         //off/on
            }
            else if (e.Button == MouseButtons.Right)
            {
                FRMexecuteCmd(eExecuteCmds.onl_UU_Update, "");
            }
        }

        /// <summary>
        /// Sets the display flag and redraws everything that depends on the unit.
        /// </summary>
        public void GUI_UU_ON_OFF(bool on)
        {
            ActualStatus.Show_UserUnit = on;
            GUI_UU_ShowState();
        }


        /// <summary>
        /// The button shows "Unit: Incr" unless user units are active online, in which case it
        /// shows the axis unit text. The same text goes to the scope settings and the auto tuning
        /// grid.
        /// </summary>
        public void GUI_UU_ShowState()
        {
            string unit = "Incr";
            if (ActualStatus.ONLINE_UserUnit_is_Active)
            {
                unit = ActualStatus.Ax_UserUnitinfo();
                btnUserUnit.BackColor = Color.LightGreen;
            }
            else
            {
                btnUserUnit.BackColor = Color.Yellow;
            }

            btnUserUnit.Text = string.Format("Unit: {0} ", unit);
            TheScope.Settings.Show_UserUnit = ActualStatus.Show_UserUnit;
            TheScope.Settings.UserUnit_Info = unit;
            theAutoTuningView.theGrid.UserUnit = unit;
            // A unit change restarts auto tuning: the measure counter goes to -1 and the state
            // machine goes back to at_init0, so old measurements are not mixed with the new unit.
            ActualStatus.The_AT_Parameter.MeasureCounter = -1;
            ActualStatus.The_AT_StateMachine = PSD_OPT_AutoTuningView.eAT_Status.at_init0;
        }

        /// <summary>
        /// Toggles the unit display, then refreshes the status names, the scope, and the parameter
        /// grid if there is one, so every view uses the new unit.
        /// </summary>
        public void GUI_UU_Update(bool autoON)
        {
            GUI_UU_ON_OFF(!ActualStatus.Show_UserUnit);
            theStatusView.GUI_RefreshAllNames();
            TheScope.GUI_RefreshUserUnit(true);
            if (theOptimizationView.PGRID != null)
            {
                theOptimizationView.PGRID.OPT_RefreshAllValuesFromPSD();
            }
        }


        #region Internal Commands

        /// <summary>
        /// Takes uppercased text and returns true when it was handled locally. The fixed commands
        /// match exactly, a few match by prefix, and the first match wins. Anything not claimed
        /// here, by the status view or by the scope returns false and is sent to the drive.
        /// </summary>
        bool GUI_DoInternalCommand(string cmd)
        {
            if (cmd == "QT")
            {
                CMD_DoQuit();
                return true;
            }
            if (cmd == "VP")
            {
                CMD_DoVP();
                return true;
            }
            else if (cmd == "CLRCMD")
            {
                // Clears the history and resets the browsing index, so the arrow keys start again
                // from the end.
                cmdList.Clear();
                cmdListPtr = 0;
                return true;
            }
            else if (cmd == "CLR")
            {
                // CLR clears the visible command list; CLRCMD clears the history.
                GUI_ClearLogList();
                return true;
            }
            else if (cmd == "SCOPEON")
            {
                TheScope.DO_StartScope();
                return true;
            }
            else if (cmd == "SCOPEOFF")
            {
                TheScope.Settings.DO_StopScope();
                return true;
            }
            else if (cmd == "SCOPEI")
            {
                PSDgui_TreeDlg dlg = new PSDgui_TreeDlg(PSD_core.LOG_StartScope);
                dlg.Show();
                dlg.Text = "Last start scope sequence";
                dlg.GUI_ShowArrayListWindow();
                return true;
            }
            else if (cmd == "HOME")
            {
                FRMexecuteCmd(eExecuteCmds.onl_DO_Home, "Home");
                return true;
            }
            else if (cmd == "SAFACKIOERR")
            {
                {
                    FRMexecuteCmd(eExecuteCmds.onl_SAF_ACKIOERROR, "");
                }
                return true;
            }
            else if ((cmd == "WDENA") || (cmd == "WDON"))
            {
                CMD_DO_WatchDog_Enable();
                return true;
            }
            else if ((cmd == "WDDIS") || (cmd == "WDOFF"))
            {
                CMD_DO_WatchDog_Disable();
                return true;
            }
            else if (cmd.StartsWith("WDSET "))
            {
                // The trailing space in the prefix is required, so "WDSET" on its own is not
                // claimed here and goes on to the later handlers.
                CMD_Do_WatchDog_Set(cmd);
                return true;
            }
            else if (cmd == "GQT")
            {
                CMD_DoGlobalQuit();
                return true;
            }
            else if (cmd == "SSSON")
            {
                // Starts a measure only from the ready state, without the power check or settings
                // copy that the start button performs.
                if (TheSSA.TheStatus.ActionState == eSsaActionState.sa__ready)
                {
                    TheSSA.TheStatus.ActionState = eSsaActionState.sa_saving_settings;
                }
                return true;
            }
            else if (cmd == "SSS1ON")
            {
                if (TheSSA.TheStatus.ActionState == eSsaActionState.sa__ready)
                {
                    TheSSA.TheStatus.ActionState = eSsaActionState.sa_saving_settings;
                }
                return true;
            }
            else if (cmd == "SSSOFF")
            {
                // Asks for a stop only while a measure is not in the ready state.
                if (TheSSA.TheStatus.ActionState != eSsaActionState.sa__ready)
                {
                    TheSSA.TheStatus.ActionState = eSsaActionState.sa_entry_stop;
                }

                return true;
            }
            else if (cmd == "PLCSTART")
            {
                // The PLC commands always count as handled, even when setup mode blocks them, so
                // blocked text is never sent to the drive as a terminal command.
                return PLC_CheckSetupMode(eExecuteCmds.onl_PLC_StartProgramm);
            }
            else if (cmd == "PLCSTOP")
            {
                return PLC_CheckSetupMode(eExecuteCmds.onl_PLC_StopProgramm);
            }
            else if (cmd == "PLCRELOAD")
            {
                return PLC_CheckSetupMode(eExecuteCmds.onl_PLC_ReloadProgramm);
            }
            else if (cmd == "PLCRESET500")
            {
                return PLC_CheckSetupMode(eExecuteCmds.onl_PLC_Reset500);
            }
            else if (cmd == "PLCDELETE")
            {
                return PLC_CheckSetupMode(eExecuteCmds.onl_PLC_Delete);
            }
            else if (cmd == "PLCLOADAPP")
            {
                return PLC_CheckSetupMode(eExecuteCmds.onl_PLC_LOADAPP);
            }
            else if (cmd == "PLCSLEEPON")
            {
                FRMexecuteCmd(eExecuteCmds.onl_PLC_SleepON, "");
                return true;
            }
            else if (cmd == "PLCSLEEPOFF")
            {
                FRMexecuteCmd(eExecuteCmds.onl_PLC_SleepOFF, "");
                return true;
            }
            else if (cmd == "PLCSTATUS")
            {
                PLC_Show_Status();
                return true;
            }
            else if (cmd == "UUUPDATE")
            {
                FRMexecuteCmd(eExecuteCmds.onl_UU_Update, "");
                return true;
            }
            else if (cmd == "UUINFO")
            {
                GUI_Show_UU_Info();
                return true;
            }
            else if (cmd.StartsWith("HELPO"))
            {
                // Passes the whole text on; GUI_Show_RTF_ObjHelp drops the five-letter prefix
                // itself.
                GUI_Show_RTF_ObjHelp(cmd);
                return true;
            }
            else if (cmd.StartsWith("JOGPAR"))
            {
                theInbView.ACTION_ShowJogParameterDialog();
                return true;
            }
            else if (cmd.StartsWith("HOMEPAR"))
            {
                theInbView.ACTION_ShowHomeParameterDialog();
                return true;
            }
            else if (cmd.StartsWith("TESTPAR"))
            {
                theInbView.ACTION_ShowTestMoveParameterDialog();
                return true;
            }
            else if (theStatusView.CMD_Interpreter(cmd))
            {
                return true;
            }
            else if (TheScope.CMD_Interpreter(cmd))
            {
                return true;
            }

            // Only text unknown to every local handler reaches this point, which makes the caller
            // send it to the drive.
            return false;
        }

        /// <summary>
        /// Writes a blank separator line, a header, the detailed PLC state and the info for tasks 1
        /// to 4 straight into the list box.
        /// </summary>
        void PLC_Show_Status()
        {
            lbxCmdList.Items.Add("");
            lbxCmdList.Items.Add("PLC-Status");
            lbxCmdList.Items.Add(ActualStatus.DeviceState.PLC.PLC_State_Str(true));
            lbxCmdList.Items.Add(ActualStatus.DeviceState.PLC.PLC_Task_Info(1));
            lbxCmdList.Items.Add(ActualStatus.DeviceState.PLC.PLC_Task_Info(2));
            lbxCmdList.Items.Add(ActualStatus.DeviceState.PLC.PLC_Task_Info(3));
            lbxCmdList.Items.Add(ActualStatus.DeviceState.PLC.PLC_Task_Info(4));
        }

        /// <summary>
        /// In setup mode only the warning is shown; otherwise the command is sent. Both paths
        /// return true.
        /// </summary>
        bool PLC_CheckSetupMode(eExecuteCmds cmd)
        {
            if (ActualStatus.SETUP_Mode_Is_Enabled)
            {
                PSD_core.PLC.GUI_ShowWarning_PSD_SetupMode_Active();
                return true;
            }

            FRMexecuteCmd(cmd, "");
            return true;
        }


        //--------------------------------------------
        void GUI_Show_RTF_ObjHelp(string cmd)
        {
            // Text after "HELPO" is split on ';': "HELPO6092;1" gives ["6092", "1"], read as index
            // and subindex. Fewer than two parts does nothing.
            string[] helpargs = cmd.Substring(5).Split(';');
            if (helpargs.Count() < 2)
                return;

            int idx = PSD_core.Str2Int(helpargs[0]);
            int sidx = PSD_core.Str2Int(helpargs[1]);

            if (!PSD_core.Hlp.RTF_StartHelpFile(idx, sidx))
            {
                // When there is no help, the log line prints the index as four and the subindex as
                // two hex digits.
                GUI_AddLogList(string.Format("No help for 0x{0}.{1}", idx.ToString("X4"), sidx.ToString("X2")));
            }
        }

        //--------------------------------------------
        public void GUI_ClearLogList()
        {
            // Clears only the visible list; lines still waiting in logList appear on the next
            // tick.
            lbxCmdList.Items.Clear();
        }

        //--------------------------------------------
        void GUI_Show_UU_Info()
        {
            // Lists the working axis's user-unit factors in a tree dialog, one node per name and
            // value.
            PSDgui_TreeDlg dlg = new PSDgui_TreeDlg();
            // The format pads each name to 40 characters, left-aligned, so the values line up in
            // one column.
            dlg.tnFormat = "{0,-40}: {1}";
            dlg.Text = string.Format("UserUnit Info Axis {0}", ActualStatus.WorkingAxis);
            dlg.tv.Nodes.Clear();
            PSD_Ax_UserUnit uu = ActualStatus.Axis_UserUnit(ActualStatus.WorkingAxis);
            dlg.TV_AddNode("UserUnit", uu.Get_UserUnit_Name);
            dlg.TV_AddNode("UU active", uu.UU_Enabled.ToString());
            dlg.TV_AddNode("Feed 0x6092.1", uu.Feed.ToString());
            dlg.TV_AddNode("DrivingShaftRevolutions 0x6092.2", uu.DrivingShaftRevolutions.ToString());
            dlg.TV_AddNode("UserUnit Numerator 0x3102.1", uu.UU_Numerator.ToString());
            dlg.TV_AddNode("UserUnit Denominator 0x3102.2", uu.UU_Denominator.ToString());
            dlg.TV_AddNode("Gear Numerator 0x3100.1", uu.UU_MotorShaft_Numerator.ToString());
            dlg.TV_AddNode("Gear Denominator 0x3100.2", uu.UU_MotorShaft_Denominator.ToString());
            dlg.TV_AddNode("Modulo Numerator 0x3120.B", uu.DriveModulo_Numerator.ToString());
            dlg.TV_AddNode("Modulo Denominator 0x3120.C", uu.DriveModulo_Denominator.ToString());

            dlg.TV_AddNode("VelocityFactor Numerator   0x6092.1", uu.VelocityFactor_Numerator.ToString());
            dlg.TV_AddNode("VelocityFactor Denominator 0x6092.2", uu.VelocityFactor_Denominator.ToString());
            dlg.TV_AddNode("AccelerationFactor Numerator   0x6097.1", uu.AccelerationFactor_Numerator.ToString());
            dlg.TV_AddNode("AccelerationFactor Denominator 0x6097.2", uu.AccelerationFactor_Denominator.ToString());
            dlg.TV_AddNode("Position Inc->UU", uu.Pos_Inc2UU.ToString());
            dlg.TV_AddNode("Velocity Inc->UU", uu.Vel_Inc2UU.ToString());
            dlg.TV_AddNode("Acceleration Inc->UU", uu.Acc_Inc2UU.ToString());
            dlg.TV_AddNode("Calc Inc/UU", uu.Calc_IncrPerUU().ToString());
            dlg.Show();
        }

        #endregion Internal Commands

        private void menResetToDefaultLayoutToolStrip_Click(object sender, EventArgs e)
        {
            GUI_ResetFieldLayout();
        }

        //---------------------------------------------
        private void GUI_ResetFieldLayout()
        {
            // Puts each splitter at half of its container; this runs on every resize, so a
            // splitter moved by hand returns to the middle at the next resize.
            scMain.SplitterDistance = scMain.Width / 2;
            scLeft.SplitterDistance = scLeft.Height / 2;
            scRigth.SplitterDistance = scLeft.Height / 2;
        }

        private void btnExForm_MouseDown(object sender, MouseEventArgs e)
        {
            // A left click undocks or redocks the control; a right click opens the layout menu at
            // the mouse position.
            if (e.Button == MouseButtons.Left)
            {
                GUI_SwitchEmbeddedExtern();
            }
            else if (e.Button == MouseButtons.Right)
            {
                cmForm.Show(Cursor.Position.X, Cursor.Position.Y);
            }
        }



        private void lblUserMode_MouseDown(object sender, MouseEventArgs e)
        {
            // Each click toggles the user mode.
            GUI_ShowUserMode(true);
        }

        void GUI_ShowUserMode(bool toggleMode)
        {
            
            if (toggleMode)
            {
                // Advanced switches to Standard and any other value switches to Advanced.
                if (ActualStatus.UserMode == eUserMode.Advanced)
                {
                    ActualStatus.UserMode = eUserMode.Standard;
                }
                else
                {
                    ActualStatus.UserMode = eUserMode.Advanced;
                }
            }
            btnUserMode.Text = ActualStatus.UserMode.ToString();

            // The parameter tree is rebuilt only while it is visible.
            if (theOptimizationView.Visible)
            {
                theOptimizationView.GUI_BuildOptTree();
            }
        }




        private void btnCMD_DropDownOpening(object sender, EventArgs e)
        {
            // Evaluated each time the menu opens, so a change of the developer or user flag shows
            // up at the next opening.
            menDEV.Visible = (TheCore.USER_DevModeActive || PSD_core.UserIsPrinorex);
        }

        private void menClear_Click(object sender, EventArgs e)
        {
            GUI_ClearLogList();
        }

        private void menRdPar_Click(object sender, EventArgs e)
        {
            // Fills the command box with the read template so the user can replace idx and sidx
            // before pressing Enter.
            edtCommand.Text = "O$idx.sidx";
        }

        private void menWrPar_Click(object sender, EventArgs e)
        {
            // Fills the command box with the write template, which has the same form as the read
            // template followed by "=value".
            edtCommand.Text = "O$idx.sidx=value";
        }

        private void PSD_OPT_MainView_Resize(object sender, EventArgs e)
        {
            // Every resize restores the default splitter layout.
            GUI_ResetFieldLayout();
        }

        #region Designer

        /// <summary>
        /// Holds the components created with it, including both timers and the context menus, so
        /// they are disposed together with the control.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposing the container also disposes the timers, so no tick can run against a disposed
        /// control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the tool strips, split containers, timers and menus and wires their events, with
        /// layout suspended until all properties are set. The controls are added with scMain first,
        /// so the top and bottom tool strips are docked before it and scMain fills the remaining
        /// space. Neither timer sets an interval, so both use the WinForms default of 100 ms.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PSD_OPT_MainView));
            tsTop = new ToolStrip();
            tsbtnInbOnOff = new ToolStripButton();
            btnA1 = new ToolStripButton();
            btnA2 = new ToolStripButton();
            btnA3 = new ToolStripButton();
            lblWDStatus = new ToolStripLabel();
            lblDeviceState = new ToolStripLabel();
            lblPower = new ToolStripLabel();
            lblMotion = new ToolStripLabel();
            lblLastError = new ToolStripLabel();
            lblAxisName = new ToolStripLabel();
            btnExForm = new ToolStripButton();
            lblSAFerror = new ToolStripLabel();
            btnUserUnit = new ToolStripButton();
            btnUserMode = new ToolStripButton();
            lblPLCstatus = new ToolStripLabel();
            lblCodesys = new ToolStripButton();
            lblIOB2 = new ToolStripLabel();
            scMain = new SplitContainer();
            scLeft = new SplitContainer();
            tsLUtop = new ToolStrip();
            btnShowCmdList = new ToolStripButton();
            btnShowOptParView = new ToolStripButton();
            btnSsaSettings = new ToolStripButton();
            btnAutoTuning = new ToolStripButton();
            scRigth = new SplitContainer();
            tsRO = new ToolStrip();
            btnUploadError = new ToolStripButton();
            tsRU = new ToolStrip();
            btnSetup1 = new ToolStripButton();
            btnSetup2 = new ToolStripButton();
            tsScope = new ToolStripMenuItem();
            scopeSetBackGroundColor = new ToolStripMenuItem();
            scopeSetGridColor = new ToolStripMenuItem();
            scopeShowInsideInfo = new ToolStripMenuItem();
            toolStripMenuItem11 = new ToolStripSeparator();
            startToolStripMenuItem = new ToolStripMenuItem();
            stopToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem4 = new ToolStripSeparator();
            toolStripMenuItem6 = new ToolStripSeparator();
            CH1SetOffset0 = new ToolStripMenuItem();
            CH1SetYDIV1 = new ToolStripMenuItem();
            toolStripMenuItem7 = new ToolStripSeparator();
            CH1SetParameter = new ToolStripMenuItem();
            tsCH2 = new ToolStripMenuItem();
            CH2visible = new ToolStripMenuItem();
            CH2color = new ToolStripMenuItem();
            toolStripMenuItem2 = new ToolStripSeparator();
            CH2SetOffset0 = new ToolStripMenuItem();
            CH2SetYDIV1 = new ToolStripMenuItem();
            toolStripMenuItem1 = new ToolStripSeparator();
            CH2SetParameter = new ToolStripMenuItem();
            toolStripMenuItem3 = new ToolStripSeparator();
            toolStripMenuItem9 = new ToolStripSeparator();
            tsCH4 = new ToolStripMenuItem();
            CH4visible = new ToolStripMenuItem();
            CH4color = new ToolStripMenuItem();
            toolStripMenuItem8 = new ToolStripSeparator();
            CH4SetOffset0 = new ToolStripMenuItem();
            CH4SetYDIV1 = new ToolStripMenuItem();
            toolStripMenuItem10 = new ToolStripSeparator();
            CH4SetParameter = new ToolStripMenuItem();
            toolStripMenuItem5 = new ToolStripSeparator();
            tsBottom = new ToolStrip();
            tsbtnWF = new ToolStripButton();
            tsbtnVP = new ToolStripButton();
            tsbtnQuit = new ToolStripButton();
            tsBtnVC = new ToolStripButton();
            edtCommand = new ToolStripTextBox();
            btnCMD = new ToolStripDropDownButton();
            menClear = new ToolStripMenuItem();
            menDEV = new ToolStripMenuItem();
            menRdPar = new ToolStripMenuItem();
            menWrPar = new ToolStripMenuItem();
            lblLiveSignal = new ToolStripLabel();
            guiTimer = new Timer(components);
            RestartTimer = new Timer(components);
            menStartPLCprogram = new ToolStripMenuItem();
            menStopPLCprogram = new ToolStripMenuItem();
            menReloadPLCprogram = new ToolStripMenuItem();
            toolStripMenuItem13 = new ToolStripSeparator();
            cmPLC = new ContextMenuStrip(components);
            cmForm = new ContextMenuStrip(components);
            toolStripSeparator1 = new ToolStripSeparator();
            menResetToDefaultLayoutToolStrip = new ToolStripMenuItem();
            tsTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(scMain)).BeginInit();
            scMain.Panel1.SuspendLayout();
            scMain.Panel2.SuspendLayout();
            scMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(scLeft)).BeginInit();
            scLeft.Panel2.SuspendLayout();
            scLeft.SuspendLayout();
            tsLUtop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(scRigth)).BeginInit();
            scRigth.Panel1.SuspendLayout();
            scRigth.Panel2.SuspendLayout();
            scRigth.SuspendLayout();
            tsRO.SuspendLayout();
            tsRU.SuspendLayout();
            tsBottom.SuspendLayout();
            cmPLC.SuspendLayout();
            cmForm.SuspendLayout();
            SuspendLayout();
            // 
            // tsTop
            // 
            tsTop.GripStyle = ToolStripGripStyle.Hidden;
            tsTop.ImageScalingSize = new Size(25, 25);
            tsTop.Items.AddRange(new ToolStripItem[] {
            tsbtnInbOnOff,
            btnA1,
            btnA2,
            btnA3,
            lblWDStatus,
            lblDeviceState,
            lblPower,
            lblMotion,
            lblLastError,
            lblAxisName,
            btnExForm,
            lblSAFerror,
            btnUserUnit,
            btnUserMode,
            lblPLCstatus,
            lblCodesys,
            lblIOB2});
            tsTop.Location = new Point(0, 0);
            tsTop.Margin = new Padding(6, 0, 0, 0);
            tsTop.Name = "tsTop";
            tsTop.Padding = new Padding(0, 0, 3, 0);
            tsTop.RenderMode = ToolStripRenderMode.System;
            tsTop.Size = new Size(1578, 41);
            tsTop.TabIndex = 1;
            tsTop.TabStop = true;
            tsTop.MouseHover += new EventHandler(tsTop_MouseHover);
            // 
            // tsbtnInbOnOff
            // 
            tsbtnInbOnOff.Image = global::DorveRel.Properties.Resources.off;
            tsbtnInbOnOff.ImageScaling = ToolStripItemImageScaling.None;
            tsbtnInbOnOff.ImageTransparentColor = Color.Magenta;
            tsbtnInbOnOff.Margin = new Padding(5, 2, 5, 3);
            tsbtnInbOnOff.Name = "tsbtnInbOnOff";
            tsbtnInbOnOff.Size = new Size(36, 36);
            tsbtnInbOnOff.MouseDown += new MouseEventHandler(tsbtnInbOnOff_MouseDown);
            // 
            // btnA1
            // 
            btnA1.DisplayStyle = ToolStripItemDisplayStyle.Text;
            btnA1.Image = ((Image)(resources.GetObject("btnA1.Image")));
            btnA1.ImageTransparentColor = Color.Magenta;
            btnA1.Margin = new Padding(5, 2, 5, 3);
            btnA1.Name = "btnA1";
            btnA1.Size = new Size(38, 36);
            btnA1.Text = "A1";
            btnA1.ToolTipText = "Start Axis 1 optimization";
            btnA1.MouseDown += new MouseEventHandler(btnA1_MouseDown);
            // 
            // btnA2
            // 
            btnA2.DisplayStyle = ToolStripItemDisplayStyle.Text;
            btnA2.Image = ((Image)(resources.GetObject("btnA2.Image")));
            btnA2.ImageTransparentColor = Color.Magenta;
            btnA2.Margin = new Padding(5, 2, 5, 3);
            btnA2.Name = "btnA2";
            btnA2.Size = new Size(38, 36);
            btnA2.Text = "A2";
            btnA2.ToolTipText = "Start Axis 2 optimization";
            btnA2.MouseDown += new MouseEventHandler(btnA2_MouseDown);
            // 
            // btnA3
            // 
            btnA3.DisplayStyle = ToolStripItemDisplayStyle.Text;
            btnA3.Image = ((Image)(resources.GetObject("btnA3.Image")));
            btnA3.ImageTransparentColor = Color.Magenta;
            btnA3.Margin = new Padding(5, 2, 5, 3);
            btnA3.Name = "btnA3";
            btnA3.Size = new Size(38, 36);
            btnA3.Text = "A3";
            btnA3.ToolTipText = "Start Axis 3 optimization";
            btnA3.MouseDown += new MouseEventHandler(btnA3_MouseDown);
            // 
            // lblWDStatus
            // 
            lblWDStatus.AutoSize = false;
            lblWDStatus.Margin = new Padding(4, 1, 0, 2);
            lblWDStatus.Name = "lblWDStatus";
            lblWDStatus.Padding = new Padding(4, 0, 0, 0);
            lblWDStatus.Size = new Size(28, 29);
            lblWDStatus.Text = "--";
            lblWDStatus.ToolTipText = "Watchdog Status PSD";
            lblWDStatus.MouseDown += new MouseEventHandler(lblWDStatus_MouseDown);
            // 
            // lblDeviceState
            // 
            lblDeviceState.Margin = new Padding(4, 1, 0, 2);
            lblDeviceState.Name = "lblDeviceState";
            lblDeviceState.Size = new Size(134, 38);
            lblDeviceState.Text = "DeviceState Sxx";
            lblDeviceState.ToolTipText = "Actual AxisState";
            // 
            // lblPower
            // 
            lblPower.Margin = new Padding(4, 1, 0, 2);
            lblPower.Name = "lblPower";
            lblPower.Size = new Size(60, 38);
            lblPower.Text = "Power";
            // 
            // lblMotion
            // 
            lblMotion.Margin = new Padding(4, 1, 0, 2);
            lblMotion.Name = "lblMotion";
            lblMotion.Size = new Size(57, 38);
            lblMotion.Text = "Move";
            // 
            // lblLastError
            // 
            lblLastError.Margin = new Padding(4, 1, 0, 2);
            lblLastError.Name = "lblLastError";
            lblLastError.Size = new Size(81, 38);
            lblLastError.Text = "LastError";
            lblLastError.MouseDown += new MouseEventHandler(lblLastError_MouseDown);
            // 
            // lblAxisName
            // 
            lblAxisName.DisplayStyle = ToolStripItemDisplayStyle.Text;
            lblAxisName.Name = "lblAxisName";
            lblAxisName.Size = new Size(26, 36);
            lblAxisName.Text = "--";
            // 
            // btnExForm
            // 
            btnExForm.Alignment = ToolStripItemAlignment.Right;
            btnExForm.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnExForm.Image = global::DorveRel.Properties.Resources.Maximize;
            btnExForm.ImageTransparentColor = Color.Magenta;
            btnExForm.Name = "btnExForm";
            btnExForm.Size = new Size(34, 36);
            btnExForm.Text = "Undock to full screen window";
            btnExForm.ToolTipText = "Undock to full screen window";
            btnExForm.MouseDown += new MouseEventHandler(btnExForm_MouseDown);
            // 
            // lblSAFerror
            // 
            lblSAFerror.Name = "lblSAFerror";
            lblSAFerror.Size = new Size(49, 36);
            lblSAFerror.Text = "SMC";
            // 
            // btnUserUnit
            // 
            btnUserUnit.DisplayStyle = ToolStripItemDisplayStyle.Text;
            btnUserUnit.Image = ((Image)(resources.GetObject("btnUserUnit.Image")));
            btnUserUnit.ImageTransparentColor = Color.Magenta;
            btnUserUnit.Name = "btnUserUnit";
            btnUserUnit.Size = new Size(86, 36);
            btnUserUnit.Text = "Unit: Incr";
            btnUserUnit.MouseDown += new MouseEventHandler(lblUserUnit_MouseDown);
            // 
            // btnUserMode
            // 
            btnUserMode.DisplayStyle = ToolStripItemDisplayStyle.Text;
            btnUserMode.Image = ((Image)(resources.GetObject("btnUserMode.Image")));
            btnUserMode.ImageTransparentColor = Color.Magenta;
            btnUserMode.Margin = new Padding(5, 1, 5, 2);
            btnUserMode.Name = "btnUserMode";
            btnUserMode.Size = new Size(87, 38);
            btnUserMode.Text = "Standard";
            btnUserMode.MouseDown += new MouseEventHandler(lblUserMode_MouseDown);
            // 
            // lblPLCstatus
            // 
            lblPLCstatus.Name = "lblPLCstatus";
            lblPLCstatus.Size = new Size(40, 36);
            lblPLCstatus.Text = "PLC";
            lblPLCstatus.Visible = false;
            lblPLCstatus.MouseDown += new MouseEventHandler(lblPLCstatus_MouseDown);
            // 
            // lblCodesys
            // 
            lblCodesys.DisplayStyle = ToolStripItemDisplayStyle.Image;
            lblCodesys.Image = global::DorveRel.Properties.Resources.CoDeSys;
            lblCodesys.ImageTransparentColor = Color.Magenta;
            lblCodesys.Name = "lblCodesys";
            lblCodesys.Size = new Size(34, 36);
            lblCodesys.Text = "lblCodesys";
            lblCodesys.ToolTipText = "CODESYS is active";
            lblCodesys.Visible = false;
            // 
            // lblIOB2
            // 
            lblIOB2.Name = "lblIOB2";
            lblIOB2.Size = new Size(16, 36);
            lblIOB2.Text = "|";
            // 
            // scMain
            // 
            scMain.BorderStyle = BorderStyle.FixedSingle;
            scMain.Dock = DockStyle.Fill;
            scMain.Location = new Point(0, 41);
            scMain.Margin = new Padding(4, 5, 4, 5);
            scMain.MinimumSize = new Size(562, 375);
            scMain.Name = "scMain";
            scMain.Panel1.Controls.Add(scLeft);
            scMain.Panel1MinSize = 250;
            scMain.Panel2.Controls.Add(scRigth);
            scMain.Panel2MinSize = 250;
            scMain.Size = new Size(2367, 1401);
            scMain.SplitterDistance = 1170;
            scMain.SplitterWidth = 6;
            scMain.TabIndex = 3;
            // 
            // scLeft
            // 
            scLeft.BorderStyle = BorderStyle.FixedSingle;
            scLeft.Dock = DockStyle.Fill;
            scLeft.Location = new Point(0, 0);
            scLeft.Margin = new Padding(4, 5, 4, 5);
            scLeft.MinimumSize = new Size(450, 437);
            scLeft.Name = "scLeft";
            scLeft.Orientation = Orientation.Horizontal;
            scLeft.Panel1.AutoScroll = true;
            scLeft.Panel1.AutoScrollMinSize = new Size(300, 200);
            scLeft.Panel1.BackColor = Color.White;
            scLeft.Panel1.BackgroundImageLayout = ImageLayout.None;
            scLeft.Panel1.Cursor = Cursors.Cross;
            scLeft.Panel1MinSize = 250;
            scLeft.Panel2.AutoScroll = true;
            scLeft.Panel2.AutoScrollMinSize = new Size(200, 200);
            scLeft.Panel2.BackColor = Color.White;
            scLeft.Panel2.BackgroundImageLayout = ImageLayout.Zoom;
            scLeft.Panel2.Controls.Add(tsLUtop);
            scLeft.Panel2MinSize = 250;
            scLeft.Size = new Size(1170, 1401);
            scLeft.SplitterDistance = 660;
            scLeft.SplitterWidth = 6;
            scLeft.TabIndex = 0;
            // 
            // tsLUtop
            // 
            tsLUtop.BackgroundImageLayout = ImageLayout.Stretch;
            tsLUtop.GripStyle = ToolStripGripStyle.Hidden;
            tsLUtop.ImageScalingSize = new Size(25, 25);
            tsLUtop.Items.AddRange(new ToolStripItem[] {
            btnShowCmdList,
            btnShowOptParView,
            btnAutoTuning,
            btnSsaSettings});
            tsLUtop.Location = new Point(0, 0);
            tsLUtop.Name = "tsLUtop";
            tsLUtop.Padding = new Padding(0, 0, 3, 0);
            tsLUtop.RenderMode = ToolStripRenderMode.Professional;
            tsLUtop.Size = new Size(1168, 38);
            tsLUtop.TabIndex = 1;
            tsLUtop.TabStop = true;
            tsLUtop.Text = "toolStrip2";
            tsLUtop.MouseHover += new EventHandler(tsLU_MouseHover);
            // 
            // btnShowCmdList
            // 
            btnShowCmdList.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnShowCmdList.Image = global::DorveRel.Properties.Resources.tool2;
            btnShowCmdList.ImageTransparentColor = Color.Magenta;
            btnShowCmdList.Margin = new Padding(5, 2, 5, 3);
            btnShowCmdList.Name = "btnShowCmdList";
            btnShowCmdList.Size = new Size(34, 29);
            btnShowCmdList.ToolTipText = "Show command / message list ";
            btnShowCmdList.Click += new EventHandler(btnShowCmdList_Click);
            // 
            // btnShowOptParView
            // 
            btnShowOptParView.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnShowOptParView.Image = global::DorveRel.Properties.Resources.Tools2;
            btnShowOptParView.ImageTransparentColor = Color.Magenta;
            btnShowOptParView.Margin = new Padding(5, 2, 5, 3);
            btnShowOptParView.Name = "btnShowOptParView";
            btnShowOptParView.Size = new Size(34, 29);
            btnShowOptParView.Text = "toolStripButton1";
            btnShowOptParView.ToolTipText = "Show optimization page";
            btnShowOptParView.Click += new EventHandler(btnShowOptParView_Click);
            // 
            // btnSsaSettings
            // 
            btnSsaSettings.BackColor = Color.FromArgb(255, 255, 128);
            btnSsaSettings.DisplayStyle = ToolStripItemDisplayStyle.Text;
            btnSsaSettings.Font = new Font("Segoe UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            btnSsaSettings.Image = global::DorveRel.Properties.Resources.iScope;
            btnSsaSettings.ImageTransparentColor = Color.Magenta;
            btnSsaSettings.Margin = new Padding(5, 2, 5, 3);
            btnSsaSettings.Name = "btnSsaSettings";
            btnSsaSettings.Size = new Size(43, 35);
            btnSsaSettings.Text = "FA";
            btnSsaSettings.ToolTipText = "Show SSA settings page";
            btnSsaSettings.Visible = false;
            btnSsaSettings.MouseDown += new MouseEventHandler(btnShowSsaSettings_MouseDown);
            // 
            // btnAutoTuning
            // 
            btnAutoTuning.BackColor = Color.FromArgb(255, 255, 128);
            btnAutoTuning.DisplayStyle = ToolStripItemDisplayStyle.Text;
            btnAutoTuning.Image = ((Image)(resources.GetObject("btnAutoTuning.Image")));
            btnAutoTuning.ImageTransparentColor = Color.Magenta;
            btnAutoTuning.Margin = new Padding(5, 2, 5, 3);
            btnAutoTuning.Name = "btnAutoTuning";
            btnAutoTuning.Size = new Size(36, 29);
            btnAutoTuning.Text = "AT";
            btnAutoTuning.ToolTipText = "Show Auto tuning view";
            btnAutoTuning.MouseDown += new MouseEventHandler(btnShowPlantIdent_MouseDown);
            // 
            // scRigth
            // 
            scRigth.BorderStyle = BorderStyle.FixedSingle;
            scRigth.Dock = DockStyle.Fill;
            scRigth.Location = new Point(0, 0);
            scRigth.Margin = new Padding(4, 5, 4, 5);
            scRigth.Name = "scRigth";
            scRigth.Orientation = Orientation.Horizontal;
            scRigth.Panel1.BackColor = Color.White;
            scRigth.Panel1.BackgroundImageLayout = ImageLayout.Stretch;
            scRigth.Panel1.Controls.Add(tsRO);
            scRigth.Panel2.AutoScroll = true;
            scRigth.Panel2.BackColor = Color.White;
            scRigth.Panel2.Controls.Add(tsRU);
            scRigth.Size = new Size(1191, 1401);
            scRigth.SplitterDistance = 660;
            scRigth.SplitterWidth = 6;
            scRigth.TabIndex = 0;
            // 
            // tsRO
            // 
            tsRO.BackgroundImageLayout = ImageLayout.Stretch;
            tsRO.Dock = DockStyle.Right;
            tsRO.ImageScalingSize = new Size(25, 25);
            tsRO.Items.AddRange(new ToolStripItem[] {
            btnUploadError});
            tsRO.Location = new Point(736, 0);
            tsRO.Name = "tsRO";
            tsRO.Padding = new Padding(0, 0, 3, 0);
            tsRO.RenderMode = ToolStripRenderMode.System;
            tsRO.Size = new Size(48, 442);
            tsRO.TabIndex = 1;
            tsRO.Text = "toolStrip2";
            tsRO.Visible = false;
            // 
            // btnUploadError
            // 
            btnUploadError.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnUploadError.Image = global::DorveRel.Properties.Resources.ERROR;
            btnUploadError.ImageTransparentColor = Color.Magenta;
            btnUploadError.Name = "btnUploadError";
            btnUploadError.Size = new Size(30, 29);
            btnUploadError.Text = "toolStripButton1";
            btnUploadError.ToolTipText = "Upload error history from PSD";
            btnUploadError.Click += new EventHandler(btnUploadError_Click);
            // 
            // tsRU
            // 
            tsRU.BackgroundImageLayout = ImageLayout.Stretch;
            tsRU.Dock = DockStyle.Right;
            tsRU.ImageScalingSize = new Size(25, 25);
            tsRU.Items.AddRange(new ToolStripItem[] {
            btnSetup1,
            btnSetup2});
            tsRU.Location = new Point(741, 0);
            tsRU.Name = "tsRU";
            tsRU.Padding = new Padding(0, 0, 3, 0);
            tsRU.RenderMode = ToolStripRenderMode.System;
            tsRU.Size = new Size(49, 497);
            tsRU.TabIndex = 1;
            tsRU.Text = "toolStrip2";
            tsRU.Visible = false;
            // 
            // btnSetup1
            // 
            btnSetup1.DisplayStyle = ToolStripItemDisplayStyle.Text;
            btnSetup1.Image = ((Image)(resources.GetObject("btnSetup1.Image")));
            btnSetup1.ImageTransparentColor = Color.Magenta;
            btnSetup1.Name = "btnSetup1";
            btnSetup1.Size = new Size(42, 29);
            btnSetup1.Text = "1";
            btnSetup1.ToolTipText = "Show jog setup view";
            btnSetup1.Click += new EventHandler(btnSetup1_Click);
            // 
            // btnSetup2
            // 
            btnSetup2.BackColor = Color.Yellow;
            btnSetup2.DisplayStyle = ToolStripItemDisplayStyle.Text;
            btnSetup2.Image = ((Image)(resources.GetObject("btnSetup2.Image")));
            btnSetup2.ImageTransparentColor = Color.Magenta;
            btnSetup2.Name = "btnSetup2";
            btnSetup2.Size = new Size(42, 29);
            btnSetup2.Text = "2";
            btnSetup2.ToolTipText = "Show profile viewer mode";
            btnSetup2.Click += new EventHandler(btnSetup2_Click);
            // 
            // tsScope
            // 
            tsScope.DropDownItems.AddRange(new ToolStripItem[] {
            scopeSetBackGroundColor,
            scopeSetGridColor,
            scopeShowInsideInfo,
            toolStripMenuItem11,
            startToolStripMenuItem,
            stopToolStripMenuItem});
            tsScope.Name = "tsScope";
            tsScope.Size = new Size(106, 22);
            tsScope.Text = "Scope";
            // 
            // scopeSetBackGroundColor
            // 
            scopeSetBackGroundColor.Name = "scopeSetBackGroundColor";
            scopeSetBackGroundColor.Size = new Size(299, 34);
            scopeSetBackGroundColor.Text = "Set BackGroundColor";
            // 
            // scopeSetGridColor
            // 
            scopeSetGridColor.Name = "scopeSetGridColor";
            scopeSetGridColor.Size = new Size(299, 34);
            scopeSetGridColor.Text = "Set GridColor";
            // 
            // scopeShowInsideInfo
            // 
            scopeShowInsideInfo.Checked = true;
            scopeShowInsideInfo.CheckState = CheckState.Checked;
            scopeShowInsideInfo.Name = "scopeShowInsideInfo";
            scopeShowInsideInfo.Size = new Size(299, 34);
            scopeShowInsideInfo.Text = "Show info inside Scope";
            // 
            // toolStripMenuItem11
            // 
            toolStripMenuItem11.Name = "toolStripMenuItem11";
            toolStripMenuItem11.Size = new Size(296, 6);
            // 
            // startToolStripMenuItem
            // 
            startToolStripMenuItem.Name = "startToolStripMenuItem";
            startToolStripMenuItem.Size = new Size(299, 34);
            startToolStripMenuItem.Text = "Start";
            // 
            // stopToolStripMenuItem
            // 
            stopToolStripMenuItem.Name = "stopToolStripMenuItem";
            stopToolStripMenuItem.Size = new Size(299, 34);
            stopToolStripMenuItem.Text = "Stop";
            // 
            // toolStripMenuItem4
            // 
            toolStripMenuItem4.Name = "toolStripMenuItem4";
            toolStripMenuItem4.Size = new Size(103, 6);
            // 
            // toolStripMenuItem6
            // 
            toolStripMenuItem6.Name = "toolStripMenuItem6";
            toolStripMenuItem6.Size = new Size(210, 6);
            // 
            // CH1SetOffset0
            // 
            CH1SetOffset0.Name = "CH1SetOffset0";
            CH1SetOffset0.Size = new Size(213, 22);
            CH1SetOffset0.Text = "Set Offset = 0";
            // 
            // CH1SetYDIV1
            // 
            CH1SetYDIV1.Name = "CH1SetYDIV1";
            CH1SetYDIV1.Size = new Size(213, 22);
            CH1SetYDIV1.Text = "Set YDIV = 1";
            // 
            // toolStripMenuItem7
            // 
            toolStripMenuItem7.Name = "toolStripMenuItem7";
            toolStripMenuItem7.Size = new Size(210, 6);
            // 
            // CH1SetParameter
            // 
            CH1SetParameter.Name = "CH1SetParameter";
            CH1SetParameter.Size = new Size(213, 22);
            CH1SetParameter.Text = "Set CH Object / Parameter";
            CH1SetParameter.Click += new EventHandler(CH1SetParameter_Click);
            // 
            // tsCH2
            // 
            tsCH2.DropDownItems.AddRange(new ToolStripItem[] {
            CH2visible,
            CH2color,
            toolStripMenuItem2,
            CH2SetOffset0,
            CH2SetYDIV1,
            toolStripMenuItem1,
            CH2SetParameter});
            tsCH2.Name = "tsCH2";
            tsCH2.Size = new Size(106, 22);
            tsCH2.Text = "CH 2";
            // 
            // CH2visible
            // 
            CH2visible.Name = "CH2visible";
            CH2visible.Size = new Size(321, 34);
            CH2visible.Text = "Visible";
            // 
            // CH2color
            // 
            CH2color.Name = "CH2color";
            CH2color.Size = new Size(321, 34);
            CH2color.Text = "Set Color";
            // 
            // toolStripMenuItem2
            // 
            toolStripMenuItem2.Name = "toolStripMenuItem2";
            toolStripMenuItem2.Size = new Size(318, 6);
            // 
            // CH2SetOffset0
            // 
            CH2SetOffset0.Name = "CH2SetOffset0";
            CH2SetOffset0.Size = new Size(321, 34);
            CH2SetOffset0.Text = "Set Offset = 0";
            // 
            // CH2SetYDIV1
            // 
            CH2SetYDIV1.Name = "CH2SetYDIV1";
            CH2SetYDIV1.Size = new Size(321, 34);
            CH2SetYDIV1.Text = "Set YDIV = 1";
            // 
            // toolStripMenuItem1
            // 
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            toolStripMenuItem1.Size = new Size(318, 6);
            // 
            // CH2SetParameter
            // 
            CH2SetParameter.Name = "CH2SetParameter";
            CH2SetParameter.Size = new Size(321, 34);
            CH2SetParameter.Text = "Set CH Object / Parameter";
            CH2SetParameter.Click += new EventHandler(CH2SetParameter_Click);
            // 
            // toolStripMenuItem3
            // 
            toolStripMenuItem3.Name = "toolStripMenuItem3";
            toolStripMenuItem3.Size = new Size(210, 6);
            // 
            // toolStripMenuItem9
            // 
            toolStripMenuItem9.Name = "toolStripMenuItem9";
            toolStripMenuItem9.Size = new Size(210, 6);
            // 
            // tsCH4
            // 
            tsCH4.DropDownItems.AddRange(new ToolStripItem[] {
            CH4visible,
            CH4color,
            toolStripMenuItem8,
            CH4SetOffset0,
            CH4SetYDIV1,
            toolStripMenuItem10,
            CH4SetParameter});
            tsCH4.Name = "tsCH4";
            tsCH4.Size = new Size(106, 22);
            tsCH4.Text = "CH 4";
            // 
            // CH4visible
            // 
            CH4visible.Name = "CH4visible";
            CH4visible.Size = new Size(321, 34);
            CH4visible.Text = "Visible";
            // 
            // CH4color
            // 
            CH4color.Name = "CH4color";
            CH4color.Size = new Size(321, 34);
            CH4color.Text = "Set Color";
            // 
            // toolStripMenuItem8
            // 
            toolStripMenuItem8.Name = "toolStripMenuItem8";
            toolStripMenuItem8.Size = new Size(318, 6);
            // 
            // CH4SetOffset0
            // 
            CH4SetOffset0.Name = "CH4SetOffset0";
            CH4SetOffset0.Size = new Size(321, 34);
            CH4SetOffset0.Text = "Set Offset = 0";
            // 
            // CH4SetYDIV1
            // 
            CH4SetYDIV1.Name = "CH4SetYDIV1";
            CH4SetYDIV1.Size = new Size(321, 34);
            CH4SetYDIV1.Text = "Set YDIV = 1";
            // 
            // toolStripMenuItem10
            // 
            toolStripMenuItem10.Name = "toolStripMenuItem10";
            toolStripMenuItem10.Size = new Size(318, 6);
            // 
            // CH4SetParameter
            // 
            CH4SetParameter.Name = "CH4SetParameter";
            CH4SetParameter.Size = new Size(321, 34);
            CH4SetParameter.Text = "Set CH Object / Parameter";
            CH4SetParameter.Click += new EventHandler(CH4SetParameter_Click);
            // 
            // toolStripMenuItem5
            // 
            toolStripMenuItem5.Name = "toolStripMenuItem5";
            toolStripMenuItem5.Size = new Size(103, 6);
            // 
            // tsBottom
            // 
            tsBottom.Dock = DockStyle.Bottom;
            tsBottom.GripMargin = new Padding(0);
            tsBottom.GripStyle = ToolStripGripStyle.Hidden;
            tsBottom.ImageScalingSize = new Size(25, 25);
            tsBottom.Items.AddRange(new ToolStripItem[] {
            tsbtnWF,
            tsbtnQuit,
            tsbtnVP,
            tsBtnVC,
            edtCommand,
            btnCMD,
            lblLiveSignal});
            tsBottom.Location = new Point(0, 1491);
            tsBottom.Name = "tsBottom";
            tsBottom.Padding = new Padding(0, 0, 3, 0);
            tsBottom.RenderMode = ToolStripRenderMode.Professional;
            tsBottom.Size = new Size(2367, 57);
            tsBottom.TabIndex = 4;
            tsBottom.TabStop = true;
            tsBottom.Text = "tsBottom";
            tsBottom.MouseHover += new EventHandler(tsBottom_MouseHover);
            // 
            // tsbtnWF
            // 
            tsbtnWF.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbtnWF.Image = global::DorveRel.Properties.Resources.WF1;
            tsbtnWF.ImageTransparentColor = Color.Magenta;
            tsbtnWF.Margin = new Padding(5, 2, 5, 3);
            tsbtnWF.Name = "tsbtnWF";
            tsbtnWF.Size = new Size(34, 31);
            tsbtnWF.Text = "toolStripButton14";
            tsbtnWF.ToolTipText = "Write Flash";
            tsbtnWF.Click += new EventHandler(tsbtnWF_Click);
            // 
            // tsbtnVP
            // 
            tsbtnVP.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbtnVP.Image = global::DorveRel.Properties.Resources.VP1;
            tsbtnVP.ImageTransparentColor = Color.Magenta;
            tsbtnVP.Margin = new Padding(5, 2, 5, 3);
            tsbtnVP.Name = "tsbtnVP";
            tsbtnVP.Size = new Size(34, 31);
            tsbtnVP.Text = "VP - Valid Parameter";
            tsbtnVP.ToolTipText = "Valid parameter";
            tsbtnVP.Click += new EventHandler(tsbtnVP_Click);
            // 
            // tsbtnQuit
            // 
            tsbtnQuit.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbtnQuit.Image = global::DorveRel.Properties.Resources.qt;
            tsbtnQuit.ImageTransparentColor = Color.Magenta;
            tsbtnQuit.Margin = new Padding(5, 2, 5, 3);
            tsbtnQuit.Name = "tsbtnQuit";
            tsbtnQuit.Size = new Size(34, 31);
            tsbtnQuit.Text = "toolStripButton13";
            tsbtnQuit.ToolTipText = "Quit";
            tsbtnQuit.Click += new EventHandler(tsbtnQuit_Click);
            // 
            // tsBtnVC
            // 
            tsBtnVC.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsBtnVC.Image = global::DorveRel.Properties.Resources.VC;
            tsBtnVC.ImageTransparentColor = Color.Magenta;
            tsBtnVC.Margin = new Padding(5, 2, 5, 3);
            tsBtnVC.Name = "tsBtnVC";
            tsBtnVC.Size = new Size(34, 31);
            tsBtnVC.Text = "toolStripButton1";
            tsBtnVC.ToolTipText = "Valid Configuration";
            tsBtnVC.Click += new EventHandler(tsBtnVC_Click);
            // 
            // edtCommand
            // 
            edtCommand.AutoSize = false;
            edtCommand.BackColor = Color.FromArgb(128, 255, 255);
            edtCommand.MaxLength = 100;
            edtCommand.Name = "edtCommand";
            edtCommand.Size = new Size(373, 31);
            edtCommand.TextBox.MinimumSize = edtCommand.Size; // Mono lays a hosted TextBox out at its preferred width, 0 there
            edtCommand.ToolTipText = "Input optimization or terminal command here";
            edtCommand.KeyDown += new KeyEventHandler(edtCommand_KeyDown);
            // 
            // btnCMD
            // 
            btnCMD.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnCMD.DropDownItems.AddRange(new ToolStripItem[] {
            menClear,
            menDEV});
            btnCMD.Image = global::DorveRel.Properties.Resources.Tools2;
            btnCMD.ImageTransparentColor = Color.Magenta;
            btnCMD.Margin = new Padding(5, 2, 0, 5);
            btnCMD.Name = "btnCMD";
            btnCMD.Size = new Size(43, 29);
            btnCMD.Text = "cmd";
            btnCMD.DropDownOpening += new EventHandler(btnCMD_DropDownOpening);
            // 
            // menClear
            // 
            menClear.Name = "menClear";
            menClear.Size = new Size(277, 34);
            menClear.Text = "Clear command list";
            menClear.Click += new EventHandler(menClear_Click);
            // 
            // menDEV
            // 
            menDEV.BackColor = Color.FromArgb(255, 128, 0);
            menDEV.DropDownItems.AddRange(new ToolStripItem[] {
            menRdPar,
            menWrPar});
            menDEV.Name = "menDEV";
            menDEV.Size = new Size(277, 34);
            menDEV.Text = "Developer Funktions";
            // 
            // menRdPar
            // 
            menRdPar.Name = "menRdPar";
            menRdPar.Size = new Size(338, 34);
            menRdPar.Text = "Rd parameter cmd template";
            menRdPar.Click += new EventHandler(menRdPar_Click);
            // 
            // menWrPar
            // 
            menWrPar.Name = "menWrPar";
            menWrPar.Size = new Size(338, 34);
            menWrPar.Text = "Wr parameter cmd template";
            menWrPar.Click += new EventHandler(menWrPar_Click);
            // 
            // lblLiveSignal
            // 
            lblLiveSignal.Alignment = ToolStripItemAlignment.Right;
            lblLiveSignal.Name = "lblLiveSignal";
            lblLiveSignal.Size = new Size(20, 31);
            lblLiveSignal.Text = "*";
            // 
            // guiTimer
            // 
            guiTimer.Tick += new EventHandler(guiTimer_Tick);
            // 
            // RestartTimer
            // 
            RestartTimer.Tick += new EventHandler(RestartTimer_Tick);
            // 
            // menStartPLCprogram
            // 
            menStartPLCprogram.Name = "menStartPLCprogram";
            menStartPLCprogram.Size = new Size(246, 32);
            menStartPLCprogram.Text = "Start PLC program";
            menStartPLCprogram.Click += new EventHandler(menStartPLCprogram_Click);
            // 
            // menStopPLCprogram
            // 
            menStopPLCprogram.Name = "menStopPLCprogram";
            menStopPLCprogram.Size = new Size(246, 32);
            menStopPLCprogram.Text = "Stop PLC program";
            menStopPLCprogram.Click += new EventHandler(menStopPLCprogram_Click);
            // 
            // menReloadPLCprogram
            // 
            menReloadPLCprogram.Name = "menReloadPLCprogram";
            menReloadPLCprogram.Size = new Size(246, 32);
            menReloadPLCprogram.Text = "Reload PLC program";
            menReloadPLCprogram.Click += new EventHandler(menReloadPLCprogram_Click);
            // 
            // toolStripMenuItem13
            // 
            toolStripMenuItem13.Name = "toolStripMenuItem13";
            toolStripMenuItem13.Size = new Size(243, 6);
            // 
            // cmPLC
            // 
            cmPLC.ImageScalingSize = new Size(20, 20);
            cmPLC.Items.AddRange(new ToolStripItem[] {
            menStartPLCprogram,
            menStopPLCprogram,
            menReloadPLCprogram,
            toolStripMenuItem13});
            cmPLC.Name = "cmPLC";
            cmPLC.Size = new Size(247, 106);
            // 
            // cmForm
            // 
            cmForm.ImageScalingSize = new Size(20, 20);
            cmForm.Items.AddRange(new ToolStripItem[] {
            toolStripSeparator1,
            menResetToDefaultLayoutToolStrip});
            cmForm.Name = "cmForm";
            cmForm.Size = new Size(263, 42);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(259, 6);
            // 
            // menResetToDefaultLayoutToolStrip
            // 
            menResetToDefaultLayoutToolStrip.Name = "menResetToDefaultLayoutToolStrip";
            menResetToDefaultLayoutToolStrip.Size = new Size(262, 32);
            menResetToDefaultLayoutToolStrip.Text = "Reset to default layout";
            menResetToDefaultLayoutToolStrip.Click += new EventHandler(menResetToDefaultLayoutToolStrip_Click);
            // 
            // PSD_OPT_MainView
            // 
            AutoScaleDimensions = new SizeF(9F, 20F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.Add(scMain);
            Controls.Add(tsTop);
            Controls.Add(tsBottom);
            Margin = new Padding(4, 5, 4, 5);
            Name = "PSD_OPT_MainView";
            Size = new Size(1578, 1032);
            Resize += new EventHandler(PSD_OPT_MainView_Resize);
            tsTop.ResumeLayout(false);
            tsTop.PerformLayout();
            scMain.Panel1.ResumeLayout(false);
            scMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(scMain)).EndInit();
            scMain.ResumeLayout(false);
            scLeft.Panel2.ResumeLayout(false);
            scLeft.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(scLeft)).EndInit();
            scLeft.ResumeLayout(false);
            tsLUtop.ResumeLayout(false);
            tsLUtop.PerformLayout();
            scRigth.Panel1.ResumeLayout(false);
            scRigth.Panel1.PerformLayout();
            scRigth.Panel2.ResumeLayout(false);
            scRigth.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(scRigth)).EndInit();
            scRigth.ResumeLayout(false);
            tsRO.ResumeLayout(false);
            tsRO.PerformLayout();
            tsRU.ResumeLayout(false);
            tsRU.PerformLayout();
            tsBottom.ResumeLayout(false);
            tsBottom.PerformLayout();
            cmPLC.ResumeLayout(false);
            cmForm.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Top strip with the on/off switch, the axis buttons and the status labels; its background
        /// colour is the neutral colour the code restores on labels and axis buttons.
        /// </summary>
        private ToolStrip tsTop;
        private SplitContainer scMain;
        /// <summary>
        /// Right-hand split: the status view goes in the upper panel and the setup view in the
        /// lower one.
        /// </summary>
        private SplitContainer scRigth;
        private ToolStrip tsBottom;
        public ToolStripButton tsbtnInbOnOff;
        public ToolStrip tsLUtop;
        public ToolStrip tsRO;
        public ToolStrip tsRU;
        /// <summary>
        /// Command box; it accepts at most 100 typed characters, and its KeyDown handler drives the
        /// history and command execution.
        /// </summary>
        public ToolStripTextBox edtCommand;
        public ToolStripButton tsbtnQuit;
        public ToolStripButton tsbtnWF;
        /// <summary>
        /// Its image is swapped between two images by the ResetVCBTN and SetVCBTN GUI requests.
        /// </summary>
        public ToolStripButton tsbtnVP;
        /// <summary>
        /// Refresh timer; it is started only through GUI_TIMER_START and stopped at the start of
        /// every pass.
        /// </summary>
        private Timer guiTimer;
        private ToolStripButton btnShowCmdList;
        /// <summary>
        /// Left-hand split: the scope draws into the upper panel, and the lower panel hosts the
        /// view chosen by GUI_SetOptShowMode.
        /// </summary>
        public SplitContainer scLeft;
        private ContextMenuStrip cmScope;
        private ToolStripMenuItem tsScope;
        private ToolStripMenuItem scopeSetBackGroundColor;
        private ToolStripMenuItem scopeSetGridColor;
        private ToolStripMenuItem scopeShowInsideInfo;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripMenuItem tsCH2;
        private ToolStripMenuItem tsCH3;
        private ToolStripMenuItem tsCH4;
        private ToolStripSeparator toolStripMenuItem5;
        private ToolStripMenuItem CH2visible;
        private ToolStripMenuItem CH2color;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem CH4visible;
        private ToolStripMenuItem CH4color;
        private ToolStripSeparator toolStripMenuItem8;
        private ToolStripMenuItem tsCH1;
        private ToolStripSeparator toolStripMenuItem6;
        private ToolStripMenuItem CH1SetOffset0;
        private ToolStripMenuItem CH1SetYDIV1;
        private ToolStripSeparator toolStripMenuItem7;
        private ToolStripMenuItem CH1SetParameter;
        private ToolStripMenuItem CH2SetOffset0;
        private ToolStripMenuItem CH2SetYDIV1;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem CH2SetParameter;
        private ToolStripSeparator toolStripMenuItem9;
        private ToolStripMenuItem CH4SetOffset0;
        private ToolStripMenuItem CH4SetYDIV1;
        private ToolStripSeparator toolStripMenuItem10;
        private ToolStripMenuItem CH4SetParameter;
        private ToolStripSeparator toolStripMenuItem11;
        private ToolStripMenuItem startToolStripMenuItem;
        private ToolStripMenuItem stopToolStripMenuItem;
        private ToolStripDropDownButton btnCMD;
        private ToolStripButton btnSetup1;
        private ToolStripButton btnSetup2;
        /// <summary>
        /// Watchdog label; Ctrl plus a right click on it toggles the watchdog.
        /// </summary>
        private ToolStripLabel lblWDStatus;
        private ToolStripButton btnShowOptParView;
        private ToolStripLabel lblDeviceState;
        private ToolStripLabel lblPower;
        private ToolStripLabel lblMotion;
        /// <summary>
        /// Error label whose Tag holds the current error item, or null; a click opens the error
        /// list for that item.
        /// </summary>
        private ToolStripLabel lblLastError;
        private ToolStripButton btnUploadError;
        private ToolStripButton tsBtnVC;
        private ToolStripButton btnSsaSettings;
        private ToolStripButton btnA1;
        private ToolStripButton btnA2;
        private ToolStripButton btnA3;
        private ToolStripLabel lblAxisName;
        /// <summary>
        /// One-shot timer armed by GUI_RestartWithNewAxis; it stops itself on its first tick.
        /// </summary>
        private Timer RestartTimer;
        public ToolStripButton btnAutoTuning;
        private ToolStripButton btnExForm;
        private ToolStripLabel lblSAFerror;
        /// <summary>
        /// PLC status label, hidden unless the device reports PLC programmability.
        /// </summary>
        private ToolStripLabel lblPLCstatus;
        private ContextMenuStrip cmPLC;
        private ToolStripMenuItem menStartPLCprogram;
        private ToolStripMenuItem menStopPLCprogram;
        private ToolStripMenuItem menReloadPLCprogram;
        private ToolStripSeparator toolStripMenuItem13;
        private ToolStripButton lblCodesys;
        /// <summary>
        /// Live signal label; GUI_LiveSignal flips it between two marks and GUI_CleanUp blanks it.
        /// </summary>
        private ToolStripLabel lblLiveSignal;
        public ToolStripLabel lblIOB2;
        /// <summary>
        /// Layout menu opened by a right click on the undock button; it holds the
        /// reset-to-default-layout item.
        /// </summary>
        private ContextMenuStrip cmForm;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem menResetToDefaultLayoutToolStrip;
        /// <summary>
        /// Developer submenu with the parameter templates; its visibility is rechecked each time
        /// the command menu opens.
        /// </summary>
        private ToolStripMenuItem menDEV;
        private ToolStripMenuItem menClear;
        private ToolStripMenuItem menRdPar;
        private ToolStripMenuItem menWrPar;
        private ToolStripButton btnUserMode;
        /// <summary>
        /// User-unit button; its text and colour are set by GUI_UU_ShowState, and its click handler
        /// toggles or refreshes user units.
        /// </summary>
        public ToolStripButton btnUserUnit;

        #endregion Designer
    }
}
