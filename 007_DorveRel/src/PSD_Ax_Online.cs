/*
 * Holds the live state of one axis: current and previous state and state level, the command in
 * process, the bit-packed AxisState word, I/O and brake values, and per-operation settings
 * objects. SetNewState and SetNewStateLevel each move the current value into its last counterpart
 * and update StateChanged, so whichever was called most recently decides that flag. The boolean
 * properties decode ActualState, ActualStateLevel, or bits of AxisState and LoadControl, and
 * WD_Timer_ValueToWrite picks the watchdog time to send.
 */
using ValreTro;
using System;

namespace DorveRel
{
    public class PSD_Ax_Online
    {
        public int WD_Timer500us;
        public bool GUI_LC_WarningShown;

        //--------------
        // Brake
        public Int32 BrakeState
        { set; get; }
        public eAxisStates ActualState
        { set; get; }
        public UInt32 ActualStateLevel
        { set; get; }
        public eAxisStates lastState
        { set; get; }
        public UInt32 lastStateLevel
        { set; get; }
        public bool StateChanged
        { set; get; }
        public eAxisCxxs CmdInProcess
        { set; get; }
        public eAxisCxxs lastCmdInProcess
        { set; get; }
        public PSD_OPT_TestMove TestMoveSettings
        { set; get; }
        public PSD_OPT_JogMove JogMoveSettings
        { set; get; }
        public PSD_OPT_Home HomeSettings
        { set; get; }
        public PSDPV_UserInput ProfilePlayerSettings
        { set; get; }

        public UInt32 LastError
        { set; get; }

        /// <summary>
        /// Returns WD_Timer500us, which is 2000 after a reset, only when setup mode is active and
        /// WD_Disabled is false. Otherwise it returns 0, so with setup inactive the result is 0
        /// whatever WD_Disabled holds.
        /// </summary>
        public int WD_Timer_ValueToWrite(bool SetupModeIsActive)
        {
            if (SetupModeIsActive)
            {
                if (WD_Disabled == true)
                { return 0; }
                else
                    return WD_Timer500us;
            }
            else
                return 0;
        }

        public Boolean WD_Disabled
        { set; get; }

        public UInt32 FeedConstant_Z
        { set; get; }

        public UInt32 FeedConstant_N
        { set; get; }

        public UInt32 AxisState
        { set; get; }

        public Int32 SetupMode
        { set; get; }

        public int InputStatus
        { set; get; }


        public int OutputStatus
        { set; get; }

        public Byte LoadControl
        { set; get; }

        public Int32 BrakeControl
        { set; get; }

        public eCO_MotorType MotorType
        { set; get; }

        public PSD_Ax_Online()
        {
            ResetValues();
        }

        /// <summary>
        /// Replaces the four settings objects with new instances, so settings held before are
        /// dropped. StateChanged starts true, and FeedConstant_N starts at 1 while FeedConstant_Z
        /// starts at 0.
        /// </summary>
        public void ResetValues()
        {
            ActualState = eAxisStates.S00_UndefinedState;
            ActualStateLevel = (uint)0;
            lastState = ActualState;
            lastStateLevel = 0;
            StateChanged = true;

            AxisState = 0;
            LastError = 0;

            lastCmdInProcess = eAxisCxxs.C00_Undefined;
            CmdInProcess = eAxisCxxs.C00_Undefined;

            TestMoveSettings = new PSD_OPT_TestMove();
            JogMoveSettings = new PSD_OPT_JogMove();
            ProfilePlayerSettings = new PSDPV_UserInput();
            HomeSettings = new PSD_OPT_Home();
            FeedConstant_Z = 0;
            FeedConstant_N = 1;

            BrakeControl = 0;

            WD_Timer500us = 2000;
            WD_Disabled = false;

            MotorType = eCO_MotorType.NotDefined;
        }

        public void SetNewState(UInt32 newstate)
        {
            // Compares numbers. Equal means StateChanged becomes false, otherwise true; lastState
            // is then overwritten even when nothing changed, so after a repeated state lastState
            // equals ActualState.
            UInt32 actState = (UInt32)ActualState;
            if (newstate == actState)
            {
                StateChanged = false;
            }
            else
            {
                StateChanged = true;
            }
            lastState = ActualState;
            ActualState = (eAxisStates)(int)newstate;
        }

        public void SetNewStateLevel(UInt32 newstatelevel)
        {
            // Overwrites whatever StateChanged value SetNewState may have just set.
            StateChanged = ActualStateLevel != newstatelevel;

            lastStateLevel = ActualStateLevel;

            ActualStateLevel = newstatelevel;
        }

        /// <summary>
        /// Powered means a state level above 5: a level of 6 gives true and 5 gives false.
        /// </summary>
        public Boolean AxisPowered => ActualStateLevel > 5;
        public Boolean S34_AutoCommutation => ActualState == eAxisStates.S34_AutoCommutation;

        public Boolean AxisError()
        {
            // True only for the four error states S11, S12, S37 and S38; any other state,
            // including S00_UndefinedState after reset, gives false.
            if (ActualState == eAxisStates.S11_ErrorReaction)
                return true;
            else
            if (ActualState == eAxisStates.S12_Error_NotPowered)
                return true;
            else
            if (ActualState == eAxisStates.S37_ErrorReaction_Powered)
                return true;
            else
            if (ActualState == eAxisStates.S38_Error_Powered)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Reads AxisState bits: 0x1, 0x2, 0x4, 0x8, 0x10, 0x20, 0x40 and 0x80, in the order of the
        /// properties below. For example, 0x31 reads as powered, in standstill and brake open.
        /// </summary>
        public Boolean AxisPowered2 => ((AxisState & 1) == 1);
        public Boolean AxisInErrorState => (AxisState & 2) == 2;
        public Boolean AxisErrorNotQuittable => (AxisState & 4) == 4;
        public Boolean AxisInSTOState => (AxisState & 8) == 8;
        public Boolean AxisInStandStill => (AxisState & 0x10) == 0x10;
        /// <summary>
        /// A plain negation, as is AxisBrakeIsClosed, so each is true whenever its bit is 0,
        /// including when AxisState is 0 after a reset.
        /// </summary>
        public Boolean AxisInMotion => !AxisInStandStill;
        public Boolean AxisBrakeIsOpen => (AxisState & 0x20) == 0x20;
        public Boolean AxisBrakeIsClosed => !AxisBrakeIsOpen;
        public Boolean AxisBrakeIsOpenNotPowered => (AxisState & 0x40) == 0x40;
        public Boolean AxisVCisValid => (AxisState & 0x80) == 0x80;

        public Boolean AxisInJogMode => ActualState == eAxisStates.S21_Jogging || ActualState == eAxisStates.S22_JoggingWithTimeout;

        public Boolean MotorTypeIsLinear => MotorType == eCO_MotorType.LinearPM_sync_AC_Motor;

        public Boolean MotorTypeIsRotative => MotorType == eCO_MotorType.RotativePM_sync_AC_Motor;

        /// <summary>
        /// LoadControl bit 0x1 reports configured and bit 0x2 reports active; the two bits are read
        /// independently of each other.
        /// </summary>
        public Boolean LoadControlIsConfigured => (LoadControl & 1) == 1;
        public Boolean LoadControlIsActive => (LoadControl & 2) == 2;
    }
}
