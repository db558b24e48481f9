/*
 * Holds one servo-drive configuration container and moves it between the wizard UI, INI-style
 * project files and a few helper tools. WIZ_InitPages builds a flat list of wizard-page metadata
 * plus master TreeNode trees whose shape depends on the current device (axis count, PLC, IO
 * boards, fieldbus), and WIZ_SetNavigatorMode copies the relevant part of those trees into a
 * TreeView. Loading goes through the shared reader fcfg: PRJ_Load_ProjectFile reads meta, device,
 * axis, safety, CANopen and last-online sections, then the IO-board files, which replace fcfg and
 * therefore come last. Saving goes through the shared writer fsw, which each export opens with
 * FSW_Create_StreamWriter and must close with FSW_Close. Keys for per-axis objects are built from
 * an object index that PSD_CalcAxisObjIdx shifts per axis, plus a subindex.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace DorveRel
{
    /// <summary>
    /// Basisklasse des PSD Config Tools. Hier liegen unter anderen:
    /// 
    /// - die wizard pages 
    /// - PSDServoDrive
    /// - Konfig-Daten
    /// 
    /// </summary>
    public class PSD_CFG_Core
    {
        #region LOCAL DATATYPES

        /// <summary>
        /// Single shared configuration container. The wizard builders, loaders and writers all read
        /// and write through it, and the thePSD setter replaces it wholesale.
        /// </summary>
        private PSDServoDrive psd; // configuration container object: includes Device, axis1, axis2, axis3, aktuelle darstellung
        /// <summary>
        /// Flat list of PSD_CFG_WizMetaData in build order. The parent/child structure lives only
        /// in the TreeNode objects each entry exposes. The list is recreated by every WIZ_InitPages
        /// call and is null before the first one.
        /// </summary>
        private ArrayList wizardPages; // ArrayList von wizard pages, siehe WIZ_InitPages(),WIZ_InitDevice(),WIZ_InitAxis(),WIZ_InitSafety()

        /// <summary>
        /// Master tree roots kept outside any TreeView. WIZ_AddNodes always copies them, so the
        /// navigator can be cleared and refilled without losing them. WIZ_InitPages assigns all six
        /// together, and WIZ_SetNavigatorMode treats a null tnDevice as the sign that pages were
        /// not built yet.
        /// </summary>
        private TreeNode tnDevice;
        private TreeNode tnAxis1;
        private TreeNode tnAxis2;
        private TreeNode tnAxis3;
        private TreeNode tnSafety;
        private TreeNode tnAxisNotAvailable;

        /// <summary>
        /// Last started error-viewer process. GUI_ShowErrorList reuses it while it runs and
        /// responds, and sets it back to null once it has exited or has failed to start.
        /// </summary>
        public Process theErrViewer;

        /// <summary>
        /// Writer shared by every FSW_ method. It is valid only between FSW_Create_StreamWriter and
        /// FSW_Close, and each export call replaces it.
        /// </summary>
        private StreamWriter fsw;
        /// <summary>
        /// Reader shared by every PSD_Rd and PSD_LOAD helper. Each load or import assigns a new
        /// file here, so helpers always read the file that was opened last. Key-only reads depend
        /// on the section the reader currently has selected.
        /// </summary>
        private PSD_inifile fcfg;

        /// <summary>
        /// Callbacks supplied by the host. Within this class only ExecuteCmdArgs is invoked, from
        /// GUI_PSD_NetScanner, which assumes it has been assigned.
        /// </summary>
        public PSD_core.Del SetDirtyFlag { get; set; }

        public PSD_core.Del_Cmd_Args ExecuteCmdArgs { get; set; }

        public PSD_core.Del WIZ_NextBtn { get; set; }

        public PSD_core.Del WIZ_BackBtn { get; set; }

        public PSD_core.Del WIZ_DeviceSettings { get; set; }
        #endregion LOCAL DATATYPES

        #region LIB_SWITCHES
        /// <summary>
        /// Re-read from PSD_core on every access. Page building and navigator filtering therefore
        /// follow the global developer-mode switch as it stands when they are called.
        /// </summary>
        public bool USER_DevModeActive
        {
            get { return PSD_core.DEV_Mode_Active; }
        }

        /// <summary>
        /// Set only by WIZ_SetNavigatorMode. PSD_GetActiveAxisNo and PreDownloadCheckOK derive
        /// their answers from it.
        /// </summary>
        private eWizNavigatorMode wizNavigatorMode;

        /// <summary>
        /// The constructor sets this to false, and nothing else in this class changes it. It is
        /// read through MODE_IsWrapperMode.
        /// </summary>
        private bool isWrapperMode; // sw enable wrapper
        public bool MODE_IsWrapperMode
        {
            get { return isWrapperMode; }
        }

        /// <summary>
        /// Public flag. The constructor and each WIZ_InitPages call clear it, and this class never
        /// sets it to true.
        /// </summary>
        public bool GUI_WIZ_NeedPageRefresh { get; set; }
        #endregion

        #region PLUGIN

        /// <summary>
        /// Plugin object, null after construction. This class only stores it.
        /// </summary>
        public PSD_DEV_Plugin ThePlugin;

        #endregion

        #region LOCAL FCTS

        /// <summary>
        /// init Konstruktor.
        /// </summary>
        /// <param name="expert">   user mode  </param>
        /// <param name="isplugin">   plugin mode  </param>
        public PSD_CFG_Core(bool expert, bool isplugin)
        {

            PSD_core.InitializeCore(isplugin);  // init generic lib, setup os type

            // The container starts empty through the thePSD setter. Wizard pages are not built
            // here, so WIZ_InitPages must run before the navigator can show anything.
            thePSD = new PSDServoDrive();

            isWrapperMode = false;

            GUI_WIZ_NeedPageRefresh = false;

            ThePlugin = null;

        }

        /// <summary>
        /// alte wizardPages loeschen, Arbeitsliste anlegen (device, axis1,axis2,axis3,safety)
        /// </summary>
        public void WIZ_InitPages()
        {
            // A fresh list is built on every call, so pages from an earlier device configuration
            // are dropped. Entries are appended in the order Device, Axis 1, 2, 3, Safety,
            // not-available. That is also the search order of WIZ_GetWizardPagebyID.
            wizardPages = new ArrayList();
            wizardPages.Clear();

            // The builders test device flags (PLC, IO boards, fieldbus type, axis count) at call
            // time. This method has to run again after the device or order code changes for the
            // page set to follow.
            tnDevice = WIZ_InitDevice();    // device tree
            tnAxis1 = WIZ_InitAxis(1);      // AxisX property trees
            tnAxis2 = WIZ_InitAxis(2);
            tnAxis3 = WIZ_InitAxis(3);
            tnSafety = WIZ_InitSafety();    // Safety property trees
            tnAxisNotAvailable = WIZ_InitAxisNotAvailable(); // Axis not available
            GUI_WIZ_NeedPageRefresh = false;
        }

        /// <summary>
        /// wizard page anhand der ID suchen
        /// </summary>
        /// <param name="wizId">   ID der wiz page </param>
        /// <returns> gefundene wiz page oder null </returns>
        public PSD_CFG_WizMetaData WIZ_GetWizardPagebyID(int wizId)
        {
            // Before WIZ_InitPages has run there is no list, so lookups return null instead of
            // throwing.
            if (wizardPages == null)
            {
                return null;
            }
            // Linear scan comparing the IDaxis property with wizId. The first match in build order
            // wins, so if several entries share a value, device pages are found before axis and
            // safety pages.
            foreach (PSD_CFG_WizMetaData item in wizardPages)
            {
                if (item.IDaxis == wizId)
                {
                    return item;
                }
            }
            return null;
        }



        /// <summary>
        /// create device tree
        /// </summary>
        private TreeNode WIZ_InitDevice()
        {
            // The root page is created without a parent. Its WizTreeNode becomes the parent passed
            // to every further device page, and that is how the device tree is formed.
            PSD_CFG_WizMetaData devTreeMeta = new PSD_CFG_WizMetaData(eWizardIds.DeviceConnection, "Device Connection", this);
            wizardPages.Add(devTreeMeta);
            TreeNode n = devTreeMeta.WizTreeNode;

            // The identification, settings and functions pages are added under the device root in
            // every case. The pages after them depend on device flags and global modes.
            wizardPages.Add(new PSD_CFG_WizMetaData(eWizardIds.DeviceOnlineIdentification, "Device Identification", this, n));
            wizardPages.Add(new PSD_CFG_WizMetaData(eWizardIds.DeviceSettings, "Device Settings", this, n));
            wizardPages.Add(new PSD_CFG_WizMetaData(eWizardIds.DeviceFunctions, "Device Functions", this, n));
            // The PLC page appears only when the device has PLC active and the tool is not running
            // in plugin mode.
            if (devTreeMeta.GetDevice.PLC_Active)
            {
                if (!(PSD_core.PSD_Plugin_Mode_Active))
                {
                    wizardPages.Add(new PSD_CFG_WizMetaData(eWizardIds.DevicePLC, "Device PLC Programming", this, n));
                }
            }

            if (devTreeMeta.GetDevice.PSD_HasIOBoards)
            {
                wizardPages.Add(new PSD_CFG_WizMetaData(eWizardIds.DeviceIOBoard, "Device I/O Board", this, n));
            }

            // Both special modes add a page with the same id, RS_GodMode, and differ only in the
            // label. The RS_GodMode flag takes precedence, so at most one such page is added.
            if (PSD_core.RS_GodMode)
            {   // G-mode backdoor
                wizardPages.Add(new PSD_CFG_WizMetaData(eWizardIds.RS_GodMode, "## RS G-MODE ##", this, n));
            }
            else
            {
                if (USER_DevModeActive) // dev mode backdoor
                {
                    wizardPages.Add(new PSD_CFG_WizMetaData(eWizardIds.RS_GodMode, "## DEV-MODE ! ##", this, n));
                }

            }

            return n;
        }

        /// <summary>
        /// create axis tree
        /// </summary>
        private TreeNode WIZ_InitAxis(int axisno)
        {
            // Axis root page with an explicit null parent. The axis number travels with every
            // page, so one page type serves all three axes. All three axis trees are built
            // regardless of AxisCount; WIZ_SetNavigatorMode decides later whether axes 2 and 3 are
            // shown.
            PSD_CFG_WizMetaData wiz = new PSD_CFG_WizMetaData(axisno, eWizardIds.AxisInfo, string.Format("Axis {0}", axisno), this, null);
            wizardPages.Add(wiz);
            TreeNode tnA = wiz.WizTreeNode;

            // Motor through digital IO pages are added for every axis in this fixed order. This is
            // also the child order shown in the navigator.
            wizardPages.Add(new PSD_CFG_WizMetaData(axisno, eWizardIds.AxisMotor, "Motor", this, tnA));
            wizardPages.Add(new PSD_CFG_WizMetaData(axisno, eWizardIds.AxisWorld, "World/Userunit", this, tnA));
            wizardPages.Add(new PSD_CFG_WizMetaData(axisno, eWizardIds.AxisInertia, "Inertia/ ext. load", this, tnA));
            wizardPages.Add(new PSD_CFG_WizMetaData(axisno, eWizardIds.AxisLimits, "Limits", this, tnA));
            wizardPages.Add(new PSD_CFG_WizMetaData(axisno, eWizardIds.AxisHoming, "Homing Mode", this, tnA));
            wizardPages.Add(new PSD_CFG_WizMetaData(axisno, eWizardIds.AxisJerkRamps, "Ramps/ PosOptions", this, tnA));
            wizardPages.Add(new PSD_CFG_WizMetaData(axisno, eWizardIds.AxisDigitalIO, "Digital Inputs/Outputs", this, tnA));
            // One fieldbus page is added per true fieldbus flag, each titled with FB_TypeStr. The
            // flags are tested independently, so more than one page is added if several flags are
            // set.
            if (psd.Device.FB_IsEtherCat)
            {
                wizardPages.Add(new PSD_CFG_WizMetaData(axisno, eWizardIds.AxisFieldbusEtherCAT, psd.Device.FB_TypeStr, this, tnA));
            }
            if (psd.Device.FB_IsProfiNet)
            {
                wizardPages.Add(new PSD_CFG_WizMetaData(axisno, eWizardIds.AxisFieldbusProfiNet, psd.Device.FB_TypeStr, this, tnA));
            }
            if (psd.Device.FB_IsEthernetIP)
            {
                wizardPages.Add(new PSD_CFG_WizMetaData(axisno, eWizardIds.AxisFieldbusEthernetIP, psd.Device.FB_TypeStr, this, tnA));
            }
            if (psd.Device.FB_IsCANopen)
            {
                wizardPages.Add(new PSD_CFG_WizMetaData(axisno, eWizardIds.AxisFieldbusCANopen, psd.Device.FB_TypeStr, this, tnA));
            }
            wizardPages.Add(new PSD_CFG_WizMetaData(axisno, eWizardIds.AxisOptimization, "Optimization objects", this, tnA));
            if (psd.Device.PLC_Active)
            {
                wizardPages.Add(new PSD_CFG_WizMetaData(axisno, eWizardIds.AxisPLCProgramming, "PLC recipe table", this, tnA));
            }
            // Developer mode adds an error-reaction page to each axis tree.
            if (this.USER_DevModeActive)
            {
                wizardPages.Add(new PSD_CFG_WizMetaData(axisno, eWizardIds.AxisErrorReactions, "DEV: Error Reactions", this, tnA));
            }
            return tnA;
        }

        /// <summary>
        /// create axis-not-available tree
        /// </summary>
        private TreeNode WIZ_InitAxisNotAvailable()
        {
            // Single page without a parent, shown alone in AxisNotAvailable mode.
            PSD_CFG_WizMetaData wiz = new PSD_CFG_WizMetaData(eWizardIds.AxisNotAvailable, "Axis not available", this);
            wizardPages.Add(wiz);
            TreeNode tnA = wiz.WizTreeNode;
            return tnA;
        }

        /// <summary>
        /// create safety tree
        /// </summary>
        private TreeNode WIZ_InitSafety()
        {
            // Device safety root. Per-axis safety nodes hang below it, and each of them gets the
            // ten safety-function pages.
            PSD_CFG_WizMetaData wiz = new PSD_CFG_WizMetaData(eWizardIds.DeviceSafety, "Device safety settings", this);
            wizardPages.Add(wiz);

            TreeNode tnN = wiz.WizTreeNode;
            int axisNo = 1;
            // The function pages below take no title argument, unlike the other pages.
            // GUI_GetWizardName holds display names for exactly these ten ids.
            PSD_CFG_WizMetaData axisMeta = new PSD_CFG_WizMetaData(axisNo, eWizardIds.AxisSafety, "Axis 1 safety settings", this, tnN);
            wizardPages.Add(axisMeta);

            TreeNode tnA = axisMeta.WizTreeNode;
            wizardPages.Add(new PSD_CFG_WizMetaData(axisNo, eWizardIds.AxisSafetySOS, this, tnA));
            wizardPages.Add(new PSD_CFG_WizMetaData(axisNo, eWizardIds.AxisSafetySS1, this, tnA));
            wizardPages.Add(new PSD_CFG_WizMetaData(axisNo, eWizardIds.AxisSafetySS2, this, tnA));
            wizardPages.Add(new PSD_CFG_WizMetaData(axisNo, eWizardIds.AxisSafetySLS, this, tnA));
            wizardPages.Add(new PSD_CFG_WizMetaData(axisNo, eWizardIds.AxisSafetySDI, this, tnA));
            wizardPages.Add(new PSD_CFG_WizMetaData(axisNo, eWizardIds.AxisSafetySLI, this, tnA));
            wizardPages.Add(new PSD_CFG_WizMetaData(axisNo, eWizardIds.AxisSafetySLP, this, tnA));
            wizardPages.Add(new PSD_CFG_WizMetaData(axisNo, eWizardIds.AxisSafetySMS, this, tnA));
            wizardPages.Add(new PSD_CFG_WizMetaData(axisNo, eWizardIds.AxisSafetySSM, this, tnA));
            wizardPages.Add(new PSD_CFG_WizMetaData(axisNo, eWizardIds.AxisSafetySCA, this, tnA));
            // The axis count read at build time cuts the tree. One axis stops after the axis 1
            // block, and two axes stop after the axis 2 block. Example: AxisCount 2 builds axes 1
            // and 2 and returns at the next check.
            if (this.thePSD.Device.AxisCount  < 2) return tnN;


            axisNo = 2;
            axisMeta = new PSD_CFG_WizMetaData(axisNo, eWizardIds.AxisSafety, "Axis 2 safety settings", this, tnN);
            wizardPages.Add(axisMeta);

            tnA = axisMeta.WizTreeNode;
            wizardPages.Add(new PSD_CFG_WizMetaData(axisNo, eWizardIds.AxisSafetySOS, this, tnA));
            wizardPages.Add(new PSD_CFG_WizMetaData(axisNo, eWizardIds.AxisSafetySS1, this, tnA));
            wizardPages.Add(new PSD_CFG_WizMetaData(axisNo, eWizardIds.AxisSafetySS2, this, tnA));
            wizardPages.Add(new PSD_CFG_WizMetaData(axisNo, eWizardIds.AxisSafetySLS, this, tnA));
            wizardPages.Add(new PSD_CFG_WizMetaData(axisNo, eWizardIds.AxisSafetySDI, this, tnA));
            wizardPages.Add(new PSD_CFG_WizMetaData(axisNo, eWizardIds.AxisSafetySLI, this, tnA));
            wizardPages.Add(new PSD_CFG_WizMetaData(axisNo, eWizardIds.AxisSafetySLP, this, tnA));
            wizardPages.Add(new PSD_CFG_WizMetaData(axisNo, eWizardIds.AxisSafetySMS, this, tnA));
            wizardPages.Add(new PSD_CFG_WizMetaData(axisNo, eWizardIds.AxisSafetySSM, this, tnA));
            wizardPages.Add(new PSD_CFG_WizMetaData(axisNo, eWizardIds.AxisSafetySCA, this, tnA));
            if (this.thePSD.Device.AxisCount < 3) return tnN;


            axisNo = 3;
            axisMeta = new PSD_CFG_WizMetaData(axisNo, eWizardIds.AxisSafety, "Axis 3 safety settings", this, tnN);
            wizardPages.Add(axisMeta);

            tnA = axisMeta.WizTreeNode;
            wizardPages.Add(new PSD_CFG_WizMetaData(axisNo, eWizardIds.AxisSafetySOS, this, tnA));
            wizardPages.Add(new PSD_CFG_WizMetaData(axisNo, eWizardIds.AxisSafetySS1, this, tnA));
            wizardPages.Add(new PSD_CFG_WizMetaData(axisNo, eWizardIds.AxisSafetySS2, this, tnA));
            wizardPages.Add(new PSD_CFG_WizMetaData(axisNo, eWizardIds.AxisSafetySLS, this, tnA));
            wizardPages.Add(new PSD_CFG_WizMetaData(axisNo, eWizardIds.AxisSafetySDI, this, tnA));
            wizardPages.Add(new PSD_CFG_WizMetaData(axisNo, eWizardIds.AxisSafetySLI, this, tnA));
            wizardPages.Add(new PSD_CFG_WizMetaData(axisNo, eWizardIds.AxisSafetySLP, this, tnA));
            wizardPages.Add(new PSD_CFG_WizMetaData(axisNo, eWizardIds.AxisSafetySMS, this, tnA));
            wizardPages.Add(new PSD_CFG_WizMetaData(axisNo, eWizardIds.AxisSafetySSM, this, tnA));
            wizardPages.Add(new PSD_CFG_WizMetaData(axisNo, eWizardIds.AxisSafetySCA, this, tnA));
            // The safety root is returned whatever the axis count; the early returns above return
            // the same node.
            return tnN;

        }

        

        /// <summary>
        /// navigation modi abfragen
        /// </summary>
        public eWizNavigatorMode WIZ_GetNavigatorMode
        {
            get
            {
                return this.wizNavigatorMode;
            }
        }

        /// <summary>
        /// Selects the first or the last top-level node of the navigator. An empty tree is left
        /// without a selection, and any exception thrown while selecting, for example by a
        /// selection event handler, is swallowed.
        /// </summary>
        private void WIZ_SetNavigatorTreeItem(TreeView tvNavigator, bool setlastitem)
        {
            if (tvNavigator == null) return;
            try
            {
                // lastIdx is -1 for an empty tree, which returns before indexing.
                int lastIdx = tvNavigator.Nodes.Count - 1;
                if (lastIdx < 0) return;
                if (setlastitem)
                {
                    tvNavigator.SelectedNode = tvNavigator.Nodes[lastIdx];
                }
                else
                {
                    tvNavigator.SelectedNode = tvNavigator.Nodes[0];
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// anzeige der nodes gemaess dem gewaehlten Modus oder komplett, ggfs auch safety weglassen
        /// </summary>
        /// <param name="tvNavigator">   TreeView control </param>
        /// <param name="navmode">   navigations modus </param>
        /// <param name="setlastitem">   letzten statt ersten node selektieren </param>
        public void WIZ_SetNavigatorMode(TreeView tvNavigator, eWizNavigatorMode navmode, bool setlastitem)
        {
            if (tvNavigator == null) return;

            if (tvNavigator.Nodes != null)
            {
                // The tree is emptied before the check below. Calling this before WIZ_InitPages
                // therefore leaves an empty navigator and keeps the previous mode.
                tvNavigator.Nodes.Clear();
            }

            if (tnDevice == null)
            {
                return;
            }

            this.wizNavigatorMode = navmode;

            // All-in-one mode copies whole subtrees (root plus children) side by side. Axis trees
            // are added only for a valid order code, axes 2 and 3 by AxisCount, and the safety
            // tree only in developer mode.
            if (wizNavigatorMode == eWizNavigatorMode.AllInOneMode)
            {//alle nodes muessen angezeigt werden

                WIZ_AddNodes(tvNavigator, true, tnDevice);
                if (psd.Device.ValidOrderCode)
                {
                    WIZ_AddNodes(tvNavigator, true, tnAxis1);
                    if (psd.Device.AxisCount > 1)
                    {
                        WIZ_AddNodes(tvNavigator, true, tnAxis2);
                    }
                    if (psd.Device.AxisCount > 2)
                    {
                        WIZ_AddNodes(tvNavigator, true, tnAxis3);
                    }
                    if (USER_DevModeActive)
                    {
                        WIZ_AddNodes(tvNavigator, true, tnSafety);
                    }
                }
                // Selection happens once, after all areas are added, so the last item means the
                // root of the last added area.
                WIZ_SetNavigatorTreeItem(tvNavigator, setlastitem);

            }
            else if (wizNavigatorMode == eWizNavigatorMode.DeviceCfg)
            {// nur device cfg soll angezeigt werden

                // The single-area modes show the area's root as a childless entry, followed by its
                // direct children as top-level siblings. They then select the first or last of
                // those entries.
                WIZ_AddNodes(tvNavigator, false, tnDevice);
                WIZ_SetNavigatorTreeItem(tvNavigator, setlastitem);

            }
            else if (wizNavigatorMode == eWizNavigatorMode.Axis1Cfg)
            {// nur axis 1 cfg soll angezeigt werden

                WIZ_AddNodes(tvNavigator, false, tnAxis1);
                WIZ_SetNavigatorTreeItem(tvNavigator, setlastitem);

            }
            else if (wizNavigatorMode == eWizNavigatorMode.Axis2Cfg)
            {// nur axis 2 cfg soll angezeigt werden

                WIZ_AddNodes(tvNavigator, false, tnAxis2);
                WIZ_SetNavigatorTreeItem(tvNavigator, setlastitem);

            }
            else if (wizNavigatorMode == eWizNavigatorMode.Axis3Cfg)
            {// nur axis 3 cfg soll angezeigt werden

                WIZ_AddNodes(tvNavigator, false, tnAxis3);
                WIZ_SetNavigatorTreeItem(tvNavigator, setlastitem);


            }
            else if (wizNavigatorMode == eWizNavigatorMode.SafetyCfg)
            {// nur safety cfg soll angezeigt werden

                WIZ_AddNodes(tvNavigator, false, tnSafety);
                WIZ_SetNavigatorTreeItem(tvNavigator, setlastitem);


                // abhaengig vom aktuellen device (axis count) ggfs safety trees ausblenden
                int ax = this.thePSD.Device.AxisCount;
                try
                {
                    // The safety tree may hold subtrees for more axes than the device now has, for
                    // example if AxisCount changed after WIZ_InitPages. The top-level order is
                    // safety root, axis 1, axis 2, axis 3, so index 3 is removed before index 2 to
                    // keep the lower index valid. Example: AxisCount 1 with all three built
                    // removes axis 3, then axis 2, leaving two entries. In developer mode nothing
                    // is removed.
                    if (!(USER_DevModeActive))
                    {
                        if (ax < 3)
                        {
                            if (tvNavigator.Nodes.Count > 3) tvNavigator.Nodes[3].Remove();
                        }
                        if (ax < 2)
                        {
                            if (tvNavigator.Nodes.Count > 2) tvNavigator.Nodes[2].Remove();
                        }
                    }
                }
                catch (Exception xx)
                {
                    Debug.WriteLine(xx.Message);
                }

            }
            else if (wizNavigatorMode == eWizNavigatorMode.AxisNotAvailable)
            {

                // The not-available tree has no children, so only its root copy is shown, and
                // Nodes[0] is selected directly.
                WIZ_AddNodes(tvNavigator, false, tnAxisNotAvailable);
                tvNavigator.SelectedNode = tvNavigator.Nodes[0];
            }

        }

        /// <summary>
        /// kopie eines nodes (mit oder ohne parent) in den navigator uebernehmen
        /// </summary>
        /// <param name="tvNavigator">   TreeView control </param>
        /// <param name="useparent">   node samt unterknoten hinzufuegen </param>
        /// <param name="tnp">   quell-node </param>
        private void WIZ_AddNodes(TreeView tvNavigator, bool useparent, TreeNode tnp)
        {
            // Works on a clone, so the master tree passed in tnp is never attached to the
            // TreeView. TreeNode.Clone copies the child nodes too.
            int i;
            TreeNode tnA = new TreeNode();

            tnA = (TreeNode)tnp.Clone();
            // With useparent set, the clone keeps its subtree and is appended after whatever the
            // navigator already holds. All-in-one mode relies on this to stack several areas.
            if (useparent)
            {//den node und alle untergeordneten hinzufuegen
                i = tvNavigator.Nodes.Add(tnA);
            }
            else
            {//nur die Kindeselemente des nodes in den navigator aufnehmen
                TreeNode tnN = tnA;
                // Without useparent the navigator is emptied first, so this branch leaves exactly
                // one area in the tree. It shows a second, childless clone of the root as a
                // header, then the first clone's direct children at top level. Grandchildren stay
                // under their children.
                tvNavigator.Nodes.Clear();
                TreeNode tnX = (TreeNode)tnA.Clone();

                tnX.Nodes.Clear();
                tvNavigator.Nodes.Add(tnX);
                foreach (TreeNode ch in tnN.Nodes)
                {
                    tvNavigator.Nodes.Add(ch);
                }
            }
        }
        #endregion




        #region PROPERTIES

        /// <summary>
        /// Replaces the whole container. The properties below read through psd on every access, so
        /// they follow the new container. The wizard trees are not rebuilt here.
        /// </summary>
        public PSDServoDrive thePSD
        {
            get { return psd; }
            set { psd = value; }
        }

        /// <summary>
        /// Pass-throughs into the current container. They assume psd is not null.
        /// </summary>
        public PSD_Device thePSDdevice
        {
            get { return psd.Device; }
            // This setter writes into the container; only the thePSD setter swaps the container
            // itself.
            set { psd.Device = value; }
        }

        public PSD_Ax thePSDAxis1
        {
            get { return psd.Axis1; }
            set { psd.Axis1 = value; }
        }

        public PSD_Ax thePSDAxis2
        {
            get { return psd.Axis2; }
            set { psd.Axis2 = value; }
        }

        public PSD_Ax thePSDAxis3
        {
            get { return psd.Axis3; }
            set { psd.Axis3 = value; }
        }

        public PSD_MetaData MetaData
        {
            get { return psd.MetaData; }
        }
        #endregion PROPERTIES


        /// <summary>
        /// convenience access axis config
        /// </summary>
        public PSD_Ax GetAxis(int axisno)
        {
            // Any number other than 1 or 2 yields axis 3, so 0, 3 and 4 all return the third axis.
            // Callers must pass a valid number themselves.
            if (axisno == 1) return this.thePSDAxis1;
            else if (axisno == 2) return this.thePSDAxis2;
            else return this.thePSDAxis3;
        }

        #region project files

        /// <summary>
        /// projekt datei laden <p/>
        ///  <p/>
        ///  ersetzt kompletten psd config container durch die PRJ  <p/>
        /// </summary>
        /// <param name="filepath">   path  </param>
        public void PRJ_Load_ProjectFile(string filepath)
        {

            // Replaces the shared reader, so every PSD_Rd helper called below reads from this
            // file. A section-qualified read selects a section, and the key-only reads that follow
            // use it, so the order of the calls matters.
            fcfg = new PSD_inifile(filepath);

            // Meta Info Section
            string psd_cfg_id = fcfg.INI_RdStr("MetaInfo", "id", "?");
            // The id must contain PSDCFG. Axis exports (PSDAXISCFG) and safety exports
            // (PSDSAFETYSETTINGS) do not contain it, so they are rejected with an error message
            // and the configuration is left unchanged. A missing id reads as ? and is rejected
            // too.
            if (!(psd_cfg_id.Contains("PSDCFG")))
            {
                PSD_core.GUI_ShowError("No valid PSD project file", filepath);
                return;
            }

            // Only the date read names a section; user, machine, version and osversion then come
            // from MetaInfo. PSD_Rd_BrinoTroVersion names MetaInfo again, so the LastOrderCode and
            // LastFwBuild reads after it still come from MetaInfo.
            thePSDdevice.MetaData.SaveDate = PSD_RdKeyStr("MetaInfo", "date");
            thePSDdevice.MetaData.SaveUserInfo = PSD_RdKeyStr("user");
            thePSDdevice.MetaData.SaveMachineInfo = PSD_RdKeyStr("machine");
            thePSDdevice.MetaData.SaveGuiLibVersion = PSD_RdKeyStr("version");
            thePSDdevice.MetaData.SaveOsVersion = PSD_RdKeyStr("osversion");
            thePSDdevice.MetaData.PRJ_PSD_ServoManager_Version = PSD_Rd_BrinoTroVersion();

            thePSDdevice.MetaData.LastOrderCode = PSD_RdKeyStr("LastOrderCode");
            thePSDdevice.MetaData.LastFirmware = PSD_RdKeyStr("LastFwBuild");
            // Switches to PSD_LASTONLINE, so the FIRMWARE read that follows comes from that
            // section.
            thePSDdevice.MetaData.LastOnl_Hardware = PSD_RdKeyStr("PSD_LASTONLINE", "Hardware");
            thePSDdevice.MetaData.LastOnl_Firmware = PSD_RdKeyStr("FIRMWARE");
            

            // PSD Hardware Section
            thePSDdevice.SetOrderCode(PSD_RdKeyStr("PSD", "OrderCode"));
            // Files without LastOrderCode fall back to the order code just read from the PSD
            // section.
            if (thePSDdevice.MetaData.LastOrderCode == "")
            {
                thePSDdevice.MetaData.LastOrderCode = thePSDdevice.OrderCode;
            }

            thePSDdevice.Remark = PSD_RdKeyStr("Remark");
            thePSDdevice.TcpSettings.Adr = PSD_RdKeyStr("TcpAdr");
            // A missing TcpPort reads as 0. That value, or any port below 44820, replaces both
            // port and address with fixed defaults, so a file without TCP settings still yields a
            // complete port and address pair.
            thePSDdevice.TcpSettings.Port = PSD_RdKeyInt("TcpPort");
            if (thePSDdevice.TcpSettings.Port < 44820) // MIN PROTOCOL PORT
            {
                thePSDdevice.TcpSettings.Port = 44822; 
                thePSDdevice.TcpSettings.Adr = "192.168.10.2";
            }

            // The stored integers are cast to their enums without a range check.
            thePSDdevice.MainsVoltageVAC = (eMainsVoltageVAC)this.PSD_RdKeyInt("MainsVoltage");

            thePSDdevice.STO_setup = (eStoSetupModes)this.PSD_RdKeyInt("STOSetup");

            thePSDdevice.FBA_SetNewFeedbackType(PSD_RdKeyInt("FeedbackType"));

            // Key-only reads stay in the PSD section. SafeStopMode defaults to 1 when missing, and
            // PLC_CycleTimeJitter defaults to 100.
            thePSDdevice.SafeStopModeFSoE = (eSafeStopModebyFSoverFSoE)this.PSD_RdKeyUInt("SafeStopMode", 1);

            // The int values are narrowed to ushort without checks, so a stored -1 would become
            // 65535.
            thePSDdevice.PLC.x2810_0 = (ushort)this.PSD_RdKeyInt("PLCdowngrade");
            thePSDdevice.PLC.PCL_CycleTimeJitter = (ushort)this.PSD_RdKeyInt("PLC_CycleTimeJitter", 100);

            // Opens the BrakingResistor section. All three values are turned into strings because
            // the PSD_DEV_BrakingResistor constructor takes strings.
            string res = this.PSD_RdKeyStr("BrakingResistor", "Resistor", "0");
            string prat = this.PSD_RdKeyUInt("RatedPower", 0).ToString();
            string pmax = this.PSD_RdKeyUInt("MaxPowerRatio", 0).ToString();

            // The stored values are used to look up a resistor through MISC_FindBrakingResistor.
            // That result, not the raw values, becomes the device's braking resistor.
            PSDgui_BrakingResistor rbr = new PSDgui_BrakingResistor(thePSDdevice, new PSD_DEV_BrakingResistor(res, prat, pmax));
            thePSDdevice.BrakingResistor = rbr.MISC_FindBrakingResistor();

            // Device-level keys use the two-argument PSD_PxI_S, so the index is not shifted per
            // axis. This gives keys Px21A0_1 to Px21A0_6 in section GearingSrc1; subindex 5 is not
            // read.
            thePSDdevice.GearingSource1.DistMasterPerRevNumerator = PSD_RdKeyInt("GearingSrc1", this.PSD_PxI_S(0x21A0, 1));
            thePSDdevice.GearingSource1.DistMasterPerRevDenominator = PSD_RdKeyInt(this.PSD_PxI_S(0x21A0, 2));
            thePSDdevice.GearingSource1.DistSlavePerRevNumerator = PSD_RdKeyInt(this.PSD_PxI_S(0x21A0, 3));
            thePSDdevice.GearingSource1.DistSlavePerRevDenominator = PSD_RdKeyInt(this.PSD_PxI_S(0x21A0, 4));
            thePSDdevice.GearingSource1.NoAlternativeUnit = PSD_RdKeyInt(this.PSD_PxI_S(0x21A0, 6));

            // In the FieldBus section, APA is preset to ParameterChannel_not_used so that it has a
            // defined value if the cast assignment throws. A failure is only logged.
            int i = PSD_RdKeyInt("FieldBus", "APA");
            thePSD.Device.FieldBus.APA = eProfiNetPKW.ParameterChannel_not_used;
            try
            {
                thePSD.Device.FieldBus.APA = (eProfiNetPKW)i;
            }
            catch (Exception ex1)
            {
                Debug.WriteLine(ex1.Message);
            }

            int j = PSD_RdKeyInt("FieldBus", "MultiFieldbus");
            // Cast without a range check; a missing key gives 0.
            thePSD.Device.FieldBus.MultiFieldbus = (eMultiFieldbus)j;


            // Key-only read from the FieldBus section. PSD_RdKeyUInt16 turns any exception into 0.
            thePSD.Device.FieldBus.FBI_Ethernet_Control = PSD_RdKeyUInt16("FBIEthernetControl");

            // Device Error Reactions
            int xx = this.PSD_RdKeyInt("DeviceErrorReactions", "dummy");
            // The read just before exists only to select DeviceErrorReactions; its value is
            // discarded. Each id is looked up as ERx plus four upper-case hex digits, for example
            // 0x2312 as ERx2312. Missing ids give 0.
            this.PSD_RdDeviceErrorReaction(0x2312);
            this.PSD_RdDeviceErrorReaction(0x3210);
            this.PSD_RdDeviceErrorReaction(0x3220);
            this.PSD_RdDeviceErrorReaction(0x4210);
            this.PSD_RdDeviceErrorReaction(0x6082);
            this.PSD_RdDeviceErrorReaction(0xFF25);
            this.PSD_RdDeviceErrorReaction(0xFF26);
            this.PSD_RdDeviceErrorReaction(0xFF41);
            this.PSD_RdDeviceErrorReaction(0xFF42);

            // Axes 1 to 3 are read whatever the device's axis count. A file from a one-axis device
            // therefore still sets axes 2 and 3, from missing keys and their defaults.
            this.PRJ_Load_Axis_Parameter(1);
            this.PRJ_Load_Axis_Parameter(2);
            this.PRJ_Load_Axis_Parameter(3);
            // Safety and CANopen select their own sections. The CANopen read does nothing unless
            // the device is CANopen.
            this.PRJ_Load_Safety_Parameter();

            PSD_RD_CANopen_Parameter();

            PSD_RD_PrjAfterLoadOnline();

            // Must stay last: the IO-board loader replaces fcfg with a different file, so any
            // project read placed after it would read that file instead.
            PSD_LOAD_IOBOARD(); // axis1: i/o boards
        }

        /// <summary>
        /// all b2h io files
        /// </summary>
        private void PSD_LOAD_IOBOARD()
        {
            // Without IO boards nothing is read. With them, boards 1 and 2 are each loaded only if
            // present.
            if (!(psd.Device.PSD_HasIOBoards)) return;
            PSD_LOAD_IOBOARD(1);
            PSD_LOAD_IOBOARD(2);

        }

        /// <summary>
        /// lade B2H io schnipsel aus dem projekt
        /// </summary>
        private void PSD_LOAD_IOBOARD(int ioboardno)
        {
            if (ioboardno == 1)
            {
                if (!(psd.Device.PSD_HasIOBoard1)) return;

            }
            if (ioboardno == 2)
            {
                if (!(psd.Device.PSD_HasIOBoard2)) return;

            }
            // The files are expected in PSD_core.PATH_TempProjectFolder under the names from
            // IOCFGFile, for example ioboard2.PSDiocfg, as written by FSW_WR_IOCFG_Files. A
            // missing file is skipped, and the result is not used.
            if (PSD_LOAD_IOBOARD(ioboardno, System.IO.Path.Combine(PSD_core.PATH_TempProjectFolder, IOCFGFile(ioboardno))))
            {
            }
        }

        /// <summary>
        /// Returns false only when the file does not exist. Otherwise it replaces fcfg, sets each
        /// section explicitly and fills the board's fields, using the given default for each
        /// missing key.
        /// </summary>
        public bool PSD_LOAD_IOBOARD(int ioboardno, string filepath)
        {
            if (!System.IO.File.Exists(filepath)) return false;

            fcfg = new PSD_inifile(filepath);

            // iop is the live board object from the device, so the out arguments below write
            // straight into its fields.
            PSD_DEV_IOBoard iop = this.psd.Device.IOboard(ioboardno);

            int idx;
            // Keys come from FSW_BuildKey with the subindex as two hex digits, matching
            // FSW_WR_IOCFG_File. For example, index 0x2909 with subindex 13 is Px2909_0D.
            idx = 0x2900;
            // Each section is set directly on the reader because the key-only reads below depend
            // on it.
            fcfg.Section = "DigitalIO";
            this.PSD_LOAD_IOBOARD(idx, 2, out iop.DigitalIO.InvertMask, 0);
            this.PSD_LOAD_IOBOARD(idx, 3, out iop.DigitalIO.DebounceTime, 10);
            this.PSD_LOAD_IOBOARD(idx, 4, out iop.DigitalIO.DebounceMask, 0xffff);


            idx = 0x2908;
            fcfg.Section = "EncoderConfig";
            this.PSD_LOAD_IOBOARD(idx, 1, out iop.EncoderConfig.EncoderMode, 0);
            // Non-zero defaults for missing keys: EncoderType 10, DebounceTime 10, DebounceMask
            // 0xffff, Baudrate 9600, MasterUnit mUnit. All other fields default to 0 or false.
            this.PSD_LOAD_IOBOARD(idx, 2, out iop.EncoderConfig.EncoderType, 10);
            this.PSD_LOAD_IOBOARD(idx, 3, out iop.EncoderConfig.IsLinear, false);
            this.PSD_LOAD_IOBOARD(idx, 4, out iop.EncoderConfig.VmaxLinearEncoder, 0);
            this.PSD_LOAD_IOBOARD(idx, 5, out iop.EncoderConfig.Resolution, 0);
            this.PSD_LOAD_IOBOARD(idx, 6, out iop.EncoderConfig.Invert, false);


            idx = 0x2909;
            fcfg.Section = "SSIConfig";
            this.PSD_LOAD_IOBOARD(idx, 1, out iop.SSIConfig.Baudrate, 9600);
            this.PSD_LOAD_IOBOARD(idx, 2, out iop.SSIConfig.Ta, 0);
            this.PSD_LOAD_IOBOARD(idx, 3, out iop.SSIConfig.IncrLimitPos, 0);
            this.PSD_LOAD_IOBOARD(idx, 4, out iop.SSIConfig.IncrLimitNeg, 0);
            this.PSD_LOAD_IOBOARD(idx, 5, out iop.SSIConfig.Wordlength, 0);
            this.PSD_LOAD_IOBOARD(idx, 6, out iop.SSIConfig.MultiturnBits, 0);
            this.PSD_LOAD_IOBOARD(idx, 7, out iop.SSIConfig.IsGraycode, false);
            this.PSD_LOAD_IOBOARD(idx, 13, out iop.SSIConfig.FaultMaskLow, 0);
            this.PSD_LOAD_IOBOARD(idx, 14, out iop.SSIConfig.FaultMaskHigh, 0);

            idx = 0x290A;
            fcfg.Section = "MasterDistPerEncRe";
            this.PSD_LOAD_IOBOARD(idx, 1, out iop.MasterDistPerEncRev.Numerator, 0);
            this.PSD_LOAD_IOBOARD(idx, 2, out iop.MasterDistPerEncRev.Denominator, 0);
            this.PSD_LOAD_IOBOARD(idx, 3, out iop.MasterDistPerEncRev.MasterUnit, "mUnit");


            idx = 0x2910;
            fcfg.Section = "EncSim";
            this.PSD_LOAD_IOBOARD(idx, 1, out iop.EncSim.SourceSel, 0);
            this.PSD_LOAD_IOBOARD(idx, 2, out iop.EncSim.SourcePtr, 0);
            this.PSD_LOAD_IOBOARD(idx, 3, out iop.EncSim.Gain, 0.0);
            this.PSD_LOAD_IOBOARD(idx, 4, out iop.EncSim.OffsetZeroImpuls, 0);
            this.PSD_LOAD_IOBOARD(idx, 5, out iop.EncSim.SetZeroImpuls, 0);

            idx = 0x2911;
            fcfg.Section = "LoadControl";
            this.PSD_LOAD_IOBOARD(idx, 1, out iop.LoadControl.LC_TargetAxis, 0);
            this.PSD_LOAD_IOBOARD(idx, 2, out iop.LoadControl.LC_Numerator, 0);
            this.PSD_LOAD_IOBOARD(idx, 3, out iop.LoadControl.LC_Denominator, 0);
            // LoadControl also holds two keys built from index 0x3852 (subindexes 5 and 3) between
            // the 0x2911 entries. The writer stores them in the same section under the same keys.
            this.PSD_LOAD_IOBOARD(0x3852, 5, 
                                    out iop.LoadControl.LC_DeviationErrorThreshold, 0);
            this.PSD_LOAD_IOBOARD(idx, 5, out iop.LoadControl.LC_ActiveSwitch, false);
            this.PSD_LOAD_IOBOARD(0x3852, 3, 
                out iop.LoadControl.LC_VelocityLimit, 0);

            idx = 0x2912;
            fcfg.Section = "ExternalSetpoint";
            this.PSD_LOAD_IOBOARD(idx, 1, out iop.ExternalSetpoint.Source, 0);
            this.PSD_LOAD_IOBOARD(idx, 2, out iop.ExternalSetpoint.AnalogSource, 0);
            this.PSD_LOAD_IOBOARD(idx, 3, out iop.ExternalSetpoint.SpeedAnalogscaling, 0);
            this.PSD_LOAD_IOBOARD(idx, 4, out iop.ExternalSetpoint.TorqueAnalogscaling, 0);
            this.PSD_LOAD_IOBOARD(idx, 5, out iop.ExternalSetpoint.PLC_TA, 0);
            this.PSD_LOAD_IOBOARD(idx, 6, out iop.ExternalSetpoint.FilterSpeed, 0);
            this.PSD_LOAD_IOBOARD(idx, 7, out iop.ExternalSetpoint.FilterAccel, 0);
            this.PSD_LOAD_IOBOARD(idx, 8, out iop.ExternalSetpoint.FilterJerk, 0);

            return true;
        }

        /// <summary>
        /// The overload is chosen by the type of the out field. The narrower ones read a wider
        /// value and cast without checks, so 70000 read into a ushort becomes 4464, and 300 read
        /// into a byte becomes 44.
        /// </summary>
        private void PSD_LOAD_IOBOARD(int idx, int sidx, out ulong v, ulong defvalue = 0)
        {
            v = fcfg.INI_RdUInt64(this.FSW_BuildKey(idx, sidx), defvalue);
        }

        private void PSD_LOAD_IOBOARD(int idx, int sidx, out uint v, uint defvalue = 0)
        { 
            v = fcfg.INI_RdUInt(this.FSW_BuildKey(idx, sidx), defvalue);
        }

        private void PSD_LOAD_IOBOARD(int idx, int sidx, out ushort v, ushort defvalue = 0)
        {
            v = (ushort)fcfg.INI_RdUInt(this.FSW_BuildKey(idx, sidx), defvalue);
        }

        private void PSD_LOAD_IOBOARD(int idx, int sidx, out int v, int defvalue = 0)
        {
            v = fcfg.INI_RdInt(this.FSW_BuildKey(idx, sidx), defvalue);
        }

        private void PSD_LOAD_IOBOARD(int idx, int sidx, out short v, short defvalue = 0)
        {
            v = (short)fcfg.INI_RdInt(this.FSW_BuildKey(idx, sidx), defvalue);
        }

        private void PSD_LOAD_IOBOARD(int idx, int sidx, out byte v, byte defvalue = 0)
        {
            v = (byte)fcfg.INI_RdUInt(this.FSW_BuildKey(idx, sidx), defvalue);
        }

        /// <summary>
        /// The IO-board writer stores booleans as 1 or 0 through CvtBool2Int.
        /// </summary>
        private void PSD_LOAD_IOBOARD(int idx, int sidx, out bool v, bool defvalue = false)
        {
            v = fcfg.INI_RdBool(this.FSW_BuildKey(idx, sidx), defvalue);
        }

        private void PSD_LOAD_IOBOARD(int idx, int sidx, out string v, string defvalue = "")
        {
            v = fcfg.INI_RdStr(this.FSW_BuildKey(idx, sidx), defvalue);
        }

        private void PSD_LOAD_IOBOARD(int idx, int sidx, out double v, double defvalue = 0)
        {
            v = fcfg.INI_RdDouble(this.FSW_BuildKey(idx, sidx), defvalue);
        }

        /// <summary>
        /// Axis-number form used by project loading: both the axis object and the key numbering
        /// follow axisno.
        /// </summary>
        private void PRJ_Load_Axis_Parameter(int axisno)
        {
            PRJ_Load_Axis_Parameter(this.GetAxis(axisno), axisno);
        }

        /// <summary>
        /// Reads one axis's section group into axis, using axisno only for section names and index
        /// shifting. PSD_Import_Axis_CFG calls it with axisno 1 and a different axis object, which
        /// is how an axis-1 export loads into any axis.
        /// </summary>
        private void PRJ_Load_Axis_Parameter(PSD_Ax axis, int axisno)
        {
            // The motor object is replaced, so no motor values from before the load survive. The
            // other axis parts keep their objects and are overwritten field by field.
            axis.Motor = new PSD_Ax_Motor();
            // This read selects A{n}Motor; the motor keys after it are key-only. Example: for axis
            // 2, inductance is read as Px4089_0, because 0x3089 is shifted by 0x1000 for axis 2.
            axis.Motor.Inductance = PSD_RdKeyInt($"A{axisno}Motor", this.PSD_PxI_S(axisno, 0x3089, 0));
            axis.Motor.Resistance = PSD_RdKeyInt(this.PSD_PxI_S(axisno, 0x3088, 0));
            axis.Motor.Set_NewMotorType(PSD_RdKeyInt(this.PSD_PxI_S(axisno, 0x6402, 0)));
            axis.Motor.MotorName = PSD_RdKeyStr(this.PSD_PxI_S(axisno, 0x3084, 0));
            axis.Motor.HttpMotorCatalogAdress = PSD_RdKeyStr(this.PSD_PxI_S(axisno, 0x6405, 0));
            axis.Motor.Manufacturer = PSD_RdKeyStr(this.PSD_PxI_S(axisno, 0x6404, 0));
            axis.Motor.StallCurrent = PSD_RdKeyInt(this.PSD_PxI_S(axisno, 0x308A, 0));
            axis.Motor.PeakCurrentTime = PSD_RdKeyInt(this.PSD_PxI_S(axisno, 0x308C, 0));
            axis.Motor.MaxMainVoltage = PSD_RdKeyInt(this.PSD_PxI_S(axisno, 0x308D, 0));
            axis.Motor.NumberOfPoles = PSD_RdKeyInt(this.PSD_PxI_S(axisno, 0x308E, 0));
            axis.Motor.RotMotorVoltageConstant = PSD_RdKeyInt(this.PSD_PxI_S(axisno, 0x3090, 0));
            axis.Motor.CommuAngle = PSD_RdKeyInt(this.PSD_PxI_S(axisno, 0x30FA, 0));
            axis.Motor.CommuSource = PSD_core.Int2eCommutationSource(
                PSD_RdKeyInt(this.PSD_PxI_S(axisno, 0x30F8, 0)));
            axis.Motor.CommuInvertDirection = PSD_RdKeyBool(
                this.PSD_PxI_S(axisno, 0x30F9, 0));
            // 0x3098 and 0x6075 hold the values the writer took from Extension1.RP__Speed and
            // RP__Current. They are read back as rated speed and rated current, and further down
            // they are copied into the RP__ fields again.
            axis.Motor.RotRatedSpeed = PSD_RdKeyInt(this.PSD_PxI_S(axisno, 0x3098, 0));
            axis.Motor.RatedCurrent = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x6075, 0));
            axis.Motor.ThermalTimeConstant = PSD_RdKeyInt(this.PSD_PxI_S(axisno, 0x309B, 0));
            axis.Motor.RotMotorInertia = PSD_RdKeyInt(this.PSD_PxI_S(axisno, 0x3092, 0));
            axis.Motor.PeakCurrent = PSD_RdKeyInt(this.PSD_PxI_S(axisno, 0x309A, 0));

            axis.Motor.RotMaxMotorSpeed = PSD_RdKeyInt(this.PSD_PxI_S(axisno, 0x6080, 0));

            axis.Motor.LinMotorLoad_g = PSD_RdKeyInt(this.PSD_PxI_S(axisno, 0x3083, 3));
            axis.Motor.LinMotorVoltageConstant = PSD_RdKeyInt(this.PSD_PxI_S(axisno, 0x3083, 2));
            axis.Motor.LinPitch = PSD_RdKeyInt(this.PSD_PxI_S(axisno, 0x3083, 1));
            axis.Motor.LinMaxSpeed = PSD_RdKeyInt(this.PSD_PxI_S(axisno, 0x3083, 5));
            axis.Motor.LinRatedSpeed_AtRecV = PSD_RdKeyInt(this.PSD_PxI_S(axisno, 0x3083, 4));

            // The _RES copies are set to the same loaded values.
            axis.Motor.LinMinimumExternalLoad = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x3120, 13));
            axis.Motor.LinMinimumExternalLoad_RES = axis.Motor.LinMinimumExternalLoad;
            axis.Motor.LinMaximumExternalLoad = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x3120, 14));
            axis.Motor.LinMaximumExternalLoad_RES = axis.Motor.LinMaximumExternalLoad;

            axis.Motor.Extension1.RP__TorqueForce = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x6076, 0));
            axis.Motor.TempSensorType = (eThermalSensorType)this.PSD_RdKeyInt(this.PSD_PxI_S(axisno, 0x30C0, 0));
            axis.Motor.TemperatureFaultLevel = this.PSD_RdKeyInt(this.PSD_PxI_S(axisno, 0x30C1, 0));
            axis.Motor.TemperatureWarnLevel_set(this.PSD_RdKeyInt(this.PSD_PxI_S(axisno, 0x30C2, 0)), true);
            axis.Motor.TempSensorDigFeedbackSource = (eDigitalFeedbackSource)this.PSD_RdKeyInt(this.PSD_PxI_S(axisno, 0x30C3, 0));
            // Switches to A{n}Feedback for the feedback keys that follow.
            axis.Motor.FeedbackType = (eFeedbackType)this.PSD_RdKeyInt($"A{axisno}Feedback", this.PSD_PxI_S(axisno, 0x30D0, 0));
            axis.Motor.Feedback.NumberOfPoles = PSD_RdKeyInt(this.PSD_PxI_S(axisno, 0x30D5, 0));
            axis.Motor.Feedback.InvertDirection = this.PSD_RdKeyBool(this.PSD_PxI_S(axisno, 0x30D1, 0));
            axis.Motor.Feedback.ResNumerator = PSD_RdKeyInt(this.PSD_PxI_S(axisno, 0x608F, 1));
            axis.Motor.Feedback.ResDemoninator = PSD_RdKeyInt(this.PSD_PxI_S(axisno, 0x608F, 2));
            axis.Motor.Feedback.ZeroIndexTrack = this.PSD_RdKeyBool(this.PSD_PxI_S(axisno, 0x30D6, 0));
            axis.Motor.Feedback.ReferenceMarksBaseDistance = this.PSD_RdKeyInt(this.PSD_PxI_S(axisno, 0x30D7, 0));
            axis.Motor.Feedback.ErrorCompensation = this.PSD_RdKeyBool(this.PSD_PxI_S(axisno, 0x30D8, 0));
            // Switches to A{n}Brake. OpenTimeDelay and CloseTimeDelay are narrowed to ushort.
            axis.Motor.Brake.Type = (eBrakeType)this.PSD_RdKeyInt($"A{axisno}Brake", this.PSD_PxI_S(axisno, 0x30C8, 0));
            axis.Motor.Brake.OpenTimeDelay = (ushort)PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x30C9, 0));
            axis.Motor.Brake.CloseTimeDelay = (ushort)PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x30CA, 0));

            // Only selects A{n}MotorExtension1; the value in aa is not used for the extension
            // fields.
            int aa = this.PSD_RdKeyInt($"A{axisno}MotorExtension1", this.PSD_PxI_S(axisno, 0x3120, 1));
            axis.Motor.Extension1.Nameplate_Version = PSD_RdKeyByte(this.PSD_PxI_S(axisno, 0x30A9, 0));
            axis.Motor.Extension1.Nameplate_Revision = PSD_RdKeyByte(this.PSD_PxI_S(axisno, 0x30AA, 0));
            axis.Motor.Extension1.MotorSeriesTypeModel = PSD_RdKeyUInt16(this.PSD_PxI_S(axisno, 0x30AB, 0));
            axis.Motor.Extension1.ProductionYearWeek = PSD_RdKeyUInt16(this.PSD_PxI_S(axisno, 0x30AC, 0));
            axis.Motor.Extension1.ManufacturerCode = PSD_RdKeyByte(this.PSD_PxI_S(axisno, 0x30AD, 0));
            axis.Motor.Extension1.MotorCalibrationDate = PSD_RdKeyStr(this.PSD_PxI_S(axisno, 0x6406, 0));
            axis.Motor.Extension1.MotorSerial = PSD_RdKeyStr(this.PSD_PxI_S(axisno, 0x3085, 0));
            axis.Motor.Extension1.MotorServicePeriod = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x6407, 0));

            axis.Motor.Extension1.Set_LdLqRatio(PSD_RdKeyUInt16(PSD_PxI_S(axisno, 0x3087, 0)));

            axis.Motor.Extension1.AdditiveMassInertiaVariant = (eAdditiveInertiaMass)
                PSD_RdKeyByte(PSD_PxI_S(axisno, 0x30A5, 0));

            // RP_Active defaults to true when the key is missing. Its value decides below whether
            // the rated point is recalculated.
            axis.Motor.Extension1.RP_Active = this.PSD_RdKeyBool(this.PSD_PxI_S(axisno, 0x308B, 0), true);
            axis.Motor.Extension1.BrakeHoldingTorque = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x30CB, 1));
            axis.Motor.Extension1.BrakeHoldingForce = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x30CB, 2));
            axis.Motor.Extension1.BrakeCurrentDemand = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x30CC, 0));
            axis.Motor.Extension1.BrakeUnitInertia = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x30CD, 1));
            axis.Motor.Extension1.BrakeUnitMass = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x30CD, 2));
            axis.Motor.Extension1.AdditiveRotorInertia1 = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x3093, 0));
            axis.Motor.Extension1.AdditiveRotorInertia2 = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x3094, 0));
            axis.Motor.Extension1.AdditiveForcerMass1 = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x3083, 6));
            axis.Motor.Extension1.AdditiveForcerMass2 = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x3083, 7));
            axis.Motor.Extension1.ControlDampingFactorEMN = PSD_RdKeyDouble(this.PSD_PxI_S(axisno, 0x30CE, 0));

            axis.Motor.Extension1.AB_SectionAvailable = PSD_RdKeyByte(this.PSD_PxI_S(axisno, 0x3081, 0));
            axis.Motor.Extension1.AB_UserSelection = (eUserselection)this.PSD_RdKeyByte(this.PSD_PxI_S(axisno, 0x3082, 0));

            axis.Motor.Extension1.FieldWeakening_OptimalTorque = this.PSD_RdKeyByte(this.PSD_PxI_S(axisno, 0x30A0, 0));
            axis.Motor.Extension1.AlphaAngleRated_115V = this.PSD_RdKeySByte(this.PSD_PxI_S(axisno, 0x30A2, 1));
            axis.Motor.Extension1.AlphaAngleRated_230V = this.PSD_RdKeySByte(this.PSD_PxI_S(axisno, 0x30A2, 2));
            axis.Motor.Extension1.AlphaAngleRated_400V = this.PSD_RdKeySByte(this.PSD_PxI_S(axisno, 0x30A2, 3));
            axis.Motor.Extension1.AlphaAngleRated_480V = this.PSD_RdKeySByte(this.PSD_PxI_S(axisno, 0x30A2, 4));
            axis.Motor.Extension1.AlphaAnglePeak = this.PSD_RdKeySByte(this.PSD_PxI_S(axisno, 0x30A2, 5));
            axis.Motor.Extension1.ROT_RatedSpeed_115V = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x309D, 1));
            axis.Motor.Extension1.LIN_RatedSpeed_115V = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x3086, 1));
            axis.Motor.Extension1.ROT_RatedTorque_115V = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x309D, 2));
            axis.Motor.Extension1.LIN_RatedForce_115V = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x3086, 2));
            axis.Motor.Extension1.ROT_RatedCurrent_115V = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x309D, 3));
            axis.Motor.Extension1.LIN_RatedCurrent_115V = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x3086, 3));
            axis.Motor.Extension1.ROT_RatedSpeed_230V = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x309D, 4));
            axis.Motor.Extension1.LIN_RatedSpeed_230V = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x3086, 4));
            axis.Motor.Extension1.ROT_RatedTorque_230V = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x309D, 5));
            axis.Motor.Extension1.LIN_RatedForce_230V = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x3086, 5));
            axis.Motor.Extension1.ROT_RatedCurrent_230V = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x309D, 6));
            axis.Motor.Extension1.LIN_RatedCurrent_230V = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x3086, 6));
            axis.Motor.Extension1.ROT_RatedSpeed_400V = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x309D, 7));
            axis.Motor.Extension1.LIN_RatedSpeed_400V = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x3086, 7));
            axis.Motor.Extension1.ROT_RatedTorque_400V = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x309D, 8));
            axis.Motor.Extension1.LIN_RatedForce_400V = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x3086, 8));
            axis.Motor.Extension1.ROT_RatedCurrent_400V = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x309D, 9));
            axis.Motor.Extension1.LIN_RatedCurrent_400V = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x3086, 9));
            axis.Motor.Extension1.ROT_RatedSpeed_480V = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x309D, 10));
            axis.Motor.Extension1.LIN_RatedSpeed_480V = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x3086, 10));
            axis.Motor.Extension1.ROT_RatedTorque_480V = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x309D, 11));
            axis.Motor.Extension1.LIN_RatedForce_480V = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x3086, 11));
            axis.Motor.Extension1.ROT_RatedCurrent_480V = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x309D, 12));
            axis.Motor.Extension1.LIN_RatedCurrent_480V = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x3086, 12));

            // Each saturation value is passed to PSD_core.RANGE_SetIfZero together with the
            // matching _default property. A missing key reads as 0.
            axis.Motor.Extension1.SaturationMinimalInductance = PSD_core.RANGE_SetIfZero(
                this.PSD_RdKeyInt(this.PSD_PxI_S(axisno, 0x309C, 3)), 
                axis.Motor.Extension1.SaturationMinimalInductance_default);

            axis.Motor.Extension1.StartSaturation = PSD_core.RANGE_SetIfZero(
                this.PSD_RdKeyInt(this.PSD_PxI_S(axisno, 0x309C, 4)), 
                axis.Motor.Extension1.StartSaturation_default);

            axis.Motor.Extension1.EndSaturation = PSD_core.RANGE_SetIfZero(
                this.PSD_RdKeyInt(this.PSD_PxI_S(axisno, 0x309C, 5)), 
                axis.Motor.Extension1.EndSaturation_default);

            axis.Motor.Extension1.AB_SectionUsageDescription = PSD_RdKeyStr(this.PSD_PxI_S(axisno, 0x309E, 1));
            axis.Motor.Extension1.AB_StallCurrent = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x309E, 2));
            axis.Motor.Extension1.AB_PeakCurrent = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x309E, 4));
            axis.Motor.Extension1.AB_PeakCurrentTime = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x309E, 3));
            axis.Motor.Extension1.AB_ThermalTimeConstant = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x309E, 5));
            axis.Motor.Extension1.AB_ROT_RatedSpeed_115V = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x309F, 1));
            axis.Motor.Extension1.AB_LIN_RatedSpeed_115V = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x30A4, 1));
            axis.Motor.Extension1.AB_ROT_RatedTorque_115V = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x309F, 2));
            axis.Motor.Extension1.AB_LIN_RatedForce_115V = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x30A4, 2));
            axis.Motor.Extension1.AB_ROT_RatedCurrent_115V = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x309F, 3));
            axis.Motor.Extension1.AB_LIN_RatedCurrent_115V = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x30A4, 3));
            axis.Motor.Extension1.AB_ROT_RatedSpeed_230V = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x309F, 4));
            axis.Motor.Extension1.AB_LIN_RatedSpeed_230V = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x30A4, 4));
            axis.Motor.Extension1.AB_ROT_RatedTorque_230V = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x309F, 5));
            axis.Motor.Extension1.AB_LIN_RatedForce_230V = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x30A4, 5));
            axis.Motor.Extension1.AB_ROT_RatedCurrent_230V = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x309F, 6));
            axis.Motor.Extension1.AB_LIN_RatedCurrent_230V = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x30A4, 6));
            axis.Motor.Extension1.AB_ROT_RatedSpeed_400V = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x309F, 7));
            axis.Motor.Extension1.AB_LIN_RatedSpeed_400V = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x30A4, 7));
            axis.Motor.Extension1.AB_ROT_RatedTorque_400V = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x309F, 8));
            axis.Motor.Extension1.AB_LIN_RatedForce_400V = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x30A4, 8));
            axis.Motor.Extension1.AB_ROT_RatedCurrent_400V = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x309F, 9));
            axis.Motor.Extension1.AB_LIN_RatedCurrent_400V = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x30A4, 9));
            axis.Motor.Extension1.AB_ROT_RatedSpeed_480V = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x309F, 10));
            axis.Motor.Extension1.AB_LIN_RatedSpeed_480V = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x30A4, 10));
            axis.Motor.Extension1.AB_ROT_RatedTorque_480V = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x309F, 11));
            axis.Motor.Extension1.AB_LIN_RatedForce_480V = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x30A4, 11));
            axis.Motor.Extension1.AB_ROT_RatedCurrent_480V = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x309F, 12));
            axis.Motor.Extension1.AB_LIN_RatedCurrent_480V = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x30A4, 12));

            // The AB_ variants use the same default properties, cast to uint.
            axis.Motor.Extension1.AB_SaturationMinimalInductance = PSD_core.RANGE_SetIfZero(
                this.PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x309E, 6)), 
                (uint)axis.Motor.Extension1.SaturationMinimalInductance_default);

            axis.Motor.Extension1.AB_StartSaturation = PSD_core.RANGE_SetIfZero(
                this.PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x309E, 7)), 
                (uint)axis.Motor.Extension1.StartSaturation_default);
            
            axis.Motor.Extension1.AB_EndSaturation = PSD_core.RANGE_SetIfZero(
                this.PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x309E, 8)), 
                (uint)axis.Motor.Extension1.EndSaturation_default);

            // Marks the motor data as imported from a project.
            axis.Motor.Extension1.FromSource = eSource.ImportFromProject;

            // Rated-point values are copied from the motor fields of the matching type: RP__Speed
            // comes from RotRatedSpeed for a rotative motor and from LinRatedSpeed_AtRecV for a
            // linear one. If neither is true, RP__Current and RP__Speed are not set here, and
            // RP__TorqueForce keeps the 0x6076 value read earlier.
            if (axis.Motor.MotorTypeIsRotative)
            {
                axis.Motor.Extension1.RP__Current = axis.Motor.RatedCurrent;
                axis.Motor.Extension1.RP__Speed = (uint)axis.Motor.RotRatedSpeed;
                axis.Motor.Extension1.RP__TorqueForce = axis.Motor.RotRatedTorque;

            }
            if (axis.Motor.MotorTypeIsLinear)
            {
                axis.Motor.Extension1.RP__Current = axis.Motor.RatedCurrent;
                axis.Motor.Extension1.RP__Speed = (uint)axis.Motor.LinRatedSpeed_AtRecV;
                axis.Motor.Extension1.RP__TorqueForce = axis.Motor.LinRatedForce;

            }

            // RP_GetValues_NEW_ recalculates the values when RP_Active is false, or when it is
            // true but RP_IsInvalid2 reports them invalid. Only active, valid values from the file
            // are kept as read.
            if (!(axis.Motor.Extension1.RP_Active))
            {
                // RP_Active ist false: Werte nachrechnen
                axis.Motor.Extension1.RP_GetValues_NEW_(this.thePSDdevice);
            }
            else
            {
                if (axis.Motor.Extension1.RP_IsInvalid2)
                {//Werte ueberschreiben
                    axis.Motor.Extension1.RP_GetValues_NEW_(this.thePSDdevice);
                }
            }

            // select choke from list
            UInt32 L = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x30A6, 1));
            UInt32 R = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x30A6, 2));
            // The choke keys (0x30A6, subindexes 1 and 2) are still read from A{n}MotorExtension1,
            // where the writer puts them. An inductance of 0 means no choke and yields a fresh
            // default object; otherwise the stored values are used to look up a choke through
            // MISC_Find_MotorChoke.
            if ((L == 0))
            {
                axis.Motor.Choke = new PSD_Ax_MotorChoke();
            }
            else
            {
                PSDgui_BrakingResistor rbr = new PSDgui_BrakingResistor(new PSD_Ax_MotorChoke(L.ToString(), R.ToString()));
                axis.Motor.Choke = rbr.MISC_Find_MotorChoke();
            }

            // Selects A{n}MechSystem; aa is overwritten and not used.
            aa = PSD_RdKeyInt($"A{axisno}MechSystem", this.PSD_PxI_S(axisno, 0x3120, 1));
            axis.UserUnit.InertiaMinimum = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x3120, 1));
            axis.UserUnit.InertiaMinimum_RES = axis.UserUnit.InertiaMinimum;
            axis.UserUnit.InertiaMaximum = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x3120, 2));
            axis.UserUnit.InertiaMaximum_RES = axis.UserUnit.InertiaMaximum;
            axis.UserUnit.InertiaUnknown = PSD_RdKeyBool(this.PSD_PxI_S(axisno, 0x3120, 3));
            // Rotation inversion is handed to a setter as the stored uint; the writer also stores
            // it as a uint.
            axis.UserUnit.Set_InvertMotorRotation(PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x607E, 0)));
            axis.UserUnit.Feed = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x6092, 1));
            axis.UserUnit.DrivingShaftRevolutions = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x6092, 2));
            axis.UserUnit.DriveModulo_Numerator = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x3120, 11));
            // DriveModulo_Denominator defaults to 1 when missing; the other mechanics values
            // default to 0.
            axis.UserUnit.DriveModulo_Denominator = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x3120, 12), 1);
            axis.UserUnit.GearMotorShaftRevolution = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x6091, 1));
            axis.UserUnit.GearDrivingShaftRevolution = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x6091, 2));

            axis.UserUnit.VelocityFactor_Numerator = PSD_RdKeyUInt(PSD_PxI_S(axisno, 0x6096, 1));
            axis.UserUnit.VelocityFactor_Denominator = PSD_RdKeyUInt(PSD_PxI_S(axisno, 0x6096, 2));
            axis.UserUnit.AccelerationFactor_Numerator = PSD_RdKeyUInt(PSD_PxI_S(axisno, 0x6097, 1));
            axis.UserUnit.AccelerationFactor_Denominator = PSD_RdKeyUInt(PSD_PxI_S(axisno, 0x6097, 2));
            axis.UserUnit.JerkFactor_Numerator = PSD_RdKeyUInt(PSD_PxI_S(axisno, 0x60A2, 1));
            axis.UserUnit.JerkFactor_Denominator = PSD_RdKeyUInt(PSD_PxI_S(axisno, 0x60A2, 2));


            // The section name is saved because PSD_Rd_BrinoTroVersion below selects MetaInfo. The
            // kk read re-selects this section so that the key-only user-unit reads find their
            // keys.
            string axsec = fcfg.Section;

            // User-unit data is taken from the file only when the writing program version is at
            // least 1.9.1. Older or unversioned files get the user unit reset instead.
            if (PSD_core.VER_CHK_ver1_GreaterOrEqual_ver2(PSD_Rd_BrinoTroVersion(),"1.9.1"))
            {

                int kk = PSD_RdKeyInt(axsec, this.PSD_PxI_S(axisno, 0x3120, 1));

                // Missing UU numerator and denominator default to the Feed and
                // DrivingShaftRevolutions values read above. The motor-shaft numerator and
                // denominator default to 1.
                axis.UserUnit.UU_Numerator = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x3102, 1),
                    (UInt32)axis.UserUnit.Feed);
                axis.UserUnit.UU_Denominator = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x3102, 2),
                    (UInt32)axis.UserUnit.DrivingShaftRevolutions);
                axis.UserUnit.SetUserUnitName(PSD_RdKeyStr(this.PSD_PxI_S(axisno, 0x3102, 3)));
                axis.UserUnit.UU_MotorShaft_Numerator = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x3100, 1), 1);
                axis.UserUnit.UU_MotorShaft_Denominator = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x3100, 2), 1);
                // The object returned by PSD_CalcUserUnit replaces axis.UserUnit. It is then reset
                // if the calculation failed, or if the unit name starts with incr in any letter
                // case, for example Increments.
                axis.UserUnit = PSD_core.PSD_CalcUserUnit(axis.UserUnit, "Load Project Axis UserUnit");
                if (!(axis.UserUnit.UU_CalculationOK))
                {
                    axis.UserUnit.ResetValues_UserUnit(true);
                }
                if (axis.UserUnit.Get_UserUnit_Name.ToLower().StartsWith("incr"))
                {
                    axis.UserUnit.ResetValues_UserUnit(true);
                }
            }
            else
            {
                axis.UserUnit.ResetValues_UserUnit(true);
            }

            // Selects A{n}Limits for the supervision and limit keys.
            axis.Supervision.PositionWindow = PSD_RdKeyInt($"A{axisno}Limits", this.PSD_PxI_S(axisno, 0x6067, 0));
            axis.Supervision.PositionWindowTime = PSD_RdKeyInt(this.PSD_PxI_S(axisno, 0x6068, 0));
            axis.Supervision.VelocityTreshhold = PSD_RdKeyUInt16(this.PSD_PxI_S(axisno, 0x606F, 0));
            axis.Supervision.VelocityThresholdTime = PSD_RdKeyUInt16(this.PSD_PxI_S(axisno, 0x6070, 0));
            axis.Supervision.VelocityWindow = PSD_RdKeyUInt16(this.PSD_PxI_S(axisno, 0x606D, 0));
            axis.Supervision.VelocityWindowTime = PSD_RdKeyUInt16(this.PSD_PxI_S(axisno, 0x606E, 0));
            axis.Supervision.AboveVelocityTreshhold = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x3202, 1));
            axis.Supervision.AboveVelocityThresholdTime = PSD_RdKeyUInt16(this.PSD_PxI_S(axisno, 0x3202, 2));
            axis.Supervision.FollowingErrorWindow = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x6065, 0));
            axis.Supervision.FollowingErrorWindowTime = PSD_RdKeyUInt16(this.PSD_PxI_S(axisno, 0x6066, 0));

            axis.Limits.SWLimitNeg = this.PSD_RdKeyInt(this.PSD_PxI_S(axisno, 0x607D, 1));
            axis.Limits.SWLimitPos = this.PSD_RdKeyInt(this.PSD_PxI_S(axisno, 0x607D, 2));
            // Missing keys take the defaults given here: SpeedLimit2 800, PosSpeed and NegSpeed
            // 1000000, CurrentMax and CurrentMin 3000.
            axis.Limits.SpeedLimit2 = this.PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x3203, 0), 800);
            axis.Supervision.PosSpeed = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x3200, 0), 1000000);
            axis.Supervision.NegSpeed = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x3201, 0), 1000000);
            axis.Supervision.CurrentMax = PSD_RdKeyUShort(this.PSD_PxI_S(axisno, 0x3210, 0), 3000);
            axis.Supervision.CurrentMin = PSD_RdKeyUShort(this.PSD_PxI_S(axisno, 0x3211, 0), 3000);

            // Selects A{n}JerkRamps. The stop and error ramps are read as int and cast to uint, so
            // -1 would become 4294967295.
            axis.JerkRamps.StopAccDec = (uint)PSD_RdKeyInt($"A{axisno}JerkRamps", this.PSD_PxI_S(axisno, 0x3428, 0));
            axis.JerkRamps.ErrorAccDec = (uint)PSD_RdKeyInt(this.PSD_PxI_S(axisno, 0x3438, 0));
            // Jerk values go through PSD_RdKeyUInt_not0but1, so a 0 or a missing key becomes 1 and
            // no jerk is ever loaded as 0.
            axis.JerkRamps.GearingJerk = PSD_RdKeyUInt_not0but1(this.PSD_PxI_S(axisno, 0x34A9, 0));
            axis.JerkRamps.JogJerk = PSD_RdKeyUInt_not0but1(this.PSD_PxI_S(axisno, 0x3469, 0));
            axis.JerkRamps.HomingJerk = PSD_RdKeyUInt_not0but1(this.PSD_PxI_S(axisno, 0x3459, 0));
            axis.JerkRamps.PositioningJerk = PSD_RdKeyUInt_not0but1(this.PSD_PxI_S(axisno, 0x60A4, 1));
            axis.JerkRamps.VelocityJerk = PSD_RdKeyUInt_not0but1(this.PSD_PxI_S(axisno, 0x344A, 0));
            // Positioning and jog accelerations default to 100000 and jog velocity to 1000. The
            // decelerations and the remaining ramps default to 0.
            axis.JerkRamps.JogVelocity = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x346A, 0), 1000);
            axis.JerkRamps.PositioningAcc = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x6083, 0), 100000);
            axis.JerkRamps.PositioningDec = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x6084, 0));
            axis.JerkRamps.JogAcceleration = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x3468, 0), 100000);
            axis.JerkRamps.JogDeceleration = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x346E, 0));
            axis.JerkRamps.VelocityAccDec = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x3448, 0));
            axis.JerkRamps.GearingAccDec = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x34A8, 0));
            // These enums are stored as the unsigned form of a signed byte. The writer turns -1
            // into 4294967295; reading that as uint and casting to sbyte gives -1 again, because
            // only the low byte is kept.
            axis.JerkRamps.ResetPositionMode = (eBoolValue_I8)(sbyte)PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x3418, 0));
            axis.JerkRamps.RelativeOptionValue = (eRelativeOption)(sbyte)PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x341E, 0));
            axis.JerkRamps.RotaryAxisDirectionOption = (eRotaryAxisDirection)(sbyte)PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x341B, 0));
            
            // Selects A{n}Homing. The short homing value is converted by UL_HomingMode, the
            // counterpart of the DL_HomingMode used when writing.
            axis.Homing.HomingMode = axis.Homing.UL_HomingMode(
                                        PSD_RdKeyShort($"A{axisno}Homing", this.PSD_PxI_S(axisno, 0x6098, 0)));


            axis.Homing.MnOffset = PSD_RdKeyInt(this.PSD_PxI_S(axisno, 0x607C, 0));
            axis.Homing.MnPosition = PSD_RdKeyInt(this.PSD_PxI_S(axisno, 0x3458, 0));
            axis.Homing.MnSpeedSearchForSwitch = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x6099, 1));
            axis.Homing.MnSpeedSearchForZero = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x6099, 2));
            // HomingAccDec belongs to JerkRamps but is stored in the homing section.
            axis.JerkRamps.HomingAccDec = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x609A, 0));
            axis.Homing.MnSwitchAdjustment = PSD_RdKeyInt16(this.PSD_PxI_S(axisno, 0x345A, 0));
            axis.Homing.MnPosTargetAfterHoming = PSD_RdKeyBool(this.PSD_PxI_S(axisno, 0x345B, 0));
            axis.Homing.MnUseTorqueLimitAsHoming = PSD_RdKeyBool(this.PSD_PxI_S(axisno, 0x345C, 1));
            axis.Homing.MnTorqueLimit = PSD_RdKeyUInt16(this.PSD_PxI_S(axisno, 0x345C, 2));

            axis.Homing.MultiTurnEmulation = PSD_RdKeyBool(this.PSD_PxI_S(axisno, 0x3121, 1));
            axis.Homing.MultiTurnEmulationWindow = PSD_RdKeyUInt(this.PSD_PxI_S(axisno, 0x3121, 2));
            axis.Homing.StoreEncoderPosAfterHoming = PSD_RdKeyBool(this.PSD_PxI_S(axisno, 0x3122, 1));

            // Selects A{n}Input. The four input modes are cast from int without range checks.
            axis.IOconfig.Input1 = (eInputFunktionMode)this.PSD_RdKeyInt($"A{axisno}Input", this.PSD_PxI_S(axisno, 0x31C0, 1));
            axis.IOconfig.Input2 = (eInputFunktionMode)PSD_RdKeyInt(this.PSD_PxI_S(axisno, 0x31C0, 2));
            axis.IOconfig.Input3 = (eInputFunktionMode)PSD_RdKeyInt(this.PSD_PxI_S(axisno, 0x31C0, 3));
            axis.IOconfig.Input4 = (eInputFunktionMode)PSD_RdKeyInt(this.PSD_PxI_S(axisno, 0x31C0, 4));
            axis.IOconfig.Input1Debounce = PSD_RdKeyBool(this.PSD_PxI_S(axisno, 0x31C0, 5));
            axis.IOconfig.Input2Debounce = PSD_RdKeyBool(this.PSD_PxI_S(axisno, 0x31C0, 6));
            axis.IOconfig.Input3Debounce = PSD_RdKeyBool(this.PSD_PxI_S(axisno, 0x31C0, 7));
            axis.IOconfig.Input4Debounce = PSD_RdKeyBool(this.PSD_PxI_S(axisno, 0x31C0, 8));
            axis.IOconfig.InputDebounceTime = PSD_RdKeyInt(this.PSD_PxI_S(axisno, 0x31C0, 9));

            PSD_RD_Axis_Fieldbus_PRJ(axis, axisno);

            // Selects A{n}ErrorReactions; the value is not used.
            int dummy = PSD_RdKeyInt($"A{axisno}ErrorReactions", "dummy");

            // Axis reactions use the same ERx key scheme as device reactions. 0x7181 is handled as
            // a warning, and any exception while reading it leaves 0.
            PSD_RdAxisErrorReaction(axis, 0x2311);
            PSD_RdAxisErrorReaction(axis, 0x7311);
            PSD_RdAxisErrorReaction(axis, 0x2320);
            PSD_RdAxisErrorReaction(axis, 0x2381);
            PSD_RdAxisErrorReaction(axis, 0x4310);
            PSD_RdAxisErrorReaction(axis, 0x5494);
            PSD_RdAxisErrorReaction(axis, 0x54A0);
            PSD_RdAxisErrorReaction(axis, 0x54A1);
            PSD_RdAxisErrorReaction(axis, 0x7121);
            PSD_RdAxisWarningReaction(axis, 0x7181);
            PSD_RdAxisErrorReaction(axis, 0x7310);
            PSD_RdAxisErrorReaction(axis, 0x7391);
            PSD_RdAxisErrorReaction(axis, 0x73A3);
            PSD_RdAxisErrorReaction(axis, 0x73A4);
            PSD_RdAxisErrorReaction(axis, 0x7380);
            PSD_RdAxisErrorReaction(axis, 0x7390);
            PSD_RdAxisErrorReaction(axis, 0x7393);
            PSD_RdAxisErrorReaction(axis, 0x7394);
            PSD_RdAxisErrorReaction(axis, 0x74A1);
            PSD_RdAxisErrorReaction(axis, 0x74A2);
            PSD_RdAxisErrorReaction(axis, 0x74A3);
            PSD_RdAxisErrorReaction(axis, 0x74A5);
            PSD_RdAxisErrorReaction(axis, 0x74AD);
            PSD_RdAxisErrorReaction(axis, 0x7583);
            PSD_RdAxisErrorReaction(axis, 0x8181);
            PSD_RdAxisErrorReaction(axis, 0x8184);
            PSD_RdAxisErrorReaction(axis, 0x8611);
            PSD_RdAxisErrorReaction(axis, 0x73A1);
            PSD_RdAxisErrorReaction(axis, 0xFFA8);
            PSD_RdAxisErrorReaction(axis, 0xFFAB);
            PSD_RdAxisErrorReaction(axis, 0xFFBB);
            PSD_RdAxisErrorReaction(axis, 0xFFBD);
            PSD_RdAxisErrorReaction(axis, 0xFFBE);
            PSD_RdAxisErrorReaction(axis, 0xFFC0);
            PSD_RdAxisErrorReaction(axis, 0xFFC1);
            PSD_RdAxisErrorReaction(axis, 0xFFD5);
            // With PLC active, the 16 ids 0xFFF0 to 0xFFFF are also read. They default to
            // ErrorIsCompletelyDisregarded instead of 0.
            if (this.thePSD.Device.PLC_Active)    // plc
            {
                for (int ccId = 0xFFF0; ccId <= 0xFFFF; ccId++)
                {
                    PSD_RdAxisErrorReaction(axis, ccId, eErrorReaction.ErrorIsCompletelyDisregarded);

                }
            }

            // Optimization is reset to a new object for the axis and is not read from the file.
            axis.Optimization = new PSD_Ax_Optimization(axisno);

            if (this.thePSD.Device.PLC_Active)    // plc
            {
                // The axis's PLC object reads its data from the same reader. The writer stores
                // that data after the PLC error reactions.
                axis.PLC.Load_IniFile(false, fcfg, axisno);
            }

            // Selects A{n}MetaData. These keys mirror the ones written at the end of
            // FSW_WR_AXIS_CFG_PRJ.
            axis.MetaData.AxisNameComment = PSD_RdKeyStr($"A{axisno}MetaData", "AxisName");
            axis.MetaData.LastDownload = PSD_RdKeyStr("LastDLDate");
            axis.MetaData.LastDownloadUser = PSD_RdKeyStr("LastDLName");
            axis.MetaData.LastUpload = PSD_RdKeyStr("LastULDate");
            axis.MetaData.LastUploadUser = PSD_RdKeyStr("LastULName");

        }


        private void PSD_RD_Axis_Fieldbus_PRJ(PSD_Ax axis, int axisno)
        {
            // CANopen devices keep their mapping in FB_CANopen instead, so axis fieldbus data is
            // neither read here nor written by FSW_Save_Axis_Fieldbus.
            if (this.thePSDdevice.FB_IsCANopen) return;

            // Axis Fieldbus
            axis.Fieldbus.OperationMode = (eOperationMode)(this.PSD_RdKeyInt($"A{axisno}FieldBus ", "OperationMode"));
            axis.Fieldbus.SelDriveProfile = PSD_RdKeyInt16(this.PSD_PxI_S(axisno, 0x3403, 0));

            // Slots 0 to 31 are read from A{n}FIELDBUS_RPDO and A{n}FIELDBUS_TPDO with two-digit
            // keys such as RPDO05. R_PDO and T_PDO must hold at least 32 entries. Unparsable or
            // missing entries become null.
            for (int p = 0; p < 32; p++)
            {
                PSD_RD_FieldbusRPDO(axisno, p, axis);
            }
            for (int p = 0; p < 32; p++)
            {
                PSD_RD_FieldbusTPDO(axisno, p, axis);
            }
            return;
        }

        private void PSD_RD_PrjAfterLoadOnline()
        {
            // last online scan
            thePSDdevice.MetaData.PRJ_AfterLoadOnline = new PSD_Online_Identification(); // copy
            // A new identification object is stored as PRJ_AfterLoadOnline; loading does not touch
            // the device's live Online data.
            PSD_Online_Identification pl = thePSDdevice.MetaData.PRJ_AfterLoadOnline;
            try
            {
                // The date is parsed with the current culture settings. A value that fails to
                // parse is only logged and leaves LastUploadDate as constructed.
                string sd = PSD_RdKeyStr("PSD_LASTONLINE", "Upload");
                if (sd != "")
                {
                    pl.LastUploadDate = DateTime.Parse(sd);
                }
            }
            catch (Exception pruxx)
            {
                Debug.WriteLine(pruxx.Message);
            }
            pl.PSD_OrderCode = PSD_RdKeyStr("PSD_LASTONLINE", "OrderCode");
            // The writer stores these keys only when its online data was valid. A missing order
            // code therefore marks the whole block invalid, and the other keys are skipped.
            if (string.IsNullOrEmpty(pl.PSD_OrderCode))
            {
                pl.ODI_DataValid = false;
            }
            else
            {
                // Key-only reads stay in PSD_LASTONLINE, which the order-code read selected.
                pl.SerialNumber = PSD_RdKeyStr("SerialNumber");
                pl.DateOfProduction = PSD_RdKeyStr("DateOfProd");
                pl.CAN_SoftwareRevision = PSD_RdKeyStr("ReleaseInfo");
                pl.FW_VersionSTR = PSD_RdKeyStr("FirmwareVersion");
                pl.FW_Build = PSD_RdKeyStr("FirmwareBuild");
                pl.DeveloperBuild = PSD_RdKeyStr("DeveloperBuild");
                pl.BL_VersionSTR = PSD_RdKeyStr("BootloaderVersion");
                pl.BL_Build = PSD_RdKeyUInt("BootloaderBuild");
                pl.NumberOfAxis = PSD_RdKeyUInt("NumberOfAxis");
                pl.MainsVoltage = PSD_RdKeyInt("MainsVoltage");
                pl.PWMfrequency = PSD_RdKeyUInt("PWMfrequency");
                pl.FPGADesignVersion = PSD_RdKeyStr("FPGAVersion");

                pl.PACdata.IdCode = PSD_RdKeyStr("PACidcode");
                pl.PACdata.SerialNumber = PSD_RdKeyStr("PACSerial");
                pl.PACdata.DateOfProduction = PSD_RdKeyStr("PACdate");

                pl.PAPdata.IdCode = PSD_RdKeyStr("PAPidcode");
                pl.PAPdata.SerialNumber = PSD_RdKeyStr("PAPSerial");
                pl.PAPdata.DateOfProduction = PSD_RdKeyStr("PAPdate");

                pl.PAO1data.IdCode = PSD_RdKeyStr("PAO1idcode");
                pl.PAO1data.SerialNumber = PSD_RdKeyStr("PAO1Serial");
                pl.PAO1data.DateOfProduction = PSD_RdKeyStr("PAO1date");

                pl.PAO2data.IdCode = PSD_RdKeyStr("PAO2idcode");
                pl.PAO2data.SerialNumber = PSD_RdKeyStr("PAO2Serial");
                pl.PAO2data.DateOfProduction = PSD_RdKeyStr("PAO2date");

                pl.ETH_IpAddress = PSD_RdKeyStr("TCPipadr");
                pl.ETH_Port = PSD_RdKeyUInt("TCPipport");
                pl.ETH_MacAddress = PSD_RdKeyStr("TCPmacadr");
                pl.ETH_HostName = PSD_RdKeyStr("TCPhost");
                pl.ETH_Gateway = PSD_RdKeyStr("TCPgateway");
                pl.ETH_SubNetmask = PSD_RdKeyStr("TCPsubnet");

                // The block is marked valid only after all detail keys have been read.
                pl.ODI_DataValid = true;
            }
        }


        private void PRJ_Load_Safety_Parameter()
        {
            // Selects DeviceSafety. Project loading and PSD_Import_Safety_File both use this
            // method, and both need fcfg to point at a file with these sections.
            int dummy = this.PSD_RdKeyInt("DeviceSafety", "dummy");

            this.thePSDdevice.Safety.MachineName = PSD_RdKeyStr("MachineName");
            this.thePSDdevice.Safety.HardwareSTOModeActive = PSD_RdKeyBool("HWwStoMode");
            this.thePSDdevice.Safety.SpeedComputationTime = (byte)PSD_RdKeyInt("SpeedComputationTime");
            this.thePSDdevice.Safety.DataTypeVersion = PSD_RdKeyInt("DataTypeVersion");
            this.thePSDdevice.Safety.SucFirmwareVersion = PSD_RdKeyUShort("Firmwareversion");
            this.thePSDdevice.Safety.PAO_NameID = PSD_RdKeyStr("PaoNameId");
            this.thePSDdevice.Safety.SucTypeNo = PSD_RdKeyStr("PaoSucTypeNo");
            this.thePSDdevice.Safety.SucPartNo = PSD_RdKeyStr("PaoSucPartNo");
            this.thePSDdevice.Safety.SucSerialNo = PSD_RdKeyStr("PaoSerial");
            this.thePSDdevice.Safety.SucErrortext = PSD_RdKeyStr("ErrText");
            // Set__Date gets true for the upload date and false for the download date, following
            // the keys read.
            thePSDdevice.Safety.Set__Date(true, PSD_RdKeyStr("LastUpload"));
            this.thePSDdevice.Safety.UploadCRC = PSD_RdKeyUInt("LastUploadCRC");
            this.thePSDdevice.Safety.UploadMode = PSD_RdKeyStr("LastUploadMode");
            thePSDdevice.Safety.Set__Date(false, PSD_RdKeyStr("LastDownload"));
            this.thePSDdevice.Safety.DownloadCRC = PSD_RdKeyUInt("LastDownloadCRC");
            this.thePSDdevice.Safety.DownloadMode = PSD_RdKeyStr("LastDownloadMode");

            this.PSD_RD_AxisSafetyParameter(1);
            this.PSD_RD_AxisSafetyParameter(2);
            this.PSD_RD_AxisSafetyParameter(3);
        }

        private void PSD_RD_AxisSafetyParameter(int axisno)
        {
            // The axis safety object is picked by number. Numbers above 3 return after the lookup,
            // and any other number falls back to axis 1.
            PSD_Ax_Safety axsa = this.thePSDAxis1.Safety;
            if (axisno == 2) axsa = this.thePSDAxis2.Safety;
            if (axisno == 3) axsa = this.thePSDAxis3.Safety;
            if (axisno > 3) return;

            // Selects A{n}Safety for the basic values.
            int dummy = this.PSD_RdKeyInt($"A{axisno}Safety", "dummy");
            axsa.P005_SafetyAxisEnabled = PSD_RdKeyBool("AxisEnabled");
            // EncoderType is cast through UInt32 before the enum cast.
            axsa.EncoderType = (eSafetyEncoderType)(UInt32)PSD_RdKeyInt("EncoderType");
            axsa.P011_BrakeAttached = PSD_RdKeyBool("BrakeAttached");
            axsa.P014_BrakeDelay = PSD_RdKeyUShort("BrakeDelay");
            axsa.P017_RampDownTime = PSD_RdKeyUShort("RampDownDelay");
            axsa.P020_MotionLimitInBrakeFailure = PSD_RdKeyUInt("MotionLimitInBrakeFailure");
            axsa.P023_MotionLimitInBrakeTest = PSD_RdKeyUInt("MotionLimitInBrakeTest");
            axsa.P026_StaticBrakingTorque = PSD_RdKeyUInt("StaticBrakingTorque");
            axsa.UnloadedWeight = PSD_RdKeyUInt("UnloadedWeight");
            // The mapping value is truncated to byte before the enum cast, so 256 would become 0.
            axsa.P032_SelectedMapping = (eSafetySelectedMapping)(byte)PSD_RdKeyUInt("SelectedMapping");
            axsa.P035_StoRestartAcknowledgeBehavior = PSD_RdKeyBool("STORestart");

            PSD_Ax_SafetyAdvanced axsaAdv = this.thePSDAxis1.SafetyAdv;
            if (axisno == 2) axsaAdv = this.thePSDAxis2.SafetyAdv;
            if (axisno == 3) axsaAdv = this.thePSDAxis3.SafetyAdv;

            // Selects A{n}SafetyAdv. Files written by FSW_WR_Axis_Safety_Parameters carry
            // SaveVersion=V3 and name their keys by parameter number. Without that tag, the older
            // layout with consecutive keys P001 to P078 is used.
            dummy = this.PSD_RdKeyInt($"A{axisno}SafetyAdv", "dummy");
            // The tag decides how keys are read. For example, P038 means t_D_SOS in V3 files but
            // the fourth SLS instance's fault reaction in the older layout.
            if (PSD_RdKeyStr("SaveVersion") == "V3")
            {
                axsaAdv.P038_t_D_SOS = PSD_RdKeyUShort("P038");
                axsaAdv.P041_s_ZERO_SOS = PSD_RdKeyUInt("P041");
                axsaAdv.P044_n_ZERO_SOS = PSD_RdKeyUInt("P044");
                axsaAdv.P047_SOS_RestartAcknowledgeBehavior = PSD_RdKeyBool("P047");
                axsaAdv.P050_t_SS1 = PSD_RdKeyUShort("P050");
                axsaAdv.P053_t_D_SS1 = PSD_RdKeyUShort("P053");
                axsaAdv.P056_t_L_SS1 = PSD_RdKeyUShort("P056");
                axsaAdv.P059_a_SS1 = PSD_RdKeyUInt("P059");
                axsaAdv.P062_n_Zero_SS1 = PSD_RdKeyUInt("P062");
                axsaAdv.P065_t_SS2 = PSD_RdKeyUShort("P065");
                axsaAdv.P068_t_L_SS2 = PSD_RdKeyUShort("P068");
                axsaAdv.P071_a_SS2 = PSD_RdKeyUInt("P071");
                axsaAdv.P074_t_D_SS2 = PSD_RdKeyUShort("P074");
                // Fault reactions are read as uint and truncated to byte before the enum cast.
                axsaAdv.P077_FaultReactionSS2 = (eSafetyFaultReactionSS2)(byte)PSD_RdKeyUInt("P077");
                axsaAdv.P080_t_SLS_Inst1 = PSD_RdKeyUShort("P080");
                axsaAdv.P092_n_SLS_Inst1 = PSD_RdKeyUInt("P092");
                axsaAdv.P104_t_L_SLS_Inst1 = PSD_RdKeyUShort("P104");
                axsaAdv.P116_t_D_SLS_Inst1 = PSD_RdKeyUShort("P116");
                axsaAdv.P128_a_SLS_Inst1 = PSD_RdKeyUInt("P128");
                axsaAdv.P140_FaultReactionSLS_Inst1 = (eSafetyFaultReactionSLS)(byte)PSD_RdKeyUInt("P140");
                axsaAdv.P081_t_SLS_Inst2 = PSD_RdKeyUShort("P081");
                axsaAdv.P093_n_SLS_Inst2 = PSD_RdKeyUInt("P093");
                axsaAdv.P105_t_L_SLS_Inst2 = PSD_RdKeyUShort("P105");
                axsaAdv.P117_t_D_SLS_Inst2 = PSD_RdKeyUShort("P117");
                axsaAdv.P129_a_SLS_Inst2 = PSD_RdKeyUInt("P129");
                axsaAdv.P141_FaultReactionSLS_Inst2 = (eSafetyFaultReactionSLS)(byte)PSD_RdKeyUInt("P141");
                axsaAdv.P082_t_SLS_Inst3 = PSD_RdKeyUShort("P082");
                axsaAdv.P094_n_SLS_Inst3 = PSD_RdKeyUInt("P094");
                axsaAdv.P106_t_L_SLS_Inst3 = PSD_RdKeyUShort("P106");
                axsaAdv.P118_t_D_SLS_Inst3 = PSD_RdKeyUShort("P118");
                axsaAdv.P130_a_SLS_Inst3 = PSD_RdKeyUInt("P130");
                axsaAdv.P142_FaultReactionSLS_Inst3 = (eSafetyFaultReactionSLS)(byte)PSD_RdKeyUInt("P142");
                axsaAdv.P083_t_SLS_Inst4 = PSD_RdKeyUShort("P083");
                axsaAdv.P095_n_SLS_Inst4 = PSD_RdKeyUInt("P095");
                axsaAdv.P107_t_L_SLS_Inst4 = PSD_RdKeyUShort("P107");
                axsaAdv.P119_t_D_SLS_Inst4 = PSD_RdKeyUShort("P119");
                axsaAdv.P131_a_SLS_Inst4 = PSD_RdKeyUInt("P131");
                axsaAdv.P143_FaultReactionSLS_Inst4 = (eSafetyFaultReactionSLS)(byte)PSD_RdKeyUInt("P143");
                axsaAdv.P152_t_D_SDlp = PSD_RdKeyUShort("P152");
                axsaAdv.P155_t_D_SDln = PSD_RdKeyUShort("P155");
                axsaAdv.P158_n_Zero_SDI = PSD_RdKeyUInt("P158");
                axsaAdv.P161_s_Zero_SDI = PSD_RdKeyUInt("P161");
                axsaAdv.P164_FaultReactionOfSDI = (eSafetyFaultReactionSDI)(byte)PSD_RdKeyUInt("P164");
                axsaAdv.P167_t_D_SLI = PSD_RdKeyUShort("P167");
                axsaAdv.P170_s_UL_SLI = PSD_RdKeyUInt("P170");
                axsaAdv.P173_s_LL_SLI = PSD_RdKeyUInt("P173");
                axsaAdv.P176_FaultReactionOfSLI = (eSafetyFaultReactionSLI)(byte)PSD_RdKeyUInt("P176");
                axsaAdv.P179_t_D_SLP_Inst1 = PSD_RdKeyUShort("P179");
                axsaAdv.P191_s_LL_SLP_Inst1 = PSD_RdKeyUInt("P191");
                axsaAdv.P203_s_UL_SLP_Inst1 = PSD_RdKeyUInt("P203");
                axsaAdv.P215_FaultReactionOfSLP_Inst1 = (eSafetyFaultReactionSLP)(byte)PSD_RdKeyUInt("P215");
                axsaAdv.P180_t_D_SLP_Inst2 = PSD_RdKeyUShort("P180");
                axsaAdv.P192_s_LL_SLP_Inst2 = PSD_RdKeyUInt("P192");
                axsaAdv.P204_s_UL_SLP_Inst2 = PSD_RdKeyUInt("P204");
                axsaAdv.P216_FaultReactionOfSLP_Inst2 = (eSafetyFaultReactionSLP)(byte)PSD_RdKeyUInt("P216");
                axsaAdv.P181_t_D_SLP_Inst3 = PSD_RdKeyUShort("P181");
                axsaAdv.P193_s_LL_SLP_Inst3 = PSD_RdKeyUInt("P193");
                axsaAdv.P205_s_UL_SLP_Inst3 = PSD_RdKeyUInt("P205");
                axsaAdv.P217_FaultReactionOfSLP_Inst3 = (eSafetyFaultReactionSLP)(byte)PSD_RdKeyUInt("P217");
                axsaAdv.P182_t_D_SLP_Inst4 = PSD_RdKeyUShort("P182");
                axsaAdv.P194_s_LL_SLP_Inst4 = PSD_RdKeyUInt("P194");
                axsaAdv.P206_s_UL_SLP_Inst4 = PSD_RdKeyUInt("P206");
                axsaAdv.P218_FaultReactionOfSLP_Inst4 = (eSafetyFaultReactionSLP)(byte)PSD_RdKeyUInt("P218");
                axsaAdv.P227_n_pos_max = PSD_RdKeyInt("P227");
                axsaAdv.P230_n_neg_max = PSD_RdKeyInt("P230");
                axsaAdv.P233_FaultReactionOfSMS = (eSafetyFaultReactionSMS)(byte)PSD_RdKeyUInt("P233");
                axsaAdv.P236_n_UL_SSM_Inst1 = PSD_RdKeyInt("P236");
                axsaAdv.P242_n_LL_SSM_Inst1 = PSD_RdKeyInt("P242");
                axsaAdv.P237_n_UL_SSM_Inst2 = PSD_RdKeyInt("P237");
                axsaAdv.P243_n_LL_SSM_Inst2 = PSD_RdKeyInt("P243");
                axsaAdv.P248_s_UL_SCA_Inst1 = PSD_RdKeyUInt("P248");
                axsaAdv.P260_s_LL_SCA_Inst1 = PSD_RdKeyUInt("P260");
                axsaAdv.P249_s_UL_SCA_Inst2 = PSD_RdKeyUInt("P249");
                axsaAdv.P261_s_LL_SCA_Inst2 = PSD_RdKeyUInt("P261");
                axsaAdv.P250_s_UL_SCA_Inst3 = PSD_RdKeyUInt("P250");
                axsaAdv.P262_s_LL_SCA_Inst3 = PSD_RdKeyUInt("P262");
                axsaAdv.P251_s_UL_SCA_Inst4 = PSD_RdKeyUInt("P251");
                axsaAdv.P263_s_LL_SCA_Inst4 = PSD_RdKeyUInt("P263");
            }
            else
            {
                // Older layout: the same fields in the same order, keyed from P001 onwards.
                axsaAdv.P038_t_D_SOS = PSD_RdKeyUShort("P001");
                axsaAdv.P041_s_ZERO_SOS = PSD_RdKeyUInt("P002");
                axsaAdv.P044_n_ZERO_SOS = PSD_RdKeyUInt("P003");
                axsaAdv.P047_SOS_RestartAcknowledgeBehavior = PSD_RdKeyBool("P004");
                axsaAdv.P050_t_SS1 = PSD_RdKeyUShort("P005");
                axsaAdv.P053_t_D_SS1 = PSD_RdKeyUShort("P006");
                axsaAdv.P056_t_L_SS1 = PSD_RdKeyUShort("P007");
                axsaAdv.P059_a_SS1 = PSD_RdKeyUInt("P008");
                axsaAdv.P062_n_Zero_SS1 = PSD_RdKeyUInt("P009");
                axsaAdv.P065_t_SS2 = PSD_RdKeyUShort("P010");
                axsaAdv.P068_t_L_SS2 = PSD_RdKeyUShort("P011");
                axsaAdv.P071_a_SS2 = PSD_RdKeyUInt("P012");
                axsaAdv.P074_t_D_SS2 = PSD_RdKeyUShort("P013");
                axsaAdv.P077_FaultReactionSS2 = (eSafetyFaultReactionSS2)(byte)PSD_RdKeyUInt("P014");
                axsaAdv.P080_t_SLS_Inst1 = PSD_RdKeyUShort("P015");
                axsaAdv.P092_n_SLS_Inst1 = PSD_RdKeyUInt("P016");
                axsaAdv.P104_t_L_SLS_Inst1 = PSD_RdKeyUShort("P017");
                axsaAdv.P116_t_D_SLS_Inst1 = PSD_RdKeyUShort("P018");
                axsaAdv.P128_a_SLS_Inst1 = PSD_RdKeyUInt("P019");
                axsaAdv.P140_FaultReactionSLS_Inst1 = (eSafetyFaultReactionSLS)(byte)PSD_RdKeyUInt("P020");
                axsaAdv.P081_t_SLS_Inst2 = PSD_RdKeyUShort("P021");
                axsaAdv.P093_n_SLS_Inst2 = PSD_RdKeyUInt("P022");
                axsaAdv.P105_t_L_SLS_Inst2 = PSD_RdKeyUShort("P023");
                axsaAdv.P117_t_D_SLS_Inst2 = PSD_RdKeyUShort("P024");
                axsaAdv.P129_a_SLS_Inst2 = PSD_RdKeyUInt("P025");
                axsaAdv.P141_FaultReactionSLS_Inst2 = (eSafetyFaultReactionSLS)(byte)PSD_RdKeyUInt("P026");
                axsaAdv.P082_t_SLS_Inst3 = PSD_RdKeyUShort("P027");
                axsaAdv.P094_n_SLS_Inst3 = PSD_RdKeyUInt("P028");
                axsaAdv.P106_t_L_SLS_Inst3 = PSD_RdKeyUShort("P029");
                axsaAdv.P118_t_D_SLS_Inst3 = PSD_RdKeyUShort("P030");
                axsaAdv.P130_a_SLS_Inst3 = PSD_RdKeyUInt("P031");
                axsaAdv.P142_FaultReactionSLS_Inst3 = (eSafetyFaultReactionSLS)(byte)PSD_RdKeyUInt("P032");
                axsaAdv.P083_t_SLS_Inst4 = PSD_RdKeyUShort("P033");
                axsaAdv.P095_n_SLS_Inst4 = PSD_RdKeyUInt("P034");
                axsaAdv.P107_t_L_SLS_Inst4 = PSD_RdKeyUShort("P035");
                axsaAdv.P119_t_D_SLS_Inst4 = PSD_RdKeyUShort("P036");
                axsaAdv.P131_a_SLS_Inst4 = PSD_RdKeyUInt("P037");
                axsaAdv.P143_FaultReactionSLS_Inst4 = (eSafetyFaultReactionSLS)(byte)PSD_RdKeyUInt("P038");
                axsaAdv.P152_t_D_SDlp = PSD_RdKeyUShort("P039");
                axsaAdv.P155_t_D_SDln = PSD_RdKeyUShort("P040");
                axsaAdv.P158_n_Zero_SDI = PSD_RdKeyUInt("P041");
                axsaAdv.P161_s_Zero_SDI = PSD_RdKeyUInt("P042");
                axsaAdv.P164_FaultReactionOfSDI = (eSafetyFaultReactionSDI)(byte)PSD_RdKeyUInt("P043");
                axsaAdv.P167_t_D_SLI = PSD_RdKeyUShort("P044");
                axsaAdv.P170_s_UL_SLI = PSD_RdKeyUInt("P045");
                axsaAdv.P173_s_LL_SLI = PSD_RdKeyUInt("P046");
                axsaAdv.P176_FaultReactionOfSLI = (eSafetyFaultReactionSLI)(byte)PSD_RdKeyUInt("P047");
                axsaAdv.P179_t_D_SLP_Inst1 = PSD_RdKeyUShort("P048");
                axsaAdv.P191_s_LL_SLP_Inst1 = PSD_RdKeyUInt("P049");
                axsaAdv.P203_s_UL_SLP_Inst1 = PSD_RdKeyUInt("P050");
                axsaAdv.P215_FaultReactionOfSLP_Inst1 = (eSafetyFaultReactionSLP)(byte)PSD_RdKeyUInt("P051");
                axsaAdv.P180_t_D_SLP_Inst2 = PSD_RdKeyUShort("P052");
                axsaAdv.P192_s_LL_SLP_Inst2 = PSD_RdKeyUInt("P053");
                axsaAdv.P204_s_UL_SLP_Inst2 = PSD_RdKeyUInt("P054");
                axsaAdv.P216_FaultReactionOfSLP_Inst2 = (eSafetyFaultReactionSLP)(byte)PSD_RdKeyUInt("P055");
                axsaAdv.P181_t_D_SLP_Inst3 = PSD_RdKeyUShort("P056");
                axsaAdv.P193_s_LL_SLP_Inst3 = PSD_RdKeyUInt("P057");
                axsaAdv.P205_s_UL_SLP_Inst3 = PSD_RdKeyUInt("P058");
                axsaAdv.P217_FaultReactionOfSLP_Inst3 = (eSafetyFaultReactionSLP)(byte)PSD_RdKeyUInt("P059");
                axsaAdv.P182_t_D_SLP_Inst4 = PSD_RdKeyUShort("P060");
                axsaAdv.P194_s_LL_SLP_Inst4 = PSD_RdKeyUInt("P061");
                axsaAdv.P206_s_UL_SLP_Inst4 = PSD_RdKeyUInt("P062");
                axsaAdv.P218_FaultReactionOfSLP_Inst4 = (eSafetyFaultReactionSLP)(byte)PSD_RdKeyUInt("P063");
                axsaAdv.P227_n_pos_max = PSD_RdKeyInt("P064");
                axsaAdv.P230_n_neg_max = PSD_RdKeyInt("P065");
                axsaAdv.P233_FaultReactionOfSMS = (eSafetyFaultReactionSMS)(byte)PSD_RdKeyUInt("P066");
                axsaAdv.P236_n_UL_SSM_Inst1 = PSD_RdKeyInt("P067");
                axsaAdv.P242_n_LL_SSM_Inst1 = PSD_RdKeyInt("P068");
                axsaAdv.P237_n_UL_SSM_Inst2 = PSD_RdKeyInt("P069");
                axsaAdv.P243_n_LL_SSM_Inst2 = PSD_RdKeyInt("P070");
                axsaAdv.P248_s_UL_SCA_Inst1 = PSD_RdKeyUInt("P071");
                axsaAdv.P260_s_LL_SCA_Inst1 = PSD_RdKeyUInt("P072");
                axsaAdv.P249_s_UL_SCA_Inst2 = PSD_RdKeyUInt("P073");
                axsaAdv.P261_s_LL_SCA_Inst2 = PSD_RdKeyUInt("P074");
                axsaAdv.P250_s_UL_SCA_Inst3 = PSD_RdKeyUInt("P075");
                axsaAdv.P262_s_LL_SCA_Inst3 = PSD_RdKeyUInt("P076");
                axsaAdv.P251_s_UL_SCA_Inst4 = PSD_RdKeyUInt("P077");
                axsaAdv.P263_s_LL_SCA_Inst4 = PSD_RdKeyUInt("P078");
            }

            // The encoder settings use the same keys in both layouts.
            axsaAdv.P272_encoderEnabled = PSD_RdKeyBool("P272");
            axsaAdv.P275_encoderTypeName = PSD_RdKeyStr("P275");
            axsaAdv.P278_encoderMultiturnBits = PSD_RdKeyByte("P278");
            axsaAdv.P281_encoderSingleturnBits = PSD_RdKeyByte("P281");
            axsaAdv.P284_encoderSafeBits = PSD_RdKeyByte("P284");
            axsaAdv.P287_encoderTests = PSD_RdKeyByte("P287");
            axsaAdv.P290_EnableAbsolutePositionMonitoring = PSD_RdKeyBool("P290");
            axsaAdv.P293_EncoderResetPosition = PSD_RdKeyUInt("P293");
        }


        private void PSD_RD_CANopen_Parameter()
        {
            // Non-CANopen devices skip this and keep whatever FB_CANopen they had.
            if (!psd.Device.FB_IsCANopen) return;

            // A fresh CANopen object replaces the old one before the mapping is filled.
            this.psd.Device.FB_CANopen = new PSD_DEV_FB_CANopen(this.thePSDdevice);

            // Four receive PDOs with four mapping entries each are read first, then four transmit
            // PDOs with four entries each plus their inhibit settings. Keys look like RxPDO2_3.
            for (int n = 1; n <= 4; n++)
            {
                FB_RD_RxPDO(n, 1);
                FB_RD_RxPDO(n, 2);
                FB_RD_RxPDO(n, 3);
                FB_RD_RxPDO(n, 4);
            }

            for (int n = 1; n <= 4; n++)
            {
                FB_RD_TxPDO(n, 1);
                FB_RD_TxPDO(n, 2);
                FB_RD_TxPDO(n, 3);
                FB_RD_TxPDO(n, 4);
                FB_RD_TxTime(n);
            }
            // Key-only read, so it comes from the section selected by the last PDO read.
            this.psd.Device.FB_CANopen.BitRate = this.PSD_RdKeyUInt16("BitRate");
        }


        private void FB_RD_RxPDO(int n, int si)
        {
            // The section name comes from the CANopen property of the new object. A missing or
            // malformed entry becomes a null mapping through PSD_CreateMappingObj.
            string txt = PSD_RdKeyStr(psd.Device.FB_CANopen.CANopen,
                $"RxPDO{n}_{si}");
            // true selects the receive side in Set_XxPDOn_si and false the transmit side, matching
            // FB_RD_TxPDO.
            psd.Device.FB_CANopen.Set_XxPDOn_si(true, n, si, this.PSD_CreateMappingObj(txt));
        }

        private void FB_RD_TxPDO(int n, int si)
        {
            string txt = PSD_RdKeyStr(psd.Device.FB_CANopen.CANopen,
                $"TxPDO{n}_{si}");
            psd.Device.FB_CANopen.Set_XxPDOn_si(false, n, si, this.PSD_CreateMappingObj(txt));
        }

        private void FB_RD_TxTime(int n)
        {
            // Key-only reads that rely on the CANopen section selected by the preceding TxPDO
            // read. The value is cast to ushort.
            bool bb =PSD_RdKeyBool($"TxPDO{n}_UseInhibit");
            psd.Device.FB_CANopen.USE_Inhibit_TxPDO(n, bb);
            ushort uu = (ushort)PSD_RdKeyInt($"TxPDO{n}_Value", 0);
            psd.Device.FB_CANopen.SetValue_TxPDO_Time(n, uu);
        }



        // INI_... specialization

        private string PSD_PxI_S(int axisno, int idx, int sidx)
        {
            // Axis-aware key: the index is shifted for the axis before formatting. Example: axis
            // 3, index 0x6075, subindex 0 gives Px7075_0.
            return  this.PSD_PxI_S(PSD_CalcAxisObjIdx(axisno, idx), sidx);
        }

        private string PSD_PxI_S(int idx, int sidx)
        {
            // Writes the index as four upper-case hex digits and the subindex in decimal, for
            // example Px21A0_12 for subindex 12. FSW_BuildKey differs by writing the subindex in
            // hex.
            return string.Format("Px{0}_{1}", idx.ToString("X4"), sidx.ToString());
        }

        /// <summary>
        /// Overload rule: two string arguments mean section and key, one string means a key in the
        /// currently selected section. Passing a key where a section is expected switches sections
        /// without any warning.
        /// </summary>
        private int PSD_RdKeyInt(string section, string key)
        { 
            return PSD_RdKeyInt(section, key, 0);
        }

        private int PSD_RdKeyInt(string section, string key, int defaultvalue)
        {
            return fcfg.INI_RdInt(section, key, defaultvalue);
        }

        private int PSD_RdKeyInt(string key, int defaultvalue)
        {
            return fcfg.INI_RdInt(key, defaultvalue);
        }

        private int PSD_RdKeyInt(string key)
        {
            return fcfg.INI_RdInt(key, 0);
        }


        /// <summary>
        /// Narrows without checks, so a stored -1 becomes 65535.
        /// </summary>
        private ushort PSD_RdKeyUShort(string key)
        {
            return (ushort)fcfg.INI_RdInt(key, 0);
        }


        private ushort PSD_RdKeyUShort(string key, ushort defaultvalue)
        {
            return (ushort)fcfg.INI_RdInt(key, defaultvalue);
        }


        private UInt32 PSD_RdKeyUInt(string key)
        {
            // Missing keys read as 0 in this helper and in all the other helpers without a
            // default.
            return fcfg.INI_RdUInt(key, 0);
        }

        /// <summary>
        /// 0 and a missing key both return 1; any other value passes through unchanged.
        /// </summary>
        private UInt32 PSD_RdKeyUInt_not0but1(string key)
        {
            UInt32 i = fcfg.INI_RdUInt(key, 0);
            if (i == 0) return 1;
            return i;
        }

        private UInt32 PSD_RdKeyUInt(string key, UInt32 defvalue)
        {
            return fcfg.INI_RdUInt(key, defvalue);
        }

        /// <summary>
        /// Any exception from the reader yields 0 instead of propagating.
        /// </summary>
        private Int16 PSD_RdKeyInt16(string key)
        {
            Int16 i = 0;
            try
            {
                i = (Int16)fcfg.INI_RdInt(key, 0);
            }
            catch
            { }
            return i;
        }

        /// <summary>
        /// Section-qualified variant. Exceptions are logged and yield 0.
        /// </summary>
        private Int16 PSD_RdKeyShort(string section, string key)
        {
            Int16 i = 0;
            try
            {
                i = (Int16)fcfg.INI_RdInt(section, key, 0);
            }
            catch (Exception xx)
            {
                Debug.WriteLine(xx.Message);
            }
            return i;
        }


        private UInt16 PSD_RdKeyUInt16(string key)
        {
            UInt16 i = 0;
            try
            {
                i = (UInt16)fcfg.INI_RdUInt(key, 0);
            }
            catch
            { }
            return i;
        }

        /// <summary>
        /// The key is ERx plus the id as four upper-case hex digits, read from the current section
        /// with default 0.
        /// </summary>
        private void PSD_RdDeviceErrorReaction(int canOpenId)
        {
            this.thePSDdevice.ErrorReactions.SetValue(canOpenId, fcfg.INI_RdInt(string.Format("ERx{0}", canOpenId.ToString("X4")), 0));
        }

        private void PSD_RdAxisErrorReaction(PSD_Ax axis, int canOpenId, eErrorReaction defvalue)
        {
            axis.ErrorReactions.SetValue(canOpenId, fcfg.INI_RdInt(string.Format("ERx{0}", canOpenId.ToString("X4")), (int)defvalue));
        }

        private void PSD_RdAxisErrorReaction(PSD_Ax axis, int canOpenId)
        {
            axis.ErrorReactions.SetValue(canOpenId, fcfg.INI_RdInt(string.Format("ERx{0}", canOpenId.ToString("X4")), 0));
        }

        /// <summary>
        /// Same key scheme, but the value is stored with SetWarningValue, and any exception while
        /// reading gives 0.
        /// </summary>
        private void PSD_RdAxisWarningReaction(PSD_Ax axis, int canOpenId)
        {
            int i = 0;
            try
            {
                i = fcfg.INI_RdInt(string.Format("ERx{0}", canOpenId.ToString("X4")), 0);
            }
            catch
            { }

            axis.ErrorReactions.SetWarningValue(canOpenId, i);
        }

        private bool PSD_RdKeyBool(string key)
        {
            return fcfg.INI_RdBool(key, false);        
        }

        private bool PSD_RdKeyBool(string key, bool defvalue)
        {
            return fcfg.INI_RdBool(key, defvalue);
        }


        /// <summary>
        /// Reads brinotroversion from MetaInfo, which also makes MetaInfo the current section for
        /// the key-only reads that follow.
        /// </summary>
        private string PSD_Rd_BrinoTroVersion()
        {
            return PSD_RdKeyStr("MetaInfo", "brinotroversion");
        }

        private string PSD_RdKeyStr(string section, string key)
        {
            // Missing keys give an empty string.
            return fcfg.INI_RdStr(section, key, "");
        }


        private string PSD_RdKeyStr(string section, string key, string defvalue)
        {
            return fcfg.INI_RdStr(section, key, defvalue);
        }

        private string PSD_RdKeyStr(string key)
        {
            return fcfg.INI_RdStr(key, "");
        }

        private byte PSD_RdKeyByte(string key)
        {
            // Casts without checks, so 300 becomes 44.
            return (byte)fcfg.INI_RdUInt(key, 0);
        }

        /// <summary>
        /// Reads an unsigned value and casts it to sbyte, so 200 becomes -56.
        /// </summary>
        private sbyte PSD_RdKeySByte(string key)
        {
            return (sbyte)fcfg.INI_RdUInt(key, 0);
        }

        private double PSD_RdKeyDouble(string key)
        { 
            return fcfg.INI_RdDouble(key, 0);
        }




        /// <summary>
        /// INI booleans are written as 1 or 0; CvtBool2Int is the integer form of the same rule.
        /// </summary>
        private string Bool2IntStr(bool value)
        {
            if (value) return "1"; else return "0";
        }






        /// <summary>
        ///  write local config vars to ini file
        /// </summary>
        public void FSW_WR_ProjectFile(string projectfilepath)
        {
            // Opens the shared writer and overwrites the file. All sections below go through fsw,
            // and FSW_Close releases it at the end.
            this.FSW_Create_StreamWriter(projectfilepath);

            // Configuration <cfg> file structure:
            this.FSW_WR_MetaInfo_PRJ(eExportInfo.PSD_CFG);
            // Section order: MetaInfo, device, axes 1 to 3 (all three in every case), device and
            // axis safety, then CANopen if used. IO-board data is not in this file;
            // FSW_WR_IOCFG_Files writes it separately.
            this.FSW_WR_Device_PRJ();
            this.FSW_WR_AXIS_CFG_PRJ(1); // axis 1,2,3 gleiches prozedere
            this.FSW_WR_AXIS_CFG_PRJ(2);
            this.FSW_WR_AXIS_CFG_PRJ(3);
            this.FSW_WR_Safety_Parameters();

            // CAN open channel params
            this.FSW_WR_CANopen_Parameters();

            // Closing flushes the buffered text; until then the file on disk may be incomplete.
            this.FSW_Close();

        }

        public void FSW_WR_IOCFG_Files(string tempProjectFolder)
        {
            if (!psd.Device.PSD_HasIOBoards) return;
                if (psd.Device.PSD_HasIOBoard1)
                {
                    this.FSW_WR_IOCFG_File(1, Path.Combine(tempProjectFolder, this.IOCFGFile(1)));
                }
                if (psd.Device.PSD_HasIOBoard2)
                {
                    this.FSW_WR_IOCFG_File(2, Path.Combine(tempProjectFolder, this.IOCFGFile(2)));
                }

        }

        public string IOCFGFile(int ioboardno)
        {
            // Example: board 1 gives ioboard1.PSDiocfg. The loader uses the same names in
            // PSD_core.PATH_TempProjectFolder.
            return string.Format("ioboard{0}.PSDiocfg", ioboardno);
        }

        public void FSW_WR_IOCFG_File(int ioboardno, string filepath)
        {
            // Opens fsw on its own file, so this must not be called while a project file is being
            // written through fsw.
            this.FSW_Create_StreamWriter(filepath);

            this.FSW_WriteSection("MetaInfo");
            // The id IOCFG plus the board number labels the file; the loader reads only the data
            // sections.
            this.FSW_WriteKey("id", $"IOCFG{ioboardno}");
            thePSDdevice.MetaData.SaveDate = PSD_core.DateTime_GetNowString();
            this.FSW_WriteKey("date", thePSDdevice.MetaData.SaveDate);
            // Writing also updates the device's MetaData save fields. User info joins the domain
            // and user name with a backslash.
            thePSDdevice.MetaData.SaveUserInfo = Environment.UserDomainName + @"\" + Environment.UserName;
            this.FSW_WriteKey("user", thePSDdevice.MetaData.SaveUserInfo);
            thePSDdevice.MetaData.SaveMachineInfo = Environment.MachineName;
            this.FSW_WriteKey("machine", Environment.MachineName);
            thePSDdevice.MetaData.SaveGuiLibVersion = PSD_core.DLL_GUILIB_GetVersion;
            this.FSW_WriteKey("version", thePSDdevice.MetaData.SaveGuiLibVersion);
            this.FSW_WriteKey("osversion", thePSDdevice.MetaData.SaveOsVersion);
            PSD_DEV_IOBoard iop = this.psd.Device.IOboard(ioboardno);

            this.FSW_WriteKey("iono", ioboardno.ToString());

            // Digital IO

            this.FSW_WriteSection("DigitalIO");
            int idx;
            idx = 0x2900;
            // Values are passed as object and written with ToString. Booleans are converted with
            // CvtBool2Int first, so they appear as 1 or 0.
            this.FSW_WriteKeyIO(idx, 2, iop.DigitalIO.InvertMask);
            this.FSW_WriteKeyIO(idx, 3, iop.DigitalIO.DebounceTime);
            this.FSW_WriteKeyIO(idx, 4, iop.DigitalIO.DebounceMask);
            this.FSW_WriteSection("EncoderConfig");
            idx = 0x2908;
            this.FSW_WriteKeyIO(idx, 1, iop.EncoderConfig.EncoderMode);
            this.FSW_WriteKeyIO(idx, 2, iop.EncoderConfig.EncoderType);
            this.FSW_WriteKeyIO(idx, 3, this.CvtBool2Int(iop.EncoderConfig.IsLinear).ToString());
            this.FSW_WriteKeyIO(idx, 4, iop.EncoderConfig.VmaxLinearEncoder);
            this.FSW_WriteKeyIO(idx, 5, iop.EncoderConfig.Resolution);
            this.FSW_WriteKeyIO(idx, 6, this.CvtBool2Int(iop.EncoderConfig.Invert));

            this.FSW_WriteSection("SSIConfig");
            idx = 0x2909;
            this.FSW_WriteKeyIO(idx, 1, iop.SSIConfig.Baudrate);
            this.FSW_WriteKeyIO(idx, 2, iop.SSIConfig.Ta);
            this.FSW_WriteKeyIO(idx, 3, iop.SSIConfig.IncrLimitPos);
            this.FSW_WriteKeyIO(idx, 4, iop.SSIConfig.IncrLimitNeg);
            this.FSW_WriteKeyIO(idx, 5, iop.SSIConfig.Wordlength);
            this.FSW_WriteKeyIO(idx, 6, iop.SSIConfig.MultiturnBits);
            this.FSW_WriteKeyIO(idx, 7, this.CvtBool2Int(iop.SSIConfig.IsGraycode));
            this.FSW_WriteKeyIO(idx, 13, iop.SSIConfig.FaultMaskLow);
            this.FSW_WriteKeyIO(idx, 14, iop.SSIConfig.FaultMaskHigh);

            this.FSW_WriteSection("MasterDistPerEncRe");
            idx = 0x290A;
            this.FSW_WriteKeyIO(idx, 1, iop.MasterDistPerEncRev.Numerator);
            this.FSW_WriteKeyIO(idx, 2, iop.MasterDistPerEncRev.Denominator);
            this.FSW_WriteKeyIO(idx, 3, iop.MasterDistPerEncRev.MasterUnit);

            this.FSW_WriteSection("EncSim");
            idx = 0x2910;
            this.FSW_WriteKeyIO(idx, 1, iop.EncSim.SourceSel);
            this.FSW_WriteKeyIO(idx, 2, iop.EncSim.SourcePtr);
            this.FSW_WriteKeyIO(idx, 3, iop.EncSim.Gain);
            this.FSW_WriteKeyIO(idx, 4, iop.EncSim.OffsetZeroImpuls);
            this.FSW_WriteKeyIO(idx, 5, iop.EncSim.SetZeroImpuls);

            this.FSW_WriteSection("LoadControl");
            idx = 0x2911;
            this.FSW_WriteKeyIO(idx, 1, iop.LoadControl.LC_TargetAxis);
            this.FSW_WriteKeyIO(idx, 2, iop.LoadControl.LC_Numerator);
            this.FSW_WriteKeyIO(idx, 3, iop.LoadControl.LC_Denominator);
            // The two 0x3852 keys sit inside LoadControl here, where the loader looks for them.
            this.FSW_WriteKeyIO(0x3852, 5,
                                iop.LoadControl.LC_DeviationErrorThreshold);
            this.FSW_WriteKeyIO(idx, 5, this.CvtBool2Int(iop.LoadControl.LC_ActiveSwitch));
            this.FSW_WriteKeyIO(0x3852, 3,
                                iop.LoadControl.LC_VelocityLimit);

            this.FSW_WriteSection("ExternalSetpoint");
            idx = 0x2912;
            this.FSW_WriteKeyIO(idx, 1, iop.ExternalSetpoint.Source);
            this.FSW_WriteKeyIO(idx, 2, iop.ExternalSetpoint.AnalogSource);
            this.FSW_WriteKeyIO(idx, 3, iop.ExternalSetpoint.SpeedAnalogscaling);
            this.FSW_WriteKeyIO(idx, 4, iop.ExternalSetpoint.TorqueAnalogscaling);
            this.FSW_WriteKeyIO(idx, 5, iop.ExternalSetpoint.PLC_TA);
            this.FSW_WriteKeyIO(idx, 6, iop.ExternalSetpoint.FilterSpeed);
            this.FSW_WriteKeyIO(idx, 7, iop.ExternalSetpoint.FilterAccel);
            this.FSW_WriteKeyIO(idx, 8, iop.ExternalSetpoint.FilterJerk);

            this.FSW_Close();
        }


    
        /// <summary>
        /// open stream
        /// </summary>
        public void FSW_Create_StreamWriter(string filepath)
        {
            // Overwrites any existing file (append is false) and uses Encoding.Default. fsw is
            // replaced without touching the previous writer, so each open needs its own FSW_Close.
            fsw = new StreamWriter(filepath, false, System.Text.Encoding.Default);
        }


   
        public void FSW_Close()
        {
            // Flushes and releases the file. fsw keeps the closed writer, so further writes throw
            // until the next FSW_Create_StreamWriter.
            fsw.Close();
        }

        // ------------------------- Safety save nach ini-file -----------------------------

        public void PSD_Export_Safety_File(string filepath)
        {
            // Writes a stand-alone safety file: MetaInfo with id PSDSAFETYSETTINGS, a short device
            // identification, then the same safety sections the project file contains.
            this.FSW_Create_StreamWriter(filepath);

            this.FSW_WriteSection("MetaInfo");
            this.FSW_WriteKey("id", "PSDSAFETYSETTINGS");
            thePSDdevice.MetaData.SaveDate = PSD_core.DateTime_GetNowString();
            this.FSW_WriteKey("date", thePSDdevice.MetaData.SaveDate);
            thePSDdevice.MetaData.SaveUserInfo = Environment.UserDomainName + @"\" + Environment.UserName;
            this.FSW_WriteKey("user", thePSDdevice.MetaData.SaveUserInfo);
            thePSDdevice.MetaData.SaveMachineInfo = Environment.MachineName;
            this.FSW_WriteKey("machine", Environment.MachineName);
            thePSDdevice.MetaData.SaveGuiLibVersion = PSD_core.DLL_GUILIB_GetVersion;
            this.FSW_WriteKey("version", thePSDdevice.MetaData.SaveGuiLibVersion);
            this.FSW_WriteKey("osversion", thePSDdevice.MetaData.SaveOsVersion);
            this.FSW_WriteSection("PSD_LASTONLINE");
            this.FSW_WriteKey("Hardware", thePSDdevice.Online.CAN_DeviceName);
            this.FSW_WriteKey("Firmware", thePSDdevice.Online.CAN_SoftwareRevision);
            this.FSW_WriteSection("PSD");
            this.FSW_WriteKey("OrderCode", thePSDdevice.OrderCode);
            this.FSW_WriteKey("Remark", thePSDdevice.Remark);
            this.FSW_WriteKey("TcpAdr", thePSDdevice.TcpSettings.Adr);
            this.FSW_WriteKey("TcpPort", thePSDdevice.TcpSettings.Port.ToString());
            this.FSW_WriteKey("MainsVoltage", thePSDdevice.MainsVoltageINT.ToString());
            this.FSW_WriteKey("MainsVoltageREM", thePSDdevice.MainsVoltageSTR);
            this.FSW_WriteKey("FeedbackType", ((int)thePSDdevice.DeviceFeedbackType).ToString());
            this.FSW_WriteKey("FeedbackTypeREM", thePSDdevice.DeviceFeedbackType.ToString());

            this.FSW_WR_Safety_Parameters();

            this.FSW_Close();
        }

        public void PSD_Import_Safety_File(string filepath)
        {
            // Replaces the shared reader. A file whose id lacks PSDSAFETYSETTINGS is ignored
            // without a message.
            fcfg = new PSD_inifile(filepath);
            string id = fcfg.INI_RdStr("MetaInfo", "id", "?");
            if (!(id.Contains("PSDSAFETYSETTINGS")))
            {
                return;
            }

            // Only device and axis safety values are loaded; the PSD and PSD_LASTONLINE sections
            // in the file are not read.
            this.PRJ_Load_Safety_Parameter();
        }


        /// <summary>
        /// export PSD axis CFG x als axis 1
        /// </summary>
        public void PSD_Export_Axis_CFG(string exportfilepath, string axisno)
        {
            // The axis number arrives as text. An unparsable value is logged, and nothing is
            // written.
            int iax = 0;
            try
            {
                iax = int.Parse(axisno);
            }
            catch (Exception xx)
            {
                Debug.WriteLine(xx.Message);
                return;
            }

            this.FSW_Create_StreamWriter(exportfilepath);
            this.FSW_WR_MetaInfo_PRJ(eExportInfo.PSD_AXIS_CFG);

            // The chosen axis is written under axis 1 section names and unshifted indices.
            // Example: exporting axis 3 writes its resistance as Px3088_0 in A1Motor rather than
            // as Px5088_0.
            this.FSW_WR_AXIS_CFG_PRJ(this.GetAxis(iax), 1);

            this.FSW_Close();
        }

        /// <summary>
        /// add PSD axis CFG axis 1 nach PSD axis CFG x
        /// </summary>
        public bool PSD_Import_Axis_CFG(string filepath, string axisno)
        {
            int iax = 0;
            eFeedbackType a1fb;
            try
            {
                iax = int.Parse(axisno);
            }
            catch (Exception xx)
            {
                Debug.WriteLine(xx.Message);
                return false;
            }

            fcfg = new PSD_inifile(filepath);
            // Accepts only files whose id contains PSDAXISCFG; a project file (PSDCFG) fails this
            // test.
            if (!(fcfg.INI_RdStr("MetaInfo", "id", "?").Contains(this.STR_ExportInfo(eExportInfo.PSD_AXIS_CFG))))
            {
                PSD_core.GUI_ShowError("No valid axis CFG file (wrong fileID)", filepath);
                return false;
            }
            // Reads axis 1's feedback type key from A1Feedback, default 0. The import is refused,
            // with both values shown, when it differs from the device's feedback type.
            a1fb = (eFeedbackType)fcfg.INI_RdInt($"A{"1"}Feedback", this.PSD_PxI_S(1, 0x30D0, 0), 0);
            if (!(this.thePSDdevice.DeviceFeedbackType == a1fb))
            {
                PSD_core.GUI_ShowError(string.Format("Axis CFG file has wrong motor feedback: {0}", a1fb.ToString()),
                    string.Format("PSD device feedback = {0}", this.thePSDdevice.DeviceFeedbackType.ToString()));
                return false;
            }

            // Axis-1 keys are loaded into the target axis, mirroring PSD_Export_Axis_CFG.
            this.PRJ_Load_Axis_Parameter(this.GetAxis(iax), 1);

            return true;
        }


        private int CvtBool2Int(bool b)
        {
            if (b) return 1; else return 0;
        }

        #region cfg files

        public string STR_ExportInfo(eExportInfo exportinfo)
        {
            // These ids are what the loaders test with Contains: PSDCFG for projects and
            // PSDAXISCFG for axis exports. Any other value becomes n/a.
            if (exportinfo == eExportInfo.PSD_CFG) return "PSDCFG";
            if (exportinfo == eExportInfo.PSD_AXIS_CFG) return "PSDAXISCFG";
            if (exportinfo == eExportInfo.PSD_LAST_ODI) return "LastOdiInfo";
            return "n/a";
        }

        /// <summary>
        /// Also updates the in-memory MetaData (save date, user, machine, versions) as a side
        /// effect of writing. The brinotroversion key is what the loader compares against
        /// "1.9.1".
        /// </summary>
        private void FSW_WR_MetaInfo_PRJ(eExportInfo exportinfo)
        {
            this.FSW_WriteSection("MetaInfo");
            this.FSW_WriteKey("id", this.STR_ExportInfo(exportinfo));
            thePSDdevice.MetaData.SaveDate = PSD_core.DateTime_GetNowString();
            this.FSW_WriteKey("date", thePSDdevice.MetaData.SaveDate);
            thePSDdevice.MetaData.SaveUserInfo = Environment.UserDomainName + @"\" + Environment.UserName;
            this.FSW_WriteKey("user", thePSDdevice.MetaData.SaveUserInfo);
            thePSDdevice.MetaData.SaveMachineInfo = Environment.MachineName;
            this.FSW_WriteKey("machine", Environment.MachineName);
            thePSDdevice.MetaData.PRJ_PSD_ServoManager_Version = PSD_core.PSD_ServoManager_Version; // *1.9.1
            this.FSW_WriteKey("brinotroversion", thePSDdevice.MetaData.PRJ_PSD_ServoManager_Version);
            thePSDdevice.MetaData.SaveGuiLibVersion = PSD_core.DLL_GUILIB_GetVersion;
            this.FSW_WriteKey("version", thePSDdevice.MetaData.SaveGuiLibVersion);
            this.FSW_WriteKey("osversion", thePSDdevice.MetaData.SaveOsVersion);
            // The loader reads LastOrderCode back from MetaInfo and uses it as a fallback there.
            this.FSW_WriteKey("LastOrderCode", thePSDdevice.OrderCode);
            this.FSW_WriteKey("LastFwBuild", thePSDdevice.Online.FW__VersionBuildStr);
            this.FSW_WriteKey("LastBLBuild", thePSDdevice.Online.BL__VersionBuildStr);
        }

        public void PSD_WR_MetaInfo(PSD_inifile ini, string idstr)
        {
            // Writes through a PSD_inifile instead of fsw. Only the id call names MetaInfo; the
            // later key-only calls rely on that section staying selected.
            ini.INI_WrStr("MetaInfo", "id", idstr);
            ini.INI_WrStr("date", PSD_core.DateTime_GetNowString());
            ini.INI_WrStr("user", Environment.UserDomainName + @"\" + Environment.UserName);
            ini.INI_WrStr("machine", Environment.MachineName);
            ini.INI_WrStr("brinotroversion", PSD_core.PSD_ServoManager_Version); // *1.9.1
            ini.INI_WrStr("version", PSD_core.DLL_GUILIB_GetVersion);
            ini.INI_WrStr("osversion", thePSDdevice.MetaData.SaveOsVersion);
        }

        public bool PSD_CheckMetaInfo(string filepath, string idstr)
        {
            // Exact comparison, unlike the Contains tests used by the loaders. A missing id reads
            // as an empty string.
            PSD_inifile ini = new PSD_inifile(filepath);
            string s = ini.INI_RdStr("MetaInfo", "id", "");

            return (s == idstr);
        }

        /// <summary>
        /// device settings
        /// </summary>
        private void FSW_WR_Device_PRJ()
        {
            // PSD_LASTONLINE gets Hardware and Firmware in every case. The detailed identification
            // follows only when ODI_DataValid is set, and PSD_RD_PrjAfterLoadOnline detects that
            // block by the presence of OrderCode.
            this.FSW_WriteSection("PSD_LASTONLINE");
            PSD_Online_Identification odi = thePSDdevice.Online;
            this.FSW_WriteKey("Hardware",odi.CAN_DeviceName);
            this.FSW_WriteKey("Firmware",odi.CAN_SoftwareRevision);
            if (odi.ODI_DataValid)
            {
                // The date is written with DateTime.ToString in the current culture, which
                // DateTime.Parse reads back on load under the same culture.
                this.FSW_WriteKey("Upload", odi.LastUploadDate.ToString());
                this.FSW_WriteKey("OrderCode", odi.PSD_OrderCode);
                this.FSW_WriteKey("SerialNumber", odi.SerialNumber);
                this.FSW_WriteKey("DateOfProd", odi.DateOfProduction);
                this.FSW_WriteKey("ReleaseInfo", odi.CAN_SoftwareRevision);
                this.FSW_WriteKey("FirmwareVersion", odi.FW_VersionSTR);
                this.FSW_WriteKey("FirmwareBuild", odi.FW_Build);
                this.FSW_WriteKey("DeveloperBuild", odi.DeveloperBuild);
                this.FSW_WriteKey("BootloaderVersion", odi.BL_VersionSTR);
                this.FSW_WriteKey("BootloaderBuild", odi.BL_Build.ToString());
                this.FSW_WriteKey("NumberOfAxis", odi.NumberOfAxis.ToString());
                this.FSW_WriteKey("MainsVoltage", odi.MainsVoltage.ToString());
                this.FSW_WriteKey("PWMfrequency", odi.PWMfrequency.ToString());
                this.FSW_WriteKey("FPGAVersion", odi.FPGADesignVersion);
                this.FSW_WriteKey("PWMfrequency", odi.PWMfrequency.ToString());

                this.FSW_WriteKey("PACidcode", odi.PACdata.IdCode);
                this.FSW_WriteKey("PACSerial", odi.PACdata.SerialNumber);
                this.FSW_WriteKey("PACdate", odi.PACdata.DateOfProduction);

                this.FSW_WriteKey("PAPidcode", odi.PAPdata.IdCode);
                this.FSW_WriteKey("PAPSerial", odi.PAPdata.SerialNumber);
                this.FSW_WriteKey("PAPdate", odi.PAPdata.DateOfProduction);

                this.FSW_WriteKey("PAO1idcode", odi.PAO1data.IdCode);
               this.FSW_WriteKey("PAO1Serial", odi.PAO1data.SerialNumber);
                this.FSW_WriteKey("PAO1date", odi.PAO1data.DateOfProduction);

                this.FSW_WriteKey("PAO2idcode", odi.PAO2data.IdCode);
                this.FSW_WriteKey("PAO2Serial", odi.PAO2data.SerialNumber);
                this.FSW_WriteKey("PAO2date", odi.PAO2data.DateOfProduction);

                this.FSW_WriteKey("TCPipadr", odi.ETH_IpAddress);
                this.FSW_WriteKey("TCPipport", odi.ETH_Port.ToString());
                this.FSW_WriteKey("TCPmacadr", odi.ETH_MacAddress);
                this.FSW_WriteKey("TCPhost", odi.ETH_HostName);
                this.FSW_WriteKey("TCPgateway", odi.ETH_Gateway);
                this.FSW_WriteKey("TCPsubnet", odi.ETH_SubNetmask);
            }

            this.FSW_WriteSection("PSD");
            this.FSW_WriteKey("OrderCode", thePSDdevice.OrderCode);
            this.FSW_WriteKey("Remark", thePSDdevice.Remark);
            this.FSW_WriteKey("TcpAdr", thePSDdevice.TcpSettings.Adr);
            this.FSW_WriteKey("TcpPort", thePSDdevice.TcpSettings.Port.ToString());
            this.FSW_WriteKey("MainsVoltage", thePSDdevice.MainsVoltageINT.ToString());
            this.FSW_WriteKey("MainsVoltageREM", thePSDdevice.MainsVoltageSTR);
            // Feedback type is written as a number plus a readable REM copy. The loader reads only
            // FeedbackType and passes it to FBA_SetNewFeedbackType.
            this.FSW_WriteKey("FeedbackType", ((int)thePSDdevice.DeviceFeedbackType).ToString());
            this.FSW_WriteKey("FeedbackTypeREM", thePSDdevice.DeviceFeedbackType.ToString());
            this.FSW_WriteKey("STOSetup", thePSD.Device.STO_setupINT);
            this.FSW_WriteKey("PLCdowngrade", thePSD.Device.PLC.x2810_0.ToString());
            this.FSW_WriteKey("PLC_CycleTimeJitter", thePSD.Device.PLC.PCL_CycleTimeJitter.ToString());

            // The values stored here are what the loader uses to look up the resistor.
            this.FSW_WriteSection("BrakingResistor");
            this.FSW_WriteKey("Resistor", thePSD.Device.BrakingResistor.Resistor.ToString());
            this.FSW_WriteKey("RatedPower", thePSD.Device.BrakingResistor.RatedPower.ToString());
            this.FSW_WriteKey("MaxPowerRatio", thePSD.Device.BrakingResistor.MaxPowerRatio.ToString());

            this.FSW_WriteSection("FieldBus");
            this.FSW_WriteKey("APA", (int)thePSD.Device.FieldBus.APA);
            this.FSW_WriteKey("MultiFieldBus", (int)thePSD.Device.FieldBus.MultiFieldbus);
            this.FSW_WriteKey("FBIEthernetControl", (int)thePSD.Device.FieldBus.FBI_Ethernet_Control);

            this.FSW_WriteSection("FeedBack");
            this.FSW_WriteKey("MultiFeedback", (int)thePSD.Device.DeviceFeedbackType);

            // Each line comes whole from CFG_GetValueToWrite. The loader looks for ERx keys with
            // the id in four hex digits in this section.
            this.FSW_WriteSection("DeviceErrorReactions");
            fsw.WriteLine(thePSDdevice.ErrorReactions.CFG_GetValueToWrite(0x2312));
            fsw.WriteLine(thePSDdevice.ErrorReactions.CFG_GetValueToWrite(0x3210));
            fsw.WriteLine(thePSDdevice.ErrorReactions.CFG_GetValueToWrite(0x3220));
            fsw.WriteLine(thePSDdevice.ErrorReactions.CFG_GetValueToWrite(0x4210));
            fsw.WriteLine(thePSDdevice.ErrorReactions.CFG_GetValueToWrite(0x6082));
            fsw.WriteLine(thePSDdevice.ErrorReactions.CFG_GetValueToWrite(0xFF25));
            fsw.WriteLine(thePSDdevice.ErrorReactions.CFG_GetValueToWrite(0xFF26));
            fsw.WriteLine(thePSDdevice.ErrorReactions.CFG_GetValueToWrite(0xFF41));
            fsw.WriteLine(thePSDdevice.ErrorReactions.CFG_GetValueToWrite(0xFF42));
        }


        private void FSW_WR_AXIS_CFG_PRJ(int axisno)
        {
            this.FSW_WR_AXIS_CFG_PRJ(this.GetAxis(axisno), axisno);
        }

        private void FSW_WR_AXIS_CFG_PRJ(PSD_Ax axis, int axisno)
        {
            // Axis{n} is only a header with no keys. The data sections follow, and the loader
            // selects each one with a single section-qualified read.
            this.FSW_WriteSection($"Axis{axisno}");
            this.FSW_WriteSection($"A{axisno}Motor");
            // Motor type and remark are written as comment lines starting with ; for people
            // reading the file.
            this.FSW_WriteComment(axis.Motor.MotorType.ToString());
            this.FSW_WriteComment(axis.Motor.MotorRemark);
            // Keys go through the axis-shifting FSW_WriteKey overloads, so they match what
            // PSD_PxI_S(axisno, ...) builds on load.
            this.FSW_WriteKey(axisno, 0x3084, 0, axis.Motor.MotorName);
            this.FSW_WriteKey(axisno, 0x6404, 0, axis.Motor.Manufacturer);
            // The motor type goes through ushort before int, so the number written is its unsigned
            // 16-bit form.
            this.FSW_WriteKey(axisno, 0x6402, 0, (int)(ushort)axis.Motor.MotorType);
            this.FSW_WriteKey(axisno, 0x6405, 0, axis.Motor.HttpMotorCatalogAdress);
            this.FSW_WriteKey(axisno, 0x3088, 0, axis.Motor.Resistance);
            this.FSW_WriteKey(axisno, 0x3089, 0, axis.Motor.Inductance);
            this.FSW_WriteKey(axisno, 0x308A, 0, axis.Motor.StallCurrent);
            this.FSW_WriteKey(axisno, 0x308C, 0, axis.Motor.PeakCurrentTime);
            this.FSW_WriteKey(axisno, 0x308D, 0, axis.Motor.MaxMainVoltage);
            this.FSW_WriteKey(axisno, 0x308E, 0, axis.Motor.NumberOfPoles);
            this.FSW_WriteKey(axisno, 0x3090, 0, axis.Motor.RotMotorVoltageConstant);
            this.FSW_WriteKey(axisno, 0x30F8, 0, (int)axis.Motor.CommuSource);
            this.FSW_WriteKey(axisno, 0x30FA, 0, axis.Motor.CommuAngle);
            this.FSW_WriteKey(axisno, 0x30F9, 0, axis.Motor.CommuInvertDirectionInt);
            // The rated-point values are written under 0x3098 and 0x6075. The loader reads them
            // into RotRatedSpeed and RatedCurrent and rebuilds the rated point from them.
            this.FSW_WriteKey(axisno, 0x3098, 0, axis.Motor.Extension1.RP__Speed);
            this.FSW_WriteKey(axisno, 0x6075, 0, axis.Motor.Extension1.RP__Current);
            this.FSW_WriteKey(axisno, 0x309B, 0, axis.Motor.ThermalTimeConstant);
            this.FSW_WriteKey(axisno, 0x3092, 0, axis.Motor.RotMotorInertia);
            this.FSW_WriteKey(axisno, 0x309A, 0, axis.Motor.PeakCurrent);
            this.FSW_WriteKey(axisno, 0x6080, 0, axis.Motor.RotMaxMotorSpeed);
            this.FSW_WriteKey(axisno, 0x3083, 3, axis.Motor.LinMotorLoad_g);
            this.FSW_WriteKey(axisno, 0x3083, 2,
                              axis.Motor.LinMotorVoltageConstant);
            this.FSW_WriteKey(axisno, 0x3083, 1, axis.Motor.LinPitch);
            this.FSW_WriteKey(axisno, 0x3083, 5, axis.Motor.LinMaxSpeed);
            this.FSW_WriteKey(axisno, 0x3083, 4,
                              axis.Motor.LinRatedSpeed_AtRecV);
            this.FSW_WriteKey(axisno, 0x3120, 13,
                              axis.Motor.LinMinimumExternalLoad);
            this.FSW_WriteKey(axisno, 0x3120, 14,
                              axis.Motor.LinMaximumExternalLoad);

            this.FSW_WriteKey(axisno, 0x30C0, 0, (int)axis.Motor.TempSensorType);
            this.FSW_WriteKey(axisno, 0x30C1, 0, axis.Motor.TemperatureFaultLevel);
            this.FSW_WriteKey(axisno, 0x30C2, 0, axis.Motor.TemperatureWarnLevel);
            this.FSW_WriteKey(axisno, 0x30C3, 0,
                              (int)axis.Motor.TempSensorDigFeedbackSource);

            this.FSW_WriteSection($"A{axisno}Feedback");
            this.FSW_WriteComment(axis.Motor.FeedbackType.ToString());
            this.FSW_WriteKey(axisno, 0x30D0, 0, (int)axis.Motor.FeedbackType);
            this.FSW_WriteKey(axisno, 0x30D1, 0, axis.Motor.Feedback.InvertDirectionInt);
            this.FSW_WriteKey(axisno, 0x30D5, 0,
                              axis.Motor.Feedback.NumberOfPoles);
            this.FSW_WriteKey(axisno, 0x608F, 1,
                              axis.Motor.Feedback.ResNumerator);
            this.FSW_WriteKey(axisno, 0x608F, 2,
                              axis.Motor.Feedback.ResDemoninator);
            this.FSW_WriteKey(axisno, 0x30D6, 0, axis.Motor.Feedback.ZeroIndexTrackInt);
            this.FSW_WriteKey(axisno, 0x30D7, 0,
                              axis.Motor.Feedback.ReferenceMarksBaseDistance);
            this.FSW_WriteKey(axisno, 0x30D8, 0,
                              this.CvtBool2Int(axis.Motor.Feedback.ErrorCompensation));
            this.FSW_WriteKey(axisno, 0x31B0, 1, axis.Motor.Feedback.FeedbackTypeName);

            this.FSW_WriteSection($"A{axisno}Brake");
            this.FSW_WriteKey(axisno, 0x30C8, 0, (int)axis.Motor.Brake.Type);
            this.FSW_WriteKey(axisno, 0x30C9, 0, (int)axis.Motor.Brake.OpenTimeDelay);
            this.FSW_WriteKey(axisno, 0x30CA, 0, (int)axis.Motor.Brake.CloseTimeDelay);

            this.FSW_WriteSection($"A{axisno}MotorExtension1");
            this.FSW_WriteKey(axisno, 0x30A9, 0, axis.Motor.Extension1.Nameplate_Version.ToString());
            this.FSW_WriteKey(axisno, 0x30AA, 0, axis.Motor.Extension1.Nameplate_Revision.ToString());
            this.FSW_WriteKey(axisno, 0x30AB, 0, axis.Motor.Extension1.MotorSeriesTypeModel.ToString());
            this.FSW_WriteKey(axisno, 0x30AC, 0, axis.Motor.Extension1.ProductionYearWeek.ToString());
            this.FSW_WriteKey(axisno, 0x30AD, 0, axis.Motor.Extension1.ManufacturerCode.ToString());
            this.FSW_WriteKey(axisno, 0x6406, 0, axis.Motor.Extension1.MotorCalibrationDate.ToString());
            this.FSW_WriteKey(axisno, 0x3085, 0, axis.Motor.Extension1.MotorSerial);
            this.FSW_WriteKey(axisno, 0x6407, 0, axis.Motor.Extension1.MotorServicePeriod.ToString());
            this.FSW_WriteKey(axisno, 0x3087, 0, axis.Motor.Extension1.LdLqRatio.ToString());
            this.FSW_WriteKey(axisno, 0x30A5, 0, ((byte)axis.Motor.Extension1.AdditiveMassInertiaVariant).ToString());





            bool rpa = axis.Motor.Extension1.RP_Active;
            // RP_Active is written as 1 or 0; on load, a missing value counts as true.
            this.FSW_WriteKey(axisno, 0x308B, 0, this.CvtBool2Int(rpa));
            this.FSW_WriteKey(axisno, 0x30CB, 1, axis.Motor.Extension1.BrakeHoldingTorque);
            this.FSW_WriteKey(axisno, 0x30CB, 2, axis.Motor.Extension1.BrakeHoldingForce);
            this.FSW_WriteKey(axisno, 0x30CC, 0, axis.Motor.Extension1.BrakeCurrentDemand);
            this.FSW_WriteKey(axisno, 0x30CD, 1, axis.Motor.Extension1.BrakeUnitInertia);
            this.FSW_WriteKey(axisno, 0x30CD, 2, axis.Motor.Extension1.BrakeUnitMass);
            this.FSW_WriteKey(axisno, 0x3093, 0, axis.Motor.Extension1.AdditiveRotorInertia1);
            this.FSW_WriteKey(axisno, 0x3094, 0, axis.Motor.Extension1.AdditiveRotorInertia2);
            this.FSW_WriteKey(axisno, 0x3083, 6,
                                axis.Motor.Extension1.AdditiveForcerMass1);
            this.FSW_WriteKey(axisno, 0x3083, 7,
                                axis.Motor.Extension1.AdditiveForcerMass2);
            this.FSW_WriteKey(axisno, 0x30CE, 0, axis.Motor.Extension1.ControlDampingFactorEMN.ToString());

            this.FSW_WriteKey(axisno, 0x3081, 0, axis.Motor.Extension1.AB_SectionAvailable.ToString());
            this.FSW_WriteKey(axisno, 0x3082, 0, (int)(byte)axis.Motor.Extension1.AB_UserSelection);
            this.FSW_WriteKey(axisno, 0x30A0, 0, (int)axis.Motor.Extension1.FieldWeakening_OptimalTorque);
            this.FSW_WriteKey(axisno, 0x30A2, 1, (int)axis.Motor.Extension1.AlphaAngleRated_115V);
            this.FSW_WriteKey(axisno, 0x30A2, 2, (int)axis.Motor.Extension1.AlphaAngleRated_230V);
            this.FSW_WriteKey(axisno, 0x30A2, 3, (int)axis.Motor.Extension1.AlphaAngleRated_400V);
            this.FSW_WriteKey(axisno, 0x30A2, 4, (int)axis.Motor.Extension1.AlphaAngleRated_480V);
            this.FSW_WriteKey(axisno, 0x30A2, 5, (int)axis.Motor.Extension1.AlphaAnglePeak);
            this.FSW_WriteKey(axisno, 0x309D, 1, axis.Motor.Extension1.ROT_RatedSpeed_115V);
            this.FSW_WriteKey(axisno, 0x3086, 1, axis.Motor.Extension1.LIN_RatedSpeed_115V);
            this.FSW_WriteKey(axisno, 0x309D, 2, axis.Motor.Extension1.ROT_RatedTorque_115V);
            this.FSW_WriteKey(axisno, 0x3086, 2, axis.Motor.Extension1.LIN_RatedForce_115V);
            this.FSW_WriteKey(axisno, 0x309D, 3, axis.Motor.Extension1.ROT_RatedCurrent_115V);
            this.FSW_WriteKey(axisno, 0x3086, 3, axis.Motor.Extension1.LIN_RatedCurrent_115V);
            this.FSW_WriteKey(axisno, 0x309D, 4, axis.Motor.Extension1.ROT_RatedSpeed_230V);
            this.FSW_WriteKey(axisno, 0x3086, 4, axis.Motor.Extension1.LIN_RatedSpeed_230V);
            this.FSW_WriteKey(axisno, 0x309D, 5, axis.Motor.Extension1.ROT_RatedTorque_230V);
            this.FSW_WriteKey(axisno, 0x3086, 5, axis.Motor.Extension1.LIN_RatedForce_230V);
            this.FSW_WriteKey(axisno, 0x309D, 6, axis.Motor.Extension1.ROT_RatedCurrent_230V);
            this.FSW_WriteKey(axisno, 0x3086, 6, axis.Motor.Extension1.LIN_RatedCurrent_230V);
            this.FSW_WriteKey(axisno, 0x309D, 7, axis.Motor.Extension1.ROT_RatedSpeed_400V);
            this.FSW_WriteKey(axisno, 0x3086, 7, axis.Motor.Extension1.LIN_RatedSpeed_400V);
            this.FSW_WriteKey(axisno, 0x309D, 8, axis.Motor.Extension1.ROT_RatedTorque_400V);
            this.FSW_WriteKey(axisno, 0x3086, 8, axis.Motor.Extension1.LIN_RatedForce_400V);
            this.FSW_WriteKey(axisno, 0x309D, 9, axis.Motor.Extension1.ROT_RatedCurrent_400V);
            this.FSW_WriteKey(axisno, 0x3086, 9, axis.Motor.Extension1.LIN_RatedCurrent_400V);
            this.FSW_WriteKey(axisno, 0x309D, 10, axis.Motor.Extension1.ROT_RatedSpeed_480V);
            this.FSW_WriteKey(axisno, 0x3086, 10, axis.Motor.Extension1.LIN_RatedSpeed_480V);
            this.FSW_WriteKey(axisno, 0x309D, 11, axis.Motor.Extension1.ROT_RatedTorque_480V);
            this.FSW_WriteKey(axisno, 0x3086, 11, axis.Motor.Extension1.LIN_RatedForce_480V);
            this.FSW_WriteKey(axisno, 0x309D, 12, axis.Motor.Extension1.ROT_RatedCurrent_480V);
            this.FSW_WriteKey(axisno, 0x3086, 12, axis.Motor.Extension1.LIN_RatedCurrent_480V);

            this.FSW_WriteKey(axisno, 0x309C, 3, axis.Motor.Extension1.SaturationMinimalInductance);
            this.FSW_WriteKey(axisno, 0x309C, 4, axis.Motor.Extension1.StartSaturation);
            this.FSW_WriteKey(axisno, 0x309C, 5, axis.Motor.Extension1.EndSaturation);

            this.FSW_WriteKey(axisno, 0x309E, 1, axis.Motor.Extension1.AB_SectionUsageDescription);
            this.FSW_WriteKey(axisno, 0x309E, 2, axis.Motor.Extension1.AB_StallCurrent);
            this.FSW_WriteKey(axisno, 0x309E, 4, axis.Motor.Extension1.AB_PeakCurrent);
            this.FSW_WriteKey(axisno, 0x309E, 3, axis.Motor.Extension1.AB_PeakCurrentTime);
            this.FSW_WriteKey(axisno, 0x309E, 5, axis.Motor.Extension1.AB_ThermalTimeConstant);

            this.FSW_WriteKey(axisno, 0x309F, 1, axis.Motor.Extension1.AB_ROT_RatedSpeed_115V);
            this.FSW_WriteKey(axisno, 0x30A4, 1, axis.Motor.Extension1.AB_LIN_RatedSpeed_115V);
            this.FSW_WriteKey(axisno, 0x309F, 2, axis.Motor.Extension1.AB_ROT_RatedTorque_115V);
            this.FSW_WriteKey(axisno, 0x30A4, 2, axis.Motor.Extension1.AB_LIN_RatedForce_115V);
            this.FSW_WriteKey(axisno, 0x309F, 3, axis.Motor.Extension1.AB_ROT_RatedCurrent_115V);
            this.FSW_WriteKey(axisno, 0x30A4, 3, axis.Motor.Extension1.AB_LIN_RatedCurrent_115V);
            this.FSW_WriteKey(axisno, 0x309F, 4, axis.Motor.Extension1.AB_ROT_RatedSpeed_230V);
            this.FSW_WriteKey(axisno, 0x30A4, 4, axis.Motor.Extension1.AB_LIN_RatedSpeed_230V);
            this.FSW_WriteKey(axisno, 0x309F, 5, axis.Motor.Extension1.AB_ROT_RatedTorque_230V);
            this.FSW_WriteKey(axisno, 0x30A4, 5, axis.Motor.Extension1.AB_LIN_RatedForce_230V);
            this.FSW_WriteKey(axisno, 0x309F, 6, axis.Motor.Extension1.AB_ROT_RatedCurrent_230V);
            this.FSW_WriteKey(axisno, 0x30A4, 6, axis.Motor.Extension1.AB_LIN_RatedCurrent_230V);
            this.FSW_WriteKey(axisno, 0x309F, 7, axis.Motor.Extension1.AB_ROT_RatedSpeed_400V);
            this.FSW_WriteKey(axisno, 0x30A4, 7, axis.Motor.Extension1.AB_LIN_RatedSpeed_400V);
            this.FSW_WriteKey(axisno, 0x309F, 8, axis.Motor.Extension1.AB_ROT_RatedTorque_400V);
            this.FSW_WriteKey(axisno, 0x30A4, 8, axis.Motor.Extension1.AB_LIN_RatedForce_400V);
            this.FSW_WriteKey(axisno, 0x309F, 9, axis.Motor.Extension1.AB_ROT_RatedCurrent_400V);
            this.FSW_WriteKey(axisno, 0x30A4, 9, axis.Motor.Extension1.AB_LIN_RatedCurrent_400V);
            this.FSW_WriteKey(axisno, 0x309F, 10, axis.Motor.Extension1.AB_ROT_RatedSpeed_480V);
            this.FSW_WriteKey(axisno, 0x30A4, 10, axis.Motor.Extension1.AB_LIN_RatedSpeed_480V);
            this.FSW_WriteKey(axisno, 0x309F, 11, axis.Motor.Extension1.AB_ROT_RatedTorque_480V);
            this.FSW_WriteKey(axisno, 0x30A4, 11, axis.Motor.Extension1.AB_LIN_RatedForce_480V);
            this.FSW_WriteKey(axisno, 0x309F, 12, axis.Motor.Extension1.AB_ROT_RatedCurrent_480V);
            this.FSW_WriteKey(axisno, 0x30A4, 12, axis.Motor.Extension1.AB_LIN_RatedCurrent_480V);

            this.FSW_WriteKey(axisno, 0x309E, 6, axis.Motor.Extension1.AB_SaturationMinimalInductance);
            this.FSW_WriteKey(axisno, 0x309E, 7, axis.Motor.Extension1.AB_StartSaturation);
            this.FSW_WriteKey(axisno, 0x309E, 8, axis.Motor.Extension1.AB_EndSaturation);

            // The choke values sit in the MotorExtension1 section, and an inductance of 0 means no
            // choke on load.
            this.FSW_WriteKey(axisno, 0x30A6, 1, axis.Motor.Choke.Inductance);
            this.FSW_WriteKey(axisno, 0x30A6, 2, axis.Motor.Choke.Resistance);

            this.FSW_WriteSection($"A{axisno}MechSystem");
            this.FSW_WriteKey(axisno, 0x3120, 1, axis.UserUnit.InertiaMinimum.ToString());
            this.FSW_WriteKey(axisno, 0x3120, 2, axis.UserUnit.InertiaMaximum.ToString());
            this.FSW_WriteKey(axisno, 0x3120, 3, axis.UserUnit.InertiaUnknownInt.ToString());
            this.FSW_WriteKey(axisno, 0x607E, 0, ((UInt32)axis.UserUnit.InvertMotorRotation).ToString());
            this.FSW_WriteKey(axisno, 0x6092, 1, axis.UserUnit.Feed.ToString());
            this.FSW_WriteKey(axisno, 0x6092, 2,
                  axis.UserUnit.DrivingShaftRevolutions.ToString());
            this.FSW_WriteKey(axisno, 0x6091, 1,
                axis.UserUnit.GearMotorShaftRevolution.ToString());
            this.FSW_WriteKey(axisno, 0x6091, 2,
                    axis.UserUnit.GearDrivingShaftRevolution.ToString());
            this.FSW_WriteKey(axisno, 0x6096, 1,
                axis.UserUnit.VelocityFactor_Numerator.ToString());
            this.FSW_WriteKey(axisno, 0x6096, 2,
                axis.UserUnit.VelocityFactor_Denominator.ToString());
            this.FSW_WriteKey(axisno, 0x6097, 1,
                axis.UserUnit.AccelerationFactor_Numerator.ToString());
            this.FSW_WriteKey(axisno, 0x6097, 2,
                axis.UserUnit.AccelerationFactor_Denominator.ToString());


            this.FSW_WriteKey(axisno, 0x60A2, 1,
                axis.UserUnit.JerkFactor_Numerator.ToString());
            this.FSW_WriteKey(axisno, 0x60A2, 2,
                axis.UserUnit.JerkFactor_Denominator.ToString());

            this.FSW_WriteKey(axisno, 0x3120,
                11, axis.UserUnit.DriveModulo_Numerator.ToString());
            this.FSW_WriteKey(axisno, 0x3120,
                12, axis.UserUnit.DriveModulo_Denominator.ToString());

            // The 0x3102 and 0x3100 user-unit values are read back only when the stored
            // brinotroversion is at least 1.9.1.
            this.FSW_WriteKey(axisno, 0x3102, 1, axis.UserUnit.UU_Numerator);
            this.FSW_WriteKey(axisno, 0x3102, 2, axis.UserUnit.UU_Denominator);
            this.FSW_WriteKey(axisno, 0x3102, 3, axis.UserUnit.UU_StringName_Achse);
            this.FSW_WriteKey(axisno, 0x3100, 1, axis.UserUnit.UU_MotorShaft_Numerator);
            this.FSW_WriteKey(axisno, 0x3100, 2, axis.UserUnit.UU_MotorShaft_Denominator);

            this.FSW_WriteSection($"A{axisno}Limits");
            this.FSW_WriteKey(axisno, 0x6067, 0, axis.Supervision.PositionWindow);
            this.FSW_WriteKey(axisno, 0x6068, 0, axis.Supervision.PositionWindowTime);
            this.FSW_WriteKey(axisno, 0x606F, 0, (int)axis.Supervision.VelocityTreshhold);
            this.FSW_WriteKey(axisno, 0x6070, 0, (int)axis.Supervision.VelocityThresholdTime);
            this.FSW_WriteKey(axisno, 0x606D, 0, (int)axis.Supervision.VelocityWindow);
            this.FSW_WriteKey(axisno, 0x606E, 0, (int)axis.Supervision.VelocityWindowTime);
            this.FSW_WriteKey(axisno, 0x3202, 1, axis.Supervision.AboveVelocityTreshhold);
            this.FSW_WriteKey(axisno, 0x3202, 2,
                              (int)axis.Supervision.AboveVelocityThresholdTime);


            this.FSW_WriteKey(axisno, 0x607D, 1, axis.Limits.SWLimitNeg);
            this.FSW_WriteKey(axisno, 0x607D, 2, axis.Limits.SWLimitPos);
            this.FSW_WriteKey(axisno, 0x3203, 0, (int)axis.Limits.SpeedLimit2);
            this.FSW_WriteKey(axisno, 0x3200, 0, axis.Supervision.PosSpeed.ToString());
            this.FSW_WriteKey(axisno, 0x3201, 0, axis.Supervision.NegSpeed.ToString());

            this.FSW_WriteKey(axisno, 0x3210, 0, (int)axis.Supervision.CurrentMax);
            this.FSW_WriteKey(axisno, 0x3211, 0, (int)axis.Supervision.CurrentMin);
            this.FSW_WriteKey(axisno, 0x6065, 0, axis.Supervision.FollowingErrorWindow);
            this.FSW_WriteKey(axisno, 0x6066, 0, (int)axis.Supervision.FollowingErrorWindowTime);

            this.FSW_WriteSection($"A{axisno}JerkRamps");
            this.FSW_WriteKey(axisno, 0x3428, 0, axis.JerkRamps.StopAccDec);
            this.FSW_WriteKey(axisno, 0x3438, 0, axis.JerkRamps.ErrorAccDec);
            this.FSW_WriteKey(axisno, 0x3459, 0, axis.JerkRamps.HomingJerk);
            this.FSW_WriteKey(axisno, 0x3469, 0, axis.JerkRamps.JogJerk);
            this.FSW_WriteKey(axisno, 0x60A4, 1, axis.JerkRamps.PositioningJerk);
            this.FSW_WriteKey(axisno, 0x344A, 0, axis.JerkRamps.VelocityJerk);
            this.FSW_WriteKey(axisno, 0x34A9, 0, axis.JerkRamps.GearingJerk);
            this.FSW_WriteKey(axisno, 0x346A, 0, axis.JerkRamps.JogVelocity);
            this.FSW_WriteKey(axisno, 0x6083, 0, axis.JerkRamps.PositioningAcc);
            this.FSW_WriteKey(axisno, 0x6084, 0, axis.JerkRamps.PositioningDec);
            this.FSW_WriteKey(axisno, 0x3468, 0, axis.JerkRamps.JogAcceleration);
            this.FSW_WriteKey(axisno, 0x346E, 0, axis.JerkRamps.JogDeceleration);
            this.FSW_WriteKey(axisno, 0x3448, 0, axis.JerkRamps.VelocityAccDec);
            this.FSW_WriteKey(axisno, 0x34A8, 0, axis.JerkRamps.GearingAccDec);

            // Signed-byte enums are written as uint, so -1 becomes 4294967295, which the loader
            // turns back into -1.
            this.FSW_WriteKey(axisno, 0x3418, 0, ((UInt32)(sbyte)axis.JerkRamps.ResetPositionMode).ToString());
            this.FSW_WriteKey(axisno, 0x341E, 0, ((UInt32)(sbyte)axis.JerkRamps.RelativeOptionValue).ToString());
            this.FSW_WriteKey(axisno, 0x341B, 0, ((UInt32)(sbyte)axis.JerkRamps.RotaryAxisDirectionOption).ToString());

            this.FSW_WriteSection($"A{axisno}Homing");
            this.FSW_WriteKey(axisno, 0x6099, 1, axis.Homing.MnSpeedSearchForSwitch.ToString());
            this.FSW_WriteKey(axisno, 0x6099, 2, axis.Homing.MnSpeedSearchForZero.ToString());
            this.FSW_WriteKey(axisno, 0x3458, 0, axis.Homing.MnPosition.ToString());
            this.FSW_WriteKey(axisno, 0x607C, 0, axis.Homing.MnOffset.ToString());
            // DL_HomingMode gives the stored homing value, and UL_HomingMode converts it back on
            // load.
            this.FSW_WriteKey(axisno, 0x6098, 0, (int)axis.Homing.DL_HomingMode());
            this.FSW_WriteKey(axisno, 0x609A, 0, axis.JerkRamps.HomingAccDec.ToString());
            this.FSW_WriteKey(axisno, 0x345A, 0, axis.Homing.MnSwitchAdjustment.ToString());
            this.FSW_WriteKey(axisno, 0x345B, 0, Bool2IntStr(axis.Homing.MnPosTargetAfterHoming));
            this.FSW_WriteKey(axisno, 0x345C, 1,
                Bool2IntStr(axis.Homing.MnUseTorqueLimitAsHoming));
            this.FSW_WriteKey(axisno, 0x345C, 2,
                axis.Homing.MnTorqueLimit.ToString());
            this.FSW_WriteKey(axisno, 0x3121, 1,
                Bool2IntStr(axis.Homing.MultiTurnEmulation));
            this.FSW_WriteKey(axisno, 0x3121, 2,
                axis.Homing.MultiTurnEmulationWindow.ToString());
            this.FSW_WriteKey(axisno, 0x3122, 1,
                Bool2IntStr(axis.Homing.StoreEncoderPosAfterHoming));

            this.FSW_WriteSection($"A{axisno}Input");
            this.FSW_WriteKey(axisno, 0x31C0, 1, (int)axis.IOconfig.Input1);
            this.FSW_WriteKey(axisno, 0x31C0, 2, (int)axis.IOconfig.Input2);
            this.FSW_WriteKey(axisno, 0x31C0, 3, (int)axis.IOconfig.Input3);
            this.FSW_WriteKey(axisno, 0x31C0, 4, (int)axis.IOconfig.Input4);
            this.FSW_WriteKey(axisno, 0x31C0, 5,
                              Bool2IntStr(axis.IOconfig.Input1Debounce));
            this.FSW_WriteKey(axisno, 0x31C0, 6,
                              Bool2IntStr(axis.IOconfig.Input2Debounce));
            this.FSW_WriteKey(axisno, 0x31C0, 7,
                              Bool2IntStr(axis.IOconfig.Input3Debounce));
            this.FSW_WriteKey(axisno, 0x31C0, 8,
                              Bool2IntStr(axis.IOconfig.Input4Debounce));
            this.FSW_WriteKey(axisno, 0x31C0, 9, axis.IOconfig.InputDebounceTime);

            // A{n}Output is only a header. For non-CANopen devices the fieldbus sections follow
            // it.
            this.FSW_WriteSection($"A{axisno}Output");
            this.FSW_Save_Axis_Fieldbus(axis, axisno);

            this.FSW_WriteSection($"A{axisno}ErrorReactions");
            fsw.WriteLine(axis.ErrorReactions.CFG_GetValueToWrite(0x2311));
            fsw.WriteLine(axis.ErrorReactions.CFG_GetValueToWrite(0x2320));
            fsw.WriteLine(axis.ErrorReactions.CFG_GetValueToWrite(0x2381));
            fsw.WriteLine(axis.ErrorReactions.CFG_GetValueToWrite(0x4310));
            fsw.WriteLine(axis.ErrorReactions.CFG_GetValueToWrite(0x5494));
            fsw.WriteLine(axis.ErrorReactions.CFG_GetValueToWrite(0x54A0));
            fsw.WriteLine(axis.ErrorReactions.CFG_GetValueToWrite(0x54A1));
            fsw.WriteLine(axis.ErrorReactions.CFG_GetValueToWrite(0x7121));
            fsw.WriteLine(axis.ErrorReactions.CFG_GetValueToWrite(0x7181));
            fsw.WriteLine(axis.ErrorReactions.CFG_GetValueToWrite(0x7310));   
            fsw.WriteLine(axis.ErrorReactions.CFG_GetValueToWrite(0x7311));
            fsw.WriteLine(axis.ErrorReactions.CFG_GetValueToWrite(0x7391));
            fsw.WriteLine(axis.ErrorReactions.CFG_GetValueToWrite(0x73A3));
            fsw.WriteLine(axis.ErrorReactions.CFG_GetValueToWrite(0x73A4));
            fsw.WriteLine(axis.ErrorReactions.CFG_GetValueToWrite(0x7380));
            fsw.WriteLine(axis.ErrorReactions.CFG_GetValueToWrite(0x7390));
            fsw.WriteLine(axis.ErrorReactions.CFG_GetValueToWrite(0x7393));
            fsw.WriteLine(axis.ErrorReactions.CFG_GetValueToWrite(0x7394));
            fsw.WriteLine(axis.ErrorReactions.CFG_GetValueToWrite(0x74A1));
            fsw.WriteLine(axis.ErrorReactions.CFG_GetValueToWrite(0x74A2));
            fsw.WriteLine(axis.ErrorReactions.CFG_GetValueToWrite(0x74A3));
            fsw.WriteLine(axis.ErrorReactions.CFG_GetValueToWrite(0x74A5));
            fsw.WriteLine(axis.ErrorReactions.CFG_GetValueToWrite(0x74AD));
            fsw.WriteLine(axis.ErrorReactions.CFG_GetValueToWrite(0x7583));
            fsw.WriteLine(axis.ErrorReactions.CFG_GetValueToWrite(0x8181));
            fsw.WriteLine(axis.ErrorReactions.CFG_GetValueToWrite(0x8184));
            fsw.WriteLine(axis.ErrorReactions.CFG_GetValueToWrite(0x8611));
            fsw.WriteLine(axis.ErrorReactions.CFG_GetValueToWrite(0x73A1));
            fsw.WriteLine(axis.ErrorReactions.CFG_GetValueToWrite(0xFFA8));
            fsw.WriteLine(axis.ErrorReactions.CFG_GetValueToWrite(0xFFAB));

            fsw.WriteLine(axis.ErrorReactions.CFG_GetValueToWrite(0xFFBB));
            fsw.WriteLine(axis.ErrorReactions.CFG_GetValueToWrite(0xFFBD));
            fsw.WriteLine(axis.ErrorReactions.CFG_GetValueToWrite(0xFFBE));
            fsw.WriteLine(axis.ErrorReactions.CFG_GetValueToWrite(0xFFC0));
            fsw.WriteLine(axis.ErrorReactions.CFG_GetValueToWrite(0xFFC1));
            fsw.WriteLine(axis.ErrorReactions.CFG_GetValueToWrite(0xFFD5));

            // With PLC active, the 16 extra ids and then the PLC data are written into the
            // error-reaction section, where the loader expects them.
            if (this.thePSD.Device.PLC_Active)    // plc
            {
                for (int ccId = 0xFFF0; ccId <= 0xFFFF; ccId++)
                {
                    fsw.WriteLine(axis.ErrorReactions.CFG_GetValueToWrite(ccId));
                }

                // PLC data goes into the same stream right after its error reactions.
                axis.PLC.Save_StreamWriter(false, fsw, axisno);
            }

            this.FSW_WriteSection($"A{axisno}MetaData");
            this.FSW_WriteKey("AxisName", axis.MetaData.AxisNameComment);
            this.FSW_WriteKey("LastDLName", axis.MetaData.LastDownloadUser);
            this.FSW_WriteKey("LastDLDate", axis.MetaData.LastDownload);
            this.FSW_WriteKey("LastULName", axis.MetaData.LastUploadUser);
            this.FSW_WriteKey("LastULDate", axis.MetaData.LastUpload);
        }

        private void FSW_Save_Axis_Fieldbus(PSD_Ax axis, int axisno)
        {
            if (this.thePSD.Device.FB_IsCANopen) return;

            // OperationMode is written as a plain key, and the drive profile as an axis-shifted
            // key.
            this.FSW_WriteSection($"A{axisno}FIELDBUS");
            this.FSW_WriteKey("OperationMode", (int)axis.Fieldbus.OperationMode);
            this.FSW_WriteKey(axisno, 0x3403, 0, (int)axis.Fieldbus.SelDriveProfile);

            this.FSW_WriteSection($"A{axisno}FIELDBUS_RPDO");
            // 32 slots per direction, with keys RPDO00 to RPDO31 and TPDO00 to TPDO31. An empty
            // slot is written with an empty value.
            for (int n = 0; n < 32; n++)
            {
                this.PRJ_Save_FieldbusRPDO(n, axis);
            }

            this.FSW_WriteSection($"A{axisno}FIELDBUS_TPDO");
            for (int n = 0; n < 32; n++)
            {
                this.PRJ_Save_FieldbusTPDO(n, axis);
            }
        }

        /// <summary>
        /// Used by both project files and PSD_Export_Safety_File, so both carry identical safety
        /// sections.
        /// </summary>
        private void FSW_WR_Safety_Parameters()
        {
            this.FSW_WriteSection("DeviceSafety");
            this.FSW_WriteKey("MachineName", thePSDdevice.Safety.MachineName);
            this.FSW_WriteKey("HWwStoMode", Bool2IntStr(thePSDdevice.Safety.HardwareSTOModeActive));
            this.FSW_WriteKey("SpeedComputationTime", thePSDdevice.Safety.SpeedComputationTime.ToString());
            this.FSW_WriteKey("DataTypeVersion", thePSDdevice.Safety.DataTypeVersion.ToString());
            this.FSW_WriteKey("FirmwareVersion", (int)thePSDdevice.Safety.SucFirmwareVersion);
            this.FSW_WriteKey("PaoNameId", thePSDdevice.Safety.PAO_NameID);
            this.FSW_WriteKey("PaoSucTypeNo", thePSDdevice.Safety.SucTypeNo);
            this.FSW_WriteKey("PaoSucPartNo", thePSDdevice.Safety.SucPartNo);
            this.FSW_WriteKey("PaoSerial", thePSDdevice.Safety.SucSerialNo);
            this.FSW_WriteKey("ErrText", thePSDdevice.Safety.SucErrortext);
            // Dates are written with ToString and read back through Set__Date.
            this.FSW_WriteKey("LastUpload", thePSDdevice.Safety.UploadDate.ToString());
            this.FSW_WriteKey("LastUploadCRC", thePSDdevice.Safety.UploadCRC);
            this.FSW_WriteKey("LastUploadMode", thePSDdevice.Safety.UploadMode);
            this.FSW_WriteKey("LastDownload", thePSDdevice.Safety.DownloadDate.ToString());
            this.FSW_WriteKey("LastDownloadCRC", thePSDdevice.Safety.DownloadCRC);
            this.FSW_WriteKey("LastDownloadMode", thePSDdevice.Safety.DownloadMode);

            this.FSW_WR_Axis_Safety_Parameters(1);
            this.FSW_WR_Axis_Safety_Parameters(2);
            this.FSW_WR_Axis_Safety_Parameters(3);
        }

        private void FSW_WR_Axis_Safety_Parameters(int axisno)
        {
            // Same axis selection rule as the loader: numbers above 3 write nothing, and other
            // values fall back to axis 1.
            PSD_Ax_Safety axsa = this.thePSDAxis1.Safety;
            if (axisno == 2) axsa = this.thePSDAxis2.Safety;
            if (axisno == 3) axsa = this.thePSDAxis3.Safety;
            if (axisno > 3) return;

            this.FSW_WriteSection($"A{axisno}Safety");
            this.FSW_WriteKey("AxisEnabled", Bool2IntStr(axsa.P005_SafetyAxisEnabled));
            this.FSW_WriteKey("EncoderType", ((int)(UInt32)axsa.EncoderType).ToString());
            this.FSW_WriteKey("BrakeAttached", Bool2IntStr(axsa.P011_BrakeAttached));
            this.FSW_WriteKey("BrakeDelay", axsa.P014_BrakeDelay.ToString());
            this.FSW_WriteKey("RampDownDelay", axsa.P017_RampDownTime.ToString());
            this.FSW_WriteKey("MotionLimitInBrakeFailure", axsa.P020_MotionLimitInBrakeFailure.ToString());
            this.FSW_WriteKey("MotionLimitInBrakeTest", axsa.P023_MotionLimitInBrakeTest.ToString());
            this.FSW_WriteKey("StaticBrakingTorque", axsa.P026_StaticBrakingTorque.ToString());
            this.FSW_WriteKey("UnloadedWeight", axsa.UnloadedWeight.ToString());
            this.FSW_WriteKey("SelectedMapping", (int)(byte)axsa.P032_SelectedMapping);
            this.FSW_WriteKey("STORestart", Bool2IntStr(axsa.P035_StoRestartAcknowledgeBehavior));

            PSD_Ax_SafetyAdvanced axsaAdv = this.thePSDAxis1.SafetyAdv;
            if (axisno == 2) axsaAdv = this.thePSDAxis2.SafetyAdv;
            if (axisno == 3) axsaAdv = this.thePSDAxis3.SafetyAdv;

            this.FSW_WriteSection($"A{axisno}SafetyAdv");
            // The V3 tag tells PSD_RD_AxisSafetyParameter to read keys named by parameter number.
            this.FSW_WriteKey("SaveVersion", "V3");
            this.FSW_WriteKey("P038", axsaAdv.P038_t_D_SOS.ToString());
            this.FSW_WriteKey("P041", axsaAdv.P041_s_ZERO_SOS.ToString());
            this.FSW_WriteKey("P044", axsaAdv.P044_n_ZERO_SOS.ToString());
            this.FSW_WriteKey("P047", Bool2IntStr(axsaAdv.P047_SOS_RestartAcknowledgeBehavior));
            this.FSW_WriteKey("P050", axsaAdv.P050_t_SS1.ToString());
            this.FSW_WriteKey("P053", axsaAdv.P053_t_D_SS1.ToString());
            this.FSW_WriteKey("P056", axsaAdv.P056_t_L_SS1.ToString());
            this.FSW_WriteKey("P059", axsaAdv.P059_a_SS1.ToString());
            this.FSW_WriteKey("P062", axsaAdv.P062_n_Zero_SS1.ToString());
            this.FSW_WriteKey("P065", axsaAdv.P065_t_SS2.ToString());
            this.FSW_WriteKey("P068", axsaAdv.P068_t_L_SS2.ToString());
            this.FSW_WriteKey("P071", axsaAdv.P071_a_SS2.ToString());
            this.FSW_WriteKey("P074", axsaAdv.P074_t_D_SS2.ToString());
            // Fault reactions are written as their byte value.
            this.FSW_WriteKey("P077", (int)(byte)axsaAdv.P077_FaultReactionSS2);
            this.FSW_WriteKey("P080", axsaAdv.P080_t_SLS_Inst1.ToString());
            this.FSW_WriteKey("P092", axsaAdv.P092_n_SLS_Inst1.ToString());
            this.FSW_WriteKey("P104", axsaAdv.P104_t_L_SLS_Inst1.ToString());
            this.FSW_WriteKey("P116", axsaAdv.P116_t_D_SLS_Inst1.ToString());
            this.FSW_WriteKey("P128", axsaAdv.P128_a_SLS_Inst1.ToString());
            this.FSW_WriteKey("P140", (int)(byte)axsaAdv.P140_FaultReactionSLS_Inst1);
            this.FSW_WriteKey("P081", axsaAdv.P081_t_SLS_Inst2.ToString());
            this.FSW_WriteKey("P093", axsaAdv.P093_n_SLS_Inst2.ToString());
            this.FSW_WriteKey("P105", axsaAdv.P105_t_L_SLS_Inst2.ToString());
            this.FSW_WriteKey("P117", axsaAdv.P117_t_D_SLS_Inst2.ToString());
            this.FSW_WriteKey("P129", axsaAdv.P129_a_SLS_Inst2.ToString());
            this.FSW_WriteKey("P141", (int)(byte)axsaAdv.P141_FaultReactionSLS_Inst2);
            this.FSW_WriteKey("P082", axsaAdv.P082_t_SLS_Inst3.ToString());
            this.FSW_WriteKey("P094", axsaAdv.P094_n_SLS_Inst3.ToString());
            this.FSW_WriteKey("P106", axsaAdv.P106_t_L_SLS_Inst3.ToString());
            this.FSW_WriteKey("P118", axsaAdv.P118_t_D_SLS_Inst3.ToString());
            this.FSW_WriteKey("P130", axsaAdv.P130_a_SLS_Inst3.ToString());
            this.FSW_WriteKey("P142", (int)(byte)axsaAdv.P142_FaultReactionSLS_Inst3);
            this.FSW_WriteKey("P083", axsaAdv.P083_t_SLS_Inst4.ToString());
            this.FSW_WriteKey("P095", axsaAdv.P095_n_SLS_Inst4.ToString());
            this.FSW_WriteKey("P107", axsaAdv.P107_t_L_SLS_Inst4.ToString());
            this.FSW_WriteKey("P119", axsaAdv.P119_t_D_SLS_Inst4.ToString());
            this.FSW_WriteKey("P131", axsaAdv.P131_a_SLS_Inst4.ToString());
            this.FSW_WriteKey("P143", (int)(byte)axsaAdv.P143_FaultReactionSLS_Inst4);
            this.FSW_WriteKey("P152", axsaAdv.P152_t_D_SDlp.ToString());
            this.FSW_WriteKey("P155", axsaAdv.P155_t_D_SDln.ToString());
            this.FSW_WriteKey("P158", axsaAdv.P158_n_Zero_SDI.ToString());
            this.FSW_WriteKey("P161", axsaAdv.P161_s_Zero_SDI.ToString());
            this.FSW_WriteKey("P164", (int)(byte)axsaAdv.P164_FaultReactionOfSDI);
            this.FSW_WriteKey("P167", axsaAdv.P167_t_D_SLI.ToString());
            this.FSW_WriteKey("P170", axsaAdv.P170_s_UL_SLI.ToString());
            this.FSW_WriteKey("P173", axsaAdv.P173_s_LL_SLI.ToString());
            this.FSW_WriteKey("P176", (int)(byte)axsaAdv.P176_FaultReactionOfSLI);
            this.FSW_WriteKey("P179", axsaAdv.P179_t_D_SLP_Inst1.ToString());
            this.FSW_WriteKey("P191", axsaAdv.P191_s_LL_SLP_Inst1.ToString());
            this.FSW_WriteKey("P203", axsaAdv.P203_s_UL_SLP_Inst1.ToString());
            this.FSW_WriteKey("P215", (int)(byte)axsaAdv.P215_FaultReactionOfSLP_Inst1);
            this.FSW_WriteKey("P180", axsaAdv.P180_t_D_SLP_Inst2.ToString());
            this.FSW_WriteKey("P192", axsaAdv.P192_s_LL_SLP_Inst2.ToString());
            this.FSW_WriteKey("P204", axsaAdv.P204_s_UL_SLP_Inst2.ToString());
            this.FSW_WriteKey("P216", (int)(byte)axsaAdv.P216_FaultReactionOfSLP_Inst2);
            this.FSW_WriteKey("P181", axsaAdv.P181_t_D_SLP_Inst3.ToString());
            this.FSW_WriteKey("P193", axsaAdv.P193_s_LL_SLP_Inst3.ToString());
            this.FSW_WriteKey("P205", axsaAdv.P205_s_UL_SLP_Inst3.ToString());
            this.FSW_WriteKey("P217", (int)(byte)axsaAdv.P217_FaultReactionOfSLP_Inst3);
            this.FSW_WriteKey("P182", axsaAdv.P182_t_D_SLP_Inst4.ToString());
            this.FSW_WriteKey("P194", axsaAdv.P194_s_LL_SLP_Inst4.ToString());
            this.FSW_WriteKey("P206", axsaAdv.P206_s_UL_SLP_Inst4.ToString());
            this.FSW_WriteKey("P218", (int)(byte)axsaAdv.P218_FaultReactionOfSLP_Inst4);
            this.FSW_WriteKey("P227", axsaAdv.P227_n_pos_max.ToString());
            this.FSW_WriteKey("P230", axsaAdv.P230_n_neg_max.ToString());
            this.FSW_WriteKey("P233", (int)(byte)axsaAdv.P233_FaultReactionOfSMS);
            this.FSW_WriteKey("P236", axsaAdv.P236_n_UL_SSM_Inst1.ToString());
            this.FSW_WriteKey("P242", axsaAdv.P242_n_LL_SSM_Inst1.ToString());
            this.FSW_WriteKey("P237", axsaAdv.P237_n_UL_SSM_Inst2.ToString());
            this.FSW_WriteKey("P243", axsaAdv.P243_n_LL_SSM_Inst2.ToString());
            this.FSW_WriteKey("P248", axsaAdv.P248_s_UL_SCA_Inst1.ToString());
            this.FSW_WriteKey("P260", axsaAdv.P260_s_LL_SCA_Inst1.ToString());
            this.FSW_WriteKey("P249", axsaAdv.P249_s_UL_SCA_Inst2.ToString());
            this.FSW_WriteKey("P261", axsaAdv.P261_s_LL_SCA_Inst2.ToString());
            this.FSW_WriteKey("P250", axsaAdv.P250_s_UL_SCA_Inst3.ToString());
            this.FSW_WriteKey("P262", axsaAdv.P262_s_LL_SCA_Inst3.ToString());
            this.FSW_WriteKey("P251", axsaAdv.P251_s_UL_SCA_Inst4.ToString());
            this.FSW_WriteKey("P263", axsaAdv.P263_s_LL_SCA_Inst4.ToString());

            this.FSW_WriteKey("P272", Bool2IntStr(axsaAdv.P272_encoderEnabled));
            this.FSW_WriteKey("P275", axsaAdv.P275_encoderTypeName);
            this.FSW_WriteKey("P278", axsaAdv.P278_encoderMultiturnBits.ToString());
            this.FSW_WriteKey("P281", axsaAdv.P281_encoderSingleturnBits.ToString());
            this.FSW_WriteKey("P284", axsaAdv.P284_encoderSafeBits.ToString());
            this.FSW_WriteKey("P287", axsaAdv.P287_encoderTests.ToString());
            this.FSW_WriteKey("P290", Bool2IntStr(axsaAdv.P290_EnableAbsolutePositionMonitoring));

            this.FSW_WriteKey("P293", axsaAdv.P293_EncoderResetPosition.ToString());
         }

        private void FSW_WR_CANopen_Parameters()
        {
            if (!psd.Device.FB_IsCANopen) return;

            // Creates the CANopen object on demand, so a CANopen device gets a section written
            // even if no CANopen data was loaded.
            if (this.thePSD.Device.FB_CANopen == null)
            {
                this.thePSD.Device.FB_CANopen = new PSD_DEV_FB_CANopen(this.thePSDdevice);
            }
            // The section name comes from the object's CANopen property, the same one the loader
            // uses.
            this.FSW_WriteSection(this.thePSD.Device.FB_CANopen.CANopen);
            for (int n = 1; n <= 4; n++)
            {
                FB_WR_RxPDO(n, 1);
                FB_WR_RxPDO(n, 2);
                FB_WR_RxPDO(n, 3);
                FB_WR_RxPDO(n, 4);
            }

            for (int n = 1; n <= 4; n++)
            {
                FB_WR_TxPDO(n, 1);
                FB_WR_TxPDO(n, 2);
                FB_WR_TxPDO(n, 3);
                FB_WR_TxPDO(n, 4);
                FB_WR_TxTime(n);
            }
            this.FSW_WriteKey("BitRate", this.thePSD.Device.FB_CANopen.BitRate.ToString());

        }
        /// <summary>
        /// Mapping entries are serialised by PSD_Get_Fieldbus_xPDO; an empty slot gives an empty
        /// value.
        /// </summary>
        private void FB_WR_RxPDO(int n, int si)
        {
            this.FSW_WriteKey($"RxPDO{n}_{si}", 
                PSD_Get_Fieldbus_xPDO(this.thePSD.Device.FB_CANopen.Get_RTxPDOn_si(true, n, si)));
        }

        private void FB_WR_TxPDO(int n, int si)
        {
            this.FSW_WriteKey($"TxPDO{n}_{si}",
                PSD_Get_Fieldbus_xPDO(this.thePSD.Device.FB_CANopen.Get_RTxPDOn_si(false, n, si)));
        }

        private void FB_WR_TxTime(int n)
        {
            // Pairs with FB_RD_TxTime: one UseInhibit key and one Value key per transmit PDO.
            this.FSW_WriteKey($"TxPDO{n}_UseInhibit", this.thePSD.Device.FB_CANopen.Get_UseInhibit_TxPDOn(n));
            this.FSW_WriteKey($"TxPDO{n}_Value", this.thePSD.Device.FB_CANopen.GetValue_TxPDO_Time(n).ToString());
        }
        #endregion cfg files

        #region ini file write utils

        private void FSW_WriteSection(string section)
        {
            // A blank line precedes every section header.
            fsw.WriteLine("");
            fsw.WriteLine("[" + section + "]");
        }

        private void FSW_WriteLine()
        {
            fsw.WriteLine("");
        }

        private void FSW_WriteComment(string comment)
        {
            // Written with a leading ;.
            fsw.WriteLine(";" + comment);
        }

        private void FSW_WriteKey(string key, string value)
        {
            // Plain key=value line with no quoting.
            fsw.WriteLine($"{key}={value}");
        }

        private void FSW_WriteKey(string key, int value)
        {
            fsw.WriteLine($"{key}={value.ToString()}");
        }

        private void FSW_WriteKey(string key, UInt32 value)
        {
            fsw.WriteLine($"{key}={value.ToString()}");
        }

        private string FSW_BuildKey(int idx, int sidx)
        {
            // The subindex is written as two hex digits, unlike the decimal subindex of the axis
            // keys. For example, index 0x2909 with subindex 14 gives Px2909_0E. Both the IO-board
            // writer and the IO-board loader use this form.
            return $"Px{idx.ToString("X4")}_{sidx.ToString("X2")}";
        }

        private void FSW_WriteKeyIO(int idx, int sidx, object v)
        {
            // A null value is written as an empty value. Without an open writer, the key is only
            // reported to the debug output.
            if (v == null)
            {
                v = "";
            }
            if (fsw != null)
            {
                fsw.WriteLine($"{this.FSW_BuildKey(idx, sidx)}={v.ToString()}");
            }
            else
            {
                Debug.WriteLine($"# FSW_WriteKeyIO ERR {this.FSW_BuildKey(idx, sidx)}");
            }
        }

        private void FSW_WriteKey(int axisno, int idx, int sidx, int value)
        {
            // Axis keys: the index is shifted for the axis and the subindex is decimal. For
            // example, axis 2, index 0x6075, subindex 0 gives Px6875_0, the same key PSD_PxI_S
            // builds on load.
            idx = PSD_CalcAxisObjIdx(axisno, idx);
            fsw.WriteLine($"Px{idx.ToString("X4")}_{sidx.ToString()}={value.ToString()}");
        }

        private void FSW_WriteKey(int axisno, int idx, int sidx, UInt32 value)
        {
            idx = PSD_CalcAxisObjIdx(axisno, idx);
            fsw.WriteLine($"Px{idx.ToString("X4")}_{sidx.ToString()}={value.ToString()}");
        }

        private void FSW_WriteKey(int axisno, int idx, int sidx, string value)
        {
            idx = PSD_CalcAxisObjIdx(axisno, idx);
            fsw.WriteLine($"Px{idx.ToString("X4")}_{sidx.ToString()}={value}");
        }

        /// <summary>
        /// Shifts axis-1 object indices into the range of axis 2 or 3. For axis 2 it adds 0x1000 to
        /// 0x3000–0x3FFF and 0x800 to 0x6000–0x67FF; for axis 3 it adds 0x2000 and 0x1000. Other
        /// indices, and every index for other axis numbers, stay unchanged, for example 0x21A0, or
        /// any index for axis 1.
        /// </summary>
        public static int PSD_CalcAxisObjIdx(int axisno, int idx)
        {
            if (axisno == 2)
            {
                if ((idx >= 0x3000) && (idx <= 0x3FFF)) return idx + 0x1000;
                if ((idx >= 0x6000) && (idx <= 0x67FF)) return idx + 0x800;
                return idx;
            }
            if (axisno == 3)
            {
                // Axis 3 skips past the ranges used by axis 2, so 0x3089 becomes 0x5089.
                if ((idx >= 0x3000) && (idx <= 0x3FFF)) return idx + 0x2000;
                if ((idx >= 0x6000) && (idx <= 0x67FF)) return idx + 0x1000;
            }
            return idx;
        }

        /// <summary>
        /// Inverse of PSD_CalcAxisObjIdx: maps an axis 2 or 3 index back to axis 1. 0x4089 and
        /// 0x5089 both give 0x3089, and 0x6875 and 0x7075 both give 0x6075. Indices outside these
        /// ranges come back unchanged.
        /// </summary>
        public int PSD_GetAxis1Index(int obj_index)
        {
            if ((obj_index >= 0x4000) && (obj_index <= 0x4FFF))
            {
                return obj_index - 0x1000;
            }
            if ((obj_index >= 0x5000) && (obj_index <= 0x5FFF))
            {
                return obj_index - 0x2000;
            }
            if ((obj_index >= 0x6800) && (obj_index <= 0x6FFF))
            {
                return obj_index - 0x0800;
            }
            if ((obj_index >= 0x7000) && (obj_index <= 0x77FF))
            {
                return obj_index - 0x1000;
            }
            return obj_index;
        }



        /// <summary>
        /// aktive achse gemaess navigator modus (0 = keine achse)
        /// </summary>
        public int PSD_GetActiveAxisNo
        {
            get
            {
                // Returns 0 for device, safety, all-in-one and not-available modes.
                if (this.wizNavigatorMode == eWizNavigatorMode.Axis1Cfg) return 1;
                if (this.wizNavigatorMode == eWizNavigatorMode.Axis2Cfg) return 2;
                if (this.wizNavigatorMode == eWizNavigatorMode.Axis3Cfg) return 3;
                return 0;
            }
        }

        #endregion ini file write utils

        #region GUI Helper

        /// <summary>
        /// umsetzung von safety-wizard Id nach Name
        /// </summary>
        /// <returns>   stringName  </returns>
        public string GUI_GetWizardName(eWizardIds wizID)
        {

            // Display names for the ten safety-function page ids. Any other id falls back to its
            // enum name.
            if (wizID == eWizardIds.AxisSafetySOS) return "Safe Operation Stop SOS";
            if (wizID == eWizardIds.AxisSafetySS1) return "Safe Stop 1 SS1";
            if (wizID == eWizardIds.AxisSafetySS2) return "Safe Stop 2 SS2";
            if (wizID == eWizardIds.AxisSafetySLS) return "Safe Limited Speed SLS";
            if (wizID == eWizardIds.AxisSafetySDI) return "Safe DIrection SDI";
            if (wizID == eWizardIds.AxisSafetySLP) return "Safe Limited Position SLP";
            if (wizID == eWizardIds.AxisSafetySLI) return "Safe Limited Increment SLI";
            if (wizID == eWizardIds.AxisSafetySMS) return "Safe Maximum Speed SMS";
            if (wizID == eWizardIds.AxisSafetySSM) return "Safe Speed Monitor SSM";
            if (wizID == eWizardIds.AxisSafetySCA) return "Safe CAm SCA";

            return wizID.ToString();
        }

        public void GUI_PSD_NetScanner()
        {
            PSD_CFG_Core CFG = this;
            // The scanner dialog opens at the mouse position.
            PSDgui_NetPsdScanner FRM = new PSDgui_NetPsdScanner(CFG);
            FRM.Location = Control.MousePosition;

            // Only on OK is the host asked, through ExecuteCmdArgs, to apply the address change
            // without a further dialog.
            if (FRM.ShowDialog() == DialogResult.OK)
            {
                // explicitely set network adapter:
                CFG.ExecuteCmdArgs(eExecuteCmds.tcp_ChangeIpAdressNoDialog, "");
            }
        }

        public void GUI_ShowErrorList(int axisNo = 0, int canOpenID = 0)
        {
            // open error table whit selected numbers for axis and ID
            string p = PSD_core.PATH_ErrorViewer();
            // A missing viewer executable only produces an error message.
            if (!System.IO.File.Exists(p))
            {
                PSD_core.GUI_ShowError("No ErrorViewer found !", p, 5);
                return;
            }

            // process obj globaly available
            if (theErrViewer != null)
            {
                // A running, responsive viewer is brought to the front and reused, and the
                // requested axis and id are not passed to it. An exited viewer is dropped. An
                // unresponsive one is left running while a new one is started.
                if (theErrViewer.HasExited)
                {
                    theErrViewer = null;
                }
                else
                {
                    if (theErrViewer.Responding)
                    {
                        PSD_core.SetForegroundWindow(theErrViewer.MainWindowHandle);
                        return;
                    }
                }
            }
            try
            {
                // Arguments look like AXIS=2  CANOPENID=100 for axis 2 and id 100, with two spaces
                // between the parts.
                string args = $"AXIS={axisNo}  CANOPENID={canOpenID}";
                theErrViewer = Process.Start(p, args);
            }
            catch (Exception xx)
            {
                // A start failure is logged and leaves no process recorded.
                Debug.WriteLine(xx.Message);
                theErrViewer = null;
            }
        }

        /// <summary>
        /// Edit fieldbus mapping
        /// </summary>
        public void FieldBus_EditMapping(PSD_CFG_WizMetaData theMeta)
        {
            
            // Both mapping editors open modally and return after the form closes; the dialog
            // result is not used.
            PSDgui_FB_MappingWizard FRM = new PSDgui_FB_MappingWizard(theMeta);
            FRM.ShowDialog();

        }

        public void FieldBus_EditCANopenMapping(PSD_CFG_WizMetaData theMeta)
        {
            PSDgui_FB_CANopen_MappingWizard FRM = new PSDgui_FB_CANopen_MappingWizard(theMeta);
            FRM.ShowDialog();
        }
        #endregion GUI Helper



        /// <summary>
        /// Serialises a mapping as six @-separated fields: name, index as four hex digits,
        /// subindex, bit size, firmware version and change set. PSD_CreateMappingObj reads the same
        /// layout. A null mapping gives an empty string.
        /// </summary>
        private string PSD_Get_Fieldbus_xPDO(PSD_FB_MappingObj o)
        {
            if (o == null) return "";
            return $"{o.Name}@{o.Index.ToString("X4")}@{o.SubIndex}@{o.BitSize}@{o.Fwversion}@{o.FwChangeSet}";
        }

        private void PRJ_Save_FieldbusRPDO(int n, PSD_Ax axis)
        {
            string t = this.PSD_Get_Fieldbus_xPDO(axis.Fieldbus.R_PDO[n]);
            // The slot number is written as two decimal digits, for example RPDO07.
            fsw.WriteLine($"RPDO{n.ToString("D2")}={t}");
        }

        private void PSD_RD_FieldbusRPDO(int axisno, int n, PSD_Ax axis)
        {
            string s1 = PSD_RdKeyStr($"A{axisno}FIELDBUS_RPDO", $"RPDO{n.ToString("D2")}");
            axis.Fieldbus.R_PDO[n] = this.PSD_CreateMappingObj(s1);
        }

        private void PRJ_Save_FieldbusTPDO(int n, PSD_Ax axis)
        {
            string t = this.PSD_Get_Fieldbus_xPDO(axis.Fieldbus.T_PDO[n]);
            fsw.WriteLine($"TPDO{n.ToString("D2")}={t}");
        }

        private void PSD_RD_FieldbusTPDO(int axisno, int n, PSD_Ax axis)
        {
            string s1 = PSD_RdKeyStr($"A{axisno}FIELDBUS_TPDO", $"TPDO{n.ToString("D2")}");
            axis.Fieldbus.T_PDO[n] = this.PSD_CreateMappingObj(s1);
        }

        /// <summary>
        /// Needs at least six @-separated parts, otherwise it returns null, so an empty or missing
        /// entry gives null. Extra parts are ignored.
        /// </summary>
        private PSD_FB_MappingObj PSD_CreateMappingObj(string cnt)
        {
            string[] ss = cnt.Split('@');
            if (ss.Length < 6) return null;

            string name = ss[0];
            string idx = ss[1];
            // The writer stores the index without a prefix, so 0X is added before PSD_core.Str2Int
            // parses it; text that already starts with 0X is left alone. Example:
            // Name@6040@0@16@0@0 gives index text 0X6040.
            if (!idx.StartsWith("0X"))
            {
                idx = "0X" + idx;
            }
            int index = PSD_core.Str2Int(idx);
            int subidx = PSD_core.Str2Int(ss[2]);
            // Bit size is narrowed to byte, and firmware version and change set to UInt32, without
            // checks.
            byte bitsize = (byte)PSD_core.Str2Int(ss[3]);
            UInt32 fwversion = (UInt32)PSD_core.Str2Int(ss[4]);
            UInt32 changeset = (UInt32)PSD_core.Str2Int(ss[5]);

            PSD_FB_MappingObj m = new PSD_FB_MappingObj(index, subidx, name, bitsize, fwversion, changeset);
            return m;
        }

        /// <summary>
        /// safety warning when safety tab is changed
        /// </summary>
        /// <returns> true=ok</returns>
        public bool PreDownloadCheckOK()
        {
            // Only safety navigation triggers the device safety check, which receives this core.
            // In every other mode the check passes.
            if (this.WIZ_GetNavigatorMode == eWizNavigatorMode.SafetyCfg)
            {
                return this.thePSD.Device.Safety.DO_PreCfgDownloadCheck(this);
            }
            return true;
        }

        /// <summary>
        /// export ODI to file
        /// </summary>
        public void FSW_WR_ODI_File(string filepath, PSD_Online_Identification odi)
        {
            // Writes a readable identification report with id LastOdiInfo, using keys that contain
            // spaces. Writing it also updates the save metadata through FSW_WR_MetaInfo_PRJ.
            this.FSW_Create_StreamWriter(filepath);

            this.FSW_WR_MetaInfo_PRJ(eExportInfo.PSD_LAST_ODI);

            this.FSW_WriteSection("Device Identification");

            this.FSW_WriteKey("Upload date", odi.LastUploadDate.ToString());
            this.FSW_WriteKey("Ordercode", odi.PSD_OrderCode);
            this.FSW_WriteKey("Serial number", odi.SerialNumber);
            this.FSW_WriteKey("Date of production", odi.DateOfProduction);

            this.FSW_WriteKey("FW need PSD ServoManager v>= ", odi.PSDSM_NeededMinVersion.ToString());
            // The version is stored as a number and converted to text by
            // PSD_core.CVT_Uint2VersionStr.
            this.FSW_WriteKey("Last PSD ServoManager v", PSD_core.CVT_Uint2VersionStr(odi.PSDSM_UsedVersion));

            this.FSW_WriteKey("Release info", odi.CAN_SoftwareRevision);
            this.FSW_WriteKey("Firmware version/build", odi.FW__VersionBuildStr);
            
            this.FSW_WriteKey("Bootloader version", odi.BL_VersionSTR);
            this.FSW_WriteKey("Bootloader build", odi.BL_Build.ToString());
            this.FSW_WriteKey("FPGA design version", odi.FPGADesignVersion);
            this.FSW_WriteKey("developer build", odi.DeveloperBuild);
            
            this.FSW_WriteKey("Number of axis", odi.NumberOfAxis.ToString());
            this.FSW_WriteKey("Mains voltage", odi.MainsVoltageStr);
            this.FSW_WriteKey("SDcard status", odi.SDcard_StatusInfo);
            this.FSW_WriteKey("Developer mode", odi.FW_DevModeActive.ToString());
            this.FSW_WriteKey("Operation time [hh:mm:ss]", odi.OperationTimeHMS);
            this.FSW_WriteKey("Upload date", odi.PSD_GetUploadDate);

            this.FSW_WriteSection("Axis1");
            // Axis 1 gets a section in every report; axes 2 and 3 get one only when NumberOfAxis
            // is larger than 1 or 2.
            if (odi.A1.IsConfigured)
            {
                FSW_WriteLine();
                FSW_WriteComment("Axis 1: is configured");
                FSW_WriteLine();
                this.FSW_WriteKey("Axis name", odi.A1.Name);
                this.FSW_WriteKey("State level", odi.A1.StateLevel.ToString());

                this.FSW_WriteKey("Motor Name", odi.A1.Motor.MotorName);
                this.FSW_WriteKey("Motor catalog address", odi.A1.Motor.HttpMotorCatalogAdress);

                this.FSW_WriteKey("Motor brake type state", odi.Ax_BrakeState(1));
                this.FSW_WriteKey("Feedback Type", odi.A1.Feedbacktype);
                this.FSW_WriteKey("Feedback firmware version", odi.A1.FeedbackFwVersion);
                this.FSW_WriteKey("Inertia unknown", odi.A1.Warning_InertiaUnknown.ToString());

                // The last error text is added only for a nonzero error code.
                if (odi.A1.ErrorCode != 0)
                {
                    this.FSW_WriteKey("Last error code", odi.A1.ErrI.errText2);
                }
            }
            else
            {
                FSW_WriteComment("Axis 1: is not configured");
            }

            if (odi.NumberOfAxis > 1)
            {
                FSW_WriteSection("Axis2");
                if (odi.A2.IsConfigured)
                {
                    FSW_WriteLine();
                    FSW_WriteComment("Axis 2: is configured");
                    FSW_WriteLine();
                    this.FSW_WriteKey("Axis name", odi.A2.Name);
                    this.FSW_WriteKey("State level", odi.A2.StateLevel.ToString());
                    
                    this.FSW_WriteKey("Motor Name", odi.A2.Motor.MotorName);
                    this.FSW_WriteKey("Motor catalog address", odi.A2.Motor.HttpMotorCatalogAdress);
                    
                    this.FSW_WriteKey("Motor brake type state", odi.Ax_BrakeState(2));
                    this.FSW_WriteKey("Feedback Type", odi.A2.Feedbacktype);
                    this.FSW_WriteKey("Feedback firmware version", odi.A2.FeedbackFwVersion);
                    this.FSW_WriteKey("Inertia unknown", odi.A2.Warning_InertiaUnknown.ToString());
                    if (odi.A2.ErrorCode != 0)
                    {
                        this.FSW_WriteKey("Last error code", odi.A2.ErrI.errText2);
                    }
                }
                else
                {
                    FSW_WriteComment("Axis 2: is not configured");
                }
            }

            if (odi.NumberOfAxis > 2)
            {
                FSW_WriteSection("Axis3");
                if (odi.A3.IsConfigured)
                {
                    FSW_WriteLine();
                    FSW_WriteComment("Axis 3: is configured");
                    FSW_WriteLine();
                    this.FSW_WriteKey("Axis name", odi.A3.Name);
                    this.FSW_WriteKey("State level", odi.A3.StateLevel.ToString());
                    
                    this.FSW_WriteKey("Motor Name", odi.A3.Motor.MotorName);
                    this.FSW_WriteKey("Motor catalog adress", odi.A3.Motor.HttpMotorCatalogAdress);
                    
                    this.FSW_WriteKey("Motor brake type state", odi.Ax_BrakeState(3));
                    this.FSW_WriteKey("Feedback Type", odi.A3.Feedbacktype);
                    this.FSW_WriteKey("Feedback firmware version", odi.A3.FeedbackFwVersion);
                    this.FSW_WriteKey("Inertia unknown", odi.A3.Warning_InertiaUnknown.ToString());
                    if (odi.A3.ErrorCode != 0)
                    {
                        this.FSW_WriteKey("Last error code", odi.A3.ErrI.errText2);
                    }
                }
                else
                {
                    FSW_WriteComment("Axis 3: is not configured");
                }
            }

            FSW_WriteLine();
            this.FSW_WriteSection("PAC_eedata");
            this.FSW_WriteKey("ID code", odi.PACdata.IdCode);
            this.FSW_WriteKey("Serial number", odi.PACdata.SerialNumber);
            this.FSW_WriteKey("Date of production", odi.PACdata.DateOfProduction);

            FSW_WriteLine();
            this.FSW_WriteSection("PAP_eedata");
            this.FSW_WriteKey("ID code", odi.PAPdata.IdCode);
            this.FSW_WriteKey("Serial number", odi.PAPdata.SerialNumber);
            this.FSW_WriteKey("Date of production", odi.PAPdata.DateOfProduction);

            FSW_WriteLine();
            this.FSW_WriteSection("PAO1_eedata");
            // A firmware version of 0 or more labels the card as Advanced Safety, but the details
            // are written only above 0. Version 0 therefore gets the label without details.
            if (odi.SOBmodul.FWversion >= 0)
            {
                FSW_WriteComment("OptionCard 1 eeprom data (Advanced Safety)");
            }
            else
            {
                FSW_WriteComment("OptionCard 1 eeprom data");
            }
            this.FSW_WriteKey("ID code", odi.PAO1data.IdCode);
            this.FSW_WriteKey("Serial number", odi.PAO1data.SerialNumber);
            this.FSW_WriteKey("Date of production", odi.PAO1data.DateOfProduction);

            if (odi.SOBmodul.FWversion > 0) // nur wenn vorhanden
            {
                this.FSW_WriteKey("Firmware version", odi.SOBmodul.FWversionstr);
                this.FSW_WriteKey("Type number", odi.SOBmodul.TypeNo);
                this.FSW_WriteKey("Part number", odi.SOBmodul.PartNo);
                this.FSW_WriteKey("Error number", odi.SOBmodul.SOB_ErrorStr);
            }

            this.FSW_WriteSection("PAO2_eedata");
            FSW_WriteComment("OptionCard 2 eeprom data");
            this.FSW_WriteKey("ID code", odi.PAO2data.IdCode);
            this.FSW_WriteKey("Serial number", odi.PAO2data.SerialNumber);
            this.FSW_WriteKey("Date of production", odi.PAO2data.DateOfProduction);

            this.FSW_WriteSection("NetworkInfo");
            // The configured and actual address and hostname share one line each.
            this.FSW_WriteKey("IP adr / Actual Ip Adr", $"{odi.ETH_IpAddress} / {odi.ETH_Actual_IpAddress}");
            this.FSW_WriteKey("Port", odi.ETH_Port.ToString());
            this.FSW_WriteKey("MAC id", odi.ETH_MacAddress);
            this.FSW_WriteKey("Hostname / Actual Hostname", $"{odi.ETH_HostName} / {odi.ETH_Actual_HostName}");
            this.FSW_WriteKey("Gateway", odi.ETH_Gateway);
            this.FSW_WriteKey("Subnet mask", odi.ETH_SubNetmask);

            this.FSW_WriteSection("FieldbusInfo");
            this.FSW_WriteKey("Fieldbus name", odi.FB_FieldbusStr);
            this.FSW_WriteKey("Actual running fieldbus", odi.FB_FieldbusStr);
            // The update-disable masks are written as eight hex digits.
            this.FSW_WriteKey("RX update disable", odi.FB_RxUpdateDisable.ToString("X8"));
            this.FSW_WriteKey("TX update disable", odi.FB_TxUpdateDisable.ToString("X8"));
            this.FSW_WriteKey("Byte order", odi.FB_ByteOrder);
            this.FSW_WriteKey("Mapping task Switch", odi.FB_MappingTaskSwitch.ToString("X8"));
            // Profinet adds the slot lengths, and EtherCAT adds an extra section with the EoE
            // network values.
            if (odi.FB_Type == eFieldbusType.Profinet)
            {
                this.FSW_WriteKey("PN PROFINET PDO slot 1..4", odi.FB_PN_PD_SlotLen.ToString("X8"));
            }
            if (odi.FB_Type == eFieldbusType.EtherCAT)
            {
                this.FSW_WriteSection("FieldbusEOEinfo");
                this.FSW_WriteKey("EOE Hostname", odi.EoE_ActualHostname);
                this.FSW_WriteKey("EOE Actual IP address", odi.EoE_ActualIpAdr);
                this.FSW_WriteKey("EOE Actual subnet mask", odi.EoE_ActualSubnetMask);
                this.FSW_WriteKey("EOE Actual gateway", odi.EoE_ActualGateway);
            }

                // Closes the shared writer opened at the start.
                FSW_Close();
        }

        /// <summary>
        /// copy textfile to clipboard
        /// </summary>

        public void CB_CopyTextFile2Clipboard(string filepath)
        {
            // Any failure is swallowed, including a missing file. Clipboard access needs an STA
            // thread, and Clipboard.SetText rejects empty text, so an empty file leaves the
            // clipboard cleared.
            try
            {
                string s = File.ReadAllText(filepath);
                Clipboard.Clear();
                Clipboard.SetText(s);
            }
            catch
            {
            }
        }

        #endregion project files
    }
}
