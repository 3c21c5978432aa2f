using System;

namespace View.Common.DataStruct
{
    /// <summary>
    /// One buffered log row: the cycle, its trigger time and values; written when the cycle changes
    /// </summary>
    public class LogData
    {
        /// <summary>サイクル番号 (0: no data yet)</summary>
        public int CycleNumber { get; private set; }

        /// <summary>サイクル開始日時</summary>
        public DateTime DataTime { get; private set; }

        /// <summary>出力対象の値</summary>
        public double[] LogValues { get; private set; }

        /// <summary>未出力のデータがあるか</summary>
        public bool HasData { get; set; }

        public void SetData(int cycleNumber, DateTime dataTime, double[] values)
        {
            CycleNumber = cycleNumber;
            DataTime = dataTime;
            LogValues = values;
            HasData = true;
        }
    }

    /// <summary>
    /// A log file written during one drawing run
    /// </summary>
    public class LogInfo
    {
        public LogInfo(int logId, string logFilePath)
        {
            LogId = logId;
            LogFilePath = logFilePath;
        }

        public int LogId { get; }

        public string LogFilePath { get; }
    }
}
