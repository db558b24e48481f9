/*
 * Downloads a firmware package to a connected PSD drive over TCP, using a tree-view dialog whose
 * nodes also serve as the progress list. An entry method opens the dialog modally. The dialog's
 * load handler unpacks the package, identifies the device and checks metadata, whitelist and
 * files, then enables or disables start. Start runs DO_FWP_DL_v2, which picks one of four mode
 * routines from the package's download mode. Failures are counted in dlErrorCnt rather than
 * thrown, and each step reads that count through IsErrorState to stop early. The outcome lands in
 * fwpDlOk and ResultText1/2, which the entry method reads after the dialog closes.
 */
using System;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Diagnostics;
using System.Windows.Forms;
using LormeVel;
using DorveRel;
using LantaNor;

namespace LormeVel
{
		/// <summary>
		/// FWP = FIRMWARE PACKAGE 
		/// download service
		/// </summary>
	
		public class PSD_Tcp_DL_Fwp2
		{
			/// <summary>
			/// theTcpCore supplies the connection, the settings and the project. theCfgCore is
			/// taken once from those settings in the constructor, and this class reads only its
			/// developer-mode flag.
			/// </summary>
			PSD_Tcp_Core theTcpCore;
			PSD_CFG_Core theCfgCore;
			public string ErrorMessage1;
			public string ErrorMessage2;
			public string ResultText1;
			public string ResultText2;
			/// <summary>
			/// Shared error counter for the whole run. Download, rename, activation, NOR-copy and
			/// IO-board failures add to it, and IsErrorState is true as soon as it is above zero.
			/// Nothing here resets it after construction, so an instance keeps the errors of an
			/// earlier run.
			/// </summary>
			int dlErrorCnt = 0;
			bool result = false;
			int errorNo = 0;
			
			/// <summary>
			/// Kept as a field so that, after a failed whitelist check, the V3 summary can still
			/// print the check's TriggerLine as the reason.
			/// </summary>
			PSD_FWP_HW_Check PSD_hw;
			/// <summary>
			/// Preset in the constructor from the simulate ini key USE/FWP, or in batch mode from
			/// the batch parameter. When it names an existing file, the summary skips the file
			/// dialog and uses it directly.
			/// </summary>
			public string FWP_FileName;
			
			public int ErrorNo {
				get { return errorNo; }
			}
			
			public bool IsErrorState {
				get {
					if (dlErrorCnt > 0) {
						return true;
					} else {
						return false;
					}
				}
			}
			
			/// <summary>
			/// Set to true only at the end of DO_FWP_DL_v2, when the mode routine and the extra
			/// FPGA downloads both finished without a counted error.
			/// </summary>
			bool fwpDlOk = false; // FWP download sucessful // for Batchmode Exit-code 
			
			public bool FwpDlOk {
				get { return fwpDlOk; }
			}
			
			public delegate void _delGUI_ResetStatus();
			public _delGUI_ResetStatus guiResetStatus;
			
			/// <summary>
			/// In this class ResultText1 is assigned only in DO_FWP_DL_v2, on success and on
			/// failure alike. So this is true once a download was started, and false when the
			/// dialog closed before start was pressed.
			/// </summary>
			public bool GUI_HasErrorMessage {
				get {
					if (ResultText1 == null) {
						return false;
					} else {
						return true;
					}
				}
			}
			
			/// <summary>
			/// Only the old summary stores the simulate ini key USE/ENABLE here. The V3 summary
			/// reads the same key directly without keeping it.
			/// </summary>
			public bool SimulatePSD = false;

			private frmTreeDlg dlg;

			private string actiontext = "";
			
			/// <summary>
			/// Object index that TCP_PSD_CopyBootFile2NOR writes three times, each time with a
			/// different subindex.
			/// </summary>
			const int FileSystemIdx = 8286;

// New
			private PSD_ProjectContainer theProject;
			
			private PSD_FWP_Download theFwp;
			
			public PSD_FWP_Download TheFwp {
				get { return theFwp; }
			}

			public frmTreeDlg TheDlg {
				get { return dlg; }
			}
			
			/// <summary>
			/// System timing ini. sysTiming looks up waits and timeouts by name in its FWPDL
			/// section, and every call supplies its own default.
			/// </summary>
			private DorveRel.PSD_inifile Timing;
			
			/// <summary>
			/// Number of attempts passed to DO_DL_File for each regular file, read from the servo
			/// manager ini FWPDL/dlTries with 1 as default. The extra-FPGA path uses
			/// DO_Download_woC and does not pass it.
			/// </summary>
			int dlTries = 1;
		
			//constructor
			public PSD_Tcp_DL_Fwp2(PSD_Tcp_Core thetcpcore) {
				// The PSD_FWP_Download helper created below lives as long as this object. It holds
				// both identification results, every file item, the download mode and the log file
				// that all messages are written to.
				theTcpCore = thetcpcore;
				theCfgCore = thetcpcore.Settings.theCfgCore;				

				ErrorMessage1 = "";
				ErrorMessage2 = "";
				dlErrorCnt = 0;
				fwpDlOk = false;		
				theFwp = new PSD_FWP_Download(theTcpCore);
				
				Timing = new DorveRel.PSD_inifile(PSD_core.PATH_SysTiming);
				
				dlTries = theTcpCore.Settings.PSD_ServoManager.INI_RdInt("FWPDL","dlTries",1);
				
				FWP_FileName = theTcpCore.Settings.PSD_Get_PSD_SIMULATE_ini().INI_RdStr("USE", "FWP", "");
			}

			/// <summary>
			/// A null or empty name returns false without touching the file system. Otherwise
			/// File.Exists decides, which is also false for a directory or an inaccessible path.
			/// </summary>
			bool FWP_FileNameIsValid()
			{
				if (string.IsNullOrEmpty(FWP_FileName)) return false;
				
				return File.Exists(FWP_FileName);
			}

			#region | -- GUI functions --
			/// <summary>
			/// Writes to the global second status field in PSD_core.WT, not to the dialog. Callers
			/// that want the dialog's own status line as well call dlg.GUI_ShowStatus_* next to it.
			/// </summary>
			private void GUI_ShowStatus(string s)
			{
				PSD_core.WT.StatusGUI2 = s;
			}

			private void GUI_ResetStatus()
			{
				PSD_core.WT.StatusGUI2 = string.Empty;
			}
			#endregion
			
// start download

			public bool DO_Download()
			{
				// Entry for the old summary. The dialog is topmost and placed 20 pixels right of
				// and below the parent's top-left corner. Both dialog results go through
				// SetResult(false), so the value returned is FwpDlOk, whatever button closed the
				// dialog.
				PSD_core.WT.StatusGUI1 = "DL FWP (old)";

				dlg = new frmTreeDlg(theTcpCore);
				
				dlg.del_OnLoad = new PSD_Tcp_Core.del_function(GUI_FillSummaryDialog);
				
				dlg.TopMost = true;
				dlg.Left = theTcpCore.ParentControl.Left + 20;
				dlg.Top = theTcpCore.ParentControl.Top + 20;
				dlg.StartPosition = System.Windows.Forms.FormStartPosition.Manual;

				if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK) {
					// The log stays open: the caller adds the restart lines and closes it.
					return SetResult(false);
				} else {
					return SetResult(false);
				}
			}
			
			public bool DO_Download_V3()
			{
				// In batch mode the package path comes from the batch parameter and replaces any
				// path read from the simulate ini.
				if (PSD_core.PSD_BatchMode.IsActive) {
					FWP_FileName = PSD_core.PSD_BatchMode.ThePa1; // cmd13NoReboot | fwp=c:\temp\abc.PSD1FWP
				}
				
				dlg = new frmTreeDlg(theTcpCore,null);
				dlg.del_OnLoad = new PSD_Tcp_Core.del_function(GUI_FillSummaryDialog_V3);
				
				// The log is closed here only in batch mode; otherwise the restart lines below still
				// reach it and it is closed at the end.
				if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK) {
					SetResult(PSD_core.PSD_BatchMode.IsActive);
				} else {
					SetResult(PSD_core.PSD_BatchMode.IsActive);
				}
				
				// !! Batch mode while no Handshake yet possible 170630
				if (PSD_core.PSD_BatchMode.IsActive) {
					// Batch mode returns here, before any restart prompt. Exit text code 0 means
					// success and 100 means failure, and the log was already closed by
					// SetResult(true) above.
					if (FwpDlOk) {
						PSD_core.PSD_BatchMode.SetErrorText(0,"FWP download ok");
					} else {
						PSD_core.PSD_BatchMode.SetErrorText(100, "FWP download failed see log");
					}
					return FwpDlOk;
				}				
				
				// New in VERSION 1.1.5.12 -> FWP DL FALL -> Dialog to ask for reset (CMD 13 not possible)
				
				bool dialogTheEnd = true;
				
				// On interactive success, a restart via CMD 13 is tried only when three conditions
				// hold: the device reports no safety, the firmware supports the new file
				// convention, and the user left chkOption2 checked in the dialog.
				if (FwpDlOk) {
					string Caption;
					string Msg;
					
					if (!this.TheFwp.odi1.PSD_HasSafety) {
						
						if (this.TheFwp.MISC_FwSupportNewFileConvention()) {
							Caption = "Important Action";
							if (TheFwp.odi1.PSD_PLC_Device) {
								Msg = string.Format(
									"{0}The PSD drive has to be restarted,{0} before new firmware will take effect{0}" +
									"After Restart the PLC application will be restarted automatically.{0}" +
									"Restart (CMD 13) drive now?",
									Environment.NewLine);
							} else {
								Msg = string.Format(
									"{0}The PSD drive has to be restarted,{0} before new firmware will take effect{0} Restart (CMD 13) drive now?",
									Environment.NewLine);								
							}
					
							if (dlg.chkOption2.Checked)
							{
								TheFwp.LOG_AddLine(" * User selected internal CMD 13",false);

								PSD_Tcp_Do_Cmd13 do_Cmd13 = new PSD_Tcp_Do_Cmd13(theTcpCore.Settings.TheMainFrm, theTcpCore);
								if (do_Cmd13.DO_Cmd_13())
								{
									TheFwp.LOG_AddLine(do_Cmd13.ResultText, false);
									// Only a successful CMD 13 clears dialogTheEnd, which skips
									// the manual power-cycle notice below. A failed CMD 13, or no
									// attempt at all, keeps the notice.
									dialogTheEnd = false;
									PSD_core.GUI_ShowInformation("PSD restart via CMD 13", do_Cmd13.ResultText, 5);
								}
								else
								{
									TheFwp.LOG_AddLine(do_Cmd13.ResultText, false);
									dialogTheEnd = true;
								}
							}						
						}				
					}
					
					TheFwp.LOG_CloseFile();
					if(dialogTheEnd) {
						if (!PSD_core.PSD_BatchMode.IsActive) {
							Caption = "Important Information !";
							Msg = string.Format(
								"{0}PSD device must be switched OFF/ON{0}before Firmware change will take effect{0}" +
								"Please do this manually",
								Environment.NewLine);
							PSD_core.GUI_ShowInformation(Caption, Msg);
							return true;
						}
					}
				} else {
					// When the dialog was closed before start, ResultText1 is still null, so no
					// error box appears, but the log is closed and false is returned all the same.
					if (GUI_HasErrorMessage) {
						theTcpCore.GUI_ShowError(ResultText1, ResultText2);
					}
					
					TheFwp.LOG_CloseFile();
					return false;
				}					
				
				return true;
			}
			

			/// <summary>
			/// Load handler used by DO_Download. Unlike V3, most failed checks only disable the
			/// start button and the method carries on, so later sections are still filled after a
			/// package or identification error. del_Start is wired either way, and the button's
			/// enabled state decides whether start can be pressed.
			/// </summary>
			private void GUI_FillSummaryDialog()
			{
				summaryres = false;
				dlg.Text = "PSD FWP firmware package download (old)";
				dlg.btnStart.Text = "Start firmware package download";

				dlg.tv.ShowLines = false;
				dlg.chkOption1.Hide();

				dlg.tv.Nodes.Clear();
				
				string s;
				
				// Cancelling the file dialog leaves start disabled and returns before any device
				// contact. Failing to read the remembered initial folder only goes to debug
				// output. This filter matches names beginning with PSD1FWP, while V3 matches that
				// extension.
				if (!FWP_FileNameIsValid()) {
					OpenFileDialog fdlg = new OpenFileDialog();
					try {
						fdlg.InitialDirectory = DorveRel.PSD_core.PATH_GetInitialDir("LastFwp2File");
					} catch (Exception exc) {
						System.Diagnostics.Debug.WriteLine(exc.Message);
					}
					fdlg.Title = string.Format("Open FWP file for download", "");

					fdlg.Filter = "fwp files (PSD1FWP*.*)|PSD1FWP*.*|All files (*.*)|*.*";

					if (fdlg.ShowDialog() != DialogResult.OK) {
						s = "FWP download cancelled from user !";
						GUI_ShowStatus(s);
						dlg.GUI_ShowStatus_Yellow(s);
						dlg.tv.Nodes.Add(s);
						dlg.btnStart.Enabled = false;
						return;
					}

					theFwp.FwpFile = fdlg.FileName;
				} else {
					theFwp.FwpFile = this.FWP_FileName;
				}

				int fcnt = 0;
				
				try {
					theProject = theTcpCore.Settings.TheProject;
					// Open_FWPContainer2 returns the number of unpacked files. An exception leaves
					// fcnt at 0, so it is reported as a package error below. For example, a
					// package yielding 4 files fails the check, since 4 < 5.
					fcnt = theProject.Open_FWPContainer2(theFwp.FwpFile);
				} catch (Exception exc) {
					System.Diagnostics.Debug.WriteLine(exc.Message);
				}
				if (fcnt < 5) {
					s = "FWP package error !";
					GUI_ShowStatus(s);
					dlg.GUI_ShowStatus_Red(s);
					dlg.tv.Nodes.Add(s);
					dlg.btnStart.Enabled = false;
				}

				// The folder is remembered even when the package count check just failed.
				PSD_core.PATH_SetInitialDir("LastFwp2File", theFwp.FwpFile);				
				
				
				//
				// Get Metainformation about connected PSD
				//

				dlg.tv.Nodes.Add("<PSD Online Device Identification>");
				PSD_Tcp_UL_OnlineDeviceIdenfication odi = new PSD_Tcp_UL_OnlineDeviceIdenfication(theTcpCore);
				
				// With the simulate switch on, a fake identification replaces the device query.
				// odi1 keeps this summary-time identification, and DO_FWP_DL_PreparingActions
				// compares the device against it before downloading.
				SimulatePSD = theTcpCore.Settings.PSD_Get_PSD_SIMULATE_ini().INI_RdBool("USE","ENABLE",false);
				
				if(SimulatePSD) {
					theFwp.odi1 = odi.DO_ODI_Fake();
					dlg.GUI_ShowStatus2("FAKE PSD", System.Drawing.Color.Yellow);
				} else {
					theFwp.odi1 = odi.DO_OnlineDeviceIdentification(false);
				}
				
				// Verify FWP package
				if (!theFwp.ACTION_RdMetaData(theProject.FWP_TempFolder)) {
					s = "Preparing FW Download failed!";
					GUI_ShowStatus(s);
					dlg.GUI_ShowStatus_Red(s);
					dlg.tv.Nodes.Add(s);
					dlg.btnStart.Enabled = false;					
				}

				if (!theFwp.odi1.ODI_DataValid) {
					s = "Device online identification failed !";
					GUI_ShowStatus(s);
					dlg.GUI_ShowStatus_Red(s);
					dlg.tv.Nodes.Add(s);
					dlg.btnStart.Enabled = false;
				}

				if (theFwp.odi1.PSD_IsPowered) {
					s = "PSD is powered -> Firmware download not possible";
					GUI_ShowStatus(s);
					dlg.GUI_ShowStatus_Red(s);
					dlg.tv.Nodes.Add(s);
					dlg.btnStart.Enabled = false;
				}

				if (theFwp.odi1.Simulate_PSD) {
					s = "PSD is simulated -> Firmware download not possible";
					GUI_ShowStatus(s);
					dlg.GUI_ShowStatus_Yellow(s);
					dlg.tv.Nodes.Add(s);
					dlg.btnStart.Enabled = false;
				}
				
				// The device's FW\Version.txt is uploaded to _UL_Version.TXT in the package temp
				// folder. Only a successful upload puts its lines into the log.
				string fp = GetFwTempFolder("_UL_Version.TXT");

				GUI_ShowStatus("Upload Versions.txt");
				
				PSD_Tcp_UL_File dl = new PSD_Tcp_UL_File(GetFwTargetFile("Version.txt"),fp, theTcpCore);
				if (dl.DO__FileUpload()) {
					LOG_IncludeULVersionTxt(fp);
				}

				GUI_ResetStatus();
				
				//
				//
				// Set Download Mode (1-4 ) ==> (v1)
				//
				
				dlg.del_Start = new PSD_Tcp_Core.del_function(DO_FWP_DL_v2);
				

				theFwp.LOG_AddMetaInfo("Device Identification OK !");
				GUI_AddMessage(string.Format("Device name   = {0}", theFwp.odi1.CAN_DeviceName));
				GUI_AddMessage(string.Format("Order code    = {0}", theFwp.odi1.PSD_OrderCode));

				GUI_AddMessage(string.Format("Firmware      = {0} Build: {1}", theFwp.odi1.CAN_SoftwareRevision, theFwp.odi1.FW_Build));
				GUI_AddMessage(string.Format("Bootloader    = {0} Build: {1}", theFwp.odi1.BL_VersionSTR, theFwp.odi1.BL_Build));
				GUI_AddMessage(string.Format("Serial        = {0} / MacID {1}", theFwp.odi1.SerialNumber, theFwp.odi1.ETH_MacAddress));
			
				GUI_AddMessage("PAC           = " + theFwp.odi1.PACdata.IdCode);
				GUI_AddMessage("PAP           = " + theFwp.odi1.PAPdata.IdCode);
				GUI_AddMessage("OptionCard1   = " + theFwp.odi1.PAO1data.IdCode);
				GUI_AddMessage("OptionCard2   = " + theFwp.odi1.PAO2data.IdCode);
				
				// Here an undefined mode only disables the bootloader checkbox. If start is
				// pressed anyway, DO_FWP_DL_v2 matches no mode and ends as a failed download.
				if (theFwp.FWdlMode == eFwDlMode.undefined) {
					s = "Unknown FWP error -> No download possible";
					dlg.tv.Nodes.Add(s);
					
					dlg.chkOption1.Checked = false;
					dlg.chkOption1.Enabled = false;					
				}
				
				GUI_AddMessage("");
				GUI_AddMessage(string.Format("FWP file: {0}  <{1} files>", theProject.FWP_PackageFile, fcnt));
				
				if (theFwp.STATUS_NewFileKonvention) {
					GUI_AddMessage("  >> PACKAGE with NEW FILE RENAMING  ! <<");
				}
				
				if (theFwp.FWdlMode == eFwDlMode.FWnewFWPnew_1) dlg.tv.Nodes.Add("DL Mode 1: FW supports NEW file convention");
				if (theFwp.FWdlMode == eFwDlMode.FWoldFWPnew_2) dlg.tv.Nodes.Add("DL Mode 2: FW supports only OLD file convention");
				if (theFwp.FWdlMode == eFwDlMode.FWnewFWPold_3) dlg.tv.Nodes.Add("DL Mode 3: FW supports NEW file convention");
				if (theFwp.FWdlMode == eFwDlMode.FWoldFWPold_4) dlg.tv.Nodes.Add("DL Mode 4: FW supports only OLD file convention");
		
				
		
				// The branches are tested in a fixed order: an update that is needed first, then
				// the ini lock, then the ini force, then no update. In the first line the device
				// version ({1}) is printed before the package version ({0}).
				if (theFwp.STATUS_BootloaderUpdateNecessary) {
					GUI_AddMessage(string.Format("Bootloader Update:  {1} -> {0}", theFwp.fi_Bootloader.VersionStr, theFwp.odi1.BL_VersionSTR));
				} else {
					if (theFwp.STATUS_LockBootLoaderUpdate) {
						GUI_AddMessage(string.Format("No Bootloader locked by ini swich ! Package Bootloader {0}", theFwp.fi_Bootloader.VersionStr), Color.Yellow);
					} else {
						if (theFwp.STATUS_ForceBootLoaderUpdate) {
							GUI_AddMessage(string.Format("Force Bootloader update by ini swich ! Package Bootloader {0}", theFwp.fiBL__VersionStr()), Color.Yellow);
						} else {
							GUI_AddMessage(string.Format("No Bootloader update necessary ! Package Bootloader {0}", theFwp.fiBL__VersionStr()));
						}
					}
				}
			
				GUI_AddMessage("");
				// The old summary passes the items straight to GUI_AddMessage(string, item), so a
				// null DDR2, SRAM, FPGA or fieldbus item disables start. NIOS is tested for null
				// first and so is optional.
				GUI_AddMessage("FW Update DDR2", theFwp.fi_Main_DDR2, false);
				GUI_AddMessage("FW Update SRAM", theFwp.fi_Main_SRAM, false);

				GUI_AddMessage("FW Update FPGA", theFwp.fi_FPGA, TheFwp.SupportsVariousFPGAsize);
				GUI_AddMessage("FW Update Fbus", theFwp.fi_FieldBus, false);
				
				if (theFwp.fi_ClosedLoopNios != null) {
					GUI_AddMessage("FW Update NIOS", theFwp.fi_ClosedLoopNios, false);
				}
				
				dlg.chkOption1.Visible = true;
				// The bootloader checkbox is preselected when an update is needed, and only
				// developer-mode users may change it. TCP_DoBootLoaderDownload reads its state
				// when the download actually runs.
				dlg.chkOption1.Text = string.Format("Download Bootloader: v{0} b{1}",  theFwp.fiBL__VersionStr(), theFwp.fiBL__Build().ToString());
				dlg.chkOption1.Checked = theFwp.STATUS_BootloaderUpdateNecessary;
				dlg.chkOption1.Enabled = theCfgCore.USER_DevModeActive;
				
				
				summaryres  = true ;
			}
			
		/// <summary>
		/// Set to false at the start of each summary fill and to true only when the fill reaches
		/// its last line. Early returns leave it false.
		/// </summary>
		private bool summaryres = false;
			
			/// <summary>
			/// Load handler used by DO_Download_V3. Each blocking problem goes through
			/// GUI_ERR_Disable_FWP_DL, and checks continue so that every reason is listed. Only a
			/// cancelled file choice and a short package return early. The end of the method
			/// decides how the download may start: normally, through a developer-mode override, or
			/// by batch auto-start.
			/// </summary>
			private void GUI_FillSummaryDialog_V3()
			{
				summaryres = false;
				
				// The dialog title and the start button text both come from the helper's
				// FWP_DL_Version string.
				dlg.Text = theFwp.FWP_DL_Version;
				dlg.btnStart.Text = string.Format("Start {0}", theFwp.FWP_DL_Version);
				
				dlg.TopMost = true;
				dlg.StartPosition = FormStartPosition.CenterParent;

				dlg.tv.ShowLines = false;
				dlg.chkOption1.Hide();
				
				dlg.tv.Nodes.Clear();
				
				if (!FWP_FileNameIsValid()) {
					dlg.GUI_ShowStatus_Yellow("Select FWP package for download..");
					OpenFileDialog fdlg = new OpenFileDialog();
					try {
						fdlg.InitialDirectory = DorveRel.PSD_core.PATH_GetInitialDir("LastFwp2File");
					} catch (Exception exc) {
						System.Diagnostics.Debug.WriteLine(exc.Message);
					}
					fdlg.Title = string.Format("Open FWP file for download", "");
	
					fdlg.Filter = "fwp files (*.PSD1FWP)|*.PSD1FWP|All files (*.*)|*.*";
	
					if (fdlg.ShowDialog() != DialogResult.OK) {
						GUI_ERR_Disable_FWP_DL("USER has not selected a FW-package 1");
						return;
					}
					theFwp.FwpFile = fdlg.FileName;
				} else {
					theFwp.FwpFile = this.FWP_FileName;
				}

				PSD_core.GUI_SetStatusGUI1(theFwp.FWP_DL_Version);

				dlg.GUI_ShowStatus_Yellow("Unpacking FWP package..");
				int fcnt = 0;
				
				try {
					theProject = theTcpCore.Settings.TheProject;
					fcnt = theProject.Open_FWPContainer2(theFwp.FwpFile);
				} catch (Exception exc) {
					System.Diagnostics.Debug.WriteLine(exc.Message);
					// In V3 the exception text also appears in the tree. fcnt stays 0, so the
					// check below fails.
					dlg.tv.Nodes.Add(exc.Message);
				}
				
				// In V3 a package with fewer than 5 files stops the summary here. Nothing after
				// this point is checked or shown; in batch mode the dialog is hidden as below, so
				// the batch ends with its error instead of waiting.
				if (fcnt < 5) {
					GUI_ERR_Disable_FWP_DL("FWP package error 1!");
					if (PSD_core.PSD_BatchMode.IsActive) dlg.Hide();
					return;
				}
				PSD_core.PATH_SetInitialDir("LastFwp2File", theFwp.FwpFile);				
				
				
				//
				// Get Metainformation about connected PSD
				//

				
				PSD_Tcp_UL_OnlineDeviceIdenfication odi = new PSD_Tcp_UL_OnlineDeviceIdenfication(theTcpCore);
				
				// In simulation the start button is disabled at once, even if every later check
				// passes. Only the developer-mode prompt further down can enable it again.
				if (theTcpCore.Settings.PSD_Get_PSD_SIMULATE_ini().INI_RdBool("USE","ENABLE",false))
				{
					theFwp.odi1 = odi.DO_ODI_Fake();
					dlg.GUI_ShowStatus2("Simulated PSD", System.Drawing.Color.Yellow);
					dlg.TopMost = false;
					dlg.btnStart.Enabled = false; // disable DL - in simulation mode
				} else {
					dlg.tv.Nodes.Add("<PSD Online Device Identification>");
					theFwp.odi1 = odi.DO_OnlineDeviceIdentification(false);
				}
					
				// Verify FWP package
				dlg.GUI_ShowStatus_Yellow("Checking meta data..");
				
				// ACTION_RdMetaDataV3 reads the unpacked package and sets what the rest of this
				// method uses: the download mode, the file items and Files2Download.
				if (!theFwp.ACTION_RdMetaDataV3(theProject.FWP_TempFolder)) {
					GUI_ERR_Disable_FWP_DL("Preparing FW Download v3 failed! - Package Error");
				}

				if (!theFwp.odi1.ODI_DataValid) {
					GUI_ERR_Disable_FWP_DL("Device online identification failed !");
				}

				if (theFwp.odi1.PSD_IsPowered) {
					GUI_ERR_Disable_FWP_DL("PSD is powered -> Firmware download not possible");
				}

				string fp = GetFwTempFolder("_UL_Version.TXT");
				dlg.GUI_ShowStatus_Yellow("Uploading Versions.txt ...");
				
				PSD_Tcp_UL_File dl = new PSD_Tcp_UL_File(GetFwTargetFile("Version.txt"),fp, theTcpCore);
				// V3 does not log the uploaded file here. DO_FWP_DL_PreparingActions uploads it
				// again when start is pressed and logs it at that point.
				if (dl.DO__FileUpload()) {
				}

				GUI_ResetStatus();
				theFwp.LOG_AddLine("-- Device Identification OK ! --", true);
				GUI_AddMessage(string.Format("Device name   = {0}", theFwp.odi1.CAN_DeviceName));
				GUI_AddMessage(string.Format("Order code    = {0}", theFwp.odi1.PSD_OrderCode));

				GUI_AddMessage(string.Format("Firmware      = {0} Build: {1} ({2}) FPGA {3}", theFwp.odi1.CAN_SoftwareRevision, theFwp.odi1.FW_Build,theFwp.odi1.FW_Version.ToString("X"),theFwp.odi1.FPGADesignVersion));
				GUI_AddMessage(string.Format("Bootloader    = {0} Build: {1}", theFwp.odi1.BL_VersionSTR, theFwp.odi1.BL_Build));
				GUI_AddMessage(string.Format("Serial        = {0} / MacID {1}", theFwp.odi1.SerialNumber, theFwp.odi1.ETH_MacAddress));
				string tmpFb = TheFwp.odi1.FB_FieldbusStr;
				// Multi-fieldbus devices show a fixed marker instead of their fieldbus string.
				if (theFwp.odi1.FB_IsMultiFieldBusDevice) {
					tmpFb = " <MultiFieldbus>";
				}				
				GUI_AddMessage(string.Format("Fieldbus      = {0}", tmpFb));
			
				GUI_AddMessage(string.Format("PAC           = {0}", theFwp.odi1.PACdata.IdCode));
				GUI_AddMessage(string.Format("PAP           = {0}", theFwp.odi1.PAPdata.IdCode));
				GUI_AddMessage(string.Format("OptionCard1   = {0}", theFwp.odi1.PAO1data.IdCode));
				GUI_AddMessage(string.Format("OptionCard2   = {0}", theFwp.odi1.PAO2data.IdCode));
				
				if (theFwp.FWdlMode == eFwDlMode.undefined) {
					GUI_ERR_Disable_FWP_DL("Unknown FWP download mode -> No download possible");
					dlg.chkOption1.Checked = false;
					dlg.chkOption1.Enabled = false;					
				}
				
				string tmpNew = "";

				if (theFwp.STATUS_NewFileKonvention) {
					tmpNew = "NEW FILE NAMING";
				}
				GUI_AddMessage(string.Format("FWP file: {0} {1} <{2} files>", theProject.FWP_PackageFile, tmpNew, fcnt));
				
				if (theFwp.FWdlMode == eFwDlMode.FWnewFWPnew_1) dlg.tv.Nodes.Add("DL Mode 1: FW supports NEW file convention");
				if (theFwp.FWdlMode == eFwDlMode.FWoldFWPnew_2) dlg.tv.Nodes.Add("DL Mode 2: FW supports only OLD file convention");
				if (theFwp.FWdlMode == eFwDlMode.FWnewFWPold_3) dlg.tv.Nodes.Add("DL Mode 3: FW supports NEW file convention");
				if (theFwp.FWdlMode == eFwDlMode.FWoldFWPold_4) dlg.tv.Nodes.Add("DL Mode 4: FW supports only OLD file convention");
		
				
		
				if (theFwp.STATUS_BootloaderUpdateNecessary) {
					
					// The "from" build is the device's build from identification, replaced by the
					// FileBuild of fi_UploadBootloader when that item exists. For example,
					// identification build 100 and an upload item with build 120 print 120.
					uint localBl__Build = theFwp.odi1.BL_Build;
					
					if (theFwp.fi_UploadBootloader != null) {
						localBl__Build = theFwp.fi_UploadBootloader.FileBuild;
					}					
					
					GUI_AddMessage(string.Format("Bootloader Update : from {1} {2} to {0} {3}", theFwp.fi_Bootloader.VersionStr, theFwp.odi1.BL_VersionSTR,
					localBl__Build.ToString(),theFwp.fi_Bootloader.Build.ToString()));
				} else {
					if (theFwp.STATUS_LockBootLoaderUpdate) {
						GUI_AddMessage(string.Format("No Bootloader locked by ini swich ! Package Bootloader {0}", theFwp.fi_Bootloader.VersionStr), Color.Yellow);
					} else {
						if (theFwp.STATUS_ForceBootLoaderUpdate) {
							GUI_AddMessage(string.Format("Force Bootloader update by ini swich ! Package Bootloader {0}", theFwp.fiBL__VersionStr()), Color.Yellow);
						} else {
							GUI_AddMessage(string.Format("No Bootloader update necessary ! Package Bootloader {0}", theFwp.fiBL__VersionStr()));
						}
					}
				}
			
				GUI_AddMessage("");
				// GUI_AddMessage_FW_Update skips null or unnamed items. So absent
				// fieldbus-specific variants are simply omitted and, unlike in the old summary, do
				// not disable start.
				GUI_AddMessage_FW_Update("DDR2", theFwp.fi_Main_DDR2, false);
				GUI_AddMessage_FW_Update("SRAM", theFwp.fi_Main_SRAM, false);
				
				GUI_AddMessage_FW_Update("FPGA", theFwp.fi_FPGA, TheFwp.SupportsVariousFPGAsize);
				GUI_AddMessage_FW_Update("FPGA EtherCAT", theFwp.fi_FPGA_EtherCat, TheFwp.SupportsVariousFPGAsize);
				GUI_AddMessage_FW_Update("FPGA EtherCAT2", theFwp.fi_FPGA_EtherCat2, TheFwp.SupportsVariousFPGAsize);
				GUI_AddMessage_FW_Update("FPGA ProfiNet", theFwp.fi_FPGA_ProfiNet, TheFwp.SupportsVariousFPGAsize);
				GUI_AddMessage_FW_Update("FPGA ProfiNet2", theFwp.fi_FPGA_ProfiNet2, TheFwp.SupportsVariousFPGAsize);
				GUI_AddMessage_FW_Update("FPGA EthernetIP", theFwp.fi_FPGA_EthernetIP, TheFwp.SupportsVariousFPGAsize);
				GUI_AddMessage_FW_Update("FPGA EthernetIP2", theFwp.fi_FPGA_EthernetIP2, TheFwp.SupportsVariousFPGAsize);				
				GUI_AddMessage_FW_Update("FPGA CANopen", theFwp.fi_FPGA_CANopen, TheFwp.SupportsVariousFPGAsize);
				GUI_AddMessage_FW_Update("FPGA CANopen2", theFwp.fi_FPGA_CANopen2, TheFwp.SupportsVariousFPGAsize);
				
				GUI_AddMessage_FW_Update("Fbus", theFwp.fi_FieldBus, false);
				GUI_AddMessage_FW_Update("EtherCAT", theFwp.fi_FB_EtherCat, false);
				GUI_AddMessage_FW_Update("ProfiNet", theFwp.fi_FB_ProfiNet, false);
				GUI_AddMessage_FW_Update("EthernetIP", theFwp.fi_FB_EthernetIP, false);
				GUI_AddMessage_FW_Update("CANopen", theFwp.fi_FB_CANopen, false);
				
				GUI_AddMessage_FW_Update("FW Update NIOS", theFwp.fi_ClosedLoopNios, false);
				GUI_AddMessage_FW_Update("NIOS EtherCAT", theFwp.fi_CLN_EtherCat, false);
				GUI_AddMessage_FW_Update("NIOS ProfiNet", theFwp.fi_CLN_ProfiNet, false);
				GUI_AddMessage_FW_Update("NIOS EthernetIP", theFwp.fi_CLN_EthernetIP, false);
				GUI_AddMessage_FW_Update("NIOS CANopen", theFwp.fi_CLN_CANopen, false);
				
				// Both IO-board lines show the same fi_IoBoardFW item, because one image serves
				// both boards.
				if (theFwp.odi1.PSD_HasIOBoard1) {
					GUI_AddMessage_FW_Update("IOBOARD 1", theFwp.fi_IoBoardFW, false);
				}	
				
				if (theFwp.odi1.PSD_HasIOBoard2) {
					GUI_AddMessage_FW_Update("IOBOARD 2", theFwp.fi_IoBoardFW, false);
				}					
				
				// Simulation Mode - Show FW Files that will be downloaded
				if (theFwp.odi1.Simulate_PSD) {
					// Lists the CSV lines of the selected device entries. Any exception while
					// listing is ignored, so a missing list only shortens the output.
					GUI_AddMessage("");
					GUI_AddMessage("** <simulated PSD> selected item: ");					
					try {
						foreach (PSD_FWfileItem fi in theFwp.DevInfoList) {
							GUI_AddMessage(fi.TheCsvLine);
						}
					} catch {
						;
					}

					GUI_AddMessage("-------------------------------");
					
				}				

				
				dlg.chkOption1.Visible = true;
				dlg.chkOption1.Text = string.Format("Download Bootloader: v{0} b{1}",  theFwp.fiBL__VersionStr(), theFwp.fiBL__Build().ToString());
				dlg.chkOption1.Checked = theFwp.STATUS_BootloaderUpdateNecessary;

				// The order matters. A bootloader update the firmware cannot perform unchecks the
				// box, and batch mode then checks it again regardless. For example, with batch
				// active and CHECK_BootloaderUpdateNotPossible true, the box ends up checked.
				if (dlg.chkOption1.Checked) {
					if (theFwp.CHECK_BootloaderUpdateNotPossible) {
						dlg.chkOption1.Checked = false;
						GUI_AddMessage("ATTENTION: this firmware version allows no Bootloader update !");
						GUI_AddMessage("         : Please update PSD firmware version first");
						GUI_AddMessage("         : Then update Bootloader by Download this firmware package again");
					}
				}

				if (PSD_core.PSD_BatchMode.IsActive) {
					dlg.chkOption1.Checked = true;
					GUI_AddMessage("FORCE Bootloader update using batchmode !");
				}
					
				
				
				// Set after the batch override, so outside developer mode the user sees the choice
				// but cannot change it.
				dlg.chkOption1.Enabled = theCfgCore.USER_DevModeActive;

				// A failed whitelist check disables start and prints PSD_hw.TriggerLine, which is
				// why the check object is kept in a field.
				if(HW_Check_FWP_DL_Possible2()) {
					theFwp.LOG_AddLine(" * HW-Check (WhiteList) OK !", true);
					// no action
				} else {
					GUI_ERR_Disable_FWP_DL(string.Format("HW Check failed -> FW {0} download not allowed",theFwp.FW_Version));
					GUI_AddMessage(" * HW-Check (WhiteList) FAILED !");
					GUI_AddMessage("   Reason: "+ PSD_hw.TriggerLine);
				}

				// The FPGA additions run only when all listed files exist, because
				// CheckAllFilesExists is also what sets each item's Source path.
				if (!CheckAllFilesExists()) {
					GUI_ERR_Disable_FWP_DL(string.Format("File Check failed -> FW {0} download not allowed", TheFwp.FW_Version));
				} else {
					TheFwp.LOG_AddLine(" * File Exists Check OK !", true);
					FPGA_AddVariousFiles();					
				}
				
// NEW - Enable /Disable HW Contrainsts
				
				if (!dlg.btnStart.Enabled) {
					// The override is offered only interactively in developer mode. Yes enables
					// start and wires DO_FWP_DL_v2. No leaves start disabled with no start
					// handler.
					if (theCfgCore.USER_DevModeActive && !PSD_core.PSD_BatchMode.IsActive) {
						string caption = "FWP - Download not allowed";
						string msg = string.Format("{0}DEV-Mode !{0}Do you still want to download it ?", Environment.NewLine);
						if (PSD_core.GUI_ShowConfirmation(caption, msg) == DialogResult.Yes) {
							// user still want to DL - OK - so enable it
							GUI_AddMessage("DEVMODE ! -> User still allows download !");
							dlg.del_Start = new PSD_Tcp_Core.del_function(DO_FWP_DL_v2);
							dlg.btnStart.Enabled = true;
						}
						
					}
				} else {
					dlg.GUI_ShowStatus("FWP download allowed", Color.LightGreen);
					dlg.del_Start = new PSD_Tcp_Core.del_function(DO_FWP_DL_v2);
				}
				
				// The locked, checked box only tells the user that a running PLC program will be
				// stopped. The stop command itself is sent in DO_FWP_DL_PreparingActions.
				if (theFwp.odi1.PLC.PLC_Programm_Is_Running)
				{
					dlg.pnlPLC.Visible = true;
					dlg.chkOption3.Checked = true;
					dlg.chkOption3.Text = "PLC program will be stopped";
					dlg.chkOption3.BackColor = Color.Yellow;
					dlg.chkOption3.Enabled = false;
				}
				
				// In batch mode the download runs inside this load handler. del_Start is cleared
				// first, and DO_FWP_DL_v2 closes the dialog when done. When start is not allowed,
				// exit text code 10 is set and the dialog is hidden.
				if (PSD_core.PSD_BatchMode.IsActive) {
					if (dlg.btnStart.Enabled) {
						dlg.del_Start = null;
						this.DO_FWP_DL_v2();
					} else {
						PSD_core.PSD_BatchMode.SetErrorText(10,"Firmware package download not possible");
						dlg.Hide();
					}
				} else {
					// Interactive only: the CMD 13 restart option starts out checked, and
					// DO_Download_V3 reads it after the dialog has closed.
					dlg.chkOption2.Visible = true;
					dlg.chkOption2.Text = "Reboot via CMD 13 after FWP download";
					dlg.chkOption2.Checked = true;
					dlg.chkOption2.Enabled = true;
					dlg.chkOption2.BackColor = Color.Yellow;
				}
				
				summaryres = true ;
			} // end FillSummaryDialog V3
			
			/// <summary>
			/// Reads keys T0, T1, … from the TEST section of the simulate ini. Each entry needs at
			/// least 4 ';'-separated fields: order code, PAC, PAP and expected bootloader build.
			/// Each entry overwrites odi1, reruns ACTION_RdMetaDataV3 and compares the build with
			/// rem03 of the first device entry. For example, T0="A;B;C;12" runs and T1 missing
			/// gives "--", a single field, which stops the loop. The result is always true.
			/// </summary>
			bool TEST_DoTestCases()
			{
				dlg.tv.Nodes.Add(" ** DO Test Cases **");
				
				int i = 0;
				string s1;
				string blmaxbuild = "";
				string fmt = "{0,-12}{1,3}{2,20} {3,13} {4,13}";
				
				do {
					string thekey = string.Format("T{0}",i);
					string s = theTcpCore.Settings.PSD_Get_PSD_SIMULATE_ini().INI_RdStr("TEST", thekey, "--");
					string[] parts = s.Split(';');
					if (parts.Length > 3) {
						
						theFwp.odi1.PSD_OrderCode = parts[0];
						theFwp.odi1.PACdata.IdCode = parts[1];
						theFwp.odi1.PAPdata.IdCode = parts[2];
						blmaxbuild = parts[3];
						
						if (theFwp.ACTION_RdMetaDataV3(theProject.FWP_TempFolder)) {
							Debug.WriteLine(theFwp.DevInfoList.Count);
							
							if (blmaxbuild == theFwp.DevInfoList[0].rem03) { 
								s1 = string.Format("** T{0,3} OK",i);
								DLG_GUI_AddLine(string.Format(fmt, s1, blmaxbuild, theFwp.odi1.PSD_OrderCode, theFwp.odi1.PACdata.IdCode, theFwp.odi1.PAPdata.IdCode)); 
							} else {
								s1 = string.Format("** T{0,3} ERR",i);
								DLG_GUI_AddLine(string.Format(fmt, s1, blmaxbuild, theFwp.odi1.PSD_OrderCode, theFwp.odi1.PACdata.IdCode, theFwp.odi1.PAPdata.IdCode),Color.OrangeRed); 
								
							}
							i++;
						} else {
							i = -1;
						}
					} else {
						i = -1;
					}
				} while (i >= 0);
				
				return true;
			}

			/// <summary>
			/// Check whitelist
			/// </summary>
			/// <returns></returns>
			bool HW_Check_FWP_DL_Possible2() {
								
				// Builds the check object from the helper's current state, so this must run after
				// the metadata read. Its FWP_DL_IsAllowed becomes the result.
				dlg.GUI_ShowStatus_Yellow("Whitelist check...");
				PSD_hw = new PSD_FWP_HW_Check(theFwp);
				
				PSD_hw.PSD_CheckDownload();

				return PSD_hw.FWP_DL_IsAllowed;
				
			}

			/// <summary>
			/// Also sets each item's Source to its path in the package temp folder. It does not
			/// stop at the first miss, so every missing file name is listed.
			/// </summary>
			bool CheckAllFilesExists() {
				
				bool IsOk = true;

				dlg.GUI_ShowStatus_Yellow("File exists check...");

				
				foreach(PSD_FWfileDLNameItem fi in theFwp.Files2Download) { 
					fi.Source = GetFwTempFolder(fi.FileName);
					if (!File.Exists(fi.Source)) {
						GUI_AddMessage(string.Format("  ERR: File {0} did not exists !",fi.FileName));
						IsOk = false;
					}
				}
				return IsOk;
			}
			
			/// <summary>
			/// Add IOB0 0x0 + IOB1 0x800 files
			/// -> new files can be added to FPGA downoad list dynamically 
			/// </summary>
			/// 
			void FPGA_AddVariousFiles() {
				// Offers every file in Files2Download to ADD_File_to_FPGA_DL_List. The extra list
				// is printed only when that list exists afterwards.
				dlg.GUI_ShowStatus_Yellow(" add various FPGA files to download..");
				
				foreach (PSD_FWfileDLNameItem fi in theFwp.Files2Download) { 
					theFwp.ADD_File_to_FPGA_DL_List(fi);
				}
				
				if (theFwp.AdditionalFPGAFiles2Download != null) {
					GUI_AddMessage("");
					GUI_AddMessage("Additional FPGA file list:");
					foreach (PSD_FWfileDLNameItem fi in theFwp.AdditionalFPGAFiles2Download) {
						GUI_AddMessage(string.Format("  FPGA file: {0} [{1}]" ,fi.FileName, theFwp.FPGA_Type(fi.FileName)));
					}
				}				
				dlg.GUI_ResetStatus();
			}
			
			/// <summary>
			/// Null items and items without a file name are skipped silently. Otherwise "FW Update
			/// " is prefixed to the label, so "DDR2" becomes "FW Update DDR2 to: …".
			/// </summary>
			void GUI_AddMessage_FW_Update(string s1, PSD_FWfileDLNameItem fi, bool supportsVariousFPGAsize = false) {
				if (fi != null) {
					if (string.IsNullOrEmpty(fi.FileName)) {
						// not allowed but it happens !!
					} else {
						GUI_AddMessage(string.Format("FW Update {0}",s1), fi, supportsVariousFPGAsize);
					}
				}
			}

			/// <summary>
			/// A null item counts as a package error. It writes three lines and the global status
			/// and disables start, but leaves the dialog's status colour unchanged. File names
			/// starting with P1F, in any case, also get the FPGA type in brackets.
			/// </summary>
			void GUI_AddMessage(string fileitem, PSD_FWfileDLNameItem fi, bool supportsVariousFPGAsize = false) {
				if (fi == null) {
					GUI_AddMessage("");
					GUI_AddMessage(string.Format("!! ERROR {0} file not found !", fileitem));
					GUI_AddMessage("");
					string s = "FW-Package Error -> Firmware download not possible";
					GUI_ShowStatus(s);
					dlg.btnStart.Enabled = false;
				} else {
					if (string.IsNullOrEmpty(fi.FileName)) {
						return;
					}
					
					if (fi.FileName.ToUpper().StartsWith("P1F")) {
						string fileinfo = string.Format("[{0}]", theFwp.FPGA_Type(fi.FileName));
						if (supportsVariousFPGAsize) {
							fileinfo += " // Supports various FPGA sizes";
						}
						
						GUI_AddMessage(string.Format("{0} to: {1} Build {2} File {3} {4}", fileitem, fi.VersionStr, fi.Build, fi.FileName, fileinfo));
					} else {
						GUI_AddMessage(string.Format("{0} to: {1} Build {2} File {3}", fileitem, fi.VersionStr, fi.Build, fi.FileName));

					}
					
				}
			}			
			
// START Download

			public void DO_FWP_DL_v2()
			{
				// Runs from the start button, or directly from the V3 summary in batch mode. The
				// toolbar is disabled and del_Start cleared before any work, so a second press
				// cannot start another run during the blocking calls.
				dlg.tsbottom.Enabled = false;
				dlg.del_Start = null;
				dlg.TopMost = false; // otherwise it stilll displays as a topmost window

				dlg.GUI_ShowStatus("FW package download v2 started ..", Color.Yellow);
				bool dlsucces = false;
				
// DL - FWP files			
					
					if (theFwp.FWdlMode == eFwDlMode.FWnewFWPnew_1) {
						// The four mode tests are mutually exclusive. An undefined mode matches
						// none, so dlsucces stays false.
						dlsucces = DO_FWP_DL_Mode1();
					}
					
					if (theFwp.FWdlMode == eFwDlMode.FWoldFWPnew_2) {
						dlsucces = DO_FWP_DL_Mode2();
					}
					
					if (theFwp.FWdlMode == eFwDlMode.FWnewFWPold_3) {
						dlsucces = DO_FWP_DL_Mode3();
					}
					
					if (theFwp.FWdlMode == eFwDlMode.FWoldFWPold_4) {
						dlsucces = DO_FWP_DL_Mode4();
					}
					
					// Extra FPGA files are sent only after a successful main run. Those downloads
					// only increase dlErrorCnt, so IsErrorState is checked again here. For
					// example, mode succeeded but one extra FPGA failed: count 1, and the run
					// counts as failed.
					DO_FWP_VariousFPGAdownloads(dlsucces);
					dlsucces = dlsucces && !IsErrorState;
				

ResultText1 = dlg.Text +"  " + theFwp.FwpFile;

				if (dlsucces) {
					
ResultText2 = "** FWP v2 download OK!  **";				
					
					fwpDlOk = true;
					dlg.GUI_ShowStatus(ResultText2, Color.LightGreen);
				} else {
ResultText2 = "** FWP v2 download failed **";				
					dlg.GUI_ShowStatus(ResultText2, Color.OrangeRed);
				dlg.GUI_ShowStatus(ResultText2, Color.OrangeRed);

					// Exit text code 20 marks a failed download in batch mode.
					if (PSD_core.PSD_BatchMode.IsActive) {
						PSD_core.PSD_BatchMode.SetErrorText(20, ResultText2);
					}
				}
				theFwp.LOG_AddLine(ResultText1, true);
				theFwp.LOG_AddLine(ResultText2, false);

				dlg.Close();
				
				// The dialog is already closed here. SetResult closes the log only in batch mode,
				// because interactively DO_Download_V3 still writes restart lines to it.
				SetResult(PSD_core.PSD_BatchMode.IsActive);

			} // DO_FWP_DL - end

			/// <summary>
			/// Each extra FPGA file goes through DO_FWP_DownloadFile_woC to a target derived from
			/// the item. When its transfer succeeds it is renamed to its own file name. The
			/// connection is dropped afterwards.
			/// </summary>
			void DO_FWP_VariousFPGAdownloads(bool dlsucces) {
				
				
				if (!dlsucces) return;
				
				if (!theFwp.SupportsVariousFPGAsize) return;
				
				if (theFwp.AdditionalFPGAFiles2Download == null) return;
				
				if (theFwp.AdditionalFPGAFiles2Download.Count < 1) return; // no good FPGA file found
				
				theFwp.LOG_AddLine(string.Format("** DOWNLOAD other FPGA files {0}", theFwp.AdditionalFPGAFiles2Download.Count),true);
				
				foreach (PSD_FWfileDLNameItem fi in theFwp.AdditionalFPGAFiles2Download) {
					fi.Source = GetFwTempFolder(fi.FileName);
					fi.Target = theFwp.MISC_GetTargetFilePath(fi);
					fi.Rename = fi.FileName;
					fi.DLok = DO_FWP_DownloadFile_woC(fi);
					if (fi.DLok) {
						DO_FWP_RenameFile(fi);
					}
				}
				
				theTcpCore.TCP.SRV_DisConnect();
			}
			
			/// <summary>
			/// Identifies the device a second time into odi2. The serial comparison stops the
			/// download if a different drive answers than the one shown in the summary. These
			/// failures return false without adding to dlErrorCnt, so only the mode routine's
			/// return value carries them.
			/// </summary>
			bool DO_FWP_DL_PreparingActions() {
				//
				// Get Metainformation about connected PSD
				//

				PSD_Tcp_UL_OnlineDeviceIdenfication odi = new PSD_Tcp_UL_OnlineDeviceIdenfication(theTcpCore);
				theFwp.odi2 = odi.DO_OnlineDeviceIdentification(false);

				if (!theFwp.odi2.ODI_DataValid) {
					GUI_AddMessage("Device indentification failed");
					return false;
				}

				if (theFwp.odi1.SerialNumber != theFwp.odi2.SerialNumber) {
					GUI_AddMessage("different PSD serial numbers !");
					return false;
				}

				if (theFwp.odi2.PSD_IsPowered) {
					GUI_AddMessage("Device is powered");
					return false;
				}

				string fp = GetFwTempFolder("_UL_Version.TXT");

				GUI_ShowStatus("Upload Versions.txt");
				PSD_Tcp_UL_File dl = new PSD_Tcp_UL_File(GetFwTargetFile("Version.txt"),fp, theTcpCore);
				if (dl.DO__FileUpload()) {
					LOG_IncludeULVersionTxt(fp);
				}

  				LOG_IncludeVersionTxt(); // Copy FirmwarePackage-Version.txt into Logfile
				
				// A running PLC program is sent PLC_DoCommand(2), and its success flag and answer
				// are stored on odi2.PLC. Preparation continues either way.
				if (theFwp.odi2.PLC.PLC_Programm_Is_Running) {
					theFwp.odi2.PLC.cmd_executeOK = theTcpCore.PLC_DoCommand(2,out theFwp.odi2.PLC.cmd_answer);
				}
				
				return true;
			} // DO - FWP_DL_PreparingActions end
			
			/// <summary>
			/// An absent NIOS item counts as success. Otherwise it gets mode-dependent source,
			/// target and rename paths and is downloaded.
			/// </summary>
			bool DO_FWP_FL_ClosedLoopNios() {
				
				if (theFwp.fi_ClosedLoopNios == null) return true; // no CLN file
				
				theFwp.fi_ClosedLoopNios.Source = GetFwTempFolder(theFwp.fi_ClosedLoopNios.FileName);
				theFwp.fi_ClosedLoopNios.Target = theFwp.MISC_GetTargetFilePath(theFwp.FWdlMode, eFwFileId.P1Cx0000_bin);
				theFwp.fi_ClosedLoopNios.Rename = theFwp.MISC_GetRenameFileName(theFwp.FWdlMode, eFwFileId.P1Cx0000_bin);
				return this.DO_FWP_DownloadFile(theFwp.fi_ClosedLoopNios);
			}

			/// <summary>
			/// An item is usable only when it exists and has a non-empty file name. Every
			/// per-component branch below checks this first.
			/// </summary>
			bool CHK_FDL(PSD_FWfileDLNameItem fDL) {
				if (fDL == null) return false;
				if (fDL.FileName == null) return false;
				if (fDL.FileName == "") return false;
				
				return true;
			}			
			
			/// <summary>
			/// Same test as IsErrorState, but it also logs error 199 when a run stops.
			/// </summary>
			bool CheckErrorState() {
				if (IsErrorState) {
					theFwp.LOG_AddError(199, " IS ERROR STATE - FWP DL break","");
					return true;
				} else {
					return false;
				}
			}
			
			/// <summary>
			/// Mode 1 order: preparation, optional bootloader, DDR2 and then SRAM to mode-dependent
			/// targets, and CMD 12 activation only when both arrived. Then come FPGA, fieldbus,
			/// NIOS, misc files, IO board, renames and the IO-board copy. Preparation and
			/// bootloader failures are logged with code 100.
			/// </summary>
			bool DO_FWP_DL_Mode1() {
				
				if (!DO_FWP_DL_PreparingActions()) {
					theFwp.LOG_AddError(100, "DL preparing failed","");
					return false;
				}
				if (!TCP_DoBootLoaderDownload()) {
					theFwp.LOG_AddError(100, "DL Bootloader failed","");
					return false;
				}
				
				GUI_AddMessage("");
				GUI_AddMessage("** START FWP download Mode M1", Color.Yellow);
				theFwp.LOG_AddLine(string.Format(" from FW folder: {0}", GetFwTempFolder("")), false);
				
				theFwp.fi_Main_DDR2.Source = GetFwTempFolder(theFwp.fi_Main_DDR2.FileName);
				theFwp.fi_Main_DDR2.Target = theFwp.MISC_GetTargetFilePath(theFwp.FWdlMode, eFwFileId.P1Mx0000_bin);
				
				// DO_FWP_DownloadFile returns !IsErrorState rather than this file's own result. An
				// earlier counted error, such as a failed boot.bin, therefore also skips SRAM and
				// activation.
				if(DO_FWP_DownloadFile(theFwp.fi_Main_DDR2)) {
					
					theFwp.fi_Main_SRAM.Source = GetFwTempFolder(theFwp.fi_Main_SRAM.FileName);
					theFwp.fi_Main_SRAM.Target = theFwp.MISC_GetTargetFilePath(theFwp.FWdlMode, eFwFileId.P1Nx0000_bin);
					
					if(DO_FWP_DownloadFile(theFwp.fi_Main_SRAM)) {
						DO_CMD12();
					}
				}
				
				if (CheckErrorState()) {
					return false;
				}
				
				// copy fpga an field-bus firmware
				
				System.Threading.Thread.Sleep(3000);
				
				DO_FWP_DL_FPGA_Firmware(); 
				if (IsErrorState) {
					return false;
				}
				
				DO_FWP_DL_FB_Firmware();
				if (CheckErrorState()) {
					return false;
				}
				
				// copy nios firmware

				DO_FWP_DL_CLN_Firmware();
				if (CheckErrorState()) {
					return false;
				}

				// Misc Files
				
				DO_FWP_DownloadFile(GetFwTempFolder("Version.txt"), "FW\\Version.txt");
				// The results of these two transfers are ignored here. A failure still adds to
				// dlErrorCnt and shows up in the final return.
				DO_FWP_DownloadFile(GetFwTempFolder("P1L00000.BIN"), "FW\\P1L00000.bin");

				
				// The IO-board image uses a fixed source name and device target, not the item's
				// own file name. It is copied to the boards only after all renames.
				if (theFwp.odi1.PSD_HasIOBoard) {
					
					theFwp.fi_IoBoardFW.Target = "FW\\P1O11000.bin";
					theFwp.fi_IoBoardFW.Source = GetFwTempFolder("P1O11000.bin");
					
					DO_FWP_DownloadFile(theFwp.fi_IoBoardFW);					
				}

				// RENAME FILES - including possibly generated CRC

				DO_FWP_RENAME_FPGA_Firmware();
				// Renames run only after every transfer attempt. The rename helpers skip items
				// whose DLok is false.
				DO_FWP_RENAME_FB_Firmware();
				DO_FWP_RENAME_NIOS_Firmware();

				if (theFwp.odi1.PSD_HasIOBoard) {
					DO_FWP_COPY_IOB_Firmware();
				}

				return !IsErrorState; //200511
				
			} // end mode1
			
			/// <summary>
			/// Differs from mode 1 in several ways: fixed targets boot2.new and ISRAM.new, CMD 11
			/// activation, no 3-second pause, no IO-board step, and no code-100 log on preparation
			/// failure.
			/// </summary>
			bool DO_FWP_DL_Mode2() {
				if (!DO_FWP_DL_PreparingActions()) {
					return false;
				}
				if (!TCP_DoBootLoaderDownload()) {
					return false;
				}
				
				GUI_AddMessage("** Download Mode 2 **");
				
				// copy and rename main firmware files in transfer folder
				theFwp.fi_Main_DDR2.Source = GetFwTempFolder(theFwp.fi_Main_DDR2.FileName);
				theFwp.fi_Main_DDR2.Target = "FW\\boot2.new";
				if (DO_FWP_DownloadFile(theFwp.fi_Main_DDR2)) {
					theFwp.fi_Main_SRAM.Source = GetFwTempFolder(theFwp.fi_Main_SRAM.FileName);
					theFwp.fi_Main_SRAM.Target = "FW\\ISRAM.new";
					if (DO_FWP_DownloadFile(theFwp.fi_Main_SRAM)) {
						DO_CMD11();
					}
				}

				
				if (IsErrorState) {
					return false;
				}
				
				//
				// NEW
				//
				// copy and rename FPGA
				
				DO_FWP_DL_FPGA_Firmware();
				if (IsErrorState) return false;
				
				DO_FWP_DL_FB_Firmware();				
				if (IsErrorState) return false;
				
				DO_FWP_DL_CLN_Firmware();
				if (IsErrorState) return false;

				
				
				//
				// Version.txt
				//
				
				DO_FWP_DownloadFile(GetFwTempFolder("Version.txt"), "FW\\Version.txt");
				
				// Mode 2 also sends P1L00000.BIN, which modes 3 and 4 do not.
				DO_FWP_DownloadFile(GetFwTempFolder("P1L00000.BIN"), "FW\\P1L00000.bin");

				
				DO_FWP_RENAME_FPGA_Firmware();
				DO_FWP_RENAME_FB_Firmware();
				DO_FWP_RENAME_NIOS_Firmware();	
				
				return !IsErrorState; // 200509
			}

			/// <summary>
			/// Same steps as mode 2 except the P1L00000.BIN transfer.
			/// </summary>
			bool DO_FWP_DL_Mode3() {
				if (!DO_FWP_DL_PreparingActions()) {
					return false;
				}
				if (!TCP_DoBootLoaderDownload()) {
					return false;
				}
				
				GUI_AddMessage("** Download Mode 3 **");
				// copy and rename main firmware files in transfer folder
				theFwp.fi_Main_DDR2.Source = GetFwTempFolder(theFwp.fi_Main_DDR2.FileName);
				theFwp.fi_Main_DDR2.Target = "FW\\boot2.new";
				
				if (DO_FWP_DownloadFile(theFwp.fi_Main_DDR2)) {
					theFwp.fi_Main_SRAM.Source = GetFwTempFolder(theFwp.fi_Main_SRAM.FileName);
					theFwp.fi_Main_SRAM.Target = "FW\\ISRAM.new";
					
					if (DO_FWP_DownloadFile(theFwp.fi_Main_SRAM)) {
						DO_CMD11();
					}
				}
				
				if (IsErrorState) {
					return false;
				}
				
				//
				// NEW
				// copy and rename FPGA and FB firmware files in transfer folder
				
				DO_FWP_DL_FPGA_Firmware();
				if (IsErrorState) return false;
				
				DO_FWP_DL_FB_Firmware();				
				if (IsErrorState) return false;
				
				DO_FWP_DL_CLN_Firmware();
				if (IsErrorState) return false;
				
				//
				// Version.txt
				//
				
				DO_FWP_DownloadFile(GetFwTempFolder("Version.txt"), "FW\\Version.txt");

				DO_FWP_RENAME_FPGA_Firmware();
				DO_FWP_RENAME_FB_Firmware();
				DO_FWP_RENAME_NIOS_Firmware();
				return !IsErrorState;
			}
			
			/// <summary>
			/// Same steps as mode 3, without the mode header line in the tree.
			/// </summary>
			bool DO_FWP_DL_Mode4() {
				if (!DO_FWP_DL_PreparingActions()) {
					return false;
				}
				if (!TCP_DoBootLoaderDownload()) {
					return false;
				}
				
				// copy and rename main firmware files in transfer folder
				theFwp.fi_Main_DDR2.Source = GetFwTempFolder(theFwp.fi_Main_DDR2.FileName);
				theFwp.fi_Main_DDR2.Target = "FW\\boot2.new";
				if (DO_FWP_DownloadFile(theFwp.fi_Main_DDR2)) {
					theFwp.fi_Main_SRAM.Source = GetFwTempFolder(theFwp.fi_Main_SRAM.FileName);
					theFwp.fi_Main_SRAM.Target = "FW\\ISRAM.new";
					if (DO_FWP_DownloadFile(theFwp.fi_Main_SRAM)) {
						DO_CMD11();
					}
				}
				
				if (IsErrorState) {
					return false;
				}
				
				//
				// NEW
				// copy and rename FPGA and FB firmware files in transfer folder
				
				DO_FWP_DL_FPGA_Firmware();
				if (IsErrorState) return false;
				
				DO_FWP_DL_FB_Firmware();				
				if (IsErrorState) return false;
				
				DO_FWP_DL_CLN_Firmware();
				if (IsErrorState) return false;
				
				//
				// Version.txt
				//
				
				DO_FWP_DownloadFile(GetFwTempFolder("Version.txt"), "FW\\Version.txt");
			
				DO_FWP_RENAME_FPGA_Firmware();
				DO_FWP_RENAME_FB_Firmware();
				DO_FWP_RENAME_NIOS_Firmware();
				
				return !IsErrorState;
				
			}
			// -----------------------------------------
			
			private void DO_FWP_DL_FB_Firmware() {
				//  otherwise you have to write it one by one 
				PSD_FWfileDLNameItem fDL = theFwp.fi_FieldBus;

				// A single fieldbus image takes precedence and gets mode-dependent target and
				// rename names. Otherwise each per-fieldbus image present goes to a target derived
				// from the item and is later renamed to its own name. Return values are ignored,
				// and the caller checks IsErrorState instead.
				if (CHK_FDL(fDL)) {
					fDL.Source = GetFwTempFolder(fDL.FileName); //Where to Download file from
					fDL.Target = theFwp.MISC_GetTargetFilePath(theFwp.FWdlMode, eFwFileId.P1IOx000_bin);
					fDL.Rename = theFwp.MISC_GetRenameFileName(theFwp.FWdlMode, eFwFileId.P1IOx000_bin);
					DO_FWP_DownloadFile(fDL);
				} else {
					
					fDL = theFwp.fi_FB_EtherCat;
				
					if (CHK_FDL(fDL)) {
						fDL.Source = GetFwTempFolder(fDL.FileName); //Where to Download file from
						fDL.Target = theFwp.MISC_GetTargetFilePath(fDL);
						fDL.Rename = fDL.FileName;
						DO_FWP_DownloadFile(fDL);
					}
					
					fDL = theFwp.fi_FB_ProfiNet;
					if (CHK_FDL(fDL)) {
						fDL.Source = GetFwTempFolder(fDL.FileName); //Where to Download file from
						fDL.Target = theFwp.MISC_GetTargetFilePath(fDL);
						fDL.Rename = fDL.FileName;
						DO_FWP_DownloadFile(fDL);
					}
	
					fDL = theFwp.fi_FB_EthernetIP;
					if (CHK_FDL(fDL)) {
						fDL.Source = GetFwTempFolder(fDL.FileName); //Where to Download file from
						fDL.Target = theFwp.MISC_GetTargetFilePath(fDL);
						fDL.Rename = fDL.FileName;
						DO_FWP_DownloadFile(fDL);
					}
					
					fDL = theFwp.fi_FB_CANopen;
					if (CHK_FDL(fDL)) {
						fDL.Source = GetFwTempFolder(fDL.FileName); //Where to Download file from
						fDL.Target = theFwp.MISC_GetTargetFilePath(fDL);
						fDL.Rename = fDL.FileName;
						DO_FWP_DownloadFile(fDL);
					}
				}
			}

			private void DO_FWP_DL_FPGA_Firmware() {
				//  otherwise you have to write it one by one 
				
				GUI_AddMessage("");
				// Reads odi2, so this must run after DO_FWP_DL_PreparingActions has filled it.
				if (theFwp.odi2.PSD_is_S_Device) {
					GUI_AddMessage("** PSD1S firmware download");				
				} else {
					GUI_AddMessage("** PSD1M firmware download");					
				}
				
				PSD_FWfileDLNameItem fDL;
				fDL = theFwp.fi_FPGA;

				if (CHK_FDL(fDL)) {
					// The combined FPGA image comes from the PSD1SWx or PSD1MWx subfolder,
					// depending on the S-device flag. For example, for an S device, x.bin is read
					// from temp\PSD1SWx\x.bin. The per-fieldbus variants come from the package
					// root.
					fDL.Source = Get_Fw_FPGATempFolder(fDL.FileName,theFwp.odi2.PSD_is_S_Device); //Where to Download file from
					fDL.Target = theFwp.MISC_GetTargetFilePath(theFwp.FWdlMode, eFwFileId.P1Fx0000_bin);
					fDL.Rename = theFwp.MISC_GetRenameFileName(theFwp.FWdlMode, eFwFileId.P1Fx0000_bin);
					DO_FWP_DownloadFile(fDL);
				} else {
					fDL = theFwp.fi_FPGA_EtherCat;
					if (CHK_FDL(fDL)) {
						fDL.Source = GetFwTempFolder(fDL.FileName); //Where to Download file from
						fDL.Target = theFwp.MISC_GetTargetFilePath(fDL);
						fDL.Rename = fDL.FileName;
						DO_FWP_DownloadFile(fDL);
					}
					
					fDL = theFwp.fi_FPGA_ProfiNet;
					if (CHK_FDL(fDL)) {
						fDL.Source = GetFwTempFolder(fDL.FileName); //Where to Download file from
						fDL.Target = theFwp.MISC_GetTargetFilePath(fDL);
						fDL.Rename = fDL.FileName;
						DO_FWP_DownloadFile(fDL);
					}
	
					fDL = theFwp.fi_FPGA_EthernetIP;
					if (CHK_FDL(fDL)) {
						fDL.Source = GetFwTempFolder(fDL.FileName); //Where to Download file from
						fDL.Target = theFwp.MISC_GetTargetFilePath(fDL);
						fDL.Rename = fDL.FileName;
						DO_FWP_DownloadFile(fDL);
					}
					
					fDL = theFwp.fi_FPGA_CANopen;
					if (CHK_FDL(fDL)) {
						fDL.Source = GetFwTempFolder(fDL.FileName); //Where to Download file from
						fDL.Target = theFwp.MISC_GetTargetFilePath(fDL);
						fDL.Rename = fDL.FileName;
						DO_FWP_DownloadFile(fDL);
					}
					
					fDL = theFwp.fi_FPGA_EtherCat2;
					if (CHK_FDL(fDL)) {
						fDL.Source = GetFwTempFolder(fDL.FileName); //Where to Download file from
						fDL.Target = theFwp.MISC_GetTargetFilePath(fDL);
						fDL.Rename = fDL.FileName;
						DO_FWP_DownloadFile(fDL);
					}					

					fDL = theFwp.fi_FPGA_ProfiNet2;
					if (CHK_FDL(fDL)) {
						fDL.Source = GetFwTempFolder(fDL.FileName); //Where to Download file from
						fDL.Target = theFwp.MISC_GetTargetFilePath(fDL);
						fDL.Rename = fDL.FileName;
						DO_FWP_DownloadFile(fDL);
					}					
					
					fDL = theFwp.fi_FPGA_EthernetIP2;
					if (CHK_FDL(fDL)) {
						fDL.Source = GetFwTempFolder(fDL.FileName); //Where to Download file from
						fDL.Target = theFwp.MISC_GetTargetFilePath(fDL);
						fDL.Rename = fDL.FileName;
						DO_FWP_DownloadFile(fDL);
					}					
					
					fDL = theFwp.fi_FPGA_CANopen2;
					if (CHK_FDL(fDL)) {
						fDL.Source = GetFwTempFolder(fDL.FileName); //Where to Download file from
						fDL.Target = theFwp.MISC_GetTargetFilePath(fDL);
						fDL.Rename = fDL.FileName;
						DO_FWP_DownloadFile(fDL);
					}					

					
				}

			}
			
			private void DO_FWP_DL_CLN_Firmware() {
				
				// Same precedence as the fieldbus step: one combined NIOS image, otherwise each
				// per-fieldbus NIOS image that is present.
				PSD_FWfileDLNameItem fDL = theFwp.fi_ClosedLoopNios;

				if (CHK_FDL(fDL)) {
					fDL.Source = GetFwTempFolder(fDL.FileName);
					fDL.Target = theFwp.MISC_GetTargetFilePath(theFwp.FWdlMode, eFwFileId.P1Cx0000_bin);
					fDL.Rename = theFwp.MISC_GetRenameFileName(theFwp.FWdlMode, eFwFileId.P1Cx0000_bin);
					DO_FWP_DownloadFile(fDL);
				} else {
					fDL = theFwp.fi_CLN_EtherCat;
					if (CHK_FDL(fDL)) {
						fDL.Source = GetFwTempFolder(fDL.FileName);
						fDL.Target = theFwp.MISC_GetTargetFilePath(fDL);
						fDL.Rename = fDL.FileName;
						DO_FWP_DownloadFile(fDL);
					}
					
					fDL = theFwp.fi_CLN_ProfiNet;
					if (CHK_FDL(fDL)) {
						fDL.Source = GetFwTempFolder(fDL.FileName); //Where to Download file from
						fDL.Target = theFwp.MISC_GetTargetFilePath(fDL);
						fDL.Rename = fDL.FileName;
						DO_FWP_DownloadFile(fDL);
					}
	
					fDL = theFwp.fi_CLN_EthernetIP;
					if (CHK_FDL(fDL)) {
						fDL.Source = GetFwTempFolder(fDL.FileName); //Where to Download file from
						fDL.Target = theFwp.MISC_GetTargetFilePath(fDL);
						fDL.Rename = fDL.FileName;
						DO_FWP_DownloadFile(fDL);
					}
					
					fDL = theFwp.fi_CLN_CANopen;
					if (CHK_FDL(fDL)) {
						fDL.Source = GetFwTempFolder(fDL.FileName); //Where to Download file from
						fDL.Target = theFwp.MISC_GetTargetFilePath(fDL);
						fDL.Rename = fDL.FileName;
						DO_FWP_DownloadFile(fDL);
					}
				}
			}			
			
			private void DO_FWP_RENAME_FB_Firmware() {
				//  otherwise you have to write it one by one 
				theFwp.LOG_AddLine("** RENAME Fieldbus firmware", true);
				
				// Every named item is tried, whichever download branch sent it. DO_FWP_RenameFile
				// renames only items marked DLok.
				PSD_FWfileDLNameItem fDL = theFwp.fi_FieldBus;
				if (CHK_FDL(fDL)) {
					DO_FWP_RenameFile(fDL);
				}
				fDL = theFwp.fi_FB_EtherCat;
				if (CHK_FDL(fDL)) {
					DO_FWP_RenameFile(fDL);
				}
				
				fDL = theFwp.fi_FB_ProfiNet;
				if (CHK_FDL(fDL)) {
					DO_FWP_RenameFile(fDL);
				}

				
				fDL = theFwp.fi_FB_EthernetIP;
				if (CHK_FDL(fDL)) {
					DO_FWP_RenameFile(fDL);
				}				
				
				fDL = theFwp.fi_FB_CANopen;
				if (CHK_FDL(fDL)) {
					DO_FWP_RenameFile(fDL);
				}				
				
			}
			
			private void DO_FWP_RENAME_FPGA_Firmware() {
				//  otherwise you have to write it one by one 
				theFwp.LOG_AddLine("** RENAME FPGA firmware", true);
				
				PSD_FWfileDLNameItem fDL;
				
				fDL = theFwp.fi_FPGA;
				if (CHK_FDL(fDL)) {
					DO_FWP_RenameFile(fDL);
				}
				
				fDL = theFwp.fi_FPGA_EtherCat;
				if (CHK_FDL(fDL)) {
					DO_FWP_RenameFile(fDL);
				}
				
				fDL = theFwp.fi_FPGA_ProfiNet;
				if (CHK_FDL(fDL)) {
					DO_FWP_RenameFile(fDL);
				}

				
				fDL = theFwp.fi_FPGA_EthernetIP;
				if (CHK_FDL(fDL)) {
					DO_FWP_RenameFile(fDL);
				}		
				
				fDL = theFwp.fi_FPGA_CANopen;
				if (CHK_FDL(fDL)) {
					DO_FWP_RenameFile(fDL);
				}	
				
				fDL = theFwp.fi_FPGA_EtherCat2;
				if (CHK_FDL(fDL)) {
					DO_FWP_RenameFile(fDL);
				}

				fDL = theFwp.fi_FPGA_ProfiNet2;
				if (CHK_FDL(fDL)) {
					DO_FWP_RenameFile(fDL);
				}

				
				fDL = theFwp.fi_FPGA_EthernetIP2;
				if (CHK_FDL(fDL)) {
					DO_FWP_RenameFile(fDL);
				}		
				
				fDL = theFwp.fi_FPGA_CANopen2;
				if (CHK_FDL(fDL)) {
					DO_FWP_RenameFile(fDL);
				}								
				
			}
			
			private void DO_FWP_RENAME_NIOS_Firmware() {
				theFwp.LOG_AddLine("** RENAME NIOS firmware", true);
				
				PSD_FWfileDLNameItem fDL;
				fDL = theFwp.fi_ClosedLoopNios;
				if (CHK_FDL(fDL)) {
					DO_FWP_RenameFile(fDL);
				}
				
				fDL = theFwp.fi_CLN_EtherCat;
				if (CHK_FDL(fDL)) {
					DO_FWP_RenameFile(fDL);
				}
				
				fDL = theFwp.fi_CLN_ProfiNet;
				if (CHK_FDL(fDL)) {
					DO_FWP_RenameFile(fDL);
				}

				fDL = theFwp.fi_CLN_EthernetIP;
				if (CHK_FDL(fDL)) {
					DO_FWP_RenameFile(fDL);
				}				
				
				fDL = theFwp.fi_CLN_CANopen;
				if (CHK_FDL(fDL)) {
					DO_FWP_RenameFile(fDL);
				}				
				
			}
			
			/// <summary>
			/// Copies the image already downloaded to fi_IoBoardFW.Target onto each fitted board,
			/// passing false for board 1 and true for board 2. Seconds use integer division, so
			/// 2999 ms prints 2. A failure adds to dlErrorCnt and logs the two LastUDS error
			/// strings.
			/// </summary>
			private void DO_FWP_COPY_IOB_Firmware() {
				GUI_AddMessage("");
				theFwp.LOG_AddLine("** Copy IOB firmware",true);
				
				bool res;
				string s;
				long duration;
				
				Stopwatch sw = new Stopwatch();
				
				//
				// IO-Board
				//
				if (theFwp.odi1.PSD_HasIOBoard1) {
					s = string.Format("** Copy {0} to IOBoard 1",theFwp.fi_IoBoardFW.Target);
					GUI_ShowStatus(s);
					sw.Start();
					res = theTcpCore.TCP_DoCopyIOBoardFirmware(theFwp.fi_IoBoardFW.Target, false);
					sw.Stop();
					duration = sw.ElapsedMilliseconds / 1000;
					if (res) {
						GUI_AddMessage(string.Format("{0}   OK   {1}s // {2}", s, duration, theTcpCore.Settings.LastUDS.REM));
					} else {
						dlErrorCnt++;
						GUI_AddDlError(string.Format("{0} failed {1}s", s, duration));
						theFwp.LOG_AddLine(theTcpCore.Settings.LastUDS.ErrStr1, false);
						theFwp.LOG_AddLine(theTcpCore.Settings.LastUDS.ErrStr2, false);

					}
				}

				if (theFwp.odi1.PSD_HasIOBoard2) {
					s = string.Format("** Copy {0} to IOBoard 2",theFwp.fi_IoBoardFW.Target);
					GUI_ShowStatus(s);
					// Reset before the second board so its time does not include board 1.
					sw.Reset();
					sw.Start();
					res = theTcpCore.TCP_DoCopyIOBoardFirmware(theFwp.fi_IoBoardFW.Target, true);
					sw.Stop();
					duration = sw.ElapsedMilliseconds / 1000;
					if (res) {
						GUI_AddMessage(string.Format("{0}   OK   {1}s // {2}", s, duration, theTcpCore.Settings.LastUDS.REM));
					} else {
						dlErrorCnt++;
						GUI_AddDlError(string.Format("{0} failed {1}s", s, duration));
						theFwp.LOG_AddLine(theTcpCore.Settings.LastUDS.ErrStr1, false);
						theFwp.LOG_AddLine(theTcpCore.Settings.LastUDS.ErrStr2, false);
					}
				}
			}
			
			/// <summary>
			/// Opens its own connection, sends CMD 12 and polls for file-system ready. It passes
			/// 500 and the timing value WaitActivatingRdy, default 200. Only a failed wait adds to
			/// dlErrorCnt. The connection is dropped in both cases.
			/// </summary>
			void DO_CMD12() {
				
				//
				// Activating
				//
				Stopwatch sw = new Stopwatch();
				sw.Start();
				
				GUI_ShowStatus("M1: Activate firmware files...");
				theTcpCore.TCP.SRV_Connect2(PSD_core.WT.StatusGUI2);

				theTcpCore.TCP_DoActivateMainFirmwareFiles_CMD12();

				if (theTcpCore.TCP_DoWaitFor_FSREADY(500,sysTiming("WaitActivatingRdy",200))) {
					sw.Stop();
					GUI_AddMessage(string.Format("  Firmware files activated {0}s",sw.ElapsedMilliseconds /1000));
				} else {
					GUI_AddMessage("    ERROR: Renamefunction FW not succesful");
					dlErrorCnt++;
				}
					
				theTcpCore.TCP.SRV_DisConnect();
			}
			
			/// <summary>
			/// Sleeps before connecting and again after the command, with defaults of 3000 and 5000
			/// ms from the timing ini. It then waits for file-system ready using WaitActivatingRdy,
			/// here with default 20.
			/// </summary>
			void DO_CMD11() {
				

				GUI_ShowStatus("M2 (11): Activate firmware files...");
				System.Threading.Thread.Sleep(sysTiming("WaitActivating",3000));

				theTcpCore.TCP.SRV_Connect2(PSD_core.WT.StatusGUI2);
				
				theTcpCore.TCP_DoActivateMainFirmwareFiles_CMD11();

				System.Threading.Thread.Sleep(sysTiming("WaitActivating2",5000));
				
				if (theTcpCore.TCP_DoWaitFor_FSREADY(500,sysTiming("WaitActivatingRdy",20))) {
					GUI_AddMessage("M3: Firmware files activated");
				} else {
					GUI_AddMessage("M3: ERROR: Renamefunction FW not succesful");
					dlErrorCnt++;
				}
					
				theTcpCore.TCP.SRV_DisConnect();
			}
			
			
			//
			// Rename File
			//			
			bool DO_FWP_RenameFile(PSD_FWfileDLNameItem theItem) 
			{
				if (theItem == null) return true;

				string s = theItem.Target.Replace(".new",".bin");
				theTcpCore.TCP_DoFileDelete(s);
				
				theItem.RENAMEok = false;
				
				if (theItem.DLok) {
					if (!theTcpCore.TCP_DoRenameFile(theItem.Target, theItem.Rename, theFwp.LogFile)) {
						dlErrorCnt++;
						GUI_AddRenameError(string.Format(" {0} -> {1}", theItem.Target, theItem.Rename));
					} else {
						GUI_AddRenameOkMessage(theItem);
						theItem.RENAMEok = true;
					}
				}
				return theItem.RENAMEok;
			}
			
			//
			// Download File
			//
			
			bool DO_FWP_DownloadFile(string srcfile, string trgfile) {
				GUI_ShowStatus("FWP");
				PSD_Tcp_DL_File dlFile = new PSD_Tcp_DL_File(srcfile, trgfile, theTcpCore);
				dlFile.Set_DeleteTargetBefore();
				
				if (!dlFile.DO_DL_File(dlTries)) {
					GUI_AddDlError(srcfile);
					dlErrorCnt++;
				} else {
					GUI_AddDLOkMessage(srcfile, trgfile, dlFile.mycrc.ToString("X8"));
				}
				GUI_ResetStatus();
				return !IsErrorState;
			}

			/// <summary>
			/// Records DLok and DLcrc on the item for later renaming and log lines. DLcrc is
			/// "ERROR" on failure, otherwise unpadded hex, so CRC 0x1A2B gives "1A2B" here but
			/// "00001A2B" in the string overload.
			/// </summary>
			bool DO_FWP_DownloadFile(PSD_FWfileDLNameItem theItem) {
				GUI_ShowStatus("FWP");
				PSD_Tcp_DL_File dlFile = new PSD_Tcp_DL_File(theItem.Source, theItem.Target, theTcpCore);
				dlFile.Set_DeleteTargetBefore();
				
				if (!dlFile.DO_DL_File(dlTries)) {
					dlErrorCnt++;
					theItem.DLok = false;
					theItem.DLcrc = "ERROR";
					GUI_AddDlError(theItem, dlFile);
				} else {
					theItem.DLcrc = dlFile.mycrc.ToString("X");
					GUI_AddDLOkMessage(theItem);
					theItem.DLok = true;
				}
				GUI_ResetStatus();
				return !IsErrorState;
			}		

			/// <summary>
			/// Same bookkeeping as the item overload, but it transfers through DO_Download_woC
			/// without the dlTries count.
			/// </summary>
			bool DO_FWP_DownloadFile_woC(PSD_FWfileDLNameItem theItem) {
				GUI_ShowStatus("FWP");
				PSD_Tcp_DL_File dlFile = new PSD_Tcp_DL_File(theItem.Source, theItem.Target, theTcpCore);
				dlFile.Set_DeleteTargetBefore();
				
				if (!dlFile.DO_Download_woC()) {
					dlErrorCnt++;
					theItem.DLok = false;
					theItem.DLcrc = "ERROR";
					GUI_AddDlError(theItem, dlFile);
				} else {
					theItem.DLcrc = dlFile.mycrc.ToString("X");
					GUI_AddDLOkMessage(theItem);
					theItem.DLok = true;
				}
				GUI_ResetStatus();
				return !IsErrorState;
			}				
			
			//--------------------------------------
			//
			// DOWNLOAD PSD fw
			//
			//--------------------------------------
			bool TCP_DoBootLoaderDownload()
			{
				// With the bootloader box unchecked this returns true and sends nothing. If the
				// boot.bin transfer itself fails, result stays true and only dlErrorCnt carries
				// the failure. The stopwatch is not reset between its two Start calls, so the
				// seconds shown include the transfer as well as the NOR copy.
				bool result = true;
				Stopwatch sw = new Stopwatch();
				
				if (dlg.chkOption1.Checked) {
					
					GUI_AddMessage("");
					GUI_AddMessage(string.Format("Update bootloader from {0} - > {1}", theFwp.odi1.BL_VersionSTR, theFwp.fi_Bootloader.VersionStr));
					
					theFwp.fi_Bootloader.Source = GetFwTempFolder("boot.bin");
					theFwp.fi_Bootloader.Target = "FW\\boot.bin";
					
					sw.Start();
					if (DO_FWP_DownloadFile(theFwp.fi_Bootloader)) {

						sw.Start();
						bool copyToNor = TCP_PSD_CopyBootFile2NOR();
						sw.Stop();
						
						if (copyToNor) {
							GUI_AddMessage(string.Format(" Copy bootloader to NOR - flash  {0} s",sw.ElapsedMilliseconds / 1000));
						} else {
							dlErrorCnt++;
							GUI_AddMessage(" ERROR: Copy bootloader to NOR - flash failed");
							result = false;
						}
						theTcpCore.TCP.SRV_DisConnect();
					}
				}
				return result;
			}


			
			
			//--------
			// LOG 
			//--------
			void GUI_AddDLOkMessage(string src, string trg, string crc) {
				// Only the source file's name is shown, not its temp folder path.
				string s = string.Format("DL OK: CRC {2}   {0} -> {1}",Path.GetFileName(src), trg, crc);
				
				DLG_GUI_AddLine(s);
				theFwp.LOG_AddLine(s, false);
			}
			
			void GUI_AddDLOkMessage(PSD_FWfileDLNameItem fi) {
				string s = string.Format("DL OK: CRC {0}   {1} -> {2}", fi.DLcrc, fi.FileName, fi.Target);
				DLG_GUI_AddLine(s);
				theFwp.LOG_AddLine(s, false);
			}
			
			void GUI_AddRenameOkMessage(PSD_FWfileDLNameItem fi) {
				string s = string.Format("RENAME OK: CRC {0} {1} - {2}", fi.DLcrc, fi.Target, fi.Rename);
				DLG_GUI_AddLine(s);
				theFwp.LOG_AddLine(s, false);
			}
			
			/// <summary>
			/// Formats the pair as "s1  =s2" and writes it like any other message.
			/// </summary>
			public void GUI_AddMessage(string s1, string s2) {
				string s = string.Format("{0}  ={1}",s1,s2);
				GUI_AddMessage(s);
			}

			/// <summary>
			/// Every message goes to both the dialog tree and the helper's log file.
			/// </summary>
			public void GUI_AddMessage(string s) {
					DLG_GUI_AddLine(s);
					theFwp.LOG_AddLine(s, false);
			}
			
			void GUI_AddMessage(string s, Color backColor) {
					DLG_GUI_AddLine(s, backColor);
					theFwp.LOG_AddLine(s, false);
			}			

			void GUI_AddDlError(string s) {
					string s1 = string.Format("DL error: {0}", s);
					DLG_GUI_AddLine(s1, Color.Red);
					theFwp.LOG_AddLine(s1, false);
			}
			
			void GUI_AddDlError(PSD_FWfileDLNameItem fi, PSD_Tcp_DL_File dlFile) {
					string s1 = string.Format("DL error: {0}", fi.Target);
					DLG_GUI_AddLine(s1, Color.Red);
					theFwp.LOG_AddLine(s1, false);
					theFwp.LOG_AddLine("  " + dlFile.GUI_GetErrorText1, false);
					theFwp.LOG_AddLine("  " + dlFile.GUI_GetErrorText2, false);
			}

			void GUI_AddRenameError(string s) {
					string s1 = string.Format("Rename error: {0}", s);
					DLG_GUI_AddLine(s1);
					theFwp.LOG_AddLine(s1, false);
			}

			
			
			/// <summary>
			/// Does nothing when no dialog exists. Selecting the new node scrolls the tree to it,
			/// and Update repaints at once so the line is visible while the synchronous download
			/// calls continue.
			/// </summary>
			void DLG_GUI_AddLine(string line) {
				if (dlg == null) return;
				TreeNode tn = dlg.tv.Nodes.Add(line);
				dlg.tv.SelectedNode = tn;
				dlg.Update();
			}

			void DLG_GUI_AddLine(string line, Color backcolor) {
				if (dlg == null) return;
				TreeNode tn = dlg.tv.Nodes.Add(line);
				tn.BackColor = backcolor;
				dlg.tv.SelectedNode = tn;
				dlg.Update();
			}			
			
			/// <summary>
			/// the file will be copied if there was not already an old file in save location
			/// </summary>
			void FILE_CopyLogFileToProjectPath() {
				// Skipped when there is no helper or log path. An existing file at the target is
				// never overwritten. theProject must already be set by a summary fill. Copy errors
				// reach only the debug output.
				if (theFwp == null) return;
				if (theFwp.LogFilePath == null) return;
				
				string src = theFwp.LogFilePath;
				string trg = Path.Combine(theProject.TempProjectFolder, Path.GetFileName(theFwp.LogFilePath));
	
				if (File.Exists(trg)) // don't overwrite !
					return;
				try {
					File.Copy(src, trg);
				} catch (Exception exc) {
					System.Diagnostics.Debug.WriteLine(exc.Message);
				}
				
			}

		// Set result wird am ende immer aufgerufen
			bool SetResult(bool closeLogFile) {
				
				// Each call also resets errorNo to 0, drops the TCP connection and clears the
				// global status, whatever argument is passed.
				if (closeLogFile) {
					theFwp.LOG_CloseFile();
				}
				errorNo = 0; // OK
				theTcpCore.TCP.SRV_DisConnect();
				this.GUI_ResetStatus();
				
				// Returns whether the package went down, not closeLogFile. The argument only decides
				// whether the log file is closed here.
				result = FwpDlOk;
				return result;
			}

			/// <summary>
			/// Puts the reason in four places: global status, red dialog status, log as error 10,
			/// and the tree. It then disables start. Repeated calls add one entry per reason.
			/// </summary>
			void GUI_ERR_Disable_FWP_DL(string remark) {
				GUI_ShowStatus(remark);
				dlg.GUI_ShowStatus_Red(remark);
				theFwp.LOG_AddError(10, remark,"");
				dlg.tv.Nodes.Add(remark);
				dlg.btnStart.Enabled = false;		
			}
			
			/// <summary>
			/// Maps a file name into the unpacked package folder. For example, with folder C:\T,
			/// "boot.bin" becomes C:\T\boot.bin, and "" gives the folder itself.
			/// </summary>
			string GetFwTempFolder(string s) {
				return Path.Combine(theTcpCore.Settings.TheProject.FWP_TempFolder, s);
			}

			/// <summary>
			/// Like GetFwTempFolder, but adds the PSD1SWx or PSD1MWx subfolder depending on the
			/// S-device flag.
			/// </summary>
			string Get_Fw_FPGATempFolder(string s, bool isPSD_S) {
				
				string fpgaFolder;
				
				if (isPSD_S) {
					fpgaFolder = Path.Combine(theTcpCore.Settings.TheProject.FWP_TempFolder, "PSD1SWx");
				} else {
					fpgaFolder = Path.Combine(theTcpCore.Settings.TheProject.FWP_TempFolder, "PSD1MWx");
				}
			
				return Path.Combine(fpgaFolder , s);
			}
			
			
			/// <summary>
			/// Builds a path on the device side, so "Version.txt" becomes FW\Version.txt.
			/// </summary>
			string GetFwTargetFile(string s) {
				return "FW\\" + s;
			}

			/// <summary>
			/// Copies the package's own Version.txt, located by Build_SourceFile, into the log
			/// between dashed and blank lines. Empty lines are dropped, and a missing file adds
			/// nothing.
			/// </summary>
			void LOG_IncludeVersionTxt() {
				string fp = theFwp.Build_SourceFile("Version.txt");
				
				if (!File.Exists(fp)) return;
				
				string[] s = File.ReadAllLines(fp);
				
				if (s != null) {
					theFwp.LOG_AddEmpty();
					theFwp.LOG_AddEmpty();
					theFwp.LOG_AddLine("-----------------------------", false);
					foreach (string item in s) {
						if (item != "") {
							theFwp.LOG_AddLine(item, false);
						}
					}
					theFwp.LOG_AddLine("-----------------------------", false);
					theFwp.LOG_AddEmpty();
					theFwp.LOG_AddEmpty();
				}
			}

			/// <summary>
			/// Same framing for the copy uploaded from the device. Each non-empty line is also
			/// passed to BL_GetVersionBuild on the helper.
			/// </summary>
			void LOG_IncludeULVersionTxt(string fpath) {
				if (!File.Exists(fpath)) return;

				string[] s = File.ReadAllLines(fpath);
				if (s != null) {
					theFwp.LOG_AddEmpty();
					theFwp.LOG_AddEmpty();
					theFwp.LOG_AddLine("  UPLOAD from PSD !", false);
					theFwp.LOG_AddLine("-----------------------------", false);
					foreach (string item in s) {
						if (item != "") {
							theFwp.LOG_AddLine(item, false);
							theFwp.BL_GetVersionBuild(item);
						}
					}
					theFwp.LOG_AddLine("-----------------------------", false);
					theFwp.LOG_AddEmpty();
					theFwp.LOG_AddEmpty();
				}
			}

			/// <summary>
			/// Reconnects first, then writes three subindices of FileSystemIdx in order: 3 with the
			/// boot file path, 5 with "NOR", and 2 with "135". It then waits for file-system ready.
			/// Any failure adds to dlErrorCnt and returns false at once, and the caller adds to it
			/// again. IsErrorState only checks for a count above zero.
			/// </summary>
			public bool TCP_PSD_CopyBootFile2NOR()
			{
				theTcpCore.TCP.SRV_DisConnect();
				theTcpCore.TCP.SRV_Connect2("CopyBootFile2NOR");
	
				// Filename for upload
				if (theTcpCore.TCP_DoWrObj(FileSystemIdx, 3 ,"FW\\boot.bin").AnswerError)
				{
					dlErrorCnt++;
					return false;
				}
				// dummy path for write
				if (theTcpCore.TCP_DoWrObj(FileSystemIdx, 5, "NOR").AnswerError)
				{
					dlErrorCnt++;
					return false;
				}
				
				// This write uses the overload with a timeout, BLCMD135 with default 20000, and is
				// tested directly as a bool.
				if (!theTcpCore.TCP_DoWrObj(FileSystemIdx, 2, "135", sysTiming("BLCMD135", 20000)))
				{
					dlErrorCnt++;
					return false;
				}
	
				// Rename writes about 90% to NOR so wait for some ms is necessary
				if (!theTcpCore.TCP_DoWaitFor_FSREADY(500, sysTiming("BLWRdy", 20)))
				{
					dlErrorCnt++;
					return false;
				}
				return true;
			}
			
			/// <summary>
			/// Looks up the named value in the FWPDL section of the system timing ini, passing
			/// defaulttiming along for that lookup.
			/// </summary>
			private int sysTiming(string name, int defaulttiming) {
				return Timing.INI_RdInt("FWPDL", name, defaulttiming);
			}
			
		} // end class
	
} // end namespace
