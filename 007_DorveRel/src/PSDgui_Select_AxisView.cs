using System.Drawing;
using System.Windows.Forms;

namespace DorveRel
{
    /// <summary>
    /// Small pop-up of the OPT view that picks the working axis: one button per axis of the
    /// drive (CntAxis); a click sets SwitchWorkingAxis, which the online thread then applies.
    /// </summary>
    public class PSDgui_Select_AxisView : Form
    {
        public PSDgui_Select_AxisView(PSD_OPT_Status status)
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.Manual;
            Text = "Select axis";
            FlowLayoutPanel pnl = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true };
            for (int axis = 1; axis <= status.CntAxis; axis++)
            {
                int no = axis;
                Button btn = new Button { Text = "Axis " + no, Size = new Size(70, 30), Enabled = no != status.WorkingAxis };
                btn.Click += (s, e) => { status.SwitchWorkingAxis = no; DialogResult = DialogResult.OK; };
                pnl.Controls.Add(btn);
            }
            Controls.Add(pnl);
            ClientSize = new Size(System.Math.Max(1, status.CntAxis) * 76 + 6, 40);
        }
    }
}
