/*
 * Holds one axis's recipe table of 32 rows by 11 typed columns and moves it between memory, INI
 * sections, CSV files and other instances. Columns 1 to 3 are doubles, 4 to 7 ints, 8 and 9
 * shorts, 10 a long and 11 text of up to 80 characters, matching the PLC type names that
 * getColDataType reports. Every read and write passes through get_COLrc and set_COLrc. These take
 * 1-based row and column numbers and exchange values as strings, so copying, saving and loading
 * all share one parse path. A failed parse leaves the cell unchanged and records its message for
 * GetError1.
 */
using System;
using System.Text;
using System.IO;

namespace DorveRel
{
    public class PSD_Ax_PLC
    {
        PSD_Device thePSDdevice;
        int AxisNo;

        /// <summary>
        /// Storage is split by value type. The first index is the column offset within its group
        /// and the second is the zero-based row, 0 to 31.
        /// </summary>
        double[,] col1_3;
        int[,] col4_7;
        short[,] col8_9;
        long[] col10;
        string[] col11;

        /// <summary>
        /// Code of the last failure: 11 for a double column, 12 for the other numeric columns, 3
        /// for a column outside 1 to 11. Neither field is cleared when a later call succeeds.
        /// </summary>
        int ErrNo1;
        string ErrTextNo1;

        private string[] filecontent = null;

        public PSD_Ax_PLC(PSD_Device PSD_device, int axisno)
        {
            thePSDdevice = PSD_device;
            AxisNo = axisno;
            ResetValues();
        }

        /// <summary>
        /// Replaces every array with a new one, so all numbers become 0 and all texts empty.
        /// Load_CSV calls it first, so rows that are missing from the file end up cleared.
        /// </summary>
        public void ResetValues()
        {
            col1_3 = new double[3, 32];
            col4_7 = new int[4, 32];
            col8_9 = new short[2, 32];
            col10 = new long[32];
            col11 = new string[32];
            for (int i = 0; i <= 31;i++)
            {
                col11[i] = "";
                col10[i] = 0;
                col8_9[0, i] = 0; col8_9[1, i] = 0;
                col4_7[0, i] = 0; col4_7[1, i] = 0; col4_7[2, i] = 0; col4_7[3, i] = 0;
                col1_3[0, i] = 0; col1_3[1, i] = 0; col1_3[2, i] = 0;
            }
        }

        private void ERR_SetNo1(int err1,string err1text)
        {
            ErrNo1 = err1;
            ErrTextNo1 = err1text;
        }

        #region set_COL

        private Boolean set_COL_1_3(int col_,int row_,string value)
        {
            double tmpval = 0;
            try
            {
                // Double.Parse and the ToString in get_COLrc both use the current culture, so the
                // decimal separator written to INI or CSV files follows the machine's settings.
                tmpval = Double.Parse(value);
                col1_3[col_,row_] = tmpval;
            }
            catch (Exception e)
            {
                ERR_SetNo1(11, e.Message);
                return false;
            }
            return true;
        }

        private Boolean set_COL_4_7(int col_,int row_,string value)
        {
            int tmpval = 0;
            try
            {
                tmpval = int.Parse(value);
                col4_7[col_, row_] = tmpval;
            }
            catch (Exception e)
            {
                ERR_SetNo1(12, e.Message);
                return false;
            }
            return true;
        }

        private Boolean set_COL_8_9(int col_, int row_, string newvalue)
        {
            short tmpval = 0;
            try {
                tmpval = short.Parse(newvalue);
                col8_9[col_, row_] = tmpval;
            }
            catch (Exception e)
            {
                ERR_SetNo1(12, e.Message);
                return false;
            }
            return true;
        }

        private Boolean set_COL10(int row_, string newvalue)
        {
            long tmpval = 0;
            try
            {
                tmpval = long.Parse(newvalue);
                col10[row_] = tmpval;
            }
            catch (Exception e)
            {
                ERR_SetNo1(12, e.Message);
                return false;
            }
            return true;
        }

        private Boolean set_COL11(int row_, string newvalue)
        {
            // Texts longer than 80 characters are cut to their first 80, matching the string[80]
            // type of column 11. This path always returns true.
            if (newvalue.Length>80)
            {
                col11[row_] = newvalue.Substring(0, 80);
                return true;
            }
            col11[row_] = newvalue;
            return true;
        }

        /// <summary>
        /// Dispatches on the 1-based column range and shifts both numbers to zero-based indexes.
        /// For example, row 3, column 5 stores int.Parse of the text in col4_7[1, 2]. Returns false
        /// when parsing fails or the column is not 1 to 11.
        /// </summary>
        public Boolean set_COLrc(int row,int col,string newvalue)
        {
            int row_ = row - 1;
            if (col > 0 && col <= 3)
                return set_COL_1_3(col - 1, row_, newvalue);
            if (col > 3 && col <= 7)
                return set_COL_4_7(col - 4, row_, newvalue);
            if (col > 7 && col <= 9)
                return set_COL_8_9(col - 8, row_, newvalue);
            if (col == 10)
                return set_COL10(row_, newvalue);
            if (col == 11)
                return set_COL11(row_, newvalue);
            ERR_SetNo1(3, string.Format("Unexpected error: {0},{1}", row, col));
            return false;
        }
        #endregion

        #region get_COL

        private string get_DefaultErrorValue(int col)
        {
            if (col == 11)
                return "";
            return "0";
        }

        /// <summary>
        /// Reads the cell as text through the same column ranges as set_COLrc. A column above 11
        /// yields a placeholder such as "12.4=?" instead of a value.
        /// </summary>
        public string get_COLrc(int row, int col)
        {
            int row_ = row - 1;
            if (col <= 3)
                return col1_3[col - 1, row_].ToString();
            if (col <= 7)
                return col4_7[col - 4, row_].ToString();
            if (col<= 9)
                return col8_9[col - 8, row_].ToString();
            if (col == 10)
                return col10[row_].ToString();
            if (col == 11)
                return col11[row_];
            return string.Format("{0}.{1}=?",col,row);
        }

        public static string getColx(int colx)
        {
            // Pads to two digits, so 7 gives "Col07".
            return string.Format("Col{0}", colx.ToString("D2"));
        }

        public static string getColHead(int col)
        {
            string tmp = getColx(col) + " ";
            return tmp + getColDataType(col);
        }

        public static string getColDataType(int col)
        {
            if (col <= 3)
                return "LREAL";
            if (col <= 7)
                return "DINT";
            if (col <= 9)
                return "INT";
            if (col == 10)
                return "LINT";
            if (col == 11)
                return "string[80]";
            return "???";
        }

        public string getColHead2(int col)
        {
            string tmp = getColHead(col);
            // For example, axis 1, column 1 gives "Col01 LREAL - 0x3D10.01..32": the object index
            // followed by the range of row subindexes.
            return string.Format("{0} - 0x{1}.01..32", tmp, getColIndex(AxisNo, col).ToString("X4"));
        }

        public string getColItem2(int col, int row)
        {
            string tmp = getColHead(col);
            // The row is padded to three digits, so axis 2, column 4, row 5 gives "Col04 DINT -
            // 0x4D13.005".
            return string.Format("{0} - 0x{1}.{2}", tmp, getColIndex(AxisNo, col).ToString("X4"), row.ToString("D3"));
        }

        /// <summary>
        /// Each axis has its own base and the column adds col − 1, so axis 2, column 3 gives
        /// 0x4D12. Any axis number other than 1 or 2 uses the 0x5D10 base.
        /// </summary>
        public static int getColIndex(int axisno, int col)
        {
            if (axisno == 1)
                return 0x3D10 + (int)col - 1;
            if (axisno == 2)
                return 0x4D10 + (int)col - 1;
            return 0x5D10 + (int)col - 1;
        }
        #endregion

        public string GetError1
        {
            get { return ErrTextNo1; }
        }

        /// <summary>
        /// Builds a new instance for the same device and axis, then copies all 11 × 32 cells as
        /// text through get_COLrc and set_COLrc.
        /// </summary>
        public PSD_Ax_PLC GetCopy
        {
            get
            {
                PSD_Ax_PLC newplc = new PSD_Ax_PLC(thePSDdevice,AxisNo);
                for (int i=1; i<=11;i++)
                {
                    for (int i2 = 1; i2 <= 32; i2++)
                    {
                        newplc.set_COLrc(i2, i, this.get_COLrc(i2, i));
                    }
                }
                return newplc;
            }
        }

        /// <summary>
        /// Overwrites every cell of this instance with the matching cell of plcCopy, using the same
        /// text round trip as GetCopy.
        /// </summary>
        public void SetValues(PSD_Ax_PLC plcCopy)
        {
            for (int i = 1; i <= 11; i++)
            {
                for (int i2 = 1; i2 <= 32; i2++)
                {
                    this.set_COLrc(i2, i, plcCopy.get_COLrc(i2, i));
                }
            }
        }

        #region write / read .ini file

        /// <summary>
        /// With wr set, returns the bracketed header line for writing; otherwise it returns the
        /// bare section name that INI_RdStr expects. Import and export files use the plain
        /// RecipeTable section, other files one section per axis such as A2RecipeTable.
        /// </summary>
        private string GetIniSection(bool wr , bool isimportexport, int AxisNo)
        {
            string sec = "RecipeTable";
            if (wr)
            {
                if (isimportexport)
                    return string.Format("[{0}]", sec);
                return string.Format("[A{0}{1}]", AxisNo, sec);
            }
            if (isimportexport)
                return sec;
            return string.Format("A{0}{1}", AxisNo, sec);
        }

        private string GetIniKey(int col, int row)
        {
            // For example, column 3, row 7 gives "col03_07".
            return string.Format("col{0}_{1}", col.ToString("D2"), row.ToString("D2"));
        }

        public void Save_StreamWriter(Boolean isexportfile,StreamWriter fsw, int AxisNo)
        {
            if (isexportfile)
            {
            }
            else
            {
                // Outside export files the section follows other content in the same writer, so a
                // blank line separates it.
                fsw.WriteLine("");
            }
            fsw.WriteLine(GetIniSection(true,isexportfile,AxisNo));
            for (int col = 1; col <= 11;col++)
            {
                // Each column is written as a comment line with its head, then 32 key lines, then
                // a blank line.
                fsw.WriteLine(string.Format("; {0}", getColHead(col)));
                for (int row=1; row <=32; row++)
                {
                    fsw.WriteLine(string.Format("{0}={1}", GetIniKey(col, row), get_COLrc(row, col)));
                }
                fsw.WriteLine("");
            }
        }

        public void Load_IniFile(Boolean isimportfile, PSD_inifile ini, int AxisNo)
        {
            if (!ini.IniFileExists)
                return;
            string sec = GetIniSection(false, isimportfile, AxisNo);
            for (int col = 1; col <= 11; col++)
            {
                for (int row = 1; row <= 32; row++)
                {
                    string s2 = GetIniKey(col, row);
                    // The "??" default marks a missing key. Such cells keep their current value,
                    // since nothing is reset before loading.
                    string rdtxt = ini.INI_RdStr(sec, s2, "??");
                    if (rdtxt != "??")
                    {
                        set_COLrc(row, col, rdtxt);
                    }
                }
            }
        }
        #endregion
        #region export / import .csv file

        public void Save_CSV(int Axisno, string filepath)
        {
            // Each line is the row number, then columns 1 to 10 each followed by a semicolon, then
            // column 11 in double quotes, e.g. 1;0;0;...;0;"text".
            StreamWriter fsw = new StreamWriter(filepath);
            char semik = ';';

            string txt;
            for (int i = 1; i <= 32; i++)
            {
                txt = string.Format("{0}{1}", i, semik);
                for (int col = 1; col <= 11; col++)
                {
                    if (col < 11)
                    {
                        txt = txt + string.Format("{0}{1}", get_COLrc(i, col), semik);
                        continue;
                    }
                    txt = txt + string.Format("{1}{0}{1}", get_COLrc(i, col), '"');
                }
                fsw.WriteLine(txt);
            }
            fsw.Flush();
            fsw.Close();
        }

        public  void Load_CSV(int Axisno, string filepath)
        {
            string[] alldata = System.IO.File.ReadAllLines(filepath, System.Text.Encoding.Default);

            ResetValues();

            if (alldata == null)
                return;
            foreach (string item in alldata)
            {
                // Splitting into at most 12 parts leaves the whole rest of the line in vals[11],
                // so semicolons inside the text of column 11 survive.
                string[] vals = item.Split(new char[] { ';' }, 12);
                if (vals.Length >= 12)
                {
                    try
                    {
                        int row = int.Parse(vals[0]);
                        // A non-numeric row number throws and the catch skips the line. Rows
                        // outside 1 to 32 are ignored.
                        if (row >= 1 && row <= 32)
                        {
                            // Column 11 is the rest of the line, semicolons included, with the
                            // quotes written by Save_CSV removed.
                            if (vals[11].Length >= 2 && vals[11].StartsWith("\"") && vals[11].EndsWith("\""))
                                vals[11] = vals[11].Substring(1, vals[11].Length - 2);
                            for (int i = 1; i <= 11; i++)
                            {
                                // A field that fails to parse leaves that cell at its reset value
                                // and records the error, while the other fields of the line are
                                // still set.
                                set_COLrc(row, i, vals[i]);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        System.Diagnostics.Debug.WriteLine(e.Message);
                    }
                }
            }
        }
        #endregion
    }
}
