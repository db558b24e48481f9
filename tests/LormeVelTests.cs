using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using DorveRel;
using LormeVel;
using Xunit;

namespace PSD.Tests
{
    /// <summary>
    /// LormeVel's transport against the drive stand-in (bin/PSD-DriveStub.exe on a free loopback
    /// port), with the stand-in's object table as the parameter cache the core loads at start.
    /// </summary>
    public class LormeVelTests : IDisposable
    {
        static readonly string RootBin = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(PSD_Tcp_Core).Assembly.Location), "..", "..", "bin"));
        readonly string dir = Path.Combine(Path.GetTempPath(), "lormevel-" + Guid.NewGuid().ToString("N"));
        Process drive;

        public void Dispose()
        {
            if (drive != null && !drive.HasExited) drive.Kill();
            try { Directory.Delete(dir, true); } catch { }
        }

        PSD_Tcp_Core StartCore()
        {
            Directory.CreateDirectory(Path.Combine(dir, "ParCache"));
            Directory.CreateDirectory(Path.Combine(dir, "FS"));
            File.Copy(Path.Combine(RootBin, "PSD-DriveStub.csv"), Path.Combine(dir, "ParCache", "PSD_PC_10501_1.CSV"));
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            drive = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" 127.0.0.1 {1} \"{2}\"", Path.Combine(RootBin, "PSD-DriveStub.exe"), port, Path.Combine(dir, "FS")))
                { UseShellExecute = false, RedirectStandardOutput = true });
            drive.StandardOutput.ReadLine(); // "listening on ..."

            PSD_core.PATH_PSD_ToolData = dir;
            PSD_core.PSD_BatchMode = new PSD_SM_BatchMode();
            PSD_core.PSD_ServoManager = new PSD_inifile(Path.Combine(dir, "PSD-ServoManager.INI"));
            var settings = new TCP_LIB_Setting { PATH_PSD_ToolData = dir, PSD_ServoManager = PSD_core.PSD_ServoManager, theCfgCore = new PSD_CFG_Core(false, false) };
            // the status line the main window shows
            PSD_core.GUI_SetStatusGUI1 = PSD_core.GUI_SetStatusGUI2 = t => { };
            PSD_core.GUI_ResetStatus = () => { };
            // restart timings short enough for a test: the stand-in boots in about a second
            File.WriteAllText(Path.Combine(dir, "SysTiming.ini"), "[CMD13]\nSleep1=500\nConnectAfterCmd13=5000\nWaitDeviceState2=10000\n");
            PSD_core.PATH_SysTiming = Path.Combine(dir, "SysTiming.ini");
            PSD_core.PSD_ServoManager.INI_WrInt("TIMING", "SleepCmd910_1", 100);
            PSD_core.PSD_ServoManager.INI_WrInt("TIMING", "SleepCmd910_2", 100);
            var core = new PSD_Tcp_Core(settings, null);
            core.TCP.EP_Set("127.0.0.1", port);
            return core;
        }

        [Fact]
        public void FrameCarriesCrc16AndCorruptedAnswerIsRefused()
        {
            PSD_BinProt.InitProtocol();
            byte[] frame = PSD_BinProt.PSD_BuildRdObjFrame(0x2040, 1).array;
            // read 0x2040.1: A4 02 20 40 01 and the table CRC-16 (polynomial 0x1021, each byte fed in at
            // the low end) of those bytes, 0x635D, high byte first
            Assert.Equal(new byte[] { 0xA4, 0x02, 0x20, 0x40, 0x01, 0x63, 0x5D }, frame);
            Assert.True(PSD_BinProt.CRC_IsOK(ref frame, frame.Length));
            frame[3] ^= 0x01;
            Assert.False(PSD_BinProt.CRC_IsOK(ref frame, frame.Length));
        }

        [Fact]
        public void ObjectIsWrittenAndReadBack()
        {
            PSD_Tcp_Core core = StartCore();
            Assert.True(core.TCP_DoWrObj2(0x2605, 8, "standin"));
            PSD_Tcp_Do_RdObjCmd rd = core.TCP_DoRdObj(0x2605, 8);
            Assert.True(rd.AnswerIsValid, rd.ErrorMessage);
            Assert.Equal("standin", rd.Answer);
            core.TCP.SRV_DisConnect();
        }

        [Fact]
        public void FileDownloadThenUploadKeepsBytesAndCrc32()
        {
            PSD_Tcp_Core core = StartCore();
            byte[] data = new byte[3000];
            new Random(7).NextBytes(data);
            string src = Path.Combine(dir, "in.bin"), back = Path.Combine(dir, "back.bin");
            File.WriteAllBytes(src, data);
            var dl = new PSD_Tcp_DL_File(src, "APP\\test.bin", core);
            Assert.True(dl.DO_DL_File(1), dl.GUI_GetErrorText1);
            Assert.True(dl.CRC_isOK);
            var ul = new PSD_Tcp_UL_File("APP\\test.bin", back, core);
            Assert.True(ul.DO__FileUpload());
            Assert.Equal(data, File.ReadAllBytes(back));
            Assert.True(ul.CRC_isOK);
            Assert.Equal(PSD_Crc32.Compute(data), core.TCP_DoRdFileCRC());
            core.TCP.SRV_DisConnect();
        }

        // Accepts each safety dialog (PSDgui_LvDlg) once it waits for the user, with user and
        // password typed in.
        static System.Windows.Forms.Timer AcceptSafetyDialogs(string user, string password)
        {
            var t = new System.Windows.Forms.Timer { Interval = 50 };
            t.Tick += (s, e) =>
            {
                foreach (PSDgui_LvDlg dlg in Application.OpenForms.OfType<PSDgui_LvDlg>().ToList())
                    if (dlg.Visible && !dlg.User_Reaction) { dlg.edtUser.Text = user; dlg.edtPassword.Text = password; dlg.Set_UserAccept(); }
            };
            t.Start();
            return t;
        }

        PSD_SafetyFunctions StartSafety(PSD_Tcp_Core core)
        {
            PSD_core.PATH_DB_LUT = Path.Combine(RootBin, "DB", "LUT");
            core.ParentControl = new Form();
            core.Settings.TheProject = new PSD_ProjectContainer(core.Settings.theCfgCore, core);
            Assert.True(core.TCP_DoWrObj2(0x2511, 1, "768"));
            return new PSD_SafetyFunctions(core, "safety");
        }

        [Fact]
        public void SafetyParametersDownloadedComeBackByUpload()
        {
            DateTime started = DateTime.UtcNow.AddSeconds(-1);
            PSD_Tcp_Core core = StartCore();
            PSD_SafetyFunctions saf = StartSafety(core);
            PSD_CFG_Core cfg = core.Settings.theCfgCore;
            cfg.thePSDAxis1.Safety.P014_BrakeDelay = 321;
            cfg.thePSDAxis1.Safety.P011_BrakeAttached = true;
            using (AcceptSafetyDialogs("admin", "password"))
            {
                Assert.True(saf.PreDownloadParameter(core.ParentControl, "download"));
                Assert.True(saf.DO_V2_Download);
                Assert.True(saf.DL_Parameters_V2(), saf.SafLastErrText);
                Assert.Equal(321, saf.SafUL.ulAxis1.P014_BrakeDelay);

                cfg.thePSDAxis1.Safety = new PSD_Ax_Safety();
                saf = new PSD_SafetyFunctions(core, "upload");
                Assert.True(saf.SuC_ReadInfo());
                Assert.True(saf.UL_Parameters_V2());
            }
            Assert.Equal(321, cfg.thePSDAxis1.Safety.P014_BrakeDelay);
            Assert.True(cfg.thePSDAxis1.Safety.P011_BrakeAttached);
            core.TCP.SRV_DisConnect();
            // the download also saves its report in the system's temp folder
            foreach (string f in Directory.GetFiles(Path.GetTempPath(), "SafetyReport*.TXT"))
                if (File.GetLastWriteTimeUtc(f) >= started) File.Delete(f);
        }

        [Fact]
        public void SafetyLoginWithWrongPasswordIsRefused()
        {
            PSD_Tcp_Core core = StartCore();
            PSD_SafetyFunctions saf = StartSafety(core);
            using (AcceptSafetyDialogs("admin", "wrong"))
            {
                Assert.True(saf.PreDownloadParameter(core.ParentControl, "download"));
                Assert.False(saf.DL_Parameters_V2());
            }
            Assert.Contains("wrong user name or password", saf.SafLastErrText);
            core.TCP.SRV_DisConnect();
        }

        [Fact]
        public void SdCardCloneRunsToSuccess()
        {
            PSD_Tcp_Core core = StartCore();
            File.WriteAllText(Path.Combine(dir, "FS", "app.txt"), "drive file");
            Assert.True(core.TCP_DoWrObj2(0x2511, 14, "1"));
            Assert.True(core.TCP_DoWrObj2(0x205C, 2, "7"));
            PSD_core.GUI_SetStatusGUI1 = t => { };
            PSD_core.GUI_ResetStatus = () => { };
            var frm = new frmCopySD(core);
            var sw = Stopwatch.StartNew();
            while (frm.TheState < frmCopySD.eCopy2SDState.ActionOK40 && !frm.STATE_isError && sw.ElapsedMilliseconds < 30000)
            {
                frm.doNext = true;
                core.DO__CloneDrive2SDcard(frm);
            }
            Assert.Equal(frmCopySD.eCopy2SDState.ActionOK40, frm.TheState);
            Assert.Equal("drive file", File.ReadAllText(Path.Combine(dir, "FS.MemCard", "app.txt")));
            core.TCP.SRV_DisConnect();
        }

        // A V3 firmware package (7z with the code's password: Version.txt with its file list,
        // the variant list P1L00000.BIN, the P1?10000.bin files) downloaded to the stand-in as from
        // the Download menu: Start pressed with the restart (CMD 13) kept. The files are in FW\ under
        // their package names, the main firmware activated (CMD 12), the others renamed, and the job
        // reports success and the reboot.
        [Fact]
        public void FirmwarePackageV3ReachesDriveFwFolder()
        {
            PSD_Tcp_Core core = StartCore();
            string pkg = Path.Combine(dir, "pkg"), fwp = Path.Combine(dir, "test.PSD1FWP");
            Directory.CreateDirectory(pkg);
            Directory.CreateDirectory(Path.Combine(dir, "FS", "FW"));
            File.WriteAllText(Path.Combine(dir, "FS", "FW", "Version.txt"), "#Release:1.10.0_100\r\n"); // the drive's firmware before
            string[] files = { "boot.bin", "P1M10000.bin", "P1N10000.bin", "P1F10000.bin", "P1I10000.bin", "P1C10000.bin" };
            var version = new List<string> { "#Package Name:test", "#Release:1.10.1_101", "#List of files:" };
            for (int i = 0; i < files.Length; i++)
            {
                File.WriteAllBytes(Path.Combine(pkg, files[i]), Enumerable.Range(0, 500 + i).Select(b => (byte)(b * 7 + i)).ToArray());
                version.Add(string.Format("{0};fw;{1};10{0};{2};2026-12-01;0x0", i, i == 0 ? "1.0.0" : "1.10.1", files[i]));
            }
            File.WriteAllLines(Path.Combine(pkg, "Version.txt"), version);
            File.WriteAllText(Path.Combine(pkg, "P1L00000.BIN"), "PSD1MW1600C1100000;*;*;" + string.Join(";", files) + ";TRUE;FALSE;;;\r\n");
            Process.Start(new ProcessStartInfo("7z", string.Format("a -p\"<FWP_PASSWORD_1>\" \"{0}\" {1} Version.txt P1L00000.BIN", fwp, string.Join(" ", files)))
                { WorkingDirectory = pkg, UseShellExecute = false, RedirectStandardOutput = true }).WaitForExit();

            var seen = new List<string>();
            PSD_Tcp_DL_Fwp2 dl = RunDownloadV3(core, fwp, seen);
            Assert.True(dl.FwpDlOk, string.Join(Environment.NewLine, seen));
            foreach (string f in files.Skip(1).Concat(new[] { "Version.txt" }))
                Assert.Equal(File.ReadAllBytes(Path.Combine(pkg, f)), File.ReadAllBytes(Path.Combine(dir, "FS", "FW", f)));
            Assert.Equal(File.ReadAllBytes(Path.Combine(pkg, "P1L00000.BIN")), File.ReadAllBytes(Path.Combine(dir, "FS", "FW", "P1L00000.bin")));
            Assert.Empty(Directory.GetFiles(Path.Combine(dir, "FS", "FW"), "*.new"));
            Assert.Contains(seen, s => s.Contains("PSD reboot succesfully"));
        }

        // A file that is no package (not a 7z with the code's password) is refused before the drive is asked.
        [Fact]
        public void WrongFirmwarePackageIsRefused()
        {
            PSD_Tcp_Core core = StartCore();
            string fwp = Path.Combine(dir, "wrong.PSD1FWP");
            File.WriteAllBytes(fwp, new byte[100]);
            var seen = new List<string>();
            Assert.False(RunDownloadV3(core, fwp, seen).FwpDlOk);
            Assert.Contains(seen, s => s.Contains("FWP package error 1!"));
        }

        // A package made with the second of the two package passwords: the check with the first
        // one reads 7-Zip's "Wrong password?" and the package is unpacked with the second.
        [Fact]
        public void FirmwarePackageWithTheSecondPasswordIsUnpacked()
        {
            PSD_Tcp_Core core = StartCore();
            PSD_core.PATH_BIN = RootBin;
            string pkg = Path.Combine(dir, "pkg"), fwp = Path.Combine(dir, "second.PSD1FWP");
            Directory.CreateDirectory(pkg);
            File.WriteAllText(Path.Combine(pkg, "Version.txt"), "#Release:1.10.1_101\r\n");
            Process.Start(new ProcessStartInfo("7z", string.Format("a -p\"<FWP_PASSWORD_2>\" \"{0}\" Version.txt", fwp))
                { WorkingDirectory = pkg, UseShellExecute = false, RedirectStandardOutput = true }).WaitForExit();
            var container = new PSD_ProjectContainer(core.Settings.theCfgCore, core);
            try { Assert.Equal(1, container.Open_FWPContainer2(fwp)); }
            finally { Environment.CurrentDirectory = RootBin; } // opening the package moved it into dir
            Assert.Equal("#Release:1.10.1_101\r\n", File.ReadAllText(Path.Combine(container.FWP_TempFolder, "Version.txt")));
        }

        /// <summary>
        /// DO_Download_V3 as the ServoManager's worker runs it (the tool paths it sets at start), with a
        /// user who presses Start once the summary allows it, confirms every message and closes a
        /// dialog that refuses; seen keeps the texts of the windows closed.
        /// </summary>
        PSD_Tcp_DL_Fwp2 RunDownloadV3(PSD_Tcp_Core core, string fwp, List<string> seen)
        {
            PSD_core.PATH_BIN = RootBin;
            PSD_core.PATH_DB = Path.Combine(RootBin, "DB");
            PSD_core.PATH_DB_LUT = Path.Combine(PSD_core.PATH_DB, "LUT");
            core.Settings.PATH_DB = PSD_core.PATH_DB;
            core.Settings.TheProject = new PSD_ProjectContainer(core.Settings.theCfgCore, core);
            var dl = new PSD_Tcp_DL_Fwp2(core) { FWP_FileName = fwp };
            bool started = false;
            var watch = Stopwatch.StartNew();
            var t = new System.Windows.Forms.Timer { Interval = 200 };
            t.Tick += delegate
            {
                frmTreeDlg d = dl.TheDlg;
                PSD_core.WT.ACTION_GUI_WaitResponse = false; // as the main window's status timer
                bool refused = d != null && d.Visible && !started && d.tv.Nodes.Count > 0 && !d.btnStart.Enabled;
                if (d != null && d.Visible && d.btnStart.Enabled && d.del_Start != null && !started)
                {
                    started = true;
                    d.btnStart.PerformClick();
                }
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != d || refused || watch.ElapsedMilliseconds > 60000).ToList())
                {
                    seen.Add(f.Text + "|" + string.Join("|", Ui.All(f).Select(c => c.Text)) + "|" + (f == d ? string.Join("|", d.tv.Nodes.Cast<TreeNode>().Select(n => n.Text)) : ""));
                    f.Close();
                }
            };
            t.Start();
            try { dl.DO_Download_V3(); }
            finally { t.Dispose(); Environment.CurrentDirectory = RootBin; } // unpacking the package moved it into dir
            return dl;
        }

        [Fact]
        public void RestartByCmd13AndPowerCycleByCmd910PassTheAxisStates()
        {
            PSD_Tcp_Core core = StartCore();
            // the main window's status timer takes the status lines the jobs wait on (frmMain
            // sysTimer); an error box is closed as the user would
            using (var gui = new System.Windows.Forms.Timer { Interval = 50, Enabled = true })
            {
                gui.Tick += (s, e) =>
                {
                    PSD_core.WT.ACTION_GUI_WaitResponse = false;
                    foreach (var f in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.Text.StartsWith("ERR")).ToList()) f.Close();
                };
                var cmd13 = new PSD_Tcp_Do_Cmd13(null, core);
                Assert.True(cmd13.DO_Cmd_13(), cmd13.ResultText);
                Assert.Equal(eAxisStates.INIT, core.TCP_RdDeviceState(1));
                // power on, then the warm start after a configuration download: 9 powers off
                // (state 1), 10 starts the axis again, ready for power on
                Assert.True(core.TCP_DoExecuteCommand(1, eAxisCxxs.MON));
                Assert.True(core.TCP_WaitDeviceState(1, eAxisStates.AFst_OPERATION_ENABLE, 5000));
                var cmd910 = new PSD_Tcp_Do_Cmd910(null, core) { ShowNoError2User = true };
                Assert.True(cmd910.DO_Cmd910(0), cmd910.ErrorText);
                Assert.Equal(eAxisStates.AxisReady, core.TCP_RdDeviceState(1));
            }
            core.TCP.SRV_DisConnect();
        }
    
        // The parameter cache upload writes the drive's dictionary as the cache file of its firmware,
        // signed limits as read; with the drive gone, the next one fails and leaves that file.
        [Fact]
        public void ParameterCacheUploadWritesTheCacheFile()
        {
            PSD_Tcp_Core core = StartCore();
            PSD_core.PATH_DB_LUT = Path.Combine(RootBin, "DB", "LUT");
            Assert.True(core.GLOBAL_Fill_CodesysObjCache_LUT());   // as the program's start loads it
            using (var gui = new System.Windows.Forms.Timer { Interval = 50, Enabled = true })
            {
                gui.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close(); };
                Assert.Equal(File.ReadAllLines(Path.Combine(RootBin, "PSD-DriveStub.csv")).Length, core.PSD_UL_ParameterCache(false));
                Assert.Equal("-32768", core.GLOBAL_PSD_ObjCache.Single(o => o.Index == 0x3D17 && o.SubIndex == 1).MinValue.ToString());
                string cache = PSD_core.PATH_PC_ParCacheFile;
                DateTime written = File.GetLastWriteTimeUtc(cache);
                drive.Kill();
                drive.WaitForExit();
                Assert.Equal(-2, core.PSD_UL_ParameterCache(false));
                Assert.Equal(written, File.GetLastWriteTimeUtc(cache));
            }
        }

        [Fact]
        public void MotorNamePlateUploadFillsTheMotorObjectsAndSelectsThePlatesMotor()
        {
            PSD_Tcp_Core core = StartCore();
            Assert.True(core.TCP_DoWrObj2(0x3084, 0, "other"));
            var mnp = new PSD_Tcp_UL_MotorNamePlate(core);
            // no plate read since power on: refused; once it is read, the next upload runs
            Assert.True(core.TCP_DoWrObj2(0x3080, 3, "0"));
            Assert.False(mnp.DoUpload());
            Assert.True(core.TCP_DoWrObj2(0x3080, 3, "1"));
            Assert.True(mnp.DoUpload(), mnp.ErrorText);
            // the plate's motor (bin/PSD-DriveStub.Plate.csv), copied into the drive's objects
            Assert.Equal("PSM070-30-S", mnp.Motor.MotorName);
            Assert.Equal(2800u, mnp.Motor.RatedCurrent);
            Assert.Equal("PSM070-30-S", core.TCP_DoRdObj(0x3084, 0).Answer);
            Assert.True(mnp.DoSelectUploadedMotor());
            Assert.Equal("PSM070-30-S", core.Settings.theCfgCore.thePSD.Axis(1).Motor.MotorName);
            core.TCP.SRV_DisConnect();
        }
    }
}
