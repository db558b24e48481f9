/*
 * Numbers wizard entries explicitly in ranges: device entries below 100, axis entries from 100,
 * safety entries from 300, then 400, 500 and the special values 999 and 2000. Several later names
 * alias existing members.
 */
namespace DorveRel
{
    public enum eWizardIds
    {
        DeviceConnection = 0,
        DeviceSelection = 1,
        DeviceSettings = 2,
        DeviceBrakingResistor = 3,
        DeviceGearingSource1 = 4,
        DeviceErrorReactions = 10,
        DeviceOnlineIdentification = 20,
        DevicePLC = 30,
        DeviceIOBoard = 40,
        DeviceFunctions = 99,

        AxisInfo = 100,
        AxisOperationMode = 110,
        AxisMechanic = 120,
        AxisActuator = 121,
        AxisGear = 122,
        AxisWorld = 130,
        AxisMotor = 140,
        AxisMotorBrake = 141,
        AxisMotorFeedback = 142,
        AxisMotorSettings = 143,
        AxisInertia = 149,
        AxisLimits = 180,
        AxisHoming = 190,
        AxisJerkRamps = 200,
        AxisSupervision = 210,
        AxisDigitalIO = 220,
        AxisErrorReactions = 230,
        AxisFieldbusEtherCAT = 241,
        AxisFieldbusProfiNet = 242,
        AxisFieldbusEthernetIP = 243,
        AxisFieldbusCANopen = 244,

        DeviceSafety = 300,
        /// <summary>
        /// The safety function members follow AxisSafety with no gaps, from 311 through 320.
        /// </summary>
        AxisSafety = 310,
        AxisSafetySOS = 311,
        AxisSafetySS1 = 312,
        AxisSafetySS2 = 313,
        AxisSafetySLS = 314,
        AxisSafetySDI = 315,
        AxisSafetySLI = 316,
        AxisSafetySLP = 317,
        AxisSafetySMS = 318,
        AxisSafetySSM = 319,
        AxisSafetySCA = 320,
        /// <summary>
        /// Aliases carry the same numbers as their targets, so a switch cannot list an alias and
        /// its target as separate cases, because the compiler rejects a duplicate case label.
        /// </summary>
        SafetyAxIntro = AxisSafety,
        SafetyAxIntroSCA = AxisSafetySCA,
        // names used by BrinoTro (frmMain, theCore)
        wizConfig1 = DeviceSelection,
        _020_ODI = DeviceOnlineIdentification,
        _402_Device = DeviceSettings,

        AxisOptimization = 400,
        AxisPLCProgramming = 500,
        AxisNotAvailable = 999,
        RS_GodMode = 2000,
    }
}
