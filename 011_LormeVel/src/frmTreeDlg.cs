/*
 * Runs a tree-view dialog whose actual work comes from delegates the owner assigns: del_OnLoad
 * runs once shortly after the form loads, del_Start runs on the Start button, and del_CheckChanged
 * runs when chkOption3 changes. One WinForms timer acts as a small state machine, with its Tag
 * naming what the next tick should do. In progress mode each tick copies status text and progress
 * from WT into the top strip and then re-arms the timer. The StartPressed and ActionFinished flags
 * let the caller follow the action, and FormClosing refuses to close while StartPressed is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;



using static DorveRel.PSD_core;


namespace LormeVel
{
    public partial class frmTreeDlg : Form
    {
        /// <summary>
        /// These are assigned by the caller after construction. Every call site checks for null
        /// first, so any of them may be left unset.
        /// </summary>
        public PSD_Tcp_Core.del_function del_Start;
        public PSD_Tcp_Core.del_function del_OnLoad;
        public PSD_Tcp_Core.del_function del_Close;
        public PSD_Tcp_Core.del_function del_CheckChanged;

        private PSD_Tcp_Core theTcpCore;
        /// <summary>
        /// Set before del_Start runs and cleared after it returns, so FormClosing rejects any close
        /// request during the action.
        /// </summary>
        public bool StartPressed;
        /// <summary>
        /// Becomes true on Cancel, after del_Start returns, or when the form closes, so a caller
        /// can poll it.
        /// </summary>
        public bool ActionFinished;

        /// <summary>
        /// Stored in sysTimer.Tag to tell the next tick which job to run.
        /// </summary>
        public enum eGUI_State
        {
            none=0,
            init_dlg,
            do_progressbar
        }

        //============================
        public frmTreeDlg(PSD_Tcp_Core thetcpcore)
        {
            InitializeComponent();
            ResetDlg(thetcpcore);
        }
        public frmTreeDlg(PSD_Tcp_Core thetcpcore, Control parent)
        {
            InitializeComponent();
            ResetDlg(thetcpcore);
            this.Parent = parent;
        }
        private void ResetDlg(PSD_Tcp_Core thetcpcore)
        {
            del_Start = null;
            del_OnLoad = null;
            del_Close = null;
            del_CheckChanged = null;


            theTcpCore = thetcpcore;
            StartPressed = false;
            ActionFinished = false;

            // Tag must hold an eGUI_State before the first tick, because sysTimer_Tick casts it
            // without a check.
            sysTimer.Tag = eGUI_State.none;

        }
        //###################################################
        private void frmTreeDlg_Load(object sender, EventArgs e)
        {
            GUI_ArrangeFrm();
            TIMER_StartInit();
        }


        //=============================================
        private void GUI_ArrangeFrm()
        {
            // Centering uses integer division. Example: main window Left 100 and Width 1200 with
            // this form 945 wide gives Left = 100 + 255/2 = 227.
            int o_w, o_h;
            int f_w = this.Width;
            int f_h = this.Height;

            //-------------------------
            Form the_main_frm = theTcpCore.Settings.TheMainFrm;

            //position w.r.t. main window
            if (the_main_frm != null)
            {
                o_w = the_main_frm.Width;
                o_h = the_main_frm.Height;

                this.Top = (int)(the_main_frm.Top + (o_h - f_h) / 2);
                this.Left = (int)(the_main_frm.Left + (o_w - f_w) / 2);
            }
            //position w.r.t screen
            else
            {
                o_w = Screen.PrimaryScreen.WorkingArea.Width;
                o_h = Screen.PrimaryScreen.WorkingArea.Height;
                this.Top = (int)((o_h - f_h) / 2);
                this.Left = (int)((o_w - f_w) / 2);

            }
        }


        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            ActionFinished = true;
            CloseDialog();
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            // StartPressed is raised before the delegate so closing is blocked while it runs. It
            // is lowered before CloseDialog so that close can succeed.
            DialogResult = DialogResult.OK;
            StartPressed = true;
            btnStart.Enabled = false;
            if (del_Start != null)
            {
                del_Start();            //do action
                StartPressed = false;   //Processed
                ActionFinished = true;
            }
            CloseDialog();
        }

        /// <summary>
        /// The timer is stopped and its state cleared before Close, so no pending tick calls a
        /// delegate or touches the progress bar afterward.
        /// </summary>
        private void CloseDialog()
        {
            try
            {
                sysTimer.Enabled = false;
                sysTimer.Tag = eGUI_State.none;
            }
            catch { }
            this.Close();
        }

        
        private void sysTimer_Tick(object sender, EventArgs e)
        {
            // The timer is disabled and Tag reset on entry, so each arming yields one tick. The
            // progress branch re-arms itself, giving a 300 ms loop that runs until CloseDialog or
            // another TIMER_ call changes the state.
            sysTimer.Enabled = false;
            eGUI_State st = (eGUI_State)sysTimer.Tag;
            sysTimer.Tag = eGUI_State.none;

            //---------------------------
            if (st == eGUI_State.init_dlg)
            {
                if (del_OnLoad != null) del_OnLoad();
            }
            else if (st == eGUI_State.do_progressbar)
            {
                GUI_UpdateProgress();
                GUI_Update_ProgressBar();
                TIMER_StartProgress();
            }
        }
        /// <summary>
        /// The 100 ms delay lets Load return and the form appear before del_OnLoad runs.
        /// </summary>
        public void TIMER_StartInit()
        {
            try
            {
                sysTimer.Enabled = true;
                sysTimer.Interval = 100;
                sysTimer.Tag = eGUI_State.init_dlg;
            }
            catch { }
        }
        public void TIMER_StartProgress()
        {
            try
            {
                sysTimer.Enabled = true;
                sysTimer.Interval = 300;
                sysTimer.Tag = eGUI_State.do_progressbar;
            }
            catch { }
        }
        /// <summary>
        /// Only the interval and Enabled change here. The Tag stays as it was, so the tick does
        /// whatever state was last set, or nothing if it is none.
        /// </summary>
        public void TIMER_Start(int interval)
        {
            sysTimer.Interval = interval;
            sysTimer.Enabled = true;
        }

        //------------------------------------
        private void GUI_Update_ProgressBar()
        {
            WT.GUI_Update_ProgressBar(ProgressBar);
        }
        //=============================================
        private void GUI_UpdateProgress()
        {
            //-------------------------------
            lblStatus.Text = WT.StatusMain(); 
            // The top strip turns gold while WT reports a status and returns to the system color
            // when the text is empty.
            if (lblStatus.Text == "")
            {
                tsTop.BackColor = SystemColors.Control;
            }
            else
            {
                tsTop.BackColor = DorveRel.PSD_core.colSeldelioGold;
            }
            //-------------------------------
            try { tsTop.Update(); } catch (Exception gg) { System.Diagnostics.Debug.WriteLine(gg.Message); }
        }



        //----------------------------------------
        private void frmTreeDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any close request, including the window's close box, is rejected while StartPressed
            // is true.
            e.Cancel = StartPressed;
        }

        private void frmTreeDlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            ActionFinished = true;
            // WT.CFG_DL_isActive is cleared however the dialog closed.
            WT.CFG_DL_isActive = false;
        }

        public void GUI_ShowStatus_Red(string text)
        {
            GUI_ShowStatus(text, System.Drawing.Color.OrangeRed);
        }
        public void GUI_ShowStatus_Yellow(string text)
        {
            GUI_ShowStatus(text, Color.Yellow);
        }
        public void GUI_ShowStatus_ToolTip(string text)
        {
            lblStatus.ToolTipText = text;
        }
        public void GUI_ShowStatus(string text, System.Drawing.Color bckcol)
        {
            lblStatus.Text = text;
            lblStatus.BackColor = bckcol;
            lblStatus.Visible = true;
            // Update repaints right away, so the new text shows even while the UI thread is busy
            // inside a long delegate.
            this.Update();
        }
        public void GUI_ShowStatus2(string text, System.Drawing.Color bckcol)
        {
            lblStatus2.Text = text;
            lblStatus2.BackColor = bckcol;
            lblStatus2.Visible = true;
            this.Update();
        }

        public void GUI_ResetStatus()
        {
            lblStatus.Text = "";
            lblStatus.BackColor = System.Drawing.SystemColors.Control;
            this.Update();
        }



        private void tv_MouseHover(object sender, EventArgs e)
        {
            // Hovering over these controls gives focus back to the dialog.
            this.Focus();
        }

        private void pnlBottom1_MouseHover(object sender, EventArgs e)
        {
            this.Focus();
        }

        private void tsbottom_MouseHover(object sender, EventArgs e)
        {
            this.Focus();
        }

        private void btnCancel_MouseHover(object sender, EventArgs e)
        {
            this.Focus();
        }

        private void btnStart_MouseHover(object sender, EventArgs e)
        {
            this.Focus();
        }


        public void GUI_PLC_SetStatustext(string txt, string txt2, System.Drawing.Color bcolor)
        {
            lblPLC_Hint2.Text = txt2;
            lblPLC_Hint2.BackColor = bcolor;
            lblPLC_Hint.Text = txt;
            lblPLC_Hint.BackColor = bcolor;

        }

        public void GUI_PLC_ResetStatustext()
        {
            lblPLC_Hint2.Text = "";
            // Empty hints take the bottom toolstrip's background so they blend in.
            lblPLC_Hint2.BackColor = tsbottom.BackColor;
            lblPLC_Hint.Text = "";
            lblPLC_Hint.BackColor = tsbottom.BackColor;
        }

        private void chkOption3_CheckStateChanged(object sender, EventArgs e)
        {
            // This fires on every check-state change, including changes made in code.
            if (del_CheckChanged!=null) del_CheckChanged();
        }

        private void tv_MouseDown(object sender, MouseEventArgs e)
        {
            if(e.Button == MouseButtons.Right)
            {
                // The designer makes the form TopMost. A right-click in the tree toggles that, so
                // other windows can cover it.
                this.TopMost = !this.TopMost;
            }
        }

    }
}
