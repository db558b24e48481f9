/*
 * Holds one configured reaction per drive error condition of an axis and translates between those
 * fields and integer ids, called canOpenID in the code. SetValue and GetValue are parallel if-else
 * chains over the same ids, so a value written under an id is read back under that id.
 * CFG_GetValueToWrite builds its configuration text from GetValue. The motor temperature entry is
 * the only warning-typed field: it is written through SetWarningValue or its property, while
 * GetValue returns it cast to eErrorReaction. ResetValues, run by the constructor, returns every
 * field to its default, and SetValue and GetValue report ids they don't know through
 * PSD_core.GUI_ShowError_DevOnly.
 */
namespace DorveRel
{
    //----------------------------------------------
    public class PSD_Ax_ErrorReactions
    {
        /// <summary>
        /// One stored reaction per error condition; the integer-id methods and the public
        /// properties both read and write these same fields, so a change through either path is
        /// seen by the other.
        /// </summary>
        private eErrorReaction continuousOverCurrentMotor;
        private eErrorReaction shortCircuitEarthLeakage;
        private eErrorReaction currentContinuouslyLimited;
        private eErrorReaction excessTemperaturDrive;
        private eErrorReaction sToError;
        private eErrorReaction hwLimitSwitchPositiv;
        private eErrorReaction hwLimitSwitchNegativ;
        private eErrorReaction motorStall;
        /// <summary>
        /// The only warning-typed field; its property setter and SetWarningValue reduce any input
        /// to ErrorIsCompletelyDisregarded or Throw_warning.
        /// </summary>
        private eWarningReaction motorTemperaturWarning;
        private eErrorReaction speedTooHigh;
        /// <summary>
        /// Reached by id 0x7311, separate from speedTooHigh at 0x7310, and the only named error
        /// whose reset default is to disregard it.
        /// </summary>
        private eErrorReaction speedTooHigh2;
        private eErrorReaction speedTooHighWarning;
        private eErrorReaction swPositivLimit;
        private eErrorReaction swNegativLimit;
        private eErrorReaction feedbackError;
        private eErrorReaction sinCosInternalFeedbackError;
        private eErrorReaction feedbackCommunicationError;
        private eErrorReaction feedbackEepromDataInvalid;
        private eErrorReaction fbiSpeedToHigh;
        private eErrorReaction fbiBusInputOutOfRange;
        private eErrorReaction fbiInvalidModuloSettings;
        private eErrorReaction fbiOverflowInCalculationOfTheModuloFieldbusPosition;
        /// <summary>
        /// Shared by two ids, 0x8181 and 0x74AD, in both SetValue and GetValue, so writing either
        /// id changes what both return.
        /// </summary>
        private eErrorReaction invalidVelocity;
        private eErrorReaction invalidPositionSpecificationForMachineZero;
        private eErrorReaction followingError;
        private eErrorReaction followingErrorWarning;
        private eErrorReaction sinCosCounterOverflow;
        private eErrorReaction sinCosInvalidAccessToEncoderResources;
        private eErrorReaction sinCosCriticalSupplyVoltage;
        private eErrorReaction sinCosTransmitterCurrentApproachingLimit;
        private eErrorReaction sinCosFeedbackTemperatureApproachingLimit;
        private eErrorReaction sinCosPositionSingleturnUnreliable;
        private eErrorReaction sinCosPositionErrorMultiturn;
        private eErrorReaction sinCosUnknownEncoderType;
        private eErrorReaction fbiTimeOut;
        /// <summary>
        /// Sixteen user error fields F0 to FF for ids 0xFFF0 to 0xFFFF; the last hex digit of the
        /// id matches the field suffix.
        /// </summary>
        private eErrorReaction userErrorF0;
        private eErrorReaction userErrorF1;
        private eErrorReaction userErrorF2;
        private eErrorReaction userErrorF3;
        private eErrorReaction userErrorF4;
        private eErrorReaction userErrorF5;
        private eErrorReaction userErrorF6;
        private eErrorReaction userErrorF7;
        private eErrorReaction userErrorF8;
        private eErrorReaction userErrorF9;
        private eErrorReaction userErrorFA;
        private eErrorReaction userErrorFB;
        private eErrorReaction userErrorFC;
        private eErrorReaction userErrorFD;
        private eErrorReaction userErrorFE;
        private eErrorReaction userErrorFF;

        /// <summary>
        /// Runs ResetValues so a new instance starts with the same defaults that a later reset
        /// restores.
        /// </summary>
        public PSD_Ax_ErrorReactions()
        {
            ResetValues();
        }

        /// <summary>
        /// Restores defaults: the quick-down-ramp reaction for the named errors, Throw_warning for
        /// the motor temperature warning, and ErrorIsCompletelyDisregarded for speedTooHigh2 and
        /// the sixteen user errors.
        /// </summary>
        public void ResetValues()
        {

            continuousOverCurrentMotor = eErrorReaction.Ramp_down_with_quick_down_ramp__Disable_control_loops;
            shortCircuitEarthLeakage = eErrorReaction.Ramp_down_with_quick_down_ramp__Disable_control_loops;
            currentContinuouslyLimited = eErrorReaction.Ramp_down_with_quick_down_ramp__Disable_control_loops;
            // Goes through the ExcessTemperaturDrive property, whose setter only stores into
            // excessTemperaturDrive, so the effect is the same as a direct field write.
            ExcessTemperaturDrive = eErrorReaction.Ramp_down_with_quick_down_ramp__Disable_control_loops;
            sToError = eErrorReaction.Ramp_down_with_quick_down_ramp__Disable_control_loops;
            hwLimitSwitchNegativ = eErrorReaction.Ramp_down_with_quick_down_ramp__Disable_control_loops;
            hwLimitSwitchPositiv = eErrorReaction.Ramp_down_with_quick_down_ramp__Disable_control_loops;
            motorStall = eErrorReaction.Ramp_down_with_quick_down_ramp__Disable_control_loops;
            motorTemperaturWarning = eWarningReaction.Throw_warning;
            speedTooHigh = eErrorReaction.Ramp_down_with_quick_down_ramp__Disable_control_loops;
            speedTooHighWarning = eErrorReaction.Ramp_down_with_quick_down_ramp__Disable_control_loops;
            swNegativLimit = eErrorReaction.Ramp_down_with_quick_down_ramp__Disable_control_loops;
            swPositivLimit = eErrorReaction.Ramp_down_with_quick_down_ramp__Disable_control_loops;
            feedbackError = eErrorReaction.Ramp_down_with_quick_down_ramp__Disable_control_loops;
            sinCosInternalFeedbackError = eErrorReaction.Ramp_down_with_quick_down_ramp__Disable_control_loops;
            feedbackCommunicationError = eErrorReaction.Ramp_down_with_quick_down_ramp__Disable_control_loops;
            feedbackEepromDataInvalid = eErrorReaction.Ramp_down_with_quick_down_ramp__Disable_control_loops;
            fbiSpeedToHigh = eErrorReaction.Ramp_down_with_quick_down_ramp__Disable_control_loops;
            fbiBusInputOutOfRange = eErrorReaction.Ramp_down_with_quick_down_ramp__Disable_control_loops;
            fbiInvalidModuloSettings = eErrorReaction.Ramp_down_with_quick_down_ramp__Disable_control_loops;
            fbiOverflowInCalculationOfTheModuloFieldbusPosition = eErrorReaction.Ramp_down_with_quick_down_ramp__Disable_control_loops;
            invalidVelocity = eErrorReaction.Ramp_down_with_quick_down_ramp__Disable_control_loops;
            invalidPositionSpecificationForMachineZero = eErrorReaction.Ramp_down_with_quick_down_ramp__Disable_control_loops;
            followingError = eErrorReaction.Ramp_down_with_quick_down_ramp__Disable_control_loops;
            fbiTimeOut = eErrorReaction.Ramp_down_with_quick_down_ramp__Disable_control_loops;
            followingErrorWarning = eErrorReaction.Ramp_down_with_quick_down_ramp__Disable_control_loops;
            sinCosCounterOverflow = eErrorReaction.Ramp_down_with_quick_down_ramp__Disable_control_loops;
            sinCosInvalidAccessToEncoderResources = eErrorReaction.Ramp_down_with_quick_down_ramp__Disable_control_loops;
            sinCosTransmitterCurrentApproachingLimit = eErrorReaction.Ramp_down_with_quick_down_ramp__Disable_control_loops;
            sinCosCriticalSupplyVoltage = eErrorReaction.Ramp_down_with_quick_down_ramp__Disable_control_loops;
            sinCosPositionSingleturnUnreliable = eErrorReaction.Ramp_down_with_quick_down_ramp__Disable_control_loops;

            sinCosPositionErrorMultiturn = eErrorReaction.Ramp_down_with_quick_down_ramp__Disable_control_loops;
            sinCosFeedbackTemperatureApproachingLimit = eErrorReaction.Ramp_down_with_quick_down_ramp__Disable_control_loops;
            sinCosUnknownEncoderType = eErrorReaction.Ramp_down_with_quick_down_ramp__Disable_control_loops;

            // Set after the block above and not touched by the loop below, so its disregard
            // default stands.
            speedTooHigh2 = eErrorReaction.ErrorIsCompletelyDisregarded;

            // Runs i from 0xFFF0 to 0xFFFF inclusive, 16 ids, and the eErrorReaction SetValue
            // overload maps each one to its user field, e.g. 0xFFFA to userErrorFA. This depends
            // on those ids staying in SetValue's chain; an id missing there would only raise a
            // developer error and leave its field unset.
            for (int i = 0xFFF0; i <= 0xFFFF; i++)
            { SetValue(i, eErrorReaction.ErrorIsCompletelyDisregarded); }
        }

        /// <summary>
        /// Exposes userErrorF0, the field SetValue and GetValue reach with id 0xFFF0; it defaults
        /// to ErrorIsCompletelyDisregarded.
        /// </summary>
        public eErrorReaction PLC_UserErrorF0
        {
            get
            {
                return userErrorF0;
            }
            set
            {
                userErrorF0 = value;
            }

        }

        /// <summary>
        /// Same field as id 0xFFF1 in SetValue and GetValue; defaults to
        /// ErrorIsCompletelyDisregarded.
        /// </summary>
        public eErrorReaction PLC_UserErrorF1
        {
            get
            {
                return userErrorF1;
            }
            set
            {
                userErrorF1 = value;
            }

        }

        /// <summary>
        /// Same field as id 0xFFF2 in SetValue and GetValue.
        /// </summary>
        public eErrorReaction PLC_UserErrorF2
        {
            get
            {
                return userErrorF2;
            }
            set
            {
                userErrorF2 = value;
            }

        }

        /// <summary>
        /// Same field as id 0xFFF3 in SetValue and GetValue.
        /// </summary>
        public eErrorReaction PLC_UserErrorF3
        {
            get
            {
                return userErrorF3;
            }
            set
            {
                userErrorF3 = value;
            }

        }

        /// <summary>
        /// Same field as id 0xFFF4 in SetValue and GetValue.
        /// </summary>
        public eErrorReaction PLC_UserErrorF4
        {
            get
            {
                return userErrorF4;
            }
            set
            {
                userErrorF4 = value;
            }

        }

        /// <summary>
        /// Same field as id 0xFFF5 in SetValue and GetValue.
        /// </summary>
        public eErrorReaction PLC_UserErrorF5
        {
            get
            {
                return userErrorF5;
            }
            set
            {
                userErrorF5 = value;
            }

        }

        /// <summary>
        /// Same field as id 0xFFF6 in SetValue and GetValue.
        /// </summary>
        public eErrorReaction PLC_UserErrorF6
        {
            get
            {
                return userErrorF6;
            }
            set
            {
                userErrorF6 = value;
            }

        }

        /// <summary>
        /// Same field as id 0xFFF7 in SetValue and GetValue.
        /// </summary>
        public eErrorReaction PLC_UserErrorF7
        {
            get
            {
                return userErrorF7;
            }
            set
            {
                userErrorF7 = value;
            }

        }

        /// <summary>
        /// Same field as id 0xFFF8 in SetValue and GetValue.
        /// </summary>
        public eErrorReaction PLC_UserErrorF8
        {
            get
            {
                return userErrorF8;
            }
            set
            {
                userErrorF8 = value;
            }

        }

        /// <summary>
        /// Same field as id 0xFFF9 in SetValue and GetValue.
        /// </summary>
        public eErrorReaction PLC_UserErrorF9
        {
            get
            {
                return userErrorF9;
            }
            set
            {
                userErrorF9 = value;
            }

        }

        /// <summary>
        /// Same field as id 0xFFFA in SetValue and GetValue.
        /// </summary>
        public eErrorReaction PLC_UserErrorFA
        {
            get
            {
                return userErrorFA;
            }
            set
            {
                userErrorFA = value;
            }

        }

        /// <summary>
        /// Same field as id 0xFFFB in SetValue and GetValue.
        /// </summary>
        public eErrorReaction PLC_UserErrorFB
        {
            get
            {
                return userErrorFB;
            }
            set
            {
                userErrorFB = value;
            }

        }

        /// <summary>
        /// Same field as id 0xFFFC in SetValue and GetValue.
        /// </summary>
        public eErrorReaction PLC_UserErrorFC
        {
            get
            {
                return userErrorFC;
            }
            set
            {
                userErrorFC = value;
            }

        }

        /// <summary>
        /// Same field as id 0xFFFD in SetValue and GetValue.
        /// </summary>
        public eErrorReaction PLC_UserErrorFD
        {
            get
            {
                return userErrorFD;
            }
            set
            {
                userErrorFD = value;
            }

        }

        /// <summary>
        /// Same field as id 0xFFFE in SetValue and GetValue.
        /// </summary>
        public eErrorReaction PLC_UserErrorFE
        {
            get
            {
                return userErrorFE;
            }
            set
            {
                userErrorFE = value;
            }

        }

        /// <summary>
        /// Same field as id 0xFFFF, the last id the reset loop covers; defaults to
        /// ErrorIsCompletelyDisregarded.
        /// </summary>
        public eErrorReaction PLC_UserErrorFF
        {
            get
            {
                return userErrorFF;
            }
            set
            {
                userErrorFF = value;
            }

        }

        //------------------------------------------
        public eErrorReaction ContinuousOverCurrentMotor
        {
            // Property view of continuousOverCurrentMotor, which SetValue and GetValue reach with
            // id 0x2311; it defaults to the quick-down-ramp reaction.
            set
            {
                continuousOverCurrentMotor = value;
            }
            get
            {
                return continuousOverCurrentMotor;
            }
        }

        //------------------------------------------
        public eErrorReaction ShortCircuitEarthLeakage
        {
            // Property view of the field behind id 0x2320; it defaults to the quick-down-ramp
            // reaction.
            set
            {
                shortCircuitEarthLeakage = value;
            }
            get
            {
                return shortCircuitEarthLeakage;
            }
        }

        //------------------------------------------
        public eErrorReaction CurrentContinuouslyLimited
        {
            // Property view of the field behind id 0x2381; it defaults to the quick-down-ramp
            // reaction.
            set
            {
                currentContinuouslyLimited = value;
            }
            get
            {
                return currentContinuouslyLimited;
            }
        }



        //------------------------------------------
        public eErrorReaction ExcessTemperaturDrive
        {
            // Property view of the field behind id 0x4310; ResetValues itself writes through this
            // setter.
            set
            {
                excessTemperaturDrive = value;
            }
            get
            {
                return excessTemperaturDrive;
            }
        }

        //------------------------------------------
        public eErrorReaction SToError
        {
            // Property view of the field behind id 0x5494; it defaults to the quick-down-ramp
            // reaction.
            set
            {
                sToError = value;
            }
            get
            {
                return sToError;
            }
        }

        //------------------------------------------
        public eErrorReaction HWLimitSwitchPositiv
        {
            // Property view of the field behind id 0x54A0, the neighbour of the negative switch at
            // 0x54A1.
            set
            {
                hwLimitSwitchPositiv = value;
            }
            get
            {
                return hwLimitSwitchPositiv;
            }
        }



        //------------------------------------------
        public eErrorReaction HWLimitSwitchNegativ
        {
            // Property view of the field behind id 0x54A1; it defaults to the quick-down-ramp
            // reaction.
            set
            {
                hwLimitSwitchNegativ = value;
            }
            get
            {
                return hwLimitSwitchNegativ;
            }
        }

        //--- Error
        //------------------------------------------
        public eErrorReaction MotorStall
        {
            // Property view of the field behind id 0x7121; it defaults to the quick-down-ramp
            // reaction.
            set
            {
                motorStall = value;
            }
            get
            {
                return motorStall;
            }
        }

        //--- Warning
        //------------------------------------------
        public eWarningReaction MotorTemperaturWarning
        {
            // Doesn't store value directly: its number goes through SetWarningValue, so only a
            // value whose number is 0xF becomes ErrorIsCompletelyDisregarded and every other value
            // becomes Throw_warning. This is the same rule id 0x7181 uses in the id-based warning
            // setter.
            set
            {
                motorTemperaturWarning = SetWarningValue((int)value);
            }
            get
            {
                return motorTemperaturWarning;
            }
        }



        //--- Error
        //-------------------------------------------------
        public eErrorReaction SpeedTooHigh
        {
            // Property view of the field behind id 0x7310; it is separate from SpeedTooHigh2 at
            // 0x7311.
            set
            {
                speedTooHigh = value;
            }
            get
            {
                return speedTooHigh;
            }
        }

        //-------------------------------------------------
        public eErrorReaction SpeedTooHigh2
        {
            // Property view of the field behind id 0x7311; unlike the other named errors, it
            // defaults to ErrorIsCompletelyDisregarded.
            set
            {
                speedTooHigh2 = value;
            }
            get
            {
                return speedTooHigh2;
            }
        }

        //--- Warning
        //-------------------------------------------------
        public eErrorReaction SpeedTooHighWarning
        {
            // Typed as eErrorReaction even though grouped with warnings; it is reached by id
            // 0x7391 through SetValue and GetValue, not through the warning methods.
            set
            {
                speedTooHighWarning = value;
            }
            get
            {
                return speedTooHighWarning;
            }
        }

        //------------------------------------------
        public eErrorReaction SWPositiveLimit
        {
            // Property view of swPositivLimit, the field behind id 0x73A3.
            set
            {
                swPositivLimit = value;
            }
            get
            {
                return swPositivLimit;
            }
        }


        /// <summary>
        /// Property view of swNegativLimit, the field behind id 0x73A4.
        /// </summary>
        public eErrorReaction SWNegativeLimit
        {
            set
            {
                swNegativLimit = value;
            }
            get
            {
                return swNegativLimit;
            }
        }

        /// <summary>
        /// Property view of the field behind id 0x7380; it defaults to the quick-down-ramp
        /// reaction.
        /// </summary>
        public eErrorReaction FeedbackError
        {
            set
            {
                feedbackError = value;
            }
            get
            {
                return feedbackError;
            }
        }

        /// <summary>
        /// Property view of the field behind id 0x7390.
        /// </summary>
        public eErrorReaction SinCosInternalFeedbackError
        {
            set
            {
                sinCosInternalFeedbackError = value;
            }
            get
            {
                return sinCosInternalFeedbackError;
            }
        }

        /// <summary>
        /// Property view of the field behind id 0x7393.
        /// </summary>
        public eErrorReaction FeedbackCommunicationError
        {
            set
            {
                feedbackCommunicationError = value;
            }
            get
            {
                return feedbackCommunicationError;
            }
        }

        /// <summary>
        /// Property view of the field behind id 0x7394.
        /// </summary>
        public eErrorReaction FeedbackEepromDataInvalid
        {
            set
            {
                feedbackEepromDataInvalid = value;
            }
            get
            {
                return feedbackEepromDataInvalid;
            }
        }

        /// <summary>
        /// Property view of the field behind id 0x74A1.
        /// </summary>
        public eErrorReaction FbiSpeedToHigh
        {
            set
            {
                fbiSpeedToHigh = value;
            }
            get
            {
                return fbiSpeedToHigh;
            }
        }

        /// <summary>
        /// Property view of the field behind id 0x74A2.
        /// </summary>
        public eErrorReaction FbiBusInputOutOfRange
        {
            set
            {
                fbiBusInputOutOfRange = value;
            }
            get
            {
                return fbiBusInputOutOfRange;
            }
        }

        /// <summary>
        /// Property view of the field behind id 0x74A3.
        /// </summary>
        public eErrorReaction FbiInvalidModuloSettings
        {
            set
            {
                fbiInvalidModuloSettings = value;
            }
            get
            {
                return fbiInvalidModuloSettings;
            }
        }

        /// <summary>
        /// Property view of the field behind id 0x74A5.
        /// </summary>
        public eErrorReaction FbiOverflowInCalculationOfTheModuloFieldbusPosition
        {
            set
            {
                fbiOverflowInCalculationOfTheModuloFieldbusPosition = value;
            }
            get
            {
                return fbiOverflowInCalculationOfTheModuloFieldbusPosition;
            }
        }

        /// <summary>
        /// Property view of invalidVelocity, which both id 0x8181 and id 0x74AD read and write.
        /// </summary>
        public eErrorReaction InvalidVelocity
        {
            set
            {
                invalidVelocity = value;
            }
            get
            {
                return invalidVelocity;
            }
        }

        /// <summary>
        /// Property view of the field behind id 0x8184.
        /// </summary>
        public eErrorReaction InvalidPositionSpecificationForMachineZero
        {
            set
            {
                invalidPositionSpecificationForMachineZero = value;
            }
            get
            {
                return invalidPositionSpecificationForMachineZero;
            }
        }

        /// <summary>
        /// Property view of the field behind id 0x8611.
        /// </summary>
        public eErrorReaction FollowingError
        {
            set
            {
                followingError = value;
            }
            get
            {
                return followingError;
            }
        }

        /// <summary>
        /// Property view of the field behind id 0x73A1; though named as a warning, it is an
        /// eErrorReaction handled by SetValue and GetValue.
        /// </summary>
        public eErrorReaction FollowingErrorWarning
        {
            set
            {
                followingErrorWarning = value;
            }
            get
            {
                return followingErrorWarning;
            }
        }

        /// <summary>
        /// Property view of the field behind id 0xFFA8.
        /// </summary>
        public eErrorReaction SinCosCounterOverflow
        {
            set
            {
                sinCosCounterOverflow = value;
            }
            get
            {
                return sinCosCounterOverflow;
            }
        }

        /// <summary>
        /// Property view of the field behind id 0xFFAB.
        /// </summary>
        public eErrorReaction SinCosInvalidAccessToEncoderResources
        {
            set
            {
                sinCosInvalidAccessToEncoderResources = value;
            }
            get
            {
                return sinCosInvalidAccessToEncoderResources;
            }
        }

        /// <summary>
        /// Property view of the field behind id 0xFFBB.
        /// </summary>
        public eErrorReaction SinCosCriticalSupplyVoltage
        {
            set
            {
                sinCosCriticalSupplyVoltage = value;
            }
            get
            {
                return sinCosCriticalSupplyVoltage;
            }
        }

        /// <summary>
        /// Property view of the field behind id 0xFFBD.
        /// </summary>
        public eErrorReaction SinCosTransmitterCurrentApproachingLimit
        {
            set
            {
                sinCosTransmitterCurrentApproachingLimit = value;
            }
            get
            {
                return sinCosTransmitterCurrentApproachingLimit;
            }
        }

        /// <summary>
        /// Property view of the field behind id 0xFFBE.
        /// </summary>
        public eErrorReaction SinCosFeedbackTemperatureApproachingLimit
        {
            set
            {
                sinCosFeedbackTemperatureApproachingLimit = value;
            }
            get
            {
                return sinCosFeedbackTemperatureApproachingLimit;
            }
        }

        /// <summary>
        /// Property view of the field behind id 0xFFC0.
        /// </summary>
        public eErrorReaction SinCosPositionSingleturnUnreliable
        {
            set
            {
                sinCosPositionSingleturnUnreliable = value;
            }
            get
            {
                return sinCosPositionSingleturnUnreliable;
            }
        }

        /// <summary>
        /// Property view of the field behind id 0xFFC1.
        /// </summary>
        public eErrorReaction SinCosPositionErrorMultiturn
        {
            set
            {
                sinCosPositionErrorMultiturn = value;
            }
            get
            {
                return sinCosPositionErrorMultiturn;
            }
        }

        /// <summary>
        /// Property view of the field behind id 0xFFD5, the first id tested in both dispatch
        /// chains.
        /// </summary>
        public eErrorReaction SinCosUnknownEncoderType
        {
            set
            {
                sinCosUnknownEncoderType = value;
            }
            get
            {
                return sinCosUnknownEncoderType;
            }
        }

        /// <summary>
        /// Property view of fbiTimeOut, the field behind id 0x7583; the property name differs from
        /// the field only in letter case.
        /// </summary>
        public eErrorReaction FbiTimeout
        {
            set
            {
                fbiTimeOut = value;
            }
            get
            {
                return fbiTimeOut;
            }
        }

        /// <summary>
        /// Integer entry point for reaction codes: newvalue is cast to eErrorReaction and handed to
        /// the id dispatch overload below. It therefore stores, ignores and reports exactly as that
        /// overload does.
        /// </summary>
        public void SetValue(int canOpenID, int newvalue)
        {
            eErrorReaction reaction = eErrorReaction.Ramp_down_with_quick_down_ramp__Disable_control_loops;
            try
            {
                reaction = (eErrorReaction)newvalue;
            }
            catch
            {
            }
            // An id not in the dispatch chain leaves every field unchanged and only produces the
            // developer error message.
            SetValue(canOpenID, reaction);
        }

        /// <summary>
        /// Maps a raw number to a warning reaction: 0xF gives ErrorIsCompletelyDisregarded and
        /// anything else, including 0 and negatives, gives Throw_warning. For example, 0x1 gives
        /// Throw_warning. Both the MotorTemperaturWarning setter and the id overload below use it.
        /// </summary>
        public eWarningReaction SetWarningValue(int newvalue)
        {
            if (newvalue == 0xF)
                return eWarningReaction.ErrorIsCompletelyDisregarded;
            else
                return eWarningReaction.Throw_warning;
        }

        /// <summary>
        /// Id-based setter for warning-typed entries; 0x7181 is the only id it accepts, and it
        /// writes motorTemperaturWarning through the 0xF rule. Any other id changes nothing and
        /// calls PSD_core.GUI_ShowError rather than the DevOnly variant, with the id printed as
        /// four lowercase hex digits.
        /// </summary>
        public void SetWarningValue(int canOpenID, int newvalue)
        {
            if (canOpenID == 0x7181)
            { motorTemperaturWarning = SetWarningValue(newvalue); }
            else
                PSD_core.GUI_ShowError("AxisWarningReaction SetValue(..", "no item found with CanOpenID " + canOpenID.ToString("x4"));
        }


        /// <summary>
        /// Central dispatch from id to field: one if-else branch per id, and the first match wins,
        /// so each call writes at most one field. Both 0x8181 and 0x74AD write invalidVelocity.
        /// There is no branch for 0x7181, because the motor temperature warning is set through
        /// SetWarningValue. An unmatched id stores nothing and goes to
        /// PSD_core.GUI_ShowError_DevOnly, with the id as four uppercase hex digits, e.g. 4660
        /// gives 1234.
        /// </summary>
        public void SetValue(int canOpenID, eErrorReaction newvalue)
        {
            if (canOpenID == 0xFFD5)
            { sinCosUnknownEncoderType = newvalue; }
            else if (canOpenID == 0xFFC1)
            { sinCosPositionErrorMultiturn = newvalue; }
            else if (canOpenID == 0xFFC0)
            { sinCosPositionSingleturnUnreliable = newvalue; }
            else if (canOpenID == 0xFFBE)
            { sinCosFeedbackTemperatureApproachingLimit = newvalue; }
            else if (canOpenID == 0xFFBD)
            { sinCosTransmitterCurrentApproachingLimit = newvalue; }
            else if (canOpenID == 0xFFBB)
            { sinCosCriticalSupplyVoltage = newvalue; }
            else if (canOpenID == 0xFFAB)
            { sinCosInvalidAccessToEncoderResources = newvalue; }
            else if (canOpenID == 0xFFA8)
            { sinCosCounterOverflow = newvalue; }
            else if (canOpenID == 0x73A1)
            { followingErrorWarning = newvalue; }
            else if (canOpenID == 0x8611)
            { followingError = newvalue; }
            else if (canOpenID == 0x8184)
            { invalidPositionSpecificationForMachineZero = newvalue; }
            else if (canOpenID == 0x8181)
            { invalidVelocity = newvalue; }
            else if (canOpenID == 0x74AD)
            { invalidVelocity = newvalue; }
            else if (canOpenID == 0x74A5)
            { fbiOverflowInCalculationOfTheModuloFieldbusPosition = newvalue; }
            else if (canOpenID == 0x74A3)
            { fbiInvalidModuloSettings = newvalue; }
            else if (canOpenID == 0x74A2)
            { fbiBusInputOutOfRange = newvalue; }
            else if (canOpenID == 0x74A1)
            { fbiSpeedToHigh = newvalue; }
            else if (canOpenID == 0x7583)
            { fbiTimeOut = newvalue; }
            else if (canOpenID == 0x7394)
            { feedbackEepromDataInvalid = newvalue; }
            else if (canOpenID == 0x7393)
            { feedbackCommunicationError = newvalue; }
            else if (canOpenID == 0x7390)
            { sinCosInternalFeedbackError = newvalue; }
            else if (canOpenID == 0x7380)
            { feedbackError = newvalue; }
            else if (canOpenID == 0x73A4)
            { swNegativLimit = newvalue; }
            else if (canOpenID == 0x73A3)
            { swPositivLimit = newvalue; }
            else if (canOpenID == 0x7391)
            { speedTooHighWarning = newvalue; }
            else if (canOpenID == 0x7310)
            {         /*Maximum velocity 1*/  speedTooHigh = newvalue; }
            else if (canOpenID == 0x7311)
            { /*Maximum velocity 2*/ speedTooHigh2 = newvalue; }
            else if (canOpenID == 0x7121)
            { motorStall = newvalue; }
            else if (canOpenID == 0x54A1)
            { hwLimitSwitchNegativ = newvalue; }
            else if (canOpenID == 0x54A0)
            { hwLimitSwitchPositiv = newvalue; }
            else if (canOpenID == 0x5494)
            { sToError = newvalue; }
            else if (canOpenID == 0x4310)
            { excessTemperaturDrive = newvalue; }
            else if (canOpenID == 0x2311)
            { continuousOverCurrentMotor = newvalue; }
            else if (canOpenID == 0x2320)
            { shortCircuitEarthLeakage = newvalue; }
            else if (canOpenID == 0x2381)
            { currentContinuouslyLimited = newvalue; }
            else if (canOpenID == 0xFFF0)
            { userErrorF0 = newvalue; }
            else if (canOpenID == 0xFFF1)
            { userErrorF1 = newvalue; }
            else if (canOpenID == 0xFFF2)
            { userErrorF2 = newvalue; }
            else if (canOpenID == 0xFFF3)
            { userErrorF3 = newvalue; }
            else if (canOpenID == 0xFFF4)
            { userErrorF4 = newvalue; }
            else if (canOpenID == 0xFFF5)
            { userErrorF5 = newvalue; }
            else if (canOpenID == 0xFFF6)
            { userErrorF6 = newvalue; }
            else if (canOpenID == 0xFFF7)
            { userErrorF7 = newvalue; }
            else if (canOpenID == 0xFFF8)
            { userErrorF8 = newvalue; }
            else if (canOpenID == 0xFFF9)
            { userErrorF9 = newvalue; }
            else if (canOpenID == 0xFFFA)
            { userErrorFA = newvalue; }
            else if (canOpenID == 0xFFFB)
            { userErrorFB = newvalue; }
            else if (canOpenID == 0xFFFC)
            { userErrorFC = newvalue; }
            else if (canOpenID == 0xFFFD)
            { userErrorFD = newvalue; }
            else if (canOpenID == 0xFFFE)
            { userErrorFE = newvalue; }
            else if (canOpenID == 0xFFFF)
            { userErrorFF = newvalue; }
            else PSD_core.GUI_ShowError_DevOnly("Axis ErrorReaction SetValue(..", "no item found with CanOpenID " + canOpenID.ToString("X4"));
        }

        //------------------------------------------
        public eWarningReaction GetWarningValue(int canOpenID)
        {
            // Starts from Throw_warning, so any id other than 0x7181 returns Throw_warning without
            // an error report, unlike GetValue.
            eWarningReaction warning = eWarningReaction.Throw_warning;
            try
            {
                if (canOpenID == 0x7181)
                { warning = motorTemperaturWarning; }
            }
            catch
            {
                warning = eWarningReaction.Throw_warning;
            }
            return warning;
        }


        //------------------------------------------
        public eErrorReaction GetValue(int canOpenID)
        {
            // Mirrors SetValue's chain id for id, so a value stored under an id is read back under
            // it, and 0x8181 and 0x74AD both return invalidVelocity. It also answers 0x7181, which
            // SetValue rejects, by casting motorTemperaturWarning to eErrorReaction; that keeps
            // the underlying number and reads it in the other enum.
            if (canOpenID == 0xFFD5)
            {
                return sinCosUnknownEncoderType;
            }
            else if (canOpenID == 0xFFC1)
            { return sinCosPositionErrorMultiturn; }
            else if (canOpenID == 0xFFC0)
            { return sinCosPositionSingleturnUnreliable; }
            else if (canOpenID == 0xFFBE)
            { return sinCosFeedbackTemperatureApproachingLimit; }
            else if (canOpenID == 0xFFBD)
            { return sinCosTransmitterCurrentApproachingLimit; }
            else if (canOpenID == 0xFFBB)
            { return sinCosCriticalSupplyVoltage; }
            else if (canOpenID == 0xFFAB)
            { return sinCosInvalidAccessToEncoderResources; }
            else if (canOpenID == 0xFFA8)
            { return sinCosCounterOverflow; }
            else if (canOpenID == 0x73A1)
            { return followingErrorWarning; }
            else if (canOpenID == 0x8611)
            { return followingError; }
            else if (canOpenID == 0x8184)
            { return invalidPositionSpecificationForMachineZero; }
            else if (canOpenID == 0x8181)
            { return invalidVelocity; }
            else if (canOpenID == 0x74AD)
            { return invalidVelocity; }
            else if (canOpenID == 0x74A5)
            { return fbiOverflowInCalculationOfTheModuloFieldbusPosition; }
            else if (canOpenID == 0x74A3)
            { return fbiInvalidModuloSettings; }
            else if (canOpenID == 0x74A2)
            { return fbiBusInputOutOfRange; }
            else if (canOpenID == 0x74A1)
            { return fbiSpeedToHigh; }
            else if (canOpenID == 0x7583)
            { return fbiTimeOut; }
            else if (canOpenID == 0x7394)
            { return feedbackEepromDataInvalid; }
            else if (canOpenID == 0x7393)
            { return feedbackCommunicationError; }
            else if (canOpenID == 0x7390)
            { return sinCosInternalFeedbackError; }
            else if (canOpenID == 0x7380)
            { return feedbackError; }
            else if (canOpenID == 0x73A4)
            { return swNegativLimit; }
            else if (canOpenID == 0x73A3)
            { return swPositivLimit; }
            else if (canOpenID == 0x7391)
            { return speedTooHighWarning; }
            else if (canOpenID == 0x7310)
            {   /*Maximum velocity 1*/   return speedTooHigh; }
            else if (canOpenID == 0x7311)
            { /*Maximum velocity 2*/ return speedTooHigh2; }
            else if (canOpenID == 0x7181)
            { return (eErrorReaction)motorTemperaturWarning; }
            else if (canOpenID == 0x7121)
            { return motorStall; }
            else if (canOpenID == 0x54A1)
            { return hwLimitSwitchNegativ; }
            else if (canOpenID == 0x54A0)
            { return hwLimitSwitchPositiv; }
            else if (canOpenID == 0x5494)
            { return sToError; }
            else if (canOpenID == 0x4310)
            { return excessTemperaturDrive; }
            else if (canOpenID == 0x2311)
            { return continuousOverCurrentMotor; }
            else if (canOpenID == 0x2320)
            { return shortCircuitEarthLeakage; }
            else if (canOpenID == 0x2381)
            { return currentContinuouslyLimited; }
            else if (canOpenID == 0xFFF0)
            { return userErrorF0; }
            else if (canOpenID == 0xFFF1)
            { return userErrorF1; }
            else if (canOpenID == 0xFFF2)
            { return userErrorF2; }
            else if (canOpenID == 0xFFF3)
            { return userErrorF3; }
            else if (canOpenID == 0xFFF4)
            { return userErrorF4; }
            else if (canOpenID == 0xFFF5)
            { return userErrorF5; }
            else if (canOpenID == 0xFFF6)
            { return userErrorF6; }
            else if (canOpenID == 0xFFF7)
            { return userErrorF7; }
            else if (canOpenID == 0xFFF8)
            { return userErrorF8; }
            else if (canOpenID == 0xFFF9)
            { return userErrorF9; }
            else if (canOpenID == 0xFFFA)
            { return userErrorFA; }
            else if (canOpenID == 0xFFFB)
            { return userErrorFB; }
            else if (canOpenID == 0xFFFC)
            { return userErrorFC; }
            else if (canOpenID == 0xFFFD)
            { return userErrorFD; }
            else if (canOpenID == 0xFFFE)
            { return userErrorFE; }
            else if (canOpenID == 0xFFFF)
            { return userErrorFF; }
            else
            {
                // Unknown ids are reported to developers but still yield the quick-down-ramp
                // reaction, so callers such as CFG_GetValueToWrite always get a value back.
                PSD_core.GUI_ShowError_DevOnly("Axis ErrorReaction GetValue(..", "no item found with CanOpenID " + canOpenID.ToString("x4"));
                return eErrorReaction.Ramp_down_with_quick_down_ramp__Disable_control_loops;
            }
        }


        /// <summary>
        /// Builds one configuration line for an id: ERx, the id as four uppercase hex digits, an
        /// equals sign, then the reaction's underlying number in decimal. For id 0x2311 holding a
        /// reaction whose number is 3, the result is ERx2311=3. Because it goes through GetValue,
        /// an unknown id still produces a line with the quick-down-ramp number, and 0x7181 writes
        /// the warning's number.
        /// </summary>
        public string CFG_GetValueToWrite(int canOpenId)
        {

            string val;
            val = "ERx" + canOpenId.ToString("X4") + "=" + ((int)GetValue(canOpenId)).ToString() + "";
            return val;

        }


    }
    //----------------------------------------------

}
