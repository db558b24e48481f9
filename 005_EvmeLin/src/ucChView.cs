/*
 * Shows four rows of channel controls for the scope view owned by Core and passes each user action
 * to that channel's CHinfo, then repaints the scope. The mouse wheel works by hover: entering a
 * YDIV or Offset button sets theMouseWheelMode from the button's Tag, wheel events on the control
 * then step that channel's vertical division or offset, and leaving the button switches the wheel
 * off again. Tags such as "CH2" (YDIV) and "CH2o" (Offset) map a button to its channel and mode.
 * The constructor must set core before anything reads channel data, and InitChValues auto-scales
 * every channel and zeroes its offset.
 */
using System;
using System.Windows.Forms;
using System.Drawing; // Color

namespace EvmeLin
{
    public partial class ucChView :UserControl
    {
        /// <summary>
        /// YDIV modes equal the channel number (1-4) and Offset modes equal channel plus 10
        /// (11-14); ACT_SetMouseWheelMode depends on these ranges to get the channel back, e.g.
        /// CH3_Offset = 13 gives 13 - 10 = 3.
        /// </summary>
        public enum MouseWheelMode
        {
            off = 0,
            CH1_YDIV = 1, CH2_YDIV = 2, CH3_YDIV = 3, CH4_YDIV = 4,
            CH1_Offset = 11, CH2_Offset = 12, CH3_Offset = 13, CH4_Offset = 14
        }

        /// <summary>
        /// Source of the scope view and its channels, the Ctrl key state, the color picker and the
        /// registered channel view.
        /// </summary>
        Core core;
        /// <summary>
        /// Written by the hover handlers and read by MOUSE_EventWheel; while it is off, wheel
        /// events do nothing.
        /// </summary>
        MouseWheelMode theMouseWheelMode;




        // Methods ++++++++++++++++++++++++++++
        #region Methods
        public ucChView(Control parentCtrl, Core theCore)
        {
            InitializeComponent(); // always need first!
            //
            core = theCore;
            // core is assigned first because GUI_ShowControl reads each channel's line color
            // through core.TheScopeView.
            GUI_ShowControl(parentCtrl);
            //
            //
            theMouseWheelMode = MouseWheelMode.off;
            // Wheel events are taken on the user control itself; what they change depends only on
            // theMouseWheelMode.
            MouseWheel += new MouseEventHandler(MOUSE_EventWheel);

        }
        /// <summary>
        /// A channel number outside 1-4 changes nothing; CHx_SetUnit and CHx_SetColor follow the
        /// same rule.
        /// </summary>
        public void CHx_SetName(int chx, string name)
        {
            if (chx == 1)
                lblCH1Name.Text = name;
            if (chx == 2)
                lblCH2Name.Text = name;
            if (chx == 3)
                lblCH3Name.Text = name;
            if (chx == 4)
                lblCH4Name.Text = name;
        }
        public void CHx_SetUnit(int chx, string unit)
        {
            if (chx == 1)
                lblCH1unit.Text = unit;
            if (chx == 2)
                lblCH2unit.Text = unit;
            if (chx == 3)
                lblCH3unit.Text = unit;
            if (chx == 4)
                lblCH4unit.Text = unit;
        }
        /// <summary>
        /// The channel color is shown as the back color of the channel's drop-down button.
        /// </summary>
        public void CHx_SetColor(int chx, Color c)
        {
            if (chx == 1)
                btnCH1.BackColor = c;
            if (chx == 2)
                btnCH2.BackColor = c;
            if (chx == 3)
                btnCH3.BackColor = c;
            if (chx == 4)
                btnCH4.BackColor = c;
        }

        /// <summary>
        /// Each DO_CH_AutoYDiv and Set_btnCHxOffset call repaints the scope, so this start-up pass
        /// repaints eight times.
        /// </summary>
        internal void InitChValues()
        {
            DO_CH_AutoYDiv(1);
            DO_CH_AutoYDiv(2);
            DO_CH_AutoYDiv(3);
            DO_CH_AutoYDiv(4);
            Set_btnCHxOffset(1);
            Set_btnCHxOffset(2);
            Set_btnCHxOffset(3);
            Set_btnCHxOffset(4);
        }


        /// <summary>
        /// One wheel event moves YDIV by exactly one step, whatever the size of e.Delta. The button
        /// text is refreshed and Update() redraws this control at once, before the scope repaint.
        /// </summary>
        private void Update_CHxYDIV(int chx, bool increase)
        {
            CHinfo ch = core.TheScopeView.CHx(chx);

            ch.CHx_ModifyYDIV(increase);
            Get_btnCHxYDIV(chx).Text = ch.yDivString();
            Update();

            core.TheScopeView.RePaint();
        }
        /// <summary>
        /// Each wheel notch moves the offset by 1. With Ctrl held it moves by the division height
        /// (yDivCnt) instead, so one notch shifts the trace by a whole division.
        /// </summary>
        private void Update_CHxOffset(int chx, bool increase)
        {
            CHinfo ch = core.TheScopeView.CHx(chx);
            int step = 1;

            if (core.IsCtrlKEY)
                step = ch.yDivCnt;

            ch.Offset_Modify(increase, step);
            core.TheScopeView.RePaint();
            // The button shows yDivOffset as CHinfo holds it after Offset_Modify, not the step
            // that was requested.
            Get_btnCHxOffset(chx).Text = ch.yDivOffset.ToString();
        }
        /// <summary>
        /// Passes newvalue as the step with increase fixed to true, which is the same call an
        /// upward wheel notch makes, only with a caller-chosen step.
        /// </summary>
        public void Update_CHxOffset(int chx, int newvalue)
        {
            CHinfo ch = core.TheScopeView.CHx(chx);

            ch.Offset_Modify(true, newvalue);
            core.TheScopeView.RePaint();
            Get_btnCHxOffset(chx).Text = ch.yDivOffset.ToString();
        }
        /// <summary>
        /// Clicking an Offset button resets that channel's offset to 0. GetCHx takes the channel
        /// from the tag, e.g. "CH3o" gives 3.
        /// </summary>
        private void btnCHxOffset_Click(object sender, EventArgs e)
        {
            Set_btnCHxOffset(GetCHx(sender));
        }
        private void Set_btnCHxOffset(int chx)
        {
            CHinfo ch = core.TheScopeView.CHx(chx);
            //
            ch.yDivOffset = 0;
            core.TheScopeView.RePaint();
            Get_btnCHxOffset(chx).Text = ch.yDivOffset.ToString();
        }
        /// <summary>
        /// Returns null for any channel number outside 1-4; Get_btnCHxOffset and Get_lblCHxM1M2
        /// behave the same way.
        /// </summary>
        ToolStripButton Get_btnCHxYDIV(int chx)
        {
            if (chx == 1)
                return btnCH1YDIV_Selector;
            else if (chx == 2)
                return btnCH2YDIV_Selector;
            else if(chx == 3)
                return btnCH3YDIV_Selector;
            else if (chx == 4)
                return btnCH4YDIV_Selector;
            else
                return null;
        }
        ToolStripButton Get_btnCHxOffset(int chx)
        {
            if (chx == 1)
                return btnCH1Offset;
            else if (chx == 2)
                return btnCH2Offset;
            else if(chx == 3)
                return btnCH3Offset;
            else if (chx == 4)
                return btnCH4Offset;
            else
                return null;
        }
        ToolStripLabel Get_lblCHxM1M2(int chx)
        {
            if (chx == 1)
                return lblCH1M1M2;
            else if (chx == 2)
                return lblCH2M1M2;
            else if (chx == 3)
                return lblCH3M1M2;
            else if (chx == 4)
                return lblCH4M1M2;
            else
                return null;
        }
        #endregion


        #region EventHandler
        #region General
        /// <summary>
        /// Only the sign of e.Delta counts: +120 gives increase = true, -120 gives false, and 0
        /// also counts as a decrease. Each event makes a single step for the one channel and
        /// quantity that the mode names.
        /// </summary>
        private void MOUSE_EventWheel(object sender, MouseEventArgs e)
        {
           if(theMouseWheelMode == MouseWheelMode.off)
                return;

            bool increase = (e.Delta > 0);
            if (theMouseWheelMode == MouseWheelMode.CH1_YDIV)
            {
                Update_CHxYDIV(1, increase);
            }
            else if(theMouseWheelMode == MouseWheelMode.CH1_Offset)
            {
                Update_CHxOffset(1, increase);
            }
            else if(theMouseWheelMode == MouseWheelMode.CH2_YDIV)
            {
                Update_CHxYDIV(2, increase);
            }
            else if(theMouseWheelMode == MouseWheelMode.CH2_Offset)
            {
                Update_CHxOffset(2, increase);
            }
            else if(theMouseWheelMode == MouseWheelMode.CH3_YDIV)
            {
                Update_CHxYDIV(3, increase);
            }
            else if(theMouseWheelMode == MouseWheelMode.CH3_Offset)
            {
                Update_CHxOffset(3, increase);
            }
            else if(theMouseWheelMode == MouseWheelMode.CH4_YDIV)
            {
                Update_CHxYDIV(4, increase);
            }
            else if(theMouseWheelMode == MouseWheelMode.CH4_Offset)
            {
                Update_CHxOffset(4, increase);
            }
        } // EventWheel
        #endregion

        /// <summary>
        /// Shows or hides both rows of the channel, the button row and the label row; numbers
        /// outside 1-4 are ignored.
        /// </summary>
        internal void GUI_ShowCHx(int chno, bool show)
        {
            if(chno == 1)
            {
                tsCH1_1.Visible = show;
                tsCH1_2.Visible = show;
            }
            else if(chno == 2)
            {
                tsCH2_1.Visible = show;
                tsCH2_2.Visible = show;
            }
            else if(chno == 3)
            {
                tsCH3_1.Visible = show;
                tsCH3_2.Visible = show;
            }
            else if(chno == 4)
            {
                tsCH4_1.Visible = show;
                tsCH4_2.Visible = show;
            }
        }


        #region GUI
        #region methods
        #region Show CHx-Controls
        /// <summary>
        /// Docks the control to fill p, brings it to the front and colors each channel button with
        /// that channel's current line color.
        /// </summary>
        public void GUI_ShowControl(Control p)
        {
            Parent = p;
            Dock = DockStyle.Fill;
            BringToFront();
            //
            btnCH1.BackColor = CHx_LineColor(1);
            btnCH2.BackColor = CHx_LineColor(2);
            btnCH3.BackColor = CHx_LineColor(3);
            btnCH4.BackColor = CHx_LineColor(4);
        }
        #endregion
        #endregion
        #region eventhandler
        /// <summary>
        /// Matches by prefix, so the YDIV tag "CH2" and the Offset tag "CH2o" both give channel 2.
        /// A tag with none of the four prefixes gives 0.
        /// </summary>
        private int GetCHx(object sender)
        {
            ToolStripButton btn = sender as ToolStripButton;
            string tag = btn.Tag as string;

            if (tag.StartsWith("CH1"))
                return 1;
            else if (tag.StartsWith("CH2"))
                return 2;
            else if (tag.StartsWith("CH3"))
                return 3;
            else if (tag.StartsWith("CH4"))
                return 4;
            else
                return 0;
        }
        public Color CHx_LineColor(int chx)
        {
            return core.TheScopeView.CHx(chx).LineColor;
        }

        /// <summary>
        /// Needs an exact tag match, unlike GetCHx: "CH1" gives CH1_YDIV, "CH1o" gives CH1_Offset,
        /// and any other tag gives off.
        /// </summary>
        private MouseWheelMode GetMode(object sender)
        {
            ToolStripButton btn = sender as ToolStripButton;
            string tag = btn.Tag as string;

            if (tag == "CH1")
                return MouseWheelMode.CH1_YDIV;
            else if(tag == "CH2")
                return MouseWheelMode.CH2_YDIV;
            else if(tag == "CH3")
                return MouseWheelMode.CH3_YDIV;
            else if(tag == "CH4")
                return MouseWheelMode.CH4_YDIV;
            else if (tag == "CH1o")
                return MouseWheelMode.CH1_Offset;
            else if (tag == "CH2o")
                return MouseWheelMode.CH2_Offset;
            else if (tag == "CH3o")
                return MouseWheelMode.CH3_Offset;
            else if (tag == "CH4o")
                return MouseWheelMode.CH4_Offset;
            else
                return MouseWheelMode.off;      
        }
        /// <summary>
        /// Because entering sets the mode and leaving resets it to off, the wheel acts only while
        /// the pointer is over a YDIV or Offset button.
        /// </summary>
        private void btnCHxYDIV_Selector_MouseEnter(object sender, EventArgs e)
        {
            ACT_SetMouseWheelMode(GetMode(sender));
        }
        private void btnCHxYDIV_Selector_MouseLeave(object sender, EventArgs e)
        {
            ACT_SetMouseWheelMode(MouseWheelMode.off);
        }

        private void btnCHxOffset_MouseEnter(object sender, EventArgs e)
        {
            ACT_SetMouseWheelMode(GetMode(sender));
        }

        private void btnCHxOffset_MouseLeave(object sender, EventArgs e)
        {
            ACT_SetMouseWheelMode(MouseWheelMode.off);
        }
        /// <summary>
        /// Stores the mode and updates the status label at the bottom. For example, CH2_Offset (12)
        /// falls in 11-14, so chno is 2, the text becomes "CH2 select Offset" and the label takes
        /// CH2's line color. For off (0) neither range matches, so the label is left with empty
        /// text and the default back color.
        /// </summary>
        private void ACT_SetMouseWheelMode(MouseWheelMode newMode)
        {
            theMouseWheelMode = newMode;
            string modeTxt = "";
            Color modeColor = System.Windows.Forms.Control.DefaultBackColor;

            int newModeInt = (int)newMode;
            int chno;
            if (newModeInt >= 1 && newModeInt <= 4)
            {
                chno = newModeInt;
                modeTxt = $"CH{chno} select YDIV";
                modeColor = core.TheScopeView.CHx(chno).LineColor;
            }
            if (newModeInt >= 11 && newModeInt <= 14)
            {
                chno = newModeInt - 10;
                modeTxt = $"CH{chno} select Offset";
                modeColor = core.TheScopeView.CHx(chno).LineColor;
            }


            lblMouseWheelMode.BackColor = modeColor;
            lblMouseWheelMode.Text = modeTxt;
        }

        private void btnCH1YDIV_Selector_MouseDown(object sender, MouseEventArgs e)
        {
            CHx_DIV_Mousedown(sender, e);
        }
        private void btnCH2YDIV_Selector_MouseDown(object sender, MouseEventArgs e)
        {
            CHx_DIV_Mousedown(sender, e);
        }
        private void btnCH3YDIV_Selector_MouseDown(object sender, MouseEventArgs e)
        {
            CHx_DIV_Mousedown(sender, e);
        }
        private void btnCH4YDIV_Selector_MouseDown(object sender, MouseEventArgs e)
        {
            CHx_DIV_Mousedown(sender, e);
        }
        private void btnCH1YDIV_Selector_MouseHover(object sender, EventArgs e)
        {
        }

        private void CHx_DIV_Mousedown(object sender, MouseEventArgs e)
        {
            int chx = GetCHx(sender);
            // Only the left button starts auto-scaling; other mouse buttons are ignored.
            if (e.Button == MouseButtons.Left)
            {
                DO_CH_AutoYDiv(chx);
            }
        }


        /// <summary>
        /// Picks a YDIV from the channel's data range. v is the larger of |max| and |min|; for min
        /// = -5 and max = 3 that gives v = 5. When v &gt; 1, YDIV is stepped up at least once and
        /// then again until four divisions (yDivValue * 4) reach v. Otherwise it is stepped down at
        /// least once until four divisions are no longer above v, and then stepped back up one
        /// step.
        /// </summary>
        private void DO_CH_AutoYDiv(int chx)
        {
            CHinfo ch = core.TheScopeView.CHx(chx);

            // Berechne min und max
            double min = ch.Get_MinValue;
            double max = ch.Get_MaxValue;

            double v = Math.Abs(max);
            if (Math.Abs(min) > v)
                v = Math.Abs(min);

            // Starts from setting 0 so that the result does not depend on the YDIV the channel had
            // before.
            ch.yDIV = 0;

            if (v > 1)
            {
                ch.CHx_ModifyYDIV(true);
                while (v > ch.yDivValue * 4)
                {
                    ch.CHx_ModifyYDIV(true);
                }
            }
            else
            {
                do
                {
                    ch.CHx_ModifyYDIV(false);
                }
                while (v < ch.yDivValue * 4);
                ch.CHx_ModifyYDIV(true);
            }

            //
            // Write String into ToolStripButton's text
            // e.g., btnCH1YDIV_Selector.Text = "1V";
            Get_btnCHxYDIV(chx).Text = ch.yDivString();
            core.TheScopeView.RePaint();
            // Redraws the control so the new YDIV text shows at once.
            Update();

        }
        /// <summary>
        /// Shows or hides the mouse-value labels of all four channels together.
        /// </summary>
        internal void GUI_ShowCHxMouse(bool show)
        {
            lblCH1Mouse.Visible = show;
            lblCH2Mouse.Visible = show;
            lblCH3Mouse.Visible = show;
            lblCH4Mouse.Visible = show;
        }

        /// <summary>
        /// Both branches write the same unit and min/max text and differ only in the unit label's
        /// color: LightGreen when uuActive is true, LightGray otherwise.
        /// </summary>
        internal void UpdateUserUnit(bool uuActive)
        {
            Color c;
            CHinfo ch;
            if(uuActive)
            {
                c = Color.LightGreen;
                ch = core.TheScopeView.CHx(1);
                lblCH1unit.Text = ch.ObjUnit;
                lblCH1unit.BackColor = c;
                lblCH1Value.Text = ch.Get_MinMaxValue();

                ch = core.TheScopeView.CHx(2);
                lblCH2unit.Text = ch.ObjUnit;
                lblCH2unit.BackColor = c;
                lblCH2Value.Text = ch.Get_MinMaxValue();

                ch = core.TheScopeView.CHx(3);
                lblCH3unit.Text = ch.ObjUnit;
                lblCH3unit.BackColor = c;
                lblCH3Value.Text = ch.Get_MinMaxValue();

                ch = core.TheScopeView.CHx(4);
                lblCH4unit.Text = ch.ObjUnit;
                lblCH4unit.BackColor = c;
                lblCH4Value.Text = ch.Get_MinMaxValue();
            } else
            {
                c = Color.LightGray;
                ch = core.TheScopeView.CHx(1);
                lblCH1unit.Text = ch.ObjUnit;
                lblCH1unit.BackColor = c;
                lblCH1Value.Text = ch.Get_MinMaxValue();

                ch = core.TheScopeView.CHx(2);
                lblCH2unit.Text = ch.ObjUnit;
                lblCH2unit.BackColor = c;
                lblCH2Value.Text = ch.Get_MinMaxValue();

                ch = core.TheScopeView.CHx(3);
                lblCH3unit.Text = ch.ObjUnit;
                lblCH3unit.BackColor = c;
                lblCH3Value.Text = ch.Get_MinMaxValue();

                ch = core.TheScopeView.CHx(4);
                lblCH4unit.Text = ch.ObjUnit;
                lblCH4unit.BackColor = c;
                lblCH4Value.Text = ch.Get_MinMaxValue();
            }

            // Update AutoYDIV
            DO_CH_AutoYDiv(1);
            DO_CH_AutoYDiv(2);
            DO_CH_AutoYDiv(3);
            DO_CH_AutoYDiv(4);

            core.TheScopeView.RePaint();
        }
        #endregion
        /// <summary>
        /// Gives callers direct access to a channel's CHinfo through the scope view.
        /// </summary>
        public CHinfo CHx(int chno)
        {
            return core.TheScopeView.CHx(chno);
        }
        /// <summary>
        /// Opens core's color picker, starting from the channel's current color with an empty first
        /// argument. The result is stored as the line color, shown on the channel button, and the
        /// scope is repainted.
        /// </summary>
        private void CHx_SelectLineColor(int chx)
        {
            CHinfo ch = core.TheScopeView.CHx(chx);
            ch.LineColor = core.SelectColor("", ch.LineColor);
            CHx_SetColor(chx, ch.LineColor);
            core.TheScopeView.RePaint();
        }
        /// <summary>
        /// The mode is set on the channel first, then the mode button is refreshed through
        /// core.TheChView, which is the view that Core holds and not necessarily this instance.
        /// </summary>
        private void CHx_SelectMode(int chx, CHinfo.ChMode newMode)
        {
            CHinfo ch = core.TheScopeView.CHx(chx);
            ch.MODE_SetNewMode(newMode);
            core.TheChView.CH_ShowMode(ch);
            core.TheScopeView.RePaint();

        }
        /// <summary>
        /// A null or empty value hides the label; any other value shows it with that text.
        /// </summary>
        public void CHxShowM1M2(int chx, string value)
        {
            ToolStripLabel lbl = Get_lblCHxM1M2(chx);
            lbl.Visible = !string.IsNullOrEmpty(value);
            lbl.Text = value;
        }
        public void CHxHideM1M2(int chx)
        {
            ToolStripLabel lbl = Get_lblCHxM1M2(chx);
            lbl.Visible = false;
        }
        /// <summary>
        /// The channel number comes from ch itself, so any caller holding a CHinfo can refresh the
        /// matching mode button.
        /// </summary>
        private void CH_ShowMode(CHinfo ch)
        {
            int chno = ch.GetCHno;
            if (chno == 1)
            {
                btnCH1mode.Text = ch.GetModeStr;
            }
            else if (chno == 2)
            {
                btnCH2mode.Text = ch.GetModeStr;
            }
            else if (chno == 3)
            {
                btnCH3mode.Text = ch.GetModeStr;
            }
            else if (chno == 4)
            {
                btnCH4mode.Text = ch.GetModeStr;
            }

        }
        #endregion
        #endregion


        private void menSelectColorCH1_Click(object sender, EventArgs e)
        {
            CHx_SelectLineColor(1);
        }
        private void menSelectColorCH2_Click(object sender, EventArgs e)
        {
            CHx_SelectLineColor(2);
        }

        private void menSelectColorCH4_Click(object sender, EventArgs e)
        {
            CHx_SelectLineColor(4);
        }

        private void menSelectColorCH3_Click(object sender, EventArgs e)
        {
            CHx_SelectLineColor(3);
        }

        /// <summary>
        /// Each DC, AC and OFF menu entry calls CHx_SelectMode with its own channel number and
        /// mode.
        /// </summary>
        private void menDC1_Click(object sender, EventArgs e)
        {
            CHx_SelectMode(1, CHinfo.ChMode.DC);
        }

        private void menAC1_Click(object sender, EventArgs e)
        {
            CHx_SelectMode(1, CHinfo.ChMode.AC);
        }

        private void menOff1_Click(object sender, EventArgs e)
        {
            CHx_SelectMode(1, CHinfo.ChMode.OFF);
        }


        private void menDC2_Click(object sender, EventArgs e)
        {
            CHx_SelectMode(2, CHinfo.ChMode.DC);
        }

        private void menAC2_Click(object sender, EventArgs e)
        {
            CHx_SelectMode(2, CHinfo.ChMode.AC);
        }

        private void menOff2_Click(object sender, EventArgs e)
        {
            CHx_SelectMode(2, CHinfo.ChMode.OFF);
        }


        private void menDC3_Click(object sender, EventArgs e)
        {
            CHx_SelectMode(3, CHinfo.ChMode.DC);
        }

        private void menAC3_Click(object sender, EventArgs e)
        {
            CHx_SelectMode(3, CHinfo.ChMode.AC);
        }

        private void menOff3_Click(object sender, EventArgs e)
        {
            CHx_SelectMode(3, CHinfo.ChMode.OFF);
        }

        private void menDC4_Click(object sender, EventArgs e)
        {
            CHx_SelectMode(4, CHinfo.ChMode.DC);
        }

        private void menAC4_Click(object sender, EventArgs e)
        {
            CHx_SelectMode(4, CHinfo.ChMode.AC);
        }

        private void menOff4_Click(object sender, EventArgs e)
        {
            CHx_SelectMode(4, CHinfo.ChMode.OFF);
        }

        #region Test Values

        private void TestValues1_Click(object sender, EventArgs e)
        {
            CH1TestValues(1);
        }

        private void TestValues2_Click_1(object sender, EventArgs e)
        {
            CH1TestValues(2);
        }

        private void TestValues3_Click(object sender, EventArgs e)
        {
            CH1TestValues(3);
        }
        /// <summary>
        /// Whatever number is chosen, the test values always go into channel 1.
        /// UpdateUserUnit(false) then refreshes all channels' unit and value labels in gray and
        /// auto-scales them again.
        /// </summary>
        private void CH1TestValues(int no)
        {
            CHx(1).TestValues(no);
            core.TheScopeView.RePaint();
            core.TheChView.UpdateUserUnit(false);
        }

        #endregion
    }
}
