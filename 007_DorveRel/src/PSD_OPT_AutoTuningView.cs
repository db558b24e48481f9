using System;
using System.Drawing;
using System.Windows.Forms;
namespace DorveRel
{      
    public partial class PSD_OPT_AutoTuningView : UserControl
    {
        public PSD_OPT_MainView TheOptMainView;
        public PSD_OPT_Status ActualStatus;
         
        /// <summary>
        /// Within this view only at_init0, at_starting, at_endOK2, at_userbreak,
        /// at_setParameter2PSD and at_off are assigned. The other states are only read.
        /// </summary>
        public enum eAT_Status : uint
        {
            at_off = 0,
            at_init0 = 10,
            at_init1 = 11,
            at_initdone = 19,
            at_starting=20,
            at_startingdone=21,
            at_doStartCommand = 30,
            at_running = 40,
            at_endOK = 100,
            at_endOK2 = 101,
            at_endERR = 200,
            at_setParameter2PSD = 300,
            at_setParameter2PSDdone = 301,
            at_userbreak=1000,
            at_userbreakdone = 1001,
            at_SetupModeOFF=2000,
        }

        public enum eAT_Mode : uint
        {
            StandardPlantIdent = 4,
            SingleShotPlantIdent = 5,
        }

        /// <summary>
        /// Each value equals its count, so CountMeasure is a direct cast with range 1..20.
        /// </summary>
        public enum eCountMeasure : uint
        {
            x_1 = 1,
            x_2 = 2,
            x_3 = 3,
            x_4 = 4,
            x_5 = 5,
            x_6 = 6,
            x_7 = 7,
            x_8 = 8,
            x_9 = 9,
            x10 = 10,
            x11 = 11,
            x12 = 12,
            x13 = 13,
            x14 = 14,
            x15 = 15,
            x16 = 16,
            x17 = 17,
            x18 = 18,
            x19 = 19,
            x20 = 20,
        }

        public enum eTestMovement : uint
        {
            AbsoluteTestMovement = 2,
            RelativeTestMovement = 4, 
        }

        public struct AT_Results
        {
            public int InertiaLoad;
            public int CoulombFriction;
            public int ViscousFriction;
            public int OffsetCurrent;
            public bool ResultsValid;
            public bool SetMinValue;
            public bool SetMaxValue;   
            public bool SetCoulombFriction;
            public bool SetViscousFriction;
            public bool SetOffsetCurrent;

            /// <summary>
            /// Min and max are set by default. Coulomb friction, viscous friction and offset
            /// current are not.
            /// </summary>
            public void Reset()
            {
                InertiaLoad = 0;
                CoulombFriction = 0;
                ViscousFriction = 0;
                OffsetCurrent = 0;
                ResultsValid = false;
                SetMinValue = true;
                SetMaxValue = true;
                SetCoulombFriction = false;
                SetViscousFriction = false;
                SetOffsetCurrent = false;

            }
        }

        public struct AT_Parameter
        {
            public eAT_Mode AT_Mode;
            public uint Statemachine;              
            public uint Status;     
            public uint Error;

            /// <summary>
            /// Any mode other than StandardPlantIdent yields 7.
            /// </summary>
            public uint StartValue
            {
                get {
                    if(AT_Mode == eAT_Mode.StandardPlantIdent) return 5;
                    else return 7; //SingleShotPlantIdent
                }
            }
            public uint Progress;          
            public eCountMeasure NoOfMeasurements;
            public bool InertiaLoad;
            public bool CoulombFriction;
            public bool ViscousFriction;
            public bool OffsetCurrent;
            /// <summary>
            /// InertiaLoad is not part of the mask. Example: Coulomb and offset selected give 1 + 4
            /// = 5, and all three give 7.
            /// </summary>
            public uint PlantParameter
            {
                get {
                    uint i = 0;
                    if (CoulombFriction) i++;
                    if (ViscousFriction) i+=2;
                    if (OffsetCurrent)   i+=4;
                    return i;
                }
            }
            public uint CountMeasure
            {
                get { return (uint)NoOfMeasurements; }
            }
            public int MeasureCounter;

            public string DebugStr1
            {
                get {
                    // Four hex digits, e.g. 0xC1 shows as "00C1". lblDebug is hidden by default.
                    return Status.ToString("X4");
                }
            }
            public string CycleNumberStr
            {
                get {
                    // Progress packs two fields: bits 7 and up count cycles, bits 0..6 hold the
                    // percent. Example: 389 (0x185) gives cycle 3 and 5%. Cycle 0 leaves the label
                    // empty.
                    uint x = Progress >> 7;
                    if (x == 0) return string.Empty;                        
                    else return string.Format(" cycle {0} / {1}%",x,ProgressValue);
                }
            }

            public bool StartMovement
            {
                get {
                    // Status is compared as a number here, not as flags. It is true only for
                    // 3..127, so any value with bit 0x80 or higher is false whatever the low bits
                    // are.
                    if (Status > 2)
                        if (Status < 128)
                            return true;
                    return false;
                }
            }
            public bool AT_finished
            {
                // Only the exact value 0xC1 counts, meaning bits 0x80, 0x40 and 0x01 are set and
                // no others. Any extra bit makes it false.
                get { return Status == 0xC1; }
            }

            public bool AT_Error
            {
                get { return Error != 0x0000; }
            }
            public string AT_GetErrortext
            {
                get
                {
                    // Only single-bit codes have a text. Combined bits such as 0x0003 fall through
                    // to "ERR: 0x0003 no text".
                    if (Error == 0x0001) return "ERR 0x001: No scope trigger";
                    else if (Error == 0x0002) return "ERR 0x002: Accel / speed exceeding limits";
                    else if (Error == 0x0004) return "ERR 0x004: Ratio accel to speed too low";
                    else if (Error == 0x0008) return "ERR 0x008: VC failed";
                    else if (Error == 0x0010) return "ERR 0x010: config. testmovement invalide";
                    else if (Error == 0x0020) return "ERR 0x020: testmovement can't be performed in the specific frequency range";
                    else if (Error == 0x0040) return "ERR 0x040: prohibited Power On";
                    else if (Error == 0x0080) return "ERR 0x080: max nr. of measurements reached";
                    else if (Error == 0x0100) return "ERR 0x100: Abort during identification";
                    else if (Error == 0x0200) return "ERR 0x200: Wrong device state";
                    else if (Error == 0x0400) return "ERR 0x400: Position distance <= 2x tracking error";
                    else if (Error == 0x0000) return "";
                    else return string.Format("ERR: 0x{0} no text",Error.ToString("X4"));
                }
            }

            public int ProgressValue
            {
                get { return (int)(Progress & 0x7f); }
            }

            public bool AT_Off
            {
                get { return Status == 0x00; }
            }
            public bool UpdateGuiGrid;
            
        }
        public struct AT_TestMoveParams
        {
           public uint OldAccel;
           public uint OldDecel;
           public uint OldSpeed;
           public int OldPositionDistance;
           public uint OldTrackingError;
           public double AT_AccelDecel;
           public double AT_Speed;
           public double AT_PositionDistance;
           public double AT_TrackingError;
           public eTestMovement Mode;

            /// <summary>
            /// Only the AT_ values and Mode are reset. The Old fields keep their contents.
            /// </summary>
            public void SetDefault()
            {
                AT_AccelDecel = 0;
                AT_Speed = 0;
                AT_PositionDistance = 0;
                AT_TrackingError = 0;
                Mode = eTestMovement.AbsoluteTestMovement;
            }

            public uint TestMode
            {
                get
                {
                    // Any mode other than relative yields 2. The results match the enum values.
                    if (Mode == eTestMovement.RelativeTestMovement)  return 4;
                    else   return 2; 
                }
            }

        }
         
        public ToolStrip tsTOP;
        public ToolStrip tsBottom;
        public ToolStripLabel lblStatus;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        public ToolStripProgressBar tsProgress;
        public ToolStripButton btnStart;
        private ToolStripButton btnStop;
        private ToolStripLabel lblTitle;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripLabel lblDebug;
        public ToolStripLabel lblCycleNumber;
         
        public PSD_OPT_PiGrid theGrid;

        public PSD_OPT_AutoTuningView(PSD_OPT_MainView optview) : base()
        {
            InitializeComponent();
            TheOptMainView = optview;
            ActualStatus = optview.ActualStatus;

            ActualStatus.The_AT_TestMove.SetDefault();

            ResetValues(true);
        }

        /// <summary>
        /// With all false, the user's mode, count and selections are kept and only the results are
        /// cleared. With all true, they return to standard mode, one measurement, every item
        /// selected and absolute movement.
        /// </summary>
        public void ResetValues(bool all)
        {           
             if (all) { 
                ActualStatus.The_AT_Parameter.AT_Mode=eAT_Mode.StandardPlantIdent;
                ActualStatus.The_AT_Parameter.NoOfMeasurements=eCountMeasure.x_1; 
                ActualStatus.The_AT_Parameter.InertiaLoad = true;
                ActualStatus.The_AT_Parameter.CoulombFriction = true;
                ActualStatus.The_AT_Parameter.ViscousFriction = true;
                ActualStatus.The_AT_Parameter.OffsetCurrent = true;
                ActualStatus.The_AT_TestMove.Mode = eTestMovement.AbsoluteTestMovement;            
             }
            ActualStatus.The_AT_Results.Reset();
        }
        /// <summary>
        /// Status is read as bit flags 0x001 to 0x100, one per property below.
        /// </summary>
        private uint fwStatus
        {
            get { return ActualStatus.The_AT_Parameter.Status; }
        }
        public bool PI_Running
        {
            get { return ((fwStatus & 0x01) == 0x01); }
        }
        public bool PI_Ready2StartSimulation
        {
            get { return ((fwStatus & 0x02) == 0x02); }
        }

        public bool PI_Move2RefPos
        {
            get { return ((fwStatus & 0x04) == 0x04); }
        }
     
        public bool PI_MEAS_Runs_WaitingForTrigger
        {
            get { return ((fwStatus & 0x08) == 0x08); }
        }

        public bool PI_MEAS_Runs_Acquisition
        {
            get { return ((fwStatus & 0x010) == 0x010); }
        }

        public bool PI_MEAS_Finished
        {
            get { return ((fwStatus & 0x020) == 0x020); }
        }

        public bool PI_Estimation_Finished
        {
            get { return ((fwStatus & 0x040) == 0x040); }
        }

        public bool PI_ReadyForSetIdentParam
        {
            get { return ((fwStatus & 0x080) == 0x080); }
        }

        public bool PI_ParametersSetInConfiguration
        {
            get { return ((fwStatus & 0x100) == 0x100); }
        }

        public void GUI_ShowView()
        {
            Parent = TheOptMainView.scLeft.Panel2;
            Dock = DockStyle.Fill;
            Show();
            BringToFront();
            TheOptMainView.btnAutoTuning.BackColor = Color.LightGreen;
            // Only an idle machine is moved to init0, so reopening the view during a run does not
            // restart it.
            if (ActualStatus.The_AT_StateMachine == eAT_Status.at_off)
            {
                ActualStatus.The_AT_StateMachine = eAT_Status.at_init0;
            }
            theGrid.GUI_UpdateParameter();
        }

        /// <summary>
        /// Only the start button is disabled. The view itself is set enabled, which also re-enables
        /// it after at_endOK disabled it.
        /// </summary>
        private void GUI_DisableAllControls()
        {
            btnStart.Enabled = false;
            Enabled = true;
        }
        private void GUI_PI_StateActive(bool active,bool error)
        {
            if (active)
            {
                if (error) lblTitle.BackColor = Color.OrangeRed;
                else lblTitle.BackColor = Color.LightGreen;
            }
            else lblTitle.BackColor = SystemColors.Control;
        }
        
        public void GUI_DoStateMachine()
        {
            // Nothing is refreshed while off. GUI_ShowView moves off to init0, so output resumes
            // once the view is shown.
            if (ActualStatus.The_AT_StateMachine == eAT_Status.at_off) return;
                       
            lblDebug.Text = ActualStatus.The_AT_Parameter.DebugStr1;
            lblCycleNumber.Text = ActualStatus.The_AT_Parameter.CycleNumberStr;

            // One-shot flag. It is cleared after the grid refresh, so the grid is rebuilt once per
            // request.
            if (ActualStatus.The_AT_Parameter.UpdateGuiGrid){
                theGrid.GUI_UpdateParameter();
                ActualStatus.The_AT_Parameter.UpdateGuiGrid = false;
            }

            if (ActualStatus.The_AT_StateMachine == eAT_Status.at_initdone)
            {
                GUI_DisableAllControls();
                GUI_PI_StateActive(false, false);
                // Start is enabled only when the axis is powered and not in auto-commutation.
                // GUI_DisableAllControls above cleared it first.
                if (ActualStatus.AxisState.AxisPowered)
                {
                    if (ActualStatus.AxisState.ActualState == eAxisStates.S34_AutoCommutation)
                    {
                        GUI_Status("waiting ...", Color.Yellow);
                    }
                    else
                    {
                      
                        btnStart.Enabled = true;
                        GUI_Status("Ready for start ...", Color.Yellow);
                    }
                }
                else
                {
                    GUI_Status("not powered", Color.Yellow);
                }
            }
            else
            {
            // This block is not part of the else chain below. If Error is nonzero in this state,
            // the error text then replaces "Init phase ...".
            if (ActualStatus.The_AT_StateMachine == eAT_Status.at_init0)
            {
                lblStatus.Text = "Init phase ...";
                tsProgress.Visible = false;
                GUI_PI_StateActive(false, false);
                ActualStatus.The_AT_Results.Reset();
                GUI_DisableAllControls();
            }

            if (ActualStatus.The_AT_StateMachine == eAT_Status.at_starting)
            {
                GUI_Status("Starting AutoTuning ...", Color.LightGreen);
            }
            else
            if (ActualStatus.The_AT_StateMachine == eAT_Status.at_startingdone)
            {
                GUI_Status("Starting AutoTuning done ...", Color.LightGreen);
                GUI_PI_StateActive(true, false);
                GUI_DisableAllControls();
            }
            else
            if (ActualStatus.The_AT_Parameter.AT_Error)
            {
                GUI_Status(ActualStatus.The_AT_Parameter.AT_GetErrortext, Color.OrangeRed);
                tsProgress.Visible = false;
                lblDebug.Text = "";
            }
            else
            if (ActualStatus.The_AT_StateMachine == eAT_Status.at_running)
            {
                GUI_Status(string.Format("AutoTuning: {0}", ActualStatus.The_AT_Parameter.ProgressValue), Color.LightGreen);
                GUI_DisableAllControls();
                try {
                    tsProgress.Visible = true;
                    // Value throws when outside Minimum..Maximum. ProgressValue can reach 127, and
                    // in that case the empty catch leaves the bar at its previous value.
                    tsProgress.Value =ActualStatus.The_AT_Parameter.ProgressValue;
                }
                catch {
                }
            }
            else 
            if (ActualStatus.The_AT_StateMachine == eAT_Status.at_SetupModeOFF)
            { 
                TheOptMainView.GUI_SetOptShowMode(eOptShowMode.OptListMode);
                GUI_DisableAllControls();            
                GUI_Status("", SystemColors.Control);                
                GUI_PI_StateActive(false, false);
                // Keeps the user's selections. Only the results are cleared before the machine is
                // switched off.
                ResetValues(false);
                ActualStatus.The_AT_StateMachine = eAT_Status.at_off;
            }
            else 
            if (ActualStatus.The_AT_StateMachine == eAT_Status.at_endOK)
            {
                GUI_Status("AutoTuning ready", Color.LightGreen);
                GUI_DisableAllControls();               
                btnStop.Text = "Stop/Reset";
                tsProgress.Visible = false;
                ActualStatus.The_AT_Parameter.Progress = 0;
                // Leaving at_endOK before the dialog is created means the next poll no longer
                // matches, so only one dialog opens per run.
                ActualStatus.The_AT_StateMachine = eAT_Status.at_endOK2;
                // Must come after GUI_DisableAllControls, which sets Enabled back to true. The
                // view stays disabled while the non-modal result dialog is open.
                Enabled=false;

                PSDgui_AutoTuningResult dlg = new PSDgui_AutoTuningResult(this);
                dlg.Text = "AutoTuning result";
                dlg.lblREM.Text= string.Format("{0}{1}{0}{0}{2}{0}{3}{0}{4}",Environment.NewLine, "Attention !", "by setting this AutoTuning results",
                                                                        "all optimization parameters will be reset to default values (100%)",
                                                                        "'write flash' is required !");
                dlg.theGrid.GUI_UpdateParameter();
                dlg.TopMost = true;
                dlg.Show();
            }
            else
            if (ActualStatus.The_AT_StateMachine == eAT_Status.at_setParameter2PSD)
            {
                GUI_Status("Set parameters ...", Color.Yellow);
            }
            else
            if (ActualStatus.The_AT_StateMachine == eAT_Status.at_setParameter2PSDdone)
            {
                GUI_Status("Parameters set done", Color.Yellow);
                ActualStatus.The_AT_Results.Reset();
                GUI_DisableAllControls();
                // After parameters are written, the results are cleared and a fresh init cycle
                // starts.
                ActualStatus.The_AT_StateMachine = eAT_Status.at_init0;
            }
            else
            if (ActualStatus.The_AT_StateMachine == eAT_Status.at_userbreakdone)
            {                
                ActualStatus.The_AT_Results.Reset();
                ActualStatus.The_AT_StateMachine = eAT_Status.at_init0;
            }
            }
      
        }

       

        private bool ACTION_StartAutoTuning()
        {
            // A run is refused while load control is active. The hint is modal and the state is
            // left unchanged. The start button ignores the return value.
            if (TheOptMainView.ActualStatus.AxisState.LoadControlIsActive)
            {
                PSDgui_MsgDlg3 dlg = new PSDgui_MsgDlg3(PSDgui_MsgDlg3.DlgMode.Hint_AutoTuneandActiveLoadControl, ActualStatus.DeviceState);
                dlg.ShowDialog();     
                return false;
            }
            else
            {               
                #region ----------------------------------------------

                ActualStatus.The_AT_StateMachine = eAT_Status.at_starting;
                theGrid.GUI_UpdateParameter();
                return true;

                #endregion
            }
        }
        private void btnStart_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button starts a run.
            if (e.Button == MouseButtons.Left)
            {
                ACTION_StartAutoTuning();
            }
        }
        private void GUI_Status(string txt, Color col)
        {
            lblStatus.Text = txt;
            lblStatus.BackColor = col;
        }
         
        /// <summary>
        /// Checks run in this order. With setup mode disabled, only the defaults are restored and
        /// the state is left alone. A right click forces init0 with defaults. Otherwise a break is
        /// requested unless there is no run to abort.
        /// </summary>
        private void btnStop_MouseDown(object sender, MouseEventArgs e)
        {             
            if (ActualStatus.SETUP_Mode_Is_Disabled)
            {
                ResetValues(true); //fixing parameter e.g. for Loadcontrol !
                return;
            }

            if (e.Button == MouseButtons.Right)
            {
                ActualStatus.The_AT_StateMachine = eAT_Status.at_init0;
                ResetValues(true);
                return;
            }
                            
            GUI_Status( " User break ... ", Color.Yellow);
            lblCycleNumber.Text = "";
            tsProgress.Visible = false;
            // In userbreakdone or initdone there is nothing to abort, so the state returns to
            // init0 directly instead of going to at_userbreak.
            if (ActualStatus.The_AT_StateMachine == eAT_Status.at_userbreakdone)
            {
                ActualStatus.The_AT_StateMachine = eAT_Status.at_init0;
                theGrid.GUI_UpdateParameter();
            }
            else
            if (ActualStatus.The_AT_StateMachine == eAT_Status.at_initdone)
            {
                ActualStatus.The_AT_StateMachine = eAT_Status.at_init0;
                theGrid.GUI_UpdateParameter();
            }
            else
            { 
                ActualStatus.The_AT_StateMachine = eAT_Status.at_userbreak;
                ActualStatus.The_AT_Results.Reset();
                theGrid.GUI_UpdateParameter();
            }
        }
         
        private void btnSetParameter_MouseDown(object sender, MouseEventArgs e)
        {
            ActualStatus.The_AT_StateMachine = eAT_Status.at_setParameter2PSD;
            theGrid.GUI_UpdateParameter();
        }        
    }
}
