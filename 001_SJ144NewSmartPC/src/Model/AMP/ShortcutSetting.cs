namespace Model.AMP
{
    /// <summary>
    /// ショートカット設定値
    /// </summary>
    public class ShortcutSetting
    {
        /// <summary>
        /// バンク 番号
        /// </summary>
        public int BankNo { get; set; }

        /// <summary>
        /// キーロック
        /// </summary>
        public int KeyLock { get; set; }

        /// <summary>
        /// 設定の交差
        /// </summary>
        public int SettingIntersection { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ShortcutSetting()
        {
            // New instances start from the Init() defaults.
            Init();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Init()
        {
            // Bank number, key lock and intersection all default to 0.
            BankNo = 0;
            KeyLock = 0;
            SettingIntersection = 0;
        }
        /// <summary>
        /// コピー（ディープコピー）
        /// </summary>
        /// <returns></returns>
        public ShortcutSetting DeepCopy()
        {
            // Only value-type fields, so the member-wise clone does not share state.
            return (ShortcutSetting)this.MemberwiseClone();
        }
    }
}
