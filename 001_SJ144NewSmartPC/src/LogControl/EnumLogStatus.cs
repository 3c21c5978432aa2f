namespace LogControl
{
    /// <summary>
    /// ログコントロールのステータス
    /// </summary>
    public enum EnumLogStatus
    {
        /// <summary> エラーなし </summary>
        NoError = 0,
        /// <summary> ファイルエラー : ファイルがレディ状態でない</summary>
        FileError_NotReady = 1,
        /// <summary> ファイルエラー : ファイル空き 容量なし</summary>
        FileError_NoSpace = 2,
        /// <summary> ファイルエラー : ファイルオープン失敗</summary>
        FileError_Open = 3,
        /// <summary> ファイルエラー : ファイル書き込み失敗</summary>
        FileError_Write = 4,
        /// <summary> ファイルエラー : ファイルが既に存在</summary>
        ExistSameFile = 5,
        /// <summary> 例外エラー:Logcreate時のQueueのnull</summary>
        ExceptionError = 6
    }
}
