/*
 * Base class for a device client that turns parameter requests into protocol command frames and
 * exchanges them over one connection. Each request follows the same path: CommandService builds a
 * byte command, SendCommand passes it to CommunicationService and collects the reply, and the
 * subclass's GetDataByResponse extracts the payload. Subclasses fix the protocol by supplying the
 * minimum command lengths, the response header length and the response parser. Connect opens the
 * link that later requests use, and the connection and IPAddr are instance state shared by every
 * call; GetMacAddress(IPAddress) swaps both temporarily. Results come back as IModelFunction codes
 * or null, and connection failures are written to ErrorInfo.
 */
using NLog;
using System;
using System.Linq;
using System.Net;
using System.Text;
using Xml = System.Xml.Serialization;

namespace NetworkInfo
{
  /// <summary>
  /// One instance holds one connection and one ErrorInfo text, so calls on the same instance affect
  /// each other's state.
  /// </summary>
  public abstract class NetworkInfoAbstract : INetworkInfo
  {
    #region public property

    /// <summary>
    /// The service objects and their info objects are excluded from XML serialization. A serialized
    /// instance carries only IPAddr, SubnetMask and PortNo, and the constructors rebuild the
    /// services.
    /// </summary>
    [Xml.XmlIgnore]
    protected ICommandInfo commandInfo { get; set; }
    /// <summary>
    /// Created in each constructor from commandInfo. Every parameter map and helper below obtains
    /// its frames from this object.
    /// </summary>
    [Xml.XmlIgnore]
    protected CommandService commandService { get; set; }

    [Xml.XmlIgnore]
    protected ICommunicationInfo commInfo { get; set; }
    /// <summary>
    /// Created in each constructor from commInfo. It carries the connect, disconnect, send and
    /// receive calls for the whole class.
    /// </summary>
    [Xml.XmlIgnore]
    protected CommunicationService commService { get; set; }

    /// <summary>
    /// Target host for Connect, which rejects null or empty. GetMacAddress(IPAddress) overwrites it
    /// during its temporary connection and restores it afterwards.
    /// </summary>
    public string IPAddr { get; set; }

    /// <summary>
    /// Init sets this to DEFALUT_SUBNETMASK, so every instance starts with that mask until a caller
    /// assigns another.
    /// </summary>
    public string SubnetMask { get; set; }

    /// <summary>
    /// Passed with IPAddr to the communication service on Connect. There is no range check here, so
    /// the default 0 is passed unchanged.
    /// </summary>
    public int PortNo { get; set; }
    #endregion

    /// <summary>
    /// <c>ErrorInfo</c>: error information.
    /// userlog + technicalLog
    /// </summary>
    [Xml.XmlIgnore]
    public string ErrorInfo { get; set; }

    #region const variables
    /// <summary>
    /// Serves both as the size of the receive buffer in SendCommand and as the largest command
    /// length it accepts. The reply array is shrunk to the received size afterwards.
    /// </summary>
    private const int RESPONSE_BUFFER_SIZE = 1024;
    protected const string DEFALUT_SUBNETMASK = "255.255.255.0";
    protected const int PROCESSDATA_SIZE = 70;
    protected const int VENDORID_DEVICEID_SIZE = 12;
    protected const int DIAGNOSTIC_SIZE = 18;
    #endregion

    #region private const variables
    /// <summary>
    /// Written to ErrorInfo when Connect finds IPAddr null or empty.
    /// </summary>
    private const string ERROR_IPADDER = "illegal IP address";
    private const string ERROR_PORTNO = "illegal Port number";
    /// <summary>
    /// Written to ErrorInfo when the communication service reports a failed connect. Thrown
    /// exceptions store their own full text instead.
    /// </summary>
    private const string ERROR_CONNECT = "connect failer";
    /// <summary>
    /// Number of send-and-receive rounds in SendCommand. A further round runs only when Receive
    /// returns a negative size.
    /// </summary>
    private const int MAX_RETRY_COUNT = 5;
    #endregion

    #region product states
    /// <summary>
    /// Static, so every instance and subclass writes to the same logger.
    /// </summary>
    private static readonly NLog.Logger logger = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// A constructor of these class.
    /// Set parameters with called NetworkInfoAbstract.Init.
    /// </summary>
    public NetworkInfoAbstract()
    {
      // The default path creates its own info objects. Each service is constructed from the
      // matching info object.
      this.commInfo = new CommunicationInfo();
      this.commService = new CommunicationService(commInfo);

      this.commandInfo = new CommandInfo();
      this.commandService = new CommandService(commandInfo);

      // Init
      Init();
    }

    /// <summary>
    /// Lets a caller supply both info objects. The service objects are still created here around
    /// them, and Init runs as in the default constructor.
    /// </summary>
    public NetworkInfoAbstract(ICommunicationInfo _commInfo, ICommandInfo _commandInfo)
    {
      this.commInfo = _commInfo;
      this.commService = new CommunicationService(_commInfo);

      this.commandInfo = _commandInfo;
      this.commandService = new CommandService(_commandInfo);

      // Init is virtual, so a subclass override runs here, before the subclass's own constructor
      // body.
      Init();
    }

    /// <summary>
    /// <c>NetworkInfoAbstract.Init</c>: Execute only once when started.
    /// </summary>
    protected virtual void Init()
    {
      // Every instance starts with the default mask and an empty ErrorInfo. Object initializers
      // run after the constructor and can replace the mask.
      this.SubnetMask = DEFALUT_SUBNETMASK;
      this.ErrorInfo = string.Empty;
    }

    /// <summary>
    /// Method to start communication
    /// </summary>
    public virtual int Connect()
    {
      // Does not throw. An empty address, a refused connect and any exception all return NG with
      // ErrorInfo set. A successful connect does not clear ErrorInfo, so an earlier error text can
      // remain.
      try
      {
        // check IP address
        if (String.IsNullOrEmpty(IPAddr))
        {
          ErrorInfo = ERROR_IPADDER;
          return IModelFunction.NG;
        }
        // connect
        if (!commService.Connect(IPAddr, PortNo))
        {
          // The log line names host and port, while ErrorInfo gets only the fixed message.
          logger.Error($"ConnectError.{IPAddr}:{PortNo}");
          ErrorInfo = ERROR_CONNECT;
          return IModelFunction.NG;
        }
      }
      catch (Exception ex)
      {
        // ex.ToString() keeps the exception type, message and stack trace.
        ErrorInfo = ex.ToString();
        return IModelFunction.NG;
      }
      // OK is reached only when commService.Connect returned true.
      return IModelFunction.OK;
    }

    public virtual int Disconnect()
    {
      // A failure returns NG with the exception text in ErrorInfo. On success ErrorInfo is left as
      // it was.
      try
      {
        this.commService.Disconnect();
      }
      catch (Exception ex)
      {
        ErrorInfo = ex.ToString();
        return IModelFunction.NG;
      }
      return IModelFunction.OK;
    }

    /// <summary>
    /// confirm product name at specified IP address
    /// </summary>
    public static string? GetProductName(IPAddress address)
    {
      return null;
    }
    #endregion

    /// <summary>
    /// Reads the product name from the connected device. It builds the command with argument 1,
    /// sends it, takes the read payload and decodes it as UTF-8 up to the first zero byte. Every
    /// failure returns null.
    /// </summary>
    protected string? GetProductName()
    {
      // Get product name
      byte[] command = this.commandService.GetProductNameCommand(1);
      // Commands shorter than ReadParamCommandLength are rejected before anything is sent. The
      // MAC, serial number and identity readers use the same guard.
      if (command == null || command.Length < ReadParamCommandLength())
      {
        logger.Error("Command is null or too short.");
        return null;
      }

      // null here means SendCommand refused the command, the send failed, or the reply was shorter
      // than the header.
      byte[]? response = this.SendCommand(command);
      if (response == null)
      {
        logger.Error("Response is null.");
        return null;
      }

      // isRead is true because this is a read reply. A null payload is returned as null without
      // further logging here.
      byte[]? result = GetDataByResponse(response, true);
      if (result == null)
      {
        return null;
      }

      // The payload is cut at the first zero byte, so 41 42 00 00 becomes "AB". When IndexOf gives
      // 0 or -1 (no zero), the array is decoded whole.
      int index = Array.IndexOf(result, (byte)0);
      if (index > 0)
      {
        Array.Resize(ref result, index);
      }
      return Encoding.UTF8.GetString(result);
    }

    /// <summary>
    /// Connects temporarily to the specified IP address and reads its MAC address.
    /// The previous address and connection state are restored afterwards.
    /// </summary>
    public virtual string? GetMacAddress(IPAddress address)
    {
      // There is one link, so an open connection is closed before connecting to another address
      // and reopened at the end.
      bool wasConnected = this.commService.IsConnected();
      if (wasConnected)
      {
        Disconnect();
      }

      // Connect reads IPAddr, so the target is switched by assigning it here and restored in
      // finally.
      string previousAddr = IPAddr;
      IPAddr = address.ToString();
      try
      {
        // If the connect fails, null is returned and ErrorInfo holds the reason. The finally block
        // still restores the previous address and connection.
        if (Connect() != IModelFunction.OK)
        {
          return null;
        }
        return GetMacAddress();
      }
      finally
      {
        // Runs after the MAC is read or after an exception. It closes the temporary connection
        // first, so the restoring Connect opens a fresh one to the previous address.
        if (this.commService.IsConnected())
        {
          Disconnect();
        }
        IPAddr = previousAddr;
        if (wasConnected)
        {
          // The result of the reconnect is not returned to the caller; a failure shows only in
          // ErrorInfo.
          Connect();
        }
      }
    }

    /// <summary>
    /// Reads the MAC address of the connected device as "XX-XX-XX-XX-XX-XX".
    /// </summary>
    protected virtual string? GetMacAddress()
    {
      // The same command serves the MAC address and the serial number. GetSerialNumber reads the
      // same reply from byte 8 on.
      byte[] command = this.commandService.GetMacAddressSerialNumberCommand();
      if (command == null || command.Length < ReadParamCommandLength())
      {
        logger.Error("Command is null or too short.");
        return null;
      }

      byte[]? response = SendCommand(command);
      if (response == null)
      {
        logger.Error("Response is null.");
        return null;
      }

      byte[]? result = GetDataByResponse(response, true);
      if (result == null)
      {
        return null;
      }

      // Formats the first six payload bytes as upper-case hex pairs joined by '-'. For example, 00
      // 1A 2B 3C 4D 5E gives "00-1A-2B-3C-4D-5E". The payload must hold at least six bytes, or the
      // indexer throws.
      string macAddress = string.Format("{0:X2}", result[0]);
      for (int i = 1; i < 6; i++)
      {
        macAddress += string.Format("-{0:X2}", result[i]);
      }
      return macAddress;
    }

    /// <summary>
    /// GetSerialNumber
    /// </summary>
    public string? GetSerialNumber()
    {
      // Sends the same command as GetMacAddress. The serial number is taken as the ASCII text
      // after the first eight payload bytes.
      byte[] command = this.commandService.GetMacAddressSerialNumberCommand();
      if (command == null || command.Length < ReadParamCommandLength())
      {
        logger.Error("Command is null or too short.");
        return null;
      }

      byte[]? response = SendCommand(command);
      if (response == null)
      {
        logger.Error("Response is null.");
        return null;
      }

      byte[]? result = GetDataByResponse(response, true);
      if (result == null)
      {
        return null;
      }

      string serialNumber = string.Empty;
      // A payload of eight bytes or fewer gives an empty string, not null. null is reserved for a
      // failed command, send or parse.
      if (result.Length > 8)
      {
        serialNumber = Encoding.ASCII.GetString(result.Skip(8).ToArray());
      }
      // Trim removes surrounding whitespace. Zero bytes are not whitespace and stay in the string.
      serialNumber = serialNumber.Trim();

      return serialNumber;
    }

    /// <summary>
    /// <c>NetworkInfoAbstract.GetDeviceIdentity</c>: confirm device identity. 
    /// </summary>
    /// <returns>Device identity</returns>
    public virtual byte[]? GetDeviceIdentity(byte port)
    {
      // Uses the builder that ReadPort maps to MON_IOLINK_DEVICE_VENDOR_DEVICE_ID. Failure is
      // reported as null instead of a status code, and the payload is returned as the parser gave
      // it.
      byte[] command = this.commandService.GetIOLinkDeviceVendorDeviceIDCommand(port);
      if (command == null || command.Length < ReadParamCommandLength())
      {
        logger.Error("Command is null or too short.");
        return null;
      }

      byte[]? response = this.SendCommand(command);
      if (response == null)
      {
        logger.Error("Response is null.");
        return null;
      }

      return GetDataByResponse(response, true);
    }

    #region Common processes
    /// <summary>
    /// Read path for master parameters: GetReadMasterCommand picks the builder, then ExecuteReadCmd
    /// sends the command and parses the reply. result stays empty on any failure before a reply
    /// arrives.
    /// </summary>
    public virtual int ReadMaster(short parameter, out byte[] result)
    {
      result = Array.Empty<byte>();
      // PARAMETER_ERROR for an unmapped code and INPUT_ERROR for a null command are passed
      // straight back to the caller.
      int ret = GetReadMasterCommand(parameter, out byte[]? command);
      if (ret != IModelFunction.OK || command == null)
      {
        logger.Error("Command creation error.");
        return ret;
      }

      return ExecuteReadCmd(command, out result);
    }

    /// <summary>
    /// Maps each ParameterMaster code to its command builder. An override can change or extend the
    /// map. Any code not listed returns PARAMETER_ERROR with command set to null.
    /// </summary>
    protected virtual int GetReadMasterCommand(short parameter, out byte[]? command)
    {

      switch (parameter)
      {
        case Product.ParameterMaster.COMM_INITIALIZE_MASTER_SETTING:
          command = this.commandService.GetInitializeMasterSettingCommand();
          break;
        case Product.ParameterMaster.COMM_NETWORK_TYPE:
          command = this.commandService.GetNetworkTypeCommand();
          break;
        case Product.ParameterMaster.COMM_DISPLAY_BRIGHTNESS:
          command = this.commandService.GetDisplayBrightnessCommand();
          break;
        case Product.ParameterMaster.COMM_LANGUAGE:
          command = this.commandService.GetLanguageCommand();
          break;
        case Product.ParameterMaster.COMM_TIME_DIFFERENCE:
          command = this.commandService.GetTimeDifferenceCommand();
          break;
        case Product.ParameterMaster.COMM_MASTER_TAG_NAME:
          command = this.commandService.GetMasterTagNameCommand();
          break;
        case Product.ParameterMaster.COMM_ALLOCATION_CHANGE:
          command = this.commandService.GetAllocationChangeCommand();
          break;
        case Product.ParameterMaster.COMM_UC2_DIRECT_OUT_CHANNEL:
          command = this.commandService.GetUC2DirectOutChannelCommand();
          break;
        case Product.ParameterMaster.COMM_ENCODER_SELECT:
          command = this.commandService.GetEncoderSelectCommand();
          break;
        case Product.ParameterMaster.COMM_PROECESS_DATA_AUTO_ALLOCATION:
          command = this.commandService.GetProcessDataAutoAllocationCommand();
          break;
        case Product.ParameterMaster.COMM_TIME_INFO_ALLOCATION:
          command = this.commandService.GetTimeInfoAllocationCommand();
          break;
        case Product.ParameterMaster.MON_VERSION:
          command = this.commandService.GetVersionCommand();
          break;
        case Product.ParameterMaster.MON_UPTIME:
          command = this.commandService.GetUptimeCommand();
          break;
        case Product.ParameterMaster.MON_DISPLAY_OPERATE_TIME:
          command = this.commandService.GetDisplayOperatingTimeCommand();
          break;
        case Product.ParameterMaster.MON_POWER_SUPPLY_VOLTAGE:
          command = this.commandService.GetPowerSupplyVoltageCommand();
          break;
        case Product.ParameterMaster.MON_INTERNAL_TEMPERATURE:
          command = this.commandService.GetInternalTemperatureCommand();
          break;
        case Product.ParameterMaster.MON_NETWORK_TIME:
          command = this.commandService.GetNetworkTimeCommand();
          break;
        case Product.ParameterMaster.NW_NETWORK_COM_CYCLE:
          command = this.commandService.GetNetworkComCycleCommand();
          break;
        case Product.ParameterMaster.NW_NETWORK_TIMEOUT:
          command = this.commandService.GetNetworkTimeoutCommand();
          break;
        case Product.ParameterMaster.ADDRESS_DEFAULT_GATEWAY:
          command = this.commandService.GetDefaultGatewayCommand();
          break;
        case Product.ParameterMaster.ADDRESS_SUBNET_MASK:
          command = this.commandService.GetSubnetMaskCommand();
          break;
        case Product.ParameterMaster.ADDRESS_IP_ADDRESS:
          command = this.commandService.GetIpAddressCommand();
          break;
        case Product.ParameterMaster.ADDRESS_IETSN_CLASS:
          command = this.commandService.GetIETSNClassCommand();
          break;
        default:
          command = null;
          // not ready
          return IModelFunction.PARAMETER_ERROR;
      }

      // A listed code whose builder returns null gives INPUT_ERROR, which keeps it distinct from
      // an unknown code.
      if (command == null)
      {
        return IModelFunction.INPUT_ERROR;
      }

      return IModelFunction.OK;
    }

    /// <summary>
    /// Write counterpart of ReadMaster. value goes to the builder unchecked, and the reply is
    /// parsed with isRead false.
    /// </summary>
    public virtual int WriteMaster(short parameter, byte[] value, out byte[] result)
    {
      result = Array.Empty<byte>();
      int ret = GetWriteMasterCommand(parameter, value, out byte[]? command);
      if (ret != IModelFunction.OK || command == null)
      {
        logger.Error("Command creation error.");
        return ret;
      }

      return ExecuteWriteCmd(command, out result);
    }

    /// <summary>
    /// Covers fewer codes than the read map. The MON_ codes and NW_NETWORK_COM_CYCLE have no write
    /// builder, so writing them gives PARAMETER_ERROR.
    /// </summary>
    protected virtual int GetWriteMasterCommand(short parameter, byte[] value, out byte[]? command)
    {
      switch (parameter)
      {
        case Product.ParameterMaster.COMM_INITIALIZE_MASTER_SETTING:
          command = this.commandService.SetInitializeMasterSettingCommand(value);
          break;
        case Product.ParameterMaster.COMM_NETWORK_TYPE:
          command = this.commandService.SetNetworkTypeCommand(value);
          break;
        case Product.ParameterMaster.COMM_DISPLAY_BRIGHTNESS:
          command = this.commandService.SetDisplayBrightnessCommand(value);
          break;
        case Product.ParameterMaster.COMM_LANGUAGE:
          command = this.commandService.SetLanguageCommand(value);
          break;
        case Product.ParameterMaster.COMM_TIME_DIFFERENCE:
          command = this.commandService.SetTimeDifferenceCommand(value);
          break;
        case Product.ParameterMaster.COMM_MASTER_TAG_NAME:
          command = this.commandService.SetMasterTagNameCommand(value);
          break;
        case Product.ParameterMaster.COMM_ALLOCATION_CHANGE:
          command = this.commandService.SetIOAllocationChangeCommand(value);
          break;
        case Product.ParameterMaster.COMM_UC2_DIRECT_OUT_CHANNEL:
          command = this.commandService.SetUC2DirectOutChannelCommand(value);
          break;
        case Product.ParameterMaster.COMM_ENCODER_SELECT:
          command = this.commandService.SetEncoderSelectCommand(value);
          break;
        case Product.ParameterMaster.COMM_PROECESS_DATA_AUTO_ALLOCATION:
          command = this.commandService.SetProcessDataAutoAllocationCommand(value);
          break;
        case Product.ParameterMaster.COMM_TIME_INFO_ALLOCATION:
          command = this.commandService.SetTimeInfoAllocationCommand(value);
          break;
        case Product.ParameterMaster.NW_NETWORK_TIMEOUT:
          command = this.commandService.SetNetworkTimeoutCommand(value);
          break;
        case Product.ParameterMaster.ADDRESS_DEFAULT_GATEWAY:
          command = this.commandService.SetDefaultGatewayCommand(value);
          break;
        case Product.ParameterMaster.ADDRESS_SUBNET_MASK:
          command = this.commandService.SetSubnetMaskCommand(value);
          break;
        case Product.ParameterMaster.ADDRESS_IP_ADDRESS:
          command = this.commandService.SetIpAddressCommand(value);
          break;
        case Product.ParameterMaster.ADDRESS_IETSN_CLASS:
          command = this.commandService.SetIETSNClassCommand(value);
          break;
        default:
          command = null;
          // not ready
          return IModelFunction.PARAMETER_ERROR;
      }

      if (command == null)
      {
        return IModelFunction.INPUT_ERROR;
      }

      return IModelFunction.OK;
    }

    /// <summary>
    /// Same flow as ReadMaster, with the port number passed to each builder. The port is not
    /// range-checked here.
    /// </summary>
    public virtual int ReadPort(short parameter, byte port, out byte[] result)
    {
      result = Array.Empty<byte>();
      int ret = GetReadPortCommand(parameter, port, out byte[]? command);
      if (ret != IModelFunction.OK || command == null)
      {
        logger.Error("Command creation error.");
        return ret;
      }

      return ExecuteReadCmd(command, out result);
    }


    /// <summary>
    /// Port read map. MON_INPUT_OVER_CURRENT_STATUS maps to the PQI info builder, and
    /// MON_IOLINK_SERIAL_NO has no read entry, so reading it gives PARAMETER_ERROR.
    /// </summary>
    protected virtual int GetReadPortCommand(short parameter, byte port, out byte[]? command)
    {
      switch (parameter)
      {
        case Product.ParameterPort.COMM_IO_ALLOCATION_SETTING:
          command = this.commandService.GetIOAllocationSettingCommand(port);
          break;
        case Product.ParameterPort.COMM_INPUT_FILTER_TIME:
          command = this.commandService.GetInputFilterTimeCommand(port);
          break;
        case Product.ParameterPort.COMM_INPUT_KEEP_TIME:
          command = this.commandService.GetInputKeepTimeCommand(port);
          break;
        case Product.ParameterPort.COMM_IOLINK_NETWORK_ERROR:
          command = this.commandService.GetIOLinkNetworkErrorCommand(port);
          break;
        case Product.ParameterPort.COMM_PROCESS_INPUT_DATA_BIT:
          command = this.commandService.GetProcessInputDataBitCommand(port);
          break;
        case Product.ParameterPort.COMM_SOURCE_INPUT_CHANNEL:
          command = this.commandService.GetSourceInputChannelCommand(port);
          break;
        case Product.ParameterPort.COMM_PULSE_INPUT:
          command = this.commandService.GetPulseInputCommand(port);
          break;
        case Product.ParameterPort.COMM_INPUT_INVERSION:
          command = this.commandService.GetInputInversionCommand(port);
          break;
        case Product.ParameterPort.COMM_IO_SYNC:
          command = this.commandService.GetIOSyncCommand(port);
          break;
        case Product.ParameterPort.COMM_LOWEST_FREQUENCY:
          command = this.commandService.GetLowestFrequencyCommand(port);
          break;
        case Product.ParameterPort.COMM_DEVICE_ID:
          command = this.commandService.GetDeviceIDCommand(port);
          break;
        case Product.ParameterPort.COMM_DEVICE_VERIFICATION:
          command = this.commandService.GetDeviceVerificationCommand(port);
          break;
        case Product.ParameterPort.COMM_AUTO_STORAGE:
          command = this.commandService.GetAutoStrageCommand(port);
          break;
        case Product.ParameterPort.COMM_MANUAL_BACKUP:
          command = this.commandService.GetManualBackupCommand(port);
          break;
        case Product.ParameterPort.COMM_IODD_DATA_FIRST:
          command = this.commandService.GetIODDDataFirstCommand(port);
          break;
        case Product.ParameterPort.COMM_PROCESS_INPUT_DATA_WORD_NUM:
          command = this.commandService.GetProcessInputDataWordNumCommand(port);
          break;
        case Product.ParameterPort.COMM_PROCESS_OUTPUT_DATA_WORD_NUM:
          command = this.commandService.GetProcessOutputDataWordNumCommand(port);
          break;
        case Product.ParameterPort.COMM_PROCESS_DATA_ARRAY_CONVERSION:
          command = this.commandService.GetProcessDataArrayConversionCommand(port);
          break;
        case Product.ParameterPort.MON_ACTUAL_CYCLE:
          command = this.commandService.GetActualCycleTimeCommand(port);
          break;
        case Product.ParameterPort.MON_IOLINK_COM_SPEED:
          command = this.commandService.GetIOLinkComSpeedCommand(port);
          break;
        case Product.ParameterPort.MON_IOLINK_COM_ERROR_NUM:
          command = this.commandService.GetIOLinkComErrorNumCommand(port);
          break;
        case Product.ParameterPort.MON_IOLINK_ISDU_CHECKSUM_ERROR_NUM:
          command = this.commandService.GetIOLinkISDUChecksumErrorNumCommand(port);
          break;
        case Product.ParameterPort.MON_IOLINK_DEVICE_COM_SPEED_ERROR:
          command = this.commandService.GetIOLinkDeviceComSpeedErrorCommand(port);
          break;
        case Product.ParameterPort.MON_IOLINK_DEVICE_COM_SIGNAL_WIDTH_ERROR:
          command = this.commandService.GetIOLinkDeviceComSignalWidthErrorCommand(port);
          break;
        case Product.ParameterPort.MON_IOLINK_COM_MODE:
          command = this.commandService.GetIOLinkComModeCommand(port);
          break;
        case Product.ParameterPort.MON_STORAGE_BACKUP_TIME:
          command = this.commandService.GetStorageBackupTimeCommand(port);
          break;
        case Product.ParameterPort.MON_CHANNEL_ERROR:
          command = this.commandService.GetChannelErrorCommand(port);
          break;
        case Product.ParameterPort.MON_CHANNEL_EVENT:
          command = this.commandService.GetChannelEventCommand(port);
          break;
        case Product.ParameterPort.MON_IOLINK_PROCESS_DATA:
          command = this.commandService.GetProcessDataCommand(port);
          break;
        case Product.ParameterPort.MON_IOLINK_PROCESS_OUTPUT_DATA:
          command = this.commandService.GetProcessOutputDataCommand(port);
          break;
        case Product.ParameterPort.MON_IOLINK_REGISTERED_SUM_VALUE:
          command = this.commandService.GetRegisteredSumValueCommand(port);
          break;
        case Product.ParameterPort.MON_IOLINK_REGISTERED_VENDOR_DEVICE_ID:
          command = this.commandService.GetRegisteredVendorDeviceIdCommand(port);
          break;
        case Product.ParameterPort.MON_IOLINK_BACKUP_VENDOR_DEVICE_ID:
          command = this.commandService.GetBackupVendorDeviceIdCommand(port);
          break;
        case Product.ParameterPort.MON_IOLINK_DEVICE_VENDOR_DEVICE_ID:
          command = this.commandService.GetIOLinkDeviceVendorDeviceIDCommand(port);
          break;
        case Product.ParameterPort.MON_IOLINK_DEVICE_DIAGNOSTIC_INFO:
          command = this.commandService.GetIOLinkDeviceDiagnosticInfoCommand(port);
          break;
        case Product.ParameterPort.INFO_IODD_SETTING_TABLE:
          command = this.commandService.GetIODDSettingTableCommand(port);
          break;
        case Product.ParameterPort.INFO_PROCESS_INPUT_DATA_TABLE:
          command = this.commandService.GetProcessInputDataTableCommand(port);
          break;
        case Product.ParameterPort.INFO_PROCESS_OUTPUT_DATA_TABLE:
          command = this.commandService.GetProcessOutputDataTableCommand(port);
          break;
        case Product.ParameterPort.MON_INPUT_OVER_CURRENT_STATUS:
          command = this.commandService.GetPQIInfoCommand(port);
          break;
        default:
          command = null;
          // not ready
          return IModelFunction.PARAMETER_ERROR;
      }

      if (command == null)
      {
        return IModelFunction.INPUT_ERROR;
      }

      return IModelFunction.OK;
    }

    /// <summary>
    /// Write counterpart of ReadPort. The port and value pass through to the builder unchecked.
    /// </summary>
    public virtual int WritePort(short parameter, byte port, byte[] value, out byte[] result)
    {
      result = Array.Empty<byte>();
      int ret = GetWritePortCommand(parameter, port, value, out byte[]? command);
      if (ret != IModelFunction.OK || command == null)
      {
        logger.Error("Command creation error.");
        return ret;
      }

      return ExecuteWriteCmd(command, out result);
    }

    /// <summary>
    /// Port write map. Monitor codes without a write builder, such as MON_ACTUAL_CYCLE or
    /// MON_CHANNEL_ERROR, give PARAMETER_ERROR. MON_IOLINK_SERIAL_NO is mapped only here.
    /// </summary>
    protected virtual int GetWritePortCommand(short parameter, byte port, byte[] value, out byte[]? command)
    {
      switch (parameter)
      {
        case Product.ParameterPort.COMM_IO_ALLOCATION_SETTING:
          command = this.commandService.SetIOAllocationSettingCommand(port, value);
          break;
        case Product.ParameterPort.COMM_INPUT_FILTER_TIME:
          command = this.commandService.SetInputFilterTimeCommand(port, value);
          break;
        case Product.ParameterPort.COMM_INPUT_KEEP_TIME:
          command = this.commandService.SetInputKeepTimeCommand(port, value);
          break;
        case Product.ParameterPort.COMM_IOLINK_NETWORK_ERROR:
          command = this.commandService.SetIOLinkNetworkErrorCommand(port, value);
          break;
        case Product.ParameterPort.COMM_PROCESS_INPUT_DATA_BIT:
          command = this.commandService.SetProcessInputDataBitCommand(port, value);
          break;
        case Product.ParameterPort.COMM_SOURCE_INPUT_CHANNEL:
          command = this.commandService.SetSourceInputChannelCommand(port, value);
          break;
        case Product.ParameterPort.COMM_PULSE_INPUT:
          command = this.commandService.SetPulseInputCommand(port, value);
          break;
        case Product.ParameterPort.COMM_INPUT_INVERSION:
          command = this.commandService.SetInputInversionCommand(port, value);
          break;
        case Product.ParameterPort.COMM_IO_SYNC:
          command = this.commandService.SetIOSyncCommand(port, value);
          break;
        case Product.ParameterPort.COMM_LOWEST_FREQUENCY:
          command = this.commandService.SetLowestFrequencyCommand(port, value);
          break;
        case Product.ParameterPort.COMM_DEVICE_ID:
          command = this.commandService.SetDeviceIDCommand(port, value);
          break;
        case Product.ParameterPort.COMM_DEVICE_VERIFICATION:
          command = this.commandService.SetDeviceVerificationCommand(port, value);
          break;
        case Product.ParameterPort.COMM_AUTO_STORAGE:
          command = this.commandService.SetAutoStrageCommand(port, value);
          break;
        case Product.ParameterPort.COMM_MANUAL_BACKUP:
          command = this.commandService.SetManualBackupCommand(port, value);
          break;
        case Product.ParameterPort.COMM_IODD_DATA_FIRST:
          command = this.commandService.SetIODDDataFirstCommand(port, value);
          break;
        case Product.ParameterPort.COMM_PROCESS_INPUT_DATA_WORD_NUM:
          command = this.commandService.SetProcessInputDataWordNumCommand(port, value);
          break;
        case Product.ParameterPort.COMM_PROCESS_OUTPUT_DATA_WORD_NUM:
          command = this.commandService.SetProcessOutputDataWordNumCommand(port, value);
          break;
        case Product.ParameterPort.COMM_PROCESS_DATA_ARRAY_CONVERSION:
          command = this.commandService.SetProcessDataArrayConversionCommand(port, value);
          break;
        case Product.ParameterPort.MON_IOLINK_PROCESS_DATA:
          command = this.commandService.SetProcessDataCommand(port, value);
          break;
        case Product.ParameterPort.MON_IOLINK_PROCESS_OUTPUT_DATA:
          command = this.commandService.SetProcessOutputDataCommand(port, value);
          break;
        case Product.ParameterPort.MON_IOLINK_REGISTERED_SUM_VALUE:
          command = this.commandService.SetRegisteredSumValueCommand(port, value);
          break;
        case Product.ParameterPort.MON_IOLINK_REGISTERED_VENDOR_DEVICE_ID:
          command = this.commandService.SetRegisteredVendorDeviceIdCommand(port, value);
          break;
        case Product.ParameterPort.MON_IOLINK_SERIAL_NO:
          command = this.commandService.SetSerialNoCommand(port, value);
          break;
        case Product.ParameterPort.MON_IOLINK_DEVICE_DIAGNOSTIC_INFO:
          // Only the first byte of value reaches the builder. An empty value array throws
          // IndexOutOfRangeException before any command is built.
          command = this.commandService.SetIOLinkDeviceDiagnosticInfoCommand(port, value[0]);
          break;
        case Product.ParameterPort.MON_INPUT_OVER_CURRENT_STATUS:
          command = this.commandService.SetPQIInfoCommand(port, value);
          break;
        default:
          command = null;
          // not ready
          return IModelFunction.PARAMETER_ERROR;
      }

      if (command == null)
      {
        return IModelFunction.INPUT_ERROR;
      }

      return IModelFunction.OK;
    }


    /// <summary>
    /// Reads an object on the device behind a port, addressed by index and subindex. No parameter
    /// map is involved, so only a null command is rejected here; the length check happens in
    /// ExecuteReadCmd.
    /// </summary>
    public virtual int ReadDevice(byte port, short index, byte subindex, out byte[] result)
    {
      result = Array.Empty<byte>();

      byte[]? command = this.commandService.GetDeviceObjectCommand(port, index, subindex);
      if (command == null)
      {
        logger.Error("Command creation error.");
        return IModelFunction.INPUT_ERROR;
      }

      return ExecuteReadCmd(command, out result);
    }

    /// <summary>
    /// Write counterpart of ReadDevice. value goes to the builder unchanged, and the reply is
    /// parsed as a write.
    /// </summary>
    public virtual int WriteDevice(byte port, short index, byte subindex, byte[] value, out byte[] result)
    {
      result = Array.Empty<byte>();

      byte[]? command = this.commandService.SetDeviceObjectCommand(port, index, subindex, value);
      if (command == null)
      {
        logger.Error("Command creation error.");
        return IModelFunction.INPUT_ERROR;
      }

      return ExecuteWriteCmd(command, out result);
    }


    /// <summary>
    /// Uses the same builder as ReadPort with MON_IOLINK_PROCESS_DATA, without passing through the
    /// map.
    /// </summary>
    public virtual int GetProcessDataIn(byte port, out byte[] result)
    {
      result = Array.Empty<byte>();

      byte[]? command = this.commandService.GetProcessDataCommand(port);
      if (command == null)
      {
        logger.Error("Command creation error.");
        return IModelFunction.INPUT_ERROR;
      }

      return ExecuteReadCmd(command, out result);
    }

    /// <summary>
    /// Uses the same builder as ReadPort with MON_CHANNEL_ERROR.
    /// </summary>
    public virtual int ReadLastErrorCode(byte port, out byte[] result)
    {
      result = Array.Empty<byte>();

      byte[]? command = this.commandService.GetChannelErrorCommand(port);
      if (command == null)
      {
        logger.Error("Command creation error.");
        return IModelFunction.INPUT_ERROR;
      }

      return ExecuteReadCmd(command, out result);
    }

    /// <summary>
    /// Uses the same builder as ReadPort with MON_CHANNEL_EVENT.
    /// </summary>
    public virtual int ReadEventData(byte port, out byte[] result)
    {
      result = Array.Empty<byte>();

      byte[]? command = this.commandService.GetChannelEventCommand(port);
      if (command == null)
      {
        logger.Error("Command creation error.");
        return IModelFunction.INPUT_ERROR;
      }

      return ExecuteReadCmd(command, out result);
    }

    /// <summary>
    /// format is passed to the builder unchanged.
    /// </summary>
    public virtual int ReadParameterReadoutTime(int format, out byte[] result)
    {
      result = Array.Empty<byte>();

      byte[]? command = this.commandService.GetIOLinkReadTimeCommand(format);
      if (command == null)
      {
        logger.Error("Command creation error.");
        return IModelFunction.INPUT_ERROR;
      }

      return ExecuteReadCmd(command, out result);
    }

    public virtual int ReadEventErrorMessage(out byte[] result)
    {
      result = Array.Empty<byte>();

      byte[]? command = this.commandService.GetEventErrorMsgCommand();
      if (command == null)
      {
        logger.Error("Command creation error.");
        return IModelFunction.INPUT_ERROR;
      }

      return ExecuteReadCmd(command, out result);
    }

    #endregion

    #region UI command specific process
    /// <summary>
    /// Each helper from here on follows one pattern: build a fixed command, return INPUT_ERROR if
    /// the builder gives null, and otherwise run the command through ExecuteReadCmd or
    /// ExecuteWriteCmd.
    /// </summary>
    public virtual int GetOperationLock(out byte[] result)
    {
      result = Array.Empty<byte>();

      byte[]? command = this.commandService.GetOperationLockCommand();
      if (command == null)
      {
        logger.Error("Command creation error.");
        return IModelFunction.INPUT_ERROR;
      }

      return ExecuteReadCmd(command, out result);
    }

    /// <summary>
    /// The byte parameter is the value handed to the builder. The frame the builder produces is
    /// held in cmd.
    /// </summary>
    public virtual int SetOperationLock(byte command, out byte[] result)
    {
      result = Array.Empty<byte>();

      byte[]? cmd = this.commandService.SetOperationLockCommand(command);
      if (cmd == null)
      {
        logger.Error("Command creation error.");
        return IModelFunction.INPUT_ERROR;
      }

      return ExecuteWriteCmd(cmd, out result);
    }

    public virtual int GetFindMe(out byte[] result)
    {
      result = Array.Empty<byte>();

      byte[]? command = this.commandService.GetFindMeCommand();
      if (command == null)
      {
        logger.Error("Command creation error.");
        return IModelFunction.INPUT_ERROR;
      }

      return ExecuteReadCmd(command, out result);
    }

    public virtual int SetFindMe(byte command, out byte[] result)
    {
      result = Array.Empty<byte>();

      byte[]? cmd = this.commandService.SetFindMeCommand(command);
      if (cmd == null)
      {
        logger.Error("Command creation error.");
        return IModelFunction.INPUT_ERROR;
      }

      return ExecuteWriteCmd(cmd, out result);
    }

    /// <summary>
    /// Uses the same builder as WritePort with MON_IOLINK_REGISTERED_SUM_VALUE.
    /// </summary>
    public virtual int RegisterModelCheckThumb(byte port, byte[] value, out byte[] result)
    {
      result = Array.Empty<byte>();

      byte[]? command = this.commandService.SetRegisteredSumValueCommand(port, value);
      if (command == null)
      {
        logger.Error("Command creation error.");
        return IModelFunction.INPUT_ERROR;
      }

      return ExecuteWriteCmd(command, out result);
    }

    /// <summary>
    /// Uses the same builder as ReadPort with MON_IOLINK_REGISTERED_SUM_VALUE.
    /// </summary>
    public virtual int ReadModelCheckThumb(byte port, out byte[] result)
    {
      result = Array.Empty<byte>();

      byte[]? command = this.commandService.GetRegisteredSumValueCommand(port);
      if (command == null)
      {
        logger.Error("Command creation error.");
        return IModelFunction.INPUT_ERROR;
      }

      return ExecuteReadCmd(command, out result);
    }

    /// <summary>
    /// Uses the same builder as WritePort with MON_IOLINK_REGISTERED_VENDOR_DEVICE_ID.
    /// </summary>
    public virtual int RegisterVerificationData(byte port, byte[] value, out byte[] result)
    {
      result = Array.Empty<byte>();

      byte[]? command = this.commandService.SetRegisteredVendorDeviceIdCommand(port, value);
      if (command == null)
      {
        logger.Error("Command creation error.");
        return IModelFunction.INPUT_ERROR;
      }

      return ExecuteWriteCmd(command, out result);
    }

    /// <summary>
    /// Uses the same builder as ReadPort with MON_IOLINK_REGISTERED_VENDOR_DEVICE_ID.
    /// </summary>
    public virtual int ReadVerificationData(byte port, out byte[] result)
    {
      result = Array.Empty<byte>();

      byte[]? command = this.commandService.GetRegisteredVendorDeviceIdCommand(port);
      if (command == null)
      {
        logger.Error("Command creation error.");
        return IModelFunction.INPUT_ERROR;
      }

      return ExecuteReadCmd(command, out result);
    }

    /// <summary>
    /// Uses the same builder as WritePort with MON_IOLINK_SERIAL_NO.
    /// </summary>
    public virtual int SetSerialNumber(byte port, byte[] value, out byte[] result)
    {
      result = Array.Empty<byte>();

      byte[]? command = this.commandService.SetSerialNoCommand(port, value);
      if (command == null)
      {
        logger.Error("Command creation error.");
        return IModelFunction.INPUT_ERROR;
      }

      return ExecuteWriteCmd(command, out result);
    }

    /// <summary>
    /// Uses the same builder as ReadPort with MON_IOLINK_BACKUP_VENDOR_DEVICE_ID.
    /// </summary>
    public virtual int GetBackupInfo(byte port, out byte[] result)
    {
      result = Array.Empty<byte>();

      byte[]? command = this.commandService.GetBackupVendorDeviceIdCommand(port);
      if (command == null)
      {
        logger.Error("Command creation error.");
        return IModelFunction.INPUT_ERROR;
      }

      return ExecuteReadCmd(command, out result);
    }

    /// <summary>
    /// Takes no port; the command builder needs no arguments.
    /// </summary>
    public virtual int GetDiagnosticInformation(out byte[] result)
    {
      result = Array.Empty<byte>();

      byte[]? command = this.commandService.GetVariousDiagnosticInfoCommand();
      if (command == null)
      {
        logger.Error("Command creation error.");
        return IModelFunction.INPUT_ERROR;
      }

      return ExecuteReadCmd(command, out result);
    }

    /// <summary>
    /// Uses the output over-current builder, which differs from the PQI builder that ReadPort uses
    /// for MON_INPUT_OVER_CURRENT_STATUS.
    /// </summary>
    public virtual int GetOverCurrentStatus(out byte[] result)
    {
      result = Array.Empty<byte>();

      byte[]? command = this.commandService.GetOutputOverCurrentCommand();
      if (command == null)
      {
        logger.Error("Command creation error.");
        return IModelFunction.INPUT_ERROR;
      }

      return ExecuteReadCmd(command, out result);
    }

    public virtual int ClearOverCurrentStatus(int value, out byte[] result)
    {
      result = Array.Empty<byte>();

      // The byte cast keeps only the low 8 bits in an unchecked context, so 257 becomes 1 and -1
      // becomes 255.
      byte[]? command = this.commandService.SetOutputOverCurrentCommand((byte)value);
      if (command == null)
      {
        logger.Error("Command creation error.");
        return IModelFunction.INPUT_ERROR;
      }

      return ExecuteWriteCmd(command, out result);
    }

    /// <summary>
    /// Uses the same builder as ReadPort with MON_IOLINK_DEVICE_DIAGNOSTIC_INFO.
    /// </summary>
    public virtual int GetDeviceDiagnosticInformation(byte port, out byte[] result)
    {
      result = Array.Empty<byte>();

      byte[]? command = this.commandService.GetIOLinkDeviceDiagnosticInfoCommand(port);
      if (command == null)
      {
        logger.Error("Command creation error.");
        return IModelFunction.INPUT_ERROR;
      }

      return ExecuteReadCmd(command, out result);
    }

    public virtual int ClearDeviceDiagnosticInformation(byte target, int value, out byte[] result)
    {
      result = Array.Empty<byte>();

      // Uses the same builder as the WritePort diagnostic case, with target in the port position.
      // Because value arrives as an int cast to byte, no array is indexed; for example, 300 is
      // sent as 44.
      byte[]? command = this.commandService.SetIOLinkDeviceDiagnosticInfoCommand(target, (byte)value);
      if (command == null)
      {
        logger.Error("Command creation error.");
        return IModelFunction.INPUT_ERROR;
      }

      return ExecuteWriteCmd(command, out result);
    }

    public virtual int GetAllChannelEventError(int patern, out byte[] result)
    {
      result = Array.Empty<byte>();

      // patern is passed to the builder unchanged.
      byte[]? command = this.commandService.GetAllChannelEventErrorCommand(patern);
      if (command == null)
      {
        logger.Error("Command creation error.");
        return IModelFunction.INPUT_ERROR;
      }

      return ExecuteReadCmd(command, out result);
    }

    /// <summary>
    /// ExecuteReadCmd sends the given command, logs errors, and returns the processed response data
    /// </summary>
    /// <param name="command">Command to be executed</param>
    /// <param name="result">data</param>
    protected virtual int ExecuteReadCmd(byte[] command, out byte[] result)
    {
      result = Array.Empty<byte>();

      // The only length check for commands built outside the parameter maps, such as those from
      // ReadDevice. The map-based readers rely on it as well.
      if (command.Length < ReadParamCommandLength())
      {
        logger.Error("Read Command is too short.");
        return IModelFunction.INPUT_ERROR;
      }

      // A null reply covers a bad command length, a failed send and a reply shorter than the
      // header. All of these become NO_RESPONSE.
      byte[]? response = SendCommand(command);
      if (response == null)
      {
        logger.Error("Response is null.");
        return IModelFunction.NO_RESPONSE;
      }


      // isRead true selects the parser's read handling of the reply.
      byte[]? responseData = GetDataByResponse(response, true);
      if (responseData == null)
      {
        // An unparsable reply is still copied whole into result, so the caller receives the raw
        // bytes together with INVALID_RESPONSE.
        result = new byte[response.Length];
        Buffer.BlockCopy(response, 0, result, 0, result.Length);
        return IModelFunction.INVALID_RESPONSE;
      }

      // result gets its own copy of the payload and does not share an array with responseData.
      result = new byte[responseData.Length];
      Buffer.BlockCopy(responseData, 0, result, 0, result.Length);


      return IModelFunction.OK;
    }

    /// <summary>
    /// Executes a write command using the specified command and handles response validation.
    /// </summary>
    /// <param name="command">Command to be executed</param>
    /// <param name="result">data</param>
    protected virtual int ExecuteWriteCmd(byte[] command, out byte[] result)
    {
      result = Array.Empty<byte>();

      // Uses the write minimum, which a subclass may set differently from the read minimum.
      if (command.Length < WriteParamCommandLength())
      {
        logger.Error("Write Command is too short.");
        return IModelFunction.INPUT_ERROR;
      }

      byte[]? response = SendCommand(command);
      if (response == null)
      {
        logger.Error("Response is null.");
        return IModelFunction.NO_RESPONSE;
      }

      // isRead false selects the parser's write handling. Otherwise the error and copy handling
      // matches ExecuteReadCmd.
      byte[]? responseData = GetDataByResponse(response, false);
      if (responseData == null)
      {
        result = new byte[response.Length];
        Buffer.BlockCopy(response, 0, result, 0, result.Length);
        return IModelFunction.INVALID_RESPONSE;
      }

      result = new byte[responseData.Length];
      Buffer.BlockCopy(responseData, 0, result, 0, result.Length);

      return IModelFunction.OK;
    }

    /// <summary>
    /// Sends command and receives response
    /// Performs a retry process of up to five times if there is no response or a response fails.
    /// </summary>
    /// <param name="command">Command to be executed</param>
    /// <returns>response</returns>
    protected virtual byte[]? SendCommand(byte[] command)
    {
      // Check if command is valid
      if (command == null)
      {
        logger.Error("Command is null.");
        return null;
      }

      // The command must be between 1 and 1024 bytes, the same limit as the reply buffer.
      if (command.Length == 0 || command.Length > RESPONSE_BUFFER_SIZE)
      {
        logger.Error($"Invalid command length:{command.Length}");
        return null;
      }

      // Retry process up to 5 times
      byte[] response = new byte[RESPONSE_BUFFER_SIZE];
      int receiveDataSize = 0;
      // Only the receive is retried. A send result other than 1 aborts at once, and a new round,
      // which sends the command again, runs only while Receive returns a negative size.
      for (int retry = 0; retry < MAX_RETRY_COUNT; retry++)
      {
        // Send command
        int ret = this.commService.Send(command);
        if (ret != 1)
        {
          logger.Error($"Error in sending command:{ret}");
          return null;
        }
        // Reads into the reply buffer from offset 0. The last argument is passed unchanged to the
        // communication service.
        receiveDataSize = this.commService.Receive(response, 0, 1);
        if (receiveDataSize >= 0)
        {
          break;
        }
      }

      // Check response
      if (receiveDataSize < GetResponseHeaderLength())
      {
        // After five negative receives the size stays negative and fails the header check above. A
        // reply shorter than the header fails it too, for example 3 bytes against a 4-byte header.
        logger.Error($"Response is too short. Length:{receiveDataSize}");
        return null;
      }

      // Shrinks the buffer to the bytes received, so a 20-byte reply yields a 20-byte array.
      Array.Resize(ref response, receiveDataSize);
      return response;
    }

    /// <summary>
    /// Returns the command length for reading parameters
    /// </summary>
    protected abstract int ReadParamCommandLength();

    /// <summary>
    /// Returns the command length for writing parameters
    /// </summary>
    protected abstract int WriteParamCommandLength();

    /// <summary>
    /// Return the response status and end status of the header
    /// </summary>
    protected abstract int GetResponseHeaderLength();

    /// <summary>
    /// GetDataByResponse retrieves data from the given response
    /// </summary>
    /// <param name="response">protocol response</param>
    /// <param name="isRead">read or not</param>
    protected abstract byte[]? GetDataByResponse(byte[] response, bool isRead);
    #endregion
  }
}
