/*
 * Drives a four-tab overlay-drawing screen whose start/stop command switches between idle and
 * drawing. While drawing, a background loop fetches time-series data from App.MTool and passes it
 * to each tab's graph view model. Starting runs drawGraphAction, which checks the triggers and
 * cursors, shows the start dialog, calls the overridable saveChartSetting, opens the flow-data
 * connection and starts each graph view model. It then sets IsDrawing and runs updateAnalizeGraph
 * on a task, which repeats getGraphData every INTERVAL_ACT milliseconds. IsDrawing is the shared
 * flag that ends that loop, and stopTimer clears it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using View.Common.BaseClass;
using View.Common.Enums;
using View.Common.Lib;
using View.Charts.BaseGraph;
using View.Common.DataStruct;
using View.Main.Lib;
using System.Windows;
using System.Windows.Threading;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Runtime.InteropServices;
using SJ144_NewSmartPC.Model.ChartSettings;
using System.Reflection;

namespace View.Charts.BaseGraphMain
{
    /// <summary>
    /// Derived classes get the protected state (_graphVMList, _analysisSettingsInfo,
    /// _currentGraphFunction, _channelCount) and override saveChartSetting. The base
    /// saveChartSetting returns false, which makes drawGraphAction return before any drawing
    /// starts.
    /// </summary>
    public class BaseGraphMainViewModel : ViewModelBase, IDisposable
    {
        private object _tabVm1;
        public object TabVm1
        {
            get { return _tabVm1; }
            set { this.SetProperty(ref _tabVm1, value); }
        }

        private object _tabVm2;
        public object TabVm2
        {
            get { return _tabVm2; }
            set { this.SetProperty(ref _tabVm2, value); }
        }

        private object _tabVm3;
        public object TabVm3
        {
            get { return _tabVm3; }
            set { this.SetProperty(ref _tabVm3, value); }
        }

        private object _tabVm4;
        public object TabVm4
        {
            get { return _tabVm4; }
            set { this.SetProperty(ref _tabVm4, value); }
        }

        private int _selectTab;
        /// <summary>
        /// 選択タブ
        /// </summary>
        public int SelectTab
        {
            get { return _selectTab; }
            // After the new index is stored, changeDrawPermit lets only the chosen tab's graph
            // wait between frames. It indexes _graphVMList, so the list must already hold TAB_MAX
            // entries when this setter runs.
            set
            {
                this.SetProperty(ref _selectTab, value);

                //描画許可を変更する。
                changeDrawPermit(_selectTab);
            }
        }

        private string _drawGraphCaption;
        public string DrawGraphCaption
        {
            get { return _drawGraphCaption; }
            set { this.SetProperty(ref _drawGraphCaption, value); }
        }

        private int _loggingCount;
        /// <summary>ロギング回数</summary>
        public int LoggingCount
        {
            get { return _loggingCount; }
            set { this.SetProperty(ref _loggingCount, value); }
        }

        private string _startTrigger;
        /// <summary>開始トリガー</summary>
        public string StartTrigger
        {
            get { return _startTrigger; }
            set { this.SetProperty(ref _startTrigger, value); }
        }

        private string _stopTrigger;
        /// <summary>停止トリガー 名称(条件)</summary>
        public string StopTrigger
        {
            get { return _stopTrigger; }
            set { this.SetProperty(ref _stopTrigger, value); }
        }

        /// <summary>
        /// 0 means idle (start button), 1 means drawing, and 2 means drawing while logging.
        /// setDrawGraphCaption keeps this in step with IsDrawing and the log flag.
        /// </summary>
        private int buttonStyleDrawGraph;
        /// <summary>重ね描き開始ボタンスタイル</summary>
        public int ButtonStyleDrawGraph
        {
            get { return buttonStyleDrawGraph; }
            set { this.SetProperty(ref buttonStyleDrawGraph, value); }
        }

        /// <summary>
        /// Shared between the UI thread and the analysis task: updateAnalizeGraph checks it before
        /// each pass, and getGraphData checks it before retrying a failed fetch.
        /// </summary>
        bool _isDrawing = false;
        /// <summary>波形描画中フラグ</summary>
        public bool IsDrawing
        {
            get { return _isDrawing; }
            set
            {
                // Assigned directly with no equality check, so PropertyChanged is raised on every
                // set, even when the value is unchanged.
                _isDrawing = value;
                this.RaisePropertyChanged("IsDrawing");
            }
        }

        private bool _isOnline;
        public bool IsOnline
        {
            get { return _isOnline; }
            // Set only by ConnectdChangedEventReached, so it follows the connector's events rather
            // than being read on demand.
            private set
            {
                _isOnline = value;
                this.NotifyPropertyChanged("IsOnline");
            }
        }

        /// <summary>
        /// Holds one graph view model per tab. Positions 0 to TAB_MAX-1 are indexed directly, and
        /// each item's TabNumber indexes the per-tab fetch arrays and AcSettings. Dispose disposes
        /// the items and sets the list to null.
        /// </summary>
        protected ObservableCollection<BaseGraphViewModel> _graphVMList { get; set; }

        #region メンバ変数
        // タブの数
        protected private static readonly int TAB_MAX = 4;
        protected string _graphName;
        /// <summary>
        /// Turns a performance-counter interval into milliseconds: ticks × 1000 / frequency. With a
        /// frequency of 10,000,000, a gap of 2,900,000 ticks gives 290 ms.
        /// </summary>
        private static readonly int INTARVAL_COUNTER = 1000;
        /// <summary>
        /// The shortest length of one analysis-loop pass. stopTimer and the retry in getGraphData
        /// also wait for this long.
        /// </summary>
        private static readonly int INTERVAL_ACT = 290;    //サンプル間隔(ms)
        /// <summary>
        /// The shortest time per chart frame on the tab that may draw, counted from the start of
        /// that frame's draw.
        /// </summary>
        private static readonly int SLEEP_DRAW_GRAPH = 85; //描画間隔(ms)
        protected private AnalysisSettings _analysisSettingsInfo { get; set; }
        protected private GraphFunctionType _currentGraphFunction { get; set; }
        protected private int _channelCount { get; set; }
        protected private SJ144_NewSmartPC.Model.NWU.NWU _nwuSetting { get; set; }
        protected private TriggerName _triggerNameInfo { get; set; }
        /// <summary>
        /// Lets Dispose(bool) do its work only once; any later call returns at once.
        /// </summary>
        private protected bool _disposedValue;  //重複する呼び出しを検出するには
        #endregion

        #region コマンド
        /// <summary>
        /// Each command is built on first access and then cached. The trigger and log settings
        /// commands are disabled while IsDrawing is true.
        /// </summary>
        private DelegateCommand _showTriggerSetting;
        /// <summary>
        /// トリガー設定画面を開くコマンドを取得
        /// </summary>
        public DelegateCommand ShowTriggerSetting
        {
            get
            {
                if (_showTriggerSetting == null)
                {
                    _showTriggerSetting = new DelegateCommand(showTriggerSetting, isCanShowTriggerSetting);
                }
                return _showTriggerSetting;
            }
        }

        private DelegateCommand _showLogOutput;
        /// <summary>
        /// ロギング設定コマンドを取得
        /// </summary>
        public DelegateCommand ShowLogOutput
        {
            get
            {
                if (_showLogOutput == null)
                {
                    _showLogOutput = new DelegateCommand(showLogOutput, isCanShowLogOutput);
                }
                return _showLogOutput;
            }
        }

        /// <summary>
        /// isCanDrawGraphAction always returns true, because the same command both starts and stops
        /// drawing.
        /// </summary>
        private DelegateCommand _drawGraphAction;
        /// <summary>測定開始/停止コマンドを取得</summary>
        public DelegateCommand DrawGraphAction
        {
            get
            {
                if (_drawGraphAction == null)
                {
                    _drawGraphAction = new DelegateCommand(drawGraphAction, isCanDrawGraphAction);
                }
                return _drawGraphAction;
            }
        }
        #endregion

        /// <summary>
        /// These two counter calls are the timing source for every busy-wait in this class.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "QueryPerformanceCounter")]
        private static extern int QueryPerformanceCounter(ref long time);

        [DllImport("kernel32.dll", EntryPoint = "QueryPerformanceFrequency")]
        private static extern int QueryPerformanceFrequency(ref long freq);

        /// <summary>
        /// The task running updateAnalizeGraph. IsStopDrawing reads it to tell whether the loop has
        /// ended.
        /// </summary>
        private Task _analizeTask { get; set; }

        /// <summary>
        /// 指定時間待機する
        /// </summary>
        private void sleep(int milliseconds)
        {
            // Spins on the counter without yielding, so the calling thread stays busy for the
            // whole wait.
            long freq = 0, start = 0, now = 0;
            QueryPerformanceFrequency(ref freq);
            QueryPerformanceCounter(ref start);
            QueryPerformanceCounter(ref now);
            // Example: with freq 10,000,000 and milliseconds 290, the loop runs until now − start
            // reaches 2,900,000 ticks.
            while (((float)((now - start) * (long)INTARVAL_COUNTER) / (float)(freq)) < (float)milliseconds)
            {
                QueryPerformanceCounter(ref now);
            }
        }

        /// <summary>
        /// Subscribes to language changes, connection changes and logging errors, then sets the
        /// idle display state.
        /// </summary>
        public BaseGraphMainViewModel()
        {
            _analysisSettingsInfo = new AnalysisSettings();

            ResourceService.Current.PropertyChanged += ResourceService_PropertyChanged;

            // If App.Connector is null at this point, IsOnline is never updated by this instance.
            if (App.Connector != null)
            {
                App.Connector.ConnectedChanged += ConnectdChangedEventReached;
            }

            GraphLogging.LogController logController = GraphLogging.LogController.GetInstance();
            if (logController != null)
            {
                logController.LogOutputChanged += OutputLogChangedEventReached;
            }

            IsDrawing = false;
            // Matches the idle branch of setDrawGraphCaption: Start caption, button style 0.
            DrawGraphCaption = View.Properties.Resources.SuperPosition_Start;
            LoggingCount = 0;
            _triggerNameInfo = new TriggerName();
            ButtonStyleDrawGraph = 0;   //開始ボタン
        }

        /// <summary>
        /// リソースサービスのプロパティ変更時に呼ばれるイベント
        /// </summary>
        private void ResourceService_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // On a display-language change, the caption and trigger names are rebuilt from
            // localized resources. Exceptions are logged and not passed on to the raiser of the
            // event.
            try
            {
                //GUI表示言語が変更された際の処理
                this.setDrawGraphCaption();
                this.RaisePropertyChanged("DrawGraphCaption");

                setTriggerName();
            }
            catch (Exception ex)
            {
                MiscLibrary.OutputExceptionError(ex);
            }
        }

        /// <summary>
        /// 接続状態変更時に呼ばれるイベント
        /// </summary>
        private void ConnectdChangedEventReached(object sender, ConnectStatusChangeEventArg e)
        {
            // The screen counts as online only when the connector reports both online mode and a
            // connection.
            IsOnline = e.OnlineMode && e.Connected;
        }

        /// <summary>ロギング出力状態変更時に呼ばれるイベント</summary>
        private void OutputLogChangedEventReached(object sender, GraphLogging.LogOutputChangeEventArg e)
        {
            //エラーが発生した場合
            if (e.Error)
            {
                // A logging error turns off the log flag while drawing carries on.
                // setDrawGraphCaption then moves the button from style 2 to style 1.
                if (_analysisSettingsInfo != null)
                {
                    _analysisSettingsInfo.LogSettings.OutputLogFlag = false;
                }

                if (IsDrawing)
                {
                    setDrawGraphCaption();
                }
            }
        }

        #region イベント
        /// <summary>グラフ描画状態変更イベント</summary>
        public event System.EventHandler<GraphDrawEventArgs> GraphDrawStatusChanged;
        /// <summary>
        /// Raised by startTimer with a start status and by stopTimer with Stop.
        /// </summary>
        protected virtual void OnGraphDrawStatusChanged(GraphDrawEventArgs e)
        {
            if (GraphDrawStatusChanged != null)
            {
                GraphDrawStatusChanged(this, e);
            }
        }
        #endregion

        /// <summary>
        /// 情報初期化
        /// </summary>
        public void ResetDisplay()
        {
            // Clears only the displayed count. drawingGraph overwrites it again when a start frame
            // arrives.
            LoggingCount = 0;
        }

        /// <summary>
        /// 描画設定保存
        /// </summary>
        public void SaveDisplaySetting()
        {
            //Chart設定保存
            saveChartSetting();
        }

        /// <summary>
        /// グラフ描画許可を変更する。
        /// </summary>
        protected void changeDrawPermit(int index)
        {
            // For an index from 0 to 3, exactly one tab gets PermitDrawGraph true; any other index
            // sets all four to false.
            for (int i = 0; i < TAB_MAX; i++)
            {
                //選択されているタブの場合
                if (index == i)
                {
                    _graphVMList[i].PermitDrawGraph = true;
                }
                //他のタブの場合
                else
                {
                    _graphVMList[i].PermitDrawGraph = false;
                }              
            }
        }

        /// <summary>
        /// 外部から描画を停止するためのメソッド
        /// </summary>
        public void StopDrawGraph()
        {
            // Does nothing while idle. While drawing, drawGraphAction takes its stop branch,
            // stopTimer(false), which does not disconnect.
            if (IsDrawing)
            {
                drawGraphAction();
            }
        }

        /// <summary>
        /// Takes the channel count from the sensor's settings when connected, and from the
        /// project's settings otherwise. _nwuSetting always comes from the project. App.Connector
        /// must be non-null here.
        /// </summary>
        private protected void load()
        {
            _nwuSetting = App.MTool.ProjectNWUSetting;
            if (App.Connector.IsConnected)
            {
                _channelCount = App.MTool.SensorNWUSetting.AMPNum;
            }
            else
            {
                _channelCount = App.MTool.ProjectNWUSetting.AMPNum;
            }
        }

        /// <summary>
        /// 測定開始/停止ボタンの状態
        /// </summary>
        private void setDrawGraphCaption()
        {
            // Sets both the caption and ButtonStyleDrawGraph from IsDrawing and the log flag.
            // Drawing with logging gives Stop and style 2.
            if (IsDrawing)
            {
                DrawGraphCaption = View.Properties.Resources.SuperPosition_Stop;
                if (_analysisSettingsInfo.LogSettings.OutputLogFlag)
                {
                    ButtonStyleDrawGraph = 2;   //描画しながらロギング
                }
                else
                {
                    ButtonStyleDrawGraph = 1;   //描画中
                }
            }
            else
            {
                DrawGraphCaption = View.Properties.Resources.SuperPosition_Start;
                ButtonStyleDrawGraph = 0;   //開始ボタン
            }
        }

        /// <summary>
        /// 描画開始
        /// </summary>
        private void startTimer(bool useLog)
        {
            // IsDrawing must be true before drawGraphAction calls startAnalyzeGraphTask; otherwise
            // updateAnalizeGraph's loop would exit at once.
            IsDrawing = true;
            setDrawGraphCaption();
            LoggingCount = 0;

            // Subscribers learn which graph started and whether logging is on.
            GraphDrawEventArgs drawInfo = new GraphDrawEventArgs();
            drawInfo.GraphName = _graphName;
            // StarOutptLog is raised only when logging; drawing without a log reports
            // StratNoLog.
            drawInfo.GraphStatus = useLog ? DrawGraphStatus.EnumDrawGraphStatus.StarOutptLog : DrawGraphStatus.EnumDrawGraphStatus.StratNoLog;
            OnGraphDrawStatusChanged(drawInfo);
        }

        /// <summary>描画停止</summary>
        /// <param name="isError">エラーが起きて停止するか</param>
        private void stopTimer(bool isError)
        {
            // On error the connector is disconnected first, before any graph is stopped.
            if (isError)
            {
                App.Connector.DisConnect(true);
            }

            // Clearing the flag ends updateAnalizeGraph after its current pass. The busy-wait
            // below takes one full sample interval on the calling thread, which may be the UI
            // thread or the analysis task.
            IsDrawing = false;
            setDrawGraphCaption();

            //サンプル間隔待ち
            sleep(INTERVAL_ACT);

            //グラフ描画を止める
            if(_graphVMList != null)
            {
                foreach (var graphVM in _graphVMList)
                {
                    // A positive LoggingCount means at least one start frame reported logging, so
                    // logging output is stopped as well as drawing.
                    if (LoggingCount > 0)
                    {
                        graphVM.StopLogOutput();
                    }
                    graphVM.StopDrawingGraph();
                }
            }

            // Raised even when nothing was drawing, for example when Dispose calls stopTimer.
            GraphDrawEventArgs drawInfo = new GraphDrawEventArgs();
            drawInfo.GraphName = _graphName;
            drawInfo.GraphStatus = DrawGraphStatus.EnumDrawGraphStatus.Stop;
            OnGraphDrawStatusChanged(drawInfo);
        }

        /// <summary>グラフ描画停止ができるか</summary>
        public bool IsStopDrawing()
        {
            // True when no analysis task has been started, or when the last one has completed.
            bool res = true;
            if (_analizeTask != null)
            {
                res = _analizeTask.IsCompleted;
            }
            return res;
        }

        /// <summary>
        /// async void: the method returns to drawGraphAction at the await, so the UI thread is not
        /// blocked while the loop runs.
        /// </summary>
        protected async void startAnalyzeGraphTask()
        {
            _analizeTask = Task.Run(() =>
            {
                updateAnalizeGraph();   //データ取得
            });
            await _analizeTask;
        }

        /// <summary>グラフデータ取得処理</summary>
        private void updateAnalizeGraph()
        {
            // Each pass notes the start tick, fetches and draws, then spins until INTERVAL_ACT ms
            // have passed since that tick. If a pass takes 120 ms, it spins another 170 ms; if it
            // takes over 290 ms, the next pass starts at once.
            long dcount = 0, freq = 0;
            long ct1 = dcount, ct2 = dcount;
            QueryPerformanceFrequency(ref freq);
            // IsDrawing is checked only here, so a stop takes effect only after the current pass
            // and its wait have finished.
            while (IsDrawing)
            {
                //CPU消費防止の疑似タイマー
                QueryPerformanceCounter(ref ct1);

                // dt_Tick_Event catches every exception, so one failed pass does not end the loop
                // or fault the task.
                dt_Tick_Event();        //描画動作

                QueryPerformanceCounter(ref ct2);
                while (((float)((ct2 - ct1) * (long)INTARVAL_COUNTER) / (float)(freq)) < (float)INTERVAL_ACT)
                {
                    QueryPerformanceCounter(ref ct2);
                }
            }
        }

        /// <summary>サンプル間隔ごとに1回描画する</summary>
        private void dt_Tick_Event()
        {
            try
            {
                getGraphData();
            }
            catch (Exception ex)
            {
                //例外ログ出力
                MiscLibrary.OutputExceptionError(ex);
            }
        }

        /// <summary>グラフデータ取得</summary>
        private void getGraphData()
        {
            try
            {
                // Drawing and fetching overlap: drawTask draws what earlier passes stored in the
                // accessor banks while this pass fetches new data. drawTask.Wait then keeps at
                // most one draw pass running at a time.
                int result = 0;

                int tabCount = TAB_MAX;

                Task drawTask = Task.Run(() =>
                {
                    //データ設定
                    drawingGraph();
                });

                // One list and one five-element feature array per tab, all filled by
                // GetSuperPositionData. The graph function is passed as its int value
                // (SuperPosition 1, Difference 2).
                var tsList = new List<SJ144_NewSmartPC.Model.DataBuffer.TimeSeries>[tabCount];
                var featureTarget = new double[tabCount][];

                for (int i = 0; i < tabCount; i++)
                {
                    tsList[i] = new List<SJ144_NewSmartPC.Model.DataBuffer.TimeSeries>();
                    featureTarget[i] = new double[5];
                }

                // A negative result means failure. A non-negative result is passed on unchanged to
                // SetTimeSeries.
                result = App.MTool.GetSuperPositionData(tsList, featureTarget, (int)_currentGraphFunction);
                if (result < 0)
                {
                    // If drawing has already been stopped, the retry is skipped and the pass just
                    // ends.
                    if(!IsDrawing) { return; }  //停止中は終了

                    // Clears anything the failed call may have added, so the retry fills empty
                    // lists.
                    for(int i = 0; i < tsList.Length; i++)
                    {
                        tsList[i].Clear();
                    }
                    sleep(INTERVAL_ACT);    //装置再起動直後等、データ取得できない場合がある。
                    result = App.MTool.GetSuperPositionData(tsList, featureTarget, (int)_currentGraphFunction);
                    // A second failure stops drawing with a disconnect and reports E0016. There is
                    // no third attempt.
                    if (result < 0)
                    {
                        stopTimer(true);    //データ取得エラー
                        MiscLibrary.OutputError(ErrorType.ErrorTypeEnum.E0016, MethodBase.GetCurrentMethod().Name, "Error On GetSuperPositionData", true);
                        return;
                    }
                }

                // Only tab 0's list is checked; when it is empty, nothing is stored for any tab in
                // this pass.
                if (tsList[0].Count == 0) { return; }

                //解析データ設定
                foreach (var graphVM in _graphVMList)
                {
                    int tabNumber = graphVM.TabNumber;
                    // A bank number of -1 means there is no bank free to write, so this tab's data
                    // from this pass is dropped.
                    int bankNo = graphVM.ChartDataAccesserObj.GetBankNoForSetData();
                    if (bankNo != -1)
                    {
                        // Data is marked as master while the graph has no criteria data yet.
                        bool isMasterData = !graphVM.IsCriteriaDataExist;
                        graphVM.ChartDataAccesserObj.SetTimeSeries(bankNo, tsList[tabNumber], featureTarget[tabNumber], result, isMasterData);
                    }
                }
                // On the normal path, this pass does not end until the parallel draw has finished.
                drawTask.Wait();    //描画完了待ち
            }
            catch (Exception ex)
            {
                //例外ログ出力
                MiscLibrary.OutputExceptionError(ex);

                //エラーで描画停止
                stopTimer(true);
                // After stopTimer(true) has disconnected, E0027 is reported with the method name
                // held in App.MTool's error info.
                MiscLibrary.OutputError(ErrorType.ErrorTypeEnum.E0027, MethodBase.GetCurrentMethod().Name, "Exception", true, App.MTool.mErrorInfo.Method);
            }
        }

        private void drawingGraph()
        {
            // Each graph view model is drawn on its own Parallel.ForEach worker. An exception in
            // any of them lands in the catch below and stops drawing with a disconnect.
            try
            {
                //並列描画開始
                Parallel.ForEach(_graphVMList, item =>
                {
                    // The timing variables are per item, so the parallel workers do not share
                    // counter state.
                    long tickFreq = 0;
                    long tickOld1 = 0, tickOld2 = 0;
                    QueryPerformanceFrequency(ref tickFreq);

                    var ChartDataAccesserObj = item.ChartDataAccesserObj;
                    // A bank number of -1 means there is nothing ready to draw for this graph in
                    // this pass.
                    int bankNo = ChartDataAccesserObj.GetBankNoForDrawChart();
                    if (bankNo != -1)
                    {
                        // The entries are drawn in the order the accessor returns them, and each
                        // entry's Counter is compared with the entry count below.
                        var graphDatas = ChartDataAccesserObj.GetGraphData(bankNo);

                        foreach (var data in graphDatas)
                        {
                            QueryPerformanceCounter(ref tickOld2);

                            var chartData = data.Value;

                            // Start frames carry the logging count. Several graphs can write it in
                            // parallel, and the last write wins.
                            if (chartData.IsStartData)
                            {
                                LoggingCount = chartData.LoggingCount;
                            }

                            //グラフ表示
                            item.DrawingGraphProcess(chartData);

                            //グラフ描画を許可する場合
                            if (item.PermitDrawGraph)
                            {
                                //描画間隔待ち
                                QueryPerformanceCounter(ref tickOld1);
                                // Only the tab with PermitDrawGraph waits, and only before its
                                // last entry. Example: four entries on the chosen tab take at
                                // least 3 × 85 ms plus the last draw; hidden tabs do not wait at
                                // all.
                                if (chartData.Counter < graphDatas.Count)
                                {
                                    //描画間隔待ち
                                    while (((float)((tickOld1 - tickOld2) * (long)INTARVAL_COUNTER) / (float)(tickFreq)) < (float)SLEEP_DRAW_GRAPH)
                                    {
                                        QueryPerformanceCounter(ref tickOld1);
                                    }
                                }
                            }
                        }

                        // Returns the bank to the accessor once all of its entries have been
                        // processed.
                        ChartDataAccesserObj.FinishDrawData(bankNo);
                    }
                });
            }
            catch (Exception ex)
            {
                //例外ログ出力
                MiscLibrary.OutputExceptionError(ex);

                //エラーで描画停止
                stopTimer(true);
                MiscLibrary.OutputError(ErrorType.ErrorTypeEnum.E0027, MethodBase.GetCurrentMethod().Name, "Exception", true, App.MTool.mErrorInfo.Method);
            }
        }

        /// <summary>
        /// 重ね描き設定画面を表示
        /// </summary>
        private protected bool showGraphDrawStart()
        {
            // For SuperPosition, the measured and statistics log names are filled with defaults
            // when empty, and the master-difference name is cleared. For Difference, all three
            // names are defaulted when empty. Any other function leaves the names unchanged.
            OutputLogSettings outputLogSettings = _analysisSettingsInfo.LogSettings;

            //ロギングファイル名が指定されていない場合、重ね描きファイル名を入力
            if (_currentGraphFunction == GraphFunctionType.SuperPosition)
            {
                //測定データ
                if (string.IsNullOrEmpty(outputLogSettings.MeasuredLogFileName))
                {
                    outputLogSettings.MeasuredLogFileName = GraphLogging.GraphType.GetDefaultName(GraphLogging.GraphType.EnumGraphType.SuperPositionMeasuredLog);
                }

                //特徴量集計
                if (string.IsNullOrEmpty(outputLogSettings.StatisticsLogFileName))
                {
                    outputLogSettings.StatisticsLogFileName = GraphLogging.GraphType.GetDefaultName(GraphLogging.GraphType.EnumGraphType.SuperPositionFeatureLog);
                }

                //difference時のマスタ解析ファイル名は使用しない
                outputLogSettings.MasterDifferenceLogFileName = "";
            }
            else if (_currentGraphFunction == GraphFunctionType.Difference)
            {
                //測定データ
                if (string.IsNullOrEmpty(outputLogSettings.MeasuredLogFileName))
                {
                    outputLogSettings.MeasuredLogFileName = GraphLogging.GraphType.GetDefaultName(GraphLogging.GraphType.EnumGraphType.DifferenceMeasuredLog);
                }

                //特徴量集計
                if (string.IsNullOrEmpty(outputLogSettings.StatisticsLogFileName))
                {
                    outputLogSettings.StatisticsLogFileName = GraphLogging.GraphType.GetDefaultName(GraphLogging.GraphType.EnumGraphType.DifferenceFeatureLog);
                }

                //difference時のマスタ解析ファイル名
                if (string.IsNullOrEmpty(outputLogSettings.MasterDifferenceLogFileName))
                {
                    outputLogSettings.MasterDifferenceLogFileName = GraphLogging.GraphType.GetDefaultName(GraphLogging.GraphType.EnumGraphType.ReferenceDiffrenceLog);
                }
            }

            // Returns false only when the dialog returns false. An exception here is logged, and
            // true is still returned, so drawGraphAction carries on.
            try
            {
                // Both the view model and the form are created fresh for each call.
                using (var vm = new GraphDrawStart.GraphDrawStartViewModel())
                {
                    GraphDrawStart.GraphDrawStart form = new GraphDrawStart.GraphDrawStart();

                    //初期状態を設定する
                    vm.Init(outputLogSettings);
                    // _graphVMList and AcSettings must both hold at least TAB_MAX entries.
                    for (int i = 0; i < TAB_MAX; i++)
                    {
                        vm.TabInfoArray[i] = _graphVMList[i].TabHedder;
                        vm.PermitOutputLogArray[i] = _analysisSettingsInfo.AcSettings[i].PermitOutputLog;
                    }

                    form.DataContext = vm;

                    // The main window is deactivated while the modal dialog is open and activated
                    // again once it closes.
                    MiscLibrary.DeactivateBackground();
                    bool? resultForm = form.ShowDialog();
                    MiscLibrary.ActivateBackground();

                    //画面のDataContextを切っておかないと、メモリーリーク発生(画面を閉じても残る)
                    form.DataContext = null;

                    //キャンセルの処理
                    if (resultForm == false)
                    {
                        // Nothing has been copied back at this point, so a cancel keeps only the
                        // default file names filled in above.
                        return false;
                    }

                    //ログ出力フラグ
                    outputLogSettings.OutputLogFlag = vm.OutputLog;

                    //デフォルトフォルダ利用
                    outputLogSettings.UseDefaultFlag = vm.IsUseDefaultFolder;

                    //ログ出力フォルダ
                    if (outputLogSettings.UseDefaultFlag)
                    {
                        // SuperPosition reads the SpScreenLogDirectory config key; any other
                        // function reads McScreenLogDirectory.
                        if (_currentGraphFunction == GraphFunctionType.SuperPosition)
                        {
                            outputLogSettings.OutputLogDir = ConfigLib.GetConfigration("SpScreenLogDirectory");
                        }
                        else
                        {
                            outputLogSettings.OutputLogDir = ConfigLib.GetConfigration("McScreenLogDirectory");
                        }
                    }
                    else
                    {
                        outputLogSettings.OutputLogDir = vm.OutputLogFolder;
                    }

                    //測定データ
                    outputLogSettings.MeasuredLogFileName = vm.MeasuredLogFile;

                    //特徴量集計
                    outputLogSettings.StatisticsLogFileName = vm.FeatureLogFile;

                    //difference時のマスタ解析ファイル名
                    outputLogSettings.MasterDifferenceLogFileName = vm.DifferenceLogFile;

                    // The memo entered in the dialog becomes the header comment of the log.
                    outputLogSettings.HeaderComment = vm.LogMemo;

                    // Per-tab log permission is written back to AcSettings, which showLogOutput
                    // also edits.
                    for (int i = 0; i < TAB_MAX; i++)
                    {
                        _analysisSettingsInfo.AcSettings[i].PermitOutputLog = vm.PermitOutputLogArray[i];
                    }
                }
            }
            catch (Exception ex)
            {
                //例外ログ出力
                MiscLibrary.OutputExceptionError(ex);
            }

            return true;
        }

        /// <summary>
        /// _triggerNameInfoにトリガー名称をセットする。
        /// </summary>
        private protected virtual void setTriggerName()
        {
            // Nothing is built when _triggerNameInfo is null.
            if (_triggerNameInfo == null) { return; }

            // Clears the old names first, so a getTriggerName that fails partway leaves empty text
            // rather than stale text.
            _triggerNameInfo.SetAllEmpty();
            getTriggerName(_analysisSettingsInfo.StartTriggerSettings, 0);
            getTriggerName(_analysisSettingsInfo.StopTriggerSettings, 1);

            // Only the first part of each name is bound for display. The parts set by
            // getTriggerName are passed to the graphs in drawGraphAction through TrigerNameInfo.
            StartTrigger = _triggerNameInfo.StartTriggerName1;
            StopTrigger = _triggerNameInfo.StopTriggerName1;
        }

        /// <summary>
        /// _triggerNameInfoに取得したトリガー情報をセットする
        /// </summary>
        /// <param name="triggerSetting">現在設定されているトリガー情報</param>
        /// <param name="triggerType">0:開始条件 1:終了条件</param>
        private void getTriggerName(TriggerSettings triggerSetting, int triggerType)
        {
            // Builds up to three strings from TriggerCondition: a condition name, a detail and a
            // value. A condition outside 0 to 4 gets only the name. An exception, for example from
            // a null setting, is logged and leaves whatever parts were already set.
            string triggerNameTemp1 = "";
            string triggerNameTemp2 = "";
            string triggerNameTemp3 = "";

            try
            {
                int triggerType2 = triggerSetting.TriggerCondition;
                triggerNameTemp1 = View.Common.Enums.Trigger.GetName((View.Common.Enums.Trigger.EnumTrigger)triggerType2);
                // Condition 0 is I/O: the detail is the I/O type, and the value is ON/OFF when
                // TriggerIOCondition is 0 and OFF/ON otherwise.
                if(triggerType2 == 0)
                {
                    triggerNameTemp2 = View.Common.Enums.MonitorIO.GetName((View.Common.Enums.MonitorIO.EnumMonitorIO)triggerSetting.TriggerIOType);
                    if (triggerSetting.TriggerIOCondition == 0)
                    {
                        triggerNameTemp3 = View.Properties.Resources.TriggerSetting_InOutResult_ON_OFF;
                    }
                    else
                    {
                        triggerNameTemp3 = View.Properties.Resources.TriggerSetting_InOutResult_OFF_ON;
                    }
                }
                // Condition 1 is data slope: 0 gives pull-up and anything else pull-down, and the
                // value is the threshold as text.
                if (triggerType2 == 1)
                {
                    if (triggerSetting.TriggerDataSlopeType == 0)
                    {
                        triggerNameTemp2 = View.Properties.Resources.TriggerSetting_DataSlope_PullUp;
                    }
                    else
                    {
                        triggerNameTemp2 = View.Properties.Resources.TriggerSetting_DataSlope_PullDown;
                    }
                    triggerNameTemp3 = GraphLogging.GraphLogging.DoubleToString(triggerSetting.TriggerDataSlopeTH);
                }
                // Condition 2 is data window: 0 gives window-in and anything else window-out,
                // followed by the low and high thresholds.
                if (triggerType2 == 2)
                {
                    if (triggerSetting.TriggerDataWindowType == 0)
                    {
                        triggerNameTemp2 = View.Properties.Resources.TriggerSetting_DataWindow_WindowIn;
                    }
                    else
                    {
                        triggerNameTemp2 = View.Properties.Resources.TriggerSetting_DataWindow_WindowOut;
                    }
                    // The two thresholds are built as "LOW:" plus the low value, then " HIGH:"
                    // plus the high value.
                    triggerNameTemp3 = "LOW:" + GraphLogging.GraphLogging.DoubleToString(triggerSetting.TriggerDataWindowTHLow);
                    triggerNameTemp3 = triggerNameTemp3 + " HIGH:" + GraphLogging.GraphLogging.DoubleToString(triggerSetting.TriggerDataWindowTHHigh);
                }
                if (triggerType2 == 3)
                {
                    // Condition 3 is time. Example: 0 h, 1 m, 30 s, 0 ms gives "0h 1m 30s 0ms".
                    triggerNameTemp2 = $"{triggerSetting.TriggerTimeHour}h {triggerSetting.TriggerTimeMinutes}m {triggerSetting.TriggerTimeSeconds}s {triggerSetting.TriggerTimeMilliSeconds}ms";
                }
                // Condition 4 is a point count, written as a plain number.
                if (triggerType2 == 4)
                {
                    triggerNameTemp2 = $"{triggerSetting.TriggerPointNum}";
                }
            }
            catch (Exception ex)
            {
                //例外ログ出力
                MiscLibrary.OutputExceptionError(ex);
            }

            //トリガー名称を設定する
            if (triggerType == 0)
            {
                // triggerType 0 fills the start names; any other value fills the stop names.
                _triggerNameInfo.StartTriggerName1 = triggerNameTemp1;
                _triggerNameInfo.StartTriggerName2 = triggerNameTemp2;
                _triggerNameInfo.StartTriggerName3 = triggerNameTemp3;
            }
            else
            {
                _triggerNameInfo.StopTriggerName1 = triggerNameTemp1;
                _triggerNameInfo.StopTriggerName2 = triggerNameTemp2;
                _triggerNameInfo.StopTriggerName3 = triggerNameTemp3;
            }
        }

        /// <summary>
        /// トリガー情報チェック
        /// </summary>
        private bool checkTriggerSetting()
        {
            //トリガー情報
            if (_analysisSettingsInfo.StartTriggerSettings == null)
            {
                // Checks run in the order start trigger, stop trigger, trigger channel. The first
                // gap shows a W0012 warning naming that item, and no later check runs.
                MiscLibrary.ShowWarningMessageBox(ErrorType.ErrorTypeEnum.W0012, View.Properties.Resources.SuperPosition_StartTrigger);
                return false;
            }

            //終了条件情報
            if (_analysisSettingsInfo.StopTriggerSettings == null)
            {
                MiscLibrary.ShowWarningMessageBox(ErrorType.ErrorTypeEnum.W0012, View.Properties.Resources.SuperPosition_StopTrigger);
                return false;
            }

            // Channel 0 means no channel has been chosen; showTriggerSetting turns it into 1
            // before opening its dialog.
            if (_analysisSettingsInfo.TriggerChannel == 0)
            {
                MiscLibrary.ShowWarningMessageBox(ErrorType.ErrorTypeEnum.W0012, View.Properties.Resources.TriggerSetting_TriggerCondition);
                return false;
            }

            return true;
        }

        /// <summary>
        /// トリガー情報画面を表示
        /// </summary>
        private void showTriggerSetting()
        {
            // Exceptions are logged, and the names on screen are left unchanged.
            try
            {
                // The view model receives the channel count set by load. It is disposed explicitly
                // after the dialog, and again when the using block ends.
                using (var vm = new Trigger.TriggerSetting.TriggerSettingViewModel(_channelCount))
                {
                    // This default of channel 1 is kept even when the dialog is cancelled.
                    if (_analysisSettingsInfo.TriggerChannel == 0)
                    {
                        _analysisSettingsInfo.TriggerChannel = 1;
                    }

                    Trigger.TriggerSetting.TriggerSetting form = new Trigger.TriggerSetting.TriggerSetting();
                    vm.SetTargetData(_analysisSettingsInfo);

                    form.DataContext = vm;

                    MiscLibrary.DeactivateBackground();
                    bool? result = form.ShowDialog();
                    MiscLibrary.ActivateBackground();

                    vm.Dispose();

                    // Anything other than true, including null, counts as a cancel, and the
                    // trigger names are not rebuilt.
                    if (!result.GetValueOrDefault(false)) { return; }
                }

                App.logger.Info("Change TriggerSetting");

                //表示を変える
                setTriggerName();
            }
            catch (Exception ex)
            {
                //例外ログ出力
                MiscLibrary.OutputExceptionError(ex);
            }
        }
        private bool isCanShowTriggerSetting()
        {
            return !IsDrawing;
        }

        /// <summary>
        /// ログ出力設定画面を表示
        /// </summary>
        private void showLogOutput()
        {
            try
            {
                // Only the log folder and the per-tab log permission can change here; the file
                // names are set in showGraphDrawStart.
                using (var vm = new LogOutputSetting.LogOutputSettingViewModel())
                {
                    OutputLogSettings outputLogSettings = _analysisSettingsInfo.LogSettings;
                    vm.Init(outputLogSettings.OutputLogDir);

                    for (int i = 0; i < TAB_MAX; i++)
                    {
                        vm.TabInfoArray[i] = _graphVMList[i].TabHedder;
                        vm.PermitOutputLogArray[i] = _analysisSettingsInfo.AcSettings[i].PermitOutputLog;
                    }

                    LogOutputSetting.LogOutputSetting form = new LogOutputSetting.LogOutputSetting();
                    form.DataContext = vm;

                    MiscLibrary.DeactivateBackground();
                    bool? result = form.ShowDialog();
                    MiscLibrary.ActivateBackground();

                    //画面のDataContextを切っておかないと、メモリーリーク発生(画面を閉じても残る)
                    form.DataContext = null;

                    //キャンセルの処理
                    if (!result.GetValueOrDefault(false)) { return; }

                    // This runs only after OK, so the log records only accepted folder changes.
                    App.logger.Info("Change LogFolder:{0}", vm.OutputLogFolder);

                    //ログ出力フォルダ
                    outputLogSettings.OutputLogDir = vm.OutputLogFolder;

                    for (int i = 0; i < TAB_MAX; i++)
                    {
                        _analysisSettingsInfo.AcSettings[i].PermitOutputLog = vm.PermitOutputLogArray[i];
                    }
                }
            }
            catch (Exception ex)
            {
                //例外ログ出力
                MiscLibrary.OutputExceptionError(ex);
            }
        }
        private bool isCanShowLogOutput()
        {
            return !IsDrawing;
        }

        /// <summary>
        /// 重ね描き開始/停止ボタンを押下した際の処理
        /// </summary>
        private void drawGraphAction()
        {
            // Exceptions from either branch are logged. A failure partway through starting leaves
            // the state already changed before the failing step.
            try
            {
                // The stop branch never disconnects. The start branch runs its checks in order and
                // returns at the first one that fails.
                if (IsDrawing)
                {
                    App.logger.Info("Stop Draw Graph");
                    stopTimer(false);
                }
                else
                {
                    // Stores the current viewport and cursor information before checkFeatureTarget
                    // reads the cursors. This call's result is ignored.
                    saveChartSetting();     //現在のビューポートとカーソル情報を保存

                    //トリガー情報
                    if (!checkTriggerSetting()) { return; }

                    //比較ターゲットの設定チェック
                    string badTarget;
                    // Equal cursors on a tab do not block the start; the user is asked, and only
                    // Yes continues.
                    bool isCheckFeatureTarget = checkFeatureTarget(out badTarget);
                    if (!isCheckFeatureTarget)
                    {
                        if ((MessageBoxResult)MiscLibrary.ShowYesNoMessageBox(ErrorType.ErrorTypeEnum.I0030, badTarget, true) != MessageBoxResult.Yes)
                        {
                            return;
                        }
                    }

                    // A cancelled start dialog ends the start here, before anything is connected.
                    if (!showGraphDrawStart()) { return; }

                    App.logger.Info("Start Draw Graph[{0}] : Start [{1}] End [{2}]",
                                _analysisSettingsInfo.LogSettings.OutputLogFlag ? "OutputLog" : "NoLog",
                                _startTrigger,
                                _stopTrigger);

                    //Chart設定保存
                    if (!saveChartSetting())
                    {
                        // The second saveChartSetting call does gate the start: a false return
                        // aborts before connecting.
                        return;
                    }

                    //接続先から対象のメッセージが来ているかどうかチェックする。
                    ErrorType.ErrorTypeEnum errorType = App.Connector.ConnectForFlowData();
                    // Any error other than None disconnects, reports that error and aborts before
                    // any graph is started.
                    if (errorType != ErrorType.ErrorTypeEnum.None)
                    {
                        App.Connector.DisConnect(true);
                        MiscLibrary.OutputError(errorType, System.Reflection.MethodBase.GetCurrentMethod().Name, "ConnectForFlowData", true);

                        return;
                    }

                    // Each graph gets the same settings and trigger-name objects that this class
                    // holds.
                    foreach (var graphVM in _graphVMList)
                    {
                        graphVM.OutputLogSettingInfo = _analysisSettingsInfo.LogSettings;
                        graphVM.TrigerNameInfo = _triggerNameInfo;
                        // Graphs without imported criteria start with a clean master: both the
                        // graph's criteria data and App.MTool's master data for that tab are
                        // cleared.
                        if (!graphVM.IsCriteriaDataImported)
                        {
                            graphVM.ClearCriteriaData();
                            App.MTool.ClearMasterData(graphVM.TabNumber);
                        }
                        graphVM.StartDrawingGraph();
                    }
                    // startTimer must come before startAnalyzeGraphTask, so the loop sees
                    // IsDrawing true on its first check.
                    startTimer(_analysisSettingsInfo.LogSettings.OutputLogFlag);
                    startAnalyzeGraphTask();
                }
            }
            catch (Exception ex)
            {
                //例外ログ出力
                MiscLibrary.OutputExceptionError(ex);
            }
        }

        private bool isCanDrawGraphAction()
        {
            return true;
        }

        /// <summary>
        /// A tab fails when its two cursor positions are equal. badTarget lists the failing tabs as
        /// 1-based names joined by "/", for example TabNumber 0 and 2 give "Tab1/Tab3".
        /// </summary>
        protected bool checkFeatureTarget(out string badTarget)
        {
            bool isOK = true;
            badTarget = string.Empty;
            foreach (var target in _graphVMList)
            {
                int tabNo = target.TabNumber;
                if (_analysisSettingsInfo.AcSettings[tabNo].Cursor1Pos == _analysisSettingsInfo.AcSettings[tabNo].Cursor2Pos)
                {
                    isOK = false;
                    if (badTarget == string.Empty)
                    {
                        // The first failing tab sets the text; each later one is appended with a
                        // "/" separator.
                        badTarget = string.Format("Tab{0}", target.TabNumber + 1);
                    }
                    else
                    {
                        badTarget += string.Format("/Tab{0}", target.TabNumber + 1);
                    }
                }
            }
            // True only when no tab has equal cursors. An empty _graphVMList gives true and an
            // empty badTarget.
            return isOK;
        }

        /// <summary>
        /// チャート情報保存
        /// </summary>
        protected virtual bool saveChartSetting()
        {
            //既存処理を上書きして処理させる。
            return false;
        }

        #region IDisposable Support
        /// <summary>
        /// Runs only when called with disposing true, and only once because of _disposedValue.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                if (disposing)
                {
                    // Called even when idle, so a Stop status event is raised and the
                    // sample-interval wait runs either way.
                    stopTimer(false);

                    //終了チェック
                    long tick1 = 0;
                    // Polls IsStopDrawing for up to 10 seconds: DateTime ticks are 100 ns, so
                    // 10,000,000 × 10 ticks is 10 s. It breaks early once the task has completed.
                    var now = DateTime.Now;
                    tick1 = now.Ticks;
                    do
                    {
                        if (IsStopDrawing()) { break; }
                        now = DateTime.Now;
                    } while ((now.Ticks - tick1) <= 10000000 * (long)10);

                    // After the wait, every graph view model is disposed and the list is cleared
                    // and set to null.
                    if (_graphVMList != null)
                    {
                        foreach (var vm in _graphVMList)
                        {
                            vm.Dispose();
                        }
                        _graphVMList.Clear();
                        _graphVMList = null;
                    }
                }
                // Set even when disposing is false.
                _disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization tells the runtime that cleanup has already been done.
            GC.SuppressFinalize(this);
        }
        #endregion
    }

    /// <summary>グラフ機能列挙型</summary>
    public enum GraphFunctionType
    {
        /// <summary>
        /// GetSuperPositionData receives these as ints: None 0, SuperPosition 1, Difference 2.
        /// showGraphDrawStart treats None as neither function.
        /// </summary>
        None = 0,
        SuperPosition,
        Difference
    }
}
