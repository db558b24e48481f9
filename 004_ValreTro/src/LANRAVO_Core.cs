/*
 * Defines two modes; NotSet is zero, the default value for an unset enCalcMode.
 */
using System.Windows.Forms;


namespace ValreTro
{
    public enum enCalcMode
    {
        NotSet = 0,
        Modus1 = 1,
        Modus2 = 2
    }


    public enum enDriveMode
    {
        Dreieck = 0,
        Trapez = 1
    }


}
