/*
 * Holds the homing settings of one axis: the homing mode, offset, position, the two search speeds,
 * the torque limit, a switch adjustment and several flags. The constructor calls ResetValues first
 * and then applies the given mode, so a later ResetValues call also clears the mode back to
 * NoHomingMode. DL_HomingMode and UL_HomingMode convert between eHomingMode and a signed 16-bit
 * code. Enum values above 127 become negative codes, and UL_HomingMode maps -1 and -2 back to the
 * two user modes.
 */
using System;

namespace DorveRel
{
	/// <summary>
	/// Class, for commanding Motor Homing
	/// </summary>
    public class PSD_Ax_Homing
	{
        #region Attributes
        private eHomingMode homingMode;
        private int mnOffset;
        private int mnPosition;
        private uint mnSpeedSearchForSwitch;
        private uint mnSpeedSearchForZero;
        private UInt16 mnTorqueLimit;
        private Int16 mnSwitchAdjustment;
        private bool mnUseTorqueLimitAsHoming;
        private bool mnPosTargetAfterHoming;
        private bool mnMultiTurnEmulation;
        private bool mnStoreEncoderPosAfterHoming;
        private uint mnMultiTurnEmulationWindow;
        #endregion


        /// <summary>
        /// Constructor of class PSD_Ax_Homing
        /// </summary>
        /// <param name="mnmode">Homing Mode</param>
        public PSD_Ax_Homing(int mnmode)
		{
            // ResetValues assigns every field, so a new instance starts with the defaults below,
            // and then takes the given homing mode.
            ResetValues();
            // Any int is cast as is, so a value with no named eHomingMode member is stored without
            // complaint.
            homingMode = (eHomingMode)mnmode;
		}

        /// <summary>
        /// Set all attributes to default values
        /// </summary>
        public void ResetValues()
        {
            // These are the defaults every new instance gets: search speeds of 10000, a torque
            // limit of 300, a multi-turn window of 180, a position target after homing, and every
            // other flag off.
            homingMode = eHomingMode.NoHomingMode;
            mnOffset = 0;
            mnPosition = 0;
            mnSpeedSearchForSwitch = 10000;
            mnSpeedSearchForZero = 10000;		
            mnSwitchAdjustment = 0;
            mnTorqueLimit = 300;
            mnPosTargetAfterHoming = true;
            mnUseTorqueLimitAsHoming = false;
            mnMultiTurnEmulation = false;
            mnMultiTurnEmulationWindow = 180;
            mnStoreEncoderPosAfterHoming = false;
        }

        #region Properties

        /// <summary>
        /// The properties below store and return the fields unchanged, with no range checks.
        /// </summary>
        public eHomingMode HomingMode
        {
            set { homingMode = value; }
            get { return homingMode; }
        }
        public int MnOffset
        {
            set { mnOffset = value; }
            get { return mnOffset; }
        }
        public int MnPosition
        {
            set { mnPosition = value; }
            get { return mnPosition; }
        }
        
        public uint MnSpeedSearchForSwitch
        {
            set { mnSpeedSearchForSwitch = value; }
            get { return mnSpeedSearchForSwitch; }
        }

        public uint MnSpeedSearchForZero
        {
            set { mnSpeedSearchForZero = value; }
            get { return mnSpeedSearchForZero; }
        }

        public Int16 MnSwitchAdjustment
        {
            set { mnSwitchAdjustment = value; }
            get { return mnSwitchAdjustment; }
        }

        public Boolean MnPosTargetAfterHoming
        {
            set { mnPosTargetAfterHoming = value; }
            get { return mnPosTargetAfterHoming; }
        }
        public Boolean MnUseTorqueLimitAsHoming
        {
            set { mnUseTorqueLimitAsHoming = value; }
            get { return mnUseTorqueLimitAsHoming; }
        }
        public UInt16 MnTorqueLimit
        {
            set { mnTorqueLimit = value; }
            get { return mnTorqueLimit; }
        }
        public bool MultiTurnEmulation
        {
            get { return mnMultiTurnEmulation; }
            set { mnMultiTurnEmulation = value; }
        }
        public uint MultiTurnEmulationWindow
        {
            get { return mnMultiTurnEmulationWindow; }
            set { mnMultiTurnEmulationWindow = value;}
        }
      
        
        /// <summary>
        /// Get / Set StoreEncoderPosAfterHoming
        /// </summary>
        public bool StoreEncoderPosAfterHoming
        {
            get { return mnStoreEncoderPosAfterHoming; }
            set { mnStoreEncoderPosAfterHoming = value; }
        }  
        #endregion

        
        /// <summary>
        /// Returns the DL HomingMode
        /// </summary>
        /// <returns>HomingMode</returns>
        public Int16 DL_HomingMode()
        {
            // Converts whatever mode is stored now, so this call reflects any change made through
            // HomingMode.
            return DL_HomingMode(homingMode);
        }

        /// <summary>
        /// Translates eHomingMode to Int16 value
        /// </summary>
        /// <param name="theMode">user defined Mode</param>
        /// <returns></returns>
        public Int16 DL_HomingMode(eHomingMode theMode)
        {
            // The enum goes through Int16 and is then widened to int, so the comparison below
            // works on the signed 16-bit value.
            int theHomingMode = (Int16)theMode;
            // Values from 128 upward are folded to negatives: 128 gives 127 - 128 = -1, 129 gives
            // -2 and 130 gives -3. For the round trip through UL_HomingMode to hold, the two user
            // modes must therefore have the values 128 and 129.
            if (theHomingMode > 127)
            { return (Int16)(127 - theHomingMode); }
            return (Int16)theHomingMode;
        }
        /// <summary>
        /// Translates Int16 value to eHomingMode
        /// </summary>
        /// <param name="hm">Int16</param>
        /// <returns>HomingMode</returns>
        public eHomingMode UL_HomingMode(Int16 hm)
        {
            // Only -1 and -2 are mapped back. Any other negative code, such as -3, goes to the
            // cast below unchanged.
            if (hm == -1) return eHomingMode.UserMode01_HomeOnPositiveMechanicalLimit;
            if (hm == -2) return eHomingMode.UserMode02_HomeOnNegativeMechanicalLimit;
            // The remaining codes are cast directly, even when eHomingMode has no member with that
            // value.
            return (eHomingMode)hm;
        }
	}
}
