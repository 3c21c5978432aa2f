using System.Windows;

namespace View.Charts.Trigger.DataSlope
{
    /// <summary>
    /// トリガー開始終了設定立ち上がり/立下り列挙型クラス
    /// </summary>
    public enum DataSlopeTypeEnum
    {
        /// <summary>
        /// 立ち上がり
        /// </summary>
        UP = 0,

        /// <summary>
        /// 立下り
        /// </summary>
        DOWN,
    }
}
