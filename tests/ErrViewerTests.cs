extern alias errviewer;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using errviewer::PSDErrViewer;
using Xunit;
using static PSD.Tests.Ui;

namespace PSD.Tests
{
    public class ErrViewerTests
    {
        static readonly string Data = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../data/errviewer/DB"));

        // The window with its Core, loaded from the test DB: beside the test host there is no DB, so the
        // list is loaded as Core's constructor does it, from tests/data/errviewer/DB.
        static (frmMain, Core) Open()
        {
            var f = new frmMain();
            var core = (Core)typeof(frmMain).GetField("theCore", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
            Assert.Empty(f.lvErr.Items);
            core.PATH_DB = Data;
            core.PATH_DB_LUT = Path.Combine(Data, "LUT");
            typeof(Core).GetMethod("INIT_LUT_Mode", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(core, new object[] { f.lvErr });
            f.Show();
            return (f, core);
        }

        // Rows with a CANopen id are listed (header and id 0 left out); the error from the
        // command line is preselected, else the first row.
        [Fact]
        public void ListAndPreselection()
        {
            var (f, core) = Open();
            Assert.Equal(new[] { "0x0001", "0x2310", "0x3210", "0x8611" }, f.lvErr.Items.Cast<ListViewItem>().Select(i => i.Text));
            core.LV_SelectFirstNode();
            Assert.Equal("0x0001", f.lvErr.SelectedItems[0].Text);
            core.CanOpenID = 12816;
            core.LV_SelectFirstNode();
            Assert.Equal("0x3210", f.lvErr.SelectedItems[0].Text);
            f.Close();
        }

        // Selecting an error fills the labels and shows its description without the first line
        // and the internal part; an error without a file says so.
        [Fact]
        public void ShowSelectedError()
        {
            var (f, core) = Open();
            core.GUI_ShowErrorInfo(12816);
            Assert.Equal("Error: 0x3210 DC link overvoltage", f.lblInfo1.Text);
            Assert.Equal("Error is quittable", f.lblInfo2.Text);
            Assert.Equal("Error Reaction:   Configurable" + Environment.NewLine + "Default: Ramp down with quick down ramp - Disable control loops", f.lblInfo3.Text);
            Assert.Equal(" EventID: 1002  Warning Word Number (0x3c35../PNU953 ..)/ Error Word Number (0x32fb..): 2  Bit: 3", f.lblEventID.Text);
            Assert.Contains("Cause: The DC link voltage rose above its limit", f.rtf.Text);
            Assert.DoesNotContain("ERR0x3210", f.rtf.Text);
            Assert.DoesNotContain("power stage data", f.rtf.Text);
            Assert.Equal("", f.lblError.Text);

            core.GUI_ShowErrorInfo(8976);
            Assert.Equal("Error is NOT quittable", f.lblInfo2.Text);
            Assert.StartsWith("Error Reaction:   NOT Configurable", f.lblInfo3.Text);

            core.GUI_ShowErrorInfo(34321);
            Assert.Equal("No error description found for ERR 0x8611", f.lblError.Text);
            f.Close();
        }

        // The list to the clipboard, as CSV, and as one RTF document from the meta templates.
        [Fact]
        public void CopyAndExport()
        {
            var (f, core) = Open();
            core.GUI_CopyList2ClipBoard();
            Assert.EndsWith(string.Join(Environment.NewLine, "", "", "0x0001 Quit error", "0x2310 Overcurrent", "0x3210 DC link overvoltage", "0x8611 Following error", ""), Clipboard.GetText());

            string csv = Path.Combine(Path.GetTempPath(), "ErrViewerTests.csv");
            File.Delete(csv);
            SaveAs("Export error list to", csv, n => n.StartsWith("ErrorList_Export"));
            core.GUI_Export_ErrorList_to_CSV();
            string[] lines = File.ReadAllLines(csv);
            Assert.Equal(" ID;ID<hex>;Errorname;ErrorReaction;Force Errorreaction;Quit;Default Error Reaction;Event ID", lines[0]);
            Assert.Equal("8976;0x2310;Overcurrent;NOT Configurable;True;NOT quittable;DisableControlLoopsMotorIsFreeToRotate; EventID: 1001  Warning Word Number (0x3c35../PNU953 ..)/ Error Word Number (0x32fb..): 0  Bit: 0", lines[2]);
            Assert.Equal(7, lines.Length);

            string rtf = Path.Combine(Path.GetTempPath(), "ErrViewerTests.rtf");
            File.Delete(rtf);
            SaveAs("Export rtf error list to", rtf, n => n.StartsWith("ErrorList_Export"));
            core.GUI_Export_ErrorList_RTF_Description();
            var doc = new RichTextBox();
            doc.LoadFile(rtf, RichTextBoxStreamType.RichText);
            string t = doc.Text;
            Assert.Contains("Errors: 4", t);
            Assert.Contains("Machine: " + Environment.MachineName, t);
            Assert.True(t.IndexOf("Cause: The motor current") < t.IndexOf("Event ID: 1001") && t.IndexOf("Event ID: 1001") < t.IndexOf("Cause: The DC link"));
            Assert.Contains("Default reaction: Ramp down with quick down ramp - Disable control loops", t);
            Assert.DoesNotContain("internal", t);
            Assert.DoesNotContain("#", t);
            f.Close();
        }
    }
}
