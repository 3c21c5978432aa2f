using System;

namespace NetworkInfo.SLMP
{
  /// <summary>
  /// IO-Link master client with SLMP framing (3E binary frame). The reply header is 11 bytes:
  /// subheader D0 00, network, station, I/O number (2), multidrop, data length (2, counted from
  /// the end code), end code (2, 0 = OK); the data of a read follows.
  /// </summary>
  public class NetworkInfo : NetworkInfoAbstract
  {
    /// <summary> address the master has out of the box (default of master parameter 82) </summary>
    private const string DEFAULT_IPADDR = "192.168.3.1";
    private const byte RESPONSE_SUBHEADER = 0xD0;
    private const int DATA_LENGTH_POS = 7;
    private const int END_CODE_POS = 9;

    public NetworkInfo() : base()
    {
    }

    protected override void Init()
    {
      base.Init();
      this.commandService.SetProtocolType(ICommandInfo.CmdProtocolType.SLMP);
      this.commService.SetProtocolType(ICommandInfo.CmdProtocolType.SLMP);
      this.IPAddr = DEFAULT_IPADDR;
    }

    protected override int ReadParamCommandLength()
    {
      return CommandInfo.SLMP_GETPARAM_COMMAND_LENGTH;
    }

    protected override int WriteParamCommandLength()
    {
      return CommandInfo.SLMP_SETPARAM_COMMAND_LENGTH;
    }

    protected override int GetResponseHeaderLength()
    {
      return CommandInfo.SLMP_RESPONSE_HEADER_LENGTH;
    }

    /// <summary>
    /// Returns the data after the end code, as far as the data length reaches, or null when the
    /// reply is short, not a 3E reply, or carries a nonzero end code.
    /// </summary>
    protected override byte[]? GetDataByResponse(byte[] response, bool isRead)
    {
      if (response == null || response.Length < CommandInfo.SLMP_RESPONSE_HEADER_LENGTH || response[0] != RESPONSE_SUBHEADER)
      {
        return null;
      }
      int endCode = response[END_CODE_POS] | (response[END_CODE_POS + 1] << 8);
      if (endCode != 0)
      {
        return null;
      }
      // The data length counts the end code and the data.
      int dataLength = (response[DATA_LENGTH_POS] | (response[DATA_LENGTH_POS + 1] << 8)) - 2;
      int end = Math.Min(response.Length, CommandInfo.SLMP_RESPONSE_HEADER_LENGTH + Math.Max(dataLength, 0));
      return response[CommandInfo.SLMP_RESPONSE_HEADER_LENGTH..end];
    }
  }
}
