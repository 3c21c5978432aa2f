/*
 * Double-buffers chart data for one tab in two banks, each a concurrent dictionary of chunks keyed
 * by a running counter. A filler asks GetBankNoForSetData for a bank not holding undrawn data and
 * loads it with SetTimeSeries, which cuts each time series into chunks of at most 100 samples. A
 * drawer asks GetBankNoForDrawChart for a bank in HasData, reads it through GetGraphData and
 * releases it with FinishDrawData. The x position, logging count and timestamp carry over between
 * calls and banks, so successive loads continue one axis until a featured series resets it;
 * ClearAll restarts all of it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using SJ144_NewSmartPC.Model.DataBuffer;
using View.Common.Lib;

namespace View.Charts.BaseGraph
{
    /// <summary>
    /// チャートデータアクセッサ
    /// </summary>
    public class ChartDataAccesser : IDisposable
    {
        /// <summary>
        /// グラフ1画面の表示データ数
        /// </summary>
        private static readonly int GRAPH_VALUES_MAX = 100;

        /// <summary>
        /// チャートバッファの数
        /// </summary>
        private static readonly int BANK_MAX = 2;

        /// <summary>
        /// 破棄
        /// </summary>
        private bool _disposedValue;

        /// <summary>
        /// 出力したタブ番号
        /// </summary>
        private int _tabNumber { get; set; }

        /// <summary>
        /// バンクの使用状況
        /// </summary>
        private DataStatus[] _status { get; set; }

        /// <summary>
        /// 最終ポイント
        /// </summary>
        private int _lastPoint { get; set; }

        /// <summary>
        /// 最終タイムスタンプ
        /// </summary>
        private DateTime _lastTimeStamp { get; set; }

        /// <summary>
        /// 最終ロギングカウント
        /// </summary>
        private int _lastLoggingCount { get; set; }

        /// <summary>
        /// チャートデータ
        /// </summary>
        private ConcurrentDictionary<int, ChartData>[] _chartDataList { get; set; }

        /// <summary>
        /// 表示用チャートTDの取得状態
        /// </summary>
        private enum DataStatus 
        {
            /// <summary>
            /// 未取得
            /// </summary>
            None,
            /// <summary>
            /// 取得済み
            /// </summary>
            HasData,
            /// <summary>
            /// 描画済み
            /// </summary>
            DrawedData
        };

        /// <summary>
        /// 初期化
        /// </summary>
        public ChartDataAccesser(int tabNumber) 
        {
            _tabNumber = tabNumber;
            _chartDataList = new ConcurrentDictionary<int, ChartData>[BANK_MAX];
            _status = new DataStatus[BANK_MAX];
            // Every bank starts empty and in None, so the first GetBankNoForSetData call returns
            // bank 0.
            for (int bank = 0; bank < BANK_MAX; bank++)
            {
                _chartDataList[bank] = new ConcurrentDictionary<int, ChartData>();
                _status[bank] = DataStatus.None;
            }
            // _lastLoggingCount and _lastTimeStamp keep their defaults, so the first chunk that
            // starts at point 0 raises the count to 1.
            _lastPoint = 0;
        }

        /// <summary>
        /// キューからグラフリストにデータを格納する
        /// </summary>
        public int SetTimeSeries(int bankNo, List<TimeSeries> timeSeriesList, double[] featuredArray, int status, bool isAddMasterData)
        {
            // Sum of the MeasuredValueQueue lengths over all series; if an exception stops the
            // loop, only the series counted so far are included.
            int measuredTotalCount = 0;
            try
            {
                int listCount = timeSeriesList.Count;
                int listIndex = 0;
                // The bank is marked HasData before it is filled, so GetBankNoForSetData will not
                // hand it out again until FinishDrawData or ClearAll; an index of -1 throws here,
                // is only logged, and the method returns 0.
                _status[bankNo] = DataStatus.HasData;
                bool isOutputFeatured = false;
                // Keys restart at 1 for each load, and the Clear below empties the bank first, so
                // keys do not repeat within one load.
                int chartDataCounter = 0;

                _chartDataList[bankNo].Clear();
                foreach (TimeSeries timeSeries in timeSeriesList)
                {
                    isOutputFeatured = false;
                    listIndex++;
                    // Only the last series of the list is flagged as featured, and only when
                    // status is 0; e.g. with three series and status 0 the third gets the flag,
                    // with any other status none does.
                    if (listIndex == listCount && status == 0)
                    {
                        isOutputFeatured = true;
                    }
                    
                    measuredTotalCount += timeSeries.MeasuredValueQueue.Count;
                    addCharDataList(bankNo, timeSeries ,isOutputFeatured, featuredArray, isAddMasterData, ref chartDataCounter);
                    if (isOutputFeatured)
                    {
                        // After the featured series the x position restarts at 0, so the next
                        // chunk has StartPoint 0, which opens a new logging pass with a higher
                        // count and a fresh timestamp.
                        _lastPoint = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                MiscLibrary.OutputExceptionError(ex);
            }
            return measuredTotalCount;
        }

        /// <summary>
        /// Appends one time series to the bank as chunks of up to GRAPH_VALUES_MAX samples,
        /// advancing chartDataCounter for each chunk and _lastPoint by each chunk's length. All six
        /// queues are copied to arrays first and sliced at the same offsets, so element i of every
        /// array in a chunk belongs to the same sample.
        /// </summary>
        private void addCharDataList(int bankNo, TimeSeries timeSeries, bool isOutputFeatured, double[] featuredArray, bool isAddMasterData, ref int chartDataCounter)
        {
            try
            {
                ChartData chartData = new ChartData();
                //チャートデータ出力
                chartData.MeasuredValueAry = timeSeries.MeasuredValueQueue.ToArray();
                chartData.MasterDataAry = timeSeries.MasterDataQueue.ToArray();
                chartData.JudgementResultAry = timeSeries.JudgementResultQueue.ToArray();
                chartData.AmpStatusAry = timeSeries.AmpStatusQueue.ToArray();
                chartData.OuterInputAry = timeSeries.OuterInputQueue.ToArray();
                chartData.MasterDifferenceAry = timeSeries.MasterDifferenceQueue.ToArray();

                int mesuredTotal = chartData.MeasuredValueAry.Length;
                int mesuredSkip = 0;

                if (mesuredTotal > 0)
                {
                    bool hasOutputedFeatured = false;

                    // Worked example: 250 samples with _lastPoint 0 give chunks covering points
                    // 0–100, 100–200 and 200–250, and _lastPoint ends at 250; mesuredSkip goes 0,
                    // 100, 200, 300, which ends the loop.
                    while (mesuredTotal > mesuredSkip)
                    {
                        chartDataCounter = chartDataCounter + 1;

                        ChartData chartDataShort = new ChartData();

                        chartDataShort.Counter = chartDataCounter;

                        chartDataShort.MeasuredValueAry = chartData.MeasuredValueAry.Skip(mesuredSkip).Take(GRAPH_VALUES_MAX).ToArray();
                        chartDataShort.MasterDataAry = chartData.MasterDataAry.Skip(mesuredSkip).Take(GRAPH_VALUES_MAX).ToArray();
                        chartDataShort.JudgementResultAry = chartData.JudgementResultAry.Skip(mesuredSkip).Take(GRAPH_VALUES_MAX).ToArray();
                        chartDataShort.AmpStatusAry = chartData.AmpStatusAry.Skip(mesuredSkip).Take(GRAPH_VALUES_MAX).ToArray();
                        chartDataShort.OuterInputAry = chartData.OuterInputAry.Skip(mesuredSkip).Take(GRAPH_VALUES_MAX).ToArray();
                        chartDataShort.MasterDifferenceAry = chartData.MasterDifferenceAry.Skip(mesuredSkip).Take(GRAPH_VALUES_MAX).ToArray();

                        chartDataShort.StartPoint = _lastPoint;
                        // LastPoint is exclusive: a 100-sample chunk starting at 200 ends at 300
                        // and its PointAry holds 200 to 299.
                        chartDataShort.LastPoint = chartDataShort.StartPoint + chartDataShort.MeasuredValueAry.Length;
                        chartDataShort.PointAry = ChartUtil.GetPoints(chartDataShort.StartPoint, chartDataShort.LastPoint);
                        chartDataShort.IsOutputFeatured = isOutputFeatured;

                        if (featuredArray != null)
                        {
                            // Feature values go only on the first chunk of the featured series,
                            // and only when their first element is not NaN; later chunks of that
                            // series keep the flag but carry no values.
                            if (isOutputFeatured && !hasOutputedFeatured && !double.IsNaN(featuredArray[0]))
                            {
                                chartDataShort.FeaturedValueAry = featuredArray;
                                hasOutputedFeatured = true;
                            }
                        }

                        // A chunk at point 0 opens a new logging pass: the count goes up by one
                        // and the time is taken now; later chunks reuse both, so all chunks of one
                        // pass share LoggingCount and TimeStamp.
                        if (chartDataShort.StartPoint == 0)
                        {
                            _lastLoggingCount++;
                            _lastTimeStamp = DateTime.Now;
                        }

                        chartDataShort.TimeStamp = _lastTimeStamp;
                        chartDataShort.LoggingCount = _lastLoggingCount;

                        // If the key were already present, the stored chunk would be kept and the
                        // new one dropped.
                        _chartDataList[bankNo].AddOrUpdate(chartDataCounter, chartDataShort, (key, oldValue) => oldValue);

                        _lastPoint = chartDataShort.LastPoint;
                        mesuredSkip += GRAPH_VALUES_MAX;
                    }
                }
                else
                {
                    //特微点だけ取得したとき
                    if (isOutputFeatured && !double.IsNaN(featuredArray[0]))
                    {
                        // A series with no samples but the featured flag yields one empty chunk
                        // with StartPoint equal to LastPoint and no PointAry, carrying only the
                        // feature values; _lastPoint and the logging count stay as they are.
                        chartDataCounter = chartDataCounter + 1;
                        ChartData chartDataShort = new ChartData();
                        chartDataShort.Counter = chartDataCounter;
                        chartDataShort.StartPoint = _lastPoint;
                        chartDataShort.LastPoint = chartDataShort.StartPoint;
                        chartDataShort.IsOutputFeatured = true;
                        chartDataShort.FeaturedValueAry = featuredArray;
                        chartDataShort.TimeStamp = _lastTimeStamp;
                        chartDataShort.LoggingCount = _lastLoggingCount;

                        _chartDataList[bankNo].AddOrUpdate(chartDataCounter, chartDataShort, (key, oldValue) => oldValue);
                    }
                }

                //最初に取得したチャートデータをマスターに設定
                if (isAddMasterData && _lastLoggingCount == 1)
                {
                    // While the first logging pass is current (count 1), every series' measured
                    // queue is passed to AddMasterData for this tab; after ClearAll resets the
                    // count, the next pass feeds the master again.
                    App.MTool.AddMasterData(timeSeries.MeasuredValueQueue, _tabNumber);
                    double[] master = new double[App.MTool.GetMasterDataSize(_tabNumber)];
                    App.MTool.GetMasterData(master, _tabNumber);
                }
            }
            catch (Exception ex)
            {
                MiscLibrary.OutputExceptionError(ex);
            }
        }

        /// <summary>
        /// データ取得に使用できるバンク番号の取得
        /// </summary>
        public int GetBankNoForSetData() 
        {
            // The lowest-numbered bank in None or DrawedData is returned; -1 means both banks
            // still hold undrawn data.
            int bankNo = -1;
            for (int bank = 0; bank < BANK_MAX; bank++)
            {
                if (_status[bank] != DataStatus.HasData)
                {
                    bankNo = bank;
                    break;
                }
            }
            return bankNo;
        }

        /// <summary>
        /// チャート描画に使用できるバンク番号の取得
        /// </summary>
        public int GetBankNoForDrawChart()
        {
            // The lowest-numbered bank in HasData is returned, regardless of which was filled
            // first; -1 when no bank holds undrawn data.
            int bankNo = -1;
            for (int bank = 0; bank < BANK_MAX; bank++)
            {
                if (_status[bank] == DataStatus.HasData)
                {
                    bankNo = bank;
                    break;
                }
            }
            return bankNo;
        }

        /// <summary>
        /// チャートデータの取得
        /// </summary>
        public ConcurrentDictionary<int, ChartData> GetGraphData(int bankNo)
        {
            try
            {
                // The stored dictionary itself is returned, not a copy, so a later SetTimeSeries
                // or ClearAll on this bank empties what the caller holds; a bad index, or a call
                // after Dispose, is logged and gives a new empty dictionary.
                if (_chartDataList[bankNo] == null)
                {
                    return new ConcurrentDictionary<int, ChartData>();
                }
                return _chartDataList[bankNo];
            }
            catch (Exception ex)
            {
                MiscLibrary.OutputExceptionError(ex);
                return new ConcurrentDictionary<int, ChartData>();
            }
        }

        /// <summary>
        /// 描画完了
        /// </summary>
        public void FinishDrawData(int bankNo)
        {
            // -1 is what both bank lookups return when nothing is found, so it can be passed
            // straight through and is ignored.
            if (bankNo == -1)
            {
                return;
            }
            // DrawedData makes the bank available again to GetBankNoForSetData; its chunks remain
            // until the next load clears them.
            _status[bankNo] = DataStatus.DrawedData;
        }

        /// <summary>
        /// データをクリアする
        /// </summary>
        public void ClearAll()
        {
            for (int bank = 0; bank < BANK_MAX; bank++)
            {
                _chartDataList[bank].Clear();
                _status[bank] = DataStatus.None;
            }
            // Resetting the count makes the next pass count 1 again; _lastTimeStamp is not reset
            // but is replaced when the next chunk at point 0 arrives.
            _lastLoggingCount = 0;
            _lastPoint = 0;
        }

        #region IDisposable Support
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                if (disposing)
                {
                    // Clearing first resets the counters; with the list nulled, later GetGraphData
                    // calls return empty dictionaries, and _disposedValue makes a second Dispose
                    // do nothing.
                    ClearAll();
                    _chartDataList = null;
                }
                _disposedValue = true;
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
