namespace PLC_Linkage
{
    /// <summary>
    /// PLC連携機能情報構造体のString中の言語定義
    /// </summary>
    public enum EnumLanguage : int
    {
        /// <summary>
        /// 英語
        /// </summary>
        English = 0,
        /// <summary>
        /// 日本語
        /// </summary>
        Japanese = 1
    }

}
