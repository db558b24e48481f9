/*
 * Holds one braking resistor's resistor, rated power and maximum power ratio values, with an
 * optional table name, and checks them against fixed limits. Values come from numbers, from text
 * fields or from a semicolon-separated line. Text input goes through SetValues, whose result
 * CSV_ImportOK later reports.
 */
using System;
using System.Linq;

namespace DorveRel
{
    public class PSD_DEV_BrakingResistor
    {
        UInt16 rEsistor;
        UInt16 ratedPower;
        UInt32 maxPowerRatio;
        string lutName;

        bool csvOk;
 
        public PSD_DEV_BrakingResistor()
        {
            ResetValues();
        }

        /// <summary>
        /// Takes the values as given, without range checks; CSV_ImportOK stays false here.
        /// </summary>
        public PSD_DEV_BrakingResistor(string lutname, UInt16 resistor, UInt16 ratedpower, UInt32 maxpowerratio)
        {
            lutName = lutname;
            rEsistor = resistor;
            ratedPower = ratedpower;
            maxPowerRatio = maxpowerratio;
        }

        public PSD_DEV_BrakingResistor(string resistor, string ratedpower, string maxpowerratio)
        {
            csvOk = false;
            SetValues("",resistor, ratedpower, maxpowerratio );
        }

        /// <summary>
        /// Expects at least four fields in the order name, resistor, rated power, max power ratio.
        /// A shorter line leaves every value at zero and no name set.
        /// </summary>
        public PSD_DEV_BrakingResistor(string csvline)
        {
            string[] cols = csvline.Split(';');
            csvOk = false;
            try
            {
                if (cols.Count() > 3)
                {
                    SetValues(cols[0], cols[1], cols[2], cols[3]);
                }
            }
            catch
            {}
        }

        public bool SetValues(string name, string resistor, string ratedpower, string maxpowerratio)
        {
            ResetValues();
            csvOk = false;
            // Empty power and ratio fields count as zero, but an empty resistor fails the parse.
            // Fields assigned before a failing parse keep their values: resistor "100" with power
            // "x" leaves Resistor at 100 and returns false.
            if (string.IsNullOrEmpty(ratedpower))
                ratedpower = "0";
            if (string.IsNullOrEmpty(maxpowerratio))
                maxpowerratio = "0";
            try
            {
                lutName = name;
                rEsistor = UInt16.Parse(resistor);
                ratedPower = UInt16.Parse(ratedpower);
                maxPowerRatio = UInt32.Parse(maxpowerratio);
                csvOk = true;
            }
            catch
            {
            }
            return csvOk;
        }

        private void ResetValues()
        {
            lutName = "";
            rEsistor = 0;
            ratedPower = 0;
            maxPowerRatio = 0;
        }

        public Boolean HasLutName
        {
            get
            {
                return (!string.IsNullOrEmpty(lutName));
            }
        }

        public Boolean ResistorDefined
        {
            get
            {
                return (rEsistor > 0);
            }
        }

        public bool CSV_ImportOK
        {
            get { return csvOk;  }
        }
        
        #region get

        public string Name
        {
            get
            {
                if (!HasLutName)
                    return "User-defined values";
                return lutName;
            }
        }
        public UInt16 Resistor
        {
            get
            {
                return rEsistor;
            }
        }

        public UInt16 RatedPower
        {
            get
            {
                return ratedPower;
            }
        }

        public UInt32 MaxPowerRatio
        {
            get
            {
                return maxPowerRatio;
            }
        }
        #endregion

        /// <summary>
        /// 0 means either no resistor or that all checks passed. A negative code names the first
        /// failed check, so resistor 100, power 0, ratio 200 gives -3.
        /// </summary>
        public int RangeOK
        {
            get
            {
                if (NoResistor)
                    return 0;
                if (Resistor < 50)
                    return -1;
                if (Resistor > 250)
                    return -2;
                if (ratedPower < 1)
                    return -3;
                if (maxPowerRatio < 100)
                    return -5;
                if (maxPowerRatio > 800)
                    return -6;
                return 0;
            }
        }

        public bool NoResistor
        {
            get
            {
                // True only when all three values are zero, the state ResetValues leaves; RangeOK
                // then reports 0.
                return (Resistor==0 && ratedPower==0 && maxPowerRatio==0);
            }
        }

    }
}
