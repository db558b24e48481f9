/*
 * One parameter record that combines its database fields, data-dictionary fields, mapping
 * attributes and texts. Its identity comes from index and subindex in three encodings:
 * IndexSubIndex shifts the index by 8 bits, dbCodesysID by 16 bits, and SetNewIndex stores
 * 0x1000000 plus the 8-bit form in dbID. The object access flags are bits of one long, which the
 * bool properties read and write through ObjFlags and SetObjFlags. The constructor only runs
 * ResetToDefaultValues, and ShallowCopy duplicates the record field by field.
 */
using System;

namespace LormeVel
{
  public class PSD_CodesysParameter
  {
    uint db_Id;                 // Parameter in data base 
    int db_Index;               // Codesys Parameter index
    int db_SubIndex;            // Codesys Parameter subindex
    string db_Min;
    string db_Max;
    string db_Default;
    int db_FunctionalID;
    int db_RawDataTypeID;
    int db_NormFactorIndex;
    string db_RawDataName;
    int db_UnitID;              // ID "out of raw data", ID of the string
    int db_DataTypeLength;      // in byte
    // data dictionary part 
    long db_ObjectDataAccessFlags;
    bool db_ddDownload;
    bool db_ddAlwaysMapping;         // parameter is an AsyncPP object -> always needed in designer
    bool db_ddFunctional;
    int db_ddOnlineAccess;
    int db_ddOfflineAccess;
    string db_ddChannel;
    // end data dictionary
    string db_ddFilterFlags;
    string db_ddCustom;
    string db_ddDefaultMapping;
    int db_ddDatatype;             // deklared DataType maybe redundant
    string db_VisualName;          // limited size from ddVarname
    string db_Name;                // from ddCanName
    string db_FName;               // name in the code, mapped by prefix
    string db_Description;         // from ddName
    string db_HeaderInfo1;         // used for "EEP_xxx_yyy_header[zzz]" + modification     
    string db_HeaderInfo2;         // used for "PSD_ParameterList_xx[yyy]" + modification  
    string db_LastUserInfo;        // redundant
    eObjUserlevel db_UserLevel;
    eObjTakeEffectAfter db_TakeEffectAfter;
    bool db_IsCodesyPar;
    bool at_Attributes_createDownloadStructure;
    bool at_Attributes_createInHostConnector;
    bool at_Attributes_createInChildConnector;
    bool at_Attributes_onlineparameter;         
    bool at_Attributes_noManualAddress;
    bool at_Attributes_logicalParameter;
    bool at_Attributes_mapOnlyNew;
    ulong at_Attributes_mapSize;
    ulong at_Attributes_mapOffset;
    // text from text file
    string tx_Default;   // on temp file only -> don't use
    string tx_Name;
    string tx_Description;
    string tx_Unit;
    string tx_FilterFlags;
    string tx_Custom;
    string tx_DefaultMapping;
    eScalingUserUnit db_ScalingUserUnits;
    bool db_StatusConvertError;
    public bool db_ParameterChanged;

    /// <summary>
    /// The setter stores the value as given; only SetNewIndex derives this id from index and
    /// subindex.
    /// </summary>
    public uint dbID          { get { return this.db_Id; }    set { this.db_Id = value; } } // * 256 + SubIn
    public int  dbIndex       { get { return this.db_Index; } set { this.db_Index = value; } }
    public int  dbSubindex    { get { return this.db_SubIndex; } set { this.db_SubIndex = value; } }
    /// <summary>
    /// Index in the upper part, subindex in the low 8 bits; e.g. index 0x2010, subindex 3 gives
    /// 0x201003.
    /// </summary>
    public int IndexSubIndex  { get { return (this.db_Index*256 + this.db_SubIndex); } }
    /// <summary>
    /// Subindex in the low 16 bits; e.g. index 0x2010, subindex 3 gives 0x20100003, and a subindex
    /// above 0xFFFF would run into the index bits.
    /// </summary>
    public uint dbCodesysID   { get { return (uint) (this.db_Index*0x10000 + this.db_SubIndex); } } 
    public string dbMin       { get { return this.db_Min; } set { this.db_Min = value; } }
    public string dbMax       { get { return this.db_Max; } set { this.db_Max = value; } }
    public string dbDefault   { get { return this.db_Default; } set { this.db_Default = value; } }
    /// <summary>
    /// Falls back to dbName when the trimmed visual name is empty, so both names must be non-null.
    /// </summary>
    public string VisualName  { get { if (dbVisualName.Trim() == "") return dbName;
                                      else return dbVisualName; } }
    /// <summary>
    /// Getters trim and setters store the raw value; Trim throws while the field is still null, and
    /// the constructor never sets it.
    /// </summary>
    public string dbVisualName { get { return this.db_VisualName.Trim(); } set { this.db_VisualName = value; } }
    public string dbName      { get { return this.db_Name.Trim(); } set { this.db_Name = value; } }
    public string dbFName     { get { return this.db_FName; } set { this.db_FName = value; } }
    public string dbDescription  { get { return this.db_Description; } set { this.db_Description = value; } }
    public int dbFunctionalID { get { return this.db_FunctionalID; } set { this.db_FunctionalID = value; } }
    public int dbRawDataTypeID { get { return this.db_RawDataTypeID; } set { this.db_RawDataTypeID = value; } }
    public string dbRawDataName { get { return this.db_RawDataName; } set { this.db_RawDataName = value; } }
    public int dbNormfactorIndex { get { return this.db_NormFactorIndex; } set { this.db_NormFactorIndex = value; } }
    public int dbUnitID       { get { return this.db_UnitID; } set { this.db_UnitID = value; } }
    public int dbNameSpaceSeq  {get;set;}
    /// <summary>
    /// Each flag property maps to one bit: 0x0001 through 0x0200, then 0x1000; bits 0x0400 and
    /// 0x0800 have no property here.
    /// </summary>
    public bool dbObjInitFlag { get { return ObjFlags(0x0001L); } set { SetObjFlags(0x0001L, value); } }
    public bool dbObjExeFlag { get { return ObjFlags(0x0002L); } set { SetObjFlags(0x0002L, value); } }
    public bool dbObjWrFlag { get { return ObjFlags(0x0004L); } set { SetObjFlags(0x0004L, value); } }
    public bool dbObjMinMaxFlag { get { return ObjFlags(0x0008L); } set { SetObjFlags(0x0008L, value); } }
    public bool dbObjPdRdFlag { get { return ObjFlags(0x0010L); } set { SetObjFlags(0x0010L, value); } }
    public bool dbObjPdWrFlag { get { return ObjFlags(0x0020L); } set { SetObjFlags(0x0020L, value); } }
    public bool dbObjArrayFlag { get { return ObjFlags(0x0040L); } set { SetObjFlags(0x0040L, value); } }
    public bool dbObjRecordFlag { get { return ObjFlags(0x0080L); } set { SetObjFlags(0x0080L, value); } }
    public bool dbObjDomainFlag { get { return ObjFlags(0x0100L); } set { SetObjFlags(0x0100L, value); } }
    public bool dbObjConfigFlag { get { return ObjFlags(0x0200L); } set { SetObjFlags(0x0200L, value); } }
    public bool dbObjMotorPlateFlag { get { return ObjFlags(0x1000L); } set { SetObjFlags(0x1000L, value); } }
    public long dbObjectDataAccessFlags { get { return this.db_ObjectDataAccessFlags; } set { this.db_ObjectDataAccessFlags=value; } }
    public bool dbddDownload { get { return this.db_ddDownload; } set { this.db_ddDownload = value; } }
    public bool dbddAlwaysMapping { get { return this.db_ddAlwaysMapping; } set { this.db_ddAlwaysMapping = value; } }
    public bool dbddFunctional { get { return this.db_ddFunctional; } set { this.db_ddFunctional = value; } }
    public int dbddOnlineAccess { get { return this.db_ddOnlineAccess; } set { this.db_ddOnlineAccess = value; } }
    public int dbddDataType { get { return this.db_ddDatatype; } set { this.db_ddDatatype = value; } }
    public int dbddOfflineAccess { get { return this.db_ddOfflineAccess; } set { this.db_ddOfflineAccess = value; } }
    public string dbddFilterFlags { get { return this.db_ddFilterFlags; } set { this.db_ddFilterFlags = value; } }
    public string dbddCustom { get { return this.db_ddCustom; } set { this.db_ddCustom = value; } }
    public string dbddChannel { get { return this.db_ddChannel; } set { this.db_ddChannel = value; } }
    public string dbddDefaultMapping { get { return this.db_ddDefaultMapping; } set { this.db_ddDefaultMapping= value; } }
    /// <summary>
    /// X4 and X2 zero-pad the hex values; e.g. index 0x2010, subindex 3 gives "P0x2010.0x03  " with
    /// two trailing spaces.
    /// </summary>
    public string dbParStr2 { get { return string.Format("P0x{0:X4}.0x{1:X2}  ", dbIndex, dbSubindex ); } }
    /// <summary>
    /// Produces "0x{dbID};0x{index};{subindex}" with the subindex in decimal; X4 is a minimum
    /// width, so a dbID longer than four hex digits is printed in full.
    /// </summary>
    public string dbIDStr3 {get { return string.Format("0x{0:X4};0x{1:X2};{2}", dbID, dbIndex, dbSubindex, dbName ); } }  
    /// <summary>
    /// Starts with the 16-bit-shifted id in decimal; e.g. index 0x2010, subindex 3 gives "537919491
    /// - 0x2010.0x03 " followed by the name.
    /// </summary>
    public string dbIDStr4 {get { return string.Format("{0}  - 0x{1:X4}.0x{2:X2} {3}", dbCodesysID, dbIndex, dbSubindex, dbName ); } }  
    public string dbHeaderInfo1 { get { return this.db_HeaderInfo1; } set { this.db_HeaderInfo1 = value; } }
    public string dbHeaderInfo2 { get { return this.db_HeaderInfo2; } set { this.db_HeaderInfo2 = value; } }
    public int dbDataTypeLenght { get { return this.db_DataTypeLength; } set { this.db_DataTypeLength = value; } }
    public string dbLastUserInfo { get { return this.db_LastUserInfo; } set { this.db_LastUserInfo = value; } }
    
    /// <summary>
    /// undef is never stored: it becomes Developer, the same level ResetToDefaultValues sets.
    /// </summary>
    public eObjUserlevel dbUserLevel { get { return this.db_UserLevel; }
      set { if (value == eObjUserlevel.undef) 
          { db_UserLevel = eObjUserlevel.Developer; } else { db_UserLevel = value; } }
    }
    public eObjTakeEffectAfter dbTakeEffectAfter { get { return this.db_TakeEffectAfter; } set { this.db_TakeEffectAfter = value; } }
    public eScalingUserUnit dbScalingUserUnit { get { return this.db_ScalingUserUnits; } set { this.db_ScalingUserUnits = value; } }
    public bool dbIsCodesysPar { get { return db_IsCodesyPar; } set { this.db_IsCodesyPar = value; } }

    public PSD_CodesysParameter()
    { 
      ResetToDefaultValues();
    }

  /// <summary>
  /// Recomputes dbID from the current subindex; e.g. newindex 0x2010 with subindex 3 gives
  /// 0x1000000 + 0x201000 + 3 = 0x1201003. Setting dbSubindex does not touch dbID, so the subindex
  /// has to be set before this call for the two to agree.
  /// </summary>
  public void SetNewIndex(int newindex)
  {
    this.db_Index = newindex;
    this.db_Id = (uint) (0x1000000 + db_Index * 256 + db_SubIndex);
  }

  /// <summary>
  /// pos can be a mask of several bits; the result is true if any of them is set.
  /// </summary>
  public bool     ObjFlags   (long pos)
    {
      long test = (db_ObjectDataAccessFlags & pos);
      bool retv = (test > 0);
      return retv;
    }

    /// <summary>
    /// The clear mask is 0xFFFFFFFF minus pos; e.g. pos 0x0004 gives 0xFFFFFFFB. That equals the
    /// bit complement only while pos lies in the low 32 bits, and bits 32 to 63 of the flags end up
    /// cleared as well.
    /// </summary>
    public void     SetObjFlags(long pos, bool setbit)
    { 
      if (setbit) { db_ObjectDataAccessFlags |= pos; }
      else
      {   long inv_pos = (0xFFFFFFFF) - pos;
          db_ObjectDataAccessFlags &= inv_pos;
      }
    }

    /// <summary>
    /// Resets mapping attributes, texts, the changed flag, user level, take-effect and scaling.
    /// Index, ids, limits, names and dictionary fields are left as they are, so on a fresh object
    /// the db_ strings are still null.
    /// </summary>
    public void ResetToDefaultValues()
    {
      at_Attributes_createInHostConnector = true; 
      at_Attributes_createInChildConnector = false;
      at_Attributes_onlineparameter = false;
      at_Attributes_noManualAddress = false;
      at_Attributes_logicalParameter = false;
      at_Attributes_mapOnlyNew = false;
      at_Attributes_mapSize = 0;
      at_Attributes_mapOffset = 0;

      tx_Description = String.Empty;
      tx_Name = String.Empty;
      tx_Unit = String.Empty;
      tx_Custom = String.Empty;
      tx_DefaultMapping = String.Empty;
      tx_FilterFlags = String.Empty;
      tx_Default =  String.Empty; 
      db_ParameterChanged=false;
      db_UserLevel = eObjUserlevel.Developer;
      db_TakeEffectAfter = eObjTakeEffectAfter.undef;
      db_ScalingUserUnits = eScalingUserUnit.None;
    }

    /// <summary>
    /// Every field is a value type, an enum or a string, so the clone shares no mutable state with
    /// the source.
    /// </summary>
    public PSD_CodesysParameter ShallowCopy()
    {
      return (PSD_CodesysParameter) this.MemberwiseClone();
    }
  }
}
