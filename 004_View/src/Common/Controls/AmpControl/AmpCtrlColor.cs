namespace View.Common.Controls.AmpControl
{
    /// <summary>
    /// アンプ情報表示部の状態
    /// </summary>
    public enum AmpCtrlColor
    {
        /// <summary>
        /// 通常表示
        /// </summary>
        Normal = 0,

        /// <summary>
        /// 選択されている
        /// </summary>
        Selected = 1
    }
}
