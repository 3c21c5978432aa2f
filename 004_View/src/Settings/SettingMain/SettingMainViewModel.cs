/*
 * Runs the Setting page. It builds the simple-setting view model and view, plus two pairs of
 * detail view models, one for the amp and one for the unit; in each pair the first is edited
 * against the project and the second is a read-only copy of the unit's values, used as its compare
 * target. SettingContent picks the current view from _settingDictionary, and the CurrentSetting
 * setter stops drawing and then calls Load. Load initialises the simple page, or loads the unit
 * pair and then the selected amp. Read and write commands connect first, copy between project and
 * sensor settings through App.MTool, then reload or compare, and drawing status from the simple
 * page is kept in _isGraphDrawing and passed upward.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using SJ144_NewSmartPC.Model.AMP;
using View.Common.BaseClass;
using View.Common.DataStruct;
using View.Common.Enums;
using View.Common.Lib;
using View.Settings.AdvancedSetting.AdvancedSettingMain;
using View.Settings.AdvancedSetting.AmpDetailSetting;
using View.Settings.AdvancedSetting.Common;
using View.Settings.AdvancedSetting.UnitDetailSetting;
using View.Settings.SimpleSetting.SimpleSettingMain;

namespace View.Settings.SettingMain
{
    /// <summary>
    /// The main window's Setting page, after GraphMainViewModel's pattern: switches between the
    /// simple and the advanced setting, relays the drawing status upward and carries out the
    /// commands and the reads and writes of the detail settings against the model. The detail
    /// screens edit the project; the unit's values stand beside them, read only, to compare.
    /// </summary>
    public class SettingMainViewModel : ViewModelBase, IDisposable
    {
        /// <summary>
        /// Keys of _settingDictionary; they match the names of EnumSettingType.SimpleSetting and
        /// AdvanceSetting, which ChangeContentCommand's Enum.TryParse depends on.
        /// </summary>
        private const string SIMPLE = "SimpleSetting";
        private const string ADVANCE = "AdvanceSetting";

        private EnumSettingType _currentSetting;
        private string _settingContent;
        /// <summary>
        /// True while the simple page reports any status other than Stop; CurrentSetting reads it
        /// to decide whether to ask before switching.
        /// </summary>
        private bool _isGraphDrawing;
        private bool _disposedValue;
        /// <summary>
        /// loadAdvanced writes this field directly to clear it without notification, so that the
        /// SelectedAmpChannel assignment that follows counts as a change and loads the amp.
        /// </summary>
        private DisplyChannel _selectedAmpChannel;

        private readonly Dictionary<string, Control> _settingDictionary = new Dictionary<string, Control>();
        private SimpleSettingViewModel _simpleSettingVM;
        private SimpleSettingMain _simpleSettingView;
        private AdvancedSettingMain _advancedSettingView;

        private DelegateCommand<string> _changeContentCommand;
        private DelegateCommand _readAmpCommand;
        private DelegateCommand _writeAmpCommand;
        private DelegateCommand _compareAmpCommand;
        private DelegateCommand _readUnitCommand;
        private DelegateCommand _writeUnitCommand;
        private DelegateCommand _compareUnitCommand;

        public SettingMainViewModel()
        {
            _simpleSettingVM = new SimpleSettingViewModel();
            // Subscribed before anything can draw, so _isGraphDrawing never misses a status
            // change.
            _simpleSettingVM.GraphDrawStatusChanged += GraphDrawStatusChangeReached;
            _simpleSettingView = new SimpleSettingMain { DataContext = _simpleSettingVM };

            AmpDetailVM = new AmpDetailSettingViewModel();
            // The read-only copy holds the unit's values; SetCompareTarget links it so that
            // AmpDetailVM.Compare checks against it. Only the editable view models are subscribed
            // for commands and bank changes.
            AmpSensorVM = new AmpDetailSettingViewModel { ControlStatus = EnumControlStatus.ReadOnly };
            AmpDetailVM.SetCompareTarget(AmpSensorVM);
            AmpDetailVM.SettingCommandExecuted += SettingCommandExecutedReached;
            AmpDetailVM.BankShowChanged += BankShowChangedReached;

            UnitDetailVM = new UnitDetailSettingViewModel();
            UnitSensorVM = new UnitDetailSettingViewModel { ControlStatus = EnumControlStatus.ReadOnly };
            UnitDetailVM.SetCompareTarget(UnitSensorVM);
            UnitDetailVM.SettingCommandExecuted += SettingCommandExecutedReached;

            AmpChannelList = new ObservableCollection<DisplyChannel>();
            // The advanced view binds to this view model itself, so its bindings reach the detail
            // view models, the channel list and the amp and unit commands through the properties
            // below.
            _advancedSettingView = new AdvancedSettingMain { DataContext = this };

            _settingDictionary.Add(SIMPLE, _simpleSettingView);
            _settingDictionary.Add(ADVANCE, _advancedSettingView);
            // Set through the field, not CurrentSetting, so construction shows no prompt, runs no
            // Load and writes no log; SettingContent is set so SettingView already resolves to the
            // simple view.
            _currentSetting = EnumSettingType.SimpleSetting;
            SettingContent = SIMPLE;
        }

        /// <summary>表示中の設定画面</summary>
        public EnumSettingType CurrentSetting
        {
            get { return _currentSetting; }
            set
            {
                // Choosing the current page again, or None, does nothing.
                if (_currentSetting == value || value == EnumSettingType.None)
                {
                    return;
                }
                // As on the Graph page: while the trend is drawing the user must confirm.
                if (_isGraphDrawing && MiscLibrary.ShowYesNoMessageBox(ErrorType.ErrorTypeEnum.I0020, false) != MessageBoxResult.Yes)
                {
                    // A refusal leaves the page and _currentSetting unchanged and raises no change
                    // notification.
                    return;
                }
                // Drawing is stopped on every switch, including a switch away from the advanced
                // page.
                _simpleSettingVM.StopDrawGraph();
                _currentSetting = value;
                SettingContent = (value == EnumSettingType.SimpleSetting) ? SIMPLE : ADVANCE;
                // Load switches on _currentSetting, so it must come after the assignment above.
                Load();
                App.logger.Info("Select {0}", _currentSetting.ToString());
                RaisePropertyChanged("CurrentSetting");
            }
        }

        /// <summary>表示中の設定画面のキー</summary>
        public string SettingContent
        {
            get { return _settingContent; }
            private set
            {
                // SettingView has no field of its own and is computed from SettingContent, so its
                // change is announced only when SetProperty reports that the key really changed.
                if (SetProperty(ref _settingContent, value))
                {
                    RaisePropertyChanged("SettingView");
                }
            }
        }

        /// <summary>表示中の設定画面</summary>
        public Control SettingView
        {
            get { return GetSettingView(SettingContent); }
        }

        /// <summary>設定画面の切り替え（"SimpleSetting" / "AdvanceSetting"）</summary>
        public DelegateCommand<string> ChangeContentCommand
        {
            get
            {
                // For example, "AdvanceSetting" parses to EnumSettingType.AdvanceSetting and goes
                // through the CurrentSetting setter, confirmation included; a string that does not
                // parse is ignored.
                return _changeContentCommand ?? (_changeContentCommand = new DelegateCommand<string>(
                    p => { if (Enum.TryParse(p as string, out EnumSettingType type)) { CurrentSetting = type; } }, null));
            }
        }

        /// <summary>アンプ詳細（プロジェクト、編集）</summary>
        public AmpDetailSettingViewModel AmpDetailVM { get; private set; }

        /// <summary>アンプ詳細（ユニットの値、照合用）</summary>
        public AmpDetailSettingViewModel AmpSensorVM { get; private set; }

        /// <summary>ユニット詳細（プロジェクト、編集）</summary>
        public UnitDetailSettingViewModel UnitDetailVM { get; private set; }

        /// <summary>ユニット詳細（ユニットの値、照合用）</summary>
        public UnitDetailSettingViewModel UnitSensorVM { get; private set; }

        /// <summary>アンプ選択肢</summary>
        public ObservableCollection<DisplyChannel> AmpChannelList { get; private set; }

        /// <summary>選択中のアンプ</summary>
        public DisplyChannel SelectedAmpChannel
        {
            get { return _selectedAmpChannel; }
            set
            {
                // The amp is loaded only for a new channel that is not null, so clearing the
                // selection loads nothing.
                if (SetProperty(ref _selectedAmpChannel, value) && value != null)
                {
                    loadAmp();
                }
            }
        }

        public DelegateCommand ReadAmpCommand
        {
            // Amp read and write need a selected channel and online mode; CompareAmpCommand needs
            // only a channel, because comparing never connects to the unit.
            get { return _readAmpCommand ?? (_readAmpCommand = new DelegateCommand(execReadAmp, canExecAmp)); }
        }

        public DelegateCommand WriteAmpCommand
        {
            get { return _writeAmpCommand ?? (_writeAmpCommand = new DelegateCommand(execWriteAmp, canExecAmp)); }
        }

        public DelegateCommand CompareAmpCommand
        {
            get { return _compareAmpCommand ?? (_compareAmpCommand = new DelegateCommand(execCompareAmp, () => SelectedAmpChannel != null)); }
        }

        public DelegateCommand ReadUnitCommand
        {
            // Unit read and write need online mode, since both connect to the unit before use.
            get { return _readUnitCommand ?? (_readUnitCommand = new DelegateCommand(execReadUnit, isOnline)); }
        }

        public DelegateCommand WriteUnitCommand
        {
            get { return _writeUnitCommand ?? (_writeUnitCommand = new DelegateCommand(execWriteUnit, isOnline)); }
        }

        public DelegateCommand CompareUnitCommand
        {
            get { return _compareUnitCommand ?? (_compareUnitCommand = new DelegateCommand(execCompareUnit, null)); }
        }

        /// <summary>設定画面を返す</summary>
        public Control GetSettingView(string key)
        {
            // A null key or a key that is not in the dictionary gives null, so the host shows
            // nothing.
            if (key == null)
            {
                return null;
            }
            _settingDictionary.TryGetValue(key, out var value);
            return value;
        }

        /// <summary>
        /// 画面内容ロード時処理
        /// </summary>
        public void Load()
        {
            // Called by CurrentSetting after each switch and by the host when the page is loaded;
            // None and other values do nothing.
            switch (_currentSetting)
            {
                case EnumSettingType.SimpleSetting:
                    _simpleSettingVM.Init();
                    break;
                case EnumSettingType.AdvanceSetting:
                    loadAdvanced();
                    break;
                default:
                    break;
            }
        }

        /// <summary>表示設定の保存</summary>
        public void UpdateSetting()
        {
            _simpleSettingVM.SaveDisplaySetting();
        }

        /// <summary>画面を離れる: 描画を止め、待ってから表示設定を保存する</summary>
        public void Unload()
        {
            // stopGraph is async void, so Unload returns before drawing is saved; the host can
            // poll IsUnloadFinish to see when drawing has stopped.
            stopGraph();
        }

        /// <summary>描画が止まったか</summary>
        public bool IsUnloadFinish()
        {
            return _simpleSettingVM.IsStopDrawing();
        }

        private async void stopGraph()
        {
            _simpleSettingVM.StopDrawGraph();
            // A fixed wait of 500 ms before the display setting is saved; exceptions after the
            // await do not reach Unload's caller.
            await Task.Delay(500);
            _simpleSettingVM.SaveDisplaySetting();
        }

        public event EventHandler<GraphDrawEventArgs> GraphDrawStatusChanged;

        protected virtual void OnGraphDrawStatusChanged(GraphDrawEventArgs e)
        {
            GraphDrawStatusChanged?.Invoke(this, e);
        }

        private void GraphDrawStatusChangeReached(object sender, GraphDrawEventArgs e)
        {
            // Any status other than Stop counts as drawing.
            _isGraphDrawing = (e.GraphStatus != DrawGraphStatus.EnumDrawGraphStatus.Stop);
            OnGraphDrawStatusChanged(e);
        }

        /// <summary>
        /// The advanced page shows the project's unit and amp settings beside the unit's own.
        /// </summary>
        private void loadAdvanced()
        {
            // The unit pair is loaded first, each side from its own source: project for editing,
            // sensor for comparison.
            UnitDetailVM.SetData(App.MTool.ProjectNWUSetting);
            UnitSensorVM.SetData(App.MTool.SensorNWUSetting);
            int ampNum = MiscLibrary.GetAmpNumByProjectOpenStyle();
            // The channel list is rebuilt only when the amp count changes. For example, moving
            // from 4 amps to 2 clears the list, adds CH1 and CH2 and drops the old selection; the
            // same count keeps the current choice.
            if (AmpChannelList.Count != ampNum)
            {
                AmpChannelList.Clear();
                for (int ch = 1; ch <= ampNum; ch++)
                {
                    AmpChannelList.Add(new DisplyChannel(ch));
                }
                // Cleared through the field so that the assignment below is seen as a change.
                _selectedAmpChannel = null;
            }
            if (_selectedAmpChannel == null && AmpChannelList.Count > 0)
            {
                // Set through the property so its setter runs loadAmp.
                SelectedAmpChannel = AmpChannelList[0];
            }
            else if (_selectedAmpChannel != null)
            {
                // The same channel is kept but reloaded, because the project or unit data may have
                // changed since it was shown.
                loadAmp();
            }
        }

        private int ampIndex
        {
            // Turns the 1-based ChannelNumber into the 0-based AMPUnit index, so CH-3 gives 2; it
            // needs a selected channel.
            get { return SelectedAmpChannel.ChannelNumber - 1; }
        }

        private void loadAmp()
        {
            try
            {
                AMP projectAmp = App.MTool.ProjectNWUSetting.AMPUnit[ampIndex];
                // Both sides get the amp ID before their data.
                AmpDetailVM.AmpID = ampIndex;
                AmpSensorVM.AmpID = ampIndex;
                // RefineInitValue runs with the head type before SetData, so the edit side's
                // initial values suit the head before its values are loaded.
                AmpDetailVM.RefineInitValue(projectAmp.HeadType);
                AmpDetailVM.SetData(projectAmp);
                AmpSensorVM.SetData(App.MTool.SensorNWUSetting.AMPUnit[ampIndex]);
                // Any failure while loading, such as an index beyond AMPUnit, is reported through
                // OutputExceptionError and does not propagate.
                refreshAmpStatus();
            }
            catch (Exception ex)
            {
                MiscLibrary.OutputExceptionError(ex);
            }
        }

        /// <summary>全バンク表示を照合側にも揃える</summary>
        private void BankShowChangedReached(object sender, BankShowModeChangeEventArg e)
        {
            // Keeps the compare side showing the same banks as the edited side, so the rows stay
            // aligned.
            AmpSensorVM.ShowAllBank = e.ShowAll;
        }

        /// <summary>アンプの制御状態（LD, ゼロリセット等）を読み、コマンドの可否に反映する</summary>
        private void refreshAmpStatus()
        {
            // The status is read only when online and already connected; unlike the commands, this
            // method never connects.
            if (!isOnline() || !App.Connector.IsConnected)
            {
                return;
            }
            if (App.MTool.GetControlStatusFromAMP(ampIndex, out int status))
            {
                AmpDetailVM.SetAmpStatus(status);
                // SetAmpStatus can change what AmpDetailVM allows, so WPF is asked to re-evaluate
                // every command's CanExecute now rather than wait for its next input event.
                System.Windows.Input.CommandManager.InvalidateRequerySuggested();
            }
        }

        /// <summary>Online mode: the unit is (re)connected before each use.</summary>
        private bool isOnline()
        {
            return MiscLibrary.IsDisplayModeOnline();
        }

        private bool canExecAmp()
        {
            return SelectedAmpChannel != null && isOnline();
        }

        /// <summary>Connects before each use; a failure is shown and leaves the unit disconnected.</summary>
        private bool connect(string funcName)
        {
            // Connects again before each use; on failure DisConnect(true) runs, the error is
            // shown, and the caller stops before any read or write.
            ErrorType.ErrorTypeEnum ret = App.Connector.ConnectByProject();
            if (ret != ErrorType.ErrorTypeEnum.None)
            {
                App.Connector.DisConnect(true);
                MiscLibrary.OutputError(ret, funcName, "ConnectByProject", true);
                return false;
            }
            return true;
        }

        /// <summary>アンプの設定を読み、編集中のプロジェクトに取り込む</summary>
        private void execReadAmp()
        {
            string funcName = MethodBase.GetCurrentMethod().Name;
            if (!connect(funcName))
            {
                return;
            }
            // The read and then the copy from sensor to project; if the read fails the copy is
            // skipped, and either failure shows E0016.
            if (!App.MTool.ReadAMPSettings(ampIndex) || !App.MTool.CopyAMPSettingSensorToProject(ampIndex))
            {
                MiscLibrary.OutputError(ErrorType.ErrorTypeEnum.E0016, funcName, "ReadAMPSettings", true);
                return;
            }
            App.logger.Info("Read AMP Setting of CH-{0}", ampIndex + 1);
            // Reloads both sides from the model, so the edit side shows what was just read.
            loadAmp();
        }

        /// <summary>編集した設定をプロジェクトに書き戻し、アンプに書き込む</summary>
        private void execWriteAmp()
        {
            string funcName = MethodBase.GetCurrentMethod().Name;
            // Input is checked before connecting, and UpdateData then writes the edited values
            // into the project, because the copy below takes them from the project.
            if (!AmpDetailVM.CanSendSetting())
            {
                return;
            }
            AmpDetailVM.UpdateData();
            if (!connect(funcName))
            {
                return;
            }
            // The project is copied to the sensor settings before writing, so WriteAMPSettings
            // sends the edited values; a failure in either step shows E0019.
            if (!App.MTool.CopyAMPSettingProjectToSensor(ampIndex) || !App.MTool.WriteAMPSettings(ampIndex))
            {
                MiscLibrary.OutputError(ErrorType.ErrorTypeEnum.E0019, funcName, "WriteAMPSettings", true);
                return;
            }
            App.logger.Info("Write AMP Setting of CH-{0}", ampIndex + 1);
            // Reloads first, then compares, so any marks reflect the state after the write.
            loadAmp();
            AmpDetailVM.Compare();
        }

        /// <summary>編集中の設定とアンプの値を照合する（違う項目に印が付く）</summary>
        private void execCompareAmp()
        {
            // Nothing is read from the unit here: the compare side is refreshed from the sensor
            // settings the model already holds.
            AmpDetailVM.UpdateData();
            AmpSensorVM.SetData(App.MTool.SensorNWUSetting.AMPUnit[ampIndex]);
            AmpDetailVM.Compare();
        }

        /// <summary>ユニットの設定を読み、編集中のプロジェクトに取り込む</summary>
        private void execReadUnit()
        {
            string funcName = MethodBase.GetCurrentMethod().Name;
            if (!connect(funcName))
            {
                return;
            }
            if (!App.MTool.ReadNWUSettings() || !App.MTool.CopyNWUSettingSensorToProject())
            {
                MiscLibrary.OutputError(ErrorType.ErrorTypeEnum.E0016, funcName, "ReadNWUSettings", true);
                return;
            }
            App.logger.Info("Read NWU Setting");
            // loadAdvanced reloads the unit pair, rebuilds the amp list if the amp count changed,
            // and reloads the selected amp.
            loadAdvanced();
        }

        /// <summary>入力を確認（IP、マスク、NTP）し、プロジェクトに書き戻してユニットに書き込む</summary>
        private void execWriteUnit()
        {
            string funcName = MethodBase.GetCurrentMethod().Name;
            if (!UnitDetailVM.CanSendSetting())
            {
                return;
            }
            // Edited unit values go into the project before the copy to the sensor and the write
            // below.
            UnitDetailVM.UpdateData();
            if (!connect(funcName))
            {
                return;
            }
            if (!App.MTool.CopyNWUSettingProjectToSensor() || !App.MTool.WriteNWUSettings())
            {
                MiscLibrary.OutputError(ErrorType.ErrorTypeEnum.E0027, funcName, "WriteNWUSettings", true, "WriteNWUSettings");
                return;
            }
            App.logger.Info("Write NWU Setting");
            // Only the compare side is refreshed, since the edit side already holds what was
            // written.
            UnitSensorVM.SetData(App.MTool.SensorNWUSetting);
            UnitDetailVM.Compare();
        }

        /// <summary>編集中のユニット設定とユニットの値を照合する</summary>
        private void execCompareUnit()
        {
            UnitDetailVM.UpdateData();
            UnitSensorVM.SetData(App.MTool.SensorNWUSetting);
            UnitDetailVM.Compare();
        }

        /// <summary>
        /// Carries out a command of a detail screen on the unit: the amp commands on the channel
        /// the event names, then re-reads the amp's control status.
        /// </summary>
        private void SettingCommandExecutedReached(object sender, ExecSettingCommandEventArg e)
        {
            // Shared by both editable view models; sender decides below whether the amp refresh
            // happens.
            string funcName = MethodBase.GetCurrentMethod().Name;
            try
            {
                // Offline, a command is dropped without a message; a failed connection has already
                // been reported by connect.
                if (!isOnline() || !connect(funcName))
                {
                    return;
                }
                App.logger.Info("Setting Command {0} CH-{1} [{2}][{3}]", e.CommandType, e.Channel + 1, e.ParamL, e.ParamD);
                bool ok;
                // reread is set only for Initialize, CycleTeaching and ThreshTeaching, the
                // commands after which the amp's settings are read back for the compare side.
                bool reread = false;
                switch (e.CommandType)
                {
                    case EnumSettingCommand.Initialize:
                        ok = App.MTool.InitializeAmp(e.Channel);
                        reread = true;
                        break;
                    case EnumSettingCommand.ZeroReset:
                        // Some model calls return an int that is 0 on success, others return a
                        // bool, hence the mixed tests.
                        ok = App.MTool.ZeroResetControlAmp(e.Channel, e.ParamL) == 0;
                        break;
                    case EnumSettingCommand.LDOnOff:
                        ok = App.MTool.LaserControlAmp(e.Channel, e.ParamL);
                        break;
                    case EnumSettingCommand.TimingOnOff:
                        ok = App.MTool.TimingInputControlAmp(e.Channel, e.ParamL) == 0;
                        break;
                    case EnumSettingCommand.FindMeOnOff:
                        ok = App.MTool.FindmeControlAmp(e.Channel, e.ParamL);
                        break;
                    case EnumSettingCommand.CycleTeaching:
                        ok = App.MTool.TeachingSamplingIntervalAmp(e.Channel) == 0;
                        reread = true;
                        break;
                    case EnumSettingCommand.ThreshTeaching:
                        // The intersection is shown in display units and set in the amp's units.
                        ok = App.MTool.SetSettingIntersection(e.Channel, (int)Math.Round(e.ParamD * DetailSettingViewModel.CONVERT_10US_MM))
                            && App.MTool.TeachingThresholdAmp(e.Channel) == 0;
                        // Because of the &&, teaching runs only after the intersection is set;
                        // Math.Round before the cast rounds 2.6 up to 3 instead of cutting it to
                        // 2.
                        reread = true;
                        break;
                    case EnumSettingCommand.Reset:
                        ok = App.MTool.ResetInputControlAmp(e.Channel, e.ParamL) == 0;
                        break;
                    case EnumSettingCommand.NWU_Initialize:
                        // The settings are read again after initialising so SensorNWUSetting holds
                        // the unit's new values; only the compare side is refreshed, and the
                        // project is left alone.
                        ok = App.MTool.InitializeNWU() && App.MTool.ReadNWUSettings();
                        if (ok)
                        {
                            UnitSensorVM.SetData(App.MTool.SensorNWUSetting);
                        }
                        break;
                    case EnumSettingCommand.NWU_Restart:
                        ok = App.MTool.RebootNWU();
                        if (ok)
                        {
                            // The unit drops the connection while it restarts.
                            App.Connector.DisConnect();
                            // Returns before the error check and the amp refresh; the next command
                            // reconnects through connect.
                            return;
                        }
                        break;
                    default:
                        // Commands with no case here are ignored without a message.
                        return;
                }

                if (!ok)
                {
                    // The command name is passed with E0027 so the message shows which command
                    // failed.
                    MiscLibrary.OutputError(ErrorType.ErrorTypeEnum.E0027, funcName, e.CommandType.ToString(), true, e.CommandType.ToString());
                    return;
                }
                // Reference comparison: unit commands from UnitDetailVM skip the amp refresh.
                if (sender == AmpDetailVM)
                {
                    if (reread && App.MTool.ReadAMPSettings(e.Channel))
                    {
                        // The amp's settings are read back from the unit so the compare side
                        // matches the unit after the command.
                        AmpSensorVM.SetData(App.MTool.SensorNWUSetting.AMPUnit[e.Channel]);
                    }
                    // Re-reads control status for the selected channel, which then decides the
                    // commands' CanExecute.
                    refreshAmpStatus();
                }
            }
            catch (Exception ex)
            {
                // Any exception while carrying out the command is reported here and not rethrown
                // to the detail screen.
                MiscLibrary.OutputExceptionError(ex);
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                if (disposing)
                {
                    // Handlers are removed first so that the child view models stop calling back
                    // into this object after disposal.
                    _simpleSettingVM.GraphDrawStatusChanged -= GraphDrawStatusChangeReached;
                    AmpDetailVM.SettingCommandExecuted -= SettingCommandExecutedReached;
                    AmpDetailVM.BankShowChanged -= BankShowChangedReached;
                    UnitDetailVM.SettingCommandExecuted -= SettingCommandExecutedReached;
                    // DataContexts are cleared before the view models behind them are disposed.
                    _simpleSettingView.DataContext = null;
                    _advancedSettingView.DataContext = null;
                    _simpleSettingView.Dispose();
                    _simpleSettingVM.Dispose();
                    AmpDetailVM.Dispose();
                    AmpSensorVM.Dispose();
                    UnitDetailVM.Dispose();
                    UnitSensorVM.Dispose();
                    _settingDictionary.Clear();
                }
                // With the flag set, a second Dispose call does nothing.
                _disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // No finalizer is needed once disposal has run.
            GC.SuppressFinalize(this);
        }
    }
}
