/*
 * Builds, for one drive axis, the list of optimization categories and parameters from the text
 * file at PSD_core.PATH_OptTree(true). It then fills each parameter's default from the object
 * cache and its current value from objdir.csv in the temp project folder. BuildList drives the
 * whole sequence and reports progress through the optional status callback. ResetValues empties
 * both lists, and the two properties return the live lists that BuildList appends to. Each #PAR
 * line is attached to the most recent #CAT line above it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

using System.Linq;

namespace DorveRel
{
    public class PSD_Ax_Optimization
    {
        private int axisNo;
        private List<PSD_OPT_CAT> theOptCatList;
        private List<PSD_OPT_PAR> theOptParList;
        public string BuildError;


        public PSD_Ax_Optimization(int AxisNo)
        {
            axisNo = AxisNo;
            ResetValues();
        }

        public void ResetValues()
        {
            theOptCatList = new List<PSD_OPT_CAT>();
            theOptParList = new List<PSD_OPT_PAR>();
        }

        public List<PSD_OPT_CAT> TheOptCatList
        {
            get { return theOptCatList; }
        }
        public List<PSD_OPT_PAR> TheOptParList
        {
            get { return theOptParList; }
        }


        /// <summary>
        /// Returns false with BuildError left empty when more than two categories are already held,
        /// and returns false with a message when the tree file is missing; otherwise parses every
        /// line and returns true. Blank lines, lines starting with // and lines starting with
        /// neither #CAT nor #PAR are skipped.
        /// </summary>
        public bool BuildList()
        {
            BuildError = "";
            if (theOptCatList.Count > 2)
                return false;

            String fileOptTree = PSD_core.PATH_OptTree(true);
            if (!File.Exists(fileOptTree))
            {
                BuildError = String.Format("File not exists: {0}", fileOptTree);
                return false;    
            }

            GUI_ShowStatus(String.Format("Building advanced optimization list Axis {0}", axisNo));

            String[] optTreeLines = File.ReadAllLines(fileOptTree);
            PSD_OPT_CAT theCat = null;
            PSD_OPT_PAR thePar = null;
            foreach (string s in optTreeLines)
            {
			if (String.IsNullOrEmpty(s))
			{
				continue;
			}
            if (s.StartsWith("//"))
            {
                continue;
            }
                if (s.StartsWith("#CAT "))
                {
                    theCat = new PSD_OPT_CAT(s);
                    theOptCatList.Add(theCat);
                }
                else if (s.StartsWith("#PAR "))
                {
                    // A #PAR line that comes before any #CAT line finds theCat null; the exception
                    // is swallowed and the parameter gets category 0.
                    int id_cat = 0;
                    try
                    {
                        id_cat = theCat.ID;
                    }
                    catch
                    {
                    }
                    thePar = new PSD_OPT_PAR(id_cat, axisNo, s);
                    theOptParList.Add(thePar);
                }
                else
                {
                }
            }
        
            //read objidx values from objdir.csv
            //objdir.csv
            string[] lines_odircsv = null;
            String fNameObjDirCsv = Path.Combine(PSD_core.PATH_TempProjectFolder,
                "objdir.csv");
            // When objdir.csv is absent the array stays null, which tells ODIR_GetValue to keep
            // each parameter's parsed value.
            if (File.Exists(fNameObjDirCsv))
            {
                lines_odircsv = File.ReadAllLines(fNameObjDirCsv);
            }

            //correct default values
            foreach (PSD_OPT_PAR x in theOptParList)
            {
                x.DefaultValue = ODIR_GetDefaultValue(x);
                x.Value = ODIR_GetValue(lines_odircsv, x);
            }

            GUI_ResetStatus();
            return true;

        }

        /// <summary>
        /// Takes the cached object's default when the cache reports it valid, otherwise keeps the
        /// value already on the parameter.
        /// </summary>
        private string ODIR_GetDefaultValue(PSD_OPT_PAR p)
        {
            PSD_Object obj = PSD_core.PSD_GetObjFromCache(p.Index, p.SubIndex);
            if (obj.IsValid)
            {
                return obj.DefaultValue;
            }
            else
                return p.DefaultValue;
        }

        /// <summary>
        /// Scans semicolon-separated rows for one whose first two fields, parsed as decimal, equal
        /// the parameter's Index and SubIndex, and returns that row's fifth field. For example, row
        /// 8195;2;a;b;150 gives "150" for Index 8195, SubIndex 2. Rows that fail to parse or have
        /// no fifth field are skipped by the catch, and no match yields "0".
        /// </summary>
        private string ODIR_GetValue(
            string[] odircsv,PSD_OPT_PAR p)
        {
            string s;
            if (odircsv == null)
                s = p.Value;
            else
            {
                foreach (string l in odircsv)
                {
                    String[] a =
                        l.Split(';');
                    if (a.Length < 3)
                        continue;
                    if (a[0] == "")
                        continue;
                    int index = 0;
                    int subindex = 0;
                    try
                    {
                        index = Int32.Parse(a[0]);
                        if (index != p.Index)
                            continue;
                        subindex = Int32.Parse(a[1]);
                        if (subindex != p.SubIndex)
                            continue;
                        s = a[4];
                        return s;
                    }
                    catch
                    {
                        continue;
                    }
                }
                s = "0";
            }
            return s;
        }

        private void GUI_ResetStatus()
        {
            GUI_ShowStatus("");
        }

        private void GUI_ShowStatus(String s)
        {
            if (PSD_core.GUI_SetStatusGUI1 != null)
            {
                PSD_core.GUI_SetStatusGUI1.Invoke(s);
            }
        }

    }
}
