/*
 * Shows a dialog in which the user browses, filters and picks a drive motor, or creates or edits
 * one, depending on the mode given to the constructor. In the wizard mode the constructor reads
 * rotative and linear motors from two CSV files into in-memory lists. If a password-protected
 * archive exists, it first unpacks those CSVs with 7z.exe into the temp folder. In the customer
 * wizard mode it reads .PsdMotor files from the customer motor folder and its direct subfolders
 * instead. The Load event starts a timer, and its tick builds the tree or prepares the create or
 * edit layout, so this work runs after the form is shown. Selecting a node loads the motor into
 * the property grid, and the select button closes the dialog with OK so callers can read
 * SelectedMotor, RotMotor or LinMotor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace DorveRel
{

    /// <summary>
    /// The caller constructs the dialog with a mode and a device, may call MOTOR_SetEditMotor,
    /// shows it, and reads the resulting motor after DialogResult.OK. Setup is split between the
    /// constructor, which loads the motor sources, and the first timer tick, which builds the
    /// visible tree or grid.
    /// </summary>
    public class PSDgui_MotManager : Form
    {


        /// <summary>
        /// The mode decides which source loader the constructor runs and which of the three
        /// timer-driven setups succeeds: the tree for either wizard, the blank motors for create,
        /// or the grid for edit.
        /// </summary>
        public enum eMotorManagerMode
        {
            /// <summary>
            /// intended for PSD-Wizard. Using motor list for comparing servo and motors
            /// </summary>
            WizardMotorSelector = 0,
            /// <summary>
            /// intended for the motor-designer to create and edit a new motor
            /// </summary>
            CreateAndEditNewMotor = 1,
            /// <summary>
            /// intended for the service-editor to anly edit a motor
            /// </summary>
            EditMotor = 2,
            /// <summary>
            /// special designed dialog Mode for customer motors
            /// </summary>
            WizardCustomerMotorSelector = 10
        }

        /// <summary>
        /// Stored in dlgTimer.Tag so the tick handler knows what to run; the tick handler acts only
        /// on InitDialog.
        /// </summary>
        public enum eTimerMode
        {
            InitDialog = 0,
            Mode1 = 1
        }


        // PSD Device
        private PSD_Device thePSD;



        // current mode of motor manager
        private eMotorManagerMode _mode;
        // the current motor-selected 
        private PSD_Ax_Motor _motor;


        // the rotative motor
        private PSD_Ax_Motor rotMotor;
        // the linear motor
        private PSD_Ax_Motor linMotor;




        /// <summary>
        /// Root nodes of the tree. Their Tag strings "#rot" and "#lin" let the selection handler
        /// recognise a click on a root. They are created by the source initialisers or by
        /// GUI_EditNewMotor, and the list builders detach, empty and re-add them on each rebuild.
        /// </summary>
        private TreeNode tnRotMotors;
        private TreeNode tnLinMotors;

        /// <summary>
        /// File names used both for the entries extracted from the archive and for the CSV files in
        /// the motor database folder.
        /// </summary>
        private const string RotMotors_csv = "RotMotors.csv";
        private const string LinMotors_csv = "LinMotors.csv";

        /// <summary>
        /// The folder paths feed the folder-walking tree loader. The *_csv paths point into the
        /// motor database folder, or into the temp folder once ZIP_UnzipMotorFiles has run.
        /// </summary>
        private string pathRotMotors;
        private string pathRotMotors_csv;
        private string pathLinMotors;
        private string pathLinMotors_csv;

        /// <summary>
        /// When this archive exists it takes precedence, because extracting it redirects both *_csv
        /// paths to the temp folder.
        /// </summary>
        private string pathMotors_zip;


        /// <summary>
        /// Full, unfiltered motor lists read once at construction. Each tree rebuild filters these
        /// lists again without rereading the disk.
        /// </summary>
        private List<PSD_Ax_Motor> theRotMotorList;
        private List<PSD_Ax_Motor> theLinMotorList;

        /// <summary>
        /// Set only by the file-based selection branch, and cleared to an empty string when reading
        /// fails. GUI_LoadMotorPicture() checks that this file exists before looking for a picture.
        /// </summary>
        public string SelectedMotorPath;


        /// <summary>
        /// return the selected motor
        /// </summary>
        public PSD_Ax_Motor SelectedMotor
        {
            get
            {
                return (_motor);
            }
        }


        /// <summary>
        /// return the rotative motor
        /// </summary>
        public PSD_Ax_Motor RotMotor
        {
            get
            {
                return (rotMotor);
            }
        }

        /// <summary>
        /// return the linear motor 
        /// </summary>
        public PSD_Ax_Motor LinMotor
        {
            get
            {
                return (linMotor);
            }
        }


        /// <summary>
        /// return the selected psd device
        /// </summary>
        public PSD_Device ThePSD
        {
            get
            {
                return (thePSD);
            }
        }




        /// <summary>
        /// Counts of the full lists, shown in the filter tooltip next to the filtered counts.
        /// </summary>
        private int ROT_MotorsCount
        {
            get
            {
                return (theRotMotorList.Count());
            }
        }


        private int LIN_MotorsCount
        {
            get
            {
                return (theLinMotorList.Count());
            }
        }
        /// <summary>
        /// Stores the clone returned by CloneMotor in the slot that matches the motor's type flags,
        /// and sets both slots if both flags are set. Call it before the Load timer fires, because
        /// GUI_EditMotor picks the grid page from whichever slot is non-null. A motor flagged as
        /// neither type leaves both slots unchanged.
        /// </summary>
        public void MOTOR_SetEditMotor(PSD_Ax_Motor motortoedit)
        {

            if (motortoedit.MotorTypeIsLinear)
            {
                linMotor = motortoedit.CloneMotor();
            }

            if (motortoedit.MotorTypeIsRotative)
            {
                rotMotor = motortoedit.CloneMotor();
            }

        }

        /// <summary>
        /// Each MODE_ flag compares _mode, which only the constructor assigns. MODE_EDIT_ALL
        /// combines the two editing modes.
        /// </summary>
        public bool MODE_SelectMotorWizard
        {
            get
            {
                return (_mode == eMotorManagerMode.WizardMotorSelector);
            }

        }


        public bool MODE_SelectCustomerMotorWizard
        {
            get
            {
                return (_mode == eMotorManagerMode.WizardCustomerMotorSelector);
            }

        }

        public bool MODE_EditNewMotor
        {
            get
            {
                return (_mode == eMotorManagerMode.CreateAndEditNewMotor);
            }

        }

        public bool MODE_EditMotor
        {
            get
            {
                return (_mode == eMotorManagerMode.EditMotor);
            }

        }

        public bool MODE_EDIT_ALL
        {
            get
            {

                return ((MODE_EditMotor) || (MODE_EditNewMotor));

            }
        }

        /// <summary>
        /// True when tree nodes carry PSD_Ax_Motor objects in their Tag, as in list- and CSV-built
        /// trees. False when they carry file paths, as in the folder-walking tree.
        /// GUI_Motorselected uses it to decide how to read the selected node.
        /// </summary>
        private bool MODE_is_V2;


        private ToolStrip tsTop;
        private StatusStrip ssBottom;
        private SplitContainer scMotorManager;
        private TreeView tvMotor;
        private ToolStripDropDownButton btnAction;
        private ToolStripMenuItem btnImportNewMotor;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem closeToolStripMenuItem;
        private ToolStripDropDownButton btnView;
        private ToolStripMenuItem rotativeMotorsToolStripMenuItem;
        private ToolStripMenuItem linearMotorsToolStripMenuItem;
        private ToolStripMenuItem asynchronMotorsToolStripMenuItem;
        private ToolStripMenuItem importFromC3MotorDatabaseToolStripMenuItem;
        private Panel panel1;
        private TabControl tabControl1;
        public TabPage tpMotorInfo;
        private Button btnSelectMotor;

        private ToolStrip tsFilter;
        private ToolStripButton btnFilter;
        private ContextMenuStrip cmMotor;
        private ToolStripMenuItem cmAddModifiedMotorToDatabase;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem cmImportNewMotor;
        private ToolStripMenuItem cmDeleteSelectedMotor;
        private ToolStripMenuItem cmExportSelectedMotor;
        private Button btnCancel;

        /// <summary>
        /// The filter dialog is built once in the constructor and reused. Its checkboxes decide
        /// which roots the builders fill, and its FilterMotor decides for each motor.
        /// </summary>
        public PSDgui_MotFilter MotorFilter;
        private PSD_MotorStatistik motStatistik;
        /// <summary>
        /// Number of motors that passed the filter in the last rebuild. Reset at the start of each
        /// list build and shown in the filter tooltip.
        /// </summary>
        private int FilteredRotMotors;
        private int FilteredLinMotors;
        private SplitContainer scMotGrid;
        public PSDgui_MotGrid theGrid;
        private Timer dlgTimer;
        private ToolStripLabel lblStatus;

        private IContainer components = null;

        /// <summary>
        /// The order of steps matters. _mode must be set before any MODE_ flag is read, and thePSD
        /// must be set before MotorFilter and the customer loader use it. Exactly one of the two
        /// Init_ methods creates the root nodes and lists, since each returns early outside its own
        /// modes. psd is read for the title only in the two wizard modes.
        /// </summary>
        public PSDgui_MotManager(eMotorManagerMode mode, PSD_Device psd)
        {

            InitializeComponent();
            // init main menu
            _mode = mode;
            // The filter button is hidden by default and shown only in the two wizard modes below.
            btnFilter.Visible = false;

            if (MODE_EditNewMotor)
            {
                this.Text = "PSD Motor: create & edit new motor";
            }

            if (MODE_EditMotor)
            {
                this.Text = "PSD Motor: edit motor settings";
            }
            if (MODE_SelectMotorWizard)
            {
                this.Text = string.Format("PSD motor selection Repository (PSD Feedback: {0} PSD mainsvoltage: {1})", psd.DeviceFeedbackType.ToString(), psd.MainsVoltageSTR);
                btnFilter.Visible = true;
                motStatistik = new PSD_MotorStatistik();
            }

            if (MODE_SelectCustomerMotorWizard)
            {
                this.Text = string.Format("PSD Customer motor selection Repository (PSD Feedback: {0} PSD mainsvoltage: {1})", psd.DeviceFeedbackType.ToString(), psd.MainsVoltageSTR);
                btnFilter.Visible = true;
                motStatistik = new PSD_MotorStatistik();
            }


            theGrid.BackColor = Color.Aqua;

            thePSD = psd;


            // Created after thePSD is assigned because it receives the device.
            MotorFilter = new PSDgui_MotFilter(thePSD);
            MotorFilter.Visible = false;

            Init_MotorSources();
            Init_CustomerMotorSources();
            GUI_ResetStatus();

        }

        /// <summary>
        /// Password switch inserted into the 7-Zip argument string by ZIP_GetArgs.
        /// </summary>
        private string ZIP_pw
        {
            get
            {
                return ("-p:ZIP_PASSWORD_PLACEHOLDER");
            }
        }


        /// <summary>
        /// Builds an extract command in which the quote character passed as {0} wraps each path so
        /// spaces survive. With target C:\Temp\, archive D:\db\Motors.phz and name RotMotors.csv
        /// the result is: e -y &lt;pw&gt; -o"C:\Temp\" "D:\db\Motors.phz" "RotMotors.csv". Here e
        /// extracts without folder structure, -y answers yes to overwrites, and -o sets the output
        /// folder.
        /// </summary>
        private string ZIP_GetArgs(string sourcezipfilepath, string targetpath, string zipfilename)
        {
            var args = string.Format(" e -y {1} -o{0}{2}{0} {0}{3}{0} {0}{4}{0}", '"', ZIP_pw, targetpath, sourcezipfilepath, zipfilename);

            return (args);
        }

        /// <summary>
        /// Runs 7z.exe hidden with the given arguments, waits up to 20 seconds and kills the
        /// process after that. It returns false only when starting, waiting or killing throws. A
        /// timeout or non-zero exit code still returns true, so callers test for the extracted
        /// files with File.Exists.
        /// </summary>
        private bool ZIP_DO_UnZip(string arg)
        {
            // uses 7z.exe from 7-zip at: www.7-zip.org
            System.Diagnostics.ProcessStartInfo procStartInfo = new System.Diagnostics.ProcessStartInfo(PSD_core.PATH_7Zexe(), arg);

            procStartInfo.CreateNoWindow = true;
            procStartInfo.ErrorDialog = true;
            procStartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            bool bok = true;

            try
            {
                // Do the work...
                System.Diagnostics.Process proc = System.Diagnostics.Process.Start(procStartInfo);
                // Wait for it to finish, for a maximum time of 20 seconds..
                if (proc.WaitForExit(20000) == false)
                {
                    proc.Kill();
                }
            }
            catch (Exception exp)
            {
                System.Diagnostics.Debug.WriteLine(exp.Message);
                bok = false;
            }

            return (bok);
        }

        /// <summary>
        /// Redirects both *_csv paths to the temp folder before extracting, so Init_MotorSources
        /// then reads the extracted copies instead of the database-folder files. Each CSV is
        /// extracted by its own 7z run, and neither result is checked here.
        /// </summary>
        private void ZIP_UnzipMotorFiles(string sourcezipfilepath)
        {
            var tmppath = Path.GetTempPath();

            this.pathRotMotors_csv = Path.Combine(tmppath, RotMotors_csv);
            this.pathLinMotors_csv = Path.Combine(tmppath, LinMotors_csv);

            string aRot = ZIP_GetArgs(sourcezipfilepath, tmppath, RotMotors_csv);

            string aLin = ZIP_GetArgs(sourcezipfilepath, tmppath, LinMotors_csv);

            ZIP_DO_UnZip(aRot);
            ZIP_DO_UnZip(aLin);
        }



        /// <summary>
        /// Runs in every mode except the customer wizard. It creates the roots, the database paths
        /// and empty lists, but only the wizard mode then reads motors. With Motors.phz present,
        /// the CSVs come from temp and are deleted after reading, with delete errors ignored.
        /// Without the archive, the database-folder CSVs are read and left in place.
        /// </summary>
        private void Init_MotorSources()
        {
            if (MODE_SelectCustomerMotorWizard) return;

            tnRotMotors = tvMotor.Nodes.Add("Rotative Motors");
            tnRotMotors.Tag = "#rot";
            pathRotMotors_csv = Path.Combine(PSD_core.PATH_DB_MOTOR, RotMotors_csv);
            pathRotMotors = Path.Combine(PSD_core.PATH_DB_MOTOR, "Rotative");

            tnLinMotors = tvMotor.Nodes.Add("Linear Motors");
            tnLinMotors.Tag = "#lin";
            pathLinMotors_csv = Path.Combine(PSD_core.PATH_DB_MOTOR, LinMotors_csv);
            pathLinMotors = Path.Combine(PSD_core.PATH_DB_MOTOR, "Linear");
            pathMotors_zip = Path.Combine(PSD_core.PATH_DB_MOTOR, "Motors.phz");


            theRotMotorList = new List<PSD_Ax_Motor>();
            theLinMotorList = new List<PSD_Ax_Motor>();

            if (MODE_SelectMotorWizard)

            {
                // Records whether the CSVs being read are temp copies that should be deleted
                // afterwards.
                bool bZipMode = false;

                if (File.Exists(pathMotors_zip))
                {

                    ZIP_UnzipMotorFiles(pathMotors_zip);
                    bZipMode = true;
                }


                // A missing CSV leaves its list empty, so the rebuild later hides that root and
                // disables its checkbox.
                if (File.Exists(pathRotMotors_csv))
                {
                    string[] rotMotors = File.ReadAllLines(pathRotMotors_csv);

                    foreach (string csvMotor in rotMotors)
                    {
                        // Each line becomes one motor, and lines for which the import returns null
                        // are skipped.
                        var theMotor = PSD_core.PSD_ImportMotorFromCSV(csvMotor);

                        if (theMotor != null)
                        {
                            theRotMotorList.Add(theMotor);
                        }
                    }

                    if (bZipMode)
                    {
                        try
                        {
                            File.Delete(pathRotMotors_csv);
                        }
                        catch
                        {

                        }
                    }
                }


                if (File.Exists(pathLinMotors_csv))
                {
                    string[] linMotors = File.ReadAllLines(pathLinMotors_csv);
                    foreach (string csvMotor in linMotors)
                    {
                        var theMotor = PSD_core.PSD_ImportMotorFromCSV(csvMotor);

                        if (theMotor != null)
                        {
                            theLinMotorList.Add(theMotor);
                        }
                    }

                    if (bZipMode)
                    {
                        try
                        {
                            File.Delete(pathLinMotors_csv);
                        }
                        catch
                        {

                        }
                    }
                }

                // At this point the tooltip shows the full counts, while the filtered counts are
                // still 0.
                GUI_Build_FilterTooltip();
            }
        }

        /// <summary>
        /// Runs only in customer wizard mode and returns true when it ran, though the constructor
        /// ignores the result. It reads .PsdMotor files from each direct subfolder of the customer
        /// motor path first, then from the path itself. Deeper folder levels are not searched.
        /// </summary>
        private bool Init_CustomerMotorSources()
        {
            if (!MODE_SelectCustomerMotorWizard) return (false);

            tnRotMotors = tvMotor.Nodes.Add("Rotative Customer Motors");
            tnRotMotors.Tag = "#rot";
            tnLinMotors = tvMotor.Nodes.Add("Linear Customer Motors");
            tnLinMotors.Tag = "#lin";


            theRotMotorList = new List<PSD_Ax_Motor>();
            theLinMotorList = new List<PSD_Ax_Motor>();
            {
                var CMfiles = Directory.EnumerateFiles(PSD_core.TheCustomerMotors.Path, "*.PsdMotor");
                var CMfolder = Directory.EnumerateDirectories(PSD_core.TheCustomerMotors.Path);

                foreach (var folder in CMfolder)
                {
                    Console.WriteLine("{0}", folder.ToString());

                    var CMfiles1 = Directory.EnumerateFiles(folder, "*.PsdMotor");

                    foreach (var CMfile in CMfiles1)
                    {
                        CM_AddCustomerMotor(CMfile);
                    }



                }

                foreach (var CMfile in CMfiles)
                {
                    CM_AddCustomerMotor(CMfile);
                }

            }
            return (true);

        }
        /// <summary>
        /// Overwrites CatPath with the name of the folder holding the file. For example,
        /// ...\Customer\VendorA\m1.PsdMotor gives "VendorA", and GUI_PlaceCustomMotorIntoTree
        /// groups motors by that name. A file directly in the customer root gets the root folder's
        /// own name. The motor goes into each list whose type flag it has.
        /// </summary>
        private void CM_AddCustomerMotor(string filepath)
        {
            var theMotor = PSD_core.PSD_ImportMotorFromFile2(filepath, thePSD);

            var CatPath = Path.GetDirectoryName(filepath);

            theMotor.CatPath = Path.GetFileName(CatPath);

            Console.WriteLine("{0} {1}", theMotor.CatPath, theMotor.MotorName);

            if (theMotor.MotorTypeIsRotative)
            {
                theRotMotorList.Add(theMotor);
            }
            if (theMotor.MotorTypeIsLinear)
            {
                theLinMotorList.Add(theMotor);
            }
        }

        /// <summary>
        /// Puts the full and filtered counts on separate lines. For example, 12 rotative and 3
        /// linear motors with 5 and 0 passing show 12, 3, 5 and 0. Any exception is caught so a
        /// tooltip failure does not stop loading.
        /// </summary>
        private void GUI_Build_FilterTooltip()
        {

            try
            {

                btnFilter.ToolTipText = string.Format("Motor filter{0}* rotative motors: {1}{0}* lineare motors: {2}{0}{0}" +
                                        "filtered motors:{0}  rot. motors: {3}{0}  lin. motors: {4}", Environment.NewLine, this.ROT_MotorsCount, this.LIN_MotorsCount, this.FilteredRotMotors, this.FilteredLinMotors);
            }
            catch
            {

            }
        }
        /// <summary>
        /// Defers the tree or grid build to a 100 ms one-shot timer so the form appears before the
        /// synchronous build work starts.
        /// </summary>
        private void PSDguiMotorManager_Load(object sender, EventArgs e)
        {
            TIMER_SetMode(eTimerMode.InitDialog, 100);
        }

        /// <summary>
        /// When the menu is opened from the tree, the "add modified motor" item is disabled. From
        /// any other control the menu is cancelled if no motor is selected, and the item is enabled
        /// otherwise.
        /// </summary>
        private void cmMotor_Opening(object sender, CancelEventArgs e)
        {
            ContextMenuStrip cms = (ContextMenuStrip)sender;

            // vom TreeView aus gesehen, keine Löschverarbeitung
            if (cms.SourceControl == this.tvMotor)
            {
                // Tree view
                this.cmAddModifiedMotorToDatabase.Enabled = false;
            }
            else
            {
                // datagridview
                if (this._motor == null)
                {
                    e.Cancel = true;
                }

                this.cmAddModifiedMotorToDatabase.Enabled = true;

            }

        }




        private void cmImportNewMotor_Click(object sender, EventArgs e)
        {

        }

        private void cmDeleteSelectedMotor_Click(object sender, EventArgs e)
        {

        }

        private void cmExportSelectedMotor_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Writes the sender and the changed item's new value to debug output.
        /// </summary>
        private void pgMotor_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            System.Diagnostics.Debug.WriteLine(s.ToString());
            System.Diagnostics.Debug.WriteLine(e.ChangedItem.Value);
        }

        private void btnImportNewMotor_Click(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// obsolete: not used for motor selection
        /// </summary>
        /// <returns></returns>
        public bool GUI_LoadMotorList_obsolete()
        {
            // Builds the tree straight from disk, preferring each CSV file and otherwise walking
            // the matching motor folder. MODE_is_V2 is set only from the rotative source, and it
            // decides how GUI_Motorselected reads every node's tag. A type whose load returns 0
            // gets its checkbox disabled.
            if (!MODE_SelectMotorWizard) return (false);


            tvMotor.BackColor = Color.Yellow;
            tvMotor.Nodes.Clear();
            GUI_SetStatus("Building motor tree..");

            if (MotorFilter.chkShowRot.Checked)
            {
                MotorFilter.chkShowRot.Enabled = true;
                int motCount = 0;
                if (File.Exists(pathRotMotors_csv))
                {
                    MODE_is_V2 = true;
                    motCount = this.GUI_LoadMotorList_CSV(tnRotMotors, pathRotMotors_csv);
                }
                else
                {
                    MODE_is_V2 = false;
                    motCount = this.GUI_LoadMotorList(tnRotMotors, pathRotMotors);
                }

                if (motCount < 1)
                {
                    tvMotor.Nodes.Remove(tnRotMotors);
                    MotorFilter.chkShowRot.Enabled = false;
                }
            }
            if (MotorFilter.chkShowLin.Checked)
            {
                MotorFilter.chkShowLin.Enabled = true;
                int motCount = 0;
                if (File.Exists(pathLinMotors_csv))
                {
                    motCount = this.GUI_LoadMotorList_CSV(tnLinMotors, pathLinMotors_csv);
                }
                else
                {
                    motCount = this.GUI_LoadMotorList(tnLinMotors, pathLinMotors);
                }

                if (motCount < 1)
                {
                    tvMotor.Nodes.Remove(tnLinMotors);
                    MotorFilter.chkShowLin.Enabled = false;
                }

            }

            tvMotor.BackColor = SystemColors.Control;
            GUI_ResetStatus();

            return (true);
        }

        /// <summary>
        /// Rebuilds the tree from the in-memory lists, both on the first tick and after each OK
        /// from the filter dialog. Outside wizard mode it delegates to the customer builder, which
        /// returns false unless in customer mode, and that false lets the timer tick go on to the
        /// create or edit setup. For example, with 10 rotative motors and none passing, the
        /// rotative root stays detached and its checkbox is disabled.
        /// </summary>
        public bool GUI_LoadMotorList()
        {
            if (!MODE_SelectMotorWizard)
            {
                return (this.GUI_LoadCustomerMotorList());
            }

            tvMotor.BackColor = Color.Yellow;
            tvMotor.Nodes.Clear();
            GUI_SetStatus("Building motor tree..");

            FilteredRotMotors = 0;
            FilteredLinMotors = 0;

            // The roots are reused across rebuilds. Without emptying them, TV_Find_SubNode would
            // find the old category nodes and the motors would be appended a second time.
            tnLinMotors.Nodes.Clear();
            tnRotMotors.Nodes.Clear();

            // List-built nodes carry PSD_Ax_Motor tags, so selection must take the object branch.
            this.MODE_is_V2 = true;


            if (MotorFilter.chkShowRot.Checked)
            {
                MotorFilter.chkShowRot.Enabled = true;

                foreach (var theMotor in theRotMotorList)
                {
                    if (MotorFilter.FilterMotor(theMotor))
                    {
                        this.GUI_PlaceMotorIntoTree(tnRotMotors, theMotor);
                        FilteredRotMotors++;
                    }
                }
                if (FilteredRotMotors > 0)
                {
                    tvMotor.Nodes.Add(tnRotMotors);
                }
                else
                {
                    MotorFilter.chkShowRot.Enabled = false;
                }
            }
            if (MotorFilter.chkShowLin.Checked)
            {
                MotorFilter.chkShowLin.Enabled = true;
                foreach (var theMotor in theLinMotorList)
                {
                    if (MotorFilter.FilterMotor(theMotor))
                    {
                        this.GUI_PlaceMotorIntoTree(tnLinMotors, theMotor);
                        FilteredLinMotors++;
                    }
                }
                if (FilteredLinMotors > 0)
                {
                    tvMotor.Nodes.Add(tnLinMotors);
                }
                else
                {
                    MotorFilter.chkShowLin.Enabled = false;
                }
            }

            tvMotor.BackColor = SystemColors.Control;

            this.GUI_Build_FilterTooltip();
            GUI_ResetStatus();

            return (true);
        }



        /// <summary>
        /// Same flow as GUI_LoadMotorList, but motors are grouped by their folder name through
        /// GUI_PlaceCustomMotorIntoTree. It returns false outside customer wizard mode.
        /// </summary>
        public bool GUI_LoadCustomerMotorList()
        {
            if (!MODE_SelectCustomerMotorWizard) return (false);

            tvMotor.BackColor = Color.Yellow;
            tvMotor.Nodes.Clear();
            GUI_SetStatus("Building Customer motor tree..");

            FilteredRotMotors = 0;
            FilteredLinMotors = 0;

            tnLinMotors.Nodes.Clear();
            tnRotMotors.Nodes.Clear();

            this.MODE_is_V2 = true;


            if (MotorFilter.chkShowRot.Checked)
            {
                MotorFilter.chkShowRot.Enabled = true;

                foreach (var theMotor in theRotMotorList)
                {
                    if (MotorFilter.FilterMotor(theMotor))
                    {
                        this.GUI_PlaceCustomMotorIntoTree(tnRotMotors, theMotor);
                        FilteredRotMotors++;
                    }
                }
                if (FilteredRotMotors > 0)
                {
                    tvMotor.Nodes.Add(tnRotMotors);
                }
                else
                {
                    MotorFilter.chkShowRot.Enabled = false;
                }
            }
            if (MotorFilter.chkShowLin.Checked)
            {
                MotorFilter.chkShowLin.Enabled = true;
                foreach (var theMotor in theLinMotorList)
                {
                    if (MotorFilter.FilterMotor(theMotor))
                    {
                        this.GUI_PlaceCustomMotorIntoTree(tnLinMotors, theMotor);
                        FilteredLinMotors++;
                    }
                }
                if (FilteredLinMotors > 0)
                {
                    tvMotor.Nodes.Add(tnLinMotors);
                }
                else
                {
                    MotorFilter.chkShowLin.Enabled = false;
                }
            }

            tvMotor.BackColor = SystemColors.Control;

            this.GUI_Build_FilterTooltip();
            GUI_ResetStatus();

            return (true);
        }

        /// <summary>
        /// Walks folders recursively. Each subfolder becomes a category node tagged with its path,
        /// and each passing .PsdMotor file becomes a leaf tagged with its file path. It returns the
        /// kept categories plus the kept motors at this level. For example, subfolder A with 2
        /// motors, subfolder B with none and 1 passing file gives A kept, B removed and a return of
        /// 2. A missing basepath returns 0.
        /// </summary>
        private int GUI_LoadMotorList(TreeNode basenode, string basepath)
        {
            if (!Directory.Exists(basepath)) return (0);

            var foldersList = Directory.EnumerateDirectories(basepath);
            var filesList = Directory.EnumerateFiles(basepath, "*.PsdMotor");

            int catnodeCount = 0;
            int motnodeCount = 0;

            foreach (string folder in foldersList)
            {


                string catname = Path.GetFileName(folder);
                var catnode = basenode.Nodes.Add(catname);
                catnode.Tag = folder;
                catnodeCount++;

                if (GUI_LoadMotorList(catnode, folder) < 1)
                {
                    basenode.Nodes.Remove(catnode);
                    catnodeCount--;
                }


            }


            foreach (string file in filesList)
            {

                if (MotorFilter.FilterMotor(file))
                {
                    var node = basenode.Nodes.Add(Path.GetFileNameWithoutExtension(file));
                    node.Tag = file;
                    motnodeCount++;
                }

            }

            return (catnodeCount + motnodeCount);
        }


        /// <summary>
        /// Reads each line as a motor and places the ones that pass the filter by their CatPath.
        /// catnodeCount stays 0, so the result is the number of motors that passed.
        /// </summary>
        private int GUI_LoadMotorList_CSV(TreeNode basenode, string csvpath)
        {



            string[] rotMotors = File.ReadAllLines(csvpath);

            int catnodeCount = 0;
            int motnodeCount = 0;

            foreach (string csvMotor in rotMotors)
            {


                var theMotor = PSD_core.PSD_ImportMotorFromCSV(csvMotor);


                if (MotorFilter.FilterMotor(theMotor))
                {
                    GUI_PlaceMotorIntoTree(basenode, theMotor);
                    motnodeCount++;
                }

            }

            return (catnodeCount + motnodeCount);
        }

        /// <summary>
        /// Splits CatPath on '#' and uses segments 1 and 2 as two nested category levels below
        /// basenode, each found or created by TV_Find_SubNode. For example, "#Servo#S1" splits to
        /// "", "Servo", "S1", giving basenode/Servo/S1/MotorName. An empty segment keeps the
        /// current level. The leaf's Tag is the motor object.
        /// </summary>
        private void GUI_PlaceMotorIntoTree(TreeNode basenode, PSD_Ax_Motor theMotor)
        {
            string[] sFolders = theMotor.CatPath.Split('#');
            var catnode = TV_Find_SubNode(basenode, sFolders[1]);
            catnode = TV_Find_SubNode(catnode, sFolders[2]);

            if (catnode != null)
            {
                var newnode = catnode.Nodes.Add(theMotor.MotorName);
                newnode.Tag = theMotor;
            }
        }


        /// <summary>
        /// Groups a customer motor under a category node named after its folder. When the folder
        /// name starts with "PSD_CustomerMotors", the category just found or created is removed and
        /// the motor is added directly under basenode. An empty CatPath makes TV_Find_SubNode
        /// return basenode itself.
        /// </summary>
        private void GUI_PlaceCustomMotorIntoTree(TreeNode basenode, PSD_Ax_Motor theMotor)
        {
            string sCATpath = theMotor.CatPath;

            var catnode = TV_Find_SubNode(basenode, sCATpath);

            if (sCATpath.StartsWith("PSD_CustomerMotors"))
            {
                basenode.Nodes.Remove(catnode);
                catnode = basenode;

            }


            if (catnode != null)
            {
                var newnode = catnode.Nodes.Add(theMotor.MotorName);
                newnode.Tag = theMotor;
            }
        }



        /// <summary>
        /// Finds or creates a node by exact Text match among direct children only, so repeated
        /// calls reuse the same category node. A null or empty name returns the parent unchanged. A
        /// new node also gets Name set to the same text.
        /// </summary>
        private TreeNode TV_Find_SubNode(TreeNode pnode, string name)
        {
            if (string.IsNullOrEmpty(name)) return (pnode);


            foreach (TreeNode node in pnode.Nodes)
            {
                if (node.Text == name) return node;
            }

            var nd = pnode.Nodes.Add(name);
            nd.Name = name;
            return (nd);
        }

        /// <summary>
        /// Runs only in create mode. It replaces the tree with two roots and creates one blank
        /// rotative and one blank linear motor, so RotMotor and LinMotor are both non-null
        /// afterwards. Clicking a root then loads the matching blank into the grid through its
        /// "#rot" or "#lin" tag.
        /// </summary>
        public bool GUI_EditNewMotor()
        {
            if (!MODE_EditNewMotor) return (false);


            tvMotor.Nodes.Clear();

            tnRotMotors = tvMotor.Nodes.Add("Create rotative motor");
            tnRotMotors.Tag = "#rot";
            rotMotor = new PSD_Ax_Motor("new rotative motor ordercode", "new rotative motor name");
            rotMotor.Set_MotorType(eCO_MotorType.RotativePM_sync_AC_Motor);
            tnLinMotors = tvMotor.Nodes.Add("Create linear motor");
            tnLinMotors.Tag = "#lin";
            linMotor = new PSD_Ax_Motor("new linear motor ordercode", "new linear motor name");
            linMotor.Set_MotorType(eCO_MotorType.LinearPM_sync_AC_Motor);

            return (true);
        }

        public bool GUI_EditMotor()
        {
            // Runs only in edit mode. It hides the tree panel and shows the grid with a Submit
            // button. The grid is initialised for the rotative motor and then for the linear one,
            // each only if its slot is set, so when both are set the linear call runs last.
            if (!MODE_EditMotor) return (false);

            scMotorManager.SplitterDistance = 0;
            scMotorManager.Panel1.BackColor = PSD_core.colSeldelioGold;
            scMotorManager.IsSplitterFixed = true;
            tvMotor.Visible = false;
            tabControl1.TabPages[0].Text = "Edit existing motor";
            btnSelectMotor.Visible = (MODE_EDIT_ALL);
            btnSelectMotor.Text = "Submit values";
            btnSelectMotor.Enabled = true;

            if (rotMotor != null)
            {
                theGrid.InitPropertyGrid(eMotWizIds.RotMotors, this);
            }

            if (linMotor != null)
            {
                theGrid.InitPropertyGrid(eMotWizIds.LinMotors, this);
            }

            return (true);
        }

        /// <summary>
        /// In the edit modes the grid's motor is cloned into _motor and validated, and a failed
        /// check keeps the dialog open. In the wizard modes _motor is the same object held in the
        /// loaded list, so the steps below change that list entry. With no motor the button is
        /// disabled and the dialog stays open. Otherwise RP_Active is cleared, the device takes the
        /// motor's feedback type if it has none yet, and the motor is set to the user model before
        /// closing with OK.
        /// </summary>
        private void btnSelectMotor_Click(object sender, EventArgs e)
        {
            // select motor from tree view
            if (MODE_EDIT_ALL)
            {
                _motor = (theGrid.TheMotor).CloneMotor();

                if (!MOTOR_DataOK()) return;
            }


            if (_motor != null)
            {
                _motor.Extension1.RP_Active = false;
                if (thePSD.FBA_is_NOT_defined)
                {
                    // no FBA defined, so determine from Advanced menu dialog or a settings dialog
                    ThePSD.FBA_SetNewFeedbackType(_motor.FeedbackType);
                }
            }
            else
            {
                btnSelectMotor.Enabled = false;
                return;
            }

            _motor.SetMotorToUserModel();

            DialogResult = DialogResult.OK;
            Close();


        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // DialogResult == Cancel, Customer cancel the selection
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Checks name, type and feedback in that order, shows an error for the first failure and
        /// returns false. It requires _motor to be non-null. As a side effect before returning
        /// true, it resets the AB values when that section is not available.
        /// </summary>
        public bool MOTOR_DataOK()
        {
            if (_motor.MotorName == "")
            {
                PSD_core.GUI_ShowError("No motor name", "Please set motor name");
                return (false);
            }

            if (_motor.MotorTypeIsNotDefined)
            {
                PSD_core.GUI_ShowError("No motor type defined", "Please set valid motor type");
                return (false);
            }

            if (!_motor.Feedback_is_OK)
            {
                PSD_core.GUI_ShowError("No valid motor feedback defined", "Please set valid feedback data");
                return (false);
            }

            if (_motor.Extension1.AB_SectionIsNotAvailable)
            {
                _motor.Extension1.AB_ResetValues();
            }


            return (true);

        }

        private void tvMotor_AfterSelect(object sender, TreeViewEventArgs e)
        {
            GUI_Motorselected();
        }

        /// <summary>
        /// The selected node's tag decides the path. A null tag, as on category nodes, resets the
        /// grid. A PSD_Ax_Motor tag in V2 mode is shown directly with its picture. Any other tag is
        /// treated as a string, either a root marker or a motor file path read from disk. In V2
        /// mode a root's "#rot" or "#lin" tag is not a motor, so it falls through to the string
        /// checks.
        /// </summary>
        private void GUI_Motorselected()
        {

            // The select button is shown only in the wizard modes and stays disabled until a motor
            // has actually been loaded.
            btnSelectMotor.Visible = MODE_SelectMotorWizard || MODE_SelectCustomerMotorWizard;
            btnSelectMotor.Enabled = false;

            if (tvMotor.SelectedNode.Tag == null)
            {
                theGrid.InitPropertyGrid(eMotWizIds.Init, this);
            }
            else
            {
                if (this.MODE_is_V2)
                {
                    // new csv mode

                    try
                    {
                        if (tvMotor.SelectedNode.Tag.GetType() == typeof(PSD_Ax_Motor))

                        {
                            this._motor = (PSD_Ax_Motor)tvMotor.SelectedNode.Tag;

                            {
                                theGrid.InitPropertyGrid(eMotWizIds.MotorSelected, this);
                                btnSelectMotor.Enabled = true;
                                cmDeleteSelectedMotor.Enabled = false;
                                cmExportSelectedMotor.Enabled = false;
                                scMotGrid.Panel1Collapsed = !GUI_LoadMotorPicture(PSD_core.BMP_GetMotorBmpPath(this._motor));
                            }

                            return;
                        }
                    }
                    catch
                    {
                        btnSelectMotor.Enabled = false;
                        return;
                    }
                }

                // old file mode

                try
                {
                    // The string cast throws for any tag that is not a string, and the outer catch
                    // then disables the select button.
                    if ((string)tvMotor.SelectedNode.Tag == "#rot")
                    {
                        theGrid.InitPropertyGrid(eMotWizIds.RotMotors, this);
                        // Root nodes show the type page of the grid; the submit button is visible
                        // there only in the edit modes.
                        btnSelectMotor.Visible = MODE_EDIT_ALL;
                        return;
                    }

                    if ((string)tvMotor.SelectedNode.Tag == "#lin")
                    {
                        theGrid.InitPropertyGrid(eMotWizIds.LinMotors, this);
                        btnSelectMotor.Visible = MODE_EDIT_ALL;
                        return;
                    }


                    // In file mode the tag is a .PsdMotor path. The motor is imported without a
                    // device, and the grid and picture follow whether the file exists and the
                    // import succeeded.
                    bool motorReaded = false;

                    try
                    {
                        this.SelectedMotorPath = (string)tvMotor.SelectedNode.Tag;
                        motorReaded = File.Exists(this.SelectedMotorPath);
                        _motor = PSD_core.PSD_ImportMotorFromFile2(this.SelectedMotorPath, null);
                    }
                    catch (Exception exp)
                    {
                        System.Diagnostics.Debug.WriteLine(exp.Message);
                        this.SelectedMotorPath = "";
                        motorReaded = false;
                    }


                    if (motorReaded)
                    {
                        theGrid.InitPropertyGrid(eMotWizIds.MotorSelected, this);
                        btnSelectMotor.Enabled = motorReaded;
                        cmDeleteSelectedMotor.Enabled = false;
                        cmExportSelectedMotor.Enabled = false;
                        scMotGrid.Panel1Collapsed = !GUI_LoadMotorPicture();
                    }
                    else
                    {
                        theGrid.Clear();
                        cmDeleteSelectedMotor.Enabled = false;
                        cmExportSelectedMotor.Enabled = false;
                        scMotGrid.Panel1Collapsed = true;
                    }
                }
                catch
                {
                    btnSelectMotor.Enabled = false;
                }
            }




        }

        /// <summary>
        /// The picture name comes from the parent category's text. For example, a motor under
        /// category "X" uses "&lt;motor db&gt;\X-motor.png". It returns false when the motor file
        /// or the picture is missing. A load error clears the background but still returns true.
        /// </summary>
        private bool GUI_LoadMotorPicture()
        {

            if (!File.Exists(this.SelectedMotorPath)) return (false);

            string picPath = Path.Combine(PSD_core.PATH_DB_MOTOR, string.Format("{0}-motor.png", tvMotor.SelectedNode.Parent.Text));

            if (!File.Exists(picPath)) return (false);

            try
            {
                scMotGrid.Panel1.BackgroundImage = Image.FromFile(picPath);
                scMotGrid.Panel1.BackgroundImageLayout = ImageLayout.Zoom;
            }
            catch
            {
                scMotGrid.Panel1.BackgroundImage = null;
            }

            return (true);
        }

        /// <summary>
        /// Loads the given bitmap with zoom layout. A load error, including a missing file, leaves
        /// no background, and the method returns true in both cases.
        /// </summary>
        private bool GUI_LoadMotorPicture(string motorbitmappath)
        {

            try
            {
                scMotGrid.Panel1.BackgroundImage = Image.FromFile(motorbitmappath);
                scMotGrid.Panel1.BackgroundImageLayout = ImageLayout.Zoom;
            }
            catch
            {
                scMotGrid.Panel1.BackgroundImage = null;
            }

            return (true);
        }



        /// <summary>
        /// Update() repaints at once so the status text is visible during the synchronous work that
        /// follows on the UI thread.
        /// </summary>
        private void GUI_SetStatus(string s)
        {
            lblStatus.Text = s;
            lblStatus.BackColor = SystemColors.Control;
            this.Update();
        }

        private void GUI_SetYellowStatus(string s)
        {
            lblStatus.Text = s;
            lblStatus.BackColor = Color.Yellow;
            this.Update();
        }

        private void GUI_ResetStatus()
        {
            lblStatus.Text = "";
            lblStatus.BackColor = SystemColors.Control;
            this.Update();
        }

        /// <summary>
        /// The mode travels in the timer's Tag. The tick stops the timer first, so each call
        /// produces a single tick.
        /// </summary>
        private void TIMER_SetMode(eTimerMode tm, int interval)
        {

            dlgTimer.Tag = tm;
            dlgTimer.Interval = interval;
            dlgTimer.Start();

        }

        /// <summary>
        /// The three setups are tried in order, and each returns false outside its own mode, so
        /// only the one matching _mode runs: the tree for either wizard, create, or edit.
        /// </summary>
        private void dlgTimer_Tick(object sender, EventArgs e)
        {
            dlgTimer.Stop();
            if (dlgTimer.Tag == null) return;

            if ((eTimerMode)dlgTimer.Tag == eTimerMode.InitDialog)
            {
                this.Update();

                if (GUI_LoadMotorList()) return;

                if (GUI_EditNewMotor()) return;

                if (GUI_EditMotor()) return;
            }

        }

        /// <summary>
        /// Public hook that lets other code enable the select or submit button from outside this
        /// form.
        /// </summary>
        public void GUI_EnableSelectMotor()
        {
            btnSelectMotor.Enabled = true;
        }

        /// <summary>
        /// Only a left click opens the filter dialog. OK rebuilds the tree with the new filter
        /// settings, and any other result leaves the tree as it is.
        /// </summary>
        private void btnFilter_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (MotorFilter.ShowDialog() == DialogResult.OK)
                {
                    GUI_LoadMotorList();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the tree and status/filter strip on the left, the grid tab and
        /// buttons on the right. The top tool strip and View menu start hidden and the picture
        /// panel starts collapsed. It also wires the control events to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PSDgui_MotManager));
            this.tsTop = new ToolStrip();
            this.btnAction = new ToolStripDropDownButton();
            this.btnImportNewMotor = new ToolStripMenuItem();
            this.importFromC3MotorDatabaseToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.closeToolStripMenuItem = new ToolStripMenuItem();
            this.btnView = new ToolStripDropDownButton();
            this.rotativeMotorsToolStripMenuItem = new ToolStripMenuItem();
            this.linearMotorsToolStripMenuItem = new ToolStripMenuItem();
            this.asynchronMotorsToolStripMenuItem = new ToolStripMenuItem();
            this.ssBottom = new StatusStrip();
            this.scMotorManager = new SplitContainer();
            this.tvMotor = new TreeView();
            this.tsFilter = new ToolStrip();
            this.lblStatus = new ToolStripLabel();
            this.btnFilter = new ToolStripButton();
            this.tabControl1 = new TabControl();
            this.tpMotorInfo = new TabPage();
            this.scMotGrid = new SplitContainer();
            this.theGrid = new PSDgui_MotGrid();
            this.panel1 = new Panel();
            this.btnCancel = new Button();
            this.btnSelectMotor = new Button();
            this.cmMotor = new ContextMenuStrip(this.components);
            this.cmAddModifiedMotorToDatabase = new ToolStripMenuItem();
            this.toolStripMenuItem2 = new ToolStripSeparator();
            this.cmImportNewMotor = new ToolStripMenuItem();
            this.cmDeleteSelectedMotor = new ToolStripMenuItem();
            this.cmExportSelectedMotor = new ToolStripMenuItem();
            this.dlgTimer = new Timer(this.components);
            this.tsTop.SuspendLayout();
            ((ISupportInitialize)(this.scMotorManager)).BeginInit();
            this.scMotorManager.Panel1.SuspendLayout();
            this.scMotorManager.Panel2.SuspendLayout();
            this.scMotorManager.SuspendLayout();
            this.tsFilter.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tpMotorInfo.SuspendLayout();
            ((ISupportInitialize)(this.scMotGrid)).BeginInit();
            this.scMotGrid.Panel2.SuspendLayout();
            this.scMotGrid.SuspendLayout();
            ((ISupportInitialize)(this.theGrid)).BeginInit();
            this.panel1.SuspendLayout();
            this.cmMotor.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsTop
            // 
            this.tsTop.ImageScalingSize = new Size(25, 25);
            this.tsTop.Items.AddRange(new ToolStripItem[] {
            this.btnAction,
            this.btnView});
            this.tsTop.Location = new Point(0, 0);
            this.tsTop.Name = "tsTop";
            this.tsTop.RenderMode = ToolStripRenderMode.System;
            this.tsTop.Size = new Size(972, 32);
            this.tsTop.TabIndex = 0;
            this.tsTop.Text = "tsTop";
            this.tsTop.Visible = false;
            // 
            // btnAction
            // 
            this.btnAction.DropDownItems.AddRange(new ToolStripItem[] {
            this.btnImportNewMotor,
            this.importFromC3MotorDatabaseToolStripMenuItem,
            this.toolStripMenuItem1,
            this.closeToolStripMenuItem});
            this.btnAction.Image = ((Image)(resources.GetObject("btnAction.Image")));
            this.btnAction.ImageTransparentColor = Color.Magenta;
            this.btnAction.Name = "btnAction";
            this.btnAction.Size = new Size(116, 29);
            this.btnAction.Text = "Motor Action";
            // 
            // btnImportNewMotor
            // 
            this.btnImportNewMotor.Name = "btnImportNewMotor";
            this.btnImportNewMotor.Size = new Size(250, 22);
            this.btnImportNewMotor.Text = "Import New Motor..";
            this.btnImportNewMotor.Click += new EventHandler(this.btnImportNewMotor_Click);
            // 
            // importFromC3MotorDatabaseToolStripMenuItem
            // 
            this.importFromC3MotorDatabaseToolStripMenuItem.Name = "importFromC3MotorDatabaseToolStripMenuItem";
            this.importFromC3MotorDatabaseToolStripMenuItem.Size = new Size(250, 22);
            this.importFromC3MotorDatabaseToolStripMenuItem.Text = "Import from C3 - motor database";
            this.importFromC3MotorDatabaseToolStripMenuItem.Visible = false;
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new Size(247, 6);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new Size(250, 22);
            this.closeToolStripMenuItem.Text = "Close";
            // 
            // btnView
            // 
            this.btnView.DropDownItems.AddRange(new ToolStripItem[] {
            this.rotativeMotorsToolStripMenuItem,
            this.linearMotorsToolStripMenuItem,
            this.asynchronMotorsToolStripMenuItem});
            this.btnView.Image = global::DorveRel.Properties.Resources.Tools2;
            this.btnView.ImageTransparentColor = Color.Magenta;
            this.btnView.Name = "btnView";
            this.btnView.Size = new Size(70, 29);
            this.btnView.Text = "View";
            this.btnView.Visible = false;
            // 
            // rotativeMotorsToolStripMenuItem
            // 
            this.rotativeMotorsToolStripMenuItem.Name = "rotativeMotorsToolStripMenuItem";
            this.rotativeMotorsToolStripMenuItem.Size = new Size(216, 22);
            this.rotativeMotorsToolStripMenuItem.Text = "Synchron (rotative) motors";
            // 
            // linearMotorsToolStripMenuItem
            // 
            this.linearMotorsToolStripMenuItem.Enabled = false;
            this.linearMotorsToolStripMenuItem.Name = "linearMotorsToolStripMenuItem";
            this.linearMotorsToolStripMenuItem.Size = new Size(216, 22);
            this.linearMotorsToolStripMenuItem.Text = "Linear Motors";
            // 
            // asynchronMotorsToolStripMenuItem
            // 
            this.asynchronMotorsToolStripMenuItem.Enabled = false;
            this.asynchronMotorsToolStripMenuItem.Name = "asynchronMotorsToolStripMenuItem";
            this.asynchronMotorsToolStripMenuItem.Size = new Size(216, 22);
            this.asynchronMotorsToolStripMenuItem.Text = "Asynchron motors";
            // 
            // ssBottom
            // 
            this.ssBottom.ImageScalingSize = new Size(25, 25);
            this.ssBottom.Location = new Point(0, 502);
            this.ssBottom.Name = "ssBottom";
            this.ssBottom.Size = new Size(972, 22);
            this.ssBottom.TabIndex = 1;
            this.ssBottom.Text = "statusStrip1";
            // 
            // scMotorManager
            // 
            this.scMotorManager.Dock = DockStyle.Fill;
            this.scMotorManager.Location = new Point(0, 0);
            this.scMotorManager.Margin = new Padding(10);
            this.scMotorManager.Name = "scMotorManager";
            // 
            // scMotorManager.Panel1
            // 
            this.scMotorManager.Panel1.Controls.Add(this.tvMotor);
            this.scMotorManager.Panel1.Controls.Add(this.tsFilter);
            // 
            // scMotorManager.Panel2
            // 
            this.scMotorManager.Panel2.Controls.Add(this.tabControl1);
            this.scMotorManager.Panel2.Controls.Add(this.panel1);
            this.scMotorManager.Size = new Size(972, 502);
            this.scMotorManager.SplitterDistance = 271;
            this.scMotorManager.TabIndex = 2;
            // 
            // tvMotor
            // 
            this.tvMotor.Dock = DockStyle.Fill;
            this.tvMotor.HideSelection = false;
            this.tvMotor.Location = new Point(0, 25);
            this.tvMotor.Name = "tvMotor";
            this.tvMotor.Size = new Size(271, 477);
            this.tvMotor.TabIndex = 0;
            this.tvMotor.AfterSelect += new TreeViewEventHandler(this.tvMotor_AfterSelect);
            // 
            // tsFilter
            // 
            this.tsFilter.Items.AddRange(new ToolStripItem[] {
            this.lblStatus,
            this.btnFilter});
            this.tsFilter.Location = new Point(0, 0);
            this.tsFilter.Name = "tsFilter";
            this.tsFilter.RenderMode = ToolStripRenderMode.System;
            this.tsFilter.Size = new Size(271, 25);
            this.tsFilter.TabIndex = 1;
            this.tsFilter.Text = "toolStrip2";
            // 
            // lblStatus
            // 
            this.lblStatus.BackColor = Color.Yellow;
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new Size(27, 22);
            this.lblStatus.Text = "----";
            // 
            // btnFilter
            // 
            this.btnFilter.Image = global::DorveRel.Properties.Resources.filter;
            this.btnFilter.ImageTransparentColor = Color.Magenta;
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new Size(87, 22);
            this.btnFilter.Text = "Motor filter";
            this.btnFilter.MouseDown += new MouseEventHandler(this.btnFilter_MouseDown);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tpMotorInfo);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Location = new Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(697, 449);
            this.tabControl1.TabIndex = 5;
            // 
            // tpMotorInfo
            // 
            this.tpMotorInfo.Controls.Add(this.scMotGrid);
            this.tpMotorInfo.Location = new Point(4, 22);
            this.tpMotorInfo.Name = "tpMotorInfo";
            this.tpMotorInfo.Padding = new Padding(3);
            this.tpMotorInfo.Size = new Size(689, 423);
            this.tpMotorInfo.TabIndex = 1;
            this.tpMotorInfo.Text = "Motor Info";
            this.tpMotorInfo.UseVisualStyleBackColor = true;
            // 
            // scMotGrid
            // 
            this.scMotGrid.Dock = DockStyle.Fill;
            this.scMotGrid.Location = new Point(3, 3);
            this.scMotGrid.Name = "scMotGrid";
            this.scMotGrid.Orientation = Orientation.Horizontal;
            this.scMotGrid.Panel1Collapsed = true;
            // 
            // scMotGrid.Panel2
            // 
            this.scMotGrid.Panel2.Controls.Add(this.theGrid);
            this.scMotGrid.Panel2MinSize = 100;
            this.scMotGrid.Size = new Size(683, 417);
            this.scMotGrid.SplitterDistance = 100;
            this.scMotGrid.TabIndex = 1;
            // 
            // theGrid
            // 
            this.theGrid.BorderStyle = BorderStyle.Fixed3D;
            this.theGrid.Dock = DockStyle.Fill;
            this.theGrid.Location = new Point(0, 0);
            this.theGrid.Name = "theGrid";
            this.theGrid.Size = new Size(683, 417);
            this.theGrid.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnSelectMotor);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, 449);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(697, 53);
            this.panel1.TabIndex = 4;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnCancel.Image = global::DorveRel.Properties.Resources.choiceno;
            this.btnCancel.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new Point(563, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(122, 44);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnSelectMotor
            // 
            this.btnSelectMotor.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnSelectMotor.Image = global::DorveRel.Properties.Resources.choiceyes;
            this.btnSelectMotor.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnSelectMotor.Location = new Point(426, 6);
            this.btnSelectMotor.Name = "btnSelectMotor";
            this.btnSelectMotor.Size = new Size(122, 44);
            this.btnSelectMotor.TabIndex = 0;
            this.btnSelectMotor.Text = "Select Motor";
            this.btnSelectMotor.UseVisualStyleBackColor = true;
            this.btnSelectMotor.Click += new EventHandler(this.btnSelectMotor_Click);
            // 
            // cmMotor
            // 
            this.cmMotor.Items.AddRange(new ToolStripItem[] {
            this.cmAddModifiedMotorToDatabase,
            this.toolStripMenuItem2,
            this.cmImportNewMotor,
            this.cmDeleteSelectedMotor,
            this.cmExportSelectedMotor});
            this.cmMotor.Name = "cmMotor";
            this.cmMotor.Size = new Size(248, 98);
            this.cmMotor.Opening += new CancelEventHandler(this.cmMotor_Opening);
            // 
            // cmAddModifiedMotorToDatabase
            // 
            this.cmAddModifiedMotorToDatabase.Name = "cmAddModifiedMotorToDatabase";
            this.cmAddModifiedMotorToDatabase.Size = new Size(247, 22);
            this.cmAddModifiedMotorToDatabase.Text = "Add modified motor to database";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new Size(244, 6);
            // 
            // cmImportNewMotor
            // 
            this.cmImportNewMotor.Name = "cmImportNewMotor";
            this.cmImportNewMotor.Size = new Size(247, 22);
            this.cmImportNewMotor.Text = "Import New Motor..";
            this.cmImportNewMotor.Click += new EventHandler(this.cmImportNewMotor_Click);
            // 
            // cmDeleteSelectedMotor
            // 
            this.cmDeleteSelectedMotor.Name = "cmDeleteSelectedMotor";
            this.cmDeleteSelectedMotor.Size = new Size(247, 22);
            this.cmDeleteSelectedMotor.Text = "Delete selected Motor";
            this.cmDeleteSelectedMotor.Click += new EventHandler(this.cmDeleteSelectedMotor_Click);
            // 
            // cmExportSelectedMotor
            // 
            this.cmExportSelectedMotor.Name = "cmExportSelectedMotor";
            this.cmExportSelectedMotor.Size = new Size(247, 22);
            this.cmExportSelectedMotor.Text = "Export selected Motor";
            this.cmExportSelectedMotor.Click += new EventHandler(this.cmExportSelectedMotor_Click);
            // 
            // dlgTimer
            // 
            this.dlgTimer.Tick += new EventHandler(this.dlgTimer_Tick);
            // 
            // PSDgui_MotManager
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(972, 524);
            this.Controls.Add(this.scMotorManager);
            this.Controls.Add(this.tsTop);
            this.Controls.Add(this.ssBottom);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PSDgui_MotManager";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "PSDguiMotorManager";
            this.Load += new EventHandler(this.PSDguiMotorManager_Load);
            this.tsTop.ResumeLayout(false);
            this.tsTop.PerformLayout();
            this.scMotorManager.Panel1.ResumeLayout(false);
            this.scMotorManager.Panel1.PerformLayout();
            this.scMotorManager.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.scMotorManager)).EndInit();
            this.scMotorManager.ResumeLayout(false);
            this.tsFilter.ResumeLayout(false);
            this.tsFilter.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tpMotorInfo.ResumeLayout(false);
            this.scMotGrid.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.scMotGrid)).EndInit();
            this.scMotGrid.ResumeLayout(false);
            ((ISupportInitialize)(this.theGrid)).EndInit();
            this.panel1.ResumeLayout(false);
            this.cmMotor.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
