/*
 * Holds one gearing source's ratio as two integer fractions: master distance per revolution and
 * slave distance per revolution. It also holds one more integer setting. All five are plain
 * properties grouped under a single property-grid category, and the setters store values as given
 * with no range check.
 */
namespace DorveRel
{
    public class PSD_DEV_GearingSource1
    {
        private int distMasterPerRevNumerator;
        private int distMasterPerRevDenominator;
        private int distSlavePerRevNumerator;
        private int distSlavePerRevDenominator;
        private int noAlternativeUnit;

        //-------------------------------------------------------------------
        public PSD_DEV_GearingSource1()
        {
            // Every numerator and denominator starts at 1, so both fractions read 1/1 until set;
            // the alternative-unit value starts at 0.
            distMasterPerRevNumerator = 1;
            distMasterPerRevDenominator = 1;
            distSlavePerRevNumerator = 1;
            distSlavePerRevDenominator = 1;
            noAlternativeUnit = 0;
        }
        //-------------------------------------------------------------------
        #region properties
        [System.ComponentModel.Category("Gearing Source 1")]
        public int DistMasterPerRevNumerator
        {
            get { return distMasterPerRevNumerator; }
            set { distMasterPerRevNumerator = value; }
        }

        /// <summary>
        /// Like the property above, the Category attribute files this property under the same
        /// "Gearing Source 1" heading in a System.ComponentModel-aware editor such as a
        /// PropertyGrid.
        /// </summary>
        [System.ComponentModel.Category("Gearing Source 1")]
        public int DistMasterPerRevDenominator
        {
            get { return distMasterPerRevDenominator; }
            set { distMasterPerRevDenominator = value; }
        }

        [System.ComponentModel.Category("Gearing Source 1")]
        public int DistSlavePerRevNumerator
        {
            get { return distSlavePerRevNumerator; }
            set { distSlavePerRevNumerator = value; }
        }

        [System.ComponentModel.Category("Gearing Source 1")]
        public int DistSlavePerRevDenominator
        {
            get { return distSlavePerRevDenominator; }
            set { distSlavePerRevDenominator = value; }
        }

        [System.ComponentModel.Category("Gearing Source 1")]
        public int NoAlternativeUnit
        {
            get { return noAlternativeUnit; }
            set { noAlternativeUnit = value; }
        }
        #endregion

        //-------------------------------------------------------------------
    }
}
