/*
 * Sends and receives datagrams for the sequencer over a UDP client wrapper. Connect creates or
 * resets the wrapper and sets its remote endpoint. Send and Receive then use that same wrapper,
 * and Disconnect drops it so both return -1 until the next Connect. Receive assembles datagrams
 * into the caller's buffer until a requested size is reached, and for UC2Legacy ASCII traffic
 * stops early at a CRLF-terminated datagram. Errors come back as return codes: -1 for I/O or
 * socket failures and 0 for other exceptions.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using NLog;

namespace NetworkInfo
{
    /// <summary>
    /// 通信接続 通信バッファ サイズ
    /// </summary>
    public class CommunicationInfo : ICommunicationInfo
    {
        /// <summary>
        /// 一時バッファサイズ
        /// </summary>
        public const int TEMP_BUFFER_SIZE = 1024;

        /// <summary>
        /// 通信タイプ
        /// </summary>
        public const int TYPE_BINALY = 1;
        /// <summary>
        /// Together with the UC2Legacy protocol, this receive type enables the CRLF stop in
        /// Receive.
        /// </summary>
        public const int TYPE_ASCII = 2;

        /// <summary>
        /// 通信タイムアウト値
        /// </summary>
        public const int RW_TIMEOUT = 10000;
        public const int NF_TIMEOUT = 5000;

        /// <summary>
        /// 接続タイムアウト値
        /// </summary>
        private const int CONNECT_TIMEOUT = 3000;

        /// <summary>
        /// Only Receive writes to this logger, and only for I/O and socket exceptions. Send reports
        /// failures through its return value alone.
        /// </summary>
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// 現在のタイムアウト値
        /// </summary>
        public int TimeoutValue { get; set; }

        /// <summary>
        /// udpClientクラスのラップクラス
        /// </summary>
        private UdpClientWrapper udpClient;

        /// <summary>
        /// テンポラリバッファ
        /// </summary>
        private byte[] tmpBuff { get; set; }

        /// <summary>
        /// 通信プロトコルを管理
        /// デフォルトはSLMP
        /// </summary>
        private ICommandInfo.CmdProtocolType cmdProtocolType = ICommandInfo.CmdProtocolType.SLMP;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CommunicationInfo()
        {
            udpClient = null;
            // TimeoutValue is applied to the socket only in Connect. Receive overwrites the socket
            // timeout with RW_TIMEOUT on every call.
            TimeoutValue = RW_TIMEOUT;
            // Each Receive replaces this array with the one returned by the wrapper, so its
            // initial size does not bound incoming datagrams.
            tmpBuff = new byte[TEMP_BUFFER_SIZE];
        }



        /// <summary>
        /// コンストラクタ
        /// udpClientWrapperを渡すためのコンストラクタ
        /// </summary>
        public CommunicationInfo(UdpClientWrapper udpClientWrapper)
        {
            // An injected wrapper is kept as is. Connect later closes it, or disposes and replaces
            // it if its Client is null, before connecting.
            udpClient = udpClientWrapper;
            TimeoutValue = RW_TIMEOUT;
            tmpBuff = new byte[TEMP_BUFFER_SIZE];
        }

        /// <summary>
        /// シーケンス機と通信セッション 接続
        /// </summary>
        /// <param name="ip">PCのIPアドレス</param>
        /// <param name="port">ポート番号</param>
        /// <returns>ture:成功 false:失敗</returns>
        public bool Connect(string ip, int port)
        {
            // 通信オブジェクト udpClient が null でないか
            if (udpClient == null)
            {
                // 通信バッファ指定
                udpClient = new UdpClientWrapper();
            }
            // 通信オブジェクト のソケットの設定が null でないか
            else if (udpClient.Client == null)
            {
                // 通信切断
                udpClient.Dispose();

                // 再インスタンス化
                udpClient = new UdpClientWrapper();
            }
            else
            {
                // 通信を切る
                udpClient.Close();
            }

            // 接続
            udpClient.Connect(ip, port);

            // タイムアウト設定
            udpClient.Client.ReceiveTimeout = TimeoutValue;

            // Always true. Nothing in Connect catches exceptions, so a failure propagates to the
            // caller instead.
            return (true);
        }

        /// <summary>
        /// シーケンス機と通信セッション 切断
        /// </summary>
        public void Disconnect()
        {
            // NULL比較
            if (udpClient != null)
            {
                // udp通信切断
                udpClient.Close();

                // 解放
                udpClient.Dispose();

                // 初期化
                udpClient = null;
            }
        }

        /// <summary>
        /// シーケンス機と通信セッション 接続
        /// </summary>
        /// <returns>接続成否</returns>
        public bool IsConnected()
        {
            // After Disconnect, or before any Connect when the parameterless constructor was used,
            // there is no wrapper, so this reports not connected.
            if (udpClient == null)
            {
                return false;
            }

            // UDPハンドル チェック
            return (udpClient.Active());
        }

        // 送信
        public int Send(byte[] sendData)
        {
            try
            {
                // 通信オブジェクト udpClient が null でないか
                if (udpClient == null)
                {
                    // Sending before Connect or after Disconnect returns -1, the same code used
                    // for socket failures.
                    return -1;
                }

                // 送信
                udpClient.Send(sendData, sendData.Length);
            }
            catch (System.Exception e)
            {
                // A null sendData throws inside the try and lands in the else branch, so it
                // returns 0 rather than -1.
                if (e is IOException ||
                    e is SocketException)
                {
                    return -1;
                }
                else
                {
                    //  0116 プログラム不正エラー
                    return 0;
                }
            }

            // Success returns 1, not the number of bytes sent.
            return 1;
        }


        //******************************************
        // 受信処理
        // 引数
        //      receiveBuff -  受信バッファ
        //      recvSize    -  受信サイズ (0 可変長)
        //      type        -  受信タイプ
        // 戻り値
        //      実際受信したバッファサイズ
        //      エラー <0
        // 備考
        //      [型]受信戻り値(正常終了の場合) 
        //******************************************
        public int Receive(byte[] receiveBuff, int recvSize, int type)
        {
            // The running write offset into receiveBuff, and also the return value.
            int wAllSize = 0;
            int tmpBuffLen = TEMP_BUFFER_SIZE;
            int wSize = 0;
            // Fixed at RW_TIMEOUT, so every receive waits up to 10 seconds whatever TimeoutValue
            // holds. A timeout raises SocketException and returns -1.
            int wTimeout = RW_TIMEOUT;

            // 受信サイズチェック
            if ((recvSize > TEMP_BUFFER_SIZE))
            {
                // A request above 1024 bytes returns 0 without reading anything.
                return (0);
            }

            // 通信オブジェクト udpClient が null でないか
            if (udpClient == null)
            {
                return -1;
            }

            try
            {
                // タイムアウト設定
                udpClient.Client.ReceiveTimeout = wTimeout;

                // 可変長のための判定
                if (recvSize < TEMP_BUFFER_SIZE)
                {
                    tmpBuffLen = recvSize;
                }

                // 受信継続
                do
                {
                    // With recvSize 0 the loop condition fails after the first pass, so exactly
                    // one datagram is read.
                    IPEndPoint sender = null;
                    tmpBuff = udpClient.Receive(ref sender);

                    if (tmpBuff.Length == 0)
                    {
                        // An empty datagram ends the loop early and returns what has accumulated
                        // so far.
                        break;
                    }

                    // バッファ長をバイナリ取得
                    wSize = tmpBuff.Length;

                    // バイナリ データ コピー
                    System.Buffer.BlockCopy(tmpBuff, 0, receiveBuff, wAllSize, wSize);

                    // If a datagram overruns receiveBuff, BlockCopy throws ArgumentException and
                    // the method returns 0. Example: recvSize 20 arriving as 12 and 8 bytes gives
                    // 12, loops again, then reaches 20 and stops.
                    wAllSize += wSize;

                    // 残り受信長を更新する
                    tmpBuffLen -= wSize;

                    // 改行コードの場合受信を終了
                    if (cmdProtocolType == ICommandInfo.CmdProtocolType.UC2Legacy && type == TYPE_ASCII && wSize > 2 && tmpBuff[wSize - 2] == '\r' && tmpBuff[wSize - 1] == '\n')
                    {
                        // The check needs wSize > 2, so a datagram of exactly CR LF does not stop
                        // the loop. A 10-byte one ending in CR LF does stop it, even with recvSize
                        // 100.
                        break;
                    }

                } while ((recvSize != 0) && (wAllSize < (int)recvSize));
            }
            catch (System.Exception e)
            {
                if (e is IOException ||
                    e is SocketException)
                {
                    logger.Error(e.ToString());
                    // Timeouts arrive here as SocketException, so -1 covers both timeouts and
                    // socket faults.
                    return -1;
                }
                else {
                    //  0116 プログラム不正エラー
                    return 0;
                }
            }
            // This can differ from recvSize: it is smaller after an early stop, and larger when
            // the last datagram overshoots, for example 30 bytes returned for recvSize 20.
            return wAllSize;
        }

        #region プロトコル切り替え用

        // プロトコルによって送信メッセージ作成のメソッドを切り替えるようにする
        public void SetProtocolType(ICommandInfo.CmdProtocolType protocolType)
        {
            // Only Receive reads this value, for the CRLF check.
            cmdProtocolType = protocolType;
        }

        #endregion

    }
}
