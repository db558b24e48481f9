namespace DorveRel
{
    /// <summary>
    /// Motor statistics of the motor manager. The manager creates one per motor list; nothing
    /// reads it yet, so it holds no data.
    /// </summary>
    public class PSD_MotorStatistik
    {
    }
}
