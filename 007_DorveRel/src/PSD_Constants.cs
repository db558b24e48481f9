/*
 * Gathers the fixed numbers the drive configuration code compares against: wizard page property
 * ids, one low error part, drive object indices, axis and SinCos feedback error and warning codes,
 * a GUI error code and IO-board encoder types. The static classes hold const ints and the rest are
 * enums with explicit values, so each name stands for one number that callers cast or compare.
 * Being const, the class values are compiled into every caller, so a changed number reaches other
 * assemblies only after they are rebuilt. Property ids need only be unique within one page.
 */
namespace DorveRel
{
    /// <summary>
    /// Property ids of the wizard pages that PCHANGED_* compares against. Where a builder adds the
    /// row, the value is the id it uses (supervision and fieldbus in PSDgui_CfgGrid.AxisPages.cs,
    /// world in PSDgui_CfgGrid.AxisMechanicsPages.cs); rows no builder adds get ids unused on their
    /// page.
    /// </summary>
    public static class c_PSD
    {
        /// <summary>
        /// The first supervision ids sit at 110..114, the position-window ids at 201..203 and the
        /// following-error ids at 401..402; they only have to differ from other ids on the same
        /// page.
        /// </summary>
        public const int FPI_SuMotorCurLi = 110;
        public const int FPI_SuMotorSpeLiP = 111;
        public const int FPI_SuMotorSpeLiN = 112;
        public const int FPI_SuMotorCurLiP = 113;
        public const int FPI_SuMotorCurLiN = 114;
        public const int FPI_SuPositionWindow = 201;
        public const int FPI_SuPositionWindowTime = 202;
        public const int FPI_SuPositionWindowAutomatic = 203;
        public const int FPI_SuFollowingErrorWindow = 401;
        public const int FPI_SuFollowingErrorTime = 402;

        public const int FPI_AxS_JR_ResetToPositionMode_Index = 501;
        public const int FPI_AxS_JR_RelativeOption_Index = 502;
        public const int FPI_AxS_JR_RotaryAxisDirOption_Index = 503;

        /// <summary>
        /// Matching is per page, so 101 and 102 here may repeat numbers used on other pages, but
        /// they must not repeat another id of the fieldbus page.
        /// </summary>
        public const int FPI_Tel_OperationMode_Index = 101;
        public const int FPI_ProfiNetPKW = 102;
        public const int FPI_CANopenBitrate = 105;
        public const int FPI_ProfiNetSel = 300;
        public const int FPI_ProfiNet_Size_Format = 302;

        /// <summary>
        /// Feed, driving-shaft and invert rows reuse 201..203 from the supervision block, which is
        /// possible because they sit on the world page.
        /// </summary>
        public const int FPI_WorldTable_Feed_Index = 201;
        public const int FPI_WorldTable_DrivingShaftRevolutions_Index = 202;
        public const int FPI_WorldTable_InvertMotorRotation_Index = 203;
        /// <summary>
        /// From 901 on, each numerator/denominator pair takes two consecutive ids, numerator first
        /// (901/902, 951/952, 961/962, 973/974, 975/976, 977/978).
        /// </summary>
        public const int FPI_WorldTable_DriveModulo_Numerator_Index = 901;
        public const int FPI_WorldTable_DriveModulo_Denominator_Index = 902;
        public const int FPI_WorldTable_UserUnits_Numerator_Index = 951;
        public const int FPI_WorldTable_UserUnits_Denominator_Index = 952;
        public const int FPI_WorldTable_UserUnits_Name_Index = 953;
        public const int FPI_WorldTable_OptUserUnits_Numerator_Index = 961;
        public const int FPI_WorldTable_OptUserUnits_Denominator_Index = 962;
        public const int FPI_WorldTable_GearMotorShaftRevolution_Index = 971;
        public const int FPI_WorldTable_GearDrivingShaftRevolution_Index = 972;
        public const int FPI_WorldTable_VelocityFactor_Numerator_Index = 973;
        public const int FPI_WorldTable_VelocityFactor_Denominator_Index = 974;
        public const int FPI_WorldTable_AccelerationFactor_Numerator_Index = 975;
        public const int FPI_WorldTable_AccelerationFactor_Denominator_Index = 976;
        public const int FPI_WorldTable_JerkFactor_Numerator_Index = 977;
        public const int FPI_WorldTable_JerkFactor_Denominator_Index = 978;
        /// <summary>
        /// The ENCOWIZ rows take the consecutive block 981..987.
        /// </summary>
        public const int FPI_WorldTable_ENCOWIZ_ScalingIncs_Index = 981;
        public const int FPI_WorldTable_ENCOWIZ_ScalingMotorTurns1_Index = 982;
        public const int FPI_WorldTable_ENCOWIZ_ScalingMotorTurns2_Index = 983;
        public const int FPI_WorldTable_ENCOWIZ_ScalingGearOutput1_Index = 984;
        public const int FPI_WorldTable_ENCOWIZ_ScalingGearOutput2_Index = 985;
        public const int FPI_WorldTable_ENCOWIZ_ScalingUnits_Index = 986;
        public const int FPI_WorldTable_ENCOWIZ_InvertDirection_Index = 987;
    }

    /// <summary>
    /// Low part of an error code; PSD_Device.SERCOSERROR_WARNADDOFFSET + APP_MOTOR_TEMPERATURE is
    /// the motor temperature warning 0x7181.
    /// </summary>
    public static class c_PSD_Error
    {
        public const int APP_MOTOR_TEMPERATURE = 0x181;
    }

    /// <summary>
    /// Drive object indices, as PSD_CFG_Core reads and writes them in the project file.
    /// </summary>
    public static class eOD
    {
        public const int DriveProfileId = 0x3403;
        public const int ResetPositionMode = 0x3418;
        public const int RotaryAxisDirection = 0x341B;
        public const int RelativeOption = 0x341E;
        public const int StopAccelerationDeceleration = 0x3428;
        public const int ErrorAccelerationDeceleration = 0x3438;
        public const int VelocityAccelerationDeceleration = 0x3448;
        public const int VelocityProfileJerk = 0x344A;
        public const int HomingJerk = 0x3459;
        public const int JogAcceleration = 0x3468;
        public const int JogProfileJerk = 0x3469;
        public const int JogVelocity = 0x346A;
        public const int JogDeceleration = 0x346E;
        public const int GearAccelerationDeceleration = 0x34A8;
        public const int GearProfileJerk = 0x34A9;
        public const int PositioningAcceleration = 0x6083;
        public const int PositioningDeceleration = 0x6084;
        public const int PositioningProfileJerk = 0x60A4;
        public const int DigitalInputs = 0x31C0;
        public const int OperationMode = 0x3C1E;
        public const int CANopenFBOperatingMode = 0x25A0;
    }

    /// <summary>
    /// Axis error codes (CANopen ids), as PSD_Ax_ErrorReactions.SetValue keys them.
    /// </summary>
    public enum eE_PSD_Error
    {
        /// <summary>
        /// Enum values are the codes themselves, so a raw code held as an int casts straight to a
        /// member; a code with no member still casts, but ToString then yields the number.
        /// </summary>
        OverCurrent = 0x2311,
        ShortCircuit = 0x2320,
        CurrentLimit = 0x2381,
        ExcessTemperatureDrive = 0x4310,
        STOError = 0x5494,
        LimitSwitch5 = 0x54A0,
        LimitSwitch6 = 0x54A1,
        MotorBlocked = 0x7121,
        TooHighSpeed = 0x7310,
        FeedbackError = 0x7380,
        GroupErrorBit = 0x7390,
        FeedbackCommunicationError = 0x7393,
        FeedbackEepromError = 0x7394,
        TargetPositionBeyondPositiveEndLimit = 0x73A3,
        TargetPositionBeyondNegativeEndLimit = 0x73A4,
        FieldBusInterpolatorSpeedToHigh = 0x74A1,
        FieldBusInterpolatorInputOutOfRange = 0x74A2,
        FieldBusInterpolatorInvalidModulo = 0x74A3,
        OverflowInCalculationOfTheModuloFBPosition = 0x74A5,
        InvalidModuloSettingOfTheFBPosition = 0x74AD,
        FieldBusInterfaceTimeout = 0x7583,
        InvalidVelocity = 0x8181,
        InvalidSpecificationForMachineZero = 0x8184,
        FollowingError = 0x8611
    }

    /// <summary>
    /// Axis warning codes.
    /// </summary>
    public enum eW_PSD_Error
    {
        /// <summary>
        /// FollowingError exists here and in eE_PSD_Error with different values (0x73A1 and
        /// 0x8611), so the enum type decides which code the name means.
        /// </summary>
        MotorTemperature = 0x7181,
        SpeedUsed = 0x7391,
        FollowingError = 0x73A1
    }

    /// <summary>
    /// SinCos feedback warning/error codes.
    /// </summary>
    public enum eWF_PSD_Error
    {
        /// <summary>
        /// Every SinCos code lies between 0xFFA8 and 0xFFD5, above all codes of the two axis enums,
        /// so the three enums share no value.
        /// </summary>
        SinCosCounterOverflow = 0xFFA8,
        SinCosInvalidAccessToEncoderResources = 0xFFAB,
        SinCosCriticalSupplyVoltage = 0xFFBB,
        SinCosTransmitterCurrentApproachingLimit = 0xFFBD,
        SinCosFeedbackTemperatureApproachingLimit = 0xFFBE,
        SinCosPositionSingleturnUnreliable = 0xFFC0,
        SinCosPositionErrorMultiturn = 0xFFC1,
        UnknownSinCosEncoderType = 0xFFD5
    }

    /// <summary>
    /// Property ids of the motor page (PSDgui_CfgGrid.MotorInfo.cs); the warning node is the motor
    /// temperature warning row.
    /// </summary>
    public enum eCFG_AxisMotorIDs
    {
        TEMP_AWL__TemperatureWarnLevel = 303,
        IX_NominalValuesBasis = 701,
        RP_EXT_ACTIVE = 721,
        RP_EXT_RG1_THS = 722,
        RP_EXT_RG2_THD = 723,
        RP_EXT_RG3_THM = 724,
        SI_AdditiveMassInertiaVariant = 731,
        /// <summary>
        /// 0x7181 is the same number as eW_PSD_Error.MotorTemperature, so this row id equals the
        /// warning code it belongs to; the other ids of the page stay far below it.
        /// </summary>
        WPN__WarningNode = 0x7181
    }

    /// <summary>
    /// GUI error codes; passed as the show time (s) of PSD_core.GUI_ShowError.
    /// </summary>
    public static class ERR_CODE
    {
        public const int PSD_GUI_ERR__RANGE = 10;
    }

    /// <summary>
    /// IO-board encoder types, as PSD_DEV_IOBoard.ENC_EncoderType names them.
    /// </summary>
    public enum eEncoderTypeIDs : ushort
    {
        /// <summary>
        /// The ushort base lets a 16-bit value cast directly; the values 0..3 are contiguous, so
        /// anything above 3 has no member.
        /// </summary>
        ABQuadratureEncoder = 0,
        StepDirection = 1,
        SSIEncoder = 2,
        Biss = 3
    }
}
