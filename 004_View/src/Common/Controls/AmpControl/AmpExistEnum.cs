using System.Windows;

namespace View.Common.Controls.AmpControl
{
    /// <summary>
    /// アンプの存否状態
    /// </summary>
    public enum AmpExistEnum //存否状態
    {
        /// <summary>
        /// 両方に存在
        /// </summary>
        Valid = 0,

        /// <summary>
        /// プロジェクトのみに存在
        /// </summary>
        ProjectOnly = 1,

        /// <summary>
        /// センサのみに存在
        /// </summary>
        SensorOnly = 2
    }
}
