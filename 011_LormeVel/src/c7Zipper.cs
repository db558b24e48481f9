/*
 * Runs an archiver executable as a child process to zip, unzip and test archives. The class
 * derives from Process and reuses itself: each DO_ method replaces StartInfo, starts itself and
 * waits with a timeout. One instance therefore runs one job at a time. Return codes are 0 for
 * success, -1 when Start returns false, -2 when Start throws and -3 on timeout; the password unzip
 * also returns the tool's exit code. DO_CheckPasswort uses a separate process with captured
 * output, and passwords pass through QuotePassword.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;

namespace LormeVel
{
    public class c7Zipper : Process
    {
        /// <summary>
        /// Comes from PSD_core.PATH_7Zexe() or from the constructor argument.
        /// </summary>
        private string theBinPath;
        /// <summary>
        /// Overwritten by each call; DO_CheckPasswort uses a local variable of the same name
        /// instead.
        /// </summary>
        private string args;
        private string lastAction;

        public string LastAction { get { return lastAction; } }

        public c7Zipper()
        {
            theBinPath =DorveRel.PSD_core.PATH_7Zexe();
        }

        public c7Zipper(string binpath)
        {
            theBinPath = binpath;
        }

        /// <summary>
        /// creates a zip archive: .zip
        /// </summary>
        /// <param name="sourcefolder"></param>
        /// <param name="targetzipfile"></param>
        /// <param name="hideWindow"></param>
        /// <returns>0=success</returns>
        public int DO_ZipFolder(string sourcefolder, string targetzipfile, bool hideWindow)
        {
            // 0 unless a start failure or a timeout below changes it; the tool's exit code is not
            // checked here.
            int res = 0;
            // {0} is a double quote. For example, C:\a into C:\b.zip gives ` a -r "C:\b.zip"
            // "C:\a\*"`.
            args = String.Format(" a -r {0}{2}{0} {0}{1}{0}", '"', Path.Combine(sourcefolder, "*"), targetzipfile);
 
            this.StartInfo = new ProcessStartInfo(this.theBinPath, args);
            StartInfo.CreateNoWindow = hideWindow;    
   
            StartInfo.ErrorDialog = false;
            StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;

            // Only this method sets LastAction, so after other jobs it still shows the last zip
            // command.
            lastAction = String.Format(" # 7Z {0} {1}", this.StartInfo.FileName, this.StartInfo.Arguments);
            try
            {
                if (!this.Start())
                {
                    res = -1;
                }
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
                res = -2;
            }

            // The wait runs only after a successful start. On timeout the process is not killed
            // here, unlike the unzip methods.
            if (res == 0 && !this.WaitForExit(10000))
            {
                res = -3;
            }
            
            return (res);
            
        }

        /// <summary>
        /// unzip a .zip file: specify target folder without '\' at the end
        /// </summary>
        /// <param name="sourcezipfile"></param>
        /// <param name="targetfolder"></param>
        /// <returns>0=success</returns>
        public int DO_UnZipFolder(string sourcezipfile, string targetfolder)
        {
           

            int res = 0;
            // For example, C:\a.zip into C:\t gives ` x -r "C:\a.zip" -o"C:\t" *.*`. A trailing
            // backslash on the folder would sit just before the closing quote, where Windows
            // command-line parsing reads \" as an escaped quote.
            args = String.Format(" x -r {0}{1}{0} -o{0}{2}{0} *.*", '"', sourcezipfile, targetfolder);
            
 
            this.StartInfo = new ProcessStartInfo(this.theBinPath, args);
            StartInfo.CreateNoWindow = true;    
   
            StartInfo.ErrorDialog = false;
            StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            Debug.WriteLine(String.Format(" # 7Z {0} {1}", this.StartInfo.FileName, this.StartInfo.Arguments));
            try
            {
                if (!this.Start())
                {
                    res = -1;
                    GUI_ShowError("Process Start failed", theBinPath);
                }
            }
            catch (Exception e)
            {
                GUI_ShowError("Process Start", e.Message);
                res = -2;
            }

            // After 20 s the process is killed; the exit code is not examined.
            if (res == 0 && !this.WaitForExit(20000))
            {
                res = -3;
               
                KillThisProcess();
            }
            
            return (res);
            
        }

        /// <summary>
        /// unzip a .zip file: specify target folder without '\' at the end
        /// </summary>
        /// <param name="sourcezipfile"></param>
        /// <param name="targetfolder"></param>
        /// <param name="password">if empty the call is without password</param>
        /// <returns>0=success</returns>
        public int DO_UnZipFolder(string sourcezipfile, string targetfolder, string password)
        {
            int res = 0;

            // Only an exact empty string skips the switch; null goes to the else branch and
            // becomes -p"" through QuotePassword.
            if (password == "")
            {
                args = String.Format(" x -r {0}{1}{0} -o{0}{2}{0} *.*", '"', sourcezipfile, targetfolder);
            }
            else
            {
                args = String.Format(" x -r {0}{1}{0} -o{0}{2}{0} *.* -p{3}", '"', sourcezipfile, targetfolder, QuotePassword(password));
            }
           
            this.StartInfo = new ProcessStartInfo(this.theBinPath, args);
            StartInfo.CreateNoWindow = true;

            StartInfo.ErrorDialog = true;
            StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            try
            {
                if (!this.Start())
                {
                    GUI_ShowError("Process Start failed", theBinPath);
                    res = -1;
                }
            }
            catch (Exception e)
            {
                GUI_ShowError("Process Start", e.Message);
                res = -2;
            }

            if (res == 0 && !this.WaitForExit(20000))
            {
                res = -3;
                KillThisProcess();

            }
            else if (res == 0 && this.ExitCode != 0)
            {
                res = this.ExitCode;
            }

            return (res);

        }

        /// <summary>
        /// Try to open zip arhive with password; only allowerd: zip, 7z
        /// </summary>
        /// <param name="sourcezipfile"></param>
        /// <param name="password"></param>
        /// <returns>-1 = not allowed, 0 = zip: ok, 1= 7z: ok, -2 = unknwon</returns>
        public int DO_CheckPasswort(string sourcezipfile, string password)
        {

            // t tests the archive, -y answers prompts with yes, and -bse1 sends error messages to
            // standard output, so "Wrong password" shows up in the captured text.
            string args = String.Format("t {0}{1}{0} -p{2} -y -bse1", '"', sourcezipfile, QuotePassword(password));
            string results;
            
            System.Diagnostics.Process externalProcess = new System.Diagnostics.Process();

            externalProcess.StartInfo.CreateNoWindow = true;
            externalProcess.StartInfo.FileName = theBinPath;
            externalProcess.StartInfo.UseShellExecute = false;
            externalProcess.StartInfo.RedirectStandardOutput = true;
            externalProcess.StartInfo.RedirectStandardInput = true;
            externalProcess.StartInfo.WorkingDirectory = Path.GetDirectoryName(sourcezipfile);
            externalProcess.StartInfo.Arguments = args;
            // ReadToEnd blocks until the tool closes its output; there is no timeout.
            externalProcess.Start();

            StreamReader externalOutput = externalProcess.StandardOutput;
            results = externalOutput.ReadToEnd();


            int pos_zip = results.IndexOf("Type = zip");
            int pos_7z = results.IndexOf("Type = 7z");

            // "Wrong password" is checked first, so output that holds both it and "Type = zip"
            // returns -1.
            int pos_Err = results.IndexOf("Wrong password");
            if (pos_Err >= 0) { return (-1); }
            else if (pos_zip >= 0) { return (0); }
            else if (pos_7z >= 0) { return (1); }

            return (-2);
        }

        /// <summary>
        /// creates a zip archive: .7z
        /// </summary>
        /// <param name="sourcefilepath"></param>
        /// <param name="targetzipfile"></param>
        /// <param name="password"></param>
        /// <param name="hideWindow"></param>
        /// <returns>0=success</returns>
        public int DO_ZipFile(string sourcefilepath, string targetzipfile, string password,bool hideWindow)
        {
            // A null or empty password adds no password switch; for example, C:\f.txt into C:\z.7z
            // gives ` a -r "C:\z.7z" "C:\f.txt"`.
            int res = 0;
            if (string.IsNullOrEmpty(password))
            {
                args = String.Format(" a -r {0}{2}{0} {0}{1}{0}", '"', sourcefilepath, targetzipfile);
            }
            else
            {
                 args = String.Format(" a -r -p:{3} {0}{2}{0} {0}{1}{0}", '"', sourcefilepath, targetzipfile, QuotePassword(password));
            }
           
            this.StartInfo = new ProcessStartInfo(this.theBinPath, args);
            StartInfo.CreateNoWindow = hideWindow;

            StartInfo.ErrorDialog = false;
            StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            try
            {
                if (!this.Start())
                {
                    res = -1;
                }
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
                res = -2;
            }

            // On timeout the process keeps running, and the result is -3.
            if (res == 0 && !this.WaitForExit(10000))
            {
                res = -3;
            }

            return (res);

        }

        /// <summary>
        /// Follows Windows argument quoting. Backslashes before a quote are doubled and the quote
        /// escaped, and trailing backslashes are doubled because the closing quote follows them.
        /// Examples: a"b gives "a\"b", ab\ gives "ab\\", a\"b gives "a\\\"b", and null gives "".
        /// </summary>
        private static string QuotePassword(string password)
        {
            if (password == null) password = "";
            string escaped = Regex.Replace(password, "(\\\\*)\"", "$1$1\\\"");
            escaped = Regex.Replace(escaped, "(\\\\+)$", "$1$1");
            return ("\"" + escaped + "\"");
        }

        /// <summary>
        /// Writes both strings to debug output, then passes them to PSD_core.GUI_ShowError.
        /// </summary>
        private void GUI_ShowError(string caption, string text)
        {

            Debug.WriteLine(caption);
            Debug.WriteLine(text);

            DorveRel.PSD_core.GUI_ShowError(caption, text);
        }
        /// <summary>
        /// Any exception from Kill, such as one raised because the process has already ended, is
        /// only written to debug output.
        /// </summary>
        private void KillThisProcess()
        {
            try
            {
                this.Kill();
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
            }
        }
    }

    
}
