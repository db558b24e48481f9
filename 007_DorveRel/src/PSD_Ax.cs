
/*
 * Holds the full parameter set of one drive axis as a group of sub-objects and decides whether
 * that axis counts as configured. The constructor stores the owning device and calls ResetValues,
 * which rebuilds every sub-object and then lets ResetLimitRamps derive software limits, ramps and
 * supervision windows from the user-unit feed. GetConfigureStatus runs its checks in a fixed order
 * and returns the text of the first failure. Only when every check before the default-settings
 * check passes does it set the flag that IsConfigured reports. Several checks compare axis values
 * against the shared device object, and the operation-mode check can also write a mode back into
 * the fieldbus settings.
 */
namespace DorveRel
{
    public class PSD_Ax
    {
        private PSD_Ax_Supervision supervision;
        private PSD_Ax_Fieldbus fieldbus;
        private PSD_Ax_InputOutputs inputOutputs;
        private PSD_Ax_Limits limits;
        private PSD_Ax_Monitoring monitoring;


        private PSD_Ax_UserUnit userUnit;
        private PSD_Ax_Motor motor;
        private PSD_Ax_Homing homing;

        private PSD_Ax_Feedback feedback;
        private PSD_Ax_Gear gear;
        private PSD_Ax_Actuator actuator;
        private PSD_Ax_JerkRamps jerkRamps;
        private PSD_Ax_Optimization    optimization;
        private PSD_Ax_Safety safety;
        private PSD_Ax_SafetyAdvanced safetyAdv;
        private PSD_Ax_ErrorReactions errorReactions;

        private PSD_Ax_MetaData metaData;
        private PSD_Ax_PLC plc;

        /// <summary>
        /// The device this axis belongs to. It is handed to the fieldbus and PLC sub-objects and
        /// queried by the checks for feedback type, fieldbus type and mains voltage.
        /// </summary>
        private PSD_Device thePSDdevice;

        /// <summary>
        /// Cleared by ResetValues and at the start of GetConfigureStatus; only GetConfigureStatus
        /// sets it to true.
        /// </summary>
        private bool axisIsConfigured = false;


        #region init

        public PSD_Ax(int axisno, PSD_Device theDevice)
        {
            // Must be assigned before ResetValues runs, because ResetValues passes it to the
            // fieldbus and PLC sub-objects.
            this.thePSDdevice = theDevice;
            this.ResetValues(axisno);
        }

        /// <summary>
        /// Replaces every sub-object with a new instance, so references that callers hold to the
        /// old objects no longer belong to this axis. For axis 2 the metadata name becomes "New
        /// Axis 2".
        /// </summary>
        public void ResetValues(int axisno)
        {
            this.axisIsConfigured = false;

            this.metaData = new PSD_Ax_MetaData(axisno, "New Axis " + axisno.ToString());
            this.supervision = new PSD_Ax_Supervision();
            this.errorReactions = new PSD_Ax_ErrorReactions();
            this.fieldbus = new PSD_Ax_Fieldbus(thePSDdevice);
            this.inputOutputs = new PSD_Ax_InputOutputs();
            this.limits = new PSD_Ax_Limits();
            this.monitoring = new PSD_Ax_Monitoring();

            this.userUnit = new PSD_Ax_UserUnit(this);
            this.motor = new PSD_Ax_Motor();
            this.feedback = new PSD_Ax_Feedback(eFeedbackType.NoFeedBack);
            this.homing = new PSD_Ax_Homing(0);
            this.actuator = new PSD_Ax_Actuator();
            this.gear = new PSD_Ax_Gear();
            this.jerkRamps = new PSD_Ax_JerkRamps();
            this.supervision = new PSD_Ax_Supervision();

            this.optimization = new PSD_Ax_Optimization(axisno);

            this.safety = new PSD_Ax_Safety();
            // Built from the safety object created on the line above, so safety must be created
            // first.
            this.safetyAdv = new PSD_Ax_SafetyAdvanced( this.safety );
            
            this.plc = new PSD_Ax_PLC(this.thePSDdevice, axisno);

            // Passing true resets Feed to 10000 and DrivingShaftRevolutions to 1 before the limits
            // and ramps are derived, so a fresh axis passes the first two checks of
            // CheckDefaultSettings.
            this.ResetLimitRamps(true);
        }


        #endregion init

        public bool IsConfigured
        {
            get
            {
                return this.axisIsConfigured;
            }
        }


        public PSD_Ax_MetaData MetaData
        {
            set { this.metaData = value; }
            get { return this.metaData; }
        }

        public PSD_Ax_Motor Motor
        {
            set   { this.motor = value; }
            get { return this.motor; }
        }

        public PSD_Ax_Fieldbus Fieldbus
        {
            set { this.fieldbus = value; }
            get { return this.fieldbus; }
        }

        public PSD_Ax_Actuator Actuator
        {
            set { this.actuator = value; }
            get { return this.actuator; }
        }

        public PSD_Ax_UserUnit UserUnit
        {
            set { this.userUnit = value; }
            get { return this.userUnit; }
        }

        public PSD_Ax_InputOutputs IOconfig
        {
            set { this.inputOutputs = value; }
            get { return this.inputOutputs; }
        }


        public PSD_Ax_JerkRamps JerkRamps
        {
            set { this.jerkRamps = value; }
            get { return this.jerkRamps; }
        }

        public PSD_Ax_Gear Gear
        {
            set { this.gear = value; }
            get { return this.gear; }
        }

        public PSD_Ax_Limits Limits
        {
            set { this.limits = value; }
            get { return this.limits; }
        }

        public PSD_Ax_Homing Homing
        {
            set { this.homing = value; }
            get { return this.homing; }
        }

        public PSD_Ax_Supervision Supervision
        {
            set { this.supervision = value; }
            get { return this.supervision; }
        }

        public PSD_Ax_Optimization Optimization
        {
            set { this.optimization = value; }
            get { return this.optimization; }
        }

        public PSD_Ax_Safety Safety
        {
            set { this.safety = value; }
            get { return this.safety; }
        }

        public PSD_Ax_SafetyAdvanced SafetyAdv
        {
            set { this.safetyAdv = value; }
            get { return this.safetyAdv; }
        }
        
        public PSD_Ax_ErrorReactions ErrorReactions
        {
            set { this.errorReactions = value; }
            get { return this.errorReactions; }
        }

        public PSD_Ax_PLC PLC
        {
            set { this.plc = value; }
            get { return this.plc; }
        }



        /// <summary>
        /// Derives limits, ramps and windows from Feed and the factor fractions, using integer
        /// division that truncates. With Feed 10000 and both acceleration factor terms equal to 1,
        /// SWLimitPos becomes 1,000,000,000, SWLimitNeg becomes -1,000,000,000, StopAccDec becomes
        /// 10,000,000, FollowingErrorWindow becomes 10000 and PositionWindow becomes 1000. Pass
        /// false to keep the current Feed and shaft revolutions.
        /// </summary>
        public void ResetLimitRamps(bool resetIncPerrev )
        {
            if (resetIncPerrev)
            {
                this.userUnit.Feed = 10000;
                this.userUnit.DrivingShaftRevolutions = 1;
            }

            this.limits.SWLimitPos = (int)( ( 100000 * this.userUnit.Feed * this.userUnit.AccelerationFactor_Numerator) / this.userUnit.AccelerationFactor_Denominator );
            // (-1) * 100000 is an int, and multiplying it by the long Feed makes the product a
            // long; the cast then truncates the result to int.
            this.limits.SWLimitNeg = (int)( (-1) * 100000 * (long)this.userUnit.Feed );

            this.jerkRamps.StopAccDec = (1000 * this.userUnit.Feed * this.userUnit.AccelerationFactor_Numerator) / this.userUnit.AccelerationFactor_Denominator;
            this.jerkRamps.StopJerk = (1000000 * this.userUnit.Feed * this.userUnit.JerkFactor_Numerator) / this.userUnit.JerkFactor_Denominator;

            // The error ramps start equal to the stop ramps.
            this.jerkRamps.ErrorAccDec = this.jerkRamps.StopAccDec;
            this.jerkRamps.ErrorJerk = this.jerkRamps.StopJerk;

            this.supervision.FollowingErrorWindow = this.userUnit.Feed;
            // Feed below 10 gives a PositionWindow of 0, which CheckDefaultSettings accepts.
            this.supervision.PositionWindow = (int)((uint)(this.userUnit.Feed / 10));
        }

        /// <summary>
        /// Returns the code of the first failing check, or 0, so the order of the checks decides
        /// which code is reported. Default_GetSettingsFailedReason turns the code into text.
        /// </summary>
        public int CheckDefaultSettings()
        {
            // Feed must be > 0
            if (this.userUnit.Feed == 0) return -1;

            // revolution of driver axis must be > 0
            if (this.userUnit.DrivingShaftRevolutions < 1) return -2;

            // limits validity check
            if (this.limits.SWLimitNeg == this.limits.SWLimitPos) return -6;

            // valid stop-ramps
            if (this.jerkRamps.StopAccDec < 1) return -7;
            if (this.jerkRamps.StopJerk < 1) return -8;

            // valid error-ramps
            if (this.jerkRamps.ErrorAccDec < 1) return -9;
            if (this.jerkRamps.ErrorJerk < 1) return -10;

            // valid position window ( can be 0 )
            if (this.supervision.PositionWindow < 0) return -11;

            return 0;
        }

        /// <summary>
        /// Any value of zero or above gives "All OK". A negative code without its own entry, for
        /// example -5, falls through to "undefined reason: -5".
        /// </summary>
        public string Default_GetSettingsFailedReason( int errid )
        {
            if (errid >= 0) return "All OK";
            if (errid == -1) return "Feed == 0";
            if (errid == -2) return "DrivingShaftRevolutions < 1";
            if (errid == -3) return "PosResetDistNumerator < 0";
            if (errid == -4) return "PosResetDistDenominator < 1";
            if (errid == -6) return "SWLimitNeg == SWLimitPos";
            if (errid == -7) return "StopDeceleration < 1";
            if (errid == -8) return "StopJerk < 1";
            if (errid == -9) return "ErrorDeceleration < 1";

            if (errid == -10) return "ErrorJerk < 1";

            if (errid == -11) return "PositionWindow < 0";

            return string.Format("undefined reason: {0}", errid);
        }


        /// <summary>
        /// Each read reruns CHK_HasValidMotor, which resets and then sets the motor's error number.
        /// GetConfigureStatus reads this property before GET_MotorErrorStr so that the text matches
        /// the check just run.
        /// </summary>
        public bool CHK_MotorIsValid
        {
            get { return this.CHK_HasValidMotor() == 0; }
        }

        public string GET_MotorErrorStr
        {
            get { return this.motor.ErrorStr; }
        }


        /// <summary>
        /// First clears the motor's error number, then records 1 to 8 through Set_ErrorNo for the
        /// first failing check and returns what Set_ErrorNo gives back. When every check passes, it
        /// returns the stored ErrorNo cleared at the start, which CHK_MotorIsValid compares with 0.
        /// </summary>
        public int CHK_HasValidMotor()
        {
            this.motor.Set_ErrorNo(0);

            // check motor, no motortype defined
            if (this.motor.MotorTypeIsNotDefined) return this.motor.Set_ErrorNo(1);

            // check feedback
            if (this.motor.FeedbackType == eFeedbackType.NoFeedBack) return this.motor.Set_ErrorNo(2);

            // rotatory motor inductance
            if (!(this.motor.Inductance > 0)) return this.motor.Set_ErrorNo(3);

            // rotatory motor resistance
            if (!(this.Motor.Resistance > 0)) return this.motor.Set_ErrorNo(4);

            // check rated current
            if (!this.Motor.Extension1.RP_Current_OK(this.Motor)) return this.motor.Set_ErrorNo(5);

            // check speed
            if (!this.Motor.Extension1.RP_Speed_OK(this.Motor)) return this.motor.Set_ErrorNo(6);

            if (this.Motor.Extension1.RP_IsNotActive_NominalValueMissing) return this.motor.Set_ErrorNo(7);
            
            if (this.Motor.Extension1.RP_NeedsUserPermission) return this.motor.Set_ErrorNo(8);

            return this.motor.ErrorNo;
        }

        /// <summary>
        /// returns false, when driver has not the right feedback for the motor
        /// </summary>
        /// <returns></returns>
        public bool CHK_HasConfiguredFeedback()
        {
            if (this.motor.FeedbackType == eFeedbackType.NoFeedBack) return false;

            // The motor and the device must name the same feedback type. A motor that has feedback
            // still fails when the device reports a different type.
            if (this.motor.FeedbackType != this.thePSDdevice.DeviceFeedbackType)
            {
                return false;
            }

            return true;
        }

        public bool CHK_HasValidInertia()
        {
            // Minimum must be no larger than maximum and not negative; equal values are accepted.
            // Together these rules also keep the maximum from being negative.
            if (this.userUnit.InertiaMinimum > this.userUnit.InertiaMaximum) return false;
            if (this.userUnit.InertiaMinimum < 0) return false;

            return true;
        }

        /// <summary>
        /// Not a pure check. With no mode defined on EtherCAT or CANopen, it writes M129 into the
        /// fieldbus settings, so later calls take the else branch. The drive profile comes from the
        /// device's fieldbus type: M2 is rejected under DS402, M3 is accepted only under DS402, and
        /// any other defined mode passes.
        /// </summary>
        public bool CHK_HasValidOperationMode()
        {
            eDriveProfile p = this.fieldbus.DriveProfile_(this.thePSDdevice.FB_Type);

            if (this.fieldbus.OperationMode == eOperationMode.M0_NoOperationModedefined)
            {
                // für EtherCAT bzw. CANopen auf jeden Fall Betrieb "Settings via master"
                if (this.thePSDdevice.FB_IsEtherCat)
                {
                    this.fieldbus.OperationMode = eOperationMode.M129_Settings_via_Master;
                    return true;
                }
                else
                if (this.thePSDdevice.FB_IsCANopen)
                {
                    this.fieldbus.OperationMode = eOperationMode.M129_Settings_via_Master;
                    return true;
                }
                else if (this.thePSDdevice.PSD_IsPLC && this.thePSDdevice.FB_IsProfiNet)
                {
                        // A PLC device on ProfiNet is accepted while the mode stays undefined.
                        return true;
                }
                else return false;
            }
            else
            {
                if (this.fieldbus.OperationMode == eOperationMode.M2_OperationMode)
                {
                    if (p == eDriveProfile.DS402)
                    {
                        return false;
                    }
                }

                if (this.fieldbus.OperationMode == eOperationMode.M3_OperationMode)
                {
                    if (p != eDriveProfile.DS402)
                    {
                        return false;
                    }
                }

            }

            return true;
        }

        /// <summary>
        /// returns string: configuration status for last generated operation script
        /// </summary>
        /// <returns></returns>
        public string GetConfigureStatus()
        {
            // Cleared first so that every early return leaves the axis marked unconfigured.
            this.axisIsConfigured = false;

            if (this.thePSDdevice.MainsVoltageIsUndefined)
            {
                return "No mains voltage selected";
            }

            if (!this.CHK_MotorIsValid)
            {
                return string.Format("Not configured: {0}", this.GET_MotorErrorStr);
            }

            if (!this.CHK_HasConfiguredFeedback())
            {
                return "Feedback: no or wrong motor feedback type";
            }

            if (!this.CHK_HasValidInertia())
            {
                return "Invalid inertia settings";
            }

            if (!this.CHK_HasValidOperationMode())
            {
                return "Not configured: No valid operation mode";
            }

            if (!this.fieldbus.PDO_HasValidMappingTable())
            {
                return "Not configured: No valid fieldbus mapping";
            }

            int defaultsettings = this.CheckDefaultSettings();
            // The flag is set before the default-settings result is looked at, so an axis with
            // invalid default settings still counts as configured; only the returned text differs.
            this.axisIsConfigured = true;

            if (defaultsettings != 0)
            {
                return string.Format("Configured ! But has invalid settings <{0}>", this.Default_GetSettingsFailedReason( defaultsettings ));
            }

            return "Configured";
        }



        #region funktionen zur statusanzeige, ob die achse korrekt ohne busankopplung konfiguriert werden kann

        /// <summary>
        /// returns true when the axis is configured for standalone en can run without bus coupling
        /// /// </summary>
        /// <returns></returns>
        public bool CFG_IsConfiguredButNoValidFB(eFieldbusType fbtype)
        {
            // ist der motor noch nicht konfiguriert
            if (!this.CHK_MotorIsValid) return false;

            // hat der treiber den richtigen rückführtyp?
            if (!CHK_HasConfiguredFeedback()) return false;

            // Returns true only when the motor and feedback checks pass but the operation mode or
            // the mapping for fbtype fails; when everything passes it returns false. The mode
            // check here may also write M129 into the fieldbus settings.
            if (!this.CHK_HasValidOperationMode()) return true;

            // Uses the fieldbus type passed in rather than the device's current one, so a caller
            // can test a bus type other than the configured one.
            if (!this.CHK_HasValidMappingTable(fbtype)) return true;

            return false;
        }

        public bool CHK_HasValidMappingTable(eFieldbusType fbtype)
        {
            return this.Fieldbus.PDO_HasValidMappingTable(fbtype);
        }

        #endregion funktionen zur statusanzeige, ob die achse korrekt ohne busankopplung konfiguriert werden kann



        /// <summary>
        /// If the online value is NoFeedBack, returns the motor's type. If it differs from the
        /// device's type, returns NoFeedBack. If it matches, returns the motor's type again, so the
        /// online value itself is never returned.
        /// </summary>
        public eFeedbackType FBA_GetFeedbackType(eFeedbackType onlineFBA)
        {
            if (onlineFBA == eFeedbackType.NoFeedBack)
            {
                return this.motor.FeedbackType;
            }

            if (!(onlineFBA == this.thePSDdevice.DeviceFeedbackType))
            {
                return eFeedbackType.NoFeedBack;
            }
           

            return this.motor.FeedbackType;
        }


    }


    /// <summary>
    /// Holds no data or behaviour; ResetValues still creates a new instance for every axis.
    /// </summary>
    public class PSD_Ax_Actuator
    {
        public PSD_Ax_Actuator()
        {

        }

    }
}
