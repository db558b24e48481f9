/*
 * Hands every form event (first show, closing, list selection, mouse down in the description, the
 * three toolbar buttons) to one Core built around this form, and offers progress-bar helpers that
 * Core can call.
 */
using System;
using System.Windows.Forms;

namespace PSDErrViewer
{
    public partial class frmMain : Form
    {
        private Core theCore;

        public frmMain()
        {
            InitializeComponent();
            // Built after InitializeComponent, so every control exists before Core receives the
            // form.
            theCore = new Core(this);
        }

        public void GUI_PB_SetMax(int max)
        {
            pb.Value = 0;
            pb.Maximum = max;
        }

        public void GUI_PB_SetNextValue()
        {
            // The guard stops surplus calls from pushing Value past Maximum, which ProgressBar
            // rejects; Update repaints the strip at once.
            if (pb.Value < pb.Maximum) pb.Value++;
            statusStrip.Update();
        }

        public void GUI_PB_Reset()
        {
            pb.Value = 0;
        }

        private void frmMain_Shown(object sender, EventArgs e)
        {
            theCore.LV_SelectFirstNode();
        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            theCore.CloseCore();
        }

        private void lvErr_SelectedIndexChanged(object sender, EventArgs e)
        {
            theCore.GUI_ShowSelectedErrorInfo();
        }

        private void rtf_MouseDown(object sender, MouseEventArgs e)
        {
            theCore.RTF_MouseDown(e);
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            theCore.GUI_CopyList2ClipBoard();
        }

        private void btnCsv_Click(object sender, EventArgs e)
        {
            theCore.GUI_Export_ErrorList_to_CSV();
        }

        private void btnRtf_Click(object sender, EventArgs e)
        {
            theCore.GUI_Export_ErrorList_RTF_Description();
        }
    }
}
