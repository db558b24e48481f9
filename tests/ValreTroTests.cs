/*
 * Tests the motion profile calculation end to end. With default input it yields a triangle speed
 * profile and writes a binary trajectory table of fixed layout. A longer distance yields a
 * trapezoid instead. Zero jerk is refused by both the input check and the calculation. Calc runs
 * the steps in the view's order: core setup, check, scaling, then the profile. The first test also
 * calls the view's private paint handler to check the drawing width.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ValreTro;
using Xunit;

namespace PSD.Tests
{
    public class ValreTroTests
    {
        // The profile as PSDoptInbProfileView computes it: defaults, check, scale, calculate.
        private static PSDPV_ProfileMode1 Calc(PSDPV_UserInput ui)
        {
            Core.InitializeCore();
            Assert.True(ui.CheckOk());
            // Scaling runs only after CheckOk has passed and before the profile object is built
            // from the input.
            ui.CalcScaleValues();
            var pm1 = new PSDPV_ProfileMode1(ui, new TreeView());
            Assert.True(pm1.CalcProfile1_Solterio());
            return pm1;
        }

        // Defaults in drive units: s = 2, v = 5, a = d = 10, j = 100 (feed constant 1000).
        // The ramps alone need 3 > 2, so the speed is lowered until v*(v/10 + 0.1) = 2: v = 4,
        // each ramp 0.5 s, no constant phase.
        [Fact]
        public void TriangleProfileAndItsTable()
        {
            var ui = new PSDPV_UserInput();
            ui.SetDefaultValues();
            var r = Calc(ui).CalcResults;

            Assert.Equal(4.0, r.v_MaxGeschwindigkeit, 3);
            Assert.Equal(500.0, r.BeschleunigungsZeit_ms, 1);
            Assert.Equal(500.0, r.VerzoegerungsZeit_ms, 1);
            Assert.Equal(0.0, r.KonstantZeit_ms, 1);
            Assert.Equal(1000.0, r.PositionierZeit_ms, 1);
            Assert.Equal(10.0, r.a_MaxBeschleunigung, 6);
            Assert.Equal(8000, r.FixPoints);
            // The position array is indexed up to FixPoints inclusive, and its last entry is the
            // whole distance of 2.
            Assert.Equal(2.0, r.aStrecke[r.FixPoints]);

            string path = Path.GetTempFileName();
            try
            {
                var pm1 = new PSDPV_ProfileMode1(ui, new TreeView());
                pm1.CalcProfile1_Solterio();
                Assert.True(new PSDPV_TrajectoryTable().FILE_Save(path, ui, pm1));
                byte[] b = File.ReadAllBytes(path);
                int n = pm1.CalcResults.FixPoints;
                // The file holds n + 2 records of 32 bytes each; with n = 8000 that is 256064
                // bytes.
                Assert.Equal(32 * (n + 2), b.Length);
                // The first four bytes carry 1000, the feed constant of the default input.
                Assert.Equal(1000u, BitConverter.ToUInt32(b, 0));
                int last = 32 * n;
                // Record n is the last point record, and it carries the point index n - 1 (7999)
                // at byte 20.
                Assert.Equal((uint)(n - 1), BitConverter.ToUInt32(b, last + 20));
                // Positions are stored as 64-bit fixed point with 32 fraction bits, so dividing by
                // 2^32 gives back the distance 2.
                Assert.Equal(2.0, BitConverter.ToInt64(b, last) / 4294967296.0, 2);
                // The final record is marked by 0xFFFFFFFF twelve bytes before the end, and its
                // first eight bytes are zero.
                Assert.Equal(0xFFFFFFFFu, BitConverter.ToUInt32(b, b.Length - 12));
                Assert.Equal(0L, BitConverter.ToInt64(b, b.Length - 32));
            }
            finally { File.Delete(path); }

            // the view draws it over its whole panel, also when only a part is repainted
            var view = new DorveRel.PSDoptInbProfileView(null, null) { Size = new System.Drawing.Size(600, 400) };
            // Reflection reaches the private split container; its second panel is the one the
            // paint handler draws on.
            var panel = ((SplitContainer)typeof(DorveRel.PSDoptInbProfileView).GetField("scProfileViewer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view)).Panel2;
            using (var g = System.Drawing.Graphics.FromImage(new System.Drawing.Bitmap(600, 400)))
                typeof(DorveRel.PSDoptInbProfileView).GetMethod("scProfileViewer_Panel2_Paint", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(view, new object[] { panel, new PaintEventArgs(g, new System.Drawing.Rectangle(0, 0, 40, 30)) });
            // The clip rectangle is only 40 by 30, yet the drawing width must still match the full
            // panel width.
            Assert.Equal(panel.ClientSize.Width, view.ProfileMode.CalcResults.GUI_Width);
        }

        // s = 10: ramps of 0.6 s each at v = 5 cover 3, the rest 7 is driven at 5 in 1.4 s.
        [Fact]
        public void TrapezoidProfile()
        {
            var ui = new PSDPV_UserInput();
            ui.SetDefaultValues();
            // 10000 here is s = 10 in drive units, scaled by the same factor of 1000.
            ui.Distance = 10000;
            var r = Calc(ui).CalcResults;

            Assert.Equal(5.0, r.v_MaxGeschwindigkeit, 6);
            Assert.Equal(600.0, r.BeschleunigungsZeit_ms, 3);
            Assert.Equal(1400.0, r.KonstantZeit_ms, 3);
            Assert.Equal(2600.0, r.PositionierZeit_ms, 3);
            Assert.Equal(10.0, r.aStrecke[r.FixPoints]);
            // The point before the last is already within two decimals of 10.
            Assert.Equal(10.0, r.aStrecke[r.FixPoints - 1], 2);
        }

        [Fact]
        public void CheckOkRejectsZeroInput()
        {
            var ui = new PSDPV_UserInput();
            ui.SetDefaultValues();
            ui.AccJerk = 0;
            Assert.False(ui.CheckOk());
            var pm1 = new PSDPV_ProfileMode1(ui, new TreeView());
            // The calculation refuses zero jerk by itself too, even though CheckOk already failed.
            Assert.False(pm1.CalcProfile1_Solterio());
        }
    }
}
