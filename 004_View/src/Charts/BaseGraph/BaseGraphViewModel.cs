/*
 * Backs one chart tab. It holds the plots for the measured waveform, the judgment or difference
 * waveform and the per-cycle feature values, and it writes measured, difference and feature data
 * to log files. Nothing in this class assigns the WpfPlot fields, and the init methods return
 * early while those fields are null. StartDrawingGraph clears the shared DispGraphDataController
 * and rebuilds the plots. The protected draw methods then pull arrays from that controller, edit
 * the plot between RenderLock and RenderUnlock, and finish with a refresh that re-applies the axis
 * limits. The judgment and difference plots copy the measured plot's current X range, so the
 * measured plot has to be refreshed first. Measured and difference logs buffer one cycle and write
 * it when the next cycle number arrives, while feature logs are written at once.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using Microsoft.Win32;
using ScottPlot;
using ScottPlot.Plottable;
using SJ144_NewSmartPC.Model.AMP;
using SJ144_NewSmartPC.Model.ChartSettings;
using View.Common.BaseClass;
using View.Common.DataStruct;
using View.Common.Enums;
using View.Common.Lib;
using static View.Common.Enums.FeaturesType;

namespace View.Charts.BaseGraph
{
    /// <summary>
    /// グラフ表示系のベースクラス
    /// </summary>
    public class BaseGraphViewModel : ViewModelBase, IDisposable
    {

        #region 定数
        /// <summary>
        /// 停止位置（開始）
        /// </summary>
        private static readonly string STR_START_POINT = "Start";

        /// <summary>
        /// 停止位置（終了）
        /// </summary>
        private static readonly string STR_END_POINT = "End";
       
        /// <summary>
        /// マウスカーソルから何ポイント離れていたらトゥールチップを表示するか
        /// </summary>
        private static readonly int LengthForShowToolTip = 400;

        /// <summary>
        /// グラフの配色
        /// </summary>
        private static readonly Color COLOR_CHART_FIGUR_EBACKGROUND = ColorTranslator.FromHtml("#464B4F");
        /// <summary>
        /// Dark palette used by initCommonGraph and by the series and marker builders; each colour
        /// is parsed once from its hex string when the class is first used.
        /// </summary>
        private static readonly Color COLOR_CHART_BACKGROUND = ColorTranslator.FromHtml("#262729");
        private static readonly Color COLOR_CHART_GRID = ColorTranslator.FromHtml("#505053");
        private static readonly Color COLOR_CHART_TICKLABEL = ColorTranslator.FromHtml("#E3E4E6");
        private static readonly Color COLOR_CURSOR_LINE = ColorTranslator.FromHtml("#AAAFB7");
        private static readonly Color COLOR_SCATTER_LINE_MEAS = ColorTranslator.FromHtml("#73B9FC");
        /// <summary>
        /// Unlike the other colours this one is protected; InitViewInfo converts it into the WPF
        /// brush exposed as CriteriaColor, so the swatch beside the tab and the criteria line drawn
        /// by drawGraphCriteria share one colour.
        /// </summary>
        protected static readonly Color COLOR_SCATTER_LINE_CRITERIA = ColorTranslator.FromHtml("#F2BB4B");
        private static readonly Color COLOR_SCATTER_LINE_JUDG = ColorTranslator.FromHtml("#E3E4E6");
        private static readonly Color COLOR_SCATTER_LINE_FEATURES = ColorTranslator.FromHtml("#FFFFFF");
        private static readonly Color COLOR_SCATTER_LINE_DIFF = ColorTranslator.FromHtml("#FFFFFF");
        /// <summary>
        /// Colour of the open-circle marker that createHighlightedPoint adds to the feature plot.
        /// </summary>
        private static readonly Color COLOR_SELECTED_BLUE = ColorTranslator.FromHtml("#73B9F1");
        /// <summary>
        /// Background and border of the feature tooltip built in ShowToolTip.
        /// </summary>
        private static readonly Color COLOR_BUTTON_GRAY_NORMAL = ColorTranslator.FromHtml("#616166");
        #endregion

        #region メンバ変数

        #region グラフ設定
        /// <summary>
        /// グラフの表示に関する設定
        /// </summary>
        private protected ChartLimits _chartLimits { get; set; } = null;

        /// <summary>
        /// X軸（計測波形）のスケール、Y軸（計測波形）のスケール、Y軸（差分波形）のスケールを保存する
        /// </summary>
        private protected AxisLimits _axisLimitMeas;
        /// <summary>
        /// Refreshed by getCenterYDiff and setDiffScaleY; refreshPlotDiff re-applies only its Y
        /// range, so a difference Y zoom survives later redraws.
        /// </summary>
        private protected AxisLimits _axisLimitDiff;
        /// <summary>
        /// Captured by getCenterStatistics only to derive StatisticsXCenter and StatisticsYCenter.
        /// </summary>
        private protected AxisLimits _axisLimitStatistics;

        #endregion

        #region 開始・停止時刻関係
        /// <summary>
        /// Command parameters accepted by showCursorInput: "1" edits CursorPosition1 and "2" edits
        /// CursorPosition2; any other string makes the command return without opening a dialog.
        /// </summary>
        private static readonly string[] CURSOR_INPUT_LIST = { "1", "2" };
       
        #endregion

        #region その他

        /// <summary>
        /// Backing field for TabHedder, rebuilt by setTabHedder from the selected channel's display
        /// name and the selected feature's name.
        /// </summary>
        private string _tabHedder;

        /// <summary>
        /// 判定基準を表示するか
        /// </summary>
        private bool _isDisplayCriteria;

        //判定基準波形のTab右側に出している線のRectangleFillの色
        private System.Windows.Media.Brush _criteriaColor;

        /// <summary>
        /// Backing field for MeasChannel; while it is null, setTabHedder and setAmpInfo leave the
        /// header and AmpInfo untouched.
        /// </summary>
        private DisplyChannel _measChannel;

        /// <summary>
        /// 特徴量
        /// </summary>
        private ObservableCollection<KeyValuePair<EnumFeaturesType, string>> _featuresTypeList;

        /// <summary>
        /// Backing field for SelectFeaturesType; it also decides which feature series
        /// showGraphFeatures makes visible and which series ShowToolTip and ShowTargetPoint search.
        /// </summary>
        private EnumFeaturesType _selectFeaturesType;

        /// <summary>
        /// Cursor positions are integers on the measured plot's X axis, which tickFormatterXAxis
        /// labels as milliseconds; the *_Second properties divide by 1000 for display.
        /// </summary>
        private int _cursorPosition1;

        /// <summary>
        /// The two cursors may be in either order, so the header builders swap them whenever
        /// CursorPosition1 is the larger one.
        /// </summary>
        private int _cursorPosition2;

        /// <summary>
        /// 計測開始停止トリガー情報
        /// </summary>
        private TriggerName _triggerNameInfo;

        /// <summary>
        /// 分析・判定結果 出力条件設定情報
        /// </summary>
        private OutputLogSettings _outputLogSettings;

        /// <summary>
        /// データファイル出力処理用クラス
        /// </summary>
        private protected GraphLogging.GraphLogging _measLoggingInfo { get; set; } = null;
        /// <summary>
        /// Like _measLoggingInfo, these start null and nothing in this class creates them. The stop
        /// methods and Dispose check for null, while the write paths call into them once
        /// isOutputLog returns true.
        /// </summary>
        private protected GraphLogging.GraphLogging _diffLoggingInfo { get; set; } = null;
        private protected GraphLogging.GraphLogging _featuresLoggingInfo { get; set; } = null;

        /// <summary>
        /// グラフ描画中か
        /// </summary>
        private bool _isDrawing;

        /// <summary>
        /// グラフ表示用の各データを管理する
        /// </summary>
        private protected DispGraphData.DispGraphDataController _graphDataController = null;

        /// <summary>
        /// 最後に描画した特徴量サイクル番号
        /// </summary>
        private int _lastFeaturesCycleNumber = 0;

        /// <summary>
        /// ポイントするデータ情報を表示するトゥールチップ
        /// </summary>
        private Tooltip _featuresTooltip;

        /// <summary>
        /// 特徴量グラフで、ポイントされているデータを強調表示するためのオブジェクト
        /// </summary>
        private MarkerPlot _highlightedPoint;

        /// <summary>
        /// 差分波形描画に使用
        /// </summary>
        private int _lastCycleNumber = 0;

        /// <summary>
        /// 解放済み: TRUE = 解放済み
        /// </summary>
        private protected bool _disposedValue = false;
        #endregion

        #endregion

        #region プロパティ

        #region グラフ用プロパティ

        /// <summary>
        /// 波形表示エリア
        /// </summary>
        private protected WpfPlot _plotMeas { get; set; } = null;
        /// <summary>
        /// Reused series for the measured waveform. drawGraphMeas updates it in place and adds a
        /// new one only while it is null, and initChartMeas sets it back to null after removing it
        /// from the plot.
        /// </summary>
        private ScatterPlot _scatterPlotMeas { get; set; } = null;

        /// <summary>
        /// Plot for per-cycle feature values; X is the cycle number, and each feature type has its
        /// own series in _dicScatterPlotFeature.
        /// </summary>
        private protected WpfPlot _plotFeatures { get; set; } = null;

        /// <summary>
        /// 判定波形表示エリア
        /// <para>差分波形表示モードでは使われません</para>
        /// </summary>
        private protected WpfPlot _plotJudge { get; set; } = null;
        /// <summary>
        /// Step-line series built by drawGraphJudge; initChartJudge nulls it so the next draw adds
        /// a fresh one.
        /// </summary>
        private ScatterPlot _scatterPlotJudge { get; set; } = null;

        /// <summary>
        /// 差分波形表示エリア
        /// </summary>
        private protected WpfPlot _plotDiff { get; set; } = null;
        /// <summary>
        /// Difference series, reused the same way as _scatterPlotMeas through initChartDiff and
        /// drawGraphDiff.
        /// </summary>
        private ScatterPlot _scatterPlotDiff { get; set; } = null;
        #endregion

        #region カーソル線表示

        /// <summary>
        /// 開始・停止カーソル線（X軸に対して垂直に表示）
        /// </summary>
        private VLine _cursor1Line { get; set; }

        /// <summary>
        /// 開始・停止カーソル線（X軸に対して垂直に表示）
        /// </summary>
        private VLine _cursor2Line { get; set; }

        #endregion

        #region 特徴量グラフ

        /// <summary>
        /// 特徴量を表す陰影付きの折れ線
        /// </summary>
        private Dictionary<EnumFeaturesType, ScatterPlot> _dicScatterPlotFeature { get; set; } = null;

        #endregion

        #region 判定波形

        /// <summary>
        /// 判定波形用描画点を判定値からYの値に変更する
        /// <para>AMP情報選択時がJUDGEGRAPH_Y_MATCH</para>
        /// <para>AMP情報未選択時がJUDGEGRAPH_Y_NOTSET</para>
        /// <para>それ以外がJUDGEGRAPH_Y_UNMATCH</para>
        /// </summary>
        private static readonly double JUDGEGRAPH_Y_MATCH = 2.0;
        /// <summary>
        /// getNewYValueForJudgeGraph returns this when the masked bit is set and JUDGEGRAPH_Y_MATCH
        /// when it is clear, so the judgment trace is a square wave between 2.0 and 4.5.
        /// </summary>
        private static readonly double JUDGEGRAPH_Y_UNMATCH = 4.5;
        /// <summary>
        /// Only the starting value of judgeValue in drawGraphJudge; each sample overwrites it
        /// before it is used.
        /// </summary>
        private static readonly double JUDGEGRAPH_Y_NOTSET = 0.0;
        /// <summary>
        /// Selects which status array drawGraphJudge reads from the data controller for the current
        /// monitor signal.
        /// </summary>
        private enum JUDGE_STYLE
        {
            /// <summary>
            /// Reads GetCurrentAmpStatusArray; used for Timing, Enable and any monitor value the
            /// switch does not list.
            /// </summary>
            AmpStatus = 0,
            /// <summary>
            /// Reads GetCurrentJudgeArray; used for High, Pass and Low.
            /// </summary>
            JudgeStatus = 1,
            /// <summary>
            /// Reads GetCurrentOuterInputArray; used for the two external inputs.
            /// </summary>
            OuterInput = 2
        }

        #endregion

        #region Tab

        /// <summary>
        /// タブの番号
        /// </summary>
        public int TabNumber { get; set; }

        /// <summary>
        /// Built in the constructor as "Tab" plus TabNumber + 1, so tab 0 gives "Tab1"; it is
        /// passed to every SetLoggingInfo call.
        /// </summary>
        private string _tabId { get; set; }

        /// <summary>
        /// タブの名前
        /// </summary>
        public string TabHedder
        {
            get { return _tabHedder; }
            // SetProperty raises the change notification, so a bound caption follows each
            // setTabHedder call.
            set { SetProperty(ref _tabHedder, value); }
        }

        #endregion

        #region LogData
        /// <summary>
        /// 計測値ロギング情報リスト
        /// </summary>
        private List<LogInfo> _measLogInfo { get; set; }

        /// <summary>
        /// 差分波形ロギング情報リスト
        /// </summary>
        private List<LogInfo> _diffLogInfo { get; set; }

        /// <summary>
        /// 計測値出力情報
        /// </summary>
        private LogData _measLogData { get; set; }

        /// <summary>
        /// 差分波形出力情報
        /// </summary>
        private LogData _diffLogData { get; set; }
        #endregion

        #region AMPInfo

        /// <summary>
        /// AMP情報
        /// </summary>
        public AMP AmpInfo { get; private set; }

        #endregion

        #region 別ウィンドウからデータ取得

        /// <summary>
        /// 判定基準波形を読み込んでいるか
        /// </summary>
        public bool IsCriteriaDataImported { get; protected set; }

        /// <summary>
        /// 判定基準波形が設定されているかどうか
        /// </summary>
        public bool IsCriteriaDataExist
        {
            // Evaluated on every read, so it reflects ClearCriteria, SetCriteria, imports and
            // StartDrawingGraph at once. IsCriteriaDataImported, in contrast, becomes true within
            // this class only through importGraph.
            get { return _graphDataController.GetCriteria() != null; }
        }

        /// <summary>
        /// スーパーポジション判定：判定基準を表示するか　true：表示する　false：表示しない
        /// </summary>
        public bool IsDisplayCriteria
        {
            get { return _isDisplayCriteria; }
            set
            {
                // Toggling rebuilds the measured plot so that drawGraphCriteria adds or omits the
                // criteria line. The constructor also runs this setter, and there initChartMeas
                // returns at once because _plotMeas is still null.
                _isDisplayCriteria = value;
                RaisePropertyChanged("IsDisplayCriteria");
                initChartMeas();
            }
        }

        /// <summary>
        /// 判定基準波形のTab右側に出している線のFillの色
        /// </summary>
        public System.Windows.Media.Brush CriteriaColor
        {
            get { return _criteriaColor; }
            private set { SetProperty(ref _criteriaColor, value); }
        }


        /// <summary>
        /// チャンネルリスト
        /// </summary>
        public ObservableCollection<DisplyChannel> ChannelList { get; private set; }

        /// <summary>
        /// 選択されているチャンネル
        /// </summary>
        public DisplyChannel MeasChannel
        {
            get { return _measChannel; }
            set
            {
                _measChannel = value;
                NotifyPropertyChanged("MeasChannel");
                // Header and AMP info are derived from the new channel; a null channel leaves both
                // as they were.
                setTabHedder();
                // Copies the AMP unit at index ChannelNumber - 1, so channel 1 reads AMPUnit[0].
                setAmpInfo(_measChannel);
            }
        }

        /// <summary>
        /// 特徴量リスト
        /// </summary>
        public ObservableCollection<KeyValuePair<EnumFeaturesType, string>> FeaturesTypeList
        {
            get { return _featuresTypeList; }
            private set { SetProperty(ref _featuresTypeList, value); }
        }

        /// <summary>
        /// 選択されている特徴量
        /// </summary>
        public EnumFeaturesType SelectFeaturesType
        {
            get => _selectFeaturesType;
            set
            {
                _selectFeaturesType = value;
                NotifyPropertyChanged("SelectFeaturesType");
                setTabHedder();
                // Switching features renames the tab and changes which stored series is visible;
                // the data already collected for every feature stays in its series.
                showGraphFeatures(SelectFeaturesType);
            }
        }

        /// <summary>
        /// 開始カーソルの位置
        /// </summary>
        public int CursorPosition1
        {
            get { return _cursorPosition1; }
            set
            {
                // CursorPosition1_Second has no setter of its own, so its change is raised here
                // explicitly; the dialog and SetCursorPosition both write through this setter.
                SetProperty(ref _cursorPosition1, value);
                RaisePropertyChanged("CursorPosition1_Second");
            }
        }

        /// <summary>
        /// 小数点第３位まで秒を表示
        /// </summary>
        public double CursorPosition1_Second { get { return _cursorPosition1 / 1000.0; } }

        /// <summary>
        /// 停止カーソルの位置
        /// </summary>
        public int CursorPosition2
        {
            get { return _cursorPosition2; }
            set
            {
                SetProperty(ref _cursorPosition2, value);
                // Same explicit notification for the second cursor's seconds value.
                RaisePropertyChanged("CursorPosition2_Second");
            }
        }

        /// <summary>
        /// 小数点第３位まで秒を表示
        /// </summary>
        public double CursorPosition2_Second { get { return _cursorPosition2 / 1000.0; } }


        //メインウインドウに返す外部の計測開始/停止判定を表す名前を格納する配列
        public TriggerName TrigerNameInfo
        {
            // Trigger names written into the StartTrigger and StopTrigger header rows of the
            // measured and difference logs; they must be set before those logs open a file.
            get { return _triggerNameInfo; }
            set { _triggerNameInfo = value; }
        }

        /// <summary>
        /// Supplies the output folder, the three file names, the header memo and OutputLogFlag;
        /// while it is null, isOutputLog returns false and no logging runs.
        /// </summary>
        public OutputLogSettings OutputLogSettingInfo
        {
            get { return _outputLogSettings; }
            set { _outputLogSettings = value; }
        }


        /// <summary>
        /// 計測データ取得
        /// </summary>
        public ChartDataAccesser ChartDataAccesserObj { get; set; }

        /// <summary>
        /// グラフ描画中かどうか
        /// </summary>
        public bool IsDrawing
        {
            get { return _isDrawing; }
            private set
            {
                // Raised for bindings and read by isCanShowCursorInput, which blocks the cursor
                // dialog while drawing runs.
                _isDrawing = value;
                RaisePropertyChanged("IsDrawing");
            }
        }

        /// <summary>
        /// 計測グラフの中心位置（水平）
        /// </summary>
        public double MeasuredYCenter { get; set; }
        /// <summary>
        /// 差分波形の中心位置（水平）
        /// </summary>
        public double DifferenceYCenter { get; set; }
        /// <summary>
        /// 特徴量の中心位置（水平）
        /// </summary>
        public double StatisticsXCenter { get; set; }
        /// <summary>
        /// 特徴量の中心位置（水平）
        /// </summary>
        public double StatisticsYCenter { get; set; }

        /// <summary>
        /// X軸、Y軸、X軸の目盛りとタイトルの折り返しなどは的確な処理でないと処理が重くなる。
        /// <para>このフラグにより自動プロットの設定は的確な処理になる前はfalse、的確な処理になった以降はtrue</para>
        /// </summary>
        public bool PermitDrawGraph { get; set; }
        #endregion

        #region ロギング情報
        /// <summary>
        /// ロギング処理中の計測値用マスターデータのパス
        /// </summary>
        private protected string _masterFilePath { get; set; }

        /// <summary>
        /// 分析・表示用チャート設定データ
        /// </summary>
        private protected AnalysisChartSettings _analysisChartSettingInfo { get; set; }

        #endregion

        #region 機能切り替え

        /// <summary>
        /// SuperPosition selects the judgment plot and any other value selects the difference plot,
        /// both in StartDrawingGraph and in setIsMoveCursorLine; its integer value is also passed
        /// to ExportMasterData and ChartUtil.SaveAnalysisChartSettings.
        /// </summary>
        private protected BaseGraphMain.GraphFunctionType _currentGraphFunction { get; set; }

        #endregion

        #region 初回グラフ描画

        private protected bool _isInitGraph { get; set; }

        #endregion

        #region 判定OK/NG状態を取得する

        /// <summary>
        /// IC/IM/NG/再計測
        /// </summary>
        private protected Common.Enums.MonitorIO.EnumMonitorIO _monitorIO { get; set; }

        #endregion

        #endregion

        #region コマンド

        #region カーソル入力

        private DelegateCommand<string> _showCursorInput;

        public DelegateCommand<string> ShowCursorInput
        {
            get
            {
                // Created on first access so every binding shares one command instance; its
                // can-execute check forwards the option but looks only at IsDrawing.
                if (_showCursorInput == null)
                {
                    _showCursorInput = new DelegateCommand<string>(
                        option => showCursorInput((string)option),
                        option => isCanShowCursorInput((string)option));
                }
                return _showCursorInput;
            }
        }

        #endregion

        #region マスターデータの読込

        private DelegateCommand _importGraph;

        public DelegateCommand ImportGraph
        {
            get
            {
                // Import stays executable at all times because isCanImportGraph returns true.
                if (_importGraph == null)
                {
                    _importGraph = new DelegateCommand(
                        () => importGraph(),
                        () => isCanImportGraph());
                }
                return _importGraph;
            }
        }

        #endregion

        #region マスターデータの保存

        private DelegateCommand _exportGraph;

        public DelegateCommand ExportGraph
        {
            get
            {
                // Export is executable only while criteria exist, which matches the null check at
                // the start of exportGraph.
                if (_exportGraph == null)
                {
                    _exportGraph = new DelegateCommand(
                        () => exportGraph(),
                        () => isCanExportGraph());
                }
                return _exportGraph;
            }
        }

        #endregion

        #region ズーム

        /// <summary>
        /// Every zoom command pairs a ChartLimits scale step with a setter that re-applies the
        /// axis, and all of them share isCanZoom, which returns true.
        /// </summary>
        private DelegateCommand _zoomInYaxis;
        /// <summary>
        /// Y軸を拡大するコマンド
        /// </summary>
        public DelegateCommand ZoomInYaxis
        {
            get
            {
                if (_zoomInYaxis == null)
                {
                    _zoomInYaxis = new DelegateCommand(
                        () => zoomInYaxis(),
                        () => isCanZoom());
                }
                return _zoomInYaxis;
            }
        }

        private DelegateCommand _zoomOutYaxis;
        /// <summary>
        /// Y軸を縮小するコマンド
        /// </summary>
        public DelegateCommand ZoomOutYaxis
        {
            get
            {
                if (_zoomOutYaxis == null)
                {
                    _zoomOutYaxis = new DelegateCommand(
                        () => zoomOutYaxis(),
                        () => isCanZoom());
                }
                return _zoomOutYaxis;
            }
        }

        private DelegateCommand _zoomInXaxis;
        /// <summary>
        /// X軸を拡大するコマンド
        /// </summary>
        public DelegateCommand ZoomInXaxis
        {
            get
            {
                if (_zoomInXaxis == null)
                {
                    _zoomInXaxis = new DelegateCommand(
                        () => zoomInXaxis(),
                        () => isCanZoom());
                }
                return _zoomInXaxis;
            }
        }

        private DelegateCommand _zoomOutXaxis;
        /// <summary>
        /// X軸を縮小するコマンド
        /// </summary>
        public DelegateCommand ZoomOutXaxis
        {
            get
            {
                if (_zoomOutXaxis == null)
                {
                    _zoomOutXaxis = new DelegateCommand(
                        () => zoomOutXaxis(),
                        () => isCanZoom());
                }
                return _zoomOutXaxis;
            }
        }

        /// <summary>
        /// Difference zoom affects Y only; X follows the measured plot through setScaleXAxis and
        /// refreshPlotDiff.
        /// </summary>
        private DelegateCommand _zoomInDiffYCommand;
        /// <summary>
        /// Y軸(差分波形)を拡大するコマンド
        /// </summary>
        public DelegateCommand ZoomInDiffYCommand
        {
            get
            {
                if (_zoomInDiffYCommand == null)
                {
                    _zoomInDiffYCommand = new DelegateCommand(
                        () => zoomInDiffYaxis(),
                        () => isCanZoom());
                }
                return _zoomInDiffYCommand;
            }
        }

        private DelegateCommand _zoomOutDiffYCommand;
        /// <summary>
        /// Y軸(差分波形)を縮小するコマンド
        /// </summary>
        public DelegateCommand ZoomOutDiffYCommand
        {
            get
            {
                if (_zoomOutDiffYCommand == null)
                {
                    _zoomOutDiffYCommand = new DelegateCommand(
                        () => zoomOutDiffYaxis(),
                        () => isCanZoom());
                }
                return _zoomOutDiffYCommand;
            }
        }

        /// <summary>
        /// Feature X is the cycle number, so these commands change how many cycles fit in the
        /// window, clamped by setFeatureScaleX.
        /// </summary>
        private DelegateCommand _zoomInFeaturesXCommand;
        /// <summary>
        /// X軸(特徴量)を拡大するコマンド
        /// </summary>
        public DelegateCommand ZoomInFeaturesXCommand
        {
            get
            {
                if (_zoomInFeaturesXCommand == null)
                {
                    _zoomInFeaturesXCommand = new DelegateCommand(
                        () => zoomInFeaturesXaxis(),
                        () => isCanZoom());
                }
                return _zoomInFeaturesXCommand;
            }
        }

        private DelegateCommand _zoomOutFeaturesXCommand;
        /// <summary>
        /// X軸(特徴量)を縮小するコマンド
        /// </summary>
        public DelegateCommand ZoomOutFeaturesXCommand
        {
            get
            {
                if (_zoomOutFeaturesXCommand == null)
                {
                    _zoomOutFeaturesXCommand = new DelegateCommand(
                        () => zoomOutFeaturesXaxis(),
                        () => isCanZoom());
                }
                return _zoomOutFeaturesXCommand;
            }
        }

        private DelegateCommand _zoomInFeaturesYCommand;
        /// <summary>
        /// Y軸(特徴量)を拡大するコマンド
        /// </summary>
        public DelegateCommand ZoomInFeaturesYCommand
        {
            get
            {
                if (_zoomInFeaturesYCommand == null)
                {
                    _zoomInFeaturesYCommand = new DelegateCommand(
                        () => zoomInFeaturesYaxis(),
                        () => isCanZoom());
                }
                return _zoomInFeaturesYCommand;
            }
        }

        private DelegateCommand _zoomOutFeaturesYCommand;
        /// <summary>
        /// Y軸(特徴量)を縮小するコマンド
        /// </summary>
        public DelegateCommand ZoomOutFeaturesYCommand
        {
            get
            {
                if (_zoomOutFeaturesYCommand == null)
                {
                    _zoomOutFeaturesYCommand = new DelegateCommand(
                        () => zoomOutFeaturesYaxis(),
                        () => isCanZoom());
                }
                return _zoomOutFeaturesYCommand;
            }
        }
        #endregion

        #endregion

        #region コンストラクタ
        /// <summary>
        /// グラフ表示系のViewModelのコンストラクタ
        /// </summary>
        public BaseGraphViewModel(int tabNo)
        {
            // Drawing starts permitted; drawGraphMeas, drawGraphJudge, drawGraphDiff and the
            // non-initial refreshes check this flag on every call.
            PermitDrawGraph = true;

            // Default AMP used until a channel is selected; setAmpInfo then replaces it with the
            // instance from the sensor settings.
            AmpInfo = new AMP();

            TabNumber = tabNo;
            _tabId = $"Tab{TabNumber + 1}";

            IsCriteriaDataImported = false;
            // Runs the IsDisplayCriteria setter, which calls initChartMeas. That call returns
            // immediately because _plotMeas is null, which is why it can happen before
            // _graphDataController exists.
            IsDisplayCriteria = true;
            IsDrawing = false;
            _isInitGraph = false;

            // Log file lists and one-cycle buffers start empty; clearLogData replaces the buffers
            // again at every StartDrawingGraph.
            _measLogInfo = new List<LogInfo>();
            _diffLogInfo = new List<LogInfo>();
            _measLogData = new LogData();
            _diffLogData = new LogData();

            _dicScatterPlotFeature = new Dictionary<EnumFeaturesType, ScatterPlot>();

            ChannelList = new ObservableCollection<DisplyChannel>();

            // Created with this tab's number; StartDrawingGraph clears it and Dispose releases it.
            ChartDataAccesserObj = new ChartDataAccesser(TabNumber);

            _chartLimits = new ChartLimits();

            // Lines not yet on any plot, so SetCursorPosition and setIsMoveCursorLine have objects
            // to touch before initCursorLine replaces them with lines added to a plot.
            _cursor1Line = new VLine();
            _cursor2Line = new VLine();

            // Shared source of the measured, criteria, difference, status and feature arrays for
            // every draw method, and of the DataInterval used to space their X positions.
            _graphDataController = new DispGraphData.DispGraphDataController();

            //// 言語リソース変更通知
            ResourceService.Current.PropertyChanged += ResourceService_PropertyChanged;
        }
        /// <summary>
        /// 言語リソース変更通知
        /// </summary>
        private void ResourceService_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            try
            {
                // Rebuilds every entry so that the names are read again from FeaturesType.GetName
                // after the language resource changes.
                FeaturesTypeList.Clear();
                foreach (EnumFeaturesType item in Enum.GetValues(typeof(EnumFeaturesType)))
                {
                    FeaturesTypeList.Add(new KeyValuePair<EnumFeaturesType, string>(item, FeaturesType.GetName(item)));
                }

                // Re-raising the selection lets bindings match the selected feature against the
                // refilled list, and the tab header is rebuilt so it carries the new feature name.
                RaisePropertyChanged(nameof(SelectFeaturesType));
                setTabHedder();
            }
            catch (Exception exception)
            {
                exception.OutputExceptionError();
            }
        }
        #endregion

        #region パブリックメソッド

        /// <summary>
        /// ViewInfo(画面に定義したコントロールにバインドしたプロパティ)を全てnullまたは空にします。<br/>
        /// </summary>
        public virtual void ClearViewInfo()
        {
            // Leaves FeaturesTypeList null, so InitViewInfo has to run before anything touches
            // that list again.
            CriteriaColor = null;
            FeaturesTypeList.Clear();
            FeaturesTypeList = null;
            ChannelList.Clear();
        }
        /// <summary>
        /// ViewInfo(画面に定義したコントロールにバインドしたプロパティ)にアプリ開始時点の初期値を代入します。<br/>
        /// </summary>
        public virtual void InitViewInfo()
        {
            try
            {
                // 判定基準波形のTab右側に出している線のFillの色
                CriteriaColor = COLOR_SCATTER_LINE_CRITERIA.ConvMediaColorFromDrawingColor();

                // 特徴量
                FeaturesTypeList = new ObservableCollection<KeyValuePair<EnumFeaturesType, string>>();
                FeaturesTypeList.Clear();
                // One entry per EnumFeaturesType value, in enum order, each paired with its
                // display name.
                foreach (EnumFeaturesType item in Enum.GetValues(typeof(EnumFeaturesType)))
                {
                    FeaturesTypeList.Add(new KeyValuePair<EnumFeaturesType, string>(item, FeaturesType.GetName(item)));
                }

                // チャンネル
                var nChannels = MiscLibrary.GetAmpNumByProjectOpenStyle();
                // Channels are numbered from 1 up to the AMP count for the current project style;
                // setAmpInfo relies on this 1-based numbering when it indexes the AMP units.
                for (int i = 1; i <= nChannels; i++)
                {
                    ChannelList.Add(new DisplyChannel(i));
                }

                // 分析チャートコントロール画面データ表示周期固定間隔初期値の更新
                _graphDataController.DataInterval = App.MTool.ScreenSettings.SamplingInterval;

                IsCriteriaDataImported = false;
            }
            catch (Exception exception)
            {
                exception.OutputExceptionError();
            }
        }
        /// <summary>
        /// 分析チャート設定情報を設定
        /// </summary>
        /// <param name="analysisChartSettings">分析チャート設定情報(Tab毎)</param>
        public void SetAnalysisChartSettingInfo(AnalysisChartSettings analysisChartSettings)
        {
            // Must be set before logging or exporting, because isOutputLog and exportGraph read it
            // without a null check.
            _analysisChartSettingInfo = analysisChartSettings;
        }
        #endregion

        #region 共通のロギング処理
        /// <summary>
        /// ロギング出力用データクラスを初期化します
        /// </summary>
        private void clearLogData()
        {
            // Fresh buffers mean the first write after StartDrawingGraph buffers its cycle instead
            // of flushing data left over from the previous run.
            _measLogData = new LogData();
            _diffLogData = new LogData();
        }

        /// <summary>
        /// 分析結果をファイルに出力するか
        /// </summary>
        /// <returns>出力する:true 出力しない:false</returns>
        private bool isOutputLog()
        {
            // All three conditions must hold for any logging: settings present, the tab's chart
            // settings permit logging, and the user's output flag is on.
            if (_outputLogSettings == null)
                return false;

            if (!_analysisChartSettingInfo.PermitOutputLog)
                return false;

            return _outputLogSettings.OutputLogFlag;
        }
        /// <summary>
        /// ログファイルのヘッダの停止位置の文字列を取得します
        /// <para>範囲に含まれる位置に記号を付加し、文字列を返します。</para>
        /// </summary>
        /// <param name="startPoint">範囲の開始(0基底)</param>
        /// <param name="endPoint">範囲の終了(0基底)</param>
        /// <param name="interval">固定間引きの波形座標間隔</param>
        /// <returns>固定間引きの波形座標範囲に含まれる箇所に記号を付加した文字列</returns>
        private string getLogHedderPoint(double startPoint, double endPoint, int interval)
        {
            // Normalises the order, so a start cursor placed to the right of the end cursor still
            // yields Start before End; fractional positions are truncated by the casts.
            int start;
            int end;

            if (startPoint < endPoint)
            {
                start = (int)startPoint;
                end = (int)endPoint;
            }
            else
            {
                start = (int)endPoint;
                end = (int)startPoint;
            }

            string rtnString = "";
            int i;
            // With a positive interval it walks 0, interval, 2·interval and so on up to end +
            // interval, so the End column is reached. Example: start 3, end 7 and interval 2 give
            // two separators for 0 and 2, Start at 4, separators for 4 and 6, then End at 8.
            int max = end + interval;
            for (i = 0; i < max; i += interval)
            {
                if (i < start)
                {
                    rtnString += GraphLogging.GraphLogging.SEPARATOR;
                    continue;
                }
                else
                {
                    rtnString += STR_START_POINT;
                    break;
                }
            }

            // Resumes at the index where Start was written, because break skips the increment, so
            // that position adds both the Start text and a separator.
            for (; i < max; i += interval)
            {
                if (i < end)
                {
                    rtnString += GraphLogging.GraphLogging.SEPARATOR;
                    continue;
                }
                else
                {
                    rtnString += STR_END_POINT;
                    break;
                }
            }

            return rtnString;
        }

        /// <summary>
        /// 出力ファイルを閉じます
        /// </summary>
        public void StopLogOutput()
        {
            // Flushes and closes the measured and difference logs for the current channel, then
            // closes the feature log; it does nothing when logging is disabled.
            if (!isOutputLog())
                return;

            stoptLogMeas(MeasChannel);
            stoptLogDiff(MeasChannel);
            stopLogFeatures();
        }
        #endregion

        #region 計測値ロギング情報出力処理

        /// <summary>
        /// ロギングのヘッダ(計測値)情報をセットします
        /// </summary>
        private void setHedderMeasLoggingInfo(DisplyChannel displyChannel)
        {
            //ヘッダ情報の設定
            try
            {
                // Header rows go in a fixed order: model, head type and channel; one memo row per
                // comment line; start and stop triggers; the cursor points; then the column row.
                _measLoggingInfo.InitLogHedder();
                int start = CursorPosition1;
                int end = CursorPosition2;

                // StartPoint always holds the smaller cursor, e.g. cursors 800 and 200 produce
                // StartPoint 200 and EndPoint 800.
                if (CursorPosition1 > CursorPosition2)
                {
                    start = CursorPosition2;
                    end = CursorPosition1;
                }

                //Model,Type,CH
                string logLine = GraphLogging.GraphLogging.MakeListLine
                    (new string[] { AmpInfo.AMPType, AmpInfo.HeadType, "CH" + displyChannel.ChannelNumber });
                _measLoggingInfo.AddLogHedder(logLine);

                //メモ
                foreach (string memoLine in ChartUtil.StringSplitNewLine(_outputLogSettings.HeaderComment))
                {
                    // Each line of the header comment becomes its own memo row.
                    logLine = GraphLogging.GraphLogging.MakeListLine(new string[] { "memo", memoLine });
                    _measLoggingInfo.AddLogHedder(logLine);
                }

                // 計測開始トリガ、計測停止トリガ
                logLine = GraphLogging.GraphLogging.MakeListLine(new string[] { "StartTrigger", _triggerNameInfo.StartTriggerName1, _triggerNameInfo.StartTriggerName2, _triggerNameInfo.StartTriggerName3 });
                _measLoggingInfo.AddLogHedder(logLine);
                logLine = GraphLogging.GraphLogging.MakeListLine(new string[] { "StopTrigger", _triggerNameInfo.StopTriggerName1, _triggerNameInfo.StopTriggerName2, _triggerNameInfo.StopTriggerName3 });
                _measLoggingInfo.AddLogHedder(logLine);

                //開始時刻、停止時刻
                logLine = GraphLogging.GraphLogging.MakeListLine(new string[] { "StartPoint", start.ToString() });
                _measLoggingInfo.AddLogHedder(logLine);
                logLine = GraphLogging.GraphLogging.MakeListLine(new string[] { "EndPoint", end.ToString() });
                _measLoggingInfo.AddLogHedder(logLine);

                //サイクル番号,時間,****
                logLine = GraphLogging.GraphLogging.MakeListLine(new string[] { "Cycle", "TimeStamp" });
                // Appends the Start and End marker columns after Cycle and TimeStamp, laid out on
                // the same DataInterval steps as the value columns.
                logLine += getLogHedderPoint(start, end, _graphDataController.DataInterval);
                _measLoggingInfo.AddLogHedder(logLine);
            }
            catch (Exception e)
            {
                MiscLibrary.OutputExceptionError(e);
            }
        }

        /// <summary>
        /// ロギング(計測値)を出力します
        /// <para>サイクルが切り替わった時点で出力ファイルに書込みを行います</para>
        /// </summary>
        /// <param name="cycleNumber">サイクル番号</param>
        /// <param name="triggerTime">サイクル番号の開始日時</param>
        /// <param name="values">出力対象の計測値</param>
        /// <param name="displyChannel">DispGraphDataVisibleの指定チャンネル</param>
        public void WriteLogMeasData(int cycleNumber, DateTime triggerTime, double[] values, DisplyChannel displyChannel)
        {
            if (!isOutputLog())
                return;

            try
            {
                //計測値出力情報にデータをセットする
                //サイクル番号が変わっていたら、ファイルを開始して出力、計測値出力情報に保存
                if (_measLogData.CycleNumber == 0 || _measLogData.CycleNumber == cycleNumber)
                {
                    // The first data, or another call for the same cycle, only replaces the
                    // buffered values; nothing is written yet.
                    _measLogData.SetData(cycleNumber, triggerTime, values);
                }
                else
                {
                    //出力ファイルが未オープンならロギングを開始する
                    if (!_measLoggingInfo.IsOpen)
                        startLogMeas(displyChannel);

                    //各データを出力する
                    outputLogDetailMeas();
                    // A new cycle number first writes the previous cycle's buffer, then resets and
                    // refills it, so each row reaches the file one cycle late. Example: calls for
                    // cycles 1, 1 and 2 write cycle 1's latest values when the cycle 2 call
                    // arrives.
                    _measLogData.HasData = false;
                    _measLogData.SetData(cycleNumber, triggerTime, values);
                }
            }
            catch (Exception e)
            {
                MiscLibrary.OutputExceptionError(e);
            }
        }

        /// <summary>
        /// テキストファイルの出力を開始します
        /// </summary>
        private void startLogMeas(DisplyChannel displyChannel)
        {
            // Header is assembled before SetLoggingInfo and StartOutputLog, and the CriteriaData
            // row is appended as the last header line.
            setHedderMeasLoggingInfo(displyChannel);
            _measLoggingInfo.SetLoggingInfo(displyChannel.ChannelNumber, _outputLogSettings.OutputLogDir, _outputLogSettings.MeasuredLogFileName, _tabId);
            string addLine = getLogLineMasterData();
            _measLoggingInfo.AddLogHedder(addLine);

            // The path joins the file list only when StartOutputLog reports success.
            if (_measLoggingInfo.StartOutputLog())
                addMeasLogInfo(_measLoggingInfo.LogFilePath);
        }

        /// <summary>
        /// ロギング(計測値)ファイルリストに追加します
        /// </summary>
        /// <param name="logFilePath">ファイルパス</param>
        private void addMeasLogInfo(string logFilePath)
        {
            // IDs continue from the largest existing one, e.g. IDs 1, 2 and 5 give 6; an empty
            // list starts at 1.
            int newId = 1;

            try
            {
                if (_measLogInfo.Count > 0)
                    newId = _measLogInfo.Max(x => x.LogId) + 1;

                _measLogInfo.Add(new LogInfo(newId, logFilePath));
            }
            catch (Exception e)
            {
                MiscLibrary.OutputExceptionError(e);
            }
        }

        /// <summary>
        /// 判定基準波形のログファイル出力用文字列を取得します
        /// </summary>
        /// <returns>判定基準波形をログファイルに出力するための文字列</returns>
        private string getLogLineMasterData()
        {
            // The CriteriaData row is always written; it carries values only when criteria display
            // is on and the controller returns criteria resampled at the current interval.
            string logLine = GraphLogging.GraphLogging.MakeListLine(new string[] { "CriteriaData", "" });

            if (!IsDisplayCriteria)
            {
                return logLine;
            }

            double[] masterData = _graphDataController.GetCriteriaByInterval();

            if (masterData != null)
            {
                logLine += GraphLogging.GraphLogging.DoubleToString(masterData);
            }

            return logLine;
        }

        /// <summary>
        /// 計測値ロギング情報ファイルに1行出力する
        /// </summary>
        private void outputLogDetailMeas()
        {
            // Nothing is written while no file is open.
            if (!_measLoggingInfo.IsOpen)
                return;

            string logLine = "";

            try
            {
                // Each row is the cycle number, the trigger time with milliseconds, then the
                // buffered values.
                DateTime triggerTime = _measLogData.DataTime;

                //サイクル番号、日時の取得
                logLine = GraphLogging.GraphLogging.MakeListLine
                    (new string[] { _measLogData.CycleNumber.ToString(), triggerTime.ToString("yyyy/MM/dd HH:mm:ss.fff") });

                //詳細の取得
                logLine += GraphLogging.GraphLogging.DoubleToString(_measLogData.LogValues);

                //ログ取り込み
                bool isChangedFile;
                int missCount;
                // When OutputLog reports through isChangedFile that it switched to a new file,
                // that file is added to the list.
                if (_measLoggingInfo.OutputLog(logLine, out isChangedFile, out missCount))
                {
                    //ファイルがクローズされていたらファイの一覧を更新
                    if (isChangedFile)
                        addMeasLogInfo(_measLoggingInfo.LogFilePath);
                }
            }
            catch (Exception e)
            {
                MiscLibrary.OutputExceptionError(e);
            }
        }

        /// <summary>
        /// 計測値ロギング出力処理を終了する
        /// </summary>
        /// <param name="ch">チャンネル番号</param>
        private void stoptLogMeas(DisplyChannel ch)
        {
            // With a file open, any buffered cycle is written before closing. With no file yet but
            // cycle 1 buffered, the run produced a single cycle that never reached the
            // cycle-change path, so the file is opened and that cycle written here.
            if (_measLoggingInfo != null)
            {
                //ロギングをしていたらデータがあった場合は、出力して閉じる
                if (_measLoggingInfo.IsOpen)
                {
                    if (_measLogData.HasData)
                    {
                        outputLogDetailMeas();
                        _measLogData.HasData = false;
                    }
                }
                //1回だけの場合はロギングを開始する
                else if (_measLogData.CycleNumber == 1 && _measLogData.HasData)
                {
                    startLogMeas(ch);
                    outputLogDetailMeas();
                    _measLogData.HasData = false;
                }

                // Closing is requested whether or not a file was opened.
                _measLoggingInfo.ExitOutputLog(false);
            }
        }

        #endregion


        #region 差分波形ロギング情報出力処理

        /// <summary>
        /// ロギング情報(差分波形)の必要情報をセットします
        /// </summary>
        private void setHedderDiffLoggingInfo(DisplyChannel displyChannel)
        {
            //ヘッダ情報の設定
            try
            {
                // Same header layout as the measured log, written to the difference logger.
                _diffLoggingInfo.InitLogHedder();
                int start = CursorPosition1;
                int end = CursorPosition2;

                if (CursorPosition1 > CursorPosition2)
                {
                    start = CursorPosition2;
                    end = CursorPosition1;
                }

                //Model,Type,CH
                string logLine = GraphLogging.GraphLogging.MakeListLine
                    (new string[] { AmpInfo.AMPType, AmpInfo.HeadType, "CH" + displyChannel.ChannelNumber });
                _diffLoggingInfo.AddLogHedder(logLine);

                //メモ
                foreach (string memoLine in ChartUtil.StringSplitNewLine(_outputLogSettings.HeaderComment))
                {
                    logLine = GraphLogging.GraphLogging.MakeListLine(new string[] { "memo", memoLine });
                    _diffLoggingInfo.AddLogHedder(logLine);
                }

                // 計測開始トリガ、計測停止トリガ
                logLine = GraphLogging.GraphLogging.MakeListLine(new string[] { "StartTrigger", _triggerNameInfo.StartTriggerName1, _triggerNameInfo.StartTriggerName2, _triggerNameInfo.StartTriggerName3 });
                _diffLoggingInfo.AddLogHedder(logLine);
                logLine = GraphLogging.GraphLogging.MakeListLine(new string[] { "StopTrigger", _triggerNameInfo.StopTriggerName1, _triggerNameInfo.StopTriggerName2, _triggerNameInfo.StopTriggerName3 });
                _diffLoggingInfo.AddLogHedder(logLine);

                //開始時刻、停止時刻
                logLine = GraphLogging.GraphLogging.MakeListLine(new string[] { "StartPoint", start.ToString() });
                _diffLoggingInfo.AddLogHedder(logLine);
                logLine = GraphLogging.GraphLogging.MakeListLine(new string[] { "EndPoint", end.ToString() });
                _diffLoggingInfo.AddLogHedder(logLine);

                //サイクル番号,時間,****
                logLine = GraphLogging.GraphLogging.MakeListLine(new string[] { "Cycle", "TimeStamp" });
                logLine += getLogHedderPoint(start, end, _graphDataController.DataInterval);
                _diffLoggingInfo.AddLogHedder(logLine);
            }
            catch (Exception e)
            {
                MiscLibrary.OutputExceptionError(e);
            }
        }
        /// <summary>
        /// 差分波形を出力します
        /// <para>サイクルが切り替わった時点で出力ファイルに書込みを行います</para>
        /// </summary>
        /// <param name="cycleNumber">サイクル番号</param>
        /// <param name="triggerTime">サイクル番号の開始日時</param>
        /// <param name="values">出力対象の計測値</param>
        /// <param name="displyChannel">DispGraphDataVisibleの指定チャンネル</param>
        public void WriteLogDiffData(int cycleNumber, DateTime triggerTime, double[] values, DisplyChannel displyChannel)
        {
            if (!isOutputLog())
                return;

            try
            {
                //計測値出力情報にデータをセットする
                //サイクル番号が変わっていたら、ファイルを開始して出力、計測値出力情報に保存
                if (_diffLogData.CycleNumber == 0 || _diffLogData.CycleNumber == cycleNumber)
                {
                    // Same one-cycle buffering as WriteLogMeasData, using the difference buffer.
                    _diffLogData.SetData(cycleNumber, triggerTime, values);
                }
                else
                {
                    //出力ファイルが未オープンならロギングを開始する
                    if (!_diffLoggingInfo.IsOpen)
                        startLogDiff(displyChannel);

                    //各データを出力する
                    outputLogDetailDiff();
                    _diffLogData.HasData = false;
                    _diffLogData.SetData(cycleNumber, triggerTime, values);
                }
            }
            catch (Exception e)
            {
                MiscLibrary.OutputExceptionError(e);
            }
        }
        /// <summary>
        /// 差分波形ロギングファイルを作成します
        /// </summary>
        private void startLogDiff(DisplyChannel displyChannel)
        {
            setHedderDiffLoggingInfo(displyChannel);
            // Difference logs use the MasterDifferenceLogFileName setting and, unlike the measured
            // log, get no CriteriaData header row.
            _diffLoggingInfo.SetLoggingInfo(displyChannel.ChannelNumber, _outputLogSettings.OutputLogDir, _outputLogSettings.MasterDifferenceLogFileName, _tabId);

            if (_diffLoggingInfo.StartOutputLog())
                addDiffLogInfo(_diffLoggingInfo.LogFilePath);
        }
        /// <summary>
        /// ロギング(差分波形)ファイルリストを追加する
        /// </summary>
        /// <param name="logFilePath">ファイルパス</param>
        private void addDiffLogInfo(string logFilePath)
        {
            // ID numbering follows the same max + 1 rule as the measured file list.
            int newId = 1;

            try
            {
                if (_diffLogInfo.Count > 0)
                    newId = _diffLogInfo.Max(x => x.LogId) + 1;

                _diffLogInfo.Add(new LogInfo(newId, logFilePath));
            }
            catch (Exception e)
            {
                MiscLibrary.OutputExceptionError(e);
            }
        }
        /// <summary>
        /// 差分波形ロギング情報ファイルに1行出力する
        /// </summary>
        private void outputLogDetailDiff()
        {
            if (!_diffLoggingInfo.IsOpen)
                return;

            string logLine = "";

            try
            {
                DateTime triggerTime = _diffLogData.DataTime;

                //サイクル番号、日時の取得
                logLine = GraphLogging.GraphLogging.MakeListLine
                    (new string[] { _diffLogData.CycleNumber.ToString(), triggerTime.ToString("yyyy/MM/dd HH:mm:ss.fff") });

                //詳細の取得
                logLine += GraphLogging.GraphLogging.DoubleToString(_diffLogData.LogValues);

                //ログ取り込み
                bool isChangedFile;
                int missCount;
                if (_diffLoggingInfo.OutputLog(logLine, out isChangedFile, out missCount))
                {
                    //ファイルがクローズされていたらファイの一覧を更新
                    if (isChangedFile)
                        addDiffLogInfo(_diffLoggingInfo.LogFilePath);
                }
            }
            catch (Exception e)
            {
                MiscLibrary.OutputExceptionError(e);
            }
        }
        /// <summary>
        /// 差分波形ロギング出力処理を終了する
        /// </summary>
        /// <param name="ch">チャンネル番号</param>
        private void stoptLogDiff(DisplyChannel ch)
        {
            // Same flush-and-close rules as stoptLogMeas, including opening the file for a run
            // that produced only cycle 1.
            if (_diffLoggingInfo != null)
            {
                //ロギングをしていたらデータがあった場合は、出力して閉じる
                if (_diffLoggingInfo.IsOpen)
                {
                    if (_diffLogData.HasData)
                    {
                        outputLogDetailDiff();
                        _diffLogData.HasData = false;
                    }
                }
                //1回だけの場合はロギングを開始する
                else if (_diffLogData.CycleNumber == 1 && _diffLogData.HasData)
                {
                    startLogDiff(ch);
                    outputLogDetailDiff();
                    _diffLogData.HasData = false;
                }

                _diffLoggingInfo.ExitOutputLog(false);
            }
        }
        #endregion

        #region 特徴量ロギング出力処理

        /// <summary>
        /// ロギング情報(特徴量)にヘッダ情報をセットする
        /// </summary>
        private void setHedderFeaturesLoggingInfo(DisplyChannel displyChannel)
        {
            try
            {
                // Feature header has no trigger or cursor rows; its column row names the five
                // values in the index order drawGraphFeatures uses: max, min, average,
                // peak-to-peak, sum.
                _featuresLoggingInfo.InitLogHedder();

                //Model,Type,CH
                string logLine = GraphLogging.GraphLogging.MakeListLine
                    (new string[] { AmpInfo.AMPType, AmpInfo.HeadType, "CH" + displyChannel.ChannelNumber });
                _featuresLoggingInfo.AddLogHedder(logLine);

                //メモ
                foreach (string memoLine in ChartUtil.StringSplitNewLine(_outputLogSettings.HeaderComment))
                {
                    logLine = GraphLogging.GraphLogging.MakeListLine(new string[] { "memo", memoLine });
                    _featuresLoggingInfo.AddLogHedder(logLine);
                }

                //サイクル番号,時間,****
                logLine = GraphLogging.GraphLogging.MakeListLine
                    (new string[] { "Cycle", "TimeStamp", "MAX", "MIN", "AVE", "P-p", "SUM" });

                _featuresLoggingInfo.AddLogHedder(logLine);
            }
            catch (Exception e)
            {
                MiscLibrary.OutputExceptionError(e);
            }
        }

        /// <summary>
        /// 特徴量情報を出力します
        /// <para>サイクルが切り替わった時点で出力ファイルに書込みを行います</para>
        /// </summary>
        /// <param name="cycleNumber">サイクル番号</param>
        /// <param name="triggerTime">サイクル番号の開始日時</param>
        /// <param name="featuredValue">サイクル番号で求めた特徴量</param>
        /// <param name="displyChannel">DispGraphDataVisibleの指定チャンネル</param>
        public void WriteFeaturesLogData(int cycleNumber, DateTime triggerTime, double[] featuredValue, DisplyChannel displyChannel)
        {
            if (!isOutputLog())
                return;

            // A null feature array is skipped without touching the last-cycle marker.
            if (featuredValue == null)
                return;

            // Features are written at once rather than buffered, and a call repeating the last
            // written cycle number is ignored.
            if (_lastFeaturesCycleNumber == cycleNumber)
                return;

            _lastFeaturesCycleNumber = cycleNumber;
            
            try
            {
                if (!_featuresLoggingInfo.IsOpen)
                    startLogFeatures(displyChannel);

                string logLine = GraphLogging.GraphLogging.MakeListLine
                    (new string[] { cycleNumber.ToString(), triggerTime.ToString("yyyy/MM/dd HH:mm:ss.fff") });
                                
                logLine += GraphLogging.GraphLogging.DoubleToString(featuredValue);

                // The file-change flag and miss count are discarded, and feature files are not
                // added to any list.
                _featuresLoggingInfo.OutputLog(logLine, out _, out _);
            }
            catch (Exception e)
            {
                MiscLibrary.OutputExceptionError(e);
            }
        }
        /// <summary>
        /// 特徴量ロギングファイルを作成する
        /// </summary>
        private void startLogFeatures(DisplyChannel displyChannel)
        {
            _lastFeaturesCycleNumber = -1;
            setHedderFeaturesLoggingInfo(displyChannel);
            _featuresLoggingInfo.SetLoggingInfo(displyChannel.ChannelNumber, _outputLogSettings.OutputLogDir, _outputLogSettings.StatisticsLogFileName, _tabId);
            _featuresLoggingInfo.StartOutputLog();
        }

        /// <summary>
        /// 特徴量ロギング出力処理を終了する
        /// </summary>
        private void stopLogFeatures()
        {
            if (_featuresLoggingInfo != null)
            {
                _featuresLoggingInfo.ExitOutputLog(false);
            }
        }
        #endregion

        #region その他の共通処理

        /// <summary>
        /// 判定基準波形をクリアします
        /// </summary>
        public void ClearCriteriaData()
        {
            //判定基準波形を初期化する
            _graphDataController.ClearCriteria();
        }
        /// <summary>
        /// 計測データバッファからPtpバッファに取得した判定基準波形を全波形から一周期分の波形に変換させます
        /// </summary>
        protected void setCriteriaDataFromFirstChart()
        {
            // Copies the master data the tool holds for this tab into the controller; a size of
            // zero or less leaves the controller's criteria untouched.
            int size = App.MTool.GetMasterDataSize(TabNumber);
            if (size <= 0)
                return;

            try
            {
                var masterData = new double[size];
                // Buffer is sized from GetMasterDataSize and filled in place by the tool.
                App.MTool.GetMasterData(masterData, TabNumber);
                _graphDataController.SetCriteria(masterData);
            }
            catch (Exception e)
            {
                e.OutputExceptionError();
            }
        }

        /// <summary>
        /// カーソル表示ダイアログの表示
        /// </summary>
        /// <param name="option">ボタン</param>
        private void showCursorInput(string option)
        {
            // Any parameter other than "1" or "2" returns before a dialog is created.
            if (!CURSOR_INPUT_LIST.Contains(option))
            {
                return;
            }

            try
            {
                using (var viewModel = new Common.Dialogs.CursorInput.CursorInputViewModel())
                {
                    double current = 0.0;

                    if ("1".Equals(option) || "2".Equals(option))
                    {
                        viewModel.Title = Properties.Resources.CursorSetting_TitleFeature;

                        if ("1".Equals(option))
                        {
                            // The dialog works in seconds, so CursorPosition1 of 1500 opens it at
                            // 1.5.
                            current = CursorPosition1 / 1000.0;
                        }

                        if ("2".Equals(option))
                        {
                            current = CursorPosition2 / 1000.0;
                        }
                    }
                    viewModel.Init(current, 0.0, 60.0, 3);

                    var dialog = new Common.Dialogs.CursorInput.CursorInput();
                    dialog.DataContext = viewModel;
                    // Background is deactivated around the modal dialog and reactivated as soon as
                    // it closes, whatever the result.
                    MiscLibrary.DeactivateBackground();
                    bool? showDialog = dialog.ShowDialog();
                    MiscLibrary.ActivateBackground();

                    // false.Equals(showDialog) is true only for an explicit false result, which
                    // counts as cancel.
                    if (false.Equals(showDialog))
                    {
                        //キャンセル時
                        return;
                    }

                    switch (option)
                    {
                        case "1":
                            // Converts seconds back to the axis unit and truncates, e.g. 1.2345
                            // becomes 1234; the matching cursor line moves to the same X.
                            CursorPosition1 = (int)(viewModel.InputValue * 1000.0);
                            _cursor1Line.X = CursorPosition1;
                            break;
                        case "2":
                            CursorPosition2 = (int)(viewModel.InputValue * 1000.0);
                            _cursor2Line.X = CursorPosition2;
                            break;
                    }

                    // The measured plot is refreshed after the line moves; the difference plot is
                    // refreshed only when it exists.
                    _plotMeas.Refresh();
                    if (_plotDiff != null)
                    {
                        _plotDiff.Refresh();
                    }
                }
            }
            catch (Exception e)
            {
                e.OutputExceptionError();
            }
        }

        /// <summary>
        /// カーソル表示ダイアログが表示できるかのチェック
        /// </summary>
        /// <param name="option">ボタン</param>
        /// <returns>
        /// true:表示できる、false:表示できない
        /// </returns>
        private bool isCanShowCursorInput(string option)
        {
            // Blocks the dialog while drawing; the option is passed in but not examined.
            return !IsDrawing;
        }


        /// <summary>
        /// マスターデータの読込
        /// </summary>
        private void importGraph()
        {
            try
            {
                string defaultFolder = "";

                // Starts in the folder of the last imported or exported master file, otherwise in
                // the folder named by the MasterDataInitialDirectory configuration entry.
                if (!string.IsNullOrEmpty(_masterFilePath))
                {
                    defaultFolder = System.IO.Path.GetDirectoryName(_masterFilePath);
                }
                else
                {
                    defaultFolder = ConfigLib.GetConfigration("MasterDataInitialDirectory");
                }

                //ダイアログの表示
                var dlg = new OpenFileDialog()
                {
                    Title = Properties.Resources.SuperPosition_Criteria,
                    Filter = "CSV Files (*.csv)|*.csv",
                    InitialDirectory = defaultFolder,
                    CheckFileExists = true
                };

                if (dlg.ShowDialog() == false)
                    return;

                double[] masterData = Array.Empty<double>();

                //ファイル取得
                if (!App.MTool.ImportMasterData(dlg.FileName, ref masterData, TabNumber))
                {
                    // An import failure shows an error naming the file and leaves the current
                    // criteria unchanged.
                    MiscLibrary.OutputError(ErrorType.ErrorTypeEnum.E0003, MethodInfo.GetCurrentMethod().Name, "ImportMasterData", showMessageBox: true, Properties.Resources.Analize_MasterData, dlg.FileName);
                    return;
                }

                //I/Fからフィーチャー値のデータ数の取得
                int size = App.MTool.GetMasterDataSize(TabNumber);

                // Values are read back from the tool rather than taken from masterData, so a
                // reported size of zero also counts as a failure.
                if (size <= 0)
                {
                    MiscLibrary.OutputError(ErrorType.ErrorTypeEnum.E0003, MethodInfo.GetCurrentMethod().Name, "GetMasterDataSize", showMessageBox: true, Properties.Resources.Analize_MasterData, dlg.FileName);
                    return;
                }

                //I/Fからフィーチャーデータ取得
                masterData = new double[size];
                // Criteria are cleared and replaced only after both reads succeed, and
                // DataInterval is refreshed so the criteria are resampled at the current screen
                // sampling interval.
                App.MTool.GetMasterData(masterData, TabNumber);
                //判定基準波形を初期化する
                _graphDataController.ClearCriteria();
                //判定基準波形をセットする
                _graphDataController.SetCriteria(masterData);
                //分析チャートコントロール画面データ表示周期固定間隔の更新
                _graphDataController.DataInterval = App.MTool.ScreenSettings.SamplingInterval;

                // Import flag and remembered path change only on success; the path seeds the
                // folder of the next import or export dialog.
                IsCriteriaDataImported = true;
                _masterFilePath = dlg.FileName;

                // Redraws only while criteria display is on; otherwise the new criteria appear the
                // next time the measured plot is rebuilt with display enabled.
                if (IsDisplayCriteria)
                {
                    initChartMeas();
                    refreshPlotMeas(true);
                }

                App.logger.Info("Load Master Data:{0}", dlg.FileName);
            }
            catch (Exception e)
            {
                e.OutputExceptionError();
            }
        }

        /// <summary>
        /// インポートボタンが押下可能か
        /// </summary>
        /// <returns>常にtrueを返します</returns>
        private bool isCanImportGraph()
        {
            return true;
        }

        /// <summary>
        /// マスターデータの保存
        /// </summary>
        private void exportGraph()
        {
            try
            {
                // Without criteria a warning is shown and no dialog opens.
                if (_graphDataController.GetCriteria() == null)
                {
                    MiscLibrary.ShowWarningMessageBox(ErrorType.ErrorTypeEnum.W0024);
                    return;
                }

                string defaultFolder = string.Empty;

                if (!string.IsNullOrEmpty(_masterFilePath))
                {
                    defaultFolder = System.IO.Path.GetDirectoryName(_masterFilePath);
                }
                else
                {
                    defaultFolder = ConfigLib.GetConfigration("MasterDataInitialDirectory");
                }

                //ダイアログの表示
                var dlg = new SaveFileDialog()
                {
                    Title = Properties.Resources.SuperPosition_Criteria,
                    Filter = "CSV Files (*.csv)|*.csv",
                    InitialDirectory = defaultFolder,
                    OverwritePrompt = true,
                    CheckFileExists = false
                };

                if (dlg.ShowDialog() == false)
                    return;

                App.logger.Info(dlg.FileName);

                //テンキー選択のchがプラスなら、保存対象の波数チャンネルにchを付加する
                string fullPath = System.IO.Path.GetDirectoryName(dlg.FileName) + "\\" + System.IO.Path.GetFileNameWithoutExtension(dlg.FileName);
                // ExportMasterData receives the chosen path without its extension, the criteria,
                // the graph function as an integer and the tab number. The stored path is then
                // rebuilt with .csv, e.g. folder\name.csv is passed as folder\name and stored
                // again as folder\name.csv.
                if (!App.MTool.ExportMasterData(fullPath, _graphDataController.GetCriteria(), (int)_currentGraphFunction, TabNumber))
                {
                    MiscLibrary.OutputError(ErrorType.ErrorTypeEnum.E0011, MethodInfo.GetCurrentMethod().Name, "ExportMasterData", showMessageBox: true, Properties.Resources.SuperPosition_Criteria, dlg.FileName);
                    return;
                }

                //判定基準ファイルのファイルパス (ExportMasterData writes fullPath + ".csv")
                _masterFilePath = $"{fullPath}.csv";

                //上記を作成したら保存してある名前だけ(CHは除き、拡張子はつける)を書き込む
                _analysisChartSettingInfo.MasterFileName = _masterFilePath;
                // Stores the path in the tab's chart settings and saves them; a failure there is
                // reported, but the exported file remains.
                if (!ChartUtil.SaveAnalysisChartSettings
                    (_analysisChartSettingInfo, TabNumber, _currentGraphFunction))
                {
                    MiscLibrary.OutputError(ErrorType.ErrorTypeEnum.E0017, MethodInfo.GetCurrentMethod().Name, "Error on SaveAnalysisChartSettings", showMessageBox: true);
                }
            }
            catch (Exception e)
            {
                MiscLibrary.OutputExceptionError(e);
            }
        }

        /// <summary>
        /// エクスポートボタンが押下可能か
        /// </summary>
        /// <returns>ツールの設定値が存在する場合はtrueを返します</returns>
        private bool isCanExportGraph()
        {
            return _graphDataController.GetCriteria() != null;
        }

        /// <summary>
        /// 表示されているチャンネル情報をAMP情報にコピーする
        /// </summary>
        private void setAmpInfo(DisplyChannel displyChannel)
        {
            // A null channel or a channel number below 1 leaves AmpInfo unchanged; an index beyond
            // the unit list throws inside the try and is only logged.
            if (displyChannel == null)
                return;
            if (displyChannel.ChannelNumber < 1)
                return;
            try
            {
                AmpInfo = App.MTool.SensorNWUSetting.AMPUnit[displyChannel.ChannelNumber - 1];
            }
            catch (Exception e)
            {
                MiscLibrary.OutputExceptionError(e);
            }
        }


        /// <summary>
        /// マスターデータのファイルパスを取得します
        /// </summary>
        /// <returns>マスターデータのファイルパス</returns>
        public string GetMasterFilePath()
        {
            return _masterFilePath;
        }


        #endregion

        #region グラフ表示

        #region 共通

        /// <summary>
        /// チャートの共通部分の初期化
        /// </summary>
        private protected void initCommonGraph(WpfPlot wpfPlot)
        {
            // Applies the dark palette to figure, data area and grid; tick, axis label and title
            // colours are passed as null.
            wpfPlot.Plot.Style(
                figureBackground: COLOR_CHART_FIGUR_EBACKGROUND,
                dataBackground: COLOR_CHART_BACKGROUND,
                grid: COLOR_CHART_GRID,
                tick: null,
                axisLabel: null,
                titleLabel: null
            );
            wpfPlot.Plot.YAxis.TickLabelStyle(color: COLOR_CHART_TICKLABEL);
            wpfPlot.Plot.YAxis.MajorGrid(enable: true, lineWidth: 0.1f);
            wpfPlot.Plot.YAxis.MinorGrid(enable: false, color: null, lineWidth: null);
            wpfPlot.Plot.YAxis.TickMarkColor(COLOR_CHART_GRID, COLOR_CHART_GRID);
            wpfPlot.Plot.XAxis.TickLabelStyle(color: COLOR_CHART_TICKLABEL);
            wpfPlot.Plot.XAxis.MajorGrid(enable: true, lineWidth: 0.1f);
            wpfPlot.Plot.XAxis.MinorGrid(enable: false, color: null, lineWidth: null);
            wpfPlot.Plot.XAxis.TickMarkColor(COLOR_CHART_GRID, COLOR_CHART_GRID);

            //グラフのデフォルトの右クリック挙動無効
            wpfPlot.Configuration.Zoom = false;
            // Zoom and the double-click benchmark are switched off, so scale changes come from the
            // zoom commands rather than from the mouse.
            wpfPlot.Configuration.DoubleClickBenchmark = false;
        }
        /// <summary>
        /// X軸のスケールを変更する
        /// </summary>
        /// <param name="plot">チャートオブジェクト</param>
        /// <param name="xValue">X軸の最大値</param>
        /// <param name="startScaleX">X軸のスケール</param>
        private void setLimitsX(WpfPlot plot, double xValue, ChartScale startScaleX)
        {
            try
            {
                // Two cases move the X window. If the newest X has reached the right edge, the
                // window advances by half its width, e.g. 0–1000 with xValue 1000 becomes
                // 500–1500. If the window has left the configured start while data is still inside
                // the configured range, it snaps back to startScaleX. Otherwise the limits stay.
                AxisLimits axisLimits = plot.Plot.GetAxisLimits();

                double axisMin = 0.0;
                double axisMax = 0.0;
                bool isChange = false;
                double maxX = axisLimits.XMax;
                double minX = axisLimits.XMin;

                if (maxX <= xValue)
                {
                    // 最大値がグラフ限界値を超えている場合
                    double length = maxX - minX;
                    // Half the width is rounded to a whole unit before shifting both edges.
                    axisMin = minX + Math.Round(length / 2, 0);
                    axisMax = maxX + Math.Round(length / 2, 0);
                    isChange = true;
                }
                else if (minX != startScaleX.Min && xValue < startScaleX.Max)
                {
                    //現在位置が予定のMinではない
                    //そして予定のMaxを超えていない場合は、グラフを予定のスケールに合わせる
                    axisMin = startScaleX.Min;
                    axisMax = startScaleX.Max;
                    isChange = true;
                }

                //スケーリング
                if(isChange)
                    plot.Plot.SetAxisLimitsX(xMin: axisMin, xMax: axisMax);
            }
            catch (Exception e)
            {
                MiscLibrary.OutputExceptionError(e);
            }
        }
        /// <summary>
        /// X軸の表示フォーマットをmsからsに変更
        /// </summary>
        private protected string tickFormatterXAxis(double position)
        {
            // ms -> sに変更
            double tick = position / 1000.0;
            // 小数点第1位まで秒を表示
            return $"{ tick:F1}" + "s";
        }
        /// <summary>
        /// X軸の表示フォーマットを
        /// </summary>
        private protected string tickFormatterXAxis2(double position)
        {
            // Counterpart of tickFormatterXAxis, which shows positions as seconds with one decimal
            // (1500 gives "1.5s"); this one prints the position unchanged.
            return $"{ position}";
        }
        #endregion

        #region 計測値グラフ

        /// <summary>
        /// 計測値波形を初期化します
        /// </summary>
        protected void initChartMeas()
        {
            // Returns while no plot is attached.
            if (_plotMeas == null)
            {
                return;
            }

            //スケールの中心位置を取得
            _plotMeas.Plot.RenderLock();

            try
            {
                // Captures the current limits into _axisLimitMeas before clearing, so the refresh
                // at the end restores the Y range that was on screen.
                getCenterYMeas();
            }
            catch (Exception e)
            {
                MiscLibrary.OutputExceptionError(e, "getCenterYMeas");
            }

            // Each step has its own try, so an exception in any of them still lets the code reach
            // RenderUnlock below.
            IPlottable[] plottables = null;

            try
            {
                plottables = _plotMeas.Plot.GetPlottables();

            }
            catch (Exception e)
            {
                MiscLibrary.OutputExceptionError(e, "GetPlottables");
            }

            try
            {
                if (plottables != null)
                {
                    //標準出力解析では、_plotMeas.Plot.Clear()を呼び出すとVLineも消えてしまうので、VLine以外を削除する
                    foreach (var item in plottables)
                    {
                        // VLine items such as the cursor lines from initCursorLine are kept;
                        // everything else, including the previous criteria line, is removed.
                        if (item.GetType() == typeof(VLine))
                            continue;

                        _plotMeas.Plot.Remove(item);
                    }
                }
            }
            catch (Exception e)
            {
                MiscLibrary.OutputExceptionError(e, "Plot.Remove");
            }

            // Dropping the removed series reference makes drawGraphMeas add a new one on its next
            // call.
            _scatterPlotMeas = null;
            _plotMeas.Plot.RenderUnlock();

            // 判定基準波形を描画する
            drawGraphCriteria();
            // グラフを更新する
            refreshPlotMeas(isInit: true);
        }
        /// <summary>
        /// 計測値波形を描画します
        /// </summary>
        /// <param name="cycleNumber">サイクル番号</param>
        protected void drawGraphMeas(int cycleNumber)
        {
            if (!PermitDrawGraph)
                return;

            //判定基準波形をチェックする
            if (!_graphDataController.HasCurrentData())
            {
                return;
            }

            //計測波形を取得する
            double[] measureArr = _graphDataController.GetCurrentMeasuredArray();

            if (measureArr == null)
            {
                return;
            }

            //計測時刻配列を作る
            int interval = _graphDataController.DataInterval;
            // X positions come from ChartUtil.GetSkipedPoints over the array length at
            // DataInterval spacing; an empty result stops the draw before anything is locked.
            double[] measureTimeArr = ChartUtil.GetSkipedPoints(0, measureArr.Length, interval);

            if (measureTimeArr == null || measureTimeArr.Length == 0)
            {
                return;
            }

            //X軸の目盛の数を決める。いくつかの折返しの計算になる
            //例① 1秒が最大なら、1秒間で2500個の散布図になる。MAX2500個取得するのに1秒必要
            //② 1000msの最終点は999（0スタートなので）になる
            double measTime = measureTimeArr[^1]; // measureTimeArrの最後尾の要素を取得

            //以降はスケーリング処理。1回のみにして高速化する
            //計測開始よりはやい場合はプロットをCriteriaの始めに設定する。
            //また、計測波数より大きい場合は、最大時間に15分割で設定する。
            _plotMeas.Plot.RenderLock();

            try
            {
                // The scroll decision uses the last X position, following the rules in setLimitsX.
                ChartScale measX = _chartLimits.GetChartScaleXmeas();

                setLimitsX(_plotMeas, measTime, measX);
            }
            catch (Exception e)
            {
                MiscLibrary.OutputExceptionError(e, "setLimitsX");
            }

            try
            {
                if (_scatterPlotMeas != null)
                {
                    // Updating the existing series avoids adding a new plottable for every cycle.
                    _scatterPlotMeas.Update(measureTimeArr, measureArr);
                }
                else
                {
                    _scatterPlotMeas =
                        _plotMeas.Plot.AddScatter(measureTimeArr, measureArr, color: COLOR_SCATTER_LINE_MEAS, lineWidth: 1.5f, markerSize: 0, markerShape: MarkerShape.filledCircle, lineStyle: LineStyle.Solid);
                }
            }
            catch (Exception e)
            {
                MiscLibrary.OutputExceptionError(e, "_scatterPlotMeas");
            }

            _plotMeas.Plot.RenderUnlock();

            //グラフを更新する
            refreshPlotMeas(isInit: false);

        }
        /// <summary>
        /// 計測値波形のグラフ表示を更新する
        /// </summary>
        private void refreshPlotMeas(bool isInit)
        {
            // An initial refresh runs even when drawing is not permitted, so a rebuilt plot still
            // gets its base limits.
            if (!isInit && !PermitDrawGraph)
            {
                return;
            }

            try
            {
                _plotMeas.Plot.RenderLock();

                // X軸の新しいスケールを取得
                ChartScale measX = _chartLimits.GetChartScaleXmeas();

                // 大きくスケールが変わるので、下記プロパティが引継がれないので再度設定
                if (isInit == true)
                {
                    // Initial refresh snaps X to the configured range.
                    _plotMeas.Plot.SetAxisLimitsX(measX.Min, measX.Max);
                }
                else if (_scatterPlotMeas != null)
                {
                    // Scroll example: with a configured range of 0–1000 (length 1000) and data
                    // reaching 1200, the window becomes 400–1400, which leaves a fifth of the
                    // width ahead of the newest point.
                    double maxX = _scatterPlotMeas.Xs.Max();
                    if (maxX > measX.Max)
                    {
                        // グラフ限界値を超えている場合はグラフをスクロールさせる
                        double length = measX.Length / 5; // Ｘ軸は１秒を５分割
                        _plotMeas.Plot.SetAxisLimitsX((double)(maxX - length * 4), (double)(maxX + length));
                        _plotMeas.Plot.XAxis.ManualTickSpacing(measX.TickSpacing);
                    }
                    else
                    {
                        // グラフ限界値を超えていない場合は判定基準波形のスケールのままにする
                        _plotMeas.Plot.SetAxisLimitsX(measX.Min, measX.Max);
                    }
                }

                // Y軸のスケールは変わらないので、X軸だけ設定する
                _plotMeas.Plot.SetAxisLimitsY(_axisLimitMeas.YMin, _axisLimitMeas.YMax);

                // Unlocks only after both axes are set; the Y range came from _axisLimitMeas, the
                // value last stored by getCenterYMeas or setScaleYAxis.
                _plotMeas.Plot.RenderUnlock();

                // グラフを更新する
                //UIを別スレッドで更新
                _plotMeas.Dispatcher.Invoke(() =>
                {
                    // Dispatcher.Invoke runs Refresh synchronously on the thread that owns the
                    // control, whichever thread called this method.
                    _plotMeas.Refresh();
                });
            }
            catch (Exception e)
            {
                MiscLibrary.OutputExceptionError(e);
            }
        }
        /// <summary>
        /// 判定基準波形を描画します
        /// </summary>
        private void drawGraphCriteria()
        {
            // Each call adds a new series that is not stored; the next initChartMeas removes it
            // with the other non-VLine items, so calling this twice without that reset draws two
            // criteria lines.
            if (IsDisplayCriteria)
            {
                // Criteria are resampled at DataInterval, and GetSkipedPoints uses the same
                // interval, so their X positions match the measured series.
                double[] criteria = _graphDataController.GetCriteriaByInterval();
                if (criteria != null)
                {
                    try
                    {
                        double[] xs = ChartUtil.GetSkipedPoints(0, criteria.Length, _graphDataController.DataInterval);
                        if (xs.Length > 0)
                        {
                            _plotMeas.Plot.RenderLock();
                            _plotMeas.Plot.AddScatter(xs,
                                    criteria, color: COLOR_SCATTER_LINE_CRITERIA, lineWidth: 1.0f, markerSize: 0, markerShape: MarkerShape.filledCircle, lineStyle: LineStyle.Solid);
                            _plotMeas.Plot.RenderUnlock();
                        }
                    }
                    catch (Exception e)
                    {
                        MiscLibrary.OutputExceptionError(e);
                    }
                }
            }
        }
        #endregion
        #region 特徴量グラフ

        /// <summary>
        /// 特徴量グラフを初期化します
        /// </summary>
        protected void initChartFeatures()
        {
            if (_plotFeatures == null)
            {
                return;
            }

            if (_dicScatterPlotFeature == null)
            {
                return;
            }

            try
            {
                // Stores the current centres before the items are removed.
                getCenterStatistics();

                // The tooltip and highlight marker are removed with the other items, so their
                // references are cleared; ShowToolTip and createHighlightedPoint recreate them on
                // demand.
                _featuresTooltip = null;
                _highlightedPoint = null;

                foreach (var item in _plotFeatures.Plot.GetPlottables())
                {
                    // HLine items survive; every series and marker is removed.
                    if (item.GetType() == typeof(HLine))
                        continue;

                    _plotFeatures.Plot.Remove(item);
                }

                // Emptied so addLineFeatures starts new series from the next cycle.
                _dicScatterPlotFeature.Clear();
                refreshPlotFeature(isInit: true);
            }
            catch (Exception e)
            {
                MiscLibrary.OutputExceptionError(e);
            }
        }
        /// <summary>
        /// 特徴量を描画する
        /// </summary>
        /// <param name="cycleNumber">サイクル番号</param>
        /// <param name="targerFeaturesType">こっちのグラフを前面に表示する特徴量グラフ</param>
        protected void drawGraphFeatures(int cycleNumber, EnumFeaturesType targerFeaturesType)
        {
            // Stored first, because refreshPlotFeature uses it to keep the newest cycle in view
            // even when no feature values arrive.
            _lastCycleNumber = cycleNumber;

            //特徴量を取得
            double[] featuredValues = _graphDataController.GetNewFeaturedValues();

            if (featuredValues == null)
            {
                return;
            }

            try
            {
                // Indices 0–4 of the controller's feature array are taken as max, min, average,
                // peak-to-peak and sum, the same order as the feature log columns.
                addLineFeatures(EnumFeaturesType.Max, cycleNumber, featuredValues[0]);
                addLineFeatures(EnumFeaturesType.Min, cycleNumber, featuredValues[1]);
                addLineFeatures(EnumFeaturesType.Ave, cycleNumber, featuredValues[2]);
                addLineFeatures(EnumFeaturesType.Pp, cycleNumber, featuredValues[3]);
                addLineFeatures(EnumFeaturesType.Sum, cycleNumber, featuredValues[4]);
                // All five series are updated while hidden, then only the requested type is shown.
                showGraphFeatures(targerFeaturesType);
            }
            catch (Exception e)
            {
                MiscLibrary.OutputExceptionError(e);
            }
        }
        /// <summary>
        /// 特徴量グラフに線を追加する
        /// </summary>
        /// <param name="featuresType">グラフの種類</param>
        /// <param name="cycleNumber">サイクル番号(X軸の値)</param>
        /// <param name="featuredValue">特徴量</param>
        private void addLineFeatures(EnumFeaturesType featuresType, int cycleNumber, double featuredValue)
        {

            try
            {

                bool isExists = _dicScatterPlotFeature.Where(x => x.Key == featuresType).Any();

                _plotFeatures.Plot.RenderLock();

                ScatterPlot plot;

                // A new series starts with its point duplicated, e.g. cycle 3 and value 1.2 give
                // Xs [3, 3] and Ys [1.2, 1.2].
                if (!isExists)
                {
                    //辞書に無いので新規作成
                    double[] xvalues = [cycleNumber, cycleNumber];
                    double[] yvalues = [featuredValue, featuredValue];

                    plot = _plotFeatures.Plot.AddScatter(xvalues, yvalues, color: COLOR_SCATTER_LINE_FEATURES, lineWidth: 1.0f, markerSize: 4.0f, markerShape: MarkerShape.filledCircle, lineStyle: LineStyle.Solid);
                    _dicScatterPlotFeature.Add(featuresType, plot);
                }
                else
                {
                    //辞書にあるのでXYを追加
                    plot = _dicScatterPlotFeature[featuresType];
                    // Appends only when the last point differs in cycle or value, so repeated
                    // calls for one cycle do not grow the series.
                    double[] xvalues = plot.Xs;
                    double[] yvalues = plot.Ys;

                    //同じ値だったら無駄な処理をしないように追加しない
                    if (xvalues[^1] != cycleNumber || yvalues[^1] != featuredValue)
                    {
                        // At DATA_COUNT_MAX entries or more, delCount = Length - DATA_COUNT_MAX +
                        // 1 entries are shifted out from the front by ChartUtil.ShiftArray, so
                        // exactly the maximum gives 1. The last slot is then overwritten with the
                        // new point.
                        if (xvalues.Length >= DispGraphData.DispGraphDataController.DATA_COUNT_MAX)
                        {
                            //要素数が指定数以上なら、最初側の値を削る
                            int delCount = xvalues.Length - DispGraphData.DispGraphDataController.DATA_COUNT_MAX + 1;
                            xvalues = ChartUtil.ShiftArray(xvalues, delCount);
                            yvalues = ChartUtil.ShiftArray(yvalues, delCount);
                        }
                        else
                        {
                            //要素数が指定数以下なら、配列数を1増やす。
                            Array.Resize(ref xvalues, xvalues.Length + 1);
                            Array.Resize(ref yvalues, yvalues.Length + 1);
                        }

                        //X値、Y値に値を追加
                        xvalues[^1] = cycleNumber;
                        yvalues[^1] = featuredValue;
                        // Array.Resize and ShiftArray hand back arrays the series does not yet
                        // reference, so Update must pass them in explicitly.
                        plot.Update(xvalues, yvalues);
                    }
                }

                // Every touched series is hidden here; showGraphFeatures decides which one becomes
                // visible.
                plot.IsVisible = false;

                _plotFeatures.Plot.RenderUnlock();

            }
            catch (Exception e)
            {
                MiscLibrary.OutputExceptionError(e);
            }
        }

        /// <summary>
        /// 特徴量のグラフ表示を更新する
        /// </summary>
        private void refreshPlotFeature(bool isInit)
        {
            try
            {
                //プロットの変更が全部完了してからレンダリングを図るように設定
                _plotFeatures.Plot.RenderLock();
                //現在のスケールは引き継がれるので、それ以外の設定を再度設定
                AxisLimits axisLimits = _plotFeatures.Plot.GetAxisLimits();
                // Y keeps the plot's current range.
                _plotFeatures.Plot.SetAxisLimitsY(axisLimits.YMin, axisLimits.YMax);

                if (isInit == true)
                {
                    ChartScale featuresX = _chartLimits.GetChartScaleXfeatures();
                    _plotFeatures.Plot.SetAxisLimitsX(featuresX.Min, featuresX.Max);
                }
                else
                {
                    // Scroll rules, with 0–100 shown: cycle 150 moves the window to 50–150, cycle
                    // 60 keeps it, and a cycle below 0 starts the window at that cycle with the
                    // same width.
                    double scaleLength = axisLimits.XMax - axisLimits.XMin;

                    if (_lastCycleNumber < axisLimits.XMin)
                    {
                        //グラフの最小値を超えていたらグラフを最大値に合わせる
                        _plotFeatures.Plot.SetAxisLimitsX(_lastCycleNumber, (double)(_lastCycleNumber + scaleLength));
                    }
                    else if (_lastCycleNumber < axisLimits.XMax)
                    {
                        //グラフの最小値が超えていないと、現状のグラフを表示する
                        _plotFeatures.Plot.SetAxisLimitsX(axisLimits.XMin, axisLimits.XMax);
                    }
                    else
                    {
                        //グラフの最大値を超えていたらグラフを最小値に合わせる
                        _plotFeatures.Plot.SetAxisLimitsX((double)(_lastCycleNumber - scaleLength), _lastCycleNumber);
                    }

                }


                _plotFeatures.Plot.RenderUnlock();

                //UIを別スレッドで更新
                _plotFeatures.Dispatcher.Invoke(() =>
                {
                    _plotFeatures.Refresh();
                });

            }
            catch (Exception e)
            {
                MiscLibrary.OutputExceptionError(e);
            }
        }

        /// <summary>
        /// 特徴量を表示する
        /// </summary>
        /// <param name="targerFeaturesType">こっちのグラフを前面に表示する特徴量グラフ</param>
        private void showGraphFeatures(EnumFeaturesType targerFeaturesType)
        {

            // Nothing to show before the first cycle, or right after initChartFeatures empties the
            // dictionary.
            if (_dicScatterPlotFeature == null)
            {
                return;
            }

            if (_dicScatterPlotFeature.Count == 0)
            {
                return;
            }

            // The tooltip points into the previously shown series, so it is removed before
            // switching.
            clearToolTip();

            try
            {
                //指定のグラフ以外は非表示にする
                foreach (EnumFeaturesType key in _dicScatterPlotFeature.Keys)
                {
                    ScatterPlot plot = _dicScatterPlotFeature[key];

                    if (plot != null)
                    {
                        if (key == targerFeaturesType)
                        {
                            plot.IsVisible = true;
                        }
                        else
                        {
                            plot.IsVisible = false;
                        }
                    }
                }

                //グラフを更新する
                refreshPlotFeature(isInit: false);
            }
            catch (Exception e)
            {
                MiscLibrary.OutputExceptionError(e);
            }
        }
        #endregion

        #region 判定波形
        /// <summary>
        /// 判定波形を初期化します
        /// </summary>
        protected void initChartJudge()
        {
            if (_plotJudge == null)
            {
                return;
            }

            // Panning is off for the judgment plot; its X follows the measured plot in
            // refreshPlotJudge.
            _plotJudge.Configuration.Pan = false;

            try
            {
                // Every item is removed here, unlike the measured and difference plots, which keep
                // their VLines.
                foreach (var item in _plotJudge.Plot.GetPlottables())
                {
                    _plotJudge.Plot.Remove(item);
                }
                _scatterPlotJudge = null;

                refreshPlotJudge(isInit: true);
            }
            catch (Exception e)
            {
                MiscLibrary.OutputExceptionError(e);
            }
        }
        /// <summary>
        /// 判定波形を描画します
        /// </summary>
        protected void drawGraphJudge()
        {
            if (!PermitDrawGraph)
                return;

            //判定基準波形をチェックする
            if (!_graphDataController.HasCurrentData())
            {
                return;
            }

            try
            {
                //判定ビット情報から、判定波形用描画点を判定値からYの値に変更する
                int mask = 0;

                //判定波形描画のスタイルを設定
                JUDGE_STYLE drawStyle = JUDGE_STYLE.AmpStatus;

                // Each monitor signal maps to one bit mask and one status array, e.g. Pass tests
                // bit value 8 in the judgment array. Enable and ExtInput2 both use 2 but read
                // different arrays. Any other value keeps mask 0 and the amp status array, so
                // every sample maps to JUDGEGRAPH_Y_MATCH.
                switch (_monitorIO)
                {
                    case Common.Enums.MonitorIO.EnumMonitorIO.High:
                        mask = 4;
                        drawStyle = JUDGE_STYLE.JudgeStatus;
                        break;

                    case Common.Enums.MonitorIO.EnumMonitorIO.Pass:
                        mask = 8;
                        drawStyle = JUDGE_STYLE.JudgeStatus;
                        break;

                    case Common.Enums.MonitorIO.EnumMonitorIO.Low:
                        mask = 16;
                        drawStyle = JUDGE_STYLE.JudgeStatus;
                        break;

                    case Common.Enums.MonitorIO.EnumMonitorIO.Timing:
                        mask = 64;
                        drawStyle = JUDGE_STYLE.AmpStatus;
                        break;

                    case Common.Enums.MonitorIO.EnumMonitorIO.Enable:
                        mask = 2;
                        drawStyle = JUDGE_STYLE.AmpStatus;
                        break;
                    case Common.Enums.MonitorIO.EnumMonitorIO.ExtInput1:
                        mask = 1;
                        drawStyle = JUDGE_STYLE.OuterInput;
                        break;

                    case Common.Enums.MonitorIO.EnumMonitorIO.ExtInput2:
                        mask = 2;
                        drawStyle = JUDGE_STYLE.OuterInput;
                        break;
                }

                int[] judges = null;

                switch (drawStyle)
                {
                    case JUDGE_STYLE.AmpStatus:
                        judges = _graphDataController.GetCurrentAmpStatusArray();

                        break;

                    case JUDGE_STYLE.JudgeStatus:
                        judges = _graphDataController.GetCurrentJudgeArray();

                        break;
                    case JUDGE_STYLE.OuterInput:
                        judges = _graphDataController.GetCurrentOuterInputArray();

                        break;
                }

                if (judges == null)
                {
                    return;
                }

                //描画開始位置を決める
                //計測時刻配列を作る
                int interval = _graphDataController.DataInterval;
                // Step X positions use the same spacing helper as the measured series, so the
                // edges line up with it.
                double[] startPoints = ChartUtil.GetSkipedPoints(0, judges.Length, interval);

                if (startPoints == null || startPoints.Length == 0)
                {
                    return;
                }


                //プロットする情報を作る
                double[] jud_x = new double[startPoints.Length * 2];
                // At most two points are produced per sample, so twice the sample count always
                // suffices.
                double[] jud_y = new double[startPoints.Length * 2];

                int addPointCounter = 0;   //現在挿入している配列のインデックス
                double judgeValue = JUDGEGRAPH_Y_NOTSET;    //判定波形追加値

                //以下ループ内での処理：値が変わった時は線を垂直に立てる座標を必ず作る。
                //最後は決して垂直にならないので、配列そのものの最後の値で追加する
                for (int i = 0; i < startPoints.Length; i++)
                {
                    // All three styles convert a status in the same way; only the source array
                    // chosen above differs.
                    switch (drawStyle)
                    {
                        case JUDGE_STYLE.AmpStatus:
                            judgeValue = getNewYValueForJudgeGraph(judges[i], mask);
                            break;

                        case JUDGE_STYLE.JudgeStatus:
                            judgeValue = getNewYValueForJudgeGraph(judges[i], mask);
                            break;
                        case JUDGE_STYLE.OuterInput:
                            judgeValue = getNewYValueForJudgeGraph(judges[i], mask);
                            break;
                    }

                    // Builds a step line. The first sample opens it; a change adds a point at the
                    // old level and one at the new level at the same X, forming a vertical edge;
                    // the final sample closes it. Example: X 0, 2, 4, 6 with levels 2, 2, 4.5, 4.5
                    // give (0,2), (4,2), (4,4.5), (6,4.5).
                    if (addPointCounter == 0)
                    {
                        jud_y[addPointCounter] = judgeValue;
                        jud_x[addPointCounter] = startPoints[i];
                        addPointCounter++;
                    }
                    else if (judgeValue != jud_y[addPointCounter - 1])
                    {
                        jud_y[addPointCounter] = jud_y[addPointCounter - 1];
                        jud_x[addPointCounter] = startPoints[i];
                        addPointCounter++;

                        jud_y[addPointCounter] = judgeValue;
                        jud_x[addPointCounter] = startPoints[i];
                        addPointCounter++;
                    }
                    else if (i == startPoints.Length - 1)
                    {
                        jud_y[addPointCounter] = judgeValue;
                        jud_x[addPointCounter] = startPoints[i];
                        addPointCounter++;
                    }
                }

                _plotJudge.Plot.RenderLock();

                ChartScale measureX = _chartLimits.GetChartScaleXmeas();
                // Every branch adds a point for the final sample, so the last produced point sits
                // at the final sample's X, which drives the scroll check.
                setLimitsX(_plotJudge, jud_x[addPointCounter - 1], measureX);

                // Only the filled part of the oversized buffers is passed on to the series.
                double[] xs = [.. jud_x.Take(addPointCounter)];   //先頭からaddPointCounter個の要素で配列を作る
                double[] ys = [.. jud_y.Take(addPointCounter)];

                if (_scatterPlotJudge != null)
                {
                    _scatterPlotJudge.Update(xs, ys);
                }
                else
                {
                    _scatterPlotJudge = _plotJudge.Plot.AddScatter(xs, ys, color: COLOR_SCATTER_LINE_JUDG, lineWidth: 1.0f, markerSize: 1.0f, markerShape: MarkerShape.filledSquare, lineStyle: LineStyle.Solid);
                }

                _plotJudge.Plot.RenderUnlock();
                // グラフを更新する
                refreshPlotJudge(isInit: false);
            }
            catch (Exception e)
            {
                MiscLibrary.OutputExceptionError(e);
            }
        }
        /// <summary>
        /// 判定波形の判定背景用の配列を作る
        /// </summary>
        /// <param name="status">判定値</param>
        /// <param name="mask">判定ビットのマスク</param>
        /// <returns>必ず上位か下位ビットは有効d</returns>
        private double getNewYValueForJudgeGraph(int status, int mask)
        {
            // A set bit gives 4.5 and a clear bit gives 2.0, e.g. status 12 with mask 8 gives 4.5,
            // and status 4 with mask 8 gives 2.0.
            double newYValue = JUDGEGRAPH_Y_UNMATCH;   //どの状態でも表示

            if ((status & mask) == 0)
            {
                newYValue = JUDGEGRAPH_Y_MATCH;
            }

            return newYValue;
        }

        /// <summary>
        /// 判定波形のグラフ表示を更新する
        /// </summary>
        private void refreshPlotJudge(bool isInit)
        {
            if (!isInit && !PermitDrawGraph)
            {
                return;
            }

            try
            {
                _plotJudge.Plot.RenderLock();

                // 判定波形はY軸のスケールは変わらない。

                // 計測波形のX軸のスケール
                AxisLimits limits_meas_axis = _plotMeas.Plot.GetAxisLimits();
                // 判定波形のY軸のスケール
                ChartScale scale_judge_y = _chartLimits.GetChartScaleYjudge();
                // 計測波形のX軸のスケールを採用し、判定波形のY軸のスケールを設定
                _plotJudge.Plot.SetAxisLimitsX(limits_meas_axis.XMin, limits_meas_axis.XMax);
                // X copies the measured plot's current limits, so the measured plot must be
                // refreshed first for both to line up; Y comes from the fixed judgment scale.
                _plotJudge.Plot.SetAxisLimitsY(scale_judge_y.Min, scale_judge_y.Max);

                _plotJudge.Plot.RenderUnlock();

                // グラフを更新する
                //UIを別スレッドで更新
                _plotJudge.Dispatcher.Invoke(() =>
                {
                    _plotJudge.Refresh();
                });
            }
            catch (Exception e)
            {
                MiscLibrary.OutputExceptionError(e);
            }
        }

        #endregion

        #region 差分グラフ

        /// <summary>
        /// 差分波形を初期化します
        /// </summary>
        protected void initChartDiff()
        {
            if (_plotDiff == null)
            {
                return;
            }

            //スケールの中心位置を取得
            try
            {
                // Y centre and limits are captured before clearing, as for the measured plot, so
                // the refresh restores them.
                getCenterYDiff();

                //標準出力解析では、_plotMeas.Plot.Clear()を呼び出すとVLineも消えてしまうので、VLine以外を削除する
                foreach (var item in _plotDiff.Plot.GetPlottables())
                {
                    if (item.GetType() == typeof(VLine))
                        continue;

                    _plotDiff.Plot.Remove(item);
                }
                _scatterPlotDiff = null;

                refreshPlotDiff(isInit: true);
            }
            catch (Exception e)
            {
                MiscLibrary.OutputExceptionError(e);
            }
        }

        /// <summary>
        /// 差分波形を描画します
        /// </summary>
        /// <param name="cycleNumber">サイクル番号</param>
        protected void drawGraphDiff(int cycleNumber)
        {
            if (!PermitDrawGraph)
                return;

            //判定基準波形をチェックする
            if (!_graphDataController.HasCurrentData())
            {
                return;
            }

            double[] diff = _graphDataController.GetCurrentDiffArray();

            if (diff == null)
            {
                return;
            }

            //計測時刻配列を作る
            int interval = _graphDataController.DataInterval;
            double[] measTimeArr = ChartUtil.GetSkipedPoints(0, diff.Length, interval);

            if (measTimeArr == null || measTimeArr.Length == 0)
            {
                return;
            }

            // The last X position drives the same scroll rule that the measured plot uses.
            double time1 = measTimeArr[^1];

            //以降はスケーリング処理。1回のみにして高速化する
            _plotDiff.Plot.RenderLock();

            try
            {
                //X軸の目盛の数を決める。いくつかの折返しの計算になる
                //例① 1秒が最大なら、1秒間で2500個の散布図になる。MAX2500個取得するのに1秒必要
                //② 1000msの最終点は999（0スターとなので）になる
                ChartScale measX = _chartLimits.GetChartScaleXmeas();
              
                setLimitsX(_plotDiff, time1, measX);
            }
            catch (Exception e)
            {
                MiscLibrary.OutputExceptionError(e, "setLimitsX");
            }

            try
            {
                if (_scatterPlotDiff != null)
                {
                    _scatterPlotDiff.Update(measTimeArr, diff);
                }
                else
                {
                    _scatterPlotDiff =
                        _plotDiff.Plot.AddScatter(measTimeArr, diff, color: COLOR_SCATTER_LINE_DIFF, lineWidth: 1.5f, markerSize: 0, markerShape: MarkerShape.filledCircle, lineStyle: LineStyle.Solid);
                }
            }
            catch (Exception e)
            {
                MiscLibrary.OutputExceptionError(e, "_scatterPlotDiff");
            }

            _plotDiff.Plot.RenderUnlock();

            //グラフを更新する
            refreshPlotDiff(isInit: false);
        }

        /// <summary>
        /// 差分波形のグラフ表示を更新する
        /// </summary>
        private void refreshPlotDiff(bool isInit)
        {
            if (!isInit && !PermitDrawGraph)
            {
                return;
            }

            try
            {
                _plotDiff.Plot.RenderLock();

                // 計測波形のX軸のスケール
                AxisLimits limits_meas_axis = _plotMeas.Plot.GetAxisLimits();
                //現在のスケールは引き継がれるので、それ以外の設定を再度設定
                _plotDiff.Plot.SetAxisLimitsX(limits_meas_axis.XMin, limits_meas_axis.XMax);
                // X copies the measured plot, and Y comes from _axisLimitDiff, which carries any
                // difference Y zoom.
                _plotDiff.Plot.SetAxisLimitsY(_axisLimitDiff.YMin, _axisLimitDiff.YMax);

                _plotDiff.Plot.RenderUnlock();

                // グラフを更新する
                //UIを別スレッドで更新
                _plotDiff.Dispatcher.Invoke(() =>
                {
                    _plotDiff.Refresh();
                });
            }
            catch (Exception e)
            {
                MiscLibrary.OutputExceptionError(e);
            }

        }
        #endregion

        #region 開始・停止カーソル線

        /// <summary>
        /// カーソル線を初期化する
        /// </summary>
        /// <param name="cursorPosition1">カーソルの位置１</param>
        /// <param name="cursorPosition2">カーソルの位置２</param>
        private protected void initCursorLine(WpfPlot wpfPlot, double cursorPosition1, double cursorPosition2)
        {
            try
            {
                // Drag range is limited to 0 through the configured measured X maximum;
                // SetCursorPosition later widens it to the visible range.
                ChartScale measX = _chartLimits.GetChartScaleXmeas();

                //注意：addverticallineで作ったオブジェクトは、上書きされて新しくならます。
                //明示的に削除する必要がある。
                wpfPlot.Plot.Remove(_cursor1Line);
                wpfPlot.Plot.Remove(_cursor2Line);

                // The labels show fixed text "1" and "2" instead of the X value.
                Func<double, string> cursorFormatter1 = (y) => " 1 ";
                Func<double, string> cursorFormatter2 = (y) => " 2 ";

                // カーソル線を描画
                _cursor1Line = wpfPlot.Plot.AddVerticalLine(cursorPosition1, COLOR_CURSOR_LINE, 1.0f, LineStyle.Solid);

                _cursor1Line.PositionLabel = true; // カーソルにスレッショルド値の座標を表示
                _cursor1Line.PositionLabelBackground = COLOR_CURSOR_LINE; // CSV比較と同じ色に変更
                _cursor1Line.PositionLabelOppositeAxis = true; // グラフの上部に表示する
                _cursor1Line.PositionFormatter = cursorFormatter1;
                _cursor1Line.DragLimitMin = 0;
                _cursor1Line.DragLimitMax = measX.Max;

                _cursor2Line = wpfPlot.Plot.AddVerticalLine(cursorPosition2, COLOR_CURSOR_LINE, 1.0f, LineStyle.Solid);

                _cursor2Line.PositionLabel = true; // カーソルにスレッショルド値の座標を表示
                _cursor2Line.PositionLabelBackground = COLOR_CURSOR_LINE; // CSV比較と同じ色に変更
                _cursor2Line.PositionLabelOppositeAxis = true; // グラフの上部に表示する
                _cursor2Line.PositionFormatter = cursorFormatter2;
                _cursor2Line.DragLimitMin = 0;
                _cursor2Line.DragLimitMax = measX.Max;

                // Dragging is enabled at creation; StartDrawingGraph turns it off through
                // setIsMoveCursorLine and StopDrawingGraph turns it back on.
                _cursor1Line.DragEnabled = true;
                _cursor2Line.DragEnabled = true;

            }
            catch (Exception e)
            {
                MiscLibrary.OutputExceptionError(e);
            }
        }
        /// <summary>
        /// 開始・停止カーソル線を移動できるか
        /// </summary>
        /// <param name="isEnable">TRUEの場合は移動できる、FALSEの場合移動できない</param>
        private void setIsMoveCursorLine(bool isEnable)
        {
            //線は移動できるか
            _cursor1Line.DragEnabled = isEnable;
            _cursor2Line.DragEnabled = isEnable;
            // グラフは移動できるか

            // スーパーポジション
            if (_currentGraphFunction == BaseGraphMain.GraphFunctionType.SuperPosition)
            {
                // SuperPosition pans only the measured plot, while other modes also pan the
                // difference plot. If a needed plot is null the pan settings stay as they were,
                // though the drag flags above are already set.
                if (_plotMeas == null)
                {
                    return;
                }
                _plotMeas.Configuration.Pan = isEnable;
            }
            // その他（包絡線、トレンド）
            else
            {
                if (_plotMeas == null || _plotDiff == null)
                {
                    return;
                }
                _plotMeas.Configuration.Pan = isEnable;
                _plotDiff.Configuration.Pan = isEnable;
            }
        }

        /// <summary>
        /// 現在のカーソル位置をViewにセットする
        /// </summary>
        public void SetCursorPosition()
        {
            // Reads the dragged line positions and truncates fractions, e.g. 1234.7 becomes 1234.
            CursorPosition1 = (int)_cursor1Line.X;
            CursorPosition2 = (int)_cursor2Line.X;

            //上限値の変更
            AxisLimits axisLimits = _plotMeas.Plot.GetAxisLimits();
            _cursor1Line.DragLimitMin = 0;
            // XCenter + XSpan / 2 is the visible right edge, so the lines can be dragged anywhere
            // up to what is currently shown.
            _cursor1Line.DragLimitMax = axisLimits.XCenter + (axisLimits.XSpan / 2);
            _cursor2Line.DragLimitMin = 0;
            _cursor2Line.DragLimitMax = axisLimits.XCenter + (axisLimits.XSpan / 2);
        }

        #endregion

        #region グラフ描画処理

        /// <summary>
        /// グラフ描画を開始する
        /// </summary>
        public void StartDrawingGraph()
        {
            //各データを初期化する
            _graphDataController.ClearAll();
            //分析チャートコントロール画面データ表示周期固定間隔の更新
            _graphDataController.DataInterval = App.MTool.ScreenSettings.SamplingInterval;
            // Data, interval and the log error state are reset, then cursor dragging and panning
            // are locked before the plots are rebuilt.
            GraphLogging.LogController.GetInstance().ResetError();

            //各グラフの表示を初期化する
            setIsMoveCursorLine(false);
            initChartMeas();
            // SuperPosition rebuilds the judgment plot, and every other function rebuilds the
            // difference plot.
            if (_currentGraphFunction == BaseGraphMain.GraphFunctionType.SuperPosition)
            {
                initChartJudge();
            }
            else
            {
                initChartDiff();
            }
            initChartFeatures();
            //ログファイル出力情報をクリアする
            clearLogData();
            //計測データ
            ChartDataAccesserObj.ClearAll();

            // Set last; from here isCanShowCursorInput blocks the cursor dialog.
            IsDrawing = true;
        }

        /// <summary>
        /// グラフ描画を停止する
        /// </summary>
        public void StopDrawingGraph()
        {
            IsDrawing = false;
            // Unlocks cursor dragging and panning so positions can be adjusted between runs.
            setIsMoveCursorLine(true);
        }

        /// <summary>
        /// 計測データを受け取ったときの描画処理
        /// <para>計測値データの描画をします</para>
        /// <para>機能はViewでボタン押下により切り替わります</para>
        /// <para>Viewにより処理コードを切り分ける必要があります</para>
        /// </summary>
        /// <param name="chartData">計測値</param>
        public virtual void DrawingGraphProcess(ChartData chartData)
        {
        }

        #endregion

        #region システム設定値から取得

        /// <summary>
        /// 計測開始~終了位置カーソルの座標の最小値
        /// </summary>
        /// <returns>システム設定値を参照して計算した値</returns>
        public int GetMeasuredXScale()
        {
            // These getters forward the current scale values held by ChartLimits.
            return _chartLimits.GetScaleX();
        }

        /// <summary>
        /// 計測カーソルの座標の最小値
        /// </summary>
        /// <returns>システム設定値を参照して計算した値</returns>
        public int GetMeasuredYScale()
        {
            return _chartLimits.GetScaleY();
        }

        /// <summary>
        /// 差分波形のY軸のスケール
        /// </summary>
        /// <returns>システム設定値を参照して計算した値</returns>
        public int GetDiffYScale()
        {
            return _chartLimits.GetDiffScaleY();
        }

        /// <summary>
        /// 特徴量のX軸のスケール
        /// </summary>
        /// <returns>システム設定値を参照して計算した値</returns>
        public int GetFeatureXScale()
        {
            return _chartLimits.GetFeatureScaleX();
        }

        /// <summary>
        /// 特徴量のY軸のスケール
        /// </summary>
        /// <returns>システム設定値を参照して計算した値</returns>
        public int GetFeatureYScale()
        {
            return _chartLimits.GetFeatureScaleY();
        }
        #endregion
        #region リソース解放処理

        /// <summary>
        /// リソース解放処理
        /// </summary>
        /// <param name="disposing">true=明示的な呼び出し</param>
        protected virtual void Dispose(bool disposing)
        {
            // Runs once; a second call finds _disposedValue set and does nothing.
            if (!_disposedValue)
            {
                if (disposing)
                {
                    ChannelList.Clear();
                    ChannelList = null;
                    FeaturesTypeList?.Clear();
                    FeaturesTypeList = null;
                    _measLogInfo.Clear();
                    _measLogInfo = null;
                    _diffLogInfo.Clear();
                    _diffLogInfo = null;
                    _measLogData = null;
                    _diffLogData = null;
                    _dicScatterPlotFeature = null;
                    // Owned helpers are disposed; the three loggers are checked for null because
                    // this class never creates them.
                    ChartDataAccesserObj.Dispose();
                    _chartLimits.Dispose();

                    if (_measLoggingInfo != null)
                        _measLoggingInfo.Dispose();
                    if (_diffLoggingInfo != null)
                        _diffLoggingInfo.Dispose();
                    if (_featuresLoggingInfo != null)
                        _featuresLoggingInfo.Dispose();

                    // Removing the handler drops the reference that ResourceService.Current holds
                    // to this instance through the event.
                    ResourceService.Current.PropertyChanged -= ResourceService_PropertyChanged;
                }
                _disposedValue = true;
            }
        }

        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを 'Dispose(bool disposing)' メソッドに記述します
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        #endregion

        /// <summary>
        /// 選択されているタブの設定
        /// </summary>
        private void setTabHedder()
        {
            if (MeasChannel == null)
            {
                return;
            }
            // The header is the channel display name, a space and the feature name; without a
            // channel it is left unchanged.
            TabHedder = MeasChannel.DisplyName + " " + SelectFeaturesType.GetName();
        }

        #region ポイントされているデータを特徴量グラフ上で強調表示させる
        /// <summary>
        /// ポイントされているデータを特徴量グラフ上で強調表示させる
        /// </summary>
        public void ShowTargetPoint()
        {
            // Acts only while no tooltip is shown, and moves the highlight to the selected series'
            // point nearest the mouse with no distance limit.
            if (_featuresTooltip == null)
            {
                foreach (var kay in _dicScatterPlotFeature.Keys)
                {

                    if (kay == this.SelectFeaturesType)
                    {
                        ScatterPlot plot = _dicScatterPlotFeature[kay];
                        var pointData = this.getGraphPoint(plot, false);

                        double pointX = pointData.xValue;
                        double pointY = pointData.yValue;


                        //強調表示用の丸を設定する
                        createHighlightedPoint();
                        _highlightedPoint.X = pointX;
                        _highlightedPoint.Y = pointY;
                        _highlightedPoint.IsVisible = true;

                        _plotFeatures.Refresh();
                        break;
                    }
                }
            }
        }
        #endregion

        #region ポイントされているデータが見えるようにトゥールチップを表示する
        /// <summary>
        /// ポイントされているデータが見えるようにトゥールチップを表示する
        /// </summary>
        public void ShowToolTip()
        {
            foreach (var kay in _dicScatterPlotFeature.Keys)
            {
                if (kay == this.SelectFeaturesType)
                {
                    // The previous tooltip is removed and the marker hidden first, so a mouse far
                    // from every point leaves nothing highlighted.
                    clearToolTip();
                    createHighlightedPoint();
                    _highlightedPoint.IsVisible = false;


                    ScatterPlot plot = _dicScatterPlotFeature[kay];
                    var pointData = this.getGraphPoint(plot, true);

                    double pointX = pointData.xValue;
                    double pointY = pointData.yValue;

                    // Stops when the nearest point falls outside the distance limit checked in
                    // getGraphPoint.
                    if (pointData.NearValue == false)
                    {
                        //探索した結果がマウス座標から遠かった場合は表示もここで終了する
                        break;
                    }

                    // X is the cycle number, so its integer part looks up that cycle's trigger
                    // time; when none is found the text shows UNKNOWN.
                    TriggerTimeStampInfo timeStammpInfo = _graphDataController.FindTimeStamp((int)pointX);

                    string strDateTime = "UNKNOWN";
                    if (timeStammpInfo != null)
                    {
                        strDateTime = timeStammpInfo.StartTriggerTimeStamp.ToString("yyyy/MM/dd HH:mm:ss.fff");
                    }
                    // Tooltip text is the time on the first line, then the feature name and value
                    // with up to four decimals, e.g. 1.23456 shows as 1.2346.
                    string tooltipText = string.Format("{0}\n{1}:{2}", strDateTime, kay.GetName(), pointY.ToString("0.####"));

                    //対象のポイントにトゥールチップを表示する
                    _featuresTooltip = _plotFeatures.Plot.AddTooltip(tooltipText, pointX, pointY);
                    _featuresTooltip.BorderColor = COLOR_BUTTON_GRAY_NORMAL;
                    _featuresTooltip.Color = COLOR_BUTTON_GRAY_NORMAL;
                    _featuresTooltip.Font.Color = Color.White;
                    //TooltipのlabelPaddingプロパティにメチャメチャ続けて書き込むと
                    //途中でエラーを吐き，アプリケーションが停止する。対処不明。
                    _featuresTooltip.LabelPadding = 2;
                    _featuresTooltip.ArrowSize = 10;

                    //強調表示用の丸を設定する
                    _highlightedPoint.X = pointX;
                    _highlightedPoint.Y = pointY;
                    _highlightedPoint.IsVisible = true;

                    _plotFeatures.Refresh();
                    break;
                }
            }
        }
        #endregion

        #region ポイントされているデータが見えるようにトゥールチップを削除する
        /// <summary>
        /// ポイントされているデータが見えるようにトゥールチップを削除する
        /// </summary>
        private void clearToolTip()
        {
            //トゥールチップを削除する
            if (_featuresTooltip != null)
            {
                // Removes the tooltip from the plot and clears the reference, so ShowTargetPoint
                // may act again.
                _plotFeatures.Plot.Remove(_featuresTooltip);
                _featuresTooltip = null;
            }
        }
        #endregion


        #region ポイントされている特徴量上の座標を割出す
        private (double xValue, double yValue, bool NearValue) getGraphPoint(ScatterPlot scatterPlot, bool checkIsNear)
        {
            // Mouse position converted into plot coordinates.
            var cord = _plotFeatures.GetMouseCoordinates();
            double graphX = cord.x;
            double graphY = cord.y;

            // Calculate the scale factor between axes
            double xyScaleFactor = _plotFeatures.Plot.XAxis.Dims.PxPerUnit / _plotFeatures.Plot.YAxis.Dims.PxPerUnit;

            // Get the point nearset to that mouse coordinate
            var nearest = scatterPlot.GetPointNearest(graphX, graphY, xyScaleFactor);

            double xValue = nearest.x;
            double yValue = nearest.y;

            // Compares the squared distance in axis units with LengthForShowToolTip, so 400 means
            // within 20 units. A point 12 and 15 units away gives 144 + 225 = 369 and counts as
            // near. With checkIsNear false the flag stays false.
            bool nearValue = false;

            //最も近いデータの座標値が，マウスのクリック座標に対して近ければ，探索した座標を返す．
            if (checkIsNear && (Math.Pow((graphX - xValue), 2) + Math.Pow((graphY - yValue), 2) < LengthForShowToolTip))
            {
                nearValue = true;
            }

            return (xValue, yValue, nearValue);
        }
        #endregion

        #region 強調表示するデータの丸を作る
        /// <summary>
        /// 強調表示するデータの丸を作る
        /// </summary>
        private void createHighlightedPoint()
        {
            //強調表示用の丸を設定する
            if (_highlightedPoint == null)
            {
                // Created once and reused; it starts at 0,0, and its callers place it.
                _highlightedPoint = _plotFeatures.Plot.AddPoint(0, 0);
                _highlightedPoint.Color = COLOR_SELECTED_BLUE;
                _highlightedPoint.MarkerSize = 8;
                _highlightedPoint.MarkerShape = MarkerShape.openCircle;
                _highlightedPoint.MarkerLineWidth = 4;
            }
        }
        #endregion

        // 計測値のX軸のスケールを変更する
        private void setScaleXAxis()
        {
            try
            {
                // getCenterYMeas returns the measured plot's X centre and also refreshes
                // _axisLimitMeas and MeasuredYCenter. The new width is centred there, e.g. centre
                // 2000 and length 1000 give 1500–2500.
                double currMeasXAxisCenter = getCenterYMeas();
                ChartScale measX = _chartLimits.GetChartScaleXmeas();
                double minX = currMeasXAxisCenter - measX.Length / 2;
                double maxX = currMeasXAxisCenter + measX.Length / 2;

                _plotMeas.Plot.SetAxisLimitsX(minX, maxX);
                _plotMeas.Plot.XAxis.ManualTickSpacing(measX.TickSpacing);
                _plotMeas.Refresh();

                // Judgment and difference plots get the same window and tick spacing when they
                // exist.
                if (_plotJudge != null)
                {
                    _plotJudge.Plot.SetAxisLimitsX(minX, maxX);
                    _plotJudge.Plot.XAxis.ManualTickSpacing(measX.TickSpacing);
                    _plotJudge.Refresh();
                }

                if (_plotDiff != null)
                {
                    _plotDiff.Plot.SetAxisLimitsX(minX, maxX);
                    _plotDiff.Plot.XAxis.ManualTickSpacing(measX.TickSpacing);
                    _plotDiff.Refresh();
                }
            }
            catch (Exception e)
            {
                MiscLibrary.OutputExceptionError(e);
            }
        }
        // 計測値のY軸のスケールを変更する
        private void setScaleYAxis()
        {
            try
            {
                getCenterYMeas();
                ChartScale scale_meas_y = _chartLimits.GetChartScaleYmeas();

                double harfValue = scale_meas_y.Length / 2;
                // Keeps the current Y centre and applies the new span around it, e.g. centre 0 and
                // length 10 give -5 to 5. The limits are then stored in _axisLimitMeas so that
                // later refreshPlotMeas calls keep this range.
                _plotMeas.Plot.SetAxisLimitsY(MeasuredYCenter - harfValue, MeasuredYCenter + harfValue);
                _plotMeas.Plot.YAxis.ManualTickSpacing(scale_meas_y.TickSpacing);
                //Y軸の値として複数の倍率を使っている。判定基準があるのでAxisLimitsが取得できないので、Y軸だけ更新する
                _axisLimitMeas = _plotMeas.Plot.GetAxisLimits();
                _plotMeas.Refresh();
            }
            catch (Exception e)
            {
                MiscLibrary.OutputExceptionError(e);
            }
        }

        /// <summary>
        /// 計測波形のY軸の中心位置を取得する
        /// </summary>
        /// <returns>計測波形のX軸の中心位置</returns>
        private double getCenterYMeas()
        {
            // Without a plot, MeasuredYCenter becomes 0 and the returned X centre is 0.
            double xCenter = 0;
            if (_plotMeas != null)
            {
                _axisLimitMeas = _plotMeas.Plot.GetAxisLimits();
                MeasuredYCenter = _axisLimitMeas.YCenter;
                xCenter = _axisLimitMeas.XCenter;
            }
            else
            {
                MeasuredYCenter = 0;
            }

            return xCenter;
        }

        // 差分のY軸のスケールを変更する
        private void setDiffScaleY()
        {
            try
            {
                getCenterYDiff();
                ChartScale scale_diff_y = _chartLimits.GetChartScaleYdiff();

                double harfValue = scale_diff_y.Length / 2;
                // Same centring as setScaleYAxis for the difference plot; storing _axisLimitDiff
                // afterwards lets refreshPlotDiff keep the range.
                _plotDiff.Plot.SetAxisLimitsY(DifferenceYCenter - harfValue, DifferenceYCenter + harfValue);
                _plotDiff.Plot.YAxis.ManualTickSpacing(scale_diff_y.TickSpacing);
                //Y軸の値として複数の倍率を使っている。判定基準があるのでAxisLimitsが取得できないので、Y軸だけ更新する
                _axisLimitDiff = _plotDiff.Plot.GetAxisLimits();
                _plotDiff.Refresh();
            }
            catch (Exception e)
            {
                MiscLibrary.OutputExceptionError(e);
            }
        }

        /// <summary>
        /// 差分波形のY軸の中心位置を取得する
        /// </summary>
        private void getCenterYDiff()
        {
            if (_plotDiff != null)
            {
                _axisLimitDiff = _plotDiff.Plot.GetAxisLimits();
                DifferenceYCenter = _axisLimitDiff.YCenter;
            }
            else
            {
                DifferenceYCenter = 0;
            }
        }

        // 特徴量のX軸のスケールを変更する
        private void setFeatureScaleX()
        {
            try
            {
                //取得した最大値より大きければ最大値にする。
                double maxX = 0.0;
                // maxX is the last cycle in the Max series, or 0 when no series exists yet.
                if (_dicScatterPlotFeature != null && _dicScatterPlotFeature.Count > 0)
                {

                    // グラフ～の最大値の判定はmaxで十分なので変更。
                    int maxCount = _dicScatterPlotFeature[EnumFeaturesType.Max].Xs.Length;

                    if (maxCount > 0)
                    {
                        maxX = _dicScatterPlotFeature[EnumFeaturesType.Max].Xs[maxCount - 1];
                    }
                }

                ChartScale featuresX = _chartLimits.GetChartScaleXfeatures();
                getCenterStatistics();
                double harfValue = featuresX.Length / 2;
                double minX = StatisticsXCenter - harfValue;
                double maxX2 = StatisticsXCenter + harfValue;

                // A window that would start before the configured minimum is reset to the
                // configured range.
                if(minX < featuresX.Min)
                {
                    minX = featuresX.Min;
                    maxX2 = featuresX.Max;
                }

                // If the centre lies beyond the last cycle, the window is re-centred on it.
                // Example: length 100, last cycle 40 and centre 120 give minX -10; with a
                // configured minimum of 0 that becomes 0, and the window 0–100.
                if (StatisticsXCenter > maxX)
                {
                    //グラフの最大値が予定の表示幅の中央になるように補正する
                    StatisticsXCenter = maxX;
                    minX = maxX - harfValue;
                    if(minX < featuresX.Min)
                    {
                        minX = featuresX.Min;
                    }
                    maxX2 = minX + featuresX.Length;
                }

                _plotFeatures.Plot.SetAxisLimitsX(minX, maxX2);
                _plotFeatures.Plot.XAxis.ManualTickSpacing(featuresX.TickSpacing);
                _plotFeatures.Refresh();
            }
            catch (Exception e)
            {
                MiscLibrary.OutputExceptionError(e);
            }
        }

        // 特徴量のY軸のスケールを変更する
        private void setFeatureScaleY()
        {
            try
            {
                getCenterStatistics();
                ChartScale scaleFeaturesY = _chartLimits.GetChartScaleYfeatures();
                double harfValue = scaleFeaturesY.Length / 2;

                // Same centring for the feature Y axis around StatisticsYCenter.
                _plotFeatures.Plot.SetAxisLimitsY(StatisticsYCenter - harfValue, StatisticsYCenter + harfValue);
                _plotFeatures.Plot.YAxis.ManualTickSpacing(scaleFeaturesY.TickSpacing);
                _plotFeatures.Refresh();
            }
            catch (Exception e)
            {
                MiscLibrary.OutputExceptionError(e);
            }
        }

        /// <summary>
        /// 特徴量表示のグラフのY軸の中心位置を取得する
        /// </summary>
        private void getCenterStatistics()
        {
            if (_plotFeatures != null)
            {
                _axisLimitStatistics = _plotFeatures.Plot.GetAxisLimits();
                StatisticsXCenter = _axisLimitStatistics.XCenter;
                StatisticsYCenter = _axisLimitStatistics.YCenter;
            }
            else
            {
                StatisticsXCenter = 0;
                StatisticsYCenter = 0;
            }
        }

        #region ズーム

        /// <summary>
        /// Y軸を拡大する
        /// </summary>
        private void zoomInYaxis()
        {
            // ChartLimits steps its Y scale first, then setScaleYAxis applies the new span around
            // the current centre.
            _chartLimits.DownScaleY();
            setScaleYAxis();
        }

        /// <summary>
        /// Y軸を縮小する
        /// </summary>
        private void zoomOutYaxis()
        {
            _chartLimits.UpScaleY();
            setScaleYAxis();
        }

        /// <summary>
        /// X軸を拡大する
        /// </summary>
        private void zoomInXaxis()
        {
            // ChartLimits steps the measured X scale, then setScaleXAxis applies it to the
            // measured, judgment and difference plots.
            _chartLimits.DownScaleX();
            setScaleXAxis();
        }

        /// <summary>
        /// X軸を縮小する
        /// </summary>
        private void zoomOutXaxis()
        {
            _chartLimits.UpScaleX();
            setScaleXAxis();
        }

        /// <summary>
        /// ズーム出来るかどうか
        /// </summary>
        /// <returns>
        /// TRUE:ズーム出来る、FALSE：ズーム出来ない
        /// </returns>
        private bool isCanZoom()
        {
            return true;
        }

        /// <summary>
        /// Y軸（差分波形）を拡大する
        /// </summary>
        private void zoomInDiffYaxis()
        {
            // Difference Y zoom steps its own ChartLimits scale and re-centres through
            // setDiffScaleY.
            _chartLimits.DownScaleDiffY();
            setDiffScaleY();
        }

        /// <summary>
        /// Y軸（差分波形）を縮小する
        /// </summary>
        private void zoomOutDiffYaxis()
        {
            _chartLimits.UpScaleDiffY();
            setDiffScaleY();
        }

        /// <summary>
        /// X軸（特徴量）を拡大する
        /// </summary>
        private void zoomInFeaturesXaxis()
        {
            // Feature X zoom is re-applied with the clamping rules of setFeatureScaleX.
            _chartLimits.DownScaleFeatureX();
            setFeatureScaleX();
        }

        /// <summary>
        /// X軸（特徴量）を縮小する
        /// </summary>
        private void zoomOutFeaturesXaxis()
        {
            _chartLimits.UpScaleFeatureX();
            setFeatureScaleX();
        }

        /// <summary>
        /// Y軸（特徴量）を拡大する
        /// </summary>
        private void zoomInFeaturesYaxis()
        {
            // Feature Y zoom steps the scale and re-centres through setFeatureScaleY.
            _chartLimits.DownScaleFeatureY();
            setFeatureScaleY();
        }

        /// <summary>
        /// Y軸（特徴量）を縮小する
        /// </summary>
        private void zoomOutFeaturesYaxis()
        {
            _chartLimits.UpScaleFeatureY();
            setFeatureScaleY();
        }
        #endregion
    }
}
#endregion
