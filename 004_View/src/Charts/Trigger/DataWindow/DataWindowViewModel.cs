/*
 * Holds a data-window trigger's upper and lower bounds, each as typed text and as a double, plus
 * the window type. Each text setter pushes a parseable value into its number, and each number
 * setter writes the text back. The pair stays in step until unparseable text arrives; that text is
 * stored while the number keeps its last good value. CheckValue then validates the upper bound,
 * the lower bound and their order, stopping at the first failure and returning its message.
 * Setting DataWindowType raises DataWindowTypeChanged.
 */
using View.Common.BaseClass;
using View.Common.Lib;
using View.Properties;
using System;

namespace View.Charts.Trigger.DataWindow
{
    /// <summary>
    /// DataWindow のイベント引数
    /// </summary>
    public class DataWindowViewModelEventArgs : EventArgs
    {
        public DataWindowTypeEnum Type { get; set; }
    }

    /// <summary>
    /// DataWindow.xaml のロジック
    /// </summary>
    public class DataWindowViewModel : ViewModelBase, IDisposable
    {
        #region プロパティ

        /// <summary>
        /// 上限値入力文字列
        /// </summary>
        public string UpperValueString
        {
            get { return _upperValueString; }
            set
            {
                _upperValueString = value;
                double result;
                // There is no validity flag here: text like "-" leaves UpperValue unchanged, and
                // CheckValue detects it later by re-parsing the text.
                if (double.TryParse(value, out result))
                {
                    // Comparing first stops the loop with the UpperValue setter, which writes the
                    // text back and re-enters this setter.
                    if (_upperValue != result)
                    {
                        UpperValue = result;
                    }
                }

                RaisePropertyChanged(nameof(UpperValueString));
            }
        }
        private string _upperValueString;

        /// <summary>
        /// 下限値入力文字列
        /// </summary>
        public string LowerValueString
        {
            get { return _lowerValueString; }
            set
            {
                _lowerValueString = value;
                double result;
                if (double.TryParse(value, out result))
                {
                    // Same guard as the upper bound: it ends the round trip through LowerValue.
                    if (_lowerValue != result)
                    {
                        LowerValue = result;
                    }

                }

                RaisePropertyChanged(nameof(LowerValueString));
            }
        }
        private string _lowerValueString;

        /// <summary>
        /// 上限値
        /// </summary>
        public double UpperValue
        {
            get { return _upperValue; }
            set
            {
                _upperValue = value;
                // E.g. UpperValue = 5 sets the text to "5", which parses to 5, matches _upperValue
                // and goes no further.
                UpperValueString = _upperValue.ToString();
                RaisePropertyChanged(nameof(UpperValue));
            }
        }
        private double _upperValue;

        /// <summary>
        /// 下限値
        /// </summary>
        public double LowerValue
        {
            get { return _lowerValue; }
            set
            {
                _lowerValue = value;
                LowerValueString = _lowerValue.ToString();
                RaisePropertyChanged(nameof(LowerValue));
            }
        }
        private double _lowerValue;

        /// <summary>
        /// データウインドウの種類
        /// </summary>
        public DataWindowTypeEnum DataWindowType
        {
            get { return _dataWindowType; }
            set
            {
                _dataWindowType = value;
                RaisePropertyChanged(nameof(DataWindowType));

                DataWindowViewModelEventArgs e = new DataWindowViewModelEventArgs();
                e.Type = value;
                // Fires on every assignment, the constructor's included, whether or not the type
                // changed.
                OnWindowTypeChanged(e);

            }
        }
        private DataWindowTypeEnum _dataWindowType;

        private readonly double MAXVALUE = 9999.999;
        private readonly double MINVALUE = -9999.999;

        #endregion プロパティ

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DataWindowViewModel()
        {
            //初期値
            UpperValue = 0.0;
            // Both bounds start at 0, so an untouched form cannot pass CheckValue: even if both
            // texts pass the format check, 0 <= 0 trips the order check.
            LowerValue = 0.0;
            DataWindowType = DataWindowTypeEnum.IN;
        }

        #endregion

        #region 公開メソッド

        /// <summary>
        /// 設定値チェック
        /// </summary>
        /// <returns>true : OK　false : NG</returns>
        public bool CheckValue(out string waringMessage)
        {
            //初期値
            bool result = false;
            waringMessage = string.Empty;
            //データウインドウ上限下限の数値チェック

            if (!checkInputValue(_upperValueString, _upperValue))
            {
                // Checks run upper, lower, then order, and only the first failure's message is
                // returned; the bound's name goes into W0013 along with the limits.
                waringMessage = string.Format(Resources.W0013, Resources.TriggerSetting_DataWindow_Upper, MINVALUE, MAXVALUE);
            }
            else if (!checkInputValue(_lowerValueString, _lowerValue))
            {
                waringMessage = string.Format(Resources.W0013, Resources.TriggerSetting_DataWindow_Lower, MINVALUE, MAXVALUE);
            }
            //データウインドウの上限が下限値よりも大きいことのチェック
            else if (_upperValue <= _lowerValue)
            {
                // Equal bounds fail too: upper 3 and lower 3 yield W0011.
                waringMessage = Resources.W0011;
            }
            else
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// 引数に与えられた値が正しいことを確認する
        /// </summary>
        /// <param name="inputStr">ビュー上で入力された文字列</param>
        /// <param name="value">判定対象</param>
        private bool checkInputValue(string inputStr, double value)
        {
            bool result = false;
            // A value is accepted only when its text matches the pattern, parses, parses to
            // exactly the stored number, and lies within the limits; any miss returns false.
            if (!StrLibrary.IsMatch_9999_999_minus(inputStr))
            {
                return result;
            }

            double checkIndiReadingsResult;
            // Text that fails to parse, such as "-", leaves result false here even if the stored
            // number is in range.
            if (double.TryParse(inputStr, out checkIndiReadingsResult))
            {
                if (checkIndiReadingsResult == value)
                {
                    if (checkMaxMin(value))
                    {
                        result = true;
                    }
                }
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
            // Only sets the disposed flag; repeated calls have no effect.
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

        public event EventHandler<DataWindowViewModelEventArgs> DataWindowTypeChanged;
        protected virtual void OnWindowTypeChanged(DataWindowViewModelEventArgs e)
        {
            // The local copy guards against the handler list becoming null between the check and
            // the call.
            EventHandler<DataWindowViewModelEventArgs> handler = DataWindowTypeChanged;
            if (handler != null)
                handler(this, e);
        }

        #endregion

        #region プライベートメソッド
        /// <summary>
        /// 上限MAX/下限MINチェック
        /// </summary>
        /// <returns>チェック結果 True:OK False:NG</returns>
        private bool checkMaxMin(double value)
        {
            bool result = true;
            // Both limits are inclusive: -9999.999 and 9999.999 pass, 10000 fails.
            if (MAXVALUE < value || value < MINVALUE)
            {
                result = false;
            }
            return result;
        }
        #endregion プライベートメソッド
    }
}
