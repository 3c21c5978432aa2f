namespace View.Common.Controls.AmpControl
{
    /// <summary>
    /// エラー状態
    /// </summary>
    public enum AmpIconEnum //エラー状態
    {
        /// <summary>
        /// エラーなし
        /// </summary>
        None = 0,

        /// <summary>
        /// 警告
        /// </summary>
        WARNING = 1,

        /// <summary>
        /// エラー
        /// </summary>
        ERROR = 2
    }
}
