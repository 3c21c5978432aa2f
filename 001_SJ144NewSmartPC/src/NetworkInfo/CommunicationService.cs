namespace NetworkInfo
{
    /// <summary>
    /// Thin wrapper over ICommunicationInfo; all return codes pass through unchanged.
    /// </summary>
    public class CommunicationService
    {
        private readonly ICommunicationInfo _communicationInfo;

        public CommunicationService(ICommunicationInfo communicationInfo)
        {
            _communicationInfo = communicationInfo;
        }

        /// <summary>
        /// シーケンス機と通信セッション 接続
        /// </summary>
        /// <param name="ip">PCのIPアドレス</param>
        /// <param name="port">ポート番号</param>
        /// <returns>ture:成功 false:失敗</returns>
        public bool Connect(string ip, int port)
        {
            // With CommunicationInfo, this returns true or throws; it never reports failure as
            // false.
            return _communicationInfo.Connect(ip, port);
        }


        /// <summary>
        /// シーケンス機と通信セッション 切断
        /// </summary>
        public void Disconnect()
        {
            _communicationInfo.Disconnect();
        }


        /// <summary>
        /// シーケンス機と通信セッション 接続
        /// </summary>
        /// <returns>接続成否</returns>
        public bool IsConnected()
        {
            return _communicationInfo.IsConnected();
        }


        /// <summary>
        /// 送信
        /// </summary>
        /// <param name="sendData"> 送信データ</param>
        /// <returns> >0　送信バイト数　\n
        ///           0　          \n
        ///           <0 エラー 戻り値参照 </returns>
        public int Send(byte[] sendData)
        {
            // With CommunicationInfo, 1 means sent, -1 means a network fault or no client, and 0
            // means some other exception.
            return _communicationInfo.Send(sendData);
        }


        /// <summary>
        /// 受信
        /// </summary>
        /// <param name="receiveBuff">受信バッファ</param>
        /// <param name="recvSize">受信サイズ (0可変長)</param>
        /// <param name="type">受信タイプ</param>
        /// <returns> >0　受信バイト数　    \n
        ///           0　          　　      \n
        ///           <0 エラー 戻り値参照 </returns>
        public int Receive(byte[] receiveBuff, int recvSize, int type)
        {
            // 0 can mean an oversize request, a non-network exception or an empty read, so callers
            // must not treat 0 as success.
            return _communicationInfo.Receive(receiveBuff, recvSize, type);
        }

        #region プロトコル切り替え用
        // プロトコルによって送信メッセージ作成のメソッドを切り替えるようにする
        public void SetProtocolType(ICommandInfo.CmdProtocolType protocolType)
        {
            // Call this together with CommandService.SetProtocolType so that sending and receiving
            // use the same protocol.
            _communicationInfo.SetProtocolType(protocolType);
        }
        #endregion

    }
}
