/*
 * Main window logic for browsing an object tree and talking to a server process over IPC. On load
 * it creates the Core with this form and sets up the command history. From then on a 500 ms timer,
 * re-armed by its own tick, drives the periodic work: it colours the IPC status label, runs one
 * cyclic terminal command, asks the Core for optimisation and system-command updates, polls the
 * SoB debug channel, and ages the command result text. Toolbar and menu handlers mostly forward to
 * Core methods (the IPC_DO_* calls, user level, scope and status-line slots). Tree search walks
 * every node depth-first, either matching text to fill the search drop-down or matching index and
 * subindex to select a node.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace MiveLio
{
    public partial class frmMain : Form
    {

        /// <summary>
        /// Created in frmMain_Load; nearly every handler reads it, so none of them may run before
        /// Load.
        /// </summary>
        private Core theCore;
        /// <summary>
        /// Set once in FormClosing so that a tick already running does not re-enable the timer
        /// after shutdown has begun.
        /// </summary>
        private bool closeRequest;
        int lastIdxSidxSearch;
        /// <summary>
        /// Ring buffer of the last 10 terminal commands; every slot starts as "" so Up/Down never
        /// read null.
        /// </summary>
        private string[] Acmdhistory;
        /// <summary>
        /// Next slot to write in Acmdhistory, always kept in 0..9.
        /// </summary>
        private int Acmdhistoryptr;
        /// <summary>
        /// Slot shown by Up/Down browsing; reset to the write position after each new command.
        /// </summary>
        private int Acmdhistoryretptr;
        /// <summary>
        /// Partial SoB debug text carried between ticks until a line end arrives.
        /// </summary>
        private string sobline;
        /// <summary>
        /// Number of timer ticks left before lblCommandRes is cleared; 0 means nothing is pending.
        /// </summary>
        private int IPC_CmdViewCnt;
        /// <summary>
        /// SoB command typed by the user and waiting to be sent on the next tick; empty or null
        /// means none.
        /// </summary>
        private string sobcmd;

        public frmMain()
        {
            InitializeComponent();
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            closeRequest = false;
            // The Core must exist before the two GUI_Show calls below, because both read its IPC
            // state.
            theCore = new Core(this);
            // Starts AutoRd as on when IPC is available and off otherwise, and paints the button
            // to match.
            GUI_ShowAutoRdState(theCore.GUI_IPC_isAvailable());
            Acmdhistory = new string[10];
            for (int n=0; n<10; n++)
            {
                Acmdhistory[n] = "";
            }
            Acmdhistoryptr = 0;
            Acmdhistoryretptr = 0;
            // Passing false only paints the online/offline/standalone label; it does not toggle
            // the mode.
            GUI_ShowOfflineMode(false);
            // Without IPC the timer stays off; the "Start systimer" context menu item can still
            // start it by hand.
            sysTimer.Enabled = theCore.IPC_Available;
            // The DEBUG menu is shown only when the INI key DEBUG/ObjEdit is true; the default is
            // false.
            menDebug.Visible = theCore.TheBrinoTroINI.INI_RdBool("DEBUG", "ObjEdit", false);
        }

        #region TreeView events

        private void tvObjects_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Loading and displaying the object behind the selected node is left to the Core.
            theCore.OBJ_GetSelObjAndShow(e.Node);
        }        
        #endregion

        #region File menu events

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region LBLZoom events

        private void lblZoom_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                return;
            }
            if (e.Button == MouseButtons.Left)
            {
                return;
            }
            if (e.Button == MouseButtons.Middle)
            {
            }
        }
        #endregion


        private void rtf_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // ModifierKeys must equal Control exactly, so Ctrl+Shift+right-click does not take
                // this branch.
                if (System.Windows.Forms.Control.ModifierKeys == System.Windows.Forms.Keys.Control)
                {
                    theCore.GUI_ShowSelectedObj_RTF_Info(true);
                    return;
                }
                if (System.Windows.Forms.Control.ModifierKeys == System.Windows.Forms.Keys.LShiftKey)
                {
                    return;
                }
                if (System.Windows.Forms.Control.ModifierKeys == System.Windows.Forms.Keys.Alt)
                {
                    return;
                }
                return;
            }
            if (e.Button == MouseButtons.Left)
            {
                if (System.Windows.Forms.Control.ModifierKeys == System.Windows.Forms.Keys.Control)
                {
                    return;
                }
                if (System.Windows.Forms.Control.ModifierKeys == System.Windows.Forms.Keys.LShiftKey)
                {
                    return;
                }
                if (System.Windows.Forms.Control.ModifierKeys == System.Windows.Forms.Keys.Alt)
                {
                    return;
                }
                return;
            }
        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Set before the timer is disabled so that a tick in progress will not turn it back
            // on.
            closeRequest = true;
            sysTimer.Enabled = false;
            theCore.CloseCore();
        }

        private void sysTimer_Tick(object sender, EventArgs e)
        {
            // The timer stops itself for the duration of the tick, so a slow IPC call cannot let
            // ticks pile up; it is re-armed at the end.
            sysTimer.Enabled = false;
            if (theCore.IPC_Available)
            {
                // Under Mono, detected by the presence of the Mono.Runtime type, the server also
                // counts as alive while its process has not exited, even when Responding is false.
                if (theCore.theIPC.TheServerProcess.Responding || (Type.GetType("Mono.Runtime") != null && !theCore.theIPC.TheServerProcess.HasExited))
                {
                    lblIPC.BackColor = Color.LightGreen;
                }
                else
                {
                    lblIPC.BackColor = Color.Yellow;
                }
            }
            else
            {
                lblIPC.Text = "No IPC: No connection to PSD-ServoManager";
                lblIPC.BackColor = Color.OrangeRed;
            }
            // If the IPC interface file no longer exists, the form closes, which runs FormClosing
            // and shuts down the Core.
            if (!theCore.theIPC.IPC_InterfaceFileExists)
            {
                Close();
                return;
            }
            // Each of these steps runs once per tick and in this order; the SoB poll comes last,
            // so its IPC traffic follows the cyclic command.
            DO_CyclicTerminalCommand();
            theCore.DO_GUI_CheckOptimization();
            theCore.DO_GUI_DoSystemCommands();
            DO_GUI_SOB_Debug();
            // Counts down the value set by GUI_ShowGreenText/RedText. Starting from 10, the text
            // clears on the tenth tick, about 5 s at 500 ms plus the work time of each tick.
            if (IPC_CmdViewCnt > 0)
            {
                IPC_CmdViewCnt--;
                if (IPC_CmdViewCnt < 1)
                {
                    lblCommandRes.Text = "";
                }
            }
            // Disables the whole IPC toolbar while the Core does not allow commands.
            tsIPC.Enabled = theCore.AllowIPCcmd;
            // Re-arms the timer only if no close is under way.
            if (!closeRequest) sysTimer.Enabled = true;
        }
        #region searching

        private void edtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter starts a search of the tree for the box's text.
                CMD_DoCmd(edtSearch.Text);
            }
        }

        private void btnSearch_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            TreeNode tn;
            if (e.ClickedItem != null)
            {
                // Each drop-down entry carries its TreeNode in Tag, put there by TREEVIEW_Search.
                tn = (TreeNode)e.ClickedItem.Tag;
                OBJ_SelectNode(tn);
            }
        }

        private void btnOnTop_Click(object sender, EventArgs e)
        {
            TopMost = !TopMost;
            if (TopMost)
            {
                btnOnTop.Text = "On Top: ON";
            }
            else
            {
                btnOnTop.Text = "On Top: OFF";
            }
            // The Core chooses the button colour from the new TopMost state.
            btnOnTop.BackColor = theCore.GUI_GetColor(TopMost);
        }

        private void CMD_DoCmd(string cmdraw)
        {
            // Trims and upper-cases the query; the node text is upper-cased as well, so matching
            // ignores case.
            string cmd1 = cmdraw.Trim();
            string cmd = cmd1.ToUpper();
            btnSearch.Text = "searching ...";
            btnSearch.BackColor = Color.Orange;
            btnSearch.DropDownItems.Clear();
            // Repaints now so that "searching ..." shows before the blocking tree walk.
            Update();
            // Walks every root node recursively; each hit is appended to btnSearch's drop-down in
            // tree order.
            foreach (TreeNode tn in tvObjects.Nodes)
            {
                TREEVIEW_Search(tn, cmd);
            }
            int i = btnSearch.DropDownItems.Count;
            // The first hit in tree order is selected at once; further hits stay in the drop-down
            // to be picked. For example, 3 hits leave "3" on the button and the first one
            // selected.
            if (i>0)
            {
                OBJ_SelectNode((TreeNode) btnSearch.DropDownItems[0].Tag);
                btnSearch.BackColor = Color.Yellow;
            }
            else
            {
                // With no hits the button goes back to the toolbar colour and reads "0".
                btnSearch.BackColor = tsTop.BackColor;
            }
            btnSearch.Text = i.ToString();
        }

        private bool TV_NodeContainsSearchText(TreeNode tn, string searchfor)
        {
            // searchfor is already upper-case, so only the node text needs converting. A hit in
            // the visible text wins before the Tag is looked at.
            if (tn.Text.ToUpper().Contains(searchfor))return true;

            if (tn.Tag == null) return false;

            try
            {
                // An exact type check, so a Tag whose type derives from cPsdObjectTree is not
                // searched by ObjName.
                if (tn.Tag.GetType() == typeof(cPsdObjectTree))
                {
                    cPsdObjectTree theobj = (cPsdObjectTree)tn.Tag;
                    if (theobj.ObjName.ToUpper().Contains(searchfor)) return true;
                }


            }
            catch (Exception)
            {
            }

            return false;
        }

        /// <summary>
        /// True only when both Index and SubIndex of the node's object equal those of theobj; nodes
        /// without a cPsdObjectTree tag never match.
        /// </summary>
        private bool TV_NodeContainsIdxSidx(TreeNode tn, cPsdObjectTree theobj)
        {
            if (tn.Tag == null) return false;
            try
            {
                if (tn.Tag.GetType() == typeof(cPsdObjectTree))
                {
                    cPsdObjectTree theobj2 = (cPsdObjectTree)tn.Tag;
                    if (theobj.obj.Index == theobj2.obj.Index)
                    {
                        if (theobj.obj.SubIndex == theobj2.obj.SubIndex)
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Pre-order depth-first walk that adds every matching node, not only the first, to the
        /// search drop-down.
        /// </summary>
        private void TREEVIEW_Search(TreeNode tn, string searchfor)
        {
            if(TV_NodeContainsSearchText(tn, searchfor))
            {
                ToolStripItem tsi = btnSearch.DropDownItems.Add(tn.Text);
                tsi.Tag = tn;
            }
            foreach (TreeNode node in tn.Nodes)
            {
                TREEVIEW_Search(node, searchfor);
            }
        }
        /// <summary>
        /// Public overload: depth-first search that stops at the first node whose object has the
        /// same index and subindex as theObj. It selects that node without the TopNode scroll that
        /// OBJ_SelectNode does, and returns whether one was found.
        /// </summary>
        public bool TREEVIEW_Search(TreeNode tn, cPsdObjectTree theObj)
        {
            if (TV_NodeContainsIdxSidx(tn, theObj))
            {
                tvObjects.SelectedNode = tn;
                return true;
            }
            foreach (TreeNode node in tn.Nodes)
            {
                if (TREEVIEW_Search(node, theObj))
                {
                    return true;
                }
            }
            return false;
        }
        private void OBJ_SelectNode(TreeNode tn)
        {
            // A null node, such as a drop-down item without a Tag, is ignored.
            if (tn == null) return;
            try
            {
                tvObjects.SelectedNode = tn;
                // Setting TopNode scrolls the tree so the found node is at the top; Mono leaves the
                // old rows drawn there, so the tree is redrawn at once.
                tvObjects.TopNode = tn;
                tvObjects.Refresh();
            }
            catch (Exception ex)
            {
                // Exceptions from selecting or scrolling are only written to the debug output.
                Debug.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// The subindex must match exactly. The index may then match any one of Index, A2_idx or
        /// A3_idx; for example, with idx=5 and sidx=0, an object with SubIndex 0 and A2_idx 5
        /// matches.
        /// </summary>
        private bool OBJ_idx_found(cPsdObject o, int idx, int sidx)
        {
            if (o.SubIndex != sidx) return false;
            if (o.Index == idx) return true;
            if (o.A2_idx == idx) return true;
            if (o.A3_idx == idx) return true;
            return false;
        }

        /// <summary>
        /// Overload by index and subindex: selects and scrolls to the first matching node in
        /// pre-order. An exception on one node is logged and the search goes on into its children.
        /// </summary>
        private bool TREEVIEW_Search(TreeNode tn, int idx, int sidx)
        {
            try
            {
                if (tn.Tag != null)
                {
                    if (tn.Tag is cPsdObjectTree)
                    {
                        cPsdObjectTree theobj = (cPsdObjectTree)tn.Tag;
                        if (OBJ_idx_found(theobj.obj, idx, sidx))
                        {
                            OBJ_SelectNode(tn);
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
            }
            foreach (TreeNode node in tn.Nodes)
            {
                if (TREEVIEW_Search(node, idx, sidx)) return true;
            }
            return false;
        }

        #endregion

        #region context menu OP-value events
        private void closeAppllicationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void hideObjDiectoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Collapsing Panel1 hides the object tree and gives the whole width to the tab area.
            scMain.Panel1Collapsed = true;
        }
        private void showObjDiectoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            scMain.Panel1Collapsed = false;
        }

        private void startSystimerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Starts the timer by hand, for example when Load left it off because IPC was not
            // available.
            sysTimer.Enabled = true;
        }

        private void normalToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
        #endregion

        #region event filter menu
        private void btnStandard_Click(object sender, EventArgs e)
        {
            theCore.GUI_SetUserLevel(eObjUserlevel.Standard);
        }

        private void btnAdvanced_Click(object sender, EventArgs e)
        {
            theCore.GUI_SetUserLevel(eObjUserlevel.Advanced);
        }
        private void btnDeveloper_Click(object sender, EventArgs e)
        {
            theCore.GUI_SetUserLevel(eObjUserlevel.Developer);
        }
        #endregion

        #region IPC Commandmode settion events
        /// <summary>
        /// Stores the given state in the Core, then repaints the button from it.
        /// </summary>
        public void GUI_ShowAutoRdState(bool autord)
        {
            theCore.AutoRd = autord;
            GUI_ShowAutoRdState();
        }

        public void GUI_ShowAutoRdState()
        {
            // LightGreen means AutoRd is on and LightGray means off; the state itself lives in
            // theCore.AutoRd.
            Color c = Color.LightGray;
            if (theCore.AutoRd)
            {
                c = Color.LightGreen;
            }
            btnAutoRd.BackColor = c;
        }


        private void btnWR_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                theCore.IPC_DO_WR();
            }
        }

        private void btnRD_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                theCore.IPC_DO_RD();
            }
            // The middle button asks the Core for the error variant of the read.
            if (e.Button == MouseButtons.Middle)
            {
                theCore.IPC_DO_RD_ERR();
            }
            
        }

        private void btnAutoRd_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (theCore.IPC_Available)
                {
                    // While IPC is present but commands are not allowed, AutoRd is forced off and
                    // saved rather than toggled.
                    if (!theCore.AllowIPCcmd)
                    {
                        GUI_ShowAutoRdState(false);
                        theCore.INI_WrBool("AutoRd", theCore.AutoRd);
                        return;
                    }
                    theCore.AutoRd = !theCore.AutoRd;
                } else
                {
                    // With no IPC, any click leaves AutoRd off.
                    theCore.AutoRd = false;
                }
                // The new state is saved to the INI under "AutoRd" before the button is repainted.
                theCore.INI_WrBool("AutoRd", theCore.AutoRd);
                GUI_ShowAutoRdState();
            }
        }

        private void btnWF_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                theCore.IPC_DO_WF();
            }
        }

        private void btnVC_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                theCore.IPC_DO_VC();
            }
        }

        private void btnVP_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // 0 is passed for the general VP button; VP1–VP3 pass their axis number, 1 to 3.
                theCore.IPC_DO_VP(0);
            }
        }

        private void btnVP1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                theCore.IPC_DO_VP(1);
            }
        }

        private void btnVP2_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                theCore.IPC_DO_VP(2);
            }
        }

        private void btnVP3_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                theCore.IPC_DO_VP(3);
            }
        }
        #endregion

        private void IPC_DO_AsciiCmd(string theAsciiCmd)
        {
            // Null or empty commands are neither sent nor logged.
            if (string.IsNullOrEmpty(theAsciiCmd)) return;
            // The answer or error is read from theIPC.CurrCMD after the call, so it reflects this
            // command.
            if (theCore.IPC_DO_AC(theAsciiCmd))
            {
                GUI_AddLine($"{theAsciiCmd} -> {theCore.theIPC.CurrCMD.ANSWER}");
            }
            else
            {
                GUI_AddLine($"ERR: {theAsciiCmd} -> {theCore.theIPC.CurrCMD.ERROR}");
            }
        }

        /// <summary>
        /// n is the row in lvCyclic (0..3); the answer or error text goes into column 2, the
        /// "Answer" column.
        /// </summary>
        private void IPC_DO_AsciiCmdCyclic(int n, string thecmd)
        {
            if (thecmd == null) return;
            if (thecmd == "") return;
            string resline;
            if (theCore.IPC_DO_AC(thecmd))
            {
                resline = theCore.theIPC.CurrCMD.ANSWER;
            }
            else
            {
                resline = $"ERR: {theCore.theIPC.CurrCMD.ERROR}";
            }
            lvCyclic.Items[n].SubItems[2].Text = resline;
        }

        private void edtTerminalCmd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Keeps the command in the Core as the one "repeat last command" re-sends.
                theCore.TheLastAsciiCmd = edtTerminalCmd.Text;
                edtTerminalCmd.Text = "";
                // Writes into the history ring; after slot 9 the write position wraps to 0, so the
                // 11th command overwrites the first.
                Acmdhistory[Acmdhistoryptr] = theCore.TheLastAsciiCmd;
                Acmdhistoryptr++;
                if (Acmdhistoryptr > 9) Acmdhistoryptr = 0;
                // Browsing restarts at the new write position. For example, after three commands
                // both pointers are 3, and one Up shows slot 2, the latest command.
                Acmdhistoryretptr = Acmdhistoryptr;
                btnRepeatLastCommand.ToolTipText = $"Repeat cmd {theCore.TheLastAsciiCmd}";
                IPC_DO_AsciiCmd(theCore.TheLastAsciiCmd);
            }
            if (e.KeyCode == Keys.Up)
            {
                // Up moves back and stops at slot 0 instead of wrapping.
                Acmdhistoryretptr--;
                if (Acmdhistoryretptr < 0)
                {
                    Acmdhistoryretptr = 0;
                }
                edtTerminalCmd.Text = Acmdhistory[Acmdhistoryretptr];
            }
            if (e.KeyCode == Keys.Down)
            {
                // Down moves forward and wraps from 9 to 0; slots never written show "".
                Acmdhistoryretptr++;
                if (Acmdhistoryretptr > 9)
                {
                    Acmdhistoryretptr = 0;
                }
                edtTerminalCmd.Text = Acmdhistory[Acmdhistoryretptr];
            }
        }

        private void btnClr_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                lbxTerminal.Items.Clear();
            }
        }

        private void btnRepeatLastCommand_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                IPC_DO_AsciiCmd(theCore.TheLastAsciiCmd);
            }
        }

        private void DO_CyclicTerminalCommand()
        {
            // Runs the cyclic command at theIPC's current slot, then advances its pointer, so each
            // tick handles one slot.
            IPC_DO_AsciiCmdCyclic(theCore.theIPC.CLC_GetCurrentIndex, theCore.theIPC.CLC_GetCurrentCmd);
            theCore.theIPC.CLC_IncreaseCmdPtr();
        }

        #region terminal copy clear events
        private void btnCC_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                theCore.GUI_CopyClipBoard(lbxTerminal);
            }
        }

        public void GUI_AddLine(string line)
        {
            lbxTerminal.Items.Add(line);
            // Selecting the last item scrolls the terminal list to the newest line.
            lbxTerminal.SelectedIndex = lbxTerminal.Items.Count - 1;
        }
        #endregion

        #region cyclic menu
        private void lvCyclic_MouseDown(object sender, MouseEventArgs e)
        {
            ListView.SelectedIndexCollection l = lvCyclic.SelectedIndices;
            int n = l.IndexOf(0);
        }

        /// <summary>
        /// Menu numbers 1–4 map to cyclic slots 0–3 (n-1). The terminal box text becomes the
        /// command and the box is cleared.
        /// </summary>
        private void GUI_SetCyclicCommand(int n)
        {
            theCore.theIPC.CLC_SetCommand(n-1, edtTerminalCmd.Text);
            edtTerminalCmd.Text = "";
            GUI_RefreshCyclicCommands();
        }

        /// <summary>
        /// Copies the four cyclic command texts into column 1 and clears the old answers in column
        /// 2.
        /// </summary>
        private void GUI_RefreshCyclicCommands()
        {
            for (int i = 0; i < 4; i++)
            {
                lvCyclic.Items[i].SubItems[1].Text = theCore.theIPC.cyclicCmds[i];
                lvCyclic.Items[i].SubItems[2].Text = "";
            }
        }


        private void GUI_ClearCyclicCommands()
        {
            // Stores "" in each slot from 0 to 4, then refreshes the list.
            for (int i = 0; i <= 4; i++)
            {
                theCore.theIPC.CLC_SetCommand(i, "");
            }
            GUI_RefreshCyclicCommands();
        }

        private void setCmdAsCyclicCmd1ToolStripMenuItem_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                GUI_SetCyclicCommand(1);
            } 
        }

        private void setCmdAsCyclicCmd2ToolStripMenuItem_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                GUI_SetCyclicCommand(2);
            }
        }

        private void setCmdAsCyclicCmd3ToolStripMenuItem_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                GUI_SetCyclicCommand(3);
            }
        }

        private void setCmdAsCyclicCmd4ToolStripMenuItem_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                GUI_SetCyclicCommand(4);
            }
        }

        private void clearAllCyclicCommandsToolStripMenuItem_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                GUI_ClearCyclicCommands();
            }
        }
        #endregion

        #region Terminal table value
        private void edtValue_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter writes only while the WR button is enabled, so the keyboard obeys the same
                // gate as the button.
                if (btnWR.Enabled)
                {
                    theCore.IPC_DO_WR();
                }
            }
        }
        #endregion

        #region CHx / STx events

        private void setObjAsScopeCH1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Channels 1–4 are passed to the Core as shown in the menu text.
            theCore.IPC_DO_SetChx(1);
        }

        private void setObjAsScopeCH2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            theCore.IPC_DO_SetChx(2);
        }

        private void setObjAsScopeCH3ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            theCore.IPC_DO_SetChx(3);
        }

        private void setObjAsScopeCH4ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            theCore.IPC_DO_SetChx(4);
        }

        private void statusLine1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            theCore.IPC_DO_SetStax(1);
        }

        private void statusLine2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            theCore.IPC_DO_SetStax(2);
        }

        private void statusLine3ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            theCore.IPC_DO_SetStax(3);
        }

        private void statusLine4ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            theCore.IPC_DO_SetStax(4);
        }

        private void statusLine5ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            theCore.IPC_DO_SetStax(5);
        }

        private void statusLine6ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            theCore.IPC_DO_SetStax(6);
        }

        private void statusLine7ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            theCore.IPC_DO_SetStax(7);
        }

        private void statusLine8ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            theCore.IPC_DO_SetStax(8);
        }

        private void statusLine9ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            theCore.IPC_DO_SetStax(9);
        }

        private void statusLine10ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            theCore.IPC_DO_SetStax(10);
        }

        private void statusLine11ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            theCore.IPC_DO_SetStax(11);
        }

        private void statusLine12ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            theCore.IPC_DO_SetStax(12);
        }

        private void statusLine13ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            theCore.IPC_DO_SetStax(13);
        }

        private void statusLine14ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            theCore.IPC_DO_SetStax(14);
        }

        private void statusLine15ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            theCore.IPC_DO_SetStax(15);
        }

        private void statusLine16ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            theCore.IPC_DO_SetStax(16);
        }

        private void statusLine17ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            theCore.IPC_DO_SetStax(17);
        }

        private void statusLine18ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            theCore.IPC_DO_SetStax(18);
        }

        private void statusLine19ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            theCore.IPC_DO_SetStax(19);
        }

        private void statusLine20ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            theCore.IPC_DO_SetStax(20);
        }


        #endregion

        private void btnSelectedUserLevel_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Only right-click with exactly Ctrl+Alt held toggles DevMode; any other
                // right-click is ignored.
                if (System.Windows.Forms.Control.ModifierKeys == (Keys.Control | Keys.Alt))
                {
                    theCore.DevMode = !theCore.DevMode;
                    theCore.GUI_ShowFilterState();
                    return;
                }
                return;
            }
        }

        private void menEnablePsdDevMode_Click(object sender, EventArgs e)
        {
            theCore.IPC_DO_SetDevMode(true);
        }

        private void menDisablePsdDevMode_Click(object sender, EventArgs e)
        {
            theCore.IPC_DO_SetDevMode(false);
        }

        private void edtValue_TextChanged(object sender, EventArgs e)
        {
            // Yellow marks the value as edited since the text last changed.
            edtValue.BackColor = Color.Yellow;
        }

        private void frmMain_MouseEnter(object sender, EventArgs e)
        {
            // Whenever the pointer enters the form, TopMost is turned off.
            TopMost = false;
        }

        private void lblShowIndex_Click(object sender, EventArgs e)
        {
            theCore.GUI_show_IdxSidxName = !theCore.GUI_show_IdxSidxName;
            // The new setting is saved under "ShowIdxSidx", then the label is updated and the tree
            // is rebuilt so node texts show the new state.
            theCore.INI_WrBool("ShowIdxSidx", theCore.GUI_show_IdxSidxName);
            theCore.GUI_ShowIdxStatus();
            theCore.OBJ_Fill_ObjectTree(true);
        }

        #region SoB debug events

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            lbxSoB.Items.Clear();
        }

        /// <summary>
        /// The on/off state is kept only in the button colour: LightGreen means on, so any other
        /// code that recolours btnSobDebug also changes this state.
        /// </summary>
        private bool GUI_SoBDebugON
        {
            get
            {
                if (btnSobDebug.BackColor == Color.LightGreen) return true;
                return false;
            }
        }

        private void GUI_ToggleSobDebug()
        {
            if (GUI_SoBDebugON)
            {
                btnSobDebug.BackColor = SystemColors.Control;
                // The command box is enabled only while debugging is on, so commands can be queued
                // only then.
                edtSobCmd.Enabled = false;
                GUI_AddSoBDebugLine("SOB Debug OFF ");
            }
            else
            {
                btnSobDebug.BackColor = Color.LightGreen;
                edtSobCmd.Enabled = true;
                GUI_AddSoBDebugLine("SOB Debug ON ");
            }
        }

        private void DO_GUI_SOB_Debug()
        {
            // Does nothing unless SoB debug is on; each tick then issues one read and at most one
            // write.
            if (!GUI_SoBDebugON) return;
            // The read uses the fixed arguments shown; its answer or error is read back from
            // theIPC.CurrCMD.
            theCore.IPC__DoCmd("RO", 9499, 8, "");
            if (!theCore.theIPC.CurrCMD.CMD_Error)
            {
                GUI_Do_ProcessDebugAnswer(true, theCore.theIPC.CurrCMD.ANSWER);
            } else
            {
                GUI_Do_ProcessDebugAnswer(false, $"ERR: {theCore.theIPC.CurrCMD.ERROR}");
            }
            if (!string.IsNullOrEmpty(sobcmd))
            {
                edtSobCmd.BackColor = SystemColors.Control;
                string s = "";
                try
                {
                    byte[] ba = Encoding.Default.GetBytes(sobcmd);
                    // The pending command is cleared before conversion, so it is sent at most once
                    // even if encoding fails.
                    sobcmd = "";
                    // Produces space-separated hex of the bytes. For example, "AB" gives bytes
                    // 0x41 0x42, which becomes "41-42" and then "41 42".
                    s = BitConverter.ToString(ba);
                    s = s.Replace("-", " ");
                } catch (Exception ex)
                {
                    GUI_Do_ProcessDebugAnswer(true, ex.Message);
                    return;
                }
                // The write reports only errors; success adds nothing to the list.
                theCore.IPC__DoCmd("WO", 9499, 8, s);
                if (theCore.theIPC.CurrCMD.CMD_Error)
                {
                    GUI_Do_ProcessDebugAnswer(false, $"ERR: {theCore.theIPC.CurrCMD.ERROR}");
                }
            }
        }



        private void GUI_Do_ProcessDebugAnswer(bool noError, string answer)
        {

            string strip;
            byte[] ba;
            char c;
            try
            {
                // Spaces are removed so the Core can turn the hex text into bytes.
                strip = answer.Replace(" ", "");
                if (noError)
                {
                    // decode and add a line
                    ba = theCore.StringToByteArray(strip);
                    foreach (byte b in ba)
                    {
                        // Byte 13 (carriage return) ends a line, and the line is added only if it
                        // has any text. Bytes below 32 are dropped, so other control bytes never
                        // reach the line.
                        if (b == 13)
                        {
                            if (sobline != "")
                            {
                                GUI_AddSoBDebugLine(sobline);
                                sobline = "";
                            }
                        }
                        if (b >= 32)
                        {
                            c = (char)b;
                            // sobline is kept across calls, so a line split over two polls is
                            // joined before it is shown.
                            sobline = sobline + c;
                        }
                    }
                }
                else
                {
                    GUI_AddSoBDebugLine(answer);
                }
                // Scrolls to the newest entry. Any exception in decoding or display is swallowed,
                // so a malformed answer is lost silently.
                lbxSoB.SelectedIndex = lbxSoB.Items.Count - 1;
            }
            catch { }
        }
        private void btnSobDebug_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                GUI_ToggleSobDebug();
            }
        }

        private void btnCCSoB_Click(object sender, EventArgs e)
        {
            theCore.GUI_CopyClipBoard(lbxSoB);
        }


        #endregion

        public void GUI_ShowGreenText(string s)
        {
            lblCommandRes.BackColor = Color.LightGreen;
            lblCommandRes.Text = s;
            // The text stays for 10 timer ticks; sysTimer_Tick counts down and clears it.
            IPC_CmdViewCnt = 10;
        }

        public void GUI_ShowRedText(string s)
        {
            lblCommandRes.BackColor = Color.OrangeRed;
            lblCommandRes.Text = s;
            IPC_CmdViewCnt = 10;
        }

        private void GUI_AddSoBDebugLine(string addline)
        {
            int llen = lbxSoB.Items.Count;
            // Numbers each line with the list count before the add, padded to four digits; with 7
            // lines already there the new one starts "0007  ".
            lbxSoB.Items.Add($"{llen.ToString("D4")}  {addline}");
        }
        private void menPageView_Click(object sender, EventArgs e)
        {

        }

        private void objectsToCsvToolStripMenuItem_Click(object sender, EventArgs e)
        {
            theCore.GUI_ExportObjectList2CSV();
        }

        #region search menu events

        private void edtSearch_MouseDown(object sender, MouseEventArgs e)
        {
            // Clears the "search here" placeholder on the first click; text that does not start
            // with "search " is left alone.
            if (edtSearch.Text.StartsWith("search "))
            {
                edtSearch.Text = "";
            }
        }
        #endregion

        #region offline functions
        /// <summary>
        /// false only paints the current state; true first toggles theIPC.Offline. Without IPC the
        /// label always shows Standalone Mode and the flag is not touched.
        /// </summary>
        private void GUI_ShowOfflineMode(bool switchoffline)
        {
            if (theCore.IPC_Available)
            {
                if (switchoffline)
                {
                    theCore.theIPC.Offline = !theCore.theIPC.Offline;
                }
                if (theCore.theIPC.Offline)
                {
                    lblOFFLINE.Text = "OFFLINE";
                    lblOFFLINE.ToolTipText = $"OFFLINE Mode{Environment.NewLine}"+
                        "try to read values from PSD project" + Environment.NewLine+
                        "Click to switch to ONLINE";
                    lblOFFLINE.BackColor = Color.Yellow;
                }
                else
                {
                    lblOFFLINE.BackColor = Color.LightGreen;
                    // Online mode shows the address reported by the Core.
                    lblOFFLINE.Text = $"ONLINE: {theCore.TCP_GetIpAdr}";
                    lblOFFLINE.ToolTipText = "Try to rd/wr object values from connected PSD" + Environment.NewLine +
                        "using PSD Servomanager instance" + Environment.NewLine +
                        "Click to switch to OFFLINE"; 
                }
            } else
            {
                lblOFFLINE.Text = $"Standalone Mode";
                lblOFFLINE.BackColor = Color.AliceBlue;
                lblOFFLINE.ToolTipText = "can't retrieve object values from PSD or PSD Servomanager instance" + Environment.NewLine +
                        "Can only view object documentation if available";
            }
        }

        #endregion

        #region SOB command events

        private void edtSobCmd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Only queues the command; DO_GUI_SOB_Debug sends it on the next tick and then
                // resets the box colour from yellow.
                sobcmd = edtSobCmd.Text;
                edtSobCmd.Text = "";
                edtSobCmd.BackColor = Color.Yellow;
            }
        }

        private void menNotExistingObj_Click(object sender, EventArgs e)
        {
            // The interpolation yields "SETCH3". This item and the next differ only in the
            // subindex passed, 0x0C against 0x00.
            theCore.theIPC.IPC_DoSCCmd($"SETCH{3}", 0x6064, 0x0C, "Not existing Object");
        }

        private void menExistingObj_Click(object sender, EventArgs e)
        {
            theCore.theIPC.IPC_DoSCCmd($"SETCH{3}", 0x6064, 0x00, "Existing Object");
        }

        private void lblOFFLINE_Click(object sender, EventArgs e)
        {
            // true toggles between online and offline and then repaints the label.
            GUI_ShowOfflineMode(true);
        }

        #endregion

        private void menSearchPSMInstances_Click(object sender, EventArgs e)
        {
            frmPSM f = new frmPSM();
            f.Show();
        }

        private void menExportOpt_Click(object sender, EventArgs e)
        {
            frmExportOptPar f = new frmExportOptPar(theCore,true);
            // The bool picks the mode: true for export here, false for import below; both dialogs
            // are modal.
            f.ShowDialog();
        }

        private void menImportOpt_Click(object sender, EventArgs e)
        {
            frmExportOptPar f = new frmExportOptPar(theCore, false);
            f.ShowDialog();
        }

        private void cmCopyContentToClipboard_Click(object sender, EventArgs e)
        {
            // Selects all text first because Copy copies only the selection; the text stays
            // selected afterwards.
            rtf.SelectAll();
            rtf.Copy();
        }

        private void cmSetZoom1_Click(object sender, EventArgs e)
        {
            rtf.ZoomFactor = 1.0F;
            Update();
        }

        private void cmRTF_Opening(object sender, CancelEventArgs e)
        {
         
        }

        private void menSpecial_DropDownOpening(object sender, EventArgs e)
        {
            // Re-evaluated each time the menu opens, so both items follow the current IPC
            // availability.
            menExportOpt.Enabled = theCore.IPC_Available;
            menImportOpt.Enabled = theCore.IPC_Available;
        }
    }
}
