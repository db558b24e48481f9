/*
 * A TreeView that paints node text itself: the selected node uses the public SelForeColor and
 * SelBackColor, and every other node uses the foreground and background colors captured when the
 * control was constructed.
 */
using System.Windows.Forms;
using System.Drawing;


namespace MiveLio
{
    public class RsTreeView : TreeView
    {
        /// <summary>
        /// Public fields read on every node paint, so new values show on the next redraw; defaults
        /// are black on orange.
        /// </summary>
        public Color SelForeColor;
        public Color SelBackColor;

        /// <summary>
        /// Snapshots of ForeColor and BackColor taken in the constructor; later changes to those
        /// properties do not reach unselected nodes, which are drawn only with these copies.
        /// </summary>
        private Color forC;
        private Color bckC;

        public RsTreeView()
        {
            // OwnerDrawText makes the control call OnDrawNode for each node's text area while it
            // still draws lines, expand glyphs and images itself.
            this.DrawMode = TreeViewDrawMode.OwnerDrawText;

            SelForeColor = Color.Black;
            SelBackColor = Color.Orange;

            forC = this.ForeColor;
            bckC = this.BackColor;
        }

        #region override OnDrawNode
        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            // Selection is found by reference against the owning tree's SelectedNode, with no
            // focus check, so the selected node keeps the highlight colors when the tree loses
            // focus.
            if (e.Node == e.Node.TreeView.SelectedNode)
            {
                // The bounds are filled first so the text's background matches the whole label
                // rectangle.
                e.Graphics.FillRectangle(new SolidBrush(SelBackColor), e.Bounds);
                TextRenderer.DrawText(e.Graphics,
                      e.Node.Text,                            // The text
                      e.Node.NodeFont ?? Font,                        // Font
                      e.Bounds,                               // Bounding rectangle
                      SelForeColor, SelBackColor,
                              TextFormatFlags.Default);       // Text formatting flags
            }
            else
            {
                e.Graphics.FillRectangle(new SolidBrush(bckC), e.Bounds);
                TextRenderer.DrawText(e.Graphics,
                           e.Node.Text,                            // The text
                           e.Node.NodeFont ?? Font,                        // Font
                           e.Bounds,                               // Bounding rectangle
                           forC, bckC,                             // Colors
                           TextFormatFlags.Default);               // Text formatting flags
            }
        } 
        #endregion
    }
}
