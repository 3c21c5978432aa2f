using System.Collections.Generic;
using IODD;

namespace IOL
{
    /// <summary>
    /// Process data of one port as last read by IOL_Master.GetCurrentData.
    /// </summary>
    public class DataBuffer
    {
        /// <summary> decoded process data in </summary>
        public List<ProcessData> ProcessDataIn { get; set; } = new List<ProcessData>();

        /// <summary> time of the read, Unix milliseconds </summary>
        public long DataAcquisitionTime { get; set; }
    }
}
