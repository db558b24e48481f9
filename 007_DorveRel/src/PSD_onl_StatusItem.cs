/*
 * Holds one status object entry: a main index and a sub-index, a name, a display format, a remark
 * and the latest value as text. The index pair can arrive packed as idx*1000+sidx, which the first
 * constructor unpacks and IdxSidx packs again. SetValue turns a boxed number into Value using
 * formatStr. The name helpers build labels from the hex index, a category from PSD_core and the
 * name.
 */
using System;

namespace DorveRel
{
    public class PSD_onl_StatusItem
    {
        private int idx;
        private int sidx;
        private string name;
        private string remark;
        private string formatStr;

        /// <summary>
        /// Constructor
        /// </summary>
        public PSD_onl_StatusItem(int _idxSidx, string _name)
        {
            // Integer division splits the packed key: 4097003 gives idx 4097, and the next line
            // gives sidx 4097003 - 4097000 = 3.
            this.idx = _idxSidx / 1000;
            this.sidx = _idxSidx - idx * 1000;
            this.name = _name;
            formatStr = "";
            this.remark = ""; 
            this.UserUnitType = 0;
            // Only this constructor sets UU_RefreshName; the other two leave it false until
            // SetValue runs.
            UU_RefreshName = true;
        }
        /// <summary>
        /// Constructor2
        /// </summary>
        public PSD_onl_StatusItem(int _idx, int _sidx, string _name)
        {
            this.idx = _idx;
            this.sidx = _sidx;
            this.name = _name;
            formatStr = "";
            this.remark = "";
            this.UserUnitType = 0;
        }
        /// <summary>
        /// Constructor3
        /// </summary>
        public PSD_onl_StatusItem(int _idx, int _sidx, string _name, string _format, string _remark)
        {
            this.idx = _idx;
            this.sidx = _sidx;
            this.name = _name;
            formatStr = _format;
            this.remark = _remark;
            this.UserUnitType = 0;
        }
        public bool IsValidParameter
        {
            get
            {
                // The test is strictly greater, so idx 4096 (0x1000) gives false while 4097
                // (0x1001) gives true.
                if (idx > 4096) { return true; }
                return false;
            }
        }
        public string Value { get;  set; }
        public double ValueDbl { get; set; }
        public string Name
        {
            get { return name; }
        }
        public int Idx
        {
            get { return idx; }
        }
        public int Sidx
        {
            get { return sidx; }
        }
        public int IdxSidx
        {
            // This is the inverse of the first constructor's split: idx 4097 and sidx 3 give
            // 4097003.
            get { return idx * 1000 + Sidx; }
        }
        public string ValueFormat
        {
            get { return formatStr; }
            set { formatStr = value; }
        }
        public string Remark
        {
            get { return remark; }
            set { remark = value; }
        }
        /// <summary>
        /// return "0xIDX.0xSSIDX"
        /// </summary>
        public string IdxSixHex
        {
            // With idx 4097 and sidx 3 this gives "0x1001.0x03"; X4 and X2 are minimum widths, so
            // larger values print more digits.
            get { return String.Format("0x{0}.0x{1}", idx.ToString("X4"), sidx.ToString("X2")); }
        }
        /// <summary>
        /// return hex index, category and name
        /// </summary>
        public string ObjName
        {
            get { return String.Format("{0} {1} {2}", IdxSixHex, PSD_core.OBJ_GetCategoryStr(this.idx), name); }
        }
        public string ObjUUName(string userunit)
        {
            string objstr = ObjName;
            string str="";
            // Everything from the first '[' onward is dropped and the unit is appended; with no
            // '[', or one at position 0, the whole label is kept. The space before '[' remains, so
            // "Speed [rpm]" with "mm/s" ends in "Speed  mm/s".
            int i = objstr.IndexOf('[');
            if (i > 0)
            {
                str = objstr.Substring(0, i);
            }
            else { str = objstr; }

            return String.Format("{0} {1}", str, userunit);
        }
        /// <summary>
        /// Update values
        /// </summary>
        public void SetValue(Object vo, string newName)
        {
            try
            {
                UU_RefreshName = true;
                // newName only fills an empty name, so a later call never renames the item.
                if (name == string.Empty) { name = newName; }

                if (vo is double)
                {//special type 
                    // An empty format becomes F2 and stays set for later calls, so 3.14159 shows
                    // as "3.14".
                    if (formatStr == "") { formatStr = "F2"; }
                    Value = ((double)vo).ToString(formatStr);
                    return;
                }

                // When a format is set, only these six integer types are formatted; any other type
                // returns with Value unchanged.
                if (formatStr != "")
                {
                    if (vo is short) { Value = ((short)vo).ToString(formatStr); return; }
                    if (vo is int) { Value = ((int)vo).ToString(formatStr); return; }
                    if (vo is long) { Value = ((long)vo).ToString(formatStr); return; }
                    if (vo is UInt16) { Value = ((UInt16)vo).ToString(formatStr); return; }
                    if (vo is UInt32) { Value = ((UInt32)vo).ToString(formatStr); return; }
                    if (vo is UInt64) { Value = ((UInt64)vo).ToString(formatStr); return; }
                    return;
                }
                Value = vo.ToString();
            }
            catch (Exception e)
            {
                Value = ""+e.Message;
                // An invalid format makes ToString throw; clearing formatStr makes later calls use
                // plain ToString.
                formatStr = "";
            }
            // This line is reached only when the try block ends without a return, which means
            // after the unformatted path or a caught exception.
            Value = vo.ToString();

        }
        public bool UU_RefreshName { get; set; }
        public byte UserUnitType { get; set; }
        public System.Drawing.Color BackColor { get; set; }
    }
}
