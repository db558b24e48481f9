/*
 * Parses the TRIGGER line of a measurement file into the channel, edge, delay, level and mask. It
 * converts the delay into percent and milliseconds of the scope view.
 */
using System;

namespace EvmeLin
{
    public class TriggerData
    {
        /// <summary>
        /// Held by reference: TriggerDelay_ms reads the ScopeData passed in at parse time, even if
        /// a later SCOPE line creates a new one; if it is null, that getter throws.
        /// </summary>
        ScopeData scopeData;

        int triggerCHx;

        public int TriggerCHx
        {
            get { return triggerCHx; }
        }

        int triggerMode;

        public int TriggerMode
        {
            get
            {
                return triggerMode;
            }
        }
        int triggerDelay;

        public int TriggerDelay
        {
            get
            {
                return triggerDelay;
            }
        }

        double triggerLevel;

        public double TriggerLevel
        {
            get { return triggerLevel; }
        }

        uint triggerMask;

        public double TriggerMask
        {
            get { return triggerMask; }
        }

        public string TriggerEdge
        {
            get {
                // Mode 0 is drawn as a falling edge and mode 1 as a rising edge.
                if (TriggerMode == 0) return @"\_";
                if (TriggerMode == 1) return @"_/";
                return "??";
                }
        }

        public int TriggerDelay_Percent

        {
            // Each delay unit is 5 percent of the view.
            get { return triggerDelay * 5; }
        }
        public int TriggerDelay_ms
        {
            get {
               // Example: delay 4 with a 250 ms view gives 4 * 5 * 250 / 100 = 50 ms.
               double tt = triggerDelay * 5.0 * scopeData.CompleteTimePerView_ms / 100.0;
                return (int)tt;
            }
        }
        public TriggerData(string csv, char csvlimiter, ScopeData scopedata)
        {
            scopeData = scopedata;

            //TRIGGER;0;0;0;0;16777215
            string[] sx = csv.Split(csvlimiter);
            if (sx.Length < 6) return;
            // The file stores the channel 0-based; adding 1 matches the CH1 to CH4 numbering.
            this.triggerCHx = int.Parse(sx[1]) + 1;
            this.triggerMode = int.Parse(sx[2]);
            this.triggerDelay = int.Parse(sx[3]);
            this.triggerLevel = double.Parse(sx[4]);
            this.triggerMask = uint.Parse(sx[5]);

        }

    }
}
