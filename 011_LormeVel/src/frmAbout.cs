using System.Windows.Forms;

namespace LormeVel
{
    /// <summary>
    /// About box of the ServoManager: the caller fills lbxInfo with version lines.
    /// </summary>
    public class frmAbout : Form
    {
        public ListBox lbxInfo = new ListBox();

        public frmAbout()
        {
            lbxInfo.Dock = DockStyle.Fill;
            lbxInfo.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9F);
            Controls.Add(lbxInfo);
            ClientSize = new System.Drawing.Size(520, 240);
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
        }
    }
}
