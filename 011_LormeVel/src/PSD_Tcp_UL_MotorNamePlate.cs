/*
 * Uploads motor nameplate data from a drive over TCP and turns it into a motor record for the
 * active axis. DoUpload runs DO_Upload through the TCP core's worker-thread helper. DO_Upload
 * connects, reads the firmware version and the nameplate status and type, then sends a copy
 * command and polls until it finishes. It then reads the motor's fields one object at a time into
 * a new PSD_Ax_Motor. Every read and error path stores its outcome in the shared result, errorNo
 * and errorText fields and disconnects. DoSelectUploadedMotor then installs the uploaded Motor on
 * the axis, asking the user first if a motor is already defined.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using DorveRel;

namespace LormeVel
{
  public class PSD_Tcp_UL_MotorNamePlate
  {
    private PSD_Tcp_Core theTcpCore;
    private DorveRel.PSD_CFG_Core theCfgCore;
    private PSD_ProjectContainer TheProject;

    public PSD_Tcp_UL_MotorNamePlate(PSD_Tcp_Core thetcpcore)
    {
      theTcpCore = thetcpcore;
      theCfgCore = thetcpcore.Settings.theCfgCore;
      TheProject = thetcpcore.Settings.TheProject;
      // The axis number is captured once here; every later object read and write targets this axis
      // even if the active axis changes afterwards.
      activeAxisNo = theCfgCore.PSD_GetActiveAxisNo;

      // Starts in a success state with no error, and calls SRV_DisConnect so that no connection is
      // left open from the core.
      SetResult();
    }

    #region delegates

    public delegate void _delShowProgress(int _100percentvalue);
    public _delShowProgress guiShowProgress;

    public delegate void _delShowStatus(string _statusstring);
    public _delShowStatus guiShowStatus;

    #endregion

    #region members

    private bool result;
    private int errorNo;
    private string errorText;

    public UInt32 FW_Version;
    public UInt32 FW_Version2;
    private int activeAxisNo;
    private int mnpStatus;

    /// <summary>
    /// TypePlate is parsed from a raw byte, so it can also hold values outside these three;
    /// TCP_DO_CopyCommand has a separate branch for such values.
    /// </summary>
    public enum eTypePlate : byte { notDefined = 0, TypeA = 0x10, TypeB = 0x20, };

    private eTypePlate TypePlate { get; set; }
    /// <summary>
    /// FW_Version2 packs the version as major*1000000 + minor*1000 + build, so the threshold
    /// 1006000 is major 1, minor 6, build 0. For example, 1006012 is not old, while 1005255 is old.
    /// </summary>
    public bool Firmware_isOld { get { return this.FW_Version2 < 1006000; } }

    private UInt16 CmdStatus { get; set; }
    /// <summary>
    /// The operation counts as finished when bit 0 of CmdStatus is clear. After a failed status
    /// parse, CmdStatus is 0xFFFF, so the operation never counts as finished.
    /// </summary>
    private bool CS_OperationFinished { get { return (CmdStatus & 0x01) == 0; } }
    public int ErrorNo { get { return this.errorNo; } }
    /// <summary>
    /// This reads errorNo directly, so SetResult, which zeroes errorNo, also clears this flag.
    /// </summary>
    public bool IsErrorState { get { return this.errorNo != 0; } }
    public string ErrorText { get { return this.errorText; } }

    private DorveRel.PSD_Ax_Motor theMotor;

    /// <summary>
    /// This stays null until DO_Upload gets past the copy command, so callers must check that an
    /// upload succeeded before using it.
    /// </summary>
    public DorveRel.PSD_Ax_Motor Motor
    {
      get { return theMotor; }
    }
    #endregion

    /// <summary>
    /// Returns true when the uploaded motor was assigned to the active axis and false when the user
    /// declines. Call it only after a successful upload, because this.Motor is dereferenced here.
    /// </summary>
    public bool DoSelectUploadedMotor()
    {
      // If the axis has no defined motor type, there is nothing to overwrite, so the uploaded
      // motor is assigned without a confirmation dialog.
      if (theCfgCore.thePSD.Axis(activeAxisNo).Motor.MotorTypeIsNotDefined)
      {
        theCfgCore.thePSD.Axis(activeAxisNo).Motor = this.Motor;
        return true;
      }

      // The title shows the packed decimal version, for example "FW v1006012".
      string title = string.Format("Change Motor ?  FW v{0}", this.FW_Version2);
      string body = "Do you want to overwrite the motor data ?" + Environment.NewLine + Environment.NewLine +
        string.Format("Existing motor: {0}", theCfgCore.thePSD.Axis(activeAxisNo).Motor.MotorName) + Environment.NewLine +
        string.Format(" with motor {0}", this.Motor.MotorName) + Environment.NewLine + Environment.NewLine +
        // Reset over default values
        string.Format("{0}" + Environment.NewLine + " Push [YES]", "User settings including the reference point will be reset to default values");

      if (PSD_core.GUI_ShowConfirmation(title, body) == DialogResult.Yes)
      {
        // The axis takes the uploaded PSD_Ax_Motor object itself, not a copy built here.
        theCfgCore.thePSD.Axis(activeAxisNo).Motor = this.Motor;

        // get always the actual error reaction because these are driver level settings
        // these couldn' be uploaded from PSD like feedback settings
        theCfgCore.thePSD.Axis(activeAxisNo).ErrorReactions.MotorTemperaturWarning =
          this.Motor.Extension1.MotorTemperaturWarning;

        return true;
      }
      return false;
    }

    /// <summary>
    /// Returns result as it stands when DO__WorkerThread returns; DO_Upload sets result through
    /// SetResult or SetError.
    /// </summary>
    public bool DoUpload()
    {
      theTcpCore.DO__WorkerThread(() => { this.DO_Upload(); });
      return result;
    }


    /// <summary>
    /// Verbindet, überträgt die Daten und trennt die Verbindung
    /// </summary>
    /// <returns></returns>
    public void DO_Upload()
    {
      // Clears the flags from any earlier run. errorText is not cleared here and keeps its last
      // value until the next SetError.
      this.result = true;
      this.errorNo = 0;

      //
      // TCP: Verbindung aufbauen
      //
      if (theTcpCore.TCP.SRV_Connect2("Do Motor NamePlate Upload") == false)
      {
        // SetError also disconnects, so an early return leaves no open connection.
        SetError(1, "Couldn't create TCP socket");
        return;
      }

      // The return value is not used; the call matters because it fills FW_Version and
      // FW_Version2, and Firmware_isOld gates the version write, the copy command and the
      // extension block below.
      TCP_Rd_FW_IsOld();

      //
      // Lesen des MNP Status
      //
      if (TCP_Rd_Status_MotorTypePlate() == false)
      {
        string errtext = "Reading status MNP";
        if (string.IsNullOrEmpty(this.ErrorText) == false)
          errtext = this.ErrorText;
        SetError(3, this.ErrorText);
        return;
      }

      
      // The copy command below uses the TypePlate this call sets.
      this.TCP_Rd_MotorTypePlateType();
      // Only firmware that is not old gets this write: PSD_ServoManager_VersionU32, as a decimal
      // string, is written to subindex 2 of object 8467 on the active axis.
      if (Firmware_isOld == false)
      {
        theTcpCore.TCP_DoWrObj2(PSD_CFG_Core.PSD_CalcAxisObjIdx(activeAxisNo, 8467),
          2, DorveRel.PSD_core.PSD_ServoManager_VersionU32.ToString());
      }
      //
      // MNP Kommando ausführen
      //
      if (this.TCP_DO_CopyCommand() == false)
        SetError(20, "Timeout Upload motor name plate");

      else
      {
        //
        // Umkopieren der Motordaten in die lokale Tabelle der Motordaten
        //
        theMotor = new DorveRel.PSD_Ax_Motor();
        // From this point the read helpers pass the current errcnt as the error number, so read
        // failures are reported with numbers from 100 upward.
        errcnt = 100;

        theMotor.MotorRemark = "Uploaded from motor plate " + DateTime.Now.ToString();

        // Each read from here to 235 is followed by an IsErrorState check. On error DO_Upload
        // returns at once, leaving the state set by SetError and a partly filled theMotor.
        theMotor.MotorName = this.TCP_RdAxisObj_string(12420, 0, "");
        if (this.IsErrorState)
          return;

        theMotor.Set_NewMotorType(this.TCP_RdAxisObj_int(25602, 0));
        if (this.IsErrorState)
          return;
        theMotor.Manufacturer = this.TCP_RdAxisObj_string(25604, 0, "");
        
        if (this.IsErrorState)
          return;
        theMotor.HttpMotorCatalogAdress = this.TCP_RdAxisObj_string(25605, 0, "");

        theMotor.Resistance = this.TCP_RdAxisObj_int(12424, 0);
        if (this.IsErrorState)
          return;
        theMotor.Inductance = this.TCP_RdAxisObj_int(12425, 0);
        if (this.IsErrorState)
          return;
        theMotor.StallCurrent = this.TCP_RdAxisObj_int(12426, 0);
        if (this.IsErrorState)
          return;
        theMotor.PeakCurrentTime = this.TCP_RdAxisObj_int(12428, 0);
        if (this.IsErrorState)
          return;
        theMotor.MaxMainVoltage = this.TCP_RdAxisObj_int(12429, 0);
        if (this.IsErrorState)
          return;
        theMotor.NumberOfPoles = this.TCP_RdAxisObj_int(12430, 0);
        if (this.IsErrorState)
          return;
        theMotor.RotMotorInertia = this.TCP_RdAxisObj_int(12434, 0);
        if (this.IsErrorState)
          return;
        theMotor.RotMotorVoltageConstant = this.TCP_RdAxisObj_int(12432, 0);
        if (this.IsErrorState)
          return;
        theMotor.RotRatedSpeed = this.TCP_RdAxisObj_int(12440, 0);
        if (this.IsErrorState)
          return;
        theMotor.PeakCurrent = this.TCP_RdAxisObj_int(12442, 0);
        if (this.IsErrorState)
          return;
        theMotor.ThermalTimeConstant = this.TCP_RdAxisObj_int(12443, 0);
        if (this.IsErrorState)
          return;

        // added in V1.00.06.006 as U32
        theMotor.RatedCurrent = this.TCP_RdAxisObj_uint32(24693, 0);
        if (this.IsErrorState)
          return;
        // added in V1.00.06.00C
        theMotor.RotMaxMotorSpeed = this.TCP_RdAxisObj_int(24704, 0);
        if (this.IsErrorState)
          return;

        // The integer from object 12480 is cast straight to the enum; this code does not check the
        // range.
        theMotor.TempSensorType = (eThermalSensorType)this.TCP_RdAxisObj_int(12480, 0);
        if (this.IsErrorState)
          return;
        theMotor.TemperatureFaultLevel = this.TCP_RdAxisObj_int(12481, 0);
        theMotor.TemperatureWarnLevel_set(this.TCP_RdAxisObj_int(12482, 0), false);
        theMotor.TempSensorDigFeedbackSource = (eDigitalFeedbackSource)this.TCP_RdAxisObj_int(12483, 0);

        if (this.IsErrorState)
          return;
        theMotor.TemperatureFaultLevel = this.TCP_RdAxisObj_int(12481, 0);
        if (this.IsErrorState)
          return;
        theMotor.CommuSource = DorveRel.PSD_core.Int2eCommutationSource(this.TCP_RdAxisObj_int(12536, 0));
        if (this.IsErrorState)
          return;
        theMotor.CommuInvertDirection = this.TCP_RdAxisObj_bool(12537, 0, false);
        if (this.IsErrorState)
          return;
        theMotor.CommuAngle = this.TCP_RdAxisObj_int(12538, 0);
        if (this.IsErrorState)
          return;
        // The feedback type is set to a fixed value here, not read from the drive.
        theMotor.FeedbackType = eFeedbackType.Sinus;
        if (this.IsErrorState)
          return;

        // From here on, reads have no IsErrorState checks. A failed read falls back to its
        // default, and SetResult at the end resets errorNo and result.
        theMotor.Feedback.FeedbackTypeName = this.TCP_RdAxisObj_string(12720, 1, "");




        // Brake fields use unsigned reads, which return 0 when the read or parse fails.
        theMotor.Brake.Type = (eBrakeType)this.TCP_RdAxisObj_uint32(12488, 0);
        theMotor.Brake.OpenTimeDelay = this.TCP_RdAxisObj_uint16(12489, 0);
        theMotor.Brake.CloseTimeDelay = this.TCP_RdAxisObj_uint16(12490, 0);

        //
        // linnmotors specifies
        if (theMotor.MotorTypeIsLinear)
        {
          // Linmotor: werte aus Date-Objekt auslesen
          theMotor.LinMotorLoad_g = this.TCP_RdAxisObj_int(12419, 3, 0);
          theMotor.LinMotorVoltageConstant = this.TCP_RdAxisObj_int(12419, 2, 0);
          theMotor.LinPitch = this.TCP_RdAxisObj_int(12419, 1, 0);
          theMotor.LinMaxSpeed = this.TCP_RdAxisObj_int(12419, 5, 0);
          theMotor.LinRatedSpeed_AtRecV = this.TCP_RdAxisObj_int(12419, 4, 0);
        }
        else
        {
          theMotor.LinMotorLoad_g = 0;
          theMotor.LinMotorVoltageConstant = 0;
          theMotor.LinPitch = 0;
          theMotor.LinMaxSpeed = 0;
          theMotor.LinRatedSpeed_AtRecV = 0;
        }

        /////////// MOTOR EXTENTION 1 //////////
        // V-3.07 UPLOAD_DATE as Flag U32 -> when nameplate uploaded uses actual date/time
        theMotor.Extension1.UploadDate = DateTime.Now;
        // The flag stays false unless the whole extension block below runs, so records uploaded
        // with old firmware show that they lack extension objects.
        theMotor.Extension1.STATUS_UploadHasExtensionObjects = false;

        if (!Firmware_isOld)
        {
          // The byte reads return 0xFF and the sbyte reads return 0 on failure, so these defaults
          // can appear in the record.
          theMotor.Extension1.Nameplate_Version = this.TCP_RdAxisObj_byte(12457, 0);
          theMotor.Extension1.Nameplate_Revision = this.TCP_RdAxisObj_byte(12458, 0);
          theMotor.Extension1.MotorSeriesTypeModel = this.TCP_RdAxisObj_uint16(12459, 0);
          theMotor.Extension1.ProductionYearWeek = this.TCP_RdAxisObj_uint16(12460, 0);
          theMotor.Extension1.ManufacturerCode = this.TCP_RdAxisObj_byte(12461, 0);

          theMotor.Extension1.MotorCalibrationDate = this.TCP_RdAxisObj_string(25606, 0, "");
          theMotor.Extension1.MotorServicePeriod = this.TCP_RdAxisObj_uint32(25607, 0);

          theMotor.Extension1.Set_LdLqRatio(this.TCP_RdAxisObj_uint16(12423, 0));
          theMotor.Extension1.AdditiveMassInertiaVariant = (eAdditiveInertiaMass)this.TCP_RdAxisObj_byte(12453, 0);
          theMotor.Extension1.RP_Active = this.TCP_RdAxisObj_bool(12427, 0, true);

          // Object 12491 holds brake torque in subindex 1 and brake force in subindex 2.
          theMotor.Extension1.BrakeHoldingTorque = this.TCP_RdAxisObj_uint32(12491, 1); //Milli Newton Meter;
          theMotor.Extension1.BrakeHoldingForce = this.TCP_RdAxisObj_uint32(12491, 2); //Milli Newton
          theMotor.Extension1.BrakeCurrentDemand = this.TCP_RdAxisObj_uint32(12492, 0); //Milli Ampere

          theMotor.Extension1.BrakeUnitInertia = this.TCP_RdAxisObj_uint32(12493, 1);  //Mg cm²
          theMotor.Extension1.BrakeUnitMass = this.TCP_RdAxisObj_uint32(12493, 2);     //milli Kg

          theMotor.Extension1.AdditiveRotorInertia1 = this.TCP_RdAxisObj_uint32(12435, 0); // Milli g cm²
          theMotor.Extension1.AdditiveRotorInertia2 = this.TCP_RdAxisObj_uint32(12436, 0); // Milli g cm²
          // Subindices 6 and 7 of 12419 are read here for every firmware that is not old, whether
          // the motor is linear or rotary.
          theMotor.Extension1.AdditiveForcerMass1 = this.TCP_RdAxisObj_uint32(12419, 6); // milli kg
          theMotor.Extension1.AdditiveForcerMass2 = this.TCP_RdAxisObj_uint32(12419, 7); // milli kg

          theMotor.Extension1.ControlDampingFactorEMN = this.TCP_RdAxisObj_double(12494, 0);

          theMotor.Extension1.AB_SectionAvailable = this.TCP_RdAxisObj_byte(12417, 0);
          theMotor.Extension1.AB_UserSelection = (eUserselection)this.TCP_RdAxisObj_byte(12418, 0);
          theMotor.Extension1.FieldWeakening_OptimalTorque = this.TCP_RdAxisObj_byte(12448, 0);
          theMotor.Extension1.AlphaAngleRated_115V = this.TCP_RdAxisObj_sbyte(12450, 1);
          theMotor.Extension1.AlphaAngleRated_230V = this.TCP_RdAxisObj_sbyte(12450, 2);
          theMotor.Extension1.AlphaAngleRated_400V = this.TCP_RdAxisObj_sbyte(12450, 3);
          theMotor.Extension1.AlphaAngleRated_480V = this.TCP_RdAxisObj_sbyte(12450, 4);
          theMotor.Extension1.AlphaAnglePeak = this.TCP_RdAxisObj_sbyte(12450, 5);

          // Rated values for each supply voltage alternate between object 12445 (ROT_) and object
          // 12422 (LIN_). Subindices run in groups of three: 1-3 for 115V, 4-6 for 230V, 7-9 for
          // 400V and 10-12 for 480V, each as speed, torque or force, then current.
          theMotor.Extension1.ROT_RatedSpeed_115V = this.TCP_RdAxisObj_uint32(12445, 1);  //RPM
          theMotor.Extension1.LIN_RatedSpeed_115V = this.TCP_RdAxisObj_uint32(12422, 1);  // Milli meter per second
          theMotor.Extension1.ROT_RatedTorque_115V = this.TCP_RdAxisObj_uint32(12445, 2); //Milli Newton Meter;
          theMotor.Extension1.LIN_RatedForce_115V = this.TCP_RdAxisObj_uint32(12422, 2);  //Milli Newton
          theMotor.Extension1.ROT_RatedCurrent_115V = this.TCP_RdAxisObj_uint32(12445, 3);  //Milli Ampere
          theMotor.Extension1.LIN_RatedCurrent_115V = this.TCP_RdAxisObj_uint32(12422, 3); //Milli Ampere

          theMotor.Extension1.ROT_RatedSpeed_230V = this.TCP_RdAxisObj_uint32(12445, 4);
          theMotor.Extension1.LIN_RatedSpeed_230V = this.TCP_RdAxisObj_uint32(12422, 4);
          theMotor.Extension1.ROT_RatedTorque_230V = this.TCP_RdAxisObj_uint32(12445, 5); //Milli Newton Meter;
          theMotor.Extension1.LIN_RatedForce_230V = this.TCP_RdAxisObj_uint32(12422, 5);  //Milli Newton
          theMotor.Extension1.ROT_RatedCurrent_230V = this.TCP_RdAxisObj_uint32(12445, 6);  //Milli Ampere
          theMotor.Extension1.LIN_RatedCurrent_230V = this.TCP_RdAxisObj_uint32(12422, 6); //Milli Ampere

          theMotor.Extension1.ROT_RatedSpeed_400V = this.TCP_RdAxisObj_uint32(12445, 7);
          theMotor.Extension1.LIN_RatedSpeed_400V = this.TCP_RdAxisObj_uint32(12422, 7);
          theMotor.Extension1.ROT_RatedTorque_400V = this.TCP_RdAxisObj_uint32(12445, 8); //Milli Newton Meter;
          theMotor.Extension1.LIN_RatedForce_400V = this.TCP_RdAxisObj_uint32(12422, 8);  //Milli Newton
          theMotor.Extension1.ROT_RatedCurrent_400V = this.TCP_RdAxisObj_uint32(12445, 9);  //Milli Ampere
          theMotor.Extension1.LIN_RatedCurrent_400V = this.TCP_RdAxisObj_uint32(12422, 9); //Milli Ampere

          theMotor.Extension1.ROT_RatedSpeed_480V = this.TCP_RdAxisObj_uint32(12445, 10);
          theMotor.Extension1.LIN_RatedSpeed_480V = this.TCP_RdAxisObj_uint32(12422, 10);
          theMotor.Extension1.ROT_RatedTorque_480V = this.TCP_RdAxisObj_uint32(12445, 11); //Milli Newton Meter;
          theMotor.Extension1.LIN_RatedForce_480V = this.TCP_RdAxisObj_uint32(12422, 11);  //Milli Newton
          theMotor.Extension1.ROT_RatedCurrent_480V = this.TCP_RdAxisObj_uint32(12445, 12);  //Milli Ampere
          theMotor.Extension1.LIN_RatedCurrent_480V = this.TCP_RdAxisObj_uint32(12422, 12); //Milli Ampere

          // When these reads fail, they fall back to the Extension1 default properties, not to
          // zero.
          theMotor.Extension1.SaturationMinimalInductance = this.TCP_RdAxisObj_int(12444, 3, theMotor.Extension1.SaturationMinimalInductance_default);
          theMotor.Extension1.StartSaturation = this.TCP_RdAxisObj_int(12444, 4, theMotor.Extension1.StartSaturation_default);
          theMotor.Extension1.EndSaturation = this.TCP_RdAxisObj_int(12444, 5, theMotor.Extension1.EndSaturation_default);

          theMotor.Extension1.AB_SectionUsageDescription = this.TCP_RdAxisObj_string(12446, 1, "");

          theMotor.Extension1.AB_StallCurrent = this.TCP_RdAxisObj_uint32(12446, 2);
          theMotor.Extension1.AB_PeakCurrent = this.TCP_RdAxisObj_uint32(12446, 4);
          theMotor.Extension1.AB_PeakCurrentTime = this.TCP_RdAxisObj_uint32(12446, 3);
          theMotor.Extension1.AB_ThermalTimeConstant = this.TCP_RdAxisObj_uint32(12446, 5);

          // The AB rated values use the same triple layout as above, with object 12447 for ROT_
          // and 12452 for LIN_.
          theMotor.Extension1.AB_ROT_RatedSpeed_115V = this.TCP_RdAxisObj_uint32(12447, 1);
          theMotor.Extension1.AB_LIN_RatedSpeed_115V = this.TCP_RdAxisObj_uint32(12452, 1);

          theMotor.Extension1.AB_ROT_RatedTorque_115V = this.TCP_RdAxisObj_uint32(12447, 2); //Milli Newton Meter;
          theMotor.Extension1.AB_LIN_RatedForce_115V = this.TCP_RdAxisObj_uint32(12452, 2);  //Milli Newton
          theMotor.Extension1.AB_ROT_RatedCurrent_115V = this.TCP_RdAxisObj_uint32(12447, 3);  //Milli Ampere
          theMotor.Extension1.AB_LIN_RatedCurrent_115V = this.TCP_RdAxisObj_uint32(12452, 3); //Milli Ampere

          theMotor.Extension1.AB_ROT_RatedSpeed_230V = this.TCP_RdAxisObj_uint32(12447, 4);
          theMotor.Extension1.AB_LIN_RatedSpeed_230V = this.TCP_RdAxisObj_uint32(12452, 4);
          theMotor.Extension1.AB_ROT_RatedTorque_230V = this.TCP_RdAxisObj_uint32(12447, 5); //Milli Newton Meter;
          theMotor.Extension1.AB_LIN_RatedForce_230V = this.TCP_RdAxisObj_uint32(12452, 5);  //Milli Newton
          theMotor.Extension1.AB_ROT_RatedCurrent_230V = this.TCP_RdAxisObj_uint32(12447, 6);  //Milli Ampere
          theMotor.Extension1.AB_LIN_RatedCurrent_230V = this.TCP_RdAxisObj_uint32(12452, 6); //Milli Ampere

          theMotor.Extension1.AB_ROT_RatedSpeed_400V = this.TCP_RdAxisObj_uint32(12447, 7);
          theMotor.Extension1.AB_LIN_RatedSpeed_400V = this.TCP_RdAxisObj_uint32(12452, 7);
          theMotor.Extension1.AB_ROT_RatedTorque_400V = this.TCP_RdAxisObj_uint32(12447, 8); //Milli Newton Meter;
          theMotor.Extension1.AB_LIN_RatedForce_400V = this.TCP_RdAxisObj_uint32(12452, 8);  //Milli Newton
          theMotor.Extension1.AB_ROT_RatedCurrent_400V = this.TCP_RdAxisObj_uint32(12447, 9);  //Milli Ampere
          theMotor.Extension1.AB_LIN_RatedCurrent_400V = this.TCP_RdAxisObj_uint32(12452, 9); //Milli Ampere

          theMotor.Extension1.AB_ROT_RatedSpeed_480V = this.TCP_RdAxisObj_uint32(12447, 10);
          theMotor.Extension1.AB_LIN_RatedSpeed_480V = this.TCP_RdAxisObj_uint32(12452, 10);
          theMotor.Extension1.AB_ROT_RatedTorque_480V = this.TCP_RdAxisObj_uint32(12447, 11); //Milli Newton Meter;
          theMotor.Extension1.AB_LIN_RatedForce_480V = this.TCP_RdAxisObj_uint32(12452, 11);  //Milli Newton
          theMotor.Extension1.AB_ROT_RatedCurrent_480V = this.TCP_RdAxisObj_uint32(12447, 12);  //Milli Ampere
          theMotor.Extension1.AB_LIN_RatedCurrent_480V = this.TCP_RdAxisObj_uint32(12452, 12); //Milli Ampere

          // The signed defaults are cast to uint because this uint32 overload takes a UInt32
          // default.
          theMotor.Extension1.AB_SaturationMinimalInductance = this.TCP_RdAxisObj_uint32(12446, 6,
            (uint)theMotor.Extension1.SaturationMinimalInductance_default);
          theMotor.Extension1.AB_StartSaturation = this.TCP_RdAxisObj_uint32(12446, 7,
            (uint)theMotor.Extension1.StartSaturation_default);
          theMotor.Extension1.AB_EndSaturation = this.TCP_RdAxisObj_uint32(12446, 8,
            (uint)theMotor.Extension1.EndSaturation_default);

          theMotor.Extension1.MotorSerial = this.TCP_RdAxisObj_string(12421, 0, "");

          theMotor.Extension1.STATUS_UploadHasExtensionObjects = true;
          theMotor.Extension1.FromSource = eSource.TCP;
        }

        // neue Lageregelung nur seit V 1.00.06.00D
        theMotor.Extension1.RP_Active = this.Firmware_isOld;

        if (theMotor.Extension1.RP_Active == true)
        {
          // seit V 1.00.06.00D RP_InductiveLoadRated.RP_GetRatedValues
          theMotor.Extension1.RP_GetRatedValues();
        }

        else
        {
          theMotor.Extension1.RP_GetValues_NEW_(theCfgCore.thePSD.Device);
        }

        // The reaction is packed in a 4-bit field inside object 13048; see
        // TCP_RdAxis_ErrorReaction. DoSelectUploadedMotor copies it into the axis error reactions.
        theMotor.Extension1.MotorTemperaturWarning =
          (eWarningReaction)TCP_RdAxis_ErrorReaction(46, 29057);

        // This marks the upload as successful and disconnects. It runs even when reads after 238
        // failed.
        this.SetResult();
      }
    }



    /// <summary>
    /// V-3.07
    /// Determine Firmware Version
    /// returns TRUE, if firmware version is old
    /// </summary>
    /// <returns></returns>
    private bool TCP_Rd_FW_IsOld()
    {
      // If the read fails, the uint32 helper returns 0, FW_Version2 becomes 0 and the firmware is
      // treated as old.
      FW_Version = TCP_RdAxisObj_uint32(8256, 4);
      uint r, n, q;
      // The low three bytes each hold one part of the version, and the top byte is ignored. For
      // example, 0x0001060C gives r=12, n=6, q=1, so FW_Version2=1006012.
      r = FW_Version & 0xFF;
      n = (FW_Version & 0xFF00) >> 8;
      q = (FW_Version & 0x00FF0000) >> 16;
      FW_Version2 = q * 1000000 + n * 1000 + r;

      return Firmware_isOld;
    }


    /// <summary>
    /// Lesen des NamePlate_Status. Liegt der Wert im Fehlerbereich, so Abbruch
    /// des Kopiervorgangs mit entsprechender Fehlenummer
    /// </summary>
    /// <returns></returns>
    private bool TCP_Rd_Status_MotorTypePlate()
    {
      // Subindex 3 of object 12416 holds the status; the call passes 5000 as an additional
      // argument.
      PSD_Tcp_Do_RdObjCmd ret = theTcpCore.TCP_DoRdObj(activeAxisNo, 12416, 3, 5000);
      if (ret.AnswerIsValid == false)
      {
        this.SetError(2, "Invalid name plate data");
        return false;
      }

      // convert from string to int
      try
      {
        // int.Parse throws on a null, empty or non-numeric answer; that becomes error 3 with the
        // exception text.
        this.mnpStatus = int.Parse(ret.Answer);
      }
      catch (Exception e0)
      {
        this.SetError(3, e0.Message);
        return false;
      }

      //
      // bei Fehler im Kopiervorgang, kann hier der Fehler ausgewertet werden
      //
      if (this.mnpStatus < 1)
      {
        if (this.mnpStatus == 0)
        {
          this.SetError(10, "ERR  0: No MNP Upload tried after Power ON");
          return false;
        }
        else if (this.mnpStatus == -1)
        {
          this.SetError(11, "ERR -1: MNP can't be read");
          return false;
        }

        else if (this.mnpStatus == -2)
        {
          this.SetError(12, "ERR -2: MNP CRC Error");
          return false;
        }

        else if (this.mnpStatus == -8)  // FW 1.6.0C
        {
          // nicht sichtbar machen, fällt unter normalen Betrieb
          return true;
        }

        else
        {
          this.SetError(19, string.Format("ERR {0}: undefined error no", this.mnpStatus));
          return false;
        }
      }

      return true;
    }

    /// <summary>
    /// The return value is not used by DO_Upload. Whatever happens, TypePlate ends up either as a
    /// parsed byte or as notDefined.
    /// </summary>
    private bool TCP_Rd_MotorTypePlateType()
    {
      this.TypePlate = eTypePlate.notDefined;

      PSD_Tcp_Do_RdObjCmd ret = theTcpCore.TCP_DoRdObj(activeAxisNo, 12416, 4);
      if (ret.AnswerIsValid == false)
      {
        System.Diagnostics.Debug.WriteLine("Motor typ plate: ERRO" + ret.ErrorMessage);
        return false;
      }

      // convert from string to int
      try
      {
        // The byte is cast to the enum without validation. For example, an answer of "16" gives
        // TypeA and "32" gives TypeB.
        this.TypePlate = (eTypePlate)(byte.Parse(ret.Answer));
      }
      catch (Exception e0)
      {
        System.Diagnostics.Debug.WriteLine(e0.Message);
        // A failed parse is only written to the debug output and does not set an error, so the
        // upload goes on with notDefined.
        this.TypePlate = eTypePlate.notDefined;
      }

      return true;
    }


    /// <summary>
    /// TYP: ab V-3.07 ist je nach Motor ein verschiedenes Kommondo zu senden
    ///      Ansonsten der immer der gleiche Wert
    /// 
    /// Übertragung des Kommondos an PSD
    /// </summary>
    /// <returns></returns>
    private bool TCP_DO_CopyCommand()
    {
      string CommandString;

      // Old firmware writes "1" to subindex 1 of object 12416 and returns true without polling for
      // completion.
      if (this.Firmware_isOld)
      {
        PSD_Tcp_Do_WrObjCmd ret1 = theTcpCore.TCP_DoWrObj(
          PSD_CFG_Core.PSD_CalcAxisObjIdx(activeAxisNo, 12416), 1, "1");
        return true;


      }

      else
      {
        CommandString = "1";
        if (this.TypePlate == eTypePlate.TypeB)
        {
          // TypeB sends a single command and succeeds only if the status bit clears within 5000
          // ms.
          CommandString = 8193.ToString();
          PSD_Tcp_Do_WrObjCmd ret1 = theTcpCore.TCP_DoWrObj(
            PSD_CFG_Core.PSD_CalcAxisObjIdx(activeAxisNo, 12416), 1, CommandString);
          return this.TCP_Wait_OperationFinished(5000);

        }
        else if (this.TypePlate == eTypePlate.TypeA)
        {
          CommandString = 8257.ToString();

          PSD_Tcp_Do_WrObjCmd ret1 = theTcpCore.TCP_DoWrObj(
            PSD_CFG_Core.PSD_CalcAxisObjIdx(activeAxisNo, 12416), 1, CommandString);
          // The result of this first wait is not returned. A nonzero CmdStatus afterwards,
          // including 0xFFFF from a failed parse, triggers the second command and a 2000 ms wait.
          this.TCP_Wait_OperationFinished(4000);

          if (this.CmdStatus != 0)
          {
            CommandString = 4161.ToString();

            ret1 = theTcpCore.TCP_DoWrObj(
              PSD_CFG_Core.PSD_CalcAxisObjIdx(activeAxisNo, 12416), 1, CommandString);
            return this.TCP_Wait_OperationFinished(2000);
          }
          // When the first command leaves CmdStatus at zero, TypePlate is changed to TypeB and the
          // copy counts as done.
          this.TypePlate = eTypePlate.TypeB;
          return true;


        }
        else if (this.TypePlate == eTypePlate.notDefined)
        {
          // An undefined type falls back to the same "1" command as old firmware, again without
          // waiting.
          CommandString = 1.ToString();
          PSD_Tcp_Do_WrObjCmd ret1 = theTcpCore.TCP_DoWrObj(
            PSD_CFG_Core.PSD_CalcAxisObjIdx(activeAxisNo, 12416), 1, CommandString);
          return true;

        }
        else
        {
          // This branch handles type bytes other than 0, 0x10 and 0x20. It sends no command and
          // returns whether the last polled CmdStatus is nonzero.
          return this.CmdStatus != 0;
        }
      }
    }



    /// <summary>
    /// Read MNP-Upload-Kommando-Status
    /// </summary>
    /// <returns></returns>
    private bool TCP_Rd_CS_Status()
    {
      // Subindex 1 of object 12416 is read here; the copy commands are written to the same
      // subindex.
      PSD_Tcp_Do_RdObjCmd ret1 = theTcpCore.TCP_DoRdObj(activeAxisNo, 12416, 1);
      try
      {
        this.CmdStatus = UInt16.Parse(ret1.Answer);
      }
      catch (Exception e0)
      {
        System.Diagnostics.Debug.WriteLine(e0.Message);
        // 0xFFFF keeps bit 0 set, so a failed parse reads as "not finished" and keeps the wait
        // loop polling.
        this.CmdStatus = 0xFFFF;
        return false;
      }

      return true;
    }

    /// <summary>
    /// Polls the command status as fast as the reads return, with no sleep between reads. It
    /// returns true when bit 0 clears and false once timeout_ms has passed. At least one read is
    /// made, because dt_ms starts at 0.
    /// </summary>
    private bool TCP_Wait_OperationFinished(int timeout_ms)
    {
      int start_ms = Environment.TickCount;

      int tic_ms = start_ms;
      int dt_ms = tic_ms - start_ms;

      int StatusTic_ms = start_ms + 1000;

      while (dt_ms < timeout_ms)
      {
        this.TCP_Rd_CS_Status();

        tic_ms = Environment.TickCount;
        // Elapsed time is taken as the difference between two TickCount values. The int
        // subtraction in the default unchecked context still gives the right interval when
        // TickCount wraps.
        dt_ms = tic_ms - start_ms;

        if (this.CS_OperationFinished)
          return true;

        if (tic_ms > StatusTic_ms)
        {
          StatusTic_ms = tic_ms + 1000;
        }
      }

      return false;
    }


    /// <summary>
    /// Every typed reader below goes through this method, so all object reads target the axis
    /// captured in the constructor.
    /// </summary>
    private PSD_Tcp_Do_RdObjCmd TCP_RdAxisObj(int idx, int sidx)
    {
      return theTcpCore.TCP_DoRdObj(activeAxisNo, idx, sidx);
    }

    private string TCP_RdAxisObj_string(int idx, int sidx, string defaultvalue)
    {
      PSD_Tcp_Do_RdObjCmd rdo1 = TCP_RdAxisObj(idx, sidx);

      if (rdo1.AnswerIsValid)
      {
        return rdo1.Answer;
      }

      // In this reader errcnt advances before the error is set, so each failed string read reports
      // the next number.
      this.errcnt++;

      SetError(this.errcnt, rdo1.ErrorMessage, rdo1);
      return defaultvalue;
    }

    private int TCP_RdAxisObj_int(int idx, int sidx)
    {
      return this.TCP_RdAxisObj_int(idx, sidx, 0);
    }

    /// <summary>
    /// The int, uint16, double, bool and byte readers advance errcnt only on success and report
    /// failures with the current count. A failed parse returns the default, not a partly parsed
    /// value.
    /// </summary>
    private int TCP_RdAxisObj_int(int idx, int sidx, int defaultvalue)
    {
      PSD_Tcp_Do_RdObjCmd rdo1 = TCP_RdAxisObj(idx, sidx);

      int ret = defaultvalue;

      if (rdo1.AnswerIsValid)
      {
        try
        {
          ret = int.Parse(rdo1.Answer);
        }
        catch (Exception e0)
        {
          SetError(errcnt, e0.Message, rdo1);
          return defaultvalue;
        }

        this.errcnt++;
        return ret;
      }

      SetError(errcnt, rdo1.ErrorMessage, rdo1);
      return defaultvalue;
    }

    private UInt32 TCP_RdAxisObj_uint32(int idx, int sidx)
    {
      PSD_Tcp_Do_RdObjCmd rdo1 = TCP_RdAxisObj(idx, sidx);
      UInt32 ret = 0;

      if (rdo1.AnswerIsValid)
      {
        try
        {
          ret = UInt32.Parse(rdo1.Answer);
        }
        catch (Exception e0)
        {
          SetError(errcnt, e0.Message, rdo1);
          return 0;
        }

        errcnt++;
        return ret;
      }

      SetError(errcnt, rdo1.ErrorMessage, rdo1);
      return 0;
    }


    /// <summary>
    /// This overload returns as soon as the parse succeeds and never advances errcnt.
    /// </summary>
    private UInt32 TCP_RdAxisObj_uint32(int idx, int sidx, UInt32 defvalue)
    {
      PSD_Tcp_Do_RdObjCmd rdo1 = TCP_RdAxisObj(idx, sidx);
      UInt32 ret = defvalue;

      if (rdo1.AnswerIsValid)
      {
        try
        {
          return UInt32.Parse(rdo1.Answer);
        }
        catch (Exception e0)
        {
          SetError(errcnt, e0.Message, rdo1);
          return defvalue;
        }
      }

      SetError(errcnt, rdo1.ErrorMessage, rdo1);
      return defvalue;
    }

    private UInt16 TCP_RdAxisObj_uint16(int idx, int sidx)
    {
      return this.TCP_RdAxisObj_uint16(idx, sidx, 0);
    }

    private UInt16 TCP_RdAxisObj_uint16(int idx, int sidx, UInt16 defaultvalue)
    {
      PSD_Tcp_Do_RdObjCmd rdo1 = TCP_RdAxisObj(idx, sidx);
      UInt16 ret = defaultvalue;

      if (rdo1.AnswerIsValid)
      {
        try
        {
          ret = UInt16.Parse(rdo1.Answer);
        }
        catch (Exception e0)
        {
          SetError(errcnt, e0.Message, rdo1);
          return defaultvalue;
        }

        errcnt++;
        return ret;

      }

      SetError(errcnt, rdo1.ErrorMessage, rdo1);
      return defaultvalue;
    }

    private double TCP_RdAxisObj_double(int idx, int sidx)
    {
      PSD_Tcp_Do_RdObjCmd rdo1 = TCP_RdAxisObj(idx, sidx);
      double ret = 0;

      if (rdo1.AnswerIsValid)
      {
        try
        {
          ret = double.Parse(rdo1.Answer);
        }
        catch (Exception e0)
        {
          SetError(errcnt, e0.Message, rdo1);
          return 0;
        }

        errcnt++;
        return ret;

      }

      SetError(errcnt, rdo1.ErrorMessage, rdo1);
      return 0;
    }

    /// <summary>
    /// The boxed object value is cast directly to bool rather than parsed from the answer string,
    /// so a value of any other type throws and falls back to defvalue.
    /// </summary>
    private bool TCP_RdAxisObj_bool(int idx, int sidx, bool defvalue)
    {
      PSD_Tcp_Do_RdObjCmd rdo1 = TCP_RdAxisObj(idx, sidx);

      if (rdo1.AnswerIsValid)
      {
        bool ret;

        try
        {
          ret = (bool)rdo1.TheObj.Value;
        }
        catch (Exception e0)
        {
          SetError(errcnt, e0.Message, rdo1);
          return defvalue;
        }

        this.errcnt++;
        return ret;
      }

      SetError(errcnt, rdo1.ErrorMessage, rdo1);
      return defvalue;
    }

    private byte TCP_RdAxisObj_byte(int idx, int sidx)
    {
      PSD_Tcp_Do_RdObjCmd rdo1 = TCP_RdAxisObj(idx, sidx);
      if (rdo1.AnswerIsValid)
      {
        byte bret;

        try
        {
          // Parses the object value's string form; any failure returns 0xFF, which callers get as
          // a real value.
          bret = byte.Parse(rdo1.TheObj.Value.ToString());
        }
        catch (Exception e0)
        {
          SetError(errcnt, e0.Message, rdo1);
          return 0xFF;
        }

        errcnt++;
        return bret;
      }

      SetError(errcnt, rdo1.ErrorMessage, rdo1);
      return 0xFF;
    }

    private sbyte TCP_RdAxisObj_sbyte(int idx, int sidx)
    {
      PSD_Tcp_Do_RdObjCmd rdo1 = TCP_RdAxisObj(idx, sidx);

      if (rdo1.AnswerIsValid)
      {
        try
        {
          return sbyte.Parse(rdo1.TheObj.Value.ToString());
        }
        catch (Exception e0)
        {
          SetError(errcnt, e0.Message, rdo1);
          return 0;
        }
      }

      SetError(errcnt, rdo1.ErrorMessage, rdo1);
      return 0;
    }

    /// <summary>
    /// Resets errorNo and result to success and disconnects. errorText is left as it was.
    /// </summary>
    private bool SetResult()
    {
      this.errorNo = 0;
      this.result = true;
      theTcpCore.TCP.SRV_DisConnect();
      return this.result;
    }

    /// <summary>
    /// Every error path goes through this method or its overload below; each overload marks failure
    /// and disconnects, so later reads in the same run rely on the TCP core to reconnect or fail.
    /// </summary>
    private void SetError(int errno, string errtext)
    {
      this.result = false;
      this.errorNo = errno;
      this.errorText = errtext;
      theTcpCore.TCP.SRV_DisConnect();
    }

    /// <summary>
    /// Same as the overload above, plus the request string and the error to the debug output.
    /// </summary>
    private void SetError(int errno, string errtext, PSD_Tcp_Do_RdObjCmd o)
    {
      this.result = false;
      this.errorNo = errno;
      this.errorText = errtext;

      System.Diagnostics.Debug.WriteLine("");
      System.Diagnostics.Debug.WriteLine(o.RdObjStr);
      System.Diagnostics.Debug.WriteLine("ERR: " + errno.ToString());
      System.Diagnostics.Debug.WriteLine(errtext);

      theTcpCore.TCP.SRV_DisConnect();
    }

    public void GUI_ShowUploadError()
    {
      DorveRel.PSD_core.GUI_ShowError("ERR: Uploading motor name plate data", this.ErrorText);
    }


    /// <summary>
    /// Four-bit error-reaction codes are packed eight to a 32-bit subindex of object 13048. For
    /// internalID 46, sub = 46/8+1 = 6 and In = 46&amp;7 = 6, so the code is bits 24-27. If the
    /// read fails, the default enum value cast to uint is decoded the same way.
    /// </summary>
    private eErrorReaction TCP_RdAxis_ErrorReaction(int internalID, int canOpenId)
    {
      eErrorReaction er = eErrorReaction.ER_UseDesaultSetting;
      int sub, In;

      sub = (int)(internalID / 8) + 1;
      In = (int)(internalID & 0x07);

      UInt32 code32 = TCP_RdAxisObj_uint32(13048, sub,
        (uint)eErrorReaction.ER_UseDesaultSetting);
      er = (eErrorReaction)((code32 >> (In * 4)) & 0x0F);

      return er;
    }

    /// <summary>
    /// Reset to 100 in DO_Upload before the field reads; until then it keeps its last value.
    /// </summary>
    private int errcnt = 0;
  }
}
