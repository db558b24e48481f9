using System;
using System.IO;
using System.Linq;
using LantaNor;
using Xunit;

namespace PSD.Tests
{
    public class PSDSsaLibTests
    {
        // As the online loop does it: settings set, math created by the result window, samples
        // filled, then the window computes and shows the result. Input: an impulse, output:
        // k times the impulse, delayed by d samples.
        private static PSD_Ssa_guiFA Measure(eSystemNo system, int srd, int n, double k, int d, out PSD_Ssa_Math m)
        {
            var fa = new PSD_Ssa_guiFA();
            fa.TheSettings.SystemNo = system;
            fa.TheStatus.CH1_Object = "0x2011.03 : torque";
            m = fa.CreateMathe(srd, n);
            m.SamplesIN[0] = 1;
            m.SamplesOUT[d] = k;
            fa.GUI_ShowResult();
            return fa;
        }

        // N = 64 at 125 us: bins every 125 Hz up to 4000 Hz. A delay of 1 sample turns bin m by
        // -360 * m / 64 degrees; an open loop adds -180, so an inverted gain reads 0 degrees.
        [Fact]
        public void GainAndPhaseOfGainAndDelay()
        {
            using (var fa = Measure(eSystemNo.ClosedSpeedControlLoop, 1, 64, 2.5, 1, out _))
            {
                var gain = fa.chartBetrag.Series[0].Points;
                var phase = fa.chartPhase.Series[0].Points;
                Assert.Equal(32, gain.Count);
                for (int m = 1; m <= 32; m++)
                {
                    Assert.Equal(125.0 * m, gain[m - 1].XValue, 6);
                    Assert.Equal(2.5, gain[m - 1].YValues[0], 6);
                    Assert.Equal(-5.625 * m, phase[m - 1].YValues[0], 6);
                }
                Assert.True(fa.Visible);
            }
            using (var fa = Measure(eSystemNo.OpenSpeedControlLoop, 1, 64, -2.5, 0, out _))
            {
                Assert.All(fa.chartBetrag.Series[0].Points, p => Assert.Equal(2.5, p.YValues[0], 6));
                Assert.All(fa.chartPhase.Series[0].Points, p => Assert.Equal(0.0, p.YValues[0], 6));
            }
        }

        // A delay of 2 samples turns bin m by -11.25 * m degrees, past -180 from bin 17 on: the
        // phase is shown unwrapped within about +-200 degrees, so it goes on below -180 and then
        // continues a full turn up.
        [Fact]
        public void PhasePastHalfATurnKeepsItsAngle()
        {
            using (var fa = Measure(eSystemNo.ClosedSpeedControlLoop, 1, 64, 1, 2, out _))
            {
                var phase = fa.chartPhase.Series[0].Points;
                for (int m = 1; m <= 32; m++)
                {
                    double p = phase[m - 1].YValues[0];
                    Assert.InRange(p, -200, 200);
                    Assert.Equal(0.0, Math.IEEERemainder(p + 11.25 * m, 360), 6);
                }
            }
        }

        [Fact]
        public void CsvExportHoldsSamplesAndResponse()
        {
            string path = Path.GetTempFileName();
            using (Measure(eSystemNo.ClosedSpeedControlLoop, 2, 8, 2, 1, out PSD_Ssa_Math m))
                m.CSV_ExportFile(path);
            string[] lines = File.ReadAllLines(path);
            File.Delete(path);
            Assert.Equal(9, lines.Length);
            Assert.StartsWith("t;CH1;CH2; frequency; phase; Betrag;SystemNo=ClosedSpeedControlLoop  Samples=8 BandWidth 2000", lines[0]);
            Assert.Contains("CH1 0x2011.03 : torque <>", lines[0]);
            // t = i * 250 us; bin 1 is 500 Hz, turned by -45 degrees; rows past N/2 + 1 stay 0
            double[] r1 = lines[2].Split(';').Select(double.Parse).ToArray();
            Assert.Equal(new[] { 0.00025, 0, 2, 500, -45, 2 }, r1.Select(v => Math.Round(v, 9)));
            Assert.Equal(new[] { 0.00175, 0, 0, 0, 0, 0 }, lines[8].Split(';').Select(double.Parse));
        }

        // The optimization view and the online loop drive one status with their own names.
        [Fact]
        public void ViewAndOnlineLoopShareTheMeasurementStates()
        {
            Assert.Equal(eSsaActionState.selectAndReady, eSsaActionState.sa__ready);
            Assert.Equal(eSsaActionState.toRUN, eSsaActionState.sa_saving_settings);
            Assert.Equal(eSsaActionState.ForceStop, eSsaActionState.sa_entry_stop);
            Assert.Equal(eSsaActionState.Has_ValuesTransfered, eSsaActionState.sa_entry_end);
            using (var set = new PSD_Ssa_guiSET())
            {
                set.cbxSystemNo.SelectedIndex = 5;
                set.cbxBandwidth.SelectedIndex = 3;
                Assert.Equal(eSystemNo.ClosedSpeedControlLoop, set.SystemNo);
                Assert.Equal(3, set.BandWidth);
                Assert.Equal(5, set.cbxCouplingPoint.Items.Count);
            }
        }
    }
}
