namespace View.Common.DataStruct
{
    /// <summary>
    /// One step of an axis scale: grid spacing and the axis range
    /// </summary>
    public class ChartScale
    {
        public ChartScale(double tickSpacing, double min, double max)
        {
            TickSpacing = tickSpacing;
            Min = min;
            Max = max;
        }

        /// <summary>目盛間隔</summary>
        public double TickSpacing { get; }

        /// <summary>軸の最小値</summary>
        public double Min { get; }

        /// <summary>軸の最大値</summary>
        public double Max { get; }

        /// <summary>軸の幅</summary>
        public double Length
        {
            get { return Max - Min; }
        }
    }
}
