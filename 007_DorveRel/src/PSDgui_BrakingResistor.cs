/*
 * A modal dialog for picking either a braking resistor or a motor choke from a lookup-table file,
 * or for typing custom values. Which constructor runs decides the mode, and each mode has its own
 * table file and its own result type. The constructor fills the tree, and Load then writes the
 * default's values into the text boxes and selects the matching node. Selecting a node or editing
 * a box updates SelectedBrakingResistor or SelectedMotorChoke and re-runs the range check. The
 * select button closes the dialog with OK, and Cancel clears both results.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DorveRel
{
    public class PSDgui_BrakingResistor : Form
    {
        /// <summary>
        /// Set by the constructor; each line of this file is parsed as one table entry.
        /// </summary>
        private String lutFilePath;
        
        private PSD_Device theDevice;
        /// <summary>
        /// Non-null only when the resistor constructor ran; MODE__Braking_Resistor just tests this.
        /// </summary>
        private PSD_DEV_BrakingResistor theDefaultBr;
        /// <summary>
        /// Non-null only when the choke constructor ran; MODE__MOTOR_CHOKE just tests this.
        /// </summary>
        private PSD_Ax_MotorChoke theDefaultMotorChoke;        
        
        /// <summary>
        /// Recomputed on every tree selection; it decides whether the three text boxes can be
        /// edited.
        /// </summary>
        private bool userDefined;
        
        /// <summary>
        /// The result the caller reads after the dialog closes. It holds either the selected node's
        /// object or an object rebuilt from the text boxes, and Cancel sets it to null.
        /// </summary>
        public PSD_DEV_BrakingResistor SelectedBrakingResistor = null;
        
        public PSD_Ax_MotorChoke SelectedMotorChoke = null;
        
        private ToolStrip tsBottom;
        private ToolStripButton btnCancel;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton btnSelectedBrakingResistor;
        private ToolStripSeparator toolStripSeparator2;
        private SplitContainer splitContainer1;
        private TextBox edtMaxPowerRatio;
        private Label lblMaxPowerRatio;
        private TextBox edtRatedPower;
        private Label lblRatedPower;
        private TextBox edtResistor;
        private Label lblResistor;
        private TreeView tvResistor;
        
        private IContainer components = null;
        
        /// <summary>
        /// Opens the dialog in resistor mode. The tree is filled here, before Load runs, so Load
        /// can find and select the default's node.
        /// </summary>
        public PSDgui_BrakingResistor(PSD_Device device, PSD_DEV_BrakingResistor brin)
        {
            InitializeComponent();
            
            theDevice = device;
            theDefaultBr = brin;

            // Single-axis S_Plus devices read lutBrakingResistor2.psd; all other devices read
            // lutBrakingResistor.psd.
            if (theDevice.PSD_IsSingleAxis_S_Plus)
            {
                lutFilePath = Path.Combine(PSD_core.PATH_DB_LUT, "lutBrakingResistor2.psd");
            }
            else
            {
                lutFilePath = Path.Combine(PSD_core.PATH_DB_LUT, "lutBrakingResistor.psd");
            }
            
            userDefined = false;
            
            GUI_FillResistorList();            
        }
        
        /// <summary>
        /// Opens the dialog in motor choke mode and reuses the same controls; it reads
        /// lutMotorChoke.psd.
        /// </summary>
        public PSDgui_BrakingResistor(PSD_Ax_MotorChoke mcin)
        {
            InitializeComponent();
            
            theDefaultMotorChoke = mcin;

            lutFilePath = Path.Combine(PSD_core.PATH_DB_LUT, "lutMotorChoke.psd");
            
            userDefined = false;
            
            GUI_FillMotorChokeList();            
        }        
        
        /// <summary>
        /// If neither default was given, no mode is active and the form stays as the designer built
        /// it.
        /// </summary>
        private void PSDgui_BrakingResistor_Load(object sender, EventArgs e)
        {
            if (MODE__Braking_Resistor)
            {
                Load_BrakingResistor();
            }
            else if (MODE__MOTOR_CHOKE)
            {
                Load_MotorChoke();
            }
        }
        
        private bool MODE__MOTOR_CHOKE
        {
            get { return theDefaultMotorChoke != null; }
        }
        
        private bool MODE__Braking_Resistor
        {
            get { return theDefaultBr != null; }
        }
        
        /// <summary>
        /// Setting the three boxes fires their TextChanged handlers, which rebuild
        /// SelectedBrakingResistor and set the button state. The loop then selects the first node
        /// equal on all three values, which fires AfterSelect. If no node matches, nothing is
        /// selected and the result comes from the boxes.
        /// </summary>
        private void Load_BrakingResistor()
        {
            this.Text = "Select PSD Braking Resistor";
             
            edtResistor.Text = theDefaultBr.Resistor.ToString();
            edtRatedPower.Text = theDefaultBr.RatedPower.ToString();
            edtMaxPowerRatio.Text = theDefaultBr.MaxPowerRatio.ToString();
            
            tvResistor.Enabled = true;
            
            foreach (TreeNode tn in tvResistor.Nodes)
                if (tn.Tag != null)
                {
                    PSD_DEV_BrakingResistor br = (PSD_DEV_BrakingResistor)tn.Tag;
                    if ((br.Resistor == theDefaultBr.Resistor) && (br.RatedPower == theDefaultBr.RatedPower) && (br.MaxPowerRatio == theDefaultBr.MaxPowerRatio))
                    {
                        tvResistor.SelectedNode = tn; return;
                    }                    
                }
        }
        
        private void Load_MotorChoke()
        {
            this.Text = "Select PSD Motor Choke";
            
            // The resistor labels are reused: the first box holds inductance and the second holds
            // resistance.
            lblResistor.Text = "Inductance [uH]";
            lblRatedPower.Text = "Resistance [mOhm]";
            
            edtResistor.Text = theDefaultMotorChoke.Inductance.ToString();
            edtRatedPower.Text = theDefaultMotorChoke.Resistance.ToString();
            
            // AfterSelect in choke mode never touches these two controls, so they stay hidden.
            edtMaxPowerRatio.Visible = false;
            lblMaxPowerRatio.Visible = false;
            
            tvResistor.Enabled = true;
            
            foreach (TreeNode tn in tvResistor.Nodes)
                if (tn.Tag != null)
                {
                    PSD_Ax_MotorChoke br = (PSD_Ax_MotorChoke)tn.Tag;
                    if ((br.Resistance == theDefaultMotorChoke.Resistance) && (br.Inductance == theDefaultMotorChoke.Inductance))
                    {
                        tvResistor.SelectedNode = tn; return;
                    }                    
                }
        }
        
        /// <summary>
        /// The node order is fixed: the no-resistor entry, then the table entries, then User
        /// Defined last. If the file is missing, the method returns before adding anything, so the
        /// tree stays empty.
        /// </summary>
        private void GUI_FillResistorList()
        {
            if (!File.Exists(lutFilePath)) return;
            
            tvResistor.Nodes.Clear();
            
            String s = theDevice.NoBrakingResistorString;
            
            // Its name comes from the device, and it carries zero values.
            tvResistor.Nodes.Add(s).Tag = new PSD_DEV_BrakingResistor(s, (ushort)0, (ushort)0, 0u);
            
            String[] lut_File = File.ReadAllLines(lutFilePath);
            
            foreach (String lutLine in lut_File)
            {
                // Any line whose import fails is skipped and adds no node.
                PSD_DEV_BrakingResistor br = new PSD_DEV_BrakingResistor(lutLine);
                if (br.CSV_ImportOK)
                {
                    tvResistor.Nodes.Add(br.Name).Tag = br;
                }
            }
            
            // A default that is defined but has no table name is a custom one, so it becomes the
            // User Defined node and keeps its values. Otherwise that node gets a fresh object
            // built from the strings "50", "0" and "0".
            if (theDefaultBr.ResistorDefined && !theDefaultBr.HasLutName)
            {
                tvResistor.Nodes.Add("User Defined").Tag = theDefaultBr;
            }
            else
            {
                tvResistor.Nodes.Add("User Defined").Tag = new PSD_DEV_BrakingResistor("50", "0", "0");
            }                            
        }
        
        /// <summary>
        /// Same layout as the resistor list: the "no Motor Choke" node, then the table entries,
        /// then User Defined.
        /// </summary>
        private void GUI_FillMotorChokeList()
        {
            if (!File.Exists(lutFilePath)) return;
            
            tvResistor.Nodes.Clear();
            
			PSD_Ax_MotorChoke mc;
			String[] lut_File;
			
            tvResistor.Nodes.Add("no Motor Choke").Tag = new PSD_Ax_MotorChoke();
            
            lut_File = File.ReadAllLines(lutFilePath);
            
            foreach (String lutLine in lut_File)
            {
                mc = new PSD_Ax_MotorChoke(lutLine);
                if (mc.CSV_ImportOK)
                {
                    tvResistor.Nodes.Add(mc.Name).Tag = mc;
                }
            }
            
            // A custom default choke is reused as the User Defined node; otherwise a placeholder
            // is built from "1" and "2".
            if (theDefaultMotorChoke.UserDefined)
            {
                tvResistor.Nodes.Add("User Defined").Tag = theDefaultMotorChoke;
            }
            else
            {
                tvResistor.Nodes.Add("User Defined").Tag = new PSD_Ax_MotorChoke("1", "2");
            }                            
        }
        
        /// <summary>
        /// Colours at most one failing box and returns true only when the range code is 0. Resistor
        /// codes are negative: -1 and -2 mean the resistor box, -3 and -4 rated power, -5 and -6
        /// max power ratio. For example, -3 turns the rated power box OrangeRed and returns false.
        /// Choke codes are positive: 2 means inductance and 4 means resistance.
        /// </summary>
        private bool GUI_CheckRange()
        {
            int ret = 0;
            
            if (MODE__Braking_Resistor)
            {
                ret = SelectedBrakingResistor.RangeOK;
                // A resistor that is not defined passes whatever its code is.
                if (!SelectedBrakingResistor.ResistorDefined) return true;
                
                if (ret < 0)
                {
                    if (ret >= -2) {
                        edtResistor.BackColor = Color.OrangeRed;
                    } else if (ret >= -4) {
                        edtRatedPower.BackColor = Color.OrangeRed;
                    } else if (ret >= -6) {
                        edtMaxPowerRatio.BackColor = Color.OrangeRed;
                    }
                }
                else
                {
                    // A code of 0 or above clears any earlier colouring. A positive code still
                    // fails at the return below.
                    GUI_ResetInputFieldColor();
                }   
            }
            else if (MODE__MOTOR_CHOKE)
            {
                ret = SelectedMotorChoke.RangeOK;
                // Table chokes are not range-checked; only the User Defined entry is.
                if (!SelectedMotorChoke.UserDefined) return true;
                
                if (ret > 0)
                {
                    if (ret == 2) {
                        edtResistor.BackColor = Color.OrangeRed;
                    }
                    
                    if (ret == 4) {
                        edtRatedPower.BackColor = Color.OrangeRed;
                    }
                }
                else
                {
                    GUI_ResetInputFieldColor();
                }   
            }
            else return false;
            
            
            return (ret == 0);
        }
        

        /// <summary>
        /// Loads the node's object into the boxes and shows or hides them. Boxes are editable only
        /// for a custom entry, and they are hidden for the no-resistor or no-choke entry.
        /// </summary>
        void tvResistor_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (MODE__Braking_Resistor)
            {
                PSD_DEV_BrakingResistor  br = (PSD_DEV_BrakingResistor)e.Node.Tag;
                GUI_ResetInputFieldColor();
                
                userDefined = (!br.HasLutName && br.ResistorDefined);
                
                edtResistor.Text = br.Resistor.ToString();
                edtResistor.Enabled = userDefined;
                
                edtRatedPower.Text = br.RatedPower.ToString();
                edtRatedPower.Enabled = userDefined;
                
                edtMaxPowerRatio.Text = br.MaxPowerRatio.ToString();
                edtMaxPowerRatio.Enabled = userDefined;
    
                Boolean vis = !br.NoResistor;
                
                edtMaxPowerRatio.Visible = vis;
                edtRatedPower.Visible = vis;
                edtResistor.Visible = vis;
                lblResistor.Visible = vis;
                lblRatedPower.Visible = vis;
                lblMaxPowerRatio.Visible = vis;
                
                // Each Text assignment above fires GUI_TextChanged, which replaces the result with
                // an object rebuilt from the boxes. Assigning the node's own object here, after
                // them, keeps its name. The button state still comes from the last of those
                // intermediate checks.
                SelectedBrakingResistor = br;
                GUI_SetSelectName();                 
            }
            else if (MODE__MOTOR_CHOKE)
            {
                PSD_Ax_MotorChoke mc = (PSD_Ax_MotorChoke)e.Node.Tag;
                GUI_ResetInputFieldColor();
                
                userDefined = mc.UserDefined;
                
                edtResistor.Text = mc.Inductance.ToString();
                edtResistor.Enabled = userDefined;
                
                edtRatedPower.Text = mc.Resistance.ToString();
                edtRatedPower.Enabled = userDefined;
                
                Boolean vis = !mc.NoMotorChoke;
                
                edtRatedPower.Visible = vis;
                edtResistor.Visible = vis;
                lblResistor.Visible = vis;
                lblRatedPower.Visible = vis;
                
                SelectedMotorChoke = mc;
                GUI_SetSelectName();                                
            }
            
        }
        
        /// <summary>
        /// Clearing both results lets the caller treat null as no choice.
        /// </summary>
        void btnCancel_Click(object sender, EventArgs e)
        {
            SelectedBrakingResistor = null;
            SelectedMotorChoke = null;            
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        
        /// <summary>
        /// Also wired to a tree double-click. Each helper returns at once unless its mode is
        /// active, so only one of them acts.
        /// </summary>
        void btnSelectedBrakingResistor_Click(object sender, EventArgs e)
        {
            BR_Selected();
            MC_Selected();
        }
        
        /// <summary>
        /// With no selection it does nothing. A negative range code only colours the failing box
        /// and leaves the dialog open. Any other code closes the dialog with OK.
        /// </summary>
        private void BR_Selected()
        {
            if (!MODE__Braking_Resistor) return;
            
            if (SelectedBrakingResistor == null)
            {
            }
            else if (SelectedBrakingResistor.RangeOK < 0)
            {
                GUI_CheckRange();
            }
            else
            {
                this.DialogResult = DialogResult.OK;
                this.Close();    
            }            
        }
        
        
        /// <summary>
        /// Closes with OK when a choke is selected and its range check passes.
        /// </summary>
        private void MC_Selected()
        {
            // GUI_CheckRange both colours the failing box and gives the verdict used here.
            if (!MODE__MOTOR_CHOKE) return;
            
            if (SelectedMotorChoke == null)
            {
            }
            else if (!GUI_CheckRange())
            {
            }
            else
            {
                this.DialogResult = DialogResult.OK;
                this.Close();    
            }            
        }
        
        /// <summary>
        /// Puts all three boxes back to the normal window colour, including the one hidden in choke
        /// mode.
        /// </summary>
        private void GUI_ResetInputFieldColor()
        {
            edtResistor.BackColor = SystemColors.Window;
            edtMaxPowerRatio.BackColor = SystemColors.Window;
            edtRatedPower.BackColor = SystemColors.Window;
        }
        
        
        /// <summary>
        /// If both results were set, the choke's name would win because it is written last. Update
        /// repaints the button text at once.
        /// </summary>
        private void GUI_SetSelectName()
        {
            btnSelectedBrakingResistor.Text = "";
            
            if (SelectedBrakingResistor != null)
            {
                btnSelectedBrakingResistor.Text = String.Format("set: {0}", SelectedBrakingResistor.Name);
            }
            
            if (SelectedMotorChoke != null)
            {
                btnSelectedBrakingResistor.Text = String.Format("set: {0}", SelectedMotorChoke.Name);
            }
            
            this.Update();
        }
        
        /// <summary>
        /// Every keystroke rebuilds the result from all the boxes, so the result no longer is the
        /// table entry's object. The select button is enabled only when the new values pass
        /// GUI_CheckRange.
        /// </summary>
        private void GUI_TextChanged()
        {
            if (MODE__Braking_Resistor)
            {
                SelectedBrakingResistor = new PSD_DEV_BrakingResistor(edtResistor.Text, edtRatedPower.Text, edtMaxPowerRatio.Text);
            }

            if (MODE__MOTOR_CHOKE)
            {
                SelectedMotorChoke = new PSD_Ax_MotorChoke(edtResistor.Text, edtRatedPower.Text);
            }
            
            btnSelectedBrakingResistor.Enabled = GUI_CheckRange();
            GUI_SetSelectName();
        }
        
        void edtResistor_TextChanged(object sender, EventArgs e)
        {
            GUI_TextChanged();
        }
        
        void edtRatedPower_TextChanged(object sender, EventArgs e)
        {
            GUI_TextChanged();
        }
        
        void edtlMaxPowerRatio_TextChanged(object sender, EventArgs e)
        {
            GUI_TextChanged();
        }
        
        /// <summary>
        /// Returns the first node object, in tree order, that equals the default on all three
        /// values, otherwise the default itself. Table entries come before the User Defined node,
        /// so an equal table entry wins over a custom default.
        /// </summary>
        public PSD_DEV_BrakingResistor MISC_FindBrakingResistor()
        {
            foreach (TreeNode tn in tvResistor.Nodes)
                if (tn.Tag != null)
                {
                    PSD_DEV_BrakingResistor br = (PSD_DEV_BrakingResistor)tn.Tag;
                    if ((br.Resistor == theDefaultBr.Resistor) && (br.RatedPower == theDefaultBr.RatedPower) && (br.MaxPowerRatio == theDefaultBr.MaxPowerRatio))
                    {
                        return br; 
                    }                    
                }
            
            return theDefaultBr;
        }
        
        /// <summary>
        /// Same search for chokes, matching on inductance and resistance and falling back to the
        /// default choke.
        /// </summary>
        public PSD_Ax_MotorChoke MISC_Find_MotorChoke()
        {
            foreach (TreeNode tn in tvResistor.Nodes)
                if (tn.Tag != null)
                {
                    PSD_Ax_MotorChoke mc = (PSD_Ax_MotorChoke)tn.Tag;
                    if ((mc.Inductance == theDefaultMotorChoke.Inductance) && (mc.Resistance == theDefaultMotorChoke.Resistance))
                    {
                        return mc; 
                    }                    
                }
            
            return theDefaultMotorChoke;
        }
        
        /// <summary>
        /// Disposes the designer's component container before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Builds the layout: the tree sits in the upper split panel, and the three label/box pairs
        /// sit in the lower one. The select button starts disabled until a text change passes the
        /// range check, and the tree's double-click shares the select button's handler.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PSDgui_BrakingResistor));
            this.tsBottom = new ToolStrip();
            this.btnCancel = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.btnSelectedBrakingResistor = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.splitContainer1 = new SplitContainer();
            this.tvResistor = new TreeView();
            this.edtMaxPowerRatio = new TextBox();
            this.lblMaxPowerRatio = new Label();
            this.edtRatedPower = new TextBox();
            this.lblRatedPower = new Label();
            this.edtResistor = new TextBox();
            this.lblResistor = new Label();
            this.tsBottom.SuspendLayout();
            ((ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsBottom
            // 
            this.tsBottom.Dock = DockStyle.Bottom;
            this.tsBottom.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tsBottom.Items.AddRange(new ToolStripItem[] {
                this.btnCancel,
                this.toolStripSeparator1,
                this.btnSelectedBrakingResistor,
                this.toolStripSeparator2});
            this.tsBottom.Location = new Point(0, 422);
            this.tsBottom.Name = "tsBottom";
            this.tsBottom.RenderMode = ToolStripRenderMode.System;
            this.tsBottom.Size = new Size(479, 28);
            this.tsBottom.TabIndex = 0;
            this.tsBottom.Text = "toolStrip1";
            // 
            // btnCancel
            // 
            this.btnCancel.Alignment = ToolStripItemAlignment.Right;
            this.btnCancel.Font = new Font("Segoe UI", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Image = DorveRel.Properties.Resources.close;
            this.btnCancel.ImageTransparentColor = Color.Magenta;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(81, 25);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Alignment = ToolStripItemAlignment.Right;
            this.toolStripSeparator1.AutoSize = false;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(10, 25);
            // 
            // btnSelectedBrakingResistor
            // 
            this.btnSelectedBrakingResistor.Alignment = ToolStripItemAlignment.Right;
            this.btnSelectedBrakingResistor.Enabled = false;
            this.btnSelectedBrakingResistor.Font = new Font("Segoe UI", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnSelectedBrakingResistor.Image = DorveRel.Properties.Resources.choiceyes;
            this.btnSelectedBrakingResistor.ImageTransparentColor = Color.Magenta;
            this.btnSelectedBrakingResistor.Name = "btnSelectedBrakingResistor";
            this.btnSelectedBrakingResistor.Size = new Size(84, 25);
            this.btnSelectedBrakingResistor.Text = "Select..";
            this.btnSelectedBrakingResistor.Click += new EventHandler(this.btnSelectedBrakingResistor_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Alignment = ToolStripItemAlignment.Right;
            this.toolStripSeparator2.BackColor = SystemColors.ControlDark;
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 28);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.tvResistor);
            this.splitContainer1.Panel2.Controls.Add(this.edtMaxPowerRatio);
            this.splitContainer1.Panel2.Controls.Add(this.lblMaxPowerRatio);
            this.splitContainer1.Panel2.Controls.Add(this.edtRatedPower);
            this.splitContainer1.Panel2.Controls.Add(this.lblRatedPower);
            this.splitContainer1.Panel2.Controls.Add(this.edtResistor);
            this.splitContainer1.Panel2.Controls.Add(this.lblResistor);
            this.splitContainer1.Size = new Size(479, 422);
            this.splitContainer1.SplitterDistance = 235;
            this.splitContainer1.TabIndex = 1;
            // 
            // tvResistor
            // 
            this.tvResistor.Dock = DockStyle.Fill;
            this.tvResistor.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tvResistor.FullRowSelect = true;
            this.tvResistor.HideSelection = false;
            this.tvResistor.Location = new Point(0, 0);
            this.tvResistor.Name = "tvResistor";
            this.tvResistor.ShowLines = false;
            this.tvResistor.ShowPlusMinus = false;
            this.tvResistor.ShowRootLines = false;
            this.tvResistor.Size = new Size(479, 235);
            this.tvResistor.TabIndex = 0;
            this.tvResistor.AfterSelect += new TreeViewEventHandler(this.tvResistor_AfterSelect);
            this.tvResistor.DoubleClick += new EventHandler(this.btnSelectedBrakingResistor_Click);
            // 
            // edtMaxPowerRatio
            // 
            this.edtMaxPowerRatio.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.edtMaxPowerRatio.Location = new Point(279, 115);
            this.edtMaxPowerRatio.Name = "edtMaxPowerRatio";
            this.edtMaxPowerRatio.Size = new Size(109, 26);
            this.edtMaxPowerRatio.TabIndex = 6;
            this.edtMaxPowerRatio.TextChanged += new EventHandler(this.edtlMaxPowerRatio_TextChanged);
            // 
            // lblMaxPowerRatio
            // 
            this.lblMaxPowerRatio.AutoSize = true;
            this.lblMaxPowerRatio.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblMaxPowerRatio.Location = new Point(55, 121);
            this.lblMaxPowerRatio.Name = "lblMaxPowerRatio";
            this.lblMaxPowerRatio.Size = new Size(173, 20);
            this.lblMaxPowerRatio.TabIndex = 5;
            this.lblMaxPowerRatio.Text = "Max Power Ratio [%]";
            // 
            // edtRatedPower
            // 
            this.edtRatedPower.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.edtRatedPower.Location = new Point(279, 71);
            this.edtRatedPower.Name = "edtRatedPower";
            this.edtRatedPower.Size = new Size(109, 26);
            this.edtRatedPower.TabIndex = 4;
            this.edtRatedPower.TextChanged += new EventHandler(this.edtRatedPower_TextChanged);
            // 
            // lblRatedPower
            // 
            this.lblRatedPower.AutoSize = true;
            this.lblRatedPower.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblRatedPower.Location = new Point(55, 77);
            this.lblRatedPower.Name = "lblRatedPower";
            this.lblRatedPower.Size = new Size(143, 20);
            this.lblRatedPower.TabIndex = 3;
            this.lblRatedPower.Text = "Rated Power [W]";
            // 
            // edtResistor
            // 
            this.edtResistor.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.edtResistor.Location = new Point(279, 25);
            this.edtResistor.Name = "edtResistor";
            this.edtResistor.Size = new Size(109, 26);
            this.edtResistor.TabIndex = 2;
            this.edtResistor.TextChanged += new EventHandler(this.edtResistor_TextChanged);
            // 
            // lblResistor
            // 
            this.lblResistor.AutoSize = true;
            this.lblResistor.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblResistor.Location = new Point(55, 31);
            this.lblResistor.Name = "lblResistor";
            this.lblResistor.Size = new Size(128, 20);
            this.lblResistor.TabIndex = 1;
            this.lblResistor.Text = "Resistor [Ohm]";
            // 
            // PSDgui_BrakingResistor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(479, 450);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.tsBottom);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PSDgui_BrakingResistor";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "PSDgui_BrakingResistor";
            this.Load += new EventHandler(this.PSDgui_BrakingResistor_Load);
            this.tsBottom.ResumeLayout(false);
            this.tsBottom.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
