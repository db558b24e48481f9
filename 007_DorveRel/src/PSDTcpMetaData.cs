/*
 * Keeps timing statistics for binary send operations and a communication error counter. Each
 * SetNewBinData call records one send time: it updates the last time, frame count and maximum,
 * then either counts the frame as a warning event or folds it into a running mean. ResetValues,
 * called from the constructor, restores the defaults and clears the error counter through
 * ONL_ResetCommErrors. The read-only properties expose the collected values.
 */
using System;
using System.Windows.Forms;
using ValreTro;

namespace DorveRel
{
    public class PSDTcpMetaData
    {
        // binary only
        private UInt64 binSendFrames;
        private UInt32 maxBinSendTime;
        private UInt32 meanBinSendTime;
        private string maxBinCommand;
        private UInt32 lastBinTime;
        /// <summary>
        /// Running sum and sample count behind meanBinSendTime; they include only sends at or below
        /// WarnLevel.
        /// </summary>
        private UInt32 meanvalues;
        private UInt32 meancnt;
        private Int32 lastAscTime;
        public UInt32 WarnLevel;
        public UInt32 WarnLevelEvents;

        public PSDTcpMetaData()
        {
            ResetValues();
        }
        public void ResetValues()
        {
            binSendFrames = 0;
            maxBinSendTime = 0;
            lastBinTime = 0;
            // Initial mean reported before any sample has been averaged.
            meanBinSendTime = 3;
            meanvalues = 0;
            meancnt = 0;
            WarnLevel = 50;
            WarnLevelEvents = 0;

            ONL_ResetCommErrors();
            // Resetting restores this limit to 3 along with clearing ErrorCounter.
            ErrorCounter_MAX = 3;
        }
        /// <summary>
        /// Returns true when sendtime exceeds WarnLevel; such a send updates the maximum and the
        /// frame count but leaves the mean untouched.
        /// </summary>
        public bool SetNewBinData(UInt32 sendtime, string lastcmd)
        {
            lastBinTime = (UInt32)sendtime;
            binSendFrames++;
            if (sendtime > maxBinSendTime)
            {
                // save max
                maxBinCommand = lastcmd;
                maxBinSendTime = sendtime;
            }
            // The test is strict, so a 50 ms send at the default level counts toward the mean
            // rather than as a warning.
            if (sendtime > WarnLevel)
            {
                // count warning-level events
                WarnLevelEvents++;
                System.Diagnostics.Debug.WriteLine(" Warning: long time needed: " + lastBinTime.ToString() + "ms // Level " + WarnLevel.ToString() + " ms");
                System.Diagnostics.Debug.WriteLine("  cmd   : " + lastcmd);
                System.Diagnostics.Debug.WriteLine("  mean  : " + meanBinSendTime.ToString() + "ms");
                System.Diagnostics.Debug.WriteLine("  count : " + binSendFrames.ToString());
                System.Diagnostics.Debug.WriteLine("  cntWL : " + WarnLevelEvents.ToString());
                return true;    // warn
            }
            else
            {
                // not an event
                meanvalues += (UInt32)sendtime;
                meancnt++;
                // Integer division truncates, e.g. a sum of 7 over 2 samples gives 3.
                meanBinSendTime = (UInt32)meanvalues / meancnt;
                // Restarting from the current mean as one sample keeps the average decaying: after
                // 101 samples averaging 20, the sum becomes 20 with a count of 1, and a next send
                // of 30 gives (20+30)/2 = 25.
                if (meancnt > 100)
                {
                    meancnt = 1;
                    meanvalues = meanBinSendTime;
                }
                return false;
            }
        }
        public UInt64 GetBinFrameCount
        {
            get { return binSendFrames; }
        }
        public UInt32 LastBinaryTime
        {
            get { return lastBinTime; }
        }
        public UInt32 MaxBinaryTime
        {
            get { return maxBinSendTime; }
        }
        public string LastMaxBinCmd
        {
            get { return maxBinCommand; }
        }
        /// <summary>
        /// Returned as text, unlike the other timing properties.
        /// </summary>
        public string MeanBinaryTime
        {
            get { return meanBinSendTime.ToString(); }
        }

        // errors detected
        public Int32 ErrorCounter
        {
            get;
            set;
        }
        // maximum allowed
        public Int32 ErrorCounter_MAX
        {
            get;
            set;
        }
        // errorcounter
        public void ONL_ResetCommErrors()
        {
            ErrorCounter = 0;
        }
    }
}
