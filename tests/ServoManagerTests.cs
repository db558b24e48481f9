using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using BrinoTro;
using DorveRel;
using LormeVel;
using Xunit;

namespace PSD.Tests
{
    /// <summary>
    /// The ServoManager main window from its first timer tick, with the drive stand-in
    /// (bin/PSD-DriveStub.exe) on a free loopback port named in the INI as a user sets it.
    /// </summary>
    public class ServoManagerTests : IDisposable
    {
        static readonly string RootBin = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(PSD_Tcp_Core).Assembly.Location), "..", "..", "bin"));
        readonly string dir = Path.Combine(Path.GetTempPath(), "servomgr-" + Guid.NewGuid().ToString("N"));
        readonly List<frmMain> forms = new List<frmMain>();
        readonly List<string> dialogs = new List<string>();
        readonly string cwd = Environment.CurrentDirectory;   // the project container moves it into dir
        Process drive;

        public void Dispose()
        {
            foreach (frmMain f in forms)
            {
                Get<Timer>(f, "sysTimer").Enabled = false;
                Get<PSD_Tcp_Core>(f, "theTcpCore")?.CloseCore();
                f.Dispose();
            }
            if (drive != null && !drive.HasExited) drive.Kill();
            Directory.SetCurrentDirectory(cwd);
            try { Directory.Delete(dir, true); } catch { }
        }

        static T Get<T>(frmMain f, string field)
        {
            return (T)typeof(frmMain).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
        }

        static void Pump(Func<bool> done)
        {
            for (int i = 0; i < 300 && !done(); i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
        }

        /// <summary>
        /// The portable install InitializeCore finds beside the exe (DB from bin/, tool data in a temp
        /// folder): the test host is not beside a DB folder. Port 0 starts no drive.
        /// </summary>
        frmMain Start(bool withDrive, params string[] args)
        {
            int port = FreePort();
            if (withDrive)
            {
                drive = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" 127.0.0.1 {1} \"{2}\"", Path.Combine(RootBin, "PSD-DriveStub.exe"), port, Path.Combine(dir, "FS")))
                    { UseShellExecute = false, RedirectStandardOutput = true });
                drive.StandardOutput.ReadLine(); // "listening on ..."
            }
            if (PSD_core.PSD_ServoManager == null || PSD_core.PATH_PSD_ToolData != dir)
            {
                Directory.CreateDirectory(Path.Combine(dir, "ParCache"));
                // a cache of another firmware than the stand-in's: identification uploads the drive's own
                File.Copy(Path.Combine(RootBin, "PSD-DriveStub.csv"), Path.Combine(dir, "ParCache", "PSD_PC_10900_B099.CSV"));
                PSD_core.PATH_BIN = RootBin;
                PSD_core.PATH_DB = Path.Combine(RootBin, "DB");
                PSD_core.PATH_PSD_ToolData = dir;
                PSD_core.PSD_ServoManager = new PSD_inifile(Path.Combine(dir, "PSD-ServoManager.INI"));
                PSD_core.DIR_Create_PSD_ToolDataSet(dir);
                PSD_core.PATH_DB_LUT = Path.Combine(PSD_core.PATH_DB, "LUT");
                PSD_core.PATH_DB_GUI = Path.Combine(PSD_core.PATH_DB, "GUI");
                PSD_core.PATH_DB_MOTOR = Path.Combine(PSD_core.PATH_DB, "MOTOR");
                PSD_core.PATH_SysTiming = Path.Combine(PSD_core.PATH_DB, "SysTiming.ini");
                PSD_core.PSD_Tools = new PSD_inifile(Path.Combine(PSD_core.PATH_DB, "Tools.INI"));
                PSD_core.Hlp = new PSD_mscHelp();
                PSD_core.RngChk = new PSD_mscRangeCheck();
                typeof(PSD_core).GetMethod("PSD_Fill_AxisStateLUT", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
                PSD_core.PSD_BatchMode = new PSD_SM_BatchMode();
            }
            PSD_core.PSD_ServoManager.INI_WrStr("TCP", "IP", "127.0.0.1");
            PSD_core.PSD_ServoManager.INI_WrStr("TCP", "PORT", port.ToString());

            var f = new frmMain(args);
            forms.Add(f);
            f.Show();
            Pump(() => (int)Get<Timer>(f, "sysTimer").Tag == 2);
            return f;
        }

        // a project keeps only ports from 44820 up (PSD_CFG_Core resets lower ones to the default)
        static int FreePort()
        {
            for (int port = 44830; ; port++)
            {
                try { var l = new TcpListener(IPAddress.Loopback, port); l.Start(); l.Stop(); return port; }
                catch (SocketException) { }
            }
        }

        /// <summary>
        /// Closes each dialog a job opens (they are modal) and keeps its texts; one with a button
        /// named press gets that button pressed instead.
        /// </summary>
        void CloseDialogs(Action job, string press = null)
        {
            var t = new Timer { Interval = 200 };
            t.Tick += delegate
            {
                foreach (Form d in Application.OpenForms.Cast<Form>().Where(x => !(x is frmMain)).ToList())
                {
                    dialogs.Add(d.Text + "|" + string.Join("|", d.Controls.Cast<Control>().Select(c => c.Text)));
                    Button b = Ui.All(d).OfType<Button>().FirstOrDefault(x => x.Text == press);
                    if (b != null) b.PerformClick(); else d.Close();
                }
            };
            t.Start();
            job();
            t.Dispose();
        }

        // The first tick builds the cores, the wizard in the work space, the TCP core on the
        // INI's endpoint, the project's temp folder and the LUT tables, and shows the Device page.
        [Fact]
        public void FirstTickBuildsCoresAndShowsDevicePage()
        {
            frmMain f = Start(false);
            var wiz = Get<PSDgui_CfgWiz>(f, "theWizard");
            var tcp = Get<PSD_Tcp_Core>(f, "theTcpCore");
            Assert.Same(wiz, PSD_core.TheWizardGUI);
            Assert.Same(f, wiz.Parent.FindForm());
            Assert.Equal(eWizNavigatorMode.Device, wiz.GUI_GetActiveNavMode);
            Assert.Equal(eWizardIds._402_Device, wiz.GUI_GetActiveWizardID);
            Assert.Equal(PSD_core.PSD_ServoManager.INI_RdStr("TCP", "PORT", ""), tcp.TCP.SRV_EndPoint.Port.ToString());
            Assert.True(Directory.Exists(PSD_core.PATH_TempProjectFolder));
            Assert.StartsWith(Path.Combine(dir, "PRJ_SM"), PSD_core.PATH_TempProjectFolder);
            Assert.NotNull(PSD_core.PLC);
            Assert.True(f.Controls.Find("pnlWorkSpace", true).Single().Visible);
        }

        // A device chosen by order code, then its mains voltage edited on the Device Settings
        // page as the grid commits an edit (the value, then PropertyChanged).
        [Fact]
        public void WizardEditSetsDeviceValue()
        {
            frmMain f = Start(false);
            var cfg = Get<PSD_CFG_Core>(f, "theCfgCore");
            cfg.thePSD.Device.SetOrderCode("PSD1MW3433B1100000");
            f.GUI_SetNavigatorMode(eWizNavigatorMode.Device, eWizardIds._402_Device);
            var grid = (VisualHint.SmartPropertyGrid.PropertyGrid)typeof(PSDgui_CfgWiz).GetField("theWizGrid", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Get<PSDgui_CfgWiz>(f, "theWizard"));
            var row = grid.FindProperty(101);
            row.Property.Value.SetValue("400 VAC");
            typeof(VisualHint.SmartPropertyGrid.PropertyGrid).GetMethod("OnPropertyChanged", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] { new VisualHint.SmartPropertyGrid.PropertyChangedEventArgs(row) });
            Assert.Equal(eMainsVoltageVAC._400VAC, cfg.thePSD.Device.MainsVoltageVAC);
        }

        // A project saved as .PSDprj (7z) and named on the command line comes back with the
        // same configuration file (but the time it was written).
        [Fact]
        public void SavedProjectOpensFromCommandLineWithSameConfiguration()
        {
            frmMain f = Start(false);
            var cfg = Get<PSD_CFG_Core>(f, "theCfgCore");
            cfg.thePSD.Device.SetOrderCode("PSD1MW3433B1100000");
            cfg.thePSD.Device.MainsVoltageVAC = eMainsVoltageVAC._400VAC;
            // a motor type is chosen for each axis: the loader takes an undefined one as rotative
            for (int a = 1; a <= 3; a++) cfg.GetAxis(a).Motor.Set_NewMotorType(10);
            string prj = Path.Combine(dir, "p1.PSDprj"), before = Path.Combine(dir, "before.PSDcfg"), after = Path.Combine(dir, "after.PSDcfg");
            Get<TCP_LIB_Setting>(f, "theTcpSettings").TheProject.SaveContainer(prj);
            cfg.FSW_WR_ProjectFile(before);

            frmMain g = null;
            CloseDialogs(() => g = Start(false, prj));
            var cfg2 = Get<PSD_CFG_Core>(g, "theCfgCore");
            Assert.Equal("PSD1MW3433B1100000", cfg2.thePSD.Device.OrderCode);
            Assert.Equal(eMainsVoltageVAC._400VAC, cfg2.thePSD.Device.MainsVoltageVAC);
            cfg2.FSW_WR_ProjectFile(after);
            Func<string, string[]> lines = path => File.ReadAllLines(path).Where(l => !l.StartsWith("date=")).ToArray();
            Assert.Equal(lines(before), lines(after));
        }

        // Project / Save as, its file dialog cancelled: the saved project file is left as it is
        // (not renamed to .old and written again).
        [Fact]
        public void SaveAsCancelledLeavesTheProjectFile()
        {
            frmMain f = Start(false);
            string prj = Path.Combine(dir, "p1.PSDprj");
            Get<TCP_LIB_Setting>(f, "theTcpSettings").TheProject.SaveContainer(prj);
            CloseDialogs(() => Get<ToolStripMenuItem>(f, "menSaveAsProject").PerformClick());
            Assert.Contains(dialogs, d => d.StartsWith("Save PSD project"));
            Assert.True(File.Exists(prj));
            Assert.False(File.Exists(prj + ".old"));
        }

        // Identification against the stand-in uploads the parameter cache of its firmware and
        // takes its order code into the empty project.
        [Fact]
        public void IdentificationFillsOnlineDataFromDrive()
        {
            frmMain f = Start(true);
            var cfg = Get<PSD_CFG_Core>(f, "theCfgCore");
            bool ok = false;
            CloseDialogs(() => ok = Get<theCore>(f, "theCore").TCP_DO_UL_DeviceIdentification("", 0));
            Assert.True(ok, string.Join(Environment.NewLine, dialogs));
            string code = File.ReadLines(Path.Combine(RootBin, "PSD-DriveStub.csv")).First(l => l.StartsWith("0x2040;0x01;")).Split(';').Last();
            Assert.Equal(code, cfg.thePSD.Device.Online.PSD_OrderCode);
            Assert.Equal(code, cfg.thePSD.Device.OrderCode);
            Assert.True(cfg.thePSD.Device.ValidOrderCode);
            Assert.True(File.Exists(Path.Combine(dir, "ParCache", "PSD_PC_10A00_B100.CSV")));
        }

        /// <summary>The Optimization view shown and optimization switched on by its on/off button's command.</summary>
        PSD_OPT_MainView OptimizationOn(frmMain f)
        {
            Get<ToolStripButton>(f, "btnOptimization").PerformClick();
            var opt = Get<PSD_OPT_MainView>(f, "theOptView");
            opt.FRMexecuteCmd(eExecuteCmds.onl_OPT_OnOFF, "OPT On/Off");
            // the user units are taken some ticks after the start, then all values read again
            Pump(() => opt.ActualStatus.OPT_IS_ACTIVE && opt.ActualStatus.INIT_UU_AfterStart == 0);
            return opt;
        }

        // Optimization switched on from the Optimization view, its parameter tree shows the
        // drive's profile acceleration (0x6083.0 of the stand-in's table), then switched off.
        [Fact]
        public void OptimizationOnShowsDriveValueInTreeThenOff()
        {
            PSD_OPT_MainView opt = OptimizationOn(Start(true));
            Assert.True(opt.ActualStatus.OPT_IS_ACTIVE);
            opt.GUI_SetOptShowMode(eOptShowMode.OptListMode);
            var grid = ((PSD_OPT_OptView)typeof(PSD_OPT_MainView).GetField("theOptimizationView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(opt)).Grid;
            string drive = File.ReadLines(Path.Combine(RootBin, "PSD-DriveStub.csv")).First(l => l.StartsWith("0x6083;0x00;")).Split(';').Last();
            Pump(() => grid.FindProperty(0x6083 * 1000)?.Property.Value.DisplayString == drive);
            Assert.Equal(drive, grid.FindProperty(0x6083 * 1000).Property.Value.DisplayString);
            opt.FRMexecuteCmd(eExecuteCmds.onl_OPT_OnOFF, "OPT On/Off");
            Pump(() => !opt.ActualStatus.OPT_IS_ACTIVE);
            Assert.False(opt.ActualStatus.OPT_IS_ACTIVE);
        }

        // A single scope sweep with trigger: CH1 records the drive's scope sample counter
        // (0x2480.6), rising through 100; the upload starts at the trigger position less the samples
        // before it, so the sample there is the first at or above the level.
        [Fact]
        public void ScopeSingleSweepStartsAtTrigger()
        {
            PSD_OPT_MainView opt = OptimizationOn(Start(true));
            PSDScope_Settings scope = opt.TheScope.Settings;
            PSDScope_SettingsView view = opt.TheScope.TheSettingsView;
            scope.CH1.SetSourceObj(0x2480, 6, "Scope sample counter");
            view.cbxRunMode.SelectedIndex = (int)eScopeMode.ScopeSingle;
            view.cbxSamplingRate.SelectedIndex = 1; // 1 ms/div: 80 samples of 125 us
            view.edtTriggerLevel.Text = "100";
            opt.TheScope.DO_StartScope();
            Pump(() => scope.SCOPE_Status.ValueUploadFinished);
            Assert.True(scope.SCOPE_Status.ValueUploadFinished);
            Assert.Equal(80, scope.SCOPE__SweepLen);
            double[] v = scope.CH1.dblValueArray;
            int pre = scope.SCOPE__TriggerDelay;
            Assert.True(v[pre - 1] < 100 && v[pre] >= 100, string.Join(" ", v.Take(80)));
            Assert.True(v.Take(80).Zip(v.Skip(1).Take(79), (a, b) => a <= b).All(x => x));
        }

        // Auto-tuning in setup mode, started as its Start button does, runs on the drive to
        // its result dialog with the inertia the drive identified (its motor and additive inertia).
        [Fact]
        public void AutoTuningRunsToResult()
        {
            PSD_OPT_MainView opt = OptimizationOn(Start(true));
            opt.FRMexecuteCmd(eExecuteCmds.onl_SetupModeOnOff, "Setup Mode On/Off");
            Pump(() => opt.ActualStatus.SETUP_Mode_Is_Enabled);
            var at = (PSD_OPT_AutoTuningView)typeof(PSD_OPT_MainView).GetField("theAutoTuningView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(opt);
            opt.GUI_SetOptShowMode(eOptShowMode.AutoTuningView);
            Pump(() => opt.ActualStatus.The_AT_StateMachine == PSD_OPT_AutoTuningView.eAT_Status.at_initdone);
            typeof(PSD_OPT_AutoTuningView).GetMethod("ACTION_StartAutoTuning", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(at, null);
            Pump(() => opt.ActualStatus.The_AT_StateMachine == PSD_OPT_AutoTuningView.eAT_Status.at_endOK2);
            Form dlg = Application.OpenForms.OfType<PSDgui_AutoTuningResult>().SingleOrDefault();
            Assert.NotNull(dlg);
            dlg.Close();
            Func<string, int> drive = obj => int.Parse(File.ReadLines(Path.Combine(RootBin, "PSD-DriveStub.csv")).First(l => l.StartsWith(obj)).Split(';').Last());
            Assert.True(opt.ActualStatus.The_AT_Results.ResultsValid);
            Assert.Equal(drive("0x3092;0x00;") + drive("0x3093;0x00;"), opt.ActualStatus.The_AT_Results.InertiaLoad);
        }

        // The signal analyzer on the powered axis in setup mode: the drive excites target
        // velocity 0x60FF, position 0x6064 sums it; both captures reach the analyzer's math sample by
        // sample and its result window opens.
        [Fact]
        public void SignalAnalyzerMeasuresToResult()
        {
            PSD_OPT_MainView opt = OptimizationOn(Start(true));
            opt.FRMexecuteCmd(eExecuteCmds.onl_SetupModeOnOff, "Setup Mode On/Off");
            Pump(() => opt.ActualStatus.SETUP_Mode_Is_Enabled);
            opt.ActionRequest.MotorPowerOnOff = true;
            opt.FRMexecuteCmd(eExecuteCmds.onl_MotorPoweredOnOff, "Motor Powered On/Off");
            Pump(() => opt.ActualStatus.AxisState.AxisPowered);
            LantaNor.PSD_Ssa_guiSET set = opt.TheSsaGuiSet;
            set.cbxSystemNo.SelectedIndex = (int)LantaNor.eSystemNo.UserDefined;
            set.edtInputObject.Text = (0x60FF << 16).ToString();
            set.edtOutputObject.Text = (0x6064 << 16).ToString();
            set.edtSamples.Value = 256;
            typeof(PSD_OPT_MainView).GetMethod("SSA_GUI_DoStart", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(opt, null);
            Pump(() => opt.TheSSA.Visible);
            Assert.True(opt.TheSSA.Visible);
            opt.TheSSA.Hide();
            var math = (LantaNor.PSD_Ssa_Math)typeof(LantaNor.PSD_Ssa_guiFA).GetField("theMath", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(opt.TheSSA);
            double[] u = math.SamplesIN, y = math.SamplesOUT;
            Assert.Equal(256, u.Length);
            Assert.Contains(u, x => x > 0);
            Assert.Contains(u, x => x < 0);
            for (int i = 1; i < u.Length; i++) Assert.Equal(y[i - 1] + u[i], y[i]);
        }

        // A drive that does not answer on the port: the code's own error, and no online data.
        [Fact]
        public void SilentDriveGivesIdentificationError()
        {
            frmMain f = Start(false);
            bool ok = true;
            CloseDialogs(() => ok = Get<theCore>(f, "theCore").TCP_DO_UL_DeviceIdentification("", 0));
            Assert.False(ok);
            Assert.Contains(dialogs, d => d.Contains("Couldn't retrieve data onlineDI from PSD"));
            Assert.False(Get<PSD_CFG_Core>(f, "theCfgCore").thePSD.Device.Online.DataValid2);
        }

        // Device Functions "reset configuration to default", confirmed: the drive's
        // parameters take their start values again and identification reads them.
        [Fact]
        public void ResetConfigurationToDefaultBringsBackStartValues()
        {
            frmMain f = Start(true);
            var tcp = Get<PSD_Tcp_Core>(f, "theTcpCore");
            CloseDialogs(() => Get<theCore>(f, "theCore").TCP_DO_UL_DeviceIdentification("", 0));
            Assert.True(tcp.TCP_DoWrObj2(0x6075, 0, "1234"));
            CloseDialogs(() => Get<theCore>(f, "theCore").TCP_PSD_Reset_Config_to_Default(), "Yes");
            string start = File.ReadLines(Path.Combine(RootBin, "PSD-DriveStub.csv")).First(l => l.StartsWith("0x6075;0x00;")).Split(';').Last();
            Assert.Equal(start, tcp.TCP_DoRdObj(0x6075, 0).Answer);
            tcp.TCP.SRV_DisConnect();
        }

        // Configuration upload (Upload project PSD -> PC): the object directory is exported beside its
        // .bin as objdir.csv and objdir.meta, which the viewer, the compare and MiveLio's tab read.
        [Fact]
        public void UploadWritesObjDirCsvAndMeta()
        {
            frmMain f = Start(true);
            CloseDialogs(() => Get<theCore>(f, "theCore").TCP_PSD_UL_CFG());
            string prj = Get<TCP_LIB_Setting>(f, "theTcpSettings").TheProject.TempProjectFolder;
            Assert.True(File.Exists(Path.Combine(prj, "objdir.csv")), string.Join(Environment.NewLine, dialogs));
            Assert.Contains("ordercode=" + Get<PSD_CFG_Core>(f, "theCfgCore").thePSD.Device.Online.PSD_OrderCode, File.ReadAllText(Path.Combine(prj, "objdir.meta")));
        }

        // MiveLio's "WF" (save to flash) through the file IPC without a started optimization: the drive
        // writes its objects to SYSTEM\ObjDir.bin and the answer says so.
        [Fact]
        public void IpcWfWritesTheDriveFlash()
        {
            frmMain f = Start(true);
            string ipcFile = Get<PSD_Tcp_Core>(f, "theTcpCore").IPC_IniFilePath;
            var ipc = new PSD_inifile(ipcFile);
            ipc.INI_WrStr("IPC1", "CMD", "WF");
            File.WriteAllText(Path.Combine(Path.GetDirectoryName(ipcFile), "new.cmd"), "");
            Pump(() => ipc.INI_RdStr("IPC1", "CmdAnswer", "") != "");
            Assert.Equal("IPC WF OK", ipc.INI_RdStr("IPC1", "CmdAnswer", ""));
            Assert.True(File.Exists(Path.Combine(dir, "FS", "SYSTEM", "ObjDir.bin")));
        }

        // Batch "#cmd=ulsf1#" (identification, then a backup of the drive's files), "#cmd=ulcfg#" (the
        // project uploaded) and "#cmd=dlsafcfg#" (its safety parameters downloaded) run from a portable
        // install of its own: each ends by itself, with result OK in BatchResult.log and exit code 0;
        // the safety report BatchResult.log names is there.
        [Fact]
        public void BatchJobsEndWithTheirResults()
        {
            string app = Path.Combine(dir, "app"), td = Path.Combine(app, "PSD_TOOLDATA");
            Directory.CreateDirectory(Path.Combine(td, "ParCache"));
            foreach (string file in Directory.GetFiles(RootBin)) File.Copy(file, Path.Combine(app, Path.GetFileName(file)));
            foreach (string file in Directory.GetFiles(Path.Combine(RootBin, "DB"), "*", SearchOption.AllDirectories))
            {
                string to = Path.Combine(app, "DB", file.Substring(Path.Combine(RootBin, "DB").Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(to));
                File.Copy(file, to);
            }
            File.Copy(Path.Combine(RootBin, "PSD-DriveStub.csv"), Path.Combine(td, "ParCache", "PSD_PC_10A00_B100.CSV"));
            int port = FreePort();
            drive = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" 127.0.0.1 {1} \"{2}\"", Path.Combine(RootBin, "PSD-DriveStub.exe"), port, Path.Combine(dir, "FS")))
                { UseShellExecute = false, RedirectStandardOutput = true });
            drive.StandardOutput.ReadLine();
            File.WriteAllText(Path.Combine(td, "PSD-ServoManager.INI"), "[TCP]\nIP=127.0.0.1\nPORT=" + port + "\n");

            var result = new PSD_inifile(Path.Combine(td, "BatchResult.log"));
            string prj = Path.Combine(dir, "p.PSDprj");
            foreach (string cmd in new[] { "ulsf1#pa1=sf1", "ulcfg#pa1=" + prj, "dlsafcfg#pa1=" + prj + "#pa2=admin#pa3=password" })
            {
                using (Process p = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(app, "PSD-ServoManager.exe") + "\" \"#cmd=" + cmd + "#end#\"") { UseShellExecute = false }))
                {
                    bool ended = p.WaitForExit(90000);
                    if (!ended) p.Kill();
                    Assert.True(ended);
                    Assert.Equal(0, p.ExitCode);
                }
                Assert.Equal("OK", result.INI_RdStr("CMD", "result", ""));
                Assert.Equal(cmd.Split('#')[0], result.INI_RdStr("CMD", "cmdid", ""));
            }
            Assert.True(File.Exists(result.INI_RdStr("SAFETY", "Report", "")));
        }
    }
}
