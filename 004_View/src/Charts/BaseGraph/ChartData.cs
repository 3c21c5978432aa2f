using System;
using View.Common.Lib;

namespace View.Charts.BaseGraph
{
    /// <summary>
    /// チャートデータクラス
    /// </summary>
    public class ChartData
    {
        /// <summary>
        /// カウンタ
        /// </summary>
        public int Counter { get; set; }

        /// <summary>
        /// データ計測開始からのカウント
        /// </summary>
        public int LoggingCount { get; set; }

        /// <summary>
        /// 描画スタート点
        /// </summary>
        public int StartPoint { get; set; }

        /// <summary>
        /// 描画終了点
        /// </summary>
        public int LastPoint { get; set; }

        /// <summary>
        /// 描画点の配列
        /// </summary>
        public double[] PointAry { get; set; }

        /// <summary>
        /// 測定値の配列
        /// </summary>
        public double[] MeasuredValueAry { get; set; }

        /// <summary>
        /// マスターの配列
        /// </summary>
        public double[] MasterDataAry { get; set; }

        /// <summary>
        /// マスターと測定値の差分の配列
        /// </summary>
        public double[] MasterDifferenceAry { get; set; }

        /// <summary>
        /// 判定結果の配列
        /// </summary>
        public int[] JudgementResultAry { get; set; }

        /// <summary>
        /// アンプステータスの配列
        /// </summary>
        public int[] AmpStatusAry { get; set; }

        /// <summary>
        /// 外部入力結果の配列
        /// </summary>
        public int[] OuterInputAry { get; set; }

        /// <summary>
        /// 規格値の配配列
        /// </summary>
        public double[] FeaturedValueAry { get; set; }

        /// <summary>
        /// 規格値フォーカス
        /// </summary>
        public bool IsOutputFeatured { get; set; }

        /// <summary>
        /// タイムスタンプ
        /// </summary>
        public DateTime TimeStamp { get; set; }

        /// <summary>
        /// 測定開始か
        /// </summary>
        public bool IsStartData
        {
            get
            {
                // Only a chunk whose StartPoint is zero counts as the start of a run;
                // SetTimeSeries resets the running point to zero after the chunk carrying featured
                // values, so the next chunk starts at zero.
                return (StartPoint == 0);
            }
        }

        /// <summary>
        /// 要素初期化
        /// </summary>
        public ChartData()
        {
        }
    }
}
