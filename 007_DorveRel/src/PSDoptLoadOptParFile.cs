/*
 * Reads a line-based option file into a property grid, writes the grid back to that file, and
 * separately queues the file's parameter values into a status object's write-request table.
 * BuildOptTree reads the file into the shared optLines array and drops IO-board sections the
 * device lacks. It then clears the grid under a root category with id -1 and passes each line to
 * DO_InterpretOptLine, which routes #CAT lines to categories and #PAR lines to properties whose
 * indexes are shifted for the working axis. Save_OptList walks the grid from that root, while
 * Load_OptList rereads the file without touching the grid.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using VisualHint.SmartPropertyGrid;
using System.Diagnostics;
using System.Windows.Forms;

namespace DorveRel
{
    public class PSDoptLoadOptParFile
    {
        PSD_OPT_PGrid optGrid;
        string filePath;
        /// <summary>
        /// Holds the lines of the last read file; BuildOptTree and Load_OptList overwrite it, and
        /// OPT_FilterIOBoard reads it, so it must be filled before filtering.
        /// </summary>
        string[] optLines;
        /// <summary>
        /// Set only when BuildOptTree or Load_OptList meet a missing or empty file; Save_OptList
        /// leaves it unchanged on failure.
        /// </summary>
        public string ErrorStr;
        /// <summary>
        /// Set by the constructor, then replaced in BuildOptTree; it drives index remapping and the
        /// saved header.
        /// </summary>
        int workingAxis;


        public PSDoptLoadOptParFile(string filepath, PSD_OPT_PGrid grid,int workingaxis)
        {
            optGrid = grid;
            filePath = filepath;
            workingAxis = workingaxis;
        }

        /// <summary>
        /// builds and populates the PSD_OPT_PGrid
        /// </summary>
        /// <param name="headLine">Root text</param>
        /// <param name="actstatus">instance of PSD_OPT_Status to be filled</param>
        public bool BuildOptTree(string headLine, PSD_OPT_Status actstatus)
        {
            if (!File.Exists(filePath))
            { ErrorStr = "File not found: " + filePath; return false; }
            // The status axis overrides the constructor value so IDX_UseWorkingAxis maps indexes
            // for the currently active axis.
            workingAxis = actstatus.WorkingAxis;
            this.optLines = File.ReadAllLines(filePath, Encoding.Default);
            int c = optLines.Length;
            if (c < 1)
            { ErrorStr = "File has no content: " + filePath; return false; }
            // Filtering must follow the read because it works on the optLines field; its result
            // replaces that field, so interpretation sees only kept sections.
            optLines = OPT_FilterIOBoard(actstatus.DeviceState.PSD_HasIOBoard1,actstatus.DeviceState.PSD_HasIOBoard2);
            // Clearing first keeps entries from an earlier build out of the grid; the root's id -1
            // is where Save_OptList later starts enumerating.
            optGrid.Clear();
            optGrid.AddCategory(-1, headLine +"  Axis " + workingAxis.ToString(), "");
            foreach (string line in optLines)
            {
                DO_InterpretOptLine(line);
            }
            // Device values are pulled only after every property line has been added.
            optGrid.OPT_RefreshAllValuesFromPSD();
            optGrid.BorderStyle = BorderStyle.Fixed3D;
            optGrid.LabelColumnWidthRatio = 0.75;
            return true;
        }

        /// <summary>
        /// removes option entries for boards that are not found in the PSD device system
        /// </summary>
        string[] OPT_FilterIOBoard(bool hasIOB1, bool hasIOB2)
        {
            StringBuilder sb = new StringBuilder();
            // Starting true keeps any lines before the first #CAT.
            bool useIobEntry = true;
            string iobKeyWord = "#CAT OPTION IO";
            foreach (string line in optLines)
            {
                // Matching is case-insensitive through ToUpper; a bare "IO" header with neither "
                // 1" nor " 2" leaves the previous keep state unchanged.
                if (line.ToUpper().StartsWith(iobKeyWord))
                {
                    if (line.ToUpper().StartsWith(iobKeyWord + " 1"))
                    { useIobEntry = hasIOB1; }
                    if (line.ToUpper().StartsWith(iobKeyWord + " 2"))
                    { useIobEntry = hasIOB2; }
                }
                else
                {
                    // Any other category ends a skipped IO section, so skipping lasts only until
                    // the next #CAT line.
                    if (line.ToUpper().StartsWith("#CAT")) { useIobEntry = true; }
                }

                if (useIobEntry)
                {
                    sb.AppendLine(line);
                }
            }
            // Splitting on each character of a two-character newline leaves empty strings between
            // them; DO_InterpretOptLine discards empty lines.
            return sb.ToString().Split(Environment.NewLine.ToCharArray());
        }

        /// <summary>
        /// interprets a line from the loaded OPT file
        /// </summary>
        /// <param name="line"></param>
        void DO_InterpretOptLine(string line)
        {
            string cl = line.Trim();
            if (cl == String.Empty) return;
            if (cl.StartsWith("//")) return;
            int ci = cl.IndexOf("//");
            // remove comments
            if (ci > 1) { cl = cl.Substring(0, ci).Trim(); }

            // Lines not starting with # are ignored, as are # lines neither handler accepts.
            if (cl.StartsWith("#"))
            {
                if (DO_AddCategory(cl)) return;
                if (DO_AddParameter(cl)) return;
            }
        }
        /// <summary>
        /// add a category level, format #CAT HIERARCHY;ID;REMARK
        /// </summary>
        bool DO_AddCategory(string line)
        {
            if (!line.ToUpper().StartsWith("#CAT")) return false;
            string s = line.Substring(4);
            s = s.Trim();
            string[] sa = s.Split(';');
            // Malformed lines still return true, so they are consumed without adding anything.
            // Example: "#CAT Motion;3;limits" adds id 3, name "Motion", remark "limits".
            if (sa.Count() < 3)  return true;
            int id = PSD_core.Str2Int(sa[1]);
            optGrid.AddCategory(id, sa[0], sa[2]);
            return true;
        }

        int IDX_UseWorkingAxis(int idx)
        {
            // Examples: 12300 becomes 16396 on axis 2 and 20492 on any other axis except 1; 24600
            // becomes 26648 on axis 2 and 28696 otherwise. Indexes from 16384 to 24575 and above
            // 26623 stay unchanged.
            if (workingAxis == 1) return idx;
            // return shared remote indexes
            if (idx <= 12287) return idx;
            // return specific to working axis
            if ((idx >= 12288) && (idx <= 16383))
            {
                if (workingAxis == 2) return idx + 4096;
                return idx + 8192;
            }
            if ((idx >= 24576) && (idx <= 26623))
            {
                if (workingAxis == 2) return idx + 2048;
                return idx + 4096;
            }

            return idx;
        }
        /// <summary>
        /// add a parameter to a category level format
        /// #PAR NAME;IDX.SUBIDX;value;remark
        /// </summary>
        /// <param name="line"></param>
        bool DO_AddParameter(string line)
        {
            if (!line.ToUpper().StartsWith("#PAR")) return false;
            string s = line.Substring(4);
            s = s.Trim();
            string[] sa = s.Split(';');
            // The code reads sa[1] as index, sa[2] as subindex and sa[3] as the fourth argument;
            // Save_OptList writes "name;idx;sidx;value;;", so sa[3] is the value there.
            if (sa.Count() < 4) return true;
            int cidx, sidx;
            // Only the index is remapped for the axis; the subindex passes through unchanged.
            cidx = IDX_UseWorkingAxis(PSD_core.Str2Int(sa[1]));
            sidx = PSD_core.Str2Int(sa[2]);
            optGrid.AddProperty(cidx, sidx, sa[0], sa[3]);

            return true;
        }

        /// <summary>
        /// save the current values of PSD_OPT_PGrid to the file path
        /// </summary>
        public bool Save_OptList()
        {
            try
            {
                List<string> lines = new List<string>();
                lines.Add(@"// --------");
                // The header is written as // lines so both interpreters skip it.
                lines.Add(string.Format("// Saved {0} on {1} from {2}{3}", DateTime.Now.ToString(), Environment.MachineName, Environment.UserDomainName, Environment.UserName));
                lines.Add(string.Format("//  Lib Version: {0}", PSD_core.DLL_GUILIB_GetVersion));
                lines.Add(string.Format("//  FileName:    {0}", Path.GetFileName(filePath)));
                lines.Add(string.Format("//  WorkingAxis: {0}", workingAxis));
                lines.Add(string.Format("//  ", ""));
                lines.Add(@"// --------");
                lines.Add(@"//  format description");
                lines.Add(@"// #CAT name; id;remark");
                lines.Add(@"// #PAR name; idx.sidx; value; remark");
                lines.Add(@"// --------");
                lines.Add("");

                PropertyEnumerator e = optGrid.FindProperty(-1);
                // MoveNext steps past the root, so the axis heading is not written.
                e = e.MoveNext();
                while (e.Property != null)
                {
                    // Ids above 2000 are treated as parameters, all others as categories.
                    if (e.Property.Id > 2000)
                    {
                        // parameter
                        string pdn = e.Property.DisplayName;
                        string[] pdna = pdn.Split(' ');
                        // Example: "8192.3 Speed limit" gives the line "#PAR Speed
                        // limit;8192;3;value;;". A name of only one word after the index yields
                        // two tokens and is skipped.
                        if (pdna.Count() > 2)
                        {
                            string sidx = pdna[0].Replace('.', ';');
                            string name = pdn.Substring(pdna[0].Length).Trim();
                            string value = e.Property.Value.DisplayString.Trim();
                            lines.Add(string.Format("#PAR {0};{1};{2};;", name, sidx, value));
                        }
                    }
                    else
                    {
                        // The empty remark plus trailing semicolon gives four fields, enough for
                        // DO_AddCategory.
                        lines.Add(string.Format("#CAT {0};{1};{2};",e.Property.DisplayName, e.Property.Id, ""));
                    }
                    e = e.MoveNext();
                }
                File.WriteAllLines(filePath, lines);
            }
            catch(Exception ex)
            {
                // Any exception, including a failed write, is only logged; ErrorStr is not set.
                Debug.WriteLine(ex.Message);
                return false;
            }

            return true;
        }
        public bool Load_OptList(PSD_OPT_Status actualStatus)
        {
            if (!File.Exists(filePath))
            { ErrorStr = "File not found: " + filePath; return false; }
            // Unlike BuildOptTree, no IO-board filtering, grid change or axis remapping is
            // applied.
            this.optLines = File.ReadAllLines(filePath, Encoding.Default);
            int c = optLines.Length;
            if (c < 1)
            { ErrorStr = "File has no content: " + filePath; return false; }

                foreach (string line in optLines)
                {
                    LO_InterpretLine(line, actualStatus);
                }

            return true;
        }
        void LO_InterpretLine(string line, PSD_OPT_Status actualStatus)
        {
            string cl = line.Trim();
            if (cl == String.Empty) return;
            if (cl.StartsWith("//")) return;
            int ci = cl.IndexOf("//");
            // remove comments
            if (ci > 1) { cl = cl.Substring(0, ci).Trim(); }

            // This match is case-sensitive, unlike DO_AddParameter's uppercase comparison.
            if (cl.StartsWith("#PAR"))
            {
                // The prefix is not removed, so sa[0] is "#PAR name".
                string[] sa = cl.Trim().Split(';');
                if (sa.Count() < 4) return;
                int cidx, sidx;
                cidx = PSD_core.Str2Int(sa[1]);
                sidx = PSD_core.Str2Int(sa[2]);
                // Example: index 8192 and subindex 3 give key 8192003.
                int keyindex = cidx * 1000 + sidx;
                string propName = sa[0];
                string value = sa[3];
                try
                {
                    // Removing an existing key first lets a later line replace an earlier one
                    // instead of Add throwing on a duplicate.
                    if(actualStatus.OnlWrOptRequest.ContainsKey(keyindex))
                    {
                        actualStatus.OnlWrOptRequest.Remove(keyindex);
                    }
                    actualStatus.OnlWrOptRequest.Add(keyindex, value);
                    Debug.WriteLine(string.Format("add{0} = {1}", keyindex, value));
                }
                catch (Exception ex) { Debug.WriteLine(ex.Message); }
            }
        }
    }





}
