using System;
using System.Net.Sockets;

namespace NetworkInfo {
    public class CommandInfo : ICommandInfo {
        /// <summary>
        /// Constants for the UR framing. MakeURCommand writes UR_COMMAND_DATA_ACCESS as byte 0 and
        /// UR_COMMAND_PARAM_READ or UR_COMMAND_PARAM_WRITE as byte 1, and UR_COMMAND_HEADER_LENGTH
        /// is the size of the header that comes before the payload.
        /// </summary>
        public const byte UR_COMMAND_ADDRESS = 0x0;
        public const byte UR_COMMAND_DATA_ACCESS = 0x53;
        public const byte UR_TRANSFAR_DATA_ADDRESS = 0x1;
        public const byte UR_COMMAND_PROCESS_READ = 0x01;
        public const byte UR_COMMAND_PROCESS_WRITE = 0x02;
        public const byte UR_COMMAND_PARAM_READ = 0x04;
        public const byte UR_COMMAND_PARAM_WRITE = 0x0C;
        public const byte UR_COMMAND_PROCESSIN_READ = 0x28;
        public const byte UR_UNIT_ADDRESS = 0x02;
        public const byte UR_INDEX_LOWER_ADDRESS = 0x03;
        public const byte UR_INDEX_UPPER_ADDRES = 0x04;
        public const byte UR_SUBINDEX_ADDRESS = 0x05;
        /// <summary>
        /// A UR read frame is the 6-byte header plus the two size bytes that MakeURGetCommand
        /// appends: 6 + 2 = 8.
        /// </summary>
        public const int UR_GETPARAM_COMMAND_LENGTH = 8;
        /// <summary>
        /// Equal to the bare UR header. A UR write frame is this length plus however many data
        /// bytes the caller passes, because MakeURSetCommand adds no count or padding.
        /// </summary>
        public const int UR_SETPARAM_COMMAND_LENGTH = 6;
        /// <summary>
        /// Unit number that GetIOLinkMasterSetting returns under UR. MakeURCommand sends the value
        /// 255 unchanged, while every other unit number gets its top bit set.
        /// </summary>
        public const byte UR_IOLINK_MASTER_SETTING = 0xff;
        public const int UR_COMMAND_HEADER_LENGTH = 6;
        public const int UR_RESPONSE_HEADER_LENGTH = 2;
        /// <summary>
        /// Upper limit that MakeURGetCommand applies to a requested read size. Any larger request
        /// is lowered to this value before the size is encoded.
        /// </summary>
        public const int UR_RECEIVE_DATA_SIZE_MAX = 500;

        /// <summary>
        /// Constants for the SLMP framing. MakeSLMPCommand copies them into the fixed header bytes
        /// at offsets 0 to 6 and 9 to 10 of every frame it builds.
        /// </summary>
        public const byte SLMP_COMMAND_ADDRESS = 0x0;
        public const byte SLMP_COMMAND_DATA_ACCESS_1 = 0x50;
        public const byte SLMP_COMMAND_DATA_ACCESS_2 = 0x00;
        public const byte SLMP_COMMAND_DATA_NETWORKNO = 0x00;
        public const byte SLMP_COMMAND_DATA_KYOKUBAN = 0xFF;
        public const byte SLMP_COMMAND_DATA_PROCESSOR_1 = 0xFF;
        public const byte SLMP_COMMAND_DATA_PROCESSOR_2 = 0x03;
        public const byte SLMP_COMMAND_DATA_RESERVED = 0x00;
        public const byte SLMP_COMMAND_DATA_TIMER_1 = 0x04;
        public const byte SLMP_COMMAND_DATA_TIMER_2 = 0x00;
        /// <summary>
        /// Read and write command codes and their zero subcommands. They go out low byte first at
        /// offsets 11 to 12 and 13 to 14, so 0x0613 is sent as 0x13 followed by 0x06.
        /// </summary>
        public const ushort SLMP_COMMAND_PARAM_READ = 0x0613;
        public const ushort SLMP_COMMAND_PARAM_READ_SUB = 0x0000;
        public const ushort SLMP_COMMAND_PARAM_WRITE = 0x1613;
        public const ushort SLMP_COMMAND_PARAM_WRITE_SUB = 0x0000;
        /// <summary>
        /// An SLMP read frame is the 19-byte header plus the two size bytes: 19 + 2 = 21.
        /// </summary>
        public const int SLMP_GETPARAM_COMMAND_LENGTH = 21;
        public const int SLMP_SETPARAM_COMMAND_LENGTH = 19;
        /// <summary>
        /// Offset where MakeSLMPCommand starts the payload, and also the frame length when the
        /// payload is empty.
        /// </summary>
        public const int SLMP_COMMAND_HEADER_LENGTH = 19;
        /// <summary>
        /// Response header size that GetResponseHeaderSize reports for SLMP. The UR equivalent is
        /// UR_RESPONSE_HEADER_LENGTH.
        /// </summary>
        public const int SLMP_RESPONSE_HEADER_LENGTH = 11;
        /// <summary>
        /// Cap on SLMP read sizes in MakeSLMPGetCommand. GetDataSizeMaxRequest also returns this
        /// value as the largest request allowed under SLMP.
        /// </summary>
        public const int SLMP_RECEIVE_DATA_SIZE_MAX = 500;
        /// <summary>
        /// Unit number for the device's own settings under SLMP. MakeSLMPCommand writes it
        /// unchanged at offset 18.
        /// </summary>
        public const byte SLMP_IOLINK_MASTER_SETTING = 0x7f;

        //アドレス
        public const int MASTER_NO_INITIALIZE_MASTER_SETTING = 1;
        /// <summary>
        /// Parameter numbers sent as the index field of a frame, at offsets 15 to 16 for SLMP and 3
        /// to 4 for UR, low byte first. Numbers above 255 use both bytes, so
        /// MASTER_NO_IOLINK_SETTING_TABLE, 12288 = 0x3000, is sent as 0x00 followed by 0x30.
        /// </summary>
        public const int MASTER_NO_NETWORK_TYPE = 2;
        public const int MASTER_NO_NETWORK_NUMBER = 3;
        public const int MASTER_NO_DISPLAY_BRIGHTNESS = 4;
        public const int MASTER_NO_LANGUAGE = 5;
        public const int MASTER_NO_TIME_DIFFERENCE = 6;
        public const int MASTER_NO_MASTER_TAG_NAME = 8;
        public const int MASTER_NO_IO_ALLOCATION_CHANGE = 9;
        public const int MASTER_NO_IO_ALLOCATION_SETTING = 10;
        public const int MASTER_NO_INPUT_FILTER_TIME = 11;
        public const int MASTER_NO_INPUT_KEEP_TIME = 12;
        public const int MASTER_NO_IOLINK_NETWORK_ERROR_IO = 13;
        public const int MASTER_NO_UC2_DIRECT_OUTPUT_START_CHANNEL = 14;
        public const int MASTER_NO_ENCODER_INPUT = 15;
        public const int MASTER_NO_PROCESS_INPUT_DATA_BIT = 16; //SLMP 0x0010
        public const int MASTER_NO_SOURCE_INPUT_CHANNEL = 17;
        public const int MASTER_NO_IO_SYNC = 21;
        public const int MASTER_NO_DEVICE_IO = 29;
        public const int MASTER_NO_DEVICE_VERIFICATION = 30;
        public const int MASTER_NO_AUTO_STRAGE = 31;
        public const int MASTER_NO_MANUAL_BACKUP = 32; //SLMP 0x0020
        public const int MASTER_NO_IODD_DATA_FIRST = 33;
        public const int MASTER_NO_PROCESS_INPUT_DATA_WORD_NUM = 40;
        public const int MASTER_NO_PROCESS_OUTPUT_DATA_WORD_NUM = 41;
        public const int MASTER_NO_PROCESS_DATA_AUTO_ALLOCATION_DONE = 42;
        public const int MASTER_NO_PROCESS_DATA_ARRAY_CONVERSION = 43;
        public const int MASTER_NO_TIME_INFO_ALLOCATION = 44;
        public const int MASTER_NO_ACTUAL_CYCLE_TIME = 51;
        public const int MASTER_NO_IOLINK_COM_SPEED = 52;
        public const int MASTER_NO_IOLINK_COM_ERROR_NUM = 53;
        public const int MASTER_NO_IOLINK_ISDU_CHECKSUM_ERROR_NUM = 54;
        public const int MASTER_NO_IOLINK_DEVICE_COM_SPEED_ERROR = 55;
        public const int MASTER_NO_IOLINK_DEVICE_COM_SIGNAL_WIDTH_ERROR = 56;
        public const int MASTER_NO_IOLINK_COM_MODE = 57;
        public const int MASTER_NO_STORAGE_BACKUP_TIME = 58;
        public const int MASTER_NO_VERSION = 60;
        public const int MASTER_NO_UPTIME = 61;
        public const int MASTER_NO_DISPLAY_OPERATING_TIME = 62;
        public const int MASTER_NO_IO_POWER_SUPPLY_VOLTAGE = 63;
        public const int MASTER_NO_INTERNAL_TEMPERATURE = 64;
        public const int MASTER_NO_NETWORK_TIME = 65;
        public const int MASTER_NO_NETWORK_COM_CYCLE = 66;
        public const int MASTER_NO_NETWORK_TIMEOUT = 67;
        public const int MASTER_NO_DEFAULT_GATEWAY = 80;
        public const int MASTER_NO_SUBNET_MASK = 81;
        public const int MASTER_NO_IP_ADDRESS = 82;
        public const int MASTER_NO_IE_TSN_CLASS = 83;
        public const int MASTER_NO_CHANNEL_ERROR_CODE = 256;
        public const int MASTER_NO_CHANNEL_EVENT_DATA = 257;
        public const int MASTER_NO_IOLINK_READ_TIME = 258;
        public const int MASTER_NO_EVENT_ERROR_MESSAGE = 259;
        public const int MASTER_NO_BUTTON_OPERATION = 260;
        public const int MASTER_NO_EVENT_ERROR_OPERATION = 261;
        public const int MASTER_NO_OPERATION_LOCK = 262;
        public const int MASTER_NO_DISPLAY_STRING = 263;
        public const int MASTER_NO_BUTTON_RESPONSE = 264;
        public const int MASTER_NO_DISPLAY_CHANNEL_NO = 265;
        public const int MASTER_NO_FINDME = 266;
        public const int MASTER_NO_PROCESSIN_INPUT_DATA = 267;
        public const int MASTER_NO_PROCESSIN_OUTPUT_DATA = 268;
        public const int MASTER_NO_SUM_VALUE_MODEL_NAME = 269;
        public const int MASTER_NO_REGISTERED_VENDORID_DEVICEID = 270;
        public const int MASTER_NO_WRITE_SERIALNO = 271;
        public const int MASTER_NO_READ_BACKUP_VENDORID_DEVICEID = 272;
        public const int MASTER_NO_VARIOUS_DIAGNOSTIC = 273;
        public const int MASTER_NO_OUTPUT_OVERCURRENT = 274;
        public const int MASTER_NO_IOLINK_VENDORID_DEVICEID = 275;
        public const int MASTER_NO_IOLINK_DEVICE_DIAGNOSTIC = 276;
        public const int MASTER_NO_IOLINK_INDEX_NUMBER = 288;
        public const int MASTER_NO_DATA_ACCESSING_INDEX_NUMBER = 289;
        public const int MASTER_NO_16_CHANNEL_ACCESS = 291;
        public const int MASTER_NO_ALL_CHANNEL_EVENT_ERROR = 292;
        public const int MASTER_NO_IODD_VENDORID_DEVICEID = 506;
        public const int MASTER_NO_IOLINK_COM_TRACE = 510;
        public const int MASTER_NO_MAC_ADDRESS_SERIAL_NUMBER = 511;
        public const int MASTER_NO_PRODUCT_NAME = 509;
        public const int MASTER_NO_IODD_SETTING_TABLE = 304;
        public const int MASTER_NO_IODD_SETTING_INFO = 305;
        public const int MASTER_NO_IODD_STD_SETTING_INFO = 306;
        public const int MASTER_NO_MASTER_SETTING_TABLE = 307;
        public const int MASTER_NO_MASTER_SETTING_INFO = 308;
        public const int MASTER_NO_PROCESS_INPUT_DATA_TABLE = 320;
        public const int MASTER_NO_PROCESS_OUTPUT_DATA_TABLE = 321;
        public const int MASTER_NO_PROCESS_INPUT_DATA_INFO = 322;
        public const int MASTER_NO_PROCESS_OUTPUT_DATA_INFO = 323;
        public const int MASTER_NO_IOLINK_SETTING_TABLE = 12288;
        public const int MASTER_NO_IOLINK_EVENT_INFO = 12291;
        public const int MASTER_NO_IOLINK_ERROR_INFO = 12292;
        public const int MASTER_NO_IOLINK_SETTING_INFO = 12296;
        public const int MASTER_NO_IOLINK_PROCESS_INPUT_DATA_INFO = 12302;
        public const int MASTER_NO_IOLINK_PROCESS_OUTPUT_DATA_INFO = 12303;
        public const int MASTER_NO_PQI_INFO = 278;
        public const int MASTER_PULSE_INPUT = 18;
        public const int MASTER_INPUT_INVERSION = 19;
        public const int MASTER_LOWEST_FREQUENCY = 22;
        /// <summary>
        /// Port-indexed methods accept 0 to 15 and return null for anything else. An accepted port
        /// is narrowed to a byte and sent as the subindex.
        /// </summary>
        public const int PORTNO_MAX = 16;
        /// <summary>
        /// Selects the framing for every builder and is read on each call, so frames built before
        /// and after a change differ in header, unit number and payload layout. Any value other
        /// than SLMP takes the UR path.
        /// </summary>
        public ICommandInfo.CmdProtocolType cmdProtocolType = ICommandInfo.CmdProtocolType.SLMP;
        public CommandInfo () {
        }
        /// <summary>
        /// Pattern shared by the master-wide settings: subindex 0, the unit number for the current
        /// protocol, and a one-byte read. Under SLMP this gives a 21-byte frame and under UR an
        /// 8-byte frame.
        /// </summary>
        public byte[] GetInitializeMasterSettingCommand () {
            return MakeGetCommand ((ushort)MASTER_NO_INITIALIZE_MASTER_SETTING, (byte)0, GetIOLinkMasterSetting (), 1);
        }
        /// <summary>
        /// Set methods pass the caller's bytes on unchanged, with no length check. A null array
        /// throws once the builder reads its Length.
        /// </summary>
        public byte[] SetInitializeMasterSettingCommand (byte[] data) {
            return MakeSetCommand ((ushort)MASTER_NO_INITIALIZE_MASTER_SETTING, (byte)0, GetIOLinkMasterSetting (), data);
        }
        public byte[] GetNetworkTypeCommand () {
            return MakeGetCommand ((ushort)MASTER_NO_NETWORK_TYPE, (byte)0, GetIOLinkMasterSetting (), 1);
        }
        public byte[] SetNetworkTypeCommand (byte[] data) {
            return MakeSetCommand ((ushort)MASTER_NO_NETWORK_TYPE, (byte)0, GetIOLinkMasterSetting (), data);
        }
        public byte[] GetNetworkNumberCommand () {
            return MakeGetCommand ((ushort)MASTER_NO_NETWORK_NUMBER, (byte)0, GetIOLinkMasterSetting (), 1);
        }
        public byte[] SetNetworkNumberCommand (byte[] data) {
            return MakeSetCommand ((ushort)MASTER_NO_NETWORK_NUMBER, (byte)0, GetIOLinkMasterSetting (), data);
        }
        public byte[] GetDisplayBrightnessCommand () {
            return MakeGetCommand ((ushort)MASTER_NO_DISPLAY_BRIGHTNESS, (byte)0, GetIOLinkMasterSetting (), 1);
        }
        public byte[] SetDisplayBrightnessCommand (byte[] data) {
            return MakeSetCommand ((ushort)MASTER_NO_DISPLAY_BRIGHTNESS, (byte)0, GetIOLinkMasterSetting (), data);
        }
        public byte[] GetLanguageCommand () {
            return MakeGetCommand ((ushort)MASTER_NO_LANGUAGE, (byte)0, GetIOLinkMasterSetting (), 1);
        }
        public byte[] SetLanguageCommand (byte[] data) {
            return MakeSetCommand ((ushort)MASTER_NO_LANGUAGE, (byte)0, GetIOLinkMasterSetting (), data);
        }
        public byte[] GetTimeDifferenceCommand () {
            return MakeGetCommand ((ushort)MASTER_NO_TIME_DIFFERENCE, (byte)0, GetIOLinkMasterSetting (), 1);
        }
        public byte[] SetTimeDifferenceCommand (byte[] data) {
            return MakeSetCommand ((ushort)MASTER_NO_TIME_DIFFERENCE, (byte)0, GetIOLinkMasterSetting (), data);
        }
        public byte[] GetMasterTagNameCommand () {
            // Requests 32 bytes. The size argument is MASTER_NO_MANUAL_BACKUP, and only its
            // numeric value of 32 matters here.
            return MakeGetCommand ((ushort)MASTER_NO_MASTER_TAG_NAME, (byte)0, GetIOLinkMasterSetting (), MASTER_NO_MANUAL_BACKUP);
        }
        public byte[] SetMasterTagNameCommand (byte[] data) {
            return MakeSetCommand ((ushort)MASTER_NO_MASTER_TAG_NAME, (byte)0, GetIOLinkMasterSetting (), data);
        }
        public byte[] GetIOAllocationChangeCommand () {
            return MakeGetCommand ((ushort)MASTER_NO_IO_ALLOCATION_CHANGE, (byte)0, GetIOLinkMasterSetting (), 1);
        }
        public byte[] SetIOAllocationChangeCommand (byte[] data) {
            return MakeSetCommand ((ushort)MASTER_NO_IO_ALLOCATION_CHANGE, (byte)0, GetIOLinkMasterSetting (), data);
        }
        /// <summary>
        /// Port guard. A portno of -1 or 16 returns null before any frame is built, so a null
        /// result means the port was rejected.
        /// </summary>
        public byte[] GetIOAllocationSettingCommand (int portno) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            return MakeGetCommand ((ushort)MASTER_NO_IO_ALLOCATION_SETTING, (byte)portno, GetIOLinkMasterSetting (), 1);
        }
        /// <summary>
        /// Same port guard as the read. The data bytes follow the index, port and unit number in
        /// the frame, framed according to the protocol.
        /// </summary>
        public byte[] SetIOAllocationSettingCommand (int portno, byte[] data) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            return MakeSetCommand ((ushort)MASTER_NO_IO_ALLOCATION_SETTING, (byte)portno, GetIOLinkMasterSetting (), data);
        }
        public byte[] GetInputFilterTimeCommand (int portno) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            return MakeGetCommand ((ushort)MASTER_NO_INPUT_FILTER_TIME, (byte)portno, GetIOLinkMasterSetting (), 1);
        }
        public byte[] SetInputFilterTimeCommand (int portno, byte[] data) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            return MakeSetCommand ((ushort)MASTER_NO_INPUT_FILTER_TIME, (byte)portno, GetIOLinkMasterSetting (), data);
        }
        public byte[] GetInputKeepTimeCommand (int portno) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            return MakeGetCommand ((ushort)MASTER_NO_INPUT_KEEP_TIME, (byte)portno, GetIOLinkMasterSetting (), 1);
        }
        public byte[] SetInputKeepTimeCommand (int portno, byte[] data) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            return MakeSetCommand ((ushort)MASTER_NO_INPUT_KEEP_TIME, (byte)portno, GetIOLinkMasterSetting (), data);
        }
        public byte[] GetIOLinkNetworkErrorCommand (int portno) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            return MakeGetCommand ((ushort)MASTER_NO_IOLINK_NETWORK_ERROR_IO, (byte)portno, GetIOLinkMasterSetting (), 1);
        }
        public byte[] SetIOLinkNetworkErrorCommand (int portno, byte[] data) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            return MakeSetCommand ((ushort)MASTER_NO_IOLINK_NETWORK_ERROR_IO, (byte)portno, GetIOLinkMasterSetting (), data);
        }
        public byte[] GetUC2DirectOutChannelCommand () {
            return MakeGetCommand ((ushort)MASTER_NO_UC2_DIRECT_OUTPUT_START_CHANNEL, (byte)0, GetIOLinkMasterSetting (), 1);
        }
        public byte[] SetUC2DirectOutChannelCommand (byte[] data) {
            return MakeSetCommand ((ushort)MASTER_NO_UC2_DIRECT_OUTPUT_START_CHANNEL, (byte)0, GetIOLinkMasterSetting (), data);
        }
        public byte[] GetEncoderSelectCommand () {
            return MakeGetCommand ((ushort)MASTER_NO_ENCODER_INPUT, (byte)0, GetIOLinkMasterSetting (), 1);
        }
        public byte[] SetEncoderSelectCommand (byte[] data) {
            return MakeSetCommand ((ushort)MASTER_NO_ENCODER_INPUT, (byte)0, GetIOLinkMasterSetting (), data);
        }
        public byte[] GetProcessInputDataBitCommand (int portno) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            return MakeGetCommand ((ushort)MASTER_NO_PROCESS_INPUT_DATA_BIT, (byte)portno, GetIOLinkMasterSetting (), 1);
        }
        public byte[] SetProcessInputDataBitCommand (int portno, byte[] data) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            return MakeSetCommand ((ushort)MASTER_NO_PROCESS_INPUT_DATA_BIT, (byte)portno, GetIOLinkMasterSetting (), data);
        }
        public byte[] GetSourceInputChannelCommand (int portno) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            return MakeGetCommand ((ushort)MASTER_NO_SOURCE_INPUT_CHANNEL, (byte)portno, GetIOLinkMasterSetting (), 1);
        }
        public byte[] SetSourceInputChannelCommand (int portno, byte[] data) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            return MakeSetCommand ((ushort)MASTER_NO_SOURCE_INPUT_CHANNEL, (byte)portno, GetIOLinkMasterSetting (), data);
        }
        public byte[] GetIOSyncCommand (int portno) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            // Reads two bytes for the given port instead of the usual one.
            return MakeGetCommand ((ushort)MASTER_NO_IO_SYNC, (byte)portno, GetIOLinkMasterSetting (), 2);
        }
        public byte[] SetIOSyncCommand (int portno, byte[] data) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            return MakeSetCommand ((ushort)MASTER_NO_IO_SYNC, (byte)portno, GetIOLinkMasterSetting (), data);
        }
        public byte[] GetDeviceIDCommand (int portno) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            // Reads three bytes for the given port.
            return MakeGetCommand ((ushort)MASTER_NO_DEVICE_IO, (byte)portno, GetIOLinkMasterSetting (), 3);
        }
        public byte[] SetDeviceIDCommand (int portno, byte[] data) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            return MakeSetCommand ((ushort)MASTER_NO_DEVICE_IO, (byte)portno, GetIOLinkMasterSetting (), data);
        }
        public byte[] GetDeviceVerificationCommand (int portno) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            return MakeGetCommand ((ushort)MASTER_NO_DEVICE_VERIFICATION, (byte)portno, GetIOLinkMasterSetting (), 1);
        }
        public byte[] SetDeviceVerificationCommand (int portno, byte[] data) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            return MakeSetCommand ((ushort)MASTER_NO_DEVICE_VERIFICATION, (byte)portno, GetIOLinkMasterSetting (), data);
        }
        public byte[] GetAutoStrageCommand (int portno) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            return MakeGetCommand ((ushort)MASTER_NO_AUTO_STRAGE, (byte)portno, GetIOLinkMasterSetting (), 1);
        }
        public byte[] SetAutoStrageCommand (int portno, byte[] data) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            return MakeSetCommand ((ushort)MASTER_NO_AUTO_STRAGE, (byte)portno, GetIOLinkMasterSetting (), data);
        }
        public byte[] GetManualBackupCommand (int portno) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            return MakeGetCommand ((ushort)MASTER_NO_MANUAL_BACKUP, (byte)portno, GetIOLinkMasterSetting (), 1);
        }
        public byte[] SeManualBackupCommand (int portno, byte[] data) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            return MakeSetCommand ((ushort)MASTER_NO_MANUAL_BACKUP, (byte)portno, GetIOLinkMasterSetting (), data);
        }
        public byte[] GetIODDDataFirstCommand (int portno) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            return MakeGetCommand ((ushort)MASTER_NO_IODD_DATA_FIRST, (byte)portno, GetIOLinkMasterSetting (), 1);
        }
        public byte[] SetIODDDataFirstCommand (int portno, byte[] data) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            return MakeSetCommand ((ushort)MASTER_NO_IODD_DATA_FIRST, (byte)portno, GetIOLinkMasterSetting (), data);
        }
        public byte[] GetProcessInputDataWordNumCommand (int portno) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            return MakeGetCommand ((ushort)MASTER_NO_PROCESS_INPUT_DATA_WORD_NUM, (byte)portno, GetIOLinkMasterSetting (), 1);
        }
        public byte[] SetProcessInputDataWordNumCommand (int portno, byte[] data) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            return MakeSetCommand ((ushort)MASTER_NO_PROCESS_INPUT_DATA_WORD_NUM, (byte)portno, GetIOLinkMasterSetting (), data);
        }
        public byte[] GetProcessOutputDataWordNumCommand (int portno) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            return MakeGetCommand ((ushort)MASTER_NO_PROCESS_OUTPUT_DATA_WORD_NUM, (byte)portno, GetIOLinkMasterSetting (), 1);
        }
        public byte[] SetProcessOutputDataWordNumCommand (int portno, byte[] data) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            return MakeSetCommand ((ushort)MASTER_NO_PROCESS_OUTPUT_DATA_WORD_NUM, (byte)portno, GetIOLinkMasterSetting (), data);
        }
        /// <summary>
        /// Master-wide, so there is no port guard and the subindex is always 0.
        /// </summary>
        public byte[] GetProcessDataAutoAllocationCommand () {
            return MakeGetCommand ((ushort)MASTER_NO_PROCESS_DATA_AUTO_ALLOCATION_DONE, (byte)0, GetIOLinkMasterSetting (), 1);
        }
        public byte[] SetProcessDataAutoAllocationCommand (byte[] data) {
            return MakeSetCommand ((ushort)MASTER_NO_PROCESS_DATA_AUTO_ALLOCATION_DONE, (byte)0, GetIOLinkMasterSetting (), data);
        }
        public byte[] GetProcessDataArrayConversionCommand (int portno) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            return MakeGetCommand ((ushort)MASTER_NO_PROCESS_DATA_ARRAY_CONVERSION, (byte)portno, GetIOLinkMasterSetting (), 1);
        }
        public byte[] SetProcessDataArrayConversionCommand (int portno, byte[] data) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            return MakeSetCommand ((ushort)MASTER_NO_PROCESS_DATA_ARRAY_CONVERSION, (byte)portno, GetIOLinkMasterSetting (), data);
        }
        public byte[] GetTimeInfoAllocationCommand () {
            return MakeGetCommand ((ushort)MASTER_NO_TIME_INFO_ALLOCATION, (byte)0, GetIOLinkMasterSetting (), 1);
        }
        public byte[] SetTimeInfoAllocationCommand (byte[] data) {
            return MakeSetCommand ((ushort)MASTER_NO_TIME_INFO_ALLOCATION, (byte)0, GetIOLinkMasterSetting (), data);
        }
        /// <summary>
        /// The per-port diagnostic values from here through GetStorageBackupTimeCommand have only
        /// Get builders in this class. Each reads 1 or 2 bytes, except the storage backup time.
        /// </summary>
        public byte[] GetActualCycleTimeCommand (int portno) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            return MakeGetCommand ((ushort)MASTER_NO_ACTUAL_CYCLE_TIME, (byte)portno, GetIOLinkMasterSetting (), 2);
        }
        public byte[] GetIOLinkComSpeedCommand (int portno) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            return MakeGetCommand ((ushort)MASTER_NO_IOLINK_COM_SPEED, (byte)portno, GetIOLinkMasterSetting (), 1);
        }
        public byte[] GetIOLinkComErrorNumCommand (int portno) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            return MakeGetCommand ((ushort)MASTER_NO_IOLINK_COM_ERROR_NUM, (byte)portno, GetIOLinkMasterSetting (), 1);
        }
        public byte[] GetIOLinkISDUChecksumErrorNumCommand (int portno) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            return MakeGetCommand ((ushort)MASTER_NO_IOLINK_ISDU_CHECKSUM_ERROR_NUM, (byte)portno, GetIOLinkMasterSetting (), 1);
        }
        public byte[] GetIOLinkDeviceComSpeedErrorCommand (int portno) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            return MakeGetCommand ((ushort)MASTER_NO_IOLINK_DEVICE_COM_SPEED_ERROR, (byte)portno, GetIOLinkMasterSetting (), 2);
        }
        public byte[] GetIOLinkDeviceComSignalWidthErrorCommand (int portno) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            return MakeGetCommand ((ushort)MASTER_NO_IOLINK_DEVICE_COM_SIGNAL_WIDTH_ERROR, (byte)portno, GetIOLinkMasterSetting (), 2);
        }
        public byte[] GetIOLinkComModeCommand (int portno) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            return MakeGetCommand ((ushort)MASTER_NO_IOLINK_COM_MODE, (byte)portno, GetIOLinkMasterSetting (), 1);
        }
        public byte[] GetStorageBackupTimeCommand (int portno) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            // Requests 17 bytes. The size argument is MASTER_NO_SOURCE_INPUT_CHANNEL, and only its
            // value of 17 matters here.
            return MakeGetCommand ((ushort)MASTER_NO_STORAGE_BACKUP_TIME, (byte)portno, GetIOLinkMasterSetting (), MASTER_NO_SOURCE_INPUT_CHANNEL);
        }
        /// <summary>
        /// Four-byte master-wide read. The uptime and display operating time below use the same
        /// size.
        /// </summary>
        public byte[] GetVersionCommand () {
            return MakeGetCommand ((ushort)MASTER_NO_VERSION, (byte)0, GetIOLinkMasterSetting (), 4);
        }
        public byte[] GetUptimeCommand () {
            return MakeGetCommand ((ushort)MASTER_NO_UPTIME, (byte)0, GetIOLinkMasterSetting (), 4);
        }
        public byte[] GetDisplayOperatingTimeCommand () {
            return MakeGetCommand ((ushort)MASTER_NO_DISPLAY_OPERATING_TIME, (byte)0, GetIOLinkMasterSetting (), 4);
        }
        /// <summary>
        /// Two-byte master-wide reads for the supply voltage and the internal temperature.
        /// </summary>
        public byte[] GetPowerSupplyVoltageCommand () {
            return MakeGetCommand ((ushort)MASTER_NO_IO_POWER_SUPPLY_VOLTAGE, (byte)0, GetIOLinkMasterSetting (), 2);
        }
        public byte[] GetInternalTemperatureCommand () {
            return MakeGetCommand ((ushort)MASTER_NO_INTERNAL_TEMPERATURE, (byte)0, GetIOLinkMasterSetting (), 2);
        }
        public byte[] GetNetworkTimeCommand () {
            // Requests 22 bytes. The size argument is MASTER_LOWEST_FREQUENCY, and only its value
            // of 22 matters here.
            return MakeGetCommand ((ushort)MASTER_NO_NETWORK_TIME, (byte)0, GetIOLinkMasterSetting (), MASTER_LOWEST_FREQUENCY);
        }
        public byte[] GetNetworkComCycleCommand () {
            return MakeGetCommand ((ushort)MASTER_NO_NETWORK_COM_CYCLE, (byte)0, GetIOLinkMasterSetting (), 2);
        }
        public byte[] GetNetworkTimeoutCommand () {
            return MakeGetCommand ((ushort)MASTER_NO_NETWORK_TIMEOUT, (byte)0, GetIOLinkMasterSetting (), 2);
        }
        public byte[] SetNetworkTimeoutCommand (byte[] data) {
            return MakeSetCommand ((ushort)MASTER_NO_NETWORK_TIMEOUT, (byte)0, GetIOLinkMasterSetting (), data);
        }
        /// <summary>
        /// The three network address parameters each read 4 bytes, and each Set sends whatever
        /// bytes the caller supplies.
        /// </summary>
        public byte[] GetDefaultGatewayCommand () {
            return MakeGetCommand ((ushort)MASTER_NO_DEFAULT_GATEWAY, (byte)0, GetIOLinkMasterSetting (), 4);
        }
        public byte[] SetDefaultGatewayCommand (byte[] data) {
            return MakeSetCommand ((ushort)MASTER_NO_DEFAULT_GATEWAY, (byte)0, GetIOLinkMasterSetting (), data);
        }
        public byte[] GetSubnetMaskCommand () {
            return MakeGetCommand ((ushort)MASTER_NO_SUBNET_MASK, (byte)0, GetIOLinkMasterSetting (), 4);
        }
        public byte[] SetSubnetMaskCommand (byte[] data) {
            return MakeSetCommand ((ushort)MASTER_NO_SUBNET_MASK, (byte)0, GetIOLinkMasterSetting (), data);
        }
        public byte[] GetIpAddressCommand () {
            return MakeGetCommand ((ushort)MASTER_NO_IP_ADDRESS, (byte)0, GetIOLinkMasterSetting (), 4);
        }
        public byte[] SetIpAddressCommand (byte[] data) {
            return MakeSetCommand ((ushort)MASTER_NO_IP_ADDRESS, (byte)0, GetIOLinkMasterSetting (), data);
        }
        public byte[] GetIETSNClassCommand () {
            return MakeGetCommand ((ushort)MASTER_NO_IE_TSN_CLASS, (byte)0, GetIOLinkMasterSetting (), 1);
        }
        public byte[] SetIETSNClassCommand (byte[] data) {
            return MakeSetCommand ((ushort)MASTER_NO_IE_TSN_CLASS, (byte)0, GetIOLinkMasterSetting (), data);
        }
        public byte[] GetChannelErrorCommand (int portno) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            // Reads 0x1B = 27 bytes for the port.
            return MakeGetCommand ((ushort)MASTER_NO_CHANNEL_ERROR_CODE, (byte)portno, GetIOLinkMasterSetting (), 0x1B);
        }
        public byte[] GetChannelEventCommand (int portno) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            // Reads 151 bytes for the port. This is below both protocols' 500-byte cap, so the
            // size is sent unchanged.
            return MakeGetCommand ((ushort)MASTER_NO_CHANNEL_EVENT_DATA, (byte)portno, GetIOLinkMasterSetting (), 151);
        }
        /// <summary>
        /// indexNo sets both the subindex and the read size: 0 reads 8 bytes, 1 reads 10 (the value
        /// of MASTER_NO_IO_ALLOCATION_SETTING) and 2 reads 27. Any other value returns null.
        /// </summary>
        public byte[] GetIOLinkReadTimeCommand (int indexNo) {
            ushort readsize = 0;
            switch (indexNo) {
            case 0:
                readsize = 8;
                break;
            case 1:
                readsize = MASTER_NO_IO_ALLOCATION_SETTING;
                break;
            case 2:
                readsize = 27;
                break;
            default:
                return null;
            }
            return MakeGetCommand ((ushort)MASTER_NO_IOLINK_READ_TIME, (byte)indexNo, GetIOLinkMasterSetting (), readsize);
        }
        public byte[] GetEventErrorMsgCommand () {
            // Asks for the largest size GetDataSizeMaxRequest allows. That is 500 under SLMP, but
            // under any other protocol it returns 0, so both size bytes are zero.
            return MakeGetCommand ((ushort)MASTER_NO_EVENT_ERROR_MESSAGE, (byte)0, GetIOLinkMasterSetting (), (ushort)GetDataSizeMaxRequest ());
        }
        public byte[] GetButtonOperationCommand () {
            return MakeGetCommand ((ushort)MASTER_NO_BUTTON_OPERATION, (byte)0, GetIOLinkMasterSetting (), 1);
        }
        public byte[] SetButtonOperationCommand (byte[] data) {
            return MakeSetCommand ((ushort)MASTER_NO_BUTTON_OPERATION, (byte)0, GetIOLinkMasterSetting (), data);
        }
        /// <summary>
        /// Accepts targets 0, 1 and 2 and returns null for 3 and above.
        /// </summary>
        public byte[] GetEventErrorCommand (byte target) {
            if (target < 0 || target >= 3) {
                return null;
            }
            return MakeGetCommand ((ushort)MASTER_NO_EVENT_ERROR_OPERATION, (byte)target, GetIOLinkMasterSetting (), 1);
        }
        public byte[] GetOperationLockCommand () {
            return MakeGetCommand ((ushort)MASTER_NO_OPERATION_LOCK, (byte)0, GetIOLinkMasterSetting (), 1);
        }
        /// <summary>
        /// Takes a single byte, which the byte overload of MakeSetCommand wraps in a one-element
        /// array before framing.
        /// </summary>
        public byte[] SetOperationLockCommand (byte data) {
            return MakeSetCommand ((ushort)MASTER_NO_OPERATION_LOCK, (byte)0, GetIOLinkMasterSetting (), data);
        }
        public byte[] GetDisplayStringCommand (byte target) {
            if (target < 0 || target >= 2) {
                return null;
            }
            // Accepts targets 0 and 1 and requests 0x1F4 = 500 bytes. That equals the cap in both
            // builders, so the size is not lowered.
            return MakeGetCommand ((ushort)MASTER_NO_DISPLAY_STRING, target, GetIOLinkMasterSetting (), 0x1F4);
        }
        /// <summary>
        /// No range check. A target of 256 becomes subindex 0 when narrowed to a byte, and the
        /// caller's size is limited only by the builders' 500-byte cap.
        /// </summary>
        public byte[] GetButtonResponseCommand (int target, ushort size) {
            return MakeGetCommand ((ushort)MASTER_NO_BUTTON_RESPONSE, (byte)target, GetIOLinkMasterSetting (), size);
        }
        /// <summary>
        /// One-byte master-wide read. There is no matching Set method.
        /// </summary>
        public byte[] GetDisplayChannelNo () {
            return MakeGetCommand ((ushort)MASTER_NO_DISPLAY_CHANNEL_NO, (byte)0, GetIOLinkMasterSetting (), 1);
        }
        public byte[] GetFindMeCommand () {
            return MakeGetCommand ((ushort)MASTER_NO_FINDME, (byte)0, GetIOLinkMasterSetting (), 1);
        }
        public byte[] SetFindMeCommand (byte data) {
            return MakeSetCommand ((ushort)MASTER_NO_FINDME, (byte)0, GetIOLinkMasterSetting (), data);
        }
        /// <summary>
        /// Requests 32 bytes per port, the numeric value of MASTER_NO_MANUAL_BACKUP. The Set method
        /// below sends any length the caller gives.
        /// </summary>
        public byte[] GetProcessDataCommand (int portno) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            return MakeGetCommand ((ushort)MASTER_NO_PROCESSIN_INPUT_DATA, (byte)portno, GetIOLinkMasterSetting (), MASTER_NO_MANUAL_BACKUP);
        }
        public byte[] SetProcessDataCommand (int portno, byte[] data) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            return MakeSetCommand ((ushort)MASTER_NO_PROCESSIN_INPUT_DATA, (byte)portno, GetIOLinkMasterSetting (), data);
        }
        /// <summary>
        /// Same 32-byte read as the input data, using the output data parameter number.
        /// </summary>
        public byte[] GetProcessOutputDataCommand (int portno) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            return MakeGetCommand ((ushort)MASTER_NO_PROCESSIN_OUTPUT_DATA, (byte)portno, GetIOLinkMasterSetting (), MASTER_NO_MANUAL_BACKUP);
        }
        public byte[] SetProcessOutputDataCommand (int portno, byte[] data) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            return MakeSetCommand ((ushort)MASTER_NO_PROCESSIN_OUTPUT_DATA, (byte)portno, GetIOLinkMasterSetting (), data);
        }
        public byte[] GetRegisteredSumValueCommand (int portno) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            // Reads two bytes per port.
            return MakeGetCommand ((ushort)MASTER_NO_SUM_VALUE_MODEL_NAME, (byte)portno, GetIOLinkMasterSetting (), 2);
        }
        public byte[] SetRegisteredSumValueCommand (int portno, byte[] data) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            return MakeSetCommand ((ushort)MASTER_NO_SUM_VALUE_MODEL_NAME, (byte)portno, GetIOLinkMasterSetting (), data);
        }
        public byte[] GetRegisteredVendorDeviceIdCommand (int portno) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            // Reads seven bytes per port.
            return MakeGetCommand ((ushort)MASTER_NO_REGISTERED_VENDORID_DEVICEID, (byte)portno, GetIOLinkMasterSetting (), 7);
        }
        public byte[] SetRegisteredVendorDeviceIdCommand (int portno, byte[] data) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            return MakeSetCommand ((ushort)MASTER_NO_REGISTERED_VENDORID_DEVICEID, (byte)portno, GetIOLinkMasterSetting (), data);
        }
        /// <summary>
        /// Write-only. There is no Get builder for this parameter number.
        /// </summary>
        public byte[] SetSerialNoCommand (int portno, byte[] data) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            return MakeSetCommand ((ushort)MASTER_NO_WRITE_SERIALNO, (byte)portno, GetIOLinkMasterSetting (), data);
        }
        public byte[] GetBackupVendorDeviceIdCommand (int portno) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            // Reads 0x1B = 27 bytes per port.
            return MakeGetCommand ((ushort)MASTER_NO_READ_BACKUP_VENDORID_DEVICEID, (byte)portno, GetIOLinkMasterSetting (), 0x1B);
        }
        public byte[] GetVariousDiagnosticInfoCommand () {
            // Requests 14 bytes. The size argument is MASTER_NO_UC2_DIRECT_OUTPUT_START_CHANNEL,
            // and only its value matters here.
            return MakeGetCommand ((ushort)MASTER_NO_VARIOUS_DIAGNOSTIC, (byte)0, GetIOLinkMasterSetting (), MASTER_NO_UC2_DIRECT_OUTPUT_START_CHANNEL);
        }
        public byte[] GetOutputOverCurrentCommand () {
            // Requests 18 bytes. The size argument is MASTER_PULSE_INPUT, and only its value
            // matters here.
            return MakeGetCommand ((ushort)MASTER_NO_OUTPUT_OVERCURRENT, (byte)0, GetIOLinkMasterSetting (), MASTER_PULSE_INPUT);
        }
        public byte[] SetOutputOverCurrentCommand (byte data) {
            return MakeSetCommand ((ushort)MASTER_NO_OUTPUT_OVERCURRENT, (byte)0, GetIOLinkMasterSetting (), data);
        }
        public byte[] GetIOLinkDeviceVendorDeviceIDCommand (int portno) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            // Requests 10 bytes per port, the value of MASTER_NO_IO_ALLOCATION_SETTING.
            return MakeGetCommand ((ushort)MASTER_NO_IOLINK_VENDORID_DEVICEID, (byte)portno, GetIOLinkMasterSetting (), MASTER_NO_IO_ALLOCATION_SETTING);
        }
        public byte[] GetIOLinkDeviceDiagnosticInfoCommand (int portno) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            // Requests 15 bytes per port, the value of MASTER_NO_ENCODER_INPUT. The Set
            // counterpart sends a single byte.
            return MakeGetCommand ((ushort)MASTER_NO_IOLINK_DEVICE_DIAGNOSTIC, (byte)portno, GetIOLinkMasterSetting (), MASTER_NO_ENCODER_INPUT);
        }
        public byte[] SetIOLinkDeviceDiagnosticInfoCommand (int portno, byte data) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            return MakeSetCommand ((ushort)MASTER_NO_IOLINK_DEVICE_DIAGNOSTIC, (byte)portno, GetIOLinkMasterSetting (), data);
        }
        /// <summary>
        /// Write-only and master-wide, with subindex 0 and the caller's bytes as data.
        /// </summary>
        public byte[] SetIOLinkIndexNumberCommand (byte[] data) {
            return MakeSetCommand ((ushort)MASTER_NO_IOLINK_INDEX_NUMBER, (byte)0, GetIOLinkMasterSetting (), data);
        }
        /// <summary>
        /// Only targets 0 and 1 are accepted. The caller chooses the read size, which the builder
        /// caps at 500.
        /// </summary>
        public byte[] GetDataAccessIndexCommand (int target, ushort size) {
            if (target < 0 || target >= 2) {
                return null;
            }
            return MakeGetCommand ((ushort)MASTER_NO_DATA_ACCESSING_INDEX_NUMBER, (byte)target, GetIOLinkMasterSetting (), size);
        }
        public byte[] SetDataAccessIndexCommand (byte target, byte[] data) {
            if (target < 0 || target >= 2) {
                return null;
            }
            return MakeSetCommand ((ushort)MASTER_NO_DATA_ACCESSING_INDEX_NUMBER, (byte)target, GetIOLinkMasterSetting (), data);
        }
        /// <summary>
        /// Always requests 0x10 = 16 bytes. target has no range check and is narrowed to a byte, so
        /// 257 becomes 1.
        /// </summary>
        public byte[] Get16ChannelAccessCommand (int target) {
            ushort readsize = 0x10;
            return MakeGetCommand ((ushort)MASTER_NO_16_CHANNEL_ACCESS, (byte)target, GetIOLinkMasterSetting (), readsize);
        }
        public byte[] Set16ChannelAccessCommand (byte target, byte[] data) {
            return MakeSetCommand ((ushort)MASTER_NO_16_CHANNEL_ACCESS, (byte)target, GetIOLinkMasterSetting (), data);
        }
        /// <summary>
        /// indexNo 0 reads 0x4C = 76 bytes, and 1 or 2 read 0x26 = 38 bytes. Any other value
        /// returns null without building a frame.
        /// </summary>
        public byte[] GetAllChannelEventErrorCommand (int indexNo) {
            ushort readsize = 0;
            switch (indexNo) {
            case 0:
                readsize = 0x4C;
                break;
            case 1:
            case 2:
                readsize = 0x26;
                break;
            default:
                return null;
            }
            return MakeGetCommand ((ushort)MASTER_NO_ALL_CHANNEL_EVENT_ERROR, (byte)indexNo, GetIOLinkMasterSetting (), readsize);
        }
        /// <summary>
        /// Accepts indexNo 0 to 7, and the caller supplies the read size.
        /// </summary>
        public byte[] GetIODDVendorDeviceIdCommand (int indexNo, ushort size) {
            if (indexNo < 0 || indexNo >= 8) {
                return null;
            }
            return MakeGetCommand ((ushort)MASTER_NO_IODD_VENDORID_DEVICEID, (byte)indexNo, GetIOLinkMasterSetting (), size);
        }
        public byte[] GetIOLinkComTraceCommand (int target) {
            // Accepts targets 0 to 31 and reads 0x80 = 128 bytes. The Set method always uses
            // subindex 0.
            if (target < 0 || target >= 0x20) {
                return null;
            }
            return MakeGetCommand ((ushort)MASTER_NO_IOLINK_COM_TRACE, (byte)target, GetIOLinkMasterSetting (), 0x80);
        }
        public byte[] SetIOLinkComTraceCommand (byte[] data) {
            return MakeSetCommand ((ushort)MASTER_NO_IOLINK_COM_TRACE, (byte)0, GetIOLinkMasterSetting (), data);
        }
        public byte[] GetMacAddressSerialNumberCommand () {
            // Reads 24 bytes, master-wide.
            return MakeGetCommand ((ushort)MASTER_NO_MAC_ADDRESS_SERIAL_NUMBER, (byte)0, GetIOLinkMasterSetting (), 24);
        }
        public byte[] GetProductNameCommand (byte target) {
            if (target < 0 || target >= 3) {
                return null;
            }
            // Accepts targets 0 to 2 and requests 32 bytes.
            return MakeGetCommand ((ushort)MASTER_NO_PRODUCT_NAME, target, GetIOLinkMasterSetting (), MASTER_NO_MANUAL_BACKUP);
        }
        /// <summary>
        /// From here the parameter constants are passed without a ushort cast. This compiles
        /// because a constant int that fits in ushort converts implicitly. Reads 0x1F2 = 498 bytes
        /// for ports 0 to 15.
        /// </summary>
        public byte[] GetIODDSettingTableCommand (byte portno) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            return MakeGetCommand (MASTER_NO_IODD_SETTING_TABLE, portno, GetIOLinkMasterSetting (), 0x1F2);
        }
        public byte[] GetIODDSettingInfoCommand (byte target) {
            // No range check on target. Requests 500 bytes, which equals the cap.
            return MakeGetCommand (MASTER_NO_IODD_SETTING_INFO, target, GetIOLinkMasterSetting (), 0x1F4);
        }
        public byte[] GetIODDStdSettingInfoCommand (byte target) {
            // Accepts only targets 0x10 to 0x18 inclusive (16 to 24) and reads 0xE8 = 232 bytes.
            if (target < 0x10 || target > 0x18) {
                return null;
            }
            return MakeGetCommand (MASTER_NO_IODD_STD_SETTING_INFO, target, GetIOLinkMasterSetting (), 0xE8);
        }
        public byte[] GetMasterSettingTableCommand (byte target) {
            // Accepts targets 0 and 1 and requests 60 bytes, the value of MASTER_NO_VERSION.
            if (target < 0 || target > 1) {
                return null;
            }
            return MakeGetCommand (MASTER_NO_MASTER_SETTING_TABLE, target, GetIOLinkMasterSetting (), MASTER_NO_VERSION);
        }
        public byte[] GetMasterSettingInfoCommand (byte target) {
            // Accepts targets 1 to 99 inclusive, so 0 and anything from 100 up return null.
            // Requests 500 bytes.
            if (target < 1 || target > 99) {
                return null;
            }
            return MakeGetCommand (MASTER_NO_MASTER_SETTING_INFO, target, GetIOLinkMasterSetting (), 0x1F4);
        }
        public byte[] GetProcessInputDataTableCommand (byte portno) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            // Reads 240 bytes per port. The output table below uses the same size.
            return MakeGetCommand (MASTER_NO_PROCESS_INPUT_DATA_TABLE, portno, GetIOLinkMasterSetting (), 240);
        }
        public byte[] GetProcessOutputDataTableCommand (byte portno) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            return MakeGetCommand (MASTER_NO_PROCESS_OUTPUT_DATA_TABLE, portno, GetIOLinkMasterSetting (), 240);
        }
        /// <summary>
        /// No range check on target. Requests 500 bytes.
        /// </summary>
        public byte[] GetProcessInputDataInfoCommand (byte target) {
            return MakeGetCommand (MASTER_NO_PROCESS_INPUT_DATA_INFO, target, GetIOLinkMasterSetting (), 0x1F4);
        }
        public byte[] GetProcessOutputDataInfoCommand (byte target) {
            return MakeGetCommand (MASTER_NO_PROCESS_OUTPUT_DATA_INFO, target, GetIOLinkMasterSetting (), 0x1F4);
        }
        /// <summary>
        /// The parameters in the 12288 range all read 0xE8 = 232 bytes, and their high index byte
        /// (0x30) is nonzero.
        /// </summary>
        public byte[] GetIOLinkSettingTableCommand () {
            return MakeGetCommand (MASTER_NO_IOLINK_SETTING_TABLE, (byte)0, GetIOLinkMasterSetting (), 0xe8);
        }
        public byte[] GetIOLinkEventInfoCommand (byte target) {
            return MakeGetCommand (MASTER_NO_IOLINK_EVENT_INFO, target, GetIOLinkMasterSetting (), 0xe8);
        }
        public byte[] GetIOLinkErrorInfoCommand (byte target) {
            return MakeGetCommand (MASTER_NO_IOLINK_ERROR_INFO, target, GetIOLinkMasterSetting (), 0xe8);
        }
        public byte[] GetIOLinkSettingInfoCommand (byte target) {
            return MakeGetCommand (MASTER_NO_IOLINK_SETTING_INFO, target, GetIOLinkMasterSetting (), 0xe8);
        }
        public byte[] GetIOLinkProcessInputDataInfoCommand (byte target) {
            // Accepts targets 1 to 77 inclusive, and anything else returns null.
            if (target < 1 || target > 77) {
                return null;
            }
            return MakeGetCommand (MASTER_NO_IOLINK_PROCESS_INPUT_DATA_INFO, (byte)target, GetIOLinkMasterSetting (), 0xe8);
        }
        public byte[] GetIOLinkProcessOutputDataInfoCommand (byte target) {
            if (target < 1 || target > 77) {
                return null;
            }
            return MakeGetCommand (MASTER_NO_IOLINK_PROCESS_OUTPUT_DATA_INFO, (byte)target, GetIOLinkMasterSetting (), 0xe8);
        }
        public byte[] GetPQIInfoCommand (byte portno) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            // One-byte read for ports 0 to 15. The Set below uses the same guard.
            return MakeGetCommand (MASTER_NO_PQI_INFO, portno, GetIOLinkMasterSetting (), 1);
        }
        public byte[] SetPQIInfoCommand (byte portno, byte[] data) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            return MakeSetCommand (MASTER_NO_PQI_INFO, portno, GetIOLinkMasterSetting (), data);
        }
        public byte[] GetPulseInputCommand (int portno) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            // Pulse input, input inversion and lowest frequency all follow the one-byte per-port
            // pattern, with a port guard on both Get and Set.
            return MakeGetCommand ((ushort)MASTER_PULSE_INPUT, (byte)portno, GetIOLinkMasterSetting (), 1);
        }
        public byte[] SetPulseInputCommand (int portno, byte[] data) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            return MakeSetCommand ((ushort)MASTER_PULSE_INPUT, (byte)portno, GetIOLinkMasterSetting (), data);
        }
        public byte[] GetInputInversionCommand (int portno) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            return MakeGetCommand ((ushort)MASTER_INPUT_INVERSION, (byte)portno, GetIOLinkMasterSetting (), 1);
        }
        public byte[] SetInputInversionCommand (int portno, byte[] data) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            return MakeSetCommand ((ushort)MASTER_INPUT_INVERSION, (byte)portno, GetIOLinkMasterSetting (), data);
        }
        public byte[] GetLowestFrequencyCommand (int portno) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            return MakeGetCommand ((ushort)MASTER_LOWEST_FREQUENCY, (byte)portno, GetIOLinkMasterSetting (), 1);
        }
        public byte[] SetLowestFrequencyCommand (int portno, byte[] data) {
            if (portno < 0 || portno >= PORTNO_MAX) {
                return null;
            }
            return MakeSetCommand ((ushort)MASTER_LOWEST_FREQUENCY, (byte)portno, GetIOLinkMasterSetting (), data);
        }
        /// <summary>
        /// Addresses an arbitrary object instead of a fixed parameter. instanceID becomes the
        /// 16-bit index, AttributeID the subindex and classID the unit number in place of
        /// GetIOLinkMasterSetting. classID must be 0 to 15. Under UR a classID of 3 is sent as 0x83
        /// because MakeURCommand sets the top bit, while SLMP sends 3. Casting truncates instanceID
        /// above 65535 and AttributeID above 255.
        /// </summary>
        public byte[] GetDeviceObjectCommand (int classID, int instanceID, int AttributeID) {
            if (classID < 0 || classID >= 0x10) {
                return null;
            }
            return MakeGetCommand ((ushort)instanceID, (byte)AttributeID, (byte)classID, (ushort)GetDataSizeMaxRequest ());
        }
        int
        GetDataSizeMaxRequest () {
            if (cmdProtocolType != ICommandInfo.CmdProtocolType.SLMP) {
                return 0;
            } else {
                return SLMP_RECEIVE_DATA_SIZE_MAX;
            }
        }
        /// <summary>
        /// Same mapping as the overload above, but the caller chooses the size. The builder still
        /// caps it at 500.
        /// </summary>
        public byte[] GetDeviceObjectCommand (int classID, int instanceID, int AttributeID, ushort size) {
            if (classID < 0 || classID >= 0x10) {
                return null;
            }
            return MakeGetCommand ((ushort)instanceID, (byte)AttributeID, (byte)classID, size);
        }
        /// <summary>
        /// Write form of the device-object request, with the same classID guard and the same field
        /// mapping.
        /// </summary>
        public byte[] SetDeviceObjectCommand (int classID, int instanceID, int AttributeID, byte[] data) {
            if (classID < 0 || classID >= 0x10) {
                return null;
            }
            return MakeSetCommand ((ushort)instanceID, (byte)AttributeID, (byte)classID, data);
        }
        /// <summary>
        /// Only assigns the field. Frames that were already built keep the layout they were made
        /// with.
        /// </summary>
        public void SetProtocolType (ICommandInfo.CmdProtocolType protocolType) {
            cmdProtocolType = protocolType;
        }
        /// <summary>
        /// Response header length for the current protocol: 11 for SLMP and 2 otherwise.
        /// </summary>
        int GetResponseHeaderSize () {
            if (cmdProtocolType == ICommandInfo.CmdProtocolType.SLMP) {
                return SLMP_RESPONSE_HEADER_LENGTH;
            } else {
                return UR_RESPONSE_HEADER_LENGTH; // UR
            }
        }
        byte[]
        MakeGetCommand (ushort index, byte subindex, byte unitno, ushort size) {
            if (cmdProtocolType == ICommandInfo.CmdProtocolType.SLMP) {
                return MakeSLMPGetCommand (index, subindex, unitno, size);
            } else {
                return MakeURGetCommand (index, subindex, unitno, size);
            }
        }
        /// <summary>
        /// Routes a write by protocol, on the same SLMP-or-else rule as reads.
        /// </summary>
        byte[] MakeSetCommand (ushort index, byte subindex, byte unitno, byte[] byteData) {
            if (cmdProtocolType == ICommandInfo.CmdProtocolType.SLMP) {
                return MakeSLMPSetCommand (index, subindex, unitno, byteData);
            } else {
                return MakeURSetCommand (index, subindex, unitno, byteData);
            }
        }
        /// <summary>
        /// Lets single-byte Set methods reuse the array path by wrapping the byte in a one-element
        /// array.
        /// </summary>
        byte[] MakeSetCommand (ushort index, byte subindex, byte unitno, byte data) {
            byte[] byteData = new byte[] {
                data
            };
            return MakeSetCommand (index, subindex, unitno, byteData);
        }
        // SLMPコマンドデータを作成する
        byte[]
        MakeSLMPGetCommand (ushort index, byte subindex, byte unitno, ushort size) {
            // size can be as large as 65535. Anything over 500 is lowered, so 600 becomes 500,
            // which is then split low byte first as 0xF4, 0x01.
            int readSize = size;
            if (readSize > SLMP_RECEIVE_DATA_SIZE_MAX) {
                readSize = SLMP_RECEIVE_DATA_SIZE_MAX;
            }
            byte[] byteData = new byte[] {
                (byte)(readSize & 0x00FF), (byte)((readSize & 0xFF00) >> 8)
            };
            // A read's payload is just the two size bytes, so the frame comes to 21 bytes.
            return MakeSLMPCommand (SLMP_COMMAND_PARAM_READ, SLMP_COMMAND_PARAM_READ_SUB, index, subindex, unitno, byteData);
        }
        byte[]
        MakeSLMPSetCommand (ushort index, byte subindex, byte unitno, byte[] data) {
            // Writes carry a counted payload from MakeSLMPWriteData rather than the raw bytes.
            return MakeSLMPCommand (SLMP_COMMAND_PARAM_WRITE, SLMP_COMMAND_PARAM_WRITE_SUB, index, subindex, unitno, MakeSLMPWriteData (data));
        }
        byte[]
        MakeSLMPWriteData (byte[] data) {
            // Byte count of the data. The array must not be null, because reading Length throws.
            ushort wsize = (ushort)data.Length;
            // Rounds the byte count up to whole 16-bit words and adds one. For example, 3 bytes
            // gives (3 + 1) / 2 + 1 = 3, 4 bytes also gives 3, and 0 bytes gives 1.
            ushort totalSize = (ushort)(((wsize + 1) / 2) + 1);
            // The layout is the word count in bytes 0 to 1, the byte count in bytes 2 to 3, then
            // the data and any zero padding. With 3 data bytes the array is 3 * 2 + 2 = 8 bytes:
            // 3, 0, 3, 0, d0, d1, d2, 0.
            byte[] byteData = new byte[totalSize * 2 + 2];
            System.Array.Fill<byte> (byteData, 0);
            byteData[0] = (byte)(totalSize & 0x00FF);
            byteData[1] = (byte)((totalSize & 0xFF00) >> 8);
            byteData[2] = (byte)(wsize & 0x00FF);
            byteData[3] = (byte)((wsize & 0xFF00) >> 8);
            // Data starts at offset 4. An odd trailing position stays zero, so the payload length
            // is always even.
            System.Buffer.BlockCopy (data, 0, byteData, 4, data.Length);
            return byteData;
        }
        byte[]
        MakeSLMPCommand (ushort command, ushort subcommand, ushort index, byte subindex, byte unitno, byte[] byteData) {
            // The frame is the 19-byte header plus the payload from the read or write builder.
            byte[] commandData = new byte[SLMP_COMMAND_HEADER_LENGTH + byteData.Length];
            // The length field counts every byte from offset 9 to the end: the timer, command,
            // subcommand, index, subindex, unit number and payload. A 21-byte read frame gives 12,
            // and a one-byte write (6-byte payload, 25-byte frame) gives 16.
            int len = commandData.Length - 9;
            // Offsets 0 to 6 are fixed values taken from the SLMP constants.
            commandData[0] = SLMP_COMMAND_DATA_ACCESS_1;
            commandData[1] = SLMP_COMMAND_DATA_ACCESS_2;
            commandData[2] = SLMP_COMMAND_DATA_NETWORKNO;
            commandData[3] = SLMP_COMMAND_DATA_KYOKUBAN;
            commandData[4] = SLMP_COMMAND_DATA_KYOKUBAN;
            commandData[5] = SLMP_COMMAND_DATA_PROCESSOR_2;
            commandData[6] = SLMP_COMMAND_DATA_RESERVED;
            // The length field is written low byte first, so 12 is sent as 0x0C, 0x00.
            commandData[7] = (byte)(len & 0x00FF);
            commandData[8] = (byte)((len & 0xFF00) >> 8);
            // The fixed timer bytes sit at offsets 9 and 10, which makes them the first bytes
            // counted by the length field.
            commandData[9] = SLMP_COMMAND_DATA_TIMER_1;
            commandData[10] = SLMP_COMMAND_DATA_TIMER_2;
            // Command at offsets 11 to 12 and subcommand at 13 to 14, both low byte first.
            commandData[11] = (byte)(command & 0xFF);
            commandData[12] = (byte)((command & 0xFF00) >> 8);
            commandData[13] = (byte)(subcommand & 0xFF);
            commandData[14] = (byte)((subcommand & 0xFF00) >> 8);
            // The parameter number goes at offsets 15 to 16, so 304 (0x0130) is sent as 0x30,
            // 0x01.
            commandData[15] = (byte)(index & 0xFF);
            commandData[16] = (byte)((index & 0xFF00) >> 8);
            // Subindex at offset 17 and unit number at offset 18, both unchanged.
            commandData[17] = subindex;
            commandData[18] = unitno;
            // The payload starts directly after the header, at offset 19.
            System.Buffer.BlockCopy (byteData, 0, commandData, SLMP_COMMAND_HEADER_LENGTH, byteData.Length);
            return commandData;
        }
        // IO-Link and UR Composite Command
        // URコマンドデータを作成する
        byte[]
        MakeURGetCommand (ushort index, byte subindex, byte unitno, ushort size) {
            // Same 500-byte cap as SLMP. For example, 0x1F4 passes unchanged and is encoded as
            // 0xF4, 0x01.
            int readSize = size;
            if (readSize > UR_RECEIVE_DATA_SIZE_MAX) {
                readSize = UR_RECEIVE_DATA_SIZE_MAX;
            }
            byte[] byteData = new byte[] {
                (byte)(readSize & 0x00FF), (byte)((readSize & 0xFF00) >> 8)
            };
            // A UR read is the read command code followed by the two size bytes, 8 bytes in all.
            return MakeURCommand (UR_COMMAND_PARAM_READ, index, subindex, unitno, byteData);
        }
        byte[]
        MakeURSetCommand (ushort index, byte subindex, byte unitno, byte[] byteData) {
            // UR writes append the caller's bytes exactly, with no word count, byte count or
            // padding, unlike MakeSLMPWriteData.
            return MakeURCommand (UR_COMMAND_PARAM_WRITE, index, subindex, unitno, byteData);
        }
        byte[]
        MakeURCommand (byte command, ushort index, byte subindex, byte unitno, byte[] byteData) {
            // The frame is the 6-byte header plus the payload, and reading byteData.Length throws
            // if the payload is null.
            byte[] cmdData = new byte[UR_COMMAND_HEADER_LENGTH + byteData.Length];
            // Every unit number except 255 gets its top bit set. The master setting 0xFF goes out
            // unchanged, while a classID of 5 from GetDeviceObjectCommand becomes 0x85.
            byte transferData = (unitno != 255) ? (byte)(unitno | 0x80) : unitno;
            // Header order is the access byte, the command code, the unit byte, the index low and
            // high bytes, and the subindex.
            cmdData[0] = UR_COMMAND_DATA_ACCESS;
            cmdData[1] = command;
            cmdData[2] = transferData;
            cmdData[3] = (byte)(index & 0x00FF);
            cmdData[4] = (byte)((index & 0xFF00) >> 8);
            cmdData[5] = subindex;

            // The payload starts at offset 6. For a read this is the two size bytes, giving an
            // 8-byte frame.
            System.Buffer.BlockCopy (byteData, 0, cmdData, UR_COMMAND_HEADER_LENGTH, byteData.Length);
            return cmdData;
        }
        byte
        GetIOLinkMasterSetting () {
            if (cmdProtocolType == ICommandInfo.CmdProtocolType.SLMP) {
                return SLMP_IOLINK_MASTER_SETTING;
            } else {
                return UR_IOLINK_MASTER_SETTING; // UR
            }
        }
    }
}
