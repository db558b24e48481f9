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

        /// <summary>Closes each dialog a job opens (they are modal) and keeps its texts.</summary>
        void CloseDialogs(Action job)
        {
            var t = new Timer { Interval = 200 };
            t.Tick += delegate
            {
                foreach (Form d in Application.OpenForms.Cast<Form>().Where(x => !(x is frmMain)).ToList())
                {
                    dialogs.Add(d.Text + "|" + string.Join("|", d.Controls.Cast<Control>().Select(c => c.Text)));
                    d.Close();
                }
            };
            t.Start();
            job();
            t.Dispose();
        }

        // Job 1: the first tick builds the cores, the wizard in the work space, the TCP core on the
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

        // Job 2: a device chosen by order code, then its mains voltage edited on the Device Settings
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

        // Job 3: a project saved as .PSDprj (7z) and named on the command line comes back with the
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

        // Job 4: identification against the stand-in uploads the parameter cache of its firmware and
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
    }
}
