/*
 * Parses and stores a motor choke's inductance and resistance, either from two numeric strings or
 * from a semicolon-separated line of name, inductance and resistance. SetValues does the parsing
 * for both constructors and records success in CSV_ImportOK. The read-only properties derive the
 * display name and range status from the stored values.
 */
using System;
using System.Linq;

namespace DorveRel
{
    public class PSD_Ax_MotorChoke
    {
        private  uint inductance ;
        private uint resistance;

        public PSD_Ax_MotorChoke()
        {
            ResetValues();
        }

        public PSD_Ax_MotorChoke(string inductance,string resistance)
        {
            csvOk=false;
            SetValues("", inductance, resistance);
        }

        /// <summary>
        /// Fewer than three fields leaves both values zero and CSV_ImportOK false; fields after the
        /// third are ignored.
        /// </summary>
        public PSD_Ax_MotorChoke(string csvline)
        {
            string [] vecs = csvline.Split(';');
            csvOk = false;
            try
            {
                if (vecs.Count() > 2)
                {
                    SetValues(vecs[0], vecs[1], vecs[2]);
                };
            }
            catch
            {

            }
        }

        public uint Resistance { get => resistance; }
        public uint Inductance { get => inductance; }

        private void ResetValues()
        {
            lutName = "";
            resistance = 0;
             inductance = 0 ;
        }

        public bool HasLutName { get => !string.IsNullOrEmpty(lutName); }

        /// <summary>
        /// The name is stored before parsing; if only the resistance fails, the new inductance
        /// stays in place while false is returned.
        /// </summary>
        public bool SetValues(string name, string Inductance, string Resistance )
        {
            csvOk = false;
            try
            {
                lutName = name;
                inductance = uint.Parse(Inductance);
                resistance = uint.Parse(Resistance);
                csvOk = true;
            }
            catch
            {
                
            }
            return csvOk;
        }

        public bool InductanceDefined { get => inductance != 0; }
        public bool ResistanceDefined { get => resistance != 0; }

        private string lutName;
        private bool csvOk;
        public bool CSV_ImportOK { get => csvOk; }

        /// <summary>
        /// Zero inductance reads as "No Motor Choke" even when a resistance is stored.
        /// </summary>
        public string Name { get => InductanceDefined ? (HasLutName ? lutName : "User-defined values") : "No Motor Choke" ; }

        private uint minInductance = 1;
        private uint maxInductance = 1000000;
        private uint maxResistance = 1000000;

        /// <summary>
        /// 0 means no choke or all limits held. An inductance outside 1..1000000 gives 2 before
        /// resistance is checked, and a resistance over 1000000 gives 4. Example: inductance 0 with
        /// resistance 5 gives 2.
        /// </summary>
        public int RangeOK
        {
            get
            {
                if (NoMotorChoke) return 0;
                if (Inductance < minInductance) return 2;
                if (Inductance > maxInductance) return 2;
                if (Resistance > maxResistance) return 4;
                return 0;
            }
        }

        public bool NoMotorChoke { get => Resistance == 0 && Inductance == 0; }

        public bool UserDefined { get => HasLutName ? false : (InductanceDefined && ResistanceDefined); }
    }
}
