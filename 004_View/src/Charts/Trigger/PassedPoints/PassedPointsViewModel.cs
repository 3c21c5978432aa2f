/*
 * Holds an elapsed point count as both typed text and an int. PointStr pushes parseable text into
 * Points, and Points writes changed values back as text, with the equality guard ending the round
 * trip. CheckValue accepts counts from 1 to 10000 with non-empty text, and any exception it hits
 * is logged and treated as a failure.
 */
using System;
using View.Common.BaseClass;
using View.Common.Lib;
using View.Properties;

namespace View.Charts.Trigger.PassedPoints
{
    public class PassedPointsViewModel : ViewModelBase, IDisposable
    {
        #region プロパティ

        /// <summary>
        /// 経過データポイント
        /// </summary>
        public int Points
        {
            get { return _points; }
            set
            {
                // E.g. Points = 5 sets the text "5", which re-enters this setter with 5 and stops
                // here.
                if (_points != value)
                {
                    _points = value;
                    PointStr = _points.ToString();
                    RaisePropertyChanged(nameof(Points));
                }
            }
        }
        private int _points;

        /// <summary>
        /// 経過データポイント（文字列表示
        /// </summary>
        public string PointStr
        {
            get { return _pointStr; }
            set
            {
                _pointStr = value;
                int result;
                // Unparseable text, such as "", leaves Points at its old value; CheckValue's
                // length test covers the empty case.
                if (int.TryParse(value, out result))
                {
                    Points = int.Parse(value);
                }
                RaisePropertyChanged(nameof(PointStr));
            }
        }
        private string _pointStr;

        /// <summary>
        /// 最小値
        /// </summary>
        private readonly int MIN_VALUE = 1;
        /// <summary>
        /// 最大値
        /// </summary>
        private readonly int MAX_VALUE = 10000;
        #endregion プロパティ

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PassedPointsViewModel()
        {
            // Text "0" parses to 0, which equals the default _points, so Points stays 0 and
            // CheckValue fails until a count is entered.
            PointStr = 0.ToString();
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
            //初期値
            bool result = false;

            try
            {
                // Limits are inclusive: 1 and 10000 pass, 0 and 10001 fail.
                if (Points < MIN_VALUE || MAX_VALUE < Points || 0 == PointStr.Length)
                {
                    message = string.Format(Resources.W0007, MIN_VALUE, MAX_VALUE);
                }
                else
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                // An exception, such as PointStr being null at the Length read, is logged and
                // result stays false.
                MiscLibrary.OutputExceptionError(ex, null);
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
