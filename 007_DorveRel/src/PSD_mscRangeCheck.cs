/*
 * Declares an empty range-check class with only a parameterless constructor.
 */
using System.Windows.Forms;


namespace DorveRel
{
    public class PSD_mscRangeCheck
    {
        public PSD_mscRangeCheck()
        {
        }

    }
}
