namespace PSDErrViewer
{
    /// <summary>
    /// The suite's error item (DorveRel.PSD_ErrorItem, linked from 007) with what the viewer shows beside it.
    /// </summary>
    public class PSD_ErrorItem : DorveRel.PSD_ErrorItem
    {
        public int EventID { get; set; }
        /// <summary>Number of the warning/error word (lut column "word").</summary>
        public int WarningWordNumber { get { return errWord; } }
        /// <summary>Bit in that word (lut column "nipple").</summary>
        public int Bit { get { return errNipple; } }

        public string CANopen_ID()
        {
            return string.Format("0x{0}", CanOpenID.ToString("X4"));
        }

        public string GUI_ErrorReactionStr()
        {
            return ForceDefaultReaction ? "NOT Configurable" : "Configurable";
        }

        public string GUI_QuittableStr()
        {
            return NotQuittable ? "NOT quittable" : "quittable";
        }
    }
}
