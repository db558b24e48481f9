/*
 * Runs a two-pane file manager between a PC folder and a device's file system over the TCP core,
 * or, when built with backup enabled, walks the whole device tree, uploads every file found into a
 * new PC folder and zips it. Each constructor hands DO_FileCommander to the core's worker-thread
 * call, which creates the dialog, wires a delegate back to FILE_DoAction or Backup_DoAction, and
 * blocks in ShowDialog. The dialog reports user actions through those delegates, and every action
 * runs with the dialog disabled. The PSD and PC working folders, the current list item and the
 * cached identification result are fields shared by all handlers. In backup mode the order is
 * fixed: tree build fills theUploadList, then the upload pass writes the log, zips and deletes the
 * folder.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using System.IO;
using DorveRel;
using System.Drawing;
using static DorveRel.PSD_core;
using System.Collections.Generic;
using System.Linq;

namespace LormeVel
{
   public class PSD_Tcp_Do_FileCommander
   {
      /// <summary>
      /// Created on the worker thread in DO_FileCommander; every handler below assumes it exists
      /// and reaches the GUI only through it.
      /// </summary>
      frmFileCommander theDlg;
      /// <summary>
      /// Object index for every directory, listing and file-system command this class sends through
      /// the TCP core.
      /// </summary>
      const int FileSystemIdx = 8286;
      const string Version = "PSD File Commander v1.01 <2023>";
      /// <summary>
      /// Marker stored both as column text in the list views and as a TreeNode.Tag; comparisons
      /// against it decide whether an entry is treated as a folder.
      /// </summary>
      private const string dirType = "<DIR>";
      private const string fileType = "file";
      private bool doFileBackup;  // if true, we are in Backup mode
      /// <summary>
      /// Per-run backup folder, a timestamped subfolder of the tool data "Backup" folder; the zip
      /// is written next to it and the folder itself is deleted afterwards.
      /// </summary>
      string pathBackup;
      /// <summary>
      /// Filled only while the backup tree is read, one entry per file with its device folder;
      /// created only by the backup constructor.
      /// </summary>
      List<PSD_fileitem> theUploadList;
      /// <summary>
      /// Tick count taken just before the backup upload is started, so the reported time covers
      /// only uploads, logging and zipping.
      /// </summary>
      int StartTick;
      /// <summary>
      /// Identification result; stays null until the first PSD refresh or tree build, and
      /// GUI_AddFileInfo reads its IO board flags.
      /// </summary>
      private PSD_Online_Identification theODI;
      /// <summary>
      /// Copied once from the global batch-mode flag; when set, the backup runs without prompts and
      /// closes the dialog itself.
      /// </summary>
      private bool isBatchMode;
      private string LastRdWrObjError;
      const int defaultMaxTries = 100; // max ticks to wait for ready could be longer in PSD with large amount of file (12MB NOR flash) 

      #region fields      
      int maxTries;
      private string workingFolderPSD;
      private string workingFolderPC;
      private ListViewItem lvi;   // current item
      private PSD_Tcp_Core theTcpCore;
      #endregion

      /// <summary>
      /// Normal file-manager mode: doFileBackup keeps its default false and theUploadList is not
      /// created.
      /// </summary>
      public PSD_Tcp_Do_FileCommander(PSD_Tcp_Core tcpcore, int maxtries = defaultMaxTries)
      {
         theTcpCore = tcpcore;
         theTcpCore.DO__WorkerThread(new ThreadStart(() => { DO_FileCommander(); }));
         maxTries = maxtries;
      }

      /// <summary>
      /// Backup mode when doBackup is true. The upload list and batch flag are set before the
      /// worker call because the tree build on that thread fills the list.
      /// </summary>
      public PSD_Tcp_Do_FileCommander(PSD_Tcp_Core tcpcore, bool doBackup, int maxtries = defaultMaxTries)
      {
         theTcpCore = tcpcore;
         doFileBackup = doBackup;
         maxTries = maxtries;
         theUploadList = new List<PSD_fileitem>();
         isBatchMode = PSD_core.PSD_BatchMode.IsActive;
         theTcpCore.DO__WorkerThread(new ThreadStart(() => { DO_FileCommander(); }));
      }

      // FileCommander
      private void DO_FileCommander()
      {
         // The dialog gets the TCP core so it can use it directly; this class adds handlers only
         // through the delegates assigned below.
         theDlg = new frmFileCommander(theTcpCore);

         // backup mode -> hide and deactivate UL/DL functions
         if (doFileBackup) { GUI_InitFileBackup(); }
         else
         {
            // Routes every menu and button action of the normal mode into FILE_DoAction.
            theDlg.theAction = new frmFileCommander.FILE_Action(FILE_DoAction);
            theDlg.Text = Version;
            theDlg.btnRefreshPSD.ToolTipText = "Refresh PSD work folder";
            theDlg.btnSelectFolder.ToolTipText = "Click to change PC work folder";
            theDlg.btnRefreshPC.ToolTipText = "Refresh PC work folder";

            workingFolderPSD = "";           
            workingFolderPC = "";
            // Restores the PC folder saved under INI section "PATH", key "PSDNC", falling back to
            // the user's Personal folder; a folder that no longer exists leaves workingFolderPC
            // empty.
            GUI_SetWorkingFolderPC(theTcpCore.Settings.PSD_ServoManager.INI_RdStr("PATH", "PSDNC", Environment.GetFolderPath(Environment.SpecialFolder.Personal)));
            PSD_core.WT.GUI_ActionText = "PSD FileCommander is running !";
            // Blocks until the user closes the dialog, so the status reset below runs only
            // afterwards.
            theDlg.ShowDialog();
            PSD_core.WT.ACTION_GUI_RESET_MainWindowStatus = true;
         }         
      }

      // FileCommander for Backup
      private void GUI_InitFileBackup()
      {
         // Backup mode hides manual refresh and folder selection so the left pane stays on the
         // backup folder.
         theDlg.btnRefreshPSD.Visible = false;
         theDlg.btnSelectFolder.Enabled = false;
         theDlg.btnRefreshPC.Visible = false;

         theDlg.Text = $"{Version} - Service file backup";         

         theDlg.lblLeftSide.Visible = true;
         theDlg.lblLeftSide.Text = "Backup Folder <PC>";

         // Creates "Backup" under the tool data path, then a subfolder "SB" plus the current time
         // string, so each run gets its own folder.
         pathBackup = Path.Combine(theTcpCore.Settings.PATH_PSD_ToolData, "Backup");
         if (!Directory.Exists(pathBackup)) { Directory.CreateDirectory(pathBackup); }
         pathBackup = Path.Combine(pathBackup, $"SB{DateTime_GetNowString()}");
         if (!Directory.Exists(pathBackup)) { Directory.CreateDirectory(pathBackup); }
         // Lists the new, still empty folder on the left; as a side effect GUI_SetWorkingFolderPC
         // also stores it as the saved PC path.
         GUI_SetWorkingFolderPC(pathBackup);

         // theBackupAction is set before StartTimer receives PSD_BuildTree; Backup_DoAction is
         // this class's only path to ACT_PSD_BuildTree and ACT_PSD_UploadFiles.
         theDlg.theBackupAction = new frmFileCommander.Backup_Action(Backup_DoAction);
         theDlg.DoServiceBackup = true;
         theDlg.StartTimer(BackupActionType.PSD_BuildTree);
         theDlg.ShowDialog();
         // Runs after the dialog has been closed by the user or by the batch path in
         // ACT_PSD_UploadFiles.
         GUI_ResetStatus.Invoke();
      }

      #region FileAction
      // Filecommander Working folder
      private void WF_AddFolder(string newpart)
      {
         // The root is the empty string, so the first folder is taken as is and later ones are
         // joined with a backslash, e.g. "" then "fw" then "sub" gives "fw\sub".
         if (workingFolderPSD == "") { workingFolderPSD = newpart; }
         else { workingFolderPSD = workingFolderPSD + "\\" + newpart; }
      }
      /// <summary>
      /// At the root Path.Combine("", name) returns just the name, so root files are addressed
      /// without a leading separator.
      /// </summary>
      private string WF_GetPath(string filename)
      {
         return Path.Combine(workingFolderPSD, filename);
      }

      // true if path resolves to a location below baseFolder
      private static bool PC_IsInsideFolder(string baseFolder, string path)
      {
         // An empty base means the current directory; the trailing separator stops a sibling like
         // "C:\data2\x" from matching base "C:\data". The base folder itself is not reported as
         // inside.
         string basefull = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder)
            .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
         string full = Path.GetFullPath(path);
         // Ordinal, case-insensitive prefix test on fully resolved paths, so "..\" segments are
         // resolved before the comparison.
         return full.StartsWith(basefull, StringComparison.OrdinalIgnoreCase);
      }

      // File Actions 
      public enum FileActionType
      {
         /// <summary>
         /// Values are grouped by hundreds (file operations, selection changes, double clicks,
         /// folder actions, board commands); FILE_DoAction matches each one to a single handler.
         /// </summary>
         nothing = 0,
         PSD_RefreshWorkingFolder = 1,   //Request refresh directory
         PSD_FileDelete = 2,
         PSD_FileUpload = 3,
         PSD_FileUploadShow = 4,
         PC_FileDelete = 5,
         PC_FileDownload = 6,
         PC_FileCrcCalc = 7,

         PSD_SelectedItemChanged = 10,
         PC_SelectedItemChanged = 11,

         PSD_DblClicItm = 100,
         PC_DblClicItm = 101,

         PSD_SelectFolderPC = 200,
         PSD_RefreshLeftSide = 201,

         PSD_CMD25_OPT1 = 301,
         PSD_CMD25_OPT2 = 302,
         PSD_COPY_BOOT_TO_NOR = 401,
      }

      /// <summary>
      /// Receives the action the dialog reports, runs the one handler that matches it and restores
      /// the dialog; unmatched values such as nothing only toggle the dialog.
      /// </summary>
      public void FILE_DoAction(FileActionType action)
      {
         Debug.WriteLine("ACT: " + action.ToString());
         // Disabling the whole dialog keeps the user from starting a second TCP action while one
         // is running on this thread.
         GUI_DisableDlg();

         // PSD1 functions
         if (action == FileActionType.PSD_RefreshWorkingFolder) { ACT_PSD_RefreshWorkingFolder(); }
         if (action == FileActionType.PSD_DblClicItm) { ACT_PSD_DblClicItm(); }
         if (action == FileActionType.PSD_SelectedItemChanged) { ACT_PSD_SelectIndexChanged(); }
         if (action == FileActionType.PSD_FileDelete) { ACT_PSD_DeleteFile(); }
         // Despite the PSD prefix, this action reloads the PC list on the left.
         if (action == FileActionType.PSD_RefreshLeftSide) { ACT_PC_RefreshWorkingFolder(); }

         // PC functions
         if (action == FileActionType.PSD_SelectFolderPC) { ACT_PC_SelectWorkingFolder(); }
         if (action == FileActionType.PC_SelectedItemChanged) { ACT_PC_SelectIndexChanged(); }
         if (action == FileActionType.PC_DblClicItm) { ACT_PC_DblClicItm(); }

         //PSD <-> PC functions
         if (action == FileActionType.PSD_FileUpload) { ACT_PSD_PC_FileUpload(false); }
         if (action == FileActionType.PSD_FileUploadShow) { ACT_PSD_PC_FileUpload(true); }
         if (action == FileActionType.PC_FileDelete) { ACT_PC_DeleteFile(); }
         if (action == FileActionType.PC_FileDownload) { ACT_PC_PSD_FileDownload(); }
         if (action == FileActionType.PC_FileCrcCalc) { ACT_PC_FileCrcCalc(); }

         if (action == FileActionType.PSD_CMD25_OPT1) { ACT_PSD_CMD25_Copy_IOB_FW_toBoard(1); }
         if (action == FileActionType.PSD_CMD25_OPT2) { ACT_PSD_CMD25_Copy_IOB_FW_toBoard(2); }

         if (action == FileActionType.PSD_COPY_BOOT_TO_NOR) { ACT_PSD_CMD135_Copy_BOOT_to_NOR(); }
         GUI_EnableDlg();
      }
      #endregion

      #region Backup Action 
      /// <summary>
      /// Two steps, issued in order: BuildTree collects the file list and, after confirmation or in
      /// batch mode, starts UploadFiles.
      /// </summary>
      public enum BackupActionType
      {
         nothing = 0,
         PSD_BuildTree = 1,   //Request refresh directory
         PSD_UploadFiles = 2,
      }

      /// <summary>
      /// Same disable, run, enable pattern as FILE_DoAction, for the two backup steps.
      /// </summary>
      public void Backup_DoAction(BackupActionType action)
      {
         Debug.WriteLine("ACT: " + action.ToString());
         GUI_DisableDlg();

         if (action == BackupActionType.PSD_BuildTree) ACT_PSD_BuildTree();
         if (action == BackupActionType.PSD_UploadFiles) ACT_PSD_UploadFiles();
         GUI_EnableDlg();
      }


      #endregion

      #region GUI functions

      private void GUI_DisableDlg()
      {
         theDlg.Enabled = false;
      }

      private void GUI_EnableDlg()
      {
         theDlg.Enabled = true;
      }

      //set workingfolder in Dialog
      private void GUI_SetWorkingFolder()
      {
         // Shows "<root>" when the PSD working folder is empty.
         theDlg.lblWorkFolder.Text = workingFolderPSD;
         if (workingFolderPSD == "") { theDlg.lblWorkFolder.Text = "<root>"; }
      }

      //set workingfolder in Dialog
      private void GUI_SetWorkingSubFolderPC(string subfolder)
      {
         // Path.Combine keeps the PC path native, e.g. "C:\work" plus "fw" gives "C:\work\fw"; the
         // subfolder is not checked for existence here.
         workingFolderPC = Path.Combine(workingFolderPC, subfolder);
         GUI_SetWorkingFolderPC();
         ACT_PC_RefreshWorkingFolder();
      }

      //set workingfolder in Dialog
      private void GUI_SetWorkingFolderPC(string newwfpc)
      {
         // Non-existing folders are ignored, leaving the previous folder and list in place.
         if (Directory.Exists(newwfpc))
         {
            workingFolderPC = newwfpc;
            GUI_SetWorkingFolderPC();
            ACT_PC_RefreshWorkingFolder();
         }
      }

      private void GUI_SetWorkingFolderPC()
      {
         // Saves the path to the INI file only when it is not empty, so an empty folder never
         // overwrites the saved value.
         theDlg.btnSelectFolder.ToolTipText = "Click to select other folder";
         if (workingFolderPC == "") { theDlg.btnSelectFolder.Text = "Select folder first"; }
         else
         {
            theDlg.btnSelectFolder.Text = workingFolderPC;
            theTcpCore.Settings.PSD_ServoManager.INI_WrStr("PATH", "PSDNC", workingFolderPC);
         }
      }

      //search new file/directory and add to list
      private void GUI_AddNewItem(string itm)
      {
         // Right-pane rows use column 1 for size and column 2 for type or info; ACT_PSD_DblClicItm
         // and ITM_IsFile read column 2.
         lvi = theDlg.lvRight.Items.Add(itm);
         // if there is a "." the item should be a file
         if (itm.Contains("."))
         {
            // A name with a dot counts as a file and one without as a folder; ".." gets "Go to
            // parent dir" in column 2 instead of the folder marker.
            if (itm == "..") { lvi.SubItems.Add(""); lvi.SubItems.Add("Go to parent dir"); }
            else
            {
               lvi.SubItems.Add("?");   // file size
               lvi.SubItems.Add(GUI_AddFileInfo(itm));
            }
         }
         else { lvi.SubItems.Add(""); lvi.SubItems.Add(dirType); }
      }

      /// <summary>
      /// Builds the info text by appending a label for every upper-cased substring that matches, so
      /// several labels can be added, e.g. "boot.bin" becomes "boot.bin // PSD bootloader".
      /// </summary>
      private string GUI_AddFileInfo(string itm)
      {
         string info = itm;
         // Matching is case-insensitive because the name is upper-cased before each test.
         if (itm.ToUpper().Contains(".RBF")) { info += " // PSD FPGA design"; }
         // Listing a bootloader file also enables the copy-to-NOR menu.
         if (itm.ToUpper().Contains("BOOT.")) { info += " // PSD bootloader"; theDlg.menCopyBootToNOR.Enabled = true; }
         if (itm.ToUpper().Contains("BOOT2.")) { info += " // PSD MainFW DDR2"; }
         if (itm.ToUpper().Contains("VERSION")) { info += " // Version meta data"; }
         if (itm.ToUpper().Contains("FBI")) { info += " // PSD fieldbus FW"; }
         if (itm.ToUpper().Contains("ISRAM")) { info += " // PSD MainFW SRAM"; }
         if (itm.ToUpper().Contains("CLOSEDLOOP")) { info += " // PSD ClosedLoopNiosFW"; }
         if (itm.ToUpper().Contains("P1S")) { info += " // PSD Safety opt brd FW"; }

         if (itm.ToUpper().Contains("P1C")) { info += " // PSD ClosedLoopNiosFW NEW"; }
         if (itm.ToUpper().Contains("P1I")) { info += " // PSD fieldbus FW NEW"; }
         if (itm.ToUpper().Contains("P1F")) { info += " // PSD FPGA design NEW";}
         if (itm.ToUpper().Contains("P1N")) { info += " // PSD MainFW SRAM NEW"; }
         if (itm.ToUpper().Contains("P1M")) { info += " // PSD MainFW DDR2 NEW"; }

         if (itm.ToUpper().Contains("P1L")) { info += " // PSD FW Variant list"; }
         if (itm.ToUpper().Contains("P1H")) { info += " // PSD whitelist"; }

         if (itm.ToUpper().Contains("P1O12")) { info += " // PSD IOBoard boot file"; }
         // The IO board firmware file enables each command 25 menu only if identification reported
         // that board; theODI must therefore be set before listing.
         if (itm.ToUpper().Contains("P1O11")) { info += " // PSD IOBoard firmware file"; theDlg.menCmd25_OPT1.Enabled = theODI.PSD_HasIOBoard1; theDlg.menCmd25_OPT2.Enabled = theODI.PSD_HasIOBoard2; }
         if (itm.ToUpper().Contains("OBJDIR.BIN")) { info += " // PSD configuration file (objects)"; }

         if (itm.ToUpper().Contains("RETAIN.BIN")) { info += " // PSD retain data"; }

         if (itm.ToUpper().Contains("EVENTOLD.BIN")) { info += " // PSD event data (oldfile)"; }
         if (itm.ToUpper().Contains("EVENTACT.BIN")) { info += " // PSD event history (actfile)"; }

         if (itm.ToUpper().Contains("EVENTOLD.BIN")) { info += " // PSD event history (oldfile)"; }
         if (itm.ToUpper().Contains("ERRORACT.BIN")) { info += " // PSD error history (actfile)"; }
         if (itm.ToUpper().Contains("ERROROLD.BIN")) { info += " // PSD error history (oldfile)"; }
         return info;
      }
      #endregion
      #region TCPgetdiritem
      /// <summary>
      /// Writes the folder to subindex 3 and command value 8 to subindex 2, then reads the first
      /// entry from subindex 5. Any failed step returns false with itm empty.
      /// </summary>
      private bool TCP_PSD_GetFirstDirItem(string workingfolder, out string itm)
      {
         itm = "";
         var cmd = theTcpCore.TCP_DoWrObj2(FileSystemIdx, 3, workingfolder);
         if (cmd == false) return false;
         cmd = theTcpCore.TCP_DoWrObj2(FileSystemIdx, 2, "8");
         if (cmd == false) return false;
         // The answer text is the entry name; callers read an empty answer as the end of the
         // listing.
         var cmd2 = theTcpCore.TCP_DoRdObj(FileSystemIdx, 5);
         if (!cmd2.AnswerIsValid) return false;
         itm = cmd2.Answer;
         return true;
      }

      /// <summary>
      /// Same start of a listing, but uses command value 136 and polls the device with
      /// TCP_WaitForReadyAndOrSuccess up to maxtries times before reading the entry.
      /// </summary>
      private bool TCP_PSD_GetFirstDirItem2_(string workingfolder, out string itm, int maxtries = 10)
      {
         itm = "";
         var cmd = theTcpCore.TCP_DoWrObj2(FileSystemIdx, 3, workingfolder);
         if (cmd == false) return false;

         var cmd0 = theTcpCore.TCP_DoWrObj(FileSystemIdx, 2, "136");
         if (cmd0.AnswerIsValid == false) return false;

         if (theTcpCore.TCP_WaitForReadyAndOrSuccess(maxtries) == false) return false;

         var cmd1 = theTcpCore.TCP_DoRdObj(FileSystemIdx, 5);
         if (!cmd1.AnswerIsValid) return false;
         itm = cmd1.Answer;
         return true;         
      }


      /// <summary>
      /// Sends command value 9 and reads the following entry from subindex 5, continuing the
      /// listing begun by TCP_PSD_GetFirstDirItem.
      /// </summary>
      private bool TCP_PSD_GetNextDirItem(out string itm)
      {
         itm = "";
         var cmd = theTcpCore.TCP_DoWrObj2(FileSystemIdx, 2, "9");
         if (cmd == false) return false;
         var cmd2 = theTcpCore.TCP_DoRdObj(FileSystemIdx, 5);
         if (!cmd2.AnswerIsValid) return false;
         itm = cmd2.Answer;
         return true;
      }

      /// <summary>
      /// Counterpart of TCP_PSD_GetFirstDirItem2_: command value 137, then the same ready wait
      /// before reading subindex 5.
      /// </summary>
      private bool TCP_PSD_GetNextDirItem2_(out string itm, int maxtries = 10)
      {
         itm = "";
         var cmd = theTcpCore.TCP_DoWrObj(FileSystemIdx, 2, "137");
         if (cmd.AnswerIsValid == false) return false;

         if (theTcpCore.TCP_WaitForReadyAndOrSuccess(maxtries) == false) return false;

         var cmd2 = theTcpCore.TCP_DoRdObj(FileSystemIdx, 5);
         if (!cmd2.AnswerIsValid) return false;
         itm = cmd2.Answer;
         return true;

      }
      #endregion
      #region FileActions

      //reload working folder listview new from PSD
      private void ACT_PSD_RefreshWorkingFolder()
      {
         theDlg.GUI_SetStatus("Refresh PSD working folder");
         // Stops before anything is cleared if the device does not answer a ping called with 2000,
         // so the old list stays visible.
         if (theTcpCore.TCP.PING_To_PSD(2000) == false)
         {
            theDlg.GUI_SetStatus("Ping to PSD failed !");
            return;
         }
         // Identification runs only while theODI is null; the result is kept even when its data is
         // not valid, so later refreshes skip this step.
         if (theODI == null)
         {
            var odi = new PSD_Tcp_UL_OnlineDeviceIdenfication(theTcpCore);
            theODI = odi.DO_OnlineDeviceIdentification(false);
            if (theODI.ODI_DataValid)
            {
               theDlg.lblOrderCode.Text = theODI.PSD_OrderCode;
               theDlg.menIOBoard.Enabled = theODI.PSD_HasIOBoard;
               theDlg.menCmd25_OPT1.Enabled = false;
               theDlg.menCmd25_OPT2.Enabled = false;
               if (PLC__Sleep_is_ON) { theDlg.lblOrderCode.BackColor = Color.Yellow; }
               else { theDlg.lblOrderCode.BackColor = Color.LightGreen; }
            }
         }
         // Environment.TickCount gives the elapsed milliseconds shown in lblRefreshInfo.
         int tt = Environment.TickCount;  //measure needed time
         GUI_SetWorkingFolder();
         theDlg.lvRight.Items.Clear();      // clear listview
         // The ".." row is added only below the root, where ACT_PSD_DblClicItm can step up.
         if (workingFolderPSD != "")
         {
            GUI_AddNewItem("..");
         }
         string t;
         // The progress bar counts one step per listed entry against defaultMaxTries.
         PSD_core.WT.ValueMax = defaultMaxTries;
         PSD_core.WT.ValueAct = 0;

         // If the first read fails the list stays empty apart from "..", and the connection is
         // still closed.
         if (TCP_PSD_GetFirstDirItem(workingFolderPSD, out t) == false)
         {
            theDlg.GUI_ResetStatus();
            theTcpCore.TCP.SRV_DisConnect();
            return;
         }

         // Reads entries until the device returns an empty name or a read fails.
         while (t != "")
         {
            PSD_core.WT.ValueAct++;
            GUI_AddNewItem(t);
            if (TCP_PSD_GetNextDirItem(out t) == false) break;
         }

         theDlg.GUI_ResetStatus();
         // The connection is closed after each refresh; later actions reopen it through the core.
         theTcpCore.TCP.SRV_DisConnect();
         WT.GUI_Reset_ProgressBar();
         tt = Environment.TickCount - tt;
         theDlg.lblRefreshInfo.Text = $"Refresh {tt} ms";
      }

      // BUID A WHOLE FILE TREE ON PSD
      private void ACT_PSD_BuildTree()
      {
         // Builds the full device tree for the backup, writes the meta sections into the log and
         // either starts the upload or closes the dialog.
         theDlg.GUI_SetStatus("Refresh PSD file system");

         // Identification runs on every call here; without valid data no tree is built, and the
         // error box is skipped in batch mode.
         var odi = new PSD_Tcp_UL_OnlineDeviceIdenfication(theTcpCore);
         theODI = odi.DO_OnlineDeviceIdentification(false);
         if (!theODI.ODI_DataValid)
         {
            if(!isBatchMode)GUI_ShowError("Backup not possible", "no connection to device");
            return;
         }

         theDlg.lblOrderCode.Text = theODI.PSD_OrderCode;
         if (PLC__SleepON) { theDlg.lblOrderCode.BackColor = Color.Yellow; }
         else { theDlg.lblOrderCode.BackColor = Color.LightGreen; }

         theDlg.lblRightSide.Text = $"Backup: {theODI.PSD_OrderCode} - {theODI.SerialNumber}";
         theDlg.lblRightSide.BackColor = Color.Yellow;

         GUI_SetWorkingFolder();
         theDlg.btnRefreshPC.Visible = false;
         theDlg.lvRight.Visible = false;
         // Replaces the right list view with a new TreeView docked in the same parent.
         theDlg.tvPSD = new TreeView();
         theDlg.tvPSD.BringToFront();
         theDlg.tvPSD.Parent = theDlg.lvRight.Parent;
         theDlg.tvPSD.Dock = DockStyle.Fill;
         theDlg.tvPSD.Show();
         theDlg.tvPSD.BringToFront();

         // add log
         theDlg.lbLOG = new ListBox();
         // The left list is replaced by a log ListBox; its lines are written later to
         // BackupLog.txt, so the order of AddLine calls is the order in that file.
         theDlg.lvLeft.Visible = false;
         theDlg.lbLOG.Parent = theDlg.lvLeft.Parent;
         theDlg.lbLOG.Dock = DockStyle.Fill;
         theDlg.lbLOG.Show();
         theDlg.lbLOG.BringToFront();

         // Bracketed lines start sections, and two-argument calls add name and value entries under
         // them.
         theDlg.GUI_LOG_AddLine("[META]");
         theDlg.GUI_LOG_AddLine("BrinoTro", DorveRel.PSD_core.PSD_ServoManager_Version);
         theDlg.GUI_LOG_AddLine("Backup", DateTime.Now.ToString());
         theDlg.GUI_LOG_AddLine("User", Environment.UserName);
         theDlg.GUI_LOG_AddLine("Machine", Environment.MachineName);
         theDlg.GUI_LOG_AddLine("OrderCode", theODI.PSD_OrderCode);
         theDlg.GUI_LOG_AddLine("SerialNumber", theODI.SerialNumber);
         theDlg.GUI_LOG_AddLine("DateOfProduction", theODI.DateOfProduction);
         theDlg.GUI_LOG_AddLine("FirmwareVersion", theODI.FW_VersionSTR);
         theDlg.GUI_LOG_AddLine("Bootloader", theODI.BL_VersionSTR);
         theDlg.GUI_LOG_AddLine("ExecutionTime", theODI.ExecutionTime.ToString());

         theDlg.GUI_LOG_AddLine();
         // One section per EEPROM module, written by BU_E2PromData.
         BU_E2PromData("[PAC]", theODI.PACdata);
         BU_E2PromData("[PAP]", theODI.PAPdata);
         BU_E2PromData("[PAO1]", theODI.PAO1data);
         BU_E2PromData("[PAO2]", theODI.PAO2data);

         // The safety board section is written only when that module's data is valid.
         if (theODI.SOBmodul.DataValid)
         {
            theDlg.GUI_LOG_AddLine();
            theDlg.GUI_LOG_AddLine("[SOB]");
            theDlg.GUI_LOG_AddLine("FirmwareVersion", theODI.SOBmodul.FWversionstr);
            theDlg.GUI_LOG_AddLine("PartNo", theODI.SOBmodul.PartNo);
            theDlg.GUI_LOG_AddLine("SerialNo", theODI.SOBmodul.SerialNo);
            theDlg.GUI_LOG_AddLine("TypeNo", theODI.SOBmodul.TypeNo);
         }

         // read remote file tree
         string t;
         // Every root entry is added as a folder node and kept for the recursive walk; root-level
         // files are not put into theUploadList.
         List<TreeNode> tnlist = new List<TreeNode>();   // store pathes of subdirs
         TreeNode tn;
         if (TCP_PSD_GetFirstDirItem(workingFolderPSD, out t) == false)
         {
            theDlg.GUI_ResetStatus();
            theTcpCore.TCP.SRV_DisConnect();
            return;
         }

         while (t != "")
         {
            PSD_core.WT.ValueAct++;
            tn = theDlg.tvPSD.Nodes.Add(t);
            tn.Tag = dirType;
            tnlist.Add(tn);
            if (TCP_PSD_GetNextDirItem(out t) == false) break;
         }
         // The root listing is finished and the connection closed before any subfolder is listed.
         theTcpCore.TCP.SRV_DisConnect();

         // let the function call itself   
         foreach (TreeNode node in tnlist)
         {
            // Each call lists one folder, adds its files to theUploadList and recurses into its
            // subfolders.
            ACT_DIR_PSD_GetFolderInfo(node, workingFolderPSD, node.Text);
         }

         theDlg.tvPSD.ExpandAll();

         // ask user if there should be an upload
         int fileno = theUploadList.Count;
         // DetectedFiles counts theUploadList, i.e. files below the root folders.
         theDlg.GUI_LOG_AddLine("[BACKUP]");
         theDlg.GUI_LOG_AddLine("DetectedFiles", fileno.ToString());
         theDlg.GUI_ResetStatus();
         // Batch mode starts the upload without a prompt; otherwise only a Yes answer does.
         if (isBatchMode)
         {
            StartTick = Environment.TickCount;
            theDlg.StartTimer(BackupActionType.PSD_UploadFiles);
         }
         else
         {
            if (GUI_ShowConfirmation("Create Backup", $"Upload {fileno} files from PSD ?") == DialogResult.Yes)
            {
               StartTick = Environment.TickCount;
               theDlg.StartTimer(BackupActionType.PSD_UploadFiles);
            }
            else
            {
               // On No the break is logged, the dialog is re-enabled and closed, and no files are
               // uploaded.
               theDlg.GUI_LOG_AddLine("Userbreak", "true");
               theDlg.Enabled = true;
               theDlg.Close();
            }
         }


      }
      
      /// <summary>
      /// Writes one EEPROM module as a log section; Valid is the text "true" or "false" from
      /// DataValid.
      /// </summary>
      private void BU_E2PromData(string modul, PSD_E2prom_ModulData data)
      {
         theDlg.GUI_LOG_AddLine();
         theDlg.GUI_LOG_AddLine(modul);
         string okstr = "false";
         if (data.DataValid) okstr = "true";
         theDlg.GUI_LOG_AddLine("Valid", okstr);
         theDlg.GUI_LOG_AddLine("ID_CODE", data.IdCode);
         theDlg.GUI_LOG_AddLine("Rxxx", data.Rxxx.ToString());
         theDlg.GUI_LOG_AddLine("DateOfProduction", data.DateOfProduction);
         theDlg.GUI_LOG_AddLine("SerialNumber", data.SerialNumber);
         theDlg.GUI_LOG_AddLine("E2data", data.E2Data);
      }
      /// <summary>
      /// Uploads every collected file into the backup folder, writes the log, zips the folder,
      /// optionally copies the zip for batch mode and deletes the folder. Skipped or failed files
      /// are counted in errors.
      /// </summary>
      private void ACT_PSD_UploadFiles()
      {
         // The window title is used as a progress bar of ">" marks and restored at the end.
         string tmp = theDlg.Text;
         int errors = 0;
         theDlg.GUI_SetStatus("Upload files from PSD");
         theDlg.GUI_LOG_AddLine();
         theDlg.GUI_LOG_AddLine("[UPLOAD]");
         string newdir;
         int cnt = 0;
         theDlg.Text = "Backup Upload: ";
         foreach (PSD_fileitem tmpitm in theUploadList)
         {
            newdir = Path.Combine(pathBackup, tmpitm.Dir);
            string PSDfilepath = Path.Combine(tmpitm.Dir, tmpitm.FileName);
            string PCsavepath = Path.Combine(newdir, tmpitm.FileName);
            // Accepts a target folder equal to or below pathBackup and a file path below that
            // folder; anything that resolves elsewhere, e.g. a Dir with "..\" segments leaving the
            // backup folder, is counted as an error and skipped.
            if (!PC_IsInsideFolder(pathBackup, newdir) && !string.Equals(Path.GetFullPath(newdir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar), Path.GetFullPath(pathBackup).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar), StringComparison.OrdinalIgnoreCase)
               || !PC_IsInsideFolder(newdir, PCsavepath))
            {
               errors++;
               continue;
            }
            if (!Directory.Exists(newdir)) { Directory.CreateDirectory(newdir); }
            theDlg.GUI_SetStatus($"Upload: {PSDfilepath} -> {PCsavepath}");
            var psdul = new PSD_Tcp_UL_File(PSDfilepath, PCsavepath, theTcpCore);
            // Progress from the transfer goes to the dialog only during this upload; the callback
            // is cleared after each file.
            theTcpCore.GUI_Show_Progress = theDlg.GUI_ShowProgress;

            // cnt counts only files that passed the path check, so UPLOAD section numbers skip
            // rejected entries.
            cnt++;
            if (psdul.DO__FileUpload() == true)
            {
            }
            else { errors++; }

            // One ">" per attempted file in the title.
            theDlg.Text = theDlg.Text + ">";
            theDlg.Update();

            // add log
            try
            {
               // Log failures for one file are swallowed so the loop goes on with the next file.
               theDlg.GUI_LOG_AddLine();
               theDlg.GUI_LOG_AddLine($"[UPLOAD{cnt}]");
               theDlg.GUI_LOG_AddLine("source", PSDfilepath);
               theDlg.GUI_LOG_AddLine("target", PCsavepath);
               theDlg.GUI_LOG_AddLine("crc", psdul.mycrc.ToString("X"));
               theDlg.GUI_LOG_AddLine("crcOK", psdul.CRC_isOK.ToString());
               theDlg.GUI_LOG_AddLine("size", psdul.SizeOfFile.ToString());
               theDlg.GUI_LOG_AddLine("time_ms", psdul.StopTime.ToString());
            }
            catch { /* DO NOTHING */ }

            // Each file upload ends with a disconnect, so every file starts with a fresh
            // connection.
            theTcpCore.GUI_Show_Progress = null;
            theTcpCore.TCP.SRV_DisConnect();
         }

         // Time since StartTick, which was set when the upload was triggered.
         int usedTime = Environment.TickCount - StartTick;
         theDlg.GUI_LOG_AddLine();
         theDlg.GUI_LOG_AddLine("[RESULT]");
         theDlg.GUI_LOG_AddLine("used", usedTime.ToString());

         // The log file is written into the backup folder before zipping so it ends up in the
         // archive.
         StreamWriter sw = new StreamWriter(Path.Combine(pathBackup, "BackupLog.txt"), false, System.Text.Encoding.Default);
         foreach (var line in theDlg.lbLOG.Items)
         {
            sw.WriteLine(line.ToString());
         }
         sw.Close();

         // zip folder
         c7Zipper cz = new c7Zipper();
         // The zip sits next to the backup folder, e.g. "...\Backup\SB<time>.zip".
         string destname = pathBackup + ".zip";
         cz.DO_ZipFolder(pathBackup, destname, true);
         theDlg.GUI_ResetStatus();

         // DELETE SAVED FILES AFTER COPING TO CUSTOMER PATH
         try
         {
            if (isBatchMode)
            {
               // In batch mode the zip is copied, overwriting, to the path from the batch
               // settings.
               File.Copy(destname, PSD_core.PSD_BatchMode.ThePa1, true);
            }
            // The folder is deleted only when its path contains "Backup"; the zip is kept.
            if (pathBackup.Contains("Backup"))
            {
               Directory.Delete(pathBackup, true);
            }
         }
         catch (Exception ex)
         {
            GUI_ShowError("Backup function 1", ex.Message, 5);
         }
         theDlg.Text = tmp;
         // The label shows whole seconds by integer division, e.g. 12345 ms gives "12s".
         if (errors < 1)
         {
            theDlg.lblRightSide.Text = $"Backup OK !  {usedTime / 1000}s";
            theDlg.lblRightSide.BackColor = Color.LightGreen;
         }
         else
         {
            theDlg.lblRightSide.Text = $"Backup ERROR {errors} !  {usedTime / 1000}s";
            theDlg.lblRightSide.BackColor = Color.LightYellow;
         }
         theDlg.Enabled = true;
         // Batch mode closes the dialog itself; interactive mode leaves it open with the result.
         if (isBatchMode) { theDlg.Close(); }
      }

      /// <summary>
      /// Double click on the right pane: a folder is entered, ".." steps up, files do nothing.
      /// </summary>
      private void ACT_PSD_DblClicItm()
      {
         try
         {
            string ItmName;
            lvi = theDlg.LVR_GetSelectedItem();
            if (lvi != null)
            {
               ItmName = lvi.Text;   // read only the texts
               // Column 2 holds the folder marker only for folders; ".." has its own text there
               // and is handled below.
               string ItmType = lvi.SubItems[2].Text;
               if (ItmType == dirType)
               {
                  WF_AddFolder(ItmName);
                  ACT_PSD_RefreshWorkingFolder();
                  return;
               }
               if (ItmName == "..")
               {
                  // GetDirectoryName removes the last part, e.g. "fw\sub" becomes "fw" and "fw"
                  // becomes the empty root.
                  workingFolderPSD = Path.GetDirectoryName(workingFolderPSD);
                  ACT_PSD_RefreshWorkingFolder();
               }
            }
         }
         catch (Exception ex)
         {
            Debug.WriteLine(ex.Message);
         }

      }

      /// <summary>
      /// on dbl click wofi
      /// </summary>
      private void ACT_PC_DblClicItm()
      {
         try
         {
            string ItmName;
            lvi = theDlg.LVL_GetSelectedItem();
            if (lvi != null)
            {
               ItmName = lvi.Text;   // read only the texts
               // Left-pane rows keep the folder marker in column 1, and the ".." row has it too.
               string ItmType = lvi.SubItems[1].Text;
               // step up
               if (ItmName == "..")
               {
                  // ".." must be tested before the folder marker check, because ".." also carries
                  // that marker and would otherwise be joined as a subfolder name.
                  DirectoryInfo di = new DirectoryInfo(workingFolderPC);
                  DirectoryInfo dip = di.Parent;
                  GUI_SetWorkingFolderPC(dip.FullName);
                  return;
               }
               if (ItmType == dirType)
               {
                  GUI_SetWorkingSubFolderPC(ItmName);
                  return;
               }
            }
         }
         catch (Exception ex)
         {
            Debug.WriteLine(ex.Message);
         }
      }

      /// <summary>
      /// True unless the item is null, has no column 2 or shows the folder marker there.
      /// </summary>
      bool ITM_IsFile(ListViewItem itm)
      {
         if (itm == null) return false;
         string tmp = "";
         try
         {
            // The column is read from the field lvi; every caller here sets lvi to the same item
            // before calling.
            tmp = lvi.SubItems[2].Text;
         }
         catch { return false; }
         if (tmp == dirType) return false;
         return true;
      }

      /// <summary>
      /// Enables the right context menu only for a selected file.
      /// </summary>
      private void ACT_PSD_SelectIndexChanged()
      {
         lvi = theDlg.LVR_GetSelectedItem();
         // Disabled first, so any selection that is not a file leaves the menu off.
         theDlg.CM_Right(false);
         if (lvi != null)
         {
            try
            {
               lvi = theDlg.lvRight.SelectedItems[0];
               if (ITM_IsFile(lvi))
               {
                  theDlg.CM_Right(true);
               }
            }
            catch (Exception ex)
            {
               Debug.WriteLine(ex.Message);
            }
         }
      }

      /// <summary>
      /// Enables the left context menu only when the selected name exists as a file in the PC
      /// folder; folders and ".." fail FileInfo.Exists.
      /// </summary>
      private void ACT_PC_SelectIndexChanged()
      {
         lvi = theDlg.LVL_GetSelectedItem();
         if (lvi != null)
         {
            try
            {
               string ItmName = lvi.Text;   // read only the texts
               string ItmType = lvi.SubItems[1].Text;
               theDlg.CM_Left(false);

               FileInfo fi = new FileInfo(Path.Combine(workingFolderPC, ItmName));
               if (fi != null)
               {
                  if (fi.Exists)
                  {
                     theDlg.CM_Left(true);
                  }
               }
            }
            catch (Exception ex)
            {
               Debug.WriteLine(ex.Message);
            }
         }
      }

      /// <summary>
      /// Deletes the selected device file after confirmation and relists the folder; folders are
      /// not deleted. Returns true whenever an item was selected.
      /// </summary>
      private bool ACT_PSD_DeleteFile()
      {
         lvi = theDlg.LVR_GetSelectedItem();
         if (lvi == null) { return false; }
         string delpath = WF_GetPath(lvi.Text);

         theDlg.GUI_SetStatus($"Delete {delpath}");
         if (ITM_IsFile(lvi))
         {
            if (theTcpCore.GUI_ShowConfirmation("Do you want to delete file ?", delpath) == DialogResult.Yes)
            {
               theTcpCore.TCP_DoFileDelete(delpath);
               ACT_PSD_RefreshWorkingFolder();
            }
         }

         theDlg.GUI_ResetStatus();
         return true;
      }
      /// <summary>
      /// Deletes the selected PC file after confirmation; returns false when the file does not
      /// exist.
      /// </summary>
      private bool ACT_PC_DeleteFile()
      {
         FileInfo fi = new FileInfo(ACT_PC_GetSelectedFilePath());
         if (fi == null) return false;
         if (fi.Exists == false) return false;
         if (theTcpCore.GUI_ShowConfirmation("Do you want to delete file ?", fi.FullName) == DialogResult.Yes)
         {
            fi.Delete();
            ACT_PC_RefreshWorkingFolder();
         }
         return true;
      }
      private void ACT_PC_RefreshWorkingFolder()
      {
         theDlg.lvLeft.Items.Clear();

         // An empty or missing folder opens the picker. The picker refreshes the list itself on OK,
         // and on cancel the list stays empty.
         if (workingFolderPC == null || workingFolderPC == "") { ACT_PC_SelectWorkingFolder(); return; }
         if (!Directory.Exists(workingFolderPC)) { ACT_PC_SelectWorkingFolder(); return; }
         theDlg.GUI_SetStatus($"refresh {workingFolderPC} .. ");

         // The ".." row appears only when a parent exists and not in backup mode, which keeps the
         // backup pane on its own folder.
         DirectoryInfo di = new DirectoryInfo(workingFolderPC);
         DirectoryInfo dip = di.Parent;
         if (dip != null)
         {
            if (!doFileBackup)
            {
               lvi = theDlg.lvLeft.Items.Add("..");
               lvi.SubItems.Add(dirType);
               lvi.SubItems.Add("parent dir");
            }
         }

         // Folders are listed before files; folder rows carry only the marker in column 1.
         DirectoryInfo[] dirsub = di.GetDirectories();
         foreach (DirectoryInfo tmp in dirsub)
         {
            lvi = theDlg.lvLeft.Items.Add(tmp.Name);
            lvi.SubItems.Add(dirType);
         }

         // File rows carry size in bytes in column 1 and last write time in column 2.
         FileInfo[] files = di.GetFiles();
         foreach (FileInfo tmp in files)
         {
            lvi = theDlg.lvLeft.Items.Add(tmp.Name);
            lvi.SubItems.Add(tmp.Length.ToString());
            lvi.SubItems.Add(tmp.LastWriteTime.ToString());
         }

         theDlg.GUI_ResetStatus();
      }


      /// <summary>
      /// On OK the choice is shown, saved to the INI file and listed; on cancel nothing changes.
      /// </summary>
      private void ACT_PC_SelectWorkingFolder()
      {
         FolderBrowserDialog fbd = new FolderBrowserDialog();
         fbd.Description = "Select Folder";
         fbd.SelectedPath = workingFolderPC;
         DialogResult dr = fbd.ShowDialog();
         if (dr == DialogResult.OK)
         {
            workingFolderPC = fbd.SelectedPath;
            GUI_SetWorkingFolderPC();
            ACT_PC_RefreshWorkingFolder();
         }
      }


      #endregion

      #region PSD<->PC
      /// <summary>
      /// Copies the selected device file into the PC folder under the same name; show opens it
      /// afterwards.
      /// </summary>
      private void ACT_PSD_PC_FileUpload(bool show)
      {
         ListViewItem lvi;
         lvi = theDlg.LVR_GetSelectedItem();
         if (lvi == null) { return; }
         string PSDfilepath = Path.Combine(workingFolderPSD, lvi.Text);
         string PCsavepath = Path.Combine(workingFolderPC, lvi.Text);
         // Rejects names that would resolve outside the PC folder, e.g. one containing "..\",
         // before any transfer starts.
         if (!PC_IsInsideFolder(workingFolderPC, PCsavepath))
         {
            theTcpCore.GUI_ShowError("Upload not possible", $"{Environment.NewLine}{lvi.Text}");
            return;
         }

         if (File.Exists(PCsavepath))
         {
         }

         theDlg.GUI_SetStatus($"Upload: {PSDfilepath} -> {PCsavepath}");
         // Transfer from device to PC; the PC list is reloaded afterwards so the new file appears.
         var PSDmethod = new PSD_Tcp_UL_File(PSDfilepath, PCsavepath, theTcpCore);
         theTcpCore.GUI_Show_Progress = theDlg.GUI_ShowProgress;
         PSDmethod.DO__FileUpload();
         ACT_PC_RefreshWorkingFolder();
         theTcpCore.GUI_Show_Progress = null;
         theTcpCore.TCP.SRV_DisConnect();
         theDlg.lblULspeedPSD.Text = PSDmethod.UL_Speed();

         if (show)
         {
            // Opens the file with xdg-open on Unix and otherwise hands the path to Process.Start;
            // errors are only written to debug output.
            try { if (Environment.OSVersion.Platform == PlatformID.Unix) Process.Start("xdg-open", "\"" + PCsavepath + "\""); else Process.Start(PCsavepath); } catch (Exception ex) { Debug.WriteLine(ex.Message); }
         }
         theDlg.GUI_ResetStatus();
      }

      /// <summary>
      /// Copies the selected PC file into the current device folder under the same file name.
      /// </summary>
      private void ACT_PC_PSD_FileDownload()
      {
         string filesource = ACT_PC_GetSelectedFilePath();
         string filetarget = Path.Combine(workingFolderPSD, Path.GetFileName(filesource));
         FileInfo fi = new FileInfo(filesource);
         if (!fi.Exists) return;

         theDlg.GUI_SetStatus($"Download: {filesource} -> {filetarget}");
         var PSDmethod = new PSD_Tcp_DL_File(filesource, filetarget, theTcpCore);
         theTcpCore.GUI_Show_Progress = theDlg.GUI_ShowProgress;
         // The device list is reloaded only after a successful download; the speed label is
         // updated either way.
         if (PSDmethod.DO_DL_File(1) == true)
         {
            ACT_PSD_RefreshWorkingFolder();
         }
         theTcpCore.GUI_Show_Progress = null;
         theDlg.lblDLspeedPSD.Text = PSDmethod.DL_Speed();
         theTcpCore.TCP.SRV_DisConnect();
         theDlg.GUI_ResetStatus();
      }

      /// <summary>
      /// Returns the selected left item joined to the PC folder, or an empty string when nothing is
      /// selected.
      /// </summary>
      private string ACT_PC_GetSelectedFilePath()
      {
         string ret = "";

         ListViewItem lvi;
         lvi = theDlg.LVL_GetSelectedItem();
         if (lvi == null)
         {
            return ret;
         }
         try
         {
            ret = Path.Combine(workingFolderPC, lvi.Text);
         }
         catch (Exception ex)
         {
            Debug.WriteLine(ex.Message);
         }
         return ret;
      }

      /// <summary>
      /// Shows size and CRC-32 of the selected PC file; the whole file is read into memory first.
      /// </summary>
      private void ACT_PC_FileCrcCalc()
      {
         string fp = ACT_PC_GetSelectedFilePath();
         FileInfo fi = new FileInfo(fp);
         if (!fi.Exists) return;

         byte[] buffer = File.ReadAllBytes(fp);
         uint crc = PSD_Crc32.Compute(buffer);

         // The CRC is printed as eight hex digits, e.g. 0x1A2B shows as "00001A2B".
         string txt = $"{Path.GetFileName(fp)}{Environment.NewLine}Size {fi.Length} bytes{Environment.NewLine}CRC {crc:X8}";
         theTcpCore.GUI_ShowInfo("Fileinfo: " + fp, txt);
      }

      #endregion
      #region common features

      /// <summary>
      /// Creates a subfolder of the backup folder; any error is ignored.
      /// </summary>
      private void ACT_DIR_CreateBackupDir(string subdir)
      {
         try
         {
            Directory.CreateDirectory(Path.Combine(pathBackup, subdir));
         }
         catch { }
      }

      /// <summary>
      /// Lists one device folder into a tree node, collects its files in theUploadList and recurses
      /// into its subfolders depth first.
      /// </summary>
      private void ACT_DIR_PSD_GetFolderInfo(TreeNode tn, string workingfolder, string subdir)
      {
         List<TreeNode> tnlist = new List<TreeNode>();   // store pathes of subdirs
         string fldr;
         // The first call passes workingFolderPSD, which backup mode never assigns, so fldr is the
         // bare name; deeper calls prefix the parent, e.g. "fw" then "fw/sub".
         if (workingfolder == null) { fldr = subdir; }
         else { fldr = $"{workingfolder}/{subdir}"; }
         theDlg.GUI_SetStatus("Refresh PSD folder: " + fldr);

         string t;
         if (TCP_PSD_GetFirstDirItem(fldr, out t) == false)
         {
            theDlg.GUI_ResetStatus();
            theTcpCore.TCP.SRV_DisConnect();
            return;
         }

         // Same dot rule as the list view: a name with a dot is a file, any other name a folder.
         while (t != "")
         {
            TreeNode tn2;
            if (t.Contains("."))
            {
               // The file is queued with the folder path used for this listing, which later
               // becomes its subfolder in the backup.
               theUploadList.Add(new PSD_fileitem(fldr, t));
               tn2 = tn.Nodes.Add(GUI_AddFileInfo(t));
               tn2.Tag = fileType;
            }
            else
            {
               tn2 = tn.Nodes.Add(t);
               tn2.Tag = dirType;
               tnlist.Add(tn2);
            }
            if (TCP_PSD_GetNextDirItem(out t) == false) break;
         }
         // This folder's listing is finished and the connection closed before any subfolder is
         // listed, so each first and next sequence runs without another listing in between.
         theTcpCore.TCP.SRV_DisConnect();
         theDlg.GUI_ResetStatus();

         foreach (TreeNode node in tnlist)
         {
            ACT_DIR_PSD_GetFolderInfo(node, fldr, node.Text);
         }
      }

      /// <summary>
      /// Sends command 25 to copy the selected IO board firmware to board 1 or 2 after
      /// confirmation, then asks for a reboot.
      /// </summary>
      private bool ACT_PSD_CMD25_Copy_IOB_FW_toBoard(int iobno)
      {
         lvi = theDlg.LVR_GetSelectedItem();
         if (lvi == null) { return false; }
         string FilePath = WF_GetPath(lvi.Text);
         // The lower-cased path must contain this fragment, so the file has to sit in a folder
         // named "fw", e.g. "fw\P1O11000.BIN".
         string nam = "fw\\p1o11000.bin";
         if (FilePath.ToLower().Contains(nam) == false)
         {
            theTcpCore.GUI_ShowError("Wrong filetype", $"{Environment.NewLine}{FilePath}{Environment.NewLine}Could not execute command 25");
            return false;
         }

         string txt = $"Copy {FilePath} to IOBoard {iobno} via CMD25";
         theDlg.GUI_SetStatus(txt);
         if (ITM_IsFile(lvi))
         {
            if (theTcpCore.GUI_ShowConfirmation("Do you want to start process ?", txt) == DialogResult.Yes)
            {
               Stopwatch sw = new Stopwatch();
               sw.Start();
               // Board number 2 is passed as true and any other number as false.
               theTcpCore.TCP_DoCopyIOBoardFirmware(FilePath, iobno == 2);
               sw.Stop();
               string txt2 = $"{Environment.NewLine}Copy time: {sw.ElapsedMilliseconds} ms" + $"{Environment.NewLine} Please reboot PSD";
               theTcpCore.GUI_ShowInfo($"{txt}", txt2);
            }
         }

         theDlg.GUI_ResetStatus();
         return true;
      }

      /// <summary>
      /// Copies the bootloader to NOR with command 135 after confirmation, timed with a Stopwatch.
      /// </summary>
      private bool ACT_PSD_CMD135_Copy_BOOT_to_NOR()
      {
         lvi = theDlg.LVR_GetSelectedItem();
         if (lvi == null) { return false; }
         string FilePath = WF_GetPath(lvi.Text);
         // The selected path must contain "fw\boot.bin" in lower case; otherwise an error box is
         // shown and false is returned.
         string nam = "fw\\boot.bin";
         if (FilePath.ToLower().Contains(nam) == false)
         {
            theTcpCore.GUI_ShowError("Wrong filetype", $"{Environment.NewLine}{FilePath}{Environment.NewLine}Could not execute command 135");
            return false;
         }

         string txt = $"Copy {FilePath} to NOR via CMD 135";
         theDlg.GUI_SetStatus(txt);
         if (ITM_IsFile(lvi))
         {
            if (theTcpCore.GUI_ShowConfirmation("Do you want to start process ?", txt) == DialogResult.Yes)
            {
               Stopwatch sw = new Stopwatch();
               sw.Start();
               PSD_Tcp_DL_Fwp2 fwp2 = new PSD_Tcp_DL_Fwp2(theTcpCore);
               // The call takes no file path; the selected file only decides through the check
               // above whether it runs.
               fwp2.TCP_PSD_CopyBootFile2NOR();
               sw.Stop();
               string txt2 = $"{Environment.NewLine}Copy time: {sw.ElapsedMilliseconds} ms" + $"{Environment.NewLine} Please reboot PSD";
               theTcpCore.GUI_ShowInfo($"{txt}", txt2);
            }
         }

         theDlg.GUI_ResetStatus();
         return true;
      }
      #endregion

   }
}
