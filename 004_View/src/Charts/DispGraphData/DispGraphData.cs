/*
 * Accumulates the sample arrays of one triggered acquisition, chunk by chunk, and hands them back
 * either whole or as only the part added by the latest chunk. The first chunk after Clear keeps
 * the incoming arrays and records the trigger time. Each later chunk passes every stored array and
 * its new counterpart to ChartUtil and keeps the result. LastAddedIndex and DataCount are the
 * state the GetNew* methods use to skip what was stored before. Every getter thins its result
 * through the same interval rule.
 */
using System;
using View.Common.DataStruct;
using View.Common.Enums;
using View.Common.Lib;
using System.Linq;
using View.Charts.BaseGraph;

namespace View.Charts.DispGraphData
{
    public class DispGraphData
    {
        private double[] _pointArray;
        private double[] _measDataArray;
        private double[] _diffDataArray;
        private int[] _judgeDataArray;
        private int[] _ampStatusArray;
        private int[] _outerInputArray;

        /// <summary>
        /// Follows the length of the point array only; the other arrays are never consulted, so
        /// DataCount describes them only when each chunk carries arrays of matching length.
        /// </summary>
        public int DataCount { get; private set; }
        /// <summary>
        /// Start offset of the newest chunk in the stored arrays. It stays 0 until a second chunk
        /// arrives, so until then the GetNew* methods return everything.
        /// </summary>
        public int LastAddedIndex { get; private set; }
        public DateTime TriggerTime { get; private set; }

        public DispGraphData()
        {
            this.Clear();
        }

        public void AddData(ChartData cData)
        {
            // A chunk without point data is dropped whole: its other arrays are ignored too and
            // neither counter changes.
            if (cData.PointAry == null) return;

            if (this.DataCount == 0)
            {
                TriggerTime = cData.TimeStamp;
                // The caller's arrays are kept by reference, not copied, so later changes to them
                // show up in what this object returns.
                _pointArray = cData.PointAry;
                _measDataArray = cData.MeasuredValueAry;
                _diffDataArray = cData.MasterDifferenceAry;
                _judgeDataArray = cData.JudgementResultAry;
                _ampStatusArray = cData.AmpStatusAry;
                _outerInputArray = cData.OuterInputAry;

                if (_pointArray != null)
                {
                    this.DataCount = _pointArray.Length;
                }
            }
            else
            {
                // Recorded before merging. With 100 stored points and a chunk that makes the point
                // array 150 long, LastAddedIndex becomes 100 and DataCount 150, so the GetNew*
                // methods skip 100 elements and return the last 50.
                this.LastAddedIndex = this.DataCount;
                _pointArray = ChartUtil.AddArrayDouble(_pointArray, cData.PointAry);
                _measDataArray = ChartUtil.AddArrayDouble(_measDataArray, cData.MeasuredValueAry);
                _diffDataArray = ChartUtil.AddArrayDouble(_diffDataArray, cData.MasterDifferenceAry);
                _judgeDataArray = ChartUtil.AddArrayInt(_judgeDataArray, cData.JudgementResultAry);
                _ampStatusArray = ChartUtil.AddArrayInt(_ampStatusArray, cData.AmpStatusAry);
                _outerInputArray = ChartUtil.AddArrayInt(_outerInputArray, cData.OuterInputAry);

                if (_pointArray != null)
                {
                    this.DataCount = _pointArray.Length;
                }
            }
        }

        /// <summary>
        /// TriggerTime is not reset here; it keeps its old value until the next first chunk
        /// overwrites it.
        /// </summary>
        public void Clear()
        {
            this.DataCount = 0;
            this.LastAddedIndex = 0;
            _measDataArray = null;
            _diffDataArray = null;
            _pointArray = null;
            _judgeDataArray = null;
            _ampStatusArray = null;
            _outerInputArray = null;
        }

        public double[] GetPointArray(int interval)
        {
            return getDoubleArray(_pointArray, interval);
        }

        public double[] GetNewPointArray(int interval)
        {
            double[] retArray = null;
            if (_pointArray != null)
            {
                // ToArray copies the new slice into a fresh array before the interval rule is
                // applied to that slice alone, so this result never shares storage with the stored
                // array. The result is null while nothing is stored.
                retArray = getDoubleArray(_pointArray.Skip(this.LastAddedIndex).ToArray(), interval);
            }
            return retArray;
        }

        public double[] GetMeasuredArray(int interval)
        {
            return getDoubleArray(_measDataArray, interval);
        }

        public double[] GetNewMeasuredArray(int interval)
        {
            double[] retArray = null;
            if (_measDataArray != null)
            {
                retArray = getDoubleArray(_measDataArray.Skip(this.LastAddedIndex).ToArray(), interval);
            }
            return retArray;
        }

        public double[] GetDiffArray(int interval)
        {
            return getDoubleArray(_diffDataArray, interval);
        }

        public double[] GetNewDiffArray(int interval)
        {
            double[] retArray = null;
            if (_diffDataArray != null)
            {
                retArray = getDoubleArray(_diffDataArray.Skip(this.LastAddedIndex).ToArray(), interval);
            }
            return retArray;
        }

        public int[] GetJudgeArray(int interval)
        {
            return getIntArray(_judgeDataArray, interval);
        }

        public int[] GetNewJudgeArray(int interval)
        {
            int[] retArray = null;
            if (_judgeDataArray != null)
            {
                retArray = getIntArray(_judgeDataArray.Skip(this.LastAddedIndex).ToArray(), interval);
            }
            return retArray;
        }

        public int[] GetAmpStatusArray(int interval)
        {
            return getIntArray(_ampStatusArray, interval);
        }

        public int[] GetNewAmpStatusArray(int interval)
        {
            int[] retArray = null;
            if (_ampStatusArray != null)
            {
                retArray = getIntArray(_ampStatusArray.Skip(this.LastAddedIndex).ToArray(), interval);
            }
            return retArray;
        }

        public int[] GetOuterInputArray(int interval)
        {
            return getIntArray(_outerInputArray, interval);
        }

        public int[] GetNewOuterInputArray(int interval)
        {
            int[] retArray = null;
            if (_outerInputArray != null)
            {
                retArray = getIntArray(_outerInputArray.Skip(this.LastAddedIndex).ToArray(), interval);
            }
            return retArray;
        }

        /// <summary>
        /// An interval of 1 returns the stored array itself, so the caller receives the live
        /// internal array. Any other value goes to ChartUtil.ExtractDataAtIntervals. The controller
        /// keeps the interval within 1 to 100.
        /// </summary>
        private double[] getDoubleArray(double[] array, int interval)
        {
            if (1 == interval)
            {
                return array;
            }
            return ChartUtil.ExtractDataAtIntervals<double>(array, interval);
        }

        private int[] getIntArray(int[] array, int interval)
        {
            if (1 == interval)
            {
                return array;
            }
            return ChartUtil.ExtractDataAtIntervals<int>(array, interval);
        }
    }
}
