// Stand-in for System.Windows.Forms.DataVisualization.Charting (the Microsoft chart control). Mono 6.8
// ships that assembly only as a shell whose collections throw NotImplementedException, and no package
// serves a working one for net48. This holds the members PSDSsaLib calls: a Chart control with chart
// areas (linear or logarithmic X/Y axes with a title) and series of X/Y points, drawn as lines over a grid.
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class DataPoint
    {
        public DataPoint(double x, double y) { XValue = x; YValues = new[] { y }; }
        public double XValue { get; set; }
        public double[] YValues { get; set; }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        internal Series Owner;
        public DataPoint AddXY(double x, double y) { var p = new DataPoint(x, y); Add(p); return p; }
        protected override void InsertItem(int index, DataPoint item) { base.InsertItem(index, item); Owner.Changed(); }
        protected override void ClearItems() { base.ClearItems(); Owner.Changed(); }
    }

    public class Series
    {
        internal Chart Chart;
        public Series() { Points = new DataPointCollection { Owner = this }; }
        public string Name { get; set; } = "";
        public DataPointCollection Points { get; }
        internal void Changed() { Chart?.Invalidate(); }
    }

    public class SeriesCollection : Collection<Series>
    {
        internal Chart Chart;
        protected override void InsertItem(int index, Series item) { item.Chart = Chart; base.InsertItem(index, item); }
    }

    public class Axis
    {
        public bool IsLogarithmic { get; set; }
        public string Title { get; set; } = "";

        // the range in axis units (log10 of the value on a logarithmic axis), widened to whole steps
        internal double Min, Max;
        internal bool Valid(double v) { return !double.IsNaN(v) && !double.IsInfinity(v) && (!IsLogarithmic || v > 0); }
        internal double Unit(double v) { return IsLogarithmic ? Math.Log10(v) : v; }
        internal void SetRange(double[] values)
        {
            double[] u = values.Where(Valid).Select(Unit).ToArray();
            Min = u.Length > 0 ? u.Min() : 0; Max = u.Length > 0 ? u.Max() : 1;
            if (IsLogarithmic) { Min = Math.Floor(Min); Max = Math.Ceiling(Max); }
            if (Max - Min < 1e-9) { Min -= 1; Max += 1; }
        }
        internal double Step { get { return IsLogarithmic ? 1 : (Max - Min) / 5; } }
        internal string Label(double u) { return IsLogarithmic ? Math.Pow(10, u).ToString("0.######") : u.ToString("G4"); }
    }

    public class ChartArea
    {
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
    }

    public class Chart : Control
    {
        public Chart()
        {
            Series = new SeriesCollection { Chart = this };
            BackColor = Color.White;
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        public Collection<ChartArea> ChartAreas { get; } = new Collection<ChartArea>();
        public SeriesCollection Series { get; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (ChartAreas.Count == 0) return;
            Graphics g = e.Graphics;
            // Only the first chart area is drawn, and every series is plotted on its axes; the
            // library draws each area and places a series by its ChartArea name.
            Axis ax = ChartAreas[0].AxisX, ay = ChartAreas[0].AxisY;
            ax.SetRange(Series.SelectMany(s => s.Points).Select(p => p.XValue).ToArray());
            ay.SetRange(Series.SelectMany(s => s.Points).Select(p => p.YValues[0]).ToArray());
            Rectangle r = new Rectangle(70, 10, Math.Max(10, Width - 90), Math.Max(10, Height - 55));
            Func<double, float> px = u => (float)(r.Left + (u - ax.Min) / (ax.Max - ax.Min) * r.Width);
            Func<double, float> py = u => (float)(r.Bottom - (u - ay.Min) / (ay.Max - ay.Min) * r.Height);

            using (Pen grid = new Pen(Color.LightGray))
            {
                for (double u = ax.Min; u <= ax.Max + 1e-9; u += ax.Step)
                {
                    g.DrawLine(grid, px(u), r.Top, px(u), r.Bottom);
                    g.DrawString(ax.Label(u), Font, Brushes.Black, px(u) - 15, r.Bottom + 3);
                }
                for (double u = ay.Min; u <= ay.Max + 1e-9; u += ay.Step)
                {
                    g.DrawLine(grid, r.Left, py(u), r.Right, py(u));
                    g.DrawString(ay.Label(u), Font, Brushes.Black, 5, py(u) - 7);
                }
            }
            g.DrawRectangle(Pens.Black, r);
            g.DrawString(ax.Title, Font, Brushes.Black, r.Left + r.Width / 2 - 20, r.Bottom + 20);
            g.DrawString(ay.Title, Font, Brushes.Black, 5, r.Bottom + 20);

            Color[] colors = { Color.RoyalBlue, Color.OrangeRed, Color.SeaGreen };
            for (int i = 0; i < Series.Count; i++)
            {
                // Every series is drawn as a line, whereas the library's default chart type is
                // Column.
                PointF[] pts = Series[i].Points.Where(p => ax.Valid(p.XValue) && ay.Valid(p.YValues[0]))
                    .Select(p => new PointF(px(ax.Unit(p.XValue)), py(ay.Unit(p.YValues[0])))).ToArray();
                using (Pen pen = new Pen(colors[i % colors.Length], 2))
                    if (pts.Length > 1) g.DrawLines(pen, pts);
                // Names are always written in the plot's corner; the library shows them only
                // through a Legend in its Legends collection, which this stub lacks.
                g.DrawString(Series[i].Name, Font, new SolidBrush(colors[i % colors.Length]), r.Right - 100, r.Top + 5 + 15 * i);
            }
        }
    }
}
