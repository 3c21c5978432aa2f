namespace Model.AMP
{
    /// <summary>
    /// バンク設定値
    /// </summary>
    public class BankSetting
    {
        /// <summary>
        /// ツメ 有効期間で上昇した既定値以上の変位を検出しました。判定条件「HH」を満たしました。
        /// </summary>
        public int HighTH { get; set; }

        /// <summary>
        /// 溶け 有効期間で下降した既定値以上の変位を検出しました。判定条件「LL」を満たしました。
        /// </summary>
        public int LowTH { get; set; }

        /// <summary>
        /// ZERO RESET の確定表示
        /// </summary>
        public int ZeroResetDisplay { get; set; }

        /// <summary>
        /// ZERO RESET の確定位置 現在値の何%をゼロリセットの確定位置にするか
        /// </summary>
        public int ZeroResetLevel { get; set; }

        /// <summary>
        /// ZERO RESET の確定状態
        /// </summary>
        public int ZeroResetFlag { get; set; }

        /// <summary>
        /// アナログ出力スケーリング 有効
        /// </summary>
        public int AnalogOutputScaling { get; set; }

        /// <summary>
        /// アナログ出力スケーリング 最大値
        /// </summary>
        public int AnalogOutputHighTH { get; set; }

        /// <summary>
        /// アナログ出力スケーリング 最小値
        /// </summary>
        public int AnalogOutputLowTH { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BankSetting()
        {
            // Every constructed instance starts from the same values that Init() restores, so a
            // new object and a reset object are indistinguishable.
            Init();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Init()
        {
            // All bank values reset to 0, including both threshold pairs; callers that need a
            // usable threshold range must set it after Init().
            HighTH = 0;
            LowTH = 0;
            ZeroResetDisplay = 0;
            ZeroResetFlag = 0;
            ZeroResetLevel = 0;
            AnalogOutputScaling = 0;
            AnalogOutputHighTH = 0;
            AnalogOutputLowTH = 0;
        }

        /// <summary>
        /// コピー（ディープコピー）
        /// </summary>
        /// <returns></returns>
        public BankSetting DeepCopy()
        {
            // MemberwiseClone is a full copy here only because every field is an int; adding a
            // reference-type field would make copies share it.
            return (BankSetting)this.MemberwiseClone();
        }
    }
}
