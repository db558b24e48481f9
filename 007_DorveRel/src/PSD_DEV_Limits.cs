namespace DorveRel
{
    /// <summary>
    ///  These services are to limit the currents drawn from the Mains supply and 
    ///  the current drawn by the drive. i.e. such service are better referred tot he device.
    /// </summary>
    public class PSD_DEV_Limits
    {
        /// <summary>
        /// Has no state; the constructor leaves the class empty.
        /// </summary>
        public PSD_DEV_Limits()
        {


        }
    }
}
