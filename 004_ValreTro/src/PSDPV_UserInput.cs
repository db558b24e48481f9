/*
 * Holds the user's motion values and the scale fractions, shown in a PropertyGrid as editable
 * movement data and read-only factory data. CheckFactoryGroupValues must replace zero fractions
 * before CalcScaleValues divides them into the four factor fields. The soll properties divide user
 * units by those factors, so they hold only after CalcScaleValues; the GUI_ factors multiply back.
 * CheckOk validates the movement data, and GetHeader packs the eight fractions into the 32-byte
 * file header.
 */
using System;
using System.Linq;
using System.Text;
using System.Diagnostics;

namespace ValreTro
{
    public class PSDPV_UserInput
    {
        // Calculate in 0.125 ms at 8KHz
        [System.ComponentModel.Browsable(false)]
        public double DefaultSamplingRate;
        /// <summary>
        /// Browsable(false) keeps members hidden from the PropertyGrid.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public double Epsilon;

        /// <summary>
        /// CheckOk sets this to the number of the last failing check, or to 0 when every check
        /// passes.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        private int UserInputError;

        //Umrechnungsonstante Umfdrings[1]/Inkr/Umdrh
        // numerator / denominator
        [System.ComponentModel.Browsable(false)] 
        public double feedConstant; //(feedConstantNum / feedConstantDenom)
                   
        //Geschwindigkeitsumrechnungsfkt
        [System.ComponentModel.Browsable(false)]
        public double velocityFactor;  //(velocityFactorNum / velocityFactorDenom)
        
        //Rampenformung
        [System.ComponentModel.Browsable(false)]
        public double accelerationFactor; //(accelerationFactorNum / accelerationFactorDenom)        
        /// <summary>
        /// Like feedConstant, velocityFactor and accelerationFactor, this stays 0 until
        /// CalcScaleValues runs, and the soll properties divide by it.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public double jerkFactor; //(jerkFactorNum / jerkFactorDenom);

        // private store property values
        private double p_Distance;
        private double p_Velocity;
        private double p_Acceleration;
        private double p_Deceleration;
        private double p_AccJerk;
        private double p_DecJerk;
         
        /// <summary>
        /// Factory values are stored as numerator/denominator pairs; CalcScaleValues turns each
        /// pair into one double factor.
        /// </summary>
        private UInt32 p_IncrPerMasterRevNum; 
        private UInt32 p_IncrPerMasterRevDenom; 
        private UInt32 p_VelocityFactorNum; 
        private UInt32 p_VelocityFactorDenom; 
        private UInt32 p_AccelerationFactorNum; 
        private UInt32 p_AccelerationFactorDenom;
        private UInt32 p_JerkFactorNum;
        private UInt32 p_JerkFactorDenom;

        private string p_Remark;

        // properties shown in PropertyGrid

        [System.ComponentModel.Category("01 movement data")]
        public double Distance { get { return p_Distance; } set { p_Distance = value; } }

        /// <summary>
        /// The numeric prefixes put movement data before factory data, because the PropertyGrid
        /// sorts categories alphabetically.
        /// </summary>
        [System.ComponentModel.Category("01 movement data")]
        public double Velocity { get { return p_Velocity; } set { p_Velocity = value; } }

        [System.ComponentModel.Category("01 movement data")]
        public double Acceleration { get { return p_Acceleration; } set { p_Acceleration = value; } }

        [System.ComponentModel.Category("01 movement data")]
        public double Deceleration { get { return p_Deceleration; } set { p_Deceleration = value; } }

        [System.ComponentModel.Category("01 movement data")]
        public double AccJerk { get { return p_AccJerk; } set { p_AccJerk = value; } }

        [System.ComponentModel.Category("01 movement data")]
        public double DecJerk { get { return p_DecJerk; } set { p_DecJerk = value; } }

        /// <summary>
        /// ReadOnly(true) lets the grid show these values without editing them; code can still
        /// change them through the setters, as SetDefaultValues and CheckFactoryGroupValues do.
        /// </summary>
        [System.ComponentModel.Category("02 factory group data")]
        [System.ComponentModel.ReadOnly(true)]
        public UInt32 IncrPerMasterRev_Numerator { get { return p_IncrPerMasterRevNum; } set { p_IncrPerMasterRevNum = value; } /* Inc per U */}

        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Category("02 factory group data")]
        public UInt32 IncrPerMasterRev_Denominator { get { return p_IncrPerMasterRevDenom; } set { p_IncrPerMasterRevDenom = value; } /* Div fixed 1 */}

        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Category("02 factory group data")]
        public UInt32 VelocityFactor_Numerator { get { return p_VelocityFactorNum; } set { p_VelocityFactorNum = value; } }

        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Category("02 factory group data")]
        public UInt32 VelocityFactor_Denominator { get { return p_VelocityFactorDenom; } set { p_VelocityFactorDenom = value; } }

        [System.ComponentModel.Category("02 factory group data")]
        [System.ComponentModel.ReadOnly(true)]
        public UInt32 AccelerationFactor_Numerator { get { return p_AccelerationFactorNum; } set { p_AccelerationFactorNum = value; } }

        [System.ComponentModel.Category("02 factory group data")]
        [System.ComponentModel.ReadOnly(true)]
        public UInt32 AccelerationFactor_Denominator { get { return p_AccelerationFactorDenom; } set { p_AccelerationFactorDenom = value; } }

        [System.ComponentModel.Category("02 factory group data")]
        [System.ComponentModel.ReadOnly(true)]
        public UInt32 JerkFactor_Numerator { get { return p_JerkFactorNum; } set { p_JerkFactorNum = value; } }

        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Category("02 factory group data")]
        public UInt32 JerkFactor_Denominator { get { return p_JerkFactorDenom; } set { p_JerkFactorDenom = value; } }

        /// <summary>
        /// Hidden from the grid; SetBasicDefaultValues resets it to an empty string.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string Remark { get { return p_Remark; } set { p_Remark = value; } }
        
        
        // Constructor
        [System.ComponentModel.Browsable(false)]        
        public PSDPV_UserInput()
        {
            // Only the basic values are set here. Motion values and fractions stay 0 until
            // SetDefaultValues or the grid fills them, so CheckOk on a new object fails with code
            // 6.
            SetBasicDefaultValues();            
        }


        // wird bei Settingdaten Laden aufgerufen      
        [System.ComponentModel.Browsable(false)]
        public void SetDefaultValues()
        {
            // Resets the basic values first, then loads an example movement and a neutral set of
            // factory fractions.
            SetBasicDefaultValues();

            // user input
            Distance = 2000;
            Velocity = 5000;
            Acceleration = 10000;
            Deceleration = 10000;
            AccJerk = 100000;
            DecJerk = 100000;

            // factory values
            IncrPerMasterRev_Numerator = 1000;
            IncrPerMasterRev_Denominator = 1;
            VelocityFactor_Numerator = 1;
            VelocityFactor_Denominator = 1;
            AccelerationFactor_Numerator = 1;
            AccelerationFactor_Denominator = 1;
            JerkFactor_Numerator = 1;
            JerkFactor_Denominator = 1;
            
        }

        [System.ComponentModel.Browsable(false)]
        public void SetBasicDefaultValues()
        {
            // 0.000125 s is 1/8000 s, one step at 8 kHz.
            DefaultSamplingRate = 0.000125;       // Inverser Tabellentakt (für 8kHz)
            Epsilon = 0.00001;
            Remark = string.Empty;
         }


        [System.ComponentModel.Browsable(false)]
        public bool CheckOk()
        {
            // Checks run in order and each failure overwrites the code, so the last failing check
            // wins. With every value 0 the result is 6; with only Distance and Velocity at 0 it is
            // 2.
            UserInputError = 0;

            if (Distance <= 0) UserInputError = 1;
            if (Velocity <= 0) UserInputError = 2;
            if (Deceleration <= 0) UserInputError = 3;
            if (Acceleration <= 0) UserInputError = 4;
            if (AccJerk <= 0) UserInputError = 5;
            if (DecJerk <= 0) UserInputError = 6;
            

            // Only the bool is returned; the error code stays in the private field.
            return (UserInputError == 0);
        }

        // calc scale values from user
        public void CalcScaleValues()
        {
            
            // Umfang / Schrittzahl pro Umdrehung
            feedConstant = (double)IncrPerMasterRev_Numerator / (double)IncrPerMasterRev_Denominator;
            
            // Faktoren      
            velocityFactor = (double)VelocityFactor_Numerator / (double)VelocityFactor_Denominator;

            // Example: 1000 / 1 gives feedConstant 1000, and a fraction of 3 / 2 gives a factor of
            // 1.5. A zero denominator would give an infinite or NaN factor, so
            // CheckFactoryGroupValues must run first.
            accelerationFactor = (double)AccelerationFactor_Numerator / (double)AccelerationFactor_Denominator;

            jerkFactor = (double)JerkFactor_Numerator / (double)JerkFactor_Denominator;

            // Debug.WriteLine calls are compiled only in builds that define DEBUG, so this trace
            // is absent from release builds.
            Debug.WriteLine(">> CalcScaleValues() <<");
            Debug.WriteLine("---------------------");
            Debug.WriteLine("FeedConstant:        " + feedConstant.ToString());
            Debug.WriteLine("VelocityFactor:      " + velocityFactor.ToString());
            Debug.WriteLine("AccelerationFactor:  " + accelerationFactor.ToString());
            Debug.WriteLine("JerkFactor:          " + jerkFactor.ToString());
            Debug.WriteLine("---------------------");
            // These lines read the factors just computed, so they log the values a caller gets
            // right after this call.
            Debug.WriteLine("SOLL Distance:       " + sollDistance);
            Debug.WriteLine("SOLL velocity:       " + sollVelocity);
            Debug.WriteLine("SOLL Acceleration:   " + sollAcceleration);
            Debug.WriteLine("SOLL Acc. Jerk:      " + sollAccJerk);
            Debug.WriteLine("SOLL Deceleration:   " + sollDeceleration);
            Debug.WriteLine("SOLL dec. Jerk:      " + sollDecJerk);
        }

        public void CheckFactoryGroupValues()
        {
            // Zero in either part of a fraction becomes 1, which keeps every factor finite and
            // non-zero; other values stay unchanged.
            if (IncrPerMasterRev_Numerator == 0) IncrPerMasterRev_Numerator = 1;
            if (IncrPerMasterRev_Denominator == 0) IncrPerMasterRev_Denominator = 1;
            if (VelocityFactor_Numerator == 0) VelocityFactor_Numerator = 1;
            if (VelocityFactor_Denominator == 0) VelocityFactor_Denominator = 1;
            if (AccelerationFactor_Numerator == 0) AccelerationFactor_Numerator = 1;
            if (AccelerationFactor_Denominator == 0) AccelerationFactor_Denominator = 1;
            if (JerkFactor_Numerator == 0) JerkFactor_Numerator = 1;
            if (JerkFactor_Denominator == 0) JerkFactor_Denominator = 1;
        }


        /// <summary>
        /// Divides the distance by feedConstant; with the defaults, 2000 / 1000 = 2. Before
        /// CalcScaleValues, feedConstant is 0 and the result is infinite.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public double sollDistance { get { return Distance / feedConstant; } }

        /// <summary>
        /// Velocity is divided by both feedConstant and velocityFactor: 5000 / 1000 / 1 = 5.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public double sollVelocity { get { return (Velocity / feedConstant) / velocityFactor; } }

        [System.ComponentModel.Browsable(false)]
        public double sollAcceleration { get { return (Acceleration / feedConstant) / accelerationFactor; } }

        /// <summary>
        /// Deceleration uses the same accelerationFactor as acceleration.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public double sollDeceleration { get { return (Deceleration / feedConstant) / accelerationFactor; } }

        /// <summary>
        /// Both jerk values use jerkFactor: 100000 / 1000 / 1 = 100.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public double sollAccJerk { get { return (AccJerk / feedConstant) / jerkFactor; } }

        [System.ComponentModel.Browsable(false)]
        public double sollDecJerk { get { return (DecJerk / feedConstant) / jerkFactor; } }


        /// <summary>
        /// The GUI_ factors are products of the same divisors, so multiplying a soll value by its
        /// factor restores user units: 5 * (1000 * 1) = 5000.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public double GUI_Posfactor { get { return feedConstant; } }

        [System.ComponentModel.Browsable(false)]
        public double GUI_Speedfactor { get { return feedConstant * velocityFactor; } }

        [System.ComponentModel.Browsable(false)]
        public double GUI_AccDecfactor { get { return feedConstant * accelerationFactor; } }

        [System.ComponentModel.Browsable(false)]
        public double GUI_JerkAccDecfactor { get { return feedConstant * jerkFactor; } }


        /// <summary>
        /// Eight UInt32 values of 4 bytes each fill the 32 bytes exactly, at offsets 0, 4, ..., 28.
        /// They are written as numerator then denominator for IncrPerMasterRev, VelocityFactor,
        /// AccelerationFactor and JerkFactor, in the machine's byte order.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public byte[] GetHeader()
        {

            byte[] btor = new byte[32];

            byte[] b;
            int offset = 0;

            b = BitConverter.GetBytes(IncrPerMasterRev_Numerator);
            Buffer.BlockCopy(b, 0, btor, offset, b.Count());
            offset += b.Count();

            b = BitConverter.GetBytes(IncrPerMasterRev_Denominator);
            Buffer.BlockCopy(b, 0, btor, offset, b.Count());
            offset += b.Count();

            b = BitConverter.GetBytes(VelocityFactor_Numerator);
            Buffer.BlockCopy(b, 0, btor, offset, b.Count());
            offset += b.Count();

            b = BitConverter.GetBytes(VelocityFactor_Denominator);
            Buffer.BlockCopy(b, 0, btor, offset, b.Count());
            offset += b.Count();

            b = BitConverter.GetBytes(AccelerationFactor_Numerator);
            Buffer.BlockCopy(b, 0, btor, offset, b.Count());
            offset += b.Count();

            b = BitConverter.GetBytes(AccelerationFactor_Denominator);
            Buffer.BlockCopy(b, 0, btor, offset, b.Count());
            offset += b.Count();

            b = BitConverter.GetBytes(JerkFactor_Numerator);
            Buffer.BlockCopy(b, 0, btor, offset, b.Count());
            offset += b.Count();

            b = BitConverter.GetBytes(JerkFactor_Denominator);
            Buffer.BlockCopy(b, 0, btor, offset, b.Count());
            offset += b.Count();
         

            // The header is the same 32-byte size as one trajectory record.
            return btor;
        }

       
    }
}
