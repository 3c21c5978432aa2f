/*
 * Drives the simple-settings screen: it hosts the channel list and trend graph views and toggles
 * live graph drawing, with optional logging, through the DrawGraphAction command. Starting shows a
 * start dialog, saves the trend settings, opens the log, connects for flow data and launches a
 * background loop. Every INTERVAL_ACT milliseconds that loop stores one batch of sensing data in a
 * ChartDataAccesser bank, while a parallel task draws and logs the bank returned for drawing.
 * IsDrawing is the shared flag the loop polls, and stopping clears it. Init must run before
 * drawing, because it loads _trendSettings and creates the logging object.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using SJ144_NewSmartPC.Model.ChartSettings;
using SJ144_NewSmartPC.Model.DataBuffer;
using View.Charts.BaseGraph;
using View.Charts.GraphDrawStart;
using View.Charts.GraphLogging;
using View.Charts.LogOutputSetting;
using View.Common.DataStruct;
using View.Common.Enums;
using View.Common.Lib;
using View.Common.BaseClass;
using View.Main.Lib;
using View.Properties;
using View.Settings.SimpleSetting.ChannelList;
using View.Settings.SimpleSetting.TrendGraph;

namespace View.Settings.SimpleSetting.SimpleSettingMain
{
    /// <summary>
    /// 設定/簡易設定内のViewModel
    /// </summary>
    public class SimpleSettingViewModel : ViewModelBase, IDisposable
    {
        #region PInvoke
        /// <summary>
        /// Windows high-resolution counter: the frequency is in counts per second, so a count
        /// difference times 1000 divided by the frequency gives milliseconds, which is what
        /// INTARVAL_COUNTER is multiplied in for.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "QueryPerformanceCounter")]
        private static extern int QueryPerformanceCounter(ref long time);

        [DllImport("kernel32.dll", EntryPoint = "QueryPerformanceFrequency")]
        private static extern int QueryPerformanceFrequency(ref long freq);
        #endregion

        #region Variable
        // interval counter
        private static readonly int INTARVAL_COUNTER = 1000;
        // wait time for getting latest data
        private static readonly int INTERVAL_ACT = 290;
        // wait time for each line on graph
        private protected static readonly int SLEEP_DRAW_TREND = 85;

        private string _drawGraphCaption;    // Start, Stop Caption
        private object _contentChannelList;
        private object _contentTrendGraph;
        /// <summary>
        /// 0 when idle, 1 while drawing without a log and 2 while drawing with a log, as set by
        /// setDrawGraphCaption.
        /// </summary>
        private int buttonStyleDrawGraph;   // DrawGraphAction ButtonStyle


        /* geme start ---- */
        private bool _isDrawing;               // Graph Drawing flag
        private bool _isOnline;                // Online判定
        /// <summary>
        /// Running row number written in the Count column of each log line; startLogOutput resets
        /// it.
        /// </summary>
        private uint _logCounter;
        /* ---- geme end */

        private int _dataGetInterval = 1;
        /// <summary>
        /// Channel count used for the log columns; Init sets it from the project open style.
        /// </summary>
        private int _ampNum = 1;

        /// <summary>
        /// Task running updateAnalizeGraph; IsStopDrawing reports on its completion.
        /// </summary>
        private Task _analizeTask { get; set; }          // Analyze Task Instance
        #endregion

        #region private Method
        /// <summary>
        /// Busy-waits on the performance counter until the given milliseconds have passed,
        /// occupying the calling thread without yielding. For example, with a frequency of
        /// 10,000,000 and 290 ms, it spins until the count difference reaches 2,900,000.
        /// </summary>
        private void sleep(int milliseconds)
        {
            long counter1 = 0;
            long freq = 0;
            long stop = 0;

            QueryPerformanceFrequency(ref freq);

            QueryPerformanceCounter(ref stop);
            QueryPerformanceCounter(ref counter1);

            // The start count is read once before the loop, and every pass re-reads only counter1,
            // so the elapsed time is always measured from the same start.
            while ((float)((counter1 - stop) * INTARVAL_COUNTER) / (float)freq < milliseconds)
            {
                QueryPerformanceCounter(ref counter1);
            }
        }
        #endregion

        #region ViewModel PrivateMember
        /// <summary> Start, Stop Caption </summary>
        public string DrawGraphCaption
        {
            get
            {
                return this._drawGraphCaption;
            }
            set
            {
                this.SetProperty(ref this._drawGraphCaption, value, "DrawGraphCaption");
            }
        }

        // Channel LIst
        private ChannelList.ChannelList _channelList { get; set; }
        private ChannelListViewModel _channelListVm { get; set; }
        /// <summary>
        /// Holds the channel list view shown on the screen; Init sets it to null and then back, so
        /// bound UI sees a change.
        /// </summary>
        public object ContentChannelList
        {
            get
            {
                return this._contentChannelList;
            }
            set
            {
                this.SetProperty(ref this._contentChannelList, value, "ContentChannelList");
            }
        }

        // Trend Graph
        private TrendGraph.TrendGraph _trendGraph { get; set; }
        private TrendGraphViewModel _trendGraphVm { get; set; }
        /// <summary>
        /// Holds the trend graph view; it is set only by the first complete Init.
        /// </summary>
        public object ContentTrendGraph
        {
            get
            {
                return this._contentTrendGraph;
            }
            set
            {
                this.SetProperty(ref this._contentTrendGraph, value, "ContentTrendGraph");
            }
        }

        /// <summary> DrawGraphAction ButtonStyle </summary>
        public int ButtonStyleDrawGraph
        {
            get
            {
                return this.buttonStyleDrawGraph;
            }
            set
            {
                this.SetProperty(ref this.buttonStyleDrawGraph, value, "ButtonStyleDrawGraph");
            }
        }

        /* geme start ---- */
        public bool IsDrawing
        {
            get
            {
                return this._isDrawing;
            }
            set
            {
                // Written by startTimer and stopTimer, including from the background thread on
                // error paths, and read on each pass of the loop in updateAnalizeGraph, which
                // exits once it is false; it also gates isCanShowLogOutput.
                this._isDrawing = value;
                this.RaisePropertyChanged("IsDrawing");
            }
        }

        // Online判定
        public bool IsOnline
        {
            get
            {
                return this._isOnline;
            }
            // Updated only from the connection event; it gates DrawGraphAction through
            // isCanDrawGraphAction.
            private set
            {
                this._isOnline = value;
                this.NotifyPropertyChanged("IsOnline");
            }
        }

        /// <summary>
        /// Loaded by Init and null until then, which saveChartSetting and the log error handler
        /// check for.
        /// </summary>
        private TrendSettings _trendSettings { get; set; }    // structure TrendSettings

        /// <summary>
        /// Set after the first complete Init, so later calls only rebuild the channel list; Dispose
        /// clears it.
        /// </summary>
        private bool _isInit { get; set; }

        /// <summary>
        /// Created by the first Init and released by Dispose; the log header, row and file
        /// operations all go through it.
        /// </summary>
        private GraphLogging _loggingInfo { get; set; }
        /* ---- geme end */

        private ChartDataAccesser _chartDataAccesserObj { get; set; }

        #endregion

        #region Dedegate Command
        /// <summary>
        /// Created on first access, with drawing allowed only while online.
        /// </summary>
        public DelegateCommand DrawGraphAction
        {
            get
            {
                if (this._drawGraphAction == null)
                {
                    this._drawGraphAction = new DelegateCommand(drawGraphAction, isCanDrawGraphAction);
                }
                return this._drawGraphAction;
            }
        }
        private DelegateCommand _drawGraphAction;

        /// <summary>
        /// Opens the log folder dialog; it is enabled only while nothing is being drawn.
        /// </summary>
        public DelegateCommand ShowLogOutput
        {
            get
            {
                if (this._showLogOutput == null)
                {
                    this._showLogOutput = new DelegateCommand(showLogOutput, isCanShowLogOutput);

                }
                return this._showLogOutput;
            }
        }
        private DelegateCommand _showLogOutput;
        #endregion

        #region Constructor/Destructor
        /// <summary>
        /// Creates both child view models and their views once and subscribes to resource,
        /// connection and log output events; loading the settings is left to Init.
        /// </summary>
        public SimpleSettingViewModel()
        {
            _logCounter = 0;
            /* geme start ---- */
            this._dataGetInterval = 1;
            /* ---- geme end */

            this._channelListVm = new ChannelListViewModel();
            this._channelListVm.AmpSelected += this.AmpSelectedReached;

            this._trendGraphVm = new TrendGraphViewModel();
            _chartDataAccesserObj = new ChartDataAccesser();

            ResourceService.Current.PropertyChanged += this.ResourceService_PropertyChanged;

            // Connection events are subscribed only if a connector exists at construction;
            // otherwise IsOnline stays false and drawing cannot start.
            if (App.Connector != null)
            {
                App.Connector.ConnectedChanged += this.ConnectdChangedEventReached;
            }

            LogController controller = LogController.GetInstance();
            if (controller != null)
            {
                // The log controller reports logging errors here, so logging can be switched off
                // while drawing continues.
                controller.LogOutputChanged += this.OutputLogChangedEventReached;
            }

            this._channelList = new ChannelList.ChannelList
            {
                DataContext = this._channelListVm
            };
            this._trendGraph = new TrendGraph.TrendGraph() { DataContext = this._trendGraphVm };

            // Starts with the idle button style.
            this.ButtonStyleDrawGraph = 0;
        }
        #endregion

        #region CallBack Function
        private void ResourceService_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            try
            {
                // Re-reads the caption from the resource strings for the current state, then
                // notifies explicitly so bindings re-read it.
                this.setDrawGraphCaption();
                this.RaisePropertyChanged("DrawGraphCaption");
            }
            catch (Exception exp)
            {
                MiscLibrary.OutputExceptionError(exp);
            }
        }

        private void ConnectdChangedEventReached(object sender, ConnectStatusChangeEventArg e)
        {
            // Online only when both the online mode flag and the connected flag are true.
            this.IsOnline = e.OnlineMode && e.Connected;    // update offline property
        }

        /// <summary>
        /// On a log output error, logging is switched off in the settings and, if drawing
        /// continues, the button style drops from 2 to 1 while the caption stays Stop.
        /// </summary>
        private void OutputLogChangedEventReached(object sender, LogOutputChangeEventArg e)
        {
            // エラーが発生した場合
            if (e.Error)
            {
                if (this._trendSettings != null)
                {
                    this._trendSettings.LogSettings.OutputLogFlag = false;
                }
                if (this.IsDrawing)
                {
                    this.setDrawGraphCaption();
                }
            }
        }
        #endregion

        #region Public Method
        /// <summary>
        /// 初期化
        /// </summary>
        public void Init()
        {
            // The amp count and trend settings are reloaded on every call; CHDisplay 0 is treated
            // as channel 1, so the channel list starts with CH-1 selected.
            this._ampNum = MiscLibrary.GetAmpNumByProjectOpenStyle();
            this._trendSettings = App.MTool.GetTrendSetting();
            if (this._trendSettings.CHDisplay == 0)
            {
                this._trendSettings.CHDisplay = 1;
            }

            // The DataContext and content are cleared before the rebuild and reassigned
            // afterwards, so bindings re-evaluate against the new child list.
            this._channelList.DataContext = null;
            this.ContentChannelList = null;
            this._channelListVm.Init(this._ampNum, this._trendSettings);
            this._channelList.DataContext = this._channelListVm;
            this.ContentChannelList = this._channelList;

            /* geme start ---- */
            if (this._isInit)
            {
                // The graph view, the logging object and the caption are set up only once; later
                // Init calls stop here.
                return;
            }
            /* ---- gem end */

            this._trendGraph.DataContext = null;
            this.ContentTrendGraph = null;
            this._trendGraphVm.InitViewInfo(this._trendSettings);
            this._trendGraph.DataContext = this._trendGraphVm;
            this.ContentTrendGraph = this._trendGraph;

            // Logging object for the trend graph type; the start and stop paths, header building
            // and row writing all use it.
            this._loggingInfo = new GraphLogging(GraphType.EnumGraphType.Trend);

            this.IsDrawing = false;
            this.DrawGraphCaption = Resources.SimpleSetting_Start;

            /* geme start ---- */
            this._isInit = true;
            /* ----geme end */
        }

        /// <summary>
        /// 表示チャンネル数およびコメント等の変更を反映する
        /// </summary>
        public void ReloadSetting()
        {
            // Reads the displayed channel from the shared screen settings, re-applies its amp info
            // and clears the current drawing.
            if (this._trendGraphVm == null)
            {
                return;
            }
            this._trendGraphVm.ChannelNumber = App.MTool.ScreenSettings.TrendScreen.CHDisplay;
            this._trendGraphVm.SetAmpInfo(this._trendGraphVm.ChannelNumber);
            this._trendGraphVm.ClearDrawingGraph();
        }

        /// <summary>
        /// ViewModelで変更されたAMP選択情報をApp.MToolに反映する
        /// </summary>
        public void GetSelectedAmp()
        {
            if (this._trendGraphVm == null)
            {
                return;
            }
            // Copies the graph's channel number back to the shared screen settings.
            App.MTool.ScreenSettings.TrendScreen.CHDisplay = this._trendGraphVm.ChannelNumber;
        }

        /// <summary>
        /// 表示中の設定を保存する（一時的な設定）
        /// </summary>
        public void SaveDisplaySetting()
        {
            // The result of saveChartSetting is ignored here; failures are already reported inside
            // it.
            this.saveChartSetting();
        }

        public event EventHandler<GraphDrawEventArgs> GraphDrawStatusChanged;

        protected virtual void OnGraphDrawStatusChanged(GraphDrawEventArgs e)
        {
            if (this.GraphDrawStatusChanged != null)
            {
                this.GraphDrawStatusChanged(this, e);
            }
        }

        /// <summary>
        /// Stopping reuses the toggle in drawGraphAction, so it runs only while drawing; otherwise
        /// the toggle would start drawing instead.
        /// </summary>
        public void StopDrawGraph()
        {
            if (this.IsDrawing == false)
            {
                return;
            }
            this.drawGraphAction();
        }
        #endregion

        /// <summary>
        /// A channel switch first stops any drawing, then points the graph at the 1-based amp ID
        /// from the channel list.
        /// </summary>
        private void AmpSelectedReached(object sender, AmpSelectEventArgs e)
        {
            this.StopDrawGraph();
            this._trendGraphVm.SetAmpInfo(e.AmpID);
        }

        #region TimerProcess
        /// <summary>
        /// Maps the state to a caption and style: idle gives Start and 0, drawing with
        /// OutputLogFlag gives Stop and 2, and drawing without it gives Stop and 1.
        /// </summary>
        private void setDrawGraphCaption()
        {
            if (this.IsDrawing)
            {
                this.DrawGraphCaption = Resources.SimpleSetting_Stop;
                if ((this._trendSettings != null) && (this._trendSettings.LogSettings.OutputLogFlag))
                {
                    this.ButtonStyleDrawGraph = 2;
                }
                else
                {
                    this.ButtonStyleDrawGraph = 1;
                }
            }
            else
            {
                this.DrawGraphCaption = Resources.SimpleSetting_Start;
                this.ButtonStyleDrawGraph = 0;
            }
        }

        /// <summary>
        /// タイマーイベント開始
        /// </summary>
        /// <param name="useLog"></param>
        private void startTimer(bool useLog)
        {
            this.IsDrawing = true;  // here must be before CallStartAnalyzeGraphTask
            this._trendGraphVm.IsDrawing = true;
            this.setDrawGraphCaption();

            // The loop checks IsDrawing on each pass, so it must already be true when the task
            // starts, or the loop would exit at once.
            this.startAnalyzeGraphTask();

            // The channel list is locked during drawing, and stopTimer unlocks it.
            this._channelListVm.IsEnable = false;
            GraphDrawEventArgs e = new GraphDrawEventArgs();
            e.GraphName = Resources.Graph_MeasuredValue;
            // The status tells listeners whether logging was turned on for this run.
            e.GraphStatus = useLog ? DrawGraphStatus.EnumDrawGraphStatus.StarOutptLog : DrawGraphStatus.EnumDrawGraphStatus.StratNoLog;
            this.OnGraphDrawStatusChanged(e);
        }

        /// <summary>
        /// タイマーイベント終了
        /// </summary>
        private void stopTimer(bool isError)
        {
            this.IsDrawing = false; // here must be before StopAnalyzeGraphTask
            this._trendGraphVm.IsDrawing = false;
            // On error the connector is disconnected; a normal stop does not disconnect here.
            if (isError == true)
                App.Connector.DisConnect(true);
            this._channelListVm.IsEnable = true;
            this.setDrawGraphCaption();
            GraphDrawEventArgs e = new GraphDrawEventArgs();
            e.GraphName = Resources.Graph_MeasuredValue;
            e.GraphStatus = DrawGraphStatus.EnumDrawGraphStatus.Stop;
            this.OnGraphDrawStatusChanged(e);
        }

        /// <summary>
        /// 描画停止を確認する
        /// </summary>
        public bool IsStopDrawing()
        {
            // True when no analysis task has been started or the started one has completed.
            bool retv = true;
            if (this._analizeTask != null)
            {
                retv = this._analizeTask.IsCompleted;
            }
            return retv;
        }

        // for Task_Analyze
        #region Anaylize Task
        private async void startAnalyzeGraphTask()
        {
            // The method is async void, so the caller continues at once; storing the Task lets
            // IsStopDrawing check for completion.
            await (this._analizeTask =
                Task.Run(() =>
                {
                    // execute dt_Tick_Event() every INTERVAL_ACT
                    this.updateAnalizeGraph();
                }));
        }

        /// <summary>
        /// Runs on a thread-pool thread. Each pass calls dt_Tick_Event, then spins until
        /// INTERVAL_ACT milliseconds have passed since the pass began. A tick taking 100 ms is
        /// therefore followed by about 190 ms of spinning, and one taking longer than 290 ms starts
        /// the next pass at once. The loop ends when IsDrawing is false at the top of a pass.
        /// </summary>
        private void updateAnalizeGraph()
        {
            long counter1 = 0;
            long freq = 0;
            long stop = 0;

            QueryPerformanceFrequency(ref freq);

            while (this.IsDrawing == true)
            {
                QueryPerformanceCounter(ref stop);
                dt_Tick_Event();

                QueryPerformanceCounter(ref counter1);
                while ((float)((counter1 - stop) * INTARVAL_COUNTER) / (float)freq < INTERVAL_ACT)
                {
                    QueryPerformanceCounter(ref counter1);
                }
            }
        }
        #endregion

        /// <summary>
        /// Logs and swallows any exception, so the loop keeps running after a failed tick.
        /// </summary>
        private void dt_Tick_Event()
        {
            try
            {
                this.getGraphData();
            }
            catch (Exception exp)
            {
                MiscLibrary.OutputExceptionError(exp);
            }
        }

        /// <summary>
        /// One tick: starts drawing a bank on another task, meanwhile fetches new flow data into a
        /// free bank, and on the normal path waits for that drawing before returning. The early
        /// returns below skip that wait.
        /// </summary>
        private void getGraphData()
        {
            try
            {
                Task drawGraph = Task.Run(() =>
                {
                    this.drawingGraph();
                });

                // Sixteen series are always allocated, whatever _ampNum is.
                TimeSeries[] flowDataAry = new TimeSeries[16]; // 16chに増加に伴い、変更
                for (int i = 0; i < flowDataAry.Length; i++)
                {
                    flowDataAry[i] = new TimeSeries();
                }

                // On failure, if drawing has already stopped, the tick just ends. Otherwise it
                // waits INTERVAL_ACT and retries once, and a second failure stops drawing,
                // disconnects and reports E0016.
                if (App.MTool.GetSensingFlowData(flowDataAry) == false)
                {
                    if (this.IsDrawing == false)
                    {
                        return;
                    }
                    // 測定中にエラーが帰ってきた場合、励起を終了すると、アイドル状態になる毎回GetSensingFlowDataを呼び出すと、
                    // 裏で励起を開始するデータが降ってくるが、計測レベルのみ波形にしたいので、データを無視する
                    // so that act INTERVAL_ACT Wait
                    this.sleep(INTERVAL_ACT);
                    // Try Again
                    if (App.MTool.GetSensingFlowData(flowDataAry) == false)
                    {
                        // 真面目にエラー
                        this.stopTimer(true);
                        MiscLibrary.OutputError(ErrorType.ErrorTypeEnum.E0016, MethodBase.GetCurrentMethod().Name, "Error On GetSensingFlowData", true);
                        return;
                    }
                    // 裏で励起を開始するデータが降ってきたときの処理
                }
                // A value of -1 means no bank is free for new data, and this batch is discarded.
                int bufferNo = this._chartDataAccesserObj.GetBankNoForSetData();
                if (bufferNo == -1)
                {
                    return;
                }
                this._chartDataAccesserObj.Clear(bufferNo);
                // The graph's channel number is 1-based and is converted to a zero-based index
                // here.
                this._chartDataAccesserObj.SetTimeSeries(bufferNo, flowDataAry, this._trendGraphVm.ChannelNumber - 1);

                //wait for all threads to complete execution
                drawGraph.Wait();
            }
            catch (Exception exp)
            {
                // Any failure while fetching or storing data stops drawing and disconnects.
                MiscLibrary.OutputExceptionError(exp);
                this.stopTimer(true);
            }
        }

        /// <summary>
        /// Draws each ChartData of one bank in order, running the graph update and the log write in
        /// parallel for each. Entries are paced SLEEP_DRAW_TREND milliseconds apart, measured from
        /// the start of each entry. If Counter values ran 1 to 4 in a four-entry list, the first
        /// three would each wait, spreading the bank over at least 3 × 85 = 255 ms, just under
        /// INTERVAL_ACT.
        /// </summary>
        private void drawingGraph()
        {
            try
            {
                // A value of -1 means there is nothing to draw, so no bank is touched.
                int bufferNo = this._chartDataAccesserObj.GetBankNoForDrawChart();
                if (bufferNo == -1)
                {
                    return;
                }
                long counter2 = 0;
                long freq = 0;
                long stop = 0;

                QueryPerformanceFrequency(ref freq);

                List<ChartData> chartDataList = this._chartDataAccesserObj.GetGraphData(bufferNo);
                foreach (ChartData chartData in chartDataList)
                {
                    QueryPerformanceCounter(ref counter2);

                    //this method to draw the graph parallelely
                    Parallel.Invoke(
                        () =>
                        {
                            this._trendGraphVm.DrawingGraphProcess(chartData, this._dataGetInterval); // Trend Graph
                        },
                        () => { this.writeLogDetail(chartData); }   // write log detail to output log file
                        );

                    // The pacing wait is skipped when Counter is not below the list count, which
                    // the code treats as the last entry.
                    if (chartData.Counter < chartDataList.Count) // if it is last data data, wait  leave away
                    {
                        // wait every each line on graph
                        QueryPerformanceCounter(ref stop);
                        while ((float)((stop - counter2) * INTARVAL_COUNTER) / (float)freq < SLEEP_DRAW_TREND)
                        {
                            QueryPerformanceCounter(ref stop);
                        }
                    }
                }

                //remove added data from buffer
                this._chartDataAccesserObj.AfterDrawData(bufferNo);

            }
            catch (Exception exp)
            {
                // Drawing failures also stop drawing and disconnect, here from a worker thread.
                MiscLibrary.OutputExceptionError(exp);
                this.stopTimer(true);
            }
        }

        /// <summary>
        /// Fills in a default measured file name if it is empty and blanks the statistics and
        /// master-difference names. It then shows the start dialog modally with the background
        /// deactivated and copies the user's choices back into _trendSettings.LogSettings. It
        /// returns false only when the dialog result is false; a null result or a caught exception
        /// still returns true.
        /// </summary>
        private bool showGraphDrawStart()
        {
            OutputLogSettings settings = this._trendSettings.LogSettings;
            if (string.IsNullOrEmpty(settings.MeasuredLogFileName))
            {
                settings.MeasuredLogFileName = GraphType.GetDefaultName(GraphType.EnumGraphType.Trend);
            }
            settings.StatisticsLogFileName = "";
            settings.MasterDifferenceLogFileName = "";
            try
            {
                using (GraphDrawStartViewModel vm = new GraphDrawStartViewModel())
                {
                    View.Charts.GraphDrawStart.GraphDrawStart dialog = new View.Charts.GraphDrawStart.GraphDrawStart();
                    vm.Init(settings);
                    vm.UseOutputTabSelect = false;
                    dialog.DataContext = vm;
                    MiscLibrary.DeactivateBackground();
                    bool? ret = dialog.ShowDialog();
                    MiscLibrary.ActivateBackground();
                    if (ret == false)
                    {
                        return false;
                    }

                    settings.OutputLogFlag = vm.OutputLog;
                    settings.UseDefaultFlag = vm.IsUseDefaultFolder;
                    if (settings.UseDefaultFlag)
                    {
                        // The default folder comes from the TrendLogDirectory configuration entry
                        // rather than from the dialog.
                        settings.OutputLogDir = ConfigLib.GetConfigration("TrendLogDirectory");
                    }
                    else
                    {
                        settings.OutputLogDir = vm.OutputLogFolder;
                    }
                    settings.MeasuredLogFileName = vm.MeasuredLogFile;
                    settings.HeaderComment = vm.LogMemo;
                }
            }
            catch (Exception exp)
            {
                MiscLibrary.OutputExceptionError(exp);
            }
            return true;
        }

        /// <summary>
        /// Builds the log header when logging is on: one line of amp and head type and version, one
        /// memo line per line of the header comment, then the column names. The columns are Count,
        /// TimeStamp, CH1..CHn, and then Timing, High, Pass and Low for each channel. With _ampNum
        /// 2, the column line has 2 + 2 + 8 = 12 names.
        /// </summary>
        private void setHedderLoggingInfo()
        {
            if (!this._trendSettings.LogSettings.OutputLogFlag)
            {
                return;
            }

            {
                try
                {
                    this._loggingInfo.InitLogHedder();
                    string logLine = GraphLogging.MakeListLine(new string[] {
                    this._trendGraphVm.AmpInfo.AMPType,
                    "Ver:" + this._trendGraphVm.AmpInfo.AMPVersion,
                    this._trendGraphVm.AmpInfo.HeadType,
                    "Ver:" + this._trendGraphVm.AmpInfo.HeadVersion
                });
                    this._loggingInfo.AddLogHedder(logLine);
                    // コメント
                    foreach (String className in ChartUtil.StringSplitNewLine(this._trendSettings.LogSettings.HeaderComment))
                    {
                        logLine = GraphLogging.MakeListLine(new string[] { "memo", className });
                        this._loggingInfo.AddLogHedder(logLine);
                    }

                    List<string> stringList = new List<string> { "Count", "TimeStamp" };
                    for (int i = 1; i <= this._ampNum; i++)
                    {
                        stringList.Add("CH" + i);
                    }
                    for (int i = 1; i <= this._ampNum; i++)
                    {
                        stringList.Add("CH" + i + "Timing");
                        stringList.Add("CH" + i + "High");
                        stringList.Add("CH" + i + "Pass");
                        stringList.Add("CH" + i + "Low");
                    }
                    logLine = GraphLogging.MakeListLine(stringList.ToArray());
                    this._loggingInfo.AddLogHedder(logLine);
                }
                catch (Exception exp)
                {
                    MiscLibrary.OutputExceptionError(exp);
                }
            }
        }

        /// <summary>
        /// Writes one log row per sample in chartData after thinning by _dataGetInterval, skipping
        /// the entry when logging is off, the log is not open or the entry has no points. Each row
        /// matches the header from setHedderLoggingInfo: counter, timestamp, one value per channel,
        /// then four 0/1 flags per channel. Writing stops at the first row that OutputLog rejects.
        /// </summary>
        private void writeLogDetail(ChartData chartData)
        {
            if (!this._trendSettings.LogSettings.OutputLogFlag)
            {
                return;
            }

            if (!this._loggingInfo.IsOpen)
            {
                return;
            }

            if (chartData.PointAry.Length == 0)
            {
                return;
            }
            {
                try
                {
                    int targetID = chartData.CurrentTargetID;
                    List<double[]> measuredValueAryList = new List<double[]>();
                    List<int[]> judgmentAryList = new List<int[]>();
                    for (int i = 0; i < this._ampNum; i++)
                    {
                        double[] dataAry = chartData.MeasuredValueAryList[i]
                            .ExtractDataAtIntervals(this._dataGetInterval);
                        measuredValueAryList.Add(dataAry);

                        int[] judgeDataAry = chartData.JudgmentAryList[i]
                            .ExtractDataAtIntervals(this._dataGetInterval);
                        judgmentAryList.Add(judgeDataAry);
                    }
                    // The thinned length of channel 0 sets the row count, and every channel is
                    // indexed with it, so all channels must yield arrays at least that long.
                    for (int dataIndex = 0; dataIndex < measuredValueAryList[0].Length; dataIndex++)
                    {
                        // The counter keeps increasing across calls and is reset only when a log
                        // starts.
                        this._logCounter++;
                        List<string> stringList = new List<string> {
                        this._logCounter.ToString(),
                        chartData.TimeStamp.ToString("yyyy/MM/dd HH:mm:ss.fff")
                    };
                        for (int i = 0; i < this._ampNum; i++)
                        {
                            stringList.Add(GraphLogging.DoubleToString(measuredValueAryList[i][dataIndex]));
                        }
                        for (int i = 0; i < this._ampNum; i++)
                        {
                            // Each judgment value is split into its timing, high, pass and low
                            // flags, each written as 1 or 0.
                            stringList.Add(this.getJudgeResultString(JudgmentResult.IsStatusTiming(judgmentAryList[i][dataIndex])));
                            stringList.Add(this.getJudgeResultString(JudgmentResult.IsStatusHigh(judgmentAryList[i][dataIndex])));
                            stringList.Add(this.getJudgeResultString(JudgmentResult.IsStatusPass(judgmentAryList[i][dataIndex])));
                            stringList.Add(this.getJudgeResultString(JudgmentResult.IsStatusLow(judgmentAryList[i][dataIndex])));
                        }

                        string logLine = GraphLogging.MakeListLine(stringList.ToArray());

                        bool result;
                        int counter;
                        if (!this._loggingInfo.OutputLog(logLine, out result, out counter))
                            break;
                    }
                }
                catch (Exception exp)
                {
                    MiscLibrary.OutputExceptionError(exp);
                }
            }
        }
        private string getJudgeResultString(bool judge)
        {
            if (judge)
            {
                return "1";
            }
            else
            {
                return "0";
            }
        }

        /// <summary>
        /// Does nothing when logging is off; otherwise it resets the row counter, builds the
        /// header, then opens the log with the graph's channel number, folder and file name.
        /// </summary>
        private void startLogOutput()
        {
            if (!this._trendSettings.LogSettings.OutputLogFlag)
            {
                return;
            }
            this._logCounter = 0;   // update counter for log file
            // Start下
            this.setHedderLoggingInfo();    // Logのヘッダーで線情報を使いたいため、開始する前に情報を設定しておくこと。
            this._loggingInfo.SetLoggingInfo(this._trendGraphVm.ChannelNumber,
                this._trendSettings.LogSettings.OutputLogDir,
                this._trendSettings.LogSettings.MeasuredLogFileName, "");
            this._loggingInfo.StartOutputLog();
        }
        /// <summary>
        /// If the log is not open yet, it waits INTERVAL_ACT before closing; the close call is made
        /// either way.
        /// </summary>
        private void stopLogOutput()
        {
            if (!this._loggingInfo.IsOpen)
            {
                this.sleep(INTERVAL_ACT);
            }
            this._loggingInfo.ExitOutputLog(false);
        }

        /// <summary>
        /// 画面の設定を保存する
        /// </summary>
        private bool saveChartSetting()
        {
            // Returns true without saving before Init has loaded the settings.
            if (this._trendSettings == null)
            {
                return true;
            }
            try
            {
                // Pulls the graph's edits into _trendSettings before they are written back.
                this._trendGraphVm.UpdateTrendSettings();

                // データ表示中のAMPに切替
                for (int i = 0; i < this._trendSettings.CHSettings.Length; i++)
                {
                    // Only the entry for CHDisplay is flagged, so CHDisplay 2 gives flags false,
                    // true, false and so on.
                    this._trendSettings.CHSettings[i].CHFlag = (this._trendSettings.CHDisplay == (i + 1));
                }

                // A rejected write reports E0017 and returns false, as does any exception; the
                // start path aborts on false.
                if (!App.MTool.SetTrendSetting(this._trendSettings))
                {
                    MiscLibrary.OutputError(ErrorType.ErrorTypeEnum.E0017, MethodBase.GetCurrentMethod().Name,
                                            "Error on SetTrendSetting", true);
                    return false;
                }
            }
            catch (Exception exp)
            {
                MiscLibrary.OutputExceptionError(exp);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Toggles drawing. The stop path clears the drawing state and closes the log. It then
        /// polls IsDrawing for up to about 100 × 10 ms, which stopTimer has already cleared, waits
        /// INTERVAL_ACT (about one loop period) and stops the graph.
        /// </summary>
        private void drawGraphAction()
        {
            try
            {
                // 作図中の場合
                if (this.IsDrawing)
                {
                    App.logger.Info("Stop Draw Graph");
                    this.stopTimer(false);
                    this.stopLogOutput();

                    int counter = 0;
                    while (this.IsDrawing)
                    {
                        this.sleep(10);
                        counter++;
                        if (counter > 100)
                        {
                            break;
                        }
                    }
                    this.sleep(INTERVAL_ACT);
                    this._trendGraphVm.StopDrawingGraph();
                }
                else
                {
                    // On the start path, cancelling the dialog aborts before anything is saved or
                    // connected.
                    if (!this.showGraphDrawStart())
                    {
                        return;
                    }
                    App.logger.Info("Start Draw Graph[{0}][{1}]", this._ampNum, this._trendSettings.LogSettings.OutputLogFlag ? "OutputLog" : "NoLog");

                    // The sampling interval is clamped to 1..100, and out-of-range values such as
                    // 0 or 150 become 1.
                    this._dataGetInterval = App.MTool.ScreenSettings.SamplingInterval;
                    // 範囲チェック
                    if (this._dataGetInterval < 1 || this._dataGetInterval > 100)
                    {
                        this._dataGetInterval = 1;
                    }

                    if (!this.saveChartSetting())
                    {
                        return;
                    }

                    this.startLogOutput();
                    // The banks are emptied so no data from an earlier run is drawn.
                    this._chartDataAccesserObj.ClearAll();

                    // 計測接続
                    ErrorType.ErrorTypeEnum ret = App.Connector.ConnectForFlowData();
                    // A connect error disconnects and reports the returned error code without
                    // starting the graph or the loop.
                    if (ret != ErrorType.ErrorTypeEnum.None)
                    {
                        App.Connector.DisConnect(true);
                        MiscLibrary.OutputError(ret, MethodBase.GetCurrentMethod().Name, "ConnectForFlowData", true);
                        return;
                    }
                    // The graph is started before the loop, so the first tick draws into a running
                    // graph.
                    this._trendGraphVm.StartDrawingGraph();
                    this.startTimer(this._trendSettings.LogSettings.OutputLogFlag);
                }
            }
            catch (Exception exp)
            {
                MiscLibrary.OutputExceptionError(exp);
            }
        }

        private bool isCanDrawGraphAction()
        {
            return this.IsOnline;
        }

        /// <summary>
        /// Lets the user pick the log folder and stores it only when the dialog returns true;
        /// _trendSettings must already be loaded by Init.
        /// </summary>
        private void showLogOutput()
        {
            try
            {
                using (LogOutputSettingViewModel vm = new LogOutputSettingViewModel())
                {
                    OutputLogSettings settings = this._trendSettings.LogSettings;
                    View.Charts.LogOutputSetting.LogOutputSetting dialog = new View.Charts.LogOutputSetting.LogOutputSetting();
                    vm.Init(settings.OutputLogDir);
                    vm.TabSelectVisibility = System.Windows.Visibility.Hidden;
                    dialog.DataContext = vm;
                    MiscLibrary.DeactivateBackground();
                    bool? ret = dialog.ShowDialog();
                    MiscLibrary.ActivateBackground();
                    dialog.DataContext = null;
                    if (ret == true)
                    {
                        App.logger.Info(vm.OutputLogFolder);
                        settings.OutputLogDir = vm.OutputLogFolder;
                    }
                }
            }
            catch (Exception exp)
            {
                MiscLibrary.OutputExceptionError(exp);
            }
        }

        private bool isCanShowLogOutput()
        {
            return !this.IsDrawing;
        }
        #endregion

        #region IDisposable Support
        /// <summary>
        /// Clears _isInit on every call, even repeated ones. On the first call it stops drawing
        /// through stopTimer, which raises a Stop status without disconnecting. It then
        /// unsubscribes from the connection and log events and disposes the children and the
        /// logging object.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            this._isInit = false;

            if (!this._disposedValue)
            {
                if (disposing)
                {
                    // マネージド状態を破棄します (マネージド オブジェクト)。
                    // 開始していたら止める
                    this.stopTimer(false);

                    if (App.Connector != null)
                    {
                        App.Connector.ConnectedChanged -= this.ConnectdChangedEventReached;
                    }

                    LogController controller = LogController.GetInstance();
                    if (controller != null)
                    {
                        controller.LogOutputChanged -= this.OutputLogChangedEventReached;
                    }

                    this._channelListVm.AmpSelected -= this.AmpSelectedReached;
                    this._channelListVm.Dispose();

                    this._trendGraphVm.Dispose();

                    if (this._loggingInfo != null)
                    {
                        this._loggingInfo.Dispose();
                        this._loggingInfo = null;
                    }
                }

                this._disposedValue = true;
            }
        }
        private bool _disposedValue; // 重複する呼び出しを検出するには

        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを上の Dispose(bool disposing) に記述します。
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
