/*
 * Carries exchanges with the unit over one TCP connection. Connect opens the socket within three
 * seconds and applies TimeoutValue to the stream; Send and Receive then use that stream, so
 * Connect must succeed first. Both report failure through return codes rather than exceptions,
 * with -1 marking an IO or socket error. Receive gathers data through a shared 1024-byte temporary
 * buffer, so one instance should not receive on two threads at once.
 */
using System;
using System.Net.Sockets;
using System.IO;
using System.ComponentModel;

namespace SJ144_NewSmartPC.Model.NetworkInfo
{
    public class CommunicationInfo
    {
        /// <summary>
        /// ロガー
        /// </summary>
        public static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// 一時バッファのサイズ
        /// </summary>
        public const int TEMP_BUFFER_SIZE = 1024;

        /// <summary>
        /// 通信タイプ 1: binary
        /// </summary>
        public const int TYPE_BINALY = 0x01;

        /// <summary>
        /// 通信タイプ 2: ascii
        /// </summary>
        public const int TYPE_ASCII = 0x02;

        /// <summary>
        /// VG, AD, DW, DR, GR, GW, SRコマンドのタイムアウト値
        /// </summary>
        public const int RW_TIMEOUT = 1000;

        /// <summary>
        /// NFコマンドのタイムアウト値
        /// </summary>
        public const int NF_TIMEOUT = 5000;

        /// <summary>
        /// TCPコネクション確立のタイムアウト値
        /// </summary>
        private const int CONNECT_TIMEOUT = 3000;


        /// <summary>
        /// 通信タイムアウト値
        /// </summary>
        public int TimeoutValue { get; set; }

        /// <summary>
        /// TCP通信クラス
        /// </summary>
        private TcpClient tcpClient { get; set; }

        /// <summary>
        /// 通信用ストリーム
        /// </summary>
        private NetworkStream netStream { get; set; }

        /// <summary>
        /// 一時バッファ
        /// </summary>
        private byte[] tmpBuff { get; set; }

        public CommunicationInfo()
        {
            // TimeoutValue starts at 1000 ms. A new value, such as NF_TIMEOUT, takes effect for
            // reads at the next Receive, but for writes only at the next Connect.
            TimeoutValue = RW_TIMEOUT;
            tmpBuff = new byte[TEMP_BUFFER_SIZE];
        }

        /// <summary>
        /// 接続
        /// </summary>
        /// <param name="ip">接続先ip address</param>
        /// <param name="port">接続先port</param>
        /// <returns>true：接続成功、false：接続失敗</returns>
        public bool Connect(string ip, int port)
        {
            tcpClient = new TcpClient();
            tcpClient.NoDelay = true;

            try
            {
                // Wait returns false if the connection is not made within CONNECT_TIMEOUT; a
                // refused or failed connection surfaces as an AggregateException from Wait.
                if (!tcpClient.ConnectAsync(ip, port).Wait(CONNECT_TIMEOUT))
                {
                    return false;
                }
            }
            catch (AggregateException)
            {
                return false;
            }

            netStream = tcpClient.GetStream();

            if (netStream == null)
            {
                return false;
            }

            netStream.ReadTimeout = TimeoutValue;
            netStream.WriteTimeout = TimeoutValue;
            
            return true;
        }

        /// <summary>
        /// 切断
        /// </summary>
        public void Disconnect()
        {
            if (tcpClient != null)
            {
                tcpClient.Close();
                // The fields keep their references after closing, so Connect must be called again
                // before any further Send or Receive.
                tcpClient.Dispose();
            }
        }

        /// <summary>
        /// 送信処理
        /// </summary>
        /// <param name="sendData">送信バイト配列</param>
        /// <returns>1:送信成功、0:送信失敗、-1:エラー</returns>
        public int Send(byte[] sendData)
        {
            try
            {
                // The whole array is written in one call. Without a prior Connect, netStream is
                // null and the resulting exception is neither IO nor socket, so 0 is returned.
                netStream.Write(sendData, 0, sendData.Length);
            }
            catch (Exception ex)
            {
                // ネットワークエラー
                if (ex is IOException || ex is SocketException)
                {
                    return -1;
                }
                
                return 0;
            }

            return 1;
        }

        /// <summary>
        /// 受信処理
        /// </summary>
        /// <param name="receiveBuff">受信バッファ</param>
        /// <param name="recvSize">受信サイズ（0：1行）</param>
        /// <param name="type">通信タイプ（TYPE_BINALY, TYPE_ASCII）</param>
        /// <returns>受信成功：受信サイズ、失敗：0</returns>
        public int Receive(byte[] receiveBuff, int recvSize, int type)
        {
            int margeSize = 0;

            int readSize = TEMP_BUFFER_SIZE;
            int length = 0;
            int prevTimeout = RW_TIMEOUT;

            // Each read goes through tmpBuff, so recvSize is capped at its size. A recvSize of 0
            // means read until an ASCII line end or until 1024 bytes have arrived.
            if (recvSize > TEMP_BUFFER_SIZE)
            {
                return 0;
            }

            try
            {
                prevTimeout = netStream.ReadTimeout;
                // The previous read timeout is restored in finally, so TimeoutValue applies only
                // for this call.
                netStream.ReadTimeout = TimeoutValue;

                if (recvSize > 0 && recvSize < TEMP_BUFFER_SIZE)
                {
                    readSize = recvSize;
                }

                // Example: recvSize 22 sets readSize to 22. A first read of 10 bytes leaves
                // margeSize 10 and readSize 12; the next read asks for at most 12, and the loop
                // ends when margeSize reaches 22.
                while ((recvSize == 0 && readSize > 0) || margeSize < recvSize)
                {
                    length = netStream.Read(tmpBuff, 0, readSize);

                    if (length == 0)
                    {
                        break;
                    }

                    // Overflowing the caller's buffer discards everything gathered and returns 0.
                    if (receiveBuff.Length < margeSize + length)
                    {
                        logger.Warn($"receive {length} margeSize {margeSize} receiveBuff.Length {receiveBuff.Length} receiveBuff {receiveBuff[0]} {receiveBuff[1]} tmpBuff {tmpBuff[0]} {tmpBuff[1]}");
                        return 0;
                    }

                    Buffer.BlockCopy(tmpBuff, 0, receiveBuff, margeSize, length);

                    margeSize += length;
                    readSize -= length;

                    // asciiの場合のみ、行末（\r\n）で終了
                    if (type == TYPE_ASCII && (length > 2 && tmpBuff[length - 2] == '\r' && tmpBuff[length - 1] == '\n'))
                    {
                        // Only the last two bytes of the current chunk are checked, and only when
                        // the chunk is longer than two bytes, so a CR LF split across reads, or
                        // one arriving alone, does not end the loop.
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // ネットワークエラー
                if (ex is IOException || ex is SocketException)
                {
                    int ret = -1;
                    var w32ex = ex as Win32Exception;
                    if (w32ex == null)
                    {
                        w32ex = ex.InnerException as Win32Exception;
                    }
                    // timeout eroor 10060
                    if (w32ex != null && w32ex.ErrorCode == 10060)
                    {
                        // On a timeout the byte count already copied is returned, which is 0 if
                        // nothing arrived; other IO or socket errors return -1.
                        ret = margeSize;
                    }

                    logger.Warn(ex.ToString());
                    return ret;
                }
                else
                {
                    logger.Warn(ex.ToString());
                }
                return 0;
            }
            finally
            {
                if (netStream != null)
                {
                    netStream.ReadTimeout = prevTimeout;
                }
            }

            return margeSize;
        }
    }
}
