/*
 * A modal form that edits one section of an I/O board's settings: digital I/O masks, encoder, SSI,
 * load control or external setpoint. For export or import action ids it runs a file dialog
 * instead. The constructor turns the action id into a board number and a board-1 id, then fetches
 * that board's object. On Load, InitWizard strips every tab page except the one for the action and
 * fills its controls from the board. Accept dispatches to the matching EXIT_ method, which writes
 * the controls back into the board object and sets DialogResult to OK, or returns early with an
 * error so the form stays open. Change handlers on the encoder and load-control pages recompute
 * visibility and derived labels from the same meta and board objects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace DorveRel
{


    /// <summary>
    /// Which page it shows and which write-back Accept runs are fixed by the action id given to the
    /// constructor.
    /// </summary>
    public class PSDgui_IO_Wizard
        : System.Windows.Forms.Form
    {
        /// <summary>
        /// Gives access to the device, its axes and the core file functions used for import and
        /// export.
        /// </summary>
        PSD_CFG_WizMetaData meta;
        /// <summary>
        /// Always a board-1 id after construction; InitWizard and btnAccept_Click switch on it.
        /// </summary>
        eActionIds actionID;
        int ioboardno; // board 1 or board 2
        /// <summary>
        /// The INIT_ methods read this object, and the EXIT_ methods assign into it once their
        /// checks pass.
        /// </summary>
        PSD_DEV_IOBoard iob;

        /// <summary>
        /// True when the constructor ran an export or import itself, so a caller can tell that no
        /// editing page was shown.
        /// </summary>
        public bool isImportExport;

        /// <summary>
        /// These values equal indices in cbxEncoderMode, because Get_EncoderMode returns the
        /// selected index.
        /// </summary>
        public const int OP_EncNotUsed = 0;
        public const int OP_EncInput = 1;
        public const int OP_LoadControl = 2;
        public const int OP_EncSimulation = 3;
        public const int OP_EncBypass = 4;

        public const int FBT_AB = 0;
        public const int FBT_SD = 1;
        public const int FBT_SSI = 2;
        public const int FBT_BISS = 3;

        System.Windows.Forms.ContextMenuStrip cmIOBoard;
        System.ComponentModel.IContainer components;
        System.Windows.Forms.ToolStripMenuItem menExportData;
        System.Windows.Forms.ToolStripMenuItem menImportData;
        System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        System.Windows.Forms.ToolStripMenuItem copyDataToClipboardToolStripMenuItem;
        System.Windows.Forms.ToolStripMenuItem importDataFromClipboardToolStripMenuItem;
        private System.Windows.Forms.ToolStrip tsTop;
        private System.Windows.Forms.ToolStrip tsBottom;
        private System.Windows.Forms.ToolStripButton btnCancel;
        private System.Windows.Forms.ToolStripButton btnAccept;
        private System.Windows.Forms.TabControl tc;
        private System.Windows.Forms.TabPage tpDigitalIO;
        private System.Windows.Forms.TabPage tpEncoder;
        private System.Windows.Forms.TabPage tpSSI;
        private System.Windows.Forms.TabPage tpLoadControl;
        private System.Windows.Forms.TabPage tpExtSetPoint;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown edtDebTime;
        private System.Windows.Forms.GroupBox gbxInvertMask;
        private System.Windows.Forms.Button btnIMdefault;
        private System.Windows.Forms.CheckBox chkIM1;
        private System.Windows.Forms.CheckBox chkIM7;
        private System.Windows.Forms.CheckBox chkIM6;
        private System.Windows.Forms.CheckBox chkIM0;
        private System.Windows.Forms.CheckBox chkIM5;
        private System.Windows.Forms.CheckBox chkIM4;
        private System.Windows.Forms.CheckBox chkIM3;
        private System.Windows.Forms.CheckBox chkIM2;
        private System.Windows.Forms.Button btnDMdefault;
        private System.Windows.Forms.CheckBox chkDM1;
        private System.Windows.Forms.CheckBox chkDM7;
        private System.Windows.Forms.CheckBox chkDM6;
        private System.Windows.Forms.CheckBox chkDM0;
        private System.Windows.Forms.CheckBox chkDM5;
        private System.Windows.Forms.CheckBox chkDM4;
        private System.Windows.Forms.CheckBox chkDM3;
        private System.Windows.Forms.CheckBox chkDM2;
        private System.Windows.Forms.Label lblLinear;
        private System.Windows.Forms.CheckBox chkLinear;
        private System.Windows.Forms.CheckBox chkInvert;
        private System.Windows.Forms.NumericUpDown edtVmax;
        private System.Windows.Forms.NumericUpDown edtResolution;
        private System.Windows.Forms.Label lblInvert;
        private System.Windows.Forms.Label lblVmax;
        private System.Windows.Forms.Label lblResolution;
        private System.Windows.Forms.ComboBox cbxEncoderType;
        private System.Windows.Forms.Label lblEncoderType;
        private System.Windows.Forms.ComboBox cbxEncoderMode;
        private System.Windows.Forms.Label lblEncoderMode;
        private System.Windows.Forms.Label lblTA;
        private System.Windows.Forms.NumericUpDown edtBaudrate;
        private System.Windows.Forms.Label lblBaudrate;
        private System.Windows.Forms.CheckBox chkGrayCode;
        private System.Windows.Forms.Label lblGraycode;
        private System.Windows.Forms.Label lblMultiturn;
        private System.Windows.Forms.NumericUpDown edtMultiturnBits;
        private System.Windows.Forms.Label lblBitnumber;
        private System.Windows.Forms.NumericUpDown edtWordlength;
        private System.Windows.Forms.NumericUpDown edtDeviation;
        private System.Windows.Forms.Label lblDeviation;
        private System.Windows.Forms.ComboBox cbxAxisSelector;
        private System.Windows.Forms.Label lblAxisSelect;
        private System.Windows.Forms.NumericUpDown edtPLCTA;
        private System.Windows.Forms.Label lblPLCTa;
        private System.Windows.Forms.NumericUpDown edtTorqueAnalogScaling;
        private System.Windows.Forms.Label lblTorqueAnalogScaling;
        private System.Windows.Forms.NumericUpDown edtSpeedAnalogScaling;
        private System.Windows.Forms.Label lblSpeedAnalogScaling;
        private System.Windows.Forms.ComboBox cbxAnalogSource;
        private System.Windows.Forms.Label lblAnalogSource;
        private System.Windows.Forms.ComboBox cbxSource;
        private System.Windows.Forms.Label lblSource;
        private System.Windows.Forms.ComboBox cbxTAssi;
        private System.Windows.Forms.ComboBox cbxSourceSel;
        private System.Windows.Forms.Label lblSourceSel;
        private System.Windows.Forms.GroupBox gbxLoadControl;
        private System.Windows.Forms.NumericUpDown edtDenominatorLC;
        private System.Windows.Forms.NumericUpDown edtNumeratorLC;
        private System.Windows.Forms.Label lblDenominatorLC;
        private System.Windows.Forms.Label lblNumeratorLC;
        private System.Windows.Forms.CheckBox chkActiveSwitch;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown edtVelocityLimit;
        private System.Windows.Forms.Label lblVelocityLimit;
        private System.Windows.Forms.ComboBox cbxAnalogRange;
        private System.Windows.Forms.Label lblAnalogRange;
        private System.Windows.Forms.Label lblHintDeviationErrorTreshold;
        private System.Windows.Forms.Label lblNumDenom;
        private System.Windows.Forms.Label lblDeviationUU;
        private System.Windows.Forms.Label lblMaxFrequency;
        private System.Windows.Forms.Label lblNumDenom_;
        private System.Windows.Forms.Label lblDeviationUU_;
        private TextBox textBox1;

        /// <summary>
        /// InitializeComponent must run first, because the import/export paths and the later INIT_
        /// methods use the controls it creates.
        /// </summary>
        public
        PSDgui_IO_Wizard(PSD_CFG_WizMetaData metadata, eActionIds actionid)
        {
            InitializeComponent();

            meta = metadata;
            isImportExport = false;
            actionID = actionid;
            ioboardno = 1;
            // Any id from IO_ConfigWizard2 on belongs to board 2. Taking 100 off maps it onto the
            // matching board-1 id, so the switches in InitWizard and btnAccept_Click only need the
            // board-1 cases.
            if (actionID >= eActionIds.IO_ConfigWizard2)
            {
                ioboardno = 2;
                actionID -= 100;
            }
            // Looked up only after the board number is known, so every later read and write goes
            // to board 1 or board 2 as chosen above.
            iob = meta.GetDevice.IOboard(ioboardno);

            // Export and import ids never show a page: the file dialog runs here inside the
            // constructor, and then Close is called.
            if (actionID == eActionIds.IO_CFG1_Export)
            {
                isImportExport = true;
                PSD_Export_IODATA();
                Close();
            }
            else if (actionID == eActionIds.IO_CFG1_Import)
            {
                isImportExport = true;
                PSD_Import_IODATA();
                Close();
            }
        }
        /// <summary>
        /// Only an OK result passes the chosen path and the board number to the core loader; a
        /// cancelled dialog changes nothing.
        /// </summary>
        public
        void
        PSD_Import_IODATA()
        {
            System.Windows.Forms.OpenFileDialog dlg = new System.Windows.Forms.OpenFileDialog();
            dlg.Filter = "PSD ioboard cfg files (*.PSDiocfg)|*.PSDiocfg|All files (*.*)|*.*";
            dlg.Title = String.Format("Import data to board {0}", ioboardno);
            dlg.DefaultExt = "PSDiocfg";
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                meta.Core.PSD_LOAD_IOBOARD(ioboardno,dlg.FileName);
            }
        }

        /// <summary>
        /// Only an OK result writes the board's configuration to the chosen path; a cancelled
        /// dialog writes nothing.
        /// </summary>
        public
        void
        PSD_Export_IODATA()
        {
            System.Windows.Forms.SaveFileDialog dlg = new System.Windows.Forms.SaveFileDialog();
            dlg.Filter = "PSD ioboard cfg files (*.PSDiocfg)|*.PSDiocfg|All files (*.*)|*.*";
            dlg.Title = String.Format("Export data from board {0}", ioboardno);
            dlg.DefaultExt = "PSDiocfg";
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                meta.Core.FSW_WR_IOCFG_File(ioboardno, dlg.FileName);
            }
        }

        #region Callbacks

        /// <summary>
        /// The context menu gives the same export for this board from any page.
        /// </summary>
        private void menExportData_Click(object sender, System.EventArgs e)
        {
            PSD_Export_IODATA();
        }

        /// <summary>
        /// The context menu gives the same import for this board from any page.
        /// </summary>
        private void menImportData_Click(object sender, System.EventArgs e)
        {
            PSD_Import_IODATA();
        }

        #endregion
        #region INIT/EXIT


        /// <summary>
        /// Setting a value other than None closes a modal form, so Cancel closes without writing
        /// anything to the board.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// DialogResult is reset to None first, so an EXIT_ method that returns after an error
        /// leaves the form open. Each EXIT_ method sets OK only after it has written its values. An
        /// action id not in the switch also leaves the form open.
        /// </summary>
        private void btnAccept_Click(object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.None;
            switch (actionID)
            {
            case eActionIds.IO_DigitalIO1:
                EXIT_DigitalIO();
                break;
            case eActionIds.IO_EncoderConfig1:
                EXIT_EncoderConfig();
                break;
            case eActionIds.IO_EncoderSSI1:
                EXIT_SSI();
                break;
            case eActionIds.IO_LoadControl1:
                EXIT_LoadControl();
                break;
            case eActionIds.IO_ExternalSetpoint1:
                EXIT_ExtSetPoint();
                break;
            }

        }

        /// <summary>
        /// Runs after the constructor, so actionID, ioboardno and iob are already set when the page
        /// is filled.
        /// </summary>
        private void PSDgui_IO_Wizard_Load(object sender, System.EventArgs e)
        {
            InitWizard();
        }

        void
        InitWizard()
        {
            this.Text = String.Format("I/O-Board {0}", ioboardno);
            switch (actionID)
            {
            case eActionIds.IO_DigitalIO1:
                INIT_DigitalIO();
                break;
            case eActionIds.IO_EncoderConfig1:
                INIT_EncoderConfig();
                break;
            case eActionIds.IO_EncoderSSI1:
                INIT_SSI();
                break;
            case eActionIds.IO_LoadControl1:
                INIT_LoadControl();
                break;
            case eActionIds.IO_ExternalSetpoint1:
                INIT_ExtSetPoint();
                break;
            }
        }

        /// <summary>
        /// Shows only the digital I/O page and copies the two masks bit by bit onto the checkboxes.
        /// A stored debounce time outside the control's range (0..20) throws, and the catch falls
        /// back to 10.
        /// </summary>
        void
        INIT_DigitalIO()
        {
            // remove all tabpages
            tc.TabPages.Clear();
            // add only digital IO page
            tc.TabPages.Add(tpDigitalIO);


            INIT_CHK_IM(iob.DigitalIO.InvertMask);
            INIT_CHK_DM(iob.DigitalIO.DebounceMask);
            try { edtDebTime.Value = iob.DigitalIO.DebounceTime; }
            catch { edtDebTime.Value = 10; }
        }

        /// <summary>
        /// Writes both masks and the debounce time back, then closes the form with OK.
        /// </summary>
        void
        EXIT_DigitalIO()
        {
            iob.DigitalIO.InvertMask = Get_IM;
            iob.DigitalIO.DebounceMask = Get_DM;
            iob.DigitalIO.DebounceTime = (UInt16)edtDebTime.Value;
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Each control's range is set before its value, and a stored value outside that range
        /// throws and is ignored, keeping the previous value. The mode list holds four entries, and
        /// index 4 (bypass) is added only on a single-axis device. A stored mode beyond the list
        /// falls back to 0. Setting SelectedIndex to a new value fires
        /// cbxEncoderMode_SelectedIndexChanged, which loads the type list.
        /// </summary>
        void
        INIT_EncoderConfig()
        {
            edtResolution.Minimum = 1;
            edtResolution.Maximum = UInt32.MaxValue;
            // The TextChanged event is routed to the same handler as ValueChanged, so the
            // frequency label updates while the user types, before the value is committed.
            edtResolution.TextChanged += new EventHandler(edtResolution_ValueChanged);
            try { edtResolution.Value = iob.EncoderConfig.Resolution; }
            catch { }

            edtVmax.Minimum = 1;
            edtVmax.Maximum = 20000;
            // A stored Vmax below 1 is skipped, so the control keeps its previous value.
            try { if (iob.EncoderConfig.VmaxLinearEncoder >= edtVmax.Minimum) edtVmax.Value = iob.EncoderConfig.VmaxLinearEncoder; }
            catch { }

            chkInvert.Checked = iob.EncoderConfig.Invert;
            chkLinear.Checked = iob.EncoderConfig.IsLinear;
            // remove all tabpages
            tc.TabPages.Clear();
            // add only apropriate pages
            tc.TabPages.Add(tpEncoder);
            //add Modes

            cbxEncoderMode.Items.Clear();
            // List positions must match the OP_ constants, because the selected index is stored as
            // the mode.
            cbxEncoderMode.Items.Add(iob.ENC_OpMode(0));
            cbxEncoderMode.Items.Add(iob.ENC_OpMode(1));
            cbxEncoderMode.Items.Add(iob.ENC_OpMode(2));
            cbxEncoderMode.Items.Add(iob.ENC_OpMode(3));
            if (meta.GetDevice.AxisCount == 1) cbxEncoderMode.Items.Add(iob.ENC_OpMode(4));

            try { cbxEncoderMode.SelectedIndex = iob.EncoderConfig.EncoderMode; }
            catch { cbxEncoderMode.SelectedIndex = 0; }

            // Called again here so visibility is correct even when setting the mode index raised
            // no change event.
            GUI_ManageControls();
        }

        /// <summary>
        /// For the not-used and bypass modes the type list stays empty, so Get_EncoderType reads 0.
        /// Otherwise two types are offered, and a stored type beyond them falls back to index 0.
        /// </summary>
        void
        CBX_LoadEncoderType()
        {
            byte mode = Get_EncoderMode;
            cbxEncoderType.Items.Clear();
            bool en = (mode == OP_EncBypass) || (mode == OP_EncNotUsed);
            if (en)
            {
            }
            else
            {
                cbxEncoderType.Items.Add(iob.ENC_EncoderType(0));
                cbxEncoderType.Items.Add(iob.ENC_EncoderType(1));

                try { cbxEncoderType.SelectedIndex = iob.EncoderConfig.EncoderType; }
                catch { cbxEncoderType.SelectedIndex = 0; }
            }
        }

        /// <summary>
        /// Runs the checks first and writes only if they pass. In load-control mode, a failed
        /// IOB_Check_LoadControl for axis 1 is an error that keeps the form open on a single-axis
        /// device, but only a warning on a multi-axis device. In simulation mode the computed
        /// output frequency must not exceed 400 kHz.
        /// </summary>
        void
        EXIT_EncoderConfig()
        {
            UInt16 Vmax = (UInt16)edtVmax.Value;
            UInt32 resol = (UInt32)edtResolution.Value;

            byte mode = Get_EncoderMode;

            if (mode == OP_LoadControl)
            {
                bool isLC = meta.GetDevice.IOB_Check_LoadControl(ioboardno, 1);
                if (!isLC)
                {
                    if (meta.GetDevice.AxisCount == 1)
                    {
                        PSD_core.GUI_ShowError("", iob.GUI_TXT(330, false) + Environment.NewLine + iob.GUI_TXT(331, false), ERR_CODE.PSD_GUI_ERR__RANGE);
                        return;
                    }
                    else
                        PSD_core.GUI_ShowWarning("", iob.GUI_TXT(330, false) + Environment.NewLine + iob.GUI_TXT(332, false), ERR_CODE.PSD_GUI_ERR__RANGE);
                }
            }
            if (mode == OP_EncSimulation)
            {
                if (!IOB_Check_MaxOutput())
                {
                    PSD_core.GUI_ShowError("", iob.GUI_TXT(320, false) + Environment.NewLine + iob.GUI_TXT(321, false), ERR_CODE.PSD_GUI_ERR__RANGE);
                    return;
                }
            }

            // else modify
            iob.EncoderConfig.VmaxLinearEncoder = Vmax;
            iob.EncoderConfig.Resolution = resol;
            iob.EncoderConfig.Invert = chkInvert.Checked;
            iob.EncoderConfig.IsLinear = chkLinear.Checked;
            // Read again from the combo box; it equals the mode that was checked above.
            iob.EncoderConfig.EncoderMode = Get_EncoderMode;
            iob.EncoderConfig.EncoderType = Get_EncoderType;
            // Stored whatever the mode is; the list is empty outside simulation, so this is then
            // 0.
            iob.EncSim.SourceSel = Get_EncoderSource;
            // reset external setpoint source.
            if ((iob.ExternalSetpoint.Source == 3 && iob.EncoderConfig.EncoderMode != 1) || iob.EncoderConfig.EncoderMode == 0)
            {
                iob.ExternalSetpoint.Source = 0;
            }
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// The type list is reloaded first so that GUI_ManageControls reads the type valid for the
        /// new mode.
        /// </summary>
        private void
        cbxEncoderMode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            CBX_LoadEncoderType();
            GUI_ManageControls();
        }

        private void edtResolution_ValueChanged(object sender, System.EventArgs e)
        {
            IOB_Check_MaxOutput();
        }

        /// <summary>
        /// This is both the live indicator and the accept check. The device computes the frequency
        /// in kHz from the source axis, the resolution and whether type 0 is selected. For example,
        /// 380 resets the label colour and returns true, while 500 turns it yellow and returns
        /// false.
        /// </summary>
        bool
        IOB_Check_MaxOutput()
        {
            UInt32 res = (UInt32)edtResolution.Value;
            UInt32 f = meta.GetDevice.IOB_Calc_MaxEncOutputFrequency(Get_EncoderSourceAxis, res, (Get_EncoderType == 0));
            lblMaxFrequency.Text = String.Format("max. out frequency {0} kHz", f);
            if (f <= 400)
            {
                lblMaxFrequency.BackColor = this.BackColor;
                return true;
            }
            else
            {
                lblMaxFrequency.BackColor = Color.Yellow;
                return false;
            }
        }

        private void edtVmax_ValueChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// With no selection (-1) this reads 0, the not-used mode.
        /// </summary>
        byte Get_EncoderMode
        {
            get
            {
                int ind = cbxEncoderMode.SelectedIndex;
                if (ind < 0) return 0;
                return (byte)ind;
            }
        }
        UInt16 Get_EncoderType
        {
            get
            {
                int ind = cbxEncoderType.SelectedIndex;
                if (ind < 0) return 0;
                return (UInt16)ind;
            }
        }
        byte Get_EncoderSource
        {
            get
            {
                int ind = cbxSourceSel.SelectedIndex;
                if (ind < 0) return 0;
                return (byte)ind;
            }
        }
        /// <summary>
        /// The source list has two entries per axis, so indices 0 and 1 map to axis 1 and 2 and 3
        /// map to axis 2. For example, index 3 gives 3/2+1 = 2.
        /// </summary>
        byte Get_EncoderSourceAxis
        {
            get
            {
                int ind = cbxSourceSel.SelectedIndex;
                if (ind < 0) return 0;
                return (byte)(ind / 2 + 1);
            }
        }

        private void
        chkLinear_CheckedChanged(object sender, System.EventArgs e)
        {
            GUI_ManageControls();
        }

        /// <summary>
        /// Vmax shows only for modes 1 to 3 and only when the encoder is linear.
        /// </summary>
        void
        GUI_Vmax()
        {
            bool vis = (Get_EncoderMode > 0) && (Get_EncoderMode < OP_EncBypass) && (chkLinear.Checked);
            lblVmax.Visible = vis;
            edtVmax.Visible = vis;

        }
        /// <summary>
        /// The linear option shows for modes 1 and 2 only, because simulation is excluded. In
        /// encoder-input mode it is forced off and locked. Clearing a checked box re-enters
        /// GUI_ManageControls through chkLinear_CheckedChanged once, and that second pass finds it
        /// already false.
        /// </summary>
        void
        GUI_Linear()
        {
            byte m = Get_EncoderMode;
            bool vis = (m > 0) && (m < OP_EncBypass) && (!(m == OP_EncSimulation));
            lblLinear.Visible = vis;
            chkLinear.Visible = vis;
            if (m == OP_EncInput)
            {
                chkLinear.Checked = false;
                chkLinear.Enabled = false;
            }
            else chkLinear.Enabled = true;


        }

        /// <summary>
        /// Only simulation mode fills the list, with AxisCount*2 entries: three axes give axis = 5
        /// and six entries, 0..5. A stored index beyond the list falls back to 0. Selecting an
        /// entry fires cbxSourceSel_SelectedIndexChanged, which sets the linear box from that axis.
        /// </summary>
        void
        GUI_SourceSelection(byte mode)
        {
            cbxSourceSel.Items.Clear();
            int axis = meta.GetDevice.AxisCount * 2 - 1;
            if (mode == OP_EncSimulation)
                for (byte i = 0; i <= axis; i++)
                    cbxSourceSel.Items.Add(iob.ENC_SourceSel(i));

            if (cbxSourceSel.Items.Count > 0)
            {
                try { cbxSourceSel.SelectedIndex = iob.EncSim.SourceSel; }
                catch { cbxSourceSel.SelectedIndex = 0; }
            }

        }

        /// <summary>
        /// Resolution hides outside modes 1 to 3, and also when the type is 2 and the encoder is
        /// not linear. The label's unit text comes from the board for the current mode, linearity
        /// and type.
        /// </summary>
        void
        GUI_Resolution()
        {
            int type = Get_EncoderType;
            bool vis = GUI_VIS_EncoderMode;
            if (vis) vis = !((type == 2) && (!chkLinear.Checked));

            edtResolution.Visible = vis;
            lblResolution.Visible = vis;

            lblResolution.Text = String.Format("Resolution {0}", iob.ENC_Resolution_UNIT(Get_EncoderMode, chkLinear.Checked, Get_EncoderType));
            IOB_Check_MaxOutput();
        }

        /// <summary>
        /// The source list is rebuilt before GUI_Resolution, so the frequency check reads the newly
        /// selected source axis.
        /// </summary>
        void
        GUI_ManageControls()
        {
            bool vis = GUI_VIS_EncoderMode;
            lblEncoderType.Visible = vis;
            cbxEncoderType.Visible = vis;
            lblInvert.Visible = vis;
            chkInvert.Visible = vis;

            vis = (Get_EncoderMode == OP_EncSimulation);
            lblSourceSel.Visible = vis;
            cbxSourceSel.Visible = vis;
            lblMaxFrequency.Visible = vis;

            GUI_SourceSelection(Get_EncoderMode);
            GUI_Resolution();
            GUI_Vmax();
            GUI_Linear();
        }

        /// <summary>
        /// True for modes 1, 2 and 3, and false for not used (0) and bypass (4).
        /// </summary>
        bool GUI_VIS_EncoderMode
        {
            get
            {
                return ((Get_EncoderMode > 0) && (Get_EncoderMode < 4));
            }
        }

        private void cbxEncoderType_SelectedIndexChanged(object sender, EventArgs e)
        {
            GUI_ManageControls();
        }

        //SSI

        void
        INIT_SSI()
        {
            // remove all tabpages
            tc.TabPages.Clear();
            // add only SSI page
            tc.TabPages.Add(tpSSI);

            // A stored baudrate outside the control's 300..5000 range throws, and the previous
            // value is kept.
            try { edtBaudrate.Value = iob.SSIConfig.Baudrate; }
            catch { }
            edtBaudrate.Minimum = 300;
            edtBaudrate.Maximum = 5000;

            cbxTAssi.Items.Clear();
            // The board's seven poll periods replace the InitializeComponent list, so position i
            // matches the Ta index stored by EXIT_SSI.
            for (int i = 0; i <= 6; i++) cbxTAssi.Items.Add(iob.SSIConfig.TA_us(i).ToString());

            try { edtBaudrate.Value = iob.SSIConfig.Baudrate; }
            catch { }

            // A stored Ta beyond the seven entries falls back to the first.
            try { cbxTAssi.SelectedIndex = iob.SSIConfig.Ta; }
            catch { cbxTAssi.SelectedIndex = 0; }

            chkGrayCode.Checked = iob.SSIConfig.IsGraycode;

            edtWordlength.Value = iob.SSIConfig.Wordlength;
            edtWordlength.Minimum = 8;
            edtWordlength.Maximum = 32;
            // Only word lengths of at least 8 are applied. Changing the value fires
            // edtWordlength_ValueChanged, which caps multiturn bits at word length - 1 before they
            // are loaded below.
            try { if (iob.SSIConfig.Wordlength >= edtWordlength.Minimum) edtWordlength.Value = iob.SSIConfig.Wordlength; }
            catch { edtWordlength.Value = 8; }
            // A stored count above that cap throws, and the catch sets 1; for example, word length
            // 12 allows at most 11.
            try { edtMultiturnBits.Value = iob.SSIConfig.MultiturnBits; }
            catch { edtMultiturnBits.Value = 1; }
            // Multiturn bits apply only to a rotary encoder, so they are hidden when the board's
            // encoder is linear.
            edtMultiturnBits.Visible = !iob.EncoderConfig.IsLinear;
            lblMultiturn.Visible = !iob.EncoderConfig.IsLinear;
        }

        /// <summary>
        /// Copies the page straight into the board's SSI settings with no further checks, then
        /// closes with OK.
        /// </summary>
        void
        EXIT_SSI()
        {
            iob.SSIConfig.Baudrate = (uint)edtBaudrate.Value;
            iob.SSIConfig.Ta = (byte)cbxTAssi.SelectedIndex;
            iob.SSIConfig.IsGraycode = chkGrayCode.Checked;
            iob.SSIConfig.Wordlength = (byte)edtWordlength.Value;
            iob.SSIConfig.MultiturnBits = (byte)edtMultiturnBits.Value;
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        void
        INIT_LoadControl()
        {
            // remove all tabpages
            tc.TabPages.Clear();
            // add only load control page
            tc.TabPages.Add(tpLoadControl);
            // Also adds up to three target axes, one per device axis. The TextChanged events are
            // routed to the value handlers so the unit labels follow typing.
            lblAxisSelect.Text = iob.GUI_TXT(301, false);
            cbxAxisSelector.Items.Clear();
            cbxAxisSelector.Items.Add(iob.LC_Axis(1));
            edtDeviation.TextChanged += new EventHandler(edtDeviation_ValueChanged);
            edtNumeratorLC.TextChanged += new EventHandler(edtNumeratorLC_ValueChanged);
            edtDenominatorLC.TextChanged += new EventHandler(edtDenominatorLC_ValueChanged);
            int axis = meta.GetDevice.AxisCount;
            if (axis > 1) cbxAxisSelector.Items.Add(iob.LC_Axis(2));
            if (axis > 2) cbxAxisSelector.Items.Add(iob.LC_Axis(3));

            // The stored target axis is 1-based, so axis 2 selects index 1; a value outside the
            // list falls back to index 0. A changed index fires
            // cbxAxisSelector_SelectedIndexChanged before the values below are loaded.
            try { cbxAxisSelector.SelectedIndex = iob.LoadControl.LC_TargetAxis-1; }
            catch { cbxAxisSelector.SelectedIndex = 0; }

            gbxLoadControl.Text = iob.GUI_TXT(300, true);

            // Ranges are widened before the values are assigned, so large stored ratios are
            // accepted instead of throwing.
            edtNumeratorLC.Maximum = UInt32.MaxValue;
            edtNumeratorLC.Minimum = 1;
            edtDenominatorLC.Maximum = UInt32.MaxValue;
            edtDenominatorLC.Minimum = 1;

            try { edtNumeratorLC.Value = iob.LoadControl.LC_Numerator; }
            catch { }
            try { edtDenominatorLC.Value = iob.LoadControl.LC_Denominator; }
            catch { }

            edtDeviation.Maximum = Int32.MaxValue;
            edtDeviation.Minimum = 0;

            try { edtDeviation.Value = iob.LoadControl.LC_DeviationErrorThreshold; }
            catch { }
            try { edtVelocityLimit.Value = iob.LoadControl.LC_VelocityLimit; }
            catch { }
            edtVelocityLimit.Minimum = 0;
            edtVelocityLimit.Maximum = 100;
            chkActiveSwitch.Checked = iob.LoadControl.LC_ActiveSwitch;
            // This text is only visible while the threshold is 0; see edtDeviation_ValueChanged.
            lblHintDeviationErrorTreshold.Text = String.Format("{0}Attention{0}Position difference monitoring deactivated{0}Please heed the possible effects", Environment.NewLine);
            LC_GUI_ShowDeviationErrorTreshhold();
            // Called directly because loading a value equal to the current one raises no change
            // event, so the hint's visibility would not be set otherwise.
            edtDeviation_ValueChanged(null, null);
            // These calls come last, so the labels reflect the selected axis and the values that
            // were actually loaded.
            LC_GUI_ShowNumDenom_();
            LC_CalcDeviationUU();

        }

        /// <summary>
        /// The device must accept the selected axis for load control on this board; if not, an
        /// error shows and the form stays open. A single-axis device always stores axis 1.
        /// </summary>
        void
        EXIT_LoadControl()
        {
            int axis = meta.GetDevice.AxisCount;
            bool isload = meta.GetDevice.IOB_Check_LoadControl(ioboardno, LC_GetAxisNo);
            if (!isload)
            {
                PSD_core.GUI_ShowError("", "The selected Load Control axis is already used" + Environment.NewLine + "Please select another target axis", ERR_CODE.PSD_GUI_ERR__RANGE); return;
            }
            if (axis > 1) iob.LoadControl.LC_TargetAxis = LC_GetAxisNo;
            else iob.LoadControl.LC_TargetAxis = 1;
            iob.LoadControl.LC_Numerator = (UInt32)edtNumeratorLC.Value;
            iob.LoadControl.LC_Denominator = (UInt32)edtDenominatorLC.Value;
            iob.LoadControl.LC_DeviationErrorThreshold = (Int32)edtDeviation.Value;
            iob.LoadControl.LC_VelocityLimit = (Byte)edtVelocityLimit.Value;
            iob.LoadControl.LC_ActiveSwitch = chkActiveSwitch.Checked;
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Converts the 0-based combo index to a 1-based axis number; with no selection it gives 0.
        /// </summary>
        byte
        LC_GetAxisNo
        {
            get
            {
                return (byte)(cbxAxisSelector.SelectedIndex + 1);
            }
        }

        void
        LC_GUI_ShowDeviationErrorTreshhold()
        {
            // The unit text depends on the target axis, on whether this board's encoder is linear,
            // and on whether that axis's motor is linear.
            lblDeviationUU_.Text = iob.GUI_UU_TXT(305, LC_GetAxisNo, iob.EncoderConfig.IsLinear, meta.GetAxis_(LC_GetAxisNo).Motor.MotorTypeIsLinear);
        }
        void
        LC_GUI_ShowNumDenom_()
        {
            lblNumDenom_.Text = iob.GUI_UU_TXT(304, LC_GetAxisNo, iob.EncoderConfig.IsLinear, meta.GetAxis_(LC_GetAxisNo).Motor.MotorTypeIsLinear);
        }
        /// <summary>
        /// A threshold of 0 shows the warning hint; any other value hides it.
        /// </summary>
        private void
        edtDeviation_ValueChanged(object sender, EventArgs e)
        {
            lblHintDeviationErrorTreshold.Visible = edtDeviation.Value == 0;
            LC_CalcDeviationUU();
        }

        /// <summary>
        /// Recomputes on a key press as well as on a value change, so the converted label follows
        /// keyboard entry.
        /// </summary>
        private void
        edtDeviation_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            LC_CalcDeviationUU();
        }


        void
        LC_CalcDeviationUU()
        {
            // The device turns the raw threshold into a display string for the selected axis.
            lblDeviationUU.Text = meta.GetDevice.IOB_Calc_DeviationErrorTreshhold(LC_GetAxisNo, (int)edtDeviation.Value);
        }
        #region Load control

        private void edtNumeratorLC_ValueChanged(object sender, EventArgs e)
        {
            LC_NumDenom2UU();
        }
        private void edtDenominatorLC_ValueChanged(object sender, EventArgs e)
        {
            LC_NumDenom2UU();
        }

        /// <summary>
        /// Every derived label depends on the target axis, so all four are refreshed when it
        /// changes.
        /// </summary>
        private void cbxAxisSelector_SelectedIndexChanged(object sender, EventArgs e)
        {
            LC_NumDenom2UU();
            LC_GUI_ShowNumDenom_();
            LC_CalcDeviationUU();
            LC_GUI_ShowDeviationErrorTreshhold();
        }

        void LC_NumDenom2UU()
        {
            // The numerator is passed as UInt64; its control allows up to UInt32.MaxValue.
            lblNumDenom.Text = meta.GetDevice.IOB_Calc_NomDenom(LC_GetAxisNo, (UInt64)edtNumeratorLC.Value, (UInt32)edtDenominatorLC.Value);
        }
        #endregion

        void
        INIT_ExtSetPoint()
        {
            // remove all tabpages
            tc.TabPages.Clear();
            // add only external setpoint page
            tc.TabPages.Add(tpExtSetPoint);
            // Builds the source list. The fourth entry, index 3, exists only while the encoder
            // input is in use, matching the reset in EXIT_EncoderConfig.
            lblSource.Text = iob.GUI_TXT(500, false);
            cbxSource.Items.Clear();
            cbxSource.Items.Add(iob.ES_Source(0));
            // Selecting index 0 right after the first item is added fires
            // cbxSource_SelectedIndexChanged. This sets visibility even when the stored source is
            // 0 and the later assignment changes nothing.
            cbxSource.SelectedIndex = 0;
            cbxSource.Items.Add(iob.ES_Source(1));
            cbxSource.Items.Add(iob.ES_Source(2));
            if (iob.ENC_EncoderInput_Used)
                cbxSource.Items.Add(iob.ES_Source(3));
            // A stored source beyond the list, such as 3 without the encoder entry, falls back to
            // 0.
            try { cbxSource.SelectedIndex = iob.ExternalSetpoint.Source; }
            catch { cbxSource.SelectedIndex = 0; }

            cbxAnalogSource.Items.Clear();
            cbxAnalogSource.Items.Add(iob.ES_AnalogSource(0));
            cbxAnalogSource.Items.Add(iob.ES_AnalogSource(1));
            cbxAnalogSource.Items.Add(iob.ES_AnalogSource(2));
            cbxAnalogSource.Items.Add(iob.ES_AnalogSource(3));
            // Fires cbxAnalogSource_SelectedIndexChanged, which rebuilds the range list and
            // selects entry 1, so the stored range must be applied after this line.
            cbxAnalogSource.SelectedIndex = iob.ExternalSetpoint.AnalogSource;
            try { cbxAnalogRange.SelectedIndex = iob.ExternalSetpoint.AnalogRange; }
            catch { }

            lblAnalogSource.Text = iob.GUI_TXT(501, false);
            lblAnalogRange.Text = iob.GUI_TXT(502, false);
            lblSpeedAnalogScaling.Text = iob.GUI_TXT(503, false);
            // The speed scaling range is widened to the full Int32 range, replacing the minimum of
            // 1 set in InitializeComponent.
            edtSpeedAnalogScaling.Maximum = Int32.MaxValue;
            edtSpeedAnalogScaling.Minimum = Int32.MinValue;
            try { edtSpeedAnalogScaling.Value = iob.ExternalSetpoint.SpeedAnalogscaling; }
            catch { }
            lblTorqueAnalogScaling.Text = iob.GUI_TXT(504, false);
            edtTorqueAnalogScaling.Maximum = 10000;
            edtTorqueAnalogScaling.Minimum = -10000;
            try { edtTorqueAnalogScaling.Value = iob.ExternalSetpoint.TorqueAnalogscaling; }
            catch { }
            // The PLC period is limited to 125..10000, which also keeps the value inside the Int16
            // written by EXIT_ExtSetPoint.
            edtPLCTA.Minimum = 125;
            edtPLCTA.Maximum = 10000;
            lblPLCTa.Text = iob.GUI_TXT(505, false);
            try { edtPLCTA.Value = iob.ExternalSetpoint.PLC_TA; }
            catch { }
        }

        /// <summary>
        /// The casts fit the control ranges: torque scaling at ±10000 and the PLC period at 10000
        /// or less both fit Int16.
        /// </summary>
        void
        EXIT_ExtSetPoint()
        {
            byte source = ES_Source;
            iob.ExternalSetpoint.Source = source;
            iob.ExternalSetpoint.AnalogSource = ES_AnalogSource;
            iob.ExternalSetpoint.AnalogRange = ES_AnalogRange;
            iob.ExternalSetpoint.SpeedAnalogscaling = (Int32)edtSpeedAnalogScaling.Value;
            iob.ExternalSetpoint.TorqueAnalogscaling = (Int16)edtTorqueAnalogScaling.Value;
            iob.ExternalSetpoint.PLC_TA = (Int16)edtPLCTA.Value;
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// With no selection (-1) this reads source 0.
        /// </summary>
        byte
        ES_Source
        {
            get
            {
                if (cbxSource.SelectedIndex > 0) return (byte)cbxSource.SelectedIndex;
                else return 0;
            }
        }

        /// <summary>
        /// With no selection this reads 1, the same entry that cbxAnalogSource_SelectedIndexChanged
        /// selects by default.
        /// </summary>
        byte ES_AnalogRange
        {
            get
            {
                if (cbxAnalogRange.SelectedIndex >= 0) return (byte)cbxAnalogRange.SelectedIndex;
                else return 1;
            }
        }

        /// <summary>
        /// With no selection this reads 1 rather than 0.
        /// </summary>
        byte ES_AnalogSource
        {
            get
            {
                if (cbxAnalogSource.SelectedIndex >= 0)
                    return (byte)cbxAnalogSource.SelectedIndex;
                else return 1;
            }
        }

        private void cbxSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            ES_GUI_Source_ManageControls();
        }

        /// <summary>
        /// Sources 1 and 2 show the analog source, range, PLC period and velocity limit. Only
        /// source 2 shows speed scaling, and only source 1 shows torque scaling. Sources 0 and 3
        /// hide all of them.
        /// </summary>
        void ES_GUI_Source_ManageControls()
        {
            byte source = ES_Source;
            bool en = (source == 1);
            bool plc = (source == 2);
            bool isPlot = en | plc;
            cbxAnalogSource.Visible = isPlot;
            lblAnalogSource.Visible = isPlot;
            cbxAnalogRange.Visible = isPlot;
            lblAnalogRange.Visible = isPlot;
            lblPLCTa.Visible = isPlot;
            edtPLCTA.Visible = isPlot;
            lblVelocityLimit.Visible = isPlot;
            edtVelocityLimit.Visible = isPlot;
            isPlot = plc;
            edtSpeedAnalogScaling.Visible = isPlot;
            lblSpeedAnalogScaling.Visible = isPlot;
            isPlot = en;
            edtTorqueAnalogScaling.Visible = isPlot;
            lblTorqueAnalogScaling.Visible = isPlot;
        }


        /// <summary>
        /// Analog sources 0 and 1 get the four ranges built with true, and sources 2 and 3 get the
        /// four built with false. Every change selects entry 1, which replaces any earlier range
        /// choice.
        /// </summary>
        private void cbxAnalogSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            cbxAnalogRange.Items.Clear();
            bool ispos = ES_AnalogSource < 2;
            if (ispos)
            {
                cbxAnalogRange.Items.Add(iob.ES_AnalogRange(true, 0));
                cbxAnalogRange.Items.Add(iob.ES_AnalogRange(true, 1));
                cbxAnalogRange.Items.Add(iob.ES_AnalogRange(true, 2));
                cbxAnalogRange.Items.Add(iob.ES_AnalogRange(true, 3));
                cbxAnalogRange.SelectedIndex = 1;
            }
            else
            {
                cbxAnalogRange.Items.Add(iob.ES_AnalogRange(false, 0));
                cbxAnalogRange.Items.Add(iob.ES_AnalogRange(false, 1));
                cbxAnalogRange.Items.Add(iob.ES_AnalogRange(false, 2));
                cbxAnalogRange.Items.Add(iob.ES_AnalogRange(false, 3));
                cbxAnalogRange.SelectedIndex = 1;
            }
        }

        #endregion

        private void btnIMdefault_Click(object sender, EventArgs e)
        {
            // Default invert mask is 0, so all eight inputs are uninverted.
            INIT_CHK_IM(0);

        }

        private void btnDMdefault_Click(object sender, EventArgs e)
        {
            // 0xFFFF checks all eight debounce boxes, and the time goes back to 10.
            INIT_CHK_DM(0xFFFF);

            edtDebTime.Value = 10;
        }

        /// <summary>
        /// Bit n is set when box n is checked, for n = 0..7. For example, boxes 0 and 3 give 1 + 8
        /// = 9.
        /// </summary>
        UInt16 Get_IM
        {
            get
            {
                UInt32 sensor = 0;
                if (chkIM0.Checked) sensor += 1;
                if (chkIM1.Checked) sensor += 2;
                if (chkIM2.Checked) sensor += 4;
                if (chkIM3.Checked) sensor += 8;
                if (chkIM4.Checked) sensor += 16;
                if (chkIM5.Checked) sensor += 32;
                if (chkIM6.Checked) sensor += 64;
                if (chkIM7.Checked) sensor += 128;

                return (UInt16)sensor;
            }
        }

        /// <summary>
        /// The upper byte is always set. For example, all boxes clear gives 0xFF00, and box 0 alone
        /// gives 0xFF01.
        /// </summary>
        UInt16 Get_DM
        {
            get
            {
                UInt32 sensor = 0xFF00;
                if (chkDM0.Checked) sensor += 1;
                if (chkDM1.Checked) sensor += 2;
                if (chkDM2.Checked) sensor += 4;
                if (chkDM3.Checked) sensor += 8;
                if (chkDM4.Checked) sensor += 16;
                if (chkDM5.Checked) sensor += 32;
                if (chkDM6.Checked) sensor += 64;
                if (chkDM7.Checked) sensor += 128;

                return (UInt16)sensor;
            }
        }

        /// <summary>
        /// Only the low eight bits of v are shown; any higher bits are ignored.
        /// </summary>
        void INIT_CHK_IM(UInt16 v)
        {
            chkIM0.Checked = (v & 1) == 1;
            chkIM1.Checked = (v & 2) == 2;
            chkIM2.Checked = (v & 4) == 4;
            chkIM3.Checked = (v & 8) == 8;
            chkIM4.Checked = (v & 16) == 16;
            chkIM5.Checked = (v & 32) == 32;
            chkIM6.Checked = (v & 64) == 64;
            chkIM7.Checked = (v & 128) == 128;
        }

        /// <summary>
        /// Only the low eight bits of v are shown; the upper byte is restored by Get_DM.
        /// </summary>
        void INIT_CHK_DM(UInt16 v)
        {
            chkDM0.Checked = (v & 1) == 1;
            chkDM1.Checked = (v & 2) == 2;
            chkDM2.Checked = (v & 4) == 4;
            chkDM3.Checked = (v & 8) == 8;
            chkDM4.Checked = (v & 16) == 16;
            chkDM5.Checked = (v & 32) == 32;
            chkDM6.Checked = (v & 64) == 64;
            chkDM7.Checked = (v & 128) == 128;
        }

        private void tc_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void lblInvert_Click(object sender, EventArgs e)
        {

        }

        private void chkInvert_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void chkGrayCode_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Multiturn bits must stay below the word length. For example, a word length of 16 allows
        /// 0..15.
        /// </summary>
        private void edtWordlength_ValueChanged(object sender, EventArgs e)
        {
            edtMultiturnBits.Maximum = edtWordlength.Value - 1;
            edtMultiturnBits.Minimum = 0;
        }

        /// <summary>
        /// Setting the box to the source axis's motor type fires chkLinear_CheckedChanged when the
        /// state changes, and that reruns GUI_ManageControls.
        /// </summary>
        private void cbxSourceSel_SelectedIndexChanged(object sender, EventArgs e)
        {
            chkLinear.Checked = SelectedSourceAxisIsLinear();
        }

        /// <summary>
        /// Two entries map to each axis. With no selection, -1/2 truncates to 0, so axis 1 is used.
        /// </summary>
        bool SelectedSourceAxisIsLinear()
        {
            int axis = cbxSourceSel.SelectedIndex / 2 + 1;
            return meta.GetAxis_(axis).Motor.MotorTypeIsLinear;
        }

        /// <summary>
        /// Frees the components container, which holds the context menu, before the base form is
        /// disposed.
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
        /// Builds every page and control. Several ranges set here are replaced by the INIT_ methods
        /// before values are loaded. The context menu is attached to the whole form, and its two
        /// clipboard items are created disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PSDgui_IO_Wizard));
            this.cmIOBoard = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menExportData = new System.Windows.Forms.ToolStripMenuItem();
            this.menImportData = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.copyDataToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importDataFromClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsTop = new System.Windows.Forms.ToolStrip();
            this.tsBottom = new System.Windows.Forms.ToolStrip();
            this.btnCancel = new System.Windows.Forms.ToolStripButton();
            this.btnAccept = new System.Windows.Forms.ToolStripButton();
            this.tc = new System.Windows.Forms.TabControl();
            this.tpDigitalIO = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnDMdefault = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.edtDebTime = new System.Windows.Forms.NumericUpDown();
            this.chkDM1 = new System.Windows.Forms.CheckBox();
            this.chkDM7 = new System.Windows.Forms.CheckBox();
            this.chkDM6 = new System.Windows.Forms.CheckBox();
            this.chkDM0 = new System.Windows.Forms.CheckBox();
            this.chkDM5 = new System.Windows.Forms.CheckBox();
            this.chkDM4 = new System.Windows.Forms.CheckBox();
            this.chkDM3 = new System.Windows.Forms.CheckBox();
            this.chkDM2 = new System.Windows.Forms.CheckBox();
            this.gbxInvertMask = new System.Windows.Forms.GroupBox();
            this.btnIMdefault = new System.Windows.Forms.Button();
            this.chkIM1 = new System.Windows.Forms.CheckBox();
            this.chkIM7 = new System.Windows.Forms.CheckBox();
            this.chkIM6 = new System.Windows.Forms.CheckBox();
            this.chkIM0 = new System.Windows.Forms.CheckBox();
            this.chkIM5 = new System.Windows.Forms.CheckBox();
            this.chkIM4 = new System.Windows.Forms.CheckBox();
            this.chkIM3 = new System.Windows.Forms.CheckBox();
            this.chkIM2 = new System.Windows.Forms.CheckBox();
            this.tpEncoder = new System.Windows.Forms.TabPage();
            this.lblMaxFrequency = new System.Windows.Forms.Label();
            this.cbxSourceSel = new System.Windows.Forms.ComboBox();
            this.lblSourceSel = new System.Windows.Forms.Label();
            this.lblLinear = new System.Windows.Forms.Label();
            this.chkLinear = new System.Windows.Forms.CheckBox();
            this.chkInvert = new System.Windows.Forms.CheckBox();
            this.edtVmax = new System.Windows.Forms.NumericUpDown();
            this.edtResolution = new System.Windows.Forms.NumericUpDown();
            this.lblInvert = new System.Windows.Forms.Label();
            this.lblVmax = new System.Windows.Forms.Label();
            this.lblResolution = new System.Windows.Forms.Label();
            this.cbxEncoderType = new System.Windows.Forms.ComboBox();
            this.lblEncoderType = new System.Windows.Forms.Label();
            this.cbxEncoderMode = new System.Windows.Forms.ComboBox();
            this.lblEncoderMode = new System.Windows.Forms.Label();
            this.tpSSI = new System.Windows.Forms.TabPage();
            this.cbxTAssi = new System.Windows.Forms.ComboBox();
            this.lblMultiturn = new System.Windows.Forms.Label();
            this.edtMultiturnBits = new System.Windows.Forms.NumericUpDown();
            this.lblBitnumber = new System.Windows.Forms.Label();
            this.chkGrayCode = new System.Windows.Forms.CheckBox();
            this.lblGraycode = new System.Windows.Forms.Label();
            this.lblTA = new System.Windows.Forms.Label();
            this.edtWordlength = new System.Windows.Forms.NumericUpDown();
            this.edtBaudrate = new System.Windows.Forms.NumericUpDown();
            this.lblBaudrate = new System.Windows.Forms.Label();
            this.tpLoadControl = new System.Windows.Forms.TabPage();
            this.lblDeviationUU_ = new System.Windows.Forms.Label();
            this.lblDeviationUU = new System.Windows.Forms.Label();
            this.lblHintDeviationErrorTreshold = new System.Windows.Forms.Label();
            this.gbxLoadControl = new System.Windows.Forms.GroupBox();
            this.lblNumDenom_ = new System.Windows.Forms.Label();
            this.lblNumDenom = new System.Windows.Forms.Label();
            this.edtDenominatorLC = new System.Windows.Forms.NumericUpDown();
            this.edtNumeratorLC = new System.Windows.Forms.NumericUpDown();
            this.lblDenominatorLC = new System.Windows.Forms.Label();
            this.lblNumeratorLC = new System.Windows.Forms.Label();
            this.chkActiveSwitch = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.edtVelocityLimit = new System.Windows.Forms.NumericUpDown();
            this.lblVelocityLimit = new System.Windows.Forms.Label();
            this.edtDeviation = new System.Windows.Forms.NumericUpDown();
            this.lblDeviation = new System.Windows.Forms.Label();
            this.cbxAxisSelector = new System.Windows.Forms.ComboBox();
            this.lblAxisSelect = new System.Windows.Forms.Label();
            this.tpExtSetPoint = new System.Windows.Forms.TabPage();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.cbxAnalogRange = new System.Windows.Forms.ComboBox();
            this.lblAnalogRange = new System.Windows.Forms.Label();
            this.edtPLCTA = new System.Windows.Forms.NumericUpDown();
            this.lblPLCTa = new System.Windows.Forms.Label();
            this.edtTorqueAnalogScaling = new System.Windows.Forms.NumericUpDown();
            this.lblTorqueAnalogScaling = new System.Windows.Forms.Label();
            this.edtSpeedAnalogScaling = new System.Windows.Forms.NumericUpDown();
            this.lblSpeedAnalogScaling = new System.Windows.Forms.Label();
            this.cbxAnalogSource = new System.Windows.Forms.ComboBox();
            this.lblAnalogSource = new System.Windows.Forms.Label();
            this.cbxSource = new System.Windows.Forms.ComboBox();
            this.lblSource = new System.Windows.Forms.Label();
            this.cmIOBoard.SuspendLayout();
            this.tsBottom.SuspendLayout();
            this.tc.SuspendLayout();
            this.tpDigitalIO.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtDebTime)).BeginInit();
            this.gbxInvertMask.SuspendLayout();
            this.tpEncoder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtVmax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtResolution)).BeginInit();
            this.tpSSI.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtMultiturnBits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtWordlength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtBaudrate)).BeginInit();
            this.tpLoadControl.SuspendLayout();
            this.gbxLoadControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtDenominatorLC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtNumeratorLC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtVelocityLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDeviation)).BeginInit();
            this.tpExtSetPoint.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtPLCTA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtTorqueAnalogScaling)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtSpeedAnalogScaling)).BeginInit();
            this.SuspendLayout();
            // 
            // cmIOBoard
            // 
            this.cmIOBoard.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmIOBoard.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menExportData,
            this.menImportData,
            this.toolStripMenuItem1,
            this.copyDataToClipboardToolStripMenuItem,
            this.importDataFromClipboardToolStripMenuItem});
            this.cmIOBoard.Name = "cmIOBoard";
            this.cmIOBoard.Size = new System.Drawing.Size(222, 98);
            // 
            // menExportData
            // 
            this.menExportData.Name = "menExportData";
            this.menExportData.Size = new System.Drawing.Size(221, 22);
            this.menExportData.Text = "Export IO Data";
            this.menExportData.Click += new System.EventHandler(this.menExportData_Click);
            // 
            // menImportData
            // 
            this.menImportData.Name = "menImportData";
            this.menImportData.Size = new System.Drawing.Size(221, 22);
            this.menImportData.Text = "Import IO Data";
            this.menImportData.Click += new System.EventHandler(this.menImportData_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(218, 6);
            // 
            // copyDataToClipboardToolStripMenuItem
            // 
            this.copyDataToClipboardToolStripMenuItem.Enabled = false;
            this.copyDataToClipboardToolStripMenuItem.Name = "copyDataToClipboardToolStripMenuItem";
            this.copyDataToClipboardToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.copyDataToClipboardToolStripMenuItem.Text = "Copy Data to Clipboard";
            // 
            // importDataFromClipboardToolStripMenuItem
            // 
            this.importDataFromClipboardToolStripMenuItem.Enabled = false;
            this.importDataFromClipboardToolStripMenuItem.Name = "importDataFromClipboardToolStripMenuItem";
            this.importDataFromClipboardToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.importDataFromClipboardToolStripMenuItem.Text = "Import Data from Clipboard";
            // 
            // tsTop
            // 
            this.tsTop.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsTop.Location = new System.Drawing.Point(0, 0);
            this.tsTop.Name = "tsTop";
            this.tsTop.Size = new System.Drawing.Size(643, 25);
            this.tsTop.TabIndex = 2;
            this.tsTop.Text = "toolStrip1";
            // 
            // tsBottom
            // 
            this.tsBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tsBottom.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsBottom.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnCancel,
            this.btnAccept});
            this.tsBottom.Location = new System.Drawing.Point(0, 515);
            this.tsBottom.Name = "tsBottom";
            this.tsBottom.Size = new System.Drawing.Size(643, 27);
            this.tsBottom.TabIndex = 4;
            this.tsBottom.TabStop = true;
            this.tsBottom.Text = "toolStrip2";
            // 
            // btnCancel
            // 
            this.btnCancel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnCancel.Image = global::DorveRel.Properties.Resources.close;
            this.btnCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCancel.Margin = new System.Windows.Forms.Padding(20, 1, 0, 2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(67, 24);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnAccept
            // 
            this.btnAccept.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnAccept.Image = ((System.Drawing.Image)(resources.GetObject("btnAccept.Image")));
            this.btnAccept.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(68, 24);
            this.btnAccept.Text = "Accept";
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // tc
            // 
            this.tc.Controls.Add(this.tpDigitalIO);
            this.tc.Controls.Add(this.tpEncoder);
            this.tc.Controls.Add(this.tpSSI);
            this.tc.Controls.Add(this.tpLoadControl);
            this.tc.Controls.Add(this.tpExtSetPoint);
            this.tc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tc.Location = new System.Drawing.Point(0, 25);
            this.tc.Name = "tc";
            this.tc.SelectedIndex = 0;
            this.tc.Size = new System.Drawing.Size(643, 490);
            this.tc.TabIndex = 4;
            this.tc.SelectedIndexChanged += new System.EventHandler(this.tc_SelectedIndexChanged);
            // 
            // tpDigitalIO
            // 
            this.tpDigitalIO.Controls.Add(this.groupBox2);
            this.tpDigitalIO.Controls.Add(this.gbxInvertMask);
            this.tpDigitalIO.Location = new System.Drawing.Point(4, 22);
            this.tpDigitalIO.Name = "tpDigitalIO";
            this.tpDigitalIO.Padding = new System.Windows.Forms.Padding(3);
            this.tpDigitalIO.Size = new System.Drawing.Size(635, 464);
            this.tpDigitalIO.TabIndex = 0;
            this.tpDigitalIO.Text = "Digital I/O configuration";
            this.tpDigitalIO.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.btnDMdefault);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.edtDebTime);
            this.groupBox2.Controls.Add(this.chkDM1);
            this.groupBox2.Controls.Add(this.chkDM7);
            this.groupBox2.Controls.Add(this.chkDM6);
            this.groupBox2.Controls.Add(this.chkDM0);
            this.groupBox2.Controls.Add(this.chkDM5);
            this.groupBox2.Controls.Add(this.chkDM4);
            this.groupBox2.Controls.Add(this.chkDM3);
            this.groupBox2.Controls.Add(this.chkDM2);
            this.groupBox2.Location = new System.Drawing.Point(190, 21);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(421, 427);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = " Debounce Mask";
            // 
            // btnDMdefault
            // 
            this.btnDMdefault.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDMdefault.Location = new System.Drawing.Point(24, 389);
            this.btnDMdefault.Name = "btnDMdefault";
            this.btnDMdefault.Size = new System.Drawing.Size(377, 23);
            this.btnDMdefault.TabIndex = 2;
            this.btnDMdefault.Text = "Default";
            this.btnDMdefault.UseVisualStyleBackColor = true;
            this.btnDMdefault.Click += new System.EventHandler(this.btnDMdefault_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(21, 353);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(131, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Debounce time 0..20 [ms] ";
            // 
            // edtDebTime
            // 
            this.edtDebTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.edtDebTime.Location = new System.Drawing.Point(350, 346);
            this.edtDebTime.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.edtDebTime.Name = "edtDebTime";
            this.edtDebTime.Size = new System.Drawing.Size(51, 20);
            this.edtDebTime.TabIndex = 1;
            this.edtDebTime.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
            // 
            // chkDM1
            // 
            this.chkDM1.AutoSize = true;
            this.chkDM1.Location = new System.Drawing.Point(24, 227);
            this.chkDM1.Name = "chkDM1";
            this.chkDM1.Size = new System.Drawing.Size(62, 17);
            this.chkDM1.TabIndex = 0;
            this.chkDM1.Text = "D I/O 1";
            this.chkDM1.UseVisualStyleBackColor = true;
            // 
            // chkDM7
            // 
            this.chkDM7.AutoSize = true;
            this.chkDM7.Location = new System.Drawing.Point(24, 89);
            this.chkDM7.Name = "chkDM7";
            this.chkDM7.Size = new System.Drawing.Size(62, 17);
            this.chkDM7.TabIndex = 0;
            this.chkDM7.Text = "D I/O 7";
            this.chkDM7.UseVisualStyleBackColor = true;
            // 
            // chkDM6
            // 
            this.chkDM6.AutoSize = true;
            this.chkDM6.Location = new System.Drawing.Point(24, 112);
            this.chkDM6.Name = "chkDM6";
            this.chkDM6.Size = new System.Drawing.Size(62, 17);
            this.chkDM6.TabIndex = 0;
            this.chkDM6.Text = "D I/O 6";
            this.chkDM6.UseVisualStyleBackColor = true;
            // 
            // chkDM0
            // 
            this.chkDM0.AutoSize = true;
            this.chkDM0.Location = new System.Drawing.Point(24, 250);
            this.chkDM0.Name = "chkDM0";
            this.chkDM0.Size = new System.Drawing.Size(62, 17);
            this.chkDM0.TabIndex = 0;
            this.chkDM0.Text = "D I/O 0";
            this.chkDM0.UseVisualStyleBackColor = true;
            // 
            // chkDM5
            // 
            this.chkDM5.AutoSize = true;
            this.chkDM5.Location = new System.Drawing.Point(24, 135);
            this.chkDM5.Name = "chkDM5";
            this.chkDM5.Size = new System.Drawing.Size(62, 17);
            this.chkDM5.TabIndex = 0;
            this.chkDM5.Text = "D I/O 5";
            this.chkDM5.UseVisualStyleBackColor = true;
            // 
            // chkDM4
            // 
            this.chkDM4.AutoSize = true;
            this.chkDM4.Location = new System.Drawing.Point(24, 158);
            this.chkDM4.Name = "chkDM4";
            this.chkDM4.Size = new System.Drawing.Size(62, 17);
            this.chkDM4.TabIndex = 0;
            this.chkDM4.Text = "D I/O 4";
            this.chkDM4.UseVisualStyleBackColor = true;
            // 
            // chkDM3
            // 
            this.chkDM3.AutoSize = true;
            this.chkDM3.Location = new System.Drawing.Point(24, 181);
            this.chkDM3.Name = "chkDM3";
            this.chkDM3.Size = new System.Drawing.Size(62, 17);
            this.chkDM3.TabIndex = 0;
            this.chkDM3.Text = "D I/O 3";
            this.chkDM3.UseVisualStyleBackColor = true;
            // 
            // chkDM2
            // 
            this.chkDM2.AutoSize = true;
            this.chkDM2.Location = new System.Drawing.Point(24, 204);
            this.chkDM2.Name = "chkDM2";
            this.chkDM2.Size = new System.Drawing.Size(62, 17);
            this.chkDM2.TabIndex = 0;
            this.chkDM2.Text = "D I/O 2";
            this.chkDM2.UseVisualStyleBackColor = true;
            // 
            // gbxInvertMask
            // 
            this.gbxInvertMask.Controls.Add(this.btnIMdefault);
            this.gbxInvertMask.Controls.Add(this.chkIM1);
            this.gbxInvertMask.Controls.Add(this.chkIM7);
            this.gbxInvertMask.Controls.Add(this.chkIM6);
            this.gbxInvertMask.Controls.Add(this.chkIM0);
            this.gbxInvertMask.Controls.Add(this.chkIM5);
            this.gbxInvertMask.Controls.Add(this.chkIM4);
            this.gbxInvertMask.Controls.Add(this.chkIM3);
            this.gbxInvertMask.Controls.Add(this.chkIM2);
            this.gbxInvertMask.Location = new System.Drawing.Point(23, 21);
            this.gbxInvertMask.Name = "gbxInvertMask";
            this.gbxInvertMask.Size = new System.Drawing.Size(161, 427);
            this.gbxInvertMask.TabIndex = 2;
            this.gbxInvertMask.TabStop = false;
            this.gbxInvertMask.Text = " Invert Mask";
            // 
            // btnIMdefault
            // 
            this.btnIMdefault.Location = new System.Drawing.Point(24, 389);
            this.btnIMdefault.Name = "btnIMdefault";
            this.btnIMdefault.Size = new System.Drawing.Size(114, 23);
            this.btnIMdefault.TabIndex = 2;
            this.btnIMdefault.Text = "Default";
            this.btnIMdefault.UseVisualStyleBackColor = true;
            this.btnIMdefault.Click += new System.EventHandler(this.btnIMdefault_Click);
            // 
            // chkIM1
            // 
            this.chkIM1.AutoSize = true;
            this.chkIM1.Location = new System.Drawing.Point(24, 227);
            this.chkIM1.Name = "chkIM1";
            this.chkIM1.Size = new System.Drawing.Size(62, 17);
            this.chkIM1.TabIndex = 9;
            this.chkIM1.Text = "D I/O 1";
            this.chkIM1.UseVisualStyleBackColor = true;
            // 
            // chkIM7
            // 
            this.chkIM7.AutoSize = true;
            this.chkIM7.Location = new System.Drawing.Point(24, 89);
            this.chkIM7.Name = "chkIM7";
            this.chkIM7.Size = new System.Drawing.Size(62, 17);
            this.chkIM7.TabIndex = 3;
            this.chkIM7.Text = "D I/O 7";
            this.chkIM7.UseVisualStyleBackColor = true;
            // 
            // chkIM6
            // 
            this.chkIM6.AutoSize = true;
            this.chkIM6.Location = new System.Drawing.Point(24, 112);
            this.chkIM6.Name = "chkIM6";
            this.chkIM6.Size = new System.Drawing.Size(62, 17);
            this.chkIM6.TabIndex = 4;
            this.chkIM6.Text = "D I/O 6";
            this.chkIM6.UseVisualStyleBackColor = true;
            // 
            // chkIM0
            // 
            this.chkIM0.AutoSize = true;
            this.chkIM0.Location = new System.Drawing.Point(24, 250);
            this.chkIM0.Name = "chkIM0";
            this.chkIM0.Size = new System.Drawing.Size(62, 17);
            this.chkIM0.TabIndex = 10;
            this.chkIM0.Text = "D I/O 0";
            this.chkIM0.UseVisualStyleBackColor = true;
            // 
            // chkIM5
            // 
            this.chkIM5.AutoSize = true;
            this.chkIM5.Location = new System.Drawing.Point(24, 135);
            this.chkIM5.Name = "chkIM5";
            this.chkIM5.Size = new System.Drawing.Size(62, 17);
            this.chkIM5.TabIndex = 5;
            this.chkIM5.Text = "D I/O 5";
            this.chkIM5.UseVisualStyleBackColor = true;
            // 
            // chkIM4
            // 
            this.chkIM4.AutoSize = true;
            this.chkIM4.Location = new System.Drawing.Point(24, 158);
            this.chkIM4.Name = "chkIM4";
            this.chkIM4.Size = new System.Drawing.Size(62, 17);
            this.chkIM4.TabIndex = 6;
            this.chkIM4.Text = "D I/O 4";
            this.chkIM4.UseVisualStyleBackColor = true;
            // 
            // chkIM3
            // 
            this.chkIM3.AutoSize = true;
            this.chkIM3.Location = new System.Drawing.Point(24, 181);
            this.chkIM3.Name = "chkIM3";
            this.chkIM3.Size = new System.Drawing.Size(62, 17);
            this.chkIM3.TabIndex = 7;
            this.chkIM3.Text = "D I/O 3";
            this.chkIM3.UseVisualStyleBackColor = true;
            // 
            // chkIM2
            // 
            this.chkIM2.AutoSize = true;
            this.chkIM2.Location = new System.Drawing.Point(24, 204);
            this.chkIM2.Name = "chkIM2";
            this.chkIM2.Size = new System.Drawing.Size(62, 17);
            this.chkIM2.TabIndex = 8;
            this.chkIM2.Text = "D I/O 2";
            this.chkIM2.UseVisualStyleBackColor = true;
            // 
            // tpEncoder
            // 
            this.tpEncoder.Controls.Add(this.lblMaxFrequency);
            this.tpEncoder.Controls.Add(this.cbxSourceSel);
            this.tpEncoder.Controls.Add(this.lblSourceSel);
            this.tpEncoder.Controls.Add(this.lblLinear);
            this.tpEncoder.Controls.Add(this.chkLinear);
            this.tpEncoder.Controls.Add(this.chkInvert);
            this.tpEncoder.Controls.Add(this.edtVmax);
            this.tpEncoder.Controls.Add(this.edtResolution);
            this.tpEncoder.Controls.Add(this.lblInvert);
            this.tpEncoder.Controls.Add(this.lblVmax);
            this.tpEncoder.Controls.Add(this.lblResolution);
            this.tpEncoder.Controls.Add(this.cbxEncoderType);
            this.tpEncoder.Controls.Add(this.lblEncoderType);
            this.tpEncoder.Controls.Add(this.cbxEncoderMode);
            this.tpEncoder.Controls.Add(this.lblEncoderMode);
            this.tpEncoder.Location = new System.Drawing.Point(4, 22);
            this.tpEncoder.Name = "tpEncoder";
            this.tpEncoder.Padding = new System.Windows.Forms.Padding(3);
            this.tpEncoder.Size = new System.Drawing.Size(635, 464);
            this.tpEncoder.TabIndex = 1;
            this.tpEncoder.Text = "Encoder configuration";
            this.tpEncoder.UseVisualStyleBackColor = true;
            // 
            // lblMaxFrequency
            // 
            this.lblMaxFrequency.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMaxFrequency.Location = new System.Drawing.Point(341, 213);
            this.lblMaxFrequency.Name = "lblMaxFrequency";
            this.lblMaxFrequency.Size = new System.Drawing.Size(265, 23);
            this.lblMaxFrequency.TabIndex = 11;
            this.lblMaxFrequency.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbxSourceSel
            // 
            this.cbxSourceSel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxSourceSel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxSourceSel.FormattingEnabled = true;
            this.cbxSourceSel.Location = new System.Drawing.Point(341, 60);
            this.cbxSourceSel.Name = "cbxSourceSel";
            this.cbxSourceSel.Size = new System.Drawing.Size(265, 21);
            this.cbxSourceSel.TabIndex = 10;
            this.cbxSourceSel.SelectedIndexChanged += new System.EventHandler(this.cbxSourceSel_SelectedIndexChanged);
            // 
            // lblSourceSel
            // 
            this.lblSourceSel.AutoSize = true;
            this.lblSourceSel.Location = new System.Drawing.Point(26, 63);
            this.lblSourceSel.Name = "lblSourceSel";
            this.lblSourceSel.Size = new System.Drawing.Size(57, 13);
            this.lblSourceSel.TabIndex = 9;
            this.lblSourceSel.Text = "Source sel";
            // 
            // lblLinear
            // 
            this.lblLinear.AutoSize = true;
            this.lblLinear.Location = new System.Drawing.Point(26, 155);
            this.lblLinear.Name = "lblLinear";
            this.lblLinear.Size = new System.Drawing.Size(36, 13);
            this.lblLinear.TabIndex = 8;
            this.lblLinear.Text = "Linear";
            // 
            // chkLinear
            // 
            this.chkLinear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkLinear.AutoSize = true;
            this.chkLinear.Location = new System.Drawing.Point(341, 151);
            this.chkLinear.Name = "chkLinear";
            this.chkLinear.Size = new System.Drawing.Size(15, 14);
            this.chkLinear.TabIndex = 7;
            this.chkLinear.UseVisualStyleBackColor = true;
            this.chkLinear.CheckedChanged += new System.EventHandler(this.chkLinear_CheckedChanged);
            // 
            // chkInvert
            // 
            this.chkInvert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkInvert.AutoSize = true;
            this.chkInvert.Location = new System.Drawing.Point(341, 123);
            this.chkInvert.Name = "chkInvert";
            this.chkInvert.Size = new System.Drawing.Size(15, 14);
            this.chkInvert.TabIndex = 7;
            this.chkInvert.UseVisualStyleBackColor = true;
            this.chkInvert.CheckedChanged += new System.EventHandler(this.chkInvert_CheckedChanged);
            // 
            // edtVmax
            // 
            this.edtVmax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.edtVmax.Location = new System.Drawing.Point(341, 250);
            this.edtVmax.Maximum = new decimal(new int[] {
            200000000,
            0,
            0,
            0});
            this.edtVmax.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.edtVmax.Name = "edtVmax";
            this.edtVmax.Size = new System.Drawing.Size(265, 20);
            this.edtVmax.TabIndex = 6;
            this.edtVmax.Value = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.edtVmax.ValueChanged += new System.EventHandler(this.edtVmax_ValueChanged);
            // 
            // edtResolution
            // 
            this.edtResolution.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.edtResolution.Location = new System.Drawing.Point(341, 186);
            this.edtResolution.Name = "edtResolution";
            this.edtResolution.Size = new System.Drawing.Size(265, 20);
            this.edtResolution.TabIndex = 6;
            this.edtResolution.ValueChanged += new System.EventHandler(this.edtResolution_ValueChanged);
            // 
            // lblInvert
            // 
            this.lblInvert.AutoSize = true;
            this.lblInvert.Location = new System.Drawing.Point(26, 127);
            this.lblInvert.Name = "lblInvert";
            this.lblInvert.Size = new System.Drawing.Size(34, 13);
            this.lblInvert.TabIndex = 5;
            this.lblInvert.Text = "Invert";
            this.lblInvert.Click += new System.EventHandler(this.lblInvert_Click);
            // 
            // lblVmax
            // 
            this.lblVmax.AutoSize = true;
            this.lblVmax.Location = new System.Drawing.Point(26, 252);
            this.lblVmax.Name = "lblVmax";
            this.lblVmax.Size = new System.Drawing.Size(123, 13);
            this.lblVmax.TabIndex = 4;
            this.lblVmax.Text = "Vmax lin encoder [mm/s]";
            // 
            // lblResolution
            // 
            this.lblResolution.AutoSize = true;
            this.lblResolution.Location = new System.Drawing.Point(26, 186);
            this.lblResolution.Name = "lblResolution";
            this.lblResolution.Size = new System.Drawing.Size(57, 13);
            this.lblResolution.TabIndex = 4;
            this.lblResolution.Text = "Resolution";
            // 
            // cbxEncoderType
            // 
            this.cbxEncoderType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxEncoderType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxEncoderType.FormattingEnabled = true;
            this.cbxEncoderType.Location = new System.Drawing.Point(341, 89);
            this.cbxEncoderType.Name = "cbxEncoderType";
            this.cbxEncoderType.Size = new System.Drawing.Size(265, 21);
            this.cbxEncoderType.TabIndex = 3;
            this.cbxEncoderType.SelectedIndexChanged += new System.EventHandler(this.cbxEncoderType_SelectedIndexChanged);
            // 
            // lblEncoderType
            // 
            this.lblEncoderType.AutoSize = true;
            this.lblEncoderType.Location = new System.Drawing.Point(26, 92);
            this.lblEncoderType.Name = "lblEncoderType";
            this.lblEncoderType.Size = new System.Drawing.Size(74, 13);
            this.lblEncoderType.TabIndex = 2;
            this.lblEncoderType.Text = "Encoder Type";
            // 
            // cbxEncoderMode
            // 
            this.cbxEncoderMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxEncoderMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxEncoderMode.FormattingEnabled = true;
            this.cbxEncoderMode.Location = new System.Drawing.Point(341, 29);
            this.cbxEncoderMode.Name = "cbxEncoderMode";
            this.cbxEncoderMode.Size = new System.Drawing.Size(265, 21);
            this.cbxEncoderMode.TabIndex = 1;
            this.cbxEncoderMode.SelectedIndexChanged += new System.EventHandler(this.cbxEncoderMode_SelectedIndexChanged);
            // 
            // lblEncoderMode
            // 
            this.lblEncoderMode.AutoSize = true;
            this.lblEncoderMode.Location = new System.Drawing.Point(26, 32);
            this.lblEncoderMode.Name = "lblEncoderMode";
            this.lblEncoderMode.Size = new System.Drawing.Size(77, 13);
            this.lblEncoderMode.TabIndex = 0;
            this.lblEncoderMode.Text = "Encoder Mode";
            // 
            // tpSSI
            // 
            this.tpSSI.Controls.Add(this.cbxTAssi);
            this.tpSSI.Controls.Add(this.lblMultiturn);
            this.tpSSI.Controls.Add(this.edtMultiturnBits);
            this.tpSSI.Controls.Add(this.lblBitnumber);
            this.tpSSI.Controls.Add(this.chkGrayCode);
            this.tpSSI.Controls.Add(this.lblGraycode);
            this.tpSSI.Controls.Add(this.lblTA);
            this.tpSSI.Controls.Add(this.edtWordlength);
            this.tpSSI.Controls.Add(this.edtBaudrate);
            this.tpSSI.Controls.Add(this.lblBaudrate);
            this.tpSSI.Location = new System.Drawing.Point(4, 22);
            this.tpSSI.Name = "tpSSI";
            this.tpSSI.Size = new System.Drawing.Size(635, 464);
            this.tpSSI.TabIndex = 2;
            this.tpSSI.Text = "SSI configuration";
            this.tpSSI.UseVisualStyleBackColor = true;
            // 
            // cbxTAssi
            // 
            this.cbxTAssi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxTAssi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxTAssi.FormattingEnabled = true;
            this.cbxTAssi.Items.AddRange(new object[] {
            "125",
            "250",
            "500",
            "1000",
            "2000",
            "4000",
            "8000"});
            this.cbxTAssi.Location = new System.Drawing.Point(253, 51);
            this.cbxTAssi.Name = "cbxTAssi";
            this.cbxTAssi.Size = new System.Drawing.Size(265, 21);
            this.cbxTAssi.TabIndex = 16;
            // 
            // lblMultiturn
            // 
            this.lblMultiturn.AutoSize = true;
            this.lblMultiturn.Location = new System.Drawing.Point(23, 173);
            this.lblMultiturn.Name = "lblMultiturn";
            this.lblMultiturn.Size = new System.Drawing.Size(67, 13);
            this.lblMultiturn.TabIndex = 15;
            this.lblMultiturn.Text = "Multiturn Bits";
            // 
            // edtMultiturnBits
            // 
            this.edtMultiturnBits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.edtMultiturnBits.Location = new System.Drawing.Point(253, 171);
            this.edtMultiturnBits.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.edtMultiturnBits.Name = "edtMultiturnBits";
            this.edtMultiturnBits.Size = new System.Drawing.Size(265, 20);
            this.edtMultiturnBits.TabIndex = 14;
            this.edtMultiturnBits.Value = new decimal(new int[] {
            300,
            0,
            0,
            0});
            // 
            // lblBitnumber
            // 
            this.lblBitnumber.AutoSize = true;
            this.lblBitnumber.Location = new System.Drawing.Point(23, 135);
            this.lblBitnumber.Name = "lblBitnumber";
            this.lblBitnumber.Size = new System.Drawing.Size(82, 13);
            this.lblBitnumber.TabIndex = 13;
            this.lblBitnumber.Text = "SSI word length";
            // 
            // chkGrayCode
            // 
            this.chkGrayCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkGrayCode.AutoSize = true;
            this.chkGrayCode.Location = new System.Drawing.Point(252, 96);
            this.chkGrayCode.Name = "chkGrayCode";
            this.chkGrayCode.Size = new System.Drawing.Size(15, 14);
            this.chkGrayCode.TabIndex = 12;
            this.chkGrayCode.UseVisualStyleBackColor = true;
            this.chkGrayCode.CheckedChanged += new System.EventHandler(this.chkGrayCode_CheckedChanged);
            // 
            // lblGraycode
            // 
            this.lblGraycode.AutoSize = true;
            this.lblGraycode.Location = new System.Drawing.Point(23, 97);
            this.lblGraycode.Name = "lblGraycode";
            this.lblGraycode.Size = new System.Drawing.Size(53, 13);
            this.lblGraycode.TabIndex = 11;
            this.lblGraycode.Text = "Graycode";
            // 
            // lblTA
            // 
            this.lblTA.AutoSize = true;
            this.lblTA.Location = new System.Drawing.Point(23, 59);
            this.lblTA.Name = "lblTA";
            this.lblTA.Size = new System.Drawing.Size(112, 13);
            this.lblTA.TabIndex = 9;
            this.lblTA.Text = "SSI poll period TA [us]";
            // 
            // edtWordlength
            // 
            this.edtWordlength.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.edtWordlength.Location = new System.Drawing.Point(253, 128);
            this.edtWordlength.Name = "edtWordlength";
            this.edtWordlength.Size = new System.Drawing.Size(265, 20);
            this.edtWordlength.TabIndex = 8;
            this.edtWordlength.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.edtWordlength.ValueChanged += new System.EventHandler(this.edtWordlength_ValueChanged);
            // 
            // edtBaudrate
            // 
            this.edtBaudrate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.edtBaudrate.Location = new System.Drawing.Point(253, 14);
            this.edtBaudrate.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.edtBaudrate.Minimum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.edtBaudrate.Name = "edtBaudrate";
            this.edtBaudrate.Size = new System.Drawing.Size(265, 20);
            this.edtBaudrate.TabIndex = 8;
            this.edtBaudrate.Value = new decimal(new int[] {
            300,
            0,
            0,
            0});
            // 
            // lblBaudrate
            // 
            this.lblBaudrate.AutoSize = true;
            this.lblBaudrate.Location = new System.Drawing.Point(23, 21);
            this.lblBaudrate.Name = "lblBaudrate";
            this.lblBaudrate.Size = new System.Drawing.Size(90, 13);
            this.lblBaudrate.TabIndex = 7;
            this.lblBaudrate.Text = "Baudrate [kBaud]";
            // 
            // tpLoadControl
            // 
            this.tpLoadControl.Controls.Add(this.lblDeviationUU_);
            this.tpLoadControl.Controls.Add(this.lblDeviationUU);
            this.tpLoadControl.Controls.Add(this.lblHintDeviationErrorTreshold);
            this.tpLoadControl.Controls.Add(this.gbxLoadControl);
            this.tpLoadControl.Controls.Add(this.chkActiveSwitch);
            this.tpLoadControl.Controls.Add(this.label3);
            this.tpLoadControl.Controls.Add(this.edtVelocityLimit);
            this.tpLoadControl.Controls.Add(this.lblVelocityLimit);
            this.tpLoadControl.Controls.Add(this.edtDeviation);
            this.tpLoadControl.Controls.Add(this.lblDeviation);
            this.tpLoadControl.Controls.Add(this.cbxAxisSelector);
            this.tpLoadControl.Controls.Add(this.lblAxisSelect);
            this.tpLoadControl.Location = new System.Drawing.Point(4, 22);
            this.tpLoadControl.Name = "tpLoadControl";
            this.tpLoadControl.Size = new System.Drawing.Size(635, 464);
            this.tpLoadControl.TabIndex = 3;
            this.tpLoadControl.Text = "Load Control configuration";
            this.tpLoadControl.UseVisualStyleBackColor = true;
            // 
            // lblDeviationUU_
            // 
            this.lblDeviationUU_.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDeviationUU_.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDeviationUU_.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblDeviationUU_.Location = new System.Drawing.Point(23, 223);
            this.lblDeviationUU_.Name = "lblDeviationUU_";
            this.lblDeviationUU_.Size = new System.Drawing.Size(353, 23);
            this.lblDeviationUU_.TabIndex = 15;
            this.lblDeviationUU_.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDeviationUU
            // 
            this.lblDeviationUU.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDeviationUU.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDeviationUU.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblDeviationUU.Location = new System.Drawing.Point(382, 223);
            this.lblDeviationUU.Name = "lblDeviationUU";
            this.lblDeviationUU.Size = new System.Drawing.Size(220, 23);
            this.lblDeviationUU.TabIndex = 14;
            this.lblDeviationUU.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblHintDeviationErrorTreshold
            // 
            this.lblHintDeviationErrorTreshold.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblHintDeviationErrorTreshold.BackColor = System.Drawing.Color.Yellow;
            this.lblHintDeviationErrorTreshold.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHintDeviationErrorTreshold.Location = new System.Drawing.Point(23, 353);
            this.lblHintDeviationErrorTreshold.Name = "lblHintDeviationErrorTreshold";
            this.lblHintDeviationErrorTreshold.Size = new System.Drawing.Size(579, 83);
            this.lblHintDeviationErrorTreshold.TabIndex = 13;
            this.lblHintDeviationErrorTreshold.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblHintDeviationErrorTreshold.Visible = false;
            // 
            // gbxLoadControl
            // 
            this.gbxLoadControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxLoadControl.Controls.Add(this.lblNumDenom_);
            this.gbxLoadControl.Controls.Add(this.lblNumDenom);
            this.gbxLoadControl.Controls.Add(this.edtDenominatorLC);
            this.gbxLoadControl.Controls.Add(this.edtNumeratorLC);
            this.gbxLoadControl.Controls.Add(this.lblDenominatorLC);
            this.gbxLoadControl.Controls.Add(this.lblNumeratorLC);
            this.gbxLoadControl.Location = new System.Drawing.Point(26, 45);
            this.gbxLoadControl.Name = "gbxLoadControl";
            this.gbxLoadControl.Size = new System.Drawing.Size(576, 146);
            this.gbxLoadControl.TabIndex = 12;
            this.gbxLoadControl.TabStop = false;
            // 
            // lblNumDenom_
            // 
            this.lblNumDenom_.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNumDenom_.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblNumDenom_.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblNumDenom_.Location = new System.Drawing.Point(3, 83);
            this.lblNumDenom_.Name = "lblNumDenom_";
            this.lblNumDenom_.Size = new System.Drawing.Size(347, 53);
            this.lblNumDenom_.TabIndex = 13;
            this.lblNumDenom_.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNumDenom
            // 
            this.lblNumDenom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNumDenom.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblNumDenom.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblNumDenom.Location = new System.Drawing.Point(356, 83);
            this.lblNumDenom.Name = "lblNumDenom";
            this.lblNumDenom.Size = new System.Drawing.Size(214, 53);
            this.lblNumDenom.TabIndex = 12;
            this.lblNumDenom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // edtDenominatorLC
            // 
            this.edtDenominatorLC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.edtDenominatorLC.Location = new System.Drawing.Point(455, 53);
            this.edtDenominatorLC.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.edtDenominatorLC.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.edtDenominatorLC.Name = "edtDenominatorLC";
            this.edtDenominatorLC.Size = new System.Drawing.Size(116, 20);
            this.edtDenominatorLC.TabIndex = 10;
            this.edtDenominatorLC.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.edtDenominatorLC.ValueChanged += new System.EventHandler(this.edtDenominatorLC_ValueChanged);
            // 
            // edtNumeratorLC
            // 
            this.edtNumeratorLC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.edtNumeratorLC.Location = new System.Drawing.Point(455, 27);
            this.edtNumeratorLC.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.edtNumeratorLC.Name = "edtNumeratorLC";
            this.edtNumeratorLC.Size = new System.Drawing.Size(116, 20);
            this.edtNumeratorLC.TabIndex = 11;
            this.edtNumeratorLC.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.edtNumeratorLC.ValueChanged += new System.EventHandler(this.edtNumeratorLC_ValueChanged);
            // 
            // lblDenominatorLC
            // 
            this.lblDenominatorLC.AutoSize = true;
            this.lblDenominatorLC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblDenominatorLC.Location = new System.Drawing.Point(3, 55);
            this.lblDenominatorLC.Name = "lblDenominatorLC";
            this.lblDenominatorLC.Size = new System.Drawing.Size(67, 13);
            this.lblDenominatorLC.TabIndex = 9;
            this.lblDenominatorLC.Text = "Denominator";
            // 
            // lblNumeratorLC
            // 
            this.lblNumeratorLC.AutoSize = true;
            this.lblNumeratorLC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblNumeratorLC.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblNumeratorLC.Location = new System.Drawing.Point(3, 29);
            this.lblNumeratorLC.Name = "lblNumeratorLC";
            this.lblNumeratorLC.Size = new System.Drawing.Size(56, 13);
            this.lblNumeratorLC.TabIndex = 8;
            this.lblNumeratorLC.Text = "Numerator";
            // 
            // chkActiveSwitch
            // 
            this.chkActiveSwitch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkActiveSwitch.AutoSize = true;
            this.chkActiveSwitch.Location = new System.Drawing.Point(481, 298);
            this.chkActiveSwitch.Name = "chkActiveSwitch";
            this.chkActiveSwitch.Size = new System.Drawing.Size(15, 14);
            this.chkActiveSwitch.TabIndex = 11;
            this.chkActiveSwitch.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label3.Location = new System.Drawing.Point(23, 299);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(72, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "Active Switch";
            // 
            // edtVelocityLimit
            // 
            this.edtVelocityLimit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.edtVelocityLimit.Location = new System.Drawing.Point(481, 264);
            this.edtVelocityLimit.Name = "edtVelocityLimit";
            this.edtVelocityLimit.Size = new System.Drawing.Size(121, 20);
            this.edtVelocityLimit.TabIndex = 9;
            this.edtVelocityLimit.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblVelocityLimit
            // 
            this.lblVelocityLimit.AutoSize = true;
            this.lblVelocityLimit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblVelocityLimit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblVelocityLimit.Location = new System.Drawing.Point(23, 266);
            this.lblVelocityLimit.Name = "lblVelocityLimit";
            this.lblVelocityLimit.Size = new System.Drawing.Size(374, 13);
            this.lblVelocityLimit.TabIndex = 8;
            this.lblVelocityLimit.Text = "Velocity Limit [%] (acting on position controller output, 0 = no additional limiting)";
            // 
            // edtDeviation
            // 
            this.edtDeviation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.edtDeviation.Location = new System.Drawing.Point(481, 197);
            this.edtDeviation.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.edtDeviation.Name = "edtDeviation";
            this.edtDeviation.Size = new System.Drawing.Size(121, 20);
            this.edtDeviation.TabIndex = 7;
            this.edtDeviation.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.edtDeviation.ValueChanged += new System.EventHandler(this.edtDeviation_ValueChanged);
            this.edtDeviation.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.edtDeviation_PreviewKeyDown);
            // 
            // lblDeviation
            // 
            this.lblDeviation.AutoSize = true;
            this.lblDeviation.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblDeviation.Location = new System.Drawing.Point(23, 204);
            this.lblDeviation.Name = "lblDeviation";
            this.lblDeviation.Size = new System.Drawing.Size(163, 13);
            this.lblDeviation.TabIndex = 6;
            this.lblDeviation.Text = "Deviation error treshold [axis incr]";
            // 
            // cbxAxisSelector
            // 
            this.cbxAxisSelector.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxAxisSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxAxisSelector.FormattingEnabled = true;
            this.cbxAxisSelector.Location = new System.Drawing.Point(481, 18);
            this.cbxAxisSelector.Name = "cbxAxisSelector";
            this.cbxAxisSelector.Size = new System.Drawing.Size(121, 21);
            this.cbxAxisSelector.TabIndex = 3;
            this.cbxAxisSelector.SelectedIndexChanged += new System.EventHandler(this.cbxAxisSelector_SelectedIndexChanged);
            // 
            // lblAxisSelect
            // 
            this.lblAxisSelect.AutoSize = true;
            this.lblAxisSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblAxisSelect.Location = new System.Drawing.Point(23, 21);
            this.lblAxisSelect.Name = "lblAxisSelect";
            this.lblAxisSelect.Size = new System.Drawing.Size(60, 13);
            this.lblAxisSelect.TabIndex = 2;
            this.lblAxisSelect.Text = "Target Axis";
            // 
            // tpExtSetPoint
            // 
            this.tpExtSetPoint.Controls.Add(this.textBox1);
            this.tpExtSetPoint.Controls.Add(this.cbxAnalogRange);
            this.tpExtSetPoint.Controls.Add(this.lblAnalogRange);
            this.tpExtSetPoint.Controls.Add(this.edtPLCTA);
            this.tpExtSetPoint.Controls.Add(this.lblPLCTa);
            this.tpExtSetPoint.Controls.Add(this.edtTorqueAnalogScaling);
            this.tpExtSetPoint.Controls.Add(this.lblTorqueAnalogScaling);
            this.tpExtSetPoint.Controls.Add(this.edtSpeedAnalogScaling);
            this.tpExtSetPoint.Controls.Add(this.lblSpeedAnalogScaling);
            this.tpExtSetPoint.Controls.Add(this.cbxAnalogSource);
            this.tpExtSetPoint.Controls.Add(this.lblAnalogSource);
            this.tpExtSetPoint.Controls.Add(this.cbxSource);
            this.tpExtSetPoint.Controls.Add(this.lblSource);
            this.tpExtSetPoint.Location = new System.Drawing.Point(4, 22);
            this.tpExtSetPoint.Name = "tpExtSetPoint";
            this.tpExtSetPoint.Size = new System.Drawing.Size(635, 464);
            this.tpExtSetPoint.TabIndex = 4;
            this.tpExtSetPoint.Text = "External setpoint configuration";
            this.tpExtSetPoint.UseVisualStyleBackColor = true;
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox1.Location = new System.Drawing.Point(27, 222);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(586, 216);
            this.textBox1.TabIndex = 16;
            this.textBox1.Text = resources.GetString("textBox1.Text");
            // 
            // cbxAnalogRange
            // 
            this.cbxAnalogRange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxAnalogRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxAnalogRange.FormattingEnabled = true;
            this.cbxAnalogRange.Location = new System.Drawing.Point(397, 71);
            this.cbxAnalogRange.Name = "cbxAnalogRange";
            this.cbxAnalogRange.Size = new System.Drawing.Size(216, 21);
            this.cbxAnalogRange.TabIndex = 15;
            // 
            // lblAnalogRange
            // 
            this.lblAnalogRange.AutoSize = true;
            this.lblAnalogRange.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblAnalogRange.Location = new System.Drawing.Point(24, 79);
            this.lblAnalogRange.Name = "lblAnalogRange";
            this.lblAnalogRange.Size = new System.Drawing.Size(75, 13);
            this.lblAnalogRange.TabIndex = 14;
            this.lblAnalogRange.Text = "Analog Range";
            // 
            // edtPLCTA
            // 
            this.edtPLCTA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.edtPLCTA.Location = new System.Drawing.Point(397, 162);
            this.edtPLCTA.Maximum = new decimal(new int[] {
            15000,
            0,
            0,
            0});
            this.edtPLCTA.Minimum = new decimal(new int[] {
            125,
            0,
            0,
            0});
            this.edtPLCTA.Name = "edtPLCTA";
            this.edtPLCTA.Size = new System.Drawing.Size(216, 20);
            this.edtPLCTA.TabIndex = 13;
            this.edtPLCTA.Value = new decimal(new int[] {
            125,
            0,
            0,
            0});
            // 
            // lblPLCTa
            // 
            this.lblPLCTa.AutoSize = true;
            this.lblPLCTa.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblPLCTa.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblPLCTa.Location = new System.Drawing.Point(24, 164);
            this.lblPLCTa.Name = "lblPLCTa";
            this.lblPLCTa.Size = new System.Drawing.Size(63, 13);
            this.lblPLCTa.TabIndex = 12;
            this.lblPLCTa.Text = "PLC Ta [us]";
            // 
            // edtTorqueAnalogScaling
            // 
            this.edtTorqueAnalogScaling.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.edtTorqueAnalogScaling.Location = new System.Drawing.Point(397, 136);
            this.edtTorqueAnalogScaling.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.edtTorqueAnalogScaling.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
            this.edtTorqueAnalogScaling.Name = "edtTorqueAnalogScaling";
            this.edtTorqueAnalogScaling.Size = new System.Drawing.Size(216, 20);
            this.edtTorqueAnalogScaling.TabIndex = 11;
            this.edtTorqueAnalogScaling.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // lblTorqueAnalogScaling
            // 
            this.lblTorqueAnalogScaling.AutoSize = true;
            this.lblTorqueAnalogScaling.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblTorqueAnalogScaling.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTorqueAnalogScaling.Location = new System.Drawing.Point(24, 138);
            this.lblTorqueAnalogScaling.Name = "lblTorqueAnalogScaling";
            this.lblTorqueAnalogScaling.Size = new System.Drawing.Size(157, 13);
            this.lblTorqueAnalogScaling.TabIndex = 10;
            this.lblTorqueAnalogScaling.Text = "Torque Analog scaling [permille]";
            // 
            // edtSpeedAnalogScaling
            // 
            this.edtSpeedAnalogScaling.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.edtSpeedAnalogScaling.Location = new System.Drawing.Point(397, 110);
            this.edtSpeedAnalogScaling.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.edtSpeedAnalogScaling.Name = "edtSpeedAnalogScaling";
            this.edtSpeedAnalogScaling.Size = new System.Drawing.Size(216, 20);
            this.edtSpeedAnalogScaling.TabIndex = 9;
            this.edtSpeedAnalogScaling.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblSpeedAnalogScaling
            // 
            this.lblSpeedAnalogScaling.AutoSize = true;
            this.lblSpeedAnalogScaling.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblSpeedAnalogScaling.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSpeedAnalogScaling.Location = new System.Drawing.Point(24, 112);
            this.lblSpeedAnalogScaling.Name = "lblSpeedAnalogScaling";
            this.lblSpeedAnalogScaling.Size = new System.Drawing.Size(77, 13);
            this.lblSpeedAnalogScaling.TabIndex = 8;
            this.lblSpeedAnalogScaling.Text = "Speed Analog ";
            // 
            // cbxAnalogSource
            // 
            this.cbxAnalogSource.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxAnalogSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxAnalogSource.FormattingEnabled = true;
            this.cbxAnalogSource.Location = new System.Drawing.Point(397, 44);
            this.cbxAnalogSource.Name = "cbxAnalogSource";
            this.cbxAnalogSource.Size = new System.Drawing.Size(216, 21);
            this.cbxAnalogSource.TabIndex = 7;
            this.cbxAnalogSource.SelectedIndexChanged += new System.EventHandler(this.cbxAnalogSource_SelectedIndexChanged);
            // 
            // lblAnalogSource
            // 
            this.lblAnalogSource.AutoSize = true;
            this.lblAnalogSource.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblAnalogSource.Location = new System.Drawing.Point(24, 47);
            this.lblAnalogSource.Name = "lblAnalogSource";
            this.lblAnalogSource.Size = new System.Drawing.Size(77, 13);
            this.lblAnalogSource.TabIndex = 6;
            this.lblAnalogSource.Text = "Analog Source";
            // 
            // cbxSource
            // 
            this.cbxSource.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxSource.FormattingEnabled = true;
            this.cbxSource.Location = new System.Drawing.Point(397, 17);
            this.cbxSource.Name = "cbxSource";
            this.cbxSource.Size = new System.Drawing.Size(216, 21);
            this.cbxSource.TabIndex = 5;
            this.cbxSource.SelectedIndexChanged += new System.EventHandler(this.cbxSource_SelectedIndexChanged);
            // 
            // lblSource
            // 
            this.lblSource.AutoSize = true;
            this.lblSource.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblSource.Location = new System.Drawing.Point(24, 20);
            this.lblSource.Name = "lblSource";
            this.lblSource.Size = new System.Drawing.Size(41, 13);
            this.lblSource.TabIndex = 4;
            this.lblSource.Text = "Source";
            // 
            // PSDgui_IO_Wizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(643, 542);
            this.ContextMenuStrip = this.cmIOBoard;
            this.Controls.Add(this.tc);
            this.Controls.Add(this.tsBottom);
            this.Controls.Add(this.tsTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(572, 579);
            this.Name = "PSDgui_IO_Wizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PSDgui_IO_Wizard";
            this.Load += new System.EventHandler(this.PSDgui_IO_Wizard_Load);
            this.cmIOBoard.ResumeLayout(false);
            this.tsBottom.ResumeLayout(false);
            this.tsBottom.PerformLayout();
            this.tc.ResumeLayout(false);
            this.tpDigitalIO.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtDebTime)).EndInit();
            this.gbxInvertMask.ResumeLayout(false);
            this.gbxInvertMask.PerformLayout();
            this.tpEncoder.ResumeLayout(false);
            this.tpEncoder.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtVmax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtResolution)).EndInit();
            this.tpSSI.ResumeLayout(false);
            this.tpSSI.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtMultiturnBits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtWordlength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtBaudrate)).EndInit();
            this.tpLoadControl.ResumeLayout(false);
            this.tpLoadControl.PerformLayout();
            this.gbxLoadControl.ResumeLayout(false);
            this.gbxLoadControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtDenominatorLC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtNumeratorLC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtVelocityLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDeviation)).EndInit();
            this.tpExtSetPoint.ResumeLayout(false);
            this.tpExtSetPoint.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtPLCTA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtTorqueAnalogScaling)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtSpeedAnalogScaling)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
