namespace DorveRel
{
    /// <summary>
    /// Error numbers LormeVel's PSD_Tcp_MetaData sets on a command that got no answer. Like the
    /// other local errors of the command classes (65536 to 65540) they lie above the 16-bit device
    /// error codes a NAK carries.
    /// </summary>
    public partial class PSD_core
    {
        /// <summary>No answer within the receive timeout.</summary>
        public const int ERR_SendFtoPSD = 65541;
        /// <summary>The socket threw while sending or receiving.</summary>
        public const int ERR_SendTCP_B = 65542;
        /// <summary>No frame was built to send.</summary>
        public const int ERR_SndFrmCtrlM = 65543;
    }
}
