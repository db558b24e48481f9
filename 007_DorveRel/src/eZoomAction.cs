/*
 * Names three zoom requests, numbered 0 to 2, with zero as the reset.
 */
using System.Windows.Forms;

namespace DorveRel
{
    public enum eZoomAction
    {
        ResetZoomTo1 = 0,
        IncreaseZoom = 1,
        DecreaseZoom = 2
    }
}
