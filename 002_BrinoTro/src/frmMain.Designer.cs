namespace BrinoTro
{
  partial class frmMain
  {
    /// <summary>
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Verwendete Ressourcen bereinigen.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Vom Windows Form-Designer generierter Code

    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung. 
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
      this.stBottom = new System.Windows.Forms.StatusStrip();
      this.lblWTstatus = new System.Windows.Forms.ToolStripStatusLabel();
      this.lblIpStatus = new System.Windows.Forms.ToolStripStatusLabel();
      this.lblOptStatus = new System.Windows.Forms.ToolStripStatusLabel();
      this.topMenu = new System.Windows.Forms.MenuStrip();
      this.menFile = new System.Windows.Forms.ToolStripMenuItem();
      this.menNewPSDProject = new System.Windows.Forms.ToolStripMenuItem();
      this.menLoadProject = new System.Windows.Forms.ToolStripMenuItem();
      this.menLoadLastProject = new System.Windows.Forms.ToolStripMenuItem();
      this.menLoadLastProject2 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
      this.menSaveAsProject = new System.Windows.Forms.ToolStripMenuItem();
      this.menSaveProject = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
      this.menClose = new System.Windows.Forms.ToolStripMenuItem();
      this.menTools = new System.Windows.Forms.ToolStripMenuItem();
      this.menShowErrInfo2 = new System.Windows.Forms.ToolStripMenuItem();
      this.menShowObjectEditor = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
      this.menStartScopeViewer = new System.Windows.Forms.ToolStripMenuItem();
      this.menHelp = new System.Windows.Forms.ToolStripMenuItem();
      this.menPSDSystemInfo = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
      this.menShowErrInfo = new System.Windows.Forms.ToolStripMenuItem();
      this.menShowHelp = new System.Windows.Forms.ToolStripMenuItem();
      this.menPSDProductSupport = new System.Windows.Forms.ToolStripMenuItem();
      this.menTeamViewer = new System.Windows.Forms.ToolStripMenuItem();
      this.menAbout = new System.Windows.Forms.ToolStripMenuItem();
      this.menDownload = new System.Windows.Forms.ToolStripMenuItem();
      this.menDownloadFWP2 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
      this.menDownloadSafetyFWP = new System.Windows.Forms.ToolStripMenuItem();
      this.menUpload = new System.Windows.Forms.ToolStripMenuItem();
      this.uploadErrorHistoryFromPSDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.tsMainTop2 = new System.Windows.Forms.ToolStrip();
      this.btnDevice = new System.Windows.Forms.ToolStripButton();
      this.btnAxis1 = new System.Windows.Forms.ToolStripButton();
      this.btnAxis2 = new System.Windows.Forms.ToolStripButton();
      this.btnAxis3 = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.btnSafety = new System.Windows.Forms.ToolStripButton();
      this.btnOptimization = new System.Windows.Forms.ToolStripButton();
      this.btnPsdScan = new System.Windows.Forms.ToolStripButton();
      this.sysTimer = new System.Windows.Forms.Timer(this.components);
      this.tsMainTop1 = new System.Windows.Forms.ToolStrip();
      this.btnSeldelio = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.btnLoadProject = new System.Windows.Forms.ToolStripButton();
      this.btnSaveProject = new System.Windows.Forms.ToolStripButton();
      this.btnObjectEditor = new System.Windows.Forms.ToolStripButton();
      this.btnRSGodMode = new System.Windows.Forms.ToolStripDropDownButton();
      this.testfunctionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.menTF1 = new System.Windows.Forms.ToolStripMenuItem();
      this.menTF2 = new System.Windows.Forms.ToolStripMenuItem();
      this.languageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.simulatePSDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.menToggleSimulatePSD = new System.Windows.Forms.ToolStripMenuItem();
      this.pSMFunktionenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.menEditPSDini = new System.Windows.Forms.ToolStripMenuItem();
      this.pbMainProgressBar = new System.Windows.Forms.ToolStripProgressBar();
      this.tsSep = new System.Windows.Forms.ToolStripSeparator();
      this.lblStatusLabel = new System.Windows.Forms.ToolStripLabel();
      this.lblBatchMode = new System.Windows.Forms.ToolStripLabel();
      this.tsStatusLabel2 = new System.Windows.Forms.ToolStripLabel();
      this.btnCodesys = new System.Windows.Forms.ToolStripButton();
      this.pnlWorkSpace = new System.Windows.Forms.Panel();
      this.cmenDEV = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.DevCaption = new System.Windows.Forms.ToolStripMenuItem();
      this.DevObjDir = new System.Windows.Forms.ToolStripMenuItem();
      this.showContentOfLastCfgUploadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.showObjectDirectoryAfterCfgDownloadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.showSelectedObjectDirectoryFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
      this.cmenDiffMerge_ULDLodir = new System.Windows.Forms.ToolStripMenuItem();
      this.DevLogFile = new System.Windows.Forms.ToolStripMenuItem();
      this.DevShowDownloadLogFolder = new System.Windows.Forms.ToolStripMenuItem();
      this.DevShowErrorLogFolder = new System.Windows.Forms.ToolStripMenuItem();
      this.DevShowPlcLog = new System.Windows.Forms.ToolStripMenuItem();
      this.DevProject = new System.Windows.Forms.ToolStripMenuItem();
      this.DevPrjShowTempFolder = new System.Windows.Forms.ToolStripMenuItem();
      this.DevSettings = new System.Windows.Forms.ToolStripMenuItem();
      this.editProgramCfgFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.DevEnvironment = new System.Windows.Forms.ToolStripMenuItem();
      this.DevOpenBinary = new System.Windows.Forms.ToolStripMenuItem();
      this.DevOpenDB = new System.Windows.Forms.ToolStripMenuItem();
      this.devOpenToolData = new System.Windows.Forms.ToolStripMenuItem();
      this.oSToolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.devSystemInfo32 = new System.Windows.Forms.ToolStripMenuItem();
      this.devDeviceManager = new System.Windows.Forms.ToolStripMenuItem();
      this.devDiskManager = new System.Windows.Forms.ToolStripMenuItem();
      this.stBottom.SuspendLayout();
      this.topMenu.SuspendLayout();
      this.tsMainTop2.SuspendLayout();
      this.tsMainTop1.SuspendLayout();
      this.cmenDEV.SuspendLayout();
      this.SuspendLayout();
      // 
      // stBottom
      // 
      this.stBottom.ImageScalingSize = new System.Drawing.Size(20, 20);
      this.stBottom.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblWTstatus,
            this.lblIpStatus,
            this.lblOptStatus});
      resources.ApplyResources(this.stBottom, "stBottom");
      this.stBottom.Name = "stBottom";
      this.stBottom.ShowItemToolTips = true;
      this.stBottom.MouseHover += new System.EventHandler(this.Event_Focus);
      // 
      // lblWTstatus
      // 
      this.lblWTstatus.BackColor = System.Drawing.Color.Lime;
      this.lblWTstatus.Name = "lblWTstatus";
      resources.ApplyResources(this.lblWTstatus, "lblWTstatus");
      this.lblWTstatus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblEMB_MouseDown);
      // 
      // lblIpStatus
      // 
      this.lblIpStatus.Margin = new System.Windows.Forms.Padding(10, 3, 0, 2);
      this.lblIpStatus.Name = "lblIpStatus";
      resources.ApplyResources(this.lblIpStatus, "lblIpStatus");
      this.lblIpStatus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tsIpStatus_MouseDown);
      // 
      // lblOptStatus
      // 
      this.lblOptStatus.BackColor = System.Drawing.Color.Lime;
      this.lblOptStatus.Margin = new System.Windows.Forms.Padding(10, 3, 0, 2);
      this.lblOptStatus.Name = "lblOptStatus";
      resources.ApplyResources(this.lblOptStatus, "lblOptStatus");
      // 
      // topMenu
      // 
      this.topMenu.GripMargin = new System.Windows.Forms.Padding(2, 2, 0, 2);
      this.topMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
      this.topMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menFile,
            this.menTools,
            this.menHelp,
            this.menDownload,
            this.menUpload});
      resources.ApplyResources(this.topMenu, "topMenu");
      this.topMenu.Name = "topMenu";
      // 
      // menFile
      // 
      this.menFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menNewPSDProject,
            this.menLoadProject,
            this.menLoadLastProject,
            this.menLoadLastProject2,
            this.toolStripMenuItem2,
            this.menSaveAsProject,
            this.menSaveProject,
            this.toolStripSeparator3,
            this.menClose});
      this.menFile.Name = "menFile";
      resources.ApplyResources(this.menFile, "menFile");
      // 
      // menNewPSDProject
      // 
      this.menNewPSDProject.Name = "menNewPSDProject";
      resources.ApplyResources(this.menNewPSDProject, "menNewPSDProject");
      this.menNewPSDProject.Click += new System.EventHandler(this.newPSDProjectToolStripMenuItem_Click);
      // 
      // menLoadProject
      // 
      this.menLoadProject.Image = global::BrinoTro.Properties.Resources.Load;
      this.menLoadProject.Name = "menLoadProject";
      resources.ApplyResources(this.menLoadProject, "menLoadProject");
      this.menLoadProject.Click += new System.EventHandler(this.menLoadPrj_Click);
      // 
      // menLoadLastProject
      // 
      this.menLoadLastProject.Image = global::BrinoTro.Properties.Resources.Load;
      this.menLoadLastProject.Name = "menLoadLastProject";
      resources.ApplyResources(this.menLoadLastProject, "menLoadLastProject");
      this.menLoadLastProject.Click += new System.EventHandler(this.menLoadLastPrj_Click);
      // 
      // menLoadLastProject2
      // 
      this.menLoadLastProject2.Image = global::BrinoTro.Properties.Resources.Load;
      this.menLoadLastProject2.Name = "menLoadLastProject2";
      resources.ApplyResources(this.menLoadLastProject2, "menLoadLastProject2");
      this.menLoadLastProject2.Click += new System.EventHandler(this.menLoadLastProject2_Click);
      // 
      // toolStripMenuItem2
      // 
      this.toolStripMenuItem2.Name = "toolStripMenuItem2";
      resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
      // 
      // menSaveAsProject
      // 
      this.menSaveAsProject.Image = global::BrinoTro.Properties.Resources.Load1;
      this.menSaveAsProject.Name = "menSaveAsProject";
      resources.ApplyResources(this.menSaveAsProject, "menSaveAsProject");
      this.menSaveAsProject.Click += new System.EventHandler(this.menSaveAsPrj_Click);
      // 
      // menSaveProject
      // 
      this.menSaveProject.Image = global::BrinoTro.Properties.Resources.Load1;
      this.menSaveProject.Name = "menSaveProject";
      resources.ApplyResources(this.menSaveProject, "menSaveProject");
      this.menSaveProject.Click += new System.EventHandler(this.menSavePrj_Click);
      // 
      // toolStripSeparator3
      // 
      this.toolStripSeparator3.Name = "toolStripSeparator3";
      resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
      // 
      // menClose
      // 
      this.menClose.Image = global::BrinoTro.Properties.Resources.close;
      this.menClose.Name = "menClose";
      resources.ApplyResources(this.menClose, "menClose");
      this.menClose.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
      // 
      // menTools
      // 
      this.menTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menShowErrInfo2,
            this.menShowObjectEditor,
            this.toolStripMenuItem3,
            this.menStartScopeViewer});
      this.menTools.Name = "menTools";
      resources.ApplyResources(this.menTools, "menTools");
      // 
      // menShowErrInfo2
      // 
      this.menShowErrInfo2.Name = "menShowErrInfo2";
      resources.ApplyResources(this.menShowErrInfo2, "menShowErrInfo2");
      this.menShowErrInfo2.Click += new System.EventHandler(this.menShowErrInfo_Click);
      // 
      // menShowObjectEditor
      // 
      this.menShowObjectEditor.Name = "menShowObjectEditor";
      resources.ApplyResources(this.menShowObjectEditor, "menShowObjectEditor");
      this.menShowObjectEditor.Click += new System.EventHandler(this.menShowObjectEditor_Click);
      // 
      // toolStripMenuItem3
      // 
      this.toolStripMenuItem3.Name = "toolStripMenuItem3";
      resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
      // 
      // menStartScopeViewer
      // 
      this.menStartScopeViewer.Name = "menStartScopeViewer";
      resources.ApplyResources(this.menStartScopeViewer, "menStartScopeViewer");
      this.menStartScopeViewer.Click += new System.EventHandler(this.menStartScopeViewer_Click);
      // 
      // menHelp
      // 
      this.menHelp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.menHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menPSDSystemInfo,
            this.toolStripMenuItem10,
            this.menShowErrInfo,
            this.menShowHelp,
            this.menPSDProductSupport,
            this.menTeamViewer,
            this.menAbout});
      resources.ApplyResources(this.menHelp, "menHelp");
      this.menHelp.Name = "menHelp";
      // 
      // menPSDSystemInfo
      // 
      this.menPSDSystemInfo.Name = "menPSDSystemInfo";
      resources.ApplyResources(this.menPSDSystemInfo, "menPSDSystemInfo");
      this.menPSDSystemInfo.Click += new System.EventHandler(this.pSDSysteminfoToolStripMenuItem_Click);
      // 
      // toolStripMenuItem10
      // 
      this.toolStripMenuItem10.Name = "toolStripMenuItem10";
      resources.ApplyResources(this.toolStripMenuItem10, "toolStripMenuItem10");
      // 
      // menShowErrInfo
      // 
      this.menShowErrInfo.Name = "menShowErrInfo";
      resources.ApplyResources(this.menShowErrInfo, "menShowErrInfo");
      this.menShowErrInfo.Click += new System.EventHandler(this.menShowErrInfo_Click);
      // 
      // menShowHelp
      // 
      this.menShowHelp.Name = "menShowHelp";
      resources.ApplyResources(this.menShowHelp, "menShowHelp");
      this.menShowHelp.Click += new System.EventHandler(this.menShowHelp_Click);
      // 
      // menPSDProductSupport
      // 
      this.menPSDProductSupport.Name = "menPSDProductSupport";
      resources.ApplyResources(this.menPSDProductSupport, "menPSDProductSupport");
      this.menPSDProductSupport.Click += new System.EventHandler(this.menPSDProductSupport_Click);
      // 
      // menTeamViewer
      // 
      this.menTeamViewer.Name = "menTeamViewer";
      resources.ApplyResources(this.menTeamViewer, "menTeamViewer");
      this.menTeamViewer.Click += new System.EventHandler(this.menTeamViewer_Click);
      // 
      // menAbout
      // 
      this.menAbout.Name = "menAbout";
      resources.ApplyResources(this.menAbout, "menAbout");
      this.menAbout.Click += new System.EventHandler(this.menAbout_Click);
      // 
      // menDownload
      // 
      this.menDownload.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menDownloadFWP2,
            this.toolStripMenuItem7,
            this.menDownloadSafetyFWP});
      this.menDownload.Name = "menDownload";
      resources.ApplyResources(this.menDownload, "menDownload");
      // 
      // menDownloadFWP2
      // 
      this.menDownloadFWP2.Name = "menDownloadFWP2";
      resources.ApplyResources(this.menDownloadFWP2, "menDownloadFWP2");
      this.menDownloadFWP2.Click += new System.EventHandler(this.menDownloadFWP2_Click);
      // 
      // toolStripMenuItem7
      // 
      this.toolStripMenuItem7.Name = "toolStripMenuItem7";
      resources.ApplyResources(this.toolStripMenuItem7, "toolStripMenuItem7");
      // 
      // menDownloadSafetyFWP
      // 
      this.menDownloadSafetyFWP.Name = "menDownloadSafetyFWP";
      resources.ApplyResources(this.menDownloadSafetyFWP, "menDownloadSafetyFWP");
      this.menDownloadSafetyFWP.Click += new System.EventHandler(this.menDownloadSafetyFWP_Click);
      // 
      // menUpload
      // 
      this.menUpload.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.uploadErrorHistoryFromPSDToolStripMenuItem});
      this.menUpload.Name = "menUpload";
      resources.ApplyResources(this.menUpload, "menUpload");
      // 
      // uploadErrorHistoryFromPSDToolStripMenuItem
      // 
      this.uploadErrorHistoryFromPSDToolStripMenuItem.Image = global::BrinoTro.Properties.Resources.ERROR;
      resources.ApplyResources(this.uploadErrorHistoryFromPSDToolStripMenuItem, "uploadErrorHistoryFromPSDToolStripMenuItem");
      this.uploadErrorHistoryFromPSDToolStripMenuItem.Name = "uploadErrorHistoryFromPSDToolStripMenuItem";
      this.uploadErrorHistoryFromPSDToolStripMenuItem.Click += new System.EventHandler(this.uploadErrorHistoryFromPSDToolStripMenuItem_Click);
      // 
      // tsMainTop2
      // 
      this.tsMainTop2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.tsMainTop2.ImageScalingSize = new System.Drawing.Size(20, 20);
      this.tsMainTop2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnDevice,
            this.btnAxis1,
            this.btnAxis2,
            this.btnAxis3,
            this.toolStripSeparator2,
            this.btnSafety,
            this.btnOptimization,
            this.btnPsdScan});
      resources.ApplyResources(this.tsMainTop2, "tsMainTop2");
      this.tsMainTop2.Name = "tsMainTop2";
      this.tsMainTop2.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
      this.tsMainTop2.MouseHover += new System.EventHandler(this.Event_Focus);
      // 
      // btnDevice
      // 
      this.btnDevice.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      resources.ApplyResources(this.btnDevice, "btnDevice");
      this.btnDevice.Name = "btnDevice";
      this.btnDevice.Click += new System.EventHandler(this.btnDevice_Click);
      // 
      // btnAxis1
      // 
      this.btnAxis1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      resources.ApplyResources(this.btnAxis1, "btnAxis1");
      this.btnAxis1.Name = "btnAxis1";
      this.btnAxis1.Click += new System.EventHandler(this.axis1CFGModeToolStripMenuItem_Click);
      // 
      // btnAxis2
      // 
      this.btnAxis2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      resources.ApplyResources(this.btnAxis2, "btnAxis2");
      this.btnAxis2.Name = "btnAxis2";
      this.btnAxis2.Click += new System.EventHandler(this.axis2CFGModeToolStripMenuItem_Click);
      // 
      // btnAxis3
      // 
      this.btnAxis3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      resources.ApplyResources(this.btnAxis3, "btnAxis3");
      this.btnAxis3.Name = "btnAxis3";
      this.btnAxis3.Click += new System.EventHandler(this.axis3CFGModeToolStripMenuItem_Click);
      // 
      // toolStripSeparator2
      // 
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
      // 
      // btnSafety
      // 
      this.btnSafety.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      resources.ApplyResources(this.btnSafety, "btnSafety");
      this.btnSafety.Name = "btnSafety";
      this.btnSafety.Click += new System.EventHandler(this.safetyCFGModeToolStripMenuItem_Click);
      // 
      // btnOptimization
      // 
      resources.ApplyResources(this.btnOptimization, "btnOptimization");
      this.btnOptimization.Name = "btnOptimization";
      this.btnOptimization.Click += new System.EventHandler(this.btnOptimization_Click);
      // 
      // btnPsdScan
      // 
      this.btnPsdScan.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      resources.ApplyResources(this.btnPsdScan, "btnPsdScan");
      this.btnPsdScan.Name = "btnPsdScan";
      this.btnPsdScan.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnPsdScan_MouseDown);
      // 
      // sysTimer
      // 
      this.sysTimer.Interval = 10;
      this.sysTimer.Tick += new System.EventHandler(this.sysTimer_Tick);
      // 
      // tsMainTop1
      // 
      resources.ApplyResources(this.tsMainTop1, "tsMainTop1");
      this.tsMainTop1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.tsMainTop1.ImageScalingSize = new System.Drawing.Size(25, 25);
      this.tsMainTop1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSeldelio,
            this.toolStripSeparator1,
            this.btnLoadProject,
            this.btnSaveProject,
            this.btnObjectEditor,
            this.btnRSGodMode,
            this.pbMainProgressBar,
            this.tsSep,
            this.lblStatusLabel,
            this.lblBatchMode,
            this.tsStatusLabel2,
            this.btnCodesys});
      this.tsMainTop1.Name = "tsMainTop1";
      this.tsMainTop1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
      this.tsMainTop1.MouseHover += new System.EventHandler(this.Event_Focus);
      // 
      // btnSeldelio
      // 
      this.btnSeldelio.BackColor = System.Drawing.Color.Red;
      this.btnSeldelio.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.btnSeldelio.ForeColor = System.Drawing.Color.Yellow;
      resources.ApplyResources(this.btnSeldelio, "btnSeldelio");
      this.btnSeldelio.Name = "btnSeldelio";
      this.btnSeldelio.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnSeldelio_MouseDown);
      // 
      // toolStripSeparator1
      // 
      resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      // 
      // btnLoadProject
      // 
      this.btnLoadProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.btnLoadProject.Image = global::BrinoTro.Properties.Resources.Load;
      resources.ApplyResources(this.btnLoadProject, "btnLoadProject");
      this.btnLoadProject.Name = "btnLoadProject";
      this.btnLoadProject.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnLoadProject_MouseDown);
      // 
      // btnSaveProject
      // 
      this.btnSaveProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.btnSaveProject, "btnSaveProject");
      this.btnSaveProject.Name = "btnSaveProject";
      this.btnSaveProject.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnSaveProject_MouseDown);
      // 
      // btnObjectEditor
      // 
      this.btnObjectEditor.AutoToolTip = false;
      this.btnObjectEditor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(185)))), ((int)(((byte)(29)))));
      this.btnObjectEditor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      resources.ApplyResources(this.btnObjectEditor, "btnObjectEditor");
      this.btnObjectEditor.Name = "btnObjectEditor";
      this.btnObjectEditor.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnObjectDir_MouseDown);
      // 
      // btnRSGodMode
      // 
      this.btnRSGodMode.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.btnRSGodMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
      this.btnRSGodMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.btnRSGodMode.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.testfunctionsToolStripMenuItem,
            this.languageToolStripMenuItem,
            this.simulatePSDToolStripMenuItem,
            this.pSMFunktionenToolStripMenuItem});
      resources.ApplyResources(this.btnRSGodMode, "btnRSGodMode");
      this.btnRSGodMode.Name = "btnRSGodMode";
      // 
      // testfunctionsToolStripMenuItem
      // 
      this.testfunctionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menTF1,
            this.menTF2});
      this.testfunctionsToolStripMenuItem.Name = "testfunctionsToolStripMenuItem";
      resources.ApplyResources(this.testfunctionsToolStripMenuItem, "testfunctionsToolStripMenuItem");
      // 
      // menTF1
      // 
      this.menTF1.Name = "menTF1";
      resources.ApplyResources(this.menTF1, "menTF1");
      this.menTF1.Click += new System.EventHandler(this.menTF1_Click);
      // 
      // menTF2
      // 
      this.menTF2.Name = "menTF2";
      resources.ApplyResources(this.menTF2, "menTF2");
      this.menTF2.Click += new System.EventHandler(this.menTF2_Click);
      // 
      // languageToolStripMenuItem
      // 
      this.languageToolStripMenuItem.Name = "languageToolStripMenuItem";
      resources.ApplyResources(this.languageToolStripMenuItem, "languageToolStripMenuItem");
      // 
      // simulatePSDToolStripMenuItem
      // 
      this.simulatePSDToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menToggleSimulatePSD});
      this.simulatePSDToolStripMenuItem.Name = "simulatePSDToolStripMenuItem";
      resources.ApplyResources(this.simulatePSDToolStripMenuItem, "simulatePSDToolStripMenuItem");
      // 
      // menToggleSimulatePSD
      // 
      this.menToggleSimulatePSD.Name = "menToggleSimulatePSD";
      resources.ApplyResources(this.menToggleSimulatePSD, "menToggleSimulatePSD");
      this.menToggleSimulatePSD.Click += new System.EventHandler(this.menToggleSimulatePSD_Click);
      // 
      // pSMFunktionenToolStripMenuItem
      // 
      this.pSMFunktionenToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menEditPSDini});
      this.pSMFunktionenToolStripMenuItem.Name = "pSMFunktionenToolStripMenuItem";
      resources.ApplyResources(this.pSMFunktionenToolStripMenuItem, "pSMFunktionenToolStripMenuItem");
      // 
      // menEditPSDini
      // 
      this.menEditPSDini.Name = "menEditPSDini";
      resources.ApplyResources(this.menEditPSDini, "menEditPSDini");
      this.menEditPSDini.Click += new System.EventHandler(this.menEditPSDini_Click);
      // 
      // pbMainProgressBar
      // 
      this.pbMainProgressBar.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.pbMainProgressBar.Margin = new System.Windows.Forms.Padding(1, 4, 1, 4);
      this.pbMainProgressBar.Name = "pbMainProgressBar";
      resources.ApplyResources(this.pbMainProgressBar, "pbMainProgressBar");
      // 
      // tsSep
      // 
      this.tsSep.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.tsSep.Name = "tsSep";
      resources.ApplyResources(this.tsSep, "tsSep");
      // 
      // lblStatusLabel
      // 
      this.lblStatusLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.lblStatusLabel.AutoToolTip = true;
      this.lblStatusLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(185)))), ((int)(((byte)(29)))));
      resources.ApplyResources(this.lblStatusLabel, "lblStatusLabel");
      this.lblStatusLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.lblStatusLabel.Margin = new System.Windows.Forms.Padding(2, 1, 2, 2);
      this.lblStatusLabel.Name = "lblStatusLabel";
      // 
      // lblBatchMode
      // 
      this.lblBatchMode.Name = "lblBatchMode";
      resources.ApplyResources(this.lblBatchMode, "lblBatchMode");
      // 
      // tsStatusLabel2
      // 
      this.tsStatusLabel2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.tsStatusLabel2.AutoToolTip = true;
      this.tsStatusLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(185)))), ((int)(((byte)(29)))));
      resources.ApplyResources(this.tsStatusLabel2, "tsStatusLabel2");
      this.tsStatusLabel2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.tsStatusLabel2.Margin = new System.Windows.Forms.Padding(2, 1, 2, 2);
      this.tsStatusLabel2.Name = "tsStatusLabel2";
      // 
      // btnCodesys
      // 
      this.btnCodesys.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.btnCodesys.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.btnCodesys.Image = global::BrinoTro.Properties.Resources.CoDeSys;
      resources.ApplyResources(this.btnCodesys, "btnCodesys");
      this.btnCodesys.Name = "btnCodesys";
      // 
      // pnlWorkSpace
      // 
      resources.ApplyResources(this.pnlWorkSpace, "pnlWorkSpace");
      this.pnlWorkSpace.Name = "pnlWorkSpace";
      // 
      // cmenDEV
      // 
      this.cmenDEV.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
      resources.ApplyResources(this.cmenDEV, "cmenDEV");
      this.cmenDEV.ImageScalingSize = new System.Drawing.Size(20, 20);
      this.cmenDEV.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DevCaption,
            this.DevObjDir,
            this.DevLogFile,
            this.DevProject,
            this.DevSettings,
            this.DevEnvironment,
            this.oSToolsToolStripMenuItem});
      this.cmenDEV.Name = "cmenDEV";
      this.cmenDEV.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
      // 
      // DevCaption
      // 
      this.DevCaption.BackColor = System.Drawing.Color.Yellow;
      resources.ApplyResources(this.DevCaption, "DevCaption");
      this.DevCaption.ForeColor = System.Drawing.Color.Red;
      this.DevCaption.Name = "DevCaption";
      // 
      // DevObjDir
      // 
      this.DevObjDir.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showContentOfLastCfgUploadToolStripMenuItem,
            this.showObjectDirectoryAfterCfgDownloadToolStripMenuItem,
            this.showSelectedObjectDirectoryFileToolStripMenuItem,
            this.toolStripMenuItem1,
            this.cmenDiffMerge_ULDLodir});
      this.DevObjDir.Name = "DevObjDir";
      resources.ApplyResources(this.DevObjDir, "DevObjDir");
      // 
      // showContentOfLastCfgUploadToolStripMenuItem
      // 
      this.showContentOfLastCfgUploadToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
      this.showContentOfLastCfgUploadToolStripMenuItem.Name = "showContentOfLastCfgUploadToolStripMenuItem";
      resources.ApplyResources(this.showContentOfLastCfgUploadToolStripMenuItem, "showContentOfLastCfgUploadToolStripMenuItem");
      this.showContentOfLastCfgUploadToolStripMenuItem.Click += new System.EventHandler(this.showContentOfLastCfgUploadToolStripMenuItem_Click);
      // 
      // showObjectDirectoryAfterCfgDownloadToolStripMenuItem
      // 
      this.showObjectDirectoryAfterCfgDownloadToolStripMenuItem.Name = "showObjectDirectoryAfterCfgDownloadToolStripMenuItem";
      resources.ApplyResources(this.showObjectDirectoryAfterCfgDownloadToolStripMenuItem, "showObjectDirectoryAfterCfgDownloadToolStripMenuItem");
      this.showObjectDirectoryAfterCfgDownloadToolStripMenuItem.Click += new System.EventHandler(this.showObjectDirectoryAfterCfgDownloadToolStripMenuItem_Click);
      // 
      // showSelectedObjectDirectoryFileToolStripMenuItem
      // 
      this.showSelectedObjectDirectoryFileToolStripMenuItem.Name = "showSelectedObjectDirectoryFileToolStripMenuItem";
      resources.ApplyResources(this.showSelectedObjectDirectoryFileToolStripMenuItem, "showSelectedObjectDirectoryFileToolStripMenuItem");
      this.showSelectedObjectDirectoryFileToolStripMenuItem.Click += new System.EventHandler(this.showSelectedObjectDirectoryFileToolStripMenuItem_Click);
      // 
      // toolStripMenuItem1
      // 
      this.toolStripMenuItem1.Name = "toolStripMenuItem1";
      resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
      // 
      // cmenDiffMerge_ULDLodir
      // 
      this.cmenDiffMerge_ULDLodir.Name = "cmenDiffMerge_ULDLodir";
      resources.ApplyResources(this.cmenDiffMerge_ULDLodir, "cmenDiffMerge_ULDLodir");
      this.cmenDiffMerge_ULDLodir.Click += new System.EventHandler(this.cmenDiffMerge_ULDLodir_Click);
      // 
      // DevLogFile
      // 
      this.DevLogFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DevShowDownloadLogFolder,
            this.DevShowErrorLogFolder,
            this.DevShowPlcLog});
      this.DevLogFile.Name = "DevLogFile";
      resources.ApplyResources(this.DevLogFile, "DevLogFile");
      // 
      // DevShowDownloadLogFolder
      // 
      this.DevShowDownloadLogFolder.Name = "DevShowDownloadLogFolder";
      resources.ApplyResources(this.DevShowDownloadLogFolder, "DevShowDownloadLogFolder");
      this.DevShowDownloadLogFolder.Click += new System.EventHandler(this.DevShowDownloadLogFolder_Click);
      // 
      // DevShowErrorLogFolder
      // 
      this.DevShowErrorLogFolder.Name = "DevShowErrorLogFolder";
      resources.ApplyResources(this.DevShowErrorLogFolder, "DevShowErrorLogFolder");
      this.DevShowErrorLogFolder.Click += new System.EventHandler(this.DevShowErrorLogFolder_Click);
      // 
      // DevShowPlcLog
      // 
      this.DevShowPlcLog.Name = "DevShowPlcLog";
      resources.ApplyResources(this.DevShowPlcLog, "DevShowPlcLog");
      this.DevShowPlcLog.Click += new System.EventHandler(this.DevShowPlcLog_Click);
      // 
      // DevProject
      // 
      this.DevProject.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DevPrjShowTempFolder});
      this.DevProject.Name = "DevProject";
      resources.ApplyResources(this.DevProject, "DevProject");
      // 
      // DevPrjShowTempFolder
      // 
      this.DevPrjShowTempFolder.Name = "DevPrjShowTempFolder";
      resources.ApplyResources(this.DevPrjShowTempFolder, "DevPrjShowTempFolder");
      this.DevPrjShowTempFolder.Click += new System.EventHandler(this.DevPrjShowTempFolder_Click);
      // 
      // DevSettings
      // 
      this.DevSettings.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editProgramCfgFileToolStripMenuItem});
      this.DevSettings.Name = "DevSettings";
      resources.ApplyResources(this.DevSettings, "DevSettings");
      // 
      // editProgramCfgFileToolStripMenuItem
      // 
      this.editProgramCfgFileToolStripMenuItem.Name = "editProgramCfgFileToolStripMenuItem";
      resources.ApplyResources(this.editProgramCfgFileToolStripMenuItem, "editProgramCfgFileToolStripMenuItem");
      this.editProgramCfgFileToolStripMenuItem.Click += new System.EventHandler(this.editProgramCfgFileToolStripMenuItem_Click);
      // 
      // DevEnvironment
      // 
      this.DevEnvironment.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DevOpenBinary,
            this.DevOpenDB,
            this.devOpenToolData});
      this.DevEnvironment.Name = "DevEnvironment";
      resources.ApplyResources(this.DevEnvironment, "DevEnvironment");
      // 
      // DevOpenBinary
      // 
      this.DevOpenBinary.Name = "DevOpenBinary";
      resources.ApplyResources(this.DevOpenBinary, "DevOpenBinary");
      this.DevOpenBinary.Click += new System.EventHandler(this.DevOpenBinary_Click);
      // 
      // DevOpenDB
      // 
      this.DevOpenDB.Name = "DevOpenDB";
      resources.ApplyResources(this.DevOpenDB, "DevOpenDB");
      this.DevOpenDB.Click += new System.EventHandler(this.DevOpenDB_Click);
      // 
      // devOpenToolData
      // 
      this.devOpenToolData.Name = "devOpenToolData";
      resources.ApplyResources(this.devOpenToolData, "devOpenToolData");
      this.devOpenToolData.Click += new System.EventHandler(this.devOpenToolData_Click);
      // 
      // oSToolsToolStripMenuItem
      // 
      this.oSToolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.devSystemInfo32,
            this.devDeviceManager,
            this.devDiskManager});
      this.oSToolsToolStripMenuItem.Name = "oSToolsToolStripMenuItem";
      resources.ApplyResources(this.oSToolsToolStripMenuItem, "oSToolsToolStripMenuItem");
      // 
      // devSystemInfo32
      // 
      this.devSystemInfo32.Name = "devSystemInfo32";
      resources.ApplyResources(this.devSystemInfo32, "devSystemInfo32");
      this.devSystemInfo32.Click += new System.EventHandler(this.devSystemInfo_Click);
      // 
      // devDeviceManager
      // 
      this.devDeviceManager.Name = "devDeviceManager";
      resources.ApplyResources(this.devDeviceManager, "devDeviceManager");
      this.devDeviceManager.Click += new System.EventHandler(this.devDeviceManager_Click);
      // 
      // devDiskManager
      // 
      this.devDiskManager.Name = "devDiskManager";
      resources.ApplyResources(this.devDiskManager, "devDiskManager");
      this.devDiskManager.Click += new System.EventHandler(this.devDiskManagement_Click);
      // 
      // frmMain
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
      this.Controls.Add(this.pnlWorkSpace);
      this.Controls.Add(this.stBottom);
      this.Controls.Add(this.tsMainTop2);
      this.Controls.Add(this.tsMainTop1);
      this.Controls.Add(this.topMenu);
      this.DoubleBuffered = true;
      this.KeyPreview = true;
      this.MainMenuStrip = this.topMenu;
      this.Name = "frmMain";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMain_FormClosed);
      this.Load += new System.EventHandler(this.Form1_Load);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMain_DO_HotKeys);
      this.stBottom.ResumeLayout(false);
      this.stBottom.PerformLayout();
      this.topMenu.ResumeLayout(false);
      this.topMenu.PerformLayout();
      this.tsMainTop2.ResumeLayout(false);
      this.tsMainTop2.PerformLayout();
      this.tsMainTop1.ResumeLayout(false);
      this.tsMainTop1.PerformLayout();
      this.cmenDEV.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion
    private System.Windows.Forms.MenuStrip topMenu;
    private System.Windows.Forms.ToolStripMenuItem menFile;
    private System.Windows.Forms.ToolStripMenuItem menNewPSDProject;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
    private System.Windows.Forms.ToolStripMenuItem menClose;
    private System.Windows.Forms.ToolStrip tsMainTop2;
    private System.Windows.Forms.Timer sysTimer;
    private System.Windows.Forms.ToolStripButton btnDevice;
    private System.Windows.Forms.ToolStripButton btnAxis1;
    private System.Windows.Forms.ToolStripButton btnAxis2;
    private System.Windows.Forms.ToolStripButton btnAxis3;
    private System.Windows.Forms.ToolStripButton btnSafety;
    private System.Windows.Forms.ToolStrip tsMainTop1;
    private System.Windows.Forms.ToolStripButton btnSeldelio;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.Panel pnlWorkSpace;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripMenuItem menLoadProject;
    private System.Windows.Forms.ToolStripMenuItem menLoadLastProject;
    private System.Windows.Forms.ToolStripMenuItem menSaveAsProject;
    private System.Windows.Forms.ToolStripMenuItem menSaveProject;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    private System.Windows.Forms.ToolStripMenuItem menTools;
    private System.Windows.Forms.ToolStripMenuItem menHelp;
    private System.Windows.Forms.ToolStripLabel lblStatusLabel;
    private System.Windows.Forms.ToolStripButton btnOptimization;
    private System.Windows.Forms.ToolStripButton btnObjectEditor;
    private System.Windows.Forms.ToolStripMenuItem menDownload;
    private System.Windows.Forms.ToolStripMenuItem menPSDSystemInfo;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem10;
    private System.Windows.Forms.ToolStripMenuItem menShowHelp;
    private System.Windows.Forms.ToolStripMenuItem menAbout;
    private System.Windows.Forms.ToolStripMenuItem menDownloadSafetyFWP;
    private System.Windows.Forms.ToolStripMenuItem menShowErrInfo;
    private System.Windows.Forms.ToolStripMenuItem menDownloadFWP2;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
    private System.Windows.Forms.ToolStripMenuItem menShowErrInfo2;
    private System.Windows.Forms.ToolStripButton btnPsdScan;
    public System.Windows.Forms.ToolStripStatusLabel lblWTstatus;
    public System.Windows.Forms.ToolStripButton btnSaveProject;
    public System.Windows.Forms.ToolStripProgressBar pbMainProgressBar;
    private System.Windows.Forms.ToolStripSeparator tsSep;
    private System.Windows.Forms.ToolStripMenuItem menPSDProductSupport;
    private System.Windows.Forms.ToolStripMenuItem menShowObjectEditor;
    public System.Windows.Forms.ToolStripLabel lblBatchMode;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
    private System.Windows.Forms.ToolStripMenuItem menTeamViewer;
    public System.Windows.Forms.StatusStrip stBottom;
    private System.Windows.Forms.ToolStripStatusLabel lblIpStatus;
    private System.Windows.Forms.ToolStripMenuItem menLoadLastProject2;
    private System.Windows.Forms.ContextMenuStrip cmenDEV;
    private System.Windows.Forms.ToolStripMenuItem DevObjDir;
    private System.Windows.Forms.ToolStripMenuItem showContentOfLastCfgUploadToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem DevProject;
    private System.Windows.Forms.ToolStripMenuItem DevPrjShowTempFolder;
    private System.Windows.Forms.ToolStripMenuItem DevCaption;
    private System.Windows.Forms.ToolStripMenuItem showObjectDirectoryAfterCfgDownloadToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem showSelectedObjectDirectoryFileToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem DevSettings;
    private System.Windows.Forms.ToolStripMenuItem editProgramCfgFileToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem DevEnvironment;
    private System.Windows.Forms.ToolStripMenuItem DevOpenBinary;
    private System.Windows.Forms.ToolStripMenuItem DevOpenDB;
    private System.Windows.Forms.ToolStripMenuItem devOpenToolData;
    private System.Windows.Forms.ToolStripMenuItem oSToolsToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem devSystemInfo32;
    private System.Windows.Forms.ToolStripMenuItem devDeviceManager;
    private System.Windows.Forms.ToolStripMenuItem devDiskManager;
    private System.Windows.Forms.ToolStripMenuItem DevLogFile;
    private System.Windows.Forms.ToolStripMenuItem DevShowDownloadLogFolder;
    private System.Windows.Forms.ToolStripButton btnCodesys;
    private System.Windows.Forms.ToolStripButton btnLoadProject;
    private System.Windows.Forms.ToolStripMenuItem DevShowErrorLogFolder;
    private System.Windows.Forms.ToolStripMenuItem DevShowPlcLog;
    private System.Windows.Forms.ToolStripLabel tsStatusLabel2;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
    private System.Windows.Forms.ToolStripMenuItem cmenDiffMerge_ULDLodir;
    public System.Windows.Forms.ToolStripProgressBar mainProgressBar
        {
            get { return this.pbMainProgressBar;}
        }

    private System.Windows.Forms.ToolStripStatusLabel lblOptStatus;
    private System.Windows.Forms.ToolStripMenuItem menStartScopeViewer;
    private System.Windows.Forms.ToolStripDropDownButton btnRSGodMode;
    private System.Windows.Forms.ToolStripMenuItem testfunctionsToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem menTF1;
    private System.Windows.Forms.ToolStripMenuItem languageToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem simulatePSDToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem menToggleSimulatePSD;
    private System.Windows.Forms.ToolStripMenuItem pSMFunktionenToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem menEditPSDini;
    private System.Windows.Forms.ToolStripMenuItem menTF2;
    private System.Windows.Forms.ToolStripMenuItem menUpload;
    private System.Windows.Forms.ToolStripMenuItem uploadErrorHistoryFromPSDToolStripMenuItem;
  }
}
