/*
 * Takes time-series data from several heads and cuts it into windows of up to 100 points for
 * drawing. It keeps the windows in two banks, so that filling and drawing can take turns.
 * SetTimeSeries copies each head's queues, combines judgement result and amp status per point,
 * appends the windows with running point numbers, and marks the bank as filled and not drawn. A
 * drawer finds a bank with GetBankNoForDrawChart, reads it with GetGraphData, then calls
 * AfterDrawData, which makes the bank available again to GetBankNoForSetData. The running point
 * number carries across calls and banks until ClearAll resets it.
 */
namespace View.Settings.SimpleSetting.SimpleSettingMain
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using SJ144_NewSmartPC.Model.DataBuffer;
    using View.Common.Enums;
    using View.Common.Lib;
    using View.Charts.BaseGraph;

    /// <summary>
    /// One window: each of the four lists holds one array per head, in the order of the input time
    /// series, so index i means the same head in every list.
    /// </summary>
    public class ChartData
    {
        // ---------------------------------------------------
        // カンウタ
        // ---------------------------------------------------
        public int Counter { get; set; }

        /// <summary>
        /// Copied from the targetID given to SetTimeSeries, the same for every window of that call.
        /// </summary>
        public int CurrentTargetID { get; set; }

        // ---------------------------------------------------
        // ポイント情報
        // ---------------------------------------------------
        public int StartPoint { get; set; }

        /// <summary>
        /// Exclusive end: StartPoint plus the length of the first head's window, which is also the
        /// StartPoint of the next window.
        /// </summary>
        public int LastPoint { get; set; }

        public double[] PointAry { get; set; }

        // ---------------------------------------------------
        // 測定データリスト
        // ---------------------------------------------------
        public List<double[]> MeasuredValueAryList { get; set; }

        public List<int[]> JudgementResultAryList { get; set; }

        public List<int[]> AmpStatusAryList { get; set; }

        /// <summary>
        /// Every window made by one SetTimeSeries call gets the same DateTime.Now value.
        /// </summary>
        public DateTime TimeStamp { get; set; }

        // ---------------------------------------------------
        // 判定結果（OK、NG、EXT-NG、Disable）
        // ---------------------------------------------------
        public List<int[]> JudgmentAryList { get; set; }

        public ChartData()
        {
            MeasuredValueAryList = new List<double[]>();
            JudgementResultAryList = new List<int[]>();
            AmpStatusAryList = new List<int[]>();
            JudgmentAryList = new List<int[]>();
        }
    }

    /// <summary>
    /// Each bank has a filled flag (_isSetData) and a drawn flag (_isOutput); SetTimeSeries and
    /// AfterDrawData flip them together.
    /// </summary>
    public class ChartDataAccesser : IDisposable
    {
        private bool _disposedValue;

        /// <summary>
        /// Window width, and also the step between window start offsets.
        /// </summary>
        private const int _GRAPH_VALUES_MAX = 100;  // 100点

        private const int _BANK_MAX = 2;

        private bool[] _isOutput { get; set; }

        private bool[] _isSetData { get; set; }

        /// <summary>
        /// Running point number handed from window to window and from one SetTimeSeries call to the
        /// next; only ClearAll and construction set it to 0.
        /// </summary>
        private int _lastPoint { get; set; }

        private List<ChartData>[] _chartDataList { get; set; }
        public ChartDataAccesser()
        {
            _chartDataList = new List<ChartData>[_BANK_MAX];
            // Registers the bank array for WPF collection synchronization under a new lock object;
            // the inner lists are not registered here.
            System.Windows.Data.BindingOperations.EnableCollectionSynchronization(_chartDataList, new object());

            _isOutput = new bool[_BANK_MAX];
            _isSetData = new bool[_BANK_MAX];

            for (int i = 0; i < _BANK_MAX; i++)
            {
                _chartDataList[i] = new List<ChartData>();
                _isOutput[i] = false;
                _isSetData[i] = false;
            }
            _lastPoint = 0;
        }

        /// <summary>
        /// Appends windows without removing older ones from the bank. bankNo must be 0 or 1: -1
        /// from GetBankNoForSetData makes the flag write throw.
        /// </summary>
        public void SetTimeSeries(int bankNo, TimeSeries[] timeSeriesArray, int targetID)
        {
            addCharDataList(bankNo, timeSeriesArray, targetID);
            _isSetData[bankNo] = true;
            _isOutput[bankNo] = false;
        }


        /// <summary>
        /// Any exception is logged and swallowed, for example an empty timeSeriesArray failing at
        /// measuredValueAryList[0]; windows already added stay in the bank.
        /// </summary>
        private void addCharDataList(int bankNo, TimeSeries[] timeSeriesArray, int targetID)
        {
            try
            {
                List<double[]> measuredValueAryList = new List<double[]>();
                List<int[]> judgementResultAryList = new List<int[]>();
                List<int[]> ampStatusAryList = new List<int[]>();
                List<int[]> judgmentAryList = new List<int[]>();

                // 圧電ヘッドの数だけ判定結果を格納する配列セットを取得する
                foreach (TimeSeries timeSeries in timeSeriesArray)
                {
                    double[] measuredValues = timeSeries.MeasuredValueQueue.ToArray();
                    measuredValueAryList.Add(measuredValues);

                    int[] judgementResults = timeSeries.JudgementResultQueue.ToArray();
                    judgementResultAryList.Add(judgementResults);

                    int[] ampStatus = timeSeries.AmpStatusQueue.ToArray();
                    ampStatusAryList.Add(ampStatus);

                    // 配列数を求める
                    int count = judgementResults.Length;

                    // AND演算した結果を判定結果とする共通の配列を作成
                    int[] judgements = new int[count];
                    for (int i = 0; i < count; i++)
                    {
                        // If a head's amp status array is shorter than its judgement results, this
                        // index throws and the catch ends the whole call.
                        judgements[i] = JudgmentResult.GetJudgmentResult(judgementResults[i], ampStatus[i]);
                    }

                    judgmentAryList.Add(judgements);
                }

                #region  圧電ヘッドの数だけリストに追加する。

                // 圧電ヘッドごとの last point を求める
                int chengLength = measuredValueAryList[0].Length;

                // 開始位置
                int loopCounter = 0;

                int lastStartPoint = 0;

                DateTime timeStamp = DateTime.Now;

                // Only the first head's length decides how many windows are made. Example: 250
                // points give offsets 0, 100 and 200, with windows of 100, 100 and 50 points; 0
                // points give no window. Points of a longer head beyond the last window are
                // dropped.
                while (chengLength > lastStartPoint)
                {
                    ++loopCounter;
                    int startPointOffset = lastStartPoint;

                    var chartData = new ChartData();

                    chartData.Counter = loopCounter;
                    chartData.CurrentTargetID = targetID;

                    // グラフ描画用に100点表示する
                    foreach (var mvAry in measuredValueAryList)
                    {
                        // Skip and Take stop at the end of the array, so the last window can be
                        // shorter than 100, or empty for a short head.
                        chartData.MeasuredValueAryList.Add(   // BG : メソッドチェーン
                            mvAry
                            .Skip(startPointOffset)
                            .Take(_GRAPH_VALUES_MAX)
                            .ToArray());
                    }

                    foreach (var jrAry in judgementResultAryList)
                    {
                        chartData.JudgementResultAryList.Add(jrAry
                            .Skip(startPointOffset)
                            .Take(_GRAPH_VALUES_MAX)
                            .ToArray());
                    }

                    foreach (var asAry in ampStatusAryList)
                    {
                        chartData.AmpStatusAryList.Add(asAry
                            .Skip(startPointOffset)
                            .Take(_GRAPH_VALUES_MAX)
                            .ToArray());
                    }

                    foreach (var jmAry in judgmentAryList)
                    {
                        chartData.JudgmentAryList.Add(jmAry
                            .Skip(startPointOffset)
                            .Take(_GRAPH_VALUES_MAX)
                            .ToArray());
                    }

                    // Uses the running number, not startPointOffset, so numbering continues.
                    // Example: a first call of 250 points gives StartPoints 0, 100 and 200 and
                    // ends at 250, so the next call starts at 250.
                    chartData.StartPoint = _lastPoint; // loopCounter == 1 は 0スタート

                    // 描画ポイント分後ろにずらしてインクリメント値を変更する
                    chartData.LastPoint =
                        chartData.StartPoint
                        + chartData.MeasuredValueAryList[0].Length;

                    // グラフ描画用のポイント値作成 100点とする
                    chartData.PointAry = ChartUtil.GetPoints(
                        chartData.StartPoint,   // サンプリングの開始ポイント
                        chartData.LastPoint     // 最後のポイント
                        );

                    chartData.TimeStamp = timeStamp;
                    _chartDataList[bankNo].Add(chartData);
                    // Carries this window's end forward as the start of the next window.
                    _lastPoint = chartData.LastPoint + 0;

                    lastStartPoint += _GRAPH_VALUES_MAX;
                }

                #endregion
            }
            catch (Exception e)
            {
                MiscLibrary.OutputExceptionError(e);
            }
        }

        /// <summary>
        /// Returns the lowest bank not marked filled, or -1 when both banks are filled and not yet
        /// drawn.
        /// </summary>
        public int GetBankNoForSetData()
        {
            int bankNo = -1;

            for (int i = 0; i < _isSetData.Length; i++)
            {
                if (_isSetData[i] == false)
                {
                    bankNo = i;
                    break;
                }
            }

            return bankNo;
        }

        /// <summary>
        /// Returns the lowest bank that is filled and not yet drawn, or -1 when there is none.
        /// </summary>
        public int GetBankNoForDrawChart()
        {
            int bankNo = -1;

            for (int i = 0; i < _isSetData.Length; i++)
            {
                if (_isSetData[i] == true && _isOutput[i] == false)
                {
                    bankNo = i;
                    break;
                }
            }

            return bankNo;
        }

        /// <summary>
        /// Returns the bank's own list, not a copy, so later SetTimeSeries or Clear calls on that
        /// bank change what the caller holds. An out-of-range bankNo such as -1 is logged and gives
        /// an empty list.
        /// </summary>
        public List<ChartData> GetGraphData(int bankNo)
        {
            try
            {
                if (_chartDataList[bankNo] == null)
                {
                    return new List<ChartData>();
                }

                return _chartDataList[bankNo];
            }
            catch (Exception e)
            {
                MiscLibrary.OutputExceptionError(e);
                return new List<ChartData>();
            }

        }

        /// <summary>
        /// The windows stay in the list until Clear or ClearAll; only the flags change. -1 from
        /// GetBankNoForDrawChart is ignored.
        /// </summary>
        public void AfterDrawData(int bankNo)
        {
            if (bankNo == -1)
            {
                return;
            }

            _isOutput[bankNo] = true;
            _isSetData[bankNo] = false;
        }

        // ---------------------------------------------------
        // バンク単位でのクリアメソッド
        // ---------------------------------------------------

        public void Clear(int bankNo)
        {
            // Empties only the windows; the flags and the running point number stay as they are.
            _chartDataList[bankNo].Clear();
        }

        // ---------------------------------------------------
        // 全てのデータをクリアメソッド
        // ---------------------------------------------------

        public void ClearAll()
        {
            // Sets every bank to empty, not filled and not drawn, and restarts point numbering at
            // 0.
            for (int i = 0; i < _chartDataList.Length; i++)
            {
                _chartDataList[i].Clear();
                _isOutput[i] = false;
                _isSetData[i] = false;
            }
            _lastPoint = 0;
        }

        // ---------------------------------------------------
        // リソースの破棄
        // ---------------------------------------------------
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                if (disposing)
                {
                    ClearAll();
                    // After this, any method that indexes _chartDataList throws.
                    _chartDataList = null;
                }
                _disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }
}
