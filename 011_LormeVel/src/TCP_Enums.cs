/*
 * Declares the byte and integer codes used by the library: answer and frame types, data types,
 * read-object request variants, file-system commands and their subindexes, firmware download modes
 * and file ids, and object metadata. Several enums give two names to one value, so a number can't
 * be turned back into a single name, and ToString on such a value may return either alias.
 */
namespace LormeVel {
    /// <summary>
    /// Byte-backed, so casting a received byte always yields a value; bytes not listed here still
    /// convert and compare unequal to every named member.
    /// </summary>
    public enum eBinAnswerType : byte {
        undefined = 0x00,
        LRSP = 0x02,
        RSP = 0x05,
        ACK = 0x06,
        NAK = 0x07
    }
    public enum eScalingUserUnit {
        None = 0,
        Position = 1,
        Velocity = 2,
        Acceleration = 3,
        Jerk = 4,
    }

    /// <summary>
    /// The names from PSD_ServoManager on are aliases of the earlier ones, so PSD_ObjectEditor and
    /// EXE_PsdObjectEditor are both 3 and compare equal; executables use 1 to 4 and libraries 101
    /// to 106.
    /// </summary>
    public enum ePSD_Binaries {
        EXE_ServoManager=1,
        EXE_Psd1PFwDl = 2,
        EXE_PsdObjectEditor = 3,
        EXE_PsdErrorViewer = 4,
        DLL_TcpLib=101,
        DLL_ProfileLib=102,
        DLL_GuiLib=103,
        DLL_SaaLib=104,
        DLL_ZibLib=105,
        DLL_SpgV33071=106,
        PSD_ServoManager = EXE_ServoManager,
        PSD_ObjectEditor = EXE_PsdObjectEditor,
        PSD_ErrorViewer = EXE_PsdErrorViewer,
        PSDP_Pdt_App = EXE_Psd1PFwDl,
        Dll_TCPLIB = DLL_TcpLib,
        Tcl_ProfileLib = DLL_ProfileLib,
        Tcl_SAALib = DLL_SaaLib,
        Tcl_GridLib = DLL_SpgV33071,
    }

    /// <summary>
    /// The codes differ only in the high nibble, 0xa0 to 0xe0, and leave the low four bits zero.
    /// </summary>
    public enum FrameType : byte {
        RdObj = 0xa0,
        UlObj = 0xb0,
        WrObj = 0xc0,
        DlObj = 0xd0,
        Scope = 0xe0
    }

    /// <summary>
    /// Codes are sparse, with 6 to 8 and 13 to 16 unassigned, so looping over a numeric range meets
    /// unnamed values; Enum.GetValues lists only the named ones.
    /// </summary>
    public enum PSDDataType : byte {
        None = 0,
        BOOL = 1,
        BYTE = 2,
        WORD = 3,
        DWORD = 4,
        LWORD = 5,
        UINT8 = 9,
        UINT16 = 10,
        UINT32 = 11,
        UINT64 = 12,
        INT8 = 17,
        INT16 = 18,
        INT32 = 19,
        INT64 = 20,
        V_STRING = 25,
        O_STRING = 26,
        FLOAT = 33,
        DOUBLE = 34,
        TIME = 49,
        DATE = 50,
        TOD = 51,
        DT = 52,
        BOOLU8 = 99

    }

    /// <summary>
    /// undefined is 0xff, the top byte value, which keeps it outside the 0 to 7 range of the
    /// request kinds.
    /// </summary>
    public enum PSDRdObjRequestAddOn : byte {
        GetValue = 0,
        GetShortInfo = 1,
        GetInfo = 2,
        GetName = 3,
        GetDataType = 4,
        GetUnit = 5,
        GetLimits = 6,
        GetValueFunctions = 7,
        undefined = 0xff
    }

    /// <summary>
    /// Numbering skips 18 to 20 and 22 to 24; the two Activate commands differ only in value, 11 or
    /// 12.
    /// </summary>
    public enum eFScommands {
        OpenFileForWrite = 1,
        OpenFileForRead = 2,
        CloseFile = 3,
        ClearError = 4,
        Deletefile = 5,
        GetFileSize = 6,
        CopyFile = 7,
        GetFirstDirItem=8,
        GetNextDirItem=9,
        RenameFile = 10,
        ActivateMainFirmwareFiles_after_DL_old=11, //ONLY FOR OLD FWL/FWP
        ActivateMainFirmwareFiles_after_DL_new = 12, //ONLY FOR NEW FWL/FWP
        ResetThePSDandReboot = 13,
        CopyFirmware = 14,
        BackuptheDrivetoFolder =15,
        RestoreBackupFromFolder = 16,
        GenerateTheFirmwareListFile =17,
        CopyFirmwareforproduction = 21,
        CopyIOBoardFirmware = 25,
        CopyIOoptionBoardFirmwareForProduction = 26,
    }

    /// <summary>
    /// The four different firmware update actions refer to different
    /// fwl and fwp states on the PSD+/PSD1.
    /// </summary>
    public enum eFwDlMode {
        /// <summary>
        /// undefined is 0, which is what a default-initialised field of this type holds.
        /// </summary>
        undefined=0,
        FWnewFWPnew_1=1,
        FWoldFWPnew_2=2,
        FWnewFWPold_3=3,
        FWoldFWPold_4=4
    }

    /// <summary>
    /// Ids 1 to 5 each carry two names, while bootloader and 6 to 9 have one, so a switch can list
    /// only one name per value.
    /// </summary>
    public enum eFwFileId {
        bootloader=0,
        P1Mx0000_bin = 1,
        boot2_bin = 1,
        P1Nx0000_bin = 2,
        iSRAM_bin = 2,
        P1Fx0000_bin = 3,
        FPGA_Cfg_rbf = 3,
        P1IOx000_bin = 4,
        Fbi_ESC_bin = 4,
        P1Cx0000_bin = 5,
        Clc4Psd_bin= 5,
        P1Sx0000_bin = 6,
        P1F_2x0000_bin = 7,
        P1O11000_bin = 8,
        P1O12000_bin = 9,
    }
    /// <summary>
    /// undef is 0, the value of any unset field.
    /// </summary>
    public enum eObjTakeEffectAfter {
        undef = 0,
        Reboot = 1,
        Cmd9_10 = 2,
        VC_ValidConfiguration = 3,
        VP_ValidParameter = 4,
        Imemediately = 5
    }

    public enum eObjUserlevel {
        undef = 0,
        Standard = 1,
        Advanced = 2,
        Developer = 3,
    }

    /// <summary>
    /// Subindexes of the file-system object 0x205E: .1 file data, .3 path, .4 block size when
    /// written and file size (after GetFileSize) or CRC-32 (after a transfer) when read.
    /// </summary>
    public enum eFscmds_pars {
        /// <summary>
        /// Because Blocksize and FileSize are both 4, comparing with either name matches the other.
        /// </summary>
        FileContent = 1,
        SourceFilename = 3,
        Blocksize = 4,
        FileSize = 4,
    }
}
