namespace SJ144_NewSmartPC.Model.ChartSettings
{
    /// <summary>
    ///     Class that retains channel-specific settings of analysis screen.
    /// </summary>
    public class AnalysisChartSettings
    {
        /// <summary>
        ///     Property of CH number.
        /// </summary>
        public int CHAnalize { get; set; }

        /// <summary>
        ///     Property of the master data file name.
        /// </summary>
        public string MasterFileName { get; set; }

        /// <summary>
        ///     Property of master data mode.
        /// </summary>
        public bool MasterFlag { get; set; }

        /// <summary>
        ///     X scale index of the measurement waveform monitor in the single channel display mode.
        /// </summary>
        public int MeasuredXScale { get; set; }

        /// <summary>
        ///     Y scale index of the measurement waveform monitor in the single channel display mode.
        /// </summary>
        public int MeasuredYScale { get; set; }

        /// <summary>
        ///     Center value of the Y scale of the measurement waveform monitor in the single channel display mode.
        /// </summary>
        public double MeasuredYCenter { get; set; }

        /// <summary>
        ///     X scale index of the difference waveform monitor in the single channel display mode.
        /// </summary>
        public int DifferenceXScale { get; set; }

        /// <summary>
        ///     Y scale index of the difference waveform monitor in the single channel display mode.
        /// </summary>
        public int DifferenceYScale { get; set; }

        /// <summary>
        ///     Center value of the Y scale of the difference waveform monitor in the single channel display mode.
        /// </summary>
        public double DifferenceYCenter { get; set; }

        /// <summary>
        ///     Property of the cursor 1 position of each monitor in the single channel display mode.
        /// </summary>
        public int Cursor1Pos { get; set; }

        /// <summary>
        ///     Property of the cursor 2 position of each monitor in the single channel display mode.
        /// </summary>
        public int Cursor2Pos { get; set; }

        /// <summary>
        ///     X scale index of the statistics waveform monitor in the single channel display mode.
        /// </summary>
        public int StatisticsXScale { get; set; }

        /// <summary>
        ///     Y scale index of the statistics waveform monitor in the single channel display mode.
        /// </summary>
        public int StatisticsYScale { get; set; }

        /// <summary>
        ///     Center value of the Y scale of the statistics waveform monitor in the single channel display mode.
        /// </summary>
        public double StatisticsYCenter { get; set; }

        /// <summary>
        ///     Display type of the statistics monitor in the single channel display mode.
        /// </summary>
        public int StatisticsType { get; set; }

        /// <summary>
        ///     Display method of the analysis screen.
        /// </summary>
        public int DisplayMethod { get; set; }

        /// <summary>
        ///     Property of whether measurement data output logs are permitted.
        /// </summary>
        public bool PermitOutputLog { get; set; }

        /// <summary>
        ///     Constructor of the AnalysisChartSettings class.
        /// </summary>
        public AnalysisChartSettings()
        {
            // The default channel is numbered from 1, while TriggerChannel in AnalysisSettings
            // defaults to 0.
            CHAnalize = 1;
            MasterFileName = string.Empty;
            // Master data mode and log output both start enabled for every channel.
            MasterFlag = true;
            MeasuredXScale = 0;
            MeasuredYScale = 0;
            MeasuredYCenter = 0;
            DifferenceXScale = 0;
            DifferenceXScale = 0;
            DifferenceYCenter = 0;
            Cursor1Pos = 0;
            Cursor2Pos = 0;
            StatisticsXScale = 0;
            StatisticsYScale = 0;
            StatisticsYCenter = 0;
            StatisticsType = 0;
            DisplayMethod = 0;
            PermitOutputLog = true;
        }
    }
}
