using System;
using System.Windows.Forms;

namespace EvmeLin
{
    /// <summary>
    /// Main window of the scope viewer: ucScope in the upper panel, ucChView in the lower one.
    /// </summary>
    public partial class frmMain : Form
    {
        private Core theCore;

        public SplitContainer ScMain { get { return scMain; } }
        public Core TheCore { get { return theCore; } }

        public frmMain(string[] args)
        {
            // The Core ctor places its views into ScMain and loads the data at once.
            InitializeComponent();
            theCore = new Core(this, args);
        }

        private void menOpen_Click(object sender, EventArgs e)
        {
            theCore.OpenMeasurementFile();
        }
    }
}
