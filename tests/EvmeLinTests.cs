/*
 * Starts the EvmeLin main window as Program does, with optional file arguments, shows it and pumps
 * messages once, then checks what its Core read from a .measure file: metadata, scope and trigger
 * settings, per-channel samples, line styles and the channel labels. The data files are found
 * under data/evmelin beside this source file. Further tests pass lines straight to
 * LoadFromStringArray to reach the refusal and parse-error paths, a full 2000-sample view for
 * markers, and the channel modes. The start-order test rewrites the saved LastFileName setting and
 * sets it to empty before its last start.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using EvmeLin;
using Xunit;

namespace PSD.Tests
{
    public class EvmeLinTests
    {
        /// <summary>
        /// CallerFilePath fills src at compile time with this source file's path, so the data
        /// folder is found from the source tree whatever the working directory of the test run.
        /// </summary>
        static string Data(string f, [CallerFilePath] string src = "")
            => Path.Combine(Path.GetDirectoryName(src), "data", "evmelin", f);

        // The window as Program starts it, shown so that visibility and painting are real.
        static frmMain Start(params string[] args)
        {
            var frm = new frmMain(args);
            frm.Show();
            // Handles the messages queued by Show once, so the controls are laid out before a test
            // reads them.
            Application.DoEvents();
            return frm;
        }

        [Fact]
        public void LoadsChannelsSamplesTriggerAndScope()
        {
            using (var frm = Start(Data("sample.measure")))
            {
                Core core = frm.TheCore;
                Assert.Equal(3, core.MetaData.Version);
                Assert.Equal("tester", core.MetaData.UserName);
                Assert.Equal("RunMode: 3 SINGLE", core.ScopeData.RunModeStr);
                Assert.Equal(10u, core.ScopeData.SamplesPerView);
                Assert.Equal(2, core.ScopeData.CompleteTimePerView_ms);   // 10 * 250 us
                Assert.Equal("mm", core.ScopeData.UserUnit);
                Assert.Equal(2, core.TriggerData.TriggerCHx);        // file counts from 0
                Assert.Equal(@"\_", core.TriggerData.TriggerEdge);
                Assert.Equal(50, core.TriggerData.TriggerDelay_Percent);
                Assert.Equal(100.0, core.TriggerData.TriggerLevel);

                // CHx takes the channel number from 1, while the trigger channel above is counted
                // from 0.
                CHinfo ch1 = core.TheScopeView.CHx(1);
                Assert.Equal(10u, ch1.SamplingSize);
                Assert.Equal(500.0, ch1.dblValueArray[5]);
                Assert.Equal(Color.FromArgb(-256), ch1.LineColor);
                Assert.Equal(2, ch1.LineWidth);
                Assert.Equal("DC", ch1.GetModeStr);
                Assert.Equal(-5.0, core.TheScopeView.CHx(3).dblValueArray[9]);

                ucChView v = core.TheChView;
                // The label shows the extremes over CH1's ten samples, 0 and 500, the same 500
                // read at index 5 above.
                Assert.Equal("Min: 0  Max: 500", v.lblCH1Value.Text);
                Assert.Equal("[rpm]", v.lblCH2unit.Text);
                Assert.Equal("STATUS", v.lblCH4Name.Text);            // no [unit] in the name
                Assert.EndsWith("sample.measure", frm.Text);
            }
        }

        // A line for another channel is refused and leaves the channel as it was (its panel
        // hidden); a short SCOPE line keeps the defaults; a number that is none throws.
        [Fact]
        public void MalformedLinesTakeTheirErrorPaths()
        {
            using (var frm = Start(Data("sample.measure")))
            {
                Core core = frm.TheCore;
                // Both malformed lines go in one call; the asserts below show CH2 still holds its
                // ten samples from sample.measure.
                core.LoadFromStringArray(new[] { "SCOPE;4;1", "CH2;3;2;0;X [a];0;-1;1;1;7;8" });
                Assert.Equal(0u, core.ScopeData.SamplesPerView);
                Assert.Equal(10u, core.TheScopeView.CHx(2).SamplingSize);
                Assert.Equal(-50.0, core.TheScopeView.CHx(2).dblValueArray[0]);
                // Owner of a ToolStripItem is the strip holding it, so this checks that CH2's
                // whole panel is hidden while CH1's is not.
                Assert.False(core.TheChView.lblCH2unit.Owner.Visible);
                Assert.True(core.TheChView.lblCH1unit.Owner.Visible);

                // "acht" cannot be parsed as a number, and the FormatException reaches the caller
                // uncaught.
                Assert.Throws<FormatException>(() => core.LoadFromStringArray(new[] { "CH1;1;2;0;X [a];0;-1;1;1;7;acht" }));
            }
        }

        [Fact]
        public void StartOrderArgumentThenLastFileThenSample()
        {
            // The temporary file gets the built-in default measurement, so a load of it shows as
            // 200 samples per view instead of sample.measure's 10.
            string other = Path.GetTempFileName();
            File.WriteAllText(other, EvmeLin.Properties.Resources.DefaultMeasure);
            try
            {
                // The first start shows that a readable argument wins over LastFileName.
                EvmeLin.Properties.Settings.Default.LastFileName = other;
                using (var frm = Start(Data("sample.measure")))
                    Assert.Equal(10u, frm.TheCore.ScopeData.SamplesPerView);
                // The argument file does not exist, so the start falls back to LastFileName, whose
                // path the title then ends with.
                using (var frm = Start("/no/such.measure"))
                {
                    Assert.Equal(200u, frm.TheCore.ScopeData.SamplesPerView);
                    Assert.EndsWith(other, frm.Text);
                }
                // With neither an argument nor a last file, the built-in data loads and the title
                // ends with DefaultData.
                EvmeLin.Properties.Settings.Default.LastFileName = "";
                using (var frm = Start())
                {
                    Assert.EndsWith("  DefaultData", frm.Text);
                    Assert.Equal(200u, frm.TheCore.TheScopeView.CHx(4).SamplingSize);
                    Assert.Equal("RunMode: 4 NORMAL", frm.TheCore.ScopeData.RunModeStr);
                }
            }
            finally { File.Delete(other); }
        }

        // A marker set in the right margin of a full 2000-sample view lies past the channel
        // arrays: its time is shown, its values are left out.
        [Fact]
        public void MarkerPastTheSamplesShowsNoValue()
        {
            using (var frm = Start(Data("sample.measure")))
            {
                Core core = frm.TheCore;
                // 2000 samples per view makes the picture's right margin map to a sample index of
                // 2000 or more, past the channel arrays.
                core.LoadFromStringArray(new[] { "SCOPE;3;-16777216;-8355712;2;1;2000;250;2000;2;mm" });
                var pb = core.TheScopeView.Controls.OfType<PictureBox>().Single();
                var btnM1 = Ui.All(core.TheScopeView).OfType<ToolStrip>()
                    .SelectMany(t => t.Items.Cast<ToolStripItem>()).Single(i => i.Name == "btnM1");
                btnM1.PerformClick();
                var at = new MouseEventArgs(MouseButtons.Left, 1, pb.Width - 2, pb.Height / 2, 0);
                // OnMouseMove and OnMouseDown are protected on Control, so they are called by
                // reflection, in the order a real click arrives.
                foreach (string ev in new[] { "OnMouseMove", "OnMouseDown" })
                    typeof(Control).GetMethod(ev, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(pb, new object[] { at });
                Assert.True(core.TheScopeView.M1pos >= 2000);
                Assert.StartsWith("M1: ", core.TheScopeView.lblM1M2x.Text);
                Assert.DoesNotContain("M1:", core.TheChView.lblCH1M1M2.Text);
            }
        }

        // Y-div steps 1-2-5, AC takes the mean off, OFF hides the trace; the context
        // menu's screenshot puts an image on the clipboard.
        [Fact]
        public void ChannelModesAndScreenshot()
        {
            using (var frm = Start(Data("sample.measure")))
            {
                Core core = frm.TheCore;
                CHinfo ch2 = core.TheScopeView.CHx(2);
                Assert.Equal("20/DIV", ch2.yDivString());            // auto: 4 div hold |-50|
                ch2.CHx_ModifyYDIV(true);
                Assert.Equal("50/DIV", ch2.yDivString());
                // With yDIV reset to 0, a step down gives 0.5 per division.
                ch2.yDIV = 0; ch2.CHx_ModifyYDIV(false);
                Assert.Equal(0.5, ch2.yDivValue);

                core.TheChView.btnCH2mode.DropDownItems["menAC2"].PerformClick();
                Assert.Equal("AC", core.TheChView.btnCH2mode.Text);
                // yDivValue and yDivCnt of 1 and ARR_GetPtr at 0 are set so the next value read
                // comes from CH2's first sample.
                ch2.yDivValue = 1; ch2.yDivCnt = 1; ch2.ARR_GetPtr = 0;
                ch2.Calc_AC_Offset(ch2.Mode_AC);
                Assert.Equal(-45, ch2.Y_GetNextValue());              // -50 less the mean -5

                core.TheChView.btnCH1mode.DropDownItems["menOff1"].PerformClick();
                var pb = core.TheScopeView.Controls.OfType<PictureBox>().Single();
                // The picture box is drawn into a bitmap and the pixels of one exact ARGB value
                // are counted, so trace colors are checked without a screen capture.
                var bmp = new Bitmap(pb.Width, pb.Height);
                pb.DrawToBitmap(bmp, pb.ClientRectangle);
                Func<int, int> count = argb => Enumerable.Range(0, bmp.Width * bmp.Height)
                    .Count(i => bmp.GetPixel(i % bmp.Width, i / bmp.Width).ToArgb() == argb);
                Assert.True(count(-16711936) > 100);                 // CH4 trace
                Assert.Equal(0, count(-256));                        // CH1 is off

                // The clipboard is set to text first, so ContainsImage is only true if the
                // screenshot put an image there.
                Clipboard.SetText("-");
                pb.ContextMenuStrip.Items["menScreenShotComplete"].PerformClick();
                Assert.True(Clipboard.ContainsImage());
            }
        }
    }
}
