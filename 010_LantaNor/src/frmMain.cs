/*
 * Declares the enumerations the program uses for measurement and tuning. They cover sampling
 * bandwidth steps, the point where an excitation is added to the control loop, which loop or
 * signal is measured, the TJI measurement modes and their state machine, the TJI drive object
 * index, and the trigger edge. The state enums give one numeric state several names, so each view
 * can use its own vocabulary while the values still compare equal.
 */
namespace LantaNor
{
    /// <summary>
    /// The names follow one pattern: value n stands for a divider of 2^n, a sample time of 125 us
    /// times 2^n and a frequency of 4000 Hz divided by 2^n. For example, value 5 gives 32, 4 ms and
    /// 125 Hz.
    /// </summary>
    public enum eBandWidthNo
    {
        _4000Hz_Ta125us_SRD0001 = 0,
        _2000Hz_Ta250us_SRD0002 = 1,
        _1000Hz_Ta500us_SRD0004 = 2,
        _0500Hz_Ta001ms_SRD0008 = 3,
        _0250Hz_Ta002ms_SRD0016 = 4,
        _0125Hz_Ta004ms_SRD0032 = 5,
        /// <summary>
        /// From this step on, the frequency in the name is rounded to whole hertz, so 62.5 Hz reads
        /// as 0062 and 7.8 Hz as 0008.
        /// </summary>
        _0062Hz_Ta008ms_SRD0064 = 6,
        _0031Hz_Ta016ms_SRD0128 = 7,
        _0015Hz_Ta032ms_SRD0256 = 8,
        _0008Hz_Ta064ms_SRD0512 = 9,
        _0004Hz_Ta128ms_SRD1024 = 10,
        _0002Hz_Ta256ms_SRD2048 = 11,
    };

    /// <summary>
    /// Nowhere is 0, so an unset field of this type means no coupling.
    /// </summary>
    public enum eCouplingpoint
    {
        Nowhere = 0,
        AdditiveCurrentDemandAfterNotchFilter = 1,
        AdditiveCurrentDemandBeforeNotchFilter = 2,
        AdditiveSpeedDemand = 3,
        AdditivePositionDemand = 4
    };

    /// <summary>
    /// Numbers are not contiguous: the closing states start at 9 and ShowResult is 100.
    /// The optimization view (sa_*) and the online loop (selectAndReady, toRUN, ...) drive the
    /// same status object, so their names are aliases of these states.
    /// </summary>
    public enum eSsaActionState
    {
        Off = 0,
        PreStart = 1,
        Running = 2,
        RdValues = 3,
        Closing = 9,

        ForceClosing = 10,
        ShowResult = 100,

        /// <summary>
        /// Because several names share one value, Enum.ToString may return any of the aliases, so
        /// text made from a value is not tied to either view's naming.
        /// </summary>
        sa__ready = Off, selectAndReady = Off,
        sa_saving_settings = PreStart, toRUN = PreStart,
        sa_activating_system = Running,
        sa_reading_ssadata = RdValues, HasDone = RdValues,
        sa_deactivating_system = Closing, Stop = Closing,
        sa_entry_stop = ForceClosing, ForceStop = ForceClosing,
        sa_entry_end = ShowResult, Has_ValuesTransfered = ShowResult,
    };

    /// <summary>
    /// UserDefined is 0 and is therefore the value of an unset field.
    /// </summary>
    public enum eSystemNo
    {
        UserDefined = 0,
        OpenPositionControlLoop = 1,
        ClosedPositionControlLoop = 2,
        DisturbanceOfThePositionControlLoop = 3,
        OpenSpeedControlLoop = 4,
        ClosedSpeedControlLoop = 5,
        DisturbanceOfTheSpeedControlLoop = 6,
        ClosedCurrentControlLoop = 7,
        Plant_CurrentToSpeed = 8,
        Plant_CurrentToPosition = 9,
        Current2_KIN0_State4 = 10,
        InternalCurrents_p461 = 11,
        InternalTorque_p871 = 12,
        MotorVoltage = 13,
    };

    /// <summary>
    /// The number in each name equals its value, starting with standard auto-tuning at 0.
    /// </summary>
    public enum eTJIMeasurement
    {
        M00_StandardAutoTuning = 0,
        M01_Automatic_J_Identification = 1,
        M02_JIdentification_RlsSinus = 2,
        M03_JIdentification_RlsNoiseSignal = 3,
        M04_JIdentification_RlsTestMovement = 4,
        M05_JIdentification_RlsTestMovementNoiseSignal = 5,
        M06_JIdentification_FrequencyResponse = 6,
        M07_JIdentification_FrequencyResponseTestMovement = 7,
    }

    public enum eTJIStatemachine
    {
        S00_Off = 0,
        S01_StartMeasure1 = 1,
        S01_StartMeasure2 = 2,
        S02_DoMeasure = 3,
        S03_IdentificationFinished = 4,

        S10_Showresult = 10,
        S12_UploadScopeValues = 12,

        S20_ShowresultWait = 20,
        S22_ShowresultWait = 22,
        S24_ShowresultWait = 24,
        S26_ShowresultWait = 26,

        S30_DoJext = 30,
        S31_WAIT_Bit10 = 31,
        S32_JextExecuted = 32,
        S35_DoStartTuning = 35,
        S36_StartTuningExecuted = 36,

        S39_ResetAction = 39,

        S80_ActivateWrFlashButton = 80,

        S95_StopRequest1 = 95,
        S95_StopRequest2 = 96,

        S98_FwFailureState = 98,
        S99_FailureState = 99,

        // names of the online loop (011 PSD_Tcp_Do_TJIndentification)
        TJI_SM_idle = S00_Off,
        TJI_SM_start_d_1 = S01_StartMeasure1,
        TJI_SM_start_d_2_1 = S01_StartMeasure2,
        TJI_SM_identifying = S02_DoMeasure,
        TJI_SM_wait_for_result = S03_IdentificationFinished,
        TJI_SM_done = S10_Showresult,
        TJI_SM_downloadScope = S12_UploadScopeValues,
        /// <summary>
        /// Of the four wait states 20 to 26, only 20 has an online-loop alias.
        /// </summary>
        TJI_SM_scope_done = S20_ShowresultWait,
        TJN_SM_pushBtn = S30_DoJext,
        TJN_SM_waitVC1 = S31_WAIT_Bit10,
        TJN_SM_waitVC2 = S32_JextExecuted,
        /// <summary>
        /// This shares S03 with TJI_SM_wait_for_result, so the waits of both loops compare equal.
        /// </summary>
        TJN_SM_wait_for_result = S03_IdentificationFinished,
        TAT_SM_start_d_1 = S35_DoStartTuning,
        TAT_SM_identifying = S36_StartTuningExecuted,
        TAT_SM_wait_for_result = S39_ResetAction,
        /// <summary>
        /// Value 40 has no counterpart among the S-named states, so it exists only under this name.
        /// </summary>
        TAS_SM_wait_state_idle2 = 40,
        TAT_SM_write_flash = S80_ActivateWrFlashButton,
        TJI_SM_firmware_error = S98_FwFailureState,
        TJI_SM_error = S99_FailureState,
    }

    /// <summary>
    /// Drive objects of the TJI function: 0x24D0 takes control, mode and settings (subindex 1..10),
    /// the results follow in 0x24D1 and the status in 0x24D2.
    /// </summary>
    public enum eTJIIndex
    {
        /// <summary>
        /// 0x24D0 is 9424 in decimal, and this base index is the only member declared.
        /// </summary>
        TJI_MAIN = 0x24D0,
    }

    public enum eTriggerEdge
    {
        /// <summary>
        /// FallingEdge is 0 and is thus the default edge.
        /// </summary>
        FallingEdge = 0,
        RisingEdgel = 1,
    }
}
