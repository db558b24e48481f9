/*
 * Holds the software position limits and a second speed limit of one axis. ResetValues, called by
 * the constructor, sets them to +10, -10 and 800. The setters store any value without checking
 * range or order.
 */
using System;

namespace DorveRel
{
    public class PSD_Ax_Limits
    {

        // Private Member
        private int swLimitPos;
        private int swLimitNeg;
        private UInt32 speedLimit2;

        // Konstruktor
        public PSD_Ax_Limits()
        {
            this.ResetValues();
        }

        // Reset-Methode
        public void ResetValues()
        {
            this.swLimitPos = 10;
            this.swLimitNeg = -10;
            this.speedLimit2 = 800;
        }


        // Eigenschaftsmethoden
        public int SWLimitPos
        {
            get { return this.swLimitPos; }
            set { this.swLimitPos = value; }
        }

        public int SWLimitNeg
        {
            get { return this.swLimitNeg; }
            set { this.swLimitNeg = value; }
        }

        public UInt32 SpeedLimit2
        {
            get { return this.speedLimit2; }
            set { this.speedLimit2 = value; }
        }

    }

}
