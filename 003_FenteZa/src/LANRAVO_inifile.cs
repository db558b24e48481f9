/*
 * Reads and writes values in a Windows INI file through the Win32 GetPrivateProfileString and
 * WritePrivateProfileString calls, converting between text and int, uint, double and bool. Every
 * overload that takes a section stores it in _lastSection, and the overloads without a section
 * reuse it, so the order of calls decides which section a short call touches. Reads fall back to
 * the caller's default when a key is missing, and writes return the Win32 result, which is nonzero
 * on success.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;


namespace FenteZa
{
    public class LANRAVO_inifile
    {
        private string _iniFilePath;
        /// <summary>
        /// Null until a call passes a section or LastSection is set. A read with a null section
        /// makes GetPrivateProfileString return the section names instead of a value.
        /// </summary>
        private string _lastSection;

        [DllImport("kernel32", SetLastError = true)]
        private static extern int WritePrivateProfileString(string section, string key, string value, string fileName);
        [DllImport("kernel32", SetLastError = true)]
        private static extern int GetPrivateProfileString(string section, string key, string defaultValue, StringBuilder result, int size, string fileName);

        public LANRAVO_inifile(string iniFilePath)
        {
            _iniFilePath = iniFilePath;
        }

        public string IniFilePath { get { return _iniFilePath; } }
        public bool IniFileExists { get { return System.IO.File.Exists(_iniFilePath); } }


        #region helpers
        /// <summary>
        /// The 250-character buffer caps the result at 249 characters. For a missing key, Win32
        /// copies defaultvalue into the buffer, so retVal is 0 only when the value found is empty;
        /// then defaultvalue is returned, or "" if it is null.
        /// </summary>
        public string INI_RdStr(string section, string key, string defaultvalue)
        {
            StringBuilder sb = new StringBuilder(250);
            _lastSection = section;
            int retVal = GetPrivateProfileString(_lastSection, key, defaultvalue, sb, 250, _iniFilePath);
            if (retVal > 0)
            {
                return sb.ToString();
            }
            else
            {
                if (defaultvalue == null)
                    return "";
                else
                    return defaultvalue.ToString();
            }
        }
        public string INI_RdStr(string key, string defaultvalue)
        {
            return INI_RdStr(_lastSection, key, defaultvalue);
        }
        public string INI_RdStr(string key)
        {
            return INI_RdStr(_lastSection, key, "");
        }

        /// <summary>
        /// For a missing key, the default's own text is returned and parses back to the default. An
        /// empty value also returns the default, but a value that is not an integer makes int.Parse
        /// throw to the caller.
        /// </summary>
        public int INI_RdInt(string section, string key, int defaultvalue)
        {
            StringBuilder sb = new StringBuilder(250);
            _lastSection = section;
            int retVal = GetPrivateProfileString(_lastSection, key, defaultvalue.ToString(), sb, 250, _iniFilePath);
            if (retVal < 1)
                return defaultvalue;
            else
                return int.Parse(sb.ToString());
        }
        public int INI_RdInt(string key, int defaultvalue)
        {
            return INI_RdInt(_lastSection, key, defaultvalue);
        }

        /// <summary>
        /// Uses "??" as a marker for a missing key. A value of 1 gives true, any other integer
        /// gives false ("2" is false), and empty or non-numeric text keeps the default. A stored
        /// value of ?? also reads as the default.
        /// </summary>
        public bool INI_RdBool(string section, string key, bool defaultvalue)
        {
            StringBuilder sb = new StringBuilder(250);
            _lastSection = section;
            int retVal = GetPrivateProfileString(_lastSection, key, "??", sb, 250, _iniFilePath);
            if (sb.ToString() == "??")
                return defaultvalue;
            else
            {
                try { defaultvalue = (int.Parse(sb.ToString()) == 1); }
                catch { }
            }
            return defaultvalue;
        }
        public bool INI_RdBool(string key, bool defaultvalue)
        {
            return INI_RdBool(_lastSection, key, defaultvalue);
        }


        /// <summary>
        /// The default text, the parse here and the output of INI_WrDouble all use the current
        /// culture. A file written under one decimal separator and read under another may parse to
        /// a different number or fall back to the default.
        /// </summary>
        public double INI_RdDouble(string section, string key, double defaultvalue)
        {
            StringBuilder sb = new StringBuilder(250);
            _lastSection = section;
            int retVal = GetPrivateProfileString(_lastSection, key, defaultvalue.ToString(), sb, 250, _iniFilePath);
            if (retVal < 1)
                return defaultvalue;
            else
            {
                try { return double.Parse(sb.ToString()); }
                catch (Exception ex)
                {
                    System.Diagnostics.Debug.WriteLine(ex.Message);
                    System.Diagnostics.Debug.WriteLine(string.Format("INI_RdDouble [{0}].{1}:", section, key));
                }
                return defaultvalue;
            }
        }
        public string LastSection
        {
            get { return _lastSection; }
            set { _lastSection = value; }
        }
        public double INI_RdDouble(string key, double defaultvalue)
        {
            return INI_RdDouble(_lastSection, key, defaultvalue);
        }


        /// <summary>
        /// Negative or non-numeric text fails uint.Parse; the failure is logged and the default is
        /// returned.
        /// </summary>
        public uint INI_RdUInt(string section, string key, uint defaultvalue)
        {
            StringBuilder sb = new StringBuilder(250);
            _lastSection = section;
            int retVal = GetPrivateProfileString(_lastSection, key, defaultvalue.ToString(), sb, 250, _iniFilePath);
            if (retVal < 1)
                return defaultvalue;
            else
            {
                try { return uint.Parse(sb.ToString()); }
                catch (Exception ex)
                {
                    System.Diagnostics.Debug.WriteLine(ex.Message);
                    System.Diagnostics.Debug.WriteLine(string.Format("INI_RdDouble [{0}].{1}:", section, key));
                }
                return defaultvalue;
            }
        }
        public uint INI_RdUInt(string key, uint defaultvalue)
        {
            return INI_RdUInt(_lastSection, key, defaultvalue);
        }


        //========================================
        public int INI_WrStr(string section, string key, string value)
        {
            // Per WritePrivateProfileString, a null value deletes the key and a null key deletes
            // the whole section.
            _lastSection = section;
            return WritePrivateProfileString(_lastSection, key, value, _iniFilePath);
        }
        public int INI_WrStr(string key, string value)
        {
            return WritePrivateProfileString(_lastSection, key, value, _iniFilePath);
        }
        /// <summary>
        /// Writes bools as "1" or "0", which INI_RdBool reads back as true and false.
        /// </summary>
        public int INI_WrBool(string section, string key, bool value)
        {
            _lastSection = section;
            string v = "0";
            if (value)
                v = "1";
            return WritePrivateProfileString(_lastSection, key, v, _iniFilePath);
        }
        public int INI_WrBool(string key, bool value)
        {
            return INI_WrBool(_lastSection, key, value);
        }
        public int INI_WrInt(string section, string key, int value)
        {
            _lastSection = section;
            return WritePrivateProfileString(_lastSection, key, value.ToString(), _iniFilePath);
        }
        public int INI_WrInt(string key, int value)
        {
            return INI_WrInt(_lastSection, key, value);
        }
        /// <summary>
        /// Uses the current culture's format, which INI_RdDouble also parses with.
        /// </summary>
        public int INI_WrDouble(string section, string key, double value)
        {
            _lastSection = section;
            return WritePrivateProfileString(_lastSection, key, value.ToString(), _iniFilePath);
        }
        public int INI_WrDouble(string key, double value)
        {
            return INI_WrDouble(_lastSection, key, value);
        }

        #endregion helpers
    }
}
