/*
 * Provides an overlay control that takes the place of another control in its container and lets
 * the user either pick a node in a supplied TreeView or edit a time value for a TxPDO. GUI_Show
 * and GUI_ShowTimeInput store the CANopen object, the command to report, and the control being
 * replaced, then hide that control and fill its container with this one. Accept reports the stored
 * command with tagid, and Cancel reports Cancel with an empty string. Both then call GUI_Hide,
 * which shows the replaced control again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DorveRel
{
    public partial class PSDgui_UC1 : UserControl
    {
        public PSDgui_UC1()
        {
            InitializeComponent();

            // Starts hidden, so GUI_Hide returns false until one of the show methods has run.
            Visible = false;

            ResetTAGID();
        }

        /// <summary>
        /// Receives every command raised through ExecCmd; while it is null, commands are dropped.
        /// </summary>
        public DelCmdIdArgs ExecuteCmdArgs { get; set; }

        public delegate void DelCmdIdArgs(eCmdArgs cmdid, string args);
        public enum eCmdArgs
        {
            Cancel = 0,
            Delete_RxPDO = 1,
            Delete_TxPDO = 2,
            SET_RxPDO = 11,
            SET_TxPDO = 12,
            SetTxTime = 20
        }

        private Control lvParent;
        private string tagid;
        private PSD_DEV_FB_CANopen CANopen;
        private TreeView seltv;
        /// <summary>
        /// The command sent on Accept or on a double-click; both show methods set it.
        /// </summary>
        private eCmdArgs InitCmd;

        /// <summary>
        /// TxPDO number that GUI_ShowTimeInput parses from tagid.
        /// </summary>
        int no;
        public int Get_Txn { get { return no; } }
        /// <summary>
        /// The cast cannot overflow, because intValue.Maximum is 61439, which is below the UInt16
        /// limit.
        /// </summary>
        public UInt16 Get_TimeValue { get { return (UInt16)intValue.Value; } }
        public bool Get_UseInhibitTime { get { return chkUseInhibitTime.Checked; } }

        public string TAGID { get { return tagid; } set { tagid = value; } }

        public void ResetTAGID()
        {
            tagid = "";
        }
        void ExecCmd(eCmdArgs id, string args) 
        {
            if (ExecuteCmdArgs != null)
            {
                ExecuteCmdArgs(id, args);
            }
        }
        private void btnAccept_Click(object sender, EventArgs e)
        {
            ExecCmd(InitCmd, tagid);
            GUI_Hide();
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            ExecCmd(eCmdArgs.Cancel,"");
            GUI_Hide();
        }

        /// <summary>
        /// Must run before GUI_ShowTreeView, which dereferences the lvParent and seltv values set
        /// here. Accept stays disabled until an AfterSelect handler sees a node with a non-null
        /// Tag.
        /// </summary>
        public void GUI_Show(TreeView tv, Control parent, PSD_DEV_FB_CANopen co,  eCmdArgs initcmdid)
        {
            CANopen = co;
            lvParent = parent;
            // This control is placed in the same container as the control it replaces.
            Parent = parent.Parent;
            seltv = tv;
            InitCmd = initcmdid;

            btnAccept.Enabled = false;
            GUI_ShowTreeView();
        } 
      
        public void GUI_ShowTreeView()
        {
            GUI_ShowYellowStatus(tagid);

            gbxTPDO.Visible = false;

            Dock = System.Windows.Forms.DockStyle.Fill;
            lvParent.Visible = false;
            // Moves the tree view into this control; hiding does not give it back to its previous
            // parent.
            seltv.Parent = this;
            seltv.Visible = true;
            seltv.Dock = System.Windows.Forms.DockStyle.Fill;
            seltv.BringToFront();
            this.BringToFront();
            Show();
            Update();
        }
        public void GUI_ShowTimeInput(Control parent, PSD_DEV_FB_CANopen co, eCmdArgs initcmdid)
        {
            CANopen = co;
            InitCmd = initcmdid; 
            lvParent = parent;
            Parent = parent.Parent;

            //-----------------------
            GUI_ShowYellowStatus(tagid);

            if (seltv != null)
            {
                seltv.Visible =false;
            }

            // Requires tagid to have at least five characters, with a digit at index 4, or
            // indexing or int.Parse throws; for example, a '3' in that position gives TPDO 3.
            no = int.Parse(tagid[4].ToString());

            gbxTPDO.Parent = this;
            gbxTPDO.Text = String.Format("TPDO {0}", no);
            gbxTPDO.Show();
            gbxTPDO.BringToFront();

            chkUseInhibitTime.Checked = CANopen.UseInhibit_TxPDOn(no);

            intValue.Minimum = 0;
            intValue.Maximum = 60000 + 1439;
            // NumericUpDown throws ArgumentOutOfRangeException if the stored value lies outside
            // 0..61439.
            intValue.Value = CANopen.GetValue_TxPDO_Time(no);

            btnAccept.Enabled = true;

            //-----------------------
            Dock = DockStyle.Fill;
            lvParent.Visible = false;
            GUI_ShowTimeUnit();
            BringToFront();
            Show();
            Update();
        }    
        public void GUI_ShowYellowStatus(string s)
        {           
            lblStatus.Text = s;
            lblStatus.BackColor = Color.Yellow;           
        }

        /// <summary>
        /// A null or empty newtagid leaves TAGID unchanged.
        /// </summary>
        public void GUI_Hide(string newtagid)
        {
           if (!String.IsNullOrEmpty(newtagid))
            {
               TAGID = newtagid;
            }
            GUI_Hide();
        }
        /// <summary>
        /// Returns true only when the control was visible and is now hidden; any exception while
        /// restoring lvParent is swallowed.
        /// </summary>
        public bool GUI_Hide()
        {
            if (Visible)
            {
                Hide();
                try 
	            {
                    lvParent.Dock = DockStyle.Fill;
                    lvParent.Show();
                    lvParent.BringToFront();
                }            
	            catch  
	            {               	
	            }
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Public so it can be attached to an external TreeView's AfterSelect event; only nodes
        /// that carry a Tag can be accepted.
        /// </summary>
        public void tvRxPDO_AfterSelect(object sender, TreeViewEventArgs e)
        {
            btnAccept.Enabled = e.Node.Tag != null;          
        }
        public void tvTxPDO_AfterSelect(object sender, TreeViewEventArgs e)
        {
           btnAccept.Enabled = e.Node.Tag != null;
        }
        public void tvRxPDO_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Sends the same command as Accept, but leaves the control visible.
            if (seltv.SelectedNode == null || seltv.SelectedNode.Tag == null) return;
            ExecCmd(InitCmd, tagid);
        }
        public void tvTxPDO_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (seltv.SelectedNode == null || seltv.SelectedNode.Tag == null) return;
            ExecCmd(InitCmd, tagid);
        }

        private void chkUseInhibitTime_CheckedChanged(object sender, EventArgs e)
        {
            GUI_ShowTimeUnit();
        }
        /// <summary>
        /// When checked, the value is in steps of 100 us, so 50 means 5000 us; when unchecked, the
        /// value is in milliseconds.
        /// </summary>
        private void GUI_ShowTimeUnit()
        {
            if (chkUseInhibitTime.Checked)
                lblUnit.Text = "* 100us";
            else
                lblUnit.Text = "ms";
        }
    }
}
