using System.Net;
namespace NetworkInfo
{
    /// <summary>
    /// デバイス通信情報を操作するインターフェース
    /// </summary>
    public interface INetworkInfo
    {
        /// <summary> ErrorCode 処理成功。 </summary>
        public const int ERROR_SUCCESS = 0;
        /// <summary> ErrorCode 期待外情報アクセス。 </summary>
        public const int ERROR_INVALID_ARGUMENT = 1;
        /// <summary> ErrorCode サポート外情報アクセス。 </summary>
        public const int ERROR_NOT_SUPPORTED = 2;
        /// <summary> ErrorCode 入力情報未受信。 </summary>
        public const int ERROR_RECEIVE_ERROR = 3;
        /// <summary> ErrorCode 通信接続失敗。 </summary>
        public const int ERROR_NETWORK_ERROR = 4;

        /// <summary>
        /// デバイスのIPアドレス
        /// </summary>
        public string IPAddr { get; set; }

        /// <summary>
        /// デバイスのサブネットマスク
        /// </summary>
        public string SubnetMask { get; set; }

        /// <summary>
        /// デバイスのポート番号
        /// </summary>
        public int PortNo { get; set; }

        /// <summary>
        /// エラー時に送受信したエラー内容
        /// </summary>
        public string ErrorInfo { get; set; }

        /// <summary>
        /// デバイスに通信接続する。
        /// </summary>
        /// <returns>ERROR_SUCCESS</returns>
        public int Connect();

        /// <summary>
        /// デバイスとの通信接続を切断する。
        /// </summary>
        /// <returns>ERROR_SUCCESS</returns>
        public int Disconnect();

        /// <summary>
        /// MACアドレスを取得する
        /// </summary>
        /// <param name="address">endPointにnullをセットする。</param>
        public string GetMacAddress(IPAddress address);

        /// <summary>
        /// シリアル番号を取得する
        /// </summary>
        public string GetSerialNumber();

        /// <summary>
        /// デバイス識別情報を取得する
        /// </summary>
        /// <param name="port">ポート番号（0:マスタ）</param>
        /// <returns>デバイス識別</returns>
        public byte[] GetDeviceIdentity(byte port);

        /// <summary>
        /// マスタのモニタ情報を読み出す
        /// </summary>
        /// <param name="parameter">情報番号</param>
        /// <param name="result">[out]返答</param>
        /// <returns>エラーコード</returns>
        public int ReadMaster(short parameter, out byte[] result);

        /// <summary>
        /// マスタの機器情報を書き込む
        /// </summary>
        /// <param name="parameter">情報番号</param>
        /// <param name="value">設定値</param>
        /// <param name="result">[out]返答</param>
        /// <returns>エラーコード</returns>
        public int WriteMaster(short parameter, byte[] value, out byte[] result);

        /// <summary>
        /// ポート情報を読み出す
        /// </summary>
        /// <param name="parameter">情報番号</param>
        /// <param name="port">読み出すポート番号</param>
        /// <param name="result">[out]返答</param>
        /// <returns>エラーコード</returns>
        public int ReadPort(short parameter, byte port, out byte[] result);

        /// <summary>
        /// ポート情報を書き込む
        /// </summary>
        /// <param name="parameter">情報番号</param>
        /// <param name="port">書き込むポート番号</param>
        /// <param name="value">設定値</param>
        /// <param name="result">[out]返答</param>
        /// <returns>エラーコード</returns>
        public int WritePort(short parameter, byte port, byte[] value, out byte[] result);

        /// <summary>
        /// デバイスの情報を読み出す
        /// </summary>
        /// <param name="port">ポート番号</param>
        /// <param name="index">デバイスインデックス</param>
        /// <param name="subindex">デバイスサブインデックス</param>
        /// <param name="result">[out]読み出し結果</param>
        /// <returns>エラーコード</returns>
        public int ReadDevice(byte port, short index, byte subindex, out byte[] result);

        /// <summary>
        /// デバイスの情報を書き込む
        /// </summary>
        /// <param name="port">ポート番号</param>
        /// <param name="index">インデックス</param>
        /// <param name="subindex">サブインデックス</param>
        /// <param name="value">設定値</param>
        /// <param name="result">[out]読み出し結果</param>
        /// <returns>エラーコード</returns>
        public int WriteDevice(byte port, short index, byte subindex, byte[] value, out byte[] result);

        /// <summary>
        /// プロセスデータを読み出す
        /// </summary>
        /// <param name="port">ポート番号</param>
        /// <param name="result">Param1</param>
        /// <returns>エラーコード</returns>
        public int GetProcessDataIn(byte port, out byte[] result);

        /// <summary>
        /// 最終エラーコードを読み出す
        /// </summary>
        /// <param name="port">ポート番号</param>
        /// <param name="result">Param1</param>
        /// <returns>エラーコード</returns>
        public int ReadLastErrorCode(byte port, out byte[] result);

        /// <summary>
        /// ポート/マスタのイベント情報を読み出す
        /// </summary>
        /// <param name="port">ポート番号</param>
        /// <param name="result">Param1</param>
        /// <returns>エラーコード</returns>
        public int ReadEventData(byte port, out byte[] result);

        /// <summary>
        /// パラメータリードアウト時間取得
        /// </summary>
        /// <param name="format">表示指示</param>
        /// <param name="result">Param1</param>
        /// <returns>エラーコード</returns>
        public int ReadParameterReadoutTime(int format, out byte[] result);

        /// <summary>
        /// イベントエラーメッセージ取得
        /// </summary>
        /// <param name="result">Param1</param>
        /// <returns>エラーコード</returns>
        public int ReadEventErrorMessage(out byte[] result);

        /// <summary>
        /// オペレーションロック状態ミュート取得
        /// </summary>
        /// <param name="result">Param1</param>
        /// <returns>エラーコード</returns>
        public int GetOperationLock(out byte[] result);

        /// <summary>
        /// オペレーションロック状態ミュート設定
        /// </summary>
        /// <param name="command">試験指示</param>
        /// <param name="result">Param1</param>
        /// <returns>エラーコード</returns>
        public int SetOperationLock(byte command, out byte[] result);

        /// <summary>
        /// これ！探して状態 表示ON/OFF取得
        /// </summary>
        /// <param name="result">Param1</param>
        /// <returns>エラーコード</returns>
        public int GetFindMe(out byte[] result);

        /// <summary>
        /// これ！探して状態 表示ON/OFF設定
        /// </summary>
        /// <param name="command">試験指示</param>
        /// <param name="result">Param1</param>
        /// <returns>エラーコード</returns>
        public int SetFindMe(byte command, out byte[] result);

        /// <summary>
        /// 模型判別サムバリュー登録
        /// </summary>
        /// <param name="port">ポート番号</param>
        /// <param name="value">サムバリュー値</param>
        /// <param name="result"></param>
        /// <returns></returns>
        public int RegisterModelCheckThumb(byte port, byte[] value, out byte[] result);

        /// <summary>
        /// 模型判別サムバリュー取得
        /// </summary>
        /// <param name="port">ポート番号</param>
        /// <param name="result"></param>
        /// <returns></returns>
        public int ReadModelCheckThumb(byte port, out byte[] result);

        /// <summary>
        /// デバイス照合認証データ登録
        /// </summary>
        /// <param name="port">ポート番号</param>
        /// <param name="value">照合認証データ</param>
        /// <param name="result"></param>
        /// <returns></returns>
        public int RegisterVerificationData(byte port, byte[] value, out byte[] result);

        /// <summary>
        /// デバイス照合認証データ取得
        /// </summary>
        /// <param name="port">ポート番号</param>
        /// <param name="result"></param>
        /// <returns></returns>
        public int ReadVerificationData(byte port, out byte[] result);

        /// <summary>
        /// デバイスシリアル番号設定
        /// </summary>
        /// <param name="port">ポート番号</param>
        /// <param name="value">シリアル番号</param>
        /// <param name="result"></param>
        /// <returns></returns>
        public int SetSerialNumber(byte port, byte[] value, out byte[] result);

        /// <summary>
        /// バックアップ情報取得
        /// </summary>
        /// <param name="port">ポート番号</param>
        /// <param name="result"></param>
        /// <returns></returns>
        public int GetBackupInfo(byte port, out byte[] result);

        /// <summary>
        /// マスタ診断情報読み出し
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        public int GetDiagnosticInformation(out byte[] result);

        /// <summary>
        /// 出力過電流情報取得
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        public int GetOverCurrentStatus(out byte[] result);

        /// <summary>
        /// 出力過電流情報クリア
        /// </summary>
        /// <param name="value"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public int ClearOverCurrentStatus(int value, out byte[] result);

        /// <summary>
        /// ポート情報読み出し
        /// </summary>
        /// <param name="port">ポート番号</param>
        /// <param name="result"></param>
        /// <returns></returns>
        public int GetDeviceDiagnosticInformation(byte port, out byte[] result);

        /// <summary>
        /// 診断情報クリア
        /// </summary>
        /// <param name="target"></param>
        /// <param name="value"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public int ClearDeviceDiagnosticInformation(byte target, int value, out byte[] result);

        /// <summary>
        /// 全エラー情報コード取得
        /// </summary>
        /// <param name="patern">読分けもよう</param>
        /// <param name="result"></param>
        /// <returns></returns>
        public int GetAllChannelEventError(int patern, out byte[] result);
    }
}
