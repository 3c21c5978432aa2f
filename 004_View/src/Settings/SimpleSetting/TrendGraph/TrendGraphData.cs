using System;
using System.Collections.Generic;
using System.Linq;

namespace View.Settings.SimpleSetting.TrendGraph
{
    /// <summary>
    /// The trend samples kept for drawing: at most maxPoints of the newest measured values with
    /// their judgements. The points handed out for a range of n are 0 to k-1 for the newest k
    /// (k = n or fewer), so the newest sample is always the last, largest point.
    /// </summary>
    public class TrendGraphData : IDisposable
    {
        private readonly object _lock = new object();
        private int _maxPoints;
        private List<double> _trendData;
        private List<int> _judgmentData;

        public TrendGraphData(int maxPoints)
        {
            _maxPoints = Math.Max(1, maxPoints);
            _trendData = new List<double>(_maxPoints);
            _judgmentData = new List<int>(_maxPoints);
        }

        /// <summary>計測値と判定を追加する（古いものから捨てる）</summary>
        public void AddData(double[] trendData, int[] judgmentData)
        {
            lock (_lock)
            {
                int count = Math.Min(trendData.Length, judgmentData.Length);
                _trendData.AddRange(trendData.Take(count));
                _judgmentData.AddRange(judgmentData.Take(count));
                int over = _trendData.Count - _maxPoints;
                if (over > 0)
                {
                    _trendData.RemoveRange(0, over);
                    _judgmentData.RemoveRange(0, over);
                }
            }
        }

        /// <summary>最新 range 点の座標</summary>
        public double[] GetDispPoints(int range)
        {
            lock (_lock)
            {
                return Enumerable.Range(0, dispCount(range)).Select(x => (double)x).ToArray();
            }
        }

        /// <summary>最新 range 点の計測値</summary>
        public double[] GetDispTrendData(int range)
        {
            lock (_lock)
            {
                int count = dispCount(range);
                return _trendData.GetRange(_trendData.Count - count, count).ToArray();
            }
        }

        /// <summary>最新 range 点の判定</summary>
        public int[] GetDispJudgmentData(int range)
        {
            lock (_lock)
            {
                int count = dispCount(range);
                return _judgmentData.GetRange(_judgmentData.Count - count, count).ToArray();
            }
        }

        /// <summary>最新点の座標（保持数 - 1、空なら -1）</summary>
        public double GetLastDipsPoint()
        {
            lock (_lock)
            {
                return _trendData.Count - 1;
            }
        }

        public void Clear()
        {
            lock (_lock)
            {
                _trendData.Clear();
                _judgmentData.Clear();
            }
        }

        private int dispCount(int range)
        {
            return Math.Max(0, Math.Min(range, _trendData.Count));
        }

        public void Dispose()
        {
            Clear();
            GC.SuppressFinalize(this);
        }
    }
}
