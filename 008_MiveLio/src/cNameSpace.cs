/*
 * Parses one "#NS" text line into a record holding a top-level value, a sequence number and up to
 * three name parts, with IsValid showing whether parsing finished. NameSpaceLevel then derives
 * depth from which name parts are empty.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace MiveLio
{
    public class cNameSpace
    {

        //  Fields
        public eTopLevel TopLevel { get; set; }
        public int Seq { get; set; }
        public string NameSpace1 { get; set; }
        public string NameSpace2 { get; set; }
        public string NameSpace3 { get; set; }
        public bool IsValid { get; set; }

        public cNameSpace(string line )
        {
            IsValid = false;
            if (line.StartsWith("#NS") == false) return;

            string[] stringArray = line.Split(';');
            // Splitting "#NS;1;3;A;B;" gives six fields, the last empty, so a trailing separator
            // is needed when the third part is blank.
            if (stringArray.Length < 6) return;

            try
            {
                // A non-numeric field throws here, so IsValid stays false.
                int iTemp = int.Parse(stringArray[1]);
                TopLevel = (eTopLevel)iTemp;
                Seq = int.Parse(stringArray[2]);
                NameSpace1 = stringArray[3].ToString();
                NameSpace2 = stringArray[4].ToString();
                NameSpace3 = stringArray[5].ToString();
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
                return;
            }

            IsValid = true;

        }

        public int NameSpaceLevel
        {
            get
            {
                // Only empty strings count as missing; for example, parts "A", "B", "" give level
                // 2.
                if (NameSpace2 == "") return 1;
                else if(NameSpace3 == "") return 2;
                else return 3;
            }
       }
        
    }
}
