/*
 * Finds, launches and watches one external CODESYS process for the PLC tools. The executable path
 * is read from the ServoManager INI section "Codesys" at construction, and it can be replaced
 * through a file dialog, which also saves the new path back to the INI. StartCodesys builds the
 * command line from the saved profile and an optional project or archive path. It then starts the
 * process and subscribes to its exit. State and CodesysInstance_Running read the Process object
 * and the Closed flag that the exit handler sets.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace DorveRel
{
	public class Codesys
	{
		private Process CodesysProcess;
		private FileInfo CodesysExe;
		private FileVersionInfo CodesysVersionInfo;
		private bool Closed;
		private int StartTime;
		private string pathCodesys;
		
		/// <summary>
		/// Of these values the State getter below only ever returns Undefined, NotStarted, Running
		/// and Closed.
		/// </summary>
		public enum eRunningState
		{
			Undefined = -2,
			NotStarted,
			Starting,
			Started,
			Running = 10,
			Closed = 100
		}
		
		public Codesys()
		{
			Get_CodesysExe(PSD_core.PSD_ServoManager.INI_RdStr("Codesys", "Path", ""));
		}
		
		/// <summary>
		/// A path that is not an existing file clears all three fields, so CodesysExeFound becomes
		/// false. It does not throw.
		/// </summary>
		public void Get_CodesysExe(string thePathCodesys)
		{
			if (File.Exists(thePathCodesys)) {
				CodesysExe = new FileInfo(thePathCodesys);
				CodesysVersionInfo = FileVersionInfo.GetVersionInfo(thePathCodesys);
				pathCodesys = thePathCodesys;
			}
			else
			{
				CodesysExe = null;
				CodesysVersionInfo = null;
				pathCodesys = "";
			}
		}
		
		/// <summary>
		/// Walks depth-first, adding a folder's own matches before those of its subfolders. An
		/// access-denied error ends the scan of that folder but keeps what was already gathered.
		/// </summary>
		Collection<FileInfo> FindFiles(string startFolder, string filePattern)
		{
			Collection<FileInfo> collection = new Collection<FileInfo>();
			try {
				DirectoryInfo directoryInfo = new DirectoryInfo(startFolder);
				foreach (FileInfo item in directoryInfo.EnumerateFiles(filePattern)) {
					collection.Add(item);
				}
				foreach (DirectoryInfo item2 in directoryInfo.EnumerateDirectories()) {
					Collection<FileInfo> collection2 = FindFiles(item2.FullName, filePattern);
					foreach (FileInfo item3 in collection2) {
						collection.Add(item3);
					}
				}
			}
			catch (UnauthorizedAccessException) {
			}
			return collection;
		}
		
		/// <summary>
		/// Runs from the Process.Exited event, so Closed changes without the caller polling. The
		/// elapsed time is in whole seconds: for example, 125400 ticks of a millisecond become 125.
		/// </summary>
		private void CodesysExited(object sender, EventArgs e)
		{
			Closed = true;
			int num = (Environment.TickCount - StartTime)/1000;
			Debug.WriteLine(" Codesys closed !\n" + string.Format("Exit time    : {0}\n", CodesysProcess.ExitTime) + string.Format("Exit code    : {0}\n", CodesysProcess.ExitCode) + string.Format("Elapsed time : {0}s", num));
		}
		
		public string GetProfileSwitch
		{
			get {
				string defaultProfile = GetDefaultProfile();
				if (string.IsNullOrEmpty(defaultProfile)) {
					return "";
				}
				// For a profile P this yields --profile="P" with no leading space; the project
				// switch supplies its own leading space when the two are joined.
				return string.Format("--profile={0}{1}{0}", '"', defaultProfile);
			}
		}
		
		public string GetDefaultProfile()
		{
			return PSD_core.PSD_ServoManager.INI_RdStr("Codesys", "Profile", "");
		}
		
		public string GetProjectSwitch(string pathCodesysProject)
		{
			if (string.IsNullOrEmpty(pathCodesysProject)) {
				return "";
			}
			if (!File.Exists(pathCodesysProject)) {
				return "";
			}
			FileInfo fileInfo = new FileInfo(pathCodesysProject);
			// The extension is lowercased first, so ".ProjectArchive" also selects the archive
			// switch; every other existing file is passed as --project.
			if (fileInfo.Extension.ToLower().Contains(".projectarchive")) {
				return string.Format(" --projectarchive={0}{1}{0}", '"', pathCodesysProject);
			}
			return string.Format(" --project={0}{1}{0}", '"', pathCodesysProject);
		}
		
		public bool StartCodesys(string pathCodesysProject)
		{
			if (CodesysExe == null) {
				return false;
			}
			// Only one launch is tracked at a time, so a live process started here blocks a second
			// start.
			if (CodesysInstance_Running) {
				return false;
			}
			if (!File.Exists(CodesysExe.FullName)) {
				// The dialog already reloads the chosen path through Get_CodesysExe; this line
				// rebuilds the FileInfo from the stored path.
				if (!SelectCodesysInstallation()) {
					return false;
				}
				CodesysExe = new FileInfo(pathCodesys);
			}
			Closed = false;
			CodesysProcess = new Process();
			CodesysProcess.StartInfo = new ProcessStartInfo(CodesysExe.FullName, GetProfileSwitch + GetProjectSwitch(pathCodesysProject));
			CodesysProcess.StartInfo.UseShellExecute = false;
			CodesysProcess.EnableRaisingEvents = true;
			CodesysProcess.Exited += CodesysExited;
			if (CodesysProcess.Start()) {
				// StartTime is only set after a successful start and is used by CodesysExited to
				// compute the run time.
				StartTime = Environment.TickCount;
				return true;
			}
			return false;
		}

        public bool SelectCodesysInstallation()
        {
            OpenFileDialog obj = new OpenFileDialog
            {
                Title = "Select path to CODESYS installation",
                Filter = "EXE file|*.exe|All files|*.*",
                FilterIndex = 0,
            };
            if (obj.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Any existing file is accepted, whatever its extension, and the path is persisted
                // before the fields are reloaded.
                if (File.Exists(obj.FileName))
                {
                    pathCodesys = obj.FileName;
                    PSD_core.PSD_ServoManager.INI_WrStr("Codesys", "Path", pathCodesys);
                    Get_CodesysExe(pathCodesys);
                    return true;
                }
            }
            return false;
        }

        public eRunningState State
		{
			get {
				if (CodesysProcess == null) {
					return eRunningState.NotStarted;
				}
				// Reading Handle serves only as a probe; any exception it throws is reported as
				// Undefined instead of a state.
				try {
					IntPtr handle = CodesysProcess.Handle;
				}
				catch (Exception ex) {
					Debug.WriteLine(ex.Message);
					return eRunningState.Undefined;
				}
				if (Closed) {
					return eRunningState.Closed;
				}
				return eRunningState.Running;
			}
		}
		
		public FileInfo CodesysExeInfo => CodesysExe;
		
		public bool CodesysExeFound => CodesysExeInfo != null;
		
		public bool CodesysInstance_Running {
			get {
				if (CodesysProcess == null) {
					return false;
				}
				if (CodesysProcess.HasExited) {
					return false;
				}
				return true;
			}
		}
	}
}
