namespace SJ144_NewSmartPC.Model.ChartSettings
{
    /// <summary>
    ///     Class that retains output log settings.
    /// </summary>
    public class OutputLogSettings
    {
        /// <summary>
        ///     Property of output log flag.
        /// </summary>
        public bool OutputLogFlag { get; set; }

        /// <summary>
        ///     Property of default output flag.
        /// </summary>
        public bool UseDefaultFlag { get; set; }

        /// <summary>
        ///     Property of output log directory.
        /// </summary>
        public string OutputLogDir { get; set; }

        /// <summary>
        ///     Property of measurement log path.
        /// </summary>
        public string MeasuredLogFileName { get; set; }

        /// <summary>
        ///     Property of statistics log path.
        /// </summary>
        public string StatisticsLogFileName { get; set; }

        /// <summary>
        ///     Property of master difference log path.
        /// </summary>
        public string MasterDifferenceLogFileName { get; set; }

        /// <summary>
        ///     Property of master header comment.
        /// </summary>
        public string HeaderComment { get; set; }

        /// <summary>
        ///     Constructor of OutputLogSettings class.
        /// </summary>
        public OutputLogSettings()
        {
            // Logging starts off and every path is empty. An empty file name must be treated as
            // "not set" by whatever writes the logs.
            OutputLogFlag = false;
            UseDefaultFlag = false;
            OutputLogDir = string.Empty;
            MeasuredLogFileName = string.Empty;
            StatisticsLogFileName = string.Empty;
            MasterDifferenceLogFileName = string.Empty;
            HeaderComment = string.Empty;
        }
    }
}
