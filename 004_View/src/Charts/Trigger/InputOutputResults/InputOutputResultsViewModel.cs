/*
 * Lets the user pick a monitored IO signal and the edge to detect on it, within a trigger type
 * fixed at construction. Choosing Enable forces the criterion to the edge that trigger allows.
 * IsCanUseONOFF and IsCanUseOFFON report which edge choices stay available, and both are
 * re-announced on each MonitorIO change. Every criterion assignment, forced or chosen, raises
 * CriterionChanged with the new value.
 */
using System;
using System.Collections.Generic;
using View.Common.BaseClass;
using View.Properties;
using EnumMonitorIO = View.Common.Enums.MonitorIO.EnumMonitorIO;
using EnumTriggerType = View.Common.Enums.TriggerType.EnumTriggerType;

namespace View.Charts.Trigger.InputOutputResults
{
    /// <summary>
    /// IOResult のイベント引数
    /// </summary>
    public class IOResultViewModelEventArgs : EventArgs
    {
        /// <summary>
        /// Criterion
        /// </summary>
        public CriterionEnum Type { get; set; }
    }

    /// <summary>
    /// InputOutputResults.xaml のロジック
    /// </summary>
    public class InputOutputResultsViewModel : ViewModelBase, IDisposable
    {
        private EnumMonitorIO _selectedMonitorIO;
        private CriterionEnum _monitoringIOCriterion;
        /// <summary>
        /// Set once by the constructor; it decides which edge Enable forces and which availability
        /// flag turns false.
        /// </summary>
        private EnumTriggerType _triggerType;

        #region プロパティ

        /// <summary>
        /// MonitorIOリスト
        /// </summary>
        public SortedDictionary<EnumMonitorIO, string> MonitorIOList { get; private set; }

        /// <summary>
        /// MonitorIO
        /// </summary>
        public EnumMonitorIO MonitorIO
        {
            get { return _selectedMonitorIO; }
            set
            {
                _selectedMonitorIO = value;
                NotifyPropertyChanged(nameof(MonitorIO));

                //Enableの場合は逆判定にする
                if (_selectedMonitorIO == EnumMonitorIO.Enable)
                {
                    //Start/Endで値を変更
                    if (_triggerType == EnumTriggerType.StartTrigger)
                    {
                        // A start trigger on Enable gets OFF_ON, the same case in which
                        // IsCanUseONOFF is false.
                        MonitoringIOCriterion = CriterionEnum.OFF_ON;
                    }
                    else
                    {
                        // Every trigger type other than StartTrigger lands here, while
                        // IsCanUseOFFON is false only for EndTrigger.
                        MonitoringIOCriterion = CriterionEnum.ON_OFF;
                    }
                }
                // For selections other than Enable the criterion is left as it was; only the
                // availability flags are refreshed.
                NotifyPropertyChanged(nameof(IsCanUseONOFF));
                NotifyPropertyChanged(nameof(IsCanUseOFFON));
            }
        }

        /// <summary>
        /// MonitoringIOCriterion
        /// </summary>
        public CriterionEnum MonitoringIOCriterion
        {
            get { return _monitoringIOCriterion; }
            set
            {
                _monitoringIOCriterion = value;
                RaisePropertyChanged(nameof(MonitoringIOCriterion));

                IOResultViewModelEventArgs e = new IOResultViewModelEventArgs();
                e.Type = value;
                // Raised on every assignment, including those forced from the MonitorIO setter.
                OnCriterionChanged(e);
            }
        }

        /// <summary>
        /// ON->OFFで検出可能か
        /// </summary>
        public bool IsCanUseONOFF
        {
            get
            {
                bool result = true;
                // Computed on each read from MonitorIO and the trigger type, so bindings only
                // refresh through the notifications sent from MonitorIO's setter.
                if (MonitorIO == EnumMonitorIO.Enable && _triggerType == EnumTriggerType.StartTrigger)
                {
                    result = false;
                }

                return result;
            }
        }

        /// <summary>
        /// OFF->ONで検出可能か
        /// </summary>
        public bool IsCanUseOFFON
        {
            get
            {
                bool result = true;
                if (MonitorIO == EnumMonitorIO.Enable && _triggerType == EnumTriggerType.EndTrigger)
                {
                    result = false;
                }

                return result;
            }
        }

        #endregion プロパティ

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="triggerType">トリガータイプ</param>
        public InputOutputResultsViewModel(EnumTriggerType triggerType)
        {
            _triggerType = triggerType;
            //MonitorIOリストの作成
            MonitorIOList = new SortedDictionary<EnumMonitorIO, string>();
            // One entry per enum value, keyed and sorted by the enum, with the display text from
            // MonitorIO.GetName.
            foreach (EnumMonitorIO item in Enum.GetValues(typeof(EnumMonitorIO)))
            {
                (MonitorIOList).Add(item, View.Common.Enums.MonitorIO.GetName(item));
            }
            //初期値
            MonitoringIOCriterion = CriterionEnum.OFF_ON;
            // The criterion is set before MonitorIO so that an Enable selection could still
            // override it per trigger type; if High is a different member from Enable, the OFF_ON
            // default stands.
            MonitorIO = EnumMonitorIO.High;
        }

        #endregion コンストラクタ

        #region IDisposable

        private bool _disposedValue = false;

        /// <summary>
        /// リソースの破棄
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                if (disposing)
                {
                    // After disposal MonitorIOList is null rather than empty.
                    MonitorIOList.Clear();
                    MonitorIOList = null;
                }
                _disposedValue = true;
            }
        }

        /// <summary>
        /// リソースの破棄
        /// </summary>
        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを上記の Dispose(bool disposing) に記述します。
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        #region イベント

        /// <summary>
        /// CriterionChangedイベントをデリゲート
        /// </summary>
        public event EventHandler<IOResultViewModelEventArgs> CriterionChanged;
        protected virtual void OnCriterionChanged(IOResultViewModelEventArgs e)
        {
            // Copying the delegate before testing it avoids a null call if the last handler
            // detaches in between.
            EventHandler<IOResultViewModelEventArgs> handler = CriterionChanged;
            if (handler != null)
                handler(this, e);
        }
        #endregion
    }
}
