using System;
using View.Common.DataStruct;

namespace View.Charts.BaseGraph
{
    /// <summary>
    /// グラフの制限値を管理するクラス
    /// </summary>
    public class ChartLimits : IDisposable
    {
        /// <summary>
        /// The fixed Y range for the judgement chart is 0 to 6; it does not change with the scale
        /// index.
        /// </summary>
        private static readonly double CHART_JUDG_Y_MIN = 0;

        private static readonly double CHART_JUDG_Y_MAX = 6;
        /// <summary>
        /// The steps run 1-2-5; the last field is always 4.2 times the first. Example: 100 gives
        /// 420.
        /// </summary>
        private static ChartScale[] _measureScaleXArray = {
                                                     new ChartScale(  100,   -100,   420),
                                                     new ChartScale(  200,   -200,   840),
                                                     new ChartScale(  500,   -500,  2100),
                                                     new ChartScale( 1000,  -1000,  4200),
                                                     new ChartScale( 2000,  -2000,  8400),
                                                     new ChartScale( 5000,  -5000,  21000),
                                                     new ChartScale( 10000,-10000,  42000)
                                                     };

        /// <summary>
        /// Y steps also run 1-2-5; the second field is -2 times the first and the third is 2.5
        /// times the first. Example: 0.1 gives -0.2 and 0.25.
        /// </summary>
        private static ChartScale[] _scaleYArray = {
                                                new ChartScale( 0.005,   -0.01,  0.0125),
                                                new ChartScale( 0.01,    -0.02,    0.025),
                                                new ChartScale( 0.02,    -0.04,     0.05),
                                                new ChartScale( 0.05,     -0.1,    0.125),
                                                new ChartScale( 0.1,      -0.2,    0.250),
                                                new ChartScale( 0.2,      -0.4,    0.500),
                                                new ChartScale( 0.5,       -1,      1.25),
                                                new ChartScale( 1,         -2,      2.50),
                                                new ChartScale( 2,         -4,      5.00),
                                                new ChartScale( 5,        -10,     12.50),
                                                new ChartScale( 10,       -20,     25.00),
                                                new ChartScale( 20,       -40,     50.00),
                                                new ChartScale( 50,      -100,    125.00),
                                                new ChartScale( 100,     -200,    250.00),
                                                new ChartScale( 200,     -400,    500.00),
                                                new ChartScale( 500,    -1000,   1250.00),
                                                new ChartScale( 1000,   -2000,   2500.00),
                                                new ChartScale( 2000,   -4000,   5000.00),
                                                new ChartScale( 5000,  -10000,  12500.00),
                                                new ChartScale( 10000, -20000,  25000.00),
                                                new ChartScale( 20000, -40000,  50000.00)
                                                };

        /// <summary>
        /// These steps do not follow the 1-2-5 pattern the other tables use. Example: 10 gives -1
        /// and 51.
        /// </summary>
        private static ChartScale[] _featureScaleXArray =
                                                {
                                                new ChartScale(     10,   -1,      51),
                                                new ChartScale(     25,   -2,     102),
                                                new ChartScale(     50,   -4,     204),
                                                new ChartScale(    100,  -10,     510),
                                                new ChartScale(    250,  -20,    1020),
                                                };

        private static ChartScale _judgeScaleY = new ChartScale(0, CHART_JUDG_Y_MIN, CHART_JUDG_Y_MAX);

        private int _measureXIndex;
        private int _measureYIndex;
        private int _diffYIndex;
        private int _featureXIndex;
        private int _featureYIndex;

        private bool _disposedValue;

        /// <summary>
        /// インスタンスを初期化
        /// </summary>
        public ChartLimits()
        {
            _measureXIndex = 0;
            _measureYIndex = 0;
            _diffYIndex = 0;
            _featureXIndex = 0;
            _featureYIndex = 0;
        }

        /// <summary>
        /// スケールのインデックスを設定する。
        /// </summary>
        /// <param name="xScale">Xスケール</param>
        /// <param name="yScale">Yスケール</param>
        public void SetScaleIndex(int xScale, int yScale)
        {
            // Indexes are stored unchecked; GetChartScaleXmeas and GetChartScaleYmeas clamp them
            // later, on read.
            _measureXIndex = xScale;
            _measureYIndex = yScale;
        }

        /// <summary>
        /// 差分Yスケールのインデックスを設定する。
        /// </summary>
        /// <param name="yScale">Yスケール</param>
        public void SetDiffScaleIndex(int yScale)
        {
            _diffYIndex = yScale;
        }

        /// <summary>
        /// 特徴点のスケール設定
        /// </summary>
        public void SetFeatureScaleIndex(int xScale, int yScale)
        {
            _featureXIndex = xScale;
            _featureYIndex = yScale;
        }

        /// <summary>
        /// X軸のスケールのインデックスを取得する。
        /// </summary>
        /// <returns>X軸のスケールのインデックス</returns>
        public int GetScaleX()
        {
            return _measureXIndex;
        }

        /// <summary>
        /// X軸のスケールのインデックスを1つアップする。
        /// </summary>
        public void UpScaleX()
        {
            // Up and down stop at the table ends instead of wrapping.
            if (_measureXIndex >= _measureScaleXArray.Length - 1)
            {
                return;
            }

            _measureXIndex++;
        }

        /// <summary>
        /// X軸のスケールのインデックスを1つダウンする。
        /// </summary>
        public void DownScaleX()
        {
            if (_measureXIndex <= 0)
            {
                return;
            }

            _measureXIndex--;
        }

        /// <summary>
        /// X 測定値スケールを取得する。
        /// </summary>
        /// <returns>Xスケール</returns>
        public ChartScale GetChartScaleXmeas()
        {
            // The index is clamped and stored, so a value set out of range is corrected the first
            // time it is read.
            if (_measureXIndex < 0)
            {
                _measureXIndex = 0;
            }

            if (_measureXIndex >= _measureScaleXArray.Length)
            {
                _measureXIndex = _measureScaleXArray.Length - 1;
            }

            return _measureScaleXArray[_measureXIndex];
        }

        /// <summary>
        /// Y軸のスケールのインデックスを取得する。
        /// </summary>
        /// <returns>Y軸のスケールのインデックス</returns>
        public int GetScaleY()
        {
            return _measureYIndex;
        }

        /// <summary>
        /// Y軸のスケールのインデックスを1つアップする。
        /// </summary>
        public void UpScaleY()
        {
            if (_measureYIndex >= _scaleYArray.Length - 1)
            {
                return;
            }

            _measureYIndex++;
        }

        /// <summary>
        /// Y軸のスケールのインデックスを1つダウンする。
        /// </summary>
        public void DownScaleY()
        {
            if (_measureYIndex <= 0)
            {
                return;
            }

            _measureYIndex--;
        }

        /// <summary>
        /// Yメスリスケールを取得する。
        /// </summary>
        /// <returns>Yスケール</returns>
        public ChartScale GetChartScaleYmeas()
        {
            if (_measureYIndex < 0)
            {
                _measureYIndex = 0;
            }

            if (_measureYIndex >= _scaleYArray.Length)
            {
                _measureYIndex = _scaleYArray.Length - 1;
            }

            return _scaleYArray[_measureYIndex];
        }

        /// <summary>
        /// Y判定スケールを取得する。
        /// </summary>
        /// <returns>Yスケール</returns>
        public ChartScale GetChartScaleYjudge()
        {
            return _judgeScaleY;
        }

        /// <summary>
        /// 特徴点同期Xスケールのインデックスを取得する。
        /// </summary>
        /// <returns>Xスケールのインデックス</returns>
        public int GetFeatureScaleX()
        {
            return _featureXIndex;
        }

        /// <summary>
        /// X軸のスケールのインデックスを1つアップする。
        /// </summary>
        public void UpScaleFeatureX()
        {
            // These steppers go past the end first and then clamp back, so the result is the same
            // as a check-first stepper.
            _featureXIndex++;
            if (_featureXIndex >= _featureScaleXArray.Length)
            {
                _featureXIndex = _featureScaleXArray.Length - 1;
            }
        }

        /// <summary>
        /// X軸のスケールのインデックスを1つダウンする。
        /// </summary>
        public void DownScaleFeatureX()
        {
            _featureXIndex--;
            if (_featureXIndex < 0)
            {
                _featureXIndex = 0;
            }
        }

        /// <summary>
        /// 特徴点同期Xスケールを取得する。
        /// </summary>
        /// <returns>Xスケール</returns>
        public ChartScale GetChartScaleXfeatures()
        {
            if (_featureXIndex < 0)
            {
                _featureXIndex = 0;
            }
            else if (_featureXIndex >= _featureScaleXArray.Length)
            {
                _featureXIndex = _featureScaleXArray.Length - 1;
            }

            return _featureScaleXArray[_featureXIndex];
        }

        /// <summary>
        /// 特徴点同期Yスケールのインデックスを取得する。
        /// </summary>
        /// <returns>Yスケールのインデックス</returns>
        public int GetFeatureScaleY()
        {
            return _featureYIndex;
        }

        /// <summary>
        /// Y軸のスケールのインデックスを1つアップする。
        /// </summary>
        public void UpScaleFeatureY()
        {
            _featureYIndex++;
            // The feature Y scale uses the same table as the measurement Y scale.
            if (_featureYIndex >= _scaleYArray.Length)
            {
                _featureYIndex = _scaleYArray.Length - 1;
            }
        }

        /// <summary>
        /// Y軸のスケールのインデックスを1つダウンする。
        /// </summary>
        public void DownScaleFeatureY()
        {
            _featureYIndex--;
            if (_featureYIndex < 0)
            {
                _featureYIndex = 0;
            }
        }

        /// <summary>
        /// 特徴点同期Yスケールを取得する。
        /// </summary>
        /// <returns>Yスケール</returns>
        public ChartScale GetChartScaleYfeatures()
        {
            if (_featureYIndex < 0)
            {
                _featureYIndex = 0;
            }
            else if (_featureYIndex >= _scaleYArray.Length)
            {
                _featureYIndex = _scaleYArray.Length - 1;
            }

            return _scaleYArray[_featureYIndex];
        }

        /// <summary>
        /// Y差分軸のスケールのインデックスを取得する。
        /// </summary>
        /// <returns>Y軸のスケールのインデックス</returns>
        public int GetDiffScaleY()
        {
            return _diffYIndex;
        }

        /// <summary>
        /// Y差分軸のスケールのインデックスを1つアップする。
        /// </summary>
        public void UpScaleDiffY()
        {
            _diffYIndex++;
            if (_diffYIndex >= _scaleYArray.Length)
            {
                _diffYIndex = _scaleYArray.Length - 1;
            }
        }

        /// <summary>
        /// Y差分軸のスケールのインデックスを1つダウンする。
        /// </summary>
        public void DownScaleDiffY()
        {
            _diffYIndex--;
            if (_diffYIndex < 0)
            {
                _diffYIndex = 0;
            }
        }

        /// <summary>
        /// Y差分スケールを取得する。
        /// </summary>
        /// <returns>Yスケール</returns>
        public ChartScale GetChartScaleYdiff()
        {
            if (_diffYIndex < 0)
            {
                _diffYIndex = 0;
            }

            if (_diffYIndex >= _scaleYArray.Length)
            {
                _diffYIndex = _scaleYArray.Length - 1;
            }

            return _scaleYArray[_diffYIndex];
        }

        #region IDisposable Support
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                // The scale tables are static and shared by every instance, so they stay.
                _disposedValue = true;
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
