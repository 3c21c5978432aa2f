/*
 * Keeps a slope trigger's threshold as both typed text and a double, plus the slope direction.
 * ThresholdString and Threshold write each other: parseable text updates the number, and every
 * number is written back as text. _validData records whether the latest text parsed. CheckValue
 * reads that flag, the number and the raw text to decide whether the setting may be used. Every
 * DataSlopeType assignment raises SlopeTypeChanged for listeners.
 */
using View.Common.BaseClass;
using View.Common.Lib;
using View.Properties;
using System;

namespace View.Charts.Trigger.DataSlope
{
    /// <summary>
    /// DataSopeのイベント引数
    /// </summary>
    public class DataSopeViewModelEventArgs : EventArgs
    {
        /// <summary>
        /// DataSlope
        /// </summary>
        public DataSlopeTypeEnum Type { get; set; }
    }

    /// <summary>
    /// DataSlope.xaml のロジック
    /// </summary>
    public class DataSlopeViewModel : ViewModelBase, IDisposable
    {
        /// <summary>
        /// False after text that double.TryParse rejects; while false, CheckValue fails without
        /// checking the range, because _threshold still holds the last good number.
        /// </summary>
        private bool _validData;

        #region プロパティ

        /// <summary>
        /// しきい値（文字列表示）
        /// </summary>
        public string ThresholdString
        {
            get { return _thresholdString; }
            set
            {
                _thresholdString = value;
                // double変換失敗
                double tmp;
                // Failed text such as "" or "-" is kept for display, but _threshold stays at its
                // last parsed value.
                if (!double.TryParse(value, out tmp))
                {
                    _validData = false;
                }
                else
                {
                    // The guard stops recursion with Threshold's setter. Text equal to the current
                    // value makes the data valid again.
                    _validData = true;
                    if (_threshold != tmp)
                    {
                        Threshold = tmp;
                    }
                }
                RaisePropertyChanged(nameof(ThresholdString));
            }
        }
        private string _thresholdString;

        /// <summary>
        /// しきい値
        /// </summary>
        public double Threshold
        {
            get { return _threshold; }
            set
            {
                _validData = true;
                _threshold = value;
                // Writes the number back as current-culture text; e.g. Threshold = 2.5 gives text
                // that parses back to 2.5, so ThresholdString's equality guard ends the loop.
                ThresholdString = _threshold.ToString();
                RaisePropertyChanged(nameof(Threshold));
            }
        }
        private double _threshold;

        //最大値
        private readonly double MAX_THRESHOLD = 9999.999;
        //最少値
        private readonly double MIN_THRESHOLD = -9999.999;

        /// <summary>
        /// DataSlope
        /// </summary>
        public DataSlopeTypeEnum DataSlopeType
        {
            get { return _dataSlpeType; }
            set
            {
                _dataSlpeType = value;
                RaisePropertyChanged(nameof(DataSlopeType));
                // Raised on every assignment, even when the type is unchanged.
                DataSopeViewModelEventArgs e = new DataSopeViewModelEventArgs();
                e.Type = value;
                OnSlopeTypeChanged(e);
            }
        }
        private DataSlopeTypeEnum _dataSlpeType;

        #endregion プロパティ

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DataSlopeViewModel()
        {
            //初期値
            _validData = false;
            // This also runs the ThresholdString setter, so the text becomes "0" and _validData
            // turns true despite the line above; the default therefore passes the parse check.
            Threshold = 0.0;
            // SlopeTypeChanged fires here as well, but nothing can have subscribed yet.
            DataSlopeType = DataSlopeTypeEnum.UP;
        }

        #endregion コンストラクタ

        #region 公開メソッド

        /// <summary>
        /// 設定値チェック
        /// </summary>
        /// <returns>true : OK　false : NG</returns>
        public bool CheckValue(out string message)
        {
            //初期値
            message = string.Empty;
            bool result = true;
            if (!_validData)
            {
                result = false;
            }
            else
            {
                // Limits are inclusive: 9999.999 passes, 10000 fails.
                if (_threshold > MAX_THRESHOLD || _threshold < MIN_THRESHOLD)
                {
                    result = false;
                }
                // The raw text must also match StrLibrary.IsMatch_9999_999_minus; both checks run,
                // and either one failing is enough.
                if (!StrLibrary.IsMatch_9999_999_minus(_thresholdString))
                {
                    result = false;
                }
            }

            // One message serves every failure, formatted with the minimum and maximum, so callers
            // can't tell a parse error from a range error.
            if (!result)
            {
                //エラーメッセージのセット
                message = string.Format(Resources.W0007, MIN_THRESHOLD, MAX_THRESHOLD);
            }
            return result;
        }

        #endregion

        #region IDisposable

        private bool _disposedValue = false;

        /// <summary>
        /// リソースの破棄
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // Only marks the instance disposed; later calls do nothing.
            if (!_disposedValue)
            {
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

        public event EventHandler<DataSopeViewModelEventArgs> SlopeTypeChanged;
        protected virtual void OnSlopeTypeChanged(DataSopeViewModelEventArgs e)
        {
            // Copying the delegate first means a handler removed between the null check and the
            // call can't cause a null invocation.
            EventHandler<DataSopeViewModelEventArgs> handler = SlopeTypeChanged;
            if (handler != null)
                handler(this, e);
        }
        #endregion

    }
}
