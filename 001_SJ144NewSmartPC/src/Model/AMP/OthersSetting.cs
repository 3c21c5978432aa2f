namespace Model.AMP
{
    /// <summary>
    /// その他設定値
    /// </summary>
    public class OthersSetting
    {
        /// <summary>
        /// 言語
        /// </summary>
        public int Language { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OthersSetting()
        {
            // Defaults come from Init() so constructor and reset agree.
            Init();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Init()
        {
            // Language defaults to 1, not 0.
            Language = 1;
        }

        /// <summary>
        /// コピー（ディープコピー）
        /// </summary>
        /// <returns></returns>
        public OthersSetting DeepCopy()
        {
            // The single int field makes the member-wise clone an independent copy.
            return (OthersSetting)this.MemberwiseClone();
        }
    }
}
