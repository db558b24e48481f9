using System.Drawing;
using System.Windows.Forms;

namespace DorveRel
{
    /// <summary>
    /// Parameter dialog of the OPT view (test move, jog move, homing): the caller puts the
    /// settings object into TheGrid and the text on btnGo; btnGo hands the mode the dialog was
    /// opened in to PSD_OPT_MainView.GUI_GridExecuteActionBtn, which writes them to the drive.
    /// </summary>
    public class PSDgui_GridDlg : Form
    {
        private readonly PSD_OPT_MainView theMainView;
        public PropertyGrid TheGrid;
        public Button btnGo;

        public PSDgui_GridDlg(PSD_OPT_MainView mainView)
        {
            theMainView = mainView;
            ClientSize = new Size(420, 420);
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            TheGrid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false };
            btnGo = new Button { Dock = DockStyle.Bottom, Height = 32 };
            btnGo.Click += (s, e) => theMainView.GUI_GridExecuteActionBtn();
            Controls.Add(TheGrid);
            Controls.Add(btnGo);
        }

        public eGuiGridMode RunMode { get; private set; }

        public void SetMode(eGuiGridMode mode)
        {
            RunMode = mode;
        }

        public void GUI_ResetStatus()
        {
            RunMode = eGuiGridMode.InvalidMode;
            TheGrid.SelectedObject = null;
            btnGo.Text = "";
        }
    }
}
