/*
 * Shows a motion profile graph next to a checkable tree of its curves. GUI_CalcAndShow validates
 * the user input, computes scale values and builds a PSDPV_ProfileMode1 bound to the tree, then
 * asks the right panel to repaint. Paint and mouse-move events on that panel go to the profile
 * object, and any tree check or selection triggers a repaint. Toolbar buttons send commands
 * through the core's ExecuteCmdArgs delegate.
 */
using System;
using System.Windows.Forms;
using ValreTro;

namespace DorveRel
{
    public partial class PSDoptInbProfileView : UserControl
    {
        PSD_CFG_Core refCfgCore;
        PSD_onl_ActionRequest ActionRequest;
        PSDPV_ProfileMode1 pm1;

        public PSDPV_ProfileMode1 ProfileMode { get { return pm1; } }

        public PSDoptInbProfileView(PSD_CFG_Core refCore, PSD_onl_ActionRequest actReq)
        {
            InitializeComponent();

            refCfgCore = refCore;
            ActionRequest = actReq;

            // The view starts with a profile from default input, so the graph has something to
            // draw before any user input arrives.
            PSDPV_UserInput userinput = new PSDPV_UserInput();
            Core.InitializeCore();
            userinput.SetDefaultValues();
            GUI_CalcAndShow(userinput);
        }

        /// <summary>
        /// Returns false for null input, input that fails CheckOk, or a failed calculation. pm1 is
        /// replaced before calculating, so after a failure the new, uncalculated object is the one
        /// painted.
        /// </summary>
        public bool GUI_CalcAndShow(PSDPV_UserInput userinput)
        {
            if (userinput == null) return false;
            if (!userinput.CheckOk()) return false;
            userinput.CalcScaleValues();
            pm1 = new PSDPV_ProfileMode1(userinput, tv);
            if (pm1 == null) return false;
            if (pm1.CalcProfile1_Solterio())
            {
                GUI_UpdateGraph();
                return true;
            }
            MessageBox.Show("ERROR calculating");
            return false;
        }

        public void GUI_UpdateGraph()
        {
            // Invalidate only queues a repaint; the drawing happens in the Paint handler below.
            scProfileViewer.Panel2.Invalidate();
        }

        private void scProfileViewer_Panel2_Paint(object sender, PaintEventArgs e)
        {
            if (pm1 != null)
            {
                // The graph takes its size from the rectangle it is given: the whole panel, not
                // the part that needs repainting.
                pm1.GUI_PaintProfile(new PaintEventArgs(e.Graphics, scProfileViewer.Panel2.ClientRectangle));
            }
        }

        private void scProfileViewer_Panel2_MouseMove(object sender, MouseEventArgs e)
        {
            if (pm1 != null)
            {
                // Only the horizontal position is passed on.
                pm1.GUI_MouseMove(e.X);
            }
        }

        private void tv_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Each selection toggles the node's Tag: unset becomes 3, 3 becomes 1, 1 becomes 3.
            if (e.Node.Tag == null)
                e.Node.Tag = 3;
            else
            {
                int ii = (int)e.Node.Tag;
                if (ii == 1)
                    e.Node.Tag = 3;
                else
                    e.Node.Tag = 1;
            }
            GUI_UpdateGraph();
        }

        private void tv_AfterCheck(object sender, TreeViewEventArgs e)
        {
            GUI_UpdateGraph();
        }

        private void btnStartProfilePlayer_Click(object sender, EventArgs e)
        {
            FRMexecuteCmd(eExecuteCmds.onl_ShowProfilePlayerMoveDlg, "Start Input Profile Player");
        }

        private void btnStopMovement_Click(object sender, EventArgs e)
        {
            FRMexecuteCmd(eExecuteCmds.onl_StopMove, "Stop move");
        }

        /// <summary>
        /// Does nothing when no delegate is assigned; refCfgCore itself must be non-null, as set by
        /// the constructor.
        /// </summary>
        public void FRMexecuteCmd(eExecuteCmds cmdId, string args)
        {
            if (refCfgCore.ExecuteCmdArgs != null)
            {
                refCfgCore.ExecuteCmdArgs(cmdId, args);
            }
        }

    }
}
