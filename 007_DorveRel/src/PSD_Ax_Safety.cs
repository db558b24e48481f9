/*
 * Holds one axis's safety settings, each exposed through a plain property named after its
 * parameter number, plus the time of the last upload. DownloadAllowed checks these settings
 * against the encoder flag of a PSD_Ax_SafetyAdvanced object. On refusal it records a numeric code
 * and a text reason, and GUI_GetDownloadReasonStr hands that text back, so the text reflects the
 * most recent check.
 */
using System;
using System.Text;
using System.Windows.Forms;


namespace DorveRel
{
    public class PSD_Ax_Safety
    {
        private bool p005_safetyAxisEnabled;
        private eSafetyEncoderType encoderType;
        private bool p011_brakeAttached;
        private ushort p014_brakeDelay;						
        private ushort p017_rampDownTime;
        private UInt32 p020_motionLimitInBrakeFailure;
        private UInt32 p023_motionLimitInBrakeTest;
        private UInt32 p026_staticBrakingTorque;
        private UInt32 unloadedWeight;
        private eSafetySelectedMapping p032_selectedMapping;
        private bool p035_stoRestartAcknowledgeBehavior;
        private DateTime uploadDate;
        /// <summary>
        /// Refusal code set by DownloadAllowed: 0 when allowed or not yet refused, 1 to 4 for the
        /// check that failed.
        /// </summary>
        private int iDL_NotAllowedbecauseOf;
        private string DL_NotAllowedReason;

        public PSD_Ax_Safety()
        {
            ResetValues();
        }

        /// <summary>
        /// Restores defaults: safety off, encoder disabled, no brake, and zero times, limits,
        /// torque and weight, except a brake-test motion limit of 1. The mapping becomes Advanced
        /// Safety and the refusal code 0.
        /// </summary>
        public void ResetValues()
        {
            p005_safetyAxisEnabled = false;
            encoderType = eSafetyEncoderType.EncoderDisabled;
            p011_brakeAttached = false;
            p014_brakeDelay = 0;
            p017_rampDownTime = 0;
            unloadedWeight = 0;
            p020_motionLimitInBrakeFailure = 0;
            p023_motionLimitInBrakeTest = 1;
            p026_staticBrakingTorque = 0;
            p032_selectedMapping = eSafetySelectedMapping.AdvancedSafety;
            p035_stoRestartAcknowledgeBehavior = false;
            iDL_NotAllowedbecauseOf = 0;
        }

        ///////////////////////////////////////////////////////////P005
        public bool P005_SafetyAxisEnabled
        {
            get { return p005_safetyAxisEnabled; }
            set { p005_safetyAxisEnabled = value; }
        }
        ///////////////////////////////////////////////////////////P011
        public bool P011_BrakeAttached
        {
            get { return p011_brakeAttached; }
            set { p011_brakeAttached = value; }
        }
        ///////////////////////////////////////////////////////////
        public eSafetyEncoderType EncoderType
        {
            get { return encoderType;}
            set { encoderType = value; }
        }
        ///////////////////////////////////////////////////////////P014
        public ushort P014_BrakeDelay
        {
            get { return p014_brakeDelay;}
            set { p014_brakeDelay = value; }
        }
        ///////////////////////////////////////////////////////////P017
        public ushort P017_RampDownTime
        {
            get { return p017_rampDownTime;}
            set { p017_rampDownTime = value; }
        }
        ///////////////////////////////////////////////////////////P020
        public UInt32 P020_MotionLimitInBrakeFailure
        {
            get { return p020_motionLimitInBrakeFailure;}
            set { p020_motionLimitInBrakeFailure = value; }
        }
        ///////////////////////////////////////////////////////////P023
        public UInt32 P023_MotionLimitInBrakeTest
        {
            get { return p023_motionLimitInBrakeTest;}
            set { p023_motionLimitInBrakeTest = value; }
        }
        ///////////////////////////////////////////////////////////P026
        public UInt32 P026_StaticBrakingTorque
        {
            get { return p026_staticBrakingTorque;}
            set { p026_staticBrakingTorque = value; }
        }
        ///////////////////////////////////////////////////////////P029
        public UInt32 UnloadedWeight
        {
            get { return unloadedWeight;}
            set { unloadedWeight = value; }
        }
        ///////////////////////////////////////////////////////////P032
        public eSafetySelectedMapping P032_SelectedMapping
        {
            get { return p032_selectedMapping;}
            set { p032_selectedMapping = value; }
        }
        ///////////////////////////////////////////////////////////P035
        public bool P035_StoRestartAcknowledgeBehavior
        {
            get { return p035_stoRestartAcknowledgeBehavior;}
            set { p035_stoRestartAcknowledgeBehavior = value; }
        }

        /// <summary>
        /// Stamps the local current time; UploadDate keeps the default DateTime value until this is
        /// called.
        /// </summary>
        public void SetUploadDateNow()
        {
            uploadDate = DateTime.Now;
        }

        public DateTime UploadDate
        {
            get { return uploadDate;}
        }

        /// <summary>
        /// Returns false at the first conflict found and sets the code and reason; on success both
        /// are cleared. An enabled axis is refused only with code 1, when the advanced encoder is
        /// off while the mapping is AdvancedSafety. A disabled axis is checked in order for encoder
        /// type set (2), brake attached (3) and advanced encoder enabled (4), so a disabled axis
        /// with both a brake and the advanced encoder gets code 3. adv is dereferenced whenever the
        /// axis is enabled, so it must not be null there.
        /// </summary>
        public bool DownloadAllowed(PSD_Ax_SafetyAdvanced adv)
        {
            if (P005_SafetyAxisEnabled)
            {
                if (!adv.P272_encoderEnabled)
                {
                    if (P032_SelectedMapping == eSafetySelectedMapping.AdvancedSafety)
                    {
                        iDL_NotAllowedbecauseOf = 1;
                        DL_NotAllowedReason ="Advanced Safety enabled but no encoder selected";
                        return false;
                    }
                }
            }
            else
            {
                // With safety off, any leftover encoder or brake setting blocks the download.
                if (EncoderType != eSafetyEncoderType.EncoderDisabled)
                {
                    iDL_NotAllowedbecauseOf = 2;
                    DL_NotAllowedReason ="Axis not enabled but Encoder type set";
                    return false;
                }
                if (p011_brakeAttached)
                {
                    iDL_NotAllowedbecauseOf = 3;
                    DL_NotAllowedReason ="Axis not enabled but brake attached";
                    return false;
                }
                if (adv.P272_encoderEnabled)
                {
                    iDL_NotAllowedbecauseOf = 4;
                    DL_NotAllowedReason ="Axis not enabled but encoder enabled";
                    return false;
                }

            }
            DL_NotAllowedReason = "";
            iDL_NotAllowedbecauseOf = 0;
            return true;
        }

        /// <summary>
        /// Text of the last refusal, empty after a successful check and null until DownloadAllowed
        /// has run.
        /// </summary>
        public string GUI_GetDownloadReasonStr
        {
            get 
            {
                return DL_NotAllowedReason;
            }
        }



    }
}
