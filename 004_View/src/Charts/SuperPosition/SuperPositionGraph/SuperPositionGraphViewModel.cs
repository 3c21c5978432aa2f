/*
 * View model for one tab of the superposition analysis; it restores the tab's saved settings,
 * configures three ScottPlot plots and draws incoming chart data into them. InitViewInfo copies
 * the saved chart settings (channel, cursors, master file, feature type, scales, Y centers) into
 * view-model state and resets the charts. InitPlot later receives the plot controls from the
 * view's Loaded handler and reads the scales and Y centers that InitViewInfo set, so the values
 * present at the first successful InitPlot decide the initial axes. DrawingGraphProcess is the
 * per-data entry point: it may seed criteria, stores the data, redraws the measured and judgment
 * plots, and writes the measured and feature logs. Every public method shown catches exceptions
 * and only logs them through MiscLibrary.OutputExceptionError.
 */
namespace View.Charts.SuperPosition.SuperPositionGraph
{
    using System;
    using System.Linq;
    using SJ144_NewSmartPC.Model.ChartSettings;
    using View.Charts.BaseGraph;
    using View.Charts.BaseGraphMain;
    using View.Charts.GraphLogging;
    using View.Common.DataStruct;
    using View.Common.Enums;
    using View.Common.Lib;

    /// <summary>
    /// View model of a SuperPosition graph.
    /// </summary>
    public class SuperPositionGraphViewModel : BaseGraphViewModel
    {
        /// <summary>
        /// Gets or sets the instance.
        /// </summary>
        /// <value>
        /// The instance.
        /// </value>
        public static SuperPositionGraphViewModel Instance { get; private set; }

        /// <summary>
        /// The _judgment result name
        /// </summary>
        private string _judgmentResultName;

        /// <summary>
        /// Gets or sets the name of the judgment result.
        /// </summary>
        /// <value>
        /// The name of the judgment result.
        /// </value>
        public string JudgmentResultName
        {
            get { return _judgmentResultName; }
            set { this.SetProperty(ref _judgmentResultName, value); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SuperPositionGraphViewModel"/> class.
        /// </summary>
        /// <param name="tabId">The tab ID.</param>
        public SuperPositionGraphViewModel(int tabId)
            :
            base(tabId)
        {
            _currentGraphFunction = GraphFunctionType.SuperPosition;
            // Measured waveforms and feature values get separate GraphLogging objects, each under
            // its own graph type.
            _measLoggingInfo = new GraphLogging(GraphType.EnumGraphType.SuperPositionMeasuredLog);
            _featuresLoggingInfo = new GraphLogging(GraphType.EnumGraphType.SuperPositionFeatureLog);
            // Each construction overwrites Instance, so after the page view model builds its tabs
            // it refers to the last tab created.
            Instance = this;
        }

        public override void InitViewInfo()
        {
            try
            {
                base.InitViewInfo();

                // Picks the channel whose number matches the saved CHAnalize and falls back to the
                // first channel if none matches. An empty list makes First throw; the catch logs
                // it, and the settings after this line are not applied.
                this.MeasChannel = this.ChannelList.Where(x => x.ChannelNumber == _analysisChartSettingInfo.CHAnalize).FirstOrDefault() ?? this.ChannelList.First();
                CursorPosition1 = _analysisChartSettingInfo.Cursor1Pos;
                CursorPosition2 = _analysisChartSettingInfo.Cursor2Pos;
                _masterFilePath = _analysisChartSettingInfo.MasterFileName;
                IsDisplayCriteria = _analysisChartSettingInfo.MasterFlag;
                // StatisticsType is stored as an int and cast straight to the enum, so any stored
                // number is accepted as it is.
                SelectFeaturesType = (FeaturesType.EnumFeaturesType)_analysisChartSettingInfo.StatisticsType;

                // 測定波形グラフスケール
                _chartLimits.SetScaleIndex(_analysisChartSettingInfo.MeasuredXScale, _analysisChartSettingInfo.MeasuredYScale);
                // 特徴値グラフスケール
                _chartLimits.SetFeatureScaleIndex(_analysisChartSettingInfo.StatisticsXScale, _analysisChartSettingInfo.StatisticsYScale);

                // InitPlot later centers each plot's Y range on these values.
                MeasuredYCenter = _analysisChartSettingInfo.MeasuredYCenter;    // 測用グラフ用Y方向中心
                DifferenceYCenter = _analysisChartSettingInfo.DifferenceYCenter;    // 差分グラフ用Y方向中心
                StatisticsYCenter = _analysisChartSettingInfo.StatisticsYCenter;    // 特徴値グラフ用Y方向中心

                // Criteria from a previous load are dropped before the three charts are reset.
                ClearCriteriaData();
                initChartMeas();
                initChartJudge();
                initChartFeatures();
            }
            catch (Exception ex)
            {
                MiscLibrary.OutputExceptionError(ex);
            }
        }

        /// <summary>
        /// 判定タブ内容の初期化
        /// </summary>
        /// <param name="startTriggerSettings">解析グラフ設定情報(トリガ設定)</param>
        public void SetJudgeResult(TriggerSettings startTriggerSettings)
        {
            try
            {
                // Pass is the default; only a TriggerCondition of 0 replaces it with the
                // configured TriggerIOType, cast directly to MonitorIO.
                _monitorIO = MonitorIO.EnumMonitorIO.Pass;
                if (startTriggerSettings.TriggerCondition == 0)
                {
                    _monitorIO = (MonitorIO.EnumMonitorIO)startTriggerSettings.TriggerIOType;
                }

                // The page view model calls this again on every ResourceService property change,
                // so the name is fetched again through MonitorIO.GetName.
                this.JudgmentResultName = MonitorIO.GetName(_monitorIO);
            }
            catch (Exception ex)
            {
                MiscLibrary.OutputExceptionError(ex);
            }
        }

        /// <summary>
        /// Initializes the plot.
        /// </summary>
        /// <param name="plotMeas">The plot meases.</param>
        /// <param name="plotJudge">The plot judge.</param>
        /// <param name="plotFeatures">The plot features.</param>
        public void InitPlot(ScottPlot.WpfPlot plotMeas, ScottPlot.WpfPlot plotJudge, ScottPlot.WpfPlot plotFeatures)
        {
            // Initの2回目以降は処理しない
            if (_isInitGraph)
            {
                // _isInitGraph becomes true only after all three plots are configured and is reset
                // to false on an exception, so a failed setup is retried on the next Loaded.
                return;
            }

            try
            {
                _plotMeas = plotMeas;
                _plotJudge = plotJudge;
                _plotFeatures = plotFeatures;

                #region "Meas plot init"

                initCommonGraph(_plotMeas);
                initCursorLine(_plotMeas, CursorPosition1, CursorPosition2);

                // X軸スケール設定(物理値)
                ChartScale chartScaleX = _chartLimits.GetChartScaleXmeas();
                ChartScale chartScaleY = _chartLimits.GetChartScaleYmeas();
                // The last argument of SetAxisLimitsX/Y is the axis index; 0 is the primary axis.
                _plotMeas.Plot.SetAxisLimitsX(chartScaleX.Min, chartScaleX.Max, 0);
                _plotMeas.Plot.XAxis.ManualTickSpacing(chartScaleX.TickSpacing);

                // Y軸スケール設定
                double chYHalfLength = chartScaleY.Length / 2;
                // The Y range is centered on the saved MeasuredYCenter: a center of 2 with a scale
                // Length of 10 gives a half-length of 5 and limits of -3 to 7.
                _plotMeas.Plot.SetAxisLimitsY(MeasuredYCenter - chYHalfLength, MeasuredYCenter + chYHalfLength, 0);
                _plotMeas.Plot.YAxis.ManualTickSpacing(chartScaleY.TickSpacing);

                // 測定グラフレイアウト設定
                _plotMeas.Plot.XAxis.Ticks(false);
                // X tick labels are hidden on the measured plot; the judgment plot uses the same X
                // tick spacing and shows labels through tickFormatterXAxis.
                _plotMeas.Plot.XAxis.Layout(0, 10, 10);
                _plotMeas.Plot.XAxis2.Layout(0, 15, 15);
                // The left axes of all three plots get a fixed size of 60 (equal minimum and
                // maximum in Layout), which keeps the data areas of the linked plots aligned
                // horizontally.
                _plotMeas.Plot.YAxis.Layout(0, 60, 60);
                _plotMeas.Plot.YAxis2.Layout(0, 10, 10);
                _plotMeas.Plot.YAxis.TickLabelStyle(fontSize: 14);

                _plotMeas.Refresh();

                #endregion

                #region "Judge plot init"

                initCommonGraph(_plotJudge);
                ChartScale chYscaleJudge = _chartLimits.GetChartScaleYjudge();
                // The judgment plot takes its Y range from its own fixed scale rather than from a
                // saved center.
                _plotJudge.Plot.SetAxisLimitsY(chYscaleJudge.Min, chYscaleJudge.Max, 0);
                _plotJudge.Plot.XAxis.ManualTickSpacing(chartScaleX.TickSpacing);
                _plotJudge.Plot.XAxis.TickLabelFormat(tickFormatterXAxis);
                _plotJudge.Plot.XAxis.Layout(0, 20, 20);
                _plotJudge.Plot.XAxis2.Layout(0, 10, 10);
                _plotJudge.Plot.YAxis.Layout(0, 60, 60);
                _plotJudge.Plot.YAxis2.Layout(0, 0, 0);
                _plotJudge.Plot.YAxis.Grid(false);
                _plotJudge.Plot.YAxis.Ticks(false);
                _plotJudge.Plot.XAxis.TickLabelStyle(fontSize: 14);
                _plotJudge.Refresh();

                // 両プロット連動設定（横方向のみ）
                _plotMeas.Configuration.AddLinkedControl(_plotJudge, true, false, true);
                _plotJudge.Configuration.AddLinkedControl(_plotMeas, true, false, true);

                #endregion

                #region "Features plot init"

                initCommonGraph(_plotFeatures);
                // X軸スケール設定(物理値)
                ChartScale chartFeatureXscale = _chartLimits.GetChartScaleXfeatures();
                ChartScale chartFeatureYscale = _chartLimits.GetChartScaleYfeatures();
                _plotFeatures.Plot.SetAxisLimitsX(chartFeatureXscale.Min, chartFeatureXscale.Max, 0);
                _plotFeatures.Plot.XAxis.TickLabelFormat(tickFormatterXAxis2);
                _plotFeatures.Plot.XAxis.ManualTickSpacing(chartFeatureXscale.TickSpacing);

                // Y軸スケール設定
                chYHalfLength = chartFeatureYscale.Length / 2;
                // Same centering as the measured plot, now around StatisticsYCenter with the
                // feature Y scale's half-length.
                _plotFeatures.Plot.SetAxisLimitsY(StatisticsYCenter - chYHalfLength, StatisticsYCenter + chYHalfLength, 0);
                _plotFeatures.Plot.YAxis.ManualTickSpacing(chartFeatureYscale.TickSpacing);

                // 特徴値グラフレイアウト設定
                _plotFeatures.Plot.XAxis.Layout(0, 20, 20);
                _plotFeatures.Plot.XAxis2.Layout(0, 15, 15);
                _plotFeatures.Plot.YAxis.Layout(0, 60, 60);
                _plotFeatures.Plot.YAxis2.Layout(0, 10, 10);
                // Reference line at y = 0, drawn in the criteria line colour.
                _plotFeatures.Plot.AddHorizontalLine(0, COLOR_SCATTER_LINE_CRITERIA, 1, ScottPlot.LineStyle.Solid);
                _plotFeatures.Plot.Grid(lineStyle: ScottPlot.LineStyle.Dot);
                _plotFeatures.Plot.XAxis.TickLabelStyle(fontSize: 14);
                _plotFeatures.Plot.YAxis.TickLabelStyle(fontSize: 14);

                _plotFeatures.Refresh();

                _isInitGraph = true;

                #endregion
            }
            catch (Exception ex)
            {
                MiscLibrary.OutputExceptionError(ex);
                _isInitGraph = false;
            }
        }

        /// <summary>
        /// チャート描画性処理
        /// </summary>
        /// <param name="chartData">ChartData class in BaseGraphViewModel.cs</param>
        public override void DrawingGraphProcess(ChartData chartData)
        {
            try
            {
                int countLog = chartData.LoggingCount;
                // With no criteria yet, the arrival of the second logged chart builds criteria
                // from the first one. This runs before AddData, so at counts 1 and 2 only the
                // count-2 call seeds them.
                if(this._graphDataController.GetCriteria() == null && countLog == 2) {
                    setCriteriaDataFromFirstChart();
                }
                // Start-of-run data resets the measured and judgment charts before the new data is
                // added; the features chart is not reset here.
                if (chartData.IsStartData)
                {
                    initChartMeas();
                    initChartJudge();
                }
                // AddData must come before the draw and log calls below, which read the
                // controller's current data.
                this._graphDataController.AddData(countLog, chartData);

                // 測定波形の設定と描画
                this.drawGraphMeas(countLog);

                // 判定枠の設定と描画
                this.drawGraphJudge();

                // ログデータ
                if (_graphDataController.HasCurrentData())
                {
                    // Measured data is logged only when the controller holds current data, using
                    // its trigger time and measured array for MeasChannel.
                    WriteLogMeasData(countLog, _graphDataController.GetCurrentTriggerTime(), _graphDataController.GetCurrentMeasuredArray(), MeasChannel);
                }

                // 特徴値の設定と描画
                if (chartData.IsOutputFeatured && chartData.FeaturedValueAry != null)
                {
                    // Features are drawn and logged only when the data is flagged as featured and
                    // carries a non-null array; the feature log uses chartData.TimeStamp rather
                    // than the trigger time.
                    this.drawGraphFeatures(countLog, this.SelectFeaturesType);

                    // ログデータ　.特徴値ログ項目に変換が必要のため
                    WriteFeaturesLogData(countLog, chartData.TimeStamp, chartData.FeaturedValueAry, MeasChannel);
                }
            }
            catch (Exception ex)
            {
                MiscLibrary.OutputExceptionError(ex);
            }
        }
    }
}
