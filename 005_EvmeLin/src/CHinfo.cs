/*
 * Holds one scope channel's samples and display settings and turns them into plot positions.
 * AddValue writes samples into a fixed-size ring buffer and tracks min and max, and Y_GetNextValue
 * reads them back one at a time. The write and read indices each wrap at SamplingSize on their
 * own. A channel is filled either from one semicolon-separated line by CSV_ImportData or with
 * synthetic waves by TestValues, and both reset the indices and extremes first. Vertical scale
 * steps follow a 1-2-5 sequence, and an optional user-unit factor scales the values and the unit
 * text.
 */
using System;
using System.Drawing;

namespace EvmeLin
{
    public class CHinfo
    {
        public enum ChMode { OFF, DC, AC }
        /// <summary>
        /// Allocated length of dblValueArray; import caps SamplingSize at this value.
        /// </summary>
        uint arraySize;
        int chno;
        /// <summary>
        /// Step index into the 1-2-5 scale sequence; CHx_ModifyYDIV and CSV_ImportData recompute
        /// yDivValue from it.
        /// </summary>
        public int yDIV;
        double yDIV_Value;
        public string yDivFormat;
        /// <summary>
        /// Plot units per division: Y_GetNextValue multiplies the value-per-division ratio by it,
        /// so one division spans yDivCnt units.
        /// </summary>
        public int yDivCnt;
        public int yDivOffset;
        double minValue;
        double maxValue;
        double avgValue;
        bool initValues;
        public double[] dblValueArray;
        double AC_mittelwert; // Mittelwert der AC Kanäle zur Nulllinienkorrektur
        /// <summary>
        /// Factor from stored values to user units, read from the import line; it is applied only
        /// while uuActive is true.
        /// </summary>
        double xUU;
        /// <summary>
        /// Write index into dblValueArray, advanced by AddValue and wrapped to 0 at SamplingSize.
        /// </summary>
        public uint ARR_SetPtr;
        /// <summary>
        /// Read index used by Y_GetNextValue; it advances independently of the write index.
        /// </summary>
        public uint ARR_GetPtr;
        string objName;
        public uint SamplingSize { get; set; }
        public string ObjName { get { return objName; } }
        string objUnit;

        public string ObjUnit
        {
            // With user units on, the 'incr' part of the unit text is replaced by UserUnit, so
            // '[incr]' becomes '[' + UserUnit + ']'.
            get                
            {
                if (uuActive)
                {
                    return objUnit.Replace("incr", UserUnit);
                }
                else
                    return objUnit;
            }
        }
        public System.Drawing.Color LineColor;
        public int LineWidth;
        public bool IsSelected;

        public double Get_MaxValue {
            // Extremes are stored in raw units and scaled only on read, so toggling uuActive needs
            // no recalculation.
            get
            {
                if(uuActive)
                {
                    return maxValue * xUU;
                }
                else
                    return maxValue;
            }
        }
        public double Get_MinValue
        {
            get
            {
                if (uuActive)
                { 
                    return minValue * xUU;
                }
                else
                    return minValue;
            }
        }

        public bool uuActive { get; set; }
        public string UserUnit { get; set; }
        /// <summary>
        /// Starts in mode OFF (the enum default) with a scale of 250 per division and no user-unit
        /// scaling. yDIV stays 0, so the first scale step replaces 250 with a 1-2-5 value.
        /// </summary>
        public CHinfo(int no, uint arraysize, Color defaultColor)
        {
            chno = no;
            arraySize = arraysize;
            dblValueArray = new double[arraySize];
            LineColor = defaultColor;
            LineWidth = 1;
            IsSelected = false;
            SamplingSize = arraySize;
            yDivValue = 250;
            yDivCnt = 10;
            xUU = 1;
            uuActive = false;
        }

        public bool Mode_OFF
        {
            get { return mode == ChMode.OFF; }
        }

        public bool Mode_AC
        {
            get { return (mode == ChMode.AC); }
        }

        public bool Mode_DC
        {
            get { return (mode == ChMode.DC); }
        }
        public int GetCHno
        {
            get { return chno; }
        }

        public string GetModeStr
        {
            get { return mode.ToString(); }
        }

        ChMode mode;

        public double uuFactor
        {
            get { if (uuActive) return xUU; else return 1; }
        }

        /// <summary>
        /// Wrapping at SamplingSize rather than at the array length keeps the ring within the first
        /// SamplingSize slots.
        /// </summary>
        private void Incr_ARRSetPtr()
        {
            this.ARR_SetPtr++;
            if (this.ARR_SetPtr >= SamplingSize) { this.ARR_SetPtr = 0; }
        }

        private void Incr_ARRGetPtr()
        {
            ARR_GetPtr++;
            if (ARR_GetPtr >= SamplingSize) ARR_GetPtr = 0;
        }

        /// <summary>
        /// Averages the first SamplingSize samples into the offset that Y_GetNextValue subtracts;
        /// with isACmode false the offset is cleared to 0. A SamplingSize of 0 gives 0.0/0, which
        /// is NaN.
        /// </summary>
        public void Calc_AC_Offset(bool isACmode)
        {
            AC_mittelwert = 0;
            if (isACmode) // AC Mode
            {
                uint end1 = SamplingSize;
                double avg = 0;
                for (int n = 0; n < end1; n++)
                {
                    avg += dblValueArray[n];
                }
                AC_mittelwert = avg / end1;
            }
        }

        /// <summary>
        /// Stores v at the write index and widens min and max. Callers reset both to 0 before
        /// filling, so the tracked range includes 0: samples 3, 5, 4 give min 0 and max 5.
        /// </summary>
        public void AddValue(double v)
        {
            dblValueArray[this.ARR_SetPtr] = v;
            this.Incr_ARRSetPtr();
            if (v > this.maxValue)
            {
                this.maxValue = v;
            }
            if (v < this.minValue)
            {
                this.minValue = v;
            }
            // Each new sample is blended 50/50 with the previous average, so recent samples weigh
            // most: from 0, adding 4 gives 2, then adding 2 gives 2.
            this.avgValue = (avgValue + v) / 2;
        }

        public void MODE_SetNewMode(ChMode newMode)
        {
            this.mode = newMode;
        }

        public void Offset_Modify(bool increase, int value)
        {
            if (increase)
            {
                this.yDivOffset += value;
            }
            else
            {
                this.yDivOffset -= value;
            }
        }

        /// <summary>
        /// Setting the value also picks yDivFormat: 'N0' (group separators, no decimals) above
        /// 1000, otherwise the empty default format.
        /// </summary>
        public double yDivValue
        {
            get { return yDIV_Value; }
            set {
                yDIV_Value = value;
                if(yDIV_Value> 1000)
                {
                    yDivFormat = "N0";
                }
                else
                {
                    yDivFormat = "";
                }
                }
        }

        public string yDivString()
        {
            return string.Format("{0}/DIV", yDivValue);
        }

        /// <summary>
        /// Moves one step in the 1-2-5 sequence: from yDIV 3 (value 10), increase gives 4 and 20,
        /// decrease gives 2 and 5.
        /// </summary>
        public void CHx_ModifyYDIV(bool increase)
        {
            if (increase) { this.yDIV ++; } else {  this.yDIV--; }
            this.yDivValue = YDIV_CalcValue(this.yDIV);
        }
        /// <summary>
        /// Maps a step index to 1, 2, 5, 10, 20, 50 and so on: n / 3 picks the power of ten and the
        /// remainder picks the mantissa 1, 2 or 5. Negative indices give reciprocals, so -1 gives
        /// 0.5 and -4 gives 1/20 = 0.05.
        /// </summary>
        private double YDIV_CalcValue(int n)
        {
            bool negativ = (n < 0);
            if (negativ) { n *= -1; }
            double factor;
            int dec1 = n / 3;
            int dec2 = n - (dec1 * 3);
            int dec3 = 1;
            if (dec2 == 1) dec3 = 2;
            if (dec2 == 2) dec3 = 5;
            factor = Math.Pow(10, dec1) * dec3;
            if (factor == 0) return 1;
            else if (negativ)
            {
                return 1 / factor;
            }
            else
                return factor;
        }

        /// <summary>
        /// Converts the sample at the read index to plot units and then advances the index.
        /// Example: sample 500, AC offset 0, factor 1, 250 per division, yDivCnt 10 and offset 0
        /// give 500 / 250 * 10 = 20; the cast truncates any fraction toward zero.
        /// </summary>
        public int Y_GetNextValue()
        {
            int newval = this.yDivOffset + (int)(GetValueUU(dblValueArray[this.ARR_GetPtr] - AC_mittelwert) / yDivValue * yDivCnt);
            Incr_ARRGetPtr();
            return newval;
        }

        /// <summary>
        /// Returns false for an empty line or a line for another channel before changing anything;
        /// a field that does not parse throws.
        /// </summary>
        internal bool CSV_ImportData(char csvlimiter, string line)
        {
            if (String.IsNullOrEmpty(line))
                return false;
            //CH1;1;2000;1710919968;POSITION [incr];2;2147483647;-25;255;0;2;0;0;0;0;0;0
            string[] sx = line.Split(csvlimiter);
            if (chno != int.Parse(sx[1])) return false;
            // Field 2 sets how many samples follow from field 9, at most the array size; a count
            // larger than the number of fields makes the loop below throw.
            SamplingSize = Math.Min(uint.Parse(sx[2]), arraySize);
            // Fields 5 to 8 hold the scale step index, the ARGB line colour, the line width and
            // the user-unit factor.
            this.yDIV = int.Parse(sx[5]);
            this.yDivValue = YDIV_CalcValue(this.yDIV);
            this.LineColor = Color.FromArgb(int.Parse(sx[6]));
            this.LineWidth = int.Parse(sx[7]);
            this.xUU = double.Parse(sx[8]);
            // Extremes and both indices restart so that the samples below refill the ring from
            // slot 0.
            this.minValue = 0;
            this.maxValue = 0;
            this.ARR_SetPtr = 0;
            this.ARR_GetPtr = 0;
            if (SplitNameUnit(sx) == false)
                return false;
            for (int n = 0; n < SamplingSize; n++)
            {
                double v = double.Parse(sx[9 + n]);
                AddValue(v);
            }
            // A successful import switches the channel on in DC mode.
            this.mode = ChMode.DC;
            return true;
        }

        /// <summary>
        /// Fills SamplingSize samples with a test wave. 1 gives a sine of amplitude 0.5 over one
        /// period, 2 gives a sine from 0 to 2, and 3 gives a cosine of amplitude 0.3 over two
        /// periods. Any other number only resets the extremes and indices.
        /// </summary>
        public void TestValues(int no)
        {
            this.maxValue = 0;
            this.minValue = 0;
            this.ARR_SetPtr = 0;
            this.ARR_GetPtr = 0;
            if (no == 1)
            {
                for (int n = 0; n < SamplingSize; n++)
                {
                    AddValue(0.5 * Math.Sin((2 * n * Math.PI) / SamplingSize));
                }
            }
            if(no==2)
            {
                for (int n = 0; n < SamplingSize; n++)
                {
                    AddValue(1 * Math.Sin((2 * n * Math.PI) / SamplingSize) +1);
                 
                }
            }
            if (no == 3)
            {
                for (int n = 0; n < SamplingSize; n++)
                {
                    AddValue(0.3 * Math.Cos((4 * n * Math.PI) / SamplingSize));
                }
            }
        }
        /// <summary>
        /// Splits field 4 at '[': 'POSITION [incr]' yields unit '[incr]' and name 'POSITION
        /// [incr]' with two spaces, because the part before '[' keeps its trailing space. Text
        /// after a second '[' is dropped. Without '[' the whole field is the name and the unit is
        /// empty.
        /// </summary>
        private bool SplitNameUnit(string[] sx)
        {
            string[] sx1 = sx[4].Split('[');
            if (sx1.Length < 2)
            {
                objUnit = "";
                objName = sx[4];
                return true;
            }
            this.objUnit = "[" + sx1[1];
            this.objName = string.Format("{0} {1}", sx1[0], objUnit);
            return true;
        }


        public double GetValueUU(double value)
        {
            return uuFactor * value;
        }

        public string Get_MinMaxValue()
        {
            string s = string.Format("Min: {0}  Max: {1}", GetValueUU(minValue), GetValueUU(maxValue));
            return s;
        }
    }
}
