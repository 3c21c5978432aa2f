using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Data;
using System.Xaml;

using View.Common;
using View.Common.BaseClass;
using View.Common.DataStruct;
using View.Common.Enums;
using View.Common.Lib;
using View.Properties;
using View.Settings.AdvancedSetting.Common;

using SJ144_NewSmartPC.Model.AMP;

namespace View.Settings.AdvancedSetting.AmpDetailSetting
{
    /// <summary>
    /// アンプ詳細設定ViewModel
    /// </summary>
    public class AmpDetailSettingViewModel : DetailSettingViewModel
    {
        #region フィールド

        /// <summary>親機判定</summary>
        private bool _isParent;

        /// <summary>子機有無</summary>
        private bool _hasChild;

        /// <summary>Analog出力対象の装置か</summary>
        private bool _isAnalog;

        /// <summary>アンプバージョン</summary>
        private string _ampVersion;

        /// <summary>ヘッドバージョン</summary>
        private string _headVersion;

        /// <summary>アンプシリアル番号</summary>
        private string _ampSerialNo;

        /// <summary>ヘッドシリアル番号</summary>
        private string _headSerialNo;

        /// <summary>大型ヘッドか</summary>
        private bool _isLargeHead;

        /// <summary>全バンク表示フラグ</summary>
        private bool _showAllBank;

        /// <summary>Direction選択値</summary>
        private ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingDirection.EnumDirection, string>> _directionList;

        /// <summary>Sampling選択値</summary>
        private ObservableCollection<KeyValuePair<View.Common.Enums.SamplingRate.EnumSamplingRate, string>> _samplingList;

        /// <summary>Average選択値</summary>
        private ObservableCollection<KeyValuePair<View.Common.Enums.AverageRate.EnumAverageRate, string>> _averageList;

        /// <summary>OffOn選択値</summary>
        private ObservableCollection<KeyValuePair<View.Common.Enums.SettingOffOn.EnumOffOn, string>> _offOnList;

        /// <summary>Calculation選択値</summary>
        private ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingCalculation.EnumCalculation, string>> _calculationList;

        /// <summary>Timing選択値</summary>
        private ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingSynchronization.EnumTiming, string>> _timingList;

        /// <summary>Detection選択値</summary>
        private ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingDetection.EnumDetection, string>> _detectionList;

        /// <summary>OutputLogic選択値</summary>
        private ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingOutputLogic.EnumOutputLogic, string>> _outputLogicList;

        /// <summary>Hold選択値</summary>
        private ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingHold.EnumHold, string>> _holdList;

        /// <summary>TimerMode選択値</summary>
        private ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingTimerMode.EnumTimerMode, string>> _timerModeList;

        /// <summary>InputSelect選択選択値</summary>
        private ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingInputSelect.EnumInputSelect, string>> _inputSelectList;

        /// <summary>ExternalInput選択値</summary>
        private ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingExternalInput.EnumExternalInput, string>> _externalInputList;

        /// <summary>Analog選択値</summary>
        private ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingAnalogOutput.EnumAnalogOutput, string>> _analogList;

        /// <summary>InitialOutput_1_5選択値</summary>
        private ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingInitialOutput_1_5.EnumInitialOutput_1_5, string>> _initialOutput_1_5_List;

        /// <summary>InitialOutput_5_5選択値</summary>
        private ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingInitialOutput_5_5.EnumInitialOutput_5_5, string>> _initialOutput_5_5_List;

        /// <summary>InitialOutput_MA選択値</summary>
        private ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingInitialOutput_MA.EnumInitialOutput_MA, string>> _initialOutput_MA_List;

        /// <summary>InitialOutput_0_5選択値</summary>
        private ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingInitialOutput_0_5.EnumInitialOutput_0_5, string>> _initialOutput_0_5_List;

        /// <summary>DisplayBrightness選択値</summary>
        private ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingDispBrightness.EnumBrightness, string>> _dispBrightnessList;

        /// <summary>DisplayDigit選択値</summary>
        private ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingDisplayDigit.EnumDisplayDigit, string>> _displayDigitList;

        /// <summary>DisplayDigit（大型ヘッド）選択値</summary>
        private ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingDisplayDigitLarge.EnumDisplayDigit, string>> _displayDigitLargeList;

        /// <summary>HeadDisplay選択値</summary>
        private ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingHeadDisplay.EnumHeadDisplay, string>> _headDisplayList;

        /// <summary>StartDisplay選択値</summary>
        private ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingStartDisplay.EnumStartDisplay, string>> _startDisplayList;

        /// <summary>StartDisplay選択値（子機用）</summary>
        private ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingStartChildDisplay.EnumStartDisplay, string>> _startChildDisplayList;

        /// <summary>表示言語選択肢</summary>
        private ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingLanguage.EnumLanguage, string>> _languageList;

        /// <summary>Direction選択値</summary>
        private View.Common.Enums.AmpSettingDirection.EnumDirection _selectDirection;

        /// <summary>Sampling選択値</summary>
        private View.Common.Enums.SamplingRate.EnumSamplingRate _selectSampling;

        /// <summary>Average選択値</summary>
        private View.Common.Enums.AverageRate.EnumAverageRate _selectAverage;

        /// <summary>差分演算選択値</summary>
        private View.Common.Enums.SettingOffOn.EnumOffOn _selectDiff;

        /// <summary>保持動作選択値</summary>
        private View.Common.Enums.SettingOffOn.EnumOffOn _selectKeep;

        /// <summary>スケーリング選択値</summary>
        private View.Common.Enums.SettingOffOn.EnumOffOn _selectScaling;

        /// <summary>Calculation選択値</summary>
        private View.Common.Enums.AmpSettingCalculation.EnumCalculation _selectCalculation;

        /// <summary>Timing選択値</summary>
        private View.Common.Enums.AmpSettingSynchronization.EnumTiming _selectTiming;

        /// <summary>Detection選択値</summary>
        private View.Common.Enums.AmpSettingDetection.EnumDetection _selectDetection;

        /// <summary>OutputLogic選択値</summary>
        private View.Common.Enums.AmpSettingOutputLogic.EnumOutputLogic _selectLogic;

        /// <summary>Hold選択値</summary>
        private View.Common.Enums.AmpSettingHold.EnumHold _selectHold;

        /// <summary>TimerMode選択値</summary>
        private View.Common.Enums.AmpSettingTimerMode.EnumTimerMode _selectTimerMode;

        /// <summary>InputSelect選択選択値</summary>
        private View.Common.Enums.AmpSettingInputSelect.EnumInputSelect _selectInput;

        /// <summary>ExternalInput選択値</summary>
        private View.Common.Enums.AmpSettingExternalInput.EnumExternalInput _selectExternal;

        /// <summary>ZeroResetMemory選択値</summary>
        private View.Common.Enums.SettingOffOn.EnumOffOn _selectZeroResetMemory;

        /// <summary>Analog選択値</summary>
        private View.Common.Enums.AmpSettingAnalogOutput.EnumAnalogOutput _selectAnalog;

        /// <summary>InitialOutput_1_5選択値</summary>
        private View.Common.Enums.AmpSettingInitialOutput_1_5.EnumInitialOutput_1_5 _selectInitialOutput_1_5;

        /// <summary>InitialOutput_5_5選択値</summary>
        private View.Common.Enums.AmpSettingInitialOutput_5_5.EnumInitialOutput_5_5 _selectInitialOutput_5_5;

        /// <summary>InitialOutput_MA選択値</summary>
        private View.Common.Enums.AmpSettingInitialOutput_MA.EnumInitialOutput_MA _selectInitialOutput_MA;

        /// <summary>InitialOutput_0_5選択値</summary>
        private View.Common.Enums.AmpSettingInitialOutput_0_5.EnumInitialOutput_0_5 _selectInitialOutput_0_5;

        /// <summary>Reverse選択値</summary>
        private View.Common.Enums.SettingOffOn.EnumOffOn _selectDisplayReverse;

        /// <summary>DisplayBrightness選択値</summary>
        private View.Common.Enums.AmpSettingDispBrightness.EnumBrightness _selectDisplayBrightness;

        /// <summary>DisplayDigit選択値</summary>
        private View.Common.Enums.AmpSettingDisplayDigit.EnumDisplayDigit _selectDigit;

        /// <summary>DisplayDigit（大型ヘッド）選択値</summary>
        private View.Common.Enums.AmpSettingDisplayDigitLarge.EnumDisplayDigit _selectDigitLarge;

        /// <summary>HeadDisplay選択値</summary>
        private View.Common.Enums.AmpSettingHeadDisplay.EnumHeadDisplay _selectHeadDisplay;

        /// <summary>SelectBank表示選択値</summary>
        private DisplayBank _selectedBank;

        /// <summary>StartDisplay選択値</summary>
        private View.Common.Enums.AmpSettingStartDisplay.EnumStartDisplay _startDisplay;

        /// <summary>StartDisplay選択値（子機用）</summary>
        private View.Common.Enums.AmpSettingStartChildDisplay.EnumStartDisplay _startChildDisplay;

        /// <summary>表示言語</summary>
        private View.Common.Enums.AmpSettingLanguage.EnumLanguage _selectLanguage;

        /// <summary>KeyLock選択値</summary>
        private View.Common.Enums.SettingOffOn.EnumOffOn _selectKeyLock;

        /// <summary>アンプ初期化コマンド用</summary>
        private DelegateCommand _initializeCommand;

        /// <summary>ゼロリセットCLR ONコマンド用</summary>
        private DelegateCommand _zeroResetOnCommand;

        /// <summary>ゼロリセットCLR OFFコマンド用</summary>
        private DelegateCommand _zeroResetOffCommand;

        /// <summary>LD ONコマンド用</summary>
        private DelegateCommand _ldOnCommand;

        /// <summary>LD OFFコマンド用</summary>
        private DelegateCommand _ldOffCommand;

        /// <summary>TIMING ONコマンド用</summary>
        private DelegateCommand _timingOnCommand;

        /// <summary>TIMING OFFコマンド用</summary>
        private DelegateCommand _timingOffCommand;

        /// <summary>FindMe ONコマンド用</summary>
        private DelegateCommand _findMeOnCommand;

        /// <summary>FindMe OFFコマンド用</summary>
        private DelegateCommand _findMeOffCommand;

        /// <summary>CYCLE SAMPLE実行コマンド用</summary>
        private DelegateCommand _cycleTeachCommand;

        /// <summary>THRESH実行コマンド用</summary>
        private DelegateCommand _threshTeachCommand;

        /// <summary>RESET ONコマンド用</summary>
        private DelegateCommand _resetOnCommand;

        /// <summary>RESET OFFコマンド用</summary>
        private DelegateCommand _resetOffCommand;

        /// <summary>値表示部の高さ</summary>
        private readonly int _itemHeight = 32;

        /// <summary>ゼロリセットフラグ選択値</summary>
        private SettingOffOn.EnumOffOn[] _selectZeroResetFlag = new SettingOffOn.EnumOffOn[4];

        /// <summary>Analog出力スケーリング選択値</summary>
        private SettingOffOn.EnumOffOn[] _selectAnalogOutputScaling = new SettingOffOn.EnumOffOn[4];

        /// <summary>アンプStatus</summary>
        private AmpStatus _ampStatus;

        #endregion

        #region プロパティ

        /// <summary>
        /// 親機判定プロパティ
        /// </summary>
        public bool IsParent
        {
            // _isParent starts false in the constructor. Inside this class only this getter reads
            // it; the setter uses a change of it to re-announce the analog availability
            // properties.
            get { return _isParent; }
            set
            {
                // The field is stored before the notification so a binding that reads IsParent in
                // response to the event sees the new value.
                _isParent = value;
                // The notification is sent on every assignment, even when the value is unchanged,
                // because the setter does not compare old and new values.
                RaisePropertyChanged("IsParent");

                //アナログ値の再判定
                updateAnalogInitialOutput();
            }
        }

        /// <summary>
        /// 子機有無プロパティ
        /// </summary>
        public bool HasChild
        {
            // Plain flag with no side effects. Nothing in this class reads it besides the getter,
            // so it only serves bindings or outside callers.
            get { return _hasChild; }
            set
            {
                _hasChild = value;
                RaisePropertyChanged("HasChild");
            }
        }

        /// <summary>
        /// Analog出力対象の装置か
        /// </summary>
        public bool IsAnalog
        {
            // Starts true in the constructor, so before any AMP has been loaded every
            // analog-dependent property behaves as if analog output were supported. setDataExecute
            // replaces it with the loaded AMP's AnalogSupport flag.
            get { return _isAnalog; }
            set
            {
                // The field is stored before updateAnalogInitialOutput runs, because every
                // property that call announces reads _isAnalog, either directly or through
                // CanUseAnalog.
                _isAnalog = value;

                // No notification is sent under the name IsAnalog itself. Bindings learn of the
                // change through CanUseAnalog and the four IsCanUseAnalogInitialOutput properties
                // that this call announces.
                updateAnalogInitialOutput();
            }
        }

        /// <summary>
        /// アンプバージョン
        /// </summary>
        public string AmpVersion
        {
            // Filled only by setDataExecute from the AMP's AMPVersion. The private setter goes
            // through SetProperty, so the view can only display the value and never write it.
            get => _ampVersion;
            private set => SetProperty(ref _ampVersion, value);
        }

        /// <summary>
        /// ヘッドバージョン
        /// </summary>
        public string HeadVersion
        {
            // Filled only by setDataExecute from the AMP's HeadVersion, and read-only for the view
            // like AmpVersion.
            get => _headVersion;
            private set => SetProperty(ref _headVersion, value);
        }

        /// <summary>
        /// アンプシリアル番号
        /// </summary>
        public string AmpSerialNo
        {
            // Filled only by setDataExecute from the AMP's AMPSerialNo.
            get => _ampSerialNo;
            private set => SetProperty(ref _ampSerialNo, value);
        }

        /// <summary>
        /// ヘッドシリアル番号
        /// </summary>
        public string HeadSerialNo
        {
            // Filled only by setDataExecute from the AMP's HeadSerialNo.
            get => _headSerialNo;
            private set => SetProperty(ref _headSerialNo, value);
        }

        /// <summary>
        /// アンプID
        /// </summary>
        public int AmpID { get; set; }

        /// <summary>
        /// 大型ヘッドプロパティ
        /// </summary>
        public bool IsLargeHead
        {
            // Set false in the constructor and recomputed by each RefineInitValue call: it becomes
            // true only for the head codes "300" and "600". setDataExecute and updateData read it
            // to choose between the normal digit selection and the large-head digit selection.
            get { return _isLargeHead; }
            private set => SetProperty(ref _isLargeHead, value);
        }

        /// <summary>
        /// Analog出力項目を設定できるか
        /// </summary>
        public bool CanUseAnalog
        {
            // CanUseAnalog is a plain mirror of _isAnalog. Several behaviours depend on it: the
            // four IsCanUseAnalogInitialOutput checks, the four analog scaling getters that report
            // Off without it, and the choice between the parent and child start-display selections
            // in setDataExecute and updateData.
            get
            {
                // The value is copied into a local before returning, so it reflects _isAnalog at
                // the moment of the call. The property is not cached, so it needs no reset when
                // the flag changes.
                var ret = _isAnalog;

                return ret;
            }
        }

        /// <summary>
        /// Trigger Levelを設定できるか
        /// </summary>
        public bool IsCanUseTriggerLevel
        {
            // The trigger level is editable only for the two automatic hold modes. Every other
            // Hold value, including Off, Sample, Peak and Bottom, leaves ret at false.
            get
            {
                var ret = false;

                // The check reads the backing field _selectHold. The SelectHold setter therefore
                // also announces IsCanUseTriggerLevel, so the editable state follows each change
                // of hold mode.
                switch (_selectHold)
                {
                    case AmpSettingHold.EnumHold.AutoPeak:
                    case AmpSettingHold.EnumHold.AutoBottom:
                        ret = true;
                        break;
                }

                return ret;
            }
        }

        /// <summary>
        /// Timer Timeを設定できるか
        /// </summary>
        public bool IsCanUseTimerTime
        {
            // This check is the reverse of the trigger-level one: it starts from true and only the
            // Off timer mode disables the timer-time input. Any other mode, OneShot included,
            // keeps it enabled.
            get
            {
                var ret = true;

                // SelectTimerMode's setter announces IsCanUseTimerTime after each change, which
                // keeps this result current in the view.
                switch (_selectTimerMode)
                {
                    case AmpSettingTimerMode.EnumTimerMode.Off:
                        ret = false;
                        break;
                }

                return ret;
            }
        }

        /// <summary>
        /// アナログ初期値_1_5Vを設定できるか
        /// </summary>
        public bool IsCanUseAnalogInitialOutput_1_5
        {
            // Each of the four initial-output checks has the same shape: it returns false when
            // analog output is unavailable, and otherwise returns true only when SelectAnalog is
            // the one range the check stands for.
            get
            {
                var ret = false;
                // The CanUseAnalog guard comes first, so a loaded device without analog support
                // disables this input even if the stored SelectAnalog value still names the 1–5 V
                // range.
                if (!CanUseAnalog)
                {
                    return ret;
                }

                // Only the _1_5V member enables this input. Because SelectAnalog holds one value
                // at a time, at most one of the four IsCanUseAnalogInitialOutput properties is
                // true at any moment.
                switch (SelectAnalog)
                {
                    case AmpSettingAnalogOutput.EnumAnalogOutput._1_5V:
                        ret = true;
                        break;
                }

                return ret;
            }
        }

        /// <summary>
        /// アナログ初期値_0_5Vを設定できるか
        /// </summary>
        public bool IsCanUseAnalogInitialOutput_0_5
        {
            // Same pattern as the 1–5 V check, keyed on the _0_5V member of the analog output
            // enum.
            get
            {
                var ret = false;
                // Without analog support the result is false whatever SelectAnalog holds.
                if (!CanUseAnalog)
                {
                    return ret;
                }

                // Enables the 0–5 V initial-output input only for the _0_5V output choice.
                switch (SelectAnalog)
                {
                    case AmpSettingAnalogOutput.EnumAnalogOutput._0_5V:
                        ret = true;
                        break;
                }

                return ret;
            }
        }

        /// <summary>
        /// アナログ初期値_+-5Vを設定できるか
        /// </summary>
        public bool IsCanUseAnalogInitialOutput_M5_5
        {
            // Same pattern, keyed on the M5_5V member. It enables the input bound to the
            // InitialOutput_5_5 list and the SelectInitialOutput_5_5 value.
            get
            {
                var ret = false;
                // The analog guard short-circuits before the range is compared.
                if (!CanUseAnalog)
                {
                    return ret;
                }

                // Only M5_5V enables this input; the three other ranges and any further members of
                // the enum leave it disabled.
                switch (SelectAnalog)
                {
                    case AmpSettingAnalogOutput.EnumAnalogOutput.M5_5V:
                        ret = true;
                        break;
                }

                return ret;
            }
        }

        /// <summary>
        /// アナログ初期値_4_20mAを設定できるか
        /// </summary>
        public bool IsCanUseAnalogInitialOutput_4_20mA
        {
            // Same pattern, keyed on the _4_20mA member. It enables the input bound to
            // InitialOutput_MA_List and SelectInitialOutput_MA.
            get
            {
                var ret = false;
                // The analog guard again takes priority over the range check.
                if (!CanUseAnalog)
                {
                    return ret;
                }

                // Only _4_20mA enables this input.
                switch (SelectAnalog)
                {
                    case AmpSettingAnalogOutput.EnumAnalogOutput._4_20mA:
                        ret = true;
                        break;
                }

                return ret;
            }
        }

        /// <summary>
        /// 全バンク表示フラグプロパティ
        /// </summary>
        public bool ShowAllBank
        {
            // When true, every bank's rows are shown at full height; when false, only the selected
            // bank's rows are. The flag starts false because the constructor never sets it.
            get { return _showAllBank; }
            set
            {
                // The field must be stored before the height properties are announced, because
                // each BankNItemHeight getter reads ShowAllBank when the view re-queries it.
                _showAllBank = value;
                // All four bank heights are announced because switching modes can change every one
                // of them. For example, going from false to true with bank 1 selected turns the
                // heights of banks 0, 2 and 3 from 0 to 32.
                RaisePropertyChanged("ShowAllBank");
                RaisePropertyChanged("Bank0ItemHeight");
                RaisePropertyChanged("Bank1ItemHeight");
                RaisePropertyChanged("Bank2ItemHeight");
                RaisePropertyChanged("Bank3ItemHeight");
                // After the bindings are told, subscribers to BankShowChanged receive the new mode
                // in a fresh event argument whose ShowAll equals the stored flag.
                OnBankShowChanged(new BankShowModeChangeEventArg() { ShowAll = _showAllBank });
            }
        }

        /// <summary>
        /// バンク0の表示項目高さ
        /// </summary>
        public int Bank0ItemHeight
        {
            // Returns the row height for bank 0: 0 hides the bank's rows and _itemHeight (32)
            // shows them.
            get
            {
                // With no bank selected every bank height is 0, even when ShowAllBank is true.
                // This is the state after construction until setDataExecute selects a bank.
                if (_selectedBank == null)
                {
                    return 0;
                }

                // In single-bank mode only the selected bank keeps its height. For example, with
                // SelectedBank.Number equal to 2, this getter returns 0 and Bank2ItemHeight
                // returns 32.
                if (!ShowAllBank)
                {
                    if (_selectedBank.Number != 0)
                    {
                        return 0;
                    }
                }

                // Reached when all banks are shown, or when bank 0 is the selected one.
                return _itemHeight;
            }
        }

        /// <summary>
        /// バンク1の表示項目高さ
        /// </summary>
        public int Bank1ItemHeight
        {
            // Same rule as Bank0ItemHeight for bank number 1. With ShowAllBank false and bank 1
            // selected it returns 32; for any other selected bank it returns 0.
            get
            {
                if (_selectedBank == null)
                {
                    return 0;
                }

                if (!ShowAllBank)
                {
                    if (_selectedBank.Number != 1)
                    {
                        return 0;
                    }
                }

                return _itemHeight;
            }
        }

        /// <summary>
        /// バンク2の表示項目高さ
        /// </summary>
        public int Bank2ItemHeight
        {
            // Same rule for bank number 2.
            get
            {
                if (_selectedBank == null)
                {
                    return 0;
                }

                if (!ShowAllBank)
                {
                    if (_selectedBank.Number != 2)
                    {
                        return 0;
                    }
                }

                return _itemHeight;
            }
        }

        /// <summary>
        /// バンク3の表示項目高さ
        /// </summary>
        public int Bank3ItemHeight
        {
            // Same rule for bank number 3. The four getters together cover bank numbers 0 to 3; a
            // selected bank with any other number collapses all four to 0 in single-bank mode.
            get
            {
                if (_selectedBank == null)
                {
                    return 0;
                }

                if (!ShowAllBank)
                {
                    if (_selectedBank.Number != 3)
                    {
                        return 0;
                    }
                }

                return _itemHeight;
            }
        }

        /// <summary>
        /// Direction選択値
        /// </summary>
        public ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingDirection.EnumDirection, string>> DirectionList
        {
            // Each option list pairs an enum member with its display text from that enum's
            // GetName. setDisplayListValue fills the list in the constructor,
            // execRefreshLanguageData refills it when the language changes, and dispose clears it.
            // The Select* properties hold the chosen key.
            get => _directionList;
            set => SetProperty(ref _directionList, value);
        }

        /// <summary>
        /// Sampling選択値
        /// </summary>
        public ObservableCollection<KeyValuePair<View.Common.Enums.SamplingRate.EnumSamplingRate, string>> SamplingList
        {
            // Options for SelectSampling. execRefreshLanguageData does not rebuild this list, so
            // its texts stay as they were when setDisplayListValue ran in the constructor.
            get => _samplingList;
            set => SetProperty(ref _samplingList, value);
        }

        /// <summary>
        /// Average選択値
        /// </summary>
        public ObservableCollection<KeyValuePair<View.Common.Enums.AverageRate.EnumAverageRate, string>> AverageList
        {
            // Options for SelectAverage. Like SamplingList, it is filled only once, in the
            // constructor.
            get => _averageList;
            set => SetProperty(ref _averageList, value);
        }

        /// <summary>
        /// OffOn選択値
        /// </summary>
        public ObservableCollection<KeyValuePair<View.Common.Enums.SettingOffOn.EnumOffOn, string>> OffOnList
        {
            // Off/On options shared by several selections: the four analog scaling banks,
            // SelectDiff, SelectKeep, SelectScaling, SelectZeroResetMemory, SelectDisplayReverse
            // and SelectKeyLock. That is why refreshing this list re-announces all of them.
            get => _offOnList;
            set => SetProperty(ref _offOnList, value);
        }

        /// <summary>
        /// Calculation選択値
        /// </summary>
        public ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingCalculation.EnumCalculation, string>> CalculationList
        {
            // Options for SelectCalculation, whose stored value is written to the basic setting's
            // AdjustmentOperation.
            get => _calculationList;
            set => SetProperty(ref _calculationList, value);
        }

        /// <summary>
        /// Timing選択値
        /// </summary>
        public ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingSynchronization.EnumTiming, string>> TimingList
        {
            // Options for SelectTiming, which maps to the Synchronization value item.
            get => _timingList;
            set => SetProperty(ref _timingList, value);
        }

        /// <summary>
        /// Detection選択値
        /// </summary>
        public ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingDetection.EnumDetection, string>> DetectionList
        {
            // Options for SelectDetection, which maps to the measurement setting's
            // DetectionSurface.
            get => _detectionList;
            set => SetProperty(ref _detectionList, value);
        }

        /// <summary>
        /// OutputLogic選択値
        /// </summary>
        public ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingOutputLogic.EnumOutputLogic, string>> OutputLogicList
        {
            // Options for SelectLogic. This list is filled only in the constructor;
            // execRefreshLanguageData leaves it untouched.
            get => _outputLogicList;
            set => SetProperty(ref _outputLogicList, value);
        }

        /// <summary>
        /// Hold選択値
        /// </summary>
        public ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingHold.EnumHold, string>> HoldList
        {
            // Options for SelectHold. The chosen hold mode also gates the trigger-level input and
            // the TIMING commands.
            get => _holdList;
            set => SetProperty(ref _holdList, value);
        }

        /// <summary>
        /// TimerMode選択値
        /// </summary>
        public ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingTimerMode.EnumTimerMode, string>> TimerModeList
        {
            // Options for SelectTimerMode, whose Off member disables the timer-time input.
            get => _timerModeList;
            set => SetProperty(ref _timerModeList, value);
        }

        /// <summary>
        /// InputSelect選択選択値
        /// </summary>
        public ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingInputSelect.EnumInputSelect, string>> InputSelectList
        {
            // Options for SelectInput. The Button member is the only input choice under which the
            // TIMING commands can run.
            get => _inputSelectList;
            set => SetProperty(ref _inputSelectList, value);
        }

        /// <summary>
        /// ExternalInput選択値
        /// </summary>
        public ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingExternalInput.EnumExternalInput, string>> ExternalInputList
        {
            // Options for SelectExternal, which maps to the IO setting's OuterInput.
            get => _externalInputList;
            set => SetProperty(ref _externalInputList, value);
        }

        /// <summary>
        /// Analog選択値
        /// </summary>
        public ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingAnalogOutput.EnumAnalogOutput, string>> AnalogList
        {
            // Options for SelectAnalog. Changing the selection re-evaluates which of the four
            // initial-output inputs is enabled.
            get => _analogList;
            set => SetProperty(ref _analogList, value);
        }

        /// <summary>
        /// InitialOutput_1_5選択値
        /// </summary>
        public ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingInitialOutput_1_5.EnumInitialOutput_1_5, string>> InitialOutput_1_5_List
        {
            // Options for SelectInitialOutput_1_5, the input enabled only when SelectAnalog is
            // _1_5V.
            get => _initialOutput_1_5_List;
            set => SetProperty(ref _initialOutput_1_5_List, value);
        }

        /// <summary>
        /// InitialOutput_5_5選択値
        /// </summary>
        public ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingInitialOutput_5_5.EnumInitialOutput_5_5, string>> InitialOutput_5_5_List
        {
            // Options for SelectInitialOutput_5_5, the input enabled only when SelectAnalog is
            // M5_5V.
            get => _initialOutput_5_5_List;
            set => SetProperty(ref _initialOutput_5_5_List, value);
        }

        /// <summary>
        /// InitialOutput_MA選択値
        /// </summary>
        public ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingInitialOutput_MA.EnumInitialOutput_MA, string>> InitialOutput_MA_List
        {
            // Options for SelectInitialOutput_MA, the input enabled only when SelectAnalog is
            // _4_20mA.
            get => _initialOutput_MA_List;
            set => SetProperty(ref _initialOutput_MA_List, value);
        }

        /// <summary>
        /// InitialOutput_0_5選択値
        /// </summary>
        public ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingInitialOutput_0_5.EnumInitialOutput_0_5, string>> InitialOutput_0_5_List
        {
            // Options for SelectInitialOutput_0_5, the input enabled only when SelectAnalog is
            // _0_5V.
            get => _initialOutput_0_5_List;
            set => SetProperty(ref _initialOutput_0_5_List, value);
        }

        /// <summary>
        /// DisplayBrightness選択値
        /// </summary>
        public ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingDispBrightness.EnumBrightness, string>> DispBrightnessList
        {
            // Options for SelectDisplayBrightness, which maps to the DisplayOnOff value item and
            // to the display setting's Brightness.
            get => _dispBrightnessList;
            set => SetProperty(ref _dispBrightnessList, value);
        }

        /// <summary>
        /// DisplayDigit選択値
        /// </summary>
        public ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingDisplayDigit.EnumDisplayDigit, string>> DisplayDigitList
        {
            // Options for SelectDigit, used when the head is not large. It is filled only in the
            // constructor.
            get => _displayDigitList;
            set => SetProperty(ref _displayDigitList, value);
        }

        /// <summary>
        /// DisplayDigit（大型ヘッド）選択値
        /// </summary>
        public ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingDisplayDigitLarge.EnumDisplayDigit, string>> DisplayDigitLargeList
        {
            // Options for SelectDigitLarge, used when IsLargeHead is true. Both digit lists feed
            // the same Digits value item, so only one of them is written back by updateData.
            get => _displayDigitLargeList;
            set => SetProperty(ref _displayDigitLargeList, value);
        }

        /// <summary>
        /// HeadDisplay選択値
        /// </summary>
        public ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingHeadDisplay.EnumHeadDisplay, string>> HeadDisplayList
        {
            // Options for SelectHeadDisplay. Its Off member disables both FindMe commands.
            get => _headDisplayList;
            set => SetProperty(ref _headDisplayList, value);
        }

        /// <summary>
        /// StartDisplay選択値
        /// </summary>
        public ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingStartDisplay.EnumStartDisplay, string>> StartDisplayList
        {
            // Options for SelectStartDisplay, the start-display choice that updateData writes back
            // when CanUseAnalog is true.
            get => _startDisplayList;
            set => SetProperty(ref _startDisplayList, value);
        }

        /// <summary>
        /// StartDisplay選択値（子機用）
        /// </summary>
        public ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingStartChildDisplay.EnumStartDisplay, string>> StartChildDisplayList
        {
            // Options for SelectStartChildDisplay, the start-display choice that setDataExecute
            // and updateData use when CanUseAnalog is false.
            get => _startChildDisplayList;
            set => SetProperty(ref _startChildDisplayList, value);
        }

        /// <summary>
        /// 表示言語選択肢
        /// </summary>
        public ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingLanguage.EnumLanguage, string>> LanguageList
        {
            // Options for SelectLanguage. The list includes the None member, which CanSendSetting
            // refuses.
            get => _languageList;
            set => SetProperty(ref _languageList, value);
        }

        /// <summary>
        /// バンク一覧
        /// </summary>
        public ObservableCollection<DisplayBank> BankList { get; private set; } = null;

        /// <summary>
        /// Direction選択値
        /// </summary>
        public AmpSettingDirection.EnumDirection SelectDirection
        {
            // Maps to the MeasDirection value item and to the measurement setting's
            // MeasuredValueDirection.
            get { return _selectDirection; }
            set
            {
                // Like most Select* setters it stores the value and notifies unconditionally, with
                // no equality check and no range check on the enum value.
                _selectDirection = value;
                NotifyPropertyChanged("SelectDirection");
            }
        }

        /// <summary>
        /// Sampling選択値
        /// </summary>
        public SamplingRate.EnumSamplingRate SelectSampling
        {
            // Maps to the SamplingRate value item and to the basic setting's MeasurementInterval.
            get { return _selectSampling; }
            set
            {
                _selectSampling = value;
                NotifyPropertyChanged("SelectSampling");
            }
        }

        /// <summary>
        /// Average選択値
        /// </summary>
        public AverageRate.EnumAverageRate SelectAverage
        {
            // Maps to the AverageRate value item and to the measurement setting's AverageTimes.
            get { return _selectAverage; }
            set
            {
                _selectAverage = value;
                NotifyPropertyChanged("SelectAverage");
            }
        }

        /// <summary>
        /// ゼロリセットMemory選択値
        /// </summary>
        public SettingOffOn.EnumOffOn[] SelectZeroResetFlag {
            // Assigning this property replaces the whole four-element array and notifies. Writing
            // a single element through the getter changes the array in place and sends no
            // notification.
            get => _selectZeroResetFlag;
            set {
                _selectZeroResetFlag = value;
                NotifyPropertyChanged(nameof(SelectZeroResetFlag));
            }
        }

        /// <summary>
        /// Analog出力スケーリングBANK0選択値
        /// </summary>
        public SettingOffOn.EnumOffOn SelectAnalogOutputScalingBank0
        {
            // The stored bank-0 scaling flag is reported only when analog is usable; otherwise the
            // getter returns Off while _selectAnalogOutputScaling[0] keeps its value.
            get
            {
                var ret = SettingOffOn.EnumOffOn.Off;
                if (CanUseAnalog)
                {
                    // Bank indices 0 to 3 match the fixed size-4 array created in the field
                    // initializer.
                    ret = _selectAnalogOutputScaling[0];
                }
                return ret;
            }

            // The setter stores into the array even when CanUseAnalog is false. updateData reads
            // the array, not this getter, so the stored value is written to the AMP either way.
            set
            {
                _selectAnalogOutputScaling[0] = value;
                NotifyPropertyChanged("SelectAnalogOutputScalingBank0");
            }
        }

        /// <summary>
        /// Analog出力スケーリングBANK1選択値
        /// </summary>
        public SettingOffOn.EnumOffOn SelectAnalogOutputScalingBank1
        {
            // Same gating as bank 0, on array element 1. Without analog support the view sees Off.
            get
            {
                var ret = SettingOffOn.EnumOffOn.Off;
                if (CanUseAnalog)
                {
                    ret = _selectAnalogOutputScaling[1];
                }
                return ret;
            }

            // Stores element 1 unconditionally, like the bank-0 setter.
            set
            {
                _selectAnalogOutputScaling[1] = value;
                NotifyPropertyChanged("SelectAnalogOutputScalingBank1");
            }
        }

        /// <summary>
        /// Analog出力スケーリングBANK2選択値
        /// </summary>
        public SettingOffOn.EnumOffOn SelectAnalogOutputScalingBank2
        {
            // Same gating as bank 0, on array element 2.
            get
            {
                var ret = SettingOffOn.EnumOffOn.Off;
                if (CanUseAnalog)
                {
                    ret = _selectAnalogOutputScaling[2];
                }
                return ret;
            }

            // Stores element 2 unconditionally.
            set
            {
                _selectAnalogOutputScaling[2] = value;
                NotifyPropertyChanged("SelectAnalogOutputScalingBank2");
            }
        }

        /// <summary>
        /// Analog出力スケーリングBANK3選択値
        /// </summary>
        public SettingOffOn.EnumOffOn SelectAnalogOutputScalingBank3
        {
            // Same gating as bank 0, on array element 3, the last slot of the four-element array.
            get
            {
                var ret = SettingOffOn.EnumOffOn.Off;
                if (CanUseAnalog)
                {
                    ret = _selectAnalogOutputScaling[3];
                }
                return ret;
            }

            // Stores element 3 unconditionally.
            set
            {
                _selectAnalogOutputScaling[3] = value;
                NotifyPropertyChanged("SelectAnalogOutputScalingBank3");
            }
        }

        /// <summary>
        /// 差分演算選択値
        /// </summary>
        public SettingOffOn.EnumOffOn SelectDiff
        {
            // Maps to the Difference value item and to the measurement setting's Differencial
            // flag.
            get { return _selectDiff; }
            set
            {
                _selectDiff = value;
                NotifyPropertyChanged("SelectDiff");
            }
        }

        /// <summary>
        /// 保持動作選択値
        /// </summary>
        public SettingOffOn.EnumOffOn SelectKeep
        {
            // Maps to the KeepFunction value item and to the IO setting's KeepFunction.
            get { return _selectKeep; }
            set
            {
                _selectKeep = value;
                NotifyPropertyChanged("SelectKeep");
            }
        }

        /// <summary>
        /// スケーリング選択値
        /// </summary>
        public SettingOffOn.EnumOffOn SelectScaling
        {
            // Maps to the ScalingMeasurement value item and to the measurement setting's
            // MeasurementScaling.
            get { return _selectScaling; }
            set
            {
                _selectScaling = value;
                NotifyPropertyChanged("SelectScaling");
            }
        }

        /// <summary>
        /// Calculation選択値
        /// </summary>
        public AmpSettingCalculation.EnumCalculation SelectCalculation
        {
            // Maps to the Calculation value item and to the basic setting's AdjustmentOperation.
            get { return _selectCalculation; }
            set
            {
                _selectCalculation = value;
                NotifyPropertyChanged("SelectCalculation");
            }
        }

        /// <summary>
        /// Timing選択値
        /// </summary>
        public AmpSettingSynchronization.EnumTiming SelectTiming
        {
            // Maps to the Synchronization value item and to the IO setting's Syncronizetion.
            get { return _selectTiming; }
            set
            {
                _selectTiming = value;
                NotifyPropertyChanged("SelectTiming");
            }
        }

        /// <summary>
        /// Detection選択値
        /// </summary>
        public AmpSettingDetection.EnumDetection SelectDetection
        {
            // Maps to the Detection value item and to the measurement setting's DetectionSurface.
            get { return _selectDetection; }
            set
            {
                _selectDetection = value;
                NotifyPropertyChanged("SelectDetection");
            }
        }

        /// <summary>
        /// OutputLogic選択値
        /// </summary>
        public AmpSettingOutputLogic.EnumOutputLogic SelectLogic
        {
            // Maps to the OutputLogic value item and to the IO setting's OutputLogic.
            get { return _selectLogic; }
            set
            {
                _selectLogic = value;
                NotifyPropertyChanged("SelectLogic");
            }
        }

        /// <summary>
        /// Hold選択値
        /// </summary>
        public AmpSettingHold.EnumHold SelectHold
        {
            // Maps to the Hold value item. The value also decides IsCanUseTriggerLevel and,
            // through canExec_TimingOnOff, whether the TIMING commands can run.
            get { return _selectHold; }
            set
            {
                _selectHold = value;
                NotifyPropertyChanged("SelectHold");
                // IsCanUseTriggerLevel is derived from _selectHold, so it must be announced here
                // or the trigger-level input would keep its old enabled state.
                NotifyPropertyChanged("IsCanUseTriggerLevel");
            }
        }

        /// <summary>
        /// TimerMode選択値
        /// </summary>
        public AmpSettingTimerMode.EnumTimerMode SelectTimerMode
        {
            // Maps to the TimerMode value item and to the IO setting's TimerMode.
            get { return _selectTimerMode; }
            set
            {
                _selectTimerMode = value;
                NotifyPropertyChanged("SelectTimerMode");
                // IsCanUseTimerTime reads _selectTimerMode, so each change re-announces it.
                NotifyPropertyChanged("IsCanUseTimerTime");
            }
        }

        /// <summary>
        /// InputSelect選択選択値
        /// </summary>
        public AmpSettingInputSelect.EnumInputSelect SelectInput
        {
            // Maps to the InputSelect value item and to the IO setting's InputSwichType. Only
            // Button, combined with a suitable hold mode, allows the TIMING commands.
            get { return _selectInput; }
            set
            {
                _selectInput = value;
                NotifyPropertyChanged("SelectInput");
            }
        }

        /// <summary>
        /// ExternalInput選択値
        /// </summary>
        public AmpSettingExternalInput.EnumExternalInput SelectExternal
        {
            // Maps to the ExternalInput value item and to the IO setting's OuterInput.
            get { return _selectExternal; }
            set
            {
                _selectExternal = value;
                NotifyPropertyChanged("SelectExternal");
            }
        }

        /// <summary>
        /// ZeroResetMemory選択値
        /// </summary>
        public SettingOffOn.EnumOffOn SelectZeroResetMemory
        {
            // Maps to the ZeroMemory value item and to the IO setting's ZeroResetMemory.
            get { return _selectZeroResetMemory; }
            set
            {
                _selectZeroResetMemory = value;
                NotifyPropertyChanged("SelectZeroResetMemory");
            }
        }

        /// <summary>
        /// Analog選択値
        /// </summary>
        public AmpSettingAnalogOutput.EnumAnalogOutput SelectAnalog
        {
            // Maps to the Analog value item and to the basic setting's AnalogOutput. It decides
            // which one initial-output input is enabled.
            get { return _selectAnalog; }
            set
            {
                _selectAnalog = value;
                // Like IsParent, the value is stored and announced first, then
                // updateAnalogInitialOutput re-announces the four IsCanUse checks that compare
                // SelectAnalog against each range.
                NotifyPropertyChanged("SelectAnalog");

                //アナログ値の再判定
                updateAnalogInitialOutput();
            }
        }

        /// <summary>
        /// InitialOutput_1_5選択値
        /// </summary>
        public AmpSettingInitialOutput_1_5.EnumInitialOutput_1_5 SelectInitialOutput_1_5
        {
            // Maps to the AnalogInitialOutput_1_5 value item and to the IO setting's
            // NonMeasurementOutputLevel1Vto5V.
            get { return _selectInitialOutput_1_5; }
            set
            {
                _selectInitialOutput_1_5 = value;
                NotifyPropertyChanged("SelectInitialOutput_1_5");
            }
        }

        /// <summary>
        /// InitialOutput_5_5選択値
        /// </summary>
        public AmpSettingInitialOutput_5_5.EnumInitialOutput_5_5 SelectInitialOutput_5_5
        {
            // Maps to the AnalogInitialOutput_5_5 value item and to the IO setting's
            // NonMeasurementOutputLevel5V.
            get { return _selectInitialOutput_5_5; }
            set
            {
                _selectInitialOutput_5_5 = value;
                NotifyPropertyChanged("SelectInitialOutput_5_5");
            }
        }

        /// <summary>
        /// InitialOutput_MA選択値
        /// </summary>
        public AmpSettingInitialOutput_MA.EnumInitialOutput_MA SelectInitialOutput_MA
        {
            // Maps to the AnalogInitialOutput_4_20 value item and to the IO setting's
            // NonMeasurementOutputLevel4mAto20mA.
            get { return _selectInitialOutput_MA; }
            set
            {
                _selectInitialOutput_MA = value;
                NotifyPropertyChanged("SelectInitialOutput_MA");
            }
        }

        /// <summary>
        /// InitialOutput_0_5選択値
        /// </summary>
        public AmpSettingInitialOutput_0_5.EnumInitialOutput_0_5 SelectInitialOutput_0_5
        {
            // Maps to the AnalogInitialOutput_0_5 value item and to the IO setting's
            // NonMeasurementOutputLevel0Vto5V.
            get { return _selectInitialOutput_0_5; }
            set
            {
                _selectInitialOutput_0_5 = value;
                NotifyPropertyChanged("SelectInitialOutput_0_5");
            }
        }

        /// <summary>
        /// Reverse選択値
        /// </summary>
        public SettingOffOn.EnumOffOn SelectDisplayReverse
        {
            // Maps to the DisplayReverse value item and to the display setting's Reverse.
            get { return _selectDisplayReverse; }
            set
            {
                _selectDisplayReverse = value;
                NotifyPropertyChanged("SelectDisplayReverse");
            }
        }

        /// <summary>
        /// DisplayBrightness選択値
        /// </summary>
        public AmpSettingDispBrightness.EnumBrightness SelectDisplayBrightness
        {
            // Maps to the DisplayOnOff value item and to the display setting's Brightness.
            get { return _selectDisplayBrightness; }
            set
            {
                _selectDisplayBrightness = value;
                NotifyPropertyChanged("SelectDisplayBrightness");
            }
        }

        /// <summary>
        /// DisplayDigit選択値
        /// </summary>
        public AmpSettingDisplayDigit.EnumDisplayDigit SelectDigit
        {
            // Written back to the Digits value item only when IsLargeHead is false. setDataExecute
            // always loads it from Digits, whatever the head size.
            get { return _selectDigit; }
            set
            {
                _selectDigit = value;
                NotifyPropertyChanged("SelectDigit");
            }
        }

        /// <summary>
        /// DisplayDigit（大型ヘッド）選択値
        /// </summary>
        public AmpSettingDisplayDigitLarge.EnumDisplayDigit SelectDigitLarge
        {
            // Written back to Digits only when IsLargeHead is true. For a normal head,
            // setDataExecute resets it to _0_1 instead of reading the stored digits.
            get { return _selectDigitLarge; }
            set
            {
                _selectDigitLarge = value;
                NotifyPropertyChanged("SelectDigitLarge");
            }
        }

        /// <summary>
        /// HeadDisplay選択値
        /// </summary>
        public AmpSettingHeadDisplay.EnumHeadDisplay SelectHeadDisplay
        {
            // Maps to the HeadDisplay value item and to the display setting's HeadDisplayMode. The
            // Off member blocks both FindMe commands.
            get { return _selectHeadDisplay; }
            set
            {
                _selectHeadDisplay = value;
                NotifyPropertyChanged("SelectHeadDisplay");
            }
        }

        /// <summary>
        /// 選択バンク
        /// </summary>
        public DisplayBank SelectedBank
        {
            // The selected bank decides the row heights and supplies the CurrentBank value in
            // updateData. While it is null, updateData writes nothing back to the AMP.
            get { return _selectedBank; }

            set
            {
                // Storing before the height announcements lets each BankNItemHeight getter compare
                // against the new bank's Number.
                _selectedBank = value;
                NotifyPropertyChanged("SelectedBank");

                // In single-bank mode a new selection moves the visible rows. For example,
                // switching from bank 0 to bank 3 turns Bank0ItemHeight from 32 to 0 and
                // Bank3ItemHeight from 0 to 32.
                RaisePropertyChanged("Bank0ItemHeight");
                RaisePropertyChanged("Bank1ItemHeight");
                RaisePropertyChanged("Bank2ItemHeight");
                RaisePropertyChanged("Bank3ItemHeight");
            }
        }

        /// <summary>
        /// StartDisplay選択値
        /// </summary>
        public AmpSettingStartDisplay.EnumStartDisplay SelectStartDisplay
        {
            // Backed by _startDisplay. It is loaded from the StartDisplay value item on every
            // setDataExecute, but written back only when CanUseAnalog is true.
            get { return _startDisplay; }
            set
            {
                _startDisplay = value;
                NotifyPropertyChanged("SelectStartDisplay");
            }
        }

        /// <summary>
        /// StartDisplay選択値（子機用）
        /// </summary>
        public AmpSettingStartChildDisplay.EnumStartDisplay SelectStartChildDisplay
        {
            // Backed by _startChildDisplay. It is loaded and written back only when CanUseAnalog
            // is false, and shares the StartDisplay value item with SelectStartDisplay.
            get { return _startChildDisplay; }
            set
            {
                _startChildDisplay = value;
                NotifyPropertyChanged("SelectStartChildDisplay");
            }
        }

        /// <summary>
        /// 表示言語
        /// </summary>
        public AmpSettingLanguage.EnumLanguage SelectLanguage
        {
            // Maps to the Language value item and to the other-settings Language. While it holds
            // None, CanSendSetting reports that the setting cannot be sent.
            get { return _selectLanguage; }
            set
            {
                _selectLanguage = value;
                NotifyPropertyChanged("SelectLanguage");
            }
        }

        /// <summary>
        /// KeyLock選択値
        /// </summary>
        public SettingOffOn.EnumOffOn SelectKeyLock
        {
            // Maps to the KeyLock value item and to the shortcut setting's KeyLock.
            get { return _selectKeyLock; }
            set
            {
                _selectKeyLock = value;
                NotifyPropertyChanged("SelectKeyLock");
            }
        }

        /// <summary>
        /// アンプ初期化コマンド
        /// </summary>
        public DelegateCommand InitializeCommand
        {
            // Each command is created on first read and then reused, so the same DelegateCommand
            // instance is returned to every binding for the life of the view model.
            get
            {
                if (null == _initializeCommand)
                {
                    // Pairs the initialize handler with a can-execute check that always returns
                    // true.
                    _initializeCommand = new DelegateCommand(execCommand_Initialize, canExec_Initialize);
                }
                return this._initializeCommand;
            }
        }

        /// <summary>
        /// ゼロリセットCLR ONコマンド
        /// </summary>
        public DelegateCommand ZeroResetOnCommand
        {
            // Zero-reset ON sends ZeroReset with ParamL 1; its can-execute check always allows it.
            get
            {
                if (null == _zeroResetOnCommand)
                {
                    _zeroResetOnCommand = new DelegateCommand(execCommand_ZeroResetOn, canExec_ZeroResetOn);
                }
                return this._zeroResetOnCommand;
            }
        }

        /// <summary>
        /// ゼロリセットCLR OFFコマンド
        /// </summary>
        public DelegateCommand ZeroResetOffCommand
        {
            // Zero-reset OFF sends the same ZeroReset command with ParamL 0.
            get
            {
                if (null == _zeroResetOffCommand)
                {
                    _zeroResetOffCommand = new DelegateCommand(execCommand_ZeroResetOff, canExec_ZeroResetOff);
                }
                return this._zeroResetOffCommand;
            }
        }

        /// <summary>
        /// LD ONコマンド
        /// </summary>
        public DelegateCommand LDOnCommand
        {
            // LD ON is enabled only while _ampStatus reports the laser as not on.
            get
            {
                if (null == this._ldOnCommand)
                {
                    this._ldOnCommand = new DelegateCommand(execCommand_LDOn, canExec_LDOn);
                }
                return this._ldOnCommand;
            }
        }

        /// <summary>
        /// LD OFFコマンド
        /// </summary>
        public DelegateCommand LDOffCommand
        {
            // LD OFF is enabled only while _ampStatus reports the laser as on, so at most one of
            // the two LD commands is enabled at a time.
            get
            {
                if (null == this._ldOffCommand)
                {
                    this._ldOffCommand = new DelegateCommand(execCommand_LDOff, canExec_LDOff);
                }
                return this._ldOffCommand;
            }
        }

        /// <summary>
        /// TIMING ONコマンド
        /// </summary>
        public DelegateCommand TimingOnCommand
        {
            // TIMING ON requires the timing bit to be clear and the hold/input combination
            // accepted by canExec_TimingOnOff.
            get
            {
                if (null == this._timingOnCommand)
                {
                    this._timingOnCommand = new DelegateCommand(execCommand_TimingOn, canExec_TimingOn);
                }
                return this._timingOnCommand;
            }
        }

        /// <summary>
        /// TIMING OFFコマンド
        /// </summary>
        public DelegateCommand TimingOffCommand
        {
            // TIMING OFF requires the timing bit to be set and the same hold/input combination.
            get
            {
                if (null == this._timingOffCommand)
                {
                    this._timingOffCommand = new DelegateCommand(execCommand_TimingOff, canExec_TimingOff);
                }
                return this._timingOffCommand;
            }
        }

        /// <summary>
        /// FindMe ONコマンド
        /// </summary>
        public DelegateCommand FindMeOnCommand
        {
            // FindMe ON requires the FindMe bit to be clear and the head display not to be Off.
            get
            {
                if (null == _findMeOnCommand)
                {
                    _findMeOnCommand = new DelegateCommand(execCommand_FindMeOn, canExec_FindMeOn);
                }
                return this._findMeOnCommand;
            }
        }

        /// <summary>
        /// FindMe OFFコマンド
        /// </summary>
        public DelegateCommand FindMeOffCommand
        {
            // FindMe OFF requires the FindMe bit to be set and the head display not to be Off.
            get
            {
                if (null == this._findMeOffCommand)
                {
                    this._findMeOffCommand = new DelegateCommand(execCommand_FindMeOff, canExec_FindMeOff);
                }
                return this._findMeOffCommand;
            }
        }

        /// <summary>
        /// CYCLE SAMPLE実行コマンド
        /// </summary>
        public DelegateCommand CycleTeachCommand
        {
            // Cycle teaching is enabled only while the laser is reported on.
            get
            {
                if (null == this._cycleTeachCommand)
                {
                    this._cycleTeachCommand = new DelegateCommand(execCommand_CycleTeach, canExec_CycleTeach);
                }
                return this._cycleTeachCommand;
            }
        }

        /// <summary>
        /// THRESH実行コマンド
        /// </summary>
        public DelegateCommand ThreshTeachCommand
        {
            // Threshold teaching is enabled only while the laser is reported on, and it sends the
            // displayed SettingIntersection value as ParamD.
            get
            {
                if (null == this._threshTeachCommand)
                {
                    // The can-execute method is spelled canExec_TthreshTeach; a rename must change
                    // both this reference and the method name.
                    this._threshTeachCommand = new DelegateCommand(execCommand_ThreshTeach, canExec_TthreshTeach);
                }
                return _threshTeachCommand;
            }
        }

        /// <summary>
        /// RESET ONコマンド
        /// </summary>
        public DelegateCommand ResetOnCommand
        {
            // RESET ON sends Reset with ParamL 1 and is always enabled.
            get
            {
                if (null == this._resetOnCommand)
                {
                    this._resetOnCommand = new DelegateCommand(execCommand_ResetOn, canExec_ResetOn);
                }
                return this._resetOnCommand;
            }
        }

        /// <summary>
        /// RESET OFFコマンド
        /// </summary>
        public DelegateCommand ResetOffCommand
        {
            // RESET OFF sends Reset with ParamL 0 and is always enabled.
            get
            {
                if (null == this._resetOffCommand)
                {
                    this._resetOffCommand = new DelegateCommand(execCommand_ResetOff, canExec_ResetOff);
                }
                return this._resetOffCommand;
            }
        }
        #endregion

        #region メソッド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AmpDetailSettingViewModel()
            : base((int)EnumValue.EnumValueMax)
        {
            // The base constructor gets (int)EnumValue.EnumValueMax. The body then sets starting
            // flags: not a parent, analog available, normal head, and a default AmpStatus with all
            // five flags false, so LD OFF and the teach commands start disabled.
            _isParent = false;
            _isAnalog = true;
            // Assigned through the property, so SetProperty handles the initial false. The other
            // two flags are written straight to their fields and send no notification.
            IsLargeHead = false;
            // The parameterless AmpStatus clears all five flags. This differs from decoding a
            // status of 0, which would report the laser as on.
            _ampStatus = new AmpStatus();

            // Every option list must exist before setDisplayListValue runs, because that method
            // calls Clear and Add on each of them without null checks.
            DirectionList = new ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingDirection.EnumDirection, string>>();
            SamplingList = new ObservableCollection<KeyValuePair<View.Common.Enums.SamplingRate.EnumSamplingRate, string>>();
            AverageList = new ObservableCollection<KeyValuePair<View.Common.Enums.AverageRate.EnumAverageRate, string>>();
            OffOnList = new ObservableCollection<KeyValuePair<View.Common.Enums.SettingOffOn.EnumOffOn, string>>();
            CalculationList = new ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingCalculation.EnumCalculation, string>>();
            TimingList = new ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingSynchronization.EnumTiming, string>>();
            DetectionList = new ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingDetection.EnumDetection, string>>();
            OutputLogicList = new ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingOutputLogic.EnumOutputLogic, string>>();
            HoldList = new ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingHold.EnumHold, string>>();
            TimerModeList = new ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingTimerMode.EnumTimerMode, string>>();
            InputSelectList = new ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingInputSelect.EnumInputSelect, string>>();
            ExternalInputList = new ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingExternalInput.EnumExternalInput, string>>();
            AnalogList = new ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingAnalogOutput.EnumAnalogOutput, string>>();
            InitialOutput_1_5_List = new ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingInitialOutput_1_5.EnumInitialOutput_1_5, string>>();
            InitialOutput_5_5_List = new ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingInitialOutput_5_5.EnumInitialOutput_5_5, string>>();
            InitialOutput_MA_List = new ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingInitialOutput_MA.EnumInitialOutput_MA, string>>();
            InitialOutput_0_5_List = new ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingInitialOutput_0_5.EnumInitialOutput_0_5, string>>();
            DispBrightnessList = new ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingDispBrightness.EnumBrightness, string>>();
            DisplayDigitList = new ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingDisplayDigit.EnumDisplayDigit, string>>();
            DisplayDigitLargeList = new ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingDisplayDigitLarge.EnumDisplayDigit, string>>();
            HeadDisplayList = new ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingHeadDisplay.EnumHeadDisplay, string>>();
            StartDisplayList = new ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingStartDisplay.EnumStartDisplay, string>>();
            StartChildDisplayList = new ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingStartChildDisplay.EnumStartDisplay, string>>();
            LanguageList = new ObservableCollection<KeyValuePair<View.Common.Enums.AmpSettingLanguage.EnumLanguage, string>>();

            // Fills every option list with enum members and their current display texts. From here
            // on, only execRefreshLanguageData changes their contents, and only for some of the
            // lists.
            setDisplayListValue();

            // BankList starts empty; setDataExecute rebuilds it from the AMP's BankNum on each
            // load.
            BankList = new ObservableCollection<DisplayBank>();
            // Registers a fresh lock object with WPF's BindingOperations so bound views can access
            // BankList under that lock. The object is not kept in a field.
            BindingOperations.EnableCollectionSynchronization(BankList, new object());
        }

        /// <summary>
        /// リソース解放の実装
        /// </summary>
        /// <param name="disposing">マネージアリソース解放の要否</param>
        /// <remarks>個別のリソース解放を実装する</remarks>
        protected override void dispose(bool disposing)
        {
            // Only the managed-disposal path clears anything. A false argument leaves all lists as
            // they are.
            if (disposing)
            {
                // Clearing the value item list first empties the data that Value and the Select*
                // properties were loaded from. After this, RefineInitValue, setDataExecute and
                // updateData would index into an empty list.
                this._valueInfoList.Clear();

                // All option lists are emptied so bound combo boxes lose their entries along with
                // the view model.
                this.DirectionList.Clear();
                this.SamplingList.Clear();
                this.AverageList.Clear();
                this.OffOnList.Clear();
                this.CalculationList.Clear();
                this.TimingList.Clear();
                this.DetectionList.Clear();
                this.OutputLogicList.Clear();
                this.HoldList.Clear();
                this.TimerModeList.Clear();
                this.InputSelectList.Clear();
                this.ExternalInputList.Clear();
                this.AnalogList.Clear();
                this.InitialOutput_1_5_List.Clear();
                this.InitialOutput_5_5_List.Clear();
                this.InitialOutput_MA_List.Clear();
                this.InitialOutput_0_5_List.Clear();
                this.DispBrightnessList.Clear();
                this.DisplayDigitList.Clear();
                this.DisplayDigitLargeList.Clear();
                this.HeadDisplayList.Clear();
                this.StartDisplayList.Clear();
                this.StartChildDisplayList.Clear();
                this.LanguageList.Clear();

                // The null-conditional call tolerates a null BankList, although the constructor
                // always creates one.
                BankList?.Clear();
            }
        }

        /// <summary>
        /// ヘッドタイプ情報を元に設定値の初期値を決定する
        /// </summary>
        /// <param name="headType">接続されているヘッドタイプ</param>
        /// <remarks>
        /// アンプ未接続時はデフォルトの初期値を設定する。
        /// </remarks>
        public void RefineInitValue(string headType)
        {
            // initValue stays 0 for any head code the switch does not list, which then gives both
            // thresholds a default of 0.
            int initValue = 0;
            // Without a usable head-type string the code falls back to "100", the same default as
            // a recognised "100" head.
            string headTypeNo = "100";

            // The string must have at least 8 characters so that Substring(5, 3) can read
            // positions 5, 6 and 7. A null, empty or 7-character string keeps the "100" fallback.
            if (!string.IsNullOrEmpty(headType) && 8 <= headType.Length)
            {
                // Takes the three characters after the first five. For example, a string whose
                // positions 5 to 7 are "050" selects the case that sets initValue to 1000000.
                headTypeNo = headType.Substring(5, 3);
            }

            // Reset before the switch so that a head change from a large code to a normal or
            // unknown one clears the flag.
            IsLargeHead = false;
            // Matching is exact on the three characters. "025", "050" and "100" give normal heads;
            // "300" and "600" give large heads; any other code gives initValue 0 and a normal
            // head.
            switch (headTypeNo)
            {
                case "025":
                    initValue = 500000;
                    break;
                case "050":
                    initValue = 1000000;
                    break;
                // The fallback code also lands here, so a missing head type gives the same
                // defaults as a "100" head: high 3500000 and low -3500000.
                case "100":
                    initValue = 3500000;
                    break;
                // Both large-head codes set IsLargeHead, which later makes setDataExecute and
                // updateData use the large digit selection.
                case "300":
                    IsLargeHead = true;
                    initValue = 15000000;
                    break;
                case "600":
                    IsLargeHead = true;
                    initValue = 30000000;
                    break;
            }

            // The thresholds are symmetric around zero. For "300", high is 15000000 and low is
            // -15000000; for an unknown code both are 0.
            int highTH = initValue;
            int lowTH = -1 * initValue;

            // Only the default of each item changes through ChangeInitValue; the current values
            // and the four bank entries are otherwise left as they are. All four banks get the
            // same pair.
            _valueInfoList[(int)EnumValue.HighTH0].ChangeInitValue(highTH);
            _valueInfoList[(int)EnumValue.HighTH1].ChangeInitValue(highTH);
            _valueInfoList[(int)EnumValue.HighTH2].ChangeInitValue(highTH);
            _valueInfoList[(int)EnumValue.HighTH3].ChangeInitValue(highTH);

            // The negative value goes to the four LowTH items, in the same bank order as the high
            // ones.
            _valueInfoList[(int)EnumValue.LowTH0].ChangeInitValue(lowTH);
            _valueInfoList[(int)EnumValue.LowTH1].ChangeInitValue(lowTH);
            _valueInfoList[(int)EnumValue.LowTH2].ChangeInitValue(lowTH);
            _valueInfoList[(int)EnumValue.LowTH3].ChangeInitValue(lowTH);
        }

        /// <summary>
        /// 全バンク表示フラグ変更イベント
        /// </summary>
        public event EventHandler<BankShowModeChangeEventArg> BankShowChanged;

        /// <summary>
        /// 全バンク表示フラグ変更イベントの発火
        /// </summary>
        /// <param name="e">イベントパラメータ</param>
        protected virtual void OnBankShowChanged(BankShowModeChangeEventArg e)
        {
            // The null-conditional invoke skips raising when nobody has subscribed. Subscribers
            // receive this view model as the sender.
            BankShowChanged?.Invoke(this, e);
        }

        /// <summary>
        /// アンプステータスを設定する
        /// </summary>
        /// <param name="status">アンプステータス</param>
        public void SetAmpStatus(int status)
        {
            // The old AmpStatus is replaced, not updated, and the new one decodes the five flags
            // from the integer. Can-execute checks that run after this see the new flags; this
            // method does not notify the commands itself.
            _ampStatus = new AmpStatus(status);
        }

        /// <summary>
        /// 設定可能かを返す
        /// </summary>
        /// <returns>設定可能か</returns>
        public override bool CanSendSetting()
        {
            // The base checks run first. The language check below can only turn a true result into
            // false, never the reverse.
            var result = base.CanSendSetting();

            // When the base check already failed, the language check and its warning are skipped,
            // so at most one warning comes from this method.
            if (result)
            {
                // None is the initial Language value, so a setting read from the device without
                // an explicit language blocks sending until one is chosen.
                if (SelectLanguage == AmpSettingLanguage.EnumLanguage.None)
                {
                    result = false;
                    MiscLibrary.ShowWarningMessageBox(ErrorType.ErrorTypeEnum.W0027);
                }
            }

            return result;
        }

        /// <summary>
        /// 参照格納領域から表示値を設定する
        /// </summary>
        /// <returns>値更新の有無</returns>
        protected override bool setDataExecute()
        {
            // Stays false unless at least one item reports a change through ClearError, so the
            // caller learns whether the loaded AMP differs from what was shown.
            bool result = false;

            // With no target the method returns false and changes nothing, leaving banks,
            // selections and Value as they were.
            if (null != this._target)
            {
                // A target that is not an AMP is treated as fatal and goes to App.AbnormalExit
                // instead of being ignored.
                var target = this._target as AMP;
                if (null != target)
                {
                    // バンク情報を設定
                    BankList.Clear();
                    // The bank list is rebuilt with one DisplayBank per reported bank. A BankNum
                    // of 0 leaves it empty, which later leaves SelectedBank unchanged.
                    for (int i = 0; i < target.BankNum; i++)
                    {
                        BankList.Add(new DisplayBank(i));
                    }

                    // Copying the flag through the IsAnalog setter also announces CanUseAnalog and
                    // the four initial-output checks. It runs before the scaling and start-display
                    // selections below, so those branches see the loaded device's analog support.
                    if (target.AnalogSupport)
                    {
                        IsAnalog = true;
                    }
                    else
                    {
                        IsAnalog = false;
                    }
                    // The version and serial strings go through their private setters and come
                    // straight from the AMP; none of them passes through a value item.
                    AmpVersion = target.AMPVersion;
                    HeadVersion = target.HeadVersion;
                    AmpSerialNo = target.AMPSerialNo;
                    HeadSerialNo = target.HeadSerialNo;

                    // 基本設定データ
                    _valueInfoList[(int)EnumValue.SamplingRate].Value = target.BasicSettingObj.MeasurementInterval;
                    // The raw AMP values are placed into the value items first. The conversion for
                    // display happens in the ClearError loop further down.
                    _valueInfoList[(int)EnumValue.Calculation].Value = target.BasicSettingObj.AdjustmentOperation;
                    _valueInfoList[(int)EnumValue.Thickness].Value = target.BasicSettingObj.Tickness;
                    _valueInfoList[(int)EnumValue.Analog].Value = target.BasicSettingObj.AnalogOutput;
                    // バンク設定データ
                    _valueInfoList[(int)EnumValue.HighTH0].Value = target.BankSettingObj[0].HighTH;
                    // Bank data is always read from indices 0 to 3 of BankSettingObj, whatever
                    // BankNum reported above.
                    _valueInfoList[(int)EnumValue.LowTH0].Value = target.BankSettingObj[0].LowTH;
                    _valueInfoList[(int)EnumValue.ZeroDisplay0].Value = target.BankSettingObj[0].ZeroResetDisplay;
                    _valueInfoList[(int)EnumValue.Scaling0].Value = target.BankSettingObj[0].AnalogOutputScaling;
                    _valueInfoList[(int)EnumValue.ScalingHigh0].Value = target.BankSettingObj[0].AnalogOutputHighTH;
                    _valueInfoList[(int)EnumValue.ScalingLow0].Value = target.BankSettingObj[0].AnalogOutputLowTH;
                    _valueInfoList[(int)EnumValue.HighTH1].Value = target.BankSettingObj[1].HighTH;
                    _valueInfoList[(int)EnumValue.LowTH1].Value = target.BankSettingObj[1].LowTH;
                    _valueInfoList[(int)EnumValue.ZeroDisplay1].Value = target.BankSettingObj[1].ZeroResetDisplay;
                    _valueInfoList[(int)EnumValue.Scaling1].Value = target.BankSettingObj[1].AnalogOutputScaling;
                    _valueInfoList[(int)EnumValue.ScalingHigh1].Value = target.BankSettingObj[1].AnalogOutputHighTH;
                    _valueInfoList[(int)EnumValue.ScalingLow1].Value = target.BankSettingObj[1].AnalogOutputLowTH;
                    _valueInfoList[(int)EnumValue.HighTH2].Value = target.BankSettingObj[2].HighTH;
                    _valueInfoList[(int)EnumValue.LowTH2].Value = target.BankSettingObj[2].LowTH;
                    _valueInfoList[(int)EnumValue.ZeroDisplay2].Value = target.BankSettingObj[2].ZeroResetDisplay;
                    _valueInfoList[(int)EnumValue.Scaling2].Value = target.BankSettingObj[2].AnalogOutputScaling;
                    _valueInfoList[(int)EnumValue.ScalingHigh2].Value = target.BankSettingObj[2].AnalogOutputHighTH;
                    _valueInfoList[(int)EnumValue.ScalingLow2].Value = target.BankSettingObj[2].AnalogOutputLowTH;
                    _valueInfoList[(int)EnumValue.HighTH3].Value = target.BankSettingObj[3].HighTH;
                    _valueInfoList[(int)EnumValue.LowTH3].Value = target.BankSettingObj[3].LowTH;
                    _valueInfoList[(int)EnumValue.ZeroDisplay3].Value = target.BankSettingObj[3].ZeroResetDisplay;
                    _valueInfoList[(int)EnumValue.Scaling3].Value = target.BankSettingObj[3].AnalogOutputScaling;
                    _valueInfoList[(int)EnumValue.ScalingHigh3].Value = target.BankSettingObj[3].AnalogOutputHighTH;
                    _valueInfoList[(int)EnumValue.ScalingLow3].Value = target.BankSettingObj[3].AnalogOutputLowTH;
                    // 測定設定データ
                    _valueInfoList[(int)EnumValue.AverageRate].Value = target.MeasurementSettingObj.AverageTimes;
                    // The measurement block fills the scaling pairs and the difference settings.
                    // DifferenceCalculation has the range 1 to 8000 in initInfoList.
                    _valueInfoList[(int)EnumValue.ScalingMeasurement].Value = target.MeasurementSettingObj.MeasurementScaling;
                    _valueInfoList[(int)EnumValue.ScalingDisplayBefore1].Value = target.MeasurementSettingObj.DisplayBeforeScaling1;
                    _valueInfoList[(int)EnumValue.ScalingDisplayAfter1].Value = target.MeasurementSettingObj.DisplayAfterScaling1;
                    _valueInfoList[(int)EnumValue.ScalingDisplayBefore2].Value = target.MeasurementSettingObj.DisplayBeforeScaling2;
                    _valueInfoList[(int)EnumValue.ScalingDisplayAfter2].Value = target.MeasurementSettingObj.DisplayAfterScaling2;
                    _valueInfoList[(int)EnumValue.Detection].Value = target.MeasurementSettingObj.DetectionSurface;
                    _valueInfoList[(int)EnumValue.MeasDirection].Value = target.MeasurementSettingObj.MeasuredValueDirection;
                    _valueInfoList[(int)EnumValue.Difference].Value = target.MeasurementSettingObj.Differencial;
                    _valueInfoList[(int)EnumValue.DifferenceCalculation].Value = target.MeasurementSettingObj.DifferencialCycle;
                    // IO設定データ
                    _valueInfoList[(int)EnumValue.OutputLogic].Value = target.IOSettingObj.OutputLogic;
                    // The IO block covers hold, trigger, timer, hysteresis, input and keep
                    // settings, and all four analog initial-output levels, whatever the analog
                    // support.
                    _valueInfoList[(int)EnumValue.Hold].Value = target.IOSettingObj.Hold;
                    _valueInfoList[(int)EnumValue.TriggerLevel].Value = target.IOSettingObj.SelfTriggerLevel;
                    _valueInfoList[(int)EnumValue.TimerMode].Value = target.IOSettingObj.TimerMode;
                    _valueInfoList[(int)EnumValue.TimerTime].Value = target.IOSettingObj.TimerTime;
                    _valueInfoList[(int)EnumValue.Hysteresis].Value = target.IOSettingObj.HysteresisWidth;
                    _valueInfoList[(int)EnumValue.InputSelect].Value = target.IOSettingObj.InputSwichType;
                    _valueInfoList[(int)EnumValue.ExternalInput].Value = target.IOSettingObj.OuterInput;
                    _valueInfoList[(int)EnumValue.ZeroMemory].Value = target.IOSettingObj.ZeroResetMemory;
                    _valueInfoList[(int)EnumValue.Synchronization].Value = target.IOSettingObj.Syncronizetion;
                    _valueInfoList[(int)EnumValue.KeepFunction].Value = target.IOSettingObj.KeepFunction;
                    _valueInfoList[(int)EnumValue.KeepCount].Value = target.IOSettingObj.KeepCount;
                    _valueInfoList[(int)EnumValue.AnalogInitialOutput_1_5].Value = target.IOSettingObj.NonMeasurementOutputLevel1Vto5V;
                    _valueInfoList[(int)EnumValue.AnalogInitialOutput_5_5].Value = target.IOSettingObj.NonMeasurementOutputLevel5V;
                    _valueInfoList[(int)EnumValue.AnalogInitialOutput_0_5].Value = target.IOSettingObj.NonMeasurementOutputLevel0Vto5V;
                    _valueInfoList[(int)EnumValue.AnalogInitialOutput_4_20].Value = target.IOSettingObj.NonMeasurementOutputLevel4mAto20mA;
                    // ディスプレイ設定データ
                    _valueInfoList[(int)EnumValue.DisplayReverse].Value = target.DisplaySettingObj.Reverse;
                    // The AMP's Brightness value is stored under the DisplayOnOff item, which is
                    // the item SelectDisplayBrightness reads.
                    _valueInfoList[(int)EnumValue.DisplayOnOff].Value = target.DisplaySettingObj.Brightness;
                    _valueInfoList[(int)EnumValue.HeadDisplay].Value = target.DisplaySettingObj.HeadDisplayMode;
                    _valueInfoList[(int)EnumValue.Digits].Value = target.DisplaySettingObj.Digits;
                    _valueInfoList[(int)EnumValue.StartDisplay].Value = target.DisplaySettingObj.StartupDisplay;
                    // ショートカット設定データ
                    _valueInfoList[(int)EnumValue.KeyLock].Value = target.ShortcutSettingObj.KeyLock;
                    // The AMP's current bank number is stored in CurrentBank, which the bank
                    // lookup below uses.
                    _valueInfoList[(int)EnumValue.CurrentBank].Value = target.ShortcutSettingObj.BankNo;
                    // その他設定データ
                    _valueInfoList[(int)EnumValue.Language].Value = target.OthersSettingObj.Language;
                    // SettingIntersection is read from the shortcut setting object, even though it
                    // is grouped under other settings in the comment above.
                    _valueInfoList[(int)EnumValue.SettingIntersection].Value = target.ShortcutSettingObj.SettingIntersection;

                    // Looks for the rebuilt bank whose Number equals the loaded CurrentBank value.
                    // FirstOrDefault yields null when none matches, for example when the AMP
                    // reports a bank number beyond BankNum.
                    var bank = BankList.Where(x => x.Number == _valueInfoList[(int)EnumValue.CurrentBank].Value).FirstOrDefault();
                    // A match becomes the selection, which also updates the four row heights
                    // through the SelectedBank setter.
                    if (bank != null)
                    {
                        SelectedBank = bank;
                    }
                    else if (0 < BankList.Count)
                    {
                        // With no match but at least one bank, the first bank is chosen, so
                        // updateData has a bank to write back. With an empty list the previous
                        // selection stays.
                        SelectedBank = BankList.First();
                    }
                    // The selection is announced again, even in the case where neither branch
                    // above assigned it.
                    RaisePropertyChanged(nameof(SelectedBank));

                    //変換後の値が等しい時には、更新をしない（"不正な値"を処理するため）
                    for (int i = 0; i < _valueInfoListSize; i++)
                    {
                        // Every item goes through ClearError. A true result marks a difference and
                        // is logged with the amplifier id and the item name; the loop does not
                        // stop at the first difference.
                        if (_valueInfoList[i].ClearError())
                        {
                            // The log line names the item that differed, so one load can produce
                            // several lines.
                            App.logger.Info("Change Value in Amp {0} : Target[{1}]", AmpID, _valueInfoList[i].Name);
                            result = true;      // 1個以上違う箇所が発見された場合には、設定が違うのでフラグを立てる。
                        }

                        // Value receives the converted form of each item, including items whose
                        // ClearError returned false, so the display array is fully refreshed on
                        // every load.
                        Value[i] = _valueInfoList[i].ConvertedValue;
                    }
                    // One notification covers the whole Value array after every element has been
                    // written.
                    RaisePropertyChanged("Value");

                    // Comboの値を設定する
                    SelectSampling = (SamplingRate.EnumSamplingRate)_valueInfoList[(int)EnumValue.SamplingRate].Value;
                    SelectAverage = (AverageRate.EnumAverageRate)_valueInfoList[(int)EnumValue.AverageRate].Value;
                    // Assigning the four scaling banks goes through the setters into
                    // _selectAnalogOutputScaling. Because IsAnalog was set above, their getters
                    // already return Off when analog is unsupported.
                    SelectAnalogOutputScalingBank0 = (SettingOffOn.EnumOffOn)_valueInfoList[(int)EnumValue.Scaling0].Value;
                    SelectAnalogOutputScalingBank1 = (SettingOffOn.EnumOffOn)_valueInfoList[(int)EnumValue.Scaling1].Value;
                    SelectAnalogOutputScalingBank2 = (SettingOffOn.EnumOffOn)_valueInfoList[(int)EnumValue.Scaling2].Value;
                    SelectAnalogOutputScalingBank3 = (SettingOffOn.EnumOffOn)_valueInfoList[(int)EnumValue.Scaling3].Value;
                    // Each setter has already called NotifyPropertyChanged. These
                    // RaisePropertyChanged calls send the same names through the second base
                    // method.
                    RaisePropertyChanged("SelectSampling");
                    RaisePropertyChanged("SelectAverage");
                    RaisePropertyChanged("SelectZeroResetFlag");
                    RaisePropertyChanged("SelectAnalogOutputScalingBank0");
                    RaisePropertyChanged("SelectAnalogOutputScalingBank1");
                    RaisePropertyChanged("SelectAnalogOutputScalingBank2");
                    RaisePropertyChanged("SelectAnalogOutputScalingBank3");
                    // Each cast turns the raw item value into its enum without a range check, so
                    // the stored integer is kept as it is.
                    SelectDirection = (AmpSettingDirection.EnumDirection)_valueInfoList[(int)EnumValue.MeasDirection].Value;
                    SelectDiff = (SettingOffOn.EnumOffOn)_valueInfoList[(int)EnumValue.Difference].Value;
                    SelectKeep = (SettingOffOn.EnumOffOn)_valueInfoList[(int)EnumValue.KeepFunction].Value;
                    SelectScaling = (SettingOffOn.EnumOffOn)_valueInfoList[(int)EnumValue.ScalingMeasurement].Value;
                    SelectCalculation = (AmpSettingCalculation.EnumCalculation)_valueInfoList[(int)EnumValue.Calculation].Value;
                    SelectTiming = (AmpSettingSynchronization.EnumTiming)_valueInfoList[(int)EnumValue.Synchronization].Value;
                    SelectDetection = (AmpSettingDetection.EnumDetection)_valueInfoList[(int)EnumValue.Detection].Value;
                    SelectLogic = (AmpSettingOutputLogic.EnumOutputLogic)_valueInfoList[(int)EnumValue.OutputLogic].Value;
                    // SelectHold's setter also announces IsCanUseTriggerLevel, so the
                    // trigger-level input follows the loaded hold mode.
                    SelectHold = (AmpSettingHold.EnumHold)_valueInfoList[(int)EnumValue.Hold].Value;
                    SelectTimerMode = (AmpSettingTimerMode.EnumTimerMode)_valueInfoList[(int)EnumValue.TimerMode].Value;
                    SelectInput = (AmpSettingInputSelect.EnumInputSelect)_valueInfoList[(int)EnumValue.InputSelect].Value;
                    SelectExternal = (AmpSettingExternalInput.EnumExternalInput)_valueInfoList[(int)EnumValue.ExternalInput].Value;
                    SelectZeroResetMemory = (SettingOffOn.EnumOffOn)_valueInfoList[(int)EnumValue.ZeroMemory].Value;
                    // The second round of announcements for the measurement and IO selections,
                    // matching the pattern used for sampling and averaging.
                    RaisePropertyChanged("SelectDirection");
                    RaisePropertyChanged("SelectDiff");
                    RaisePropertyChanged("SelectKeep");
                    RaisePropertyChanged("SelectScaling");
                    RaisePropertyChanged("SelectCalculation");
                    RaisePropertyChanged("SelectTiming");
                    RaisePropertyChanged("SelectDetection");
                    RaisePropertyChanged("SelectLogic");
                    RaisePropertyChanged("SelectHold");
                    RaisePropertyChanged("SelectTimerMode");
                    RaisePropertyChanged("SelectInput");
                    RaisePropertyChanged("SelectExternal");
                    RaisePropertyChanged("SelectZeroResetMemory");
                    // SelectAnalog is set before the four initial-output values, and its setter
                    // re-announces which of them is enabled.
                    SelectAnalog = (AmpSettingAnalogOutput.EnumAnalogOutput)_valueInfoList[(int)EnumValue.Analog].Value;
                    // All four initial-output levels are loaded whatever the analog range, even
                    // though only one of the inputs is enabled.
                    SelectInitialOutput_1_5 = (AmpSettingInitialOutput_1_5.EnumInitialOutput_1_5)_valueInfoList[(int)EnumValue.AnalogInitialOutput_1_5].Value;
                    SelectInitialOutput_5_5 = (AmpSettingInitialOutput_5_5.EnumInitialOutput_5_5)_valueInfoList[(int)EnumValue.AnalogInitialOutput_5_5].Value;
                    SelectInitialOutput_0_5 = (AmpSettingInitialOutput_0_5.EnumInitialOutput_0_5)_valueInfoList[(int)EnumValue.AnalogInitialOutput_0_5].Value;
                    SelectInitialOutput_MA = (AmpSettingInitialOutput_MA.EnumInitialOutput_MA)_valueInfoList[(int)EnumValue.AnalogInitialOutput_4_20].Value;
                    RaisePropertyChanged(nameof(SelectAnalog));
                    RaisePropertyChanged(nameof(SelectInitialOutput_1_5));
                    RaisePropertyChanged(nameof(SelectInitialOutput_5_5));
                    RaisePropertyChanged(nameof(SelectInitialOutput_0_5));
                    RaisePropertyChanged(nameof(SelectInitialOutput_MA));

                    // The display block loads reverse, brightness, digits, head display and start
                    // display.
                    SelectDisplayReverse = (SettingOffOn.EnumOffOn)_valueInfoList[(int)EnumValue.DisplayReverse].Value;
                    SelectDisplayBrightness = (AmpSettingDispBrightness.EnumBrightness)_valueInfoList[(int)EnumValue.DisplayOnOff].Value;
                    // SelectDigit always receives the stored digit value, even for a large head.
                    // In that case updateData ignores SelectDigit and writes back
                    // SelectDigitLarge.
                    SelectDigit = (AmpSettingDisplayDigit.EnumDisplayDigit)_valueInfoList[(int)EnumValue.Digits].Value;
                    // IsLargeHead comes from the last RefineInitValue call, so that call has to
                    // come first for a large head's digits to be loaded into SelectDigitLarge.
                    if (IsLargeHead)
                    {
                        SelectDigitLarge = (AmpSettingDisplayDigitLarge.EnumDisplayDigit)_valueInfoList[(int)EnumValue.Digits].Value;
                    }
                    else
                    {
                        // For a normal head the large-head selection is reset to _0_1, so a value
                        // from an earlier large head is not kept.
                        SelectDigitLarge = AmpSettingDisplayDigitLarge.EnumDisplayDigit._0_1;
                    }
                    // SelectHeadDisplay affects FindMe availability as soon as it is set here.
                    SelectHeadDisplay = (AmpSettingHeadDisplay.EnumHeadDisplay)_valueInfoList[(int)EnumValue.HeadDisplay].Value;
                    SelectStartDisplay = (AmpSettingStartDisplay.EnumStartDisplay)_valueInfoList[(int)EnumValue.StartDisplay].Value;
                    // The child start-display selection is loaded only for devices without analog
                    // support. With analog support it keeps whatever value it had before.
                    if (!CanUseAnalog)
                    {
                        // The try block guards only this one assignment; the catch replaces the
                        // selection with Normal.
                        try
                        {
                            // デバッグようのunitデータを用いて設定値を表示できるように、キャストに失敗した場合は、特定の値を代入するように変更
                            SelectStartChildDisplay = (AmpSettingStartChildDisplay.EnumStartDisplay)_valueInfoList[(int)EnumValue.StartDisplay].Value;
                        }
                        catch
                        {
                            SelectStartChildDisplay = AmpSettingStartChildDisplay.EnumStartDisplay.Normal;
                        }
                    }
                    // A loaded language of None leaves SelectLanguage at None, and CanSendSetting
                    // will then refuse to send.
                    SelectLanguage = (AmpSettingLanguage.EnumLanguage)_valueInfoList[(int)EnumValue.Language].Value;
                    SelectKeyLock = (SettingOffOn.EnumOffOn)_valueInfoList[(int)EnumValue.KeyLock].Value;
                    // The display and language names are sent again through RaisePropertyChanged.
                    // SelectStartDisplay, SelectStartChildDisplay and SelectKeyLock rely only on
                    // their setters' notifications.
                    RaisePropertyChanged("SelectDisplayReverse");
                    RaisePropertyChanged("SelectDisplayBrightness");
                    RaisePropertyChanged("SelectDigit");
                    RaisePropertyChanged("SelectDigitLarge");
                    RaisePropertyChanged("SelectHeadDisplay");
                    RaisePropertyChanged("SelectLanguage");
                }
                else
                {
                    // Reached only when _target is set but is not an AMP.
                    App.AbnormalExit("AmpDetailSettingViewModel.setDataExecute");
                }
            }
            // False means either no target or no item reported a change.
            return result;
        }

        /// <summary>
        /// 参照格納領域に表示値を設定する
        /// </summary>
        protected override void updateData()
        {
            // Without a target nothing is written back.
            if (null != this._target)
            {
                // A selected bank is required. Without one the method returns before copying any
                // value, so edits on the screen are not written back.
                if (null != SelectedBank)
                {
                    // The selected bank's Number goes into Value first, so the loop below carries
                    // it into the CurrentBank item like any other displayed value.
                    Value[(int)EnumValue.CurrentBank] = SelectedBank.Number;
                }
                else
                {
                    // Early exit with no notifications and no changes to _valueInfoList or the
                    // AMP.
                    return;
                }

                // Every displayed value is copied back into its item's ConvertedValue. This covers
                // the numeric fields such as thresholds, scaling limits and timer time, which have
                // no Select* property.
                for (int i = 0; i < _valueInfoListSize; i++)
                {
                    // The combo items are copied here as well, but the assignments below overwrite
                    // them with the Select* values, so for those items the selections take
                    // priority over Value.
                    _valueInfoList[i].ConvertedValue = Value[i];
                }

                // Comboの値を設定する
                _valueInfoList[(int)EnumValue.SamplingRate].Value = (int)SelectSampling;
                // Each combo item now gets its selection cast to int. The Value entries for these
                // items are not updated to match here.
                _valueInfoList[(int)EnumValue.AverageRate].Value = (int)SelectAverage;
                // The scaling entries come from the backing array, not from the gated getters, so
                // a stored On is written even when CanUseAnalog is false and the view showed Off.
                _valueInfoList[(int)EnumValue.Scaling0].Value = (int)_selectAnalogOutputScaling[0];
                _valueInfoList[(int)EnumValue.Scaling1].Value = (int)_selectAnalogOutputScaling[1];
                _valueInfoList[(int)EnumValue.Scaling2].Value = (int)_selectAnalogOutputScaling[2];
                _valueInfoList[(int)EnumValue.Scaling3].Value = (int)_selectAnalogOutputScaling[3];
                // The remaining measurement and IO selections follow, each mapped to the item that
                // setDataExecute read it from.
                _valueInfoList[(int)EnumValue.MeasDirection].Value = (int)SelectDirection;
                _valueInfoList[(int)EnumValue.Difference].Value = (int)SelectDiff;
                _valueInfoList[(int)EnumValue.KeepFunction].Value = (int)SelectKeep;
                _valueInfoList[(int)EnumValue.ScalingMeasurement].Value = (int)SelectScaling;
                _valueInfoList[(int)EnumValue.Calculation].Value = (int)SelectCalculation;
                _valueInfoList[(int)EnumValue.Synchronization].Value = (int)SelectTiming;
                _valueInfoList[(int)EnumValue.Detection].Value = (int)SelectDetection;
                _valueInfoList[(int)EnumValue.OutputLogic].Value = (int)SelectLogic;
                _valueInfoList[(int)EnumValue.Hold].Value = (int)SelectHold;
                _valueInfoList[(int)EnumValue.TimerMode].Value = (int)SelectTimerMode;
                _valueInfoList[(int)EnumValue.InputSelect].Value = (int)SelectInput;
                _valueInfoList[(int)EnumValue.ExternalInput].Value = (int)SelectExternal;
                _valueInfoList[(int)EnumValue.ZeroMemory].Value = (int)SelectZeroResetMemory;
                // The analog range and all four initial-output levels are written back, including
                // the three whose inputs were disabled.
                _valueInfoList[(int)EnumValue.Analog].Value = (int)SelectAnalog;
                _valueInfoList[(int)EnumValue.AnalogInitialOutput_1_5].Value = (int)SelectInitialOutput_1_5;
                _valueInfoList[(int)EnumValue.AnalogInitialOutput_5_5].Value = (int)SelectInitialOutput_5_5;
                _valueInfoList[(int)EnumValue.AnalogInitialOutput_0_5].Value = (int)SelectInitialOutput_0_5;
                _valueInfoList[(int)EnumValue.AnalogInitialOutput_4_20].Value = (int)SelectInitialOutput_MA;
                _valueInfoList[(int)EnumValue.DisplayReverse].Value = (int)SelectDisplayReverse;
                _valueInfoList[(int)EnumValue.DisplayOnOff].Value = (int)SelectDisplayBrightness;
                // Large heads write SelectDigitLarge and normal heads write SelectDigit, so one of
                // the two digit selections is always left out.
                if (IsLargeHead)
                {
                    _valueInfoList[(int)EnumValue.Digits].Value = (int)SelectDigitLarge;
                }
                else
                {
                    _valueInfoList[(int)EnumValue.Digits].Value = (int)SelectDigit;
                }
                _valueInfoList[(int)EnumValue.HeadDisplay].Value = (int)SelectHeadDisplay;
                // With analog support the parent start-display selection is written; without it
                // the child selection is written. This is the same condition setDataExecute used
                // when loading.
                if (CanUseAnalog)
                {
                    _valueInfoList[(int)EnumValue.StartDisplay].Value = (int)SelectStartDisplay;
                }
                else
                {
                    _valueInfoList[(int)EnumValue.StartDisplay].Value = (int)SelectStartChildDisplay;
                }
                // Language is written even when it is None; refusing None is CanSendSetting's job,
                // not this method's.
                _valueInfoList[(int)EnumValue.Language].Value = (int)SelectLanguage;
                _valueInfoList[(int)EnumValue.KeyLock].Value = (int)SelectKeyLock;

                // The AMP cast is checked only after the items have been updated, so a non-AMP
                // target reaches App.AbnormalExit with _valueInfoList already changed.
                var target = this._target as AMP;
                if (null != target)
                {
                    // 基本設定
                    target.BasicSettingObj.MeasurementInterval = _valueInfoList[(int)EnumValue.SamplingRate].Value;
                    // Each write mirrors a read in setDataExecute, so the two methods must keep
                    // the same pairing of item and AMP field.
                    target.BasicSettingObj.AdjustmentOperation = _valueInfoList[(int)EnumValue.Calculation].Value;
                    target.BasicSettingObj.Tickness = _valueInfoList[(int)EnumValue.Thickness].Value;
                    target.BasicSettingObj.AnalogOutput = _valueInfoList[(int)EnumValue.Analog].Value;
                    // バンク設定
                    target.BankSettingObj[0].HighTH = _valueInfoList[(int)EnumValue.HighTH0].Value;
                    // All four banks are written from indices 0 to 3, whatever BankNum is.
                    target.BankSettingObj[0].LowTH = _valueInfoList[(int)EnumValue.LowTH0].Value;
                    target.BankSettingObj[0].ZeroResetDisplay = _valueInfoList[(int)EnumValue.ZeroDisplay0].Value;
                    target.BankSettingObj[0].AnalogOutputScaling = _valueInfoList[(int)EnumValue.Scaling0].Value;
                    target.BankSettingObj[0].AnalogOutputHighTH = _valueInfoList[(int)EnumValue.ScalingHigh0].Value;
                    target.BankSettingObj[0].AnalogOutputLowTH = _valueInfoList[(int)EnumValue.ScalingLow0].Value;
                    target.BankSettingObj[1].HighTH = _valueInfoList[(int)EnumValue.HighTH1].Value;
                    target.BankSettingObj[1].LowTH = _valueInfoList[(int)EnumValue.LowTH1].Value;
                    target.BankSettingObj[1].ZeroResetDisplay = _valueInfoList[(int)EnumValue.ZeroDisplay1].Value;
                    target.BankSettingObj[1].AnalogOutputScaling = _valueInfoList[(int)EnumValue.Scaling1].Value;
                    target.BankSettingObj[1].AnalogOutputHighTH = _valueInfoList[(int)EnumValue.ScalingHigh1].Value;
                    target.BankSettingObj[1].AnalogOutputLowTH = _valueInfoList[(int)EnumValue.ScalingLow1].Value;
                    target.BankSettingObj[2].HighTH = _valueInfoList[(int)EnumValue.HighTH2].Value;
                    target.BankSettingObj[2].LowTH = _valueInfoList[(int)EnumValue.LowTH2].Value;
                    target.BankSettingObj[2].ZeroResetDisplay = _valueInfoList[(int)EnumValue.ZeroDisplay2].Value;
                    target.BankSettingObj[2].AnalogOutputScaling = _valueInfoList[(int)EnumValue.Scaling2].Value;
                    target.BankSettingObj[2].AnalogOutputHighTH = _valueInfoList[(int)EnumValue.ScalingHigh2].Value;
                    target.BankSettingObj[2].AnalogOutputLowTH = _valueInfoList[(int)EnumValue.ScalingLow2].Value;
                    target.BankSettingObj[3].HighTH = _valueInfoList[(int)EnumValue.HighTH3].Value;
                    target.BankSettingObj[3].LowTH = _valueInfoList[(int)EnumValue.LowTH3].Value;
                    target.BankSettingObj[3].ZeroResetDisplay = _valueInfoList[(int)EnumValue.ZeroDisplay3].Value;
                    target.BankSettingObj[3].AnalogOutputScaling = _valueInfoList[(int)EnumValue.Scaling3].Value;
                    target.BankSettingObj[3].AnalogOutputHighTH = _valueInfoList[(int)EnumValue.ScalingHigh3].Value;
                    target.BankSettingObj[3].AnalogOutputLowTH = _valueInfoList[(int)EnumValue.ScalingLow3].Value;
                    // 測定設定
                    target.MeasurementSettingObj.AverageTimes = _valueInfoList[(int)EnumValue.AverageRate].Value;
                    // Measurement settings go back in the same order they were read, including the
                    // two before/after scaling pairs.
                    target.MeasurementSettingObj.MeasurementScaling = _valueInfoList[(int)EnumValue.ScalingMeasurement].Value;
                    target.MeasurementSettingObj.DisplayBeforeScaling1 = _valueInfoList[(int)EnumValue.ScalingDisplayBefore1].Value;
                    target.MeasurementSettingObj.DisplayAfterScaling1 = _valueInfoList[(int)EnumValue.ScalingDisplayAfter1].Value;
                    target.MeasurementSettingObj.DisplayBeforeScaling2 = _valueInfoList[(int)EnumValue.ScalingDisplayBefore2].Value;
                    target.MeasurementSettingObj.DisplayAfterScaling2 = _valueInfoList[(int)EnumValue.ScalingDisplayAfter2].Value;
                    target.MeasurementSettingObj.DetectionSurface = _valueInfoList[(int)EnumValue.Detection].Value;
                    target.MeasurementSettingObj.MeasuredValueDirection = _valueInfoList[(int)EnumValue.MeasDirection].Value;
                    target.MeasurementSettingObj.Differencial = _valueInfoList[(int)EnumValue.Difference].Value;
                    target.MeasurementSettingObj.DifferencialCycle = _valueInfoList[(int)EnumValue.DifferenceCalculation].Value;
                    // IO設定
                    target.IOSettingObj.OutputLogic = _valueInfoList[(int)EnumValue.OutputLogic].Value;
                    // IO settings go back including the trigger level, which is written even when
                    // IsCanUseTriggerLevel is false.
                    target.IOSettingObj.Hold = _valueInfoList[(int)EnumValue.Hold].Value;
                    target.IOSettingObj.SelfTriggerLevel = _valueInfoList[(int)EnumValue.TriggerLevel].Value;
                    target.IOSettingObj.TimerMode = _valueInfoList[(int)EnumValue.TimerMode].Value;
                    target.IOSettingObj.TimerTime = _valueInfoList[(int)EnumValue.TimerTime].Value;
                    target.IOSettingObj.HysteresisWidth = _valueInfoList[(int)EnumValue.Hysteresis].Value;
                    target.IOSettingObj.InputSwichType = _valueInfoList[(int)EnumValue.InputSelect].Value;
                    target.IOSettingObj.OuterInput = _valueInfoList[(int)EnumValue.ExternalInput].Value;
                    target.IOSettingObj.ZeroResetMemory = _valueInfoList[(int)EnumValue.ZeroMemory].Value;
                    target.IOSettingObj.Syncronizetion = _valueInfoList[(int)EnumValue.Synchronization].Value;
                    target.IOSettingObj.KeepFunction = _valueInfoList[(int)EnumValue.KeepFunction].Value;
                    target.IOSettingObj.KeepCount = _valueInfoList[(int)EnumValue.KeepCount].Value;
                    // All four non-measurement output levels are written from their items.
                    target.IOSettingObj.NonMeasurementOutputLevel1Vto5V = _valueInfoList[(int)EnumValue.AnalogInitialOutput_1_5].Value;
                    target.IOSettingObj.NonMeasurementOutputLevel5V = _valueInfoList[(int)EnumValue.AnalogInitialOutput_5_5].Value;
                    target.IOSettingObj.NonMeasurementOutputLevel0Vto5V = _valueInfoList[(int)EnumValue.AnalogInitialOutput_0_5].Value;
                    target.IOSettingObj.NonMeasurementOutputLevel4mAto20mA = _valueInfoList[(int)EnumValue.AnalogInitialOutput_4_20].Value;
                    // ディスプレイ設定
                    target.DisplaySettingObj.Reverse = _valueInfoList[(int)EnumValue.DisplayReverse].Value;
                    // The DisplayOnOff item feeds the AMP's Brightness field, the reverse of the
                    // load step.
                    target.DisplaySettingObj.Brightness = _valueInfoList[(int)EnumValue.DisplayOnOff].Value;
                    target.DisplaySettingObj.Digits = _valueInfoList[(int)EnumValue.Digits].Value;
                    target.DisplaySettingObj.HeadDisplayMode = _valueInfoList[(int)EnumValue.HeadDisplay].Value;
                    target.DisplaySettingObj.StartupDisplay = _valueInfoList[(int)EnumValue.StartDisplay].Value;
                    // その他の設定
                    target.OthersSettingObj.Language = _valueInfoList[(int)EnumValue.Language].Value;
                    // ショートカット設定
                    target.ShortcutSettingObj.BankNo = _valueInfoList[(int)EnumValue.CurrentBank].Value;
                    // BankNo and KeyLock go back to the shortcut settings together with
                    // SettingIntersection.
                    target.ShortcutSettingObj.KeyLock = _valueInfoList[(int)EnumValue.KeyLock].Value;
                    target.ShortcutSettingObj.SettingIntersection = _valueInfoList[(int)EnumValue.SettingIntersection].Value;

                    // Value is announced again after the write-back, although the loop above only
                    // read from it.
                    RaisePropertyChanged("Value");

                    // Only the sampling, averaging and scaling selections are announced here; the
                    // other selections were not changed by this method.
                    RaisePropertyChanged("SelectSampling");
                    RaisePropertyChanged("SelectAverage");
                    RaisePropertyChanged("SelectAnalogOutputScalingBank0");
                    RaisePropertyChanged("SelectAnalogOutputScalingBank1");
                    RaisePropertyChanged("SelectAnalogOutputScalingBank2");
                    RaisePropertyChanged("SelectAnalogOutputScalingBank3");
                }
                else
                {
                    // Reached only when the target exists but is not an AMP.
                    App.AbnormalExit("AmpDetailSettingViewModel.updateData");
                }
            }
        }

        /// <summary>
        /// 多言語対応文字を更新する
        /// </summary>
        protected override void execRefreshLanguageData()
        {
            // Each list is cleared and refilled with the same enum members, so only the display
            // texts change. The texts come from GetName at the time of this call.
            this.OffOnList.Clear();
            // Enum.GetValues yields the members in ascending order of their numeric values, so the
            // order of the entries is the same in every language.
            foreach (var item in System.Enum.GetValues(typeof(View.Common.Enums.SettingOffOn.EnumOffOn)))
            {
                KeyValuePair<View.Common.Enums.SettingOffOn.EnumOffOn, string> kvp = new KeyValuePair<View.Common.Enums.SettingOffOn.EnumOffOn, string>((SettingOffOn.EnumOffOn)item, SettingOffOn.GetName((SettingOffOn.EnumOffOn)item));
                this.OffOnList.Add(kvp);
            }
            // After the Off/On list is refilled, every selection bound to it is announced again,
            // so a binding can match the selected key against the new entries.
            RaisePropertyChanged("SelectZeroResetFlag");
            RaisePropertyChanged("SelectAnalogOutputScalingBank0");
            RaisePropertyChanged("SelectAnalogOutputScalingBank1");
            RaisePropertyChanged("SelectAnalogOutputScalingBank2");
            RaisePropertyChanged("SelectAnalogOutputScalingBank3");
            RaisePropertyChanged("SelectDiff");
            RaisePropertyChanged("SelectKeep");
            RaisePropertyChanged("SelectScaling");
            RaisePropertyChanged("SelectZeroResetMemory");
            RaisePropertyChanged("SelectDisplayReverse");
            RaisePropertyChanged("SelectKeyLock");
            // AnalogList is rebuilt next, then SelectAnalog is announced.
            this.AnalogList.Clear();
            foreach (var item in System.Enum.GetValues(typeof(View.Common.Enums.AmpSettingAnalogOutput.EnumAnalogOutput)))
            {
                KeyValuePair<View.Common.Enums.AmpSettingAnalogOutput.EnumAnalogOutput, string> kvp = new KeyValuePair<View.Common.Enums.AmpSettingAnalogOutput.EnumAnalogOutput, string>((AmpSettingAnalogOutput.EnumAnalogOutput)item, AmpSettingAnalogOutput.GetName((AmpSettingAnalogOutput.EnumAnalogOutput)item));
                this.AnalogList.Add(kvp);
            }
            // Announcing SelectAnalog here does not re-run updateAnalogInitialOutput, because only
            // the setter calls it.
            RaisePropertyChanged("SelectAnalog");
            // Direction, calculation, timing, detection, hold, timer, input and external lists
            // follow, each refilled and then its selection announced.
            this.DirectionList.Clear();
            foreach (var item in System.Enum.GetValues(typeof(View.Common.Enums.AmpSettingDirection.EnumDirection)))
            {
                KeyValuePair<View.Common.Enums.AmpSettingDirection.EnumDirection, string> kvp = new KeyValuePair<View.Common.Enums.AmpSettingDirection.EnumDirection, string>((AmpSettingDirection.EnumDirection)item, AmpSettingDirection.GetName((AmpSettingDirection.EnumDirection)item));
                this.DirectionList.Add(kvp);
            }
            RaisePropertyChanged("SelectDirection");
            // Calculation options are rebuilt with the current language's names.
            this.CalculationList.Clear();
            foreach (var item in System.Enum.GetValues(typeof(View.Common.Enums.AmpSettingCalculation.EnumCalculation)))
            {
                KeyValuePair<View.Common.Enums.AmpSettingCalculation.EnumCalculation, string> kvp = new KeyValuePair<View.Common.Enums.AmpSettingCalculation.EnumCalculation, string>((AmpSettingCalculation.EnumCalculation)item, AmpSettingCalculation.GetName((AmpSettingCalculation.EnumCalculation)item));
                this.CalculationList.Add(kvp);
            }
            RaisePropertyChanged("SelectCalculation");
            // Timing options are rebuilt before SelectTiming is announced.
            this.TimingList.Clear();
            foreach (var item in System.Enum.GetValues(typeof(View.Common.Enums.AmpSettingSynchronization.EnumTiming)))
            {
                KeyValuePair<View.Common.Enums.AmpSettingSynchronization.EnumTiming, string> kvp = new KeyValuePair<View.Common.Enums.AmpSettingSynchronization.EnumTiming, string>((AmpSettingSynchronization.EnumTiming)item, AmpSettingSynchronization.GetName((AmpSettingSynchronization.EnumTiming)item));
                this.TimingList.Add(kvp);
            }
            RaisePropertyChanged("SelectTiming");
            // Detection options are rebuilt before SelectDetection is announced.
            this.DetectionList.Clear();
            foreach (var item in System.Enum.GetValues(typeof(View.Common.Enums.AmpSettingDetection.EnumDetection)))
            {
                KeyValuePair<View.Common.Enums.AmpSettingDetection.EnumDetection, string> kvp = new KeyValuePair<View.Common.Enums.AmpSettingDetection.EnumDetection, string>((AmpSettingDetection.EnumDetection)item, AmpSettingDetection.GetName((AmpSettingDetection.EnumDetection)item));
                this.DetectionList.Add(kvp);
            }
            RaisePropertyChanged("SelectDetection");
            // Hold options are rebuilt. The announcement only covers SelectHold;
            // IsCanUseTriggerLevel does not depend on the language.
            this.HoldList.Clear();
            foreach (var item in System.Enum.GetValues(typeof(View.Common.Enums.AmpSettingHold.EnumHold)))
            {
                KeyValuePair<View.Common.Enums.AmpSettingHold.EnumHold, string> kvp = new KeyValuePair<View.Common.Enums.AmpSettingHold.EnumHold, string>((AmpSettingHold.EnumHold)item, AmpSettingHold.GetName((AmpSettingHold.EnumHold)item));
                this.HoldList.Add(kvp);
            }
            RaisePropertyChanged("SelectHold");
            // Timer mode options are rebuilt before SelectTimerMode is announced.
            this.TimerModeList.Clear();
            foreach (var item in System.Enum.GetValues(typeof(View.Common.Enums.AmpSettingTimerMode.EnumTimerMode)))
            {
                KeyValuePair<View.Common.Enums.AmpSettingTimerMode.EnumTimerMode, string> kvp = new KeyValuePair<View.Common.Enums.AmpSettingTimerMode.EnumTimerMode, string>((AmpSettingTimerMode.EnumTimerMode)item, AmpSettingTimerMode.GetName((AmpSettingTimerMode.EnumTimerMode)item));
                this.TimerModeList.Add(kvp);
            }
            RaisePropertyChanged("SelectTimerMode");
            // Input select options are rebuilt before SelectInput is announced.
            this.InputSelectList.Clear();
            foreach (var item in System.Enum.GetValues(typeof(View.Common.Enums.AmpSettingInputSelect.EnumInputSelect)))
            {
                KeyValuePair<View.Common.Enums.AmpSettingInputSelect.EnumInputSelect, string> kvp = new KeyValuePair<View.Common.Enums.AmpSettingInputSelect.EnumInputSelect, string>((AmpSettingInputSelect.EnumInputSelect)item, AmpSettingInputSelect.GetName((AmpSettingInputSelect.EnumInputSelect)item));
                this.InputSelectList.Add(kvp);
            }
            RaisePropertyChanged("SelectInput");
            // External input options are rebuilt before SelectExternal is announced.
            this.ExternalInputList.Clear();
            foreach (var item in System.Enum.GetValues(typeof(View.Common.Enums.AmpSettingExternalInput.EnumExternalInput)))
            {
                KeyValuePair<View.Common.Enums.AmpSettingExternalInput.EnumExternalInput, string> kvp = new KeyValuePair<View.Common.Enums.AmpSettingExternalInput.EnumExternalInput, string>((AmpSettingExternalInput.EnumExternalInput)item, AmpSettingExternalInput.GetName((AmpSettingExternalInput.EnumExternalInput)item));
                this.ExternalInputList.Add(kvp);
            }
            RaisePropertyChanged("SelectExternal");
            // The four initial-output lists are rebuilt in the order 1–5 V, ±5 V, mA, 0–5 V, each
            // followed by its selection.
            this.InitialOutput_1_5_List.Clear();
            foreach (var item in System.Enum.GetValues(typeof(View.Common.Enums.AmpSettingInitialOutput_1_5.EnumInitialOutput_1_5)))
            {
                KeyValuePair<View.Common.Enums.AmpSettingInitialOutput_1_5.EnumInitialOutput_1_5, string> kvp = new KeyValuePair<View.Common.Enums.AmpSettingInitialOutput_1_5.EnumInitialOutput_1_5, string>((AmpSettingInitialOutput_1_5.EnumInitialOutput_1_5)item, AmpSettingInitialOutput_1_5.GetName((AmpSettingInitialOutput_1_5.EnumInitialOutput_1_5)item));
                this.InitialOutput_1_5_List.Add(kvp);
            }
            RaisePropertyChanged("SelectInitialOutput_1_5");
            this.InitialOutput_5_5_List.Clear();
            foreach (var item in System.Enum.GetValues(typeof(View.Common.Enums.AmpSettingInitialOutput_5_5.EnumInitialOutput_5_5)))
            {
                KeyValuePair<View.Common.Enums.AmpSettingInitialOutput_5_5.EnumInitialOutput_5_5, string> kvp = new KeyValuePair<View.Common.Enums.AmpSettingInitialOutput_5_5.EnumInitialOutput_5_5, string>((AmpSettingInitialOutput_5_5.EnumInitialOutput_5_5)item, AmpSettingInitialOutput_5_5.GetName((AmpSettingInitialOutput_5_5.EnumInitialOutput_5_5)item));
                this.InitialOutput_5_5_List.Add(kvp);
            }
            RaisePropertyChanged("SelectInitialOutput_5_5");
            this.InitialOutput_MA_List.Clear();
            foreach (var item in System.Enum.GetValues(typeof(View.Common.Enums.AmpSettingInitialOutput_MA.EnumInitialOutput_MA)))
            {
                KeyValuePair<View.Common.Enums.AmpSettingInitialOutput_MA.EnumInitialOutput_MA, string> kvp = new KeyValuePair<View.Common.Enums.AmpSettingInitialOutput_MA.EnumInitialOutput_MA, string>((AmpSettingInitialOutput_MA.EnumInitialOutput_MA)item, AmpSettingInitialOutput_MA.GetName((AmpSettingInitialOutput_MA.EnumInitialOutput_MA)item));
                this.InitialOutput_MA_List.Add(kvp);
            }
            RaisePropertyChanged("SelectInitialOutput_MA");
            this.InitialOutput_0_5_List.Clear();
            foreach (var item in System.Enum.GetValues(typeof(View.Common.Enums.AmpSettingInitialOutput_0_5.EnumInitialOutput_0_5)))
            {
                KeyValuePair<View.Common.Enums.AmpSettingInitialOutput_0_5.EnumInitialOutput_0_5, string> kvp = new KeyValuePair<View.Common.Enums.AmpSettingInitialOutput_0_5.EnumInitialOutput_0_5, string>((AmpSettingInitialOutput_0_5.EnumInitialOutput_0_5)item, AmpSettingInitialOutput_0_5.GetName((AmpSettingInitialOutput_0_5.EnumInitialOutput_0_5)item));
                this.InitialOutput_0_5_List.Add(kvp);
            }
            RaisePropertyChanged("SelectInitialOutput_0_5");
            // Brightness, head display and both start-display lists follow, each with its
            // selection.
            this.DispBrightnessList.Clear();
            foreach (var item in System.Enum.GetValues(typeof(View.Common.Enums.AmpSettingDispBrightness.EnumBrightness)))
            {
                KeyValuePair<View.Common.Enums.AmpSettingDispBrightness.EnumBrightness, string> kvp = new KeyValuePair<View.Common.Enums.AmpSettingDispBrightness.EnumBrightness, string>((AmpSettingDispBrightness.EnumBrightness)item, AmpSettingDispBrightness.GetName((AmpSettingDispBrightness.EnumBrightness)item));
                this.DispBrightnessList.Add(kvp);
            }
            RaisePropertyChanged("SelectDisplayBrightness");
            this.HeadDisplayList.Clear();
            foreach (var item in System.Enum.GetValues(typeof(View.Common.Enums.AmpSettingHeadDisplay.EnumHeadDisplay)))
            {
                KeyValuePair<View.Common.Enums.AmpSettingHeadDisplay.EnumHeadDisplay, string> kvp = new KeyValuePair<View.Common.Enums.AmpSettingHeadDisplay.EnumHeadDisplay, string>((AmpSettingHeadDisplay.EnumHeadDisplay)item, AmpSettingHeadDisplay.GetName((AmpSettingHeadDisplay.EnumHeadDisplay)item));
                this.HeadDisplayList.Add(kvp);
            }
            RaisePropertyChanged("SelectHeadDisplay");
            this.StartDisplayList.Clear();
            foreach (var item in System.Enum.GetValues(typeof(View.Common.Enums.AmpSettingStartDisplay.EnumStartDisplay)))
            {
                KeyValuePair<View.Common.Enums.AmpSettingStartDisplay.EnumStartDisplay, string> kvp = new KeyValuePair<View.Common.Enums.AmpSettingStartDisplay.EnumStartDisplay, string>((AmpSettingStartDisplay.EnumStartDisplay)item, AmpSettingStartDisplay.GetName((AmpSettingStartDisplay.EnumStartDisplay)item));
                this.StartDisplayList.Add(kvp);
            }
            RaisePropertyChanged("SelectStartDisplay");
            // The child start-display list is refreshed even on devices with analog support, where
            // it is not used for writing back.
            this.StartChildDisplayList.Clear();
            foreach (var item in System.Enum.GetValues(typeof(View.Common.Enums.AmpSettingStartChildDisplay.EnumStartDisplay)))
            {
                KeyValuePair<View.Common.Enums.AmpSettingStartChildDisplay.EnumStartDisplay, string> kvp = new KeyValuePair<View.Common.Enums.AmpSettingStartChildDisplay.EnumStartDisplay, string>((AmpSettingStartChildDisplay.EnumStartDisplay)item, AmpSettingStartChildDisplay.GetName((AmpSettingStartChildDisplay.EnumStartDisplay)item));
                this.StartChildDisplayList.Add(kvp);
            }
            RaisePropertyChanged("SelectStartChildDisplay");
            // The language list is refreshed last and includes None.
            this.LanguageList.Clear();
            foreach (var item in System.Enum.GetValues(typeof(View.Common.Enums.AmpSettingLanguage.EnumLanguage)))
            {
                KeyValuePair<View.Common.Enums.AmpSettingLanguage.EnumLanguage, string> kvp = new KeyValuePair<View.Common.Enums.AmpSettingLanguage.EnumLanguage, string>((AmpSettingLanguage.EnumLanguage)item, AmpSettingLanguage.GetName((AmpSettingLanguage.EnumLanguage)item));
                this.LanguageList.Add(kvp);
            }
            // SamplingList, AverageList, OutputLogicList, DisplayDigitList and
            // DisplayDigitLargeList are not rebuilt in this method.
            RaisePropertyChanged("SelectLanguage");

        }

        /// <summary>値情報リストの初期化</summary>
        protected override void initInfoList()
        {
            // Items are later looked up by list position through EnumValue casts, so the Add order
            // must follow EnumValue's numeric order. SamplingRate is added first, and
            // setNameToInfoList reads it at index 0.
            _valueInfoList.Clear();
            // The three numbers after the id and before the item type are a default followed by
            // bounds, in the same layout as the Calculation line below (Off, Off, A_B).
            _valueInfoList.Add(new ValueInfo((int)EnumValue.SamplingRate, 3, 0, 8, EnumItemType.Select));
            // The eight threshold items start at 0 here; RefineInitValue later replaces their
            // defaults based on the head type. They share the range -999999900 to 999999900 and
            // the CONVERT_10US_MM conversion.
            _valueInfoList.Add(new ValueInfo((int)EnumValue.HighTH0, 0, -999999900, 999999900, convertPer: CONVERT_10US_MM));
            _valueInfoList.Add(new ValueInfo((int)EnumValue.HighTH1, 0, -999999900, 999999900, convertPer: CONVERT_10US_MM));
            _valueInfoList.Add(new ValueInfo((int)EnumValue.HighTH2, 0, -999999900, 999999900, convertPer: CONVERT_10US_MM));
            _valueInfoList.Add(new ValueInfo((int)EnumValue.HighTH3, 0, -999999900, 999999900, convertPer: CONVERT_10US_MM));
            _valueInfoList.Add(new ValueInfo((int)EnumValue.LowTH0, 0, -999999900, 999999900, convertPer: CONVERT_10US_MM));
            _valueInfoList.Add(new ValueInfo((int)EnumValue.LowTH1, 0, -999999900, 999999900, convertPer: CONVERT_10US_MM));
            _valueInfoList.Add(new ValueInfo((int)EnumValue.LowTH2, 0, -999999900, 999999900, convertPer: CONVERT_10US_MM));
            _valueInfoList.Add(new ValueInfo((int)EnumValue.LowTH3, 0, -999999900, 999999900, convertPer: CONVERT_10US_MM));
            // Calculation defaults to Off and spans Off to A_B.
            _valueInfoList.Add(new ValueInfo((int)EnumValue.Calculation, (int)AmpSettingCalculation.EnumCalculation.Off, (int)AmpSettingCalculation.EnumCalculation.Off, (int)AmpSettingCalculation.EnumCalculation.A_B, EnumItemType.Select));
            _valueInfoList.Add(new ValueInfo((int)EnumValue.Thickness, 0, -999999900, 999999900, convertPer: CONVERT_10US_MM));
            // The analog output item accepts 0 to 4 with default 0.
            _valueInfoList.Add(new ValueInfo((int)EnumValue.Analog, 0, 0, 4, EnumItemType.Select));
            // AverageRate defaults to 4 within 0 to 12.
            _valueInfoList.Add(new ValueInfo((int)EnumValue.AverageRate, 4, 0, 12, EnumItemType.Select));
            _valueInfoList.Add(new ValueInfo((int)EnumValue.ZeroDisplay0, 0, -999999900, 999999900, convertPer: CONVERT_10US_MM));
            _valueInfoList.Add(new ValueInfo((int)EnumValue.ZeroDisplay1, 0, -999999900, 999999900, convertPer: CONVERT_10US_MM));
            _valueInfoList.Add(new ValueInfo((int)EnumValue.ZeroDisplay2, 0, -999999900, 999999900, convertPer: CONVERT_10US_MM));
            _valueInfoList.Add(new ValueInfo((int)EnumValue.ZeroDisplay3, 0, -999999900, 999999900, convertPer: CONVERT_10US_MM));
            // The four scaling flags default to Off and span Off to On, just like the other Off/On
            // items.
            _valueInfoList.Add(new ValueInfo((int)EnumValue.Scaling0, (int)SettingOffOn.EnumOffOn.Off, (int)SettingOffOn.EnumOffOn.Off, (int)SettingOffOn.EnumOffOn.On, EnumItemType.Select));
            _valueInfoList.Add(new ValueInfo((int)EnumValue.Scaling1, (int)SettingOffOn.EnumOffOn.Off, (int)SettingOffOn.EnumOffOn.Off, (int)SettingOffOn.EnumOffOn.On, EnumItemType.Select));
            _valueInfoList.Add(new ValueInfo((int)EnumValue.Scaling2, (int)SettingOffOn.EnumOffOn.Off, (int)SettingOffOn.EnumOffOn.Off, (int)SettingOffOn.EnumOffOn.On, EnumItemType.Select));
            _valueInfoList.Add(new ValueInfo((int)EnumValue.Scaling3, (int)SettingOffOn.EnumOffOn.Off, (int)SettingOffOn.EnumOffOn.Off, (int)SettingOffOn.EnumOffOn.On, EnumItemType.Select));
            _valueInfoList.Add(new ValueInfo((int)EnumValue.ScalingHigh0, 0, -999999900, 999999900, convertPer: CONVERT_10US_MM));
            _valueInfoList.Add(new ValueInfo((int)EnumValue.ScalingHigh1, 0, -999999900, 999999900, convertPer: CONVERT_10US_MM));
            _valueInfoList.Add(new ValueInfo((int)EnumValue.ScalingHigh2, 0, -999999900, 999999900, convertPer: CONVERT_10US_MM));
            _valueInfoList.Add(new ValueInfo((int)EnumValue.ScalingHigh3, 0, -999999900, 999999900, convertPer: CONVERT_10US_MM));
            _valueInfoList.Add(new ValueInfo((int)EnumValue.ScalingLow0, 0, -999999900, 999999900, convertPer: CONVERT_10US_MM));
            _valueInfoList.Add(new ValueInfo((int)EnumValue.ScalingLow1, 0, -999999900, 999999900, convertPer: CONVERT_10US_MM));
            _valueInfoList.Add(new ValueInfo((int)EnumValue.ScalingLow2, 0, -999999900, 999999900, convertPer: CONVERT_10US_MM));
            _valueInfoList.Add(new ValueInfo((int)EnumValue.ScalingLow3, 0, -999999900, 999999900, convertPer: CONVERT_10US_MM));
            _valueInfoList.Add(new ValueInfo((int)EnumValue.ScalingMeasurement, (int)SettingOffOn.EnumOffOn.Off, (int)SettingOffOn.EnumOffOn.Off, (int)SettingOffOn.EnumOffOn.On, EnumItemType.Select));
            _valueInfoList.Add(new ValueInfo((int)EnumValue.ScalingDisplayBefore1, 0, -999999900, 999999900, convertPer: CONVERT_10US_MM));
            _valueInfoList.Add(new ValueInfo((int)EnumValue.ScalingDisplayAfter1, 0, -999999900, 999999900, convertPer: CONVERT_10US_MM));
            _valueInfoList.Add(new ValueInfo((int)EnumValue.ScalingDisplayBefore2, 0, -999999900, 999999900, convertPer: CONVERT_10US_MM));
            _valueInfoList.Add(new ValueInfo((int)EnumValue.ScalingDisplayAfter2, 0, -999999900, 999999900, convertPer: CONVERT_10US_MM));
            // Detection defaults to Max and spans Max to Far.
            _valueInfoList.Add(new ValueInfo((int)EnumValue.Detection, (int)AmpSettingDetection.EnumDetection.Max, (int)AmpSettingDetection.EnumDetection.Max, (int)AmpSettingDetection.EnumDetection.Far, EnumItemType.Select));
            _valueInfoList.Add(new ValueInfo((int)EnumValue.MeasDirection, (int)AmpSettingDirection.EnumDirection.Normal, (int)AmpSettingDirection.EnumDirection.Normal, (int)AmpSettingDirection.EnumDirection.Reverse, EnumItemType.Select));
            _valueInfoList.Add(new ValueInfo((int)EnumValue.Difference, (int)SettingOffOn.EnumOffOn.Off, (int)SettingOffOn.EnumOffOn.Off, (int)SettingOffOn.EnumOffOn.On, EnumItemType.Select));
            // DifferenceCalculation is a plain numeric item with no item type argument, defaulting
            // to 1 within 1 to 8000.
            _valueInfoList.Add(new ValueInfo((int)EnumValue.DifferenceCalculation, 1, 1, 8000));
            _valueInfoList.Add(new ValueInfo((int)EnumValue.OutputLogic, (int)AmpSettingOutputLogic.EnumOutputLogic.N_O, (int)AmpSettingOutputLogic.EnumOutputLogic.N_O, (int)AmpSettingOutputLogic.EnumOutputLogic.N_C, EnumItemType.Select));
            // The Hold upper bound is the literal 6, not an enum member, unlike the lower bound
            // and the default.
            _valueInfoList.Add(new ValueInfo((int)EnumValue.Hold, (int)AmpSettingHold.EnumHold.Off, (int)AmpSettingHold.EnumHold.Off, 6, EnumItemType.Select));
            _valueInfoList.Add(new ValueInfo((int)EnumValue.TriggerLevel, 0, -999999900, 999999900, convertPer: CONVERT_10US_MM));
            _valueInfoList.Add(new ValueInfo((int)EnumValue.TimerMode, (int)AmpSettingTimerMode.EnumTimerMode.Off, (int)AmpSettingTimerMode.EnumTimerMode.Off, (int)AmpSettingTimerMode.EnumTimerMode.OneShot, EnumItemType.Select));
            // TimerTime is numeric, defaulting to 1 within 1 to 9999.
            _valueInfoList.Add(new ValueInfo((int)EnumValue.TimerTime, 1, 1, 9999));
            // Hysteresis cannot be negative: its range starts at 0.
            _valueInfoList.Add(new ValueInfo((int)EnumValue.Hysteresis, 0, 0, 999999900, convertPer: CONVERT_10US_MM));
            // InputSelect defaults to ExternalInput, the upper end of its Button-to-ExternalInput
            // range. With that default the TIMING commands stay disabled.
            _valueInfoList.Add(new ValueInfo((int)EnumValue.InputSelect, (int)AmpSettingInputSelect.EnumInputSelect.ExternalInput, (int)AmpSettingInputSelect.EnumInputSelect.Button, (int)AmpSettingInputSelect.EnumInputSelect.ExternalInput, EnumItemType.Select));
            _valueInfoList.Add(new ValueInfo((int)EnumValue.ExternalInput, (int)AmpSettingExternalInput.EnumExternalInput.Timing, (int)AmpSettingExternalInput.EnumExternalInput.Timing, (int)AmpSettingExternalInput.EnumExternalInput.Bank, EnumItemType.Select));
            _valueInfoList.Add(new ValueInfo((int)EnumValue.ZeroMemory, (int)SettingOffOn.EnumOffOn.Off, (int)SettingOffOn.EnumOffOn.Off, (int)SettingOffOn.EnumOffOn.On, EnumItemType.Select));
            _valueInfoList.Add(new ValueInfo((int)EnumValue.Synchronization, (int)AmpSettingSynchronization.EnumTiming.Off, (int)AmpSettingSynchronization.EnumTiming.Off, (int)AmpSettingSynchronization.EnumTiming.External, EnumItemType.Select));
            _valueInfoList.Add(new ValueInfo((int)EnumValue.KeepFunction, (int)SettingOffOn.EnumOffOn.Off, (int)SettingOffOn.EnumOffOn.Off, (int)SettingOffOn.EnumOffOn.On, EnumItemType.Select));
            // KeepCount is numeric, from 0 to 1000 with default 0.
            _valueInfoList.Add(new ValueInfo((int)EnumValue.KeepCount, 0, 0, 1000));
            // Each initial-output level defaults to the top of its own range: 5 of 0–5, 11 of
            // 0–11, 6 of 0–6, and 17 of 0–17 for the 4–20 mA item.
            _valueInfoList.Add(new ValueInfo((int)EnumValue.AnalogInitialOutput_1_5, 5, 0, 5, EnumItemType.Select));
            _valueInfoList.Add(new ValueInfo((int)EnumValue.AnalogInitialOutput_5_5, 11, 0, 11, EnumItemType.Select));
            _valueInfoList.Add(new ValueInfo((int)EnumValue.AnalogInitialOutput_0_5, 6, 0, 6, EnumItemType.Select));
            _valueInfoList.Add(new ValueInfo((int)EnumValue.AnalogInitialOutput_4_20, 17, 0, 17, EnumItemType.Select));
            _valueInfoList.Add(new ValueInfo((int)EnumValue.DisplayReverse, (int)SettingOffOn.EnumOffOn.Off, (int)SettingOffOn.EnumOffOn.Off, (int)SettingOffOn.EnumOffOn.On, EnumItemType.Select));
            _valueInfoList.Add(new ValueInfo((int)EnumValue.DisplayOnOff, (int)AmpSettingDispBrightness.EnumBrightness.Normal, (int)AmpSettingDispBrightness.EnumBrightness.Normal, (int)AmpSettingDispBrightness.EnumBrightness.Off, EnumItemType.Select));
            // Digits is a shared item from 0 to 3 with default 0, used by both the normal and the
            // large-head digit selections.
            _valueInfoList.Add(new ValueInfo((int)EnumValue.Digits, 0, 0, 3, EnumItemType.Select));
            _valueInfoList.Add(new ValueInfo((int)EnumValue.HeadDisplay, (int)AmpSettingHeadDisplay.EnumHeadDisplay.On, (int)AmpSettingHeadDisplay.EnumHeadDisplay.On, (int)AmpSettingHeadDisplay.EnumHeadDisplay.Off, EnumItemType.Select));
            _valueInfoList.Add(new ValueInfo((int)EnumValue.StartDisplay, (int)AmpSettingStartDisplay.EnumStartDisplay.Normal, (int)AmpSettingStartDisplay.EnumStartDisplay.Normal, (int)AmpSettingStartDisplay.EnumStartDisplay.Zoom, EnumItemType.Select));
            _valueInfoList.Add(new ValueInfo((int)EnumValue.KeyLock, (int)SettingOffOn.EnumOffOn.Off, (int)SettingOffOn.EnumOffOn.Off, (int)SettingOffOn.EnumOffOn.On, EnumItemType.Select));
            // CurrentBank spans 0 to 3, matching the four bank entries read and written in
            // setDataExecute and updateData.
            _valueInfoList.Add(new ValueInfo((int)EnumValue.CurrentBank, 0, 0, 3, EnumItemType.Select));
            // The language item defaults to None, the value that CanSendSetting rejects.
            _valueInfoList.Add(new ValueInfo((int)EnumValue.Language, (int)AmpSettingLanguage.EnumLanguage.None, (int)AmpSettingLanguage.EnumLanguage.None, (int)AmpSettingLanguage.EnumLanguage.Korea, EnumItemType.Select));
            // SettingIntersection is non-negative and uses the same conversion as the thresholds.
            // ThreshTeach sends its displayed Value.
            _valueInfoList.Add(new ValueInfo((int)EnumValue.SettingIntersection, 0, 0, 999999900, convertPer: CONVERT_10US_MM));
            // 固定表示項目
            _valueInfoList.Add(new ValueInfo((int)EnumValue.HeadVersion, 0, 0, 0, EnumItemType.Other, inhibitInput: true, showOnly: true));
            // The version and serial items are display-only: zero range, input inhibited, and
            // shown only. They are added last, after SettingIntersection.
            _valueInfoList.Add(new ValueInfo((int)EnumValue.AmpVersion, 0, 0, 0, EnumItemType.Other, inhibitInput: true, showOnly: true));
            _valueInfoList.Add(new ValueInfo((int)EnumValue.HeadSerialNo, 0, 0, 0, EnumItemType.Other, inhibitInput: true, showOnly: true));
            _valueInfoList.Add(new ValueInfo((int)EnumValue.AmpSerialNo, 0, 0, 0, EnumItemType.Other, inhibitInput: true, showOnly: true));
        }

        /// <summary>
        /// 値情報リストに名前をセットする
        /// </summary>
        protected override void setNameToInfoList()
        {
            // id is reused for items that need both a name and an InitValueName; items without a
            // selection only get a name.
            int id = 0;
            // Index 0 is SamplingRate because it was the first item added in initInfoList.
            _valueInfoList[id].Name = Properties.Resources.SettingAmp_SamplingRate;
            // InitValueName is the display text of the item's current default, taken from the
            // enum's GetName. Here that is the name of sampling rate 3.
            _valueInfoList[id].InitValueName = View.Common.Enums.SamplingRate.GetName((SamplingRate.EnumSamplingRate)_valueInfoList[id].InitValue);

            // Threshold items get names only; their defaults are numbers, so no InitValueName is
            // set.
            _valueInfoList[(int)EnumValue.HighTH0].Name = Properties.Resources.SettingAmp_HighTH_0;
            _valueInfoList[(int)EnumValue.HighTH1].Name = Properties.Resources.SettingAmp_HighTH_1;
            _valueInfoList[(int)EnumValue.HighTH2].Name = Properties.Resources.SettingAmp_HighTH_2;
            _valueInfoList[(int)EnumValue.HighTH3].Name = Properties.Resources.SettingAmp_HighTH_3;
            _valueInfoList[(int)EnumValue.LowTH0].Name = Properties.Resources.SettingAmp_LowTH_0;
            _valueInfoList[(int)EnumValue.LowTH1].Name = Properties.Resources.SettingAmp_LowTH_1;
            _valueInfoList[(int)EnumValue.LowTH2].Name = Properties.Resources.SettingAmp_LowTH_2;
            _valueInfoList[(int)EnumValue.LowTH3].Name = Properties.Resources.SettingAmp_LowTH_3;

            // Calculation's default text is the name of Off.
            id = (int)EnumValue.Calculation;
            _valueInfoList[id].Name = Properties.Resources.SettingAmp_Calculation;
            _valueInfoList[id].InitValueName = View.Common.Enums.AmpSettingCalculation.GetName((AmpSettingCalculation.EnumCalculation)_valueInfoList[id].InitValue);

            // Thickness is numeric and only needs a name.
            _valueInfoList[(int)EnumValue.Thickness].Name = Properties.Resources.SettingAmp_Thick;

            // The analog output's default text is the name of its default member, 0.
            id = (int)EnumValue.Analog;
            _valueInfoList[id].Name = Properties.Resources.SettingAmp_Output;
            _valueInfoList[id].InitValueName = View.Common.Enums.AmpSettingAnalogOutput.GetName((AmpSettingAnalogOutput.EnumAnalogOutput)_valueInfoList[id].InitValue);

            id = (int)EnumValue.AverageRate;
            _valueInfoList[id].Name = Properties.Resources.SettingAmp_AverageRate;
            _valueInfoList[id].InitValueName = View.Common.Enums.AverageRate.GetName((AverageRate.EnumAverageRate)_valueInfoList[id].InitValue);

            _valueInfoList[(int)EnumValue.ZeroDisplay0].Name = Properties.Resources.SettingAmp_ZeroDisplay_0;
            _valueInfoList[(int)EnumValue.ZeroDisplay1].Name = Properties.Resources.SettingAmp_ZeroDisplay_1;
            _valueInfoList[(int)EnumValue.ZeroDisplay2].Name = Properties.Resources.SettingAmp_ZeroDisplay_2;
            _valueInfoList[(int)EnumValue.ZeroDisplay3].Name = Properties.Resources.SettingAmp_ZeroDisplay_3;

            // Each scaling bank gets its own name resource and the Off/On text of its default,
            // Off.
            id = (int)EnumValue.Scaling0;
            _valueInfoList[id].Name = Properties.Resources.SettingAmp_Scalilng_0;
            _valueInfoList[id].InitValueName = View.Common.Enums.SettingOffOn.GetName((SettingOffOn.EnumOffOn)_valueInfoList[id].InitValue);

            id = (int)EnumValue.Scaling1;
            _valueInfoList[id].Name = Properties.Resources.SettingAmp_Scalilng_1;
            _valueInfoList[id].InitValueName = View.Common.Enums.SettingOffOn.GetName((SettingOffOn.EnumOffOn)_valueInfoList[id].InitValue);

            id = (int)EnumValue.Scaling2;
            _valueInfoList[id].Name = Properties.Resources.SettingAmp_Scalilng_2;
            _valueInfoList[id].InitValueName = View.Common.Enums.SettingOffOn.GetName((SettingOffOn.EnumOffOn)_valueInfoList[id].InitValue);

            id = (int)EnumValue.Scaling3;
            _valueInfoList[id].Name = Properties.Resources.SettingAmp_Scalilng_3;
            _valueInfoList[id].InitValueName = View.Common.Enums.SettingOffOn.GetName((SettingOffOn.EnumOffOn)_valueInfoList[id].InitValue);

            _valueInfoList[(int)EnumValue.ScalingHigh0].Name = Properties.Resources.SettingAmp_ScalingHigh_0;
            _valueInfoList[(int)EnumValue.ScalingHigh1].Name = Properties.Resources.SettingAmp_ScalingHigh_1;
            _valueInfoList[(int)EnumValue.ScalingHigh2].Name = Properties.Resources.SettingAmp_ScalingHigh_2;
            _valueInfoList[(int)EnumValue.ScalingHigh3].Name = Properties.Resources.SettingAmp_ScalingHigh_3;
            _valueInfoList[(int)EnumValue.ScalingLow0].Name = Properties.Resources.SettingAmp_ScalingLow_0;
            _valueInfoList[(int)EnumValue.ScalingLow1].Name = Properties.Resources.SettingAmp_ScalingLow_1;
            _valueInfoList[(int)EnumValue.ScalingLow2].Name = Properties.Resources.SettingAmp_ScalingLow_2;
            _valueInfoList[(int)EnumValue.ScalingLow3].Name = Properties.Resources.SettingAmp_ScalingLow_3;

            // The measurement scaling flag follows the same Off/On pattern.
            id = (int)EnumValue.ScalingMeasurement;
            _valueInfoList[id].Name = Properties.Resources.SettingAmp_MeasScaling;
            _valueInfoList[id].InitValueName = View.Common.Enums.SettingOffOn.GetName((SettingOffOn.EnumOffOn)_valueInfoList[id].InitValue);

            _valueInfoList[(int)EnumValue.ScalingDisplayBefore1].Name = Properties.Resources.SettingAmp_Scale1Before;
            _valueInfoList[(int)EnumValue.ScalingDisplayAfter1].Name = Properties.Resources.SettingAmp_Scale1After;

            _valueInfoList[(int)EnumValue.ScalingDisplayBefore2].Name = Properties.Resources.SettingAmp_Scale2Before;
            _valueInfoList[(int)EnumValue.ScalingDisplayAfter2].Name = Properties.Resources.SettingAmp_Scale2After;

            // Detection's default text is the name of Max.
            id = (int)EnumValue.Detection;
            _valueInfoList[id].Name = Properties.Resources.SettingAmp_Detection;
            _valueInfoList[id].InitValueName = View.Common.Enums.AmpSettingDetection.GetName((AmpSettingDetection.EnumDetection)_valueInfoList[id].InitValue);

            id = (int)EnumValue.MeasDirection;
            _valueInfoList[id].Name = Properties.Resources.SettingAmp_MeasDirection;
            _valueInfoList[id].InitValueName = View.Common.Enums.AmpSettingDirection.GetName((AmpSettingDirection.EnumDirection)_valueInfoList[id].InitValue);

            id = (int)EnumValue.Difference;
            _valueInfoList[id].Name = Properties.Resources.SettingAmp_DiffCalculation;
            _valueInfoList[id].InitValueName = View.Common.Enums.SettingOffOn.GetName((SettingOffOn.EnumOffOn)_valueInfoList[id].InitValue);

            // DifferenceCalculation is numeric, so only its name is set.
            _valueInfoList[(int)EnumValue.DifferenceCalculation].Name = Properties.Resources.SettingAmp_Cycle;

            id = (int)EnumValue.OutputLogic;
            _valueInfoList[id].Name = Properties.Resources.SettingAmp_OutputLogic;
            _valueInfoList[id].InitValueName = View.Common.Enums.AmpSettingOutputLogic.GetName((AmpSettingOutputLogic.EnumOutputLogic)_valueInfoList[id].InitValue);

            id = (int)EnumValue.Hold;
            _valueInfoList[id].Name = Properties.Resources.SettingAmp_HoldFunction;
            _valueInfoList[id].InitValueName = View.Common.Enums.AmpSettingHold.GetName((AmpSettingHold.EnumHold)_valueInfoList[id].InitValue);

            // TriggerLevel is numeric, so only its name is set.
            _valueInfoList[(int)EnumValue.TriggerLevel].Name = Properties.Resources.SettingAmp_TriggerLevel;

            id = (int)EnumValue.TimerMode;
            _valueInfoList[id].Name = Properties.Resources.SettingAmp_TimerMode;
            _valueInfoList[id].InitValueName = View.Common.Enums.AmpSettingTimerMode.GetName((AmpSettingTimerMode.EnumTimerMode)_valueInfoList[id].InitValue);

            _valueInfoList[(int)EnumValue.TimerTime].Name = Properties.Resources.SettingAmp_TimerTime;
            _valueInfoList[(int)EnumValue.Hysteresis].Name = Properties.Resources.SettingAmp_Hysteresis;

            // InputSelect's default text is the name of ExternalInput, its default.
            id = (int)EnumValue.InputSelect;
            _valueInfoList[id].Name = Properties.Resources.SettingAmp_InputSelect;
            _valueInfoList[id].InitValueName = View.Common.Enums.AmpSettingInputSelect.GetName((AmpSettingInputSelect.EnumInputSelect)_valueInfoList[id].InitValue);

            id = (int)EnumValue.ExternalInput;
            _valueInfoList[id].Name = Properties.Resources.SettingAmp_ExternalInput;
            _valueInfoList[id].InitValueName = View.Common.Enums.AmpSettingExternalInput.GetName((AmpSettingExternalInput.EnumExternalInput)_valueInfoList[id].InitValue);

            id = (int)EnumValue.ZeroMemory;
            _valueInfoList[id].Name = Properties.Resources.SettingAmp_ZeroMemory;
            _valueInfoList[id].InitValueName = View.Common.Enums.SettingOffOn.GetName((SettingOffOn.EnumOffOn)_valueInfoList[id].InitValue);

            id = (int)EnumValue.Synchronization;
            _valueInfoList[id].Name = Properties.Resources.SettingAmp_Synchronization;
            _valueInfoList[id].InitValueName = View.Common.Enums.AmpSettingSynchronization.GetName((AmpSettingSynchronization.EnumTiming)_valueInfoList[id].InitValue);

            id = (int)EnumValue.KeepFunction;
            _valueInfoList[id].Name = Properties.Resources.SettingAmp_KeepFunction;
            _valueInfoList[id].InitValueName = View.Common.Enums.SettingOffOn.GetName((SettingOffOn.EnumOffOn)_valueInfoList[id].InitValue);

            _valueInfoList[(int)EnumValue.KeepCount].Name = Properties.Resources.SettingAmp_KeepCount;

            // The four initial-output items each name their default through their own enum type.
            id = (int)EnumValue.AnalogInitialOutput_1_5;
            _valueInfoList[id].Name = Properties.Resources.SettingAmp_InitialOuput_1_5;
            _valueInfoList[id].InitValueName = View.Common.Enums.AmpSettingInitialOutput_1_5.GetName((AmpSettingInitialOutput_1_5.EnumInitialOutput_1_5)_valueInfoList[id].InitValue);

            id = (int)EnumValue.AnalogInitialOutput_5_5;
            _valueInfoList[id].Name = Properties.Resources.SettingAmp_InitialOuput_5_5;
            _valueInfoList[id].InitValueName = View.Common.Enums.AmpSettingInitialOutput_5_5.GetName((AmpSettingInitialOutput_5_5.EnumInitialOutput_5_5)_valueInfoList[id].InitValue);

            id = (int)EnumValue.AnalogInitialOutput_0_5;
            _valueInfoList[id].Name = Properties.Resources.SettingAmp_InitialOuput_0_5;
            _valueInfoList[id].InitValueName = View.Common.Enums.AmpSettingInitialOutput_0_5.GetName((AmpSettingInitialOutput_0_5.EnumInitialOutput_0_5)_valueInfoList[id].InitValue);

            id = (int)EnumValue.AnalogInitialOutput_4_20;
            _valueInfoList[id].Name = Properties.Resources.SettingAmp_InitialOuput_MA;
            _valueInfoList[id].InitValueName = View.Common.Enums.AmpSettingInitialOutput_MA.GetName((AmpSettingInitialOutput_MA.EnumInitialOutput_MA)_valueInfoList[id].InitValue);

            id = (int)EnumValue.DisplayReverse;
            _valueInfoList[id].Name = Properties.Resources.SettingAmp_DisplayReverse;
            _valueInfoList[id].InitValueName = View.Common.Enums.SettingOffOn.GetName((SettingOffOn.EnumOffOn)_valueInfoList[id].InitValue);

            id = (int)EnumValue.DisplayOnOff;
            _valueInfoList[id].Name = Properties.Resources.SettingAmp_DisplayOnOff;
            _valueInfoList[id].InitValueName = View.Common.Enums.AmpSettingDispBrightness.GetName((AmpSettingDispBrightness.EnumBrightness)_valueInfoList[id].InitValue);

            // Digits takes its default text from the normal digit enum, even though large heads
            // select from a different enum.
            id = (int)EnumValue.Digits;
            _valueInfoList[id].Name = Properties.Resources.SettingAmp_DisplayDigits;
            _valueInfoList[id].InitValueName = View.Common.Enums.AmpSettingDisplayDigit.GetName((AmpSettingDisplayDigit.EnumDisplayDigit)_valueInfoList[id].InitValue);

            id = (int)EnumValue.HeadDisplay;
            _valueInfoList[id].Name = Properties.Resources.SettingAmp_HeadDisplay;
            _valueInfoList[id].InitValueName = View.Common.Enums.AmpSettingHeadDisplay.GetName((AmpSettingHeadDisplay.EnumHeadDisplay)_valueInfoList[id].InitValue);

            id = (int)EnumValue.StartDisplay;
            _valueInfoList[id].Name = Properties.Resources.SettingAmp_StartDisplay;
            _valueInfoList[id].InitValueName = View.Common.Enums.AmpSettingStartDisplay.GetName((AmpSettingStartDisplay.EnumStartDisplay)_valueInfoList[id].InitValue);

            id = (int)EnumValue.KeyLock;
            _valueInfoList[id].Name = Properties.Resources.SettingAmp_KeyLock;
            _valueInfoList[id].InitValueName = View.Common.Enums.SettingOffOn.GetName((SettingOffOn.EnumOffOn)_valueInfoList[id].InitValue);

            // CurrentBank takes its default text from a DisplayBank built from the default bank
            // value, not from an enum.
            id = (int)EnumValue.CurrentBank;
            _valueInfoList[id].Name = Properties.Resources.SettingAmp_CurrentBank;
            // The temporary DisplayBank is used only for its DisplyName text; it is not added to
            // BankList.
            var bank = new DisplayBank(_valueInfoList[id].InitValue);
            _valueInfoList[id].InitValueName = bank.DisplyName;

            // Language's default text is the name of None, the value that blocks sending.
            id = (int)EnumValue.Language;
            _valueInfoList[id].Name = Properties.Resources.SettingAmp_Language;
            _valueInfoList[id].InitValueName = View.Common.Enums.AmpSettingLanguage.GetName((AmpSettingLanguage.EnumLanguage)_valueInfoList[id].InitValue);

            _valueInfoList[(int)EnumValue.SettingIntersection].Name = Properties.Resources.SettingAmp_Intersection;

            // The four fixed items receive names only, because they have no selectable default.
            _valueInfoList[(int)EnumValue.HeadVersion].Name = Properties.Resources.SettingAmp_HeadVersion;
            _valueInfoList[(int)EnumValue.AmpVersion].Name = Properties.Resources.SettingAmp_AmpVersion;
            _valueInfoList[(int)EnumValue.HeadSerialNo].Name = Properties.Resources.SettingAmp_HeadSerialNo;
            _valueInfoList[(int)EnumValue.AmpSerialNo].Name = Properties.Resources.SettingAmp_AmpSerialNo;
        }

        /// <summary>アンプ初期化処理</summary>
        private void execCommand_Initialize()
        {
            // Each command handler builds an event argument carrying AmpID as the channel and
            // passes it to OnSettingCommandExecuted; this class sends no command itself.
            ExecSettingCommandEventArg e = new ExecSettingCommandEventArg
            {
                Channel = this.AmpID,
                CommandType = EnumSettingCommand.Initialize,
            };
            // Initialize carries no ParamL, so the argument's default is used.
            OnSettingCommandExecuted(e);
        }

        /// <summary>アンプ初期化処理実行可否</summary>
        private bool canExec_Initialize()
        {
            // Always enabled, whatever the AmpStatus.
            return true;
        }

        /// <summary>ゼロリセットCLR ON処理</summary>
        private void execCommand_ZeroResetOn()
        {
            // Zero-reset ON and OFF differ only in ParamL: 1 for ON, 0 for OFF.
            ExecSettingCommandEventArg e = new ExecSettingCommandEventArg
            {
                Channel = this.AmpID,
                CommandType = EnumSettingCommand.ZeroReset,
                ParamL = 1,
            };
            OnSettingCommandExecuted(e);
        }

        /// <summary>ゼロリセットCLR ON実行可否</summary>
        private bool canExec_ZeroResetOn()
        {
            return true;
        }

        /// <summary>ゼロリセットCLR OFF処理</summary>
        private void execCommand_ZeroResetOff()
        {
            // Zero-reset OFF uses the same command type with ParamL 0.
            ExecSettingCommandEventArg e = new ExecSettingCommandEventArg
            {
                Channel = this.AmpID,
                CommandType = EnumSettingCommand.ZeroReset,
                ParamL = 0,
            };
            OnSettingCommandExecuted(e);
        }

        /// <summary>ゼロリセットCLR OFF実行可否</summary>
        private bool canExec_ZeroResetOff()
        {
            return true;
        }

        /// <summary>LD ON処理</summary>
        private void execCommand_LDOn()
        {
            // LD ON sends ParamL 0 and LD OFF sends ParamL 1, the opposite of the ZeroReset,
            // Timing, FindMe and Reset pairs. Any change here must stay consistent with the code
            // that handles LDOnOff.
            ExecSettingCommandEventArg e = new ExecSettingCommandEventArg
            {
                Channel = this.AmpID,
                CommandType = EnumSettingCommand.LDOnOff,
                ParamL = 0,
            };
            OnSettingCommandExecuted(e);
        }

        /// <summary>LD ON実行可能か</summary>
        private bool canExec_LDOn()
        {
            // Enabled while LaserOn is false. With the default AmpStatus from the constructor
            // LaserOn is false, so LD ON starts enabled.
            return !_ampStatus.LaserOn;
        }

        /// <summary>LD OFF処理</summary>
        private void execCommand_LDOff()
        {
            // LD OFF sends ParamL 1.
            ExecSettingCommandEventArg e = new ExecSettingCommandEventArg
            {
                Channel = this.AmpID,
                CommandType = EnumSettingCommand.LDOnOff,
                ParamL = 1,
            };
            OnSettingCommandExecuted(e);
        }

        /// <summary>LD OFF実行可能か</summary>
        private bool canExec_LDOff()
        {
            // Enabled only while LaserOn is true. After SetAmpStatus(0), LaserOn is true, so LD
            // OFF becomes enabled and LD ON disabled.
            return _ampStatus.LaserOn;
        }

        /// <summary>TIMING ON処理</summary>
        private void execCommand_TimingOn()
        {
            // TIMING ON sends ParamL 1.
            ExecSettingCommandEventArg e = new ExecSettingCommandEventArg
            {
                Channel = this.AmpID,
                CommandType = EnumSettingCommand.TimingOnOff,
                ParamL = 1,
            };
            OnSettingCommandExecuted(e);
        }

        /// <summary>TIMING ON実行可能か</summary>
        private bool canExec_TimingOn()
        {
            // Both conditions are required. For example, with TimingOn false, Hold set to Peak and
            // input set to Button, the command is enabled; with input set to ExternalInput, it is
            // not.
            return !_ampStatus.TimingOn && canExec_TimingOnOff();
        }

        /// <summary>TIMING OFF処理</summary>
        private void execCommand_TimingOff()
        {
            // TIMING OFF sends ParamL 0.
            ExecSettingCommandEventArg e = new ExecSettingCommandEventArg
            {
                Channel = this.AmpID,
                CommandType = EnumSettingCommand.TimingOnOff,
                ParamL = 0,
            };
            OnSettingCommandExecuted(e);
        }

        /// <summary>TIMING OFF実行可能か</summary>
        private bool canExec_TimingOff()
        {
            // The mirror image of TIMING ON: the timing bit must be set, and the hold/input
            // combination must still be accepted.
            return _ampStatus.TimingOn && canExec_TimingOnOff();
        }

        /// <summary>FindMe ON処理</summary>
        private void execCommand_FindMeOn()
        {
            // FindMe ON sends ParamL 1.
            ExecSettingCommandEventArg e = new ExecSettingCommandEventArg
            {
                Channel = this.AmpID,
                CommandType = EnumSettingCommand.FindMeOnOff,
                ParamL = 1,
            };
            OnSettingCommandExecuted(e);
        }

        /// <summary>FindMe ON実行可能か</summary>
        private bool canExec_FindMeOn()
        {
            // Needs the FindMe bit clear and a head display other than Off.
            return !_ampStatus.FindMeOn && !(SelectHeadDisplay == AmpSettingHeadDisplay.EnumHeadDisplay.Off);
        }

        /// <summary>FindMe OFF処理</summary>
        private void execCommand_FindMeOff()
        {
            // FindMe OFF sends ParamL 0.
            ExecSettingCommandEventArg e = new ExecSettingCommandEventArg
            {
                Channel = this.AmpID,
                CommandType = EnumSettingCommand.FindMeOnOff,
                ParamL = 0,
            };
            OnSettingCommandExecuted(e);
        }

        /// <summary>FindMe OFF実行可能か</summary>
        private bool canExec_FindMeOff()
        {
            // Needs the FindMe bit set. With the head display Off, neither FindMe command can run,
            // whatever the status.
            return _ampStatus.FindMeOn && !(SelectHeadDisplay == AmpSettingHeadDisplay.EnumHeadDisplay.Off);
        }

        /// <summary>TIMING ON/OFF実行可能か</summary>
        private bool canExec_TimingOnOff()
        {
            // Shared by both TIMING checks. Any hold mode outside the four listed, such as Off,
            // AutoPeak or AutoBottom, leaves ret at false.
            var ret = false;
            // The switch reads SelectHold and SelectInput as they are now, so a change to either
            // only shows up when the command's can-execute is queried again.
            switch (SelectHold)
            {
                case AmpSettingHold.EnumHold.Sample:
                case AmpSettingHold.EnumHold.Peak:
                case AmpSettingHold.EnumHold.Bottom:
                case AmpSettingHold.EnumHold.PeaktoPeak:
                    // For the four manual hold modes, TIMING is allowed only when input switching
                    // is set to Button.
                    ret = SelectInput == AmpSettingInputSelect.EnumInputSelect.Button;
                    break;
            }
            return ret;
        }

        /// <summary>CYCLE SAMPLE実行処理</summary>
        private void execCommand_CycleTeach()
        {
            // Cycle teaching sends no parameters beyond the channel.
            ExecSettingCommandEventArg e = new ExecSettingCommandEventArg
            {
                Channel = this.AmpID,
                CommandType = EnumSettingCommand.CycleTeaching,
            };
            OnSettingCommandExecuted(e);
        }

        /// <summary>CYCLE SAMPLE実行可能か</summary>
        private bool canExec_CycleTeach()
        {
            // Enabled only while the laser is reported on.
            return _ampStatus.LaserOn;
        }

        /// <summary>THRESH実行処理</summary>
        private void execCommand_ThreshTeach()
        {
            // Threshold teaching sends the displayed SettingIntersection from Value, not the raw
            // item value, so the receiver gets the converted form.
            ExecSettingCommandEventArg e = new ExecSettingCommandEventArg
            {
                Channel = this.AmpID,
                CommandType = EnumSettingCommand.ThreshTeaching,
                ParamD = Value[(int)EnumValue.SettingIntersection],
            };
            OnSettingCommandExecuted(e);
        }

        /// <summary>THRESH実行可能か</summary>
        private bool canExec_TthreshTeach()
        {
            // Enabled only while the laser is reported on, like cycle teaching.
            return _ampStatus.LaserOn;
        }

        /// <summary>RESET ON処理</summary>
        private void execCommand_ResetOn()
        {
            // RESET ON sends ParamL 1.
            ExecSettingCommandEventArg e = new ExecSettingCommandEventArg
            {
                Channel = this.AmpID,
                CommandType = EnumSettingCommand.Reset,
                ParamL = 1,
            };
            OnSettingCommandExecuted(e);
        }

        /// <summary>RESET ON実行可能か</summary>
        private bool canExec_ResetOn()
        {
            // Always enabled.
            return true;
        }

        /// <summary>RESET OFF処理</summary>
        private void execCommand_ResetOff()
        {
            // RESET OFF sends ParamL 0.
            ExecSettingCommandEventArg e = new ExecSettingCommandEventArg
            {
                Channel = this.AmpID,
                CommandType = EnumSettingCommand.Reset,
                ParamL = 0,
            };
            OnSettingCommandExecuted(e);
        }

        /// <summary>RESET OFF実行可能か</summary>
        private bool canExec_ResetOff()
        {
            // Always enabled.
            return true;
        }

        /// <summary>アナログ関連プロパティ更新</summary>
        private void updateAnalogInitialOutput()
        {
            // Announces the four range checks and CanUseAnalog, which all depend on _isAnalog or
            // SelectAnalog. It is called from the IsParent, IsAnalog and SelectAnalog setters.
            RaisePropertyChanged(nameof(IsCanUseAnalogInitialOutput_0_5));
            RaisePropertyChanged(nameof(IsCanUseAnalogInitialOutput_1_5));
            RaisePropertyChanged(nameof(IsCanUseAnalogInitialOutput_M5_5));
            RaisePropertyChanged(nameof(IsCanUseAnalogInitialOutput_4_20mA));
            // The analog scaling getters also depend on CanUseAnalog but are not announced here;
            // setDataExecute announces them itself after loading.
            RaisePropertyChanged(nameof(CanUseAnalog));
        }

        /// <summary>
        /// 表示選択肢：リストの中身をコードビハインドに移動した
        /// </summary>
        private void setDisplayListValue()
        {
            // Fills every option list, including the sampling, average, output-logic and both
            // digit lists that execRefreshLanguageData leaves alone. It runs once, from the
            // constructor.
            DirectionList.Clear();
            foreach (var item in System.Enum.GetValues(typeof(AmpSettingDirection.EnumDirection)))
            {
                KeyValuePair<AmpSettingDirection.EnumDirection, string> kvp = new KeyValuePair<AmpSettingDirection.EnumDirection, string>((AmpSettingDirection.EnumDirection)item, AmpSettingDirection.GetName((AmpSettingDirection.EnumDirection)item));
                this.DirectionList.Add(kvp);
            }
            // Sampling options get one entry per enum member, in ascending numeric order.
            SamplingList.Clear();
            foreach (var item in System.Enum.GetValues(typeof(SamplingRate.EnumSamplingRate)))
            {
                KeyValuePair<SamplingRate.EnumSamplingRate, string> kvp = new KeyValuePair<SamplingRate.EnumSamplingRate, string>((SamplingRate.EnumSamplingRate)item, SamplingRate.GetName((SamplingRate.EnumSamplingRate)item));
                this.SamplingList.Add(kvp);
            }
            // Average options are filled the same way.
            AverageList.Clear();
            foreach (var item in System.Enum.GetValues(typeof(AverageRate.EnumAverageRate)))
            {
                KeyValuePair<AverageRate.EnumAverageRate, string> kvp = new KeyValuePair<AverageRate.EnumAverageRate, string>((AverageRate.EnumAverageRate)item, AverageRate.GetName((AverageRate.EnumAverageRate)item));
                this.AverageList.Add(kvp);
            }
            // Off/On options are shared by many selections.
            OffOnList.Clear();
            foreach (var item in System.Enum.GetValues(typeof(SettingOffOn.EnumOffOn)))
            {
                KeyValuePair<SettingOffOn.EnumOffOn, string> kvp = new KeyValuePair<SettingOffOn.EnumOffOn, string>((SettingOffOn.EnumOffOn)item, SettingOffOn.GetName((SettingOffOn.EnumOffOn)item));
                this.OffOnList.Add(kvp);
            }
            CalculationList.Clear();
            foreach (var item in System.Enum.GetValues(typeof(AmpSettingCalculation.EnumCalculation)))
            {
                KeyValuePair<AmpSettingCalculation.EnumCalculation, string> kvp = new KeyValuePair<AmpSettingCalculation.EnumCalculation, string>((AmpSettingCalculation.EnumCalculation)item, AmpSettingCalculation.GetName((AmpSettingCalculation.EnumCalculation)item));
                this.CalculationList.Add(kvp);
            }
            TimingList.Clear();
            foreach (var item in System.Enum.GetValues(typeof(AmpSettingSynchronization.EnumTiming)))
            {
                KeyValuePair<AmpSettingSynchronization.EnumTiming, string> kvp = new KeyValuePair<AmpSettingSynchronization.EnumTiming, string>((AmpSettingSynchronization.EnumTiming)item, AmpSettingSynchronization.GetName((AmpSettingSynchronization.EnumTiming)item));
                this.TimingList.Add(kvp);
            }
            DetectionList.Clear();
            foreach (var item in System.Enum.GetValues(typeof(AmpSettingDetection.EnumDetection)))
            {
                KeyValuePair<AmpSettingDetection.EnumDetection, string> kvp = new KeyValuePair<AmpSettingDetection.EnumDetection, string>((AmpSettingDetection.EnumDetection)item, AmpSettingDetection.GetName((AmpSettingDetection.EnumDetection)item));
                this.DetectionList.Add(kvp);
            }
            // Output-logic options are filled here and nowhere else.
            OutputLogicList.Clear();
            foreach (var item in System.Enum.GetValues(typeof(AmpSettingOutputLogic.EnumOutputLogic)))
            {
                KeyValuePair<AmpSettingOutputLogic.EnumOutputLogic, string> kvp = new KeyValuePair<AmpSettingOutputLogic.EnumOutputLogic, string>((AmpSettingOutputLogic.EnumOutputLogic)item, AmpSettingOutputLogic.GetName((AmpSettingOutputLogic.EnumOutputLogic)item));
                this.OutputLogicList.Add(kvp);
            }
            HoldList.Clear();
            foreach (var item in System.Enum.GetValues(typeof(AmpSettingHold.EnumHold)))
            {
                KeyValuePair<AmpSettingHold.EnumHold, string> kvp = new KeyValuePair<AmpSettingHold.EnumHold, string>((AmpSettingHold.EnumHold)item, AmpSettingHold.GetName((AmpSettingHold.EnumHold)item));
                this.HoldList.Add(kvp);
            }
            TimerModeList.Clear();
            foreach (var item in System.Enum.GetValues(typeof(AmpSettingTimerMode.EnumTimerMode)))
            {
                KeyValuePair<AmpSettingTimerMode.EnumTimerMode, string> kvp = new KeyValuePair<AmpSettingTimerMode.EnumTimerMode, string>((AmpSettingTimerMode.EnumTimerMode)item, AmpSettingTimerMode.GetName((AmpSettingTimerMode.EnumTimerMode)item));
                this.TimerModeList.Add(kvp);
            }
            InputSelectList.Clear();
            foreach (var item in System.Enum.GetValues(typeof(AmpSettingInputSelect.EnumInputSelect)))
            {
                KeyValuePair<AmpSettingInputSelect.EnumInputSelect, string> kvp = new KeyValuePair<AmpSettingInputSelect.EnumInputSelect, string>((AmpSettingInputSelect.EnumInputSelect)item, AmpSettingInputSelect.GetName((AmpSettingInputSelect.EnumInputSelect)item));
                this.InputSelectList.Add(kvp);
            }
            ExternalInputList.Clear();
            foreach (var item in System.Enum.GetValues(typeof(AmpSettingExternalInput.EnumExternalInput)))
            {
                KeyValuePair<AmpSettingExternalInput.EnumExternalInput, string> kvp = new KeyValuePair<AmpSettingExternalInput.EnumExternalInput, string>((AmpSettingExternalInput.EnumExternalInput)item, AmpSettingExternalInput.GetName((AmpSettingExternalInput.EnumExternalInput)item));
                this.ExternalInputList.Add(kvp);
            }
            // Analog range options are filled before the four initial-output lists.
            AnalogList.Clear();
            foreach (var item in System.Enum.GetValues(typeof(AmpSettingAnalogOutput.EnumAnalogOutput)))
            {
                KeyValuePair<AmpSettingAnalogOutput.EnumAnalogOutput, string> kvp = new KeyValuePair<AmpSettingAnalogOutput.EnumAnalogOutput, string>((AmpSettingAnalogOutput.EnumAnalogOutput)item, AmpSettingAnalogOutput.GetName((AmpSettingAnalogOutput.EnumAnalogOutput)item));
                this.AnalogList.Add(kvp);
            }
            InitialOutput_1_5_List.Clear();
            foreach (var item in System.Enum.GetValues(typeof(AmpSettingInitialOutput_1_5.EnumInitialOutput_1_5)))
            {
                KeyValuePair<AmpSettingInitialOutput_1_5.EnumInitialOutput_1_5, string> kvp = new KeyValuePair<AmpSettingInitialOutput_1_5.EnumInitialOutput_1_5, string>((AmpSettingInitialOutput_1_5.EnumInitialOutput_1_5)item, AmpSettingInitialOutput_1_5.GetName((AmpSettingInitialOutput_1_5.EnumInitialOutput_1_5)item));
                this.InitialOutput_1_5_List.Add(kvp);
            }
            InitialOutput_5_5_List.Clear();
            foreach (var item in System.Enum.GetValues(typeof(AmpSettingInitialOutput_5_5.EnumInitialOutput_5_5)))
            {
                KeyValuePair<AmpSettingInitialOutput_5_5.EnumInitialOutput_5_5, string> kvp = new KeyValuePair<AmpSettingInitialOutput_5_5.EnumInitialOutput_5_5, string>((AmpSettingInitialOutput_5_5.EnumInitialOutput_5_5)item, AmpSettingInitialOutput_5_5.GetName((AmpSettingInitialOutput_5_5.EnumInitialOutput_5_5)item));
                this.InitialOutput_5_5_List.Add(kvp);
            }
            InitialOutput_MA_List.Clear();
            foreach (var item in System.Enum.GetValues(typeof(AmpSettingInitialOutput_MA.EnumInitialOutput_MA)))
            {
                KeyValuePair<AmpSettingInitialOutput_MA.EnumInitialOutput_MA, string> kvp = new KeyValuePair<AmpSettingInitialOutput_MA.EnumInitialOutput_MA, string>((AmpSettingInitialOutput_MA.EnumInitialOutput_MA)item, AmpSettingInitialOutput_MA.GetName((AmpSettingInitialOutput_MA.EnumInitialOutput_MA)item));
                this.InitialOutput_MA_List.Add(kvp);
            }
            InitialOutput_0_5_List.Clear();
            foreach (var item in System.Enum.GetValues(typeof(AmpSettingInitialOutput_0_5.EnumInitialOutput_0_5)))
            {
                KeyValuePair<AmpSettingInitialOutput_0_5.EnumInitialOutput_0_5, string> kvp = new KeyValuePair<AmpSettingInitialOutput_0_5.EnumInitialOutput_0_5, string>((AmpSettingInitialOutput_0_5.EnumInitialOutput_0_5)item, AmpSettingInitialOutput_0_5.GetName((AmpSettingInitialOutput_0_5.EnumInitialOutput_0_5)item));
                this.InitialOutput_0_5_List.Add(kvp);
            }
            DispBrightnessList.Clear();
            foreach (var item in System.Enum.GetValues(typeof(AmpSettingDispBrightness.EnumBrightness)))
            {
                KeyValuePair<AmpSettingDispBrightness.EnumBrightness, string> kvp = new KeyValuePair<AmpSettingDispBrightness.EnumBrightness, string>((AmpSettingDispBrightness.EnumBrightness)item, AmpSettingDispBrightness.GetName((AmpSettingDispBrightness.EnumBrightness)item));
                this.DispBrightnessList.Add(kvp);
            }
            // Normal-head digit options are filled here only.
            DisplayDigitList.Clear();
            foreach (var item in System.Enum.GetValues(typeof(AmpSettingDisplayDigit.EnumDisplayDigit)))
            {
                KeyValuePair<AmpSettingDisplayDigit.EnumDisplayDigit, string> kvp = new KeyValuePair<AmpSettingDisplayDigit.EnumDisplayDigit, string>((AmpSettingDisplayDigit.EnumDisplayDigit)item, AmpSettingDisplayDigit.GetName((AmpSettingDisplayDigit.EnumDisplayDigit)item));
                this.DisplayDigitList.Add(kvp);
            }
            // Large-head digit options are filled here only.
            DisplayDigitLargeList.Clear();
            foreach (var item in System.Enum.GetValues(typeof(AmpSettingDisplayDigitLarge.EnumDisplayDigit)))
            {
                KeyValuePair<AmpSettingDisplayDigitLarge.EnumDisplayDigit, string> kvp = new KeyValuePair<AmpSettingDisplayDigitLarge.EnumDisplayDigit, string>((AmpSettingDisplayDigitLarge.EnumDisplayDigit)item, AmpSettingDisplayDigitLarge.GetName((AmpSettingDisplayDigitLarge.EnumDisplayDigit)item));
                this.DisplayDigitLargeList.Add(kvp);
            }
            HeadDisplayList.Clear();
            foreach (var item in System.Enum.GetValues(typeof(AmpSettingHeadDisplay.EnumHeadDisplay)))
            {
                KeyValuePair<AmpSettingHeadDisplay.EnumHeadDisplay, string> kvp = new KeyValuePair<AmpSettingHeadDisplay.EnumHeadDisplay, string>((AmpSettingHeadDisplay.EnumHeadDisplay)item, AmpSettingHeadDisplay.GetName((AmpSettingHeadDisplay.EnumHeadDisplay)item));
                this.HeadDisplayList.Add(kvp);
            }
            StartDisplayList.Clear();
            foreach (var item in System.Enum.GetValues(typeof(AmpSettingStartDisplay.EnumStartDisplay)))
            {
                KeyValuePair<AmpSettingStartDisplay.EnumStartDisplay, string> kvp = new KeyValuePair<AmpSettingStartDisplay.EnumStartDisplay, string>((AmpSettingStartDisplay.EnumStartDisplay)item, AmpSettingStartDisplay.GetName((AmpSettingStartDisplay.EnumStartDisplay)item));
                this.StartDisplayList.Add(kvp);
            }
            StartChildDisplayList.Clear();
            foreach (var item in System.Enum.GetValues(typeof(AmpSettingStartChildDisplay.EnumStartDisplay)))
            {
                KeyValuePair<AmpSettingStartChildDisplay.EnumStartDisplay, string> kvp = new KeyValuePair<AmpSettingStartChildDisplay.EnumStartDisplay, string>((AmpSettingStartChildDisplay.EnumStartDisplay)item, AmpSettingStartChildDisplay.GetName((AmpSettingStartChildDisplay.EnumStartDisplay)item));
                this.StartChildDisplayList.Add(kvp);
            }
            // The language list includes None as an ordinary entry, so it can be chosen even
            // though CanSendSetting rejects it.
            LanguageList.Clear();
            foreach (var item in System.Enum.GetValues(typeof(AmpSettingLanguage.EnumLanguage)))
            {
                KeyValuePair<AmpSettingLanguage.EnumLanguage, string> kvp = new KeyValuePair<AmpSettingLanguage.EnumLanguage, string>((AmpSettingLanguage.EnumLanguage)item, AmpSettingLanguage.GetName((AmpSettingLanguage.EnumLanguage)item));
                this.LanguageList.Add(kvp);
            }
        }

        /// <summary>
        /// アンプステータス管理クラス
        /// </summary>
        private class AmpStatus
        {
            /// <summary>LDがONの状態か</summary>
            public bool LaserOn { get; private set; }

            /// <summary>ゼロリセットCLRがONの状態か</summary>
            public bool ZeroResetOn { get; private set; }

            /// <summary>TIMINGがONの状態か</summary>
            public bool TimingOn { get; private set; }

            /// <summary>RESETがONの状態か</summary>
            public bool ResetOn { get; private set; }

            /// <summary>FindMeがONの状態か</summary>
            public bool FindMeOn { get; private set; }

            /// <summary>
            /// The parameterless form sets every flag false explicitly, including LaserOn. This is
            /// not the same state SetStatus(0) produces.
            /// </summary>
            public AmpStatus()
            {
                LaserOn = false;
                ZeroResetOn = false;
                TimingOn = false;
                ResetOn = false;
                FindMeOn = false;
            }

            /// <summary>
            /// The integer form takes all five flags from status through SetStatus.
            /// </summary>
            public AmpStatus(int status)
            {
                // Delegates to SetStatus, so both paths decode the bits the same way.
                SetStatus(status);
            }

            /// <summary>ステータスを再設定する</summary>
            public void SetStatus(int status)
            {
                // Each flag tests one bit; << binds tighter than &, so the mask is 1, 2, 4, 8, 16.
                // LaserOn is the only inverted one: it is true when bit 0 is clear. For example,
                // status 0 gives LaserOn true and all other flags false.
                LaserOn = ((status & 1 << 0) == 0);
                // ZeroResetOn is true when bit 1 is set. For example, status 6 (binary 110) gives
                // ZeroResetOn true, TimingOn true and LaserOn true.
                ZeroResetOn = !((status & 1 << 1) == 0);
                // TimingOn is read from bit 2 and is what the TIMING commands check.
                TimingOn = !((status & 1 << 2) == 0);
                // ResetOn is read from bit 3.
                ResetOn = !((status & 1 << 3) == 0);
                // FindMeOn is read from bit 4. Status 31 sets all five bits: LaserOn false and the
                // other four flags true.
                FindMeOn = !((status & 1 << 4) == 0);
            }
        }

        #endregion
    }
}
