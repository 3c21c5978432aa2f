using System;

namespace View.Common.DataStruct
{
    /// <summary>
    /// Start trigger time of one drawn cycle
    /// </summary>
    public class TriggerTimeStampInfo
    {
        public TriggerTimeStampInfo(DateTime startTriggerTimeStamp, int cycleNumber)
        {
            StartTriggerTimeStamp = startTriggerTimeStamp;
            CycleNumber = cycleNumber;
        }

        public DateTime StartTriggerTimeStamp { get; }

        public int CycleNumber { get; }
    }
}
