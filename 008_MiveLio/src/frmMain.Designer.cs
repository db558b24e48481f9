namespace MiveLio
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MiveLio.frmMain));
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new string[] {
            "1",
            "",
            "",
            ""}, -1);
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem(new string[] {
            "2",
            "",
            "",
            ""}, -1);
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem(new string[] {
            "3",
            "",
            "",
            ""}, -1);
            System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem(new string[] {
            "4",
            "",
            "",
            ""}, -1);
            this.menMain = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.objectsToCsvToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menSpecial = new System.Windows.Forms.ToolStripMenuItem();
            this.menExportOpt = new System.Windows.Forms.ToolStripMenuItem();
            this.menImportOpt = new System.Windows.Forms.ToolStripMenuItem();
            this.menDebug = new System.Windows.Forms.ToolStripMenuItem();
            this.menScopeSet = new System.Windows.Forms.ToolStripMenuItem();
            this.menNotExistingObj = new System.Windows.Forms.ToolStripMenuItem();
            this.menExistingObj = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.menSearchPSMInstances = new System.Windows.Forms.ToolStripMenuItem();
            this.tsTop = new System.Windows.Forms.ToolStrip();
            this.btnSelectedUserLevel = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnStandard = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAdvanced = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDeveloper = new System.Windows.Forms.ToolStripMenuItem();
            this.lblShowIndex = new System.Windows.Forms.ToolStripLabel();
            this.lblZoom = new System.Windows.Forms.ToolStripLabel();
            this.lblRS = new System.Windows.Forms.ToolStripLabel();
            this.btnOnTop = new System.Windows.Forms.ToolStripButton();
            this.edtSearch = new System.Windows.Forms.ToolStripTextBox();
            this.btnSearch = new System.Windows.Forms.ToolStripDropDownButton();
            this.lblOPT = new System.Windows.Forms.ToolStripLabel();
            this.lblOFFLINE = new System.Windows.Forms.ToolStripLabel();
            this.ssBottom = new System.Windows.Forms.StatusStrip();
            this.tslblDbPath = new System.Windows.Forms.ToolStripStatusLabel();
            this.tslblNoHelpDoc = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblIPC = new System.Windows.Forms.ToolStripLabel();
            this.lblCommandStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblIPCcmd = new System.Windows.Forms.ToolStripStatusLabel();
            this.cmOP = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.showObjDiectoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hideObjDiectoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.startSystimerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.closeAppllicationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sysTimer = new System.Windows.Forms.Timer(this.components);
            this.scMain = new System.Windows.Forms.SplitContainer();
            this.tcMain = new System.Windows.Forms.TabControl();
            this.tpDoc = new System.Windows.Forms.TabPage();
            this.rtf = new System.Windows.Forms.RichTextBox();
            this.cmRTF = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmCopyContentToClipboard = new System.Windows.Forms.ToolStripMenuItem();
            this.cmSetZoom1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tpOP = new System.Windows.Forms.TabPage();
            this.lvProperties = new System.Windows.Forms.ListView();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colValue = new System.Windows.Forms.ColumnHeader();
            this.tpLog = new System.Windows.Forms.TabPage();
            this.lbxLog = new System.Windows.Forms.ListBox();
            this.tpTerminal = new System.Windows.Forms.TabPage();
            this.scTerminal = new System.Windows.Forms.SplitContainer();
            this.lbxTerminal = new System.Windows.Forms.ListBox();
            this.lvCyclic = new System.Windows.Forms.ListView();
            this.colNo = new System.Windows.Forms.ColumnHeader();
            this.colCommand = new System.Windows.Forms.ColumnHeader();
            this.colAnswer = new System.Windows.Forms.ColumnHeader();
            this.tsTerminalBottom = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.edtTerminalCmd = new System.Windows.Forms.ToolStripTextBox();
            this.btnClr = new System.Windows.Forms.ToolStripButton();
            this.btnCC = new System.Windows.Forms.ToolStripButton();
            this.btnRepeatLastCommand = new System.Windows.Forms.ToolStripButton();
            this.ddbtnCyclic = new System.Windows.Forms.ToolStripDropDownButton();
            this.clearAllCyclicCommandsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.setCmdAsCyclicCmd4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setCmdAsCyclicCmd3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setCmdAsCyclicCmd2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setCmdAsCyclicCmd1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tpSoBDebug = new System.Windows.Forms.TabPage();
            this.lbxSoB = new System.Windows.Forms.ListBox();
            this.tsSOB = new System.Windows.Forms.ToolStrip();
            this.btnSobDebug = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.btnCCSoB = new System.Windows.Forms.ToolStripButton();
            this.lblSobCmd = new System.Windows.Forms.ToolStripLabel();
            this.edtSobCmd = new System.Windows.Forms.ToolStripTextBox();
            this.tpPSM = new System.Windows.Forms.TabPage();
            this.lvData = new System.Windows.Forms.ListView();
            this.colName2 = new System.Windows.Forms.ColumnHeader();
            this.colUlValue = new System.Windows.Forms.ColumnHeader();
            this.colDlValue = new System.Windows.Forms.ColumnHeader();
            this.tsTOP4 = new System.Windows.Forms.ToolStrip();
            this.lblMinMax = new System.Windows.Forms.ToolStripLabel();
            this.lblDefault = new System.Windows.Forms.ToolStripLabel();
            this.lblTakesEffectAfter = new System.Windows.Forms.ToolStripLabel();
            this.tsIPC = new System.Windows.Forms.ToolStrip();
            this.btnAutoRd = new System.Windows.Forms.ToolStripButton();
            this.btnRD = new System.Windows.Forms.ToolStripButton();
            this.edtValue = new System.Windows.Forms.ToolStripTextBox();
            this.btnWR = new System.Windows.Forms.ToolStripButton();
            this.btnWF = new System.Windows.Forms.ToolStripButton();
            this.btnVC = new System.Windows.Forms.ToolStripButton();
            this.btnVP1 = new System.Windows.Forms.ToolStripButton();
            this.btnVP2 = new System.Windows.Forms.ToolStripButton();
            this.btnVP3 = new System.Windows.Forms.ToolStripButton();
            this.btnVP = new System.Windows.Forms.ToolStripButton();
            this.btnSetScope = new System.Windows.Forms.ToolStripDropDownButton();
            this.setObjAsScopeCH4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setObjAsScopeCH3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setObjAsScopeCH2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setObjAsScopeCH1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSetStatusObj = new System.Windows.Forms.ToolStripDropDownButton();
            this.statusLine20ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusLine19ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusLine18ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusLine17ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusLine16ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusLine15ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusLine14ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusLine13ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusLine12ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusLine11ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusLine10ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusLine9ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusLine8ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusLine7ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusLine6ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusLine5ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusLine4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusLine3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusLine2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusLine1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDevTools = new System.Windows.Forms.ToolStripDropDownButton();
            this.menDisablePsdDevMode = new System.Windows.Forms.ToolStripMenuItem();
            this.menEnablePsdDevMode = new System.Windows.Forms.ToolStripMenuItem();
            this.tsBottom1 = new System.Windows.Forms.ToolStrip();
            this.lblHexValue = new System.Windows.Forms.ToolStripLabel();
            this.lblAnswerDetail1 = new System.Windows.Forms.ToolStripLabel();
            this.lblCommandRes = new System.Windows.Forms.ToolStripLabel();
            this.lblUserUnit = new System.Windows.Forms.ToolStripLabel();
            this.tsTop3 = new System.Windows.Forms.ToolStrip();
            this.lblF = new System.Windows.Forms.ToolStripLabel();
            this.lblW = new System.Windows.Forms.ToolStripLabel();
            this.lblLimit = new System.Windows.Forms.ToolStripLabel();
            this.lblTxPD = new System.Windows.Forms.ToolStripLabel();
            this.lblRxPD = new System.Windows.Forms.ToolStripLabel();
            this.lblUserLevel = new System.Windows.Forms.ToolStripLabel();
            this.lblCodesys = new System.Windows.Forms.ToolStripLabel();
            this.lblScalingUserUnits = new System.Windows.Forms.ToolStripLabel();
            this.tsTop2 = new System.Windows.Forms.ToolStrip();
            this.lblObjName = new System.Windows.Forms.ToolStripLabel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.tvObjects = new MiveLio.RsTreeView();
            this.menMain.SuspendLayout();
            this.tsTop.SuspendLayout();
            this.ssBottom.SuspendLayout();
            this.cmOP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scMain)).BeginInit();
            this.scMain.Panel1.SuspendLayout();
            this.scMain.Panel2.SuspendLayout();
            this.scMain.SuspendLayout();
            this.tcMain.SuspendLayout();
            this.tpDoc.SuspendLayout();
            this.cmRTF.SuspendLayout();
            this.tpOP.SuspendLayout();
            this.tpLog.SuspendLayout();
            this.tpTerminal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scTerminal)).BeginInit();
            this.scTerminal.Panel1.SuspendLayout();
            this.scTerminal.Panel2.SuspendLayout();
            this.scTerminal.SuspendLayout();
            this.tsTerminalBottom.SuspendLayout();
            this.tpSoBDebug.SuspendLayout();
            this.tsSOB.SuspendLayout();
            this.tpPSM.SuspendLayout();
            this.tsTOP4.SuspendLayout();
            this.tsIPC.SuspendLayout();
            this.tsBottom1.SuspendLayout();
            this.tsTop3.SuspendLayout();
            this.tsTop2.SuspendLayout();
            this.SuspendLayout();
            // 
            // menMain
            // 
            this.menMain.GripMargin = new System.Windows.Forms.Padding(2, 2, 0, 2);
            this.menMain.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.menSpecial,
            this.menDebug});
            this.menMain.Location = new System.Drawing.Point(0, 0);
            this.menMain.Name = "menMain";
            this.menMain.Padding = new System.Windows.Forms.Padding(6, 3, 0, 3);
            this.menMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.menMain.Size = new System.Drawing.Size(1560, 36);
            this.menMain.TabIndex = 0;
            this.menMain.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportToolStripMenuItem,
            this.toolStripMenuItem1,
            this.closeToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(54, 30);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.objectsToCsvToolStripMenuItem});
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            this.exportToolStripMenuItem.Size = new System.Drawing.Size(165, 34);
            this.exportToolStripMenuItem.Text = "Export";
            // 
            // objectsToCsvToolStripMenuItem
            // 
            this.objectsToCsvToolStripMenuItem.Name = "objectsToCsvToolStripMenuItem";
            this.objectsToCsvToolStripMenuItem.Size = new System.Drawing.Size(226, 34);
            this.objectsToCsvToolStripMenuItem.Text = "Objects to csv";
            this.objectsToCsvToolStripMenuItem.Click += new System.EventHandler(this.objectsToCsvToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(162, 6);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(165, 34);
            this.closeToolStripMenuItem.Text = "Close";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(65, 30);
            this.viewToolStripMenuItem.Text = "View";
            // 
            // menSpecial
            // 
            this.menSpecial.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menExportOpt,
            this.menImportOpt});
            this.menSpecial.Name = "menSpecial";
            this.menSpecial.Size = new System.Drawing.Size(83, 29);
            this.menSpecial.Text = "Special";
            this.menSpecial.Visible = false;
            this.menSpecial.DropDownOpening += new System.EventHandler(this.menSpecial_DropDownOpening);
            // 
            // menExportOpt
            // 
            this.menExportOpt.Name = "menExportOpt";
            this.menExportOpt.Size = new System.Drawing.Size(340, 34);
            this.menExportOpt.Text = "Export Optimization Values..";
            this.menExportOpt.Click += new System.EventHandler(this.menExportOpt_Click);
            // 
            // menImportOpt
            // 
            this.menImportOpt.Name = "menImportOpt";
            this.menImportOpt.Size = new System.Drawing.Size(340, 34);
            this.menImportOpt.Text = "Import Optimization Values..";
            this.menImportOpt.Click += new System.EventHandler(this.menImportOpt_Click);
            // 
            // menDebug
            // 
            this.menDebug.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menScopeSet,
            this.toolStripMenuItem5,
            this.menSearchPSMInstances});
            this.menDebug.Name = "menDebug";
            this.menDebug.Size = new System.Drawing.Size(84, 29);
            this.menDebug.Text = "DEBUG";
            this.menDebug.Visible = false;
            // 
            // menScopeSet
            // 
            this.menScopeSet.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menNotExistingObj,
            this.menExistingObj});
            this.menScopeSet.Name = "menScopeSet";
            this.menScopeSet.Size = new System.Drawing.Size(293, 34);
            this.menScopeSet.Text = "IPC: Set Scope channel";
            // 
            // menNotExistingObj
            // 
            this.menNotExistingObj.Name = "menNotExistingObj";
            this.menNotExistingObj.Size = new System.Drawing.Size(293, 34);
            this.menNotExistingObj.Text = "Set not existing Object";
            this.menNotExistingObj.Click += new System.EventHandler(this.menNotExistingObj_Click);
            // 
            // menExistingObj
            // 
            this.menExistingObj.Name = "menExistingObj";
            this.menExistingObj.Size = new System.Drawing.Size(293, 34);
            this.menExistingObj.Text = "Set existing Object";
            this.menExistingObj.Click += new System.EventHandler(this.menExistingObj_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(290, 6);
            // 
            // menSearchPSMInstances
            // 
            this.menSearchPSMInstances.Name = "menSearchPSMInstances";
            this.menSearchPSMInstances.Size = new System.Drawing.Size(293, 34);
            this.menSearchPSMInstances.Text = "Search PSM instances..";
            this.menSearchPSMInstances.Click += new System.EventHandler(this.menSearchPSMInstances_Click);
            // 
            // tsTop
            // 
            this.tsTop.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsTop.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSelectedUserLevel,
            this.lblShowIndex,
            this.lblZoom,
            this.lblRS,
            this.btnOnTop,
            this.edtSearch,
            this.btnSearch,
            this.lblOPT,
            this.lblOFFLINE});
            this.tsTop.Location = new System.Drawing.Point(0, 36);
            this.tsTop.Name = "tsTop";
            this.tsTop.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.tsTop.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsTop.Size = new System.Drawing.Size(1560, 38);
            this.tsTop.TabIndex = 1;
            this.tsTop.Text = "toolStrip1";
            // 
            // btnSelectedUserLevel
            // 
            this.btnSelectedUserLevel.AutoToolTip = false;
            this.btnSelectedUserLevel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSelectedUserLevel.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnStandard,
            this.btnAdvanced,
            this.btnDeveloper});
            this.btnSelectedUserLevel.Image = ((System.Drawing.Image)(resources.GetObject("btnSelectedUserLevel.Image")));
            this.btnSelectedUserLevel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSelectedUserLevel.Name = "btnSelectedUserLevel";
            this.btnSelectedUserLevel.Size = new System.Drawing.Size(44, 33);
            this.btnSelectedUserLevel.Text = "--";
            this.btnSelectedUserLevel.ToolTipText = "Select object filter";
            this.btnSelectedUserLevel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnSelectedUserLevel_MouseDown);
            // 
            // btnStandard
            // 
            this.btnStandard.Name = "btnStandard";
            this.btnStandard.Size = new System.Drawing.Size(195, 34);
            this.btnStandard.Tag = "1";
            this.btnStandard.Text = "Standard";
            this.btnStandard.Click += new System.EventHandler(this.btnStandard_Click);
            // 
            // btnAdvanced
            // 
            this.btnAdvanced.Name = "btnAdvanced";
            this.btnAdvanced.Size = new System.Drawing.Size(195, 34);
            this.btnAdvanced.Tag = "2";
            this.btnAdvanced.Text = "Advanced";
            this.btnAdvanced.Click += new System.EventHandler(this.btnAdvanced_Click);
            // 
            // btnDeveloper
            // 
            this.btnDeveloper.Name = "btnDeveloper";
            this.btnDeveloper.Size = new System.Drawing.Size(195, 34);
            this.btnDeveloper.Tag = "3";
            this.btnDeveloper.Text = "Developer";
            this.btnDeveloper.Visible = false;
            this.btnDeveloper.Click += new System.EventHandler(this.btnDeveloper_Click);
            // 
            // lblShowIndex
            // 
            this.lblShowIndex.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
            this.lblShowIndex.Name = "lblShowIndex";
            this.lblShowIndex.Size = new System.Drawing.Size(103, 35);
            this.lblShowIndex.Text = "idx invisible";
            this.lblShowIndex.ToolTipText = "Toogle index visibility";
            this.lblShowIndex.Click += new System.EventHandler(this.lblShowIndex_Click);
            // 
            // lblZoom
            // 
            this.lblZoom.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
            this.lblZoom.Name = "lblZoom";
            this.lblZoom.Size = new System.Drawing.Size(26, 35);
            this.lblZoom.Text = "--";
            this.lblZoom.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblZoom_MouseDown);
            // 
            // lblRS
            // 
            this.lblRS.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblRS.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.lblRS.Name = "lblRS";
            this.lblRS.Size = new System.Drawing.Size(33, 29);
            this.lblRS.Text = "RS";
            this.lblRS.Visible = false;
            // 
            // btnOnTop
            // 
            this.btnOnTop.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnOnTop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnOnTop.Image = ((System.Drawing.Image)(resources.GetObject("btnOnTop.Image")));
            this.btnOnTop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOnTop.Name = "btnOnTop";
            this.btnOnTop.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.btnOnTop.Size = new System.Drawing.Size(120, 33);
            this.btnOnTop.Text = "OnTop: OFF";
            this.btnOnTop.Click += new System.EventHandler(this.btnOnTop_Click);
            // 
            // edtSearch
            // 
            this.edtSearch.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.edtSearch.Margin = new System.Windows.Forms.Padding(10, 0, 1, 0);
            this.edtSearch.Name = "edtSearch";
            this.edtSearch.Size = new System.Drawing.Size(148, 38);
            // Mono sizes a ToolStripTextBox to its text (an empty one gets no width): keep the designed width.
            this.edtSearch.TextBox.MinimumSize = new System.Drawing.Size(this.edtSearch.Width, 0);
            this.edtSearch.Text = "search here";
            this.edtSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.edtSearch_KeyDown);
            this.edtSearch.MouseDown += new System.Windows.Forms.MouseEventHandler(this.edtSearch_MouseDown);
            // 
            // btnSearch
            // 
            this.btnSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSearch.Image = ((System.Drawing.Image)(resources.GetObject("btnSearch.Image")));
            this.btnSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSearch.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(40, 35);
            this.btnSearch.Text = "0";
            this.btnSearch.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.btnSearch_DropDownItemClicked);
            // 
            // lblOPT
            // 
            this.lblOPT.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblOPT.Name = "lblOPT";
            this.lblOPT.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.lblOPT.Size = new System.Drawing.Size(55, 33);
            this.lblOPT.Text = "OPT";
            // 
            // lblOFFLINE
            // 
            this.lblOFFLINE.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblOFFLINE.Margin = new System.Windows.Forms.Padding(0, 1, 10, 2);
            this.lblOFFLINE.Name = "lblOFFLINE";
            this.lblOFFLINE.Padding = new System.Windows.Forms.Padding(0, 0, 20, 0);
            this.lblOFFLINE.Size = new System.Drawing.Size(99, 35);
            this.lblOFFLINE.Text = "OFFLINE";
            this.lblOFFLINE.Click += new System.EventHandler(this.lblOFFLINE_Click);
            // 
            // ssBottom
            // 
            this.ssBottom.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.ssBottom.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslblDbPath,
            this.tslblNoHelpDoc,
            this.lblIPC,
            this.lblCommandStatus,
            this.lblIPCcmd});
            this.ssBottom.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.ssBottom.Location = new System.Drawing.Point(0, 806);
            this.ssBottom.Name = "ssBottom";
            this.ssBottom.Padding = new System.Windows.Forms.Padding(2, 0, 21, 0);
            this.ssBottom.Size = new System.Drawing.Size(1560, 32);
            this.ssBottom.TabIndex = 2;
            // 
            // tslblDbPath
            // 
            this.tslblDbPath.Name = "tslblDbPath";
            this.tslblDbPath.Size = new System.Drawing.Size(70, 25);
            this.tslblDbPath.Text = "dbpath";
            // 
            // tslblNoHelpDoc
            // 
            this.tslblNoHelpDoc.Name = "tslblNoHelpDoc";
            this.tslblNoHelpDoc.Size = new System.Drawing.Size(26, 25);
            this.tslblNoHelpDoc.Text = "--";
            // 
            // lblIPC
            // 
            this.lblIPC.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblIPC.BackColor = System.Drawing.Color.Lime;
            this.lblIPC.Name = "lblIPC";
            this.lblIPC.Size = new System.Drawing.Size(20, 25);
            this.lblIPC.Text = "*";
            // 
            // lblCommandStatus
            // 
            this.lblCommandStatus.Name = "lblCommandStatus";
            this.lblCommandStatus.Size = new System.Drawing.Size(0, 0);
            // 
            // lblIPCcmd
            // 
            this.lblIPCcmd.Name = "lblIPCcmd";
            this.lblIPCcmd.Size = new System.Drawing.Size(26, 25);
            this.lblIPCcmd.Text = "--";
            // 
            // cmOP
            // 
            this.cmOP.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmOP.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showObjDiectoryToolStripMenuItem,
            this.hideObjDiectoryToolStripMenuItem,
            this.toolStripMenuItem2,
            this.startSystimerToolStripMenuItem,
            this.toolStripMenuItem3,
            this.closeAppllicationToolStripMenuItem});
            this.cmOP.Name = "cmOP";
            this.cmOP.Size = new System.Drawing.Size(235, 144);
            // 
            // showObjDiectoryToolStripMenuItem
            // 
            this.showObjDiectoryToolStripMenuItem.Name = "showObjDiectoryToolStripMenuItem";
            this.showObjDiectoryToolStripMenuItem.Size = new System.Drawing.Size(234, 32);
            this.showObjDiectoryToolStripMenuItem.Text = "Show obj directory";
            this.showObjDiectoryToolStripMenuItem.Click += new System.EventHandler(this.showObjDiectoryToolStripMenuItem_Click);
            // 
            // hideObjDiectoryToolStripMenuItem
            // 
            this.hideObjDiectoryToolStripMenuItem.Name = "hideObjDiectoryToolStripMenuItem";
            this.hideObjDiectoryToolStripMenuItem.Size = new System.Drawing.Size(234, 32);
            this.hideObjDiectoryToolStripMenuItem.Text = "Hide obj directory";
            this.hideObjDiectoryToolStripMenuItem.Click += new System.EventHandler(this.hideObjDiectoryToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(231, 6);
            // 
            // startSystimerToolStripMenuItem
            // 
            this.startSystimerToolStripMenuItem.Name = "startSystimerToolStripMenuItem";
            this.startSystimerToolStripMenuItem.Size = new System.Drawing.Size(234, 32);
            this.startSystimerToolStripMenuItem.Text = "Start systimer";
            this.startSystimerToolStripMenuItem.Click += new System.EventHandler(this.startSystimerToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(231, 6);
            // 
            // closeAppllicationToolStripMenuItem
            // 
            this.closeAppllicationToolStripMenuItem.Name = "closeAppllicationToolStripMenuItem";
            this.closeAppllicationToolStripMenuItem.Size = new System.Drawing.Size(234, 32);
            this.closeAppllicationToolStripMenuItem.Text = "Close application";
            this.closeAppllicationToolStripMenuItem.Click += new System.EventHandler(this.closeAppllicationToolStripMenuItem_Click);
            // 
            // sysTimer
            // 
            this.sysTimer.Interval = 500;
            this.sysTimer.Tick += new System.EventHandler(this.sysTimer_Tick);
            // 
            // scMain
            // 
            this.scMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scMain.Location = new System.Drawing.Point(0, 74);
            this.scMain.Margin = new System.Windows.Forms.Padding(4);
            this.scMain.Name = "scMain";
            // 
            // scMain.Panel1
            // 
            this.scMain.Panel1.Controls.Add(this.tvObjects);
            // 
            // scMain.Panel2
            // 
            this.scMain.Panel2.Controls.Add(this.tcMain);
            this.scMain.Panel2.Controls.Add(this.tsTOP4);
            this.scMain.Panel2.Controls.Add(this.tsIPC);
            this.scMain.Panel2.Controls.Add(this.tsBottom1);
            this.scMain.Panel2.Controls.Add(this.tsTop3);
            this.scMain.Panel2.Controls.Add(this.tsTop2);
            this.scMain.Size = new System.Drawing.Size(1560, 732);
            this.scMain.SplitterDistance = 357;
            this.scMain.SplitterWidth = 6;
            this.scMain.TabIndex = 3;
            // 
            // tcMain
            // 
            this.tcMain.Controls.Add(this.tpDoc);
            this.tcMain.Controls.Add(this.tpOP);
            this.tcMain.Controls.Add(this.tpLog);
            this.tcMain.Controls.Add(this.tpTerminal);
            this.tcMain.Controls.Add(this.tpSoBDebug);
            this.tcMain.Controls.Add(this.tpPSM);
            this.tcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcMain.Location = new System.Drawing.Point(0, 97);
            this.tcMain.Margin = new System.Windows.Forms.Padding(4);
            this.tcMain.Name = "tcMain";
            this.tcMain.SelectedIndex = 0;
            this.tcMain.Size = new System.Drawing.Size(1197, 561);
            this.tcMain.TabIndex = 0;
            // 
            // tpDoc
            // 
            this.tpDoc.Controls.Add(this.rtf);
            this.tpDoc.Location = new System.Drawing.Point(4, 29);
            this.tpDoc.Margin = new System.Windows.Forms.Padding(4);
            this.tpDoc.Name = "tpDoc";
            this.tpDoc.Padding = new System.Windows.Forms.Padding(4);
            this.tpDoc.Size = new System.Drawing.Size(1189, 528);
            this.tpDoc.TabIndex = 0;
            this.tpDoc.Text = "Obj. Documentation";
            this.tpDoc.UseVisualStyleBackColor = true;
            // 
            // rtf
            // 
            this.rtf.AutoWordSelection = true;
            this.rtf.ContextMenuStrip = this.cmRTF;
            this.rtf.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtf.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtf.Location = new System.Drawing.Point(4, 4);
            this.rtf.Name = "rtf";
            this.rtf.Size = new System.Drawing.Size(1181, 520);
            this.rtf.TabIndex = 0;
            this.rtf.Text = "";
            this.rtf.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rtf_MouseDown);
            // 
            // cmRTF
            // 
            this.cmRTF.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmRTF.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmCopyContentToClipboard,
            this.cmSetZoom1});
            this.cmRTF.Name = "cmRTF";
            this.cmRTF.Size = new System.Drawing.Size(294, 68);
            this.cmRTF.Opening += new System.ComponentModel.CancelEventHandler(this.cmRTF_Opening);
            // 
            // cmCopyContentToClipboard
            // 
            this.cmCopyContentToClipboard.Name = "cmCopyContentToClipboard";
            this.cmCopyContentToClipboard.Size = new System.Drawing.Size(293, 32);
            this.cmCopyContentToClipboard.Text = "Copy content to clipboard";
            this.cmCopyContentToClipboard.Click += new System.EventHandler(this.cmCopyContentToClipboard_Click);
            // 
            // cmSetZoom1
            // 
            this.cmSetZoom1.Name = "cmSetZoom1";
            this.cmSetZoom1.Size = new System.Drawing.Size(293, 32);
            this.cmSetZoom1.Text = "Set Zoom factor to 1.0";
            this.cmSetZoom1.Click += new System.EventHandler(this.cmSetZoom1_Click);
            // 
            // tpOP
            // 
            this.tpOP.Controls.Add(this.lvProperties);
            this.tpOP.Location = new System.Drawing.Point(4, 29);
            this.tpOP.Margin = new System.Windows.Forms.Padding(4);
            this.tpOP.Name = "tpOP";
            this.tpOP.Padding = new System.Windows.Forms.Padding(4);
            this.tpOP.Size = new System.Drawing.Size(1189, 511);
            this.tpOP.TabIndex = 1;
            this.tpOP.Text = "Obj. properties";
            this.tpOP.UseVisualStyleBackColor = true;
            // 
            // lvProperties
            // 
            this.lvProperties.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colValue});
            this.lvProperties.ContextMenuStrip = this.cmOP;
            this.lvProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvProperties.FullRowSelect = true;
            this.lvProperties.GridLines = true;
            this.lvProperties.HideSelection = false;
            this.lvProperties.Location = new System.Drawing.Point(4, 4);
            this.lvProperties.Margin = new System.Windows.Forms.Padding(4);
            this.lvProperties.Name = "lvProperties";
            this.lvProperties.Size = new System.Drawing.Size(1181, 525);
            this.lvProperties.TabIndex = 1;
            this.lvProperties.UseCompatibleStateImageBehavior = false;
            this.lvProperties.View = System.Windows.Forms.View.Details;
            // 
            // colName
            // 
            this.colName.Text = "Property";
            this.colName.Width = 180;
            // 
            // colValue
            // 
            this.colValue.Text = "Value";
            this.colValue.Width = 200;
            // 
            // tpLog
            // 
            this.tpLog.Controls.Add(this.lbxLog);
            this.tpLog.Location = new System.Drawing.Point(4, 29);
            this.tpLog.Margin = new System.Windows.Forms.Padding(4);
            this.tpLog.Name = "tpLog";
            this.tpLog.Size = new System.Drawing.Size(1189, 511);
            this.tpLog.TabIndex = 2;
            this.tpLog.Text = "Logging";
            this.tpLog.UseVisualStyleBackColor = true;
            // 
            // lbxLog
            // 
            this.lbxLog.ContextMenuStrip = this.cmOP;
            this.lbxLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbxLog.FormattingEnabled = true;
            this.lbxLog.ItemHeight = 20;
            this.lbxLog.Location = new System.Drawing.Point(0, 0);
            this.lbxLog.Margin = new System.Windows.Forms.Padding(4);
            this.lbxLog.Name = "lbxLog";
            this.lbxLog.Size = new System.Drawing.Size(1189, 533);
            this.lbxLog.TabIndex = 1;
            // 
            // tpTerminal
            // 
            this.tpTerminal.Controls.Add(this.scTerminal);
            this.tpTerminal.Controls.Add(this.tsTerminalBottom);
            this.tpTerminal.Controls.Add(this.toolStrip1);
            this.tpTerminal.Location = new System.Drawing.Point(4, 29);
            this.tpTerminal.Margin = new System.Windows.Forms.Padding(4);
            this.tpTerminal.Name = "tpTerminal";
            this.tpTerminal.Size = new System.Drawing.Size(1189, 511);
            this.tpTerminal.TabIndex = 3;
            this.tpTerminal.Text = "Terminal";
            this.tpTerminal.UseVisualStyleBackColor = true;
            // 
            // scTerminal
            // 
            this.scTerminal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scTerminal.Location = new System.Drawing.Point(0, 25);
            this.scTerminal.Margin = new System.Windows.Forms.Padding(4);
            this.scTerminal.Name = "scTerminal";
            this.scTerminal.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // scTerminal.Panel1
            // 
            this.scTerminal.Panel1.Controls.Add(this.lbxTerminal);
            // 
            // scTerminal.Panel2
            // 
            this.scTerminal.Panel2.Controls.Add(this.lvCyclic);
            this.scTerminal.Size = new System.Drawing.Size(1189, 452);
            this.scTerminal.SplitterDistance = 273;
            this.scTerminal.SplitterWidth = 6;
            this.scTerminal.TabIndex = 3;
            // 
            // lbxTerminal
            // 
            this.lbxTerminal.BackColor = System.Drawing.Color.Blue;
            this.lbxTerminal.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lbxTerminal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbxTerminal.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbxTerminal.ForeColor = System.Drawing.Color.Yellow;
            this.lbxTerminal.FormattingEnabled = true;
            this.lbxTerminal.ItemHeight = 25;
            this.lbxTerminal.Location = new System.Drawing.Point(0, 0);
            this.lbxTerminal.Margin = new System.Windows.Forms.Padding(4);
            this.lbxTerminal.Name = "lbxTerminal";
            this.lbxTerminal.ScrollAlwaysVisible = true;
            this.lbxTerminal.Size = new System.Drawing.Size(1189, 273);
            this.lbxTerminal.TabIndex = 2;
            // 
            // lvCyclic
            // 
            this.lvCyclic.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvCyclic.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colNo,
            this.colCommand,
            this.colAnswer});
            this.lvCyclic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvCyclic.FullRowSelect = true;
            this.lvCyclic.HideSelection = false;
            this.lvCyclic.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3,
            listViewItem4});
            this.lvCyclic.Location = new System.Drawing.Point(0, 0);
            this.lvCyclic.Margin = new System.Windows.Forms.Padding(4);
            this.lvCyclic.Name = "lvCyclic";
            this.lvCyclic.Size = new System.Drawing.Size(1189, 173);
            this.lvCyclic.TabIndex = 0;
            this.lvCyclic.UseCompatibleStateImageBehavior = false;
            this.lvCyclic.View = System.Windows.Forms.View.Details;
            this.lvCyclic.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lvCyclic_MouseDown);
            // 
            // colNo
            // 
            this.colNo.Text = "No";
            this.colNo.Width = 50;
            // 
            // colCommand
            // 
            this.colCommand.Text = "Command";
            this.colCommand.Width = 150;
            // 
            // colAnswer
            // 
            this.colAnswer.Text = "Answer";
            this.colAnswer.Width = 199;
            // 
            // tsTerminalBottom
            // 
            this.tsTerminalBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tsTerminalBottom.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsTerminalBottom.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.edtTerminalCmd,
            this.btnClr,
            this.btnCC,
            this.btnRepeatLastCommand,
            this.ddbtnCyclic});
            this.tsTerminalBottom.Location = new System.Drawing.Point(0, 477);
            this.tsTerminalBottom.Name = "tsTerminalBottom";
            this.tsTerminalBottom.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.tsTerminalBottom.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsTerminalBottom.Size = new System.Drawing.Size(1189, 34);
            this.tsTerminalBottom.TabIndex = 1;
            this.tsTerminalBottom.Text = "tsTerminalBottom";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(107, 29);
            this.toolStripLabel1.Text = "Ascii cmd->";
            // 
            // edtTerminalCmd
            // 
            this.edtTerminalCmd.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.edtTerminalCmd.Name = "edtTerminalCmd";
            this.edtTerminalCmd.Size = new System.Drawing.Size(223, 34);
            this.edtTerminalCmd.TextBox.MinimumSize = new System.Drawing.Size(this.edtTerminalCmd.Width, 0);
            this.edtTerminalCmd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.edtTerminalCmd_KeyDown);
            // 
            // btnClr
            // 
            this.btnClr.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnClr.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnClr.Image = ((System.Drawing.Image)(resources.GetObject("btnClr.Image")));
            this.btnClr.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClr.Name = "btnClr";
            this.btnClr.Size = new System.Drawing.Size(34, 29);
            this.btnClr.Text = "clr";
            this.btnClr.ToolTipText = "clears  terminal list";
            this.btnClr.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnClr_MouseDown);
            // 
            // btnCC
            // 
            this.btnCC.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnCC.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCC.Image = ((System.Drawing.Image)(resources.GetObject("btnCC.Image")));
            this.btnCC.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCC.Name = "btnCC";
            this.btnCC.Size = new System.Drawing.Size(34, 29);
            this.btnCC.Text = "toolStripButton2";
            this.btnCC.ToolTipText = "Copy list to clipboad";
            this.btnCC.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCC_MouseDown);
            // 
            // btnRepeatLastCommand
            // 
            this.btnRepeatLastCommand.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnRepeatLastCommand.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnRepeatLastCommand.Image = ((System.Drawing.Image)(resources.GetObject("btnRepeatLastCommand.Image")));
            this.btnRepeatLastCommand.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRepeatLastCommand.Name = "btnRepeatLastCommand";
            this.btnRepeatLastCommand.Size = new System.Drawing.Size(34, 29);
            this.btnRepeatLastCommand.Text = "rlc";
            this.btnRepeatLastCommand.ToolTipText = "Repeat last command";
            this.btnRepeatLastCommand.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnRepeatLastCommand_MouseDown);
            // 
            // ddbtnCyclic
            // 
            this.ddbtnCyclic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ddbtnCyclic.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clearAllCyclicCommandsToolStripMenuItem,
            this.toolStripMenuItem4,
            this.setCmdAsCyclicCmd4ToolStripMenuItem,
            this.setCmdAsCyclicCmd3ToolStripMenuItem,
            this.setCmdAsCyclicCmd2ToolStripMenuItem,
            this.setCmdAsCyclicCmd1ToolStripMenuItem});
            this.ddbtnCyclic.Image = ((System.Drawing.Image)(resources.GetObject("ddbtnCyclic.Image")));
            this.ddbtnCyclic.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ddbtnCyclic.Name = "ddbtnCyclic";
            this.ddbtnCyclic.Size = new System.Drawing.Size(38, 29);
            this.ddbtnCyclic.Text = "toolStripDropDownButton1";
            this.ddbtnCyclic.ToolTipText = "Cyclic menu";
            // 
            // clearAllCyclicCommandsToolStripMenuItem
            // 
            this.clearAllCyclicCommandsToolStripMenuItem.Name = "clearAllCyclicCommandsToolStripMenuItem";
            this.clearAllCyclicCommandsToolStripMenuItem.Size = new System.Drawing.Size(315, 34);
            this.clearAllCyclicCommandsToolStripMenuItem.Text = "Clear all cyclic commands";
            this.clearAllCyclicCommandsToolStripMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.clearAllCyclicCommandsToolStripMenuItem_MouseDown);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(312, 6);
            // 
            // setCmdAsCyclicCmd4ToolStripMenuItem
            // 
            this.setCmdAsCyclicCmd4ToolStripMenuItem.Name = "setCmdAsCyclicCmd4ToolStripMenuItem";
            this.setCmdAsCyclicCmd4ToolStripMenuItem.Size = new System.Drawing.Size(315, 34);
            this.setCmdAsCyclicCmd4ToolStripMenuItem.Text = "Set cmd as cyclic cmd4";
            this.setCmdAsCyclicCmd4ToolStripMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.setCmdAsCyclicCmd4ToolStripMenuItem_MouseDown);
            // 
            // setCmdAsCyclicCmd3ToolStripMenuItem
            // 
            this.setCmdAsCyclicCmd3ToolStripMenuItem.Name = "setCmdAsCyclicCmd3ToolStripMenuItem";
            this.setCmdAsCyclicCmd3ToolStripMenuItem.Size = new System.Drawing.Size(315, 34);
            this.setCmdAsCyclicCmd3ToolStripMenuItem.Text = "Set cmd as cyclic cmd3";
            this.setCmdAsCyclicCmd3ToolStripMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.setCmdAsCyclicCmd3ToolStripMenuItem_MouseDown);
            // 
            // setCmdAsCyclicCmd2ToolStripMenuItem
            // 
            this.setCmdAsCyclicCmd2ToolStripMenuItem.Name = "setCmdAsCyclicCmd2ToolStripMenuItem";
            this.setCmdAsCyclicCmd2ToolStripMenuItem.Size = new System.Drawing.Size(315, 34);
            this.setCmdAsCyclicCmd2ToolStripMenuItem.Text = "Set cmd as cyclic cmd2";
            this.setCmdAsCyclicCmd2ToolStripMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.setCmdAsCyclicCmd2ToolStripMenuItem_MouseDown);
            // 
            // setCmdAsCyclicCmd1ToolStripMenuItem
            // 
            this.setCmdAsCyclicCmd1ToolStripMenuItem.Name = "setCmdAsCyclicCmd1ToolStripMenuItem";
            this.setCmdAsCyclicCmd1ToolStripMenuItem.Size = new System.Drawing.Size(315, 34);
            this.setCmdAsCyclicCmd1ToolStripMenuItem.Text = "Set cmd as cyclic cmd1";
            this.setCmdAsCyclicCmd1ToolStripMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.setCmdAsCyclicCmd1ToolStripMenuItem_MouseDown);
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip1.Size = new System.Drawing.Size(1189, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "tsTerminalTop";
            // 
            // tpSoBDebug
            // 
            this.tpSoBDebug.Controls.Add(this.lbxSoB);
            this.tpSoBDebug.Controls.Add(this.tsSOB);
            this.tpSoBDebug.Location = new System.Drawing.Point(4, 29);
            this.tpSoBDebug.Margin = new System.Windows.Forms.Padding(4);
            this.tpSoBDebug.Name = "tpSoBDebug";
            this.tpSoBDebug.Padding = new System.Windows.Forms.Padding(4);
            this.tpSoBDebug.Size = new System.Drawing.Size(1189, 511);
            this.tpSoBDebug.TabIndex = 4;
            this.tpSoBDebug.Text = "SoB - Debug";
            this.tpSoBDebug.UseVisualStyleBackColor = true;
            // 
            // lbxSoB
            // 
            this.lbxSoB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lbxSoB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbxSoB.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbxSoB.FormattingEnabled = true;
            this.lbxSoB.ItemHeight = 22;
            this.lbxSoB.Location = new System.Drawing.Point(4, 38);
            this.lbxSoB.Margin = new System.Windows.Forms.Padding(4);
            this.lbxSoB.Name = "lbxSoB";
            this.lbxSoB.Size = new System.Drawing.Size(1181, 469);
            this.lbxSoB.TabIndex = 1;
            // 
            // tsSOB
            // 
            this.tsSOB.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsSOB.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSobDebug,
            this.toolStripButton1,
            this.btnCCSoB,
            this.lblSobCmd,
            this.edtSobCmd});
            this.tsSOB.Location = new System.Drawing.Point(4, 4);
            this.tsSOB.Name = "tsSOB";
            this.tsSOB.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.tsSOB.Size = new System.Drawing.Size(1181, 34);
            this.tsSOB.TabIndex = 0;
            this.tsSOB.Text = "toolStrip3";
            // 
            // btnSobDebug
            // 
            this.btnSobDebug.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSobDebug.Image = ((System.Drawing.Image)(resources.GetObject("btnSobDebug.Image")));
            this.btnSobDebug.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSobDebug.Name = "btnSobDebug";
            this.btnSobDebug.Size = new System.Drawing.Size(168, 29);
            this.btnSobDebug.Text = "SoB Debug On/Off";
            this.btnSobDebug.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnSobDebug_MouseDown);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(55, 29);
            this.toolStripButton1.Text = "Clear";
            this.toolStripButton1.ToolTipText = "Clear SoB debug list";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // btnCCSoB
            // 
            this.btnCCSoB.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnCCSoB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCCSoB.Image = ((System.Drawing.Image)(resources.GetObject("btnCCSoB.Image")));
            this.btnCCSoB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCCSoB.Name = "btnCCSoB";
            this.btnCCSoB.Size = new System.Drawing.Size(34, 29);
            this.btnCCSoB.Text = "--";
            this.btnCCSoB.ToolTipText = "Copy list to clipboad";
            this.btnCCSoB.Click += new System.EventHandler(this.btnCCSoB_Click);
            // 
            // lblSobCmd
            // 
            this.lblSobCmd.Name = "lblSobCmd";
            this.lblSobCmd.Size = new System.Drawing.Size(95, 29);
            this.lblSobCmd.Text = "SOB cmd: ";
            // 
            // edtSobCmd
            // 
            this.edtSobCmd.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.edtSobCmd.Name = "edtSobCmd";
            this.edtSobCmd.Size = new System.Drawing.Size(598, 34);
            this.edtSobCmd.TextBox.MinimumSize = new System.Drawing.Size(this.edtSobCmd.Width, 0);
            this.edtSobCmd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.edtSobCmd_KeyDown);
            // 
            // tpPSM
            // 
            this.tpPSM.Controls.Add(this.lvData);
            this.tpPSM.Location = new System.Drawing.Point(4, 29);
            this.tpPSM.Margin = new System.Windows.Forms.Padding(4);
            this.tpPSM.Name = "tpPSM";
            this.tpPSM.Padding = new System.Windows.Forms.Padding(4);
            this.tpPSM.Size = new System.Drawing.Size(1189, 511);
            this.tpPSM.TabIndex = 5;
            this.tpPSM.Text = "PSD ServoManager";
            this.tpPSM.UseVisualStyleBackColor = true;
            // 
            // lvData
            // 
            this.lvData.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName2,
            this.colUlValue,
            this.colDlValue});
            this.lvData.Cursor = System.Windows.Forms.Cursors.Default;
            this.lvData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvData.FullRowSelect = true;
            this.lvData.GridLines = true;
            this.lvData.HideSelection = false;
            this.lvData.Location = new System.Drawing.Point(4, 4);
            this.lvData.Margin = new System.Windows.Forms.Padding(4);
            this.lvData.Name = "lvData";
            this.lvData.Size = new System.Drawing.Size(1181, 525);
            this.lvData.TabIndex = 2;
            this.lvData.UseCompatibleStateImageBehavior = false;
            this.lvData.View = System.Windows.Forms.View.Details;
            // 
            // colName2
            // 
            this.colName2.Text = "Name";
            this.colName2.Width = 200;
            // 
            // colUlValue
            // 
            this.colUlValue.Text = "CFG Upload from PSD";
            this.colUlValue.Width = 200;
            // 
            // colDlValue
            // 
            this.colDlValue.Text = "CFG Download to PSD";
            this.colDlValue.Width = 200;
            // 
            // tsTOP4
            // 
            this.tsTOP4.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsTOP4.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblMinMax,
            this.lblDefault,
            this.lblTakesEffectAfter});
            this.tsTOP4.Location = new System.Drawing.Point(0, 67);
            this.tsTOP4.Name = "tsTOP4";
            this.tsTOP4.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.tsTOP4.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsTOP4.Size = new System.Drawing.Size(1197, 30);
            this.tsTOP4.TabIndex = 6;
            this.tsTOP4.Text = "--";
            // 
            // lblMinMax
            // 
            this.lblMinMax.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.lblMinMax.Name = "lblMinMax";
            this.lblMinMax.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.lblMinMax.Size = new System.Drawing.Size(97, 25);
            this.lblMinMax.Text = "min - max";
            this.lblMinMax.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDefault
            // 
            this.lblDefault.Name = "lblDefault";
            this.lblDefault.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.lblDefault.Size = new System.Drawing.Size(87, 25);
            this.lblDefault.Text = "default";
            this.lblDefault.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTakesEffectAfter
            // 
            this.lblTakesEffectAfter.Name = "lblTakesEffectAfter";
            this.lblTakesEffectAfter.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.lblTakesEffectAfter.Size = new System.Drawing.Size(56, 25);
            this.lblTakesEffectAfter.Text = "tea";
            // 
            // tsIPC
            // 
            this.tsIPC.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tsIPC.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsIPC.ImageScalingSize = new System.Drawing.Size(35, 35);
            this.tsIPC.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAutoRd,
            this.btnRD,
            this.edtValue,
            this.btnWR,
            this.btnWF,
            this.btnVC,
            this.btnVP1,
            this.btnVP2,
            this.btnVP3,
            this.btnVP,
            this.btnSetScope,
            this.btnSetStatusObj,
            this.btnDevTools});
            this.tsIPC.Location = new System.Drawing.Point(0, 658);
            this.tsIPC.Name = "tsIPC";
            this.tsIPC.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.tsIPC.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsIPC.Size = new System.Drawing.Size(1197, 41);
            this.tsIPC.TabIndex = 4;
            this.tsIPC.Text = "toolStrip1";
            // 
            // btnAutoRd
            // 
            this.btnAutoRd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnAutoRd.Image = ((System.Drawing.Image)(resources.GetObject("btnAutoRd.Image")));
            this.btnAutoRd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAutoRd.Name = "btnAutoRd";
            this.btnAutoRd.Size = new System.Drawing.Size(100, 36);
            this.btnAutoRd.Text = "AutoRD";
            this.btnAutoRd.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnAutoRd_MouseDown);
            // 
            // btnRD
            // 
            this.btnRD.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btnRD.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnRD.Image = ((System.Drawing.Image)(resources.GetObject("btnRD.Image")));
            this.btnRD.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRD.Name = "btnRD";
            this.btnRD.Size = new System.Drawing.Size(49, 36);
            this.btnRD.Text = "RD";
            this.btnRD.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnRD_MouseDown);
            // 
            // edtValue
            // 
            this.edtValue.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.edtValue.HideSelection = false;
            this.edtValue.Name = "edtValue";
            this.edtValue.Size = new System.Drawing.Size(328, 41);
            this.edtValue.TextBox.MinimumSize = new System.Drawing.Size(this.edtValue.Width, 0);
            this.edtValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.edtValue_KeyDown);
            this.edtValue.TextChanged += new System.EventHandler(this.edtValue_TextChanged);
            // 
            // btnWR
            // 
            this.btnWR.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btnWR.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnWR.Enabled = false;
            this.btnWR.Image = ((System.Drawing.Image)(resources.GetObject("btnWR.Image")));
            this.btnWR.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnWR.Name = "btnWR";
            this.btnWR.Size = new System.Drawing.Size(54, 36);
            this.btnWR.Text = "WR";
            this.btnWR.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnWR_MouseDown);
            // 
            // btnWF
            // 
            this.btnWF.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnWF.Image = ((System.Drawing.Image)(resources.GetObject("btnWF.Image")));
            this.btnWF.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnWF.Name = "btnWF";
            this.btnWF.Size = new System.Drawing.Size(52, 36);
            this.btnWF.Text = "WF";
            this.btnWF.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnWF_MouseDown);
            // 
            // btnVC
            // 
            this.btnVC.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnVC.Image = ((System.Drawing.Image)(resources.GetObject("btnVC.Image")));
            this.btnVC.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnVC.Name = "btnVC";
            this.btnVC.Size = new System.Drawing.Size(47, 36);
            this.btnVC.Text = "VC";
            this.btnVC.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnVC_MouseDown);
            // 
            // btnVP1
            // 
            this.btnVP1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnVP1.Image = ((System.Drawing.Image)(resources.GetObject("btnVP1.Image")));
            this.btnVP1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnVP1.Name = "btnVP1";
            this.btnVP1.Size = new System.Drawing.Size(59, 39);
            this.btnVP1.Text = "VP1";
            this.btnVP1.ToolTipText = "Valid Parameter Axis 1";
            this.btnVP1.Visible = false;
            this.btnVP1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnVP1_MouseDown);
            // 
            // btnVP2
            // 
            this.btnVP2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnVP2.Image = ((System.Drawing.Image)(resources.GetObject("btnVP2.Image")));
            this.btnVP2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnVP2.Name = "btnVP2";
            this.btnVP2.Size = new System.Drawing.Size(59, 39);
            this.btnVP2.Text = "VP2";
            this.btnVP2.ToolTipText = "Valid Parameter Axis 2";
            this.btnVP2.Visible = false;
            this.btnVP2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnVP2_MouseDown);
            // 
            // btnVP3
            // 
            this.btnVP3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnVP3.Image = ((System.Drawing.Image)(resources.GetObject("btnVP3.Image")));
            this.btnVP3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnVP3.Name = "btnVP3";
            this.btnVP3.Size = new System.Drawing.Size(59, 39);
            this.btnVP3.Text = "VP3";
            this.btnVP3.ToolTipText = "Valid Parameter Axis 3";
            this.btnVP3.Visible = false;
            this.btnVP3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnVP3_MouseDown);
            // 
            // btnVP
            // 
            this.btnVP.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnVP.Image = ((System.Drawing.Image)(resources.GetObject("btnVP.Image")));
            this.btnVP.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnVP.Name = "btnVP";
            this.btnVP.Size = new System.Drawing.Size(46, 36);
            this.btnVP.Text = "VP";
            this.btnVP.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnVP_MouseDown);
            // 
            // btnSetScope
            // 
            this.btnSetScope.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSetScope.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.setObjAsScopeCH4ToolStripMenuItem,
            this.setObjAsScopeCH3ToolStripMenuItem,
            this.setObjAsScopeCH2ToolStripMenuItem,
            this.setObjAsScopeCH1ToolStripMenuItem});
            this.btnSetScope.Enabled = false;
            this.btnSetScope.Image = ((System.Drawing.Image)(resources.GetObject("btnSetScope.Image")));
            this.btnSetScope.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSetScope.Name = "btnSetScope";
            this.btnSetScope.Size = new System.Drawing.Size(75, 36);
            this.btnSetScope.Text = "CHx";
            this.btnSetScope.ToolTipText = "Set scope channel object";
            // 
            // setObjAsScopeCH4ToolStripMenuItem
            // 
            this.setObjAsScopeCH4ToolStripMenuItem.Name = "setObjAsScopeCH4ToolStripMenuItem";
            this.setObjAsScopeCH4ToolStripMenuItem.Size = new System.Drawing.Size(357, 40);
            this.setObjAsScopeCH4ToolStripMenuItem.Text = "Set Obj as Scope CH 4";
            this.setObjAsScopeCH4ToolStripMenuItem.Click += new System.EventHandler(this.setObjAsScopeCH4ToolStripMenuItem_Click);
            // 
            // setObjAsScopeCH3ToolStripMenuItem
            // 
            this.setObjAsScopeCH3ToolStripMenuItem.Name = "setObjAsScopeCH3ToolStripMenuItem";
            this.setObjAsScopeCH3ToolStripMenuItem.Size = new System.Drawing.Size(357, 40);
            this.setObjAsScopeCH3ToolStripMenuItem.Text = "Set Obj as Scope CH 3";
            this.setObjAsScopeCH3ToolStripMenuItem.Click += new System.EventHandler(this.setObjAsScopeCH3ToolStripMenuItem_Click);
            // 
            // setObjAsScopeCH2ToolStripMenuItem
            // 
            this.setObjAsScopeCH2ToolStripMenuItem.Name = "setObjAsScopeCH2ToolStripMenuItem";
            this.setObjAsScopeCH2ToolStripMenuItem.Size = new System.Drawing.Size(357, 40);
            this.setObjAsScopeCH2ToolStripMenuItem.Text = "Set Obj as Scope CH 2";
            this.setObjAsScopeCH2ToolStripMenuItem.Click += new System.EventHandler(this.setObjAsScopeCH2ToolStripMenuItem_Click);
            // 
            // setObjAsScopeCH1ToolStripMenuItem
            // 
            this.setObjAsScopeCH1ToolStripMenuItem.Name = "setObjAsScopeCH1ToolStripMenuItem";
            this.setObjAsScopeCH1ToolStripMenuItem.Size = new System.Drawing.Size(357, 40);
            this.setObjAsScopeCH1ToolStripMenuItem.Text = "Set Obj as Scope CH 1";
            this.setObjAsScopeCH1ToolStripMenuItem.Click += new System.EventHandler(this.setObjAsScopeCH1ToolStripMenuItem_Click);
            // 
            // btnSetStatusObj
            // 
            this.btnSetStatusObj.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSetStatusObj.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLine20ToolStripMenuItem,
            this.statusLine19ToolStripMenuItem,
            this.statusLine18ToolStripMenuItem,
            this.statusLine17ToolStripMenuItem,
            this.statusLine16ToolStripMenuItem,
            this.statusLine15ToolStripMenuItem,
            this.statusLine14ToolStripMenuItem,
            this.statusLine13ToolStripMenuItem,
            this.statusLine12ToolStripMenuItem,
            this.statusLine11ToolStripMenuItem,
            this.statusLine10ToolStripMenuItem,
            this.statusLine9ToolStripMenuItem,
            this.statusLine8ToolStripMenuItem,
            this.statusLine7ToolStripMenuItem,
            this.statusLine6ToolStripMenuItem,
            this.statusLine5ToolStripMenuItem,
            this.statusLine4ToolStripMenuItem,
            this.statusLine3ToolStripMenuItem,
            this.statusLine2ToolStripMenuItem,
            this.statusLine1ToolStripMenuItem});
            this.btnSetStatusObj.Image = ((System.Drawing.Image)(resources.GetObject("btnSetStatusObj.Image")));
            this.btnSetStatusObj.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSetStatusObj.Name = "btnSetStatusObj";
            this.btnSetStatusObj.Size = new System.Drawing.Size(67, 36);
            this.btnSetStatusObj.Text = "STx";
            this.btnSetStatusObj.ToolTipText = "set status line object";
            // 
            // statusLine20ToolStripMenuItem
            // 
            this.statusLine20ToolStripMenuItem.Name = "statusLine20ToolStripMenuItem";
            this.statusLine20ToolStripMenuItem.Size = new System.Drawing.Size(261, 40);
            this.statusLine20ToolStripMenuItem.Text = "Status line 20";
            this.statusLine20ToolStripMenuItem.Click += new System.EventHandler(this.statusLine20ToolStripMenuItem_Click);
            // 
            // statusLine19ToolStripMenuItem
            // 
            this.statusLine19ToolStripMenuItem.Name = "statusLine19ToolStripMenuItem";
            this.statusLine19ToolStripMenuItem.Size = new System.Drawing.Size(261, 40);
            this.statusLine19ToolStripMenuItem.Text = "Status line 19";
            this.statusLine19ToolStripMenuItem.Click += new System.EventHandler(this.statusLine19ToolStripMenuItem_Click);
            // 
            // statusLine18ToolStripMenuItem
            // 
            this.statusLine18ToolStripMenuItem.Name = "statusLine18ToolStripMenuItem";
            this.statusLine18ToolStripMenuItem.Size = new System.Drawing.Size(261, 40);
            this.statusLine18ToolStripMenuItem.Text = "Status line 18";
            this.statusLine18ToolStripMenuItem.Click += new System.EventHandler(this.statusLine18ToolStripMenuItem_Click);
            // 
            // statusLine17ToolStripMenuItem
            // 
            this.statusLine17ToolStripMenuItem.Name = "statusLine17ToolStripMenuItem";
            this.statusLine17ToolStripMenuItem.Size = new System.Drawing.Size(261, 40);
            this.statusLine17ToolStripMenuItem.Text = "Status line 17";
            this.statusLine17ToolStripMenuItem.Click += new System.EventHandler(this.statusLine17ToolStripMenuItem_Click);
            // 
            // statusLine16ToolStripMenuItem
            // 
            this.statusLine16ToolStripMenuItem.Name = "statusLine16ToolStripMenuItem";
            this.statusLine16ToolStripMenuItem.Size = new System.Drawing.Size(261, 40);
            this.statusLine16ToolStripMenuItem.Text = "Status line 16";
            this.statusLine16ToolStripMenuItem.Click += new System.EventHandler(this.statusLine16ToolStripMenuItem_Click);
            // 
            // statusLine15ToolStripMenuItem
            // 
            this.statusLine15ToolStripMenuItem.Name = "statusLine15ToolStripMenuItem";
            this.statusLine15ToolStripMenuItem.Size = new System.Drawing.Size(261, 40);
            this.statusLine15ToolStripMenuItem.Text = "Status line 15";
            this.statusLine15ToolStripMenuItem.Click += new System.EventHandler(this.statusLine15ToolStripMenuItem_Click);
            // 
            // statusLine14ToolStripMenuItem
            // 
            this.statusLine14ToolStripMenuItem.Name = "statusLine14ToolStripMenuItem";
            this.statusLine14ToolStripMenuItem.Size = new System.Drawing.Size(261, 40);
            this.statusLine14ToolStripMenuItem.Text = "Status line 14";
            this.statusLine14ToolStripMenuItem.Click += new System.EventHandler(this.statusLine14ToolStripMenuItem_Click);
            // 
            // statusLine13ToolStripMenuItem
            // 
            this.statusLine13ToolStripMenuItem.Name = "statusLine13ToolStripMenuItem";
            this.statusLine13ToolStripMenuItem.Size = new System.Drawing.Size(261, 40);
            this.statusLine13ToolStripMenuItem.Text = "Status line 13";
            this.statusLine13ToolStripMenuItem.Click += new System.EventHandler(this.statusLine13ToolStripMenuItem_Click);
            // 
            // statusLine12ToolStripMenuItem
            // 
            this.statusLine12ToolStripMenuItem.Name = "statusLine12ToolStripMenuItem";
            this.statusLine12ToolStripMenuItem.Size = new System.Drawing.Size(261, 40);
            this.statusLine12ToolStripMenuItem.Text = "Status line 12";
            this.statusLine12ToolStripMenuItem.Click += new System.EventHandler(this.statusLine12ToolStripMenuItem_Click);
            // 
            // statusLine11ToolStripMenuItem
            // 
            this.statusLine11ToolStripMenuItem.Name = "statusLine11ToolStripMenuItem";
            this.statusLine11ToolStripMenuItem.Size = new System.Drawing.Size(261, 40);
            this.statusLine11ToolStripMenuItem.Text = "Status line 11";
            this.statusLine11ToolStripMenuItem.Click += new System.EventHandler(this.statusLine11ToolStripMenuItem_Click);
            // 
            // statusLine10ToolStripMenuItem
            // 
            this.statusLine10ToolStripMenuItem.Name = "statusLine10ToolStripMenuItem";
            this.statusLine10ToolStripMenuItem.Size = new System.Drawing.Size(261, 40);
            this.statusLine10ToolStripMenuItem.Text = "Status line 10";
            this.statusLine10ToolStripMenuItem.Click += new System.EventHandler(this.statusLine10ToolStripMenuItem_Click);
            // 
            // statusLine9ToolStripMenuItem
            // 
            this.statusLine9ToolStripMenuItem.Name = "statusLine9ToolStripMenuItem";
            this.statusLine9ToolStripMenuItem.Size = new System.Drawing.Size(261, 40);
            this.statusLine9ToolStripMenuItem.Text = "Status line 9";
            this.statusLine9ToolStripMenuItem.Click += new System.EventHandler(this.statusLine9ToolStripMenuItem_Click);
            // 
            // statusLine8ToolStripMenuItem
            // 
            this.statusLine8ToolStripMenuItem.Name = "statusLine8ToolStripMenuItem";
            this.statusLine8ToolStripMenuItem.Size = new System.Drawing.Size(261, 40);
            this.statusLine8ToolStripMenuItem.Text = "Status line 8";
            this.statusLine8ToolStripMenuItem.Click += new System.EventHandler(this.statusLine8ToolStripMenuItem_Click);
            // 
            // statusLine7ToolStripMenuItem
            // 
            this.statusLine7ToolStripMenuItem.Name = "statusLine7ToolStripMenuItem";
            this.statusLine7ToolStripMenuItem.Size = new System.Drawing.Size(261, 40);
            this.statusLine7ToolStripMenuItem.Text = "Status line 7";
            this.statusLine7ToolStripMenuItem.Click += new System.EventHandler(this.statusLine7ToolStripMenuItem_Click);
            // 
            // statusLine6ToolStripMenuItem
            // 
            this.statusLine6ToolStripMenuItem.Name = "statusLine6ToolStripMenuItem";
            this.statusLine6ToolStripMenuItem.Size = new System.Drawing.Size(261, 40);
            this.statusLine6ToolStripMenuItem.Text = "Status line 6";
            this.statusLine6ToolStripMenuItem.Click += new System.EventHandler(this.statusLine6ToolStripMenuItem_Click);
            // 
            // statusLine5ToolStripMenuItem
            // 
            this.statusLine5ToolStripMenuItem.Name = "statusLine5ToolStripMenuItem";
            this.statusLine5ToolStripMenuItem.Size = new System.Drawing.Size(261, 40);
            this.statusLine5ToolStripMenuItem.Text = "Status line 5";
            this.statusLine5ToolStripMenuItem.Click += new System.EventHandler(this.statusLine5ToolStripMenuItem_Click);
            // 
            // statusLine4ToolStripMenuItem
            // 
            this.statusLine4ToolStripMenuItem.Name = "statusLine4ToolStripMenuItem";
            this.statusLine4ToolStripMenuItem.Size = new System.Drawing.Size(261, 40);
            this.statusLine4ToolStripMenuItem.Text = "Status line 4";
            this.statusLine4ToolStripMenuItem.Click += new System.EventHandler(this.statusLine4ToolStripMenuItem_Click);
            // 
            // statusLine3ToolStripMenuItem
            // 
            this.statusLine3ToolStripMenuItem.Name = "statusLine3ToolStripMenuItem";
            this.statusLine3ToolStripMenuItem.Size = new System.Drawing.Size(261, 40);
            this.statusLine3ToolStripMenuItem.Text = "Status line 3";
            this.statusLine3ToolStripMenuItem.Click += new System.EventHandler(this.statusLine3ToolStripMenuItem_Click);
            // 
            // statusLine2ToolStripMenuItem
            // 
            this.statusLine2ToolStripMenuItem.Name = "statusLine2ToolStripMenuItem";
            this.statusLine2ToolStripMenuItem.Size = new System.Drawing.Size(261, 40);
            this.statusLine2ToolStripMenuItem.Text = "Status line 2";
            this.statusLine2ToolStripMenuItem.Click += new System.EventHandler(this.statusLine2ToolStripMenuItem_Click);
            // 
            // statusLine1ToolStripMenuItem
            // 
            this.statusLine1ToolStripMenuItem.Name = "statusLine1ToolStripMenuItem";
            this.statusLine1ToolStripMenuItem.Size = new System.Drawing.Size(261, 40);
            this.statusLine1ToolStripMenuItem.Text = "Status line 1";
            this.statusLine1ToolStripMenuItem.Click += new System.EventHandler(this.statusLine1ToolStripMenuItem_Click);
            // 
            // btnDevTools
            // 
            this.btnDevTools.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDevTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menDisablePsdDevMode,
            this.menEnablePsdDevMode});
            this.btnDevTools.Image = ((System.Drawing.Image)(resources.GetObject("btnDevTools.Image")));
            this.btnDevTools.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDevTools.Name = "btnDevTools";
            this.btnDevTools.Size = new System.Drawing.Size(53, 39);
            this.btnDevTools.Text = "toolStripDropDownButton2";
            this.btnDevTools.ToolTipText = "DevMode functions";
            this.btnDevTools.Visible = false;
            // 
            // menDisablePsdDevMode
            // 
            this.menDisablePsdDevMode.Name = "menDisablePsdDevMode";
            this.menDisablePsdDevMode.Size = new System.Drawing.Size(361, 40);
            this.menDisablePsdDevMode.Text = "Disable PSD dev mode";
            this.menDisablePsdDevMode.Click += new System.EventHandler(this.menDisablePsdDevMode_Click);
            // 
            // menEnablePsdDevMode
            // 
            this.menEnablePsdDevMode.Name = "menEnablePsdDevMode";
            this.menEnablePsdDevMode.Size = new System.Drawing.Size(361, 40);
            this.menEnablePsdDevMode.Text = "Enable PSD dev mode";
            this.menEnablePsdDevMode.Click += new System.EventHandler(this.menEnablePsdDevMode_Click);
            // 
            // tsBottom1
            // 
            this.tsBottom1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tsBottom1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsBottom1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblHexValue,
            this.lblAnswerDetail1,
            this.lblCommandRes,
            this.lblUserUnit});
            this.tsBottom1.Location = new System.Drawing.Point(0, 699);
            this.tsBottom1.Name = "tsBottom1";
            this.tsBottom1.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.tsBottom1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsBottom1.Size = new System.Drawing.Size(1197, 33);
            this.tsBottom1.TabIndex = 3;
            this.tsBottom1.Text = "toolStrip1";
            // 
            // lblHexValue
            // 
            this.lblHexValue.Name = "lblHexValue";
            this.lblHexValue.Size = new System.Drawing.Size(26, 28);
            this.lblHexValue.Text = "--";
            // 
            // lblAnswerDetail1
            // 
            this.lblAnswerDetail1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAnswerDetail1.Name = "lblAnswerDetail1";
            this.lblAnswerDetail1.Size = new System.Drawing.Size(28, 28);
            this.lblAnswerDetail1.Text = "--";
            // 
            // lblCommandRes
            // 
            this.lblCommandRes.Name = "lblCommandRes";
            this.lblCommandRes.Size = new System.Drawing.Size(0, 28);
            // 
            // lblUserUnit
            // 
            this.lblUserUnit.Name = "lblUserUnit";
            this.lblUserUnit.Size = new System.Drawing.Size(0, 28);
            // 
            // tsTop3
            // 
            this.tsTop3.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsTop3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblF,
            this.lblW,
            this.lblLimit,
            this.lblTxPD,
            this.lblRxPD,
            this.lblUserLevel,
            this.lblCodesys,
            this.lblScalingUserUnits});
            this.tsTop3.Location = new System.Drawing.Point(0, 37);
            this.tsTop3.Name = "tsTop3";
            this.tsTop3.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.tsTop3.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsTop3.Size = new System.Drawing.Size(1197, 30);
            this.tsTop3.TabIndex = 5;
            this.tsTop3.Text = "--";
            // 
            // lblF
            // 
            this.lblF.Name = "lblF";
            this.lblF.Size = new System.Drawing.Size(31, 25);
            this.lblF.Text = " F ";
            // 
            // lblW
            // 
            this.lblW.Name = "lblW";
            this.lblW.Size = new System.Drawing.Size(39, 25);
            this.lblW.Text = " W ";
            // 
            // lblLimit
            // 
            this.lblLimit.Name = "lblLimit";
            this.lblLimit.Size = new System.Drawing.Size(30, 25);
            this.lblLimit.Text = " L ";
            // 
            // lblTxPD
            // 
            this.lblTxPD.Name = "lblTxPD";
            this.lblTxPD.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.lblTxPD.Size = new System.Drawing.Size(89, 25);
            this.lblTxPD.Text = "PSD ->";
            // 
            // lblRxPD
            // 
            this.lblRxPD.Name = "lblRxPD";
            this.lblRxPD.Size = new System.Drawing.Size(69, 25);
            this.lblRxPD.Text = "-> PSD";
            // 
            // lblUserLevel
            // 
            this.lblUserLevel.Name = "lblUserLevel";
            this.lblUserLevel.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.lblUserLevel.Size = new System.Drawing.Size(100, 25);
            this.lblUserLevel.Text = "userlevel";
            this.lblUserLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCodesys
            // 
            this.lblCodesys.Image = ((System.Drawing.Image)(resources.GetObject("lblCodesys.Image")));
            this.lblCodesys.Name = "lblCodesys";
            this.lblCodesys.Size = new System.Drawing.Size(109, 25);
            this.lblCodesys.Text = "CODESYS";
            this.lblCodesys.Visible = false;
            // 
            // lblScalingUserUnits
            // 
            this.lblScalingUserUnits.Name = "lblScalingUserUnits";
            this.lblScalingUserUnits.Size = new System.Drawing.Size(26, 25);
            this.lblScalingUserUnits.Text = "--";
            // 
            // tsTop2
            // 
            this.tsTop2.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsTop2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblObjName});
            this.tsTop2.Location = new System.Drawing.Point(0, 0);
            this.tsTop2.Name = "tsTop2";
            this.tsTop2.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.tsTop2.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsTop2.Size = new System.Drawing.Size(1197, 37);
            this.tsTop2.TabIndex = 2;
            this.tsTop2.Text = "--";
            // 
            // lblObjName
            // 
            this.lblObjName.AutoToolTip = true;
            this.lblObjName.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.lblObjName.Name = "lblObjName";
            this.lblObjName.Size = new System.Drawing.Size(34, 32);
            this.lblObjName.Text = "--";
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.Text = "notifyIcon1";
            this.notifyIcon1.Visible = true;
            // 
            // tvObjects
            // 
            this.tvObjects.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.tvObjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvObjects.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.tvObjects.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tvObjects.HideSelection = false;
            this.tvObjects.Location = new System.Drawing.Point(0, 0);
            this.tvObjects.Margin = new System.Windows.Forms.Padding(4);
            this.tvObjects.Name = "tvObjects";
            this.tvObjects.ShowNodeToolTips = true;
            this.tvObjects.Size = new System.Drawing.Size(357, 732);
            this.tvObjects.TabIndex = 0;
            this.tvObjects.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvObjects_AfterSelect);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(144F, 144F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(1560, 838);
            this.Controls.Add(this.scMain);
            this.Controls.Add(this.ssBottom);
            this.Controls.Add(this.tsTop);
            this.Controls.Add(this.menMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menMain;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "-";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.MouseEnter += new System.EventHandler(this.frmMain_MouseEnter);
            this.menMain.ResumeLayout(false);
            this.menMain.PerformLayout();
            this.tsTop.ResumeLayout(false);
            this.tsTop.PerformLayout();
            this.ssBottom.ResumeLayout(false);
            this.ssBottom.PerformLayout();
            this.cmOP.ResumeLayout(false);
            this.scMain.Panel1.ResumeLayout(false);
            this.scMain.Panel2.ResumeLayout(false);
            this.scMain.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scMain)).EndInit();
            this.scMain.ResumeLayout(false);
            this.tcMain.ResumeLayout(false);
            this.tpDoc.ResumeLayout(false);
            this.cmRTF.ResumeLayout(false);
            this.tpOP.ResumeLayout(false);
            this.tpLog.ResumeLayout(false);
            this.tpTerminal.ResumeLayout(false);
            this.tpTerminal.PerformLayout();
            this.scTerminal.Panel1.ResumeLayout(false);
            this.scTerminal.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scTerminal)).EndInit();
            this.scTerminal.ResumeLayout(false);
            this.tsTerminalBottom.ResumeLayout(false);
            this.tsTerminalBottom.PerformLayout();
            this.tpSoBDebug.ResumeLayout(false);
            this.tpSoBDebug.PerformLayout();
            this.tsSOB.ResumeLayout(false);
            this.tsSOB.PerformLayout();
            this.tpPSM.ResumeLayout(false);
            this.tsTOP4.ResumeLayout(false);
            this.tsTOP4.PerformLayout();
            this.tsIPC.ResumeLayout(false);
            this.tsIPC.PerformLayout();
            this.tsBottom1.ResumeLayout(false);
            this.tsBottom1.PerformLayout();
            this.tsTop3.ResumeLayout(false);
            this.tsTop3.PerformLayout();
            this.tsTop2.ResumeLayout(false);
            this.tsTop2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.MenuStrip menMain;
        private System.Windows.Forms.ToolStrip tsTop;
        private System.Windows.Forms.StatusStrip ssBottom;
        public RsTreeView tvObjects;
        public System.Windows.Forms.ToolStripStatusLabel tslblDbPath;
        public System.Windows.Forms.TabPage tpDoc;
        public System.Windows.Forms.TabPage tpOP;
        public System.Windows.Forms.TabPage tpLog;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem btnStandard;
        private System.Windows.Forms.ToolStripMenuItem btnAdvanced;
        public System.Windows.Forms.ToolStripLabel lblZoom;
        public System.Windows.Forms.ListView lvProperties;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.ColumnHeader colValue;
        public System.Windows.Forms.ListBox lbxLog;
        private System.Windows.Forms.ToolStrip tsTop2;
        public System.Windows.Forms.ToolStripLabel lblObjName;
        public System.Windows.Forms.ToolStripStatusLabel tslblNoHelpDoc;
        public System.Windows.Forms.Timer sysTimer;
        public System.Windows.Forms.TabControl tcMain;
        public System.Windows.Forms.SplitContainer scMain;
        public System.Windows.Forms.ToolStripTextBox edtSearch;
        public System.Windows.Forms.ToolStripDropDownButton btnSearch;
        private System.Windows.Forms.ContextMenuStrip cmOP;
        private System.Windows.Forms.ToolStripMenuItem showObjDiectoryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hideObjDiectoryToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem closeAppllicationToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem startSystimerToolStripMenuItem;
        public System.Windows.Forms.ToolStripDropDownButton btnSelectedUserLevel;
        public System.Windows.Forms.ToolStripMenuItem btnDeveloper;
        private System.Windows.Forms.ToolStrip tsBottom1;
        public System.Windows.Forms.ToolStripTextBox edtValue;
        public System.Windows.Forms.ToolStripLabel lblHexValue;
        public System.Windows.Forms.ToolStripButton btnWR;
        private System.Windows.Forms.ToolStripButton btnVP1;
        private System.Windows.Forms.ToolStripButton btnVP2;
        private System.Windows.Forms.ToolStripButton btnVP3;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripTextBox edtTerminalCmd;
        private System.Windows.Forms.ToolStripButton btnClr;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnRepeatLastCommand;
        private System.Windows.Forms.ToolStripButton btnCC;
        private System.Windows.Forms.SplitContainer scTerminal;
        private System.Windows.Forms.ListView lvCyclic;
        private System.Windows.Forms.ColumnHeader colNo;
        private System.Windows.Forms.ColumnHeader colCommand;
        private System.Windows.Forms.ColumnHeader colAnswer;
        private System.Windows.Forms.ToolStripDropDownButton ddbtnCyclic;
        private System.Windows.Forms.ToolStripMenuItem clearAllCyclicCommandsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem setCmdAsCyclicCmd4ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setCmdAsCyclicCmd3ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setCmdAsCyclicCmd2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setCmdAsCyclicCmd1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setObjAsScopeCH4ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setObjAsScopeCH3ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setObjAsScopeCH2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setObjAsScopeCH1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statusLine10ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statusLine9ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statusLine8ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statusLine7ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statusLine6ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statusLine5ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statusLine4ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statusLine3ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statusLine2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statusLine1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statusLine20ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statusLine11ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statusLine19ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statusLine18ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statusLine17ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statusLine16ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statusLine15ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statusLine14ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statusLine13ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statusLine12ToolStripMenuItem;
        public System.Windows.Forms.ToolStripLabel lblAnswerDetail1;
        private System.Windows.Forms.ToolStripMenuItem menDisablePsdDevMode;
        private System.Windows.Forms.ToolStripMenuItem menEnablePsdDevMode;
        public System.Windows.Forms.ToolStripDropDownButton btnDevTools;
        public System.Windows.Forms.ToolStripLabel lblShowIndex;
        private System.Windows.Forms.ToolStrip tsSOB;
        private System.Windows.Forms.ToolStripButton btnSobDebug;
        private System.Windows.Forms.ListBox lbxSoB;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton btnCCSoB;
        public System.Windows.Forms.TabPage tpTerminal;
        public System.Windows.Forms.TabPage tpSoBDebug;
        private System.Windows.Forms.ToolStrip tsTop3;
        private System.Windows.Forms.ToolStrip tsTOP4;
        public System.Windows.Forms.ToolStripLabel lblMinMax;
        public System.Windows.Forms.ToolStripLabel lblDefault;
        public System.Windows.Forms.ToolStripLabel lblF;
        public System.Windows.Forms.ToolStripLabel lblW;
        public System.Windows.Forms.ToolStripLabel lblTxPD;
        public System.Windows.Forms.ToolStripLabel lblRxPD;
        public System.Windows.Forms.ToolStripLabel lblLimit;
        public System.Windows.Forms.ToolStripLabel lblUserLevel;
        public System.Windows.Forms.ToolStripLabel lblTakesEffectAfter;
        public System.Windows.Forms.ToolStripButton btnAutoRd;
        public System.Windows.Forms.ToolStripButton btnWF;
        public System.Windows.Forms.ToolStripButton btnVC;
        public System.Windows.Forms.ToolStripButton btnVP;
        public System.Windows.Forms.ToolStripDropDownButton btnSetScope;
        public System.Windows.Forms.ToolStripDropDownButton btnSetStatusObj;
        public System.Windows.Forms.ToolStripButton btnRD;
        public System.Windows.Forms.ListBox lbxTerminal;
        public System.Windows.Forms.ToolStrip tsIPC;
        public System.Windows.Forms.ToolStrip tsTerminalBottom;
        public System.Windows.Forms.ToolStripLabel lblOPT;
        private System.Windows.Forms.ToolStripLabel lblCommandRes;
        public System.Windows.Forms.ToolStripLabel lblIPC;
        public System.Windows.Forms.ToolStripButton btnOnTop;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem objectsToCsvToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel lblCommandStatus;
        public System.Windows.Forms.ToolStripStatusLabel lblIPCcmd;
        private System.Windows.Forms.ToolStripLabel lblOFFLINE;
        private System.Windows.Forms.ToolStripLabel lblSobCmd;
        private System.Windows.Forms.ToolStripTextBox edtSobCmd;
        public System.Windows.Forms.ToolStripLabel lblCodesys;
        public System.Windows.Forms.ToolStripLabel lblScalingUserUnits;
        public System.Windows.Forms.ToolStripLabel lblUserUnit;
        private System.Windows.Forms.ToolStripMenuItem menDebug;
        private System.Windows.Forms.ToolStripMenuItem menScopeSet;
        private System.Windows.Forms.ToolStripMenuItem menNotExistingObj;
        private System.Windows.Forms.ToolStripMenuItem menExistingObj;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem menSearchPSMInstances;
        public System.Windows.Forms.ListView lvData;
        private System.Windows.Forms.ColumnHeader colName2;
        private System.Windows.Forms.ColumnHeader colUlValue;
        private System.Windows.Forms.ColumnHeader colDlValue;
        public System.Windows.Forms.TabPage tpPSM;
        public System.Windows.Forms.ToolStripLabel lblRS;
        private System.Windows.Forms.ToolStripMenuItem menExportOpt;
        private System.Windows.Forms.ToolStripMenuItem menImportOpt;
        public System.Windows.Forms.ToolStripMenuItem menSpecial;
        public System.Windows.Forms.RichTextBox rtf;
        public System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ContextMenuStrip cmRTF;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ToolStripMenuItem cmCopyContentToClipboard;
        private System.Windows.Forms.ToolStripMenuItem cmSetZoom1;
    }
}
