/*
 * Draws four channel traces on a picture box over a 10 by 8 division grid, with a trigger line and
 * two markers, and sends mouse, marker and channel readings to the channel view held by core.
 * Painting runs bpScope_Paint, then Paint_Scope, then CalcDimensions, which stores the paint
 * arguments and grid geometry that every later drawing step reads through Scope. SetScopeData
 * copies settings from core.ScopeData into the four CHinfo objects and pushes their names, units,
 * colors and min/max text to core.TheChView. Each mouse move records the event and the sample
 * under the cursor. A later mouse down uses that recorded event to place whichever marker button
 * is armed.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace EvmeLin {
    /// <summary>
    /// Canvas control for PSDscope, holds all four channel data structures
    /// </summary>
    public class ucScope : UserControl {
        //--------------------------------------------------
        private const uint arraySize = 2000;

        // Dimensions
        private int x_div;   // x divisions
        private int x_left;   // x position left
        private int x_right;   // x position right
        private int y_div;   // y divisions
        private int y_top;   // y position top
        private int y_bottom;   // y position bottom
        private int x_width;   // widht of it all
        private int y_heigth;   // heigth of it all
        /// <summary>
        /// Pixel row of the zero line, set to y_top plus four divisions. Channel values are
        /// subtracted from it, so positive values are drawn upward.
        /// </summary>
        private int y_null;   // nullline

        private uint SamplesPerView;   // SamplingRate: SamplesPerView/Timeperdiv[widthofdisplay]
        private int maxYdivn;   // max number of yDivisions
        private uint timePerDivinUs; // TimePerDiv in µs

        #region Zoom
        /// <summary>
        /// Paint_CH divides each channel's SamplingSize by this to get the number of points to
        /// draw, so it must stay nonzero. The constructor sets it to 1, which draws the whole
        /// sampling size.
        /// </summary>
        public uint Zoom_Factor { get; set; }   // devisor to max sampling/value
        public uint Zoom_Start { get; set; }   // x-position to start zoomed view
        /// <summary>
        /// Paint_CH copies this into every channel's ARR_GetPtr, so all traces start reading at the
        /// same array position.
        /// </summary>
        public uint Zoom_StartArrPtr { get; set; }   // ARR-Position of Zoom_Start
        public uint Zoom_Steps { get; set; }   // x-position of a zoomed value
        /// <summary>
        /// Recomputed for each painted channel in Paint_CH. PaintMarker reuses whatever value the
        /// last painted channel left here to get its pixel step.
        /// </summary>
        public uint Zoom_PtrCnt { get; set; }    // Number of samples to draw Samples/Zoom_Factor
        public uint Zoom_kIRM { get; set; }   // ratio (K * I)/(R * M), feed with results from measurement
        #endregion

        #region Marker
        /// <summary>
        /// Marker positions are in samples, and -1 means the marker is not set. They are set in
        /// bpScope_MouseDown and cleared by Reset_M1M2.
        /// </summary>
        public int M1pos { get; set; }
        public int M2pos { get; set; }
        public bool M1_active { get { return M1pos >= 0; } }
        public bool M2_active { get { return M2pos >= 0; } }
        /// <summary>
        /// True when at least one of the two markers is set.
        /// </summary>
        public bool M1M2_active { get { return M1_active || M2_active; } }
        #endregion

        private Rectangle DrawRange;   // the rectangle to draw into
        /// <summary>
        /// Stored by CalcDimensions at the start of each paint. The Scope property draws with its
        /// Graphics, so drawing helpers only work inside that paint.
        /// </summary>
        private PaintEventArgs pea;   // data for the painting event
        /// <summary>
        /// Used for the grid, the marker lines and the marker labels. It is loaded from
        /// core.ScopeData by SetColors or picked from the context menu.
        /// </summary>
        public Color GridColor;   // set from scope data

        /// <summary>
        /// The four channel objects, reached by number through CHx.
        /// </summary>
        private CHinfo ch1, ch2, ch3, ch4;

        private Core core;

        #region Mouse
        // old global data
        private MouseEventArgs ActualMouseEvent;
        /// <summary>
        /// Filled by GUI_ShowMouseMoveData on every mouse move, together with ActualMouseEvent,
        /// which bpScope_MouseDown later reads to place markers.
        /// </summary>
        private uint mouse_Arrptr;
        private int mouse_Time;
        private ToolTip MouseToolTip;

        // newdata
        private bool uuActive = false;
        #endregion

        #region Components
        private ToolStrip tsTop;
        private ToolStrip tsBottom;
        private ToolStripButton btnScreenShot;
        private ContextMenuStrip cmScope;
        private ToolStripMenuItem menSelectBackColor;
        private ToolStripMenuItem menGridColor;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem menScreenShotComplete;
        private ToolStripMenuItem makeScreenshotScopeOnly;
        private ToolStripSeparator toolStripMenuItem2;
        public ToolStripButton btnUserUnit;
        private ToolStripButton btnM1;
        private ToolStripButton btnM2;
        private ToolStripButton btnClrM;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripLabel lblMx;
        public ToolStripLabel lblM1M2x;
        #endregion

        #region Components
        private PictureBox bpScope;
        public ToolStripLabel lblMeasure;
        public ToolStripLabel lblTrigger;
        public ToolStripLabel lblMousepos;
        public ToolStripLabel lblTimebase;
        #endregion

        #region cTor
        /// <summary>
        /// Order matters here. InitializeComponent must create the buttons and labels before
        /// GUI_ShowScope and Reset_M1M2 touch them, and core must be assigned before Reset_M1M2
        /// reads core.TheChView.
        /// </summary>
        public ucScope(Control parentCtrl, Core theCore) {
            // Form init
            InitializeComponent();
            GUI_ShowScope(parentCtrl);

            // Init other data
            core = theCore;

            // Each channel gets its number, the array size and its default color from
            // CH_GetDefaultColor.
            ch1 = new CHinfo(1, arraySize, CH_GetDefaultColor(1));
            ch2 = new CHinfo(2, arraySize, CH_GetDefaultColor(2));
            ch3 = new CHinfo(3, arraySize, CH_GetDefaultColor(3));
            ch4 = new CHinfo(4, arraySize, CH_GetDefaultColor(4));

            Zoom_Factor = 1;

            // Reset Marker
            Reset_M1M2();
            // This tooltip is shown on mouse move and hidden on mouse leave or when a marker is
            // placed.
            MouseToolTip = new ToolTip();
        }

        // Clear both Marker Positions
        public void Reset_M1M2() {
            // -1 makes M1_active and M2_active false, so PaintMarker and the marker readouts skip
            // both markers.
            M1pos = -1;
            M2pos = -1;
            btnClrM.Visible = false;
            btnM1.Checked = false;
            // Restores the button colors to the CLR button's color, undoing the LightGreen set
            // when a marker was placed.
            btnM1.BackColor = btnClrM.BackColor;
            btnM2.Checked = false;
            btnM2.BackColor = btnClrM.BackColor;
            lblMx.Text = string.Empty;
            lblM1M2x.Visible = false;

            // TheChView may still be null, for example during construction; otherwise each
            // channel's marker text is hidden.
            if(core.TheChView != null) {
                core.TheChView.CHxHideM1M2(1);
                core.TheChView.CHxHideM1M2(2);
                core.TheChView.CHxHideM1M2(3);
                core.TheChView.CHxHideM1M2(4);
            }
        }
        #endregion

        #region Settings
        /// <summary>
        /// A color picked from the context menu stays only until the next call here, because both
        /// colors are reloaded from core.ScopeData.
        /// </summary>
        public void SetColors() {
            GridColor = core.ScopeData.GridColor;
            bpScope.BackColor = core.ScopeData.BackColor;
        }

        /// <summary>
        /// Daten-Struktur aus Daten-Core-Liste füllen
        /// </summary>
        public void SetScopeData() {
            // Max-Values
            lblMeasure.Text = core.ScopeData.RunModeStr;
            lblTimebase.Text = core.ScopeData.Timebase;

            // UserUnit
            UpdateUserUnit();
            // SetUserUnit also switches the user-unit toggle off, which sets uuActive to false on
            // all four channels before their UserUnit is assigned below.
            SetUserUnit(core.ScopeData.UserUnit);

            // Scope-Info
            ch1.UserUnit = core.ScopeData.UserUnit;
            ch2.UserUnit = core.ScopeData.UserUnit;
            ch3.UserUnit = core.ScopeData.UserUnit;
            ch4.UserUnit = core.ScopeData.UserUnit;

            SetColors();

            // CHx-Info-Data
            core.TheChView.CHx_SetName(1, ch1.ObjName);
            core.TheChView.CHx_SetName(2, ch2.ObjName);
            core.TheChView.CHx_SetName(3, ch3.ObjName);
            core.TheChView.CHx_SetName(4, ch4.ObjName);

            core.TheChView.CHx_SetUnit(1, ch1.ObjUnit);
            core.TheChView.CHx_SetUnit(2, ch2.ObjUnit);
            core.TheChView.CHx_SetUnit(3, ch3.ObjUnit);
            core.TheChView.CHx_SetUnit(4, ch4.ObjUnit);

            core.TheChView.CHx_SetColor(1, ch1.LineColor);
            core.TheChView.CHx_SetColor(2, ch2.LineColor);
            core.TheChView.CHx_SetColor(3, ch3.LineColor);
            core.TheChView.CHx_SetColor(4, ch4.LineColor);

            // Each channel view label shows the text that channel builds in Get_MinMaxValue.
            core.TheChView.lblCH1Value.Text = ch1.Get_MinMaxValue();
            core.TheChView.lblCH2Value.Text = ch2.Get_MinMaxValue();
            core.TheChView.lblCH3Value.Text = ch3.Get_MinMaxValue();
            core.TheChView.lblCH4Value.Text = ch4.Get_MinMaxValue();


            // Called last, after names, units and colors have been pushed to the channel view.
            core.TheChView.InitChValues();
        }

        // action for user unit
        private void SetUserUnit(string userUnit) {
            // The button is hidden when the unit is empty or equals "incr" in any letter case, so
            // "INCR" hides it. For "mm" it is shown as "UserUnit: [mm]".
            btnUserUnit.Visible = !string.IsNullOrEmpty(userUnit) && !userUnit.ToLower().Equals("incr");
            btnUserUnit.Text = string.Format("UserUnit: [{0}]", userUnit);
            // Every new scope data set starts with user units switched off.
            UU_ShowState(false);
        }

        private void CH_FillwithTestValues() {
            for(int i = 0; i <= 2000; ++i) {
                ch1.AddValue(-1000 + 1.0 * i);      // display 
                ch2.AddValue(1000 - 1.0 * i);       // display 
                ch3.AddValue(2.0 * i);              // display 
                ch4.AddValue((0.5 * i));            // display 
            }
        }

        /// <summary>
        /// Channel 1 is white, 2 is red and 3 is green. Every other number, including 4, gets
        /// Honeydew.
        /// </summary>
        public Color CH_GetDefaultColor(int chno) {
            if(chno == 1) {
                return Color.White;
            } else if(chno == 2) {
                return Color.Red;
            } else if(chno == 3) {
                return Color.Green;
            } else {
                return Color.Honeydew;
            }
        }
        #endregion

        #region Paint Scope
        /// <summary>
        /// Attaches the control to the given parent, fills it and brings it to the front.
        /// </summary>
        public void GUI_ShowScope(Control p) {
            this.Parent = p;
            this.Dock = DockStyle.Fill;
            this.BringToFront();
        }

        /// <summary>
        /// CalcDimensions must come first because it stores the paint arguments and geometry. The
        /// grid is drawn last, so it lies over the traces, the trigger and the markers.
        /// </summary>
        public void Paint_Scope(PaintEventArgs e) {
            CalcDimensions(e); // calculate Dimensions for all drawings
            PaintValues();    // paint arrays
            PaintTrigger();    // paint trigger
            PaintMarker();    // paint M1M2
            Paint_Grid();    // paint grid
        }
        // Paint Values 
        private void PaintValues() {
            // Channels are drawn in order 1 to 4, so a later channel covers an earlier one where
            // they overlap.
            Paint_CH(1);
            Paint_CH(2);
            Paint_CH(3);
            Paint_CH(4);
        }

        /// <summary>
        /// Draw Graph with Values
        /// </summary>
        /// <param name="chno"></param>
        private void Paint_CH(int chno) {
            CHinfo ch = CHx(chno);
            // Channels that are off are skipped and leave Zoom_PtrCnt unchanged.
            if(ch.Mode_OFF) return;

            // Unsigned integer division. With SamplingSize 2000, a factor of 1 draws 2000 points
            // and a factor of 4 draws 500.
            Zoom_PtrCnt = ch.SamplingSize / Zoom_Factor;
            ch.ARR_GetPtr = Zoom_StartArrPtr;

            // Pixels between neighboring points. For example, x_width 540 with 2000 points gives
            // 0.27 pixels per sample.
            double xStep = (1.0 * x_width) / Zoom_PtrCnt;

            ch.yDivCnt = y_div;
            // The channel needs the division height and its AC offset before any values are read.
            ch.Calc_AC_Offset(ch.Mode_AC);

            Point[] pts = new Point[Zoom_PtrCnt];
            for(uint i = 0; i < Zoom_PtrCnt; i++) {
                pts[i].X = x_left + (int)(i * xStep);
                // Screen y grows downward, so each value is subtracted from the zero line and then
                // clamped by PTS_Y.
                pts[i].Y = PTS_Y(y_null - ch.Y_GetNextValue());
            }

            // A drawing failure, such as too few points for DrawLines, is only written to debug
            // output, and painting continues with the next channel.
            try { Scope.DrawLines(PEN_CreateNew(ch.LineColor, ch.LineWidth), pts); } catch(Exception e) {
                System.Diagnostics.Debug.WriteLine(e.Message);
            }
        }

        // do not paint over borders :)
        private int PTS_Y(int value) {
            // Clamps the y coordinate to the range -100 to 5000, so 6000 becomes 5000 and -300
            // becomes -100.
            if(value < -100) {
                return -100;
            } else if(value > 5000) {
                return 5000;
            } else {
                return value;
            }
        }

        /// <summary>
        /// The trigger level is multiplied by channel 1's uuFactor, whichever channel is the
        /// trigger channel.
        /// </summary>
        private string TriggerStr {
            get {
                return string.Format("Trigger: CH{0} Edge:{1} Delay:{2}ms Level:{3}",
                    core.TriggerData.TriggerCHx,
                    core.TriggerData.TriggerEdge,
                    core.TriggerData.TriggerDelay_ms,
                    (core.TriggerData.TriggerLevel * ch1.uuFactor));
            }
        }

        private void UpdateUserUnit() {
            // Called from SetScopeData and, through core.TheScopeView, from UU_ShowState, so the
            // label follows the user-unit toggle.
            lblTrigger.Text = TriggerStr;
        }

        /// <summary>
        /// Returns early without scope data, outside trigger mode or with a negative delay. The
        /// line position is a percentage of x_width without adding x_left, so width 540 at 50 %
        /// puts it at x 270.
        /// </summary>
        private void PaintTrigger() {
            // Init
            if(core.ScopeData == null) return;

            // no Trigger when in simple mode
            if(core.ScopeData.IsNotTriggerMode) return;

            // invalid value
            if(core.TriggerData.TriggerDelay_Percent < 0) return;

            // Trigger Line
            int xPos = (int)(x_width * core.TriggerData.TriggerDelay_Percent / 100.0);
            // The line and its text take the trigger channel's color as reported by the channel
            // view.
            Color trigColor = core.TheChView.CHx_LineColor(core.TriggerData.TriggerCHx);
            Pen pen2 = PEN_CreateNew(trigColor, 2);
            pen2.DashStyle = DashStyle.DashDot;
            Scope.DrawLine(pen2, xPos, y_top, xPos, y_bottom);

            // Trigger Info
            Font marfont = new Font(FontFamily.GenericSansSerif, 9);
            SolidBrush marbrush = new SolidBrush(trigColor);
            // The text comes from core.TheScopeView and sits 20 pixels above the grid bottom.
            Scope.DrawString(core.TheScopeView.TriggerStr, marfont, marbrush, xPos, y_bottom - 20);
        }

        /// <summary>
        /// Markers use the same pixel step as the traces. With M1pos 1000, x_width 540 and 2000
        /// points, the M1 line lands at x_left plus 270, and its label sits 20 pixels below the
        /// top.
        /// </summary>
        private void PaintMarker() {
            int xPos;
            Font marfont = new Font(FontFamily.GenericSansSerif, 9);
            SolidBrush marbrush = new SolidBrush(GridColor);

            double xStep = (1.0 * x_width) / Zoom_PtrCnt;

            // M1
            if(M1_active) {
                xPos = x_left + (int)(M1pos * xStep);
                Pen pen = PEN_CreateNew(GridColor, 2);
                Scope.DrawLine(pen, xPos, y_top, xPos, y_bottom);
                Scope.DrawString(string.Format("M1"), marfont, marbrush, xPos, y_top + 20);
            }
            if(M2_active) {
                xPos = x_left + (int)(M2pos * xStep);
                Pen pen = PEN_CreateNew(GridColor, 2);
                Scope.DrawLine(pen, xPos, y_top, xPos, y_bottom);
                Scope.DrawString(string.Format("M2"), marfont, marbrush, xPos, y_top + 20);
            }
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Only valid after CalcDimensions has stored the current paint arguments.
        /// </summary>
        public Graphics Scope { get { return pea.Graphics; } }

        /// <summary>
        /// The frame is drawn 3 pixels wide, then the same pen is narrowed to 1 pixel for the solid
        /// zero line and switched to dotted for the other grid lines.
        /// </summary>
        public void Paint_Grid() {
            // for performance reason create pen only once
            Pen pen = PEN_CreateNew(GridColor, 3);
            Scope.DrawRectangle(pen, x_left, y_top, x_width, y_heigth);

            // lines
            pen.Width = 1;
            Scope.DrawLine(pen, x_left, y_null, x_right, y_null);
            pen.DashStyle = DashStyle.Dot;

            int offset = 0;
            // Dotted lines at plus and minus 1, 2 and 3 divisions from the zero line. Plus and
            // minus 4 fall on the frame.
            offset = Y_DIV(3); Scope.DrawLine(pen, x_left, offset, x_right, offset);
            offset = Y_DIV(2); Scope.DrawLine(pen, x_left, offset, x_right, offset);
            offset = Y_DIV(1); Scope.DrawLine(pen, x_left, offset, x_right, offset);
            offset = Y_DIV(-1); Scope.DrawLine(pen, x_left, offset, x_right, offset);
            offset = Y_DIV(-2); Scope.DrawLine(pen, x_left, offset, x_right, offset);
            offset = Y_DIV(-3); Scope.DrawLine(pen, x_left, offset, x_right, offset);

            // Nine vertical lines divide the width into 10 divisions.
            for(int i = 1; i <= 9; i++) {
                offset = X_DIV(i);
                Scope.DrawLine(pen, offset, y_top, offset, y_bottom);
            }
        }

        /// <summary>
        /// A miter limit of 1 turns sharp joins into bevels, so steep trace corners do not draw
        /// long spikes.
        /// </summary>
        private Pen PEN_CreateNew(Color col, int linewidth) {
            Pen pen = new Pen(new SolidBrush(col), linewidth);
            pen.MiterLimit = 1;

            return pen;
        }

        /// <summary>
        /// Example with a client area of 543 by 245: x_div 54, x_width 540, x_left 1 and x_right
        /// 541; y_div 30, y_heigth 240, y_top 2, y_bottom 242 and y_null 122. Leftover pixels are
        /// split to center the grid.
        /// </summary>
        public void CalcDimensions(PaintEventArgs e) {
            pea = e;

            // calculate grid
            DrawRange = bpScope.ClientRectangle;
            x_div = DrawRange.Width / 10;
            y_div = DrawRange.Height / 8;

            x_left = (DrawRange.Width - (x_div * 10)) / 2;
            x_width = x_div * 10;
            x_right = x_width + x_left;

            y_top = (DrawRange.Height - (y_div * 8)) / 2;
            y_heigth = y_div * 8;
            y_bottom = y_heigth + y_top;

            y_null = y_top + (y_div * 4);
        }

        /// <summary>
        /// Positive n moves down from the zero line, so in the example above Y_DIV(3) is 212 and
        /// Y_DIV(-3) is 32.
        /// </summary>
        public int Y_DIV(int n) { return (y_null + (y_div * n)); }
        public int X_DIV(int n) { return (x_left + (x_div * n)); }
        #endregion

        #region Event
        private void bpScope_Paint(object sender, PaintEventArgs e) {
            Paint_Scope(e);
        }

        // access function for all structures
        public CHinfo CHx(int chno) {
            // Any number other than 1, 2 or 3 returns channel 4.
            if(chno == 1) return ch1;
            else if(chno == 2) return ch2;
            else if(chno == 3) return ch3;
            return ch4;
        }

        // trigger repaint event
        public void RePaint() {
            // Invalidate queues a paint of the picture box, which reaches Paint_Scope through
            // bpScope_Paint.
            bpScope.Invalidate();
        }

        /// <summary>
        /// A resize needs a repaint so CalcDimensions recomputes the grid for the new size.
        /// </summary>
        private void usScope_SizeChanged(object sender, EventArgs e) {
            RePaint();
        }
        #endregion

        #region Mouse
        /// <summary>
        /// Shows the per-channel mouse readouts in the channel view while the cursor is over the
        /// scope.
        /// </summary>
        private void bpScope_MouseEnter(object sender, EventArgs e) {
            lblMousepos.Visible = true;
            core.TheChView.GUI_ShowCHxMouse(true);
        }

        private void bpScope_MouseLeave(object sender, EventArgs e) {
            lblMousepos.Visible = false;
            core.TheChView.GUI_ShowCHxMouse(false);
            MouseToolTip.Hide(bpScope);
        }

        /// <summary>
        /// The tooltip shows the mouse position line, plus the armed marker button's tooltip text
        /// on a new line.
        /// </summary>
        private void bpScope_MouseMove(object sender, MouseEventArgs e) {
            string content = GUI_ShowMouseMoveData(e);
            if(btnM1.Checked) {
                content = String.Format("{1}{0}{2}", Environment.NewLine, content, btnM1.ToolTipText);
            }
            if(btnM2.Checked) {
                content = String.Format("{1}{0}{2}", Environment.NewLine, content, btnM2.ToolTipText);
            }
            MouseToolTip.Show(content,
                              bpScope,
                              e.X + 5,
                              e.Y + 5);
        }

        private string GUI_ShowMouseMoveData(MouseEventArgs e) {
            ActualMouseEvent = e;
            // The x pixel is scaled to a sample index over x_width without subtracting x_left.
            // Example: e.X 270 with 2000 samples per view and x_width 540 gives sample 1000, and
            // the time is that index times SmpTimePerUs divided by 1000.
            mouse_Arrptr = (uint)(1.0 * e.X * (core.ScopeData.SamplesPerView) / x_width);
            mouse_Time = (int)(mouse_Arrptr * core.ScopeData.SmpTimePerUs / 1000);
            lblMousepos.Text = string.Format("Mouse x: {0}ms smp: {1}", mouse_Time, mouse_Arrptr);

            // Channel arrays are read only below arraySize; otherwise the mouse labels keep their
            // previous text.
            if(mouse_Arrptr < arraySize) {
                core.TheChView.lblCH1Mouse.Text = ch1.GetValueUU(ch1.dblValueArray[mouse_Arrptr]).ToString();
                core.TheChView.lblCH2Mouse.Text = ch2.GetValueUU(ch2.dblValueArray[mouse_Arrptr]).ToString();
                core.TheChView.lblCH3Mouse.Text = ch3.GetValueUU(ch3.dblValueArray[mouse_Arrptr]).ToString();
                core.TheChView.lblCH4Mouse.Text = ch4.GetValueUU(ch4.dblValueArray[mouse_Arrptr]).ToString();
            }
            return lblMousepos.Text;
        }
        #endregion

        #region ToolBar
        /// <summary>
        /// Screenshot of the whole form, done on mouse down rather than click.
        /// </summary>
        private void btnScreenShot_MouseDown(object sender, MouseEventArgs e) {
            core.FRM_MakeScreenShot();
        }
        #endregion
        #region Mouse

        // catch Ctrl+RightClick on picure to make screenshot :)
        private void bpScope_MouseClick(object sender, MouseEventArgs e) {
            // A right click with Ctrl held, as reported by core, takes a screenshot. A plain right
            // click only opens the context menu assigned to the picture box.
            if(e.Button == MouseButtons.Right) {
                if(core.IsCtrlKEY) {
                    core.FRM_MakeScreenShot();
                }
            }
        }
        #endregion

        #region ContextMenu/Screenshot
        private void menSelectBackColor_Click(object sender, EventArgs e) {
            // The chosen color is kept only on the picture box, not in core.ScopeData.
            bpScope.BackColor = core.SelectColor("Select background color", bpScope.BackColor);
            RePaint();
        }

        private void menGridColor_Click(object sender, EventArgs e) {
            GridColor = core.SelectColor("Select grid color", GridColor);
            RePaint();
        }

        private void btnUserUnit_Click(object sender, EventArgs e) {
            UU_ShowState(!uuActive);
        }

        /// <summary>
        /// Channels receive the new flag before the trigger label and the channel view are
        /// refreshed, so those refreshes see the new state.
        /// </summary>
        private void UU_ShowState(bool newstate) {
            uuActive = newstate;

            if(uuActive) {
                btnUserUnit.BackColor = Color.LightGreen;
            } else {
                btnUserUnit.BackColor = Color.LightGray;
            }

            // Tell Objects
            ch1.uuActive = uuActive;
            ch2.uuActive = uuActive;
            ch3.uuActive = uuActive;
            ch4.uuActive = uuActive;

            core.TheScopeView.UpdateUserUnit();
            core.TheChView.UpdateUserUnit(uuActive);
        }

        private void menScreenShotComplete_Click(object sender, EventArgs e) {
            core.FRM_MakeScreenShot();
        }

        #endregion
        #region Marker
        /// <summary>
        /// Arming M1 disarms M2, so one click of the scope places at most one marker.
        /// </summary>
        private void btnM1_Click(object sender, EventArgs e) {
            btnM1.Checked = true;
            btnM2.Checked = false;
        }

        private void btnM2_Click(object sender, EventArgs e) {
            btnM2.Checked = true;
            btnM1.Checked = false;
        }

        /// <summary>
        /// The position comes from the last mouse-move event, not from e, and uses the same scaling
        /// as the mouse readout. The button is then unchecked and turned green to show the marker
        /// is set.
        /// </summary>
        private void bpScope_MouseDown(object sender, MouseEventArgs e) {
            // Marker 1
            if(btnM1.Checked) {
                M1pos = (int)(1.0 * ActualMouseEvent.X * core.ScopeData.SamplesPerView / x_width);
                btnM1.Checked = false;
                btnM1.BackColor = Color.LightGreen;
                btnClrM.Visible = true;
                MouseToolTip.Hide(bpScope);
                M1M2_UpdateValues();
                RePaint();
            }

            // Marker 2
            if(btnM2.Checked) {
                M2pos = (int)(1.0 * ActualMouseEvent.X * core.ScopeData.SamplesPerView / x_width);
                btnM2.Checked = false;
                btnM2.BackColor = Color.LightGreen;
                btnClrM.Visible = true;
                MouseToolTip.Hide(bpScope);
                M1M2_UpdateValues();
                RePaint();
            }
        }

        /// <summary>
        /// Clears both markers and repaints so their lines disappear.
        /// </summary>
        private void btnClrM_Click(object sender, EventArgs e) {
            Reset_M1M2();
            RePaint();
        }

        /// <summary>
        /// Updates the time label first, then each channel's marker values.
        /// </summary>
        private void M1M2_UpdateValues() {
            M1M2_UpdateXpos();
            M1M2_UpdateValues(1);
            M1M2_UpdateValues(2);
            M1M2_UpdateValues(3);
            M1M2_UpdateValues(4);
        }

        /// <summary>
        /// Times are the sample positions multiplied by SmpTimePerms. With M1pos 100, M2pos 300 and
        /// 0.5 ms per sample, the label reads 50 ms, 150 ms and dx 100 ms; dx is negative if M2
        /// lies left of M1.
        /// </summary>
        private void M1M2_UpdateXpos() {
            string sM1 = "";
            string sM2 = "";
            string sDx = "";

            double m1Time = 0;
            double m2Time = 0;

            if(M1_active) {
                m1Time = M1pos * core.ScopeData.SmpTimePerms;
                sM1 = string.Format("M1: {0}ms", m1Time);
            }

            if(M2_active) {
                m2Time = M2pos * core.ScopeData.SmpTimePerms;
                sM2 = string.Format("M2: {0}ms", m2Time);
            }

            if(M1_active && M2_active) {
                sDx = string.Format("dx: {0}ms", m2Time - m1Time);
            }

            lblM1M2x.Text = string.Format("{0} {1} {2}", sM1, sM2, sDx);
            lblM1M2x.Visible = true;
        }

        /// <summary>
        /// Builds the value text for one channel and sends it to the channel view.
        /// </summary>
        private void M1M2_UpdateValues(int chx) {
            CHinfo ch = CHx(chx);

            string sRes = "";
            string sM1 = "";
            string sM2 = "";
            string sDx = "";

            // A set marker is read only when its position is below the channel array length.
            bool m1InRange = M1_active && M1pos < ch.dblValueArray.Length;
            bool m2InRange = M2_active && M2pos < ch.dblValueArray.Length;

            if(m1InRange) {
                // The marker position is used directly as an array index, so a position past
                // the channel array is not read.
                sM1 = string.Format("M1: {0}", ch.dblValueArray[M1pos]);
            }

            if(m2InRange) {
                sM2 = string.Format("M2: {0}", ch.dblValueArray[M2pos]);
            }

            if(m1InRange && m2InRange) {
                // The difference is shown only when both markers can be read.
                sDx = string.Format("dx: {0}", ch.dblValueArray[M2pos] - ch.dblValueArray[M1pos]);
            }

            sRes = string.Format("{0} {1} {2}", sM1, sM2, sDx);
            core.TheChView.CHxShowM1M2(chx, sRes);
        }
        #endregion

        #region Designer
        /// <summary>
        /// Holds the context menu so Dispose releases it along with the control.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the two tool strips, the picture box and the context menu, and wires the click,
        /// paint, mouse and resize handlers used above.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucScope));
            this.tsTop = new ToolStrip();
            this.lblMeasure = new ToolStripLabel();
            this.lblTimebase = new ToolStripLabel();
            this.btnUserUnit = new ToolStripButton();
            this.tsBottom = new ToolStrip();
            this.btnScreenShot = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.btnM1 = new ToolStripButton();
            this.btnM2 = new ToolStripButton();
            this.btnClrM = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.lblTrigger = new ToolStripLabel();
            this.lblMx = new ToolStripLabel();
            this.lblMousepos = new ToolStripLabel();
            this.lblM1M2x = new ToolStripLabel();
            this.bpScope = new PictureBox();
            this.cmScope = new ContextMenuStrip(this.components);
            this.menSelectBackColor = new ToolStripMenuItem();
            this.menGridColor = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.menScreenShotComplete = new ToolStripMenuItem();
            this.makeScreenshotScopeOnly = new ToolStripMenuItem();
            this.toolStripMenuItem2 = new ToolStripSeparator();
            this.tsTop.SuspendLayout();
            this.tsBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bpScope)).BeginInit();
            this.cmScope.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsTop
            // 
            this.tsTop.Items.AddRange(new ToolStripItem[] {
                this.lblMeasure,
                this.lblTimebase,
                this.btnUserUnit});
            this.tsTop.Location = new Point(0, 0);
            this.tsTop.Name = "tsTop";
            this.tsTop.RenderMode = ToolStripRenderMode.System;
            this.tsTop.Size = new Size(543, 25);
            this.tsTop.TabIndex = 0;
            this.tsTop.Text = "toolStrip1";
            // 
            // lblMeasure
            // 
            this.lblMeasure.Name = "lblMeasure";
            this.lblMeasure.Size = new Size(52, 22);
            this.lblMeasure.Text = "Measure";
            // 
            // lblTimebase
            // 
            this.lblTimebase.Name = "lblTimebase";
            this.lblTimebase.Size = new Size(57, 22);
            this.lblTimebase.Text = "Timebase";
            // 
            // btnUserUnit
            // 
            this.btnUserUnit.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.btnUserUnit.Image = ((Image)(resources.GetObject("btnUserUnit.Image")));
            this.btnUserUnit.ImageTransparentColor = Color.Magenta;
            this.btnUserUnit.Name = "btnUserUnit";
            this.btnUserUnit.Size = new Size(23, 22);
            this.btnUserUnit.ToolTipText = "Toggle UserUnit on/off";
            this.btnUserUnit.Click += new EventHandler(this.btnUserUnit_Click);
            // 
            // tsBottom
            // 
            this.tsBottom.Dock = DockStyle.Bottom;
            this.tsBottom.Items.AddRange(new ToolStripItem[] {
                this.btnScreenShot,
                this.toolStripSeparator2,
                this.btnM1,
                this.btnM2,
                this.btnClrM,
                this.toolStripSeparator1,
                this.lblTrigger,
                this.lblMx,
                this.lblMousepos,
                this.lblM1M2x});
            this.tsBottom.Location = new Point(0, 270);
            this.tsBottom.Name = "tsBottom";
            this.tsBottom.RenderMode = ToolStripRenderMode.System;
            this.tsBottom.Size = new Size(543, 25);
            this.tsBottom.TabIndex = 1;
            this.tsBottom.Text = "toolStrip2";
            // 
            // btnScreenShot
            // 
            this.btnScreenShot.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnScreenShot.Image = ((Image)(resources.GetObject("btnScreenShot.Image")));
            this.btnScreenShot.ImageTransparentColor = Color.Magenta;
            this.btnScreenShot.Name = "btnScreenShot";
            this.btnScreenShot.Size = new Size(23, 22);
            this.btnScreenShot.Text = "Make Screenshot from complete form";
            this.btnScreenShot.MouseDown += new MouseEventHandler(this.btnScreenShot_MouseDown);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 25);
            // 
            // btnM1
            // 
            this.btnM1.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.btnM1.Image = ((Image)(resources.GetObject("btnM1.Image")));
            this.btnM1.ImageTransparentColor = Color.Magenta;
            this.btnM1.Name = "btnM1";
            this.btnM1.Size = new Size(28, 22);
            this.btnM1.Text = "M1";
            this.btnM1.ToolTipText = "Set marker 1";
            this.btnM1.Click += new EventHandler(this.btnM1_Click);
            // 
            // btnM2
            // 
            this.btnM2.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.btnM2.Image = ((Image)(resources.GetObject("btnM2.Image")));
            this.btnM2.ImageTransparentColor = Color.Magenta;
            this.btnM2.Name = "btnM2";
            this.btnM2.Size = new Size(28, 22);
            this.btnM2.Text = "M2";
            this.btnM2.ToolTipText = "Set marker 2";
            this.btnM2.Click += new EventHandler(this.btnM2_Click);
            // 
            // btnClrM
            // 
            this.btnClrM.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.btnClrM.Image = ((Image)(resources.GetObject("btnClrM.Image")));
            this.btnClrM.ImageTransparentColor = Color.Magenta;
            this.btnClrM.Name = "btnClrM";
            this.btnClrM.Size = new Size(32, 22);
            this.btnClrM.Text = "CLR";
            this.btnClrM.ToolTipText = "Clear marker M1 & M2";
            this.btnClrM.Visible = false;
            this.btnClrM.Click += new EventHandler(this.btnClrM_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 25);
            // 
            // lblTrigger
            // 
            this.lblTrigger.Name = "lblTrigger";
            this.lblTrigger.Size = new Size(43, 22);
            this.lblTrigger.Text = "Trigger";
            // 
            // lblMx
            // 
            this.lblMx.BackColor = Color.FromArgb(128, 255, 255);
            this.lblMx.Name = "lblMx";
            this.lblMx.Size = new Size(0, 22);
            // 
            // lblMousepos
            // 
            this.lblMousepos.BackColor = Color.White;
            this.lblMousepos.Name = "lblMousepos";
            this.lblMousepos.Size = new Size(62, 22);
            this.lblMousepos.Text = "Mousepos";
            // 
            // lblM1M2x
            // 
            this.lblM1M2x.BackColor = Color.Yellow;
            this.lblM1M2x.Name = "lblM1M2x";
            this.lblM1M2x.Size = new Size(41, 22);
            this.lblM1M2x.Text = "m1m2";
            this.lblM1M2x.Visible = false;
            // 
            // bpScope
            // 
            this.bpScope.ContextMenuStrip = this.cmScope;
            this.bpScope.Cursor = Cursors.Cross;
            this.bpScope.Dock = DockStyle.Fill;
            this.bpScope.Location = new Point(0, 25);
            this.bpScope.Name = "bpScope";
            this.bpScope.Size = new Size(543, 245);
            this.bpScope.TabIndex = 2;
            this.bpScope.TabStop = false;
            this.bpScope.Paint += new PaintEventHandler(this.bpScope_Paint);
            this.bpScope.MouseClick += new MouseEventHandler(this.bpScope_MouseClick);
            this.bpScope.MouseDown += new MouseEventHandler(this.bpScope_MouseDown);
            this.bpScope.MouseEnter += new EventHandler(this.bpScope_MouseEnter);
            this.bpScope.MouseLeave += new EventHandler(this.bpScope_MouseLeave);
            this.bpScope.MouseMove += new MouseEventHandler(this.bpScope_MouseMove);
            // 
            // cmScope
            // 
            this.cmScope.Items.AddRange(new ToolStripItem[] {
                this.menSelectBackColor,
                this.menGridColor,
                this.toolStripMenuItem1,
                this.menScreenShotComplete,
                this.makeScreenshotScopeOnly,
                this.toolStripMenuItem2});
            this.cmScope.Name = "cmScope";
            this.cmScope.Size = new Size(226, 104);
            // 
            // menSelectBackColor
            // 
            this.menSelectBackColor.Name = "menSelectBackColor";
            this.menSelectBackColor.Size = new Size(225, 22);
            this.menSelectBackColor.Text = "BackColor";
            this.menSelectBackColor.Click += new EventHandler(this.menSelectBackColor_Click);
            // 
            // menGridColor
            // 
            this.menGridColor.Name = "menGridColor";
            this.menGridColor.Size = new Size(225, 22);
            this.menGridColor.Text = "GridColor";
            this.menGridColor.Click += new EventHandler(this.menGridColor_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new Size(222, 6);
            // 
            // menScreenShotComplete
            // 
            this.menScreenShotComplete.Name = "menScreenShotComplete";
            this.menScreenShotComplete.Size = new Size(225, 22);
            this.menScreenShotComplete.Text = "Make ScreenShot complete";
            this.menScreenShotComplete.Click += new EventHandler(this.menScreenShotComplete_Click);
            // 
            // makeScreenshotScopeOnly
            // 
            this.makeScreenshotScopeOnly.Name = "makeScreenshotScopeOnly";
            this.makeScreenshotScopeOnly.Size = new Size(225, 22);
            this.makeScreenshotScopeOnly.Text = "Make Screenshot Scope only";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new Size(222, 6);
            // 
            // ucScope
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.bpScope);
            this.Controls.Add(this.tsBottom);
            this.Controls.Add(this.tsTop);
            this.Name = "ucScope";
            this.Size = new Size(543, 295);
            this.SizeChanged += new EventHandler(this.usScope_SizeChanged);
            this.tsTop.ResumeLayout(false);
            this.tsTop.PerformLayout();
            this.tsBottom.ResumeLayout(false);
            this.tsBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bpScope)).EndInit();
            this.cmScope.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
