/*
 * Thin facade over an INetworkInfo. The address, mask, port and error text read and write straight
 * through to the wrapped object, and Connect and Disconnect return its status codes unchanged. It
 * keeps no state beyond that reference.
 */
namespace NetworkInfo
{
  public class NetworkInfoService
  {
    private readonly INetworkInfo _networkInfo;

    public string IPAddr
    {
      get => _networkInfo.IPAddr;
      set => _networkInfo.IPAddr = value;
    }

    public string SubnetMask
    {
      get => _networkInfo.SubnetMask;
      set => _networkInfo.SubnetMask = value;
    }

    public int PortNo
    {
      get => _networkInfo.PortNo;
      set => _networkInfo.PortNo = value;
    }

    public string ErrorInfo
    {
      get => _networkInfo.ErrorInfo;
      set => _networkInfo.ErrorInfo = value;
    }

    public NetworkInfoService(INetworkInfo networkInfo)
    {
      _networkInfo = networkInfo;
    }

    public int Connect() => _networkInfo.Connect();

    public int Disconnect() => _networkInfo.Disconnect();
  }
}
