using System.Drawing;
using System.Windows.Forms;

namespace DorveRel
{
    /// <summary>
    /// Non-modal result window of the auto-tuning: the identification results in a
    /// PSD_OPT_PiGrid (where the user ticks the values to adopt) and a hint. "Set parameters"
    /// hands them to the drive (at_setParameter2PSD); closing enables the auto-tuning view again.
    /// </summary>
    public class PSDgui_AutoTuningResult : Form
    {
        private readonly PSD_OPT_AutoTuningView theView;
        public Label lblREM;
        public PSD_OPT_PiGrid theGrid;

        public PSDgui_AutoTuningResult(PSD_OPT_AutoTuningView view)
        {
            theView = view;
            ClientSize = new Size(460, 480);
            StartPosition = FormStartPosition.CenterScreen;
            theGrid = new PSD_OPT_PiGrid(view) { Dock = DockStyle.Fill };
            lblREM = new Label { Dock = DockStyle.Top, Height = 110, BackColor = Color.Yellow };
            Button btnSet = new Button { Text = "Set parameters", Dock = DockStyle.Bottom, Height = 32 };
            btnSet.Click += (s, e) =>
            {
                theView.ActualStatus.The_AT_StateMachine = PSD_OPT_AutoTuningView.eAT_Status.at_setParameter2PSD;
                Close();
            };
            Controls.Add(theGrid);
            Controls.Add(lblREM);
            Controls.Add(btnSet);
            FormClosed += (s, e) => theView.Enabled = true;
        }
    }
}
