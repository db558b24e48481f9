using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace DorveRel
{
/// <summary>
/// PLC file handling for one project. Files live in a "PLC" subfolder of the temp project folder,
/// together with meta.info and log.csv.
/// </summary>
public class ENV_PLC_Info
{
	public enum PLC_FilesOnPSD
	{
		Applica_app = 1,
		Applica_crc,
		PSD_projectarchive
	}

	private string tmp_PlcProjectPath;

	private bool plc_programm_is_running;

	private bool plc_stopped_by_user;

	public Codesys Codesys_exe;
    public ENV_PLC_Info()
	{
		// The folder must exist before the first LOG_AddAction, because AppendAllText does not
		// create directories.
		tmp_PlcProjectPath = Path.Combine(PSD_core.PATH_TempProjectFolder, "PLC");
		PSD_core.DIR_CreateIfNotExits(tmp_PlcProjectPath);
		LOG_AddAction("Create PLC", "");
	}

	public string PATH_TempPLCFolder => tmp_PlcProjectPath;

	public string Applica_app => "Applica_.app";

	public string Applica_crc => "Applica_.crc";

	public string Archive_prj => "Archive.prj";

	public string PSD_projectarchive => "PSD.projectarchive";

	public string AppCodesys => "APP\\CODESYS";

	public string AppPlcLogic => "APP\\PlcLogic";

	public bool CODESYS_isAvailable
	{
		get
		{
			if (Codesys_exe == null)
			{
				return false;
			}
			if (!Codesys_exe.CodesysExeFound)
			{
				return false;
			}
			if (Codesys_exe.CodesysExeInfo == null)
			{
				return false;
			}
			return true;
		}
	}
    /// <summary>
    /// Maps an order-code prefix to a default archive in the DB's PLC folder. Example: "PSD1MW2..."
    /// maps to PLC\PSD1M2.projectarchive. Unknown prefixes give "", and File.Exists("") is false,
    /// so callers treat that as "no default".
    /// </summary>
    public string GetDefaultProjectArchivePath(string dbpath, string ordercode)
    {
        string text = Path.Combine(dbpath, "PLC");
        if (ordercode.StartsWith("PSD1S"))
            return Path.Combine(text, "PSD1S.projectarchive");
        if (ordercode.StartsWith("PSD1MW1"))
            return Path.Combine(text, "PSD1M1.projectarchive");
        if (ordercode.StartsWith("PSD1MW2"))
            return Path.Combine(text, "PSD1M2.projectarchive");
        if (ordercode.StartsWith("PSD1MW3"))
            return Path.Combine(text, "PSD1M3.projectarchive");
        return "";
    }
    /// <summary>
    /// Uses the file names of PSD_core.PLC, not this instance's properties. The folder, however, is
    /// this instance's. An unknown value yields "".
    /// </summary>
    public string Get_PC_Path(PLC_FilesOnPSD n)
	{
		string text = tmp_PlcProjectPath;
		if (n == PLC_FilesOnPSD.Applica_app)
		{
			return Path.Combine(text, PSD_core.PLC.Applica_app);
		}
		if (n == PLC_FilesOnPSD.Applica_crc)
		{
			return Path.Combine(text, PSD_core.PLC.Applica_crc);
		}
		if (n == PLC_FilesOnPSD.PSD_projectarchive)
		{
			return Path.Combine(text, PSD_core.PLC.PSD_projectarchive);
		}
		return "";
	}

	/// <summary>
	/// Paths on the drive use backslashes and differ from the PC names. The archive is stored there
	/// as Archive.prj.
	/// </summary>
	public string Get_PSD_Path(PLC_FilesOnPSD n)
	{
		if (n == PLC_FilesOnPSD.Applica_app)
		{
			return AppCodesys + "\\" + Applica_app;
		}
		if (n == PLC_FilesOnPSD.Applica_crc)
		{
			return AppCodesys + "\\" + Applica_crc;
		}
		if (n == PLC_FilesOnPSD.PSD_projectarchive)
		{
			return AppPlcLogic + "\\" + Archive_prj;
		}
		return "";
	}

	/// <summary>
	/// File.Delete does not throw for files that are absent, so this can run on a partly filled
	/// folder.
	/// </summary>
	public void Delete_All_PLC_files_on_temp_PC_folder()
	{
		File.Delete(Get_PC_Path(PLC_FilesOnPSD.PSD_projectarchive));
		File.Delete(Get_PC_Path(PLC_FilesOnPSD.Applica_crc));
		File.Delete(Get_PC_Path(PLC_FilesOnPSD.Applica_app));
		LOG_AddAction("Delete ALL PLC", tmp_PlcProjectPath);
	}
 
	public bool ProjectArchive_is_available_on_temp_PC_folder
	{
		get
		{
			string path = Get_PC_Path(PLC_FilesOnPSD.PSD_projectarchive);
			return File.Exists(path);
		}
	}

	public bool Applica_app_is_available_on_temp_PC_folder
	{
		get
		{
			string path = Get_PC_Path(PLC_FilesOnPSD.Applica_app);
			return File.Exists(path);
		}
	}

	public bool Applica_crc_is_available_on_temp_PC_folder
	{
		get
		{
			string path = Get_PC_Path(PLC_FilesOnPSD.Applica_crc);
			return File.Exists(path);
		}
	}

	public bool Applica_app_and_crc_is_available_on_temp_PC_folder
	{
		get
		{
			string path = Get_PC_Path(PLC_FilesOnPSD.Applica_crc);
			if (!File.Exists(path))
			{
				return false;
			}
			path = Get_PC_Path(PLC_FilesOnPSD.Applica_app);
			return File.Exists(path);
		}
	}

	/// <summary>
	/// Bit mask of present files: 1 = archive, 2 = .app, 4 = .crc. Example: app plus crc only gives
	/// 6. Any value above 0 means something would be overwritten.
	/// </summary>
	public int Get_FileStatus_PC
	{
		get
		{
			int num = 0;
			if (ProjectArchive_is_available_on_temp_PC_folder)
			{
				num++;
			}
			if (Applica_app_is_available_on_temp_PC_folder)
			{
				num += 2;
			}
			if (Applica_crc_is_available_on_temp_PC_folder)
			{
				num += 4;
			}
			return num;
		}
	}
	
	/// <summary>
	/// Never overwrites an existing archive. The default is copied only when the target is missing.
	/// </summary>
	public void Import_Default_ProjectArchive_from_DB(string PSD_OrderCode, string path_PSD_ProjectArchive)
	{
		if (File.Exists(path_PSD_ProjectArchive))
		{
			return;
		}
		string text = PSD_core.PLC.GetDefaultProjectArchivePath(PSD_core.PATH_DB, PSD_OrderCode);
		if (!File.Exists(text))
		{
			LOG_AddAction("ERR: Import default archive", PSD_OrderCode);
			return;
		}
		LOG_AddAction("Import default PLC archive", PSD_OrderCode);
		File.Copy(text, path_PSD_ProjectArchive, overwrite: true);
	}

	/// <summary>
	/// A cancelled dialog still returns true; false means only that there was no archive to export.
	/// </summary>
	public bool Export_ProjectArchive()
	{
		string startup = PSD_core.PLC.Get_PC_Path(PLC_FilesOnPSD.PSD_projectarchive);
		if (!File.Exists(startup))
		{
			GUI_ShowError(2, "Couldn't export PLC archive");
			return false;
		}
		SaveFileDialog saveFileDialog = new SaveFileDialog();
		saveFileDialog.Title = "Export PLC project archive to";
		saveFileDialog.DefaultExt = ".projectarchive";
		saveFileDialog.Filter = "Codesys project archive (*.projectarchive)|*.projectarchive|All files (*.*)|*.*";
		saveFileDialog.FilterIndex = 1;
		saveFileDialog.FileName = $"ExportArchive{PSD_core.DateTime_GetDateString()}";
		if (saveFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
		{
			return true;
		}
		LOG_AddAction("Export PLC archive", saveFileDialog.FileName);
		File.Copy(startup, saveFileDialog.FileName, overwrite: true);
		return true;
	}

	/// <summary>
	/// A confirmation is asked only if any PLC file exists. All three files are deleted before the
	/// copy, so a stale .app/.crc never sits beside a new archive.
	/// </summary>
	public bool Import_ProjectArchive(string PSD_OrderCode)
	{
		OpenFileDialog openFileDialog = new OpenFileDialog();
		openFileDialog.Title = "Select PLC project archive for import";
		openFileDialog.DefaultExt = ".projectarchive";
		openFileDialog.Filter = "CODESYS project archive (*.projectarchive)|*.projectarchive|All files (*.*)|*.*";
		openFileDialog.FilterIndex = 1;
		if (openFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
		{
			return true;
		}
		if (File.Exists(openFileDialog.FileName))
		{
			if (PSD_core.PLC.Get_FileStatus_PC > 0 && PSD_core.GUI_ShowConfirmation("PLC Project files exists", "Do you want delete and replace it?") != System.Windows.Forms.DialogResult.Yes)
			{
				return true;
			}
			PSD_core.PLC.Delete_All_PLC_files_on_temp_PC_folder();
			string text = PSD_core.PLC.Get_PC_Path(PLC_FilesOnPSD.PSD_projectarchive);
			File.Copy(openFileDialog.FileName, text, overwrite: true);
			LOG_AddAction("Import PLC archive", openFileDialog.FileName);
			if (File.Exists(text) && PSD_core.GUI_ShowConfirmation("Do you want to start CODESYS with imported project ?", openFileDialog.FileName) == System.Windows.Forms.DialogResult.Yes)
			{
                Start_Codesys(PSD_OrderCode);
			}
		}
		return true;
	}

	/// <summary>
	/// Only codes 1 to 3 show a dialog, but every code is logged.
	/// </summary>
	public void GUI_ShowError(int no, string text)
	{
		string text2 = string.Format("PLC ERROR {0}: {1}", no, text);
		string text3 = "";
		if (no == 1)
		{
			text3 += "Connected PSD is no PLC device";
			PSD_core.GUI_ShowError(text2, text3, 10);
		}
		if (no == 2)
		{
			text3 += "No PLC archive available";
			PSD_core.GUI_ShowError(text2, text3, 10);
		}
		if (no == 3)
		{
			text3 += "Ordercode differs";
			PSD_core.GUI_ShowError(text2, text3, 10);
		}
		LOG_AddAction(text2, text3);
	}

	/// <summary>
	/// Creates the Codesys wrapper lazily. With force false, the result depends only on the INI
	/// path.
	/// </summary>
	public bool SelectCodesys(bool force)
	{
		if (Codesys_exe == null)
		{
			Codesys_exe = new Codesys();
		}
		if (force)
		{
			if (!Codesys_exe.SelectCodesysInstallation())
			{
				return false;
			}
		}
		return Codesys_exe.CodesysExeFound;
	}

	/// <summary>
	/// Copies the default archive for the order code first, but only when no archive is in the temp
	/// folder yet.
	/// </summary>
	public bool Start_Codesys(string PSD_OrderCode)
	{
		if (!SelectCodesys(force: false))
		{
			return false;
		}
		string pathCodesysProject = PSD_core.PLC.Get_PC_Path(PLC_FilesOnPSD.PSD_projectarchive);
		PSD_core.PLC.Import_Default_ProjectArchive_from_DB(PSD_OrderCode, pathCodesysProject);
		LOG_AddAction("Start CODESYS", "");
        return Codesys_exe.StartCodesys(pathCodesysProject);
	}

	public bool CodesysIsRunning
	{
		get
		{
			if (Codesys_exe != null)
			{
				return Codesys_exe.CodesysInstance_Running;
			}
			return false;
		}
	}

	/// <summary>
	/// Finds every process named CODESYS, including ones not started here.
	/// </summary>
	public Process[] ListofRunningCodesysProcesses => Process.GetProcessesByName("CODESYS");

	public FileInfo Get_FileInfo(PLC_FilesOnPSD n)
	{
		string path = Get_PC_Path(n);
		if (File.Exists(path))
		{
			return new FileInfo(path);
		}
		return null;
	}

	public string Get_FileInfo_STR(PLC_FilesOnPSD n)
	{
		FileInfo fileInfo = Get_FileInfo(n);
		if (fileInfo == null)
		{
			return "";
		}
		// The time shown is the last access time, not the last write time.
		string result = string.Format("{0} bytes,  {1}", fileInfo.Length, fileInfo.LastAccessTime);
		return result;
	}

	private string META_GetIniPath => Path.Combine(tmp_PlcProjectPath, "meta.info");

	public PSD_inifile META_GetIni => new PSD_inifile(META_GetIniPath);

	public void META_Write(string section, string key, string value)
	{
		PSD_inifile pSD_inifile = META_GetIni;
		pSD_inifile.INI_WrStr(section, key, value);
	}

	public void META_Write(string key, string value)
	{
		PSD_inifile pSD_inifile = META_GetIni;
		pSD_inifile.INI_WrStr(key, value);
	}

	public string META_Read(string section, string key, string defaultvalue)
	{
		PSD_inifile pSD_inifile = META_GetIni;
		return pSD_inifile.INI_RdStr(section, key, defaultvalue);
	}

	public string META_Read(string key, string defaultvalue)
	{
		PSD_inifile pSD_inifile = META_GetIni;
		return pSD_inifile.INI_RdStr(key, defaultvalue);
	}

	public string LOG_GetPath => Path.Combine(tmp_PlcProjectPath, "log.csv");

	/// <summary>
	/// One CSV line per action: meta prefix, action and args, separated by ';'. Null args become an
	/// empty field.
	/// </summary>
	public void LOG_AddAction(string actionstr, string args)
	{
		if (string.IsNullOrEmpty(args))
		{
			args = "";
		}
		string value = $"{PSD_core.LOG_GetMetaInfo}{actionstr};{args};";
		File.AppendAllText(LOG_GetPath, value + Environment.NewLine);
	}

	public void LOG_Add_ULDL_Action(string action, bool res, PLC_FilesOnPSD fpsd, string arg1)
	{
		string text = action;
		if (res)
		{
			text += " OK: ";
		}
		else
		{
			text += " FAILED: ";
		}
		text += fpsd.ToString();
		LOG_AddAction(text, arg1);
	}

	public void LOG_Add_CodesysOnline(string action)
	{
		LOG_AddAction("Codesys is online", string.Format("Couldn't execute " + action));
	}

	/// <summary>
	/// The version is read again from the file on every call, not taken from the cached value in
	/// Codesys.
	/// </summary>
	public string CodesysVersion()
	{
		if (Codesys_exe == null)
		{
			return ": No CODESYS available";
		}
		if (Codesys_exe.CodesysExeInfo == null)
		{
			return ": No CODESYS available";
		}
		FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(Codesys_exe.CodesysExeInfo.FullName);
		string result = string.Format(": v {0}", versionInfo.FileVersion.ToString());
		return result;
	}

	/// <summary>
	/// Example: "Codesys V3.5.profile" becomes "CODESYS V3.5". The name is stored upper case
	/// without ".profile" and written to the INI.
	/// </summary>
	private string STR_Remove_DotProfile_and_Save(string instr)
	{
		string text = instr.ToLower().Replace(".profile", "").ToUpper();
		PSD_core.PSD_ServoManager.INI_WrStr("Codesys", "Profile", text);
		return text;
	}

	/// <summary>
	/// Profiles are looked for in the install path with "Common" replaced by "Profiles". Without
	/// the dialog, a folder holding exactly one *.profile (or, failing that, one *.profile.xml)
	/// file is chosen automatically; otherwise the dialog is shown. A dialog choice still returns
	/// false.
	/// </summary>
	public bool Select_CODESYS_Profile(bool showdialog)
	{
		if (Codesys_exe == null)
		{
			return false;
		}
		if (!Codesys_exe.CodesysExeFound)
		{
			return false;
		}
		string path = Codesys_exe.CodesysExeInfo.FullName;
		path = Path.GetDirectoryName(path);
		path = path.Replace("Common", "Profiles");
		if (System.IO.Directory.Exists(path))
		{
			if (!showdialog)
			{
				var enumerable = System.IO.Directory.EnumerateFiles(path, "*.profile");
				int num = enumerable.Count();
				if (num == 1)
				{
                    foreach (string item in enumerable)
					{
						STR_Remove_DotProfile_and_Save(Path.GetFileNameWithoutExtension(item));
					}
					return true;
				}
                enumerable = System.IO.Directory.EnumerateFiles(path, "*.profile.xml");
				num = enumerable.Count();
				if (num == 1)
				{
                    foreach (string item2 in enumerable)
					{
						STR_Remove_DotProfile_and_Save(Path.GetFileNameWithoutExtension(item2));
					}
					return true;
				}
			}
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Title = $"Select default profile for CODESYS";
			openFileDialog.Filter = "Profiles (*.profile)|*.profile|XML files (*.xml)|*.xml";
			openFileDialog.InitialDirectory = path;
			if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				STR_Remove_DotProfile_and_Save(Path.GetFileNameWithoutExtension(openFileDialog.FileName));
			}
		}
		return false;
	}

	public void GUI_ShowWarning_PSD_SetupMode_Active()
	{
		PSD_core.GUI_ShowWarning("PSD Setup mode active", "PLC functions disabled", 5000);
	}

	public void PLC_Set_State_To_Running(bool isrunning)
	{
		plc_programm_is_running = isrunning;
	}

	public void PLC_Set_Stopped_by_User(bool stopped)
	{
		plc_stopped_by_user = stopped;
	}

	public bool PLC_Programm_Is_Running => plc_programm_is_running;

	public bool PLC_Stopped_By_User => plc_stopped_by_user;
}
}
