/*
 * Declares a disposable byte stream with offset-based Read and Write and settable read and write
 * timeouts.
 */
namespace NetworkInfo
{
    /// <summary>
    /// ネットワークストリームIF
    /// </summary>
    public interface INetworkStream:IDisposable
    {
        int Read(byte[] buffer, int offset, int size);
        void Write(byte[] buffer, int offset, int size);
        int ReadTimeout { get; set; }
        int WriteTimeout { get; set; }
    }
}
