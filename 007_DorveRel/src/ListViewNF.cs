/*
 * A ListView that paints through a double buffer and forwards every notify message except id 20 to
 * its base handler.
 */
using System.Windows.Forms;

namespace DorveRel
{
	public class ListViewNF : ListView
	{
		public ListViewNF()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.EnableNotifyMessage, true);
	    }
		protected override void OnNotifyMessage(Message m)
		{
			if (m.Msg != 20)
			{
				base.OnNotifyMessage(m);
			}
		}
	}
}
