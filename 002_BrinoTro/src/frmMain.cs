/*
 * Main servo-manager window: it builds the configuration, TCP, project and optimization cores,
 * drives the workspace wizard, and turns menu, button, hotkey and wizard requests into device and
 * project actions. Nothing is built in the constructor or in Load. The first tick of the one-shot
 * sysTimer (tag 1) runs ST_InitServoManager, which calls CreateCoreSettings and then re-arms the
 * same timer for the cyclic GUI task (tag 2) or the batch task (tag 3); each of those re-arms
 * itself at its end. CreateCoreSettings hands DO_Cmd and the navigation methods to theCfgCore and
 * PSD_core as delegates. Wizard pages therefore raise commands through DO_Cmd, which stores the id
 * in cmdID and offers it to a fixed chain of handlers until one of them claims it. Most members
 * dereference theCfgCore, theTcpCore or theWizard, so they assume that first tick has already run.
 */
using DorveRel;
using LormeVel;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace BrinoTro
{
  public partial class frmMain : Form
  {
    #region data

    // Statics:
    private const int WM_CLOSE = 0x10;

    // Lib GUI:
    private PSD_CFG_Core theCfgCore;
    /// <summary>
    /// Wizard control that fills pnlWorkSpace; GUI_SetOptimizationMode hides it and
    /// GUI_SetNavigatorMode re-parents and shows it again.
    /// </summary>
    private PSDgui_CfgWiz theWizard;
    /// <summary>
    /// Optimization view sharing pnlWorkSpace with the wizard; the cyclic task reads its
    /// ActualStatus to show or hide lblOptStatus.
    /// </summary>
    private PSD_OPT_MainView theOptView;
    /// <summary>
    /// Command id of the current DO_Cmd call; every handler in the chain compares it with its own
    /// id, and the TOOL_StartTool overload sets it directly.
    /// </summary>
    private eExecuteCmds cmdID;
    /// <summary>
    /// Re-entrancy flag shared by the device-identification and configuration-upload handlers;
    /// while it is set, a second request of either kind is reported as handled and does nothing.
    /// </summary>
    private bool cmd_active;

    // Lib TCP:
    private TCP_LIB_Setting theTcpSettings;
    /// <summary>
    /// Created in CreateCoreSettings from theTcpSettings and this form, and closed in
    /// frmMain_FormClosed.
    /// </summary>
    private PSD_Tcp_Core theTcpCore;

    // this program:
    private theCore theCore;

    // Timer:
    private int StartTick;

    // Helper:
    public System.Diagnostics.Process prcRtfEditor;
    public System.Diagnostics.Process prcTeamViewer;

    /// <summary>
    /// Raw command-line arguments; PRJ_LoadProjectFormCommandline tries to read a project path from
    /// them.
    /// </summary>
    public string[] Args;
    #endregion

    #region constructor
    /// <summary>
    /// Only the designer layout and the start time are set here; the cores come later, from the
    /// first timer tick.
    /// </summary>
    public frmMain(string[] a)
    {
      // Wird von Windows Form Designer benoetigt.
      InitializeComponent();

      // zeit messen
      StartTick = System.Environment.TickCount;

      // cmdargs
      Args = a;

      // Stays hidden until GUI_Update_WT copies PSD_core.RS_GodMode into Visible on each cyclic
      // tick.
      btnRSGodMode.Visible = false;
    }
    #endregion

    #region frm event handlers
    /// <summary>
    /// Shows the start-up status and sizes the window, then arms tag 1 with a 500 ms delay, so core
    /// creation runs from the message loop rather than inside Load.
    /// </summary>
    private void Form1_Load(object sender, EventArgs e)
    {
      //----------------------------------------
      //---

      GUI_SetStatusGUI1(string.Format("Initializing PSD-ServoManager v1.{0} ..", System.Windows.Forms.Application.ProductVersion));


      //----------------------------------------
      //---

      GUI_ArrangeMainFrm(40);

      //run events 
      StartTimer(1, 500);

    }//Event Form1_Load

    /// <summary>
    /// Consumes a one-shot request that another part of the program raises through PSD_core.WT. The
    /// flag is cleared before navigating, so a request that comes in during the navigation is
    /// picked up on the next tick.
    /// </summary>
    private void GUI_RefreshODI()
    {
      if (!PSD_core.WT.ACTION_GUI_Refresh_ODI)
        return;
      PSD_core.WT.ACTION_GUI_Refresh_ODI = false;

      GUI_SetWizard_To_ODI();
    }

    /// <summary>
    /// Sizes the window against the primary screen's working area, with the design size 1920x1020
    /// as a cap. On a 2560x1400 area with gap 40 the window is 1920 wide at Left 320; Top is
    /// (1400-1020)/2+40 = 230 and Height is 1020-80 = 940.
    /// </summary>
    private void GUI_ArrangeMainFrm(int gap)
    {
      var tw = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width;
      var th = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height;
      var ty = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Top;
      var tx = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Left;

      int fw = 1920;
      int fh = 1020;

      // Only a screen wider than 1920 keeps the fixed width. A 1920x1040 area takes the else
      // branch and gets Left tx+40, Width 1840, Top ty+40 and Height 960.
      if (tw > fw)
      {
        //top to bottom
        if (th > fh)
        {
          //center
          Top = ((th - fh) / 2) + gap;
          // The centered branch offsets from the working-area height alone and ignores ty, unlike
          // the other two branches.
          Height = fh - 2 * gap;
        }
        else
        {
          //max
          Top = ty + (gap * 2);
          // Wide but low screens, for example 2560x1000, get Top ty+80 and Height 1000-160 = 840.
          Height = th - 4 * gap;
        }

        // Horizontal centering also ignores tx, so on a secondary layout with a non-zero
        // working-area Left the window is placed relative to zero.
        Left = ((tw - fw) / 2);
        Width = fw;
      }
      else
      {
        //max
        Top = ty + gap;
        Height = th - 2 * gap;

        Left = tx + gap;
        Width = tw - 2 * gap;
      }
    }//GUI_ArrangeMainFrm

    #region timer
    /// <summary>
    /// One timer serves all three tasks, and Tag selects which one the next tick runs, so arming
    /// one task replaces any task armed before.
    /// </summary>
    private void StartTimer(int tag, int interval)
    {
      sysTimer.Tag = tag;
      sysTimer.Interval = interval;
      sysTimer.Enabled = true;
    }//StartTimer

    /// <summary>
    /// Polls every second while the status label is empty and every 500 ms while a status text is
    /// shown.
    /// </summary>
    public void ST_START_CyclicGuiTimer()
    {
      if (string.IsNullOrEmpty(lblStatusLabel.Text))
      {
        StartTimer(2, 1000);
      }
      else
      {
        StartTimer(2, 500);
      }
    }//ST_START_CyclicGuiTimer

    /// <summary>
    /// Same cyclic task with a caller-chosen interval.
    /// </summary>
    public void ST_START_CyclicGuiTimer(int interval_ms)
    {
      StartTimer(2, interval_ms);
    }//ST_START_CyclicGuiTimer

    /// <summary>
    /// Arms the batch task, tag 3, every 500 ms.
    /// </summary>
    public void ST_START_BATCH_CyclicGuiTimer()
    {
      StartTimer(3, 500);
    }

    /// <summary>
    /// The timer is stopped before the task runs, so a slow task is never entered again by the next
    /// tick. The cycle goes on only while each task reaches its own StartTimer call at the end.
    /// </summary>
    private void sysTimer_Tick(object sender, EventArgs e)
    {
      sysTimer.Enabled = false;
      // The unboxing cast relies on Tag having been set by StartTimer; the designer leaves Tag
      // unset and the timer disabled, so StartTimer is always what enables it.
      int _tag = (int)sysTimer.Tag;
      if (_tag == 1)
      {
        ST_InitServoManager();
      }
      if (_tag == 2)
      {
        ST_DO_CyclicGuiTask();
      }
      if (_tag == 3)
      {
        ST_DO_BatchCyclicGuiTask();
      }
    }//sysTimer_Tick
    #endregion

    #region start behavior
    /// <summary>
    /// Runs once from tag 1. Settings are created first because the user-level, device and
    /// navigation steps all read theTcpCore, theCfgCore and theWizard.
    /// </summary>
    private void ST_InitServoManager()
    {
      //---
      //settings zuerst
      if (theCfgCore is null)
      {
        // The empty order code leaves the device without a selected type until the last device or
        // a project sets one.
        CreateCoreSettings("");
      }


      //---
      //usermode
      GUI_DEV_SetMode(theTcpCore.Settings.PSD_ServoManager.INI_SYSTEM_RdStr("USERLEVEL", "").ToUpper() == "DEV");

      //---
      //letzte ausgewaehlte order code name laden
      if (theTcpSettings.PSD_ServoManager.INI_SYSTEM_RdBool("UseLastSelectedDevice", false))
      {
        // With UseLastSelectedDevice set in the INI, restores the last order code, which also
        // marks the project dirty and opens the device settings page.
        PRJ_SelectLastPsdDeviceOrdercode();
      }

      // gui
      if (PSD_core.PSD_BatchMode.IsActive)
      {
        // Batch mode opens the Device view on page 0 and then locks the GUI through GUI_BatchMode.
        GUI_SetNavigatorMode(eWizNavigatorMode.Device, 0);
        GUI_BatchMode();
      }
      else
      {
        GUI_SetNavigatorMode(eWizNavigatorMode.Device, 0);
        // A project named on the command line opens on the ODI page; without one the device
        // settings page is shown.
        if (PRJ_LoadProjectFormCommandline())
        {
          GUI_SetWizard_To_ODI();
        }
        else
        {
          GUI_SetNavigatorMode(eWizNavigatorMode.Device, eWizardIds._402_Device);
        }
      }


      //---
      //init page
      theCfgCore.MetaData.InitTimeMS = System.Environment.TickCount - StartTick;

      //button
      GUI_Set_Button_ToolTips();

      //status
      GUI_RESET_STATUS();

      //---
      //g.o. brot und spiele
      pnlWorkSpace.Show();

      // Batch mode drives its steps from tag 3; otherwise the normal cyclic GUI task on tag 2
      // starts.
      if (PSD_core.PSD_BatchMode.IsActive)
      {
        ST_START_BATCH_CyclicGuiTimer();
      }
      else
      {
        ST_START_CyclicGuiTimer();
      }

    }//ST_InitServoManager

    /// <summary>
    /// Runs on the UI thread, every 0.5 or 1 s. It copies shared worker state from PSD_core.WT into
    /// the controls and handles one-shot flags that other threads set, then re-arms itself.
    /// </summary>
    private void ST_DO_CyclicGuiTask()
    {

      //---
      //status label
      GUI_Update_StatusLabel();

      // Locks or unlocks the whole form to match the worker thread before any other control is
      // updated.
      GUI_Update_WT();

      //---
      //progress bar
      PSD_core.WT.GUI_Update_ProgressBar(pbMainProgressBar);

      GUI_CodesysStatus();

      //---
      //wait for response
      if (PSD_core.WT.ACTION_GUI_WaitResponse)
      {
        // The wait-response flag is only cleared here; no other step reacts to it.
        PSD_core.WT.ACTION_GUI_WaitResponse = false;
      }

      // should clean up main status
      if (PSD_core.WT.ACTION_GUI_RESET_MainWindowStatus)
      {
        // Flag-driven reset, so code that runs off the UI thread can ask for the full status reset
        // that GUI_RESET_STATUS does only on the UI thread.
        PSD_core.WT.ACTION_GUI_RESET_MainWindowStatus = false;
        GUI_RESET_STATUS();
      }

      //---
      //bring main form to front if need
      if (PSD_core.WT.ACTION_BringtoForeGround)
      {
        // Another one-shot request; it is cleared before acting so that it brings the window
        // forward once.
        PSD_core.WT.ACTION_BringtoForeGround = false;
        BringToFront();
        Focus();
      }

      //---
      //connection status
      if (theTcpCore.TCP.SRV_IsConnected())
      {
        // Green while the TCP server reports a connection, system control color otherwise; this
        // overwrites any color left by GUI_IpStatus.
        lblIpStatus.BackColor = System.Drawing.Color.Lime;
      }
      else
      {
        lblIpStatus.BackColor = System.Drawing.SystemColors.Control;
      }

      lblOptStatus.Visible = theOptView.ActualStatus.OPT_IS_ACTIVE;

      GUI_RefreshODI();

      // Forces a synchronous repaint so that the updated labels appear before the next tick.
      Update();

      //---
      //restart formtimer
      ST_START_CyclicGuiTimer();

    }//ST_DO_CyclicGuiTask

    /// <summary>
    /// Batch counterpart of the cyclic task. It keeps the form visible and calls
    /// theCore.BATCH_DoBatchMode once per 500 ms tick, so each batch step runs between two GUI
    /// refreshes.
    /// </summary>
    private void ST_DO_BatchCyclicGuiTask()
    {
      GUI_Update_StatusLabel();

      GUI_Update_WT();
      PSD_core.WT.GUI_Update_ProgressBar(pbMainProgressBar);

      if (!Visible)
        Visible = true;

      if (theTcpCore.TCP.SRV_IsConnected())
      {
        lblIpStatus.BackColor = System.Drawing.Color.Lime;
      }
      else
      {
        lblIpStatus.BackColor = System.Drawing.SystemColors.Control;
      }


      theCore.BATCH_DoBatchMode();

      Update();

      ST_START_BATCH_CyclicGuiTimer();
    }

    /// <summary>
    /// While the worker thread is active the whole form is disabled and lblWTstatus is shown,
    /// yellow while the PLC sleep flag is on and green otherwise.
    /// </summary>
    public void GUI_Update_WT()
    {
      //---
      //wt status
      bool show = PSD_core.WT.WT_is_Active;
      lblWTstatus.Visible = show;
      Enabled = !show;

      if (PSD_core.PLC__Sleep_is_ON)
      {
        lblWTstatus.BackColor = System.Drawing.Color.Yellow;
      }
      else
      {
        lblWTstatus.BackColor = System.Drawing.Color.Lime;
      }

      btnRSGodMode.Visible = PSD_core.RS_GodMode;
    }//GUI_Update_WT

    /// <summary>
    /// The wizard page is redrawn only on the change from running to not running: visible before,
    /// hidden now. Staying hidden or staying visible causes no refresh.
    /// </summary>
    public void GUI_CodesysStatus()
    {
      bool old = btnCodesys.Visible;
      btnCodesys.Visible = PSD_core.PLC.CodesysIsRunning;

      //gui refresh if need
      if (old)
      {
        if (!btnCodesys.Visible)
        {
          theWizard.WIZ_ShowSelectedWizardPage();
        }
      }
    }

    /// <summary>
    /// Builds every core object in dependency order and publishes them to the static PSD_core. The
    /// wizard needs theCfgCore, the TCP settings need the wizard and the optimization view,
    /// PSD_Tcp_Core needs the filled settings, and the project container and theCore both need
    /// theTcpCore. Moving a step ahead of the one that creates its input leaves a null reference.
    /// </summary>
    private void CreateCoreSettings(string ordercode)
    {
      Debug.WriteLine(" # Create Core started");

      //---
      //singleton main frm
      PSD_core.TheMainFrm = this;

      //---
      //core einstellungen:
      theCfgCore = new PSD_CFG_Core(false, false);
      // The wizard must exist before PSD_core.TheWizardGUI is set and before any navigation call.
      theWizard = new PSDgui_CfgWiz(theCfgCore);

      theWizard.Parent = pnlWorkSpace;
      theWizard.Dock = DockStyle.Fill;
      theWizard.BringToFront();

      //singleton wizard
      PSD_core.TheWizardGUI = theWizard;
      // The same order code goes into both thePSDdevice and the CodesysDeviceInfo, while the other
      // CodesysDeviceInfo fields are blanked.
      theCfgCore.thePSDdevice.SetOrderCode(ordercode);
      theCfgCore.thePSD.CodesysDeviceInfo.OrderNumber = ordercode;
      theCfgCore.thePSD.CodesysDeviceInfo.ID = "";
      theCfgCore.thePSD.CodesysDeviceInfo.Name = "";
      theCfgCore.thePSD.CodesysDeviceInfo.Description = "";

      //---
      //delegates
      theCfgCore.SetDirtyFlag = ACTION_PRJ_SetDirty;
      theCfgCore.ExecuteCmdArgs = DO_Cmd;
      theCfgCore.WIZ_BackBtn = GUI_SetNavigatorBackBtn;
      theCfgCore.WIZ_NextBtn = GUI_SetNavigatorNextBtn;
      theCfgCore.WIZ_DeviceSettings = GUI_Goto_DeviceSettings;

      // optimization
      theOptView = new PSD_OPT_MainView(theCfgCore);
      theOptView.SetParentControl(pnlWorkSpace);

      //---
      //netzwerk einstellungen:
      theTcpSettings = new TCP_LIB_Setting();

      theTcpSettings.PATH_DB = PSD_core.PATH_DB;
      theTcpSettings.PATH_PSD_ToolData = PSD_core.PATH_PSD_ToolData;

      theTcpSettings.theCfgCore = theCfgCore;
      theTcpSettings.theWizard = theWizard;

      theTcpSettings.theOptView = theOptView;
      theTcpSettings.PSD_ServoManager = PSD_core.PSD_ServoManager;
      // The TCP core gets the settings object by reference, so the TheProject assigned on the next
      // line is visible to it through Settings.
      theTcpCore = new PSD_Tcp_Core(theTcpSettings, this);
      theTcpSettings.TheProject = new PSD_ProjectContainer(theCfgCore, theTcpCore);


      //lut initialisieren
      theTcpCore.INIT_LUT_Tables(PSD_core.PATH_DB_LUT);

      // core functions
      PSD_core.OBJ_UpdateMetaData = theTcpCore.OBJ_UpdateMetaData;
      // Exposes this form's status setters through PSD_core, so code without a reference to the
      // form can still set the status text.
      PSD_core.GUI_SetStatusGUI1 = GUI_SetStatusGUI1;
      PSD_core.GUI_SetStatusGUI2 = GUI_SetStatusGUI2;
      PSD_core.GUI_ResetStatus = GUI_RESET_STATUS;
      PSD_core.ULDL_PLC_RecipeTable = theTcpCore.PLC_ULDL_RecipeTable;


      //---
      //programmsteuerung
      theCore = new theCore(this, theTcpCore);

      //---
      //update psd servomanager.ini
      theTcpSettings.PSD_ServoManager.INI_SYSTEM_WrStr("LastVersion", theCore.GUI_GetVersionInfo());

      //---
      string ipadr = theTcpSettings.PSD_ServoManager.INI_RdStr("TCP", "IP", "192.168.10.2");
      // A TCP address given for batch mode overrides the address stored in the INI; the port
      // always comes from the INI, with its built-in default.
      if (!string.IsNullOrEmpty(PSD_core.PSD_BatchMode.TheTcpIp))
      {
        ipadr = PSD_core.PSD_BatchMode.TheTcpIp;
      }
      TCP_SetEndpointData(ipadr, theTcpSettings.PSD_ServoManager.INI_RdInt("TCP", "PORT", 44821));
      lblIpStatus.ToolTipText = string.Format("TCP Target IP{0}   Right mouse button: Ping to ip adr{0}   Left mouse button: change ip adress dialog", System.Environment.NewLine);

      PSD_core.OS_Version_String = ValreTro.OSInfo.CompleteVersionString;

      Debug.WriteLine("  # Create Core finished <main>");
    }

    #endregion
    #endregion

    #region closing

    /// <summary>
    /// Runs only when closing was not cancelled, so the TCP core is shut down after the project
    /// clean-up in frmMain_FormClosing.
    /// </summary>
    private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
    {
      theTcpCore.CloseCore();
    }

    /// <summary>
    /// Asks for confirmation unless batch mode is on or DontAskClosing is set. Closing is refused
    /// while the PLC runtime reports itself running. Otherwise it stops the optimization, offers to
    /// save a dirty project, erases the temp folder, optionally launches a new instance and closes
    /// PSD_core.
    /// </summary>
    private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
    {
      if (!PSD_core.PSD_BatchMode.IsActive)
      {
        if (!theTcpSettings.PSD_ServoManager.INI_RdBool("GUI", "DontAskClosing", false))
        {
          if (PSD_core.GUI_ShowConfirmation("Close PSD-ServoManager", "Do you really want to close PSD Servomanager ?") != System.Windows.Forms.DialogResult.Yes)
          {
            e.Cancel = true;
            return;
          }
        }
      }

      //---
      //usual stuff to do if closing a frm
      if (PSD_core.PLC.CodesysIsRunning)
      {
        // Cancels every close attempt, including the one from the menu and the Ctrl+right-click on
        // the status label, until CodesysIsRunning turns false.
        PSD_core.GUI_ShowError("Attention", "Couldn't close PSD ServoManager till codesys running", 5);
        e.Cancel = true;
      }
      else
      {
        //---
        //opt beenden wenns da ist
        if (theTcpCore.TCP_Optimization_Is_Active)
        {
          // An active optimization thread gets a shutdown request with a reason text before the
          // project is touched.
          theTcpSettings.theOptimization.SHUTDOWN_Request(false, "PSD ServoManager closing");
        }

        //---
        //close project
        if (!(theTcpCore.Settings.TheProject is null))
        {
          // In batch mode this returns at once, so nothing is saved; the temp folder is erased in
          // both modes.
          PRJ_SaveCurrentProjectIfDirty();
          theTcpCore.Settings.TheProject.Erase_TempFolder();
        }

        //---
        //start new instance if need
        if (theTcpCore.Settings.RestartServoManager)
        {
          try
          {
            // The flag is cleared before starting the process, so a failing start is logged to
            // debug output once and not retried.
            theTcpCore.Settings.RestartServoManager = false;
            System.Diagnostics.Process.Start(theTcpCore.PATH_GetBinaryPath(ePSD_Binaries.PSD_ServoManager));
          }
          catch (Exception ex)
          {
            System.Diagnostics.Debug.WriteLine(ex.Message);
          }
        }
        PSD_core.CloseCore();
      }
    }//frm_closing

    #endregion

    /// <summary>
    /// Target of theCfgCore.SetDirtyFlag, so configuration edits mark the project dirty.
    /// </summary>
    private void ACTION_PRJ_SetDirty()
    {
      theTcpCore.Settings.PRJ_SetDirty();
    }

    #region navigator buttons event handlers & physical navigation functions
    /// <summary>
    /// The Device button always opens the device settings page; the axis buttons keep the current
    /// page position instead.
    /// </summary>
    private void btnDevice_Click(object sender, EventArgs e)
    {
      GUI_SetNavigatorMode(eWizNavigatorMode.Device, eWizardIds._402_Device);
    }


    private void axis1CFGModeToolStripMenuItem_Click(object sender, EventArgs e)
    {
      GUI_SetAxisNavigatorMode(eWizNavigatorMode.Axis1);
    }

    private void axis2CFGModeToolStripMenuItem_Click(object sender, EventArgs e)
    {
      GUI_SetAxisNavigatorMode(eWizNavigatorMode.Axis2);
    }

    private void axis3CFGModeToolStripMenuItem_Click(object sender, EventArgs e)
    {
      GUI_SetAxisNavigatorMode(eWizNavigatorMode.Axis3);
    }

    private void safetyCFGModeToolStripMenuItem_Click(object sender, EventArgs e)
    {
      GUI_SetNavigatorMode(eWizNavigatorMode.Safety);
    }

    private void powerCFGModeToolStripMenuItem_Click(object sender, EventArgs e)
    {
      GUI_SetNavigatorMode(eWizNavigatorMode.Device);
    }


    private void btnOptimization_Click(object sender, EventArgs e)
    {
      GUI_SetOptimizationMode();
    }

    /// <summary>
    /// Gives all six navigator buttons the form's color, then gives the chosen one the gold
    /// highlight, so at most one of them is highlighted. btnPsdScan is left alone.
    /// </summary>
    internal void GUI_BTN_ResetBackColor(ToolStripButton btn)
    {
      btnDevice.BackColor = this.BackColor;

      btnAxis1.BackColor = this.BackColor;
      btnAxis2.BackColor = this.BackColor;
      btnAxis3.BackColor = this.BackColor;

      btnSafety.BackColor = this.BackColor;
      btnOptimization.BackColor = this.BackColor;

      btn.BackColor = PSD_core.colSeldelioGold;

    }

    /// <summary>
    /// Device, Axis1 to Axis3 and Safety each map to one button; any other mode leaves the
    /// highlight unchanged, which is why the optimization view sets its own.
    /// </summary>
    public void GUI_BTN_SetActiveBackColor(eWizNavigatorMode navmode)
    {
      if (eWizNavigatorMode.Device == navmode)
      {
        GUI_BTN_ResetBackColor(btnDevice);
      }
      else if (eWizNavigatorMode.Axis1 == navmode)
      {
        GUI_BTN_ResetBackColor(btnAxis1);
      }
      else if (eWizNavigatorMode.Axis2 == navmode)
      {
        GUI_BTN_ResetBackColor(btnAxis2);
      }
      else if (eWizNavigatorMode.Axis3 == navmode)
      {
        GUI_BTN_ResetBackColor(btnAxis3);
      }
      else if (eWizNavigatorMode.Safety == navmode)
      {
        GUI_BTN_ResetBackColor(btnSafety);
      }

    }//GUI_BTN_SetActiveBackColor

    /// <summary>
    /// Swaps the wizard for the embedded optimization view; the next GUI_SetNavigatorMode call
    /// finds the wizard invisible and shows it again.
    /// </summary>
    internal void GUI_SetOptimizationMode()
    {
      theWizard.Hide();

      theOptView.GUI_ShowEmbedded();

      GUI_BTN_ResetBackColor(btnOptimization);
    }//GUI_SetOptimizationMode

    #endregion

    #region generic gui behavior
    /// <summary>
    /// The text is always stored in PSD_core.WT. The label is refreshed at once only when no worker
    /// thread is active; otherwise the next cyclic tick shows it.
    /// </summary>
    private void GUI_SetStatusGUI2(string text)
    {
      PSD_core.WT.StatusGUI2 = text;

      if (!PSD_core.WT.WorkerTreadIsActive)
      {
        GUI_Update_StatusLabel();
      }
    }//GUI_SetStatusGUI2

    /// <summary>
    /// Same as GUI_SetStatusGUI2 for the first status slot.
    /// </summary>
    private void GUI_SetStatusGUI1(string text)
    {
      PSD_core.WT.StatusGUI1 = text;

      if (!PSD_core.WT.WorkerTreadIsActive)
      {
        GUI_Update_StatusLabel();
      }
    }//GUI_SetStatusGUI1

    private void GUI_Update_StatusLabel()
    {

      // StatusMain builds the label text from the stored status slots; an empty result also makes
      // ST_START_CyclicGuiTimer pick the slower 1000 ms poll.
      lblStatusLabel.Text = PSD_core.WT.StatusMain();

      //backcolor
      try
      {
        // Gold top bar while a status is shown, otherwise the second bar's color; a failure while
        // setting the color goes to debug output only.
        if (string.IsNullOrEmpty(lblStatusLabel.Text))
        {
          tsMainTop1.BackColor = tsMainTop2.BackColor;
        }
        else
        {
          tsMainTop1.BackColor = PSD_core.colSeldelioGold;
        }
      }
      catch (Exception ex)
      {
        System.Diagnostics.Debug.WriteLine(ex.Message);
      }

      GUI_UpdateForm();

    }//GUI_Update_StatusLabel

    /// <summary>
    /// Clears the worker status and progress state in every case. The controls are touched only on
    /// the UI thread; a call from another thread leaves them to the next cyclic tick, which reads
    /// the cleared state.
    /// </summary>
    public void GUI_RESET_STATUS()
    {
      PSD_core.WT.GUI_Reset();
      PSD_core.WT.GUI_Reset_ProgressBar();

      //helper to refresh status
      if (!InvokeRequired)
      {
        pbMainProgressBar.Visible = false;
        lblStatusLabel.Text = string.Empty;
      }
    }//GUI_RESET_STATUS

    /// <summary>
    /// Setting TopMost and clearing it again raises the window above others without leaving it
    /// pinned on top.
    /// </summary>
    public void GUI_BringMainToFront()
    {
      TopMost = true;
      BringToFront();
      TopMost = false;
    }

    /// <summary>
    /// Repaint helper whose exceptions go only to debug output.
    /// </summary>
    public void GUI_UpdateForm()
    {
      try
      {
        Update();
      }
      catch (Exception ex)
      {
        System.Diagnostics.Debug.WriteLine(ex.Message);
      }
    }//GUI_UpdateForm
    #endregion

    #region mainwindow anpassen je nach ausgewaehlten zustand und herstellerregime

    /// <summary>
    /// The title text and PSD_core.PSD_ServoManager_VersionStr both come from theCore, then the
    /// wizard and navigator buttons are refreshed.
    /// </summary>
    public void GUI_SetCaption()
    {
      //---
      //titelzeile setzen
      Text = theCore.GUI_GetVersionInfo();

      PSD_core.PSD_ServoManager_VersionStr = theCore.GUI_GetVersion();

      //---
      //statusbereich wizard
      GUI_ShowDeviceRelations();
    }//GUI_SetCaption

    /// <summary>
    /// Redraws the selected wizard page first, then rebuilds pages and buttons for the current
    /// device.
    /// </summary>
    public void GUI_ShowDeviceRelations()
    {
      theWizard.WIZ_ShowSelectedWizardPage();
      GUI_SetWizardButtons();
    }//GUI_ShowDeviceRelations

    /// <summary>
    /// Derives the visible navigator from the device. With AxisCount 2, Axis1 and Axis2 are shown
    /// and Axis3 is hidden, both here and in the optimization view; Safety depends on
    /// GUI_HasSafetyOption, and all captions are set again.
    /// </summary>
    public void GUI_SetWizardButtons()
    {
      //---
      //achsenzahl feststellen
      int axisCnt = theCfgCore.thePSD.Device.AxisCount;

      //---
      //wizard pages auswaehlen
      theCfgCore.WIZ_InitPages();

      //---
      //achsenbuttons einaden/anpassen
      GUI_ResetAxBtns(axisCnt);

      //---
      //achsenbuttons im optview
      theOptView.GUI_ResetAxisBtns((uint)axisCnt);

      //---
      //safety buttons anzeigen?:
      GUI_SetSafetyButton(GUI_HasSafetyOption());

      GUI_Set_Btn__Text();
    }

    /// <summary>
    /// The safety firmware menu entry needs both the safety button and developer mode.
    /// </summary>
    public void GUI_SetSafetyButton(bool isvisible)
    {
      btnSafety.Visible = isvisible;
      menDownloadSafetyFWP.Visible = isvisible && theCfgCore.USER_DevModeActive;
    }

    /// <summary>
    /// Each axis button needs a count above its index. Count 0 hides all three, count 3 or more
    /// shows all.
    /// </summary>
    public void GUI_ResetAxBtns(int cntAxis)
    {
      btnAxis1.Visible = cntAxis > 0;
      btnAxis2.Visible = cntAxis > 1;
      btnAxis3.Visible = cntAxis > 2;
    }//GUI_ResetAxBtns

    #endregion

    #region DEV MODE functionality

    /// <summary>
    /// Returns the device's safety flag. When that is false but RS_GodMode is on it returns true
    /// instead; the tooltip text is set as a side effect in both cases.
    /// </summary>
    public bool GUI_HasSafetyOption()
    {
      bool a = theCfgCore.thePSD.Device.SAF_HasSafetyOption;

      if (!a)
      {
        //dev mode override werte
        if (PSD_core.RS_GodMode)
        {
          btnSafety.ToolTipText = "visible by rs god mode";
          return true;
        }
      }

      btnSafety.ToolTipText = "select safety configuration";
      return a;
    }//GUI_HasSafetyOption


    /// <summary>
    /// The status text follows theCfgCore.USER_DevModeActive, not the devmode argument, and
    /// GUI_DEV_SetMode then receives that same core value.
    /// </summary>
    private void DEV_Activate_DEV_Mode(bool devmode)
    {
      PSD_core.DEV_Mode_Active = devmode;

      if (theCfgCore.USER_DevModeActive)
      {
        GUI_SetStatusGUI1("Switching to DEVELOPER mode ..");
      }
      else
      {
        GUI_SetStatusGUI1("Switching to CUSTOMER mode ..");
      }

      GUI_DEV_SetMode(theCfgCore.USER_DevModeActive);


      // Returns to the Device view and keeps the current page position through the axis navigator
      // path.
      GUI_SetAxisNavigatorMode(eWizNavigatorMode.Device);

      //status clean up
      GUI_RESET_STATUS();
    }//DEV_Activate_DEV_Mode

    /// <summary>
    /// Stores the mode in PSD_core and resets DEV_Mode_SEQ to 0, so the activation sequence counted
    /// by DEV_DoActivateSequence starts from the beginning. Then it rebuilds pages, caption and
    /// button, and writes "dev" or "user" through IPC when IPC is valid.
    /// </summary>
    private void GUI_DEV_SetMode(bool devmode)
    {
      PSD_core.DEV_Mode_Active = devmode;
      PSD_core.DEV_Mode_SEQ = 0;

      theCfgCore.WIZ_InitPages();

      //main fensterzeile neu beschriften
      GUI_SetCaption();

      //capitons kontextmenu
      GUI_SetUserLevel();

      // Usermode in servomanager.ini speichern
      string s = "user";
      if (devmode)
      {
        s = "dev";
      }

      if (theTcpCore.IPC_IsValid)
      {
        theTcpCore.IPC.INI_WrStr("SRV", "Ulevel", s);
      }

    }//GUI_DEV_SetMode

    /// <summary>
    /// Without a configuration core this falls back to user mode; developer mode shows image and
    /// text with a hint about the context menu.
    /// </summary>
    private void GUI_SetUserLevel()
    {
      bool is_dev_mode = false;
      if (!(theCfgCore is null))
      {
        is_dev_mode = theCfgCore.USER_DevModeActive;
      }

      string tip_txt;
      ToolStripItemDisplayStyle displayStyle = ToolStripItemDisplayStyle.Image;

      if (is_dev_mode)
      {
        displayStyle = ToolStripItemDisplayStyle.ImageAndText;
        tip_txt = string.Format("Activated developer mode{0}Right click for context menu", System.Environment.NewLine);
      }
      else
      {
        displayStyle = ToolStripItemDisplayStyle.Image;
        tip_txt = "Seldelio Fennotor";
      }

      //---
      //apply
      btnSeldelio.DisplayStyle = displayStyle;
      btnSeldelio.ToolTipText = tip_txt;

    }//GUI_SetUserLevel
    #endregion

    #region wizard



    /// <summary>
    /// Shortcut to the ODI page in the Device view, used after uploads, resets and identification.
    /// </summary>
    public void GUI_SetWizard_To_ODI()
    {
      GUI_SetNavigatorMode(eWizNavigatorMode.Device, eWizardIds._020_ODI);


    }//GUI_SetWizard_To_ODI

    /// <summary>
    /// Forces a page rebuild, switches mode, then selects the page by a numeric wizard id; it does
    /// not call WIZ_ShowSelectedWizardPage, unlike the overload with eWizardIds.
    /// </summary>
    public void GUI_SetNavigatorMode_Refresh(eWizNavigatorMode navmode, int wizID)
    {
      theCfgCore.GUI_WIZ_NeedPageRefresh = true;
      GUI_SetNavigatorMode(navmode);
      theWizard.WIZ_SelectNewWizardPage(wizID);
    }

    /// <summary>
    /// Setting GUI_WIZ_NeedPageRefresh first makes the inner GUI_SetNavigatorMode call
    /// WIZ_InitPages before the page is selected and shown.
    /// </summary>
    public void GUI_SetNavigatorMode(eWizNavigatorMode navmode, eWizardIds wizID)
    {
      theCfgCore.GUI_WIZ_NeedPageRefresh = true;
      GUI_SetNavigatorMode(navmode);
      theWizard.WIZ_SelectWizardPage(wizID);
      theWizard.WIZ_ShowSelectedWizardPage();
    }

    /// <summary>
    /// Keeps the relative page across axes. The active axis page is read before the mode switch and
    /// added to the new axis's offset; with page 3 and an offset of 200 the wizard selects 203. A
    /// page of 0 keeps the page the wizard chooses itself.
    /// </summary>
    public void GUI_SetAxisNavigatorMode(eWizNavigatorMode navmode)
    {
      // achse merken
      int page = theWizard.GUI_IsActiveAxisNavMode;

      //---
      //navigiere farbe und events
      GUI_SetNavigatorMode(navmode);

      //---
      if (page > 0)
      {
        int newpage = theWizard.GUI_GetAxisOffset(navmode) + page;
        theWizard.WIZ_SelectNewWizardPage(newpage);
      }
    }

    /// <summary>
    /// Common switch for every navigator button. After the optimization view the wizard is hidden,
    /// so it is re-docked and shown; pages are rebuilt only while the refresh flag is set.
    /// </summary>
    public void GUI_SetNavigatorMode(eWizNavigatorMode navmode)
    {
      //---
      //refresh checken
      if (!theWizard.Visible)
      {
        theWizard.Parent = pnlWorkSpace;
        theWizard.Dock = DockStyle.Fill;
        theWizard.BringToFront();
        theWizard.Show();
      }

      if (theCfgCore.GUI_WIZ_NeedPageRefresh)
      {
        theCfgCore.WIZ_InitPages();
      }


      //---
      //wizardcore navigieren
      theWizard.WIZ_SetNavigatorMode(navmode, false);
      GUI_BTN_SetActiveBackColor(navmode);

    }//GUI_SetNavigatorMode

    /// <summary>
    /// Private variant that passes setlastitem; the Next button calls it with false and the Back
    /// button with true.
    /// </summary>
    private void WIZ_SetNavigatorMode(eWizNavigatorMode navmode, bool setlastitem)
    {

      //---
      //wizardcore navigieren
      theWizard.WIZ_SetNavigatorMode(navmode, setlastitem);
      GUI_BTN_SetActiveBackColor(navmode);

    }//WIZ_SetNavigatorMode

    /// <summary>
    /// Next goes Device, Axis1, Axis2, Axis3, Safety, skipping hidden buttons. With two axes and
    /// Safety visible the order is Device, Axis1, Axis2, Safety. From Safety, or from the last axis
    /// without Safety, no branch matches and the default Device wraps the cycle.
    /// </summary>
    public void GUI_SetNavigatorNextBtn()
    {
      eWizNavigatorMode activemode_old = theWizard.GUI_GetActiveNavMode;
      eWizNavigatorMode activemode_new = eWizNavigatorMode.Device;

      //---
      //try to refresh pages
      if (theCfgCore.GUI_WIZ_NeedPageRefresh)
      {
        theCfgCore.WIZ_InitPages();
      }

      //---
      //bei mode design:
      if (activemode_old == eWizNavigatorMode.Device)
      {
        if (btnAxis1.Visible)
          activemode_new = eWizNavigatorMode.Axis1;
      }

      if (activemode_old == eWizNavigatorMode.Axis1)
      {
        if (btnAxis2.Visible)
        {
          activemode_new = eWizNavigatorMode.Axis2;
        }
        else
        {
          if (btnSafety.Visible)
            activemode_new = eWizNavigatorMode.Safety;
        }

      }

      if (activemode_old == eWizNavigatorMode.Axis2)
      {
        if (btnAxis3.Visible)
        {
          activemode_new = eWizNavigatorMode.Axis3;
        }
        else
        {
          if (btnSafety.Visible)
            activemode_new = eWizNavigatorMode.Safety;
        }
      }

      if (activemode_old == eWizNavigatorMode.Axis3)
      {
        if (btnSafety.Visible)
          activemode_new = eWizNavigatorMode.Safety;
      }

      // ## optimization SPECIAL ##
      if (theWizard.GUI_IsActiveAxisNavMode > 0)
      {
        if (activemode_new == eWizNavigatorMode.Device || activemode_new == eWizNavigatorMode.Safety)
        {
          if (theWizard.btnDownload2.Visible)
          {
            theWizard.btnDownload2.Visible = false;
          }
          else
          {
            //---
            //download2 vispage setzen gewuenscht?
            if (theCfgCore.thePSD.STATE_Ready_For_ConfigDownload())
            {
              theWizard.btnDownload2.Visible = true;
              return;
            }
          }

        }

      }


      //---
      //wizardcore navigieren
      WIZ_SetNavigatorMode(activemode_new, false);



    }//GUI_SetNavigatorNextBtn

    /// <summary>
    /// Back reverses the Next order. From Device it goes to Safety or the highest visible axis, for
    /// example Axis3 with three axes and no safety. Axis1 has no branch and falls back to Device,
    /// and Safety goes to the highest visible axis.
    /// </summary>
    public void GUI_SetNavigatorBackBtn()
    {
      eWizNavigatorMode activemode_old = theWizard.GUI_GetActiveNavMode;
      eWizNavigatorMode activemode_new = eWizNavigatorMode.Device;

      //---
      //try to refresh pages
      if (theCfgCore.GUI_WIZ_NeedPageRefresh)
      {
        theCfgCore.WIZ_InitPages();
      }

      //---
      //bei mode design:
      if (activemode_old == eWizNavigatorMode.Device)
      {
        if (btnSafety.Visible)
        {
          activemode_new = eWizNavigatorMode.Safety;
        }
        else
        {
          if (btnAxis3.Visible)
          {
            activemode_new = eWizNavigatorMode.Axis3;
          }
          else
          {
            if (btnAxis2.Visible)
            {
              activemode_new = eWizNavigatorMode.Axis2;
            }
            else
            {
              if (btnAxis1.Visible)
              {
                activemode_new = eWizNavigatorMode.Axis1;
              }
            }
          }
        }

      }

      if (activemode_old == eWizNavigatorMode.Axis2)
      {
        activemode_new = eWizNavigatorMode.Axis1;
      }

      if (activemode_old == eWizNavigatorMode.Axis3)
      {
        activemode_new = eWizNavigatorMode.Axis2;
      }

      if (activemode_old == eWizNavigatorMode.Safety)
      {
        if (btnAxis3.Visible)
        {
          activemode_new = eWizNavigatorMode.Axis3;
        }
        else
        {
          if (btnAxis2.Visible)
          {
            activemode_new = eWizNavigatorMode.Axis2;
          }
          else
          {
            if (btnAxis1.Visible)
            {
              activemode_new = eWizNavigatorMode.Axis1;
            }
          }
        }

      }

      //---
      //wizardcore navigieren
      WIZ_SetNavigatorMode(activemode_new, true);

    }//GUI_SetNavigatorBackBtn

    /// <summary>
    /// Target of theCfgCore.WIZ_DeviceSettings.
    /// </summary>
    public void GUI_Goto_DeviceSettings()
    {
      GUI_SetNavigatorMode(eWizNavigatorMode.Device, eWizardIds._402_Device);
    }


    #endregion

    #region all the button aaaactions
    /// <summary>
    /// Single entry for commands from wizard pages, menus, hotkeys and the IP label. Each handler
    /// returns false unless cmdID is its own id, and the first one to return true ends the chain.
    /// Ids that no handler claims are ignored, and the order matters only where two handlers could
    /// both claim an id.
    /// </summary>
    private void DO_Cmd(eExecuteCmds cmdid, string args)
    {
      cmdID = cmdid;

      // debug only!
      theTcpCore.Settings.theOptView.ActualStatus.actCmdId = cmdid;
      theTcpCore.Settings.theOptView.ActualStatus.actCmdArgs = args;

      if (TCP_DO_UL_PSD_Device_Identification(args))
        return;
      if (TCP_DO_UL_MotorNamePlate())
        return;
      if (TCP_DO_UL_ErrorHistory())
        return;
      if (TCP_DO_SHOW_ErrorHistory())
        return;
      if (TCP_DO_UL_CFG())
        return;
      if (TCP_DO_DL_CFG())
        return;
      if (TCP_DO_DL_SAF_FWP())
        return;

      if (TCP_DO_Opt_OnOff())
        return;
      if (TCP_Change_EP_Settings())
        return;
      if (TCP_Change_PSD_Port_Settings())
        return;

      if (PRJ_PSD_NewDeviceSelected())
        return;
      if (PRJ_EXP_SAF_CFG())
        return;
      if (PRJ_IMP_SAF_CFG())
        return;

      if (TCP_SAF_DO_UserMangement())
        return;
      if (TCP_SAF_DO_Logoff())
        return;
      if (PSD_SelectLastPsdDevice())
        return;

      if (TCP_DO_UL_FieldbusMapping(args))
        return;
      if (TCP_DO_DL_FieldbusMapping(args))
        return;
      if (TCP_DO_DELETE_FieldbusMapping(args))
        return;

      if (TCP_DO_PSD_Reset_Config_to_Default())
        return;
      if (TCP_DO_CloneDrive2SDcard(args))
        return;

      // axisbutton overview parameterchache
      if (TCP_DO_UL_ParameterCache())
        return;

      if (TCP_DO_UPDATE_PSD_Firmware_V2())
        return;
      if (TCP_DO_UPDATE_PSD_Firmware_V1())
        return;
      if (TCP_DO_UPDATE_PSD_Firmware_P1L())
        return;


      if (GUI_START_ObjectEditor())
        return;

      if (GUI_EDIT_ProgramSettings())
        return;

      if (GUI_EDIT_SimulateSettings())
        return;

      if (GUI_START_FileCommander())
        return;

      if (GUI_START_FileBackup())
        return;

      if (GUI_DO_Cmd13())
        return;

      if (GUI_ForceParCacheUpload())
        return;

      if (PRJ_EXP_PSD_Axis_CFG(args))
        return;
      if (PRJ_IMP_PSD_Axis_CFG(args))
        return;

      // theCore gets a turn at PLC commands after all handlers of this form; it returns true when
      // it handled the id.
      if (theCore.PLC_DO_Action(cmdID, args))
        return;

      if (RS_START_TEST_GUI(args))
        return;
      if (GM_DisableSimulateMode())
        return;
      if (GUI_SetNavigatorModeDevice())
        return;

      if (TOOL_StartTool())
        return;
      if (GUI_Show_ODI_TXT())
        return;
      if (GUI_Show_WIZARD_CFG())
        return;
      if (GUI_Show_OBJDIR_CSV())
        return;

      // c# user script
      if (TCP_DO_CSharp_Script(args))
        return;


      // vordefinierter ascii command:
      if (!theTcpCore.TCP_Optimization_Is_Active)
      {
        if (TCP_DO_Ascii_cmd(args))
          return;
      }

    }//DO_Cmd

    #region cmds


    #region get psd action
    /// <summary>
    /// Upload of the device identification, guarded by cmd_active. The flag is reset after the
    /// upload and the status reset, so a request raised while the upload is running is swallowed
    /// rather than queued.
    /// </summary>
    private bool TCP_DO_UL_PSD_Device_Identification(string args)
    {
      if (cmdID != eExecuteCmds.UL_DEVICE_INFO)
      {
        return false;
      }

      if (cmd_active)
      {
        // doppelaufrufe block
        return true;
      }

      cmd_active = true;
      theCore.TCP_DO_UL_DeviceIdentification(args, 1);
      GUI_RESET_STATUS();
      cmd_active = false;

      return true;
    }//TCP_DO_UL_PSD_Device_Identification

    #endregion

    #region PSD Script

    /// <summary>
    /// Runs a C# script file. An empty or missing path opens a file dialog. Cancelling still
    /// reports the command as handled, and a chosen file that no longer exists leaves the original
    /// path in place.
    /// </summary>
    private bool TCP_DO_CSharp_Script(string scriptfilepath)
    {
      if (cmdID != eExecuteCmds.EXEC_PSD_SCRIPT)
      {
        return false;
      }

      //---
      //datei holen wenn nichts reingelockt
      {
        bool openfile = false;

        if (string.IsNullOrEmpty(scriptfilepath))
        {
          openfile = true;
        }
        else
        {
          if (!File.Exists(scriptfilepath))
          {
            openfile = true;
          }
        }

        if (openfile)
        {
          OpenFileDialog fd = new OpenFileDialog()
          {
            Title = "Select C# scriptfile",
            DefaultExt = ".cs",
            Filter = "C# file (*.cs)|*.cs|All files (*.*)|*.*",
            FilterIndex = 1
          };

          if (fd.ShowDialog() != DialogResult.OK)
            return true;

          if (File.Exists(fd.FileName))
          {
            scriptfilepath = fd.FileName;
          }
        }
      }

      //---
      //datei da ausfuehren
      bool ret = theCore.TCP_DO_CSharpScript(scriptfilepath, 0);


      GUI_RESET_STATUS();
      return true;
    }//TCP_DO_CSharp_Script

    #endregion

    #region get psd nameplate

    /// <summary>
    /// Uploading the nameplate overwrites the motor configuration objects. An active optimization
    /// is asked to close first, then the user must confirm; refusing either one ends the command as
    /// handled with no upload.
    /// </summary>
    private bool TCP_DO_UL_MotorNamePlate()
    {
      if (cmdID != eExecuteCmds.UL_MOTOR_NAMEPLATE)
      {
        return false;
      }

      PSD_core.WT.GUI_ActionText = "Upload motor name plate";

      // abfrage weiteres feedback das cfg geupdatet wird?
      if (theTcpCore.TCP_Optimization_Is_Active)
      {
        if (!theTcpSettings.theOptimization.THREAD_AskForClosing(PSD_core.WT.GUI_ActionText, false, false))
        {
          return true;
        }
      }

      //---
      //sicherheitsabfrage:
      if (PSD_core.GUI_ShowConfirmation("Attention:", string.Format("{0}Uploading motor nameplate also overwrites the motor configurations objects{0}{0}do you want to continue ?", System.Environment.NewLine)) != System.Windows.Forms.DialogResult.Yes)
      {
        return true;
      }

      GUI_SetStatusGUI1(PSD_core.WT.GUI_ActionText);

      PSD_Tcp_UL_MotorNamePlate dlg = new PSD_Tcp_UL_MotorNamePlate(theTcpCore);

      // On success the uploaded motor is selected, otherwise the upload error is shown; the wizard
      // page is redrawn either way.
      if (dlg.DoUpload())
      {
        dlg.DoSelectUploadedMotor();
      }
      else
      {
        dlg.GUI_ShowUploadError();
      }

      theWizard.WIZ_ShowSelectedWizardPage();


      GUI_RESET_STATUS();

      return true;
    }//TCP_DO_UL_MotorNamePlate

    #endregion

    #region psd error

    /// <summary>
    /// Both error-history commands are passed straight to theCore.
    /// </summary>
    private bool TCP_DO_UL_ErrorHistory()
    {
      if (cmdID != eExecuteCmds.UL_ERROR_HISTORY)
      {
        return false;
      }
      theCore.TCP_UL_PSD_ErrorHistory();
      return true;
    }

    private bool TCP_DO_SHOW_ErrorHistory()
    {
      if (cmdID != eExecuteCmds.DO_SHOW_ERROR_HISTORY)
      {
        return false;
      }
      theCore.TCP_SHOW_PSD_ErrorHistory();
      return true;
    }
    #endregion




    #region cfg upload

    /// <summary>
    /// Guarded wrapper; TCP_Change_EP_Settings calls TCP_DO_UL_CFG_ directly and so does not set
    /// cmd_active.
    /// </summary>
    private bool TCP_DO_UL_CFG()
    {
      if (cmdID != eExecuteCmds.UL_PSD_CONFIG)
      {
        return false;
      }

      if (cmd_active)
      {
        // doppelaufrufe block
        return true;
      }

      cmd_active = true;

      bool ret = TCP_DO_UL_CFG_();

      cmd_active = false;

      return ret;
    }//TCP_DO_UL_CFG

    /// <summary>
    /// Pings first and stops when the device does not answer. If theCore handles the upload as a
    /// safety configuration, the Safety view opens. Otherwise it asks an active optimization to
    /// close, uploads the configuration, restarts a PLC that the user had stopped and opens the
    /// Device view. Every path that runs an upload ends on the ODI page.
    /// </summary>
    private bool TCP_DO_UL_CFG_()
    {
      string action_text = "Upload PSD configuration ...";

      //---
      //do pingcheck
      if (!theCore.TCP_DO_PING__PSD(action_text))
      {
        GUI_RESET_STATUS();
        return true;
      }

      //---
      //safetyoption dialog
      if (theCore.TCP_SAF_UL_CFG())
      {
        GUI_SetNavigatorMode(eWizNavigatorMode.Safety);
      }
      else
      {
        //---
        //brinotro
        GUI_SetStatusGUI1(action_text);

        // abfrage aendrungen schliessen
        if (theTcpCore.TCP_Optimization_Is_Active)
        {
          if (!theTcpSettings.theOptimization.THREAD_AskForClosing(action_text, false, false))
          {
            GUI_RESET_STATUS();
            return true;
          }
        }


        //---
        //start upload axis page
        theCore.TCP_PSD_UL_CFG();

        // plc wurde stoppen also wieder starten
        if (PSD_core.PLC.PLC_Stopped_By_User)
        {
          theCore.TCP_PSD_Start_PLC_If_Stopped();
        }


        GUI_SetNavigatorMode(eWizNavigatorMode.Device);
      }

      GUI_RESET_STATUS();
      GUI_SetWizard_To_ODI();

      return true;
    }//TCP_DO_UL_CFG_

    #endregion

    #region fieldbusmapping

    /// <summary>
    /// The fieldbus upload, download and delete commands pass their arguments to theCore and reset
    /// the status afterwards.
    /// </summary>
    private bool TCP_DO_UL_FieldbusMapping(string args)
    {
      if (cmdID != eExecuteCmds.UL_FIELDBUS_SETTINGS)
      {
        return false;
      }
      theCore.TCP_PSD_FB_Upload(args);

      GUI_RESET_STATUS();
      return true;
    }//TCP_DO_UL_FieldbusMapping

    private bool TCP_DO_DL_FieldbusMapping(string args)
    {
      if (cmdID != eExecuteCmds.DL_FIELDBUS_SETTINGS)
      {
        return false;
      }
      theCore.TCP_PSD_FB_Download(args);

      GUI_RESET_STATUS();
      return true;
    }//TCP_DO_DL_FieldbusMapping

    private bool TCP_DO_DELETE_FieldbusMapping(string args)
    {
      if (cmdID != eExecuteCmds.DO_RESET_FIELDBUS_ELEMENTS)
      {
        return false;
      }
      theCore.TCP_PSD_FB_DeleteMapping();

      GUI_RESET_STATUS();
      return true;
    }//TCP_DO_DELETE_FieldbusMapping

    #endregion

    #region reset psd

    /// <summary>
    /// After the reset to defaults the ODI page is shown, so the user sees the new identification
    /// data.
    /// </summary>
    private bool TCP_DO_PSD_Reset_Config_to_Default()
    {
      if (cmdID != eExecuteCmds.DO_PSD_RESET)
      {
        return false;
      }
      theCore.TCP_PSD_Reset_Config_to_Default();
      GUI_RESET_STATUS();

      GUI_SetWizard_To_ODI();

      return true;
    }//TCP_DO_PSD_Reset_Config_to_Default
    #endregion

    #region clone sd card

    private bool TCP_DO_CloneDrive2SDcard(string args)
    {
      if (cmdID != eExecuteCmds.DO_COPY_TO_SD_CARD)
      {
        return false;
      }
      theCore.GUI_DO_CloneDrive2SDcard();
      GUI_RESET_STATUS();
      return true;
    }
    #endregion

    #region start object editor

    private bool GUI_START_ObjectEditor()
    {
      if (cmdID != eExecuteCmds.START_OBJECT_EDITOR)
      {
        return false;
      }

      PRC_START_ObjectEditor();

      return true;
    }//GUI_START_ObjectEditor

    /// <summary>
    /// Launches the object editor with arguments supplied by the TCP core; the button and the Tools
    /// menu reach the same call.
    /// </summary>
    private void PRC_START_ObjectEditor()
    {
      PSD_core.PRC_Start_ObjEditor(theTcpCore.IPC_OE_Args);
    }
    #endregion

    #region edit psd init

    /// <summary>
    /// The settings editor here and the one in the context menu both edit the servo-manager INI
    /// through theCore.
    /// </summary>
    private bool GUI_EDIT_ProgramSettings()
    {
      if (cmdID != eExecuteCmds.DO_EDIT_SETTINGS)
      {
        return false;
      }
      theCore.GUI_EditPSD_ServoManagerIni();
      return true;
    }//GUI_EDIT_ProgramSettings

    #endregion

    #region edit psd_simulate.ini

    private bool GUI_EDIT_SimulateSettings()
    {
      if (cmdID != eExecuteCmds.DO_EDIT_SIMPSD_INI)
      {
        return false;
      }
      theCore.GUI_EditPSD_SimulateIni();
      return true;
    }
    #endregion

    #region tools

    /// <summary>
    /// Lets menu handlers reuse the tool handlers by setting cmdID first, without going through the
    /// whole DO_Cmd chain.
    /// </summary>
    private void TOOL_StartTool(eExecuteCmds theCmd)
    {
      cmdID = theCmd;
      TOOL_StartTool();
    }

    /// <summary>
    /// SHOW_WIZARD is claimed but needs no action, since the wizard is always part of this form.
    /// </summary>
    private bool TOOL_StartTool()
    {
      // error list
      if (cmdID == eExecuteCmds.SHOW_ERROR_LIST)
      {
        theCfgCore.GUI_ShowErrorList(0, 0);
        return true;
      }

      //---
      //wizard
      if (cmdID == eExecuteCmds.SHOW_WIZARD)
      {
        return true;
      }

      if (cmdID == eExecuteCmds.SHOW_WIZARD_HELP)
      {
        try
        {
          // On Unix the support address goes through xdg-open, the same way
          // DevPrjShowTempFolder_Click opens folders; any failure only goes to debug output.
          if (Environment.OSVersion.Platform == PlatformID.Unix) Process.Start("xdg-open", "\"http://support.example/psd_support\""); else Process.Start("http://support.example/psd_support");
        }
        catch (Exception ex)
        {
          System.Diagnostics.Debug.WriteLine(ex.Message);
        }
        return true;
      }
      return false;
    }

    #region debugging: textfile display
    /// <summary>
    /// Shows the project's identification text as a flat tree in a modeless dialog. A missing file
    /// counts as handled without a message, blank lines are skipped, and lines starting with "["
    /// are highlighted yellow.
    /// </summary>
    private bool GUI_Show_ODI_TXT()
    {
      if (cmdID != eExecuteCmds.SHOW_ODI_TXT)
      {
        return false;
      }

      string myfilepath = PSD_core.PATH__ODI_TEXT;

      if (!File.Exists(myfilepath))
        return true;

      PSDgui_TreeDlg dlg = new PSDgui_TreeDlg();
      dlg.Text = "Last device Identification from project";
      dlg.Show();

      // Read with the system default code page, not UTF-8.
      string[] alls = File.ReadAllLines(myfilepath, System.Text.Encoding.Default);

      // fill caption
      dlg.tv.Nodes.Clear();
      System.Windows.Forms.TreeNode nod;
      foreach (string s in alls)
      {
        if (!String.IsNullOrEmpty(s))
        {
          nod = dlg.tv.Nodes.Add(s);

          if (s.StartsWith("["))
            nod.BackColor = System.Drawing.Color.Yellow;
        }
      }//foreach s

      return true;
    }


    /// <summary>
    /// Same display as GUI_Show_ODI_TXT for the wizard configuration file.
    /// </summary>
    private bool GUI_Show_WIZARD_CFG()
    {
      if (cmdID != eExecuteCmds.SHOW_WIZARD_CFG)
      {
        return false;
      }

      string myfilepath = PSD_core.PATH__WIZARD_CFG;

      if (!File.Exists(myfilepath))
        return true;

      PSDgui_TreeDlg dlg = new PSDgui_TreeDlg();
      dlg.Text = "Wizard configuration file from project";
      dlg.Show();

      string[] alls = File.ReadAllLines(myfilepath, System.Text.Encoding.Default);

      // fill caption
      dlg.tv.Nodes.Clear();
      TreeNode nod;
      foreach (string s in alls)
      {
        if (!String.IsNullOrEmpty(s))
        {
          nod = dlg.tv.Nodes.Add(s);

          if (s.StartsWith("["))
            nod.BackColor = System.Drawing.Color.Yellow;
        }
      }//foreach s

      return true;
    }


    /// <summary>
    /// Opens the object directory CSV with whatever program the system has for that file type; a
    /// failure is silently ignored.
    /// </summary>
    private bool GUI_Show_OBJDIR_CSV()
    {
      if (cmdID != eExecuteCmds.SHOW_OBJDIR_CSV)
      {
        return false;
      }

      string myfilepath = PSD_core.PATH__OBJDIR_CSV;

      if (!File.Exists(myfilepath))
        return true;

      try
      {
        if (Environment.OSVersion.Platform == PlatformID.Unix) System.Diagnostics.Process.Start("xdg-open", "\"" + myfilepath + "\""); else System.Diagnostics.Process.Start(myfilepath);
      }
      catch { }

      return true;
    }
    #endregion
    #endregion


    #region psd simulate mode

    /// <summary>
    /// Switches the simulator off without the flag that the menu toggle passes, then reads the
    /// identification from the device again with mode 0; the user command uses mode 1.
    /// </summary>
    private bool GM_DisableSimulateMode()
    {
      if (cmdID != eExecuteCmds.SHUTDOWN_SIMULATE_MODE)
      {
        return false;
      }

      //---
      //simulator ausstellen und neue parameter deep holen
      theTcpCore.Settings.PSD_Simulate_Activate(false, false);
      theCore.TCP_DO_UL_DeviceIdentification("", 0);

      //---
      //zreser
      GUI_RESET_STATUS();
      return true;
    }
    #endregion

    #region test struct GUI
    /// <summary>
    /// This id opens the RS god-mode dialog with the TCP core's DOI object.
    /// </summary>
    private bool RS_START_TEST_GUI(string args)
    {
      if (cmdID != eExecuteCmds.RESET_MAPPING_STRUCT)
      {
        return false;
      }

      PSDgui_MsgDlg3 dlg = new PSDgui_MsgDlg3(PSDgui_MsgDlg3.DlgMode.RS_GodMode, theTcpCore.DOI);
      dlg.ShowDialog();

      return true;
    }
    #endregion

    #region psd filecommander

    private bool GUI_START_FileCommander()
    {
      if (cmdID != eExecuteCmds.START_FILE_COMMANDER)
      {
        return false;
      }
      theCore.TCP_DO_FileCommander();
      return true;
    }//GUI_START_FileCommander

    #endregion

    #region psd backup restore console

    private bool GUI_START_FileBackup()
    {
      if (cmdID != eExecuteCmds.START_FILE_BACKUP_RESTORE)
      {
        return false;
      }

      theCore.TCP_DO_FileBackup();
      return true;
    }//GUI_START_FileBackup
    #endregion

    #region psd testcommand13
    /// <summary>
    /// DO_REFRESH maps to the TCP_DO_Cmd13 call and DO_REFRESH_VARFILE to a forced parameter-cache
    /// update.
    /// </summary>
    private bool GUI_DO_Cmd13()
    {
      if (cmdID != eExecuteCmds.DO_REFRESH)
      {
        return false;
      }

      theCore.TCP_DO_Cmd13();
      return true;
    }

    private bool GUI_ForceParCacheUpload()
    {
      if (cmdID != eExecuteCmds.DO_REFRESH_VARFILE)
      {
        return false;
      }

      theCore.TCP_PSD_ForceParCacheUpdate();
      return true;
    }

    #endregion

    #region goto device
    private bool GUI_SetNavigatorModeDevice()
    {
      if (cmdID != eExecuteCmds.GOTO_DEVICECONFIG)
      {
        return false;
      }

      GUI_SetNavigatorMode(eWizNavigatorMode.Device, eWizardIds._402_Device);
      return true;
    }


    #endregion

    #region psd download

    /// <summary>
    /// theCore tries the safety configuration download first; only when it returns false does the
    /// normal configuration download run.
    /// </summary>
    private bool TCP_DO_DL_CFG()
    {
      if (cmdID != eExecuteCmds.DL_PSD_CONFIG)
      {
        return false;
      }

      if (!theCore.TCP_PSD_DL_SAF_CFG())
      {
        theCore.TCP_PSD_DL_CFG();
      }

      GUI_RESET_STATUS();
      return true;
    }//TCP_DO_DL_CFG
    #endregion

    #region safety fwp dl

    private bool TCP_DO_DL_SAF_FWP()
    {
      if (cmdID != eExecuteCmds.DL_SAF_FWP)
      {
        return false;
      }
      theCore.TCP_DO_SAF_FWP_DL();
      return true;
    }//TCP_DO_DL_SAF_FWP
    #endregion

    #region ascii command

    /// <summary>
    /// Reached from DO_Cmd only while no optimization is active, so the second argument is true on
    /// that path. The answer is left in Settings.LastAsciiCmd, and exceptions go only to debug
    /// output.
    /// </summary>
    private bool TCP_DO_Ascii_cmd(string cmd)
    {
      if (cmdID != eExecuteCmds.DO_ASCII_CMD)
      {
        return false;
      }

      //---
      //doit
      try
      {
        theTcpCore.TCP_DoAsciiCmd(cmd, !theTcpCore.TCP_Optimization_Is_Active);

        // ergebnis dazu gibts unter: theTcpCore.Settings.LastAsciiCmd.AnsweredCmd

        if (theTcpCore.Settings.LastAsciiCmd.AnswerIsValid)
        {

        }
        else
        {

        }

      }
      catch (Exception ex)
      {
        System.Diagnostics.Debug.WriteLine(ex.Message);
      }

      return true;
    }//TCP_DO_Ascii_cmd

    #endregion

    #region optimschn Mode on off

    /// <summary>
    /// One command toggles the optimization. Stopping needs no check. Starting creates the
    /// optimization object on first use and starts it only after the ping succeeds.
    /// </summary>
    private bool TCP_DO_Opt_OnOff()
    {
      if (cmdID != eExecuteCmds.DO_OPTIMIZATION_ONOFF)
      {
        return false;
      }

      if (theTcpCore.TCP_Optimization_Is_Active)
      {
        // optimierung wird beendet
        GUI_SetStatusGUI1("End PSD optimization mode ...");
        theTcpSettings.theOptimization.DO__Stop();
      }
      else
      {
        // optimierung beginnt
        GUI_SetStatusGUI1("Start PSD optimization mode -> ping target PSD");
        if (theTcpSettings.theOptimization is null)
        {
          theTcpSettings.theOptimization = new PSD_Tcp_Do_OPT(theTcpCore);
        }

        //---
        //optimierungstread starten:
        if (theCore.TCP_DO_PING__PSD(PSD_core.WT.GUI_ActionText))
          theTcpSettings.theOptimization.DO__Start();
      }

      GUI_RESET_STATUS();
      return true;
    }//TCP_DO_Opt_OnOff
    #endregion

    #region change PSD IP
    /// <summary>
    /// Handles three ids. CLOSE skips the address dialog and only applies the current endpoint
    /// again; the other two let the user pick a new address first. An optimization that refuses to
    /// close ends the command as handled.
    /// </summary>
    private bool TCP_Change_EP_Settings()
    {
      bool ret = false;
      bool updateconfig = false;

      if (cmdID == eExecuteCmds.CHANGE_PSD_IP)
        ret = true;
      if (cmdID == eExecuteCmds.CHANGE_PSD_IP_AND_ULCFG)
        ret = true;
      if (cmdID == eExecuteCmds.CLOSE)
        ret = true;

      if (!ret)
        return false;


      if (theCore.TCP_AskForClosingOpt_failed("Change TCP/IP address", false, false))
      {
        return true;
      }


      //---
      //dialog nur wenn nicht close
      if (cmdID != eExecuteCmds.CLOSE)
      {
        GUI_SetStatusGUI1("Select new PSD TCP/IP address");
        string i = theTcpCore.GUI_SelectNewTcpIpAdr(theTcpCore.Settings.theCfgCore.thePSD.Device.TcpSettings.Adr);
        GUI_RESET_STATUS();

        // A null result means the dialog was cancelled, and the address stays as it was.
        if (i is null) return true;

        // The dialog marks an upload request by appending "#ULCFG#": "A#ULCFG#" becomes address
        // "A" with updateconfig set, and the upload is offered after the endpoint is applied.
        if (i.EndsWith("#ULCFG#"))
        {
          i = i.Replace("#ULCFG#", "");
          updateconfig = true;
        }
        theTcpCore.Settings.theCfgCore.thePSD.Device.TcpSettings.Adr = i;
      }

      //---
      //endpoint zuweisen
      GUI_IpStatus(theTcpCore.TCP_SetEndpointData());
      theWizard.WIZ_ShowSelectedWizardPage();

      //---
      //gleich cfg ul?
      if (updateconfig)
      {
        if (PSD_core.GUI_ShowConfirmation("Do you want to upload configuration ?", "Start upload now?") == System.Windows.Forms.DialogResult.Yes)
        {
          TCP_DO_UL_CFG_();
        }
      }
      return true;
    }
    #endregion

    #region change psd port

    /// <summary>
    /// The flag is inverted here. It starts true and drops to false only for the two port ids, so
    /// every other id returns false and passes on down the chain.
    /// </summary>
    private bool TCP_Change_PSD_Port_Settings()
    {
      bool ret = true;

      if (cmdID == eExecuteCmds.GOTO_PSD_IP_SETTINGS)
        ret = false;
      if (cmdID == eExecuteCmds.GOTO_TEAM_VIEWER_SETTINGS)
        ret = false;

      if (ret)
        return false;


      if (theCore.TCP_AskForClosingOpt_failed("Change PSD port settings", false, false))
      {
        return true;
      }

      //---
      //psd ip und teamviewer settings rechts:
      frmTcpIpSettings frm = new frmTcpIpSettings(theTcpCore, cmdID);
      frm.ShowDialog();
      return true;
    }
    #endregion

    #region device manager sachen

    /// <summary>
    /// Fires when the user accepts the identification data. The device's order code is stored as
    /// the last selection, the navigator is rebuilt, the project is marked dirty and the wizard
    /// returns to the Device view.
    /// </summary>
    private bool PRJ_PSD_NewDeviceSelected()
    {
      if (cmdID != eExecuteCmds.ODI_DTAT_ACCEPTED)
      {
        return false;
      }

      theTcpCore.Settings.PSD_SetLastSelectedDevice(theTcpCore.Settings.theCfgCore.thePSD.Device.OrderCode);

      GUI_ShowDeviceRelations();
      GUI_RESET_STATUS();

      theTcpCore.Settings.PRJ_SetDirty();

      theWizard.WIZ_SetNavigatorMode(eWizNavigatorMode.Device, true);

      return true;
    }//PRJ_PSD_NewDeviceSelected

    #endregion

    #region Export Safety Configuration
    /// <summary>
    /// The export and import handlers pass the configuration core, and the axis number as received,
    /// to the project container.
    /// </summary>
    private bool PRJ_EXP_SAF_CFG()
    {
      if (cmdID != eExecuteCmds.EXPORT_SAFETY_CFG)
      {
        return false;
      }

      theTcpSettings.TheProject.EXPORT_Safety_Settings(theTcpSettings.theCfgCore);

      return true;
    }//PRJ_EXP_SAF_CFG
    #endregion

    #region Export axis Configuration
    private bool PRJ_EXP_PSD_Axis_CFG(string axisno)
    {
      if (cmdID != eExecuteCmds.EXPORT_PSD_AXIS_CFG)
      {
        return false;
      }

      theTcpSettings.TheProject.EXPORT_Axis_Configuration(theTcpSettings.theCfgCore, axisno);

      return true;
    }//PRJ_EXP_PSD_Axis_CFG
    #endregion

    #region Import axis Configuration
    private bool PRJ_IMP_PSD_Axis_CFG(string axisno)
    {
      if (cmdID != eExecuteCmds.IMPORT_PSD_AXIS_CFG)
      {
        return false;
      }

      theTcpSettings.TheProject.IMPORT_Axis_Configuration(theTcpSettings.theCfgCore, axisno);
      return true;
    }//PRJ_IMP_PSD_Axis_CFG

    #endregion

    #region axis config/parameter cache
    /// <summary>
    /// Two ids share one handler: the complete variant uploads the full parameter list, the other
    /// only the cache; the page is redrawn after either.
    /// </summary>
    private bool TCP_DO_UL_ParameterCache()
    {
      if (cmdID != eExecuteCmds.UL_PSD_VAR_FILE && cmdID != eExecuteCmds.UL_PSD_VAR_FILE_COMPLETE)
      {
        return false;
      }

      if (cmdID == eExecuteCmds.UL_PSD_VAR_FILE_COMPLETE)
      {
        theCore.TCP_PSD_UL_CompleteParameterList();
      }
      else
      {
        theCore.TCP_PSD_UL_ParameterCache();
      }

      theWizard.WIZ_ShowSelectedWizardPage();

      return true;
    }//TCP_DO_UL_ParameterCache
    #endregion

    #region Update PSD Firmware
    /// <summary>
    /// DL_PSD_FWP_V2, DL_PSD_FWP_V3 and DL_PSD_FWP_V1 map to TCP_DO_DL_FWP2, TCP_DO_DL_FWP_V3 and
    /// TCP_DO_DL_FWP. The Download menu entry for menDownloadFWP2 calls TCP_DO_DL_FWP_V3 directly.
    /// </summary>
    private bool TCP_DO_UPDATE_PSD_Firmware_V2()
    {
      if (cmdID != eExecuteCmds.DL_PSD_FWP_V2)
      {
        return false;
      }

      theCore.TCP_DO_DL_FWP2();
      return true;
    }//TCP_DO_UPDATE_PSD_Firmware_V2

    private bool TCP_DO_UPDATE_PSD_Firmware_P1L()
    {
      if (cmdID != eExecuteCmds.DL_PSD_FWP_V3)
      {
        return false;
      }

      theCore.TCP_DO_DL_FWP_V3();
      return true;
    }//TCP_DO_UPDATE_PSD_Firmware_P1L

    private bool TCP_DO_UPDATE_PSD_Firmware_V1()
    {
      if (cmdID != eExecuteCmds.DL_PSD_FWP_V1)
      {
        return false;
      }
      theCore.TCP_DO_DL_FWP();
      return true;
    }//TCP_DO_UPDATE_PSD_Firmware_V1

    #endregion

    private bool PSD_SelectLastPsdDevice()
    {
      if (cmdID != eExecuteCmds.SELECT_LAST_PSD_ORDERCODE)
      {
        return false;
      }

      PRJ_SelectLastPsdDeviceOrdercode();
      return true;
    }

    private void PRJ_SelectLastPsdDeviceOrdercode()
    {
      PSD_SetNewOrderCode(PSD_core.PSD_GetLastSelectedDevice, true);
    }

    /// <summary>
    /// Sets the order code and saves it as the last device, rebuilds the navigator for the new
    /// type, marks the project dirty and opens either the device settings page or the ODI page.
    /// </summary>
    public void PSD_SetNewOrderCode(string newordercode, bool selectdevicesettingspage)
    {
      theTcpCore.Settings.theCfgCore.thePSD.Device.SetOrderCode(newordercode);

      //persistent speichern
      theTcpCore.Settings.PSD_SetLastSelectedDevice(newordercode);

      GUI_ShowDeviceRelations();
      GUI_RESET_STATUS();

      theTcpCore.Settings.PRJ_SetDirty();

      if (selectdevicesettingspage)
      {
        GUI_SetNavigatorMode(eWizNavigatorMode.Device, eWizardIds._402_Device);
      }
      else
      {
        GUI_SetNavigatorMode(eWizNavigatorMode.Device, eWizardIds._020_ODI);
      }
    }//PSD_SetNewOrderCode

    #region Import Safety Configuration
    private bool PRJ_IMP_SAF_CFG()
    {
      if (cmdID != eExecuteCmds.IMPORT_SAFETY_CFG)
      {
        return false;
      }

      theTcpSettings.TheProject.IMPORT_Safety_Settings(theTcpSettings.theCfgCore);

      theWizard.WIZ_ShowSelectedWizardPage();
      return true;
    }//PRJ_IMP_SAF_CFG
    #endregion

    #region safety usermanagement
    private bool TCP_SAF_DO_UserMangement()
    {
      if (cmdID != eExecuteCmds.SAF_SHOW_USERMANAGEMENT_DLG)
      {
        return false;
      }

      theCore.TCP_DO_SAF_UserManagement();
      return true;
    }
    #endregion

    #region safety logoff
    private bool TCP_SAF_DO_Logoff()
    {
      if (cmdID != eExecuteCmds.SAF_DO_LOGOFF)
      {
        return false;
      }

      theCore.TCP_SAF_LogOff();
      return true;
    }
    #endregion
    #endregion
    #endregion

    #region file menu
    #region loadproject
    /// <summary>
    /// A dirty project is offered for saving before the open dialog. PRJ_DoAction runs after
    /// OpenContainer whatever the dialog returned.
    /// </summary>
    private void PRJ_LoadProject()
    {
      //---
      //check if need to save current project:
      PRJ_SaveCurrentProjectIfDirty();


      //---
      //dialog
      theTcpSettings.TheProject.OpenContainer();

      PRJ_DoAction(true);
    }//PRJ_LoadProject

    /// <summary>
    /// The path comes from the INI key LastSavedProject. An empty path or a missing file shows an
    /// error and returns false, and the menu handler then falls back to the open dialog. The save
    /// prompt comes before the file check, so it can appear even when loading then fails.
    /// </summary>
    private bool PRJ_LoadLastSavedProject()
    {
      string a = theTcpCore.Settings.PSD_ServoManager.INI_RdStr("Path", "LastSavedProject", "");
      if (a == "")
      {
        theTcpCore.GUI_ShowError("Load last saved project", "filepath not available !");
        return false;
      }

      PRJ_SaveCurrentProjectIfDirty();

      if (File.Exists(a))
      {
        theTcpSettings.TheProject.OpenContainer(a);
        PRJ_DoAction(true);
        return true;
      }
      else
      {
        theTcpCore.GUI_ShowError("Load Project - ERROR: file not found !", a);
        return false;
      }
    }//PRJ_LoadLastSavedProject

    /// <summary>
    /// Same as PRJ_LoadLastSavedProject with the LastOpenedProject key; PRJ_DoAction(false) keeps
    /// that key unchanged, since it already names this file.
    /// </summary>
    private bool PRJ_LoadLastOpenedProject()
    {
      string a = theTcpCore.Settings.PSD_ServoManager.INI_RdStr("Path", "LastOpenedProject", "");
      if (a == "")
      {
        theTcpCore.GUI_ShowError("Load last opened project", "project filepath not available !");
        return false;
      }

      PRJ_SaveCurrentProjectIfDirty();

      if (File.Exists(a))
      {
        theTcpSettings.TheProject.OpenContainer(a);
        PRJ_DoAction(false);
        return true;
      }
      else
      {
        theTcpCore.GUI_ShowError("Load project - ERROR: project file not found !", a);
        return false;
      }
    }//PRJ_LoadLastOpenedProject

    /// <summary>
    /// Shared follow-up after a project load: caption, navigator, device settings page, optionally
    /// the LastOpenedProject entry, then the version and IP checks.
    /// </summary>
    private void PRJ_DoAction(bool wrLastOpenedProject)
    {
      //---
      //caption
      GUI_SetCaption();

      //---
      //caption upper left wizard
      GUI_ShowDeviceRelations();

      //---
      //goto device:
      GUI_SetNavigatorMode(eWizNavigatorMode.Device, eWizardIds._402_Device);

      //---
      //lastopenedproject schreiben if need
      if (wrLastOpenedProject)
      {
        theTcpSettings.PSD_ServoManager.INI_WrStr("Path", "LastOpenedProject", theTcpSettings.TheProject.ProjectFile);
      }

      // check project version
      GUI_CheckProjectVersion();
      GUI_CheckTcpIpAdr();
    }//PRJ_DoAction

    /// <summary>
    /// A project saved by a newer program gets a gold warning, one saved by an older program a
    /// yellow info, and an equal version clears the second status label.
    /// </summary>
    private void GUI_CheckProjectVersion()
    {
      if (theTcpSettings.TheProject.WARNING_ProjectFileVersion_Newer())
      {
        GUI_ShowStatus2(string.Format("WARNING: PSD project version newer ! {0}", theTcpSettings.theCfgCore.thePSDdevice.MetaData.PRJ_PSD_ServoManager_Version), PSD_core.colSeldelioGold, "Please update your PSD ServoManager");
      }
      else if (theTcpSettings.TheProject.WARNING_ProjectFileVersion_Older())
      {
        GUI_ShowStatus2(string.Format("INFO: PSD project saved with version {0}", theTcpSettings.theCfgCore.thePSDdevice.MetaData.PRJ_PSD_ServoManager_Version), tsStatusLabel2.BackColor = System.Drawing.Color.Yellow, "");
      }
      else GUI_ResetStatus2();
    }

    /// <summary>
    /// Compares the project's stored address with the live endpoint. IPAddress.Parse throws
    /// FormatException when either text is not a valid address. Equal addresses end here, and the
    /// question is asked only while no optimization thread exists.
    /// </summary>
    private void GUI_CheckTcpIpAdr()
    {
      System.Net.IPAddress prjadr = System.Net.IPAddress.Parse(theCfgCore.thePSDdevice.TcpSettings.Adr);
      System.Net.IPAddress curradr = System.Net.IPAddress.Parse(theTcpCore.TCP.SRV_EndPoint.Address.ToString());

      if (prjadr.Equals(curradr))
      {
        return;
      }

      if (PSD_core.WT.OPT_Thread is null)
      {
        string a = "Project IP address different to actual IP address";
        string b = string.Format("{0} Prj IP address = {1}{0} Act IP address = {2}{0}{0}Do you want to change to Project ipadr ?", System.Environment.NewLine, theCfgCore.thePSDdevice.TcpSettings.Adr.ToString(), theTcpCore.TCP.SRV_EndPoint.Address.ToString());

        if (PSD_core.GUI_ShowConfirmation(a, b) == System.Windows.Forms.DialogResult.Yes)
        {
          // Yes copies the project address into the live device and applies the endpoint. No keeps
          // the endpoint and writes its address into the live device instead.
          theCfgCore.thePSD.Device.TcpSettings.Adr = theCfgCore.thePSDdevice.TcpSettings.Adr;
          GUI_IpStatus(theTcpCore.TCP_SetEndpointData());
        }
        else
        {
          theCfgCore.thePSD.Device.TcpSettings.Adr = theTcpCore.TCP.SRV_EndPoint.Address.ToString();
        }
      }
    }

    /// <summary>
    /// Second status label; GUI_ResetStatus2 clears it back to the top bar's color.
    /// </summary>
    public void GUI_ShowStatus2(string txt, System.Drawing.Color bkcol, string tooltip)
    {
      tsStatusLabel2.Text = txt;
      tsStatusLabel2.ToolTipText = tooltip;
      tsStatusLabel2.BackColor = bkcol;
    }

    public void GUI_ResetStatus2()
    {
      tsStatusLabel2.Text = "";
      tsStatusLabel2.ToolTipText = "";
      tsStatusLabel2.BackColor = tsMainTop1.BackColor;
    }

    /// <summary>
    /// A single argument is loaded only when it names an existing file, after removing quotes.
    /// Several arguments are joined with spaces and tested after each one, so a path split by the
    /// shell is found: "C:\My" is tested first, then "C:\My Projects\a.psd". No arguments return
    /// false.
    /// </summary>
    private bool PRJ_LoadProjectFormCommandline()
    {
      //---
      //pruefen ob kommandozeile vorhanden wenn kein _DO arg, existiert bereits:
      int argcnt = Args.Length;
      string mypath = "";

      if (argcnt == 1)
      {
        mypath = Args[0].Trim(new char[] { '"' });

        if (System.IO.File.Exists(mypath))
        {
          // The form is disabled while the container opens, so the user cannot start another
          // action in the meantime.
          Enabled = false;
          theTcpSettings.TheProject.OpenContainer(mypath);

          GUI_SetCaption();

          Enabled = true;

          return true;
        }
        else
          return false;
      }


      //---
      //auf blanks einfache behandlung, alles immer als wholetext und immer trimmen
      foreach (string s in Args)
      {
        mypath = (mypath + " " + s.Trim(new char[] { '"' })).Trim();

        if (System.IO.File.Exists(mypath))
        {
          Enabled = false;
          theTcpSettings.TheProject.OpenContainer(mypath);

          GUI_SetCaption();

          Enabled = true;

          return true;
        }
      }

      return false;
    }//PRJ_LoadProjectFormCommandline




    /// <summary>
    /// Batch mode never prompts. With DontAskClosing set, a dirty project is neither saved nor
    /// offered for saving; otherwise the user is asked and Yes saves without a dialog.
    /// </summary>
    private void PRJ_SaveCurrentProjectIfDirty()
    {
      //wizard mode block

      if (PSD_core.PSD_BatchMode.IsActive)
        return;

      if (theTcpSettings.TheProject.IsDirty)
      {
        //no dialog
        if (theTcpSettings.PSD_ServoManager.INI_RdBool("GUI", "DontAskClosing", false))
        {
          return;
        }

        if (PSD_core.GUI_ShowConfirmation("Current project has changed", "Save the project ?") == System.Windows.Forms.DialogResult.Yes)
        {
          theTcpSettings.TheProject.SaveContainer(false);
        }
      }

    }//PRJ_SaveCurrentProjectIfDirty
    #endregion

    #region saveproject
    /// <summary>
    /// saveas true makes the container ask for a file; the caption is refreshed afterwards to show
    /// the new project name.
    /// </summary>
    private void PRJ_SaveProject(bool saveas)
    {
      theTcpSettings.TheProject.SaveContainer(saveas);
      GUI_SetCaption();
    }//PRJ_SaveProject
    #endregion

    #region newproject
    /// <summary>
    /// Offers to save, resets device and metadata values, creates a fresh container whose temp
    /// folder becomes the project path, and applies the endpoint again. Then it rebuilds the
    /// navigator and caption and hides the safety button until a device is chosen.
    /// </summary>
    private void PRJ_NewProject()
    {

      //---
      //check if need to save current project:
      PRJ_SaveCurrentProjectIfDirty();

      //---
      //core refresh
      theCfgCore.thePSD.ResetValues();
      theTcpSettings.theCfgCore.thePSDdevice.MetaData.ResetValues();

      //---
      //neuaufbauen
      theTcpSettings.TheProject = new PSD_ProjectContainer(theCfgCore, theTcpCore);

      //---
      //metadata auch gleich wieder hintern
      theCfgCore.MetaData.ProjectPath = theTcpSettings.TheProject.TempProjectFolder;

      //---
      //wrapupc
      GUI_IpStatus(theTcpCore.TCP_SetEndpointData());
      GUI_SetWizardButtons();

      GUI_SetNavigatorMode(eWizNavigatorMode.Device);

      GUI_CheckProjectVersion();

      //---
      //set caption
      GUI_SetCaption();

      //---
      //save deaktivieren
      GUI_SetSafetyButton(false);
    }//PRJ_NewProject
    #endregion

    /// <summary>
    /// Stores the address and port in the live device, then applies them to the TCP core, whose
    /// result text becomes the IP status label.
    /// </summary>
    public void TCP_SetEndpointData(string ipadr, int port)
    {
      theCfgCore.thePSD.Device.TcpSettings.Adr = ipadr;
      theCfgCore.thePSD.Device.TcpSettings.Port = port;
      GUI_IpStatus(theTcpCore.TCP_SetEndpointData());
    }
    #endregion

    #region events first row buttons

    #region seldelio press dev/user button
    /// <summary>
    /// Left click with exactly Ctrl, or with Ctrl and Alt, does nothing. A plain left click leaves
    /// developer mode, or calls PSD_core.GO_Seldelio in user mode. A right click first feeds the
    /// developer activation sequence and, when the sequence does not complete, opens the dev
    /// context menu in developer mode only. A middle click copies a screenshot to the clipboard.
    /// </summary>
    private void btnSeldelio_MouseDown(object sender, MouseEventArgs e)
    {
      //---
      //deactivate user mode
      if (e.Button == MouseButtons.Left)
      {
        if (Control.ModifierKeys == (Keys.Control | Keys.Alt)) //STRG+ALT+Click
        {
          return;
        }
        else if (Control.ModifierKeys == Keys.Control)
        {
          return;
        }
        else
        {
          // developermode sperren ?
          if (theCfgCore.USER_DevModeActive)
          {
            GUI_DEV_SetMode(false);
          }
          else
          {
            PSD_core.GO_Seldelio();
          }
        }//if
      }

      //---
      //activate devmode
      if (e.Button == MouseButtons.Right)
      {
        if (PSD_core.DEV_DoActivateSequence())
        {
          DEV_Activate_DEV_Mode(true);
        }
        else
        {
          if (theCfgCore.USER_DevModeActive)
          {
            cmenDEV.Show(Cursor.Position);
          }
          else
          {

          }
        }
      }

      if (e.Button == MouseButtons.Middle)
      {
        GUI_MakeScreenShot(true);
      }
    }//btnSeldelio_MouseDown
    #endregion

    #region ip adress in status bar
    /// <summary>
    /// Yellow marks a ping in progress, and both buttons are ignored until it ends. The right
    /// button pings synchronously with the address shown, then restores the text in the control
    /// color. The left button sends CHANGE_PSD_IP_AND_ULCFG through the ExecuteCmdArgs delegate,
    /// which is DO_Cmd.
    /// </summary>
    private void tsIpStatus_MouseDown(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Right)
      {
        if (lblIpStatus.BackColor != System.Drawing.Color.Yellow)
        {
          string a = lblIpStatus.Text;

          GUI_IpStatus(string.Format("PING to {0} max. 2 sec.", a), System.Drawing.Color.Yellow);
          theCore.TCP_PingIP();
          GUI_IpStatus(a, System.Drawing.SystemColors.Control);
        }
      }

      if (e.Button == MouseButtons.Left)
      {
        if (lblIpStatus.BackColor != System.Drawing.Color.Yellow)
        {
          //ip adresse
          theCfgCore.ExecuteCmdArgs(eExecuteCmds.CHANGE_PSD_IP_AND_ULCFG, "");
        }
      }
    }//tsIpStatus_MouseDown
    #endregion

    #region open object directory
    private void btnObjectDir_MouseDown(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Left)
      {
        PRC_START_ObjectEditor();
      }
    }//btnObjectDir_MouseDown
    #endregion

    #region menu file

    #region load PSD projectfile

    private void menLoadPrj_Click(object sender, EventArgs e)
    {
      PRJ_LoadProject();
    }//menLoadPrj_Click

    #endregion

    #region new PSD project

    private void newPSDProjectToolStripMenuItem_Click(object sender, EventArgs e)
    {
      PRJ_NewProject();
    }//newPSDProjectToolStripMenuItem_Click

    #endregion

    #region load last saved psd project

    /// <summary>
    /// Falls back to the open dialog when the last saved project cannot be loaded.
    /// </summary>
    private void menLoadLastPrj_Click(object sender, EventArgs e)
    {
      if (!PRJ_LoadLastSavedProject())
      {
        PRJ_LoadProject();
      }
    }//menLoadLastPrj_Click

    private void menLoadLastProject2_Click(object sender, EventArgs e)
    {
      if (!PRJ_LoadLastOpenedProject())
      {
        PRJ_LoadProject();
      }
    }//menLoadLastProject2_Click

    #endregion

    #region save as project
    private void menSaveAsPrj_Click(object sender, EventArgs e)
    {
      PRJ_SaveProject(true);
    }//menSaveAsPrj_Click

    private void menSavePrj_Click(object sender, EventArgs e)
    {
      PRJ_SaveProject(false);
    }//menSavePrj_Click
    #endregion

    #region butten save project
    /// <summary>
    /// Ctrl+left click saves with a dialog, a plain left click saves to the current file.
    /// </summary>
    private void btnSaveProject_MouseDown(object sender, MouseEventArgs e)
    {
      //---
      //saveas
      if (e.Button == MouseButtons.Left)
      {
        if (Control.ModifierKeys == Keys.Control)
        {
          PRJ_SaveProject(true);
        }
        else
          PRJ_SaveProject(false);
      }

      //---
      //right btn
      if (e.Button == MouseButtons.Right)
      {
      }
    }//btnSaveProject_MouseDown
    #endregion

    #region butten load project

    /// <summary>
    /// Ctrl loads the last saved project, Alt the last opened one, and a plain click opens the
    /// dialog; unlike the menu entries, a failed quick load does not fall back to the dialog.
    /// </summary>
    private void btnLoadProject_MouseDown(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Left)
      {
        if (Control.ModifierKeys == Keys.Control) //STRG+Click
        {
          PRJ_LoadLastSavedProject();
        }
        else if (Control.ModifierKeys == Keys.Alt)
        {
          PRJ_LoadLastOpenedProject();
        }
        else
          PRJ_LoadProject();
      }
    }//btnLoadProject_MouseDown

    #endregion

    #region close
    /// <summary>
    /// Close goes through frmMain_FormClosing, so the confirmation and the running-PLC check still
    /// apply.
    /// </summary>
    private void closeToolStripMenuItem_Click(object sender, EventArgs e)
    {
      Close();
    }//closeToolStripMenuItem_Click
    #endregion

    #endregion

    #region menu help
    private void pSDSysteminfoToolStripMenuItem_Click(object sender, EventArgs e)
    {
      theCore.GUI_Show_PSD_SystemInfo();
    }

    private void menShowHelp_Click(object sender, EventArgs e)
    {
      PSD_Helper.HLP_Execute(theCfgCore.thePSD.Device);
    }

    private void menDownloadFWP2_Click(object sender, EventArgs e)
    {
      theCore.TCP_DO_DL_FWP_V3();
    }//menDownloadFWP2_Click

    private void menDownloadSafetyFWP_Click(object sender, EventArgs e)
    {
      theCore.TCP_DO_SAF_FWP_DL();
    }//menDownloadSafetyFWP_Click

    private void menAbout_Click(object sender, EventArgs e)
    {
      theCore.GUI_ShowAboutDlg();
    }//menAbout_Click
    #endregion

    #region context menu for devmode
    private void DevPrjShowTempFolder_Click(object sender, EventArgs e)
    {
      // Mono does not hand a folder to the desktop's opener itself
      if (Environment.OSVersion.Platform == PlatformID.Unix) System.Diagnostics.Process.Start("xdg-open", "\"" + PSD_core.PATH_TempProjectFolder + "\"");
      else System.Diagnostics.Process.Start(PSD_core.PATH_TempProjectFolder);
    }//DevPrjShowTempFolder_Click

    private void showContentOfLastCfgUploadToolStripMenuItem_Click(object sender, EventArgs e)
    {
      theCore.PRJ_ShowUploadObjectDirectory();
    }

    private void showObjectDirectoryAfterCfgDownloadToolStripMenuItem_Click(object sender, EventArgs e)
    {
      theCore.PRJ_ShowDownloadObjectDirectory();
    }

    private void showSelectedObjectDirectoryFileToolStripMenuItem_Click(object sender, EventArgs e)
    {
      theCore.PRJ_ShowSelectedObjectDirectory();
    }

    private void editProgramCfgFileToolStripMenuItem_Click(object sender, EventArgs e)
    {
      theCore.GUI_EditPSD_ServoManagerIni();
    }//editProgramCfgFileToolStripMenuItem_Click

    /// <summary>
    /// The dev context-menu entries hand a folder or file path to PSD_core.PRC_Start.
    /// </summary>
    private void DevOpenBinary_Click(object sender, EventArgs e)
    {
      PSD_core.PRC_Start(System.Windows.Forms.Application.StartupPath);
    }

    private void DevOpenDB_Click(object sender, EventArgs e)
    {
      PSD_core.PRC_Start(PSD_core.PATH_DB);
    }

    private void devOpenToolData_Click(object sender, EventArgs e)
    {
      PSD_core.PRC_Start(PSD_core.PATH_PSD_ToolData);
    }

    private void DevShowDownloadLogFolder_Click(object sender, EventArgs e)
    {
      PSD_core.PRC_Start(System.IO.Path.Combine(PSD_core.PATH_PSD_ToolData, "Download"));
    }

    private void DevShowErrorLogFolder_Click(object sender, EventArgs e)
    {
      PSD_core.PRC_Start(System.IO.Path.Combine(PSD_core.PATH_PSD_ToolData, "Error"));
    }

    /// <summary>
    /// The OS tool entries call WinSystemTools helpers.
    /// </summary>
    private void devSystemInfo_Click(object sender, EventArgs e)
    {
      WinSystemTools.MsSysteminfo32();
    }

    private void devDeviceManager_Click(object sender, EventArgs e)
    {
      WinSystemTools.DeviceManager();
    }
    private void devDiskManagement_Click(object sender, EventArgs e)
    {
      WinSystemTools.DiskManagement();
    }





    private void DevShowPlcLog_Click(object sender, EventArgs e)
    {
      PSD_core.PRC_Start(PSD_core.PLC.LOG_GetPath);
    }
    #endregion

    /// <summary>
    /// KeyPreview is set in the designer, so the form sees keys before the focused control.
    /// Modifiers are read from PSD_core.KEY_CTRL_pressed and KEY_CTRL_ALT_pressed, not from e.
    /// Ctrl+S calls PRJ_SaveProject(true), the save-as path, and Ctrl+O opens the load dialog.
    /// </summary>
    private void frmMain_DO_HotKeys(object sender, KeyEventArgs e)
    {
      // F1
      if (e.KeyCode == Keys.F1)
      {
        PSD_Helper.HLP_Execute(theCfgCore.thePSD.Device);
      }

      //CTRL-s
      if (e.KeyCode == Keys.S)
      {
        if (PSD_core.KEY_CTRL_pressed)
        {
          PRJ_SaveProject(true);
          return;
        }
      }

      //---
      //CTRL-o
      if (e.KeyCode == Keys.O)
      {
        if (PSD_core.KEY_CTRL_pressed)
        {
          PRJ_LoadProject();
          return;
        }

        if (PSD_core.KEY_CTRL_ALT_pressed)
        {
          return;
        }
      }

      //---
      //CTRL-n
      if (e.KeyCode == Keys.N)
      {
        if (PSD_core.KEY_CTRL_pressed)
        {
          PRJ_NewProject();
          return;
        }
      }

      // Ctrl+Alt+D is checked before Ctrl+D. The first reads the identification from the device
      // through DO_Cmd and then shows the ODI page; Ctrl+D only shows the page.
      if (e.KeyCode == Keys.D)
      {
        //---
        //CTRL-ALT-d
        if (PSD_core.KEY_CTRL_ALT_pressed)
        {
          DO_Cmd(eExecuteCmds.UL_DEVICE_INFO, "");

          GUI_SetWizard_To_ODI();
          return;
        }

        if (PSD_core.KEY_CTRL_pressed)
        {
          GUI_SetWizard_To_ODI();
          return;
        }
      }

      //---
      //CTRL-1
      if (e.KeyCode == Keys.D1)
      {
        if (PSD_core.KEY_CTRL_pressed)
        {
          GUI_SetAxisNavigatorMode(eWizNavigatorMode.Axis1);
          return;
        }
      }

      //---
      //CTRL-2
      if (e.KeyCode == Keys.D2)
      {
        if (PSD_core.KEY_CTRL_pressed)
        {
          // Ctrl+2 and Ctrl+3 are ignored when the device has fewer axes; Ctrl+1 has no such
          // check.
          if (theCfgCore.thePSD.Device.AxisCount < 2)
            return;

          GUI_SetAxisNavigatorMode(eWizNavigatorMode.Axis2);
          return;
        }
      }

      //---
      //CTRL-3
      if (e.KeyCode == Keys.D3)
      {
        if (PSD_core.KEY_CTRL_pressed)
        {
          if (theCfgCore.thePSD.Device.AxisCount < 3)
            return;

          GUI_SetAxisNavigatorMode(eWizNavigatorMode.Axis3);
          return;
        }
      }
    }

    /// <summary>
    /// Draws the whole window, frame included, into a bitmap of the window's size and optionally
    /// replaces the clipboard contents with it.
    /// </summary>
    private void GUI_MakeScreenShot(bool copyClipBoard)
    {
      System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(Width, Height);
      DrawToBitmap(bitmap, new System.Drawing.Rectangle(new System.Drawing.Point(0, 0), Size));

      if (copyClipBoard)
      {
        Clipboard.Clear();
        Clipboard.SetImage(bitmap);
      }
    }//GUI_MakeScreenShot
    #endregion

    #region event second row

    #region show info
    /// <summary>
    /// Reuses the SHOW_ERROR_LIST tool handler; the Tools and Help error entries both point here.
    /// </summary>
    private void menShowErrInfo_Click(object sender, EventArgs e)
    {
      TOOL_StartTool(eExecuteCmds.SHOW_ERROR_LIST);
    }//menShowErrInfo_Click
    #endregion

    private void menShowObjectEditor_Click(object sender, EventArgs e)
    {
      PRC_START_ObjectEditor();
    }

    private void menStartScopeViewer_Click(object sender, EventArgs e)
    {
      PSD_core.GUI_StartScopeViewer(null);
    }

    #endregion

    private void Event_Focus(object sender, EventArgs e)
    {
    }



    #region Psd Scanner

    private void btnPsdScan_MouseDown(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Left)
      {
        // Under X11 the mouse-down's capture is a pointer grab that would keep every click from
        // the scanner's window while this waits for it; it is released first.
        btnPsdScan.Owner.Capture = false;
        theCore.PSD_DoNetScanner();
      }
    }

    #endregion

    /// <summary>
    /// Ctrl+right click on the worker-status label closes the window, still through the closing
    /// checks.
    /// </summary>
    private void lblEMB_MouseDown(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Right)
      {
        if (Control.ModifierKeys == Keys.Control) //STRG+RIGHT+Click
        {
          Close();
        }
      }
    }


    #region PSD Product Support

    /// <summary>
    /// Opens product support through the SHOW_WIZARD_HELP tool handler.
    /// </summary>
    private void menPSDProductSupport_Click(object sender, System.EventArgs e)
    {
      TOOL_StartTool(eExecuteCmds.SHOW_WIZARD_HELP);
    }//menPSDProductSupport_Click

    #endregion

    public void GUI_IpStatus(string newtext)
    {
      GUI_IpStatus(newtext, System.Drawing.SystemColors.Control);
    }

    /// <summary>
    /// Updates the status strip at once, so the text shows even when a blocking call such as the
    /// ping follows.
    /// </summary>
    public void GUI_IpStatus(string newtext, System.Drawing.Color bc)
    {
      lblIpStatus.Text = newtext;
      lblIpStatus.BackColor = bc;
      stBottom.Update();
    }

    #region PSD-TEAMVIEWER
    [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
    protected override void WndProc(ref System.Windows.Forms.Message m)
    {
      switch (m.Msg)
      {
        case WM_CLOSE:
          break;

        default:
          break;

      }//switch

      base.WndProc(ref m);
    }//WndProc

    private void menTeamViewer_Click(object sender, EventArgs e)
    {
      PSD_core.GUI_StartTeamViewer();
    }//menTeamViewer_Click

    #endregion

    #region BATCH MODE -----------------
    /// <summary>
    /// Disables the navigator, project and scan buttons and the wizard, and hides the main menu, so
    /// only the batch task started on timer tag 3 drives the program.
    /// </summary>
    private void GUI_BatchMode()
    {
      btnSaveProject.Enabled = false;
      btnPsdScan.Enabled = false;

      btnSafety.Enabled = false;
      btnObjectEditor.Enabled = false;

      btnDevice.Enabled = false;
      btnOptimization.Enabled = false;
      btnAxis1.Enabled = false;
      btnAxis2.Enabled = false;
      btnAxis3.Enabled = false;

      topMenu.Visible = false;
      lblBatchMode.Visible = true;

      theWizard.Enabled = false;

    }//GUI_BatchMode
    #endregion

    #region gui language
    /// <summary>
    /// Refills the language table, then sets each caption through PSD_core.GUI(id, fallback).
    /// menSaveProject passes its current text as the fallback, and some tooltips are copied from
    /// menu texts, so those copies must stay after the texts they read.
    /// </summary>
    private void GUI_SetFormLanguage(eGuiLanguageIds theLanguageID)
    {
      //---
      //refresh language fields
      PSD_core.GUI_Fill_LanguageStringLUT(theLanguageID);

      // menu
      menFile.Text = PSD_core.GUI(100, "File");

      menNewPSDProject.Text = PSD_core.GUI(110, "New PSD project");

      menClose.Text = PSD_core.GUI(190, "Close");


      //---
      menLoadProject.Text = PSD_core.GUI(120, "Load PSD project file");
      menLoadLastProject.Text = PSD_core.GUI(121, "Load last saved PSD project file");
      menLoadLastProject2.Text = PSD_core.GUI(122, "Load last opened PSD project file");

      menSaveProject.Text = PSD_core.GUI(130, menSaveProject.Text);
      btnSaveProject.ToolTipText = menSaveProject.Text;

      menSaveAsProject.Text = PSD_core.GUI(131, "Save as PSD project file");
      btnLoadProject.Text = menLoadProject.Text;
      menLoadProject.ToolTipText = menLoadProject.Text;

      //---
      menTools.Text = PSD_core.GUI(400, "Tools");

      menShowErrInfo2.Text = PSD_core.GUI(410, "--");
      menShowObjectEditor.Text = PSD_core.GUI(411, "Show Object Editor ..");
      btnObjectEditor.ToolTipText = menShowObjectEditor.Text;

      menDownload.Text = PSD_core.GUI(500, "Download");
      menDownloadFWP2.Text = PSD_core.GUI(510, "Download Firmware Package ..");

      menDownloadSafetyFWP.Text = PSD_core.GUI(520, "Download Safety Firmware Package..");

      menHelp.Text = PSD_core.GUI(900, "Help ?");
      menShowHelp.Text = PSD_core.GUI(910, "Show help ..");
      menShowErrInfo.Text = PSD_core.GUI(920, "Download Safety Firmware Package..");
      menPSDProductSupport.Text = PSD_core.GUI(930, "Show  PSD product support ...");
      menTeamViewer.Text = PSD_core.GUI(940, "Start 'Seldelio Remote Support' (TeamViewer) ..");
      menAbout.Text = PSD_core.GUI(990, "About ..");

      // buttons
      GUI_Set_Btn__Text();

      btnObjectEditor.ToolTipText = menShowObjectEditor.Text;

      // other wizard
      theWizard.GUI_SetFormLanguage();

    }//GUI_SetFormLanguage

    private void menSelectGermanRS_Click(object sender, EventArgs e)
    {
      GUI_SetFormLanguage(eGuiLanguageIds.German);
    }

    private void menSelectEnglishRS_Click(object sender, EventArgs e)
    {
      GUI_SetFormLanguage(eGuiLanguageIds.English);
    }

    /// <summary>
    /// Refreshes the five navigator button captions and tooltips in one call.
    /// </summary>
    public void GUI_Set_Btn__Text()
    {
      GUI_Set_BtnDevice_Text();
      GUI_Set_BtnAxis1_Text();
      GUI_Set_BtnAxis2_Text();
      GUI_Set_BtnAxis3_Text();
      GUI_Set_BtnSafety_Text();
    }

    /// <summary>
    /// Tooltips with the modifier-key hints for the load and save buttons; these texts are fixed
    /// and not translated.
    /// </summary>
    private void GUI_Set_Button_ToolTips()
    {
      btnLoadProject.ToolTipText = string.Format("Load PSD Project{0}{1}{0}{2}", System.Environment.NewLine, " + [CTRL]: Load last saved project", " + [ALT]: Load last opened project");
      btnSaveProject.ToolTipText = string.Format("Save PSD Project{0}{1}{0}{2}", System.Environment.NewLine, "+ [CTRL]: Save as project (with dialog)", "");
      btnObjectEditor.ToolTipText = string.Format("Open PSD Object Editor/Viewer{0}{1}{0}{2}", System.Environment.NewLine, "View object info / help", "edit object values");
      GUI_Set_BtnOptimizationText();
      GUI_Set_BtnPSDScan_Text();
    }//GUI_Set_Button_ToolTips

    /// <summary>
    /// With a valid order code the tooltip gets a second line with the label and the code, for
    /// example the select text, a line break, then "Project PSD ordercode: X" for code X; otherwise
    /// the second line warns that there is no valid code.
    /// </summary>
    public void GUI_Set_BtnDevice_Text()
    {
      btnDevice.Text = PSD_core.GUI(1100, "Device");

      //---
      //tooltip + order code
      string tip = PSD_core.GUI(1101, "Select Device configuration view");
      if (theCfgCore.thePSD.Device.ValidOrderCode)
      {
        tip = string.Format("{1}{0}{3}: {2}", System.Environment.NewLine, tip, theCfgCore.thePSD.Device.OrderCode, PSD_core.GUI(1102, "Project PSD ordercode"));
      }
      else
      {
        tip = string.Format("{1}{0}{2}", System.Environment.NewLine, tip, PSD_core.GUI(1103, "Project has no valid PSD ordercode !"));
      }

      btnDevice.ToolTipText = tip;
    }//GUI_Set_BtnDevice_Text
    public void GUI_Set_BtnAxis1_Text()
    {
      btnAxis1.Text = PSD_core.GUI(1200, "Axis 1");
      string tip = PSD_core.GUI(1201, "Select Axis 1 configuration view");
      btnAxis1.ToolTipText = tip;
    }//GUI_Set_BtnAxis1_Text

    public void GUI_Set_BtnAxis2_Text()
    {
      btnAxis2.Text = PSD_core.GUI(1300, "Axis 2");
      string tip = PSD_core.GUI(1301, "Select Axis 2 configuration view");
      btnAxis2.ToolTipText = tip;

    }//GUI_Set_BtnAxis2_Text

    public void GUI_Set_BtnAxis3_Text()
    {
      btnAxis3.Text = PSD_core.GUI(1400, "Axis 3");
      string tip = PSD_core.GUI(1401, "Select Axis 3 configuration view");
      btnAxis3.ToolTipText = tip;

    }//GUI_Set_BtnAxis3_Text

    public void GUI_Set_BtnSafety_Text()
    {
      btnSafety.Text = PSD_core.GUI(1600, "Safety");
      string tip = PSD_core.GUI(1601, "Select Safety configuration view");
      btnSafety.ToolTipText = tip;

    }//GUI_Set_BtnSafety_Text

    public void GUI_Set_BtnOptimizationText()
    {
      btnOptimization.Text = PSD_core.GUI(1500, "Optimization");
      btnOptimization.ToolTipText = string.Format("Switch to PSD Optimization view{0}{1}{0}{2}", System.Environment.NewLine, "Online scope, status etc.", "");
    }//GUI_Set_BtnOptimizationText

    public void GUI_Set_BtnPSDScan_Text()
    {
      btnPsdScan.Text = PSD_core.GUI(1700, "PSD net scan");
      string tip = PSD_core.GUI(1701, "Start PSD network search");
      btnPsdScan.ToolTipText = tip;
    }//GUI_Set_BtnPSDScan_Text


    #endregion

    #region context menu for devmode

    private void cmenDiffMerge_ULDLodir_Click(object sender, EventArgs e)
    {
      theCore.PRJ_DiffMergeODIR();
    }

    #endregion

    /// <summary>
    /// Sends the upload through DO_Cmd; the "Error history" argument is not read by
    /// TCP_DO_UL_ErrorHistory.
    /// </summary>
    private void uploadErrorHistoryFromPSDToolStripMenuItem_Click(object sender, EventArgs e)
    {
      DO_Cmd(eExecuteCmds.UL_ERROR_HISTORY, "Error history");
    }

    /// <summary>
    /// Opens the test dialogs with the device's Online object.
    /// </summary>
    private void menTF1_Click(object sender, EventArgs e)
    {
      PSDgui_MsgDlg3 dlg = new PSDgui_MsgDlg3(PSDgui_MsgDlg3.DlgMode.TestForm1, theCfgCore.thePSD.Device.Online);
      dlg.ShowDialog();
    }
    private void menTF2_Click(object sender, EventArgs e)
    {
      PSDgui_MsgDlg3 dlg = new PSDgui_MsgDlg3(PSDgui_MsgDlg3.DlgMode.TestForm2, theCfgCore.thePSD.Device.Online);
      dlg.ShowDialog();
    }

    /// <summary>
    /// Toggles simulation with the second argument true; GM_DisableSimulateMode passes false there.
    /// </summary>
    private void menToggleSimulatePSD_Click(object sender, EventArgs e)
    {
      if (theTcpCore.Settings.PSD_Simulate_Mode__ON)
      {
        theTcpCore.Settings.PSD_Simulate_Activate(false, true);
      }
      else
      {
        theTcpCore.Settings.PSD_Simulate_Activate(true, true);
      }
    }

    private void menEditPSDini_Click(object sender, EventArgs e)
    {
      theCore.GUI_EditPSD_ServoManagerIni();
    }

    private void btnRSGodMode_Click(object sender, EventArgs e)
    {
      PSD_core.PSD_ServoManager.INI_WrInt("GUI", "RsGodMode", 666);
    }
  }//clsMain
}//namespace
