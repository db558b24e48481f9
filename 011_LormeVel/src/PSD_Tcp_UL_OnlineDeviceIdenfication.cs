/*
 * Reads a device's identity, firmware, CAN, Ethernet, axis, safety, fieldbus, user-unit and PLC
 * state over TCP object reads into one PSD_Online_Identification, then runs at most one extension
 * action chosen by its mode, such as a PLC project download, upload, start or stop. A public
 * DO_OnlineDeviceIdentification overload creates the result object, runs DO__ODI either on a
 * worker thread (through DO_ODI, which connects first) or inline, and returns the object straight
 * away. Every typed read goes through a DI_TCP_RdObj overload, which keeps the request in rdO and
 * updates the OK/failed counters and ErrorList of the shared psd field. The failedAllowed field
 * decides whether a failed read clears ODI_DataValid, so DO__ODI brackets reads that may
 * legitimately fail by setting it true and back to false. odiReady turns true on a connection
 * failure, on an early order-code failure, or at the end of DO__ODI.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using DorveRel;
using System.Diagnostics;


/*------------------------------------------------------------
------------------ODI should contain all reads from PSD start--------------------
*/
namespace LormeVel
  {
  /// <summary>
  /// Instance fields psd, rdO, wrO and failedAllowed are shared by every private helper, so the
  /// helpers run strictly one after another on whichever thread executes DO__ODI, and each read
  /// overwrites the request state left by the previous one.
  /// </summary>
  public class PSD_Tcp_UL_OnlineDeviceIdenfication
    {
    /// <summary>
    /// Supplies the connection, settings, object reads and writes, ASCII commands and PLC commands;
    /// every device access in this class goes through it.
    /// </summary>
    PSD_Tcp_Core theTcpCore;
    /// <summary>
    /// Result object of the current run; each DO_OnlineDeviceIdentification overload or DO_ODI_Fake
    /// replaces it, and all read helpers fill it in place.
    /// </summary>
    PSD_Online_Identification psd;
    /// <summary>
    /// Last read request; PSD_DataIsNotValid builds its error line from this, so it must still hold
    /// the read that just failed when that method runs.
    /// </summary>
    PSD_Tcp_Do_RdObjCmd rdO;
    /// <summary>
    /// Last write request, set only by TCP_DoWrObject2.
    /// </summary>
    PSD_Tcp_Do_WrObjCmd wrO;
    /// <summary>
    /// When true, a failed read is still counted and listed in ErrorList, but PSD_DataIsNotValid
    /// returns true and leaves ODI_DataValid as it was; DO__ODI raises it around reads that some
    /// firmware levels may not answer.
    /// </summary>
    bool failedAllowed;
    /// <summary>
    /// False while DO__ODI is running; readers of ODI_Ready use it to know when a threaded run has
    /// finished filling the returned object.
    /// </summary>
    private bool odiReady;
    string odiOptions;
    /// <summary>
    /// Setting a flag that we are ready
    /// </summary>
    public bool ODI_Ready {get { return odiReady; } }

    /// <summary>
    /// Only stores the core; psd stays null until a DO_ method creates it, so PLC_is_running and
    /// PLC_is_stopped need a completed or started run before use.
    /// </summary>
    public PSD_Tcp_UL_OnlineDeviceIdenfication(PSD_Tcp_Core _theTcpCore)
      {
      theTcpCore = _theTcpCore;
      odiReady = false;
      }

    /// <summary>
    /// Same as the one-argument constructor, and additionally keeps the options string in
    /// odiOptions.
    /// </summary>
    public PSD_Tcp_UL_OnlineDeviceIdenfication(PSD_Tcp_Core _theTcpCore, string options)
      {
      theTcpCore = _theTcpCore;
      odiReady = false;
      odiOptions = options;
      }

    /// <summary>
    /// Common success path of the read helpers: counts the read and returns true so a helper can
    /// return its result directly.
    /// </summary>
    bool PSD_DataIsValid()
      {
      psd.RD_OK_Counter++;
      return true;
      }


    /// <summary>
    /// Common failure path of the read helpers: appends a line made of the request text, error
    /// message, object name and execution time in ms to ErrorList and counts the failure. With
    /// failedAllowed set it returns true and the run stays valid; otherwise it clears ODI_DataValid
    /// and returns false.
    /// </summary>
    bool PSD_DataIsNotValid()
      {
      string s = String.Format("{0}  ERR: {1} {2} {3}ms", rdO.RdObjStr, rdO.ErrorMessage, rdO.TheObj.Name, rdO.ExecutionTime);
      psd.ErrorList.Add(s);
      psd.RD_FAILED_Counter++;
      if (failedAllowed) return true;
      psd.ODI_DataValid = false;
      return false;
      }

    /// <summary>
    /// Builds a result from the simulation INI without any TCP traffic; DO_ODI calls it when
    /// simulate mode is on.
    /// </summary>
    public PSD_Online_Identification DO_ODI_Fake()
      {
      // Just copy some data from the main sample in Sim mode
      psd = new PSD_Online_Identification();
      // Full mode also fills CAN and MAC values, the OK counter and the execution time so the
      // result looks like a successful read.
      FAKE_GetPSD_FakeInfos(true);
      return psd;
      }

    /// <summary>
    ///Create a PSD object with the upload of all needed PSD information
    /// </summary>
    /// <returns></returns>
    public PSD_Online_Identification DO_OnlineDeviceIdentification(bool useThread)
      {

      // With useThread the object is returned while the worker is still filling it, so its data is
      // only complete once ODI_Ready is true. The inline path calls DO__ODI directly, so it
      // neither checks simulate mode nor opens the connection; the connection must already be up,
      // and it is closed afterwards.
      psd = new PSD_Online_Identification();
      if (useThread)
        {
        // Use this wehen you want to upload PSD information while the GUI is running
        theTcpCore.DO__WorkerThread(new ThreadStart(delegate () { this.DO_ODI(); }));
        }
      else
        {
        this.DO__ODI();
        theTcpCore.TCP.SRV_DisConnect();
        }
      return psd;
      }

    /// <summary>
    /// Same flow as the one-argument overload; the mode in options selects the single action
    /// DO__ODI_Ext runs after the standard reads.
    /// </summary>
    public PSD_Online_Identification DO_OnlineDeviceIdentification(bool useThread,
                  eODI_ExtensionMode options)
      {
      psd = new PSD_Online_Identification(options);
      if (useThread)
        {
        // Use this wehen you want to upload PSD information while the GUI is running
        theTcpCore.DO__WorkerThread(new ThreadStart(delegate () { this.DO_ODI(); }));
        }
      else
        {
        this.DO__ODI();
        theTcpCore.TCP.SRV_DisConnect();
        }
      return psd;
      }

    /// <summary>
    /// args is kept with the options as Extensions.Args; PLC_DL_Project shows its errors only when
    /// bit 0 of it is set, while PLC_UL_Project shows its error unless it equals exactly 1.
    /// </summary>
    public PSD_Online_Identification DO_OnlineDeviceIdentification(bool useThread,
                                    eODI_ExtensionMode options,
                                    uint args)
      {
      psd = new PSD_Online_Identification(options, args);
      if (useThread)
        {
        // Use this wehen you want to upload PSD information while the GUI is running
        theTcpCore.DO__WorkerThread(new ThreadStart(delegate () { this.DO_ODI(); }));
        }
      else
        {
        this.DO__ODI();
        theTcpCore.TCP.SRV_DisConnect();
        }
      return psd;
      }

    /// <summary>
    /// Runs in OD_ReadList mode: the list reference itself is stored, and DO__ODI_Ext later casts
    /// each item to PSD_Object and writes its ValueToWrite to the device.
    /// </summary>
    public PSD_Online_Identification DO_OnlineDeviceIdentification(bool useThread,
                  List<object> objlist)
      {
      psd = new PSD_Online_Identification(eODI_ExtensionMode.OD_ReadList);
      psd.Extensions.Objects = objlist;
      if (useThread)
        {
        // Use this wehen you want to upload PSD information while the GUI is running
        theTcpCore.DO__WorkerThread(new ThreadStart(delegate () { this.DO_ODI(); }));
        }
      else
        {
        this.DO__ODI();
        theTcpCore.TCP.SRV_DisConnect();
        }
      return psd;
      }

    /// <summary>
    /// Converts a base object index to the index used for the given axis through PSD_CFG_Core,
    /// which lets DO_ODI_UU serve all three axes with one set of base indices.
    /// </summary>
    int cidx(int axisno, int index)
      {
      return PSD_CFG_Core.PSD_CalcAxisObjIdx(axisno, index);
      }

    /// <summary>
    /// Worker-thread entry. In simulate mode it calls DO_ODI_Fake, which creates a new psd from the
    /// simulation INI, and returns; otherwise it connects, runs DO__ODI and disconnects.
    /// </summary>
    private void DO_ODI()
      {
      // this method has no return value. Therefore control goes back to the calling method (GUI)

      if (theTcpCore.Settings.PSD_Simulate_Mode__ON)
        {
        DO_ODI_Fake();
        return;
        }

      // On a connect failure the reason names the endpoint and odiReady is set true, so ODI_Ready
      // reports the run as finished even though nothing was read.
      if (!theTcpCore.TCP.SRV_Connect2("Online PSD Device Identification"))
        {
        psd.ERR_FailedReason = String.Format("DOI: Couldn't connect to PSD {0}", theTcpCore.TCP.SRV_EndPoint.ToString());
        odiReady = true;
        return;
        }

      this.DO__ODI();
      theTcpCore.TCP.SRV_DisConnect();
      }

    /// <summary>
    /// Main read sequence. It resets validity, counters and failedAllowed, reads the order code and
    /// aborts if that fails, then reads base, version, CAN, directory, Ethernet, E2 and up to three
    /// axes, VC ids, safety, fieldbus and PLC file state. After that it runs the selected extension
    /// and records timing and readiness. Reads that must succeed run with failedAllowed false;
    /// tolerated ones are bracketed by setting it true.
    /// </summary>
    private void DO__ODI()
      {
      // StopTime holds the start tick here; at the end of the method it is subtracted from the
      // current tick to give ExecutionTime in ms.
      psd.StopTime = Environment.TickCount;
      odiReady = false;
      psd.ODI_DataValid = true;
      psd.RD_FAILED_Counter = 0;
      psd.RD_OK_Counter = 0;
      psd.ERR_FailedReason = "";
      failedAllowed = false;
      // This flag is cleared further down when psd reports no PLC device, on the early abort, or
      // in DO__ODI_PLC_Status when programmability is missing.
      PSD_core.PLC__SleepON = true; // Will be wrong ON when  PSD has no PLC

      // Operation time is read before the order-code check; OperationTimeOK is derived from it
      // near the end of the run.
      DI_TCP_RdObj(8293, 1, out psd.OperationTime);

      // Order code from the project configuration, kept next to the device's own order code read
      // below.
      psd.PRJ_OrderCode = theTcpCore.Settings.theCfgCore.thePSD.Device.OrderCode;

      // failedAllowed is false since the reset, so a failure of this read or of the operation-time
      // read above clears ODI_DataValid and triggers the early abort below.
      DI_TCP_RdObj(8256, 1, out psd.PSD_OrderCode);
      if (!psd.ODI_DataValid) // When this field is faulty then just skip actions
        {
        // The early abort leaves the device mode untouched, because TCP_SetDevMode(true, false) is
        // only sent after this check.
        Debug.WriteLine(" # ERR01 ODI failed early !");
        odiReady = true;
        PSD_core.PLC__SleepON = false;
        return;
        }

      // Without a PLC device the PLC status reads are skipped entirely and programmability is
      // stored as disabled (value 1).
      if (psd.PSD_PLC_Device == false)
        {
        psd.PLC.DisableProgrammability = 1;
        PSD_core.PLC__SleepON = false;
        }
      else
        {
        DO__ODI_PLC_Status();
        }

      DI_TCP_RdObj(9480, 0x01, out psd.SCI_Control);

      // Switched back with TCP_SetDevMode(false, false) as the last step of the run.
      theTcpCore.TCP_SetDevMode(true, false);

      DI_TCP_RdObj(8284, 0x02, out psd.SDcardInfo);
      DI_TCP_RdObj(8256, 2, out psd.SerialNumber);
      DI_TCP_RdObj(8256, 3, out psd.DateOfProduction);

      // bl and deadlock are scratch variables reused for several reads of different objects and
      // types.
      uint bl;
      int deadlock = 0;

      // Read most important data (version, mains voltage, PWM frequency)
      DI_TCP_RdObj(8256, 4, out psd.FW_Version);
      // The text form of the firmware version is derived right after the raw read.
      psd.FW_VersionSTR = psd.FW_BuildVersionStr(psd.FW_Version);
      DI_TCP_RdObj(8584, 0, out psd.MainsVoltage);
      DI_TCP_RdObj(8585, 0, out psd.PWMfrequency);
      DI_TCP_RdObj(24697, 0, out psd.A1.DCLinkVoltage);
      DI_TCP_RdObj(8256, 5, out psd.FW_Build);
      DI_TCP_RdObj(8256, 6, out psd.DeveloperBuild);

      // NumberOfAxis is read here, before any axis-dependent branch; NumberOfAxisGreaterThan_1/2,
      // DI_RdAllVCids, the safety block and DO_ODI_UU all depend on it.
      DI_ReadNumberOfAxis(psd);
      DI_TCP_RdObj(8256, 8, out psd.FPGADesignVersion);
      // From here through the IO board reads, failed reads are counted and listed but do not clear
      // ODI_DataValid.
      failedAllowed = true; // Answers are ignored
      DI_TCP_RdObj(8256, 9, out bl);
      // bl is 0 when its read failed, because the uint overload sets the value to 0 before
      // anything else, so SetBootloaderVersion receives 0 in that case.
      psd.SetBootloaderVersion(bl);
      DI_TCP_RdObj(8256, 10, out psd.BL_Build);
      DI_TCP_RdObj(8467, 1, out psd.PSDSM_UsedVersion);
      DI_TCP_RdObj(8467, 2, out psd.PSDSM_ActualVersion);
      DI_TCP_RdObj(8467, 3, out psd.PSDSM_NeededMinVersion);

      DI_TCP_RdObj(9088, 0, out psd.AdressSwitch);
      DO_ODI_IOBOARD();
      // CAN identity and object directory reads that follow count as required again.
      failedAllowed = false;

      // Getting CAN info
      DI_TCP_RdObj(4120, 1, out psd.CAN_VendorID);
      // Like the vendor ID read above, a failure here clears ODI_DataValid.
      DI_TCP_RdObj(4120, 2, out psd.CAN_ProductCode);
      DI_TCP_RdObj(4104, 0, out psd.CAN_DeviceName);
      DI_TCP_RdObj(4105, 0, out psd.CAN__HardwareVersion);
      DI_TCP_RdObj(4106, 0, out psd.CAN_SoftwareRevision);

      // Object directory entry count, sizes and versions are read with failedAllowed false.
      DI_TCP_RdObj(8288, 1, out psd.OBJDIR_EntryCnt);
      DI_TCP_RdObj(8288, 2, out psd.OBJDIR_EntrySize);
      DI_TCP_RdObj(8288, 3, out psd.OBJDIR_DirSize);
      DI_TCP_RdObj(8288, 18, out psd.OBJDIR_FwVersion);
      DI_TCP_RdObj(8288, 24, out psd.OBJDIR_Version);


      // Getting EoE info
      DI_TCP_RdObj(9472, 1, out psd.ETH_Control);
      // MAC and host name come back as text; the address fields go through DI_TCP_RdObj_IP, which
      // turns a uint into dotted text.
      DI_TCP_RdObj(9472, 2, out psd.ETH_MacAddress);
      DI_TCP_RdObj(9472, 3, out psd.ETH_HostName);
      DI_TCP_RdObj_IP(9472, 4, out psd.ETH_IpAddress);
      DI_TCP_RdObj_IP(9472, 5, out psd.ETH_SubNetmask);
      DI_TCP_RdObj_IP(9472, 6, out psd.ETH_Gateway);
      DI_TCP_RdObj(9472, 7, out psd.ETH_Port);
      // Actual host name, actual IP address and the global VC error ID are tolerated failures.
      failedAllowed = true; // Answers are ignored
      DI_TCP_RdObj(9472, 8, out psd.ETH_Actual_HostName);
      DI_TCP_RdObj_IP(9472, 9, out psd.ETH_Actual_IpAddress);

      DI_TCP_RdObj(8466, 2, out psd.GlobalVC_ErrorID);

      failedAllowed = false;
      // Device state and startup result count as required again.
      DI_TCP_RdObj(9992, 1, out psd.DeviceState);
      DI_TCP_RdObj(9992, 2, out psd.DeviceStartupResult);

      // Getting PSD control task cycle time
      DI_TCP_RdObj(8279, 3, out psd.RTOS100msTaskPeriod); // us
      DI_TCP_RdObj(8279, 4, out psd.RTOS100msTaskPeriodMax); // us

      // Getting PSD E2node data
      DI_TCP_RdObj(8260, 1, out psd.PACdata.IdCode);
      // The four E2 memories are each read as ID code, serial number and production date; the PAO1
      // and PAO2 ID codes are later checked for a "not assem" marker in OD_LoadPAC.
      DI_TCP_RdObj(8260, 2, out psd.PACdata.SerialNumber);
      DI_TCP_RdObj(8260, 3, out psd.PACdata.DateOfProduction);
      DI_TCP_RdObj(8262, 1, out psd.PAPdata.IdCode);
      DI_TCP_RdObj(8262, 2, out psd.PAPdata.SerialNumber);
      DI_TCP_RdObj(8262, 3, out psd.PAPdata.DateOfProduction);
      DI_TCP_RdObj(8264, 1, out psd.PAO1data.IdCode);
      DI_TCP_RdObj(8264, 2, out psd.PAO1data.SerialNumber);
      DI_TCP_RdObj(8264, 3, out psd.PAO1data.DateOfProduction);
      DI_TCP_RdObj(8266, 1, out psd.PAO2data.IdCode);
      DI_TCP_RdObj(8266, 2, out psd.PAO2data.SerialNumber);
      DI_TCP_RdObj(8266, 3, out psd.PAO2data.DateOfProduction);


      // Getting axis 1 status, error, data
      if (DI_TCP_RdObj(13320, 2, out deadlock))
        {
        // State is assigned only when the read succeeded, so a failure keeps State as it was
        // instead of casting the 0 the int overload writes on failure.
        psd.A1.State = (eAxisStates)deadlock;
        }

      DI_TCP_RdObj(13320, 1, out psd.A1.StateLevel);

      DI_TCP_RdObj(24639, 0, out psd.A1.ErrorCode);
      DI_TCP_RdObj(13329, 0, out psd.A1.Status);
      // The error item is resolved locally from the code just read via PSD_GetErrorItem.
      psd.A1.ErrI = PSD_core.PSD_GetErrorItem((int)psd.A1.ErrorCode);
      DI_TCP_RdObj(12384, 0, out psd.A1.Name);
      DI_TCP_RdObj(12376, 0, out psd.A1.IsConfigured);
      DI_TCP_RdObj(12488, 0, out psd.A1.BrakeType);
      // Brake state is only read when HasBrake reports a brake for the type just read; it uses the
      // same object as Status.
      if (psd.A1.HasBrake())
        DI_TCP_RdObj(13329, 0, out psd.A1.BrakeState);

      failedAllowed = true; // Answers are unknown for FW below V01_06_01?
      // The string form never returns null-by-failure: a failed read stores "ERR: ..." or "n/a -
      // see error log rd obj" as the motor name.
      psd.A1.Motor.MotorName = DI_TCP_RdObj(12420, 0);

      // Catalog address, manufacturer, serial, calibration date, nameplate and DSL data are
      // requested only when FW_igt_V01_06_01 is true.
      if (psd.FW_igt_V01_06_01)
        {
        psd.A1.Motor.HttpMotorCatalogAdress = DI_TCP_RdObj(25605, 0);
        psd.A1.Motor.Manufacturer = DI_TCP_RdObj(25604, 0);
        psd.A1.Motor.Extension1.MotorSerial = DI_TCP_RdObj(12421, 0);
        psd.A1.Motor.Extension1.MotorCalibrationDate = DI_TCP_RdObj(25606, 0);

        // The ushort and byte helpers parse the text answer and return 0 when parsing throws, e.g.
        // for an "ERR: ..." placeholder or for 70000 as ushort.
        psd.A1.Motor.Extension1.ProductionYearWeek = DI_TCP_RdObj_ushort(12460, 0);

        psd.A1.Motor.Extension1.Nameplate_Revision = DI_TCP_RdObj_u8(12458, 0);
        psd.A1.Motor.Extension1.Nameplate_Version = DI_TCP_RdObj_u8(12457, 0);
        // A failed read gives the eFeedbackType value 0, since the helper returns 0.
        psd.A1.Motor.FeedbackType = (eFeedbackType)DI_TCP_RdObj_ushort(12496, 0);
        DI_TCP_RdObj(12756, 1, out psd.A1.Motor.DSL_StateofOperation);
        }

      DI_TCP_RdObj(12720, 1, out psd.A1.Feedbacktype);
      DI_TCP_RdObj(12720, 3, out psd.A1.FeedbackFwVersion);
      // The rest of the axis 1 reads count as required.
      failedAllowed = false;

      // Stores the negation of the boolean object; on failure the value stays false and no
      // inversion happens.
      DI_TCP_RdObj_Invert(12576, 0x03, out psd.A1.Warning_InertiaUnknown);
      DI_TCP_RdObj(12385, 0, out psd.A1.MetaData);
      // Only the value 1 counts as setup mode; any other value, including the 0 of a failed read,
      // gives false.
      DI_TCP_RdObj(14001, 1, out bl);
      psd.A1.SetupModeActive = bl == 1; // is it activated??
      DI_TCP_RdObj(12736, 0x01, out psd.A1.Input0_CFG);
      DI_TCP_RdObj(12736, 0x02, out psd.A1.Input1_CFG);
      DI_TCP_RdObj(12736, 0x03, out psd.A1.Input2_CFG);
      DI_TCP_RdObj(12736, 0x04, out psd.A1.Input3_CFG);
      DI_TCP_RdObj(12736, 0x05, out psd.A1.Input0_CFG_DEB);
      DI_TCP_RdObj(12736, 0x06, out psd.A1.Input1_CFG_DEB);
      DI_TCP_RdObj(12736, 0x07, out psd.A1.Input2_CFG_DEB);
      DI_TCP_RdObj(12736, 0x08, out psd.A1.Input3_CFG_DEB);
      // The int is narrowed to short by the cast without a range check, e.g. 70000 becomes 4464.
      DI_TCP_RdObj(12736, 0x09, out deadlock);
      psd.A1.Input_DebounceTime = (short)deadlock;
      DI_TCP_RdObj(12740, 0x01, out psd.A1.Output0_CFG_Source);
      DI_TCP_RdObj(12740, 0x02, out psd.A1.Output1_CFG_Source);
      DI_TCP_RdObj(12740, 0x03, out psd.A1.Output0_CFG_Mask);
      DI_TCP_RdObj(12740, 0x04, out psd.A1.Output1_CFG_Mask);
      DI_TCP_RdObj(12740, 0x05, out psd.A1.Outputx_CFG_Invert);
      DI_TCP_RdObj(12741, 0x01, out psd.A1.Outputx_Value);
      DI_TCP_RdObj(24830, 0x01, out psd.A1.Outputx_DemandValue);
      DI_TCP_RdObj(24830, 0x02, out psd.A1.Outputx_EnableMask);
      DI_TCP_RdObj(24728, 0x00, out deadlock);
      // The narrowing to Int16 lets UL_HomingMode see the negative codes, e.g. an answer of 65535
      // becomes -1.
      psd.A1.HomingMode = UL_HomingMode((Int16)deadlock);


      // Axis 2 mirrors the axis 1 reads with the axis 2 index set, reading StateLevel before
      // State.
      if (psd.NumberOfAxisGreaterThan_1)
        {
        // Getting axis 2 status, error, data
        DI_TCP_RdObj(17416, 1, out psd.A2.StateLevel);
        if (DI_TCP_RdObj(17416, 2, out deadlock)) // Read axis state
          {
          psd.A2.State = (eAxisStates)deadlock;
          }
        DI_TCP_RdObj(26687, 0, out psd.A2.ErrorCode);
        DI_TCP_RdObj(17425, 0, out psd.A2.Status);
        psd.A2.ErrI = PSD_core.PSD_GetErrorItem((int)psd.A2.ErrorCode);
        DI_TCP_RdObj(16480, 0, out psd.A2.Name);
        DI_TCP_RdObj(16472, 0, out psd.A2.IsConfigured);
        DI_TCP_RdObj(16584, 0, out psd.A2.BrakeType);
        if (psd.A2.HasBrake())
          DI_TCP_RdObj(17425, 0, out psd.A2.BrakeState);

        // As for axis 1, motor and feedback reads are tolerated failures until failedAllowed is
        // cleared again.
        failedAllowed = true; // Answers are unknown for FW below V01_06_01?
        psd.A2.Motor.MotorName = DI_TCP_RdObj(16516, 0);
        if (psd.FW_igt_V01_06_01)
          {
          psd.A2.Motor.HttpMotorCatalogAdress = DI_TCP_RdObj(27653, 0);
          psd.A2.Motor.Manufacturer = DI_TCP_RdObj(27652, 0);
          psd.A2.Motor.Extension1.MotorSerial = DI_TCP_RdObj(16517, 0);
          psd.A2.Motor.Extension1.MotorCalibrationDate = DI_TCP_RdObj(27654, 0);

          psd.A2.Motor.Extension1.ProductionYearWeek = DI_TCP_RdObj_ushort(16556, 0);

          psd.A2.Motor.Extension1.Nameplate_Revision = DI_TCP_RdObj_u8(16554, 0);
          psd.A2.Motor.Extension1.Nameplate_Version = DI_TCP_RdObj_u8(16553, 0);
          psd.A2.Motor.FeedbackType = (eFeedbackType)DI_TCP_RdObj_ushort(16592, 0);
          DI_TCP_RdObj(16852, 1, out psd.A2.Motor.DSL_StateofOperation);
          }

        DI_TCP_RdObj(16816, 1, out psd.A2.Feedbacktype);
        DI_TCP_RdObj(16816, 3, out psd.A2.FeedbackFwVersion);
        failedAllowed = false;

        DI_TCP_RdObj_Invert(16672, 0x03, out psd.A2.Warning_InertiaUnknown);
        DI_TCP_RdObj(16481, 0, out psd.A2.MetaData);
        DI_TCP_RdObj(18097, 1, out bl);
        psd.A2.SetupModeActive = bl == 1; // is it activated??
        DI_TCP_RdObj(16832, 0x01, out psd.A2.Input0_CFG);
        DI_TCP_RdObj(16832, 0x02, out psd.A2.Input1_CFG);
        DI_TCP_RdObj(16832, 0x03, out psd.A2.Input2_CFG);
        DI_TCP_RdObj(16832, 0x04, out psd.A2.Input3_CFG);
        DI_TCP_RdObj(16832, 0x05, out psd.A2.Input0_CFG_DEB);
        DI_TCP_RdObj(16832, 0x06, out psd.A2.Input1_CFG_DEB);
        DI_TCP_RdObj(16832, 0x07, out psd.A2.Input2_CFG_DEB);
        DI_TCP_RdObj(16832, 0x08, out psd.A2.Input3_CFG_DEB);
        DI_TCP_RdObj(16832, 0x09, out deadlock);
        psd.A2.Input_DebounceTime = (short)deadlock;
        DI_TCP_RdObj(16836, 0x01, out psd.A2.Output0_CFG_Source);
        DI_TCP_RdObj(16836, 0x02, out psd.A2.Output1_CFG_Source);
        DI_TCP_RdObj(16836, 0x03, out psd.A2.Output0_CFG_Mask);
        DI_TCP_RdObj(16836, 0x04, out psd.A2.Output1_CFG_Mask);
        DI_TCP_RdObj(16836, 0x05, out psd.A2.Outputx_CFG_Invert);
        DI_TCP_RdObj(16837, 0x01, out psd.A2.Outputx_Value);
        DI_TCP_RdObj(26878, 0x01, out psd.A2.Outputx_DemandValue);
        DI_TCP_RdObj(26878, 0x02, out psd.A2.Outputx_EnableMask);
        DI_TCP_RdObj(26776, 0x00, out deadlock);
        psd.A2.HomingMode = UL_HomingMode((Int16)deadlock);

        }
      // Axis 3 assigns State without checking the read result, so a failed state read sets State
      // to the enum value 0.
      if (psd.NumberOfAxisGreaterThan_2)
        {
        // Getting axis 3 status, error, data
        DI_TCP_RdObj(21512, 1, out psd.A3.StateLevel);
        DI_TCP_RdObj(21512, 2, out deadlock);
        psd.A3.State = (eAxisStates)deadlock;

        DI_TCP_RdObj(28735, 0, out psd.A3.ErrorCode);
        DI_TCP_RdObj(21521, 0, out psd.A3.Status);
        psd.A3.ErrI = PSD_core.PSD_GetErrorItem((int)psd.A3.ErrorCode);
        DI_TCP_RdObj(20576, 0, out psd.A3.Name);
        DI_TCP_RdObj(20568, 0, out psd.A3.IsConfigured);
        DI_TCP_RdObj(20680, 0, out psd.A3.BrakeType);
        if (psd.A3.HasBrake())
          DI_TCP_RdObj(21521, 0, out psd.A3.BrakeState);
        // Motor and feedback reads of axis 3 are tolerated failures, like those of the other axes.
        failedAllowed = true; // Answers are unknown for FW below V01_06_01?
        psd.A3.Motor.MotorName = DI_TCP_RdObj(20612, 0);

        if (psd.FW_igt_V01_06_01)
          {
          psd.A3.Motor.HttpMotorCatalogAdress = DI_TCP_RdObj(29701, 0);
          psd.A3.Motor.Manufacturer = DI_TCP_RdObj(29700, 0);
          psd.A3.Motor.Extension1.MotorSerial = DI_TCP_RdObj(20613, 0);
          psd.A3.Motor.Extension1.MotorCalibrationDate = DI_TCP_RdObj(29702, 0);

          psd.A3.Motor.Extension1.ProductionYearWeek = DI_TCP_RdObj_ushort(20652, 0);

          psd.A3.Motor.Extension1.Nameplate_Revision = DI_TCP_RdObj_u8(20650, 0);
          psd.A3.Motor.Extension1.Nameplate_Version = DI_TCP_RdObj_u8(20649, 0);
          psd.A3.Motor.FeedbackType = (eFeedbackType)DI_TCP_RdObj_ushort(20688, 0);
          DI_TCP_RdObj(20948, 1, out psd.A3.Motor.DSL_StateofOperation);
          }

        DI_TCP_RdObj(20912, 1, out psd.A3.Feedbacktype);
        DI_TCP_RdObj(20912, 3, out psd.A3.FeedbackFwVersion);
        failedAllowed = false;

        DI_TCP_RdObj_Invert(20768, 0x03, out psd.A3.Warning_InertiaUnknown);
        DI_TCP_RdObj(20577, 0, out psd.A3.MetaData);
        DI_TCP_RdObj(22193, 1, out bl);
        psd.A3.SetupModeActive = bl == 1; // is it activated??
        DI_TCP_RdObj(20928, 0x01, out psd.A3.Input0_CFG);
        DI_TCP_RdObj(20928, 0x02, out psd.A3.Input1_CFG);
        DI_TCP_RdObj(20928, 0x03, out psd.A3.Input2_CFG);
        DI_TCP_RdObj(20928, 0x04, out psd.A3.Input3_CFG);
        DI_TCP_RdObj(20928, 0x05, out psd.A3.Input0_CFG_DEB);
        DI_TCP_RdObj(20928, 0x06, out psd.A3.Input1_CFG_DEB);
        DI_TCP_RdObj(20928, 0x07, out psd.A3.Input2_CFG_DEB);
        DI_TCP_RdObj(20928, 0x08, out psd.A3.Input3_CFG_DEB);
        DI_TCP_RdObj(20928, 0x09, out deadlock);
        psd.A3.Input_DebounceTime = (short)deadlock;
        DI_TCP_RdObj(20932, 0x01, out psd.A3.Output0_CFG_Source);
        DI_TCP_RdObj(20932, 0x02, out psd.A3.Output1_CFG_Source);
        DI_TCP_RdObj(20932, 0x03, out psd.A3.Output0_CFG_Mask);
        DI_TCP_RdObj(20932, 0x04, out psd.A3.Output1_CFG_Mask);
        DI_TCP_RdObj(20932, 0x05, out psd.A3.Outputx_CFG_Invert);
        DI_TCP_RdObj(20933, 0x01, out psd.A3.Outputx_Value);
        DI_TCP_RdObj(28926, 0x01, out psd.A3.Outputx_DemandValue);
        DI_TCP_RdObj(28926, 0x02, out psd.A3.Outputx_EnableMask);
        DI_TCP_RdObj(28824, 0x00, out deadlock);
        psd.A3.HomingMode = UL_HomingMode((Int16)deadlock);

        }

      // OperationTimeOK is true only for a positive operation time.
      psd.OperationTimeOK = psd.OperationTime > 0;

      PSD_Tcp_Do_AsciiCmd answer;

      // The ASCII "_?" answer becomes HelloString; an invalid answer clears ODI_DataValid whatever
      // failedAllowed says, because it bypasses the read helpers.
      answer = theTcpCore.TCP_DoAsciiCmd("_?", false);
      if (answer.AnswerIsValid)
        {
        psd.HelloString = answer.Answer;
        }
      else
        {
        psd.ODI_DataValid = false;
        }

      // VC ids are read after the axis count is known; DI_RdAllVCids stops at the first failed
      // read.
      DI_RdAllVCids(psd);

      // BuildFWV runs only when the safety firmware version read succeeded.
      if (DI_TCP_RdObj(9489, 1, out psd.SOBmodul.FWversion))
        psd.SOBmodul.BuildFWV();


      // Only a version above zero leads to the type, serial, part and error reads and the error
      // text lookup through a new PSD_Safety object.
      if (psd.SOBmodul.FWversion > 0)     // Safety module FW Version is returned
        {
        DI_TCP_RdObj(9489, 2, out psd.SOBmodul.TypeNo);
        DI_TCP_RdObj(9489, 3, out psd.SOBmodul.SerialNo);
        DI_TCP_RdObj(9489, 4, out psd.SOBmodul.PartNo);
        DI_TCP_RdObj(9489, 5, out psd.SOBmodul.SOB_ErrorNo);
        PSD_Safety sf = new PSD_Safety(theTcpCore.Settings.theCfgCore);
        psd.SOBmodul.SOB_ErrorStr = sf.ERR_GetSafetyError((int)psd.SOBmodul.SOB_ErrorNo);
        }


      // Safety mode and node address reads are tolerated failures; axis 2 and axis 3 modes are
      // read only when NumberOfAxis exceeds 1 and 2.
      failedAllowed = true;
      if (psd.PSD_HasSafety)
        {
        DI_TCP_RdObj(9489, 32, out psd.A1.SMC_ASF_Mode);
        if (psd.NumberOfAxis > 1)
          {
          DI_TCP_RdObj(9489, 33, out psd.A2.SMC_ASF_Mode);
          if (psd.NumberOfAxis > 2)
            {
            DI_TCP_RdObj(9489, 34, out psd.A3.SMC_ASF_Mode);
            }
          }
        DI_TCP_RdObj(63872, 1, out psd.SOBmodul.SOB_NodeAdress);
        }
      // The fieldbus update flags that follow count as required; from the mapping reads onward
      // failedAllowed stays true until after DO__ODI_Ext has returned.
      failedAllowed = false;
      // Fieldbus interface
      DI_TCP_RdObj(9728, 0x01, out psd.FB_RxUpdateDisable);
      DI_TCP_RdObj(9728, 0x02, out psd.FB_TxUpdateDisable);
      failedAllowed = true; // Mapping bytes unknown for FW versions below V01_05_00
      DI_TCP_RdObj(9728, 0x03, out psd.FB_MappingByteOrder);
      DI_TCP_RdObj(9728, 0x04, out psd.FB_MappingTaskSwitch);
      DI_TCP_RdObj(9728, 0x05, out psd.FB_PN_PD_SlotLen);

      DI_TCP_RdObj(8576, 0x00, out psd.FB_FieldBusType);
      DI_TCP_RdObj(8577, 0x00, out psd.FBA_FeedbackType);

      DI_TCP_RdObj(8258, 1, out psd.FB_FieldbusStr);

      DI_TCP_RdObj(9733, 8, out psd.EoE_ActualHostname);
      DI_TCP_RdObj_IP(9733, 9, out psd.EoE_ActualIpAdr);
      DI_TCP_RdObj_IP(9733, 10, out psd.EoE_ActualSubnetMask);
      DI_TCP_RdObj_IP(9733, 11, out psd.EoE_ActualGateway);
      DI_TCP_RdObj(9733, 1, out psd.FBI_Ethernet_Control);

      DI_TCP_RdObj(9489, 14, out psd.SdCardAvailable);

      /*                            Time stamp                                         
      ------------------------------------------------------------
      */
      DO__ODI_TimeStamp();

      // The file scan sets Appl_app_isavailable, which PLC_Reload_And_Start checks before sending
      // its reload command.
      DO__ODI_PLC_FileScan();


      // User units are read per existing axis.
      DO__ODI_UU();


      // The extension action runs last, after all standard reads, with failed reads tolerated.
      DO__ODI_Ext();

      failedAllowed = false;
      psd.LastUploadDate = DateTime.Now;

      //Transfer psd information to core metadata, used for XLX function, when the customer does not want to import.
      //When no data is available still the old must be kept in PSD and not be overwritten coreobjects returns a negative number or a 0
      if (psd.DataValid2)
        {
        // The configuration metadata takes the firmware version and build only when DataValid2
        // holds; otherwise the stored values are kept.
        theTcpCore.Settings.theCfgCore.MetaData.DIO_FW_Version = psd.FW_Version;
        theTcpCore.Settings.theCfgCore.MetaData.DIO_FW_Build = psd.FW_Build;
        }

      psd.LastUploadDate = System.DateTime.Now;

      // Example: a start tick of 1000 and a current tick of 1850 give ExecutionTime 850 ms.
      psd.ExecutionTime = Environment.TickCount - psd.StopTime;
      // ODI_Ready turns true before the final device-mode command is sent.
      odiReady = true;
      failedAllowed = true;
      theTcpCore.TCP_SetDevMode(false, false);
      failedAllowed = false;
      }


    /// <summary>
    /// Runs the action selected by Extensions.Mode. The modes are tested in sequence by separate
    /// ifs and only OD_ReadCan returns early; the result is false only when no extensions object
    /// exists.
    /// </summary>
    bool DO__ODI_Ext() // Extensions
      {
      if (psd.Extensions == null)
        return false;
      if (psd.Extensions.Mode == eODI_ExtensionMode.OD_ReadAxisErrorHistory)
        {
        // =================== 1==========eODI_ExtensionMode.OD_ReadAxisErrorHistory
        uint deadlock;
        // Error history holds 32 entries per configured axis, each resolved with PSD_GetErrorItem;
        // axis 3 is only read when axis 2 is present and configured, because its check sits inside
        // the axis 2 branch.
        for (int e = 1; e <= 32; e++) // Loop
          {
          if (psd.A1.IsConfigured)
            {
            DI_TCP_RdObj(13024, e, out deadlock);
            psd.Extensions.Errors_A1.Add(PSD_core.PSD_GetErrorItem((int)deadlock));
            }
          if (psd.NumberOfAxisGreaterThan_1 && psd.A2.IsConfigured)
            {
            DI_TCP_RdObj(17120, e, out deadlock);
            psd.Extensions.Errors_A2.Add(PSD_core.PSD_GetErrorItem((int)deadlock));

            if (psd.NumberOfAxisGreaterThan_2 && psd.A3.IsConfigured)
              {
              DI_TCP_RdObj(21216, e, out deadlock);
              psd.Extensions.Errors_A3.Add(PSD_core.PSD_GetErrorItem((int)deadlock));
              }
            }
          }
        // =================== eODI_ExtensionMode.OD_ReadAxisErrorHistory==========1
        }
      if (psd.Extensions.Mode == eODI_ExtensionMode.OD_ReadCan)
        {
        // =================== 2==========eODI_ExtensionMode.OD_ReadCan
        for (int e = 1; e <= 11; e++)
          {
          // Subindices 1 to 11 of both objects plus object 9088/0 are read raw, and
          // TCP_DoRdObject2 appends each result object to Extensions.Objects: 23 entries per run.
          TCP_DoRdObject2(9472, e);
          TCP_DoRdObject2(9733, e);
          }
        TCP_DoRdObject2(9088, 0);
        return true;
        // =================== eODI_ExtensionMode.OD_ReadCan==========2
        }

      // Each item is written with TCP_DoWrObject2 using its index, subindex and ValueToWrite; a
      // failed cast or any other exception skips only that item.
      if (psd.Extensions.Mode == eODI_ExtensionMode.OD_ReadList)
        {
        // =================== 3==========eODI_ExtensionMode.OD_ReadList      
        foreach (object item in psd.Extensions.Objects)
          {
          try
            {
            PSD_Object obj = (PSD_Object)item;
            TCP_DoWrObject2(obj.Index, obj.SubIndex, obj.ValueToWrite);
            }
          catch (Exception)
            {
            }
          }
        // =================== eODI_ExtensionMode.OD_ReadList==========3
        }

      // Only PACdata.E2Data is emptied before the loop; the other three memories append to
      // whatever text they already hold.
      if (psd.Extensions.Mode == eODI_ExtensionMode.OD_LoadPAC) // Reading E2 memory
        {
        // =================== 4==========OD_LoadPAC
        psd.PACdata.E2Data = "";
        PSD_Tcp_Do_AsciiCmd answer;
        // 251 addresses (0..250) are read per memory. The answers of each memory are joined with
        // commas, and optional boards reported as not assembled are skipped.
        for (int k = 0; k <= 250; k++)
          {
          // The memory number follows the command, e.g. k = 5 sends "_R1 5" for PAC, "_R2 5" for
          // PAP, "_R3 5" and "_R4 5" for the optional boards, so each address costs up to four
          // round trips.
          answer = theTcpCore.TCP_DoAsciiCmd(string.Format("_R1 {0}", k), false);
          if (answer.AnswerIsValid)
            {
            psd.PACdata.E2Data += answer.Answer + ",";
            }
          answer = theTcpCore.TCP_DoAsciiCmd(string.Format("_R2 {0}", k), false);
          if (answer.AnswerIsValid)
            {
            psd.PAPdata.E2Data += answer.Answer + ",";
            }
          // ToLower makes the marker check case-insensitive; if the earlier ID code read failed,
          // the stored "ERR: ..." text lacks the marker, so the board is still read.
          if (!psd.PAO1data.IdCode.ToLower().Contains("not assem"))
            {
            answer = theTcpCore.TCP_DoAsciiCmd(string.Format("_R3 {0}", k), false);
            if (answer.AnswerIsValid)
              {
              psd.PAO1data.E2Data += answer.Answer + ",";
              }
            }
          if (!psd.PAO2data.IdCode.ToLower().Contains("not assem"))
            {
            answer = theTcpCore.TCP_DoAsciiCmd(string.Format("_R4 {0}", k), false);
            if (answer.AnswerIsValid)
              {
              psd.PAO2data.E2Data += answer.Answer + ",";
              }
            }
          }
        // =================== OD_LoadPAC==========4
        }

      // Deletion proceeds only while CoDeSys_is_NOT_ONLINE; otherwise the action is logged and
      // ERR_FailedReason gives the reason.
      if (psd.Extensions.Mode == eODI_ExtensionMode.OD_DeletePsdObjList)
        {
        // =================== 5========== eODI_ExtensionMode.OD_DeletePsdObjList
        if (psd.PLC.CoDeSys_is_NOT_ONLINE)
          {
          PLC_Delete_Project_on_PSD();
          }
        else
          {
          PSD_core.PLC.LOG_Add_CodesysOnline("Delete PLC project on PSD");
          psd.ERR_FailedReason = "CODESYS instance is online";
          }
        // =================== eODI_ExtensionMode.OD_DeletePsdObjList==========5
        }

      // Download proceeds only while CoDeSys_is_NOT_ONLINE; otherwise it is logged and
      // ERR_FailedReason gives the reason.
      if (psd.Extensions.Mode == eODI_ExtensionMode.OD_WritePsdObjList)
        {
        // =================== 6========== eODI_ExtensionMode.OD_WritePsdObjList

        if (psd.PLC.CoDeSys_is_NOT_ONLINE)
          {
          PLC_DL_Project();

          // Firmware above V01_11_00 then gets PLC command 0x8002, logged as loading the app, with
          // its success stored in cmd_executeOK.
          if (psd.FW_igt_V01_11_00)
            {
            psd.PLC.cmd_executeOK = theTcpCore.PLC_DoCommand(0x00008002, out psd.PLC.cmd_answer);
            PSD_core.LOG_Add(string.Format("Load PLC App 0x8002 -> {0}", psd.PLC.cmd_executeOK.ToString()), false);
            }
          }
        else
          {
          PSD_core.PLC.LOG_Add_CodesysOnline("Download PLC project");
          psd.ERR_FailedReason = "CODESYS instance is online";
          }
        // =================== eODI_ExtensionMode.OD_WritePsdObjList==========6
        }

      // Upload of the PLC project into the PC temp folder.
      if (psd.Extensions.Mode == eODI_ExtensionMode.OD_ReadPsdObjList)
        {
        PLC_UL_Project();
        // =================== eODI_ExtensionMode.OD_ReadPsdObjList==========7
        }


      // Start action: PLC_Start_if_stopped with confirmation shown.
      if (psd.Extensions.Mode == eODI_ExtensionMode.OD_MY_YOU_WANT_TO_START_PLC)
        {
        PLC_Start_if_stopped(true);
        }

      // Stop action: asks to stop only when the PLC is running.
      if (psd.Extensions.Mode == eODI_ExtensionMode.OD_MY_YOU_WANT_TO_STOP_PLC)
        {
        PLC_Stop_If_Running();
        }

      // Reload and start action, passing the current psd.
      if (psd.Extensions.Mode == eODI_ExtensionMode.OD_PLC_ReloadAndStart)
        {
        PLC_Reload_And_Start(psd);
        }

      // Runs the core's script against the current psd.
      if (psd.Extensions.Mode == eODI_ExtensionMode.OD_DEV_EXECUTE_SCRIPT)
        {
        DEV_EXECUTE_SCRIPT();
        }

      return true;
      }

    /// <summary>
    /// Reads firmware, status, error, input masks and four analog values for each fitted IO board.
    /// The analog values use DI_TCP_RdObj_Int16, which returns 0 on failure without touching the
    /// counters or ErrorList.
    /// </summary>
    void DO_ODI_IOBOARD()
      {
      if (psd.PSD_HasIOBoard1)
        {
        DI_TCP_RdObj(8256, 13, out psd.IOB1.Firmware);
        DI_TCP_RdObj(8256, 14, out psd.IOB1.Build);
        DI_TCP_RdObj(10503, 1, out psd.IOB1.StatusWrd);
        DI_TCP_RdObj(10503, 2, out psd.IOB1.ErrorWrd);
        DI_TCP_RdObj(10496, 1, out psd.IOB1.StatusInput);
        DI_TCP_RdObj(10496, 2, out psd.IOB1.InvertMask);
        DI_TCP_RdObj(10496, 0x04, out psd.IOB1.DebounceMask);
        psd.IOB1.PSD_Set_AIxValue(1, DI_TCP_RdObj_Int16(10520, 1));
        psd.IOB1.PSD_Set_AIxValue(2, DI_TCP_RdObj_Int16(10521, 1));
        psd.IOB1.PSD_Set_AIxValue(3, DI_TCP_RdObj_Int16(10524, 1));
        psd.IOB1.PSD_Set_AIxValue(4, DI_TCP_RdObj_Int16(10525, 1));
        }

      if (psd.PSD_HasIOBoard2)
        {
        DI_TCP_RdObj(8256, 15, out psd.IOB2.Firmware);
        DI_TCP_RdObj(8256, 16, out psd.IOB2.Build);
        DI_TCP_RdObj(10535, 1, out psd.IOB2.StatusWrd);
        DI_TCP_RdObj(10535, 2, out psd.IOB2.ErrorWrd);
        DI_TCP_RdObj(10528, 1, out psd.IOB2.StatusInput);
        DI_TCP_RdObj(10528, 2, out psd.IOB2.InvertMask);
        DI_TCP_RdObj(10528, 0x04, out psd.IOB2.DebounceMask);
        psd.IOB2.PSD_Set_AIxValue(1, DI_TCP_RdObj_Int16(10552, 1));
        psd.IOB2.PSD_Set_AIxValue(2, DI_TCP_RdObj_Int16(10553, 1));
        psd.IOB2.PSD_Set_AIxValue(3, DI_TCP_RdObj_Int16(10556, 1));
        psd.IOB2.PSD_Set_AIxValue(4, DI_TCP_RdObj_Int16(10557, 1));
        }
      }


    /// <summary>
    /// Sends the UTC time stamp only when FW_igt_V01_09_01 is true; the result tells whether it was
    /// sent.
    /// </summary>
    bool DO__ODI_TimeStamp()
      {
      if (!psd.FW_igt_V01_09_01) // Time sync support from FW vers V_01_09_01 and up
        return false;
      theTcpCore.TCP_DO_UTC_TimeStamp();
      return true;
      }

    /// <summary>
    /// Checks which PLC files exist in two device directories and stores availability flags; it
    /// returns immediately when programmability is disabled. NAK errors are kept out of the log for
    /// the duration of both scans.
    /// </summary>
    bool DO__ODI_PLC_FileScan()
      {
      if (psd.PLC.ProgrammabilityIsDisabled)
        {
        return true;
        }

      // test for PLC file existence
      PSD_core.LOG_DoNot_ADD_NakError = true;
      // A failed directory scan leaves the matching availability flags unchanged.
      PSD_Tcp_Ul_DirContent uldir = new PSD_Tcp_Ul_DirContent(PSD_core.PLC.AppPlcLogic, theTcpCore, 100);
      if (uldir.DO_ScanDir())
        psd.PLC.Archive_prj_isavailable = uldir.FileExists(PSD_core.PLC.Archive_prj);

      uldir = new PSD_Tcp_Ul_DirContent(PSD_core.PLC.AppCodesys, theTcpCore, 100);
      if (uldir.DO_ScanDir())
        {
        psd.PLC.Appl_app_isavailable = uldir.FileExists(PSD_core.PLC.Applica_app);
        psd.PLC.Appl_crc_isavailable = uldir.FileExists(PSD_core.PLC.Applica_crc);
        }
      PSD_core.LOG_DoNot_ADD_NakError = false;
      return true;
      }

    /// <summary>
    /// Runs the user-unit reads for axes 1 to 3; DO_ODI_UU skips any axis above NumberOfAxis.
    /// </summary>
    void DO__ODI_UU()
      {
      DO_ODI_UU(1);
      DO_ODI_UU(2);
      DO_ODI_UU(3);
      }

    /// <summary>
    /// ui starts as the A1 user-unit object and is switched to A2 or A3, and the reads fill that
    /// object in place. Without firmware user-unit support the values stay in the axis object as
    /// read; with support the result of PSD_CalcUserUnit replaces it. Example: axisno 3 with
    /// NumberOfAxis 2 returns at once.
    /// </summary>
    void DO_ODI_UU(int axisno)
      {
      if (psd.NumberOfAxis < axisno)
        return;
      PSD_Ax_UserUnit ui = psd.A1.UU;
      if (axisno == 2)
        ui = psd.A2.UU;

      if (axisno == 3)
        ui = psd.A3.UU;

      // cidx shifts each base index to the selected axis.
      DI_TCP_RdObj(cidx(axisno, 24722), 1, out ui.Feed);
      DI_TCP_RdObj(cidx(axisno, 24722), 2, out ui.DrivingShaftRevolutions);
      uint deadlock = 0;
      DI_TCP_RdObj(cidx(axisno, 24702), 0, out deadlock);
      // The raw uint is cast to eInvertMotorDirection; a failed read gives the value 0.
      ui.InvertMotorRotation = (eInvertMotorDirection)deadlock;
      DI_TCP_RdObj(cidx(axisno, 12546), 1, out ui.UU_Numerator);
      DI_TCP_RdObj(cidx(axisno, 12546), 2, out ui.UU_Denominator);

      // Firmware without user-unit support gets an empty name instead of a read.
      if (psd.PSD_FW_Supports_UserUnit)
        {
        string txt = "";
        DI_TCP_RdObj(cidx(axisno, 12546), 3, out txt); // Get user unit name
        ui.SetUserUnitName(txt);
        }
      else
        ui.SetUserUnitName("");

      DI_TCP_RdObj(cidx(axisno, 12544), 1, out ui.UU_MotorShaft_Numerator);
      DI_TCP_RdObj(cidx(axisno, 12544), 2, out ui.UU_MotorShaft_Denominator);
      DI_TCP_RdObj(cidx(axisno, 12576), 11, out ui.DriveModulo_Numerator);
      DI_TCP_RdObj(cidx(axisno, 12576), 12, out ui.DriveModulo_Denominator);
      DI_TCP_RdObj(cidx(axisno, 24721), 1, out ui.GearMotorShaftRevolution);
      DI_TCP_RdObj(cidx(axisno, 24721), 2, out ui.GearDrivingShaftRevolution);
      DI_TCP_RdObj(cidx(axisno, 24726), 1, out ui.VelocityFactor_Numerator);
      DI_TCP_RdObj(cidx(axisno, 24726), 2, out ui.VelocityFactor_Denominator);
      DI_TCP_RdObj(cidx(axisno, 24727), 1, out ui.AccelerationFactor_Numerator);
      DI_TCP_RdObj(cidx(axisno, 24727), 2, out ui.AccelerationFactor_Denominator);
      DI_TCP_RdObj(cidx(axisno, 24738), 1, out ui.JerkFactor_Numerator);
      DI_TCP_RdObj(cidx(axisno, 24738), 2, out ui.JerkFactor_Denominator);

      // PSD_CalcUserUnit returns the object stored back on the axis; the text argument names the
      // axis.
      if (psd.PSD_FW_Supports_UserUnit)
        {
        if (axisno == 1)
          psd.A1.UU = PSD_core.PSD_CalcUserUnit(ui, "ODI UU A1");
        if (axisno == 2)
          psd.A2.UU = PSD_core.PSD_CalcUserUnit(ui, "ODI UU A2");
        if (axisno == 3)
          psd.A3.UU = PSD_core.PSD_CalcUserUnit(ui, "ODI UU A3");
        }

      }

    /// <summary>
    /// Reads an object without touching the counters or validity, keeps the result object in
    /// Extensions.Objects and counts a valid answer or a NAK as success.
    /// </summary>
    bool TCP_DoRdObject2(int index, int subindex)
      {
      rdO = theTcpCore.TCP_DoRdObj(index, subindex);

      psd.Extensions.Objects.Add(rdO.TheObj);

      return rdO.AnswerIsValidOrNAK;
      }

    /// <summary>
    /// Writes an object without touching the counters or validity; a valid answer or a NAK counts
    /// as success.
    /// </summary>
    bool TCP_DoWrObject2(int index, int subindex, string value)
      {
      wrO = theTcpCore.TCP_DoWrObj(index, subindex, value);
      return wrO.AnswerIsValidOrNAK;
      }

    // =========================================================

    /// <summary>
    /// Grab data from the PSD simulateion loaded INI file. It is independet from the OBJDIR
    /// </summary>
    /// <param name="fullMode">True= Generate PSD object and fill firmware information</param>
    /// <returns></returns>
    void FAKE_GetPSD_FakeInfos(bool fullMode)
      {

      // Each INI read passes the current psd value as its last argument.
      PSD_inifile psdini = theTcpCore.Settings.PSD_Get_PSD_SIMULATE_ini(); // Get INI obj              
      int start_ticks = Environment.TickCount;

      psd.PSD_OrderCode = psdini.INI_RdStr("PSD", "OrderCode", psd.PSD_OrderCode);
      psd.SerialNumber = psdini.INI_RdStr("PSD", "SerialNumber", psd.SerialNumber);
      psd.DateOfProduction = psdini.INI_RdStr("PSD", "Date", psd.DateOfProduction);
      psd.BL_VersionSTR = psdini.INI_RdStr("PSD", "BL_Version", psd.BL_VersionSTR);
      psd.BL_Build = psdini.INI_RdUInt("PSD", "BL_Build", psd.BL_Build);
      psd.FW_VersionSTR = psdini.INI_RdStr("PSD", "FW_Version", psd.FW_VersionSTR);
      // The numeric FW_Version is derived from the INI string, the reverse of what DO__ODI does
      // with FW_BuildVersionStr.
      psd.FW_Version = psd.FW_RebuildVersion(psd.FW_VersionSTR);
      psd.FW_Build = psdini.INI_RdStr("PSD", "FW_Build", psd.FW_Build);
      psd.FPGADesignVersion = psdini.INI_RdStr("PSD", "FPGAVersion", psd.FPGADesignVersion);
      psd.PACdata.IdCode = psdini.INI_RdStr("PAC", "IDcode", psd.PACdata.IdCode);
      psd.PACdata.SerialNumber = psdini.INI_RdStr("PAC", "Serial", psd.PACdata.SerialNumber);
      psd.PACdata.DateOfProduction = psdini.INI_RdStr("PAC", "Date", psd.PACdata.DateOfProduction);
      psd.PAPdata.IdCode = psdini.INI_RdStr("PAP", "IDcode", psd.PAPdata.IdCode);
      psd.PAPdata.SerialNumber = psdini.INI_RdStr("PAP", "Serial", psd.PAPdata.SerialNumber);
      psd.PAPdata.DateOfProduction = psdini.INI_RdStr("PAP", "Date", psd.PAPdata.DateOfProduction);
      psd.PAO1data.IdCode = psdini.INI_RdStr("PAO1", "IDcode", psd.PAO1data.IdCode);
      psd.PAO1data.SerialNumber = psdini.INI_RdStr("PAO1", "Serial", psd.PAO1data.SerialNumber);
      psd.PAO1data.DateOfProduction = psdini.INI_RdStr("PAO1", "Date", psd.PAO1data.DateOfProduction);
      psd.PAO2data.IdCode = psdini.INI_RdStr("PAO2", "IDcode", psd.PAO2data.IdCode);
      psd.PAO2data.SerialNumber = psdini.INI_RdStr("PAO2", "Serial", psd.PAO2data.SerialNumber);
      psd.PAO2data.DateOfProduction = psdini.INI_RdStr("PAO2", "Date", psd.PAO2data.DateOfProduction);

      //Transfer psd information to core metadata, used for XLX function, when the customer does not want to import.
      theTcpCore.Settings.theCfgCore.MetaData.DIO_FW_Version = psd.FW_Version;
      // Unlike DO__ODI, the metadata is updated here without any validity check.
      theTcpCore.Settings.theCfgCore.MetaData.DIO_FW_Build = psd.FW_Build;


      // Full mode fakes success by setting validity and 100 OK reads, fills CAN and MAC values
      // with INI defaults, and measures the elapsed ticks.
      if (fullMode)
        {
        psd.ODI_DataValid = true; // Pretend to be ok
        psd.RD_OK_Counter = 100; // Pretend to be ok
        // CAN:
        psd.CAN_DeviceName = psdini.INI_RdStr("DeviceInfo", "CAN_DeviceName", "Fake PSD device");
        psd.CAN_SoftwareRevision = psdini.INI_RdStr("DeviceInfo", "CAN_SoftwareRevision", "v 0.0.fake");
        psd.CAN_VendorID = 0;
        psd.CAN__HardwareVersion = psd.PSD_OrderCode;
        psd.ETH_MacAddress = psdini.INI_RdStr("TCP", "MacID", "00 0D AB 10 00 04");
        // Nothing more
        psd.ExecutionTime = Environment.TickCount - start_ticks;
        }
      // ODI_DataValid and Simulate_PSD are set whatever fullMode is.
      psd.ODI_DataValid = true; // set false by reading data
      psd.Simulate_PSD = true;

      }
    // ---------------------------------------------------------------------
    ushort DI_TCP_RdObj_ushort(int index, int subindex)
      {
      // Parses the text returned by the string overload; a placeholder or a value outside 0..65535
      // makes Parse throw and the result is 0.
      ushort tmp;
      try
        {
        tmp = ushort.Parse(DI_TCP_RdObj(index, subindex));
        }
      catch
        {
        tmp = 0;
        }
      return tmp;
      }

    /// <summary>
    /// Same as the ushort helper for the range 0..255, e.g. "256" or "ERR: ..." yields 0.
    /// </summary>
    byte DI_TCP_RdObj_u8(int index, int subindex)
      {
      byte tmp;
      try
        {
        tmp = byte.Parse(DI_TCP_RdObj(index, subindex));
        }
      catch
        {
        tmp = 0;
        }
      return tmp;
      }

    /// <summary>
    /// Returns only the text and discards the success flag; counters, ErrorList and validity are
    /// still updated.
    /// </summary>
    string DI_TCP_RdObj(int index, int subindex)
      {
      string s = "";
      DI_TCP_RdObj(index, subindex, out s);
      return s;
      }

    /// <summary>
    /// On failure the value becomes readable placeholder text instead of being left empty, so
    /// fields shown directly still display something; the result comes from the failure path, so it
    /// honours failedAllowed.
    /// </summary>
    bool DI_TCP_RdObj(int index, int subindex, out string value)
      {
      rdO = theTcpCore.TCP_DoRdObj(index, subindex);
      if (rdO.AnswerIsValid)
        {
        value = rdO.Answer;
        return PSD_DataIsValid();
        }
      else
        {
        if (string.IsNullOrEmpty(rdO.ErrorMessage))
          {
          value = "n/a - see error log rd obj";
          }
        else
          {
          value = String.Format("ERR: {0}", rdO.ErrorMessage);
          }
        return PSD_DataIsNotValid();
        }
      }

    /// <summary>
    /// value is 0 before parsing, so every failure leaves 0; a parse exception is logged together
    /// with the request text and then counted as a failure.
    /// </summary>
    bool DI_TCP_RdObj(int index, int subindex, out uint value)
      {
      rdO = theTcpCore.TCP_DoRdObj(index, subindex);
      value = 0;
      if (rdO.AnswerIsValid)
        {
        try
          {
          value = uint.Parse(rdO.Answer.ToString());
          return PSD_DataIsValid();
          }
        catch (Exception e)
          {
          PSD_core.LOG_AddErrLine(e.Message, rdO.RdObjStr);
          }
        }
      else
        {
        PSD_core.LOG_AddErrLine(rdO.ErrorMessage, rdO.RdObjStr);
        }
      return PSD_DataIsNotValid();
      }

    /// <summary>
    /// Like the uint overload, but an invalid answer is not logged here, only counted and listed;
    /// e.g. "-3" parses to -3 where the uint form throws.
    /// </summary>
    bool DI_TCP_RdObj(int index, int subindex, out int value)
      {
      rdO = theTcpCore.TCP_DoRdObj(index, subindex);
      value = 0;
      if (rdO.AnswerIsValid)
        {
        try
          {
          value = int.Parse(rdO.Answer.ToString());
          return PSD_DataIsValid();
          }
        catch (Exception e)
          {
          PSD_core.LOG_AddErrLine(e.Message);
          }
        }
      return PSD_DataIsNotValid();
      }

    /// <summary>
    /// Like the uint overload with the range 0..65535; an invalid answer is only counted and
    /// listed, not logged.
    /// </summary>
    bool DI_TCP_RdObj(int index, int subindex, out ushort value)
      {
      rdO = theTcpCore.TCP_DoRdObj(index, subindex);
      value = 0;
      if (rdO.AnswerIsValid)
        {
        try
          {
          value = ushort.Parse(rdO.Answer.ToString());
          return PSD_DataIsValid();
          }
        catch (Exception e)
          {
          PSD_core.LOG_AddErrLine(e.Message, rdO.RdObjStr);
          }
        }
      return PSD_DataIsNotValid();
      }


    /// <summary>
    /// responds INT16
    /// Do not check for readability in Application
    /// </summary>
    /// <param name="index"></param>
    /// <param name="subindex"></param>
    /// <returns></returns>
    short DI_TCP_RdObj_Int16(int index, int subindex)
      {
      // Bypasses PSD_DataIsValid and PSD_DataIsNotValid: neither counter changes, nothing goes to
      // ErrorList and failedAllowed has no effect.
      rdO = theTcpCore.TCP_DoRdObj(index, subindex);
      if (rdO.AnswerIsValid)
        {
        try
          {
          return short.Parse(rdO.Answer.ToString());
          }
        catch (Exception e)
          {
          PSD_core.LOG_AddErrLine(e.Message, rdO.RdObjStr);
          }
        }
      return 0;
      }

    /// <summary>
    /// Success negates the value read by the bool overload; failure returns false with the value
    /// left false by that overload.
    /// </summary>
    bool DI_TCP_RdObj_Invert(int index, Int32 subindex,
      out bool value)
      {
      if (DI_TCP_RdObj(index, subindex, out value))
        {
        value = !value;
        return PSD_DataIsValid();
        }
      else
        return false;
      }

    /// <summary>
    /// Converts the typed object value by its data type: BOOL as is, INT32, UINT32 and BOOLU8 as
    /// true when at least 1. E.g. INT32 -1 gives false and UINT32 2 gives true. Any other data type
    /// falls through to the failure path with value false.
    /// </summary>
    bool DI_TCP_RdObj(int index, int subindex, out bool value)
      {
      // Return first valid value
      rdO = theTcpCore.TCP_DoRdObj(index, subindex);
      value = false;
      if (rdO.AnswerIsValid)
        {
        try
          {
          if (rdO.TheObj.DataType_is_BOOL)
            {
            value = (bool)rdO.TheObj.Value;
            return PSD_DataIsValid();
            }

          if (rdO.TheObj.DataType_is_INT32)
            {
            int i1 = (int)rdO.TheObj.Value;
            value = (i1 >= 1);
            return PSD_DataIsValid();
            }

          if (rdO.TheObj.DataType_is_UINT32)
            {
            uint i2 = (uint)rdO.TheObj.Value;
            value = (i2 >= 1);
            return PSD_DataIsValid();
            }

          if (rdO.TheObj.DataType_is_BOOLU8)
            {
            byte i3 = (byte)rdO.TheObj.Value;
            value = (i3 >= 1);
            return PSD_DataIsValid();
            }

          }
        catch (Exception e)
          {
          PSD_core.LOG_AddErrLine(e.Message, rdO.RdObjStr);
          }
        }
      return PSD_DataIsNotValid();
      }

    bool DI_TCP_RdObj_IP(int index, int subindex, out string value)
      {
      uint val = 0;
      if (DI_TCP_RdObj(index, subindex, out val))
        {
        value = (((val & 0xFF000000) >> 24)).ToString() + "."
               + (((val & 0x00FF0000) >> 16)).ToString() + "."
               + (((val & 0x0000FF00) >> 8)).ToString() + "."
               + (((val & 0x000000FF))).ToString();
        return PSD_DataIsValid();
        }
      else
        {
        value = "0.0.0.0";
        return PSD_DataIsNotValid();
        }
      }

    /// <summary>
    /// value starts at 1, not 0, so a failed read leaves 1.
    /// </summary>
    bool DI_TCP_RdObj(int index, int subindex, out double value)
      {
      rdO = theTcpCore.TCP_DoRdObj(index, subindex);
      value = 1;
      if (rdO.AnswerIsValid)
        {
        try
          {
          value = double.Parse(rdO.Answer.ToString());
          return PSD_DataIsValid();
          }
        catch (Exception e)
          {
          PSD_core.LOG_AddErrLine(e.Message, rdO.RdObjStr);
          }
        }
      return PSD_DataIsNotValid();
      }


    /*                        Read the number of axis                                      
      ------------------------------------------------------------
      */



    public bool DI_ReadNumberOfAxis(PSD_Online_Identification psd)
      {
      // Stores the count in the given object's NumberOfAxis; a failure follows the current
      // failedAllowed setting.
      return DI_TCP_RdObj(
        8256, 7,
        out psd.NumberOfAxis);
      }


    /// <summary>
    /// Reads the global VC id and one per existing axis. The first failed read returns false and
    /// skips the rest; whether it also clears ODI_DataValid depends on failedAllowed, which is
    /// false when DO__ODI calls this.
    /// </summary>
    public bool DI_RdAllVCids(PSD_Online_Identification psd)
      {
      // Load all VC id's of status and error objects
      // Read global VC id

      if (!DI_TCP_RdObj(8466, 2, out psd.VC_globalID)) return false;      // Global instance
      if (!DI_TCP_RdObj(12370, 2, out psd.A1.VC_globalID)) return false;     // Axis 1
      if (psd.NumberOfAxis > 1)
        {
        if (!DI_TCP_RdObj(16466, 2, out psd.A2.VC_globalID)) return false;     // Axis 2
        if (psd.NumberOfAxis > 2)
          {
          if (!DI_TCP_RdObj(20562, 2, out psd.A3.VC_globalID)) return false;     // Axis 3
          }
        }
      return true;
      }

    /// <summary>
    /// Returns success only for a fully valid answer; a NAK counts as failure here, unlike
    /// TCP_DoWrObject2.
    /// </summary>
    bool DI_TCP_WrObj(int index, int subindex, string value)
      {
      return theTcpCore.TCP_DoWrObj(index, subindex, value).AnswerIsValid;
      }
    #region PLC
    // ========================== PLC File Upload and Download  ======================================================

    private void PLC_UL_Project()
    {
      // Without a PLC device the upload is skipped; the error dialog appears unless
      // Extensions.Args is exactly 1.
      string errmsg = "Couldn't upload PLC project";

      if (!psd.PSD_PLC_Device)
      {
        if (psd.Extensions.Args != 1)
          PSD_core.PLC.GUI_ShowError(1, errmsg);
        return;
      }
      PLC_UL_Project_();
    }

    /// <summary>
    /// Without programmability it only clears PLC__SleepON. Otherwise it reads the disable flag and
    /// runtime status, passes them to PLC_CheckState, then reads the runtime error and name and
    /// cycle times of four PLC tasks.
    /// </summary>
    private void DO__ODI_PLC_Status()
      {
      if (!psd.PSD_with_PLC_programmability)
        {
        PSD_core.PLC__SleepON = false;
        return;
        }

      DI_TCP_RdObj(10256, 0, out psd.PLC.DisableProgrammability);
      DI_TCP_RdObj(10257, 6, out psd.PLC.RunTimeStatus);

      // PLC_CheckState runs after RunTimeStatus is read, so it works on the fresh status.
      psd.PLC.PLC_CheckState();

      DI_TCP_RdObj(10257, 7, out psd.PLC.RunTimeError);
      DI_TCP_RdObj(10260, 1, out psd.PLC.PLC_Task1_Name);
      DI_TCP_RdObj(10260, 2, out psd.PLC.PLC_Task1_CycleTimeConfigured);
      DI_TCP_RdObj(10260, 3, out psd.PLC.PLC_Task1_CycleTimeMax);
      DI_TCP_RdObj(10260, 4, out psd.PLC.PLC_Task1_CycleTimeActual);

      DI_TCP_RdObj(10261, 1, out psd.PLC.PLC_Task2_Name);
      DI_TCP_RdObj(10261, 2, out psd.PLC.PLC_Task2_CycleTimeConfigured);
      DI_TCP_RdObj(10261, 3, out psd.PLC.PLC_Task2_CycleTimeMax);
      DI_TCP_RdObj(10261, 4, out psd.PLC.PLC_Task2_CycleTimeActual);

      DI_TCP_RdObj(10262, 1, out psd.PLC.PLC_Task3_Name);
      DI_TCP_RdObj(10262, 2, out psd.PLC.PLC_Task3_CycleTimeConfigured);
      DI_TCP_RdObj(10262, 3, out psd.PLC.PLC_Task3_CycleTimeMax);
      DI_TCP_RdObj(10262, 4, out psd.PLC.PLC_Task3_CycleTimeActual);

      DI_TCP_RdObj(10263, 1, out psd.PLC.PLC_Task4_Name);
      DI_TCP_RdObj(10263, 2, out psd.PLC.PLC_Task4_CycleTimeConfigured);
      DI_TCP_RdObj(10263, 3, out psd.PLC.PLC_Task4_CycleTimeMax);
      DI_TCP_RdObj(10263, 4, out psd.PLC.PLC_Task4_CycleTimeActual);

      }


    /// <summary>
    /// Gets PLC runtime info (start/stopped) 
    /// </summary>
    /// <returns>true when running</returns>
    public bool PLC_is_running      // gets PLC runtime info (start/stopped) 
    {
      // Uses the psd of the latest run. Without a PLC device it clears PLC__SleepON; otherwise it
      // re-reads the runtime status and calls PLC_CheckState, then returns the shared flag.
      get
      {
        if (!psd.PSD_PLC_Device)
        {
          PSD_core.PLC__SleepON = false;
        }
        else
        {
          DI_TCP_RdObj(10257, 6, out psd.PLC.RunTimeStatus);
          psd.PLC.PLC_CheckState();
        }
        return PSD_core.PLC__SleepON;
      }
    }

    public bool PLC_is_stopped

    {
      // Without programmability it clears PLC__SleepON and returns false; otherwise it re-reads
      // the runtime status and is true only when PLC_State equals A_STOPPED.
      get
      {
        if (!psd.PSD_with_PLC_programmability)
        {
          PSD_core.PLC__SleepON = false;
          return false;
        }
        bool rv = false;

        DI_TCP_RdObj(10257, 6, out psd.PLC.RunTimeStatus);
        if (psd.PLC.PLC_State == PSD_DEV_Online_PLC.ePLCstate.A_STOPPED)
        {
          rv = true;
        }
        return rv;
      }
    }

    /// <summary>
    /// The PC temp folder is cleared first so it holds only freshly uploaded files; the CRC, app
    /// and archive are then uploaded, each storing its own success flag.
    /// </summary>
    public void PLC_UL_Project_()      
      {

      PSD_core.PLC.Delete_All_PLC_files_on_temp_PC_folder();

      psd.PLC.UL_Applica_crc_OK = PLC_UploadFile(ENV_PLC_Info.PLC_FilesOnPSD.Applica_crc);
      psd.PLC.UL_Applica_app_OK = PLC_UploadFile(ENV_PLC_Info.PLC_FilesOnPSD.Applica_app);
      psd.PLC.UL_Archive_prj_OK = PLC_UploadFile(ENV_PLC_Info.PLC_FilesOnPSD.Archive_prj);
      }

    /// <summary>
    /// Checks before download: no PLC device aborts, a different order code only shows an error and
    /// goes on, missing app or CRC files in the temp folder abort. Errors appear only when bit 0 of
    /// Extensions.Args is set, e.g. Args 3 shows them and Args 2 does not.
    /// </summary>
    void PLC_DL_Project()
      {
      string errmsg = "Couldn't download PLC project";

      if (!psd.PSD_PLC_Device)
        {
        if ((psd.Extensions.Args & 1) == 1)
          PSD_core.PLC.GUI_ShowError(1, errmsg);
        return;
        }
      if (psd.PLC_DifferentOrdercode)
        {
        if ((psd.Extensions.Args & 1) == 1)
          PSD_core.PLC.GUI_ShowError(3, errmsg);
        }

      if (!PSD_core.PLC.Applica_app_and_crc_is_available_on_temp_PC_folder)
        {
        if ((psd.Extensions.Args & 1) == 1)
          PSD_core.PLC.GUI_ShowError(2, errmsg);
        return;
        }
      PLC_DL_Project_();
      }


    /// <summary>
    /// Reading PLC_is_running refreshes RunTimeStatus and PLC__SleepON before PLC command 2 is
    /// sent; the three files on the device are then deleted and downloaded again.
    /// </summary>
    public void PLC_DL_Project_()
      {
      bool isRunning = PLC_is_running;

      psd.PLC.cmd_executeOK = theTcpCore.PLC_DoCommand(0x00000002, out psd.PLC.cmd_answer);

      psd.PLC.DEL_Applica_app_OK = theTcpCore.TCP_DoFileDelete(PSD_core.PLC.Get_PSD_Path(ENV_PLC_Info.PLC_FilesOnPSD.Applica_app));
      psd.PLC.DEL_Applica_crc_OK = theTcpCore.TCP_DoFileDelete(PSD_core.PLC.Get_PSD_Path(ENV_PLC_Info.PLC_FilesOnPSD.Applica_crc));
      psd.PLC.DEL_Archive_prj_OK = theTcpCore.TCP_DoFileDelete(PSD_core.PLC.Get_PSD_Path(ENV_PLC_Info.PLC_FilesOnPSD.Archive_prj));



      // Download order is CRC, app, archive; each flag records its own result, and a failed file
      // does not stop the next one.
      psd.PLC.DL_Applica_crc_OK = PLC_DownloadFile(ENV_PLC_Info.PLC_FilesOnPSD.Applica_crc);
      psd.PLC.DL_Applica_app_OK = PLC_DownloadFile(ENV_PLC_Info.PLC_FilesOnPSD.Applica_app);
      psd.PLC.DL_Archive_prj_OK = PLC_DownloadFile(ENV_PLC_Info.PLC_FilesOnPSD.Archive_prj);
      }

    /// <summary>
    /// Skipped without programmability; otherwise the core asks for confirmation, and only a
    /// positive answer leads to deletion.
    /// </summary>
    void PLC_Delete_Project_on_PSD()
      {
      if (!psd.PSD_with_PLC_programmability)
        {
        return;
        }

      if (theTcpCore.PLC_GUI_PLC_will_be_deleted_Continue())
        PLC_Delete_Project_on_PSD_DOIT();
      }


    /// <summary>
    /// Do not ask, just do it
    /// </summary>
    void PLC_Delete_Project_on_PSD_DOIT()    // i.e. it also stops any current running PLC program
      {
      // The program is stopped first, then the three files are deleted and the delete-program
      // command is sent; the file results are stored but do not gate that final command.
      theTcpCore.PLC_StopProgram();

      psd.PLC.DEL_Applica_app_OK = theTcpCore.TCP_DoFileDelete(PSD_core.PLC.Get_PSD_Path(ENV_PLC_Info.PLC_FilesOnPSD.Applica_app));
      psd.PLC.DEL_Applica_crc_OK = theTcpCore.TCP_DoFileDelete(PSD_core.PLC.Get_PSD_Path(ENV_PLC_Info.PLC_FilesOnPSD.Applica_crc));
      psd.PLC.DEL_Archive_prj_OK = theTcpCore.TCP_DoFileDelete(PSD_core.PLC.Get_PSD_Path(ENV_PLC_Info.PLC_FilesOnPSD.Archive_prj));

      theTcpCore.PLC_DeleteProgram();

      }

    /// <summary>
    /// A stopped PLC gets a start prompt; in any other state PLC_Reload_And_Start runs, which
    /// reloads when the app file was found.
    /// </summary>
    public void PLC_Start_if_stopped(bool showConfirmation)
      {
      if (PLC_is_stopped)
        theTcpCore.PLC_DoYouWantToStartPLC(psd, showConfirmation);
      else
        PLC_Reload_And_Start(psd);
      }

    public void PLC_Stop_If_Running()
      {
      // Asks the core to stop the PLC only when PLC_is_running reports it running.
      if (PLC_is_running)
        theTcpCore.PLC_DoYouWantToStopPLC(psd);
      }

    // ========================= 1 PLC File Upload and Download  ========================================

    bool PLC_UploadFile(ENV_PLC_Info.PLC_FilesOnPSD fileid)
      {
      // Uploads from the device path to the PC path of the same file id and logs the result with
      // the GUI error text.
      PSD_Tcp_UL_File fileUL =
        new PSD_Tcp_UL_File(
          PSD_core.PLC.Get_PSD_Path(fileid),
          PSD_core.PLC.Get_PC_Path(fileid),
          theTcpCore
          );

      bool r = fileUL.DO__FileUpload();
      PSD_core.PLC.LOG_Add_ULDL_Action("UPLOAD", r, fileid, fileUL.GUI_GetErrorText1);
      return r;
      }

    bool PLC_DownloadFile(ENV_PLC_Info.PLC_FilesOnPSD fileid)
      {
      PSD_Tcp_DL_File fileDL =
        new PSD_Tcp_DL_File(
          PSD_core.PLC.Get_PC_Path(fileid),
          PSD_core.PLC.Get_PSD_Path(fileid),
          theTcpCore
          );
      // The target file on the device is deleted before the download.
      fileDL.Set_DeleteTargetBefore();
      bool r = fileDL.DO__FileDownload();
      PSD_core.PLC.LOG_Add_ULDL_Action("DOWNLOAD", r, fileid, fileDL.GUI_GetErrorText1);

      return r;
      }
    /// <summary>
    /// For firmware above V01_11_00 with the app file present, command 0x8002 is sent and the
    /// connection closed; success leads to a start prompt, failure shows and logs the answer in
    /// hex, e.g. 255 as "FF". Without the app file a stopped program is only offered a start.
    /// DO__ODI_PLC_Status then re-reads the PLC status. Older firmware only gets a power-cycle
    /// notice.
    /// </summary>
    bool PLC_Reload_And_Start(PSD_Online_Identification thePSD)
    {
      if (thePSD.FW_igt_V01_11_00)
      {
        if (thePSD.PLC.Appl_app_isavailable)
        {

          thePSD.PLC.cmd_executeOK = theTcpCore.PLC_DoCommand(0x00008002, out thePSD.PLC.cmd_answer);
          theTcpCore.TCP.SRV_DisConnect();

          if (thePSD.PLC.cmd_executeOK)
          {
            PSD_core.LOG_Add2(string.Format("PLC reload 0x8002 succesful"));
            theTcpCore.PLC_DoYouWantToStartPLC(thePSD, true);        // start PLC
          }
          else
          {
            string sErr = string.Format("PLC reload 0x8002 failed ! {0}", thePSD.PLC.cmd_answer.ToString("X"));
            PSD_core.GUI_ShowError("PLC reload failed !", sErr);
            PSD_core.LOG_Add2(sErr);
          }
        }
        else
        {
          if (thePSD.PLC.PLC_Programm_Is_Stopped)
            theTcpCore.PLC_DoYouWantToStartPLC(thePSD, true);        // start
        }
        DO__ODI_PLC_Status();
      }
      else
      {
        PSD_core.GUI_ShowInformation("Important message", string.Format("{0}To start the PLC program on PSD{0} it is necessary to power OFF/ON PSD", Environment.NewLine));
      }
      // The result comes from the psd field, not from the thePSD argument.
      return psd.PLC.PLC_Programm_Is_Running;
      }


    /// <summary>
    /// Hands the core and the current psd to the core's script object.
    /// </summary>
    public void DEV_EXECUTE_SCRIPT()
      {
      theTcpCore.TheScript.CS_Execute(theTcpCore, psd);
      }
    #endregion PLC File Upload and Download

    /// <summary>
    /// Maps -1 and -2 to the two named DS402 modes; any other value is cast directly to
    /// eHomingMode, e.g. 6 becomes (eHomingMode)6.
    /// </summary>
    public eHomingMode UL_HomingMode(Int16 hm)
      {
      eHomingMode rv;
      if (hm == -1)
        rv = eHomingMode.DS402_Hardware_Current;
      else
        if (hm == -2)
        rv = eHomingMode.DS402_HardwareAbsolute_plus;
      else
        try
          {
          rv = (eHomingMode)hm;
          }
        catch
          {
          rv = eHomingMode.invalid;
          }

      return rv;
      }

    }
  }
