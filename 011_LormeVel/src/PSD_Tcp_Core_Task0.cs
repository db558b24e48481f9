/*
 * Adds user-unit conversion, the PLC recipe table transfer and PLC start, stop, delete and load
 * commands to the core. Conversions multiply a raw value by the axis factor from the opt status.
 * The string and double variants take the object from settings.LastRdObj, so they must directly
 * follow the read they convert. PLC commands are numbers written to 0x2803.0, and their state is
 * read back from 0x2801.6 into the online identification.
 */
using System;
using System.Linq;
using DorveRel;
using System.Windows.Forms;

namespace LormeVel {
  public partial class PSD_Tcp_Core {
    /// <summary>
    /// Placeholder for the raw-data field of IPC answers that carry none.
    /// </summary>
    public string str_na = "n/a";

    /// <summary>
    /// Returns the raw value unchanged unless user units are active both for the session and for
    /// the object. Otherwise it returns the value times Inc2UU for the object's unit type, so a
    /// factor of 0.001 turns 2000 increments into 2.
    /// </summary>
    public object UU_CalcUserUnit( PSD_Tcp_Do_RdObjCmd obj, PSD_OPT_Status opt ) {
      if (!opt.ONLINE_UserUnit_is_Active) return obj.TheObj.Value;
      if (obj.TheObj.UU_IsNotActive) return obj.TheObj.Value;
      double No = double.Parse( obj.TheObj.Value.ToString() );
      return (opt.Axis_UserUnit(obj.TheObj.Index).Inc2UU( obj.TheObj.UU_GetUserUnitType )) * No;
    }

    /// <summary>
    /// Takes the object from settings.LastRdObj, so it must run right after the read that produced
    /// value. A non-numeric value throws from double.Parse.
    /// </summary>
    public string UU_CalcUserUnit( PSD_OPT_Status opt, string value ) {
      if (!opt.ONLINE_UserUnit_is_Active) return value;
      PSD_Tcp_Do_RdObjCmd obj = Settings.LastRdObj;
      if (obj.TheObj.UU_IsNotActive) return value;
      double No = double.Parse( value );
      return ((opt.Axis_UserUnit( obj.TheObj.Index ).Inc2UU( obj.TheObj.UU_GetUserUnitType )) * No).ToString();
    }

    public double UU_CalcUserUnit( PSD_OPT_Status opt, double value ) {
      if (!opt.ONLINE_UserUnit_is_Active) return value;
      PSD_Tcp_Do_RdObjCmd obj = Settings.LastRdObj;
      if (obj.TheObj.UU_IsNotActive) return value;
      double No = value;
      return (opt.Axis_UserUnit( obj.TheObj.Index ).Inc2UU( obj.TheObj.UU_GetUserUnitType )) * No;
    }

    /// <summary>
    /// Transfers the 11 x 32 recipe table (352 objects) on the worker thread. It first asks a
    /// running optimization to close and checks for a valid identification of a PLC device; any
    /// failed check returns false. A download ends with a flash write, and the link is closed
    /// afterwards.
    /// </summary>
    public bool PLC_ULDL_RecipeTable( bool upload, PSD_Ax_PLC plc, int axisno ) {
      if (upload) { GUI_WT_StatusGUI2( "Upload PLC Recipe table" ); }
      else { GUI_WT_StatusGUI2( "Download PLC Recipe table with WR-Flash" ); }
      if (settings.theOptimization != null) {
        if (!settings.theOptimization.THREAD_AskForClosing( PSD_core.WT.StatusGUI2, false, false )) {
          return false;
        }
      }
      PSD_Tcp_UL_OnlineDeviceIdenfication odi = new PSD_Tcp_UL_OnlineDeviceIdenfication( this );
      dio = odi.DO_OnlineDeviceIdentification( true );
      if (!dio.ODI_DataValid) {
        PSD_core.GUI_ShowError( PSD_core.WT.StatusGUI2, dio.ERR_FailedReason );
        GUI_WT_ResetStatus();
        return false;
      }
      if (!dio.PSD_PLC_Device) {
        PSD_core.GUI_ShowError( PSD_core.WT.StatusGUI2, dio.ERR_FailedReason );
        GUI_WT_ResetStatus();
        return false;
      }
      // The identification is stored in settings only after both checks pass.
      settings.theCfgCore.thePSD.Device.Online = dio;
      if (upload) {
        DO__WorkerThread( delegate() { PLC_UL_RecipeTable( plc, axisno ); } );
      }
      else {
        DO__WorkerThread( delegate() { PLC_DL_RecipeTable( plc, axisno ); } );
      }
      TCP.SRV_DisConnect();
      GUI_WT_ResetStatus();
      return true;
    }


    /// <summary>
    /// Reads column c, row r from the object at getColIndex( 1, c ), subindex r, with the axis
    /// applied by the read overload.
    /// </summary>
    private bool PLC_UL_RecipeTable( PSD_Ax_PLC plc, int axisno ) {
      for (int c = 1; c <= 11; c++) {
        for (int r = 1; r <= 32; r++) {
          PSD_Tcp_Do_RdObjCmd rdobj = TCP_DoRdObj( axisno, PSD_Ax_PLC.getColIndex( 1, c ), r );
          plc.set_COLrc( r, c, rdobj.Answer );
        }
      }
      return true;
    }

    /// <summary>
    /// Writes each cell as text to getColIndex( axisno, c ), subindex r, then writes the flash once
    /// after all 352 cells.
    /// </summary>
    private bool PLC_DL_RecipeTable( PSD_Ax_PLC plc, int axisno ) {
      for (int c = 1; c <= 11; c++) {
        for (int r = 1; r <= 32; r++) {
          int idx = PSD_Ax_PLC.getColIndex( axisno, c );
          string value = plc.get_COLrc( r, c );
          TCP_DoWrObj( idx, r, value );
        }
      }
      TCP_DoWrFlash( false, "" );
      return true;
    }


    #region --- PLC
    /// <summary>
    /// Throttles PLC reads: only every PLC__Divider_Value-th call sleeps, for PLC__Sleep_ms, which
    /// is replaced by PLC_RD_SleepMIN_ms when below 1. With a divider value of 4 and 20 ms, three
    /// calls return at once and the fourth sleeps 20 ms. Nothing happens while sleep is off.
    /// </summary>
    public void PLC_Sleep() {
      if (PSD_core.PLC__Sleep_is_ON) {
        if (PSD_core.PLC__Sleep_ms < 1) {
          PSD_core.PLC__Sleep_ms = PSD_core.PLC_RD_SleepMIN_ms;
        }
        PSD_core.PLC__Divider--;
        if (PSD_core.PLC__Divider > 0) return;
        System.Threading.Thread.Sleep( PSD_core.PLC__Sleep_ms );
        PSD_core.PLC__Divider = PSD_core.PLC__Divider_Value;
      }
    }

    /// <summary>
    /// Optionally asks the user, then sends PLC command 1. On success the stopped-by-user sign is
    /// cleared. The result and the answer word are stored in psd.PLC and logged.
    /// </summary>
    public bool PLC_DoYouWantToStartPLC( PSD_Online_Identification psd, bool showConfirmation ) { // Ask "Start Boot application ?". From opt view and ODI
      if (showConfirmation) {
        string capt = string.Format( "PLC: Boot application stopped" );
        string text = string.Format( "Do you want to start boot application now ?" );
        if (PSD_core.GUI_ShowConfirmation( capt, text ) != DialogResult.Yes) {
          return false;
        }
      }
      psd.PLC.cmd_executeOK = PLC_DoCommand( 1, out psd.PLC.cmd_answer );
      if (psd.PLC.cmd_executeOK) {
        PSD_core.PLC.PLC_Set_Stopped_by_User( false );  // on start reset sign
        PSD_core.LOG_Add2( string.Format( "PLC Start 0x1 succesful" ) );
      }
      else {
        PSD_core.LOG_Add2( string.Format( "PLC Start 0x1 failed ! {0}", psd.PLC.cmd_answer.ToString( "X" ) ) );
      }
      return psd.PLC.cmd_executeOK;
    }

    /// <summary>
    /// After confirmation, sends command 2, marks the PLC as stopped by the user and pauses 500 ms.
    /// It returns true whenever the user confirmed; the command's own result is kept in
    /// psd.PLC.cmd_executeOK.
    /// </summary>
    public bool PLC_DoYouWantToStopPLC( PSD_Online_Identification psd ) { // PLC online running -> stop
      string capt = string.Format( "PLC: Boot application is running" );
      string text = string.Format( "Do you want to stop PLC boot application now ?" );
      if (PSD_core.GUI_ShowConfirmation( capt, text ) == DialogResult.Yes) {
        psd.PLC.cmd_executeOK = PLC_DoCommand( 2, out psd.PLC.cmd_answer );
        PSD_core.PLC.PLC_Set_Stopped_by_User( true );  // on stop from GUI -> PLC is stopped on PSD !
        System.Threading.Thread.Sleep( 500 );
        return true;
      }
      return false;
    }

    /// <summary>
    /// Writes the command number as decimal text to 0x2803.0 with a 5 s timeout. The answer word is
    /// built little-endian from the first two reply bytes, so bytes 34 12 give 0x1234; shorter
    /// replies leave it 0.
    /// </summary>
    public bool PLC_DoCommand( uint plccmd, out ushort plccmdanswer ) {
      plccmdanswer = 0;
      TCP_DoWrObj( 0x2803, 0, plccmd.ToString(), 5000 );
      PSD_Tcp_Do_WrObjCmd o = Settings.LastWrObj;
      try {
        if (o.AnswerIsValid) {
          if (o.ReceiveData.Length < 2) { }
          else {
            plccmdanswer = (ushort)((o.ReceiveData[ 1 ] * 256) + o.ReceiveData[ 0 ]);
          }
        }
      }
      catch { }
      return Settings.LastWrObj.AnswerIsValid;
    }

    /// <summary>
    /// Reads the runtime state from 0x2801.6 and stores it, parsed as a decimal uint, in the online
    /// PLC status.
    /// </summary>
    public bool PLC_ReadStatus() { // PLC 0x2801.6 runtime state      uint8 RO  ePLCstate
      PSD_Tcp_Do_RdObjCmd o = TCP_DoRdObj( 0x2801, 6 ); //   -> read PLC state from PSD 
      if (o.AnswerIsValid) {
        Settings.theCfgCore.thePSD.Device.Online.PLC.RunTimeStatus = uint.Parse( o.Answer.ToString() ); // <- -> set PLC state for View
        return true;
      }
      return false;
    }

    /// <summary>
    /// Stopping succeeds only when command 2 is answered and the state read afterwards is stopped.
    /// </summary>
    public bool PLC_StopProgram() {
      if (!PLC_DoCommand( 2, out Settings.theCfgCore.thePSD.Device.Online.PLC.cmd_answer )) return false;
      if (!PLC_ReadStatus()) return false;
      if (Settings.theCfgCore.thePSD.Device.Online.PLC.PLC_State != PSD_DEV_Online_PLC.ePLCstate.stopped) return false;
      return true;
    }

    /// <summary>
    /// Sends command 0x8001; success means the PLC reads as stopped afterwards. The link is closed
    /// on every outcome.
    /// </summary>
    public bool PLC_DeleteProgram() {
      bool delOK = false;
      if (PLC_DoCommand( 0x8001, out Settings.theCfgCore.thePSD.Device.Online.PLC.cmd_answer )) {
        if (PLC_ReadStatus()) {
          delOK = Settings.theCfgCore.thePSD.Device.Online.PLC.PLC_State == PSD_DEV_Online_PLC.ePLCstate.stopped; ;
        }
      }
      TCP.SRV_DisConnect();
      return delOK;
    }

    /// <summary>
    /// Sends command 0x8002; success means any state above 0 afterwards. The link is closed here as
    /// well.
    /// </summary>
    public bool PLC_LoadApplication() {
      bool ldOK = false;
      if (PLC_DoCommand( 0x8002, out Settings.theCfgCore.thePSD.Device.Online.PLC.cmd_answer )) {
        if (PLC_ReadStatus()) {
          ldOK = ((int)Settings.theCfgCore.thePSD.Device.Online.PLC.PLC_State) > 0;
        }
      }
      TCP.SRV_DisConnect();
      return ldOK;
    }

    /// <summary>
    /// When FW_igt_V01_11_00 is set, a fresh identification runs in PLC_PowerOnOff mode. Otherwise
    /// the user is only told to power the device off and on.
    /// </summary>
    public void PLC_GUI_PowerOnOff_PSD_AfterDownload() {
      TCP.SRV_DisConnect();
      if (Settings.theCfgCore.thePSD.Device.Online.FW_igt_V01_11_00) {
        PSD_core.LOG_Add2( "Start PLC program:" );
        PSD_Tcp_UL_OnlineDeviceIdenfication odi = new PSD_Tcp_UL_OnlineDeviceIdenfication( this );
        Settings.theCfgCore.thePSD.Device.Online = odi.DO_OnlineDeviceIdentification( false, eODI_ExtensionMode.PLC_PowerOnOff, 0 );
      }
      else {
        PSD_core.GUI_ShowInformation( "Important message", string.Format( "{0}To start the PLC program on PSD{0} it is necessary to power OFF/ON PSD", Environment.NewLine ) );
      }
    }

    public bool PLC_GUI_PLC_will_be_deleted_Continue() {
      string text = string.Format( "{0}{0}Boot application will be deleted on drive{0}{0}Do you want to continue?", Environment.NewLine );
      return (PSD_core.GUI_ShowWarning( "", text, false ) == DialogResult.Yes);
    }

    #endregion

  }
}
