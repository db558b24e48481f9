/*
 * Builds the channel panel of a scope view: four rows of buttons and labels, one per channel,
 * whose mouse and menu events become calls on the Settings object of the PSDScope_TheView given to
 * the constructor, usually followed by ScopeUpdate to repaint. One context menu serves all four
 * colour buttons, so hovering a button stores its channel number in menCHX.Tag and every menu
 * handler reads it back through CM_GetCHx. Mouse wheel events are passed on to Settings. Hovering
 * a YDIV label or an offset button sets Settings.TheMouseWheelMode, and leaving it sets the mode
 * back to off. Most methods take channel numbers 1 to 4, but GUI_GetCHxNameInfo counts from 0.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ValreTro;

namespace DorveRel
{
    public partial class PSDScope_CHxView : UserControl
    {
        /// <summary>
        /// Owning view; channel state lives in its Settings, and this control mirrors it in label
        /// texts, button texts and colours.
        /// </summary>
        private PSDScope_TheView theScopeView;

        public PSDScope_CHxView(PSDScope_TheView _theScopeView)
        {
            // InitializeComponent must run first, because GUI_Init and the wheel handler use the
            // controls it creates.
            InitializeComponent();
            theScopeView = _theScopeView;
            // Wheel events on this control go to Settings after the hover handlers below have
            // chosen TheMouseWheelMode.
            MouseWheel += new MouseEventHandler(MOUSE_EventWheel);
            // theScopeView must be assigned before this call, since GUI_Init dereferences its
            // Settings.
            GUI_Init();
        }

        /// <summary>
        /// Sets the tooltips of all four rows, hands each offset button to its channel settings,
        /// clears the error labels and repaints.
        /// </summary>
        public void GUI_Init()
        {
            // Replaces the designer tooltip "Set channel color" on the colour buttons with a hint
            // to the right-click menu.
            var tooltext = "Right: context menu";
            toolTip1.SetToolTip(btnCH1Color, tooltext);
            toolTip1.SetToolTip(btnCH2Color, tooltext);
            toolTip1.SetToolTip(btnCH3Color, tooltext);
            toolTip1.SetToolTip(btnCH4Color, tooltext);
            tooltext = "Decrease YDIV resolution";
            btnCH1YdivDown.ToolTipText = tooltext;
            btnCH2YdivDown.ToolTipText = tooltext;
            btnCH3YdivDown.ToolTipText = tooltext;
            btnCH4YdivDown.ToolTipText = tooltext;
            tooltext = "Increase YDIV resolution";
            btnCH1YdivUp.ToolTipText = tooltext;
            btnCH2YdivUp.ToolTipText = tooltext;
            btnCH3YdivUp.ToolTipText = tooltext;
            btnCH4YdivUp.ToolTipText = tooltext;
            tooltext  = "Shows the YDIV resolution of the channel CH" + Environment.NewLine;
            tooltext += "left mouse click -> autoscale this channel" + Environment.NewLine;
            tooltext += "use mouse wheel function (mwf) to increase or decrease resolution" + Environment.NewLine;
            lblCH1YDiv.ToolTipText = tooltext;
            lblCH2YDiv.ToolTipText = tooltext;
            lblCH3YDiv.ToolTipText = tooltext;
            lblCH4YDiv.ToolTipText = tooltext;
            tooltext  = "Click to set channel offset to zero" + Environment.NewLine;
            tooltext += "use mouse wheel to increase or decrease resolution " + Environment.NewLine;
            tooltext += "use [ctrl] + mouse wheel to increase or decrease resolution (x10) " + Environment.NewLine;
            btnCH1SetOffset0.ToolTipText = tooltext;
            btnCH2SetOffset0.ToolTipText = tooltext;
            btnCH3SetOffset0.ToolTipText = tooltext;
            btnCH4SetOffset0.ToolTipText = tooltext;
            tooltext = "select channel mode AC DC GND";
            btnCH1ModeSelector.ToolTipText = tooltext;
            btnCH2ModeSelector.ToolTipText = tooltext;
            btnCH3ModeSelector.ToolTipText = tooltext;
            btnCH4ModeSelector.ToolTipText = tooltext;
            // Each channel's settings keep a reference to that row's offset button, so the
            // settings side can reach the button directly.
            theScopeView.Settings.CH1.theOffsetBtn = btnCH1SetOffset0;
            theScopeView.Settings.CH2.theOffsetBtn = btnCH2SetOffset0;
            theScopeView.Settings.CH3.theOffsetBtn = btnCH3SetOffset0;
            theScopeView.Settings.CH4.theOffsetBtn = btnCH4SetOffset0;
            // Clears the "--" placeholder set in the designer; selecting a channel source clears
            // the label again later.
            lblCH1error.Text = "";
            lblCH2error.Text = "";
            lblCH3error.Text = "";
            lblCH4error.Text = "";
            theScopeView.Settings.Mx_ShowMarkerState();
            ScopeUpdate();
        }


        /// <summary>
        /// Repaints the scope view, then Update makes this control paint its invalidated areas at
        /// once, so changed button texts and colours appear without waiting for the message queue.
        /// </summary>
        private void ScopeUpdate()
        {
            theScopeView.RePaint();
            // need also update to show new setting
            Update();
        }




        // -- channel management ------------------------------------------

        // set channel color after user select new color
        public void CH_SetColor(int ch, Color col)
        {
            // Any channel number other than 2, 3 or 4 falls through to CH1's button, including 0
            // from an unset menu tag.
            Button b = btnCH1Color;
            if (ch == 2) b = btnCH2Color;
            if (ch == 3) b = btnCH3Color;
            if (ch == 4) b = btnCH4Color;
            b.BackColor = col;
            // The XOR below flips the low 28 bits of the ARGB value: all red, green and blue bits
            // plus the lower four alpha bits. Yellow, 0xFFFFFF00, becomes 0xF00000FF, blue text
            // with alpha 240 on the yellow button.
            int n = col.ToArgb();
            // the inverse color
            n = n ^ 0x0FFFFFFF;
            b.ForeColor = Color.FromArgb(n);
            ScopeUpdate();
        }

        // change mode of given channel
        public void CH_SetMode(int ch, eScopeChMode newMode)
        {
            // Unknown numbers fall back to CH1's button as in CH_SetColor, while the Settings call
            // below still gets the original number.
            ToolStripButton b = btnCH1ModeSelector;
            if (ch == 2) b = btnCH2ModeSelector;
            if (ch == 3) b = btnCH3ModeSelector;
            if (ch == 4) b = btnCH4ModeSelector;
            // The button shows whatever text MODE_SetNewMode returns, so the mode label is
            // produced on the settings side.
            b.Text = theScopeView.Settings.CHx(ch).MODE_SetNewMode(newMode);
            ScopeUpdate();
        }

        // change the bit mask of given channel
        public void CH_SetBitMask(int ch, uint newuint)
        {
            // Only the stored mask changes; no control here displays it, and the repaint shows its
            // effect.
            theScopeView.Settings.CHx(ch).BitMask = newuint;
            ScopeUpdate();
        }




        // -- mouse events ------------------------------------------

        // mouse wheel
        private void MOUSE_EventWheel(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The event arguments are passed through unchanged.
            theScopeView.Settings.MOUSE_EventWheel(e);
        }

        // set any channel as source channel
        private void Select_CHxSource(int chx)
        {
            // Shared by the colour buttons, the name labels and the context menu item. After the
            // source object is selected, the row's error label is cleared and the view repainted.
            // Unlike ScopeUpdate, this path does not force this control itself to update.
            theScopeView.Settings.CH_SelectObj(chx);
            GUI_GetCHlblError(chx).Text = "";
            theScopeView.RePaint();
        }






        // -- mouse propagation ------------------------------------------

        // select source channel
        private void btnCH1Color_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Only the left button selects the source; a right-click opens the context menu
            // attached in the designer instead.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                Select_CHxSource(1);
            }
        }

        private void btnCH2Color_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                Select_CHxSource(2);
            }
        }

        private void btnCH3Color_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                Select_CHxSource(3);
            }
        }

        private void btnCH4Color_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                Select_CHxSource(4);
            }
        }

        /// <summary>
        /// The name label gives the same left-click selection as the colour button of its row.
        /// </summary>
        private void lblCH1Name_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                Select_CHxSource(1);
            }
        }

        private void lblCH2Name_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                Select_CHxSource(2);
            }
        }

        private void lblCH3Name_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                Select_CHxSource(3);
            }
        }

        private void lblCH4Name_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                Select_CHxSource(4);
            }
        }



        // modify channel offset
        private void btnCH1SetOffset0_MouseDown(object sender, MouseEventArgs e)
        {
            // A left click zeroes the offset and repaints. A right click calls Offset_MinMax, and
            // no repaint is requested from here.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                theScopeView.Settings.CH1.Offset_Reset();
                ScopeUpdate();
            }
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                theScopeView.Settings.CH1.Offset_MinMax();
            }
        }

        private void btnCH2SetOffset0_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                theScopeView.Settings.CH2.Offset_Reset();
                ScopeUpdate();
            }
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                theScopeView.Settings.CH2.Offset_MinMax();
            }
        }

        private void btnCH3SetOffset0_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                theScopeView.Settings.CH3.Offset_Reset();
                ScopeUpdate();
            }
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                theScopeView.Settings.CH3.Offset_MinMax();
            }
        }

        private void btnCH4SetOffset0_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                theScopeView.Settings.CH4.Offset_Reset();
                ScopeUpdate();
            }
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                theScopeView.Settings.CH4.Offset_MinMax();
            }
        }

        // event called on mouse down event 
        // shows the mode of the channel
        private void btnCH1ModeSelector_MouseDown(object sender, MouseEventArgs e)
        {
            // Each left click moves the channel to the mode MODE_Toggle picks, and the button
            // shows the returned text.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                btnCH1ModeSelector.Text = theScopeView.Settings.CH1.MODE_Toggle();
                ScopeUpdate();
            }
        }

        private void btnCH2ModeSelector_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                btnCH2ModeSelector.Text = theScopeView.Settings.CH2.MODE_Toggle();
                ScopeUpdate();
            }
        }

        private void btnCH3ModeSelector_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                btnCH3ModeSelector.Text = theScopeView.Settings.CH3.MODE_Toggle();
                ScopeUpdate();
            }
        }

        private void btnCH4ModeSelector_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                btnCH4ModeSelector.Text = theScopeView.Settings.CH4.MODE_Toggle();
                ScopeUpdate();
            }
        }


        // ydiv mouse event
    private void btnCH1YdivDown_MouseDown(object sender, MouseEventArgs e)
    {
      // Down buttons pass false and up buttons pass true, each with its channel number. No
      // ScopeUpdate follows, so any repaint is left to Settings.
      if (e.Button == System.Windows.Forms.MouseButtons.Left)
      {
        theScopeView.Settings.CHx_ModifyYDIV(false, 1);
      }
    }

    private void btnCH2YdivDown_MouseDown(object sender, MouseEventArgs e)
    {
      if (e.Button == System.Windows.Forms.MouseButtons.Left)
      {
        theScopeView.Settings.CHx_ModifyYDIV(false, 2);
      }
    }

    private void btnCH3YdivDown_MouseDown(object sender, MouseEventArgs e)
    {
      if (e.Button == System.Windows.Forms.MouseButtons.Left)
      {
        theScopeView.Settings.CHx_ModifyYDIV(false, 3);
      }
    }

    private void btnCH4YdivDown_MouseDown(object sender, MouseEventArgs e)
    {
      if (e.Button == System.Windows.Forms.MouseButtons.Left)
      {
        theScopeView.Settings.CHx_ModifyYDIV(false, 4);
      }
    }



    private void btnCH1YdivUp_MouseDown(object sender, MouseEventArgs e)
    {
      if (e.Button == System.Windows.Forms.MouseButtons.Left)
      {
        theScopeView.Settings.CHx_ModifyYDIV(true, 1);
      }
    }

    private void btnCH2YdivUp_MouseDown(object sender, MouseEventArgs e)
    {
      if (e.Button == System.Windows.Forms.MouseButtons.Left)
      {
        theScopeView.Settings.CHx_ModifyYDIV(true, 2);
      }
    }

    private void btnCH3YdivUp_MouseDown(object sender, MouseEventArgs e)
    {
      if (e.Button == System.Windows.Forms.MouseButtons.Left)
      {
        theScopeView.Settings.CHx_ModifyYDIV(true, 3);
      }
    }

    private void btnCH4YdivUp_MouseDown(object sender, MouseEventArgs e)
    {
      if (e.Button == System.Windows.Forms.MouseButtons.Left)
      {
        theScopeView.Settings.CHx_ModifyYDIV(true, 4);
      }
    }

    /// <summary>
    /// A left click autoscales only this channel's YDIV.
    /// </summary>
    private void lblCH1YDiv_MouseDown(object sender, MouseEventArgs e)
    {
      if (e.Button == System.Windows.Forms.MouseButtons.Left)
      {
        theScopeView.Settings.YDIV_AutoScale_Channel(1);
      }
      if (e.Button == System.Windows.Forms.MouseButtons.Right)
      {
            }
    }


    private void lblCH2YDiv_MouseDown(object sender, MouseEventArgs e)
    {
      if (e.Button == System.Windows.Forms.MouseButtons.Left)
      {
        theScopeView.Settings.YDIV_AutoScale_Channel(2);
      }
      if (e.Button == System.Windows.Forms.MouseButtons.Right)
      {
      }
    }

    private void lblCH3YDiv_MouseDown(object sender, MouseEventArgs e)
    {
      if (e.Button == System.Windows.Forms.MouseButtons.Left)
      {
        theScopeView.Settings.YDIV_AutoScale_Channel(3);
      }
      if (e.Button == System.Windows.Forms.MouseButtons.Right)
      {
      }
    }

    private void lblCH4YDiv_MouseDown(object sender, MouseEventArgs e)
    {
      if (e.Button == System.Windows.Forms.MouseButtons.Left)
      {
        theScopeView.Settings.YDIV_AutoScale_Channel(4);
      }
      if (e.Button == System.Windows.Forms.MouseButtons.Right)
      {
      }
    }


        // -- GUI controls ------------------------------------------


    public ToolStripLabel GUI_GetCHlblError(int chno)
        {
            // Returns null for any number outside 1 to 4.
            if (chno == 1) return lblCH1error;
            else if (chno == 2) return lblCH2error;
            else if (chno == 3) return lblCH3error;
            else if (chno == 4) return lblCH4error;
            else return null;
        }

        /// <summary>
        /// Counts from 0, unlike GUI_SetCHxNameInfo: chx 0 reads CH1's label and chx 3 reads CH4's.
        /// Any other value returns an "Invalid chx" text instead of throwing.
        /// </summary>
        public string GUI_GetCHxNameInfo(int chx)
        {
            if (chx == 0) return lblCH1Name.Text;
            else if (chx == 1) return lblCH2Name.Text;
            else if (chx == 2) return lblCH3Name.Text;
            else if (chx == 3) return lblCH4Name.Text;
            else return string.Format("Invalid chx {0}", chx);
        }

        // set the channel info String 
        public void GUI_SetCHxNameInfo(int chx, string nametxt)
        {
            // Counts from 1; numbers outside 1 to 4 change nothing.
            if (chx == 1) lblCH1Name.Text = nametxt;
            if (chx == 2) lblCH2Name.Text = nametxt;
            if (chx == 3) lblCH3Name.Text = nametxt;
            if (chx == 4) lblCH4Name.Text = nametxt;
        }

        // mouse enter event set ydiv as destination 
        private void lblCH1YDiv_MouseEnter(object sender, EventArgs e)
        {
            // mouse wheel for setting ydiv
            theScopeView.Settings.TheMouseWheelMode = PSDScope_Settings.MouseWheelMode.CH1_YDIV;
        }

        /// <summary>
        /// The designer wires each YDIV label's MouseLeave to SetMousewheelMode_OFF, so this wheel
        /// mode lasts only while the pointer is over the label.
        /// </summary>
        private void lblCH2YDiv_MouseEnter(object sender, EventArgs e)
        {
            // mouse wheel for setting ydiv
            theScopeView.Settings.TheMouseWheelMode = PSDScope_Settings.MouseWheelMode.CH2_YDIV;
        }

        private void lblCH3YDiv_MouseEnter(object sender, EventArgs e)
        {
            // mouse wheel for setting ydiv
            theScopeView.Settings.TheMouseWheelMode = PSDScope_Settings.MouseWheelMode.CH3_YDIV;
        }

        private void lblCH4YDiv_MouseEnter(object sender, EventArgs e)
        {
            // mouse wheel for setting ydiv
            theScopeView.Settings.TheMouseWheelMode = PSDScope_Settings.MouseWheelMode.CH4_YDIV;
        }






        /// <summary>
        /// The "Select channel source" item is shown only while SCOPE_StateIsOff is true; the other
        /// items stay visible.
        /// </summary>
        private void cmCH_Opening(object sender, CancelEventArgs e)
        {
            menSetCHxSrc.Visible = theScopeView.Settings.SCOPE_StateIsOff;
        }




        /// <summary>
        /// Because the colour buttons share one context menu, hovering must record the channel
        /// before a right-click opens the menu. The header item also takes that channel's colour
        /// and name.
        /// </summary>
        private void btnCH1Color_MouseEnter(object sender, EventArgs e)
        {
            // keep the ch number in the Tag field
            menCHX.Tag = 1;
            menCHX.BackColor = btnCH1Color.BackColor;
            menCHX.Text = ("CH 1");
        }

        private void btnCH2Color_MouseEnter(object sender, EventArgs e)
        {
            menCHX.Tag = 2;
            menCHX.BackColor = btnCH2Color.BackColor;
            menCHX.Text = ("CH 2");
        }

        private void btnCH3Color_MouseEnter(object sender, EventArgs e)
        {
            menCHX.Tag = 3;
            menCHX.BackColor = btnCH3Color.BackColor;
            menCHX.Text = ("CH 3");
        }

        private void btnCH4Color_MouseEnter(object sender, EventArgs e)
        {
            menCHX.Tag = 4;
            menCHX.BackColor = btnCH4Color.BackColor;
            menCHX.Text = ("CH 4");
        }


        /// <summary>
        /// Reads back the channel stored by the hover handlers. Before any colour button has been
        /// hovered, Tag is null and 0 is returned. The cast unboxes an int, so Tag may hold only an
        /// int.
        /// </summary>
        private int CM_GetCHx
        {
            get
            {
                if (menCHX.Tag == null) return 0;
                else return (int)menCHX.Tag;
            }
        }


        private void menSetCHxLineColor_Click(object sender, EventArgs e)
        {
            // This and the menu handlers below all act on the channel returned by CM_GetCHx.
            theScopeView.GUI_SelectChannelColor(CM_GetCHx);
        }

        private void menSetCHxSrc_Click(object sender, EventArgs e)
        {
            Select_CHxSource(CM_GetCHx);
        }

        private void menResetCH_Click(object sender, EventArgs e)
        {
            // Passes the hovered channel to Settings; no repaint is requested here.
            theScopeView.Settings.CH_ResetSourceObjfromCH(CM_GetCHx);
        }

        private void menSetModeDC_Click(object sender, EventArgs e)
        {
            // The mode items reuse CH_SetMode, so the row's mode button text and the repaint
            // follow just as with the button.
            CH_SetMode(CM_GetCHx, eScopeChMode.DC);
        }

        private void SetModeAC_Click(object sender, EventArgs e)
        {
            CH_SetMode(CM_GetCHx, eScopeChMode.AC);
        }

        private void setModeDig_Click(object sender, EventArgs e)
        {
            CH_SetMode(CM_GetCHx, eScopeChMode.DIG);
        }

        private void SetModeGND_Click(object sender, EventArgs e)
        {
            CH_SetMode(CM_GetCHx, eScopeChMode.GND);
        }

        private void SetModeOff_Click(object sender, EventArgs e)
        {
            CH_SetMode(CM_GetCHx, eScopeChMode.OFF);
        }

        private void setDIGmaskUserInput_Click(object sender, EventArgs e)
        {
            // The channel is read once and used for the title, the prefill and the final store.
            int chx = CM_GetCHx;
            // The current mask is prefilled as four upper-case hex digits, so 255 gives "00FF".
            PSDgui_InputBox bx = new PSDgui_InputBox(string.Format("Input display bit mask CH {0}", chx),
                "bit mask (hex) 0x0000 ... 0xFFFF", theScopeView.Settings.CHx(chx).BitMask.ToString("X4"), ePSDInputBoxMode.uintvalue);
            // Cancelling the dialog leaves the mask unchanged.
            if (bx.ShowDialog() == DialogResult.OK)
            {
                CH_SetBitMask(chx, bx.asUIntValue);
            }
        }

        private void setDIGmask0xFFFF_Click(object sender, EventArgs e)
        {
            CH_SetBitMask(CM_GetCHx, 0xFFFF);
        }

        private void setDIGmask0x0001_Click(object sender, EventArgs e)
        {
            CH_SetBitMask(CM_GetCHx, 0x0001);
        }

        private void menResetOffset_Click(object sender, EventArgs e)
        {
            // Unlike a left click on the offset button, this path does not call ScopeUpdate.
            theScopeView.Settings.CHx(CM_GetCHx).Offset_Reset();
        }

        private void llinewidth1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The width is only stored; no repaint is requested here.
            theScopeView.Settings.CHx(CM_GetCHx).LineWidth = 1;
        }

        private void linewidth2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            theScopeView.Settings.CHx(CM_GetCHx).LineWidth = 2;
        }

        private void linewidth3ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            theScopeView.Settings.CHx(CM_GetCHx).LineWidth = 3;
        }





        // mouse wheel events for setting offset channel
        private void btnCH1SetOffset0_MouseEnter(object sender, EventArgs e)
        {
            // MouseLeave is wired to SetMousewheelMode_OFF, as on the YDIV labels, so wheel input
            // targets this channel's offset only while the pointer is over the button.
            theScopeView.Settings.TheMouseWheelMode = PSDScope_Settings.MouseWheelMode.CH1_Offset;
        }

        private void btnCH2SetOffset0_MouseEnter(object sender, EventArgs e)
        {
            theScopeView.Settings.TheMouseWheelMode = PSDScope_Settings.MouseWheelMode.CH2_Offset;
        }


        private void btnCH3SetOffset0_MouseEnter(object sender, EventArgs e)
        {
            theScopeView.Settings.TheMouseWheelMode = PSDScope_Settings.MouseWheelMode.CH3_Offset;
        }


        private void btnCH4SetOffset0_MouseEnter(object sender, EventArgs e)
        {
            theScopeView.Settings.TheMouseWheelMode = PSDScope_Settings.MouseWheelMode.CH4_Offset;
        }


        private void SetMousewheelMode_OFF(object sender, EventArgs e)
        {
            // Shared MouseLeave handler of every YDIV label and offset button.
            theScopeView.Settings.TheMouseWheelMode = PSDScope_Settings.MouseWheelMode.off;
        }




    }
}
