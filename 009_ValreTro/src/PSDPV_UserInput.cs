/*
 * Holds the user's motion parameters and the read-only factory scaling ratios for display in a
 * PropertyGrid, where the Category, ReadOnly and Browsable attributes group, lock or hide members.
 * CheckOk validates the six movement values, CheckFactoryGroupValues replaces zero ratio parts
 * with 1, and CalcScaleValues turns each numerator/denominator pair into a double factor. The
 * soll* properties divide the user values by those factors, and the GUI_* properties give the
 * matching multipliers, so CalcScaleValues must run before either set is read. GetHeader packs the
 * eight ratio parts into the 32-byte header that starts the binary table file.
 */
using System;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Diagnostics;

namespace ValreTro
{
    public class PSDPV_UserInput
    {
        /// <summary>
        /// Browsable(false) keeps the member out of the PropertyGrid.
        /// </summary>
        [Browsable(false)]
        public double DefaultSamplingRate;
        [Browsable(false)]
        public double Epsilon;
        [Browsable(false)]
        private int UserInputError;

        /// <summary>
        /// The numeric prefix in each category name makes alphabetical sorting list movement data
        /// before factory data.
        /// </summary>
        [Category("01 movement data")]
        public double Distance { get; set; }
        [Category("01 movement data")]
        public double Velocity { get; set; }
        [Category("01 movement data")]
        public double Acceleration { get; set; }
        [Category("01 movement data")]
        public double Deceleration { get; set; }
        [Category("01 movement data")]
        public double AccJerk { get; set; }
        [Category("01 movement data")]
        public double DecJerk { get; set; }
        [Category("02 factory group data")]
        [ReadOnly(true)]
        public UInt32 IncrPerMasterRev_Numerator { get; set; }
        [Category("02 factory group data")]
        [ReadOnly(true)]
        public UInt32 IncrPerMasterRev_Denominator{ get; set; }
        [Category("02 factory group data")]
        [ReadOnly(true)]
        public UInt32 VelocityFactor_Numerator { get; set; }
        [Category("02 factory group data")]
        [ReadOnly(true)]
        public UInt32 VelocityFactor_Denominator { get; set; }
        [Category("02 factory group data")]
        [ReadOnly(true)]
        public UInt32 AccelerationFactor_Numerator { get; set; }
        [Category("02 factory group data")]
        [ReadOnly(true)]
        public UInt32 AccelerationFactor_Denominator { get; set; }
        [Category("02 factory group data")]
        [ReadOnly(true)]
        public UInt32 JerkFactor_Numerator { get; set; }
        [Category("02 factory group data")]
        [ReadOnly(true)]
        public UInt32 JerkFactor_Denominator { get; set; }

        [Browsable(false)]
        public String Remark { get; set; }


        [Browsable(false)]
        public double feedConstant;
        [Browsable(false)]
        public double velocityFactor;
        [Browsable(false)]
        public double accelerationFactor;
        [Browsable(false)]
        public double jerkFactor;

        /// <summary>
        /// class constructor
        /// </summary>
        [Browsable(false)]
        public PSDPV_UserInput()
        {
            // Only the sampling rate, epsilon and remark are set here; the movement values stay 0,
            // so CheckOk fails until SetDefaultValues runs or the caller fills them in.
            SetBasicDefaultValues();

        }

        [Browsable(false)]
        public void SetDefaultValues()
        {
            SetBasicDefaultValues();
            Distance = 2000.0;
            Velocity =  5000.0;
            Acceleration = 10000.0;
            Deceleration = 10000.0;
            
            AccJerk = 100000.0;
            DecJerk = 100000.0;
            // With these defaults feedConstant becomes 1000 and the other factors 1, so
            // sollDistance = 2000/1000 = 2 and sollVelocity = 5.
            IncrPerMasterRev_Numerator =  1000;
            IncrPerMasterRev_Denominator = 1;
            VelocityFactor_Numerator = 1;
            VelocityFactor_Denominator = 1;
            AccelerationFactor_Numerator = 1;
            AccelerationFactor_Denominator = 1;
            JerkFactor_Numerator = 1;
            JerkFactor_Denominator = 1;
        }

        [Browsable(false)]
        public void SetBasicDefaultValues()
        {
            DefaultSamplingRate = 0.000125;
            Epsilon = 0.00001;
            Remark = String.Empty;
        }

        [Browsable(false)]
        public bool CheckOk()
        {
            // Each failing test overwrites the code, so the last one wins: Distance 0 together
            // with DecJerk -1 gives 6.
            UserInputError = 0;
            if (Distance <= 0) UserInputError = 1;
            if (Velocity <= 0) UserInputError = 2;
            if (Deceleration <= 0) UserInputError = 3;
            if (Acceleration <= 0) UserInputError = 4;
            if (AccJerk <= 0) UserInputError = 5;
            if (DecJerk <= 0) UserInputError = 6;

            if (UserInputError == 0) return true;
            return false;
        }

        public void CalcScaleValues()
        {
            // The UInt32 parts are cast to double first, so 1000/3 gives 333.33… rather than 333;
            // a zero denominator gives infinity instead of an exception.
            feedConstant = (double)IncrPerMasterRev_Numerator / (double)IncrPerMasterRev_Denominator;
            velocityFactor = (double)VelocityFactor_Numerator / (double)VelocityFactor_Denominator;
            accelerationFactor = (double)AccelerationFactor_Numerator / (double)AccelerationFactor_Denominator;
            jerkFactor = (double)JerkFactor_Numerator / (double)JerkFactor_Denominator;



            Debug.WriteLine(">> CalcScaleValues() <<");
            Debug.WriteLine("---------------------");
            Debug.WriteLine("FeedConstant:        " + feedConstant.ToString());
            Debug.WriteLine("VelocityFactor:      " + velocityFactor.ToString());
            Debug.WriteLine("AccelerationFactor:  " + accelerationFactor.ToString());
            Debug.WriteLine("JerkFactor:          " + jerkFactor.ToString());

            Debug.WriteLine("---------------------");
            // Reads the soll* properties, so the output uses the factors computed just above.
            Debug.WriteLine("SOLL Distance:       " + sollDistance.ToString());
            Debug.WriteLine("SOLL velocity:       " + sollVelocity.ToString());
            Debug.WriteLine("SOLL Acceleration:   " + sollAcceleration.ToString());
            Debug.WriteLine("SOLL Acc. Jerk:      " + sollAccJerk.ToString());
            Debug.WriteLine("SOLL Deceleration:   " + sollDeceleration.ToString());
            Debug.WriteLine("SOLL dec. Jerk:      " + sollDecJerk.ToString());
        }

        /// <summary>
        /// registry values have to be != 0
        /// </summary>
        public void CheckFactoryGroupValues()
        {
            // Only zero is replaced and nonzero values pass through unchanged, so after this call
            // CalcScaleValues never divides by zero.
            if (IncrPerMasterRev_Numerator == 0) IncrPerMasterRev_Numerator = 1;
            if (IncrPerMasterRev_Denominator == 0) IncrPerMasterRev_Denominator = 1;
            if (VelocityFactor_Numerator == 0) VelocityFactor_Numerator = 1;
            if (VelocityFactor_Denominator == 0) VelocityFactor_Denominator = 1;
            if (AccelerationFactor_Numerator == 0) AccelerationFactor_Numerator = 1;
            if (AccelerationFactor_Denominator == 0) AccelerationFactor_Denominator = 1;
            if (JerkFactor_Numerator == 0) JerkFactor_Numerator = 1;
            if (JerkFactor_Denominator == 0) JerkFactor_Denominator = 1;
        }

        [Browsable(false)]
        public double sollDistance
        {
            // Before CalcScaleValues, feedConstant is 0, so this gives infinity, or NaN when
            // Distance is also 0.
            get { return Distance / feedConstant; }
        }
        [Browsable(false)]
        public double sollVelocity
        {
            // Example with feedConstant 1000 and velocityFactor 1: Velocity 5000 gives 5.
            get { return Velocity / feedConstant / velocityFactor; }
        }
        [Browsable(false)]
        public double sollAcceleration
        {
            get { return Acceleration / feedConstant / accelerationFactor; }
        }
        [Browsable(false)]
        public double sollDeceleration
        {
            get { return Deceleration / feedConstant / accelerationFactor;}
        }
        [Browsable(false)]
        public double sollAccJerk
        {
            get { return AccJerk / feedConstant / jerkFactor; }
        }
        [Browsable(false)]
        public double sollDecJerk
        {
            get {  return DecJerk / feedConstant / jerkFactor;}
        }
        [Browsable(false)]
        public double GUI_Posfactor
        {
            get { return feedConstant; }
        }
        [Browsable(false)]
        public double GUI_Speedfactor
        {
            // Multiplying a soll value by its GUI factor gives back the user value: 5 × (1000 × 1)
            // = 5000.
            get { return feedConstant * velocityFactor; }
        }
        [Browsable(false)]
        public double GUI_AccDecfactor
        {
            get { return feedConstant * accelerationFactor; }
        }
        [Browsable(false)]
        public double GUI_JerkAccDecfactor
        {
            get { return feedConstant * jerkFactor; }
        }

        [Browsable(false)]
        public byte[] GetHeader()
        {
            // Eight UInt32 values of 4 bytes each fill all 32 bytes, as numerator/denominator
            // pairs for feed, velocity, acceleration and jerk, in the byte order BitConverter uses
            // on this machine.
            byte[] buffer = new byte[32];
            byte[] buffer1;
            int bufferOffset = 0;

            buffer1 = BitConverter.GetBytes(IncrPerMasterRev_Numerator);
            Buffer.BlockCopy(buffer1, 0, buffer, bufferOffset, buffer1.Count());
            bufferOffset += buffer1.Count();

            buffer1 = BitConverter.GetBytes(IncrPerMasterRev_Denominator);
            Buffer.BlockCopy(buffer1, 0, buffer, bufferOffset, buffer1.Count());
            bufferOffset += buffer1.Count();

            buffer1 = BitConverter.GetBytes(VelocityFactor_Numerator);
            Buffer.BlockCopy(buffer1, 0, buffer, bufferOffset, buffer1.Count());
            bufferOffset += buffer1.Count();

            buffer1 = BitConverter.GetBytes(VelocityFactor_Denominator);
            Buffer.BlockCopy(buffer1, 0, buffer, bufferOffset, buffer1.Count());
            bufferOffset += buffer1.Count();

            buffer1 = BitConverter.GetBytes(AccelerationFactor_Numerator);
            Buffer.BlockCopy(buffer1, 0, buffer, bufferOffset, buffer1.Count());
            bufferOffset += buffer1.Count();

            buffer1 = BitConverter.GetBytes(AccelerationFactor_Denominator);
            Buffer.BlockCopy(buffer1, 0, buffer, bufferOffset, buffer1.Count());
            bufferOffset += buffer1.Count();

            
            buffer1 = BitConverter.GetBytes(JerkFactor_Numerator);
            Buffer.BlockCopy(buffer1, 0, buffer, bufferOffset, buffer1.Count());
            bufferOffset += buffer1.Count();

            buffer1 = BitConverter.GetBytes(JerkFactor_Denominator);
            Buffer.BlockCopy(buffer1, 0, buffer, bufferOffset, buffer1.Count());
            bufferOffset += buffer1.Count();


            return buffer;
        }

    }
}
