/*
 * Holds one optimization parameter parsed from a #PAR line of the optimization tree, with hex
 * index fields converted to integers and the object index mapped to the given axis. Value and
 * DefaultValue are filled in afterwards by the caller.
 */
using System;
using System.Linq;

namespace DorveRel
{
    public class PSD_OPT_PAR
    {
        public int CatID;
        public int AxisNo;
        public int Index;
        public int SubIndex;
        public string Name;
        public string Remark;
        public string Value;
        public string DefaultValue;


        /// <summary>
        /// Strips "0x" and all spaces before parsing base 16, so "0x60 40" gives 24640; unparsable
        /// input returns 0.
        /// </summary>
        public static int HexStr2Int(string s)
        {
            int i = 0;
            s = s.Replace("0x", "");
            s = s.Replace(" ", "");
            try
            {
                i = Convert.ToInt32(s, 16);
            }
            catch
            {
            }
            return i;
        }


        public PSD_OPT_PAR()
        {
            ResetValues();
        }

        /// <summary>
        /// Needs at least four fields, the first starting with #PAR. Name keeps the leading space
        /// after the prefix, and Index is the second field's hex value passed through
        /// PSD_CFG_Core.PSD_CalcAxisObjIdx with the axis number.
        /// </summary>
        public PSD_OPT_PAR(int catid, int axisno, string csvline)
        {
            ResetValues();
            //#PAR AC Undervoltage;6502 3124 1028 005F 00 00;time before Whp addtocatid = 3
            // #PAR AC_Undervoltage;6502_3125_5FBA_0000_5FBA_0000;time before Whp
            CatID = catid;
            string[] a = csvline.Split(';');
            if (a == null)
                return;
            int count = a.Count();
            if (count < 4)
                return;
            if (!a[0].StartsWith("#PAR "))
                return;
            try
            {

                Name = a[0].Substring(4);
                Index = PSD_CFG_Core.PSD_CalcAxisObjIdx(axisno, HexStr2Int(a[1]));
                SubIndex = HexStr2Int(a[2]);
                Remark = "";
            }
            catch
            {
            }

        }

        public void ResetValues()
        {
            CatID = 0;
            Index = 0;
            SubIndex = 0;
            AxisNo = 0;
            Name = "?";
            Remark = "?";
            Value = "0";
            DefaultValue = "0";
        }

        /// <summary>
        /// Index in uppercase hex and SubIndex padded to two digits, for example 0x6040.02 followed
        /// by the name.
        /// </summary>
        public string NameX
        {
            get
            {
                string s = 
                    string.Format("0x{0}.{1} {2}",
                    Index.ToString("X"), SubIndex.ToString("X2"),Name);
                return s;

            }
        }

        /// <summary>
        /// Combined key, for example Index 24640 and SubIndex 2 give 24640002; keys stay distinct
        /// only while SubIndex is below 1000.
        /// </summary>
        public int IdxSidx
        {
            get
            {
                int a = Index*1000 + SubIndex;
                return a;
            }
        }



    }
}
