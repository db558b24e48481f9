/*
 * Acts as the controller for a four-channel oscilloscope view. It holds the plot geometry, run
 * mode, process state, zoom window, markers, trigger values and sweep timing, and it drives both
 * the painting and the settings and channel panels of PSDScope_TheView. Painting starts in
 * Paint_Scope, which recomputes geometry from the control's client rectangle and hands off to the
 * single painter for the current run mode; that painter draws the grid, info texts, curves,
 * trigger line, zoom bar and markers. Starting goes through DO_StartScope, which compacts the
 * channels, derives sample timing in SCOPE_CalcSweepLen, snapshots the trigger values, saves the
 * settings and moves the state to PreStart. Stopping moves the state through Closing1 and Closing2
 * to Closed. Settings are kept as INI files and CSV records, and for both the field order must
 * match between writer and reader.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using DorveRel.Properties;
using ValreTro;

namespace DorveRel
{
    /******************************************************************************/
    /*
    /*  Die Klasse PSDScope_Settings ist die Controllerklasse im MVC Pattern
    /*
    /******************************************************************************/

    public class PSDScope_Settings
    {
        
        /// <summary>
        /// Sample capacity passed to each channel at construction, and the length of ValueTicks
        /// allocated on every start; ArraySize exposes it.
        /// </summary>
        private const uint arraySize = 2000;

        /// <summary>
        /// Serves two purposes: it names the INI section for run-mode settings, and it is the key
        /// under which PSD_core remembers the last directory used by the settings file dialogs.
        /// </summary>
        public const string stringScopeSettings = "ScopeSettings";


        /// <summary>
        /// Plot geometry in pixels. CalcDimensions recomputes all of it on every paint: the grid is
        /// 10 divisions wide and 8 high, centred in the control's client rectangle.
        /// </summary>
        private int x_div;
        private int x_left;
        private int x_right;

        private int y_div;
        private int y_top;
        private int y_bottom;
        /// <summary>
        /// Height of one bit row for digital display: one thirty-second of a y division, but never
        /// less than 8 pixels.
        /// </summary>
        private int y_bit_h;
        private int x_width;
        private int y_heigth;
        /// <summary>
        /// Pixel row of the zero line, four divisions below y_top, so it sits at the vertical
        /// centre of the grid.
        /// </summary>
        private int y_null;

        /// <summary>
        /// Number of samples across the full unzoomed width. SCOPE_CalcSweepLen or the test
        /// initialisers set it. It starts at 1, so Zoom_PtrCnt is non-zero before the first start.
        /// </summary>
        private uint SamplesPerView;
        /// <summary>
        /// Sample period in microseconds. Mouse time, trigger delay in ms, the ms/div texts and
        /// SmpMsPerDIV all derive from it.
        /// </summary>
        private uint smpTimePerUs;

        int maxYdivn;

        /// <summary>
        /// Time per grid division in microseconds. SCOPE_CalcSweepLen sets it for IRM, AUTO, SINGLE
        /// and NORMAL, and the SCOPE__TimePerSmp getters divide it down.
        /// </summary>
        private uint timePerDivinUs;

        private Rectangle DrawRange;
        /// <summary>
        /// Paint arguments from the latest CalcDimensions call. Scope returns their Graphics, so
        /// drawing through Scope only works inside a paint pass that has just called Paint_Scope or
        /// CalcDimensions.
        /// </summary>
        private PaintEventArgs pea;

        /// <summary>
        /// Process state. DO_StartScope sets PreStart, STATE__SET_RUNNING sets Running,
        /// DO_StopScope sets Closing1, and GUI_DoStateMachine turns Closing2 into Closed.
        /// </summary>
        private eScopeState state;

        private PSDScope_ChInfo ch1;
        private PSDScope_ChInfo ch2;
        private PSDScope_ChInfo ch3;
        private PSDScope_ChInfo ch4;

        private eScopeMode scopeRunMode;

        private bool showCHInfos;

        private int fontSize;

        /// <summary>
        /// Number of the channel that the source-object dialog currently edits. The dialog's
        /// double-click and F1 handlers read it after CH_SelectObj has stored it.
        /// </summary>
        private int selCHno;

        public PSDScope_TheView TheScopeView;

        /// <summary>
        /// One-shot gate for SAVE_ScopeSettings. Set_SaveSettings, STATE__SET_RUNNING and the
        /// save-file dialog set it, and each completed save clears it again.
        /// </summary>
        private bool SaveSettings;

        public bool Show_UserUnit;
        public string UserUnit_Info;

        private int mouseXpos;

        /// <summary>
        /// Sample period as a whole multiple of 125 µs, sweep length in samples, and the sample
        /// read position during upload; a read position of -1 means the upload has not begun.
        /// </summary>
        private int _kx125us;
        private int _sweeplen;
        private int _smp_rdptr;

        private Color scopeGridColor;

        /// <summary>
        /// Written as a side effect of GUI_GetRunModeInfoON and GUI_GetRunModeInfoOFF, then copied
        /// to the label by GUI_SetRunModeInfo.
        /// </summary>
        public Color GUI_RunModeColor;

        public PSDScopeStatus SCOPE_Status;

        /// <summary>
        /// MousewheelMode, was soll bei RAD-Bewegung gemacht werden
        /// </summary>
        /// 

        public enum MouseWheelMode
        {
            /// <summary>
            /// Values are grouped by tens, so the MWM_ getters can recover the channel by
            /// subtracting the group base: 1..4 change the y scale, 11..14 the offset and 21..24
            /// the mode of channels 1..4.
            /// </summary>
            off = 0,
            CH1_YDIV = 1, CH2_YDIV = 2, CH3_YDIV = 3, CH4_YDIV = 4,
            CH1_Offset = 11, CH2_Offset = 12, CH3_Offset = 13, CH4_Offset = 14,
            CH1_Mode = 21, CH2_Mode = 22, CH3_Mode = 23, CH4_Mode = 24,
            /// <summary>
            /// These two values fall outside every range that MOUSE_EventWheel tests, so wheel
            /// events have no effect in them here.
            /// </summary>
            RTOS_ProgressBar = 30,
            OPT_CycleTime = 31,
        }

        MouseWheelMode theMouseWheelMode;
        /// <summary>
        /// Channel 1..4 written by MWM_YDIV, MWM_OFFSET and MWM_MODE as a side effect. It is only
        /// meaningful right after one of them has returned true.
        /// </summary>
        int mwm_CHx;


        // Auflösung des Buffers für die Messwerte
        public long[] ValueTicks;

        #region DataMembers

        /// <summary>
        /// Created anew by every CH_SelectObj call. CH_TREE_DoubleClick returns early while it is
        /// still null.
        /// </summary>
        private PSDgui_TreeDlg dlgSourceList;


             #endregion

        /// <summary>
        /// Created and started by Start_Watch. SetTimeStamp, Stop_Watch and SCOPE_GetElapsedTime
        /// read it.
        /// </summary>
        private Stopwatch watch;
        public long SCOPE_ElapsedMilliseconds;

        /// <summary>
        ///     Konstrukttor 
        /// </summary>
        /// <param name="theScopeView"></param>

        public PSDScope_Settings(PSDScope_TheView theScopeView)
        {
            TheScopeView = theScopeView;
            state = eScopeState.Off;
            // alle 4 Kanäle intialisieren
            ch1 = new PSDScope_ChInfo(1, arraySize, CH_GetDefaultColor(1),this);
            ch2 = new PSDScope_ChInfo(2, arraySize, CH_GetDefaultColor(2),this);
            ch3 = new PSDScope_ChInfo(3, arraySize, CH_GetDefaultColor(3),this);
            ch4 = new PSDScope_ChInfo(4, arraySize, CH_GetDefaultColor(4),this);
            //
            scopeRunMode = eScopeMode.ScopeOff;
            fontSize = 10;
            SamplesPerView = 1;
            // A zoom factor of 1 means no zoom. It also keeps the divisions in Zoom_PtrCnt and
            // SmpMsPerDIV away from zero.
            Zoom_Factor = 1;
            Zoom_Start = 0;
            Zoom_StartArrPtr = 0;
            // The initial window covers indices 0..1, which matches SamplesPerView of 1 until
            // SCOPE_CalcSweepLen sets real values.
            Zoom_EndArrPtr = 1;
            maxYdivn = 50;
            // One tooltip instance, reused by GUI_ShowMouseToolTip for every mouse move.
            MouseToolTip = new ToolTip();

        }

        /// <summary>
        /// Builds one CSV record: the tag SCOPE, the run mode as its enum value, back and grid
        /// colours as ARGB ints, the sampling-rate and max-samples combo indices, SamplesPerView,
        /// smpTimePerUs, sweep length, the 125 µs multiple and finally userUnit. CSV_ImportSCOPE
        /// reads fields 1..9 by position, so both must keep this order.
        /// </summary>
        internal string CSV_GetSCOPE(char csvlimiter, string userUnit)
        {
            string erg = string.Format("SCOPE{0}{1}{0}{2}{0}{3}{0}{4}{0}{5}{0}{6}{0}{7}{0}{8}{0}{9}{0}{10}",
                csvlimiter, (int)ScopeRunMode, BackColor.ToArgb(), GridColor.ToArgb(),
                theSettingsView.cbxSamplingRate.SelectedIndex, theSettingsView.cbxMaxSamples.SelectedIndex,
                SamplesPerView, smpTimePerUs, SCOPE__SweepLen, SCOPE__k_x_125us, userUnit);
            return erg;
        }

        internal void CSV_ImportSCOPE(char csvlimiter, string line)
        {
            string[] parts = line.Split(csvlimiter);
            if (parts.Length < 6) return;
            // Field 1 holds the enum value written by CSV_GetSCOPE and is applied as the run-mode
            // combo index. int.Parse and uint.Parse throw on non-numeric fields, and this method
            // does not catch that.
            theSettingsView.cbxRunMode.SelectedIndex = int.Parse(parts[1]);
            BackColor = Color.FromArgb(int.Parse(parts[2]));
            GridColor = Color.FromArgb(int.Parse(parts[3]));
            theSettingsView.cbxSamplingRate.SelectedIndex = int.Parse(parts[4]);
            theSettingsView.cbxMaxSamples.SelectedIndex = int.Parse(parts[5]);
            // SamplesPerView and smpTimePerUs are restored directly, which bypasses
            // SCOPE_CalcSweepLen; a later start recomputes them from the panel.
            SamplesPerView = uint.Parse(parts[6]);
            smpTimePerUs = uint.Parse(parts[7]);
            SCOPE__SweepLen = int.Parse(parts[8]);
            SCOPE__k_x_125us = int.Parse(parts[9]);
        }

        /// <summary>
        /// Writes six fields: the tag TRIGGER, the channel, mode and delay combo indices, and the
        /// level and mask texts. This matches the six-field minimum in CSV_ImportTrigger. Level and
        /// mask are copied as text, so a separator inside them would split them into extra fields
        /// on import.
        /// </summary>
        internal string CSV_GetTrigger(char csvlimiter)
        {
            string erg = string.Format("TRIGGER{0}{1}{0}{2}{0}{3}{0}{4}{0}{5}",
                csvlimiter, theSettingsView.cbxTriggerChannel.SelectedIndex,
                theSettingsView.cbxTriggerMode.SelectedIndex, theSettingsView.cbxTriggerDelay.SelectedIndex,
                theSettingsView.edtTriggerLevel.Text, theSettingsView.edtTriggerMask.Text);
            return erg;
        }

        internal void CSV_ImportTrigger(char csvlimiter, string line)
        {
            string[] parts = line.Split(csvlimiter);
            if (parts.Length < 6) return;
            // All five values go back into the settings panel controls, not into the StartValue_
            // fields; they only take effect at the next DO_StartScope.
            theSettingsView.cbxTriggerChannel.SelectedIndex = int.Parse(parts[1]);
            theSettingsView.cbxTriggerMode.SelectedIndex = int.Parse(parts[2]);
            theSettingsView.cbxTriggerDelay.SelectedIndex = int.Parse(parts[3]);
            theSettingsView.edtTriggerLevel.Text = parts[4];
            theSettingsView.edtTriggerMask.Text = parts[5];
        }

        internal void CSV_ImportMETA(char csvlimiter, string line)
        {
        }

        internal string CSV_GetMETA(char csvlimiter, int Version)
        {
            // Writes the tag META, the caller's version, the current local time, user name,
            // machine name, the OS version string and the numeric version value from PSD_core.
            string erg = string.Format("META{0}{1}{0}{2}{0}{3}{0}{4}{0}{5}{0}{6}",
                csvlimiter, Version, DateTime.Now.ToString(), Environment.UserName,
                Environment.MachineName, PSD_core.OS_Version_String, PSD_core.PSD_ServoManager_VersionU32);
            return erg;
        }

        public string Mouse_TimeMSstr
        {
            get
            {
                // While the mouse is over the plot this yields text such as "15.5ms [31]", time
                // first and sample index in brackets; otherwise it is empty. GUI_GetCursorText
                // appends the marker difference to it.
                if (MouseInside)
                {
                    return string.Format("{0}ms [{1}]", mouse_time_ms, mousePTR);
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        ///     Bereichsgrösse in Punkten für XDIV
        /// </summary>
        public int XDiv
        {
            get { return x_div; }
        }

        /// <summary>
        ///     Bereichsgrösse in Punkten für YDIV
        /// </summary>
        public int YDiv
        {
            get { return y_div; }
        }


        /// <summary>
        ///     Höhe eines Bitanzeigefeldes
        /// </summary>
        public int YBitH
        {
            get { return y_bit_h; }
        }

        /// <summary>
        ///     oberer Graphrand in Punkten
        /// </summary>
        public int YTop
        {
            get { return y_top; }
        }


        /// <summary>
        ///     unterer Graphrand in Punkten
        /// </summary>
        public int YBottom
        {
            get { return y_bottom; }
        }

        /// <summary>
        ///     Breite des Anzeigebereiches
        /// </summary>
        public int XWidth
        {
            get { return x_width; }
        }

        /// <summary>
        ///     linker Graphrand in Punkten
        /// </summary>
        public int XLeft
        {
            get { return x_left; }
        }

        /// <summary>
        ///     rechter Graphrand in Punkten
        /// </summary>
        public int XRight
        {
            get { return x_right; }
        }

        /// <summary>
        ///     Höhe des Anzeigebereiches
        /// </summary>
        public int YHeight
        {
            get { return y_heigth; }
        }

        public bool GUI_CHInfosVisible
        {
            get { return showCHInfos; }
            set { showCHInfos = value; }
        }

        /// <summary>
        ///     weiterzählen der Messwerte: IRM - Scoperunmode
        /// </summary>
        public int IRM_RollCounter { get; set; }

        /// <summary>
        ///     Wieviele Überläufe hat IRM-Samplesspeicher
        /// </summary>
        public int IRM_RollOverflow { get; set; }

        public int IRM_DiffSamples { get; set; }


        /// <summary>
        ///     eine Fehlermeldung erfolgt
        /// </summary>
        public int ERR_Counter { get; set; }

        public bool MOUSE_InCtrl { get; set; }


        //  zeitlich einzelne Punkte, die Hüllkurve

        /// <summary>
        ///     Zoom-Faktor 1..n. 1 = ohne Zoom
        /// </summary>
        public uint Zoom_Factor { get; set; }

        /// <summary>
        ///     Startwert im X-Graphikbereich
        /// </summary>
        public uint Zoom_Start { get; set; }

        /// <summary>
        ///     Startpointer auf Messwerte.
        /// </summary>
        public uint Zoom_StartArrPtr { get; set; }

        /// <summary>
        ///     Endpointer auf Messwerte.
        /// </summary>
        public uint Zoom_EndArrPtr { get; set; }

        /// <summary>
        ///     Zoom Abstufungen
        /// </summary>
        public uint Zoom_Steps { get; set; }


        /// <summary>
        ///     Anzahl der Zeiger, abhängig von Zoomfactor
        /// </summary>
        public uint Zoom_PtrCnt
        {
            // Number of samples visible in the zoomed window, using integer division: 400 samples
            // at zoom 4 gives 100. Xsmp, Paint_Mx, Paint_TRIGGER and the mouse tracking all use it
            // as their pixels-to-samples divisor.
            get { return SamplesPerView/Zoom_Factor; }
        }

        /// <summary>
        ///     wo ist im SMP-Puffer der Linke Werte vom maouseclick
        /// </summary>
        public uint MouseStartPtrLeft { get; set; }

        public uint ArraySize
        {
            get { return arraySize; }
        }

        /// <summary>
        ///     y auf Null-Linie
        /// </summary>
        public int YNULL
        {
            get { return y_null; }
        }

        public uint SmpMsPerDIV
        {
            // Milliseconds per division in the zoomed view, all in uint arithmetic. Samples times
            // µs per sample gives µs per view, /10 gives one division and /1000 converts to ms.
            // For example, 400 samples at 500 µs give 20 at zoom 1 and 10 at zoom 2.
            get { return SCOPE_SamplesPerView * smpTimePerUs / (10000 * Zoom_Factor); }
        }

        public Color BackColor
        {
            // The background colour is stored on the scope control itself, while the grid colour
            // only lives in scopeGridColor and is applied when painting.
            get { return TheScopeView.scopeCtrl.BackColor; }
            set { TheScopeView.scopeCtrl.BackColor = value; }
        }

        public Color GridColor
        {
            get { return scopeGridColor; }
            set { scopeGridColor = value; }
        }

        private PSDScope_SettingsView theSettingsView
        {
            // Every access goes through TheScopeView, so the settings panel must exist before any
            // method that reads combo boxes or edit fields here is called.
            get { return TheScopeView.TheSettingsView; }
        }

       
        public int MousePTR
        {
            get { return mousePTR; }
        }

        public double MouseTime_ms
        {
            get { return mouse_time_ms; }
        }



        #region marker

        public string M1_TimeMSstr
        {
            get
            {
                // A marker pointer of 0 counts as unset, here and in M1_Active, so a marker placed
                // exactly on sample 0 is treated as absent.
                if (m1_ptrarray > 0)
                {
                    return string.Format(" M1 {0}ms", M1_TimeMS);
                }
                else return "";
            }
        }

        public string M2_TimeMSstr
        {
            get
            {
                if (m2_ptrarray > 0)
                {
                    return string.Format(" M2 {0}ms", M2_TimeMS);
                }
                else return "";
            }
        }

        private int mousePTR;


        /// <summary>
        /// Copy of mousePTR from the last mouse move. M1_SetPtrArray and M2_SetPtrArray take a
        /// marker position from it.
        /// </summary>
        private int mousePTR_Mx;


        public MouseWheelMode TheMouseWheelMode
        {
            get
            {
                return theMouseWheelMode;
            }

            set
            {
                theMouseWheelMode = value;
            }
        }

        //
        public bool MouseInside;


        /// <summary>
        /// Time of the sample under the mouse, in ms: mousePTR times smpTimePerUs, divided by 1000.
        /// </summary>
        private double mouse_time_ms;

        //
        // Messpunkte
        private int m1_ptrarray;
        private int m2_ptrarray;

        public int M1_ptrarray
        {
            get { return m1_ptrarray; }
        }

        public int M2_ptrarray
        {
            get { return m2_ptrarray; }
        }

        private int m1_time_ms;
        private int m2_time_ms;
        public int M1_TimeMS { get { return m1_time_ms; } }
        public int M2_TimeMS { get { return m2_time_ms; } }
        public int Mx_dt_ms
        {
            get
            {
                // Always returns the absolute difference, whichever marker is later. M1 at 40 ms
                // and M2 at 15 ms give 25 in either order.
                if (m2_time_ms > m1_time_ms)
                {
                    return (m2_time_ms - m1_time_ms);

                }
                else return (m1_time_ms - m2_time_ms);
            }

        }

        public bool M1_Active
        {
            get
            {
                return m1_ptrarray > 0;
            }
        }

        public bool M2_Active
        {
            get
            {
                return m2_ptrarray > 0;
            }
        }

        /// <summary>
        /// True when at least one marker is placed. Mx_Active2 below needs both, and only then are
        /// the dt and dy texts produced.
        /// </summary>
        public bool Mx_Active
        {
            get
            {
                return M1_Active || M2_Active;
            }
        }

        public bool Mx_Active2
        {
            get
            {
                return M1_Active && M2_Active;
            }
        }

        public string Mx_dtMS
        {
            get
            {
                string erg="";
                if (Mx_Active2)
                {
                    erg = string.Format(" dt {0}ms", Mx_dt_ms);
                }
                return erg;
            }
        }

        public void M1_SetPtrArray()
        {
            // Captures the last mouse sample index and its time truncated to whole ms, so 15.5
            // becomes 15. It relies on GUI_ShowMousePositionInfo having run; before that the index
            // is 0 and the marker stays inactive.
            m1_ptrarray = mousePTR_Mx;
            m1_time_ms = (int)mouse_time_ms;
        }



        public void M2_SetPtrArray()
        {
            m2_ptrarray = mousePTR_Mx;
            m2_time_ms = (int)mouse_time_ms;
        }

        public void Mx_ResetMarker()
        {
            // Clears both placement modes as well as both positions, then refreshes the buttons
            // and the channel marker labels.
            Set_Marker1 = false;
            Set_Marker2 = false;

            m1_ptrarray = 0;
            m2_ptrarray = 0;

            m1_time_ms = 0;
            m2_time_ms = 0;
            Mx_ShowMarkerState();
        }

        public void Mx_ShowMarkerState()
        {
            // Button colours: yellow while placement mode is armed, light green while a marker is
            // placed but not armed, and the normal control colour otherwise.
            Color bc = SystemColors.Control;

            if (Set_Marker1)
            {
                bc = Color.Yellow;
            }else
            {
                if (M1_Active)
                {
                    bc = Color.LightGreen;
                }
            }
            TheScopeView.btnSetMarker1.BackColor = bc; 

            bc = SystemColors.Control;
            if (Set_Marker2)
            {
                bc = Color.Yellow;
            }else
            {
                if (M2_Active)
                {
                    bc = Color.LightGreen;
                }
            }
            TheScopeView.btnSetMarker2.BackColor = bc;
            // The clear button is only visible while at least one marker is placed.
            TheScopeView.btnClearMarker.Visible = Mx_Active;
            GUI_UpdateChMarkerInfo();
            TheScopeView.Update();
        }

       
        #endregion

        public uint SmpTimePerUs
        {
            set { smpTimePerUs = value; }
        }



        public int Y_DIV(int n)
        {
            // Gives the pixel row n divisions from the zero line. Positive n goes down the screen
            // because pixel rows grow downward: with y_null 201 and y_div 50, Y_DIV(2) is 301 and
            // Y_DIV(-2) is 101.
            return y_null + y_div*n;
        }

        public int X_DIV(int n)
        {
            // Gives the pixel column of vertical grid line n: with x_left 2 and x_div 80, X_DIV(3)
            // is 242, X_DIV(0) is the left border and X_DIV(10) the right border.
            return x_left + x_div*n;
        }

        public PSDScope_ChInfo CH1
        {
            get { return ch1; }
        }

        public PSDScope_ChInfo CH2
        {
            get { return ch2; }
        }

        public PSDScope_ChInfo CH3
        {
            get
            {
                return ch3;
            }
        }

        public PSDScope_ChInfo CH4
        {
            get
            {
                return ch4;
            }
        }


        public PSDScope_ChInfo CHx(int chno)
        {
            // Any number other than 2, 3 or 4, including 0 or 5, is answered with CH1, so callers
            // never get null from here.
            if (chno == 2) return ch2;
            else if (chno == 3) return ch3;
            else if (chno == 4) return ch4;
            else
                return ch1;
        }


         public Graphics Scope
        {
            // Only valid during a paint pass, because pea is replaced on every CalcDimensions
            // call.
            get { return pea.Graphics;}
        }

        /// <summary>
        ///     State-Controller für Scopeoszillator-Prozess
        /// </summary>
        public eScopeState State
        {
            get { return state; }
        }


        public void STATE__SET_RUNNING()
        {
            state = eScopeState.Running;
            // Entering Running also arms SaveSettings, so the next SAVE_ScopeSettings call writes
            // a file.
            Set_SaveSettings();
        }

        #region KeyStates

        private bool IsShiftKEY
        {
            // These checks compare ModifierKeys for equality, so for example Ctrl held together
            // with Shift does not count as IsCtrlKEY.
            get { return Control.ModifierKeys == Keys.Shift; }
        }


        private bool IsCtrlKEY
        {
            get { return Control.ModifierKeys == Keys.Control ; }
        }


        private bool IsAltKEY
        {
            get { return Control.ModifierKeys == Keys.Alt; }
        }

        private bool IsCtrlAltKEY
        {
            get { return Control.ModifierKeys == (Keys.Control | Keys.Alt); }
        }
        #endregion

        private void STATE__SET_FINALCLOSED()
        {
            // Final step of closing: besides setting Closed, it re-enables the run-mode and
            // trigger group boxes and shows the off image on the start/stop button.
            state = eScopeState.Closed;
            GUI_StartStopScope(false);
        }

        public void STATE__SET_PreStart()
        {
            state = eScopeState.PreStart;
        }


        public void STATE__SET_CLOSING1()
        {
            state = eScopeState.Closing1;
        }


        public void STATE__SET_CLOSING2()
        {
            state = eScopeState.Closing2;
        }


        public void CalcDimensions(PaintEventArgs e, PSDScope_TheView theView)
        {

            // The paint arguments are kept so the Scope property can hand out their Graphics to
            // every painter called after this.
            pea = e;

            this.DrawRange = theView.scopeCtrl.ClientRectangle;

            // Worked example for a 805 x 403 client area: x_div 80 and y_div 50; x_left
            // (805-800)/2 = 2, x_width 800 and x_right 802; y_top 1, y_heigth 400, y_bottom 401
            // and y_null 201.
            x_div = DrawRange.Width/10;
            y_div = DrawRange.Height/8;

            // Integer division leaves a remainder of up to 9 pixels in width and 7 in height. Half
            // of it goes to each side so the grid stays centred.
            x_left = (DrawRange.Width - x_div*10)/2;
            x_width = (x_div)*10;
            x_right = x_width + x_left;


            y_top = (DrawRange.Height - y_div*8)/2;
            y_heigth = (y_div)*8;
            y_bottom = y_heigth + y_top;
            y_null = y_top + y_div*4;
            // With y_div 50 the value is 50/32 = 1, which the clamp below raises to 8 so bit rows
            // stay readable on small plots.
            y_bit_h = YDiv/32;
            if (y_bit_h < 8)
            {
                y_bit_h = 8;
            }


        }

        public void Paint_Scope(PaintEventArgs e, PSDScope_TheView theView)
        {

            // Geometry must be recomputed first, because every painter below reads the x_ and y_
            // fields and draws through Scope.
            CalcDimensions(e, theView);

            // Each painter returns true only for its own run mode, and the first true ends the
            // dispatch. When none matches, as for Off or Logo, only the empty grid is drawn.
            if (Paint_IRM()) return;
            if (Paint_STM()) return;

            if (Paint_AUTO()) return;
            if (Paint_SINGLE()) return;
            if (Paint_NORMAL()) return;

            if (Paint_TestMode()) return;

            Paint_Grid();
        }


        public void Paint_Infos()
        {

            // The info texts are laid out in a 2 x 2 grid: CH1 and CH3 on the left, CH2 and CH4
            // starting five divisions further right. The two rows sit just above the bottom edge.
            if (!showCHInfos) return;

            var font = new Font(FontFamily.GenericSansSerif, fontSize);
            // hoch is two font heights plus 10 pixels above y_bottom, and hoch2 is one font height
            // below it.
            int hoch = y_bottom - font.Height*2 - 10;
            int hoch2 = hoch + font.Height;
            int diff = 10;
            int diff2 = (x_div*5) + diff;
            SolidBrush myBrush;

            myBrush = new SolidBrush(ch1.LineColor);
            // CH1's text is always drawn; CH2 to CH4 only when their IsSet is true.
            Scope.DrawString(ch1.ObjNameInfo(Show_UserUnit), font, myBrush, diff, hoch);



            if (ch2.IsSet)
            {
                myBrush = new SolidBrush(ch2.LineColor);
                Scope.DrawString(ch2.ObjNameInfo(Show_UserUnit), font, myBrush, diff2, hoch);
            }

            if (ch3.IsSet)
            {
                myBrush = new SolidBrush(ch3.LineColor);
                Scope.DrawString(ch3.ObjNameInfo(Show_UserUnit), font, myBrush, diff, hoch2);
            }

            if (ch4.IsSet)
            {
                myBrush = new SolidBrush(ch4.LineColor);
                Scope.DrawString(ch4.ObjNameInfo(Show_UserUnit), font, myBrush, diff2, hoch2);
            }
        }

        /// <summary>
        /// Draws one marker as a vertical line with its time label. The sample index is turned into
        /// a pixel column relative to the current zoom window.
        /// </summary>
        private void Paint_Mx(bool M1)
        {
       
             int M;
            string M_TimeMSstr;

            if(M1)
            {
                M = m1_ptrarray;
                M_TimeMSstr = M1_TimeMSstr;
                }else
            {
                M = m2_ptrarray;
                M_TimeMSstr = M2_TimeMSstr;
            }


            // Markers outside Zoom_StartArrPtr..Zoom_EndArrPtr are not drawn, so zooming away
            // hides them without clearing them.
            if (M < Zoom_StartArrPtr) return;
            if(M > Zoom_EndArrPtr) return;

            // wo zu zeichnen
            int xpos;
            xpos = x_left;

            M = M - (int)this.Zoom_StartArrPtr;
            if (SCOPE_RunModeIsSTMorIRM)
            {
                // Example: marker at sample 200, window start 150, Zoom_PtrCnt 100, x_width 800
                // and x_left 2 give 2 + 50*800/100 = 402.
                xpos += (int)((double)M * x_width / Zoom_PtrCnt);
            }else
            {


                xpos += (int)((double)M * x_width / Zoom_PtrCnt);
            }



            // Drawing errors are caught and ignored here, so a failing marker does not abort the
            // rest of the paint pass.
            try
            {
                Pen DashPen_Grid = PEN_CreateNew(scopeGridColor, 2);
                SolidBrush GridColorBrush = new SolidBrush(GridColor);
                var font = new Font(FontFamily.GenericSansSerif, fontSize);

                Scope.DrawLine(DashPen_Grid, xpos, y_bottom, xpos, y_top);
                Scope.DrawString(M_TimeMSstr, font, GridColorBrush, xpos, y_top + 25);
            }
            catch
            {

            }
        }


        public void Paint_Marker()
        {

            // Besides drawing, this refreshes the marker value labels in the channel panel on
            // every paint while a marker is placed.
            if (!Mx_Active) return;

            if(M1_Active)
                Paint_Mx(true);

            if(M2_Active)
                Paint_Mx(false);


            GUI_UpdateChMarkerInfo();
        }




        public void Paint_Grid()
        {
            // The frame is drawn with a 3 pixel pen. The same pen is then narrowed to 1 pixel for
            // the solid zero line and switched to dots for the inner division lines.
            Pen DashPen_Grid = PEN_CreateNew(scopeGridColor, 3);
          
            Scope.DrawRectangle(DashPen_Grid, x_left, y_top, x_width, y_heigth);


            DashPen_Grid.Width = 1;
            Scope.DrawLine(DashPen_Grid, x_left, y_null, x_right, y_null);

            DashPen_Grid.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            int xpos = 0;

            // Horizontal dotted lines at -3..+3 divisions, leaving out 0, which is the solid zero
            // line. The lines at ±4 would coincide with the frame.
            xpos = Y_DIV(3);
            Scope.DrawLine(DashPen_Grid, x_left, xpos, x_right, xpos);
            xpos = Y_DIV(2);
            Scope.DrawLine(DashPen_Grid, x_left, xpos, x_right, xpos);
            xpos = Y_DIV(1);
            Scope.DrawLine(DashPen_Grid, x_left, xpos, x_right, xpos);
            xpos = Y_DIV(-1);
            Scope.DrawLine(DashPen_Grid, x_left, xpos, x_right, xpos);
            xpos = Y_DIV(-2);
            Scope.DrawLine(DashPen_Grid, x_left, xpos, x_right, xpos);
            xpos = Y_DIV(-3);
            Scope.DrawLine(DashPen_Grid, x_left, xpos, x_right, xpos);

            // Nine interior verticals; X_DIV(0) and X_DIV(10) are the frame edges.
            for (int i = 1; i <= 9; i++)
            {
                xpos = X_DIV(i);
                Scope.DrawLine(DashPen_Grid, xpos, y_top, xpos, y_bottom);
            }
        }


        /// <summary>
        /// IRM asks all four channels to paint, regardless of _usedChannels, and leaves it to each
        /// channel's Paint_IRM to decide what it draws.
        /// </summary>
        public bool Paint_IRM()
        {
            if (!SCOPE_RunModeIsIRM) return false;
            Paint_Grid();
            Paint_Infos();

            // Datenanzeige
            for (int i = 1; i <= 4; i++)
            {
                CHx(i).Paint_IRM();
            }

            Paint_ZOOM();
            Paint_Marker();
            return true;
        }


        public double Xsmp
        {
            // Pixels per visible sample: an 800 pixel width with 100 visible samples gives 8.
            get { return (double)x_width / (double)Zoom_PtrCnt; }
        }


        public bool Paint_AUTO()
        {
            // AUTO only paints the first _usedChannels channels, which DO_StartScope counted after
            // compacting. It draws no trigger line.
            if (!SCOPE_RunModeIsAuto) return false;
            Paint_Grid();
            Paint_Infos();

            // Datenanzeige
            for (int i = 1; i <= this._usedChannels; i++)
            {
                CHx(i).Paint();
            }

            Paint_ZOOM();
            Paint_Marker();
            return true;
        }


        public Pen PEN_CreateNew(Color col, int linewidth)
        {
            // A miter limit of 1 stops sharp corners of wide polylines from spiking past the join.
            Pen p = new Pen(new SolidBrush(col), (float)linewidth);
            p.MiterLimit = (float)1;
            return p;
        }




        /// <summary>
        /// NORMAL paints the same layers as AUTO and adds the trigger line between the curves and
        /// the zoom bar.
        /// </summary>
        public bool Paint_NORMAL()
        {
            if (!SCOPE_RunModeIsNormal) return false;
            Paint_Grid();
            Paint_Infos();


            // Datenanzeige
            for (int i = 1; i <= this._usedChannels; i++)
            {
                CHx(i).Paint();
            }

            Paint_TRIGGER();

            Paint_ZOOM();
            Paint_Marker();
            return true;
        }

        public bool Paint_SINGLE()
        {
            // SINGLE draws exactly the same layers as NORMAL.
            if (!SCOPE_RunModeIsSingle) return false;
            Paint_Grid();
            Paint_Infos();

            // Datenanzeige
            for (int i = 1; i <= this._usedChannels; i++)
            {
                CHx(i).Paint();
            }
            Paint_TRIGGER();
            Paint_ZOOM();
            Paint_Marker();
            return true;
        }

        public bool Paint_TestMode()
        {
            // TestMode paints all four channels and the trigger line, although SCOPE_TriggerIsUsed
            // is false for it.
            if (!SCOPE_RunModeIsTestMode) return false;
            Paint_Grid();
            Paint_Infos();

            // Datenanzeige
            for (int i = 1; i <= 4; i++)
            {
                CHx(i).Paint();
            }

            Paint_TRIGGER();
            Paint_ZOOM();
            Paint_Marker();
            return true;
        }


        public string UsedTriggerDelay_ms
        {
            get {
                // Converts the delay in samples to ms: 100 samples at 500 µs per sample give 50
                // ms.
                double ms =(this.SCOPE__TriggerDelay * this.smpTimePerUs) / 1000.0;
                return string.Format("{0}ms", ms); }
        }

        public string UsedTriggerEdge
        {
            get {
                // An edge index of 0 shows the falling-edge glyph; any other index shows the
                // rising one.
                if (this.StartValue_TriggerEdge == 0)
                {
                    return " \\_";}
                else return " _/"; }
        }

        public string UsedTriggerMode
        {
            get
            {

                // Mode index 0 is DC and 1 is AC. Index 2 is logic and also shows the mask, which
                // TriggerMask turns into "0" when empty. Anything else shows "??".
                if (this.StartValue_TriggerMode == 0) return "DC";
                else if (this.StartValue_TriggerMode == 1) return "AC";
                else if (this.StartValue_TriggerMode == 2) return string.Format("Logik ({0})",TriggerMask);
                else return "??";
            }
        }

        public string Used_TriggerMode
        {
            get { return string.Format("{0}ms", (this.SCOPE__TriggerDelay * this.smpTimePerUs) / 1000.0); }
        }

       

      





        private void Paint_ZOOM()
        {
            // Nothing is drawn at zoom 1. From zoom 2 on, a text gives factor and index range, and
            // a bar near the top shows which part of the full record is on screen.
            if (this.Zoom_Factor < 2) return;
            var font = new Font(FontFamily.GenericSansSerif, 9);
            SolidBrush myBrush = new SolidBrush(scopeGridColor);
            Scope.DrawString(string.Format("Zoom x{0} [{1}..{2}]", Zoom_Factor, Zoom_StartArrPtr, Zoom_EndArrPtr),
                             font, myBrush, x_left + 10, y_top + 15);
            // The bar is x_width/Zoom_Factor long and moves in half-length steps per Zoom_Start.
            // At width 800, zoom 4 and Zoom_Start 3 it runs from 302 to 502, matching indices
            // 150..250 of 400.
            int l = x_width / (int)Zoom_Factor;
            int x1 = (int)Zoom_Start * (l / 2) + x_left;
            int y1 = this.y_top + 5;
            Scope.DrawLine(PEN_CreateNew(scopeGridColor, 4), x1, y1, x1 +l, y1);
        }

   //-----------------------TRIGGER----------------------------

         public string SCOPE_TriggerInfo
        {
            get { return usedTriggerInfo; }
        }

        string usedTriggerInfo;

        public void Build_TriggerInfo(bool triggerused)
        {
            // The text is a snapshot of the trigger start values and units at the time of the
            // call. Paint_TRIGGER keeps drawing this text until the method is called again.
            if (triggerused)
            {
                usedTriggerInfo = string.Format("TRG CH{0}  {1} {2}   {3} {4} {5}",
                    UsedTriggerChannel, UsedTriggerLevel,UsedTriggerUnit, 
                    UsedTriggerDelay_ms, UsedTriggerEdge, UsedTriggerMode);
            }else
            {
                usedTriggerInfo = "";
            }
        }

        private void Paint_TRIGGER()
        {
            // The trigger line sits at SCOPE__TriggerDelay samples into the record, in the colour
            // of the trigger channel, with the cached trigger text 60 pixels above the bottom.
            int chno = UsedTriggerChannel;

            // The line is only drawn while the delay position lies inside the visible window
            // [Zoom_StartArrPtr, Zoom_StartArrPtr + Zoom_PtrCnt).
            if (this.SCOPE__TriggerDelay < this.Zoom_StartArrPtr) return;
            if (this.SCOPE__TriggerDelay >= (this.Zoom_StartArrPtr + this.Zoom_PtrCnt)) return;
            int l = this.SCOPE__TriggerDelay - (int)this.Zoom_StartArrPtr;
            if (l < 0) return;
            var ch = this.CHx(chno);
            Pen p = this.PEN_CreateNew(ch.LineColor, 1);
            p.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            double X = (double)this.x_width / (double)Zoom_PtrCnt;

            // Example: delay 100, window start 0 and 400 visible samples on 800 pixels give x =
            // x_left + 100*2 = x_left + 200.
            int x1 = (int)(this.x_left +(l * X));
            this.Scope.DrawLine(p, x1, this.y_bottom, x1, this.y_top);
            var font = new Font(FontFamily.GenericSansSerif, 9);
            SolidBrush myBrush = new SolidBrush(ch.LineColor);
            Scope.DrawString(SCOPE_TriggerInfo,font, myBrush, x1, y_bottom-60);
            
         }


         
        /// <summary>
        /// 
        /// </summary>
        public eScopeMode ScopeRunMode
        {
            set { scopeRunMode = value; }
            get { return scopeRunMode; }
        }


        public bool SCOPE_TriggerIsUsed
        {
            get
            {
                // Only SINGLE and NORMAL count as trigger modes. This decides whether a missing
                // trigger object blocks DO_StartScope and whether trigger values are loaded from
                // INI files.
                return SCOPE_RunModeIsSingle || SCOPE_RunModeIsNormal;
            }

        }


        public bool SCOPE_RunModeIsLogo
        {
            get
            {
                // Off counts as Logo here, the same pair that SCOPE_RunModeIsNotSelected tests.
                return scopeRunMode == eScopeMode.ScopeLogo || scopeRunMode == eScopeMode.ScopeOff;
            }
        }


        /// <summary>
        /// wird eine xweis auflösung der samples erreicht
        /// </summary>
        public bool SCOPE_RunModeIsSTMorIRM
        {
            get
            {
                // Paint_Mx asks for this to choose how to place marker lines.
                return scopeRunMode == eScopeMode.ScopeIRM || scopeRunMode == eScopeMode.ScopeSTM;
            }
        }

        public bool SCOPE_RunModeIsSTM
        {
            get
            {
                return scopeRunMode == eScopeMode.ScopeSTM;
            }
        }

        public bool SCOPE_RunModeIsIRM
        {
            get
            {
                return scopeRunMode == eScopeMode.ScopeIRM;
            }
        }

        public bool SCOPE_RunModeIsSingle
        {
            get
            {
                return scopeRunMode == eScopeMode.ScopeSingle;
            }
        }

        public bool SCOPE_RunModeIsNormal
        {
            get
            {
                return scopeRunMode == eScopeMode.ScopeNormal;
            }
        }

        public bool SCOPE_RunModeIsAuto
        {
            get
            {
                return scopeRunMode == eScopeMode.ScopeAuto;
            }
        }

        public bool SCOPE_RunModeIsTestMode
        {
            get
            {
                return scopeRunMode == eScopeMode.ScopeTestMode;
            }
        }

        public bool SCOPE_RunModeIsNotSelected
        {
            get
            {
                // Off and Logo both mean that no measuring mode is selected.
                // LOAD_ScopeSettings_AtStartup only loads settings in that case.
                if (this.ScopeRunMode == eScopeMode.ScopeOff) return true;
                else if (this.ScopeRunMode == eScopeMode.ScopeLogo) return true;
                else return false;
            }
        }

        public bool SCOPE_RunModeIsOFF
        {
            get
            {
                return scopeRunMode == eScopeMode.ScopeOff;
            }
        }

        public bool SCOPE_StateIsOff
        {
            get
            {
                // Only Off and Closed count as off. PreStart, Running, Closing1 and Closing2 all
                // make SCOPE_StateIsRunning true.
                if (state == eScopeState.Off) return true;
                else if (state == eScopeState.Closed) return true;
                else return false;
            }
        }

        public bool SCOPE_StateIsRunning
        {
            get
            {
                return !SCOPE_StateIsOff;
            }
        }


        public void GUI_StartStopScope(bool startScope)
        {
        
            // Run-mode and trigger group boxes are locked while the scope runs, so their values
            // cannot change under a running acquisition.
            theSettingsView.gbxRunMode.Enabled = (startScope != true);
            theSettingsView.gbxTrigger.Enabled = (startScope != true); 
            if (startScope)
            {
               TheScopeView.btnScope_StartStop.Image = Resources.on;
               // Every start allocates a fresh timestamp buffer of arraySize entries, dropping the
               // timestamps of the previous run.
               ValueTicks = new long[arraySize];
                // The channel panel is refreshed with min/max cleared, so min/max values only
                // cover the new run.
                GUI_UpdateChInfos(true);
            }else
            {
                TheScopeView.btnScope_StartStop.Image = Resources.off;
            }

        }
          

        /// <summary>
        /// 
        /// </summary>
        public void DO_StartScope(PSD_OPT_MainView theOptView)
        {

            // The order matters. Compacting must come before counting, because CH_GetusedChannels
            // only counts the set channels that follow on from CH1 without a gap.
            CH_ReorderIfNecessary();
            this._usedChannels = CH_GetusedChannels();
            if (this._usedChannels < 1)
            {
                PSD_core.GUI_ShowError("Couldn't start scope", "No channels selected", 5);
                return;
            }

            #region SCOPE_Settings

            // Zeittemplate einstellen
            if (!SCOPE_CalcSweepLen())
            {
                // SCOPE_CalcSweepLen returns false for any mode without a branch there, such as
                // Off, Logo or TestMode.
                PSD_core.GUI_ShowError("Couldn't start scope", "Couldn't calc sweeplen", 5);
                return;
            }
            // Parameter aus dem Settingsfenster lesen
            DO_StartScopeCH();
            // Trigger setzen
            if (!DO_StartScope_TriggerSettings(theOptView))
            {
                // The combo index is 0-based, so the message adds 1 to name the channel as the
                // user sees it.
                PSD_core.GUI_ShowError("Couldn't start scope", String.Format("Trigger channel {0} not set", (theSettingsView.cbxTriggerChannel.SelectedIndex + 1)),5);
                return;
            }
            // SaveSettings is armed first; otherwise SAVE_ScopeSettings, called with null for the
            // default scope.ini path, would return without writing.
            Set_SaveSettings();
            SAVE_ScopeSettings(null);

            SCOPE_Status.ResetValues();
            GUI_StartStopScope(true);
            // The scope stays in PreStart until STATE__SET_RUNNING moves it to Running.
            state = eScopeState.PreStart;
            #endregion
        }

        /// <summary>
        /// Trigger setzen
        /// </summary>
        /// <returns></returns>
        public bool DO_StartScope_TriggerSettings(PSD_OPT_MainView theOptView)
        {
            // The trigger channel combo index (0-based) is stored first, because
            // UsedTriggerChannel and everything derived from it read this field.
            StartValue_TriggerChannel = this.theSettingsView.cbxTriggerChannel.SelectedIndex;

            // Without a usable trigger object, start fails only in SINGLE and NORMAL. In other
            // modes it goes on, and the delay, edge, level and mode start values keep their
            // previous contents.
            if (!GUI_UpdateTriggerInfos(this.StartValue_TriggerChannel))
            {
                if (theSettingsView.TheScopeView.Settings.SCOPE_TriggerIsUsed)
                {
                    return false; }
                    else return true;
            }


            // The delay defaults to 20 when no item is selected. Otherwise the item's text is
            // parsed as an int, which throws if the text is not numeric.
            int dv = 20;
            if (this.theSettingsView.cbxTriggerDelay.SelectedItem != null)
            {
                dv = int.Parse(this.theSettingsView.cbxTriggerDelay.SelectedItem.ToString());
            }

            StartValue_TriggerDelay = dv;
            StartValue_TriggerEdge = this.theSettingsView.cbxTriggerEdge.SelectedIndex;
            // The level is computed after the channel is stored, because Start_CalcUUTriggerLevel
            // picks its channel through UsedTriggerChannel.
            Start_CalcUUTriggerLevel(theOptView);
            StartValue_TriggerMode = this.theSettingsView.cbxTriggerMode.SelectedIndex;
           

            return true;
        }

         /// <summary>
         /// Trigger values as snapshotted at start. The display getters UsedTrigger* read these,
         /// not the live controls, so later edits in the panel do not change a running display.
         /// </summary>
         public int StartValue_TriggerMode;
        public int StartValue_TriggerEdge;
       
        public int StartValue_TriggerChannel;
        public int StartValue_TriggerDelay;
        public string StartValue_TriggerLevel;
        public string StartValue_TriggerLevelUU;

        public string StartValue_TriggerUnit;
        public string StartValue_TriggerUnitUU;

        private bool Start_CalcUUTriggerLevel(PSD_OPT_MainView theOptView)
        {
           

            // Keeps both forms of the trigger level: increments in StartValue_TriggerLevel and
            // user units in StartValue_TriggerLevelUU. It returns false only when the channel had
            // no object and the one it creates is invalid.
            var ch = this.CHx(UsedTriggerChannel);

            PSD_Object TheObj = ch.TheObject;
            var strLevelNUU = this.theSettingsView.edtTriggerLevel.Text;

            if (TheObj == null)
            {
                // A channel without an object gets one from the current status before the
                // user-unit check. If that object is invalid, both level fields keep their old
                // values.
                ch.INIT_TheObject(theOptView.ActualStatus);
                TheObj = ch.TheObject;
                if (!TheObj.IsValid)
                {
                    return false;
                }
            }

            if (TheObj.UU_IsActive)
            {
                // uu is the user-unit size of one increment for the object's axis, and the
                // conversion below multiplies or divides by it.
                double uu = theOptView.ActualStatus.Axis_UserUnit(TheObj.Index).Inc2UU(TheObj.UU_GetUserUnitType);


                // double.Parse uses the current culture and throws on text that is not a number;
                // this method does not catch that.
                double dNUU = double.Parse(strLevelNUU);
                // When the display shows user units, the edit text is in user units and is divided
                // by uu. With uu 0.01 a text of 5 gives 500 increments; otherwise the text is
                // increments and 500 gives 5 user units.
                if (theOptView.ActualStatus.Show_UserUnit)
                {
                     StartValue_TriggerLevelUU = strLevelNUU;
                     double dInc = (dNUU)/uu ;
                     StartValue_TriggerLevel = dInc.ToString();
                }else
                {
                    StartValue_TriggerLevel = strLevelNUU;
                    double d = dNUU *uu;
                    StartValue_TriggerLevelUU = d.ToString();
                }


            }
            else
            {
                // Without user units both fields hold the same text unchanged.
                StartValue_TriggerLevel = strLevelNUU;
                StartValue_TriggerLevelUU = StartValue_TriggerLevel;
            }


            
            
           
            return true;

        }

        /// <summary>
        /// Level angepasst Info  in GroupBox anzeigen
        /// </summary>
        /// <param name="trigCH"></param>
        /// <returns></returns>
        public bool GUI_UpdateTriggerInfos(int trigCH)
        {
            // trigCH is the 0-based combo index. The method returns true only for a channel whose
            // object index is at least 0x1000, and in every case writes the matching text to the
            // trigger level label.
            bool erg = false;
            var ch = this.TRIGGER_GetSelectedCHInfo(trigCH);

            string str = "Trigger Level";
            if (ch == null || ch.ObjIndex < 0x1000)
            {
                str = String.Format("{0}  No trigger object set", str);
            }
            else
            {
                // The label shows the channel 1-based, hence trigCH + 1 for placeholder 2.
                str = String.Format("{0} [CH {2} = {1}]", str, TheScopeView.TheChannelView.GUI_GetCHxNameInfo(trigCH), trigCH + 1);
                
                //
                if (ch != null)
                {


                    // Units are captured only for a valid trigger object; otherwise the previous
                    // unit strings remain in the StartValue_ fields.
                    StartValue_TriggerUnit = ch.ObjUnit(false);
                    StartValue_TriggerUnitUU = ch.ObjUnit(true);

                }

                erg = true;
            }
            this.theSettingsView.lblTriggerLevel.Text = str;
            // update
            this.theSettingsView.Update();
            return erg;
        }

        /// <summary>
        /// am IRM kanal beginnen
        /// </summary>
        public void DO_StartScopeCH()
        {
            // All four channels are started with the current SamplesPerView, including ones not in
            // use. The channel panel is then rebuilt with min/max cleared.
            ch1.SCOPE_StartChannel(SamplesPerView);
            ch2.SCOPE_StartChannel(SamplesPerView);
            ch3.SCOPE_StartChannel(SamplesPerView);
            ch4.SCOPE_StartChannel(SamplesPerView);
            TheScopeView.Settings.GUI_InitChView();
        }


        /// <summary>
        /// Scopeläuft? dann Stop senden
        /// </summary>
        public void DO_StopScope()
        {
            // This only requests the stop by entering Closing1. Reaching Closed takes
            // STATE__SET_CLOSING2 followed by GUI_DoStateMachine.
            if (SCOPE_StateIsRunning)
            {
                state = eScopeState.Closing1;
            }
        }

        public void GUI_ShowValueScreen()
        {
            // Opens a new non-modal values dialog on every call; earlier ones stay open.
            var vsc = new PSDScope_ValuesDlg(this);
            vsc.Show();
        }

        /// <summary>
        /// CH-Info anpassen
        /// </summary>
        /// <param name="chno"></param>
        /// <param name="newColor"></param>
        public void CH_SetColor(int chno, Color newColor)
        {
            // Channel numbers outside 1..4 change CH1's colour through CHx, but no button is
            // recoloured for them.
            CHx(chno).LineColor = newColor;
            if (chno == 1) TheScopeView.TheChannelView.btnCH1Color.BackColor = newColor;
            if (chno == 2) TheScopeView.TheChannelView.btnCH2Color.BackColor = newColor;
            if (chno == 3) TheScopeView.TheChannelView.btnCH3Color.BackColor = newColor;
            if (chno == 4) TheScopeView.TheChannelView.btnCH4Color.BackColor = newColor;
        }




        public void GUI_SelectBackColor() {
           
            // Both pickers pass in the current colour, and the result from
            // PSD_core.GUI_SelectColor replaces it.
            BackColor = PSD_core.GUI_SelectColor(BackColor);
        }

        public void GUI_SelectGridColor()
        {
            scopeGridColor = PSD_core.GUI_SelectColor(scopeGridColor);
        }

        /// <summary>
        /// anzeige der Analogwerte als Grafik
        /// </summary>
        /// <returns></returns>
        public bool Paint_STM()
        {
            // STM paints the first _usedChannels channels with Paint_STM and the zoom bar, but no
            // trigger line and no markers.
            if (!SCOPE_RunModeIsSTM) return false;
            Paint_Grid();
            Paint_Infos();

            // Datenanzeige
            for (int i = 1; i <= this._usedChannels; i++)
            {
                CHx(i).Paint_STM();
            }
            Paint_ZOOM();
            return true;
        }


        /// <summary>
        /// Werte selber zählen
        /// </summary>
        public void CTRL_IncrCntValues()
        {
            // These counters add to SCOPE_Status.allValuesFromStart, which the IRM and STM info
            // texts show as cnts.
            SCOPE_Status.allValuesFromStart++;
        }


        /// <summary>
        /// Werte selber zählen
        /// </summary>
        public void CTRL_IncrCntValues(uint add)
        {
            SCOPE_Status.allValuesFromStart += add;
        }

        /// <summary>
        /// Messwerte seit start
        /// </summary>
        public ulong SCOPE_CntValues
        {
            set { SCOPE_Status.allValuesFromStart = value; }
            get { return SCOPE_Status.allValuesFromStart; }
        }

        public uint SCOPE_SamplesPerView
        {
            get { return SamplesPerView; }
        }

        public uint SCOPE_TimePerDivinUs
        {
            get
            {
                // Stays at its previous value in STM, and is 0 before the first successful
                // SCOPE_CalcSweepLen.
                return timePerDivinUs;
            }
        }

        // Bsp.: n =4, 
        // YDIV_CalcValue x = 0,16000000000000003
        // YDIV_CalcValue y = 0,64
        // YDIV_CalcValue y = 2

        // Bsp.: n =-4, 
        // YDIV_CalcValue x = 6,25
        // YDIV_CalcValue y = 25
        // YDIV_CalcValue y = 100

        private double YDIV_CalcValuex4(int n)
        {
            // Scaled by four because four divisions lie between the zero line and the top or
            // bottom edge, so this is the largest magnitude a channel at step n can show.
            return 4*YDIV_CalcValue(n);
        }

        /// <summary>
        /// Maps a step number to a 1-2-5 scale value. n = 0, 1, 2, 3, 4, 5 give 1, 2, 5, 10, 20,
        /// 50, and negative n give the reciprocals: -1 gives 0.5 and -3 gives 0.1.
        /// </summary>
        private double YDIV_CalcValue(int n)
        {
            bool neg = n < 0;
            double fak;
            int m, m1;
            int l = 1;
            if (neg)
            {
                n *= -1;
            }
            // For n = 4: m = 1 and m1 = 1, so l = 2 and fak = 10^1 * 2 = 20. For n = 5: m1 = 2, so
            // fak = 50.
            m = n/3;
            m1 = n - m*3;
            if (m1 == 1) l = 2;
            if (m1 == 2) l = 5;

            fak = Math.Pow(10, m)*l;
            if (fak == 0) return 1;

            // Negative steps are computed on |n| and then inverted, so -4 gives 1/20 = 0.05.
            if (neg)
            {
                return 1/fak;
            }
            return fak;
        }

        /// <summary>
        /// y wert aller channels anpassen
        /// </summary>
        public void YDIV_AutoScale_AllChannels()
        {
            YDIV_AutoScale_Channel(1);
            YDIV_AutoScale_Channel(2);
            YDIV_AutoScale_Channel(3);
            YDIV_AutoScale_Channel(4);
        }

        public void YDIV_AutoScale_Channel(int chno)
        {
            // Picks the smallest 1-2-5 step whose four divisions cover the larger of |max| and
            // |min|. It then stores step and value, updates the label, resets the offset and
            // repaints.
            PSDScope_ChInfo ch = CHx(chno);
            // Digital channels skip the step search; they compute their own offset and are
            // repainted.
            if (ch.Is_MODE_DIG)
            {
                ch.Calc_DIG_Offset();
                this.TheScopeView.RePaint();
                return;
            }

            double aa = Math.Abs(ch.CH_MaxValue);
            double ii = Math.Abs(ch.CH_MinValue);
            double ai = ii;
            if (aa > ii)
            {
                ai = aa;
            }
            int n = 0;
            double d = YDIV_CalcValuex4(n);
            // When both extremes are 0, the step stays at n = 0, which is 1 per division.
            if (ai != 0)
            {
                // Magnitudes above 1 search upward from n = -1. For 7: n = -1 gives d = 2, n = 0
                // gives 4, n = 1 gives 8, which is at least 7, so the channel gets step 1 with 2
                // per division.
                if (ai > 1)
                {
                    n = -1;
                    d = YDIV_CalcValuex4(n);
                    while (d < ai)
                    {
                        n++;
                        d = YDIV_CalcValuex4(n);


                        // Stops the upward search once the range reaches ulong.MaxValue, so huge
                        // or infinite magnitudes cannot loop forever.
                        if (d >= ulong.MaxValue)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    // Magnitudes up to 1 search upward from n = -250 and stop at n = 0 at the
                    // latest. For 0.3: n = -4 gives d = 0.2, which is below 0.3, and n = -3 gives
                    // 0.4, so the channel gets 0.1 per division.
                    n = -250;
                    d = YDIV_CalcValuex4(n);
                    while (ai > d)
                    {
                        n++;
                        d = YDIV_CalcValuex4(n);
                        if (n >= 0) break;
                    }
                }
            }
            ch.yDIV = n;
            ch.yDivValue = YDIV_CalcValue(n);
            GUI_ShowYDivCHx(chno);
            ch.Offset_Reset();
            this.TheScopeView.RePaint();
        }





        bool MWM_OFF
        {
            get
            {
                return theMouseWheelMode == MouseWheelMode.off;
            }
        }

        /// <summary>
        /// These getters have a side effect: on a match they write the channel number to mwm_CHx.
        /// MOUSE_EventWheel relies on that, for example CH3_Offset = 13 sets mwm_CHx to 3.
        /// </summary>
        bool MWM_YDIV
        {
            get
            {
                int i = (int)theMouseWheelMode;
                if (i >= 1 && i <= 4)
                {
                    mwm_CHx = i;
                    return true;
                }
                return false;
            }
        }

        bool MWM_OFFSET
        {
            get
            {
                int i = (int)theMouseWheelMode;
                if (i >= 11 && i <= 14)
                {
                    mwm_CHx = i-10;
                    return true;
                }
                return false;
            }
        }

        bool MWM_MODE
        {
            get
            {
                int i = (int)theMouseWheelMode;
                if (i >= 21 && i <= 24)
                {
                    mwm_CHx = i-20;
                    return true;
                }   
                return false;
            }
        }

        public void MOUSE_EventWheel(MouseEventArgs e)
        {
            // Positive wheel delta increases the value. The mode tests run in order YDIV, OFFSET,
            // MODE, and each sets mwm_CHx just before it is used.
            if (MWM_OFF) return;

            bool incr = e.Delta > 0;
            if (MWM_YDIV)
            {
                CHx_ModifyYDIV(incr, mwm_CHx);
            }
            else if (MWM_OFFSET)
            {
                CHx_ModifyOffset(incr, mwm_CHx);
            }
            else if (MWM_MODE)
            {
                CHx_ModifyMode(incr, mwm_CHx);
            }
        }

        public void CHx_ModifyMode(bool increase, int chx)
        {
            // Changing a channel's mode by wheel only triggers a repaint here; no channel value is
            // changed.
            this.TheScopeView.RePaint();
        }

        public void CHx_ModifyOffset(bool increase, int chx)
        {
            // The offset moves one unit per wheel notch, or a whole y division (y_div) per notch
            // while Ctrl alone is held.
            int l = 1;
            if (IsCtrlKEY) l = y_div;
            CHx(chx).Offset_Modify(increase, l);
            this.TheScopeView.RePaint();
        }

        public void CHx_ModifyYDIV(bool increase,int chx)
        {
            // Each notch moves one step along the 1-2-5 sequence, for example step 1 (2 per
            // division) up to step 2 (5 per division). The offset is reset because it depends on
            // the scale.
            var ch = CHx(chx);
            if (increase)
            {
                ch.yDIV += 1;
            }
            else
            {
                ch.yDIV -= 1;
            }
            ch.yDivValue = YDIV_CalcValue(ch.yDIV);
            GUI_ShowYDivCHx(chx);
            ch.Offset_Reset();
            this.TheScopeView.RePaint();
        }

        public void GUI_ShowYDivCHx(int chx)
        {
           // The label text comes from the channel's own SCOPE_GetYDIVInfo, so it has to be
           // refreshed after every yDIV or yDivValue change.
           GUI_CH_YDIVLabel(chx).Text = CHx(chx).SCOPE_GetYDIVInfo();
        }

        /// <summary>
        /// gib das YDIV Label des Controls zurück
        /// </summary>
        /// <param name="chno"></param>
        /// <returns></returns>
        public ToolStripLabel GUI_CH_YDIVLabel(int chno)
        {
            // Numbers 1..3 pick their own label, and any other number gets CH4's label.
            if (chno == 1) return TheScopeView.TheChannelView.lblCH1YDiv;
            else if (chno == 2) return TheScopeView.TheChannelView.lblCH2YDiv;
            else if(chno == 3) return TheScopeView.TheChannelView.lblCH3YDiv;
            else return  this.TheScopeView.TheChannelView.lblCH4YDiv;
        }


        public void CHx_ModifyLineWidth(bool increase, int chx)
        {
            // The line width cycles within 1..7: increasing 7 wraps to 1 and decreasing 1 wraps to
            // 7.
            var ch = this.CHx(chx);
            if (increase)
            {
                ch.LineWidth += 1;
                if (ch.LineWidth > 7)
                {
                    ch.LineWidth = 1;
                }
            }
            else
            {
                ch.LineWidth -= 1;
                if (ch.LineWidth < 1)
                {
                    ch.LineWidth = 7;
                }
            }

        }
        
        /// <summary>
        /// alle channelslabels updaten im rechten MENÜ
        /// bei ClearMinMaxValues , setzt die analysierung für min max wieder zurück
        /// </summary>
        public void GUI_InitChView()
        {
            // Entry point after a start: it always clears min/max before refreshing names, y-scale
            // labels and the trigger label.
            GUI_UpdateChInfos(true);


        }


        public void GUI_UpdateChInfos(bool ClearMinMaxValues)
        {
            // With false, min/max values are kept, as after choosing or clearing a source object.
            if (ClearMinMaxValues)
            {
                ch1.Clear_MinMax_Values();
                ch2.Clear_MinMax_Values();
                ch3.Clear_MinMax_Values();
                ch4.Clear_MinMax_Values();
            }

            //  auf meas analyse zurücksetzen.

            GUI_UpdateChName();

            GUI_ShowYDivCHx(1);
            GUI_ShowYDivCHx(2);
            GUI_ShowYDivCHx(3);
            GUI_ShowYDivCHx(4);
            // The trigger label follows the current combo selection, not the start snapshot.
            GUI_UpdateTriggerInfos(this.theSettingsView.cbxTriggerChannel.SelectedIndex);

        }


        /// <summary>
        /// Informationen lesen und in Controls schreiben
        /// </summary>
        public void GUI_UpdateChName()
        {
            // Names are shown in user units or increments according to Show_UserUnit.
            this.TheScopeView.TheChannelView.lblCH1Name.Text = ch1.ObjNameInfo(this.Show_UserUnit);
            this.TheScopeView.TheChannelView.lblCH2Name.Text = ch2.ObjNameInfo(this.Show_UserUnit);
            this.TheScopeView.TheChannelView.lblCH3Name.Text = ch3.ObjNameInfo(this.Show_UserUnit);
            this.TheScopeView.TheChannelView.lblCH4Name.Text = ch4.ObjNameInfo(this.Show_UserUnit);
        }

        public void GUI_UU_UpdateTrigger(bool isActive)
        {
         
                // Converts the level text when the user-unit display is toggled: switching on
                // multiplies by the trigger channel's xUU and switching off divides. With xUU 2.5,
                // a text of 4 becomes 10.
                string strLevel = this.theSettingsView.edtTriggerLevel.Text;
                double dLevel;
                try
                {
                    // Text that is not a number leaves the edit field unchanged.
                    dLevel = double.Parse(strLevel);
                }
                catch
                {
                    return;
                }

                // The channel comes from the start snapshot UsedTriggerChannel, not from the live
                // combo selection.
                var ch = this.TRIGGER_GetChannel;
                if (isActive)
                {
                    dLevel *= ch.xUU;
                }
                else
                {
                    dLevel /= ch.xUU;
                }

                this.theSettingsView.edtTriggerLevel.Text = dLevel.ToString();
            
        }

        public double SCOPE__TriggerLevel_Incr()
        {

            double d = 0;
            double xUU = 0;
            // Returns the live edit-field level as increments. Empty text gives 0, and when user
            // units are shown the value is divided by the trigger channel's xUU, so 10 with xUU
            // 2.5 gives 4.
            string strLevel = this.SCOPE__TRIG_Level;



            if (string.IsNullOrEmpty(strLevel))  
            {
                return d;
            }
            

            try
            {

                d= double.Parse(strLevel);
                var ch = TRIGGER_GetChannel;
                xUU = ch.xUU;
                if (this.Show_UserUnit)
                {
                    d /= xUU;
                }
                return d;
            }
            catch (Exception exc)
            {
                Debug.WriteLine(exc.Message);
                Debug.WriteLine("_TRIG_Level = " + strLevel);
            }

            return d;
        }

        private string strRunning
        {
            get { return string.Format("smp..{0}", this.SCOPE_Status.SampleCounter); }
        }

        private string strTriggered
        {
            get { return string.Format("trg..{0}", this.SCOPE_Status.SampleCounter); }
        }

        private string strUploading
        {
            get { return "up.."; }
        }


        /// <summary>
        /// Status text priority: triggered before running before uploading. AUTO has no triggered
        /// state, and all flags false gives an empty string.
        /// </summary>
        string AUTO_GetLanravoStatus()
        {
            if (SCOPE_Status.ScopeRunning) return strRunning;
            if (SCOPE_Status.ScopeHasNewValues) return strUploading;
            return "";

        }


        string NORMAL_GetLanravoStatus()
        {
            if (SCOPE_Status.ScopeTriggered) return strTriggered;
            if (SCOPE_Status.ScopeRunning) return strRunning;
            if (SCOPE_Status.ScopeHasNewValues) return strUploading;
            return "";

        }


        string SINGLE_GetLanravoStatus()
        {
            if (SCOPE_Status.ScopeTriggered) return strTriggered;
            if (SCOPE_Status.ScopeRunning) return strRunning;
            if (SCOPE_Status.ScopeHasNewValues) return strUploading;

            return "";
        }

         public string GUI_GetRunModeInfoOFF
        {
            get
             {
                // The colour is set before the mode is chosen; unlike the ON variant, the OFF text
                // never switches away from light green.
                GUI_RunModeColor = Color.LightGreen;
                if (SCOPE_RunModeIsIRM)
                {
                    // Placeholder order differs from argument order: {3} is ms/div from
                    // SmpMsPerDIV, {1} is the sample period divided by 1000 in integer arithmetic,
                    // and {2} the value count.
                    return string.Format("IRM {3}ms/div   {0}smp {1}ms/smp {2}cnts",
                        this.SCOPE_SamplesPerView,
                        smpTimePerUs / 1000, SCOPE_Status.allValuesFromStart,this.SmpMsPerDIV);
                }
                if (SCOPE_RunModeIsAuto)
                {
                    return string.Format("AUTO {2}ms/div   {0}smp  {1}us/smp",
                        this.SCOPE_SamplesPerView,
                        smpTimePerUs,
                        this.SmpMsPerDIV);
                }
                if (SCOPE_RunModeIsNormal)
                {
                    return string.Format("NORMAL {2}ms/div   {0}smp  {1}us/smp",
                        this.SCOPE_SamplesPerView,
                        smpTimePerUs,
                        this.SmpMsPerDIV);
                }
                if (SCOPE_RunModeIsSingle)
                {
                    return string.Format("SINGLE {2}ms/div   {0}smp  {1}us/smp",
                       this.SCOPE_SamplesPerView,
                       smpTimePerUs,
                       (SCOPE_SamplesPerView * smpTimePerUs) / 10000);
                }
                if (SCOPE_RunModeIsTestMode)
                {
                    return string.Format("TEST {2}ms/div   {0}smp  {1}us/smp",
                       this.SCOPE_SamplesPerView,
                       smpTimePerUs,
                       (SCOPE_SamplesPerView * smpTimePerUs) / 10000);
                }
                if (SCOPE_RunModeIsSTM)
                {
                    return string.Format("STM {0}smp {1}cnts",
                                         this.SCOPE_SamplesPerView,
                                         SCOPE_Status.allValuesFromStart);
                }
                return "SCOPE OFF (no mode selected)";
            }
        }

        public string GUI_GetRunModeInfoON
        {
            get
            {
                // Light green is the default. An IRM sample overflow switches to red, and a mode
                // without a branch here switches to tomato.
                GUI_RunModeColor = Color.LightGreen;
                if (SCOPE_RunModeIsIRM)
                {
                    string erg = string.Format("IRM {3}ms/div   {0}smp {1}ms/smp {2}cnts",
                        this.SCOPE_SamplesPerView,
                        smpTimePerUs/1000, SCOPE_Status.allValuesFromStart,this.SmpMsPerDIV);

                    // More than 10 roll-overs of the IRM sample memory are reported as sampling
                    // too fast and turn the label red.
                    if (IRM_RollOverflow > 10)
                    {
                        erg += " SAMPLING TO FAST !";
                        GUI_RunModeColor = Color.Red;
                    }
                    return erg;
                }

                
                
                if (SCOPE_RunModeIsAuto)
                {
                   
                       
                        return string.Format("AUTO {3}ms/div  {0}smp  {1}us/smp   {2} ",
                        this.SCOPE_SamplesPerView, smpTimePerUs, AUTO_GetLanravoStatus(), this.SmpMsPerDIV);
                }
                if (SCOPE_RunModeIsNormal)
                {
                   
                        return string.Format("NORMAL {3}ms/div  {0}smp  {1}us/smp   {2} ",
                        this.SCOPE_SamplesPerView, smpTimePerUs, NORMAL_GetLanravoStatus(), this.SmpMsPerDIV);

                }
                if (SCOPE_RunModeIsSingle)
                {
                    
                        return string.Format("SINGLE {3}ms/div  {0}smp  {1}us/smp   {2} ",
                        this.SCOPE_SamplesPerView, smpTimePerUs, SINGLE_GetLanravoStatus(), this.SmpMsPerDIV);
                }
                if (SCOPE_RunModeIsSTM)
                {
                    return string.Format("STM {0}smp {1}cnts",
                                         this.SCOPE_SamplesPerView,
                                         SCOPE_Status.allValuesFromStart);
                }
                GUI_RunModeColor = Color.Tomato;
                return "SCOPE OFF (no mode selected)";
            }
        }

        public void GUI_SetRunModeInfo(ToolStripLabel lbl)
        {
            if (SCOPE_StateIsOff)
            {
                // The getter must run before the colour is read, because it is the getter that
                // writes GUI_RunModeColor.
                lbl.Text = GUI_GetRunModeInfoOFF;
            }
            else
            {
                lbl.Text = GUI_GetRunModeInfoON;
            }
            lbl.BackColor = GUI_RunModeColor;
        }

        public void GUI_ShowMousePositionInfo(MouseEventArgs e)
        {
            // Turns a mouse position into a sample index and time, then refreshes the channel
            // values, the cursor text and the marker tooltip. With fewer than 10 visible samples
            // nothing happens, which covers the state before any start.
            if (this.TheScopeView == null) return;
            uint smpPerView = Zoom_PtrCnt;
            if (smpPerView < 10) return;
            double xsmp = (double)x_width / (double)Zoom_PtrCnt;
            mouseXpos = e.X;
            // Example: 800 pixels for 100 samples gives 8 pixels per sample, so e.X 250 with
            // x_left 2 gives (250-2)/8 = 31.
            int x = (int)((e.X - x_left) / xsmp);
            // The index is kept within 0..SamplesPerView before the zoom offset is added.
            if (x > SamplesPerView) x = (int)SamplesPerView - 1;
            if (x < 0) x = 0;
            if (scopeRunMode <= eScopeMode.ScopeSTM)
            {
                // MouseStartPtrLeft shifts the index from screen-relative to record-relative; the
                // marker copy mousePTR_Mx is kept in step.
                mousePTR = x + (int)MouseStartPtrLeft;
                mousePTR_Mx = mousePTR;
                // Index 31 at 500 µs per sample gives 15.5 ms.
                mouse_time_ms = mousePTR * smpTimePerUs / 1000.0;
            }
            else
            {
                mousePTR = x + (int)MouseStartPtrLeft;
                mousePTR_Mx = mousePTR;
                mouse_time_ms = mousePTR * smpTimePerUs / 1000.0;
            }

            GUI_ShowChValues();
            GUI_SetCursorText();

            GUI_ShowMouseToolTip(e,mouse_time_ms,mousePTR);
        }

        public void GUI_SetCursorText()
        {
            TheScopeView.lblCursor.Text = GUI_GetCursorText();
        }




        public void M1_ToggleState()
        {
            // Arming one marker disarms the other, so at most one placement mode is active at any
            // time.
            Set_Marker2 = false;
            Set_Marker1 = !Set_Marker1;
            //
            Mx_ShowMarkerState();
        }



        public void M2_ToggleState()
        {
            Set_Marker1 = false;
            Set_Marker2 = !Set_Marker2;
            //
            Mx_ShowMarkerState();
        }

        public void GUI_ShowChValues()
        {
            // Every channel label shows its GetValue_DIG text at the current mouse index.
            int x = mousePTR;
            TheScopeView.TheChannelView.lblCH1value.Text = ch1.GetValue_DIG((uint)x);
            TheScopeView.TheChannelView.lblCH2value.Text = ch2.GetValue_DIG((uint)x);
            TheScopeView.TheChannelView.lblCH3value.Text = ch3.GetValue_DIG((uint)x);
            TheScopeView.TheChannelView.lblCH4value.Text = ch4.GetValue_DIG((uint)x);
            TheScopeView.Update();
        }

        public void GUI_UpdateChMarkerInfo()
        {
            // Skips the update while the channel panel does not exist yet, since marker painting
            // can run before it is created.
            if (TheScopeView.TheChannelView == null) return;
            TheScopeView.TheChannelView.lblMxCh1.Text = GUI_GetCHxMxInfo(1);
            TheScopeView.TheChannelView.lblMxCh2.Text = GUI_GetCHxMxInfo(2);
            TheScopeView.TheChannelView.lblMxCh3.Text = GUI_GetCHxMxInfo(3);
            TheScopeView.TheChannelView.lblMxCh4.Text = GUI_GetCHxMxInfo(4);
        }

        public string GUI_GetCHxMxInfo(int chno)
        {
            // Builds text such as "M1 v  M2 v  dy d". Each part only appears when its marker or
            // both markers are placed, and dy is the absolute difference in the channel's
            // XvalueFormat.
            string erg = "";
            var chx = CHx(chno);
            if (M1_Active)
            {
                erg += string.Format("M1 {0}  ", GUI_GetM1ChValueString(chno));
            }

            if (M2_Active)
            {
                erg += string.Format("M2 {0}  ", GUI_GetM2ChValueString(chno));
            }

            if (Mx_Active2)
            {
                double dd = Math.Abs(GUI_GetM1ChValue(chno) - GUI_GetM2ChValue(chno));
                erg += string.Format("dy {0}  ", dd.ToString(CHx(chno).XvalueFormat));
            }
            return erg;
        }



        /// <summary>
        /// True while the user is placing the marker; only M1_ToggleState and M2_ToggleState set
        /// them, and Mx_ResetMarker clears them.
        /// </summary>
        public bool Set_Marker1;
        public bool Set_Marker2;

        public string GUI_GetCursorText()
        {
            return Mouse_TimeMSstr + Mx_dtMS;
        }

        public void GUI_ShowMouseToolTip(MouseEventArgs e,double mousetime_ms, int arrptr)
        {
            if (TheScopeView == null) return;
            // While a placement mode is armed, the tooltip follows the mouse with time and index;
            // otherwise it is hidden.
            if (Set_Marker1)
            {
                MouseToolTip.Show(string.Format("Set Marker M1 {0} [{1}]", mousetime_ms,arrptr), TheScopeView.scopeCtrl, e.X, e.Y);
            }
            else if (Set_Marker2)
            {
                MouseToolTip.Show(string.Format("Set Marker M2 {0} [{1}]", mousetime_ms,arrptr), TheScopeView.scopeCtrl, e.X, e.Y);
            }
            else MouseToolTip.Hide(TheScopeView.scopeCtrl);
        }

        public ToolTip MouseToolTip;

        private string GUI_GetChValueString(PSDScope_ChInfo chx, int mouseptrArr)
        {
            // Gives an empty string when the mouse is outside, the channel has no source object,
            // or the channel is invisible.
            if (!this.MouseInside) return "";
            if (!chx.IsSet)
                return "";
            if (chx.Is_MODE_Invisible)
                return "";

            return string.Format("{0}", chx.GetValue((uint)mouseptrArr));

        }


        public string GUI_GetM1ChValueString(int chno)
        {

            var ret = "";
            var chx = CHx(chno);
            // Gives an empty string when the channel is unset or M1 is not placed; otherwise it
            // returns the channel's value text at M1's index.
            if (!chx.IsSet) return ret;
            if (!this.M1_Active) return ret;
            return chx.GetValue((uint)m1_ptrarray);

        }

        public double GUI_GetM1ChValue(int chno)
        {

            var ret = 0.0;
            // Numeric counterpart of the string above; it yields 0.0 in the same two cases.
            var chx = CHx(chno);
            if (!chx.IsSet) return ret;
            if (!this.M1_Active) return ret;
            return chx.GetValueDouble((uint)m1_ptrarray);

        }

        public string GUI_GetM2ChValueString(int chno)
        {

            var ret = "";
            var chx = CHx(chno);
            if (!chx.IsSet) return ret;
            if (!this.M2_Active) return ret;
            return chx.GetValue((uint)m2_ptrarray);

        }

        public double GUI_GetM2ChValue(int chno)
        {

            var ret = 0.0;
            var chx = CHx(chno);
            if (!chx.IsSet) return ret;
            if (!this.M1_Active) return ret;
            return chx.GetValueDouble((uint)m2_ptrarray);

        }


        public void GUI_DoStateMachine()
        {
            // Completes closing only from Closing2; every other state is left untouched by this
            // call.
            if (state == eScopeState.Closing2)
            {
                STATE__SET_FINALCLOSED();
            }
        }

        public void CH_SelectObj(int chno)
        {
            // Builds a fresh tree dialog on each call and wires double-click to assign an object
            // and F1 to clear this channel and all channels above it.
            dlgSourceList = new PSDgui_TreeDlg();
            dlgSourceList.tsTop.Hide();
            dlgSourceList.CHno = chno;
            // The tree is filled before the handlers are attached, from the advanced or standard
            // list according to the user mode.
            this.CH_BuildStatusList(TheScopeView.TheOptView.ActualStatus.UserMode_is_Advanced);
            dlgSourceList.tv.DoubleClick += new EventHandler(this.CH_TREE_DoubleClick);
            dlgSourceList.HideOnClose = true;
            dlgSourceList.TopMost = true;
            dlgSourceList.btnF1.Visible = true;
            dlgSourceList.btnF1.Text = string.Format("Clear CH {0} and above", chno);
            dlgSourceList.btnF1.Click += new EventHandler(this.TREE_btnF1Click);
            dlgSourceList.btnF2.Visible = false;
            dlgSourceList.btnF3.Visible = false;
            dlgSourceList.btnF4.Visible = false;
            // Remembered for the handlers, which otherwise would not know which channel the dialog
            // belongs to.
            this.selCHno = chno;
            dlgSourceList.StartPosition = FormStartPosition.Manual;

            // The dialog opens 40 pixels left of the mouse, at half the primary screen's
            // working-area height.
            dlgSourceList.Location = new Point(Control.MousePosition.X - 40,
                System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height / 2);
            dlgSourceList.Text = string.Format("Select source object for CH{0} [{1}]", chno,
                                               TheScopeView.TheOptView.ActualStatus.UserMode.ToString());
            // While the scope runs, the tree and the clear button are disabled, so the source
            // objects cannot change during acquisition.
            dlgSourceList.btnF1.Enabled = !SCOPE_StateIsRunning;
            dlgSourceList.tv.Enabled = !SCOPE_StateIsRunning;
            dlgSourceList.Show();
        }

        private void CH_BuildStatusList(bool advanced)
        {

            PSDoptLoadStaParFile fl;
            if (advanced)
            {
                 // Advanced.stalist lists the objects offered in advanced user mode and
                 // Standard.stalist those for standard mode, both loaded through
                 // PSD_core.PATH_OptTree.
                 fl = new PSDoptLoadStaParFile(PSD_core.PATH_OptTree("Advanced.stalist"));
            }else
            {
                fl = new PSDoptLoadStaParFile(PSD_core.PATH_OptTree("Standard.stalist"));
            }
              






            // PLC recipe entries are added and IO-board objects removed only after the tree was
            // built successfully.
            if (fl.StatusTree_BuildNew(dlgSourceList.tv, TheScopeView.TheOptView.ActualStatus.CntAxis))
            {
                if (TheScopeView.TheOptView.ActualStatus.PSD_isPLC)
                {
                    fl.StatusTree_Add_PlcRecipe(dlgSourceList.tv, TheScopeView.TheOptView.ActualStatus.CntAxis);
                }
                fl.DO_RemoveIOBoardObjects(
                    TheScopeView.TheOptView.ActualStatus.DeviceState.PSD_HasIOBoard1,
                    TheScopeView.TheOptView.ActualStatus.DeviceState.PSD_HasIOBoard2);
            }
        }


        private void CH_TREE_DoubleClick(object sender, EventArgs e)
        {
            if (this.dlgSourceList == null)
            {
                return;
            }
            // Nodes without a Tag are ignored, so a double-click on such a node keeps the dialog
            // open.
            if (this.dlgSourceList.tv.SelectedNode.Tag != null)
            {
                var lv = (PSD_onl_StatusItem)this.dlgSourceList.tv.SelectedNode.Tag;
                var ch = this.CHx(this.selCHno);
                // The status item's index, subindex and name become the channel's source, and the
                // refresh below keeps min/max values.
                ch.SetSourceObj(lv.Idx, lv.Sidx, lv.Name);
                this.dlgSourceList.Hide();
                this.GUI_UpdateChInfos(false);
            }
        }

        private void TREE_btnF1Click(object sender, EventArgs e)
        {
            // Clears the channel the dialog was opened for and every channel above it, then hides
            // the dialog.
            CH_ResetSourceObjfromCH(this.selCHno);
            this.dlgSourceList.Hide();
            
        }

        public void CH_ResetSourceObjfromCH(int chx)
        {


            // Example: chx 2 clears channels 2, 3 and 4. Values of 0 or less do nothing.
            if (chx > 0)
            {
                for (int i = chx; i <= 4; i++)
                {
                    CHx(i).ResetSourceObj();
                }

                GUI_UpdateChInfos(false);
            }
        }


        /// <summary>
        /// SourceObj anordnen wenn notewendig
        /// </summary>
        private bool CH_ReorderIfNecessary()
        {
            // Moves set source objects down so that CH1 is filled. Once CH1 is set nothing is
            // moved, so a gap such as CH1 and CH3 set with CH2 empty stays.
            if (this.ch1.IsSet) return false;
            if (this.ch2.IsSet)
            {
                // Example: CH1 empty with CH2 and CH4 set: CH1 takes CH2's object and CH2 takes
                // CH4's. CH3 stays unset, so CH_GetusedChannels afterwards counts 2.
                this.ch1.SetSourceObj(ch2);
                if(this.ch3.IsSet)
                {
                    this.ch2.SetSourceObj(this.ch3);
                    if (this.ch4.IsSet)
                    {
                        this.ch3.SetSourceObj(this.ch4);
                        return true;
                    }
                    return true;
                }
                else if (this.ch4.IsSet)
                {
                    this.ch2.SetSourceObj(this.ch4);
                    return true;
                }
                return true;
            }

            if (this.ch3.IsSet)
            {
                this.ch1.SetSourceObj(ch3);
                if (this.ch4.IsSet)
                {
                    this.ch2.SetSourceObj(this.ch4);
                    return true;
                }
                return true;
            }

            if (this.ch4.IsSet)
            {
                this.ch1.SetSourceObj(ch4);
                return true;
            }
            
            return false;
        }



        private int CH_GetusedChannels()
        {
            // Counts set channels from CH1 up to the first unset one: CH1, CH2 and CH4 set gives
            // 2, and an unset CH1 gives 0.
            if (!this.ch1.IsSet) return 0;
            if (!this.ch2.IsSet) return 1;
            if (!this.ch3.IsSet) return 2;
            if (!this.ch4.IsSet) return 3;
            return 4;
        }


        
        

        public string SCOPE_GetRunModeStr()
        {
            // TestMode, Off and Logo all give "UNDEF".
            if(SCOPE_RunModeIsSTM) return "STM";
            if (SCOPE_RunModeIsIRM) return "IRM";
            if (SCOPE_RunModeIsSingle) return "SINGLE";
            if (SCOPE_RunModeIsAuto) return "AUTO";
            if (SCOPE_RunModeIsNormal) return "NORMAL";
            return "UNDEF";
            
        }

        public string SCOPE_GetIniRunModeStr()
        {
            return "SCOPE_" + SCOPE_GetRunModeStr();
        }


        /// <summary>
        /// Fehlerzustand, wenn mehr als ein Fehler gezählt wurde
        /// </summary>
        public bool ERR_IsErrState
        {
            // A single counted error does not make an error state; at least two are needed.
            get { return ERR_Counter > 1; }
        }

        /// <summary>
        /// Fehler Prozess zählen
        /// </summary>
        public void ERR_SetState()
        {
            ERR_Counter++;
        }

        /// <summary>
        /// Fehlerzähler zurücksetzen
        /// </summary>
        public void ERR_ResetState()
        {
            ERR_Counter = 0;
        }

        #region controller

        /// <summary>
        /// der RunMode als code
        /// </summary>
        public int SCOPE__StartCommand
        {
            get
            {
                // IRM is checked before AUTO. Every other mode, including NORMAL, SINGLE and STM,
                // gets 1.
                if (SCOPE_RunModeIsIRM) return 1032;

                if (SCOPE_RunModeIsAuto) return 33;
                return 1;
            }
        }

        /// <summary>
        /// Samples pro Division
        /// d.h. Anzahl der Samples im Bild
        /// </summary>
        public int SCOPE__SmpPerDiv
        {
            // One tenth of the view in samples, in integer arithmetic: 400 gives 40 and fewer than
            // 10 gives 0.
            get { return (int)(SCOPE_SamplesPerView / 10); }
        }

        /// <summary>
        /// Kann nicht frei gerechnet werden da
        /// Scope nur in  ganzen us/Samples arbeiten kann
        /// 800us/40smp = 20us/smp
        /// 800us/400smp = 2us/smp
        /// </summary>
        public int SCOPE__TimePerSmp_us
        {
            get
            {
                // scopetime: [(DIV/View) * 10us] / samples/View
                int ret = SCOPE__SmpPerDiv;
                // With 0 samples per division it returns 1 instead of dividing. Otherwise, 20000
                // µs per division over 40 samples gives 500 µs per sample.
                if (ret == 0) return 1;
                return (int)(SCOPE_TimePerDivinUs / ret);
            }
        }

        public int SCOPE__TimePerSmp_ms
        {
            get
            {
                try
                {
                    // Integer division: 20000 µs per division over 40 samples gives 20000/40000 =
                    // 0. Zero samples per division throws DivideByZeroException, and the catch
                    // turns that into 1.
                    return (int)(SCOPE_TimePerDivinUs / (SCOPE__SmpPerDiv * 1000));
                }
                catch
                {
                    return 1;
                }
            }
        }

        /// <summary>
        /// Warte-Iterator
        /// </summary>
        public int SCOPE__k_x_125us
        {
            get { return _kx125us; }
            set { _kx125us = value; }
        }

        /// <summary>
        /// anzahl der Sweep-Möglichkeiten
        /// </summary>
        public int SCOPE__SweepLen
        {
            get { return _sweeplen; }
            set { _sweeplen = value; }
        }

        /// <summary>
        /// auf welchem Samples-Index wird gerade gelesen
        /// Wenn kleiner als Sweep-Index, wird weiter gelesen
        /// </summary>
        public int SCOPE__smp_RdPtr
        {
            get { return _smp_rdptr; }
            set { _smp_rdptr = value; }
        }

        public int SCOPE__TRIG_Delay_Percent { get; set; }

        public int SCOPE__TRIG_Delay_ItemIndex { get; set; }

        public string SCOPE__TRIG_Level
        {
            get { return this.TheScopeView.TheSettingsView.edtTriggerLevel.Text; }
            set { this.TheScopeView.TheSettingsView.edtTriggerLevel.Text = value; }
        }

        public string SCOPE__TRIG_Mask { get; set; }

        private string TriggerMask
        {
            get
            {


                if (string.IsNullOrEmpty(this.SCOPE__TRIG_Mask)) return "0";
                else return this.SCOPE__TRIG_Mask;
            }
        }

        public bool SCOPE__do_RdValues
        {
            get
            {

                // True while the read pointer lies below the sweep length, including the start
                // value -1.
                return _smp_rdptr < _sweeplen;
            }
        }

        /// <summary>
        /// ist die Abfrage der Samples fertig
        /// </summary>
        public bool SCOPE__do_InitValueUpload
        {
            // True only right after SCOPE__Reset_smp_rdptr set the pointer to -1, before the first
            // read position is assigned.
            get { return _smp_rdptr < 0; }
        }

        public void SCOPE__Reset_smp_rdptr()
        {
            _smp_rdptr = -1;
        }

        /// <summary>
        /// wieviele Samples in diesem Abfrageschritt abgeholt werden
        /// maximal können 30 Samples abgeholt werden
        /// Wenn weniger als 30 Samples verfügbar, dann wird der Rest geholt
        /// </summary>
        public int SCOPE__get_RdValues
        {
            get {
                // Limited to 30 samples per request: sweep length 80 at pointer 60 gives 20, and
                // at pointer -1 gives 81, capped to 30.
                int ret = SCOPE__SweepLen - SCOPE__smp_RdPtr;
                if (ret > 30)
                {
                    ret = 30;
                }
                return ret;
            }
        }
        /// <summary>
        /// IRM: 2ms/0.5us- Modus= 400points/view, 1ms/0.5us-Modus = 200points/view
        /// STM:40 points/view, 1us-Modus (10ms/div)
        /// TestMode 400 points /view
        /// </summary>
        public bool SCOPE_CalcSweepLen()
        {
            // Each branch derives SamplesPerView, the sample period and the zoom end for the
            // current mode, and the three time-based modes also set the sweep length. The method
            // returns false only when no branch matches.
            if (SCOPE_RunModeIsSTM)
            {
                smpTimePerUs = theSettingsView.Get_SamplingRateUs();
                SamplesPerView = theSettingsView.Get_maxSamples();
                // The zoom end is set to the last index of the new record, and the zoom start is
                // left as it is.
                Zoom_EndArrPtr = SamplesPerView - 1;
                return true;
            }

            // IRM also resets its roll counters and the read pointer, so overflow reporting starts
            // from zero.
            if (SCOPE_RunModeIsIRM)
            {
                SamplesPerView = theSettingsView.Get_maxSamples();
                Zoom_EndArrPtr = SamplesPerView - 1;
                IRM_DiffSamples = 0;
                IRM_RollCounter = 0;
                IRM_RollOverflow = 0;
                _sweeplen = 400; // nur aus Darstellungsgründen

                smpTimePerUs = (uint)TheScopeView.TheSettingsView.IRM_GetSamplingTime_us();
                // Time per division follows from the samples: 400 samples at 500 µs give 40 * 500
                // = 20000 µs per division, and 500/125 gives a multiple of 4.
                timePerDivinUs = (SamplesPerView / 10) * smpTimePerUs;

                Debug.WriteLine(smpTimePerUs + "us/smp");
                _kx125us = (int)(smpTimePerUs / 125);
                SCOPE__Reset_smp_rdptr();
                return true;
            }

            if (SCOPE_RunModeIsAuto)
            {
                timePerDivinUs = (uint)theSettingsView.Get_TimePerDiv_us();
                Debug.WriteLine(timePerDivinUs + "us/DIV");
                // Samples per division are the division time in 125 µs steps, capped at 40, which
                // is a 400-sample view. For 1000 µs that is 8, so 125 µs per sample, sweep 80 and
                // multiple 1.
                int smpPerDiv = (int)timePerDivinUs / 125;
                if (smpPerDiv > 40) //400/10
                {
                    smpPerDiv = 40;
                }

                Debug.WriteLine(smpPerDiv + "smp/DIV");
                // For 10000 µs, 80 steps are capped to 40, giving 250 µs per sample, a sweep of
                // 400 and a multiple of 2.
                smpTimePerUs = (uint)(timePerDivinUs / smpPerDiv);
                Debug.WriteLine(smpTimePerUs + "us/smp");
                _sweeplen = smpPerDiv * 10;
                Debug.WriteLine(_sweeplen + "smp/view");
                _kx125us = (int)(smpTimePerUs / 125);
                Debug.WriteLine(_kx125us + "  * 125us = k");
                SamplesPerView = (uint)_sweeplen;
                Zoom_EndArrPtr = SamplesPerView - 1;
                SCOPE__Reset_smp_rdptr();
                return true;
            }

            if (SCOPE_RunModeIsSingle)
            {
                Debug.WriteLine("SINGLE calc");
                // SINGLE uses the same timing rule as AUTO.
                timePerDivinUs = (uint)theSettingsView.Get_TimePerDiv_us();
                Debug.WriteLine(timePerDivinUs + "us/DIV");
                int smpPerDiv = (int)timePerDivinUs / 125;
                if (smpPerDiv > 40) //400/10
                {
                    smpPerDiv = 40;
                }

                Debug.WriteLine(smpPerDiv + "smp/DIV");
                smpTimePerUs = (uint)(timePerDivinUs / smpPerDiv);
                Debug.WriteLine(smpTimePerUs + "us/smp");
                _sweeplen = smpPerDiv * 10;
                Debug.WriteLine(_sweeplen + "smp/view");
                _kx125us = (int)(smpTimePerUs / 125);
                Debug.WriteLine(_kx125us + "  * 125us = k");
                SamplesPerView = (uint)_sweeplen;
                Zoom_EndArrPtr = SamplesPerView - 1;
                SCOPE__Reset_smp_rdptr();
                return true;
            }

            if (SCOPE_RunModeIsNormal)
            {
 
                // NORMAL uses the same timing rule as AUTO and SINGLE.
                timePerDivinUs = (uint)theSettingsView.Get_TimePerDiv_us();
                Debug.WriteLine(timePerDivinUs + "us/DIV");
                int smpPerDiv = (int)timePerDivinUs / 125;
                if (smpPerDiv > 40) //400/10
                {
                    smpPerDiv = 40;
                }

                Debug.WriteLine(smpPerDiv + "smp/DIV");
                smpTimePerUs = (uint)(timePerDivinUs / smpPerDiv);
                Debug.WriteLine(smpTimePerUs + "us/smp");
                _sweeplen = smpPerDiv * 10;
                Debug.WriteLine(_sweeplen + "smp/view");
                _kx125us = (int)(smpTimePerUs / 125);
                Debug.WriteLine(_kx125us + "  * 125us = k");
                SamplesPerView = (uint)_sweeplen;
                Zoom_EndArrPtr = SamplesPerView - 1;
                SCOPE__Reset_smp_rdptr();
                return true;
            }

            // For modes without a branch the sweep length falls back to 400, and the start is
            // refused.
            _sweeplen = 400;
            return false;
        }


        /// <summary>
        /// Trigger-Verzögerung in Samples
        /// </summary>

        public int SCOPE__TriggerDelay
        {
            // Trigger position in samples as a percentage of the sweep: sweep 400 at 25 percent
            // gives 100.
            get { return (int)_sweeplen * SCOPE__TRIG_Delay_Percent/100; }
        }

        public string SCOPE__TriggerMask
        {
            get
            {
                return this.TriggerMask;
            }
            
        }


        /// <summary>
        ///  Der Zeiger im Array, der in Richtung auf negative zählt
        ///  SCOPE_SetTriggerEvent Zeiger ist von der Trigger-Zeitsetzung abhängig.
        /// </summary>
        int _triggEvent;

        public int SCOPE_SetTriggerEvent(int te)
        {
            // The read start is the trigger event minus the delay, wrapped into the ring of
            // _sweeplen samples: event 30 with delay 100 on a 400-sample sweep gives -70, which
            // becomes 330.
            _triggEvent = te;
            _triggRdPtr = _triggEvent - (int)SCOPE__TriggerDelay;
            if (_triggRdPtr < 0)
            {
                _triggRdPtr = _sweeplen + _triggRdPtr;
            }
            return _triggRdPtr;
        }

        int _triggRdPtr;

        public int SCOPE_GetTriggerRdPtr
        {
            get { return _triggRdPtr; }
        }



        private PSDScope_ChInfo TRIGGER_GetChannel
        {

            get
            {
                // Maps 1..3 to their channels and every other number to CH4.
                var iCH = this.UsedTriggerChannel;
                if (iCH == 1) return this.ch1;
                if (iCH == 2) return this.ch2;
                if (iCH == 3) return this.ch3;
                return this.ch4;
            }
        }

        public int UsedTriggerChannel
        {
            // Converts the 0-based combo index from the start snapshot to the channel number 1..4.
            get { return StartValue_TriggerChannel + 1; }
        }

        public string UsedTriggerLevel
        {

            get {
                // Chooses the user-unit or increment level according to the current display
                // setting of the status view, and gives an empty string for null.
                string s = this.StartValue_TriggerLevel;
                if (this.TheScopeView.TheOptView.ActualStatus.Show_UserUnit) s = this.StartValue_TriggerLevelUU;
                    if (string.IsNullOrEmpty(s)) return "";
                return s; }
        }

               public string UsedTriggerUnit
        {

            get
            {
                // Units follow the same choice as UsedTriggerLevel, so level and unit always
                // belong to the same unit system.
                string s = this.StartValue_TriggerUnit;
                if (this.TheScopeView.TheOptView.ActualStatus.Show_UserUnit) s = this.StartValue_TriggerUnitUU;
                if (string.IsNullOrEmpty(s)) return "";
                return s;
            }
        }




        /// <summary>
        /// Number of set channels counted from CH1, assigned by DO_StartScope, Set_UsedChannels and
        /// the test initialisers; the AUTO, NORMAL, SINGLE and STM painters loop up to it.
        /// </summary>
        private int _usedChannels;

        public int SCOPE_UsedChannels
        {
            get { return _usedChannels; }
        }

     

        #region Zeitstempel für IRM



        /// <summary>
        /// zeitmessung für test starten
        /// </summary>
        public void Start_Watch()
        {

            // Every call replaces the stopwatch, so elapsed times restart at 0.
            watch = new Stopwatch();
            watch.Start();

        }

        /// <summary>
        /// zeitmessung stoppen
        /// </summary>
        public long Stop_Watch()
        {

            // Without a prior Start_Watch this records and returns 0.
            if (watch != null)
            {
                watch.Stop();
                SCOPE_ElapsedMilliseconds = watch.ElapsedMilliseconds;
            }
            else
            {
                SCOPE_ElapsedMilliseconds = 0;
            }
            return SCOPE_ElapsedMilliseconds;
        }

        /// <summary>
        /// Wert zeitlich merken
        /// </summary>
        /// <returns></returns>
        public long SetTimeStamp()
        {
            // Start_Watch must have run, and GUI_StartStopScope(true) must have allocated
            // ValueTicks. The time is stored at CH1's current write position, and positions beyond
            // the buffer are not stored.
            long msc = watch.ElapsedMilliseconds;
            int ptr = (int)this.ch1.Value_SetPtr;
            if (ptr < ValueTicks.Count())
            {
                ValueTicks[ptr] = msc;
            }
            return msc;

        }

        /// <summary>
        /// aktuelle zeit messen
        /// </summary>
        public long SCOPE_GetElapsedTime
        {
            get {
                // Returns 0 until Start_Watch has created the stopwatch.
                if (watch != null)
                {
                    return watch.ElapsedMilliseconds;
                }
                return 0;
            }
        }


        #endregion


        /// <summary>
        /// Kopiert das Bild in die Zwischenablage.
        /// </summary>
        /// 

        public void GUI_CopyToClipboard()
        {
            // Captures the scope view, then the settings view and the channel view. Each GUI_Show
            // call comes right before the capture of its view. The three images are stacked top to
            // bottom on white, and any failure is only logged.
            try
            {

                //Form to image, width, height
                Bitmap bm_scope = new Bitmap(this.TheScopeView.Width, this.TheScopeView.Height);
                this.TheScopeView.DrawToBitmap(bm_scope, new Rectangle(0, 0, bm_scope.Width, bm_scope.Height));

                this.TheScopeView.GUI_ShowSettingsView();

                //Form to image, width, height
                Bitmap bm_settings = new Bitmap(this.TheScopeView.TheSettingsView.Width, this.TheScopeView.TheSettingsView.Height);
                this.TheScopeView.TheSettingsView.DrawToBitmap(bm_settings, new Rectangle(0, 0, bm_settings.Width, bm_settings.Height));

                this.TheScopeView.GUI_ShowChannelView();

                //Form to image, width, height
                Bitmap bm_channel = new Bitmap(this.TheScopeView.TheChannelView.Width, this.TheScopeView.TheChannelView.Height);
                this.TheScopeView.TheChannelView.DrawToBitmap(bm_channel, new Rectangle(0, 0, bm_channel.Width, bm_channel.Height));



                int width = bm_scope.Width;
                // The combined width is that of the scope image, so wider settings or channel
                // images are cut off on the right.
                int height = bm_scope.Height + bm_settings.Height + bm_channel.Height;

                List<Bitmap> lb = new List<Bitmap>();
                lb.Add(bm_scope);
                lb.Add(bm_settings);
                lb.Add(bm_channel);

                Bitmap bmpcombined = new Bitmap(width, height);
                Graphics g = Graphics.FromImage(bmpcombined);

                g.Clear(Color.White);

                int h = 0;
                Bitmap bmp;
                bmp = lb[0];
                g.DrawImage(bmp, new Rectangle(0, h, bmp.Width, bmp.Height));
                h += bmp.Height;
                bmp = lb[1];
                g.DrawImage(bmp, new Rectangle(0, h, bmp.Width, bmp.Height));
                h += bmp.Height;
                bmp = lb[2];
                g.DrawImage(bmp, new Rectangle(0, h, bmp.Width, bmp.Height));
                h += bmp.Height;

                //Image to clipboard
                Clipboard.SetImage(bmpcombined);
            }
            catch (Exception exc)
            {

                Debug.WriteLine(exc.Message);
            }
        }

        public void GUI_CopyToClipboard2()
        {
            // Captures only the scope view, without switching views, and logs any failure.
            try
            {
                

                //Form to image, width, height
                Bitmap bm_scope = new Bitmap(this.TheScopeView.Width, this.TheScopeView.Height);
                this.TheScopeView.DrawToBitmap(bm_scope, new Rectangle(0, 0, bm_scope.Width, bm_scope.Height));



                //Image to clipboard
                Clipboard.SetImage(bm_scope );
            }
            catch (Exception exc)
            {

               Debug.WriteLine(exc.Message);
            }

        }


        /// <summary>
        /// XWIDTH = Stack plus 1
        /// Nu noch den Start-Stack finden
        /// (Sweep-800)
        /// Der StartStack ist negativ
        /// z.b. (20 - 800) = -780+1
        /// ArrnextPtr ist 780 + 20
        /// </summary>
        public void ZOOM_Calc_StartArrPtr()
        {
            // The window length is SamplesPerView/Zoom_Factor, and Zoom_Start moves the window in
            // half-window steps: 400 samples at zoom 4 give 100, so Zoom_Start 3 spans indices
            // 150..250.
            double y = (double)this.SamplesPerView / (double)Zoom_Factor;
            this.Zoom_StartArrPtr = Zoom_Start * (uint)(y * 0.5);
            this.Zoom_EndArrPtr = Zoom_StartArrPtr + (uint)Math.Floor(y);
        }

        #endregion


        public string GET_Project_Settings_Path(int no)
        {
            // Per-number INI path in the temporary project folder, for example scopeset2.ini;
            // GET_SCOPE_Settings_ProjectPath gives the .scpset variant.
            return Path.Combine(PSD_core.PATH_TempProjectFolder,string.Format("scopeset{0}.ini",no));
        }

     

        public void SAVE_Scope_Settings_File()
        {
            var saveDialog = new SaveFileDialog();
            saveDialog.Title = "Save scope settings to file";
            saveDialog.FileName = "scopesettings.scpset";
            saveDialog.Filter = "scope setting files (*.scpset)|*.scpset|All files (*.*)|*.*";
            saveDialog.InitialDirectory = PSD_core.PATH_GetInitialDir(stringScopeSettings);
            if (saveDialog.ShowDialog() == DialogResult.OK)
            {
                // The gate is armed just before saving, so a user-requested save is always
                // written, then the chosen folder is remembered.
                SaveSettings = true;
                SAVE_ScopeSettings(saveDialog.FileName);
                PSD_core.PATH_SetInitialDir(stringScopeSettings, saveDialog.FileName);
            }
        }

        public void SelectAndLoad_ScopeSettings_File()
        {
            var openDialog = new OpenFileDialog();
            openDialog.Title = "Load scope settings from file";
            openDialog.Filter = "scope setting files (*.scpset)|*.scpset|All files (*.*)|*.*";
            // Not numbered.
            openDialog.FileName = "";
            openDialog.InitialDirectory = PSD_core.PATH_GetInitialDir(stringScopeSettings);
            if (openDialog.ShowDialog() == DialogResult.OK)
            {
                // With showmessage false a missing file falls back to the default settings without
                // a dialog.
                LOAD_ScopeSettings(openDialog.FileName, false);
                PSD_core.PATH_SetInitialDir(stringScopeSettings, openDialog.FileName);
            }
        }


       /// <summary>
       /// wenn Scope zu ist, dann ist die Einstellung default-Ini anzuwenden
       /// </summary>
        public void LOAD_ScopeSettings_AtStartup()
        {
            // Stored settings are only applied while no measuring mode is selected, so a
            // configured scope keeps its current mode.
            if (SCOPE_RunModeIsNotSelected)
            {
                LOAD_ScopeSettings(null, false);
            }
        }

        /// <summary>
        /// Scope-Ini file für das Scope-DLG
        /// </summary>
        /// <param name="filepath"></param>
        public bool LOAD_ScopeSettings(string filepath, bool showmessage)
        {
            Debug.WriteLine("  # SCOPE LOAD SETTINGS !");
            if (string.IsNullOrEmpty(filepath))
            {
                // Without a path the default scope.ini in the tool data folder is used.
                filepath = PATH_ScopeSettings;
            }

            if (!File.Exists(filepath))
            {



                // A missing file gives false. It either shows a warning for 4 seconds or applies
                // Set_DefaultSettings silently, depending on showmessage.
                if (showmessage)
                {
                    const string message = "Please configure scope";
                    new PSDgui_MsgDlg(MessageBoxIcon.Warning, "Couldn't load scope project set ",
                                      String.Format("File not exists:{0} {1}{0}{0}{2}", Environment.NewLine, filepath,
                                                    message), 4000);
                }else
                {
                    Set_DefaultSettings();
                }
                return false;
            }

            var ini = new PSD_inifile(filepath);
            // Only the first read names a section; the later reads pass key and default only.
            // Colours default to light blue and yellow.
            int xl = ini.INI_RdInt(stringScopeSettings, "RunMode", 0);
            this.BackColor = Color.FromArgb(ini.INI_RdInt("Backcolor",Color.LightBlue.ToArgb()));
            this.scopeGridColor = Color.FromArgb(ini.INI_RdInt("Gridcolor",Color.Yellow.ToArgb()));
            
            // A stored run mode of 99 is loaded as combo index 1.
            if (xl == 99)
            {
                TheScopeView.TheSettingsView.cbxRunMode.SelectedIndex = 1;
                xl = 1;
            }
            else
            {
                TheScopeView.TheSettingsView.cbxRunMode.SelectedIndex = xl;
            }

            // Sampling rate and max samples are only restored for run-mode indices above 1.
            if (xl > 1)
            {
                TheScopeView.TheSettingsView.cbxSamplingRate.SelectedIndex = ini.INI_RdInt("SamplingRate", 0);
                TheScopeView.TheSettingsView.cbxMaxSamples.SelectedIndex = ini.INI_RdInt("MaxSamples", 0);
            }

            // Channel settings are loaded for all four channels, whatever the mode.
            for (int i = 1; i <= 4; i++)
            {
                LOAD_Channel_Settings(ini, i);
            }


            // Trigger values are read only when scopeRunMode is SINGLE or NORMAL at this point.
            if (SCOPE_TriggerIsUsed)
            {
                string sec = "Trigger";
                // An index that the combo box does not hold throws and is only logged; the trigger
                // values after that point are then not loaded.
                try
                {
                    TheScopeView.TheSettingsView.cbxTriggerChannel.SelectedIndex = ini.INI_RdInt(sec, "Channel", 0);
                    TheScopeView.TheSettingsView.cbxTriggerMode.SelectedIndex = ini.INI_RdInt("Mode", 1);
                    TheScopeView.TheSettingsView.cbxTriggerEdge.SelectedIndex = ini.INI_RdInt("Edge", 0);

                    TheScopeView.TheSettingsView.cbxTriggerDelay.SelectedIndex = ini.INI_RdInt("Delay", 0);
                    TheScopeView.TheSettingsView.edtTriggerLevel.Text = ini.INI_RdStr("Level", "0");
                    TheScopeView.TheSettingsView.edtTriggerMask.Text = ini.INI_RdStr("Mask", "0");
                }catch(Exception exc)
                {
                    Debug.WriteLine(exc.Message);
                    Debug.WriteLine(exc.Message);
                }
            }

            Debug.WriteLine("  # SCOPE SETTINGS LOADED !");
            return true;
        }


        public void Set_DefaultSettings()
        {
            // Defaults: run-mode index 2, sampling-rate index 1 and max-samples index 2. Only CH1
            // gets a source object; every channel gets step 1 (2 per division), its default colour
            // and line width 1.
            TheScopeView.TheSettingsView.cbxRunMode.SelectedIndex = 2;
            TheScopeView.TheSettingsView.cbxSamplingRate.SelectedIndex = 1;
            TheScopeView.TheSettingsView.cbxMaxSamples.SelectedIndex = 2;


          

            for (int i = 1; i <= 4; i++)
            {
                var ch = this.CHx(i);
                if (i == 1)
                {
                    ch.SetSourceObj("0x6079.0x00", "DC link voltage [mV]", '.');
                }
                ch.yDIV = 1;
                ch.yDivValue = YDIV_CalcValue(ch.yDIV);
                CH_SetColor(i, CH_GetDefaultColor(i));
                ch.LineWidth = 1;
            }

            // Colours are set last, overriding any colour set earlier in this method.
            BackColor = Color.LightBlue;
            GridColor = Color.Yellow;

            Debug.WriteLine("  # SCOPE set default settings !");
        }

        /// <summary>
        /// nur wenn  Daten für tempspeicher sind, wird gesichert
        /// sonst bekommt man leere schreibrechte im systembereich
        /// bei temporären Fileaccess 
        /// </summary>
        public bool SAVE_ScopeSettings(string filepath)
        {


            if (string.IsNullOrEmpty(filepath))
            {
                // Without a path the default scope.ini in the tool data folder is used.
                filepath = PATH_ScopeSettings;
            }

            // Nothing is written unless the gate was armed since the last save; in that case it
            // returns false.
            if (!SaveSettings) return false;
            try
            {
                // The old file is deleted first, so keys from an earlier save cannot remain; a
                // failed delete is ignored.
                File.Delete(filepath);
            }
            catch
            {
            }

            var ini = new PSD_inifile(filepath);
            // Sections are written in this order: META (user, machine with OS version, date,
            // version string), then run mode, trigger and the four channels.
            ini.INI_WrStr("META", "User", Environment.UserName);
            ini.INI_WrStr("Machine", string.Format("{0} [{1}]", Environment.MachineName, PSD_core.OS_Version_String));
            ini.INI_WrStr("Date", (DateTime.Now).ToString());
            ini.INI_WrStr("VERSION", PSD_core.PSD_ServoManager_VersionStr);
           
            SAVE__RunMode_Settings(ini);
            SAVE__Trigger_Settings(ini);
            SAVE__Channel_Settings(ini);

            // Disarms the gate, so a second call without Set_SaveSettings returns false.
            SaveSettings = false;
            Debug.WriteLine("  # SCOPE SETTINGS SAVED: " + filepath);
            return true;
        }


        private void SAVE__RunMode_Settings(PSD_inifile ini)
        {
            // Stores both the enum value and its name, together with colours, combo indices, sweep
            // length and the 125 µs multiple.
            ini.INI_WrInt(stringScopeSettings, "RunMode", (int)scopeRunMode);
            ini.INI_WrStr("RunModeStr", scopeRunMode.ToString());
            ini.INI_WrInt("Backcolor", BackColor.ToArgb());
            ini.INI_WrInt("GridColor", GridColor.ToArgb());
            ini.INI_WrInt("SamplingRate", TheScopeView.TheSettingsView.cbxSamplingRate.SelectedIndex);
            ini.INI_WrInt("MaxSamples", TheScopeView.TheSettingsView.cbxMaxSamples.SelectedIndex);
            ini.INI_WrInt("SweepLen", _sweeplen);
            ini.INI_WrInt("Kx125us", _kx125us);
        }

        private void SAVE__Channel_Settings(PSD_inifile ini)
        {
            SAVE__Channel_Settings(ini, CHx(1));
            SAVE__Channel_Settings(ini, CHx(2));
            SAVE__Channel_Settings(ini, CHx(3));
            SAVE__Channel_Settings(ini, CHx(4));
        }

        private void SAVE__Channel_Settings(PSD_inifile ini, PSDScope_ChInfo ch)
        {
            // One section per channel, CH1..CH4, named after the channel number. Only the first
            // write names the section, and the rest pass key and value.
            ini.INI_WrStr(string.Format("CH{0}", ch.CH_number), "object", ch.GUI_ObjIdxSidxInfo2);
            ini.INI_WrStr("objectname", ch.ObjName);
            ini.INI_WrInt("YDIV", ch.yDIV);                         // CH-spezifische  ini-Kennung
            ini.INI_WrStr("YDIVvalue", ch.SCOPE_GetYDIVInfo());   // CH-spezifische  ini-Kennung
            ini.INI_WrInt("Color", ch.LineColor.ToArgb());          // CH-spezifische  ini-Kennung
            ini.INI_WrInt("LineWidth", ch.LineWidth);               // CH-spezifische  ini-Kennung

            ini.INI_WrUInt("BitMask", ch.BitMask);               // CH-spezifische  ini-Kennung
        }




        /// <summary>
        /// Channelinformationen für eine Kurve laden
        /// </summary>
        /// <param name="ini"></param>
        /// <param name="chno"></param>
        private void LOAD_Channel_Settings(PSD_inifile ini, int chno)
        {
            // Numbers outside 1..4 are ignored. Each key falls back to the channel's current value
            // or to a fixed default when it is missing.
            if (chno < 1 || chno > 4) return;
            PSDScope_ChInfo ch = CHx(chno);

            string sec = string.Format("CH{0}", chno);
            string so = ini.INI_RdStr(sec, "object", ch.CH_IdxSidx().ToString());
            string soname = ini.INI_RdStr(sec, "objectname", ch.ObjName);
            // The object is given as text, split on '.' into index and subindex by the channel's
            // SetSourceObj.
            ch.SetSourceObj(so, soname, '.');
            ch.yDIV = ini.INI_RdInt(sec, "YDIV", 1);                //  ini-Kennung
            ch.yDivValue = YDIV_CalcValue(ch.yDIV);
            // The colour goes through CH_SetColor, so the channel's colour button follows the
            // loaded value.
            CH_SetColor(chno, Color.FromArgb(ini.INI_RdInt(sec, "Color", CH_GetDefaultColor(chno).ToArgb())));
            ch.LineWidth = ini.INI_RdInt(sec, "LineWidth", 1);               // CH-spezifische  ini-Kennung

            ch.BitMask = ini.INI_RdUInt(sec, "BitMask", 65535);               // CH-spezifische  ini-Kennung

        }

        /// <summary>
        /// Default-Farben des Channels
        /// </summary>
        /// <param name="chno"></param>
        /// <returns></returns>
        public Color CH_GetDefaultColor(int chno)
        {
            // CH2 is red, CH3 green and CH4 honeydew; CH1 and any other number get yellow.
            if (chno == 2) return Color.Red;
            else if (chno == 3) return Color.Green;
            else if (chno == 4) return Color.Honeydew;
            else
                return Color.Yellow;
        }


        private string TriggerEdge
        {
            get
            {
                // Gives the selected edge item's text, or "?" when nothing is selected, for the
                // readable EdgeStr key.
                string edge = "?";
                if (this.TheScopeView.TheSettingsView.cbxTriggerEdge.SelectedItem != null)
                {
                    edge = this.TheScopeView.TheSettingsView.cbxTriggerEdge.SelectedItem.ToString();
                }
                return edge;
            }
        }

        /// <summary>
        /// Trigger informationen speichern
        /// </summary>
        /// <param name="ini"></param>
        public void SAVE__Trigger_Settings(PSD_inifile ini)
        {
            string sec = "Trigger";

            // Indices are stored as the combo boxes hold them, 0-based, next to readable copies of
            // edge and delay.
            ini.INI_WrInt(sec, "Channel", TheScopeView.TheSettingsView.cbxTriggerChannel.SelectedIndex);
            ini.INI_WrInt("Mode", TheScopeView.TheSettingsView.cbxTriggerMode.SelectedIndex);
            ini.INI_WrInt("Edge", TheScopeView.TheSettingsView.cbxTriggerEdge.SelectedIndex);
            ini.INI_WrStr("EdgeStr", TriggerEdge);
            ini.INI_WrInt("Delay", TheScopeView.TheSettingsView.cbxTriggerDelay.SelectedIndex);

            // The readable delay text defaults to 20, matching the default in
            // DO_StartScope_TriggerSettings.
            string dval = "20";
            if (TheScopeView.TheSettingsView.cbxTriggerDelay.SelectedItem != null)
            {
                dval = TheScopeView.TheSettingsView.cbxTriggerDelay.SelectedItem.ToString();
            }
            ini.INI_WrStr("DelayREM", dval);

            ini.INI_WrStr("Level", TheScopeView.TheSettingsView.edtTriggerLevel.Text);
            ini.INI_WrStr("Mask", TheScopeView.TheSettingsView.edtTriggerMask.Text);

        }

        public void Set_SaveSettings()
        {
            // Arms the one-shot save gate checked by SAVE_ScopeSettings.
            SaveSettings = true;
        }




        public string GET_SCOPE_Settings_ProjectPath(int no)
        {
            // Same naming as GET_Project_Settings_Path, but with the .scpset extension.
            return Path.Combine(PSD_core.PATH_TempProjectFolder,string.Format("scopeset{0}.scpset",no));
        }


        /// <summary>
        /// Scope START 
        /// Scope-Ini file für das Scope-DLG ausführen
        /// </summary>
        /// <param name="filepath"></param>
        public bool LOAD_SCOPE_Settings(string filepath, bool showWarning)
        {

            // Unlike LOAD_ScopeSettings, a missing file never applies defaults here; at most a
            // warning is shown.
            if (!File.Exists(filepath))
            {
                if (showWarning)
                {
                    const string message = "Please configure scope";

                    new PSDgui_MsgDlg(MessageBoxIcon.Warning, "Couldn't load scope project set ",
                                      String.Format("File not exists:{0} {1}{0}{0}{2}",Environment.NewLine, filepath, message), 4000);
                }

                return false;
            }

            var ini = new PSD_inifile(filepath);

            // Reads the Settings section. A run mode below 1 stops loading after the colours and
            // returns false.
            int xl = ini.INI_RdInt("Settings", "RunMode", 0);
            this.BackColor = Color.FromArgb(ini.INI_RdInt("Settings", "Backcolor", Color.LightBlue.ToArgb()));
            this.GridColor = Color.FromArgb(ini.INI_RdInt("Gridcolor", Color.Yellow.ToArgb()));


            if (xl < 1) return false;

            // A run mode of 99 returns true right after the colours, without changing mode,
            // channels or trigger.
            if (xl == 99)
            {
                return true;// legacy, SCOPE-Megawatt ist nichtmehr vorhanden
            }

            TheScopeView.TheSettingsView.cbxRunMode.SelectedIndex = xl;
       


            TheScopeView.TheSettingsView.cbxSamplingRate.SelectedIndex = ini.INI_RdInt("SamplingRate", 0);
            TheScopeView.TheSettingsView.cbxMaxSamples.SelectedIndex = ini.INI_RdInt("MaxSamples", 0);

            for (int i = 1; i <= 4; i++)
            {
                LOAD_Channel_Settings(ini, i);
            }


            if (SCOPE_TriggerIsUsed)
            {
                string sec = "Trigger";
                // The stored channel is taken as 1-based: the default of 1 gives combo index 0.
                TheScopeView.TheSettingsView.cbxTriggerChannel.SelectedIndex = ini.INI_RdInt(sec, "Channel", 1)-1;
                TheScopeView.TheSettingsView.cbxTriggerMode.SelectedIndex = ini.INI_RdInt("Mode", 1);
                TheScopeView.TheSettingsView.cbxTriggerEdge.SelectedIndex = ini.INI_RdInt("Edge", 0);
                TheScopeView.TheSettingsView.cbxTriggerDelay.SelectedIndex = ini.INI_RdInt("Delay", 0);
                TheScopeView. TheSettingsView.edtTriggerLevel.Text = ini.INI_RdStr("Level", "0");
                // The mask goes through the settings panel's TRK_Mask_SetNewValue rather than
                // being written straight into the edit field.
                TheScopeView.TheSettingsView.TRK_Mask_SetNewValue(ini.INI_RdStr("Mask", "0"));
            }

            return true;
        }

        /// <summary>
        /// scope.ini
        /// </summary>
        public string PATH_ScopeSettings
        {
            // Fixed default INI path used when LOAD_ScopeSettings or SAVE_ScopeSettings get no
            // path.
            get
            {
                return Path.Combine(PSD_core.PATH_PSD_ToolData, "scope.ini");
            }
        }

        #region Methods

       

        private PSDScope_ChInfo TRIGGER_GetSelectedCHInfo(int trigCH)
        {
            // Maps the 0-based combo index 0..3 to CH1..CH4 and gives null for any other index,
            // which GUI_UpdateTriggerInfos treats as no trigger object.
            if (trigCH == 0) return ch1;
            if (trigCH == 1) return ch2;
            if (trigCH == 2) return ch3;
            if (trigCH == 3) return ch4;
            return null;
        }

        #endregion

        public uint CHx_Value_SetPtr
        {
            // CH1's write pointer stands for all four, since Init_SetValueStartPtr keeps them
            // equal.
            get { return ch1.Value_SetPtr; }
        }

        /// <summary>
        /// setzt den Start-Zeiger auf gewünschten wert bevor daten 
        /// über set PTR in die Pufferbereiche geschrieben werden
        /// </summary>
        /// <param name="startptr"></param>
        public void Init_SetValueStartPtr(uint startptr)
        {
            // All four write pointers are set to the same index, so samples added afterwards stay
            // aligned across channels.
            ch1.Value_SetPtr = startptr;
            ch2.Value_SetPtr = startptr;
            ch3.Value_SetPtr = startptr;
            ch4.Value_SetPtr = startptr;
        }


        /// <summary>
        /// Bereiche für alle channle initialiseren
        /// </summary>
        public void Init_SCOPE_StartChannel(uint SamplesPerView)
        {
            // Same per-channel start as DO_StartScopeCH, but for a given sample count and without
            // the panel refresh.
            ch1.SCOPE_StartChannel(SamplesPerView);
            ch2.SCOPE_StartChannel(SamplesPerView);
            ch3.SCOPE_StartChannel(SamplesPerView);
            ch4.SCOPE_StartChannel(SamplesPerView);

        }
        /// <summary>
        /// daten abarbeiten, sägezahn als test
        /// </summary>
        public void Init_TestMode1(uint startptr, double amplitude)
        {

            // Fills all channels with synthetic IRM data: 1000 samples at 10 µs, a ramp on CH1,
            // two sine periods on CH2, two cosine periods at one sixth of the amplitude on CH3,
            // and a ramp shifted by -100 on CH4.
            theSettingsView.GUI_SelectRunMode(eScopeMode.ScopeIRM);
            SamplesPerView = 1000;
            SmpTimePerUs =10;
            // The value counter is set to the full sample count, so the IRM info text shows 1000
            // cnts.
            this.SCOPE_CntValues = this.SamplesPerView;

            ch1.ChMode = eScopeChMode.DC;
            ch2.ChMode = eScopeChMode.DC;
            ch3.ChMode = eScopeChMode.DC;
             CH3.xUU = 2.5;
            CH4.ChMode = eScopeChMode.DC;
             CH4.xUU = 5;

             GUI_UpdateChInfos(true); 
            this.Init_SCOPE_StartChannel(SamplesPerView);


            Init_SetValueStartPtr(startptr);

            int i;
            for(i = 0; i < this.SamplesPerView;i++)
            {
                this.ch1.AddValue(i);
                // 4πi/N runs through two full periods over the N samples.
                this.ch2.AddValue( amplitude*Math.Sin((4*i*Math.PI) / this.SamplesPerView));
                this.ch3.AddValue( (amplitude/6)*Math.Cos((4 * i * Math.PI) / this.SamplesPerView));
                this.ch4.AddValue( i-100);
            }

            // All four channels count as used, then timing and autoscale are recomputed for the
            // new data.
            _usedChannels = 4;
            SCOPE_CalcSweepLen();
            YDIV_AutoScale_AllChannels();
           
        }

        /// <summary>
        /// daten abarbeiten, sägezahn als test
        /// mode auf 1.5  synchronisation bis wert_4 ->schirmansicht ok
        /// mode auf 2.6  synchronisation bis wert_4  oder Summer >256-> schirmansicht ok
        /// </summary>
        public void Init_TestMode2(uint mode)
        {

            // Same idea for NORMAL mode with 400 samples: ramp, one sine period of amplitude 2,
            // two cosine periods of amplitude 4, and a steep ramp i*20.
            theSettingsView.GUI_SelectRunMode(eScopeMode.ScopeNormal);

            SamplesPerView =400;
            SmpTimePerUs = 10;
            this.SCOPE_CntValues = this.SamplesPerView;
                       

            ch1.ChMode = eScopeChMode.DC;
            ch2.ChMode = eScopeChMode.DC;
            ch3.ChMode = eScopeChMode.DC;
            CH3.xUU = 2.5;
            CH4.xUU = 5;
           
                // yDiv, xuu, CHMOde, lineWidth sind nicht mehr im file enthalten
                GUI_UpdateChInfos(true); 

            this.Init_SCOPE_StartChannel(SamplesPerView);

            Init_SetValueStartPtr(0);

            int i;
            for (i = 0; i < this.SamplesPerView; i++)
            {
                this.ch1.AddValue( i);
                this.ch2.AddValue( 2 * Math.Sin((2 * i * Math.PI) / this.SamplesPerView));
                this.ch3.AddValue( 4 * Math.Cos((4 * i * Math.PI) / this.SamplesPerView));
                this.ch4.AddValue( i * 20);
            }

            _usedChannels = 4;
            SCOPE_CalcSweepLen();
            YDIV_AutoScale_AllChannels();
            // A complete trigger setup is written into the panel, then the level conversion and
            // trigger text are computed from it just as at a real start.
            this.theSettingsView.cbxTriggerChannel.SelectedIndex = 0;
            theSettingsView.cbxTriggerMode.SelectedIndex = 0;
            theSettingsView.edtTriggerLevel.Text = "100";
            theSettingsView.edtTriggerMask.Text = "0";
            theSettingsView.cbxTriggerEdge.SelectedIndex = 1;
            theSettingsView.cbxTriggerDelay .SelectedIndex = 5;
            Start_CalcUUTriggerLevel(this.TheScopeView.TheOptView);
            Build_TriggerInfo(true);

        }


        public void LoadMeasurement()
        {
            // Each measurement call works on a new PSDScope_Measure bound to the view. This one
            // lets it choose the file itself.
            var m = new PSDScope_Measure(this.TheScopeView);
            m.LoadMeasurement();
        }

        public void ReLoadMeasurement()
        {
            var m = new PSDScope_Measure(this.TheScopeView);
            // Reloads the file stored under PATH/LastOpenedScopeMeasure; the default is an empty
            // path when the key is missing.
            m.LoadMeasurement(PSD_core.PSD_ServoManager.INI_RdStr("PATH", "LastOpenedScopeMeasure", ""));
        }

        public void SaveMeasurement(string userInfo)
        {
            // The user text is passed to the measurement object before saving.
            var m = new PSDScope_Measure(this.TheScopeView, userInfo);
            m.SaveMeasurement();
        }

        

        public void Set_UsedChannels()
        {
            // Recounts channels and recomputes timing, without compacting channels first as
            // DO_StartScope does.
            this._usedChannels = this.CH_GetusedChannels();
            this.SCOPE_CalcSweepLen();
        }


    }
}
