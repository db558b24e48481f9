/*
 * Holds a calculation's error flag and number plus its calculation and drive modes; the
 * constructor starts with Modus1 and Dreieck for all three drive modes.
 */
namespace ValreTro
{
    // ProfileViewer StatusContainer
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
