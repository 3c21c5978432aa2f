namespace Model.AMP
{
    /// <summary>
    /// I/O設定値
    /// </summary>
    public class IOSetting
    {
        /// <summary>
        /// OUT判定 出力設定
        /// </summary>
        public int OutputLogic { get; set; }

        /// <summary>
        /// ホールド関数
        /// </summary>
        public int Hold { get; set; }

        /// <summary>
        /// 自己トリガレベル
        /// </summary>
        public int SelfTriggerLevel { get; set; }

        /// <summary>
        /// タイマ動作モード
        /// </summary>
        public int TimerMode { get; set; }

        /// <summary>
        /// タイマ動作時間
        /// </summary>
        public int TimerTime { get; set; }

        /// <summary>
        /// ヒステリシス幅
        /// </summary>
        public int HysteresisWidth { get; set; }

        /// <summary>
        /// 入力切替方式
        /// </summary>
        public int InputSwichType { get; set; }

        /// <summary>
        /// 外部入力禁止
        /// </summary>
        public int OuterInput { get; set; }

        /// <summary>
        /// ゼロリセットメモリ
        /// </summary>
        public int ZeroResetMemory { get; set; }

        /// <summary>
        /// 同調選択
        /// </summary>
        public int Syncronizetion { get; set; }

        /// <summary>
        /// 連キープ機能
        /// </summary>
        public int KeepFunction { get; set; }

        /// <summary>
        /// 連キープ回数
        /// </summary>
        public int KeepCount { get; set; }

        /// <summary>
        /// 非測定時の出力レベル
        /// </summary>
        public int NonMeasurementOutputLevel5V { get; set; }

        /// <summary>
        /// 非測定時の出力レベル
        /// </summary>
        public int NonMeasurementOutputLevel1Vto5V { get; set; }

        /// <summary>
        /// 非測定時の出力レベル
        /// </summary>
        public int NonMeasurementOutputLevel0Vto5V { get; set; }

        /// <summary>
        /// 非測定時の出力レベル
        /// </summary>
        public int NonMeasurementOutputLevel4mAto20mA { get; set; }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IOSetting()
        {
            // Defaults are applied through Init() so a reset matches a freshly built object.
            Init();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Init()
        {
            OutputLogic = 0;
            Hold = 0;
            SelfTriggerLevel = 0;
            TimerMode = 0;
            // TimerTime defaults to 1 rather than 0, unlike the other timer and logic fields.
            TimerTime = 1;
            HysteresisWidth = 0;
            OuterInput = 0;
            InputSwichType = 0;
            // OuterInput is assigned twice in this method; both assignments store 0, so the result
            // is the same.
            OuterInput = 0;
            ZeroResetMemory = 0;
            Syncronizetion = 0;
            KeepFunction = 0;
            KeepCount = 0;
			// Each analog range keeps its own non-measurement output level default: 11, 5, 6 and
			// 17 for the 5V, 1-5V, 0-5V and 4-20mA properties.
			NonMeasurementOutputLevel5V = 11;
            NonMeasurementOutputLevel1Vto5V = 5;
            NonMeasurementOutputLevel0Vto5V = 6;
            NonMeasurementOutputLevel4mAto20mA = 17;
        }

        /// <summary>
        /// コピー（ディープコピー）
        /// </summary>
        /// <returns></returns>
        public IOSetting DeepCopy()
        {
            // All fields are int, so the member-wise clone yields an independent copy.
            return (IOSetting)this.MemberwiseClone();
        }
    }
}
