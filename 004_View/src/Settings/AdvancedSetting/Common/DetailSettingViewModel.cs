using System;
using System.Collections.Generic;
using System.ComponentModel;
using View.Common.BaseClass;
using View.Common.Enums;
using View.Common.Lib;

namespace View.Settings.AdvancedSetting.Common
{
    /// <summary>
    /// Base of the amp and unit detail settings. A derived class lists its items in initInfoList,
    /// copies the model object (_target) into Value in setDataExecute and back in updateData.
    /// Value holds what the screen shows, as given: a derived class converts where it needs to.
    /// </summary>
    public abstract class DetailSettingViewModel : ViewModelBase, IDisposable
    {
        /// <summary>
        /// 閾値の換算係数（生値 100000 = 表示値 1）
        /// </summary>
        public const int CONVERT_10US_MM = 100000;

        /// <summary>値情報リスト</summary>
        protected List<ValueInfo> _valueInfoList;

        /// <summary>値情報リストの項目数</summary>
        protected int _valueInfoListSize;

        /// <summary>画面表示値</summary>
        protected double[] _valueArray;

        /// <summary>項目ごとの確認結果</summary>
        protected EnumValueStatus[] _valueStatus;

        /// <summary>表示対象のモデル（AMP または NWU）</summary>
        protected object _target;

        /// <summary>照合先</summary>
        protected DetailSettingViewModel _compareTarget;

        private EnumControlStatus _controlStatus;

        private bool _disposedValue;

        protected DetailSettingViewModel(int size)
        {
            _valueInfoListSize = size;
            _valueArray = new double[size];
            _valueStatus = new EnumValueStatus[size];
            _valueInfoList = new List<ValueInfo>(size);
            initInfoList();
            _controlStatus = EnumControlStatus.Normal;
            ResourceService.Current.PropertyChanged += resourceService_PropertyChanged;
        }

        /// <summary>画面表示値</summary>
        public double[] Value
        {
            get { return _valueArray; }
        }

        /// <summary>項目ごとの確認結果（照合・入力確認）</summary>
        public EnumValueStatus[] ValueStatus
        {
            get { return _valueStatus; }
        }

        /// <summary>コントロールの状態</summary>
        public EnumControlStatus ControlStatus
        {
            get { return _controlStatus; }
            set
            {
                _controlStatus = value;
                RaisePropertyChanged("ControlStatus");
                RaisePropertyChanged("IsEditable");
            }
        }

        /// <summary>入力可能か</summary>
        public bool IsEditable
        {
            get { return _controlStatus == EnumControlStatus.Normal; }
        }

        /// <summary>
        /// 設定コマンド実行要求イベント
        /// </summary>
        public event EventHandler<ExecSettingCommandEventArg> SettingCommandExecuted;

        protected virtual void OnSettingCommandExecuted(ExecSettingCommandEventArg e)
        {
            SettingCommandExecuted?.Invoke(this, e);
        }

        /// <summary>
        /// モデルの値を表示する
        /// </summary>
        /// <param name="target">AMP または NWU</param>
        /// <returns>範囲外の値を初期値に直した項目があれば true</returns>
        public bool SetData(object target)
        {
            _target = target;
            setNameToInfoList();
            Array.Clear(_valueStatus, 0, _valueStatus.Length);
            bool ret = setDataExecute();
            RaisePropertyChanged("ValueStatus");
            return ret;
        }

        /// <summary>
        /// 表示値をモデルに書き戻す
        /// </summary>
        public void UpdateData()
        {
            updateData();
        }

        /// <summary>
        /// 照合先を設定する
        /// </summary>
        public void SetCompareTarget(DetailSettingViewModel compareTarget)
        {
            _compareTarget = compareTarget;
        }

        /// <summary>
        /// 照合先と突き合わせる
        /// </summary>
        /// <returns>全項目一致で true</returns>
        public bool Compare()
        {
            bool ret = execCompare();
            RaisePropertyChanged("ValueStatus");
            return ret;
        }

        /// <summary>
        /// 入力値を確認する
        /// </summary>
        /// <param name="showMessage">不正時にメッセージを出すか</param>
        /// <returns>正常で true</returns>
        public bool CheckData(bool showMessage)
        {
            bool ret = execCheckData(showMessage, out bool execRefine);
            if (execRefine)
            {
                RaisePropertyChanged("Value");
            }
            RaisePropertyChanged("ValueStatus");
            return ret;
        }

        /// <summary>
        /// 送信できるか
        /// </summary>
        public virtual bool CanSendSetting()
        {
            return CheckData(true);
        }

        /// <summary>
        /// 再起動を要する項目が変更されたか
        /// </summary>
        public virtual bool HasChangedItemRequiresReboot()
        {
            return false;
        }

        /// <summary>
        /// Each item that takes input must lie in its range. An invalid value is reported (first
        /// one only, when showMessage) and put back to the value last loaded.
        /// </summary>
        protected virtual bool execCheckData(bool showMessage, out bool execRefine)
        {
            bool ret = true;
            execRefine = false;
            for (int i = 0; i < _valueInfoList.Count; i++)
            {
                ValueInfo info = _valueInfoList[i];
                if (info.ItemType != EnumItemType.Value || info.IsInRange(info.ToValue(_valueArray[i])))
                {
                    continue;
                }
                _valueStatus[i] = EnumValueStatus.INVALID;
                if (showMessage && ret)
                {
                    MiscLibrary.ShowMessageBox_W0014(info.Name);
                }
                _valueArray[i] = info.ConvertedValue;
                execRefine = true;
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Compares the stored values with the compare target's, item by item; a differing item is
        /// marked UNMATCH. Items shown only are not compared.
        /// </summary>
        protected virtual bool execCompare()
        {
            bool ret = true;
            if (_compareTarget == null)
            {
                return ret;
            }
            for (int i = 0; i < _valueInfoList.Count && i < _compareTarget._valueInfoList.Count; i++)
            {
                if (_valueInfoList[i].ShowOnly)
                {
                    continue;
                }
                bool same = _valueInfoList[i].Value == _compareTarget._valueInfoList[i].Value;
                _valueStatus[i] = same ? EnumValueStatus.NOERROR : EnumValueStatus.UNMATCH;
                ret &= same;
            }
            return ret;
        }

        /// <summary>
        /// 文字列項目の照合
        /// </summary>
        protected bool compareString(int index, string compareValue, string value)
        {
            bool same = string.Equals(compareValue, value);
            _valueStatus[index] = same ? EnumValueStatus.NOERROR : EnumValueStatus.UNMATCH;
            return same;
        }

        /// <summary>値情報リストの初期化</summary>
        protected abstract void initInfoList();

        /// <summary>値情報リストに名前をセットする</summary>
        protected abstract void setNameToInfoList();

        /// <summary>参照格納領域から表示値を設定する</summary>
        protected abstract bool setDataExecute();

        /// <summary>参照格納領域に表示値を設定する</summary>
        protected abstract void updateData();

        /// <summary>多言語対応文字を更新する</summary>
        protected abstract void execRefreshLanguageData();

        /// <summary>個別のリソース解放</summary>
        protected virtual void dispose(bool disposing)
        {
        }

        private void resourceService_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                setNameToInfoList();
                execRefreshLanguageData();
            }
            catch (Exception ex)
            {
                MiscLibrary.OutputExceptionError(ex);
            }
        }

        public void Dispose()
        {
            if (!_disposedValue)
            {
                ResourceService.Current.PropertyChanged -= resourceService_PropertyChanged;
                dispose(true);
                _disposedValue = true;
            }
            GC.SuppressFinalize(this);
        }
    }
}
