/*
 * Reads and writes typed key/value entries in one INI file through the Windows profile-string API.
 * Each method that takes a section stores it in _lastSection, and the overloads without a section
 * reuse it, so their result depends on the order of earlier calls. Reads use a 250-character
 * buffer and return the caller's default when the key is missing. Most readers also fall back to
 * the default when the text does not parse; INI_RdInt lets the parse exception reach the caller.
 * Writers return the Win32 result, which is nonzero on success.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;

namespace PSD_Downloader
{
    //Handles reading and writing to an ini-file.
    public class PSD_Inifile
    {
        /// <summary>
        /// Passed to every API call unchanged; the class never opens the file itself.
        /// </summary>
        private string _iniFilePath;
        // We save the last section, so we do not need to specify it with every call
        private string _lastSection;

        /// <summary>
        /// Writes or replaces one key in a section, creating the file or section if needed; returns
        /// nonzero on success.
        /// </summary>
        [DllImport("kernel32", SetLastError = true)]
        static extern int WritePrivateProfileString(string section, string key,
                                                           string value, string fileName);

        /// <summary>
        /// Copies the value, or the given default when the key is missing, into result and returns
        /// the number of characters copied without the terminating null.
        /// </summary>
        [DllImport("kernel32", SetLastError = true)]
        static extern int GetPrivateProfileString(string section, string key, string defaultValue,
                                                   StringBuilder result, int size, string fileName);

        public PSD_Inifile(string iniFilePath)
        {
            _iniFilePath = iniFilePath;
        }

        public string IniFilePath { get { return _iniFilePath; } }

        public bool IniFileExists { get { return System.IO.File.Exists(_iniFilePath); } }

        
        public string INI_RdStr(string section, string key, string defaultvalue)
        {
            // Values longer than the buffer come back truncated to fit.
            StringBuilder temp = new StringBuilder(250);
            _lastSection = section;
            int i = GetPrivateProfileString(_lastSection, key, defaultvalue, temp, 250, _iniFilePath);
            // A positive count covers both a found value and a non-empty default copied by the
            // API; only an empty value with an empty default reaches the fallback below.
            if (i > 0)
            {
                return temp.ToString();
            }
            // A null default yields "" rather than null.
            if (defaultvalue == null) return "";
            return defaultvalue.ToString();
        }

        public string INI_RdStr(string key, string defaultvalue)
        {
            return INI_RdStr(_lastSection, key, defaultvalue);
        }


        public int INI_RdInt(string section, string key, int defaultvalue)
        {
            StringBuilder temp = new StringBuilder(250);
            _lastSection = section;
            // The default is passed as text, so for a missing key with default 5 the API returns
            // "5", which parses back to 5.
            int i = GetPrivateProfileString(_lastSection, key, defaultvalue.ToString(), temp, 250, _iniFilePath);
            // A count below 1 means an empty value and an empty default text, so the integer
            // default is returned directly.
            if (i < 1) return defaultvalue;
            return Int32.Parse(temp.ToString());
        }

        public int INI_RdInt(string key, int defaultvalue)
        {
            return INI_RdInt(_lastSection, key, defaultvalue);
        }



        public bool INI_RdBool(string section, string key, bool defaultvalue)
        {
            StringBuilder temp = new StringBuilder(250);
            _lastSection = section;
            // A bool default cannot be sent as text, so "??" marks a missing key.
            int i = GetPrivateProfileString(_lastSection, key, "??", temp, 250, _iniFilePath);
            if (temp.ToString() == "??") return defaultvalue;
            try
            {
                // Only the integer 1 counts as true: "1" gives true, "2" or "0" give false, and
                // text such as "yes" fails to parse and keeps the default.
                defaultvalue = (Int32.Parse(temp.ToString()) == 1);
            }
            catch
            {
            }

            return defaultvalue;
        }

        public bool INI_RdBool(string key, bool defaultvalue)
        {
            return INI_RdBool(_lastSection, key, defaultvalue);
        }


        public double INI_RdDouble(string section, string key, double defaultvalue)
        {
            StringBuilder temp = new StringBuilder(250);
            _lastSection = section;
            // Both ToString and Double.Parse use the current culture, so the decimal separator
            // must match the culture that wrote the value.
            int i = GetPrivateProfileString(_lastSection, key, defaultvalue.ToString(), temp, 250, _iniFilePath);
            if (i < 1) return defaultvalue;
            double xll;
            try
            {
                xll = Double.Parse(temp.ToString());
            }
            catch (Exception ex)
            {
                // A value that does not parse is reported to debug output, and the default is used
                // instead.
                System.Diagnostics.Debug.WriteLine(ex.Message);
                System.Diagnostics.Debug.WriteLine(String.Format("INI_RdDouble [{0}].{1}:", section, key));
                xll = defaultvalue;
            }
            return xll;
        }

        public double INI_RdDouble(string key, double defaultvalue)
        {
            return INI_RdDouble(_lastSection, key, defaultvalue);
        }

        public uint INI_RdUInt(string section, string key, uint defaultvalue)
        {
            StringBuilder temp = new StringBuilder(250);
            _lastSection = section;
            int i = GetPrivateProfileString(_lastSection, key, defaultvalue.ToString(), temp, 250, _iniFilePath);
            if (i < 1) return defaultvalue;
            uint xll;
            try
            {
                // Negative or non-numeric text makes uint.Parse throw; the catch below then
                // returns the default.
                xll = uint.Parse(temp.ToString());
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
                System.Diagnostics.Debug.WriteLine(String.Format("INI_RdDouble [{0}].{1}:", section, key));
                xll = defaultvalue;
            }
            return xll;
        }
        public uint INI_RdUInt(string key, uint defaultvalue)
        {
            return INI_RdUInt(_lastSection, key, defaultvalue);
        }


        public Int32 INI_WrStr(string section, string key, string value)
        {
            // Remembering the section lets following two-argument writes target it, as
            // WrBatchResult relies on.
            _lastSection = section;
            return WritePrivateProfileString(_lastSection, key, value, _iniFilePath);
        }

        /// <summary>
        /// This overload does not change _lastSection; it writes into whatever section was used
        /// last.
        /// </summary>
        public Int32 INI_WrStr(string key, string value)
        {
            return WritePrivateProfileString(_lastSection, key, value, _iniFilePath);
        }

        public Int32 INI_WrBool(string section, string key, bool value)
        {
            _lastSection = section;
            // Booleans are stored as "1" or "0", which INI_RdBool reads back correctly because it
            // treats only 1 as true.
            string valueStr = "0";
            if (value) valueStr = "1";
            return WritePrivateProfileString(_lastSection, key, valueStr, _iniFilePath);
        }

        public Int32 INI_WrBool(string key, bool value)
        {
            return INI_WrBool(_lastSection, key, value);
        }


        public Int32 INI_WrInt(string section, string key, int value)
        {
            _lastSection = section;
            return WritePrivateProfileString(_lastSection, key, value.ToString(), _iniFilePath);
        }

        public Int32 INI_WrInt(string key, int value)
        {
            return INI_WrInt(_lastSection, key, value);
        }

        public Int32 INI_WrDouble(string section, string key, double value)
        {
            _lastSection = section;
            // Formatted with the current culture, matching how INI_RdDouble parses the value.
            return WritePrivateProfileString(_lastSection, key, value.ToString(), _iniFilePath);
        }

        public Int32 INI_WrDouble(string key, double value)
        {
            return INI_WrDouble(_lastSection, key, value);
        }

    }
}
