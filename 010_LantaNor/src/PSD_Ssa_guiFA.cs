/*
 * Shows a computed frequency response as gain and phase in two stacked charts, in one window that
 * is kept across measurements. The window owns TheSettings and TheStatus. CreateMathe hands the
 * current system number and the status object to a new PSD_Ssa_Math. CreateMathe must run before
 * GUI_ShowResult, which otherwise returns without doing anything. Each GUI_ShowResult recomputes
 * gain and phase, fills both charts and shows the window again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace LantaNor
{
    /// <summary>
    /// Result window of the frequency response measurement: gain (chartBetrag) and phase
    /// (chartPhase) over frequency, with the CSV export. It is created once and shown again for
    /// each result.
    /// </summary>
    public class PSD_Ssa_guiFA : Form
    {
        public PSD_Ssa_Settings TheSettings = new PSD_Ssa_Settings();
        public PSD_Ssa_Status TheStatus = new PSD_Ssa_Status();
        public Chart chartBetrag;
        public Chart chartPhase;
        public ToolStripButton btnSave;

        private PSD_Ssa_Math theMath;

        public PSD_Ssa_guiFA()
        {
            Text = "Frequency response";
            Size = new Size(800, 600);
            ToolStrip ts = new ToolStrip();
            // Until CreateMathe has created a math object, the export button does nothing.
            btnSave = new ToolStripButton("Export CSV", Properties.Resources.save, (s, e) => { if (theMath != null) theMath.CSV_ExportFile(); });
            ts.Items.Add(btnSave);

            SplitContainer sc = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            chartBetrag = NewChart(sc.Panel1, "Gain");
            chartPhase = NewChart(sc.Panel2, "Phase [°]");
            Controls.Add(sc);
            Controls.Add(ts);
            sc.SplitterDistance = 270;

            // the window is kept for the next result
            FormClosing += (s, e) => { if (e.CloseReason == CloseReason.UserClosing) { e.Cancel = true; Hide(); } };
        }

        private static Chart NewChart(Control parent, string yTitle)
        {
            Chart c = new Chart { Dock = DockStyle.Fill };
            ChartArea a = new ChartArea();
            a.AxisX.Title = "f [Hz]";
            a.AxisY.Title = yTitle;
            c.ChartAreas.Add(a);
            // Each chart gets exactly one series, which holds the plotted result values.
            c.Series.Add(new Series());
            parent.Controls.Add(c);
            return c;
        }

        /// <summary>
        /// Replaces any earlier math object, so from then on the export button and GUI_ShowResult
        /// both use the newest measurement.
        /// </summary>
        public PSD_Ssa_Math CreateMathe(int srd, int n)
        {
            theMath = new PSD_Ssa_Math(srd, n, TheSettings.SystemNo, TheStatus);
            return theMath;
        }

        public void GUI_ShowResult()
        {
            if (theMath == null)
                return;
            theMath.calcFG_BetragPhase();
            theMath.GUI_FillChartValues(this);
            // The title names the system and both channel objects, so the reused window shows
            // which measurement it currently holds.
            Text = string.Format("Frequency response {0}  {1}  {2}", TheSettings.SystemNoStr, TheStatus.CH1_Object, TheStatus.CH2_Object);
            Show();
            BringToFront();
        }
    }
}
