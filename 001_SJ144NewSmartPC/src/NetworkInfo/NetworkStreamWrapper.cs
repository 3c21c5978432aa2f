/*
 * Adapter that exposes a NetworkStream through INetworkStream, so callers depend only on the
 * interface. Each member forwards directly to the wrapped stream, and Dispose disposes that
 * stream, so the wrapper owns it from construction on.
 */
using System.Net.Sockets;

namespace NetworkInfo
{
  public class NetworkStreamWrapper : INetworkStream
  {
    private readonly NetworkStream _networkStream;

    public NetworkStreamWrapper(NetworkStream networkStream)
    {
      _networkStream = networkStream;
    }

    public int Read(byte[] buffer, int offset, int size)
    {
      return _networkStream.Read(buffer, offset, size);
    }

    public void Write(byte[] buffer, int offset, int size)
    {
      _networkStream.Write(buffer, offset, size);
    }

    public int ReadTimeout
    {
      get => _networkStream.ReadTimeout;
      set => _networkStream.ReadTimeout = value;
    }

    public int WriteTimeout
    {
      get => _networkStream.WriteTimeout;
      set => _networkStream.WriteTimeout = value;
    }

    public bool DataAvailable => _networkStream.DataAvailable;

    public void Dispose()
    {
      _networkStream.Dispose();
    }
  }
}
