namespace Model.AMP
{
    /// <summary>
    /// 基本設定値
    /// </summary>
    public class BasicSetting
    {
        /// <summary>
        /// 計測間隔
        /// </summary>
        public int MeasurementInterval { get; set; }

        /// <summary>
        /// 調整動作
        /// </summary>
        public int AdjustmentOperation { get; set; }

        /// <summary>
        /// 厚さクリアー
        /// </summary>
        public int Tickness { get; set; }

        /// <summary>
        /// アナログ出力
        /// </summary>
        public int AnalogOutput { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BasicSetting()
        {
            Init();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Init()
        {
            // Defaults differ from zero: MeasurementInterval 3 and AnalogOutput 2 are the factory
            // values restored by Init().
            MeasurementInterval = 3;
            AdjustmentOperation = 0;
            Tickness = 0;
            AnalogOutput = 2;
        }

        /// <summary>
        /// コピー（ディープコピー）
        /// </summary>
        /// <returns></returns>
        public BasicSetting DeepCopy()
        {
            // Shallow clone suffices while all members stay value types.
            return (BasicSetting)this.MemberwiseClone();
        }
    }
}
