/*
 * Turns the operator's auto-tuning inputs into numeric values, shows status and results, and
 * buffers four channels of scope samples for a list dialog. START_GetValues reads the private
 * parsing properties (Mode, Config, Frequency and the rest) and copies them into the public
 * tcp-prefixed properties for another object to read. That object then sets PDT_Status, the
 * res-prefixed results and StateMachine, and calls the GUI_ methods to display them. Scope data
 * must arrive in order: SCP_SetValueSize sizes CH1..CH4 and resets the write index,
 * SCP_SetChxValues fills one row per call, and GUI_ShowResultDlg lists the rows. GUI_ShowResult
 * and GUI_ShowResultDlg share the dlg field, which decides whether a new dialog is built.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace LantaNor
{
    public partial class PSD_Tji_guiSET : UserControl
    {
        public int AxisNo { get; set; } = 0;

        /// <summary>
        /// Result values set from outside; GUI_ShowResult formats them into the tsResult labels.
        /// </summary>
        public double resInertia { get; set; }
        public double resCoulombFriction { get; set; }
        public double resViscousFriction { get; set; }
        public double resOffset { get; set; }
        /// <summary>
        /// Filled only by START_GetValues from the combo box, the text boxes and the check box.
        /// </summary>
        public UInt32 tcpMode { get; set; }
        public UInt32 tcpConfig { get; set; }
        public UInt32 tcpFrequency { get; set; }
        public UInt32 tcpPositioningTime { get; set; }
        public UInt32 tcpBandwidth { get; set; }
        public UInt32 tcpAmplitude { get; set; }
        public UInt32 tcpCumulation { get; set; }
        public UInt32 tcpLambda { get; set; }
        public Boolean tcpJextUnknown { get; set; }

        /// <summary>
        /// Raw status word decoded bit by bit by the PDT_Status_B properties below; the
        /// two-argument GUI_ShowStatus also prints it in decimal.
        /// </summary>
        public UInt32 PDT_Status { get; set; }
        public UInt32 PDT_State { get; set; }
        public UInt32 PDT_ErrorStatus { get; set; }
        public string TCP_ErrorMessage { get; set; }

        public int ValueArrPtr { get; set; } = 0;
        /// <summary>
        /// Null until SCP_SetValueSize is called with a positive size; each row index is shared by
        /// all four channels.
        /// </summary>
        public double[] CH1;
        public double[] CH2;
        public double[] CH3;
        public double[] CH4;
        /// <summary>
        /// Number of rows GUI_ShowResultDlg lists; stays 0 until a positive size is set.
        /// </summary>
        private int scopeCountValues = 0;
        /// <summary>
        /// Next row SCP_SetChxValues writes to, reset to 0 by SCP_SetValueSize.
        /// </summary>
        private int arrPtr = 0;

        /// <summary>
        /// Counts down by one per SCP_SetChxValues call, so it reaches 0 once n rows have been
        /// written.
        /// </summary>
        public int scopeValuesToRead = 0;
        public int scopeSRD;    // 1=normal speed, 2=half speed (1:0,1,2,3...), 3=third speed (1:0,1,2,3...)

        /// <summary>
        /// Holds the dialog GUI_ShowResultDlg built; GUI_ShowResult drops the reference so the next
        /// call builds a new one.
        /// </summary>
        private PSD_Tji_guiResult dlg = null;

        /// <summary>
        /// create new array
        /// </summary>
        /// <param name="n">size of new array</param>
        public void SCP_SetValueSize(int n)
        {
            Debug.WriteLine(String.Format("  Cnt Scope Values: {0}", n));
            // Counters are reset even when n is zero or negative, but the arrays are then left as
            // they were; with a count of 0 the dialog lists no rows.
            scopeCountValues = n;
            scopeValuesToRead = n;
            arrPtr = 0;
            if (scopeCountValues > 0)
            {
                CH1 = new double[scopeCountValues];
                CH2 = new double[scopeCountValues];
                CH3 = new double[scopeCountValues];
                CH4 = new double[scopeCountValues];
            }
        }

        /// <summary>
        /// Stores one sample row at arrPtr, e.g. after SCP_SetValueSize(3) three calls fill rows 0,
        /// 1 and 2 and a fourth throws IndexOutOfRangeException. Each non-null argument must be a
        /// boxed double, since unboxing to double fails for any other boxed type; a null argument
        /// leaves that channel's slot as it was.
        /// </summary>
        public void SCP_SetChxValues(Object ch1, Object ch2, Object ch3, Object ch4)
        {
            if (ch1 != null)
                CH1[arrPtr] = (double)ch1;
            if (ch2 != null)
                CH2[arrPtr] = (double)ch2;
            if (ch3 != null)
                CH3[arrPtr] = (double)ch3;
            if (ch4 != null)
                CH4[arrPtr] = (double)ch4;
            // The index advances even when all four arguments are null, so such a call skips a
            // row.
            arrPtr++;
            scopeValuesToRead--;
        }
        public void ARR_CreateNewArray() { }
        
        /// <summary>
        /// Maps the combo index to a mode number: 0 gives 1, 1 gives 2, no selection (-1) gives 0,
        /// and every index of 2 or above, including ones past 7, gives 4.
        /// </summary>
        private UInt32 Mode
        {
            get
            {
                if (cbxMeasureMode.SelectedIndex == 0) // MCF_AutoTuning_mode_standard
                    return 1; 
                else if (cbxMeasureMode.SelectedIndex == 1) //  MCF_AutoTuning_mode_Simulation
                    return 2; 
                // from here all configurations with mode = MCF_AutoTuning_mode_realJloadCalculation = 4
                else if (cbxMeasureMode.SelectedIndex == 2) // MCF_AutoTuning_rigid_JEXT_LOW_noStepIdentification
                    return 4; 
                else if (cbxMeasureMode.SelectedIndex == 3) // MCF_AutoTuning_rigid_JEXT_LOW_stepIdentification
                    return 4; 
                else if (cbxMeasureMode.SelectedIndex == 4) // MCF_AutoTuning_rigid_JEXT_HIGH_noStepIdentification
                    return 4; 
                else if (cbxMeasureMode.SelectedIndex == 5) // MCF_AutoTuning_rigid_JEXT_HIGH_stepIdentification
                    return 4; 
                else if (cbxMeasureMode.SelectedIndex == 6) // MCF_AutoTuning_Conservative_noStepIdentification
                    return 4;
                else if (cbxMeasureMode.SelectedIndex == 7) // MCF_AutoTuning_Conservative_stepIdentification
                    return 4; 

                else if (cbxMeasureMode.SelectedIndex < 0)
                    return 0;
                else
                    return 4; 
            }
        }
        /// <summary>
        /// Maps the combo index to a config value: 2→2, 3→4, 4→8, 5→12, 6→1, 7→9; indexes 0 and 1,
        /// no selection and any index past 7 give 0.
        /// </summary>
        private UInt32 Config
        {
            get
            {
                // if simulation mode  => no config
                if (cbxMeasureMode.SelectedIndex == 0) // MCF_AutoTuning_mode_standard
                    return 0;
                else if (cbxMeasureMode.SelectedIndex == 1)//  MCF_AutoTuning_mode_Simulation
                    return 0;
                // from here all configurations with mode = MCF_AutoTuning_mode_realJloadCalculation = 4
                else if (cbxMeasureMode.SelectedIndex == 2) // MCF_AutoTuning_rigid_JEXT_LOW_noStepIdentification
                    return 2; // MCF_AutoTuning_Config_rigid_JEXT_LOW | MCF_AutoTuning_Config_noStepIdentification = 2
                else if (cbxMeasureMode.SelectedIndex == 3) // MCF_AutoTuning_rigid_JEXT_LOW_stepIdentification
                    return 4; // MCF_AutoTuning_Config_rigid_JEXT_LOW | MCF_AutoTuning_Config_stepIdentification = 4
                else if (cbxMeasureMode.SelectedIndex == 4) // MCF_AutoTuning_rigid_JEXT_HIGH_noStepIdentification
                    return 8; // MCF_AutoTuning_Config_rigid_JEXT_HIGH | MCF_AutoTuning_Config_noStepIdentification = 8
                else if (cbxMeasureMode.SelectedIndex == 5) // MCF_AutoTuning_rigid_JEXT_HIGH_stepIdentification
                    return 12; // MCF_AutoTuning_Config_rigid_JEXT_HIGH | MCF_AutoTuning_Config_stepIdentification = 12
                else if (cbxMeasureMode.SelectedIndex == 6) // MCF_AutoTuning_Conservative_noStepIdentification
                    return 1; // MCF_AutoTuning_Conservative | MCF_AutoTuning_Config_noStepIdentification
                else if (cbxMeasureMode.SelectedIndex == 7) // MCF_AutoTuning_Conservative_stepIdentification
                    return 9; // MCF_AutoTuning_Conservative | MCF_AutoTuning_Config_stepIdentification

                else
                    return 0;
            }
        }
        /// <summary>
        /// Parses the positioning time box, the same box PositioningTime reads. On a parse failure
        /// (empty, non-numeric, negative or above UInt32.MaxValue) it returns 1 and writes "1" back
        /// into the box, so reading it changes the form.
        /// </summary>
        private UInt32 Frequency
        {
            get
            {
                UInt32 r = 1;
                try { r = UInt32.Parse(edtPositioningTime.Text); }
                catch { r = 1; edtPositioningTime.Text = r.ToString(); }
                return r;
            }
        }
        /// <summary>
        /// A parse failure returns 0 and writes "0" back into the noise box.
        /// </summary>
        private UInt32 Bandwidth
        {
            get
            {
                UInt32 r = 0;
                try { r = UInt32.Parse(edtNoise.Text); }
                catch { r = 0; edtNoise.Text = r.ToString(); }
                return r;
            }
        }
        /// <summary>
        /// A parse failure returns 0 and writes "0" back into the amplitude box.
        /// </summary>
        private UInt32 Amplitude
        {
            get
            {
                UInt32 r = 0;
                try { r = UInt32.Parse(edtAmplitude.Text); }
                catch { r = 0; edtAmplitude.Text = r.ToString(); }
                return r;
            }
        }
        /// <summary>
        /// A parse failure returns 1 and writes "1" back into the box.
        /// </summary>
        private UInt32 NoCumulation
        {
            get
            {
                UInt32 r = 1;
                try { r = UInt32.Parse(edtNoOfCuMeasures.Text); }
                catch { r = 1; edtNoOfCuMeasures.Text = r.ToString(); }
                return r;
            }
        }
        /// <summary>
        /// Although r starts at 0, a parse failure returns 1 and writes "1" back into the lambda
        /// box.
        /// </summary>
        private UInt32 Lambda
        {
            get
            {
                UInt32 r = 0;
                try { r = UInt32.Parse(edtLambda.Text); }
                catch { r = 1; edtLambda.Text = r.ToString(); }
                return r;
            }
        }
        /// <summary>
        /// Its fallback of 10 applies only if the box still fails to parse when read; within
        /// START_GetValues, Frequency has already replaced bad text with "1".
        /// </summary>
        private UInt32 PositioningTime
        {
            get
            {
                UInt32 r = 0;
                try { r = UInt32.Parse(edtPositioningTime.Text); }
                catch { r = 10; edtPositioningTime.Text = r.ToString(); }
                return r;
            }
        }
        /// <summary>
        /// Always returns true. Frequency is read before PositioningTime, so for text "abc"
        /// Frequency returns 1 and sets the box to "1", and PositioningTime then parses 1 rather
        /// than falling back to 10.
        /// </summary>
        public Boolean START_GetValues()
        {
            tcpMode = Mode;
            tcpConfig = Config;
            tcpBandwidth = Bandwidth;
            tcpAmplitude = Amplitude;
            tcpLambda = Lambda;
            tcpFrequency = Frequency;
            tcpCumulation = NoCumulation;
            tcpPositioningTime = PositioningTime;
            tcpJextUnknown = chkJextUnknown.Checked;


            return true;
        }

        // --------------------------------------------------------------
        //  ERRORS
        // --------------------------------------------------------------
        public void ERR_SetTcpError(String errtxt)
        {
            // Only records the failure state and text; nothing on screen changes until a GUI_
            // method is called.
            StateMachine = eTJIStatemachine.S99_FailureState;
            TCP_ErrorMessage = errtxt;
        }


        // Read values of command  tcpPDT_Status (see PSD_EXAPT.h)
        // MCF_AutoTuning_ST_running = bit 0
        // MCF_AutoTuning_ST_checkInputValues = bit 1
        // MCF_AutoTuning_ST_controlLoopStable = bit 2
        // MCF_AutoTuning_ST_trigger = bit 3
        // MCF_AutoTuning_ST_setting_Jext = bit 6
        // MCF_AutoTuning_ST_TuningFinished = bit 8
        // AutoTuning_function_not_implemented = bit 9
        public bool PDT_Status_B0 { get { return ((PDT_Status & 0x01) == 0x01); } }
        public bool PDT_Status_B1 { get { return ((PDT_Status & 0x02) == 0x02); } }
        public bool PDT_Status_B2 { get { return ((PDT_Status & 0x04) == 0x04); } }
        public bool PDT_Status_B3 { get { return ((PDT_Status & 0x08) == 0x08); } }
        public bool PDT_Status_B4 { get { return ((PDT_Status & 0x10) == 0x10); } }
        public bool PDT_Status_B5 { get { return ((PDT_Status & 0x20) == 0x20); } }
        public bool PDT_Status_B6 { get { return ((PDT_Status & 0x40) == 0x40); } }
        public bool PDT_Status_B7 { get { return ((PDT_Status & 0x80) == 0x80); } }
        public bool PDT_Status_B8 { get { return ((PDT_Status & 0x100) == 0x100); } }
        public bool PDT_Status_B9 { get { return ((PDT_Status & 0x200) == 0x200); } }

        /// <summary>
        /// Compares the whole word rather than masking, so it is true only for exactly 0x400; 0x401
        /// gives false even though bit 10 is set.
        /// </summary>
        public bool PDT_Status_B10 { get { return (PDT_Status == 0x0400); } }



        // current running ?
        public bool ST_Running_B0 { get { return PDT_Status_B0; } }
        // Input values checked ?
        public bool ST_CheckInputValues_B1 { get { return PDT_Status_B1; } }
        // Control Loop controlLoopStable ?
        public bool ST_ControlLoopStable_B2 { get { return PDT_Status_B2; } }
        // Jext threshold was overcome ?
        public bool ST_Triggert_B3 { get { return PDT_Status_B3; } }
        // Function set Jext executed ?
        public bool ST_SetJext_B6 { get { return PDT_Status_B6; } }
        // Tuning Process completed ?
        public bool ST_Tuningfinished_B8 { get { return PDT_Status_B8; } }
        // This functionality has not yet been implemented. (should never happen)
        public bool ST_FuncNotImplemented_B9 { get { return PDT_Status_B9; } }

        /// <summary>
        /// Clears the text only; a background color set earlier, such as the red from
        /// GUI_ShowError, stays.
        /// </summary>
        public void GUI_ResetStatus()
        {
            lblTjiStatus.Text = "";
        }

        /// <summary>
        /// Resets the label background to the control's own color.
        /// </summary>
        public void GUI_ShowStatus(string message)
        {
            lblTjiStatus.Text = message;
            lblTjiStatus.BackColor = this.BackColor;
        }
        /// <summary>
        /// Same as the two-argument GUI_ShowStatus except that the message is shown without the
        /// status prefix.
        /// </summary>
        public void GUI__ShowStatus(string message, Color backColor)
        {
            lblTjiStatus.Text = message;
            lblTjiStatus.BackColor = backColor;
        }
        /// <summary>
        /// Prefixes the message with "s" and PDT_Status in decimal, e.g. status 0x105 and "busy"
        /// show "s261: busy".
        /// </summary>
        public void GUI_ShowStatus(string message, Color backColor)
        {
            lblTjiStatus.Text = String.Format("s{1}: {0}", message, PDT_Status);
            lblTjiStatus.BackColor = backColor;
        }
        public void GUI_ShowError(string message)
        {
            lblTjiStatus.Text = message;
            lblTjiStatus.BackColor = Color.Red;
        }
        /// <summary>
        /// Shows the result strip and formats each value with few significant digits in the label
        /// and in full in the tooltip; with G2 an inertia of 1234.5 shows as "1.2E+03", with the
        /// current culture's decimal separator.
        /// </summary>
        public void GUI_ShowResult()
        {
            tsResult.Visible = true;
            try
            {
                lblResultInertia.Text = String.Format("Inertia {0} kgmm²", resInertia.ToString("G2"));
            }
            catch
            {
                lblResultInertia.Text = String.Format("Inertia {0} kgmm²", resInertia.ToString());
            }
            lblResultInertia.ToolTipText = String.Format("Inertia {0} kgmm²", resInertia.ToString());

            try
            {
                lblResultRc.Text = String.Format("Cou.Friction {0} Nm", resCoulombFriction.ToString("G5"));
            }
            catch
            {
                lblResultRc.Text = String.Format("Cou.Friction {0} Nm", resCoulombFriction.ToString());
            }
            lblResultRc.ToolTipText = String.Format("Cou.Friction {0} Nm", resCoulombFriction.ToString());

            try
            {
                lblResultRv.Text = String.Format("vis.Friction {0} Nm", resViscousFriction.ToString("G5"));
            }
            catch
            {
                lblResultRv.Text = String.Format("vis.Friction {0} Nm", resViscousFriction.ToString());
            }
            lblResultRv.ToolTipText = String.Format("vis.Friction {0} Nm", resViscousFriction.ToString());

            try
            {
                lblResultOffset.Text = String.Format("Offset {0} Nm", resOffset.ToString("G5"));
            }
            catch
            {
                lblResultOffset.Text = String.Format("Offset {0} Nm", resOffset.ToString());
            }
            lblResultOffset.ToolTipText = String.Format("Offset {0} Nm", resOffset.ToString());

            // Lets the next GUI_ShowResultDlg call build a fresh dialog from the current scope
            // data.
            dlg = null;
        }

        /// <summary>
        /// Builds and shows a dialog only when dlg is null, so repeated calls do nothing until
        /// GUI_ShowResult runs again. Each row holds CH1 in the item text and CH2..CH4 as
        /// sub-items, for rows 0 to scopeCountValues-1; rows not yet written show 0 or the values
        /// left from an earlier buffer of the same size.
        /// </summary>
        public void GUI_ShowResultDlg()
        {
            if (dlg == null)
            {
                dlg = new PSD_Tji_guiResult();
                dlg.lv.Items.Clear();
                ListViewItem lvi;
                for (int x = 0; x < scopeCountValues; x++)
                {
                    lvi = dlg.lv.Items.Add(CH1[x].ToString());
                    lvi.SubItems.Add(CH2[x].ToString());
                    lvi.SubItems.Add(CH3[x].ToString());
                    lvi.SubItems.Add(CH4[x].ToString());
                }
                dlg.Show();
            }
        }
        // --------------------------------------------------------------
        //  T O O L S
        // --------------------------------------------------------------
        public bool MODE_is_StandardAutoTuning()
        {
            // True only when the first combo entry (index 0) is selected.
            return (Mode == 1);
        }

        // --------------------------------------------------------------
        //  S T A T E   M A C H I N E
        // --------------------------------------------------------------
        public eTJIStatemachine StateMachine { get; set; } = eTJIStatemachine.S00_Off;


        // --------------------------------------------------------------
        //  C O N S T R U C T O R   &   D E S T R U C T O R
        // --------------------------------------------------------------
        public PSD_Tji_guiSET()
        {
            // Must run before anything else, because the properties and GUI_ methods all read or
            // write the designer-created controls.
            InitializeComponent();

            this.StateMachine = eTJIStatemachine.S00_Off;
        }
        protected override void Dispose(bool disposing)
        {
            // components holds the tooltip; the child controls are disposed through the base
            // class's Controls collection.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
