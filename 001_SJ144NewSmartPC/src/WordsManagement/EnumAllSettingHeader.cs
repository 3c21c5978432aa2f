namespace WordsManagement
{
    /// <summary>
    /// [All Setting]ファイルのHeaderのMasterに続く、Word区分定義
    /// </summary>
    public enum EnumAllSettingHeader
    {
        /// <summary>
        /// ヘッダ：マスタ
        /// </summary>
        Header_Master = 0,
        /// <summary>
        /// ヘッダ：ポート
        /// </summary>
        Header_Port = 1,
        /// <summary>
        /// ヘッダ：デバイス
        /// </summary>
        Header_Device = 2,
        /// <summary>
        /// マスタのプロダクト名
        /// </summary>
        MasterProductName = 3,
        /// <summary>
        /// マスタのシリアル番号
        /// </summary>
        MasterSerialNumber = 4,
        /// <summary>
        /// IPアドレス
        /// </summary>
        MasterIPAddress = 5
    }
}
