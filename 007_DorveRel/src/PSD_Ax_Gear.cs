/*
 * Holds no axis gear state; its constructor does nothing.
 */
namespace DorveRel
{
    public class PSD_Ax_Gear
    {
        // Konstruktor
        public PSD_Ax_Gear()
        {
        }
      
    }

}
