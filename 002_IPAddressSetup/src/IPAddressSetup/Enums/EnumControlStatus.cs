namespace IPAddressSetup.Enums
{
    /// <summary>
    /// The numeric values are explicit, so code that stores or compares the numbers stays stable.
    /// </summary>
    public enum EnumControlStatus
    {
        /// <summary>
        /// 通常の状態
        /// </summary>
        Normal = 0,

        /// <summary>
        /// 読み取り専用(リードオンリー)
        /// </summary>
        ReadOnly = 1,

        /// <summary>
        /// 入力不可(モノクロでアンアクティブ状態)
        /// </summary>
        Unable = 2
    }
}
