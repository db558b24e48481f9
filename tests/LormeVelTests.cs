using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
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
    
        [Fact]
        public void MotorNamePlateUploadFillsTheMotorObjectsAndSelectsThePlatesMotor()
        {
            PSD_Tcp_Core core = StartCore();
            Assert.True(core.TCP_DoWrObj2(0x3084, 0, "other"));
            var mnp = new PSD_Tcp_UL_MotorNamePlate(core);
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
