namespace Model.AMP
{
    /// <summary>
    /// 測定設定値
    /// </summary>
    public class MeasurementSetting
    {
        /// <summary>
        /// 平均回数
        /// </summary>
        public int AverageTimes { get; set; }

        /// <summary>
        /// 測定スケーリング
        /// </summary>
        public int MeasurementScaling { get; set; }

        /// <summary>
        /// 表示前1
        /// </summary>
        public int DisplayBeforeScaling1 { get; set; }
        
        /// <summary>
        /// 表示後1
        /// </summary>
        public int DisplayAfterScaling1 { get; set; }

        /// <summary>
        /// 表示前2
        /// </summary>
        public int DisplayBeforeScaling2 { get; set; }

        /// <summary>
        /// 表示後2
        /// </summary>
        public int DisplayAfterScaling2 { get; set; }

        /// <summary>
        /// 検知面
        /// </summary>
        public int DetectionSurface { get; set; }

        /// <summary>
        /// 測定値の方向
        /// </summary>
        public int MeasuredValueDirection { get; set; }

        /// <summary>
        /// 差分出力
        /// </summary>
        public int Differencial { get; set; }

        /// <summary>
        /// 差分周期
        /// </summary>
        public int DifferencialCycle { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MeasurementSetting()
        {
            // New instances carry the same defaults Init() restores.
            Init();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Init()
        {
            // AverageTimes defaults to 4 and DifferencialCycle to 1; the scaling points all start
            // at 0.
            AverageTimes = 4;
            MeasurementScaling = 0;
            DisplayBeforeScaling1 = 0;
            DisplayAfterScaling1 = 0;
            DisplayBeforeScaling2 = 0;
            DisplayAfterScaling2 = 0;
            DetectionSurface = 0;
            MeasuredValueDirection = 0;
            Differencial = 0;
            DifferencialCycle = 1;
        }

        /// <summary>
        /// コピー（ディープコピー）
        /// </summary>
        /// <returns></returns>
        public MeasurementSetting DeepCopy()
        {
            // Member-wise clone is a full copy because every field is a value type.
            return (MeasurementSetting)this.MemberwiseClone();
        }
    }
}
