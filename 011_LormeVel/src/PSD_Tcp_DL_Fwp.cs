/*
 * Downloads a PSD firmware package to a connected device over TCP and logs each step to a text
 * file beside the package's temp folder. DO_Download builds a frmTreeDlg through
 * GUI_FillSummaryDialog, which has the user pick a package zip, opens it through the project,
 * identifies the device online and rejects a powered device. The dialog's start button then calls
 * DO_FWPDownload, which runs DO_FWP_Download_v2. That method identifies the device again, compares
 * the bootloader versions in the device's and the package's Version.txt, and updates the
 * bootloader if they differ. It then transfers the boot2, iSRAM, FPGA, FbiFwESC, Clc4Psd and
 * version files, either as .new files that are activated or renamed (secure mode) or by direct
 * overwrite (copy method). The steps share dlErrorCnt, the sourceFile/targetFile fields, theCRC
 * and LogFile, so one counted error makes every later step report failure.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.Text;

using DorveRel;
using System.Threading;

namespace LormeVel
{
    // ----------------------------
    /// <summary> 
    /// PSD DSP Firmware package download 
    /// </summary> 
    // ----------------------------
    public class PSD_Tcp_DL_Fwp
    {
        /// <summary>
        /// Shared TCP link for every identification, transfer, rename and object write; SetResult
        /// and SetError close its connection.
        /// </summary>
        PSD_Tcp_Core theTcpCore;
        private PSD_CFG_Core theCfgCore;
        /// <summary>
        /// Filled by SetError; GUI_ShowError puts ErrorMessage1 and ErrorMessage2 on the second and
        /// third lines of its message box.
        /// </summary>
        public string ErrorMessage1;
        public string ErrorMessage2;

        /// <summary>
        /// Last status text set by GUI_ShowStatus, which only stores it; GUI_ShowError shows it on
        /// the first line of the error box.
        /// </summary>
        private string actiontext;

        // -------------------
        public delegate void _delShowProgress(int _100percentvalue);
        public _delShowProgress guiShowProgress;

        public delegate void _delShowStatus(string _statusstring);
        public _delShowStatus guiShowStatus;


        /// <summary>
        /// Cumulative error count for the whole download. Every failing step increments it and
        /// nothing resets it after the constructor, so once any step fails IsErrorState stays true
        /// for the rest of the run.
        /// </summary>
        private int dlErrorCnt;
        private bool result;
        private int errorNo;

        public int ErrorNo
        {
            get { return errorNo; }
        }
        public bool IsErrorState
        {
            get { return dlErrorCnt > 0; }
        }


        /// <summary>
        /// Same test as IsErrorState; TCP_PSD_WrObj uses it to refuse further writes after an
        /// error.
        /// </summary>
        private bool ERR_StateActive
        {
            get { return dlErrorCnt > 0; }
        }
        private string FwpFile;
        private string LogFilePath;
        private StreamWriter LogFile;
        private string srcFWPFolder;
        /// <summary>
        /// Working fields reused by every transfer step and overwritten before each file, so
        /// GUI_AddDlError and GUI_AddOkMessage report the file of the step that just ran.
        /// </summary>
        private string sourceFile;
        private string sourceFileName;
        private string targetFile;
        private string targetRenFile;
        /// <summary>
        /// Uppercase hex CRC of the most recent transfer, written by DO_FWP_DownloadFile and read
        /// right after it by GUI_AddOkMessage.
        /// </summary>
        private string theCRC;

        private Control parentControl;
        private frmTreeDlg dlg;
        
        /// <summary>
        /// Object index of the device file system object; TCP_PSD_CopyBootFile2NOR writes several
        /// of its subindexes.
        /// </summary>
        private const int FileSystemIdx = 0x205e;



        /// <summary>
        /// Only the config core is taken here; TheProject, LogFile and the dialog are created later
        /// in DO_Download and GUI_FillSummaryDialog, so DO_Download must run before any transfer
        /// method is used.
        /// </summary>
        public PSD_Tcp_DL_Fwp(Control parent, PSD_Tcp_Core thetcpcore)
        {
            
            theTcpCore = thetcpcore;
            theCfgCore = thetcpcore.Settings.theCfgCore;

            parentControl = parent;

            Debug.WriteLine("TCP Download PSD firmware package");

            ErrorMessage1 = "";
            ErrorMessage2 = "";
            dlErrorCnt = 0;

        }

        private void GUI_ShowStatus(string s)
        {
            actiontext = s;
        }

        private void GUI_ResetStatus()
        {
        }

        PSD_ProjectContainer TheProject;

        /// <summary>
        /// Runs the whole interactive flow. The modal dialog blocks until the user closes it or
        /// until DO_FWPDownload closes it after a download. The log is also closed here because the
        /// start button may never have been pressed. LogFile is null if GUI_FillSummaryDialog
        /// returned before creating it. The return value comes from SetResult, which disconnects
        /// and returns true.
        /// </summary>
        public bool DO_Download()
        {
            dlg = new frmTreeDlg(theTcpCore);
            GUI_FillSummaryDialog(dlg);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
            }
            if (LogFile != null)
                LogFile.Close();
            return SetResult();
        }


        /// <summary>
        /// Prepares the dialog and runs every pre-check. A failing check adds a node, disables the
        /// start button and returns with del_Start unset, so no download can begin. del_Start is
        /// wired to DO_FWPDownload only after all checks pass.
        /// </summary>
        private void GUI_FillSummaryDialog(frmTreeDlg dlg)
        {
            dlg.TopMost = true;
            dlg.Text = "PSD FWP firmware package download";
            dlg.btnStart.Text = "Start firmware package download";
            dlg.chkOption1.Text = "use save mode";
            dlg.tv.ShowLines = false;
            dlg.StartPosition = FormStartPosition.CenterParent;

            dlg.tv.Nodes.Clear();

            OpenFileDialog dai = new OpenFileDialog();
            dai.Title = string.Format("Open FWP file for download", "");
            dai.AutoUpgradeEnabled = false;
            dai.InitialDirectory = PSD_core.PATH_GetInitialDir("FWP");

            dai.Filter = "fwp files (PSD1FWP*.zip)|PSD1FWP*.zip|All files (*.*)|*.*";

            // -- SELECT FILE ------------------------------------------------
            if (dai.ShowDialog() != DialogResult.OK)
            {
                // This goes into the tree directly because LogFile does not exist yet and
                // GUI_AddMessage writes to it.
                string errMsg = "FWP download cancelled !";
                GUI_ShowStatus(errMsg);
                dlg.tv.Nodes.Add(errMsg);
                dlg.btnStart.Enabled = false;
                return;
            }
            PSD_core.PATH_SetInitialDir("FWP", dai.FileName);

            FwpFile = dai.FileName;

            TheProject = theTcpCore.Settings.TheProject;
            // Open_FWPContainer returns the number of files it found in the package; a count below
            // five is rejected as a package error.
            int cntFiles = TheProject.Open_FWPContainer(FwpFile);
            if (cntFiles < 5)
            {
                string errMsg = "FWP package error !";
                GUI_ShowStatus(errMsg);
                dlg.tv.Nodes.Add(errMsg);
                dlg.btnStart.Enabled = false;
                return;
            }

            dlg.tv.Nodes.Add(string.Format("FWP file: {0} <{1} files>",
                TheProject.FWP_PackageFile, cntFiles));

            // The log sits next to the extraction folder: a temp folder ...\X gives the log file
            // ...\X.txt. It is overwritten on every run because append is false.
            LogFilePath = TheProject.FWP_TempFolder + ".txt";
            LogFile = new StreamWriter(LogFilePath, false, Encoding.Default);

            
            // Get device infos, test match
            PSD_Tcp_UL_OnlineDeviceIdenfication pUlo = new PSD_Tcp_UL_OnlineDeviceIdenfication(theTcpCore);
            // devOnl1 is the reference identity; DO_FWP_Download_v2 compares its serial number
            // with a fresh identification before writing anything.
            devOnl1 = pUlo.DO_OnlineDeviceIdentification(true);
            
            if (devOnl1.ODI_DataValid == false)
            {
                string errMsg = "Device online identification failed !";
                GUI_ShowStatus(errMsg);
                dlg.tv.Nodes.Add(errMsg);
                dlg.btnStart.Enabled = false;
                return;
            }

            // start check
            if (devOnl1.PSD_IsPowered == true)
            {
                string errMsg = "PSD is powered -> Firmware download not possible";
                GUI_ShowStatus(errMsg);
                dlg.tv.Nodes.Add(errMsg);
                dlg.btnStart.Enabled = false;
                return;
            }

            // For a build change set above 1543 (for example 1544), secure mode is preselected but
            // can still be unticked. For 1543 or lower the option is unticked and locked, so
            // DO_FWP_Download_v2 receives false and offers only the copy method.
            if (devOnl1.FirmwareBuildChangeSet > 1543)
            {
                dlg.chkOption1.Checked = true;
            }
            else
            {
                // only the unsecure FWP can be used
                string s = "Only unsecure firmware package possible";
                dlg.tv.Nodes.Add(s);
                dlg.chkOption1.Checked = false;
                dlg.chkOption1.Enabled = false;
            }
            // Assigned only after all checks pass; DO_FWPDownload clears it again so the start
            // action runs once.
            dlg.del_Start = DO_FWPDownload;
            LogFile.WriteLine("FWP - Download");
            LogFile.WriteLine("");
            LogFile.WriteLine("File:     " + FwpFile);
            LogFile.WriteLine("User:     " + Environment.UserName);
            LogFile.WriteLine("Domain:   " + Environment.UserDomainName);
            LogFile.WriteLine("Machine:  " + Environment.MachineName);
            LogFile.WriteLine("PSD SM    " + Application.ProductVersion.ToString());
            LogFile.WriteLine("GuiLib    " + PSD_core.DLL_GUILIB_GetVersion);
            LogFile.WriteLine("");
            // From here, messages go to both the tree and the log, which is now open.
            GUI_AddMessage("PSD Device Identification ok");
            GUI_AddMessage("Device name = " + devOnl1.CAN_DeviceName);
            GUI_AddMessage("Order code  = " + devOnl1.PSD_OrderCode);
            GUI_AddMessage("FW version  = " + devOnl1.CAN_SoftwareRevision);
            GUI_AddMessage("FW Build    = " + devOnl1.FW_Build);
            GUI_AddMessage("Serial      = " + devOnl1.SerialNumber);
            GUI_AddMessage("Mac ID      = " + devOnl1.ETH_MacAddress);
            GUI_AddMessage("");
        }

        /// <summary>
        /// Callers pass theCRC right after DO_FWP_DownloadFile has set it, so the line shows the
        /// CRC of the file just transferred.
        /// </summary>
        private void GUI_AddOkMessage(string filename, string crc)
        {                
            string s = string.Format("DL OK: CRC {0} - {1}", crc, filename);
            TreeNode tt = dlg.tv.Nodes.Add(s);
            dlg.tv.SelectedNode = tt;
            
            LogFile.WriteLine(s);
        }
        /// <summary>
        /// Each message becomes a tree node and is selected so the tree scrolls to the newest line,
        /// then is written to the log; LogFile must already be open.
        /// </summary>
        private void GUI_AddMessage(string s)
        {                
            TreeNode tt = dlg.tv.Nodes.Add(s);
           dlg.tv.SelectedNode = tt;
            LogFile.WriteLine(s);
        }
        private void GUI_AddMessage(string s, Color backColor)
        {
            TreeNode tt = dlg.tv.Nodes.Add(s);
            tt.BackColor = backColor;
            dlg.tv.SelectedNode = tt;
            LogFile.WriteLine(s);
        }
        /// <summary>
        /// Transfer failures are prefixed and marked red in the tree; GUI_AddRenameError below uses
        /// no colour.
        /// </summary>
        private void GUI_AddDlError(string s)
        {                
            string x = string.Format("DL error: {0}", s);
            TreeNode xx = dlg.tv.Nodes.Add(x);
            xx.BackColor = Color.Red;
            dlg.tv.SelectedNode = xx;
            LogFile.WriteLine(x);
        }
        private void GUI_AddRenameError(string s)
        {
            string x = string.Format("Rename error: {0}", s);
            TreeNode xx = dlg.tv.Nodes.Add(x);
            dlg.tv.SelectedNode = xx;
            LogFile.WriteLine(x);
        }

        /// <summary>
        /// Called through del_Start by the dialog's start button. Disabling the bottom tool strip
        /// and clearing del_Start keep the synchronous download from being started a second time.
        /// Dropping TopMost lets the result message box appear above the dialog. Closing the log
        /// and the dialog ends the ShowDialog call in DO_Download.
        /// </summary>
        public void DO_FWPDownload()
        {
            dlg.tsbottom.Enabled = false;
            dlg.del_Start = null;

            // A ticked chkOption1 selects the secure path; an unticked one leads to the copy
            // method confirmation.
            bool _result = DO_FWP_Download_v2(dlg.chkOption1.Checked);

            string fwpReport = "FWP Download: " + FwpFile;
            string fwpInfo =
                string.Format(" Successful finished ! {0}{0}Please power OFF / ON device{0}to finish firmware change", 
                Environment.NewLine);

            dlg.TopMost = false;
            if (_result == true)
            {
                theTcpCore.GUI_ShowInfo(fwpReport, fwpInfo);
            }
            else
            {
                fwpInfo = "FWP - download failed";
                theTcpCore.GUI_ShowError(fwpReport, fwpInfo);
            }

            LogFile.WriteLine(fwpReport);
            LogFile.WriteLine(fwpInfo);
            LogFile.Close();
            dlg.Close();
            SetResult();
        }


        private PSD_Online_Identification devOnl1;  // first
        private PSD_Online_Identification devOnl2;  // before last 

        /// <summary>
        /// Returns true only when no error has been counted. Secure mode writes .new files that the
        /// device activates (boot2, iSRAM) or that are renamed one by one. It returns false at the
        /// checks after the boot2/iSRAM stage, the FPGA file and the FbiFwESC file.
        /// </summary>
        bool DO_FWP_Download_v2(bool secure)
        {
            PSD_Tcp_UL_OnlineDeviceIdenfication pUlo = new PSD_Tcp_UL_OnlineDeviceIdenfication(theTcpCore);
            // The device is identified a second time right before the transfer. It must report
            // valid data, the same serial number as devOnl1 and no power, otherwise nothing is
            // written.
            devOnl2 = pUlo.DO_OnlineDeviceIdentification(true);

            if (devOnl2.ODI_DataValid == false)
            {
                GUI_AddMessage("Device identfication failed");
                return false;
            }

            if (devOnl1.SerialNumber != devOnl2.SerialNumber)
            {
                GUI_AddMessage("Device identification failed");
                return false;
            }

            if (devOnl2.PSD_IsPowered == true)
            {
                GUI_AddMessage("Device is powered");
                return false;
            }

              
            // srcFWPFolder is where LOG_IncludeVersionTxt reads the package's Version.txt.
            srcFWPFolder = TheProject.FWP_TempFolder;

            // The device's own FW\Version.txt is uploaded into the temp folder as _UL_Version.TXT
            // so its bootloader line can be compared with the package's. If the upload fails,
            // bootloaderVersionUL keeps its earlier value (null on a fresh instance), and the
            // bootloader check then warns and skips the update.
            string fp = GetFwTempFolder("_UL_Version.TXT");
            GUI_ShowStatus("Upload Versions.txt");
            PSD_Tcp_UL_File pULF = new PSD_Tcp_UL_File(
                GetFwTargetFile("Version.txt"),
                fp,
                theTcpCore);

            if (pULF.DO_ThreadFileUpload())
            {
                LOG_IncludeULVersionTxt(fp);
            }
            // Both bootloader versions must be read before TCP_DoBootLoaderDownload, which
            // compares them.
            LOG_IncludeVersionTxt();

            // The copy method needs an explicit Yes. Any other answer returns false without
            // counting an error.
            if (secure == false)
            {
                // only for test or special upgrade
                string s2 = string.Format("Do yo want to download with simple copy method ?{0} " +
                    "Yes to procceed {0} Try it on Your own risk", Environment.NewLine);

                if (PSD_core.GUI_ShowConfirmation("Confirmation download method", s2) == DialogResult.Yes)
                {
                    return DO_FWP_Download_CopyMethod();
                }

                GUI_ShowStatus("Firmware download cancelled");
                return false;
            }

            // Secure FWP download -> perform verify
            GUI_AddMessage("");
            GUI_AddMessage("  Start secure FWP download ..", Color.Yellow);

            // Runs before boot2. A bootloader failure only increments dlErrorCnt, which makes the
            // next DO_FWP_DownloadFile return false, so the boot2 branch then reports a download
            // error.
            TCP_DoBootLoaderDownload();

            // 1st boot2
            sourceFile = GetFwTempFolder("boot2.bin");
            // boot2 and iSRAM are not renamed here. Once both .new files are on the device,
            // TCP_DoActivateMainFirmwareFiles_CMD11 is sent, its return value is not used, and
            // activation is judged only by the FS-ready wait that follows.
            targetFile = "FW\\boot2.new";
            if (DO_FWP_DownloadFile(sourceFile,targetFile ) == true)
            {
                GUI_AddOkMessage(sourceFile, theCRC);

                // then iSRAM
                sourceFile = GetFwTempFolder("iSRAM.bin");
                targetFile = "FW\\ISRAM.new";
                if (DO_FWP_DownloadFile(sourceFile, targetFile) == true)
                {
                    GUI_AddOkMessage(sourceFile, theCRC);

                    GUI_ShowStatus("Activate firmware files...");
                    // wait time for bootloader idle
                    Thread.Sleep(2000);

                    theTcpCore.TCP_DoActivateMainFirmwareFiles_CMD11();

                    // BL frees the SD , but for load new normal fw file it takes more time
                    Thread.Sleep(4000);

                    if (theTcpCore.TCP_DoWaitFor_FSREADY(500, 20) == true)
                    {
                        GUI_AddMessage(" Firmware files activated");
                    }
                    else
                    {
                        GUI_AddMessage(" ERROR: Renamefunction FW not succesful");
                        dlErrorCnt++;
                    }
                }
                else
                {
                    dlErrorCnt++;
                    GUI_AddDlError(targetFile);
                }
            }
            else
            {
                dlErrorCnt++;
                GUI_AddDlError(targetFile);
            }

            // Stops before the FPGA file if the bootloader, boot2, iSRAM or activation step
            // counted an error.
            if (IsErrorState == true)
            {
                return false;
            }


            // The secure path picks the FPGA image from PSD_is_S_Device, while the copy method
            // tests the order code prefix instead.
            if (devOnl2.PSD_is_S_Device)
            {
                // PSD1S   
                GUI_AddMessage(" Single Device PSD1S download");
                sourceFile = GetFwTempFolder(Path.Combine("PSD1SWx", "FPGA_Cfg.rbf"));

            }
            else
            {
                // PSD1M
                GUI_AddMessage(" MultiAxis Device PSD1M download");
                sourceFile = GetFwTempFolder(Path.Combine("PSD1MWx", "FPGA_Cfg.rbf"));

            }
            // The FPGA image is written as FPGA_Cfg.new and renamed on the device to FPGA_Cfg.rbf;
            // this rename overload is also given LogFile.
            targetFile = "FW\\FPGA_Cfg.new";
            targetRenFile = "FPGA_Cfg.rbf";

            if (DO_FWP_DownloadFile(sourceFile, targetFile) == true)
            {
                // Rename
                if (theTcpCore.TCP_DoRenameFile(targetFile, targetRenFile, LogFile) == false)
                {
                    dlErrorCnt++;
                    GUI_AddRenameError(targetRenFile);
                }
                else
                {
                    GUI_AddOkMessage(sourceFile, theCRC);
                }
            }
            else
            {
                dlErrorCnt++;
                GUI_AddDlError(targetFile);
            }

            if (IsErrorState == true)
            {
                return false;
            }

            // Same download-and-rename pattern; a failed transfer has no else branch because
            // DO_FWP_DownloadFile already counted it.
            sourceFile = GetFwTempFolder("FbiFwESC.bin");
            targetFile = "FW\\FbiFwESC.new";
            targetRenFile = "FbiFwESC.bin";

            if (DO_FWP_DownloadFile(sourceFile, targetFile) == true)
            {
                // Rename
                if (theTcpCore.TCP_DoRenameFile(targetFile, targetRenFile) == false)
                {
                    dlErrorCnt++;
                    GUI_AddRenameError(targetRenFile);
                }
                else
                {
                    GUI_AddOkMessage(sourceFile, theCRC);
                }
            }

            if (IsErrorState == true)
            {
                return false;
            }

            // No error-state check follows this file. The Version.txt step still transfers, but
            // with an error counted its DO_FWP_DownloadFile returns false and its rename is
            // skipped.
            sourceFile = GetFwTempFolder("Clc4Psd.bin");
            targetFile = "FW\\Clc4Psd.new";
            targetRenFile = "Clc4Psd.bin";

            if (DO_FWP_DownloadFile(sourceFile, targetFile) == true)
            {
                // Rename
                if (theTcpCore.TCP_DoRenameFile(targetFile, targetRenFile) == false)
                {
                    dlErrorCnt++;
                    GUI_AddRenameError(targetRenFile);
                }
                else
                {
                    GUI_AddOkMessage(sourceFile, theCRC);
                }
            }

            // Version.txt comes last, so the device's version file is replaced only after the
            // firmware files.
            sourceFile = GetFwTempFolder("Version.txt");
            targetFile = "FW\\Version.new";
            targetRenFile = "Version.txt";

            if (DO_FWP_DownloadFile(sourceFile, targetFile) == true)
            {
                // Rename
                if (theTcpCore.TCP_DoRenameFile(targetFile, targetRenFile) == false)
                {
                    dlErrorCnt++;
                    GUI_AddRenameError(targetRenFile);
                }
                else
                {
                    GUI_AddOkMessage(sourceFile, theCRC);
                }
            }
            return !IsErrorState; 
        }

        /// <summary>
        /// Writes every file straight to its final name, with no activation or rename. Unlike the
        /// secure path it does not stop after a failed file, so every file is attempted. Once
        /// dlErrorCnt is non-zero, though, each later DO_FWP_DownloadFile returns false, so the
        /// remaining files are reported as DL errors even when their transfer succeeded.
        /// </summary>
        private bool DO_FWP_Download_CopyMethod()
        {
            GUI_AddMessage("");
            GUI_AddMessage("  Start copy FWP download ..", Color.Yellow);

            TCP_DoBootLoaderDownload();

            // 1st Boot 
            sourceFile = GetFwTempFolder("boot2.bin");
            targetFile = "FW\\boot2.bin";
            if (DO_FWP_DownloadFile(sourceFile, targetFile) == false)
            {
                dlErrorCnt++;
                GUI_AddDlError(targetFile);
            }
            else
            {
                GUI_AddOkMessage(sourceFile, theCRC);
            }
            
            // The order code test ignores case ("psd1s..." matches). Any other order code,
            // including an empty one, selects the PSD1M image.
            if (devOnl2.PSD_OrderCode.ToUpper().StartsWith("PSD1S"))
            {
                // PSD1S   
                GUI_AddMessage(" Single Device PSD1S download");
                sourceFile = GetFwTempFolder(Path.Combine("PSD1SWx", "FPGA_Cfg.rbf"));
                
            }
            else
            {
                // PSD1M
                GUI_AddMessage(" MultiAxis Device PSD1M download");
                sourceFile = GetFwTempFolder(Path.Combine("PSD1MWx", "FPGA_Cfg.rbf"));

            }

            targetFile = "FW\\FPGA_Cfg.rbf";
            if (DO_FWP_DownloadFile(sourceFile, targetFile) == false)
            {
                dlErrorCnt++;
                GUI_AddDlError(targetFile);
            }
            else
            {
                GUI_AddOkMessage(sourceFile, theCRC);
            }

            // Update of firmware files
            sourceFile = GetFwTempFolder("iSRAM.bin");
            targetFile = "FW\\iSRAM.bin";
            if (DO_FWP_DownloadFile(sourceFile, targetFile) == false)
            {
                dlErrorCnt++;
                GUI_AddDlError(targetFile);
            }
            else
            {
                GUI_AddOkMessage(sourceFile, theCRC);
            }

            sourceFile = GetFwTempFolder("FbiFwESC.bin");
            targetFile = "FW\\FbiFwESC.bin";
            if (DO_FWP_DownloadFile(sourceFile, targetFile) == false)
            {
                dlErrorCnt++;
                GUI_AddDlError(targetFile);
            }
            else
            {
                GUI_AddOkMessage(sourceFile, theCRC);
            }

            sourceFile = GetFwTempFolder("Clc4Psd.bin");
            targetFile = "FW\\Clc4Psd.bin";
            if (DO_FWP_DownloadFile(sourceFile, targetFile) == false)
            {
                dlErrorCnt++;
                GUI_AddDlError(targetFile);
            }
            else
            {
                GUI_AddOkMessage(sourceFile, theCRC);
            }


            // Version file
            sourceFile = GetFwTempFolder("Version.txt");
            targetFile = "FW\\Version.txt";
            if (DO_FWP_DownloadFile(sourceFile, targetFile) == false)
            {
                dlErrorCnt++;
                GUI_AddDlError(targetFile);
            }
            else
            {
                GUI_AddOkMessage(sourceFile, theCRC);
            }

            return !IsErrorState;
        }

        /// <summary>
        /// Transfers one file with DO_DL_File_Treaded(3) and counts a failure. It stores the
        /// transfer's CRC as uppercase hex (0x3F2A gives "3F2A") in theCRC even when the transfer
        /// failed. The result is !IsErrorState, so it reflects every error so far, not just this
        /// transfer.
        /// </summary>
        private bool DO_FWP_DownloadFile(string srcfile, string trgfile)
        {
            GUI_ShowStatus("Download " + trgfile);

            PSD_Tcp_DL_File pTDF = new PSD_Tcp_DL_File( srcfile, trgfile, theTcpCore);
            if(pTDF.DO_DL_File_Treaded(3) == false)
                dlErrorCnt++;

            theCRC = pTDF.mycrc.ToString("X");
            return !IsErrorState;
        }

        private string bootloaderVersionUL;
        private string bootloaderVersionDL;
        
        private bool bootloaderDL;

        /// <summary>
        /// Sends boot.bin to FW\boot.bin and then has the device copy it to NOR flash. The elapsed
        /// time is shown in whole seconds by integer division, so 2750 ms appears as "2 s". If the
        /// boot.bin transfer fails, the only trace here is the error that DO_FWP_DownloadFile
        /// counted.
        /// </summary>
        private void TCP_DoBootLoaderDownload()
        {
            
            
            if (ChkBootloadDownloadIsnecessary() == true)
            {
                GUI_AddMessage("  Download  bootloader !");
                GUI_AddMessage("BOOTLOADER  new   :  " + bootloaderVersionDL);
                GUI_AddMessage("BOOTLOADER device :  " + bootloaderVersionUL);
                
                if (DO_FWP_DownloadFile(GetFwTempFolder("boot.bin"), "FW\\boot.bin") == true)
                {
                    Stopwatch stwatch = new Stopwatch();
                    stwatch.Start();
                    bool ckq = TCP_PSD_CopyBootFile2NOR();
                    stwatch.Stop();

                    if (ckq == true)
                    {
                        GUI_AddMessage(string.Format(" Copy bootloader to NOR - flash  {0} s",
                            stwatch.ElapsedMilliseconds / 1000));
                    }
                    else
                    {
                        dlErrorCnt++;
                        GUI_AddMessage(" ERROR: Copy bootloader to NOR - flash failed");
                    }
                }
            }
            else
            {
                GUI_AddMessage("No BOOTLOADER update neccesary !");
            }
        }

        /// <summary>
        /// Returns true only when both versions are non-empty and differ. A null or empty value
        /// gives a warning and false, so the bootloader is left as it is. The comparison is exact
        /// and case-sensitive: "V1.2" and "v1.2" count as different.
        /// </summary>
        private bool ChkBootloadDownloadIsnecessary()
        {
            bootloaderDL = false;
            
            if (bootloaderVersionUL == null)
            {
                GUI_AddMessage("Warning: No bootloader UL information found");
                return bootloaderDL;
            }

            if (bootloaderVersionUL == "")
            {
                GUI_AddMessage("Warning: No bootloader UL information found");
                return bootloaderDL;
            }

            if (bootloaderVersionDL == null)
            {
                GUI_AddMessage("Warning: No bootloader DL information found");
                return bootloaderDL;
            }

            if (bootloaderVersionDL == "")
            {
                GUI_AddMessage("Warning: No bootloader DL information found");
                return bootloaderDL;
            }
 

            if (bootloaderVersionDL != bootloaderVersionUL)
            {
                bootloaderDL = true;
            }
            
            return bootloaderDL;

        }

        /// <summary>
        /// Numeric overloads forward decimal text, for example 4000000000u becomes "4000000000".
        /// </summary>
        public bool TCP_PSD_WrObj(int axisno,int index, int subindex, UInt32 value)
        { 
            return TCP_PSD_WrObj(axisno, index, subindex, value.ToString());
        }
        
        public bool TCP_PSD_WrObj(int axisno, int index, int subindex, Int32 value)
        {
            return TCP_PSD_WrObj(axisno, index, subindex, value.ToString());
        }

        /// <summary>
        /// Refuses every write once an error has been counted, so a series of writes stops at its
        /// first failure. PSD_CalcAxisObjIdx combines the axis number with the object index.
        /// </summary>
        public bool TCP_PSD_WrObj(int axisno , int index, int subindex, string value)
        {

            if (ERR_StateActive)
            {
                return false;
            }
            else
            {

                if (theTcpCore.TCP_DoWrObj2(
                    PSD_CFG_Core.PSD_CalcAxisObjIdx( axisno , index),
                    subindex, value) == false)
                {
                    dlErrorCnt++;
                    return false;
                }
            }
            return true;
        }

        private int Bool2Int(bool b)
        {
            if (b == true)
                return 1;
            return 0;
        }

        /// <summary>
        /// Clears errorNo, disconnects TCP and returns true; it does not look at dlErrorCnt.
        /// </summary>
        private bool SetResult()
        {
            errorNo = 0;
            result = true;
            theTcpCore.TCP.SRV_DisConnect();
            GUI_ResetStatus();
           return result;
        }

        /// <summary>
        /// Records the code and text, writes them to debug output, disconnects, and shows a modal
        /// error box through GUI_ShowError.
        /// </summary>
        private bool SetError(int errno, string errtext)
        {
            result = false;
            errorNo = errno;
            ErrorMessage1 = errtext;
            Debug.WriteLine("");
            Debug.WriteLine("ERR: "+errno.ToString());
            Debug.WriteLine(errtext);
            
            theTcpCore.TCP.SRV_DisConnect();
            GUI_ResetStatus();
            GUI_ShowError();
            return result;
        }

        private void GUI_ShowError()
        {
            // The layout is the last status text, ErrorMessage1 and ErrorMessage2, one per line,
            // with the error number in the title.
            string s = string.Format("{1}{0}{2}{0}{3}",
                Environment.NewLine,
                actiontext,
                ErrorMessage1,
                ErrorMessage2);

            string de = string.Format("ERR: {0} - PSD config download",
                errorNo);

            MessageBox.Show(null, s, de,
            MessageBoxButtons.OK, MessageBoxIcon.Error);

        }
        // ------------------------------------------------
        private string GetFwTempFolder(string s)
        {
            
            // Builds a path inside the extracted package folder; "PSD1SWx\FPGA_Cfg.rbf" gives
            // <temp folder>\PSD1SWx\FPGA_Cfg.rbf.
            return Path.Combine(theTcpCore.Settings.TheProject.FWP_TempFolder, s);

        }
        private string GetFwTargetFile(string s)
        {
            // Builds a device-side path under FW with a backslash regardless of the local OS
            // separator: "Version.txt" gives "FW\Version.txt".
            return "FW" + "\\" + s;

        }

        /// <summary>
        /// Copies the package's Version.txt into the log between dashed lines. bootloaderVersionDL
        /// is set from the first non-empty line containing "bootloader" in any case that has at
        /// least three ';'-separated fields, using the third field; "Bootloader;boot.bin;2.05"
        /// gives "2.05". If the file is missing the value stays empty, which later suppresses the
        /// bootloader update.
        /// </summary>
        private void LOG_IncludeVersionTxt()
        {
            // get bootloader version of new file
            bootloaderVersionDL = "";
            string path = Path.Combine(srcFWPFolder, "Version.txt");

            if (File.Exists(path) == false)
                return;

            string[] lines = File.ReadAllLines(path);

            if (lines != null)
            {
                LOG_WriteLine("");
                LOG_WriteLine("");
                LOG_WriteLine("-----------------------------");
                foreach (string s in lines)
                {
                    if (s != "")
                    {
                        LOG_WriteLine(s);
                        if (s.ToLower().Contains("bootloader"))
                        {
                            string[] fields = s.Split(';');
                            if (fields.Length > 2)
                            {
                                if (bootloaderVersionDL == "")
                                {
                                    bootloaderVersionDL = fields[2];
                                }
                                
                            }
                        }
                    }
                }
                LOG_WriteLine("-----------------------------");
                LOG_WriteLine("");
                LOG_WriteLine("");
            }

        }
        
        /// <summary>
        /// Same parsing as LOG_IncludeVersionTxt, applied to the uploaded device file and filling
        /// bootloaderVersionUL. It is called only when the upload succeeded.
        /// </summary>
        private void LOG_IncludeULVersionTxt(string fpath)
        {
            bootloaderVersionUL = "";

            if (File.Exists(fpath) == false)
                return;

            string[] lines = File.ReadAllLines(fpath);

            if (lines != null)
            {
                LOG_WriteLine("");
                LOG_WriteLine("");
                LOG_WriteLine("-----------------------------");
                foreach (string s in lines)
                {
                    if (s != "")
                    {
                        LOG_WriteLine(s);
                        if (s.ToLower().Contains("bootloader"))
                        {
                            string[] fields = s.Split(';');
                            if (fields.Length > 2)
                            {
                                if (bootloaderVersionUL == "")
                                {
                                    bootloaderVersionUL = fields[2];
                                }

                            }
                        }
                    }
                }
                LOG_WriteLine("-----------------------------");
                LOG_WriteLine("");
                LOG_WriteLine("");
            }

        }

        /// <summary>
        /// Writes FileSystemIdx subindex 3 with the boot file path, then subindex 5 with "NOR",
        /// then subindex 2 with "135", and then waits for FS-ready. The first failing step counts
        /// one error and returns false. The first two writes are judged by AnswerError in their
        /// reply, the third by the bool result of the four-argument overload.
        /// </summary>
        public bool TCP_PSD_CopyBootFile2NOR()
        {            
           // Move Bootloader file to NOR
            if (theTcpCore.TCP_DoWrObj(FileSystemIdx, 3, "FW\\boot.bin").AnswerError)
            {
                dlErrorCnt++;
                return false;
            }
            if (theTcpCore.TCP_DoWrObj(FileSystemIdx, 5, "NOR").AnswerError)
            {
                dlErrorCnt++;
                return false;
            }
            if (theTcpCore.TCP_DoWrObj(FileSystemIdx, 2, "135",10000) == false)
            {
                dlErrorCnt++;
                return false;
            }

            // wait until copy is done
            if (theTcpCore.TCP_DoWaitFor_FSREADY(500, 20) == false)
            {
                dlErrorCnt++;
                return false;
            }

             return true;
        }

        /// <summary>
        /// Writes to debug output and the log but adds no tree node, so Version.txt contents appear
        /// only in the log.
        /// </summary>
        private void LOG_WriteLine(string s)
        {
            Debug.WriteLine(s);
            LogFile.WriteLine(s);
        }
    }
}
