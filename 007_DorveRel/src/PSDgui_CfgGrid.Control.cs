/*
 * Hosts one page of a configuration wizard as a property grid and writes the user's edits into the
 * axis and device objects held by the page metadata. InitPropertyGrid must run first: it sets up
 * the grid once, stores the metadata and fills the page. The wizard id and axis accessors read
 * that metadata. Each edit enters OnPropertyChanged, which sets the dirty flag and then offers the
 * event to the page handlers in a fixed order; a handler returns false unless its wizard id
 * matches, and the first true ends the chain. OnDisplayedValuesNeeded supplies the drop-down lists
 * for a page, and the GUI_ image methods set the page's header picture from files.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

using VisualHint.SmartPropertyGrid;

namespace DorveRel
{
    /// <summary>
    /// PSD GUI Grid for Configuration
    /// </summary>
    internal partial class PSDgui_CfgGrid:VisualHint.SmartPropertyGrid.PropertyGrid
    {
        /// <summary>
        /// Reads through _metadata on every access, so it only works after InitPropertyGrid has
        /// assigned the metadata.
        /// </summary>
        private eWizardIds _wizardID
        {
            get { return _metadata.WizID; }
        }
        private PSD_Ax theAxis
        {
            get { return _metadata.GetAxis; }
        }

        /// <summary>
        /// Each property id gives the instance in its hundreds digit and the limit in its last
        /// digit, 1 for upper and 2 for lower. For example id 201 writes P237, the upper limit of
        /// instance 2. The stored value is what PAR_Range_Int returns from the property, the new
        /// value and the current parameter.
        /// </summary>
        private bool PCHANGED_AxisSafetySSM(VisualHint.SmartPropertyGrid.PropertyChangedEventArgs e)
        {
            if (_wizardID != eWizardIds.AxisSafetySSM) return false;

            // The edited value is read once, before the branches, and passed to whichever branch
            // matches the id.
            object o = e.PropertyEnum.Property.Value.GetValue();

            if (e.PropertyEnum.Property.Id == 101)
            {
                theAxis.SafetyAdv.P236_n_UL_SSM_Inst1 = PAR_Range_Int(e.PropertyEnum.Property, o, theAxis.SafetyAdv.P236_n_UL_SSM_Inst1);
                return Changed(e);
            }
            else if (e.PropertyEnum.Property.Id == 102)
            {
                theAxis.SafetyAdv.P242_n_LL_SSM_Inst1 = PAR_Range_Int(e.PropertyEnum.Property, o, theAxis.SafetyAdv.P242_n_LL_SSM_Inst1);
                return Changed(e);
            }
            else if (e.PropertyEnum.Property.Id == 201)
            {
                theAxis.SafetyAdv.P237_n_UL_SSM_Inst2 = PAR_Range_Int(e.PropertyEnum.Property, o, theAxis.SafetyAdv.P237_n_UL_SSM_Inst2);
                return Changed(e);
            }
            else if (e.PropertyEnum.Property.Id == 202)
            {
                theAxis.SafetyAdv.P243_n_LL_SSM_Inst2 = PAR_Range_Int(e.PropertyEnum.Property, o, theAxis.SafetyAdv.P243_n_LL_SSM_Inst2);
                return Changed(e);
            }


            // On this page an id that has no branch still ends the dispatch, because the
            // two-argument Changed reports it and returns true.
            return Changed(e, e.PropertyEnum.Property.Id);
        }

        /// <summary>
        /// Same id scheme as the SSM handler, but with four instances and unsigned parameters
        /// through PAR_Range_UInt. For example id 402 writes P263, the lower limit of instance 4,
        /// and id 301 writes P250, the upper limit of instance 3.
        /// </summary>
        private bool PCHANGED_AxisSafetySCA(VisualHint.SmartPropertyGrid.PropertyChangedEventArgs e)
        {
            if (_wizardID != eWizardIds.AxisSafetySCA) return false;

            object o = e.PropertyEnum.Property.Value.GetValue();

            if (e.PropertyEnum.Property.Id == 101)
            {
                theAxis.SafetyAdv.P248_s_UL_SCA_Inst1 = PAR_Range_UInt(e.PropertyEnum.Property, o, theAxis.SafetyAdv.P248_s_UL_SCA_Inst1);
                return Changed(e);
            }
            else if (e.PropertyEnum.Property.Id == 102)
            {
                theAxis.SafetyAdv.P260_s_LL_SCA_Inst1 = PAR_Range_UInt(e.PropertyEnum.Property, o, theAxis.SafetyAdv.P260_s_LL_SCA_Inst1);
                return Changed(e);
            }
            else if (e.PropertyEnum.Property.Id == 201)
            {
                theAxis.SafetyAdv.P249_s_UL_SCA_Inst2 = PAR_Range_UInt(e.PropertyEnum.Property, o, theAxis.SafetyAdv.P249_s_UL_SCA_Inst2);
                return Changed(e);
            }
            else if (e.PropertyEnum.Property.Id == 202)
            {
                theAxis.SafetyAdv.P261_s_LL_SCA_Inst2 = PAR_Range_UInt(e.PropertyEnum.Property, o, theAxis.SafetyAdv.P261_s_LL_SCA_Inst2);
                return Changed(e);
            }
            else if (e.PropertyEnum.Property.Id == 301)
            {
                theAxis.SafetyAdv.P250_s_UL_SCA_Inst3 = PAR_Range_UInt(e.PropertyEnum.Property, o, theAxis.SafetyAdv.P250_s_UL_SCA_Inst3);
                return Changed(e);
            }
            else if (e.PropertyEnum.Property.Id == 302)
            {
                theAxis.SafetyAdv.P262_s_LL_SCA_Inst3 = PAR_Range_UInt(e.PropertyEnum.Property, o, theAxis.SafetyAdv.P262_s_LL_SCA_Inst3);
                return Changed(e);
            }
            else if (e.PropertyEnum.Property.Id == 401)
            {
                theAxis.SafetyAdv.P251_s_UL_SCA_Inst4 = PAR_Range_UInt(e.PropertyEnum.Property, o, theAxis.SafetyAdv.P251_s_UL_SCA_Inst4);
                return Changed(e);
            }
            else if (e.PropertyEnum.Property.Id == 402)
            {
                theAxis.SafetyAdv.P263_s_LL_SCA_Inst4 = PAR_Range_UInt(e.PropertyEnum.Property, o, theAxis.SafetyAdv.P263_s_LL_SCA_Inst4);
                return Changed(e);
            }

            return Changed(e, e.PropertyEnum.Property.Id);
        }


        #region INIT

        /// <summary>
        /// Only clears the flag here; the grid layout and event wiring wait for
        /// _InitializeComponent.
        /// </summary>
        public PSDgui_CfgGrid()
        {
            InitializedComponent = false;
        }



        #endregion

        #region set properties

        /// <summary>
        /// The validator attribute limits Opacity to the range 0 to 100.
        /// </summary>
        [PropertyValidator(typeof(PropertyValidatorMinMax), 0, 100)]
        public int Opacity { get { return _opacity; } set { _opacity = value; } }

        public Color FormBackColor { get { return _backColor; } set { _backColor = value; } }

        #endregion



        #region Public Methodes

        public void GUI_SetImage(Image img)
        {
            // A null image or a missing bitmap target is ignored, so the current picture stays.
            if (_metadata.TheWizardBmp == null) return;
            if (img == null) return;
            _metadata.TheWizardBmp.Image = img;
        }

        /// <summary>
        /// Each fieldbus flag is checked on its own, so if several are true the last match replaces
        /// the earlier pictures; CANopen is checked last.
        /// </summary>
        public void GUI_LoadImage_FB()
        {
            if (_metadata.GetDevice.FB_IsEtherCat) GUI_LoadImage("ethercat");
            if (_metadata.GetDevice.FB_IsProfiNet) GUI_LoadImage("profinet");
            if (_metadata.GetDevice.FB_IsEthernetIP) GUI_LoadImage("ethernetip");
            if (_metadata.GetDevice.FB_IsCANopen) GUI_LoadImage("canopen");
        }

        public void GUI_LoadImage(string picname)
        {
            // The picture name is turned into a file path, and a file that does not exist is
            // skipped with no message.
            string fullpath = PSD_core.Hlp.REM_PicFilePath(picname);

            if (System.IO.File.Exists(fullpath))
            {
                // Image.FromFile keeps the file locked for as long as the image exists.
                GUI_SetImage(Image.FromFile(fullpath));
            }
        }

        public void GUI_LoadImagefromPath(string picpath)
        {
            if (System.IO.File.Exists(picpath))
            {
                GUI_SetImage(Image.FromFile(picpath));
            }
        }


        /// <summary>
        /// The flag guard matters because InitializeComponent subscribes the PropertySelected and
        /// MouseDown handlers, and a second run would attach them twice. Comment height and column
        /// ratio come from the Wizard INI section and default to 180 and 0.50.
        /// </summary>
        public void _InitializeComponent()
        {
            if (InitializedComponent) return;

            InitializeComponent();

            this.CommentsVisibility = true;
            this.CommentsHeight = PSD_core.PSD_ServoManager.INI_RdInt("Wizard", "CommentsHeight", 180);
            this.LabelColumnWidthRatio = PSD_core.PSD_ServoManager.INI_RdDouble("Wizard", "Columnratio", 0.50);
            this.ToolbarVisibility = false;
            this.SelectedNotFocusedBackColor = Color.White;
            this.DrawingManager = DrawManagers.OfficeXP;
            this.TabKeyNavigationMode = TabKeyNavigationModes.NextComponent;

            InitializedComponent = true;
        }

        #endregion

        #region generated code
        /// <summary>
        /// Sets the grid's base look and connects the selection and mouse handlers that are defined
        /// elsewhere in the class.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // PSDgui_CfgGrid
            // 
            this.AutoScroll = true;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.DisableMode = VisualHint.SmartPropertyGrid.PropertyGrid.DisableModes.AsEditor;
            this.EllipsisMode = VisualHint.SmartPropertyGrid.PropertyGrid.EllipsisModes.V1;
            this.Size = new System.Drawing.Size(150, 100);
            this.ToolTipMode = VisualHint.SmartPropertyGrid.PropertyGrid.ToolTipModes.ShowTextAlways;
            this.PropertySelected += new VisualHint.SmartPropertyGrid.PropertyGrid.PropertySelectedEventHandler(this.PSDgui_CfgGrid_PropertySelected);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PSDgui_CfgGrid_MouseDown);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
        #region Init Page-Control

        /// <summary>
        /// Setup runs before the metadata is stored, so the page-building code always finds a
        /// configured grid. The first INIT_ method that returns true builds the page; if none does,
        /// the grid is only refreshed.
        /// </summary>
        public void InitPropertyGrid(PSD_CFG_WizMetaData metadata)
        {
            _InitializeComponent();
            _metadata = metadata;

            GUI_SetImage(_metadata.GetDevice.GetDeviceImage);

            //set contents
            if (INIT_AxisSelector()) { }
            else if (INIT_AxisSafetySelector()) { }

            else if (INIT_Device_Selector()) { }

            else if (INIT_AxisNotAvailable()) { }
            else this.RefreshProperties();
        }




        #endregion



        #region Private Methodes

        /// <summary>
        /// For example "X" becomes "X (electronic nameplate)".
        /// </summary>
        private string GUI_add1(string s)
        { return string.Format("{0} (electronic nameplate)", s); }

        /// <summary>
        /// For example 250 becomes "250 ms".
        /// </summary>
        private string GUI_ShowMs(int n)
        { return string.Format("{0} ms", n); }

        private bool Codesys_IsLoggedIn()
        {
            // With no plugin loaded this counts as not logged in.
            if (_metadata.Core.ThePlugin == null) return false;
            return _metadata.Core.ThePlugin.CodesysStatus.IsLoggedIn;
        }

        #endregion

        #region Grid-Events

        /// <summary>
        /// Returning true tells OnPropertyChanged that the edit was handled and stops the handler
        /// chain.
        /// </summary>
        private bool Changed(VisualHint.SmartPropertyGrid.PropertyChangedEventArgs e)
        {
            return true;
        }

        /// <summary>
        /// Builds an error dialog that names the unhandled id and its display name, and still
        /// returns true so the event goes no further.
        /// </summary>
        private bool Changed(VisualHint.SmartPropertyGrid.PropertyChangedEventArgs e, int id)
        {
            new PSDgui_MsgDlg(System.Windows.Forms.MessageBoxIcon.Error, "Object not handled !",
            string.Format("property id {0} {1}", id, e.PropertyEnum.Property.DisplayName));
            return true;
        }

        private void ACTION_SetDirtyFlag()
        {

            // Any exception from the dirty-flag callback is swallowed so it cannot stop the value
            // from being handled.
            try
            {
                if (_metadata.Core.SetDirtyFlag != null)
                {
                    _metadata.Core.SetDirtyFlag();
                }
            }
            catch { }
        }

        /// <summary>
        /// Other than the grid's events used to modify the PropertyGrid settings, the OnPropertyChanged method is being called once the underlying object value has been modified.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPropertyChanged(VisualHint.SmartPropertyGrid.PropertyChangedEventArgs e)
        {
            try
            {
                // The dirty flag is set before dispatch, so every edit marks the configuration
                // changed, even one no handler takes.
                ACTION_SetDirtyFlag();

                // Order matters because the first handler to return true ends processing. A return
                // here leaves the method without calling base.OnPropertyChanged.
                if (PCHANGED_AxisWorld(e)) return;
                if (PCHANGED_AxisInertia(e)) return;
                if (PCHANGED_AxisMotor(e)) return;
                if (PCHANGED_AxisLimits(e)) return;
                if (PCHANGED_AxisHoming(e)) return;
                if (PCHANGED_AxisJerkRamps(e)) return;
                if (PCHANGED_AxisInputsOutputs(e)) return;

                if (PCHANGED_AxisFbProfinet(e)) return;
                if (PCHANGED_AxisFbEthernetIP(e)) return;
                if (PCHANGED_AxisFbEtherCat(e)) return;
                if (PCHANGED_AxisFbCANopen(e)) return;
                if (PCHANGED_AxisInfo(e)) return;

                if (PCHANGED_AxisSafety(e)) return;
                if (PCHANGED_AxisSafetySOS(e)) return;

                if (PCHANGED_AxisSafetySS1(e)) return;
                
                if (PCHANGED_AxisSafetySS2(e)) return;
                
                if (PCHANGED_AxisSafetySLS(e)) return;

                if (PCHANGED_AxisSafetySDI(e)) return;
                if (PCHANGED_AxisSafetySLI(e)) return;
                
                if (PCHANGED_AxisSafetySLP(e)) return;

                if (PCHANGED_AxisSafetySMS(e)) return;
                if (PCHANGED_AxisSafetySSM(e)) return;
                if (PCHANGED_AxisSafetySCA(e)) return;


                if (PCHANGED_AxisErrorReactions(e)) return;
                if (PCHANGED_AxisPLCProgramming(e)) return;

                if (PCHANGED_DeviceInfo(e)) return;
                if (PCHANGED_DeviceSettings(e)) return;
                if (PCHANGED_DeviceSafety(e)) return;

                if (PCHANGED_DeviceErrorReactions(e)) return;
                if (PCHANGED_DeviceConnection(e)) return;
            }
            catch (System.Exception bb)
            {
                // A handler exception is shown as an error with its message, the property's value
                // and its display name, and is not rethrown.
                PSD_core.GUI_ShowError(string.Format("Internal Process Error"),
                  string.Format("{0}PChanged Value !{0}{1}{0}{2}{0}{0}value = {3}", Environment.NewLine, bb.Message, e.PropertyEnum.Property.Value.GetValue().ToString(), e.PropertyEnum.Property.DisplayName));
            }

            // Reached only when no handler returned true or when an exception was caught.
            base.OnPropertyChanged(e);

        }

        /// <summary>
        /// Passes the event straight to the base grid.
        /// </summary>
        protected override void OnPropertyChanging(VisualHint.SmartPropertyGrid.PropertyChangingEventArgs e)
        { base.OnPropertyChanging(e); }

        protected override void OnDisplayedValuesNeeded(VisualHint.SmartPropertyGrid.DisplayedValuesNeededEventArgs e)
        {
            // The property ids are only meaningful together with the wizard page, so each list is
            // chosen by page first and then by id.
            if (_wizardID == eWizardIds.DeviceSettings)
            {

                // The mains voltage choices depend on whether the user's developer mode is active.
                if (e.PropertyEnum.Property.Id == 101) { e.DisplayedValues = _metadata.GetDevice.mainsVoltageSelectionList(_metadata.Core.USER_DevModeActive); base.OnDisplayedValuesNeeded(e); return; }
                // SS1/STO/SBC, Reduced/Configured Drives
                if (e.PropertyEnum.Property.Id == 102) { e.DisplayedValues = _metadata.GetDevice.stoSetSetupSelectionList(); base.OnDisplayedValuesNeeded(e); return; }
                // Unlike the ids before it, id 151 does not return here; it falls through the
                // later page checks, which do not match this page, and reaches the base call at
                // the end.
                if (e.PropertyEnum.Property.Id == 151) { e.DisplayedValues = _metadata.GetDevice.multiFieldBusSelectionList(); }
            }

            if (_wizardID == eWizardIds.AxisFieldbusProfiNet)
            {
                // On the fieldbus pages, id 101 lists the operation modes for the device's
                // fieldbus type. EtherCAT and CANopen share one branch.
                if (e.PropertyEnum.Property.Id == 101) { e.DisplayedValues = _metadata.GetAxis.Fieldbus.OperationModes(_metadata.GetDevice.FB_Type); base.OnDisplayedValuesNeeded(e); return; }
            }
            if (_wizardID == eWizardIds.AxisFieldbusEthernetIP)
            {
                if (e.PropertyEnum.Property.Id == 101) { e.DisplayedValues = _metadata.GetAxis.Fieldbus.OperationModes(_metadata.GetDevice.FB_Type); base.OnDisplayedValuesNeeded(e); return; }
            }
            if (_wizardID == eWizardIds.AxisFieldbusEtherCAT || _wizardID == eWizardIds.AxisFieldbusCANopen)
            {
                if (e.PropertyEnum.Property.Id == 101) { e.DisplayedValues = _metadata.GetAxis.Fieldbus.OperationModes(_metadata.GetDevice.FB_Type); base.OnDisplayedValuesNeeded(e); return; }
            }

            if (_wizardID == eWizardIds.AxisMotor)
            {
                // Motor page id 701 lists the reference points from the motor's first extension.
                if (e.PropertyEnum.Property.Id == 701) { e.DisplayedValues = _metadata.GetAxis.Motor.Extension1.ReferencePoint_List; base.OnDisplayedValuesNeeded(e); return; }
            }


            // Every property not matched above gets the base grid's default list.
            base.OnDisplayedValuesNeeded(e);
        }

        #endregion

    }
}
