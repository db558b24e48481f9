using System.Windows.Forms;

namespace DorveRel
{
    /// <summary>
    /// Optimization parameter list of the OPT main view: a PSD_OPT_PGrid filled from
    /// DB/OptTree/Standard.optlist or Advanced.optlist (by the user mode) for the working axis.
    /// </summary>
    public class PSD_OPT_OptView : UserControl
    {
        private readonly PSD_OPT_MainView theMainView;
        private readonly PSD_OPT_Status actualStatus;
        private readonly PSD_OPT_PGrid grid;
        private readonly Label lblError;

        public PSD_OPT_OptView(PSD_OPT_MainView mainView, PSD_OPT_Status status)
        {
            theMainView = mainView;
            actualStatus = status;
            lblError = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 20, Visible = false };
            grid = new PSD_OPT_PGrid(this, mainView) { Dock = DockStyle.Fill };
            grid.InitPropertyGrid();
            Controls.Add(lblError);
            grid.BringToFront();
            Visible = false;
        }

        public PSD_OPT_PGrid Grid { get { return grid; } }
        public PSD_OPT_PGrid PGRID { get { return grid; } }

        /// <summary>
        /// Rebuilds the grid; a missing or empty list is shown above the grid.
        /// </summary>
        public bool GUI_BuildOptTree()
        {
            bool advanced = actualStatus.UserMode_is_Advanced;
            PSDoptLoadOptParFile opt = new PSDoptLoadOptParFile(PSD_core.PATH_OptTree(advanced), grid, actualStatus.WorkingAxis);
            bool ok = opt.BuildOptTree(advanced ? "Advanced optimization" : "Standard optimization", actualStatus);
            lblError.Text = ok ? "" : opt.ErrorStr;
            lblError.Visible = !ok;
            return ok;
        }

        public void GUI_ShowView(Control parent)
        {
            Parent = parent;
            Dock = DockStyle.Fill;
            GUI_BuildOptTree();
            Show();
            BringToFront();
        }
    }
}
