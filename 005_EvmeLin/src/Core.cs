/*
 * Ties the main form to the scope and channel views and loads measurement data into them. At
 * startup it tries, in order, the file named by the first command-line argument, the last opened
 * file stored in the settings, and a text resource built into the program. Every source goes
 * through LoadFromStringArray, which routes each line by its prefix to the META, SCOPE, TRIGGER or
 * channel parsers and then has the scope view apply the result. TriggerData keeps the ScopeData
 * parsed before it, so the SCOPE line has to precede TRIGGER. The remaining methods are form
 * helpers for the caption, modifier keys, screenshots and colour choice.
 */
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace EvmeLin
{
    public class Core
    {
        frmMain theMainForm;
        ucScope theScopeView;
        ucChView theChView;

        public ucScope TheScopeView { get { return theScopeView; } }
        public ucChView TheChView { get { return theChView; } }
        char csvlimiter;
        string Filename;

        MetaData metaData;
        ScopeData scopeData;
        TriggerData triggerData;

        public MetaData MetaData { get { return metaData; } }
        public ScopeData ScopeData { get { return scopeData; } }
        public TriggerData TriggerData { get { return triggerData; } }

        string[] args;

        /// <summary>
        /// The views are created before any loading because channel import writes into the scope
        /// view's channels and reports to the channel view.
        /// </summary>
        public Core(frmMain frm, string[] argS)
        {
            this.theMainForm = frm;
            //assign user controls
            theScopeView = new ucScope(frm.ScMain.Panel1, this);
            theChView = new ucChView(frm.ScMain.Panel2, this);

            //backup the static cmd arguments
            this.args = argS;

            //load files
            //1. cmd argument
            if (args.Length > 0) { this.Filename = args[0]; }
            // With no argument Filename is null, and File.Exists returns false for null, so
            // control falls through to the saved file and then to the default data.
            if (File.Exists(Filename))
            {
                LoadfromFile(Filename);
            }
            else
            {
                //2. last saved file
                if (LoadLastOpenedFile())
                {
                    UpdateCaption(true);
                    return;
                }
                //3. default data loading
                Load_DefaultData();
            }
            UpdateCaption(true);


            // Debug.WriteLine only emits in debug builds, so this logs the OS name during
            // development.
            Debug.WriteLine(OsFromRegistry());
        }

        private bool LoadLastOpenedFile()
        {
            string filename = Properties.Settings.Default.LastFileName;
            if(File.Exists(filename))
            {
                LoadfromFile(filename);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sets Filename to a placeholder so that the caption shows it. Lines are split by turning
        /// CRLF into '@', so an '@' inside the resource text would also end a line. Parse errors
        /// are caught and logged, which leaves any lines loaded before the error in place.
        /// </summary>
        private void Load_DefaultData()
        {
            this.Filename = "DefaultData";
            string text =    Properties.Resources.DefaultMeasure;
            string[] sx = text.Replace("\r\n","@").Split('@');
            try
            {
                LoadFromStringArray(sx);
            }
            catch (Exception exe)
            {
                Debug.WriteLine(exe.Message);

            }
        }

        /// <summary>
        /// ask user to open a csv file
        /// </summary>
        public void OpenMeasurementFile()
        {
            OpenFileDialog odlg = new OpenFileDialog();
            odlg.Title = "Open LANRAVO measurement file";
            odlg.Filter = "scope measure files (*.measure)|*.measure|All files (*.*)|*.*";
            // The dialog opens in the folder of the file loaded last.
            odlg.InitialDirectory = Path.GetDirectoryName(this.Filename);
            if (odlg.ShowDialog() == DialogResult.OK)
            {
                // The path is stored for the next start only when the file exists; parse errors
                // raised inside LoadfromFile are not caught here.
                if (LoadfromFile(odlg.FileName))
                {
                    Properties.Settings.Default.LastFileName = odlg.FileName;
                    Properties.Settings.Default.Save();
                }
                UpdateCaption(true);
            }
        }

        /// <summary>
        /// The caption reads 'Product vVersion', followed by two spaces and the current path when
        /// withfile is true.
        /// </summary>
        public void UpdateCaption(bool withfile)
        {
            theMainForm.Text = string.Format("{0} v{1}", Application.ProductName, Application.ProductVersion);
            if (withfile)
            {

                theMainForm.Text = string.Format("{0}  {1}", theMainForm.Text, Filename);
            }
        }

        /// <summary>
        /// The checks compare for exact equality, so with Shift and Ctrl both held none of the
        /// single-key checks match.
        /// </summary>
        public bool IsShiftKEY
        {
            get { return (Control.ModifierKeys == Keys.Shift); }
        }

        public bool IsCtrlKEY
        {
            get { return (Control.ModifierKeys == Keys.Control); }
        }
        public bool IsAltKEY
        {
            get { return (Control.ModifierKeys == Keys.Alt); }
        }

        public bool IsCtrlAltKEY
        {
            get { return (Control.ModifierKeys == (Keys.Control | Keys.Alt)); }
        }

        /// <summary>
        /// Copies the screen pixels within the form's bounds, so windows overlapping the form
        /// appear in the image too, then puts the bitmap on the clipboard.
        /// </summary>
        public void FRM_MakeScreenShot()
        {
            Bitmap screenshot = new Bitmap(this.theMainForm.Width, this.theMainForm.Height);
            Graphics gg = Graphics.FromImage(screenshot);
            gg.CopyFromScreen(theMainForm.Location, new Point(0, 0), theMainForm.Size);
            System.Windows.Forms.Clipboard.SetImage(screenshot);
        }

        public bool LoadfromFile(string filepath)
        {
            if (File.Exists(filepath))
            {
                // The caption and the next Open dialog show the file loaded last.
                this.Filename = filepath;
                LoadFromStringArray(File.ReadAllLines(filepath));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Fixes the delimiter to ';' before parsing. Lines are processed in order, and each META,
        /// SCOPE or TRIGGER line replaces the previous object, so the last one wins. SetScopeData
        /// runs once after all lines are read.
        /// </summary>
        public void LoadFromStringArray(string[] sx)
        {
            this.csvlimiter = ';';
            foreach (string line in sx)
            {
                CSV_InterpretLine(line);
            }
            TheScopeView.SetScopeData();
        }



        /// <summary>
        /// Matching is by prefix only, so a line starting with 'CH1' followed by more digits also
        /// goes to channel 1, where CSV_ImportData checks the channel number field again. Lines
        /// with any other prefix are ignored.
        /// </summary>
        private void CSV_InterpretLine( string line)
        {
            if (line.StartsWith("META"))
            {
                metaData = new MetaData(line, csvlimiter);
            }
            else
            if (line.StartsWith("SCOPE"))
            {
                scopeData = new ScopeData(line, csvlimiter);
            }
            else
            if (line.StartsWith("TRIGGER"))
            {
                triggerData = new TriggerData(line, csvlimiter, scopeData);
            }
            else
            if (line.StartsWith("CH1"))
            {
                CHx_ImportData(1, line);
            }
            else
            if (line.StartsWith("CH2"))
            {
                CHx_ImportData(2, line);
            }
            else
            if (line.StartsWith("CH3"))
            {
                CHx_ImportData(3, line);
            }
            else
            if (line.StartsWith("CH4"))
            {
                CHx_ImportData(4, line);
            }
        }

        private void CHx_ImportData(int chno, string line)
        {
            // The import result is passed to the channel view together with the channel number.
            bool v = theScopeView.CHx(chno).CSV_ImportData(csvlimiter, line);
            theChView.GUI_ShowCHx(chno, v);
        }

        /// <summary>
        /// Custom colours are disabled, and cancelling returns initialColor unchanged.
        /// </summary>
        public Color SelectColor(string caption, Color initialColor)
        {
            ColorDialog cdlg = new ColorDialog();

            cdlg.AllowFullOpen = false;
            cdlg.ShowHelp = true;
            cdlg.Color = initialColor;
            cdlg.SolidColorOnly = true;

            if (cdlg.ShowDialog() == DialogResult.OK)
            {

                return cdlg.Color;
            }
            else
                return initialColor;
        }

        /// <summary>
        /// Registry.GetValue returns null when the key is missing, which makes ToString throw; that
        /// error and access errors are caught and give an empty string.
        /// </summary>
        public string OsFromRegistry()
        {
            string n;
            try
            {
                n = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion",
                                      "ProductName",
                                      "").ToString();
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
                n = "";
            }
            return n;
        }
    }
}
