/*
 * Holds the acceleration/deceleration values and jerk settings of one axis for stop, error,
 * homing, jog, positioning, velocity and gearing motion, plus some positioning options. Each jerk
 * is a UInt32 field with a double _INC property computed from the jerk and its paired acc/dec
 * value through the two CALC_Jerk overloads. Reading an _INC property gives 2000·accdec/jerk,
 * truncated; writing one inverts that and rounds to a power of two from 1 to 4096. Jerk and
 * SetJerk dispatch on eJerk to either the field or its _INC property, and SetJerk gets the eJerk
 * from an index through PSD_core.GetEJerk.
 */
using System;

namespace DorveRel
{
    public class PSD_Ax_JerkRamps
    {

        // Private Member
        private UInt32 stopAccDec = 1;
        private UInt32 errorAccDec = 1;
        private UInt32 homingAccDec = 100000;

        /// <summary>
        /// The _INC getters pass these fields by ref, so reading one replaces a 0 stored here with
        /// 1.
        /// </summary>
        public UInt32 StopJerk = 1;
        public UInt32 ErrorJerk = 1;
        public UInt32 HomingJerk = 1;
  

        // Positioning Parameters 
        private UInt32 positioningAcc = 100000;
        private UInt32 positioningDec = 0;
        public UInt32 GearingJerk = 1;
        public UInt32 JogJerk = 1;
        public UInt32 PositioningJerk = 1;
        public UInt32 VelocityJerk = 1;
        private UInt32 jogVelocity = 1000;

        // Positioning Parameters SW 3.x
        private UInt32 jogAcceleration = 100000;
        private UInt32 jogDeceleration = 0;
        private UInt32 velocityAccDec = 100000;
        private UInt32 gearingAccDec = 100000;

        // Positioning Parameters SW 4.x
        private eBoolValue_I8 resetPositionMode = eBoolValue_I8.FALSE;
        private eRelativeOption relativeOptionValue = eRelativeOption.Relative_to_current_pos_target;
        /// <summary>
        /// It has no initializer and ResetValues does not touch it, so it starts at the enum
        /// default and keeps any later value across a reset.
        /// </summary>
        private eRotaryAxisDirection rotaryAxisDirectionOption;

        // Konstruktor
        public PSD_Ax_JerkRamps()
        {
            this.ResetValues();
        }

        // Reset-Methode
        public void ResetValues()
        {


            this.stopAccDec = 1;
            this.errorAccDec = 1;
            this.homingAccDec = 100000;
            StopJerk = 1;
            ErrorJerk = 1;
            HomingJerk = 1;
            GearingJerk = 1;
            JogJerk = 1;
            PositioningJerk = 1;
            VelocityJerk = 1;
            this.jogVelocity = 1000;
            this.positioningAcc = 100000;
            this.positioningDec = 0;
            this.jogAcceleration = 100000;
            this.jogDeceleration = 0;
            this.velocityAccDec = 100000;
            this.gearingAccDec = 100000;
            this.resetPositionMode = eBoolValue_I8.FALSE;
            this.relativeOptionValue = eRelativeOption.Relative_to_current_pos_target;
        }


        // Eigenschaftsmethoden
        public UInt32 StopAccDec
        {
            get { return this.stopAccDec; }
            set { this.stopAccDec = value; }
        }

        public UInt32 ErrorAccDec
        {
            get { return this.errorAccDec; }
            set { this.errorAccDec = value; }
        }


        public UInt32 PositioningAcc
        {
            get { return this.positioningAcc; }
            set { this.positioningAcc = value; }
        }

        public UInt32 PositioningDec
        {
            get { return this.positioningDec; }
            set { this.positioningDec = value; }
        }

        public UInt32 JogAcceleration
        {
            get { return this.jogAcceleration; }
            set { this.jogAcceleration = value; }
        }

        public UInt32 JogDeceleration
        {
            get { return this.jogDeceleration; }
            set { this.jogDeceleration = value; }
        }

        public UInt32 JogVelocity
        {
            get { return this.jogVelocity; }
            set { this.jogVelocity = value; }
        }

        public UInt32 VelocityAccDec
        {
            get { return this.velocityAccDec; }
            set { this.velocityAccDec = value; }
        }

        public UInt32 GearingAccDec
        {
            get { return this.gearingAccDec; }
            set { this.gearingAccDec = value; }
        }


        public eBoolValue_I8 ResetPositionMode
        {
            get { return this.resetPositionMode; }
            set { this.resetPositionMode = value; }
        }

        public eRelativeOption RelativeOptionValue
        {
            get { return this.relativeOptionValue; }
            set { this.relativeOptionValue = value; }
        }

        public eRotaryAxisDirection RotaryAxisDirectionOption
        {
            get { return this.rotaryAxisDirectionOption; }
            set { this.rotaryAxisDirectionOption = value; }
        }

        public UInt32 HomingAccDec
        {
            get { return this.homingAccDec; }
            set { this.homingAccDec = value; }
        }

        public double VelocityJerk_INC
        {
            get
            {
                // Reading can write 1 into VelocityJerk if it holds 0. Example: velocityAccDec
                // 100000 and VelocityJerk 4096 give 200000000 / 4096 = 48828.125, truncated to
                // 48828.
                return CALC_Jerk(velocityAccDec, ref VelocityJerk);
            }
            set
            {
                // The written value is divided into the current velocityAccDec, so set
                // VelocityAccDec first. Writing 48828 gives 200000000 / 48828 ≈ 4096.01, which
                // rounds to 4096, so a read followed by a write keeps the jerk.
                VelocityJerk = CALC_Jerk(velocityAccDec, ref value);
            }
        }

        public double PositioningJerk_INC
        {
            get
            {
                // PositioningJerk is paired with positioningAcc; positioningDec plays no part.
                return CALC_Jerk(positioningAcc, ref PositioningJerk);
            }
            set
            {
                PositioningJerk = CALC_Jerk(positioningAcc, ref value);
            }
        }

        public double JogJerkAccel_INC
        {
            get
            {
                // The jog jerk is derived from jogAcceleration only.
                return CALC_Jerk(jogAcceleration, ref JogJerk);
            }
            set
            {
                JogJerk = CALC_Jerk(jogAcceleration, ref value);
            }
        }
        public double GearingJerk_INC
        {
            get
            {
                return CALC_Jerk(gearingAccDec, ref GearingJerk);
            }
            set
            {
                GearingJerk = CALC_Jerk(gearingAccDec, ref value);
            }
        }

        public double StopJerk_INC
        {
            get
            {
                // Paired with stopAccDec: at the default of 1, a jerk of 1 reads as 2000, and
                // writing 2000 gives 1 back.
                return CALC_Jerk(stopAccDec, ref StopJerk);
            }
            set
            {
                StopJerk = CALC_Jerk(stopAccDec, ref value);
            }
        }

        public double ErrorJerk_INC
        {
            get
            {
                return CALC_Jerk(errorAccDec, ref ErrorJerk);
            }
            set
            {
                ErrorJerk = CALC_Jerk(errorAccDec, ref value);
            }
        }

        public double HomingJerk_INC
        {
            get
            {
                return CALC_Jerk(homingAccDec, ref HomingJerk);
            }
            set
            {
                HomingJerk = CALC_Jerk(homingAccDec, ref value);
            }
        }

        /// <summary>
        /// Inverse of the UInt32 overload. A zero refvalue is first set to 1, then
        /// 2000·accdec/refvalue is rounded to a power of two: accdec 100000 and refvalue 2000000
        /// give 100, which becomes 128. Any exception yields 1.
        /// </summary>
        public UInt32 CALC_Jerk(UInt32 accdec, ref double refvalue)
        {
            double ret;

            try
            {
                if (refvalue == 0) { refvalue = 1; }

                double dret = (double)((2.0 * 1000.0 * accdec) / refvalue);

                ret = (double)Calc_Jerk_0_4096(dret);

            }
            catch
            {
                ret = (UInt32)1;
            }

            return (UInt32)ret;
        }

        /// <summary>
        /// Rounds to the nearest power of two from 1 to 4096. Each threshold sits halfway between
        /// neighbours (3·512 = 1536 lies between 1024 and 2048) and ties go up; 3072 or more gives
        /// 4096, below 1.5 gives 1.
        /// </summary>
        private UInt32 Calc_Jerk_0_4096(double invalue)
        {
            if (invalue >= 3*1024) return 4096;
            if (invalue >= 3 * 512) return 2048;
            if (invalue >= 3 * 256) return 1024;
            if (invalue >= 3 * 128) return 512;
            if (invalue >= 3 * 64) return 256;
            if (invalue >= 3*32) return 128;
            if (invalue >= 3 * 16) return 64;
            if (invalue >= 3 * 8) return 32;         
            if (invalue >= 3 * 4) return 16;
            if (invalue >= 3 * 2) return 8;
            if (invalue >= 3 * 1) return 4;
            if (invalue >= 1.5) return 2;
            return 1;
        }

        /// <summary>
        /// Forward form used by the getters: 2000·accdec/refvalue is truncated to a whole number
        /// and returned as a double. A zero refvalue is set to 1 in the caller's variable before
        /// the division. Any exception yields 0.0.
        /// </summary>
        public double CALC_Jerk(UInt32 accdec, ref UInt32 refvalue)
        {
            double ret;

            try
            {
                if (refvalue == 0) {
                    refvalue = 1; 
                }

                double dret = (UInt32)((2.0 * 1000.0 * accdec) / refvalue);

                ret = dret;
                           
            }
            catch
            {
                ret = 0.0;
            }

            return ret;
        }

        /// <summary>
        /// With getInc the result is the boxed double from the _INC property, otherwise the boxed
        /// UInt32 field; an unmatched eJerk returns a boxed int 1, so callers must unbox according
        /// to the branch taken.
        /// </summary>
        public object Jerk(eJerk theJerk, bool getInc)
        {
            if (theJerk == eJerk.StopJerk)
            {
                if (getInc)
                {
                    return this.StopJerk_INC;
                }
                else
                return this.StopJerk;
            }
            if (theJerk == eJerk.ErrorJerk)
            {
                if (getInc)
                {
                    return this.ErrorJerk_INC;
                }
                else
                return this.ErrorJerk;
            }
            if (theJerk == eJerk.HomingJerk)
            {
                if (getInc)
                {
                    return this.HomingJerk_INC;
                }
                else
                return this.HomingJerk;
            }
            if (theJerk == eJerk.JogJerk)
            {
                if (getInc)
                {
                    return this.JogJerkAccel_INC;
                }
                else
                return this.JogJerk;
            }
            if (theJerk == eJerk.PositioningJerk)
            {
                if (getInc)
                {
                    return this.PositioningJerk_INC;
                }
                else
                return this.PositioningJerk;
            }
            if (theJerk == eJerk.VelocityJerk)
            {
                if (getInc)
                {
                    return this.VelocityJerk_INC;
                }
                else
                return this.VelocityJerk;
            }
            if (theJerk == eJerk.GearingJerk)
            {
                if (getInc)
                {
                    return this.GearingJerk_INC;
                }
                else
                return this.GearingJerk;
            }
            return 1;
        }

        private UInt32 CheckJerk(UInt32 value)
        {
             // Rounds a raw jerk to a power of two within 1..4096: 100 becomes 128, 0 becomes 1
             // and 5000 becomes 4096.
             return Calc_Jerk_0_4096((double)value);
        }

        public bool SetJerk(int idxsidx, bool getInc, object value)
        {
            // eJerk.Invalid and any unmatched eJerk return false without changing anything.
            eJerk theJerk = PSD_core.GetEJerk(idxsidx);

            if (theJerk == eJerk.Invalid) return false;

            // value must be a boxed double when getInc is set and a boxed UInt32 otherwise;
            // unboxing a boxed int or any other type throws InvalidCastException.
            if (theJerk == eJerk.StopJerk)
            {
                if(getInc) 
                 this.StopJerk_INC = (double) value; else
                 this.StopJerk = CheckJerk((UInt32)value);
                return true;
            }
            if (theJerk == eJerk.ErrorJerk)
            {
                if(getInc) 
                 this.ErrorJerk_INC = (double)value; else 
                 this.ErrorJerk = CheckJerk((UInt32)value);
                return true;
            }
            if (theJerk == eJerk.HomingJerk)
            {
                if (getInc)
                    this.HomingJerk_INC = (double)value; else
                    this.HomingJerk = CheckJerk((UInt32)value);
                return true;
            }
            if (theJerk == eJerk.JogJerk)
            {
                if (getInc)
                    this.JogJerkAccel_INC = (double)value; else
                    this.JogJerk = CheckJerk((UInt32)value);
                return true;
            }
            if (theJerk == eJerk.PositioningJerk)
            {
                if (getInc)
                    this.PositioningJerk_INC = (double)value; else
                    this.PositioningJerk = CheckJerk((UInt32)value);
                return true;
            }
            if (theJerk == eJerk.VelocityJerk)
            {
                if (getInc)
                    this.VelocityJerk_INC = (double)value; else
                    this.VelocityJerk = CheckJerk((UInt32)value);
                return true;
            }
            if (theJerk == eJerk.GearingJerk)
            {
                if (getInc)
                    this.GearingJerk_INC = (double)value; else
                    this.GearingJerk = CheckJerk((UInt32)value);
                return true;
            }
            return false;
        }
    }

}
