using System;

namespace DorveRel
{
    /// <summary>
    /// Holds the motion supervision thresholds of one axis: position, following error, speed and
    /// current limits, and two velocity monitoring instances. Values are stored without validation;
    /// CheckBeforeCFG_DL is the only check made here.
    /// </summary>
    public class PSD_Ax_Supervision
    {
        //-----Neuer BereichParameter P548 und P549.35400 - 35417: Supervision Window
        private int currentLimit;                    //P548, Current threshold for approach reset zero mark and evaluating following error       
        private int positionWindow;                  //P35412, position window (abs value)      
        private int positionWindowTime;              //P35413, position window time (abs value)
        private UInt32 followingErrorWindow;         //P35414, Following error window
        private UInt16 followingErrorWindowTime;     //P35415,Following error window time 
        private UInt32 posSpeed;                     //P35416,Maximum limit velocity in positive direction 
        private UInt32 negSpeed;                     //P35417,Maximum limit velocity in negative direction
        private UInt16 currentMax;                   //P35418 max current 
        private UInt16 currentMin;                   //P35419 max min 

        //--- Neuer Bereich Parameter P 36220...36225.22 ab Version 1.12

        private UInt16 velocityWindow;       //P36220 Velocity window in instance one
        private UInt16 velocityWindowTime;      //P36221 Velocity window time te time that the velocity must remain in the velocity window in instance one
        private UInt16 velocityThreshold;          //P36222 Velocity threshold in instance one
        private UInt16 velocityThresholdTime;   //P36223 Monitoring time if velocity is greater than the threshold P22 in instances one to monitor this condition
        private UInt32 aboveVelocityThreshold;  //P36224 Velocity threshold in instance tow
        private UInt16 aboveVelocityThresholdTime; //P36225 Monitoring time if the velocity is greater than the threshold P24 instances tow to monitor this condition

        /*Extra Bits SupervisionWindow true*/
        private Boolean linkInPositionwindowToTargetPositionValue; //Action bit master Link in position window to target position value

        public PSD_Ax_Supervision()
        {
            // Defaults are loaded at construction, so a new instance already passes
            // CheckBeforeCFG_DL (speeds 1000000, currents 3000).
            ResetValues();
        }
        public void ResetValues()
        {
            currentLimit = 1;                   //P548, Current threshold for approach reset zero mark and evaluating following error       
            positionWindow = 100;               //P35412, position window (abs value)      
            positionWindowTime = 10;            //P35413, position window time (abs value)
            followingErrorWindow = 10;          //P35414, Following error window
            followingErrorWindowTime = 15;      //P35415,Following error window time 
           
            // Defaults to false so the position window is not re-centred on the next target unless
            // explicitly requested.
            linkInPositionwindowToTargetPositionValue = false;  //Set to true, if the next target position value (N_Command) should become the central value of the position window. Only for CoE-encoders!
            
            posSpeed = 1000000;                 //P35416,Maximum limit velocity in positive direction 
            negSpeed = 1000000;                 //P35417,Maximum limit velocity in negative direction
            currentMax = 3000;                  //P35418 max current 
            // currentMin defaults to the same 3000 as currentMax.
            currentMin = 3000;                  //P35419 max min 

            velocityThreshold = 500;                //P36222 Velocity threshold in instance one
            velocityThresholdTime = 10;             //P36223 Monitoring time if velocity is greater than the threshold P22 in instances one to monitor this condition
            velocityWindow = 5000;                  //P36220 Velocity window in instance one
            // The velocity window time defaults to 0, unlike the other monitoring times, which
            // default to 10 or 15.
            velocityWindowTime = 0;                 //P36221 Velocity window time te time that the velocity must remain in the velocity window in instance one       
            aboveVelocityThreshold = 500;           //P36224 Velocity threshold in instance tow
            aboveVelocityThresholdTime = 10;        //P36225 Monitoring time if the velocity is greater than the threshold P24 instances tow to monitor this condition

        }
        /*CheckBeforeCFG_DL*/
        public int CheckBeforeCFG_DL()
        {
            int result = 0;
            // Flags only when both directions are 0; a single zero speed limit still passes. For
            // unsigned fields, "< 1" means "== 0".
            if ((negSpeed < 1) && (posSpeed < 1))
                result = 1;
            // Uses += so this flag adds to the speed flag instead of replacing it; the result is 2
            // alone or 3 together with the speed flag.
            if ((currentMin < 1) && (currentMax < 1))
                result += 2;
            return result;
        }

        /*Getter und Setter*/
        public int CurrentLimit { get => currentLimit; set => currentLimit = value; }              // P548, Current threshold for approach reset zero mark

        public int PositionWindow { get => positionWindow; set => positionWindow = value; }              //P35412, position window (abs value)      

        public int PositionWindowTime { get => positionWindowTime; set => positionWindowTime = value; }              //P35413, position window time (abs value)

        public uint FollowingErrorWindow { get => followingErrorWindow; set => followingErrorWindow = value; }     // P35414, Following error window

        public ushort FollowingErrorWindowTime { get => followingErrorWindowTime; set => followingErrorWindowTime = value; } //P35415,Following error window time 

        public uint PosSpeed { get => posSpeed; set => posSpeed = value; }                    //P35416,Maximum limit velocity in positive direction 

        public uint NegSpeed { get => negSpeed; set => negSpeed = value; }                    //P35417,Maximum limit velocity in negative direction

        public ushort CurrentMax { get => currentMax; set => currentMax = value; }                  //P35418 max current 

        public ushort CurrentMin { get => currentMin; set => currentMin = value; }                  //P35419 max min 


        public bool LinkInPositionwindowToTargetPositionValue { get => linkInPositionwindowToTargetPositionValue; set => linkInPositionwindowToTargetPositionValue = value; }    //Set to true, if the next target position value (N_Command) should become the central value of the position window. Only for CoE-encoders!

        public ushort VelocityWindow { get => velocityWindow; set => velocityWindow = value; }  //P36220 Velocity window in instance one

        public ushort VelocityWindowTime { get => velocityWindowTime; set => velocityWindowTime = value; } //P36221 Velocity window time te time that the velocity must remain in the velocity window in instance one
        /// <summary>
        /// The property is spelled "Treshhold" while the field it wraps is spelled
        /// "velocityThreshold"; bindings or callers must use the property name exactly as written.
        /// </summary>
        public ushort VelocityTreshhold { get => velocityThreshold; set => velocityThreshold = value; }      //P36222 Velocity threshold in instance one

        public ushort VelocityThresholdTime { get => velocityThresholdTime; set => velocityThresholdTime = value; }  //P36223 Monitoring time if velocity is greater than the threshold P22 in instances one to monitor this condition


        /// <summary>
        /// This threshold is uint (32-bit), while the instance-one threshold is ushort, so instance
        /// two allows values above 65535.
        /// </summary>
        public uint AboveVelocityTreshhold { get => aboveVelocityThreshold; set => aboveVelocityThreshold = value; } //P36224 Velocity threshold in instance tow
        public ushort AboveVelocityThresholdTime { get => aboveVelocityThresholdTime; set => aboveVelocityThresholdTime = value; }  //P36225 Monitoring time if the velocity is greater than the threshold P24 instances tow to monitor this condition

    }
}
