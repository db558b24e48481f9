/*
 * Holds one axis's user-unit scaling. It keeps the feed ratio Feed/DrivingShaftRevolutions, the
 * user-unit and motor-shaft ratios, the factors between increments and user units, the
 * drive-modulo values and the SoftMotion scaling copies. ResetValues restores the defaults and
 * ends in ResetValues_UserUnit, which copies Feed and DrivingShaftRevolutions into the user-unit
 * ratio, so the feed must be reset first. Calc_IncrPerUU combines the three ratios into increments
 * per user unit, and the drive-modulo check and several display and modulo helpers build on it.
 * UU_StringName_Achse alone decides whether user units are shown: a name that is empty or the
 * sentinel "disabled" makes the labels fall back to "Incr".
 */
using System;
using System.Diagnostics;

namespace DorveRel
{
    /// <summary> PSD_Ax_UserUnit
    /// PSD(2)-Axis- UserUnit Datafields and methodes
    /// </summary>
    public class PSD_Ax_UserUnit
    {
        #region Data fields

        //--------------------------------------------------
        //	User Unit
        //--------------------------------------------------
        private PSD_Ax theAxis;

        /// <summary>
        /// Set by UU_SET_calculationOK, cleared by UU_RESET_calculationOK and read through
        /// UU_CalculationOK. It is already true after construction, because ResetValues ends in
        /// ResetValues_UserUnit(true).
        /// </summary>
        bool uu_calculationOK;

        public bool InertiaUnknown;
        /// <summary>
        /// ResetIncPerRev sets the feed ratio to 10000/1 and CALC_Ratio rewrites both parts.
        /// Calc_rev_mm divides by Feed.
        /// </summary>
        public UInt32 Feed; //------ENCODER INCREMENT / Drive Motor (+gear) Revolutions
        public UInt32 DrivingShaftRevolutions; //---Drive Motor (+gear) Revolutions

        public eInvertMotorDirection InvertMotorRotation;

        // Überzählige UU-Angaben
        public UInt32 GearMotorShaftRevolution;
        public UInt32 GearDrivingShaftRevolution;
        public UInt32 VelocityFactor_Numerator;
        public UInt32 VelocityFactor_Denominator;
        public UInt32 AccelerationFactor_Numerator;
        public UInt32 AccelerationFactor_Denominator;
        public UInt32 JerkFactor_Numerator;
        public UInt32 JerkFactor_Denominator;

        /// <summary>
        /// Modulo value in increments. CALC_UU_DriveModulo_Numerator divides it by Calc_IncrPerUU
        /// for display.
        /// </summary>
        public UInt32 DriveModulo_Numerator;
        public UInt32 DriveModulo_Denominator;

        //	SoftMotion CNC SETTINGS (SM 5000...)
        private UInt32 sm5000; //Float ScalingIncOrUnits; //5000
        private UInt32 sm5001; //UDINT ScalingMotorTurns1; //5001
        private UInt32 sm5002; //UDINT ScalingMotorTurns2; //5002
        private UInt32 sm5003; //UDINT ScalingGearOutput1; //5003
        private UInt32 sm5004; //UDINT ScalingGearOutput2; //5004
        private UInt32 sm5005; //UDINT ScalingUnits; //		5005
        private bool sm5006; //BOOL b5006InvertDirection;	//5006

        #region PSD Target UserUnit

        /// <summary>
        /// ResetValues_UserUnit copies the feed ratio in here. With the motor-shaft pair at 1/1,
        /// Calc_IncrPerUU then gives exactly 1 increment per user unit.
        /// </summary>
        public UInt32 UU_Numerator;
        public UInt32 UU_Denominator;

        public string UU_StringName_Achse;

        //-----------

        public UInt32 UU_MotorShaft_Numerator;
        public UInt32 UU_MotorShaft_Denominator;

        /// <summary>
        /// Inc2UU and UU2Inc pick these factors by type. ResetValues_UserUnit sets all six to 1, so
        /// conversions leave values unchanged after a reset.
        /// </summary>
        public Double Pos_Inc2UU;
        public Double Pos_UU2Inc;

        public double Vel_Inc2UU;
        public double Vel_UU2Inc;

        public double Acc_Inc2UU;
        public double Acc_UU2Inc;

        public UInt32 Incr_rev_num_new;
        public UInt32 Incr_rev_denom_new;

        /// <summary>
        /// Quotient z/n from the last DriveModulo_Numerator_Check_OK call that got past its zero
        /// test. A call that fails earlier leaves the previous value.
        /// </summary>
        public decimal DriveModuloCheckValue;
        public string ERR_DriveModulo_Check;

        public string ERR_UU_Calculation;
        public string ERR_Action;

        //-------------------
        #endregion PSD Target UserUnit Datafields

        #endregion Data fields

        public PSD_Ax_UserUnit(PSD_Ax axis)
        {
            //--------------------------------------------------
            //	User Unit - Initialisierungswerte
            //--------------------------------------------------
            theAxis = axis;
            // Gives Feed, the denominators and the calculation flag defined starting values before
            // any other member runs. A DrivingShaftRevolutions of 0 would make Calc_IncrPerUU
            // infinite or NaN.
            ResetValues();
            
        }

        /// <summary>
        /// reset values to startup values
        /// </summary>
        public void ResetValues()
        {
            //
            //	wichtige (umzurechnende) Werte vorbelegen
            //
            InertiaMinimum = 0;
            InertiaMaximum = 0;

            // Must come before ResetValues_UserUnit below, which copies Feed and
            // DrivingShaftRevolutions into UU_Numerator and UU_Denominator. In the other order the
            // old feed ratio would be copied.
            ResetIncPerRev();

            InvertMotorRotation = eInvertMotorDirection.NonInverted;

            InertiaUnknown = true;

            // Überzählige UU-Angaben
            GearMotorShaftRevolution = 1;			// #11350
            GearDrivingShaftRevolution = 1;			// #11351
            VelocityFactor_Numerator = 1;			// #11352
            VelocityFactor_Denominator = 1;		    // #11353
            AccelerationFactor_Numerator = 1;		// #11354
            AccelerationFactor_Denominator = 1;	// #11355
            JerkFactor_Numerator = 1;				// #11356
            JerkFactor_Denominator = 1;			// #11357

            // A numerator of 0 makes the modulo value 0, so CALC_UU_DriveModulo_Numerator returns
            // 0 in either unit.
            DriveModulo_Numerator = 0;					// #11400
            DriveModulo_Denominator = 1;

            ResetValues_UserUnit(true);
        }

        public void ResetIncPerRev()
        {
            // Default of 10000 increments per 1 drive-shaft revolution.
            Feed = 10000;
            DrivingShaftRevolutions = 1;
        }

        public PSD_Ax TheAxis
        {
            get { return theAxis; }
        }

        #region Inertia (Default Settings)
        //--------------------------------
        //	Inertia (Default Settings)
        //--------------------------------

        /// <summary> InertiaMinimum (ushort) </summary>
        public UInt32 InertiaMinimum { get; set; }

        /// <summary> InertiaMaximum (ushort) </summary>
        public UInt32 InertiaMaximum { get; set; }

        public UInt32 InertiaMinimum_RES { get; set; }
        public UInt32 InertiaMaximum_RES { get; set; }

        public int InertiaUnknownInt
        {
            get
            {
                if (InertiaUnknown) return 1;
                else return 0;
            }
        }

        #endregion Inertia (Default Settings)
        
        //--------------------------------
        //	SoftMotion SETTINGS 
        //--------------------------------

        public int SM_AxisNo { get; set; }

        public bool SM_SubmitSettingsToSoftMotion { get; set; } 
        public bool SM_ReloadSettingsFromSoftMotion { get; set; }

        public bool SM_SubmitSettingsToSoftMotion_OK { get; set; }
        public string SM_SubmitSettingsToSoftMotion_ErrMsg { get; set; }

        /*-------
        •  Feed  constant:    number of encoder increment per scaling factor (scaling factor defined by next two values)
        •  User  Units  per  Motor  Rev:  number  of  user  units  per  Motor  rev  –motor  side  of  the  scaling  factor
        •  Motor  Rev  per  Distance  Rev:  number  of  motor  shaft  revolutions  per  distance  rev  oroutput  rev–  load  side of the scaling factor
        -------*/

        // 5000
        //ScalingIncrements
        public UInt32 SM_ScalingIncs { get { return sm5000; } set { sm5000 = value; } }
        // 5001
        public UInt32 SM_ScalingMotorTurns1 { get { return sm5001; } set { sm5001 = value; } }
        // 5002
        public UInt32 SM_ScalingMotorTurns2 { get { return sm5002; } set { sm5002 = value; } }

        // 5003
        public UInt32 SM_ScalingGearOutput1 { get { return sm5003; } set { sm5003 = value; } }
        // 5004
        public UInt32 SM_ScalingGearOutput2 { get { return sm5004; } set { sm5004 = value; } }

        // 5005
        public UInt32 SM_ScalingUnits { get { return sm5005; } set { sm5005 = value; } }

        // 5006
        public bool SM_InvertDirection { get { return sm5006; } set { sm5006 = value; } }


        // IntVect [sv1] 0x5900.08  #11334 #11364
        // IntVect [sv2] 0x5900.07  #11335 #11365
        // IntVect [sv3] 0x5900.06  #11336 #11366
        // IntVect [sv4] 0x5900.05  #11337 #11367
        // IntVect [sv5] 0x5900.04  #11338 #11368
        // IntVect [sv6] 0x5900.03  #11339 #11369
        // IntVect [sv7] 0x5900.02  #11340 #11370

        public void Set_InvertMotorRotation(UInt32 imr)
        {
            // An input of 1 is mapped to 192 before the cast. Any other value is cast to the enum
            // as is, whether or not it names a member.
            if (imr == 1) imr = 192;
            try
            {
                InvertMotorRotation = (eInvertMotorDirection) imr;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
            }

        }

        public bool SM_ScalingValuesAreInconsistent
        {
            get
            {
                // Only Feed, DrivingShaftRevolutions and the Inverted direction are checked. The
                // sm backing fields start at 0, so with the default Feed of 10000 this stays true
                // until SM_ScalingIncs and SM_ScalingMotorTurns1 are set to match.
                if (Feed != SM_ScalingIncs) return true;
                if (DrivingShaftRevolutions != SM_ScalingMotorTurns1) return true;
                if (InvertMotorRotation == eInvertMotorDirection.Inverted) return true;
                return false;
            }
        }
        

        #region User Unit helper

        public void ResetValues_UserUnit(bool set_UU_Calculation_OK)
        {
            // Passing null stores the sentinel "disabled", so after a reset UU_Enabled is false.
            SetUserUnitName(null); // UserUnit Anzeige ausschalten

            // The copied feed ratio cancels in Calc_IncrPerUU. With the defaults, 10000/1 divided
            // by (10000/1 × 1/1) gives 1.
            UU_Numerator = Feed;
            UU_Denominator = DrivingShaftRevolutions;

            UU_MotorShaft_Numerator = 1;
            UU_MotorShaft_Denominator = 1;

            Pos_Inc2UU = 1d;
            Pos_UU2Inc = 1d;

            Vel_Inc2UU = 1d;
            Vel_UU2Inc = 1d;

            Acc_Inc2UU = 1d;
            Acc_UU2Inc = 1d;

            // When the flag is false, uu_calculationOK keeps its earlier state, so a preceding
            // UU_RESET_calculationOK stays in effect.
            if (set_UU_Calculation_OK)
            {
                UU_SET_calculationOK();
            }
        }

        public string Get_UserUnit_Name
        {
            get
            {
                if (UU_Enabled)
                {
                    return UU_StringName_Achse;
                }
                else
                {
                    return UserUnit_Incr;
                }
            }
        }

        public string UserUnit_Incr
        {
            get
            {
                return "Incr";
            }
        }

        public void SetUserUnitName(string newUserUnit)
        {
            // Null and empty both become the sentinel, so UU_StringName_Achse is never left empty
            // by this method.
            if (string.IsNullOrEmpty(newUserUnit))
            {
                UU_StringName_Achse = "disabled";
            }
            else
            {
                UU_StringName_Achse = newUserUnit;
            }
        }

        public bool UU_Enabled
        {
            get
            {
                // The comparison is case-sensitive, so a name such as "Disabled" counts as
                // enabled.
                if (string.IsNullOrEmpty(UU_StringName_Achse)) return false;
                return !(UU_StringName_Achse == "disabled");
            }
        }

        public bool UU_Disabled
        {
            get
            {
                return !UU_Enabled;
            }
        }

        private string Get_UserUnit2(byte uutype)
        {
            // Types 0 and 1 get no suffix; 2, 4 and 8 get per second, squared and cubed. Any other
            // value, such as 3 or 16, gives "??".
            if (uutype < (byte)2) return "";
            if (uutype == (byte)2) return "/s";
            if (uutype == (byte)4) return "/s²";
            if (uutype == (byte)8) return "/s³";
            return "??";
        }

        /// <summary>
        /// With showUserUnit true, both branches give the same result: name "mm" and type 4 give
        /// "[mm/s²]", or "[Incr/s²]" when user units are off. Only when it is false does type 8
        /// differ, giving the fixed "[500us]", while type 2, for example, gives "[inc/s]".
        /// </summary>
        public string Get_UserUnit(bool showUserUnit, byte uutype)
        {
            if (uutype == (byte)8)
            {
                if (showUserUnit)
                {
                    return string.Format("[{0}{1}]", Get_UserUnit_Name, Get_UserUnit2(uutype));
                }
                else
                    return "[500us]";
            }
            else
            {
                if (showUserUnit)
                {
                    return string.Format("[{0}{1}]", Get_UserUnit_Name, Get_UserUnit2(uutype));
                }
                else
                    return string.Format("[inc{0}]", Get_UserUnit2(uutype)); ;
            }
        }



        public double UU2Inc(byte uutype)
        {
            // Types 1, 2 and 4 select the position, velocity or acceleration factor. Every other
            // type, 8 included, uses 1.
            switch (uutype)
            {
                case 1: return Pos_UU2Inc;
                case 2: return Vel_UU2Inc;
                case 4: return Acc_UU2Inc;
            }
            return 1.0d;
        }


        public object UU2Inc_Value(byte uutype, object initValue)
        {
            // The value goes through ToString and is parsed with the current culture. A null
            // initValue throws NullReferenceException and non-numeric text throws FormatException.
            // The result is a boxed double.
            double free_per_uu = UU2Inc(uutype);
            double val = double.Parse(initValue.ToString());
            return val / free_per_uu;
        }

        public string UU2Inc_Value(byte uutype, string initValue)
        {
            // Null or empty text comes back unchanged without being parsed.
            if (string.IsNullOrEmpty(initValue))
            {
                return initValue;
            }
            double free_per_uu = UU2Inc(uutype);
            double val = double.Parse(initValue.ToString()) / free_per_uu;
            return val.ToString();
        }

        public double UU2Inc_doubleValue(byte uutype, double inValue)
        {
            double free_per_uu = UU2Inc(uutype);  
            // Multiplies by the UU2Inc factor, with the same type selection and the same fallback
            // of 1.
            double val = inValue* free_per_uu;
            return val;
        }


        public double Inc2UU(byte uutype)
        {
            // Same selection as UU2Inc, but over the Inc2UU factors.
            switch (uutype)
            {
                case 1: return Pos_Inc2UU;
                case 2: return Vel_Inc2UU;
                case 4: return Acc_Inc2UU;
            }
            return 1.0d;
        }


        public bool DriveModulo_Numerator_Check_OK(decimal dm_Numerator)
        {
            try
            {
                ERR_DriveModulo_Check = "";
                // Used only for the trace below. If a denominator is zero, this double is infinite
                // or NaN, the decimal cast throws OverflowException, and the catch stores its
                // message and returns false.
                var degree_per_UU = (decimal)Calc_IncrPerUU(); // "in Incr pro UU" 
                // z/n equals dm_Numerator × Calc_IncrPerUU, computed exactly in decimal. For
                // example, with Feed 10000/1, UU 360/1 and motor shaft 1/1, dm_Numerator 36 gives
                // z = 360000 and n = 360, so z/n = 1000.
                decimal z = dm_Numerator *
                            (decimal)UU_MotorShaft_Denominator *
                            (decimal)UU_Denominator *
                            (decimal)Feed;

                decimal n = (decimal)UU_MotorShaft_Numerator *
                            (decimal)UU_Numerator *
                            (decimal)DrivingShaftRevolutions;

                Debug.WriteLine(">>> DriveModulo_Numerator_Check_OK() <<<");
                Debug.WriteLine("dm_Numerator:                       " + dm_Numerator.ToString());
                Debug.WriteLine("UU_MotorShaft_Denominator:          " + UU_MotorShaft_Denominator.ToString());
                Debug.WriteLine("UU_Denominator:                     " + UU_Denominator.ToString());
                Debug.WriteLine("Feed:                               " + Feed.ToString());
                Debug.WriteLine(" z =                                " + z.ToString());
                Debug.WriteLine("UU_MotorShaft_Numerator:            " + UU_MotorShaft_Numerator.ToString());
                Debug.WriteLine("UU_Numerator:                       " + UU_Numerator.ToString());
                Debug.WriteLine("DrivingShaftRevolutions:            " + DrivingShaftRevolutions.ToString());
                Debug.WriteLine(" n =                                " + n.ToString());
                Debug.WriteLine("");
                Debug.WriteLine(" inc per UU = " + degree_per_UU.ToString());

                if (n == (decimal)0)
                {
                    ERR_DriveModulo_Check = "Denominator == 0;";
                    return false;
                }

                DriveModuloCheckValue = z / n;

                Debug.WriteLine("");
                Debug.WriteLine(" z / n = " + DriveModuloCheckValue.ToString());

                // The cast drops any fraction, and it throws OverflowException, which is caught
                // below, when the truncated value lies outside UInt32. A quotient of about 27.78
                // from dm_Numerator 1 in the example above fails the comparison.
                UInt32 toUnsignedInt32 = (UInt32) DriveModuloCheckValue;
                if ((decimal) toUnsignedInt32 != DriveModuloCheckValue)
                {
                    ERR_DriveModulo_Check = "Value >= 2^31";
                    return false;
                }

                // Only values below 2^31 pass. An integral value from 2^31 up to the UInt32
                // maximum falls through to return false with ERR_DriveModulo_Check still empty.
                if (toUnsignedInt32 < (UInt32)0x80000000) // hex für 2.147.483.648  
                {
                    return true;
                }
            }
            catch (Exception ex2)
            {
                ERR_DriveModulo_Check = ex2.Message;
            }

            return false;
        }


        //=====================================
        /// <summary>
        /// Anzahl der Incremente pro UU
        /// </summary>
        //=====================================
        public double Calc_IncrPerUU()
        {
            // Feed 10000 over 1, divided by (360/1 × 1/1), gives about 27.78 increments per user
            // unit. Because the arithmetic is in double, a zero denominator yields infinity or NaN
            // instead of throwing.
            var inc_per_revolution = (double)Feed / DrivingShaftRevolutions;

            var x = (double)UU_Numerator / UU_Denominator;
            var y = (double)UU_MotorShaft_Numerator / UU_MotorShaft_Denominator;
            return inc_per_revolution / (x * y);
        }

        public string GUI_GetText(eUU_Group group, bool isLinearMotor)
        {
            // Linear motors get wording per millimetre. Any group other than these three gives
            // "??".
            if (eUU_Group.GearRevolutionPerMotorRev == group)
            {
                if (isLinearMotor) return "Gear ratio";
                return "Gear revolution per motor revolution";
            }
            if (eUU_Group.UserUnitsPerGearRev == group)
            {
                if (isLinearMotor) return "User Units per mm";
                return "User Units per gear revolution";
            }
            if (eUU_Group.Feed == group)
            {
                if (isLinearMotor) return "(Fieldbus) Increments per mm (Feed Constant)";
                return "(Fieldbus) Increments per motor revolution / Feed constant";
            }

            return "??";
        }

        //=====================================
        /// <summary>
        /// Anzahl Encoder-Inkremente je Wegstrecke (USER_UNIT) errechnen
        /// </summary>
        //=====================================
        public string GUI_Get_ResultingIncrValue()
        {
            // For the example ratio this shows roughly 27.78 followed by "Incr per" and the unit
            // name.
            if (!UU_Disabled)
            {
                return string.Format("{0} Incr per {1}", Calc_IncrPerUU(), Get_UserUnit_Name);
            }

            return string.Format("{0}", "UserUnit disabled");
        }


        public double UU_Gear_Ratio
        {
            get
            {
                // Motor-shaft denominator over numerator, so 3/1 gives 3.0. A zero numerator gives
                // infinity, or NaN if both are zero.
                return (double) UU_MotorShaft_Denominator/ UU_MotorShaft_Numerator;
            }
        }


        public string GUI_Get_UserUnit_ActiveString(string formatstr)
        {
            return string.Format(formatstr, Get_UserUnit_Name);
        }

        //ratio muss z.B. 4000 sein, wenn 4 Inkr == 1 sein sollen
        public bool CALC_Ratio(long ratio)
        {
            // UU_Numerator is widened to UInt64 before the multiplication, so the product of the
            // two numerators cannot wrap. A negative ratio turns into a huge unsigned value.
            var numer = (UInt64)UU_Numerator * UU_MotorShaft_Numerator * (UInt64)ratio;
            // The product is formed in UInt64, so it cannot wrap.
            UInt64 denom = (UInt64)UU_Denominator * UU_MotorShaft_Denominator; // dieser Wert liegt unveränderbar fest

            //first make it simple
            var ggt = PSD_core.Math_GGT(numer, denom);
            // Both parts are divided only when PSD_core.Math_GGT returns at least 1, so a 0 result
            // never divides. For example, UU 360/1, motor shaft 1/1 and ratio 4000 give numer
            // 1,440,000 and denom 1.
            if (ggt >= 1)
            {
                numer = numer / ggt;
                denom = denom / ggt;
            }

            //return true if parameters are ok
            //--------------------------------------------------
            //	Ratio must be an UInt32 Value, check it
            //--------------------------------------------------
            decimal temp = (decimal)UU_Numerator * (decimal)UU_MotorShaft_Numerator * (decimal)ratio;
            // temp repeats the numerator product in decimal, where it cannot wrap. A three-factor
            // product beyond UInt64 is rejected here. The reduced pair must also fit in UInt32,
            // because it goes into Feed and DrivingShaftRevolutions.
            if (temp > new decimal(UInt64.MaxValue))
            {
                return false;
            } 
            else if (numer > 4294967295 || denom > 4294967295)
            {
                return false;
            }

            //--------------------------------------------------
            //	OK, write result
            //--------------------------------------------------

            Feed = (UInt32)numer;
            // Feed and DrivingShaftRevolutions are written only on success. A false return leaves
            // both untouched.
            DrivingShaftRevolutions = (UInt32)denom;
            return true;

        }

        public void CALC_IncrRev()
        {
            var lNumer = Feed;
            var lDenom = DrivingShaftRevolutions;
            double incrRev2 = lNumer / lDenom; // UU/Rev
            UInt32 num = DriveModulo_Numerator * UU_MotorShaft_Denominator * UU_Denominator; //Counts per full modulo cycle.
            UInt32 denom = DriveModulo_Denominator * UU_MotorShaft_Numerator * UU_Numerator; ; //USER_UNIT
            double incrRev = num / denom; // incr/UU 

            // Each pass doubles num by a left shift until the quotient reaches incrRev2. The num
            // != 0 test ends the loop once every set bit has been shifted out, which takes at most
            // 32 passes.
            while (incrRev < incrRev2 && num != 0)
            {
                num = num << 1; // <<==shift left //incr need to be met

                incrRev = num / denom; // inc/UU
            }
            Incr_rev_num_new = (UInt32)(num / PSD_core.Math_GGT(num, denom));
            Incr_rev_denom_new = (UInt32)(denom / PSD_core.Math_GGT(num, denom));
        }

        //berrechnet DriveModulo_Numerator in User Units, sofern ein UU eingetragen wurde / verwendet wird
        //ansonsten kommt der inc-Wert DriveModulo_Numerator zurück.
        public double CALC_UU_DriveModulo_Numerator()
        {
            // For example, 36000 increments at about 27.78 increments per user unit gives 1296.
            // With user units off, the raw increment count comes back.
            var dmModNum = (double)DriveModulo_Numerator;
            if (UU_Enabled)
            {
                dmModNum = DriveModulo_Numerator / Calc_IncrPerUU();
            }

            return dmModNum;
        }

        //komplettes DriveModulo_Numerator
        //Siehe Prüfung gem.#11400, muss kleiner 2^31 bleiben
        public double CALC_UU_DriveModulo_Numerator(bool showUU)
        {
            var dmModNum = (double)DriveModulo_Numerator;
            // Unlike the parameterless overload, showUU false returns increments even when user
            // units are enabled.
            if (showUU == false) return dmModNum;
            if (UU_Enabled)
            {
                dmModNum = DriveModulo_Numerator / Calc_IncrPerUU();
            }

            return dmModNum;
        }

        public string GUI_UU_Show(string strname, bool showUU)
        {
            // "Position" gives "Position [Incr]" when showUU is false, and "Position [mm]" when it
            // is true and the unit "mm" is enabled.
            string strUU = UserUnit_Incr;
            if (showUU)
            {
                strUU = Get_UserUnit_Name;
            }
            return string.Format("{0} [{1}]", strname, strUU);
        }

        public bool UU_CalculationOK
        {
            get
            {
                return uu_calculationOK;
            }
        }

        public void UU_SET_calculationOK()
        {
            uu_calculationOK = true;
        }

        public void UU_RESET_calculationOK(string actionstr)
        {
            // Also wipes the previous error text and records the triggering action.
            // UU_SET_calculationOK leaves both strings as they are.
            uu_calculationOK = false;
            ERR_UU_Calculation = "";
            ERR_Action = actionstr;
        }

        public string Calc_rev_mm_UU(int value)
        {
            // With Feed 10000/1 and user units off, 20000 gives "20000  (= 2 rev)". With the unit
            // "mm" at 100 increments each, it gives "20000  (= 2 rev = 200 mm) ". A negative value
            // makes Calc_rev_mm return empty, so only the number is printed.
            if (value == 0) return "disabled";

            string revmm = Calc_rev_mm(value);
            string uu = Calc_incr2UU(value);

            if (revmm != string.Empty)
            {
                {
                    if (uu != string.Empty)
                    {

                        return string.Format("{0}  (= {1} = {2}) ", value, revmm, uu);
                    }
                }
                return string.Format("{0}  (= {1})", value, revmm);
            }
            return string.Format("{0}", value);
        }

        public string Calc_rev_mm_UU2(double value)
        {
            // Zero and negative values give an empty string.
            if (value > 0)
            {
                string revmm = Calc_rev_mm(value);
                string uu = Calc_incr2UU(value);

                if (revmm != string.Empty)
                {
                    if (uu != string.Empty)
                    {
                        return string.Format("= {0} = {1}", revmm, uu);
                    }
                    else
                        return string.Format("= {0}", revmm);
                }
            }
            return string.Empty;
        }

        public string Calc_rev_mm(double value)
        {
            // Inverse feed ratio: 20000 × 1 / 10000 = 2. Every call reads theAxis.Motor, so
            // theAxis must be non-null.
            var res = value * DrivingShaftRevolutions / Feed;
            string einheit = "rev";
            if (theAxis.Motor.MotorTypeIsLinear)
            {
                einheit = "mm";
            }
            // Only a negative result yields the empty string that the two Calc_rev_mm_UU methods
            // test for.
            if (res < 0) return string.Empty;
            return string.Format("{0} {1}", res, einheit);
        }

        public string Calc_incr2UU(double value)
        {
            if (UU_Enabled)
            {
                var res = value / Calc_IncrPerUU();

                // G6 keeps six significant digits, so 1296.0000001 prints as 1296.
                return string.Format("{0:G6} {1}", res, UU_StringName_Achse);
            }
            return string.Empty;
        }
        #endregion User Unit helper
    }
}
