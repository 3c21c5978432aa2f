namespace SJ144_NewSmartPC.Model.DataBuffer
{
    /// <summary>
    ///     Class for holding the data acquired from AMP.
    /// </summary>
    public class DataBuffer
    {
        /// <summary>
        ///     Property of the current measured data in CurrentData class.
        /// </summary>
        public CurrentData CurrentDataObj { get; set; }

        /// <summary>
        ///     Property of the measured, acquired data or input status types of data that can be stored. The
        ///     peak value, bottom value, and average value are also stored.
        ///     Properties are managed by the queue type.
        /// </summary>
        public TimeSeries TimeSeriesObj { get; set; }

        /// <summary>
        ///     Constructor of the DataBuffer class.
        /// </summary>
        public DataBuffer()
        {
            // Each buffer creates its own current-data and time-series objects, so two buffers
            // never share queues or values.
            CurrentDataObj = new CurrentData();
            TimeSeriesObj = new TimeSeries();
        }
    }
}
