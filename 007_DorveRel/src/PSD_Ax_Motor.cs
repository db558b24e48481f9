using System;

namespace DorveRel
{
    /// <summary>
    /// Holds the electrical, thermal, brake, feedback and commutation data of one servo motor, plus
    /// the derived checks: feedback fit, reachable speed, warning temperature and Kt/Kf band.
    /// </summary>
    public class PSD_Ax_Motor : ICloneable
    {
        #region Attributes
        // Motor Charaterisitc
        private string motorName;
        private string httpMotorCatalogAdress;
        private System.String motorBitmapID;
        private System.String motorRemark;
        private System.String motorManufacturer; // MFR, DateCode (not in DGL record <- 0x80 + 6790

        private eCO_MotorType motorType;

        private int inductance_uH;             // Inductance
        private int resistance_mOhm;           // Resistance 6D30
        private int stallCurrent_mA;           // Stall Current, rot: 0x6076, lin: 0x711B
        private int peakCurrent_mA;            // Peak Current, rot: manuell, lin: 0x6075
        private int peakCurrentTime_ms;        // Peak Current Time
        private int maxMainVoltage_VAC;        // Maximum Main Voltage 0x6D50, set in link module with SetMainVoltageForKT
        private int numberOfPoles;             // Number of pole pairs, must be CW for rot. Motors only.
        private int linPitch;                  // Is added to Instance 0x5001, SubIndex 5, in link function
        // (to set we also have to use SPT interface, see desired_max_motor_speed)
        private uint linMinimumExternalLoad;
        /// <summary>
        /// These auto-properties are separate from the linMinimum/linMaximumExternalLoad fields and
        /// the properties that wrap those fields. Setting one does not change the other.
        /// </summary>
        public uint LinMinimumExternalLoad_RES { get; set; }
        private uint linMaximumExternalLoad;
        public uint LinMaximumExternalLoad_RES { get; set; }
        private int rotMotorVoltageConstant_V; // EMK, k_E, rot, unit: 1/(a * s)!
        private int linMotorVoltageConstant_V; // EMK, k_E, lin, 
        private int rotMotorInertia_kgmm;      // Motor Inertia
        private int linMotorLoad_g;            // Moved mass 0x6D34
        private int rotMaxMotorSpeed_rpm;      // Max. Speed [rpm] 0x6D31
        private UInt32 rotMaxCalculatedMotorSpeed_rpm;
        private UInt32 linMaxCalculatedMotorSpeed_mm_s;
        private int linMaxSpeed_mm;            // 6156 linAxisMovementRange calculated from 105B
        private eThermalSensorType tempSensorType;   // Type Temperature Sensor (DL Motor Parameter_MotorTemperatureSensorType)
        private int temperatureFaultLevel_mOhm;
        private int temperatureWarnLevel;
        private eDigitalFeedbackSource tempSensorDigFeedback;
        private int rotRatedSpeed_rpm;         // Rated Speed [rpm] 0x6176
        private int linRatedSpeedAtRecV_mms;   // Rated Speed at rec. voltage mm/s
        private uint ratedCurrent_mA;          // Rated Current/Stall Current, 
        private int thermalTimeConstant_ms;    // Motor Thermal Time Constant
        private UInt32 rotRatedTorque_mNm;     // Rated Torque
        private UInt32 linRatedForce_mN;
        private int optLoadAngleAtRatedCurrent_Degree;
        private int maxLoadAngleAtRatedCurrent_Degree;
        private int minInductance_percent;     // 6130
        private eCommutationSource commuSource;  // Type of Commutation Signal (Feedback / Hall)
        private Boolean commuInvertDirection;
        private Boolean commuInvertHallDirection;
        private int commuAngle_degree;       // Commutation Angle

        private PSD_Ax_MotorBrake brake;
        private PSD_Ax_Feedback feedback;
        private PSD_Ax_MotorExt1 extension1;
        private PSD_Ax_MotorChoke choke;

        // following are not in drive gui library
        // but seems to be necessary for motorname in table on startup Settings page
        private Boolean IsModified;                 // Motor has changed -> has to be set to user motor
        /// <summary>
        /// Public fields are copied as they are by MemberwiseClone in Clone and CloneMotor.
        /// </summary>
        public uint DSL_StateofOperation;           // This value is written to the drive, if 0x6D20 = 255 is set.
        public string CatPath;
        public string ImportFilePath;
      
        #endregion

        #region constructor
        /// <summary>
        /// Creates Motor.
        /// </summary>
        public PSD_Ax_Motor()
        {
            httpMotorCatalogAdress = "";
            motorName = "";
            // ResetAll does not touch name or catalog address, so both are set before it runs.
            ResetAll();
        }
        /// <summary>
        /// Creates Motor from http-directory.
        /// </summary>
        public PSD_Ax_Motor(String httpmotorcatalogadress, String name)
        {
            httpMotorCatalogAdress = httpmotorcatalogadress;
            motorName = name;
            // Same reset as the default constructor. Only name and catalog address differ.
            ResetAll();
        }
        #endregion
        
        /// <summary>
        /// Resets all attributes to their default values
        /// </summary>
        public void ResetAll()
        {
            // Clears the modified flag, so SetMotorToUserModel does nothing until SetModifiedFlag
            // is called again.
            IsModified = false;
            motorBitmapID = "not defined";

            motorManufacturer = "Seldelio Fennotor";  // SetMotorToUser
            
            // Brake, feedback, extension and choke are replaced by new instances. References to
            // the old sub-objects held elsewhere no longer reflect this motor.
            brake = new PSD_Ax_MotorBrake();
            feedback = new PSD_Ax_Feedback(eFeedbackType.NoFeedBack);
            // The extension is built with a reference to this motor.
            extension1 = new PSD_Ax_MotorExt1(this);
            choke = new PSD_Ax_MotorChoke();

            commuSource = eCommutationSource.Feedback;

            // Normal Motor Library Entry, new default value: (not tested!)
            // not in PSDLink.Settings     
            motorType = eCO_MotorType.NotDefined;

            tempSensorDigFeedback = eDigitalFeedbackSource.DigitalFeedbackConnected;
            
        }
        
        #region Feedback

        public PSD_Ax_Feedback Feedback
        {
            set { feedback = value; }
            get { return feedback; }
        }
        public bool MotorHasDifferentFeedback(PSD_Device thePSD)
        {
            // True whenever the motor's feedback type differs from the device's, whatever the
            // actual types are.
            return ( FeedbackType != thePSD.DeviceFeedbackType);
        }
        public eFeedbackType FeedbackType
        {
            // Writes through to the current feedback object. Replacing Feedback later drops this
            // setting.
            set { feedback.Type = value; }
            get { return feedback.Type; }
        }
        public bool Feedbackis_1Vpp_or_TTL
        {
            get { 
                if ((FeedbackType == eFeedbackType.Encoder_1Vpp) ||
                    (FeedbackType == eFeedbackType.Encoder_AB_5V))
                    return true;
                return false; }
        }
        public string Feedback_Type_Name
        {
            get
            {
                // The extra type name is appended only for HiperfaceDSL. For every other type only
                // the enum name is returned.
                String res = feedback.Type.ToString();

                if (String.IsNullOrEmpty(feedback.FeedbackTypeName))
                {
                    return res;
                }
                else if (feedback.Type == eFeedbackType.HiperfaceDSL)
                {
                    return res + ": " + feedback.FeedbackTypeName;
                }
                return res;
            }
        }
        #endregion
        #region Brake
        public PSD_Ax_MotorBrake Brake
        {
            get { return brake; }
            set { brake = value; }
        }
        public PSD_Ax_MotorChoke Choke
        {
            get { return choke; }
            set { choke = value; }
        }
        public PSD_Ax_MotorExt1 Extension1
        {
            get { return extension1; }
            set { extension1 = value; }
        }
        /// <summary>
        /// Get / Set BrakeType
        /// </summary>
        public eBrakeType BrakeType
        {
            set { brake.Type = value; }
            get { return brake.Type; }
        }
        /// <summary>
        /// Get / Set OpenTimeDelay
        /// </summary>
        public UInt16 OpenTimeDelay
        {
            set { brake.OpenTimeDelay = value; }
            get { return brake.OpenTimeDelay; }
        }
        /// <summary>
        /// Get / Set CloseTimeDelay
        /// </summary>
        public UInt16 CloseTimeDelay
        {
            set { brake.CloseTimeDelay = value; }
            get { return brake.CloseTimeDelay; }
        }
        #endregion

        /// <summary>
        /// Get / Set MotorName
        /// </summary>
        public string MotorName
        {
            set { motorName = value; }
            get { return motorName; }
        }

        /// <summary>
        /// Get / Set HTTPMotorCatalogAdress
        /// </summary>
        public string HttpMotorCatalogAdress
        {
            get { return httpMotorCatalogAdress; }
            set { httpMotorCatalogAdress = value; }
            
        }
        public bool HttpMotorCatalogAdressIsValid
        {
            get
            {
                // Case-insensitive prefix test. The constructors set the address to "" at least,
                // so the call does not meet null unless the setter stores null.
                return httpMotorCatalogAdress.ToLower().StartsWith("http");
            }
        }


        /// <summary>
        /// Get / Set BitmapID
        /// </summary>
        public string BmpName
        {
            set { motorBitmapID = value; }
            get { return motorBitmapID; }
        }
        /// <summary>
        /// Get / Set Remark
        /// </summary>
        public string MotorRemark
        {
            set { motorRemark = value; }
            get { return motorRemark; }
        }
        /// <summary>
        /// Get Motor Type
        /// </summary>
        public eCO_MotorType MotorType
        {
            get { return motorType; }
        }

        /// <summary>
        /// Accepts only raw type codes 10 (rotative) and 32778, i.e. 0x800A (linear), and returns
        /// true for those.
        /// </summary>
        public bool Set_NewMotorType(int newmotortype)
        {
            // asynchronous Motor not supported.
            // RotativePM_sync_AC_Motor = 0x0A; // rotative synchronous motor (VW3.B)
            // LinearPM_sync_AC_Motor = 0x800A; // linear synchronous motor (VW7.B)

            if (newmotortype == 10)
            {
                motorType = eCO_MotorType.RotativePM_sync_AC_Motor;
                return true;
            }
            if (newmotortype == 32778)  // 800A
            {
                motorType = eCO_MotorType.LinearPM_sync_AC_Motor;
                return true;
            }
            //nicht definiertes Motortype: eNotDefined oder Keines der beiden definierten
            motorType = eCO_MotorType.RotativePM_sync_AC_Motor;
            return false;
        }


        /// <summary>
        /// Set Motortype Class
        /// </summary>
        /// <param name="newmotortype"></param>
        public void Set_MotorType(eCO_MotorType newmotortype)
        {
            // Sets the type without validation, including NotDefined.
            motorType = newmotortype;
        }

        /// <summary>
        /// Get / Set Manufacturer
        /// </summary>
        public String Manufacturer
        {
            set { motorManufacturer = value; }
            get { return motorManufacturer; }
        }

        /// <summary>
        /// Get / Set Inductance
        /// </summary>
        public int Inductance
        {
            set { inductance_uH = value; }
            get { return inductance_uH; }
        }
        /// <summary>
        /// Get / Set Resistance
        /// </summary>
        public int Resistance
        {
            set { resistance_mOhm = value; }
            get { return resistance_mOhm; }
        }

        /// <summary>
        /// Get / Set StallCurrent
        /// StallCurrent is not exactly the rated current 0x6076/0x711B. StallCurrent is about    
        /// rated current*0.8. That's why the PSD's rated current is used here, instead. Shouldn't 
        /// be a prblem since motor shouldn't run that close to stall speed.
        /// </summary>
        public int StallCurrent
        {
            set { stallCurrent_mA = value; }
            get { return stallCurrent_mA; }
        }
        /// <summary>
        /// Get / Set PeakCurrent
        /// </summary>
        public int PeakCurrent
        {
            set { peakCurrent_mA = value; }
            get { return peakCurrent_mA; }   
        }
        /// <summary>
        /// Get / Set PeakCurrentTime
        /// </summary>
        public int PeakCurrentTime
        {
            set { peakCurrentTime_ms = value; }
            get { return peakCurrentTime_ms; } 
        }
        /// <summary>
        /// Get / Set MaxMainVoltage
        /// </summary>
        public int MaxMainVoltage
        {
            set { maxMainVoltage_VAC = value; }
            get { return maxMainVoltage_VAC;}
        }
        /// <summary>
        /// Get / Set NumberOfPoles
        /// </summary>
        public int NumberOfPoles
        {
            set { numberOfPoles = value; }
            get { return numberOfPoles; }
        }
        public int LinPitch
        {
            set { linPitch = value; }
            get { return linPitch; }
        }
        public UInt32 LinMinimumExternalLoad
        {
            set { linMinimumExternalLoad = value; }
            get { return linMinimumExternalLoad; }
        }
        public UInt32 LinMaximumExternalLoad
        {
            set { linMaximumExternalLoad = value; }
            get { return linMaximumExternalLoad; }
        }
        /// <summary>
        /// EMK / k_E (V S /A rad)
        /// </summary>
        public int RotMotorVoltageConstant
        {
            get { return rotMotorVoltageConstant_V; }
            set { rotMotorVoltageConstant_V = value; }
        }

        /// <summary>
        /// Get / Set LinMotorVoltageConstant_V
        /// </summary>
        public int LinMotorVoltageConstant
        {
            set { linMotorVoltageConstant_V = value; }
            get { return linMotorVoltageConstant_V; }
        }
        /// <summary>
        /// Get / Set RotMotorInertia
        /// </summary>
        public int RotMotorInertia
        {
            set { rotMotorInertia_kgmm = value; }
            get { return rotMotorInertia_kgmm; }
        }
        /// <summary>
        /// Get / Set LinMotorLoad_g
        /// </summary>
        public int LinMotorLoad_g
        {
            set { linMotorLoad_g = value; }
            get { return linMotorLoad_g; }
        }
        /// <summary>
        /// Get / Set RotMaxMotorSpeed
        /// </summary>
        public int RotMaxMotorSpeed
        {
            set { rotMaxMotorSpeed_rpm = value; }
            get { return rotMaxMotorSpeed_rpm; }
        }
        public string MaxCalculatedMotorSpeed
        {
            get
            {
                // Shows the values last stored by MaxRPM. Before the first call both stay 0.
                if (MotorTypeIsRotative)
                    return String.Format("ROT: max. {0} rpm", rotMaxCalculatedMotorSpeed_rpm);
                else if (MotorTypeIsLinear)
                    return String.Format("LIN: max. {0} mm/s", linMaxCalculatedMotorSpeed_mm_s);
                // Motors of undefined type get an empty string.
                return "";
            }
        }
        /// <summary>
        /// Get / Set LinMaxSpeed
        /// </summary>
        public int LinMaxSpeed
        {
            set { linMaxSpeed_mm = value; }
            get { return linMaxSpeed_mm; }
        }
        /// <summary>
        /// Get / Set TempSensorType
        /// </summary>
        public eThermalSensorType TempSensorType
        {
            set { tempSensorType = value; }
            get { return tempSensorType; }
        }
        /// <summary>
        /// Get / Set TemperatureFaultLevel
        /// </summary>
        public int TemperatureFaultLevel
        {
            set { temperatureFaultLevel_mOhm = value; }
            get { return temperatureFaultLevel_mOhm; }
        }
        /// <summary>
        /// Get TemperatureWarnLevel
        /// </summary>
        public int TemperatureWarnLevel
        {
            get { 
                // A warn level below 1 is replaced by the 90 % default on first read. The getter
                // therefore writes to the field, and later reads by TEMP_CalcWarningTemperature
                // see the filled value.
                if (temperatureWarnLevel<1)
                {
                    temperatureWarnLevel = TemperatureWarnLevel_default;
                }
                return temperatureWarnLevel; }
        }
        public int TemperatureWarnLevel_default
        {
            get
            {
                // The result is truncated, not rounded. Fault level 1105 gives 994.5, which
                // becomes 994. A fault level of 0 gives 0.
                double val = 0.9 * TemperatureFaultLevel;
                return (int)val;
            }
        }
        public void TemperatureWarnLevel_set(int newvalue, bool loadprj)
        {
            // A value below 1 means "not set" and falls back to 90 % of the fault level.
            if (newvalue < 1)       // no valid value
            {
                newvalue = TemperatureWarnLevel_default;            // set normal warn value (90%)
            }
            // The warn level must stay strictly below the fault level. This applies to both
            // supplied values and the default.
            if (!(newvalue < TemperatureFaultLevel))  // no valid value
            {
                if (loadprj)
                {
                    // When loading a project, an out-of-range value is replaced by the 90 %
                    // default rather than clamped.
                    newvalue = TemperatureWarnLevel_default;       // fitting prj value was in first place and has  another type file
                }
                else
                {
                    // In interactive use the value is clamped to one below the fault level. Fault
                    // 1000 with input 1200 gives 999.
                    newvalue = TemperatureFaultLevel - 1;              
                }
            }
            temperatureWarnLevel = newvalue;
        }
        /// <summary>
        /// Get / Set TempSensorDigFeedbackSource
        /// </summary>
        public eDigitalFeedbackSource TempSensorDigFeedbackSource
        {
            set { tempSensorDigFeedback = value; }
            get { return tempSensorDigFeedback; }
        }
        /// <summary>
        /// Get / Set RotRatedSpeed
        /// </summary>
        public int RotRatedSpeed
        {
            set { rotRatedSpeed_rpm = value; }
            get { return rotRatedSpeed_rpm; }
        }
        /// <summary>
        /// Get / Set RotRatedTorque
        /// </summary>
        public UInt32 RotRatedTorque
        {
            set { rotRatedTorque_mNm = value; }
            get { return rotRatedTorque_mNm; }
        }
        public int LinRatedSpeed_AtRecV
        {
            set { linRatedSpeedAtRecV_mms = value; }
            get { return linRatedSpeedAtRecV_mms; }
        }
        public UInt32 LinRatedForce
        {
            set { linRatedForce_mN = value; }
            get { return linRatedForce_mN; }
        }
        /// <summary>
        /// Get / Set RatedCurrent (calculated, not direct motor parameter!)
        /// </summary>
        public UInt32 RatedCurrent
        {
            set { ratedCurrent_mA = value; }
            get { return ratedCurrent_mA; }
        }
        /// <summary>
        /// Get / Set ThermalTimeConstant
        /// </summary>
        public int ThermalTimeConstant
        {
            set { thermalTimeConstant_ms = value; }
            get { return thermalTimeConstant_ms; }
        }
        /// <summary>
        /// Get / Set CommuSource
        /// </summary>
        public eCommutationSource CommuSource
        {
            set { commuSource = value; }
            get { return commuSource; }
        }
        /// <summary>
        /// Get / Set CommuInvertDirection
        /// </summary>
        public Boolean CommuInvertDirection
        {
            set { commuInvertDirection = value; }
            get { return commuInvertDirection; }
        }
        public int CommuInvertDirectionInt
        {
            // Integer form of the flag (1/0) for places that need a number.
            get { if (commuInvertDirection) return 1; return 0; }
        }
        /// <summary>
        /// Get / Set CommuAngle
        /// </summary>
        public int CommuAngle
        {
            set { commuAngle_degree = value; }
            get { return commuAngle_degree; }
        }
        /// <summary>
        /// Get / Set CommuInvertHallDirection
        /// </summary>
        public Boolean CommuInvertHallDirection
        {
            set { commuInvertHallDirection = value; }
            get { return commuInvertHallDirection; }
        }
        public int CommuInvertHallDirectionInt
        {
            get { if (commuInvertHallDirection) return 1; return 0; }
        }

        int errorNo;
        string errorStr;

        /// <summary>
        /// Set motor error number and description
        /// </summary>
        /// <param name="no"></param>
        /// <returns></returns>
        public int Set_ErrorNo(int no)
        {
            // Any number is stored. Numbers without a text below leave ErrorStr empty while
            // ErrorNo keeps the number, including 0.
            errorStr = "";  // no error
            errorNo = no;
            if (no == 01) errorStr = "Invalid motor type";
            if (no == 02) errorStr = "Invalid feedback type";
            if (no == 03) errorStr = "Inductance <= 0";
            if (no == 04) errorStr = "Resistance <= 0";
            if (no == 05) errorStr = "Invalid ReferencePoint current";
            if (no == 06) errorStr = "Invalid ReferencePoint speed";
            if (no == 07) errorStr = "Motor nominal point missing";
            if (no == 08) errorStr = "Confirm usage of proposed motor nominal point";
            return no;
        }
        /// <summary>
        /// Get no of Error
        /// </summary>
        public int ErrorNo 
        {
            get {return errorNo;}
        }
        /// <summary>
        /// Get Error text
        /// </summary>
        public string ErrorStr 
        {
            get { return errorStr; }
        }


        public object Clone()
        {
            // Shallow copy: brake, feedback, extension and choke stay shared with the original.
            // Use CloneMotor for separate copies.
            return this.MemberwiseClone();
        } 


        public bool MotorTypeIsNotDefined
        {
            get
            {
                return (motorType == eCO_MotorType.NotDefined);
            }
        }
        public bool MotorTypeIsRotative
        {
            get 
            {
                if (motorType == eCO_MotorType.RotativePM_sync_AC_Motor) return true;
                return false;
            }
        }
        public bool MotorTypeIsLinear
        {
            get { return motorType == eCO_MotorType.LinearPM_sync_AC_Motor; }
        }
        public bool Feedback_is_OK
        {
            get
            {
                // Rotative motors accept HiperfaceDSL, resolver, 1Vpp and 5 V AB encoders. Linear
                // motors accept 1Vpp, 5 V AB and both analog Hall types. An undefined motor type
                // never passes.
                if (MotorTypeIsRotative)
                {
                    // 1Vpp, 5V-TTL, Hiperface  and Resolver OK                
                    if (FeedbackType == eFeedbackType.HiperfaceDSL) return true;
                    if (FeedbackType == eFeedbackType.Resolver) return true;
                    if (FeedbackType == eFeedbackType.Encoder_1Vpp) return true;
                    if (FeedbackType == eFeedbackType.Encoder_AB_5V) return true;
                }
                if (MotorTypeIsLinear)
                {
                    // 1Vpp, 5V-TTL and Hall Feedback OK
                    if (FeedbackType == eFeedbackType.Encoder_1Vpp) return true;
                    if (FeedbackType == eFeedbackType.Encoder_AB_5V) return true;
                    if (FeedbackType == eFeedbackType.Analog_HALL__90) return true;
                    if (FeedbackType == eFeedbackType.Analog_HALL_120) return true;
                }
                return false;
            }
        }






        #region check functions
        /// <summary>
        /// Returns true, if PTC or NTC is available
        /// </summary>
        /// <returns></returns>
        public bool HasPTCNTC()
        {
            // check temperature sensor    
            if (tempSensorType == eThermalSensorType.NTC) return true;
            // PTC and NTC are switching sensors, so HasTempSensor, which lists only KTY and
            // PT1000, does not count them.
            if (tempSensorType == eThermalSensorType.PTC) return true;
            return false;
        }
        /// <summary>
        /// Returns true, if temperature sensor is available
        /// </summary>
        /// <returns></returns>
        public bool HasTempSensor()
        {
            // check temperature sensor    
            if (tempSensorType == eThermalSensorType.KTY_84) return true;
            if (tempSensorType == eThermalSensorType.KTY_83) return true;
            if (tempSensorType == eThermalSensorType.PT1000) return true;
            return false;
        }
        /// <summary>
        /// Tests, if Brake is integrated
        /// </summary>
        /// <returns>true, if brake is available</returns>
        public bool HasBrake()
        {
            // Reads the current brake object, so it follows whatever was assigned through Brake.
            return (brake.Type != eBrakeType.No_Brake);
        }

        public string TEMP_CalcWarningTemperature()                 // compatible to PA/MAC
        {
            // Reads the field directly, not TemperatureWarnLevel, so an unset level (0) is not
            // replaced by the default here. The polynomials take this resistance in Ohm.
            int val = temperatureWarnLevel;  // in Ohm!
            double temperature = 0.0;
            string str = "";
            // Each sensor has its own cubic fit from resistance to °C. Other sensor types leave
            // the temperature at 0.0.
            if (tempSensorType == eThermalSensorType.KTY_83) //KTY83
            {
                temperature = 0.0000000065121295359270 * val * val * val -
                              0.0000505952550201931 * val * val +
                              0.211940876620958 * val -
                              143.010579250924;
            }
            if (tempSensorType == eThermalSensorType.KTY_84) //KTY84
            {
                temperature = 0.00000001337900 * val * val * val -
                               0.00009103001700 * val * val +
                               0.31090385182700 * val -
                               133.37780436345700;

            }
            if (tempSensorType == eThermalSensorType.PT1000) //PT1000
            {
                temperature = 0.0000000011001067626640 * val * val * val +
                              0.0000060587459440264900 * val * val +
                              0.2405346420619610 * val -
                              247.7016989753710;
            }
            // A result of 0 °C or below, which includes unsupported sensors, yields an empty
            // string rather than a reading.
            if (temperature > 0.0)//only exact temperature value
            {
                try
                {
                    str = String.Format("-> {0:0.0} °C", temperature);
                }
                catch { }
            }
            return str;
        }

        public PSD_Ax_Motor CloneMotor()
        {
            // The new instance is replaced straight away by the shallow clone on the next line.
            PSD_Ax_Motor mot = new PSD_Ax_Motor();
            mot = (PSD_Ax_Motor)this.Clone();
            // Extension, brake and feedback are cloned separately so edits on the copy do not
            // reach the original. The choke stays shared with the original.
            mot.extension1 = (PSD_Ax_MotorExt1)this.extension1.Clone();
            mot.Brake = (PSD_Ax_MotorBrake)this.Brake.Clone();
            mot.Feedback = (PSD_Ax_Feedback)this.Feedback.Clone();
            return mot;
        }
        public void SetMotorToUserModel()     // SetMotorToUser(); compatible to PA/MAC
        {
            // Only a motor flagged through SetModifiedFlag is switched to a user model.
            if (!IsModified) return;  
            
            if (MotorTypeIsLinear)
            {
                // Linear motors get series model 0xFFFF and all others 0xFFFE. Both get
                // manufacturer code 255.
                extension1.MotorSeriesTypeModel = 0xFFFF;           // auch mit Seldelio Editor schon so ok -> ExtType = 65535
            }
            else
            {
                extension1.MotorSeriesTypeModel = 0xFFFE;           // auch mit Seldelio Editor schon so ok -> ExtType = 65534
            }
            extension1.ManufacturerCode = 255;
        }
        public void SetModifiedFlag()  // SetMotorModified
        {
            IsModified = true;
        }

        public double kx
        {
            get
            {   // EMK in V*s/A*rad, Konstante - für verschiedene Motortypen unterschiedlich!!
                // The rotative constant is divided by Faktor_kx and the linear one multiplied,
                // because the two units differ. An undefined type returns 1.
                if (MotorTypeIsRotative)            // RotativePM_sync_AC_Motor 
                    return RotMotorVoltageConstant / Faktor_kx;
                if (MotorTypeIsLinear)              // LinearPM_sync_AC_Motor
                    return LinMotorVoltageConstant * Faktor_kx;
                return 1;
            }
        }
        public string kx_text   //  Konstante - für verschiedene Motortypen unterschiedlich!!
        {
            get
            {   
                // Every non-rotative type, including NotDefined, shows the linear formula text.
                if (MotorTypeIsRotative)            // RotativePM_sync_AC_Motor 
                    return "Kt = EMF / Faktor_Kt [Nm/A]";
                else                                // LinearPM_sync_AC_Motor
                    return "Kf = EMF * Faktor_Kf [N/A]";             
            }
        }
        public double Faktor_kx
        {
            get
            {
                // 85.503 matches Faktor_kx_rot, and 1.225 matches Faktor_kx_lin rounded.
                if (MotorTypeIsRotative)            // RotativePM_sync_AC_Motor 
                    return 85.503;
                else if (MotorTypeIsLinear)         // LinearPM_sync_AC_Motor
                    return 1.225;
                return 1;
            }
        }
        /// <summary>
        /// Returns on of the Alpha values
        /// </summary>
        /// <returns></returns>
        public double dAlpha()
        {
            // dAlpha = Motorloaddegree = Line Voltage depending Load Angle
            int u = extension1.RP__UsedVoltage;
            // Picks the rated load angle of the lowest voltage band that covers the used voltage.
            // Voltages above 480 give 0, so sin(alpha) in MaxRPM is 0.
            if (u <= 115) return extension1.AlphaAngleRated_115V;
            else if (u <= 230) return extension1.AlphaAngleRated_230V;
            else if (u <= 400) return extension1.AlphaAngleRated_400V;
            else if (u <= 480) return extension1.AlphaAngleRated_480V;
            else return 0.0;
        }


        /// <summary>
        /// Returns EMK
        /// </summary>
        public double EMK
        {
            get
            {
                if (MotorTypeIsRotative)            // RotativePM_sync_AC_Motor 
                    return RotMotorVoltageConstant;
                if (MotorTypeIsLinear)              // LinearPM_sync_AC_Motor
                    return LinMotorVoltageConstant;
                return 0;
            }
        }
        public double PoleNo
        {
            get
            {
                if (MotorTypeIsRotative)            // RotativePM_sync_AC_Motor 
                    return numberOfPoles;
                // Linear motors are always treated as having 2 poles, whatever numberOfPoles
                // holds.
                return 2.0;            // LinearPM_sync_AC_Motor
            }
        }
        /// <summary>
        /// Solves y*v^2 + 2*x*v + aa = 0 for its positive root v, the speed the drive voltage can
        /// still reach. Choke resistance and inductance are added in series with the motor's own
        /// values.
        /// </summary>
        public double MaxRPM(eMainsVoltageVAC mainsvoltage)
        {
            //------------------------------------------- Calc maximum motor speed in rpm ---

            double R_motor = resistance_mOhm + choke.Resistance;
            double L_motor = inductance_uH + choke.Inductance;
            double I_p_peak = extension1.RP__Current;
            double alpha = dAlpha();
            double U_drive = (int)mainsvoltage;
            // The 24 V test entry does not carry its voltage as its enum value, so 24 is set by
            // hand.
            if (mainsvoltage == eMainsVoltageVAC._24Vtestm)
            {
                U_drive = 24;
            }
            // alpha [degree]: 0 - 90

            double sin_alpha = Math.Sin((alpha * Math.PI) / 180);
            // Used as 1 + sin^2(alpha) with alpha in degrees, 0 to 90.
            double U1_Drive_ueber_U_mot = 1 + Math.Pow(sin_alpha, 2);
            double x = 1.94924200308419e-9 * EMK * I_p_peak * R_motor;
            double y = 6.544984694978730e-21 * Math.Pow(L_motor, 2) * Math.Pow(PoleNo, 2) * Math.Pow(I_p_peak, 2) * U1_Drive_ueber_U_mot;
            y = y + 1.5915494309189500e-6 * Math.Pow(EMK, 2);
            y = y - 2.0412414523193100e-13 * EMK * L_motor * PoleNo * I_p_peak * sin_alpha;
            // aa is negative for any real mains voltage, which keeps the root below real and
            // positive when y > 0.
            double aa = -3.18309886183790 * Math.Pow(U_drive * 1.0, 2);
            aa = aa + 2.38732414637843e-12 * Math.Pow(R_motor, 2) * Math.Pow(I_p_peak, 2) * U1_Drive_ueber_U_mot;

            double val = -x / y + Math.Sqrt(Math.Pow(x, 2) / Math.Pow(y, 2) - aa / y);

            // Stores the result for the current type and zeroes the other field, so
            // MaxCalculatedMotorSpeed and RatedSpeedCouldNotBeReached read a consistent pair.
            if (MotorTypeIsRotative)
            {
                rotMaxCalculatedMotorSpeed_rpm = (uint)val;
                linMaxCalculatedMotorSpeed_mm_s = 0;
            }
            if (MotorTypeIsLinear)
            {
                // For linear motors the root is scaled by LinPitch / 60000. A root of 6000 with
                // LinPitch 32000 gives 3200 mm/s.
                val = val * LinPitch / 60000.0;
                linMaxCalculatedMotorSpeed_mm_s = (uint)val;
                rotMaxCalculatedMotorSpeed_rpm = 0;
            }

            // Rotative motors return rpm and linear ones mm/s. The uint fields hold the truncated
            // value.
            return val;
        }
        /// <summary>
        /// Checks, if the rated speed can be reached with the
        /// given motor and drive parameters
        /// </summary>
        /// <param name="mainsVoltage">Mains voltage to use</param>
        /// <returns>true, if speed is not reachable</returns>
        public bool RatedSpeedCouldNotBeReached(eMainsVoltageVAC mainsVoltage)
        {
            // test if rated speed could be reached		
            MaxRPM(mainsVoltage);

            if (MotorTypeIsRotative)
            {
                return (rotMaxCalculatedMotorSpeed_rpm < Extension1.RP__Speed);
            }
            else if (MotorTypeIsLinear)
            {
                return (linMaxCalculatedMotorSpeed_mm_s < Extension1.RP__Speed);
            }
            // An undefined motor type is never reported as too slow.
            return false;
        }

        /// <summary>
        /// Is motor data fine to send them on PSD?
        /// </summary>
        public bool Motor_has_valid_Data
        {
            get
            {
                if (!Feedback_is_OK)                                        // check if feedback settings are OK
                    return false;
                // The name check is case-insensitive and needs the trailing space. MotorName must
                // not be null here.
                if (motorName.ToLower().StartsWith("undefined "))   // Undefined Motor?
                    return false;
                return true;
            }
        }


        public double Faktor_kx_rot
        {
            get
            {
                // sqrt(6) * 2*pi * 1000 / 180, about 85.503, the same as Faktor_kx for rotative
                // motors.
                return Math.Sqrt(6.0) * 2 * 3.141592653589793 * 1000 / 180.0;
            }
        }
        public double Faktor_kx_lin
        {
            get
            {
                // sqrt(3/2), about 1.2247, which rounds to Faktor_kx for linear motors.
                double sqrt3 = Math.Sqrt(3.0);
                double sqrt2 = Math.Sqrt(2.0);
                return sqrt3 / sqrt2;
            }
        }
        /// <summary>
        /// Public so Kt_WarningMessage can show the band. Both hold the values of the last KT_Check
        /// call, and 1.0 for an undefined type.
        /// </summary>
        public double x6076max, x6076min;
        /// <summary>
        /// Check if Kt is between given Band (rated Torque)
        /// In Order to support VW3S3 Motors test against rated torque only (not emergency max)!
        /// </summary>
        /// <returns>true, if Kt is ok</returns>
        public bool KT_Check()
        {
            double min_k_Nm = 1.0;
            double max_k_Nm = 1.0;
            x6076max = 1.0;
            x6076min = 1.0;
            if (MotorTypeIsRotative)
            {
                // 6076 rotTorqueReference [Nm]: Reference value that indicates the motor torque for which the reference torque current unit [1/1 I_nom

                max_k_Nm = (this.EMK + 0.5) / Faktor_kx_rot;
                min_k_Nm = (this.EMK - 0.5) / Faktor_kx_rot;

                x6076max =    Math.Floor(this.ratedCurrent_mA * max_k_Nm - 0.5);
                 x6076min = Math.Floor(this.ratedCurrent_mA * min_k_Nm + 0.5);

                // With the reference point active, its torque is checked instead of the catalog
                // rated torque.
                if (extension1.RP_Active)
                {
                    // Accepted band is 80 % of the minimum to 110 % of the maximum. For the
                    // example above that is 1861.6 to 2585 mNm.
                    if (extension1.RP__TorqueForce > x6076max*1.10)    // security buffer 10percent
                        return false;
                    if (extension1.RP__TorqueForce < x6076min*0.8)       // security buffer 20percent
                        return false;
                }
                else
                {
                    if (rotRatedTorque_mNm > x6076max*1.10)    // security buffer 10percent
                        return false;
                    if (rotRatedTorque_mNm < x6076min*0.8)       // security buffer 20percent
                        return false;

                }
            }
            if (MotorTypeIsLinear)
            {
                // 7119 linRFRef [mN]: Reference value that indicates the motor force for which the reference force unit [1/1 I_nom] in DL
               

                min_k_Nm = (this.EMK - 0.5) * Faktor_kx_lin;
                max_k_Nm = (this.EMK + 0.5) * Faktor_kx_lin;
                x6076max = Math.Floor  (this.ratedCurrent_mA * max_k_Nm + 0.5); //  rated force in mN = rated cur * force const EMK
                x6076min = Math.Floor( this.ratedCurrent_mA * min_k_Nm - 0.5);

                // As in the rotative branch, an active reference point replaces the catalog rated
                // force.
                if (this.extension1.RP_Active)
                {
                    if (extension1.RP__TorqueForce > x6076max*1.10)    // security buffer 10percent
                        return false;
                    if (extension1.RP__TorqueForce < x6076min*0.8)       // security buffer 20percent
                        return false;
                }
                else
                {
                    if (this.LinRatedForce  > x6076max*1.10)    // security buffer 10percent
                        return false;
                    if (this.LinRatedForce  < x6076min*0.8)       // security buffer 20percent
                        return false;
                }
            }
            // Motors of undefined type always pass.
            return true;
        }
        public string Kt_WarningMessage()
        {
            string msg = "";
            if (MotorTypeIsLinear)
            {
                // Shows the same widened band that KT_Check tested, so call KT_Check first. For an
                // undefined type the message is empty.
                msg = string.Format("Force outside valid range {0} .. {1} mN", x6076min*0.8, x6076max*1.10);
            }
            if (MotorTypeIsRotative)
            {
                msg = string.Format("Torque outside valid range {0} .. {1} mNm", x6076min * 0.8, x6076max * 1.10);
            }
            return msg;
        }
        #endregion
    }
}
namespace DorveRel
{
    /// <summary>
    /// Brake Parameters
    /// </summary>
    public class PSD_Ax_MotorBrake
	{
        // Class attributes
        private eBrakeType brakeType;
        private UInt16 brakeOpenTimeDelay_ms;    // brake opening time, in ms
        private UInt16 brakeCloseTimeDelay_ms;   // brake closing time, in ms
            
		/// <summary>
		/// Constructor of class PSD_Ax_MotorBrake
		/// </summary>
		public PSD_Ax_MotorBrake()
		{
            // The default brake is "none" with zero delays, so HasBrake is false until a type is
            // set.
            brakeType = eBrakeType.No_Brake;
            brakeOpenTimeDelay_ms = 0;
            brakeCloseTimeDelay_ms = 0;
		}
        /// <summary>
        /// Creates new MotorBrake
        /// </summary>
        /// <param name="type">eBrakeType</param>
        /// <param name="opentime">Time to open, in ms</param>
        /// <param name="closetime">Time to close, in ms</param>
        public PSD_Ax_MotorBrake(eBrakeType type, UInt16 opentime, UInt16 closetime)
        {
            brakeType = type;
            brakeOpenTimeDelay_ms = opentime;
            brakeCloseTimeDelay_ms = closetime;
        }

        /// <summary>
        /// Get / Set BrakeType
        /// </summary>
        public eBrakeType Type
        {
            set { brakeType = value; }
            get { return brakeType; }
        }
        /// <summary>
        /// Gets / sets Brake opening time
        /// </summary>
        public UInt16 OpenTimeDelay
        {
            set { brakeOpenTimeDelay_ms = value; }
            get { return brakeOpenTimeDelay_ms; }
        }
        /// <summary>
        /// Gets / sets Brake closing time
        /// </summary>
        public UInt16 CloseTimeDelay
        {
            set { brakeCloseTimeDelay_ms = value; }
            get { return brakeCloseTimeDelay_ms; }
        }

        public object Clone()
        {
            // Shallow copy. All fields are value types, so the copy is independent.
            return this.MemberwiseClone();
        } 
    }
}
