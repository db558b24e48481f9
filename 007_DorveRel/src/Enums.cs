/*
 * Defines the numeric codes used across the drive tool: order-code positions, fieldbus and
 * feedback kinds, GUI and online command ids, axis commands and states, safety fault reactions,
 * scope settings and I/O input functions. Most enums pin explicit values, and many add alias names
 * that reuse an existing value, so one number can be reached by several names. Where enums
 * overlap, such as the feedback lists, equal names mostly carry equal numbers, so a cast between
 * them keeps the meaning; the exceptions are noted at the members. Only eTestMoveMode takes its
 * values from another enum, eAxisCxxs, so renumbering there changes it too.
 */
namespace DorveRel
{
  /// <summary>
  /// _01_PSD is 0 and value 1 is unused, so from _02_Generation on the value equals the position
  /// number in the name, but the first position does not follow that pattern.
  /// </summary>
  public enum eOrderCodeIds
  {
    _01_PSD = 0,
    _02_Generation = 2,
    _03_DeviceType = 3,
    _04_MountingType = 4,
    _05_MotorOutputs = 5,
    _06_PowerInfo = 6,
    _07_Technology = 7,
    _08_Fieldbus = 8,
    _09_Feedback = 9,
    _10_Option1 = 10,
    _11_Option2 = 11,
    _12_CustomInfo = 12
  }

  /// <summary>
  /// EtherCAT through CANopen hold 1 to 4, the same numbers as in eFieldbusType, so a cast between
  /// the two enums keeps the bus. Both defFieldbus and disabled are 0, so 0 has two names.
  /// </summary>
  public enum eMultiFieldbus
  {
    defFieldbus = 0,
    EtherCAT = 1,
    Profinet = 2,
    Ethernet_IP = 3,
    CANopen = 4,
    disabled = defFieldbus,
  }

  /// <summary>
  /// Members without an initializer count up from 0, so NoFieldbus is 0 and CANopen is 4. The
  /// aliases add no values: Profibus reads back as 2, and both CANopen profile names are 4, so once
  /// assigned the enum cannot tell DS401 from DS402.
  /// </summary>
  public enum eFieldbusType
  {
    NoFieldbus,
    EtherCAT,
    Profinet,
    Ethernet_IP,
    CANopen,
    EthCat = EtherCAT,
    Profibus = Profinet,
    NO_Fieldbus = NoFieldbus,
    CANOPEN_DS401 = CANopen,
    CANOPEN_DS402 = CANopen,
  }

  /// <summary>
  /// Implicit values in declared order: remark 0, CAT 1, PAR 2.
  /// </summary>
  public enum eFBMappingObj
  {
    remark,
    CAT,
    PAR
  }

  /// <summary>
  /// The base values are single bits from 1 up to 0x400, so several requests can be combined with
  /// bitwise OR into one uint and tested with a mask. Apart from Plugin, which is 0 and sets no
  /// bit, the later names are aliases of these bits. A new distinct request therefore needs an
  /// unused bit, such as 0x800.
  /// </summary>
  public enum eODI_ExtensionMode: uint
  {
    rdAxisErrorHistory = 1,
    rdTcpEthernet = 2,
    wrTcpObjects = 4,
    rdE2PromData = 8,
    PLC_UploadProject = 0x10,
    PLC_DownloadProject = 0x20,
    PLC_DeleteProject = 0x40,
    PLC_StartIfStopped = 0x80,
    PLC_StopIfRunning = 0x100,
    PLC_ReloadProjectandStart = 0x200,
    DEV_DoScript = 0x400,
    PlcUpload = PLC_UploadProject,
    PlcDownload = PLC_DownloadProject,
    PlcDelete = PLC_DeleteProject,
    PlcStop = PLC_StopIfRunning,
    PlcRestart = PLC_StartIfStopped,
    Plugin_Script = DEV_DoScript,
    Plugin = 0,
    OD_ReadAxisErrorHistory = rdAxisErrorHistory,
    OD_ReadCan = rdTcpEthernet,
    ExtendedIP = rdTcpEthernet,
    OD_ReadList = wrTcpObjects,
    OD_LoadPAC = rdE2PromData,
    OD_ReadPsdObjList = PLC_UploadProject,
    OD_WritePsdObjList = PLC_DownloadProject,
    PLC_DL_last_PLCapp = PLC_DownloadProject,
    OD_DeletePsdObjList = PLC_DeleteProject,
    PLC_Start_Last_Application = PLC_DeleteProject,
    OD_MY_YOU_WANT_TO_START_PLC = PLC_StartIfStopped,
    OD_MY_YOU_WANT_TO_STOP_PLC = PLC_StopIfRunning,
    OD_PLC_ReloadAndStart = PLC_ReloadProjectandStart,
    Start_Plc = PLC_ReloadProjectandStart,
    PLC_PowerOnOff = PLC_ReloadProjectandStart,
    OD_DEV_EXECUTE_SCRIPT = DEV_DoScript,
  }

  /// <summary>
  /// Keeps the eOneAxisFeedbackType codes for the three kinds it lists, so 4 is Resolver in both.
  /// </summary>
  public enum eMoreAxisFeedbackType
  {
    NoFeedBack = 0,
    HiperfaceDSL = 1,
    Resolver = 4

  }

  /// <summary>
  /// The full single-axis list runs 0 to 10 without gaps. The rotary and linear lists below are
  /// subsets that use the same numbers.
  /// </summary>
  public enum eOneAxisFeedbackType
  {
    NoFeedBack = 0,
    HiperfaceDSL = 1,
    Endat22_digital = 2,
    BISS_C = 3,
    Resolver = 4,
    Encoder_1Vpp = 5,
    Encoder_AB_5V = 6,
    Analog_HALL_SinCos = 7,
    Analog_HALL120 = 8,
    Endat22_12V = 9,
    BISS_C_12V = 10
  }

  public enum eRotFeedbackType
  {
    NoFeedBack = 0,
    HiperfaceDSL = 1,
    Endat22_digital = 2,
    Resolver = 4,
    Encoder_1Vpp = 5,
    Encoder_AB_5V = 6,
    Analog_HALL_SinCos = 7
  }

  /// <summary>
  /// Holds only 0 and the codes 5 to 7. Casting an unlisted code such as 4 to this type gives an
  /// unnamed value, not an error, so Enum.IsDefined is needed to detect it.
  /// </summary>
  public enum eLinFeedbackType
  {
    NoFeedBack = 0,
    Encoder_1Vpp = 5,
    Encoder_AB_5V = 6,
    Analog_HALL_SinCos = 7,
  }
  /// <summary>
  /// Codes 0 to 8 line up with eOneAxisFeedbackType. BISS_C_12V, however, is 9 here, while
  /// eOneAxisFeedbackType uses 9 for Endat22_12V and 10 for BISS_C_12V, so that code does not keep
  /// its name through a numeric cast. Sinus is another name for 5.
  /// </summary>
  public enum eFeedbackType
  {
    NoFeedBack = 0,
    HiperfaceDSL = 1,
    Endat_22 = 2,
    BISS_C = 3,
    Resolver = 4,
    Encoder_1Vpp = 5,
    Encoder_AB_5V = 6,
    Analog_HALL__90 = 7,
    Analog_HALL_120 = 8,
    BISS_C_12V = 9,
    Sinus = Encoder_1Vpp,
  }

  /// <summary>
  /// Uses the same codes as eOneAxisFeedbackType for 0, 1 and 4 to 7. eFeedbackTypeMultiA23 below
  /// keeps only 0, 1 and 4.
  /// </summary>
  public enum eFeedbackTypeMultiA1
  {
    NoFeedBack = 0,
    HiperfaceDSL = 1,
    Resolver = 4,
    Encoder_1Vpp = 5,
    Encoder_AB_5V = 6,
    Analog_HALL__90 = 7
  }
  public enum eFeedbackTypeMultiA23
  {
    NoFeedBack = 0,
    HiperfaceDSL = 1,
    Resolver = 4
  }
  /// <summary>
  /// Values are sparse (0 to 4, then 10 and 20), so iterating the modes needs Enum.GetValues rather
  /// than a counted range.
  /// </summary>
  public enum eGuiGridMode
  {
    InvalidMode = 0,
    TestMoveParameters = 1,
    JogMoveParameters = 2,
    ProfilePlayerMode = 3,
    HomeMode = 4,
    TcpSettings = 10,
    ScopeStartErrorInfo = 20
  }

  /// <summary>
  /// Off and JogMove share 0, and the later aliases map step names onto existing values; for
  /// example, StartProfilePlayer is RunProfile1, 11. The run steps 11 to 13 and StopProfileRun 100
  /// leave gaps, and CancelProfileMode is the only negative value.
  /// </summary>
  public enum eProfilePlayerMode
  {
    CancelProfileMode = -1,
    Off = 0,
    JogMove = Off,
    CreateProfileBin = 1,
    DownloadProfileBin = 2,
    LoadProfileBin = 3,
    StartProfile = 4,
    WaitGearIn = 5,
    RunProfile1 = 11,
    RunProfile2 = 12,
    RunProfile3 = 13,
    StopProfileRun = 100,
    // the same steps as the online thread (LormeVel PSD_Tcp_Do_OPT) names them
    OFF = Off,
    LoadFW = DownloadProfileBin,
    StartGearing = WaitGearIn,
    StartProfilePlayer = RunProfile1
  }

  /// <summary>
  /// The hex values are 10 and 11 for the VC buttons, 20 to 22 for jog, and 100 for
  /// CloseOptimization. The upper-case names are aliases, so UPDATE_SINGLE_PARAMETER_DLG and
  /// SetVCBTN are both 11 and cannot both appear as case labels in one switch.
  /// </summary>
  public enum eGuiCmd
  {
    DummyCmd0 = 0,

    ResetVCBTN = 0x0A,
    SetVCBTN = 0x0B,

    JogPlusEnabled = 0x14,
    JogMinusEnabled = 0x15,
    JogStopExecuted = 0x16,

    CloseOptimization = 0x64,
    UPDATE_CONFIGURATION_STATE_VIEW = ResetVCBTN,
    UPDATE_SINGLE_PARAMETER_DLG = SetVCBTN,
    CMDFWD_BTN_PRESSED = JogPlusEnabled,
    CMDBWD_BTN_PRESSED = JogMinusEnabled,
    AXISSTATUS_ONLY = JogStopExecuted,
  }
  /// <summary>
  /// CompaereObjDirMode, 1, is the only mode besides the invalid 0.
  /// </summary>
  public enum eCompareMode
  {
    InvalidMode = 0,
    CompaereObjDirMode = 1
  }

  /// <summary>
  /// ipadr is 99, set apart from the numeric modes 0 to 2.
  /// </summary>
  public enum ePSDInputBoxMode
  {
    defaultmode = 0,
    intvalue = 1,
    uintvalue = 2,
    ipadr = 99
  }

  /// <summary>
  /// Implicit values 0 to 5 follow declared order. PSD aliases 1, UploadfromPSD, and TCP aliases 2,
  /// UploadfromMotorNameplate.
  /// </summary>
  public enum eSource
  {
    NotAssigned,
    UploadfromPSD,
    UploadfromMotorNameplate,
    ImportFromProject,
    ImportFromMotorFile,
    GuiUserDefined,
    PSD = UploadfromPSD,
    TCP = UploadfromMotorNameplate,
  }

  /// <summary>
  /// uint with implicit values 0, 1 and 2.
  /// </summary>
  public enum eExportInfo: uint
  {
    PSD_CFG = 0,
    PSD_AXIS_CFG,
    PSD_LAST_ODI
  }

  /// <summary>
  /// Command ids are grouped in numeric bands: the tens for configuration transfer, the hundreds
  /// for TCP, device, export and safety dialogs, 10000 to 30000 for onl_ commands, and 100000
  /// upward for menu, tool, PLC and navigator actions. From DummyCmd on, names are aliases of
  /// earlier values except SHOW_WIZARD, eSetupModeOn, eGlobalWF and eSOB_WF. Because a value can
  /// have several names, ToString may return any of them, and a switch may list each value only
  /// once.
  /// </summary>
  public enum eExecuteCmds
  {
    /// <summary>
    /// eInvalidCmd and its alias _UNKNOWN are -1, below void_Cmd 0. An unset field, which defaults
    /// to 0, therefore reads as void_Cmd rather than as invalid.
    /// </summary>
    eInvalidCmd = -1,
    _UNKNOWN = eInvalidCmd,
    void_Cmd = 0,

    onl_DL_CFG_to_PSD = 10,
    onl_UL_CFG_From_PSD = 11,
    onl_UL_ODI_from_PSD = 12,
    onl_UL_MotorNamePlate = 13,

    onl_DL_FieldBusMapping = 20,
    onl_UL_FieldBusMapping = 21,
    onl_UL_PsdParCache = 22,
    onl_UL_PsdCompleteParameterList = 23,

    onl_RESET_ConfigToDefault = 50,

    tcp_ChangeIpAdress = 200,
    tcp_ChangeIpAdressWithUpload = 201,
    tcp_ChangeIpAdressNoDialog = 209,
    tcpChangePsdConfigPortDlg = 211,
    tcpChangePsdFBIEthernetPortDlg = 212,

    psdNewSelectedDevice = 300,

    psdExportAxisConfiguration = 500,
    psdImportAxisConfiguration = 501,

    PSD_DEV_BrakingResistor = 600,

    Export_PSDSafetySettings = 700,
    Import_PSDSafetySettings = 701,

    psdShowSafetyUsernames = 710,
    psdEditSafetyUserPwd = 711,
    psd_DO_Safety_Logoff = 712,

    onl_OPT_OnOFF = 10000,
    onl_OPT_StartRequest = 10001,
    onl_OPT_StopRequest = 10002,

    onl_WF_WrFlash = 10100,

    onl_VP_ValidParameter = 10110,
    onl_VP_ValidParameterA1 = 10111,
    onl_VP_ValidParameterA2 = 10112,
    onl_VP_ValidParameterA3 = 10113,

    onl_gVP_GlobalValidParameter = 10119,

    onl_VC_ValidConfiguration = 10120,

    onl_QT_GlobalQuitError = 10130,
    onl_ActionRequest_Cmd = 10150,
    onl_QT_QuitError = 10160,

    onl_SetupModeOnOff = 10200,
    onl_MotorPoweredOnOff = 10201,
    onl_BrakeOnOff = 10202,

    onl_GUI_ShowTestMoveDlg = 10210,
    onl_WR_TestMoveParameter = 10211,
    onl_WR_TestMoveStart = 10212,

    onl_GUI_ShowJogDlg = 10215,
    onl_WR_JogMoveParameter = 10216,

    onl_HOME_GetValues = 10220,
    onl_HOME_SetValues = 10221,

    onl_DO_Home = 10240,

    onl_LC_ToggleONOFF = 10250,
    onl_LC_ResetPosition = 10251,

    onl_RetainData = 10290,
    onl_UL_ErrorHistory = 10291,
    onl_SHOW_ErrorHistory = 10292,

    onl_StopMove = 10299,

    onl_SAF_ACKIOERROR = 10300,
    onl_SAF_RESTART = 10304,
    onl_SAF_DL_FWP = 10305,

    onl_ShowProfilePlayerMoveDlg = 10400,
    onl_StartProfilePlayerMoveSequence = 10401,

    onl_FB_DeleteMapping = 10402,
    onl_CloneDrive2SDcard = 10403,

    onl_DEVMODE_Disable = 10500,
    onl_DEVMODE_Enable = 10501,

    onl_ScopeSetCH1 = 19011,
    onl_ScopeSetCH2 = 19012,
    onl_ScopeSetCH3 = 19013,
    onl_ScopeSetCH4 = 19014,

    onl_UpdatePsdFirmware_V1 = 19101,
    onl_UpdatePsdFirmware_V2 = 19102,
    onl_UpdatePsdFirmware_V3 = 19103,
    onl_DevExecuteScript = 19999,

    onl_PLC_StartProgramm = 20001,
    onl_PLC_StopProgramm = 20002,
    onl_PLC_ReloadProgramm = 20003,
    onl_PLC_Reset500 = 20004,
    onl_PLC_Delete = 20005,
    onl_PLC_LOADAPP = 20006,
    onl_PLC_SleepON = 20010,
    onl_PLC_SleepOFF = 20011,

    onl_UU_Update = 30000,

    /// <summary>
    /// PSD_use_last_Ordercode is 100000 here but 100302 in eActionIds, so members with the same
    /// name do not share a value across the two enums.
    /// </summary>
    PSD_use_last_Ordercode = 100000,

    /// <summary>
    /// The gm_ block, 300010 to 300040, uses the same numbers as the GM_ members of eActionIds. So
    /// do TOOLS_ 500002 and 500003 and PLC_ 600001 to 600006, which makes a cast between the two
    /// enums meaningful only within these bands.
    /// </summary>
    gm_OpenObjectViewer = 300010,
    gm_EditProgramSettings = 300011,
    gm_StartTerminal = 300012,
    gm_StartFileCommander = 300013,
    gm_EditSimulateSettings = 300014,
    gm_Service_DoFileBackup = 300019,
    gm_ONL_CMD13 = 300020,

    gm_ForceParCacheUpload = 300030,

    gm_DisableSimulateMode = 300040,

    RS_StartTestGui = 400000,

    TOOLS_RtfEditor = 500002,
    TOOLS_ErrorViewer = 500003,
    TOOLS_PsdSupportSite = 500100,

    PLC_StartCodesys = 600001,
    PLC_UploadProject = 600002,
    PLC_DownloadProject = 600003,
    PLC_DeleteProject = 600004,
    PLC_ImportProject = 600005,
    PLC_ExportProject = 600006,

    GUI_SetNavigatorModeDevice = 700000,
    GUI_SetNavigatorModeAxis1 = 700001,
    GUI_SetNavigatorModeAxis2 = 700002,
    GUI_SetNavigatorModeAxis3 = 700003,

    GUI_Show_ODI_TXT = 710000,
    GUI_Show_WIZARD_CFG = 710001,
    GUI_SHOW_OBJDIR_CSV = 710002,

    DummyCmd = 9999999,
    UL_DEVICE_INFO = onl_UL_ODI_from_PSD,
    UL_PSD_CONFIG = onl_UL_CFG_From_PSD,
    DL_PSD_CONFIG = onl_DL_CFG_to_PSD,
    UL_MOTOR_NAMEPLATE = onl_UL_MotorNamePlate,
    UL_FIELDBUS_SETTINGS = onl_UL_FieldBusMapping,
    DL_FIELDBUS_SETTINGS = onl_DL_FieldBusMapping,
    UL_PSD_VAR_FILE = onl_UL_PsdParCache,
    UL_PSD_VAR_FILE_COMPLETE = onl_UL_PsdCompleteParameterList,
    DO_PSD_RESET = onl_RESET_ConfigToDefault,
    CHANGE_PSD_IP = tcp_ChangeIpAdress,
    CHANGE_PSD_IP_AND_ULCFG = tcp_ChangeIpAdressWithUpload,
    CLOSE = tcp_ChangeIpAdressNoDialog,
    GOTO_PSD_IP_SETTINGS = tcpChangePsdConfigPortDlg,
    GOTO_TEAM_VIEWER_SETTINGS = tcpChangePsdFBIEthernetPortDlg,
    ODI_DTAT_ACCEPTED = psdNewSelectedDevice,
    EXPORT_PSD_AXIS_CFG = psdExportAxisConfiguration,
    IMPORT_PSD_AXIS_CFG = psdImportAxisConfiguration,
    EXPORT_SAFETY_CFG = Export_PSDSafetySettings,
    IMPORT_SAFETY_CFG = Import_PSDSafetySettings,
    SAF_SHOW_USERMANAGEMENT_DLG = psdEditSafetyUserPwd,
    SAF_DO_LOGOFF = psd_DO_Safety_Logoff,
    DO_OPTIMIZATION_ONOFF = onl_OPT_OnOFF,
    DO_ASCII_CMD = onl_ActionRequest_Cmd,
    CMD_CODESYS_START = onl_SetupModeOnOff,
    UL_ERROR_HISTORY = onl_UL_ErrorHistory,
    DO_SHOW_ERROR_HISTORY = onl_SHOW_ErrorHistory,
    DL_SAF_FWP = onl_SAF_DL_FWP,
    DO_RESET_FIELDBUS_ELEMENTS = onl_FB_DeleteMapping,
    DO_COPY_TO_SD_CARD = onl_CloneDrive2SDcard,
    DL_PSD_FWP_V1 = onl_UpdatePsdFirmware_V1,
    DL_PSD_FWP_V2 = onl_UpdatePsdFirmware_V2,
    DL_PSD_FWP_V3 = onl_UpdatePsdFirmware_V3,
    EXEC_PSD_SCRIPT = onl_DevExecuteScript,
    SELECT_LAST_PSD_ORDERCODE = PSD_use_last_Ordercode,
    START_OBJECT_EDITOR = gm_OpenObjectViewer,
    DO_EDIT_SETTINGS = gm_EditProgramSettings,
    START_FILE_COMMANDER = gm_StartFileCommander,
    DO_EDIT_SIMPSD_INI = gm_EditSimulateSettings,
    START_FILE_BACKUP_RESTORE = gm_Service_DoFileBackup,
    DO_REFRESH = gm_ONL_CMD13,
    DO_REFRESH_VARFILE = gm_ForceParCacheUpload,
    SHUTDOWN_SIMULATE_MODE = gm_DisableSimulateMode,
    RESET_MAPPING_STRUCT = RS_StartTestGui,
    /// <summary>
    /// SHOW_WIZARD is a literal 500001, not an alias, placed next to TOOLS_RtfEditor 500002.
    /// </summary>
    SHOW_WIZARD = 500001,
    SHOW_ERROR_LIST = TOOLS_ErrorViewer,
    SHOW_WIZARD_HELP = TOOLS_PsdSupportSite,
    CMD_PLC_ACTION_START = PLC_StartCodesys,
    CMD_CODESYS_START_WITH_PSD_PROJECT = PLC_StartCodesys,
    CMD_PLC_PROJECTARCHIVE_UPLOAD = PLC_UploadProject,
    CMD_PLC_PROJECTARCHIVE_DOWNLOAD = PLC_DownloadProject,
    CMD_PLC_PROJECTARCHIVE_DELETE = PLC_DeleteProject,
    CMD_PLC_PROJECTARCHIVE_IMPORT_MTCD = PLC_ImportProject,
    CMD_PLC_PROJECTARCHIVE_EXPORT_MTCD = PLC_ExportProject,
    CMD_PLC_ACTION_STOP = PLC_ExportProject,
    GOTO_DEVICECONFIG = GUI_SetNavigatorModeDevice,
    SHOW_ODI_TXT = GUI_Show_ODI_TXT,
    SHOW_WIZARD_CFG = GUI_Show_WIZARD_CFG,
    SHOW_OBJDIR_CSV = GUI_SHOW_OBJDIR_CSV,
    eSetupModeToggle = onl_SetupModeOnOff,
    /// <summary>
    /// eSetupModeOn has its own number, 10203, next to the toggles 10200 to 10202, while
    /// eSetupModeToggle above reuses 10200.
    /// </summary>
    eSetupModeOn = 10203,
    eQuit24 = onl_QT_QuitError,
    eQuiet_Cor24_AllAxis = onl_QT_GlobalQuitError,
    eFroceLastError = onl_StopMove,
    eWF_Parameter = onl_WF_WrFlash,
    /// <summary>
    /// eGlobalWF 10101 and eSOB_WF 10302 are new numbers, placed beside onl_WF_WrFlash 10100 and
    /// the onl_SAF_ block at 10300.
    /// </summary>
    eGlobalWF = 10101,
    eSOB_WF = 10302,
    eVP_Verify = onl_VP_ValidParameter,
    eVP_Verify_A1 = onl_VP_ValidParameterA1,
    eVP_Verify_A2 = onl_VP_ValidParameterA2,
    eVP_Verify_A3 = onl_VP_ValidParameterA3,
    eGlobalVP = onl_gVP_GlobalValidParameter,
    eVH_Verify = onl_VC_ValidConfiguration,
    eTestMove_GetParam = onl_GUI_ShowTestMoveDlg,
    eTestMove_SetParam = onl_WR_TestMoveParameter,
    eTestMove_Start = onl_WR_TestMoveStart,
    eJogMove_GetParam = onl_GUI_ShowJogDlg,
    eJogMove_SetParam = onl_WR_JogMoveParameter,
    eHome_GetParam = onl_HOME_GetValues,
    eHome_SetParam = onl_HOME_SetValues,
    eHoming = onl_DO_Home,
    eProfilePlayer_Get = onl_ShowProfilePlayerMoveDlg,
    eProfilePlayer_Start = onl_StartProfilePlayerMoveSequence,
    eCmdC_CmdSpecial1 = onl_ActionRequest_Cmd,
    eBrakeToggle = onl_BrakeOnOff,
    PLoadControl = onl_LC_ToggleONOFF,
    PLC_LxTargetSet = onl_LC_ResetPosition,
    WIDDEVMODE_ON = onl_DEVMODE_Enable,
    WIDDEVMODE_OFF = onl_DEVMODE_Disable,
    eGlobalTCP_CPL_Off = onl_DEVMODE_Enable,
    eGlobalTCP_CPL_On = onl_DEVMODE_Disable,
    ePLC_Sart = onl_PLC_StartProgramm,
    ePLC_CSP = onl_PLC_LOADAPP,
    ePLC_Slp_ON = onl_PLC_SleepON,
    ePLC_Slp_OFF = onl_PLC_SleepOFF,
    eUpdateUserUnit = onl_UU_Update,
  }

  /// <summary>
  /// EN is 0 and the others count up: DE 1, FR 2, IT 3. German and English add names, not
  /// languages.
  /// </summary>
  public enum eGuiLanguageIds
  {
    EN = 0,
    DE,
    FR,
    IT,
    German = DE,
    English = EN,
  }

  public enum eUserMode
  {
    Standard,
    Advanced
  }
  /// <summary>
  /// The defined modes are 0 to 3 and 129. NO and PositionProfile are aliases of 0 and 1.
  /// </summary>
  public enum eOperationMode
  {
    M0_NoOperationModedefined = 0,
    M1_OperationMode = 1,
    M2_OperationMode = 2,
    M3_OperationMode = 3,
    M129_Settings_via_Master = 129,
    NO = M0_NoOperationModedefined,
    PositionProfile = M1_OperationMode,
  }

  public enum eProfiNetPKW
  {
    ParameterChannel_not_used = 0,
    ParameterChannel_4words = 8,
    ParameterChannel_6words = 12
  }

  /// <summary>
  /// 0 means feedback is connected and 1 means none, so the numeric value reads opposite to a
  /// has-feedback flag.
  /// </summary>
  public enum eDigitalFeedbackSource
  {
    DigitalFeedbackConnected = 0,
    NoDigitalFeedback = 1
  }

  /// <summary>
  /// Feedback is 0 and the other sources are 20, 30 and 40, so the values between them have no
  /// name.
  /// </summary>
  public enum eCommutationSource
  {
    Feedback = 0,
    AutoCommutation = 20,
    DigitalHall = 30,
    DigitalHall_InvertDirection = 40
  }
  /// <summary>
  /// Value 4 is unused, and the two KTY types are 3 and 6.
  /// </summary>
  public enum eThermalSensorType
  {
    None = 0,
    PTC = 1,
    NTC = 2,
    KTY_84 = 3,
    PT1000 = 5,
    KTY_83 = 6
  }

  public enum eBrakeType
  {
    No_Brake = 0,
    With_Brake__0V_brake_engaged = 1,
    With_Brake_24V_brake_engaged = 2
  }

  /// <summary>
  /// NoTestMove is 0, and the two move kinds take their numbers, 43 and 44, from eAxisCxxs. A
  /// test-move mode can therefore be cast straight to the matching axis command, and renumbering
  /// C43 or C44 changes these values too. ePos aliases the absolute move.
  /// </summary>
  public enum eTestMoveMode
  {
    NoTestMove,
    AbsoluteTestMove = (int)eAxisCxxs.C43_AbsoluteTestMove,
    RelativeTestMove = (int)eAxisCxxs.C44_RelativeTestMove,
    ePos = AbsoluteTestMove,
  }

  /// <summary>
  /// Values are sparse: 0 to 2, 7, 9, 10, 14 and 15. ER_UseDesaultSetting (7) and its alias
  /// NOTAVAILABLE are declared last, but declaration order changes neither their values nor the
  /// ascending order that Enum.GetValues returns.
  /// </summary>
  public enum eErrorReaction
  {
    DisableControlLoopsMotorIsFreeToRotate = 0,
    Ramp_down_with_quick_down_ramp__Disable_control_loops = 1,
    Ramp_down_with_slow_down_ramp__Disable_control_loops = 2,
    Ramp_down_with_quick_down_ramp__Stay_controlled = 9,
    Ramp_down_with_slow_down_ramp__Stay_controlled = 10,
    Throw_warning = 14,
    ErrorIsCompletelyDisregarded = 15,
    NOTUSED = ErrorIsCompletelyDisregarded,
    ER_UseDesaultSetting = 7,
    NOTAVAILABLE = ER_UseDesaultSetting,
  }
  /// <summary>
  /// byte-sized; Alternative_1 is 1 by implicit increment.
  /// </summary>
  public enum eUserselection: byte
  {
    Nominal_0 = 0,
    Alternative_1
  }
  /// <summary>
  /// int-sized; the B aliases reuse 5 to 7.
  /// </summary>
  public enum eDummyObject: int
  {
    do8Bit = 5,
    do16Bit = 6,
    do32Bit = 7,
    B16 = do8Bit,
    B32 = do16Bit,
    B64 = do32Bit,
  }
  /// <summary>
  /// sbyte with FALSE 0 and TRUE 1, so any other stored value has no name.
  /// </summary>
  public enum eBoolValue_I8: sbyte
  {
    FALSE = 0,
    TRUE
  }
  /// <summary>
  /// byte-sized: Standard 0, Medium 1, High 2.
  /// </summary>
  public enum eAdditiveInertiaMass: byte
  {
    Standard = 0,
    Medium,
    High
  }

  /// <summary>
  /// short-sized: Default 0, DS402 1, PROFIdrive 2. StandardDrive aliases Default.
  /// </summary>
  public enum eDriveProfile: short
  {
    Default = 0,
    DS402,
    PROFIdrive,
    StandardDrive = Default,
  }

  /// <summary>
  /// The 100 and 200 bands for rotary and linear motors sit below the 1000 and 2000 steps.
  /// </summary>
  public enum eMotWizIds
  {
    Init = 0,
    RotMotors = 100,
    LinMotors = 200,
    MotorSelected = 1000,
    NestedWizard = 2000
  }

  public enum eWIZ_CMD
  {
    WIZ_DoNothing = 0,
    WIZ_Refresh = 1
  }

  /// <summary>
  /// short-sized, so values span -32768 to 32767, and invalid is short.MinValue, -32768, distinct
  /// from every other member. Modes 15, 16, 31, 32 and 36 are not defined, the two DS402 entries
  /// are negative, and the user modes are 128 and 129.
  /// </summary>
  public enum eHomingMode : short
  {
    NoHomingMode = 0,
    Mode01_HomingOnNegativeLimitSwitchAndNextPositiveIndex = 1,
    Mode02_HomingOnPositiveLimitSwitchAndNextNegativeIndex = 2,
    Mode03_HomingOnPositiveHomeSwitchNegativeEdgeAndIndex = 3,
    Mode04_HomingOnPositiveHomeSwitchPositiveEdgeAndIndex = 4,
    Mode05_HomingOnNegativeHomeSwitchNegativeEdgeAndIndex = 5,
    Mode06_HomingOnNegativeHomeSwitchPositiveEdgeAndIndex = 6,
    Mode07_HomingOnHomeSwitchNegativeSideNegativeEdgeAndIndexWithPositiveLimitSwitch = 7,
    Mode08_HomingOnHomeSwitchNegativeSidePositiveEdgeAndIndexWithPositiveLimitSwitch = 8,
    Mode09_HomingOnHomeSwitchPositiveSidePositiveEdgeAndIndexWithPositiveLimitSwitch = 9,
    Mode10_HomingOnHomeSwitchPositiveSideNegativeEdgeAndIndexWithPositiveLimitSwitch = 10,
    Mode11_HomingOnHomeSwitchPositiveSideNegativeEdgeAndIndexWithNegativeLimitSwitch = 11,
    Mode12_HomingOnHomeSwitchPositiveSidePositiveEdgeAndIndexWithNegativeLimitSwitch = 12,
    Mode13_HomingOnHomeSwitchNegativeSidePositiveEdgeAndIndexWithNegativeLimitSwitch = 13,
    Mode14_HomingOnHomeSwitchNegativeSideNegativeEdgeAndIndexWithNegativeLimitSwitch = 14,
    Mode17_HomingOnNegativeLimitSwitchWithoutIndex = 17,
    Mode18_HomingOnPositiveLimitSwitchWithoutIndex = 18,
    Mode19_HomingOnPositiveHomeSwitchNegativeEdgeWithoutIndex = 19,
    Mode20_HomingOnPositiveHomeSwitchPositiveEdgeWithoutIndex = 20,
    Mode21_HomingOnNegativeHomeSwitchNegativeEdgeWithoutIndex = 21,
    Mode22_HomingOnNegativeHomeSwitchPositiveEdgeWithoutIndex = 22,
    Mode23_HomingOnHomeSwitchNegativeSideNegativeEdgeWithoutIndexWithPositiveLimitSwitch = 23,
    Mode24_HomingOnHomeSwitchNegativeSidePositiveEdgeWithoutIndexWithPositiveLimitSwitch = 24,
    Mode25_HomingOnHomeSwitchPositiveSidePositiveEdgeWithoutIndexWithPositiveLimitSwitch = 25,
    Mode26_HomingOnHomeSwitchPositiveSideNegativeEdgeWithoutIndexWithPositiveLimitSwitch = 26,
    Mode27_HomingOnHomeSwitchPositiveSideNegativeEdgeWithoutIndexWithNegativeLimitSwitch = 27,
    Mode28_HomingOnHomeSwitchPositiveSidePositiveEdgeWithoutIndexWithNegativeLimitSwitch = 28,
    Mode29_HomingOnHomeSwitchNegativeSidePositiveEdgeWithoutIndexWithNegativeLimitSwitch = 29,
    Mode30_HomingOnHomeSwitchNegativeSideNegativeEdgeWithoutIndexWithNegativeLimitSwitch = 30,
    Mode33_HomingOnIndexPulseNextNegative = 33,
    Mode34_HomingOnIndexPulseNextPositive = 34,
    Mode35_ObsoleteMode = 35,
    Mode37_HomingOnCurrentPosition = 37,
    UserMode01_HomeOnPositiveMechanicalLimit = 128,
    UserMode02_HomeOnNegativeMechanicalLimit = 129,
    DS402_Hardware_Current = -1,
    DS402_HardwareAbsolute_plus = -2,
    invalid = short.MinValue,
  }

  /// <summary>
  /// sbyte with values 0 to 2.
  /// </summary>
  public enum eRelativeOption: sbyte
  {
    Relative_to_current_pos_target = 0,
    Relative_to_current_demand_position = 1,
    Relative_to_current_actual_position = 2
  }

  /// <summary>
  /// Axis numbers are one-based, 1 to 3. default(eAxisNo) is 0, which has no name.
  /// </summary>
  public enum eAxisNo: int
  {
    Axis1 = 1,
    Axis2 = 2,
    Axis3 = 3
  }

  /// <summary>
  /// Each value equals the voltage in its name, and UnDefined is 0.
  /// </summary>
  public enum eMainsVoltageVAC: int
  {
    UnDefined = 0,
    _24Vtestm = 24,
    _40Vtest = 40,
    _110VAC = 110,
    _200VAC = 200,
    _230VAC = 230,
    _380VAC = 380,
    _400VAC = 400,
    _480VAC = 480
  }

  /// <summary>
  /// ushort is needed because LinearPM_sync_AC_Motor is 32778, above short's maximum of 32767.
  /// </summary>
  public enum eCO_MotorType: ushort
  {
    NotDefined = 0,
    RotativePM_sync_AC_Motor = 10,
    LinearPM_sync_AC_Motor = 32778
  }

  /// <summary>
  /// uint-sized; only 0 and 0xC0 (192) are named.
  /// </summary>
  public enum eInvertMotorDirection: uint
  {
    NonInverted = 0,
    Inverted = 0xC0
  }

  #region safety

  public enum eSafetySelectedMapping: byte
  {
    WithoutAdvancedSafety = 0,
    AdvancedSafetyWithPositionAndSpeed = 1,
    AdvancedSafety = 2
  }

  /// <summary>
  /// uint-sized; 0 disables the encoder, and 1 to 10 name the encoder models.
  /// </summary>
  public enum eSafetyEncoderType: uint
  {
    EncoderDisabled = 0,
    EKS36_2xF0A018A = 1,
    EKS36_2xF0A020A = 2,
    EKM36_2xF0A018A = 3,
    EKM36_2xF0A020A = 4,
    EFS50_2xF0A021A = 5,
    EFS50_2xF0A023A = 6,
    EFM50_2xF0A021A = 7,
    EFM50_2xF0A023A = 8,
    EKS36_2xF0A0S13 = 9,
    EKM36_2xF0A0S13 = 10
  }

  /// <summary>
  /// Starts at 1, so STO is 2 and SS1 is 3 by increment. SOS is set to 5 and 4 is skipped, which
  /// gives SOS the same number as in the SLS, SLI, SDI, SMS and SLP enums, where 4 is SS2.
  /// </summary>
  public enum eSafetyFaultReactionSS2: byte
  {
    NoReaction = 1,
    STO,
    SS1,
    SOS = 5
  }

  /// <summary>
  /// NoReaction 1 through SOS 5 by implicit increment. 0 has no name, yet
  /// default(eSafetyFaultReactionSLS) is 0.
  /// </summary>
  public enum eSafetyFaultReactionSLS: byte
  {
    NoReaction = 1,
    STO,
    SS1,
    SS2,
    SOS
  }

  /// <summary>
  /// Same numbering as eSafetyFaultReactionSLS, 1 to 5, as are the SDI, SMS and SLP enums below.
  /// </summary>
  public enum eSafetyFaultReactionSLI: byte
  {
    NoReaction = 1,
    STO,
    SS1,
    SS2,
    SOS
  }

  public enum eSafetyFaultReactionSDI: byte
  {
    NoReaction = 1,
    STO,
    SS1,
    SS2,
    SOS
  }

  public enum eSafetyFaultReactionSMS: byte
  {
    NoReaction = 1,
    STO,
    SS1,
    SS2,
    SOS
  }
  public enum eSafetyFaultReactionSLP: byte
  {
    NoReaction = 1,
    STO,
    SS1,
    SS2,
    SOS
  }

  /// <summary>
  /// uint values 1 to 3; 0 has no name.
  /// </summary>
  public enum eUU_Group: uint
  {
    GearRevolutionPerMotorRev = 1,
    UserUnitsPerGearRev = 2,
    Feed = 3
  }

  public enum eSafeStopModebyFSoverFSoE: int
  {
    Mode_0 = 0,
    Mode_1 = 1,
    Mode_2 = 2,
    Totalsystem = Mode_0,
  }

  public enum eStoSetupModes: int
  {
    STOgeneratesNoError = 0,
    STOgeneratesNoError_QTnecessary = 1
  }

  /// <summary>
  /// sbyte with implicit values 0 to 3 in declared order.
  /// </summary>
  public enum eRotaryAxisDirection: sbyte
  {
    Normal_positioning,
    Only_negative_direction,
    Only_positive_direction,
    Shortest_way
  }
  /// <summary>
  /// Each C member's value equals the number in its name, contiguous from 0 to 79, with unnamed
  /// slots written as a bare prefix such as C01_. The trailing names alias these codes; for
  /// example, MOFF is 9 and AxGEAR0 is 41.
  /// </summary>
  public enum eAxisCxxs: int
  {
    C00_Undefined = 0,
    C01_ = 1,
    C02_ = 2,
    C03_ = 3,
    C04_ = 4,
    C05_ = 5,
    C06_ = 6,
    C07_ = 7,
    C08_ = 8,
    C09_PowerOffPG1 = 9,
    C10_PowerOn = 10,
    C11_ = 11,
    C12_ = 12,
    C13_Stop = 13,
    C14_Halt = 14,
    C15_Continue = 15,
    C16_FSTOP1 = 16,
    C17_FSTOP2 = 17,
    C18_FSTOP3 = 18,
    C19_DisablePowerOnInterlock = 19,
    C20_PowerOn = 20,
    C21_EnableOperation = 21,
    C22_ToOperationEnable = 22,
    C23_InhibitOperation = 23,
    C24_ResetError = 24,
    C25_Error3 = 25,
    C26_QuitAndPower = 26,
    C27_Speed = 27,
    C28_JOG_PLUS = 28,
    C29_JOG_MINUS = 29,
    C30_Homing = 30,
    C31_StopJog = 31,
    C32_JOG = 32,
    C33_JOG = 33,
    C34_ = 34,
    C35_Stop2 = 35,
    C36_Stop2Quit = 36,
    C37_Current = 37,
    C38_ = 38,
    C39_CamIn = 39,
    C40_ = 40,
    C41_GearIn = 41,
    C42_RapidStopPG3 = 42,
    C43_AbsoluteTestMove = 43,
    C44_RelativeTestMove = 44,
    C45_Error8 = 45,
    C46_ErrorPoweredQuit = 46,
    C47_PowerOffPG2 = 47,
    C48_Pressure = 48,
    C49_Force = 49,
    C50_Stop2PF = 50,
    C51_ = 51,
    C52_ = 52,
    C53_SetPosition  = 53,
    C54_ = 54,
    C55_GearinPos = 55,
    C56_GearinSpeed = 56,
    C57_CyclicPos = 57,
    C58_CyclicSpeed = 58,
    C59_CyclicTorque = 59,
    C60_Error1 = 60,
    C61_Error2 = 61,
    C62_Error4 = 62,
    C63_Error5 = 63,
    C64_Error6 = 64,
    C65_ = 65,
    C66_ = 66,
    C67_ = 67,
    C68_ = 68,
    C69_ = 69,
    C70_STO = 70,
    C71_ = 71,
    C72_STO_QUIT  = 72,
    C73_ = 73,
    C74_ = 74,
    C75_ = 75,
    C76_ = 76,
    C77_ = 77,
    C78_ = 78,
    C79_ = 79,
    MOFF = C09_PowerOffPG1,
    MON = C10_PowerOn,
    Halt = C13_Stop,
    AxQH_E = C24_ResetError,
    AxRJ = C28_JOG_PLUS,
    AxLJ = C29_JOG_MINUS,
    AxHomingONOFF = C30_Homing,
    AxJogStop = C31_StopJog,
    AxGEAR0 = C41_GearIn,
  }

  /// <summary>
  /// S members run 0 to 61, with the value equal to the number in the name. INIT and AxisReady both
  /// alias 2, so they cannot be told apart, and INPOS is 33.
  /// </summary>
  public enum eAxisStates: int
  {
    S00_UndefinedState = 0,
    S01_Power_Off = 1,
    S02_Power_OnInterlock = 2,
    S03_ReadyForPowerOn = 3,
    S04_ReadyForOperation = 4,
    S05_InhibitOperation = 5,
    S06_Off1 = 6,
    S07_ = 7,
    S08_Off3 = 8,
    S09_ = 9,
    S10_Off2 = 10,
    S11_ErrorReaction = 11,
    S12_Error_NotPowered = 12,
    S13_OperationEnabled = 13,
    S14_Positioning = 14,
    S15_Stop = 15,
    S16_StandstillInStop = 16,
    S17_Stop = 17,
    S18_ChangeOfVelocity = 18,
    S19_VelocityControl = 19,
    S20_Homing = 20,
    S21_Jogging = 21,
    S22_JoggingWithTimeout = 22,
    S23_STOP2 = 23,
    S24_STOP2 = 24,
    S25_CurrentMode = 25,
    S26_ = 26,
    S27_ = 27,
    S28_ = 28,
    S29_ = 29,
    S30_ = 30,
    S31_ = 31,
    S32_ChangeToVelocity = 32,
    S33_InGear = 33,
    S34_AutoCommutation = 34,
    S35_TestMoveSequence = 35,
    S36_ = 36,
    S37_ErrorReaction_Powered = 37,
    S38_Error_Powered = 38,
    S39_ = 39,
    S40_ = 40,
    S41_InitSG1 = 41,
    S42_Asynchronous_Motor = 42,
    S43_ChangeOfTorqueControl = 43,
    S44_Torque_Control = 44,
    S45_Velocity_Control = 45,
    S46_ = 46,
    S47_ = 47,
    S48_GearinPos = 48,
    S49_ = 49,
    S50_ = 50,
    S51_CyclicSyncTorqueMode = 51,
    S52_Motor_Brake_Test = 52,
    S53_ = 53,
    S54_ = 54,
    S55_ = 55,
    S56_ = 56,
    S57_ = 57,
    S58_ = 58,
    S59_ = 59,
    S60_STO1_enabled = 60,
    S61_ = 61,
    AFst_UnKnown = S00_UndefinedState,
    AxisInit = S01_Power_Off,
    INIT = S02_Power_OnInterlock,
    AxisReady = S02_Power_OnInterlock,
    AFst_OPERATION_ENABLE = S13_OperationEnabled,
    DSP_STATE_MOVING = S14_Positioning,
    INPOS = S33_InGear,
    DSP_STATE_PHASING = S34_AutoCommutation,
    SYSTEM_BOOT = S41_InitSG1,
  }

  #endregion

  #region Scope

  public enum eOptShowMode
  {
    CmdListMode = 0,
    OptListMode = 1,
    ScopeSettingsView = 2,
    ScopeChannelView = 3,
    FGSettingsView = 4,
    TJISettingsView = 5,
    AutoTuningView = 6
  }
  public enum eScopeChMode
  {
    OFF = 0,
    DC = 1,
    AC = 2,
    DIG = 3,
    GND = 4
  }
  /// <summary>
  /// ScopeTestMode 99 and ScopeLogo 100 sit apart from the run modes 0 to 5.
  /// </summary>
  public enum eScopeMode
  {
    ScopeOff = 0,
    ScopeSTM = 1,
    ScopeIRM = 2,
    ScopeSingle = 3,
    ScopeNormal = 4,
    ScopeAuto = 5,
    ScopeTestMode = 99,
    ScopeLogo = 100
  }
  /// <summary>
  /// Closing0 and Closing1 share 4, and Closed and Inactive share 6.
  /// </summary>
  public enum eScopeState
  {
    Off = 0,
    PreStart = 1,
    Running = 2,
    Finished = 3,
    Closing1 = 4,
    Closing2 = 5,
    Closed = 6,
    Closing0 = Closing1,
    Inactive = Closed,
  }
  public enum eScopeTriggerMode
  {
    DC = 0,
    AC = 1
  }
  /// <summary>
  /// Channels are zero-based: CH1 is 0 and CH4 is 3.
  /// </summary>
  public enum eScopeTriggerChannel
  {
    CH1 = 0,
    CH2 = 1,
    CH3 = 2,
    CH4 = 3
  }

  public enum eShowMapping
  {
    show_default_format = 0,
    show_8Bit_values = 1,
    show_16Bit_word_values = 2,
    show_32Bit_dword_values = 3
  }

  #endregion

  #region io board

  /// <summary>
  /// uint-sized; Invalid is 0, and the other members are fixed, distinct codes that only match an
  /// exact value.
  /// </summary>
  public enum eJerk : uint
  {
    Invalid = 0x000000,
    StopJerk = 0x319002,
    ErrorJerk = 0x319004,
    HomingJerk = 0x345900,
    VelocityJerk = 0x344A00,
    PositioningJerk = 0x60A401,
    JogJerk = 0x346900,
    GearingJerk = 0x34A900
  }

  /// <summary>
  /// Each active-low member is its active-high code plus 65536 (0x10000), that is, with bit 16 set;
  /// for example, Positive_Hw_Limit_Switch_active_low is 65536 + 2 = 65538. Masking with 0xFFFF
  /// recovers the function code, and bit 16 gives the polarity. Touchprobe1_Source has no
  /// active-low counterpart.
  /// </summary>
  public enum eInputFunktionMode
  {
    Free_active_high = 0,
    Homing_Zero_Switch_active_high = 1,
    Positive_Hw_Limit_Switch_active_high = 2,
    Negative_Hw_Limit_Switch_active_high = 3,
    Touchprobe1_Source = 4,

    Free_active_low = 65536,
    Homing_Zero_Switch_active_low = 65537,
    Positive_Hw_Limit_Switch_active_low = 65538,
    Negative_Hw_Limit_Switch_active_low = 65539
  }

  #endregion io board
}
