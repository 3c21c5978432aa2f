/*
 * Holds an elapsed time as whole seconds picked from SixtyList and milliseconds typed as text.
 * Parseable millisecond text updates MiliSecond, and a changed MiliSecond is written back as text,
 * with an equality guard ending the loop. CheckValue runs three checks in turn (range, parse and
 * non-zero), and each one overwrites the message, so the last failing check decides what the
 * caller sees.
 */
using System;
using System.Collections.ObjectModel;
using View.Common.BaseClass;
using View.Properties;

namespace View.Charts.Trigger.PassedTime
{
    public class PassedTimeViewModel : ViewModelBase, IDisposable
    {
        #region プロパティ

        /// <summary>
        /// Second Collection
        /// </summary>
        public ObservableCollection<int> SixtyList { get; set; }

        /// <summary>
        /// Second
        /// </summary>
        public int Second
        {
            get { return _second; }
            set
            {
                _second = value;
                RaisePropertyChanged(nameof(Second));
            }
        }
        private int _second;

        /// <summary>
        /// milisecond
        /// </summary>
        public int MiliSecond
        {
            get { return _miliSecond; }
            set
            {
                // The guard ends the round trip: MiliSecond = 250 sets the text "250", which
                // parses to 250 and stops.
                if (_miliSecond != value)
                {
                    _miliSecond = value;
                    MiliSecString = _miliSecond.ToString();
                    RaisePropertyChanged(nameof(MiliSecond));
                }
            }
        }
        private int _miliSecond;

        public string MiliSecString
        {
            get { return _miliSecString; }
            set
            {
                _miliSecString = value;
                int result;
                // Unparseable text, including "", keeps the previous millisecond value.
                if (int.TryParse(value, out result))
                {
                    MiliSecond = int.Parse(value);
                }
                RaisePropertyChanged(nameof(MiliSecString));
            }
        }
        private string _miliSecString;

        private readonly int MAX_MiliSecond = 999;

        private readonly int MIN_MiliSecond = 0;

        #endregion プロパティ

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PassedTimeViewModel()
        {
            SixtyList = new ObservableCollection<int>();
            // Fills 0 through 59, sixty entries.
            for (int i = 0; i < 60; i++)
            {
                SixtyList.Add(i);
            }

            Second = 0;
            // Text "0" leaves MiliSecond at its default 0, so with Second 0 the initial state
            // fails CheckValue's zero check.
            MiliSecString = 0.ToString();
        }

        #endregion コンストラクタ

        #region 公開メソッド

        /// <summary>
        /// 設定値チェック
        /// </summary>
        /// <returns>true : OK　false : NG</returns>
        public bool CheckValue(out string message)
        {
            message = string.Empty;

            bool result = true;

            // Range is 0 to 999 inclusive; empty text also fails here even though MiliSecond may
            // still hold an older number.
            if (MAX_MiliSecond < MiliSecond || MiliSecond < MIN_MiliSecond || 0 == MiliSecString.Length)
            {
                message = string.Format(Resources.W0007, MIN_MiliSecond, MAX_MiliSecond);
                result = false;
            }

            //数値チェック
            int checkIntResult = 0;
            // A later failure replaces the message; e.g. empty text with both values 0 first sets
            // W0007, then W0014 twice, and W0014 is returned.
            if (int.TryParse(MiliSecString, out checkIntResult) == false)
            {
                message = string.Format(Resources.W0014, Resources.Trigger_Time);
                result = false;
            }
            //0/0
            if (Second == 0 && MiliSecond == 0)
            {
                // Zero seconds plus zero milliseconds is rejected; 0 s 1 ms passes this check.
                message = string.Format(Resources.W0014, Resources.Trigger_Time);
                result = false;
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
            if (!_disposedValue)
            {
                if (disposing)
                {
                    // Empties the seconds list; the property itself stays non-null.
                    SixtyList.Clear();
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
    }
}
