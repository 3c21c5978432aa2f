namespace SJ144_NewSmartPC.Model.DataBuffer
{
    using System.Collections.Generic;

    /// <summary>
    ///     Class for managing the data acquired from AMP in chronological order.
    /// </summary>
    public class TimeSeries
    {
        /// <summary>
        ///     Maximum value of the number of numerical data used for MAX, MIN, AVG, PP, and SUM calculations.
        /// </summary>
        public const int MAX_FEATURE_NUM = 5;

        /// <summary>
        ///     MAX calculated value index.
        /// </summary>
        public const int FEATURE_MAX = 0;

        /// <summary>
        ///     MIN calculated value index.
        /// </summary>
        public const int FEATURE_MIN = 1;

        /// <summary>
        ///     AVR calculated value index.
        /// </summary>
        public const int FEATURE_AVE = 2;

        /// <summary>
        ///     PP calculated value index.
        /// </summary>
        public const int FEATURE_PEAKPEAK = 3;

        /// <summary>
        ///     SUM calculated value index.
        /// </summary>
        public const int FEATURE_SUM = 4;

        private const int QUEUE_BANK_NUM = 4;

        /// <summary>
        ///     Queue property of measured data.
        /// </summary>
        public Queue<double> MeasuredValueQueue { get; set; }

        /// <summary>
        ///     Queue property of measured time.
        /// </summary>
        public Queue<long> MeasuredTimeQueue { get; set; }

        /// <summary>
        ///     Queue property of the judgement result.
        /// </summary>
        public Queue<int> JudgementResultQueue { get; set; }

        /// <summary>
        ///     Queue property of the timing and other status.
        /// </summary>
        public Queue<int> AmpStatusQueue { get; set; }

        /// <summary>
        ///     Queue property of the timing and other outer input signal status.
        /// </summary>
        public Queue<int> OuterInputQueue { get; set; }

        /// <summary>
        ///     Queue property of difference value of master mode.
        /// </summary>
        public Queue<double> MasterDifferenceQueue { get; set; }

        /// <summary>
        /// Array property of statistic calculated value queues.
        /// </summary>
        public Queue<double>[] FeatureValueQueue { get; set; }

        /// <summary>
        ///     Queue property of master data when master mode is ON.
        /// </summary>
        public Queue<double> MasterDataQueue { get; set; }

        /// <summary>
        ///     Property of base data list to calculate maximum, minimum, average, peak to peak and sum.
        /// </summary>
        public List<Queue<double>> FeatureCalcBaseQueueList { get; set; }

        /// <summary>
        ///     Constructor of the TimeSeries class.
        /// </summary>
        public TimeSeries()
        {
            MeasuredValueQueue = new Queue<double>();
            JudgementResultQueue = new Queue<int>();
            AmpStatusQueue = new Queue<int>();
            OuterInputQueue = new Queue<int>();
            MasterDifferenceQueue = new Queue<double>();
            MasterDataQueue = new Queue<double>();
            // This array is indexed by the FEATURE_* constants, so its length must stay above the
            // largest index. FEATURE_SUM is 4 and MAX_FEATURE_NUM is 5.
            FeatureValueQueue = new Queue<double>[MAX_FEATURE_NUM];
            MeasuredTimeQueue = new Queue<long>();

            // Each slot gets its own queue, so no feature index ever reads a null queue and no two
            // statistics share storage.
            for (var i = 0; i < MAX_FEATURE_NUM; i++)
            {
                FeatureValueQueue[i] = new Queue<double>();
            }

            // The base list starts empty. Callers must add queues before indexing into it.
            FeatureCalcBaseQueueList = new List<Queue<double>>();
        }
    }
}
