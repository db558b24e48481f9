/*
 * Hosts a scope display as a docked user control: a picture box that PSDScope_Settings paints, a
 * bottom tool strip with start/stop, zoom, marker and screenshot buttons, and two context menus
 * for channel and scope actions. Nearly every handler forwards to the one shared settings object
 * and then calls RePaint. RePaint queues a redraw of the picture box and lets settings update the
 * mode label and step its state machine. The zoom state (factor, steps, start) lives in settings
 * but is driven from here. The settings and channel side views are swapped into a panel of the
 * owning PSD_OPT_MainView.
 */
using ValreTro;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace DorveRel
{
    /// <summary>
    /// Each instance creates its own settings object and the two side views, and passes itself to
    /// each of their constructors.
    /// </summary>
    public class PSDScope_TheView : UserControl
    {


        #region === PUBLIC =================================================



        /// <summary>
        /// Owning main view, set once in the constructor. It supplies the panel the side views dock
        /// into, the status checked before starting, and the show-mode switch used by the toolbar
        /// buttons.
        /// </summary>
        private PSD_OPT_MainView theOptView;
        private PSDScope_SettingsView theSettingsView;
        private PSDScope_CHxView theChannelView;
        /// <summary>
        /// Central state for channels, zoom, markers and drawing. RePaint and the resize handler
        /// test it for null, so they skip their settings work until the constructor has set it.
        /// </summary>
        private PSDScope_Settings settings;

        /// <summary>
        /// Re-parents this control into p and fills it. BringToFront raises it above any sibling
        /// already docked in p, so calling this again brings the scope back to the top.
        /// </summary>
        public void GUI_ShowScope(Control p)
        {
            Parent = p;
            Dock = DockStyle.Fill;
            BringToFront();
        }

        /// <summary>
        /// Hides the channel view first, then docks the settings view into the main view's left
        /// split panel. The two side views share that panel, and only one is shown at a time.
        /// </summary>
        public void GUI_ShowSettingsView()
        {
            theChannelView.Hide();
            theSettingsView.Parent = theOptView.scLeft.Panel2;
            theSettingsView.Dock = DockStyle.Fill;
            theSettingsView.Show();
            theSettingsView.BringToFront();
        }

        /// <summary>
        /// Mirror of GUI_ShowSettingsView for the channel view. The hide-then-show pair on tsLUtop
        /// turns that tool strip of the main view off and on again, which makes it lay out and draw
        /// anew.
        /// </summary>
        public void GUI_ShowChannelView()
        {
            theSettingsView.Hide();
            theOptView.tsLUtop.Hide();
            theOptView.tsLUtop.Show();
            theChannelView.Parent = theOptView.scLeft.Panel2;
            theChannelView.Dock = DockStyle.Fill;
            theChannelView.Show();
            theChannelView.BringToFront();
        }

        public void GUI_HideScopeSettings()
        {
            theSettingsView.Hide();
        }


        /// <summary>
        /// The wheel handler is attached in the constructor rather than the designer, and passes
        /// the event unchanged to settings.
        /// </summary>
        private void MOUSE_EventWheel(object sender, MouseEventArgs e) { settings.MOUSE_EventWheel(e); }


        /// <summary>
        /// Read-only accessors to the owned objects. None of them can be replaced after
        /// construction, because the fields are only assigned in the constructor.
        /// </summary>
        public PSD_OPT_MainView TheOptView => theOptView;
        public PSDScope_Settings Settings => settings;
        public PSDScope_SettingsView TheSettingsView => theSettingsView;
        public PSDScope_CHxView TheChannelView => theChannelView;
        #endregion === PUBLIC ==============================================

        #region === PRIVAT ==============================================

        /// <summary>
        /// Holds designer components that need disposal; it is filled by InitializeComponent and
        /// released in Dispose.
        /// </summary>
        IContainer components = null;

        /// <summary>
        /// Order matters. The controls are created first, then settings and the side views receive
        /// this control. Settings must exist before the wheel hook and before ACTION_Zoom, which
        /// writes the zoom fields and repaints. GUI_Init runs last, so its zoom tooltip reads the
        /// reset factor.
        /// </summary>
        public PSDScope_TheView(Control parentCtrl, PSD_OPT_MainView theoptview)
        {
            InitializeComponent();
            theOptView = theoptview;
            settings = new PSDScope_Settings(this);
            theSettingsView = new PSDScope_SettingsView(this);
            theChannelView = new PSDScope_CHxView(this);
            GUI_ShowScope(parentCtrl);
            scopeCtrl.MouseWheel += MOUSE_EventWheel;
            ACTION_Zoom(eZoomAction.ResetZoomTo1);
            GUI_Init();
        }


        /// <summary>
        /// Sets the tooltips in code. The zoom button's tooltip comes from GUI_ZoomText so it shows
        /// the current factor, and GUI_SetZoomButtons rewrites it on every zoom change.
        /// </summary>
        public void GUI_Init()
        {
            btnScope_StartStop.ToolTipText = "Start Stop Scope";
            btnZoom.ToolTipText = GUI_ZoomText();
            btnZoomLeft.ToolTipText = "<- Move view to left";
            btnZoomRight.ToolTipText = "Move view to right ->";
            btnScopeSettings.ToolTipText = "Left: Show scope mode settings view" + Environment.NewLine + "Right: Show scope context menu";
            btnChannelSettings.ToolTipText = "Left: Show scope channel settings view" + Environment.NewLine + "Right: Show scope channel context menu";
            btnSetMarker1.ToolTipText = "Set marker M1";
            btnSetMarker2.ToolTipText = "Set marker M2";
            btnClearMarker.ToolTipText = "Clear marker M1 & M2";
        }

        /// <summary>
        /// Example: with Zoom_Factor 4 the first line reads "Zoom x 4", followed by the three
        /// mouse-button hints on separate lines.
        /// </summary>
        public string GUI_ZoomText() { return "Zoom x " + settings.Zoom_Factor.ToString() + Environment.NewLine + "Left:  Increase Zoom level 1x,2x,4x,8x" + Environment.NewLine + "Right: Decrease Zoom level 1x,2x,4x,8x" + Environment.NewLine + "Mid: set to Zoom 1x"; }

        /// <summary>
        /// Invalidate only queues a paint of the picture box; the drawing itself happens later in
        /// scopeCtrl_Paint. The label update and the state machine step run on every call, so any
        /// caller of RePaint also advances the state machine. Exceptions go to the debug output and
        /// are swallowed, so a failed refresh does not break the event that asked for it.
        /// </summary>
        public void RePaint()
        {
            try
            {
                scopeCtrl.Invalidate();
                if (settings != null)
                {
                    settings.GUI_SetRunModeInfo(lblScopeMode);
                    settings.GUI_DoStateMachine();
                }
            }
            catch (Exception e) { Debug.WriteLine(e.Message); }

        }

        private void lblScopeMode_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
            }
            else if (e.Button == MouseButtons.Right)
            {
            }
        }
        /// <summary>
        /// Hands all drawing to settings along with the paint args and this control. An exception
        /// is written to the debug output and swallowed.
        /// </summary>
        private void scopeCtrl_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                settings.Paint_Scope(e, this);
            }
            catch (Exception f) { Debug.WriteLine(f.Message); }
        }

        /// <summary>
        /// A resize triggers a full RePaint so the scope is redrawn at the new size. This is
        /// skipped while settings is still null.
        /// </summary>
        private void PSDScope_TheView_SizeChanged(object sender, EventArgs e)
        {
            if (settings != null)
            {
                try
                {
                    RePaint();
                }
                catch (Exception f) { Debug.WriteLine(f.Message); }
            }

        }


        /// <summary>
        /// Opens the colour picker only while the scope is running; in any other state the call
        /// does nothing.
        /// </summary>
        public void GUI_CH_SelectColorOrObject(int chno)
        {
            if (settings.SCOPE_StateIsRunning)
                GUI_SelectChannelColor(chno);
        }


        /// <summary>
        /// Opens the colour dialog seeded with the channel's current LineColor and stores the
        /// result through CH_SetColor. RePaint queues the redraw, and Update asks this control to
        /// paint its invalid areas at once.
        /// </summary>
        public void GUI_SelectChannelColor(int chno)
        {
            settings.CH_SetColor(chno, PSD_core.GUI_SelectColor(settings.CHx(chno).LineColor));
            RePaint();
            Update();
        }

        /// <summary>
        /// Left switches the main view to the channel view. Right opens the channel menu at the
        /// cursor and sets the info item's check mark from the current flag. Middle opens the value
        /// screen.
        /// </summary>
        private void btnChannelSettings_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                TheOptView.GUI_SetOptShowMode(eOptShowMode.ScopeChannelView);
            }
            else if (e.Button == MouseButtons.Right)
            {
                cmCH.Show(Cursor.Position.X, Cursor.Position.Y);
                menShowChannelInfo.Checked = Settings.GUI_CHInfosVisible;
            }
            else if (e.Button == MouseButtons.Middle)
            {
                settings.GUI_ShowValueScreen();
            }
        }

        /// <summary>
        /// Only flips the flag. The check mark is refreshed the next time the menu is opened from
        /// btnChannelSettings_MouseDown.
        /// </summary>
        private void menShowChannelInfo_Click(object sender, EventArgs e) { Settings.GUI_CHInfosVisible = !Settings.GUI_CHInfosVisible; }
        /// <summary>
        /// Channel numbers here are 1-based, CH1 to CH4, as CHx expects.
        /// </summary>
        private void setLineColorToolStripMenuItem_Click(object sender, EventArgs e) { GUI_SelectChannelColor(1); }
        private void menCH2_SetLineColor_Click(object sender, EventArgs e) { GUI_SelectChannelColor(2); }
        private void menCH3_SetLineColor_Click(object sender, EventArgs e) { GUI_SelectChannelColor(3); }
        private void menCH4_SetLineColor_Click(object sender, EventArgs e) { GUI_SelectChannelColor(4); }

        /// <summary>
        /// Writes the width straight into the channel object and repaints. The menus only offer
        /// widths 1 and 3.
        /// </summary>
        private void SetCHxLineWidth(int chx, int linewidth)
        {
            settings.CHx(chx).LineWidth = linewidth;
            RePaint();
        }
        private void setLineWidth1defaultToolStripMenuItem_Click(object sender, EventArgs e) { SetCHxLineWidth(1, 1); }

        private void menCH1_SetLineWidth3_Click(object sender, EventArgs e)
        {
            SetCHxLineWidth(1, 3);

        }

        private void menCH2_SetLineWidth_Click(object sender, EventArgs e) { SetCHxLineWidth(2, 1); }
        private void menCH2_SetLineWidth3_Click(object sender, EventArgs e)
        {
            SetCHxLineWidth(2, 3);
        }

        private void menCH3_SetLineWidth_Click(object sender, EventArgs e) { SetCHxLineWidth(3, 1); }
        /// <summary>
        /// The item that triggers this handler is named menCH4_SetLineWidth3, but it sits in the
        /// CH3 submenu.
        /// </summary>
        private void menCH3_SetLineWidth3_Click(object sender, EventArgs e)
        {
            SetCHxLineWidth(3, 3);
        }

        private void menCH4_SetLineWidth_Click(object sender, EventArgs e) { SetCHxLineWidth(4, 1); }
        private void menCH4_SetLineWidth3_Click(object sender, EventArgs e)
        {
            SetCHxLineWidth(4, 3);
        }

        /// <summary>
        /// Each offset item acts on one fixed channel through the CH1..CH4 properties rather than
        /// CHx.
        /// </summary>
        private void setOffset0defaultToolStripMenuItem_Click(object sender, EventArgs e) { settings.CH1.Offset_Reset(); }
        private void menCH2_SetOffset_Click(object sender, EventArgs e) { settings.CH2.Offset_Reset(); }
        private void menCH3_SetOffset_Click(object sender, EventArgs e) { settings.CH3.Offset_Reset(); }
        private void menCH4_SetOffset_Click(object sender, EventArgs e) { settings.CH4.Offset_Reset(); }



        /// <summary>
        /// The hide and DC handlers call no RePaint themselves, unlike the colour and width
        /// handlers.
        /// </summary>
        private void hideThisChannelToolStripMenuItem_Click(object sender, EventArgs e) { settings.CH1.MODE_SetOFF(); }
        private void menCH2_Hide_Click(object sender, EventArgs e) { settings.CH2.MODE_SetOFF(); }
        private void menCH3_Hide_Click(object sender, EventArgs e) { settings.CH3.MODE_SetOFF(); }
        private void menCH4_Hide_Click(object sender, EventArgs e) { settings.CH4.MODE_SetOFF(); }



        private void setDCChannelModeToolStripMenuItem_Click(object sender, EventArgs e) { settings.CH1.MODE_SetDC(); }
        private void menCH2_DC_Click(object sender, EventArgs e) { settings.CH2.MODE_SetDC(); }
        private void menCH3_DC_Click(object sender, EventArgs e) { settings.CH3.MODE_SetDC(); }
        private void menCH4_DC_Click(object sender, EventArgs e) { settings.CH4.MODE_SetDC(); }

        /// <summary>
        /// Left switches the main view to the scope settings view; right opens the scope menu at
        /// the cursor. The button's Click handler also repaints.
        /// </summary>
        private void btnScopeSettings_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                TheOptView.GUI_SetOptShowMode(eOptShowMode.ScopeSettingsView);
            }
            else if (e.Button == MouseButtons.Right)
            {
                cmScope.Show(Cursor.Position.X, Cursor.Position.Y);
            }
        }

        /// <summary>
        /// Left goes through DO_StartScope, which checks the status and configuration and then
        /// toggles. Right and middle call settings.DO_StopScope directly.
        /// </summary>
        private void btnScope_StartStop_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left) DO_StartScope();
            else if (e.Button == MouseButtons.Right) { settings.DO_StopScope(); }
            else if (e.Button == MouseButtons.Middle) { settings.DO_StopScope(); }
        }

        /// <summary>
        /// Settings chooses the source object for the given 1-based channel.
        /// </summary>
        private void menCH1_SetSource_Click(object sender, EventArgs e) { settings.CH_SelectObj(1); }
        private void menCH2_SetSource_Click(object sender, EventArgs e) { settings.CH_SelectObj(2); }
        private void menCH3_SetSource_Click(object sender, EventArgs e) { settings.CH_SelectObj(3); }
        private void menCH4_SetSource_Click(object sender, EventArgs e) { settings.CH_SelectObj(4); }




        private void scopeCtrl_MouseLeave(object sender, EventArgs e) { settings.MOUSE_InCtrl = false; }


        private void showValuesDialogToolStripMenuItem_Click(object sender, EventArgs e) { settings.GUI_ShowValueScreen(); }

        /// <summary>
        /// Each helper returns true once it recognises its button, so only one runs per press.
        /// Buttons other than left, right and middle fall through all three.
        /// </summary>
        private void scopeCtrl_MouseDown(object sender, MouseEventArgs e)
        {
            if (DO_MouseLeftDown(e)) return;
            if (DO_MouseRightDown(e)) return;
            if (DO_MouseMiddleDown(e)) return;
        }

        /// <summary>
        /// Priority order: a pending M1 placement wins over M2, and both win over panning. Example:
        /// with no marker pending and Zoom_Factor 2, a left click moves the window one step left
        /// through ZOOM_Moveto(true). The method returns true even when nothing was done, which
        /// still ends the chain.
        /// </summary>
        private bool DO_MouseLeftDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return false;

            if (settings.Set_Marker1)
            {
                settings.M1_SetPtrArray();
                settings.M1_ToggleState();
                RePaint();
            }
            else
            if (settings.Set_Marker2)
            {
                settings.M2_SetPtrArray();
                settings.M2_ToggleState();
                RePaint();
            }
            else
            if (settings.Zoom_Factor > 1) { ZOOM_Moveto(true); }



            return true;
        }
        /// <summary>
        /// A right click pans one step right, but only while zoomed in.
        /// </summary>
        private bool DO_MouseRightDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right) return false;
            if (settings.Zoom_Factor > 1) { ZOOM_Moveto(false); }
            return true;
        }

        private bool DO_MouseMiddleDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Middle) return false;
            return true;
        }

        /// <summary>
        /// Only the left button opens the colour dialog; Update then paints at once. The grid
        /// colour handler below works the same way.
        /// </summary>
        private void menSetBackgroundColor_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left) { settings.GUI_SelectBackColor(); Update(); }
        }
        private void menSetGridColor_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left) { settings.GUI_SelectGridColor(); Update(); }
        }

        /// <summary>
        /// Tests the buttons through PSD_core helpers instead of e.Button. The three checks are
        /// separate ifs, not an else chain.
        /// </summary>
        private void btnZoom_MouseDown(object sender, MouseEventArgs e)
        {
            if (PSD_core.MB_LEFT())
                ACTION_Zoom(eZoomAction.IncreaseZoom);
            if (PSD_core.MB_MIDDLE())
                ACTION_Zoom(eZoomAction.ResetZoomTo1);
            if (PSD_core.MB_RIGHT())
                ACTION_Zoom(eZoomAction.DecreaseZoom);
        }


        /// <summary>
        /// Both arrow buttons react to the left button only, and each press pans one step.
        /// </summary>
        private void btnZoomLeft_MouseDown(object sender, MouseEventArgs e) { if (PSD_core.MB_LEFT()) ZOOM_Moveto(true); }
        private void btnZoomRight_MouseDown(object sender, MouseEventArgs e) { if (PSD_core.MB_LEFT()) ZOOM_Moveto(false); }
        /// <summary>
        /// Moves the zoom window one step and wraps around at both ends: left from 0 jumps to
        /// Zoom_Steps, and right from Zoom_Steps jumps to 0. Example: at factor 2 Zoom_Steps is 2,
        /// so going right the start runs 0,1,2,0 and going left it runs 0,2,1,0. The start pointer
        /// is then recomputed from the new start before repainting.
        /// </summary>
        private void ZOOM_Moveto(bool left)
        {
            uint maxstart = settings.Zoom_Steps;
            if (left)
                if (settings.Zoom_Start != 0)
                    settings.Zoom_Start--;
                else
                    settings.Zoom_Start = maxstart;

            else
                if (settings.Zoom_Start < maxstart)
                settings.Zoom_Start++;
            else
                settings.Zoom_Start = 0;
            settings.ZOOM_Calc_StartArrPtr();
            RePaint();
        }


        /// <summary>
        /// Starting from the reset value 1, the factor goes 1, 2, 4, 8. Zoom_Steps is set to
        /// factor*2-2, the largest start ZOOM_Moveto allows. Increasing from 8 wraps to 1, while
        /// decreasing stops at 1. Example: increasing from 2 gives factor 4 and steps 6, so the
        /// start can range from 0 to 6. Every branch resets Zoom_Start to 0 and ends in
        /// GUI_SetZoomButtons.
        /// </summary>
        public void ACTION_Zoom(eZoomAction za)
        {
            if (za == eZoomAction.ResetZoomTo1)
            {
                settings.Zoom_Factor = 1;
                settings.Zoom_Start = 0;
                settings.Zoom_Steps = 0;
                GUI_SetZoomButtons();
            }
            else
            if (za == eZoomAction.IncreaseZoom)
            {
                if (settings.Zoom_Factor < 8)
                {
                    settings.Zoom_Factor *= 2;
                    settings.Zoom_Steps = settings.Zoom_Factor * 2 - 2;
                }
                else
                {
                    settings.Zoom_Factor = 1;
                    settings.Zoom_Steps = 0;
                }
                settings.Zoom_Start = 0;
                GUI_SetZoomButtons();
            }
            else
            if (za == eZoomAction.DecreaseZoom)
            {
                if (settings.Zoom_Factor >= 2)
                {
                    settings.Zoom_Factor /= 2;
                    settings.Zoom_Steps = settings.Zoom_Factor * 2 - 2;
                }
                else
                {
                    settings.Zoom_Factor = 1;
                    settings.Zoom_Steps = 0;
                }
                settings.Zoom_Start = 0;
                GUI_SetZoomButtons();

            }
        }

        /// <summary>
        /// At factor 1 both pan buttons are disabled because there is nothing to pan. Otherwise
        /// enablement follows Zoom_Start as written here. Callers reset the start to 0 first, so at
        /// factor 4 left is enabled (0 &lt; 1) and right too (0 &lt;= 7). The button text becomes,
        /// for example, "Z4", and the start pointer is recomputed before repainting.
        /// </summary>
        private void GUI_SetZoomButtons()
        {
            btnZoom.Text = string.Format("Z{0}", settings.Zoom_Factor);
            btnZoom.ToolTipText = GUI_ZoomText();
            if (settings.Zoom_Factor == 1)
            {
                btnZoomLeft.Enabled = false;
                btnZoomRight.Enabled = false;
            }
            else
            {
                btnZoomLeft.Enabled = settings.Zoom_Start < 1;
                btnZoomRight.Enabled = settings.Zoom_Start <= (settings.Zoom_Factor * 2) - 1;
            }
            settings.ZOOM_Calc_StartArrPtr();
            RePaint();
        }

        /// <summary>
        /// True for ScopeOff and ScopeLogo, false for every other run mode.
        /// </summary>
        public bool RunModeIsNotSelected() { if (settings.ScopeRunMode == eScopeMode.ScopeOff) return true; else if (settings.ScopeRunMode == eScopeMode.ScopeLogo) return true; else return false; }

        /// <summary>
        /// Does nothing unless the main view reports OPT_IS_ACTIVE. If no run mode is selected, it
        /// first reloads the last used settings file and shows the settings view. If the mode is
        /// still unselected after that, it creates a warning dialog and returns. Otherwise it
        /// toggles: it starts when the scope state is off and stops in any other state.
        /// </summary>
        public void DO_StartScope()
        {
            if (!theOptView.ActualStatus.OPT_IS_ACTIVE) return;


            if (settings.SCOPE_RunModeIsNotSelected)
            {
                settings.LOAD_ScopeSettings(settings.PATH_ScopeSettings, false);
                TheOptView.GUI_SetOptShowMode(eOptShowMode.ScopeSettingsView);
                if (settings.SCOPE_RunModeIsNotSelected)
                {
                    PSDgui_MsgDlg msgdlg = new PSDgui_MsgDlg(MessageBoxIcon.Warning, "Couldn't start scope", Environment.NewLine + "No valid configuration !" + Environment.NewLine + Environment.NewLine + "Please config scope", 4);
                    return;
                }
            }

            if (settings.SCOPE_StateIsOff)
                settings.DO_StartScope(theOptView);
            else
                settings.DO_StopScope();
        }


        /// <summary>
        /// Collects the current settings, writes them to project slot 1 and sets the core's dirty
        /// flag. The slot 2 handler below differs only in the slot number.
        /// </summary>
        private void saveSettingsToProjectSet1ToolStripMenuItem_MouseDown(object sender, MouseEventArgs e)
        {
            settings.Set_SaveSettings();
            settings.SAVE_ScopeSettings(settings.GET_Project_Settings_Path(1));
            theOptView.TheCore.SetDirtyFlag();

        }
        private void saveSettingsToProjectSet2ToolStripMenuItem_MouseDown(object sender, MouseEventArgs e)
        {
            settings.Set_SaveSettings();
            settings.SAVE_ScopeSettings(settings.GET_Project_Settings_Path(2));
            theOptView.TheCore.SetDirtyFlag();

        }


        /// <summary>
        /// Loads slot 1 and then refreshes the user units without auto-scaling. The handler below
        /// does the same for slot 2, despite its name.
        /// </summary>
        private void loadProjectSettings1ToolStripMenuItem_MouseDown(object sender, MouseEventArgs e)
        {
            settings.LOAD_ScopeSettings(settings.GET_Project_Settings_Path(1), false);
            GUI_RefreshUserUnit(false);
        }
        private void loadProjectSettings1ToolStripMenuItem1_MouseDown(object sender, MouseEventArgs e)
        {
            settings.LOAD_ScopeSettings(settings.GET_Project_Settings_Path(2), false);
            GUI_RefreshUserUnit(false);
        }

        private void evtSaveSettingsAs(object sender, EventArgs e) { settings.SAVE_Scope_Settings_File(); }

        private void evtLoadSettings(object sender, EventArgs e)
        {
            settings.SelectAndLoad_ScopeSettings_File();
            GUI_RefreshUserUnit(false);
        }

        /// <summary>
        /// Unlike the other load handlers, this one does not call GUI_RefreshUserUnit afterwards.
        /// </summary>
        private void evtLoadLastUsedSettings(object sender, MouseEventArgs e)
        {
            settings.LOAD_ScopeSettings(settings.PATH_ScopeSettings, false);
        }


        /// <summary>
        /// Channels are numbered 1 to 4. Auto-scale runs for a channel only when doAutoScale is set
        /// and UU_RefreshValues returned true for that channel. The channel infos are updated once
        /// at the end in either case.
        /// </summary>
        public void GUI_RefreshUserUnit(bool doAutoScale)
        {
            for (int i = 1; i <= 4; i++)
                if (settings.CHx(i).UU_RefreshValues(theOptView.ActualStatus))
                    if (doAutoScale)
                        settings.YDIV_AutoScale_Channel(i);
            settings.GUI_UpdateChInfos(false);
        }

        /// <summary>
        /// Runs each time the scope menu opens. The test-value submenu follows a PSD_core user
        /// flag. The items that load settings or a saved measurement are shown only while the scope
        /// is off; the reload item stays visible.
        /// </summary>
        private void cmScope_Opening(object sender, CancelEventArgs e)
        {
            menTestModes.Visible = PSD_core.UserIsPrinorex;
            bool b = settings.SCOPE_StateIsOff;
            menLoadSavedMeasurement.Visible = b;
            menLoadLastUsedSettings.Visible = b;
            menLoadProjectSettings1.Visible = b;
            menLoadProjectSettings2.Visible = b;
            menLoadSettingsDlg.Visible = b;
        }



        private void scopeCtrl_MouseMove(object sender, MouseEventArgs e) { settings.GUI_ShowMousePositionInfo(e); }
        /// <summary>
        /// The flag is set before the value and marker displays are refreshed. On leaving, it is
        /// cleared and the cursor text reset before the same refresh.
        /// </summary>
        private void scopeCtrl_MouseEnter(object sender, EventArgs e)
        {
            settings.MouseInside = true;
            settings.GUI_ShowChValues();
            settings.GUI_UpdateChMarkerInfo();
        }
        private void scopeCtrl_MouseLeave_1(object sender, EventArgs e)
        {
            settings.MouseInside = false;
            settings.GUI_SetCursorText();
            settings.GUI_ShowChValues();
            settings.GUI_UpdateChMarkerInfo();
        }

        /// <summary>
        /// Left and right choose between the two clipboard copy variants. The tooltip describes
        /// left as scope plus settings and right as the scope view only.
        /// </summary>
        private void btnScreenShot_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left) settings.GUI_CopyToClipboard();
            if (e.Button == MouseButtons.Right) settings.GUI_CopyToClipboard2();

        }
        /// <summary>
        /// Only toggles the marker state and does not repaint, unlike btnClearMarker.
        /// </summary>
        private void btnSetMarker1_MouseDown(object sender, MouseEventArgs e)
        {

            settings.M1_ToggleState();

        }

        private void btnSetMarker2_MouseDown(object sender, MouseEventArgs e)
        {

            settings.M2_ToggleState();

        }

        /// <summary>
        /// Resets both markers, clears the cursor text and repaints.
        /// </summary>
        private void btnClearMarker_MouseDown(object sender, MouseEventArgs e)
        {

            settings.Mx_ResetMarker();
            settings.GUI_SetCursorText();
            RePaint();

        }

        /// <summary>
        /// Each test item fills the channels through settings with fixed arguments. Their parent
        /// menu is shown only for the user flag checked in cmScope_Opening.
        /// </summary>
        private void Test1_Click(object sender, EventArgs e) { settings.Init_TestMode1(0, 40.0); }
        private void Test2_Click(object sender, EventArgs e) { settings.Init_TestMode1(0, 200.0); }
        private void Test3_Click(object sender, EventArgs e) { settings.Init_TestMode1(200, 25.0); }
        private void Test4_Click(object sender, EventArgs e) { settings.Init_TestMode1(300, 0.5); }
        private void Test5_Click(object sender, EventArgs e) { settings.Init_TestMode2(0); }

        private void evtLoadSavedMeasurement(object sender, EventArgs e) { settings.LoadMeasurement(); }

        private void menReloadLastMeasurement_Click(object sender, EventArgs e) { settings.ReLoadMeasurement(); }

        /// <summary>
        /// The measurement is saved together with the user-unit name of the main view's working
        /// axis.
        /// </summary>
        private void evtSaveMeasurement(object sender, EventArgs e) { settings.SaveMeasurement(theOptView.ActualStatus.Axis_UserUnit(theOptView.ActualStatus.WorkingAxis).Get_UserUnit_Name); }

        /// <summary>
        /// Returns true when the command was recognised. Only the OFFCH prefix is handled, and the
        /// match is case-sensitive; any other command returns false.
        /// </summary>
        internal bool CMD_Interpreter(string cmd)
        {
            
            if (cmd.StartsWith("OFFCH")) { return CMD_OFFCH(cmd); }
           

            return false;
        }

        /// <summary>
        /// Strips the five-character prefix and splits at '='. Example: "OFFCH1=-100" gives channel
        /// 1 and value -100, which are passed to Offset_Modify with true. A number that fails to
        /// parse becomes 0, and channels outside 1..4 are ignored. The command still counts as
        /// handled and returns true, even with no '=' at all.
        /// </summary>
        internal bool CMD_OFFCH(string cmd)
        {
            // example : OFFCH1=-100
            string[] sp = cmd.Substring(5).Split("=".ToCharArray());
            if (sp.Length > 1)
            {
                int i=0;
                try { i = int.Parse(sp[0]); } catch { }
                int o = 0;
                try { o = int.Parse(sp[1]); } catch { }
                if (i>0 && i<5)settings.CHx(i).Offset_Modify(true,o);
            }

            return true; 
        }


        /// <summary>
        /// Puts "0;1;...;399;" on the clipboard, with a trailing separator.
        /// </summary>
        private void menCB400_1_Click(object sender, EventArgs e)
        {
            string s = "";
            for (int i = 0; i < 400; i++) s += i.ToString() + ";";
            Clipboard.SetText(s);
        }



        /// <summary>
        /// Writes sin(i/24) for i from 0 to 399. The values use the current culture's number
        /// format, so the decimal separator can differ between machines.
        /// </summary>
        private void menCB400_2_Click(object sender, EventArgs e)
        {
            string s = "";
            for (int i = 0; i < 400; i++) s += Math.Sin(i / 24.0).ToString() + ";";
            Clipboard.SetText(s);

        }

        /// <summary>
        /// Writes each of 0..99 ten times in a row, 1000 values in all, each followed by ';'.
        /// </summary>
        private void menCB1000_1_Click(object sender, EventArgs e)
        {
            string s = "";
            for (int i = 0; i < 100; i++)
            {
                for (int j = 0; j < 10; j++)
                {
                    s += i.ToString() + ";";

                }
            }
            Clipboard.SetText(s);

        }



        /// <summary>
        /// WinForms raises this after the same button's MouseDown handler; it only repaints.
        /// </summary>
        private void btnScopeSettings_Click(object sender, EventArgs e)
        {
            RePaint();
        }

        private void scopeCtrl_Click(object sender, EventArgs e)
        {

        }
          
        #endregion === PRIVAT ==============================================

        #region Code Generated by Windows Form Designer

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the components container, then lets the base class dispose its child
            // controls. The side views are parented into the main view's panel, not into this
            // control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PSDScope_TheView));
            this.tsScopeCmd = new System.Windows.Forms.ToolStrip();
            this.lblScopeMode = new System.Windows.Forms.ToolStripLabel();
            this.btnScope_StartStop = new System.Windows.Forms.ToolStripButton();
            this.btnScopeSettings = new System.Windows.Forms.ToolStripButton();
            this.btnChannelSettings = new System.Windows.Forms.ToolStripButton();
            this.btnZoomLeft = new System.Windows.Forms.ToolStripButton();
            this.btnZoom = new System.Windows.Forms.ToolStripButton();
            this.btnZoomRight = new System.Windows.Forms.ToolStripButton();
            this.lblCursor = new System.Windows.Forms.ToolStripLabel();
            this.btnScreenShot = new System.Windows.Forms.ToolStripButton();
            this.btnSetMarker1 = new System.Windows.Forms.ToolStripButton();
            this.btnSetMarker2 = new System.Windows.Forms.ToolStripButton();
            this.btnClearMarker = new System.Windows.Forms.ToolStripButton();
            this.scopeCtrl = new System.Windows.Forms.PictureBox();
            this.cmCH = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menCH1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menCH1_SetSource = new System.Windows.Forms.ToolStripMenuItem();
            this.setLineColorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setLineWidth1defaultToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setLineWidth3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setOffset0defaultToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hideThisChannelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setDCChannelModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menCH2 = new System.Windows.Forms.ToolStripMenuItem();
            this.menCH2_SetSource = new System.Windows.Forms.ToolStripMenuItem();
            this.menCH2_SetLineColor = new System.Windows.Forms.ToolStripMenuItem();
            this.menCH2_SetLineWidth = new System.Windows.Forms.ToolStripMenuItem();
            this.setLineWidth3ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menCH2_SetOffset = new System.Windows.Forms.ToolStripMenuItem();
            this.menCH2_Hide = new System.Windows.Forms.ToolStripMenuItem();
            this.menCH2_DC = new System.Windows.Forms.ToolStripMenuItem();
            this.menCH3 = new System.Windows.Forms.ToolStripMenuItem();
            this.menCH3_SetSource = new System.Windows.Forms.ToolStripMenuItem();
            this.menCH3_SetLineColor = new System.Windows.Forms.ToolStripMenuItem();
            this.menCH3_SetLineWidth = new System.Windows.Forms.ToolStripMenuItem();
            this.menCH4_SetLineWidth3 = new System.Windows.Forms.ToolStripMenuItem();
            this.menCH3_SetOffset = new System.Windows.Forms.ToolStripMenuItem();
            this.menCH3_Hide = new System.Windows.Forms.ToolStripMenuItem();
            this.menCH3_DC = new System.Windows.Forms.ToolStripMenuItem();
            this.menCH4 = new System.Windows.Forms.ToolStripMenuItem();
            this.menCH4_SetSource = new System.Windows.Forms.ToolStripMenuItem();
            this.menCH4_SetLineColor = new System.Windows.Forms.ToolStripMenuItem();
            this.menCH4_SetLineWidth = new System.Windows.Forms.ToolStripMenuItem();
            this.setLineWidth3ToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.menCH4_SetOffset = new System.Windows.Forms.ToolStripMenuItem();
            this.menCH4_Hide = new System.Windows.Forms.ToolStripMenuItem();
            this.menCH4_DC = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.menShowChannelInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.showValuesDialogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmScope = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menSetBackgroundColor = new System.Windows.Forms.ToolStripMenuItem();
            this.menSetGridColor = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.saveSettingsToProjectSet1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveSettingsToProjectSet2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.menLoadProjectSettings1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menLoadProjectSettings2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.saveSettingsAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menLoadSettingsDlg = new System.Windows.Forms.ToolStripMenuItem();
            this.menLoadLastUsedSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.menTestModes = new System.Windows.Forms.ToolStripMenuItem();
            this.Test1 = new System.Windows.Forms.ToolStripMenuItem();
            this.Test2 = new System.Windows.Forms.ToolStripMenuItem();
            this.Test3 = new System.Windows.Forms.ToolStripMenuItem();
            this.Test4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.normale400Values4CHTrigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.menCB400_1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menCB400_2 = new System.Windows.Forms.ToolStripMenuItem();
            this.menCB1000_1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.menSaveMeasurement = new System.Windows.Forms.ToolStripMenuItem();
            this.menLoadSavedMeasurement = new System.Windows.Forms.ToolStripMenuItem();
            this.menReloadLastMeasurement = new System.Windows.Forms.ToolStripMenuItem();
            this.tsScopeCmd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scopeCtrl)).BeginInit();
            this.cmCH.SuspendLayout();
            this.cmScope.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsScopeCmd
            // 
            this.tsScopeCmd.AutoSize = false;
            this.tsScopeCmd.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tsScopeCmd.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsScopeCmd.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsScopeCmd.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblScopeMode,
            this.btnScope_StartStop,
            this.btnScopeSettings,
            this.btnChannelSettings,
            this.btnZoomLeft,
            this.btnZoom,
            this.btnZoomRight,
            this.lblCursor,
            this.btnScreenShot,
            this.btnSetMarker1,
            this.btnSetMarker2,
            this.btnClearMarker});
            this.tsScopeCmd.Location = new System.Drawing.Point(0, 312);
            this.tsScopeCmd.Name = "tsScopeCmd";
            this.tsScopeCmd.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsScopeCmd.Size = new System.Drawing.Size(530, 38);
            this.tsScopeCmd.TabIndex = 0;
            // 
            // lblScopeMode
            // 
            this.lblScopeMode.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblScopeMode.Name = "lblScopeMode";
            this.lblScopeMode.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.lblScopeMode.Size = new System.Drawing.Size(48, 35);
            this.lblScopeMode.Text = "OFF";
            this.lblScopeMode.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblScopeMode_MouseDown);
            // 
            // btnScope_StartStop
            // 
            this.btnScope_StartStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnScope_StartStop.Image = global::DorveRel.Properties.Resources.off;
            this.btnScope_StartStop.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnScope_StartStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnScope_StartStop.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.btnScope_StartStop.Name = "btnScope_StartStop";
            this.btnScope_StartStop.Size = new System.Drawing.Size(36, 36);
            this.btnScope_StartStop.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnScope_StartStop_MouseDown);
            // 
            // btnScopeSettings
            // 
            this.btnScopeSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnScopeSettings.Image = global::DorveRel.Properties.Resources.iScope;
            this.btnScopeSettings.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnScopeSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnScopeSettings.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.btnScopeSettings.Name = "btnScopeSettings";
            this.btnScopeSettings.Size = new System.Drawing.Size(36, 36);
            this.btnScopeSettings.Text = "toolStripButton1";
            this.btnScopeSettings.Click += new System.EventHandler(this.btnScopeSettings_Click);
            this.btnScopeSettings.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnScopeSettings_MouseDown);
            // 
            // btnChannelSettings
            // 
            this.btnChannelSettings.BackColor = System.Drawing.Color.Blue;
            this.btnChannelSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnChannelSettings.ForeColor = System.Drawing.Color.Yellow;
            this.btnChannelSettings.Image = ((System.Drawing.Image)(resources.GetObject("btnChannelSettings.Image")));
            this.btnChannelSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnChannelSettings.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.btnChannelSettings.Name = "btnChannelSettings";
            this.btnChannelSettings.Size = new System.Drawing.Size(28, 30);
            this.btnChannelSettings.Text = "CH";
            this.btnChannelSettings.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnChannelSettings_MouseDown);
            // 
            // btnZoomLeft
            // 
            this.btnZoomLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnZoomLeft.Enabled = false;
            this.btnZoomLeft.Image = global::DorveRel.Properties.Resources.ico00009;
            this.btnZoomLeft.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnZoomLeft.Name = "btnZoomLeft";
            this.btnZoomLeft.Size = new System.Drawing.Size(24, 35);
            this.btnZoomLeft.Text = "toolStripButton1";
            this.btnZoomLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnZoomLeft_MouseDown);
            // 
            // btnZoom
            // 
            this.btnZoom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnZoom.Image = ((System.Drawing.Image)(resources.GetObject("btnZoom.Image")));
            this.btnZoom.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnZoom.Name = "btnZoom";
            this.btnZoom.Size = new System.Drawing.Size(24, 35);
            this.btnZoom.Text = "Z1";
            this.btnZoom.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnZoom_MouseDown);
            // 
            // btnZoomRight
            // 
            this.btnZoomRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnZoomRight.Enabled = false;
            this.btnZoomRight.Image = global::DorveRel.Properties.Resources.ico00010;
            this.btnZoomRight.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnZoomRight.Name = "btnZoomRight";
            this.btnZoomRight.Size = new System.Drawing.Size(24, 35);
            this.btnZoomRight.Text = "toolStripButton3";
            this.btnZoomRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnZoomRight_MouseDown);
            // 
            // lblCursor
            // 
            this.lblCursor.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblCursor.BackColor = System.Drawing.Color.Yellow;
            this.lblCursor.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.lblCursor.Name = "lblCursor";
            this.lblCursor.Size = new System.Drawing.Size(22, 35);
            this.lblCursor.Text = "crs";
            // 
            // btnScreenShot
            // 
            this.btnScreenShot.BackColor = System.Drawing.SystemColors.Control;
            this.btnScreenShot.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnScreenShot.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnScreenShot.Image = global::DorveRel.Properties.Resources.CopyClip;
            this.btnScreenShot.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnScreenShot.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.btnScreenShot.Name = "btnScreenShot";
            this.btnScreenShot.Size = new System.Drawing.Size(24, 30);
            this.btnScreenShot.Text = "CH";
            this.btnScreenShot.ToolTipText = "Copy to Clipboard" + "\r\n" + "le mouse button: scopeview + settings" + "\r\n" + "ri  mouse button: only scope vie" +
    "w" + "\r\n" + "\r\n";
            this.btnScreenShot.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnScreenShot_MouseDown);
            // 
            // btnSetMarker1
            // 
            this.btnSetMarker1.BackColor = System.Drawing.SystemColors.Control;
            this.btnSetMarker1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSetMarker1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSetMarker1.Image = ((System.Drawing.Image)(resources.GetObject("btnSetMarker1.Image")));
            this.btnSetMarker1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSetMarker1.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.btnSetMarker1.Name = "btnSetMarker1";
            this.btnSetMarker1.Size = new System.Drawing.Size(28, 30);
            this.btnSetMarker1.Text = "M1";
            this.btnSetMarker1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnSetMarker1_MouseDown);
            // 
            // btnSetMarker2
            // 
            this.btnSetMarker2.BackColor = System.Drawing.SystemColors.Control;
            this.btnSetMarker2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSetMarker2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSetMarker2.Image = ((System.Drawing.Image)(resources.GetObject("btnSetMarker2.Image")));
            this.btnSetMarker2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSetMarker2.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.btnSetMarker2.Name = "btnSetMarker2";
            this.btnSetMarker2.Size = new System.Drawing.Size(28, 30);
            this.btnSetMarker2.Text = "M2";
            this.btnSetMarker2.ToolTipText = "Set marker 2";
            this.btnSetMarker2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnSetMarker2_MouseDown);
            // 
            // btnClearMarker
            // 
            this.btnClearMarker.BackColor = System.Drawing.SystemColors.Control;
            this.btnClearMarker.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnClearMarker.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnClearMarker.Image = ((System.Drawing.Image)(resources.GetObject("btnClearMarker.Image")));
            this.btnClearMarker.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClearMarker.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.btnClearMarker.Name = "btnClearMarker";
            this.btnClearMarker.Size = new System.Drawing.Size(43, 30);
            this.btnClearMarker.Text = "MxClr";
            this.btnClearMarker.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnClearMarker_MouseDown);
            // 
            // scopeCtrl
            // 
            this.scopeCtrl.BackColor = System.Drawing.Color.White;
            this.scopeCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scopeCtrl.Location = new System.Drawing.Point(0, 0);
            this.scopeCtrl.Name = "scopeCtrl";
            this.scopeCtrl.Padding = new System.Windows.Forms.Padding(2);
            this.scopeCtrl.Size = new System.Drawing.Size(530, 312);
            this.scopeCtrl.TabIndex = 3;
            this.scopeCtrl.TabStop = false;
            this.scopeCtrl.Click += new System.EventHandler(this.scopeCtrl_Click);
            this.scopeCtrl.Paint += new System.Windows.Forms.PaintEventHandler(this.scopeCtrl_Paint);
            this.scopeCtrl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.scopeCtrl_MouseDown);
            this.scopeCtrl.MouseEnter += new System.EventHandler(this.scopeCtrl_MouseEnter);
            this.scopeCtrl.MouseLeave += new System.EventHandler(this.scopeCtrl_MouseLeave_1);
            this.scopeCtrl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.scopeCtrl_MouseMove);
            // 
            // cmCH
            // 
            this.cmCH.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmCH.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menCH1,
            this.menCH2,
            this.menCH3,
            this.menCH4,
            this.toolStripMenuItem1,
            this.menShowChannelInfo,
            this.toolStripMenuItem5,
            this.showValuesDialogToolStripMenuItem});
            this.cmCH.Name = "cmCH";
            this.cmCH.Size = new System.Drawing.Size(182, 170);
            // 
            // menCH1
            // 
            this.menCH1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menCH1_SetSource,
            this.setLineColorToolStripMenuItem,
            this.setLineWidth1defaultToolStripMenuItem,
            this.setLineWidth3ToolStripMenuItem,
            this.setOffset0defaultToolStripMenuItem,
            this.hideThisChannelToolStripMenuItem,
            this.setDCChannelModeToolStripMenuItem});
            this.menCH1.Name = "menCH1";
            this.menCH1.Size = new System.Drawing.Size(181, 22);
            this.menCH1.Text = "CH1";
            // 
            // menCH1_SetSource
            // 
            this.menCH1_SetSource.Name = "menCH1_SetSource";
            this.menCH1_SetSource.Size = new System.Drawing.Size(221, 22);
            this.menCH1_SetSource.Text = "Set source object";
            this.menCH1_SetSource.Click += new System.EventHandler(this.menCH1_SetSource_Click);
            // 
            // setLineColorToolStripMenuItem
            // 
            this.setLineColorToolStripMenuItem.Name = "setLineColorToolStripMenuItem";
            this.setLineColorToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.setLineColorToolStripMenuItem.Text = "Set line color";
            this.setLineColorToolStripMenuItem.Click += new System.EventHandler(this.setLineColorToolStripMenuItem_Click);
            // 
            // setLineWidth1defaultToolStripMenuItem
            // 
            this.setLineWidth1defaultToolStripMenuItem.Name = "setLineWidth1defaultToolStripMenuItem";
            this.setLineWidth1defaultToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.setLineWidth1defaultToolStripMenuItem.Text = "Set line width = 1 <default>";
            this.setLineWidth1defaultToolStripMenuItem.Click += new System.EventHandler(this.setLineWidth1defaultToolStripMenuItem_Click);
            // 
            // setLineWidth3ToolStripMenuItem
            // 
            this.setLineWidth3ToolStripMenuItem.Name = "setLineWidth3ToolStripMenuItem";
            this.setLineWidth3ToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.setLineWidth3ToolStripMenuItem.Text = "Set line width = 3";
            this.setLineWidth3ToolStripMenuItem.Click += new System.EventHandler(this.menCH1_SetLineWidth3_Click);
            // 
            // setOffset0defaultToolStripMenuItem
            // 
            this.setOffset0defaultToolStripMenuItem.Name = "setOffset0defaultToolStripMenuItem";
            this.setOffset0defaultToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.setOffset0defaultToolStripMenuItem.Text = "Set offset = 0 <default>";
            this.setOffset0defaultToolStripMenuItem.Click += new System.EventHandler(this.setOffset0defaultToolStripMenuItem_Click);
            // 
            // hideThisChannelToolStripMenuItem
            // 
            this.hideThisChannelToolStripMenuItem.Name = "hideThisChannelToolStripMenuItem";
            this.hideThisChannelToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.hideThisChannelToolStripMenuItem.Text = "Hide this channel";
            this.hideThisChannelToolStripMenuItem.Click += new System.EventHandler(this.hideThisChannelToolStripMenuItem_Click);
            // 
            // setDCChannelModeToolStripMenuItem
            // 
            this.setDCChannelModeToolStripMenuItem.Name = "setDCChannelModeToolStripMenuItem";
            this.setDCChannelModeToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.setDCChannelModeToolStripMenuItem.Text = "Set DC channel mode";
            this.setDCChannelModeToolStripMenuItem.Click += new System.EventHandler(this.setDCChannelModeToolStripMenuItem_Click);
            // 
            // menCH2
            // 
            this.menCH2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menCH2_SetSource,
            this.menCH2_SetLineColor,
            this.menCH2_SetLineWidth,
            this.setLineWidth3ToolStripMenuItem1,
            this.menCH2_SetOffset,
            this.menCH2_Hide,
            this.menCH2_DC});
            this.menCH2.Name = "menCH2";
            this.menCH2.Size = new System.Drawing.Size(181, 22);
            this.menCH2.Text = "CH2";
            // 
            // menCH2_SetSource
            // 
            this.menCH2_SetSource.Name = "menCH2_SetSource";
            this.menCH2_SetSource.Size = new System.Drawing.Size(221, 22);
            this.menCH2_SetSource.Text = "Set source object";
            this.menCH2_SetSource.Click += new System.EventHandler(this.menCH2_SetSource_Click);
            // 
            // menCH2_SetLineColor
            // 
            this.menCH2_SetLineColor.Name = "menCH2_SetLineColor";
            this.menCH2_SetLineColor.Size = new System.Drawing.Size(221, 22);
            this.menCH2_SetLineColor.Text = "Set line color";
            this.menCH2_SetLineColor.Click += new System.EventHandler(this.menCH2_SetLineColor_Click);
            // 
            // menCH2_SetLineWidth
            // 
            this.menCH2_SetLineWidth.Name = "menCH2_SetLineWidth";
            this.menCH2_SetLineWidth.Size = new System.Drawing.Size(221, 22);
            this.menCH2_SetLineWidth.Text = "Set line width = 1 <default>";
            this.menCH2_SetLineWidth.Click += new System.EventHandler(this.menCH2_SetLineWidth_Click);
            // 
            // setLineWidth3ToolStripMenuItem1
            // 
            this.setLineWidth3ToolStripMenuItem1.Name = "setLineWidth3ToolStripMenuItem1";
            this.setLineWidth3ToolStripMenuItem1.Size = new System.Drawing.Size(221, 22);
            this.setLineWidth3ToolStripMenuItem1.Text = "Set line width = 3";
            this.setLineWidth3ToolStripMenuItem1.Click += new System.EventHandler(this.menCH2_SetLineWidth3_Click);
            // 
            // menCH2_SetOffset
            // 
            this.menCH2_SetOffset.Name = "menCH2_SetOffset";
            this.menCH2_SetOffset.Size = new System.Drawing.Size(221, 22);
            this.menCH2_SetOffset.Text = "Set offset = 0 <default>";
            this.menCH2_SetOffset.Click += new System.EventHandler(this.menCH2_SetOffset_Click);
            // 
            // menCH2_Hide
            // 
            this.menCH2_Hide.Name = "menCH2_Hide";
            this.menCH2_Hide.Size = new System.Drawing.Size(221, 22);
            this.menCH2_Hide.Text = "Hide this channel";
            this.menCH2_Hide.Click += new System.EventHandler(this.menCH2_Hide_Click);
            // 
            // menCH2_DC
            // 
            this.menCH2_DC.Name = "menCH2_DC";
            this.menCH2_DC.Size = new System.Drawing.Size(221, 22);
            this.menCH2_DC.Text = "Set DC channel mode";
            this.menCH2_DC.Click += new System.EventHandler(this.menCH2_DC_Click);
            // 
            // menCH3
            // 
            this.menCH3.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menCH3_SetSource,
            this.menCH3_SetLineColor,
            this.menCH3_SetLineWidth,
            this.menCH4_SetLineWidth3,
            this.menCH3_SetOffset,
            this.menCH3_Hide,
            this.menCH3_DC});
            this.menCH3.Name = "menCH3";
            this.menCH3.Size = new System.Drawing.Size(181, 22);
            this.menCH3.Text = "CH3";
            // 
            // menCH3_SetSource
            // 
            this.menCH3_SetSource.Name = "menCH3_SetSource";
            this.menCH3_SetSource.Size = new System.Drawing.Size(221, 22);
            this.menCH3_SetSource.Text = "Set source object";
            this.menCH3_SetSource.Click += new System.EventHandler(this.menCH3_SetSource_Click);
            // 
            // menCH3_SetLineColor
            // 
            this.menCH3_SetLineColor.Name = "menCH3_SetLineColor";
            this.menCH3_SetLineColor.Size = new System.Drawing.Size(221, 22);
            this.menCH3_SetLineColor.Text = "Set line color";
            this.menCH3_SetLineColor.Click += new System.EventHandler(this.menCH3_SetLineColor_Click);
            // 
            // menCH3_SetLineWidth
            // 
            this.menCH3_SetLineWidth.Name = "menCH3_SetLineWidth";
            this.menCH3_SetLineWidth.Size = new System.Drawing.Size(221, 22);
            this.menCH3_SetLineWidth.Text = "Set line width = 1 <default>";
            this.menCH3_SetLineWidth.Click += new System.EventHandler(this.menCH3_SetLineWidth_Click);
            // 
            // menCH4_SetLineWidth3
            // 
            this.menCH4_SetLineWidth3.Name = "menCH4_SetLineWidth3";
            this.menCH4_SetLineWidth3.Size = new System.Drawing.Size(221, 22);
            this.menCH4_SetLineWidth3.Text = "Set line width = 3";
            this.menCH4_SetLineWidth3.Click += new System.EventHandler(this.menCH3_SetLineWidth3_Click);
            // 
            // menCH3_SetOffset
            // 
            this.menCH3_SetOffset.Name = "menCH3_SetOffset";
            this.menCH3_SetOffset.Size = new System.Drawing.Size(221, 22);
            this.menCH3_SetOffset.Text = "Set offset = 0 <default>";
            this.menCH3_SetOffset.Click += new System.EventHandler(this.menCH3_SetOffset_Click);
            // 
            // menCH3_Hide
            // 
            this.menCH3_Hide.Name = "menCH3_Hide";
            this.menCH3_Hide.Size = new System.Drawing.Size(221, 22);
            this.menCH3_Hide.Text = "Hide this channel";
            this.menCH3_Hide.Click += new System.EventHandler(this.menCH3_Hide_Click);
            // 
            // menCH3_DC
            // 
            this.menCH3_DC.Name = "menCH3_DC";
            this.menCH3_DC.Size = new System.Drawing.Size(221, 22);
            this.menCH3_DC.Text = "Set DC channel mode";
            this.menCH3_DC.Click += new System.EventHandler(this.menCH3_DC_Click);
            // 
            // menCH4
            // 
            this.menCH4.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menCH4_SetSource,
            this.menCH4_SetLineColor,
            this.menCH4_SetLineWidth,
            this.setLineWidth3ToolStripMenuItem3,
            this.menCH4_SetOffset,
            this.menCH4_Hide,
            this.menCH4_DC});
            this.menCH4.Name = "menCH4";
            this.menCH4.Size = new System.Drawing.Size(181, 22);
            this.menCH4.Text = "CH4";
            // 
            // menCH4_SetSource
            // 
            this.menCH4_SetSource.Name = "menCH4_SetSource";
            this.menCH4_SetSource.Size = new System.Drawing.Size(221, 22);
            this.menCH4_SetSource.Text = "Set source object";
            this.menCH4_SetSource.Click += new System.EventHandler(this.menCH4_SetSource_Click);
            // 
            // menCH4_SetLineColor
            // 
            this.menCH4_SetLineColor.Name = "menCH4_SetLineColor";
            this.menCH4_SetLineColor.Size = new System.Drawing.Size(221, 22);
            this.menCH4_SetLineColor.Text = "Set line color";
            this.menCH4_SetLineColor.Click += new System.EventHandler(this.menCH4_SetLineColor_Click);
            // 
            // menCH4_SetLineWidth
            // 
            this.menCH4_SetLineWidth.Name = "menCH4_SetLineWidth";
            this.menCH4_SetLineWidth.Size = new System.Drawing.Size(221, 22);
            this.menCH4_SetLineWidth.Text = "Set line width = 1 <default>";
            this.menCH4_SetLineWidth.Click += new System.EventHandler(this.menCH4_SetLineWidth_Click);
            // 
            // setLineWidth3ToolStripMenuItem3
            // 
            this.setLineWidth3ToolStripMenuItem3.Name = "setLineWidth3ToolStripMenuItem3";
            this.setLineWidth3ToolStripMenuItem3.Size = new System.Drawing.Size(221, 22);
            this.setLineWidth3ToolStripMenuItem3.Text = "Set line width = 3";
            this.setLineWidth3ToolStripMenuItem3.Click += new System.EventHandler(this.menCH4_SetLineWidth3_Click);
            // 
            // menCH4_SetOffset
            // 
            this.menCH4_SetOffset.Name = "menCH4_SetOffset";
            this.menCH4_SetOffset.Size = new System.Drawing.Size(221, 22);
            this.menCH4_SetOffset.Text = "Set offset = 0 <default>";
            this.menCH4_SetOffset.Click += new System.EventHandler(this.menCH4_SetOffset_Click);
            // 
            // menCH4_Hide
            // 
            this.menCH4_Hide.Name = "menCH4_Hide";
            this.menCH4_Hide.Size = new System.Drawing.Size(221, 22);
            this.menCH4_Hide.Text = "Hide this channel";
            this.menCH4_Hide.Click += new System.EventHandler(this.menCH4_Hide_Click);
            // 
            // menCH4_DC
            // 
            this.menCH4_DC.Name = "menCH4_DC";
            this.menCH4_DC.Size = new System.Drawing.Size(221, 22);
            this.menCH4_DC.Text = "Set DC channel mode";
            this.menCH4_DC.Click += new System.EventHandler(this.menCH4_DC_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(178, 6);
            // 
            // menShowChannelInfo
            // 
            this.menShowChannelInfo.Name = "menShowChannelInfo";
            this.menShowChannelInfo.Size = new System.Drawing.Size(181, 22);
            this.menShowChannelInfo.Text = "Show Channel Info";
            this.menShowChannelInfo.Click += new System.EventHandler(this.menShowChannelInfo_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(178, 6);
            // 
            // showValuesDialogToolStripMenuItem
            // 
            this.showValuesDialogToolStripMenuItem.Name = "showValuesDialogToolStripMenuItem";
            this.showValuesDialogToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.showValuesDialogToolStripMenuItem.Text = "Show values dialog..";
            this.showValuesDialogToolStripMenuItem.Click += new System.EventHandler(this.showValuesDialogToolStripMenuItem_Click);
            // 
            // cmScope
            // 
            this.cmScope.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmScope.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menSetBackgroundColor,
            this.menSetGridColor,
            this.toolStripMenuItem2,
            this.saveSettingsToProjectSet1ToolStripMenuItem,
            this.saveSettingsToProjectSet2ToolStripMenuItem,
            this.toolStripMenuItem3,
            this.menLoadProjectSettings1,
            this.menLoadProjectSettings2,
            this.toolStripMenuItem4,
            this.saveSettingsAsToolStripMenuItem,
            this.menLoadSettingsDlg,
            this.menLoadLastUsedSettings,
            this.toolStripMenuItem6,
            this.menTestModes,
            this.toolStripMenuItem7,
            this.menSaveMeasurement,
            this.menLoadSavedMeasurement,
            this.menReloadLastMeasurement});
            this.cmScope.Name = "cmScope";
            this.cmScope.Size = new System.Drawing.Size(224, 320);
            this.cmScope.Opening += new System.ComponentModel.CancelEventHandler(this.cmScope_Opening);
            // 
            // menSetBackgroundColor
            // 
            this.menSetBackgroundColor.Name = "menSetBackgroundColor";
            this.menSetBackgroundColor.Size = new System.Drawing.Size(223, 22);
            this.menSetBackgroundColor.Text = "Set background Color";
            this.menSetBackgroundColor.MouseDown += new System.Windows.Forms.MouseEventHandler(this.menSetBackgroundColor_MouseDown);
            // 
            // menSetGridColor
            // 
            this.menSetGridColor.Name = "menSetGridColor";
            this.menSetGridColor.Size = new System.Drawing.Size(223, 22);
            this.menSetGridColor.Text = "Set grid color";
            this.menSetGridColor.MouseDown += new System.Windows.Forms.MouseEventHandler(this.menSetGridColor_MouseDown);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(220, 6);
            // 
            // saveSettingsToProjectSet1ToolStripMenuItem
            // 
            this.saveSettingsToProjectSet1ToolStripMenuItem.Name = "saveSettingsToProjectSet1ToolStripMenuItem";
            this.saveSettingsToProjectSet1ToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.saveSettingsToProjectSet1ToolStripMenuItem.Text = "Save settings to project set 1";
            this.saveSettingsToProjectSet1ToolStripMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.saveSettingsToProjectSet1ToolStripMenuItem_MouseDown);
            // 
            // saveSettingsToProjectSet2ToolStripMenuItem
            // 
            this.saveSettingsToProjectSet2ToolStripMenuItem.Name = "saveSettingsToProjectSet2ToolStripMenuItem";
            this.saveSettingsToProjectSet2ToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.saveSettingsToProjectSet2ToolStripMenuItem.Text = "Save settings to project set 2";
            this.saveSettingsToProjectSet2ToolStripMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.saveSettingsToProjectSet2ToolStripMenuItem_MouseDown);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(220, 6);
            // 
            // menLoadProjectSettings1
            // 
            this.menLoadProjectSettings1.Name = "menLoadProjectSettings1";
            this.menLoadProjectSettings1.Size = new System.Drawing.Size(223, 22);
            this.menLoadProjectSettings1.Text = "Load project settings 1";
            this.menLoadProjectSettings1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.loadProjectSettings1ToolStripMenuItem_MouseDown);
            // 
            // menLoadProjectSettings2
            // 
            this.menLoadProjectSettings2.Name = "menLoadProjectSettings2";
            this.menLoadProjectSettings2.Size = new System.Drawing.Size(223, 22);
            this.menLoadProjectSettings2.Text = "Load project settings 2";
            this.menLoadProjectSettings2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.loadProjectSettings1ToolStripMenuItem1_MouseDown);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(220, 6);
            // 
            // saveSettingsAsToolStripMenuItem
            // 
            this.saveSettingsAsToolStripMenuItem.Name = "saveSettingsAsToolStripMenuItem";
            this.saveSettingsAsToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.saveSettingsAsToolStripMenuItem.Text = "Save settings as ..";
            this.saveSettingsAsToolStripMenuItem.Click += new System.EventHandler(this.evtSaveSettingsAs);
            // 
            // menLoadSettingsDlg
            // 
            this.menLoadSettingsDlg.Name = "menLoadSettingsDlg";
            this.menLoadSettingsDlg.Size = new System.Drawing.Size(223, 22);
            this.menLoadSettingsDlg.Text = "Load settings ..";
            this.menLoadSettingsDlg.Click += new System.EventHandler(this.evtLoadSettings);
            // 
            // menLoadLastUsedSettings
            // 
            this.menLoadLastUsedSettings.Name = "menLoadLastUsedSettings";
            this.menLoadLastUsedSettings.Size = new System.Drawing.Size(223, 22);
            this.menLoadLastUsedSettings.Text = "Load last used settings .. ";
            this.menLoadLastUsedSettings.MouseDown += new System.Windows.Forms.MouseEventHandler(this.evtLoadLastUsedSettings);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(220, 6);
            // 
            // menTestModes
            // 
            this.menTestModes.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Test1,
            this.Test2,
            this.Test3,
            this.Test4,
            this.toolStripSeparator1,
            this.normale400Values4CHTrigToolStripMenuItem,
            this.toolStripMenuItem8,
            this.menCB400_1,
            this.menCB400_2,
            this.menCB1000_1});
            this.menTestModes.Name = "menTestModes";
            this.menTestModes.Size = new System.Drawing.Size(223, 22);
            this.menTestModes.Text = "Create TestValues (DEV)";
            // 
            // Test1
            // 
            this.Test1.Name = "Test1";
            this.Test1.Size = new System.Drawing.Size(239, 22);
            this.Test1.Text = "IRM - 1000values 4 CH";
            this.Test1.Click += new System.EventHandler(this.Test1_Click);
            // 
            // Test2
            // 
            this.Test2.Name = "Test2";
            this.Test2.Size = new System.Drawing.Size(239, 22);
            this.Test2.Text = "IRM - 1500values 4 CH";
            this.Test2.Click += new System.EventHandler(this.Test2_Click);
            // 
            // Test3
            // 
            this.Test3.Name = "Test3";
            this.Test3.Size = new System.Drawing.Size(239, 22);
            this.Test3.Text = "IRM - 1000values 4 CH start 200";
            this.Test3.Click += new System.EventHandler(this.Test3_Click);
            // 
            // Test4
            // 
            this.Test4.Name = "Test4";
            this.Test4.Size = new System.Drawing.Size(239, 22);
            this.Test4.Text = "IRM - 1000values 4CH start 300";
            this.Test4.Click += new System.EventHandler(this.Test4_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(236, 6);
            // 
            // normale400Values4CHTrigToolStripMenuItem
            // 
            this.normale400Values4CHTrigToolStripMenuItem.Name = "normale400Values4CHTrigToolStripMenuItem";
            this.normale400Values4CHTrigToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.normale400Values4CHTrigToolStripMenuItem.Text = "Normale - 400 values 4 CH Trig";
            this.normale400Values4CHTrigToolStripMenuItem.Click += new System.EventHandler(this.Test5_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(236, 6);
            // 
            // menCB400_1
            // 
            this.menCB400_1.Name = "menCB400_1";
            this.menCB400_1.Size = new System.Drawing.Size(239, 22);
            this.menCB400_1.Text = "CB: 400 0..399";
            this.menCB400_1.Click += new System.EventHandler(this.menCB400_1_Click);
            // 
            // menCB400_2
            // 
            this.menCB400_2.Name = "menCB400_2";
            this.menCB400_2.Size = new System.Drawing.Size(239, 22);
            this.menCB400_2.Text = "CB: 400 sin(x) x = 0..399";
            this.menCB400_2.Click += new System.EventHandler(this.menCB400_2_Click);
            // 
            // menCB1000_1
            // 
            this.menCB1000_1.Name = "menCB1000_1";
            this.menCB1000_1.Size = new System.Drawing.Size(239, 22);
            this.menCB1000_1.Text = "CB: 1000 0..100";
            this.menCB1000_1.Click += new System.EventHandler(this.menCB1000_1_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(220, 6);
            // 
            // menSaveMeasurement
            // 
            this.menSaveMeasurement.Name = "menSaveMeasurement";
            this.menSaveMeasurement.Size = new System.Drawing.Size(223, 22);
            this.menSaveMeasurement.Text = "Save measurement ..";
            this.menSaveMeasurement.Click += new System.EventHandler(this.evtSaveMeasurement);
            // 
            // menLoadSavedMeasurement
            // 
            this.menLoadSavedMeasurement.Name = "menLoadSavedMeasurement";
            this.menLoadSavedMeasurement.Size = new System.Drawing.Size(223, 22);
            this.menLoadSavedMeasurement.Text = "Load saved measurement ..";
            this.menLoadSavedMeasurement.Click += new System.EventHandler(this.evtLoadSavedMeasurement);
            // 
            // menReloadLastMeasurement
            // 
            this.menReloadLastMeasurement.Name = "menReloadLastMeasurement";
            this.menReloadLastMeasurement.Size = new System.Drawing.Size(223, 22);
            this.menReloadLastMeasurement.Text = "Reload last measurement";
            this.menReloadLastMeasurement.Click += new System.EventHandler(this.menReloadLastMeasurement_Click);
            // 
            // PSDScope_TheView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CausesValidation = false;
            this.Controls.Add(this.scopeCtrl);
            this.Controls.Add(this.tsScopeCmd);
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(200, 200);
            this.Name = "PSDScope_TheView";
            this.Size = new System.Drawing.Size(530, 350);
            this.SizeChanged += new System.EventHandler(this.PSDScope_TheView_SizeChanged);
            this.tsScopeCmd.ResumeLayout(false);
            this.tsScopeCmd.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scopeCtrl)).EndInit();
            this.cmCH.ResumeLayout(false);
            this.cmScope.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// These fields are public, so other classes can reach the picture box, the mode label, the
        /// tool strip and these buttons directly.
        /// </summary>
        public System.Windows.Forms.PictureBox scopeCtrl;
        public System.Windows.Forms.ToolStripLabel lblScopeMode;
        public System.Windows.Forms.ToolStrip tsScopeCmd;
        public System.Windows.Forms.ToolStripButton btnScope_StartStop;
        public System.Windows.Forms.ToolStripButton btnScopeSettings;
        public System.Windows.Forms.ToolStripButton btnChannelSettings;
        /// <summary>
        /// Channel menu, opened at the cursor by a right click on the CH button.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip cmCH;
        private System.Windows.Forms.ToolStripMenuItem menCH1;
        private System.Windows.Forms.ToolStripMenuItem menCH1_SetSource;
        private System.Windows.Forms.ToolStripMenuItem setLineColorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setLineWidth1defaultToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setOffset0defaultToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hideThisChannelToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        public System.Windows.Forms.ToolStripMenuItem menShowChannelInfo;
        /// <summary>
        /// Scope menu, opened at the cursor by a right click on the scope settings button. Its item
        /// visibility is set in cmScope_Opening.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip cmScope;
        private System.Windows.Forms.ToolStripMenuItem setDCChannelModeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menSetBackgroundColor;
        public System.Windows.Forms.ToolStripMenuItem menSetGridColor;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem saveSettingsToProjectSet1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveSettingsToProjectSet2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem menLoadProjectSettings1;
        private System.Windows.Forms.ToolStripMenuItem menLoadProjectSettings2;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem menCH2;
        private System.Windows.Forms.ToolStripMenuItem menCH2_SetSource;
        private System.Windows.Forms.ToolStripMenuItem menCH2_SetLineColor;
        private System.Windows.Forms.ToolStripMenuItem menCH2_SetLineWidth;
        private System.Windows.Forms.ToolStripMenuItem menCH2_SetOffset;
        private System.Windows.Forms.ToolStripMenuItem menCH2_Hide;
        private System.Windows.Forms.ToolStripMenuItem menCH2_DC;
        private System.Windows.Forms.ToolStripMenuItem menCH3;
        private System.Windows.Forms.ToolStripMenuItem menCH3_SetSource;
        private System.Windows.Forms.ToolStripMenuItem menCH3_SetLineColor;
        private System.Windows.Forms.ToolStripMenuItem menCH3_SetLineWidth;
        private System.Windows.Forms.ToolStripMenuItem menCH3_SetOffset;
        private System.Windows.Forms.ToolStripMenuItem menCH3_Hide;
        private System.Windows.Forms.ToolStripMenuItem menCH3_DC;
        private System.Windows.Forms.ToolStripMenuItem menCH4;
        private System.Windows.Forms.ToolStripMenuItem menCH4_SetSource;
        private System.Windows.Forms.ToolStripMenuItem menCH4_SetLineColor;
        private System.Windows.Forms.ToolStripMenuItem menCH4_SetLineWidth;
        private System.Windows.Forms.ToolStripMenuItem menCH4_SetOffset;
        private System.Windows.Forms.ToolStripMenuItem menCH4_Hide;
        private System.Windows.Forms.ToolStripMenuItem menCH4_DC;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem showValuesDialogToolStripMenuItem;
        /// <summary>
        /// The width-3 items do not follow one naming pattern. Check the wiring in
        /// InitializeComponent to see which channel each one sets.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem setLineWidth3ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setLineWidth3ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem menCH4_SetLineWidth3;
        private System.Windows.Forms.ToolStripMenuItem setLineWidth3ToolStripMenuItem3;
        private System.Windows.Forms.ToolStripButton btnZoomLeft;
        private System.Windows.Forms.ToolStripButton btnZoom;
        private System.Windows.Forms.ToolStripButton btnZoomRight;
        private System.Windows.Forms.ToolStripMenuItem saveSettingsAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menLoadSettingsDlg;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem menLoadLastUsedSettings;
        public System.Windows.Forms.ToolStripLabel lblCursor;
        public System.Windows.Forms.ToolStripButton btnScreenShot;
        public System.Windows.Forms.ToolStripButton btnSetMarker1;
        public System.Windows.Forms.ToolStripButton btnSetMarker2;
        public System.Windows.Forms.ToolStripButton btnClearMarker;
        /// <summary>
        /// Shown or hidden each time the scope menu opens.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem menTestModes;
        private System.Windows.Forms.ToolStripMenuItem Test1;
        private System.Windows.Forms.ToolStripMenuItem Test2;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem menLoadSavedMeasurement;
        private System.Windows.Forms.ToolStripMenuItem menSaveMeasurement;
        private System.Windows.Forms.ToolStripMenuItem Test3;
        private System.Windows.Forms.ToolStripMenuItem Test4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem normale400Values4CHTrigToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem menCB400_1;
        private System.Windows.Forms.ToolStripMenuItem menCB400_2;
        private System.Windows.Forms.ToolStripMenuItem menReloadLastMeasurement;
        private System.Windows.Forms.ToolStripMenuItem menCB1000_1;

        #endregion
    }
}
