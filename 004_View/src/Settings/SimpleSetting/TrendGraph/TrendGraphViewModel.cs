/*
 * Drives a screen with two linked ScottPlot charts for one amp channel. The upper chart is a trend
 * of measured values with draggable guide cursors and High/Low threshold lines; the lower chart is
 * a strip that shows judgment states as colored rows. InitViewInfo must run before InitPlot,
 * because it loads the stored TrendSettings, sets the scale and creates the TrendGraphData buffer
 * that InitPlot clears. While measuring, StartDrawingGraph turns rendering on, each
 * DrawingGraphProcess call appends a ChartData batch to that buffer and redraws both plots, and
 * StopDrawingGraph redraws the whole buffer with its origin shifted. The threshold, sampling and
 * averaging values on screen are compared with the selected amp's settings to show warning icons,
 * and commands read those settings from the amp or write the screen values back over the
 * connector.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows;
using View.Charts.BaseGraph;
using View.Common.BaseClass;
using View.Common.DataStruct;
using View.Common.Dialogs.CursorInput;
using View.Common.Enums;
using static View.Common.Enums.AverageRate;
using static View.Common.Enums.ErrorType;
using static View.Common.Enums.JudgmentResult;
using static View.Common.Enums.SamplingRate;
using View.Common.Lib;
using View.Main.Lib;
using View.Properties;
using View.Settings.SimpleSetting.SimpleSettingMain;
using ScottPlot;
using ScottPlot.Plottable;
using SJ144_NewSmartPC.Model.AMP;
using SJ144_NewSmartPC.Model.ChartSettings;
using ChartData = View.Settings.SimpleSetting.SimpleSettingMain.ChartData;

namespace View.Settings.SimpleSetting.TrendGraph
{
    /// <summary>
    /// 画面表示用ViewModelのクラス
    /// </summary>
    public partial class TrendGraphViewModel : ViewModelBase , IDisposable
    {
        /// <summary>(≒)計測中 ： trueの場合、計測操作中を想定</summary>
        private bool _isDrawing = false;
        /// <summary>常時軸自動調整 ： trueで自動調整</summary>
        private bool _isAutoAdjustYaxis;
        /// <summary>ガイドライン ： trueで表示</summary>
        private bool _isGuideSetting = false;
        /// <summary>(グラフ操作（ガイドラインやしきい値のドラツグ）を伴わない)ガイドラインカーソル1の位置変更 </summary>
        private double _cursorPosition1;
        /// <summary>(グラフ操作（ガイドラインやしきい値のドラツグ）を伴わない)ガイドラインカーソル2の位置変更 </summary>
        private double _cursorPosition2;
        /// <summary>ガイドラインカーソル幅 差分 </summary>
        private double _cursorGap;
        /// <summary>判定しきい値 TH High </summary>
        private double _thresholdHigh;
        /// <summary>判定しきい値 TH Low </summary>
        private double _thresholdLow;
        /// <summary>サンプリング周期リスト</summary>
        private SortedDictionary<EnumSamplingRate, string> _samplingRateList;
        /// <summary>サンプリング周期 選択アイテム </summary>
        private EnumSamplingRate _selectSamplingRate;
        /// <summary>アベレージ回数リスト</summary>
        private SortedDictionary<EnumAverageRate, string> _averageRateList;
        /// <summary>アベレージ回数 選択アイテム</summary>
        private EnumAverageRate _selectAverageRate;
        /// <summary>WarningIcon表示</summary>
        public Visibility[] _warningIconVisiblityArray;
        /// <summary>AMP情報 </summary>
        private AMP _ampInfo;
        /// <summary>グラフの表示中心座標（垂直） </summary>
        private double _graphCenterY;

        /// <summary>
        /// Set only through IsOnline, which ConnectdChangedEventReached drives from connector
        /// events; until the first event it stays false, so IsCanSetting is false too.
        /// </summary>
        private bool _IsOnline;

        /// <summary>描画実行中フラグ</summary>
        private bool _doRendering;

        private static readonly string CURSOR_NUMBER_1_TEXT = CURSOR_NUMBER_1;
        private const string CURSOR_NUMBER_1 = "1";
        private const string CURSOR_NUMBER_2 = "2";
        private const string CURSOR_IDX_HIGH = "H";
        private const string CURSOR_IDX_LOW = "L";
        private const string CURSOR_IDX_CENTER_POINT = "C";

        /// <summary>
        /// Command parameters that ShowCursorInput accepts; showCursorInput ignores any other
        /// string. The cursor numbers open the guide cursor dialog, H and L open the threshold
        /// dialog, and C opens the dialog for the vertical center of the trend plot.
        /// </summary>
        private static readonly string[] CURSOR_INPUT_LIST = new string[] { CURSOR_NUMBER_1, CURSOR_NUMBER_2, CURSOR_IDX_HIGH, CURSOR_IDX_LOW, CURSOR_IDX_CENTER_POINT };
        /// <summary>
        /// Trend values at or above this are left out when drawGraphTrend finds the top of the auto
        /// Y range; the bottom of that range still uses every value.
        /// </summary>
        private static readonly double ERROR_VALUE = 21474.83646;
        private static readonly double HEIGHT_RANGE_MIN = 0.0125;
        private static readonly double HEIGHT_SHOW_SPACE = 1.2;
        /// <summary>
        /// With 0.0125 and 1.2 this is 0.015: the half-height the auto Y range uses around the
        /// center whenever no value lies more than 0.0125 from it.
        /// </summary>
        private static readonly double HEIGHT_MINIMUM = HEIGHT_RANGE_MIN * HEIGHT_SHOW_SPACE;
        /// <summary>
        /// Equal to the number of SettingTarget members; it sizes the warning icon array, whose
        /// slots are indexed by SettingTarget.
        /// </summary>
        private static readonly int SETTING_TARGET_NUM = 4;
        /// <summary>
        /// Row heights on the judgment plot for High, Pass, Low and Timing, in that order;
        /// SetJudgementCulture pairs entry k with JUDG_COLORS[k], and initPlotJudg uses all four as
        /// tick positions.
        /// </summary>
        private static readonly double[] JUDG_POSITIONS_Y = new double[] { 7.5, 5.5, 3.5, 1.5 };
        private static readonly Color[] JUDG_COLORS = new Color[] { Color.Orange, Color.Green, Color.Orange, Color.White };
        private static readonly Color COLOR_CHART_FIGUR_EBACKGROUND = ColorTranslator.FromHtml("#FF585A5C");
        private static readonly Color COLOR_CHART_BACKGROUND = ColorTranslator.FromHtml("#262729");
        private static readonly Color COLOR_CHART_GRID = ColorTranslator.FromHtml("#505053");
        private static readonly Color COLOR_CHART_TICKLABEL = ColorTranslator.FromHtml("#E3E4E6");
        private static readonly Color COLOR_CURSOR_LINE = ColorTranslator.FromHtml("#E3E4E6");
        private static readonly Color COLOR_CURSOR_LABEL = ColorTranslator.FromHtml("#AAAFB7");
        private static readonly Color COLOR_THRESHOLD_LINE = ColorTranslator.FromHtml("#83DEFC");
        private static readonly Color COLOR_THRESHOLD_LABEL = ColorTranslator.FromHtml("#1C8FB5");
        private static readonly Color COLOR_SCATTER_LINE_TREND = ColorTranslator.FromHtml("#F2BB4B");
        private static readonly float COLOR_SIZE_JUDG = 3.5f;
        /// <summary>
        /// Drag limits of both threshold lines, and also the range the threshold input dialog
        /// offers.
        /// </summary>
        private static readonly double THRESHHOLD_MAX = 9999.999;
        private static readonly double THRESHHOLD_MIN = -9999.999;
        /// <summary>
        /// Range the input dialog offers for the vertical center of the trend plot.
        /// </summary>
        private static readonly double Y_CENTERPOS_MIN = -999.999;
        private static readonly double Y_CENTERPOS_MAX = 999.999;
        /// <summary>
        /// These index _chartJudgmentList and the per-state flag arrays in drawGraphJudge; they are
        /// correct only because SetJudgementCulture adds High, Pass, Low and Timing in exactly this
        /// order.
        /// </summary>
        private static readonly int JUDGEINDEX_HIGH = 0;
        private static readonly int JUDGEINDEX_PASS = 1;
        private static readonly int JUDGEINDEX_LOW = 2;
        private static readonly int JUDGEINDEX_TIMING = 3;
        private static readonly int JUDGELIST_SIZE = 4;

        /// <summary>設定対象</summary>
        private enum SettingTarget : int
        {
            /// <summary>
            /// Each value is the slot of its warning icon in the array that checkSettingValue
            /// builds.
            /// </summary>
            TH_High = 0,
            TH_Low = 1,
            Sampling = 2,
            Average = 3,
        }

        /// <summary> グラフ用のPlot </summary>
        private WpfPlot _plotTrend { get; set; }

        /// <summary> 判定用グラフ </summary>
        private WpfPlot _plotJudge { get; set; }

        /// <summary> ガイドラインカーソル線 1 </summary>
        private HLine _cursor1Line { get; set; }

        /// <summary> ガイドラインカーソル線 2 </summary>
        private HLine _cursor2Line { get; set; }

        /// <summary> しきい値線 High </summary>
        private HLine _thresholdHighLine { get; set; }

        /// <summary> しきい値線 Low </summary>
        private HLine _thresholdLowLine { get; set; }

        /// <summary> 判定情報 </summary>
        private List<ChartJudgment> _chartJudgmentList { get; set; }

        /// <summary> Plotサイズ情報</summary>
        private ChartLimits _chartLimits { get; set; } = null;

        /// <summary> 横軸grid制御領域</summary>
        private AxisLimits _axisLimitTrend { get; set; }

        /// <summary>Y軸自動調整時の下限値</summary>
        private double _autoYaxisValueMin { get; set; }

        /// <summary>Y軸自動調整時の上限値</summary>
        private double _autoYaxisValueMax { get; set; }

        /// <summary>グラフ表示中 ： trueの場合、計測操作中を想定</summary>
        public bool IsDrawing
        {
            get { return _isDrawing; }
            set
            {
                // A true value locks sideways scrolling of the trend plot and vertical movement of
                // the judgment plot; changeGraphScrollLock skips any plot that InitPlot has not
                // set yet.
                _isDrawing = value;
                changeGraphScrollLock(value);
                NotifyPropertyChanged("IsDrawing");
                // IsCanSetting is derived from this flag, so bindings to it are told to read it
                // again.
                NotifyPropertyChanged("IsCanSetting");
            }
        }

        /// <summary>常時軸自動調整 ： trueで自動調整</summary>
        public bool IsAutoAdjustYaxis
        {
            get { return _isAutoAdjustYaxis; }
            set
            {
                _isAutoAdjustYaxis = value;
                NotifyPropertyChanged("IsAutoAdjustYaxis");
            }
        }

        /// <summary>ガイドライン ： trueで表示</summary>
        public bool IsGuideSetting
        {
            get { return _isGuideSetting; }
            set
            {
                _isGuideSetting = value;
                NotifyPropertyChanged("IsGuideSetting");
                // The constructor creates the lines, so this runs before InitPlot too; once the
                // plot exists drawCursorLine puts the lines on it or takes them off.
                _cursor1Line.IsVisible = value;
                _cursor2Line.IsVisible = value;
                drawCursorLine();
                if (_plotTrend != null)
                {
                    _plotTrend.Refresh();
                }
            }
        }
 
        /// <summary>ガイドラインカーソル1の位置変更 </summary>
        public double CursorPosition1
        {
            get { return _cursorPosition1; }
            set
            {
                // Assigning the same value does nothing, so CursorGap is only recomputed on a real
                // move, and the clamped write-back in drawCursorLine has no effect when the cursor
                // is already in range.
                if (_cursorPosition1 != value)
                {
                    _cursorPosition1 = value;
                    NotifyPropertyChanged("CursorPosition1");
                    setCursorGap();
                }
            }
        }

        /// <summary>ガイドラインカーソル2の位置変更 </summary>
        public double CursorPosition2
        {
            get { return _cursorPosition2; }
            set
            {
                if (_cursorPosition2 != value)
                {
                    _cursorPosition2 = value;
                    NotifyPropertyChanged("CursorPosition2");
                    setCursorGap();
                }
            }
        }

        /// <summary>ガイドラインカーソル幅 差分 </summary>
        public double CursorGap
        {
            get
            {
                return _cursorGap;
            }
            private set
            {
                // The setter is private because the gap is only derived, in setCursorGap, from the
                // two cursor positions.
                SetProperty(ref _cursorGap, value);
            }
        }

        /// <summary>判定しきい値 TH High </summary>
        public double ThresholdHigh
        {
            get
            {
                return _thresholdHigh;
            }
            set
            {
                SetProperty(ref _thresholdHigh, value);
                // checkSettingValue runs after the new value is stored, so the warning icon
                // compares the new value with the amp; it returns early while AmpInfo is null.
                checkSettingValue();
            }
        }

        /// <summary>判定しきい値 TH Low </summary>
        public double ThresholdLow
        {
            get
            {
                return _thresholdLow;
            }
            set
            {
                SetProperty(ref _thresholdLow, value);
                checkSettingValue();
            }
        }

        /// <summary>サンプリング周期リスト</summary>
        public SortedDictionary<EnumSamplingRate, string> SamplingRateList
        {
            get
            {
                return _samplingRateList;
            }
            set
            {
                SetProperty(ref _samplingRateList, value);
            }
        }

        /// <summary>サンプリング周期 選択アイテム </summary>
        public EnumSamplingRate SelectSamplingRate
        {
            get
            {
                return _selectSamplingRate;
            }
            set
            {
                SetProperty(ref _selectSamplingRate, value);
                // As with the thresholds, the selected enum's integer value is then compared with
                // the amp's stored measurement interval.
                checkSettingValue();
            }
        }

        /// <summary>アベレージ回数リスト</summary>
        public SortedDictionary<EnumAverageRate, string> AverageRateList
        {
            get
            {
                return _averageRateList;
            }
            set
            {
                SetProperty(ref _averageRateList, value);
            }
        }

        /// <summary>アベレージ回数 選択アイテム</summary>
        public EnumAverageRate SelectAverageRate
        {
            get
            {
                return _selectAverageRate;
            }
            set
            {
                SetProperty(ref _selectAverageRate, value);
                checkSettingValue();
            }
        }

        /// <summary>WarningIcon表示</summary>
        public Visibility[] WarningIconVisibility
        {
            get { return _warningIconVisiblityArray; }
            set
            {
                // checkSettingValue assigns a new array each time; changing one element in place
                // would not raise this notification.
                _warningIconVisiblityArray = value;
                RaisePropertyChanged("WarningIconVisibility");
            }
        }

        /// <summary>AMP情報 </summary>
        public AMP AmpInfo
        {
            get
            {
                return _ampInfo;
            }
            set
            {
                SetProperty(ref _ampInfo, value);
            }
        }

        /// <summary>対象センサ番号(１～）</summary>
        public int ChannelNumber { get; set; }

        /// <summary>グラフの表示中心座標（水平） </summary>
        public double GraphCenterX { get; private set; }

        /// <summary>グラフの表示中心座標（垂直） </summary>
        public double GraphCenterY
        {
            get { return _graphCenterY; }
            set
            {
                // There is no equality check, so every assignment raises the notification. Setting
                // this does not move the axis; callers follow it with redrawPlotScaleYAxis where
                // the plot must follow.
                _graphCenterY = value;
                RaisePropertyChanged("GraphCenterY");
            }
        }

        /// <summary>接続有無フラグ</summary>
        public bool IsOnline
        {
            get
            {
                return _IsOnline;
            }
            private set
            {
                _IsOnline = value;
                NotifyPropertyChanged("IsOnline");
                NotifyPropertyChanged("IsCanSetting");
            }
        }

        public bool IsCanSetting
        {
            // True only when the connector reports both online mode and a connection and no
            // measurement is being drawn; through isCanShowCursorInput it gates only the threshold
            // input entries.
            get { return IsOnline && !IsDrawing; }
        }

        /// <summary>初期化フラグ(基底で制御) </summary>
        private protected bool _isInitGraph { get; set; }

        /// <summary> 描画用のトレンドデータ</summary>
        private TrendSettings _trendSettings { get; set; } = null;

        /// <summary>描画目標のPointsMax</summary>
        private double _graphPointMax { get; set; }

        /// <summary>描画対象のグラフ情報 </summary>
        private TrendGraphData _trendGraphData { get; set; } = null;

        #region "------ Command ------"

        private DelegateCommand<string> _showCursorInput;
        public DelegateCommand<string> ShowCursorInput
        {
            get
            {
                if (_showCursorInput == null)
                {
                    // The parameter is one of the CURSOR_INPUT_LIST strings; the can-execute check
                    // disables only the H and L entries while settings can't be changed.
                    _showCursorInput = new DelegateCommand<string>(option => showCursorInput((string)option), option => isCanShowCursorInput((string)option));
                }
                return _showCursorInput;
            }
        }
        private DelegateCommand _sendSetting;

        public DelegateCommand SendSetting
        {
            get
            {
                if (_sendSetting == null)
                {
                    // Send and read both need a live connection and no drawing in progress; their
                    // checks are identical.
                    _sendSetting = new DelegateCommand(execSendSetting, isCanSendSetting);
                }
                return _sendSetting;
            }
        }
        private DelegateCommand _readSetting;

        public DelegateCommand ReadSetting
        {
            get
            {
                if (_readSetting == null)
                {
                    _readSetting = new DelegateCommand(execReadSetting, isCanReadSetting);
                }
                return _readSetting;
            }
        }
        private DelegateCommand _zoomInYaxis;

        public DelegateCommand ZoomInYaxis
        {
            get
            {
                if (_zoomInYaxis == null)
                {
                    // All four zoom commands share isCanZoom, which always returns true, so
                    // zooming is never disabled.
                    _zoomInYaxis = new DelegateCommand(zoomInYaxis, isCanZoom);
                }
                return _zoomInYaxis;
            }
        }
        private DelegateCommand _zoomOutYaxis;

        public DelegateCommand ZoomOutYaxis
        {
            get
            {
                if (_zoomOutYaxis == null)
                {
                    _zoomOutYaxis = new DelegateCommand(zoomOutYaxis, isCanZoom);
                }
                return _zoomOutYaxis;
            }
        }
        private DelegateCommand _zoomInXaxis;

        public DelegateCommand ZoomInXaxis
        {
            get
            {
                if (_zoomInXaxis == null)
                {
                    _zoomInXaxis = new DelegateCommand(zoomInXaxis, isCanZoom);
                }
                return _zoomInXaxis;
            }
        }
        private DelegateCommand _zoomOutXaxis;

        public DelegateCommand ZoomOutXaxis
        {
            get
            {
                if (_zoomOutXaxis == null)
                {
                    _zoomOutXaxis = new DelegateCommand(zoomOutXaxis, isCanZoom);
                }
                return _zoomOutXaxis;
            }
        }
        #endregion

        #region "------ イベント ------"

        /// <summary>
        /// 言語切り替え時の再描画イベント
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void ResourceService_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                // A language change rebuilds the judgment rows and their labels, but only after
                // InitPlot has given this object the judgment plot.
                if (_plotJudge != null)
                {
                    initPlotJudg();
                    _plotJudge.Refresh();
                }
            }
            catch (Exception ex)
            {
                MiscLibrary.OutputExceptionError(ex);
            }
        }

        /// <summary>
        /// 判定情報の言語切り替え対応
        /// </summary>
        private void SetJudgementCulture()
        {
            // The list is rebuilt from scratch on every call, so it always holds four entries in
            // High, Pass, Low, Timing order, which the JUDGEINDEX constants and drawGraphJudge
            // depend on.
            _chartJudgmentList.Clear();
            _chartJudgmentList.Add(new ChartJudgment(EnumJudgmentResult.High, JUDG_POSITIONS_Y[0], JUDG_COLORS[0]));
            _chartJudgmentList.Add(new ChartJudgment(EnumJudgmentResult.Pass, JUDG_POSITIONS_Y[1], JUDG_COLORS[1]));
            _chartJudgmentList.Add(new ChartJudgment(EnumJudgmentResult.Low, JUDG_POSITIONS_Y[2], JUDG_COLORS[2]));
            _chartJudgmentList.Add(new ChartJudgment(EnumJudgmentResult.Timing, JUDG_POSITIONS_Y[3], JUDG_COLORS[3]));

        }

        private void ConnectdChangedEventReached(object sender, ConnectStatusChangeEventArg e)
        {
            // Online needs both online mode and a live connection; if either is false, threshold
            // editing is disabled through IsCanSetting.
            IsOnline = (e.OnlineMode && e.Connected);
        }

        #endregion


        /// <summary>
        /// Creates the scale, the judgement rows and the four lines (so their positions can be set
        /// before the plots exist), fills the sampling and averaging lists and subscribes the
        /// language and connection events that Dispose unsubscribes.
        /// </summary>
        public TrendGraphViewModel()
        {
            // The four lines exist before any plot, so setters and setSettingValues can write
            // their Y values early; drawCursorLine and drawThresholdLine later replace them with
            // lines created on the plot.
            _chartLimits = new ChartLimits();
            _chartJudgmentList = new List<ChartJudgment>();
            _cursor1Line = new HLine();
            _cursor2Line = new HLine();
            _thresholdHighLine = new HLine();
            _thresholdLowLine = new HLine();
            // Four Hidden entries, one per SettingTarget, so no warning shows until
            // checkSettingValue has an amp to compare with.
            _warningIconVisiblityArray = Enumerable.Repeat(Visibility.Hidden, SETTING_TARGET_NUM).ToArray();

            SamplingRateList = new SortedDictionary<EnumSamplingRate, string>();
            // A SortedDictionary keeps entries in enum key order; each label comes from
            // SamplingRate.GetName, and the averaging list below is built the same way.
            foreach (EnumSamplingRate item in Enum.GetValues(typeof(EnumSamplingRate)))
            {
                SamplingRateList.Add(item, SamplingRate.GetName(item));
            }
            AverageRateList = new SortedDictionary<EnumAverageRate, string>();
            foreach (EnumAverageRate item in Enum.GetValues(typeof(EnumAverageRate)))
            {
                AverageRateList.Add(item, AverageRate.GetName(item));
            }

            // Dispose removes both handlers; until then the static ResourceService and the
            // connector hold references back to this view model.
            ResourceService.Current.PropertyChanged += ResourceService_PropertyChanged;
            if (App.Connector != null)
            {
                App.Connector.ConnectedChanged += ConnectdChangedEventReached;
            }
        }

        /// <summary>
        /// Shows the warning icon of each setting whose screen value differs from the amp's: the
        /// threshold of the active bank (shown value x 100000), sampling and averaging.
        /// </summary>
        private void checkSettingValue()
        {
            // Before SetAmpInfo has found an amp there is nothing to compare with, and the icon
            // array keeps its previous contents.
            if (AmpInfo == null)
            {
                return;
            }
            int bankNo = AmpInfo.ShortcutSettingObj.BankNo;
            Visibility[] visibility = new Visibility[SETTING_TARGET_NUM];
            // Thresholds are shown as decimals, and the amp's values are scaled by 100000. A shown
            // ThresholdHigh of 1.23456 rounds to 123456; if the active bank's HighTH is 123456 the
            // icon is hidden, otherwise it is visible.
            visibility[(int)SettingTarget.TH_High] = isVisibilityHidden(Math.Round(ThresholdHigh * 100000) == AmpInfo.BankSettingObj[bankNo].HighTH);
            visibility[(int)SettingTarget.TH_Low] = isVisibilityHidden(Math.Round(ThresholdLow * 100000) == AmpInfo.BankSettingObj[bankNo].LowTH);
            // Sampling and averaging compare the selected enum's underlying integer directly with
            // the amp's stored value.
            visibility[(int)SettingTarget.Sampling] = isVisibilityHidden((int)SelectSamplingRate == AmpInfo.BasicSettingObj.MeasurementInterval);
            visibility[(int)SettingTarget.Average] = isVisibilityHidden((int)SelectAverageRate == AmpInfo.MeasurementSettingObj.AverageTimes);
            WarningIconVisibility = visibility;
        }

        /// <summary>初期設定</summary>
        /// <param name="trendSettings">トレンドグラフ設定値</param>
        public void InitViewInfo(TrendSettings trendSettings)
        {
            // The previous buffer is disposed first; a new one, sized for the new scale, replaces
            // it at the end of this method.
            if (_trendGraphData != null)
            {
                _trendGraphData.Dispose();
            }

            _trendGraphData = null;

            // This must be stored before SetAmpInfo below, because its setSettingValues returns
            // early while _trendSettings is null.
            _trendSettings = trendSettings;

            IsAutoAdjustYaxis = _trendSettings.YAutoScale;
            // The positions assigned next update only the properties; the cursor lines are moved
            // to them later, in setSettingValues, which SetAmpInfo calls.
            IsGuideSetting = _trendSettings.CursorGuide;
            CursorPosition1 = _trendSettings.Cursor1Pos;
            CursorPosition2 = _trendSettings.Cursor2Pos;

            ChannelNumber = _trendSettings.CHDisplay;
            GraphCenterY = _trendSettings.YCenter;
            // Loads the amp for this channel and copies its thresholds, sampling and averaging
            // into both _trendSettings and the bound properties.
            SetAmpInfo(ChannelNumber);

            // _chartLimits must already exist here; the constructor creates it.
            _chartLimits.SetScaleIndex(_trendSettings.XScale, _trendSettings.YScale);

            // The buffer capacity is the scale's maximum point count, so the scale index has to be
            // set first.
            _graphPointMax = _chartLimits.GetMaxPoint();
            _trendGraphData = new TrendGraphData((int)_graphPointMax);
        }

        /// <summary>
        /// グラフ設定値の更新
        /// </summary>
        public void UpdateTrendSettings()
        {
            if (_trendSettings != null)
            {
                _trendSettings.CHDisplay = ChannelNumber;
                // XUnit is always written as 0; the scales are written as the values _chartLimits
                // reports now, so zoom steps made here are what InitViewInfo passes to
                // SetScaleIndex next time.
                _trendSettings.XUnit = 0;
                _trendSettings.YAutoScale = IsAutoAdjustYaxis;
                _trendSettings.CursorGuide = IsGuideSetting;
                _trendSettings.Cursor1Pos = CursorPosition1;
                _trendSettings.Cursor2Pos = CursorPosition2;
                _trendSettings.XScale = _chartLimits.GetScaleX();
                _trendSettings.YScale = _chartLimits.GetScaleY();
                _trendSettings.YCenter = _graphCenterY;
            }
        }

        /// <summary>
        /// AMP情報の更新
        /// </summary>
        /// <param name="channelNumber">選択したChannel</param>
        public void SetAmpInfo(int channelNumber)
        {
            // Channel numbers start at 1; zero or a negative number is ignored and leaves both
            // AmpInfo and ChannelNumber unchanged.
            if (channelNumber < 1)
            {
                return;
            }
            App.logger.Info($"Select CH-{channelNumber}");
            try
            {
                // Channel N maps to AMPUnit[N-1]. If the lookup or copy throws, the exception is
                // logged, and ChannelNumber is still set below.
                AmpInfo = App.MTool.SensorNWUSetting.AMPUnit[channelNumber - 1];
                setSettingValues();
            }
            catch (Exception ex)
            {
                MiscLibrary.OutputExceptionError(ex);
            }
            ChannelNumber = channelNumber;
        }

        #region "--- Graph操作 ---"

        /// <summary>
        /// Plot初期化
        /// </summary>
        /// <param name="plotTrend">トレンドグラフのPlot</param>
        /// <param name="plotJudg">ジャッジグラフのPlot</param>
        public void InitPlot(WpfPlot plotTrend, WpfPlot plotJudg)
        {
            // Setup runs once: later calls return at once while _isInitGraph is true, and a
            // failure resets it so another call can retry. InitViewInfo must already have run,
            // because _trendGraphData and _trendSettings are used here.
            if (_isInitGraph)
            {
                return;
            }
            try
            {
                _trendGraphData.Clear();
                _plotTrend = null;
                _plotJudge = null;

                _plotTrend = plotTrend;
                _plotJudge = plotJudg;
                initCommonGraph(_plotTrend);
                // The lines are drawn before the axis limits are set; drawCursorLine clamps the
                // cursors to the Y max scale, not to the limits set here.
                drawCursorLine();
                drawThresholdLine();

                ChartScale chartScaleX = _chartLimits.GetChartScaleXmeas();
                ChartScale chartScaleY = _chartLimits.GetChartScaleYmeas();

                _plotTrend.Plot.SetAxisLimitsX(chartScaleX.Min, chartScaleX.Max);
                _plotTrend.Plot.XAxis.ManualTickSpacing(chartScaleX.TickSpacing);
                _plotTrend.Plot.SetAxisLimitsY(chartScaleY.Min, chartScaleY.Max);
                _plotTrend.Plot.YAxis.ManualTickSpacing(chartScaleY.TickSpacing);

                // The trend plot hides its X tick labels; the judgment plot below it shows the
                // shared time axis instead.
                _plotTrend.Plot.XAxis.Ticks(false);
                _plotTrend.Plot.XAxis.Layout(0, 10, 10);
                _plotTrend.Plot.XAxis2.Layout(0, 10, 10);
                // Both plots get the same fixed left and right axis sizes of 80 and 20, so their
                // data areas have the same width and linked X ranges line up.
                _plotTrend.Plot.YAxis.Layout(0, 80, 80);
                _plotTrend.Plot.YAxis2.Layout(0, 20, 20);

                _plotTrend.Plot.YAxis.TickLabelStyle(fontSize: 16);
                _plotTrend.Plot.YAxis.AxisTicks.MajorTickLength = 10;

                _plotTrend.Refresh();

                // Applies the stored vertical center after the measurement scale limits above,
                // replacing their Y range with one of the same height around that center.
                GraphCenterY = _trendSettings.YCenter;
                redrawPlotScaleYAxis();

                initCommonGraph(_plotJudge);
                ChartScale chartScaleYJudge = _chartLimits.GetChartScaleYJudge();
                _plotJudge.Plot.SetAxisLimitsY(chartScaleYJudge.Min, chartScaleYJudge.Max);

                _plotJudge.Plot.XAxis.ManualTickSpacing(chartScaleX.TickSpacing);
                // X positions are shown through tickFormatterXAxis, which divides them by 1000 and
                // adds an s.
                _plotJudge.Plot.XAxis.TickLabelFormat(tickFormatterXAxis);
                _plotJudge.Plot.XAxis.Layout(0, 40, 40);
                _plotJudge.Plot.XAxis2.Layout(0, 0, 0);
                _plotJudge.Plot.YAxis.Layout(0, 80, 80);
                _plotJudge.Plot.YAxis2.Layout(0, 20, 20);
                _plotJudge.Plot.YAxis.AxisTicks.MajorTickLength = 10;
                // The judgment rows have fixed heights, so vertical movement and panning of that
                // plot are turned off.
                _plotJudge.Configuration.LockVerticalAxis = true;
                _plotJudge.Configuration.Pan = false;

                _plotJudge.Plot.XAxis.TickLabelStyle(fontSize: 16);
                _plotJudge.Plot.YAxis.TickLabelStyle(fontName: "Yu Gothic UI", fontSize: 16);

                initPlotJudg();
                _plotJudge.Refresh();

                // Linking both ways, with horizontal on and vertical off, keeps the two X ranges
                // together when either plot moves, while each plot keeps its own Y range.
                _plotTrend.Configuration.AddLinkedControl(_plotJudge, true, false, true);
                _plotJudge.Configuration.AddLinkedControl(_plotTrend, true, false, true);
                _isInitGraph = true;
            }
            catch (Exception ex)
            {
                MiscLibrary.OutputExceptionError(ex);
                // Left false so that a later call runs the whole setup again from the start.
                _isInitGraph = false;
            }
        }

        /// <summary>
        /// 外観の統一
        /// </summary>
        /// <param name="wpfPlot">(ポイントしている)グラフ</param>
        private void initCommonGraph(WpfPlot wpfPlot)
        {
            wpfPlot.Plot.Style(figureBackground: COLOR_CHART_FIGUR_EBACKGROUND,
                dataBackground: COLOR_CHART_BACKGROUND,
                grid: COLOR_CHART_GRID);

            wpfPlot.Plot.YAxis.TickLabelStyle(COLOR_CHART_TICKLABEL);
            wpfPlot.Plot.YAxis.MajorGrid(true, lineWidth: 0.1f);
            wpfPlot.Plot.YAxis.MinorGrid(false);
            wpfPlot.Plot.YAxis.TickMarkColor(COLOR_CHART_FIGUR_EBACKGROUND, COLOR_CHART_FIGUR_EBACKGROUND);

            wpfPlot.Plot.XAxis.TickLabelStyle(COLOR_CHART_TICKLABEL);
            wpfPlot.Plot.XAxis.MajorGrid(true, lineWidth: 0.1f);
            wpfPlot.Plot.XAxis.MinorGrid(false);
            wpfPlot.Plot.XAxis.TickMarkColor(COLOR_CHART_FIGUR_EBACKGROUND, COLOR_CHART_FIGUR_EBACKGROUND);

            // Both plots share these colors and grids, and mouse zoom is turned off on both, so
            // zooming happens only through the four zoom commands.
            wpfPlot.Configuration.Zoom = false;
            wpfPlot.Configuration.DoubleClickBenchmark = false;
        }

        /// <summary>
        /// グラフのスクロール操作制御
        /// </summary>
        /// <param name="lockOnOff">表示中の軸位置変更操作を制御。trueで表示中操作不可</param>
        private void changeGraphScrollLock(bool lockOnOff)
        {
            if (_plotTrend != null)
            {
                // While drawing, the trend plot can't scroll sideways and the judgment plot can't
                // move vertically; setDragEnabledCursorLine handles the trend plot's vertical lock
                // and panning.
                _plotTrend.Configuration.LockHorizontalAxis = lockOnOff;
            }
            if (_plotJudge != null)
            {
                _plotJudge.Configuration.LockVerticalAxis = lockOnOff;
            }
        }

        /// <summary>
        /// 判定用グラフ表示の設定
        /// </summary>
        private void initPlotJudg()
        {
            try
            {
                _plotJudge.Plot.YAxis.Grid(false);
                SetJudgementCulture();

                // Labels come from the rebuilt list, filtered to displayed entries and sorted by
                // judgment enum; the tick positions are always all four JUDG_POSITIONS_Y values.
                string[] labelList = _chartJudgmentList.Where(x => x.IsDisp).OrderBy(x => x.EnumJudgment).Select(x => x.Label).ToArray();
                _plotJudge.Plot.YAxis.ManualTickPositions(JUDG_POSITIONS_Y, labelList);

                foreach (ChartJudgment judg in _chartJudgmentList)
                {
                    if (judg.IsDisp)
                    {
                        // These row lines are HLine objects, so removeChartJudge leaves them in
                        // place when it clears the judgment data.
                        _plotJudge.Plot.AddHorizontalLine(judg.PositionLabelY, judg.LineColor, 1);
                    }
                }
            }
            catch (Exception ex)
            {
                MiscLibrary.OutputExceptionError(ex);
            }
        }

        /// <summary>
        /// ガイドラインカーソルの描画
        /// </summary>
        /// <remarks>ガイドライン表示中か、dragEnabled状態時に描画する</remarks>
        private void drawCursorLine()
        {
            if (_plotTrend == null)
            {
                return;
            }
            try
            {
                // The old cursor lines are removed first so repeated calls never stack copies;
                // when guides are off, this removal and a refresh are all that happens.
                _plotTrend.Plot.RenderLock();
                _plotTrend.Plot.Remove(_cursor1Line);
                _plotTrend.Plot.Remove(_cursor2Line);
                _plotTrend.Plot.RenderUnlock();

                if (!IsGuideSetting)
                {
                    _plotTrend.Refresh();
                    return;
                }
                // The labels show the cursor number, not the Y value.
                Func<double, string> fmt1 = (double y) => "  1";
                Func<double, string> fmt2 = (double y) => "  2";

                _plotTrend.Plot.RenderLock();
                // The new lines replace the fields, so later Y writes in setSettingValues and
                // showCursorInput reach the lines that are actually on the plot.
                _cursor1Line = _plotTrend.Plot.AddHorizontalLine(CursorPosition1, COLOR_CURSOR_LINE);
                _cursor1Line.PositionLabel = true;
                _cursor1Line.PositionLabelBackground = COLOR_CURSOR_LABEL;
                _cursor1Line.PositionFormatter = fmt1;
                // Dragging is allowed only while no measurement is being drawn.
                _cursor1Line.DragEnabled = !IsDrawing;

                _cursor2Line = _plotTrend.Plot.AddHorizontalLine(CursorPosition2, COLOR_CURSOR_LINE);
                _cursor2Line.PositionLabel = true;
                _cursor2Line.PositionLabelBackground = COLOR_CURSOR_LABEL;
                _cursor2Line.PositionFormatter = fmt2;
                _cursor2Line.DragEnabled = !IsDrawing;

                ChartScale chartScaleYmax = _chartLimits.GetChartScaleYMax();
                // Drag limits come from the Y max scale. A stored position outside it is pulled to
                // the nearer limit and written back to the property, which also updates CursorGap.
                CursorPosition1 = setCursorLineLimit(_cursor1Line,
                    chartScaleYmax.Max, chartScaleYmax.Min, CursorPosition1);
                CursorPosition2 = setCursorLineLimit(_cursor2Line,
                     chartScaleYmax.Max, chartScaleYmax.Min, CursorPosition2);
                _plotTrend.Plot.RenderUnlock();

                _plotTrend.Refresh();
            }
            catch (Exception ex)
            {
                MiscLibrary.OutputExceptionError(ex);
            }
        }

        /// <summary>
        /// ガイドラインカーソルドラッグ可能範囲の表示
        /// </summary>
        /// <param name="cursor">ガイドラインカーソル</param>
        /// <param name="y_max">ドラッグ位置の上限</param>
        /// <param name="y_min">ドラッグ位置の下限</param>
        /// <param name="cursorPos">表示位置(設定値)</param>
        /// <returns>表示位置（描画値で制限）</returns>
        private double setCursorLineLimit(HLine cursor, double y_max, double y_min, double cursorPos)
        {
            // The line and the return value change only when cursorPos lies outside [y_min,
            // y_max]. For example, with y_max 10 and y_min -10, a cursorPos of -15 sets the line
            // to -10 and returns -10, while 3 leaves both as they are.
            double returnPos = cursorPos;
            cursor.DragLimitMax = y_max;
            cursor.DragLimitMin = y_min;

            if (cursorPos > cursor.DragLimitMax)
            {
                cursor.Y = cursor.DragLimitMax;
                returnPos = cursor.DragLimitMax;
            }
            else if (cursorPos < cursor.DragLimitMin)
            {
                cursor.Y = cursor.DragLimitMin;
                returnPos = cursor.DragLimitMin;
            }
            return returnPos;
        }

        /// <summary>
        /// 判定しきい値線の描画
        /// </summary>
        private void drawThresholdLine()
        {
            if (_plotTrend == null)
            {
                return;
            }
            try
            {
                // Threshold lines are put on the plot only in online display mode. Otherwise
                // the constructor's _thresholdHighLine and _thresholdLowLine stay off the plot.
                if (MiscLibrary.IsDisplayModeOnline())
                {
                    _plotTrend.Plot.RenderLock();
                    // The old threshold lines are removed before new ones are added, so calling
                    // this again does not stack lines.
                    _plotTrend.Plot.Remove(_thresholdHighLine);
                    _plotTrend.Plot.Remove(_thresholdLowLine);

                    Func<double, string> fmt1 = (double y) => "H";
                    Func<double, string> fmt2 = (double y) => " L";

                    // Threshold lines are draggable from the start, limited to
                    // THRESHHOLD_MIN..THRESHHOLD_MAX, and their labels sit on the opposite axis
                    // from the cursor labels.
                    _thresholdHighLine = _plotTrend.Plot.AddHorizontalLine(ThresholdHigh, COLOR_THRESHOLD_LINE);
                    _thresholdHighLine.DragEnabled = true;
                    _thresholdHighLine.PositionLabel = true;
                    _thresholdHighLine.PositionLabelBackground = COLOR_THRESHOLD_LABEL;
                    _thresholdHighLine.PositionLabelOppositeAxis = true;
                    _thresholdHighLine.PositionFormatter = fmt1;

                    _thresholdLowLine = _plotTrend.Plot.AddHorizontalLine(ThresholdLow, COLOR_THRESHOLD_LINE);
                    _thresholdLowLine.DragEnabled = true;
                    _thresholdLowLine.PositionLabel = true;
                    _thresholdLowLine.PositionLabelBackground = COLOR_THRESHOLD_LABEL;
                    _thresholdLowLine.PositionLabelOppositeAxis = true;
                    _thresholdLowLine.PositionFormatter = fmt2;

                    _thresholdHighLine.DragLimitMin = THRESHHOLD_MIN;
                    _thresholdHighLine.DragLimitMax = THRESHHOLD_MAX;
                    _thresholdLowLine.DragLimitMin = THRESHHOLD_MIN;
                    _thresholdLowLine.DragLimitMax = THRESHHOLD_MAX;

                    _plotTrend.Plot.RenderUnlock();

                    _plotTrend.Refresh();
                }
            }
            catch (Exception ex)
            {
                MiscLibrary.OutputExceptionError(ex);
            }
        }

        /// <summary>
        /// カーソル・閾値線のドラッグの一時的な無効制御
        /// </summary>
        /// <param name="isEnabled">ドラッグの可否</param>
        private void setDragEnabledCursorLine(bool isEnabled)
        {
            try
            {
                // False is passed while drawing: panning off, vertical axis locked and all four
                // lines fixed; true restores all of these. The flags are set on whatever line
                // objects the fields hold, even if they are not on the plot.
                _plotTrend.Configuration.Pan = isEnabled;
                _plotTrend.Configuration.LockVerticalAxis = !isEnabled;
                _cursor1Line.DragEnabled = isEnabled;
                _cursor2Line.DragEnabled = isEnabled;

                _thresholdHighLine.DragEnabled = isEnabled;
                _thresholdLowLine.DragEnabled = isEnabled;
                _plotTrend.Refresh();
            }
            catch (Exception ex)
            {
                MiscLibrary.OutputExceptionError(ex);
            }
        }

        /// <summary>
        /// ガイドラインカーソルのドラッグへの対応
        /// </summary>
        public void SetCursorPosition()
        {
            // Reads back where dragging left the lines. Guide cursors take priority: when guides
            // are shown and either cursor moved, only the cursors are copied, and thresholds are
            // copied only when no cursor change is found. Values are copied in pairs, and the
            // cursor setters ignore an unchanged partner.
            int settingTargetIndex = 0;
            if (IsGuideSetting && (CursorPosition1 != _cursor1Line.Y || CursorPosition2 != _cursor2Line.Y))
            {
                settingTargetIndex = 1;
            }
            else if (ThresholdHigh != _thresholdHighLine.Y || ThresholdLow != _thresholdLowLine.Y)
            {
                settingTargetIndex = 2;
            }

            if (settingTargetIndex == 1)
            {
                CursorPosition1 = _cursor1Line.Y;
                CursorPosition2 = _cursor2Line.Y;
            }

            if (settingTargetIndex == 2)
            {
                ThresholdHigh = _thresholdHighLine.Y;
                ThresholdLow = _thresholdLowLine.Y;
            }
        }

        /// <summary>
        /// ガイドラインカーソル幅の計算
        /// </summary>
        private void setCursorGap()
        {
            // The gap is the absolute distance: 2.5 and 1.0 give 1.5 in either order.
            if (CursorPosition1 > CursorPosition2)
            {
                CursorGap = CursorPosition1 - CursorPosition2;
                return;
            }
            CursorGap = CursorPosition2 - CursorPosition1;
        }

        /// <summary>
        /// グラフ表示部の中心取得
        /// </summary>
        public void GetCenterPositionFromGraph()
        {
            if (_plotTrend != null)
            {
                // Reads the primary axes' limits; setScaleXAxis uses GraphCenterX to keep the X
                // range centered where the user left the view.
                AxisLimits axisLimits = _plotTrend.Plot.GetAxisLimits(0, 0);
                GraphCenterX = axisLimits.XCenter;
                // Assigning through the setter raises the notification but does not move the Y
                // axis.
                GraphCenterY = axisLimits.YCenter;
            }
        }

        #endregion

        /// <summary>
        /// グラフ表示のクリア
        /// </summary>
        public void ClearDrawingGraph()
        {
            // Does nothing before InitViewInfo has made the buffer. Clears both plots' data while
            // keeping their HLines, then empties the buffer, without changing _doRendering.
            if (_trendGraphData == null)
            {
                return;
            }
            initChartTrend();
            initChartJudge();
            _trendGraphData.Clear();
        }

        /// <summary>グラフ描画の開始</summary>
        public void StartDrawingGraph()
        {
            // Unlike ClearDrawingGraph, there is no check for a missing buffer, so InitViewInfo
            // must have run. After clearing, rendering is turned on, and all dragging and panning
            // is blocked.
            initChartTrend();
            initChartJudge();
            _trendGraphData.Clear();

            _doRendering = true;
            setDragEnabledCursorLine(false);
        }

        /// <summary>グラフ描画の停止</summary>
        public void StopDrawingGraph()
        {
            // Dragging comes back before rendering stops; the final redraw then shows the buffer
            // over the X max scale.
            setDragEnabledCursorLine(true);
            _doRendering = false;
            redrawWhenGraphStop();
        }

        /// <summary>
        /// グラフ描画処理
        /// </summary>
        /// <param name="addChartData">計測データ</param>
        /// <param name="interval">表示データ間隔</param>
        public void DrawingGraphProcess(ChartData addChartData, int interval)
        {
            try
            {
                // Data that arrives outside a Start/Stop pair is dropped, not buffered.
                if (!_doRendering)
                {
                    return;
                }
                if (_trendGraphData != null)
                {
                    // CurrentTargetID picks the channel's value and judgment arrays, and both are
                    // reduced with the same interval so they stay paired index by index.
                    int chNo = addChartData.CurrentTargetID;
                    double[] trendData = ChartUtil.ExtractDataAtIntervals(addChartData.MeasuredValueAryList[chNo], interval);
                    int[] judgeData = ChartUtil.ExtractDataAtIntervals(addChartData.JudgmentAryList[chNo], interval);
                    _trendGraphData.AddData(trendData, judgeData);

                    ChartScale chartScaleX = _chartLimits.GetChartScaleXmeas();
                    // No origin shift is applied while measuring; refreshPlotTrend and
                    // refreshPlotJudge then hold the view on the measurement X scale.
                    drawGraph(chartScaleX,refineOrigin: false);

                    refreshPlotTrend();
                    refreshPlotJudge();
                }
            }
            catch (Exception ex)
            {
                MiscLibrary.OutputExceptionError(ex);
            }
        }

        /// <summary>
        /// グラフ描画 dipsPointsは必ず昇順で格納している前提。
        /// </summary>
        /// <param name="targetScale">ScottPlotに表示する目標範囲</param>
        /// <param name="refineOrigin">座標補正要否(再描画)</param>
        private void drawGraph(ChartScale targetScale, bool refineOrigin=false)
        {
            //目標範囲分の取得
            double[] pointValues = _trendGraphData.GetDispPoints((int)targetScale.Max);
            // All three arrays come from the buffer for the same range, up to targetScale.Max, and
            // are used index by index below.
            double[] trendDataAry = _trendGraphData.GetDispTrendData((int)targetScale.Max);
            int[] judgmentArray = _trendGraphData.GetDispJudgmentData((int)targetScale.Max);

            if (refineOrigin)
            {
                // The shift puts the newest point at the right edge. With measurement max 10000
                // and target max 60000, a newest point at 15000 gives a shift of 5000, drawn at
                // 10000; at 70000 the shift is 10000, drawn at 60000; below 10000 there is no
                // shift.
                double originMargin = 0;
                ChartScale chartXmax = _chartLimits.GetChartScaleXmeas();
                // The last element is taken as the newest point, which relies on the ascending
                // order stated in the summary; redrawWhenGraphStop calls this path only when the
                // buffer's last point is above 0.
                double latestPoints = pointValues[pointValues.Length - 1];
                if (latestPoints >= chartXmax.Max)
                {
                    if (latestPoints < targetScale.Max)
                    {
                        originMargin = latestPoints - chartXmax.Max;
                    }
                    else
                    {
                        originMargin = latestPoints - targetScale.Max;
                    }
                }

                for (int i = 0; i < pointValues.Length; i++)
                {
                    // The same shifted X values are passed to both the trend and the judgment
                    // drawing, so the two plots stay aligned.
                    pointValues[i] = pointValues[i] - originMargin;
                }
            }

            drawGraphTrend(pointValues, trendDataAry);
            drawGraphJudge(pointValues, judgmentArray);
        }

        /// <summary>
        /// トレンドグラフの描画
        /// </summary>
        /// <param name="pointValues">座標</param>
        /// <param name="trendDataAry">計測データ</param>
        private void drawGraphTrend(double[] pointValues, double[] trendDataAry)
        {
            // An empty range leaves the previous scatter and the previous auto range untouched.
            if (pointValues.Length == 0)
            {
                return;
            }
            try
            {
                // Removes only the previous scatter (HLines stay) and adds the whole visible
                // series again, so each call redraws the full range, not just the new points.
                removeChartTrend();
                _plotTrend.Plot.RenderLock();
                _ = _plotTrend.Plot.AddScatter(pointValues,
                    trendDataAry, COLOR_SCATTER_LINE_TREND, 1.5f, 0, MarkerShape.filledCircle, LineStyle.Solid);
                _plotTrend.Plot.RenderUnlock();

                // Computes the auto Y range around _graphCenterY from the value farthest from it;
                // the range is only stored here, and refreshPlotTrend applies it when
                // IsAutoAdjustYaxis is on.
                double maxOvermin = 0;
                if (trendDataAry.Where(x => x < ERROR_VALUE).Any())
                {
                    // Values at or above ERROR_VALUE are left out of the top distance; if every
                    // value is left out, that distance stays 0.
                    maxOvermin = Math.Abs(trendDataAry.Where(x => x < ERROR_VALUE).Max() - _graphCenterY);
                }
                double minOvermin = Math.Abs(_graphCenterY - trendDataAry.Min());

                double heightOvermin = 0;
                //最大はずれ値算出
                if (maxOvermin > minOvermin)
                {
                    heightOvermin = maxOvermin;
                }
                else
                {
                    heightOvermin = minOvermin;
                }

                //満額が[HEIGHT_RANGE_MIN]の場合、表示範囲[HEIGHT_MINIMUM]を使用する。
                if (heightOvermin > HEIGHT_RANGE_MIN)
                {
                    // Example with center 0, max 0.5 and min -0.2: the distances are 0.5 and 0.2,
                    // and the larger, 0.5, exceeds 0.0125, so times 1.2 it gives a range of -0.6
                    // to 0.6. When every value lies within 0.0125 of the center, the range is
                    // fixed at ±0.015.
                    heightOvermin *= HEIGHT_SHOW_SPACE;
                    _autoYaxisValueMax = _graphCenterY + heightOvermin;
                    _autoYaxisValueMin = _graphCenterY - heightOvermin;
                }
                else
                {
                    _autoYaxisValueMax = _graphCenterY + HEIGHT_MINIMUM;
                    _autoYaxisValueMin = _graphCenterY - HEIGHT_MINIMUM;
                }
            }
            catch (Exception ex)
            {
                MiscLibrary.OutputExceptionError(ex);
            }
        }

        /// <summary>
        /// 判定結果グラフの描画
        /// </summary>
        /// <param name="pointValues">座標</param>
        /// <param name="judgeValues">判定データ</param>
        private void drawGraphJudge(double[] pointValues, int[] judgeValues)
        {
            // An empty range leaves the judgment plot unchanged.
            if (pointValues.Length == 0)
            {
                return;
            }
            try
            {
                _plotJudge.Plot.RenderLock(); // Renderを一時的にロック
                removeChartJudge();
                List<double> listX = new List<double>();
                List<double> listHigh = new List<double>();
                List<double> listPass = new List<double>();
                List<double> listLow = new List<double>();
                List<double> listTiming = new List<double>();

                // Compresses the samples into runs of equal states, keeping only the first and
                // last X of each run. Each state gets its own Y series, holding its row height
                // where the state is on and NaN elsewhere, and NanBehavior.Gap breaks the line at
                // each NaN.
                bool[] flagPrev = new bool[JUDGELIST_SIZE];
                flagPrev[JUDGEINDEX_HIGH] = JudgmentResult.IsStatusHigh(judgeValues[0]);
                flagPrev[JUDGEINDEX_PASS] = JudgmentResult.IsStatusPass(judgeValues[0]);
                flagPrev[JUDGEINDEX_LOW] = JudgmentResult.IsStatusLow(judgeValues[0]);
                flagPrev[JUDGEINDEX_TIMING] = JudgmentResult.IsStatusTiming(judgeValues[0]);

                // The first sample always opens a run. pointValues is indexed with judgeValues
                // positions, so it must be at least as long as judgeValues.
                listX.Add(pointValues[0]);
                listHigh.Add(flagPrev[JUDGEINDEX_HIGH] ? _chartJudgmentList[JUDGEINDEX_HIGH].PositionValueY : double.NaN);
                listPass.Add(flagPrev[JUDGEINDEX_PASS] ? _chartJudgmentList[JUDGEINDEX_PASS].PositionValueY : double.NaN);
                listLow.Add(flagPrev[JUDGEINDEX_LOW] ? _chartJudgmentList[JUDGEINDEX_LOW].PositionValueY : double.NaN);
                listTiming.Add(flagPrev[JUDGEINDEX_TIMING] ? _chartJudgmentList[JUDGEINDEX_TIMING].PositionValueY : double.NaN);

                int startIndex = 0;
                bool[] flagNow = new bool[JUDGELIST_SIZE];

                for (int i = 1; i < judgeValues.Length; i++)
                {
                    flagNow[JUDGEINDEX_HIGH] = JudgmentResult.IsStatusHigh(judgeValues[i]);
                    flagNow[JUDGEINDEX_PASS] = JudgmentResult.IsStatusPass(judgeValues[i]);
                    flagNow[JUDGEINDEX_LOW] = JudgmentResult.IsStatusLow(judgeValues[i]);
                    flagNow[JUDGEINDEX_TIMING] = JudgmentResult.IsStatusTiming(judgeValues[i]);
                    if (flagPrev[JUDGEINDEX_HIGH] != flagNow[JUDGEINDEX_HIGH] ||
                        flagPrev[JUDGEINDEX_PASS] != flagNow[JUDGEINDEX_PASS] ||
                        flagPrev[JUDGEINDEX_LOW] != flagNow[JUDGEINDEX_LOW] ||
                        flagPrev[JUDGEINDEX_TIMING] != flagNow[JUDGEINDEX_TIMING])
                    {
                        // Example with states Pass, Pass, Pass, High, High: at i=3 the run began
                        // at 0, so X[2] is added with Pass, then X[3] with High, and startIndex
                        // becomes 3. After the loop, X[4] is added with High. Pass is drawn from
                        // X[0] to X[2] and High from X[3] to X[4], with no segment between them. A
                        // one-sample run skips this block so its X isn't added twice.
                        if (startIndex != i - 1)
                        {
                            //グラフ線座標が複数間隔ある場合、変化した位置をいつのデータで表示するか設定する
                            listX.Add(pointValues[i - 1]);
                            listHigh.Add(flagPrev[JUDGEINDEX_HIGH] ? _chartJudgmentList[JUDGEINDEX_HIGH].PositionValueY : double.NaN);
                            listPass.Add(flagPrev[JUDGEINDEX_PASS] ? _chartJudgmentList[JUDGEINDEX_PASS].PositionValueY : double.NaN);
                            listLow.Add(flagPrev[JUDGEINDEX_LOW] ? _chartJudgmentList[JUDGEINDEX_LOW].PositionValueY : double.NaN);
                            listTiming.Add(flagPrev[JUDGEINDEX_TIMING] ? _chartJudgmentList[JUDGEINDEX_TIMING].PositionValueY : double.NaN);
                        }

                        //グラフ線座標が変化したデータにする
                        listX.Add(pointValues[i]);
                        listHigh.Add(flagNow[JUDGEINDEX_HIGH] ? _chartJudgmentList[JUDGEINDEX_HIGH].PositionValueY : double.NaN);
                        listPass.Add(flagNow[JUDGEINDEX_PASS] ? _chartJudgmentList[JUDGEINDEX_PASS].PositionValueY : double.NaN);
                        listLow.Add(flagNow[JUDGEINDEX_LOW] ? _chartJudgmentList[JUDGEINDEX_LOW].PositionValueY : double.NaN);
                        listTiming.Add(flagNow[JUDGEINDEX_TIMING] ? _chartJudgmentList[JUDGEINDEX_TIMING].PositionValueY : double.NaN);

                        flagPrev[JUDGEINDEX_HIGH] = flagNow[JUDGEINDEX_HIGH];
                        flagPrev[JUDGEINDEX_PASS] = flagNow[JUDGEINDEX_PASS];
                        flagPrev[JUDGEINDEX_LOW] = flagNow[JUDGEINDEX_LOW];
                        flagPrev[JUDGEINDEX_TIMING] = flagNow[JUDGEINDEX_TIMING];
                        startIndex = i;
                    }
                }
                //除外していた最終１個を設定する
                listX.Add(pointValues[judgeValues.Length - 1]);
                listHigh.Add(flagPrev[JUDGEINDEX_HIGH] ? _chartJudgmentList[JUDGEINDEX_HIGH].PositionValueY : double.NaN);
                listPass.Add(flagPrev[JUDGEINDEX_PASS] ? _chartJudgmentList[JUDGEINDEX_PASS].PositionValueY : double.NaN);
                listLow.Add(flagPrev[JUDGEINDEX_LOW] ? _chartJudgmentList[JUDGEINDEX_LOW].PositionValueY : double.NaN);
                listTiming.Add(flagPrev[JUDGEINDEX_TIMING] ? _chartJudgmentList[JUDGEINDEX_TIMING].PositionValueY : double.NaN);

                double[] judg_Xvalue = listX.ToArray();
                double[] judg_Yvalue = listHigh.ToArray();

                // All four series share one X array; Y comes from each state's list, and the color
                // from its _chartJudgmentList entry.
                _ = _plotJudge.Plot.AddScatter(judg_Xvalue, judg_Yvalue, _chartJudgmentList[JUDGEINDEX_HIGH].LineColor,
                   COLOR_SIZE_JUDG, COLOR_SIZE_JUDG - 0.5f, MarkerShape.openCircle, LineStyle.Solid).OnNaN
                    = ScottPlot.Plottable.ScatterPlot.NanBehavior.Gap;

                judg_Yvalue = listPass.ToArray();
                _ = _plotJudge.Plot.AddScatter(judg_Xvalue, judg_Yvalue, _chartJudgmentList[JUDGEINDEX_PASS].LineColor,
                   COLOR_SIZE_JUDG, COLOR_SIZE_JUDG - 0.5f, MarkerShape.openCircle, LineStyle.Solid).OnNaN
                    = ScottPlot.Plottable.ScatterPlot.NanBehavior.Gap;
                judg_Yvalue = listLow.ToArray();
                _ = _plotJudge.Plot.AddScatter(judg_Xvalue, judg_Yvalue, _chartJudgmentList[JUDGEINDEX_LOW].LineColor,
                   COLOR_SIZE_JUDG, COLOR_SIZE_JUDG - 0.5f, MarkerShape.openCircle, LineStyle.Solid).OnNaN
                    = ScottPlot.Plottable.ScatterPlot.NanBehavior.Gap;
                judg_Yvalue = listTiming.ToArray();
                _ = _plotJudge.Plot.AddScatter(judg_Xvalue, judg_Yvalue, _chartJudgmentList[JUDGEINDEX_TIMING].LineColor,
                   COLOR_SIZE_JUDG, COLOR_SIZE_JUDG - 0.5f, MarkerShape.openCircle, LineStyle.Solid).OnNaN
                    = ScottPlot.Plottable.ScatterPlot.NanBehavior.Gap;

                _plotJudge.Plot.RenderUnlock(); // Renderのロックを解除
            }
            catch (Exception ex)
            {
                MiscLibrary.OutputExceptionError(ex);
            }
        }

        /// <summary>
        /// トレンドグラフ表示の初期化
        /// </summary>
        private void initChartTrend()
        {
            if (_plotTrend == null)
            {
                return;
            }
            try
            {
                // The Y limits the plot has now become the starting auto range, so a refresh
                // before any data arrives keeps the current view.
                _axisLimitTrend = _plotTrend.Plot.GetAxisLimits(0, 0);
                _autoYaxisValueMin = _axisLimitTrend.YMin;
                _autoYaxisValueMax = _axisLimitTrend.YMax;
                removeChartTrend();
                // The emptied plot is then redrawn with X reset to the measurement scale.
                refreshPlotTrend();
            }
            catch (Exception ex)
            {
                MiscLibrary.OutputExceptionError(ex);
            }
        }

        /// <summary>
        /// トレンドグラフ表示の初期化(計測データ)
        /// </summary>
        private void removeChartTrend()
        {
            try
            {
                _plotTrend.Plot.RenderLock(); // Renderを一時的にロック
                // Removes every plottable whose exact type is not HLine, so the cursor and
                // threshold lines stay and the scatter data goes.
                foreach (IPlottable i in _plotTrend.Plot.GetPlottables())
                {
                    if (i.GetType() != typeof(HLine))
                    {
                        _plotTrend.Plot.Remove(i);
                    }
                }
                _plotTrend.Plot.RenderUnlock();
            }
            catch (Exception ex)
            {
                MiscLibrary.OutputExceptionError(ex);
            }
        }

        /// <summary>
        /// ジャッジグラフ表示の初期化
        /// </summary>
        private void initChartJudge()
        {
            if (_plotJudge == null)
            {
                return;
            }
            try
            {
                removeChartJudge();
                refreshPlotJudge();
            }
            catch (Exception ex)
            {
                MiscLibrary.OutputExceptionError(ex);
            }
        }

        /// <summary>
        /// ジャッジグラフ表示の初期化(計測データ)
        /// </summary>
        private void removeChartJudge()
        {
            try
            {
                // Keeps the HLine row guides added by initPlotJudg and removes the judgment
                // scatters; drawGraphJudge calls this inside its own render lock.
                foreach (IPlottable i in _plotJudge.Plot.GetPlottables())
                {
                    if (i.GetType() != typeof(ScottPlot.Plottable.HLine))
                    {
                        _plotJudge.Plot.Remove(i);
                    }
                }
            }
            catch (Exception ex)
            {
                MiscLibrary.OutputExceptionError(ex);
            }
        }

        /// <summary>
        /// トレンドグラフ の軸・(ガイドライン含む）表示調整
        /// </summary>
        /// <remarks>基本は表示部固定。</remarks>
        private void refreshPlotTrend()
        {
            try
            {
                // Each refresh forces the X range back to the measurement scale, which is why
                // sideways scrolling is locked while drawing.
                ChartScale chartScaleX = _chartLimits.GetChartScaleXmeas();
                _plotTrend.Plot.RenderLock();
                _plotTrend.Plot.SetAxisLimitsX(chartScaleX.Min, chartScaleX.Max);
                _axisLimitTrend = _plotTrend.Plot.GetAxisLimits(0, 0);

                if (IsAutoAdjustYaxis)
                {
                    _plotTrend.Plot.SetAxisLimitsY(_autoYaxisValueMin, _autoYaxisValueMax);
                    // Ten tick intervals over the auto range, rounded to 4 decimals: a range of
                    // -0.6 to 0.6 gives ticks every 0.12.
                    double tick = Math.Round(((_autoYaxisValueMax - _autoYaxisValueMin) / 10), 4);
                    _plotTrend.Plot.YAxis.ManualTickSpacing(tick);
                }
                else
                {
                    setPlotScaleYAxis();
                }
                _plotTrend.Plot.RenderUnlock();
                // Refresh goes through the control's Dispatcher.Invoke, so it runs on the thread
                // that owns the control and the caller waits for it, whichever thread delivered
                // the data.
                _plotTrend.Dispatcher.Invoke(() => _plotTrend.Refresh());
            }
            catch (Exception ex)
            {
                MiscLibrary.OutputExceptionError(ex);
            }
        }

        /// <summary>
        /// ジャッジグラフ の軸・(ガイドライン含む）表示調整
        /// </summary>
        /// <remarks>基本は表示部固定。</remarks>
        private void refreshPlotJudge()
        {
            try
            {
                //trend側１点に対して、plotJudge側は表示固定だと、サンプリング周期によってデータが多くなるか補間されるか判定して
                //mapタイプを拡張する必要がある。データ表示領域は基本固定とする。
                AxisLimits limit = _plotJudge.Plot.GetAxisLimits(0, 0);
                _plotJudge.Plot.SetAxisLimitsY(limit.YMin, limit.YMax);

                ChartScale chartScaleX = _chartLimits.GetChartScaleXmeas();
                if (chartScaleX != null)
                {
                    _plotJudge.Plot.SetAxisLimitsX(chartScaleX.Min, chartScaleX.Max);
                }
                
                _plotJudge.Dispatcher.Invoke(() => _plotJudge.Refresh());
            }
            catch (Exception ex)
            {
                MiscLibrary.OutputExceptionError(ex);
            }
        }

        /// <summary>
        /// 設定情報の各項目への反映
        /// </summary>
        private void setSettingValues()
        {
            // Needs both an amp and stored settings; before InitViewInfo and SetAmpInfo this does
            // nothing.
            if (AmpInfo == null || _trendSettings == null)
            {
                return;
            }
            try
            {
                int bankNo = AmpInfo.ShortcutSettingObj.BankNo;
                // Stored amp thresholds are divided by 100000, so 123456 shows as 1.23456, and
                // checkSettingValue compares them by rounding back up by 100000.
                _trendSettings.ThresholdHigh = AmpInfo.BankSettingObj[bankNo].HighTH / 100000.0;
                ThresholdHigh = _trendSettings.ThresholdHigh;
                _trendSettings.ThresholdLow = AmpInfo.BankSettingObj[bankNo].LowTH / 100000.0;
                ThresholdLow = _trendSettings.ThresholdLow;
                _trendSettings.SamplingNumber = AmpInfo.BasicSettingObj.MeasurementInterval;
                // Each property setter runs checkSettingValue, so the icons are recomputed as each
                // value from the amp arrives.
                SelectSamplingRate = (EnumSamplingRate)_trendSettings.SamplingNumber;
                _trendSettings.AverageNumber = AmpInfo.MeasurementSettingObj.AverageTimes;
                SelectAverageRate = (EnumAverageRate)_trendSettings.AverageNumber;

                // The line positions are updated directly because the property setters do not move
                // the plotted lines.
                _thresholdHighLine.Y = ThresholdHigh;
                _thresholdLowLine.Y = ThresholdLow;
                _cursor1Line.Y = CursorPosition1;
                _cursor2Line.Y = CursorPosition2;

                if (_plotTrend != null)
                {
                    _plotTrend.Refresh();
                }
            }
            catch (Exception ex)
            {
                MiscLibrary.OutputExceptionError(ex);
            }
        }

        /// <summary>
        /// Xのメモリアルのフォーマッター
        /// </summary>
        /// <param name="position">表示対象座標</param>
        /// <returns>Xのメモリアルの値</returns>
        private protected string tickFormatterXAxis(double position)
        {
            // Positions are divided by 1000 and shown with one decimal and an s: 2500 becomes
            // 2.5s, written with the current culture's decimal separator.
            double visibleVlue = position / 1000;
            return $"{visibleVlue.ToString("F1")}s";
        }

        #region "------ Command処理 ------"
        /// <summary>
        /// カーソル入力指示
        /// </summary>
        /// <param name="option">Cursor種類</param>
        private void showCursorInput(string option)
        {
            // Any option outside CURSOR_INPUT_LIST is ignored, and no dialog opens.
            if (!CURSOR_INPUT_LIST.Contains(option))
            {
                return;
            }

            try
            {
                using (CursorInputViewModel vm = new CursorInputViewModel())
                {
                    // Every dialog uses three decimals; the minimum, the maximum and the start
                    // value depend on the option.
                    int decimalDigit = 3;
                    double initValue = 0;
                    double min = 0;
                    double max = 0;
                    int bankNo = AmpInfo.ShortcutSettingObj.BankNo;

                    if (CURSOR_NUMBER_1.Equals(option) || CURSOR_NUMBER_2.Equals(option))
                    {
                        vm.Title = Resources.CursorSetting_Title;

                        // Guide cursors are offered the same Y max scale that drawCursorLine gives
                        // them as drag limits.
                        var chartScaleYmax = _chartLimits.GetChartScaleYMax();
                        max = (chartScaleYmax.Max);
                        min = (chartScaleYmax.Min);

                        if (CURSOR_NUMBER_1.Equals(option))
                        {
                            initValue = CursorPosition1;
                        }
                        if (CURSOR_NUMBER_2.Equals(option))
                        {
                            initValue = CursorPosition2;
                        }
                    }
                    else if (CURSOR_IDX_HIGH.Equals(option) || CURSOR_IDX_LOW.Equals(option))
                    {
                        vm.Title = Resources.CursorSetting_TitleThreshold;

                        min = THRESHHOLD_MIN;
                        max = THRESHHOLD_MAX;

                        if (CURSOR_IDX_HIGH.Equals(option))
                        {
                            initValue = ThresholdHigh;
                        }
                        if (CURSOR_IDX_LOW.Equals(option))
                        {
                            initValue = ThresholdLow;
                        }
                    }
                    else if (CURSOR_IDX_CENTER_POINT.Equals(option))
                    {
                        vm.Title = Resources.CursorSetting_CenterPoint;

                        min = Y_CENTERPOS_MIN;
                        max = Y_CENTERPOS_MAX;

                        initValue = _graphCenterY;
                    }

                    vm.Init(initValue, min, max, decimalDigit);

                    CursorInput sensorAdjustIDinput = new CursorInput
                    {
                        DataContext = vm
                    };

                    // The background is dimmed for the modal dialog and restored after it closes,
                    // whatever the result.
                    MiscLibrary.DeactivateBackground();
                    bool? dialogResult = sensorAdjustIDinput.ShowDialog();
                    MiscLibrary.ActivateBackground();

                    // Only an explicit false result is treated as cancel.
                    if (false.Equals(dialogResult)) //Cancel処理
                    {
                        return;
                    }

                    switch (option)
                    {
                        // Each case writes both the property and its line, because the property
                        // setters don't move the lines; the center is redrawn only when its value
                        // really changed.
                        case CURSOR_NUMBER_1:
                            CursorPosition1 = vm.InputValue;
                            _cursor1Line.Y = CursorPosition1;
                            break;
                        case CURSOR_NUMBER_2:
                            CursorPosition2 = vm.InputValue;
                            _cursor2Line.Y = CursorPosition2;
                            break;
                        case CURSOR_IDX_HIGH:
                            ThresholdHigh = vm.InputValue;
                            _thresholdHighLine.Y = ThresholdHigh;
                            break;
                        case CURSOR_IDX_LOW:
                            ThresholdLow = vm.InputValue;
                            _thresholdLowLine.Y = ThresholdLow;
                            break;
                        case CURSOR_IDX_CENTER_POINT:
                            if (GraphCenterY != vm.InputValue)
                            {
                                GraphCenterY = vm.InputValue;
                                redrawPlotScaleYAxis();
                            }
                            break;
                        default:
                            break;
                    }

                    _plotTrend.Refresh();
                }
            }
            catch (Exception ex)
            {
                MiscLibrary.OutputExceptionError(ex);
            }
        }

        /// <summary>
        /// 表示アイコンの使用可否
        /// </summary>
        /// <param name="option">閾値の表示判断</param>
        /// <returns>使用可否</returns>
        private bool isCanShowCursorInput(string option)
        {
            // Only the H and L entries depend on IsCanSetting; cursor and center inputs are always
            // enabled.
            return ((CURSOR_IDX_HIGH.Equals(option) || CURSOR_IDX_LOW.Equals(option)) ?  IsCanSetting: true);
        }

        /// <summary>
        /// アンプ設定の送信
        /// </summary>
        private void execSendSetting()
        {
            // Screen values are copied into _trendSettings first, and the log line records what is
            // being sent.
            _trendSettings.ThresholdHigh = ThresholdHigh;
            _trendSettings.ThresholdLow = ThresholdLow;
            _trendSettings.SamplingNumber = (int)SelectSamplingRate;
            _trendSettings.AverageNumber = (int)SelectAverageRate;
            App.logger.Info($"SendTrendSetting CH-{ChannelNumber}"
               + $":TH[{_trendSettings.ThresholdHigh}] TL[{_trendSettings.ThresholdLow}] Sampling[{_trendSettings.SamplingNumber}] Average[{_trendSettings.AverageNumber}]");

            // This first check still compares with the amp's current values, so an icon shows for
            // each field being changed.
            checkSettingValue();

            bool isDisConnect = false;
            // The steps run in order and stop at the first failure: store the settings in the
            // tool, connect, then write this channel to the amp. Each failure reports its own
            // error code.
            if (!App.MTool.SetTrendSetting(_trendSettings))
            {
                //設定書き込み失敗メッセージ E0017
                MiscLibrary.OutputError(ErrorTypeEnum.E0017, MethodBase.GetCurrentMethod().Name, "SetTrendSetting");
            }
            else
            {
                ErrorTypeEnum errorType = App.Connector.ConnectByProject();
                if (errorType != ErrorTypeEnum.None)
                {
                    //NWU接続中にエラーが発生 E0003
                    MiscLibrary.OutputError(errorType, MethodBase.GetCurrentMethod().Name, "ConnectByProject");
                }
                else if (!App.MTool.WriteSimpleSettingToAmp(ChannelNumber - 1))
                {
                    //設定書き込み失敗メッセージ E0019
                    MiscLibrary.OutputError(ErrorTypeEnum.E0019, MethodBase.GetCurrentMethod().Name, "WriteSimpleSettingToAmp");
                }
                else
                {
                    // The amp now holds the values sent, so the marks follow it.
                    checkSettingValue();
                    isDisConnect = true;
                }
            }

            // The connection is kept only after a successful write; every failure path
            // disconnects.
            if (!isDisConnect)
            {
                App.Connector.DisConnect();
            }
        }

        /// <summary>
        /// 設定送信ボタンの利用可否
        /// </summary>
        /// <returns>可否</returns>
        private bool isCanSendSetting()
        {
            return (!IsDrawing) && App.Connector.IsConnected;
        }

        /// <summary>
        /// アンプ設定の読込
        /// </summary>
        private void execReadSetting()
        {
            bool isDisConnect = false;
            // Connects, reads this channel's settings, then reloads AmpInfo and the screen values.
            // Any failure logs an error and disconnects; success leaves the connection open.
            ErrorTypeEnum errorType = App.Connector.ConnectByProject();
            if (errorType != ErrorTypeEnum.None)
            {
                //NWU接続中にエラーが発生 E0003
                MiscLibrary.OutputError(errorType, MethodBase.GetCurrentMethod().Name, "ConnectByProject");
            }
            else if (!App.MTool.ReadAMPSettings(ChannelNumber - 1))
            {
                //設定読込失敗メッセージ E0016
                MiscLibrary.OutputError(ErrorTypeEnum.E0016, MethodBase.GetCurrentMethod().Name, "ReadAMPSettings");
            }
            else
            {
                AmpInfo = App.MTool.SensorNWUSetting.AMPUnit[ChannelNumber - 1];
                setSettingValues();
                App.logger.Info("Read Setting of CH-{0}", ChannelNumber);
                isDisConnect = true;
            }

            if (!isDisConnect)
            {
                App.Connector.DisConnect();
            }
        }

        /// <summary>
        /// 設定読込ボタンの利用可否
        /// </summary>
        /// <returns>可否</returns>
        private bool isCanReadSetting()
        {
            return (!IsDrawing) && App.Connector.IsConnected;
        }

        /// <summary>
        /// 計測グラフ停止の再描画
        /// </summary>
        private void redrawWhenGraphStop()
        {
            try
            {
                // Redraws only when the buffer's last point is above 0, over the X max scale and
                // with the origin shift from drawGraph.
                double lastPoint = _trendGraphData.GetLastDipsPoint();
                if (lastPoint > 0)
                {
                    ChartScale chartScaleXmax = _chartLimits.GetChartScaleXMax();
                    drawGraph(chartScaleXmax, refineOrigin: true);
                    _plotTrend.Refresh();
                    _plotJudge.Refresh();
                }
            }
            catch (Exception ex)
            {
                MiscLibrary.OutputExceptionError(ex);
            }
        }

        /// <summary>
        /// X軸の表示範囲の制御
        /// </summary>
        private void setScaleXAxis()
        {
            try
            {
                ChartScale chartScaleX = _chartLimits.GetChartScaleXmeas();
                double min;
                double max;
                // While drawing, X follows the measurement scale; otherwise the new width is
                // centered on the current view, so a center of 5000 with a length of 10000 gives 0
                // to 10000.
                if (IsDrawing)
                {
                    min = chartScaleX.Min;
                    max = chartScaleX.Max;
                }
                else
                {
                    GetCenterPositionFromGraph();
                    double diff = chartScaleX.Length / 2;
                    min = GraphCenterX - diff;
                    max = GraphCenterX + diff;
                }

                _plotTrend.Plot.RenderLock();
                _plotTrend.Plot.SetAxisLimitsX(min, max);
                _plotTrend.Plot.XAxis.ManualTickSpacing(chartScaleX.TickSpacing);
                _plotTrend.Plot.RenderUnlock();

                // The judgment plot gets the same X limits directly, so the two match without
                // relying on the linked control.
                _plotJudge.Plot.SetAxisLimitsX(min, max);
                _plotJudge.Plot.XAxis.ManualTickSpacing(chartScaleX.TickSpacing);

                // No refresh while drawing, because the next DrawingGraphProcess refreshes both
                // plots and resets X anyway.
                if (!IsDrawing)
                {
                    _plotTrend.Refresh();
                    _plotJudge.Refresh();
                }
            }
            catch (Exception ex)
            {
                MiscLibrary.OutputExceptionError(ex);
            }
        }

        /// <summary>
        /// Y軸の表示範囲の再描画
        /// </summary>
        private void redrawPlotScaleYAxis()
        {
            try
            {
                setPlotScaleYAxis();
                _plotTrend.Refresh();
            }
            catch (Exception ex)
            {
                MiscLibrary.OutputExceptionError(ex);
            }
        }

        /// <summary>
        /// Y軸の表示範囲の制御
        /// </summary>
        private void setPlotScaleYAxis()
        {
            try
            {
                ChartScale chartScaleY = _chartLimits.GetChartScaleYmeas();
                // Keeps the scale's height but centers it on _graphCenterY: a scale of -1 to 1
                // with center 0.5 gives 0.5 ± 1, that is -0.5 to 1.5.
                double diff = (chartScaleY.Max - chartScaleY.Min) / 2;
                _plotTrend.Plot.SetAxisLimitsY(_graphCenterY - diff, _graphCenterY + diff);
                _plotTrend.Plot.YAxis.ManualTickSpacing(chartScaleY.TickSpacing);
            }
            catch (Exception ex)
            {
                MiscLibrary.OutputExceptionError(ex);
            }
        }

        /// <summary>
        /// Yxisを拡大
        /// </summary>
        private void zoomInYaxis()
        {
            // Steps the Y scale down and redraws around the same center. While auto adjust is on
            // and data is drawing, the next refreshPlotTrend replaces this with the auto range.
            _chartLimits.DownScaleY();
            redrawPlotScaleYAxis();
        }

        /// <summary>
        /// Yxisを縮小
        /// </summary>
        private void zoomOutYaxis()
        {
            _chartLimits.UpScaleY();
            redrawPlotScaleYAxis();
        }

        /// <summary>
        /// Xxisを拡大
        /// </summary>
        private void zoomInXaxis()
        {
            // Changes the X scale, then setScaleXAxis either restarts the range at the measurement
            // scale or recenters it on the current view.
            _chartLimits.DownScaleX();
            setScaleXAxis();
        }

        /// <summary>
        /// Xxisを縮小
        /// </summary>
        private void zoomOutXaxis()
        {
            _chartLimits.UpScaleX();
            setScaleXAxis();
        }

        /// <summary>
        /// ズームIn/Outの利用可否
        /// </summary>
        /// <returns>可否</returns>
        private bool isCanZoom()
        {
            return true;
        }
        #endregion

        /// <summary>
        /// 表示・非表示の判定。
        /// </summary>
        /// <param name="status">同期判断</param>
        /// <returns>VisiblityのHidden</returns>
        private Visibility isVisibilityHidden(bool status)
        {
            // True (values match) gives Hidden and false gives Visible, so an icon shows only
            // where the screen value differs.
            return status ? Visibility.Hidden : Visibility.Visible;
        }

        #region "--- IDisposable ---"

        bool _disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            // The cleanup runs only once, and later calls do nothing. It removes the two handlers
            // added in the constructor, disposes the scale and the buffer, and drops the line and
            // list references.
            if (!_disposedValue)
            {
                if (disposing)
                {
                    ResourceService.Current.PropertyChanged -= ResourceService_PropertyChanged;
                    _chartLimits.Dispose();
                    SamplingRateList = null;
                    AverageRateList = null;
                    _chartJudgmentList = null;
                    _cursor1Line = null;
                    _cursor2Line = null;
                    _thresholdHighLine = null;
                    _thresholdLowLine = null;
                    if (_trendGraphData != null)
                    {
                        _trendGraphData.Dispose();
                        _trendGraphData = null;
                    }

                    // Checked again because the constructor subscribed only when the connector
                    // existed.
                    if (App.Connector != null)
                    {
                        App.Connector.ConnectedChanged -= ConnectdChangedEventReached;
                    }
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
