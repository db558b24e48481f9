/*
 * Shows the auto-tuning settings or results of a PSD_OPT_AutoTuningView as rows in a
 * SmartPropertyGrid, and lets the user edit them. GUI_UpdateParameter clears the grid and rebuilds
 * it. When the results are valid, it shows the identified plant values with checkboxes for
 * applying them. Otherwise it shows the mode, plant, measurement and test-move settings. Each row
 * gets a numeric id, and OnPropertyChanged uses that id to write an edited value back into the
 * view's ActualStatus objects. ADD_Cat must run before ADD_Prop, because each property is added to
 * the last category that was stored.
 */
using System;
using VisualHint.SmartPropertyGrid;


namespace DorveRel
{
      public class PSD_OPT_PiGrid : VisualHint.SmartPropertyGrid.PropertyGrid     
    {
        #region private data

        /// <summary>
        /// Holds the category most recently added by ADD_Cat. Every later ADD_Prop puts its row
        /// under this category until ADD_Cat is called again.
        /// </summary>
        private PropertyEnumerator gcatENUM;
        /// <summary>
        /// Holds the row most recently added by ADD_Prop. GUI_Color1 and the metadata step in
        /// ADD_Prop both change this row.
        /// </summary>
        private PropertyEnumerator gpropENUM;

        /// <summary>
        /// Two shared attribute instances, one of which is passed for each row. attrRO makes the
        /// row display-only and attrRW leaves it editable.
        /// </summary>
        private System.ComponentModel.ReadOnlyAttribute attrRO;
        private System.ComponentModel.ReadOnlyAttribute attrRW;

        /// <summary>
        /// Source of ActualStatus, whose parameter, test-move and result objects are read when rows
        /// are built and written when rows change.
        /// </summary>
        private PSD_OPT_AutoTuningView thePiView;       

        #endregion

        /// <summary>
        /// Inserted into the test-move labels, so the default "Incr" gives "Speed [Incr/s]". A new
        /// value only shows after the next GUI_UpdateParameter call.
        /// </summary>
        public string UserUnit;

        #region Costruktor
        public PSD_OPT_PiGrid (PSD_OPT_AutoTuningView ThePiView)
        {
            attrRO = new System.ComponentModel.ReadOnlyAttribute(true);
            attrRW = new System.ComponentModel.ReadOnlyAttribute(false);
            //
            thePiView = ThePiView;
            UserUnit = "Incr";
        }

        

        #region Public properties
        
        public PSD_OPT_AutoTuningView ThePiView
        {
            get
            {
                return thePiView;
            }
        }
        #endregion Proterties
        #endregion Constructor


        #region private Properties

        /// <summary>
        /// These accessors read through thePiView.ActualStatus on every access, so they always use
        /// whatever objects ActualStatus holds at that moment.
        /// </summary>
        private PSD_OPT_AutoTuningView.AT_TestMoveParams theTestMoveParams
        {
            get
            {
                return thePiView.ActualStatus.The_AT_TestMove;
            }
            set
            {
                thePiView.ActualStatus.The_AT_TestMove = value;
            }
        }
        private PSD_OPT_AutoTuningView.AT_Parameter theParameter
        {
            get
            {
                return thePiView.ActualStatus.The_AT_Parameter;
            }
        }
        private PSD_OPT_AutoTuningView.AT_Results theResults
        {
            get
            {
                return thePiView.ActualStatus.The_AT_Results;
            }
        }
        
        #endregion Properties

        #region private Methods
        private void P_SetFeelCheckBox()
        {
        }

        /// <summary>
        /// Colors only the row stored in gpropENUM. Each call therefore has to come straight after
        /// the ADD_Prop for the checkbox it is meant to highlight.
        /// </summary>
        private void GUI_Color1()
        {            
            gpropENUM.Property.BackColor = System.Drawing.Color.LightGreen;
        }
        #endregion Private Methods

        #region Public GUI_Methode
        /// <summary>
        /// Rebuilds the whole grid from the current ActualStatus. Call it again after results, dev
        /// mode or UserUnit change, because rows are not refreshed in any other way.
        /// </summary>
        public void GUI_UpdateParameter()
        {
            CommentsVisibility = false;
            ToolbarVisibility = false;
            BringToFront();         

            // Removes all existing rows first, so that rebuilding does not stack a second set of
            // categories and ids on top of the old ones.
            this.Clear();

            // Valid results switch the grid into result mode (ids 10–41); otherwise the setup rows
            // (ids 100–405) are shown. The two sets never appear together.
            if (theResults.ResultsValid)
            {
            ADD_Cat(10, "Plant Identification results");
            // Linear and rotary motors get different labels but the same ids 11–13.
            // OnPropertyChanged therefore handles both layouts with one set of checks.
            if (thePiView.ActualStatus.AxisState.MotorTypeIsLinear)
            {
                ADD_Prop(11, "Load motor + external load [g]", typeof(int), theResults.InertiaLoad, 0, attrRO);
                ADD_Prop(12, "Set value as min Load", typeof(bool), theResults.SetMinValue, 0, attrRW); GUI_Color1();
                ADD_Prop(13, "Set value as max Load", typeof(bool), theResults.SetMaxValue, 0, attrRW); GUI_Color1();
            }
            else
            {
                ADD_Prop(11, "Inertia motor + external inertia [kgmm²]", typeof(int), theResults.InertiaLoad, 0, attrRO);
                ADD_Prop(12, "Set value as min Inertia", typeof(bool), theResults.SetMinValue, 0, attrRW); GUI_Color1();
                ADD_Prop(13, "Set value as max Inertia", typeof(bool), theResults.SetMaxValue, 0, attrRW); GUI_Color1();
            }
            ADD_Prop(21, "Coulomb Friction [mA]", typeof(int), theResults.CoulombFriction, 0, attrRO);
            ADD_Prop(22, "Set value as Coulomb Friction", typeof(bool), theResults.SetCoulombFriction, 0, attrRW); GUI_Color1();
            if (thePiView.ActualStatus.AxisState.MotorTypeIsLinear)
            {
                ADD_Prop(31, "Viscous Friction [mA/pitch/s]", typeof(int), theResults.ViscousFriction, 0, attrRO);
            }
            else
            {
                ADD_Prop(31, "Viscous Friction [mA/rps]", typeof(int), theResults.ViscousFriction, 0, attrRO);
            }
            ADD_Prop(32, "Set value as Viscous Friction", typeof(bool), theResults.SetViscousFriction, 0, attrRW); GUI_Color1();
            ADD_Prop(41, "Offset Current [mA]", typeof(int), theResults.OffsetCurrent, 0, attrRO);
            }
            else
            {

                //Identification Parameter
                ADD_Cat(100, "Mode Settings");
                ADD_Prop(101, "Mode", typeof(PSD_OPT_AutoTuningView.eAT_Mode), theParameter.AT_Mode, 0, attrRW);
                // With dev mode off, the plant and measurement rows (ids 200–301) are left out,
                // and only the mode and test-move rows appear.
                if (thePiView.TheOptMainView.TheCore.USER_DevModeActive)
                {
                    ADD_Cat(200, "Plant Parameter");
                    if (thePiView.ActualStatus.AxisState.MotorTypeIsLinear)
                    {
                        // The load or inertia row always shows true and is read-only; it is not
                        // linked to any field in OnPropertyChanged.
                        ADD_Prop(201, "Load", typeof(bool), true, 0, attrRO);
                    }
                    else
                    {
                        ADD_Prop(201, "Inertia", typeof(bool), true, 0, attrRO);
                    }
                    ADD_Prop(202, "Coulomb Friction", typeof(bool), theParameter.CoulombFriction, 0, attrRW);
                    ADD_Prop(203, "Viscous Friction", typeof(bool), theParameter.ViscousFriction, 0, attrRW);
                    ADD_Prop(204, "Offset Current", typeof(bool), theParameter.OffsetCurrent, 0, attrRW);

                    ADD_Cat(300, "Measurement Settings");
                    ADD_Prop(301, "Nr. of measurements", typeof(PSD_OPT_AutoTuningView.eCountMeasure), theParameter.NoOfMeasurements, 0, attrRW);
                }
                ADD_Cat(400, "Testmove Settings");
                // The labels are built from UserUnit. With "Incr", this row reads "Accel/Decel
                // [Incr/s²]" and the next one "Speed [Incr/s]".
                ADD_Prop(401, string.Format("Accel/Decel [{0}/s²]", UserUnit), typeof(double), theTestMoveParams.AT_AccelDecel, 0, attrRW);
                ADD_Prop(402, string.Format("Speed [{0}/s]", UserUnit), typeof(double), theTestMoveParams.AT_Speed, 0, attrRW);                
                ADD_Prop(403, string.Format("Max. Position Distance [{0}]", UserUnit), typeof(double), theTestMoveParams.AT_PositionDistance, 0, attrRW);
                ADD_Prop(404, string.Format("Tracking Error [{0}]", UserUnit), typeof(double), theTestMoveParams.AT_TrackingError, 0, attrRW);

                ADD_Prop(405, "Testmovement", typeof(PSD_OPT_AutoTuningView.eTestMovement), theTestMoveParams.Mode, 0, attrRW);
            }

        }



        #endregion Public methods

        #region Grid specific Methodes
        /// <summary>
        /// Stores the new root category, which becomes the parent of every row added until the next
        /// call.
        /// </summary>
        private void ADD_Cat(int catId, string catName)
        {
            gcatENUM = AppendRootCategory(catId, catName);
        }

        /// <summary>
        /// Adds one row under gcatENUM with a single attribute, then tries to replace its comment,
        /// tag and display name with values from a metadata description file chosen by cfgid.
        /// </summary>
        private void ADD_Prop(int id, string propName, Type valueType, object initValue, int cfgid, System.Attribute theAttr)
        {
            PSD_OBJ_Metadata theMetadata;
            try
            {
                // The empty string and the one-element attribute array are passed straight to
                // AppendManagedProperty; theAttr decides whether the row can be edited.
                gpropENUM = AppendManagedProperty(gcatENUM, id, propName, valueType, initValue, "", new System.Attribute[] { theAttr });
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("############");
                System.Diagnostics.Debug.WriteLine(propName);
                System.Diagnostics.Debug.WriteLine(ex.Message);
                System.Diagnostics.Debug.WriteLine("############");
                // An append failure is only written to the debug output. Returning here skips the
                // metadata step, so gpropENUM is not changed for this call.
                return;
            }
            // The dev-mode flag is passed along with the config path, so the metadata object is
            // built with the same mode the grid is showing.
            theMetadata = new PSD_OBJ_Metadata(PSD_core.Hlp.REM_CfgFilePath(cfgid), thePiView.TheOptMainView.TheCore.USER_DevModeActive);
            if (theMetadata.DescriptionFileIsValid)
            {
                gpropENUM.Property.Comment = theMetadata.comment;
                gpropENUM.Property.Tag = theMetadata;
                // The label is only replaced when a name is present. For example, Name "Speed" and
                // Unit "rpm" give "Speed [rpm]".
                if (theMetadata.Name != "") gpropENUM.Property.DisplayName = string.Format("{0} [{1}]", theMetadata.Name, theMetadata.Unit);
            }
        }
        #endregion Grid specific Methodes

        #region Event handler
        
        /// <summary>
        /// Copies an edited value into ActualStatus according to the row id. The casts assume each
        /// id has the type it was added with in GUI_UpdateParameter.
        /// </summary>
        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (e == null) return;

            try
            {
                int id = e.PropertyEnum.Property.Id;
                // A failed cast or a null member throws, and the catch block below only logs it.
                // The target field then stays unchanged.
                object val = e.PropertyEnum.Property.Value.GetValue();

                if (id == 101) 
                {
                    thePiView.ActualStatus.The_AT_Parameter.AT_Mode = (PSD_OPT_AutoTuningView.eAT_Mode)val;
                }
                if (id == 202)
                {
                    thePiView.ActualStatus.The_AT_Parameter.CoulombFriction = (bool)val;
                }
                if (id == 203)
                {
                    thePiView.ActualStatus.The_AT_Parameter.ViscousFriction = (bool)val;
                }
                if (id == 204)
                {
                    thePiView.ActualStatus.The_AT_Parameter.OffsetCurrent = (bool)val;
                }
                if (id == 301)
                {
                    thePiView.ActualStatus.The_AT_Parameter.NoOfMeasurements = (PSD_OPT_AutoTuningView.eCountMeasure)val;
                }
                if (id == 401)
                {
                    thePiView.ActualStatus.The_AT_TestMove.AT_AccelDecel = (double)val;
                }
                if (id == 402)
                {
                    thePiView.ActualStatus.The_AT_TestMove.AT_Speed = (double)val;
                }
                if (id == 403)
                {
                    thePiView.ActualStatus.The_AT_TestMove.AT_PositionDistance = (double)val;
                }
                if (id == 404)
                {
                    thePiView.ActualStatus.The_AT_TestMove.AT_TrackingError = (double)val;
                }
                if (id == 405)
                {
                    thePiView.ActualStatus.The_AT_TestMove.Mode = (PSD_OPT_AutoTuningView.eTestMovement)val;
                }
                // Ids 12–42 are the "set value" checkboxes of result mode; they are stored in
                // The_AT_Results rather than in the parameters.
                if (id == 12) 
                {
                    thePiView.ActualStatus.The_AT_Results.SetMinValue = (bool)val;
                }
                if (id == 13)
                {
                    thePiView.ActualStatus.The_AT_Results.SetMaxValue = (bool)val;
                }
                if (id == 22)
                {
                    thePiView.ActualStatus.The_AT_Results.SetCoulombFriction = (bool)val;
                }
                if (id == 32)
                {
                    thePiView.ActualStatus.The_AT_Results.SetViscousFriction = (bool)val;
                }
                if (id == 42)
                {
                    thePiView.ActualStatus.The_AT_Results.SetOffsetCurrent = (bool)val;
                }                
            }
            catch (Exception msg) 
            {
                System.Diagnostics.Debug.WriteLine(msg.Message);
            }
            // The base handler runs after the value has been copied, and it runs even when the
            // copy threw.
            base.OnPropertyChanged(e);
        }

       
        
        protected override void OnHyperLinkPropertyClicked(PropertyHyperLinkClickedEventArgs e)
        {
        }

        protected override void OnDisplayedValuesNeeded(DisplayedValuesNeededEventArgs e)
        {

        }

        private void InitializeComponent()
        {

            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();

            this.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        /// <summary>
        /// Shows validation errors as a message box titled "Value Validation". The format puts the
        /// exception message first, then a blank line, then the row's display name. Base handling
        /// follows in every case.
        /// </summary>
        protected override void OnValueValidation(ValueValidationEventArgs e)
        {
            if (e.Exception != null)
            {
                PSD_core.GUI_ShowError(
                    "Value Validation",
                    string.Format("{1}{0}{0}{2}",
                        System.Environment.NewLine,
                        e.Exception.Message,
                        e.PropertyEnum.Property.DisplayName));
            }
            base.OnValueValidation(e);
        }
    }
}
