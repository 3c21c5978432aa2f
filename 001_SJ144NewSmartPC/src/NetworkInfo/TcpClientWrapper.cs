/*
 * Adapter that exposes a TcpClient through ITcpClient. It creates the client itself and forwards
 * connect, NoDelay and close. Each GetStream call returns a new NetworkStreamWrapper, whose
 * Dispose disposes that stream.
 */
using System;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace NetworkInfo
{
  public class TcpClientWrapper : ITcpClient
  {
    private TcpClient _tcpClient;

    public bool NoDelay
    {
      get => _tcpClient.NoDelay;
      set => _tcpClient.NoDelay = value;
    }

    public TcpClientWrapper()
    {
      _tcpClient = new TcpClient();
    }

    public async Task ConnectAsync(string hostname, int port)
    {
      await _tcpClient.ConnectAsync(hostname, port);
    }

    public INetworkStream GetStream()
    {
      return new NetworkStreamWrapper(_tcpClient.GetStream());
    }

    public void Close()
    {
      _tcpClient.Close();
    }

    public void Dispose()
    {
      _tcpClient?.Dispose();
    }
  }
}
