using System;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;

namespace DorveRel
{
    public partial class PSDgui_CfgWiz : UserControl
    {
        private PSD_CFG_WizMetaData theWizard;  // currently active wizard config page
        /// <summary>
        /// Active wizard navigation page
        /// </summary>
        public eWizardIds GUI_GetActiveWizardID => theWizard.WizID;

        internal eWizNavigatorMode wizNavigatorMode;     // wizard page of xisconfig, modeconfig, projectconfig
        /// <summary>
        /// identify the active nav mode: config or project
        /// </summary>
        /// <returns></returns>
        public eWizNavigatorMode GUI_GetActiveNavMode => wizNavigatorMode;

        /// <summary>
        /// return the wizardmetadata
        /// </summary>
        public PSD_CFG_WizMetaData TheWizardMetaData => theWizard;

        PSD_CFG_Core theCfgCore;

        // 
        // PSDCfgWiz
        // 
        public PSDgui_CfgWiz(PSD_CFG_Core thecfgcore)
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            theWizard = null;

            theCfgCore = thecfgcore;

            theWizGrid.WizTimer = wizTimer;
        }

        private void PSDCfgWiz_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// if the confignav-mode is active and the modeid = A1,A2,A3 => return the wizard id
        /// </summary>
        /// <returns></returns>
        public int GUI_IsActiveAxisNavMode
        {
            get
            {
                if (wizNavigatorMode == eWizNavigatorMode.Axis1Cfg) return theWizard.WizIDInt;
                else if (wizNavigatorMode == eWizNavigatorMode.Axis2Cfg) return theWizard.WizIDInt;
                else if (wizNavigatorMode == eWizNavigatorMode.Axis3Cfg) return theWizard.WizIDInt;
                else return 0;
            }
        }

        /// <summary>
        /// transform navmode to axisoffset for arithmetic init
        /// </summary>
        /// <param name="theNavMode"></param>
        /// <returns></returns>
        public int GUI_GetAxisOffset(eWizNavigatorMode theNavMode)
        {
            if (theNavMode == eWizNavigatorMode.Axis1Cfg) return 10000;
            else if (theNavMode == eWizNavigatorMode.Axis2Cfg) return 20000;
            else if (theNavMode == eWizNavigatorMode.Axis3Cfg) return 30000;
            else return 0;
        }

            public TreeView TheNavigator => tvNavigator;

        public ImageList TheImageList => imgList;

        /// <summary>
        /// set the navigation mode to cfgmode or combined cfg+project cfg
        /// </summary>
        /// <param name="navmode"></param>
        public void WIZ_SetNavigatorMode(eWizNavigatorMode navmode, bool setlastitem)
        {
            wizNavigatorMode = navmode;
            WIZ_SetNavigatorMode(setlastitem);

            btnDownload.ToolTipText = "";
            btnUpload.ToolTipText = "";

            btnUserUnit_Wizard.Visible = false;

            if (navmode == eWizNavigatorMode.SafetyCfg)
            {
                btnDownload.BackColor = Color.Yellow;
                btnDownload.Text = "Download safety config";

                btnUpload.BackColor = Color.Yellow;
                btnUpload.Text = "Upload safety config";
            }
            else
            {
                btnDownload.BackColor = tsDevice.BackColor;
                btnDownload.Text = "Download project PC -> PSD";

                btnUpload.BackColor = tsDevice.BackColor;
                btnUpload.Text = "Upload project PSD -> PC";
            }

            btnUserUnit_Wizard.Visible = WIZ_Is_AxisPage;

            GUI_ActivateAndShowUserUnit(WIZ_UU_is_Active);
        }

        /// <summary>
        /// check for axis wizmetadata userunit is activated
        /// </summary>
        public bool WIZ_UU_is_Active
        {
            get
            {
                if (theWizard == null) return false;
                else return theWizard.GetAxis.UserUnit.UU_Enabled;
            }
        }

        /// <summary>
        /// just check if an Axispage is active
        /// </summary>
        private bool WIZ_Is_AxisPage
        {
            get
            {
                if (wizNavigatorMode == eWizNavigatorMode.Axis1Cfg) return true;
                else if (wizNavigatorMode == eWizNavigatorMode.Axis2Cfg) return true;
                else if (wizNavigatorMode == eWizNavigatorMode.Axis3Cfg) return true;
                else return false;
            }
        }

        /// <summary>
        /// set the navigation mode to cfgmode or combined cfg+project cfg
        /// </summary>
        /// <param name="setlastitem"></param>
        public void WIZ_SetNavigatorMode(bool setlastitem)
        {
            if (theCfgCore == null) return;

            theCfgCore.WIZ_SetNavigatorMode(tvNavigator, wizNavigatorMode, setlastitem);
        }

        /// <summary>
        /// show the currently active wizard page
        /// </summary>
        public void WIZ_ShowSelectedWizardPage()
        {
            int theWizIndex = 20;

            try
            {
                if (tvNavigator.SelectedNode != null)
                {
                    // get wizIndex from navigator selected node
                    theWizIndex = (int)tvNavigator.SelectedNode.Tag;
                }
                else    // not initialized yet => use wizard DeviceSelection
                {
                    if (theCfgCore.thePSDdevice.ValidOrderCode)
                    {
                        // init current wizard after device detection
                        WIZ_SelectWizardPage(eWizardIds.DeviceOnlineIdentification);
                    }
                    else
                    {
                        // initialize wizard selection
                        WIZ_SelectWizardPage(eWizardIds.DeviceSelection);
                    }
                    return;
                }
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
            }

            try// to initialize the wizard property grid
            {

                theWizard = theCfgCore.WIZ_GetWizardPagebyID(theWizIndex);
                if (theWizard != null)
                {
                    string thewizname;
                    if (theWizard.WizTreeNode.Parent != null)
                    {
#pragma warning disable CS8602 // Dereferenzierung eines möglichen Nullverweises.
                        if (theWizard.WizTreeNode.Parent.Parent != null)    // add the 2nd logical none empty string
                        {
                            thewizname = theWizard.WizTreeNode.Parent.Parent?.ToString()
                                + "." + theWizard.WizTreeNode.Parent.Text + "." + theWizard.NameId;
                        }
                        else
                        {
                            thewizname = theWizard.WizTreeNode.Parent.Text + "." + theWizard.NameId;
                        }
#pragma warning restore CS8602 // Dereferenzierung eines möglichen Nullverweises.
                    }
                    else
                    {
                        thewizname = theWizard.NameId;
                    }

                    theWizard.TheWizardBmp = theBmpLeft;

                    theWizGrid.InitPropertyGrid(theWizard);
                }
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// select the new active wizard page
        /// </summary>
        /// <param name="newWizId"></param>
        public void WIZ_SelectNewWizardPage(int newWizId)
        {
            // find the wizard page
            TreeNode foundNode = WIZ_FindWizardNode(tvNavigator.Nodes, newWizId);
            if (foundNode != null)
            {
                tvNavigator.SelectedNode = foundNode;
                return;
            }
        }

        /// <summary>
        /// select and show new wizard page
        /// </summary>
        /// <param name="newWizId"></param>
        public void WIZ_SelectWizardPage(eWizardIds newWizId)
        {
            if (theWizard != null)
            {
            }

            int toPostWizId = (int)newWizId;

            // find the wizard page
            TreeNode foundNode = WIZ_FindWizardNode(tvNavigator.Nodes, toPostWizId);
            if (foundNode != null)
            {
                tvNavigator.SelectedNode = foundNode;
                return;
            }
        }

        /// <summary>
        /// Searches the whole navigator tree, children included, for the node of a page id.
        /// </summary>
        private static TreeNode WIZ_FindWizardNode(TreeNodeCollection nodes, int wizId)
        {
            foreach (TreeNode child in nodes)
            {
                int wizid = (int)child.Tag;
                if (wizid == wizId) return child;
                TreeNode found = WIZ_FindWizardNode(child.Nodes, wizId);
                if (found != null) return found;
            }
            return null;
        }

        private void tvNavigator_AfterSelect(object sender, TreeViewEventArgs e)
        {
            WIZ_ShowSelectedWizardPage();
        }

        public void ACTION_BtnNext()
        {
            tvNavigator.ExpandAll();

            if (tvNavigator.SelectedNode == null) return;

            if (tvNavigator.SelectedNode.NextVisibleNode != null)
                tvNavigator.SelectedNode = tvNavigator.SelectedNode.NextVisibleNode;
            else
            {
#pragma warning disable CS8602 // Dereferenzierung eines möglichen Nullverweises.
                if (theCfgCore.WIZ_NextBtn != null) theCfgCore.WIZ_NextBtn();
#pragma warning restore CS8602 // Dereferenzierung eines möglichen Nullverweises.
            }
        }
        public void ACTION_BtnBack()
        {
            tvNavigator.ExpandAll();

            if (tvNavigator.SelectedNode == null) return;

            if (tvNavigator.SelectedNode.PrevVisibleNode != null)
                tvNavigator.SelectedNode = tvNavigator.SelectedNode.PrevVisibleNode;
            else
            {
#pragma warning disable CS8602 // Dereferenzierung eines möglichen Nullverweises.
                if (theCfgCore.WIZ_BackBtn != null) theCfgCore.WIZ_BackBtn();
#pragma warning restore CS8602 // Dereferenzierung eines möglichen Nullverweises.
            }

        }

        private void btnWizNext_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ACTION_BtnNext();
            }
        }

        private void btnWizBack_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ACTION_BtnBack();
            }
        }

        //******************************************************************
        // control of delayed WIZ_Refresh command (with Wiztimer)
        //******************************************************************
        private void WIZ_Timer_Stop()
        {
            if (wizTimer == null) return;

            wizTimer.Enabled = false;
            wizTimer.Tag = null;
        }

        private void wizTimer_Tick(object sender, EventArgs e)
        {
            wizTimer.Enabled = false;
            if (wizTimer.Tag != null)
            {
                eWIZ_CMD eWIZcmd = (eWIZ_CMD)wizTimer.Tag;
                wizTimer.Tag = null;

                if (eWIZcmd == eWIZ_CMD.WIZ_Refresh)
                {
                    theWizGrid.InitPropertyGrid(theWizard);
                }
            }
        }

        public void FRMexecuteCmd(eExecuteCmds cmdId, string args)
        {
#pragma warning disable CS8602 // Dereferenzierung eines möglichen Nullverweises.
            if (theCfgCore.ExecuteCmdArgs != null)
                theCfgCore.ExecuteCmdArgs(cmdId, args);
#pragma warning restore CS8602 // Dereferenzierung eines möglichen Nullverweises.
        }

        private void btnUpload_Click(object sender, EventArgs e)
        {
            FRMexecuteCmd(eExecuteCmds.onl_UL_CFG_From_PSD, "ul cfg");
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            if (theCfgCore.PreDownloadCheckOK())
            {
                FRMexecuteCmd(eExecuteCmds.onl_DL_CFG_to_PSD, "dl cfg");
            }
        }

        public void GUI_SetFormLanguage()
        {
            btnBack.Text = PSD_core.GUI(1010, "Back");
            btnNext.Text = PSD_core.GUI(1011, "Next");
            btnDownload.Text = PSD_core.GUI(1012, "Download device config");
            btnDownload2.Text = PSD_core.GUI(1013, "Download to PSD");
            btnUpload.Text = PSD_core.GUI(1020, "Upload device config");
        }

        private void btnUserUnit_Wizard_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // toggle uu scaling for all wizards
                PSD_core.WIZ_Show_UserUnit = !PSD_core.WIZ_Show_UserUnit;
                GUI_ShowUserUnitState();
                WIZ_ShowSelectedWizardPage();

            }
        }

        /// <summary>
        /// show current user unit state
        /// </summary>
        /// <param name="activateUserUnit"></param>
        public void GUI_ActivateAndShowUserUnit(bool activateUserUnit)
        {
            // active or deactivate uu scaling for all wizards
            PSD_core.WIZ_Show_UserUnit = activateUserUnit;
            GUI_ShowUserUnitState();
        }

        /// <summary>
        /// show current user unit state
        /// </summary>
        public void GUI_ShowUserUnitState()
        {
            // show current user unit state
            if (theWizard != null)
            {
                btnUserUnit_Wizard.Enabled = theWizard.GetAxis.UserUnit.UU_Enabled;

                string thename;
                if (PSD_core.WIZ_Show_UserUnit)
                {
                    thename = GUI_UserUnitInfo();
                    btnUserUnit_Wizard.BackColor = Color.LightGreen;
                }
                else
                {
                    thename = $"A{theWizard.GetAxis.MetaData.AxisNo}: {theWizard.GetAxis.UserUnit.UserUnit_Incr}";
                    btnUserUnit_Wizard.BackColor = Color.Yellow;
                }
                btnUserUnit_Wizard.Text = $"Unit: {thename}";
            }
        }

        /// <summary>
        /// returns the user unit info of the active axis
        /// </summary>
        /// <returns></returns>
        public string GUI_UserUnitInfo()
        {
            int theAxisNo = theWizard.AxisNo;
            string theInfo = "User Unit";
            PSD_Ax_UserUnit theUU;

            theUU = theWizard.GetAxis_(theAxisNo).UserUnit;

            if (theAxisNo == 1)
            {
                theInfo = $"A1: {theUU.Get_UserUnit_Name}";
                return theInfo;
            }
            else if (theAxisNo == 2)
            {
                theInfo = $"A2: {theUU.Get_UserUnit_Name}";
                return theInfo;
            }
            else if (theAxisNo == 3)
            {
                theInfo = $"A3: {theUU.Get_UserUnit_Name}";
                return theInfo;
            }
            else return theInfo;
        }

        #region grid commands

        private void btnExpandAll_Click(object sender, EventArgs e)
        {
            theWizGrid.ExpandAllProperties(true);
        }

        private void btnCollapseAll_Click(object sender, EventArgs e)
        {
            theWizGrid.ExpandAllProperties(false);
        }

        private void btnCopyClipboard_Click(object sender, EventArgs e)
        {
            theWizGrid.GUI_CopyContentToClipboard();
        }

        #endregion

        private void theWizGrid_MouseEnter(object sender, EventArgs e)
        {
        }

        private void tvNavigator_MouseEnter(object sender, EventArgs e)
        {
            tvNavigator.Focus();
        }

        private void theWizGrid_MouseLeave(object sender, EventArgs e)
        {
        }


    }
}
