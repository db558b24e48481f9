/*
 * Holds process-wide settings and shared handles for the library: folder paths, database
 * connection, language, the most recent command objects, GUI and project references, and the ini
 * file. The path helpers build locations under PATH_PSD_ToolData or PATH_DB, so those fields must
 * be set before they are called. Simulation mode is a switch kept on disk: it is on when
 * PSD_Simulate.ini exists in PATH_DB, and PSD_Simulate_Activate toggles it by renaming that file
 * to or from its .OFF copy.
 */
using DorveRel;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;

namespace LormeVel {
    public class TCP_LIB_Setting {
        public string PATH_DB;
        public string PATH_PSD_ToolData;
        public string PATH_TempProjectFolder;
        public string DB_LanguageIdStr;
        public bool DEBUG_ShowID;
        public bool RestartServoManager;
        public Form TheMainFrm;
        public OleDbConnection psdObjectDB;
        /// <summary>
        /// These Last fields hold the latest instance of each command kind; this class never sets
        /// or clears them.
        /// </summary>
        public PSD_Tcp_Do_AsciiCmd LastAsciiCmd;
        public PSD_Tcp_Do_RdObjCmd LastRdObj;
        public PSD_Tcp_Do_WrObjCmd LastWrObj;
        public PSD_Tcp_ULDL_Status LastUDS;
        public PSD_Tcp_Do_SendFrameCmd LastSendFrame;
        public PSD_GUI_Progress GuiProgressData;
        /// <summary>
        /// Written only through SetActionText and read only through ActionText; it starts as null.
        /// </summary>
        private string actionText;
        public PSD_CFG_Core theCfgCore;
        public PSDgui_CfgWiz theWizard;
        public PSD_OPT_MainView theOptView;
        public PSD_ProjectContainer TheProject;
        public PSD_Tcp_Do_OPT theOptimization;
        public PSD_inifile PSD_ServoManager;

        /// <summary>
        /// Only RestartServoManager is set here, and false is already its default; every reference
        /// field stays null until assigned from outside.
        /// </summary>
        public TCP_LIB_Setting() {
            RestartServoManager = false;
        }

        public string ActionText {
            get { return actionText; }
        }

        public void SetActionText( string actiontext ) {
            actionText = actiontext;
        }

        /// <summary>
        /// Example: fwversion 0x1A2B and fwbuild "7" give
        /// PATH_PSD_ToolData\ParCache\PSD_PC_1A2B_7.CSV, with the version in unpadded uppercase
        /// hex; the ParCache folder is not created here.
        /// </summary>
        public string PATH_ParameterCacheCsv( uint fwversion, string fwbuild ) {
            return Path.Combine(
                PATH_PSD_ToolData,
              "ParCache",
              $"PSD_PC_{fwversion.ToString( "X" )}_{fwbuild}.CSV" );
        }

        /// <summary>
        /// Unlike PATH_GetErrorFolder, this only names the STATUS folder and does not create it.
        /// </summary>
        public string PATH_GetStatusFolder() {
            return Path.Combine(
              PATH_PSD_ToolData,
              "STATUS" );
        }

        public string PATH_GetErrorFolder() {
            // Makes sure the Error folder exists before its path is handed out.
            PSD_core.DIR_CreateIfNotExist( PATH_PSD_ToolData, "Error", true );
            return Path.Combine(
              PATH_PSD_ToolData,
              "Error" );
        }

        public void PSD_SetLastSelectedDevice( string ordercode ) {
            // Throws NullReferenceException if PSD_ServoManager has not been assigned; the same
            // holds for DEV_SAF_AutoLogin.
            PSD_ServoManager.INI_WrStr( "PSD", "LastSelectedDevice", ordercode );
        }

        public bool DEV_SAF_AutoLogin() {
            // Passes false as the fallback value for the AutoLogin key.
            return PSD_ServoManager.INI_RdBool( "SAF", "AutoLogin", false );
        }

        public string PATH_PSD_Simulate_ini {
            get { return Path.Combine( PATH_DB, "PSD_Simulate.ini" ); }
        }

        public string PATH_PSD_Simulate_ini_OFF {
            get { return Path.Combine( PATH_DB, "PSD_Simulate.ini.OFF" ); }
        }

        /// <summary>
        /// The mode depends only on whether the file is present; its contents are not checked.
        /// </summary>
        public bool PSD_Simulate_Mode__ON {
            get { return File.Exists( PATH_PSD_Simulate_ini ); }
        }

        public PSD_inifile PSD_Get_PSD_SIMULATE_ini() {
            PSD_inifile ini = new PSD_inifile( PATH_PSD_Simulate_ini );
            return ini;
        }

        public bool PSD_Simulate_IpAdr_OK( string ipadr ) {
            PSD_inifile ini = new PSD_inifile( PATH_PSD_Simulate_ini );
            return ipadr == ini.INI_RdStr( "TCP", "IpAdr", "0.0.0.0" );
        }

        public void PSD_Simulate_Activate( bool activate, bool showNotification ) {
            if(activate) {
                // Renames only when the .OFF file exists; if both files exist, File.Move throws
                // IOException because the target is already there, and if neither exists nothing
                // happens and no notice is shown.
                if(File.Exists(PATH_PSD_Simulate_ini_OFF)) {
                    File.Move( PATH_PSD_Simulate_ini_OFF, PATH_PSD_Simulate_ini );
                    if(showNotification) {
                        PSD_core.GUI_ShowInformation( "SIMULATE ON !", PATH_PSD_Simulate_ini );
                    }
                }
            } else {
                // Mirrors the activate branch: the live file becomes the .OFF copy, and File.Move
                // throws if that copy already exists.
                if(File.Exists(PATH_PSD_Simulate_ini)) {
                    File.Move( PATH_PSD_Simulate_ini, PATH_PSD_Simulate_ini_OFF );
                    if(showNotification) {
                        PSD_core.GUI_ShowInformation( "SIMULATE OFF !", PATH_PSD_Simulate_ini_OFF );
                    }
                }
            }
        }

        public void PRJ_SetDirty() {
            // Without a loaded project the call does nothing.
            if(TheProject != null) {
                TheProject.IsDirty = true;
            }
        }
    }
}
