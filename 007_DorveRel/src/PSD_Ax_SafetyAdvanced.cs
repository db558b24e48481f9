using System;
using System.Linq;
using System.Text;

namespace DorveRel
{
    /// <summary>
    /// Per-axis container for the advanced safety parameters (stop functions, SLS, SDI, SLI, SLP,
    /// SMS, SSM, SCA and encoder settings). It holds plain values only; no setter validates ranges
    /// or limit pairs, so any checks must happen before a value is assigned or before download.
    /// </summary>
    public class PSD_Ax_SafetyAdvanced
    {

        /*-Parameter P038...P044: Safe Operation Stop*/
        /*-------------------------------------------*/
        private ushort p038_t_D_SOS;            //Delay time of the safe operation stop
        private uint p041_s_ZERO_SOS;           //Safe zero speed window
        private uint p044_n_ZERO_SOS;           //Velocity threshold for SBV
        private Boolean p047_SOS_RestartAcknowledgeBehavior; //Restart Acknowledge behavior for STO (true) or for SBV (false)

        /*-Parameter P050...P062: Safe Stop1 */
        /*-------------------------------------------------- */
        private ushort p050_t_SS1;              //SS1 standstill speed
        private ushort p053_t_D_SS1;            //Delay time of SS1_SS2
        private ushort p056_t_L_SS1;            //minimum lead time of SS1
        private uint p059_a_SS1;                //Deceleration of the ramp
        private uint p062_n_Zero_SS1;           //Velocity threshold for SS1_SS2

        /*-Parameter P065...P077: Safe Stop2*/
        private ushort p065_t_SS2;              //SS2 standstill speed
        private ushort p068_t_L_SS2;            //minimum lead time of SS2
        private uint p071_a_SS2;                //Deceleration of the ramp
        private ushort p074_t_D_SS2;            //Delay time of SS1_SS2
        private eSafetyFaultReactionSS2 p077_FaultReactionSS2;  //Fault Reaction of SS2

        /*-Parameter P080...P143: Safe Limited speed SLS (4 instances) */
        /*-------------------------------------------------- */
        private ushort p080_t_SLS_Inst1;        //Standstill speed of minimum lead time for SLS (instance 1)
        private uint p092_n_SLS_Inst1;          //Velocity limit of SLS ramp (Instance 1)
        private ushort p104_t_L_SLS_Inst1;      //Minimum lead time of the SLS ramp
        private ushort p116_t_D_SLS_Inst1;      //Delay time of the SLS ramp
        private uint p128_a_SLS_Inst1;          //Deceleration of the SLS ramp
        private eSafetyFaultReactionSLS p140_FaultReactionSLS_Inst1;   //Fault reaction SLS (Instance 1) when exceeding velocity limit

        private ushort p081_t_SLS_Inst2;        //Standstill speed of minimum lead time for SLS (instance 2)
        private uint p093_n_SLS_Inst2;          //Velocity limit of SLS ramp (Instance 2)
        private ushort p105_t_L_SLS_Inst2;      //Minimum lead time of the SLS ramp (Instance 2)
        private ushort p117_t_D_SLS_Inst2;      //Delay time of the SLS ramp (Instance 2)
        private uint p129_a_SLS_Inst2;          //Deceleration of the SLS ramp (Instance 2)
        private eSafetyFaultReactionSLS p141_FaultReactionSLS_Inst2;   //Fault reaction SLS (Instance 2) when exceeding velocity limit

        private ushort p082_t_SLS_Inst3;        //Standstill speed of minimum lead time for SLS (instance 3)
        private uint p094_n_SLS_Inst3;          //Velocity limit of SLS ramp (Instance 3)
        private ushort p106_t_L_SLS_Inst3;      //Minimum lead time of the SLS ramp (Instance 3)
        private ushort p118_t_D_SLS_Inst3;      //Delay time of the SLS ramp (Instance 3)
        private uint p130_a_SLS_Inst3;          //Deceleration of the SLS ramp (Instance 3)
        private eSafetyFaultReactionSLS p142_FaultReactionSLS_Inst3;   //Fault reaction SLS (Instance 3) when exceeding velocity limit

        private ushort p083_t_SLS_Inst4;        //Standstill speed of minimum lead time for SLS (instance 4)
        private uint p095_n_SLS_Inst4;          //Velocity limit of SLS ramp (Instance 4)
        private ushort p107_t_L_SLS_Inst4;      //Minimum lead time of the SLS ramp (Instance 4)
        private ushort p119_t_D_SLS_Inst4;      //Delay time of the SLS ramp(Instance 4) 
        private uint p131_a_SLS_Inst4;          //Deceleration of the SLS ramp (Instance 4)
        private eSafetyFaultReactionSLS p143_FaultReactionSLS_Inst4;   //Fault reaction SLS (Instance 4) after safety fault

        /*-Parameter 152...164: Safe Direction SDI*/
        private ushort p152_t_D_SDlp;           //Delay time positive direction for SDI
        private ushort p155_t_D_SDln;           // Delay time negative direction for SDI 
        private uint p158_n_Zero_SDI;           //Standstill tolerance for SDL 
        private uint p161_s_Zero_SDI;           //Standstill tolerance for SDLposition for SDL 
        private eSafetyFaultReactionSDI p164_FaultReactionOfSDI;            //Fault reaction SDI

        /*-Parameter P167...P176: Safe Limited Increment SLI */
        private ushort p167_t_D_SLI;            //Monitoring time SLI
        private uint p170_s_UL_SLI;             //Increment limit +SLI 
        private uint p173_s_LL_SLI;             //Increment limit -SLI 
        private eSafetyFaultReactionSLI p176_FaultReactionOfSLI;             //Fault reaction SLI

        /*-Parameter P179...P218: Safe Limited Position (4 instances) SLP */
        private ushort p179_t_D_SLP_Inst1;      //Up to which step _adress 301_deviations are considered to be intentional tolerated until restart. Set to 0 if you want to use the SLS renderings
        private uint p191_s_LL_SLP_Inst1;       //SLP Lower safe position limit (instance 1)
        private uint p203_s_UL_SLP_Inst1;       //SLP upper Caution! Work area the actual position has to be always within this area (between LL_SLP and UL_SLP) 
        private eSafetyFaultReactionSLP p215_FaultReactionOfSLP_Inst1; //Fault reaction in the SLP instance 1

        private ushort p180_t_D_SLP_Inst2;      //Up to which step _adress 301_deviations are considered to be intentional tolerated until restart. Set to 0 if you want to use the SLS renderings
        private uint p192_s_LL_SLP_Inst2;       //SLP Lower safe position limit (instance 2)
        private uint p204_s_UL_SLP_Inst2;       //SLP upper Caution! Work area the actual position has to be always within this area (between LL_SLP and UL_SLP) 
        private eSafetyFaultReactionSLP p216_FaultReactionOfSLP_Inst2; //Fault reaction in the SLP instance 2

        private ushort p181_t_D_SLP_Inst3;      //Up to which step _adress 301_deviations are considered to be intentional tolerated until restart. Set to 0 if you want to use the SLS renderings
        private uint p193_s_LL_SLP_Inst3;       //SLP Lower safe position limit (instance 3)
        private uint p205_s_UL_SLP_Inst3;       //SLP upper Caution! Work area the actual position has to be always within this area (between LL_SLP and UL_SLP) 
        private eSafetyFaultReactionSLP p217_FaultReactionOfSLP_Inst3; //Fault reaction in the SLP instance 3

        private ushort p182_t_D_SLP_Inst4;      //Up to which step _adress 301_deviations are considered to be intentional tolerated until restart. Set to 0 if you want to use the SLS renderings
        private uint p194_s_LL_SLP_Inst4;       //SLP Lower safe position limit (instance 4)
        private uint p206_s_UL_SLP_Inst4;       //SLP upper Caution! Work area the actual position has to be always within this area (between LL_SLP and UL_SLP) 
        private eSafetyFaultReactionSLP p218_FaultReactionOfSLP_Inst4; //Fault reaction in the SLP instance 4

        /*-Parameter P227...P233: Safe Speed Monitor SSM */
        private int p227_n_pos_max;             //Maximum velocity in positive direction 
        private int p230_n_neg_max;             //Maximum velocity in negative direction
        private eSafetyFaultReactionSMS p233_FaultReactionOfSMS;            //Fault reaction SMS 

        /*-Parameter P236...P243 :Safe Speed Monitor (2 instances) SSM */
        private int p236_n_UL_SSM_Inst1;        //Velocity in positive direction instance 1
        private int p242_n_LL_SSM_Inst1;        //Negative speed limit instance 1
        private int p237_n_UL_SSM_Inst2;        //Velocity in positive direction instance 2
        private int p243_n_LL_SSM_Inst2;        //Negative speed limit instance 2 

        /*-Parameter P248...P263 :Safe Position Monitor SCA(4 instances)*/
        private uint p248_s_UL_SCA_Inst1;        //Upper position limit (_USER UNIT) (USER UNIT??? oder INC)
        private uint p260_s_LL_SCA_Inst1;        //Lower position limit  (_USER UNIT) (USER UNIT??? oder INC)
        private uint p249_s_UL_SCA_Inst2;        //Upper position limit (_USER UNIT) (USER UNIT??? oder INC)
        private uint p261_s_LL_SCA_Inst2;        //Lower position limit  (_USER UNIT) (USER UNIT??? oder INC)
        private uint p250_s_UL_SCA_Inst3;        //Upper position limit (_USER UNIT) (USER UNIT??? oder INC)
        private uint p262_s_LL_SCA_Inst3;        //Lower position limit  (_USER UNIT) (USER UNIT??? oder INC)
        private uint p251_s_UL_SCA_Inst4;        //Upper position limit (_USER UNIT) (USER UNIT??? oder INC)
        private uint p263_s_LL_SCA_Inst4;        //Lower position limit  (_USER UNIT) (USER UNIT??? oder INC)

        /*--Neue Parameter ab SOC V1.3*/
        /*Parameter P272...293: används vid beställning av IS.TENC (Inside Safety Encoder, von Heidehainn),
          Parameter inkrementieller Geber mit BISS-C*/
        private Boolean p272_encoderEnabled;          //Parameter P272, Action: Enable encoder in SafeOutline
        private string p275_encoderTypeName;          //Parameter P275, TypeName: "HBCD_BISS_C_Master"
        private byte p278_encoderMultiturnBits;       //Parameter P278, Set bit 0...7, Bits for multiturn counter (default 0x0F).
        private byte p281_encoderSingleturnBits;      //Parameter P281, Bits for singleturn counter (default 0x13)
        private byte p284_encoderSafeBits;            //Parameter P284, Bits for safe position: Bits for safe position Ps (default 0x00)
        private byte p287_encoderTests;               //Parameter P287, Encoder test (default 0x00):
        /// <summary>
        /// Text view of p287_encoderTests for hex-based editing. The getter always prefixes "0x"
        /// and prints uppercase hex without padding, so 0x0A shows as "0xA" and 0 shows as "0x0".
        /// </summary>
        public String P287_encoderTestsHex           //siehe private byte p287_encoderTests, Visible from Version 2.4!
        {
            set
            {
                // Parsing is left to PSD_core.Hexstr2byte; whatever it returns for malformed or
                // out-of-range text is stored as-is, since no check is made here.
                p287_encoderTests = PSD_core.Hexstr2byte(value); ;
            }
            get
            {
                return String.Format("0x{0}", p287_encoderTests.ToString("X"));
            }
        }

        private Boolean p290_EnableAbsolutePositionMonitoring;           //Parameter P290, Set bit 0, This bit sets the method to check the stability of the absolute position.                       
        private uint p293_EncoderResetPosition;      //Parameter P293, EncoderResetPosition

        /*Date and Time of the last Upload*/
        private DateTime uploadDate;
        /// <summary>
        /// Back-reference to the owning axis safety object, set once in the constructor and exposed
        /// read-only through AxisSafety.
        /// </summary>
        private PSD_Ax_Safety _axisSafety;

        /*Constructor*/
        public PSD_Ax_SafetyAdvanced(PSD_Ax_Safety axisSafety)
        {
            // The back-reference is stored before ResetValues runs so the object is complete once
            // defaults are loaded; a null argument is accepted and later surfaces through
            // AxisSafety.
            _axisSafety = axisSafety;
            // Every field gets its default here, so a new instance never depends on the C#
            // zero-initialisation of its fields.
            ResetValues();
        }
        /*Alle Werte zurücksetzen*/
        public void ResetValues()
        {
            p038_t_D_SOS = 0;
            // The standstill window and speed threshold for SOS both default to 1, not 0.
            p041_s_ZERO_SOS = 1;
            p044_n_ZERO_SOS = 1;
            p047_SOS_RestartAcknowledgeBehavior = false;

            // The SS1 and SS2 times default to 2 while their ramp decelerations default to 0.
            p050_t_SS1 = 2;
            p053_t_D_SS1 = 2;
            p056_t_L_SS1 = 2;
            p059_a_SS1 = 0;
            p062_n_Zero_SS1 = 1;

            p065_t_SS2 = 2;
            p068_t_L_SS2 = 2;
            p071_a_SS2 = 0;
            p074_t_D_SS2 = 2;
            // Every fault reaction defaults to NoReaction, so no monitoring function reacts until
            // it is configured.
            p077_FaultReactionSS2 =eSafetyFaultReactionSS2.NoReaction;

            // The four SLS instances share one default set: time 2, velocity limit 1, lead and
            // delay time 1, deceleration 0. Keep them in step when changing one.
            p080_t_SLS_Inst1 = 2;
            p092_n_SLS_Inst1 = 1;
            p104_t_L_SLS_Inst1 = 1;
            p116_t_D_SLS_Inst1 = 1;
            p128_a_SLS_Inst1 = 0;
            p140_FaultReactionSLS_Inst1 =eSafetyFaultReactionSLS.NoReaction;

            p081_t_SLS_Inst2 = 2;
            p093_n_SLS_Inst2 = 1;
            p105_t_L_SLS_Inst2 = 1;
            p117_t_D_SLS_Inst2 = 1;
            p129_a_SLS_Inst2 = 0;
            p141_FaultReactionSLS_Inst2 =eSafetyFaultReactionSLS.NoReaction;

            p082_t_SLS_Inst3 = 2;
            p094_n_SLS_Inst3 = 1;
            p106_t_L_SLS_Inst3 = 1;
            p118_t_D_SLS_Inst3 = 1;
            p130_a_SLS_Inst3 = 0;
            p142_FaultReactionSLS_Inst3 =eSafetyFaultReactionSLS.NoReaction;

            p083_t_SLS_Inst4 = 2;
            p095_n_SLS_Inst4 = 1;
            p107_t_L_SLS_Inst4 = 1;
            p119_t_D_SLS_Inst4 = 1;
            p131_a_SLS_Inst4 = 0;
            p143_FaultReactionSLS_Inst4 =eSafetyFaultReactionSLS.NoReaction;

            p152_t_D_SDlp = 0;
            p155_t_D_SDln = 0;
            p158_n_Zero_SDI = 1;
            p161_s_Zero_SDI = 1;
            p164_FaultReactionOfSDI =eSafetyFaultReactionSDI.NoReaction;

            p167_t_D_SLI = 0;
            p170_s_UL_SLI = 0;
            p173_s_LL_SLI = 0;
            p176_FaultReactionOfSLI =eSafetyFaultReactionSLI.NoReaction;

            // With every SLP lower and upper limit at 0, the position window collapses to a single
            // point until real limits are entered.
            p179_t_D_SLP_Inst1 = 0;
            p191_s_LL_SLP_Inst1 = 0;
            p203_s_UL_SLP_Inst1 = 0;
            p215_FaultReactionOfSLP_Inst1 =eSafetyFaultReactionSLP.NoReaction;

            p180_t_D_SLP_Inst2 = 0;
            p192_s_LL_SLP_Inst2 = 0;
            p204_s_UL_SLP_Inst2 = 0;
            p216_FaultReactionOfSLP_Inst2 =eSafetyFaultReactionSLP.NoReaction;

            p181_t_D_SLP_Inst3 = 0;
            p193_s_LL_SLP_Inst3 = 0;
            p205_s_UL_SLP_Inst3 = 0;
            p217_FaultReactionOfSLP_Inst3 =eSafetyFaultReactionSLP.NoReaction;

            p182_t_D_SLP_Inst4 = 0;
            p194_s_LL_SLP_Inst4 = 0;
            p206_s_UL_SLP_Inst4 = 0;
            p218_FaultReactionOfSLP_Inst4 =eSafetyFaultReactionSLP.NoReaction;

            // The positive maximum speed defaults to 1 but the negative one to 0; the two defaults
            // are not symmetric.
            p227_n_pos_max = 1;
            p230_n_neg_max = 0;
            p233_FaultReactionOfSMS =eSafetyFaultReactionSMS.NoReaction;

            // All SSM and SCA limits default to 0.
            p236_n_UL_SSM_Inst1 = 0;
            p242_n_LL_SSM_Inst1 = 0;
            p237_n_UL_SSM_Inst2 = 0;
            p243_n_LL_SSM_Inst2 = 0;

            p248_s_UL_SCA_Inst1 = 0;
            p260_s_LL_SCA_Inst1 = 0;
            p249_s_UL_SCA_Inst2 = 0;
            p261_s_LL_SCA_Inst2 = 0;
            p250_s_UL_SCA_Inst3 = 0;
            p262_s_LL_SCA_Inst3 = 0;
            p251_s_UL_SCA_Inst4 = 0;
            p263_s_LL_SCA_Inst4 = 0;

            p272_encoderEnabled=false;
            // The encoder type name resets to an empty string, not null, so later string use does
            // not need a null check.
            p275_encoderTypeName = "";
            // The encoder bit counts reset to 0 here rather than to the defaults named in the
            // field comments (0x0F multiturn, 0x13 singleturn).
            p278_encoderMultiturnBits = 0;
            p281_encoderSingleturnBits = 0;
            p284_encoderSafeBits = 0;
            p287_encoderTests = 0;

            p290_EnableAbsolutePositionMonitoring = false;
            p293_EncoderResetPosition = 0;

        }
        /*Set Upload Date now*/
        public void SetUploadDateNow()
        {
            uploadDate = DateTime.Now;
        }
        /*Getter Functions*/
        public DateTime UploadDate
        {
            get { return uploadDate; }
        }

        /// <summary>
        /// Plain pass-through properties. Sizes follow the fields: times are ushort (0..65535),
        /// while limits, decelerations and positions are uint, so a negative position or limit
        /// cannot be held here.
        /// </summary>
        public ushort P038_t_D_SOS { get => p038_t_D_SOS; set => p038_t_D_SOS = value; }
        public uint P041_s_ZERO_SOS { get => p041_s_ZERO_SOS; set => p041_s_ZERO_SOS = value; }
        public uint P044_n_ZERO_SOS { get => p044_n_ZERO_SOS; set => p044_n_ZERO_SOS = value; }
        public bool P047_SOS_RestartAcknowledgeBehavior { get => p047_SOS_RestartAcknowledgeBehavior; set => p047_SOS_RestartAcknowledgeBehavior = value; }
        public ushort P050_t_SS1 { get => p050_t_SS1; set => p050_t_SS1 = value; }
        public ushort P053_t_D_SS1 { get => p053_t_D_SS1; set => p053_t_D_SS1 = value; }
        public ushort P056_t_L_SS1 { get => p056_t_L_SS1; set => p056_t_L_SS1 = value; }
        public uint P059_a_SS1 { get => p059_a_SS1; set => p059_a_SS1 = value; }
        public uint P062_n_Zero_SS1 { get => p062_n_Zero_SS1; set => p062_n_Zero_SS1 = value; }
        public ushort P065_t_SS2 { get => p065_t_SS2; set => p065_t_SS2 = value; }
        public ushort P068_t_L_SS2 { get => p068_t_L_SS2; set => p068_t_L_SS2 = value; }
        public uint P071_a_SS2 { get => p071_a_SS2; set => p071_a_SS2 = value; }
        public ushort P074_t_D_SS2 { get => p074_t_D_SS2; set => p074_t_D_SS2 = value; }
        public eSafetyFaultReactionSS2 P077_FaultReactionSS2 { get => p077_FaultReactionSS2; set => p077_FaultReactionSS2 = value; }
        public ushort P080_t_SLS_Inst1 { get => p080_t_SLS_Inst1; set => p080_t_SLS_Inst1 = value; }
        public uint P092_n_SLS_Inst1 { get => p092_n_SLS_Inst1; set => p092_n_SLS_Inst1 = value; }
        public ushort P104_t_L_SLS_Inst1 { get => p104_t_L_SLS_Inst1; set => p104_t_L_SLS_Inst1 = value; }
        public ushort P116_t_D_SLS_Inst1 { get => p116_t_D_SLS_Inst1; set => p116_t_D_SLS_Inst1 = value; }
        public uint P128_a_SLS_Inst1 { get => p128_a_SLS_Inst1; set => p128_a_SLS_Inst1 = value; }
        public eSafetyFaultReactionSLS P140_FaultReactionSLS_Inst1 { get => p140_FaultReactionSLS_Inst1; set => p140_FaultReactionSLS_Inst1 = value; }
        public ushort P081_t_SLS_Inst2 { get => p081_t_SLS_Inst2; set => p081_t_SLS_Inst2 = value; }
        public uint P093_n_SLS_Inst2 { get => p093_n_SLS_Inst2; set => p093_n_SLS_Inst2 = value; }
        public ushort P105_t_L_SLS_Inst2 { get => p105_t_L_SLS_Inst2; set => p105_t_L_SLS_Inst2 = value; }
        public ushort P117_t_D_SLS_Inst2 { get => p117_t_D_SLS_Inst2; set => p117_t_D_SLS_Inst2 = value; }
        public uint P129_a_SLS_Inst2 { get => p129_a_SLS_Inst2; set => p129_a_SLS_Inst2 = value; }
        public eSafetyFaultReactionSLS P141_FaultReactionSLS_Inst2 { get => p141_FaultReactionSLS_Inst2; set => p141_FaultReactionSLS_Inst2 = value; }
        public ushort P082_t_SLS_Inst3 { get => p082_t_SLS_Inst3; set => p082_t_SLS_Inst3 = value; }
        public uint P094_n_SLS_Inst3 { get => p094_n_SLS_Inst3; set => p094_n_SLS_Inst3 = value; }
        public ushort P106_t_L_SLS_Inst3 { get => p106_t_L_SLS_Inst3; set => p106_t_L_SLS_Inst3 = value; }
        public ushort P118_t_D_SLS_Inst3 { get => p118_t_D_SLS_Inst3; set => p118_t_D_SLS_Inst3 = value; }
        public uint P130_a_SLS_Inst3 { get => p130_a_SLS_Inst3; set => p130_a_SLS_Inst3 = value; }
        public eSafetyFaultReactionSLS P142_FaultReactionSLS_Inst3 { get => p142_FaultReactionSLS_Inst3; set => p142_FaultReactionSLS_Inst3 = value; }
        public ushort P083_t_SLS_Inst4 { get => p083_t_SLS_Inst4; set => p083_t_SLS_Inst4 = value; }
        public uint P095_n_SLS_Inst4 { get => p095_n_SLS_Inst4; set => p095_n_SLS_Inst4 = value; }
        public ushort P107_t_L_SLS_Inst4 { get => p107_t_L_SLS_Inst4; set => p107_t_L_SLS_Inst4 = value; }
        public ushort P119_t_D_SLS_Inst4 { get => p119_t_D_SLS_Inst4; set => p119_t_D_SLS_Inst4 = value; }
        public uint P131_a_SLS_Inst4 { get => p131_a_SLS_Inst4; set => p131_a_SLS_Inst4 = value; }
        public eSafetyFaultReactionSLS P143_FaultReactionSLS_Inst4 { get => p143_FaultReactionSLS_Inst4; set => p143_FaultReactionSLS_Inst4 = value; }
        public ushort P152_t_D_SDlp { get => p152_t_D_SDlp; set => p152_t_D_SDlp = value; }
        public ushort P155_t_D_SDln { get => p155_t_D_SDln; set => p155_t_D_SDln = value; }
        public uint P158_n_Zero_SDI { get => p158_n_Zero_SDI; set => p158_n_Zero_SDI = value; }
        public uint P161_s_Zero_SDI { get => p161_s_Zero_SDI; set => p161_s_Zero_SDI = value; }
        public eSafetyFaultReactionSDI P164_FaultReactionOfSDI { get => p164_FaultReactionOfSDI; set => p164_FaultReactionOfSDI = value; }
        public ushort P167_t_D_SLI { get => p167_t_D_SLI; set => p167_t_D_SLI = value; }
        public uint P170_s_UL_SLI { get => p170_s_UL_SLI; set => p170_s_UL_SLI = value; }
        public uint P173_s_LL_SLI { get => p173_s_LL_SLI; set => p173_s_LL_SLI = value; }
        public eSafetyFaultReactionSLI P176_FaultReactionOfSLI { get => p176_FaultReactionOfSLI; set => p176_FaultReactionOfSLI = value; }
        public ushort P179_t_D_SLP_Inst1 { get => p179_t_D_SLP_Inst1; set => p179_t_D_SLP_Inst1 = value; }
        public uint P191_s_LL_SLP_Inst1 { get => p191_s_LL_SLP_Inst1; set => p191_s_LL_SLP_Inst1 = value; }
        public uint P203_s_UL_SLP_Inst1 { get => p203_s_UL_SLP_Inst1; set => p203_s_UL_SLP_Inst1 = value; }
        public eSafetyFaultReactionSLP P215_FaultReactionOfSLP_Inst1 { get => p215_FaultReactionOfSLP_Inst1; set => p215_FaultReactionOfSLP_Inst1 = value; }
        public ushort P180_t_D_SLP_Inst2 { get => p180_t_D_SLP_Inst2; set => p180_t_D_SLP_Inst2 = value; }
        public uint P192_s_LL_SLP_Inst2 { get => p192_s_LL_SLP_Inst2; set => p192_s_LL_SLP_Inst2 = value; }
        public uint P204_s_UL_SLP_Inst2 { get => p204_s_UL_SLP_Inst2; set => p204_s_UL_SLP_Inst2 = value; }
        public eSafetyFaultReactionSLP P216_FaultReactionOfSLP_Inst2 { get => p216_FaultReactionOfSLP_Inst2; set => p216_FaultReactionOfSLP_Inst2 = value; }
        public ushort P181_t_D_SLP_Inst3 { get => p181_t_D_SLP_Inst3; set => p181_t_D_SLP_Inst3 = value; }
        public uint P193_s_LL_SLP_Inst3 { get => p193_s_LL_SLP_Inst3; set => p193_s_LL_SLP_Inst3 = value; }
        public uint P205_s_UL_SLP_Inst3 { get => p205_s_UL_SLP_Inst3; set => p205_s_UL_SLP_Inst3 = value; }
        public eSafetyFaultReactionSLP P217_FaultReactionOfSLP_Inst3 { get => p217_FaultReactionOfSLP_Inst3; set => p217_FaultReactionOfSLP_Inst3 = value; }
        public ushort P182_t_D_SLP_Inst4 { get => p182_t_D_SLP_Inst4; set => p182_t_D_SLP_Inst4 = value; }
        public uint P194_s_LL_SLP_Inst4 { get => p194_s_LL_SLP_Inst4; set => p194_s_LL_SLP_Inst4 = value; }
        public uint P206_s_UL_SLP_Inst4 { get => p206_s_UL_SLP_Inst4; set => p206_s_UL_SLP_Inst4 = value; }
        public eSafetyFaultReactionSLP P218_FaultReactionOfSLP_Inst4 { get => p218_FaultReactionOfSLP_Inst4; set => p218_FaultReactionOfSLP_Inst4 = value; }
        /// <summary>
        /// The SMS and SSM speeds are signed int, unlike the unsigned SLS limits, so negative
        /// values are allowed in these fields.
        /// </summary>
        public int P227_n_pos_max { get => p227_n_pos_max; set => p227_n_pos_max = value; }
        public int P230_n_neg_max { get => p230_n_neg_max; set => p230_n_neg_max = value; }
        public eSafetyFaultReactionSMS P233_FaultReactionOfSMS { get => p233_FaultReactionOfSMS; set => p233_FaultReactionOfSMS = value; }
        public int P236_n_UL_SSM_Inst1 { get => p236_n_UL_SSM_Inst1; set => p236_n_UL_SSM_Inst1 = value; }
        public int P242_n_LL_SSM_Inst1 { get => p242_n_LL_SSM_Inst1; set => p242_n_LL_SSM_Inst1 = value; }
        public int P237_n_UL_SSM_Inst2 { get => p237_n_UL_SSM_Inst2; set => p237_n_UL_SSM_Inst2 = value; }
        public int P243_n_LL_SSM_Inst2 { get => p243_n_LL_SSM_Inst2; set => p243_n_LL_SSM_Inst2 = value; }
        public uint P248_s_UL_SCA_Inst1 { get => p248_s_UL_SCA_Inst1; set => p248_s_UL_SCA_Inst1 = value; }
        public uint P260_s_LL_SCA_Inst1 { get => p260_s_LL_SCA_Inst1; set => p260_s_LL_SCA_Inst1 = value; }
        public uint P249_s_UL_SCA_Inst2 { get => p249_s_UL_SCA_Inst2; set => p249_s_UL_SCA_Inst2 = value; }
        public uint P261_s_LL_SCA_Inst2 { get => p261_s_LL_SCA_Inst2; set => p261_s_LL_SCA_Inst2 = value; }
        public uint P250_s_UL_SCA_Inst3 { get => p250_s_UL_SCA_Inst3; set => p250_s_UL_SCA_Inst3 = value; }
        public uint P262_s_LL_SCA_Inst3 { get => p262_s_LL_SCA_Inst3; set => p262_s_LL_SCA_Inst3 = value; }
        public uint P251_s_UL_SCA_Inst4 { get => p251_s_UL_SCA_Inst4; set => p251_s_UL_SCA_Inst4 = value; }
        public uint P263_s_LL_SCA_Inst4 { get => p263_s_LL_SCA_Inst4; set => p263_s_LL_SCA_Inst4 = value; }
        public bool P272_encoderEnabled { get => p272_encoderEnabled; set => p272_encoderEnabled = value; }
        public string P275_encoderTypeName { get => p275_encoderTypeName; set => p275_encoderTypeName = value; }
        public byte P278_encoderMultiturnBits { get => p278_encoderMultiturnBits; set => p278_encoderMultiturnBits = value; }
        public byte P281_encoderSingleturnBits { get => p281_encoderSingleturnBits; set => p281_encoderSingleturnBits = value; }
        public byte P284_encoderSafeBits { get => p284_encoderSafeBits; set => p284_encoderSafeBits = value; }
        /// <summary>
        /// Writes the same byte that P287_encoderTestsHex shows as text.
        /// </summary>
        public byte P287_encoderTests { get => p287_encoderTests; set => p287_encoderTests = value; }
        public bool P290_EnableAbsolutePositionMonitoring { get => p290_EnableAbsolutePositionMonitoring; set => p290_EnableAbsolutePositionMonitoring = value; }
        public uint P293_EncoderResetPosition { get => p293_EncoderResetPosition; set => p293_EncoderResetPosition = value; }
        public PSD_Ax_Safety AxisSafety 
        { 
            get => _axisSafety;
        }
    }
}
