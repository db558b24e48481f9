/*
 * Keeps a TCP link to a device and builds the program's parameter view on top of it. At
 * construction a parameter cache file is loaded into GLOBAL_PSD_ObjCache. A lookup table loaded by
 * INIT_LUT_Tables fills GLOBAL_PSD_CodesysObjDBCache, which later enriches the objects read from
 * the device. Reads, writes and raw frames all go through tcp and connect on demand. Each call
 * leaves its command in settings (LastRdObj, LastWrObj, LastSendFrame, LastUDS), and many callers
 * read the result from there rather than from the return value. File-system work on object 0x205E
 * writes the paths, then a command number, then polls the status. Long jobs run through
 * DO__WorkerThread, which pauses the IPC server, and IPC requests are dispatched by IPC_DoCmd onto
 * the same read and write calls.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using DorveRel;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Reflection;
using System.Linq;

namespace LormeVel {
  public partial class PSD_Tcp_Core {
    #region --- delegates
    public _delShowStatus guiShowStatusMain_;
    /// <summary>
    /// Optional callback that GUI_WT_Status invokes after each progress update. It is dropped after
    /// its first exception and cleared by GUI_WT_ResetStatus, so a subscriber has to set it again
    /// for each job.
    /// </summary>
    public del_function GUI_Show_Progress;
    public delegate void _delShowStatus( string _statusstring );
    public delegate void del_function();
    #endregion
    #region --- variables

    /// <summary>
    /// Shared configuration object. Besides options it carries the Last* command objects and the
    /// metadata that most methods here write and later read back, so calls on this instance depend
    /// on their order.
    /// </summary>
    private TCP_LIB_Setting settings;

    private PSD_Tcp_MetaData tcp; // eigene TCP-Klasse - TCP-Management

    public string ERR_LastExceptionMsg; // Enthält die letzte aufgetretene Exception der TCP-Lib

    /// <summary>
    /// Tick count at the start of an upload. PSD_UL_ParameterCache and PSD_UL_ParameterOverview
    /// subtract it from Environment.TickCount to store the elapsed milliseconds.
    /// </summary>
    private int StartTick;
    /// <summary>
    /// Set by DO_UL_ParCache and read by its callers after the worker has joined. It starts false
    /// on each run, so a failed connect or size read reports failure.
    /// </summary>
    private bool ULDL_OK;
    
    /// <summary>
    /// Objects read by DO_UL_ParCache. It is set to null when the entry count can't be read, and it
    /// is handed to GLOBAL_PSD_ObjCache only after a successful cache upload.
    /// </summary>
    private List<PSD_Object> newObjParameterList;
    /// <summary>
    /// Lookup-table records keyed by each record's IndexSubIndex. GLOBAL_Fill_CodesysObjCache_LUT
    /// rebuilds it, and GLOBAL_PSD_Get_CodesysObj reads it.
    /// </summary>
    public Dictionary<int, PSD_CodesysParameter> GLOBAL_PSD_CodesysObjDBCache;
    /// <summary>
    /// Parameter objects of the loaded cache, in file order. Each load or successful upload
    /// replaces the whole list, and GLOBAL_PSD_GetObjFromCache searches it linearly.
    /// </summary>
    public List<PSD_Object> GLOBAL_PSD_ObjCache;

    /// <summary>
    /// Identification from the last online check started here. PSD_UL_ParameterCache takes it from
    /// settings again once the worker has finished.
    /// </summary>
    private PSD_Online_Identification dio;

    public rsIPCcmd IPCcmd;

    /// <summary>
    /// Null until IPC_CreateInstance runs. IPC_IsValid tests exactly this, and IPC_DeleteInstance
    /// sets it back to null.
    /// </summary>
    public rsIPC IPC;
    public PSD_Online_Identification DOI;
    public PSD_CSharpScript TheScript;
    public Control ParentControl;
    #endregion

    //#############################################################################################
    //#############################################################################################
    // CONSTRUCTOR   01
    //#############################################################################################
    //#############################################################################################

    public PSD_Tcp_Core( TCP_LIB_Setting _settings, Control pc ) {
      // Settings must be stored first, because the cache loader below writes load time and object
      // counts into settings.theCfgCore.MetaData.
      settings = _settings;
      // Stays 0 when no cache file exists, so the check further down treats that case like an
      // invalid file.
      int iparcacheexist = 0;

      string widdev_file = PSD_core.PSD_PC_GetGreatest_ParCacheFile();
      if (File.Exists( widdev_file )) {
        // The loader returns the object count, or -2 when a line can't be parsed, so every failure
        // falls below the threshold.
        iparcacheexist = PSD_PC_LoadFromFile( widdev_file );

        // Here a cache needs at least 1000 objects to count as valid. PSD_PC_LoadFromFile( uint,
        // string ) already accepts more than 500.
        if (iparcacheexist < 1000) {
          PSD_core.LOG_AddErrLine( "ERR ParCache File is not valid:  " + widdev_file );
        }
        else {
          // Only a valid file's name is parsed for firmware version and build, so a rejected file
          // leaves those values untouched.
          PSD_PC_ExtractFirmwareInfoFromFile( widdev_file );
        }
      }
      else {
        PSD_core.LOG_AddErrLine( "ERR no ParCache File found !" );
      }


      // With no usable cache, the stored firmware version and build are zeroed in the ini and an
      // error is shown. Construction still continues, so the TCP helper is created either way.
      if (iparcacheexist < 1000) { // no uploaded cache file available or is not valid
        PSD_inifile ini = settings.PSD_ServoManager;
        // A null ini means the plugin configuration itself is unusable, which gets its own error
        // text.
        if (ini != null) {
          ini.INI_WrInt( "PAR_CACHE", "fwversion", 0 );
          ini.INI_WrStr( "fwbuild", "0" );
          GUI_ShowError( "Fatal error !!", "Invalid parameter cache -> No TCP communication is possible", 7 );
        }
        else {
          GUI_ShowError( "Fatal error !!", "Invalid plugin configuration", 7 );
        }
      }

      // The TCP helper gets this core as its owner. It and the protocol tables must exist before
      // any TCP_* call.
      tcp = new PSD_Tcp_MetaData( this );
      PSD_BinProt.InitProtocol();

      // The IPC server runs only in ServoManager mode. Elsewhere IPC stays null and every IPC_*
      // helper returns early.
      if (PSD_core.PSD_ServoManager_Mode_Active) {
        IPC_CreateInstance("");
      }

      ParentControl = pc;
    }

    public TCP_LIB_Setting Settings { get { return settings; } set { settings = value; } }
    public PSD_Tcp_MetaData TCP { get { return tcp; } }

    //#############################################################################################
    //#############################################################################################
    // CONSTRUCTOR   E N D
    //#############################################################################################
    //#############################################################################################

    //##########################################################################
    private void ERR_SetLastExceptionMessage( Exception e ) {
      // Logs the message and keeps it in ERR_LastExceptionMsg, so callers can show the reason
      // after a failed cache load.
      PSD_core.LOG_AddErrLine( e.Message );
      ERR_LastExceptionMsg = e.Message;
    }

    //##########################################################################

    public void PSD_PC_WriteTofile( List<PSD_Object> theCache, string filepath ) {
      // Writes one PSD_Create_CSV_Line per object, without a header, in the system default
      // encoding. The cache upload writes under the same PATH_ParameterCacheCsv name that
      // PSD_PC_LoadFromFile( uint, string ) reads later, line by line. Any exception only reaches
      // the debug output.
      try {
        // File.Delete doesn't throw when the file is absent, so the first write of a new cache
        // works.
        File.Delete( filepath );
        TextWriter tw = new StreamWriter( filepath, false, Encoding.Default );
        foreach (PSD_Object o in theCache) {
          tw.WriteLine( PSD_Create_CSV_Line( o ) );
        }
        tw.Close();
        tw.Dispose();
      }
      catch (Exception e) {
        Debug.WriteLine( e.Message );
      }
    }

    /// <summary>
    /// Builds the whole text in memory and writes it in one call. The text is three header lines
    /// (CSV_Meta1, the caller's meta2 line and the column headline) followed by one info line per
    /// object. On any delete or write error it shows a message and returns false.
    /// </summary>
    public bool PSD_Save_CompleteParameterListTofile( List<PSD_Object> theCache, string filepath, string meta2 ) {
      bool fileOK = false;
      try {
        StringBuilder sb = new StringBuilder();
        sb.AppendLine( PSD_core.CSV_Meta1 );
        sb.AppendLine( meta2 );
        sb.AppendLine( PSD_core.CSV_ObjHeadline );
        foreach (PSD_Object o in theCache) {
          sb.AppendLine( PSD_core.CSV_ObjInfoLine( o ) );
        }
        File.Delete( filepath );
        File.WriteAllText( filepath, sb.ToString() );
        fileOK = true;
      }
      catch (Exception e) {
        PSD_core.GUI_ShowError( " PSD_WriteParameterOverviewTofile", e.Message, 5 );
      }
      return fileOK;
    }

    /// <summary>
    /// Same layout as PSD_Save_CompleteParameterListTofile, but only objects with UserExportFlag
    /// set are written. Outside DEV mode the reduced USER headline and columns are used.
    /// </summary>
    public bool PSD_Save_CompleteParameterListTofileFiltered( List<PSD_Object> theCache, string filepath, string meta2 ) {
      bool fileOK = false;
      try {
        StringBuilder sb = new StringBuilder();
        sb.AppendLine( PSD_core.CSV_Meta1 );
        sb.AppendLine( meta2 );
        if (PSD_core.DEV_Mode_Active) {
          sb.AppendLine( PSD_core.CSV_ObjHeadline );
          foreach (PSD_Object o in theCache) {
            if (!o.UserExportFlag) { continue; }
            sb.AppendLine( PSD_core.CSV_ObjInfoLine( o ) );
          }
        }
        else {
          sb.AppendLine( PSD_core.CSV_ObjHeadlineUSER ); // only USER
          foreach (PSD_Object o in theCache) {
            if (!o.UserExportFlag) { continue; }
            sb.AppendLine( PSD_core.CSV_ObjInfoLineUSER( o ) );
          }
        }
        File.Delete( filepath );
        File.WriteAllText( filepath, sb.ToString() );
        fileOK = true;
      }
      catch (Exception e) {
        PSD_core.GUI_ShowError( " PSD_WriteParameterOverviewTofile", e.Message, 5 );
      }
      return fileOK;
    }

    /// <summary>
    /// Produces one semicolon-separated cache line: the index as 0x plus four hex digits, the
    /// subindex as 0x plus two, then name, datatype, size and the remaining fields. For index
    /// 0x205E and subindex 2 the line starts with '0x205E;0x02;'. The field order has to match what
    /// PSD_Object( string ) parses in PSD_PC_LoadFromFile, or a written cache won't load again.
    /// </summary>
    private string PSD_Create_CSV_Line( PSD_Object o ) {
      string line =
        "0x" + o.Index.ToString( "X4" ) + ";0x" + o.SubIndex.ToString( "X2" ) +
        ";" + o.Name +
        ";" + ((int)o.Datatype).ToString() +
        ";" + o.SizeOf.ToString() +
        ";" + ((int)o.RawDataType).ToString() +
        ";" + o.NormFactor.ToString() +
        ";" + o.AccessFlags.ToString() +
        ";" + o.SiUnit.ToString() +
        ";" + o.MinValue +
        ";" + o.MaxValue +
        ";" + o.AdressPvPf.ToString() +
        ";" + o.VisualName +
        ";" + o.DefaultValue;
      return line;
    }


    /////#############################################################################################
    /////#############################################################################################
    ///// PARAMETERCACHE  start
    /////#############################################################################################
    /////#############################################################################################

    //////##########################################################################
    ///// return true if no load or load PC success
    public bool TCP_UL_PC_IfNessary() {
      // Returns true only when the metadata flags the cache for an update and no usable cache file
      // for the device's firmware version and build could be loaded. A successful load and the
      // no-update case both return false.
      if (settings.theCfgCore.MetaData.ParCache_NeedsUpdate) {
        if (PSD_PC_LoadFromFile( settings.theCfgCore.MetaData.DIO_FW_Version, settings.theCfgCore.MetaData.DIO_FW_Build )) {
          return false;
        }
        else return true;
      }
      return false;
    }

    public bool PSD_PC_LoadFromFile( uint fwversion, string fwbuild ) {
      // The path depends on firmware version and build, so each firmware has its own cache file.
      string widdev_file = settings.PATH_ParameterCacheCsv( fwversion, fwbuild );
      // An absent file returns false without touching the metadata.
      if (!File.Exists( widdev_file )) return false;
      int count = PSD_PC_LoadFromFile( widdev_file );
      // More than 500 objects counts as usable, and then version and build are recorded and
      // written to the ini. A short or unparseable file resets the metadata instead: a file of 300
      // valid lines yields false and zeroed values.
      if (count > 500) {
        PSD_PC_SetActualData( fwversion, fwbuild );
        return true;
      }
      else {
        PSD_PC_ResetActualData();
        return false;
      }
    }
    ////##########################################################################
    //// Returns the anmount of parameters in cache file or 0 if fails
    //// 
    public int PSD_PC_LoadFromFile( string filepath ) {
      // PC_LoadTime holds the start tick until the read ends, where it becomes the elapsed
      // milliseconds.
      settings.theCfgCore.MetaData.PC_LoadTime = Environment.TickCount;
      PSD_core.PATH_PC_ParCacheFile = filepath;
      settings.theCfgCore.MetaData.PC_CountObjects = 0; // Anzahl der Objekte im PArametercache, 0 bzw >0 an anderen Stellen auf vorhanden/nicht
      // The old list is replaced before reading, so a failed load leaves a partial list behind,
      // not the previous cache.
      GLOBAL_PSD_ObjCache = new List<PSD_Object>();
      StreamReader g_file = new StreamReader( filepath );
      PSD_Object o;
      string line;

      while ((line = g_file.ReadLine()) != null) {
        try {
          // Each line becomes one object. The first line the PSD_Object constructor rejects stops
          // the load, closes the reader and returns -2, which leaves PC_CountObjects at 0.
          o = new PSD_Object( line ); // try create object from file
          if (o != null) {
            GLOBAL_PSD_ObjCache.Add( o );
          }
        }
        catch (Exception e) {
          ERR_SetLastExceptionMessage( e );
          Debug.WriteLine( " -----------------------" );
          Debug.WriteLine( "" );
          g_file.Close();
          return -2;
        }
      }
      g_file.Close();
      /// Zeit zum Lesen des PC (static)
      settings.theCfgCore.MetaData.PC_LoadTime = Environment.TickCount - settings.theCfgCore.MetaData.PC_LoadTime;
      /// Zeit und Anzahl Parameter
      settings.theCfgCore.MetaData.PC_LoadInfo = string.Format( "[ Load time: {0}ms    cache: {1} objects]",
        settings.theCfgCore.MetaData.PC_LoadTime, GLOBAL_PSD_ObjCache.Count.ToString() );
      // The count is set only after a complete read, which is why the failure path leaves it at 0.
      settings.theCfgCore.MetaData.PC_CountObjects = GLOBAL_PSD_ObjCache.Count;

      // The lookup delegate is registered in PSD_core only after a successful load, so other
      // modules reach this cache through GLOBAL_PSD_Get_PSD_Object_ObjFromCache.
      PSD_core.PSD_Get_PSD_Object2FromGlobalCache = new PSD_core.Del_GetPSDobjFromGlobalCache( GLOBAL_PSD_Get_PSD_Object_ObjFromCache );
      System.Diagnostics.Debug.WriteLine( " # ParCache load from file: " + filepath + " ] " + settings.theCfgCore.MetaData.PC_LoadInfo );
      return settings.theCfgCore.MetaData.PC_CountObjects;
    }

    public void PSD_PC_SetActualData( uint fwversion, string fwbuild ) {
      // Records which firmware the loaded cache belongs to and persists it. PSD_PC_ResetActualData
      // persists the reset values the same way.
      settings.theCfgCore.MetaData.PC_Used_FW_Build = fwbuild;
      settings.theCfgCore.MetaData.PC_Used_FW_Version = fwversion;
      PSD_PC_WrActualData();
    }

    public void PSD_PC_ResetActualData() {
      settings.theCfgCore.MetaData.PC_ResetValues();
      PSD_PC_WrActualData();
    }
    public void PSD_PC_WrActualData() {
      // Writes the cache's firmware version as decimal and as hex, plus build and object count.
      // Version 66817, for example, is stored as '66817' and as '10501'.
      PSD_inifile ini = settings.PSD_ServoManager;
      ini.INI_WrStr( "PAR_CACHE", "fwversion", settings.theCfgCore.MetaData.PC_Used_FW_Version.ToString() );
      ini.INI_WrStr( "fwversionHex", settings.theCfgCore.MetaData.PC_Used_FW_Version.ToString( "X" ) );
      ini.INI_WrStr( "fwbuild", settings.theCfgCore.MetaData.PC_Used_FW_Build.ToString() );
      ini.INI_WrInt( "cntpar", settings.theCfgCore.MetaData.PC_CountObjects );
    }

    ////##########################################################################
    //// Stellt die geladene PSD Firmware Version anhand des Datenamens fest
    //// Es wird hierbei aber nur die fw-version sowie der Build string zurückgegeben
    //// das PC_CountObjects wird dadurch nicht verändert
    public void PSD_PC_ExtractFirmwareInfoFromFile( string ps_filepath ) {
      // Reads firmware data from the file name, split first on '.' and then on '_'. The third '_'
      // part is parsed as the hex version and the fourth is taken as the build, so a name like
      // 'A_B_10501_77.csv' gives version 0x10501 (66817) and build '77'. Names with fewer than
      // four parts change nothing. A third part that isn't hex keeps the old version, but the
      // build has already been overwritten by then.
      string filename = Path.GetFileName( ps_filepath );
      string[] parts = filename.Split( '.' ); // remove .csv
      if (parts.Count() > 0) {
        string[] fwparts = parts[ 0 ].Split( '_' ); // remove FW & BUILD info
        if (fwparts.Count() > 3) {
          settings.theCfgCore.MetaData.PC_Used_FW_Build = fwparts[ 3 ];
          try {
            settings.theCfgCore.MetaData.PC_Used_FW_Version = (uint)Convert.ToInt32( fwparts[ 2 ], 16 );
          }
          catch { }
        }
      }
    }




    ////##########################################################################
    //// Wir löschen die uploaded parcache file aus dem Anwendungsordner
    public void PSD_PC_DeleteParCacheFile( uint fwversion, string fwbuild ) {
      // Deletes the cache file of that firmware. An absent file returns at once, and a delete
      // error only goes to the debug output; neither case returns a result.
      string widdev_file = settings.PATH_ParameterCacheCsv( fwversion, fwbuild );
      if (!File.Exists( widdev_file )) {
        return;    // already deleted
      }
      try {
        File.Delete( widdev_file );
      }
      catch (Exception e) {
        System.Diagnostics.Debug.WriteLine( e.Message );
      }
    }

    /////#############################################################################################
    /////#############################################################################################
    ///// PARAMETERCACHE  E N D
    /////#############################################################################################
    /////#############################################################################################

    ////#############################################################################################
    ////#############################################################################################
    //// UPLOAD
    ////#############################################################################################
    ////#############################################################################################



    public int PSD_UL_ParameterCache( bool doODI ) {
      // Reads the full parameter list from the device and makes it the active cache. With doODI
      // the device is identified first, and invalid data returns -1. The upload runs on the worker
      // thread. On success the list is written to the firmware-specific cache file, timing and
      // identification go to the ini, and GLOBAL_PSD_ObjCache is replaced. Returns the object
      // count, or -2 after too many communication errors.
      System.Diagnostics.Debug.WriteLine( "# Start upload parameter cache" );
      PSD_inifile ini;

      if (doODI) { // if upload is started from options tab-page - abort ODI online polling timer !! !
        PSD_Tcp_UL_OnlineDeviceIdenfication odi = new PSD_Tcp_UL_OnlineDeviceIdenfication( this );
        // The online identification replaces the stored one before any upload starts.
        settings.theCfgCore.thePSD.Device.Online = odi.DO_OnlineDeviceIdentification( true );
        dio = settings.theCfgCore.thePSD.Device.Online;
        if (!dio.ODI_DataValid) {
          return -1;
        }
      }

      StartTick = Environment.TickCount;

      // Blocks while pumping UI messages until DO_UL_ParCache has ended. ULDL_OK and
      // newObjParameterList are read only after this returns.
      DO__WorkerThread( delegate () { DO_UL_ParCache(); } );
      ini = settings.PSD_ServoManager;

      // Metadata is zeroed before the result is checked. A failed upload therefore leaves
      // PC_CountObjects at 0 and no firmware recorded, while GLOBAL_PSD_ObjCache keeps the old
      // list.
      settings.theCfgCore.MetaData.PC_ResetValues(); // reset parcache static values to ZERO

      // Taken from settings again, so the path and ini values below use the identification held
      // after the upload, also when doODI was false.
      dio = settings.theCfgCore.thePSD.Device.Online; // last uploaded
      if (ULDL_OK) {
        // The file name is derived from firmware version and build. This is how
        // PSD_PC_LoadFromFile( uint, string ) finds the file on a later start.
        PSD_core.PATH_PC_ParCacheFile = settings.PATH_ParameterCacheCsv( dio.FW_Version, dio.FW_Build );
        PSD_PC_WriteTofile( newObjParameterList, PSD_core.PATH_PC_ParCacheFile );
        settings.theCfgCore.MetaData.PFM_PC_UL_ET = Environment.TickCount - StartTick;
        settings.theCfgCore.MetaData.PFM_PC_UL_Date = DateTime.Now;
        settings.theCfgCore.MetaData.PC_CountObjects = newObjParameterList.Count();

        // save to inifile
        ini.INI_WrStr( "PAR_CACHE", "LastUpload", dio.LastUploadDate.ToString() );
        // The ini gets the upload date, time used, object count, and the version both as decimal
        // (fwversion) and as hex (la_fwversion), each with its build.
        ini.INI_WrStr( "usedtime", settings.theCfgCore.MetaData.PFM_PC_UL_ET.ToString() );
        ini.INI_WrInt( "cntpar", settings.theCfgCore.MetaData.PC_CountObjects );
        ini.INI_WrStr( "fwversion", dio.FW_Version.ToString() );
        ini.INI_WrStr( "fwbuild", dio.FW_Build );

        ini.INI_WrStr( "la_fwversion", dio.FW_Version.ToString( "X" ) );
        ini.INI_WrStr( "la_fwbuild", dio.FW_Build );

        // The new list becomes the active cache only after the file and the ini are written.
        GLOBAL_PSD_ObjCache = newObjParameterList;
        settings.theCfgCore.MetaData.PC_Used_FW_Version = dio.FW_Version;
        settings.theCfgCore.MetaData.PC_Used_FW_Build = dio.FW_Build;
      }
      else {
        // DO_UL_ParCache has already shown its own message with the error count before this one.
        GUI_ShowError( "Update parameter cache cancelled", "Too many communication errors !" );
        return -2;
      }
      // Clears the status text and drops any GUI_Show_Progress callback set for this job.
      GUI_WT_ResetStatus();
      System.Diagnostics.Debug.WriteLine( "# END upload parameter cache" );
      return settings.theCfgCore.MetaData.PC_CountObjects;
    }

    /// <summary>
    /// Uploads the full list the same way as the cache upload but leaves the active cache alone. It
    /// always identifies the device, then saves two full CSV copies: one in the project temp folder
    /// and one in a CFG_OV tool-data folder. It then lets the user save a filtered copy and,
    /// optionally, open it. Returns the object count, -1 for an invalid identification, or -2 when
    /// the upload fails.
    /// </summary>
    public int PSD_UL_ParameterOverview() {
      StartTick = Environment.TickCount;
      GUI_WT_StatusGUI2( " S1: Start upload complete parameter list" );

      PSD_Tcp_UL_OnlineDeviceIdenfication odi = new PSD_Tcp_UL_OnlineDeviceIdenfication( this );
      settings.theCfgCore.thePSD.Device.Online = odi.DO_OnlineDeviceIdentification( true );
      dio = settings.theCfgCore.thePSD.Device.Online;
      if (!dio.ODI_DataValid) {
        return -1;
      }

      GUI_WT_StatusGUI2( "S2: uploading complete parameter list ..." );

      // Same blocking wait as the cache upload. The results are read only after the worker has
      // ended.
      DO__WorkerThread( delegate () { DO_UL_ParCache(); } );

      if (ULDL_OK) {
        settings.theCfgCore.MetaData.PFM_COV_UL_ET = Environment.TickCount - StartTick;
        settings.theCfgCore.MetaData.PFM_COV_UL_Date = DateTime.Now;

        string savepath = Path.Combine( settings.TheProject.TempProjectFolder, string.Format( "CFGOV_{0}.csv", PSD_core.DateTime_GetNowString() ) );
        // Both full copies ignore UserExportFlag; only the file chosen in the dialog below is
        // filtered.
        PSD_Save_CompleteParameterListTofile( newObjParameterList, savepath, dio.CSV_Meta2 );
        PSD_core.DIR_CreateIfNotExist( PSD_core.PATH_PSD_ToolData, "CFG_OV", true );
        // The per-device copy is named after the order code, the serial number and
        // PSD_core.DateTime_GetNowString().
        savepath = Path.Combine( PSD_core.PATH_PSD_ToolData, "CFG_OV", string.Format( "CFGOV_{0}_{1}_{2}.csv", dio.PSD_OrderCode, dio.SerialNumber, PSD_core.DateTime_GetNowString() ) );
        PSD_Save_CompleteParameterListTofile( newObjParameterList, savepath, dio.CSV_Meta2 );

        // The dialog starts in the user's documents folder, with a file name that contains the
        // current time string.
        SaveFileDialog svd_filedlg = new SaveFileDialog();
        svd_filedlg.Title = "Save complete parameter list";
        svd_filedlg.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
        svd_filedlg.InitialDirectory = Environment.GetFolderPath( Environment.SpecialFolder.Personal );
        svd_filedlg.FileName = string.Format( "CFG upload {0}.csv", PSD_core.DateTime_GetNowString() );
        if (svd_filedlg.ShowDialog() == DialogResult.OK) {
          PSD_Save_CompleteParameterListTofileFiltered( newObjParameterList, svd_filedlg.FileName, dio.CSV_Meta2 );
          PSD_core.PATH_SetInitialDir( "LastCFGcsvUpload", savepath );
          DialogResult dlgres = PSD_core.GUI_ShowConfirmation( "", string.Format( "{0}Do you want to open the file ?{0}{1}", Environment.NewLine, svd_filedlg.FileName ) );
          if (dlgres == DialogResult.Yes) {
            try {
              // On Unix the quoted path goes to xdg-open, so a path with spaces stays one
              // argument. Elsewhere the path is started directly. Any failure to open is ignored.
              if (Environment.OSVersion.Platform == PlatformID.Unix) Process.Start( "xdg-open", "\"" + svd_filedlg.FileName + "\"" ); else Process.Start( svd_filedlg.FileName );
            }
            catch { }
          }
        }
      }
      else {
        GUI_ShowError( "Update complete parameter list canceled", "Too many communication errors !" );
        return -2;
      }
      // The returned count covers the full list, not the filtered file.
      return newObjParameterList.Count();
    }

    /// <summary>
    /// Worker-thread body of both uploads. It connects, turns dev mode on and reads the entry
    /// count. It then requests entries 0 to count-1 one frame at a time and turns each valid reply
    /// into a PSD_Object enriched from the lookup table. Up to two failed entries are skipped; the
    /// third aborts with ULDL_OK false. After the loop, dev mode is switched off and the link
    /// closed in both outcomes.
    /// </summary>
    private void DO_UL_ParCache() {
      string cap = "Upload Parameter Cache";

      ULDL_OK = false;
      // A failed connect returns with ULDL_OK still false and newObjParameterList unchanged.
      if (!tcp.SRV_Connect2( cap )) {
        return;
      }

      uint no = 0;
      string parName = "";
      int n = 0; // anzahl verarbeitet
      int nam = 0; // ohne visual-Name
      int ne = 0; // anzahl comm errors
      settings.theCfgCore.thePSD.Device.Online.PLC.PLC_CheckState(); // -> PSD -> Set PLC State 
      // Dev mode stays set for the length of the upload and is cleared after the loop. While an
      // optimization runs, this only posts commands to the opt view (see TCP_SetDevMode).
      TCP_SetDevMode( true, false );

      PSD_Tcp_Do_SendFrameCmd rd0x1100 = new PSD_Tcp_Do_SendFrameCmd();
      // The reply to entry number 0xFFFFFFFF is read as the number of entries that the loop below
      // requests.
      rd0x1100.SetFrame( PSD_BinProt.PSD_BuildRdDicFrame( 0xFFFFFFFF ) );
      rd0x1100 = TCP_DoSendFrame( rd0x1100 );
      if (rd0x1100.AnswerIsValid) {
        no = (uint)PSD_core.CONV_BUFFER_TO_UINT( rd0x1100.ReceiveData, 2, 4 );
        newObjParameterList = new List<PSD_Object>();
        // ULDL_OK becomes true as soon as the count is known, so a count of 0 is a successful
        // upload with an empty list.
        ULDL_OK = true;
        PSD_Object o = null;
        // The same command object is reused: SetFrame swaps in the next request, and
        // TCP_DoSendFrame stores the object in settings.LastSendFrame again.
        for (uint i = 0; i < no; i++) {
          rd0x1100.SetFrame( PSD_BinProt.PSD_BuildRdDicFrame( i ) );
          rd0x1100 = TCP_DoSendFrame( rd0x1100 );
          if (rd0x1100.AnswerIsValid) {
            o = new PSD_Object( rd0x1100.ReceivedBytes, rd0x1100.ReceiveData );
            // Lookup-table data replaces the device's visual name only when it is non-empty, and
            // it always supplies the default value. Entries without a record keep the device data
            // and are counted in nam.
            PSD_CodesysParameter usedparobj = GLOBAL_PSD_Get_CodesysObj( o.Index, o.SubIndex );
            if (usedparobj != null) {
              if (usedparobj.VisualName != "") { o.VisualName = usedparobj.VisualName; }  // if not default name -> use it
              o.DefaultValue = usedparobj.dbDefault; // set default value
            }
            else nam++;
            // Naming relies on each subindex 0 coming before its subindices in request order.
            // Parent 'Motor' and entry 'Speed' give 'Motor.Speed'. A subindex before any subindex
            // 0 gets the previous parent's name, or an empty one at the start.
            if (o.SubIndex == 0) {
              parName = o.Name;
            }
            else {
              o.Name = string.Format( "{0}.{1}", parName, o.Name );
            }
            // Progress is i*100/no, so entry 250 of 1000 shows 25 %. Inside the loop no is at
            // least 1.
            GUI_WT_Status2( "uploading parcache", i, no );
            newObjParameterList.Add( o );
            n++;
          }
          else {
            // Errors need not be consecutive: any third invalid reply during the whole upload
            // stops it, and the entries read so far stay in the list.
            ne++;
            if (ne > 2) {
              ULDL_OK = false;
              break;
            }
          }
        }
      }
      else {
        // A failed count read leaves the list null and ULDL_OK false, so callers don't use it.
        newObjParameterList = null;
      }
      TCP_SetDevMode( false, false );
      TCP.SRV_DisConnect();
      if (!ULDL_OK) {
        PSD_core.GUI_ShowError( cap, string.Format( "Upload failed {0} comm errors !", ne ), 5 );
      }
    }

    public void PSD_PC_ForceParCacheUpdate() {
      PSD_inifile ini = settings.PSD_ServoManager;
      // The file is deleted first because it is named by the used version and build, which the
      // reset below clears. Afterwards the ini keys are blanked so the next start finds no cache.
      PSD_PC_DeleteParCacheFile( settings.theCfgCore.MetaData.PC_Used_FW_Version, settings.theCfgCore.MetaData.PC_Used_FW_Build );
      settings.theCfgCore.MetaData.PC_ResetValues();
      ini.INI_WrStr( "PAR_CACHE", "LastUpload", "" );
      ini.INI_WrStr( "usedtime", "" );
      ini.INI_WrInt( "cntpar", 0 );
      ini.INI_WrInt( "fwversion", 0 );
      ini.INI_WrStr( "fwbuild", "" );
      System.Diagnostics.Debug.WriteLine( "-> PSD_PC_ForceParCacheUpdate() !!! " );
    }











    //##########################################################################

    public void CloseCore() {
      // Asks a running optimization to shut down before the IPC instance and its file are removed.
      if (settings.theOptView.ActualStatus.OPT_IS_ACTIVE) {
        settings.theOptView.ActualStatus.OPT_SHUTDOWN_Request( false );
      }
      IPC_DeleteInstance();
    }

    /// <summary>
    /// Errors always go to the log. The dialog is skipped in batch mode so unattended runs don't
    /// block, and showtime is passed through.
    /// </summary>
    public void GUI_ShowError( string caption, string text, int showtime ) {
      PSD_core.LOG_AddErrLine( caption, text );
      if (!PSD_core.PSD_BatchMode.IsActive) {
        PSD_core.GUI_ShowError( caption, text, showtime );
      }
    }
    public void GUI_ShowError( string caption, string text ) {
      PSD_core.LOG_AddErrLine( caption, text );
      if (!PSD_core.PSD_BatchMode.IsActive) {
        PSD_core.GUI_ShowError( caption, text );
      }
    }
    public void GUI_ShowInfo( string caption, string text ) {
      PSD_core.GUI_ShowInformation( caption, text );
    }
    public DialogResult GUI_ShowConfirmation( string caption, string text ) {
      return PSD_core.GUI_ShowConfirmation( caption, text );
    }

    /////#############################################################################################
    /////#############################################################################################
    ///// TCP-IP STUFF
    /////#############################################################################################
    /////#############################################################################################
    public bool TCP_Optimization_Is_Active { get { if (Settings.theOptimization != null) { return Settings.theOptimization.OPT_IS_ACTIVE; } else return false; } }

    public PSD_Tcp_Do_AsciiCmd TCP_DoAsciiCmd( string cmd, bool usethread ) {
      // The new command is stored in settings.LastAsciiCmd first, so IPC_DO_AC can read the
      // command text back. With usethread false, a closed link is reconnected. A failed connect
      // returns the command with ErrorMessage set and nothing sent.
      settings.LastAsciiCmd = new PSD_Tcp_Do_AsciiCmd( cmd );

      if (usethread) {
      }
      else {
        if (!tcp.SRV_IsConnected()) {
          if (!tcp.SRV_Connect2( "Do Ascii Cmd" )) {
            settings.LastAsciiCmd.ErrorMessage = "Couldn't connect to " + tcp.SRV_EndPoint.ToString();
            return settings.LastAsciiCmd;
          }
        }
        if (!tcp.SRV_Send( settings.LastAsciiCmd )) {
        }
      }
      return settings.LastAsciiCmd;
    }

    public PSD_Tcp_Do_RdObjCmd TCP_DoRdObj( int idxsidx ) {
      // Splits a packed index*256+subindex value: 0x205E02 gives index 0x205E and subindex 2.
      int i = idxsidx / 256;
      int s = idxsidx - (i * 256);
      return TCP_DoRdObj( i, s );
    }
    public PSD_Tcp_Do_RdObjCmd TCP_DoRdObj( int idx, int sidx ) {
      // Every read replaces settings.LastRdObj. UU_CalcUserUnit and the IPC handlers read that
      // object afterwards, so another read in between changes their result.
      settings.LastRdObj = new PSD_Tcp_Do_RdObjCmd( idx, sidx, this );
      return TCP_DoRdObj();
    }

    public PSD_Tcp_Do_RdObjCmd TCP_DoRdObj( int axisno, int idx, int sidx ) {
      // This overload maps idx through PSD_CFG_Core.PSD_CalcAxisObjIdx for the axis before
      // reading.
      settings.LastRdObj = new PSD_Tcp_Do_RdObjCmd( PSD_CFG_Core.PSD_CalcAxisObjIdx( axisno, idx ), sidx, this );
      return TCP_DoRdObj();
    }
    public PSD_Tcp_Do_RdObjCmd TCP_DoRdObj( int axisno, int idx, int sidx, int rdtimeout_ms ) {
      // Swaps the receive timeout for this one read and restores the previous value afterwards.
      // The result is taken from settings.LastRdObj.
      int otimeout = tcp.SRV_ReceiveTimeOut;
      tcp.SRV_ReceiveTimeOut = rdtimeout_ms;
      TCP_DoRdObj( axisno, idx, sidx );
      tcp.SRV_ReceiveTimeOut = otimeout;
      return settings.LastRdObj;
    }

    /// <summary>
    /// Common send path of the read overloads: connect on demand, send, and return the stored
    /// command. The outcome is judged by the command's AnswerIsValid and ErrorMessage.
    /// </summary>
    private PSD_Tcp_Do_RdObjCmd TCP_DoRdObj() {
      if (!tcp.SRV_IsConnected()) {
        if (!tcp.SRV_Connect2( "Do RdObj" )) {
          settings.LastRdObj.ErrorMessage = "Couldn't connect to " + tcp.SRV_EndPoint.ToString();
          return settings.LastRdObj;
        }
      }
      if (!tcp.SRV_Send( settings.LastRdObj )) {
      }
      return settings.LastRdObj;
    }

    public bool TCP_DoWrObj2( int idx, int sidx, string value, string actiontext ) {
      // Sets the action text that later wait errors include, then reports whether the write got a
      // valid answer.
      settings.SetActionText( actiontext );
      return TCP_DoWrObj( idx, sidx, value ).AnswerIsValid;
    }
    public bool TCP_DoWrObj2( int idx, int sidx, string value ) {
      return TCP_DoWrObj( idx, sidx, value ).AnswerIsValid;
    }

    /// <summary>
    /// Writes a value given as text. A frame that can't be built is logged and returned without
    /// connecting. A connect error or a send error sets ErrorMessage and logs it together with the
    /// command's LogStr. In the normal case LogStr is logged before sending.
    /// </summary>
    public PSD_Tcp_Do_WrObjCmd TCP_DoWrObj( int idx, int sidx, string value ) {
      settings.LastWrObj = new PSD_Tcp_Do_WrObjCmd( idx, sidx, value, this );
      if (!settings.LastWrObj.SendFrame.BuildOK) { // illegal string size -> no send .. OK
        PSD_core.LOG_Add( settings.LastWrObj.ErrorMessage, false );
        return settings.LastWrObj;
      }
      if (!tcp.SRV_IsConnected()) {
        if (!tcp.SRV_Connect2( "Do " + settings.LastWrObj.WrObjStr )) {
          settings.LastWrObj.ErrorMessage = "Couldn't connect to " + tcp.SRV_EndPoint.ToString();
          PSD_core.LOG_Add( settings.LastWrObj.ErrorMessage, false );
          PSD_core.LOG_Add( settings.LastWrObj.LogStr, false );
          return settings.LastWrObj;
        }
      }
      PSD_core.LOG_Add( settings.LastWrObj.LogStr, false );
      if (!tcp.SRV_Send( settings.LastWrObj )) {
        settings.LastWrObj.ErrorMessage = "Send error:  " + settings.LastWrObj.WrObjStr;
        PSD_core.LOG_Add( settings.LastWrObj.ErrorMessage, false );
        PSD_core.LOG_Add( settings.LastWrObj.LogStr, false );
      }
      return settings.LastWrObj;
    }
    /// <summary>
    /// Variant that passes rem to the command. Unlike the plain string overload, it doesn't check
    /// BuildOK before connecting.
    /// </summary>
    public PSD_Tcp_Do_WrObjCmd TCP_DoWrObj( int idx, int sidx, string value, string rem ) {
      settings.LastWrObj = new PSD_Tcp_Do_WrObjCmd( idx, sidx, value, rem, this );
      if (!tcp.SRV_IsConnected()) {
        if (!tcp.SRV_Connect2( "Do WrObj" )) {
          settings.LastWrObj.ErrorMessage = "Couldn't connect to " + tcp.SRV_EndPoint.ToString();
          PSD_core.LOG_Add( settings.LastWrObj.ErrorMessage, false );
          PSD_core.LOG_Add( settings.LastWrObj.LogStr, false );
          return settings.LastWrObj;
        }
      }
      PSD_core.LOG_Add( settings.LastWrObj.LogStr, false );
      if (!tcp.SRV_Send( settings.LastWrObj )) {
      }
      return settings.LastWrObj;
    }
    /// <summary>
    /// Same flow as the remark overload, but with a byte array as the value.
    /// </summary>
    public PSD_Tcp_Do_WrObjCmd TCP_DoWrObj( int idx, int sidx, byte [] value, string rem ) {
      settings.LastWrObj = new PSD_Tcp_Do_WrObjCmd( idx, sidx, value, rem, this );
      if (!tcp.SRV_IsConnected()) {
        if (!tcp.SRV_Connect2( "TCP_DoWrObj" )) {
          settings.LastWrObj.ErrorMessage = "Couldn't connect to " + tcp.SRV_EndPoint.ToString();
          PSD_core.LOG_Add( settings.LastWrObj.ErrorMessage, false );
          PSD_core.LOG_Add( settings.LastWrObj.LogStr, false );
          return settings.LastWrObj;
        }
      }
      PSD_core.LOG_Add( settings.LastWrObj.LogStr, false );
      if (!tcp.SRV_Send( settings.LastWrObj )) {
      }
      return settings.LastWrObj;
    }

    public bool TCP_DoExecuteCommand( int axisno, eAxisCxxs newcmd ) {
      // The enum's integer value is written as decimal text to the axis object derived from
      // 0x3400, subindex 0, with the enum name as remark. Returns whether the device answered
      // validly, not whether the command has finished.
      int nc = (int)newcmd; // Visual ID-> in answer 
      PSD_Tcp_Do_WrObjCmd answ = TCP_DoWrObj( PSD_CFG_Core.PSD_CalcAxisObjIdx( axisno, 0x3400 ), 0, nc.ToString(), newcmd.ToString() );
      return answ.AnswerIsValid;
    }

    /// <summary>
    /// Polls the axis state every 500 ms until it equals wait2state or reaches one of four other
    /// states that also count as success. Returns false once maxtimems has passed or Ctrl+Alt is
    /// held, so maxtimems 10000 allows about 20 polls. A failed read yields state 0 and polling
    /// goes on. If wait2state is AFst_UnKnown, the loop never runs and true is returned at once.
    /// </summary>
    public bool TCP_WaitDeviceState( int axisno, eAxisStates wait2state, int maxtimems ) {
      Stopwatch t = new Stopwatch();
      t.Start();
      eAxisStates state = eAxisStates.AFst_UnKnown;
      while (state != wait2state) {
        // The sleep comes before the first read, so even a device already in the target state
        // costs 500 ms.
        Thread.Sleep( 500 );
        PSD_core.GUI_SetStatusGUI1( string.Format( "Waiting device state <S02 POWER OnInterLock> axis 1 max {0}/{1}s",
          (t.ElapsedMilliseconds / 1000), maxtimems / 1000 ) );

        // The timeout is checked before each read, so the last poll can start just under maxtimems
        // and finish after it.
        if (t.ElapsedMilliseconds > maxtimems) { t.Stop(); return false; }
        state = TCP_RdDeviceState( axisno );
        if (state == eAxisStates.AFst_OPERATION_ENABLE) { t.Stop(); return true; }
        if (state == eAxisStates.DSP_STATE_MOVING) { t.Stop(); return true; }
        if (state == eAxisStates.DSP_STATE_PHASING) { t.Stop(); return true; }
        if (state == eAxisStates.SYSTEM_BOOT) { t.Stop(); return true; }

        // Checked after each read, so a held Ctrl+Alt ends the wait within one poll.
        if (PSD_core.KEY_CTRL_ALT_pressed) {
          PSD_core.WT.StatusGUI2 = ">> USER BREAK ! <<";
          t.Stop();
          return false;
        }
        System.Diagnostics.Debug.WriteLine( "## ACT STATE: " + state.ToString() );
      }
      t.Stop();
      return true;
    }

    public eAxisStates TCP_RdDeviceState( int axisno ) {

      // Reads subindex 2 of the axis object derived from 0x3408 and casts its decimal answer to
      // eAxisStates. An invalid answer or a parse error gives 0.
      PSD_Tcp_Do_RdObjCmd answer = TCP_DoRdObj( axisno, 0x3408, 2 );
      if (answer.AnswerIsValid) {
        try {
          int ai = Int32.Parse( answer.Answer ); // wegen bytearray
          return (eAxisStates)ai;
        }
        catch (Exception e) {
          System.Diagnostics.Debug.WriteLine( e.Message );
        }
      }
      return 0;
    }


    public PSD_Tcp_Do_SendFrameCmd TCP_DoSendFrame( byte [] bytes2send, uint offset, int blocksize ) {
      // Wraps the raw bytes, offset and block size in a new frame command and sends it the same
      // way as reads. Callers inspect the returned object.
      settings.LastSendFrame = new PSD_Tcp_Do_SendFrameCmd( bytes2send, offset, blocksize );
      if (!tcp.SRV_IsConnected()) {
        if (!tcp.SRV_Connect2( "TCP_DoSendFrame" )) {
          settings.LastSendFrame.ErrorMessage = "Couldn't connect to " + tcp.SRV_EndPoint.ToString();
          return settings.LastSendFrame;
        }
      }
      if (!tcp.SRV_Send( settings.LastSendFrame )) {
      }
      return settings.LastSendFrame;
    }

    public PSD_Tcp_Do_SendFrameCmd TCP_DoSendFrame( PSD_Tcp_Do_SendFrameCmd frame ) {
      // Sends a prepared frame object and stores it in settings.LastSendFrame. DO_UL_ParCache
      // reuses one object for all its frames this way.
      settings.LastSendFrame = frame;
      if (!tcp.SRV_IsConnected()) {
        if (!tcp.SRV_Connect2( "Do Send frame" )) {
          settings.LastSendFrame.ErrorMessage = "Couldn't connect to " + tcp.SRV_EndPoint.ToString();
          return settings.LastSendFrame;
        }
      }
      if (!tcp.SRV_Send( settings.LastSendFrame )) {
      }
      return settings.LastSendFrame;
    }



    /////#############################################################################################
    /////  E N D
    ///// TCP-IP STUFF
    /////  E N D
    /////#############################################################################################

    ////#############################################################################################
    ////#############################################################################################
    //// FILES
    ////#############################################################################################
    ////#############################################################################################





    //##########################################################################
    public bool TCP_DoFileDelete( string filetodelete ) {
      // File to delete
      if (!TCP_DoWrObj( 0x205E, 3, filetodelete ).AnswerIsValid) return false;

      // CMD 5 delete
      return TCP_DoFileSystemCommand( eFScommands.Deletefile, filetodelete );
    }

    public bool TCP_DoCopyIOBoardFirmware( string filetocopy, bool ioboard2 = false ) {
      // Writes the source path to 0x205E.3 and the target board label to 0x205E.5 ('IO OPT1', or
      // 'IO OPT2' when ioboard2 is set). Then it runs the copy command, which polls through
      // TCP_DoWaitFor_FSREADY_IO at one-second steps, up to about 92 reads. It stops at the first
      // write without a valid answer.
      if (!TCP_DoWrObj( 0x205E, 3, filetocopy ).AnswerIsValid) return false;
      string iostr = "IO OPT1";
      if (ioboard2) iostr = "IO OPT2";
      if (!TCP_DoWrObj( 0x205E, 5, iostr ).AnswerIsValid) return false;
      return TCP_DoFileSystemCommand( eFScommands.CopyIOBoardFirmware, filetocopy );
    }

    //##########################################################################
    public bool TCP_DoWrFlash( bool useThread, string guitext ) {
      // Falls back to the text 'WR FLASH'. PC_WrFlash_OK is cleared before the write, and the
      // receive timeout is raised to the ini value WrFlashTimeout (default 20000 ms) for the slow
      // answer.
      if (string.IsNullOrEmpty( guitext )) { guitext = "WR FLASH"; }
      // Outside batch mode this blocks, pumping messages, until other code clears
      // ACTION_GUI_WaitResponse.
      GUI_WT_StatusGUI2_Wait( guitext );
      settings.theCfgCore.MetaData.PC_WrFlash_OK = false;
      int sto = tcp.SRV_ReceiveTimeOut;
      tcp.SRV_ReceiveTimeOut = settings.PSD_ServoManager.INI_RdInt( "TCP", "WrFlashTimeout", 20000 );
      if (useThread) {
        // On this path the write runs on the worker thread, and this call still blocks until it
        // ends.
        DO__WorkerThread( delegate () { TCP_DO_WF(); } );
        tcp.SRV_DisConnect(); // disconnect tcpclient because thread uses own client
      }
      else {
        TCP_DO_WF();
      }
      // The old timeout is restored on both paths.
      tcp.SRV_ReceiveTimeOut = sto;
      GUI_WT_ResetStatus();

      // The result comes from settings.LastWrObj, which TCP_DO_WF has just set. PC_WrFlash_OK is
      // used only when no write object exists.
      if (settings.LastWrObj != null) { return settings.LastWrObj.AnswerIsValid; }
      else return settings.theCfgCore.MetaData.PC_WrFlash_OK;
    }

    /// <summary>
    /// Stamps the device time, then writes 1 to 0x2064.1. Success, duration and time of the flash
    /// write are recorded in the metadata.
    /// </summary>
    private void TCP_DO_WF() {
      TCP_DO_UTC_TimeStamp();
      int t1 = Environment.TickCount;

      settings.LastWrObj = TCP_DoWrObj( 0x2064, 1, "1" ); // write with resp !
      settings.theCfgCore.MetaData.PC_WrFlash_OK = settings.LastWrObj.AnswerIsValid;
      settings.theCfgCore.MetaData.PC_WrFlash_ms = Environment.TickCount - t1;
      settings.theCfgCore.MetaData.PC_WrFlash_Date = DateTime.Now;
    }

    public void TCP_DO_UTC_TimeStamp() {
      // 8293 is 0x2065 in decimal. Its subindex 1 is read and the answer is written to subindex 5.
      // The current UTC time in whole seconds since the Unix epoch then goes to subindex 4, with a
      // 100 ms pause after each step. If the first read fails, nothing is written.
      PSD_Tcp_Do_RdObjCmd obj = TCP_DoRdObj( 8293, 1 );
      if (!obj.AnswerIsValid) return;
      PSD_core.PRC_Sleep( 100 );
      string tu = obj.Answer;

      TCP_DoWrObj( 0x2065, 5, tu ); // write time offset
      PSD_core.PRC_Sleep( 100 );
      // The int cast drops fractional seconds.
      string nu = ((int)(DateTime.UtcNow - new DateTime( 1970, 1, 1 )).TotalSeconds).ToString();// Für die Berechnung der utc-Zeit

      TCP_DoWrObj( 0x2065, 4, nu ); // write utc seconds
      PSD_core.PRC_Sleep( 100 );

    }

    /// <summary>
    /// Writes 1 to 0x20F2.1 with a fixed 10 s receive timeout. TCP_Do_VC_ValidConfiguration does
    /// the same write with a timeout from the ini.
    /// </summary>
    public bool TCP_DoVC() {
      Debug.WriteLine( string.Format( "do VC" ) );
      return TCP_DoWrObj( 0x20F2, 1, "1", 10000 );
    }
    /// <summary>
    /// Per-axis variant: subindex 2 of the axis object derived from 0x3050 gets 1, also with a 10 s
    /// timeout.
    /// </summary>
    public bool TCP_DoVP( int axisno ) {
      int loidx = PSD_CFG_Core.PSD_CalcAxisObjIdx( axisno, 0x3050 );
      Debug.WriteLine( string.Format( "do VP Axis{0}: 0x{1}.2 = 1", axisno, loidx.ToString( "X4" ) ) );
      return TCP_DoWrObj( loidx, 2, "1", 10000 );
    }
    public bool TCP_DoGlobalVP() {
      Debug.WriteLine( string.Format( "do globalVP" ) );
      return TCP_DoWrObj( 0x20F0, 2, "1", 10000 );
    }

    /// <summary>
    /// Writes command 11 to 0x205E.2 using the ini timeout FWActivateTimeout (default 4000 ms),
    /// restores the old timeout and reports the write's answer. No file status wait follows.
    /// </summary>
    public bool TCP_DoActivateMainFirmwareFiles_CMD11() {
      int sto = tcp.SRV_ReceiveTimeOut;
      tcp.SRV_ReceiveTimeOut = settings.PSD_ServoManager.INI_RdInt( "TCP", "FWActivateTimeout", 4000 ); ;
      TCP_DoWrObj( 0x205E, 2, "11" ); // switch firmware 11
      tcp.SRV_ReceiveTimeOut = sto;
      return settings.LastWrObj.AnswerIsValid;
    }
    /// <summary>
    /// Same as the CMD11 method, with command 12.
    /// </summary>
    public bool TCP_DoActivateMainFirmwareFiles_CMD12() {
      int sto = tcp.SRV_ReceiveTimeOut;
      tcp.SRV_ReceiveTimeOut = settings.PSD_ServoManager.INI_RdInt( "TCP", "FWActivateTimeout", 4000 ); ;
      TCP_DoWrObj( 0x205E, 2, "12" ); // switch firmware 12
      tcp.SRV_ReceiveTimeOut = sto;
      return settings.LastWrObj.AnswerIsValid;
    }

    /// <summary>
    /// Rename uses the three-step file pattern: source path to 0x205E.3, target path to 0x205E.5,
    /// command 10 to 0x205E.2. Any step answered with an error returns false; otherwise up to 1001
    /// status reads wait for ready and success.
    /// </summary>
    public bool TCP_DoRenameFile( string sourcepath, string targetpath ) {
      if (TCP_DoWrObj( 0x205E, 3, sourcepath ).AnswerError) {
        return false;
      }
      if (TCP_DoWrObj( 0x205E, 5, targetpath ).AnswerError) {
        return false;
      }
      if (TCP_DoWrObj( 0x205E, 2, "10" ).AnswerError) { // command 10: rename
        return false;
      }
      return TCP_WaitForReadyAndSuccess( 1000 );
    }
    /// <summary>
    /// Same steps, but when sw isn't null each failure also writes the failed assignment and the
    /// write's error message to it. The final wait logs its outcome there too.
    /// </summary>
    public bool TCP_DoRenameFile( string sourcepath, string targetpath, StreamWriter sw ) {
      if (TCP_DoWrObj( 0x205E, 3, sourcepath ).AnswerError) {
        if (sw != null) { sw.WriteLine( string.Format( "err wr 0x205E.3 = {0}", sourcepath ) ); sw.WriteLine( settings.LastWrObj.ErrorMessage ); }
        return false;
      }
      if (TCP_DoWrObj( 0x205E, 5, targetpath ).AnswerError) {
        if (sw != null) { sw.WriteLine( string.Format( "err wr 0x205E.5 = {0}", targetpath ) ); sw.WriteLine( settings.LastWrObj.ErrorMessage ); }
        return false;
      }
      if (TCP_DoWrObj( 0x205E, 2, "10" ).AnswerError) { // command 10: rename
        if (sw != null) { sw.WriteLine( "err wr 0x205E.2 = 10" ); sw.WriteLine( settings.LastWrObj.ErrorMessage ); }
        return false;
      }
      return TCP_WaitForReadyAndSuccess( 1000, sw );
    }


    ////##########################################################################
    public bool TCP_WaitForReadyAndSuccess( int maxtries ) {
      // Reads the file status until it reports ready and success, with no pause between reads.
      // n_tries is kept in the metadata so callers can report it. The limit is checked before each
      // read, so maxtries 3 allows 4 reads before returning false.
      settings.theCfgCore.MetaData.n_tries = 0;
      settings.LastUDS = new PSD_Tcp_ULDL_Status();
      do {
        if (settings.theCfgCore.MetaData.n_tries > maxtries) {
          return false;
        }
        settings.LastUDS = TCP_DoRdFileStatus();
        settings.theCfgCore.MetaData.n_tries++;
      } while (!settings.LastUDS.FS_ReadyAndSuccess);
      return true;
    }
    /// <summary>
    /// Same loop, but it ends on FS_ReadyOrSuccess, so either flag alone is enough.
    /// </summary>
    public bool TCP_WaitForReadyAndOrSuccess( int maxtries ) {
      settings.theCfgCore.MetaData.n_tries = 0;
      settings.LastUDS = new PSD_Tcp_ULDL_Status();
      do {
        if (settings.theCfgCore.MetaData.n_tries > maxtries) {
          return false;
        }
        settings.LastUDS = TCP_DoRdFileStatus();
        settings.theCfgCore.MetaData.n_tries++;
      } while (!settings.LastUDS.FS_ReadyOrSuccess);
      return true;
    }

    /// <summary>
    /// Same loop, but it ends on FS_Success regardless of the ready flag.
    /// </summary>
    public bool TCP_WaitForSuccess( int maxtries ) {
      settings.theCfgCore.MetaData.n_tries = 0;
      settings.LastUDS = new PSD_Tcp_ULDL_Status();
      do {
        if (settings.theCfgCore.MetaData.n_tries > maxtries) {
          return false;
        }
        settings.LastUDS = TCP_DoRdFileStatus();
        settings.theCfgCore.MetaData.n_tries++;
      } while (!settings.LastUDS.FS_Success);
      return true;
    }

    /// <summary>
    /// Same as TCP_WaitForReadyAndSuccess( int ), and when sw isn't null the try count and last
    /// status are written to it on both outcomes.
    /// </summary>
    public bool TCP_WaitForReadyAndSuccess( int maxtries, StreamWriter sw ) {
      settings.theCfgCore.MetaData.n_tries = 0;
      settings.LastUDS = new PSD_Tcp_ULDL_Status();
      do {
        if (settings.theCfgCore.MetaData.n_tries > maxtries) {
          if (sw != null) { sw.WriteLine( string.Format( " // Wait for Ready&Success Failed nmax={0} status=0x{1}", settings.theCfgCore.MetaData.n_tries, settings.LastUDS.Status ) ); }
          return false;
        }
        settings.LastUDS = TCP_DoRdFileStatus();
        settings.theCfgCore.MetaData.n_tries++;
      } while (!settings.LastUDS.FS_ReadyAndSuccess);
      if (sw != null) { sw.WriteLine( string.Format( " // Wait for Ready&Success OK n={0} status=0x{1}", settings.theCfgCore.MetaData.n_tries, settings.LastUDS.Status ) ); }
      return true;
    }


    ////##########################################################################
    public bool TCP_DoWrObj( int idx, int sidx, string value, int timeout_ms ) {
      // Boolean write with a one-off receive timeout. The old value is saved, replaced for this
      // write and restored, and the result is read from settings.LastWrObj.
      int sto = tcp.SRV_ReceiveTimeOut;
      tcp.SRV_ReceiveTimeOut = timeout_ms;
      TCP_DoWrObj( idx, sidx, value );
      tcp.SRV_ReceiveTimeOut = sto;
      return settings.LastWrObj.AnswerIsValid;
    }
    //##########################################################################
    public bool TCP_Do_VC_ValidConfiguration() {
      // VCTimeout in the ini (default 10000 ms) sets the wait for the 0x20F2.1 write. The outcome
      // is written to the debug output either way.
      int sto = tcp.SRV_ReceiveTimeOut;
      tcp.SRV_ReceiveTimeOut = settings.PSD_ServoManager.INI_RdInt( "TCP", "VCTimeout", 10000 );
      TCP_DoWrObj( 0x20F2, 1, "1" ); // do virtual config
      tcp.SRV_ReceiveTimeOut = sto;
      if (settings.LastWrObj.AnswerIsValid) {
        Debug.WriteLine( string.Format( " # VC OK ! {0}", settings.LastWrObj.WrObjStr ) );
        return true;
      }
      else {
        Debug.WriteLine( string.Format( " # VC ERR ! {0} {1}", settings.LastWrObj.WrObjStr, settings.LastWrObj.ErrorMessage ) );
        return false;
      }
    }
    //##########################################################################
    public bool TCP_Do_StopScope() {
      // Writes 0 to 0x2480.1 and reports whether the device answered validly.
      Debug.WriteLine( "PSD Stop Scope 0x2480.1 = 0" );
      TCP_DoWrObj( 0x2480, 1, "0" );
      return settings.LastWrObj.AnswerIsValid;
    }

    public string DLL_GetVersion() {
      // Returns the file version attribute of this assembly, or '>>v?<<' when there is none.
      object [] allAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes( typeof( AssemblyFileVersionAttribute ), true );
      if (allAttributes.FirstOrDefault() is AssemblyFileVersionAttribute) {
        return (allAttributes.FirstOrDefault() as AssemblyFileVersionAttribute).Version;
      }
      return ">>v?<<";
    }

    public string DLL_GetName() {
      AssemblyName assemblyName = Assembly.GetExecutingAssembly().GetName();
      if (assemblyName != null) {
        return assemblyName.Name;
      }
      return "?";
    }

    ////#############################################################################################
    ////#############################################################################################
    //// FILES  E N D 
    ////#############################################################################################
    ////#############################################################################################



    ////#############################################################################################
    ////#############################################################################################
    //// ULDL  START
    ////#############################################################################################
    ////#############################################################################################


    public PSD_Tcp_ULDL_Status TCP_DoRdFileStatus() {
      // Reads the device file-system status from 0x205E.2 and wraps it. Every wait loop below
      // tests the flags of this object.
      PSD_Tcp_ULDL_Status o = new PSD_Tcp_ULDL_Status( TCP_DoRdObj( 0x205E, 2 ) );
      return o;
    }

    /// <summary>
    /// Status is read and CloseFile sent up to two times while a file is reported open; a failed
    /// close returns false. The result is also false when the last status read is invalid.
    /// </summary>
    public bool TCP_DoCloseFileIfOpen() {
      settings.LastUDS = TCP_DoRdFileStatus();
      if (settings.LastUDS.FS_FileOpen) {
        Debug.WriteLine( "FS - File ist open" );
        if (!TCP_DoFileSystemCommand( eFScommands.CloseFile, "" )) { return false; }// try to close
      }

      settings.LastUDS = TCP_DoRdFileStatus();
      if (settings.LastUDS.FS_FileOpen) {
        Debug.WriteLine( "FS - File ist open" );
        if (!TCP_DoFileSystemCommand( eFScommands.CloseFile, "" )) { return false; }// try to close
      }

      if (settings.LastUDS.InvalidStatus) { return false; }
      return true;
    }



    ////##########################################################################
    public bool TCP_DoWaitFor_FSREADY( int sleep, int maxtries ) {
      // Sleeps before every status read and fails once more than maxtries reads have passed,
      // leaving error texts in settings.LastUDS. The limit is checked after the read but before
      // the success test, so (500, 30) tests at most 31 reads and fails on the 32nd, about 16 s in
      // all.
      int tries = 0;
      settings.LastUDS = null;
      do {
        PSD_core.PRC_Sleep( sleep );
        settings.LastUDS = TCP_DoRdFileStatus();
        if (tries > maxtries) {
          // Both error strings are filled from the failing read, so callers can show the last
          // status together with its error text.
          settings.LastUDS.ErrStr1 = string.Format( "  * do wait for FSREADY 0x205E.2: maxtries {0} sleep {1}ms", maxtries, sleep );
          settings.LastUDS.ErrStr2 = string.Format( "    Status: 0x{0} - {1}", settings.LastUDS.Status, settings.LastUDS.GetErrorStr() );
          return false;
        }
        tries++;
      } while (!settings.LastUDS.FS_ReadyAndSuccess);
      return true;
    }

    ////##########################################################################
    public bool TCP_DoWaitFor_FSREADY_IO( int sleep, int maxtries ) {
      // Like TCP_DoWaitFor_FSREADY, but it also counts polls that report FS_Ready. The sixth such
      // poll returns false with a note in REM, before that poll's success test is reached. With
      // (1000, 90) the wait lasts at most about 92 s.
      int tries = 0;
      int bit0counter = 0;
      settings.LastUDS = null;
      do {
        PSD_core.PRC_Sleep( sleep );
        settings.LastUDS = TCP_DoRdFileStatus();
        if (tries > maxtries) {
          settings.LastUDS.ErrStr1 = string.Format( "  * do wait for FSREADY 0x205E.2: maxtries {0} sleep {1}ms", maxtries, sleep );
          settings.LastUDS.ErrStr2 = string.Format( "    Status: 0x{0} - {1}", settings.LastUDS.Status, settings.LastUDS.GetErrorStr() );
          return false;
        }
        if (settings.LastUDS.FS_Ready) {
          bit0counter++;
          if (bit0counter > 5) {
            settings.LastUDS.REM = string.Format( " {0} Bit0 ready only !", bit0counter );
            return false;
          }
        }
        tries++;
      } while (!settings.LastUDS.FS_ReadyAndSuccess);
      return true;
    }


    ////#############################################################################################
    public bool TCP_DoWaitFor_FSREADY2( int sleep, int maxtries, string wtmessage ) {
      // Waits only for the ready flag, not for success, using Thread.Sleep. The delete command
      // uses it. The error texts include settings.ActionText so the failing step can be named.
      int tries = 0;
      settings.LastUDS = null;
      if (!string.IsNullOrEmpty( wtmessage )) {
        GUI_WT_StatusGUI2( wtmessage );
      }
      do {
        Thread.Sleep( sleep );
        settings.LastUDS = TCP_DoRdFileStatus();
        if (tries > maxtries) {
          settings.LastUDS.ErrStr1 = string.Format( "  * wait FSREADY2 0x205E.3: tries {0}/{1}  sleep {2}ms ", tries, maxtries, sleep );
          settings.LastUDS.ErrStr2 = string.Format( "   Status  {0} - {1}", settings.LastUDS.Status, settings.LastUDS.GetErrorStr() );
          settings.LastUDS.ErrStr3 = string.Format( "   Action  {0}", settings.ActionText );
          return false;
        }
        tries++;
      } while (!settings.LastUDS.FS_Ready);
      return true;
    }
    ////#############################################################################################
    public bool TCP_DoWaitFor_FSREADY_Close( int sleep, int maxtries ) {
      // Unlike the other waits, this one leaves the loop at the limit and then judges the last
      // status. It returns true only for ready and success with ErrorNo 0 or 1; otherwise it fills
      // the error texts and returns false. With (200, 50) a close waits about 10 s at most.
      int tries = 0;
      settings.LastUDS = null;
      do {
        Thread.Sleep( sleep );
        settings.LastUDS = TCP_DoRdFileStatus();
        if (tries > maxtries) {
          break;
        }
        tries++;
      } while (!settings.LastUDS.FS_ReadyAndSuccess);
      if (settings.LastUDS.FS_ReadyAndSuccess) {
        if (settings.LastUDS.ErrorNo < 2) return true;
      }
      settings.LastUDS.ErrStr1 = string.Format( "  * wait FSREADY Close 0x205E.3: tries {0}/{1}  sleep {2}ms ", tries, maxtries, sleep );
      settings.LastUDS.ErrStr2 = string.Format( "   Status  {0} - {1}", settings.LastUDS.Status, settings.LastUDS.GetErrorStr() );
      settings.LastUDS.ErrStr3 = string.Format( "   Action  {0}", settings.ActionText );
      return false;

    }
    ////##########################################################################

    public bool TCP_EnableSetupMode( bool enable ) {
      // Setup mode is written to 0x36B1.1, and also to 0x46B1.1 and 0x56B1.1 when the identified
      // device has more than one or more than two axes. The first write answered with an error
      // returns false. The axis count comes from the last online identification, so that must be
      // current.
      string setupMode = "0";
      if (enable) setupMode = "1";
      PSD_Tcp_Do_WrObjCmd answ = TCP_DoWrObj( 0x36B1, 1, setupMode );
      if (answ.AnswerError) return false;
      if (Settings.theCfgCore.thePSD.Device.Online.NumberOfAxis > 1) {
        answ = TCP_DoWrObj( 0x46B1, 1, setupMode );
        if (answ.AnswerError) return false;
      }
      if (Settings.theCfgCore.thePSD.Device.Online.NumberOfAxis > 2) {
        answ = TCP_DoWrObj( 0x56B1, 1, setupMode );
        if (answ.AnswerError) return false;
      }
      return true;
    }

    ////##########################################################################
    public uint TCP_DoRdFileCRC() {
      // Returns the file CRC from 0x205E.4 as a uint. A failed read or parse gives 0, the same as
      // a real zero CRC.
      PSD_Tcp_Do_RdObjCmd obj = TCP_DoRdObj( 0x205E, 4 );
      return GetValue( obj, 0 );
    }

    ////#############################################################################################
    ////#############################################################################################
    //// ULDL
    ////#############################################################################################
    ////#############################################################################################

    private string CMD_ID( int cmdid ) {
      // Command numbers go to 0x205E.2 as the decimal text of the enum value.
      return cmdid.ToString();
    }

    /// <summary>
    /// Maps each file-system command to its write on 0x205E.2 and a matching status wait. Read open
    /// allows up to 32 polls of 500 ms, write open 12, file size 22; close uses the close wait,
    /// delete waits for ready only, and the IO board copy polls each second. The file path isn't
    /// written here, so callers must already have put it into 0x205E.3. Unknown commands return
    /// false.
    /// </summary>
    public bool TCP_DoFileSystemCommand( eFScommands cmd, string filename ) {
      bool r = false;
      int fs = 0x205E;
      if (cmd == eFScommands.OpenFileForRead) {
        settings.SetActionText( "Open file for read - CMD 2" );
        // If the open is refused while a file is still open, that file is closed and the open is
        // retried through a recursive call. Any other refusal returns false.
        if (!TCP_DoWrObj2( fs, 2, CMD_ID( (int)eFScommands.OpenFileForRead ) )) {
          settings.LastUDS = TCP_DoRdFileStatus();
          if (settings.LastUDS.FS_FileOpen) { // then try close and open again
            if (!TCP_DoFileSystemCommand( eFScommands.CloseFile, filename )) {
              return false;
            }
            if (TCP_DoFileSystemCommand( eFScommands.OpenFileForRead, filename )) {
              return true;
            }
          }
          return false;
        }
        if (TCP_DoWaitFor_FSREADY( 500, 30 )) return true;
        return false;
      }
      if (cmd == eFScommands.OpenFileForWrite) {
        settings.SetActionText( "FS Open file for write - CMD 1" );
        if (!TCP_DoWrObj2( fs, 2, CMD_ID( (int)eFScommands.OpenFileForWrite ) )) {
          return false;
        }
        if (TCP_DoWaitFor_FSREADY( 500, 10 )) return true;
        return false;
      }
      if (cmd == eFScommands.CloseFile) {
        settings.SetActionText( "FS Close file - CMD 3" );
        if (!TCP_DoWrObj2( fs, 2, CMD_ID( (int)eFScommands.CloseFile ) )) {
          return false;
        }
        if (TCP_DoWaitFor_FSREADY_Close( 200, 50 )) return true;
        return false;
      }
      if (cmd == eFScommands.Deletefile) {
        settings.SetActionText( "FS Delete file - CMD 5" );
        if (TCP_DoWrObj2( fs, 2, CMD_ID( (int)eFScommands.Deletefile ) )) {
          // Delete waits only for the ready flag, through TCP_DoWaitFor_FSREADY2 with 200 ms
          // pauses and at most 52 reads.
          if (TCP_DoWaitFor_FSREADY2( 200, 50, null )) {
            r = true;
          }
        }
        return r;
      }

      if (cmd == eFScommands.GetFileSize) {
        settings.SetActionText( "FS Get file size - CMD 6" );
        if (!TCP_DoWrObj2( fs, 2, CMD_ID( (int)eFScommands.GetFileSize ) )) {
          return false;
        }
        if (TCP_DoWaitFor_FSREADY( 500, 20 )) return true;
        return false;
      }
      if (cmd == eFScommands.CopyIOBoardFirmware) {
        settings.SetActionText( "FS Copy firmware to IOboard - CMD 25" );
        if (!TCP_DoWrObj2( fs, 2, CMD_ID( (int)eFScommands.CopyIOBoardFirmware ) )) {
          return false;
        }
        if (TCP_DoWaitFor_FSREADY_IO( 1000, 90 )) return true;
        return false;
      }

      return false;
    }
    ////#############################################################################################
    ////#############################################################################################
    //// ULDL  E N D
    ////#############################################################################################
    ////#############################################################################################


    ////##########################################################################
    public uint GetValue( PSD_Tcp_Do_RdObjCmd o, uint defaultValue ) {
      // Parses the answer as a decimal uint. An invalid answer, or any parse error such as
      // negative or non-numeric text, gives defaultValue.
      uint value;
      if (o.AnswerIsValid) {
        try {
          value = uint.Parse( o.Answer );
        }
        catch (Exception e) {
          System.Diagnostics.Debug.WriteLine( e.Message );
          value = defaultValue;
        }
      }
      else {
        value = defaultValue;
      }
      return value;
    }


    ////#########################################


    private string PATH_BuildExePath( string additem ) {
      // Paths are relative to the running executable's folder, not the working directory.
      return Path.Combine( Path.GetDirectoryName( Application.ExecutablePath ), additem );
    }

    /// <summary>
    /// Maps each binary enum value to its file next to the executable. Values without a mapping
    /// give an empty string.
    /// </summary>
    public string PATH_GetBinaryPath( ePSD_Binaries binid ) {
      if (binid == ePSD_Binaries.EXE_ServoManager) return PATH_BuildExePath( "PSD-ServoManager.exe" );
      if (binid == ePSD_Binaries.EXE_Psd1PFwDl) return PATH_BuildExePath( "PSD1P_FWDOWNLOAD.exe" );
      if (binid == ePSD_Binaries.EXE_PsdObjectEditor) return PATH_BuildExePath( "MiveLio.exe" );
      if (binid == ePSD_Binaries.EXE_PsdErrorViewer) return PATH_BuildExePath( "PSDErrViewer.exe" );
      if (binid == ePSD_Binaries.DLL_GuiLib) return PATH_BuildExePath( "DorveRel.dll" );
      if (binid == ePSD_Binaries.DLL_TcpLib) return PATH_BuildExePath( "LormeVel.dll" );
      if (binid == ePSD_Binaries.DLL_SaaLib) return PATH_BuildExePath( "PSDSsaLib.dll" );
      if (binid == ePSD_Binaries.DLL_ProfileLib) return PATH_BuildExePath( "ValreTro.dll" );
      if (binid == ePSD_Binaries.DLL_ZibLib) return PATH_BuildExePath( "ICSharpCode.SharpZipLib.dll" );
      if (binid == ePSD_Binaries.DLL_SpgV33071) return PATH_BuildExePath( "SPGV33071.dll" );
      return "";
    }
    public FileVersionInfo FVI_GetFileVersionInfo( ePSD_Binaries binid ) { // file has to be closed before -> Sharing violation !
      string path = PATH_GetBinaryPath( binid );
      // Returns null when the file doesn't exist.
      if (File.Exists( path )) {
        return FileVersionInfo.GetVersionInfo( path );
      }
      return null;
    }

    public FileVersionInfo FVI_GetFileVersionInfo( string path ) { // file has to be closed before -> Sharing violation !
      if (File.Exists( path )) {
        return FileVersionInfo.GetVersionInfo( path );
      }
      return null;
    }

    public void THREAD_StartProgress( PSD_GUI_Progress gprg ) {
      // Stores the progress data in Settings and opens the progress window on a new thread named
      // after the title, so the caller keeps running. The window closes once the data's CanClose
      // turns true.
      Settings.GuiProgressData = gprg;
      Thread _thread = new Thread( new ThreadStart( GUI_StartProgressBar ) );
      _thread.Name = gprg.Title;
      _thread.Start();
    }


    public void GUI_StartProgressBar() {
      // Runs on that separate thread. It shows the form and advances it once per TimeInterval,
      // passing the number of elapsed intervals, so after 3 s at 100 ms it passes 30. Returns at
      // once when no progress data is stored.
      if (Settings.GuiProgressData == null) return;
      frmProgress p = new frmProgress( Settings.GuiProgressData );
      p.Show();
      p.Update();
      p.progressBar1.Maximum = Settings.GuiProgressData.MaxTime;
      int cnt = 0;

      while (!Settings.GuiProgressData.CanClose) {
        Thread.Sleep( Settings.GuiProgressData.TimeInterval );
        cnt++;
        p.SetProgress( cnt );
      }
      p.Close();
    }

    public void GUI_WT_Status2( string statusstring, uint n, uint max ) {
      // The percentage uses integer math on uints, (n*100)/max: n 250 with max 1000 shows '25 %'.
      // max must not be 0.
      PSD_core.WT.StatusGUI1 = string.Format( "{0} .. {1} %", statusstring, (n * 100) / max );
    }

    public void GUI_WT_Status( string statusstring, uint n, uint max ) {
      // The range is guarded before dividing: max 0 becomes n+1, and a max below n becomes n. So n
      // 5 with max 0 shows 83 %. The callback runs after the values are set and is removed after
      // its first exception.
      if (max == 0) max = n + 1;
      if (n > max) max = n;
      PSD_core.WT.ValueAct = (int)n;
      PSD_core.WT.ValueMax = (int)max;
      PSD_core.WT.StatusGUI2 = string.Format( "{0} .. {1} %", statusstring, (n * 100) / max );
      if (GUI_Show_Progress != null) {
        try { GUI_Show_Progress(); } catch { GUI_Show_Progress = null; }
      }
    }

    public void GUI_WT_StatusGUI2( string statusstring ) {
      // The bar is reset before the text is set, so the previous job's progress disappears.
      PSD_core.WT.GUI_Reset_ProgressBar();
      PSD_core.WT.StatusGUI2 = statusstring;
    }
    public void GUI_WT_StatusGUI2_Wait( string statusstring ) {
      // Sets the text and raises ACTION_GUI_WaitResponse. Outside batch mode it then spins on
      // Application.DoEvents until other code clears the flag, blocking the caller without
      // freezing the UI.
      PSD_core.WT.GUI_Reset_ProgressBar();
      PSD_core.WT.StatusGUI2 = statusstring;
      PSD_core.WT.ACTION_GUI_WaitResponse = true;
      if (PSD_core.PSD_BatchMode.IsActive) { return; }
      while (PSD_core.WT.ACTION_GUI_WaitResponse) {
        Application.DoEvents();
      }
    }


    public void GUI_WT_ResetStatus() {
      PSD_core.WT.GUI_Reset_ProgressBar();
      PSD_core.WT.StatusGUI2 = string.Empty;
      GUI_Show_Progress = null;
    }

    #region --- COPY PLSD1P SYSTEM SD-CARD

    /// <summary>
    /// State machine for copying the device system to an SD card. Each call handles the dialog's
    /// current state once, then moves it on with STATE_SetTo or keeps it with STATE_RemainState.
    /// Two confirmation screens lead to DoAction10, which checks the device and starts the copy.
    /// DoActionCopying then polls progress and file status until the copy is done, and error states
    /// wait for Cancel.
    /// </summary>
    public void DO__CloneDrive2SDcard( frmCopySD theDlg ) {
      if (theDlg.TheState == frmCopySD.eCopy2SDState.Init00) {
        theDlg.GUI_LoadImage( "sdcard" );
        theDlg.txtBox.Text = string.Format( "{0}ATTENTION:{0}{0}Please insert empty and unlocked SD-card into PSD device slot C11{0}{0}Setup mode will be activated !{0}{0}SD-card will be formated !{0}{0}All data will be lost if SD-card is not empty{0}{0}This function will not work if one of the PSD axes is powered !{0}{0}If you want to proceed push [Go to next step] button {0}{0}or cancel this function"
        , Environment.NewLine );
        theDlg.txtBox.ReadOnly = true;
        theDlg.btnStart.Text = "Go to next step";
        theDlg.LOG.AppendLine( "Start copy PSD to SD-card" );
        theDlg.TopMost = true;
        // Init00 only prepares the dialog text and buttons, then moves straight on to Init01.
        theDlg.STATE_SetTo( frmCopySD.eCopy2SDState.Init01 );
      }
      else if (theDlg.TheState == frmCopySD.eCopy2SDState.Init01) {
        // Init01 and WaitStart05 both wait for the user: Cancel goes to CloseDialog99, Next
        // advances, and anything else keeps the state.
        if (theDlg.doCancel) {
          theDlg.STATE_SetTo( frmCopySD.eCopy2SDState.CloseDialog99 );
        }
        else if (theDlg.doNext) {
          theDlg.STATE_SetTo( frmCopySD.eCopy2SDState.Init02 );
        }
        else theDlg.STATE_RemainState();
      }
      else if (theDlg.TheState == frmCopySD.eCopy2SDState.Init02) {
        if (theDlg.doCancel) {
          theDlg.STATE_SetTo( frmCopySD.eCopy2SDState.CloseDialog99 );
        }
        else {
          // Init02 only replaces the text with the setup-mode warning; WaitStart05 then waits for
          // the final press.
          theDlg.txtBox.Text = string.Format( "{0}W A R N I N G:{0}{0}Next Step activates setup mode{0}{0}and start copy procedure{0}{0}In setup mode axis will stop current motion{0}and will not react to external motion & control command,{0}field-bus process data will not be received (no object update){0}field-bus acyclic write access is forbidden.{0}{0}Last change to cancel the function !", Environment.NewLine );
          theDlg.btnStart.Text = "Enable setup mode and Start copy procedure !";
          theDlg.STATE_SetTo( frmCopySD.eCopy2SDState.WaitStart05 );
        }
      }
      else if (theDlg.TheState == frmCopySD.eCopy2SDState.WaitStart05) {
        if (theDlg.doCancel) {
          theDlg.STATE_SetTo( frmCopySD.eCopy2SDState.CloseDialog99 );
        }
        else if (theDlg.doNext) {
          // Both buttons are disabled before the action starts, so the copy can't be cancelled or
          // started twice. The link is dropped so DoAction10 starts with a fresh connection.
          theDlg.btnCancel.Enabled = false;
          theDlg.btnStart.Enabled = false;
          TCP.SRV_DisConnect(); // if plc is running
          theDlg.STATE_SetTo( frmCopySD.eCopy2SDState.DoAction10 );
        }
        else theDlg.STATE_RemainState();
      }
      else if (theDlg.TheState == frmCopySD.eCopy2SDState.DoAction10) {
        int errcnt = 0;// count errors
        // Connects with a 3000 ms ping; failure reports the device as not responding.
        if (!TCP.SRV_ConnectWithPing(3000)) {
          theDlg.STATE_SetTo( frmCopySD.eCopy2SDState.ActionERR_DeviceNotResponding );
          theDlg.GUI_ShowError( "PSD not responding !!" );
          theDlg.txtBox.Text = string.Format( "{0}{0}{0}{0}  PSD not responding !!", Environment.NewLine );
        }
        else {
          PSD_Tcp_UL_OnlineDeviceIdenfication odi = new PSD_Tcp_UL_OnlineDeviceIdenfication( this );
          // A fresh identification feeds the checks that follow, in this order: valid data, no
          // axis powered, firmware at least 0x010501, card present, card not write-protected. The
          // first failing check picks the error state.
          settings.theCfgCore.thePSD.Device.Online = odi.DO_OnlineDeviceIdentification( false );
          if (!settings.theCfgCore.thePSD.Device.Online.ODI_DataValid) {
            theDlg.STATE_SetTo( frmCopySD.eCopy2SDState.ActionERR_DeviceNotResponding );
            theDlg.GUI_ShowError( "PSD not responding !!" );
            theDlg.txtBox.Text = string.Format( "{0}{0}{0}{0}  Invalid device identification !!", Environment.NewLine );
          }
          else if (settings.theCfgCore.thePSD.Device.Online.PSD_IsPowered) {
            theDlg.STATE_SetTo( frmCopySD.eCopy2SDState.ActionERR_DevicePowered );
            theDlg.GUI_ShowError( "PSD a least one axis is powered, function will be canceled !!" );
            theDlg.txtBox.Text = string.Format( "{0}{0}{0}{0}  PSD a least one axis is powered !!", Environment.NewLine );
          }
          else if (settings.theCfgCore.thePSD.Device.Online.FW_Version < 0x01_05_01) {
            theDlg.STATE_SetTo( frmCopySD.eCopy2SDState.ActionERR_FirmwareTooOld );
            theDlg.GUI_ShowError( "PSD firmware too old" );
            theDlg.txtBox.Text = string.Format( "{0}{0}{0}{0} PSD firmware v{1} too old, function not supported !!", Environment.NewLine, settings.theCfgCore.thePSD.Device.Online.FW_VersionSTR );
          }
          else if (!settings.theCfgCore.thePSD.Device.Online.SdCardAvailable) {
            theDlg.STATE_SetTo( frmCopySD.eCopy2SDState.ActionERR_SDcardNotPresent );
            theDlg.GUI_ShowError( "SDcard not Present" );
            theDlg.txtBox.Text = string.Format( "{0}{0}{0}{0}  NO SD-card in slot C11!!", Environment.NewLine );
            theDlg.GUI_LoadImage( "noSdcard" );
          }
          else if (settings.theCfgCore.thePSD.Device.Online.SDcard_IsWriteProtected) {
            theDlg.STATE_SetTo( frmCopySD.eCopy2SDState.ActionERR_SDcardisWrProtected );
            theDlg.GUI_ShowError( "SDcard is write protected" );
            theDlg.txtBox.Text = string.Format( "{0}{0}{0}{0}  SDcard is write protected !", Environment.NewLine );
            theDlg.GUI_LoadImage( "noSdcard" );
          }
          else {
            if (!TCP_EnableSetupMode( true )) {
            }

            theDlg.progressBar.Visible = true;
            theDlg.progressBar.Value = 1;
            // The bar's range is 0x40000000. During copying, the progress value read from 0x205E.4
            // is put into it directly.
            theDlg.progressBar.Maximum = 0x40000000;
            theDlg.GUI_ShowStatus( "Copy files to SD-card ...", Color.Yellow );
            theDlg.LOG.AppendLine( string.Format( " -> {0}", PSD_core.DateTime_GetNowString() ) );
            theDlg.LOG.AppendLine( string.Format( " user:    {0}", Environment.UserName ) );
            theDlg.LOG.AppendLine( string.Format( " machine: {0}", Environment.MachineName ) );
            theDlg.txtBox.Text = string.Format( "{0}{0}{0}{0}  copying  . . .", Environment.NewLine );

            // The copy uses the file-system object. 'MemCard' goes to 0x205E.5 with a 10 s
            // timeout, 0x205E.4 is read as the starting progress value, and command 15 to 0x205E.2
            // with a 20 s timeout starts the copy. Each failed write is logged and counted.
            if (!TCP_DoWrObj( 0x205E, 5, "MemCard", 10000 )) {
              theDlg.LOG.AppendLine( settings.LastWrObj.WrObjStr );
              errcnt++;
            }
            PSD_Tcp_Do_RdObjCmd rdcrc = TCP_DoRdObj( 0x205E, 4 );
            if (rdcrc.AnswerIsValid) {
              // The starting progress value is kept in progressU32_alt; during copying the current
              // value goes to progressU32_neu.
              theDlg.progressU32_alt = (uint)rdcrc.TheObj.Value;
            }

            if (!TCP_DoWrObj( 0x205E, 2, "15", 20000 )) { // start
              theDlg.LOG.AppendLine( settings.LastWrObj.WrObjStr );
              theDlg.LOG.AppendLine( settings.LastWrObj.ErrorMessage );
              theDlg.LOG.AppendLine( "" );
              errcnt++;
            }

            // The stopwatch starts and copying begins only when no write failed; otherwise the
            // state becomes ActionERR_START.
            if (errcnt == 0) {
              theDlg.TheWatch.Start();
              theDlg.STATE_SetTo( frmCopySD.eCopy2SDState.DoActionCopying );
            }
            else {
              theDlg.GUI_ShowError( "Start command failed" );
              theDlg.STATE_SetTo( frmCopySD.eCopy2SDState.ActionERR_START );
            }
          }
        }
      }
      else if (theDlg.TheState == frmCopySD.eCopy2SDState.DoActionCopying) {
        // Each pass reads the progress from 0x205E.4; a failed read ends in ActionERR_Copying.
        PSD_Tcp_Do_RdObjCmd rdcrc = TCP_DoRdObj( 0x205E, 4 );
        if (!rdcrc.AnswerIsValid) {
          theDlg.GUI_ShowError( "reading status .." );
          theDlg.STATE_SetTo( frmCopySD.eCopy2SDState.ActionERR_Copying );
        }
        else {
          theDlg.progressU32_neu = (uint)rdcrc.TheObj.Value;
          try {
            // Going through the string turns a value above int.MaxValue into an exception, which
            // is only logged.
            theDlg.progressBar.Value = int.Parse( theDlg.progressU32_neu.ToString() );
          }
          catch (Exception e) { theDlg.LOG.AppendLine( e.Message ); }

          if (theDlg.CopyBreak) {
            theDlg.GUI_ShowError( "User break .." );
            theDlg.STATE_SetTo( frmCopySD.eCopy2SDState.ActionERR_UserBreak );
          }
          // Completion needs two ready reads 2 s apart. A not-ready status at either point keeps
          // the state for the next pass.
          Settings.LastUDS = TCP_DoRdFileStatus();
          if (!Settings.LastUDS.FS_Ready) {
            theDlg.STATE_RemainState();
          }
          else {
            PSD_core.PRC_Sleep( 2000 );
            settings.LastUDS = TCP_DoRdFileStatus();
            if (!settings.LastUDS.FS_Ready) {
              theDlg.STATE_RemainState();
            }
            else {
              theDlg.TheWatch.Stop();
              // Ready without success fails only when ErrorNo is above 0. Ready with ErrorNo 0
              // counts as success, and setup mode is switched off before ActionOK40.
              if (!settings.LastUDS.FS_Success) {
                if (settings.LastUDS.ErrorNo > 0) {
                  theDlg.ERRNo = settings.LastUDS.ErrorNo;
                  theDlg.ERRtext = settings.LastUDS.GetErrorStr();
                  theDlg.GUI_ShowError( string.Format( " Copy failed: ERROR 0x{0} {1}", settings.LastUDS.ErrorNo.ToString( "X2" ), settings.LastUDS.GetErrorStr() ) );
                  theDlg.STATE_SetTo( frmCopySD.eCopy2SDState.ActionERR_Copying );
                  return;
                }
              }
              if (!TCP_EnableSetupMode( false )) {
              }
              theDlg.GUI_ResetStatus();
              theDlg.LOG.AppendLine( "Successfully copied" );
              theDlg.STATE_SetTo( frmCopySD.eCopy2SDState.ActionOK40 );
            }
          }
        }
      }
      else if (theDlg.TheState == frmCopySD.eCopy2SDState.ActionOK40) {
        theDlg.txtBox.BackColor = Color.LightGreen;
        theDlg.progressBar.Visible = false;
        theDlg.btnCancel.Enabled = true;
        theDlg.btnStart.Text = "";
        theDlg.btnCancel.Text = "Close";
        theDlg.GUI_ShowStatus( " Successful ! ", Color.LightGreen );
        theDlg.txtBox.Text = string.Format( "{0}{0}{0} Copy files from PSD to SDcard{0}{0} successfully finished 1", Environment.NewLine );
        // ActionOK40 shows the success screen once and passes to ActionOK41, which only waits for
        // Close.
        theDlg.STATE_SetTo( frmCopySD.eCopy2SDState.ActionOK41 );
      }
      else if (theDlg.TheState == frmCopySD.eCopy2SDState.ActionOK41) {
        if (theDlg.doCancel) {
          theDlg.STATE_SetTo( frmCopySD.eCopy2SDState.CloseDialog99 );
        }
        else theDlg.STATE_RemainState();
      }

      else if (theDlg.STATE_isError) {
        // Any error state, as reported by STATE_isError, only waits for Cancel to close the
        // dialog.
        if (theDlg.doCancel) {
          theDlg.STATE_SetTo( frmCopySD.eCopy2SDState.CloseDialog99 );
        }
        else theDlg.STATE_RemainState();
      }
    }
    #endregion

    /// <summary>
    /// Sets or clears bit 0x2000 of 0x2508.1 and writes only when that bit has to change. Setting
    /// with 0x0001 writes 8193 (0x2001); clearing with 0x2005 writes 5. The value read and any
    /// value written are mirrored into SCI_Control. While an optimization is active, calls not
    /// coming from it only post WIDDEVMODE_ON or WIDDEVMODE_OFF to the opt view and return.
    /// </summary>
    public void TCP_SetDevMode( bool set, bool fromopt ) {
      if (TCP_Optimization_Is_Active) {
        if (!fromopt) { // not fromopt cmd - we can't driver socket simulataneously to optview
          if (set) {
            Settings.theOptView.ActualStatus.actCmdId = eExecuteCmds.WIDDEVMODE_ON;
          }
          else {
            Settings.theOptView.ActualStatus.actCmdId = eExecuteCmds.WIDDEVMODE_OFF;
          }
          return;
        }
      }
      ushort c = 0;
      UInt32 nc = 0;
      bool sendframe = false;
      PSD_Tcp_Do_RdObjCmd answ = TCP_DoRdObj( 0x2508, 1 );
      if (answ.AnswerIsValid) {
        try {
          c = (ushort)answ.TheObj.Value;
          try {
            // Errors while mirroring the read value are ignored, so the bit change still goes
            // ahead.
            Settings.theCfgCore.thePSDdevice.Online.SCI_Control = c;
          }
          catch { }
          if (set) {
            if ((c & 0x2000) != 0x2000) {
              nc = (ushort)(c | 0x2000);
              sendframe = true;
            }
            else {
              Debug.WriteLine( "  # DevMode is ON !" );
            }
          }
          else {
            if ((c & 0x2000) == 0x2000) {
              // 0xDFFF clears exactly bit 0x2000 and keeps the other fifteen bits.
              nc = (ushort)(c & 0xDFFF);
              sendframe = true;
            }
            else {
              Debug.WriteLine( "  # DevMode is OFF !" );
            }
          }
          if (sendframe) {
            // The new word is sent as decimal text and mirrored only after a valid answer.
            PSD_Tcp_Do_WrObjCmd a2 = TCP_DoWrObj( 0x2508, 1, nc.ToString() );
            if (a2.AnswerIsValid) {
              Settings.theCfgCore.thePSDdevice.Online.SCI_Control = (ushort)nc;
              if (set) {
                Debug.WriteLine( "  # DevMode set ON !" );
              }
              else {
                Debug.WriteLine( "  # DevMode set OFF !" );
              }
            }
          }
        }
        catch (Exception e) {
          Debug.WriteLine( e.Message );
        }
      }
    }


    #region --- TCP LIB settings tcp interface

    public string TCP_GetEndpointInfo() {
      // Formats address, port and receive timeout as 'address: port - timeoutms'.
      return string.Format( "{0}: {1} - {2}ms",
        TCP.SRV_EndPoint.Address.ToString(),
        TCP.SRV_EndPoint.Port.ToString(),
        TCP.SRV_ReceiveTimeOut.ToString() );
    }

    //  GUI -> TCP Lib


    public string TCP_SetEndpointData() {
      // Disconnects first so the next call connects to the new endpoint. The timeouts from
      // PSD_core are applied, IP and port are stored in the ini, and the new endpoint text is
      // returned.
      TCP.SRV_DisConnect();
      TCP.EP_Set( settings.theCfgCore.thePSD.Device.TcpSettings.Adr, settings.theCfgCore.thePSD.Device.TcpSettings.Port );
      TCP.SRV_ReceiveTimeOut = PSD_core.TCP_ReceiveTimeout;
      TCP.SRV_ConnectTimeOut = PSD_core.TCP_ConnectTimeout;
      TCP.SRV_SendTimeOut = PSD_core.TCP_SendTimeout;
      settings.PSD_ServoManager.INI_WrStr( "TCP", "IP", TCP.SRV_EndPoint.Address.ToString() );
      settings.PSD_ServoManager.INI_WrInt( "TCP", "PORT", TCP.SRV_EndPoint.Port );
      return TCP_GetEndpointInfo();
    }
    #endregion

    ////##########################################################################

    public void IPC__DoCmd( rsIPCcmd theCmd ) {
      // Entry point that the IPC server calls for each command. While an optimization is active it
      // only raises IPC_cmdAktiv, keeps the socket open and waits in 1 ms steps until the flag is
      // cleared, so another caller such as IPC_DoCmd_OPT has to run the command. Otherwise it runs
      // the command here and closes the socket afterwards.
      if (TCP_Optimization_Is_Active) {
        tcp.IPC_cmdAktiv = true;
        tcp.IPC_CloseSocket = false; // LOOP
        while (tcp.IPC_cmdAktiv) {
          Thread.Sleep( 1 );
        }
      }
      else {
        tcp.IPC_CloseSocket = true; // ONE-SHOOT
        IPC_DoCmd( theCmd );
      }
    }


    #region --- IPC INTERFACE COMMANDS

    // set from outside of core -> TCP client 
    public void IPC_DoCmd( rsIPCcmd theCmd ) {
      // Each handler returns false when CMD isn't its command, or handles it and returns true
      // through IPC_CmdClose; the first match wins. IPC_DO_VP accepts any CMD starting with 'VP'.
      if (!IPC_IsValid) return;
      tcp.IPC_cmdAktiv = true;
      tcp.IPC_cmd = theCmd;
      if (IPC_DO_RO( theCmd )) return;
      if (IPC_DO_WO( theCmd )) return;
      if (IPC_DO_VP( theCmd )) return;
      if (IPC_DO_VC( theCmd )) return;
      if (IPC_DO_WF( theCmd )) return;
      if (IPC_DO_AC( theCmd )) return;
      if (IPC_DO_SC( theCmd )) return;
      if (IPC_DO_SI( theCmd )) return;
      if (IPC_DO_ENADEV( theCmd )) return;
      if (IPC_DO_FORCECLOSE( theCmd )) return;
      IPC.DO_SetError( string.Format( "cmd {0} not supported", theCmd.CMD ) );
    }

    public void IPC_DoCmd_OPT() {
      IPC_DoCmd( IPC.ActiveCmd );
    }

    public bool IPC_DO_AC( rsIPCcmd theCmd ) {
      if (theCmd.CMD != "AC") return false;
      // Value is read from the command's ini section. The answer echoes the sent text from
      // settings.LastAsciiCmd.
      theCmd.Value = IPC.INI_RdStr( theCmd.Get_Section, "Value", "" );
      System.Diagnostics.Debug.WriteLine( string.Format( "IPC AC {0}", theCmd.Value ) );
      try {
        PSD_Tcp_Do_AsciiCmd answ = TCP_DoAsciiCmd( theCmd.Value, false );
        if (answ.AnswerIsValid) {
          IPC.DO_SetAnswer( answ.Answer, "", Settings.LastAsciiCmd.Cmd );
        }
        else {
          IPC.DO_SetError( answ.ErrorMessage );
        }
      }
      catch (Exception e) {
        System.Diagnostics.Debug.WriteLine( e.Message );
        IPC.DO_SetError( string.Format( "ex cmd {0} {1}", theCmd.CMD, e.Message ) );
      }
      return IPC_CmdClose();
    }

    public bool IPC_DO_SC( rsIPCcmd theCmd ) {
      if (theCmd.CMD != "SC") return false;
      theCmd.Value = IPC.INI_RdStr( theCmd.Get_Section, "Value", "" );
      theCmd.CMD2 = IPC.INI_RdStr( theCmd.Get_Section, "CMD2", "" );
      // Subcommands are chosen by the CMD2 prefix: SETCH for scope channels, SETSTA for status
      // entries.
      if (IPC_DO_SC_SetCHx( theCmd )) return true;
      if (IPC_DO_SC_SetSTAx( theCmd )) return true;
      IPC.DO_SetError( string.Format( "cmd {0} {1} not supported", theCmd.CMD, theCmd.CMD2 ) );
      return IPC_CmdClose();
    }

    public bool IPC_DO_SI( rsIPCcmd theCmd ) {
      if (theCmd.CMD != "SI") return false;
      theCmd.Value = IPC.INI_RdStr( theCmd.Get_Section, "Value", "" );
      theCmd.CMD2 = IPC.INI_RdStr( theCmd.Get_Section, "CMD2", "" );
      Debug.WriteLine( string.Format( "IPC SC {0} {1} ", theCmd.CMD2, theCmd.Value ) );
      if (IPC_DO_SI_DoCMD( theCmd )) return true;
      IPC.DO_SetError( string.Format( "cmd {0} {1} not supported", theCmd.CMD, theCmd.CMD2 ) );
      return IPC_CmdClose();
    }

    public bool IPC_DO_ENADEV( rsIPCcmd theCmd ) {
      if (theCmd.CMD != "ENADEV") return false;
      theCmd.Value = IPC.INI_RdStr( theCmd.Get_Section, "Value", "" );
      theCmd.CMD2 = IPC.INI_RdStr( theCmd.Get_Section, "CMD2", "" );
      Debug.WriteLine( string.Format( "IPC ENADEV {0} {1} ", theCmd.CMD2, theCmd.Value ) );
      // Only the exact text 'True' (bool.TrueString) turns dev mode on. Anything else, including
      // 'true', turns it off.
      TCP_SetDevMode( theCmd.Value == bool.TrueString, false );
      return IPC_CmdClose();
    }


    public bool IPC_DO_FORCECLOSE( rsIPCcmd theCmd ) {
      // Only closes: clears the active flag and drops the socket in one-shot mode.
      if (theCmd.CMD != "FORCECLOSE") return false;
      return IPC_CmdClose();
    }



    public bool IPC_DO_SC_SetCHx( rsIPCcmd theCmd ) {
      // Allowed only while the scope is off. The channel number follows 'SETCH', so 'SETCH3' sets
      // channel 3. Numbers outside 1 to 4 are ignored but still answered 'OK', and a non-number
      // answers with the parse error.
      if (!theCmd.CMD2.StartsWith( "SETCH" )) return false;
      // Idx and SIdx come from the same ini section as Value and default to 0.
      theCmd.Idx = IPC.INI_RdInt( theCmd.Get_Section, "Idx", 0 );
      theCmd.SIdx = IPC.INI_RdInt( theCmd.Get_Section, "SIdx", 0 );
      int chno = 0;
      if (settings.theOptView.TheScope.Settings.SCOPE_StateIsOff) {
        try {
          chno = int.Parse( theCmd.CMD2.Substring( 5 ) );
          if ((chno > 0) && (chno < 5)) {
            settings.theOptView.TheScope.Settings.CHx( chno ).SetSourceObj( theCmd.Idx, theCmd.SIdx, theCmd.Value );
            settings.theOptView.TheScope.TheChannelView.GUI_SetCHxNameInfo( chno, settings.theOptView.TheScope.Settings.CHx( chno ).ObjNameInfo( true ) );
          }
          IPC.DO_SetAnswer( "OK", "" );
        }
        catch (Exception e) {
          IPC.DO_SetError( string.Format( "cmd {0} {1}: {2}", theCmd.CMD, theCmd.CMD2, e.Message ) );
        }
      }
      else {
        IPC.DO_SetError( "Not allowed during running scope !" );
      }

      return IPC_CmdClose();
    }

    public bool IPC_DO_SC_SetSTAx( rsIPCcmd theCmd ) {
      // 'SETSTA12' sets status entry 12. Entries 0 to 20 are used; others are answered 'OK'
      // without any change. The object is packed as Idx*1000+SIdx in decimal, not with the *256
      // packing used elsewhere, so Idx 0x3400 (13312) with SIdx 2 gives 13312002.
      if (!theCmd.CMD2.StartsWith( "SETSTA" )) return false;
      theCmd.Idx = IPC.INI_RdInt( theCmd.Get_Section, "Idx", 0 );
      theCmd.SIdx = IPC.INI_RdInt( theCmd.Get_Section, "SIdx", 0 );
      int no = 0;
      try {
        no = int.Parse( theCmd.CMD2.Substring( 6 ) );
        if ((no >= 0) && (no <= 20)) {
          int idxsidx = (theCmd.Idx * 1000) + theCmd.SIdx;
          settings.theOptView.TheStatusView.STATUS_SetParameter( no, idxsidx, theCmd.Value );
        }
        IPC.DO_SetAnswer( "OK", "" );
      }
      catch (Exception e) {
        IPC.DO_SetError( string.Format( "cmd {0} {1}: {2}", theCmd.CMD, theCmd.CMD2, e.Message ) );
      }
      return IPC_CmdClose();
    }

    public bool IPC_DO_SI_DoCMD( rsIPCcmd theCmd ) {
      bool cmdNotSupported = true;
      // OBJDIRCSV is the only subcommand handled; it answers with the project's object directory
      // CSV path.
      if (theCmd.CMD2 == "OBJDIRCSV") {
        cmdNotSupported = false;
        IPC.DO_SetAnswer( settings.TheProject.pathObjDirCsvFile, "" );
      }
      if (cmdNotSupported) {
        IPC.DO_SetError( "Command not supported SI." + theCmd.CMD2 );
      }
      return IPC_CmdClose();
    }

    /// <summary>
    /// Reads Idx.SIdx, where Idx must be at least 0x1000, and answers the value plus the raw bytes
    /// as hyphenated hex such as '0A-00-00-00'. The value is converted to user units unless the
    /// object has no active user unit or is a jerk flag. The conversion reads settings.LastRdObj,
    /// which is this read.
    /// </summary>
    public bool IPC_DO_RO( rsIPCcmd theCmd ) {
      if (theCmd.CMD != "RO") return false;
      theCmd.Idx = IPC.INI_RdInt( theCmd.Get_Section, "Idx", 0 );
      theCmd.SIdx = IPC.INI_RdInt( theCmd.Get_Section, "SIdx", 0 );
      if ((theCmd.Idx >= 0x1000)) {
        try {
          PSD_Tcp_Do_RdObjCmd answ = TCP_DoRdObj( theCmd.Idx, theCmd.SIdx );
          if (answ.AnswerIsValid) {  // unterdrücken der US für Flags object anwenden
            if (answ.TheObj.UU_IsNotActive) {
              IPC.DO_SetAnswer( answ.Answer, BitConverter.ToString( answ.AnswerBin ) );
            }
            else {
              if (answ.TheObj.UU_IsJerkFlag) {
                IPC.DO_SetAnswer( answ.Answer, BitConverter.ToString( answ.AnswerBin ) );
              }
              else {
                IPC.DO_SetAnswer( UU_CalcUserUnit( Settings.theOptView.ActualStatus, answ.Answer ), BitConverter.ToString( answ.AnswerBin ),
                  Settings.theOptView.ActualStatus.Axis_UserUnit( answ.TheObj.Index ).Get_UserUnit( Settings.theOptView.ActualStatus.Show_UserUnit, answ.TheObj.UU_GetUserUnitType ) );
              }
            }
            IPC.DO_SetLastTcpCmd( true, Settings.LastRdObj.LogStr );
          }
          else {
            IPC.DO_SetError( answ.ErrorMessage );
          }
          IPC.DO_SetLastTcpCmd( true, Settings.LastRdObj.LogStr );
        }
        catch (Exception e) {
          IPC.DO_SetError( string.Format( "ex cmd {0} {1}", theCmd.CMD, e.Message ) );
        }
      }
      else {
        IPC.DO_SetError( string.Format( "Invalid cmd {0} {1}", theCmd.CMD, theCmd.Idx ) );
      }
      return IPC_CmdClose();
    }

    public bool IPC_DO_WO( rsIPCcmd theCmd ) {
      if (theCmd.CMD != "WO") return false;
      theCmd.Idx = IPC.INI_RdInt( theCmd.Get_Section, "Idx", 0 );
      theCmd.SIdx = IPC.INI_RdInt( theCmd.Get_Section, "SIdx", 0 );
      string value = IPC.INI_RdStr( theCmd.Get_Section, "Value", "" );
      // A value wrapped in single quotes loses them: 'abc' becomes abc.
      if (value.StartsWith( "'" ) && value.EndsWith( "'" )) {
        value = value.Substring( 1, value.Length - 2 );
      }
      theCmd.Value = value;
      if ((theCmd.Idx >= 0x1000)) {
        try {
          // With an optimization present, the write goes through TCP_WR_UUObj, and the value is
          // read back and converted as in RO. Without one, a plain write is answered 'OK' with the
          // reply bytes, and a readback is stored through DO_SetAnswer_RD.
          if (Settings.theOptimization != null) {
            if (Settings.theOptimization.TCP_WR_UUObj( theCmd.Idx, theCmd.SIdx, theCmd.Value )) {
              IPC.DO_SetAnswer( "OK", BitConverter.ToString( Settings.LastWrObj.ReceiveData ), Settings.LastWrObj.LogStr );
              IPC.DO_SetLastTcpCmd( false, Settings.LastWrObj.LogStr );
              PSD_Tcp_Do_RdObjCmd rdObj = TCP_DoRdObj( theCmd.Idx, theCmd.SIdx );
              if (rdObj.AnswerIsValid) {
                if (rdObj.TheObj.UU_IsNotActive) {
                  IPC.DO_SetAnswer( rdObj.Answer, BitConverter.ToString( rdObj.AnswerBin ) );
                }
                else {
                  if (rdObj.TheObj.UU_IsJerkFlag) {
                    IPC.DO_SetAnswer( rdObj.Answer, BitConverter.ToString( rdObj.AnswerBin ) );
                  }
                  else {
                    IPC.DO_SetAnswer( UU_CalcUserUnit( Settings.theOptView.ActualStatus, rdObj.Answer ), BitConverter.ToString( rdObj.AnswerBin ),
                      Settings.theOptView.ActualStatus.Axis_UserUnit( rdObj.TheObj.Index ).Get_UserUnit( Settings.theOptView.ActualStatus.Show_UserUnit, rdObj.TheObj.UU_GetUserUnitType ) );
                  }
                }
                IPC.DO_SetLastTcpCmd( true, Settings.LastRdObj.LogStr );
              }
              else {
                IPC.DO_SetError( rdObj.ErrorMessage );
              }
            }
            else {
              IPC.DO_SetError( Settings.LastWrObj.ErrorMessage );
            }
          }
          else {
            TCP_DoWrObj( theCmd.Idx, theCmd.SIdx, theCmd.Value );
            IPC.DO_SetLastTcpCmd( false, Settings.LastWrObj.LogStr );
            if (Settings.LastWrObj.AnswerError) {
              IPC.DO_SetError( Settings.LastWrObj.ErrorMessage );
            }
            else {
              IPC.DO_SetAnswer( "OK", BitConverter.ToString( Settings.LastWrObj.ReceiveData ), "" );
              PSD_Tcp_Do_RdObjCmd rdOa = TCP_DoRdObj( theCmd.Idx, theCmd.SIdx );
              if (rdOa.AnswerIsValid) {
                IPC.DO_SetAnswer_RD( rdOa.Answer, BitConverter.ToString( rdOa.ReceiveData ) );
              }
            }
          }
        }
        catch (Exception e) {
          System.Diagnostics.Debug.WriteLine( e.Message );
          IPC.DO_SetError( string.Format( "ex cmd {0} {1}", theCmd.CMD, e.Message ) );
        }
      }
      else {
        IPC.DO_SetError( string.Format( "Invalid cmd {0} {1}", theCmd.CMD, theCmd.Idx ) );
      }
      return IPC_CmdClose();
    }

    public bool IPC_DO_WF( rsIPCcmd theCmd ) {
      if (theCmd.CMD != "WF") return false;
      // As WO: without a started optimization the core writes the flash itself.
      if (Settings.theOptimization != null ? Settings.theOptimization.TCP_PSD_Execute_WF() : TCP_DoWrFlash( false, "" )) {
        IPC.DO_SetAnswer( "IPC WF OK", "n/a", "" );
      }
      else {
        IPC.DO_SetError( "WF ERROR" );
      }
      return IPC_CmdClose();
    }

    public bool IPC_DO_VC( rsIPCcmd theCmd ) {
      if (theCmd.CMD != "VC") return false;
      if (TCP_Do_VC_ValidConfiguration()) {
        Settings.theOptView.GUI_AddLogList( "VC OK" );
        IPC.DO_SetAnswer( "IPC VC OK", "n/a", "" );
      }
      else {
        Settings.theOptView.GUI_AddLogList( "VC ERR: " + Settings.LastWrObj.ErrorMessage );
        IPC.DO_SetError( "VC ERR:" + Settings.LastWrObj.ErrorMessage );
      }
      return IPC_CmdClose();
    }

    public bool IPC_DO_VP( rsIPCcmd theCmd ) {
      if (!theCmd.CMD.StartsWith( "VP" )) return false;
      // SIdx selects the target: 0 is global, 1 to 3 are axes. Any other value sends nothing and
      // closes the command without an answer or an error.
      theCmd.SIdx = IPC.INI_RdInt( theCmd.Get_Section, "SIdx", 0 );
      if (theCmd.SIdx == 0) {
        if (TCP_DoGlobalVP()) {
          Settings.theOptView.GUI_AddLogList( "IPC globalVP OK" );
          IPC.DO_SetAnswer( "globalVP OK", str_na, "" );
        }
        else {
          Settings.theOptView.GUI_AddLogList( "globalVP ERR: " + Settings.LastWrObj.ErrorMessage );
          IPC.DO_SetError( "globalVP ERR: " + Settings.LastWrObj.ErrorMessage );
        }
      }
      if (theCmd.SIdx == 1) {
        if (TCP_DoVP( 1 )) {
          IPC.DO_SetAnswer( "IPC VP1 OK", str_na, "" );
        }
        else {
          IPC.DO_SetError( "ERR VP1" );
        }
      }
      if (theCmd.SIdx == 2) {
        if (TCP_DoVP( 2 )) {
          IPC.DO_SetAnswer( "IPC VP2 OK", str_na, "" );
        }
        else {
          IPC.DO_SetError( "ERR VP2" );
        }
      }
      if (theCmd.SIdx == 3) {
        if (TCP_DoVP( 3 )) {
          IPC.DO_SetAnswer( "IPC VP3 OK", str_na, "" );
        }
        else {
          IPC.DO_SetError( "ERR VP3" );
        }
      }
      return IPC_CmdClose();
    }

    /// <summary>
    /// Always returns true, so a matching handler stops the dispatch chain. The socket is closed
    /// only in the one-shot mode set by IPC__DoCmd.
    /// </summary>
    private bool IPC_CmdClose() { // reset IPC vC server
      tcp.IPC_cmdAktiv = false;
      if (tcp.IPC_CloseSocket) {
        tcp.SRV_DisConnect();
      }
      return true;
    }

    #endregion IPC INTERFACE COMMANDS


    ////#############################################################################################
    ////  OBJECT META DATA
    ////#############################################################################################
    public PSD_OBJ_Metadata OBJ_UpdateMetaData( PSD_OBJ_Metadata inpar ) {
      // Copies limits, default, names and the min/max flag from the lookup table. Without a
      // record, or on an error, inpar comes back unchanged.
      try {
        PSD_CodesysParameter o = GLOBAL_PSD_Get_CodesysObj( inpar.Index, inpar.SubIndex );
        if (o != null) {
          inpar.Max = o.dbMax;
          inpar.Min = o.dbMin;
          inpar.Default = o.dbDefault;
          inpar.pcName = o.dbName;
          inpar.pcVisualName = o.dbVisualName;
          inpar.FLAG_hasMinMax = o.dbObjMinMaxFlag;
        }
      }
      catch (Exception e) {
        Debug.WriteLine( e.Message );
      }
      return inpar;
    }
    ////#############################################################################################
    //#####################################  WORKER THREAD   #################################################
    ////////////////////////////////################################
    public void DO__WorkerThread( ThreadStart s ) {
      // Only one worker thread exists at a time. A second request is dropped after a debug line,
      // without running s.
      if (PSD_core.WT.WorkerThread != null) {
        Debug.WriteLine( " #ERR WTstart - again " + s.Method.Name );
        return;
      }
      int hk = Environment.TickCount;
      // The IPC server is stopped before the worker starts and restarted after it ends, so no IPC
      // command runs during the job.
      IPC_StartStopServer( false ); // W O R K E R   T H R E A D

      PSD_core.WT.WorkerThread_Name = s.Method.Name;
      Debug.WriteLine( " # WTstart: " + PSD_core.WT.WorkerThread_Name );
      // STA is the apartment Windows Forms needs, which matters because worker code such as
      // DO_UL_ParCache shows error dialogs.
      PSD_core.WT.WorkerThread = new Thread( s ); // <--!!! STA THREAD
      PSD_core.WT.WorkerThread.SetApartmentState( ApartmentState.STA );
      PSD_core.WT.WorkerThread.Start();

      // The calling thread waits here but pumps messages every 100 ms. The call is therefore
      // synchronous for callers that read results right after it.
      while (PSD_core.WT.WorkerThread.IsAlive) {
        Application.DoEvents();
        Thread.Sleep( 100 );
      }

      // Cleared only after the thread has ended, so the single-worker check stays in force for the
      // whole job.
      PSD_core.WT.WorkerThread = null;

      // The elapsed time covers the whole wait, message pumping included.
      PSD_core.WT.LastWorkerThreadTime = Environment.TickCount - hk;
      Debug.WriteLine( String.Format( "  # WTend: {0}ms", PSD_core.WT.LastWorkerThreadTime ) );
      IPC_StartStopServer( true ); // W O R K E R   T H R E A D
    }

    public bool INIT_LUT_Tables( string lutpath ) {
      bool doINIT = false;
      int ticks = Environment.TickCount;

      // Fills the lookup cache and logs the time taken. The result is false when the fill reported
      // any problem.
      if (!GLOBAL_Fill_CodesysObjCache_LUT()) {
        PSD_core.LOG_AddErrLine( " --> ERR GLOBAL_Fill_CodesysObjCache()" );
        doINIT = true;
      }
      if (doINIT) {
        Debug.WriteLine( "" );
        PSD_core.LOG_AddErrLine( " ---> INIT LUT   E R R O R !" );
        Debug.WriteLine( "" );
      }
      Debug.WriteLine( string.Format( " # INIT LUT {0}   {1} ms", PSD_core.PATH_DB_LUT, Environment.TickCount - ticks ) );
      return !doINIT;
    }

    /// <summary>
    /// Rebuilds the lookup dictionary from lutDBObj.psd in PATH_DB_LUT; an absent file or fewer
    /// than 3 lines returns false with an empty dictionary. Lines with at most 3 fields are
    /// skipped. Any other line needs at least 41 fields, since columns up to 40 are read
    /// unconditionally and 41 to 43 are optional. A line that throws, including a duplicate key in
    /// Add, marks failure while the rest still loads. Only records with IndexSubIndex above 1000
    /// are stored.
    /// </summary>
    public bool GLOBAL_Fill_CodesysObjCache_LUT() {
      bool fail = false;
      GLOBAL_PSD_CodesysObjDBCache = new Dictionary<int, PSD_CodesysParameter>();
      string filename = Path.Combine( PSD_core.PATH_DB_LUT, "lutDBObj.psd" );
      if (!File.Exists( filename )) {
        Debug.WriteLine( "ERR: File not found " + filename );
        return false;
      }
      string[] lines = File.ReadAllLines( filename );

      if (lines.Length < 3) {
        Debug.WriteLine( "ERR: no records in file" );
        return false;
      }

      foreach (string line in lines) {
        string[] values = line.Split( ';' ); // ID-db;Index-db;SubIndex-db;Name-db;FName-db;Description-db;FunctionalId-db;Default-db;Min-db;Max-db;UnitId-db;RawDataType-db;IsCodesysPar-db
        if (values.Length > 3) { // hier können auch leere Zeilen vorhanden sein
          try {
            PSD_CodesysParameter popd = new PSD_CodesysParameter();
            popd.dbID = PSD_core.LUT_ParseUInt( values[ 0 ] );
            popd.dbIndex = PSD_core.LUT_ParseInt( values[ 1 ] );
            popd.dbSubindex = PSD_core.LUT_ParseInt( values[ 2 ] );
            popd.dbVisualName = values[ 3 ];
            popd.dbName = values[ 4 ];
            popd.dbDescription = values[ 5 ];
            popd.dbFName = values[ 6 ];
            popd.dbFunctionalID = PSD_core.LUT_ParseInt( values[ 10 ] );
            popd.dbDefault = values[ 11 ];
            popd.dbMin = values[ 12 ];
            popd.dbMax = values[ 13 ];
            popd.dbUnitID = PSD_core.LUT_ParseInt( values[ 14 ] );
            popd.dbRawDataTypeID = PSD_core.LUT_ParseInt( values[ 16 ] );

            popd.dbddDownload = PSD_core.LUT_ParseBool( values[ 21 ] );
            popd.dbddFunctional = PSD_core.LUT_ParseBool( values[ 22 ] );
            popd.dbddOfflineAccess = PSD_core.LUT_ParseInt( values[ 23 ] );
            popd.dbddOnlineAccess = PSD_core.LUT_ParseInt( values[ 24 ] );
            popd.dbddChannel = values[ 25 ];
            popd.dbddFilterFlags = values[ 26 ];
            popd.dbddCustom = values[ 27 ];
            popd.dbddDefaultMapping = values[ 28 ];
            popd.dbddDataType = PSD_core.LUT_ParseInt( values[ 29 ] );
            popd.dbObjectDataAccessFlags = PSD_core.LUT_ParseInt( values[ 30 ] );
            popd.dbHeaderInfo1 = values[ 31 ];
            popd.dbHeaderInfo2 = values[ 32 ];
            popd.dbDataTypeLenght = PSD_core.LUT_ParseInt( values[ 33 ] );
            popd.dbNameSpaceSeq = PSD_core.LUT_ParseInt( values[ 34 ] );
            popd.dbRawDataName = values[ 35 ];
            popd.dbNormfactorIndex = PSD_core.LUT_ParseInt( values[ 36 ] );
            // Columns 37 to 40 are kept together as one comma-separated string.
            popd.dbLastUserInfo = string.Format( "{0},{1},{2},{3}", values[ 37 ], values[ 38 ], values[ 39 ], values[ 40 ] );
            if (values.Length > 41) {
              popd.dbUserLevel = (eObjUserlevel)PSD_core.LUT_ParseInt( values[ 41 ] );
            }
            if (values.Length > 42) {
              popd.dbTakeEffectAfter = (eObjTakeEffectAfter)PSD_core.LUT_ParseInt( values[ 42 ] );
            }
            if (values.Length > 43) {
              popd.dbScalingUserUnit = (eScalingUserUnit)PSD_core.LUT_ParseInt( values[ 43 ] );
            }
            popd.dbIsCodesysPar = PSD_core.LUT_ParseBool( values[ 18 ] );
            if (popd.IndexSubIndex > 1000) {
              GLOBAL_PSD_CodesysObjDBCache.Add( popd.IndexSubIndex, popd );
            }
          }
          catch (Exception e) {
            fail = true;
            Debug.WriteLine( filename );
            Debug.WriteLine( e.Message );
          }
        }
      }
      return !fail;
    }

    /// <summary>
    /// Before the lookup, copied object ranges are mapped back to the stored range: 0x4000–0x4FFF
    /// down by 0x1000, 0x5000–0x5FFF by 0x2000, 0x6800–0x6FFF by 0x0800 and 0x7000–0x77FF by
    /// 0x1000. For 0x4010 subindex 3 the key is 0x3010*256+3. A hit comes back as a shallow copy
    /// with its index set back to the requested one, so the cached record keeps its own index. A
    /// miss gives null.
    /// </summary>
    public PSD_CodesysParameter GLOBAL_PSD_Get_CodesysObj( int idx, int sidx ) {

      PSD_CodesysParameter answer;
      int id = idx;
      if ((idx >= 0x4000) && (idx <= 0x4fff)) id = idx - 0x1000;
      if ((idx >= 0x5000) && (idx <= 0x5fff)) id = idx - 0x2000;
      if ((idx >= 0x6800) && (idx <= 0x6fff)) id = idx - 0x0800;
      if ((idx >= 0x7000) && (idx <= 0x77ff)) id = idx - 0x1000;
      int iiss = (id * 256) + sidx;
      if (GLOBAL_PSD_CodesysObjDBCache.TryGetValue( iiss, out answer )) {
        PSD_CodesysParameter oo = null;
        oo = answer.ShallowCopy(); // copy
        if (id != idx) {
          oo.SetNewIndex( idx );
        }
        return oo;
      }
      return null;
    }

    public PSD_Object GLOBAL_PSD_GetObjFromCache( int index, int subindex ) { // Try to read object info from g_parlist  
      // Never returns null: with no cache or no match a new PSD_Object( index, subindex ) is
      // returned, so a miss can't be detected by null. The search is linear and returns the first
      // match.
      if (GLOBAL_PSD_ObjCache == null)
        return new PSD_Object( index, subindex );
      if (GLOBAL_PSD_ObjCache.Count < 0)
        return new PSD_Object( index, subindex );
      foreach (PSD_Object op in GLOBAL_PSD_ObjCache) {
        if (op.Index == index) {// zuerst index dann NUR dann SUBINDEX
          if (op.SubIndex == subindex) {
            return op;
          }
        }
      }
      return new PSD_Object( index, subindex );
    }

    public PSD_Object GLOBAL_PSD_GetObjFromCache( int idxsidx ) {
      // Same index*256+subindex split as TCP_DoRdObj( int ).
      int i = idxsidx / 256;
      int s = idxsidx - (i * 256);
      return GLOBAL_PSD_GetObjFromCache( i, s );
    }



    /// <summary>
    /// Installed as PSD_core's lookup delegate after each successful cache load.
    /// </summary>
    public PSD_Object GLOBAL_PSD_Get_PSD_Object_ObjFromCache( int index, int subindex ) {
      PSD_Object oo = GLOBAL_PSD_GetObjFromCache( index, subindex ); // temp object
      return oo;
    }


    #region --- IPC and rsScript Vbsc

    public bool IPC_IsValid { get { if (IPC == null) return false; return true; } }
    /// <summary>
    /// Creates the IPC instance at most once and returns false if one already exists. It passes the
    /// tool data path and mode flags, routes incoming commands to IPC__DoCmd, and returns whether
    /// the server thread started.
    /// </summary>
    public bool IPC_CreateInstance( string pluginCaption ) {
      if (IPC_IsValid) return false;
      IPC = new rsIPC( PSD_core.PATH_PSD_ToolData, PSD_core.PSD_Plugin_Mode_Active, PSD_core.PSD_BatchMode.IsActive, settings.theCfgCore, pluginCaption );
      IPC.TheExtProcessCmdFunction = new rsIPC.ProcessCmdExt( IPC__DoCmd );
      bool started = IPC.StartServerThread();
      return started;
    }
    public void IPC_StartStopServer( bool start ) {
      // Like the other IPC helpers, this returns quietly when no instance exists.
      if (!IPC_IsValid) return;
      if (start) {
        IPC.StartServerThread();
      }
      else {
        IPC.StopServerThread();
      }
    }
    /// <summary>
    /// Suspends or resumes the server thread itself. Exceptions, for example from a thread in an
    /// unsuitable state, are only logged.
    /// </summary>
    public void IPC_StartStopThread( bool start ) {
      if (!IPC_IsValid) return;
      if (IPC.TheThread == null) return;
      try {
        if (start) {
          IPC.TheThread.Resume();
        }
        else {
          IPC.TheThread.Suspend();
        }
      }
      catch (Exception e) {
        Debug.WriteLine( "  # IPC_StartStopThread" );
        Debug.WriteLine( e.Message );
      }
    }

    //##########################################################################
    public void IPC_DeleteInstance() {
      // Stops the server, deletes its .IPC file and drops the instance, so IPC_IsValid turns
      // false.
      if (!IPC_IsValid) return;
      IPC.StopServerThread();
      IPC.FILE_DeleteIPCFile(); // delete .IPC file
      IPC = null;
      System.Diagnostics.Debug.WriteLine( "  # IPC destroyed" );
    }

    ////##########################################################################
    public string IPC_IniFilePath {
      get {
        if (!IPC_IsValid) return "";
        return IPC.TheIniFilePath;
      }
    }
    ////##########################################################################
    public string IPC_OE_Args {
      // Builds '@ServoManager ini@IPC ini@--@device IP@'. The IPC part is empty without an
      // instance, and the IP is 'n/a' when it can't be read.
      get {
        string ipciniPath = "";
        if (IPC_IsValid)
          ipciniPath = IPC.TheIniFilePath;
        string ipadr = "n/a";
        try { ipadr = settings.theCfgCore.thePSD.Device.TcpSettings.Adr; } catch (Exception) { }
        return string.Format( "@{0}@{1}@{2}@{3}@", PSD_core.PSD_ServoManager.IniFilePath, ipciniPath, "--", ipadr );
      }
    }



    ////##########################################################################
    public string GUI_SelectNewTcpIpAdr( string usedipadr ) {
      // Returns the chosen address with '#ULCFG#' appended when the dialog's UploadCFG is set, so
      // callers get both choices in one string, or null on cancel.
      frmTcpIpSelection dlg = new frmTcpIpSelection( usedipadr );
      if (dlg.ShowDialog() == DialogResult.OK) {
        string res = dlg.GetSelectedIpAdr;
        if (dlg.UploadCFG) {
          res += "#ULCFG#";
        }
        return res;
      }
      return null;
    }
    #endregion


    ////#############################################################################################
    ////#############################################################################################
    //// UPLOAD  END
    ////#############################################################################################
    ////#############################################################################################

    ////#############################################################################################
    ////#############################################################################################
    //// OBJDIR ---- DOWNLOAD
    ////#############################################################################################
    ////#############################################################################################

    #region --- OBJDIR
    public bool OBJDIR_WriteMetaData( string pathobjdir ) {
      // The meta file sits next to the .bin file with the extension swapped.
      PSD_inifile i = new PSD_inifile( Path.ChangeExtension( pathobjdir, ".meta" ) );
      // Writes order code, fieldbus, feedback and firmware data of the online device, plus the
      // object directory counts. It always returns true.
      i.INI_WrStr( "META", "ordercode", Settings.theCfgCore.thePSDdevice.Online.PSD_OrderCode );
      i.INI_WrStr( "Fieldbus", Settings.theCfgCore.thePSDdevice.Online.FB_FieldbusStr );
      i.INI_WrStr( "Feedback", Settings.theCfgCore.thePSDdevice.Online.FBA_DeviceFeedbackType );
      i.INI_WrStr( "FwBuild", Settings.theCfgCore.thePSDdevice.Online.FW__VersionBuildStr );
      i.INI_WrStr( "Firmware", Settings.theCfgCore.thePSDdevice.Online.FW_VersionSTR );
      i.INI_WrStr( "Build", Settings.theCfgCore.thePSDdevice.Online.FW_Build.ToString() );
      i.INI_WrStr( "OD_NoOfObjs", Settings.TheProject.ObjDir.NoOfObjects.ToString() );
      i.INI_WrStr( "OD_DeviceCode", Settings.TheProject.ObjDir.DeviceCode.ToString() );
      i.INI_WrStr( "OD_DeviceVersion", Settings.TheProject.ObjDir.DeviceVersion.ToString() );
      i.INI_WrStr( "OD_FirmwareCode", Settings.TheProject.ObjDir.FirmwareCode.ToString() );
      i.INI_WrStr( "OD_FirmwareVersion", Settings.TheProject.ObjDir.FirmwareVersion.ToString( "X" ) ); // hex ausgabe
      return true;
    }

    /// <summary>
    /// Writes the object directory next to its file, with a .csv extension. The file has a metadata
    /// block of lines starting with ';;;;; ', a blank line, a column header, and one row per
    /// directory item. Values come from the item's raw data through OBJDIR_GetValue, typed by the
    /// cached object, and names look like '_0x205E.02 Name'. The file is written once at the end,
    /// so any exception returns false with nothing written.
    /// </summary>
    public bool OBJDIR_Export_to_csv( PSD_ObjDir objdir, string PSD_OrderCode, string PSD_FirmwareVersion ) {
      List<PSD_ObjDirItem> od = objdir.TheObjList;
      bool ok = true;
      string savepath = Path.ChangeExtension( objdir.FilePath, ".csv" );
      List<string> sl = new List<string>();
      string cm = ";;;;; ";
      sl.Add( string.Format( "{0}Begin MetaData v2", cm ) );
      sl.Add( string.Format( "{0} {1};{2}", cm, "Date", DateTime.Now.ToString() ) );
      sl.Add( string.Format( "{0} {1};{2}", cm, "Name", Environment.UserDomainName + "  " + Environment.UserName ) );
      sl.Add( string.Format( "{0} {1};{2}", cm, "Machine", Environment.MachineName ) );
      sl.Add( string.Format( "{0} {1};{2};{3}", cm, "Version", PSD_core.PSD_ServoManager_Version, PSD_core.PSD_ServoManager_Builddate ) );
      sl.Add( string.Format( "{0} {1};{2}", cm, "PSD OrderCode", PSD_OrderCode ) );
      sl.Add( string.Format( "{0} {1};{2}", cm, "ObjDir FW version", PSD_FirmwareVersion ) );
      sl.Add( string.Format( "{0} {1};{2}", cm, "ObjDir FW Code", objdir.FirmwareCode ) );
      sl.Add( string.Format( "{0} {1};{2}", cm, "ObjDir Device Version", objdir.DeviceVersion ) );
      sl.Add( string.Format( "{0} {1};{2}", cm, "ObjDir Device Code", objdir.DeviceCode ) );
      sl.Add( string.Format( "{0} {1};{2}", cm, "ObjDir count objects", objdir.GetNumberOfCfgObjects ) );
      sl.Add( string.Format( "{0} {1};{2}", cm, "ObjDir no of objects", objdir.NoOfObjects ) );
      sl.Add( string.Format( "{0}End MetaData", cm ) );
      sl.Add( "" );
      sl.Add( "Index;SubIndex;Datatype;Name;Value;DefaultValue;MinValue;MaxValue;AccessFlags;AxisNo" );
      try {
        PSD_Object o;
        string s;
        int ano;
        foreach (PSD_ObjDirItem op in od) {
          o = GLOBAL_PSD_GetObjFromCache( op.Index, op.SubIndex );
          ano = -1;
          if (o != null) {
            ano = PSD_core.PSD_GetAxisNo( o.Index );
            o.UploadedValue = OBJDIR_GetValue( o, op ); // setup uploadedValue
            // A value that is a single NUL character is shown as '?'.
            if (o.UploadedValue == "\0") o.UploadedValue = "?";
            s = string.Format( "{0};{1};{2};{3};{4};{5};{6};{7};{8};{9}", o.Index, o.SubIndex, o.Datatype.ToString(),
              string.Format( "_0x{0}.{1} {2}", o.Index.ToString( "X4" ), o.SubIndex.ToString( "X2" ), o.Name ) // Name
          , o.UploadedValue// Upload Value
          , o.DefaultValue, o.MinValue, o.MaxValue, PSD_core.PSD_GetFlagInfo( o ), ano );
          }
          else // unknown obj
          {
            // Rows for unknown objects have only six columns, with the item's own value string and
            // '?' as default.
            s = string.Format( "{0};{1};{2};{3};{4};{5}", op.Index, op.SubIndex, "n/a",
              string.Format( "_0x{0}.{1} {2}", op.Index.ToString( "X4" ), op.SubIndex.ToString( "X2" ), "?" ) // Name
              , op.GetValueStr // Upload Value
              , "?" );
          }
          sl.Add( s );
        }
        File.WriteAllLines( savepath, sl );
      }
      catch (Exception e) {
        Debug.WriteLine( e.Message );
        ok = false;
      }
      return ok;
    }

    /// <summary>
    /// Decodes the item's raw bytes according to the cached object's datatype with BitConverter, so
    /// byte order is the machine's: bytes 34 12 read as UINT16 give 4660 on little-endian hardware.
    /// WORD and BOOL read four bytes, DWORD eight. Too few bytes throw, which is logged and gives
    /// an empty string, as does an unmatched datatype.
    /// </summary>
    public string OBJDIR_GetValue( PSD_Object obj1, PSD_ObjDirItem obj2 ) {
      uint ttv;
      try {
        if (obj1.DataType_is_WORD) {
          ttv = BitConverter.ToUInt32( obj2.GetRawData, 0 );
          return ttv.ToString();
        }
        if (obj1.DataType_is_UINT64)
          return BitConverter.ToUInt64( obj2.GetRawData, 0 ).ToString();
        if (obj1.DataType_is_UINT32) {
          ttv = BitConverter.ToUInt32( obj2.GetRawData, 0 );
          return ttv.ToString();
        }
        if (obj1.DataType_is_UINT16)
          return BitConverter.ToUInt16( obj2.GetRawData, 0 ).ToString();
        if (obj1.DataType_is_UINT8) {
          byte b = obj2.GetRawData [ 0 ];
          return b.ToString();
        }
        if (obj1.DataType_is_DWORD)
          return BitConverter.ToUInt64( obj2.GetRawData, 0 ).ToString();
        if (obj1.DataType_is_INT32)
          return BitConverter.ToInt32( obj2.GetRawData, 0 ).ToString();
        if (obj1.DataType_is_DOUBLE)
          return BitConverter.ToDouble( obj2.GetRawData, 0 ).ToString();
        if (obj1.DataType_is_FLOAT)
          return BitConverter.ToSingle( obj2.GetRawData, 0 ).ToString();
        if (obj1.DataType_is_INT16)
          return BitConverter.ToInt16( obj2.GetRawData, 0 ).ToString();
        if (obj1.DataType_is_INT8)
          return ((sbyte)obj2.GetRawData [ 0 ]).ToString();
        if (obj1.DataType_is_BOOL) {
          ttv = BitConverter.ToUInt32( obj2.GetRawData, 0 );
          return ttv.ToString();
        }
        if (obj1.DataType_is_1BYTE) {
          byte b = obj2.GetRawData [ 0 ];
          return b.ToString();
        }
        if (obj1.DataType_is_INT64)
          return BitConverter.ToInt64( obj2.GetRawData, 0 ).ToString();
        // V_STRING decodes all raw bytes as UTF-8, and O_STRING is shown as hyphenated hex.
        if (obj1.DataType_is_V_STRING)
          return System.Text.Encoding.UTF8.GetString( obj2.GetRawData, 0, obj2.GetRawData.Length );
        if (obj1.DataType_is_O_STRING)
          return BitConverter.ToString( obj2.GetRawData );
        if (obj1.DataType_is_BOOLU8)
          return obj2.GetRawData [ 0 ].ToString();
      }
      catch (Exception e) {
        Debug.WriteLine( e.Message );
        Debug.WriteLine( "ERROR: " + obj1.Name + "=" + obj2.GetValueStr );
      }
      return "";
    }

    #endregion


  }
}
