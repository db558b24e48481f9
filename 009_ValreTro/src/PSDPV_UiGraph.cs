/*
 * Draws a computed motion profile on a paint surface. The constructor takes the Graphics and clip
 * size from a paint event, derives a bordered plotting area, and writes the width back to the
 * shared PSDPV_CalcResult. PerformGraphic then clears the surface and draws the axes, up to four
 * curves and three timing labels. Each curve is scaled against its own maximum, so that maximum
 * reaches the top border and zero lies on the mid line. The colour, pen width and visibility of
 * each item come from a named node in the result's settings tree.
 */
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace ValreTro
{
    public class PSDPV_UiGraph
    {
        public Graphics g; 

        int drawX, drawY;
        int border, border2;
        int x_,y_,y2_;
        int ymid;
        private Point pXminYmin, pXmaxYmin, pXminYmax,pXmaxYmax, pXminYmid;
        int x_min, x_max, y_min, y_max;
        private double dx;

        PSDPV_CalcResult cr ; // Berechnung Referenz liegt hier

        public Color BackColor;
        public bool GUI_ShowItem;

        public PSDPV_UiGraph(PaintEventArgs e, PSDPV_CalcResult _cr )
        {
            g = e.Graphics;
            cr = _cr;

            border = cr.GUI_Border;
            border2 = border * 2;
            // The clip rectangle's size, not the control's, sets the layout, and cr.GUI_Width
            // receives the drawn width.
            drawX = e.ClipRectangle.Width;
            drawY = e.ClipRectangle.Height;
            cr.GUI_Width = drawX;
            x_ = drawX - 2 * border;
            y_ = drawY - 2 * border;
            // Example: height 400 and border 20 give y_ 360, y2_ 180 and ymid 200.
            y2_ = y_ / 2;
            ymid = drawY / 2;

            x_min = border;
            x_max = drawX - border;
            // Screen y grows downward, so y_min is the bottom row of the plot and y_max the top.
            y_min = drawY - border;
            y_max = border;

            pXminYmin = new Point(border,y_min);
            pXminYmax = new Point(border,border);
            pXminYmid = new Point(border,ymid);
            pXmaxYmax = new Point(x_max, border);
            pXmaxYmin = new Point(x_max, y_min);

            BackColor = Color.Blue;
        }

        Point Ptr(int x, int y)
        {
            return new Point(x, y);
        }

        /// <summary>
        /// Pen width taken from the tag of a tree node
        /// </summary>
        private int GetPenWidth( TreeNode tn)
        {
            // A node without a tag draws 1 pixel wide; any other tag must be a boxed int, or the
            // cast throws InvalidCastException.
            if (tn.Tag == null) return 1;
            return (int)tn.Tag;
        }

        private Pen GetPen(string nname)
        {
            Pen penP;
            TreeNode _tn;
            // Looks the key up among the tree's top-level nodes only.
            _tn = cr.tvSettings.Nodes[nname];
            // GUI_ShowItem is reset on every call and then takes the node's checkbox state, so
            // callers read it right after GetPen; a missing node gives a white pen and hides the
            // item.
            GUI_ShowItem = false;
            if (_tn != null)
            {
                penP = new Pen(_tn.BackColor);
                penP.Width = GetPenWidth(_tn);
                GUI_ShowItem = _tn.Checked;
            }
            else
            {
                penP = new Pen(Color.White);
            }
            return penP;
        }

        public void PerformGraphic()
        {
            // plausi
            if (g == null) return;
            if (cr == null) return;

            // Spacing between fix points, so point 0 sits at x_min and the last one at x_min + x_.
            dx = x_ / (double)(cr.FixPoints-1);
            g.Clear(BackColor);

            Pen penP;

            // white ||
            penP = new Pen(Color.White);
            Point[] PointList = { pXminYmin, pXminYmax};
            g.DrawLines(penP, PointList);

            // Small mark at the top of the vertical axis, from the left edge through the top-left
            // corner.
            PointList = new Point[] { new Point(0, border2),  pXminYmax, new Point(border2, border2)};
            g.DrawLines(penP, PointList);

            PointList = new Point[] { Ptr(x_min, ymid), Ptr(x_max, ymid) };
            g.DrawLines(penP, PointList);

            // Strecke
            PointList = new Point[cr.FixPoints];
            for (int i = 0; i < cr.FixPoints; i++)
            {
                PointList[i].X = (int)(x_min + i * dx);
                // Plots value/max × y2_ above ymid: with the constructor's example numbers, a
                // value equal to DistanceMax lands at y 20, half of it at 110, and negative values
                // fall below the mid line.
                PointList[i].Y = ymid - (int)((cr.guiStrecke[i] / cr.DistanceMax)* y2_);
            }
            penP = GetPen("Dis");
            if (GUI_ShowItem) g.DrawLines(penP, PointList);

            // Geschwindigkeit
            for (int i = 0; i < cr.FixPoints; i++)
            {
                // X coordinates from the distance loop are reused and only Y is rewritten, so the
                // distance loop must run first.
                PointList[i].Y = ymid - (int)((cr.guiGeschwindigkeit[i] / cr.VelocityMax) * y2_);
            }
            penP = GetPen("Vel");
            if (GUI_ShowItem) g.DrawLines(penP, PointList);

            // Beschleunigung
            for (int i = 0; i < cr.FixPoints; i++)
            {
                PointList[i].Y = ymid - (int)((cr.guiBeschleunigung[i] / cr.a_MaxBeschleunigung) * y2_);
            }
            penP = GetPen("Acc");
            if (GUI_ShowItem) g.DrawLines(penP, PointList);

            // Ruck
            for (int i = 0; i < cr.FixPoints; i++)
            {
                PointList[i].Y = ymid - (int)((cr.guiRuck[i] / cr.JerkMax) * y2_);
            }
            penP = GetPen("Jerk");
            if (GUI_ShowItem) g.DrawLines(penP, PointList);

            // Zeiten
            penP = GetPen("Tim");
            if (GUI_ShowItem)
            {
                int _x = border;
                // The three phase widths in pixels come from the result object; the labels sit
                // side by side from the left border, each at its own height.
                int _x1 = cr.T1_PixelWidth(x_);
                int _x2 = cr.T2_PixelWidth(x_);
                int _x3 = cr.T3_PixelWidth(x_);

                DrawTextCenter(string.Format("<- t1 = {0}ms ->", cr.BeschleunigungsZeit_ms.ToString("F2")), new Rectangle(_x, y2_ + 50, _x1, 50));
                DrawTextCenter(string.Format("<- t2 = {0}ms ->", cr.KonstantZeit_ms.ToString("F2")), new Rectangle(_x1 + _x, 30, _x2, 50));
                DrawTextCenter(string.Format("<- t3 = {0}ms ->", cr.VerzoegerungsZeit_ms.ToString("F2")), new Rectangle(_x + _x1 + _x2, y2_ - 50, _x3, 50));
            }
            penP.Dispose();
        }

        private void DrawTextCenter(string text, Rectangle r)
        {
            // Centres the text both ways inside r, in white 8-point Arial.
            System.Drawing.Font font1 = new System.Drawing.Font("Arial", 8);
            StringFormat far = new StringFormat();

            far.Alignment = StringAlignment.Center; far.LineAlignment = StringAlignment.Center;
            g.DrawString(text, font1, Brushes.White, r, far);
        }
    }
}
