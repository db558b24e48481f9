/*
 * Runs a three-step wizard dialog that builds a device order code. Step 1 picks the device family
 * with four fixed buttons, step 2 picks a power class from buttons created at run time, and step 3
 * picks technology, fieldbus, feedback and option codes from combo boxes. The field step records
 * which stage is shown, and both the Back button and the shared click handler WIZ_PowerSelection
 * branch on it. ordercode1 carries the spaced device text from step to step; WIZ_BuildOrderCode
 * joins it, stripped of spaces, with one code character per combo box and a three-character
 * customizing code, then validates the result and enables or disables the accept button. In plugin
 * mode the wizard opens at step 2 from the prefix of the previous order code and the device option
 * lists are locked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DorveRel
{
    public partial class PSDgui_Select_PSD_Ordercode : Form
    {
        #region Constructor and Init

        /// <summary>
        /// Spaced device text, e.g. "PSD 1 MW2" after step 1 and "PSD 1 MW2 330" after a power
        /// class is picked; the family checks use StartsWith, so they hold in both forms.
        /// </summary>
        string ordercode1;
        /// <summary>
        /// Current wizard stage: 0 before any step is shown, then 1, 2 or 3. btnBACK_Click and
        /// WIZ_PowerSelection decide what to do from it.
        /// </summary>
        int step = 0;
        /// <summary>
        /// Full space-free order code, assigned only by WIZ_BuildOrderCode and returned by
        /// PSD_GetSelectedOrderCode.
        /// </summary>
        string ordercode;
        /// <summary>
        /// Run-time buttons in pnlStep2.Panel2, sized per device in step 2 and reused in step 3,
        /// where slot 0 receives the accept button, so WIZ_ClearButtons disposes whichever set is
        /// present.
        /// </summary>
        Button[] btnsel;
        /// <summary>
        /// Accept button of step 3; WIZ_BuildOrderCode updates its text and enabled state only once
        /// this is set.
        /// </summary>
        Button selPsdButton;

        /// <summary>
        /// Stores the previous order code and dev-mode flag before any step is shown, because
        /// WIZ_ShowStep2() reads oldOrderCode and the fieldbus list later reads isDevMode.
        /// </summary>
        public PSDgui_Select_PSD_Ordercode(bool isplugin, String oldordercode, bool isdevMode)
        {
            InitializeComponent();

            this.oldOrderCode = oldordercode;
            this.isDevMode = isdevMode;
            // A plugin opens straight at the power class step for the family named by the previous
            // order code; otherwise the user starts from the family choice. WIZ_Init runs after
            // either, so initflag is still true while the first step is set up.
            if (isplugin)
            {
                this.isPlugin = true;
                WIZ_ShowStep2();
                WIZ_Init();
            }
            else
            {
                this.isPlugin = false;
                WIZ_ShowStep1();
                WIZ_Init();
            }
        }

        /// <summary>
        /// Selects the first item of each combo box that already holds designer items, so each has
        /// a value before step 3. Setting SelectedIndex raises Options_SelectedIndexChanged, but
        /// WIZ_BuildOrderCode returns early while initflag is true, when ordercode1 may still be
        /// unset. Clearing the flag last lets every later change rebuild the code.
        /// </summary>
        void WIZ_Init()
        {
            if (cbxFieldbus.SelectedIndex < 0)
            {
                cbxFieldbus.SelectedIndex = 0;
            }

            if (cbxFeedback.SelectedIndex < 0)
            {
                cbxFeedback.SelectedIndex = 0;
            }

            if (cbxOption2.SelectedIndex < 0)
            {
                cbxOption2.SelectedIndex = 0;
            }
            if (cbxCustomizing.SelectedIndex < 0)
            {
                cbxCustomizing.SelectedIndex = 0;                
            }
            pnlOptions.Visible = false;

            this.initflag = false;
        }
        #endregion

        #region Step 1 - Select PSD1S or PSD1M

        /// <summary>
        /// Shows the four family buttons filling the form and hides the step 2 panel; Back is
        /// disabled since there is no earlier step.
        /// </summary>
        void WIZ_ShowStep1()
        {
            step = 1;
            pnlStep1.Visible = true;
            pnlStep1.Dock = DockStyle.Fill;

            pnlStep2.Visible = false;

            lblUserHint.Text = " Step 1: Select stand alone PSD1S or multi axis PSD1M device";
            lblUserHint.BackColor = Color.Yellow;

            btnBACK.Enabled = false;
            btnBACK.Text = "Back";

            btnPSD1SW1.Visible = true;
            btnPSD1SW1.Text = "PSD 1 SW 1" + Environment.NewLine + "Standalone 1 Axis";
            btnPSD1MW1.Visible = true;
            btnPSD1MW1.Text = "PSD 1 MW 1" + Environment.NewLine + "Multiaxis 1 Axis";
            btnPSD1MW2.Visible = true;
            btnPSD1MW2.Text = "PSD 1 MW 2" + Environment.NewLine + "Multiaxis 2 Axis";
            btnPSD1MW3.Visible = true;
            btnPSD1MW3.Text = "PSD 1 MW 3" + Environment.NewLine + "Multiaxis 3 Axis";
        }


        #endregion

        #region Step 2 - Select Power Class

        /// <summary>
        /// Plugin entry: maps the unspaced prefix of the previous order code to the matching spaced
        /// family text and button image. If no prefix matches, no branch runs and step keeps its
        /// value.
        /// </summary>
        void WIZ_ShowStep2()
        {
            this.btnBACK.Enabled = !isPlugin;
            if (oldOrderCode.StartsWith("PSD1S"))
            {
                //PSD standalone 1 axis
                WIZ_ShowStep2("PSD 1 SW1", btnPSD1SW1.BackgroundImage);
            }
            else
            if (oldOrderCode.StartsWith("PSD1MW1"))
            {
                //PSD multi axis 1 axis
                WIZ_ShowStep2("PSD 1 MW1", btnPSD1MW1.BackgroundImage);
            }
            else
            if (oldOrderCode.StartsWith("PSD1MW2"))
            {
                //PSD multi axis 2 axis
                WIZ_ShowStep2("PSD 1 MW2", btnPSD1MW2.BackgroundImage);
            }
            else
            if (oldOrderCode.StartsWith("PSD1MW3"))
            {
                //PSD multi axis 3 axis
                WIZ_ShowStep2("PSD 1 MW3", btnPSD1MW3.BackgroundImage);
            }
        }

        /// <summary>
        /// Shows the power class choices for the family in oc1. Called from the family buttons,
        /// from the plugin entry and from Back at step 3, where oc1 already holds the power class
        /// and selpsd is null, so the image set earlier stays in Panel1.
        /// </summary>
        void WIZ_ShowStep2(String oc1, Image selpsd)
        {
            step = 2;
            this.ordercode1 = oc1;
            pnlStep1.Visible = false;
            pnlStep2.Visible = true;
            pnlOptions.Visible = false;

            lblUserHint.Text = " Step 2: Select power class for " + oc1;
            lblUserHint.BackColor = Color.Yellow;
            //show controller layout image
            if (selpsd != null)
            {
                pnlStep2.Panel1.BackgroundImage = selpsd;
            }

            pnlStep2.Dock = DockStyle.Fill;

            btnBACK.Enabled = !isPlugin;
            btnBACK.Text = "Back to PSD device type selection";
            // Disposes the buttons of a previous visit, including the step 3 accept button, before
            // new ones are made.
            WIZ_ClearButtons();

            // Each branch sizes btnsel to exactly the buttons it creates. The button Tag holds the
            // spaced power class code, e.g. "PSD 1 SW1 300", which WIZ_PowerSelection passes on to
            // step 3.
            if (PSD_is_PSD1SW1)
            {
                btnsel = new Button[3];
                WIZ_CreateNewBtn(0, "PSD 1 SW1 200", "Standalone 2A");
                WIZ_CreateNewBtn(1, "PSD 1 SW1 300", "Standalone 5A");
                WIZ_CreateNewBtn(2, "PSD 1 SW1 400", "Standalone 8A (PSD1S+)");
                WIZ_SortButtons();
            }
            else if (ordercode1.StartsWith("PSD 1 MW1"))
            {
                btnsel = new Button[4];
                WIZ_CreateNewBtn(0, "PSD 1 MW1 300", "MultiAxis  5A (1 Axis)");
                WIZ_CreateNewBtn(1, "PSD 1 MW1 400", "MultiAxis  8A (1 Axis)");
                WIZ_CreateNewBtn(2, "PSD 1 MW1 600", "MultiAxis 15A (1 Axis)");
                WIZ_CreateNewBtn(3, "PSD 1 MW1 800", "MultiAxis 30A (1 Axis)");
                WIZ_SortButtons();
            }
            else if (ordercode1.StartsWith("PSD 1 MW2"))
            {
                btnsel = new Button[4];
                WIZ_CreateNewBtn(0, "PSD 1 MW2 220", "MultiAxis  2A +  2A (2 Axis)");
                WIZ_CreateNewBtn(1, "PSD 1 MW2 330", "MultiAxis  5A +  5A (2 Axis)");
                WIZ_CreateNewBtn(2, "PSD 1 MW2 440", "MultiAxis  8A +  8A (2 Axis)");
                WIZ_CreateNewBtn(3, "PSD 1 MW2 630", "MultiAxis 15A +  5A (2 Axis)");
                WIZ_SortButtons();
            }
            else if (ordercode1.StartsWith("PSD 1 MW3"))
            {
                btnsel = new Button[2];
                WIZ_CreateNewBtn(0, "PSD 1 MW3 222", "MultiAxis  2A + 2A + 2A (3 Axis)");
                WIZ_CreateNewBtn(1, "PSD 1 MW3 433", "MultiAxis  8A + 5A + 5A (3 Axis)");
                WIZ_SortButtons();
            }
        }
        #endregion

        #region Step 3 - Select Options
        /// <summary>
        /// Shows the option lists and the accept button for the device with power class oc2.
        /// </summary>
        void WIZ_ShowStep3(String oc2)
        {
            step = 3;
            this.ordercode1 = oc2;
            pnlStep1.Visible = false;
            pnlStep2.Visible = true;

            lblUserHint.Text = " Step 3: Accept selected PSD device: " + ordercode1;
            lblUserHint.BackColor = Color.Yellow;
            pnlStep2.Dock = DockStyle.Fill;

            btnBACK.Enabled = true;
            btnBACK.Text = "Back to PSD power class selection";


            // Refilling the lists sets each SelectedIndex to 0, which raises
            // Options_SelectedIndexChanged and rebuilds the code from a mix of new and earlier
            // selections; the explicit WIZ_BuildOrderCode at the end rebuilds it once all lists
            // and the accept button are in place.
            GUI_Fill_Technology();
            GUI_Fill_Fieldbus();
            GUI_Fill_Feedback();
            GUI_Fill_Options();
            // Removes the power class buttons; btnsel keeps its length, so slot 0 is free for the
            // accept button.
            WIZ_ClearButtons();
            // Moves the designer-placed options table into the right split panel, docked above the
            // accept button.
            pnlOptions.Parent = pnlStep2.Panel2;
            pnlOptions.Visible = true;
            pnlOptions.Dock = DockStyle.Top;

            // In plugin mode the five device-defining lists are shown but locked; the customizing
            // list is not disabled here.
            cbxTechnology.Enabled = !isPlugin;
            cbxFieldbus.Enabled = !isPlugin;
            cbxFeedback.Enabled = !isPlugin;
            cbxOption1.Enabled = !isPlugin;
            cbxOption2.Enabled = !isPlugin;

            //results will be shown after clicking on CreateAcceptBtn
            WIZ_CreateAcceptBtn(0);

            // Fills the accept button text and the hint now that selPsdButton exists.
            WIZ_BuildOrderCode();

        }


        #region fill comboboxes

        /// <summary>
        /// Each item text starts with the code character that GUI_GetSelection later extracts, e.g.
        /// "C Control (Programmable device)" gives "C".
        /// </summary>
        private void GUI_Fill_Technology()
        {
            cbxTechnology.Items.Clear();
            cbxTechnology.Items.Add("B Basic");
            cbxTechnology.Items.Add("C Control (Programmable device)");
            cbxTechnology.SelectedIndex = 0;
        }

        /// <summary>
        /// CANopen ("4") is offered only for the standalone device and only in dev mode; other
        /// devices get EtherCAT or multi fieldbus.
        /// </summary>
        private void GUI_Fill_Fieldbus()
        {
            cbxFieldbus.Items.Clear();
            cbxFieldbus.Items.Add("1 EtherCAT");
            cbxFieldbus.Items.Add("2 Multi fieldbus (default PROFINET)");

            if (this.PSD_is_PSD1SW1)
            {
                if (this.isDevMode)
                {
                    cbxFieldbus.Items.Add("4 CANopen");
                }
            }

            cbxFieldbus.SelectedIndex = 0;
        }

        /// <summary>
        /// Both axis variants add an item starting with "2", so only the label differs and the
        /// feedback code stays "2".
        /// </summary>
        private void GUI_Fill_Feedback()
        {
            cbxFeedback.Items.Clear();
            cbxFeedback.Items.Add("1 DSL");
            
            if (PSD_has_1_Axis)

            {
                cbxFeedback.Items.Add("2 Multi feedback");
            }
            else
            {
                cbxFeedback.Items.Add("2 Multi feedback (DSL or Resolver)");
            }

            cbxFeedback.SelectedIndex = 0;
        }

        /// <summary>
        /// Option 2 has no "1" item, so its code is either "0" or "2".
        /// </summary>
        private void GUI_Fill_Options()
        {
            cbxOption1.Items.Clear();
            cbxOption1.Items.Add("0 No Option");
            cbxOption1.Items.Add("1 Functional Safety over EtherCAT");
            cbxOption1.Items.Add("2 I/O option board 1");
            cbxOption1.SelectedIndex = 0;

            cbxOption2.Items.Clear();
            cbxOption2.Items.Add("0 No Option");
            cbxOption2.Items.Add("2 I/O option board 2");
            cbxOption2.SelectedIndex = 0;
        }
        #endregion

        #endregion

        #region create and delete power supply buttons

        /// <summary>
        /// Creates the step 3 accept button in btnsel[id], so WIZ_ClearButtons disposes it on Back.
        /// It has no Tag; WIZ_PowerSelection at step 3 closes without reading one. Its text is left
        /// to WIZ_BuildOrderCode.
        /// </summary>
        void WIZ_CreateAcceptBtn(int id)
        {
            btnsel[id] = new Button();
            selPsdButton = btnsel[id];
            selPsdButton.Parent = pnlStep2.Panel2;
            selPsdButton.Height = 120;
            selPsdButton.Image = DorveRel.Properties.Resources.choiceyes;
            selPsdButton.ImageAlign = ContentAlignment.MiddleLeft;
            selPsdButton.Font = new Font(FontFamily.GenericSansSerif, 12f);
            selPsdButton.Margin = new Padding(0, 30, 0, 0);
            selPsdButton.Show();
            selPsdButton.Click += WIZ_PowerSelection;
            selPsdButton.Dock = DockStyle.Bottom;
        }


        /// <summary>
        /// Adds a 40-pixel power class button showing the code and remark and storing the spaced
        /// code in Tag; docking is left to WIZ_SortButtons.
        /// </summary>
        void WIZ_CreateNewBtn(int id, string ordercode, string rem)
        {
            btnsel[id] = new Button();
            Button newbtn = btnsel[id];
            newbtn.Parent = pnlStep2.Panel2;
            newbtn.Font = new Font(FontFamily.GenericSansSerif, 11f);
            newbtn.Height = 40;
            newbtn.Margin = new Padding(0, 30, 0, 0);
            newbtn.Show();
            newbtn.Text = string.Format("{0}: {1}", ordercode, rem);
            newbtn.Tag = ordercode;
            newbtn.Click += WIZ_PowerSelection;
        }

        /// <summary>
        /// Docks each created button to the top of the panel; the loop stops at the first empty
        /// slot.
        /// </summary>
        void WIZ_SortButtons()
        {
            foreach (Button btn in btnsel)
            {
                if (btn != null)
                {
                    btn.Dock = DockStyle.Top;
                }
                else
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Detaches, hides and disposes each button in btnsel. The array keeps its references, so
        /// its entries must be replaced before reuse. Returns at once before any step 2 has run.
        /// </summary>
        void WIZ_ClearButtons()
        {
            if (btnsel == null)
                return;
            foreach (Button btn in btnsel)
            {
                if (btn != null)
                {
                    btn.Parent = null;
                    btn.Hide();
                    btn.Dispose();
                }
            }
        }
        #endregion

        #region Power class weighting

        /// <summary>
        /// Shared click handler of the power class buttons and the accept button. At step 2 the
        /// button Tag becomes the device text for step 3, and a button without Tag does nothing. At
        /// step 3 any click closes the dialog with OK, leaving ordercode as last built.
        /// </summary>
        void WIZ_PowerSelection(Object sender, EventArgs e)
        {
            if (sender == null)
                return;

            if (step == 2)
            {
                Button btn = (Button)sender;
                System.Diagnostics.Debug.WriteLine(btn.Tag);
                if (btn.Tag != null)
                {
                    String oc2 = (String)btn.Tag;
                    this.WIZ_ShowStep3(oc2);
                }
            }
            else
            if (step == 3)
            {
                Button btn = (Button)sender;
                System.Diagnostics.Debug.WriteLine(btn.Tag);
                DialogResult = DialogResult.OK;
                this.Close();
            }

        }

        #endregion

        #region order code creator

        /// <summary>
        /// Returns the last code built by WIZ_BuildOrderCode; ordercode stays null until that
        /// method has run past initflag, so read this after the dialog has closed with OK. The
        /// built code is already space-free.
        /// </summary>
        public String PSD_GetSelectedOrderCode
        {
            get
            {
                return ordercode.Replace(" ", "");
            }
        }

        private void PSDguiSelPSD_Load(object sender, EventArgs e)
        {

        }

        private void btnPSD1SW1_Click(object sender, EventArgs e)
        {
            WIZ_ShowStep2("PSD 1 SW1", btnPSD1SW1.BackgroundImage);
        }

        private void btnPSD1MW1_Click(object sender, EventArgs e)
        {
            WIZ_ShowStep2("PSD 1 MW1", btnPSD1MW1.BackgroundImage);
        }

        private void btnPSD1MW2_Click(object sender, EventArgs e)
        {
            WIZ_ShowStep2("PSD 1 MW2", btnPSD1MW2.BackgroundImage);
        }

        private void btnPSD1MW3_Click(object sender, EventArgs e)
        {
            WIZ_ShowStep2("PSD 1 MW3", btnPSD1MW3.BackgroundImage);
        }

        /// <summary>
        /// Goes one step back. At step 3 the spaced device and power class text is passed on, and
        /// with a null image the step 2 picture stays as it was.
        /// </summary>
        private void btnBACK_Click(object sender, EventArgs e)
        {
            if (step == 2)
            {
                WIZ_ShowStep1();
            }
            else if (step == 3)
            {
                WIZ_ShowStep2(ordercode1, null);
            }
        }

        /// <summary>
        /// Shared by all six combo boxes: any selection change rebuilds and revalidates the code.
        /// </summary>
        private void Options_SelectedIndexChanged(object sender, EventArgs e)
        {
            WIZ_BuildOrderCode();
        }

        /// <summary>
        /// Joins the space-free device text with one character from each option list and three from
        /// the customizing list. Example: "PSD 1 MW2 330" with Basic, EtherCAT, DSL, no options and
        /// "000 non Customized" gives "PSD1MW2330B1100000".
        /// </summary>
        void WIZ_BuildOrderCode()
        {
            if (initflag)
                return;
            ordercode =
                ordercode1.Replace(" ", "")
                + this.PSD_getTechnology
                + PSD_getFieldbus
                + PSD_getFeedback
                + PSD_getOption1
                + PSD_getOption2
                + PSD_getCustomAxxx;

            // Before step 3 creates the accept button only the code is stored; the hint and button
            // are updated once it exists.
            if (selPsdButton != null)
            {
                if (OrderCode_is_Valid())
                {
                    lblUserHint.Text = " Step 3: Accept selected PSD device: " + ordercode;
                    lblUserHint.BackColor = Color.Yellow;
                    selPsdButton.Text = string.Format("Accept this ordercode: {0}", ordercode);
                    selPsdButton.Enabled = true;
                }
                else
                {
                    lblUserHint.Text = "INVALID ORDERCODE !! : " + ordercode;
                    lblUserHint.BackColor = Color.OrangeRed;
                    selPsdButton.Text = string.Format("INVALID ordercode: {0} !!", ordercode);
                    selPsdButton.Enabled = false;
                    // OrderCode_is_Valid left OC_errorcode at the rule that failed, which selects
                    // the message.
                    this.GUI_ShowErrorReason();
                }
            }
        }

        /// <summary>
        /// Maps OC_errorcode 1 to 5 to a message; for 0 or any other value the message stays empty
        /// and nothing is shown.
        /// </summary>
        void GUI_ShowErrorReason()
        {
            string errormessage = string.Empty;
            if (this.OC_errorcode == 1)
            {
                errormessage = "PSD Safety option only available with B11 - Option";
            }
            if (this.OC_errorcode == 2)
            {
                errormessage = "PSD CANopen option only available with PSD1SW1B4 - Option";
            }
            if (this.OC_errorcode == 3)
            {
                errormessage = "PSD Resolver Feedback option only available with PSD1SW1B44 - Option";
            }
            if (this.OC_errorcode == 4)
            {
                errormessage = "PSD IOBoard 1 option only available with PSD1xW1x22 - Option";
            }
            if (this.OC_errorcode == 5)
            {
                errormessage = "PSD IOBoard 2 option only available with PSD1xW1x22 - Option";
            }
            
            if(!string.IsNullOrEmpty(errormessage))
                    DorveRel.PSD_core.GUI_ShowError("", errormessage, 5);
        }

        /// <summary>
        /// Compares the spaced prefix, so it holds both for "PSD 1 SW1" and for any "PSD 1 SW1 xxx"
        /// power class.
        /// </summary>
        bool PSD_is_PSD1SW1
        {
            get
            {
                return ordercode1.StartsWith("PSD 1 SW1");
            }
        }

        string PSD_getTechnology
        {
            get
            {
                return GUI_GetSelection(cbxTechnology, "B");
            }
        }

        string PSD_getFeedback
        {
            get
            {
                return GUI_GetSelection(cbxFeedback, "1");
            }
        }

        string PSD_getFieldbus
        {
            get
            {
                return GUI_GetSelection(cbxFieldbus, "1");
            }
        }

        string PSD_getOption1
        {
            get
            {
                return GUI_GetSelection(cbxOption1, "0");
            }
        }

        string PSD_getOption2
        {
            get
            {
                return GUI_GetSelection(cbxOption2, "0");
            }
        }
        /// <summary>
        /// Returns the first character of the combo text, which is the code letter or digit; an
        /// empty text gives defaultvalue. Example: "2 Multi fieldbus (default PROFINET)" gives "2".
        /// </summary>
        private string GUI_GetSelection(ComboBox cbx, String defaultvalue)
        {
            String customid = defaultvalue;
            if (!string.IsNullOrEmpty(cbx.Text))
            {
                try
                {
                    customid = cbx.Text.Substring(0, 1);
                }
                catch
                {
                }
            }
            return customid;
        }
        /// <summary>
        /// Takes the first three characters of the customizing text, e.g. "000 non Customized"
        /// gives "000"; text shorter than three characters makes Substring throw and the catch
        /// keeps "000".
        /// </summary>
        string PSD_getCustomAxxx
        {
            get
            {
                String customid = "000";

                try
                {
                    customid = cbxCustomizing.Text.Substring(0, 3);
                }
                catch
                {
                }

                return customid;
            }
        }

        /// <summary>
        /// Checks the option rules in a fixed order and returns false at the first rule broken.
        /// OC_errorcode is set before each rule's checks, so on false it names that rule; only a
        /// full pass resets it to 0. Example: option 1 "2 I/O option board 1" with fieldbus "1
        /// EtherCAT" sets code 4 and fails, because PSD_IsIOboardReady needs fieldbus "2".
        /// </summary>
        bool OrderCode_is_Valid()
        {
            //check Option must fit to Feedback and Fieldbus

            //Safety must fit to DSL-Feedback, EtherCAT-Fieldbus and Basic-Technology
            if (PSD_Option1_is_1_Safety)
            {
                OC_errorcode = 1;
                if (!PSD_Technology_is_B_Basic)
                    return false;
                if (!PSD_Feedback_is_1_DSL)
                    return false;
                if (!PSD_Fieldbus_is_1_ETHERCAT)
                    return false;
            }
            //CANopen requires Standalone and Resolver
            if (PSD_Fieldbus_is_4_CANopen)
            {
                OC_errorcode = 2;
                if (!PSD_is_PSD1SW1)
                    return false;
                if (!PSD_Feedback_is_4_Resolver)
                    return false;
            }

            //Resolver requires Standalone and CANopen
            if (PSD_Feedback_is_4_Resolver)
            {
                OC_errorcode = 3;
                if (!PSD_is_PSD1SW1)
                    return false;
                if (!PSD_Fieldbus_is_4_CANopen)
                    return false;
            }
            // IO Boards require Multi feedback and multi fieldbus
            if (PSD_Option1_is_2_IOboard)
            {
                OC_errorcode = 4;
                if (!PSD_IsIOboardReady)
                    return false;
            }
            if (PSD_Option2_is_2_IOboard)
            {
                OC_errorcode = 5;
                if (!PSD_IsIOboardReady)
                    return false;
            }
            this.OC_errorcode = 0;
            return true;
        }

        bool PSD_Fieldbus_is_4_CANopen
        {
            get
            {
                return PSD_getFieldbus == "4";
            }
        }

        bool PSD_Fieldbus_is_1_ETHERCAT
        {
            get
            {
                return PSD_getFieldbus == "1";
            }
        }

        bool PSD_Fieldbus_is_2
        {
            get
            {
                return PSD_getFieldbus == "2";
            }
        }

        bool PSD_Feedback_is_4_Resolver
        {
            get
            {
                return PSD_getFeedback == "4";
            }
        }

        bool PSD_Feedback_is_1_DSL
        {
            get
            {
                return PSD_getFeedback == "1";
            }
        }

        bool PSD_Feedback_is_2
        {
            get
            {
                return PSD_getFeedback == "2";
            }
        }

        bool PSD_Technology_is_B_Basic
        {
            get
            {
                return PSD_getTechnology == "B";
            }
        }

        bool PSD_Technology_is_P_Programmable
        {
            get
            {
                return PSD_getTechnology == "P";
            }
        }

        bool PSD_Option1_is_1_Safety
        {
            get
            {
                return PSD_getOption1 == "1";
            }
        }

        bool PSD_Option1_is_2_IOboard
        {
            get
            {
                return PSD_getOption1 == "2";
            }
        }

        bool PSD_Option2_is_2_IOboard
        {
            get
            {
                return PSD_getOption2 == "2";
            }
        }

        /// <summary>
        /// Used by both the option 1 and option 2 rules; compares the code characters from
        /// GUI_GetSelection, so both feedback and fieldbus must be "2".
        /// </summary>
        bool PSD_IsIOboardReady
        {
            get
            {
                if (PSD_getFeedback != "2")
                    return false;
                if (PSD_getFieldbus != "2")
                    return false;
                return true;
            }
        }

        /// <summary>
        /// Set once in the constructor; decides where the wizard starts and whether the option
        /// lists and Back button are locked at the start step.
        /// </summary>
        private bool isPlugin;
        private bool isDevMode;
        /// <summary>
        /// Previous order code without spaces; only its prefix is read, to choose the family for
        /// the plugin start.
        /// </summary>
        private String oldOrderCode;
        /// <summary>
        /// Number of the last validation rule checked by OrderCode_is_Valid; 0 after a valid code.
        /// </summary>
        int OC_errorcode = 0;
        /// <summary>
        /// Removes spaces first so the unspaced prefixes match; "PSD 1 SW1 300" becomes
        /// "PSD1SW1300", which starts with "PSD1S".
        /// </summary>
        bool PSD_has_1_Axis
        {
            get
            {
                string oc = ordercode1.Replace(" ", "");
                if (oc.StartsWith("PSD1S"))
                    return true;
                else if (oc.StartsWith("PSD1MW1"))
                    return true;
                else
                    return false;
            }
        }
        #endregion
    }
}
