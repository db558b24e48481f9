namespace DorveRel
{
    /// <summary>
    /// Safety data of one drive in two sets: wiz* are the wizard's own settings (the device and
    /// axes of the configuration core), ul* are empty sets that an upload from the drive fills,
    /// so both can be compared (PSDgui_LvDlg) before a download.
    /// </summary>
    public partial class PSD_Safety
    {
        private readonly PSD_CFG_Core theCore;

        public PSD_DEV_Safety wizDevice;
        public PSD_Ax_Safety wizAxis1, wizAxis2, wizAxis3;
        public PSD_Ax_SafetyAdvanced wizAdvAxis1, wizAdvAxis2, wizAdvAxis3;

        public PSD_DEV_Safety ulDevice = new PSD_DEV_Safety();
        public PSD_Ax_Safety ulAxis1 = new PSD_Ax_Safety(), ulAxis2 = new PSD_Ax_Safety(), ulAxis3 = new PSD_Ax_Safety();
        public PSD_Ax_SafetyAdvanced ulAdvAxis1, ulAdvAxis2, ulAdvAxis3;

        public PSD_Safety(PSD_CFG_Core core)
        {
            theCore = core;
            wizDevice = core.thePSD.Device.Safety;
            wizAxis1 = core.thePSD.Axis1.Safety;
            wizAxis2 = core.thePSD.Axis2.Safety;
            wizAxis3 = core.thePSD.Axis3.Safety;
            wizAdvAxis1 = core.thePSD.Axis1.SafetyAdv;
            wizAdvAxis2 = core.thePSD.Axis2.SafetyAdv;
            wizAdvAxis3 = core.thePSD.Axis3.SafetyAdv;
            ulAdvAxis1 = new PSD_Ax_SafetyAdvanced(ulAxis1);
            ulAdvAxis2 = new PSD_Ax_SafetyAdvanced(ulAxis2);
            ulAdvAxis3 = new PSD_Ax_SafetyAdvanced(ulAxis3);
        }

        /// <summary>
        /// The wizard's safety settings of every used axis must allow a download; the first axis
        /// that refuses is shown with its reason and false is returned.
        /// </summary>
        public bool CheckConfigurationBeforeDownload()
        {
            return wizDevice.DO_PreCfgDownloadCheck(theCore);
        }

        /// <summary>
        /// Text of a safety error number, from DB/LUT/lutSafErrors.psd.
        /// </summary>
        public string ERR_GetSafetyError(int errNo)
        {
            return new LUT_SafErrorInfo(errNo).GUI_Text();
        }
    }
}
