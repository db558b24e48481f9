/*
 * Holds and draws one channel of a sampling scope. Samples enter a ring buffer through AddValue or
 * CSV_ImportData, and the paint and export paths read them back through a get pointer that
 * advances once per sample. The set pointer marks the next slot to write, so readers take their
 * start index either from it or from the zoom start in the shared PSDScope_Settings. Each analog
 * sample is scaled by the user-unit factor, the per-division value and the pixels per division,
 * then shifted by the channel offset and, in AC mode, by the buffer mean. Calc_AC_Offset must
 * compute that mean before a paint reads values. The channel mode chooses between a ground line,
 * an analog polyline and per-bit square waves, and the source object identity and unit text are
 * kept for labels and CSV rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Diagnostics;
using ValreTro;

namespace DorveRel
{
    public class PSDScope_ChInfo
    {
        /// <summary>
        /// Length of dblValueArray, fixed at construction; the CSV import clamps SamplingSize to
        /// it.
        /// </summary>
        private uint arraySize;
        private int chno;

        public int yDIV;
        private double yDIV_Value;
        public string yDivFormat;
        /// <summary>
        /// Pixels per division: Y_GetNextValue multiplies the value in divisions by it, and each
        /// paint reloads it from the settings.
        /// </summary>
        public int yDivCnt;
        /// <summary>
        /// Pixel shift added to each analog Y value and subtracted from the bit-lane heights; the
        /// offset button turns yellow while it is not zero.
        /// </summary>
        public int yDivOffset;

        /// <summary>
        /// Min and max track absolute sample values, so -5 counts as 5; the Changed flags say
        /// whether any sample has updated them since the last reset.
        /// </summary>
        private double minValue;
        private bool minValueChanged;
        private double maxValue;
        private bool maxValueChanged;
        /// <summary>
        /// Running average where each new sample takes half the weight: starting from 0, samples 4
        /// and 4 give 2 and then 3.
        /// </summary>
        private double avgValue;

        private double actValue;
        private bool initValues;

        /// <summary>
        /// Ring buffer of raw samples; the pointers wrap at SamplingSize, so only that many leading
        /// slots form the ring.
        /// </summary>
        public double[] dblValueArray;
        /// <summary>
        /// Mean of the active samples, subtracted from each analog value; Calc_AC_Offset sets it to
        /// zero outside AC mode.
        /// </summary>
        private double AC_mittelwert;


        /// <summary>
        /// Next slot AddValue writes, which holds the oldest sample once the ring has filled; the
        /// get pointer is the next slot a read returns. Both wrap at SamplingSize.
        /// </summary>
        public UInt32 Value_SetPtr;
        public UInt32 Value_GetPtr;

        private int objIndex;
        private int objSubIndex;
        private string objName;
        private string objUUnit;
        private string objUUnit_UU;
        /// <summary>
        /// Scale applied to samples for display and readout; the _UU twin keeps the last factor set
        /// that was neither 1 nor 0.
        /// </summary>
        private double objUUfaktor;
        private double objUUfaktor_UU;
        private int objAxisNo;

        public Color LineColor;
        public int LineWidth;
        public string StartWrError;
        public PSD_Object TheObject;
        /// <summary>
        /// Bits 0 to 15 of this mask choose which bit lanes DIG mode draws; ClearValues sets 0xF,
        /// the four lowest.
        /// </summary>
        public uint BitMask;

        /// <summary>
        /// Shared plot geometry, zoom window and Graphics target that all paint methods read.
        /// </summary>
        private PSDScope_Settings theSettings;

        public uint SamplingSize { get; set; }
        public eScopeChMode ChMode { get; set; }
        public System.Windows.Forms.ToolStripButton theOffsetBtn { get; set; }

        public string YvalueFormat = "D4";
        /// <summary>
        /// Format for mouse readouts; "G8" gives up to eight significant digits.
        /// </summary>
        public string XvalueFormat = "G8";

        /// <summary>
        /// Builds one row: the tag CH joined to the channel number, then the channel number again,
        /// sample count, index.subindex, name, yDIV, ARGB colour, line width and user-unit factor,
        /// then SamplingSize samples. CSV_ImportData reads the same field positions and takes the
        /// channel number from the second field. For channel 2 and ';' the row begins "CH2;2;".
        /// </summary>
        internal string CSV_GetExportData(Char csvlimiter)
        {
            string data = string.Format("CH{1}{0}{1}{0}{2}{0}{3}{0}{4}{0}{5}{0}{6}{0}{7}{0}{8}", csvlimiter, chno,
                                                    SamplingSize, GUI_ObjIdxSidxInfo2, ObjName,
                                                    yDIV, LineColor.ToArgb(), LineWidth, xUU);

            // Starting at the set pointer replays the ring from its oldest sample when it has
            // wrapped, so the row lists samples in time order.
            Set_Value_GetPtr();
            for (int i = 0; i < SamplingSize; i++)
            {
                data += string.Format("{0}{1}", csvlimiter, CSV_GetNextValue());
            }
            return data;
        }

        /// <summary>
        /// Unparseable or null text gives 0 rather than an exception, so one bad sample value does
        /// not end an import.
        /// </summary>
        internal double CVT_str2double(string value)
        {
            double rv;
            try
            {
                rv = double.Parse(value);
            }
            catch
            {
                rv = 0;
            }
            return rv;

        }
        /// <summary>
        /// Accepts only a row whose second field equals this channel number, so the same lines can
        /// be offered to every channel. The row needs at least 9 + SamplingSize fields, and the
        /// header fields go through Parse calls that throw on bad text.
        /// </summary>
        internal void CSV_ImportData(Char csvlimiter, string line)
        {
            if (string.IsNullOrEmpty(line))
                return;

            string[] items = line.Split(csvlimiter);
            if (chno != int.Parse(items[1]))
                return;

            // Clamping to arraySize keeps the sample loop inside dblValueArray.
            SamplingSize = Math.Min(uint.Parse(items[2]), arraySize);
            // Splits the index.subindex text at the dot, matching what GUI_ObjIdxSidxInfo2 writes
            // on export; this also resets the unit factor before xUU is restored below.
            SetSourceObj(items[3], items[4], '.');
            yDIV = int.Parse(items[5]);
            LineColor = Color.FromArgb(int.Parse(items[6]));
            LineWidth = int.Parse(items[7]);
            xUU = double.Parse(items[8]);

            // Restarting both pointers at 0 makes AddValue store the samples in row order, so the
            // first imported value becomes the oldest.
            Value_SetPtr = 0;
            Value_GetPtr = 0;

            for (int i = 0; i < SamplingSize; i++)
            {
                AddValue(CVT_str2double(items[9 + i]));
            }

            Debug.WriteLine(string.Format("{0}  {1}", minValue, maxValue));
            Debug.WriteLine("--");

        }

        /// <summary>
        /// Zeroes the whole array, not only the active part, resets the pointers, min/max and
        /// offset, and drops the source object reference; the channel number, mode and source index
        /// are kept.
        /// </summary>
        public void ClearValues()
        {
            Value_SetPtr = 0;
            Value_GetPtr = 0;
            StartWrError = "";
            BitMask = 0xF;
            TheObject = null;

            Clear_MinMax_Values();

            initValues = true;
            for (int i = 0; i < arraySize; i++)
            {
                dblValueArray[i] = 0;
            }

            Offset_Reset();
        }


        /// <summary>
        /// MaxValue and MinValue are chosen so that the first sample replaces both; until then
        /// CH_MinValue and CH_MaxValue report the factor times 1.
        /// </summary>
        public void Clear_MinMax_Values()
        {
            this.minValue = Double.MaxValue;
            this.maxValue = Double.MinValue;
            this.minValueChanged = false;
            this.maxValueChanged = false;

            this.avgValue = 0.0;
        }

        public void Offset_MinMax()
        {
            // Uses the same scaling as Y_GetNextValue, including the user-unit factor. The
            // result is negated so the sample at the get pointer is moved onto the zero line. For
            // example, raw 2, yDivValue 1 and yDivCnt 10 give an offset of -20.
            int I = (int)(((dblValueArray[this.Value_GetPtr] - AC_mittelwert) * this.objUUfaktor / this.yDivValue) * this.yDivCnt);
            I *= -1;
            Offset_Set(I);
        }

        public void Offset_Reset()
        {
            Offset_Set(0);
        }
        /// <summary>
        /// Every offset change refreshes the button so its tooltip and colour match yDivOffset.
        /// </summary>
        public void Offset_Set(int newvalue)
        {
            this.yDivOffset = newvalue;
            Offset_UpdateGui();
        }
        /// <summary>
        /// Adds or subtracts value, so callers pass a positive step and choose the direction with
        /// increase.
        /// </summary>
        public void Offset_Modify(bool increase, int value)
        {
            if (increase)
                this.yDivOffset += value;
            else
                this.yDivOffset -= value;

            Offset_UpdateGui();
        }

        /// <summary>
        /// Does nothing while no button is attached, which is the case during construction when
        /// ClearValues runs.
        /// </summary>
        private void Offset_UpdateGui()
        {
            System.Windows.Forms.ToolStripButton lb = this.theOffsetBtn;
            if (lb == null)
                return;

            string H = "Click to set channel offset to zero" + Environment.NewLine + "use mouse wheel to increase or decrease offset " + Environment.NewLine + "use [ctrl] + mouse wheel to increase or decrease offset (x10) " + Environment.NewLine;
            if (yDivOffset == 0)
            {
                lb.ToolTipText = string.Format("{0} offset: {1}", H, 0);
                lb.BackColor = System.Drawing.SystemColors.Control;
            }
            else
            {
                double I = this.yDivOffset * this.yDivValue / this.yDivCnt;
                lb.ToolTipText = string.Format("{0} offset: {1}", H, this.yDivOffset);
                lb.BackColor = Color.Yellow;
            }
            
        }

        /// <summary>
        /// The array must exist before ClearValues, which writes every slot. ResetSourceObj then
        /// leaves the channel unset. The sample count starts at full capacity, with one unit and 10
        /// pixels per division until a paint reloads yDivCnt.
        /// </summary>
        public PSDScope_ChInfo(int _chno, UInt32 arraysize, Color defaultColor, PSDScope_Settings settings)
        {
            this.theSettings = settings;
            this.arraySize = arraysize;
            chno = _chno;
            dblValueArray = new double[arraySize];
            this.ClearValues();
            ResetSourceObj();
            ChMode = eScopeChMode.DC;
            LineColor = defaultColor;
            LineWidth = 1;
            SamplingSize = arraysize;
            this.yDivValue = 1;
            this.yDivCnt = 10;
        }

        /// <summary>
        /// Copies only the index, subindex and name; the unit text, factors and TheObject stay at
        /// their reset values.
        /// </summary>
        public void SetSourceObj(PSDScope_ChInfo chinfo)
        {
            this.ResetSourceObj();
            objIndex = chinfo.objIndex;
            objSubIndex = chinfo.objSubIndex;
            objName = chinfo.ObjName;

        }

        public void SetSourceObj(int idx, int sidx, string name)
        {
            this.ResetSourceObj();
            objIndex = idx;
            objSubIndex = sidx;
            objName = name;
        }
        /// <summary>
        /// Takes text in the "0x2000.0x01" form that export writes, split at the given character;
        /// with fewer than two parts the channel stays reset and unset, and the name is not taken.
        /// </summary>
        public void SetSourceObj(string idxsidx, string name, Char splitchar)
        {
            this.ResetSourceObj();
            string[] items = idxsidx.Split(splitchar);
            if (items.Count() < 2)
                return;

            objIndex = PSD_core.Str2Int(items[0]);
            objSubIndex = PSD_core.Str2Int(items[1]);
            objName = name;
        }
        /// <summary>
        /// Clears the source identity and puts the unit factors and the per-division value back to
        /// 1, so a rebound channel starts unscaled.
        /// </summary>
        public void ResetSourceObj()
        {
            objIndex = 0;
            objSubIndex = 0;
            objName = "";
            objUUnit = "";
            objUUfaktor = 1;
            objAxisNo = 0;
            objUUfaktor_UU = 1;
            objUUnit_UU = "";
            this.yDIV = 0; //for GUI
            this.yDivValue = 1; //for GUI
            TheObject = null;
        }

        /// <summary>
        /// Index values below 0x1000, including the reset value 0, count as no source; Paint_IRM
        /// and the mouse readout skip such a channel.
        /// </summary>
        public bool IsSet
        {
            get { return (this.objIndex >= 0x1000); }
        }

        public bool IsnotSetorInvisible
        {
            get { return ((this.objIndex < 0x1000) || (this.Is_MODE_Invisible)); }
        }

        /// <summary>
        /// Writes at the set pointer before advancing it; the average and the magnitude-based min
        /// and max are all updated from the same value.
        /// </summary>
        public void AddValue(double v)
        {
            this.dblValueArray[this.Value_SetPtr] = v;


            this.actValue = v;
            this.avgValue = (this.avgValue + v) / 2;
            Incr_ValueSetPtr();

            // The sign is dropped only for the min and max, after the raw value has already been
            // stored.
            if (v < 0)
                v *= -1;

            if (v > this.maxValue)
            {
                this.maxValue = v;
                this.maxValueChanged = true;
            }
            if (v < this.minValue)
            {
                this.minValue = v;
                this.minValueChanged = true;
            }


        }

        public string ObjName
        {
            get
            {
                return objName;
            }
            set { this.objName = value; }
        }
        /// <summary>
        /// Set channels show the hex index and subindex, padded to four and two digits, plus the
        /// category text; unset ones show n/a.
        /// </summary>
        public string GUI_ObjIdxSidxInfo
        {
            get
            {
                if (IsSet)
                    return string.Format("0x{0}.0x{1} {2}", objIndex.ToString("X4"), objSubIndex.ToString("X2"), PSD_core.OBJ_GetCategoryStr(objIndex));
                else
                    return  "n/a";
            }
        }

        /// <summary>
        /// Unlike GUI_ObjIdxSidxInfo, it leaves out the category and is produced even for unset
        /// channels, so the CSV field keeps the index.subindex shape.
        /// </summary>
        public string GUI_ObjIdxSidxInfo2
        {
            get
            {
                return string.Format("0x{0}.0x{1}", objIndex.ToString("X4"), objSubIndex.ToString("X2"));
            }
        }

        /// <summary>
        /// Without user units, returns the bracketed part of the name including the brackets, for
        /// example "[rpm]" from "Speed [rpm]"; a '[' at position 0 or 1, or no later ']', gives an
        /// empty string.
        /// </summary>
        public string ObjUnit(bool showUserUnit)
        {

            if (showUserUnit)
            {
                return ObjUUnit;
            }
            else
            {
                string Unit = "";
                int p1 = objName.IndexOf('[');
                int p2 = objName.IndexOf(']');
                if (((p1 > 1) & (p2 > p1)))
                {
                    Unit = objName.Substring(p1, p2 - p1 + 1);
                }
                return Unit;
            }

        }

        /// <summary>
        /// Unset channels show only the name. Set channels show the index, category and name. The
        /// bracketed unit is replaced by ObjUUnit, keeping the text before '[', only when the
        /// object is loaded, its user unit is active and showUserUnit is requested.
        /// </summary>
        public string ObjNameInfo(bool showUserUnit)
        {
            if (this.IsSet)
            {
                string v1 = string.Format("{0} - {1}", GUI_ObjIdxSidxInfo, objName);
                if (this.TheObject == null)
                {
                    return v1;
                }
                else if (this.TheObject.UU_IsNotActive)
                {
                    return v1;
                }
                else
                {
                    if (showUserUnit)
                    {
                        int p = this.objName.IndexOf('[');
                        if (p > 1)
                        {
                            string rightName = this.objName.Substring(0, p);
                            return string.Format("{0} - {1} {2}", GUI_ObjIdxSidxInfo, rightName, this.ObjUUnit);
                        }
                    }
                    return v1;
                }
                
            }

            return this.objName;


        }

        /// <summary>
        /// Needs TheObject, which INIT_TheObject loads; it is null after ClearValues or any
        /// SetSourceObj.
        /// </summary>
        public string ObjDataType
        {
            get
            {
                return this.TheObject.Datatype.ToString();
            }
        }

        public int ObjIndex { get { return this.objIndex; } }

        public int ObjSubIndex { get { return this.objSubIndex; } }

        public int CH_number { get { return this.chno; } }

        /// <summary>
        /// Reports the tracked magnitude scaled by the current factor; if no sample has arrived
        /// since the last reset, it reports the factor itself.
        /// </summary>
        public double CH_MinValue
        {
            get { if (this.minValueChanged)
                    return (this.minValue * this.objUUfaktor);
                else
                    return 1 * this.objUUfaktor;
            }
        }

        public double CH_MaxValue
        {
            get
            {
                if (this.maxValueChanged)
                    return (this.maxValue * this.objUUfaktor);
                else
                    return 1 * this.objUUfaktor;
            }
        }

        public string SCOPE_GetYDIVInfo()
        {
            return string.Format("{0}/DIV", this.yDivValue.ToString(this.yDivFormat));
        }
        /// <summary>
        /// Packs the index into the upper 16 bits and the subindex into the lower: 0x2000 and 0x01
        /// give 0x20000001.
        /// </summary>
        public int CH_IdxSidx()
        {
            return (objIndex * 0x10000 + objSubIndex);
        }

        public bool Is_MODE_Invisible
        {
            get { return ChMode == eScopeChMode.OFF; }
        }
        public bool Is_MODE_AC
        {
            get { return ChMode == eScopeChMode.AC; }
        }

        public bool Is_MODE_DC
        {
            get { return ChMode == eScopeChMode.DC; }
        }

        public bool Is_MODE_DIG

        {

            get { return ChMode == eScopeChMode.DIG; }

        }

        public bool Is_MODE_GND

        {

            get { return ChMode == eScopeChMode.GND; }

        }


        public string MODE_SetNewMode(eScopeChMode newMode)

        {
            ChMode = newMode;
            return ChMode.ToString();
        }

        /// <summary>
        /// Cycles OFF, GND, DC, AC, DIG and back to OFF. Every test compares the unchanged ChMode,
        /// so exactly one matches even though each branch assigns newMode; a mode outside this list
        /// becomes OFF.
        /// </summary>
        public string MODE_Toggle()

        {
            eScopeChMode newMode = eScopeChMode.OFF;
            if (ChMode == eScopeChMode.OFF)
            {
                newMode = eScopeChMode.GND;
            }
            if (ChMode == eScopeChMode.GND)
            {
                newMode = eScopeChMode.DC;
            }
            if (ChMode == eScopeChMode.DC)
            {
                newMode = eScopeChMode.AC;
            }
            if (ChMode == eScopeChMode.AC)
            {
                newMode = eScopeChMode.DIG;
            }
            if (ChMode == eScopeChMode.DIG)
            {
                newMode = eScopeChMode.OFF;
            }
            ChMode = newMode;
            return ChMode.ToString();
        }

        public void MODE_SetOFF()
        {
            ChMode = eScopeChMode.OFF;
        }

        public void MODE_SetDC()

        {
            ChMode = eScopeChMode.DC;
        }

        /// <summary>
        /// Turns one sample into a pixel height above YNULL. Sample 3, AC mean 1, factor 1,
        /// yDivValue 2 and yDivCnt 10 give (2 / 2) * 10 = 10, and an offset of 5 makes 15. The cast
        /// truncates toward zero, and the get pointer then moves on.
        /// </summary>
        public int Y_GetNextValue()
        {
            int rv = this.yDivOffset + (int)(((dblValueArray[Value_GetPtr] - AC_mittelwert) * this.objUUfaktor / this.yDivValue) * this.yDivCnt);
            Incr_ARRGetPtr();
            return rv;
        }

        /// <summary>
        /// Clamps screen Y to the range -100 to 5000, so far off-scale samples still give bounded
        /// polyline coordinates.
        /// </summary>
        private int PTS_Y(int value)
        {
            if (value < -100)
                return -100;
            else if (value > 5000)
                return 5000;
            else
            {
                return value;
            }

        }

        /// <summary>
        /// Truncates the stored sample to an unsigned integer whose bits the DIG painters test one
        /// by one.
        /// </summary>
        public UInt32 Y_GetNextBitValue()
        {
            UInt32 v = (UInt32)this.dblValueArray[this.Value_GetPtr];
            Incr_ARRGetPtr();
            return v;
        }

        public double CSV_GetNextValue()
        {
            double v = this.dblValueArray[this.Value_GetPtr];
            Incr_ARRGetPtr();
            return v;
        }

        /// <summary>
        /// Both pointers wrap at SamplingSize rather than arraySize, so the ring length follows the
        /// current sample count.
        /// </summary>
        private void Incr_ValueSetPtr()
        {
            this.Value_SetPtr++;
            if (this.Value_SetPtr >= this.SamplingSize)
                this.Value_SetPtr = 0;
        }
        private void Incr_ARRGetPtr()
        {
            this.Value_GetPtr++;
            if (this.Value_GetPtr >= this.SamplingSize)
                this.Value_GetPtr = 0;
        }


        /// <summary>
        /// The mean covers all SamplingSize slots regardless of their age: samples 1, 2, 3 and 6
        /// give 3. Outside AC mode it stays 0, so the traces are not shifted.
        /// </summary>
        public void Calc_AC_Offset()
        {
            this.AC_mittelwert = 0;
            if (!this.Is_MODE_AC)
                return;

            UInt32 N = this.SamplingSize;
            double srest = 0;
            for (int i = 0; i< N; i++)
                srest += dblValueArray[i];

            AC_mittelwert = srest / N;
        }

        /// <summary>
        /// Makes the next read start at the slot the next write will use, which holds the oldest
        /// sample once the ring has wrapped.
        /// </summary>
        public void Set_Value_GetPtr()
        {
            this.Value_GetPtr = this.Value_SetPtr;
        }

        /// <summary>
        /// Clears first and then sets the new count; ClearValues also drops TheObject and restores
        /// the 0xF bit mask.
        /// </summary>
        public void SCOPE_StartChannel(UInt32 setSamplingSize)
        {
            this.ClearValues();
            this.SamplingSize = setSamplingSize;
        }

        /// <summary>
        /// Setting 1 or 0 changes only the active factor; any other value is also kept in
        /// objUUfaktor_UU. After 0.5 and then 1, the active factor is 1 and the kept one is 0.5.
        /// </summary>
        public double xUU
        {
            set
            {
                this.objUUfaktor = value;
                if (value != 1)
                {   
                    if (value != 0)
                    {
                        this.objUUfaktor_UU = value;
                    }
                }
                
            }
            get { return this.objUUfaktor; }
        }

        /// <summary>
        /// Reciprocal of the active factor; for example, 0.5 gives 2.
        /// </summary>
        public double x_1_UU
        {
            get {
                double rv;
                try
                {
                    rv = 1 / this.objUUfaktor;
                }
                catch (Exception ex)
                {
                    Debug.WriteLine(ex.Message);
                    rv = 1;
                }
                
                return rv; }
        }


        public string ObjUUnit
        {
            set { this.objUUnit = value; }
            get { return this.objUUnit; }
        }
        public string ObjUUnit_UU
        {
            get { return this.objUUnit_UU; }
        }

        public int ObjAxisNo
        {
            set { this.objAxisNo = value; }
            get { return this.objAxisNo; }
        }

        /// <summary>
        /// Starts from factor 1 on every call. With no object yet, it loads the object and returns
        /// false, leaving factor 1 for this round. With user units hidden, it returns true
        /// unscaled. Otherwise the factor comes from the axis conversion, and only when the
        /// object's user unit is active.
        /// </summary>
        public bool UU_RefreshValues(PSD_OPT_Status actstatus)
        {
            this.xUU = 1;

            if (this.TheObject == null)
            {
                INIT_TheObject(actstatus);
                return (false);
            }
            else
            {
                if (!actstatus.Show_UserUnit)
                    return true;

                    if (this.TheObject.UU_IsActive)
                    {
                        this.xUU = actstatus.Axis_UserUnit(this.TheObject.Index).Inc2UU(this.TheObject.UU_GetUserUnitType);
                        return (true);
                    }
                    else
                    {
                        return (false);
                    }
            }
        }

        public string GetValue(UInt32 ptr)
        {
            return GetValueDouble(ptr).ToString(XvalueFormat);
        }

        // Service for mouse get-value label
        public string GetValue_DIG(UInt32 ptr)
        {
            // In DIG mode the sample is shown as its integer value in hex plus the binary text
            // from PSD_core; other modes use XvalueFormat.
            if (Is_MODE_DIG)
            {
                UInt32 v = (UInt32)GetValueDouble(ptr);
                return string.Format("0x{0} 0b{1}",
                    v.ToString("X"),
                    PSD_core.CVT_u32_to_16bit(v));
            }
            else
            {
                return GetValueDouble(ptr).ToString(XvalueFormat);
            }
        }

        // Service for mouse get-value label
        public double GetValueDouble(UInt32 ptr)
        {
            // Accepts a pointer up to one ring length past the end and folds it back once: with
            // SamplingSize 1000, pointer 1005 reads slot 5. The result is scaled by the active
            // user-unit factor.
            if (ptr >= this.SamplingSize)
            {
                return (this.dblValueArray[ptr - this.SamplingSize] * this.xUU);
            }
            else
                return (this.dblValueArray[ptr] * this.xUU);
        }

        /// <summary>
        /// Values above 1000 switch the label format to "N0", which adds group separators and drops
        /// decimals; smaller values use the default ToString output.
        /// </summary>
        public double yDivValue
        {
            set
            {
                this.yDIV_Value = value;
                if (this.yDIV_Value > 1000)
                {
                    this.yDivFormat = "N0";
                }
                else
                {
                    this.yDivFormat = "";
                }
            }
            get { return this.yDIV_Value; }
        }

        /// <summary>
        /// Fetches the object from the cache by index and subindex, then the axis number and its
        /// user-unit text; the last step dereferences the fetched object, so the cache has to hold
        /// it.
        /// </summary>
        public void INIT_TheObject(PSD_OPT_Status actualstatus)
        {
            this.TheObject = PSD_core.PSD_GetObjFromCache(this.objIndex, this.objSubIndex);
            this.ObjAxisNo = PSD_core.PSD_GetAxisNo(this.ObjIndex);
            this.ObjUUnit = actualstatus.Axis_UserUnit(
                this.ObjIndex).Get_UserUnit(true, this.TheObject.UU_GetUserUnitType);
        }


        //! Bit Channel offset 
        private int Get_V(bool bx, int bitno)
        {   // every bit requires 2 y-coordinates

            int v = 0;
            if (bx) v = 1;
            // Screen Y grows downward, so subtracting raises a level: with YNULL 400, no offset
            // and YBitH 5, bit 3 sits at 370 when clear and at 365 when set.
            return (theSettings.YNULL - yDivOffset - (bitno * 2 + v) * theSettings.YBitH);
        }
        /// <summary>
        /// Label Y for a bit lane, 2 pixels above its low level: bit 3 with the same numbers gives
        /// 368.
        /// </summary>
        private int Get_y(int bitno) 
        {
            int offset = 2;  // Bit Level 
            return (theSettings.YNULL - yDivOffset - (bitno * 2 * theSettings.YBitH + offset));
        }
        /// <summary>
        /// Truncates each sample position i * Xsmp to whole pixels, counted from XLeft.
        /// </summary>
        private int Get_x(int i)
        {
            return (theSettings.XLeft + (int)(i * theSettings.Xsmp));
        }

        /// <summary>
        /// Draws the most recent window, counting the start from the set pointer, so zoom start 0
        /// means the oldest sample in the ring.
        /// </summary>
        internal void Paint_IRM()
        {
            if (!IsSet) return;
            if (this.Is_MODE_Invisible) return;
            if (this.Is_MODE_GND)
            {
                this.PAINT_GND();
                return;
            }

            double pixelXelementWidth = theSettings.Xsmp;
            this.yDivCnt = theSettings.YDiv;

            // Value_SetPtr - SamplingSize is computed unsigned and then cast, giving a negative
            // index that is folded back: set pointer 100, SamplingSize 1000 and zoom start 50 give
            // -850, and then 150.
            int iStart = (int)(this.Value_SetPtr - this.SamplingSize + theSettings.Zoom_StartArrPtr);
            if (iStart < 0)
                iStart = (int)(this.SamplingSize + iStart);

            // Publishes this start index through the settings before reading begins.
            theSettings.MouseStartPtrLeft = (uint)iStart;
            this.Value_GetPtr = theSettings.MouseStartPtrLeft;

            // The bit painter takes its start from the get pointer just set.
            if (Is_MODE_DIG)
            {
                Draw_IRM_DIG_PTS();
                return;
            }
            // Paint Scope IST-Value
            UInt32 cnt = theSettings.Zoom_PtrCnt;
            // Only windows of more than two samples are drawn.
            if (cnt > 2)
            {
                Point[] points = new Point[cnt];
                // The AC mean must be ready before Y_GetNextValue reads samples.
                this.Calc_AC_Offset();
                for (UInt32 i = 0; i < cnt; i++)
                {
                    points[i].X = theSettings.XLeft + (int)(i * pixelXelementWidth);
                    points[i].Y = PTS_Y(theSettings.YNULL - this.Y_GetNextValue());
                }
                // Drawing errors are only written to debug output, so the paint continues.
                try
                {
                    theSettings.Scope.DrawLines(theSettings.PEN_CreateNew(this.LineColor, this.LineWidth), points);

                }
                catch (Exception ex)
                {
                    Debug.WriteLine(ex.Message);
                }
            }
        }


        /// <summary>
        /// Draws each masked bit as its own square wave, reading Zoom_PtrCnt + 1 samples onward
        /// from the get pointer set by the caller.
        /// </summary>
        internal void Draw_IRM_DIG_PTS()
        {
            Pen pen = theSettings.PEN_CreateNew(this.LineColor, this.LineWidth);
            System.Drawing.Font font = new Font(FontFamily.GenericSansSerif, 9);
            System.Drawing.SolidBrush brush = new SolidBrush(this.LineColor);

            bool newBitSet = false;
            bool lastBitSet = false;
            UInt32 startPtr = this.Value_GetPtr;

            for (int bitn = 0; bitn < 16; bitn++)
            {
                if (MaskSet(bitn))
                {
                    List<PointF> p = new List<PointF>();
                    // Every bit restarts at the start index because drawing the previous bit
                    // advanced the get pointer.
                    this.Value_GetPtr = startPtr;
                    theSettings.MouseStartPtrLeft = startPtr;

                    // Paint Scope IST-Value
                    double pixelXelementWidth = (double)theSettings.XWidth / (double)theSettings.Zoom_PtrCnt;
                    this.yDivCnt = theSettings.YDiv;
                    UInt32 v = Y_GetNextBitValue();
                    newBitSet = (((v >> bitn) & 0x1) != 0);

                    int x = Get_x(0);
                    p.Add(new Point(x, Get_V(newBitSet, bitn)));
                    for (int i = 1; i <= theSettings.Zoom_PtrCnt; i++)
                    {
                        x = Get_x(i);
                        v = Y_GetNextBitValue();

                        lastBitSet = newBitSet;
                        newBitSet = (((v >> bitn) & 0x1) != 0);

                        // A change of level adds both the old and the new level at the same x,
                        // which gives a vertical edge instead of a slope.
                        if (newBitSet == lastBitSet)
                        {
                            p.Add(new Point(x, Get_V(newBitSet, bitn)));
                        }
                        else
                        {
                            p.Add(new Point(x, Get_V(!newBitSet, bitn)));
                            p.Add(new Point(x, Get_V(newBitSet, bitn)));
                        }
                    }

                    try
                    {
                        theSettings.Scope.DrawLines(pen, p.ToArray());
                        // Labels the lane with its bit number in hex, such as " bA" for bit 10, at
                        // the left edge.
                        theSettings.Scope.DrawString(" b" + bitn.ToString("X"), font, brush, Get_x(0), Get_y(bitn));
                    }
                    catch (Exception ex)
                    {
                        Debug.WriteLine(ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Bit 2 is set in 0xF, so its lane is drawn; bit 4 is not.
        /// </summary>
        internal bool MaskSet(int bitn)
        {
            return (((BitMask >> bitn) & 0x1) != 0x0);
        }

        /// <summary>
        /// Same square-wave drawing as Draw_IRM_DIG_PTS, except that each bit starts at
        /// Zoom_StartArrPtr as an absolute array index rather than relative to the set pointer.
        /// </summary>
        internal void Draw_DIG_PTS()
        {
            Pen pen = theSettings.PEN_CreateNew(this.LineColor, this.LineWidth);
            System.Drawing.Font font = new Font(FontFamily.GenericSansSerif, 9);
            System.Drawing.SolidBrush brush = new SolidBrush(this.LineColor);
            
            bool newBitSet = false;
            bool lastBitSet = false;
            for (int bitn = 0; bitn < 16; bitn++)
            {
                if (MaskSet(bitn))
                {
                    List<PointF> p = new List<PointF>();
                    this.Value_GetPtr = theSettings.Zoom_StartArrPtr;
                    theSettings.MouseStartPtrLeft = theSettings.Zoom_StartArrPtr;

                    // Paint Scope IST-Value
                    double pixelXelementWidth = (double)theSettings.XWidth / (double)theSettings.Zoom_PtrCnt;
                    this.yDivCnt = theSettings.YDiv;
                    UInt32 v = Y_GetNextBitValue();
                    newBitSet = (((v >> bitn) & 0x1) != 0);

                    int x = Get_x(0);
                    p.Add(new Point(x, Get_V(newBitSet, bitn)));
                    for (int i = 1; i <= theSettings.Zoom_PtrCnt; i++)
                    {
                        x = Get_x(i);
                        v = Y_GetNextBitValue();

                        lastBitSet = newBitSet;
                        newBitSet = (((v >> bitn) & 0x1) != 0);

                        if (newBitSet == lastBitSet)
                        {
                            p.Add(new Point(x, Get_V(newBitSet, bitn)));
                        }
                        else
                        {
                            p.Add(new Point(x, Get_V(!newBitSet, bitn)));
                            p.Add(new Point(x, Get_V(newBitSet, bitn)));
                        }
                    }

                    try
                    {
                        theSettings.Scope.DrawLines(pen, p.ToArray());
                        theSettings.Scope.DrawString(" b" + bitn.ToString("X"), font, brush, Get_x(0), Get_y(bitn));
                    }
                    catch (Exception ex)
                    {
                        Debug.WriteLine(ex.Message);
                    }
                }
            }
        }



        /// <summary>
        /// Reads Zoom_PtrCnt samples onward from wherever the get pointer stands, so the caller
        /// must set the pointer and the AC mean first.
        /// </summary>
        internal void Draw_NOR_PTS(Graphics scope)
        {
            Point[] points = new Point[theSettings.Zoom_PtrCnt];
            for (UInt32 i = 0; i < theSettings.Zoom_PtrCnt; i++)
            {
                points[i].X = theSettings.XLeft + (int)(i * theSettings.Xsmp);
                points[i].Y = PTS_Y(theSettings.YNULL - this.Y_GetNextValue());
            }
            try
            {
                scope.DrawLines(theSettings.PEN_CreateNew(this.LineColor, this.LineWidth), points);
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Draws a horizontal line from XLeft to XRight as the channel's zero reference.
        /// </summary>
        internal void PAINT_GND()
        {
            Point[] points = new Point[2];
            points[0].X = theSettings.XLeft;
            // The ground line is drawn at YNULL minus the offset, like the traces.
            points[0].Y = theSettings.YNULL - this.yDivOffset;
            points[1].X = theSettings.XRight;
            points[1].Y = points[0].Y;
            theSettings.Scope.DrawLines(theSettings.PEN_CreateNew(this.LineColor, this.LineWidth), points);


        }

        /// <summary>
        /// Draws from the absolute zoom start; for an analog trace it sets the get pointer, the
        /// per-division scale and the AC mean, in that order, before Draw_NOR_PTS reads samples.
        /// </summary>
        internal void Paint()
        {
            if (this.Is_MODE_Invisible) return;
            if (this.Is_MODE_GND)
            {
                this.PAINT_GND();
            }
            else if (this.Is_MODE_DIG)
            {
                Draw_DIG_PTS();
            }
            else
            {
                this.Value_GetPtr = theSettings.Zoom_StartArrPtr;
                theSettings.MouseStartPtrLeft = theSettings.Zoom_StartArrPtr;
                // Paint Scope IST-Value
                double pixelXelementWidth = (double)theSettings.XWidth / (double)theSettings.Zoom_PtrCnt;
                this.yDivCnt = theSettings.YDiv;

                this.Calc_AC_Offset();
                this.Draw_NOR_PTS(theSettings.Scope);
            }
        }

        /// <summary>
        /// Works like Paint_IRM but has no IsSet check, no DIG branch and no minimum window size,
        /// and spaces samples by XWidth / Zoom_PtrCnt, for example 2.0 pixels for 800 over 400.
        /// </summary>
        internal void Paint_STM()
        {
            if (this.Is_MODE_Invisible) return;
            if (this.Is_MODE_GND)
            {
                PAINT_GND();
                return;
            }

            double pixelXelementWidth = (double)theSettings.XWidth / (double)theSettings.Zoom_PtrCnt;
            this.yDivCnt = theSettings.YDiv;

            int iStart = (int)(this.Value_SetPtr - this.SamplingSize + theSettings.Zoom_StartArrPtr);
            if (iStart < 0)
                iStart = (int)(this.SamplingSize + iStart);
            this.Value_GetPtr = (UInt32)iStart;

            // Paint Scope IST-Value
            this.Calc_AC_Offset();
            Point[] points = new Point[theSettings.Zoom_PtrCnt];
            for (UInt32 i = 0; i < theSettings.Zoom_PtrCnt; i++)
            {
                points[i].X = theSettings.XLeft + (int)(i * pixelXelementWidth);
                points[i].Y = PTS_Y(theSettings.YNULL - this.Y_GetNextValue());
            }
            try
            {
                theSettings.Scope.DrawLines(theSettings.PEN_CreateNew(this.LineColor, this.LineWidth), points);

            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Returns empty text when the mouse is outside the plot or the channel is unset or hidden;
        /// otherwise mouseptrArr goes straight to the readout, which folds a pointer past the end
        /// back once.
        /// </summary>
        internal string GUI_GetChValueString(int mouseptrArr)
        {
            if (!theSettings.MouseInside) return "";
            if (!this.IsSet || this.Is_MODE_Invisible) return "";
            return this.GetValue_DIG((UInt32)mouseptrArr);
        }

        /// <summary>
        /// Shifts all lanes down by 16 bit heights so the 32 levels of the 16 lanes straddle YNULL:
        /// with YBitH 5 the offset is -80, putting bit 0 low at YNULL + 80 and bit 15 high at YNULL
        /// - 75.
        /// </summary>
        internal void Calc_DIG_Offset()
        {
            this.yDivOffset = -16 * theSettings.YBitH;
            this.Offset_UpdateGui();
        }
    }
}
