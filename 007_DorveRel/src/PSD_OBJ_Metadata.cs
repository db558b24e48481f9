/*
 * Loads the description text for one object index and subindex from a text file, whose path
 * PSD_core.Hlp chooses as a device or an axis file. For axes 2 and 3 the file is read line by
 * line, and hexadecimal index prefixes are rewritten into that axis's ranges. FILE_Open keeps the
 * text as comment (cut before the [meta] marker outside developer mode) and reads the name, types,
 * unit, limits, default and instance count through PSD_inifile. DescriptionFileIsValid becomes
 * true only after all of that completes, and it stays false when the file is missing.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace DorveRel
{
    public class PSD_OBJ_Metadata
    {
        private bool isDevMode;
        private string filepath;
        private StringBuilder filecnt;

        public bool DescriptionFileIsValid;

        public string comment;
        public string Min;
        public string Max;
        public string Default;
        public string Unit;

        public string Name;
        public string pcName;
        public string pcVisualName; // zum Gegenrechnen von paramCacheFormat
        public string Datatype;
        public string Datatype2;
        public string Datatype_DB;
        public bool FLAG_hasMinMax;

        public int Index;
        public int SubIndex;
        public int InstCnt;

        // Suchpfad
        private int AxisNo = 0; // wird im Konstruktor überschrieben

        public PSD_OBJ_Metadata(int index, int subindex, bool isdevmode, int axisno)
        {
            Index = index;
            SubIndex = subindex;
            AxisNo = axisno;
            isDevMode = isdevmode;

            // An axis number below 1 selects the device object path, and any other the axis path.
            // Only axes 2 and 3 later rewrite indices; the other two constructors leave AxisNo at
            // 0.
            if (axisno < 1)
            {
                FILE_Open(PSD_core.Hlp.REM_Device_ObjFilePath(index, subindex), isDevMode);
            }
            else
            {
                FILE_Open(PSD_core.Hlp.REM_AxisObjFilePath(index, subindex), isDevMode);
            }
        }

        public PSD_OBJ_Metadata(int index, int subindex, bool isdevmode)
        {
            Index = index;
            SubIndex = subindex;
            isDevMode = isdevmode;
            FILE_Open(PSD_core.Hlp.REM_AxisObjFilePath(index, subindex), isDevMode);
        }

        public PSD_OBJ_Metadata(string filePath, bool isdevmode)
        {
            isDevMode = isdevmode;
            FILE_Open(filePath, isdevmode);
        }

        private void FILE_Open(string filePath, bool isdevmode)
        {
            DescriptionFileIsValid = false;
            filepath = filePath;

            // A missing file leaves every parsed field unset. Read errors after this point
            // propagate out of the constructor.
            if (File.Exists(filePath) == false) return;

            filecnt = ReadMetaFile_FixObjectIndices(filepath, AxisNo);

            if (isdevmode)
            {
                comment = filecnt.ToString();
            }
            else
            {
                // The search ignores case. The text is cut only when the marker sits past position
                // 2; a marker at the start, or no marker, keeps the whole text.
                var i = filecnt.ToString().ToLower().IndexOf("[meta]");
                if (i > 2)
                {
                    comment = filecnt.ToString().Substring(0, i);
                }
                else
                {
                    comment = filecnt.ToString();
                }
            }

            // PSD_inifile reads the file at filepath, so these values come from the stored file,
            // without the axis rewriting applied to filecnt.
            var psd_ini = new PSD_inifile(filepath);

            Name = psd_ini.INI_RdStr("Meta", "Name", "");

            Datatype = psd_ini.INI_RdStr("Datatype", "");
            Datatype2 = psd_ini.INI_RdStr("Datatype2", "");
            Unit = psd_ini.INI_RdStr("Unit", "");
            Min = psd_ini.INI_RdStr("Min", "0");
            Max = psd_ini.INI_RdStr("Max", "0");
            Default = psd_ini.INI_RdStr("Default", "");
            InstCnt = psd_ini.INI_RdInt("Ixxx", 1); //Default Value = 1

            DescriptionFileIsValid = true;
        }

        public string FilePath
        {
            get
            {
                return filepath;
            }
        }

        public string INFO_id_sidx
        {
            get
            {
                // The index shows only in developer mode and only above decimal 1000; Index 0x6040
                // with SubIndex 2 gives " 0x6040.2 ".
                if (!isDevMode) return "";

                if (Index > 1000)
                {
                    return string.Format(" 0x{0}.{1} ", Index.ToString("X4"), SubIndex.ToString("X"));
                }
                return "";
            }
        }

        public string Name_Unit(string displayname)
        {
            // An empty Name is filled from displayname as a side effect, so later calls keep it.
            // Outside developer mode, Name "Speed" with unit "rpm" gives "Speed [rpm]".
            if (string.IsNullOrEmpty(Name)) Name = displayname;
            if (string.IsNullOrEmpty(Unit))
            {
                return string.Format("{0}{1}", Name, INFO_id_sidx);
            }
            return string.Format("{0}{1} [{2}]", Name, this.INFO_id_sidx, Unit);
        }

        public void SetName(string propname)
        {
            if (string.IsNullOrEmpty(Name))
            {
                Name = propname;
            }
        }

        private string SaR_0x6x(string s, int Axisno)
        {
            //for axis 2 and 3

            //0x6000 – 0x607F is index for Receive PDO of axis1
            //0x6800 – 0x687F is index for Receive PDO of axis2
            //0x7000 – 0x707F is index for Receive PDO of axis3
            if (Axisno == 2)
            {
                // Each target lies outside 0x60–0x67, so a later replacement never re-edits an
                // earlier result; "0x6040" becomes "0x6840". Matching is case-sensitive.
                s = s.Replace("0x60", "0x68");
                s = s.Replace("0x61", "0x69");
                s = s.Replace("0x62", "0x6A");
                s = s.Replace("0x63", "0x6B");
                s = s.Replace("0x64", "0x6C");
                s = s.Replace("0x65", "0x6D");
                s = s.Replace("0x66", "0x6E");
                s = s.Replace("0x67", "0x6F");
            }

            //0x1800 – 0x187F Transmit PDO
            //0x1C00 – 0x187F Receive PDO

            //0x6000 – 0x607F Receive PDO
            //0x6800 – 0x707F Transmit PDO

            //0x9000 – 0x9FFF Transmit PDO
            //0xA000 – 0xAFFF Receive PDO
            if (Axisno == 3)
            {
                // Every "0x6" becomes "0x7", so "0x6040" turns into "0x7040".
                s = s.Replace("0x6", "0x7");
            }
            return s;
        }

        private string SearchAndReplaceString(string instr, int AxisNo)
        {
            if (AxisNo < 2 || AxisNo > 3) return instr;

            string outstr = instr;
            //for axis 2 and 3
            //Es stehen 256 dieser Objekte zur Verfügung 0x3000 – 0x30FF, 0x4000 – 0x40FF, 0x5000 – 0x50FF
            string hex3 = "0x4";
            if (AxisNo == 3)
            {
                hex3 = "0x5";
            }

            // Runs before the 0x6 rewrite and produces only 0x4 or 0x5, which that rewrite never
            // touches; for axis 2, "0x3002" becomes "0x4002".
            outstr = outstr.Replace("0x3", hex3);

            outstr = SaR_0x6x(outstr, AxisNo);

            return outstr;
        }

        private StringBuilder ReadMetaFile_FixObjectIndices(string filepath, int axisno)
        {
            if (axisno < 2)
            {
                // Axes below 2 get the file as is. Otherwise each line is rewritten and ended with
                // Environment.NewLine by AppendLine. The rewrite uses the AxisNo field, which
                // FILE_Open passes in as axisno.
                return new StringBuilder(File.ReadAllText(filepath, Encoding.Default));
            }

            var lines = File.ReadAllLines(filepath, Encoding.Default);

            var outSb = new StringBuilder();
            foreach (var item in lines)
            {
                outSb.AppendLine(SearchAndReplaceString(item, AxisNo));
            }
            return outSb;
        }

    }
}
