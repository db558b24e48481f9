namespace DorveRel
{
    /// <summary>
    /// Device PLC settings: object 0x2810 (programmability disabled, "PLC downgrade") and 0x2812
    /// (PLC cycle time jitter).
    /// </summary>
    public class PSD_DEV_PLC
    {
        public ushort x2810_0;
        public ushort PCL_CycleTimeJitter = 100;

        /// <summary>
        /// Programmability is disabled when 0x2810 is not 0.
        /// </summary>
        public bool IsDowngraded
        {
            get { return x2810_0 != 0; }
            set { x2810_0 = (ushort)(value ? 1 : 0); }
        }
    }
}
