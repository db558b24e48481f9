/*
 * Lists the ids of user-triggered actions as explicit int values in numeric bands. The bands run
 * from 100000 to 320000 for motor, device, safety, fieldbus and menu actions, and from 400000 to
 * 900000 for firmware, script, tool, PLC, I/O and test actions. Only I01_Example and I16_WinDrv
 * are aliases.
 */
namespace DorveRel
{
    public enum eActionIds
    {
        /// <summary>
        /// noAction is 0, the default value of an unset field.
        /// </summary>
        noAction = 0,

        UL_MotorNamePlate = 100001,
        Select_MotorFromRepository = 100002,
        Import_MotorFromFile = 100003,
        Export_MotorToFile = 100004,
        Edit_NewMotor = 100005,
        Edit_ExistingMotor = 100006,
        Confirm_usageOfProposedNominalPoint = 100007,

        Test_CsvExport = 100009,
        Import_AxisConfiguration = 100010,
        Export_AxisConfiguration = 100011,

        GUI_goto_DeviceSettings = 100020,

        Select_CustomerMotor = 100090,

        Set_WorldTODefault = 100100,

        PSD_SelectHoming = 100200,

        PSD_SelectFromWizard = 100300,
        PSD_UL_DeviceIndentification_USE = 100301,
        PSD_use_last_Ordercode = 100302,

        PSD_DEV_BrakingResistor = 100400,
        PSD_Motor_Choke = 100401,

        PSD_UL_DeviceIdentification = 100500,
        CC_PsdDeviceIdentification = 100501,
        /// <summary>
        /// The last digit of the _QT_A1 to _A3 ids, like the A1 to A3 error and catalog ids, is the
        /// axis number, 1 to 3.
        /// </summary>
        PSD_UL_DeviceIdentification_QT_A1 = 100511,
        PSD_UL_DeviceIdentification_QT_A2 = 100512,
        PSD_UL_DeviceIdentification_QT_A3 = 100513,

        GUI_SHOW_ODI_TXT = 100550,
        GUI_SHOW_WIZARD_CFG = 100551,
        GUI_SHOW_OBJDIR_CSV = 100552,

        Set_TcpSettings = 100600,
        Set_TCPIP_address = 100601,
        Set_NetAdapter = 100602,
        Set_PSD_ConfigPort = 100610,
        Set_PSD_FBIEthPort = 100611,

        Export_PSDSafetySettings = 100700,
        Import_PSDSafetySettings = 100701,
        Show_SAF_UserNames = 100710,
        Edit_SAF_UnamePwd = 100711,

        TCP_SAF_DL_Firmware= 100712,
        TCP_SAF_DL_CFG= 100713,
        TCP_SAF_UL_CFG = 100714,

        Select_V3AxisEncoder = 100720,
        Select_V3AxisEncoderPSD = 100721,

        GM_SetDataVersion2 = 100728,
        GM_SetDataVersion3 = 100729,
        GM_DO_SAF_LogOff = 100730,

        FB__Edit_Mapping = 100800,
        FB__Upload_Mapping = 100801,
        FB__Download_Mapping = 100802,
        FB__DeleteMapping = 100803,
        FB__Edit_CANopenMapping = 100840,

        A1_ShowErrorInfo = 100901,
        A2_ShowErrorInfo = 100902,
        A3_ShowErrorInfo = 100903,

        A1_GotoMotorCatalog = 190001,
        A2_GotoMotorCatalog = 190002,
        A3_GotoMotorCatalog = 190003,

        UL_PsdParCache = 200000,
        UL_ErrorHistory = 200001,
        UL_PsdCompleteParameterList = 200002,

        GUI_ShowErrorHistory = 200003,

        DEV_CloneDrive2SDcard = 300002,
        /// <summary>
        /// GM_ 300010 to 300040, TOOLS_ 500002 and 500003, and PLC_ 600001 to 600006 carry the same
        /// numbers as the matching eExecuteCmds members. PSD_use_last_Ordercode,
        /// PSD_DEV_BrakingResistor, the safety import and export ids, and RS_StartTestGui do not.
        /// </summary>
        GM_OpenObjectViewer = 300010,
        GM_EditProgramSettings = 300011,
        GM_StartTerminal = 300012,
        GM_StartFileCommander = 300013,
        GM_EditSimulateSettings = 300014,
        GM_DoFileBackup = 300019,
        GM_ONL_CMD13 = 300020,

        GM_ForceParCacheUpload = 300030,

        GM_DisableSimulateMode = 300040,

        SM_SetSoftMotionParameter = 310000,
        SM_GetSoftMotionParameter = 310001,
        SM_EditSoftMotionParameter = 310002,

        UU_EditUserUnits = 320000,


        TCP_PSD_DL_Firmware_V1 = 400001,
        TCP_PSD_DL_Firmware_V2 = 400002,
        TCP_PSD_DL_Firmware_V3 = 400003,
        TCP_PSD_DL_Config = 400010,
        TCP_PSD_UL_Config = 400011,
        TCP_PSD_RESET_Config = 400020,

        DEV_EXECUTE_SCRIPT = 490000,

        TOOLS_RtfEditor = 500002,
        TOOLS_ErrorViewer = 500003,

        PLC_StartCodesys = 600001,
        PLC_UploadProject = 600002,
        PLC_DownloadProject = 600003,
        PLC_DeleteProject = 600004,
        PLC_ImportProject = 600005,
        PLC_ExportProject = 600006,
        PLC_StartProgram = 600010,
        PLC_StopProgram = 600011,

        PLC_EditAxisRecipeTable = 600100,

        PLC_SelectCodesysExePath = 600200,
        PLC_SelectCodesysProfile = 600201,

        /// <summary>
        /// The second I/O block repeats the first at +100; for example, IO_DigitalIO1 is 700002 and
        /// IO_DigitalIO2 is 700102.
        /// </summary>
        IO_ConfigWizard1 = 700001,
        IO_DigitalIO1 = 700002,
        IO_EncoderConfig1 = 700003,
        IO_EncoderSSI1 = 700004,
        IO_LoadControl1 = 700005,
        IO_ExternalSetpoint1 = 700006,

        IO_CFG1_Import = 700090,
        IO_CFG1_Export = 700091,

        IO_ConfigWizard2 = 700101,
        IO_DigitalIO2 = 700102,
        IO_EncoderConfig2 = 700103,
        IO_EncoderSSI2 = 700104,
        IO_LoadControl2 = 700105,
        IO_ExternalSetpoint2 = 700106,

        IO_CFG2_Import = 700190,
        IO_CFG2_Export = 700191,
        /// <summary>
        /// I01_Example is 700001 and I16_WinDrv is 700191, so they add names, not actions.
        /// </summary>
        I01_Example = IO_ConfigWizard1,
        I16_WinDrv = IO_CFG2_Export,

        RS_StartTestGui = 900000,
        RS_CopyIni2Clipboard = 900001
    }
}
