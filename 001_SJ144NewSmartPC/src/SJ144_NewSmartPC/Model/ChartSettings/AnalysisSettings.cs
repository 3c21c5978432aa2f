namespace SJ144_NewSmartPC.Model.ChartSettings
{
    /// <summary>
    ///     Class that retains channel-specific settings of analysis screen.
    /// </summary>
    public class AnalysisSettings
    {
        /// <summary>
        ///     The maximum number of channels displayed in the single channel display.
        /// </summary>
        public const int MAX_CHART_NUM = 4;

        /// <summary>
        /// Property of various setting values of the analysis screen for each channel.
        /// </summary>
        public AnalysisChartSettings[] AcSettings { get; set; }

        /// <summary>
        ///     Property of the type of statistics chart.
        /// </summary>
        public int StatisticsChartType { get; set; }

        /// <summary>
        /// The property of the channel the trigger is determined for.
        /// </summary>
        public int TriggerChannel { get; set; }

        /// <summary>
        ///     Property of the start trigger setting value.
        /// </summary>
        public TriggerSettings StartTriggerSettings { get; set; }

        /// <summary>
        ///     Property of the stop trigger setting value.
        /// </summary>
        public TriggerSettings StopTriggerSettings { get; set; }

        /// <summary>
        ///     Property of output log setting value.
        /// </summary>
        public OutputLogSettings LogSettings { get; set; }

        /// <summary>
        ///     Constructor of the AnalysisSettings class.
        /// </summary>
        public AnalysisSettings()
        {
            // Each of the MAX_CHART_NUM (4) slots holds a separate settings object, so changing
            // one channel's scales leaves the others unchanged.
            AcSettings = new AnalysisChartSettings[MAX_CHART_NUM];

            for (var i = 0; i < MAX_CHART_NUM; i++)
            {
                AcSettings[i] = new AnalysisChartSettings();
            }

            // The enum starts at 1 (TRENDGRAPH = 1, HISTGRAM = 2), so a stored 0 matches no chart
            // type.
            StatisticsChartType = (int) EnumStatisticsChartType.TRENDGRAPH;

            TriggerChannel = 0;

            // Start and stop triggers are separate instances that share one class. Both therefore
            // start from the same defaults until one of them is edited.
            StartTriggerSettings = new TriggerSettings();
            StopTriggerSettings = new TriggerSettings();

            LogSettings = new OutputLogSettings();
        }

        /// <summary>
        ///     Enumeration indicating the type of statistics chart.
        /// </summary>
        public enum EnumStatisticsChartType
        {
            /// <summary>
            ///     Trend graph display format.
            /// </summary>
            TRENDGRAPH = 1,

            /// <summary>
            ///     Histgram display format.
            /// </summary>
            HISTGRAM
        }
    }
}
