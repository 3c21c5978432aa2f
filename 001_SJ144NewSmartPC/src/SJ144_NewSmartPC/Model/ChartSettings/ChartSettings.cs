namespace SJ144_NewSmartPC.Model.ChartSettings
{
    /// <summary>
    ///     Class that retains the setting values of the trend diagram.
    /// </summary>
    public class ChartSettings
    {
        /// <summary>
        ///     Property of data sampling interval.
        /// </summary>
        public int SamplingInterval { get; set; }

        /// <summary>
        ///     Property of the trend screen setting.
        /// </summary>
        public TrendSettings TrendScreen { get; set; }

        /// <summary>
        ///     Property of the SP screen setting.
        /// </summary>
        public AnalysisSettings SpScreen { get; set; }

        /// <summary>
        ///     Property of the MC screen setting.
        /// </summary>
        public AnalysisSettings McScreen { get; set; }

        /// <summary>
        ///     Constructor of ChartSettings class.
        /// </summary>
        public ChartSettings()
        {
            // SpScreen and McScreen are built as separate AnalysisSettings instances, so editing
            // one screen's triggers or logs never changes the other.
            SamplingInterval = 1;

            TrendScreen = new TrendSettings();
            SpScreen = new AnalysisSettings();
            McScreen = new AnalysisSettings();
        }
    }
}
