using System.Drawing;
using System.Windows.Forms;

namespace LantaNor
{
    /// <summary>
    /// Lists the scope samples of a TJI measurement, one row per sample, channels CH1..CH4.
    /// </summary>
    public class PSD_Tji_guiResult : Form
    {
        public ListView lv;

        public PSD_Tji_guiResult()
        {
            Text = "TJI scope values";
            Size = new Size(500, 600);
            lv = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, GridLines = true };
            foreach (string ch in new[] { "CH1", "CH2", "CH3", "CH4" })
                lv.Columns.Add(ch, 110);
            Controls.Add(lv);
        }
    }
}
