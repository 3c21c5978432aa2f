/*
 * Holds the editable state of a trigger settings dialog: the monitored channel, a decimation
 * value, one start trigger of three kinds and one stop trigger of five kinds. Each kind has its
 * own sub-view-model and view, built in the constructor. SetTargetData copies an AnalysisSettings
 * into these sub-view-models, turning stored integer codes into enum values. UpdateCommand checks
 * them, writes them back into the same AnalysisSettings and closes the dialog. Choosing a trigger
 * kind sets a content key that GetTriggerView resolves to the matching view, and type-change
 * events from the three start sub-view-models keep TriggerIcon in step.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using View.Common.BaseClass;
using View.Common.DataStruct;
using View.Common.Enums;
using static View.Common.Enums.Trigger;
using View.Common.Lib;
using View.Properties;
using SJ144_NewSmartPC.Model.ChartSettings;
using View.Charts.Trigger.DataSlope;
using View.Charts.Trigger.DataWindow;
using View.Charts.Trigger.InputOutputResults;
using View.Charts.Trigger.PassedPoints;
using View.Charts.Trigger.PassedTime;

namespace View.Charts.Trigger.TriggerSetting
{
    /// <summary>
    /// Saving through UpdateCommand needs an earlier SetTargetData call: with no AnalysisSettings
    /// held, the checks still run but nothing is stored and the window stays open. Dispose removes
    /// the event handlers the constructor attaches and disposes all eight sub-view-models.
    /// </summary>
    public class TriggerSettingViewModel : ViewModelBase, IDisposable
    {
        #region フィールド

        /// <summary>
        /// StartTrigger設定切替コマンド
        /// </summary>
        private DelegateCommand<string> _changeStartContentCommand;

        /// <summary>
        /// EndTrigger設定切替コマンド
        /// </summary>
        private DelegateCommand<string> _changeStopContentCommand;

        /// <summary>
        /// モニタ対象チャンネル
        /// </summary>
        private DisplyChannel _targetChannel;

        /// <summary>
        /// スタートトリガの種類
        /// </summary>
        private EnumTrigger _startTrigger;

        /// <summary>
        /// サムネイルアイコン
        /// </summary>
        private TriggerIconEnum _triggerIcon;

        /// <summary>
        /// ストップトリガの種類
        /// </summary>
        private EnumTrigger _stopTrigger;

        /// <summary>
        /// デシメーション
        /// </summary>
        private int _decimate;

        /// <summary>
        /// デシメーション編集用
        /// </summary>
        private string _decimateString;


        /// <summary>
        /// スタートトリガViewModel
        /// </summary>
        private object _startTriggerVM;

        /// <summary>
        /// ストップトリガViewModel
        /// </summary>
        private object _stopTriggerVM;

        #region [設定スタートトリガ]

        #region Properties


        /// <summary>
        /// The StartTrigger setter writes one of StartIOResult, StartDataSlope or StartDataWindow
        /// here, and each is a key of _triggerDictionary; ChangeStartContentCommand can also
        /// overwrite it with any string.
        /// </summary>
        private string _startTriggerContent;
        #endregion

        #endregion

        #region [設定ストップトリガ]

        #region

        /// <summary>
        /// The StopTrigger setter writes one of the five Stop... keys registered in
        /// _triggerDictionary here; ChangeStopContentCommand can also overwrite it.
        /// </summary>
        private string _stopTriggerContent;
        #endregion
        #endregion

        #region [ボタン]
        /// <summary>
        /// Both commands are created on first access of their property and reused after that.
        /// </summary>
        private DelegateCommand<Window> _updateCommand;
        private DelegateCommand<Window> _cancelCommand;
        #endregion

        #region
        /// <summary>
        /// Start-trigger views. Each gets its matching sub-view-model as DataContext in the
        /// constructor and is handed out by GetTriggerView under its key.
        /// </summary>
        private InputOutputResults.InputOutputResults _startIOResult;

        private DataSlope.DataSlope _startDataSlope;

        private DataWindow.DataWindow _startDataWindow;

        /// <summary>
        /// Stop-trigger views, set up and looked up the same way as the start views.
        /// </summary>
        private InputOutputResults.InputOutputResults _stopIOResult;

        private DataSlope.DataSlope _stopDataSlope;

        private DataWindow.DataWindow _stopDataWindow;

        private PassedPoints.PassedPoints _stopPassedPoint;

        private PassedTime.PassedTime _stopPassedTime;

        /// <summary>
        /// Start sub-view-models. The constructor subscribes to their type-change events so
        /// TriggerIcon can follow them, and update reads their values into StartTriggerSettings.
        /// </summary>
        private InputOutputResultsViewModel _startIOResultVM;

        private DataSlopeViewModel _startDataSlopeVM;

        private DataWindowViewModel _startDataWindowVM;

        /// <summary>
        /// Stop sub-view-models. None of their events are subscribed, so editing the stop trigger
        /// never changes TriggerIcon.
        /// </summary>
        private InputOutputResultsViewModel _stopIOResultVM;

        private DataSlopeViewModel _stopDataSlopeVM;

        private DataWindowViewModel _stopDataWindowVM;

        private PassedPointsViewModel _stopPassedPointVM;

        private PassedTimeViewModel _stopPassedTimeVM;

        /// <summary>
        /// The settings object being edited. It is null until SetTargetData runs, and while it is
        /// null update checks values but stores nothing.
        /// </summary>
        private AnalysisSettings _analysisSetting;
        #endregion
        #endregion

        #region プロパティ

        /// <summary>
        /// チャンネルリスト
        /// </summary>
        public ObservableCollection<DisplyChannel>
            ChannelList { get; private set; }

        /// <summary>
        /// Offers only InOutResult, DataSlope and DataWindow, the three kinds that setStartTrigger
        /// and update handle for a start trigger. SortedDictionary orders entries by enum value.
        /// </summary>
        public SortedDictionary<EnumTrigger, string>
            StartTriggerList { get; private set; }

        /// <summary>
        /// Filled in the constructor with every EnumTrigger value from Enum.GetValues. The
        /// StopTrigger setter, update and setStopTrigger handle InOutResult, DataSlope, DataWindow,
        /// Time and Point.
        /// </summary>
        public SortedDictionary<EnumTrigger, string>
            StopTriggerList
        { get; private set; }

        /// <summary>
        /// モニタ対象チャンネル
        /// </summary>
        public DisplyChannel MonitorChannelNo
        {
            get { return _targetChannel; }
            set
            {
                // There is no equality check, so every set raises a notification, even when the
                // same channel is set again.
                _targetChannel = value;
                NotifyPropertyChanged("MonitorChannelNo");
            }
        }

        /// <summary>
        /// スタートトリガの種類
        /// </summary>
        public EnumTrigger StartTrigger
        {
            get { return _startTrigger; }
            set
            {
                // Stores the kind, then picks the view key and the thumbnail icon. The icon reads
                // the current type of the matching start sub-view-model, so those sub-view-models
                // must exist before the first set; the constructor creates them first.
                _startTrigger = value;
                // The switch has no default. Any other value, such as Time or Point, is stored and
                // notified, but StartTriggerContent and TriggerIcon keep their previous values.
                switch (value)
                {
                    case EnumTrigger.InOutResult:
                        StartTriggerContent = "StartIOResult";
                        // An ON_OFF criterion gives ICON_IO_FALL and any other criterion gives
                        // ICON_IO_RISE; CriterionChanged uses the same mapping.
                        if (_startIOResultVM.MonitoringIOCriterion == CriterionEnum.ON_OFF)
                        {
                            TriggerIcon = TriggerIconEnum.ICON_IO_FALL;
                        }
                        else
                        {
                            TriggerIcon = TriggerIconEnum.ICON_IO_RISE;
                        }
                        break;

                    case EnumTrigger.DataSlope:
                        StartTriggerContent = "StartDataSlope";
                        if (_startDataSlopeVM.DataSlopeType == DataSlopeTypeEnum.UP)
                        {
                            TriggerIcon = TriggerIconEnum.ICON_SLOPE_UP;
                        }
                        else
                        {
                            TriggerIcon = TriggerIconEnum.ICON_SLOPE_DOWN;
                        }
                        break;

                    case EnumTrigger.DataWindow:
                        StartTriggerContent = "StartDataWindow";
                        if (_startDataWindowVM.DataWindowType == DataWindowTypeEnum.IN)
                        {
                            TriggerIcon = TriggerIconEnum.ICON_WINDOW_IN;
                        }
                        else
                        {
                            TriggerIcon = TriggerIconEnum.ICON_WINDOW_OUT;
                        }
                        break;
                }
                RaisePropertyChanged("StartTrigger");
            }
        }

        /// <summary>
        /// サムネイルアイコン
        /// </summary>
        public TriggerIconEnum TriggerIcon
        {
            get { return _triggerIcon; }
            set
            {
                _triggerIcon = value;
                RaisePropertyChanged("TriggerIcon");
            }
        }

        /// <summary>
        /// ストップトリガの種類
        /// </summary>
        public EnumTrigger StopTrigger
        {
            get { return _stopTrigger; }
            set
            {
                // Only the view key changes here, never the icon. A value missing from the switch
                // keeps the previous StopTriggerContent.
                _stopTrigger = value;
                switch (value)
                {
                    case EnumTrigger.InOutResult:
                        StopTriggerContent = "StopIOResult";
                        break;

                    case EnumTrigger.DataSlope:
                        StopTriggerContent = "StopDataSlope";
                        break;

                    case EnumTrigger.DataWindow:
                        StopTriggerContent = "StopDataWindow";
                        break;

                    case EnumTrigger.Time:
                        StopTriggerContent = "StopPassedTime";
                        break;

                    case EnumTrigger.Point:
                        StopTriggerContent = "StopPassedPoint";
                        break;
                }
                RaisePropertyChanged("StopTrigger");
            }
        }

        /// <summary>
        /// デシメーション
        /// </summary>
        public int Decimate
        {
            get
            {
                return _decimate;
            }
            set
            {
                // This inequality check ends the two-way update with DecimateStr. Setting 25
                // writes "25" to DecimateStr, which parses back to 25, reaches this check and
                // stops.
                if (_decimate != value)
                {
                    _decimate = value;
                    DecimateStr = _decimate.ToString();
                    RaisePropertyChanged("Decimate");
                }
            }
        }

        /// <summary>
        /// デシメーション編集用
        /// </summary>
        public string DecimateStr
        {
            get
            {
                return _decimateString;
            }
            set
            {
                _decimateString = value;
                int work;
                // Text that does not parse as an int, such as "" or "12a", is kept for display
                // while Decimate keeps its last valid value. update rejects empty text through its
                // length check.
                if (int.TryParse(value, out work))
                {
                    // For example, typing "007" while Decimate is 5 sets Decimate to 7, and its
                    // setter rewrites the text to "7". If Decimate was already 7, the text stays
                    // "007".
                    Decimate = int.Parse(value);
                }
                RaisePropertyChanged("DecimateStr");
            }
        }

        /// <summary>
        /// update checks these inclusive bounds, 1 to 9999, and also places them in the warning
        /// text.
        /// </summary>
        private readonly int MAX_Decimate = 9999;
        private readonly int MIN_Decimate = 1;
        public object StartTriggerVM
        {
            get
            {
                return _startTriggerVM;
            }
            set
            {
                SetProperty(ref _startTriggerVM, value, "StartTriggerVM");
            }
        }

        public object StopTriggerVM
        {
            get
            {
                return _stopTriggerVM;
            }
            set
            {
                SetProperty(ref _stopTriggerVM, value, "StopTriggerVM");
            }
        }


        #region [設定スタートトリガ]
        /// <summary>
        /// スタートトリガ選択文字列を取得,設定します。
        /// </summary>
        public DelegateCommand<string> ChangeStartContentCommand
        {
            // Writes the backing field directly rather than through StartTriggerContent, so no
            // property change is raised and StartTrigger is left as it was.
            get { return _changeStartContentCommand ?? (_changeStartContentCommand = new DelegateCommand<string>(p => _startTriggerContent = p as string)); }
        }

        public string StartTriggerContent
        {
            get { return _startTriggerContent; }
            // Because the setter is private, code outside the class changes the key only through
            // StartTrigger or ChangeStartContentCommand.
            private set { this.SetProperty(ref this._startTriggerContent, value, "StartTriggerContent"); }
        }

        #endregion

        #region [設定ストップトリガ]
        /// <summary>
        /// ストップトリガ選択文字列を取得,設定します。
        /// </summary>
        public DelegateCommand<string> ChangeStopContentCommand
        {
            // Like the start command, this writes the field without a change notification and
            // leaves StopTrigger unchanged.
            get { return _changeStopContentCommand ?? (_changeStopContentCommand = new DelegateCommand<string>(p => _stopTriggerContent = p as string)); }
        }

        public string StopTriggerContent
        {
            get { return _stopTriggerContent; }
            private set { SetProperty(ref this._stopTriggerContent, value, "StopTriggerContent"); }
        }
        #endregion

        /// <summary>
        /// 本クラスのインスタンスを取得します
        /// </summary>
        public static TriggerSettingViewModel TriggerInstance { get; private set; }
        #region [ボタン]

        /// <summary>
        /// The Window passed to the command goes to update, which closes it only after a successful
        /// save.
        /// </summary>
        public DelegateCommand<Window> UpdateCommand
        {
            get
            {
                if (_updateCommand == null)
                    _updateCommand = new DelegateCommand<Window>(
                         (win) => this.update(win),
                         (win) => this.isCanUpdate());
                return _updateCommand;
            }
        }
        /// <summary>
        /// The parameter is cast to Window before cancel uses it.
        /// </summary>
        public DelegateCommand<Window> CancelCommand
        {
            get
            {
                if (_cancelCommand == null)
                    _cancelCommand = new DelegateCommand<Window>(
                         (win) => this.cancel((Window)win),
                         (win) => this.isCanCancel());
                return _cancelCommand;
            }
        }



        #endregion

        #endregion
        /// <summary>
        /// 各トリガのViewを持つ
        /// </summary>
        private Dictionary<string, Control> _triggerDictionary = new Dictionary<string, Control>();


        #region コンストラクタ

        /// <param name="ch_num">チャンネル数</param>
        public TriggerSettingViewModel(int ch_num)
        {
            // The sub-view-models are created before any StartTrigger assignment below, because
            // that setter reads their criterion, slope and window types.
            _startIOResultVM = new InputOutputResultsViewModel(Common.Enums.TriggerType.EnumTriggerType.StartTrigger);
            _startIOResultVM.CriterionChanged += CriterionChanged;
            _startDataSlopeVM = new DataSlopeViewModel();
            _startDataSlopeVM.SlopeTypeChanged += SlopeTypeChanged;
            _startDataWindowVM = new DataWindowViewModel();
            _startDataWindowVM.DataWindowTypeChanged += WindowTypeChanged;
            _stopIOResultVM = new InputOutputResultsViewModel(Common.Enums.TriggerType.EnumTriggerType.EndTrigger);
            _stopDataSlopeVM = new DataSlopeViewModel();
            _stopDataWindowVM = new DataWindowViewModel();
            _stopPassedPointVM = new PassedPointsViewModel();
            _stopPassedTimeVM = new PassedTimeViewModel();

            // Each view gets its own sub-view-model as DataContext; Dispose sets these back to
            // null.
            _startIOResult = new InputOutputResults.InputOutputResults() { DataContext = _startIOResultVM };
            _startDataSlope = new DataSlope.DataSlope() { DataContext = _startDataSlopeVM };
            _startDataWindow = new DataWindow.DataWindow() { DataContext = _startDataWindowVM };
            _stopIOResult = new InputOutputResults.InputOutputResults() { DataContext = _stopIOResultVM };
            _stopDataSlope = new DataSlope.DataSlope() { DataContext = _stopDataSlopeVM };
            _stopDataWindow = new DataWindow.DataWindow() { DataContext = _stopDataWindowVM };
            _stopPassedPoint = new PassedPoints.PassedPoints() { DataContext = _stopPassedPointVM };
            _stopPassedTime = new PassedTime.PassedTime() { DataContext = _stopPassedTimeVM };

            ChannelList = new ObservableCollection<DisplyChannel>();
            // Channels are numbered from 1. For example, ch_num 4 gives channels 1 to 4 at indexes
            // 0 to 3, which is why SetTargetData can use TriggerChannel - 1 as the index.
            for (int work = 1; work <= ch_num; work++)
            {
                ChannelList.Add(new DisplyChannel(work));
            }
            // When ch_num is below 1 the list is empty, and this index throws
            // ArgumentOutOfRangeException.
            MonitorChannelNo = ChannelList[0];

            StartTriggerList = new SortedDictionary<EnumTrigger, string>
            {
                {EnumTrigger.InOutResult, Common.Enums.Trigger.GetName(EnumTrigger.InOutResult)},
                {EnumTrigger.DataSlope, Common.Enums.Trigger.GetName(EnumTrigger.DataSlope)},
                {EnumTrigger.DataWindow, Common.Enums.Trigger.GetName(EnumTrigger.DataWindow)}
            };

            // Both triggers start as InOutResult, which gives the content keys StartIOResult and
            // StopIOResult.
            StartTrigger = EnumTrigger.InOutResult;
            StopTriggerList = new SortedDictionary<EnumTrigger, string>();
            //トリガの種類の要素数分ループ
            foreach (EnumTrigger value in Enum.GetValues(typeof(EnumTrigger)))
            {
                StopTriggerList.Add(value, Common.Enums.Trigger.GetName(value));
            }
            StopTrigger = EnumTrigger.InOutResult;
            _analysisSetting = null;
            // Sets ICON_IO_RISE after the StartTrigger setter has run, replacing whatever icon
            // that setter chose from the IO criterion.
            TriggerIcon = TriggerIconEnum.ICON_IO_RISE;

            // These keys must match the strings the StartTrigger and StopTrigger setters assign,
            // because GetTriggerView looks views up by those contents; a key that does not match
            // returns null.
            _triggerDictionary.Clear();
            _triggerDictionary.Add("StartIOResult", _startIOResult);
            _triggerDictionary.Add("StartDataSlope", _startDataSlope);
            _triggerDictionary.Add("StartDataWindow", _startDataWindow);
            _triggerDictionary.Add("StopIOResult", _stopIOResult);
            _triggerDictionary.Add("StopDataSlope", _stopDataSlope);
            _triggerDictionary.Add("StopDataWindow", _stopDataWindow);
            _triggerDictionary.Add("StopPassedTime", _stopPassedTime);
            _triggerDictionary.Add("StopPassedPoint", _stopPassedPoint);
            // The static property always points to the most recently constructed instance.
            TriggerInstance = this;
        }
        #endregion

        #region  メソッド

        /// <summary>
        /// トリガのViewを取得
        /// </summary>
        public Control GetTriggerView(string key)
        {
            // An unknown key returns null instead of throwing. A null key makes TryGetValue throw
            // ArgumentNullException, and after Dispose the dictionary is null, so this call fails.
            if (!_triggerDictionary.TryGetValue(key, out Control result))
            {
                return null;
            }

            return result;
        }



        /// <summary>
        /// 表示するデータをセット
        /// </summary>
        /// <param name="target"></param>
        public void SetTargetData(AnalysisSettings target)
        {
            // The steps run in order, and any exception skips the rest. A TriggerChannel of 0
            // indexes -1 and throws, so decimation and both triggers stay as before. A channel
            // above ChannelList.Count, such as 5 with 4 channels, leaves MonitorChannelNo
            // unchanged and loading continues. The target is stored first, so update writes to it
            // even after a failed load.
            try
            {
                //ターゲットを取得
                _analysisSetting = target;
                //対象チャンネルがリストの要素数以内であれば設定する
                if (ChannelList.Count >= target.TriggerChannel)
                    //表示チャンネルを設定
                    MonitorChannelNo = ChannelList[target.TriggerChannel - 1];
                //デシメーションを取得
                Decimate = target.StartTriggerSettings.TriggerStartSamplingInterval;
                //スタートトリガを設定
                setStartTrigger(_analysisSetting.StartTriggerSettings);
                //ストップトリガを設定
                setStopTrigger(_analysisSetting.StopTriggerSettings);
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so the caller gets no signal, and the
                // steps done before the failure stay applied.
                MiscLibrary.OutputExceptionError(ex);
            }
        }
        #endregion

        #region IDisposable Support
        private bool disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            // disposedValue turns repeated Dispose calls into no-ops.
            if (!disposedValue)
            {
                // Only the disposing path releases anything. The views drop their DataContext, the
                // start event handlers are removed and every sub-view-model is disposed.
                if (disposing)
                {
                    _startIOResult.DataContext = null;
                    _stopIOResult.DataContext = null;
                    _startDataSlope.DataContext = null;
                    _stopDataSlope.DataContext = null;
                    _startDataWindow.DataContext = null;
                    _stopDataWindow.DataContext = null;
                    _stopPassedTime.DataContext = null;
                    _stopPassedPoint.DataContext = null;
                    _startIOResultVM.CriterionChanged -= CriterionChanged;
                    _startDataSlopeVM.SlopeTypeChanged -= SlopeTypeChanged;
                    _startDataWindowVM.DataWindowTypeChanged -= WindowTypeChanged;
                    _startIOResultVM.Dispose();
                    _startDataSlopeVM.Dispose();
                    _startDataWindowVM.Dispose();
                    _stopIOResultVM.Dispose();
                    _stopDataSlopeVM.Dispose();
                    _stopDataWindowVM.Dispose();
                    _stopPassedPointVM.Dispose();
                    _stopPassedTimeVM.Dispose();
                    _analysisSetting = null;
                    _triggerDictionary.Clear();
                    _triggerDictionary = null;
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Tells the runtime not to finalize this object, since Dispose has already run.
            GC.SuppressFinalize(this);
        }
        #endregion

        /// <summary>
        /// Checks run in a fixed order: decimation, then the start trigger, then the stop trigger.
        /// The first failure shows one warning box and stops the rest. Values are written only when
        /// every check passes and settings are held. The return value is true whenever the checks
        /// passed, even if writing fails later.
        /// </summary>
        private bool update(object win)
        {
            bool flg = false;
            bool checkResult = true;
            string target = string.Empty;
            string errorMessage = string.Empty;

            // Decimate 0 or 10000 falls outside 1..9999. An empty DecimateStr fails even when
            // Decimate still holds a valid earlier number. The range test comes first, so a null
            // DecimateStr with Decimate 0 never reaches Length.
            if (Decimate < MIN_Decimate || MAX_Decimate < Decimate || DecimateStr.Length == 0)
            {
                target = Resources.TriggerSetting_Decimate;
                errorMessage = string.Format(Resources.W0007, MIN_Decimate, MAX_Decimate);
                // A decimation error is reported under the start trigger heading, using the same
                // "heading:field" line and message layout as the trigger checks.
                errorMessage = string.Format("{0}:{1}\n{2}", Resources.TriggerSetting_StartTrigger, target, errorMessage);
                MessageBox.Show(errorMessage, App.AppName, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            else
            {
                // InOutResult has no CheckValue call, so checkResult stays true for it. For the
                // other kinds the message comes from the sub-view-model's CheckValue.
                switch (StartTrigger)
                {
                    case EnumTrigger.InOutResult:
                        break;
                    case EnumTrigger.DataSlope:
                        target = Resources.Trigger_DataSlope;
                        checkResult = _startDataSlopeVM.CheckValue(out errorMessage);
                        break;
                    case EnumTrigger.DataWindow:
                        target = Resources.Trigger_DataWindow;
                        checkResult = _startDataWindowVM.CheckValue(out errorMessage);
                        break;
                }
                if (!checkResult)
                {
                    errorMessage = string.Format("{0}:{1}\n{2}", Resources.TriggerSetting_StartTrigger, target, errorMessage);
                    MessageBox.Show(errorMessage, App.AppName, MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                {
                    // This branch runs only after the start trigger has passed, so checkResult is
                    // true here and an InOutResult stop trigger passes without a check.
                    switch (StopTrigger)
                    {
                        case EnumTrigger.InOutResult:
                            break;
                        case EnumTrigger.DataSlope:
                            target = Resources.Trigger_DataSlope;
                            checkResult = _stopDataSlopeVM.CheckValue(out errorMessage);
                            break;
                        case EnumTrigger.DataWindow:
                            target = Resources.Trigger_DataWindow;
                            checkResult = _stopDataWindowVM.CheckValue(out errorMessage);
                            break;
                        case EnumTrigger.Time:
                            target = Resources.Trigger_Time;
                            checkResult = _stopPassedTimeVM.CheckValue(out errorMessage);
                            break;
                        case EnumTrigger.Point:
                            target = Resources.Trigger_Point;
                            checkResult = _stopPassedPointVM.CheckValue(out errorMessage);
                            break;
                    }
                    if (!checkResult)
                    {
                        errorMessage = string.Format("{0}:{1}\n{2}", Resources.TriggerSetting_StopTrigger, target, errorMessage);
                        MessageBox.Show(errorMessage, App.AppName, MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                    else
                    {
                        flg = true;
                    }
                }
            }

            // Without an AnalysisSettings from SetTargetData, nothing is stored and the window is
            // not closed, even though the checks passed.
            if (flg && _analysisSetting != null)
            {
                try
                {
                    //データを格納する
                    //データ解析タイプ固定
                    _analysisSetting.StatisticsChartType = 1;

                    // StatisticsChartType is set to 1 on every save. The stored channel is the
                    // selected channel's number, not its list index.
                    _analysisSetting.TriggerChannel = MonitorChannelNo.ChannelNumber;
                    _analysisSetting.StartTriggerSettings.TriggerStartSamplingInterval = Decimate;

                    // The TriggerCondition codes written here are the ones setStartTrigger and
                    // setStopTrigger read: 0 InOutResult, 1 DataSlope, 2 DataWindow, 3 Time, 4
                    // Point. Both sides must use the same codes.
                    TriggerSettings startTS = _analysisSetting.StartTriggerSettings;
                    switch (StartTrigger)
                    {
                        case EnumTrigger.InOutResult:
                            startTS.TriggerCondition = 0;
                            getDataFromIOResultVM(_startIOResultVM, startTS);
                            break;

                        case EnumTrigger.DataSlope:
                            startTS.TriggerCondition = 1;
                            getDataFromDataSlopeVM(_startDataSlopeVM, startTS);
                            break;

                        case EnumTrigger.DataWindow:
                            startTS.TriggerCondition = 2;
                            getDataFromDataWindowVM(_startDataWindowVM, startTS);
                            break;
                    }

                    TriggerSettings stopTS = _analysisSetting.StopTriggerSettings;
                    switch (StopTrigger)
                    {
                        case EnumTrigger.InOutResult:
                            stopTS.TriggerCondition = 0;
                            getDataFromIOResultVM(_stopIOResultVM, stopTS);
                            break;

                        case EnumTrigger.DataSlope:
                            stopTS.TriggerCondition = 1;
                            getDataFromDataSlopeVM(_stopDataSlopeVM, stopTS);
                            break;

                        case EnumTrigger.DataWindow:
                            stopTS.TriggerCondition = 2;
                            getDataFromDataWindowVM(_stopDataWindowVM, stopTS);
                            break;

                        case EnumTrigger.Time:
                            stopTS.TriggerCondition = 3;
                            getDataFromPassedTimeVM(_stopPassedTimeVM, stopTS);
                            break;

                        case EnumTrigger.Point:
                            stopTS.TriggerCondition = 4;
                            getDataFromPassedPointVM(_stopPassedPointVM, stopTS);
                            break;
                    }

                    // The window closes only when the runtime type of win directly derives from a
                    // class named Window, as a dialog class declared ": Window" does. A plain
                    // Window, or a window deriving through another class, stays open.
                    if (win != null && win.GetType().BaseType.Name.Equals("Window"))
                    {
                        //DialogResultをTrueにして閉じる
                        Window window = (Window)win;
                        // In WPF, setting DialogResult on a window opened with ShowDialog makes
                        // ShowDialog return true.
                        window.DialogResult = true;
                        window.Close();
                    }
                }
                catch (Exception ex)
                {
                    // A failure while writing leaves the fields written so far in place, keeps the
                    // window open, and update still returns true.
                    MiscLibrary.OutputExceptionError(ex);
                }
            }
            return flg;
        }

        /// <summary>
        /// The command is always enabled; update itself decides whether a save happens.
        /// </summary>
        private bool isCanUpdate()
        {
            return true;
        }

        /// <summary>
        /// For a window opened with ShowDialog, setting DialogResult to false also closes it.
        /// Nothing is written to the settings.
        /// </summary>
        private void cancel(Window win)
        {
            //DialogResultをFalseにして閉じる。
            win.DialogResult = false;
        }

        private bool isCanCancel()
        {
            return true;
        }

        /// <summary>
        /// Condition codes other than 0, 1 and 2 leave StartTrigger and the sub-view-models
        /// unchanged. StartTrigger is set before the data, so its icon comes from the
        /// sub-view-model's previous type, and the loaded type arrives afterwards.
        /// </summary>
        private void setStartTrigger(TriggerSettings setting)
        {
            switch (setting.TriggerCondition)
            {
                case 0:
                    StartTrigger = EnumTrigger.InOutResult;
                    setDataToIOResultVM(_startIOResultVM, setting);
                    break;

                case 1:
                    StartTrigger = EnumTrigger.DataSlope;
                    setDataToDataSlopeVM(_startDataSlopeVM, setting);
                    break;

                case 2:
                    StartTrigger = EnumTrigger.DataWindow;
                    setDataToDataWindowVM(_startDataWindowVM, setting);
                    break;
            }
        }

        /// <summary>
        /// Codes 0 to 4 map to the five stop kinds; any other code changes nothing.
        /// </summary>
        private void setStopTrigger(TriggerSettings setting)
        {
            switch (setting.TriggerCondition)
            {
                case 0:
                    StopTrigger = EnumTrigger.InOutResult;
                    setDataToIOResultVM(_stopIOResultVM, setting);
                    break;

                case 1:
                    StopTrigger = EnumTrigger.DataSlope;
                    setDataToDataSlopeVM(_stopDataSlopeVM, setting);
                    break;

                case 2:
                    StopTrigger = EnumTrigger.DataWindow;
                    setDataToDataWindowVM(_stopDataWindowVM, setting);
                    break;

                case 3:
                    StopTrigger = EnumTrigger.Time;
                    setDataToPassedTimeVM(_stopPassedTimeVM, setting);
                    break;

                case 4:
                    StopTrigger = EnumTrigger.Point;
                    setDataToPassedPointVM(_stopPassedPointVM, setting);
                    break;
            }
        }

        /// <summary>
        /// モデルからInputOutputResultsViewModelへ情報を設定する
        /// </summary>
        /// <param name="vm"></param>
        /// <param name="setting"></param>
        private void setDataToIOResultVM(InputOutputResultsViewModel vm, TriggerSettings setting)
        {
            // TriggerIOType codes 0 to 6 map in order to High, Pass, Low, Timing, Enable,
            // ExtInput1 and ExtInput2. getDataFromIOResultVM applies the reverse mapping, so a
            // load and save keep the code. Other codes leave MonitorIO as it was.
            switch (setting.TriggerIOType)
            {
                case 0:
                    vm.MonitorIO = MonitorIO.EnumMonitorIO.High;
                    break;

                case 1:
                    vm.MonitorIO = MonitorIO.EnumMonitorIO.Pass;
                    break;

                case 2:
                    vm.MonitorIO = MonitorIO.EnumMonitorIO.Low;
                    break;

                case 3:
                    vm.MonitorIO = MonitorIO.EnumMonitorIO.Timing;
                    break;

                case 4:
                    vm.MonitorIO = MonitorIO.EnumMonitorIO.Enable;
                    break;

                case 5:
                    vm.MonitorIO = MonitorIO.EnumMonitorIO.ExtInput1;
                    break;

                case 6:
                    vm.MonitorIO = MonitorIO.EnumMonitorIO.ExtInput2;
                    break;
            }

            // TriggerIOCondition 0 is ON_OFF and 1 is OFF_ON; other codes keep the current
            // criterion.
            switch (setting.TriggerIOCondition)
            {
                case 0:
                    vm.MonitoringIOCriterion = CriterionEnum.ON_OFF;
                    break;

                case 1:
                    vm.MonitoringIOCriterion = CriterionEnum.OFF_ON;
                    break;
            }
        }

        /// <summary>
        /// InputOutputResultsViewModelからモデルへ情報を取得する
        /// </summary>
        /// <param name="vm"></param>
        /// <param name="setting"></param>
        private void getDataFromIOResultVM(InputOutputResultsViewModel vm, TriggerSettings setting)
        {
            // Reverses setDataToIOResultVM. An enum value not listed here leaves the stored code
            // unchanged.
            switch (vm.MonitorIO)
            {
                case MonitorIO.EnumMonitorIO.High:
                    setting.TriggerIOType = 0;
                    break;

                case MonitorIO.EnumMonitorIO.Pass:
                    setting.TriggerIOType = 1;
                    break;

                case MonitorIO.EnumMonitorIO.Low:
                    setting.TriggerIOType = 2;
                    break;

                case MonitorIO.EnumMonitorIO.Timing:
                    setting.TriggerIOType = 3;
                    break;

                case MonitorIO.EnumMonitorIO.Enable:
                    setting.TriggerIOType = 4;
                    break;

                case MonitorIO.EnumMonitorIO.ExtInput1:
                    setting.TriggerIOType = 5;
                    break;

                case MonitorIO.EnumMonitorIO.ExtInput2:
                    setting.TriggerIOType = 6;
                    break;
            }

            switch (vm.MonitoringIOCriterion)
            {
                case CriterionEnum.ON_OFF:
                    setting.TriggerIOCondition = 0;
                    break;

                case CriterionEnum.OFF_ON:
                    setting.TriggerIOCondition = 1;
                    break;
            }
        }

        /// <summary>
        /// モデルからDataSlopeViewModelへ情報を設定する
        /// </summary>
        /// <param name="vm"></param>
        /// <param name="setting"></param>
        private void setDataToDataSlopeVM(DataSlopeViewModel vm, TriggerSettings setting)
        {
            // Slope type 0 is UP and 1 is DOWN. The threshold is copied whatever the type code is.
            switch (setting.TriggerDataSlopeType)
            {
                case 0:
                    vm.DataSlopeType = DataSlopeTypeEnum.UP;
                    break;

                case 1:
                    vm.DataSlopeType = DataSlopeTypeEnum.DOWN;
                    break;
            }

            vm.Threshold = setting.TriggerDataSlopeTH;
        }

        /// <summary>
        /// DataSlopeViewModelからモデルへ情報を取得する
        /// </summary>
        /// <param name="vm"></param>
        /// <param name="setting"></param>
        private void getDataFromDataSlopeVM(DataSlopeViewModel vm, TriggerSettings setting)
        {
            // Reverses setDataToDataSlopeVM; Threshold goes back to TriggerDataSlopeTH.
            switch (vm.DataSlopeType)
            {
                case DataSlopeTypeEnum.UP:
                    setting.TriggerDataSlopeType = 0;
                    break;

                case DataSlopeTypeEnum.DOWN:
                    setting.TriggerDataSlopeType = 1;
                    break;
            }
            setting.TriggerDataSlopeTH = vm.Threshold;
        }

        private void setDataToDataWindowVM(DataWindowViewModel vm, TriggerSettings setting)
        {
            // Window type 0 is IN and 1 is OUT. Both thresholds are copied as stored, High into
            // UpperValue and Low into LowerValue.
            switch (setting.TriggerDataWindowType)
            {
                case 0:
                    vm.DataWindowType = DataWindowTypeEnum.IN;
                    break;

                case 1:
                    vm.DataWindowType = DataWindowTypeEnum.OUT;
                    break;
            }

            vm.UpperValue = setting.TriggerDataWindowTHHigh;
            vm.LowerValue = setting.TriggerDataWindowTHLow;
        }

        /// <summary>
        /// Reverses setDataToDataWindowVM, with UpperValue going to THHigh and LowerValue to THLow.
        /// </summary>
        private void getDataFromDataWindowVM(DataWindowViewModel vm, TriggerSettings setting)
        {
            switch (vm.DataWindowType)
            {
                case DataWindowTypeEnum.IN:
                    setting.TriggerDataWindowType = 0;
                    break;

                case DataWindowTypeEnum.OUT:
                    setting.TriggerDataWindowType = 1;
                    break;
            }
            setting.TriggerDataWindowTHHigh = vm.UpperValue;
            setting.TriggerDataWindowTHLow = vm.LowerValue;
        }

        /// <summary>
        /// Only seconds and milliseconds are loaded; the stored hours and minutes are not read.
        /// </summary>
        private void setDataToPassedTimeVM(PassedTimeViewModel vm, TriggerSettings setting)
        {
            vm.Second = setting.TriggerTimeSeconds;
            vm.MiliSecond = setting.TriggerTimeMilliSeconds;
        }

        private void getDataFromPassedTimeVM(PassedTimeViewModel vm, TriggerSettings setting)
        {
            // Hours and minutes are written as zero, so the duration is held in the seconds and
            // milliseconds fields.
            setting.TriggerTimeHour = 0;
            setting.TriggerTimeMinutes = 0;
            setting.TriggerTimeSeconds = vm.Second;
            setting.TriggerTimeMilliSeconds = vm.MiliSecond;
        }
        /// <summary>
        /// The point count is copied unchanged in both directions.
        /// </summary>
        private void setDataToPassedPointVM(PassedPointsViewModel vm, TriggerSettings setting)
        {
            vm.Points = setting.TriggerPointNum;
        }

        private void getDataFromPassedPointVM(PassedPointsViewModel vm, TriggerSettings setting)
        {
            setting.TriggerPointNum = vm.Points;
        }

        /// <summary>
        /// Only the start IO sub-view-model raises this, since it is the one subscribed in the
        /// constructor. ON_OFF gives ICON_IO_FALL and OFF_ON gives ICON_IO_RISE, matching the
        /// StartTrigger setter.
        /// </summary>
        private void CriterionChanged(object sender, IOResultViewModelEventArgs e)
        {
            switch (e.Type)
            {
                case CriterionEnum.ON_OFF:
                    TriggerIcon = TriggerIconEnum.ICON_IO_FALL;
                    break;

                case CriterionEnum.OFF_ON:
                    TriggerIcon = TriggerIconEnum.ICON_IO_RISE;
                    break;
            }
        }

        /// <summary>
        /// Subscribed only on the start slope sub-view-model. UP gives ICON_SLOPE_UP and DOWN gives
        /// ICON_SLOPE_DOWN, as in the StartTrigger setter.
        /// </summary>
        private void SlopeTypeChanged(object sender, DataSopeViewModelEventArgs e)
        {
            switch (e.Type)
            {
                case DataSlopeTypeEnum.UP:
                    TriggerIcon = TriggerIconEnum.ICON_SLOPE_UP;
                    break;

                case DataSlopeTypeEnum.DOWN:
                    TriggerIcon = TriggerIconEnum.ICON_SLOPE_DOWN;
                    break;
            }
        }

        /// <summary>
        /// Subscribed only on the start window sub-view-model. IN gives ICON_WINDOW_IN and OUT
        /// gives ICON_WINDOW_OUT, as in the StartTrigger setter.
        /// </summary>
        private void WindowTypeChanged(object sender, DataWindowViewModelEventArgs e)
        {
            switch (e.Type)
            {
                case DataWindowTypeEnum.IN:
                    TriggerIcon = TriggerIconEnum.ICON_WINDOW_IN;
                    break;

                case DataWindowTypeEnum.OUT:
                    TriggerIcon = TriggerIconEnum.ICON_WINDOW_OUT;
                    break;
            }
        }
    }
}
