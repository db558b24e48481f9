using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices; //For DllImport
using System.IO; //For file
using System.Diagnostics; // for debug
using System.Windows.Forms; //For message box
using System.Drawing; // For color
namespace DorveRel
{
    /// <summary>
    /// Contains a number of API functions for accessing an ini file.
    /// </summary>
    public class PSD_inifile // iniFile
    {
        /// <summary>
        /// The kernel32 profile functions hold no state between calls, so every read and write
        /// opens the file named by _iniFilePath.
        /// </summary>
        [DllImport("kernel32", SetLastError = true)]
        static extern Int32 WritePrivateProfileString(String section, String key, String value, String fileName);

        [DllImport("kernel32", SetLastError = true)]
        static extern int GetPrivateProfileString(string section, string key, string defaultValue, StringBuilder result, int size, string fileName);


        /// <summary>
        /// Only stored, never checked, so a missing directory surfaces as a failed write rather
        /// than as an exception here.
        /// </summary>
        private string _iniFilePath;
        /// <summary>
        /// Every method that takes a section overwrites this, so the one-argument overloads act on
        /// whichever section was used last, by any caller.
        /// </summary>
        private string _lastSection;
        private const string sSystem = "SYSTEM";

        /// <summary>
        /// Read and write to an INI file.
        /// </summary>
        /// <param name="iniFilePath">the full path and name of the file where the data is to be stored </param>
        public PSD_inifile(string iniFilePath)
        {
            _iniFilePath = iniFilePath;
           
        }
        /// <summary>
        /// the complete name with path of the ini file
        /// </summary>
        public string IniFilePath
        {
            get
            {
                return _iniFilePath;
            }
        }
        /// <summary>
        /// check file existence
        /// </summary>
        public bool IniFileExists
        {
            get { return File.Exists(_iniFilePath); }
        }

        /// <summary>
        /// read or write to this section. This is comparable to the currentsection as in Delphi
        /// </summary>
        public string Section
        {
            get
            {
                return _lastSection;
            }
            set
            {
                _lastSection = value;
            }
        }

        /// <summary>
        /// read string from ini file
        /// </summary>
        /// <param name="section">section in ini file</param>
        /// <param name="key">key in the section</param>
        /// <param name="defaultvalue">to be used in case the key is not present yet</param>
        /// <param name="capacity">the size of the string buffer in case</param>
        /// <returns></returns>
        public string INI_RdStr_(string section, string key, string defaultvalue, int capacity)
        {
            // The API truncates values longer than capacity minus one characters, so capacity
            // bounds the longest value that can be read whole.
            StringBuilder temp = new StringBuilder(capacity);

            _lastSection = section;
            // The API copies defaultvalue into temp when the key is absent, so a missing key with
            // a non-empty default still returns a count above zero.
            int i = GetPrivateProfileString(_lastSection, key, defaultvalue, temp, capacity, _iniFilePath);
            // Zero means an empty value or a missing key with an empty default; both fall back to
            // defaultvalue, with null mapped to an empty string.
            if (i > 0)
                return temp.ToString();
            else
            {
                if (defaultvalue == null) return "";
                else return defaultvalue.ToString();
            }
        }
        /// <summary>
        /// read string from ini file
        /// </summary>
        /// <param name="section">section in ini file</param>
        /// <param name="key">key in the section</param>
        /// <param name="defaultvalue">to be used in case the key is not present yet</param>
        /// <returns></returns>
        public string INI_RdStr(string section,string key, string defaultvalue)
        {
            // Values of 250 characters or more come back cut to 249, because the API keeps one
            // place for the terminating null.
            StringBuilder temp = new StringBuilder(250);

            _lastSection = section;
            int i = GetPrivateProfileString(_lastSection, key, defaultvalue, temp, 250, _iniFilePath);
            if (i > 0)
                return temp.ToString();
            else
            {
                if (defaultvalue == null) return "";
                else return defaultvalue.ToString();
            }
        }
        /// <summary>
        /// read string from last section defined with WrStr or RdStr
        /// </summary>
        /// <param name="key">key in the section</param>
        /// <param name="defaultvalue">to be used in case the key is not present yet</param>
        /// <returns></returns>
        public string INI_RdStr(string key, string defaultvalue)
        {
            // Depends on a section set by an earlier call; if none was ever set the section is
            // null, which the API reads as a request for all section names.
            return INI_RdStr(_lastSection, key, defaultvalue);
        }

        /// <summary>
        /// read last defined section 
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public string INI_RdStr(string key)
        {
            return INI_RdStr(_lastSection, key, "");
        }
        /// <summary>
        /// read int from ini file
        /// </summary>
        /// <param name="Section">section</param>
        /// <param name="Key">key</param>
        /// <param name="DefaultValue">the value to be returned if the {key} cannot be read</param>
        /// <returns>the value if succesful, otherwise DefaultValue</returns>
        public int INI_RdInt(string section, string key, int defaultvalue)
        {
            StringBuilder temp = new StringBuilder(250);
            
            _lastSection = section;
            // The default is passed as text so a missing key comes back as that text and is parsed
            // to the same number.
            int i = GetPrivateProfileString(_lastSection, key, defaultvalue.ToString(), temp, 250, _iniFilePath);
            if (i < 1)
                return defaultvalue;
            else
            {
                try
                {
                    // int.Parse follows the current culture and rejects spaces inside, hex and
                    // fractions; any such value gives defaultvalue rather than an exception.
                    return int.Parse(temp.ToString());
                }
                catch
                {
                    return defaultvalue;
                }
            }

        }
        /// <summary>
        /// read int from last section defined with WrStr or RdStr
        /// </summary>
        /// <param name="key">key in the section</param>
        /// <param name="defaultvalue">to be used in case the key is not present yet</param>
        /// <returns></returns>
        public int INI_RdInt(string key, int defaultvalue)
        {
            return INI_RdInt(_lastSection, key, defaultvalue);
        }
        /// <summary>
        /// read bool from last section defined with some reading method
        /// </summary>
        /// <param name="section">section name</param>
        /// <param name="key">keyname</param>
        /// <param name="defaultvalue">the value marked "??" if key is not present, default false</param>
        /// <returns>the bool value. if the key is present, but not readable, the value should be defaultvalue</returns>
        public bool INI_RdBool(string section, string key, bool defaultvalue = false)
        {
            StringBuilder temp = new StringBuilder(250);
           
            _lastSection = section;
            // "??" is the sentinel for a missing key, so a key whose stored text is literally "??"
            // also reads as defaultvalue.
            int i = GetPrivateProfileString(_lastSection, key, "??", temp, 250, _iniFilePath);
            if (temp.ToString() == "??")
                return defaultvalue;
            else
            {
                try
                {
                    // Only the integer 1 means true; 0, 2 or -1 all give false, while non-numeric
                    // text such as "true" keeps defaultvalue.
                    defaultvalue = int.Parse(temp.ToString()) == 1;
                }
                catch
                {
                }
                return defaultvalue;
            }
        }
        /// <summary>
        /// read bool from last section defined with some reading method
        /// </summary>
        /// <param name="key">keyname</param>
        /// <param name="defaultvalue">the value to bereturned if the key cannot be read</param>
        /// <returns>the bool value. if the key is present, but not readable, the value should be defaultvalue</returns>
        public bool INI_RdBool(string key, bool defaultvalue)
        {
            return INI_RdBool(_lastSection, key, defaultvalue);

        }
        /// <summary>
        /// read double from ini file
        /// </summary>
        /// <param name="section">section name</param>
        /// <param name="key">keyname</param>
        /// <param name="DefaultValue">the value to bereturned if the key cannot be read</param>
        /// <returns></returns>
        public double INI_RdDouble(string section, string key, double defaultvalue)
        {
            StringBuilder temp = new StringBuilder(250);
           
            _lastSection = section;
            // Default text and parsed value both follow the current culture, so a file written
            // under a comma-decimal culture may fail to parse under a dot-decimal one and yield
            // defaultvalue.
            int i = GetPrivateProfileString(_lastSection, key, defaultvalue.ToString(), temp, 250, _iniFilePath);
            if (i < 1)
                return defaultvalue;
            else
            {
                try
                {
                    // Same culture dependence as the write in INI_WrDouble, for example 1.5 is
                    // stored as "1,5" under a comma-decimal culture.
                    return double.Parse(temp.ToString());
                }
                catch (Exception ex)
                {
                    Debug.WriteLine(ex.Message);
                    Debug.WriteLine(string.Format("INI_RdDouble [{0}].{1}:", section, key));
                    return defaultvalue;
                }
            }

        }
        /// <summary>
        /// read double from ini file
        /// </summary>
        /// <param name="key">keyname</param>
        /// <param name="defaultvalue">the value to bereturned if the key cannot be read</param>
        /// <returns></returns>
        public double INI_RdDouble(string key, double defaultvalue)
        {
            return INI_RdDouble(_lastSection, key, defaultvalue);
        }
        /// <summary>
        /// read 64 bit unsigned integer from ini file
        /// </summary>
        /// <param name="section">section name</param>
        /// <param name="key">keyname</param>
        /// <param name="defaultvalue">the value to bereturned if the key cannot be read</param>
        /// <returns></returns>
        public ulong INI_RdUInt64(string section, string key, ulong defaultvalue)
        {
            StringBuilder temp = new StringBuilder(250);
            
            _lastSection = section;
            // A negative or overflowing number fails ulong.Parse and returns defaultvalue; the
            // debug text names the method INI_RdDouble.
            int i = GetPrivateProfileString(_lastSection, key, defaultvalue.ToString(), temp, 250, _iniFilePath);
            if (i < 1)
                return defaultvalue;
            else
            {
                try
                {
                    return ulong.Parse(temp.ToString());
                }
                catch (Exception ex)
                {
                    Debug.WriteLine(ex.Message);
                    Debug.WriteLine(string.Format("INI_RdDouble [{0}].{1}:", section, key));
                    return defaultvalue;
                }
            }


        }
        /// <summary>
        /// read unsigned integer from ini file
        /// </summary>
        /// <param name="section">section name</param>
        /// <param name="key">keyname</param>
        /// <param name="defaultvalue">the value to bereturned if the key cannot be read</param>
        /// <returns></returns>
        public uint INI_RdUInt(string section, string key, uint defaultvalue)
        {
            StringBuilder temp = new StringBuilder(250);

            _lastSection = section;
            int i = GetPrivateProfileString(_lastSection, key, defaultvalue.ToString(), temp, 250, _iniFilePath);
            if (i < 1)
                return defaultvalue;
            else
            {
                try
                {
                    return uint.Parse(temp.ToString());
                }
                catch (Exception ex)
                {
                    Debug.WriteLine(ex.Message);
                    Debug.WriteLine(string.Format("INI_RdDouble [{0}].{1}:", section, key));
                    return defaultvalue;
                }
            }
        }
        /// <summary>
        /// read 64 bit integer from ini file
        /// </summary>
        /// <param name="section">section name</param>
        /// <param name="key">keyname</param>
        /// <param name="defaultvalue">the value to bereturned if the key cannot be read</param>
        /// <returns></returns>
        public ulong INI_RdUInt64(string key, ulong defaultvalue)
        {
            return INI_RdUInt64(_lastSection, key, defaultvalue);
        }
        /// <summary>
        /// read unsigned integer from ini file
        /// </summary>
        /// <param name="section">section name</param>
        /// <param name="key">keyname</param>
        /// <param name="defaultvalue">the value to bereturned if the key cannot be read</param>
        /// <returns></returns>
        public uint INI_RdUInt(string key, uint defaultvalue)
        {
            return INI_RdUInt(_lastSection, key, defaultvalue);
        }
        /// <summary>
        /// write a string value to the ini file
        /// </summary>
        /// <param name="section">the section to write to</param>
        /// <param name="key">the key in the section</param>
        /// <param name="value">the value to write</param>
        /// <returns></returns>
        public Int32 INI_WrStr(string section, string key, string value)
        {
            // Setting _lastSection before the write lets later one-argument calls continue in this
            // section.
            _lastSection = section;
            return WritePrivateProfileString(_lastSection, key, value, _iniFilePath);
        }
        /// <summary>
        /// write a string in last section to the ini file
        /// </summary>
        /// <param name="key">the key in the section</param>
        /// <param name="value">the value to write</param>
        /// <returns></returns>
        public Int32 INI_WrStr(string key, string value)
        {
            // Unlike the three-argument form this leaves _lastSection alone; a null value deletes
            // the key, as the API does.
            return WritePrivateProfileString(_lastSection, key, value, _iniFilePath);
        }

        /// <summary>
        /// write a bool value to the ini file, written as 1/0
        /// </summary>
        /// <param name="iniFilePath">the ini file Path</param>
        /// <param name="section">the section to write to</param>
        /// <param name="key">the key in the section</param>
        /// <param name="value">the value to write</param>
        /// <returns></returns>
        public Int32 INI_WrBool(string section, string key, bool value)
        {
            _lastSection = section;
            // Booleans are stored as "1" and "0", which is the form INI_RdBool accepts as true and
            // false.
            return WritePrivateProfileString(_lastSection, key, CVT_Bool2STR(value), _iniFilePath);
        }
        /// <summary>
        /// write a bool value to the ini file, written as 1/0
        /// </summary>
        /// <param name="key">the key in the section</param>
        /// <param name="value">the value to write</param>
        /// <returns></returns>
        public Int32 INI_WrBool(string key, bool value)
        {
            return INI_WrBool(_lastSection, key, value);
        }
        /// <summary>
        /// write a int 32 value to the ini file,
        /// </summary>
        /// <param name="section">the section to write to</param>
        /// <param name="key">the key in the section</param>
        /// <param name="value">the value to write</param>
        /// <returns></returns>
        public Int32 INI_WrInt(string section, string key, int value)
        {
            _lastSection = section;
            return WritePrivateProfileString(_lastSection, key, value.ToString(), _iniFilePath);
        }
        /// <summary>
        /// write a int 32 value to the ini file,
        /// </summary>
        /// <param name="section">the section to write to</param>
        /// <param name="key">the key in the section</param>
        /// <param name="value">the value to write</param>
        /// <returns></returns>
        public Int32 INI_WrUInt(string section, string key, uint value)
        {
            _lastSection = section;
            return WritePrivateProfileString(_lastSection, key, value.ToString(), _iniFilePath);
        }
        /// <summary>
        /// write a int 32 value to the ini file,
        /// </summary>
        /// <param name="section">the section to write to</param>
        /// <param name="key">the key in the section</param>
        /// <param name="value">the value to write</param>
        /// <returns></returns>
        public Int32 INI_WrInt(string key, int value)
        {
            return INI_WrInt(_lastSection, key, value);
        }
        /// <summary>
        /// write a int 32 value to the ini file,
        /// </summary>
        /// <param name="section">the section to write to</param>
        /// <param name="key">the key in the section</param>
        /// <param name="value">the value to write</param>
        /// <returns></returns>
        public Int32 INI_WrUInt(string key, uint value)
        {
            return INI_WrUInt(_lastSection, key, value);
        }
        /// <summary>
        /// write a double value to the ini file,
        /// </summary>
        /// <param name="iniFilePath">the ini file Path</param>
        /// <param name="section">the section to write to</param>
        /// <param name="key">the key in the section</param>
        /// <param name="value">the value to write</param>
        /// <returns></returns>
        public Int32 INI_WrDouble(string section, string key, double value)
        {
            _lastSection = section;
            // The default ToString gives the shortest round-trip text in the current culture, so
            // reading it back needs the same culture.
            return WritePrivateProfileString(_lastSection, key, value.ToString(), _iniFilePath);
        }
        /// <summary>
        /// write a double value to the ini file,
        /// </summary>
        /// <param name="section">the section to write to</param>
        /// <param name="key">the key in the section</param>
        /// <param name="value">the value to write</param>
        /// <returns></returns>
        public Int32 INI_WrDouble(string key, double value)
        {
            return INI_WrDouble(_lastSection, key, value);
        }

        /// <summary>
        /// PMConvert function, bool is converted to the string values 1 and 0
        /// </summary>
        /// <param name="b">the value to convert</param>
        /// <returns>the string 1 of 0 </returns>
        public string CVT_Bool2STR(bool b)
        {
            if (b)
                return "1";
            else return "0";
        }

        /// <summary>
        /// An empty colour writes an empty value; Color.Name gives a known name where one exists
        /// and otherwise hex ARGB digits.
        /// </summary>
        public Int32 INI_WrColor(string key, Color col)
        {
            string s = string.Empty;
            if (!col.IsEmpty)
            {
                s = col.Name;
            }
            return WritePrivateProfileString(_lastSection, key, s, _iniFilePath);
        }
        public Color INI_RdColor(string key, Color defaultcolor)
        {
            StringBuilder temp = new StringBuilder(250);
            // Reads from _lastSection only, so the section has to be set by an earlier call.
            int i = GetPrivateProfileString(_lastSection, key, "", temp, 250, _iniFilePath);
            // Values of one or two characters are ignored and the default kept; Color.FromName
            // does not throw for unknown names but returns a colour with no value.
            if (i > 2)
            {
                try
                {
                    Color c = Color.FromName(temp.ToString());
                    if (!c.IsKnownColor)
                        c = Color.FromArgb(int.Parse(temp.ToString(), System.Globalization.NumberStyles.HexNumber));
                    defaultcolor = c;
                }
                catch (Exception)
                {
                }
            }
            return defaultcolor;
        }
        public Int32 INI_SYSTEM_WrStr(string key, string value)
        {
            
            // Writes to the fixed SYSTEM section and leaves _lastSection unchanged, unlike the
            // read helpers below, which change it.
            return WritePrivateProfileString(sSystem, key, value, _iniFilePath);
        }
        public string INI_SYSTEM_RdStr(string key, string defaultvalue)
        {

            // INI_RdStr sets _lastSection to SYSTEM, so later one-argument calls will go to
            // SYSTEM.
            return INI_RdStr(sSystem, key, defaultvalue);
        }
        public bool INI_SYSTEM_RdBool(string key, bool defaultvalue)
        {
            return INI_RdBool(sSystem, key, defaultvalue);
        }
    }
}
