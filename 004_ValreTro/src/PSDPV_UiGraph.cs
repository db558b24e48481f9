/*
 * Draws a motion profile into a paint event's Graphics. The constructor derives a bordered plot
 * area from the clip rectangle and writes its width back into the result object. PerformGraphic
 * then clears the area, draws the axes, and plots distance, velocity, acceleration and jerk, each
 * scaled against its own maximum around a middle line. Tree view nodes held by the result decide
 * whether each curve and the time labels are drawn, and with what pen. GetPen reads them and sets
 * GUI_ShowItem, which the caller tests right afterwards.
 */
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace ValreTro
{
    public class PSDPV_UiGraph

    {
        // owner holden
        public Graphics g;

        private int drawX;
        private int drawY;
        private int border;

        // Q3: 2 x border for help lines
        private int border2;

        /// <summary>
        /// Width of the plot area: the drawing width minus one border on each side.
        /// </summary>
        private int x_;  // in pixel
        private int y_;  // pixel
        
        // only upper half
        private int y2_;

        // middle point
        private int ymid;

        // private points
        private Point pXminYmin;
        private Point pXmaxYmin;
        private Point pXminYmax;
        private Point pXmaxYmax;
        private Point pXminYmid;
        private Point pXmaxYmid;

        // private veractices
        private int x_min;
        private int x_max;
        private int y_min;
        private int y_max;
        
        // intercept mm
        private double dx;

        // 1315 added reference to result
        private PSDPV_CalcResult cr;

        /// <summary>
        /// PerformGraphic uses this colour to clear the area; the constructor sets it to blue, so a
        /// different colour must be set after construction.
        /// </summary>
        public Color BackColor; // default Color.Blue;

        // status flags
        public bool GUI_ShowItem;

        /// <summary>
        /// Example with a 500 x 300 clip and border 10: plot width 480, height 280, half height
        /// 140, middle line at y 150; x runs from 10 to 490 and y from 290 at the bottom to 10 at
        /// the top.
        /// </summary>
        public PSDPV_UiGraph(System.Windows.Forms.PaintEventArgs e, PSDPV_CalcResult _cr)
        {
            g = e.Graphics;
            cr = _cr;

            border = cr.GUI_Border; // default 10
            border2 = border * 2;

            // Sizes come from the clip rectangle, so they are those of the area being repainted.
            drawX = e.ClipRectangle.Width;
            drawY = e.ClipRectangle.Height;

            // 1315
            cr.GUI_Width = drawX;
            
            // coordiantes
            x_ = drawX - 2 * border;
            y_ = drawY - 2 * border;
            // Half the plot height; every curve uses it as full scale above and below the middle
            // line.
            y2_ = y_ / 2;
            ymid = drawY / 2;

            // min/max
            x_min = border;
            x_max = drawX - border;
            // Screen y grows downward, so y_min is the bottom edge and y_max the top.
            y_min = drawY - border;
            y_max = border;

            // Points
            pXminYmin = new Point(border, y_min);
            pXminYmax = new Point(border, border);
            pXminYmid = new Point(border, ymid);

            pXmaxYmax = new Point(x_max, border);
            pXmaxYmin = new Point(x_max, y_min);

            BackColor = Color.Blue;
        }

        private Point Ptr(int x, int y)
        {
            return new Point(x, y);
        }
        
        /// <summary>
        /// The node's Tag holds the pen width as a boxed int; a node without a Tag gets width 1.
        /// </summary>
        private int GetPenWidth(TreeNode tn)
        {
            if (tn.Tag == null) return 1;

            return (int)tn.Tag;
        }
        // get Pen refence from Treeview settings
        private Pen GetPen(string nname)
        {
            Pen pen;
            // Looks up the node by key, such as "Vel"; a missing key yields null.
            TreeNode tn = cr.tvSettings.Nodes[nname];
            // Reset first, so a missing node leaves the item hidden.
            GUI_ShowItem = false;
            if (tn != null)
            {
                pen = new Pen(tn.BackColor);
                pen.Width = GetPenWidth(tn);
                GUI_ShowItem = tn.Checked;
            }
            else
            {
                // Without a node the pen is white, but GUI_ShowItem stays false, so the caller
                // skips drawing.
                pen = new Pen(Color.White);
            }

            return pen;
        }
        

        // Paint graphic 
        public void PerformGraphic()
        {
            // Drawing stops early without a Graphics or result. The spacing dx spreads FixPoints
            // points across the plot width, so FixPoints must be at least 2. Example: 5 points
            // over 480 pixels give dx 120 and x at 10, 130, 250, 370 and 490.
            Pen p;

            // no graphic 
            if (g == null) return;

            // no values 
            if (cr == null) return;
            
            // distance between fixpoint
            dx = (double)x_ / (double)(cr.FixPoints - 1);

            // clear background
            g.Clear(BackColor);


            // paint abscissa

            // Achse Y-Achse, Beschleunigung
            p = new Pen(Color.White);
            Point[] newPoints = { pXminYmin, pXminYmax };
            // Draws the vertical axis at the left border, from the bottom edge to the top edge.
            g.DrawLines(p, newPoints);

            // pfeile / arrow beschl.
            newPoints = new[] { new Point(0, border2), pXminYmax, new Point(border2, border2) };
            // Draws the arrow head: two strokes meeting at the top of the vertical axis.
            g.DrawLines(p, newPoints);


            // Achse X-Achse, Zeit
            newPoints = new[] { Ptr(x_min, ymid), Ptr(x_max, ymid) };
            // Draws the horizontal axis along the middle line, where every curve's zero lies.
            g.DrawLines(p, newPoints);

            int i;

            // Strecke 2. Hälfte
            newPoints = new Point[cr.FixPoints];
            // The same point array serves all four curves; each loop overwrites every X and Y
            // before drawing.
            for (i = 0; i < cr.FixPoints; i++)
            {
                newPoints[i].X = (int)(x_min + (i * dx));
                // A value equal to DistanceMax lands y2_ above the middle line. With ymid 150 and
                // y2_ 140, the maximum gives y 10, half the maximum gives y 80, and negative
                // values fall below the middle. The int cast truncates toward zero.
                newPoints[i].Y = ymid - (int)((cr.guiStrecke[i] / cr.DistanceMax) * y2_);
            }
            p = GetPen("Dis");
            // GUI_ShowItem is valid here only because GetPen has just set it for this node.
            if (GUI_ShowItem) g.DrawLines(p, newPoints);
            
            // Geschwindigkeit 2. Hälfte
            for (i = 0; i < cr.FixPoints; i++)
            {
                newPoints[i].X = (int)(x_min + (i * dx));
                // Velocity is scaled against VelocityMax in the same way.
                newPoints[i].Y = ymid - (int)((cr.guiGeschwindigkeit[i] / cr.VelocityMax) * y2_);
            }
            p = GetPen("Vel");
            if (GUI_ShowItem) g.DrawLines(p, newPoints);

            // Beschleuniung 1. Hälfte
            for (i = 0; i < cr.FixPoints; i++)
            {
                newPoints[i].X = (int)(x_min + (i * dx));
                // Acceleration is scaled against a_MaxBeschleunigung.
                newPoints[i].Y = ymid - (int)((cr.guiBeschleunigung[i] / cr.a_MaxBeschleunigung) * y2_);
            }
            p = GetPen("Acc");
            if (GUI_ShowItem) g.DrawLines(p, newPoints);

            // ruck 2. Hälfte
            for (i = 0; i < cr.FixPoints; i++)
            {
                newPoints[i].X = (int)(x_min + (i * dx));
                // Jerk is scaled against JerkMax.
                newPoints[i].Y = ymid - (int)((cr.guiRuck[i] / cr.JerkMax) * y2_);                
            }
            p = GetPen("Jerk");
            if (GUI_ShowItem) g.DrawLines(p, newPoints);

            // times
            p = GetPen("Tim");
            if (GUI_ShowItem)
            {
                int t1x, t2x, t3x;

                t1x = border;
                // The result object supplies the phase widths for plot width x_; t2x and t3x also
                // serve as offsets for the labels that follow.
                t2x = cr.T1_PixelWidth(x_);
                t3x = cr.T2_PixelWidth(x_);
                int t3x2 = cr.T3_PixelWidth(x_);

                // The t1 label sits below the middle at y2_ + 50 and starts at the left border.
                DrawTextCenter(string.Format("<- t1 = {0}ms ->", cr.BeschleunigungsZeit_ms.ToString("F2")),
                                new Rectangle(t1x, y2_ + 50, t2x, 50));

                // The t2 label sits near the top and starts after the border plus the first width.
                DrawTextCenter(string.Format("<- t2 = {0}ms ->", cr.KonstantZeit_ms.ToString("F2")),
                                new Rectangle(t2x + t1x, 30, t3x, 50));

                // The t3 label sits at y2_ - 50 and starts after the border plus the first two
                // widths.
                DrawTextCenter(string.Format("<- t3 = {0}ms ->", cr.VerzoegerungsZeit_ms.ToString("F2")),
                                new Rectangle(t1x + t2x + t3x, y2_ - 50, t3x2, 50));
            }

            // memory
            p.Dispose();
        }

        // draw text centered within a rectangle
        private void DrawTextCenter(string text, Rectangle r)
        {
            Font font = new Font("Arial", 8);

            // Set format of string.
            StringFormat drawFormat = new StringFormat();
            // Centring on both axes places the label in the middle of r, in Arial 8 with a white
            // brush.
            drawFormat.Alignment = StringAlignment.Center;
            drawFormat.LineAlignment = StringAlignment.Center;

            g.DrawString(text, font, Brushes.White, r , drawFormat);

        }

               
        

    }
}
