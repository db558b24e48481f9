/*
 * Parses the SCOPE line of a measurement file into display colours, sampling settings and the
 * user-unit text. It derives formatted run-mode and timebase strings from these values.
 */
using System;

namespace EvmeLin
{
    public class ScopeData
    {
        int runMode;
        System.Drawing.Color backColor;
        System.Drawing.Color gridColor;
        int smprate;
        int maxsmp;
        uint samplesPerView;
        uint smpTimePerUs;
        uint sweeplen;
        uint kx125us;

        public System.Drawing.Color BackColor
        {
            get { return backColor; }
        }
        public System.Drawing.Color GridColor
        {
            get { return gridColor; }
        }

        public int SmpRate
        {
            get { return smprate; }
        }
        public int MaxSmp
        {
            get { return maxsmp; }
        }

        /// <summary>
        /// Maps the run-mode code to a label; an unknown code shows as the number followed by '??',
        /// so 7 gives 'RunMode: 7 ??'.
        /// </summary>
        public string RunModeStr
        {
            get
            {
                string r = "RunMode: ";
                string m = "";
                if (runMode == 0) m = "0 off ";
                if (runMode == 1) m = "1 STM";
                if (runMode == 2) m = "2 IRM";
                if (runMode == 3) m = "3 SINGLE";
                if (runMode == 4) m = "4 NORMAL";
                if (runMode == 5) m = "5 AUTO";
                if (runMode == 99) m = "99 TestMode";
                if (string.IsNullOrEmpty(m))
                {
                    m = string.Format("{0} ??", runMode);
                }
                return string.Format("{0}{1}", r, m);
            }
        }

        string userUnit;

         public string UserUnit
        {
            get { return userUnit; }
        }

        /// <summary>
        /// True for every code except 3 and 4, which RunModeStr labels SINGLE and NORMAL.
        /// </summary>
        public bool IsNotTriggerMode
        {
            get { if (runMode < 3) return true; if (runMode > 4) return true; return false; }
        }

        public uint SamplesPerView
        {
            get { return samplesPerView; }
        }

        public uint SmpTimePerUs
        {
            get { return smpTimePerUs; }
        }

        /// <summary>
        /// Converts microseconds to milliseconds: 125 us per sample gives 0.125 ms.
        /// </summary>
        public double SmpTimePerms
        {
            get { return smpTimePerUs / 1000.0; }
        }
        public string SmpTime
        {
            get { return string.Format("{0}ms", SmpTimePerms); }
        }

        /// <summary>
        /// With 2000 samples at 125 us this reads '2000smp * 0.125ms = 250ms', using the current
        /// culture's decimal separator.
        /// </summary>
        public string Timebase
        {
            get { return string.Format("{0}smp * {1}ms = {2}ms", samplesPerView, SmpTimePerms, SamplesPerView * SmpTimePerms); }
        }

        /// <summary>
        /// Gives the same product in whole milliseconds, truncated: 2000 * 125 / 1000.0 = 250,
        /// while 3 samples at 125 us give 0.
        /// </summary>
        public int CompleteTimePerView_ms
        {
            get { return (int)(samplesPerView * smpTimePerUs/1000.0); }
        }

        public ScopeData( string csv, char csvlimiter)
        {
            //SCOPE;-1;16777215;0;80000000;10;2000;125;9400;0;IU
            string[] sx = csv.Split(csvlimiter);
            // With fewer than 11 fields every value keeps its default. Field 1 is the run mode,
            // fields 2 and 3 are ARGB colours, fields 4 to 9 are rate and timing values, and field
            // 10 is the user-unit text.
            if (sx.Length < 11) return;
            this.runMode = int.Parse(sx[1]);
            this.backColor = System.Drawing.Color.FromArgb(int.Parse(sx[2]));
            this.gridColor = System.Drawing.Color.FromArgb(int.Parse(sx[3]));
            this.smprate = int.Parse(sx[4]);
            this.maxsmp = int.Parse(sx[5]);
            this.samplesPerView = uint.Parse(sx[6]);
            this.smpTimePerUs = uint.Parse(sx[7]);
            this.sweeplen = uint.Parse(sx[8]);
            this.kx125us = uint.Parse(sx[9]);
            this.userUnit = sx[10];
        }
    }
}
