namespace WordsManagement
{
    /// <summary>
    /// Word情報構造体のStringName中の言語定義
    /// </summary>
    public enum EnumLanguage
    {
        /// <summary>
        /// 英語
        /// </summary>
        English = 0,
        /// <summary>
        /// 日本語
        /// </summary>
        Japanese = 1 ,
        /// <summary>
        /// 韓国語
        /// </summary>
        Korean = 2
    }

}
