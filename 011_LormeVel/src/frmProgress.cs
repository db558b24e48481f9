using System;
using System.Windows.Forms;

namespace LormeVel
{
    /// <summary>
    /// Progress window of PSD_Tcp_Core.THREAD_StartProgress: shows the title and subtitle of the
    /// shared PSD_GUI_Progress and counts up until its CanClose is set.
    /// </summary>
    public class frmProgress : Form
    {
        public ProgressBar progressBar1 = new ProgressBar();
        Label lblSubTitle = new Label();

        public frmProgress(PSD_GUI_Progress prg)
        {
            Text = prg.Title;
            lblSubTitle.Text = prg.SubTitle;
            lblSubTitle.Dock = DockStyle.Top;
            progressBar1.Dock = DockStyle.Bottom;
            Controls.Add(progressBar1);
            Controls.Add(lblSubTitle);
            ClientSize = new System.Drawing.Size(360, 60);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
        }

        public void SetProgress(int n)
        {
            progressBar1.Value = Math.Min(Math.Max(n, progressBar1.Minimum), progressBar1.Maximum);
            Application.DoEvents();
        }
    }
}
