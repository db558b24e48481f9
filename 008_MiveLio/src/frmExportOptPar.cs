/*
 * Exports or imports per-axis parameters between the device behind theCore.theIPC and a text file,
 * driven by the parameter list in Advanced.optlist. The constructor reads the order code, firmware
 * version and axis count from the device. It then enables only the menu items for axes that exist
 * and hides whichever of the import or export buttons the chosen mode does not use. Export walks
 * the list, reads each qualifying #par entry into sbexport and then offers to save it. Import
 * reads a chosen file and writes each qualifying #par value back. Both paths map axis-1 indices to
 * the chosen axis through IndexAx.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace MiveLio
{
    public partial class frmExportOptPar : Form
    {
        private Core theCore;
        /// <summary>
        /// Read once in the constructor. Comment and #cat lines are copied into exports as-is, and
        /// #par lines decide which device entries are read.
        /// </summary>
        private string[] theAdvancedOptList;
        string filepath;

        private string OrderCode;
        private string FW_Version;
        private int AxisCnt;
        /// <summary>
        /// Rebuilt by each StartExport. EX_AppendREM and EX_DO_Line append to it, and SaveAs writes
        /// its whole content.
        /// </summary>
        StringBuilder sbexport;

        /// <summary>
        /// export true sets up export mode; false sets up import mode. The parameter list is read
        /// in both modes, and a missing file throws before the form is usable.
        /// </summary>
        public frmExportOptPar(Core theCore, bool export )
        {
            InitializeComponent();
            this.theCore = theCore;

            filepath = Path.Combine(theCore.PATH_DB,"OptTree" , "Advanced.optlist");
            theAdvancedOptList = File.ReadAllLines( filepath );

            if (export)
            {
                this.Text = "Export optimization params from axis ax to file";
                lbxLog.Items.Clear();
                lbxLog.Items.Add(   string.Format( " Using parameter list: {0}" , filepath ) );

                theCore.theIPC.IPC_DoCmd("RO", 0x1009, 0, "");
                OrderCode = theCore.theIPC.CurrCMD.ANSWER;
                GUI_LogAdd(            string.Format( " OrderCode:  {0}" , OrderCode ) );
                theCore.theIPC.IPC_DoCmd("RO", 0x100A, 0, "");
                FW_Version= theCore.theIPC.CurrCMD.ANSWER;
                GUI_LogAdd(        string.Format( " FW_Version: {0}" , FW_Version ) );

                // AXIS COUNT
                theCore.theIPC.IPC_DoCmd("RO", 0x2040, 7, "");
                // int.Parse throws if the device answer is not a plain decimal integer.
                AxisCnt = int.Parse(theCore.theIPC.CurrCMD.ANSWER);
                GUI_LogAdd(     string.Format( " Axis_count: {0}", AxisCnt  ) );

                // Example: an axis count of 2 enables A1 and A2 and leaves A3 disabled.
                StartExportA1.Enabled = AxisCnt > 0;
                StartExportA2.Enabled = AxisCnt > 1;
                StartExportA3.Enabled = AxisCnt > 2;
                
                btnStartImport.Visible = false;
            }
            else
            {
                this.Text = "Import optimization params from to file axis ax";


                theCore.theIPC.IPC_DoCmd("RO", 0x1009, 0, "");
                OrderCode = theCore.theIPC.CurrCMD.ANSWER;
                GUI_LogAdd(            string.Format( " OrderCode:  {0}" , OrderCode ) );
                theCore.theIPC.IPC_DoCmd("RO", 0x100A, 0, "");
                FW_Version= theCore.theIPC.CurrCMD.ANSWER;
                GUI_LogAdd(        string.Format( " FW_Version: {0}" , FW_Version ) );

                // AXIS COUNT
                theCore.theIPC.IPC_DoCmd("RO", 0x2040, 7, "");
                AxisCnt = int.Parse(theCore.theIPC.CurrCMD.ANSWER);
                GUI_LogAdd(        string.Format( " Axis_count: {0}" , AxisCnt ) );

                StartImportA1.Enabled = AxisCnt > 0;
                StartImportA2.Enabled = AxisCnt > 1;
                StartImportA3.Enabled = AxisCnt > 2;

                btnStartExport.Visible = false;

            }
        }

        private void GUI_LogAdd(string s)
        {
            lbxLog.Items.Add( s );
        }

        private void GUI_LogSetToLast()
        {
            // Selecting the last item scrolls the log to the newest entry.
            lbxLog.SelectedIndex = lbxLog.Items.Count-1;
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private string DT_Now
        {
            // Timestamp from year down to seconds, used in both the export header and the default
            // file name.
            get { return DateTime.Now.ToString( "yyyyMMdd_HHmmss" ); }
        }

        private void EX_DO_Line( string line, int ax)
        {
            // Blank lines are dropped rather than copied into the export.
            if ( string.IsNullOrEmpty(line) ) return;

            if( line.ToLower().StartsWith( "//" ) )
            {
                sbexport.AppendLine( line );
                return;
            }

            if (line.ToLower().StartsWith("#cat"))
            {
                sbexport.AppendLine(line);
                return;
            }

            // Expects name;index;subindex with both numbers in hex. A line with fewer fields
            // throws an IndexOutOfRangeException.
            if(line.ToLower().StartsWith( "#par" ) )
            {
                string[] p = line.Split( ';' );
                string name = p[0].Trim();
                int  index  = ToInt( p[1].Trim() );
                int  sub    = ToInt( p[2].Trim() );
                // Indices at or below 0x1000 are silently left out of the export.
                if(index > 0x1000)
                {

                    theCore.theIPC.IPC_DoCmd("RO", IndexAx(index, ax ), sub, "");
                    string rd               = theCore.theIPC.CurrCMD.ANSWER;
                    GUI_LogAdd( theCore.theIPC.CurrCMD.CMD_LastRdCmd );

                    // Writes name;INDEX;SS;value; with a trailing separator. For example, a name
                    // of NAME, index 0x3010, subindex 1 and answer 500 give "NAME;3010;01;500;".
                    // Because the name keeps its #par prefix, IMP_DO_Line recognises the line on
                    // import.
                    sbexport.AppendLine( string.Format("{1}{0}{2}{0}{3}{0}{4}{0}" , ';', name, index.ToString("X"), sub.ToString("X2"), rd ) );
                }
            }
        }
        void EX_AppendREM( string s )
        {
            sbexport.AppendLine( string.Format( "// {0}" , s ) );
        }
        int ToInt( string hex )
        {
            // Parses base-16 text and throws a FormatException on non-hex input.
            return Convert.ToInt32(hex, 16);
        }
        private void StartExportA1_Click(object sender, EventArgs e)
        {
            StartExport(1);
        }

        private void StartExportA3_Click(object sender, EventArgs e)
        {
            StartExport(3);
        }

        private void StartExportA2_Click(object sender, EventArgs e)
        {
            StartExport(2);
        }

        void StartExport(int ax)
        {
            sbexport = new StringBuilder();

            EX_AppendREM( string.Format("META OptParExport {0}" , DT_Now ));
            EX_AppendREM( string.Format("  USER {0} Domain {1} Machine {2}" , Environment.UserName,  Environment.UserDomainName  , Environment.MachineName ));
            EX_AppendREM( string.Format("  Ordercode  {0}" , OrderCode  ));
            EX_AppendREM( string.Format("  FW_Version {0}" , FW_Version ));
            EX_AppendREM( string.Format("  Axis       {0}" , ax         ));

            // Starting at 1 with a maximum of Length+1 lets one increment per line land exactly on
            // Maximum.
            pBar.Maximum = theAdvancedOptList.Length+1;
            pBar.Value = 1;

            foreach(string s in theAdvancedOptList)
            {
                EX_DO_Line( s , ax );
                pBar.Value++;
                // The loop runs on the UI thread, so Update forces the progress bar to repaint
                // between device calls.
                Update();
            }

            SaveAs( ax );

        }

        void SaveAs(int ax)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();

            saveFileDialog1.FileName = string.Format( "EXPORT_A{0}_{1}.optparex" , ax, DT_Now );

            saveFileDialog1.DefaultExt = ".optparex";
            saveFileDialog1.Filter = "csv files (*.optparex)|*.optparex|All files (*.*)|*.*";
            saveFileDialog1.Title = "Save export to ..";

            // Cancelling the dialog keeps the form open and discards nothing from sbexport until
            // the next export rebuilds it.
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                File.WriteAllText(saveFileDialog1.FileName, sbexport.ToString() );

                Close();
            }

        }

        private void StartImportA1_Click(object sender, EventArgs e)
        {
            StartImport(1);
        }

        private void StartImportA2_Click(object sender, EventArgs e)
        {
            StartImport(2);
        }

        private void StartImportA3_Click(object sender, EventArgs e)
        {
            StartImport(3);
        }
        void StartImport( int ax )
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            openFileDialog1.DefaultExt = ".optparex";
            openFileDialog1.Filter = "csv files (*.optparex)|*.optparex|All files (*.*)|*.*";
            openFileDialog1.Title = "Open import file from ..";

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                Import( openFileDialog1.FileName , ax);

            }

        }

        void Import(string filepath, int ax)
        {

            // The whole file is read first so its line count can size the progress bar.
            string[] lines = File.ReadAllLines(filepath);

            GUI_LogAdd( string.Format( " IMPORT to axis {0} from {1}" ,  ax , filepath));


            pBar.Maximum = lines.Length+1;
            pBar.Value = 1;

            foreach(string s in lines)
            {
                IMP_DO_Line( s , ax );

                pBar.Value++;
                Update();
            }

            GUI_LogSetToLast();
        }

        void IMP_DO_Line( string line , int ax )
        {
            if (string.IsNullOrEmpty(line)) return;

            // Comment and category lines carry no values, so they are skipped on import.
            if (line.ToLower().StartsWith("//"))
            {
                return;
            }

            if (line.ToLower().StartsWith("#cat"))
            {
                return;
            }

            if (line.ToLower().StartsWith("#par"))
            {
                string[] p = line.Split(';');
                string name = p[0].Trim();
                int index = ToInt( p[1].Trim());
                int sub = ToInt(p[2].Trim());
                // The value is taken untrimmed and sent exactly as written in the file. Because an
                // export line ends with a separator, this field holds the read value.
                string value = p[3];


                if (index > 0x1000)
                {

                    // Writes to the index remapped for the target axis, so a file exported from
                    // one axis can be written to another.
                    theCore.theIPC.IPC_DoCmd("WO", IndexAx(index, ax ), sub, value );
                    string s = theCore.theIPC.CurrCMD.ANSWER;
                    GUI_LogAdd( theCore.theIPC.CurrCMD.CMD_LastWrCmd );
                    return;
                }
            }


        }

        /// <summary>
        /// Maps an axis-1 index to the chosen axis. For axis 2, 0x3010 becomes 0x4010 and 0x6040
        /// becomes 0x6840; for axis 3 they become 0x5010 and 0x7040. Indices outside those two
        /// ranges, and any axis other than 2 or 3, come back unchanged.
        /// </summary>
        int IndexAx(int index, int ax)
        {

            if (ax == 1)
            {
                return index;
            }

            if (ax == 2)
            {
                if ((index >= 0x3000) && (index <= 0x3FFF)) return index + 0x1000;
                if ((index >= 0x6000) && (index <= 0x67ff)) return index + 0x800;
            }
            if (ax == 3)
            {
                if ((index >= 0x3000) && (index <= 0x3FFF)) return index + 0x2000;
                if ((index >= 0x6000) && (index <= 0x67ff)) return index + 0x1000;
            }

            return index;
        }
    }
}
