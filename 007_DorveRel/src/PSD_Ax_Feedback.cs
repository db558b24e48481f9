/*
 * Holds the feedback settings of one axis: the feedback type, type name, direction, resolution
 * ratio, pole count, zero index track, reference mark distance and two flags. The constructor
 * takes only the type from the caller and fixes every other setting to a default. The properties
 * read and write these fields directly, without range checks. Two read-only Int properties turn
 * flags into 0 or 1. FB_IsIncrementalFeedback is derived from the type, and Clone gives a shallow
 * copy.
 */
using System;

namespace DorveRel
{
    /// <summary>
    /// axis feeback settings including cold configuration and online and possible huge error handling
    /// </summary>
    public class PSD_Ax_Feedback
    {
        /// <summary>
        /// The only setting supplied by the caller; FB_IsIncrementalFeedback derives from it.
        /// </summary>
        eFeedbackType feedbackType;
        string fbkTypeName; // depending on type
        bool fbkInvertDirection;
        /// <summary>
        /// Resolution is kept as a numerator and denominator pair, not reduced; both default to 1,
        /// giving a 1/1 ratio.
        /// </summary>
        int fbkResNumerator;
        int fbkResDemoninator;
        int fbkNumberOfPoles;
        bool fbkZeroIndexTrack; //  No/ Yes
        int fbkReferenceMarksBaseDistance;

        bool fbkErrorCompensation; //  No/ Yes
        bool fbkUseMotorNameplate;
        /// <summary>
        /// the master is basically the feedback command
        /// </summary>
        /// <param name="thetype">the specific feeback type</param>
        public PSD_Ax_Feedback(eFeedbackType thetype)
        {
            feedbackType = thetype;
            fbkInvertDirection = false;
            fbkResNumerator = 1;
            fbkResDemoninator = 1;
            fbkZeroIndexTrack = false;
            // Default pole count of 2 until a caller sets another value.
            fbkNumberOfPoles = 2;
            fbkErrorCompensation = false;
            fbkUseMotorNameplate = false;
            // Starts empty; nothing here derives the name from the type.
            fbkTypeName = "";
            fbkReferenceMarksBaseDistance = 0;
        }
        /// <summary>
        /// feedback type used
        /// </summary>
        public eFeedbackType Type
        {
            get
            {
                return feedbackType;
            }
            set
            {
                feedbackType = value;
            }
        }

        public bool InvertDirection
        {
            get
            {
                return fbkInvertDirection;
            }
            set
            {
                fbkInvertDirection = value;
            }
        }
        /// <summary>
        /// Numeric view of the invert flag: 1 when inverted, 0 otherwise; read-only, so it always
        /// follows InvertDirection.
        /// </summary>
        public int InvertDirectionInt
        {
            get
            {
                if (fbkInvertDirection)
                    return 1;
                else
                    return 0;
            }
        }
        public bool ZeroIndexTrack
        {
            get
            {
                return fbkZeroIndexTrack;
            }
            set
            {
                fbkZeroIndexTrack = value;
            }
        }
        /// <summary>
        /// Numeric view of the zero index flag, 1 or 0, tracking ZeroIndexTrack with no field of
        /// its own.
        /// </summary>
        public int ZeroIndexTrackInt
        {
            get
            {
                if (fbkZeroIndexTrack)
                    return 1;
                else
                    return 0;
            }
        }
        public bool ErrorCompensation
        {
            get
            {
                return fbkErrorCompensation;
            }
            set
            {
                fbkErrorCompensation = value;
            }
        }
       
        public int ResNumerator
        {
            get
            {
                return fbkResNumerator;
            }
            set
            {
                fbkResNumerator = value;
            }
        }
        public int ResDemoninator
        {
            get
            {
                return fbkResDemoninator;
            }
            set
            {
                fbkResDemoninator = value;
            }
        }
        /// <summary>
        /// Accepts any integer; no check is made on the pole count.
        /// </summary>
        public int NumberOfPoles
        {
            get
            {
                return fbkNumberOfPoles;
            }
            set
            {
                // The setter stores the given pole count.
                fbkNumberOfPoles = value;
            }
        }
        public int ReferenceMarksBaseDistance
        {
            get
            {
                return fbkReferenceMarksBaseDistance;
            }
            set
            {
                fbkReferenceMarksBaseDistance = value;
            }
        }
        public bool UseMotorNamePlate
        {
            get
            {
                return fbkUseMotorNameplate;
            }
            set
            {
                fbkUseMotorNameplate = value;
            }
        }
        public string FeedbackTypeName
        {
            get
            {
                return fbkTypeName;
            }
            set
            {
                fbkTypeName = value;
            }
        }

        /// <summary>
        /// True only for Encoder_1Vpp and Encoder_AB_5V; any other feedback type value yields
        /// false.
        /// </summary>
        public bool FB_IsIncrementalFeedback
        {
            get
            {
                if (Type == eFeedbackType.Encoder_1Vpp)
                    return true;
                else if (Type == eFeedbackType.Encoder_AB_5V)
                    return true;
                else
                    return false;
            }
        }
        /// <summary>
        /// MemberwiseClone copies every field; the value fields become independent, and the type
        /// name string is shared but immutable. The result is typed object, so callers cast it back
        /// to PSD_Ax_Feedback.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
