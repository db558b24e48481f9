/*
 * A WinForms user control with the per-axis operator buttons: setup mode, motor power, jog, home,
 * stop, test move, profile player, brake and load control. It never drives hardware itself.
 * Handlers either set flags on the shared action-request object (motor power, jog) or hand a
 * command id plus a label to the configuration core's ExecuteCmdArgs delegate via FRMexecuteCmd.
 * Whether each button is enabled and what it says is derived from the shared status object. Owners
 * refresh the control by calling DisableAll, GUI_EnableSetupOn, GUI_ShowBrakeState,
 * GUI_ShowTestMoveState and JOG_ResetMode. The main view's own auto-tuning button is enabled and
 * disabled in step with this control's.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DorveRel.Properties;


namespace DorveRel
{
    public partial class PSD_OPT_InbView : UserControl
    {
        /// <summary>
        /// Supplies the dev-mode flag and the ExecuteCmdArgs delegate that every command goes
        /// through.
        /// </summary>
        private PSD_CFG_Core cfgcore;

        /// <summary>
        /// Held so this control can switch the main view's display and keep its auto-tuning button
        /// in sync; it must not be null, because DisableAll dereferences it.
        /// </summary>
        private PSD_OPT_MainView theMainView;

        /// <summary>
        /// Shared status read by every enable decision; GUI_LC_WarningShown is also written back
        /// into it.
        /// </summary>
        PSD_OPT_Status actstatus;

        /// <summary>
        /// Shared request flags (MotorPowerOnOff, JogPlus, JogMinus, JogStop) that this control
        /// only ever sets to true.
        /// </summary>
        private PSD_onl_ActionRequest ActionRequest;

        /// <summary>
        /// When true, a left press on either jog button requests a stop instead of a new jog;
        /// within this class it is only cleared, by JOG_ResetMode.
        /// </summary>
        public bool JOG_IsActive = false;

       
        /// <summary>
        /// The references are stored before DisableAll runs, because DisableAll reads actstatus and
        /// theMainView; the control therefore starts with every action disabled.
        /// </summary>
        public PSD_OPT_InbView(PSD_OPT_MainView optMainView, PSD_CFG_Core refCore, PSD_onl_ActionRequest actReq, PSD_OPT_Status actStatus)
        {
            InitializeComponent();
            cfgcore = refCore;
            ActionRequest = actReq;
            actstatus = actStatus;
            theMainView = optMainView;

            DisableAll();
            GUI_Init();
        }


        /// <summary>
        /// Sets tooltips only for buttons whose mouse handlers treat left and right clicks
        /// differently, plus home, stop and setup; the load-control and auto-tuning tooltips come
        /// from the designer.
        /// </summary>
        public void GUI_Init()
        {
            string txt;
            txt = "left: Start test move" + System.Environment.NewLine +
                "Right: Edit test move settings";
            toolTip.SetToolTip(this.btnStartTestMove, txt);

            txt = "Execute home command";
            toolTip.SetToolTip(this.btnHome, txt);

            txt = "Execute stop move command";
            toolTip.SetToolTip(this.btnStopMove, txt);


            txt = "Left: Execute jog- command" + System.Environment.NewLine +
                "Right: Edit jog settings";
            toolTip.SetToolTip(this.btnJogMinus, txt);

            txt = "Left: Execute jog+ command" + System.Environment.NewLine +
                "Right: Edit jog settings";
            toolTip.SetToolTip(this.btnJogPlus, txt);

            txt = "Activate/ Deactivate setup mode";
            toolTip.SetToolTip(this.btnSetupOnOff, txt);
        }




        private void PSD_OPT_InbView_Load(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Puts the control into its all-off state. Load-control buttons are hidden rather than
        /// disabled. Clearing GUI_LC_WarningShown makes the load-control warning appear again on
        /// the next power-on or load-control toggle.
        /// </summary>
        public void DisableAll()
        {
            bool EN = false;
            this.pnlSetupMode.BackColor = Color.Transparent;
            this.pnlSetupMode.BackColor = Color.Transparent;
            this.pnlMotorPower.Enabled = EN;

            this.pnlSetupMode.Enabled = EN;
            this.pnlTestMovement.Enabled = EN;
            this.pnlProfilePlayer.Enabled = EN;
            this.btnHome.Enabled = EN;
            this.btnJogMinus.Enabled = EN;
            this.btnJogPlus.Enabled = EN;
            this.btnStopMove.Enabled = EN;
            this.btnBrake.Enabled = EN;
            this.btnAutoTuning.Enabled = EN;
            this.theMainView.btnAutoTuning.Enabled = EN;

            this.btnLC_OnOFF.Visible = false;
            this.btnLC_Reset.Visible = false;

            actstatus.AxisState.GUI_LC_WarningShown = false;
        }



        /// <summary>
        /// SetupOn selects between the two branches, while the brake check inside also reads
        /// actstatus.SETUP_Mode_Is_Enabled, so the two flags should agree. Neither branch touches
        /// pnlSetupMode or pnlMotorPower.
        /// </summary>
        public void GUI_EnableSetupOn(bool SetupOn, bool Powered)
        {
            if (SetupOn)
            {
                // Home depends only on auto-tuning being off, not on power, so it can be enabled
                // on an unpowered axis.
                btnHome.Enabled = actstatus.The_AT_Parameter.AT_Off;
                GUI_SetHomeMode();

                // Motion needs power plus either auto-tuning off or auto-commutation state S34.
                // Example: Powered=true, AT_Off=false, S34=true gives true; Powered=false always
                // gives false.
                bool EN = Powered &&   (actstatus.The_AT_Parameter.AT_Off || actstatus.AxisState.S34_AutoCommutation);
                this.btnJogMinus.Enabled = EN;
                this.btnJogPlus.Enabled = EN;
                this.btnStopMove.Enabled = EN;
                this.theMainView.btnAutoTuning.Enabled = Powered;
                this.btnAutoTuning.Enabled = Powered;

                this.btnStartTestMove.Enabled = EN;
                this.btnTestMoveSettings.Enabled = EN;
                // The brake button needs a brake, setup mode and an unpowered axis; when disabled
                // its text becomes a warning and its icon is cleared.
                this.btnBrake.Enabled = GUI_BtnBrake_Active;

                if (btnBrake.Enabled )
                {
                    this.btnBrake.Text = string.Format("Brake Type {0}", actstatus.WorkingAxis_BrakeType);
                }
                else
                {
                    btnBrake.Text = "NO brake !";
                    btnBrake.Image = null;
                }
              
                // Outside dev mode the profile-player panel keeps its current state, which the
                // designer starts as disabled and hidden.
                if ( cfgcore.USER_DevModeActive)
                {
                    pnlProfilePlayer.Enabled =  Powered;
                }

                // Load-control buttons appear only with an IO board. They are usable only when
                // load control is configured, and the on/off icon mirrors whether it is active.
                if (actstatus.DeviceState.PSD_HasIOBoard)
                {
                    this.btnLC_OnOFF.Visible = true;
                    this.btnLC_Reset.Visible = true;
                    btnLC_Reset.Text = "LC reset";

                    if (this.actstatus.AxisState.LoadControlIsConfigured)
                    {
                        btnLC_OnOFF.Enabled = true;
                        btnLC_Reset.Enabled = true;
                        btnLC_OnOFF.Text = "LC on/off";
                        if (actstatus.AxisState.LoadControlIsActive)
                        {
                            btnLC_OnOFF.Image = Resources.on;
                        }
                        else
                        {
                            btnLC_OnOFF.Image = Resources.off;
                        }
                    }
                    else
                    {
                        btnLC_OnOFF.Text = "LC not configured";
                        btnLC_OnOFF.Image = null;
                        btnLC_OnOFF.Enabled = false;
                        btnLC_Reset.Enabled = false;
                    }
                }
                else
                {
                    this.btnLC_OnOFF.Visible = false;
                    this.btnLC_Reset.Visible = false;
                }

            }
            else
            { 
                // Setup off: every motion button, the brake and both auto-tuning buttons are
                // disabled, and the load-control buttons are hidden.
                this.btnHome.Enabled = false;
                this.btnJogMinus.Enabled = false;
                this.btnJogPlus.Enabled = false;
                this.btnStopMove.Enabled = false;
                this.btnStartTestMove.Enabled = false;
                this.btnTestMoveSettings.Enabled = false;
                this.pnlProfilePlayer.Enabled = false;
                this.btnBrake.Enabled = false;
                btnBrake.Image = null;
                this.btnAutoTuning.Enabled = false;
                this.theMainView.btnAutoTuning.Enabled = false;

                this.btnLC_OnOFF.Visible = false;
                this.btnLC_Reset.Visible = false;

            }
        }


        private void GUI_SetHomeMode()
        {

            // The homing mode enum is cast through Int16 to int, so the label shows the numeric
            // mode, not its name.
            btnHome.Text = string.Format("Home Mode: {0}",(int)(Int16)actstatus.AxisState.HomeSettings._01_HomingMode);
        }



        /// <summary>
        /// One command toggles setup mode both ways; the safety checks below run only when
        /// switching it on, and switching off goes straight to the command.
        /// </summary>
        private void btnSetupOnOff_Click(object sender, EventArgs e)
        {
            if (false == actstatus.SETUP_Mode_Is_Enabled)
            {
                // we are not enabled, and we will enable ..
                if (PSD_core.PSD_Plugin_Mode_Active)
                {
                    // we are plugin mode , so do we even can start it .. 
                    // for safety reasons.. 
                    if (false == cfgcore.ThePlugin.CodesysStatus.SetupModeCanStart)
                    {
                        // In plugin mode, a Codesys status that cannot start setup mode produces a
                        // warning and stops here without sending any command.
                        string title = string.Format("PSD setup mode couldn't be started");
                        string txt = string.Format(
                            "SAFETY WARNING{0}{0}" +
                          "The application is currently running on the Codesys.{0}{0}" +
                          "Setup mode can only be started if the application is stopped (STOP), because it will take control of this PSD.{0}" +
                          "If you wish to enter Setup mode, close this window, stop the application, then select the 'Click to activate Setup mode' button again.{0}"
                          , Environment.NewLine);
                        PSD_core.GUI_ShowWarning(title, txt, 6);
                        return;

                    }
                }
                else
                {
                    //classic mode! 
                    if (PSD_core.PSD_ServoManager.INI_RdBool("GUI", "ShowSetupWarning", PSD_core.KEY_SHIFT_pressed == false))
                    {
                        // Classic mode: when the INI lookup returns true, the user must confirm
                        // with OK or nothing is sent; the value passed as its third argument
                        // depends on whether Shift is held.
                        PSDgui_MsgDlg3 dlg2 = new PSDgui_MsgDlg3(PSDgui_MsgDlg3.DlgMode.Hint_ActivateSetupMode, actstatus.DeviceState);
                        if (dlg2.ShowDialog() != DialogResult.OK)
                        {
                            return;
                        }
                    }
                }
            }

            FRMexecuteCmd(eExecuteCmds.onl_SetupModeOnOff, "Setup Mode On/Off");
        }


        /// <summary>
        /// When no handler is attached to ExecuteCmdArgs, every command from this control is
        /// silently dropped; args is only a descriptive label, and several callers pass an empty
        /// string.
        /// </summary>
        public void FRMexecuteCmd(eExecuteCmds cmdId, string args)
        {
            if (cfgcore.ExecuteCmdArgs != null)
                cfgcore.ExecuteCmdArgs(cmdId, args);
        }


        /// <summary>
        /// The request flag is set before the command is sent, and both are skipped if the user
        /// declines the load-control warning.
        /// </summary>
        private void btnMotorPowereOnOff_Click(object sender, EventArgs e)
        {
            if (GUI_Check_LC_warning(LV_warning_mode.EnablePower))
            {
                ActionRequest.MotorPowerOnOff = true;

                FRMexecuteCmd(eExecuteCmds.onl_MotorPoweredOnOff, "Motor Powered On/Off");
            }
        }



        enum LV_warning_mode
        { EnablePower, ActivateLoadControl }

        /// <summary>
        /// Returns false only when a warning dialog was shown and not confirmed with OK. Once a
        /// warning is accepted, GUI_LC_WarningShown suppresses all further warnings until
        /// DisableAll clears it. EnablePower warns only when the device is unpowered and load
        /// control is active. ActivateLoadControl warns only when load control is currently
        /// inactive, so toggling it off never asks.
        /// </summary>
        private bool GUI_Check_LC_warning(LV_warning_mode warning_Mode)
        {
            bool ok = true;

            if (this.actstatus.AxisState.GUI_LC_WarningShown == false)
            {
                // first time warning .. 

                string title = string.Empty;
                string txt = string.Empty;

                if (warning_Mode == LV_warning_mode.EnablePower)
                {
                    //check not powered!
                    if (actstatus.DeviceState.PSD_IsPowered == false)
                    {
                        // check LC active! 
                        if (this.actstatus.AxisState.LoadControlIsActive == true)
                        {
                            // show warning .. 
                            PSDgui_MsgDlg3 dlg2 = new PSDgui_MsgDlg3(PSDgui_MsgDlg3.DlgMode.Hint_PowerOn, actstatus.DeviceState);
                            if (dlg2.ShowDialog() == DialogResult.OK)
                            {
                                actstatus.AxisState.GUI_LC_WarningShown = true;
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
                }
                else
                {


                    if (warning_Mode == LV_warning_mode.ActivateLoadControl)
                    {
                        if (this.actstatus.AxisState.LoadControlIsActive == false)
                        {
                            // show warning .. 
                            PSDgui_MsgDlg3 dlg2 = new PSDgui_MsgDlg3(PSDgui_MsgDlg3.DlgMode.Hint_LoadControlActive, actstatus.DeviceState);
                            if (dlg2.ShowDialog() == DialogResult.OK)
                            {
                                actstatus.AxisState.GUI_LC_WarningShown = true;
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
                }

            }

            return ok;
        }


        /// <summary>
        /// Only reachable when the profile-player panel has been made visible and enabled
        /// elsewhere.
        /// </summary>
        private void btnStartProfilePlayer_Click(object sender, EventArgs e)
        {
            FRMexecuteCmd(eExecuteCmds.onl_ShowProfilePlayerMoveDlg, "Start Input Profile Player");
        }



        /// <summary>
        /// Public entry points for the parameter dialogs; the right-click branches of the mouse
        /// handlers call these.
        /// </summary>
        public void ACTION_ShowJogParameterDialog()
        {
            this.FRMexecuteCmd(eExecuteCmds.onl_GUI_ShowJogDlg, "Get jog move params");
        }
        public void ACTION_ShowHomeParameterDialog()
        {
            this.FRMexecuteCmd(eExecuteCmds.onl_HOME_GetValues, "Get home params");
        }

        public void ACTION_ShowTestMoveParameterDialog()
        {
            this.FRMexecuteCmd(eExecuteCmds.onl_GUI_ShowTestMoveDlg, "");
        }

        #region action 
        /// <summary>
        /// Press while no jog is active requests a positive jog; press while one is active requests
        /// a stop instead.
        /// </summary>
        private void JOG_EnablePlus()
        {
            if (JOG_IsActive == false)
            {
                this.ActionRequest.JogPlus = true;
            }
            else
            {
                this.ActionRequest.JogStop = true;
            }

        }
        /// <summary>
        /// Mirrors JOG_EnablePlus for the negative direction.
        /// </summary>
        private void JOG_EnableMinus()
        {
            if (JOG_IsActive == false)
            {
                this.ActionRequest.JogMinus = true;
            }
            else
            {
                this.ActionRequest.JogStop = true;
            }

        }

        /// <summary>
        /// Restores both jog buttons to the default colour and clears the active flag, so the next
        /// left press starts a jog again.
        /// </summary>
        public void JOG_ResetMode()
        {
            btnJogMinus.BackColor = SystemColors.Control;
            btnJogPlus.BackColor = SystemColors.Control;
            this.JOG_IsActive = false;
        }

        private void doHome()
        {
            FRMexecuteCmd(
                 eExecuteCmds.onl_DO_Home, "Home");
        }



        #endregion

        /// <summary>
        /// Left press starts (or stops) jogging; right press opens jog settings. The MouseUp
        /// handler below follows in either case.
        /// </summary>
        private void btnJogPlus_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                JOG_EnablePlus();
            }
            else if (e.Button == MouseButtons.Right)
            {
                ACTION_ShowJogParameterDialog();
            }
        }

        private void btnJogMinus_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                JOG_EnableMinus();
            }
            else if (e.Button == MouseButtons.Right)
            {
                ACTION_ShowJogParameterDialog();
            }
        }

        /// <summary>
        /// Release of any mouse button requests a stop, so jogging lasts only while the button is
        /// held; a stop follows a right-click too.
        /// </summary>
        private void btnJogMinus_MouseUp(object sender, MouseEventArgs e)
        {
            ActionRequest.JogStop = true;
        }

        private void btnJogPlus_MouseUp(object sender, MouseEventArgs e)
        {
            ActionRequest.JogStop = true;
        }

        /// <summary>
        /// Any mouse button sends the stop command immediately on press, not on release.
        /// </summary>
        private void btnStopMove_MouseDown(object sender, MouseEventArgs e)
        {
            FRMexecuteCmd(eExecuteCmds.onl_StopMove, "Stop move");
        }

        /// <summary>
        /// With no homing mode configured, a left press opens the home parameter dialog instead of
        /// homing. Otherwise the label is refreshed first so it shows the mode actually used.
        /// </summary>
        private void btnHome_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (actstatus.AxisState.HomeSettings._01_HomingMode == eHomingMode.NoHomingMode)
                {
                    ACTION_ShowHomeParameterDialog();
                }
                else
                {
                    GUI_SetHomeMode();
                    doHome();
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                ACTION_ShowHomeParameterDialog();
            }
        }

        /// <summary>
        /// A left press acts as start/stop: while the axis is in state S35 it sends stop. With no
        /// test-move mode chosen it opens the settings dialog, otherwise it starts the sequence.
        /// </summary>
        private void btnStartTestMove_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (actstatus.AxisState.ActualState == eAxisStates.S35_TestMoveSequence)
                {
                    FRMexecuteCmd(eExecuteCmds.onl_StopMove, "Stop");
                }
                else
                {
                    if (this.actstatus.AxisState.TestMoveSettings.Mode == eTestMoveMode.NoTestMove)
                    {
                        FRMexecuteCmd(eExecuteCmds.onl_GUI_ShowTestMoveDlg, "No Test Nove mode selected !");
                    }
                    else
                        FRMexecuteCmd(eExecuteCmds.onl_WR_TestMoveStart, "Start Test Move Sequence");
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                FRMexecuteCmd(eExecuteCmds.onl_GUI_ShowTestMoveDlg, "Get test move params");
            }
        }

        /// <summary>
        /// Only the left button does anything; the right branch is empty.
        /// </summary>
        private void btnTestMoveSettings_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                FRMexecuteCmd(eExecuteCmds.onl_GUI_ShowTestMoveDlg, "");
            }
            else if (e.Button == MouseButtons.Right)
            {
            }
        }

        private void btnBrake_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                DO_Action_BrakeOnOff();
            }
            else if (e.Button == MouseButtons.Right)
            {

            }
        }

        /// <summary>
        /// Confirmation is asked only when the brake is closed, that is, before opening it; the
        /// same command toggles it, and closing needs no confirmation.
        /// </summary>
        private void DO_Action_BrakeOnOff()
        {
            if (actstatus.AxisState.AxisBrakeIsClosed)
            {
                string cap = string.Format("Confirmation Open brake");
                string txt = string.Format(
                    "{0}ATTENTION{0}WARNING - For vertical actuator applications:{0} Make sure to secure the load before releasing the brake!{0}"+
                    " The brake can only be released while the drive is disabled{0}"+
                    "{0} So you want to open the brake ?", Environment.NewLine);
                // Answering No cancels; any other result sends the toggle command.
                if (PSD_core.GUI_ShowConfirmation(cap, txt) == DialogResult.No)
                {
                    return;
                }

            }

           FRMexecuteCmd(eExecuteCmds.onl_BrakeOnOff, "");
            
        }

        /// <summary>
        /// True only when the axis has a brake, setup mode is enabled and the axis is not powered;
        /// the checks run in that order.
        /// </summary>
        private bool GUI_BtnBrake_Active
        {
            get

            {
                if ( false == actstatus.WorkingAxis_HasBrake)
                    return false;

                if (false == actstatus.SETUP_Mode_Is_Enabled)
                    return false;

                if (actstatus.AxisState.AxisPowered == true)
                    return false;
                else return true;
            }
        }

        /// <summary>
        /// The text names the action a click would perform, the opposite of the current brake
        /// state.
        /// </summary>
        private string GUI_BtnBrake_Statetext
        {
            get
            {
                if (actstatus.AxisState.AxisBrakeIsClosed)
                {
                    return "Open Brake";
                }
                else
                    return "Close Brake";
            }
        }

        /// <summary>
        /// Unlike the setup branch of GUI_EnableSetupOn, this leaves the brake icon unchanged and
        /// shows open/close text even when disabled.
        /// </summary>
        public void GUI_ShowBrakeState() 
        {
            btnBrake.Enabled = GUI_BtnBrake_Active;
           
            btnBrake.Text = GUI_BtnBrake_Statetext;
        }

        /// <summary>
        /// Absolute and relative test moves get their own icon; any other mode, including none,
        /// clears it.
        /// </summary>
        private Image GUI_GetTestMoveImage
        {
            get
            {
                if (actstatus.AxisState.TestMoveSettings.Mode == eTestMoveMode.AbsoluteTestMove)
                    return Resources.posa1;

                else if (actstatus.AxisState.TestMoveSettings.Mode == eTestMoveMode.RelativeTestMove)
                    return Resources.posr1;
                else
                    return null;
            }
        }

        /// <summary>
        /// The button turns yellow while state S35 is active; otherwise it copies the motor-power
        /// button's colour, so both match.
        /// </summary>
        public void GUI_ShowTestMoveState()
        {
            btnStartTestMove.Image = GUI_GetTestMoveImage;

            if (actstatus.AxisState.ActualState == eAxisStates.S35_TestMoveSequence)
            {
                btnStartTestMove.BackColor = System.Drawing.Color.Yellow;
                
            }
            else
            {
                btnStartTestMove.BackColor = this.btnMotorPowereOnOff.BackColor;
            }

            
        }

        /// <summary>
        /// Any mouse button switches the main view to the auto-tuning display; nothing is sent to
        /// the drive.
        /// </summary>
        private void btnAutoTuning_MouseDown(object sender, MouseEventArgs e)
        {
            theMainView.GUI_SetOptShowMode(eOptShowMode.AutoTuningView);
        }
        /// <summary>
        /// The load-control warning can cancel the toggle; the command is sent only when it returns
        /// true.
        /// </summary>
        private void btnLoadControlONOFF_Click(object sender, EventArgs e)
        {
            if (GUI_Check_LC_warning(LV_warning_mode.ActivateLoadControl))
            {

                FRMexecuteCmd(eExecuteCmds.onl_LC_ToggleONOFF, "");
            }
        }


        /// <summary>
        /// Sends the position reset with no confirmation or warning check.
        /// </summary>
        private void btnLoadControlReset_Click(object sender, EventArgs e)
        {

            FRMexecuteCmd(eExecuteCmds.onl_LC_ResetPosition, "");

        }

        private void tlpActionButtons2_Paint(object sender, PaintEventArgs e)
        {

        }
    }
}
