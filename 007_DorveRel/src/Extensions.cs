/*
 * Sets a control's non-public DoubleBuffered property through reflection, so buffering can be
 * switched from outside the control's own class.
 */
using System.Windows.Forms;

namespace DorveRel
{
    public static class Extensions
    {
        public static void DoubleBuffered(this Control control, bool enabled)
        {
            var aProp = control.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            aProp.SetValue(control,enabled,null);
        }
    }
}
