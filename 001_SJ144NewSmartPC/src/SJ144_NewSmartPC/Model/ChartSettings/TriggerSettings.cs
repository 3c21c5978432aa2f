namespace SJ144_NewSmartPC.Model.ChartSettings
{
    /// <summary>
    ///     Class that retains setting values of trigger.
    /// </summary>
    public class TriggerSettings
    {
        /// <summary>
        ///     Property of the type of trigger.
        /// </summary>
        public int TriggerType { get; set; }

        /// <summary>
        ///     Property of the trigger condition.
        /// </summary>
        public int TriggerCondition { get; set; }

        /// <summary>
        ///     Property of the type of trigger IO.
        /// </summary>
        public int TriggerIOType { get; set; }

        /// <summary>
        ///     Property of the trigger IO condition.
        /// </summary>
        public int TriggerIOCondition { get; set; }

        /// <summary>
        ///     Property of the type of trigger data slope.
        /// </summary>
        public int TriggerDataSlopeType { get; set; }

        /// <summary>
        ///     Property of the trigger data slope threshold.
        /// </summary>
        public double TriggerDataSlopeTH { get; set; }

        /// <summary>
        ///     Property of the trigger data window type.
        /// </summary>
        public int TriggerDataWindowType { get; set; }

        /// <summary>
        ///     Property of the trigger data window threshold low.
        /// </summary>
        public double TriggerDataWindowTHLow { get; set; }

        /// <summary>
        ///     Property of the trigger data window threshold high
        /// </summary>
        public double TriggerDataWindowTHHigh { get; set; }

        /// <summary>
        ///     Property of the trigger time hour.
        /// </summary>
        public int TriggerTimeHour { get; set; }

        /// <summary>
        ///     Property of the trigger time minutes.
        /// </summary>
        public int TriggerTimeMinutes { get; set; }

        /// <summary>
        ///     Property of the trigger time seconds.
        /// </summary>
        public int TriggerTimeSeconds { get; set; }

        /// <summary>
        ///     Property of the trigger time milliseconds.
        /// </summary>
        public int TriggerTimeMilliSeconds { get; set; }

        /// <summary>
        ///     Property of the trigger point num.
        /// </summary>
        public int TriggerPointNum { get; set; }

        /// <summary>
        ///     Property of start trigger sampling.
        /// </summary>
        public int TriggerStartSamplingInterval { get; set; }

        /// <summary>
        ///     Constructor of the TriggerSettings class.
        /// </summary>
        public TriggerSettings()
        {
            // TriggerType 0 corresponds to TRIGGER_TYPE.START_TRIGGER.
            TriggerType = 0;
            // TriggerCondition is stored as an int and holds values from STARTTRIGGER_TYPE or
            // STOP_TRIGGER_TYPE. Their first three members share the numbers 0, 1 and 2, so IO,
            // slope and window mean the same in both. TYPE_TIME (3) and TYPE_POINT (4) exist only
            // for the stop trigger.
            TriggerCondition = (int) STARTTRIGGER_TYPE.TYPE_IO;

            // IO type 0 corresponds to IO_TYPE.HIGH.
            TriggerIOType = 0;
            TriggerIOCondition = (int) IO_CONDITION.ONOFF;

            TriggerDataSlopeType = (int) DATASLOPE_TYPE.PULLUP;
            TriggerDataSlopeTH = 0.0;

            // The default window runs from -1.0 to 1.0, keeping the low bound below the high
            // bound.
            TriggerDataWindowType = (int) DATAWINDOW_TYPE.WINDOW_IN;
            TriggerDataWindowTHHigh = 1.0;
            TriggerDataWindowTHLow = -1.0;

            TriggerTimeHour = 0;
            TriggerTimeMinutes = 0;
            TriggerTimeSeconds = 0;
            TriggerTimeMilliSeconds = 0;

            // The start sampling interval defaults to 1.
            TriggerStartSamplingInterval = 1; ///sampling data by 1ms
        }

        /// <summary>
        ///     Enumeration indicating the trigger type.
        /// </summary>
        public enum TRIGGER_TYPE
        {
            /// <summary>
            ///     Start trigger.
            /// </summary>
            START_TRIGGER,

            /// <summary>
            ///     Stop trigger.
            /// </summary>
            STOP_TRIGGER
        }

        /// <summary>
        ///     Enumeration indicating the type of start trigger.
        /// </summary>
        public enum STARTTRIGGER_TYPE
        {
            /// <summary>
            ///     Trigger according to the IO status.
            /// </summary>
            TYPE_IO,

            /// <summary>
            ///     Trigger by slope according to the data slope.
            /// </summary>
            TYPE_DATASLOPE,

            /// <summary>
            ///     Trigger by window from the data window.
            /// </summary>
            TYPE_DATAWINDOW
        }

        /// <summary>
        ///     Enumeration indicating the type of trigger in the stop trigger.
        /// </summary>
        public enum STOP_TRIGGER_TYPE
        {
            /// <summary>
            ///     Trigger according to the IO status.
            /// </summary>
            TYPE_IO,

            /// <summary>
            ///     Trigger by slope according to the data slope.
            /// </summary>
            TYPE_DATASLOPE,

            /// <summary>
            ///     Trigger by window from the data window.
            /// </summary>
            TYPE_DATAWINDOW,

            /// <summary>
            ///     Trigger according to the time.
            /// </summary>
            TYPE_TIME,

            /// <summary>
            ///     Trigger according to the point num.
            /// </summary>
            TYPE_POINT
        }

        /// <summary>
        ///     Enumeration indicating the type of trigger IO.
        /// </summary>
        public enum IO_TYPE
        {
            /// <summary>
            ///     The IO status of HIGH LED.
            /// </summary>
            HIGH,

            /// <summary>
            ///     The IO status of PASS LED.
            /// </summary>
            PASS,

            /// <summary>
            ///     The IO status of LOW LED.
            /// </summary>
            LOW,

            /// <summary>
            ///     The IO status of TIMING LED.
            /// </summary>
            TIMING,

            /// <summary>
            ///     The IO status of ENABLE LED.
            /// </summary>
            ENABLE,

            /// <summary>
            ///     The IO status of OUTERINPUT 1.
            /// </summary>
            OUTERINPUT1,

            /// <summary>
            ///     The IO status of OUTERINPUT 2.
            /// </summary>
            OUTERINPUT2
        }

        /// <summary>
        ///     Enumeration indicating the condition of IO type.
        /// </summary>
        public enum IO_CONDITION
        {
            /// <summary>
            ///     Trigger at ON-to-OFF change.
            /// </summary>
            ONOFF,

            /// <summary>
            ///     Trigger at OFF-to-ON change.
            /// </summary>
            OFFON
        }

        /// <summary>
        ///     Enumeration indicating the type of the trigger data slope.
        /// </summary>
        public enum DATASLOPE_TYPE
        {
            /// <summary>
            ///     Trigger by pull-up of data slope.
            /// </summary>
            PULLUP,

            /// <summary>
            ///     Trigger by pull-down of data slope.
            /// </summary>
            PULLDOWN
        }

        /// <summary>
        ///     Enumeration indicating the type of the trigger data window.
        /// </summary>
        public enum DATAWINDOW_TYPE
        {
            /// <summary>
            ///     Trigger by entering the window of data slope.
            /// </summary>
            WINDOW_IN,

            /// <summary>
            ///     Trigger by exiting the window of data slope.
            /// </summary>
            WINDOW_OUT
        }
    }
}
