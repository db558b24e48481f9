/*
 * Holds the description of one device parameter: its index and subindex, data type, size, scaling
 * factor, access flags, SI unit, limits, default and address. An object is built from a packed
 * index, from a separate index and subindex, from a binary description frame, or from one
 * semicolon-separated text line. Every constructor calls Init first and then fills in its own
 * fields. The frame and text constructors set IsValid only once parsing finishes without an
 * exception. The remaining properties are read-only checks of the data type and of bit fields
 * inside the access flags.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace DorveRel
{
    public class PSD_Object
    {
        private int _index;
        private int _subindex;
        private PSDDataType _datatype;
        private byte _sizeof;
        private PSDDataType _rawdatatype;
        private byte _normfactor;
        private uint _accessflags;
        private uint _addresspvpf;
        private uint _siunit;
        private string _name;
        private string _vname;
        private string _namespace;
        private object _minvalue;
        private object _maxvalue;
        private string _defaultvalue;
        /// <summary>
        /// Public exchange fields for a read or write operation; Init resets Answer to null,
        /// AnswerLength to 0, ValueToWrite to null and IOoperationOK to false.
        /// </summary>
        public byte[] Answer;
        public byte AnswerLength;
        private bool _errcvt;
        public bool IOoperationOK;
        public string ValueToWrite;
        public string UploadedValue;
        public string WR_ConvertError;

        /// <summary>
        /// Stays false until SetValid is called, so a failed frame or text parse leaves the object
        /// marked invalid.
        /// </summary>
        private bool _isvalid;


        public byte NormFactor
        {
            get { return _normfactor; }
        }

        public PSDDataType RawDataType
        {
            get { return _rawdatatype; }
        }

        public PSDDataType Datatype
        {
            get { return _datatype; }
        }

        public int Index
        {
            get { return _index; }
        }

        public int SubIndex
        {
            get { return _subindex; }
        }

        /// <summary>
        /// Packs both parts into one number, subindex in the low 8 bits: index 0x2000 with subindex
        /// 3 gives 0x2000 * 256 + 3 = 0x200003. The single-int constructor reverses this as long as
        /// the subindex stays below 256.
        /// </summary>
        public int IndexSubIndex
        {
            get { return _index * 256 + _subindex; }
        }

        public int SizeOf
        {
            get { return _sizeof; }
            // The setter casts to byte, so a value above 255 keeps only its low 8 bits, e.g. 300
            // becomes 44.
            set { _sizeof = (byte)value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string VisualName
        {
            get { return _vname; }
            set { _vname = value; }
        }

        public string NameSpace
        {
            get { return _namespace; }
            set { _namespace = value; }
        }

        public uint AccessFlags
        {
            get { return _accessflags; }
        }

        /// <summary>
        /// Returns the same backing field as AdressPvPf.
        /// </summary>
        public uint PtrParFunc
        {
            get { return _addresspvpf; }
        }

        public uint SiUnit
        {
            get { return _siunit; }
        }

        public uint AdressPvPf
        {
            get { return _addresspvpf; }
        }

        public bool IsValid
        {
            get { return _isvalid; }
        }

        public void SetValid()
        {
            _isvalid = true;
        }


        /// <summary>
        /// When no value is set, the getter returns the string "null" instead of a null reference,
        /// so callers always receive an object.
        /// </summary>
        public object Value
        {
            get
            {
                if (_value == null)
                    return "null";
                return _value;
            }
            set
            {
                _value = value;
            }
        }

        public object MinValue
        {
            get
            {
                if (_minvalue == null)
                    return "null";
                return _minvalue;
            }
            set
            {
                _minvalue = value;
            }
        }

        public object MaxValue
        {
            get
            {
                if (_maxvalue == null)
                    return "null";
                return _maxvalue;
            }
            set
            {
                _maxvalue = value;
            }
        }

        /// <summary>
        /// A null or empty default is shown as "-"; the stored field itself stays empty.
        /// </summary>
        public string DefaultValue
        {
            get
            {
                if (string.IsNullOrEmpty(_defaultvalue))
                    return "-";
                else
                    return _defaultvalue;
            }
            set
            {
                _defaultvalue = value;
            }
        }


        /// <summary>
        /// Starts as null and is not touched by Init; only the frame constructor or the Value
        /// setter fills it.
        /// </summary>
        object _value = null;

        public PSD_Object(int indexsubindex)
        {
            Init();
            // Integer division takes the upper part: 0x200003 / 256 = 0x2000, and 0x200003 -
            // 0x2000 * 256 = 3 is the subindex, cast to byte.
            _index = indexsubindex / 256;
            _subindex = (byte)(indexsubindex - (_index * 256));
        }

        /// <summary>
        /// Both parts are stored as given, with no range check.
        /// </summary>
        public PSD_Object(int index, int subindex)
        {
            Init();
            _index = index;
            _subindex = subindex;
        }





        /// <summary>
        /// Parses one binary description record; the frame layout follows from the offsets used
        /// below.
        /// </summary>
        public PSD_Object(int framelen, byte[] frame)
        {
            int ll;

            Init();

            // Get Length of Info
            ll = frame[1] + 1;
            // In the short form the length is frame[1] + 1 and the name begins at byte 2.
            int i = 2; // First char

            // A first byte of 2 marks the long form: the length is the 16-bit value frame[1] * 256
            // + frame[2], and the name moves to byte 3.
            if (frame[0] == 2)
            { // Extended length
                ll = frame[1] * 256 + frame[2];
                i = 3;
            }

            // Normale Information
            try
            {
                // Name (ASCIIZ)
                while (frame[i] > 0)
                {
                    // Each byte becomes one character, so the name is read as single-byte text.
                    _name += ((char)(frame[i])).ToString();
                    i++;
                    // Stops at the length limit even without a terminating zero byte.
                    if (i >= (ll - 1))
                        break;
                }
                // Skips the terminating zero, so i now points at the data type byte, and every
                // later field is read at a fixed offset from i.
                i++;

                // datatype
                _datatype = (PSDDataType)(frame[i]);

                // index
                _index = (int)PSD_core.CONV_BUFFER_TO_UINT(frame, i + 1, 2);

                // sub - index
                _subindex = (int)PSD_core.CONV_BUFFER_TO_UINT(frame, i + 3, 2);

                // SizeOf
                _sizeof = frame[i + 5];

                // raw datatype
                _rawdatatype = (PSDDataType)(frame[i + 6]);

                // Normfactor
                _normfactor = (frame[i + 7]);

                // Accessflags
                _accessflags = (uint)PSD_core.CONV_BUFFER_TO_UINT(frame, i + 8, 4);

                // Value
                _value = PSD_core.PSD_GetValueFromByteArray2(this, frame, i + 12);

                // SI - Unit
                _siunit = (uint)PSD_core.CONV_BUFFER_TO_UINT(frame, i + 16, 4);


                // Limits are not read for string parameters; 0 and 255 are used instead. The
                // address offset still counts two sizeof-wide limit fields.
                if (PSD_core.PSD_ParameterIsStr(this))
                {
                    _minvalue = 0;
                    _maxvalue = 255;
                }
                else
                {
                    // Minimum starts at i + 20 and maximum one sizeof later; with sizeof 4 that is
                    // i + 20 and i + 24, and the address follows at i + 28.
                    _minvalue = PSD_core.PSD_GetValueFromByteArray2(this, frame, i + 20);
                    _maxvalue = PSD_core.PSD_GetValueFromByteArray2(this, frame, i + 20 + _sizeof);
                }

                // Address Function and Pointer
                _addresspvpf = (uint)PSD_core.CONV_BUFFER_TO_UINT(frame, i + 20 + (2 * _sizeof), 4);

                // Kennzeichnen als valides Objekt
                SetValid();
            }
            catch (Exception e)
            {
                // Any failure, such as reading past the end of a short frame, lands here. Fields
                // parsed before the failure keep their values and IsValid stays false.
                Debug.WriteLine(e.Message);
                // Logs the index as four hex digits with the subindex and name, e.g. "0x2000.3 -
                // name".
                Debug.WriteLine(string.Format("0x{0}.{1} - {2}", _index.ToString("X4"), _subindex, _name));
                _errcvt = true;
            }
        }

        /// <summary>
        /// Expects at least 12 fields separated by ';'. A shorter line leaves the object at its
        /// Init defaults and not valid.
        /// </summary>
        public PSD_Object(string csvline)
        {
            Init();
            // Uses csv Descriptionfile watch out for compatibility
            string[] zeilenbuffer = csvline.Split(';');
            if (zeilenbuffer.Length > 11)
            {
                try // to Parse
                {
                    // Columns 0 to 8 and column 11 are parsed as hex numbers; an unparseable
                    // column throws and is caught below, leaving IsValid false.
                    _index = (int)PSD_core.CVT_HexToUInt(zeilenbuffer[0]);
                    _subindex = (int)PSD_core.CVT_HexToUInt(zeilenbuffer[1]);
                    _name = zeilenbuffer[2];
                    _datatype = (PSDDataType)PSD_core.CVT_HexToUInt(zeilenbuffer[3]);
                    // The size column is cast to byte, so only its low 8 bits are kept.
                    _sizeof = (byte)PSD_core.CVT_HexToUInt(zeilenbuffer[4]);
                    _rawdatatype = (PSDDataType)PSD_core.CVT_HexToUInt(zeilenbuffer[5]);
                    _normfactor = (byte)PSD_core.CVT_HexToUInt(zeilenbuffer[6]);
                    // Rechte
                    _accessflags = PSD_core.CVT_HexToUInt(zeilenbuffer[7]);
                    // SI-Einheit
                    _siunit = PSD_core.CVT_HexToUInt(zeilenbuffer[8]);
                    // Minimaler Wert
                    _minvalue = zeilenbuffer[9];
                    // Maximaler Wert
                    _maxvalue = zeilenbuffer[10];
                    // Funktions und Pointer - Adresse
                    _addresspvpf = PSD_core.CVT_HexToUInt(zeilenbuffer[11]);
                    // Visual Name
                    if (zeilenbuffer.Length > 12)
                        _vname = zeilenbuffer[12];
                    else
                        _vname = _name;
                    // Defaultwert
                    if (zeilenbuffer.Length > 13)
                        _defaultvalue = zeilenbuffer[13];
                    else
                        _defaultvalue = "";
                    // Kennzeichnen als valides Objekt
                    SetValid();
                }
                catch (Exception e)
                {
                    Debug.WriteLine(e.Message);
                }
            }
        }

        /// <summary>
        /// Resets the I/O fields, index, names, default and flags. It does not reset the data type,
        /// size, limits or _value, which keep their language defaults at construction time.
        /// </summary>
        void Init()
        {
            IOoperationOK = false;
            _index = 0;
            _subindex = 0;
            Answer = null;
            AnswerLength = 0;
            _name = "";
            _namespace = "";
            _defaultvalue = "";
            ValueToWrite = null;
            _errcvt = false;
            _isvalid = false;
        }

        public bool DataType_is_BOOL
        {
            get { return (this.Datatype == PSDDataType.BOOL); }
        }

        public bool DataType_is_BOOLU8
        {
            get { return (this.Datatype == PSDDataType.BOOLU8); }
        }

        /// <summary>
        /// True for the three one-byte types: BYTE, INT8 and UINT8.
        /// </summary>
        public bool DataType_is_1BYTE
        {
            get
            {
                return ((this.Datatype == PSDDataType.BYTE)
                    || (this.Datatype == PSDDataType.INT8)
                    || (this.Datatype == PSDDataType.UINT8));
            }
        }

        public bool DataType_is_2BYTE
        {
            get
            {
                return ((this.Datatype == PSDDataType.WORD) || (this.Datatype == PSDDataType.INT16) || (this.Datatype == PSDDataType.UINT16));
            }
        }

        /// <summary>
        /// FLOAT is counted among the four-byte types together with DWORD, INT32 and UINT32.
        /// </summary>
        public bool DataType_is_4BYTE
        {
            get
            {
                return ((this.Datatype == PSDDataType.DWORD)
                    || (this.Datatype == PSDDataType.INT32)
                    || (this.Datatype == PSDDataType.UINT32)
                    || (this.Datatype == PSDDataType.FLOAT));
            }
        }

        public bool DataType_is_8BYTE
        {
            get
            {
                return ((this.Datatype == PSDDataType.DOUBLE)
                    || (this.Datatype == PSDDataType.INT64)
                    || (this.Datatype == PSDDataType.UINT64)
                    || (this.Datatype == PSDDataType.LWORD));
            }
        }

        /// <summary>
        /// Covers only the signed integer types; unsigned and WORD types return false.
        /// </summary>
        public bool DataType_is_INT
        {
            get
            {
                return ((this.Datatype == PSDDataType.INT8)
                    || (this.Datatype == PSDDataType.INT16)
                    || (this.Datatype == PSDDataType.INT32)
                    || (this.Datatype == PSDDataType.INT64));
            }
        }

        public bool DataType_is_DATE
        {
            get { return (this.Datatype == PSDDataType.DATE); }
        }

        public bool DataType_is_DOUBLE
        {
            get { return (this.Datatype == PSDDataType.DOUBLE); }
        }

        public bool DataType_is_DT
        {
            get { return (this.Datatype == PSDDataType.DT); }
        }

        public bool DataType_is_DWORD
        {
            get { return (this.Datatype == PSDDataType.DWORD); }
        }

        public bool DataType_is_FLOAT
        {
            get { return (this.Datatype == PSDDataType.FLOAT); }
        }

        public bool DataType_is_INT8
        {
            get { return (this.Datatype == PSDDataType.INT8); }
        }

        public bool DataType_is_INT16
        {
            get { return (this.Datatype == PSDDataType.INT16); }
        }

        public bool DataType_is_INT32
        {
            get { return (this.Datatype == PSDDataType.INT32); }
        }

        public bool DataType_is_INT64
        {
            get { return (this.Datatype == PSDDataType.INT64); }
        }

        public bool DataType_is_LWORD
        {
            get { return (this.Datatype == PSDDataType.LWORD); }
        }

        public bool DataType_is_O_STRING
        {
            get { return (this.Datatype == PSDDataType.O_STRING); }
        }

        public bool DataType_is_TIME
        {
            get { return (this.Datatype == PSDDataType.TIME); }
        }

        public bool DataType_is_TOD
        {
            get { return (this.Datatype == PSDDataType.TOD); }
        }

        public bool DataType_is_UINT8
        {
            get { return (this.Datatype == PSDDataType.UINT8); }
        }

        public bool DataType_is_UINT16
        {
            get { return (this.Datatype == PSDDataType.UINT16); }
        }

        public bool DataType_is_UINT32
        {
            get { return (this.Datatype == PSDDataType.UINT32); }
        }

        public bool DataType_is_UINT64
        {
            get { return (this.Datatype == PSDDataType.UINT64); }
        }

        public bool DataType_is_V_STRING
        {
            get { return (this.Datatype == PSDDataType.V_STRING); }
        }

        public bool DataType_is_WORD
        {
            get { return (this.Datatype == PSDDataType.WORD); }
        }

        public bool DataType_is_NONE
        {
            get { return (this.Datatype == PSDDataType.None); }
        }

        /// <summary>
        /// Bits 16 to 19 of the access flags form the user-unit group; the result is true only when
        /// all four bits are clear, e.g. 0x00000204 gives true.
        /// </summary>
        public bool UU_IsNotActive
        {
            get
            {
                return ((_accessflags & 0x000F0000) == 0);
                // Testen mit AND: true bei keinem Flag auf 1;
            }
        }

        public bool UU_IsActive
        {
            get { return !UU_IsNotActive; }
        }

        /// <summary>
        /// Bit 16 (0x00010000); each of the next three flags tests one more bit of the same group,
        /// up to bit 19.
        /// </summary>
        public bool UU_IsPosFlag
        {
            get
            {
                return ((_accessflags & 0x00010000) == 0x00010000);
            }
        }

        public bool UU_IsVelFlag
        {
            get
            {
                return ((_accessflags & 0x00020000) == 0x00020000);
            }
        }

        public bool UU_IsAccFlag
        {
            get
            {
                return ((_accessflags & 0x00040000) == 0x00040000);
            }
        }

        public bool UU_IsJerkFlag
        {
            get
            {
                return ((_accessflags & 0x00080000) == 0x00080000);
            }
        }

        /// <summary>
        /// Dividing by 65536 shifts the flags right by 16 bits, and the byte cast keeps bits 16 to
        /// 23, so bits 20 to 23 are included too. Example: 0x00050204 becomes 0x0005, i.e. 5, with
        /// the position and acceleration bits set.
        /// </summary>
        public byte UU_GetUserUnitType
        {
            get
            {
                uint z = (_accessflags / 65536);
                return (byte)(z);
            }
        }

        /// <summary>
        /// Both bit 0x200 and bit 0x004 must be set: 0x00000204 gives true, 0x00000200 alone gives
        /// false.
        /// </summary>
        public bool UserExportFlag
        {
            get { return (((_accessflags & 0x00000204) == 0x00000204)); }
        }

   
    }
}
