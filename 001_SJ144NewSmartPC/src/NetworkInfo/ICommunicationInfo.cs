namespace NetworkInfo
{
    /// <summary>
    /// デバイス通信に使用するインターフェース
    /// </summary>
    public interface ICommunicationInfo
    {
        /// <summary>
        /// デバイスに通信接続する
        /// </summary>
        /// <param name="ip">デバイスのIPアドレス</param>
        /// <param name="port">デバイスのポート番号</param> 
        /// <returns>接続完了時trueを返却</returns>
        bool Connect(string ip, int port);

        /// <summary>
        /// デバイスとの通信接続を切断する
        /// </summary>
        void Disconnect();

        /// <summary>
        /// デバイスとの通信接続状態確認する
        /// </summary>
        bool IsConnected();

        /// <summary>
        /// コマンドを送信する
        /// </summary>
        /// <param name="sendData">送信データ</param>
        /// <returns>0以上:送信したデータバイト数</returns>
        int Send(byte[] sendData);

        /// <summary>
        /// レスポンスを受信する
        /// </summary>
        /// <param name="receiveBuff">受信レスポンス格納用</param>
        /// <param name="recvSize">受信予定データサイズ</param>
        /// <param name="type">領域違いメソッドのType用(デフォルト=0)  0:レスポンス全体用, 1:第1返答データ用 </param>
        /// <returns>0以上:受信したデータバイト数</returns>
        int Receive(byte[] receiveBuff, int recvSize, int type);       // n-9

        // n-12
        /// <summary> 通信情報(UR or SLMP)を設定し、コマンドを作成する。 </summary>
        public void SetProtocolType(ICommandInfo.CmdProtocolType protocolType);
    }
}
