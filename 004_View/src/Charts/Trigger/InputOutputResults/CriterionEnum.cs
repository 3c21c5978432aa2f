using System.Windows;

namespace View.Charts.Trigger.InputOutputResults
{
    /// <summary>
    /// トリガー開始終了設定OFF/ONとON/OFF列挙型クラス
    /// </summary>
    public enum CriterionEnum
    {
        /// <summary>
        /// OFF/ON
        /// </summary>
        OFF_ON = 0,

        /// <summary>
        /// ON/OFF
        /// </summary>
        ON_OFF,
    }
}
