using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using MiveLio;
using Xunit;

namespace PSD.Tests
{
    public class MiveLioTests
    {
        static readonly string Bin = Path.GetDirectoryName(new Uri(typeof(MiveLioTests).Assembly.CodeBase).LocalPath);
        static readonly string Data = Path.Combine(Bin, "..", "data", "mivelio");
        const BindingFlags Priv = BindingFlags.NonPublic | BindingFlags.Instance;

        // The main window with its Core pointed at the test DB, as frmMain_Load joins them. The Core constructor
        // looks for the DB beside the test host, so only the fields it sets that the jobs use are set here.
        static Core Start(frmMain f, eObjUserlevel level)
        {
            var core = (Core)FormatterServices.GetUninitializedObject(typeof(Core));
            typeof(Core).GetField("theMain", Priv).SetValue(core, f);
            typeof(Core).GetField("RtfFilterON", Priv).SetValue(core, true);
            typeof(frmMain).GetField("theCore", Priv).SetValue(f, core);
            core.PATH_DB = Path.Combine(Data, "DB");
            core.PATH_DB_LUT = Path.Combine(core.PATH_DB, "LUT");
            core.GUI_SetUserLevel(level);
            return core;
        }

        static TreeNode Node(TreeNodeCollection nodes, params string[] path)
        {
            TreeNode n = null;
            foreach (string p in path) { n = nodes.Cast<TreeNode>().Single(x => x.Text == p); nodes = n.Nodes; }
            return n;
        }

        // The Standard file gives Device and Axis1 namespaces, each Axis1 one copied to axes 2 and 3,
        // subindexes nested under their subindex 0; the bad line is logged and skipped.
        [Fact]
        public void StartBuildsTreeFromLut()
        {
            var f = new frmMain();
            Start(f, eObjUserlevel.Standard);
            var tv = f.tvObjects.Nodes;
            Assert.Equal(new[] { "Device", "Axis 1", "Axis 2", "Axis 3" }, tv.Cast<TreeNode>().Select(n => n.Text));
            Assert.NotNull(Node(tv, "Device", "Identity", "OrderCode"));
            var kp = (cPsdObjectTree)Node(tv, "Axis 3", "TuningA3", "SpeedA3", "SpeedCtrlAxis3", "KpAxis3").Tag;
            Assert.Equal(0x5010, kp.AxisIndex);
            Assert.Contains(f.lbxLog.Items.Cast<string>(), s => s.Contains("#OBJ;1;7;1;12304;2"));
            Assert.EndsWith("Objects: 3 ", f.Text);
        }

        // Search selects the first hit and shows its data and document (first line and internal part cut);
        // the Developer level reads the full file.
        [Fact]
        public void SearchShowsObjectAndDocument()
        {
            var f = new frmMain();
            var core = Start(f, eObjUserlevel.Standard);
            typeof(frmMain).GetMethod("CMD_DoCmd", Priv).Invoke(f, new object[] { "kp" });
            Assert.Equal("3", f.btnSearch.Text);
            core.OBJ_GetSelObjAndShow(f.tvObjects.SelectedNode);
            Assert.Equal("Axis1 - 0x3010.01  KpAxis1", f.lblObjName.Text);
            Assert.Contains("Proportional gain", f.rtf.Text);
            Assert.DoesNotContain("META", f.rtf.Text);
            Assert.DoesNotContain("Internal note", f.rtf.Text);
            // a document without an internal part is shown whole but for its first line
            core.RTF_FilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".rtf");
            File.WriteAllText(core.RTF_FilePath, "{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0 Arial;}}\\f0\\fs20 META Kd\\par\nDerivative gain.\\par\n}");
            try { Assert.True((bool)typeof(Core).GetMethod("RTF_ShowFile", Priv).Invoke(core, new object[] { "" })); }
            finally { File.Delete(core.RTF_FilePath); }
            Assert.Equal("Derivative gain.", f.rtf.Text.Trim());
            Assert.True(f.rtf.ReadOnly);

            typeof(frmMain).GetMethod("CMD_DoCmd", Priv).Invoke(f, new object[] { "controlword" });
            Assert.Equal("0", f.btnSearch.Text);
            core.GUI_SetUserLevel(eObjUserlevel.Developer);
            Assert.NotNull(Node(f.tvObjects.Nodes, "Axis 2", "ControlA2", "ControlwordAxis2"));
        }

        // The value typed for a write is held to the object's type; text that is no number is
        // logged and not sent (never as 0), a fraction for INT64 goes as typed.
        [Fact]
        public void WrittenValueIsHeldToTheObjectType()
        {
            var f = new frmMain();
            var core = Start(f, eObjUserlevel.Standard);
            core.TheSelObj = (cPsdObjectTree)Node(f.tvObjects.Nodes, "Axis 1", "TuningA1", "SpeedA1", "SpeedCtrlAxis1", "KpAxis1").Tag;
            int errors = f.lbxLog.Items.Cast<string>().Count(s => s.StartsWith("ERR:"));
            Func<string, string, string> check = (type, text) =>
            {
                core.TheSelObj.obj.DataType = type;
                return (string)typeof(Core).GetMethod("GUI_CheckObjTypeRange", Priv).Invoke(core, new object[] { text });
            };
            Assert.Equal("255", check("BYTE", "300"));
            Assert.Equal("26", check("UINT32", "0x1A"));
            Assert.Null(check("INT16", "l2"));
            Assert.Equal("1.5", check("INT64", "1.5"));
            Assert.Equal(errors + 2, f.lbxLog.Items.Cast<string>().Count(s => s.StartsWith("ERR:")));
        }

        // The CSV export lists Device rows, then axes 1, 2, 3 with their own index and the flag columns.
        [Fact]
        public void CsvExportOfTree()
        {
            var f = new frmMain();
            var core = Start(f, eObjUserlevel.Standard);
            var csv = typeof(Core).GetField("csvExport", Priv).GetValue(core).ToString()
                .Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            Assert.StartsWith("Index;SubIndex;NameSpace;ObjectName;", csv[0]);
            Assert.StartsWith("0x1009;0x00;Device;OrderCode;V_STRING;", csv[1]);
            Assert.Equal(8, csv.Length);
            Assert.Equal("0x4010;0x01;Axis2;Kp;UINT32;mA;0;10000;100;Immediately;1;1;1;1;0;0;0;", csv[5]);
        }

        // The client's server lookup: a running PSD-ServoManager is listed by frmPSM, and its
        // PSD<pid>.IPC file is the one IPC_GetInterfaceFile picks (PSD1.IPC names a process of another name).
        [Fact]
        public void ServoManagerListedAndItsIpcFileFound()
        {
            string dir = Path.Combine(Path.GetTempPath(), "mivelio" + Guid.NewGuid().ToString("N"));
            string ipc = Path.Combine(dir, "IPC");
            Directory.CreateDirectory(Path.Combine(dir, "DB"));
            Directory.CreateDirectory(Path.Combine(dir, "PSD_TOOLDATA", "IPC"));
            Directory.CreateDirectory(ipc);
            File.Copy(Path.Combine(Bin, "MiveLio.exe"), Path.Combine(dir, "PSD-ServoManager.exe"));
            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "PSD-ServoManager.exe") + "\"") { UseShellExecute = false };
            psi.EnvironmentVariables["MONO_PATH"] = Bin;
            psi.EnvironmentVariables["LD_LIBRARY_PATH"] = Path.Combine(Bin, "..", "..", "bin");
            var srv = Process.Start(psi);
            try
            {
                for (int i = 0; i < 50 && !Core.PRC_RunsExe(srv, "PSD-ServoManager.exe"); i++) System.Threading.Thread.Sleep(100);
                var psm = new frmPSM();
                typeof(frmPSM).GetMethod("GetBrinoTroProcess", Priv).Invoke(psm, null);
                var lv = (ListView)typeof(frmPSM).GetField("lvPrc", Priv).GetValue(psm);
                Assert.Contains(lv.Items.Cast<ListViewItem>(), i => i.Text == srv.Id.ToString());

                File.WriteAllText(Path.Combine(ipc, "PSD1.IPC"), "");
                File.WriteAllText(Path.Combine(ipc, $"PSD{srv.Id}.IPC"), "");
                var core = (Core)FormatterServices.GetUninitializedObject(typeof(Core));
                core.PATH_ToolData_IPC = ipc;
                Assert.Equal(Path.Combine(ipc, $"PSD{srv.Id}.IPC"), core.IPC_GetInterfaceFile());
                // standalone, before any ServoManager made the folder: no server
                core.PATH_ToolData_IPC = Path.Combine(dir, "PSD_TOOLDATA", "none");
                Assert.Null(core.IPC_GetInterfaceFile());
            }
            finally
            {
                if (!srv.HasExited) srv.Kill();
                srv.WaitForExit();
                Directory.Delete(dir, true);
            }
        }
    }
}
