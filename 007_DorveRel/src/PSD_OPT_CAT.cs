/*
 * Holds one optimization category, built either from explicit values or from a #CAT line of the
 * optimization tree.
 */
using System;
using System.Linq;

namespace DorveRel
{
    public class PSD_OPT_CAT
    {
        public int ID;
        public string Name;
        public string Remark;

        public PSD_OPT_CAT()
        {
            ResetValues();
        }

        public PSD_OPT_CAT(int id, string name, string remark)
        {
            ID = id;
            Name = name;
            Remark = remark;

            
        }

        public void ResetValues()
        {
            ID = 0;
            Name = "?";
            Remark = "?";
        }

        /// <summary>
        /// Needs at least three semicolon fields and a #CAT prefix, or the defaults stay.
        /// Substring(4) keeps the space after the prefix, so "#CAT Motor;3;x" gives Name " Motor",
        /// ID 3 and Remark "". A non-numeric ID leaves ID 0 with Name already set.
        /// </summary>
        public PSD_OPT_CAT(string csvline)
        {
            ResetValues();
            //#CAT XXX;nn
            string[] a = csvline.Split(';');
            if (a == null)
                return;
            int count = a.Count();
            if (count < 3)
                return;
            if (!a[0].StartsWith("#CAT "))
                return;
            try
            {
            Name = a[0].Substring(4);
            ID = Int32.Parse(a[1]);
            Remark = "";
        }
            catch
            {
            }

        }
    }
}
