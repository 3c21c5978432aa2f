/*
 * Runs one tab's difference analysis across three charts: measured data, difference data and
 * features. InitViewInfo copies the saved chart settings into view state, including channel,
 * cursors, master path, scale indexes and Y centres. InitPlot reads those scale indexes and Y
 * centres to set axis limits, so it must run after InitViewInfo. It binds the WpfPlot controls
 * once and links the X axes of the measured and difference plots. DrawingGraphProcess runs for
 * each incoming ChartData. It may take criteria from the first chart, resets the charts on start
 * data, stores and redraws the data, then writes the measured, difference and features logs.
 */
using ScottPlot;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using View.Charts.BaseGraph;
using View.Charts.BaseGraphMain;
using View.Charts.GraphLogging;
using View.Common.DataStruct;
using View.Common.Enums;

namespace View.Charts.Differnce.MasterDiffGraph
{
    public class MasterDiffGraphViewModel : BaseGraphViewModel
    {
        /// <summary>
        /// Holds the trigger time of the record with logCount 1. It is used later to timestamp the
        /// placeholder features record written when the second record arrives.
        /// </summary>
        private DateTime _firstDataDateTime;

        public MasterDiffGraphViewModel(int tabNo) : base(tabNo)
        {
            _currentGraphFunction = GraphFunctionType.Difference;
            _measLoggingInfo = new GraphLogging.GraphLogging(GraphLogging.GraphType.EnumGraphType.DifferenceMeasuredLog);
            _diffLoggingInfo = new GraphLogging.GraphLogging(GraphLogging.GraphType.EnumGraphType.ReferenceDiffrenceLog);
            _featuresLoggingInfo = new GraphLogging.GraphLogging(GraphLogging.GraphType.EnumGraphType.DifferenceFeatureLog);
        }

        /// <summary>
        /// グラフ初期設定
        /// </summary>
        public override void InitViewInfo()
        {
            try
            {
                base.InitViewInfo();
                // If no channel matches the saved CHAnalize number, the first channel is used. An
                // empty ChannelList makes First throw, which the catch below logs.
                MeasChannel = this.ChannelList.Where(x => x.ChannelNumber == _analysisChartSettingInfo.CHAnalize).FirstOrDefault()
                    ?? this.ChannelList.First();
                CursorPosition1 = _analysisChartSettingInfo.Cursor1Pos;
                CursorPosition2 = _analysisChartSettingInfo.Cursor2Pos;
                _masterFilePath = _analysisChartSettingInfo.MasterFileName;
                IsDisplayCriteria = _analysisChartSettingInfo.MasterFlag;
                // The settings store the features type as an int, which is cast straight to the
                // enum.
                SelectFeaturesType = (FeaturesType.EnumFeaturesType)_analysisChartSettingInfo.StatisticsType;
                _chartLimits.SetScaleIndex(_analysisChartSettingInfo.MeasuredXScale, _analysisChartSettingInfo.MeasuredYScale);
                _chartLimits.SetDiffScaleIndex(_analysisChartSettingInfo.DifferenceYScale);
                _chartLimits.SetFeatureScaleIndex(_analysisChartSettingInfo.StatisticsXScale, _analysisChartSettingInfo.StatisticsYScale);
                this.MeasuredYCenter = _analysisChartSettingInfo.MeasuredYCenter;
                this.DifferenceYCenter = _analysisChartSettingInfo.DifferenceYCenter;
                this.StatisticsYCenter = _analysisChartSettingInfo.StatisticsYCenter;
                ClearCriteriaData();
                initChartMeas();
                initChartDiff();
                initChartFeatures();
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so any settings applied before the failure
                // stay in place.
                Common.Lib.MiscLibrary.OutputExceptionError(ex);
            }
        }

        /// <summary>
        /// グラフコンポーネント初期設定
        /// </summary>
        /// <param name="plotMeas">WpfPlotグラフコンポーネント</param>
        public void InitPlot(WpfPlot plotMeas, WpfPlot plotDiff, WpfPlot plotFeatures)
        {
            //初期化済みなら処理しない
            if (_isInitGraph) { return; }

            // _isInitGraph is set only after all three plots are configured, so a failed run is
            // repeated in full on the next call.
            try
            {
                _plotMeas = plotMeas;
                _plotDiff = plotDiff;
                _plotFeatures = plotFeatures;

                //判定波形グラフの初期化
                initCommonGraph(_plotMeas);
                var chartScaleXmeas = _chartLimits.GetChartScaleXmeas();
                var chartScaleYmeas = _chartLimits.GetChartScaleYmeas();
                _plotMeas.Plot.SetAxisLimitsX(chartScaleXmeas.Min, chartScaleXmeas.Max, 0);
                _plotMeas.Plot.XAxis.ManualTickSpacing(chartScaleXmeas.TickSpacing);
                // The Y range is centred on the saved centre. For example, a Length of 40 with
                // MeasuredYCenter 10 gives limits of -10 to 30.
                var diff = chartScaleYmeas.Length / 2;
                _plotMeas.Plot.SetAxisLimitsY(MeasuredYCenter - diff, MeasuredYCenter + diff, 0);
                _plotMeas.Plot.YAxis.ManualTickSpacing(chartScaleYmeas.TickSpacing);
                // The measured plot hides its X ticks because it shares the X range with the
                // difference plot, which shows the formatted labels.
                _plotMeas.Plot.XAxis.Ticks(false);
                _plotMeas.Plot.XAxis.Layout(0, 20, 20);
                _plotMeas.Plot.XAxis2.Layout(0, 10, 10);
                _plotMeas.Plot.YAxis.Layout(0, 50, 50);
                _plotMeas.Plot.YAxis2.Layout(0, 10, 10);
                _plotMeas.Plot.YAxis.TickLabelStyle(fontSize: 14);
                _plotMeas.Refresh();

                //音圧レベル誤差グラフの初期化
                initCommonGraph(_plotDiff);
                initCursorLine(_plotDiff, this.CursorPosition1, this.CursorPosition2);

                // The difference plot uses the measured X scale, and so does the tick spacing
                // below, so both plots keep identical X limits.
                var chartScaleXdiff = _chartLimits.GetChartScaleXmeas();
                var chartScaleYdiff = _chartLimits.GetChartScaleYdiff();
                _plotDiff.Plot.SetAxisLimitsX(chartScaleXdiff.Min, chartScaleXdiff.Max, 0);
                _plotDiff.Plot.XAxis.ManualTickSpacing(chartScaleXmeas.TickSpacing);
                _plotDiff.Plot.XAxis.TickLabelFormat(tickFormatterXAxis);
                diff = chartScaleYdiff.Length / 2;
                _plotDiff.Plot.SetAxisLimitsY(DifferenceYCenter - diff, DifferenceYCenter + diff, 0);
                _plotDiff.Plot.YAxis.ManualTickSpacing(chartScaleYdiff.TickSpacing);
                _plotDiff.Plot.XAxis.Layout(0, 20, 20);
                _plotDiff.Plot.XAxis2.Layout(0, 15, 15);
                _plotDiff.Plot.YAxis.Layout(0, 50, 50);
                _plotDiff.Plot.YAxis2.Layout(0, 10, 10);
                _plotDiff.Plot.XAxis.TickLabelStyle(fontSize: 14);
                _plotDiff.Plot.YAxis.TickLabelStyle(fontSize: 14);
                _plotDiff.Refresh();

                // Linking both ways mirrors X panning and zooming and the layout between the
                // plots, while each Y axis stays independent.
                _plotMeas.Configuration.AddLinkedControl(_plotDiff, true, false, true);
                _plotDiff.Configuration.AddLinkedControl(_plotMeas, true, false, true);

                //Featuresグラフの初期化
                initCommonGraph(_plotFeatures);
                var chartScaleXfeatures = _chartLimits.GetChartScaleXfeatures();
                var chartScaleYfeatures = _chartLimits.GetChartScaleYfeatures();
                _plotFeatures.Plot.SetAxisLimitsX(chartScaleXfeatures.Min, chartScaleXfeatures.Max, 0);
                _plotFeatures.Plot.XAxis.TickLabelFormat(tickFormatterXAxis2);
                _plotFeatures.Plot.XAxis.ManualTickSpacing(chartScaleXfeatures.TickSpacing);
                diff = chartScaleYfeatures.Length / 2;
                _plotFeatures.Plot.SetAxisLimitsY(StatisticsYCenter - diff, StatisticsYCenter + diff, 0);
                _plotFeatures.Plot.YAxis.ManualTickSpacing(chartScaleYfeatures.TickSpacing);
                _plotFeatures.Plot.XAxis.Layout(0, 20, 20);
                _plotFeatures.Plot.XAxis2.Layout(0, 15, 15);
                _plotFeatures.Plot.YAxis.Layout(0, 60, 60);
                _plotFeatures.Plot.YAxis2.Layout(0, 10, 10);

                // Draws a horizontal reference line at zero on the features plot.
                _plotFeatures.Plot.AddHorizontalLine(0, COLOR_SCATTER_LINE_CRITERIA, 1, LineStyle.Solid);
                _plotFeatures.Plot.Grid(lineStyle: LineStyle.Dot);
                _plotFeatures.Plot.XAxis.TickLabelStyle(fontSize: 14);
                _plotFeatures.Plot.YAxis.TickLabelStyle(fontSize: 14);
                _plotFeatures.Refresh();

                _isInitGraph = true;
            }
            catch (Exception ex)
            {
                Common.Lib.MiscLibrary.OutputExceptionError(ex);
                // With the flag false, a later InitPlot call runs the whole setup again.
                _isInitGraph = false;
            }
        }

        /// <summary>
        /// 計測データからグラフを描画する
        /// </summary>
        /// <param name="chartData">グラフに表示するデータ</param>
        public override void DrawingGraphProcess(ChartData chartData)
        {
            try
            {
                int logCount = chartData.LoggingCount;

                // With no criteria yet, the arrival of the second record makes the first chart's
                // data the criteria.
                if (_graphDataController.GetCriteria() == null && logCount == 2)
                {
                    setCriteriaDataFromFirstChart();
                }

                //計測グラフ初期化。Configuration１の場合に行う
                if (chartData.IsStartData == true)
                {
                    // Start data clears only the measured and difference charts before the new
                    // data is added. The features chart keeps its points.
                    initChartMeas();
                    initChartDiff();
                }

                //データを更新する
                _graphDataController.AddData(logCount, chartData);
                //計測データグラフの再描画
                drawGraphMeas(logCount);
                //誤差データグラフの再描画
                drawGraphDiff(logCount);

                //ログ登録（計測データ）
                if (_graphDataController.HasCurrentData() == true)
                {
                    DateTime triggerTime = _graphDataController.GetCurrentTriggerTime();
                    // The first record's trigger time is saved so the placeholder features record
                    // can be stamped with it.
                    if (1 == logCount)
                    {
                        _firstDataDateTime = triggerTime;
                    }
                    WriteLogMeasData(logCount, triggerTime, _graphDataController.GetCurrentMeasuredArray(), MeasChannel);
                    WriteLogDiffData(logCount, triggerTime, _graphDataController.GetCurrentDiffArray(), MeasChannel);
                }

                //ログ登録（Features）
                if (chartData.IsOutputFeatured == true && chartData.FeaturedValueAry != null)
                {
                    drawGraphFeatures(logCount, SelectFeaturesType);
                    // The placeholder record is numbered 1, holds five zeros and uses the first
                    // trigger time. It is written only when the features log is still empty as the
                    // second record arrives, so record 2 follows it.
                    if ((logCount == 2 && this._featuresLoggingInfo.LogCount == 0))
                    {
                        //ログ登録があって2回目のデータが来た場合、1回目のデータでログ登録を行う
                        //（1回目のOutput featuresを加味した計算はできないためダミーデータとし、2回目以降は記録開始時刻の値を使う）
                        double[] dummyFeaturedValueAry = new double[5];
                        WriteFeaturesLogData(1, _firstDataDateTime, dummyFeaturedValueAry, MeasChannel);
                    }
                    // Features records use the ChartData timestamp rather than the trigger time
                    // used for the measured and difference logs.
                    WriteFeaturesLogData(logCount, chartData.TimeStamp, chartData.FeaturedValueAry, MeasChannel);
                }
            }
            catch (Exception ex)
            {
                Common.Lib.MiscLibrary.OutputExceptionError(ex);
            }
        }
    }
}
