/*
 * Holds process-wide static helpers: typed reads and writes of one INI file through the Win32
 * private-profile calls, paths in the user's documents folder, version and build-date text from
 * the executing assembly, a timestamp string and two message-box wrappers. InitializeCore must run
 * first, because every INI method passes INI_FilePath, which stays null until then. Each reader
 * asks GetPrivateProfileString for at most 250 characters and converts the text to the wanted
 * type, falling back to the caller's default. Each writer converts its value to text and returns
 * the Win32 result, which is nonzero on success.
 */
using System;
using System.Text;

using System.Reflection;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ValreTro
{
    public class Core
    {
        /// <summary>
        /// Set only by InitializeCore, so it is null for any INI call made before that.
        /// </summary>
        private static String _INI_FilePath;

        /// <summary>
        /// SetLastError lets Marshal.GetLastWin32Error report why a call failed.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "WritePrivateProfileString", SetLastError = true)]
        private static extern int WritePrivateProfileString(string section, string key, string value, string fileName);
        /// <summary>
        /// Copies the stored value, or defaultValue when the key is missing, into result and
        /// returns the count of characters copied without the terminator; longer values are cut to
        /// fit size.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString", SetLastError = true)]
        private static extern int GetPrivateProfileString(string section, string key, string defaultValue, System.Text.StringBuilder result, int size, string fileName);

        public static String INI_FilePath { get { return _INI_FilePath; } }

        /// <summary>
        /// Same as INI_RdStr with the section fixed to SYSTEM; INI_RdSystemInt and INI_WrSystemStr
        /// do the same for their types.
        /// </summary>
        public static String INI_RdSystemStr(string key, string defaultvalue)
        {
            return INI_RdStr("SYSTEM", key, defaultvalue);
        }

        public static String INI_RdStr(string section, string key, string defaultvalue)
        {
            const int size = 250;
            StringBuilder result = new StringBuilder(size);
            int retsize = GetPrivateProfileString(section, key, defaultvalue, result, size, INI_FilePath);
            // A key that is present but empty also returns 0 characters, so it reads back as the
            // default as well.
            if (retsize < 1) return defaultvalue.ToString();
            return result.ToString();
        }

        public static int INI_RdSystemInt(string key, int defaultvalue)
        {
            return INI_RdInt("SYSTEM", key, defaultvalue);
        }

        public static int INI_RdInt(string section, string key, int defaultvalue)
        {
            const int size = 250;
            StringBuilder result = new StringBuilder(size);
            // The default is passed as text, so a missing key yields that text and parses back to
            // the same number.
            int retsize = GetPrivateProfileString(section, key, defaultvalue.ToString(), result, size, INI_FilePath);
            if (retsize < 1) return defaultvalue;
            // Text that is not an integer, such as "abc", makes Int32.Parse throw FormatException,
            // and nothing here catches it.
            return Int32.Parse(result.ToString());
        }

        public static Boolean INI_RdBool(string section, string key, Boolean defaultvalue)
        {
            const int size = 250;
            StringBuilder result = new StringBuilder(size);
            // The "??" default tells a missing key apart from a stored value; retsize is not
            // checked.
            int retsize = GetPrivateProfileString(section, key, "??", result, size, INI_FilePath);
            if (result.ToString() == "??") return defaultvalue;
            // Only text that parses to 1 is true: "1" gives true, "0" or "2" give false, and
            // non-numeric text throws FormatException.
            return (Int32.Parse(result.ToString()) == 1);
        }

        public static double INI_RdDouble(string section, string key, double defaultvalue)
        {
            const int size = 250;
            StringBuilder result = new StringBuilder(size);
            int retsize = GetPrivateProfileString(section, key, defaultvalue.ToString(), result, size, INI_FilePath);
            double ret;
            if (retsize < 1)
                ret = defaultvalue;
            else
            {
                try
                {
                    // Parsing uses the current culture, the same one INI_WrDouble formats with;
                    // any failure goes to debug output and the default is returned.
                    ret = double.Parse(result.ToString());
                }
                catch (Exception e)
                {
                    Debug.WriteLine(e.Message.ToString());
                    ret = defaultvalue;
                }
            }
            return ret;
        }

        public static int INI_WrSystemStr(string key, string value)
        {
            return WritePrivateProfileString("SYSTEM", key, value, INI_FilePath);

        }

        public static int INI_WrStr(string section, string key, string value)
        {
            return WritePrivateProfileString(section, key, value, INI_FilePath);

        }

        public static int INI_WrBool(string section, string key, Boolean value)
        {
            // Booleans are stored as "0" or "1", the form INI_RdBool reads back.
            string _value = "0";
            if (value) _value = "1";

            return WritePrivateProfileString(section, key, _value, INI_FilePath);
        }

        public static int INI_WrInt(string section, string key, int value)
        {
            return WritePrivateProfileString(section, key, value.ToString(), INI_FilePath);
        }

        public static int INI_WrDouble(string section, string key, double value)
        {
            return WritePrivateProfileString(section, key, value.ToString(), INI_FilePath);
        }

        public static void InitializeCore()
        {
            Debug.WriteLine(">> InitializeCore");
            // Every later INI call reads and writes this file in the documents folder.
            _INI_FilePath = Core.DIR_GetMyDocuments("PSD_ProfileViewer.INI");
        }

        public static String DIR_GetMyDocuments()
        {
            return System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }

        public static String DIR_GetMyDocuments(String filename)
        {
            // Joins with a single backslash by plain concatenation, so filename should not start
            // with one.
            return System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\" +  filename;
        }

        public static String GetAssemblyVersion()
        {
            Version version = Assembly.GetExecutingAssembly().GetName().Version;

            // Gives the four-part text Major.Minor.Build.Revision.
            return version.ToString();
        }

        public static String GetAssemblyBuildDate()
        {
            Version version = Assembly.GetExecutingAssembly().GetName().Version;

            int bld = version.Build; // days since 1.1.2000
            int rev = version.Revision; // seconds / 2

            // Example: Build 100 and Revision 21600 give the base date plus 100 days plus 43200
            // seconds, i.e. noon on day 100; only the date part is returned.
            DateTime startDate = new DateTime(2000, 1, 1);
            // add the days of the build 
            startDate = startDate.Add(new TimeSpan((long)TimeSpan.TicksPerDay * bld));
            // add the seconds since midnight
            startDate = startDate.Add(new TimeSpan((long)TimeSpan.TicksPerSecond * 2 * rev));

            return string.Format("Build date: {0}", startDate.ToShortDateString());
        }

        /// <summary>
        /// 1 == YYYYMMDD only
        /// 0 == YYYYMMDD-hhmmss
        /// </summary>
        public static String DT_GetNowString(int mode)
        {
            // Any mode other than 0 or 1 returns this empty string.
            String str = "";
            try
            {
                DateTime dt = DateTime.Now;
                if (mode == 1)
                {
                    // Zero padding keeps the result at 8 characters in mode 1 and 15 in mode 0.
                    str = string.Format("{0:D4}{1:D2}{2:D2}", dt.Year, dt.Month, dt.Day);
                }
                if (mode == 0)
                {
                    str = string.Format("{0:D4}{1:D2}{2:D2}-{3:D2}{4:D2}{5:D2}", dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second);
                }

            }
            catch { };
            return str;
        }

        // Show dialogs
        public static DialogResult GUI_ShowConfirmation(String caption, String text)
        {
            // Shows Yes and No buttons, so callers compare the result with DialogResult.Yes.
            return MessageBox.Show(text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
        }

        public static void GUI_ShowInfo(String caption, String text)
        {
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

    }

}
