namespace SJ144_NewSmartPC.Model.ChartSettings
{
    /// <summary>
    ///     Class that holds settings about the channel of the trend screen.
    /// </summary>
    public class TrendSettings
    {
        /// <summary>
        /// The trend screen always allocates 16 channel slots, whatever CHNum says. CHNum only
        /// selects how many of them are shown.
        /// </summary>
        private const int MAX_CHANNEL = 16;

        /// <summary>
        ///     Property of the number of the channel to show.
        /// </summary>
        public int CHNum { get; set; }

        /// <summary>
        ///     Property of the channel setting.
        /// </summary>
        public ChannelCtrlSettings[] CHSettings { get; set; }

        /// <summary>
        ///     Property of the channel display setting.
        /// </summary>
        public int CHDisplay { get; set; }

        /// <summary>
        ///     Property of the time scale of the monitor.
        /// </summary>
        public int XUnit { get; set; }

        /// <summary>
        ///     Property of whether the Y scale is set to auto.
        /// </summary>
        public bool YAutoScale { get; set; }

        /// <summary>
        ///     Property of the time scale in the detailed setting screen.
        /// </summary>
        public int XScale { get; set; }

        /// <summary>
        ///     Property of the height scale in the detailed setting screen.
        /// </summary>
        public int YScale { get; set; }

        /// <summary>
        ///     Property of the height center in the detailed setting screen.
        /// </summary>
        public double YCenter { get; set; }

        /// <summary>
        ///     Property of whether the cursor guide should be displayed.
        /// </summary>
        public bool CursorGuide { get; set; }

        /// <summary>
        ///     Property of the cursor 1 position.
        /// </summary>
        public double Cursor1Pos { get; set; }

        /// <summary>
        ///     Property of the cursor 2 position.
        /// </summary>
        public double Cursor2Pos { get; set; }

        /// <summary>
        ///     Property of the threshold height.
        /// </summary>
        public double ThresholdHigh { get; set; }

        /// <summary>
        ///     Property of the threshold low range.
        /// </summary>
        public double ThresholdLow { get; set; }

        /// <summary>
        ///     Property of the number of the sampling.
        /// </summary>
        public int SamplingNumber { get; set; }

        /// <summary>
        ///     Property of the number of times for averaging.
        /// </summary>
        public int AverageNumber { get; set; }

        /// <summary>
        ///     Property of OutputLogSettings class.
        /// </summary>
        public OutputLogSettings LogSettings { get; set; }

        /// <summary>
        ///     Constructor of TrendSettings class.
        /// </summary>
        public TrendSettings()
        {
            CHNum = 1;

            CHSettings = new ChannelCtrlSettings[MAX_CHANNEL];

            // Every slot is filled, so any index from 0 to 15 is non-null right after
            // construction.
            for (var i = 0; i < MAX_CHANNEL; i++)
            {
                CHSettings[i] = new ChannelCtrlSettings();
            }

            CHDisplay = 1;

            XUnit = 0;
            YAutoScale = false;
            XScale = 0;
            YScale = 0;
            YCenter = 0;
            CursorGuide = true;

            Cursor1Pos = 0;
            Cursor2Pos = 0;

            // Both thresholds start at 0, so the high and low bounds coincide until they are set.
            ThresholdHigh = 0;
            ThresholdLow = 0;

            SamplingNumber = 3; ///default setting
            AverageNumber = 4;  ///default setting

            // The trend screen holds its own log settings, separate from those of the analysis
            // screens.
            LogSettings = new OutputLogSettings();
        }
    }
}
