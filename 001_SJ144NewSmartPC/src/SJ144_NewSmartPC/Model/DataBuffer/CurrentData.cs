namespace SJ144_NewSmartPC.Model.DataBuffer
{
    /// <summary>
    ///     Class for holding current measured data.
    /// </summary>
    public class CurrentData
    {
        /// <summary>
        ///     Property of the received measured value.
        /// </summary>
        public double MeasuredValue { get; set; }

        /// <summary>
        ///     Measured value obtained from AMP with increment and decrement direction applied.
        /// </summary>
        public double CurrentInnerMeasuredValue { get; set; }

        /// <summary>
        ///     Property of the received TIMING LED status.
        /// </summary>
        public bool AmpStatusTiming { get; set; }

        /// <summary>
        ///     Property of the received WARNING LED status.
        /// </summary>
        public bool AmpStatusWarning { get; set; }

        /// <summary>
        ///     Property of the received ENABLE LED status.
        /// </summary>
        public bool AmpStatusEnable { get; set; }

        /// <summary>
        ///     Property of the received LASER LED status.
        /// </summary>
        public bool AmpStatusLaser { get; set; }

        /// <summary>
        ///     Property of the received ZERO RESET LED status.
        /// </summary>
        public bool AmpStatusZeroReset { get; set; }

        /// <summary>
        ///     Property of the received RESET LED status.
        /// </summary>
        public bool AmpStatusReset { get; set; }

        /// <summary>
        ///     Property of the received ERROR LED status.
        /// </summary>
        public bool AmpStatusError { get; set; }

        /// <summary>
        ///     Property of the received HIGHHIGH LED status.
        /// </summary>
        public bool AmpOutHighHigh { get; set; }

        /// <summary>
        ///     Property of the received HIGH LED status.
        /// </summary>
        public bool AmpOutHigh { get; set; }

        /// <summary>
        ///     Property of the received PASS LED status.
        /// </summary>
        public bool AmpOutPass { get; set; }

        /// <summary>
        ///     Property of the received LOW LED status.
        /// </summary>
        public bool AmpOutLow { get; set; }

        /// <summary>
        ///     Property of the received LOWLOW LED status.
        /// </summary>
        public bool AmpOutLowLow { get; set; }

        /// <summary>
        ///     Property of the received ERROR LED status.
        /// </summary>
        public bool AmpOutError { get; set; }
        /// <summary>
        /// Difference value of the master mode.
        /// </summary>
        public double MasterDiffValue { get; set; }

        /// <summary>
        ///     Constructor of CurrentData.
        /// </summary>
        public CurrentData()
        {
            // The float literals widen to exactly 0.0 in these double properties, so every value
            // starts at zero.
            MeasuredValue = 0.00f;
            CurrentInnerMeasuredValue = 0.00f;
            MasterDiffValue = 0.00f;
            // Every LED flag listed here starts off, so a fresh instance reports no status and no
            // judgement output until data is received.
            AmpStatusTiming = false;
            AmpStatusEnable = false;
            AmpStatusLaser = false;
            AmpStatusZeroReset = false;
            AmpStatusWarning = false;
            AmpStatusError = false;
            AmpOutHighHigh = false;
            AmpOutHigh = false;
            AmpOutPass = false;
            AmpOutLow = false;
            AmpOutLowLow = false;
            AmpOutError = false;
        }
    }
}
