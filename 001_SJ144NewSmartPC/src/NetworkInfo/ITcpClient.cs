/*
 * Declares a TCP client that connects asynchronously, returns an INetworkStream, and exposes the
 * NoDelay flag.
 */
namespace NetworkInfo
{
    /// <summary>
    /// TCPクライアントIF
    /// </summary>
    public interface ITcpClient
    {
        System.Threading.Tasks.Task ConnectAsync(string ip, int port);
        INetworkStream GetStream();
        void Close();
        void Dispose();
        bool NoDelay { get; set; }
    }
}
