/*
 * Loads one NWU unit's settings into 46 numbered items kept by the base class, lets the view edit
 * them, and writes them back to the unit; the items cover network, clock, logging, output-data and
 * external I/O. setDataExecute copies the NWU target into _valueInfoList, into the base Value and
 * into the typed Select properties and IP-address editors the view binds to. updateData runs the
 * other way: it merges Value and the selections into _valueInfoList and then copies the items into
 * the NWU fields. Both methods, and most of the others, depend on the fixed item positions 0 to 45
 * that initInfoList creates. execCheckData and CanSendSetting decide whether the settings may be
 * sent, execCompare and HasChangedItemRequiresReboot compare against _compareTarget, and the two
 * commands only raise a setting-command event.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using SJ144_NewSmartPC.Model.NWU;

using View.Common.BaseClass;
using IPAddressSetup.InputIPAddress;
using View.Common.DataStruct;
using View.Common.Enums;
using View.Common.Lib;
using View.Settings.AdvancedSetting.Common;

using static View.Common.Enums.NWUSettingExternalInput01;
using static View.Common.Enums.NWUSettingExternalInput02;
using static View.Common.Enums.NWUSettingExternalOutput01;
using static View.Common.Enums.NWUSettingExternalOutput02;
using static View.Common.Enums.NWUSettingTimeFormat;
using static View.Common.Enums.NWUSettingConfig;
using static View.Common.Enums.NWUSettingStartLogging;
using static View.Common.Enums.NWUSettingStartLoggingJudge;
using static View.Common.Enums.NWUSettingStopLogging;
using static View.Common.Enums.NWUSettingStopLoggingJudge;
using static View.Common.Enums.NWUSettingTimeZone;
using static View.Common.Enums.NWUSettingOutputData;
using static View.Common.Enums.SettingOffOn;

namespace View.Settings.AdvancedSetting.UnitDetailSetting
{
    /// <summary>
    /// Derives from DetailSettingViewModel, which owns _target, _compareTarget, _valueInfoList,
    /// _valueInfoListSize, Value, _valueArray and ControlStatus; this class fills them through the
    /// hook overrides below and adds the typed lists and selections that the view binds to. The
    /// constructor passes 46 to the base, matching the 46 items initInfoList appends at positions 0
    /// to 45.
    /// </summary>
    public class UnitDetailSettingViewModel : DetailSettingViewModel
    {
        /// <summary>
        /// Twenty entries, one per output-data item; element k mirrors _valueInfoList[17 + k], so
        /// element 0 pairs with slot 17 and element 19 with slot 36. setDataExecute and updateData
        /// both loop over this array's Length, so a different size changes how many slots they
        /// touch.
        /// </summary>
        private NWUSettingOutputData.EnumOutputData[] _selectOutputData = new NWUSettingOutputData.EnumOutputData[20];

        //-------------------------------
        //変数
        //-------------------------------
        // IPAddress設定
        private InputIPAddressViewModel _ipAddress;
        // SubnetMask設定
        private InputIPAddressViewModel _subnetMask;
        // NTPサーバIPアドレス設定
        private InputIPAddressViewModel _ipNTPServer;

        /// <summary>
        /// Each list pairs an enum value, used as the key, with its display text for a drop-down.
        /// setDisplayListValue fills the lists at construction and execRefreshLanguageData rebuilds
        /// them when the language changes. The Select property of the same enum type holds one of
        /// these keys.
        /// </summary>
        private ObservableCollection<KeyValuePair<EnumOffOn, string>> _offOnList;          //OffOnのリスト               "Over Write Mode"
        private ObservableCollection<KeyValuePair<EnumConfig, string>> _configList;          // Configurationのリスト     "NTP Client"
        private ObservableCollection<KeyValuePair<EnumTimeFormat, string>> _timeFormatList;         // TimeFormatのリスト        "日付と時刻"（以下全10種）
        private ObservableCollection<KeyValuePair<EnumStartLogging, string>> _logStartConditionList;  // LogStartConditionのリスト
        private ObservableCollection<KeyValuePair<EnumStartJudge, string>> _logStartJudgeList;      // LogStartJudgeのリスト
        private ObservableCollection<KeyValuePair<EnumStopLogging, string>> _logStopConditionList;   // LogStopConditionのリスト
        private ObservableCollection<KeyValuePair<EnumStopJudge, string>> _logStopJudgeList;       // LogStopジャッジのリスト
        private ObservableCollection<KeyValuePair<EnumTimeZone, string>> _timeZoneList;          // TimeZoneのリスト
        private ObservableCollection<KeyValuePair<EnumExIn01, string>> _externalInput01List;    // ExternalInput01のリスト
        private ObservableCollection<KeyValuePair<EnumExIn02, string>> _externalInput02List;    // ExternalInput02のリスト
        private ObservableCollection<KeyValuePair<EnumExOut01, string>> _externalOutput01List;   // ExternalOutput01のリスト
        private ObservableCollection<KeyValuePair<EnumExOut02, string>> _externalOutput02List;   // ExternalOutput02のリスト
        private ObservableCollection<KeyValuePair<EnumOutputData, string>> _outputDataList;        // 出力データのリスト “なし”“Ave”“Pk”“Bottom”“Avg”

        /// <summary>
        /// The selections below mirror fixed _valueInfoList slots: time zone 3, configuration 4,
        /// time format 5, overwrite 8, start condition 9, start judge 11, stop condition 12, stop
        /// judge 14, and external input and output 37 to 40. setDataExecute casts slot values into
        /// them, and updateData casts them back to int.
        /// </summary>
        private EnumTimeZone _selectTimeZone;           // TimeZoneの選択値
        private EnumConfig _selectConfig;             // Configurationの選択値
        private EnumTimeFormat _selectTimeFormat;            // TimeFormatの選択値
        private EnumOffOn _selectOverWrite;            //OffOnの選択値
        private EnumStartLogging _selectStartLog;              // LogStartCondition(ログ開始条件) の選択値
        private EnumStartJudge _selectStartJudge;             // LogStartJudgeの選択値
        private EnumStopLogging _selectStopLog;               // LogStopCondition(ログ停止条件) の選択値
        private EnumStopJudge _selectStopJudge;              // LogStopJudgeの選択値
        private EnumExIn01 _selectExternalInput01;          // ExternalInput01の選択値
        private EnumExIn02 _selectExternalInput02;         // ExternalInput02の選択値
        private EnumExOut01 _selectExternalOutput01;      // ExternalOutput01の選択値
        private EnumExOut02 _selectExternalOutput02;      // ExternalOutput02の選択値
        /// <summary>
        /// Start and stop channels hold items of ChannelList rather than bare numbers; their
        /// setters also copy the channel number into slots 10 and 13 of the base value array.
        /// </summary>
        private DisplyChannel _startCH;                  // 開始チャンネル
        private DisplyChannel _stopCH;                  // 終了チャンネル

        /// <summary>
        /// Unit information copied from the NWU target in setDataExecute; updateData never writes
        /// these strings back to the target.
        /// </summary>
        private string _unitVersion;    // ユニットバージョン
        private string _serialNumber;    // ロット番号（シリアル番号）
        private string _hardVersion;    // ハードウエアバージョン
        private string _softVersion;    // ソフトウエアバージョン
        private string _totalTime;      // 総運転時間                       

        /// <summary>
        /// Connected amplifier count from the target; setDataExecute uses it to decide how many
        /// entries ChannelList gets on its first fill.
        /// </summary>
        private int _ampNum;            // 接続アンプ数

        /// <summary>
        /// Backing fields for the two commands. They are created on the first read of
        /// InitializeCommand or RestartCommand and then reused.
        /// </summary>
        private DelegateCommand _initializeCommand;
        private DelegateCommand _restartCommand;


        //-------------------------------
        //プロパティ
        //-------------------------------
        public InputIPAddressViewModel MyIPAddressVM { get { return _ipAddress; } }
        public InputIPAddressViewModel MySubnetMaskVM { get { return _subnetMask; } }
        public InputIPAddressViewModel NTPIpAddressVM { get { return _ipNTPServer; } }

        /// <summary>
        /// The list properties go through SetProperty, so replacing a whole list notifies the view.
        /// In this class they are assigned once, in the constructor, and afterwards only cleared
        /// and refilled in place, which ObservableCollection reports on its own.
        /// </summary>
        public ObservableCollection<KeyValuePair<EnumOffOn, string>> OffOnList
        {
            get { return _offOnList; }
            set { SetProperty(ref _offOnList, value); }
        }

        public ObservableCollection<KeyValuePair<EnumConfig, string>> ConfigList
        {
            get { return _configList; }
            set { SetProperty(ref _configList, value); }
        }
        public ObservableCollection<KeyValuePair<EnumTimeFormat, string>> TimeFormatList
        {
            get { return _timeFormatList; }
            set { SetProperty(ref _timeFormatList, value); }
        }
        public ObservableCollection<KeyValuePair<EnumStartLogging, string>> LogStartConditionList
        {
            get { return _logStartConditionList; }
            set { SetProperty(ref _logStartConditionList, value); }
        }
        public ObservableCollection<KeyValuePair<EnumStartJudge, string>> LogStartJudgeList
        {
            get { return _logStartJudgeList; }
            set { SetProperty(ref _logStartJudgeList, value); }
        }
        public ObservableCollection<KeyValuePair<EnumStopLogging, string>> LogStopConditionList
        {
            get { return _logStopConditionList; }
            set { SetProperty(ref _logStopConditionList, value); }
        }
        public ObservableCollection<KeyValuePair<EnumStopJudge, string>> LogStopJudgeList
        {
            get { return _logStopJudgeList; }
            set { SetProperty(ref _logStopJudgeList, value); }
        }
        public ObservableCollection<KeyValuePair<EnumTimeZone, string>> TimeZoneList
        {
            get { return _timeZoneList; }
            set { SetProperty(ref _timeZoneList, value); }
        }
        public ObservableCollection<KeyValuePair<EnumExIn01, string>> ExternalInput01List
        {
            get { return _externalInput01List; }
            set { SetProperty(ref _externalInput01List, value); }
        }
        public ObservableCollection<KeyValuePair<EnumExIn02, string>> ExternalInput02List
        {
            get { return _externalInput02List; }
            set { SetProperty(ref _externalInput02List, value); }
        }
        public ObservableCollection<KeyValuePair<EnumExOut01, string>> ExternalOutput01List
        {
            get { return _externalOutput01List; }
            set { SetProperty(ref _externalOutput01List, value); }
        }
        public ObservableCollection<KeyValuePair<EnumExOut02, string>> ExternalOutput02List
        {
            get { return _externalOutput02List; }
            set { SetProperty(ref _externalOutput02List, value); }
        }
        public ObservableCollection<KeyValuePair<EnumOutputData, string>> OutputDataList
        {
            get { return _outputDataList; }
            set { SetProperty(ref _outputDataList, value); }
        }

        /// <summary>
        /// Channel choices numbered from 1. setDataExecute fills the collection once from the
        /// target's amplifier count, and StartLogCH and StopLogCH are set only to items taken from
        /// it. The setter is private, so the collection instance stays the same for the object's
        /// lifetime.
        /// </summary>
        public ObservableCollection<DisplyChannel> ChannelList { get; private set; }

        /// <summary>
        /// Each selection setter stores the value and notifies on every assignment, including
        /// repeats of the same value. The value stays local until updateData copies it into
        /// _valueInfoList and from there into the NWU target.
        /// </summary>
        public EnumTimeZone SelectTimeZone
        {
            get { return _selectTimeZone; }
            set
            {
                _selectTimeZone = value;
                NotifyPropertyChanged("SelectTimeZone");
            }
        }
        public EnumConfig SelectConfig
        {
            get { return _selectConfig; }
            set
            {
                _selectConfig = value;
                NotifyPropertyChanged("SelectConfig");
            }
        }
        public EnumTimeFormat SelectTimeFormat
        {
            get { return _selectTimeFormat; }
            set
            {
                _selectTimeFormat = value;
                NotifyPropertyChanged("SelectTimeFormat");
            }
        }
        public EnumOffOn SelectOverWrite
        {
            get { return _selectOverWrite; }
            set
            {
                _selectOverWrite = value;
                NotifyPropertyChanged("SelectOverWrite");
            }
        }
        public EnumStartLogging SelectStartLog
        {
            get { return _selectStartLog; }
            set
            {
                _selectStartLog = value;
                NotifyPropertyChanged("SelectStartLog");
            }
        }
        public EnumStartJudge SelectStartJudge
        {
            get { return _selectStartJudge; }
            set
            {
                _selectStartJudge = value;
                NotifyPropertyChanged("SelectStartJudge");
            }
        }
        public EnumStopLogging SelectStopLog
        {
            get { return _selectStopLog; }
            set
            {
                _selectStopLog = value;
                NotifyPropertyChanged("SelectStopLog");
            }
        }
        public EnumStopJudge SelectStopJudge
        {
            get { return _selectStopJudge; }
            set
            {
                _selectStopJudge = value;
                NotifyPropertyChanged("SelectStopJudge");
            }
        }
        public EnumExIn01 SelectExternalInput01
        {
            get { return _selectExternalInput01; }
            set
            {
                _selectExternalInput01 = value;
                NotifyPropertyChanged("SelectExternalInput01");
            }
        }
        public EnumExIn02 SelectExternalInput02
        {
            get { return _selectExternalInput02; }
            set
            {
                _selectExternalInput02 = value;
                NotifyPropertyChanged("SelectExternalInput02");
            }
        }
        public EnumExOut01 SelectExternalOutput01
        {
            get { return _selectExternalOutput01; }
            set
            {
                _selectExternalOutput01 = value;
                NotifyPropertyChanged("SelectExternalOutput01");
            }
        }
        public EnumExOut02 SelectExternalOutput02
        {
            get { return _selectExternalOutput02; }
            set
            {
                _selectExternalOutput02 = value;
                NotifyPropertyChanged("SelectExternalOutput02");
            }
        }
        /// <summary>
        /// The array is shared by reference, so writing an element, as setDataExecute does, raises
        /// nothing; that method therefore raises SelectOutputData by name after its loop. Replacing
        /// the array with one of another length changes how many output slots setDataExecute and
        /// updateData read and write.
        /// </summary>
        public EnumOutputData[] SelectOutputData
        {
            get { return _selectOutputData; }
            set
            {
                _selectOutputData = value;
                NotifyPropertyChanged("SelectOutputData");
            }
        }
        public DisplyChannel StartLogCH
        {
            get { return _startCH; }
            set
            {
                _startCH = value;
                NotifyPropertyChanged("StartLogCH");
                // Slot 10 is written only for a non-null channel, so clearing the selection leaves
                // the last number in place. Example: choosing the item for channel 3 stores 3 in
                // _valueArray[10], and updateData later writes 3 into slot 10 of _valueInfoList
                // from StartLogCH.
                if (value != null)
                {
                    _valueArray[10] = value.ChannelNumber;
                }
            }
        }
        public DisplyChannel StopLogCH
        {
            get { return _stopCH; }
            set
            {
                _stopCH = value;
                NotifyPropertyChanged("StopLogCH");
                // Works like the start channel but for slot 13; a null value keeps the previous
                // stop channel number in the base array.
                if (value != null)
                {
                    _valueArray[13] = value.ChannelNumber;
                }
            }
        }
        /// <summary>
        /// UnitVersion, SerialNumber and AmpNum have private setters and are assigned only inside
        /// setDataExecute. The hardware-version, software-version and total-time setters are
        /// public, but in this class only setDataExecute assigns them too.
        /// </summary>
        public string UnitVersion
        {
            get { return _unitVersion; }
            private set
            {
                _unitVersion = value;
                RaisePropertyChanged("UnitVersion");
            }
        }
        public string SerialNumber
        {
            get { return _serialNumber; }
            private set
            {
                SetProperty(ref _serialNumber, value);
            }
        }
        public string HardwareVersion
        {
            get { return _hardVersion; }
            set
            {
                _hardVersion = value;
                RaisePropertyChanged("HardwareVersion");
            }
        }
        public string SoftwareVersion
        {
            get { return _softVersion; }
            set
            {
                _softVersion = value;
                RaisePropertyChanged("SoftwareVersion");
            }
        }
        /// <summary>
        /// Holds the target's TotalPoweronTime converted with ToString, so the text follows that
        /// value's default formatting.
        /// </summary>
        public string TotalTime
        {
            get { return _totalTime; }
            set
            {
                _totalTime = value;
                RaisePropertyChanged("TotalTime");
            }
        }

        public int AmpNum
        {
            get { return _ampNum; }
            private set
            {
                _ampNum = value;
                RaisePropertyChanged("AmpNum");
            }
        }

        /// <summary>
        /// Created on first read and cached. canExec_Initialize returns true unconditionally, so
        /// this class never disables the command.
        /// </summary>
        public DelegateCommand InitializeCommand
        {
            get
            {
                return _initializeCommand
                    ?? (_initializeCommand = new DelegateCommand(execCommand_Initialize, canExec_Initialize));
            }
        }

        /// <summary>
        /// Created lazily in the same way as InitializeCommand. Running it only raises the restart
        /// setting command, and canExec_Restart returns true unconditionally.
        /// </summary>
        public DelegateCommand RestartCommand
        {
            get
            {
                return _restartCommand
                    ?? (_restartCommand = new DelegateCommand(execCommand_Restart, canExec_Restart));
            }
        }

        //-------------------------------
        //コンストラクタ
        //-------------------------------
        public UnitDetailSettingViewModel()
            : base(46)
        {
            //変数初期化
            _ipAddress = new InputIPAddressViewModel();
            // The three address editors are created before anything else, so setDataExecute,
            // execCheckData, execCompare and dispose use them without null checks.
            _subnetMask = new InputIPAddressViewModel();
            _ipNTPServer = new InputIPAddressViewModel();

            // Version strings start empty rather than null, while SerialNumber and TotalTime stay
            // null until setDataExecute first runs with an NWU target.
            _unitVersion = string.Empty;
            _hardVersion = string.Empty;
            _softVersion = string.Empty;

            // Every list must exist before setDisplayListValue runs, because that method clears
            // and fills each one without a null check.
            OffOnList = new ObservableCollection<KeyValuePair<EnumOffOn, string>>();
            ConfigList = new ObservableCollection<KeyValuePair<EnumConfig, string>>();
            TimeFormatList = new ObservableCollection<KeyValuePair<EnumTimeFormat, string>>();
            LogStartConditionList = new ObservableCollection<KeyValuePair<EnumStartLogging, string>>();
            LogStartJudgeList = new ObservableCollection<KeyValuePair<EnumStartJudge, string>>();
            LogStopConditionList = new ObservableCollection<KeyValuePair<EnumStopLogging, string>>();
            LogStopJudgeList = new ObservableCollection<KeyValuePair<EnumStopJudge, string>>();
            TimeZoneList = new ObservableCollection<KeyValuePair<EnumTimeZone, string>>();
            ExternalInput01List = new ObservableCollection<KeyValuePair<EnumExIn01, string>>();
            ExternalInput02List = new ObservableCollection<KeyValuePair<EnumExIn02, string>>();
            ExternalOutput01List = new ObservableCollection<KeyValuePair<EnumExOut01, string>>();
            ExternalOutput02List = new ObservableCollection<KeyValuePair<EnumExOut02, string>>();
            OutputDataList = new ObservableCollection<KeyValuePair<EnumOutputData, string>>();

            // Fills the drop-down lists with the current display names. execRefreshLanguageData
            // later repeats the same work and also raises the selection notifications.
            setDisplayListValue();

            // 区間開始チャンネルリスト設定
            ChannelList = new ObservableCollection<DisplyChannel>();
        }

        //-------------------------------
        //破棄
        //-------------------------------
        protected override void dispose(bool disposing)
        {
            // Only the managed path does work: the lists are emptied and the three address editors
            // disposed. After this, _valueInfoList is empty, so any later call that indexes it,
            // such as setDataExecute, updateData or HasChangedItemRequiresReboot, would fail on
            // its first index.
            if (disposing)
            {
                _valueInfoList.Clear();
                OffOnList.Clear();
                ConfigList.Clear();
                TimeFormatList.Clear();
                LogStartConditionList.Clear();
                LogStartJudgeList.Clear();
                LogStopConditionList.Clear();
                LogStopJudgeList.Clear();
                TimeZoneList.Clear();
                ExternalInput01List.Clear();
                ExternalInput02List.Clear();
                ExternalOutput01List.Clear();
                ExternalOutput02List.Clear();
                OutputDataList.Clear();
                // The address editors are created and owned by this view model, so it disposes
                // them; the lists are only cleared.
                _ipNTPServer.Dispose();
                _subnetMask.Dispose();
                _ipAddress.Dispose();
            }
        }

        //-------------------------------
        //メソッド
        //-------------------------------
        /// <summary>
        /// 送信判断を行う
        /// </summary>
        /// <returns>true:送信可 false:送信不可</returns>
        public override bool CanSendSetting()
        {
            // Sending is allowed only when the base check passes and, when configuration is Auto,
            // both NTP rules below also hold; otherwise a warning box is shown and false is
            // returned. With any other configuration the result is whatever the base returned.
            bool ret = base.CanSendSetting();
            if (ret)
            {
                // Only the Auto configuration triggers the NTP-specific checks; the address and
                // format are not examined otherwise.
                if (_selectConfig == EnumConfig.Auto) // NTP有効
                {
                    if (_ipNTPServer.IPAddress == "0.0.0.0")
                    {
                        ret = false;
                        //リモートIPアドレスが設定されてません。
                        MiscLibrary.ShowWarningMessageBox(ErrorType.ErrorTypeEnum.W0012, Properties.Resources.SettingNWU_NTPAddress);
                    }
                    else if (SelectTimeFormat != EnumTimeFormat.DateAndTime) // NTP使用時に日時設定が「日時」以外は動作保証外
                    {
                        // With NTP in use, only the DateAndTime format is accepted; any other
                        // choice blocks sending with the W0014 invalid-value message naming the
                        // time-format item. The two rules sit in an if/else chain, so at most one
                        // message is shown per call.
                        ret = false;
                        // 設定項目の値が不正です。項目：{項目名}
                        MiscLibrary.ShowMessageBox_W0014(Properties.Resources.SettingNWU_TimeFormat);
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// データ設定
        /// </summary>
        /// <returns>変更内容あり: true, 変更内容なし: false</returns>
        protected override bool setDataExecute()
        {
            // 変更なし
            bool ret = false;

            // The address editors take this view model's ControlStatus before values are loaded,
            // so they become read-only or editable together with the other items.
            _ipAddress.ControlStatus = ControlStatus;
            _subnetMask.ControlStatus = ControlStatus;
            _ipNTPServer.ControlStatus = ControlStatus;

            // With no target, nothing is loaded and the method reports no change. A target that is
            // not an NWU ends the program through App.AbnormalExit.
            if (_target != null)
            {
                NWU target = _target as NWU;
                if (target != null)
                {
                    // 下位プロパティ変更通知
                    AmpNum = target.AMPNum;

                    //P144-106対応 Start
                    #region 区間開始チャンネルリスト設定P144-106対応
                    if (ChannelList.Count == 0)
                    {

                        // ChannelList is filled only while empty, so it reflects the amplifier
                        // count seen on the first successful call; later calls keep it even if
                        // AMPNum differs. Example: AMPNum 4 gives channels 1, 2, 3 and 4, while
                        // AMPNum 0 leaves the list empty and the channel fallbacks below do
                        // nothing.
                        for (int num = 1; num <= target.AMPNum; num++)
                        {
                            ChannelList.Add(new DisplyChannel(num));
                        }
                    }
                    #endregion
                    //P144-106対応 End

                    //　各値設定
                    int i = 0;

                    // The IP address and subnet mask go to their editors, not into _valueInfoList.
                    // i still advances past slots 0 and 1, so the first item write lands on slot
                    // 2.
                    MyIPAddressVM.IPAddress = target.IPAddress;
                    ++i;
                    MySubnetMaskVM.IPAddress = target.SubnetMask;
                    ++i;
                    // A null NTP address from the target leaves the editor's current address
                    // unchanged.
                    if (target.NTPServerIP != null)
                    {
                        NTPIpAddressVM.IPAddress = target.NTPServerIP;
                    }
                    // Slot 2 gets a placeholder zero because the NTP address lives in its editor.
                    // From here i walks the slots in initInfoList order, one per line: 3 time
                    // zone, 4 configuration, 5 time format, 6 logging amount, 7 thinning, 8
                    // overwrite, 9 to 14 the start and stop condition, channel and judge, 15
                    // sampling time and 16 start delay.
                    _valueInfoList[i++].Value = 0;
                    _valueInfoList[i++].Value = (int)target.TimeZone;
                    _valueInfoList[i++].Value = (int)target.TimeConfiguration;
                    // The device's time-format value is translated to the view enum here, and
                    // updateData translates it back with ConvertToNWUValue. execCheckData compares
                    // through the same ConvertToEnum, so the three places must stay consistent.
                    _valueInfoList[i++].Value = (int)NWUSettingTimeFormat.ConvertToEnum(target.TimeFormat);
                    // Logging amount, thinning number, sampling time and start delay are cast to
                    // int here, and updateData casts them back to uint.
                    _valueInfoList[i++].Value = (int)target.AmountOfLoggingData;
                    _valueInfoList[i++].Value = (int)target.LoggingThinningNumber;
                    // These fields are byte-sized on the target, as updateData's byte casts show,
                    // so they widen to int without a cast.
                    _valueInfoList[i++].Value = target.OverwriteMode;
                    _valueInfoList[i++].Value = target.LoggingStartCondition;
                    _valueInfoList[i++].Value = target.LoggingStartConditionCh;
                    _valueInfoList[i++].Value = target.LoggingStartConditionJudge;
                    _valueInfoList[i++].Value = target.LoggingStopCondition;
                    _valueInfoList[i++].Value = target.LoggingStopConditionCh;
                    _valueInfoList[i++].Value = target.LoggingStopConditionJudge;
                    _valueInfoList[i++].Value = (int)target.SamplingTime;
                    _valueInfoList[i++].Value = (int)target.LoggingStartDelayTime;
                    // Output data 1 to 20 land in slots 17 to 36, the same range SelectOutputData
                    // later reads as 17 plus its index.
                    _valueInfoList[i++].Value = target.OutputData1;
                    _valueInfoList[i++].Value = target.OutputData2;
                    _valueInfoList[i++].Value = target.OutputData3;
                    _valueInfoList[i++].Value = target.OutputData4;
                    _valueInfoList[i++].Value = target.OutputData5;
                    _valueInfoList[i++].Value = target.OutputData6;
                    _valueInfoList[i++].Value = target.OutputData7;
                    _valueInfoList[i++].Value = target.OutputData8;
                    _valueInfoList[i++].Value = target.OutputData9;
                    _valueInfoList[i++].Value = target.OutputData10;
                    _valueInfoList[i++].Value = target.OutputData11;
                    _valueInfoList[i++].Value = target.OutputData12;
                    _valueInfoList[i++].Value = target.OutputData13;
                    _valueInfoList[i++].Value = target.OutputData14;
                    _valueInfoList[i++].Value = target.OutputData15;
                    _valueInfoList[i++].Value = target.OutputData16;
                    _valueInfoList[i++].Value = target.OutputData17;
                    _valueInfoList[i++].Value = target.OutputData18;
                    _valueInfoList[i++].Value = target.OutputData19;
                    _valueInfoList[i++].Value = target.OutputData20;
                    // External inputs and outputs fill slots 37 to 40; after the last of them, i
                    // equals 41.
                    _valueInfoList[i++].Value = target.ExternalInput1;
                    _valueInfoList[i++].Value = target.ExternalInput2;
                    _valueInfoList[i++].Value = target.ExternalOutput1;
                    _valueInfoList[i++].Value = target.ExternalOutput2;

                    // Unit information goes to display properties, and slots 41 to 44 each receive
                    // a placeholder zero between those assignments; slot 45 is not written in this
                    // method.
                    UnitVersion = target.UnitVersion;
                    _valueInfoList[i++].Value = 0;
                    SerialNumber = target.LotNumber;
                    HardwareVersion = target.HardwareVersion;
                    _valueInfoList[i++].Value = 0;
                    SoftwareVersion = target.SoftwareVersion;
                    _valueInfoList[i++].Value = 0;
                    TotalTime = target.TotalPoweronTime.ToString();
                    _valueInfoList[i++].Value = 0; // コンパイルエラー回避のため　本来はString型で使用中


                    // For each item, a true result from ClearError logs the item's name and marks
                    // the call as having changed data. The item's value is then copied into the
                    // bound Value, so the view sees what was just loaded.
                    for (int ii = 0; ii < _valueInfoListSize; ++ii)
                    {
                        if (_valueInfoList[ii].ClearError())
                        {
                            App.logger.Info("Change Value in NWU : Target[{0}]", _valueInfoList[ii].Name);

                            // 変更あり
                            ret = true;
                        }
                        // バインド先を変更したためどうか確認する
                        Value[ii] = _valueInfoList[ii].Value;
                    }

                    // One notification for the whole Value after the loop, instead of one per
                    // item.
                    RaisePropertyChanged("Value");

                    #region 各リスト選択値設定
                    // TimeZone
                    SelectTimeZone = (EnumTimeZone)_valueInfoList[3].Value;

                    // Configuration
                    SelectConfig = (EnumConfig)_valueInfoList[4].Value;

                    // TimeFormat
                    SelectTimeFormat = (EnumTimeFormat)_valueInfoList[5].Value;

                    // オーバーライドモード
                    SelectOverWrite = (EnumOffOn)_valueInfoList[8].Value;

                    // ログ開始条件
                    SelectStartLog = (EnumStartLogging)_valueInfoList[9].Value;

                    // ログ開始ジャッジ
                    SelectStartJudge = (EnumStartJudge)_valueInfoList[11].Value;

                    // ログ停止条件
                    SelectStopLog = (EnumStopLogging)_valueInfoList[12].Value;

                    // ログ停止ジャッジ
                    SelectStopJudge = (EnumStopJudge)_valueInfoList[14].Value;

                    // 出力データ
                    int setData = 17;   // 17:出力データ1のindex
                    // Element k takes slot 17 plus k, which for the 20-element array covers slots
                    // 17 to 36. The elements are written in place, so nothing is notified until
                    // SelectOutputData is raised below.
                    for (int i2 = 0; i2 < SelectOutputData.Length; ++i2)
                    {
                        SelectOutputData[i2] = (EnumOutputData)_valueInfoList[setData + i2].Value;
                    }

                    // 外部入力１
                    SelectExternalInput01 = (EnumExIn01)_valueInfoList[37].Value;

                    // 外部入力２
                    SelectExternalInput02 = (EnumExIn02)_valueInfoList[38].Value;

                    // 外部出力１
                    SelectExternalOutput01 = (EnumExOut01)_valueInfoList[39].Value;

                    // 外部出力２
                    SelectExternalOutput02 = (EnumExOut02)_valueInfoList[40].Value;

                    // プロパティ変更通知
                    RaisePropertyChanged("SelectConfig");
                    // The setters above have already notified once; these raises repeat it after
                    // every selection is set. For SelectOutputData, the raise further down is the
                    // only notice its in-place element writes get.
                    RaisePropertyChanged("SelectTimeFormat");
                    RaisePropertyChanged("SelectOverWrite");
                    RaisePropertyChanged("SelectStartLog");
                    RaisePropertyChanged("SelectStartJudge");
                    RaisePropertyChanged("SelectStopLog");
                    RaisePropertyChanged("SelectStopJudge");
                    RaisePropertyChanged("SelectOutputData");
                    RaisePropertyChanged("SelectExternalInput01");
                    RaisePropertyChanged("SelectExternalInput02");
                    RaisePropertyChanged("SelectExternalOutput01");
                    RaisePropertyChanged("SelectExternalOutput02");
                    #endregion

                    #region 区間開始チャンネル
                    //P144-106対応 Start
                    DisplyChannel displyStartChannel = ChannelList.Where(x => x.ChannelNumber == _valueInfoList[10].Value).FirstOrDefault();
                    //在庫にそのチャンネルのAmpが入っていない場合もある
                    if (displyStartChannel != null)
                    {
                        // Slot 10 holds the unit's stored start channel, and the lookup picks the
                        // ChannelList item with that number. Example: with AMPNum 4 and a stored
                        // channel 6 there is no match, so the first item, channel 1, is selected
                        // and its setter writes 1 into base slot 10.
                        StartLogCH = displyStartChannel;
                    }
                    //ログ開始チャンネル
                    else
                    {
                        // With an empty ChannelList, StartLogCH keeps whatever it held, which is
                        // null before the first successful load.
                        if (ChannelList.Count > 0) //万が一0なら一切変更しない
                        {
                            StartLogCH = ChannelList.First();
                        }
                    }

                    //ログ開始チャンネル復帰
                    RaisePropertyChanged("StartLogCH");


                    // The same lookup for the stop channel in slot 13, with the same fallback to
                    // the first channel when the stored number is not in ChannelList.
                    DisplyChannel displyStopChannel = ChannelList.Where(x => x.ChannelNumber == _valueInfoList[13].Value).FirstOrDefault();
                    //在庫にそのチャンネルのAmpが入っていない場合もある
                    if (displyStopChannel != null)
                    {
                        //ログ終了チャンネル
                        StopLogCH = displyStopChannel;
                    }
                    else
                    {
                        // Here too, an empty list leaves StopLogCH unchanged.
                        if (ChannelList.Count > 0) //万が一0なら一切変更しない
                        {
                            StopLogCH = ChannelList.First();
                        }
                    }

                    //ログ終了チャンネル復帰
                    RaisePropertyChanged("StopLogCH");
                    //P144-106対応End
                    #endregion
                }
                else
                {
                    // Reached when _target is set but is not an NWU; this view model reads no
                    // other target type.
                    App.AbnormalExit("UnitDetailSettingViewModel.setDataExecute"); // 程序异常!
                }
            }

            // True only when at least one item's ClearError returned true during the copy loop.
            return ret;
        }

        /// <summary>
        /// 各種データチェック
        /// </summary>
        /// <param name="showMessage">メッセージ表示有無</param>
        /// <param name="execRefine">矯正処理実行有無</param>
        /// <returns>正常エラーかどうか: true, エラー: false</returns>
        protected override bool execCheckData(bool showMessage, out bool execRefine)
        {
            // A direct cast: a null _target passes through as null, while a target of another type
            // throws InvalidCastException before any check runs.
            NWU target = (NWU)_target;

            bool ret = false;

            // The base check runs first and sets execRefine. If it fails, the address checks are
            // skipped and false is returned.
            if (base.execCheckData(showMessage, out execRefine))
            {
                // The three address editors are checked in the order IP address, subnet mask, NTP
                // server, each nested inside the previous one. The first invalid address stops the
                // chain, and only its message is shown.
                if (_ipAddress.CheckData())
                {
                    if (target != null)
                    {
                        // A changed IP address only triggers informational notice I0034, and only
                        // when messages are on and the compare target is read-only; it does not
                        // affect the result.
                        if (target.IPAddress != _ipAddress.IPAddress)
                        {
                            //IPアドレス設定被修改提示
                            if (showMessage && _compareTarget != null && _compareTarget.ControlStatus == EnumControlStatus.ReadOnly)
                            {
                                MiscLibrary.ShowInformationMessageBox(ErrorType.ErrorTypeEnum.I0034, Properties.Resources.SettingNWU_IPAddress);
                            }
                        }
                    }

                    // Subnet-mask check, reached only after the IP address passed.
                    if (_subnetMask.CheckData())
                    {
                        if (target != null)
                        {
                            if (target.SubnetMask != _subnetMask.IPAddress)
                            {
                                //サブネットマスク設定被修改提示
                                if (showMessage && _compareTarget != null && _compareTarget.ControlStatus == EnumControlStatus.ReadOnly)
                                {
                                    MiscLibrary.ShowInformationMessageBox(ErrorType.ErrorTypeEnum.I0034, Properties.Resources.SettingNWU_SubnetMask);
                                }
                            }
                        }
                        // NTP address check. Once it passes, the method returns true whether or
                        // not a target exists and whatever notices are shown.
                        if (_ipNTPServer.CheckData())
                        {
                            if (target != null)
                            {
                                if (target.NTPServerIP != _ipNTPServer.IPAddress)
                                {
                                    //NTPサーバアドレス設定被修改提示
                                    if (showMessage && _compareTarget != null && _compareTarget.ControlStatus == EnumControlStatus.ReadOnly)
                                    {
                                        MiscLibrary.ShowInformationMessageBox(ErrorType.ErrorTypeEnum.I0034, Properties.Resources.SettingNWU_NTPAddress);
                                    }
                                }

                                //TimeFormat 設定被修改提示
                                if (target != null)
                                {
                                    // The target's value goes through the same ConvertToEnum used
                                    // in setDataExecute, so the comparison is made in view-enum
                                    // terms.
                                    if (SelectTimeFormat != NWUSettingTimeFormat.ConvertToEnum(target.TimeFormat))
                                    {
                                        if (showMessage && _compareTarget != null && _compareTarget.ControlStatus == EnumControlStatus.ReadOnly)
                                        {
                                            MiscLibrary.ShowInformationMessageBox(ErrorType.ErrorTypeEnum.I0034, Properties.Resources.SettingNWU_TimeFormat);
                                        }
                                    }
                                }

                                //時刻情報設定被修改提示
                                if (target != null)
                                {
                                    //ここでターゲット被修改提示
                                    if (target.TimeZone != (uint)SelectTimeZone)
                                    {
                                        // The time zone is compared as a raw number: the selection
                                        // is cast to uint and matched against the target's stored
                                        // value.
                                        if (showMessage && _compareTarget != null && _compareTarget.ControlStatus == EnumControlStatus.ReadOnly)
                                        {
                                            MiscLibrary.ShowInformationMessageBox(ErrorType.ErrorTypeEnum.I0034, Properties.Resources.SettingNWU_TimeZone);
                                        }
                                    }
                                }

                                //動作モード設定被修改提示
                                if (target != null)
                                {
                                    //ここでターゲット被修改提示
                                    if (target.TimeConfiguration != (uint)SelectConfig)
                                    {
                                        // Configuration is compared the same way; like the other
                                        // notices, it is informational only.
                                        if (showMessage && _compareTarget != null && _compareTarget.ControlStatus == EnumControlStatus.ReadOnly)
                                        {
                                            MiscLibrary.ShowInformationMessageBox(ErrorType.ErrorTypeEnum.I0034, Properties.Resources.SettingNWU_TimeConfiguration);
                                        }
                                    }
                                }
                                // Every path that reaches here has passed all three address
                                // checks.
                                ret = true;
                            }
                            else
                            {
                                // With no target there is nothing to compare, and the passed
                                // address checks still make the result true.
                                ret = true;
                            }
                        }
                        else
                        {
                            // Invalid NTP address: with messages on, warning W0014 names slot 2
                            // and the editor is reset to the target's address. With messages off,
                            // nothing is shown or restored, and the result stays false either way.
                            if (showMessage)
                            {
                                MiscLibrary.ShowMessageBox_W0014(_valueInfoList[2].Name);

                                if (target != null)
                                {
                                    _ipNTPServer.IPAddress = target.NTPServerIP;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Invalid subnet mask: handled like the NTP case, using the name of slot 1
                        // and restoring the target's mask.
                        if (showMessage)
                        {
                            MiscLibrary.ShowMessageBox_W0014(_valueInfoList[1].Name);

                            if (target != null)
                            {
                                _subnetMask.IPAddress = target.SubnetMask;
                            }
                        }
                    }
                }
                else
                {
                    // Invalid IP address: the name of slot 0 is shown and the editor is reset to
                    // the target's address, again only when messages are on.
                    if (showMessage)
                    {
                        MiscLibrary.ShowMessageBox_W0014(_valueInfoList[0].Name);

                        if (target != null)
                        {
                            _ipAddress.IPAddress = target.IPAddress;
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// データ格納領域更新
        /// </summary>
        protected override void updateData()
        {
            // Write-back runs only with a target set, and the order matters. The bound Value goes
            // into every item first, then the drop-down selections and channel choices overwrite
            // their slots, and only then are the items copied into the NWU fields.
            if (_target != null)
            {
                //各値を格納
                for (int i2 = 0; i2 < _valueInfoListSize; ++i2)
                {
                    // Copies every bound value up to _valueInfoListSize, including slots whose
                    // real data lives elsewhere, such as the address slots.
                    _valueInfoList[i2].Value = (int)Value[i2];
                }

                // 各選択内容をvalueInfoListに格納する
                #region List格納
                // TimeZone
                _valueInfoList[3].Value = (int)SelectTimeZone;

                // Configuration
                _valueInfoList[4].Value = (int)SelectConfig;

                // TimeFormat
                _valueInfoList[5].Value = (int)SelectTimeFormat;

                // オーバーライドモード
                _valueInfoList[8].Value = (int)SelectOverWrite;

                // ログ開始条件
                _valueInfoList[9].Value = (int)SelectStartLog;

                // ログ開始ジャッジ
                _valueInfoList[11].Value = (int)SelectStartJudge;

                // ログ停止条件
                _valueInfoList[12].Value = (int)SelectStopLog;

                // ログ停止ジャッジ
                _valueInfoList[14].Value = (int)SelectStopJudge;

                // 出力データ
                int setData = 17; // 出力データ１のindex
                // Reverses the setDataExecute loop: element k goes to slot 17 plus k, so element
                // 19 writes slot 36.
                for (int i = 0; i < SelectOutputData.Length; ++i)
                {
                    _valueInfoList[setData + i].Value = (int)SelectOutputData[i];
                }

                // 外部入力１
                _valueInfoList[37].Value = (int)SelectExternalInput01;

                // 外部入力２
                _valueInfoList[38].Value = (int)SelectExternalInput02;

                // 外部出力１
                _valueInfoList[39].Value = (int)SelectExternalOutput01;

                // 外部出力２
                _valueInfoList[40].Value = (int)SelectExternalOutput02;
                #endregion

                // 区間開始チャンネル
                if (StartLogCH != null)
                {
                    // A null channel leaves slot 10 with whatever Value supplied in the copy loop
                    // above.
                    _valueInfoList[10].Value = StartLogCH.ChannelNumber;
                }

                // The stop channel works the same way for slot 13.
                if (StopLogCH != null)
                {
                    _valueInfoList[13].Value = StopLogCH.ChannelNumber;
                }


                //その他値格納
                int i3 = 0;

                // The same type check as in setDataExecute; a non-NWU target ends the program.
                NWU target = _target as NWU;
                if (target != null)
                {
                    // Addresses are read from their editors, and i3 advances past slots 0 to 2 so
                    // the next read is slot 3.
                    target.IPAddress = MyIPAddressVM.IPAddress;
                    ++i3;
                    target.SubnetMask = MySubnetMaskVM.IPAddress;
                    ++i3;
                    target.NTPServerIP = NTPIpAddressVM.IPAddress;
                    ++i3;
                    // Each following line reads the slot i3 points to and then advances it, so the
                    // field order must match the slot order in initInfoList. Example: slot 3 goes
                    // to TimeZone, slot 16 to LoggingStartDelayTime and slot 40 to
                    // ExternalOutput2.
                    target.TimeZone = (uint)_valueInfoList[i3].Value; ++i3;
                    target.TimeConfiguration = (uint)_valueInfoList[i3].Value; ++i3;
                    // The view enum is converted back to the device encoding, the reverse of
                    // ConvertToEnum in setDataExecute.
                    target.TimeFormat = NWUSettingTimeFormat.ConvertToNWUValue((EnumTimeFormat)_valueInfoList[i3].Value); ++i3;
                    target.AmountOfLoggingData = (uint)_valueInfoList[i3].Value; ++i3;
                    target.LoggingThinningNumber = (uint)_valueInfoList[i3].Value; ++i3;
                    // Byte fields take the int value cast to byte, which in an unchecked context
                    // keeps only the low eight bits, so these slots must stay within 0 to 255.
                    target.OverwriteMode = (byte)_valueInfoList[i3].Value; ++i3;
                    target.LoggingStartCondition = (byte)_valueInfoList[i3].Value; ++i3;
                    target.LoggingStartConditionCh = (byte)_valueInfoList[i3].Value; ++i3;
                    target.LoggingStartConditionJudge = (byte)_valueInfoList[i3].Value; ++i3;
                    target.LoggingStopCondition = (byte)_valueInfoList[i3].Value; ++i3;
                    target.LoggingStopConditionCh = (byte)_valueInfoList[i3].Value; ++i3;
                    target.LoggingStopConditionJudge = (byte)_valueInfoList[i3].Value; ++i3;
                    target.SamplingTime = (uint)_valueInfoList[i3].Value; ++i3;
                    target.LoggingStartDelayTime = (uint)_valueInfoList[i3].Value; ++i3;
                    // Output data 1 to 20 are read from slots 17 to 36.
                    target.OutputData1 = (byte)_valueInfoList[i3].Value; ++i3;
                    target.OutputData2 = (byte)_valueInfoList[i3].Value; ++i3;
                    target.OutputData3 = (byte)_valueInfoList[i3].Value; ++i3;
                    target.OutputData4 = (byte)_valueInfoList[i3].Value; ++i3;
                    target.OutputData5 = (byte)_valueInfoList[i3].Value; ++i3;
                    target.OutputData6 = (byte)_valueInfoList[i3].Value; ++i3;
                    target.OutputData7 = (byte)_valueInfoList[i3].Value; ++i3;
                    target.OutputData8 = (byte)_valueInfoList[i3].Value; ++i3;
                    target.OutputData9 = (byte)_valueInfoList[i3].Value; ++i3;
                    target.OutputData10 = (byte)_valueInfoList[i3].Value; ++i3;
                    target.OutputData11 = (byte)_valueInfoList[i3].Value; ++i3;
                    target.OutputData12 = (byte)_valueInfoList[i3].Value; ++i3;
                    target.OutputData13 = (byte)_valueInfoList[i3].Value; ++i3;
                    target.OutputData14 = (byte)_valueInfoList[i3].Value; ++i3;
                    target.OutputData15 = (byte)_valueInfoList[i3].Value; ++i3;
                    target.OutputData16 = (byte)_valueInfoList[i3].Value; ++i3;
                    target.OutputData17 = (byte)_valueInfoList[i3].Value; ++i3;
                    target.OutputData18 = (byte)_valueInfoList[i3].Value; ++i3;
                    target.OutputData19 = (byte)_valueInfoList[i3].Value; ++i3;
                    target.OutputData20 = (byte)_valueInfoList[i3].Value; ++i3;
                    // External I/O comes from slots 37 to 40. The last line does not advance i3,
                    // and slots 41 to 45 are not written to the target.
                    target.ExternalInput1 = (byte)_valueInfoList[i3].Value; ++i3;
                    target.ExternalInput2 = (byte)_valueInfoList[i3].Value; ++i3;
                    target.ExternalOutput1 = (byte)_valueInfoList[i3].Value; ++i3;
                    target.ExternalOutput2 = (byte)_valueInfoList[i3].Value;

                    // Notifies the bound Value once all fields are written.
                    RaisePropertyChanged("Value");  // 値の更新完了通知
                }
                else
                {
                    // Handles a non-NWU target the same way as setDataExecute.
                    App.AbnormalExit("UnitDetailSettingViewModel.updateData"); // 程序异常!
                }
            }
        }

        //突き合わせ処理
        protected override bool execCompare()
        {
            // Starts from the base comparison, which the address checks can only turn from true to
            // false. A compare target of another type leaves the base result as it is.
            bool ret = base.execCompare();

            UnitDetailSettingViewModel target = _compareTarget as UnitDetailSettingViewModel;
            if (target != null)
            {
                target = _compareTarget as UnitDetailSettingViewModel;
                if (target != null)
                {
                    int index = 0;

                    // The three addresses are compared as strings, with 0, 1 and 2 as the item
                    // indexes passed to compareString. Any false result makes the whole comparison
                    // false, but all three are still checked.
                    if (!compareString(index, target.MyIPAddressVM.IPAddress, MyIPAddressVM.IPAddress))
                    {
                        ret = false;
                    }

                    index = 1;
                    if (!compareString(index, target.MySubnetMaskVM.IPAddress, MySubnetMaskVM.IPAddress))
                    {
                        ret = false;
                    }

                    index = 2;
                    if (!compareString(index, target.NTPIpAddressVM.IPAddress, NTPIpAddressVM.IPAddress))
                    {
                        ret = false;
                    }
                }
            }

            return ret;
        }

        // 2020/09/18 接続設定変更要求対応
        /// <summary>
        /// 値が変更された子設定項目が途中式かどうか
        /// </summary>
        /// <returns>true:変更あり false:変更なし</returns>
        public override bool HasChangedItemRequiresReboot()
        {
            // Reports true when any item in the network or clock group differs from
            // _compareTarget: the three addresses and slots 4, 5 and 3. Unlike execCompare, no
            // base result is used, and a compare target of another type gives false.
            bool ret = false;

            // コンディションを入力されているコントロールしかないので、コントロールのみの突合せ
            UnitDetailSettingViewModel target = _compareTarget as UnitDetailSettingViewModel;
            if (target != null)
            {
                int index = 0;

                // IPアドレス [0]
                if (!compareString(index, target.MyIPAddressVM.IPAddress, MyIPAddressVM.IPAddress))
                {
                    ret = true;
                }
                // サブネットマスク [1]
                index = 1;
                if (!compareString(index, target.MySubnetMaskVM.IPAddress, MySubnetMaskVM.IPAddress))
                {
                    ret = true;
                }
                // NTPサーバーアドレス [2]
                index = 2;
                if (!compareString(index, target.NTPIpAddressVM.IPAddress, NTPIpAddressVM.IPAddress))
                {
                    ret = true;
                }
                // NTPお読み込み [4]
                index = 4;
                // Slot 4, the configuration, is compared by value between the two view models'
                // item lists, so it reflects what each last loaded or wrote back.
                if (_valueInfoList[index].Value != target._valueInfoList[index].Value)
                {
                    ret = true;
                }
                // 日付時刻形式 [5]
                index = 5;
                // Slot 5, the time format, is compared the same way.
                if (_valueInfoList[index].Value != target._valueInfoList[index].Value)
                {
                    ret = true;
                }

                // タイムゾーン [3]
                index = 3;
                // Slot 3, the time zone, is checked last; order does not matter, because each
                // check only ever sets ret to true.
                if (_valueInfoList[index].Value != target._valueInfoList[index].Value)
                {
                    ret = true;
                }

            }

            return ret;
        }

        /// <summary>
        /// 言語情報の一括更新
        /// </summary>
        protected override void execRefreshLanguageData()
        {
            // Rebuilds every list with names in the current language. Each rebuild is followed by
            // a notification for its selection, so the view reads the selection again against the
            // refilled list.
            OffOnList.Clear();
            foreach (EnumOffOn item in Enum.GetValues(typeof(EnumOffOn)))
            {
                OffOnList.Add(new KeyValuePair<EnumOffOn, string>(item,
                    SettingOffOn.GetName(item)));
            }
            RaisePropertyChanged("SelectOverWrite");

            ConfigList.Clear();
            foreach (EnumConfig item in Enum.GetValues(typeof(EnumConfig)))
            {
                ConfigList.Add(new KeyValuePair<EnumConfig, string>(item,
                    NWUSettingConfig.GetName(item)));
            }
            RaisePropertyChanged("SelectConfig");

            TimeFormatList.Clear();
            foreach (EnumTimeFormat item in Enum.GetValues(typeof(EnumTimeFormat)))
            {
                TimeFormatList.Add(new KeyValuePair<EnumTimeFormat, string>(item,
                    NWUSettingTimeFormat.GetName(item)));
            }
            RaisePropertyChanged("SelectTimeFormat");

            LogStartConditionList.Clear();
            foreach (EnumStartLogging item in Enum.GetValues(typeof(EnumStartLogging)))
            {
                LogStartConditionList.Add(new KeyValuePair<EnumStartLogging, string>(item,
                    NWUSettingStartLogging.GetName(item)));
            }
            RaisePropertyChanged("SelectStartLog");

            LogStartJudgeList.Clear();
            foreach (EnumStartJudge item in Enum.GetValues(typeof(EnumStartJudge)))
            {
                LogStartJudgeList.Add(new KeyValuePair<EnumStartJudge, string>(item,
                    NWUSettingStartLoggingJudge.GetName(item)));
            }
            RaisePropertyChanged("SelectStartJudge");

            LogStopConditionList.Clear();
            foreach (EnumStopLogging item in Enum.GetValues(typeof(EnumStopLogging)))
            {
                LogStopConditionList.Add(new KeyValuePair<EnumStopLogging, string>(item,
                    NWUSettingStopLogging.GetName(item)));
            }
            RaisePropertyChanged("SelectStopLog");

            LogStopJudgeList.Clear();
            foreach (EnumStopJudge item in Enum.GetValues(typeof(EnumStopJudge)))
            {
                LogStopJudgeList.Add(new KeyValuePair<EnumStopJudge, string>(item,
                    NWUSettingStopLoggingJudge.GetName(item)));
            }
            RaisePropertyChanged("SelectStopJudge");

            TimeZoneList.Clear();
            foreach (EnumTimeZone item in Enum.GetValues(typeof(EnumTimeZone)))
            {
                TimeZoneList.Add(new KeyValuePair<EnumTimeZone, string>(item,
                    NWUSettingTimeZone.GetName(item)));
            }
            RaisePropertyChanged("SelectTimeZone");

            ExternalInput01List.Clear();
            foreach (EnumExIn01 item in Enum.GetValues(typeof(EnumExIn01)))
            {
                ExternalInput01List.Add(new KeyValuePair<EnumExIn01, string>(item,
                    NWUSettingExternalInput01.GetName(item)));
            }
            RaisePropertyChanged("SelectExternalInput01");

            ExternalInput02List.Clear();
            foreach (EnumExIn02 item in Enum.GetValues(typeof(EnumExIn02)))
            {
                ExternalInput02List.Add(new KeyValuePair<EnumExIn02, string>(item,
                    NWUSettingExternalInput02.GetName(item)));
            }
            RaisePropertyChanged("SelectExternalInput02");

            ExternalOutput01List.Clear();
            foreach (EnumExOut01 item in Enum.GetValues(typeof(EnumExOut01)))
            {
                ExternalOutput01List.Add(new KeyValuePair<EnumExOut01, string>(item,
                    NWUSettingExternalOutput01.GetName(item)));
            }
            RaisePropertyChanged("SelectExternalOutput01");

            ExternalOutput02List.Clear();
            foreach (EnumExOut02 item in Enum.GetValues(typeof(EnumExOut02)))
            {
                ExternalOutput02List.Add(new KeyValuePair<EnumExOut02, string>(item,
                    NWUSettingExternalOutput02.GetName(item)));
            }
            RaisePropertyChanged("SelectExternalOutput02");

            OutputDataList.Clear();
            foreach (EnumOutputData item in Enum.GetValues(typeof(EnumOutputData)))
            {
                // Enum values 17 to 20 are left out of the output-data list. setDisplayListValue
                // applies the same filter, so the two must change together.
                if ((int)item >= 17 && (int)item <= 20) continue;//[Thinning1~4]は表示しない
                OutputDataList.Add(new KeyValuePair<EnumOutputData, string>(item,
                    NWUSettingOutputData.GetName(item)));
            }
            // One notification covers all 20 output-data selections.
            RaisePropertyChanged("SelectOutputData");
        }

        /// <summary>
        /// 項目リスト初期化
        /// </summary>
        protected override void initInfoList()
        {
            // Defines the 46 items in position order, and the first constructor argument equals
            // the position, 0 to 45. Every other method in this class relies on these positions,
            // so inserting or reordering entries shifts all of them.
            _valueInfoList.Clear();
            // Slots 0 to 2 are the IP address, subnet mask and NTP address. Their real values live
            // in the address editors, and execCheckData shows these items' names in its warnings.
            _valueInfoList.Add(new ValueInfo(0, 0, 0, 0, EnumItemType.IP, 1, true, false));
            _valueInfoList.Add(new ValueInfo(1, 0, 0, 0, EnumItemType.IP, 1, true, false));
            _valueInfoList.Add(new ValueInfo(2, 0, 0, 0, EnumItemType.IP, 1, true, false));
            // Slots 3 to 5 are time zone, configuration and time format, which setDataExecute
            // reads into SelectTimeZone, SelectConfig and SelectTimeFormat.
            _valueInfoList.Add(new ValueInfo(3, 15, 0, 43, EnumItemType.Select, 1, false, false));//0110 変更
            _valueInfoList.Add(new ValueInfo(4, 0, 0, 1, EnumItemType.Select, 1, false, false));
            _valueInfoList.Add(new ValueInfo(5, 0, 0, 1, EnumItemType.Select, 1, false, false));

            // Slots 6, 7, 15 and 16 are the numeric Value items. setDataExecute fills them from
            // the target's numeric fields, and updateData casts them back to uint.
            _valueInfoList.Add(new ValueInfo(6, 100000, 0, 250000, EnumItemType.Value, 1, false, false));  // ログデータ数
            _valueInfoList.Add(new ValueInfo(7, 1, 1, 3600000, EnumItemType.Value, 1, false, false));           // 間引き数
            _valueInfoList.Add(new ValueInfo(8, 0, 0, 1, EnumItemType.Select, 1, false, false));        // オーバーライトモード
            _valueInfoList.Add(new ValueInfo(9, 1, 0, 2, EnumItemType.Select, 1, false, false));      // ログ開始条件
            // Slots 10 and 13 are the start and stop channels, shown through StartLogCH and
            // StopLogCH instead of an enum list.
            _valueInfoList.Add(new ValueInfo(10, 1, 1, 16, EnumItemType.Select, 1, false, false));         // 区間開始CH
            _valueInfoList.Add(new ValueInfo(11, 1, 0, 4, EnumItemType.Select, 1, false, false));       // 区間開始ジャッジ
            _valueInfoList.Add(new ValueInfo(12, 0, 0, 3, EnumItemType.Select, 1, false, false));   // ログ停止条件
            _valueInfoList.Add(new ValueInfo(13, 1, 1, 16, EnumItemType.Select, 1, false, false));          // 区間終了CH
            _valueInfoList.Add(new ValueInfo(14, 1, 0, 3, EnumItemType.Select, 1, false, false));      // 区間終了ジャッジ
            _valueInfoList.Add(new ValueInfo(15, 16, 1, 2500000, EnumItemType.Value, 1, false, false));        // サンプリング時間
            _valueInfoList.Add(new ValueInfo(16, 0, 0, 1000, EnumItemType.Value, 1, false, false));           // 開始ディレイ時間

            // Output data 1 to 20 take slots 17 to 36, and their second argument runs from 1 to 20
            // in step with the position.
            _valueInfoList.Add(new ValueInfo(17, 1, 0, 36, EnumItemType.Select, 1, false, false));    // 出力データ1
            _valueInfoList.Add(new ValueInfo(18, 2, 0, 36, EnumItemType.Select, 1, false, false));    // 出力データ2
            _valueInfoList.Add(new ValueInfo(19, 3, 0, 36, EnumItemType.Select, 1, false, false));    // 出力データ3
            _valueInfoList.Add(new ValueInfo(20, 4, 0, 36, EnumItemType.Select, 1, false, false));    // 出力データ4
            _valueInfoList.Add(new ValueInfo(21, 5, 0, 36, EnumItemType.Select, 1, false, false));    // 出力データ5
            _valueInfoList.Add(new ValueInfo(22, 6, 0, 36, EnumItemType.Select, 1, false, false));    // 出力データ6
            _valueInfoList.Add(new ValueInfo(23, 7, 0, 36, EnumItemType.Select, 1, false, false));    // 出力データ7
            _valueInfoList.Add(new ValueInfo(24, 8, 0, 36, EnumItemType.Select, 1, false, false));    // 出力データ8
            _valueInfoList.Add(new ValueInfo(25, 9, 0, 36, EnumItemType.Select, 1, false, false));    // 出力データ9
            _valueInfoList.Add(new ValueInfo(26, 10, 0, 36, EnumItemType.Select, 1, false, false));    // 出力データ10
            _valueInfoList.Add(new ValueInfo(27, 11, 0, 36, EnumItemType.Select, 1, false, false));    // 出力データ11
            _valueInfoList.Add(new ValueInfo(28, 12, 0, 36, EnumItemType.Select, 1, false, false));    // 出力データ12

            _valueInfoList.Add(new ValueInfo(29, 13, 0, 36, EnumItemType.Select, 1, false, false));    // 出力データ13
            _valueInfoList.Add(new ValueInfo(30, 14, 0, 36, EnumItemType.Select, 1, false, false));    // 出力データ14
            _valueInfoList.Add(new ValueInfo(31, 15, 0, 36, EnumItemType.Select, 1, false, false));    // 出力データ15
            _valueInfoList.Add(new ValueInfo(32, 16, 0, 36, EnumItemType.Select, 1, false, false));    // 出力データ16
            _valueInfoList.Add(new ValueInfo(33, 17, 0, 36, EnumItemType.Select, 1, false, false));    // 出力データ17
            _valueInfoList.Add(new ValueInfo(34, 18, 0, 36, EnumItemType.Select, 1, false, false));    // 出力データ18
            _valueInfoList.Add(new ValueInfo(35, 19, 0, 36, EnumItemType.Select, 1, false, false));    // 出力データ19
            _valueInfoList.Add(new ValueInfo(36, 20, 0, 36, EnumItemType.Select, 1, false, false));    // 出力データ20
            // Slots 37 to 40 are the external inputs and outputs, bound through the four
            // SelectExternal properties.
            _valueInfoList.Add(new ValueInfo(37, 0, 0, 1, EnumItemType.Other, 1, true, false));      // 外部入力01
            _valueInfoList.Add(new ValueInfo(38, 0, 0, 1, EnumItemType.Select, 1, false, false));  // 外部入力02
            _valueInfoList.Add(new ValueInfo(39, 0, 0, 1, EnumItemType.Select, 1, false, false));    // 外部出力01
            _valueInfoList.Add(new ValueInfo(40, 0, 0, 1, EnumItemType.Select, 1, false, false));    // 外部出力02

            // Slots 41 to 45 stand for the unit information displayed through string properties;
            // in this class these items carry names and, for 41 to 44, placeholder zeros.
            _valueInfoList.Add(new ValueInfo(41, 0, 0, 0, EnumItemType.Other, 1, true, true));  // ユニットバージョン
            _valueInfoList.Add(new ValueInfo(42, 0, 0, 0, EnumItemType.Other, 1, true, true));   // ユニットロット番号（シリアル番号）
            _valueInfoList.Add(new ValueInfo(43, 0, 0, 0, EnumItemType.Other, 1, true, true));   // ハードウェアバージョン
            _valueInfoList.Add(new ValueInfo(44, 0, 0, 0, EnumItemType.Other, 1, true, true));   // ソフトウェアバージョン
            _valueInfoList.Add(new ValueInfo(45, 0, 0, 0, EnumItemType.Other, 1, true, true));   // 総運転時間                        

        }

        /// <summary>
        /// 項名を設定
        /// </summary>
        protected override void setNameToInfoList()
        {
            // Gives every item its display name from resources and, for enum-backed items, the
            // display text of its InitValue. execCheckData's warnings use the names of slots 0 to
            // 2, so those names must be set before checks run.
            _valueInfoList[0].Name = Properties.Resources.SettingNWU_IPAddress;
            _valueInfoList[1].Name = Properties.Resources.SettingNWU_SubnetMask;
            _valueInfoList[2].Name = Properties.Resources.SettingNWU_NTPAddress;

            // タイムゾーン
            int index = 3;
            _valueInfoList[index].Name = Properties.Resources.SettingNWU_TimeZone;
            // InitValue is cast to the slot's enum and named through the matching helper, here
            // NWUSettingTimeZone for slot 3; each slot must keep the same enum that its Select
            // property uses.
            _valueInfoList[index].InitValueName = NWUSettingTimeZone.GetName((EnumTimeZone)_valueInfoList[index].InitValue);

            // Configuration
            index = 4;
            _valueInfoList[index].Name = Properties.Resources.SettingNWU_TimeConfiguration;
            _valueInfoList[index].InitValueName = NWUSettingConfig.GetName((EnumConfig)_valueInfoList[index].InitValue);

            // TimeFormat
            index = 5;
            _valueInfoList[index].Name = Properties.Resources.SettingNWU_TimeFormat;
            _valueInfoList[index].InitValueName = NWUSettingTimeFormat.GetName((EnumTimeFormat)_valueInfoList[index].InitValue);


            // Numeric slots get a name only, since they have no enum to name an initial value
            // with.
            _valueInfoList[6].Name = Properties.Resources.SettingNWU_LoggingDataSize;  // ログデータ数
            _valueInfoList[7].Name = Properties.Resources.SettingNWU_LoggingThinNum;   // 間引き数

            // オーバーライドモード
            index = 8;
            _valueInfoList[index].Name = Properties.Resources.SettingNWU_OverWriteMode;
            _valueInfoList[index].InitValueName = SettingOffOn.GetName((EnumOffOn)_valueInfoList[index].InitValue);

            // ログ開始条件
            index = 9;
            _valueInfoList[index].Name = Properties.Resources.SettingNWU_LogStartCondition;
            _valueInfoList[index].InitValueName = NWUSettingStartLogging.GetName((EnumStartLogging)_valueInfoList[index].InitValue);

            // 区間開始チャンネル
            index = 10;
            _valueInfoList[index].Name = Properties.Resources.SettingNWU_LogStartChannel;
            // Channel slots have no enum, so their initial value gets an empty display name.
            _valueInfoList[index].InitValueName = string.Empty;

            // 区間開始ジャッジ
            index = 11;
            _valueInfoList[11].Name = Properties.Resources.SettingNWU_LogStartJudge;
            _valueInfoList[index].InitValueName = NWUSettingStartLoggingJudge.GetName((EnumStartJudge)_valueInfoList[index].InitValue);

            // ログ停止条件
            index = 12;
            _valueInfoList[index].Name = Properties.Resources.SettingNWU_LogStopCondition;
            _valueInfoList[index].InitValueName = NWUSettingStopLogging.GetName((EnumStopLogging)_valueInfoList[index].InitValue);

            // 区間終了チャンネル
            index = 13;
            _valueInfoList[index].Name = Properties.Resources.SettingNWU_LogStopChannel;
            _valueInfoList[index].InitValueName = string.Empty;

            // 区間終了ジャッジ
            index = 14;
            _valueInfoList[index].Name = Properties.Resources.SettingNWU_LogStopJudge;
            _valueInfoList[index].InitValueName = NWUSettingStopLoggingJudge.GetName((EnumStopJudge)_valueInfoList[index].InitValue);

            _valueInfoList[15].Name = Properties.Resources.SettingNWU_SamplingTime;  // サンプリング時間
            _valueInfoList[16].Name = Properties.Resources.SettingNWU_StartDelayTime;  // 開始ディレイ時間

            // 出力データ１
            index = 17;
            // Output data 1 to 20 follow one pattern: resource names LogOut01 to LogOut20 for
            // slots 17 to 36, each with an InitValueName from NWUSettingOutputData.
            _valueInfoList[index].Name = Properties.Resources.SettingNWU_LogOut01;
            _valueInfoList[index].InitValueName = NWUSettingOutputData.GetName((EnumOutputData)_valueInfoList[index].InitValue);
            index = 18;
            _valueInfoList[index].Name = Properties.Resources.SettingNWU_LogOut02;
            _valueInfoList[index].InitValueName = NWUSettingOutputData.GetName((EnumOutputData)_valueInfoList[index].InitValue);
            index = 19;
            _valueInfoList[index].Name = Properties.Resources.SettingNWU_LogOut03;
            _valueInfoList[index].InitValueName = NWUSettingOutputData.GetName((EnumOutputData)_valueInfoList[index].InitValue);
            index = 20;
            _valueInfoList[index].Name = Properties.Resources.SettingNWU_LogOut04;
            _valueInfoList[index].InitValueName = NWUSettingOutputData.GetName((EnumOutputData)_valueInfoList[index].InitValue);
            index = 21;
            _valueInfoList[index].Name = Properties.Resources.SettingNWU_LogOut05;
            _valueInfoList[index].InitValueName = NWUSettingOutputData.GetName((EnumOutputData)_valueInfoList[index].InitValue);
            index = 22;
            _valueInfoList[index].Name = Properties.Resources.SettingNWU_LogOut06;
            _valueInfoList[index].InitValueName = NWUSettingOutputData.GetName((EnumOutputData)_valueInfoList[index].InitValue);
            index = 23;
            _valueInfoList[index].Name = Properties.Resources.SettingNWU_LogOut07;
            _valueInfoList[index].InitValueName = NWUSettingOutputData.GetName((EnumOutputData)_valueInfoList[index].InitValue);
            index = 24;
            _valueInfoList[index].Name = Properties.Resources.SettingNWU_LogOut08;
            _valueInfoList[index].InitValueName = NWUSettingOutputData.GetName((EnumOutputData)_valueInfoList[index].InitValue);
            index = 25;
            _valueInfoList[index].Name = Properties.Resources.SettingNWU_LogOut09;
            _valueInfoList[index].InitValueName = NWUSettingOutputData.GetName((EnumOutputData)_valueInfoList[index].InitValue);
            index = 26;
            _valueInfoList[index].Name = Properties.Resources.SettingNWU_LogOut10;
            _valueInfoList[index].InitValueName = NWUSettingOutputData.GetName((EnumOutputData)_valueInfoList[index].InitValue);
            index = 27;
            _valueInfoList[index].Name = Properties.Resources.SettingNWU_LogOut11;
            _valueInfoList[index].InitValueName = NWUSettingOutputData.GetName((EnumOutputData)_valueInfoList[index].InitValue);
            index = 28;
            _valueInfoList[index].Name = Properties.Resources.SettingNWU_LogOut12;
            _valueInfoList[index].InitValueName = NWUSettingOutputData.GetName((EnumOutputData)_valueInfoList[index].InitValue);

            // 出力データ１３
            index = 29;
            _valueInfoList[index].Name = Properties.Resources.SettingNWU_LogOut13;
            _valueInfoList[index].InitValueName = NWUSettingOutputData.GetName((EnumOutputData)_valueInfoList[index].InitValue);
            index = 30;
            _valueInfoList[index].Name = Properties.Resources.SettingNWU_LogOut14;
            _valueInfoList[index].InitValueName = NWUSettingOutputData.GetName((EnumOutputData)_valueInfoList[index].InitValue);
            index = 31;
            _valueInfoList[index].Name = Properties.Resources.SettingNWU_LogOut15;
            _valueInfoList[index].InitValueName = NWUSettingOutputData.GetName((EnumOutputData)_valueInfoList[index].InitValue);
            index = 32;
            _valueInfoList[index].Name = Properties.Resources.SettingNWU_LogOut16;
            _valueInfoList[index].InitValueName = NWUSettingOutputData.GetName((EnumOutputData)_valueInfoList[index].InitValue);
            index = 33;
            _valueInfoList[index].Name = Properties.Resources.SettingNWU_LogOut17;
            _valueInfoList[index].InitValueName = NWUSettingOutputData.GetName((EnumOutputData)_valueInfoList[index].InitValue);
            index = 34;
            _valueInfoList[index].Name = Properties.Resources.SettingNWU_LogOut18;
            _valueInfoList[index].InitValueName = NWUSettingOutputData.GetName((EnumOutputData)_valueInfoList[index].InitValue);
            index = 35;
            _valueInfoList[index].Name = Properties.Resources.SettingNWU_LogOut19;
            _valueInfoList[index].InitValueName = NWUSettingOutputData.GetName((EnumOutputData)_valueInfoList[index].InitValue);
            index = 36;
            _valueInfoList[index].Name = Properties.Resources.SettingNWU_LogOut20;
            _valueInfoList[index].InitValueName = NWUSettingOutputData.GetName((EnumOutputData)_valueInfoList[index].InitValue);

            // 外部入力１
            index = 37;
            // Each external I/O slot is named with the helper for its own enum, matching the list
            // its Select property picks from.
            _valueInfoList[index].Name = Properties.Resources.SettingNWU_ExternalInput01;
            _valueInfoList[index].InitValueName = NWUSettingExternalInput01.GetName((EnumExIn01)_valueInfoList[index].InitValue);

            // 外部入力２
            index = 38;
            _valueInfoList[index].Name = Properties.Resources.SettingNWU_ExternalInput02;
            _valueInfoList[index].InitValueName = NWUSettingExternalInput02.GetName((EnumExIn02)_valueInfoList[index].InitValue);

            // 外部出力１
            index = 39;
            _valueInfoList[index].Name = Properties.Resources.SettingNWU_ExternalOutput01;
            _valueInfoList[index].InitValueName = NWUSettingExternalOutput01.GetName((EnumExOut01)_valueInfoList[index].InitValue);

            // 外部出力２
            index = 40;
            _valueInfoList[index].Name = Properties.Resources.SettingNWU_ExternalOutput02;
            _valueInfoList[index].InitValueName = NWUSettingExternalOutput02.GetName((EnumExOut02)_valueInfoList[index].InitValue);


            // The information items get names only.
            _valueInfoList[41].Name = Properties.Resources.SettingNWU_UnitVersion;  // ユニットバージョン
            _valueInfoList[42].Name = Properties.Resources.SettingNWU_UnitSerialNo;   // ユニットロット番号（シリアル番号）
            _valueInfoList[43].Name = Properties.Resources.SettingNWU_HardwareVersion;  // ハードウェアバージョン
            _valueInfoList[44].Name = Properties.Resources.SettingNWU_SoftwareVersion;  // ソフトウェアバージョン
            _valueInfoList[45].Name = Properties.Resources.SettingNWU_TotalPowerOnTime;  // 総運転時間    
        }

        /// <summary>
        /// 表示リスト設定
        /// </summary>
        private void setDisplayListValue()
        {
            //リスト作る
            OffOnList.Clear();
            // Builds each list from Enum.GetValues, so entries appear in ascending enum-value
            // order and a value added to an enum appears without changes here. The content matches
            // execRefreshLanguageData, but no selection notifications are raised.
            foreach (EnumOffOn item in Enum.GetValues(typeof(EnumOffOn)))
            {
                OffOnList.Add(new KeyValuePair<EnumOffOn, string>(item,
                    SettingOffOn.GetName(item)));
            }

            ConfigList.Clear();
            foreach (EnumConfig item in Enum.GetValues(typeof(EnumConfig)))
            {
                ConfigList.Add(new KeyValuePair<EnumConfig, string>(item,
                    NWUSettingConfig.GetName(item)));
            }

            TimeFormatList.Clear();
            foreach (EnumTimeFormat item in Enum.GetValues(typeof(EnumTimeFormat)))
            {
                TimeFormatList.Add(new KeyValuePair<EnumTimeFormat, string>(item,
                    NWUSettingTimeFormat.GetName(item)));
            }

            LogStartConditionList.Clear();
            foreach (EnumStartLogging item in Enum.GetValues(typeof(EnumStartLogging)))
            {
                LogStartConditionList.Add(new KeyValuePair<EnumStartLogging, string>(item,
                    NWUSettingStartLogging.GetName(item)));
            }

            LogStartJudgeList.Clear();
            foreach (EnumStartJudge item in Enum.GetValues(typeof(EnumStartJudge)))
            {
                LogStartJudgeList.Add(new KeyValuePair<EnumStartJudge, string>(item,
                    NWUSettingStartLoggingJudge.GetName(item)));
            }

            LogStopConditionList.Clear();
            foreach (EnumStopLogging item in Enum.GetValues(typeof(EnumStopLogging)))
            {
                LogStopConditionList.Add(new KeyValuePair<EnumStopLogging, string>(item,
                    NWUSettingStopLogging.GetName(item)));
            }

            LogStopJudgeList.Clear();
            foreach (EnumStopJudge item in Enum.GetValues(typeof(EnumStopJudge)))
            {
                LogStopJudgeList.Add(new KeyValuePair<EnumStopJudge, string>(item,
                    NWUSettingStopLoggingJudge.GetName(item)));
            }

            TimeZoneList.Clear();
            foreach (EnumTimeZone item in Enum.GetValues(typeof(EnumTimeZone)))
            {
                TimeZoneList.Add(new KeyValuePair<EnumTimeZone, string>(item,
                    NWUSettingTimeZone.GetName(item)));
            }

            ExternalInput01List.Clear();
            foreach (EnumExIn01 item in Enum.GetValues(typeof(EnumExIn01)))
            {
                ExternalInput01List.Add(new KeyValuePair<EnumExIn01, string>(item,
                    NWUSettingExternalInput01.GetName(item)));
            }

            ExternalInput02List.Clear();
            foreach (EnumExIn02 item in Enum.GetValues(typeof(EnumExIn02)))
            {
                ExternalInput02List.Add(new KeyValuePair<EnumExIn02, string>(item,
                    NWUSettingExternalInput02.GetName(item)));
            }

            ExternalOutput01List.Clear();
            foreach (EnumExOut01 item in Enum.GetValues(typeof(EnumExOut01)))
            {
                ExternalOutput01List.Add(new KeyValuePair<EnumExOut01, string>(item,
                    NWUSettingExternalOutput01.GetName(item)));
            }

            ExternalOutput02List.Clear();
            foreach (EnumExOut02 item in Enum.GetValues(typeof(EnumExOut02)))
            {
                ExternalOutput02List.Add(new KeyValuePair<EnumExOut02, string>(item,
                    NWUSettingExternalOutput02.GetName(item)));
            }

            OutputDataList.Clear();
            foreach (EnumOutputData item in Enum.GetValues(typeof(EnumOutputData)))
            {
                // Values 17 to 20 are skipped here, just as in execRefreshLanguageData.
                if ((int)item >= 17 && (int)item <= 20) continue;  // [Thinning1~4]は表示しない
                OutputDataList.Add(new KeyValuePair<EnumOutputData, string>(item,
                    NWUSettingOutputData.GetName(item)));
            }
        }


        /// <summary>
        /// データ初期化コマンド実行
        /// </summary>
        private void execCommand_Initialize()
        {
            // Only builds an event argument with NWU_Initialize and hands it to
            // OnSettingCommandExecuted; the initialization itself is left to whatever handles that
            // event.
            ExecSettingCommandEventArg arg = new ExecSettingCommandEventArg();
            arg.CommandType = EnumSettingCommand.NWU_Initialize;

            OnSettingCommandExecuted(arg);
        }

        /// <summary>
        /// データ初期化コマンド実行可能
        /// </summary>
        /// <returns></returns>
        private bool canExec_Initialize()
        {
            // No condition is checked, so the command is always available.
            return true;
        }


        /// <summary>
        /// NWU再起動コマンド実行
        /// </summary>
        private void execCommand_Restart()
        {
            // Same pattern as execCommand_Initialize, with the NWU_Restart command type.
            ExecSettingCommandEventArg arg = new ExecSettingCommandEventArg();
            arg.CommandType = EnumSettingCommand.NWU_Restart;

            OnSettingCommandExecuted(arg);
        }

        /// <summary>
        /// データ再起動コマンド実行可能
        /// </summary>
        /// <returns></returns>
        private bool canExec_Restart()
        {
            // Returns true unconditionally, as for the initialize command.
            return true;
        }

    }
}
