/*
 * Plain row objects for lookup tables: each class holds one table row as public properties, and
 * its parameterless constructor sets a known empty state, usually id -1 with strings set to "" or
 * "--". The one class with logic is PSD_NameSpaceLUT, whose ShortName picks between abbreviation
 * and text. PSD_NameSpaceParameterMapping can also be filled straight from the current row of an
 * OleDbDataReader.
 */
using System;
using System.Data.OleDb;

namespace LormeVel {
  /// <summary>
  /// Data type row; an unset instance has id -1, size 0, empty id strings, and "--" in every
  /// descriptive column, including the min and max value strings.
  /// </summary>
  public class PSD_DataTypeLUT {
    public int id { get; set; }
    public string idText { get; set; }
    public string idRem { get; set; }
    public int idSize { get; set; }
    public string GenDatatype { get; set; }
    public string SysDatatype { get; set; }
    public string BusDatatype { get; set; }
    public string VarPrefix { get; set; }
    public string MinValue { get; set; }
    public string MaxValue { get; set; }
    public string _3SDatatype { get; set; }

    public PSD_DataTypeLUT() {
      id = -1;
      idText = "";
      idRem = "";
      idSize = 0;
      GenDatatype = "--";
      SysDatatype = "--";
      BusDatatype = "--";
      VarPrefix = "--";
      MinValue = "--";
      MaxValue = "--";
      _3SDatatype = "--";
    }
  }

  public class PSD_NameSpaceLUT {
    public int id { get; set; }
    public string idText { get; set; }
    public string idRem { get; set; }
    public string idAbbr { get; set; }

    public PSD_NameSpaceLUT() {
      id = -1;
      idAbbr = idRem = idText = "";
    }

    /// <summary>
    /// Uses the trimmed abbreviation only if it has at least two characters, otherwise idText; e.g.
    /// idAbbr " X " trims to "X", length 1, so idText is returned. idAbbr must not be null because
    /// Trim is called on it.
    /// </summary>
    public string ShortName {
      get {
        string s = idAbbr.Trim();
        if (s == string.Empty)
          return idText;
        if (s.Length < 2)
          return idText;
        return s;
      }
    }
  }

  public class PSD_DriveNameSpaceLUT {
    public int seq { get; set; }
    public int TopLevel {
      get; set;
    }
    public int nm1 {
      get;set;
    }
    public int nm2 {
      get;set;
    }
    public int nm3 {
      get;set;
    }
    public string REMARK {
    get; set;
    }
    /// <summary>
    /// nm1 is assigned three times here, and nm2 and nm3 are not assigned, so they keep the int
    /// default 0; a new instance therefore has every number field 0 except seq, which is -1.
    /// </summary>
    public PSD_DriveNameSpaceLUT() {
      seq =-1;
      TopLevel = 0;
      nm1 = 0;
      nm1 = 0;
      nm1 = 0;
      REMARK = "";
    }
  }

  public class PSD_ObjDataAccessLUT {
    public int id { get; set; }
    public string idText { get; set; }
    public string idRem { get; set; }
    public PSD_ObjDataAccessLUT() {
      id = -1;
      idText = idRem = "";
    }
  }

  public class PSD_CIAPrevUnitLUT {
    public int id { get; set; }
    public string idText { get; set; }
    public string idRem { get; set; }
    public string idName { get; set; }
    public string idSysPref { get; set; }
    public PSD_CIAPrevUnitLUT() {
      id = -1;
      idSysPref = idName = idRem = idText = "";
    }
  }

  public class PSD_CIAUnitLUT {
    public int id { get; set; }
    public string idText { get; set; }
    public string idRem { get; set; }
    public string idName { get; set; }
    public string idSysUnit { get; set; }

    public PSD_CIAUnitLUT() {
      id = -1;
      idSysUnit = idName = idRem = idText = "";
    }
  }

  public class PSD_AccessLUT {
    public int id { get; set; }
    public string idText { get; set; }
    public string idRem { get; set; }
    public string idRem2 { get; set; }
    public int idSize { get; set; }
    public PSD_AccessLUT() {
      id = -1;
      idSize = 0;
      idRem = idRem2 = idText = "";
    }
  }

  public class PSD_UnitLUT {
    public int id { get; set; }
    public string idText { get; set; }
    public string idRem {get;set;}
    public string idName { get; set; }
    /// <summary>
    /// Unlike PSD_CIAUnitLUT, idSysUnit here is an int, so its default is 0 rather than an empty
    /// string.
    /// </summary>
    public int idSysUnit { get; set; }
    public PSD_UnitLUT() {
      id = -1;
      idSysUnit = 0;
      idRem = idName = idText = "";
    }
  }

  public class PSD_NameSpaceParameterMapping {
    public int NameSpace { get; set; }
    public int RangeIdMin { get; set; }
    public int RangeIdMax { get; set; }
    public string Rem { get; set; }
    public PSD_NameSpaceParameterMapping() {
      NameSpace = -1;
      RangeIdMax = RangeIdMin = 0;
      Rem = "";
    }

    /// <summary>
    /// The reader must already be on a row (after Read()); columns 0, 1 and 2 are read as Int32 in
    /// that order, and GetInt32 throws if a column is DBNull or not an integer. Rem is never taken
    /// from the reader and is always "".
    /// </summary>
    public PSD_NameSpaceParameterMapping(OleDbDataReader _r) {
      NameSpace = _r.GetInt32(0);
      RangeIdMin = _r.GetInt32(1);
      RangeIdMax = _r.GetInt32(2);
      Rem = "";
    }
  }

  /// <summary>
  /// Encoder description row; the defaults are the name "none" and zero for every bit count and for
  /// Tests.
  /// </summary>
  public class PSD_SafEncLUT {
    public string EncoderType { get; set; }
    public byte MultiTurnBits { get; set; }
    public byte SingleTurnBits { get; set; }
    public byte SafeBits { get; set; }
    public byte Tests { get; set; }

    public PSD_SafEncLUT() {
      EncoderType = "none";
      MultiTurnBits = 0;
      SingleTurnBits = 0;
      SafeBits = 0;
      Tests = 0;
    }
  }
}
