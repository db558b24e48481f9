/*
 * Drives a Windows Forms object viewer. It finds the object database folder, reads settings from
 * an INI file, and builds a tree of device and per-axis objects from a lookup file. It shows each
 * selected object's flags and RTF documentation, and reads or writes the object's value through an
 * IPC link to a server process. The constructor must run first, because it sets the paths, the
 * INI, the IPC link and the tree that later calls read. Selecting an object node stores it in
 * TheSelObj, and the read, write, conversion and display methods work on that shared selection.
 * Upload and download CSV collections from the project temp folder fill a comparison list for each
 * selection and, while the link reports offline, supply the shown value.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Linq;
using System.Drawing;

namespace MiveLio
{
    /// <summary>
    /// Keeps the viewer's state in fields, many of them public. Most methods write straight to
    /// controls of theMain, so this object can only be built once theMain's controls exist.
    /// </summary>
    public class Core
    {
        /// <summary>
        /// The form whose controls the GUI_ methods update; it is set first in the constructor
        /// because nearly every later step touches it.
        /// </summary>
        private frmMain theMain;
        private bool portableInstallation;
        public string PATH_DB;
        public string PATH_DB_LUT;
        public string PATH_Binary;
        public string PATH_ToolData;
        public string PATH_ToolData_IPC;
        public string TheMetaLine;
        public string[] args;
        public int AxisNo;
        public int CanOpenID;
        public TreeNode tnDevice;                   // Device
        public TreeNode tnAxis1;                    // Axis 1
        public TreeNode tnAxis2;                    // Axis 2
        public TreeNode tnAxis3;                    // Axis 3
        #region |   Device Memory   |
        /// <summary>
        /// Parent for the next Device object: the last Device namespace node created while filling
        /// the tree.
        /// </summary>
        TreeNode tnDev_AddObjHere;                  // Device   Here to add object
        TreeNode tnDev_AddObj0Here;                 // Device   Here to object index.0
        /// <summary>
        /// Index of the last object seen with sub-index 0, device or axis alike. Later objects with
        /// the same index nest under that object's node instead of the namespace node. The value is
        /// reset to 0 for each fill.
        /// </summary>
        int __ObjIndex0;
        eObjUserlevel __Obj0UserLevel;
        string __ObjIndex0Name;
        #endregion
        #region |   Axis1 Memory   |
        public TreeNode tnDevActL1;						    // Device Level1 name
        public TreeNode tnDevActL2;						    // Device Level2 name
        public TreeNode tnDevActL3;						    // Device Level3 name
        /// <summary>
        /// Per-axis insert points for the next Axis object; each Axis1 object from the lookup file
        /// is added under all three axes.
        /// </summary>
        public TreeNode tnA1_AddObjHere;			            // Axis 1		Here to add object
        TreeNode tnA1_AddObj0Here;			        // Axis 1		Here to object index.0
        public TreeNode tnA2_AddObjHere;			            // Axis 2		Here to add object
        TreeNode tnA2_AddObj0Here;			        // Axis 2		Here to object index.0
        public TreeNode tnA3_AddObjHere;			            // Axis 3		Here to add object
        TreeNode tnA3_AddObj0Here;			        // Axis 3		Here to object index.0
        /// <summary>
        /// Last namespace node created at each level per axis. A deeper level is added below the
        /// level above it, so the lookup file must list a level-1 namespace before its level-2
        /// children.
        /// </summary>
        public TreeNode tnAxis1ActL1;				        // Axis 1 Level1  actual NameSpace
        public TreeNode tnAxis1ActL2;				        // Axis 1 Level2  actual NameSpace
        public TreeNode tnAxis1ActL3;				        // Axis 1 Level3  actual NameSpace
        public TreeNode tnAxis2ActL1;				        // Axis 2 Level1  actual NameSpace
        public TreeNode tnAxis2ActL2;				        // Axis 2 Level2  actual NameSpace
        public TreeNode tnAxis2ActL3;				        // Axis 2 Level3  actual NameSpace
        public TreeNode tnAxis3ActL1;				        // Axis 3 Level1  actual NameSpace
        public TreeNode tnAxis3ActL2;				        // Axis 3 Level2  actual NameSpace
        public TreeNode tnAxis3ActL3;				        // Axis 3 Level3  actual NameSpace
        #endregion
        public cPsdObjectTree TheSelObj;
        public PSDinifile TheBrinoTroINI;	// Server IPC connection memory file 

        // Offline Collections offline objects
        public cPSDobjdir ObjDir_DL;
        public cPSDobjdir ObjDir_UL;
        public int OBJDIR_state = 0;                // 0=none, 1=upload found, 2=dowload found

        public string RTF_FilePath;
        public Process TheOwnProcess;
        public bool InitDone;
        public bool GodMode;
        public bool DevMode;
        bool RtfFilterON;
        public bool IsPluginMode;
        public bool OPTisON;
        public bool IgnoreUserLevel;
        public bool AutoRd;

        public rsIPC theIPC;
        public string PluginCaption;

        public string TheLastAsciiCmd;                       // cmd last ASCII command
        private string[] argList;

        #region |   user level/object filter  |

        /// <summary>
        /// When true, tree labels carry 0xIIII.SS prefixes before the name; the value is read from
        /// the INI key ShowIdxSidx.
        /// </summary>
        public bool GUI_show_IdxSidxName;
        public eObjUserlevel SelectedUserLevel;
        /// <summary>
        /// Per-level object counts, rebuilt by each tree fill through OBJ_isVisible. They feed the
        /// window title and the constructor's fallback to IgnoreUserLevel.
        /// </summary>
        private int objUndefined;
        private int objStandard;
        private int objAdvanced;
        private int objDeveloper;
        public bool OBJ_IsWritable;
        #endregion

        string[] cmdline;                           // [[Idx],[Sidx],for single cmd]
        private string clipcfilepath;               // filpath to interface *.cpc which contains port number of server

        public string[] ObjDirCsv;

        #region    |  Objectlist csv export
        /// <summary>
        /// CSV rows gathered while the tree fills. Device rows go straight into csvExport and axis
        /// rows into one builder per axis; the three axis builders are appended after the device
        /// rows when the fill ends.
        /// </summary>
        StringBuilder csvExport;
        StringBuilder csvExport_A1;
        StringBuilder csvExport_A2;
        StringBuilder csvExport_A3;
        #endregion

        /// <summary>
        /// Marker inside a documentation RTF; while the filter is on, RTF_Eliminate_InternalRegion
        /// cuts the text from this marker onward.
        /// </summary>
        public const string internalstr = "{@internal}";


        #region    |   get object area by object index number   |
        /// <summary>
        /// Maps an object index to the name of its area by testing fixed ranges in order. A value
        /// with no match returns the invalid-range text with four hex digits: 0x0100 gives "invalid
        /// range idx = 0100".
        /// </summary>
        public static string OBJ_GetArea(int index)
		{
            // A value above 16 bits is taken as index and sub-index packed together and divided by
            // 256, so 0x300001 becomes 0x3000, which falls in PSD Axis1.
            if (index > 65535)
            {
                index /= 256;
            }
            // The ranges in hex: CANopen Device is 0x1000..0x1FFF and PSD Device is
            // 0x2000..0x2FFF. PSD Axis1..3 step by 0x1000 from 0x3000, and CANopen Axis1..8 step
            // by 0x800 from 0x6000.
            if ((index >= 4096) && (index <= 8191)) return "CANopen Device";
			if ((index >= 8192) && (index <= 12287)) return "PSD Device";
			if ((index >= 12288) && (index <= 16383)) return "PSD Axis1";
			if ((index >= 16384) && (index <= 20479)) return "PSD Axis2";
			if ((index >= 20480) && (index <= 24575)) return "PSD Axis3";
			if ((index >= 24576) && (index <= 26623)) return "CANopen Axis1";
			if ((index >= 26624) && (index <= 28671)) return "CANopen Axis2";
			if ((index >= 28672) && (index <= 30719)) return "CANopen Axis3";
			if ((index >= 30720) && (index <= 32767)) return "CANopen Axis4";
			if ((index >= 32768) && (index <= 34815)) return "CANopen Axis5";
			if ((index >= 34816) && (index <= 36863)) return "CANopen Axis6";
			if ((index >= 36864) && (index <= 38911)) return "CANopen Axis7";
			if ((index >= 38912) && (index <= 40959)) return "CANopen Axis8";
            #region FSoE
            // Each FSoE area holds 16 indexes per axis: inputs start at 0xE600, outputs at 0xE700
            // and information at 0xE900, and each axis sits 0x10 above the one before.
            if ((index >= 58880) && (index <= 58895)) return "FSoE Input Area Axis1";
			if ((index >= 58896) && (index <= 58911)) return "FSoE Input Area Axis2";
			if ((index >= 58912) && (index <= 58927)) return "FSoE Input Area Axis3";
			if ((index >= 59136) && (index <= 59151)) return "FSoE Output Area Axis1";
			if ((index >= 59152) && (index <= 59167)) return "FSoE Output Area Axis2";
			if ((index >= 59168) && (index <= 59183)) return "FSoE Output Area Axis3";
			if ((index >= 59648) && (index <= 59663)) return "FSoE Information Area Axis1";
			if ((index >= 59664) && (index <= 59679)) return "FSoE Information Area Axis2";
			if ((index >= 59680) && (index <= 59695)) return "FSoE Information Area Axis3";
            #endregion
            return String.Format("invalid range idx = {0}", index.ToString("X4"));
		}
        #endregion
        #region |  CalcAxisXIndex  |
        /// <summary>
        /// Index dependant from axis -> axis X index
        /// </summary>
        public static int OBJ_CalcAxisXIndex(int A1index, int axisN)
		{
			// Axis 1 indexes 0x3000..0x3FFF move by 0x1000 per axis, so 0x3010 gives 0x4010 for
			// axis 2 and 0x5010 for axis 3, in line with the PSD Axis ranges of OBJ_GetArea.
			if ((A1index >= 12288) && (A1index <= 16383))// PSD Axis 
			{
				// Any axisN other than 2 or 3, including 1, falls through every block and gets the
				// index back unchanged.
				if (axisN == 2) return A1index + 0x1000;
				if (axisN == 3) return A1index + 0x2000;
			}
			// CANopen axis 1 indexes 0x6000..0x67FF move by 0x800 per axis: 0x6040 gives 0x6840
			// for axis 2 and 0x7040 for axis 3.
			if ((A1index >= 24576) && (A1index <= 26623))// CANopen Axis
			{
				if (axisN == 2) return A1index + 0x0800;
				if (axisN == 3) return A1index + 0x1000;
			}
			// FSoE IN
			if ((A1index >= 58880) && (A1index <= 58911))
			{
				// FSoE blocks step by 0x10 per axis, so input 0xE600 gives 0xE610 for axis 2 and
				// 0xE620 for axis 3.
				if (axisN == 2) return A1index + 0x10;
				if (axisN == 3) return A1index + 0x20;
			}
			// FSoE OUT
			if ((A1index >= 59136) && (A1index <= 59167))
			{
				if (axisN == 2) return A1index + 0x10;
				if (axisN == 3) return A1index + 0x20;
			}
			// FSoE INFO
			if ((A1index >= 59648) && (A1index <= 59679))
			{
				if (axisN == 2) return A1index + 0x10;
				if (axisN == 3) return A1index + 0x20;
			}
			return A1index;						   										// Index in of non axis dependent areas
		}
        #endregion

        #region    |  opt communication   |
        /// <summary>
        /// True when running standalone. In plugin mode IPC commands are allowed only while OPTisON
        /// is set, and DO_GUI_CheckOptimization refreshes that flag from the server status.
        /// </summary>
        public bool AllowIPCcmd
		{
			get 
			{ 
				if(!IsPluginMode) return true;
				return OPTisON;
			}
		}
        #endregion

        /// <summary>
        /// Returns the first *.ipc file whose process passes PSM_ProcessIDisAlive, or null when
        /// none does or the IPC folder does not exist.
        /// </summary>
        public string IPC_GetInterfaceFile()
		{
			// With no IPC folder there is no interface file, so the constructor keeps
			// clipcfilepath null and IPC_InitInterface declines.
			if (!Directory.Exists(PATH_ToolData_IPC)) return null;
			// look for *.ipc files in %ToolDataPath%\IPC
			string[] ipcfilelist = Directory.GetFiles(PATH_ToolData_IPC, "*.IPC");
			// Files are tried in the order Directory.GetFiles returns them, and the first whose
			// process check passes wins. Files of ended processes are skipped, not deleted.
			foreach (string filepath in ipcfilelist)
			{
				if (PSM_ProcessIDisAlive(Path.GetFileName(filepath)))
				{
					return filepath;
				}
			}
			return null;
		}
        #region | OPT check   |
        /// <summary>
        /// Reads a process id from the middle of an interface file name by dropping three leading
        /// characters and the four-character extension, so a name like abc1234.ipc yields 1234. Any
        /// parse failure, missing process or unreadable module is caught and gives false.
        /// </summary>
        private bool PSM_ProcessIDisAlive(string ipcfile)
		{
			// build* from drivetemp:       "drivetemp-34108.ipc"
			int filenameLen = ipcfile.Length;
			int id = 0;
			bool isAlive = false;
			try
			{
				//		01234567890123 = filenameLen
				//		drivetemp-34108
				//		psmwatch-34108
				id = Int32.Parse(ipcfile.Substring(3, filenameLen - 7));	// get process id
				// GetProcessById throws when no process has that id, and the catch below turns
				// that into false.
				Process prc = Process.GetProcessById(id);
				// The process must run the server executable, matched without case either by main
				// module name or, under Mono, through its command line.
				if (prc.MainModule.ModuleName.ToLower() == "psd-servomanager.exe" || PRC_RunsExe(prc, "PSD-ServoManager.exe"))
				{
					// Mono reports Responding as false always; there a running process counts.
					isAlive = prc.Responding || (Type.GetType("Mono.Runtime") != null && !prc.HasExited);
				}
			}
			catch (Exception) { }
			return isAlive;            
		}
        /// <summary>
        /// Under Mono a program runs as "mono PSD-ServoManager.exe": its main module and process name are the
        /// runtime's, so the exe is looked for in the process's command line.
        /// </summary>
        public static bool PRC_RunsExe(Process prc, string exe)
        {
            // Outside Mono the main-module test in the caller is the only check, so this returns
            // false at once.
            if (Type.GetType("Mono.Runtime") == null) return false;
            try
            {
                // /proc/<pid>/cmdline holds the arguments separated by NUL characters. Each
                // argument's file name is compared without case, so /opt/x/Foo.EXE matches
                // foo.exe.
                return File.ReadAllText($"/proc/{prc.Id}/cmdline").Split('\0').Any(a => Path.GetFileName(a).ToLower() == exe.ToLower());
            }
            catch (Exception) { return false; }
        }
        #endregion
        /// <summary>
        /// Order matters. The DB path must be found first, since PATH_ToolData and the INI location
        /// derive from it. If it is missing, the constructor returns early with InitDone false and
        /// TheBrinoTroINI null.
        /// </summary>
        public Core(frmMain themain)
        {
            // Defaults are set before anything can return early, so a failed DB lookup still
            // leaves an object with InitDone false.
            theMain = themain;
            InitDone = false;
            portableInstallation = false;
            RtfFilterON = true;
            IgnoreUserLevel = false;
			IsPluginMode = false;
			PluginCaption = "";
			OPTisON = false;
            // Kept as the raw argument list; the interface parameters are taken from the unsplit
            // command line further down.
            args = Environment.GetCommandLineArgs();

            #region |   Find DB path  |
            PATH_Binary = Path.GetDirectoryName(Application.ExecutablePath);      // My binary path
            // PATH_FindDBpath also sets PATH_DB_LUT and the portable flag.
            if (!PATH_FindDBpath())
            {
                GUI_AddError("DB Path not found !");
                return;
            }
            // The tool data folder sits beside the DB folder, so C:\Tools\DB gives C:\Tools\PSD_TOOLDATA.
            PATH_ToolData = Path.Combine(Path.GetDirectoryName(PATH_DB.TrimEnd('\\', '/')), "PSD_TOOLDATA");
            PATH_ToolData_IPC = Path.Combine(PATH_ToolData, "IPC");
            theMain.tslblDbPath.Text = PATH_DB;

            #endregion

            // Standard is the start level, so PATH_ObjectTree reads the _S lookup file unless
            // DevMode switches to Developer further down.
            SelectedUserLevel = eObjUserlevel.Standard;
            TheLastAsciiCmd = "";
            GUI_ShowZoomFaktor();

            //--------|    interface connection    |------------
            argList = Environment.CommandLine.Split('@');       //  %InterfacFilePath%@OBLIGATORTY@PluginExeCommand
            // The command line is split at '@'. With three or more parts, part 1 is the INI path
            // and part 2 the interface file, as in prog@C:\cfg.ini@C:\plugin-1.ipc, which also
            // turns plugin mode on because the path contains "plugin" in any case.
            if (argList.Count() > 2)
            {
                TheBrinoTroINI = new PSDinifile(argList[1]);
                try
                {
                    clipcfilepath = argList[2];                  // get interface path string
                    IsPluginMode = clipcfilepath.ToLower().Contains("plugin");
                }
                catch (Exception) { }

                // optional parameter
                if (argList.Count() > 3)
                {
                }
            }
            else
            {
                // Without those parts the INI sits in the tool data folder, and the interface file
                // is searched for in its IPC subfolder.
                TheBrinoTroINI = new PSDinifile(Path.Combine(PATH_ToolData, "PSD-ServoManager.INI"));
                clipcfilepath = IPC_GetInterfaceFile();							// search for OPT stuff
				if (clipcfilepath != null)
				{
					IsPluginMode = clipcfilepath.ToLower().Contains("plugin");
				}
            }
            //-------------------------------------------------

            TheOwnProcess = Process.GetCurrentProcess();
            // The process id is published under ObjViewer/PrcId; CloseCore writes 0 there again.
            TheBrinoTroINI.INI_WrInt("ObjViewer", "PrcId", TheOwnProcess.Id);
            #region |   communication interface OPT-frame <-> PSD-Servomanager    |
            // IPC_InitInterface creates theIPC only when the interface file exists, so each later
            // theIPC access must allow null or be guarded by IPC_Available.
            if (IPC_InitInterface())
            {
                // A server-side user level of DEV, in any case, switches DevMode on.
                if(theIPC.INI_RdStr("SRV","ulevel","").ToUpper() == "DEV")
				{
					DevMode = true;
				}
				if (IsPluginMode)
				{
					PluginCaption = theIPC.INI_RdStr("SRV", "Plugin", "");
				}

			}
            #endregion

            // Read before the tree fill, because the labels the fill builds depend on it.
            GUI_show_IdxSidxName = INI_RdBool("ShowIdxSidx");
			//----------------------
			GodMode = TheBrinoTroINI.INI_RdBool("GodMode", UserIsPrinorex);
			// GodMode is read from the INI with UserIsPrinorex as the second argument, and GodMode
			// switches DevMode on.
			if (GodMode)
            {
                theMain.lblRS.Visible = true;
                DevMode =  true;
            }
            // DevMode must be settled before the first fill, because it selects the Developer
            // level and with it the full lutObjectTree.psd file.
            if (DevMode)
            {
                SelectedUserLevel = eObjUserlevel.Developer;
                theMain.btnDeveloper.Visible = true;
            }
            OBJ_Fill_ObjectTree(theMain.tvObjects);
            // If the first fill counted no Standard and no Advanced objects, the tree is filled
            // again with IgnoreUserLevel set. With a missing lookup file the fill returns early
            // and the counts stay zero, so the second fill also returns early.
            if ((objStandard < 1) && (objAdvanced < 1))
            {
                IgnoreUserLevel = true;
                OBJ_Fill_ObjectTree(theMain.tvObjects);
            }
            OBJ_IsWritable = false;
            // InitDone turns true only after the tree exists; the early return above leaves it
            // false.
            InitDone = true;
			AutoRd = INI_RdBool("AutoRd");
			GUI_ShowIdxStatus();
			GUI_OBJ_ShowEmptyFlags();
			GUI_SetToolTips();
			// The offline collections need theIPC for the project temp path, so this step comes
			// last and does nothing when there is no IPC link.
			OBJDIR_CreateCollections();							// Offline collections
		}
        #region  |   IPC TCP IP   |
        public string TCP_GetIpAdr
        {
            // Reads TCP/IP from the INI, with "?" passed as the default; requires TheBrinoTroINI.
            get { return TheBrinoTroINI.INI_RdStr("TCP", "IP", "?"); }
        }
        #endregion

        /// <summary>
        /// Requires TheBrinoTroINI, which the constructor does not create when the DB path
        /// is missing.
        /// </summary>
        public void CloseCore()
        {
            // Clears the process id published by the constructor, so the INI no longer names this
            // process.
            TheBrinoTroINI.INI_WrInt("ObjViewer", "PrcId", 0);
            if (theIPC != null)
            {
                theIPC.CloseIPC();
            }
        }
        /// <summary>
        /// Mirrors GUI_show_IdxSidxName in the status label: green with "Index visible" when
        /// prefixes are shown, the control colour otherwise.
        /// </summary>
        public void GUI_ShowIdxStatus()
        {
            if (GUI_show_IdxSidxName)
            {
                theMain.lblShowIndex.Text = "Index visible";
                theMain.lblShowIndex.BackColor = Color.LightGreen;
            }
            else
            {
                theMain.lblShowIndex.Text = "Index invisible";
                theMain.lblShowIndex.BackColor = SystemColors.Control;
            }
        }
        /// <summary>
        /// visibleObjects is the count chosen by GUI_ShowFilterState. In plugin mode the caption
        /// read from the server is appended in brackets, e.g. "... Objects: 120 [Tuning]".
        /// </summary>
        public void GUI_ShowMainWindowtext(int visibleObjects)
		{
			string pitext = "";
			if (IsPluginMode)
			{
				pitext = string.Format("[{0}]", PluginCaption);
			}
            theMain.Text = string.Format("{0} Objects: {1} {2}", GUI_ClientString(), visibleObjects, pitext);
        }
        #region | GUI String constants|
        /// <summary>
        /// The version comes from the assembly; the same string names this client to rsIPC in
        /// IPC_InitInterface.
        /// </summary>
        public string GUI_ClientString()
        {
            return $"PSD ObjectEditor v{Application.ProductVersion}";
        }
        #endregion
        #region |   Find DB path   |

        private void PATH_buildLUT()
        {
            PATH_DB_LUT = Path.Combine(PATH_DB, "LUT");
        }
        /// <summary>
        /// Tries three DB folders in order and stops at the first that exists: DB beside the
        /// executable, which marks a portable installation, then a folder under the common
        /// application data folder, then a fixed folder on drive D. Each hit also sets PATH_DB_LUT
        /// to its LUT subfolder.
        /// </summary>
        bool PATH_FindDBpath()
        {
            PATH_Binary = Path.GetDirectoryName(Application.ExecutablePath);      // My binary path
            PATH_DB = Path.Combine(PATH_Binary,"DB");							// Protable installation ?
            if (Directory.Exists(PATH_DB))
            {
                PATH_buildLUT();
                portableInstallation = true;
                return true;
            }

            PATH_DB = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Seldelio Fennotor/PSD1_Tool/DB");
            if (Directory.Exists(PATH_DB))
            {
                PATH_buildLUT();
                return true;
            }

            PATH_DB = @"d:\_PSD\PSD_DevTool_TEST\DB\";
            if (Directory.Exists(PATH_DB))
            {
                PATH_buildLUT();
                return true;
            }

            // When no folder is found, PATH_DB keeps the last candidate, but the constructor stops
            // before using it.
            return false;
        }
        #endregion

        #region | insert objects into tree |
        /// <summary>
        /// Clears the counters, the sub-index-0 memory and the view, then adds the four fixed
        /// roots. Their Tag stays null, which OBJ_GetSelObjAndShow treats as a plain heading.
        /// </summary>
        void OBJ_Fill_ObjectTree_Reset(TreeView tv)
        {
            objUndefined = 0;
            objDeveloper = 0;
            objAdvanced = 0;
            objStandard = 0;

            #region |   ObjectIndex.0 memory   |
            __ObjIndex0 = 0;						            // memory writes to Define
            __Obj0UserLevel = eObjUserlevel.Advanced;           // memory writes to Define
            __ObjIndex0Name = "";							    // GUI_show_IdxSidxName and index.0 handling
            #endregion

            tv.Nodes.Clear();									// Remove all tree objects

            tnDevice = tv.Nodes.Add("Device");
            tnDevice.ForeColor = Color.Blue;
            tnAxis1 = tv.Nodes.Add("Axis 1");
            tnAxis1.ForeColor = Color.Blue;
            tnAxis2 = tv.Nodes.Add("Axis 2");
            tnAxis2.ForeColor = Color.Blue;
            tnAxis3 = tv.Nodes.Add("Axis 3");
            tnAxis3.ForeColor = Color.Blue;
        }
        /// <summary>
        /// Rebuilds the main tree and can try to reselect the previous object. TheSelObj still
        /// refers to the object from the old tree, so matching is left to theMain.TREEVIEW_Search,
        /// called per root node until one reports a hit.
        /// </summary>
        public void OBJ_Fill_ObjectTree(bool selLastTreeNode)
        {
            OBJ_Fill_ObjectTree(theMain.tvObjects);
            if (selLastTreeNode)
            {
                try
                {
                    if (TheSelObj == null) return;
                    foreach (TreeNode ntn in theMain.tvObjects.Nodes)
                    {
                        if (theMain.TREEVIEW_Search(ntn, TheSelObj)) break;
                    }
                }
                catch (Exception) { }
            }
        }
        /// <summary>
        /// Fills the tree from the lookup file chosen by PATH_ObjectTree, one line at a time. A
        /// missing file returns before anything is cleared, so the old tree and CSV stay as they
        /// were.
        /// </summary>
        void OBJ_Fill_ObjectTree(TreeView tv)
        {
            string lustemp = PATH_ObjectTree();                 // ObjectTree File zb objectTree_A
            if(!File.Exists(lustemp))
            {
                return;
            }
            OBJ_Fill_ObjectTree_Reset(tv);
            #region |   CSV export lists   |
            csvExport = new StringBuilder();
            csvExport_A1 = new StringBuilder();
            csvExport_A2 = new StringBuilder();
            csvExport_A3 = new StringBuilder();
            // A header of 17 columns, matching the 10 value fields of CSV_Object plus the 7 flag
            // fields of CSV_ObjecFlags.
            csvExport.AppendLine("Index;SubIndex;NameSpace;ObjectName;DataType;Unit;MinValue;MaxValue;Defaultalue;TakesEffect;INIT;WR;Default;MinMax;TxPD;RxPD;Limit");
            #endregion
            // The button and tree turn yellow while building. theMain.Update repaints now, because
            // the fill runs on the UI thread and the state would otherwise not be shown.
            theMain.btnSelectedUserLevel.Text = "-> Building obj tree ...";
            theMain.btnSelectedUserLevel.BackColor = Color.Yellow;
            tv.BackColor = Color.Yellow;
            theMain.Update();                                   // wait GUI

            #region |  open lut tree list file |
            string[] idxlist = File.ReadAllLines(lustemp);		// tv. liste  objObjectTree.psd 
            // A line that throws is logged with its text and skipped, so one bad line does not
            // stop the fill.
            foreach (string line in idxlist)   					// und tragen ein (objectlist.csv)
            {
                try
                {
                    OBJ_Fill_ObjectTree(tv, line);
                }
                catch (Exception ex)
                {
                    GUI_AddError("Fill object tree <ex>", ex.Message, line);
                    continue;
                }
            }
            #endregion
            tv.BackColor = Color.White;
            if(DevMode)
            {
                // In DevMode the per-level counts of this fill are logged together with the active
                // level.
                GUI_AddLogLine(String.Format("{3}  objinfo {0}s   {1}a   {2}d", objStandard, objAdvanced, objDeveloper, SelectedUserLevel.ToString()));
            }
            GUI_ShowFilterState();
            #region |   add csv lists   |
            // Axis rows are appended only now, so the export lists the device rows first, then all
            // axis 1, axis 2 and axis 3 rows.
            csvExport.Append(csvExport_A1.ToString());
            csvExport.Append(csvExport_A2.ToString());
            csvExport.Append(csvExport_A3.ToString());
            #endregion
        }
        /// <summary>
        /// A line is tried as a namespace first and as an object second; a line valid as neither is
        /// dropped without a message.
        /// </summary>
        void OBJ_Fill_ObjectTree(TreeView tv, string line)
        {
            cNameSpace ns1 = new cNameSpace(line);
            if (ns1.IsValid)
            {
                OBJ_Fill_ObjectTree(ns1);
            }
            else
            {
                cPsdObject obj2 = new cPsdObject(line);
                if (obj2.IsValid)
                {
                    OBJ_Fill_ObjectTree(obj2);
                }
            }
        }
        /// <summary>
        /// Builds an axis-specific namespace label from the name at the namespace's own level. A
        /// name ending in A gets only the axis number, so MotorA with axis 2 gives MotorA2; other
        /// names get A plus the number, so Motor also gives MotorA2.
        /// </summary>
        string get_AxisNameSpace(cNameSpace ns, int axisno)
        {
            string am = string.Format("A{0}", axisno);          // AxisTag
            if (ns.NameSpaceLevel == 1)
            {
                if (ns.NameSpace1.EndsWith("A"))
                {
                    return ns.NameSpace1 + axisno.ToString();
                }
                return ns.NameSpace1 + am;
            }
            if (ns.NameSpaceLevel == 2)
            {
                if (ns.NameSpace2.EndsWith("A"))
                {
                    return ns.NameSpace2 + axisno.ToString();
                }
                return ns.NameSpace2 + am;
            }
            // Any level other than 1 or 2 uses NameSpace3.
            if (ns.NameSpace3.EndsWith("A"))
            {
                return ns.NameSpace3 + axisno.ToString();
            }
            return ns.NameSpace3 + am;
        }
        /// <summary>
        /// Creates namespace nodes and moves the insert point. Device namespaces go under the
        /// Device root, and an Axis1 namespace is created three times, under Axis 1, 2 and 3, so
        /// all axes share one structure. Other top levels, and levels outside 1..3, add nothing.
        /// </summary>
        void OBJ_Fill_ObjectTree(cNameSpace theNS)
        {
            if (theNS.TopLevel == eTopLevel.Device)
            {
                if (theNS.NameSpaceLevel == 1)
                {
                    // A level-1 namespace becomes the parent for later level-2 ones and the insert
                    // point for objects; deeper levels work the same way one step down.
                    tnDevActL1 = tnDevice.Nodes.Add(theNS.NameSpace1);
                    tnDevActL1.Tag = theNS;
                    tnDev_AddObjHere = tnDevActL1;
                    return;
                }
                else if(theNS.NameSpaceLevel == 2)
                {
                    tnDevActL2 = tnDevActL1.Nodes.Add(theNS.NameSpace2);
                    tnDevActL2.Tag = theNS;
                    tnDev_AddObjHere = tnDevActL2;
                    return;
                }
                else if(theNS.NameSpaceLevel == 3)
                {
                    tnDevActL3 = tnDevActL2.Nodes.Add(theNS.NameSpace3);
                    tnDevActL3.Tag = theNS;
                    tnDev_AddObjHere = tnDevActL3;
                    return;
                }
            }

            if (theNS.TopLevel == eTopLevel.Axis1)
            {
                if (theNS.NameSpaceLevel == 1)
                {
                    tnAxis1ActL1 = tnAxis1.Nodes.Add(get_AxisNameSpace(theNS, 1));
                    tnAxis1ActL1.Tag = theNS;
                    tnA1_AddObjHere = tnAxis1ActL1;
                    #region |   axis2 group level1   |
                    // The Axis 2 and Axis 3 copies keep the same cNameSpace as Tag; only their
                    // labels differ.
                    tnAxis2ActL1 = tnAxis2.Nodes.Add(get_AxisNameSpace(theNS, 2));
                    tnAxis2ActL1.Tag = theNS;
                    tnA2_AddObjHere = tnAxis2ActL1;
                    #endregion
                    #region |   axis3 group level1   |
                    tnAxis3ActL1 = tnAxis3.Nodes.Add(get_AxisNameSpace(theNS, 3));
                    tnAxis3ActL1.Tag = theNS;
                    tnA3_AddObjHere = tnAxis3ActL1;
                    #endregion
                }
                else if (theNS.NameSpaceLevel == 2)	// -- lvl 2 --
                {
                    tnAxis1ActL2 = tnAxis1ActL1.Nodes.Add( get_AxisNameSpace(theNS,1));
                    tnAxis1ActL2.Tag = theNS;
                    tnA1_AddObjHere = tnAxis1ActL2;
                    tnAxis2ActL2 = tnAxis2ActL1.Nodes.Add(get_AxisNameSpace(theNS,2));
                    tnAxis2ActL2.Tag = theNS;
                    tnA2_AddObjHere = tnAxis2ActL2;
                    tnAxis3ActL2 = tnAxis3ActL1.Nodes.Add(get_AxisNameSpace(theNS,3));
                    tnAxis3ActL2.Tag = theNS;
                    tnA3_AddObjHere = tnAxis3ActL2;
                }
                else if (theNS.NameSpaceLevel == 3) // -- lvl 3 -- 
                {
                    tnAxis1ActL3 = tnAxis1ActL2.Nodes.Add(get_AxisNameSpace(theNS, 1));
                    tnAxis1ActL3.Tag = theNS;
                    tnA1_AddObjHere = tnAxis1ActL3;
                    tnAxis2ActL3 = tnAxis2ActL2.Nodes.Add(get_AxisNameSpace(theNS, 2));
                    tnAxis2ActL3.Tag = theNS;
                    tnA2_AddObjHere = tnAxis2ActL3;
                    tnAxis3ActL3 = tnAxis3ActL2.Nodes.Add(get_AxisNameSpace(theNS, 3));
                    tnAxis3ActL3.Tag = theNS;
                    tnA3_AddObjHere = tnAxis3ActL3;
                }
                else
                {
                    // NamespaceLevel not implmented !
                }
            }
        }
        /// <summary>
        /// Device label: the bare name, or with prefixes on, text like 0x2000.01 Name built from
        /// index and sub-index.
        /// </summary>
        string get_DeviceObjName(cPsdObject o)
        {
            if (!GUI_show_IdxSidxName)
                return o.Name;
            return $"0x{o.Index.ToString("X4")}.{o.SubIndex.ToString("X2")} {o.Name}";
        }
        /// <summary>
        /// For axes 2 and 3 the prefix uses A2_idx or A3_idx, so the label shows that axis's index;
        /// any other axisno uses Index.
        /// </summary>
        string get_AxisObjName(cPsdObject o, string name, int axisno)
        {
            if (!GUI_show_IdxSidxName)
                return name;
            int cmn_idx = o.Index;
            if (axisno == 2) cmn_idx = o.A2_idx;
            if (axisno == 3) cmn_idx = o.A3_idx;
            return String.Format("0x{0}.{1} {2}", cmn_idx.ToString("X4"), o.SubIndex.ToString("X2"), name);
        }
        /// <summary>
        /// Appends the axis number to the object name: MotorAxis becomes MotorAxis2 and Speed
        /// becomes SpeedAxis2.
        /// </summary>
        string get_AxisName(cPsdObject o, int axisno)
        {
            if (o.Name.EndsWith("Axis"))
            {
                return get_AxisObjName(o, o.Name + axisno.ToString(), axisno);
            }
            return get_AxisObjName(o, String.Format("{0}Axis{1}", o.Name, axisno), axisno);
        }
        /// <summary>
        /// Adds one object under the current insert point, tags the node with a cPsdObjectTree and
        /// writes its CSV row. Device objects appear once, and Axis1 objects are added three times
        /// with their per-axis indexes. A sub-index-0 object is remembered so that later objects
        /// with the same index nest under it. Other top levels add nothing.
        /// </summary>
        void OBJ_Fill_ObjectTree(cPsdObject theObj)
        {
            // OBJ_isVisible also counts the object by level, so it runs for every object before
            // anything else.
            if (!OBJ_isVisible(theObj))
            {
                return;
            }
            if (theObj.TopLevel == eTopLevel.Device)
            {
                TreeNode chklbx;
                // With the same index as the last sub-index-0 object, the node nests under that
                // object's node and receives __ObjIndex0Name.
                if (__ObjIndex0 == theObj.Index)							    // Device ObjectIndex0 
                {
                    chklbx = tnDev_AddObj0Here.Nodes.Add(get_DeviceObjName(theObj));
                    cPsdObjectTree lv3Node = new cPsdObjectTree(theObj,"Device", chklbx.Text, __ObjIndex0Name, theObj.Index, 0);
                    chklbx.Tag = lv3Node;
                    csvExport.AppendLine(CSV_Object(0, lv3Node));
                }
                else
                {
                    chklbx = tnDev_AddObjHere.Nodes.Add(get_DeviceObjName(theObj));
                    cPsdObjectTree lv3Node = new cPsdObjectTree(theObj,"Device", chklbx.Text,"", theObj.Index, 0);
                    chklbx.Tag = lv3Node;
                    csvExport.AppendLine(CSV_Object(0, lv3Node));
                    // A sub-index-0 object becomes the anchor for the objects of its index that
                    // follow.
                    if (theObj.SubIndex == 0)
                    {
                        tnDev_AddObj0Here = chklbx;							    // TreeNoteobjekt merken
                        __ObjIndex0 = theObj.Index;
                        __ObjIndex0Name = theObj.Name;
                    }
                }
            }
            else if (theObj.TopLevel == eTopLevel.Axis1)
            {
                TreeNode chklbx;
                // The anchors for axes 2 and 3 were stored together with axis 1, so all three axes
                // share the same nesting.
                if (__ObjIndex0 == theObj.Index)								// ObjectIndex0 in Axis 1
                {
                    chklbx = tnA1_AddObj0Here.Nodes.Add(get_AxisName(theObj,1));
                    cPsdObjectTree lv3Node = new cPsdObjectTree(theObj, "Axis1", chklbx.Text, __ObjIndex0Name, theObj.Index, 1);
                    chklbx.Tag = lv3Node;
                    csvExport_A1.AppendLine(CSV_Object(1, lv3Node));
                    #region |   axis 2 objekt_idx.0 entry   |
                    chklbx = tnA2_AddObj0Here.Nodes.Add(get_AxisName(theObj,2));
                    // The axis 2 node is given A2_idx instead of Index, and the axis 3 node below
                    // is given A3_idx.
                    lv3Node = new cPsdObjectTree(theObj, "Axis2", chklbx.Text, __ObjIndex0Name, theObj.A2_idx, 2);
                    chklbx.Tag = lv3Node;
                    csvExport_A2.AppendLine(CSV_Object(2, lv3Node));
                    #endregion
                    #region |   axis 3 objekt_idx.0 entry   |
                    chklbx = tnA3_AddObj0Here.Nodes.Add(get_AxisName(theObj,3));
                    lv3Node = new cPsdObjectTree(theObj, "Axis3", chklbx.Text, __ObjIndex0Name, theObj.A3_idx, 3);
                    chklbx.Tag = lv3Node;
                    csvExport_A3.AppendLine(CSV_Object(3, lv3Node));
                    #endregion
                }
                else
                {
                    #region |   axis1 object  |
                    chklbx = tnA1_AddObjHere.Nodes.Add(get_AxisName(theObj,1));
                    cPsdObjectTree lv3Node = new cPsdObjectTree(theObj, "Axis1", chklbx.Text, "", theObj.Index, 1);
                    chklbx.Tag = lv3Node;
                    csvExport_A1.AppendLine(CSV_Object(1, lv3Node));
                    if (theObj.SubIndex == 0)
                    {
                        tnA1_AddObj0Here = chklbx;								// TreeNoteobjekt merken
                        __ObjIndex0 = theObj.Index;
                        __ObjIndex0Name = theObj.Name;
                        // Only the axis branch records the anchor's user level.
                        __Obj0UserLevel = theObj.UserLevel;
                    }
                    #endregion
                    #region |   axis2  |
                    chklbx = tnA2_AddObjHere.Nodes.Add(get_AxisName(theObj, 2));
                    lv3Node = new cPsdObjectTree(theObj, "Axis2", chklbx.Text, "", theObj.A2_idx, 2);
                    chklbx.Tag = lv3Node;
                    csvExport_A2.AppendLine(CSV_Object(2, lv3Node));
                    if (theObj.SubIndex == 0)
                    {
                        tnA2_AddObj0Here = chklbx;
                    }
                    #endregion
                    #region |   axis3  |
                    chklbx = tnA3_AddObjHere.Nodes.Add(get_AxisName(theObj, 3));
                    lv3Node = new cPsdObjectTree(theObj, "Axis3", chklbx.Text, "", theObj.A3_idx, 3);
                    chklbx.Tag = lv3Node;
                    csvExport_A3.AppendLine(CSV_Object(3, lv3Node));
                    if (theObj.SubIndex == 0)
                    {
                        tnA3_AddObj0Here = chklbx;
                    }
                    #endregion
                }
            }
        }
        #endregion
        /// <summary>
        /// Builds one CSV row. It starts with the index for the given axis (Index for 0 or 1,
        /// A2_idx for 2, A3_idx for 3) as 0x plus four hex digits and the sub-index with two, then
        /// the text fields and TakeEffectAfter, and ends with the flag fields. Index 0x2000 sub 1
        /// starts "0x2000;0x01;".
        /// </summary>
        string CSV_Object(int axisno, cPsdObjectTree o)
        {
            var cvsline = "";
            if (axisno < 2)
            {
                cvsline = cvsline + "0x" + o.obj.Index.ToString("X4") + ";";
            }
            if (axisno == 2)
            {
                cvsline = cvsline + "0x" + o.obj.A2_idx.ToString("X4") + ";";
            }
            if (axisno == 3)
            {
                cvsline = cvsline + "0x" + o.obj.A3_idx.ToString("X4") + ";";
            }
            cvsline = cvsline + "0x" + o.obj.SubIndex.ToString("X2") + ";";       
            cvsline = cvsline + o.CatName + ";";
            cvsline = cvsline + o.obj.Name + ";";
            cvsline = cvsline + o.obj.DataType + ";";
            cvsline = cvsline + o.obj.Unit + ";";
            cvsline = cvsline + o.obj.MinValue + ";";
            cvsline = cvsline + o.obj.MaxValue + ";";
            cvsline = cvsline + o.obj.DefaultValue + ";";
            cvsline = cvsline + o.obj.TakeEffectAfter.ToString() + ";" + CSV_ObjecFlags(o);
            return cvsline;
        }
        /// <summary>
        /// Turns seven flag bits into 1 or 0, each followed by ';', in header order: INIT 0x0001,
        /// WR 0x0004, Default 0x0400, MinMax 0x0008, TxPD 0x0010, RxPD 0x0020, Limit 0x2000. Flags
        /// 0x0405 give "1;1;1;0;0;0;0;".
        /// </summary>
        string CSV_ObjecFlags(cPsdObjectTree o)
        {
            string csvFlags = "";
            #region |   INIT   |
            if ((o.obj.ObjFlags & 0x0001) != 0)
            {
                csvFlags += "1;";
            }
            else
            {
                csvFlags += "0;";
            }
            #endregion
            #region |   WR   |
            if ((o.obj.ObjFlags & 0x0004) != 0)
            {
                csvFlags += "1;";
            }
            else
            {
                csvFlags += "0;";
            }
            #endregion
            #region |   DEFAULT   |
            if ((o.obj.ObjFlags & 0x0400) != 0)
            {
                csvFlags += "1;";
            }
            else
            {
                csvFlags += "0;";
            }
            #endregion
            #region |   BOUND   |
            if ((o.obj.ObjFlags & 0x0008) != 0)
            {
                csvFlags += "1;";
            }
            else
            {
                csvFlags += "0;";
            }
            #endregion
            #region |   TxPD   |
            if ((o.obj.ObjFlags & 0x0010) != 0)
            {
                csvFlags += "1;";
            }
            else
            {
                csvFlags += "0;";
            }
            #endregion
            #region |   RxPD   |
            if ((o.obj.ObjFlags & 0x0020) != 0)
            {
                csvFlags += "1;";
            }
            else
            {
                csvFlags += "0;";
            }
            #endregion
            #region |   LIMIT   |
            if ((o.obj.ObjFlags & 0x02000) != 0)
            {
                csvFlags += "1;";
            }
            else
            {
                csvFlags += "0;";
            }

            #endregion
            return csvFlags;
        }
        /// <summary>
        /// Saves the CSV from the last tree fill. Cancelling does nothing, and any write error is
        /// swallowed without a message.
        /// </summary>
        public void GUI_ExportObjectList2CSV()
        {

            SaveFileDialog sf = new SaveFileDialog();
            sf.FileName = string.Format("ObjectList_Export.csv");
            sf.Filter = "csv files (*.csv)|*.csv|All files (*.*)|*.*";
            sf.DefaultExt = "CSV";
            sf.Title = "Export object list to";
            if (sf.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    System.IO.File.WriteAllText(sf.FileName, csvExport.ToString());
                }
                catch (Exception) { }
            }
        }

        #region |     object treeview files     |
        /// <summary>
        /// Picks the lookup file by level: Standard reads lutObjectTree_S.psd, Advanced reads
        /// lutObjectTree_A.psd, and Developer or undef read the full lutObjectTree.psd. This choice
        /// is what limits the tree to a level.
        /// </summary>
        public string PATH_ObjectTree()
        {
            string nfname = "lutObjectTree.psd";
            if (SelectedUserLevel == eObjUserlevel.Standard) nfname = "lutObjectTree_S.psd";
            if (SelectedUserLevel == eObjUserlevel.Advanced) nfname = "lutObjectTree_A.psd";
            return Path.Combine(PATH_DB_LUT, nfname);
        }
        public string PATH_lutTaskList()
        {
            return Path.Combine(PATH_DB_LUT, "lutTaskList.psd");
        }
        public string PATH_lutObjOptionsList()
        {
            return Path.Combine(PATH_DB_LUT,"lutOVObjOptions.psd");
        }
        #endregion

        #region |   GUI LOG   LIST    |
        public void GUI_AddEmptyLine()
        {
            theMain.lbxLog.Items.Add("");
        }
        /// <summary>
        /// Error entries start with ERR:, indent each further line by five spaces and end with an
        /// empty line; the one- and two-argument forms do the same with fewer lines.
        /// </summary>
        public void GUI_AddError(string s1, string s2, string s3)
        {
            theMain.lbxLog.Items.Add(String.Format("ERR: {0}", s1));
            theMain.lbxLog.Items.Add(String.Format("     {0}", s2));
            theMain.lbxLog.Items.Add(String.Format("     {0}", s3));
            GUI_AddEmptyLine();
        }
        public void GUI_AddError(string s1, string s2)
        {
            theMain.lbxLog.Items.Add(String.Format("ERR: {0}", s1));
            theMain.lbxLog.Items.Add(String.Format("     {0}", s2));
            GUI_AddEmptyLine();
        }
        public void GUI_AddError(string s1)
        {
            theMain.lbxLog.Items.Add(String.Format("ERR: {0}", s1));
            GUI_AddEmptyLine();
        }
        /// <summary>
        /// A modal box, unlike the log methods, so the caller waits until it is closed.
        /// </summary>
        public void GUI_ShowError(string s1)
        {
            MessageBox.Show(s1, $"ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        public void GUI_AddLogLine(string s1)
        {
            theMain.lbxLog.Items.Add(String.Format("{0}", s1));
            GUI_AddEmptyLine();
        }
        #endregion

        #region |   zoom    |
        public void GUI_ShowZoomFaktor()
        {
            theMain.lblZoom.Text = "";
        }
        #endregion

        #region |   Remarks rtf file |
        /// <summary>
        /// Finds the documentation RTF for the selected object. The first choice is
        /// DOC/PAR/DEV/P&lt;index&gt;.&lt;sub&gt;.rtf under the DB folder, e.g. P0x2000.0x01.rtf
        /// for 0x2000.01. If that file is missing, URD rows of lutOVObjOptions.psd can map a
        /// sub-index range of the index to another file. With no match the first path is returned
        /// even though it does not exist, and RTF_ShowFile then reports it.
        /// </summary>
        string REM_ObjectDescDevFilePath()
        {
            string imatch = $"0x{TheSelObj.obj.Index.ToString("X4")}";
            string smatch = $"0x{TheSelObj.obj.SubIndex.ToString("X2")}";
            string firstFile = String.Format("{0}/DOC/PAR/DEV/P{1}.{2}.rtf",	// which rtf file will be open
            PATH_DB, imatch, smatch);
            if (File.Exists(firstFile)) return firstFile;

            string lutDesc = PATH_lutObjOptionsList();
            if (!File.Exists(lutDesc))
            {
                return firstFile;
            }
            // exotic 3rd party option / parameter descend ---------
            string[] lines = File.ReadAllLines(lutDesc);

            foreach (string ln in lines)
            {
                string[] it = ln.Split(';');
                // Rows need five fields: kind;index;min;max;file. The index is compared as text,
                // so it must be written like imatch, with 0x and four upper-case hex digits.
                if (it.Length < 5)
                {
                    continue;
                }
                if (it[1] != imatch)                                // Tab1 name of object
                {
                    continue;
                }
                if (it[0].ToUpper() == "URD")
                {
                    // If min or max does not parse, that bound stays -1. A max of -1 rejects every
                    // sub-index from 0 up, so such a row never matches.
                    int min = -1;
                    int max = -1;
                    try{
                        min = int.Parse(it[2]);
                        max = int.Parse(it[3]);
                    } catch {}
                    // The range is inclusive: min 1 and max 4 match sub-indexes 1 to 4.
                    if (TheSelObj.obj.SubIndex < min)
                    {
                        continue;
                    }
                    if (TheSelObj.obj.SubIndex > max)
                    {
                        continue;
                    }
                    // A matching row whose file is missing does not stop the search; later rows
                    // are still tried.
                    string filedesc = string.Format("{0}/DOC/PAR/DEV/{1}", PATH_DB, it[4]); // Tab 4 filename of rtfdesc
                    if (File.Exists(filedesc))
                    {
                        return filedesc;
                    }
                }
            }
            return firstFile;
        }
        /// <summary>
        /// Shared documentation for sub-index 0 of arrays and records, used when such an object has
        /// no file of its own.
        /// </summary>
        string REM_RTF_SubIndex0Path()
        {
            return String.Format("{0}/DOC/PAR/DEV/subindex0.rtf", PATH_DB);
        }
        #endregion

        #region |   object properties   |
        string GUI_GetTrueFalse(uint value)
        {
            if (value != 0) return "true";
            return "false";
        }
        void GUI_AddLvItem(string rem, uint value)
        {
            theMain.lvProperties.Items.Add(rem).SubItems.Add(GUI_GetTrueFalse(value));
        }
        /// <summary>
        /// Null bounds count as empty. Both empty gives "not defined", and only one empty gives
        /// text like "0 .. ".
        /// </summary>
        string GUI_GetValueRange(cPsdObjectTree selo)
        {
            string mi = selo.obj.MinValue;
            string mx = selo.obj.MaxValue;
            if (mi == null) mi = "";
            if (mx == null) mx = "";
            if (mi == "" && mx == "") return "not defined";
            return $"{mi} .. {mx}";
        }
        #endregion

        #region |   quick buttons  |

        /// <summary>
        /// True only for a writable object that has the init flag and lacks the default flag.
        /// </summary>
        bool OBJ__ShowDefaultValue
        {
            get 
            { 
                if (!OBJ__HasInitFlag) return false;
                if (!OBJ__IsWritable) return false;
                if (!OBJ__HasDefaultFlag) return true;
                return false;
            }
        }


        /// <summary>
        /// Flag tests on the selected object. Each needs TheSelObj, which is null after a namespace
        /// node is selected.
        /// </summary>
        bool OBJ__HasInitFlag
        {
            get { return ((TheSelObj.obj.ObjFlags & 0x0001) != 0); }
        }
        bool OBJ__HasDefaultFlag
        {
            get { return ((TheSelObj.obj.ObjFlags & 0x0400) != 0); }
        }
		bool OBJ__IsWritable
		{
			get { return ((TheSelObj.obj.ObjFlags & 0x0004) != 0); }
		}
		bool OBJ__HasMinMaxRange
		{
			get { return ((TheSelObj.obj.ObjFlags & 0x0008) != 0); }
		}
		bool OBJ__IsTxPD
		{
			get { return ((TheSelObj.obj.ObjFlags & 0x0010) == 0x0010); }
		}
		bool OBJ__IsRxPD
		{
			get { return ((TheSelObj.obj.ObjFlags & 0x0020) == 0x0020); }
		}
		bool OBJ__IsLimit
		{
			get { return ((TheSelObj.obj.ObjFlags & 0x02000) == 0x02000); }
		}


		/// <summary>
		/// Loads RTF_FilePath, not the filepath argument; both callers set RTF_FilePath to that
		/// same path first. When the file is missing it returns false and shows a placeholder text,
		/// and in DevMode it also logs the path and marks the gap in the status label.
		/// </summary>
		bool RTF_ShowFile(string filepath)
        {
            theMain.rtf.Clear();
            if (!File.Exists(RTF_FilePath))
            {
                if (DevMode)
                {
                    GUI_AddError("File not found: ", RTF_FilePath);
                    theMain.tslblNoHelpDoc.Text = "no doc !";
                    theMain.tslblNoHelpDoc.BackColor = Color.Yellow;
                }
                theMain.rtf.Text = $"{Environment.NewLine}{Environment.NewLine} no documentation for object found !" ;
                return false;
            }
            // The box is made writable for loading and filtering, and set read-only again at the
            // end.
            theMain.rtf.ReadOnly = false;
            theMain.rtf.LoadFile(RTF_FilePath, RichTextBoxStreamType.RichText);       // Need using System.IO next to using System.Windows.Forms !!!
            if(RtfFilterON)
            {
                GUI_FilterRtfContent();
            }
			theMain.tslblNoHelpDoc.Text = "";
			theMain.rtf.ReadOnly = true;
            return true;
        }

        /// <summary>
        /// Shows documentation, flag labels and the IsCodesysPar marker for TheSelObj.
        /// toggleRtfFilter flips the internal-section filter before loading. When there is no file
        /// of its own, sub-index 0 of an array or record falls back to subindex0.rtf. Load errors
        /// are logged, and the remaining steps still run.
        /// </summary>
        public void GUI_ShowSelectedObj_RTF_Info(bool toggleRtfFilter)     // show on rtfTextcontent on selection from objektlist 
        {
            if(toggleRtfFilter)
            {
                RtfFilterON = !RtfFilterON;
            }
            RTF_FilePath = REM_ObjectDescDevFilePath();
            try
            {
                if (!RTF_ShowFile(RTF_FilePath))
                {
                    if (OBJ__IsRecOrArray)                      // all indexes howing recorded or array type
                    {
                        RTF_FilePath = REM_RTF_SubIndex0Path();
                        if (!RTF_ShowFile(RTF_FilePath))
                        {
                            // do nothing -> no documentation
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                GUI_AddError(ex.Message);
            }
            GUI_ShowAtrributes2();
            GUI_ShowCodesys();
			// OBJ_IsWritable must be set before GUI_IPC_isAvailable, which enables the write
			// button from it.
			OBJ_IsWritable = ((TheSelObj.obj.ObjFlags & (UInt32)OBJ_TypeFlags.OBJ_FLAG_WRITE) != 0);

			if (GUI_IPC_isAvailable())
			{
            }
            theMain.tvObjects.Focus();
        }
		/// <summary>
		/// Clears each flag label and resets the coloured ones to the control colour; called at
		/// start and when a namespace node is selected.
		/// </summary>
		public void GUI_OBJ_ShowEmptyFlags()
		{
			Color standardCol = GUI_GetColor (false);
			theMain.lblMinMax.Text = "";
			theMain.lblDefault.Text = "";
			theMain.lblRxPD.Text = "";
			theMain.lblRxPD.BackColor = standardCol;
			theMain.lblTxPD.Text = "";
			theMain.lblTxPD.BackColor = standardCol;
			theMain.lblUserLevel.Text = "";
			theMain.lblTakesEffectAfter.Text = "";
			theMain.lblW.Text = "";
			theMain.lblW.BackColor = standardCol;
			theMain.lblF.Text = "";
			theMain.lblF.BackColor = standardCol;
			theMain.lblLimit.Text = "";
			theMain.lblLimit.BackColor = standardCol;
			theMain.lblCodesys.Visible = false;
		}
		private void GUI_ShowUnit()
		{
			// Writes "-" into the object itself, so the unit stays "-" on later views of the same
			// object.
			if (TheSelObj.obj.Unit == null || TheSelObj.obj.Unit == "") TheSelObj.obj.Unit = "-";
		}
		private void GUI_ShowCodesys()
		{
			theMain.lblCodesys.Visible = TheSelObj.obj.IsCodesysPar;
			string userunit = "";
			// Jerk shows as Jerk Filter; any other defined value shows its enum name after
			// "UserUnit:".
			if(TheSelObj.obj.ScalingUserUnits != eScalingUserUnits.Undefined)
			{
				if(TheSelObj.obj.ScalingUserUnits == eScalingUserUnits.Jerk)
				{
					userunit = "Jerk Filter";
				}
				else
				{
					userunit = string.Format("UserUnit: {0}",TheSelObj.obj.ScalingUserUnits.ToString());
				}
			}
			theMain.lblScalingUserUnits.Text = userunit;
		}
		/// <summary>
		/// Fills the flag labels, with green meaning the bit is set. The range is shown only with
		/// the bounded flag, the default only with the default flag, and Takes effect only for
		/// writable objects.
		/// </summary>
		private void GUI_ShowAtrributes2()
		{
			GUI_ShowUnit();
			#region |   Writable / init flags   |
			theMain.lblW.Text = " W ";
			theMain.lblW.BackColor = GUI_GetColor(OBJ__IsWritable );
			theMain.lblF.Text = " F ";
			theMain.lblF.BackColor = GUI_GetColor(OBJ__HasInitFlag);
			theMain.lblLimit.Text = " L ";
			theMain.lblLimit.BackColor = GUI_GetColor(OBJ__IsLimit);
			#endregion
			#region |   default flag  |
			if (OBJ__HasDefaultFlag)
			{
				theMain.lblDefault.Text = String.Format("Default: {0}", TheSelObj.obj.DefaultValue);
			}
			else
			{
				theMain.lblDefault.Text = "";
			}
			#endregion
			#region |   info unit / datatype | minmax  |
			if (OBJ__HasMinMaxRange)
			{
				theMain.lblMinMax.Text = String.Format("Unit: {0}    Datatype: {1}     Range: {2} .. {3}" ,TheSelObj.obj.Unit, TheSelObj.obj.DataType, TheSelObj.obj.MinValue, TheSelObj.obj.MaxValue);
			}
			else
			{
				theMain.lblMinMax.Text = String.Format("Unit: {0}    Datatype: {1}", TheSelObj.obj.Unit, TheSelObj.obj.DataType);
			}
			#endregion
			#region | txpd / rxpd zuweisung  |
			theMain.lblRxPD.Text = "-> PSD";
            theMain.lblRxPD.BackColor = GUI_GetColor(OBJ__IsRxPD);
            theMain.lblTxPD.Text = "PSD ->";
            theMain.lblTxPD.BackColor = GUI_GetColor(OBJ__IsTxPD);
			#endregion
			theMain.lblUserLevel.Text = string.Format("User level: {0}  ", TheSelObj.obj.UserLevel.ToString());
			#region | takes effect |
			if(OBJ__IsWritable)
			{
				theMain.lblTakesEffectAfter.Text = string.Format("Takes effect: {0} ", TheSelObj.obj.TakeEffectAfter.ToString());
			}
			else
			{
				theMain.lblTakesEffectAfter.Text = "";
			}
			#endregion
		}
		public Color GUI_GetColor(bool b)
		{
			if (b) return Color.LightGreen;
			return SystemColors.Control;
		}

		/// <summary>
		/// Fills the property list with the identity rows and one true/false row per flag; the
		/// range and default rows appear only when their flags are set. The area comes from
		/// OBJ_GetArea applied to the axis index.
		/// </summary>
		private void GUI_ShowAtrributes()
        {
            theMain.lvProperties.Items.Clear();

            theMain.lvProperties.Items.Add("Object").SubItems.Add(String.Format("0x{0}.{1}", TheSelObj.AxisIndex.ToString("X4"), TheSelObj.obj.SubIndex.ToString("X2")));
            theMain.lvProperties.Items.Add("Name").SubItems.Add(TheSelObj.Name);
            theMain.lvProperties.Items.Add("DS 402 range").SubItems.Add(OBJ_GetArea(TheSelObj.AxisIndex));
            theMain.lvProperties.Items.Add("Data type").SubItems.Add(TheSelObj.obj.DataType);
            theMain.lvProperties.Items.Add("Unit").SubItems.Add(TheSelObj.obj.Unit);

            if (OBJ__HasMinMaxRange)
            { 
                theMain.lvProperties.Items.Add("Value Range (min .. max)").SubItems.Add(GUI_GetValueRange(TheSelObj));
            }
            if (OBJ__HasDefaultFlag)
            {
                theMain.lvProperties.Items.Add("Defaultvalue").SubItems.Add(TheSelObj.obj.DefaultValue);
            }
            GUI_AddLvItem("Init", (TheSelObj.obj.ObjFlags & (UInt32)OBJ_TypeFlags.OBJ_FLAG_INIT));
            GUI_AddLvItem("Is function call (EXE)", (TheSelObj.obj.ObjFlags & (UInt32)OBJ_TypeFlags.OBJ_FLAG_EXE));
            GUI_AddLvItem("Is writable", (TheSelObj.obj.ObjFlags & (UInt32)OBJ_TypeFlags.OBJ_FLAG_WRITE));
            GUI_AddLvItem("Has min..max range", (TheSelObj.obj.ObjFlags & (UInt32)OBJ_TypeFlags.OBJ_FLAG_BOUNDED));
            GUI_AddLvItem("Is TxPD mapping object", (TheSelObj.obj.ObjFlags & (UInt32)OBJ_TypeFlags.OBJ_FLAG_TXPDO));
            GUI_AddLvItem("Is RxPD mapping object", (TheSelObj.obj.ObjFlags & (UInt32)OBJ_TypeFlags.OBJ_FLAG_RXPDO));
            GUI_AddLvItem("Is array object", (TheSelObj.obj.ObjFlags & (UInt32)OBJ_TypeFlags.OBJ_FLAG_ARRAY));
            GUI_AddLvItem("Is record object", (TheSelObj.obj.ObjFlags & (UInt32)OBJ_TypeFlags.OBJ_FLAG_RECORD));
            GUI_AddLvItem("Is domain object", (TheSelObj.obj.ObjFlags & (UInt32)OBJ_TypeFlags.OBJ_FLAG_DOMAIN));
            GUI_AddLvItem("Is config object", (TheSelObj.obj.ObjFlags & (UInt32)OBJ_TypeFlags.OBJ_FLAG_CONFIG));
            GUI_AddLvItem("Is default object", (TheSelObj.obj.ObjFlags & (UInt32)OBJ_TypeFlags.OBJ_FLAG_DEFAULT));
            GUI_AddLvItem("Is VP object", (TheSelObj.obj.ObjFlags & (UInt32)OBJ_TypeFlags.OBJ_FLAG_VP));
            GUI_AddLvItem("Is elect. motor plaid object", (TheSelObj.obj.ObjFlags & (UInt32)OBJ_TypeFlags.OBJ_FLAG_EMP));
            GUI_AddLvItem("Is limit object", (TheSelObj.obj.ObjFlags & (UInt32)OBJ_TypeFlags.OBJ_FLAG_LIMIT));
            GUI_AddLvItem("Is developer object", (TheSelObj.obj.ObjFlags & (UInt32)OBJ_TypeFlags.OBJ_FLAG_DEV));
        }

        /// <summary>
        /// True only for sub-index 0 of an array or record object; such objects may use the shared
        /// subindex0.rtf.
        /// </summary>
        bool OBJ__IsRecOrArray                                  // Is Index 0 and record or array
        {
        get
            {
				if (TheSelObj.obj.SubIndex > 0) return false;
				if((TheSelObj.obj.ObjFlags & (UInt32)OBJ_TypeFlags.OBJ_FLAG_ARRAY) == (UInt32)OBJ_TypeFlags.OBJ_FLAG_ARRAY) return true;
				if ((TheSelObj.obj.ObjFlags & (UInt32)OBJ_TypeFlags.OBJ_FLAG_RECORD) == (UInt32)OBJ_TypeFlags.OBJ_FLAG_RECORD) return true;
				return false;
			}
        }
        #endregion
        #region |  RTF content filteranzeige object documentation |

        /// <summary>
        /// Works while the box is writable: the first line is blanked, then everything from the
        /// internal marker onward is removed.
        /// </summary>
        void GUI_FilterRtfContent()
        {
            theMain.rtf.ReadOnly = false;
            RTF_BlankLine(0);
            RTF_Eliminate_InternalRegion();
            theMain.rtf.ReadOnly = true;
        }

        void RTF_Eliminate_InternalRegion()
        {
            // Find returns -1 when the marker is absent. A hit at position 10 or less is ignored
            // as well, and the text then stays whole.
            int st = theMain.rtf.Find(internalstr, RichTextBoxFinds.WholeWord);
            int ln = theMain.rtf.Rtf.Length;
            if (st > 10)                                        // if beginning of region match has been found
            {
                // The selection starts at the marker, and its length is taken from the length of
                // the Rtf markup string.
                theMain.rtf.Select(st, ln - st);                    //Select(Int32, Int32)Selects a range of text in the RichTextBox
                theMain.rtf.SelectedText = "";
                theMain.rtf.AppendText("\n\n\n\n\n");           // nach unten füllen wegen sichtbarkeit kurzer pdo seiten
            }
        }
        void RTF_BlankLine(int lineno)
        {
            try
            {
                TheMetaLine = theMain.rtf.Lines[lineno];
                theMain.rtf.Select(0, TheMetaLine.Length);      //  position 0,, length characters
                theMain.rtf.SelectedText = "";                  // delete linecontent
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
            }
        }
		#endregion

		#region |   user Filter methods   |
		/// <summary>
		/// Sets the level button's text and colour and the title count. Advanced counts Standard
		/// plus Advanced, and Developer counts all three, in line with the larger lookup files.
		/// With IgnoreUserLevel or level undef the title shows objUndefined. Tab pages and
		/// developer controls are updated only when IgnoreUserLevel is off.
		/// </summary>
		public void GUI_ShowFilterState()                       // set main user level button and main window title
        {
            if(IgnoreUserLevel)
            {
                theMain.btnSelectedUserLevel.Text = "No Filter";
                theMain.btnSelectedUserLevel.BackColor = Color.Yellow;
                GUI_ShowMainWindowtext(objUndefined);
            }
            else
            {
                if (SelectedUserLevel == eObjUserlevel.undef)
                {
                    theMain.btnSelectedUserLevel.Text = "OFF";
                    theMain.btnSelectedUserLevel.BackColor = Color.Yellow;
                    GUI_ShowMainWindowtext(objUndefined);
                }
                if (SelectedUserLevel == eObjUserlevel.Standard)
                {
                    theMain.btnSelectedUserLevel.Text = "Standard";
                    theMain.btnSelectedUserLevel.BackColor = Color.LightGreen;
                    GUI_ShowMainWindowtext(objStandard);
                }
                if (SelectedUserLevel == eObjUserlevel.Advanced)
                {
                    theMain.btnSelectedUserLevel.Text = "Advanced";
                    theMain.btnSelectedUserLevel.BackColor = Color.YellowGreen;
                    GUI_ShowMainWindowtext(objAdvanced + objStandard);
                }
                if (SelectedUserLevel == eObjUserlevel.Developer)
                {
                    theMain.btnSelectedUserLevel.Text = "Developer";
                    theMain.btnSelectedUserLevel.BackColor = Color.Orange;
                    GUI_ShowMainWindowtext(objAdvanced + objStandard + objDeveloper);
                }

                if(DevMode)
                {
                    theMain.btnSelectedUserLevel.Text = "* " + theMain.btnSelectedUserLevel.Text ;
                }

                // REM 2018_0619 plesae keep this !!!  -> DevMode Page must be shone in Standardmode, too !
                GUI_SetTabPages();

                theMain.btnDeveloper.Visible = DevMode;
                theMain.btnDevTools.Visible = DevMode;
                theMain.tslblNoHelpDoc.Visible = DevMode;
				theMain.menSpecial.Visible = DevMode;		// only visible in developement envoronment
            }
        }
        /// <summary>
        /// Each call removes a page and then re-adds it, so the added pages end up after the others
        /// in this call order; tpOP is always removed.
        /// </summary>
        public void GUI_SetTabPages()
        {
            GUI_AddRemoveTabpage(false, theMain.tpOP);

			GUI_AddRemoveTabpage(DevMode, theMain.tpLog);
			GUI_AddRemoveTabpage(DevMode, theMain.tpTerminal);
			GUI_AddRemoveTabpage(DevMode, theMain.tpSoBDebug);
			GUI_AddRemoveTabpage(DevMode, theMain.tpPSM);
		}
		/// <summary>
		/// Removing first keeps a page from being added twice; a failure is only traced.
		/// </summary>
		void GUI_AddRemoveTabpage(bool add, TabPage tp)
		{
			try
			{
				theMain.tcMain.TabPages.Remove(tp);
				if (add)
				{
					theMain.tcMain.TabPages.Add(tp);
				}
			}
			catch (Exception e) { Debug.WriteLine(e.Message); }
		}
		void GUI_RemoveTabpage(TabPage tp)
		{
			try
			{
				theMain.tcMain.TabPages.Remove(tp);
			}
			catch (Exception e) { Debug.WriteLine(e.Message); }
		}
		#endregion

		/// <summary>
		/// Changing the level rebuilds the tree from that level's lookup file and tries to reselect
		/// the current object.
		/// </summary>
		public void GUI_SetUserLevel(eObjUserlevel newlevel)
        {
            SelectedUserLevel = newlevel;
            OBJ_Fill_ObjectTree(true);
        }
        /// <summary>
        /// Counts the object under its level. The result is true in every case, so what the tree
        /// shows is limited by the lookup file PATH_ObjectTree picks.
        /// </summary>
        bool OBJ_isVisible(cPsdObject o)
        {
            if (o.UserLevel == eObjUserlevel.undef)         objUndefined++;
            if (o.UserLevel == eObjUserlevel.Standard)      objStandard++;
            if (o.UserLevel == eObjUserlevel.Advanced)      objAdvanced++;
            if (o.UserLevel == eObjUserlevel.Developer)     objDeveloper++;

            if (IgnoreUserLevel) return true;
            return true;
        }
        #region |   object selection|usage  |
        /// <summary>
        /// Handles a tree selection. A node without a Tag is a root heading and a cNameSpace Tag
        /// marks a namespace. Any other Tag is cast to cPsdObjectTree and becomes TheSelObj; its
        /// documentation and flags are shown, with AutoRd on its value is read over IPC, and the
        /// offline values are listed. Errors on the object path are logged.
        /// </summary>
        public void OBJ_GetSelObjAndShow(TreeNode tn)
        {
            // Value, hex label, buttons and properties are cleared first, so nothing from the
            // previous selection remains.
            theMain.edtValue.Text = "";
            theMain.lblHexValue.Text = "";
            theMain.btnRD.Enabled = false;
            theMain.btnWR.Enabled = false;
            theMain.lvProperties.Items.Clear();
            if (tn.Tag == null)
            {
                theMain.lblObjName.Text = tn.Text;
            }
            else if (tn.Tag.GetType() == typeof(cNameSpace))
            {
                // TheSelObj becomes null for a namespace, so flag properties and IPC reads or
                // writes must not run until an object is picked again.
                TheSelObj = null;
                theMain.tvObjects.SelBackColor = Color.Yellow;
                theMain.lblObjName.Text = $"NameSpace:  {tn.Text}";
                theMain.lblObjName.BackColor = theMain.tvObjects.SelBackColor;
                GUI_OBJ_ShowEmptyFlags();
            }
            else
            {
                try
                {
                    TheSelObj = (cPsdObjectTree)tn.Tag;
                    theMain.tvObjects.SelBackColor = Color.Orange;
                    theMain.lblObjName.Text = OBJ_GetCategoryStr(tn);
                    theMain.lblObjName.BackColor = theMain.tvObjects.SelBackColor;
                    GUI_ShowSelectedObj_RTF_Info(false);
                    theMain.edtValue.Text = "";
                    theMain.edtValue.BackColor = SystemColors.Control;
                    if (GUI_IPC_isAvailable())
                    {
                        // With AutoRd on but the read button disabled, AutoRd is switched off
                        // instead of reading.
                        if (AutoRd)
                        {
                            if (theMain.btnRD.Enabled)
							{
                                IPC_DO_RD();
							}
                            else
							{
                                AutoRd = false;
                            }
                        }
                    }
					// Offline data is listed for every object selection, with or without a link,
					// searched by AxisIndex and sub-index.
					OBJDIR_ShowObjectData(TheSelObj.AxisIndex, TheSelObj.obj.SubIndex);
				}
                catch (Exception ex)
                {
                    GUI_AddError(ex.Message);
                }
            }
        }
        #endregion
        /// <summary>
        /// Builds the title for the object label. Below 0x3000, indexes 0x2900..0x291F show as IO1
        /// and 0x2920..0x293F as IO2 instead of the category name, so 0x2905 gives IO1. With
        /// prefixes on, the node text already carries the name, so ObjName is left out.
        /// </summary>
        string OBJ_GetCategoryStr(TreeNode tn)
        {
            string cat = TheSelObj.CatName;
            int i = TheSelObj.AxisIndex;
            if (!(TheSelObj.AxisIndex > 0x2FFF))
            {
                if (i >= 0x2900 && i < 0x2920) cat = "IO1";
                if (i >= 0x2920 && i < 0x2940) cat = "IO2";
            }
            if (GUI_show_IdxSidxName)
                return $"{cat} - {tn.Text}";
            return $"{cat} - {TheSelObj.ObjName}  {tn.Text}";
		}
		#region | commando io  IPC server |



		/// <summary>
		/// Enables the IPC controls only while the link is up and not offline, and the write button
		/// also needs OBJ_IsWritable. When the link is unavailable, the terminal list is reset with
		/// a notice and the status shows no connection.
		/// </summary>
		public bool GUI_IPC_isAvailable()
		{
            bool available = IPC_Available_andNotoffline;
			theMain.tsIPC.Enabled = available;
			theMain.btnRD.Enabled = available;
			theMain.edtValue.Enabled = available;
			theMain.tsTerminalBottom.Enabled = available;
			if (available)
			{
				theMain.lblIPC.Text = theIPC.IPC_idstr;
				theMain.lblIPC.BackColor = Color.Lime;
				theMain.btnWR.Enabled = OBJ_IsWritable;
			}
			else
			{
				theMain.lbxTerminal.Items.Clear();
				theMain.lbxTerminal.Items.Add( "");
				theMain.lbxTerminal.Items.Add("Could not use only command -> no IPC connection !");
				theMain.lblOPT.Text = "--";
				theMain.lblIPC.Text = "No connection to PSD ServoManager";
				theMain.lblIPC.BackColor = Color.Yellow;
			}
			return available;
		}
	/// <summary>
	/// File.Exists is false for null, so a missing interface path ends here without creating
	/// theIPC.
	/// </summary>
	private bool IPC_InitInterface()
		{
            if(!File.Exists(clipcfilepath))
			{
                return false;
			}
            theIPC = new rsIPC(clipcfilepath, GUI_ClientString());
            return true;
        }
		/// <summary>
		/// Needs an IPC object with a known server process that responds. Under Mono, where
		/// Responding stays false, a process that has not exited counts as up.
		/// </summary>
		public bool IPC_Available
		{
			get 
			{
				if (theIPC == null) return false;
				if (theIPC.TheServerProcess == null) return false;                        // should exists
				if (!theIPC.TheServerProcess.Responding && (Type.GetType("Mono.Runtime") == null || theIPC.TheServerProcess.HasExited)) return false;                     // is up
                return true;
			}
		}
		public bool IPC_Standalone
		{
			get { return !IPC_Available; }
		}
		/// <summary>
		/// Offline is read only while the link is available; without a link this reports false.
		/// </summary>
		public bool IPC_OFFLINE
		{
			get 
			{
				if (IPC_Available)
				{
					return theIPC.Offline; 
				}
				return false;
			}
		}
        public bool IPC_Available_andNotoffline
		{
			get 
			{
				if (IPC_Available)
				{
					return !theIPC.Offline;
				}
				return false;
			}
		}
        /// <summary>
        /// Reads the selected object with RO on its axis index. On error the value box and hex
        /// label turn red and GUI_ShowAutoRdState is called with false. On success the answer and
        /// user unit are shown, and then the detail label is filled. Returns false only when the
        /// link is down or offline.
        /// </summary>
        public bool IPC_DO_RD()
        {
            if (!IPC_Available_andNotoffline)
            {
                return false;
            }
			IPC__DoCmd("RO", TheSelObj.AxisIndex, TheSelObj.obj.SubIndex, "");
            if (theIPC.CurrCMD.CMD_Error)
            {
                theMain.edtValue.Text = "ERROR !";
                theMain.edtValue.BackColor = Color.OrangeRed;
                theMain.lblHexValue.Text = string.Format("ERR: {0}  <{1}ms>", theIPC.CurrCMD.ERROR, theIPC.CurrCMD.CMD_ExecTime);
                theMain.lblHexValue.BackColor = Color.OrangeRed;
                theMain.lblUserLevel.Text = "";
                theMain.GUI_ShowAutoRdState(false);
            }
            else
            {
				theMain.edtValue.Text = theIPC.CurrCMD.ANSWER;
                theMain.edtValue.BackColor = Color.LightGreen;
                theMain.lblUserUnit.Text = theIPC.CurrCMD.UserUnit;
                if (SelObjis_V_STRING)
				{
					theMain.edtValue.Text = theIPC.CurrCMD.ANSWER;

				}
				// The hex label shows ANSWER_BIN with the command's run time in ms.
				theMain.lblHexValue.Text = string.Format("{0}  <{1}ms>", theIPC.CurrCMD.ANSWER_BIN, theIPC.CurrCMD.CMD_ExecTime);
                theMain.lblHexValue.BackColor = Color.White;
                // IPC interrupt / DEVMODE : Taskname 8688 .1 - 8695.1   8687.1-MW0   8687.2-MW1
                theIPC.CurrCMD.Idx = TheSelObj.obj.Index;
                theIPC.CurrCMD.SIdx = TheSelObj.obj.SubIndex;
				GUI_ShowAnswerDetail1(theIPC.CurrCMD);
			}
			GUI_lblHexValue_ToolTip();
			return true;
        }
        public void GUI_lblHexValue_ToolTip()
        {
            theMain.lblHexValue.ToolTipText = string.Format("LastRd: {1}{0}LastWr: {2}",
                Environment.NewLine,
				theIPC.CurrCMD.CMD_LastRdCmd,
                theIPC.CurrCMD.CMD_LastWrCmd);
        }
        /// <summary>
        /// Restores leading spaces lost in answer. Each leading "20" pair in answerbin, read in
        /// steps of three characters, adds one space. "20 20 41" with answer "A" gives "  A": two
        /// pairs match, then 41 ends the loop.
        /// </summary>
        string FIX_AddLeadingSpaces(string answer, string answerbin)
        {
            string naswer = answer;
            int responseslen=answerbin.Length;
            int spp = 0;
            bool check = true;
            while(check)
            {
                if(answerbin.Substring(spp,2) == "20")
                {
                    naswer = " " + naswer;
                    if(spp < responseslen)
                    {
                        spp += 3;
                    }
                    else
                    {
                        check = false;
                    }
                }
                else
                {
                    check = false;
                }
            }
            return naswer;
        }

        /// <summary>
        /// Reads object 0x1211.01 whatever is selected and shows it the way IPC_DO_RD does. Unlike
        /// IPC_DO_RD it also runs while the link is offline, and on success it needs TheSelObj for
        /// the detail label.
        /// </summary>
        public bool IPC_DO_RD_ERR()             // Lese einmal ERR im version 8
        {
            if (!IPC_Available) return false;
			IPC__DoCmd("RO", 0x1211, 0x01, "");
            if (theIPC.CurrCMD.CMD_Error)
            {
                theMain.edtValue.Text = "ERROR !";
                theMain.edtValue.BackColor = Color.OrangeRed;
                theMain.lblHexValue.Text = string.Format("ERR: {0}  <{1}ms>", theIPC.CurrCMD.ERROR, theIPC.CurrCMD.CMD_ExecTime);
                theMain.lblHexValue.BackColor = Color.OrangeRed;
            }
            else
            {
				theMain.edtValue.Text = theIPC.CurrCMD.ANSWER;
				theMain.edtValue.BackColor = Color.LightGreen;
                theMain.lblHexValue.Text = string.Format("{0}  <{1}ms>", theIPC.CurrCMD.ANSWER_BIN, theIPC.CurrCMD.CMD_ExecTime);
                theMain.lblHexValue.BackColor = Color.White;
                theIPC.CurrCMD.Idx = TheSelObj.obj.Index;
                theIPC.CurrCMD.SIdx = TheSelObj.obj.SubIndex;
                GUI_ShowAnswerDetail1(theIPC.CurrCMD);
			}
            return true;
        }
		/// <summary>
		/// Only the first matching check fills the detail label: the DEVMODE bits of 0x2508.01
		/// first, then task names for 0x21F0..0x21F7, then IP addresses.
		/// </summary>
		public void GUI_ShowAnswerDetail1(rsIPCcmd_Client thecmd)
		{
			theMain.lblAnswerDetail1.Text = "";
            if (GUI_IsOx2508(thecmd)) return;
            if (GUI_IsTaskListEntry(thecmd)) return;
            if (GUI_IsTcpIpAdr(thecmd)) { }
            
        }
        public bool GUI_IsOx2508(rsIPCcmd_Client thecmd)
        {
            // Applies only to object 0x2508 sub 1. The answer is parsed as a 16-bit number, and
            // bits 0x2000, 0x4000 and 0x8000 add their texts. A failed parse leaves the label
            // empty but still counts as handled.
            if (thecmd.Idx != 0x2508) return false;
            if (thecmd.SIdx != 0x01) return false;
            try
            {
                UInt16 dm = UInt16.Parse(theIPC.CurrCMD.ANSWER);
                if ((dm & 0x2000) == 0x2000)
                {
                    theMain.lblAnswerDetail1.Text = "DEVMODE ON";
                }
                else
                {
                    theMain.lblAnswerDetail1.Text = "DEVMODE off";
                }
                if ((dm & 0x4000) == 0x4000)
                {
                    theMain.lblAnswerDetail1.Text += "  disCalcTestFunc()";
                }
                if ((dm & 0x8000) == 0x8000)
                {
                    theMain.lblAnswerDetail1.Text += "  enable printf()";
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
            }
            return true;
        }
        public bool GUI_IsTaskListEntry(rsIPCcmd_Client thecmd)
        {
            // Answers of sub-index 1 and up in 0x21F0..0x21F7 are numbers looked up in the task
            // list, which loads on the first lookup.
            if((thecmd.Idx >= 0x21F0) && (thecmd.Idx<=0x21F7) && (thecmd.SIdx>0))
            {
                try
                {
                    theMain.lblAnswerDetail1.Text = STR_GetTaskListEntry(int.Parse(theIPC.CurrCMD.ANSWER));
                }
                catch (Exception ex)
                {
                    Debug.WriteLine(ex.Message);
                }

				return true;
			}
			return false;
		}

		/// <summary>
		/// IP address objects are sub 4..6 and 9..11 of 0x2500 and of 0x2685.
		/// </summary>
		bool OBJ_IsTcpIpAdr(int idx, int sidx)
		{
			if ((idx == 0x2500) || (idx == 0x2685))
			{
				if ((sidx >= 4) && (sidx <= 6)) return true;
				if ((sidx >= 9) && (sidx <= 11)) return true;
			}
			return false;

		}
		public bool GUI_IsTcpIpAdr(rsIPCcmd_Client thecmd)
		{
			if (OBJ_IsTcpIpAdr(thecmd.Idx, thecmd.SIdx))
			{
				// The value box shows the dotted form, while the detail label keeps the raw
				// number.
				theMain.edtValue.Text = GUI_GetIpStr(thecmd.ANSWER);
				theMain.lblAnswerDetail1.Text = thecmd.ANSWER;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Splits a decimal UInt32 into four bytes, highest first, so 16909060 gives 1.2.3.4. Text
		/// that is not a UInt32 is returned unchanged.
		/// </summary>
		private string GUI_GetIpStr(string n)
		{
			string s = "0.0.0.0";
			try
			{
				UInt32 o = UInt32.Parse(n);
				s = ((o & 0xFF000000) / 0x1000000).ToString() + "." +
				((o & 0x00FF0000) / 0x10000).ToString() + "." +
				((o & 0x0000FF00) / 0x100).ToString() + "." +
				(o & 0x000000FF).ToString();
			}
			catch (Exception)
			{
				return n;
			}
			return s;
		}

		private string GUI_CheckObjType()
		{
			// ipadr 0x2500.[4-6]    :  0x2685.[9-11]
			if (OBJ_IsTcpIpAdr(TheSelObj.AxisIndex, TheSelObj.obj.SubIndex))
			{	
				string s = theMain.edtValue.Text;
				if (s.Contains('.'))
				{
					string[] elements = s.Split('.');
					if (elements.Count() > 3)
					{
						try
						{
							UInt32 u = UInt32.Parse(elements[0]);
							UInt32 v = UInt32.Parse(elements[1]);
							UInt32 x = UInt32.Parse(elements[2]);
							UInt32 y = UInt32.Parse(elements[3]);
							UInt32 r = u * 0x1000000 + v * 0x10000 + x * 0x100 + y;
							return r.ToString();
						}
						catch (Exception ex)
						{
							Debug.WriteLine(ex.Message);
						}
					}
				}
			}
			return GUI_CheckObjTypeRange(theMain.edtValue.Text);
		}
		/// <summary>
		/// Turns the entered text into the value sent with WO. V_STRING is quoted, so abc becomes
		/// 'abc'. Text containing x, X or $ is read as hex and sent as an unsigned decimal with no
		/// type limits: "0x1A" becomes "26". Other text is read as a double in the current culture
		/// and clamped to the type: BYTE 0..255, INT8 -127..127, UINT16/WORD 0..65535, INT16,
		/// UINT32 and INT32 to their listed bounds. Fractions are kept, so "12.7" for INT16 stays
		/// "12.7". Text that is no number is logged and gives null, so nothing is sent. Any other
		/// type returns the text unchanged.
		/// </summary>
		private string GUI_CheckObjTypeRange(string value)
		{
			// d stays 0 when no conversion sets it, and the type clamps below then work on that 0.
			double d = 0;
			string s = value;
			try
			{
				try
				{
					if (SelObjis_V_STRING)
					{
						return string.Format("'{0}'", s);
					}
					if (STR_ValueIsHexNumber(value))
					{
						value = value.Trim();
						value = value.Replace("0x", "$");
						value = value.Replace("0X", "$");
						value = value.Replace("x", "$");
						value = value.Replace("X", "$");
						value = value.Replace("$", "");
						// Hex text too large for UInt64 throws OverflowException, which the catch
						// below swallows. d is still 0, so for a BYTE object 0xFFFFFFFFFFFFFFFFFF
						// is sent as 0.
						return Convert.ToUInt64(value, 16).ToString();
					}
					d = Convert.ToDouble(value);
				}
				catch(FormatException ex){
					// A FormatException, such as hex text with non-hex digits like 0xZZ, is logged
					// and gives null, which IPC_DO_WR takes as nothing to send.
					GUI_AddError(ex.Message, value);
					return null;
				}
				catch (OverflowException) 
				{
					
				}
				catch(Exception ex)
				{
	                // Other errors are logged but do not stop the clamping; d keeps whatever value
	                // it had.
	                GUI_AddError(ex.Message, value);
				}
				if (SelObjis_BYTE)
				{
					// Each clamp keeps the double form, so 300 for BYTE becomes 255 and -5 becomes
					// 0.
					if (d > 255) d = 255;
					else if (d < 0) d = 0;
					return d.ToString();
				}
				if (SelObjis_INT8)
				{
					if (d > 127) d = 127;
					else if (d < -127) d = -127;
					return d.ToString();
				}
				if (SelObjis_UINT16)
				{
					if (d > 65535) d = 65535;
					else if (d < 0) d = 0;
					return d.ToString();
				}
				if (SelObjis_INT16)
				{
					if (d > 32767) d = 32767;
					else if (d < -32768) d = -32768;
					return d.ToString();
				}
				if (SelObjis_UINT32)
				{
					if (d > 4294967295) d = 4294967295; 
					else if (d < 0) d = 0;
					return d.ToString();
				}
				if (SelObjis_INT32)
				{
					if (d > 2147483647) d = 2147483647;
					else if (d < -2147483648) d = -2147483648;
					return d.ToString();
				}
				if (SelObjis_UINT64)
				{
					// UINT64 text is parsed directly, without d. A fraction or negative text
					// throws to the outer catch, which logs it and returns the text as typed.
					return UInt64.Parse(value).ToString();
				}
				// Out-of-range input is clamped through d. A non-integer within range, such as
				// "1.5", goes to the outer catch like UINT64 and is sent as typed.
				if (SelObjis_INT64)
				{
					Int64 res = 0;
					try
					{
						res = Int64.Parse(value);
					}
					catch
					{
						// 9223372036854775808 as a double is 2^63, one above Int64.MaxValue.
						if (d >= 9223372036854775808) return Int64.MaxValue.ToString();
						if (d <= -9223372036854775808) return Int64.MinValue.ToString();
						throw;
					}
					return res.ToString();
				}
			}
			catch (Exception ex)
			{
				GUI_AddError(ex.Message, value);
			}
			// Types without a branch here, BOOL among them, get the text exactly as entered.
			return s;
		}
		/// <summary>
		/// Any x, X or $ anywhere marks hex, so "12x" is read as hex 12 and sent as 18.
		/// </summary>
		bool STR_ValueIsHexNumber(string value)
		{
			if (value.Contains( 'x')) return true;
			if (value.Contains('$')) return true;
			if (value.Contains('X')) return true;
			return false;
		}
		bool SelObjis_BYTE
		{
			get
			{
				return (TheSelObj.obj.DataType == "BYTE");
			}
		}
		bool SelObjis_BOOL			
		{
			get
			{
				return (TheSelObj.obj.DataType == "BOOL");
			}
		}
		/// <summary>
		/// WORD is treated like UINT16 for clamping.
		/// </summary>
		bool SelObjis_UINT16		
		{
			get
			{
				if (TheSelObj.obj.DataType == "UINT16") return true;
				if (TheSelObj.obj.DataType == "WORD")  return true;
				return false;
			}
		}
		bool SelObjis_INT8			
		{
			get
			{
				if (TheSelObj.obj.DataType == "INT8") return true;
				return false;
			}
		}
		/// <summary>
		/// This is the only type test that ignores case; the others need the exact upper-case name.
		/// </summary>
		bool SelObjis_V_STRING		
		{
			get
			{
				return (TheSelObj.obj.DataType.ToUpper() == "V_STRING");
			}
		}
		bool SelObjis_INT16			
		{
			get
			{
				return (TheSelObj.obj.DataType == "INT16");
			}
		}
		bool SelObjis_UINT32			
		{
			get
			{
				return (TheSelObj.obj.DataType == "UINT32");
			}
		}
		bool SelObjis_INT32			
		{
			get
			{
				return (TheSelObj.obj.DataType == "INT32");
			}
		}
		bool SelObjis_UINT64			
		{
			get
			{
				return (TheSelObj.obj.DataType == "UINT64");
			}
		}
        bool SelObjis_INT64 		
		{
			get
			{
				return (TheSelObj.obj.DataType == "INT64");
			}
		}


		/// <summary>
		/// WR command or n=1 cyclic set by device
		/// </summary>
		public bool IPC_DO_WR()
        {
            if (!IPC_Available_andNotoffline) return false;
			// The entered text is converted by GUI_CheckObjType and sent to the axis-specific
			// index; text it refuses is not sent.
			string value = GUI_CheckObjType();
			if (value == null) return false;
			IPC__DoCmd("WO", TheSelObj.AxisIndex, TheSelObj.obj.SubIndex, value);

			// On error only the hex label changes, so the typed value stays in the box for another
			// try; on success the text is selected and focused so the next value can be typed over
			// it.
			if (theIPC.CurrCMD.CMD_Error)
            {
                theMain.lblHexValue.Text = string.Format("ERR: {0}  <{1}ms>", theIPC.CurrCMD.ERROR, theIPC.CurrCMD.CMD_ExecTime);
                theMain.lblHexValue.BackColor = Color.OrangeRed;
            }
            else
            {
                theMain.edtValue.SelectAll();
                theMain.edtValue.BackColor = SystemColors.Control ;
                theMain.edtValue.Focus();
                theMain.lblHexValue.Text = string.Format("{0}  <{1}ms>", theIPC.CurrCMD.ANSWER_BIN, theIPC.CurrCMD.CMD_ExecTime);
                theMain.lblHexValue.BackColor = Color.White;
                theIPC.CurrCMD.Idx = TheSelObj.obj.Index;
                theIPC.CurrCMD.SIdx = TheSelObj.obj.SubIndex;
                GUI_lblHexValue_ToolTip();
				GUI_ShowAnswerDetail1(theIPC.CurrCMD);
            }
            return true;
        }
        /// <summary>
        /// WF gets a temporary timeout value of 5000 for this one command, and the normal timeout
        /// is restored afterwards. The result is shown through theMain as red or green text.
        /// </summary>
        public bool IPC_DO_WF()
        {
            if (!IPC_Available_andNotoffline) return false;
            theIPC.SetTempTimeoutValue(5000);
            IPC__DoCmd("WF");
            theIPC.ResetTimeoutValue();
            if (theIPC.CurrCMD.CMD_Error)
            {
                theMain.GUI_ShowRedText("WF ERR");
            }
            else
            {
                theMain.GUI_ShowGreenText("WF OK");
            }
            return true;
        }
        /// <summary>
        /// Same pattern as WF with a temporary timeout value of 5000; n is passed as the sub-index,
        /// with index 0.
        /// </summary>
        public bool IPC_DO_VP(int n)						// n=0x65616C53,n=0x64616F4C
        {
            if (!IPC_Available_andNotoffline) return false;
			theIPC.SetTempTimeoutValue(5000);
			IPC__DoCmd("VP", 0, n,"");
			theIPC.ResetTimeoutValue();
			if (theIPC.CurrCMD.CMD_Error)
			{
				theMain.GUI_ShowRedText("VP ERR !");
			}
			else
			{
				theMain.GUI_ShowGreenText("VP OK");
			}
			return true;
		}
		public bool IPC_DO_VC()
		{
			if (!IPC_Available_andNotoffline) return false;
			theIPC.SetTempTimeoutValue(5000);
			IPC__DoCmd("VC");
			theIPC.ResetTimeoutValue();
			if (theIPC.CurrCMD.CMD_Error)
			{
				theMain.GUI_ShowRedText("VC ERR !");
			}
			else
			{
				theMain.GUI_ShowGreenText("VC OK");
			}
			return true;
		}
		/// <summary>
		/// Sends an ASCII command with index and sub-index 0; the result is not checked here.
		/// </summary>
		public bool IPC_DO_AC(string theAsciiCmd)
		{
			if (!IPC_Available_andNotoffline) return false;
			IPC__DoCmd("AC", 0, 0, theAsciiCmd);
			return true;
		}
		/// <summary>
		/// ENADEV carries the flag as "True" or "False", the text bool.ToString gives.
		/// </summary>
		public bool IPC_DO_SetDevMode(bool enable)
		{
			if (!IPC_Available_andNotoffline) return false;
			IPC__DoCmd("ENADEV", 0, 0, enable.ToString());
			return true;
		}
		/// <summary>
		/// Disables the whole form and shows the command while a blocking IPC call runs. Update
		/// repaints at once, since no messages are handled during the call.
		/// </summary>
		public void GUI_IPC(string s, Color backcolor)
        {
            theMain.Enabled = false;
            theMain.lblIPCcmd.Text = s;
            theMain.lblIPCcmd.BackColor = backcolor;
            theMain.Update();
        }
        public void GUI_IPC_Reset()
        {
            theMain.lblIPCcmd.Text = "";
            theMain.Update();
            theMain.Enabled = true;
        }
        /// <summary>
        /// Each IPC command goes through this method or the overload below, so the busy state is
        /// set and cleared around it; GUI_IPC_Reset runs only after IPC_DoCmd returns.
        /// </summary>
        public void IPC__DoCmd(string cmd, int idx, int sidx, string value)
        {
            GUI_IPC($"*IPC* {cmd} : {value}", Color.LightGreen);
            theIPC.IPC_DoCmd(cmd, idx, sidx, value);
            GUI_IPC_Reset();
        }
        public void IPC__DoCmd(string cmd)
        {
            GUI_IPC($"*IPC* {cmd}", Color.LightGreen);
            theIPC.IPC_DoCmd(cmd);
            GUI_IPC_Reset();
        }

		/// <summary>
		/// Makes the selected object a scope channel and sends its NameUnit with the command. This
		/// needs only IPC_Available, so it also runs while offline. String types are refused with a
		/// message box.
		/// </summary>
		public bool IPC_DO_SetChx(int chx)
		{
            if (!IPC_Available) return false;
			if (TheSelObj == null) return false;
			if (TheSelObj.obj.DataType.Contains("STRING"))
			{
				GUI_ShowError("Couldn't set Stringtype as scope channel object");
				return false;
			}
			theIPC.IPC_DoSCCmd(string.Format("SETCH{0}", chx),TheSelObj.AxisIndex, TheSelObj.obj.SubIndex, TheSelObj.obj.NameUnit);
			return true;
		}
		/// <summary>
		/// Works like IPC_DO_SetChx but without the null or string checks, so TheSelObj must be
		/// set.
		/// </summary>
		public bool IPC_DO_SetStax(int stax)
		{
			if (!IPC_Available) return false;
            theIPC.IPC_DoSCCmd(string.Format("SETSTA{0}", stax), TheSelObj.AxisIndex, TheSelObj.obj.SubIndex, TheSelObj.obj.NameUnit);
            return true;
        }
        #endregion

        #region        |  clipboard copy / paste  |
        /// <summary>
        /// Each list line is followed by a newline. Clipboard.SetText throws for an empty string,
        /// so an empty list throws here.
        /// </summary>
        public void GUI_CopyClipBoard(ListBox lbx)
        {
            StringBuilder csvExport = new StringBuilder();
            for(int i=0; i < lbx.Items.Count;i++)
            {
                csvExport.Append(lbx.Items[i].ToString());
                csvExport.Append(Environment.NewLine);                 // L-F
            }
            Clipboard.SetText(csvExport.ToString());
        }

        #endregion

        #region |   lut task list  |
        /// <summary>
        /// Stays null until the first STR_GetTaskListEntry call loads it.
        /// </summary>
        public Dictionary<int,string> DicTaskList;
        /// <summary>
        /// Loads index;name pairs from lutTaskList.psd into DicTaskList. Rows with fewer than two
        /// fields are skipped, and bad numbers or duplicate keys are traced and skipped. Returns
        /// true only when more than one entry was loaded.
        /// </summary>
        bool FillTaskListDictionary()
        {        // create dictionary for task list
            // The dictionary is created before the file check, so after one call it is never null
            // again and STR_GetTaskListEntry does not reload it.
            DicTaskList = new Dictionary<int, string>();
            if (!File.Exists(PATH_lutTaskList()))
            {
                return false;
            }
			string[] lines = File.ReadAllLines(PATH_lutTaskList());
			foreach (string item in lines) 
            {
                string[] it = item.Split(';');
                if (it.Length > 1)
                {
                    try
                    {
                        DicTaskList.Add(int.Parse(it[0]), it[1]);
                    }
					catch (Exception ex) { Debug.WriteLine(ex.Message); }
                }

			}
            return DicTaskList.Count > 1;
        }

        /// <summary>
        /// Names a task number from the lookup table and gives "Tasklist 7 not found" when 7 is
        /// absent. The table loads on first use; if that load fails, the message says the table is
        /// not available, and later calls just look up in whatever was loaded.
        /// </summary>
        public string STR_GetTaskListEntry(int no)
        {
            if(DicTaskList == null)
            {
                if(!FillTaskListDictionary())
                {
                    return ("lut TaskList not avaliable !");
                }
            }
			string res;
			if (!DicTaskList.TryGetValue(no, out res))
            {
                res = String.Format("Tasklist {0} not found", no);
            }
            return res;
        }

        #endregion
        #region |   GUI tooltips   |
        /// <summary>
        /// Sets the fixed tooltip texts; the constructor calls this once after the tree is built.
        /// </summary>
        void GUI_SetToolTips()
        {
            theMain.lblW.ToolTipText = "GREEN: Object is writable";
            theMain.lblF.ToolTipText = "GREEN: Object value is stored permanently with  WF  command";
            theMain.lblLimit.ToolTipText = $"{Environment.NewLine}GREEN: Values are limited to stay within the objects value minmax range{Environment.NewLine}GREY: Value outside the minmax range are ignored";
            theMain.lblTxPD.ToolTipText = "GREEN: Object can be used as cyclic field-bus transmit object (read from drive)";
            theMain.lblRxPD.ToolTipText = "GREEN: Object can be used as cyclic field-bus receive object (write to drive";
            theMain.lblMinMax.ToolTipText = "Allowed value range of the object";
            theMain.lblDefault.ToolTipText = "Default value of the object";
			theMain.lblUserLevel.ToolTipText = "Object access/user level";
			theMain.lblTakesEffectAfter.ToolTipText = "Action required for a value change to take effect (only objects which are writable)";

			theMain.lblOPT.ToolTipText = "GREEN: Optimization window of connected PSD ServoManager is active";

            theMain.btnAutoRd.ToolTipText = $"{Environment.NewLine}automatically read object value from connected PSD with change of object selection{Environment.NewLine}{Environment.NewLine}Click to switch function off/on";
            theMain.btnWR.ToolTipText = "Write object value";
            theMain.btnRD.ToolTipText = "Read object value";
            theMain.btnWF.ToolTipText = "Store objects (with Flash property) power fail safe";
            theMain.btnVP.ToolTipText = "Execute ‘Validate Parameter’ (device)";
            theMain.edtValue.ToolTipText = $"{Environment.NewLine}Read: Display of the object value, {Environment.NewLine}Write: The value to be written to the object must be entered here";
            theMain.btnVC.ToolTipText = "Execute ‘Validate Configuration’ (device";
            theMain.btnSetScope.ToolTipText = "Set object as scope channel source";
            theMain.btnSetStatusObj.ToolTipText = "Set object as status view source";
            theMain.lblZoom.ToolTipText = $"ZOOM:{Environment.NewLine}Left click +10%{Environment.NewLine}Right click -10%{Environment.NewLine}Mid click = 100%";
			theMain.btnOnTop.ToolTipText = "GREEN: ObjectViewer is on top window";

			theMain.toolTip.SetToolTip(theMain.rtf, $"{Environment.NewLine}[ctrl]+[mouse roller wheel]: Zoom in/out");
		}

		#endregion
		#region |    ini-file interface  |
		/// <summary>
		/// Both INI helpers use the ObjViewer section; reads pass false as the default.
		/// </summary>
		public bool INI_RdBool(string item)
		{
			return TheBrinoTroINI.INI_RdBool("ObjViewer", item, false);
		}
		public void INI_WrBool(string item, bool val)
		{
			TheBrinoTroINI.INI_WrBool("ObjViewer", item, val);
		}
		#endregion

		/// <summary>
		/// Turns pairs of hex digits into bytes: "0A1B" gives {0x0A, 0x1B}. An odd length makes the
		/// last Substring throw.
		/// </summary>
		public byte[] StringToByteArray(String hex)
		{
			return Enumerable.Range(0, hex.Length)
							 .Where(x => x % 2 == 0)
							 .Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
							 .ToArray();
		}
		#region| IPC offline mode |
		/// <summary>
		/// Looks up a value in ObjDirCsv rows of the form index;sub;...;value, with index and
		/// sub-index as decimal numbers: the row 8192;1;x;y;42 answers 0x2000.01 with 42. cmd is
		/// not read. When no row matches it returns false and shows a red "not available !"; when
		/// ObjDirCsv is null it returns false without any display.
		/// </summary>
		public bool DO_OfflineMode(string cmd, int index, int subindex)
        {
            if(ObjDirCsv == null)
            {
                return false;
            }
            foreach (string ln in ObjDirCsv)
            {
                string[] it = ln.Split(';');
                if (it.Length < 5)
                {
                    continue;
                }
                if(index != CVT_2int(it[0]))
                {
                    continue;
                }
                if(subindex != CVT_2int(it[1]))
                {
                    continue;
                }
                theMain.edtValue.Text = it[4];
                theMain.edtValue.BackColor = Color.LightGreen;
                Debug.WriteLine("gefunden value = " + it[4]);
                return true;
            }
            theMain.edtValue.Text = "not available !";
            theMain.edtValue.BackColor = Color.OrangeRed;
            return false;
        }
        /// <summary>
        /// Returns -1 for empty or unparsable text, so such rows match only an index of -1.
        /// </summary>
        int CVT_2int(string value)
        {
            int x = -1;
            if(String.IsNullOrEmpty(value))
            {
                return x;
            }
            try
            {
                x = int.Parse(value);

            }
            catch { }
            return x;
        }
		#endregion
		#region |   offline collections   |

        /// <summary>
        /// Reads the project temp path from the server, then loads objdir.csv as the upload
        /// collection and objdirdownload.csv as the download collection. Both objects are always
        /// created, so the state ends as 1, or as 2 when the download Date parses later than the
        /// upload Date; a Date that fails to parse keeps 1. Returns false without theIPC or the
        /// temp folder, leaving the collections null.
        /// </summary>
        bool OBJDIR_CreateCollections()
        {
            if (theIPC == null)
            {
                return false;
            }
			theIPC.RD_PrjTempPath();  // Projekt Tempordner ausfindig machen
			if (!Directory.Exists(theIPC.ThePrjTempPath)) return false;
            #region |   Collection uploaded from PSD   |
            string fpulsrc = Path.Combine(theIPC.ThePrjTempPath, "objdir.csv");
            ObjDir_UL = new cPSDobjdir(fpulsrc);
            string fpdlsrc = Path.Combine(theIPC.ThePrjTempPath, "objdirdownload.csv");
            ObjDir_DL = new cPSDobjdir(fpdlsrc);
			#endregion
			OBJDIR_state = 0;                           // obj0=none, 1=upload found, 2=dowload found
			if (ObjDir_UL != null)
            {
                OBJDIR_state = 1;                       // Projekt Values uploaded from PSD
                if(ObjDir_DL != null)
                {                                       // beide sind vorhanden. welche ist wohl aktueller rein zeitlich gesehen ?
                    try
                    {
                        DateTime dtdlt = DateTime.Parse(ObjDir_DL.Date);
                        DateTime dtult = DateTime.Parse(ObjDir_UL.Date);
                        if(dtdlt>dtult)
                        {
                            OBJDIR_state = 2;               //  because download value values file has newer info if values editde offline via tool collection 
                        }
                    }
                    catch (Exception) { }
                }
			}
			else
            {
                if(ObjDir_DL != null)
                {
					OBJDIR_state = 2;                       // nur Download DL Values vorhanden
                }
			}
            return true;
        }

        private cPSDcsvObj objDirUL_FindObject(int index, int subindex)
        {
            if (ObjDir_UL == null) return null;
            return ObjDir_UL.Find_Object(index, subindex);
        }
        private cPSDcsvObj objDirDL_FindObject(int index, int subindex)
        {
			if (ObjDir_DL == null) return null;
			return ObjDir_DL.Find_Object(index, subindex);
		}

        /// <summary>
        /// Rebuilds the data list: first the collections' meta rows, then the object's value from
        /// both collections, in upload and download columns.
        /// </summary>
        void OBJDIR_ShowObjectData(int index, int subindex)
        {
            theMain.lvData.Items.Clear();
            PSD_AddMetaInfo();
            PSD_AddOBJInfo(index, subindex);
        }

		private void PSD_AddMetaInfo()
		{
			PSD_AddInfo("Date");
			PSD_AddInfo("User");
			PSD_AddInfo("Machine");
			PSD_AddInfo("Version");
			PSD_AddInfo("PSD OrderCode");
			PSD_AddInfo("FW Version");
			PSD_AddInfo("Number of objects");
		}

		/// <summary>
		/// An empty name gives a row of n/a in all three columns; otherwise each column is read
		/// from its collection.
		/// </summary>
		private ListViewItem PSD_AddInfo(string name)
        {
            string ulv = "n/a";
            string dlv = "n/a";
            if (String.IsNullOrEmpty(name))
            {
                name = "n/a";
            }
            else
            {

                ulv = ODIR_GetItemValue(true, name);
                dlv = ODIR_GetItemValue(false, name);
            }
            var lvi = theMain.lvData.Items.Add(name);
            lvi.SubItems.Add(ulv);
            lvi.SubItems.Add(dlv);
            return lvi;
        }

        private ListViewItem PSD_AddInfo(string name, string ulv, string dlv)
        {
			var lvi = theMain.lvData.Items.Add(name);
            if (String.IsNullOrEmpty(ulv)) ulv = "n/a";
            if (String.IsNullOrEmpty(dlv)) dlv = "n/a";
			lvi.SubItems.Add(ulv);
			lvi.SubItems.Add(dlv);
            return lvi;
		}


		/// <summary>
		/// ul true reads the upload collection and false the download one; a null collection or an
		/// unknown name gives n/a.
		/// </summary>
		string ODIR_GetItemValue(bool ul , string name)                     // ul = false   ==> downlaod
        {
            cPSDobjdir obj = ObjDir_DL;
            if(ul)
            {
                obj = ObjDir_UL;
            }
            if (obj != null)
            {
                if (name == "Date") return obj.Date;
                if (name == "User") return obj.User;
                if (name == "Machine") return obj.Machine;
				if (name == "Version") return obj.PSM_Version;
				if (name == "PSD OrderCode") return obj.PSD_Ordercode;
				if (name == "FW Version") return obj.FW_VersionInfo;
                if (name == "Number of objects") return obj.ODIR_Countofobjects;
			}
            return "n/a";
        }

        /// <summary>
        /// The value row is green if either collection has the object and yellow if neither does.
        /// </summary>
        void PSD_AddOBJInfo(int index, int subindex)
        {
            cPSDcsvObj olp = objDirUL_FindObject(index,subindex);
            cPSDcsvObj old = objDirDL_FindObject(index, subindex);
            Color backcol = Color.LightGreen;                     // Color for the line
            if(olp==null && old==null)
            {
                backcol = Color.Yellow;
            }
			string olpvalue = null, oldvalue = null;
			if (olp != null) olpvalue = olp.Value;
            if (old != null) oldvalue = old.Value;

            PSD_AddInfo("Object value",olpvalue , oldvalue).BackColor = backcol;
            PSD_ShowProjectValue(olpvalue, oldvalue);
        }
        /// <summary>
        /// Puts the project value in the value box, but only when a link exists and reports
        /// offline. State 1 takes the upload value and any other state the download value; with
        /// neither, the box shows "OFFLINE: n/a". An all-digit value also goes to the hex label, so
        /// 255 gives 0xFF.
        /// </summary>
        private void PSD_ShowProjectValue(string oulv, string odlv)
        {
			if (IPC_Standalone) return;
            if (!theIPC.Offline) return;

			string res = string.Empty;
            if (OBJDIR_state == 1)
            {
                if (!String.IsNullOrEmpty(oulv))
                {
                    res = oulv;
                }
            }
            else
            {
				if (!String.IsNullOrEmpty(odlv))
				{
					res = odlv;
				}
			}
            if (String.IsNullOrEmpty(res))
            {
                res = "n/a";
            }

            theMain.edtValue.Enabled = false;
            theMain.edtValue.Text = String.Format("OFFLINE: {0}", res);
            // res is never empty here. A digit string too large for long throws in the cast and
            // leaves the hex label as it was, while text with a sign or letters, such as n/a,
            // gives "--".
            if( res.All(char.IsDigit))
            {
				try
				{
					decimal num = decimal.Parse(res);
                    theMain.lblHexValue.Text = $"0x{((long)num).ToString("X")}";
				}
				catch (Exception) { }
			}
            else
            {
                theMain.lblHexValue.Text = $"--";
            }
		}
        #endregion

        #region |   opt communications |
        /// <summary>
        /// Asks the server which axis has optimization on. A number above 0 sets OPTisON, which
        /// AllowIPCcmd uses in plugin mode. The scope button also needs the server's scope to be
        /// off. Requires theIPC.
        /// </summary>
        public void DO_GUI_CheckOptimization()
		{
			int tgaxisno = theIPC.PSM_Status_OptimizationEnabled();
			if (tgaxisno > 0)
			{
				OPTisON = true;
				theMain.lblOPT.Text = String.Format("OPT A{0} enabled", tgaxisno);
				theMain.lblOPT.BackColor = Color.LightGreen;
			}
			else
			{
				OPTisON = false;
				theMain.lblOPT.Text = "OPT disabled";
				theMain.lblOPT.BackColor = Color.Yellow;
			}
			theMain.btnSetScope.Enabled = OPTisON && (!theIPC.PSM_Status_ScopeisOn());
			theMain.btnSetStatusObj.Enabled = OPTisON;
			//-------------------------------  system commands -----------------------------------
			if (theIPC.INI_RdStr("SRV", "OE2F", "") == "1")			// 2F = F2 = to front of all windows      
			{
				// OE2F is a one-shot request: the value 1 is cleared before the window comes to
				// the front, so the request acts once.
				theIPC.INI_WrStr("SRV", "OE2F", "");
				theMain.BringToFront();
			};
		}
		public void DO_GUI_DoSystemCommands()
		{
			if (theIPC.INI_RdStr("SRV", "OETOP", "") != "")     // parameter read of PSD serverapp
			{
				// Any non-empty OETOP value makes the window topmost and is cleared, so it acts
				// once.
				theIPC.INI_WrStr("SRV", "OETOP", "");
				theMain.TopLevel = true;
				theMain.TopMost = true;
				theMain.Focus();
			};
		}
		#endregion

		/// <summary>
		/// Compares the login name with one fixed string; the result is the GodMode default read in
		/// the constructor.
		/// </summary>
		public bool UserIsPrinorex
		{
			get
			{
				return (Environment.UserName == "USER000001");
			}
		}
	}
}
