using System;

namespace NetworkInfo.UR
{
  /// <summary>
  /// IO-Link master client with UR framing. Request: 53, command (04 read, 0C write), unit,
  /// index low, index high, subindex, then the read size or the write data. Reply: the command
  /// byte echoed, the end status (0 = OK), then the data of a read.
  /// </summary>
  public class NetworkInfo : NetworkInfoAbstract
  {
    /// <summary> address the master has out of the box (default of master parameter 82) </summary>
    private const string DEFAULT_IPADDR = "192.168.250.1";

    public NetworkInfo() : base()
    {
    }

    protected override void Init()
    {
      base.Init();
      // Both services default to SLMP.
      this.commandService.SetProtocolType(ICommandInfo.CmdProtocolType.UR);
      this.commService.SetProtocolType(ICommandInfo.CmdProtocolType.UR);
      this.IPAddr = DEFAULT_IPADDR;
    }

    protected override int ReadParamCommandLength()
    {
      return CommandInfo.UR_GETPARAM_COMMAND_LENGTH;
    }

    protected override int WriteParamCommandLength()
    {
      return CommandInfo.UR_SETPARAM_COMMAND_LENGTH;
    }

    protected override int GetResponseHeaderLength()
    {
      return CommandInfo.UR_RESPONSE_HEADER_LENGTH;
    }

    /// <summary>
    /// Returns the bytes after the header, or null when the reply is short, echoes another
    /// command or carries an error status.
    /// </summary>
    protected override byte[]? GetDataByResponse(byte[] response, bool isRead)
    {
      if (response == null || response.Length < CommandInfo.UR_RESPONSE_HEADER_LENGTH)
      {
        return null;
      }
      byte command = isRead ? CommandInfo.UR_COMMAND_PARAM_READ : CommandInfo.UR_COMMAND_PARAM_WRITE;
      if (response[0] != command || response[1] != 0)
      {
        return null;
      }
      return response[CommandInfo.UR_RESPONSE_HEADER_LENGTH..];
    }
  }
}
