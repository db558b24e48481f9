using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using FenteZa;
using Xunit;

namespace PSD.Tests
{
    public class FenteZaTests
    {
        static readonly string Bin = Path.GetDirectoryName(typeof(frmMain).Assembly.Location);
        static readonly IPAddress DriveIp = IPAddress.Parse("198.18.78.2");

        // The drive's own network: namespace fzt with a veth pair, fzt0 here (198.18.78.1) and fzt1 the
        // drive (198.18.78.2, MAC with the drives' prefix 00-0D-AB). Needs root and ip(8).
        const string NetDown = "ip link del fzt0 2>/dev/null; ip netns del fzt 2>/dev/null; true";
        const string NetUp = "ip netns add fzt && ip link add fzt0 type veth peer name fzt1 netns fzt"
            + " && ip addr add 198.18.78.1/24 dev fzt0 && ip link set fzt0 up"
            + " && ip -n fzt link set fzt1 address 00:0d:ab:00:00:02 && ip -n fzt addr add 198.18.78.2/24 dev fzt1"
            + " && ip -n fzt link set fzt1 up";

        static bool Sh(string cmd)
        {
            try
            {
                var p = Process.Start(new ProcessStartInfo("sh", "-c \"" + cmd + "\"") { UseShellExecute = false, RedirectStandardError = true });
                p.WaitForExit();
                return p.ExitCode == 0;
            }
            catch { return false; }
        }

        [DllImport("libc")] static extern int open(string path, int flags);
        [DllImport("libc")] static extern int setns(int fd, int nstype);

        // The answers of the identity reads as FenteZa sends them (subindex in decimal), CR-terminated.
        static readonly Dictionary<string, string> Identity = new Dictionary<string, string> {
            { "O$2020.1", "PSD1MW2-0400" }, { "O$2020.2", "SN4711" }, { "O$2605.8", "drive-one" },
            { "O$2020.4", "66051" }, { "O$2020.5", "321" }, { "O$2020.9", "65538" }, { "O$2020.10", "12" } };

        // The smallest drive: listens on port 44821, inside namespace ns when one is given, and like a
        // device serves one connection at a time.
        static TcpListener StartDrive(string ns, IPAddress ip)
        {
            TcpListener l = null;
            var ready = new ManualResetEventSlim();
            new Thread(() =>
            {
                try
                {
                    if (ns == null || setns(open("/var/run/netns/" + ns, 0), 0x40000000 /* CLONE_NEWNET */) == 0)
                    {
                        l = new TcpListener(ip, 44821);
                        l.Start();
                    }
                }
                catch { l = null; }
                ready.Set();
                while (l != null)
                {
                    TcpClient c;
                    try { c = l.AcceptTcpClient(); } catch { return; }
                    Answer(c);
                }
            }) { IsBackground = true }.Start();
            ready.Wait();
            Assert.NotNull(l);
            return l;
        }

        static void Answer(TcpClient c)
        {
            using (c)
            {
                var s = c.GetStream();
                var cmd = new StringBuilder();
                int b;
                try
                {
                    while ((b = s.ReadByte()) >= 0)
                    {
                        if (b != 13) { cmd.Append((char)b); continue; }
                        string a;
                        byte[] r = Encoding.ASCII.GetBytes((Identity.TryGetValue(cmd.ToString(), out a) ? a : "0") + "\r");
                        s.Write(r, 0, r.Length);
                        cmd.Clear();
                    }
                }
                catch { }
            }
        }

        // PSD_TOOLDATA of a portable install (a DB folder beside the exe), emptied.
        static string ToolData(string settings)
        {
            Directory.CreateDirectory(Path.Combine(Bin, "DB"));
            string td = Path.Combine(Bin, "PSD_TOOLDATA");
            if (Directory.Exists(td))
                Directory.Delete(td, true);
            Directory.CreateDirectory(td);
            File.WriteAllText(Path.Combine(td, "FenteZa.ini"), settings);
            return td;
        }

        static void AssertDrive(PsdIpInfo p)
        {
            Assert.Equal("PSD1MW2-0400", p.OrderCode);
            Assert.Equal("SN4711", p.SerialNumber);
            Assert.Equal("drive-one", p.HostName);
            Assert.Equal("1.2.3 build: 321", p.FwVersion);
            Assert.Equal("1.0.2 build: 12", p.BlVersion);
        }

        // Scan over 198.18.78.1..2: the machine's own end answers the ping but has no drive MAC, the
        // drive is listed with its identity. Then 007's call: FenteZa.exe "#AUTOSCAN#" writes
        // Upload/ScannedIpList.txt and ends (the drive must be free again for it). Without root, only
        // the identity step, twice, on loopback.
        [Fact]
        public void ScanFindsTheDriveAndAutoscanWritesTheList()
        {
            string td = ToolData("[SCAN]\nMinRange=1\nMaxRange=2\nAddB4=198\nAddB3=18\nAddB2=78\nAddRange=1\n[ADAPTER]\nCount=0\n");
            bool ns = Sh(NetDown) && Sh(NetUp);
            try
            {
                TcpListener drive = StartDrive(ns ? "fzt" : null, ns ? DriveIp : IPAddress.Loopback);
                try
                {
                    if (!ns)
                    {
                        for (int i = 0; i < 2; i++)
                            AssertDrive(new LANRAVO_TcpAlib().DO_LANRAVO_DeviceIndentification(new PsdIpInfo(IPAddress.Loopback, "00-0D-AB-00-00-02", 0)));
                        return;
                    }
                    using (var frm = new frmMain())
                    {
                        frm.btnStartScan.PerformClick();
                        TreeNode node = Assert.Single(frm.tvScan.Nodes.Cast<TreeNode>());
                        AssertDrive((PsdIpInfo)node.Tag);
                        Assert.Equal("00-0D-AB-00-00-02", ((PsdIpInfo)node.Tag).MacAdr);
                    }

                    string list = Path.Combine(td, "Upload", "ScannedIpList.txt");
                    File.Delete(list);
                    string exe = Path.Combine(Bin, "FenteZa.exe");
                    Process p = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" #AUTOSCAN#") { UseShellExecute = false });
                    if (!p.WaitForExit(20000))
                        p.Kill();
                    Assert.Equal(0, p.ExitCode);
                    var ini = new LANRAVO_inifile(list);
                    Assert.Equal(1, ini.INI_RdInt("Meta", "Count", 0));
                    Assert.Equal("198.18.78.2", ini.INI_RdStr("ITEM1", "IP", ""));
                    Assert.Equal(44821, ini.INI_RdInt("Port", 0));
                    Assert.Equal("00-0D-AB-00-00-02", ini.INI_RdStr("MacId", ""));
                    Assert.Equal("PSD1MW2-0400", ini.INI_RdStr("OrderCode", ""));
                    Assert.Equal("PSD1MW2", ini.INI_RdStr("DeviceType", ""));
                }
                finally { drive.Stop(); }
            }
            finally { Sh(NetDown); }
        }

        // The next start shows the last list; the selected drive gets the panel of its order code,
        // Accept hands "#IPA:<ip>" over the clipboard and closes; the settings stay for the next start.
        [Fact]
        public void LastListShownAndAcceptPutsIpOnClipboard()
        {
            string td = ToolData("[ADAPTER]\nCount=0\n");
            var psd = new PsdIpInfo(DriveIp, "00-0D-AB-00-00-02", 0) { OrderCode = "PSD1MW2-0400", HostName = "drive-one" };
            File.WriteAllText(Path.Combine(td, "FenteZa_LastScan.csv"), psd.EXPORT_GetCsvLine + "\n");

            var frm = new frmMain();
            frm.TCP_MaxRange = 9;
            frm.Show();
            frm.tvScan.SelectedNode = Assert.Single(frm.tvScan.Nodes.Cast<TreeNode>());
            Assert.IsType<guiPSD1M2>(Assert.Single(frm.scScan.Panel2.Controls.Cast<Control>()));
            frm.btnAcceptIpAdr.PerformClick();
            Assert.Equal("#IPA:198.18.78.2", Clipboard.GetText());
            Assert.False(frm.Visible);

            using (var next = new frmMain())
                Assert.Equal(9, next.TCP_MaxRange);
        }
    }
}
