/*
 * Records the active calculation mode and whether acceleration, deceleration and velocity follow a
 * triangle or trapezoid shape; every shape defaults to Dreieck.
 */
namespace ValreTro
{
    public class PSDPV_Status
    {
        public bool Error;
        public int ErrorNo;

        public enCalcMode CalcType;
        public enDriveMode AccType;
        public enDriveMode DecType;
        public enDriveMode VelocityType;


        public PSDPV_Status()
        {
            CalcType = enCalcMode.Modus1;
            AccType = enDriveMode.Dreieck;
            DecType = enDriveMode.Dreieck;
            VelocityType = enDriveMode.Dreieck;
        }

    }
}
