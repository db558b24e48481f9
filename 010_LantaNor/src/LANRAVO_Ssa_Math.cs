/*
 * Computes the frequency response, as gain ratio and phase, between two sampled channels: an input
 * and an output signal. Samples go into arrays sized by ResetArrays, which the constructor also
 * runs, and are filled through DATA_FillInput, LoadTestData or the sample properties.
 * calcFG_BetragPhase runs a direct DFT on both channels, turns bins 0 to N/2 into gain, phase and
 * frequency, and then unwraps the phase. GUI_FillChartValues and CSV_ExportFile only read those
 * shared result arrays, so calcFG_BetragPhase must run before them to give meaningful output.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace LantaNor
{
    /// <summary>
    /// Mathematic functions for LANRAVO_Ssa Frequency function measurement
    /// </summary>
    public class PSD_Ssa_Math
    {

        /// <summary>
        /// _N is the sample count per channel and the length of every array. _N2 is the bin count
        /// set by calcFG_BetragPhase. _SRD is a sample-rate divider, at least 1. _Ta is the base
        /// sample period in seconds.
        /// </summary>
        private int _N;
        private int _N2;
        private int _SRD;
        private double _Ta;

        private double[] _samplesIN;  // SSA1 - Input signal
        private double[] _samplesOUT; // SSA2 - Output signal
        /// <summary>
        /// Spectrum of the input channel for all N bins, filled by calcFG_BetragPhase; the _dftOUT2
        /// pair holds the output channel.
        /// </summary>
        private double[] _dftOUTre;
        private double[] _dftOUTim;

        private double[] _dftOUT2re;
        private double[] _dftOUT2im;

        /// <summary>
        /// Per-bin results: gain as output over input, phase in degrees, and frequency in Hz. Only
        /// the first N2 entries are written; the rest stay zero.
        /// </summary>
        private double[] _FG_Betrag;   // Frequenzgang
        private double[] _FG_Phase;   // Frequenzgang
        private double[] _FG_Frequenz;   // Frequenzgang

        private eSystemNo _SystemNo;
        private PSD_Ssa_Status _TheStatus;
         
        /// <summary>
        /// The setter replaces the array, and calcFG_BetragPhase reads _N entries, so a new array
        /// needs at least _N elements.
        /// </summary>
        public double[] SamplesOUT
        {
            get { return _samplesOUT; }
            set { _samplesOUT = value; }
        }

        public double[] SamplesIN
        {
            get { return _samplesIN; }
            set { _samplesIN = value; }
        }

        /// <summary>
        /// Half the effective sample rate, using the period Ta*SRD. With SRD=1 this is 1/(250e-6) =
        /// 4000 Hz.
        /// </summary>
        public double BandWidth
        {
            get
            {
                return 1.0 / (_Ta * _SRD * 2);
            }
        }

        /// <summary>
        /// Bin spacing. With SRD=1 and N=1024 it is 1/(125e-6*1024) = 7.8125 Hz.
        /// </summary>
        public double deltaf
        {
            get { return 1.0 / (_Ta * _SRD * _N); }
        }

        /// <summary>
        /// Zero until the first calcFG_BetragPhase call; ResetArrays leaves it unchanged.
        /// </summary>
        public int N2
        {
            get
            {
                return _N2;
            }
        }

        /// <summary>
        /// theStatus may be null; the CSV header then leaves out the channel details.
        /// </summary>
        public PSD_Ssa_Math(int srd, int n, eSystemNo systemNo, PSD_Ssa_Status theStatus)
        {
            _SystemNo = systemNo;
            _TheStatus = theStatus;

            ResetArrays(srd, n);
        }



        /// <summary>
        /// reset all arrays if additional measurements must follow 
        /// </summary>
        public void ResetArrays(int srd, int n)
        {
            _SRD = srd;
            // Clamping also catches 0 and negative values, so the divisors in BandWidth and deltaf
            // never become zero.
            if (_SRD <= 1)
                _SRD = 1;

            // Fixed base period of 125 µs; the effective sample period is this value times _SRD.
            _Ta = 125E-6;
            _N = n;

            // Fresh zero-filled arrays, so all earlier samples and results are discarded.
            _samplesIN = new double[n];
            _samplesOUT = new double[n];

            _dftOUTim = new double[n];
            _dftOUTre = new double[n];

            _dftOUT2im = new double[n];
            _dftOUT2re = new double[n];

            _FG_Betrag = new double[n];
            _FG_Frequenz = new double[n];
            _FG_Phase = new double[n];
        }



        /// <summary>
        /// main tool to calculate the frequeny response (bode diagramm)
        /// uses simple DTF calculation ( quite slow (too slow for larger values of N))
        /// </summary>
        public void calcFG_BetragPhase()
        {
            double a, b, fakt, c, d, e;

            // varibles for calculation of reponse values
            int i;
            double n, o, p;
            // Angle step of -2π/N per index product. The variable f is later reused for the output
            // phase.
            double f = 2 * Math.PI / -_N;

            //---------------------------------------------------
            //-------------------(1)----------------------------

            for (i = 0; i < _N; i++) // DFT-Schleife
            {
                a = 0; b = 0; c = 0; d = 0;

                // The work grows with N²: N=1024 gives about a million passes, each sharing one
                // cos and one sin between both channels.
                for (int k = 0; k < _N; k++)
                {
                    e = f * (k * i);

                    a = a + _samplesIN[k] * Math.Cos(e);
                    // Because e is negative, subtracting sin(e) adds the sine of the positive
                    // angle, so b and d hold the negated imaginary part. Both channels follow the
                    // same convention.
                    b = b - _samplesIN[k] * Math.Sin(e);

                    c = c + _samplesOUT[k] * Math.Cos(e);
                    d = d - _samplesOUT[k] * Math.Sin(e);
                }
                _dftOUTre[i] = a;
                _dftOUTim[i] = b;

                _dftOUT2re[i] = c;
                _dftOUT2im[i] = d;

            }

            //-------------------(2)----------------------------
            double deltfrequ = deltaf;
            double frequ = 0.0;

            double rad2grad = Math.PI / 180;
            double korrund = 20d / Math.Log(10);

            // Integer division gives N=1024 → 513 and N=7 → 4. Bins 0 through N/2 run from DC up
            // to BandWidth.
            _N2 = (int)(_N / 2 + 1);

            for (i = 0; i < N2; i++)
            {
                fakt = 1;
                // Scaling by 2/N turns a bin into an amplitude. The same factor on both channels
                // cancels in the ratio n.
                a = Math.Sqrt(_dftOUTre[i] * _dftOUTre[i] + _dftOUTim[i] * _dftOUTim[i]) /
                    fakt * 2 / _N;
                b = Math.Sqrt(_dftOUT2re[i] * _dftOUT2re[i] + _dftOUT2im[i] * _dftOUT2im[i]) /
                    fakt * 2 / _N;

                // With the real part as y and the negated imaginary part as x, Atan2 returns the
                // bin angle plus a quarter turn. That offset is equal for both channels and
                // cancels in f - e.
                e = Math.Atan2(_dftOUTre[i], _dftOUTim[i]);
                f = Math.Atan2(_dftOUT2re[i], _dftOUT2im[i]);


                // A zero input bin gives infinity or NaN here rather than an exception.
                n = b / a;
                o = f - e;
                // rad2grad is π/180, so this division converts radians to degrees. The difference
                // lies within ±360°, and after the optional -180 a single ±360 step brings it into
                // ±180.
                o = PhaseKorrektur(o / rad2grad);

                if (o < -180) o = o + 360;
                if (o > 180) o = o - 360;

                _FG_Betrag[i] = n;
                _FG_Phase[i] = o;
                _FG_Frequenz[i] = frequ;
                // Bin i gets frequency i*deltaf: with N=1024 and SRD=1, bin 10 is at 78.125 Hz.
                frequ = frequ + deltfrequ;
            }
            // Runs once over all N2 entries after every bin has been written.
            calcPhasenkorrektur(N2, true);
        }

        /// <summary>
        /// adapt frequency responsebased on the current system configuration
        /// </summary>
        /// <param name="phaseIN"></param>
        /// <returns></returns>
        private double PhaseKorrektur(double phaseIN)
        {
            // Open-loop systems get a half-turn offset. For example, -30 becomes -210, which the
            // caller then wraps to 150.
            if (_SystemNo == eSystemNo.OpenPositionControlLoop
                || _SystemNo == eSystemNo.OpenSpeedControlLoop)
            {
                return phaseIN - 180;
            }
            else
                return phaseIN;
        }

        /// <summary>
        /// Unwraps the first AnzahlWerte phases in place. Each value is first wrapped to ±180, then
        /// moved by full turns to lie within 180° of a prediction built from the last five stored
        /// results. The history is local, so each call starts from zeros.
        /// </summary>
        private void calcPhasenkorrektur(int AnzahlWerte, Boolean Modulo180)
        {
            double phase = _FG_Phase[0];
            double gweit, phasenGes, differenz;
            double phaseKorr1 = 0;
            double phaseKorr2 = 0;
            double phaseKorr3 = 0;
            double phaseKorr4 = 0;
            double phaseKorr5 = 0;


            for (int i = 0; i < AnzahlWerte; i++)
            {
                phase = _FG_Phase[i];

                // Full-turn steps, so e.g. 270 becomes -90.
                while (phase > 180 || phase < -180)
                {
                    if (phase > 180)
                    {
                        phase -= 360;
                    }
                    if (phase < -180)
                    {
                        phase += 360;
                    }
                }

                // Prediction is the mean of the five newest results plus a quarter of their span.
                // Example: newest to oldest -178, -176, -174, -172, -170 gives mean -174 and
                // difference -8, so gweit = -176. A new wrapped value of 178 is 354 away and
                // becomes -182.
                differenz = phaseKorr1 - phaseKorr5;
                phasenGes = (phaseKorr1 + phaseKorr2 + phaseKorr3 + phaseKorr4 + phaseKorr5) / 5;

                gweit = phasenGes + differenz / 4;

                if (gweit > 360)
                {
                    gweit = 360;
                }
                if (gweit < -360)
                {
                    gweit = -360;
                }
                // Skipped for the first six bins, while the history is still filling from its zero
                // start.
                if (Math.Abs(phase - gweit) > 180 && i > 5)
                {
                    do
                    {
                        if ((phase - gweit) > 180)
                            phase -= 360;
                        if ((phase - gweit) < -180)
                            phase += 360;
                    }
                    while(Math.Abs(phase - gweit) > 180);
                }
                if (Modulo180)
                {
                    // Keeps the result within about +-200 degrees in full-turn steps, which may
                    // undo part of the unwrapping.
                    while (phase > 200 || phase < -200)
                    {
                        if (phase > 200)
                            phase -= 360;
                        if (phase < -200)
                            phase += 360;
                    }
                }
                // The stored, possibly unwrapped value feeds the history, so one jump shifts every
                // later prediction.
                _FG_Phase[i] = phase;

                phaseKorr5 = phaseKorr4;
                phaseKorr4 = phaseKorr3;
                phaseKorr3 = phaseKorr2;
                phaseKorr2 = phaseKorr1;
                phaseKorr1 = phase;
            }
        }

        public bool GUI_FillChartValues(PSD_Ssa_guiFA theFAchart)
        {
            // A missing chart is reported as false and nothing else changes.
            if (theFAchart == null)
                return false;

            theFAchart.chartBetrag.Series[0].Points.Clear(); ;
            theFAchart.chartPhase.Series[0].Points.Clear();

            double frequ, betrag, phase;

            for (int i = 0; i < N2; i++)
            {
                frequ = _FG_Frequenz[i];
                // Bin 0 is left out because frequency 0 cannot sit on the logarithmic X axis, and
                // gains of 0 or less are left out for the logarithmic Y axis. Before any
                // calculation, every frequency is 0 and both charts stay empty.
                if (frequ > 0)
                {
                    betrag = _FG_Betrag[i];
                    if (betrag > 0)
                    {
                        theFAchart.chartBetrag.Series[0].Points.AddXY(frequ, betrag);
                    }
                    phase = _FG_Phase[i];
                    theFAchart.chartPhase.Series[0].Points.AddXY(frequ, phase);
                }
            }
            theFAchart.chartBetrag.Series[0].Name = "Frequenzgang";
            theFAchart.chartBetrag.ChartAreas[0].AxisX.IsLogarithmic = true;
            theFAchart.chartBetrag.ChartAreas[0].AxisY.IsLogarithmic = true;

            theFAchart.chartPhase.ChartAreas[0].AxisX.IsLogarithmic = true;
            theFAchart.chartPhase.Series[0].Name = "Phase";

            return true;
        }


        /// <summary>
        /// load test data for emalation
        /// the name of the file is hardcoded, no parameter
        /// </summary>
        /// <returns>return number of elements loaded successfully</returns>
        public int LoadTestData()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            string[] Arr;
            double smp1, smp2;
            smp1 = 0;
            smp2 = 0;
            int numRows = 0;

            // Reads from a fixed path. Columns 1 and 2 match the layout written by CSV_ExportFile,
            // so that header line fails to parse and is skipped.
            foreach (string line in System.IO.File.ReadAllLines(@"d:\_LANRAVO\_DOC\LANRAVO_SSA\Frequenzgangmessung\TestData.csv", System.Text.Encoding.Default))
            {
                Arr = line.Split(';');

                if (Arr.Length > 2)
                {
                    smp1 = str2double(Arr[1]);
                    smp2 = str2double(Arr[2]);
                }

                // Rows are stored one after another from index 0, so the file must give no more
                // usable rows than the N slots set by ResetArrays.
                if (smp1 != double.NegativeInfinity && smp2 != double.NegativeInfinity)
                {
                    SamplesIN[numRows] = smp1;
                    SamplesOUT[numRows] = smp2;
                    numRows++;
                }
            }
            return numRows;
        }

        /// <summary>
        /// fill samles into fft input fields
        /// </summary>
        /// <param name="n"></param>
        /// <param name="smpIN"></param>
        /// <param name="smpOUT"></param>
        public void DATA_FillInput(int n, double smpIN, double smpOUT)
        {
            // NegativeInfinity is the failure marker from str2double; on failure the slot keeps
            // its old value. n must lie in 0..N-1.
            if (smpIN != double.NegativeInfinity && smpOUT != double.NegativeInfinity)
            {
                SamplesIN[n] = smpIN;
                SamplesOUT[n] = smpOUT;
            }
        }

        /// <summary>
        /// export to csv file
        /// dialogbox to create to file
        /// </summary>
        public void CSV_ExportFile()
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();

            saveFileDialog1.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
            saveFileDialog1.Title = "Save as CSV file";
            saveFileDialog1.DefaultExt = "csv";

            System.DateTime dateTime = System.DateTime.Now; ;
            // Each date and time part is written without leading zeros.
            saveFileDialog1.FileName = string.Format("LANRAVO_FGM_{0}{1}{2}_{3}{4}{5}",
                            dateTime.Year, dateTime.Month, dateTime.Day,
                            dateTime.Hour, dateTime.Minute, dateTime.Second);


            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                CSV_ExportFile(saveFileDialog1.FileName);

                if (MessageBox.Show("Start exported file with application ?", 
                    "Maybe Excel - Yes or No", 
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    try
                    {
                        // On Unix the quoted path is passed to xdg-open; elsewhere the path goes
                        // to Process.Start. Any failure to start is ignored.
                        if (Environment.OSVersion.Platform == PlatformID.Unix) System.Diagnostics.Process.Start("xdg-open", "\"" + saveFileDialog1.FileName + "\""); else System.Diagnostics.Process.Start(saveFileDialog1.FileName);
                    }
                    catch
                    {
                        // lets ignore it
                    }
                }
            }

        }

        public void CSV_ExportFile(string filepath)
        {
            // An existing file is overwritten.
            System.IO.StreamWriter sw = new System.IO.StreamWriter(filepath, false, System.Text.Encoding.Default);

            sw.WriteLine(CSV_GetHeaderLine());

            string s;
            // Row i holds the time i*Ta*SRD (i=10, SRD=2 gives 0.0025 s), both samples, and the
            // result arrays at i. Rows from N2 on show zeros in the last three columns. Numbers
            // use the current culture.
            for (int i = 0; i < _N; i++)
            {
                s = string.Format("{0};{1};{2};{3};{4};{5}",
                    i * _Ta * _SRD , _samplesIN[i], _samplesOUT[i],
                    _FG_Frequenz[i], _FG_Phase[i], _FG_Betrag[i]);
                sw.WriteLine(s);
            }
            sw.Close();


        }

        private string CSV_GetHeaderLine()
        {
            // The header lists the system, the sample count and BandWidth, plus channel objects
            // and data types when a status object exists.
            string s = string.Format("t;CH1;CH2; frequency; phase; Betrag;SystemNo={0}  Samples={1} BandWidth {2} ",
                _SystemNo, _N, BandWidth);


            if (_TheStatus != null)
            {
                s += string.Format("  CH1 {0} <{1}> CH2 {2} <{3}>",
                    _TheStatus.CH1_Object, _TheStatus.CH1_DataType,
                    _TheStatus.CH2_Object, _TheStatus.CH2_DataType);
            }
                return s;
        }

        /// <summary>
        /// parses a number using the current culture
        /// returns double.NegativeInfinity if the text cannot be parsed
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        private double str2double(string s)
        {
            double f;

            try
            {
                // Uses the current culture, so under a culture with a decimal comma "1,5" reads as
                // 1.5.
                f = double.Parse(s);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
                // Callers check this marker to skip a value that could not be parsed.
                f = double.NegativeInfinity;
            }

            return f;

        }
    }
}
