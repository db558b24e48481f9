using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace MiveLio
{
    /// <summary>
    /// PSD Class for handling ini files
    /// </summary>
    public class PSDinifile
    {
        /// <summary>
        /// Path to INI file
        /// </summary>
        private string _iniFilePath;
        /// <summary>
        /// Every section-taking read or write stores its section here, and the key-only overloads
        /// reuse it. A key-only call made before any section was given passes a null section to the
        /// API.
        /// </summary>
        private string _lastSection;


        /// <summary>
        /// Write value to ini file
        /// </summary>
        [DllImport("kernel32", SetLastError = true)]
        private static extern int WritePrivateProfileString(string section, string key, string value, string fileName);


        /// <summary>
        /// Read value from ini file
        /// </summary>
        [DllImport("kernel32", SetLastError = true)]
        private static extern int GetPrivateProfileString(string section, string key, string defaultValue, StringBuilder result, int size, string fileName);




        /// <summary>
        /// Contructor
        /// </summary>
        public PSDinifile(string iniFilePath)
        {
            _iniFilePath = iniFilePath;
        }

        /// <summary>
        /// Read IniFilePath
        /// </summary>
        public string IniFilePath
        {
            get { return _iniFilePath; }
        }


        /// <summary>
        /// Read ini file exists flag.
        /// </summary>
        public bool IniFileExists
        {
            get
            {
                return System.IO.File.Exists(_iniFilePath);
            }
        }


        /// <summary>
        /// Read from INI with section,key default string
        /// </summary>
        public string INI_RdStr(string section, string key, string defaultvalue)
        {
            // 250 characters is the buffer limit; longer values come back truncated by
            // GetPrivateProfileString.
            StringBuilder strBuilder = new StringBuilder(250);

            _lastSection = section;
            int status = GetPrivateProfileString(_lastSection, key, defaultvalue, strBuilder, 250, _iniFilePath);
            // A return of 0 also covers a key present with an empty value, so an empty entry
            // yields the default, not "".
            if (status < 1)
                return defaultvalue.ToString();

            return strBuilder.ToString();
        }


        /// <summary>
        /// Read from INI with last section,key default string
        /// </summary>
        public string INI_RdStr(string key, string defaultvalue)
        {
            return INI_RdStr(_lastSection, key, defaultvalue);
        }


        /// <summary>
        /// Read from INI with section,key
        /// </summary>
        public int INI_RdInt(string section, string key, int defaultvalue)
        {
            StringBuilder strBuilder = new StringBuilder(250);

            _lastSection = section;
            int status = GetPrivateProfileString(_lastSection, key, defaultvalue.ToString(), strBuilder, 250, _iniFilePath);
            if (status < 1)
                return defaultvalue;

            // A non-numeric value throws FormatException here, unlike the other typed readers,
            // which fall back to the default.
            return int.Parse(strBuilder.ToString());
        }




        /// <summary>
        /// Read from INI with last section,key
        /// </summary>
        public int INI_RdInt(string key, int defaultvalue)
        {
            return INI_RdInt(_lastSection, key, defaultvalue);
        }


        /// <summary>
        /// Read from INI with section,key
        /// </summary>
        public bool INI_RdBool(string section, string key, bool defaultvalue)
        {
            StringBuilder strBuilder = new StringBuilder(250);

            _lastSection = section;
            // "??" is a marker meaning the key is missing, checked below instead of the status; a
            // stored value of exactly "??" is also read as missing.
            int status = GetPrivateProfileString(_lastSection, key, "??", strBuilder, 250, _iniFilePath);

            if (strBuilder.ToString() == "??")
                return defaultvalue;

            try
            {
                // Only the number 1 means true; any other integer gives false, and non-numeric
                // text keeps the default.
                defaultvalue = (int.Parse(strBuilder.ToString()) == 1);
            }
            catch
            {
                // return default value
            }
            return defaultvalue;
        }



        /// <summary>
        /// Read from INI last section with key
        /// </summary>
        public bool INI_RdBool(string key, bool defaultvalue)
        {
            return INI_RdBool(_lastSection, key, defaultvalue);
        }


        /// <summary>
        /// Read from INI with section,key
        /// </summary>
        public double INI_RdDouble(string section, string key, double defaultvalue)
        {
            StringBuilder strBuilder = new StringBuilder(250);

            _lastSection = section;
            int status = GetPrivateProfileString(_lastSection, key, defaultvalue.ToString(), strBuilder, 250, _iniFilePath);
            if (status < 1)
                return defaultvalue;

            try
            {
                // Parsing uses the current culture, as the writer does, so a file written under
                // one decimal separator may fall back to the default under another.
                return double.Parse(strBuilder.ToString());
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.WriteLine(e.Message);
                System.Diagnostics.Debug.WriteLine(string.Format("INI_RdDouble [{0}].{1}:", section, key));
                return defaultvalue;
            }
        }




        /// <summary>
        /// Read from INI with last section,key
        /// </summary>
        public double INI_RdDouble(string key, double defaultvalue)
        {
            return INI_RdDouble(_lastSection, key, defaultvalue);
        }



        /// <summary>
        /// Read from INI with section,key
        /// </summary>
        public uint INI_RdUInt(string section, string key, uint defaultvalue)
        {
            StringBuilder strBuilder = new StringBuilder(250);

            _lastSection = section;
            int status = GetPrivateProfileString(_lastSection, key, defaultvalue.ToString(), strBuilder, 250, _iniFilePath);
            if (status < 1)
                return defaultvalue;

            try
            {
                return uint.Parse(strBuilder.ToString());
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.WriteLine(e.Message);
                System.Diagnostics.Debug.WriteLine(string.Format("INI_RdDouble [{0}].{1}:", section, key));
                return defaultvalue;
            }
        }




        /// <summary>
        /// Read from INI with last section,key
        /// </summary>
        public uint INI_RdUInt(string key, uint defaultvalue)
        {
            return INI_RdUInt(_lastSection, key, defaultvalue);
        }


        /// <summary>
        /// Write INI with Section, key, value
        /// </summary>
        public int INI_WrStr(string section, string key, string value)
        {
            _lastSection = section;
            return WritePrivateProfileString(_lastSection, key, value, _iniFilePath);
        }



        /// <summary>
        /// Write INI with last Section, key, value
        /// </summary>
        public int INI_WrStr(string key, string value)
        {
            // Unlike the other key-only overloads, this calls the API directly, which leaves
            // _lastSection as it is.
            return WritePrivateProfileString(_lastSection, key, value, _iniFilePath);
        }


        /// <summary>
        /// Write INI with Section, key, bool-value
        /// </summary>
        public int INI_WrBool(string section, string key, bool value)
        {
            _lastSection = section;
            // Bools are stored as "0"/"1" to match INI_RdBool, which treats only 1 as true.
            string strval = "0";

            if (value)
                strval = "1";

            return WritePrivateProfileString(_lastSection, key, strval, _iniFilePath);
        }


        /// <summary>
        /// Write INI with last Section, key, bool-value
        /// </summary>
        public int INI_WrBool(string key, bool value)
        {
            return INI_WrBool(_lastSection, key, value);
        }


        /// <summary>
        /// Write INI with Section, key, int-value
        /// </summary>
        public int INI_WrInt(string section, string key, int value)
        {
            _lastSection = section;
            return WritePrivateProfileString(_lastSection, key, value.ToString(), _iniFilePath);     
        }



        /// <summary>
        /// Write INI with last Section, key, int-value
        /// </summary>
        public int INI_WrInt(string key, int value)
        {
            return INI_WrInt(_lastSection, key, value);
        }


        /// <summary>
        /// Write INI with Section, key, double-value
        /// </summary>
        public int INI_WrDouble(string section, string key, double value)
        {
            _lastSection = section;
            // ToString uses the current culture and default formatting, matching the
            // culture-dependent parse in INI_RdDouble.
            return WritePrivateProfileString(_lastSection, key, value.ToString(), _iniFilePath);
        }



        /// <summary>
        /// Write INI with last Section, key, double-value
        /// </summary>
        public int INI_WrDouble(string key, double value)
        {
            return INI_WrDouble(_lastSection, key, value);
        }
    }
}
