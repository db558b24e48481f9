/*
 * Keeps a project unpacked in a timestamped working folder under the tool-data path and moves it
 * to and from a zipped .PSDprj archive. The constructor creates that folder, which also fixes
 * every file path, and then resets the PLC environment. SaveContainer has the core write the
 * config, ODI and IO-config files into the folder and then zips the whole folder. OpenContainer
 * does the reverse: a fresh folder, unzip, flatten a nested folder, then load the config. Firmware
 * packages are unpacked into their own folders under FWP_Download, and the last saved project path
 * is kept in the servo-manager INI.
 */
using System;
using ValreTro;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace LormeVel {
    public class PSD_ProjectContainer {
        /// <summary>
        /// Raw object-directory bytes, which SaveContainer writes to objdir.bin only when not null.
        /// </summary>
        private byte[] objDirBin = null;
        private string pathPSDTooldata, tempProjectFolder, tempFwpFolder;
        /// <summary>
        /// DIR_CreateTempProjectFolder rebuilds all of these each time it makes a new working
        /// folder, so they always point into the current folder.
        /// </summary>
        private string filePathobjDirBin, filePathobjDirCsv, filePathobjDirBinCompare,
                       filePathobjDirCfg, filePathobjDirBinAfterDownload, filePathobjDirBin_Upload,
                       filePathCFGfile, filePathODI, projectFile;
        private bool projectSaved = false;
        private DorveRel.PSD_CFG_Core theCore;
        private PSD_Tcp_Core theTcpCore;
        /// <summary>
        /// Hold the start tick count during a save or load and then the elapsed milliseconds
        /// written to the INI.
        /// </summary>
        private int Meta_LoadProjectTime, Meta_SaveProjectTime;

        // Properties
        public string TempProjectFolder { get { return tempProjectFolder; } }
        public string pathObjDir_Bin { get { return filePathobjDirBin; } }
        /// <summary>
        /// Same folder and name as objdir.bin with the extension changed, giving objdir.meta.
        /// </summary>
        public string pathObjDir_Meta { get { return Path.ChangeExtension(pathObjDir_Bin, ".meta"); } }
        public string pathObjDir_Csv { get { return filePathobjDirCsv; } }
        public string pathObjDir_Bin_AfterDownload { get { return filePathobjDirBinAfterDownload; } }
        public string pathObjDir_Bin_Compare { get { return filePathobjDirBinCompare; } }
        public string pathCfgFile { get { return filePathCFGfile; } }
        public string pathObjDirCfgFile { get { return filePathobjDirCfg; } }
        public string pathObjDirCsvFile { get { return filePathobjDirCsv; } }
        public string ProjectFile { get { return projectFile; } }
        public string FWP_PackageFile { get; set; }
        public string FWP_TempFolder { get { return tempFwpFolder; } }
        public DorveRel.PSD_ObjDir ObjDir { get; set; }
        public Boolean IsDirty { get; set; }
        public Boolean IsSaved { get { return projectSaved; } }
        /// <summary>
        /// Fixed name of the project config inside the archive; CHK_TempProjectFolder also looks
        /// for it to spot a nested folder.
        /// </summary>
        public string TheProjectFileName { get { return "wizard.PSDcfg"; } }

        // Constructor
        public PSD_ProjectContainer(DorveRel.PSD_CFG_Core thecore, PSD_Tcp_Core thetcpcore) {
            objDirBin = null;
            projectFile = null;

            // Create envrionment
            theCore = thecore;
            theTcpCore = thetcpcore;
            // thetcpcore must not be null: its Settings is read here before anything else.
            pathPSDTooldata = theTcpCore.Settings.PATH_PSD_ToolData;
            DorveRel.PSD_core.DIR_CreateIfNotExits(pathPSDTooldata);
            // Must come before any use of the file paths, because this call is what sets them.
            DIR_CreateTempProjectFolder(pathPSDTooldata);

            // Interal state
            projectSaved = false;
            IsDirty = false;

            // PLC Info
            PLC_CreateEnvironment();
        }
        // ======================================================================
        public Boolean DIR_CreateTempProjectFolder(string commonpath) {
            //  Delete Leftovers
            Erase_TempFolder();

            // Erase_TempFolder above has already removed the previous working folder, as long as
            // its parent name starts with "prj_".
            string s = "";

            // Plugin mode names the subfolder with DateTime.ToBinary in hex (at least eight
            // digits) under PRJ_PL; otherwise it uses the timestamp string under PRJ_SM. Both
            // parents match the "prj_" test in Erase_Folder.
            if (DorveRel.PSD_core.PSD_Plugin_Mode_Active) {
                Int64 bin = DateTime.Now.ToBinary();
                s = bin.ToString("X8");
                tempProjectFolder = Path.Combine(commonpath, "PRJ_PL");
            } else {
                s = DorveRel.PSD_core.DateTime_GetNowString();
                tempProjectFolder = Path.Combine(commonpath, "PRJ_SM");
            }

            DorveRel.PSD_core.DIR_CreateIfNotExits(tempProjectFolder);
            // The parent is created first and the per-session subfolder inside it, giving for
            // example <tooldata>\PRJ_SM\<timestamp>.
            tempProjectFolder = Path.Combine(tempProjectFolder, s);

            DorveRel.PSD_core.DIR_CreateIfNotExits(tempProjectFolder);
            System.Diagnostics.Debug.WriteLine(" # NEW PSD project folder: " + tempProjectFolder);

            // Define dir filepath
            filePathobjDirBin = System.IO.Path.Combine(tempProjectFolder, "objdir.bin");
            filePathobjDirCsv = System.IO.Path.Combine(tempProjectFolder, "objdir.csv");
            filePathCFGfile = System.IO.Path.Combine(tempProjectFolder, TheProjectFileName);
            filePathobjDirCfg = System.IO.Path.Combine(tempProjectFolder, "objdircfg.txt");
            filePathODI = System.IO.Path.Combine(tempProjectFolder, "odi.txt");
            filePathobjDirBinCompare = System.IO.Path.Combine(tempProjectFolder, "objdircompare.bin");
            filePathobjDirBinAfterDownload = System.IO.Path.Combine(tempProjectFolder, "objdirdownload.bin");
            filePathobjDirBin_Upload = System.IO.Path.Combine(tempProjectFolder, "objdirupload.bin");

            // Global Path
            DorveRel.PSD_core.PATH_TempProjectFolder = tempProjectFolder;
            // [09.04.18] Communication Service Registry
            if (null != theTcpCore) {
                // Writes the current folder to the PrjPath entry in the SRV section of the IPC
                // INI, so readers of that entry see the folder now in use.
                theTcpCore.IPC.INI_WrStr("SRV", "PrjPath", DorveRel.PSD_core.PATH_TempProjectFolder);
            }
            return true;
        }
        /// <summary>
        /// Makes a new FWP_Download\&lt;timestamp&gt; folder and leaves any earlier one in place;
        /// Erase_TempFWPFolder removes only the current one.
        /// </summary>
        public Boolean DIR_CreateTempFwpFolder(string commonpath) {
            tempFwpFolder = System.IO.Path.Combine(commonpath, "FWP_Download");
            DorveRel.PSD_core.DIR_CreateIfNotExits(tempFwpFolder);

            tempFwpFolder = System.IO.Path.Combine(tempFwpFolder, DorveRel.PSD_core.DateTime_GetNowString());
            DorveRel.PSD_core.DIR_CreateIfNotExits(tempFwpFolder);
            System.Diagnostics.Debug.WriteLine(" NEW FWPFOLDER: " + tempFwpFolder);

            return true;
        }
        // ======================================================================
        public void SaveContainer(bool saveas) {
            bool showfiledialog = saveas;
            // File.Exists is false for a null path, so the first save of a new project always asks
            // for a file name.
            if (!File.Exists(projectFile)) { showfiledialog = true; }
            if (showfiledialog == true) {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Filter = "PSD project files (*.PSDprj)|*.PSDprj|All files (*.*)|*.*";
                dlg.Title = "Save PSD project";

                // An empty string from the lookup fails Directory.Exists, so the dialog then keeps
                // its default folder.
                if (true == Directory.Exists(PATH_GetLastSavedProjectFolder()))
                    dlg.InitialDirectory = PATH_GetLastSavedProjectFolder();

                dlg.DefaultExt = "PSDprj";
                if (dlg.ShowDialog() == DialogResult.OK) {
                    projectFile = dlg.FileName;
                } else {
                    // On cancel nothing is written and the last-saved entry is left unchanged.
                    return;
                }
            }
            if (File.Exists(projectFile)) {
                try {
                    // Falls gleicher Projektname niemals überschreiben und zuerst .old Datei erzeugen
                    string newname = string.Format("{0}.old", projectFile);
                    // Moves the existing archive aside rather than overwriting it: with
                    // P.PSDprj.old and P.PSDprj.old1 already present, the loop ends at
                    // P.PSDprj.old2. If the move fails, the error is only logged and the save
                    // still goes ahead.
                    int suffix = 0;
                    while (File.Exists(newname)) {
                        suffix++;
                        newname = string.Format("{0}.old{1}", projectFile, suffix);
                    }
                    File.Move(projectFile, newname);
                } catch (Exception d) {
                    Debug.WriteLine(d.Message);
                }
            }
            // Writes and zips the project, then records the path so PATH_GetLastSavedProjectFolder
            // can offer its folder next time.
            SaveContainer(projectFile);

            // Register path to last saved project
            theTcpCore.Settings.PSD_ServoManager.INI_WrStr("Path", "LastSavedProject", projectFile);
        }
        /// <summary>
        /// Refreshes the files in the working folder and then zips every file in it to filepath.
        /// projectFile is updated before zipping.
        /// </summary>
        public void SaveContainer(string filepath) {
            // Measure project save time
            Meta_SaveProjectTime = Environment.TickCount;

            // Save Objdir
            if (objDirBin != null) {
                try {
                    // When no bytes are held, any objdir.bin already in the folder, for example
                    // from an unzipped project, is kept and goes into the archive unchanged.
                    File.WriteAllBytes(filePathobjDirBin, objDirBin);
                } catch (Exception d) {
                    Debug.WriteLine(d.Message);
                    Debug.WriteLine(d.Message);
                }
            }

            // Save operating system version
            theCore.thePSD.Device.MetaData.SaveOsVersion = OSInfo.CompleteVersionString;

            // Create and Save Runtime Information to tempfolder
            // Save project configfile
            theCore.FSW_WR_ProjectFile(filePathCFGfile);
            // The ODI file is written with the device's current online state.
            theCore.FSW_WR_ODI_File(filePathODI, theCore.thePSD.Device.Online);
            theCore.FSW_WR_IOCFG_Files(tempProjectFolder);
            projectFile = filepath;

            // Zip TempProject to PSDprj-File
            c7Zipper z = new c7Zipper();
            string[] k = Directory.GetFiles(tempProjectFolder);

            // Save project file
            z.DO_ZipFolder(tempProjectFolder, projectFile, true);
            // Cleared only after the zip call returns.
            IsDirty = false;

            // Measure project save time
            Meta_SaveProjectTime = Environment.TickCount - Meta_SaveProjectTime;
            // TickCount deltas stay correct across its wrap-around, because C# subtraction is
            // unchecked by default.
            theTcpCore.Settings.PSD_ServoManager.INI_SYSTEM_WrStr("LastSaveProjectTime", Meta_SaveProjectTime.ToString());
        }
        /// <summary>
        /// Returns true only when the load succeeds and the chosen archive exists; a cancelled
        /// dialog returns false.
        /// </summary>
        public Boolean OpenContainer() {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "PSD project files (*.PSDprj)|*.PSDprj|All files (*.*)|*.*";
            dlg.Title = "Open PSD project";
            dlg.InitialDirectory = PATH_GetLastSavedProjectFolder();
            dlg.DefaultExt = "PSDprj";
            if (dlg.ShowDialog() == DialogResult.OK) {
                if (OpenContainer(dlg.FileName)) {
                    return ProjectFileIsPraesent();
                }
            }
            return false;
        }
        /// <summary>
        /// Each open discards the previous working folder and unpacks into a new one. The return
        /// value tells whether the archive held a config at top level, or one level down after
        /// flattening.
        /// </summary>
        public Boolean OpenContainer(string filepath) {
            // Measure project load time
            Meta_LoadProjectTime = Environment.TickCount;

            // use PSD-Tool-Data dir
            DIR_CreateTempProjectFolder(pathPSDTooldata);
            // Makes the new folder the process-wide current directory; Erase_Folder later moves it
            // up to the parent before deleting.
            Directory.SetCurrentDirectory(tempProjectFolder);

            // UnZip PSDprj-File to Temp-Folder
            projectFile = filepath;
            c7Zipper z = new c7Zipper();
            z.DO_UnZipFolder(projectFile, tempProjectFolder);
            CHK_TempProjectFolder();

            // Load wizard.PSDcfg
            projectSaved = false;
            // Loads the config before the PLC environment is rebuilt, so the new PLC info starts
            // empty after each load.
            theCore.PRJ_Load_ProjectFile(filePathCFGfile);
            PLC_CreateEnvironment();

            // Measure project load time
            Meta_LoadProjectTime = Environment.TickCount - Meta_LoadProjectTime;
            theTcpCore.Settings.PSD_ServoManager.INI_SYSTEM_WrStr("LastLoadProjectTime", Meta_LoadProjectTime.ToString());

            return File.Exists(filePathCFGfile);
        }
        /// <summary>
        /// Handles archives whose content sits inside a single subfolder. It acts only when the top
        /// level has no config and no files but at least one subfolder, and that first subfolder
        /// holds wizard.PSDcfg. For example temp\X\wizard.PSDcfg and temp\X\objdir.bin become
        /// temp\wizard.PSDcfg and temp\objdir.bin, and X is removed. Only files are moved up, and
        /// the non-recursive delete throws if X still has subfolders; the error is logged.
        /// </summary>
        private void CHK_TempProjectFolder() {
            if (File.Exists(filePathCFGfile)) return;
            string[] alfiles = Directory.GetFiles(tempProjectFolder);
            if (alfiles.Length > 0) return;
            string[] aldirs = Directory.GetDirectories(tempProjectFolder);
            if (aldirs.Length < 1) return;
            try {
                // Bin-Folder
                string binFolderPath = aldirs[0];
                string filenameCfg = Path.Combine(binFolderPath, TheProjectFileName);
                if (!File.Exists(filenameCfg)) return;
                // Rename Files to Parent Folder
                alfiles = Directory.GetFiles(aldirs[0]);
                foreach (string sf in alfiles) {
                    var filename = Path.Combine(tempProjectFolder, Path.GetFileName(sf));
                    File.Move(sf, filename);
                }
                // Delete Old Empty Bin Folder
                Directory.Delete(binFolderPath);
            } catch (Exception e) {
                Debug.WriteLine(e.Message);
            }
        }
        /// <summary>
        /// Unzips without a password and returns how many files sit at the top level of the new FWP
        /// folder.
        /// </summary>
        public int Open_FWPContainer(string filepath) {
            // UnZip FWPfile to Temp-Folder
            FWP_PackageFile = filepath;
            DIR_CreateTempFwpFolder(pathPSDTooldata);
            Directory.SetCurrentDirectory(tempFwpFolder);
            int c = 0;
            c7Zipper z = new c7Zipper();
            z.DO_UnZipFolder(filepath, tempFwpFolder);

            // Load FWP Files
            c = Directory.GetFiles(tempFwpFolder).Length;
            return c;
        }
        /// <summary>
        /// Tries the two passwords in order, and a check result of zero or more counts as a match.
        /// If neither matches it returns 0 and leaves the new folder empty, so 0 does not show
        /// whether the password failed or the archive was empty.
        /// </summary>
        public int Open_FWPContainer2(string filepath) {
            // UnZip FWPfile to Temp-Folder
            FWP_PackageFile = filepath;
            DIR_CreateTempFwpFolder(pathPSDTooldata);
            Directory.SetCurrentDirectory(tempFwpFolder);
            c7Zipper zipper = new c7Zipper();
            // Check Passwort
            String pw = "<FWP_PASSWORD_1>";
            if (zipper.DO_CheckPasswort(filepath, pw) >= 0) {
                zipper.DO_UnZipFolder(filepath, tempFwpFolder, pw);
            } else {
                pw = "<FWP_PASSWORD_2>";
                if (zipper.DO_CheckPasswort(filepath, pw) >= 0) {
                    zipper.DO_UnZipFolder(filepath, tempFwpFolder, pw);
                } else {
                    return 0;
                }
            }

            // Load FWP Files:
            DirectoryInfo MyDir = new DirectoryInfo(tempFwpFolder);
            FileInfo[] files = MyDir.GetFiles();
            int anzahl = files.Length;

            // Return
            return anzahl;
        }
        public void Erase_TempFolder() {
            Erase_Folder(tempProjectFolder, "prj_");
        }
        /// <summary>
        /// Deletes folderpath recursively only when its parent folder name, lowercased, starts with
        /// parentdir: ...\PRJ_SM\&lt;stamp&gt; has the parent "prj_sm" and is deleted, while a
        /// folder under any other parent is left alone.
        /// </summary>
        private void Erase_Folder(string folderpath, string parentdir) {
            // Folder löschen ?
            if (folderpath == null) return;
            if (!Directory.Exists(folderpath)) return;
            DirectoryInfo di = Directory.GetParent(folderpath);
            if (di.Name.ToLower().StartsWith(parentdir)) {
                // Delete temp folder
                Directory.SetCurrentDirectory(di.FullName);
                if (Directory.Exists(folderpath)) {
                    try {
                        Directory.Delete(folderpath, true);
                    } catch (Exception e) {
                        Debug.WriteLine(folderpath);
                        Debug.WriteLine(e.Message);
                    }
                }
            }
        }
        public void Erase_TempFWPFolder() {
            // FWP löschen ?
            if (tempFwpFolder == null) return;
            if (!Directory.Exists(tempFwpFolder)) return;
            DirectoryInfo di = Directory.GetParent(tempFwpFolder);
            // Needs an exact, case-insensitive parent name, unlike the prefix test in
            // Erase_Folder.
            if (di.Name.ToLower() == "fwp_download") {
                // Delete temp fwp folder
                Directory.SetCurrentDirectory(di.FullName);
                if (Directory.Exists(tempFwpFolder)) {
                    try {
                        Directory.Delete(tempFwpFolder, true);
                    } catch (Exception e) {
                        Debug.WriteLine(tempFwpFolder);
                        Debug.WriteLine(e.Message);
                    }
                }
            }
        }
        public Boolean ProjectFileIsPraesent() {
            if (string.IsNullOrEmpty(projectFile)) return false;
            return File.Exists(projectFile);
        }
        // ======================================================================
        public void EXPORT_Safety_Settings(DorveRel.PSD_CFG_Core theCore) {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "PSD Export files (*.safexp)|*.safexp|All files (*.*)|*.*";
            dlg.Title = "Export PSD safety settings";
            dlg.DefaultExt = "safexp";
            // The suggested name carries a timestamp, and the remembered folder is updated only
            // when the user confirms.
            dlg.FileName = string.Format("PSDSafetyExport_{0}.safexp", DorveRel.PSD_core.DateTime_GetNowString());
            dlg.InitialDirectory = DorveRel.PSD_core.PATH_GetInitialDir("LastSafExport");
            if (dlg.ShowDialog() == DialogResult.OK) {
                theCore.PSD_Export_Safety_File(dlg.FileName);
                DorveRel.PSD_core.PATH_SetInitialDir("LastSafExport", dlg.FileName);
            }
        }
        public void IMPORT_Safety_Settings(DorveRel.PSD_CFG_Core theCore) {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "PSD Export files (*.safexp)|*.safexp|All files (*.*)|*.*";
            dlg.Title = "Import PSD safety settings";
            dlg.DefaultExt = "safexp";
            dlg.InitialDirectory = DorveRel.PSD_core.PATH_GetInitialDir("LastSafImport");
            if (dlg.ShowDialog() == DialogResult.OK) {
                theCore.PSD_Import_Safety_File(dlg.FileName);
                DorveRel.PSD_core.PATH_SetInitialDir("LastSafImport", dlg.FileName);
            }
        }
        public void EXPORT_Axis_Configuration(DorveRel.PSD_CFG_Core theCore, String axisno) {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "PSD Export files (*.axiscfg)|*.axiscfg|All files (*.*)|*.*";
            dlg.Title = "Export PSD axis configuration";
            dlg.DefaultExt = "axiscfg";
            dlg.InitialDirectory = DorveRel.PSD_core.PATH_GetInitialDir("LastAxisExport");
            dlg.FileName = string.Format("PSDAxis{1}Config_{0}.axiscfg", DorveRel.PSD_core.DateTime_GetNowString(), axisno);
            if (dlg.ShowDialog() == DialogResult.OK) {
                theCore.PSD_Export_Axis_CFG(dlg.FileName, axisno);
                DorveRel.PSD_core.PATH_SetInitialDir("LastAxisExport", dlg.FileName);
            }
        }
        public void IMPORT_Axis_Configuration(DorveRel.PSD_CFG_Core theCore, String axisno) {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "PSD Export files (*.axiscfg)|*.axiscfg|All files (*.*)|*.*";
            dlg.Title = "Import PSD axis configuration";
            dlg.DefaultExt = "axiscfg";
            dlg.InitialDirectory = DorveRel.PSD_core.PATH_GetInitialDir("LastAxisImport");
            if (dlg.ShowDialog() == DialogResult.OK) {
                // The import folder is remembered only when the core reports a successful import.
                if (theCore.PSD_Import_Axis_CFG(dlg.FileName, axisno)) {
                    DorveRel.PSD_core.PATH_SetInitialDir("LastAxisImport", dlg.FileName);
                }
            }
        }
        /// <summary>
        /// Returns the folder of the last saved project, or an empty string when there is no INI
        /// entry or GetDirectoryName rejects the stored path.
        /// </summary>
        public String PATH_GetLastSavedProjectFolder() {
            var lastsaved = theTcpCore.Settings.PSD_ServoManager.INI_RdStr("Path", "LastSavedProject", "");
            if (!String.IsNullOrEmpty(lastsaved)) {
                try {
                    return Path.GetDirectoryName(lastsaved);
                } catch (Exception e) {
                    Debug.WriteLine(e.Message);
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Replaces the global PLC info with a new instance; this runs on construction and after
        /// every project load.
        /// </summary>
        private void PLC_CreateEnvironment() {
            // PLC-Environment
            DorveRel.PSD_core.PLC = new DorveRel.ENV_PLC_Info();
        }
        /// <summary>
        /// True when the version stored in the loaded project is greater than the running tool's
        /// version; WARNING_ProjectFileVersion_Older swaps the two arguments.
        /// </summary>
        public Boolean WARNING_ProjectFileVersion_Newer() {
            return DorveRel.PSD_core.VER_CHK_ver1_Greater_ver2(theCore.thePSDdevice.MetaData.PRJ_PSD_ServoManager_Version, DorveRel.PSD_core.PSD_ServoManager_Version);
        }
        public Boolean WARNING_ProjectFileVersion_Older() {
            return DorveRel.PSD_core.VER_CHK_ver1_Greater_ver2(DorveRel.PSD_core.PSD_ServoManager_Version, theCore.thePSDdevice.MetaData.PRJ_PSD_ServoManager_Version);
        }
        /// <summary>
        /// Returns the current project file path, which is null until a project is opened or saved.
        /// </summary>
        public String PRJ_GetVersionWarning() {
            return projectFile;
        }
    }
}
