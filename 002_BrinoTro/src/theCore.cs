using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DorveRel;

namespace BrinoTro
{
  public class theCore
  {
    /// <summary>
    /// Connection and settings hub used by every operation; the constructor stores it and also
    /// hands it the main form through Settings.TheMainFrm.
    /// </summary>
    private LormeVel.PSD_Tcp_Core theTcpCore;
    /// <summary>
    /// Main form used for progress, status, navigator changes and closing the application at the
    /// end of a batch run.
    /// </summary>
    private frmMain                theMainFrm;

    /// <summary>
    /// Besides storing both references, publishes this assembly's version string, numeric version
    /// and build date into static PSD_core fields. Code that reads those fields therefore sees them
    /// only after an instance has been constructed.
    /// </summary>
    public theCore(frmMain themainFrm, LormeVel.PSD_Tcp_Core thetcpCore)
    {
      theTcpCore = thetcpCore;
      theTcpCore.Settings.TheMainFrm = themainFrm;
      theMainFrm = themainFrm;
      DorveRel.PSD_core.PSD_ServoManager_Version = GetAssemblyVersion();
      DorveRel.PSD_core.PSD_ServoManager_VersionU32 = Get_PSD_ServoManager_Version_U32;
      DorveRel.PSD_core.PSD_ServoManager_Builddate = GetAssemblyBuildDate();
    }

    public frmMain TheMainFrm
    {
      get {
        return theMainFrm;
      }
    }

    public string GetAssemblyVersion()
    {
      // Only Major and Minor are used, each padded to two digits, behind a fixed leading "1.". For
      // example, Major 5 and Minor 3 give "1.05.03".
      Version theV = Assembly.GetExecutingAssembly().GetName().Version;

      return string.Format("1.{0}.{1}", theV.Major.ToString("D2"), theV.Minor.ToString("D2"));
    }

    public uint Get_PSD_ServoManager_Version_U32
    {
      get {
        Version theV = Assembly.GetExecutingAssembly().GetName().Version;
        // Numeric form of the same version. Major 5 and Minor 3 give 10000 + 500 + 3 = 10503. It
        // matches the string form only while Minor stays below 100; Minor 100 would carry into the
        // Major hundreds.
        uint theVersion = (uint)(10000 + theV.Major * 100 + theV.Minor);
        return theVersion;
      }
    }

    public string GetAssemblyBuildDate()
    {
      Version  theV = Assembly.GetExecutingAssembly().GetName().Version;
      // The time of day added from Revision shifts the computed moment, but only year, month and
      // day reach the returned string, padded as four, two and two digits.
      DateTime theD = new DateTime(2000, 1, 1).Add((new TimeSpan(TimeSpan.TicksPerDay * theV.Build + 2 * TimeSpan.TicksPerSecond * theV.Revision))); // build=days since 2000, revision=seconds since midnight/2
      return string.Format("Build date: {0}-{1}-{2}", theD.Year.ToString("D4"), theD.Month.ToString("D2"), theD.Day.ToString("D2"));
    }

    public string GUI_GetVersion()
    {
      // Stays empty unless the release info flags a beta, so a normal build ends with the two
      // separator spaces and nothing after them.
      string remark = "";
      if (DorveRel.PSD_core.PSD_GetReleaseInfo().INI_RdBool("Test", "IsBeta", false))
      {
        remark = DorveRel.PSD_core.PSD_GetReleaseInfo().INI_RdStr("Test", "BetaName", "");
      }
      return string.Format("{0} - {1}  {2}", GetAssemblyVersion(), GetAssemblyBuildDate(), remark);
    }

    public string GUI_GetVersionInfo()
    {
      // Four title variants: developer mode adds the ADV marker, and an open project file appends
      // the project's version warning after " - ". Both checks are independent, so the project
      // suffix appears in either mode.
      if (theTcpCore.Settings.theCfgCore.USER_DevModeActive)
      {
        if (theTcpCore.Settings.TheProject.ProjectFileIsPraesent())
        {
          return string.Format("PSD ServoManager ADV  v{0} - {1}", GUI_GetVersion(), theTcpCore.Settings.TheProject.PRJ_GetVersionWarning());
        } else
          return string.Format("PSD ServoManager ADV  v{0}", GUI_GetVersion());
      }

      if (theTcpCore.Settings.TheProject.ProjectFileIsPraesent())
      {
        return string.Format("PSD ServoManager  v{0} - {1}", GUI_GetVersion(), theTcpCore.Settings.TheProject.PRJ_GetVersionWarning());
      }

      return string.Format("PSD ServoManager  v{0}", GUI_GetVersion());
    }

    public bool GUI_NewPsdSmVersionNecessary(DorveRel.PSD_Online_Identification devonline)
    {
      // Both sides are numbers in the GetVersion U32 scheme. Running 10503 against a device that
      // needs 10600 returns true.
      if (PSD_core.PSD_ServoManager_VersionU32 < devonline.PSDSM_NeededMinVersion)
      {
        return true;
      }

      return false;
    }

    public void GUI_ShowAboutDlg()
    {
      LormeVel.frmAbout theDlg = new LormeVel.frmAbout();

      theDlg.StartPosition = FormStartPosition.CenterScreen;
      // The window title and the first list entry share the same version text, so both change
      // together if GUI_GetVersionInfo changes.
      theDlg.Text          = GUI_GetVersionInfo();

      theDlg.lbxInfo.Items.Clear();
      theDlg.lbxInfo.Items.Add(string.Format("Version:    {0}", theDlg.Text));
      theDlg.lbxInfo.Items.Add("");
      theDlg.lbxInfo.Items.Add(string.Format("OS-version: {0}", ValreTro.OSInfo.CompleteVersionString));

      theDlg.ShowDialog();
    }

    public void GUI_EditPSD_ServoManagerIni()
    {
      GUI_StartFile(theTcpCore.Settings.PSD_ServoManager.IniFilePath);
    }

    public void GUI_EditPSD_SimulateIni()
    {
      GUI_StartFile(theTcpCore.Settings.PATH_PSD_Simulate_ini);
    }

    public bool PSD_Simulate_IpAdr_OK(string ipadr)
    {
      // The simulate ini is read anew on every call, so edits made through GUI_EditPSD_SimulateIni
      // take effect without a restart.
      DorveRel.PSD_inifile psd_sim_ini = new DorveRel.PSD_inifile(theTcpCore.Settings.PATH_PSD_Simulate_ini);
      // Plain string equality with a fallback value when the key is missing: no trimming or
      // address parsing, so extra spaces or leading zeros cause a mismatch.
      return ipadr == psd_sim_ini.INI_RdStr("TCP", "IpAdr", "0.0.0.0");
    }

    private void GUI_StartFile(string filepath)
    {
      try
      {
        // On Unix the path goes quoted to xdg-open; elsewhere Process.Start opens the file with
        // its associated program. Any exception is only written to debug output, so the user gets
        // no feedback if nothing opens.
        if (Environment.OSVersion.Platform == PlatformID.Unix) Process.Start("xdg-open", "\"" + filepath + "\""); else Process.Start(filepath);
      }
      catch (Exception ex)
      {
        Debug.WriteLine(ex.Message);
      }
    }

    public void TCP_PingIP()
    {
      DorveRel.PSD_NetFunctions.NET_DoPingGUI(theTcpCore.TCP.SRV_EndPoint.Address);
    }

    public void GUI_DO_CloneDrive2SDcard()
    {
      // A true result means the optimization view refused to close, so nothing is started.
      if (TCP_AskForClosingOpt_failed("Clone PSD drive to SD-card", /* StopPLC */ false, /* RestartRequired */ false))
        return;

      // The copy dialog is shown from the worker. The optional safety up- and download offer
      // follows afterwards in this method.
      theTcpCore.DO__WorkerThread(new ThreadStart(GUI_DO__CloneDrive2SDcard));
      GUI_DO_SafetyUpDownload();
    }

    public void GUI_DO_SafetyUpDownload()
    {
      // Returns without asking when the last identification reports no safety unit, and also when
      // the user declines the hint dialog.
      if (!theTcpCore.Settings.theCfgCore.thePSD.Device.Online.PSD_HasSafety) return;
      if (!GUI_DO_SafetyUpDownloadHint()) return;

      // Uploads the safety configuration on a worker before checking and downloading it, so the
      // download starts from data just read from the device.
      TCP_SAF_UL_CFG_WT();

      DorveRel.PSD_Safety tpsafe = new DorveRel.PSD_Safety(theTcpCore.Settings.theCfgCore);
      if (tpsafe.CheckConfigurationBeforeDownload())
      {
        theTcpCore.DO__WorkerThread(new ThreadStart(TCP__SAF_DL_CFG));
      }

    }

    public bool GUI_DO_SafetyUpDownloadHint()
    {
      DorveRel.PSDgui_LvDlg gui_lvdlg = new DorveRel.PSDgui_LvDlg(DorveRel.PSDgui_LvDlg.eLcDlgStyle.MsgBeforeSafetyDownload, "", "", null);
      // The dialog's answer is returned as is; the dialog is closed whichever way the user
      // answered.
      bool retval = gui_lvdlg.GUI_WaitUserResponse();
      gui_lvdlg.Close();
      return retval;
    }

    private void GUI_DO__CloneDrive2SDcard()
    {
      LormeVel.frmCopySD frm = new LormeVel.frmCopySD(theTcpCore);
      frm.ShowDialog();
    }

    public void TCP_DO_DL_FWP2()
    {
      // The action text is stored in PSD_core.WT before asking, so the threaded work later reports
      // under this text.
      if (TCP_AskForClosingOpt_failed2("PSD firmware package download [v2]")) return;

      // The package download starts only after a successful identification, which also pings the
      // device and may refresh the parameter cache.
      if (TCP_DO_UL_DeviceIdentification("", 0)) // NO FwP plugin
      {
        theTcpCore.DO__WorkerThread(TCP_DO_DL_FWP2_Threaded);
      }

      // Resets the status whether or not the download ran.
      theMainFrm.GUI_RESET_STATUS();
    }

    public void TCP_DO_DL_FWP()
    {
      if (TCP_AskForClosingOpt_failed2("PSD firmware package download [v1]")) return;

      LormeVel.PSD_Tcp_DL_Fwp tpfwp = new LormeVel.PSD_Tcp_DL_Fwp(theMainFrm, theTcpCore);
      // Version 1 downloads on the calling thread and reports progress through GUI_SetPBarValue
      // instead of through a worker.
      tpfwp.guiShowProgress = GUI_SetPBarValue;
      tpfwp.DO_Download();

      theMainFrm.BringToFront();
    }

    public void TCP_DO_DL_FWP_V3()
    {
      if (TCP_AskForClosingOpt_failed2("PSD firmware package download [v3]")) return;

      if (TCP_DO_UL_DeviceIdentification("", 0)) // NO FwP plugin
      {
        theTcpCore.DO__WorkerThread(TCP_DO_DL_FWP3_Threaded);
      }

      theMainFrm.GUI_RESET_STATUS();
    }

    private void TCP_DO_DL_FWP2_Threaded()
    {
      // Starts true and becomes false only when the user accepts the restart and CMD 13 succeeds.
      // In every other case the manual power-cycle notice below is shown after a successful
      // download.
      bool NoNeedForRestart = true;
      string caption, center;
      LormeVel.PSD_Tcp_DL_Fwp2 tpf = new LormeVel.PSD_Tcp_DL_Fwp2(theTcpCore);
      //----Download package
      tpf.DO_Download();
      if (tpf.FwpDlOk)
      {
        // Without support for the new file convention no automatic restart is offered, and control
        // goes straight to the manual power-cycle notice.
        if (tpf.TheFwp.MISC_FwSupportNewFileConvention())
        {
          caption = "Important Action";
          // PLC devices get an extra line telling the user that the PLC application restarts after
          // the drive restart.
          if (tpf.TheFwp.odi1.PSD_PLC_Device)
          {
            center = string.Format("{0}The PSD drive has to be restarted,{0} before new firmware will take effect{0}After Restart the PLC application will be restarted automatically.{0}Restart drive now?", Environment.NewLine);
          }
          else
          {
            center = string.Format("{0}The PSD drive has to be restarted,{0} before new firmware will take effect{0} Restart drive now?", Environment.NewLine);
          }

          if (DorveRel.PSD_core.GUI_ShowConfirmation(caption, center) == DialogResult.Yes)
          {
            tpf.TheFwp.LOG_AddLine("Restart PSD via internal CMD 13");
            LormeVel.PSD_Tcp_Do_Cmd13 tcmd13 = new LormeVel.PSD_Tcp_Do_Cmd13(theMainFrm, theTcpCore);
            if (tcmd13.DO_Cmd_13())
            {
              tpf.TheFwp.LOG_AddLine(tcmd13.ResultText);
              NoNeedForRestart = false;
            }
            else
            {
              tpf.TheFwp.LOG_AddLine(tcmd13.ResultText);
              // A failed CMD 13 is logged with its result text and falls back to asking for a
              // manual power cycle.
              NoNeedForRestart = true;
            }
          }
        }

        if (NoNeedForRestart)
        {
          caption = "Important Information !";
          center  = string.Format("{0}Device must be switched OFF/ON{0}before Firmware change will take effect{0}Please do this manually", Environment.NewLine);
          DorveRel.PSD_core.GUI_ShowInformation(caption, center);
        }
      }
      else
      {
        // Failures are reported only when the downloader set an error message; otherwise the
        // method ends silently.
        if (tpf.GUI_HasErrorMessage)
        {
          theTcpCore.GUI_ShowError(tpf.ResultText1, tpf.ResultText2);
        }
      }
      // The firmware log is closed after both the success and the failure branch.
      tpf.TheFwp.LOG_CloseFile();
    }

    private void TCP_DO_DL_FWP3_Threaded()
    {
      LormeVel.PSD_Tcp_DL_Fwp2 tpf = new LormeVel.PSD_Tcp_DL_Fwp2(theTcpCore);
      // Version 3 runs the whole download and its reporting inside DO_Download_V3; this wrapper
      // adds nothing.
      tpf.DO_Download_V3();
    }

    public void TCP_DO_SAF_FWP_DL()
    {
      if (TCP_AskForClosingOpt_failed2("PSD safety firmware download")) return;

      // After the worker call this method disconnects and resets the status as well.
      theTcpCore.DO__WorkerThread(new ThreadStart(TCP__SAF_FWP_DL));
      theTcpCore.TCP.SRV_DisConnect();
      PSD_core.GUI_ResetStatus();
    }

    private void TCP__SAF_FWP_DL()
    {
      // Disconnects first so that the identification starts on a fresh connection; the
      // identification runs without uploading device data.
      theTcpCore.TCP.SRV_DisConnect();
      LormeVel.PSD_Tcp_UL_OnlineDeviceIdenfication TPUL = new LormeVel.PSD_Tcp_UL_OnlineDeviceIdenfication(theTcpCore);
      var DOI = TPUL.DO_OnlineDeviceIdentification(/* uldata */ false);

      // Three gates are checked in order, and only the first failing one is reported:
      // identification data valid, device not powered, SD card ready.
      if (!DOI.ODI_DataValid)
      {
        GUI_ShowError("Safety FW - Download not possible", "Device identification failed");
      } else if (DOI.PSD_IsPowered) { 
        GUI_ShowError("Safety FW - Download not possible", "Device is powered");
      } else if (!DOI.SDcard_ReadyForUse) { 
        GUI_ShowError("Safety FW - Download not possible", "No SDcard available or SDcard is write protected");
      } else {
        LormeVel.PSD_SafetyFunctions psdsaf = new LormeVel.PSD_SafetyFunctions(theTcpCore, PSD_core.WT.GUI_ActionText);

        // Set to true only when the safety firmware download fails, and passed to the error-log
        // save.
        bool status = false;
        if (!psdsaf.DO_DL_SAF_FW())
        {
          GUI_ShowError("Safety FW - Download failed", psdsaf.SafLastErrText);
          status = true;
        }

        psdsaf.GUI_LOG_SaveErrorLog(status);
      }

    }

    /// <summary>
    /// Batch counterpart of TCP__SAF_FWP_DL: the same three gates, but reported as batch error
    /// codes 100, 101 and 102 instead of dialogs.
    /// </summary>
    private void TCP__BATCH_SAF_FWP_DL()
    {
      theTcpCore.TCP.SRV_DisConnect();
      LormeVel.PSD_Tcp_UL_OnlineDeviceIdenfication TPUL = new LormeVel.PSD_Tcp_UL_OnlineDeviceIdenfication(theTcpCore);
      var DOI = TPUL.DO_OnlineDeviceIdentification(/* uldata */ false);

      if (!DOI.ODI_DataValid)
      {
        PSD_core.PSD_BatchMode.SetErrorText(100, "PSD Device identification failed");
      } else if (DOI.PSD_IsPowered)
      {
        PSD_core.PSD_BatchMode.SetErrorText(101, "PSD Device is powered");
      } else if (!DOI.SDcard_ReadyForUse)
      {
        PSD_core.PSD_BatchMode.SetErrorText(102, "No SDcard available or SDcard is write protected");
      } else
      {
        LormeVel.PSD_SafetyFunctions psdsaf = new LormeVel.PSD_SafetyFunctions(theTcpCore, PSD_core.WT.GUI_ActionText);

        if (!psdsaf.DO_DL_SAF_FW())
        {
          // A failed download also uses code 102, so the code alone doesn't tell it apart from the
          // SD card gate; the text carries the safety unit's last error.
          PSD_core.PSD_BatchMode.SetErrorText(102, psdsaf.SafLastErrText);
        }

        // Batch mode always passes false to the log save, also after a failure.
        psdsaf.GUI_LOG_SaveErrorLog(false);
      }
 
    }

    public void TCP_DO_SAF_UserManagement()
    {
      if (TCP_AskForClosingOpt_failed2("PSD safety user management")) return;

      theTcpCore.DO__WorkerThread(new ThreadStart(TCP__SAF_DoUserManagement));
      PSD_core.GUI_ResetStatus();
    }

    private void TCP__SAF_DoUserManagement()
    {
      // The user-name dialog runs between switching device dev mode on and off. The connection is
      // dropped afterwards.
      theTcpCore.TCP_SetDevMode(true, false);

      LormeVel.PSD_SafetyFunctions psdsaf = new LormeVel.PSD_SafetyFunctions(theTcpCore, PSD_core.WT.GUI_ActionText);
      psdsaf.GUI_ManageUserNames();

      theTcpCore.TCP_SetDevMode(false, false);
      theTcpCore.TCP.SRV_DisConnect();
    }

    public void TCP_SAF_LogOff()
    {
      if (TCP_AskForClosingOpt_failed2("PSD safety log off")) return;

      theTcpCore.DO__WorkerThread(new ThreadStart(TCP__SAF_LogOff));
      PSD_core.GUI_ResetStatus();
    }

    private void TCP__SAF_LogOff()
    {
      // The helper captures the current WT action text, which TCP_SAF_LogOff set through
      // TCP_AskForClosingOpt_failed2 before starting this worker.
      LormeVel.PSD_SafetyFunctions psdsaf = new LormeVel.PSD_SafetyFunctions(theTcpCore, PSD_core.WT.GUI_ActionText);
      psdsaf.SAF_LogOff();
      theTcpCore.TCP.SRV_DisConnect();
    }

    public bool TCP_AskForClosingOpt_failed2(string actiontext)
    {
      // Stores the text in PSD_core.WT before asking, because worker methods later build their
      // safety helper from WT.GUI_ActionText.
      PSD_core.WT.GUI_ActionText = actiontext;
      return TCP_AskForClosingOpt_failed(PSD_core.WT.GUI_ActionText, false, false);
    }

    public bool TCP_AskForClosingOpt_failed()
    {
      return TCP_AskForClosingOpt_failed(PSD_core.WT.GUI_ActionText, false, false);
    }

    /// <summary>
    /// Returns true only when an optimization is active and THREAD_AskForClosing refuses, meaning
    /// the caller must abort. With no active optimization it returns false, so the action goes
    /// ahead without any prompt.
    /// </summary>
    public bool TCP_AskForClosingOpt_failed(string message, bool stopplc = false, bool restartrequired = false)
    {
      if (!theTcpCore.TCP_Optimization_Is_Active) return false;

      if (!theTcpCore.Settings.theOptimization.THREAD_AskForClosing(message, stopplc, restartrequired))
      {
        return true;
      }

      return false;
    }

    public void GUI_SetPBarValue(int value)
    {
      // A value below Minimum hides the bar, for example -1 with Minimum 0. Values above Maximum
      // are clamped, so 150 with Maximum 100 shows 100, and the form is refreshed so the change is
      // visible during long calls.
      if (value < theMainFrm.mainProgressBar.Minimum)
      {
        theMainFrm.mainProgressBar.Visible = false;
      }
      else
      {
        if (theMainFrm.mainProgressBar.Maximum < value)
        {
          value = theMainFrm.mainProgressBar.Maximum;
        }
        theMainFrm.mainProgressBar.Visible = true;
        theMainFrm.mainProgressBar.Value   = value;
        theMainFrm.GUI_UpdateForm();
      }
    }

    public void GUI_Show_PSD_SystemInfo()
    {
      FileVersionInfo finfo;

      // Builds one flat tree: headings carry a yellow background, entries with a leading space are
      // details of the heading above, and OrangeRed marks something missing or invalid.
      PSDgui_TreeDlg tvdlg = new PSDgui_TreeDlg();

      tvdlg.StartPosition = FormStartPosition.CenterScreen;
      tvdlg.Text          = "PSD Tool SystemInfo (Environment)";
      tvdlg.tv.Nodes.Clear();

      tvdlg.tv.ShowLines = false;
      tvdlg.TV_AddNode("OS", ValreTro.OSInfo.CompleteVersionString);
      tvdlg.TV_AddNode(".NET", Environment.Version.ToString());
      tvdlg.TV_AddNode(" SysDir", Environment.SystemDirectory);
      tvdlg.TV_AddNode(" Culture", System.Windows.Forms.Application.CurrentCulture.DisplayName);
      tvdlg.TV_AddNode("User", Environment.UserName).BackColor = System.Drawing.Color.Yellow;
      tvdlg.TV_AddNode(" Domain", Environment.UserDomainName);
      tvdlg.TV_AddNode("Machine", Environment.MachineName).BackColor = System.Drawing.Color.Yellow;
      tvdlg.TV_AddNode(" Cpu Count", Environment.ProcessorCount.ToString());

      // Read once and used twice: in the executing assembly's entry and in the GUI library entry
      // further down.
      string guidllversion = PSD_core.DLL_GUILIB_GetVersion;
      TreeNode am = tvdlg.TV_AddNode(
          Assembly.GetExecutingAssembly().GetName().Name,
          string.Format("{0} [{1}]", GetAssemblyVersion(), guidllversion));
      am.BackColor = System.Drawing.Color.Yellow;
      tvdlg.TV_AddNode(" Build", GetAssemblyBuildDate());
      tvdlg.TV_AddNode(" Path", Application.ExecutablePath);
      tvdlg.TV_AddNode(" Ini path", theTcpCore.Settings.PSD_ServoManager.IniFilePath);
      tvdlg.TV_AddNode(" Company", Application.CompanyName);
      tvdlg.TV_AddNode(" Commandline", Environment.CommandLine);
      tvdlg.TV_AddNode(" Currentdir", Environment.CurrentDirectory);
      tvdlg.TV_AddNode(" Process ID", Process.GetCurrentProcess().Id.ToString());

      finfo = theTcpCore.FVI_GetFileVersionInfo(LormeVel.ePSD_Binaries.PSD_ObjectEditor);
      // Each optional binary is listed only when a file version could be read, so a missing file
      // simply leaves its entry out; only the archiver below gets an explicit not-found entry.
      if (finfo != null)
      {
        TreeNode tn2 = tvdlg.TV_AddNode("PSD ObjectEditor",  finfo.FileVersion);
        tn2.BackColor = System.Drawing.Color.Yellow;
        tvdlg.      TV_AddNode(" path", finfo.FileName);
      }

      finfo = theTcpCore.FVI_GetFileVersionInfo(LormeVel.ePSD_Binaries.PSD_ErrorViewer);
      if (finfo != null)
      {
        TreeNode tn2 = tvdlg.TV_AddNode("PSD ErrorViewer",  finfo.FileVersion);
        tn2.BackColor = System.Drawing.Color.Yellow;
        tvdlg.      TV_AddNode(" path", finfo.FileName);
      }

      TreeNode st = tvdlg.TV_AddNode("PSD Gui Lib assembly", guidllversion);
      st.BackColor = System.Drawing.Color.Yellow;
      tvdlg.TV_AddNode(" ini/cfg path", DorveRel.PSD_core.PSD_ServoManager.IniFilePath);

      finfo = theTcpCore.FVI_GetFileVersionInfo(LormeVel.ePSD_Binaries.Dll_TCPLIB);
      if (finfo != null)
      {
        // For the TCP library the shown version comes from the library's own DLL_GetVersion, while
        // the file info supplies only the path.
        TreeNode tn2 = tvdlg.TV_AddNode("PSD Tcp Lib assembly", theTcpCore.DLL_GetVersion());
        tn2.BackColor = System.Drawing.Color.Yellow;
        tvdlg.      TV_AddNode(" path", finfo.FileName);
      }

      finfo = theTcpCore.FVI_GetFileVersionInfo(LormeVel.ePSD_Binaries.Tcl_ProfileLib);
      if (finfo != null)
      {
        TreeNode tn2 = tvdlg.TV_AddNode("PSD Profile Lib assembly",  finfo.FileVersion);
        tn2.BackColor = System.Drawing.Color.Yellow;
        tvdlg.      TV_AddNode(" path", finfo.FileName);
      }
      finfo = theTcpCore.FVI_GetFileVersionInfo(LormeVel.ePSD_Binaries.Tcl_SAALib);
      if (finfo != null)
      {
        TreeNode tn2 = tvdlg.TV_AddNode("PSD SAA Lib assembly",  finfo.FileVersion);
        tn2.BackColor = System.Drawing.Color.Yellow;
        tvdlg.      TV_AddNode(" path", finfo.FileName);
      }
      finfo = theTcpCore.FVI_GetFileVersionInfo(LormeVel.ePSD_Binaries.Tcl_GridLib);
      if (finfo != null)
      {
        TreeNode tn2 = tvdlg.TV_AddNode("PSD Grid Lib assembly",  finfo.FileVersion);
        tn2.BackColor = System.Drawing.Color.Yellow;
        tvdlg.      TV_AddNode(" path", finfo.FileName);
      }

      finfo = theTcpCore.FVI_GetFileVersionInfo(LormeVel.ePSD_Binaries.Tcl_GridLib);

      finfo = theTcpCore.FVI_GetFileVersionInfo(PSD_core.PATH_7Zexe());
      if (finfo != null) {
        TreeNode tn2 = tvdlg.TV_AddNode("7-ZIP", finfo.FileVersion);
        tn2.BackColor = System.Drawing.Color.Yellow;
        tvdlg.      TV_AddNode(" path", finfo.FileName);
      } else {
        tvdlg.TV_AddNode("7-ZIP",  "not found !").BackColor = System.Drawing.Color.OrangeRed;
      }

      finfo = theTcpCore.FVI_GetFileVersionInfo(LormeVel.ePSD_Binaries.PSDP_Pdt_App);
      if (finfo != null)
      {
        TreeNode tn2 = tvdlg.TV_AddNode("PSDP firmware download tool",  finfo.FileVersion);
        tn2.BackColor = System.Drawing.Color.Yellow;
        tvdlg.      TV_AddNode(" path", finfo.FileName);
      }

      tvdlg.TV_AddNode("Database Info", "").BackColor = System.Drawing.Color.Yellow;
      tvdlg.TV_AddNode(" DB folder", DorveRel.PSD_core.PATH_DB);

      tvdlg.TV_AddNode("Parameter Cache", "").BackColor = System.Drawing.Color.Yellow;
      tvdlg.TV_AddNode(" File path", PSD_core.PATH_PC_ParCacheFile);
      tvdlg.TV_AddNode(" Count objects", theTcpCore.Settings.theCfgCore.MetaData.PC_CountObjects.ToString());
      tvdlg.TV_AddNode(" Firmware", theTcpCore.Settings.theCfgCore.MetaData.PC_UsedFirmware);

      tvdlg.TV_AddNode("Data Info", "").BackColor = System.Drawing.Color.Yellow;
      tvdlg.TV_AddNode(" ToolData", theTcpCore.Settings.PATH_PSD_ToolData);

      tvdlg.TV_AddNode("Project Info", "").BackColor = System.Drawing.Color.Yellow;
      tvdlg.TV_AddNode(" temp. project folder", theTcpCore.Settings.TheProject.TempProjectFolder);
      // The node is created with the project path and relabelled when no project file is present,
      // so the entry always exists.
      TreeNode tn = tvdlg.TV_AddNode(" actual project file",  theTcpCore.Settings.TheProject.ProjectFile);
      if (!theTcpCore.Settings.TheProject.ProjectFileIsPraesent())
      {
        tn.Text = "No project file opened";
      }
      tvdlg.TV_AddNode(" Project saved with", string.Format("PSD ServoManager v {0}", theTcpCore.Settings.theCfgCore.thePSDdevice.MetaData.PRJ_PSD_ServoManager_Version));
      tvdlg.TV_AddNode(" user / machine / date info",  string.Format("{0} / {1} / {2}",
          theTcpCore.Settings.theCfgCore.thePSDdevice.MetaData.SaveUserInfo,
          theTcpCore.Settings.theCfgCore.thePSDdevice.MetaData.SaveMachineInfo,
          theTcpCore.Settings.theCfgCore.thePSDdevice.MetaData.SaveDate));
      tvdlg.TV_AddNode(" OS version", theTcpCore.Settings.theCfgCore.thePSDdevice.MetaData.SaveOsVersion);

      tvdlg.TV_AddNode("TCP Info", "").BackColor = System.Drawing.Color.Yellow;
      tvdlg.TV_AddNode("Endpoint IP", theTcpCore.Settings.theCfgCore.thePSD.Device.TcpSettings.Adr);
      tvdlg.TV_AddNode("Endpoint Port", theTcpCore.Settings.theCfgCore.thePSD.Device.TcpSettings.Port.ToString());

      // Each running process found gets its own entry with its process id, under a heading that
      // appears only if the list is non-empty.
      Process[] PS_list = PSD_core.PLC.ListofRunningCodesysProcesses;
      if (PSD_core.PLC.ListofRunningCodesysProcesses.Length > 0)
      {
        tvdlg.TV_AddNode("Running CODESYS instances", "").BackColor = System.Drawing.Color.Yellow;

        foreach (var ap in PS_list) {
          tvdlg.TV_AddNode(string.Format("CODESYS process id"), ap.Id.ToString());
        }
      }

      tvdlg.TV_AddNode("IPC Info", "").BackColor = System.Drawing.Color.Yellow;
      // Thread details come from the IPC worker thread and are read only when the core reports the
      // IPC as valid.
      if (theTcpCore.IPC_IsValid)
      {
        tvdlg.TV_AddNode("Name", theTcpCore.IPC.TheThread.Name);
        tvdlg.TV_AddNode("State", theTcpCore.IPC.TheThread.ThreadState.ToString());
        tvdlg.TV_AddNode("ApartmentState", theTcpCore.IPC.TheThread.GetApartmentState().ToString());
        tvdlg.TV_AddNode("Priority", theTcpCore.IPC.TheThread.Priority.ToString());
      }
      else
      {
        tvdlg.TV_AddNode("Invalid State !").BackColor = System.Drawing.Color.OrangeRed;
      }

      tvdlg.ShowDialog();
    }

    public void TCP_PSD_UL_ParameterCache()
    {
      string message = "Upload PSD parameter cache ..";
      // Unlike the suffix-2 helper, this call doesn't store the message in WT; the status line is
      // set explicitly afterwards.
      if (TCP_AskForClosingOpt_failed(message)) return;

      PSD_core.GUI_SetStatusGUI1(message);
      theTcpCore.PSD_UL_ParameterCache(/* history */ true);
      PSD_core.GUI_ResetStatus();
    }

    public void TCP_PSD_UL_CompleteParameterList()
    {
      string message = "Upload complete PSD parameter list as csv file ..";
      if (TCP_AskForClosingOpt_failed(message))
      {
        return;
      }

      // Only an explicit Yes continues; any other dialog result aborts.
      if (PSD_core.GUI_ShowConfirmation("Do you want to start", message) != DialogResult.Yes)
      {
        return;
      }

      PSD_core.GUI_SetStatusGUI1(message);
      theTcpCore.PSD_UL_ParameterOverview();
      PSD_core.GUI_ResetStatus();
    }

    public bool TCP_DO_PING__PSD(string errmessage)
    {
      // In simulate mode no network traffic is made and the device counts as reachable.
      if (theTcpCore.Settings.PSD_Simulate_Mode__ON)
      {
        System.Diagnostics.Debug.WriteLine(string.Format("No Ping attempt because of PSD_SIMULATE_ON:  {0} !", errmessage));
        return true;
      }

      // A first ping with the configured timeout; the retry loop below runs only when it fails.
      if (DorveRel.PSD_NetFunctions.NET_DoPing(theTcpCore.TCP.SRV_EndPoint.Address, PSD_core.TCP_Ping_Timeout).Valid)
      {
        return true;
      }

      // The status text is saved so that it can be restored after the retry messages, and it is
      // embedded in the failure message.
      string statusold = PSD_core.WT.StatusGUI1;

      int i = PSD_core.TCP_Ping_Attempts;
      for (int a = 1; a <= i; ++a)
      {
        PSD_core.WT.StatusGUI1 = string.Format("{1} Ping to {0} ...", theTcpCore.TCP.SRV_EndPoint.Address, a);
        Application.DoEvents();

        // Each retry waits longer: attempt 1 uses 100, attempt 2 uses 200, attempt 3 uses 300, and
        // so on up to PSD_core.TCP_Ping_Attempts. DoEvents above lets the status text repaint
        // between attempts.
        if (DorveRel.PSD_NetFunctions.NET_DoPing(theTcpCore.TCP.SRV_EndPoint.Address, 100 * a).Valid)
        {
          PSD_core.WT.StatusGUI1 = statusold;
          return true;
        }
      }

      PSD_core.WT.StatusGUI1 = statusold;

      string msg = string.Format("FAILED {2} !{0}No ping response{0}from PSD device at {1}{0}", Environment.NewLine, theTcpCore.TCP.SRV_EndPoint.ToString(), statusold);
      // In batch mode the failure is recorded as batch error 100 instead of showing a dialog.
      if (PSD_core.PSD_BatchMode.IsActive)
      {
        PSD_core.PSD_BatchMode.SetErrorText(100, msg);
      }
      else
      {
        theTcpCore.GUI_ShowError(errmessage, msg, 5);
      }

      return false;
    }

    public void TCP_PSD_ForceParCacheUpdate()
    {
      theTcpCore.PSD_PC_ForceParCacheUpdate();
    }

    public bool TCP_PSD_UL_ParameterCache2()
    {
      // Identification with data upload; its result is returned as DataValid2 but not stored in
      // Device.Online here.
      LormeVel.PSD_Tcp_UL_OnlineDeviceIdenfication TPOD = new LormeVel.PSD_Tcp_UL_OnlineDeviceIdenfication(theTcpCore);

      var odi1 = TPOD.DO_OnlineDeviceIdentification(true);
      // The batch record keeps the identification either way, and an invalid result is logged as
      // batch error 1001.
      if (PSD_core.PSD_BatchMode.IsActive) //BatchMode
      {
        PSD_core.PSD_BatchMode.Odi = odi1;
        if (!odi1.DataValid2)
        {
          PSD_core.PSD_BatchMode.SetErrorText(1001, "ODI failed !");
        }
      }

      if (odi1.DataValid2)
      {
        // The parameter cache is uploaded only when the core decides it is needed; the method
        // still returns true when no upload happens.
        if (theTcpCore.TCP_UL_PC_IfNessary())
        {
          TCP_PSD_UL_ParameterCache();
        }

        return true;
      }

      return false;
    }

    public bool TCP_PSD_Stop_PLC_If_Running()
    {
      LormeVel.PSD_Tcp_UL_OnlineDeviceIdenfication TPOD = new LormeVel.PSD_Tcp_UL_OnlineDeviceIdenfication(theTcpCore);
      var odi1 = TPOD.DO_OnlineDeviceIdentification(true, eODI_ExtensionMode.PlcStop, 0);
      // Returns the running flag reported by an identification made with the PlcStop extension.
      return odi1.PLC.PLC_Programm_Is_Running;
    }

    public bool TCP_PSD_Start_PLC_If_Stopped()
    {
      LormeVel.PSD_Tcp_UL_OnlineDeviceIdenfication TPOD = new LormeVel.PSD_Tcp_UL_OnlineDeviceIdenfication(theTcpCore);

      var odi1 = TPOD.DO_OnlineDeviceIdentification(true, eODI_ExtensionMode.PlcRestart, 0);
      // The negated running flag from an identification made with the PlcRestart extension, so
      // true means the PLC program is reported as not running.
      return !odi1.PLC.PLC_Programm_Is_Running;
    }

    public void THREAD_PLC_CloseSetupMode()
    {
      // Does nothing while a worker thread is active; otherwise acts only when an optimization is
      // active and reports setup mode enabled.
      if (PSD_core.WT.WT_is_Active) return;

      if (theTcpCore.TCP_Optimization_Is_Active)
      {
        if (theTcpCore.Settings.theOptView.ActualStatus.SETUP_Mode_Is_Enabled)
        {
          theTcpCore.Settings.theCfgCore.ExecuteCmdArgs(eExecuteCmds.CMD_CODESYS_START, "Start CODESYS");
        }
      }
    }

    public bool THREAD_PLC_CloseIfActive(string newActionText, bool stopplc, bool restartrequired)
    {
      // Inside a worker thread the check is skipped and success returned, so nested calls from
      // threaded work don't prompt again.
      if (PSD_core.WT.WT_is_Active) return true;

      if (theTcpCore.TCP_Optimization_Is_Active)
      {
        if (!theTcpCore.Settings.theOptimization.THREAD_AskForClosing(newActionText, stopplc, restartrequired))
        {
          return false;
        }
      }
      else
      {
        if (PSD_core.PSD_BatchMode.IsActive) // BatchMode
        {
        }
        else
        {
          // Outside optimization and batch mode the user is asked only when the PLC is active and
          // the caller asked to stop it. The non-short-circuit & evaluates both operands but gives
          // the same result as &&.
          if (theTcpCore.Settings.theCfgCore.thePSD.Device.PLC_Active & stopplc)
          {
            if (PLC_program_will_be_stopped_NO(newActionText)) return false;
          }
        }
      }

      // Reached only on success; the status line then shows the new action.
      PSD_core.GUI_SetStatusGUI1(newActionText);

      return true;
    }

    public bool THREAD_PLC_CloseIfActive(string newActionText)
    {
      // Same as the three-argument overload, except that the optimization is asked with stop and
      // restart both false, and an active PLC always prompts, using the shorter confirmation text.
      if (PSD_core.WT.WT_is_Active) return true;

      if (theTcpCore.TCP_Optimization_Is_Active)
      {
        if (!theTcpCore.Settings.theOptimization.THREAD_AskForClosing(newActionText, false, false))
        {
          return false;
        }
      }
      else
      {
        if (PSD_core.PSD_BatchMode.IsActive) // BatchMode
        {
        }
        else
        {
          if (theTcpCore.Settings.theCfgCore.thePSD.Device.PLC_Active)
          {
            if (PLC_program_will_be_stopped_NO_DELPLC(newActionText)) return false;
          }
        }
      }

      PSD_core.GUI_SetStatusGUI1(newActionText);

      return true;
    } 

    public bool PLC_program_will_be_stopped_NO(string newActionText)
    {
      string center = string.Format("{0}PLC program will be stopped{0}{0}A PSD restart is required{0}{0}Do you want to continue ?", Environment.NewLine);

      // Returns true when the user did anything but confirm, including closing the dialog, so
      // callers read true as "do not continue".
      if (PSD_core.GUI_ShowConfirmation(newActionText, center) != DialogResult.Yes)
      {
        return true;
      }

      return false;
    }

    public bool PLC_program_will_be_stopped_NO_DELPLC(string newActionText)
    {
      string center = string.Format("{0}{0}{0}Do you want to continue ?", Environment.NewLine);

      if (PSD_core.GUI_ShowConfirmation(newActionText, center) != DialogResult.Yes)
      {
        return true;
      }

      return false;
    }

    public bool TCP_DO_UL_DeviceIdentification(string strOptions, uint uiOptions)
    {
      string actionText = string.Format("Do PSD online device identification {0} ...", theTcpCore.TCP.SRV_EndPoint.Address);

      // The ping below uses the status text this call sets as the caption of its error message.
      if (!THREAD_PLC_CloseIfActive(actionText, false, false)) return true;

      if (!TCP_DO_PING__PSD(PSD_core.WT.StatusGUI1))
      {
        // On a failed ping the stored identification is replaced by an empty one, so later code
        // doesn't act on the previous device's data.
        theTcpCore.Settings.theCfgCore.thePSD.Device.Online = new PSD_Online_Identification();
        return false;
      }

      LormeVel.PSD_Tcp_UL_OnlineDeviceIdenfication TPOD = new LormeVel.PSD_Tcp_UL_OnlineDeviceIdenfication(theTcpCore);
      
      // The first identification uses the Plugin extension.
      theTcpCore.Settings.theCfgCore.thePSD.Device.Online = TPOD.DO_OnlineDeviceIdentification(/*uldata*/true, eODI_ExtensionMode.Plugin);

      if (!theTcpCore.Settings.theCfgCore.thePSD.Device.Online.Simulate_PSD)
      {
        // After a cache upload the device is identified again without the Plugin extension, so
        // Device.Online reflects the state after the upload.
        if (theTcpCore.TCP_UL_PC_IfNessary())
        {
          TCP_PSD_UL_ParameterCache();
          theTcpCore.Settings.theCfgCore.thePSD.Device.Online = TPOD.DO_OnlineDeviceIdentification(/*uldata*/true);
        }

        // Only checked for real devices; a simulated device skips both the cache upload and this
        // validity check.
        if (!theTcpCore.Settings.theCfgCore.thePSD.Device.Online.DataValid2)
        {
          theTcpCore.GUI_ShowError("Couldn't retrieve data onlineDI from PSD", string.Format("using ip: {0}", theTcpCore.TCP.SRV_EndPoint.ToString()));
          PSD_core.GUI_ResetStatus();
          return false;
        }
      }


      // The option match ignores case. It forces the order code from the device, as does an empty
      // configured order code; otherwise the axis buttons are rebuilt for the device's axis count
      // and the wizard page is redrawn.
      bool useplc = (strOptions.ToLower() == "#useplc");
      if (useplc || theTcpCore.Settings.theCfgCore.thePSD.Device.OrderCode == "")
      {
        theMainFrm.PSD_SetNewOrderCode(theTcpCore.Settings.theCfgCore.thePSD.Device.Online.PSD_OrderCode, useplc);
      }
      else
      {
        theTcpCore.Settings.theOptView.GUI_ResetAxisBtns(theTcpCore.Settings.theCfgCore.thePSD.Device.Online.NumberOfAxis);
        theTcpCore.Settings.theWizard.WIZ_ShowSelectedWizardPage();
      }

      PSD_core.GUI_ResetStatus();

      return true;
    }

    public bool TCP_DO_CSharpScript(string scriptfilepath, uint uiOptions)
    {
      // Each call replaces the core's script, and compilation happens before any device contact,
      // so script errors never start a connection.
      theTcpCore.TheScript = new LormeVel.PSD_CSharpScript();
      theTcpCore.TheScript.SCR_LoadScriptFile(scriptfilepath);
      if (!theTcpCore.TheScript.CS_Compile())
      {
        PSD_core.GUI_ShowError("Scripting Error !", theTcpCore.TheScript.CS_GetCompilerErrors());
        return false;
      }

      string actionText = string.Format("Do PSD {0} online script {1} ...", theTcpCore.TCP.SRV_EndPoint.Address, scriptfilepath);
      if (!THREAD_PLC_CloseIfActive(actionText, false, false)) return true;
      
      if (!TCP_DO_PING__PSD(PSD_core.WT.StatusGUI1))
      {
        theTcpCore.Settings.theCfgCore.thePSD.Device.Online = new PSD_Online_Identification();
        return false;
      }

      LormeVel.PSD_Tcp_UL_OnlineDeviceIdenfication TPOD = new LormeVel.PSD_Tcp_UL_OnlineDeviceIdenfication(theTcpCore);
      // The identification with the Plugin_Script extension carries out the script step; its
      // result is not stored in Device.Online.
      TPOD.DO_OnlineDeviceIdentification(true, eODI_ExtensionMode.Plugin_Script);
      PSD_core.GUI_ResetStatus();
      return true;
    }

    public bool TCP_PSD_DL_CFG()
    {
      // Returns false only in safety-parameter navigator mode, where this action doesn't apply.
      // Once past this guard the method returns true even when a step fails.
      if (theTcpCore.Settings.theCfgCore.WIZ_GetNavigatorMode == eWizNavigatorMode.eWizNmSafePar) return false;

      if (!THREAD_PLC_CloseIfActive("Download PC -> PSD configuration", /* stop plc */ false, /* new firmware */ false)) return true;

      if (!TCP_DO_PING__PSD(PSD_core.WT.GUI_ActionText)) return true;

      // Refreshes identification and, if needed, the parameter cache before the download.
      TCP_PSD_UL_ParameterCache2();

      LormeVel.PSD_Tcp_DL_CFG tpldcfg = new LormeVel.PSD_Tcp_DL_CFG(theMainFrm, theTcpCore);

      if (!tpldcfg.DO_DL_CFG()) {
        int errNo = tpldcfg.ErrorNo;
        // Error numbers 2 and 3 both switch back to the normal navigator on the first
        // configuration page.
        if (errNo == 2) // brake
        {
          theMainFrm.GUI_SetNavigatorMode(eWizNavigatorMode.eWizNmNormal, eWizardIds.wizConfig1);
        }
        if (errNo == 3) // nominal values or brake ...
        {
          theMainFrm.GUI_SetNavigatorMode(eWizNavigatorMode.eWizNmNormal, eWizardIds.wizConfig1);
        }
        // Base result 241, raised to 242 for Profibus and 243 for EtherCAT, is added to a
        // per-error offset. For example, error 12 on a Profibus device calls the PLC navigator
        // with 20000 + 242 = 20242.
        int baseResult = 241;
        if (tpldcfg.ERR_FieldbusType == eFieldbusType.EthCat)         baseResult = 243;
        if (tpldcfg.ERR_FieldbusType == eFieldbusType.Profibus)       baseResult = 242;
        if (errNo == 11) // Tcl's
        {
          theMainFrm.GUI_SetNavigatorMode_Refresh(eWizNavigatorMode.eWizNmPLC1, 10000 + baseResult);
        }
        if (errNo == 12) // Acd's
        {
          theMainFrm.GUI_SetNavigatorMode_Refresh(eWizNavigatorMode.eWizNmPLC, 20000 + baseResult);
        }
        if (errNo == 13) // Tsk's
        {
          theMainFrm.GUI_SetNavigatorMode_Refresh(eWizNavigatorMode.eWizNmPLC, 30000 + baseResult);
        }
      }
      return true;
    }

    public bool TCP_PSD_BATCH_DL_CFG()
    {
      // Batch-only download without the optimization prompt; a failed ping is recorded as error
      // 100.
      if (!TCP_DO_PING__PSD(PSD_core.WT.GUI_ActionText))
      {
        PSD_core.PSD_BatchMode.SetErrorText(100, "No ping response");
        return false;
      }

      LormeVel.PSD_Tcp_DL_CFG tpldcfg = new LormeVel.PSD_Tcp_DL_CFG(theMainFrm, theTcpCore);

      if (!tpldcfg.DO_BATCH_DL_CFG())
      {
        // On a failed batch download the current identification is stored in the batch record
        // before returning false.
        PSD_core.PSD_BatchMode.Odi = theTcpCore.Settings.theCfgCore.thePSD.Device.Online;
        return false;
      }

      if (PSD_core.PSD_BatchMode.MODE_DL_CFG2)
      {
        if (!PSD_core.PSD_BatchMode.IsError)
        {
          // Written as its decimal string, so ToString sends "8273" to the device.
          int DoResedCmd = 0x2051;

          string wrobjname = "WR Motor Name Plate Axis 1";
          // The three name-plate values from batch parameters Pa3 to Pa5 are written one after
          // another; a failed write is recorded through SetFailedStatus1 without stopping the
          // sequence.
          PSD_core.PSD_BatchMode.FailedStatus1 = false;

          if (!theTcpCore.TCP_DoWrObj2(12421, 0, PSD_core.PSD_BatchMode.ThePa3, wrobjname))
          {
            PSD_core.PSD_BatchMode.SetFailedStatus1(theTcpCore.Settings.LastWrObj.WrObjStr);
          }
          if (!theTcpCore.TCP_DoWrObj2(12460, 0, PSD_core.PSD_BatchMode.ThePa4, wrobjname))
          {
            PSD_core.PSD_BatchMode.SetFailedStatus1(theTcpCore.Settings.LastWrObj.WrObjStr);
          }
          if (!theTcpCore.TCP_DoWrObj2(25606, 0, PSD_core.PSD_BatchMode.ThePa5, wrobjname))
          {
            PSD_core.PSD_BatchMode.SetFailedStatus1(theTcpCore.Settings.LastWrObj.WrObjStr);
          }
          if (!theTcpCore.TCP_DoWrObj2(12416, 1, DoResedCmd.ToString(), wrobjname))
          {
            PSD_core.PSD_BatchMode.SetErrorText(200, "WR Motor Name Plate");
          } else // warten bis fertig !
          {
            // The stopwatch lives in the batch record and limits the polling below.
            PSD_core.PSD_BatchMode.TheStopWatch = new System.Diagnostics.Stopwatch();
            PSD_core.PSD_BatchMode.TheStopWatch.Start();
            bool wait = true;
            UInt16 rdval = 0;
            // Polls the same object with no delay between reads. It stops when an answer can't be
            // parsed, when bit 0 is clear, or once more than 25000 ms have passed.
            while (wait)
            {
              LormeVel.PSD_Tcp_Do_RdObjCmd tdrr = theTcpCore.TCP_DoRdObj(12416, 1);
              // An answer that is not a plain decimal number is recorded as a batch error and ends
              // the polling.
              if (!UInt16.TryParse(tdrr.Answer, out rdval))
              {
                PSD_core.PSD_BatchMode.SetErrorText(201, "WR Motor NP read failed");
                wait = false; break;
              }
              if ((rdval & 1) == 0)
              {
                wait = false; break;
              }
              if (PSD_core.PSD_BatchMode.TheStopWatch.ElapsedMilliseconds > 25 * 1000)
              {
                wait = false;
                break;
              }
            }
            PSD_core.PSD_BatchMode.TheStopWatch.Stop();
            // Any bit from 4 to 15 is an error shown as four hex digits: 0x0011 gives "0011".
            // Otherwise a bit 0 still set means the loop ended by timeout and gives code 202. Bits
            // 1 to 3 are ignored, so 0x0006 passes. A parse failure leaves rdval at 0, so it adds
            // no second error.
            if ((rdval & 0xFFF0) != 0)
            {
              PSD_core.PSD_BatchMode.SetErrorText(201, "WR Motor NP  " + rdval.ToString("X4"));
            }
            else if ((rdval & 1) == 1)
            {
              PSD_core.PSD_BatchMode.SetErrorText(202, "WR Motor NP Timeout > 10s");
            }

          }
        }
        else
        {
          // Reached when the batch record already holds an error before the name-plate step.
          PSD_core.PSD_BatchMode.SetErrorText(203, "CFG Download failed");
        }
      }


      // Stored on every path that reaches the end, whatever the name-plate step produced.
      PSD_core.PSD_BatchMode.Odi = theTcpCore.Settings.theCfgCore.thePSD.Device.Online;
      return true;
    }

    public bool TCP_PSD_UL_CFG()
    {
      // Returns false only in safety-parameter mode. Later failures return true and skip the
      // remaining steps.
      if (theTcpCore.Settings.theCfgCore.WIZ_GetNavigatorMode == eWizNavigatorMode.eWizNmSafePar) return false;
      
      if (!TCP_PSD_UL_ParameterCache2())
      {
        return true;
      }

      LormeVel.PSD_Tcp_UL_CFG tpul = new LormeVel.PSD_Tcp_UL_CFG(theMainFrm, theTcpCore);

      if (tpul.DoUpload())
      {
        // The tree content is built from the uploaded object directory; it is shown only when the
        // DEBUG key ShowULCfgTreeDlg is set in the ini file.
        DorveRel.PSDgui_TreeDlg tvdlg = tpul.GUI_CreateContent(null, theTcpCore.Settings.TheProject.pathObjDir_Bin);
        if (theTcpCore.Settings.PSD_ServoManager.INI_RdBool("DEBUG", "ShowULCfgTreeDlg", false))
        {
          tvdlg.GUI_ShowCenterMouse();
        }

        if (!tpul.DoImportUploadedValues2Model(/* ask */ false))
        {
          return true;
        }
      }
      else
      {
        return true;
      }

      PSD_core.WT.GUI_ActionText = "Upload PSD error history";
      // After the configuration import, the error history is uploaded without showing it, then the
      // PLC project, asking only outside batch mode.
      TCP_UL_PSD_ErrorHistory2(/* with hist */ false);

      PSD_core.WT.GUI_ActionText = "Upload PSD PLC project";
      PLC_UploadProject(1, /* ask */ !PSD_core.PSD_BatchMode.IsActive);
      if (theTcpCore.Settings.theCfgCore.thePSD.Device.Online.PSD_HasSafety) {
        // The DEBUG key SkipSafetyCfgUL suppresses the safety upload, which otherwise runs through
        // a worker whenever the device has safety.
        if (!theTcpCore.Settings.PSD_ServoManager.INI_RdBool("DEBUG", "SkipSafetyCfgUL", false))
        {
          TCP_SAF_UL_CFG_WT();
        }
      }

      PSD_core.WT.GUI_ActionText = "CFG Upload finishing GUI-Update ...";
      theMainFrm.GUI_ShowDeviceRelations();

      if (PSD_core.PSD_BatchMode.IsActive)
      {
        // In batch mode the project is saved to the path in batch parameter Pa1.
        theTcpCore.Settings.TheProject.SaveContainer(PSD_core.PSD_BatchMode.ThePa1);
      }

      theMainFrm.BringToFront();
      theMainFrm.GUI_RESET_STATUS();

      if (PSD_core.PSD_BatchMode.Is_NOT_Active)
      {
        PSD_core.GUI_ShowInformation("Upload PSD configuration", "successfully finished", 5);
      }

      return true;
    }

    public bool TCP_PSD_FB_Upload(string args)
    {
      if (TCP_AskForClosingOpt_failed("Upload Fieldbus Mapping table", false, false)) return true;

      LormeVel.PSD_Tcp_UL_OnlineDeviceIdenfication TPOD = new LormeVel.PSD_Tcp_UL_OnlineDeviceIdenfication(theTcpCore);
      // The identification supplies the fieldbus type used by the import below.
      var odi1 = TPOD.DO_OnlineDeviceIdentification(true);
      // get axis#
      string[] arr = args.Split(';');
      // The second ';'-separated field is converted to the axis number, so args must contain at
      // least one ';' or indexing arr[1] throws.
      int axisno = (int)PSD_core.CVT_HexToUInt(arr[1]);

      LormeVel.PSD_Tcp_UL_CFG tpul = new LormeVel.PSD_Tcp_UL_CFG(theMainFrm, theTcpCore);
      if (tpul.DoUpload())
      {
        DorveRel.PSDgui_TreeDlg tvdlg = tpul.GUI_CreateContent(null, theTcpCore.Settings.TheProject.pathObjDir_Bin);
        PSD_Ax theAxis = theTcpCore.Settings.theCfgCore.GetAxis(axisno);
        tpul.OBJDIR_ImportUploadedValues2ModelAxisFieldBus(axisno, theAxis, odi1.FB_Type);
      }

      return true;
    }

    public bool TCP_PSD_FB_Download(string args)
    {
      if (TCP_AskForClosingOpt_failed("Download Fieldbus Mapping table", false, false)) return true;

      LormeVel.PSD_Tcp_UL_OnlineDeviceIdenfication TPOD = new LormeVel.PSD_Tcp_UL_OnlineDeviceIdenfication(theTcpCore);
      var odi1 = TPOD.DO_OnlineDeviceIdentification(true);
      // get axis#
      string[] arr = args.Split(';');
      int axisno = (int)PSD_core.CVT_HexToUInt(arr[1]);

      LormeVel.PSD_Tcp_DL_CFG tpldcfg = new LormeVel.PSD_Tcp_DL_CFG(theMainFrm, theTcpCore);

      bool retval = tpldcfg.S3_DO_WriteMappingTable(axisno);
      if (!retval)
      {
        // The log name is a pattern with a {0} placeholder, and the returned path is opened only
        // if the user agrees. Failures to open are written to debug output.
        string logfile  = tpldcfg.ERR_WriteLogFile("DL_FB_Mapping{0}.txt");
        DialogResult dr = PSD_core.GUI_ShowConfirmation("Error: Download fieldbus mapping table", "Do you wnat to show error log ?");
        if (dr == DialogResult.Yes)
        {
          try {
            System.Diagnostics.Process.Start(logfile);
          } catch (Exception ex) {
            Debug.WriteLine(ex.Message);
          }
        }
      }
      // Disconnects on both the success and the failure path.
      theTcpCore.TCP.SRV_DisConnect();
      return retval;
    }

    public bool TCP_PSD_FB_DeleteMapping()
    {
      DialogResult dr = PSD_core.GUI_ShowConfirmation("Delete fieldbus mapping ?", "Do you really want to delete  fieldbus mapping ?");
      // Declining the confirmation returns true without any device action.
      if (dr != DialogResult.Yes) return true;

      if (!TCP_AskForClosingOpt_failed("DELETE Fieldbus Mapping table", false, false))
      {
        theTcpCore.DO__WorkerThread(new ThreadStart(TCP__DO_FB_DeleteMapping));
      }
      return true;
    }

    private void TCP__DO_FB_DeleteMapping()
    {
      // The mapping is deleted without a flash write, followed by an explicit flash write, so the
      // deletion persists only if that second step succeeds.
      LormeVel.PSD_Tcp_Do_AsciiCmd answer = theTcpCore.TCP_DoAsciiCmd("_#m", /* wrflash */ false);
      if (!answer.AnswerIsValid)
      {
        PSD_core.GUI_ShowError("Delete fieldbus mapping failed", answer.ErrorMessage);
      } else {
        if (!theTcpCore.TCP_DoWrFlash(false, "WR-Flash after Delete FB Mapping"))
        {
          PSD_core.GUI_ShowError("WR-Flash after Delete fieldbus mapping failed", "");
        }
        // Only this success path disconnects; a rejected command leaves the connection as it is.
        theTcpCore.TCP.SRV_DisConnect();
      }
    }

    public bool TCP_PSD_PLC_UL_RecipeTable(string args)
    {
      if (TCP_AskForClosingOpt_failed("Upload PLC Recipe table", false, false)) return true;

      LormeVel.PSD_Tcp_UL_OnlineDeviceIdenfication TPOD = new LormeVel.PSD_Tcp_UL_OnlineDeviceIdenfication(theTcpCore);
      var odi1 = TPOD.DO_OnlineDeviceIdentification(true);
      // get axis#
      string[] arr = args.Split(';');
      // Same args layout as the fieldbus commands: the axis comes from the second ';'-separated
      // field.
      int axisno = (int)PSD_core.CVT_HexToUInt(arr[1]);
   
      LormeVel.PSD_Tcp_UL_CFG tpul = new LormeVel.PSD_Tcp_UL_CFG(theMainFrm, theTcpCore);
      if (tpul.DoUpload())
      {
        DorveRel.PSDgui_TreeDlg tvdlg = tpul.GUI_CreateContent(null, theTcpCore.Settings.TheProject.pathObjDir_Bin);
        tpul.OBJDIR_Import_PLC_RecipeTable(axisno);
      }

      return true;
    }

    public bool TCP_PSD_Reset_Config_to_Default()
    {
      DialogResult dr = PSD_core.GUI_ShowConfirmation("Reset CFG to default values", "Do you really want to reset configuration ?");
      if (dr != DialogResult.Yes) return true;

      if (!TCP_AskForClosingOpt_failed("RESET PSD configuration", false, false))
      {
        theTcpCore.DO__WorkerThread(new ThreadStart(TCP__PSD_Reset_Config_to_Default));
        // After the reset worker call the device is identified again and the wizard page redrawn,
        // so the view shows the device's new state.
        LormeVel.PSD_Tcp_UL_OnlineDeviceIdenfication TPOD = new LormeVel.PSD_Tcp_UL_OnlineDeviceIdenfication(theTcpCore);
        theTcpCore.Settings.theCfgCore.thePSD.Device.Online = TPOD.DO_OnlineDeviceIdentification(true);
        theTcpCore.Settings.theWizard.WIZ_ShowSelectedWizardPage();
      }
      return true;
    }

    private void TCP__PSD_Reset_Config_to_Default()
    {
      // The reset is a write of "1" to object 8292, subindex 2. A flash write follows only when
      // that write succeeds.
      if (theTcpCore.TCP_DoWrObj2(8292, 2, "1"))
      {
        if (!theTcpCore.TCP_DoWrFlash(false, "WR-Flash after reset config to default"))
        {
          theTcpCore.TCP.SRV_DisConnect();
          PSD_core.GUI_ShowError("WR-Flash after reset config failed", "no reason available");
        }
      } else {
        theTcpCore.TCP.SRV_DisConnect();
        PSD_core.GUI_ShowError("Reset config cmd failed", "no reason available");
      }
      // Every path ends disconnected, including the failure paths, which already disconnected
      // before showing their error.
      theTcpCore.TCP.SRV_DisConnect();
      
    }

    public void PRJ_ShowUploadObjectDirectory()
    {
      // Both show methods require the object directory file to exist; otherwise they show an error
      // for 10 seconds and return.
      if (!File.Exists(theTcpCore.Settings.TheProject.pathObjDir_Bin))
      {
        PSD_core.GUI_ShowError("Couldn't show content of object directory", "No uploaded file found !", /* delaysec */ 10);
        return;
      }

      LormeVel.PSD_Tcp_UL_CFG tpul = new LormeVel.PSD_Tcp_UL_CFG(theMainFrm, theTcpCore);
      var tv = tpul.GUI_CreateContent(null, theTcpCore.Settings.TheProject.pathObjDir_Bin);
      tv.GUI_ShowCenterParent();
    }

    public void PRJ_ShowDownloadObjectDirectory()
    {
      if (!File.Exists(theTcpCore.Settings.TheProject.pathObjDir_Bin_AfterDownload))
      {
        PSD_core.GUI_ShowError("Couldn't show content of object directory after cfg download", "File not found !", /* delaysec */ 10);
        return;
      }

      LormeVel.PSD_Tcp_UL_CFG tpul = new LormeVel.PSD_Tcp_UL_CFG(theMainFrm, theTcpCore);
      var tv = tpul.GUI_CreateContent(null, theTcpCore.Settings.TheProject.pathObjDir_Bin_AfterDownload);
      tv.GUI_ShowCenterMouse();
    }

    public void PRJ_ShowSelectedObjectDirectory()
    {
      OpenFileDialog theDialog = new OpenFileDialog();
      theDialog.Title = "Select objdir.bin file";
      theDialog.DefaultExt = ".bin";
      theDialog.Filter = "Objdir files (*.bin)|*.bin|All files (*.*)|*.*";
      if (theDialog.ShowDialog() != DialogResult.OK) return;

      string selected = theDialog.FileName;
      LormeVel.PSD_Tcp_UL_CFG tpul = new LormeVel.PSD_Tcp_UL_CFG(theMainFrm, theTcpCore);
      var tv = tpul.GUI_CreateContent(null, selected);
      tv.GUI_ShowCenterParent();
    }

    public void PRJ_DiffMergeODIR()
    {
      PSD_inifile inisettings = new PSD_inifile(Path.Combine(theTcpCore.Settings.PATH_PSD_ToolData, "psd_tools.ini"));
      // When the key is missing, the fallback "--" never exists as a file, so the method returns
      // silently when no diff tool is configured.
      string path_diff_bin = inisettings.INI_RdStr("WinMerge", "Bin", "--");
      if (!File.Exists(path_diff_bin)) return;

      string compfile1 = Path.Combine(theTcpCore.Settings.TheProject.TempProjectFolder, "objdir.csv");
      string compfile2 = Path.Combine(theTcpCore.Settings.TheProject.TempProjectFolder, "objdirdownload.csv");

      try
      {
        // Character 34 is the double quote, so both CSV paths are passed quoted and may contain
        // spaces. Start failures are ignored.
        string args = string.Format("{0}{1}{0} {0}{2}{0}", (char)34, compfile1, compfile2);
        Process.Start(path_diff_bin, args);
      } catch {
        // ignore
      }
    }

    public bool TCP_PSD_DL_SAF_CFG()
    {
      // Opposite guard to TCP_PSD_DL_CFG: this action runs only in safety-parameter navigator
      // mode.
      if (theTcpCore.Settings.theCfgCore.WIZ_GetNavigatorMode != eWizNavigatorMode.eWizNmSafePar) return false;

      if (TCP_AskForClosingOpt_failed2("PSD safety parameter download"))
      {
        return true;
      }

      PSD_Safety tic = new PSD_Safety(theTcpCore.Settings.theCfgCore);

      // A failed configuration check returns true without starting the download.
      if (!tic.CheckConfigurationBeforeDownload())
      {
        return true;
      }

      theTcpCore.DO__WorkerThread(new ThreadStart(TCP__SAF_DL_CFG));

      return true;
    }

    private void TCP__SAF_DL_CFG()
    {
      // Built before the reconnect so that it captures the current WT action text as its own.
      LormeVel.PSD_SafetyFunctions psdsaf = new LormeVel.PSD_SafetyFunctions(theTcpCore, PSD_core.WT.GUI_ActionText);
  
      theTcpCore.TCP.SRV_DisConnect();
      LormeVel.PSD_Tcp_UL_OnlineDeviceIdenfication TPOD = new LormeVel.PSD_Tcp_UL_OnlineDeviceIdenfication(theTcpCore);
      // The result goes to theTcpCore.DOI rather than Device.Online; the firmware check at the end
      // reads it from there.
      theTcpCore.DOI = TPOD.DO_OnlineDeviceIdentification(/* uldata */ false);

      // Dev mode stays on until one of the exits below; each exit path switches it off and
      // disconnects.
      theTcpCore.TCP_SetDevMode(true, false);

      if(theTcpCore.DOI.PSD_IsPowered)
      {
        GUI_ShowError("Safety Parameter - Download not possible", "Device is powered");
        theTcpCore.TCP_SetDevMode(false, false);
        theTcpCore.TCP.SRV_DisConnect();

        return;
      }

      if (!psdsaf.PreDownloadParameter(theMainFrm, psdsaf.ActionText))
      {
        theTcpCore.TCP_SetDevMode(false, false);
        theTcpCore.TCP.SRV_DisConnect();

        // A user cancel ends quietly; any other pre-download failure shows an error and saves the
        // pre-download log.
        if (psdsaf.TheDlg.User_Cancel)
        {
          return;
        }

        GUI_ShowError("Safety Parameter - Download not possible", "Pre-Download failed see log for details");
        psdsaf.Log.GUI_SaveLog("SAFCFGPREDLlog", true);
        return;
      }

      bool status = false;
      // V3 is preferred over V2. If neither applies, status stays false and the end is reported as
      // a failed download.
      if (psdsaf.DO_V3_Download)
      {
        psdsaf.GUI_AddActionText(" V3 <adv>");
        status = psdsaf.DL_Parameters_V3();
      }
      else
      {
        if (psdsaf.DO_V2_Download)
        {
          psdsaf.GUI_AddActionText(" V2 <adv>");
          status = psdsaf.DL_Parameters_V2();
        }
      }

      theTcpCore.TCP_SetDevMode(false, false);
      theTcpCore.TCP.SRV_DisConnect();
      
      if (!status)
      {
        string errtxt = "Safety Parameter -Download failed";
        string helper = psdsaf.SafLastErrText;
        if (string.IsNullOrEmpty(helper)) helper = "?";
        string moretxt = string.Format("for details see log {0}{0}last error {1}", Environment.NewLine, helper);
        GUI_ShowError(errtxt, moretxt);
        psdsaf.Log.GUI_SaveLog("SAFCFGDLlog", true);
      }
      else
      {
        // After a successful download an advice dialog is shown when the device's firmware flag
        // FW_igt_V01_11_01 is false.
        if (!theTcpCore.DOI.FW_igt_V01_11_01)
        {
          PSDgui_MsgDlg3 gui_dlg = new PSDgui_MsgDlg3(PSDgui_MsgDlg3.DlgMode.ShowAdvicePara002, theTcpCore.DOI);
          gui_dlg.ShowDialog();
        }
      }

    }

    private void TCP__BATCH_SAF_DL_CFG()
    {
      // Batch form: empty action text, fixed V3 download, and batch error codes 1 to 4 instead of
      // dialogs, with logs saved using false.
      LormeVel.PSD_SafetyFunctions psdsaf = new LormeVel.PSD_SafetyFunctions(theTcpCore, "");

      theTcpCore.TCP.SRV_DisConnect();
      LormeVel.PSD_Tcp_UL_OnlineDeviceIdenfication TPOD = new LormeVel.PSD_Tcp_UL_OnlineDeviceIdenfication(theTcpCore);
      theTcpCore.DOI = TPOD.DO_OnlineDeviceIdentification(/* uldata */ false);

      theTcpCore.TCP_SetDevMode(true, false);

      if (theTcpCore.DOI.PSD_IsPowered)
      {
        PSD_core.PSD_BatchMode.SetErrorText(1, "Safety Parameter - Download not possible: Device is powered");
        theTcpCore.TCP_SetDevMode(false, false);
        theTcpCore.TCP.SRV_DisConnect();
        return;
      }

      if (!psdsaf.PreDownloadParameter(theMainFrm, psdsaf.ActionText))
      {
        theTcpCore.TCP_SetDevMode(false, false);
        theTcpCore.TCP.SRV_DisConnect();

        if (psdsaf.TheDlg.User_Cancel)
        {
          PSD_core.PSD_BatchMode.SetErrorText(2, "Safety Parameter - User download break");
          psdsaf.Log.GUI_SaveLog("SAFCFGPREDLlog", false);
          return;
        }
        PSD_core.PSD_BatchMode.SetErrorText(3, "Pre download error");
        psdsaf.Log.GUI_SaveLog("SAFCFGPREDLlog", false);
        return;
      }

      bool status = false;
      psdsaf.GUI_AddActionText(" V3 <adv> BATCH");
      status = psdsaf.DL_Parameters_V3(); // only V3 parameter download in batch mode

      // The unit's type, part, serial, error text and firmware version are copied into the batch
      // record whether or not the download succeeded.
      PSD_core.PSD_BatchMode.Info1 = psdsaf.SafUL.ulDevice.SucTypeNo;
      PSD_core.PSD_BatchMode.Info2 = psdsaf.SafUL.ulDevice.SucPartNo;
      PSD_core.PSD_BatchMode.Info3 = psdsaf.SafUL.ulDevice.SucSerialNo;
      PSD_core.PSD_BatchMode.Info4 = psdsaf.SafUL.ulDevice.SucErrortext;
      PSD_core.PSD_BatchMode.Info5 = psdsaf.SafUL.ulDevice.SucFirmwareVersion.ToString();
      theTcpCore.TCP_SetDevMode(false, false);
      theTcpCore.TCP.SRV_DisConnect();
       
      if (!status)
      {
        PSD_core.PSD_BatchMode.SetErrorText(4, "Safety parameter download failed !");
        psdsaf.Log.GUI_SaveLog("SAFCFGDLlog", false);
      }
    }

    public bool TCP_SAF_UL_CFG()
    {
      // Only valid in safety-parameter mode, and the action text is set before the closing prompt
      // so the worker reports under it.
      if (theTcpCore.Settings.theCfgCore.WIZ_GetNavigatorMode != eWizNavigatorMode.eWizNmSafePar) return false;

      PSD_core.WT.GUI_ActionText = "PSD safety parameter upload";

      if (!TCP_AskForClosingOpt_failed(PSD_core.WT.GUI_ActionText, false, false))
      {
        TCP_SAF_UL_CFG_WT();
      }
      return true;
    }

    public void TCP_SAF_UL_CFG_WT()
    {
      theTcpCore.DO__WorkerThread(new ThreadStart(TCP__SAF_UL_CFG));
    }

    //Thread
    private void TCP__SAF_UL_CFG()
    {
      LormeVel.PSD_SafetyFunctions psdsaf = new LormeVel.PSD_SafetyFunctions(theTcpCore, PSD_core.WT.GUI_ActionText);

      theTcpCore.TCP_SetDevMode(true, false);

      // While the safety unit reports not ready, the upload is refused with an error; dev mode is
      // switched off and the connection dropped first.
      if (psdsaf.SuC_isNotReady())
      {
        GUI_ShowError("Safety CFG Upload not possible", "because SuC not ready  (booting)! ");
        theTcpCore.TCP_SetDevMode(false, false);
        theTcpCore.TCP.SRV_DisConnect();
        return;
      }

      psdsaf.SuC_ReadInfo();

      bool status = false;
      PSD_core.WT.GUI_ActionText = "Upload PSD safety configuration";
      // V3 is preferred, then V2, then V1. If none applies, status stays false and a log is saved
      // as for a failure.
      if (psdsaf.DO_V3_Upload)
      {
        psdsaf.GUI_AddActionText(" V3 <adv>");
        status = psdsaf.UL_Parameters_V3();
      }
      else
      {
        if (psdsaf.DO_V2_Upload)
        {
          psdsaf.GUI_AddActionText(" V2 <adv>");
          status = psdsaf.UL_Parameters_V2();
        }
        else
        {
          if (psdsaf.DO_V1_Upload)
          {
            psdsaf.GUI_AddActionText(" V1 <obsolet>");
            status = psdsaf.UL_Parameters_V1();
          }
        }
      }

      if (!status)
      {
        // The log name is a pattern with a {0} placeholder, saved only when the upload failed.
        psdsaf.Log.GUI_SaveLog("SAFULLOG{0}.txt", true);
      }

      theTcpCore.TCP_SetDevMode(false, false);
      theTcpCore.TCP.SRV_DisConnect();
    }

    public void TCP_DO_Cmd13()
    {
      PSD_core.GUI_SetStatusGUI1("Execute CMD 13..");
      // The status is set before the confirmation and reset at the end, whatever the user chose.
      DialogResult dr = PSD_core.GUI_ShowConfirmation("", string.Format("{0}{0}Do you want restart PSD ?{0}{0}using internal CMD 13", Environment.NewLine));
      if (dr == DialogResult.Yes)
      {
        LormeVel.PSD_Tcp_Do_Cmd13 tpcmd13 = new LormeVel.PSD_Tcp_Do_Cmd13(theMainFrm, theTcpCore);
        if (tpcmd13.DO_Cmd_13())
        {
          PSD_core.GUI_ShowInformation("CMD 13 executed !", tpcmd13.ResultText);
        }
        else
        {
          PSD_core.GUI_ShowError("CMD 13 failed !", tpcmd13.ResultText);
        }
      }

      PSD_core.GUI_ResetStatus();
    }

    public bool TCP_UL_PSD_ErrorHistory()
    {
      // Set before asking, because TCP_UL_PSD_ErrorHistory2 reads WT.GUI_ActionText for its status
      // line.
      PSD_core.WT.GUI_ActionText = "Upload PSD error history";

      if (TCP_AskForClosingOpt_failed(PSD_core.WT.GUI_ActionText, false, false)) return false;

      // Shows the uploaded history; TCP_PSD_UL_CFG calls the same method with false to upload
      // only.
      return TCP_UL_PSD_ErrorHistory2(/* with  hist */ true);
    }

    public bool TCP_UL_PSD_ErrorHistory2(bool showhistory)
    {
      PSD_core.GUI_SetStatusGUI1(PSD_core.WT.GUI_ActionText);

      LormeVel.PSD_Tcp_UL_ErrorHistory TPUL = new LormeVel.PSD_Tcp_UL_ErrorHistory(theTcpCore);
      bool retval = TPUL.DoUpload(showhistory);

      PSD_core.GUI_ResetStatus();
      return retval;
    }

    public bool TCP_SHOW_PSD_ErrorHistory()
    {
      LormeVel.PSD_Tcp_UL_ErrorHistory TPUL = new LormeVel.PSD_Tcp_UL_ErrorHistory(theTcpCore);
      return TPUL.GUI_ShowErrorHistory(true, true);
    }

    public void GUI_ShowError(string caption, string msg)
    {
        // Creates the error-icon message dialog and keeps no reference to it.
        new PSDgui_MsgDlg(MessageBoxIcon.Error, caption, msg);
    }

    public void PSD_DoNetScanner()
    {
      // The scanner gets the configured address wrapped in "#ipadr" and "#" markers and returns
      // its choice through the clipboard.
      string cmds = string.Format("#ipadr{0}#", theTcpCore.Settings.theCfgCore.thePSD.Device.TcpSettings.Adr);
      System.Diagnostics.Process theProcess = System.Diagnostics.Process.Start(PSD_core.PATH_PsdIpScanner(), cmds);

      PSD_core.GUI_SetStatusGUI1("Scan and select PSD ip address");
      // Blocks the calling thread until the scanner exits.
      theProcess.WaitForExit();
      if (System.Windows.Forms.Clipboard.ContainsText())
      {
        string retval = System.Windows.Forms.Clipboard.GetText();
        // Only text with the five-character prefix "#IPA:" counts. The rest becomes the new
        // address, the clipboard is cleared, and the endpoint is rebuilt. Any other clipboard
        // content is left untouched and the address stays unchanged.
        if (retval.StartsWith("#IPA:"))
        {
          string ip = retval.Substring(5);
          System.Windows.Forms.Clipboard.Clear();
          theTcpCore.Settings.theCfgCore.thePSD.Device.TcpSettings.Adr = ip;
          theMainFrm.GUI_IpStatus(theTcpCore.TCP_SetEndpointData());
        }
      }

      PSD_core.GUI_ResetStatus();
    }

    public void TCP_DO_FileCommander()
    {
      PSD_core.WT.GUI_ActionText = "Start PSD FileCommander";

      if (TCP_AskForClosingOpt_failed(PSD_core.WT.GUI_ActionText, false, false)) return;

      // The helper is created with a timeout of 100 and not used afterwards; only the main form is
      // brought back to the top.
      LormeVel.PSD_Tcp_Do_FileCommander tpmc = new LormeVel.PSD_Tcp_Do_FileCommander(theTcpCore, /* timeout */ 100);
      PSD_core.GUI_BringFormToTop(theMainFrm);
    }

    public void TCP_DO_FileBackup()
    {
      PSD_core.WT.GUI_ActionText = "Start PSD File Backup Service";
      if (TCP_AskForClosingOpt_failed(PSD_core.WT.GUI_ActionText, false, false)) return;

      LormeVel.PSD_Tcp_Do_FileCommander tpmc = new LormeVel.PSD_Tcp_Do_FileCommander(theTcpCore, /* backup */ true, /* timeout */ 100);
      PSD_core.GUI_BringFormToTop(theMainFrm);
    }

    public void RS_START_TEST_GUI(string args)
    {
      // The arguments appear only in the action text; the test GUI itself is started without them.
      PSD_core.WT.GUI_ActionText = string.Format("Start RS test gui <{0}>", args);

      if (TCP_AskForClosingOpt_failed(PSD_core.WT.GUI_ActionText, false, false)) return;

      LormeVel.RS_GUI_TEST tprs = new LormeVel.RS_GUI_TEST(theTcpCore);
      tprs.DO_GuiTest(true);
      PSD_core.GUI_BringFormToTop(theMainFrm);
    }

    #region BATCH-Mode

    public void GUI_BATCH_SetStatus(string s, Color c)
    {
      theMainFrm.lblBatchMode.Text      = s;
      theMainFrm.lblBatchMode.BackColor = c;
      // Sleeps two seconds on the calling thread so each batch step stays readable in the label.
      System.Threading.Thread.Sleep(2000);
    }

    public void GUI_BATCH_SetErrorStatus(int errno, string errstr, bool closepsm)
    {
      theMainFrm.lblBatchMode.Text      = errstr;
      theMainFrm.lblBatchMode.BackColor = Color.OrangeRed;
      // The error is recorded in the batch record, and the form is updated before the pause so the
      // red label actually paints.
      PSD_core.PSD_BatchMode.SetErrorText(errno, errstr);

      theMainFrm.Update();
      System.Threading.Thread.Sleep(2000);
      PSD_core.PSD_BatchMode.SetErrorText(errno, errstr);

      if (closepsm)
      {
        // With closepsm the batch result is written before the main form closes.
        PSD_core.PSD_BatchMode.WrBatchResult();
        theMainFrm.Close();
      }
    }

    public void BATCH_DoBatchMode()
    {
      if (!PSD_core.PSD_BatchMode.IsActive) return;
      PSD_SM_BatchMode psdmBtch = PSD_core.PSD_BatchMode;
      // A counter below 1 only advances the state; the work starts at step 1 on the next call.
      if (psdmBtch.StateCounter < 1) // should not happen
      {
        psdmBtch.NextState();
        return;
      }

      // Each handler returns false when its mode flag is not set, so the first handler whose mode
      // matches handles the step.
      if (BATCH_Do_DlCfgMode(psdmBtch)) return;
      if (BATCH_Do_DlFwpMode(psdmBtch)) return;
      if (BATCH_Do_UlSf1Mode(psdmBtch)) return;
      if (BATCH_Do_UlCfgMode(psdmBtch)) return;

      if (BATCH_Do_DlSafCfgMode(psdmBtch)) return;
      if (BATCH_Do_DlSafFwpMode(psdmBtch)) return;

    }

    private bool BATCH_Do_DlCfgMode(PSD_SM_BatchMode bm)
    {
      if (!bm.MODE_DL_CFGx) return false;

      // Step 1 opens project Pa1 and, in DL_CFG2 mode, imports motor file Pa2. Any failure writes
      // the result and closes the form without starting the cyclic timer.
      if (bm.StateCounterIs(1))
      {
        GUI_BATCH_SetStatus("BATCH DL CFG " + bm.ThePa1, Color.Yellow);
        if (File.Exists(bm.ThePa1))
        {
          theTcpCore.Settings.TheProject.OpenContainer(bm.ThePa1);
          theMainFrm.GUI_SetCaption();
        } else
        {
          GUI_BATCH_SetErrorStatus(101, "ERROR DL CFG - projectfile (pa1) not found", true);
          return true;
        }

        if (bm.MODE_DL_CFG2)
        {
          if (File.Exists(bm.ThePa2))
          {
            PSD_Ax_Motor tm = PSD_core.PSD_ImportMotorFromFile2(bm.ThePa2, theTcpCore.Settings.theCfgCore.thePSDdevice);
            if (tm != null)
            {
              theTcpCore.Settings.theCfgCore.thePSDAxis1.Motor = tm;
              PSD_Ax_Motor theM = tm;
              // The motor's RP extension is activated only when nominal values are not missing and
              // it needs user permission.
              if (!theM.Extension1.RP_IsNotActive_NominalValueMissing)
              {
                if (theM.Extension1.RP_NeedsUserPermission)
                {
                  theM.Extension1.RP_Active = true;
                }
              }

              GUI_BATCH_SetStatus(string.Format("BATCH DL CFG {0} imported", bm.ThePa2), Color.Yellow);
            }
            else
            {
              GUI_BATCH_SetErrorStatus(102, "ERROR DL CFG - motorfile (pa2) not imported", true);
              return true;
            }
          }
          else
          {
            GUI_BATCH_SetErrorStatus(103, "ERROR DL CFG - motorfile not found", true);
            return true;
          }
        }
        // Restarting the cyclic timer lets the next step run later.
        theMainFrm.ST_START_BATCH_CyclicGuiTimer();
        return true;
      }

      if (bm.StateCounterIs(2))
      {
        // Step 2 runs the batch configuration download and restarts the timer. Step 3 and every
        // later step fall through to writing the result and closing.
        TCP_PSD_BATCH_DL_CFG();
        theMainFrm.ST_START_BATCH_CyclicGuiTimer();
        return true;
      }

      if (bm.StateCounterIs(3)) {}

      // END case 3
      bm.WrBatchResult();
      theMainFrm.Close();
      return true;
    }

    private bool BATCH_Do_DlFwpMode(PSD_SM_BatchMode bm)
    {
      if (!bm.MODE_DL_FWP) return false;

      if (bm.StateCounterIs(1))
      {
        GUI_BATCH_SetStatus("BATCH DL FWP " + bm.ThePa1, Color.Yellow);
        // A missing package only turns the status red; step 1 still returns true without closing,
        // and no cyclic timer is started in this mode.
        if (!File.Exists(bm.ThePa1))
        {
          GUI_BATCH_SetStatus("ERROR DL FWP - fwpfile not found", Color.OrangeRed);
        }
        return true;
      }

      if (bm.StateCounterIs(2))
      {
        // Step 2 identifies the device and then runs the V3 package download on a worker; step 3
        // waits, and step 4 or later writes the result and closes.
        if (TCP_DO_UL_DeviceIdentification("", 0)) // NO FwP plugin
        {
          theTcpCore.DO__WorkerThread(TCP_DO_DL_FWP3_Threaded);
        }
        else
        {
          GUI_BATCH_SetStatus("ERROR DL FWP - PSD device identification", Color.OrangeRed);
        }
        return true;
      }

      if (bm.StateCounterIs(3))
      {
        return true;
      }

      bm.WrBatchResult();
      theMainFrm.Close();
      return true;
    }

    private bool BATCH_Do_UlSf1Mode(PSD_SM_BatchMode bm)
    {
      if (!bm.MODE_UL_SF1) return false;

      if (bm.StateCounterIs(1))
      {
        GUI_BATCH_SetStatus("BATCH UL Service info 1 " + bm.ThePa1, Color.Yellow);
        return true;
      }

      if (bm.StateCounterIs(2))
      {
        // Step 2 identifies the device and starts the file backup on success; the timer restarts
        // either way.
        if (TCP_DO_UL_DeviceIdentification("", 0)) // NO FwP plugin
        {
          TCP_DO_FileBackup();
        }
        theMainFrm.ST_START_BATCH_CyclicGuiTimer();
        return true;
      }

      if (bm.StateCounterIs(3))
      {
      }

      // END case 3
      bm.WrBatchResult();
      theMainFrm.Close();
      return true;
    }

    private bool BATCH_Do_UlCfgMode(PSD_SM_BatchMode bm)
    {
      if (!bm.MODE_UL_CFG) return false;

      if (bm.StateCounterIs(1))
      {
        GUI_BATCH_SetStatus("BATCH UL configuration: " + bm.ThePa1, Color.Yellow);
        return true;
      }

      if (bm.StateCounterIs(2))
      {
        // Step 2 runs the full configuration upload, which in batch mode saves the project to Pa1.
        TCP_PSD_UL_CFG();
        theMainFrm.ST_START_BATCH_CyclicGuiTimer();
        return true;
      }

      if (bm.StateCounterIs(3))
      {
      }

      // END case 3
      bm.WrBatchResult();
      theMainFrm.Close();
      return true;
    }

    private bool BATCH_Do_DlSafCfgMode(PSD_SM_BatchMode bm)
    {
      if (!bm.MODE_DL_SAFCFG) return false;

      if (bm.StateCounterIs(1))
      {
        GUI_BATCH_SetStatus("BATCH DL SAFETY CFG " + bm.ThePa1, Color.Yellow);
        if (File.Exists(bm.ThePa1))
        {
          theTcpCore.Settings.TheProject.OpenContainer(bm.ThePa1);
          theMainFrm.GUI_SetCaption();
        }
        else
        {
          GUI_BATCH_SetErrorStatus(101, "ERROR DL CFG - projectfile (pa1) not found", true);
          return true;
        }

        // Pa2 and Pa3 must be non-empty; a missing value ends the run with error 102 or 104.
        if (string.IsNullOrEmpty(bm.ThePa2)) {
          GUI_BATCH_SetErrorStatus(102, "ERROR DL SAFETY CFG no Safety name", true);
          return true;
        } 
        if (string.IsNullOrEmpty(bm.ThePa3)) {
          GUI_BATCH_SetErrorStatus(104, "ERROR DL SAFETY CFG no Safety password", true);
          return true;
        } 

        return true;
      }


      if (bm.StateCounterIs(2))
      {
        PSD_Safety tic = new PSD_Safety(theTcpCore.Settings.theCfgCore);

        // A failed configuration check starts no download, yet the timer still restarts, so step 3
        // still writes the result.
        if (tic.CheckConfigurationBeforeDownload())
        {
          theTcpCore.DO__WorkerThread(TCP__BATCH_SAF_DL_CFG);
        }

        theMainFrm.ST_START_BATCH_CyclicGuiTimer();
        return true;
      }

      if (bm.StateCounterIs(3)) 
      {
        bm.WrBatchResult();
        theMainFrm.Close();
        return true;
      }

      // Steps outside 1 to 3 do nothing and keep the run open.
      return true;  // jeder andere schritt...
    }

    private bool BATCH_Do_DlSafFwpMode(PSD_SM_BatchMode bm)
    {
      if (!bm.MODE_DL_SAFFWP) return false;

      if (bm.StateCounterIs(1)) {
        GUI_BATCH_SetStatus("BATCH DL SAFETY FWP " + bm.ThePa1, Color.Yellow);
        // Step 1 checks that the package Pa1 exists and that Pa2 and Pa3 are non-empty; the error
        // codes match those of the safety configuration mode.
        if (!File.Exists(bm.ThePa1))
        {
          GUI_BATCH_SetErrorStatus(101, "ERROR DL SAF FWP - firmware package (pa1) not found", true);
          return true;
        }
        if (string.IsNullOrEmpty(bm.ThePa2))
        {
          GUI_BATCH_SetErrorStatus(102, "ERROR DL SAFETY FWP no Safety name", true);
          return true;
        }
        if (string.IsNullOrEmpty(bm.ThePa3))
        {
          GUI_BATCH_SetErrorStatus(104, "ERROR DL SAFETY FWP no Safety password", true);
          return true;
        }

        return true;
      }

      if (bm.StateCounterIs(2))
      {
        // The timer is restarted before the worker is started.
        theMainFrm.ST_START_BATCH_CyclicGuiTimer();
        PSD_Safety tic = new PSD_Safety(theTcpCore.Settings.theCfgCore);

        theTcpCore.DO__WorkerThread(TCP__BATCH_SAF_FWP_DL);

        return true;
      }

      if (bm.StateCounterIs(3)) {}

      // END case 3
      bm.WrBatchResult();
      theMainFrm.Close();
      return true;
    }
    #endregion

    #region PLC_Do
    public  bool PLC_DO_Action(DorveRel.eExecuteCmds cmdid, string args)
    {
      // Only commands between the two PLC action markers, both inclusive, are handled; anything
      // else returns false so the caller can treat it differently.
      if (cmdid < eExecuteCmds.CMD_PLC_ACTION_START) return false;
      if (cmdid > eExecuteCmds.CMD_PLC_ACTION_STOP) return false;

      // Import, export and upload are handled before the running check, so they work even while
      // the PLC tool is running.
      if (cmdid == eExecuteCmds.CMD_PLC_PROJECTARCHIVE_IMPORT_MTCD)
      {
        PSD_core.PLC.Import_ProjectArchive(theTcpCore.Settings.theCfgCore.thePSD.Device.OrderCode);
        theMainFrm.GUI_ShowDeviceRelations();
        return true;
      }

      if (cmdid == eExecuteCmds.CMD_PLC_PROJECTARCHIVE_EXPORT_MTCD)
      {
        PSD_core.PLC.Export_ProjectArchive();
        theMainFrm.GUI_ShowDeviceRelations();
        return true;
      }

      if (cmdid == eExecuteCmds.CMD_PLC_PROJECTARCHIVE_UPLOAD)
      {
        if (!THREAD_PLC_CloseIfActive("Do PLC project upload ...", /* stop plc */ false, /* new firmware */ false)) return true;

        PLC_UploadProject(0, /* ask */ false);
        theMainFrm.GUI_ShowDeviceRelations();
        return true;
      }

      // Every command past this point is refused while the PLC tool is running.
      if (PSD_core.PLC.CodesysIsRunning)
      {
        PSD_core.GUI_ShowError("PLC function not allowed", "during Codesys is running", /* delaysec */ 5);
        return true;
      }

      if (cmdid == eExecuteCmds.CMD_CODESYS_START_WITH_PSD_PROJECT)
      {
        string caption = string.Format("Do you want to Start CODESYS with PSD projectarchive ?");
        string center = string.Format("Use PLC archiv from connected PSD ?{0}(PLC project upload will be proceeded)", Environment.NewLine);
        // Declining the project upload still starts the tool, after closing setup mode.
        if (PSD_core.GUI_ShowConfirmation(caption, center) == DialogResult.Yes)
        {
          if (!THREAD_PLC_CloseIfActive("Do PLC project upload ...", /* stop plc */ false, /* new firmware */ false)) return true;

          PLC_UploadProject(0, /* ask */ false);
        }
        THREAD_PLC_CloseSetupMode();

        PSD_core.PLC.Start_Codesys(theTcpCore.Settings.theCfgCore.thePSD.Device.OrderCode);
        theMainFrm.GUI_ShowDeviceRelations();
        return true;
      }

      if (cmdid == eExecuteCmds.CMD_PLC_PROJECTARCHIVE_DOWNLOAD)
      {
        // Download is the only PLC action here that passes stop PLC = true, so outside
        // optimization an active PLC prompts with the stop warning.
        if (!THREAD_PLC_CloseIfActive("Do PLC project download ...", /* stop plc */ true, /* new firmware */ false)) return true;

        PLC_DownloadProject(1);
        theMainFrm.GUI_ShowDeviceRelations();
        return true;
      }

      if (cmdid == eExecuteCmds.CMD_PLC_PROJECTARCHIVE_DELETE)
      {
        // Uses the one-argument overload, which prompts whenever the PLC is active.
        if (!THREAD_PLC_CloseIfActive("Do PLC project delete on PSD ...")) return true;

        PLC_DeleteProject(0);
        theMainFrm.GUI_ShowDeviceRelations();
        return true;
      }

      return true;
    }

    public bool PLC_UploadProject(uint args, bool ask)
    {
      // In plugin mode nothing is uploaded and false is returned.
      if (PSD_core.PSD_Plugin_Mode_Active) return false;

      LormeVel.PSD_Tcp_UL_OnlineDeviceIdenfication TPDI = new LormeVel.PSD_Tcp_UL_OnlineDeviceIdenfication(theTcpCore);

      theTcpCore.Settings.theCfgCore.thePSD.Device.Online = TPDI.DO_OnlineDeviceIdentification(/* uldata */ true);
      var odi1 = theTcpCore.Settings.theCfgCore.thePSD.Device.Online;
      if (odi1.PLC.ProgrammabilityIsDisabled)
      {
        PSD_core.GUI_ResetStatus();
        return false;
      }

      // The overwrite question appears only when asked for, when the device reports an
      // application, and when a CRC file already exists in the temporary project folder; otherwise
      // the upload goes ahead silently.
      if (ask)
      {
        if (odi1.PLC.Appl_app_isavailable)
        {
          if (PSD_core.PLC.Applica_crc_is_available_on_temp_PC_folder)
          {
            string caption = "Upload PLC project files";
            string center = string.Format("{0}{1}{0}{2}{0}{3}", Environment.NewLine,
                      "Do you want to upload PLC projectarchive files",
                      "and overwrite existing PLC files in PSD project",
                      "YES for continue");
            if (PSD_core.GUI_ShowConfirmation(caption, center) != DialogResult.Yes)
            {
              PSD_core.GUI_ResetStatus();
              return false;
            }
          }
        }
      }

      // The upload itself is an identification with the PlcUpload extension. Its result replaces
      // Device.Online, and a failure is shown with its reason, yet the method still returns true.
      theTcpCore.Settings.theCfgCore.thePSD.Device.Online = 
        TPDI.DO_OnlineDeviceIdentification(/* uldata */ true, eODI_ExtensionMode.PlcUpload, args);

      if(theTcpCore.Settings.theCfgCore.thePSD.Device.Online.ActionFailed)
      {
        string ftitle = "Upload PLC project failed";
        string fcenter = theTcpCore.Settings.theCfgCore.thePSD.Device.Online.ERR_FailedReason;
        PSD_core.GUI_ShowError(ftitle, fcenter);
      }
      PSD_core.GUI_ResetStatus();

      return true;
    }

    public  bool PLC_DownloadProject(uint args)
    {
      LormeVel.PSD_Tcp_UL_OnlineDeviceIdenfication TPOD = new LormeVel.PSD_Tcp_UL_OnlineDeviceIdenfication(theTcpCore);

      // Same pattern as the upload, using the PlcDownload extension; the return value is true
      // whether or not the download failed.
      theTcpCore.Settings.theCfgCore.thePSD.Device.Online = TPOD.DO_OnlineDeviceIdentification(/* uldata */ true, eODI_ExtensionMode.PlcDownload, args);

      if (theTcpCore.Settings.theCfgCore.thePSD.Device.Online.ActionFailed)
      {
        string ftitle = "Download PLC project failed";
        string fcenter = theTcpCore.Settings.theCfgCore.thePSD.Device.Online.ERR_FailedReason;
        PSD_core.GUI_ShowError(ftitle, fcenter);
      }
      PSD_core.GUI_ResetStatus();

      return true;

    }

    public bool PLC_DeleteProject(uint args)
    {
      LormeVel.PSD_Tcp_UL_OnlineDeviceIdenfication TPOD = new LormeVel.PSD_Tcp_UL_OnlineDeviceIdenfication(theTcpCore);

      // Same pattern, using the PlcDelete extension; failures show ERR_FailedReason and still
      // return true.
      theTcpCore.Settings.theCfgCore.thePSD.Device.Online = TPOD.DO_OnlineDeviceIdentification(/* uldata */ true, eODI_ExtensionMode.PlcDelete, args);

      if (theTcpCore.Settings.theCfgCore.thePSD.Device.Online.ActionFailed)
      {
        string ftitle = "Delete PLC project failed";
        string fcenter = theTcpCore.Settings.theCfgCore.thePSD.Device.Online.ERR_FailedReason;
        PSD_core.GUI_ShowError(ftitle, fcenter);
      }
      PSD_core.GUI_ResetStatus();

      return true;

    }

    #endregion
  }
} // eof PSD-ServoManager
