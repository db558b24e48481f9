/*
 * Static helpers shared by the program: typed reads and writes of an INI file in the user's
 * Documents folder, built on the kernel32 private-profile functions, plus assembly version text,
 * timestamp strings and message boxes. InitializeCore sets the file path that every INI method
 * passes to the API, so it must run before any of them. Booleans are stored as "0"/"1" and numbers
 * as current-culture text, so each reader parses what its matching writer produced.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Diagnostics;

namespace ValreTro
{
    public class Core
    {
        #region ***** Member declarations ***********************************

        /// <summary>
        /// Assigned only in InitializeCore; until then every INI read and write receives a null
        /// path.
        /// </summary>
        private static string _INI_FilePath;

        [DllImport("kernel32", EntryPoint = "WritePrivateProfileString", SetLastError = true)]
        private static extern int WritePrivateProfileString(string section, string key, string val, string filePath);

        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString", SetLastError = true)]
        static extern int GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, int nSize, string lpFileName);

        #endregion


        #region ***** 3.0 Properties *****************************************

        public static string INI_FilePath
        {
            get
            {
                return _INI_FilePath;
            }
        }

        #endregion




        #region ***** 4.0 Verwaltung der INI-Files *****************************

        public static string INI_RdSystemStr(string key, string defaultvalue)
        {
            return INI_RdStr("SYSTEM", key, defaultvalue);
        }

        /// <summary>
        /// The 250-character buffer truncates longer values. For a missing key the API copies the
        /// default into the buffer itself, so the fallback branch only covers an empty result.
        /// </summary>
        public static string INI_RdStr(string section, string key, string defaultvalue)
        {
            StringBuilder value1 = new StringBuilder(250);
            int nrChars = GetPrivateProfileString(section, key, defaultvalue, value1, 250, INI_FilePath);
            if (nrChars < 1) return defaultvalue.ToString();
            else return value1.ToString();
        }


        public static int INI_RdSystemInt(string key, int defaultvalue)
        {
            return INI_RdInt("SYSTEM", key, defaultvalue);
        }

        /// <summary>
        /// The default is passed as text so that a missing key yields that text, which then parses
        /// back to the same number. A non-numeric entry makes int.Parse throw, and nothing here
        /// catches it.
        /// </summary>
        public static int INI_RdInt(string section, string key, int defaultvalue)
        {
            StringBuilder value1 = new StringBuilder(250);
            int nrChars = GetPrivateProfileString(section, key, defaultvalue.ToString(), value1, 250, INI_FilePath);
            if (nrChars < 1) return defaultvalue;
            else return int.Parse(value1.ToString());
        }


        /// <summary>
        /// "??" serves as a sentinel to detect a missing key. Otherwise only the number 1 gives
        /// true; "0" or any other integer gives false, and non-numeric text throws.
        /// </summary>
        public static bool INI_RdBool(string section, string key, bool defaultvalue)
        {
            StringBuilder value1 = new StringBuilder(250);
            int nrChars = GetPrivateProfileString(section, key, "??", value1, 250, INI_FilePath);
            if (value1.ToString() == "??") return defaultvalue;
            else
            {
                int ival = int.Parse(value1.ToString()); if (ival == 1) return true;
                else return false;
            }
        }


        /// <summary>
        /// Unlike INI_RdInt, parse failures are caught, logged and turned into the default. Both
        /// ToString and Parse use the current culture, so the stored decimal separator depends on
        /// it.
        /// </summary>
        public static double INI_RdDouble(string section, string key, double defaultvalue)
        {
            StringBuilder value1 = new StringBuilder(250);
            int nrChars = GetPrivateProfileString(section, key, defaultvalue.ToString(), value1, 250, INI_FilePath);
            if (nrChars < 1) return defaultvalue;
            else
            {
                try
                {
                    return double.Parse(value1.ToString());
                }
                catch(Exception exc)
                {
                    Debug.WriteLine(exc.Message.ToString());
                    return defaultvalue;
                }
            }

        }


        /// <summary>
        /// The API's integer result is passed back unchanged.
        /// </summary>
        public static int INI_WrSystemStr(string key, string value)
        {
            return WritePrivateProfileString("SYSTEM", key, value, INI_FilePath);
        }


        public static int INI_WrStr(string section, string key, string value)
        {
            return WritePrivateProfileString(section, key, value, INI_FilePath);
        }


        /// <summary>
        /// Writes "1" or "0", the form INI_RdBool reads back.
        /// </summary>
        public static int INI_WrBool(string section, string key, bool value)
        {
            string sval = "0"; if (value == true) sval = "1";
            return WritePrivateProfileString(section, key, sval, INI_FilePath);
        }


        public static int INI_WrInt(string section, string key, int value)
        {
            return WritePrivateProfileString(section, key, value.ToString(), INI_FilePath);
        }


        /// <summary>
        /// Formatted with the current culture, matching the parsing in INI_RdDouble.
        /// </summary>
        public static int INI_WrDouble(string section, string key, double value)
        {
            return WritePrivateProfileString(section, key, value.ToString(), INI_FilePath);
        }


        /// <summary>
        /// Must be called before any INI_ method, because it is the only place that sets the file
        /// path.
        /// </summary>
        public static void InitializeCore()
        {

            Debug.WriteLine(">> InitializeCore");

            // ---- INI Setup -------------------------------
            _INI_FilePath = DIR_GetMyDocuments("LANRAVO_ProfileViewer.INI");

        }

        #endregion




        #region ***** 6.0 Generelle Routinen ***********************************

        public static string DIR_GetMyDocuments()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        }


        public static string DIR_GetMyDocuments(string filename)
        {
            // The file name is appended after a backslash, with no check for an existing
            // separator.
            return Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "\\" + filename;
        }


        #endregion

        #region ***** 6.x Versionsstring **************************************

        public static string GetAssemblyVersion()
        {
            System.Version v = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            int major = v.Major;
            int minor = v.Minor;
            int build = v.Build;
            int revision = v.Revision;

            return v.ToString();
        }


        public static string GetAssemblyBuildDate()
        {
            System.Version v = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;

            // Build is read as a count of days after the fixed base date and Revision as a count
            // of two-second steps. For example, Build 10 and Revision 1800 give ten days plus 3600
            // seconds, one hour into the tenth day. Only the date part is shown.
            DateTime compileTime = new System.DateTime(2000, 1, 1).Add(new System.TimeSpan(v.Build * System.TimeSpan.TicksPerDay + System.TimeSpan.TicksPerSecond * 2 * v.Revision));

            return string.Format("Build date: {0}", compileTime.ToShortDateString());
        }





        #endregion

        #region ***** 6.x Time methods ****************************************

        /// <summary>
        /// Mode 1 gives eight digits (year, month, day); mode 0 adds a dash and six digits of hour,
        /// minute and second. Any other mode, or an exception, returns an empty string.
        /// </summary>
        public static string DT_GetNowString(int mode)
        {
            string s = "";
            try
            {
                DateTime dt = DateTime.Now;
                // nur Datum: YYYY MM DD -> YYYYMMDD
                if (mode == 1)
                {
                    s = string.Format("{0:D4}{1:D2}{2:D2}", dt.Year, dt.Month, dt.Day);
                }

                // YYYY_MM_DD_HH:mm:ss -> YYYYMMDD-HHmmss
                if (mode == 0)
                {
                    s = string.Format("{0:D4}{1:D2}{2:D2}-{3:D2}{4:D2}{5:D2}", dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second);

                }
            }
            catch
            {
            }

            return s;
        }


        #endregion

        #region ***** 6.x MessageBox methods *********************************

        /// <summary>
        /// Returns DialogResult.Yes or DialogResult.No, depending on the button the user chose.
        /// </summary>
        public static DialogResult GUI_ShowConfirmation(string caption, string text)
        {
            return MessageBox.Show(text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
        }

        public static void GUI_ShowInfo(string caption, string text)
        {
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion
    }
}
