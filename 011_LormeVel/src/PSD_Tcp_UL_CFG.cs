/*
 * Uploads a drive's stored configuration over TCP and copies its values into the in-memory project
 * model. DoUpload runs the device-side steps in a fixed order. It triggers a flash write, reads
 * the online device identification, backs up the local object directory file, downloads
 * SYSTEM\ObjDir.bin over it and parses it into TheProject.ObjDir. DoImportUploadedValues2Model is
 * called after that. It fills device, PLC, axis, IO-board and fieldbus settings through the typed
 * OBJDIR_GetValue* helpers. Those helpers read UploadedValue text from cached objects and shift
 * each index to the axis held in the shared workingAxisNo field. GUI_CreateContent decodes raw
 * object data into that same UploadedValue text and lists it in a tree dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DorveRel;

namespace LormeVel
{
  public class PSD_Tcp_UL_CFG
  {
    /// <summary>
    /// Local file that receives the downloaded ObjDir.bin; it is the project's pathObjDir_Bin, and
    /// the backup sits next to it with "_backup" appended.
    /// </summary>
    private string targetFilePath;
    private string backupFilePath;

    /// <summary>
    /// All three references come from theTcpCore.Settings in the constructor, so this instance
    /// works on whatever project and configuration core those settings hold at construction time.
    /// </summary>
    private PSD_Tcp_Core theTcpCore;
    private PSD_CFG_Core theCfgCore;
    private PSD_ProjectContainer TheProject;

    /// <summary>
    /// Set by SetError and readable by the caller after DoUpload returns false; ErrorMessage2 is
    /// only overwritten by the two-argument SetError.
    /// </summary>
    public string ErrorMessage1, ErrorMessage2;
    /// <summary>
    /// Put at the start of the error dialog text in GUI_ShowError; it stays empty unless another
    /// member assigns it.
    /// </summary>
    private string actiontext;

    /// <summary>
    /// Axis count from the online identification, cast to int; OBJDIR_Import_Values_to_Axis skips
    /// any axis number above it, so a value of 2 leaves axis 3 untouched.
    /// </summary>
    private int cntAxis;
    /// <summary>
    /// Selects the axis object range used by every OBJDIR_GetValue* call through
    /// PSD_CalcAxisObjIdx. The device-level reads in DoImportUploadedValues2Model run before the
    /// first axis import. They therefore use whatever value this field holds at that moment, which
    /// is 0 on a new instance.
    /// </summary>
    private int workingAxisNo; //set in OBJDIR_Import_Values_to_Axis
    private IWin32Window parWnd;
    /// <summary>
    /// Catalog of mappable objects rebuilt by OBJDIR_LoadMappingObjects; OBJDIR_GetMappingObject
    /// searches it, so it must be loaded before any PDO mapping entry is decoded.
    /// </summary>
    private List<PSD_FB_MappingObj> FB_MappingObjects;
    /// <summary>
    /// Environment.TickCount at the start of DoUpload, used to store the elapsed upload time in
    /// milliseconds.
    /// </summary>
    private int StartTick;

    /// <summary>
    /// Only stores references and paths; no file or network access happens until DoUpload is
    /// called.
    /// </summary>
    public PSD_Tcp_UL_CFG(IWin32Window parent, PSD_Tcp_Core thetcpcore)
    {
      theTcpCore = thetcpcore;
      theCfgCore = theTcpCore.Settings.theCfgCore;
      TheProject = theTcpCore.Settings.TheProject;
      targetFilePath = theTcpCore.Settings.TheProject.pathObjDir_Bin;
      backupFilePath = targetFilePath + "_backup";
      ErrorMessage1 = "";
      ErrorMessage2 = "";
      actiontext = "";
      parWnd = parent;
    }

    /// <summary>
    /// Runs the upload steps in order and stops at the first failure. Each failure goes through
    /// SetError, which records the message, disconnects the TCP server link and shows the error,
    /// and then the method returns false. The local file is backed up only after identification
    /// succeeds, just before the download overwrites it. A later import can then restore the backup
    /// if the user declines.
    /// </summary>
    public bool DoUpload()
    {
      StartTick = Environment.TickCount;

      // The flash write must succeed first; with false the method aborts before any identification
      // or file transfer.
      if (theTcpCore.TCP_DoWrFlash(true, "1. WR-Flash (UL-CFG)") == false)
      {
        SetError("WR-Flash failed");
        return false;
      }
      //Background Perpareration wit WR_FLASH

      //1) upload Device Identification (Type, FW, Orderdcode) signalisiert fast, dass der bg prozess ok ist.
      theTcpCore.GUI_WT_StatusGUI2($"2. Upload PSD Device Identification");
      // The returned identification replaces Device.Online; later steps such as the axis count,
      // order code and firmware flags in the import read from it.
      PSD_Tcp_UL_OnlineDeviceIdenfication UlDI = new PSD_Tcp_UL_OnlineDeviceIdenfication(theTcpCore);
      theCfgCore.thePSD.Device.Online = UlDI.DO_OnlineDeviceIdentification(true);

      // DataValid2 false means the identification is not usable, so nothing is downloaded and the
      // local file is left without a new backup.
      if (theCfgCore.thePSD.Device.Online.DataValid2 == false)
      {
        SetError("Upload Device Identification failed");
        return false;
      }
      // Must run before the download below, because that download writes to the same
      // targetFilePath that is copied here.
      FILE_MakeBackup();

      //2. upload OBJDIR.bin to filesystem
      theTcpCore.GUI_WT_StatusGUI2($"3. Upload PSD configuration");
      // Source is the fixed device path SYSTEM\ObjDir.bin and destination is the project's binary
      // path; on failure the transfer's own two error texts are passed to SetError.
      PSD_Tcp_UL_File ulFilePrj = new PSD_Tcp_UL_File("SYSTEM\\ObjDir.bin", targetFilePath, theTcpCore);
      if (ulFilePrj.DO_ThreadFileUpload() == false)
      {
        SetError(ulFilePrj.GUI_GetErrorText1, ulFilePrj.GUI_GetErrorText2);
        return false;
      }

      theTcpCore.GUI_WT_StatusGUI2_Wait($"4. set PSD configuration");
      // Parses the downloaded file into TheProject.ObjDir; Create_ObjDir returns false unless more
      // than 900 configuration objects were found.
      if (Create_ObjDir(targetFilePath, TheProject) == false)
      {
        SetError("Error creating objdir");
        return false;
      }

      // Int subtraction of two TickCount values still gives the right millisecond difference if
      // the counter wrapped during the upload.
      theCfgCore.MetaData.PFM_CFG_UL_ET = Environment.TickCount - StartTick;
      theCfgCore.MetaData.PFM_CFG_UL_Date = DateTime.Now;
      return true;
    }

    /// <summary>
    /// Maps the uploaded object values into the model and returns false only when the user declines
    /// to overwrite. If axis 1 already has a valid motor, the user must confirm. Declining restores
    /// the pre-upload backup file and leaves the model unchanged. Otherwise the model is reset and
    /// filled in order: device, PLC, axes 1 to 3, IO boards, then the feedback type. After that the
    /// object directory is exported and the project is marked dirty.
    /// </summary>
    public bool DoImportUploadedValues2Model(bool forceRebuild)
    {
      if (theCfgCore.thePSDAxis1.CHK_MotorIsValid)
      {
        var caption = "Serious question";
        var prompt = $"Do you want to overwrite current PSD project configuration ?{Environment.NewLine}Push [YES] for accept uploaded configuration";
        // Any answer other than Yes, including closing the dialog, counts as a refusal.
        if (PSD_core.GUI_ShowConfirmation(caption, prompt) != DialogResult.Yes)
        {
          // Puts the previous ObjDir.bin back over the uploaded one, so the file on disk matches
          // the model that is being kept.
          FILE_RestoreBackup();
          return false;
        }
      }

      // A missing ObjDir forces a re-parse from pathObjDir_Bin even when the caller passed false.
      if(TheProject.ObjDir == null) forceRebuild = true;
      if (forceRebuild)
      {
        TheProject.ObjDir = new PSD_ObjDir(TheProject.pathObjDir_Bin);
      }
      // Runs before any import so that values from an earlier project do not remain where an
      // import only assigns conditionally, for example in skipped axes or absent IO boards.
      theCfgCore.thePSD.ResetValues();
      // Set here, before the axis imports, because OBJDIR_Import_Values_to_Axis compares each axis
      // number with it.
      cntAxis = (int)theCfgCore.thePSD.Device.Online.NumberOfAxis;

      theCfgCore.thePSD.Device.SetOrderCode(theCfgCore.thePSD.Device.Online.PSD_OrderCode);
      theCfgCore.thePSD.Device.MainsVoltageVAC = (eMainsVoltageVAC)theCfgCore.thePSD.Device.Online.MainsVoltage;
      // Device-level objects use the current workingAxisNo for index translation, like every other
      // read.
      theCfgCore.thePSD.Device.STO_setup = (eStoSetupModes)OBJDIR_GetValueInt(0x22FB, 0, 0);
      theCfgCore.thePSD.Device.FieldBus.Set_APA(OBJDIR_GetValueUInt(0x2600, 5, 0));

      // The raw integer is read first so that a failing enum assignment below can fall back to
      // disabled instead of stopping the import.
      int multiFBmode = OBJDIR_GetValueInt(0x2180, 0, 0);
      try
      {
        theCfgCore.thePSD.Device.FieldBus.MultiFieldbus = (eMultiFieldbus)multiFBmode;
      }
      catch
      {
        theCfgCore.thePSD.Device.FieldBus.MultiFieldbus = eMultiFieldbus.disabled;
      }
      // When the object is missing or unparsable, the default passed here is Totalsystem, not 0.
      theCfgCore.thePSD.Device.SafeStopModeFSoE = (eSafeStopModebyFSoverFSoE)OBJDIR_GetValueInt(0x22FA, 0, (int)eSafeStopModebyFSoverFSoE.Totalsystem);
      theCfgCore.thePSD.Device.BrakingResistor = OBJDIR_ImportBrakingResistor();

      theCfgCore.thePSD.Device.FieldBus.FBI_Ethernet_Control = OBJDIR_GetValueUInt16(0x2605, 1, 0);

      // PLC values and axis imports come before the IO boards; the axis import also reads
      // Device.PLC_Active for PLC error reactions and recipe tables.
      OBJDIR_Import_PLC();
      OBJDIR_Import_Values_to_Axis(1);
      OBJDIR_Import_Values_to_Axis(2);
      OBJDIR_Import_Values_to_Axis(3);
      OBJDIR_Import_Values_to_IOboard();

      //2020-10-21 weitergabe der eingelesen Feedbacktype von UL-device als Soll.FBA
      theCfgCore.thePSD.Device.FBA_SetNewFeedbackType(theCfgCore.thePSD.Device.Online.PSD_FeedbackType);

      // Uses the ObjDir possibly rebuilt above together with the online order code and firmware
      // string.
      theTcpCore.OBJDIR_Export_to_csv(TheProject.ObjDir, theCfgCore.thePSD.Device.Online.PSD_OrderCode, theCfgCore.thePSD.Device.Online.FW_VersionSTR);
      theTcpCore.OBJDIR_WriteMetaData(TheProject.pathObjDir_Bin);

      // Records the order code that was just set from the online identification.
      theCfgCore.thePSD.Device.MetaData.LastOrderCode = theCfgCore.thePSD.Device.OrderCode;

      // Marks the project as changed so the imported values count as unsaved.
      TheProject.IsDirty = true;
      return true;
    }

    //========================================================================================
    //UL Values2Model
    //========================================================================================

    private void OBJDIR_Import_PLC()
    {
      // Basic devices skip the PLC objects, so their PLC fields keep the values left by
      // ResetValues.
      if (theCfgCore.thePSD.Device.PSD_IsBasic) return;

      theCfgCore.thePSD.Device.PLC.x2810_0 = (ushort)OBJDIR_GetValueInt(0x2810, 0, 0);
      // The default of 100 applies only when the object is missing or its text does not parse.
      theCfgCore.thePSD.Device.PLC.PCL_CycleTimeJitter = (ushort)OBJDIR_GetValueInt(0x2812, 0, 100);
    }
    /// <summary>
    /// Fills the PLC recipe table of one axis with 11 columns by 32 lines, which is 352 string
    /// reads. The object index for each column comes from PSD_Ax_PLC.getColIndex(axisno, colcnt),
    /// and the line number is used as the subindex. The index then also goes through
    /// OBJDIR_GetValueStr's per-axis translation. Missing or empty values become "0". Nothing is
    /// read on basic devices or when PLC_Active is false.
    /// </summary>
    public void OBJDIR_Import_PLC_RecipeTable(int axisno)
    {
      if (theCfgCore.thePSD.Device.PSD_IsBasic) return;

      //hack bis zu FW V1.6
      // In theCfgCore.Online.Device.Online.COLval[8,0]
      //vor 1.6:   PLC-Recipe table
      //V1.6:      PLC_PDO Table

      //PLC nur nachladen, wenn es aktiv ist
      if (!theCfgCore.thePSD.Device.PLC_Active) return;

      PSD_Ax axis = GetAxis(axisno);

      for (int colcnt = 1; colcnt <= 11; colcnt++)
      {
        for (int linecnt = 1; linecnt <= 32; linecnt++)
        {
          axis.PLC.set_COLrc(linecnt, colcnt, OBJDIR_GetValueStr(PSD_Ax_PLC.getColIndex(axisno, colcnt), linecnt, "0"));
        }
      }

    }
    /// <summary>
    /// Reads three integers from subindices 1 to 3 of object 0x2190 and turns them into strings to
    /// build a resistor descriptor. It returns whatever MISC_FindBrakingResistor picks for that
    /// descriptor on the current device. Missing values enter the descriptor as "0".
    /// </summary>
    private PSD_DEV_BrakingResistor OBJDIR_ImportBrakingResistor()
    {
      string Res = OBJDIR_GetValueInt(0x2190, 1, 0).ToString();
      string TCLk = OBJDIR_GetValueInt(0x2190, 2, 0).ToString();
      string Siz = OBJDIR_GetValueInt(0x2190, 3, 0).ToString();

      PSDgui_BrakingResistor loadbrakingR = new PSDgui_BrakingResistor(theCfgCore.thePSD.Device, new PSD_DEV_BrakingResistor(Res, TCLk, Siz));
      return loadbrakingR.MISC_FindBrakingResistor();
    }
    /// <summary>
    /// Reads two values of object 0x30A6 and returns an empty choke without any lookup when the
    /// first is 0, which includes a missing object. Otherwise it returns whatever
    /// MISC_Find_MotorChoke yields for a choke built from both values as strings.
    /// </summary>
    private PSD_Ax_MotorChoke OBJDIR_ImportMotorChoke()
    {
      uint Lch = OBJDIR_GetValueUInt(0x30A6, 1, 0);
      uint Ich = OBJDIR_GetValueUInt(0x30A6, 2, 0);

      if (Lch == 0) return new PSD_Ax_MotorChoke();

      PSDgui_BrakingResistor loadbrakingR = new PSDgui_BrakingResistor(new PSD_Ax_MotorChoke(Lch.ToString(), Ich.ToString()));
      return loadbrakingR.MISC_Find_MotorChoke();
    }
    /// <summary>
    /// Thin wrapper so every import in this class fetches axes through the configuration core.
    /// </summary>
    private PSD_Ax GetAxis(int axisno)
    {
      return theCfgCore.GetAxis(axisno);
    }
    /// <summary>
    /// Imports every per-axis setting for one axis number from 1 to 3, and returns at once when the
    /// number exceeds cntAxis. It first sets workingAxisNo so every read below targets this axis's
    /// object range. It then rebuilds the motor and reads the extension block when the firmware
    /// supports it. After that come user units, supervision, limits, homing, inputs, metadata,
    /// error reactions and ramps, then the fieldbus or CANopen mapping, the PLC recipes, a fresh
    /// optimization object and the motor choke.
    /// </summary>
    private void OBJDIR_Import_Values_to_Axis(int axisno)
    {
      if (cntAxis < axisno) return;

      //this variable is user for OBJDIR_GetValue****(xxxx,x,x), which reads data from right axis
      workingAxisNo = axisno;
      //get axis
      PSD_Ax axis = GetAxis(axisno);

      // A new motor object discards everything the axis held before, so any motor field not read
      // below keeps the constructor's value.
      axis.Motor = new PSD_Ax_Motor();
      // Casts the integer straight to the enum; a value with no named member is still stored.
      axis.Motor.Feedback.Type = (eFeedbackType)OBJDIR_GetValueInt(0x30D0, 0, 0);
      axis.Motor.Feedback.NumberOfPoles = OBJDIR_GetValueInt(0x30D5, 0, 0);
      axis.Motor.Feedback.InvertDirection = OBJDIR_GetValueBool(0x30D1, 0, false);  //new invert feedback
      axis.Motor.Feedback.ResNumerator = OBJDIR_GetValueInt(0x608F, 1, 0);
      axis.Motor.Feedback.ResDemoninator = OBJDIR_GetValueInt(0x608F, 2, 0);
      axis.Motor.Feedback.ZeroIndexTrack = OBJDIR_GetValueBool(0x30D6, 0, false);
      axis.Motor.Feedback.ErrorCompensation = OBJDIR_GetValueBool(0x30D8, 0, false);
      axis.Motor.Feedback.ZeroIndexTrack = OBJDIR_GetValueBool(0x30D6, 0, false);
      axis.Motor.Feedback.FeedbackTypeName = OBJDIR_GetValueStr(0x31B0, 1, "");

      axis.Motor.MotorName = OBJDIR_GetValueStr(0x3084, 0, "NA");
      // The motor type set here is what MotorTypeIsRotative and MotorTypeIsLinear test further
      // down, so this call must stay before that check.
      axis.Motor.Set_NewMotorType(OBJDIR_GetValueInt(0x6402, 0, 0));
      axis.Motor.Manufacturer = OBJDIR_GetValueStr(0x6404, 0, "Seldelio");
      axis.Motor.HttpMotorCatalogAdress = OBJDIR_GetValueStr(0x6405, 0, "");
      axis.Motor.Resistance = OBJDIR_GetValueInt(0x3088, 0, 0);
      axis.Motor.Inductance = OBJDIR_GetValueInt(0x3089, 0, 0);
      axis.Motor.StallCurrent = OBJDIR_GetValueInt(0x308A, 0, 0);
      axis.Motor.PeakCurrentTime = OBJDIR_GetValueInt(0x308C, 0, 0);
      axis.Motor.MaxMainVoltage = OBJDIR_GetValueInt(0x308D, 0, 0);
      axis.Motor.NumberOfPoles = OBJDIR_GetValueInt(0x308E, 0, 0);
      axis.Motor.RotMotorInertia = OBJDIR_GetValueInt(0x3092, 0, 0);
      axis.Motor.RotMotorVoltageConstant = OBJDIR_GetValueInt(0x3090, 0, 0);
      axis.Motor.RotRatedSpeed = OBJDIR_GetValueInt(0x3098, 0, 0);
      axis.Motor.PeakCurrent = OBJDIR_GetValueInt(0x309A, 0, 0);
      axis.Motor.ThermalTimeConstant = OBJDIR_GetValueInt(0x309B, 0, 0);
      axis.Motor.RatedCurrent = OBJDIR_GetValueUInt(0x6075, 0, 0);
      axis.Motor.RotMaxMotorSpeed = OBJDIR_GetValueInt(0x6080, 0, 0);
      axis.Motor.TempSensorType = (eThermalSensorType)OBJDIR_GetValueInt(0x30C0, 0, 0);
      axis.Motor.TemperatureFaultLevel = OBJDIR_GetValueInt(0x30C1, 0, 0);
      // Goes through a setter with an extra true argument instead of a plain assignment.
      axis.Motor.TemperatureWarnLevel_set(OBJDIR_GetValueInt(0x30C2, 0, 0), true);
      axis.Motor.TempSensorDigFeedbackSource = (eDigitalFeedbackSource)OBJDIR_GetValueInt(0x30C3, 0, 0);
      axis.Motor.CommuSource = PSD_core.Int2eCommutationSource(OBJDIR_GetValueInt(0x30F8, 0, 0));
      axis.Motor.CommuInvertDirection = OBJDIR_GetValueBool(0x30F9, 0, false);
      axis.Motor.CommuAngle = OBJDIR_GetValueInt(0x30FA, 0, 0);
      axis.Motor.CommuInvertHallDirection = OBJDIR_GetValueBool(0x40FB, 0, false);
      axis.Motor.Brake.Type = (eBrakeType)OBJDIR_GetValueInt(0x30C8, 0, 0);
      axis.Motor.Brake.OpenTimeDelay = (UInt16)OBJDIR_GetValueInt(0x30C9, 0, 0);
      axis.Motor.Brake.CloseTimeDelay = (UInt16)OBJDIR_GetValueInt(0x30CA, 0, 0);
      axis.Motor.LinMotorLoad_g = OBJDIR_GetValueInt(0x3083, 3, 0);
      axis.Motor.LinMotorVoltageConstant = OBJDIR_GetValueInt(0x3083, 2, 0);
      axis.Motor.LinPitch = OBJDIR_GetValueInt(0x3083, 1, 0);
      axis.Motor.LinMaxSpeed = OBJDIR_GetValueInt(0x3083, 5, 0);
      axis.Motor.LinRatedSpeed_AtRecV = OBJDIR_GetValueInt(0x3083, 4, 0);


      // These calls use the optional default of 0.
      axis.Motor.LinMinimumExternalLoad = OBJDIR_GetValueUInt(0x3120, 13);
      // The _RES field gets the same value as the field just read.
      axis.Motor.LinMinimumExternalLoad_RES = axis.Motor.LinMinimumExternalLoad;//hack RES in blank?
      axis.Motor.LinMaximumExternalLoad = OBJDIR_GetValueUInt(0x3120, 14);
      axis.Motor.LinMaximumExternalLoad_RES = axis.Motor.LinMaximumExternalLoad;

      //V1.6 RP upload
      axis.Motor.Extension1.UploadDate = DateTime.Now;
      // Reset to false first and set to true only at the end of the firmware branch, so older
      // firmware always leaves it false.
      axis.Motor.Extension1.STATUS_UploadHasExtensionObjects = false;
      //RP nur für new igt loader mit FW 1.6 und höher
      if (theCfgCore.thePSD.Device.Online.FW_igt_V01_06_01)
      {
        // Everything up to the end of this branch is read only when the online identification
        // reports FW_igt_V01_06_01.
        axis.Motor.Extension1.Nameplate_Version = OBJDIR_GetValueByte(0x30A9, 0, 0);
        axis.Motor.Extension1.Nameplate_Revision = OBJDIR_GetValueByte(0x30AA, 0, 0);

        axis.Motor.Extension1.MotorSeriesTypeModel = OBJDIR_GetValueUInt16(0x30AB, 0, 0);
        axis.Motor.Extension1.ProductionYearWeek = OBJDIR_GetValueUInt16(0x30AC, 0, 0);
        axis.Motor.Extension1.ManufacturerCode = OBJDIR_GetValueByte(0x30AD, 0, 0);
        axis.Motor.Extension1.MotorCalibrationDate = OBJDIR_GetValueStr(0x6406, 0, "");
        axis.Motor.Extension1.MotorServicePeriod = OBJDIR_GetValueUInt(0x6407, 0);

        //Errata  repariert in V1.6
        axis.Motor.Extension1.Set_LdLqRatio(OBJDIR_GetValueUInt16(0x3087, 0, 0));

        //new 8.12.2021
        axis.Motor.Extension1.AdditiveMassInertiaVariant = (eAdditiveInertiaMass)OBJDIR_GetValueByte(0x30A5, 0, 0);
        // Unlike most reads, a missing object yields true here.
        axis.Motor.Extension1.RP_Active = OBJDIR_GetValueBool(0x308B, 0, true);
        axis.Motor.Extension1.BrakeHoldingTorque = OBJDIR_GetValueUInt(0x30CB, 1);
        axis.Motor.Extension1.BrakeHoldingForce = OBJDIR_GetValueUInt(0x30CB, 2);
        axis.Motor.Extension1.BrakeCurrentDemand = OBJDIR_GetValueUInt(0x30CC, 0);
        axis.Motor.Extension1.BrakeUnitInertia = OBJDIR_GetValueUInt(0x30CD,1);
        axis.Motor.Extension1.BrakeUnitMass = OBJDIR_GetValueUInt(0x30CD, 2);
        axis.Motor.Extension1.AdditiveRotorInertia1 = OBJDIR_GetValueUInt(0x3093, 0);
        axis.Motor.Extension1.AdditiveRotorInertia2 = OBJDIR_GetValueUInt(0x3094, 0);
        axis.Motor.Extension1.AdditiveForcerMass1 = OBJDIR_GetValueUInt(0x3083, 6);
        axis.Motor.Extension1.AdditiveForcerMass2 = OBJDIR_GetValueUInt(0x3083, 7);
        // Parsed with double.Parse, so the text is read in the current culture's number format.
        axis.Motor.Extension1.ControlDampingFactorEMN = OBJDIR_GetValueDouble(0x30CE, 0, 0);

        //Antriebsbaureihe 2022-10-13
        axis.Motor.Extension1.AB_SectionAvailable = OBJDIR_GetValueByte(0x3081, 0, 0);
        // Byte value cast to the enum without a range check.
        axis.Motor.Extension1.AB_UserSelection = (eUserselection)OBJDIR_GetValueByte(0x3082, 0, 0);

        axis.Motor.Extension1.FieldWeakening_OptimalTorque = OBJDIR_GetValueByte(0x30A0, 0, 0);
        // Signed byte reads: text outside -128..127 fails to parse and gives the default 0.
        axis.Motor.Extension1.AlphaAngleRated_115V = OBJDIR_GetValueSByte(0x30A2, 1, 0);
        axis.Motor.Extension1.AlphaAngleRated_230V = OBJDIR_GetValueSByte(0x30A2, 2, 0);
        axis.Motor.Extension1.AlphaAngleRated_400V = OBJDIR_GetValueSByte(0x30A2, 3, 0);
        axis.Motor.Extension1.AlphaAngleRated_480V = OBJDIR_GetValueSByte(0x30A2, 4, 0);
        axis.Motor.Extension1.AlphaAnglePeak = OBJDIR_GetValueSByte(0x30A2, 5, 0);

        // The 0x309D and 0x3086 objects hold rotary and linear rated values in groups of three per
        // voltage: subindices 1-3 for 115 V, 4-6 for 230 V, 7-9 for 400 V and 10-12 for 480 V.
        axis.Motor.Extension1.ROT_RatedSpeed_115V = OBJDIR_GetValueUInt(0x309D, 1);
        axis.Motor.Extension1.LIN_RatedSpeed_115V = OBJDIR_GetValueUInt(0x3086, 1);
        axis.Motor.Extension1.ROT_RatedTorque_115V = OBJDIR_GetValueUInt(0x309D, 2);
        axis.Motor.Extension1.LIN_RatedForce_115V = OBJDIR_GetValueUInt(0x3086, 2);
        axis.Motor.Extension1.ROT_RatedCurrent_115V = OBJDIR_GetValueUInt(0x309D, 3);
        axis.Motor.Extension1.LIN_RatedCurrent_115V = OBJDIR_GetValueUInt(0x3086, 3);

        axis.Motor.Extension1.ROT_RatedSpeed_230V = OBJDIR_GetValueUInt(0x309D, 4);
        axis.Motor.Extension1.LIN_RatedSpeed_230V = OBJDIR_GetValueUInt(0x3086, 4);
        axis.Motor.Extension1.ROT_RatedTorque_230V = OBJDIR_GetValueUInt(0x309D, 5);
        axis.Motor.Extension1.LIN_RatedForce_230V = OBJDIR_GetValueUInt(0x3086, 5);
        axis.Motor.Extension1.ROT_RatedCurrent_230V = OBJDIR_GetValueUInt(0x309D, 6);
        axis.Motor.Extension1.LIN_RatedCurrent_230V = OBJDIR_GetValueUInt(0x3086, 6);

        axis.Motor.Extension1.ROT_RatedSpeed_400V = OBJDIR_GetValueUInt(0x309D, 7);
        axis.Motor.Extension1.LIN_RatedSpeed_400V = OBJDIR_GetValueUInt(0x3086, 7);
        axis.Motor.Extension1.ROT_RatedTorque_400V = OBJDIR_GetValueUInt(0x309D, 8);
        axis.Motor.Extension1.LIN_RatedForce_400V = OBJDIR_GetValueUInt(0x3086, 8);
        axis.Motor.Extension1.ROT_RatedCurrent_400V = OBJDIR_GetValueUInt(0x309D, 9);
        axis.Motor.Extension1.LIN_RatedCurrent_400V = OBJDIR_GetValueUInt(0x3086, 9);

        axis.Motor.Extension1.ROT_RatedSpeed_480V = OBJDIR_GetValueUInt(0x309D, 10);
        axis.Motor.Extension1.LIN_RatedSpeed_480V = OBJDIR_GetValueUInt(0x3086, 10);
        axis.Motor.Extension1.ROT_RatedTorque_480V = OBJDIR_GetValueUInt(0x309D, 11);
        axis.Motor.Extension1.LIN_RatedForce_480V = OBJDIR_GetValueUInt(0x3086, 11);
        axis.Motor.Extension1.ROT_RatedCurrent_480V = OBJDIR_GetValueUInt(0x309D, 12);
        axis.Motor.Extension1.LIN_RatedCurrent_480V = OBJDIR_GetValueUInt(0x3086, 12);

        // The value read, which is 0 when the object is missing or unparsable, is passed together
        // with the matching _default property to PSD_core.RANGE_SetIfZero.
        axis.Motor.Extension1.SaturationMinimalInductance = PSD_core.RANGE_SetIfZero(OBJDIR_GetValueInt(0x309C, 3, 0), axis.Motor.Extension1.SaturationMinimalInductance_default);
        axis.Motor.Extension1.StartSaturation = PSD_core.RANGE_SetIfZero(OBJDIR_GetValueInt(0x309C, 4, 0), axis.Motor.Extension1.StartSaturation_default);
        axis.Motor.Extension1.EndSaturation = PSD_core.RANGE_SetIfZero(OBJDIR_GetValueInt(0x309C, 5, 0), axis.Motor.Extension1.EndSaturation_default);

        // Same grouping as above but for the AB variant: 0x309E holds section data, while 0x309F
        // and 0x30A4 hold rotary and linear values in 115/230/400/480 V groups of three
        // subindices.
        axis.Motor.Extension1.AB_SectionUsageDescription = OBJDIR_GetValueStr(0x309E, 1, "");
        axis.Motor.Extension1.AB_StallCurrent = OBJDIR_GetValueUInt(0x309E, 2);
        axis.Motor.Extension1.AB_PeakCurrent = OBJDIR_GetValueUInt(0x309E, 4);
        axis.Motor.Extension1.AB_PeakCurrentTime = OBJDIR_GetValueUInt(0x309E, 3);
        axis.Motor.Extension1.AB_ThermalTimeConstant = OBJDIR_GetValueUInt(0x309E, 5);

        axis.Motor.Extension1.AB_ROT_RatedSpeed_115V = OBJDIR_GetValueUInt(0x309F, 1);
        axis.Motor.Extension1.AB_LIN_RatedSpeed_115V = OBJDIR_GetValueUInt(0x30A4, 1);
        axis.Motor.Extension1.AB_ROT_RatedTorque_115V = OBJDIR_GetValueUInt(0x309F, 2);
        axis.Motor.Extension1.AB_LIN_RatedForce_115V = OBJDIR_GetValueUInt(0x30A4, 2);
        axis.Motor.Extension1.AB_ROT_RatedCurrent_115V = OBJDIR_GetValueUInt(0x309F, 3);
        axis.Motor.Extension1.AB_LIN_RatedCurrent_115V = OBJDIR_GetValueUInt(0x30A4, 3);

        axis.Motor.Extension1.AB_ROT_RatedSpeed_230V = OBJDIR_GetValueUInt(0x309F, 4);
        axis.Motor.Extension1.AB_LIN_RatedSpeed_230V = OBJDIR_GetValueUInt(0x30A4, 4);
        axis.Motor.Extension1.AB_ROT_RatedTorque_230V = OBJDIR_GetValueUInt(0x309F, 5);
        axis.Motor.Extension1.AB_LIN_RatedForce_230V = OBJDIR_GetValueUInt(0x30A4, 5);
        axis.Motor.Extension1.AB_ROT_RatedCurrent_230V = OBJDIR_GetValueUInt(0x309F, 6);
        axis.Motor.Extension1.AB_LIN_RatedCurrent_230V = OBJDIR_GetValueUInt(0x30A4, 6);

        axis.Motor.Extension1.AB_ROT_RatedSpeed_400V = OBJDIR_GetValueUInt(0x309F, 7);
        axis.Motor.Extension1.AB_LIN_RatedSpeed_400V = OBJDIR_GetValueUInt(0x30A4, 7);
        axis.Motor.Extension1.AB_ROT_RatedTorque_400V = OBJDIR_GetValueUInt(0x309F, 8);
        axis.Motor.Extension1.AB_LIN_RatedForce_400V = OBJDIR_GetValueUInt(0x30A4, 8);
        axis.Motor.Extension1.AB_ROT_RatedCurrent_400V = OBJDIR_GetValueUInt(0x309F, 9);
        axis.Motor.Extension1.AB_LIN_RatedCurrent_400V = OBJDIR_GetValueUInt(0x30A4, 9);

        axis.Motor.Extension1.AB_ROT_RatedSpeed_480V = OBJDIR_GetValueUInt(0x309F, 10);
        axis.Motor.Extension1.AB_LIN_RatedSpeed_480V = OBJDIR_GetValueUInt(0x30A4, 10);
        axis.Motor.Extension1.AB_ROT_RatedTorque_480V = OBJDIR_GetValueUInt(0x309F, 11);
        axis.Motor.Extension1.AB_LIN_RatedForce_480V = OBJDIR_GetValueUInt(0x30A4, 11);
        axis.Motor.Extension1.AB_ROT_RatedCurrent_480V = OBJDIR_GetValueUInt(0x309F, 12);
        axis.Motor.Extension1.AB_LIN_RatedCurrent_480V = OBJDIR_GetValueUInt(0x30A4, 12);

        // These AB saturation values fall back to the non-AB defaults only when the object is
        // missing or unparsable; a stored 0 is kept as 0, unlike the three values that went
        // through RANGE_SetIfZero.
        axis.Motor.Extension1.AB_SaturationMinimalInductance = OBJDIR_GetValueUInt(0x309E, 6, (uint)axis.Motor.Extension1.SaturationMinimalInductance_default);
        axis.Motor.Extension1.AB_StartSaturation = OBJDIR_GetValueUInt(0x309E, 7, (uint)axis.Motor.Extension1.StartSaturation_default);
        axis.Motor.Extension1.AB_EndSaturation = OBJDIR_GetValueUInt(0x309E, 8, (uint)axis.Motor.Extension1.EndSaturation_default);

        axis.Motor.Extension1.MotorSerial = OBJDIR_GetValueStr(0x3085, 0, "");

        // Both checks use the type set earlier by Set_NewMotorType. When the object is missing,
        // the fallback is the motor's current rated torque or force. When neither check matches,
        // RP__TorqueForce keeps its previous value.
        if (axis.Motor.MotorTypeIsRotative)
        {
          axis.Motor.Extension1.RP__TorqueForce = OBJDIR_GetValueUInt(0x6076, 0, axis.Motor.RotRatedTorque);
        }
        if (axis.Motor.MotorTypeIsLinear)
        {
          axis.Motor.Extension1.RP__TorqueForce = OBJDIR_GetValueUInt(0x6076, 0, axis.Motor.LinRatedForce);
        }

        // Set only after every extension object in this branch has been read.
        axis.Motor.Extension1.STATUS_UploadHasExtensionObjects = true;
        axis.Motor.Extension1.FromSource = eSource.PSD;
      }
      else
      {
        //ist für FW <=1.5 defaulted to true, sonst würden user units wechseln.
        axis.Motor.Extension1.RP_Active = true;
      }
      //Automatically update RP objects
      axis.Motor.Extension1.RP_Update(theCfgCore.thePSDdevice);



      //NEW 5.1.2021 Inertia unknown
      axis.UserUnit.InertiaMinimum = OBJDIR_GetValueUInt(0x3120, 1);
      // The _RES copy mirrors the uploaded minimum; the maximum below is handled the same way.
      axis.UserUnit.InertiaMinimum_RES = axis.UserUnit.InertiaMinimum;
      //NEW 5.1.2021 Inertia unknown
      axis.UserUnit.InertiaMaximum = OBJDIR_GetValueUInt(0x3120, 2);
      axis.UserUnit.InertiaMaximum_RES = axis.UserUnit.InertiaMaximum;
      //NEW 5.1.2021 Inertia unknown
      axis.UserUnit.InertiaUnknown = OBJDIR_GetValueBool(0x3120, 3, false);


      // Unsigned value cast to the enum; a missing object gives 0.
      axis.UserUnit.InvertMotorRotation = (eInvertMotorDirection)OBJDIR_GetValueUInt(0x607E, 0);
      // Feed and shaft revolutions both default to 1, so a missing ratio becomes 1/1 instead of
      // dividing by zero later.
      axis.UserUnit.Feed = OBJDIR_GetValueUInt(0x6092, 1, 1);
      axis.UserUnit.DrivingShaftRevolutions = OBJDIR_GetValueUInt(0x6092, 2, 1);
      axis.UserUnit.DriveModulo_Numerator = OBJDIR_GetValueUInt(0x3120, 11);
      // The modulo numerator defaults to 0 but the denominator defaults to 1.
      axis.UserUnit.DriveModulo_Denominator = OBJDIR_GetValueUInt(0x3120, 12, 1);

      //V1.6 UserUnit Calculation
      if (theCfgCore.thePSD.Device.Online.PSD_FW_Supports_UserUnit)
      {
        // These reads and the calculation run only when the firmware supports user units. Both
        // ratio parts default to 1. When PSD_CalcUserUnit reports UU_CalculationOK false, the
        // user-unit values are reset with false. Firmware without support is reset with true
        // instead.
        axis.UserUnit.UU_Numerator = OBJDIR_GetValueUInt(0x3102, 1, 1);
        axis.UserUnit.UU_Denominator = OBJDIR_GetValueUInt(0x3102, 2, 1);
        axis.UserUnit.SetUserUnitName(OBJDIR_GetValueStr(0x3102, 3, ""));
        axis.UserUnit.UU_MotorShaft_Numerator = OBJDIR_GetValueUInt(0x3100, 1, 1);
        axis.UserUnit.UU_MotorShaft_Denominator = OBJDIR_GetValueUInt(0x3100, 2, 1);
        axis.UserUnit = PSD_core.PSD_CalcUserUnit(axis.UserUnit, "UL CFG Axis");
        if (!axis.UserUnit.UU_CalculationOK)
          axis.UserUnit.ResetValues_UserUnit(false);
      }
      else
      {
        axis.UserUnit.ResetValues_UserUnit(true); //setzen mit defaultvalue
      }

      // Position window values are read as signed ints; the velocity window, threshold and time
      // objects are read as 16-bit unsigned.
      axis.Supervision.PositionWindow = OBJDIR_GetValueInt(0x6067, 0, 0);
      axis.Supervision.PositionWindowTime = OBJDIR_GetValueInt(0x6068, 0, 0);
      axis.Supervision.VelocityWindow = OBJDIR_GetValueUInt16(0x606D, 0, 0);
      axis.Supervision.VelocityWindowTime = OBJDIR_GetValueUInt16(0x606E, 0, 0);
      axis.Supervision.VelocityTreshhold = OBJDIR_GetValueUInt16(0x606F, 0, 0);
      axis.Supervision.VelocityThresholdTime = OBJDIR_GetValueUInt16(0x6070, 0, 0);

      // Non-zero defaults of 500 and 10 apply when these objects are missing.
      axis.Supervision.AboveVelocityTreshhold = OBJDIR_GetValueUInt(0x3202, 1, 500);
      axis.Supervision.AboveVelocityThresholdTime = OBJDIR_GetValueUInt16(0x3202, 2, 10);

      axis.Limits.SWLimitNeg = OBJDIR_GetValueInt(0x607D, 1, 0);
      axis.Limits.SWLimitPos = OBJDIR_GetValueInt(0x607D, 2, 0);
      // Default 800 when the object is absent.
      axis.Limits.SpeedLimit2 = OBJDIR_GetValueUInt(0x3203, 0, 800);

      // Both speed limits default to 1000000 when missing.
      axis.Supervision.PosSpeed = OBJDIR_GetValueUInt(0x3200, 0, 1000000);
      axis.Supervision.NegSpeed = OBJDIR_GetValueUInt(0x3201, 0, 1000000);
      axis.Supervision.CurrentMax = OBJDIR_GetValueUInt16(0x3210, 0, 0);
      axis.Supervision.CurrentMin = OBJDIR_GetValueUInt16(0x3211, 0, 0);
      axis.Supervision.FollowingErrorWindow = OBJDIR_GetValueUInt(0x6065, 0, 0);
      axis.Supervision.FollowingErrorWindowTime = OBJDIR_GetValueUInt16(0x6066, 0, 0);
      axis.JerkRamps.StopAccDec = OBJDIR_GetValueUInt(0x3428, 0, 0);
      axis.JerkRamps.ErrorAccDec = OBJDIR_GetValueUInt(0x3438, 0, 0);

      // The raw value is cast to short and converted through UL_HomingMode rather than cast
      // straight to an enum.
      axis.Homing.HomingMode = axis.Homing.UL_HomingMode((short)OBJDIR_GetValueInt(0x6098, 0, 0));
      axis.Homing.MnSpeedSearchForSwitch = OBJDIR_GetValueUInt(0x6099, 1, 0);
      axis.Homing.MnSpeedSearchForZero = OBJDIR_GetValueUInt(0x6099, 2, 0);
      axis.Homing.MnPosition = OBJDIR_GetValueInt(0x3458, 0, 0);
      axis.Homing.MnOffset = OBJDIR_GetValueInt(0x607C, 0, 0);
      axis.JerkRamps.HomingAccDec = OBJDIR_GetValueUInt(0x609A, 0, 0);
      axis.Homing.MnSwitchAdjustment = OBJDIR_GetValueInt16(0x345A, 0, 0);
      axis.Homing.MnPosTargetAfterHoming = OBJDIR_GetValueBool(0x345B, 0, false);
      axis.Homing.MnUseTorqueLimitAsHoming = OBJDIR_GetValueBool(0x345C, 1, false);
      axis.Homing.MnTorqueLimit = OBJDIR_GetValueUInt16(0x345C, 2, 0);
      axis.Homing.MultiTurnEmulation = OBJDIR_GetValueBool(0x3121, 1, false);
      // Default window of 180 when the object is missing.
      axis.Homing.MultiTurnEmulationWindow = OBJDIR_GetValueUInt(0x3121, 2, 180);
      axis.Homing.StoreEncoderPosAfterHoming = OBJDIR_GetValueBool(0x3122, 1, false);

      axis.IOconfig.Input1 = (eInputFunktionMode)OBJDIR_GetValueInt(0x31C0, 1, 0);
      axis.IOconfig.Input2 = (eInputFunktionMode)OBJDIR_GetValueInt(0x31C0, 2, 0);
      axis.IOconfig.Input3 = (eInputFunktionMode)OBJDIR_GetValueInt(0x31C0, 3, 0);
      axis.IOconfig.Input4 = (eInputFunktionMode)OBJDIR_GetValueInt(0x31C0, 4, 0);
      // Any positive value turns debounce on; 0, a negative value or a missing object leaves it
      // off.
      axis.IOconfig.Input1Debounce = OBJDIR_GetValueInt(0x31C0, 5, 0) > 0;
      axis.IOconfig.Input2Debounce = OBJDIR_GetValueInt(0x31C0, 6, 0) > 0;
      axis.IOconfig.Input3Debounce = OBJDIR_GetValueInt(0x31C0, 7, 0) > 0;
      axis.IOconfig.Input4Debounce = OBJDIR_GetValueInt(0x31C0, 8, 0) > 0;
      axis.IOconfig.InputDebounceTime = OBJDIR_GetValueInt(0x31C0, 9, 0);

      //hinzugefügt 2020-09-02
      axis.MetaData.AxisNameComment = OBJDIR_GetValueStr(0x3060, 0, "axisname");
      // Last upload user and time come from the local machine, not from the device.
      axis.MetaData.CfgMetaData1 = OBJDIR_GetValueStr(0x3061, 0, "");
      axis.MetaData.LastUploadUser = Environment.UserName;
      axis.MetaData.LastUpload = PSD_core.DateTime_GetNowString();

      // The first argument is the internal error ID that selects a 4-bit field in
      // OBJDIR_GetValueErrorReaction; the second is the per-error code passed along.
      axis.ErrorReactions.HWLimitSwitchPositiv = OBJDIR_GetValueErrorReaction(1, 0x54A0);
      axis.ErrorReactions.HWLimitSwitchNegativ = OBJDIR_GetValueErrorReaction(2, 0x54A1);

      axis.ErrorReactions.SWPositiveLimit = OBJDIR_GetValueErrorReaction(8, 0x73A3);
      axis.ErrorReactions.SWNegativeLimit = OBJDIR_GetValueErrorReaction(9, 0x73A4);
      axis.ErrorReactions.FollowingError = OBJDIR_GetValueErrorReaction(6, 0x8611);
      axis.ErrorReactions.FbiTimeout = OBJDIR_GetValueErrorReaction(120, 0x7583);
      axis.ErrorReactions.MotorTemperaturWarning = OBJDIR_GetValueWarningReaction(46, 0x7181);
      // This one error falls back to NOTUSED instead of NOTAVAILABLE.
      axis.ErrorReactions.SpeedTooHigh2 = OBJDIR_GetValueErrorReaction(7, 0x7311, eErrorReaction.NOTUSED);
      axis.ErrorReactions.MotorStall = OBJDIR_GetValueErrorReaction(45, 0x7121);
      axis.ErrorReactions.CurrentContinuouslyLimited = OBJDIR_GetValueErrorReaction(5, 0x2381);

      if (theCfgCore.thePSD.Device.PLC_Active)
      {
        // Covers 16 PLC error codes, 0xFFF0 to 0xFFFF, and uses erridx - 0xFF00 as the internal
        // ID. For example 0xFFF3 gives internal ID 0xF3 (243), which reads subindex 31, nibble 3.
        for (int erridx = 0xFFF0; erridx <= 0xFFFF; erridx++)
        {
          axis.ErrorReactions.SetValue(erridx, OBJDIR_GetValueErrorReaction(erridx - 0xff00, (UInt16)erridx));
        }
      }

      // A stored 0 or a missing value becomes 1 for each jerk value.
      axis.JerkRamps.HomingJerk = OBJDIR_GetValueUInt_not0but_defvalue(0x3459, 0, 1);
      axis.JerkRamps.PositioningJerk = OBJDIR_GetValueUInt_not0but_defvalue(0x60A4, 1, 1);
      axis.JerkRamps.JogJerk = OBJDIR_GetValueUInt_not0but_defvalue(0x3469, 0, 1);
      axis.JerkRamps.VelocityJerk = OBJDIR_GetValueUInt_not0but_defvalue(0x344A, 0, 1);
      axis.JerkRamps.GearingJerk = OBJDIR_GetValueUInt_not0but_defvalue(0x34A9, 0, 1);
      // Jog velocity defaults to 1000 when the object is missing.
      axis.JerkRamps.JogVelocity = OBJDIR_GetValueUInt(0x346A, 0, 1000);
      axis.JerkRamps.PositioningAcc = OBJDIR_GetValueUInt(0x6083, 0, 0);
      axis.JerkRamps.PositioningDec = OBJDIR_GetValueUInt(0x6084, 0, 0);
      axis.JerkRamps.JogAcceleration = OBJDIR_GetValueUInt(0x3468, 0, 0);
      axis.JerkRamps.JogDeceleration = OBJDIR_GetValueUInt(0x346E, 0, 0);
      axis.JerkRamps.VelocityAccDec = OBJDIR_GetValueUInt(0x3448, 0, 0);
      axis.JerkRamps.GearingAccDec = OBJDIR_GetValueUInt(0x34A8, 0, 0);

      // The three option objects are read as unsigned values and cast to their enums without a
      // range check.
      axis.JerkRamps.ResetPositionMode = (eBoolValue_I8)OBJDIR_GetValueUInt(0x3418, 0, 0);
      axis.JerkRamps.RelativeOptionValue = (eRelativeOption)OBJDIR_GetValueUInt(0x341E, 0, 0);
      axis.JerkRamps.RotaryAxisDirectionOption = (eRotaryAxisDirection)OBJDIR_GetValueUInt(0x341B, 0, 0);

      // For a non-CANopen device the helper returns false and the generic fieldbus import runs. On
      // CANopen it returns true for every axis, so only axis 1 fills the shared CANopen
      // configuration, and axes 2 and 3 import no mapping at all.
      if (!OBJDIR_Import_to_CANopen_Config(axisno))
        OBJDIR_ImportUploadedValues2ModelAxisFieldBus(axisno, axis, theCfgCore.thePSD.Device.Online.FB_Type);

      OBJDIR_Import_PLC_RecipeTable(axisno);

      // A new optimization object replaces the previous one; it is created, not read from the
      // upload.
      axis.Optimization = new PSD_Ax_Optimization(axisno);
      // Imported last, with workingAxisNo still pointing at this axis.
      axis.Motor.Choke = OBJDIR_ImportMotorChoke();
    }
    /// <summary>
    /// Each board checks on its own whether it is fitted.
    /// </summary>
    private void OBJDIR_Import_Values_to_IOboard()
    {
      OBJDIR_Import_Values_to_IOboard(1);
      OBJDIR_Import_Values_to_IOboard(2);
    }
    /// <summary>
    /// Board 1 uses the index unchanged and any other board number adds 32, so 0x2900 becomes
    /// 0x2920 for board 2.
    /// </summary>
    private int ioIDX(int ioboardno, int idx)
    {
      if (ioboardno == 1) return idx;
      else return idx + 32;
    }
    /// <summary>
    /// Reads one IO board's digital IO, encoder, SSI, master distance, encoder simulation, load
    /// control and external setpoint settings. Each group starts at a base index moved into the
    /// board's range by ioIDX. Boards not reported as fitted are skipped, so their settings keep
    /// the values left by ResetValues.
    /// </summary>
    private void OBJDIR_Import_Values_to_IOboard(int ioboardno)
    {
      if (ioboardno == 1)
      {
        if (!theCfgCore.thePSD.Device.PSD_HasIOBoard1)
        {
          return;
        }
      }
      if (ioboardno == 2)
      {
        if (!theCfgCore.thePSD.Device.PSD_HasIOBoard2)
        {
          return;
        }
      }


      int startidx;
      // The board object is filled in place; fields that are not read keep their previous values.
      PSD_DEV_IOBoard theIOb = theCfgCore.thePSD.Device.IOboard(ioboardno);

      startidx = ioIDX(ioboardno, 0x2900);
      theIOb.DigitalIO.InvertMask = OBJDIR_GetValueUInt16(startidx, 2, 0);
      theIOb.DigitalIO.DebounceTime = OBJDIR_GetValueUInt16(startidx, 3, 0);
      theIOb.DigitalIO.DebounceMask = OBJDIR_GetValueUInt16(startidx, 4, 0);

      startidx = ioIDX(ioboardno, 0x2908);
      theIOb.EncoderConfig.EncoderMode = OBJDIR_GetValueByte(startidx, 1, 0);
      theIOb.EncoderConfig.EncoderType = OBJDIR_GetValueUInt16(startidx, 2, 0);
      theIOb.EncoderConfig.IsLinear = OBJDIR_GetValueBool(startidx, 3, false);
      theIOb.EncoderConfig.VmaxLinearEncoder = OBJDIR_GetValueUInt16(startidx, 4, 0);
      theIOb.EncoderConfig.Resolution = OBJDIR_GetValueUInt(startidx, 5, 0);
      theIOb.EncoderConfig.Invert = OBJDIR_GetValueBool(startidx, 6, false);

      startidx = ioIDX(ioboardno, 0x2909);
      theIOb.SSIConfig.Baudrate = OBJDIR_GetValueUInt(startidx, 1, 0);
      theIOb.SSIConfig.Ta = OBJDIR_GetValueByte(startidx, 2, 0);
      theIOb.SSIConfig.IncrLimitPos = OBJDIR_GetValueInt(startidx, 3, 0);
      theIOb.SSIConfig.IncrLimitNeg = OBJDIR_GetValueInt(startidx, 4, 0);
      theIOb.SSIConfig.Wordlength = OBJDIR_GetValueByte(startidx, 5, 0);
      theIOb.SSIConfig.MultiturnBits = OBJDIR_GetValueByte(startidx, 6, 0);
      theIOb.SSIConfig.IsGraycode = OBJDIR_GetValueBool(startidx, 7, false);
      theIOb.SSIConfig.FaultMaskLow = OBJDIR_GetValueUInt16(startidx, 13, 0);
      theIOb.SSIConfig.FaultMaskHigh = OBJDIR_GetValueUInt16(startidx, 14, 0);

      startidx = ioIDX(ioboardno, 0x290A);
      theIOb.MasterDistPerEncRev.Numerator = OBJDIR_GetValueUInt(startidx, 1, 0);
      theIOb.MasterDistPerEncRev.Denominator = OBJDIR_GetValueUInt(startidx, 2, 0);
      theIOb.MasterDistPerEncRev.MasterUnit = OBJDIR_GetValueStr(startidx, 3, "mUnit");

      startidx = ioIDX(ioboardno, 0x2910);
      theIOb.EncSim.SourceSel = OBJDIR_GetValueByte(startidx, 1, 0);
      theIOb.EncSim.SourcePtr = OBJDIR_GetValueUInt(startidx, 2, 0);
      theIOb.EncSim.Gain = OBJDIR_GetValueDouble(startidx, 3, 0);
      theIOb.EncSim.OffsetZeroImpuls = OBJDIR_GetValueInt(startidx, 4, 0);
      theIOb.EncSim.SetZeroImpuls = OBJDIR_GetValueInt(startidx, 5, 0);

      startidx = ioIDX(ioboardno, 0x2911);
      theIOb.LoadControl.LC_TargetAxis = OBJDIR_GetValueByte(startidx, 1, 0);
      theIOb.LoadControl.LC_Numerator = OBJDIR_GetValueUInt64(startidx, 2, 0);
      theIOb.LoadControl.LC_Denominator = OBJDIR_GetValueUInt(startidx, 3, 0);

      // From here on every read, including the board objects below, is translated for the
      // load-control target axis instead of the last imported axis. The field stays set after this
      // method returns. With LC_TargetAxis 2, for example, 0x3852 subindices 5 and 3 come from
      // axis 2's range.
      workingAxisNo = theIOb.LoadControl.LC_TargetAxis;
      theIOb.LoadControl.LC_DeviationErrorThreshold = OBJDIR_GetValueInt(0x3852, 5, 0);
      theIOb.LoadControl.LC_ActiveSwitch = OBJDIR_GetValueBool(startidx, 5, false);
      theIOb.LoadControl.LC_VelocityLimit = OBJDIR_GetValueByte(0x3852, 3, 0);

      startidx = ioIDX(ioboardno, 0x2912);
      theIOb.ExternalSetpoint.Source = OBJDIR_GetValueByte(startidx, 1, 0);
      theIOb.ExternalSetpoint.AnalogSource = OBJDIR_GetValueByte(startidx, 2, 0);
      theIOb.ExternalSetpoint.SpeedAnalogscaling = OBJDIR_GetValueInt(startidx, 3, 0);
      // Non-zero defaults of 1000 and 125 apply when these objects are missing.
      theIOb.ExternalSetpoint.TorqueAnalogscaling = OBJDIR_GetValueInt16(startidx, 4, 1000);
      theIOb.ExternalSetpoint.PLC_TA = OBJDIR_GetValueInt16(startidx, 5, 125);
      
      // The range value comes from subindex 4 of the board-shifted RangeIdx, with default 1 when
      // missing.
      theIOb.ExternalSetpoint.AnalogRange = OBJDIR_GetValueByte(ioIDX(ioboardno, theIOb.ExternalSetpoint.RangeIdx), 4, 1);
      theIOb.ExternalSetpoint.FilterSpeed = OBJDIR_GetValueUInt16(startidx, 6, 0);
      theIOb.ExternalSetpoint.FilterAccel = OBJDIR_GetValueUInt16(startidx, 7, 0);
      theIOb.ExternalSetpoint.FilterJerk = OBJDIR_GetValueUInt16(startidx, 8, 0);
    }
    /// <summary>
    /// Imports one axis's drive profile, operation mode and PDO mappings. The existing mapping is
    /// cleared first and the catalog for the device's drive profile is loaded. Then the receive and
    /// transmit mapping entries are decoded from 0x1600 and 0x1A00 subindices. How many entries are
    /// read and which subindex comes first depend on the per-axis layout chosen below.
    /// </summary>
    public void OBJDIR_ImportUploadedValues2ModelAxisFieldBus(int axisno, PSD_Ax axis, eFieldbusType theFieldbus)
    {
      axis.Fieldbus.SelDriveProfile = OBJDIR_GetValueInt16(0x3403, 0, 0);

      try
      {
        // The catch covers a parse or cast failure and falls back to NO.
        axis.Fieldbus.OperationMode = (eOperationMode)OBJDIR_GetValueInt16(0x3C1E, 0, 0);// id operationmode = 0--> Auto
      }
      catch (Exception ex)
      {
        System.Diagnostics.Debug.WriteLine(ex.Message);
        axis.Fieldbus.OperationMode = eOperationMode.NO;
      }

      // An operation mode of NO on a CANOPEN_DS401 or CANOPEN_DS402 fieldbus becomes
      // PositionProfile; other fieldbus types keep NO.
      if (axis.Fieldbus.OperationMode == eOperationMode.NO)
      {
        if (theFieldbus == eFieldbusType.CANOPEN_DS401 || theFieldbus == eFieldbusType.CANOPEN_DS402)
          axis.Fieldbus.OperationMode = eOperationMode.PositionProfile; //15.1.22 pP instead pV
      }

      //reset all mapping first  Mapping löschen
      axis.Fieldbus.ACT_DeleteMapping();

      //1Aö) load mapping objects
      OBJDIR_LoadMappingObjects(axis.Fieldbus.DriveProfile(theCfgCore.thePSDdevice.FB_Type));

      //1Aü) read R_PDO mapping from ObjDir
      int startIdxR = 0x1600;
      // Receive entries are read from 0x1600 and transmit entries from 0x1A00, each at the
      // axis-dependent subindex range computed below.
      int startIdxT = 0x1A00;

      // startAidx is the subindex of 0x2601/0x2602 that holds the entry count, and startBidx is
      // the first mapping subindex. On single-axis devices both are 1. On multi-axis M devices
      // axis 1 uses 9 and 1, axis 2 uses 10 and 13, and axis 3 uses 11 and 23.
      int startAidx = 1;
      int startBidx = 1;


      int startidxT = 32;
      int endidx = 32;

      //idx from 20901 to 24901 are two axis virtual, first is the driveindex +20900
      if (theCfgCore.thePSDdevice.PSD_IsMultiAxis_M)
      {
        startBidx = 1;
        // The endidx values set in this block are replaced below by limits computed from the
        // counts read from the device.
        endidx = 12;
        startAidx = 9;
        startidxT = 12;
        if (axisno == 2)
        {
          startBidx = 13;
          endidx = 22;
          startidxT = 10;
          startAidx = 10;
        }
        if (axisno == 3)
        {
          startBidx = 23;
          endidx = 32;
          startidxT = 10;
          startAidx = 11;
        }
      }



      // Reads the receive entry count and maps subindices startBidx..startBidx+count-1 into
      // R_PDO[1..count]. For example, axis 2 with count 4 reads subindices 13 to 16. A count of 0
      // or a missing object reads nothing.
      var cntR = 1;
      var usedNoPdoR = OBJDIR_GetValueInt(0x2601, startAidx, 0);
      endidx = startBidx + usedNoPdoR - 1;

      for (var mapIdx = startBidx; mapIdx <= endidx; mapIdx++)
      {
        //RPDO
        axis.Fieldbus.R_PDO[cntR] = OBJDIR_GetMappingObject(startIdxR, mapIdx);
        cntR++;
      }


      var cntT = 1;
      var usedNoPdoT = OBJDIR_GetValueInt16(0x2602, startidxT, 0);
      // The transmit count comes from 0x2602 at the same startAidx, and the entries start at the
      // same startBidx as the receive side.
      var countPdoT = OBJDIR_GetValueInt(0x2602, startAidx, 0);
      endidx = startBidx + countPdoT - 1;


      // Each subindex is decoded into T_PDO from slot 1 upward; an empty or unknown entry stores
      // null.
      for (var mapIdx = startBidx; mapIdx <= endidx; mapIdx++)
      {
        //TPDO
        axis.Fieldbus.T_PDO[cntT] = OBJDIR_GetMappingObject(startIdxT, mapIdx);
        cntT++;
      }
    }
    /// <summary>
    /// Replaces the catalog with a new list, then loads &lt;profile&gt;.rpdolist and
    /// &lt;profile&gt;.tpdolist from the FieldBus folder under PSD_core.PATH_DB. It returns the
    /// combined entry count. A missing file adds nothing.
    /// </summary>
    private int OBJDIR_LoadMappingObjects(String driveProfile)
    {
      FB_MappingObjects = new List<PSD_FB_MappingObj>();

      // DS402.rpdolist
      string filenameRPDO = $"{driveProfile}.rpdolist";
      string filenameTPDO = $"{driveProfile}.tpdolist";

      filenameRPDO = Path.Combine(PSD_core.PATH_DB, "FieldBus", filenameRPDO);
      filenameTPDO = Path.Combine(PSD_core.PATH_DB, "FieldBus", filenameTPDO);

      OBJDIR_LoadMappingObjectsFromFile(filenameRPDO);
      OBJDIR_LoadMappingObjectsFromFile(filenameTPDO);
      int cntR = FB_MappingObjects.Count;
      return cntR;
    }
    /// <summary>
    /// Reads catalog lines that start with "#PAR" in any letter case and splits the rest on ';'.
    /// Card 0 is the name, card 1 the index, card 2 the subindex, card 4 the bit offset and card 5
    /// the visibility. A line with fewer than 6 cards ends processing of the whole file, so later
    /// lines in that file are not loaded.
    /// </summary>
    private void OBJDIR_LoadMappingObjectsFromFile(string filename)
    {
      if (!File.Exists(filename)) return;
      string[] txtList = File.ReadAllLines(filename);
      foreach (string txtLine in txtList)
      {
        if (txtLine.ToUpper().StartsWith("#PAR"))
        {
          string cardstring = txtLine.Substring(4);
          cardstring = cardstring.Trim();
          string[] cards = cardstring.Split(';');
          int cnt1 = cards.Count();
          if (cnt1 < 6) return;

          int Index = PSD_core.Str2Int(cards[1]);
          // The cached object supplies the subindex and bit size stored in the entry; the subindex
          // from card 2 is used only for this lookup.
          PSD_Object theObj = theTcpCore.GLOBAL_PSD_GetObjFromCache(Index, PSD_core.Str2Int(cards[2]));
          string vName = cards[0];
          int bitlength = theObj.SizeOf;
          uint bitOffset = PSD_core.Str2UInt(cards[4]);
          uint visibility = PSD_core.Str2UInt(cards[5]);

          PSD_FB_MappingObj mappingObject = new PSD_FB_MappingObj(Index, theObj.SubIndex, vName, PSD_core.PSD_GetBitSize(theObj), bitOffset, visibility);
          FB_MappingObjects.Add(mappingObject);

          //2021-10-13 MA add PSD_Ax1_Error/2_Error/3_Error as unknown
          //Ax2_Error     21 0x5000 5003
          //Ax3_Error     21 0x5000 5003

          //Ax2_Akt_V  line              	0x2100 	0x6 
          //Ax2_Akt_M_cur    line        	0x2100	0x7 
          //Ax2_Akt_I_cur    line        	0x2100 	0x8 
          //Ax2_Akt_Griplength line       0x2100 	0x42
          //Ax2_Grip_distance line        0x2100 	0x50

          int axidx = PSD_CFG_Core.PSD_CalcAxisObjIdx(2, Index);

          // Runs when translating the index for axis 2 gives a higher index. The same object is
          // then added again under its axis-2 index, and under its axis-3 index when that is
          // higher too, so mapping entries that reference other axes' objects can be resolved.
          if (Index < axidx)
          {
            //In the projctfile the OD is only for the MA-first-axis!
            //When the the second axis is plugged in, the OD is re-computed with wrong idx-offsets (Index> 20901)
            //We need to re-compute the right idx-offset
            //Ax2_Error     5002 
            //Ax3_Error     5003

            
            FB_MappingObjects.Add(new PSD_FB_MappingObj(axidx, theObj.SubIndex, cards[0], PSD_core.PSD_GetBitSize(theObj), bitOffset, visibility));

            int axidx3 = PSD_CFG_Core.PSD_CalcAxisObjIdx(3, Index);
            if (Index < axidx3)
            {
              //2021-10-28: III ocd obj not founddebug
              //our second ax need in case PSD_Manyaxis the ra.v2_error etc..
              FB_MappingObjects.Add(new PSD_FB_MappingObj(axidx3, theObj.SubIndex, cards[0], PSD_core.PSD_GetBitSize(theObj), bitOffset, visibility));
            }
          }
        }
      }
    }
    /// <summary>
    /// Decodes one 32-bit mapping entry: bits 16-31 hold the object index and bits 8-15 the
    /// subindex, and the low byte is ignored. For example, 0x60400010 gives index 0x6040, subindex
    /// 0. A zero entry means an empty slot and returns null. The catalog is searched first, then
    /// dummy placeholders, then the object cache for indices above 0x1000. When nothing matches,
    /// the result is null.
    /// </summary>
    private PSD_FB_MappingObj OBJDIR_GetMappingObject(int idx, int sidx)
    {
      uint value = OBJDIR_GetValueUInt(idx, sidx, 0);

      if (value == 0) return null;
      int cardX = (int)((value & 0xFFFF0000) >> 8*2);
      int subX = (int)((value & 0x0000FF00) >> 8*1);

      foreach (PSD_FB_MappingObj map in FB_MappingObjects)
      {
        // The first catalog entry with matching index and subindex wins, so duplicates added later
        // are never returned.
        if (map.Index == cardX)
        {
          if (map.SubIndex == subX)
          {
            System.Diagnostics.Debug.WriteLine("FB mObj 0x{0}.{1}  {2}", map.Index.ToString("X4"), map.SubIndex, map.Name);
            return map;
          }
        }
      }
      

      // Indices 5, 6 and 7 map to 16-, 32- and 64-bit placeholder objects.
      if (cardX == 0x5) return new PSD_FB_MappingObj(eDummyObject.B16);
      if (cardX == 0x6) return new PSD_FB_MappingObj(eDummyObject.B32);
      if (cardX == 0x7) return new PSD_FB_MappingObj(eDummyObject.B64);
      //EXTENDED FBOBJECTS 2022-10-25
      if (cardX > 0x1000)
      {
        PSD_Object theaObj = theTcpCore.GLOBAL_PSD_GetObjFromCache(cardX, subX);
        if (theaObj.Index == cardX && theaObj.SubIndex == subX)
        {
          // The cache object's SizeOf is in bytes and is multiplied by 8 to give the bit size;
          // offset and visibility are 0.
          var newFBObj = new PSD_FB_MappingObj(cardX, subX, theaObj.VisualName, (byte)(theaObj.SizeOf * 8), 0, 0);
          System.Diagnostics.Debug.WriteLine("FB mObj 0x{0}.{1}  {2}  *NEW!", newFBObj.Index.ToString("X4"), newFBObj.SubIndex, newFBObj.Name);
          return newFBObj;
        }
        
      }


      System.Diagnostics.Debug.WriteLine($"FB mObj not found: 0x{cardX.ToString("X4")}.{subX}");
      return null;
    }
    /// <summary>
    /// Returns false for non-CANopen devices so the generic fieldbus import runs instead. For
    /// CANopen it handles only axis 1 and returns true for axes 2 and 3 without reading anything.
    /// It loads the DS402 catalog and replaces FB_CANopen with a new object. Then it fills 4 groups
    /// of 4 receive and 4 transmit mappings, the transmit PDO times and the bit rate.
    /// </summary>
    private bool OBJDIR_Import_to_CANopen_Config(int axisno)
    {
      if (!theCfgCore.thePSD.Device.FB_IsCANopen) return false;
      if (axisno != 1) return true;

      System.Diagnostics.Debug.WriteLine(" ## CANopen UL ##");

      //1A load mapping objects
      OBJDIR_LoadMappingObjects("DS402");

      //1B copy FB-config to CANopen Deviceocnnig, because the UI data access
      theCfgCore.thePSD.Device.FB_CANopen = new PSD_DEV_FB_CANopen(theCfgCore.thePSD.Device);

      //----
      //Mapping
      //----
      int startIdx;
      int cnt;
      ushort tmpSidx;
      ushort tmpSidx2;
      for (int gruppe = 1; gruppe <= 4; gruppe++)
      {
        startIdx = 0x1600;


        for (int xpdo = 1; xpdo <= 4; xpdo++)
        {
          // Group g and PDO x read subindex (g-1)*4+x, so group 3, PDO 2 reads subindex 10 of
          // 0x1600 or 0x1A00.
          cnt = (gruppe - 1) * 4 + xpdo;
          theCfgCore.thePSD.Device.FB_CANopen.Set_XxPDOn_si(true, gruppe, xpdo, OBJDIR_GetMappingObject(startIdx, cnt));
        }
        startIdx = 0x1A00;
        for (int xpdo = 1; xpdo <= 4; xpdo++)
        {
          cnt = (gruppe - 1) * 4 + xpdo;
          theCfgCore.thePSD.Device.FB_CANopen.Set_XxPDOn_si(false, gruppe, xpdo, OBJDIR_GetMappingObject(startIdx, cnt));
        }
      }

      //Event-Timer Transmit PDO
      for (int pdon = 1; pdon <= 4; pdon++)
      {
        // Transmit PDO n uses object 0x1800+n-1. A non-zero subindex 3 is stored as its time and
        // the inhibit mode is switched on. Otherwise the value of subindex 5 is stored, which is 0
        // when it is missing.
        startIdx = 0x1800 + pdon - 1;
        tmpSidx = OBJDIR_GetValueUInt16(startIdx, 3, 0);
        tmpSidx2 = OBJDIR_GetValueUInt16(startIdx, 5, 0);

        if (tmpSidx > 0)
        {
          theCfgCore.thePSD.Device.FB_CANopen.SetValue_TxPDO_Time(pdon, tmpSidx);
          theCfgCore.thePSD.Device.FB_CANopen.UseInhibit_TxPDOn(pdon);
        }
        else
        {
          theCfgCore.thePSD.Device.FB_CANopen.SetValue_TxPDO_Time(pdon, tmpSidx2);
        }
      }

      //Bitrate
      theCfgCore.thePSD.Device.FB_CANopen.BitRate = OBJDIR_GetValueUInt16(0x25A0, 2, 1000);
      System.Diagnostics.Debug.WriteLine(" ##############");
      return true;
    }

    //========================================================================================
    //pParams extraction
    //========================================================================================

    private string OBJDIR_GetValueStr(int idx, int sidx, string defaultvalue)
    {
      int axisAidx = PSD_CFG_Core.PSD_CalcAxisObjIdx(workingAxisNo, idx);

      PSD_Object obj = theTcpCore.GLOBAL_PSD_GetObjFromCache(axisAidx, sidx);

      if (obj == null) return defaultvalue;

      if (string.IsNullOrEmpty(obj.UploadedValue)) return defaultvalue;

      return obj.UploadedValue;
    }
    /// <summary>
    /// A missing object returns the default through its text form. Text that Int32.Parse rejects,
    /// such as "0x10" or "1.5", is logged with the index and subindex in hex and also yields the
    /// default.
    /// </summary>
    private int OBJDIR_GetValueInt(int idx, int sidx, int defaultvalue)
    {
      string value = OBJDIR_GetValueStr(idx, sidx, defaultvalue.ToString());
      int Rvalue = defaultvalue;
      try
      {
        Rvalue = Int32.Parse(value);
      }
      catch (Exception ex)
      {
        var a = $"O 0x{idx.ToString("X4")}.{sidx.ToString("X2")} = {value}";
        System.Diagnostics.Debug.WriteLine(a);
        System.Diagnostics.Debug.WriteLine(ex.Message);
      }
      return Rvalue;
    }
    /// <summary>
    /// Text outside 0..255, for example "300", fails byte.Parse and returns the default.
    /// </summary>
    private byte OBJDIR_GetValueByte(int idx, int sidx, byte defaultvalue)
    {
      string value = OBJDIR_GetValueStr(idx, sidx, defaultvalue.ToString());
      byte Rvalue = defaultvalue;
      try
      {
        Rvalue = byte.Parse(value);
      }
      catch (Exception ex)
      {
        var a = $"O 0x{idx.ToString("X4")}.{sidx.ToString("X2")} = {value}";
        System.Diagnostics.Debug.WriteLine(a);
        System.Diagnostics.Debug.WriteLine(ex.Message);
      }
      return Rvalue;
    }
    /// <summary>
    /// Accepts -128..127; anything else returns the default after logging.
    /// </summary>
    private sbyte OBJDIR_GetValueSByte(int idx, int sidx, sbyte defaultvalue)
    {
      string value = OBJDIR_GetValueStr(idx, sidx, defaultvalue.ToString());
      sbyte Rvalue = defaultvalue;
      try
      {
        Rvalue = sbyte.Parse(value);
      }
      catch (Exception ex)
      {
        var a = $"O 0x{idx.ToString("X4")}.{sidx.ToString("X2")} = {value}";
        System.Diagnostics.Debug.WriteLine(a);
        System.Diagnostics.Debug.WriteLine(ex.Message);
      }
      return Rvalue;
    }
    /// <summary>
    /// Same parse-or-default pattern for 64-bit unsigned values; negative text fails.
    /// </summary>
    private UInt64 OBJDIR_GetValueUInt64(int idx, int sidx, UInt64 defaultvalue)
    {
      string value = OBJDIR_GetValueStr(idx, sidx, defaultvalue.ToString());
      UInt64 Rvalue = defaultvalue;
      try
      {
        Rvalue = UInt64.Parse(value);
      }
      catch (Exception ex)
      {
        var a = $"O 0x{idx.ToString("X4")}.{sidx.ToString("X2")} = {value}";
        System.Diagnostics.Debug.WriteLine(a);
        System.Diagnostics.Debug.WriteLine(ex.Message);
      }
      return Rvalue;
    }
    /// <summary>
    /// Default is 0 when omitted; negative text such as "-1" fails UInt32.Parse and returns the
    /// default.
    /// </summary>
    private UInt32 OBJDIR_GetValueUInt(int idx, int sidx, UInt32 defaultvalue = 0)
    {
      string value = OBJDIR_GetValueStr(idx, sidx, defaultvalue.ToString());
      UInt32 Rvalue = defaultvalue;
      try
      {
        Rvalue = UInt32.Parse(value);
      }
      catch (Exception ex)
      {
        var a = $"O 0x{idx.ToString("X4")}.{sidx.ToString("X2")} = {value}";
        System.Diagnostics.Debug.WriteLine(a);
        System.Diagnostics.Debug.WriteLine(ex.Message);
      }
      return Rvalue;
    }
    /// <summary>
    /// A stored 0 is treated like a missing value: with default 1, 0 becomes 1 and 5 stays 5. With
    /// the default of 0 this behaves like OBJDIR_GetValueUInt.
    /// </summary>
    private UInt32 OBJDIR_GetValueUInt_not0but_defvalue(int idx, int sidx, UInt32 defaultvalue = 0)
    {
      UInt32 tmp = OBJDIR_GetValueUInt(idx, sidx, defaultvalue);
      if (tmp == 0) return defaultvalue;

      return tmp;
    }
    /// <summary>
    /// Same pattern for 16-bit signed values; text outside -32768..32767 returns the default.
    /// </summary>
    private Int16 OBJDIR_GetValueInt16(int idx, int sidx, Int16 defaultvalue)
    {
      string value = OBJDIR_GetValueStr(idx, sidx, defaultvalue.ToString());
      Int16 Rvalue = defaultvalue;
      try
      {
        Rvalue = Int16.Parse(value);
      }
      catch (Exception ex)
      {
        var a = $"O 0x{idx.ToString("X4")}.{sidx.ToString("X2")} = {value}";
        System.Diagnostics.Debug.WriteLine(a);
        System.Diagnostics.Debug.WriteLine(ex.Message);
      }
      return Rvalue;
    }
    /// <summary>
    /// Same pattern for 16-bit unsigned values; text above 65535 or below 0 returns the default.
    /// </summary>
    private UInt16 OBJDIR_GetValueUInt16(int idx, int sidx, UInt16 defaultvalue)
    {
      string value = OBJDIR_GetValueStr(idx, sidx, defaultvalue.ToString());
      UInt16 Rvalue = defaultvalue;
      try
      {
        Rvalue = UInt16.Parse(value);
      }
      catch (Exception ex)
      {
        var a = $"O 0x{idx.ToString("X4")}.{sidx.ToString("X2")} = {value}";
        System.Diagnostics.Debug.WriteLine(a);
        System.Diagnostics.Debug.WriteLine(ex.Message);
      }
      return Rvalue;
    }
    /// <summary>
    /// Only the exact text "1" gives true. "true", "2" or "-1" give false. The default therefore
    /// only takes effect when the object is missing or its text is empty.
    /// </summary>
    private bool OBJDIR_GetValueBool(int idx, int sidx, bool defaultvalue)
    {
      string value = OBJDIR_GetValueStr(idx, sidx, defaultvalue ? "1" : "0");
      bool Rvalue = defaultvalue;
      try
      {
        Rvalue = value.ToLower() == "1";
        return Rvalue;
      }
      catch (Exception ex)
      {
        var a = $" # ODIR err 0x{idx.ToString("X4")}.{sidx.ToString("X2")} = {value} <{ex.Message}>";
        System.Diagnostics.Debug.WriteLine(a);
      }
      return defaultvalue;
    }
    /// <summary>
    /// Parsed with the current culture's number format, so the meaning of '.' and ',' in the text
    /// depends on the machine's settings.
    /// </summary>
    private double OBJDIR_GetValueDouble(int idx, int sidx, double defaultvalue)
    {
      string value = OBJDIR_GetValueStr(idx, sidx, defaultvalue.ToString());
      double Rvalue = defaultvalue;
      try
      {
        Rvalue = double.Parse(value);
      }
      catch (Exception ex)
      {
        var a = $"O 0x{idx.ToString("X4")}.{sidx.ToString("X2")} = {value}";
        System.Diagnostics.Debug.WriteLine(a);
        System.Diagnostics.Debug.WriteLine(ex.Message);
      }
      return Rvalue;
    }

    /// <summary>
    /// Reads the reaction as an error reaction and casts its numeric value to the warning enum; if
    /// anything throws, it returns NOTUSED.
    /// </summary>
    private eWarningReaction OBJDIR_GetValueWarningReaction(int internalID, int canOpenId)
    {
      try
      {
        return (eWarningReaction)(OBJDIR_GetValueErrorReaction(internalID, canOpenId));
      }
      catch { }

      return eWarningReaction.NOTUSED;
    }
    /// <summary>
    /// Each internal error ID selects one 4-bit field of object 0x32F8, with eight fields per
    /// 32-bit subindex: subindex is ID/8+1 and the field is ID%8. For ID 45 that is subindex 6,
    /// field 5, shift 20. A field value of 7 returns the default reaction, and any other value
    /// 0..15 is cast to eErrorReaction. When the object is missing, the default's numeric value is
    /// used as the whole word before the shift.
    /// </summary>
    private eErrorReaction OBJDIR_GetValueErrorReaction(int internalID, int canOpenId, eErrorReaction defaultreaction = eErrorReaction.NOTAVAILABLE)
    {
      eErrorReaction reaction = defaultreaction;

      //nur für eigene fehler (intern ids)
      int Rcnt = internalID / 8 + 1;
      int Rival = (internalID % 8);
      uint LUremap = OBJDIR_GetValueUInt(PSD_CFG_Core.PSD_CalcAxisObjIdx(workingAxisNo, 0x32F8), Rcnt, (UInt32)reaction);

      int idx = (int)((LUremap >> (Rival * 4)) & 0xF);

      if (idx == 7) return defaultreaction;

      return (eErrorReaction)idx;
    }

    //========================================================================================
    // Create ObjDir
    //========================================================================================

    public bool Create_ObjDir(string filepath, PSD_ProjectContainer TheProject)
    {
      TheProject.ObjDir = new PSD_ObjDir(filepath);
      return TheProject.ObjDir.GetNumberOfCfgObjects > 900;
    }
    /// <summary>
    /// Builds a tree dialog with one line per uploaded object. It parses the file at pathtoobjdir
    /// when no ObjDir is given. For each item it finds the cached object and decodes the raw bytes
    /// through GetValue into that object's UploadedValue, which later OBJDIR_GetValue* reads
    /// return. Items with no cached object are listed with their raw text and counted as errors,
    /// which turns the status orange red.
    /// </summary>
    public PSDgui_TreeDlg GUI_CreateContent(PSD_ObjDir theObjDir, string pathtoobjdir)
    {
      if (theObjDir == null)
      {
        //fall: UL file wurde in einem Zug nach der Communikation erstellt (ohne Reload objdir)
        theObjDir = new PSD_ObjDir(pathtoobjdir);
      }

      List<PSD_ObjDirItem> ObjList = theObjDir.TheObjList;

      PSDgui_TreeDlg TreeForm = new PSDgui_TreeDlg();
      TreeForm.Text = $"Uploaded PSD ObjDir: {PSD_core.DateTime_GetNowString()}";

      TreeForm.tv.Nodes.Clear();
      int errCnt = 0;
      int cntAll = ObjList.Count;


      List<string> xsl = new List<string>();
      xsl.Add($"// ************************************************* ");
      xsl.Add($"// {TreeForm.Text}");
      xsl.Add($"// {Environment.UserDomainName}{Environment.UserName}");
      xsl.Add($"// {Environment.MachineName}");
      xsl.Add($"// ************************************************* ");
      xsl.Add($"");
      xsl.Add($"");

      TreeForm.GUI_SetYellowStatus("Building CFG overview");
      foreach (PSD_ObjDirItem obj2 in ObjList)
      {
        PSD_Object obj1 = theTcpCore.GLOBAL_PSD_GetObjFromCache(obj2.Index, obj2.SubIndex);
        if (obj1 != null)
        {
          obj1.UploadedValue = GetValue(obj1, obj2);
          // A decoded value that is a single NUL character is replaced by "?".
          if (obj1.UploadedValue == "\0") obj1.UploadedValue = "?";
          string addLine1 = $"{obj2.GetIdxSidx}: {obj1.Name} [{obj1.Datatype}] = {obj1.UploadedValue}   // default: {obj1.DefaultValue} range:  {obj1.MinValue} .. {obj1.MaxValue} ";
          TreeForm.tv.Nodes.Add(addLine1);
          xsl.Add($"// {addLine1}");
          // Each object also gets a text line of the form #P0xIIII.SS = value, with the index as
          // four hex digits and the subindex as two.
          xsl.Add($"#P0x{obj2.Index.ToString("X4")}.{obj2.SubIndex.ToString("X2")} = {obj1.UploadedValue}");
        }
        else
        {
          string addLine1 = $"{obj2.GetIdxSidx}:  Name not found = {obj2.GetValueStr}";
          TreeForm.tv.Nodes.Add(addLine1);
          xsl.Add($"// {addLine1}");
          errCnt++;
        }
      }

      string info = $"{ObjList.Count} objects";
      if (errCnt > 0)
      {
        info = $"{info} errors: {errCnt}";
        TreeForm.GUI_SetStatus(info, Color.OrangeRed);
      }
      else
      {
        TreeForm.GUI_SetYellowStatus(info);
      }
      xsl.Add($"// {info}");

      return TreeForm;
    }
    /// <summary>
    /// Converts an item's raw bytes to text according to the cached object's data type, and the
    /// first matching check wins. WORD and BOOL are read as 4-byte unsigned values and DWORD as 8
    /// bytes. V_STRING is decoded as UTF-8 over the whole buffer. O_STRING gives dash-separated hex
    /// pairs, so bytes 0x01, 0xAB become "01-AB". Too few bytes throw inside BitConverter; that
    /// error is logged, and the method then returns "", as it does for any unmatched type.
    /// </summary>
    public string GetValue(PSD_Object obj1, PSD_ObjDirItem obj2)
    {
      try
      {
        //tcp: WORD:   not used/supported: Bit-sequence of 8 (if PDO mapping is used, no restrictions to number of bits must be considered). 
        if (obj1.DataType_is_WORD) return BitConverter.ToUInt32(obj2.GetRawData, 0).ToString();
        if (obj1.DataType_is_UINT64) return BitConverter.ToUInt64(obj2.GetRawData, 0).ToString();
        if (obj1.DataType_is_UINT32) return BitConverter.ToUInt32(obj2.GetRawData, 0).ToString();
        if (obj1.DataType_is_UINT16) return BitConverter.ToUInt16(obj2.GetRawData, 0).ToString();
        if (obj1.DataType_is_UINT8)
        {
          byte x1 = obj2.GetRawData[0];
          return x1.ToString();
        }
        if (obj1.DataType_is_DWORD) return BitConverter.ToUInt64(obj2.GetRawData, 0).ToString();
        if (obj1.DataType_is_INT32) return BitConverter.ToInt32(obj2.GetRawData, 0).ToString();
        if (obj1.DataType_is_DOUBLE) return BitConverter.ToDouble(obj2.GetRawData, 0).ToString();
        if (obj1.DataType_is_FLOAT) return BitConverter.ToSingle(obj2.GetRawData, 0).ToString();
        if (obj1.DataType_is_INT16) return BitConverter.ToInt16(obj2.GetRawData, 0).ToString();
        if (obj1.DataType_is_INT8) return ((sbyte)(obj2.GetRawData[0])).ToString();
        if (obj1.DataType_is_BOOL) return BitConverter.ToUInt32(obj2.GetRawData, 0).ToString();
        if (obj1.DataType_is_1BYTE)
        {
          byte x2 = obj2.GetRawData[0];
          return x2.ToString();
        }
        if (obj1.DataType_is_INT64) return BitConverter.ToInt64(obj2.GetRawData, 0).ToString();
        if (obj1.DataType_is_V_STRING) return System.Text.Encoding.UTF8.GetString(obj2.GetRawData, 0, obj2.GetRawData.Length);
        if (obj1.DataType_is_O_STRING) return BitConverter.ToString(obj2.GetRawData);
        if (obj1.DataType_is_BOOLU8) return obj2.GetRawData[0].ToString();
      }
      catch (Exception ex)
      {
        System.Diagnostics.Debug.WriteLine(ex.Message);
        System.Diagnostics.Debug.WriteLine("ERROR: " + obj1.Name + "=" + obj2.GetValueStr);
      }

      return "";
    }

    //========================================================================================
    // ERROR Handling
    //========================================================================================
    //keine Exception aufwerfen, da im Gui ausgewertet wird.
    private void SetError(string errMessage)
    {
      ErrorMessage1 = errMessage;
      theTcpCore.TCP.SRV_DisConnect();
      GUI_ShowError();
    }
    /// <summary>
    /// Same as the one-argument form but also replaces ErrorMessage2.
    /// </summary>
    private void SetError(string errMessage1, string errMessage2)
    {
      ErrorMessage1 = errMessage1;
      ErrorMessage2 = errMessage2;
      theTcpCore.TCP.SRV_DisConnect();
      GUI_ShowError();
    }
    /// <summary>
    /// Composes actiontext and both messages on separate lines and passes them to PSDgui_MsgDlg
    /// with an error icon.
    /// </summary>
    private void GUI_ShowError()
    {
      string err = $@"{actiontext}{Environment.NewLine}{ErrorMessage1}{Environment.NewLine}{ErrorMessage2}";

      var f2 = new PSDgui_MsgDlg(MessageBoxIcon.Error, "Uploading PSD configuration", err);
    }

    /// <summary>
    /// Overwrites any older backup. If the target file does not exist, no backup is made and a
    /// later restore finds nothing. Copy failures are only logged.
    /// </summary>
    private void FILE_MakeBackup()
    {
      if (File.Exists(targetFilePath))
      {
        try
        {
          File.Copy(targetFilePath, backupFilePath, true);
        }
        catch (Exception ex)
        {
          System.Diagnostics.Debug.WriteLine(ex.Message);
        }
      }
    }
    /// <summary>
    /// Copies the backup over the target and then deletes the backup, so a second restore does
    /// nothing. If the copy throws, the delete is skipped and the backup stays; errors are only
    /// logged.
    /// </summary>
    private void FILE_RestoreBackup()
    {
      if (File.Exists(backupFilePath))
      {
        try
        {
          File.Copy(backupFilePath, targetFilePath, true);
          File.Delete(backupFilePath);
        }
        catch (Exception ex)
        {
          System.Diagnostics.Debug.WriteLine(ex.Message);
        }
      }
    }
  }
}
