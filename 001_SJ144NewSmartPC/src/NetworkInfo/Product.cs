/*
 * Maps names to the parameter ids that the NetworkInfoAbstract read and write requests take, so
 * callers never spell out a raw index. Every value is a const copied from a CommandInfo master
 * number, so these classes hold no logic: the command built for an id comes entirely from that
 * number. Within each class the name prefixes COMM_, MON_, NW_, ADDRESS_ and INFO_ group the ids.
 */
namespace NetworkInfo.Product
{
  /// <summary>
  /// Master parameter ids handled by NetworkInfoAbstract.ReadMaster/WriteMaster. Each id is the
  /// master index number of the command it builds, as IOL_Master passes raw indices.
  /// </summary>
  public static class ParameterMaster
  {
    /// <summary>
    /// Each declaration compiles only while the CommandInfo constant is a compile-time value that
    /// fits in a short. Because these are const, code that uses an id holds the number itself, so a
    /// changed CommandInfo number reaches that code only when it is rebuilt.
    /// </summary>
    public const short COMM_INITIALIZE_MASTER_SETTING = CommandInfo.MASTER_NO_INITIALIZE_MASTER_SETTING;
    public const short COMM_NETWORK_TYPE = CommandInfo.MASTER_NO_NETWORK_TYPE;
    public const short COMM_DISPLAY_BRIGHTNESS = CommandInfo.MASTER_NO_DISPLAY_BRIGHTNESS;
    public const short COMM_LANGUAGE = CommandInfo.MASTER_NO_LANGUAGE;
    public const short COMM_TIME_DIFFERENCE = CommandInfo.MASTER_NO_TIME_DIFFERENCE;
    public const short COMM_MASTER_TAG_NAME = CommandInfo.MASTER_NO_MASTER_TAG_NAME;
    public const short COMM_ALLOCATION_CHANGE = CommandInfo.MASTER_NO_IO_ALLOCATION_CHANGE;
    public const short COMM_UC2_DIRECT_OUT_CHANNEL = CommandInfo.MASTER_NO_UC2_DIRECT_OUTPUT_START_CHANNEL;
    public const short COMM_ENCODER_SELECT = CommandInfo.MASTER_NO_ENCODER_INPUT;
    public const short COMM_PROECESS_DATA_AUTO_ALLOCATION = CommandInfo.MASTER_NO_PROCESS_DATA_AUTO_ALLOCATION_DONE;
    public const short COMM_TIME_INFO_ALLOCATION = CommandInfo.MASTER_NO_TIME_INFO_ALLOCATION;
    /// <summary>
    /// The MON_ group of the master starts here and runs up to MON_NETWORK_TIME; the prefix only
    /// groups the names and sets no rule on the id.
    /// </summary>
    public const short MON_VERSION = CommandInfo.MASTER_NO_VERSION;
    public const short MON_UPTIME = CommandInfo.MASTER_NO_UPTIME;
    public const short MON_DISPLAY_OPERATE_TIME = CommandInfo.MASTER_NO_DISPLAY_OPERATING_TIME;
    public const short MON_POWER_SUPPLY_VOLTAGE = CommandInfo.MASTER_NO_IO_POWER_SUPPLY_VOLTAGE;
    public const short MON_INTERNAL_TEMPERATURE = CommandInfo.MASTER_NO_INTERNAL_TEMPERATURE;
    public const short MON_NETWORK_TIME = CommandInfo.MASTER_NO_NETWORK_TIME;
    /// <summary>
    /// The NW_ and ADDRESS_ groups close the master ids. Nothing here checks that an id is unique
    /// across groups, so a new entry must take a CommandInfo number that no other entry uses.
    /// </summary>
    public const short NW_NETWORK_COM_CYCLE = CommandInfo.MASTER_NO_NETWORK_COM_CYCLE;
    public const short NW_NETWORK_TIMEOUT = CommandInfo.MASTER_NO_NETWORK_TIMEOUT;
    public const short ADDRESS_DEFAULT_GATEWAY = CommandInfo.MASTER_NO_DEFAULT_GATEWAY;
    public const short ADDRESS_SUBNET_MASK = CommandInfo.MASTER_NO_SUBNET_MASK;
    public const short ADDRESS_IP_ADDRESS = CommandInfo.MASTER_NO_IP_ADDRESS;
    public const short ADDRESS_IETSN_CLASS = CommandInfo.MASTER_NO_IE_TSN_CLASS;
  }

  /// <summary>
  /// Port parameter ids handled by NetworkInfoAbstract.ReadPort/WritePort: the master index
  /// number of each command.
  /// </summary>
  public static class ParameterPort
  {
    /// <summary>
    /// Port ids come from the same CommandInfo numbering as the master ids. Nothing here keeps the
    /// two sets apart, so whether a number acts as a port or a master parameter is decided by the
    /// method it is passed to.
    /// </summary>
    public const short COMM_IO_ALLOCATION_SETTING = CommandInfo.MASTER_NO_IO_ALLOCATION_SETTING;
    public const short COMM_INPUT_FILTER_TIME = CommandInfo.MASTER_NO_INPUT_FILTER_TIME;
    public const short COMM_INPUT_KEEP_TIME = CommandInfo.MASTER_NO_INPUT_KEEP_TIME;
    public const short COMM_IOLINK_NETWORK_ERROR = CommandInfo.MASTER_NO_IOLINK_NETWORK_ERROR_IO;
    public const short COMM_PROCESS_INPUT_DATA_BIT = CommandInfo.MASTER_NO_PROCESS_INPUT_DATA_BIT;
    public const short COMM_SOURCE_INPUT_CHANNEL = CommandInfo.MASTER_NO_SOURCE_INPUT_CHANNEL;
    public const short COMM_PULSE_INPUT = CommandInfo.MASTER_PULSE_INPUT;
    public const short COMM_INPUT_INVERSION = CommandInfo.MASTER_INPUT_INVERSION;
    public const short COMM_IO_SYNC = CommandInfo.MASTER_NO_IO_SYNC;
    public const short COMM_LOWEST_FREQUENCY = CommandInfo.MASTER_LOWEST_FREQUENCY;
    public const short COMM_DEVICE_ID = CommandInfo.MASTER_NO_DEVICE_IO;
    public const short COMM_DEVICE_VERIFICATION = CommandInfo.MASTER_NO_DEVICE_VERIFICATION;
    public const short COMM_AUTO_STORAGE = CommandInfo.MASTER_NO_AUTO_STRAGE;
    public const short COMM_MANUAL_BACKUP = CommandInfo.MASTER_NO_MANUAL_BACKUP;
    public const short COMM_IODD_DATA_FIRST = CommandInfo.MASTER_NO_IODD_DATA_FIRST;
    /// <summary>
    /// The input and output process data each have their own word count id, matching the separate
    /// data ids further down and the two data table ids at the end.
    /// </summary>
    public const short COMM_PROCESS_INPUT_DATA_WORD_NUM = CommandInfo.MASTER_NO_PROCESS_INPUT_DATA_WORD_NUM;
    public const short COMM_PROCESS_OUTPUT_DATA_WORD_NUM = CommandInfo.MASTER_NO_PROCESS_OUTPUT_DATA_WORD_NUM;
    public const short COMM_PROCESS_DATA_ARRAY_CONVERSION = CommandInfo.MASTER_NO_PROCESS_DATA_ARRAY_CONVERSION;
    /// <summary>
    /// The MON_ ids of a port start here and run up to MON_INPUT_OVER_CURRENT_STATUS.
    /// </summary>
    public const short MON_ACTUAL_CYCLE = CommandInfo.MASTER_NO_ACTUAL_CYCLE_TIME;
    public const short MON_IOLINK_COM_SPEED = CommandInfo.MASTER_NO_IOLINK_COM_SPEED;
    public const short MON_IOLINK_COM_ERROR_NUM = CommandInfo.MASTER_NO_IOLINK_COM_ERROR_NUM;
    public const short MON_IOLINK_ISDU_CHECKSUM_ERROR_NUM = CommandInfo.MASTER_NO_IOLINK_ISDU_CHECKSUM_ERROR_NUM;
    public const short MON_IOLINK_DEVICE_COM_SPEED_ERROR = CommandInfo.MASTER_NO_IOLINK_DEVICE_COM_SPEED_ERROR;
    public const short MON_IOLINK_DEVICE_COM_SIGNAL_WIDTH_ERROR = CommandInfo.MASTER_NO_IOLINK_DEVICE_COM_SIGNAL_WIDTH_ERROR;
    public const short MON_IOLINK_COM_MODE = CommandInfo.MASTER_NO_IOLINK_COM_MODE;
    public const short MON_STORAGE_BACKUP_TIME = CommandInfo.MASTER_NO_STORAGE_BACKUP_TIME;
    public const short MON_CHANNEL_ERROR = CommandInfo.MASTER_NO_CHANNEL_ERROR_CODE;
    public const short MON_CHANNEL_EVENT = CommandInfo.MASTER_NO_CHANNEL_EVENT_DATA;
    public const short MON_IOLINK_PROCESS_DATA = CommandInfo.MASTER_NO_PROCESSIN_INPUT_DATA;
    public const short MON_IOLINK_PROCESS_OUTPUT_DATA = CommandInfo.MASTER_NO_PROCESSIN_OUTPUT_DATA;
    public const short MON_IOLINK_REGISTERED_SUM_VALUE = CommandInfo.MASTER_NO_SUM_VALUE_MODEL_NAME;
    /// <summary>
    /// Three separate ids carry a vendor and device id pair: the registered one, the backup one and
    /// the device one, so a caller must pick the id for the pair it needs.
    /// </summary>
    public const short MON_IOLINK_REGISTERED_VENDOR_DEVICE_ID = CommandInfo.MASTER_NO_REGISTERED_VENDORID_DEVICEID;
    public const short MON_IOLINK_SERIAL_NO = CommandInfo.MASTER_NO_WRITE_SERIALNO;
    public const short MON_IOLINK_BACKUP_VENDOR_DEVICE_ID = CommandInfo.MASTER_NO_READ_BACKUP_VENDORID_DEVICEID;
    public const short MON_IOLINK_DEVICE_VENDOR_DEVICE_ID = CommandInfo.MASTER_NO_IOLINK_VENDORID_DEVICEID;
    public const short MON_IOLINK_DEVICE_DIAGNOSTIC_INFO = CommandInfo.MASTER_NO_IOLINK_DEVICE_DIAGNOSTIC;
    public const short MON_INPUT_OVER_CURRENT_STATUS = CommandInfo.MASTER_NO_PQI_INFO;
    /// <summary>
    /// The INFO_ ids close the list: the IODD setting table and the process input and output data
    /// tables.
    /// </summary>
    public const short INFO_IODD_SETTING_TABLE = CommandInfo.MASTER_NO_IODD_SETTING_TABLE;
    public const short INFO_PROCESS_INPUT_DATA_TABLE = CommandInfo.MASTER_NO_PROCESS_INPUT_DATA_TABLE;
    public const short INFO_PROCESS_OUTPUT_DATA_TABLE = CommandInfo.MASTER_NO_PROCESS_OUTPUT_DATA_TABLE;
  }
}
