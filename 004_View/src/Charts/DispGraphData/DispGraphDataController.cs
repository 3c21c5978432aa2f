/*
 * Keeps the chart data of the acquisition currently being drawn and starts a fresh DispGraphData
 * at each start packet. It also logs each trigger's time stamp with its index in a list capped at
 * DATA_COUNT_MAX entries. Packets can refresh a five-value buffer of featured values that outlives
 * individual acquisitions. The GetCurrent* methods forward to the current DispGraphData with the
 * shared DataInterval, so AddData must have received a start packet before any of them is called.
 * Criteria data is held separately and is thinned only on request.
 */
using System;
using System.Collections.Generic;
using View.Common.DataStruct;
using System.Linq;
using View.Common.Lib;
using View.Common.Enums;
using View.Charts.BaseGraph;

namespace View.Charts.DispGraphData
{
    public class DispGraphDataController : IDisposable
    {
        public static readonly int DATA_COUNT_MAX = 2000;

        private static readonly int _FEATURED_ARRAY_LENGTH = 5;

        private int _dataInterval;
        private double[] _featureArray;
        private double[] _criteriaDataArray;

        /// <summary>
        /// Out-of-range values are not rejected but replaced by 1. Setting 0 or 150 therefore turns
        /// thinning off instead of keeping the previous interval.
        /// </summary>
        public int DataInterval
        {
            get { return _dataInterval; }
            set
            {
                if (value < 1 || value > 100)
                {
                    _dataInterval = 1;
                }
                else
                {
                    _dataInterval = value;
                }
            }
        }
        /// <summary>
        /// Counts start packets, capped at DATA_COUNT_MAX, and is used to trim the time stamp list
        /// to that cap.
        /// </summary>
        public int Counter { get; private set; }

        private List<TriggerTimeStampInfo> _triggerTimeStampList { get; set; }

        private DispGraphData _currentData { get; set; }
        private List<DispGraphData> _graphDataList { get; set; }

        public DispGraphDataController()
        {
            this.DataInterval = 1;
            this._triggerTimeStampList = new List<TriggerTimeStampInfo>();
            this._graphDataList = new List<DispGraphData>();
            this._currentData = null;
            this._featureArray = new double[_FEATURED_ARRAY_LENGTH];
            this.Counter = 0;
            this._criteriaDataArray = null;
        }

        public bool HasCurrentData()
        {
            return _currentData != null ? true : false;
        }

        public void SetCriteria(double[] dataArray)
        {
            this._criteriaDataArray = dataArray;
        }
        public double[] GetCriteria()
        {
            return this._criteriaDataArray;
        }

        public double[] GetCriteriaByInterval()
        {
            // Unlike the DispGraphData getters, this always goes through ExtractDataAtIntervals,
            // even when the interval is 1.
            return ChartUtil.ExtractDataAtIntervals<double>(this._criteriaDataArray, this.DataInterval);
        }

        public void ClearCriteria()
        {
            this._criteriaDataArray = null;
        }

        /// <summary>
        /// Criteria, DataInterval and the featured-value buffer survive this. _currentData is
        /// emptied but stays set, so HasCurrentData still returns true afterwards.
        /// </summary>
        public void ClearAll()
        {
            _currentData?.Clear();
            _triggerTimeStampList.Clear();
            foreach (var v in _graphDataList)
            {
                v.Clear();
            }
            _graphDataList.Clear();
            this.Counter = 0;
        }


        public void AddData(int index, ChartData cData)
        {
            if (cData.IsStartData)
            {
                this.Counter++;

                // Trace: with 2000 entries stored, the 2001st start packet makes Counter 2001. One
                // oldest entry is removed and Counter is reset to 2000, and the Add below brings
                // the list back to 2000.
                if (this.Counter > DATA_COUNT_MAX)
                {
                    this._triggerTimeStampList.RemoveRange(0, this.Counter - DATA_COUNT_MAX);
                    this.Counter = DATA_COUNT_MAX;
                }
                _triggerTimeStampList.Add(new TriggerTimeStampInfo(cData.TimeStamp, index));

                // Each start packet replaces the current data; the previous object is dropped, not
                // added to _graphDataList.
                _currentData = new DispGraphData();
            }

            // Values are copied only when the packet is flagged and the array is present, and
            // FeaturedValueAry must then hold at least five elements. Otherwise the buffer keeps
            // an earlier packet's values, even across start packets.
            if (cData.IsOutputFeatured && cData.FeaturedValueAry != null)
            {
                for (int i = 0; i < _FEATURED_ARRAY_LENGTH; i++)
                {
                    _featureArray[i] = cData.FeaturedValueAry[i];
                }
            }

            // Before the first start packet _currentData is null, so a non-start packet reaching
            // this line throws.
            _currentData.AddData(cData);
        }

        public DateTime GetCurrentTriggerTime()
        {
            return _currentData.TriggerTime;
        }

        public double[] GetCurrentNewPointArray()
        {
            return _currentData.GetNewPointArray(this.DataInterval);
        }
        public double[] GetCurrentNewMeasuredArray()
        {
            return _currentData.GetNewMeasuredArray(this.DataInterval);
        }

        public double[] GetCurrentMeasuredArray()
        {
            return _currentData.GetMeasuredArray(this.DataInterval);
        }

        public double[] GetCurrentNewDiffArray()
        {
            return _currentData.GetNewDiffArray(this.DataInterval);
        }

        public double[] GetCurrentDiffArray()
        {
            return _currentData.GetDiffArray(this.DataInterval);
        }

        public int[] GetCurrentJudgeArray()
        {
            return _currentData.GetJudgeArray(this.DataInterval);
        }

        public int[] GetCurrentNewJudgeArray()
        {
            return _currentData.GetNewJudgeArray(this.DataInterval);
        }

        public int[] GetCurrentAmpStatusArray()
        {
            return _currentData.GetAmpStatusArray(this.DataInterval);
        }

        public int[] GetCurrentNewAmpStatusArray()
        {
            return _currentData.GetNewAmpStatusArray(this.DataInterval);
        }

        public int[] GetCurrentOuterInputArray()
        {
            return _currentData.GetOuterInputArray(this.DataInterval);
        }

        public int[] GetCurrentNewOuterInputArray()
        {
            return _currentData.GetNewOuterInputArray(this.DataInterval);
        }

        public double[] GetNewFeaturedValues()
        {
            // Returns a copy, so callers cannot alter the buffer that AddData writes into.
            double[] retAry = new double[_FEATURED_ARRAY_LENGTH];
            for (int i = 0; i < _FEATURED_ARRAY_LENGTH; i++)
            {
                retAry[i] = _featureArray[i];
            }
            return retAry;
        }

        public TriggerTimeStampInfo FindTimeStamp(int index)
        {
            // Gives the first entry whose CycleNumber equals index, or the default value when none
            // matches, which includes entries already trimmed by the cap.
            return _triggerTimeStampList.Where(x => x.CycleNumber == index).FirstOrDefault();
        }

        #region IDisposable Support

        private bool _disposedValue = false; // To detect redundant calls

        // This code added to correctly implement the disposable pattern.

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes every Dispose call after the first do nothing.
            if (!_disposedValue)
            {
                if (disposing)
                {
                    this.ClearAll();
                    this._currentData = null;
                }

                _disposedValue = true;
            }
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
