/*
 * Gives navigator modes explicit numbers and adds alias names that share those numbers, so an
 * alias compares equal to its target.
 */
namespace DorveRel
{
    public enum eWizNavigatorMode
    {
        DeviceCfg = 0,
        Axis1Cfg = 1,
        Axis2Cfg = 2,
        Axis3Cfg = 3,
        SafetyCfg = 10,
        AllInOneMode = 100,
        AxisNotAvailable = 999,

        // names used by BrinoTro (frmMain, theCore)
        Device = DeviceCfg,
        Axis1 = Axis1Cfg,
        Axis2 = Axis2Cfg,
        Axis3 = Axis3Cfg,
        Safety = SafetyCfg,
        /// <summary>
        /// eWizNmNormal and eWizNmPLC both equal AllInOneMode (100), so Enum.ToString on 100 may
        /// return any of these names.
        /// </summary>
        eWizNmNormal = AllInOneMode,
        eWizNmSafePar = SafetyCfg,
        eWizNmPLC1 = Axis1Cfg,
        eWizNmPLC = AllInOneMode,
    }
}
