namespace Model.AMP
{
    /// <summary>
    /// ディスプレイ設定値
    /// </summary>
    public class DisplaySetting
    {
        /// <summary>
        /// 画面反転
        /// </summary>
        public int Reverse { get; set; }

        /// <summary>
        /// 明るさ
        /// </summary>
        public int Brightness { get; set; }

        /// <summary>
        /// 桁数
        /// </summary>
        public int Digits { get; set; }

        /// <summary>
        /// ヘッドのディスプレイの表示モード
        /// </summary>
        public int HeadDisplayMode { get; set; }

        /// <summary>
        /// ディスプレイ再通電時の表示
        /// </summary>
        public int StartupDisplay { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DisplaySetting()
        {
            // Constructor and Init() share one set of defaults.
            Init();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Init()
        {
            // Every display option defaults to 0.
            Reverse = 0;
            Brightness = 0;
            Digits = 0;
            HeadDisplayMode = 0;
            StartupDisplay = 0;
        }

        /// <summary>
        /// コピー（ディープコピー）
        /// </summary>
        /// <returns></returns>
        public DisplaySetting DeepCopy()
        {
            // Copy is independent only while the class holds value-type fields alone.
            return (DisplaySetting)this.MemberwiseClone();
        }
    }
}
