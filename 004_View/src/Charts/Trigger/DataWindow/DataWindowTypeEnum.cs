using System.Windows;

namespace View.Charts.Trigger.DataWindow
{
    /// <summary>
    /// トリガー開始終了設定INとOUT列挙型
    /// </summary>
    public enum DataWindowTypeEnum
    {
        /// <summary>
        /// IN
        /// </summary>
        IN = 0,

        /// <summary>
        /// OUT
        /// </summary>
        OUT,
    }
}
