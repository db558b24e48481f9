/*
 * Holds one configurable error entry: its ID, text, remark, error word, priority and reaction,
 * plus flags. The constructor calls ResetValues, so a new item starts invalid until SetId and
 * CanOpenID both get positive values.
 */
using System;
using System.Security.Cryptography;

namespace DorveRel
{
    public class PSD_ErrorItem : ICloneable
    {
        // Basic properties
        public int ID { get { return id; } }
        public  bool ForceDefaultReaction { get; set; }
        public  int CanOpenID { get; set; }
        public  string errText { get; set; }
        public  string errRem { get; set; }
        public  int errWord { get; set; }
        public  byte errNipple { get; set; }
        public  int errPrioMin { get; set; }
        public  eErrorReaction DefaultErrorReaction { get; set; }

        // Special properties
        public  eErrorReaction ActualValue { get; set; }
        public  bool Implemented { get; set; }
        public  bool NotQuittable { get; set; }

        // Non-configurated properties
        public bool IsValueModified { get; set; }
        int id = 0;
        public int errCat { get; set; }

        /// <summary>
        /// Both must be positive, so id 5 with CanOpenID 0 gives false.
        /// </summary>
        public bool isValid { get { return id > 0 && CanOpenID > 0; } }
        /// <summary>
        /// True if object has valid error word value
        /// </summary>
        public bool isErrWordValid { get { return errWord >= 0 && errWord < 0xFFFF; } }

        public void SetId(int idvalue)
        {
            // Accepts any value unchecked; ResetValues sets it back to 0.
            id = idvalue;
        }

        public PSD_ErrorItem()
        {
            ResetValues();
        }

        public void ResetValues()
        {
            // ActualValue and errCat are not touched here and keep their current values.
            id = 0;
            ForceDefaultReaction = false;
            CanOpenID = 0;
            errWord = 0;
            errNipple = 0;
            errPrioMin = 0;
            Implemented = false;
            NotQuittable = false;
            DefaultErrorReaction = eErrorReaction.Ramp_down_with_quick_down_ramp__Disable_control_loops;

            errText = "new";
            errRem = "new";
            IsValueModified = false;
        }

        /// <summary>
        /// X4 pads to four upper-case hex digits, so CanOpenID 418 with text "Fault" gives "0x01A2
        /// Fault".
        /// </summary>
        public string errText2 { get { return String.Format("0x{0} {1}", CanOpenID.ToString("X4"), errText); } }

        public object Clone()
        {
            // Copies every field member by member; the copy shares the same string instances.
            return MemberwiseClone();
        }
    }
}
