/*
 * Drives one IO-Link master with 16 ports through a network info object chosen from the product
 * name. It keeps three layers of state: master parameters, per-port parameters, and per-port
 * device parameters built from IODD descriptions matched by vendor and device ID. Each layer pairs
 * a project value (what the user wants) with an actual or device value (what was last read from
 * hardware). Load methods read hardware into the actual side, Update...Actual methods write only
 * changed, writable, network-applicable values and then read back, and XML files save or restore
 * the project side whole or per master, port or device.
 */
using IODD;
using LogControl;
using NLog;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Serialization;


namespace IOL
{
    /// <summary>
    /// Most int-returning methods use 0 for success and -1 for a bad port, missing device or failed
    /// check. They pass other result codes from the network layer through unchanged, so callers
    /// must treat any non-zero value as failure. Several methods that take a port check it with
    /// CheckPortRange first, so they accept ports 0 to 15.
    /// </summary>
    public class IOL_Master : IIOL_Master
    {
        /// <summary>
        /// Connect picks the port from the product name: UR masters get 2001 and SLMP masters
        /// 45239. A name that matches neither pattern also gets the UR port, because the switch in
        /// Connect falls back to it.
        /// </summary>
        private static readonly int IOL_MASTER_UR_CONNECTPORT = 2001;
        private static readonly int IOL_MASTER_SLMP_CONNECTPORT = 45239;

        /// <summary>
        /// These are values of master index M2 as returned by GetMasterNetworkType.
        /// CheckParameterNetworkType maps each one to one of the seven per-network flags in the
        /// parameter tables. GetMasterNetworkType accepts only 0 and 1 for CLI masters, and only 2,
        /// 5 and 6 for MLP masters.
        /// </summary>
        private const int NETWORKTYPE_CCLINK_IE_FIELD = 0;
        private const int NETWORKTYPE_CCLINK_IE_TSN = 1;
        private const int NETWORKTYPE_ETHERNET_IP = 2;
        private const int NETWORKTYPE_ETHERCAT = 3;
        private const int NETWORKTYPE_PROFINET = 4;
        private const int NETWORKTYPE_ETHERNET_MODBUS_TCP = 5;
        private const int NETWORKTYPE_CCLINK_IE_FIELD_BASIC = 6;

        /// <summary>
        /// CheckLanguageSetting accepts only these two codes. UpdateIODDInfo and
        /// OverwriteDeviceToProject load IODD text with the English code.
        /// </summary>
        private const string LANGUAGE_JAPANESE = "ja";
        private const string LANGUAGE_ENGLISH = "en";
        /// <summary>
        /// GetConnectedDeviceName reads this device index, and it always reads it at subindex 0.
        /// </summary>
        private const short IOL_DEVICE_PRODUCTNAME = 18;

        //Buffer size
        public const int IOL_DEVICE_MAX = 16;
        /// <summary>
        /// GetProcessDegitalAndStatus refuses a diagnostic block shorter than this. The three
        /// DEVICEDIAGNOSTIC_ offsets below all fall inside this length.
        /// </summary>
        private static readonly int IOL_DEVICE_DIAGNOSTIC = 15;
        /// <summary>
        /// GetProcessDataIn keeps this many leading bytes of process data for the encoder types
        /// ABZ, AB and SINGLE. FREQUENCY_DATA_SIZE covers FREQ and HIFREQ, and SIO_DATA_SIZE covers
        /// SIO.
        /// </summary>
        private const int ENCODER_DATA_SIZE = 10;
        private const int FREQUENCY_DATA_SIZE = 4;
        private const int SIO_DATA_SIZE = 1;
        private static readonly int PROCESSDATAIN_SIZE = 504;

        /// <summary>
        /// These master indexes get special handling. A write to M1 or M2 arms the reboot wait in
        /// SendMasterProjectParametersToActual. M1, M2, M9 and M42 count as reboot-needing changes.
        /// M262 holds four lock bits that are sent and read together as one byte.
        /// </summary>
        private const short MASTERINDEX_M1_INITIALIZE = 1;
        private const short MASTERINDEX_M2_NETWORKTYPE = 2;
        private const short MASTERINDEX_M5_LANGUAGE = 5;
        private const short MASTERINDEX_M9_IOSETTING = 9;
        private const short MASTERINDEX_M42_PROCESSSAUTOSET = 42;
        private const short MASTERINDEX_M262_LOCK = 262;

        /// <summary>
        /// Each value is the decimal form of the hex number in its name: 0x10A is 266 and 0x114 is
        /// 276. These indexes go to dedicated network calls instead of plain ReadMaster, ReadPort
        /// or WritePort.
        /// </summary>
        private const short MASTERINDEX_100H_LASTERRORCODE = 256;
        private const short MASTERINDEX_101H_CHANNELEVENTDATA = 257;
        private const short MASTERINDEX_102H_PARAMETERREADOUTTIME = 258;
        private const short MASTERINDEX_103H_EVENTERRORMESSAGE = 259;
        private const short MASTERINDEX_10AH_FINDME = 266;
        private const short MASTERINDEX_10DH_MODELCHECKSUM = 269;
        private const short MASTERINDEX_10EH_VERIFICATIONID = 270;
        private const short MASTERINDEX_110H_BACKUPINFO = 272;
        private const short MASTERINDEX_111H_DIAGNOSTIC = 273;
        private const short MASTERINDEX_112H_OVERCURRENTSTATUS = 274;
        private const short MASTERINDEX_114H_DEVICEDIAGNOSTIC = 276;

        /// <summary>
        /// These are byte offsets inside the diagnostic block. Byte 9 holds the process-in length,
        /// byte 10 the process-out length, and byte 11 the connection status that
        /// GetProcessDegitalAndStatus tests.
        /// </summary>
        private static readonly int DEVICEDIAGNOSTIC_PROCESSIN_SIZE = 9;
        private static readonly int DEVICEDIAGNOSTIC_PROCESSOUT_SIZE = 10;
        private static readonly int DEVICEDIAGNOSTIC_CONNECTION_STATUS = 11;
        /// <summary>
        /// Number of attempts shared by every ExecuteWithRetry overload and by the device read
        /// loops in GetDeviceParameter and WriteDeviceParameter. No delay is made between attempts.
        /// </summary>
        private static readonly int RETRY_COUNT = 3;

        private static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Transport to the master. Its concrete type when Init runs decides whether UR or SLMP
        /// rows of the parameter tables are loaded, so it must be set before Init.
        /// </summary>
        private NetworkInfo.INetworkInfo networkInfo;
        /// <summary>
        /// Snapshot used for XML save and load. Init builds it from the live state.
        /// LoadProjectSettingsFromFile replaces it with the parsed file, and
        /// SetPortIOSettingFromProject takes stored device IDs and parameter lists from it.
        /// </summary>
        private ProjectInfo projectInfo;
        /// <summary>
        /// SaveAllChannelEventError fills this port status cache and GetDeviceStatus reads it. It
        /// stays null until the first save; until then GetDeviceStatus reports NoError for any
        /// port.
        /// </summary>
        private IOLEventInfo _currentStatus;

        public string ProductName { get; set; }
        public string Serial { get; private set; }
        public string DeviceStatus { get; set; }
        /// <summary>
        /// Holds one entry per port, 16 in all. Init creates them, and LoadProjectSettingsFromFile
        /// replaces them with the objects read from the project file.
        /// </summary>
        public IOL_Device[] Devices { get; set; }
        /// <summary>
        /// Keyed by the first column of the masterParam table, such as M2_MLP or M262_3, not by the
        /// Id property. It holds only rows whose communication mask matches the current master
        /// type.
        /// </summary>
        public Dictionary<string, MasterParameterInfo> MasterParams { get; set; }
        /// <summary>
        /// Holds one dictionary per port, each with its own parameter objects. Every dictionary is
        /// keyed like MasterParams by the first column of portParam, so the same key, such as M10,
        /// names the same setting on every port.
        /// </summary>
        public Dictionary<string, MasterParameterInfo>[] PortParams { get; set; }

        /// <summary>
        /// FetchProcessDataIn raises this with the freshly unpacked list, or with null when no data
        /// could be read.
        /// </summary>
        public event EventHandler<List<ProcessData>> ProcessDataInChanged;
        public event EventHandler<int> LoggingErrorOccurred;
        /// <summary>
        /// CopyPortSettings and CopyDeviceSettings raise this after each destination port with the
        /// count done so far and the total, for example (1,3), (2,3), (3,3).
        /// </summary>
        public event Action<int, int> CopyProgressChanged;


        /// <summary>
        /// Connect stores the address before it tries to connect, so this can return an address
        /// whose connection failed.
        /// </summary>
        public string CurrentIPAddr
        {
            get
            {
                if (networkInfo != null)
                {
                    return networkInfo.IPAddr;
                }
                else
                {
                    return String.Empty;
                }
            }
        }

        /// <summary>
        /// Reads the IP-address parameter chosen in InitializeMasterParams (the row with index 82).
        /// The constructors that take only a product name overwrite its default with the address
        /// held by their new network info object.
        /// </summary>
        public string DefaultIPAddr
        {
            get
            {
                if (MasterParams != null && !string.IsNullOrEmpty(paramKey_IPAddress))
                {
                    return MasterParams[paramKey_IPAddress].ConvertedDefaultValue;
                }
                else
                {
                    return String.Empty;
                }
            }
        }

        /// <summary>
        /// Returns the project value of the same parameter as DefaultIPAddr, as converted text. It
        /// is empty when no index 82 row was loaded.
        /// </summary>
        public string ProjectIPAddr
        {
            get
            {
                if (MasterParams != null && !string.IsNullOrEmpty(paramKey_IPAddress))
                {
                    return MasterParams[paramKey_IPAddress].ConvertedProjectValue;
                }
                else
                {
                    return String.Empty;
                }
            }
        }
        /// <summary>
        /// Holds one reusable buffer per port. GetCurrentData refills and returns the same instance
        /// on each call, so a result a caller kept changes when the port is polled again.
        /// </summary>
        private DataBuffer[] CurrentData { get; set; }
        public IODD_Manager IODDManager { get; set; } = new IODD_Manager();
        /// <summary>
        /// Key of the index 82 row for the current master type: M82_MLP for UR and M82_CLI for
        /// SLMP. It stays empty until InitializeMasterParams finds the row, and the IP properties
        /// check for that.
        /// </summary>
        private string paramKey_IPAddress = string.Empty;

        /// <summary>
        /// Keys of the port rows for the I/O mode and the pulse input mode. GetDeviceType,
        /// GetIOFunction, SetPortIOSetting and ComparePortDevices cast their project values with
        /// (uint), so these values must be stored as boxed uint.
        /// </summary>
        private string paramKey_IOSetting = "M10";
        private string paramkey_PulseInput = "M18";
        /// <summary>
        /// Each row lists, in order: dictionary key, name resource key, index, subindex, datatype,
        /// access rights, byte length, then default, project and actual values. Next come select
        /// items as name and value pairs, the range as lower and upper text, the description key
        /// and the display format. Then seven network flags follow in the order EtherNet_IP,
        /// EtherCAT, PROFINET, Ethernet_Modbus_TCP, CCLink_IE_Field_Basic, CCLink_IE_Field,
        /// CCLink_IE_TSN, then the communication-type mask and the unit. Rows that share an index,
        /// such as M2_MLP and M2_CLI, differ in mask so only one reaches MasterParams.
        /// </summary>
        private readonly object[,] masterParam = new object[,] {

          { "M1", "M1_Name",
            1, 0, "uint", "RW", 1,
            0, 0, 0,
            new String[,]{
            { "M1_SingleValue0", "0" },
            { "M1_SingleValue1", "1" },
            { "M1_SingleValue2", "2" },
            { "M1_SingleValue3", "3" },
            { "M1_SingleValue4", "4" },
            { "M1_SingleValue5", "5" },
            { "M1_SingleValue6", "6" },
            { "M1_SingleValue7", "7" },
            { "M1_SingleValue8", "8" },
            { "M1_SingleValue9", "9" }},
            new String[]{ "", "" }, "M1_Description", "Select",
                            true, true, true, true, true, true, true,
                (byte)CommunicationType.UR | (byte)CommunicationType.SLMP,
            ""
          },
          { "M2_MLP", "M2_Name",
            2, 0, "uint", "RW", 1,
            2, 2, 2,
            new String[,]{
            { "M2_SingleValue2", "2" },
            { "M2_SingleValue5", "5" },
            { "M2_SingleValue6", "6" }},
            new String[]{ "", "" }, "M2_Description", "Select",
                            true, true, true, true, true, false, false,
                (byte)CommunicationType.UR,
            ""
          },
          { "M2_CLI", "M2_Name",
            2,  0, "uint", "RW", 1,
            1, 1, 1,
            new String[,]{
            { "M2_SingleValue0", "0" },
            { "M2_SingleValue1", "1" }},
            new String[]{ "", "" }, "M2_Description", "Select",
                            false, false, false, false,  false, true, true,
                (byte)CommunicationType.SLMP,
            ""
          },

          { "M4", "M4_Name",
            4, 0, "uint", "RW", 1,
            7, 7, 7,
            new String[,]{},
            new String[]{ "1", "20" }, "M4_Description", "Number",
                            true, true, true, true, true, true, true,
                (byte)CommunicationType.UR | (byte)CommunicationType.SLMP,
            ""
          },

          { "M5", "M5_Name",
            5,  0, "uint", "RW", 1,
            0, 0, 0,
            new String[,]{
            { "M5_SingleValue0", "0" },
            { "M5_SingleValue1", "1" },
            { "M5_SingleValue2", "2" },
            { "M5_SingleValue3", "3" },
            { "M5_SingleValue4", "4" },
            { "M5_SingleValue5", "5" },
            { "M5_SingleValue6", "6" },
            { "M5_SingleValue7", "7" },
            { "M5_SingleValue9", "9" },
            { "M5_SingleValue10", "10" }
            },
            new String[]{ "", "" }, "M5_Description", "Select",
                            true, true, true, true, true, true, true,
                (byte)CommunicationType.UR | (byte)CommunicationType.SLMP,
            ""
          },

          { "M6_MLP", "M6_MLP_Name",
            6,  0, "int", "RW", 1,
            24, 24, 24,
            new String[,]{},
            new String[]{ "0", "48" }, "M6_Description", "TimeDiff",
                            true, false, false, true, true, false, false,
                (byte)CommunicationType.UR,
            "h"
          },
          { "M6_CLI", "M6_CLI_Name",
            6,  0, "int", "RW", 1,
            24, 24, 24,
            new String[,]{},
            new String[]{ "0", "48" }, "M6_Description", "TimeDiff",
                            false, false, false, false, false, false, true,
                (byte)CommunicationType.SLMP,
            "h"
          },
          { "M8", "M8_Name",
            8,  0, "string", "RW", 32,
            "*", "*", "*",
            new String[,]{},
            new String[]{ "", "" }, "M8_Description", "String",
                            true, true, true, true, true, true, true,
                (byte)CommunicationType.UR | (byte)CommunicationType.SLMP,
            ""
          },
          { "M9", "M9_Name",
            9,  0, "uint", "RW", 1,
            0, 0, 0,
            new String[,]{
            { "M9_SingleValue0", "0" },
            { "M9_SingleValue1", "1" },
            { "M9_SingleValue2", "2" },
            { "M9_SingleValue3", "3" },
            { "M9_SingleValue4", "4" },
            { "M9_SingleValue5", "5" },
            { "M9_SingleValue6", "6" }},
            new String[]{ "", "" }, "M9_Description", "Select",
                            true, true, true, true, true, true, true,
                (byte)CommunicationType.UR | (byte)CommunicationType.SLMP,
            ""
          },
          { "M42", "M42_Name",
            42, 0, "uint", "RW", 1,
            0, 0, 0,
            new String[,]{
            { "M42_SingleValue0", "0" },
            { "M42_SingleValue1", "1" },
            { "M42_SingleValue2", "2" }},
            new String[]{ "", "" }, "M42_Description", "Select",
                            true, true, true, true, true, true, true,
                (byte)CommunicationType.UR | (byte)CommunicationType.SLMP,
            ""
          },
          { "M44", "M44_Name",
            44, 0, "uint", "RW", 1,
            0, 0, 0,
            new String[,]{
            { "M44_SingleValue0", "0" },
            { "M44_SingleValue1", "1" },
            { "M44_SingleValue2", "2" },
            { "M44_SingleValue3", "3" },
            { "M44_SingleValue4", "4" }},
            new String[]{ "", "" }, "M44_Description", "Select",
                            true, true, true, true, true, true, true,
                (byte)CommunicationType.UR | (byte)CommunicationType.SLMP,
            ""
          },

          { "M60", "M60_Name",
            60, 0, "uint", "R", 4,
            0, 0, 0,
            new String[,]{},
            new String[]{ "0", "999999999" }, "M60_Description", "Version",
                            true, true, true, true, true, true, true,
                (byte)CommunicationType.UR | (byte)CommunicationType.SLMP,
            ""
          },
          { "M61", "M61_Name",
            61, 0, "uint", "R", 4,
            0, 0, 0,
            new String[,]{},
            new String[]{ "0", "2097151" }, "M61_Description", "div_8",
                            true, true, true, true, true, true, true,
                (byte)CommunicationType.UR | (byte)CommunicationType.SLMP,
            "h"
          },
          { "M62", "M62_Name",
            62, 0, "uint", "R", 4,
            0, 0, 0,
            new String[,]{},
            new String[]{ "0", "262143" }, "M62_Description", "div_64",
                            true, true, true, true, true, true, true,
                (byte)CommunicationType.UR | (byte)CommunicationType.SLMP,
            "h"
          },
          { "M63", "M63_Name",
            63, 0, "uint", "R", 2,
            0, 0, 0,
            new String[,]{},
            new String[]{ "0", "308" }, "M63_Description", "x0.1",
                            true, true, true, true, true, true, true,
                (byte)CommunicationType.UR | (byte)CommunicationType.SLMP,
            "V"
          },
          { "M64", "M64_Name",
            64, 0, "int", "R", 2,
            0, 0, 0,
            new String[,]{},
            new String[]{ "-2739", "10457" }, "M64_Description", "x0.1",
                            true, true, true, true, true, true, true,
                (byte)CommunicationType.UR | (byte)CommunicationType.SLMP,
            "℃"
          },
          { "M65", "M65_Name",
            65, 0, "string", "R", 22,
            "00:00:00 01/01/01", "00:00:00 01/01/01", "00:00:00 01/01/01",
            new String[,]{},
            new String[]{ "00:00:00 01/01/01", "23:59:59 99/12/31" }, "M65_Description", "HH:mm:ss_yy/MM/dd",
                            true, true, true, true, true, true, true,
                (byte)CommunicationType.UR | (byte)CommunicationType.SLMP,
            ""
          },
          { "M66_MLP", "M66_MLP_Name",
            66, 0, "uint", "R", 2,
            0, 0, 0,
            new String[,]{},
            new String[]{ "0", "15000" }, "M66_Description", "x0.01",
                            true, false, false, true, true, false, false,
                (byte)CommunicationType.UR,
            "ms"
          },
          { "M66_CLI", "M66_CLI_Name",
            66, 0, "uint", "R", 2,
            0, 0, 0,
            new String[,]{},
            new String[]{ "0", "1500" }, "M66_Description", "x0.01",
                            false, false, false, false, false, true, true,
                (byte)CommunicationType.SLMP,
            "ms"
          },
          { "M67", "M67_Name",
            67, 0, "uint", "RW", 2,
            0, 0, 0,
            new String[,]{},
            new String[]{ "0", "30000" }, "M67_Description", "x0.01",
                            false, false, false, true, false, false, false,
                (byte)CommunicationType.UR,
            "s"
          },
          { "M80", "M80_Name",
            80, 0, "uint", "RW", 4,
            0, 0, 0,
            new String[,]{},
            new String[]{ "0x00000000", "0xFFFFFFFF" }, "M80_Description", "IPAddress",
                            true, false, false, true, true, false, false,
                (byte)CommunicationType.UR,
            ""
          },

          { "M81_MLP", "M81_MLP_Name",
            81, 0, "uint", "RW", 4,
            0xFFFFFF00, 0xFFFFFF00, 0xFFFFFF00,
            new String[,]{},
            new String[]{ "0x00000000", "0xFFFFFFFF" }, "M81_Description", "IPAddress",
                            true, false, false, true, true, false, false,
                (byte)CommunicationType.UR,
            ""
          },

          { "M81_CLI", "M81_CLI_Name",
            81, 0, "uint", "R", 4,
            0xFFFFFF00, 0xFFFFFF00, 0xFFFFFF00,
            new String[,]{},
            new String[]{ "0x00000000", "0xFFFFFFFF" }, "M81_Description", "IPAddress",
                            false, false, false, false, false, false, true,
                (byte)CommunicationType.SLMP,
            ""
          },

          { "M82_MLP", "M82_MLP_Name",
            82, 0, "uint", "RW", 4,
            0xC0A8FA01, 0xC0A8FA01, 0xC0A8FA01,
            new String[,]{},
            new String[]{ "0x00000000", "0xFFFFFFFF" }, "M82_Description", "IPAddress",
                            true, false, false, true, true, false, false,
                (byte)CommunicationType.UR,
            ""
          },

          { "M82_CLI", "M82_CLI_Name",
            82, 0, "uint", "R", 4,
            0xC0A80301, 0xC0A80301, 0xC0A80301,
            new String[,]{},
            new String[]{ "0x00000000", "0xFFFFFFFF" }, "M82_Description", "IPAddress",
                            false, false, false, false, false, false, true,
                (byte)CommunicationType.SLMP,
            ""
          },

          { "M83_CLI", "M83_CLI_Name",
            83, 0, "uint", "RW", 1,
            0, 0, 0,
            new String[,]{
            { "M83_SingleValue0", "0" },
            { "M83_SingleValue1", "1" },
            { "M83_SingleValue2", "2" }},
            new String[]{ "", "" }, "M83_Description_CLI", "Select",
                            false, false, false, false, false, false, true,
                (byte)CommunicationType.SLMP,
            ""
          },
        { "M262_1", "M262_1_Name",
            262, 1, "uint", "RW", 1,
            0, 0, 0,
            new String[,]{
            { "M262_SingleValue1_0", "0" },
            { "M262_SingleValue1_1", "1" }},
            new String[]{ "", "" }, "M262_1_Description", "Select",
                            true, true, true, true, true, true, true,
                (byte)CommunicationType.UR | (byte)CommunicationType.SLMP,
            ""
          },

          { "M262_2", "M262_2_Name",
            262, 2, "uint", "RW", 1,
            0, 0, 0,
            new String[,]{
            { "M262_SingleValue2_0", "0" },
            { "M262_SingleValue2_1", "1" }},
            new String[]{ "", "" }, "M262_2_Description", "Select",
                            true, true, true, true, true, true, true,
                (byte)CommunicationType.UR | (byte)CommunicationType.SLMP,
            ""
          },

          { "M262_3", "M262_3_Name",
            262, 3, "uint", "RW", 1,
            0, 0, 0,
            new String[,]{
            { "M262_SingleValue3_0", "0" },
            { "M262_SingleValue3_1", "1" }},
            new String[]{ "", "" }, "M262_3_Description", "Select",
                            true, true, true, true, true, true, true,
                (byte)CommunicationType.UR | (byte)CommunicationType.SLMP,
            ""
          },

          { "M262_4", "M262_4_Name",
            262, 4, "uint", "RW", 1,
            0, 0, 0,
            new String[,]{
            { "M262_SingleValue4_0", "0" },
            { "M262_SingleValue4_1", "1" }},
            new String[]{ "", "" }, "M262_4_Description", "Select",
                            true, true, true, true, true, true, true,
                (byte)CommunicationType.UR | (byte)CommunicationType.SLMP,
                ""
          }
        };

        /// <summary>
        /// Uses the same column layout as masterParam. InitializePortParams builds one parameter
        /// object per matching row and per port. Each Id is the key plus a dot and the port number,
        /// for example M10.3 for port 3.
        /// </summary>
        private readonly object[,] portParam = new object[,] {

          { "M10", "M10_Name",
            10, 0, "uint", "RW", 1,
            5,5,5,
            new String[,]{
            { "M10_SingleValue0", "0"},
            { "M10_SingleValue1", "1"},
            { "M10_SingleValue2", "2"},
            { "M10_SingleValue3", "3"},
            { "M10_SingleValue4", "4"},
            { "M10_SingleValue5", "5"}},
                                  new String[]{ "", "" }, "M10_Description", "Select",
                            true, true, true, true, true, true, true,
                (byte)CommunicationType.UR | (byte)CommunicationType.SLMP,
                ""
          },

          { "M11", "M11_Name",
            11, 0, "uint", "RW", 1,
            0, 0, 0,
            new String[,]{
            { "M11_SingleValue0", "0" },
            { "M11_SingleValue1", "1" },
            { "M11_SingleValue2", "2" },
            { "M11_SingleValue3", "3" },
            { "M11_SingleValue4", "4" },
            { "M11_SingleValue5", "5" }},
            new String[]{ "", "" }, "M11_Description", "Select",
                            true, true, true, true, true, true, true,
                (byte)CommunicationType.UR | (byte)CommunicationType.SLMP,
                ""
          },

          { "M12", "M12_Name",
            12, 0, "uint", "RW", 1,
            0, 0, 0,
            new String[,]{
            { "M12_SingleValue0", "0" },
            { "M12_SingleValue1", "1" },
            { "M12_SingleValue2", "2" },
            { "M12_SingleValue3", "3" }},
            new String[]{ "", "" }, "M12_Description", "Select",
                            true, true, true, true, true, true, true,
                (byte)CommunicationType.UR | (byte)CommunicationType.SLMP,
                ""
          },
          { "M13_MLP", "M13_Name",
            13, 0, "uint", "RW", 1,
            0, 0, 0,
            new String[,]{
            { "M13_SingleValue0", "0" },
            { "M13_SingleValue1", "1" },
            { "M13_SingleValue2", "2" },
            { "M13_SingleValue3", "3" }},
            new String[]{ "", "" }, "M13_Description", "Select",
                            true, true, true, true, true, false, false,
                (byte)CommunicationType.UR ,
                ""
          },
          { "M13_CLI", "M13_Name",
            13, 0, "uint", "RW", 1,
            0, 0, 0,
            new String[,]{
            { "M13_SingleValue0", "0" },
            { "M13_SingleValue1", "1" },
            { "M13_SingleValue2", "2" },
            { "M13_SingleValue3", "3" },
            { "M13_SingleValue4", "4" },
            { "M13_SingleValue5", "5" }},
            new String[]{ "", "" }, "M13_Description", "Select",
                            false, false, false, false, false, true, true,
                (byte)CommunicationType.SLMP,
                ""
          },

          { "M16", "M16_Name",
            16, 0, "uint", "RW", 1,
            0, 0, 0,
            new String[,]{
                    },
            new String[]{ "0", "255" }, "M16_Description", "Number",
                            true, true, true, true, true, true, true,
                (byte)CommunicationType.UR | (byte)CommunicationType.SLMP,
                ""
          },

          { "M17", "M17_Name",
            17, 0, "uint", "RW", 1,
            0, 0, 0,
            new String[,]{
            { "M17_SingleValue0", "0" },
            { "M17_SingleValue1", "1" },
            { "M17_SingleValue2", "2" },
            { "M17_SingleValue3", "3" },
            { "M17_SingleValue4", "4" },
            { "M17_SingleValue5", "5" },
            { "M17_SingleValue6", "6" },
            { "M17_SingleValue7", "7" },
            { "M17_SingleValue8", "8" },
            { "M17_SingleValue9", "9" },
            { "M17_SingleValue10", "10" },
            { "M17_SingleValue11", "11" },
            { "M17_SingleValue12", "12" },
            { "M17_SingleValue13", "13" },
            { "M17_SingleValue14", "14" },
            { "M17_SingleValue15", "15" },
            { "M17_SingleValue16", "16" }
            },
            new String[]{ "", "" }, "M17_Description", "Select",
                            true, true, true, true, true, true, true,
                (byte)CommunicationType.UR | (byte)CommunicationType.SLMP,
                ""
          },

          { "M18", "M18_Name",
            18, 0, "uint", "RW", 1,
            0, 0, 0,
            new String[,]{

            { "M18_SingleValue0", "0" },
            { "M18_SingleValue1", "1" },
            { "M18_SingleValue2", "2" },
            { "M18_SingleValue3", "3" },
            { "M18_SingleValue4", "4" },
            { "M18_SingleValue5", "5" }},
            new String[]{ "", "" }, "M18_Description", "Select",
                            true, true, true, true, true, true, true,
                (byte)CommunicationType.UR | (byte)CommunicationType.SLMP,
                ""
          },

          { "M19", "M19_Name",
            19, 0, "uint", "RW", 1,
            0, 0, 0,
            new String[,]{
            { "M19_SingleValue0", "0" },
            { "M19_SingleValue1", "1" }},
            new String[]{ "", "" }, "M19_Description", "Select",
                            true, true, true, true, true, true, true,
                (byte)CommunicationType.UR | (byte)CommunicationType.SLMP,
                ""
          },

          { "M21", "M21_Name",
            21, 0, "uint", "RW", 2,
            0, 0, 0,
            new String[,]{
                    },
            new String[]{ "0", "1003" }, "M21_Description", "Number",
                            true, true, true, true, true, true, true,
                (byte)CommunicationType.UR | (byte)CommunicationType.SLMP,
                ""
          },

          { "M22", "M22_Name",
            22, 0, "uint", "RW", 1,
            0, 0, 0,
            new String[,]{
            { "M22_SingleValue0", "0" },
            { "M22_SingleValue1", "1" },
            { "M22_SingleValue2", "2" },
            { "M22_SingleValue3", "3" },
            { "M22_SingleValue4", "4" }},
            new String[]{ "", "" }, "M22_Description", "Select",
                            true, true, true, true, true, true, true,
                (byte)CommunicationType.UR | (byte)CommunicationType.SLMP,
                ""
          },
          {  "M29", "M29_Name",
            29, 0, "uint", "RW", 3,
            0, 0, 0,
            new String[,]{
                    },
            new String[]{ "1", "16777215" }, "M29_Description", "Number",
                            true, true, true, true, true, true, true,
                (byte)CommunicationType.UR | (byte)CommunicationType.SLMP,
                ""
          },

          { "M30", "M30_Name",
            30, 0, "uint", "RW", 1,
            0, 0, 0,
            new String[,]{
            { "M30_SingleValue0", "0" },
            { "M30_SingleValue1", "1" },
            { "M30_SingleValue2", "2" },
            { "M30_SingleValue3", "3" }},
            new String[]{ "", "" }, "M30_Description", "Select",
                            true, true, true, true, true, true, true,
                (byte)CommunicationType.UR | (byte)CommunicationType.SLMP,
                ""
          },

          { "M31", "M31_Name",
            31, 0, "uint", "RW", 1,
            0, 0, 0,
            new String[,]{
            { "M31_SingleValue0", "0" },
            { "M31_SingleValue1", "1" },
            { "M31_SingleValue2", "2" },
            { "M31_SingleValue3", "3" },
            { "M31_SingleValue4", "4" }},
            new String[]{ "", "" }, "M31_Description", "Select",
                            true, true, true, true, true, true, true,
                (byte)CommunicationType.UR | (byte)CommunicationType.SLMP,
                ""
          },


          { "M32", "M32_Name",
            32, 0, "uint", "RW", 1,
            0, 0, 0,
            new String[,]{
            { "M32_SingleValue0", "0" },
            { "M32_SingleValue1", "1" },
            { "M32_SingleValue2", "2" },
            { "M32_SingleValue3", "3" },
            { "M32_SingleValue4", "4" },
            { "M32_SingleValue5", "5" },
            { "M32_SingleValue6", "6" }},
            new String[]{ "", "" }, "M32_Description", "Select",
                            true, true, true, true, true, true, true,
                (byte)CommunicationType.UR | (byte)CommunicationType.SLMP,
            ""
          },

          { "M33", "M33_Name",
            33, 0, "uint", "RW", 1,
            1, 1, 1,
            new String[,]{
            { "M33_SingleValue0", "0" },
            { "M33_SingleValue1", "1" }},
            new String[]{ "", "" }, "M33_Description", "Select",
                            true, true, true, true, true, true, true,
                (byte)CommunicationType.UR | (byte)CommunicationType.SLMP,
                ""
          },

          { "M40_MLP", "M40_Name",
            40, 0, "uint", "RW", 1,
            16, 16, 16,
            new String[,]{},
            new String[]{ "0", "16" }, "M40_Description", "Number",
                            true, true, true, true, true, false, false,
                (byte)CommunicationType.UR,
                ""
          },
          { "M40_CLI", "M40_Name",
            40, 0, "uint", "RW", 1,
            2, 2, 2,
            new String[,]{},
            new String[]{ "0", "16" }, "M40_Description", "Number",
                            false, false, false, false, false, true, true,
                (byte)CommunicationType.SLMP,
                ""
          },

          { "M41", "M41_Name",
            41, 0, "uint", "RW", 1,
            2, 2, 2,
            new String[,]{},
            new String[]{ "0", "16" }, "M41_Description", "Number",
                            true, true, true, true, true, true, true,
                (byte)CommunicationType.UR | (byte)CommunicationType.SLMP,
                ""
          },

          { "M43", "M43_Name",
            43, 0, "uint", "RW", 1,
            0, 0, 0,
            new String[,]{
            { "M43_SingleValue0", "0" },
            { "M43_SingleValue1", "1" },
            { "M43_SingleValue2", "2" },
            { "M43_SingleValue3", "3" }},
            new String[]{ "", "" }, "M43_Description", "Select",
                            true, true, true, true, true, true, true,
                (byte)CommunicationType.UR | (byte)CommunicationType.SLMP,
                ""
          },

          { "M51", "M51_Name",
            51, 0, "uint", "R", 2,
            1, 1, 1,
            new String[,]{},
            new String[]{ "0", "1000" }, "M51_Description", "x0.1",
                            true, true, true, true, true, true, true,
                (byte)CommunicationType.UR | (byte)CommunicationType.SLMP,
                "ms"
          },
          { "M52", "M52_Name",
            52, 0, "uint", "R", 1,
            0, 0, 0,
            new String[,]{
            { "M52_SingleValue0", "0" },
            { "M52_SingleValue1", "1" },
            { "M52_SingleValue2", "2" },
            { "M52_SingleValue3", "3" }},
            new String[]{ "", "" }, "M52_Description", "Select",
                            true, true, true, true, true, true, true,
                (byte)CommunicationType.UR | (byte)CommunicationType.SLMP,
            ""
          },

          { "M53", "M53_Name",
            53, 0, "uint", "R", 1,
            0, 0, 0,
            new String[,]{},
            new String[]{ "0", "255" }, "M53_Description", "Number",
                            true, true, true, true, true, true, true,
                (byte)CommunicationType.UR | (byte)CommunicationType.SLMP,
            ""
          },

          { "M54", "M54_Name",
            54, 0, "uint", "R", 1,
            0, 0, 0,
            new String[,]{},
            new String[]{ "0", "255" }, "M54_Description", "Number",
                            true, true, true, true, true, true, true,
                (byte)CommunicationType.UR | (byte)CommunicationType.SLMP,
            ""
          },

          { "M55", "M55_Name",
            55, 0, "int", "R", 2,
            0, 0, 0,
            new String[,]{},
            new String[]{ "-1000", "1000" }, "M55_Description", "x0.1",
                            true, true, true, true, true, true, true,
                (byte)CommunicationType.UR | (byte)CommunicationType.SLMP,
                "%"
          },

          { "M56", "M56_Name",
            56, 0, "int", "R", 2,
            0, 0, 0,
            new String[,]{},
            new String[]{ "-1000", "1000" }, "M56_Description", "x0.1",
                            true, true, true, true, true, true, true,
                (byte)CommunicationType.UR | (byte)CommunicationType.SLMP,
            "%"
          },

          { "M57", "M57_Name",
            57, 0, "uint", "R", 1,
            0, 0, 0,
            new String[,]{
            { "M57_SingleValue0", "0" },
            { "M57_SingleValue1", "1" },
            { "M57_SingleValue2", "2" },
            { "M57_SingleValue3", "3" },
            { "M57_SingleValue4", "4" },
            { "M57_SingleValue5", "5" },
            { "M57_SingleValue6", "6" },
            { "M57_SingleValue7", "7" }},
            new String[]{ "", "" }, "M57_Description", "Select",
                            true, true, true, true, true, true, true,
                (byte)CommunicationType.UR | (byte)CommunicationType.SLMP,
            ""
          },

          { "M58", "M58_Name",
            58, 0, "string", "R", 17,
            "00:00:00 01/01/01", "00:00:00 01/01/01", "00:00:00 01/01/01",
            new String[,]{},
            new String[]{ "00:00:00 01/01/01", "23:59:59 99/12/31" }, "M58_Description", "HH:mm:ss_yy/MM/dd",
                            true, true, true, true, true, true, true,
                (byte)CommunicationType.UR | (byte)CommunicationType.SLMP,
            ""
            }
        };


        /// <summary>
        /// Calls Init while networkInfo is still null, so InitializeMasterParams and
        /// InitializePortParams fall back to the UR rows; the UR network info created next matches
        /// that choice. ProductName is left empty, which findNetworkTypeFromName maps to NONE, so
        /// Connect later uses the UR port.
        /// </summary>
        public IOL_Master()
        {
            Init();

            networkInfo = new NetworkInfo.UR.NetworkInfo();
            ProductName = String.Empty;
            if (MasterParams != null && !string.IsNullOrEmpty(paramKey_IPAddress))
            {
                // Seeds the IP parameter's default with the new network info's address so
                // DefaultIPAddr shows it. This is skipped when no index 82 row was loaded.
                MasterParams[paramKey_IPAddress].SetDefaultValueIPAddress(networkInfo.IPAddr);
            }
        }

        /// <summary>
        /// Unlike the parameterless constructor, this one creates the network info before Init, so
        /// the rows filtered by communication type match the product. The name is matched
        /// case-insensitively against the MLP and CLI patterns. Any other name throws
        /// ArgumentException, and a null or empty name throws ArgumentNullException.
        /// </summary>
        public IOL_Master(string ProductName)
        {
            if (string.IsNullOrEmpty(ProductName))
            {
                throw new ArgumentNullException(nameof(ProductName));
            }

            this.ProductName = ProductName;

            switch (findNetworkTypeFromName(ProductName))
            {
                case EnumNetworkType.UR:
                    {
                        networkInfo = new NetworkInfo.UR.NetworkInfo();
                        break;
                    }
                case EnumNetworkType.SLMP:
                    {
                        networkInfo = new NetworkInfo.SLMP.NetworkInfo();
                        break;
                    }

                default:
                    throw new ArgumentException("Invalid ProductName");
            }

            Init();

            if (MasterParams != null && !string.IsNullOrEmpty(paramKey_IPAddress))
            {
                MasterParams[paramKey_IPAddress].SetDefaultValueIPAddress(networkInfo.IPAddr);
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="ProductName">マスタ型式</param>
        /// <param name="netInfo">ネットワーク接続情報</param>
        public IOL_Master(string ProductName, NetworkInfo.INetworkInfo netInfo)
        {
            // Uses the caller's network info as given, with no product-name check and no seeding
            // of the IP default. Init then loads rows by the concrete type of netInfo, and a null
            // netInfo falls back to UR rows.
            this.ProductName = ProductName;
            this.networkInfo = netInfo;
            Init();
        }

        public IOL_Master(NetworkInfo.INetworkInfo netInfo, string ProductName)
        {
            // Does the same as the constructor above, with the two arguments in the other order.
            this.ProductName = ProductName;
            this.networkInfo = netInfo;
            Init();
        }

        /// <summary>
        /// マスタとの通信接続
        /// </summary>
        /// <param name="address">IPv4アドレス</param>
        /// <returns>true:成功、false:失敗</returns>
        public bool Connect(string address)
        {
            try
            {
                // CheckIPAddr needs four dot-separated parts, so shortened forms that
                // IPAddress.TryParse alone would accept are refused here. A null address throws
                // inside CheckIPAddr, and the catch below turns that into false.
                if (!CheckIPAddr(address))
                {
                    logger.Error("Invalid IP address format " + address);
                    return false;
                }

                // Stored before the connect attempt, so CurrentIPAddr holds this address even when
                // the connection fails.
                networkInfo.IPAddr = address;

                switch (findNetworkTypeFromName(ProductName))
                {
                    case EnumNetworkType.UR:
                        {
                            networkInfo.PortNo = IOL_MASTER_UR_CONNECTPORT;
                            break;
                        }
                    case EnumNetworkType.SLMP:
                        {
                            networkInfo.PortNo = IOL_MASTER_SLMP_CONNECTPORT;
                            break;
                        }
                    default:
                        networkInfo.PortNo = IOL_MASTER_UR_CONNECTPORT;
                        break;
                }

                // The connect call is tried up to RETRY_COUNT (3) times with no delay between
                // tries. A connection counts only when the serial number can also be read; a null
                // serial falls through to the failure log and false.
                if (ExecuteWithRetry(networkInfo.Connect))
                {
                    var serialNumber = networkInfo.GetSerialNumber();
                    if (serialNumber != null)
                    {
                        this.Serial = serialNumber;
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                logger.Error(e.ToString());
                return false;
            }

            logger.Error("networkService.Connect() failed.");
            return false;
        }

        /// <summary>
        /// マスタとの通信切断
        /// </summary>
        public void Disconnect()
        {
            try
            {
                // Any exception from the transport is logged and swallowed, including one from a
                // null network info, so Disconnect returns normally.
                networkInfo.Disconnect();
            }
            catch (Exception e)
            {
                logger.Error(e.ToString());
            }
        }

        /// <summary>
        /// マスタとの通信ログ取得の設定
        /// </summary>
        /// <param name="maxline">ログファイルの保存最大行数(>=1)</param>
        /// <param name="freeSpaceMB">保存先パスに確保するディスク空き容量【MB】(>=1)</param>
        public void SetLoggingSettings(int maxline, int freeSpaceMB)
        {

        }

        private void _logController_LogEventArose(object sender, LogEventArg e)
        {
            // Converts the log event status to its numeric value and raises LoggingErrorOccurred
            // with it.
            var errorID = (int)e.Status;

            OnLoggingErrorOccured(errorID);
        }

        protected virtual void OnLoggingErrorOccured(int ID)
        {
            LoggingErrorOccurred?.Invoke(this, ID);
        }

        /// <summary>
        /// マスタとの通信ログ取得を開始する
        /// </summary>
        /// <param name="port">取得情報のポート(2001固定)</param>
        /// <param name="operation">通信ログ取得機能 0固定(無効)、非0固定(有効)</param>
        /// <returns>0・・・成功</returns>
        public int StartLogging(int port, Boolean operation, String path = "", String prefix = "")
        {
            return 0;
        }

        /// <summary>
        /// マスタ外観写真を取得する
        /// </summary>
        /// <param name="productName">マスタ型式</param>
        /// <returns>マスタ画像のパス</returns>
        public string GetMasterPicture(string productName)
        {
            return string.Empty;
        }

        public string GetMasterProductName()
        {
            return ProductName;
        }

        public IOFunction GetIOFunction(int port)
        {
            // Maps the port's M10 project value 0 to 4 onto the IOFunction members with the same
            // numbers. The value 5 and any other value give None. A bad port index, a missing key,
            // or a project value not boxed as uint throws inside the try and also yields None.
            IOFunction function = IOFunction.None;

            try
            {
                switch ((uint)PortParams[port][paramKey_IOSetting].ProjectValue)
                {
                    case 0:
                        function = IOFunction.IO_Link_Device;
                        break;
                    case 1:
                        function = IOFunction.PNP_Input;
                        break;
                    case 2:
                        function = IOFunction.NPN_Input;
                        break;
                    case 3:
                        function = IOFunction.PNP_Output;
                        break;
                    case 4:
                        function = IOFunction.NPN_Output;
                        break;
                    default:
                        function = IOFunction.None;
                        break;
                }
            }
            catch
            {

            }

            return function;
        }

        public DeviceType GetDeviceType(int port)
        {
            // Combines the M10 and M18 project values. Mode 0 gives IO_Link_Device or
            // IO_Link_Device_None depending on DeviceExist. Modes 1 and 2 use the pulse setting,
            // where M18 values 0 to 5 give SIO, ABZ, AB, SINGLE, FREQ and HIFREQ; for example
            // M10=2 with M18=4 gives FREQ. Output modes 3 and 4, other values and any exception
            // give None.
            DeviceType deviceType = DeviceType.None;

            try
            {
                var param = PortParams[port];
                var ioSettingValue = (uint)param[paramKey_IOSetting].ProjectValue;
                switch (ioSettingValue)
                {
                    case 0: //IO_Link_Device
                        if (Devices[port].DeviceExist)
                        {
                            deviceType = DeviceType.IO_Link_Device;
                        }
                        else
                        {
                            deviceType = DeviceType.IO_Link_Device_None;
                        }
                        break;
                    case 1:
                    case 2: //SIO
                        {
                            switch ((uint)param[paramkey_PulseInput].ProjectValue)
                            {
                                case 0: //SIO
                                    deviceType = DeviceType.SIO;
                                    break;
                                case 1: //ABZ
                                    deviceType = DeviceType.ABZ;
                                    break;
                                case 2: //AB
                                    deviceType = DeviceType.AB;
                                    break;
                                case 3: //SINGLE
                                    deviceType = DeviceType.SINGLE;
                                    break;
                                case 4: //FREQ
                                    deviceType = DeviceType.FREQ;
                                    break;
                                case 5: //HIFREQ
                                    deviceType = DeviceType.HIFREQ;
                                    break;
                                default:
                                    deviceType = DeviceType.None;
                                    break;
                            }
                            break;
                        }
                    case 3:
                    case 4:
                    default:
                        deviceType = DeviceType.None;
                        break;
                }
            }
            catch
            {

            }

            return deviceType;
        }

        public int UpdateProjectMasterParameters()
        {
            try
            {
                // Copies actual values into project values for readable master params. Equals on
                // boxed values compares the type as well, so an int 0 and a uint 0 count as
                // different and the copy still runs. A null project value throws, which the catch
                // returns as -1; params copied before that point stay copied.
                foreach (var kp in MasterParams)
                {
                    var param = kp.Value;

                    if (param.ProjectValue.Equals(param.ActualValue) == false
                        && param.AccessRights.ToUpper().IndexOf("R") >= 0
                        )
                    {
                        param.ProjectValue = param.ActualValue;
                    }
                }
            }
            catch
            {
                return -1;
            }

            return 0;
        }
        public int LoadProjectMasterParameters()
        {
            // Reads every applicable master param from the hardware and also copies each value
            // read into the project value.
            return UpdateMasterParameterValues(true);
        }

        public int LoadActualMasterParameters()
        {
            // Reads the hardware into actual values only and leaves project values untouched, so
            // the two sides can then be compared.
            return UpdateMasterParameterValues(false);
        }

        public int UpdateActualMasterParameters(bool skipMasterReboot = false)
        {
            // Writes changed master params, then reads all of them back into both value sets. If a
            // reboot-needing index (M1, M2, M9 or M42) changed, all 16 ports are reloaded too,
            // stopping at the first port that fails. RefineIODDSetting then clears devices on
            // non-IO-Link ports, and it runs even after such a failure.
            var masterRebootFlg = false;

            var ret = SendMasterProjectParametersToActual(skipMasterReboot, out masterRebootFlg);
            if (ret == 0)
            {
                ret = UpdateMasterParameterValues(true);

                // マスタ再起動が必要なパラメータ更新有りの場合
                if (masterRebootFlg)
                {
                    // ポートパラメータを読み込みPortParamsを更新
                    for (int i = 0; i < IOL_DEVICE_MAX; i++)
                    {
                        ret = UpdateMasterPortParameterValues(i, true);
                        if (ret!=0)
                        {
                            break;
                        }
                    }

                    // ポートIO設定値に従って、ポートIODDを再設定する
                    RefineIODDSetting();
                }
            }

            return ret;
        }
        /// <summary>
        /// プロジェクトのマスタパラメータを
        /// 実機のマスタパラメータに反映する
        /// </summary>
        /// <param name="skipMasterReboot">マスタ再起動の有無</param>
        /// <param name="hasMasterRebootChange">マスタ再起動を必要とするパラメータ変更</param>
        /// <returns></returns>
        private int SendMasterProjectParametersToActual(bool skipMasterReboot, out bool hasMasterRebootChange)
        {
            // Steps in order: read the network type; send each changed RW non-lock param that
            // applies to it, waiting after M1 or M2 for the master to answer again; then fold the
            // four M262 lock params into one byte and send it once if it differs from the actual
            // lock byte. The first failed write returns its code and leaves later params unsent.
            short masterconfigurationindex = 1;
            int subindex = 0;

            int result = 0;
            Int32 masterNetworkType = -1;

            hasMasterRebootChange = false;

            // A failure here also covers network types that GetMasterNetworkType rejects for this
            // product (-2, -3 or -4). In that case nothing is written and the code is returned.
            result = GetMasterNetworkType(out masterNetworkType);
            if (result != 0)
            {
                logger.Error("UpdateActualMasterParameters() failed to read network type.");
                return (int)result;
            }

            bool retryFlg = false;
            foreach (var kp in MasterParams)
            {
                var param = kp.Value;

                if (param.Index != MASTERINDEX_M262_LOCK)   // ロックパラメータは、最後にまとめて送信
                {
                    if (skipMasterReboot) // skipMasterReboot:=true のとき (--skip-master-reboot) 
                    {
                        if (Regex.IsMatch(ProductName, @"^GD-ILM16[CE]-MLP$", RegexOptions.IgnoreCase)) // UR 、 GD-ILM16C/E-MLP の場合
                        {
                            if (IsNotSendMasterParam(param.Index))  // M1,M9,M42 を送信しない
                            {
                                continue;
                            }
                        }
                        else // CLIの場合
                        {
                            if (IsNeedMasterRebootParam(param.Index))    // M1,M2,M9,M42 を送信しない
                            {
                                continue;
                            }
                        }
                    }

                    // Only params that differ and are exactly RW are sent. object.Equals compares
                    // boxed type and value, so a project value of another numeric type than the
                    // actual value is sent even when the numbers match. The reboot flag is set
                    // before the network-type check below, so a changed param that is then skipped
                    // still sets it.
                    if (!object.Equals(param.ProjectValue, param.ActualValue) &&
                        param.AccessRights == "RW"
                        )
                    {
                        if (IsNeedMasterRebootParam(param.Index))
                        {
                            hasMasterRebootChange = true;
                        }

                        if (CheckParameterNetworkType(param, masterNetworkType) == false)
                        {
                            continue;
                        }

                        // Index and subindex are kept outside the loop; the error log lines use
                        // them, including the one after the lock write.
                        masterconfigurationindex = (short)param.Index;
                        subindex = param.Subindex;
                        // Writeコマンド送信

                        result = -1;
                        int projectvalue = 1;
                        byte[] rbuff;
                        switch (masterconfigurationindex)
                        {
                            // M1 and M2 are written through WriteMaster like the default case, but
                            // they also set retryFlg so the wait loop below runs after the write.
                            case MASTERINDEX_M1_INITIALIZE:
                            case MASTERINDEX_M2_NETWORKTYPE:
                                {
                                    retryFlg = true; // リトライ必要
                                    var buff = CreateWriteValue(param.Datatype, param.ProjectValue, param.ByteLength);
                                    result = networkInfo.WriteMaster(masterconfigurationindex, buff, out rbuff);
                                    break;
                                }
                            // FindMe and over-current clear go through their own calls. The
                            // project value is passed as a number (narrowed to a byte for FindMe)
                            // rather than as a packed buffer.
                            case MASTERINDEX_10AH_FINDME:
                                {
                                    projectvalue = Convert.ToInt32(param.ProjectValue);
                                    result = networkInfo.SetFindMe((byte)projectvalue, out rbuff);
                                    break;
                                }
                            case MASTERINDEX_112H_OVERCURRENTSTATUS:
                                {
                                    projectvalue = Convert.ToInt32(param.ProjectValue);
                                    result = networkInfo.ClearOverCurrentStatus(projectvalue, out rbuff);
                                    break;
                                }

                            default:
                                {
                                    var buff = CreateWriteValue(param.Datatype, param.ProjectValue, param.ByteLength);
                                    result = networkInfo.WriteMaster(masterconfigurationindex, buff, out rbuff);
                                    break;
                                }
                        }
                        

                        // On success the actual value is set to the project value without reading
                        // it back. UpdateActualMasterParameters reads every param again
                        // afterwards.
                        if (result == (int)NetworkInfo.Result.RESULT_OK)
                        {
                            param.ActualValue = param.ProjectValue;
                        }
                        else
                        {
                            logger.Error($"UpdateActualMasterParamters() failed. Index={masterconfigurationindex}, Subindex={subindex}");
                            return result;
                        }
                        
                        // リトライ対応
                        if (retryFlg)
                        {
                            // Polls M5 every 5 seconds, up to 20 times (about 100 seconds), until
                            // the master answers. After an M1 write the bytes read from M5 are
                            // written straight back to M5, and a failure there returns its code.
                            // If no poll succeeds, the loop ends and the walk continues with the
                            // next param.
                            for (int retry = 0; retry < 20;retry++ )
                            {
                                System.Threading.Thread.Sleep(5000);
                                if (networkInfo.ReadMaster(5, out rbuff) == 0)
                                {
                                    if (masterconfigurationindex == MASTERINDEX_M1_INITIALIZE)
                                    {
                                        byte[] rbuff2 = new byte[20];
                                        // 再起動後に読み出した言語設定を書き戻す
                                        result = networkInfo.WriteMaster(5, rbuff, out rbuff2);
                                        if (result == 0)
                                        {
                                            break;
                                        }
                                        else
                                        {
                                            logger.Error("Cannnot Write Language after Reboot Master");
                                            return result;
                                        }
                                    }
                                    else
                                    {
                                        break;

                                    }
                                }
                            }

                            retryFlg = false; // リトライ完了
                        }
                    }
                }
            }

            // Subindexes 1 to 4 map to bits 0x1, 0x2, 0x4 and 0x8, and each non-zero value sets
            // its bit. For example, project values 1,0,1,0 give 0x5. If the actual values are
            // 1,0,0,0 (0x1), the byte 0x5 is sent and updateActualLockInfo stores it as the new
            // actual state.
            uint master_lockconfiguration = 0;
            uint master_lockconfiguration_actual = 0;
            foreach (var kp in MasterParams)
            {
                var param = kp.Value;
                if (param.Index == MASTERINDEX_M262_LOCK && CheckParameterNetworkType(param, masterNetworkType))
                {
                    uint tmp_val = 0;
                    switch (param.Subindex)
                    {
                        case 1:
                            tmp_val = 0x1;
                            break;
                        case 2:
                            tmp_val = 0x2;
                            break;
                        case 3:
                            tmp_val = 0x4;
                            break;
                        case 4:
                            tmp_val = 0x8;
                            break;
                        default:
                            break;
                    }

                    // Convert.ToInt32 accepts any boxed numeric type, so lock values stored as
                    // uint, int or parsed text all work here.
                    if (Convert.ToInt32(param.ProjectValue) != 0)
                    {
                        master_lockconfiguration |= tmp_val;
                    }

                    if (Convert.ToInt32(param.ActualValue) != 0)
                    {
                        master_lockconfiguration_actual |= tmp_val;
                    }
                }
            }

            if (master_lockconfiguration_actual != master_lockconfiguration) //ロックパラメータを送信
            {
                result = -1;
                byte[] rbuff;
                result = networkInfo.SetOperationLock((byte)master_lockconfiguration, out rbuff);
                if (result == (int)NetworkInfo.Result.RESULT_OK)
                {
                    updateActualLockInfo(master_lockconfiguration, false);
                }
                else
                {
                    logger.Error($"UpdateActualMasterParamters() failed. Index={masterconfigurationindex}, Subindex={subindex}");
                    return result;
                }
            }
            // Returns 0 when every write succeeded or nothing needed sending. In the second case
            // the value is still the successful network-type read result.
            return result;
        }

        /// <summary>
        ///  Master の再起動が必要なパラメータか判定する
        /// </summary>
        /// <param name="index">パラメータの Index </param>
        /// <returns></returns>
        private static bool IsNeedMasterRebootParam(int index)
        {
            // True for M1, M2, M9 and M42. It sets the reboot flag, and for non-MLP masters under
            // skipMasterReboot it also decides which params are not sent.
            bool ret = false;

            if (index == MASTERINDEX_M1_INITIALIZE ||
                index == MASTERINDEX_M2_NETWORKTYPE ||
                index == MASTERINDEX_M9_IOSETTING ||
                index == MASTERINDEX_M42_PROCESSSAUTOSET
                )
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// 送信しないパラメータか判定する
        /// MLP の M1,M9,M42 の送信を、抑止するためのもの
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private static bool IsNotSendMasterParam(int index)
        {
            // Covers the same set as IsNeedMasterRebootParam minus M2, so under skipMasterReboot
            // an MLP master still receives a changed M2.
            bool ret = false;

            switch (index)
            {
                case MASTERINDEX_M1_INITIALIZE:
                case MASTERINDEX_M9_IOSETTING:
                case MASTERINDEX_M42_PROCESSSAUTOSET:
                    ret = true; break;
                default:
                    break;
            }

            return ret;
        }
        public int UpdateProjectPortParameters(int port)
        {
            // Port counterpart of UpdateProjectMasterParameters. After copying actual into project
            // values it re-applies IODD settings for all 16 ports. Any port whose project I/O mode
            // is no longer 0 loses its device data through SetDeviceNone.
            if (CheckPortRange(port) == false) return -1;

            try
            {
                foreach (var kp in PortParams[port])
                {
                    var param = kp.Value;

                    if (param.ProjectValue.Equals(param.ActualValue) == false 
                        && param.AccessRights.ToUpper().IndexOf("R") >= 0
                        )
                    {
                        param.ProjectValue = param.ActualValue;
                    }
                }
            }
            catch
            {
                return -1;
            }

            RefineIODDSetting();

            return 0;
        }
        public int LoadProjectPortParameters(int port)
        {
            // Reads the port from the master into both value sets, then refines IODD settings for
            // all ports. The refine runs even when the read failed part-way.
            int retval = UpdateMasterPortParameterValues(port, true);
            RefineIODDSetting();
            return retval;
        }

        public int LoadActualPortParameters(int port)
        {
            // Refreshes only the actual side of this port's params; project values are untouched.
            return UpdateMasterPortParameterValues(port, false);
        }

        public int UpdateActualPortParameters(int port)
        {
            // Sends the port's changed RW params, then, if every write succeeded, reads them all
            // back into both project and actual values.
            var ret = SendPortProjectPrametersToActual(port);
            if (ret == 0)
            {
                ret = UpdateMasterPortParameterValues(port, true);
            }

            return ret;
        }

        private int SendPortProjectPrametersToActual(int port)
        {
            // Each param is filtered by network type and passed to WritePortParameter, which
            // itself skips unchanged or non-RW values. The first non-zero result stops the loop
            // and is returned, leaving later params unsent.
            if (CheckPortRange(port) == false) return -1;
            if (PortParams[port] == null) return -1;

            int masterNetworkType = -1;

            int result = GetMasterNetworkType(out masterNetworkType);
            if (result != 0)
            {
                logger.Error("UpdateActualPortParameters() failed to read network type.");
                return result;
            }


            foreach (var kp in PortParams[port])
            {
                var param = kp.Value;

                if (CheckParameterNetworkType(param, masterNetworkType) == false)
                {
                    continue;
                }

                result = WritePortParameter(port, param);
                if (result != 0)
                {
                    return result;
                }
            }

            return result;
        }

        /// <summary>
        /// ロケータ機能のオン/オフを設定する
        /// </summary>
        /// <param name="port">ポート番号</param>
        /// <param name="operation">ロケータ機能 0固定(オフ)、非0固定(オン)</param>
        /// <returns>0:成功</returns>
        /// <returns>-1:失敗</returns>
        public int SetLocator(int port, bool operation)
        {
            if (CheckPortRange(port) == false) return -1;

            // Writes one byte to device index 2, subindex 0 on the port: 0x7E to switch on and
            // 0x7F to switch off. Any non-OK result from the network layer becomes -1.
            short index = 2;
            byte subIndex = 0;
            byte[] buff = operation ? new byte[] { 0x7E } : new byte[] { 0x7F };

            if (networkInfo.WriteDevice((byte)port, index, subIndex, buff, out byte[] receivebuff) == (int)NetworkInfo.Result.RESULT_OK)
            {
                return 0;
            }

            return -1;

        }

        private static IOL_Master.EnumNetworkType findNetworkTypeFromName(string name)
        {
            // Matches the whole product name case-insensitively. The MLP pattern gives UR and the
            // CLI pattern gives SLMP. Anything else, including null or empty, gives NONE.
            IOL_Master.EnumNetworkType ret = EnumNetworkType.NONE;

            if (string.IsNullOrEmpty(name) == false)
            {
                if (Regex.IsMatch(name, @"^GD-ILM16[CE]-MLP$", RegexOptions.IgnoreCase)) // UR
                {
                    ret = EnumNetworkType.UR;
                }
                else if (Regex.IsMatch(name, @"^GD-ILM16[CE]-CLI$", RegexOptions.IgnoreCase)) // SLMP
                {
                    ret = EnumNetworkType.SLMP;
                }
            }

            return ret;
        }

        /// <summary>
        /// プロジェクトのマスタパラメータをファイルにエクスポートする
        /// </summary>
        /// <param name="filePath">出力するファイルのパス</param>
        /// <returns>0・・・成功</returns>
        /// <returns>-1・・・失敗（パス指定エラー）</returns>
        /// <returns>-2・・・失敗（エクスポートエラー）</returns>
        public int ExportProjectMasterParameters(string filePath)
        {
            // Writes only params whose access text holds both W and R, keyed by name, under a
            // ProjectInfo root together with the product name. ImportProjectMasterParameters
            // expects exactly this set back.
            if (string.IsNullOrEmpty(filePath))
            {
                logger.Error("Invalid export file path.");
                return -1;
            }

            // Path.GetDirectoryName gives an empty string for a bare file name, and Path.Exists is
            // false for it. So the target must include a directory that already exists.
            if (System.IO.Path.Exists(Path.GetDirectoryName(filePath)) == false)
            {
                logger.Error("Invalid export file path.");
                return -1;
            }

            Dictionary<string, ProjectValueInfo> projectInfoDic = new Dictionary<string, ProjectValueInfo>();
            foreach (var kp in MasterParams)
            {
                if (kp.Value.AccessRights.ToUpper().Contains("W") && kp.Value.AccessRights.ToUpper().Contains("R"))
                {
                    projectInfoDic.Add(kp.Key, new ProjectValueInfo() { ProjectValue = kp.Value.ProjectValue });
                }
            }

            try
            {
                var xmlProjectInfo = new MasterParamXmlInfo();

                xmlProjectInfo.MasterProductName = ProductName;
                xmlProjectInfo.MasterParam = new SerializableDictionary<string, ProjectValueInfo>(projectInfoDic);

                // Serialization errors, including a locked or read-only target file, are caught
                // and returned as -2. The file is overwritten as UTF-8.
                var serializer = new XmlSerializer(typeof(MasterParamXmlInfo));
                using (var sw = new StreamWriter(filePath, false, Encoding.UTF8))
                {
                    serializer.Serialize(sw, xmlProjectInfo);
                }
            }
            catch (Exception ex)
            {
                logger.Error("Failed to export to file. " + filePath);
                logger.Error(ex);
                return -2;
            }

            return 0;
        }

        /// <summary>
        /// プロジェクトのマスタパラメータをファイルからインポートする
        /// </summary>
        /// <param name="filePath">入力するファイルのパス</param>
        /// <returns>0・・・成功</returns>
        /// <returns>-1・・・失敗（パス指定エラー）</returns>
        /// <returns>-2・・・失敗（インポートエラー）</returns>
        /// <returns>-3・・・失敗（型式不一致）</returns>
        /// <returns>-4・・・失敗（範囲外の値）</returns>
        /// <returns>-5・・・失敗（項目不足）</returns>
        public int ImportProjectMasterParameters(string filePath)
        {
            // Checks run in this order: path, file existence, XML parse (-2), product name (-3),
            // every imported key known and in range (-4), and every local RW param present in the
            // file (-5). Only then are project values replaced, so a rejected file leaves
            // MasterParams unchanged.
            if (string.IsNullOrEmpty(filePath))
            {
                logger.Error("Invalid import file path.");
                return -1;
            }

            if (System.IO.File.Exists(filePath) == false)
            {
                logger.Error("Import file not found. " + filePath);
                return -1;
            }

            MasterParamXmlInfo importPortInfo;

            try
            {
                var serializer = new XmlSerializer(typeof(MasterParamXmlInfo));

                using (var sr = new StreamReader(filePath, Encoding.UTF8))
                {
                    importPortInfo = (MasterParamXmlInfo)serializer.Deserialize(sr);
                }
            }
            catch (Exception ex)
            {
                logger.Error("Failed to import from file. " + ex.ToString());
                return -2;
            }

            if (importPortInfo == null)
            {
                logger.Error("Failed to import from file. " + filePath);
                return -2;
            }

            // A file whose MasterParam element is absent gives null here, and that is returned as
            // -2 like a parse failure.
            Dictionary<string, ProjectValueInfo> importPortInfoDic = importPortInfo.MasterParam?.ToDictionary();

            if (importPortInfoDic == null)
            {
                logger.Error("Failed to import from file. " + filePath);
                return -2;
            }

            if (importPortInfo.MasterProductName != ProductName)
            {
                logger.Error("Product name does not match. " + filePath);
                return -3;
            }

            // Every key in the file must exist in MasterParams and pass CheckParamRange. An
            // unknown key gives -4 just like an out-of-range value, so the file cannot carry
            // extras.
            foreach (var kp in importPortInfoDic)
            {
                if (MasterParams.TryGetValue(kp.Key, out MasterParameterInfo pInfo))
                {
                    if (!CheckParamRange(kp.Value.ProjectValue, pInfo))
                    {
                        return -4;
                    }
                }
                else
                {
                    return -4;
                }
            }

            // Second pass: a local RW param that is missing from the file gives -5 before anything
            // is assigned.
            var R_mode_existparam = false;
            foreach (var kp in MasterParams)
            {
                MasterParameterInfo param = kp.Value;
                if (param.AccessRights.ToUpper().Contains("W") && param.AccessRights.ToUpper().Contains("R"))
                {
                    if (importPortInfoDic.TryGetValue(kp.Key, out ProjectValueInfo pInfo))
                    {
                    }
                    else
                    {
                        R_mode_existparam= true;
                    }
                }
            }

            if(R_mode_existparam)
            {
                return -5;
            }

            // Third pass: the values are assigned as XmlSerializer produced them, so their runtime
            // types come from the file.
            foreach (var kp in MasterParams)
            {
                MasterParameterInfo param = kp.Value;
                if (param.AccessRights.ToUpper().Contains("W") && param.AccessRights.ToUpper().Contains("R"))
                {
                    if (importPortInfoDic.TryGetValue(kp.Key, out ProjectValueInfo pInfo))
                    {
                        param.ProjectValue = pInfo.ProjectValue;
                    }
                    else
                    {
                        return -5;
                    }
                }
            }

            return 0;
        }

        /// <summary>
        ///   リソース(MasterParams)のコード範囲の制限を確認する
        /// </summary>
        /// <param name="value"></param>
        /// <param name="pInfo"></param>
        /// <returns></returns>
        static private bool CheckParamRange(object value, MasterParameterInfo pInfo)
        {
            // Numeric types with both bounds given are range-checked, and uint bounds may be hex
            // such as 0xFFFFFFFF. Strings are checked by character count against ByteLength, and
            // bools by parse. Other values must equal one of the select items, and a param with
            // neither a range nor items passes. For example M21 (0 to 1003) refuses 1004, and M10
            // (items 0 to 5) refuses 6.
            int lower = 0;
            int upper = 0;
            uint lower_uint = 0;
            uint upper_uint = 0;
            bool hasRange = false;
            switch (pInfo.Datatype)
            {
                case "int":
                case "uint":
                case "double":
                    if(pInfo.ValueRange != null && pInfo.ValueRange.lowerValue != string.Empty && pInfo.ValueRange.upperValue != string.Empty)
                    {
                        if(GetValueByDataType(pInfo.ValueRange.lowerValue, pInfo.Datatype, out object lowerValueRetval)
                        && GetValueByDataType(pInfo.ValueRange.upperValue, pInfo.Datatype, out object upperValueRetval))
                        {
                            if (pInfo.Datatype == "uint")
                            {
                                // uint bounds stay uint, so the full 0 to 0xFFFFFFFF range of the
                                // address rows fits without overflow.
                                lower_uint = (uint)lowerValueRetval;
                                upper_uint = (uint)upperValueRetval;
                                hasRange = true;
                                break;
                            }
                            else
                            {
                                lower = (int)lowerValueRetval;
                                upper = (int)upperValueRetval;
                                hasRange = true;
                                break;
                            }

                        }
                        else
                        {
                            return false;
                        }
                    }
                    break;
                // M8 allows 32 characters and the two time rows allow 17 and 22, counted as
                // characters of the text form. A value that Convert.ToString turns into null is
                // refused.
                case "string":
                    string param = Convert.ToString(value);
                    if (param == null)
                    {
                        return false;
                    }
                    return param.Length <= pInfo.ByteLength;
                case "bool":
                    return bool.TryParse(value.ToString(), out bool boolval);
                default:
                    return false;
            }
            if (hasRange)
            {
                try
                {
                    switch (pInfo.Datatype)
                    {
                        case "uint":

                            // Convert.ToUInt32 throws for negative or non-numeric values, and the
                            // catch below turns that into false.
                            var intval = Convert.ToUInt32(value);
                            if (intval >= lower_uint && intval <= upper_uint)
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        case "double":
                            var floatval = Convert.ToSingle(value);
                            if (floatval < (float)lower || floatval > (float)upper)
                            {
                                return false;
                            }
                            else
                            {
                                return true;
                            }
                        default:
                            {
                                var uintval = Convert.ToInt32(value);
                                if (uintval >= lower && uintval <= upper)
                                {
                                    return true;
                                }
                                else
                                {
                                    return false;
                                }
                            }

                    }
                }
                catch (Exception e)
                {

                    logger.Error("CheckParamRange() exception: " + e.ToString());
                    return false;
                }
            }

            // Items are compared by numeric value. An item whose text does not parse for the type
            // ends the check with false, even if a later item would match.
            if (pInfo.SingleValueList != null && pInfo.SingleValueList.Count > 0)
            {
                try
                {
                    if(pInfo.Datatype == "uint")
                    {
                        uint param = Convert.ToUInt32(value);
                        foreach (SingleValue single in pInfo.SingleValueList)
                        {
                            if (!uint.TryParse(single.Value, out uint singlevalue))
                            {
                                return false;
                            }
                            if (param == singlevalue)
                            {
                                return true;
                            }
                        }
                    }
                    else if(pInfo.Datatype == "int")
                    {
                        int param = Convert.ToInt32(value);
                        foreach (SingleValue single in pInfo.SingleValueList)
                        {
                            if (!int.TryParse(single.Value, out int singlevalue))
                            {
                                return false;
                            }
                            if (param == singlevalue)
                            {
                                return true;
                            }
                        }
                    }
                    else
                    {
                        //double
                        float param = Convert.ToSingle(value);
                        foreach (SingleValue single in pInfo.SingleValueList)
                        {
                            if (!float.TryParse(single.Value, out float singlevalue))
                            {
                                return false;
                            }
                            if (param == singlevalue)
                            {
                                return true;
                            }
                        }
                    }

                }
                catch (Exception e)
                {

                    logger.Error("CheckParamRange() exception: " + e.ToString());
                    return false;
                }
                return false;
            }
            //N/A パラメータの場合
            return true;

        }

        private static bool GetValueByDataType(string data, string dataType, out object result)
        {
            // Parses range text by datatype. uint text that starts with 0x or 0X is read as hex:
            // 0xFFFFFF00 gives 4294967040. Other text goes through Convert. Unknown types and
            // parse errors return false with a placeholder object.
            Regex _regex_16to10 = new Regex("^0x");
            try
            {
                switch (dataType)
                {
                    case "int":
                        {
                            result = Convert.ToInt32(data);
                            break;
                        }
                    case "uint":
                        {
                            if (_regex_16to10.IsMatch(data.ToLower()))
                            {
                                data = data.Substring(2);
                                result = UInt32.Parse(data, System.Globalization.NumberStyles.HexNumber);
                            }
                            else
                            {
                                result = Convert.ToUInt32(data);
                            }
                            break;
                        }
                    case "bool":
                        {
                            result = Convert.ToBoolean(data);
                            break;
                        }
                    case "double":
                        {
                            result = Convert.ToDouble(data);
                            break;
                        }
                    default:
                        result = new object();
                        return false;
                }

                return true;
            }
            catch
            {
                result = new object();
                return false;
            }
        }

        /// <summary>
        /// 指定したポートのパラメータ設定をファイルにエクスポートする
        /// </summary>
        /// <param name="filePath">出力するファイルのパス</param>
        /// <param name="port">パラメータのポート番号</param>
        /// <returns>0・・・成功</returns>
        /// <returns>-1・・・失敗（パス指定エラー）</returns>
        /// <returns>-2・・・失敗（エクスポートエラー）</returns>
        public int ExportProjectPortParameters(string filePath, uint port)
        {
            // Uses the same access filter as the master export. The chosen port's dictionary goes
            // into slot 0 of a one-element array, so the file carries no port number and can be
            // imported into any port.
            if (string.IsNullOrEmpty(filePath))
            {
                logger.Error("Invalid export file path.");
                return -1;
            }

            if (CheckPortRange((int)port) == false)
            {
                logger.Error("Invalid port no.");
                return -1;
            }

            // As in the master export, a path without an existing directory part is refused with
            // -1 before any file is touched.
            if (System.IO.Path.Exists(Path.GetDirectoryName(filePath)) == false)
            {
                logger.Error("Invalid export file path.");
                return -1;
            }

            Dictionary<string, ProjectValueInfo> projectInfoDic = new Dictionary<string, ProjectValueInfo>();
            foreach (var kp in PortParams[(int)port])
            {
                if (kp.Value.AccessRights.ToUpper().Contains("W") && kp.Value.AccessRights.ToUpper().Contains("R"))
                {
                    projectInfoDic.Add(kp.Key, new ProjectValueInfo() { ProjectValue = kp.Value.ProjectValue });
                }
            }

            try
            {
                var xmlProjectInfo = new MasterPortParamXmlInfo();

                xmlProjectInfo.MasterProductName = ProductName;
                xmlProjectInfo.MasterPortParam[0] = new SerializableDictionary<string, ProjectValueInfo>(projectInfoDic);

                var serializer = new XmlSerializer(typeof(MasterPortParamXmlInfo));
                using (var sw = new StreamWriter(filePath, false, Encoding.UTF8))
                {
                    serializer.Serialize(sw, xmlProjectInfo);
                }
            }
            catch (Exception ex)
            {
                logger.Error("Failed to export to file. " + filePath);
                logger.Error(ex);
                return -2;
            }

            return 0;
        }

        /// <summary>
        /// 指定したポートのパラメータ設定をファイルからインポートする
        /// </summary>
        /// <param name="filePath">入力するファイルのパス</param>
        /// <param name="port">パラメータのポート番号</param>
        /// <returns>0・・・成功</returns>
        /// <returns>-1・・・失敗（パス指定エラー）</returns>
        /// <returns>-2・・・失敗（インポートエラー）</returns>
        /// <returns>-3・・・失敗（型式不一致）</returns>
        /// <returns>-4・・・失敗（範囲外の値）</returns>
        /// <returns>-5・・・失敗（項目不足）</returns>
        public int ImportProjectPortParameters(string filePath, uint port)
        {
            // Runs the same check order as the master import against the given port's dictionary.
            // It ends by refining IODD settings, since the imported M10 may have switched ports
            // away from IO-Link mode.
            if (string.IsNullOrEmpty(filePath))
            {
                logger.Error("Invalid import file path.");
                return -1;
            }

            if (CheckPortRange((int)port) == false)
            {
                logger.Error("Invalid port no.");
                return -1;
            }

            if (System.IO.File.Exists(filePath) == false)
            {
                logger.Error("Import file not found. " + filePath);
                return -1;
            }

            MasterPortParamXmlInfo importPortInfo;

            try
            {
                var serializer = new XmlSerializer(typeof(MasterPortParamXmlInfo));

                using (var sr = new StreamReader(filePath, Encoding.UTF8))
                {
                    importPortInfo = (MasterPortParamXmlInfo)serializer.Deserialize(sr);
                }
            }
            catch (Exception ex)
            {
                logger.Error("Failed to import from file. " + ex.ToString());
                return -2;
            }

            if (importPortInfo == null)
            {
                logger.Error("Failed to import from file. " + filePath);
                return -2;
            }

            //MasterPortに対応
            Dictionary<string, ProjectValueInfo> importPortInfoDic = importPortInfo.MasterPortParam[0]?.ToDictionary();

            if (importPortInfoDic == null)
            {
                logger.Error("Failed to import from file. " + filePath);
                return -2;
            }

            if (importPortInfo.MasterProductName != ProductName)
            {
                logger.Error("Product name does not match. " + filePath);
                return -3;
            }

            // As for the master import, an unknown key gives -4, and so does a value
            // CheckParamRange refuses for that port's param.
            foreach (var kp in importPortInfoDic)
            {
                if (PortParams[(int)port].TryGetValue(kp.Key, out MasterParameterInfo pInfo))
                {
                    if (CheckParamRange(kp.Value.ProjectValue, pInfo) == false)
                    {
                        return -4;
                    }
                }
                else
                {
                    return -4;
                }
            }

            foreach (var kp in PortParams[(int)port])
            {
                MasterParameterInfo param = kp.Value;
                if (param.AccessRights.ToUpper().Contains("W") && param.AccessRights.ToUpper().Contains("R"))
                {
                    if (importPortInfoDic.TryGetValue(kp.Key, out ProjectValueInfo pInfo))
                    {
                    }
                    else
                    {
                        return -5;
                    }
                }
            }

            foreach (var kp in PortParams[(int)port])
            {
                MasterParameterInfo param = kp.Value;
                if (param.AccessRights.ToUpper().Contains("W") && param.AccessRights.ToUpper().Contains("R"))
                {
                    if (importPortInfoDic.TryGetValue(kp.Key, out ProjectValueInfo pInfo))
                    {
                        param.ProjectValue = pInfo.ProjectValue;
                    }
                    else
                    {
                        return -5;
                    }
                }
            }

            RefineIODDSetting();

            return 0;
        }

        /// <summary>
        /// プロジェクトのデバイスパラメータをファイルにエクスポートする
        /// </summary>
        /// <param name="filePath">出力するファイルのパス</param>
        /// <param name="port">デバイスパラメータのポート番号</param>
        /// <returns>0・・・成功</returns>
        /// <returns>-1・・・失敗（パス指定エラー）</returns>
        /// <returns>-2・・・失敗（エクスポートエラー）</returns>
        public int ExportProjectDeviceParameters(string filePath, uint port)
        {
            // Writes the project values of params whose access text holds both R and W, in list
            // order and without index or name, plus the device's vendor and device names. The
            // import matches values back by position, so both sides must have the same parameter
            // list order.
            if (string.IsNullOrEmpty(filePath))
            {
                logger.Error("Invalid export file path.");
                return -1;
            }

            if (System.IO.Path.Exists(Path.GetDirectoryName(filePath)) == false)
            {
                logger.Error("Invalid export file path.");
                return -1;
            }

            if (CheckPortRange((int)port) == false)
            {
                logger.Error("Invalid port no.");
                return -1;
            }

            // Without IODD data there is no vendor or device name to record, so the export stops
            // with -2.
            if (Devices[(int)port].IODDInfo == null)
            {
                logger.Error("Failed to export to file. " + filePath);
                return -2;
            }

            List<ProjectValueInfo> projectInfoList = new List<ProjectValueInfo>();
            foreach (var param in Devices[(int)port].parameterInfoList)
            {
                if (param.ParameterInfo.AccessRights.ToUpper().Contains("W") && param.ParameterInfo.AccessRights.ToUpper().Contains("R"))
                {
                    projectInfoList.Add(new ProjectValueInfo() { ProjectValue = param.ProjectValue });
                }
            }

            try
            {
                var xmlProjectInfo = new DeviceParamXmlInfo();

                xmlProjectInfo.MasterProductName = ProductName;
                var portparam = new DevicePortParamXmlInfo();
                portparam.DevicePortParam = projectInfoList;
                portparam.VendorName = Devices[(int)port].IODDInfo.DeviceIdentity.VendorName;
                portparam.DeviceName = Devices[(int)port].IODDInfo.DeviceIdentity.DeviceName;
                xmlProjectInfo.DeviceParam[0] = portparam;
                var serializer = new XmlSerializer(typeof(DeviceParamXmlInfo));
                using (var sw = new StreamWriter(filePath, false, Encoding.UTF8))
                {
                    serializer.Serialize(sw, xmlProjectInfo);

                }
            }
            catch (Exception ex)
            {
                logger.Error("Failed to export to file. " + filePath);
                logger.Error(ex);
                return -2;
            }

            return 0;
        }

        /// <summary>
        /// プロジェクトのデバイスパラメータをファイルからインポートする
        /// </summary>
        /// <param name="filePath">入力するファイルのパス</param>
        /// <param name="port">デバイスパラメータのポート番号</param>
        /// <returns>0・・・成功</returns>
        /// <returns>-1・・・失敗（パス指定エラー）</returns>
        /// <returns>-2・・・失敗（インポートエラー）</returns>
        /// <returns>-3・・・失敗（型式・デバイス不一致）</returns>
        /// <returns>-4・・・失敗（範囲外の値）</returns>
        /// <returns>-5・・・失敗（項目数不一致）</returns>
        public int ImportProjectDeviceParameters(string filePath, uint port)
        {
            // After the product, vendor and device-name checks, values are matched by position to
            // the readable-and-writable entries MakeIndexArray finds. The counts must agree (-5),
            // and every value must pass the range check (-4) before any value is applied.
            if (string.IsNullOrEmpty(filePath))
            {
                logger.Error("Invalid import file path.");
                return -1;
            }

            if (CheckPortRange((int)port) == false)
            {
                logger.Error("Invalid port no.");
                return -1;
            }

            if (System.IO.File.Exists(filePath) == false)
            {
                logger.Error("Import file not found. " + filePath);
                return -1;
            }

            DeviceParamXmlInfo importPortInfo;

            try
            {
                var serializer = new XmlSerializer(typeof(DeviceParamXmlInfo));

                using (var sr = new StreamReader(filePath, Encoding.UTF8))
                {
                    importPortInfo = (DeviceParamXmlInfo)serializer.Deserialize(sr);
                }
            }
            catch (Exception ex)
            {
                logger.Error("Failed to import from file. " + ex.ToString());
                return -2;
            }

            if (importPortInfo == null)
            {
                logger.Error("Failed to import from file. " + filePath);
                return -2;
            }

            if (importPortInfo.MasterProductName != ProductName)
            {
                logger.Error("Product name does not match. " + filePath);
                return -3;
            }

            DevicePortParamXmlInfo importDeviceInfo = importPortInfo.DeviceParam[0];

            var deviceinfo = Devices[(int)port];

            // A port without IODD data has no vendor or device name to compare, so the import
            // stops here with -3.
            if (deviceinfo.IODDInfo == null)
            {
                logger.Error("Failed to export to file. " + filePath);
                return -3;
            }

            if (importDeviceInfo.VendorName != deviceinfo.IODDInfo.DeviceIdentity.VendorName)
            {
                logger.Error("Vendor name does not match. " + filePath);
                return -3;
            }

            if (importDeviceInfo.DeviceName != deviceinfo.IODDInfo.DeviceIdentity.DeviceName)
            {
                logger.Error("Device name does not match. " + filePath);
                return -3;
            }

            // accessList holds positions in parameterInfoList, for example [1, 3] when only items
            // 1 and 3 are readable and writable. The nth imported value goes to the item at
            // accessList[n].
            var accessList = MakeIndexArray(deviceinfo.parameterInfoList);

            if (importDeviceInfo.DevicePortParam.Count != accessList.Count)
            {
                logger.Error("Number of parameters does not match. " + filePath);
                return -5;
            }

            int num = 0;
            foreach (var projectValueInfo in importDeviceInfo.DevicePortParam)
            {
                if (!CheckParamRange(projectValueInfo.ProjectValue, deviceinfo.parameterInfoList[accessList[num]].ParameterInfo))
                {
                    return -4;
                }
                num++;
            }
            num = 0;
            foreach (var projectValueInfo in importDeviceInfo.DevicePortParam)
            {
                // Each value goes both to the list entry and, through UpdateVariableProjectValue,
                // to the IODD variable, because the rebuild below refills the list from the
                // variables.
                deviceinfo.parameterInfoList[accessList[num]].ProjectValue = projectValueInfo.ProjectValue;
                UpdateVariableProjectValue(deviceinfo, deviceinfo.parameterInfoList[accessList[num]].ParameterInfo.Index, deviceinfo.parameterInfoList[accessList[num]].ParameterInfo.Subindex, projectValueInfo.ProjectValue);
                num++;
            }
            // Rebuilding the condition-based info and the parameter list, then copying variable
            // values back, lets entries that depend on the imported values appear with those
            // values.
            deviceinfo.IODDInfo.CreateParameterInfoForCondition();
            deviceinfo.GetParameterList();
            SetValueFromVariableToParameterInfo((int)port);

            return 0;
        }

        /// <summary>
        /// 値がデバイスパラメータの範囲内か確認する
        /// </summary>
        /// <param name="value"></param>
        /// <param name="pInfo"></param>
        /// <returns></returns>
        static private bool CheckParamRange(object value, DeviceParameterInfo pInfo)
        {
            // Device version of the master range check, using IODD type names. Float32T bounds are
            // kept as float. Types other than the three numeric ones and BooleanT, such as
            // StringT, pass without any check.
            int lower = 0;
            int upper = 0;
            uint lower_uint = 0;
            uint upper_uint = 0;
            float lower_float = 0;
            float upper_float = 0;
            bool hasRange = false;

            switch (pInfo.Datatype)
            {
                case "IntegerT":
                case "UIntegerT":
                case "Float32T":
                    if (pInfo.ValueRange != null && pInfo.ValueRange.lowerValue != string.Empty && pInfo.ValueRange.upperValue != string.Empty)
                    {
                        if (GetValueByDataTypeDev(pInfo.ValueRange.lowerValue, pInfo.Datatype, out object lowerValueRetval)
                        && GetValueByDataTypeDev(pInfo.ValueRange.upperValue, pInfo.Datatype, out object upperValueRetval))
                        {
                            if (pInfo.Datatype == "UIntegerT")
                            {
                                lower_uint = (uint)lowerValueRetval;
                                upper_uint = (uint)upperValueRetval;
                                hasRange = true;
                                break;
                            }
                            else if (pInfo.Datatype == "Float32T")
                            {
                                lower_float = (float)lowerValueRetval;
                                upper_float = (float)upperValueRetval;
                                hasRange = true;
                                break;
                            }
                            else
                            {
                                lower = (int)lowerValueRetval;
                                upper = (int)upperValueRetval;
                                hasRange = true;
                                break;
                            }

                        }
                        else
                        {
                            return false;
                        }
                    }
                    break;
                case "BooleanT":
                    return bool.TryParse(value.ToString(), out bool boolval);
                default:
                    return true;
            }
            // Range first, then select items. A numeric type with no bounds but with items must
            // match one, and with neither it passes.
            if (hasRange)
            {
                try
                {
                    switch (pInfo.Datatype)
                    {
                        case "UIntegerT":

                            var intval = Convert.ToUInt32(value);
                            if (intval >= lower_uint && intval <= upper_uint)
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        case "Float32T":
                            var floatval = Convert.ToSingle(value);
                            if (floatval < lower_float || floatval > upper_float)
                            {
                                return false;
                            }
                            else
                            {
                                return true;
                            }
                        default:
                            {
                                var uintval = Convert.ToInt32(value);
                                if (uintval >= lower && uintval <= upper)
                                {
                                    return true;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                    }
                }
                catch (Exception e)
                {

                    logger.Error("CheckParamRange() exception: " + e.ToString());
                    return false;
                }
            }

            if (pInfo.SingleValueList != null && pInfo.SingleValueList.Count > 0)
            {
                try
                {
                    if (pInfo.Datatype == "UIntegerT")
                    {
                        uint param = Convert.ToUInt32(value);
                        foreach (var single in pInfo.SingleValueList)
                        {
                            if (!uint.TryParse(single.Value, out uint singlevalue))
                            {
                                return false;
                            }
                            if (param == singlevalue)
                            {
                                return true;
                            }
                        }
                    }
                    else if (pInfo.Datatype == "IntegerT")
                    {
                        int param = Convert.ToInt32(value);
                        foreach (var single in pInfo.SingleValueList)
                        {
                            if (!int.TryParse(single.Value, out int singlevalue))
                            {
                                return false;
                            }
                            if (param == singlevalue)
                            {
                                return true;
                            }
                        }
                    }
                    else
                    {
                        //double
                        float param = Convert.ToSingle (value);
                        foreach (var single in pInfo.SingleValueList)
                        {
                            if(!float.TryParse(single.Value, out float singlevalue))
                            {
                                return false;
                            }
                            if (param == singlevalue)
                            {
                                return true;
                            }
                        }
                    }

                }
                catch (Exception e)
                {

                    logger.Error("CheckParamRange() exception: " + e.ToString());
                    return false;
                }
                return false;
            }

            return true;

        }

        private static bool GetValueByDataTypeDev(string data, string dataType, out object result)
        {
            // Float32T text parses with Convert.ToSingle, so the bounds have the same type as the
            // float comparison in CheckParamRange. uint hex text is handled as in
            // GetValueByDataType.
            Regex _regex_16to10 = new Regex("^0x");
            try
            {
                switch (dataType)
                {
                    case "IntegerT":
                        {
                            result = Convert.ToInt32(data);
                            break;
                        }
                    case "UIntegerT":
                        {
                            if (_regex_16to10.IsMatch(data.ToLower()))
                            {
                                data = data.Substring(2);
                                result = UInt32.Parse(data, System.Globalization.NumberStyles.HexNumber);
                            }
                            else
                            {
                                result = Convert.ToUInt32(data);
                            }
                            break;
                        }
                    case "BooleanT":
                        {
                            result = Convert.ToBoolean(data);
                            break;
                        }
                    case "Float32T":
                        {
                            result = Convert.ToSingle(data);
                            break;
                        }
                    default:
                        result = new object();
                        return false;
                }

                return true;
            }
            catch
            {
                result = new object();
                return false;
            }
        }

        /// <summary>
        /// Returns positions of entries whose access text, upper-cased, holds both W and R. rw
        /// qualifies; wo and ro do not. For example, rights [ro, rw, wo, rw] give [1, 3].
        /// </summary>
        private List<int> MakeIndexArray(List<IOL_Parameter> list)
        {
            List<int> accessList = new List<int>();
            int index = 0;
            foreach (var item in list)
            {
                if (item.ParameterInfo.AccessRights.ToUpper().Contains("W") && item.ParameterInfo.AccessRights.ToUpper().Contains("R"))
                {
                    accessList.Add(index);
                }
                index++;
            }
            return accessList;
        }
        /// <summary>
        /// ポートのIO機能を設定する
        /// </summary>
        /// <param name="port">ポート番号</param>
        /// <param name="function">IO機能設定(0: IO-Link, 1: PNP入力, 2:NPN入力, 3:PNP出力, 4:NPN出力)</param>
        /// <returns>0: 成功</returns>
        /// <returns>-1: パラメータエラー</returns>
        /// <returns>-2: 設定値エラー</returns>
        /// <returns>-3: 設定失敗</returns>
        public int SetPortIOFunction(int port, uint function)
        {
            if (CheckPortRange(port) == false) return -1;
            // Accepts 0 to 5, where 5 equals IOFunction.None. The mode is written straight to the
            // master using the M10 row's datatype and byte length; for example 3 with byte length
            // 1 is sent as the single byte 03. The project value is not changed here.
            if (function > (int)IOFunction.None) return -2;

            if (PortParams[port].TryGetValue(paramKey_IOSetting, out MasterParameterInfo param) == false)
            {
                logger.Error("Failed to get the parameter info of M10.");
                return -3;
            }

            var buff = CreateWriteValue(param.Datatype, function, param.ByteLength);

            var result = networkInfo.WritePort((short)param.Index, (byte)port, buff, out byte[] receivebuff);
            if (result == (int)NetworkInfo.Result.RESULT_OK)
            {
                return 0;
            }
            else
            {
                logger.Error(
                    $"WritePort() failed. return code={result}, Port={port}");
            }
            return -3;
        }

        /// <summary>
        /// ポートのIO機能をオフラインで設定する
        /// </summary>
        /// <param name="port">ポート番号</param>
        /// <param name="function">IO機能設定(0: IO-Link, 1: PNP入力, 2:NPN入力, 3:PNP出力, 4:NPN出力)</param>
        /// <returns>0: 成功</returns>
        /// <returns>-1: パラメータエラー</returns>
        /// <returns>-2: 設定値エラー</returns>
        /// <returns>-3: 設定失敗</returns>
        public int SetPortIOFunctionOffline(int port, uint function)
        {
            // Offline form: only the project value changes. It is stored as boxed uint so
            // GetDeviceType and GetIOFunction can cast it back.
            if (CheckPortRange(port) == false) return -1;
            if (function > (int)IOFunction.None) return -2;

            if (PortParams[port].TryGetValue(paramKey_IOSetting, out MasterParameterInfo param) == false)
            {
                logger.Error("Failed to get the parameter info of M10.");
                return -3;
            }

            param.ProjectValue = function;

            return 0;
        }

        /// <summary>
        /// ポートIO設定値に従って、ポートIODDを再設定
        /// </summary>
        public void RefineIODDSetting()
        {
            // Clears device data on every port whose project I/O mode text parses to a non-zero
            // number. Ports in mode 0 keep their device, and ports without an M10 key are skipped.
            for (int port = 0; port < IOL_DEVICE_MAX; port++)
            {
                if (PortParams[port].TryGetValue(paramKey_IOSetting, out MasterParameterInfo pInfo))
                {
                    if (uint.TryParse(pInfo.ConvertedProjectValue, out uint value) && value != 0)  // IO None Or SIO Mode DeviceNone
                    {
                        SetDeviceNone(port);
                    }
                }

            }
        }

        /// <summary>
        /// 現在のマスタとデバイスパラメータ設定をファイルに出力する
        /// </summary>
        /// <param name="fileName">対象のファイル名</param>
        /// <param name="language">言語ID(0：En,1：Ja)</param>
        /// <returns>0: 成功, -1: ファイルオープン失敗, -2: 書き込み失敗</returns> 
        public int PrintAllSettings(string fileName, int language)
        {

            // CSV layout: a master header, the product and serial rows, and one row per readable
            // master param. Then, for each port, a blank line, a port header with the port number
            // in hex (port 10 prints as A) and its readable params. Then, for each device, a blank
            // line, a header, a label row and rows for readable params that have a project value.
            // The first failed write returns -2 and leaves the file partly written.
            WordsManagement.WordsManagement converter =
                new WordsManagement.WordsManagement();
            // Any language number other than the English enum value selects Japanese.
            converter.Language =
                (WordsManagement.EnumLanguage)(language == (int)WordsManagement.EnumLanguage.English ?
                 WordsManagement.EnumLanguage.English : WordsManagement.EnumLanguage.Japanese);

            using (FileIO.CSVFileWriter writer = new FileIO.CSVFileWriter())
            {
                bool ret = false;

                if (writer.Open(fileName) != true)
                {
                    logger.Error("Cannot open file:{0}", fileName);
                    return -1;
                }

                ret = writer.WriteLine(new string[]{
                converter.GetSettingHeader(WordsManagement.EnumAllSettingHeader.Header_Master)
                });
                if (ret == false)
                {
                    logger.Error("Cannot write Header:{0}", fileName);
                    return -2;
                }

                ret = writer.WriteLine(new string[]{
                converter.GetSettingHeader(WordsManagement.EnumAllSettingHeader.MasterProductName),ProductName
                });
                if (ret == false)
                {
                    logger.Error("Cannot write Product:{0}", fileName);
                    return -2;
                }

                ret = writer.WriteLine(new string[]{
                converter.GetSettingHeader(WordsManagement.EnumAllSettingHeader.MasterSerialNumber),Serial
                });
                if (ret == false)
                {
                    logger.Error("Cannot write Serial:{0}", fileName);
                    return -2;
                }

                // Params without R in their access text print nothing, and
                // printSettingsLine_Master counts that as success.
                foreach (var kp in MasterParams)
                {
                    var param = kp.Value;

                    ret = printSettingsLine_Master(writer, converter, param);
                    if (false == ret)
                    {
                        logger.Error("Cannot write Master Detail:{0}", fileName);
                        return -2;
                    }
                }

                ret = writer.WriteLine(new string[] { "" });
                if (ret == false)
                {
                    logger.Error("Cannot write Line:{0}", fileName);
                    return -2;
                }

                for (int i = 0; i < IOL_DEVICE_MAX; i++)
                {
                    ret = writer.WriteLine(new string[] { "" });
                    if (ret == false)
                    {
                        logger.Error("Cannot write Port{0} Line:{1}", i, fileName);
                        return -2;
                    }

                    ret = writer.WriteLine(new string[]{
                    converter.GetSettingHeader(WordsManagement.EnumAllSettingHeader.Header_Port),i.ToString("X")
                    });
                    if (ret == false)
                    {
                        logger.Error("Cannot writer Port{0} Header:{1}", i, fileName);
                        return -2;
                    }

                    foreach (var kp in PortParams[i])
                    {
                        var param = kp.Value;

                        ret = printSettingsLine_Port(writer, converter, param);
                        if (false == ret)
                        {
                            logger.Error("Cannot write Port{0} Detail:{1}", i, fileName);
                            return -2;
                        }
                    }

                }

                for (int i = 0; i < IOL_DEVICE_MAX; i++)
                {
                    if (Devices[i] != null)
                    {
                        ret = writer.WriteLine(new string[] { "" });
                        if (false == ret)
                        {
                            logger.Error("Cannot write Line Device{0}:{1}", i, fileName);
                            return -2;
                        }

                        ret = writer.WriteLine(new string[]{
                            converter.GetSettingHeader(WordsManagement.EnumAllSettingHeader.Header_Device),i.ToString("X")
                        });
                        if (ret == false)
                        {
                            logger.Error("Cannot write Device{0} Header:{1}", i, fileName);
                            return -2;
                        }

                        ret = writer.WriteLine(new string[]{
                            "Label",Devices[i].Label
                        });
                        if (ret == false)
                        {
                            logger.Error("Cannot write Device{0} Header:{1}", i, fileName);
                            return -2;
                        }

                        // Rows are written only for entries that have both a project value and
                        // parameter info and whose access text contains R; wo entries are
                        // therefore left out.
                        foreach (var param in Devices[i].parameterInfoList)
                        {
                            if (param.ProjectValue != null &&
                                param.ParameterInfo != null &&
                                isAccessRightsRead(param.ParameterInfo.AccessRights)
                                )
                            {
                                ret = printSettingLine_Device(writer, param);
                                if (false == ret)
                                {
                                    logger.Error("Cannot write Device{0} Detail:{1}", i, fileName);
                                    return -2;
                                }
                            }
                        }
                    }
                }
            }
            return 0;
        }


        /// <summary>
        /// IOLマスタのパラメータを出力する
        /// </summary>
        /// <param name="writer">ファイルオブジェクト</param>
        /// <param name="converter">コンバータオブジェクト</param>
        /// <param name="param">出力するパラメータ情報</param>
        /// <returns></returns>
        static private bool printSettingsLine_Master(FileIO.CSVFileWriter writer,
                                                     WordsManagement.WordsManagement converter,
                                                     MasterParameterInfo param)
        {
            bool ret = true;

            // Select params print the item name for the numeric project value; other params print
            // the converted text. A non-empty unit is appended after a space, so a value with unit
            // ms prints as the value, a space and ms. Params without R are skipped and count as
            // success.
            if (isAccessRightsRead(param.AccessRights))
            {
                var value = String.Empty;
                if (param.IsSelectItem)
                {
                    // Convert.ToInt64 accepts any boxed number or numeric text; other values throw
                    // out of this method and up through PrintAllSettings.
                    var retval = Convert.ToInt64(param.ProjectValue);
                    value = converter.GetMasterValueName(
                                                        param.Index, param.Subindex,
                                                        (int)retval
                                                        );
                }
                else
                {
                    value = param.ConvertedProjectValue;
                }

                if (!string.IsNullOrEmpty(param.Unit))
                {
                    value = value + " " + param.Unit;
                }

                ret = writer.WriteLine(new string[]{
                    "M"+param.Index.ToString(),
                    converter.GetMasterItemName(param.Index,param.Subindex),value
                    });

            }

            return ret;
        }

        /// <summary>
        ///  IOLマスタのポートパラメータの 1行を出力する
        /// </summary>
        /// <param name="writer">ファイルオブジェクト</param>
        /// <param name="converter">コンバータオブジェクト</param>
        /// <param name="param">出力するパラメータ情報</param>
        /// <returns></returns>
        static private bool printSettingsLine_Port(FileIO.CSVFileWriter writer,
                                                    WordsManagement.WordsManagement converter,
                                                    MasterParameterInfo param)
        {
            bool ret = true;

            // Works like printSettingsLine_Master, but looks up item and value names in the
            // converter's port tables.
            if (isAccessRightsRead(param.AccessRights))
            {
                var value = String.Empty;
                if (param.IsSelectItem)
                {
                    var retval = Convert.ToInt64(param.ProjectValue);
                    value = converter.GetPortValueName(
                                                        param.Index, param.Subindex,
                                                        (int)retval
                                                        );
                }
                else
                {
                    value = param.ConvertedProjectValue;
                }

                if (!string.IsNullOrEmpty(param.Unit))
                {
                    value = value + " " + param.Unit;
                }

                ret = writer.WriteLine(new string[]{
                    "M"+param.Index.ToString(),
                    converter.GetPortItemName(param.Index,param.Subindex),value
                    });
            }
            return ret;
        }

        /// <summary>
        /// デバイスパラメータの 1行を出力する
        /// </summary>
        /// <param name="writer">ファイルオブジェクト</param>
        /// <param name="param">出力するパラメータ情報</param>
        /// <returns></returns>
        static private bool printSettingLine_Device(FileIO.CSVFileWriter writer,
                                                    IOL_Parameter param)
        {
            bool ret = false;
            try
            {
                var name = String.Empty;
                var label = String.Empty;
                // Prints the name of the single-value item whose number equals the project value.
                // When no item matches, or the param has no items, the converted project value is
                // printed instead. A project value that Convert.ToInt32 cannot handle throws, and
                // the row is then reported as failed.
                if (param.ParameterInfo != null && param.ProjectValue != null)
                {
                    name = param.ParameterInfo.Name;

                    if (param.ParameterInfo.SingleValueList != null && param.ParameterInfo.SingleValueList.Count > 0)
                    {
                        int value = Convert.ToInt32(param.ProjectValue);
                        for (int i = 0; i < param.ParameterInfo.SingleValueList.Count; i++)
                        {
                            int singleValue;
                            if (Int32.TryParse(param.ParameterInfo.SingleValueList[i].Value, out singleValue) && singleValue == value)
                            {
                                label = param.ParameterInfo.SingleValueList[i].Name;
                            }
                        }
                    }
                    if (string.IsNullOrEmpty(label))
                    {
                        label = param.ConvertedProjectValue;
                    }
                }

                ret = writer.WriteLine(new string[]{
                   name,label
                    });
            }
            catch
            {

            }

            return ret;
        }

        static private bool isAccessRightsRead(string accessRights)
        {
            bool ret = false;

            // The test is case-insensitive, so R, RW and ro all count as readable.
            if (accessRights.ToUpper().Contains("R"))
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// 全ポートの機器のステータスを取得する
        /// </summary>
        /// <param name="result">ステータス情報</param>
        /// <returns>0: 成功</returns>
        /// <returns>-1: 引数エラー</returns>
        /// <returns>-2: 内部エラー 設定ファイル破損</returns>
        /// <returns>-3: 内部エラー 設定ファイル取得失敗</returns>
        /// <returns>4: 通信エラー 装置未接続</returns>
        /// <returns>5: 通信エラー SocketIOException</returns>
        /// <returns>6: 通信エラー 異常応答</returns>
        /// <returns>7: 通信エラー その他エラー</returns>
        /// <returns>8: 通信エラー タイムアウトエラー</returns>
        /// <returns>9: 通信エラー 受信不可エラー</returns>
        /// <returns>11: 装置エラー sendエラー(ランダムエラー)</returns>
        /// <returns>12: 通信エラー 受信データISUエラー</returns>
        /// <returns>13: 装置エラー 応答データなし</returns>
        public int GetAllChannelEventError(out IOLEventInfo result)
        {
            result = new IOLEventInfo();

            //最終エラーコード情報を取得する
            byte[] value = new byte[80];
            // The 80-byte array is replaced by whatever the network call returns through out.
            int ret = networkInfo.GetAllChannelEventError(0, out value);
            if (ret == 0)
            {
                result.Set(value);
                // Decides each port's status. No stored IDs gives NoError. A present device gives
                // NoError, or NoIODD without IODD data. A stored but absent device is checked
                // live: zero IDs give Warning (or NoIODD without IODD data), and any other IDs
                // give Unmatch. A failed ID read returns 4 and leaves later ports unset.
                for (int i = 0; i < IOL_DEVICE_MAX; i++)
                {
                    EnumIOLEventStatus warning = EnumIOLEventStatus.NoError;
                    if (Devices[i].VendorId != 0 && Devices[i].DeviceId != 0)
                    {
                        if (Devices[i].DeviceExist)
                        {
                            warning = Devices[i].IODDInfo != null ? EnumIOLEventStatus.NoError : EnumIOLEventStatus.NoIODD;
                        }
                        else
                        {
                            if (GetVendorIdDeviceId(i, out var vendorid, out var deviceid) == false)
                            {
                                return 4;
                            }
                            if (vendorid == 0 && deviceid == 0)
                            {
                                warning = Devices[i].IODDInfo != null ? EnumIOLEventStatus.Warning : EnumIOLEventStatus.NoIODD;
                            }
                            else
                            {
                                warning = EnumIOLEventStatus.Unmatch;
                            }
                        }
                    }
                    else
                    {
                        warning = EnumIOLEventStatus.NoError;
                    }
                    result.SetDeviceStatus(i, warning);
                }
            }
            return ret;
        }
        public int SaveAllChannelEventError()
        {
            // Caches the result for GetDeviceStatus. After a failure the cache holds the fresh
            // IOLEventInfo from that call, filled only as far as the call got.
            return GetAllChannelEventError(out _currentStatus);
        }
        public EnumIOLEventStatus GetDeviceStatus(int port)
        {
            // Reads only the cache from the last SaveAllChannelEventError and makes no network
            // call.
            EnumIOLEventStatus warning = EnumIOLEventStatus.NoError;
            if (_currentStatus != null)
            {
                warning = _currentStatus.GetPortStatus(port);
            }
            return warning;
        }

        public EnumIOLEventStatus GetDeviceStatusOffline(int port)
        {
            // Offline check: only a valid port with stored non-zero IDs and no IODD data reports
            // NoIODD. Everything else, including a bad port number, reports NoError.
            EnumIOLEventStatus warning = EnumIOLEventStatus.NoError;
            if (CheckPortRange(port) && Devices[port].VendorId != 0 && Devices[port].DeviceId != 0)
            {
                if (Devices[port].IODDInfo == null)
                {
                    warning = EnumIOLEventStatus.NoIODD;
                }
            }
            return warning;
        }
        public bool CanAccessDevice(int port)
        {
            // Needs a valid port with DeviceExist. Because && binds tighter than ||, the status
            // test passes when the event read returns 0 with zero error and event for the port, or
            // when the port status is Warning. The live vendor and device IDs must then equal the
            // stored ones. Each call makes one full event read and one identity read.
            bool ret = false;
            if (CheckPortRange(port) && Devices[port].DeviceExist)
            {
                if (GetAllChannelEventError(out var info) == 0 && (info.GetPortError(port) == 0
                    && info.GetPortEvent(port) == 0) || EnumIOLEventStatus.Warning == info.GetPortStatus(port))
                {
                    if (IsDeviceMatching(port, Devices[port].VendorId, Devices[port].DeviceId))
                    {
                        ret = true;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// 指定したポートに接続しているデバイスの外観写真を取得する
        /// </summary>
        /// <param name="port">写真を取得するポート番号 0~15</param>
        /// <returns>接続機器の画像の格納パス、取得できない場合は空文字</returns>
        public string GetPortPicture(int port)
        {
            // ポート番号が有効な値であることを確認
            if (CheckPortRange(port) == false) return string.Empty;
            // デバイスが存在することを確認
            if (Devices[port] == null) return string.Empty;
            // IODDが存在しないときIODD画像もなし
            if (Devices[port].IODDInfo == null) return string.Empty;

            // IDs are normalised through uint parsing, so 0012 becomes 12 and matches the
            // vendor_device key built from numeric IDs elsewhere; non-numeric IDs are used as they
            // are. The dictionary indexer throws KeyNotFoundException when no IODD is stored under
            // the key.
            uint vendorID;
            uint deviceID;

            var VendorID_String = Devices[port].IODDInfo.DeviceIdentity.VendorId;
            var DeviceID_String = Devices[port].IODDInfo.DeviceIdentity.DeviceId;

            if (uint.TryParse(Devices[port].IODDInfo.DeviceIdentity.VendorId, out vendorID))
            {
                VendorID_String = vendorID.ToString();
            }

            if (uint.TryParse(Devices[port].IODDInfo.DeviceIdentity.DeviceId, out deviceID))
            {
                DeviceID_String = deviceID.ToString();
            }

            // IODD辞書のキー文字列を作成
            string ioddkey = VendorID_String + "_" + DeviceID_String;

            // 対象のIODDを取得
            return IODDManager.IODD_Dic[ioddkey].ImageFileName;
        }

        /// <summary>
        /// ファイルから、IODD一覧情報を読み込む。
        /// </summary>
        /// <param name="ioddFolder">IODDファイルのフォルダのパス</param>
        /// <returns>true・・・成功、false・・・失敗（フォルダが存在しない）</returns>
        public bool UpdateIODDInfo(string ioddFolder)
        {
            // Loads every IODD in the folder with English text. Devices that already hold IODD
            // data keep it until SetDevice or SetPortIOSetting runs again.
            if (string.IsNullOrEmpty(ioddFolder))
            {
                logger.Error("Invalid IODD folder path.");
                return false;
            }

            if (Directory.Exists(ioddFolder) == false)
            {
                logger.Error("IODD folder path not found. " + ioddFolder);
                return false;
            }

            IODDManager.IODD_Folder = ioddFolder;
            IODDManager.LoadIODD_Folder(LANGUAGE_ENGLISH);

            return true;
        }



        /// <summary>
        /// デバイスの表示ラベルを取得する
        /// </summary>
        /// <param name="port">デバイスポート番号</param>
        /// <returns>表示ラベル文字列</returns>
        public string GetDeviceLabel(int port)
        {
            if (CheckPortRange(port) == false) return string.Empty;
            if (Devices[port] == null) return string.Empty;

            return Devices[port].Label;
        }

        public int SetDeviceLabel(int port, string label)
        {
            if (CheckPortRange(port) == false) return -1;
            if (Devices[port] == null) return -1;

            // Only the local device object changes; nothing is sent to the hardware.
            // PrintAllSettings prints the label on its own row.
            Devices[port].Label = label;

            return 0;

        }

        /// <summary>
        /// デバイスのベンダー名を取得する
        /// </summary>
        /// <param name="port">デバイスポート番号</param>
        /// <returns>ベンダー名文字列</returns>
        public string GetDeviceVendorName(int port)
        {
            if (CheckPortRange(port) == false) return string.Empty;
            if (Devices[port] == null) return string.Empty;
            if (Devices[port].IODDInfo == null) return string.Empty;

            return Devices[port].IODDInfo.DeviceIdentity.VendorName;
        }

        /// <summary>
        /// 接続デバイスのデバイス名を読み上げる
        /// </summary>
        /// <param name="port">確認対象のポート</param>
        /// <param name="deviceName">読みあげたデバイス名</param>
        /// <returns>0:成功</returns>
        /// <returns><0:失敗</returns>
        public int GetConnectedDeviceName(int port, out string deviceName)
        {
            // Reads device index 18 at subindex 0. A first byte of 0 gives an empty name along
            // with the read result. Otherwise the bytes are decoded as ASCII with trailing NUL
            // characters removed, so the bytes 41 42 00 00 give AB.
            deviceName = string.Empty;
            int ret = (int)NetworkInfo.Result.RESULT_OK;
            try
            {
                if (CheckPortRange(port) == false)
                {
                    deviceName = string.Empty;
                    return -1;
                }
                if (Devices[port] == null)
                {
                    deviceName = string.Empty;
                    return -1;
                }

                ret = networkInfo.ReadDevice((byte)port, IOL_DEVICE_PRODUCTNAME, (byte)0, out byte[] value);
                if (ret != (int)NetworkInfo.Result.RESULT_OK)
                {
                    return ret;
                }

                if (value == null)
                {
                    return -1;
                }

                if (value[0] == 0) //↓書かれていないデータはnull 文字 '\0'が保持されている
                {
                    deviceName = string.Empty;
                    return ret;
                }
                else
                {
                    deviceName = System.Text.Encoding.ASCII.GetString(value).TrimEnd('\0'); //'\0'の除去を行う
                }
            }
            catch (Exception e)
            {
                logger.Error("GetConnectedDeviceName() exception: " + e.ToString());
                return -1;
            }

            return 0;
        }
        /// <summary>
        /// デバイスのデバイス名を取得する
        /// </summary>
        /// <param name="port">デバイスポート番号</param>
        /// <returns>デバイス名文字列</returns>
        public string GetDeviceName(int port)
        {
            if (CheckPortRange(port) == false) return string.Empty;
            if (Devices[port] == null) return string.Empty;
            if (Devices[port].IODDInfo == null) return string.Empty;

            return Devices[port].IODDInfo.DeviceIdentity.DeviceName;
        }

        /// <summary>
        /// デバイスの現在設定値を取得する
        /// </summary>
        /// <param name="port">デバイスポート番号</param>
        /// <param name="progress">デバイスパラメータ更新状況の進捗</param>
        /// <returns>0・・・成功</returns>
        /// <returns>-1・・・失敗（パラメータ指定エラー）</returns>
        public int LoadActualDeviceParameters(int port, Action<Double> progress = null)
        {
            // Delegates to GetDeviceParameters, which returns 0 without reading anything when the
            // device cannot be accessed.
            return GetDeviceParameters(port, progress);
        }

        /// <summary>
        /// 実機のデバイスパラメータを
        /// プロジェクトのデバイスパラメータに設定する
        /// </summary>
        /// <param name="port">デバイスポート番号</param>
        /// <returns>0・・・成功</returns>
        /// <returns>-1・・・失敗（パラメータ指定エラー）</returns>
        public int UpdateProjectDeviceParameters(int port)
        {
            // Copies device values into project values for enabled params that are not wo. != on
            // object compares references, so separately boxed equal numbers still get copied, with
            // the same result. The enabled flag is copied for every param, wo included.
            if (CheckPortRange(port) == false) return -1;
            if (Devices[port] == null) return -1;

            List<IOL_Parameter> paramList = Devices[port].parameterInfoList;

            if (paramList == null || paramList.Count == 0) return -1;

            foreach (var param in paramList)
            {
                if (param.ProjectValue != param.DeviceValue &&
                param.ParameterInfo.AccessRights != "wo" &&
                param.ParameterInfo.IsDeviceParameterEnabled)
                {
                    param.ProjectValue = param.DeviceValue;
                }
                param.ParameterInfo.IsProjectParameterEnabled = param.ParameterInfo.IsDeviceParameterEnabled;

            }

            return 0;
        }

        public int UpdateActualDeviceParameters(int port, Action<Double> progress = null)
        {
            // For each param: write, which skips unchanged, disabled or non-rw params, then read
            // back. Write results 0 to 4 let the loop continue; results below 0 or 5 and above
            // stop it. A failed read-back also stops it. After a clean write the read-back device
            // value becomes the project value.
            if (CheckPortRange(port) == false) return -1;
            if (Devices[port] == null) return -1;

            List<IOL_Parameter> paramList = Devices[port].parameterInfoList;
            int result = 0;
            int result2 = 0;

            if (paramList == null || paramList.Count == 0) return -1;

            double mycomport = port;
            // Progress starts at the port number, and each param adds 1/n, where n is the count of
            // non-wo params. Port 2 with four such params reports 2.25, 2.5 and so on. With n=0
            // the step is positive infinity, not an exception.
            double mystep = 1.0 / (paramList.Count(param => param.ParameterInfo.AccessRights != "wo"));

            foreach (var param in paramList)
            {
                result = WriteDeviceParameter(port, param);
                if (result <= -1 || 5 <= result)
                { return result; }
                result2 = GetDeviceParameter(port, param);
                if(result2!=0)
                {
                    return result2;
                }

                if (result == 0 && param.ParameterInfo.AccessRights != "wo")
                {
                    param.ProjectValue = param.DeviceValue;
                }

                mycomport = mycomport + mystep;
                if (progress != null) progress.Invoke(mycomport);
            }

            // Rebuilds the condition-based parameter info from the updated state once the loop has
            // finished.
            Devices[port].IODDInfo.CreateParameterInfoForCondition();

            return 0;
        }

        /// <summary>
        /// デバイスを種別情報を設定し、デバイスパラメータの初期化を行う
        /// </summary>
        /// <param name="port">デバイスポート番号</param>
        /// <param name="vendorId">ベンダーID</param>
        /// <param name="deviceId">デバイスID</param>
        /// <returns>0・・・成功</returns>
        /// <returns>-1・・・失敗（パラメータ指定エラー）</returns>
        public int SetDevice(int port, int vendorId, int deviceId)
        {
            // Steps in order: load the IODD and fill its variables, including reads from the
            // device inside AssignIoddDataToDevice; build the parameter list; reset project values
            // to IODD defaults for every non-wo param that has one. Earlier project values of
            // those params are therefore replaced.
            if (CheckPortRange(port) == false) return -1;
            if (Devices[port] == null) return -1;
            if (IODDManager == null) return -1;

            // Dropping the old IODD first means a failed assignment leaves the port with no IODD
            // data at all.
            if (Devices[port].IODDInfo != null)
            {
                Devices[port].IODDInfo = null;
            }

            if (AssignIoddDataToDevice(port, vendorId, deviceId) != 0)
            {
                logger.Error("AssignIoddDataToDevice() failed for port " + port.ToString());
                return -1;
            }

            if (Devices[port].GetParameterList() == false)
            {
                logger.Error("GetParameterList() failed for port " + port.ToString());
                return -1;
            }

            if (InitializeDeviceParameterProjectValues(port) != 0)
            {
                logger.Error("InitializeDeviceParameterProjectValues() failed for port " + port.ToString());
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// ポートのパラメータ設定を他のポートにコピーする
        /// </summary>
        /// <param name="srcPort">コピー元のポート番号</param>
        /// <param name="destPort">コピー先のポート番号配列</param>
        /// <param name="connectingStatus">通信オン/オフ 0:オフ 非0:オン</param>
        public int CopyPortSettings(int srcPort, int[] destPort, bool connectingStatus)
        {
            // Step 1.srcPortのパラメータを取得する
            if (CheckPortRange(srcPort) == false || PortParams[srcPort] == null || PortParams[srcPort].Count == 0)
            {
                // The source must be a valid port with a non-empty parameter set. Every
                // destination is checked the same way, and naming the source as a destination is
                // refused, before anything is copied.
                logger.Error($"CopyPortSettings: Invalid srcPort {srcPort}");
                return -1;
            }
            // Step 2. destPortが有効な値であるか検査する
            foreach (var port in destPort)
            {
                if (CheckPortRange(port) == false || PortParams[port] == null || PortParams[port].Count == 0 || port == srcPort)
                {
                    logger.Error($"CopyPortSettings: Invalid destPort {port}");
                    return -1;
                }
            }
            // Step 3. 接続中なら、srcPortに未反映のパラメータがないかチェックする
            if (connectingStatus)
            {
                // When connected, a source with any RW param whose project value differs from its
                // actual value returns -2, so only values already on the hardware are copied.
                if (PortParams[srcPort].Any(p => !object.Equals(p.Value.ProjectValue, p.Value.ActualValue) && p.Value.AccessRights == "RW"))
                {
                    return -2;
                }
            }
            // Step 4. ポートパラメータをコピーする
            int num = destPort.Length;
            // Params are matched by index and subindex among the destination's RW entries, so
            // read-only rows are skipped. When connected, each copied value is written at once. On
            // failure that param's old project value is restored and the error returned, while
            // earlier params and ports keep their new values.
            int currentStep = 0;
            var srcParams = PortParams[srcPort];
            foreach (var port in destPort)
            {
                var destParams = PortParams[port];
                foreach (var kp in srcParams)
                {
                    var srcParam = kp.Value;
                    var destParam = destParams.FirstOrDefault(p => p.Value.Index == srcParam.Index &&
                    p.Value.Subindex == srcParam.Subindex &&
                    p.Value.AccessRights == "RW").Value;
                    if (destParam != null)
                    {
                        var tmp = destParam.ProjectValue;
                        destParam.ProjectValue = srcParam.ProjectValue;
                        if (connectingStatus)
                        {
                            int ret = WritePortParameter(port, destParam);
                            if (ret != 0)
                            {
                                destParam.ProjectValue = tmp;
                                logger.Error($"CopyPortSettings: UpdateActualPortParameters failed destPort {port} destPram {destParam} ");
                                return ret;
                            }
                        }
                    }
                }
                // Reported after each destination as the number completed and the total.
                CopyProgressChanged?.Invoke(currentStep + 1, num);
                currentStep++;
            }
            return 0;
        }

        /// <summary>
        /// デバイスパラメータ設定を他のポートにコピーする
        /// </summary>
        /// <param name="srcPort">コピー元のポート番号</param>
        /// <param name="destPorts">コピー先のポート番号配列</param>
        /// <param name="connectingStatus">通信オン/オフ 0:オフ 非0:オン</param>
        public int CopyDeviceSettings(int srcPort, int[] destPorts, bool connectingStatus)
        {
            // Step 1.　srcPortのパラメータを取得する
            if (CheckPortRange(srcPort) == false || Devices[srcPort] == null)
            {
                logger.Error($"CopyDeviceSettings: Invalid srcPort {srcPort}");
                return -1;
            }

            // Device params use lower-case rw, unlike the upper-case RW of master and port params.
            // When connected, -2 is returned if any rw source param has a project value that
            // object.Equals finds unequal to its device value.
            var srcParams = Devices[srcPort].parameterInfoList;
            if (srcParams == null || srcParams.Count == 0)
            {
                logger.Error($"CopyDeviceSettings: srcPort {srcPort} parameterInfoList is null");
                return -1;
            }

            // Step 2. 接続中なら、srcPortに未反映のパラメータがないかチェックする
            if (connectingStatus)
            {
                if (srcParams.Any(p => !object.Equals(p.ProjectValue, p.DeviceValue) && p.ParameterInfo.AccessRights == "rw"))
                {
                    return -2;
                }
            }

            // Each destination must be a valid port other than the source, holding IODD data, with
            // the same vendor and device IDs as the source. A connected destination that
            // CanAccessDevice refuses is skipped with no progress event and no error.
            int num = destPorts.Length;
            int currentDestPort = 0;
            foreach (var destPort in destPorts)
            {
                // Step 2-1. destPortが有効な値であるか検査する
                if (CheckPortRange(destPort) == false || Devices[destPort] == null || destPort == srcPort)
                {
                    logger.Error($"CopyDeviceSettings: Invalid destPort {destPort}");
                    return -1;
                }

                // Step 2-2. destPortのデバイスがsrcPortのデバイスと適合の場合のみコピー
                if (Devices[destPort].IODDInfo == null
                    || Devices[srcPort].IODDInfo == null
                    || Devices[destPort].DeviceId != Devices[srcPort].DeviceId
                    || Devices[destPort].VendorId != Devices[srcPort].VendorId)
                {
                    logger.Error($"CopyDeviceSettings: VendorId/DeviceId mismatch src:{srcPort} dest:{destPort}");
                    return -1;
                }


                if (!connectingStatus || this.CanAccessDevice(destPort))
                {
                    // Step 2-3. destPortのデバイスのパラメータを走査する
                    var destParams = Devices[destPort].parameterInfoList;
                    if (destParams == null || destParams.Count == 0)
                    {
                        logger.Error($"CopyDeviceSettings: destPort {destPort} parameterInfoList is null");
                        return -1;
                    }

                    foreach (var srcParam in srcParams)
                    {
                        var destParam = destParams.FirstOrDefault(p => p.ParameterInfo.Index == srcParam.ParameterInfo.Index &&
                        p.ParameterInfo.Subindex == srcParam.ParameterInfo.Subindex && p.ParameterInfo.AccessRights == "rw");
                        if (destParam != null)
                        {
                            // The project value and the enabled flag are copied together, and both
                            // are restored if the write fails. After a good write the device-side
                            // enabled flag follows the source's project flag.
                            var prevdestPrjValue = destParam.ProjectValue;
                            var prevdestParamEnableStatus = destParam.ParameterInfo.IsProjectParameterEnabled;
                            destParam.ProjectValue = srcParam.ProjectValue;
                            destParam.ParameterInfo.IsProjectParameterEnabled = srcParam.ParameterInfo.IsProjectParameterEnabled;
                            if (connectingStatus)
                            {
                                int ret = WriteDeviceParameter(destPort, destParam);
                                if (ret != 0)
                                {
                                    destParam.ProjectValue = prevdestPrjValue;
                                    destParam.ParameterInfo.IsProjectParameterEnabled = prevdestParamEnableStatus;
                                    logger.Error($"CopyDeviceSettings: UpdateActualDeviceParameters failed destPort {destPort} destParam {destParams}");
                                    return ret;
                                }
                                destParam.ParameterInfo.IsDeviceParameterEnabled = srcParam.ParameterInfo.IsProjectParameterEnabled;
                            }

                        }
                    }
                    CopyProgressChanged?.Invoke(currentDestPort + 1, num);
                    currentDestPort++;
                }

            }

            return 0;
        }

        /// <summary>
        /// ポートの入力データ又はセンサーデータを取得する
        /// データの取得タイミングは本メソッドの呼び出し契機(ポーリング)
        /// </summary>
        /// <param name="port">ポート番号</param>
        /// <returns>入力データ又はセンサーデータ</returns>
        public DataBuffer GetCurrentData(int port)
        {
            // Polls the port at this moment. Raw bytes from GetProcessDataIn are unpacked by the
            // device for its current device type, deep-copied into the port's shared buffer, and
            // stamped with the Unix time in milliseconds. Any failure returns null and leaves the
            // buffer's previous contents.
            if (CheckPortRange(port) == false)
            {
                return null;
            }

            var processInData = GetProcessDataIn(port);

            if (processInData == null)
            {
                return null;
            }

            List<ProcessData> processDataList =
            Devices[port].UnpackProcessDataIn(processInData, (uint)GetDeviceType(port));

            if (processDataList == null)
            {
                return null;
            }

            CurrentData[port].ProcessDataIn.Clear();
            foreach (var processData in processDataList)
            {
                CurrentData[port].ProcessDataIn.Add(ProcessData.DeepCopy(processData));
            }
            CurrentData[port].DataAcquisitionTime = DateTimeOffset.Now.ToUnixTimeMilliseconds();
            return CurrentData[port];
        }

        /// <summary>
        /// ポートの入力データ又はセンサーデータを取得する
        /// データの取得タイミングは本メソッドの呼び出し契機(ポーリング)
        /// </summary>
        /// <param name="port">ポート番号</param>   
        /// <returns>入力データ又はセンサーデータのバイト配列</returns>
        public byte[] GetProcessDataIn(int port)
        {
            // The kept length depends on the device type: the device's in-length for IO-Link, 10
            // bytes for encoder types, 4 for frequency types and 1 for SIO. Only that many leading
            // bytes of the response are returned. A shorter response throws in BlockCopy and gives
            // null.
            int size = 0;

            try
            {
                if (CheckPortRange(port) == false || Devices[port] == null)
                {
                    return null;
                }

                if (GetDeviceType(port) == DeviceType.IO_Link_Device)
                {
                    size = Devices[port].ProcessDataInLength;
                    // Refreshes the device's in and out lengths from the diagnostic block, up to
                    // three tries; a failure returns null before any process data is read.
                    if (ExecuteWithRetry(GetProcessDegitalAndStatus, port) == false)
                    {
                        logger.Error("GetVendorIdDeviceId(" + port.ToString() + ") failed.");
                        return null;
                    }
                }
                else if (GetDeviceType(port) == DeviceType.ABZ ||
                        GetDeviceType(port) == DeviceType.AB ||
                        GetDeviceType(port) == DeviceType.SINGLE)
                {
                    size = ENCODER_DATA_SIZE;
                }
                else if (GetDeviceType(port) == DeviceType.FREQ || GetDeviceType(port) == DeviceType.HIFREQ)
                {
                    size = FREQUENCY_DATA_SIZE;
                }
                else if (GetDeviceType(port) == DeviceType.SIO)
                {
                    size = SIO_DATA_SIZE;
                }
                else
                {
                    logger.Error("Invalid device type(port = " + port.ToString() + ").");
                    return null;
                }

                var ret = networkInfo.GetProcessDataIn((byte)port, out var receiveData);
                if (ret != (int)NetworkInfo.Result.RESULT_OK)
                {
                    return null;
                }

                byte[] processDataIn = new byte[size];
                Buffer.BlockCopy(receiveData, 0, processDataIn, 0, size);

                return processDataIn;
            }
            catch (Exception e)
            {
                logger.Error(e.ToString());
                return null;
            }
        }

        /// <summary>
        /// 現在接続されているデバイスのパラメータ情報で
        /// メモリー上のデバイスパラメータ情報を更新する
        /// </summary>
        /// <param name="port">ポート番号</param>
        /// <param name="language">パラメータ情報を読込む言語</param>
        /// <returns>0：成功、-1：失敗</returns>
        public int UpdateDeviceParameterList(int port, string language)
        {
            // Keeps a copy of the list (same parameter objects) and reloads the IODD in the given
            // language, which resets project values through SetDevice. It then rebuilds the list
            // and restores device values, enabled flags and non-null project values from the old
            // entries, matched by index and subindex. Entries that are new to the list keep their
            // defaults.
            if (CheckPortRange(port) == false) return -1;
            if (Devices[port] == null) return -1;
            if (Devices[port].parameterInfoList == null) return -1;

            List<IOL_Parameter> lastParameterInfoList = new List<IOL_Parameter>(Devices[port].parameterInfoList);

            // With forInitialize false, this returns true at once when the language is already
            // loaded, and the rebuild below still runs.
            if (UpdateIODDLanguage(port, language, false) == false)
                return -1;

            int retval = UpdateParameterInfoList(port);
            if (retval != 0) return retval;

            foreach (var newParam in Devices[port].parameterInfoList)
            {
                var prevParam = lastParameterInfoList.FirstOrDefault(p =>
                p.ParameterInfo.Index == newParam.ParameterInfo.Index &&
                p.ParameterInfo.Subindex == newParam.ParameterInfo.Subindex);

                if (prevParam != null)
                {
                    newParam.DeviceValue = prevParam.DeviceValue;
                    newParam.ParameterInfo.IsDeviceParameterEnabled =
                    prevParam.ParameterInfo.IsDeviceParameterEnabled;

                    if (prevParam.ProjectValue != null)
                    {
                        newParam.ProjectValue = prevParam.ProjectValue;
                        newParam.ParameterInfo.IsProjectParameterEnabled =
                        prevParam.ParameterInfo.IsProjectParameterEnabled;
                    }

                }
            }
            return 0;
        }

        /// <summary>
        /// プロジェクトのデバイスパラメータを
        /// 実機のデバイスパラメータから取得する
        /// </summary>
        /// <param name="port">デバイスポート番号</param>
        /// <returns>0・・・成功</returns>
        /// <returns>-1・・・失敗（パラメータ指定エラー）</returns>
        public int GetDeviceParameters(int port, Action<double> progress = null)
        {
            // Fills the IODD variables from the project list and from the device, rebuilds the
            // condition-based info and the parameter list, then copies variable values into the
            // list. An inaccessible device returns 0 with nothing read.
            if (CheckPortRange(port) == false) return -1;
            if (Devices[port] == null) return -1;
            if (CanAccessDevice(port) == false) return 0;

            UpdateVariableDicValue(port, Devices[port].IODDInfo, progress);

            if (Devices[port].IODDInfo.CreateParameterInfoForCondition() == false) return -1;
            if (Devices[port].GetParameterList() == false) return -1;

            SetValueFromVariableToParameterInfo(port);

            return 0;
        }

        public void SetValueFromVariableToParameterInfo(int port)
        {
            // Each list entry takes its values from the first variable with its index. That is the
            // record item with the entry's subindex, or the first array item whatever the
            // subindex, or otherwise the variable's own values. Entries with no matching variable
            // keep their values.
            var vdic = Devices[port].IODDInfo.GetVariableDic();
            foreach (var paramInfo in Devices[port].parameterInfoList)
            {
                var var = vdic.Values.FirstOrDefault(v => v.Index == paramInfo.ParameterInfo.Index);
                if (var != null)
                {
                    if (var.Datatype.Type == "RecordT")
                    {
                        var recorItem = var.Datatype.RecordItem.FirstOrDefault(ri => ri.Subindex == paramInfo.ParameterInfo.Subindex);
                        if (recorItem != null)
                        {
                            paramInfo.ProjectValue = recorItem.projectValue;
                            paramInfo.DeviceValue = recorItem.deviceValue;
                        }
                    }
                    else if (var.Datatype.Type == "ArrayT")
                    {
                        var arrayItem = var.Datatype.ArrayItem[0];
                        if (arrayItem != null)
                        {
                            paramInfo.ProjectValue = arrayItem.projectValue;
                            paramInfo.DeviceValue = arrayItem.deviceValue;
                        }
                    }
                    else
                    {
                        paramInfo.ProjectValue = var.Datatype.projectValue;
                        paramInfo.DeviceValue = var.Datatype.deviceValue;
                    }
                }
            }
        }


        /// <summary>
        /// IO-Linkデバイスから1つのパラメータ情報を更新する
        /// </summary>
        /// <param name="port">デバイスポート番号</param>
        /// <param name="param">パラメータ情報</param>
        /// <returns>0・・・成功</returns>
        /// <returns>-1・・・失敗</returns>
        /// <returns>4・・・リトライオーバー</returns>
        /// <returns>その他・・・通信エラー</returns>
        public int GetDeviceParameter(int port, IOL_Parameter param)
        {
            // Skips wo params. With subindex access the item is read at its own subindex and
            // decoded, and a null decode is retried. Without it the whole index is read at
            // subindex 0 and the bit field is cut out by offset and length. There a null result
            // returns -1 at once, while a response too short to reach the offset is retried. Three
            // attempts without a value return 4.
            if (CheckPortRange(port) == false || param == null || Devices[port] == null) return -1;
            // An inaccessible device returns 0 with no read, so a caller cannot tell a skipped
            // read from a good one by the result alone.
            if (CanAccessDevice(port) == false) return 0;

            int ret = (int)NetworkInfo.Result.RESULT_OK;

            //ライトオンリー以外
            if (param.ParameterInfo.AccessRights != "wo")
            {

                //1.Subindex対応確認
                int Subindex = 0;
                if (param.ParameterInfo.SubIndexAccessSupported)
                {
                    Subindex = param.ParameterInfo.Subindex;
                }

                //2.パラメータの読み取り
                int i = 0;
                for (; i < RETRY_COUNT; i++)
                {
                    ret = networkInfo.ReadDevice((byte)port, (short)param.ParameterInfo.Index, (byte)Subindex, out byte[] receiveData);
                    if (ret != (int)NetworkInfo.Result.RESULT_OK)
                    {
                        return ret;
                    }

                    //Subindex対応確認
                    if (param.ParameterInfo.SubIndexAccessSupported)
                    {
                        param.DeviceValue = GetDeviceValueByResponse(param.ParameterInfo.Datatype, param.ParameterInfo.BitLength, receiveData);
                        if (param.DeviceValue != null)
                        {
                            break;
                        }
                    }
                    else if (receiveData.Length * 8 - param.ParameterInfo.BitOffset > 0)
                    {
                        param.DeviceValue = ExtractValueFromBytes(param.ParameterInfo.Datatype, param.ParameterInfo.BitOffset, param.ParameterInfo.BitLength, receiveData);
                        if (param.DeviceValue != null)
                        {
                            break;
                        }
                        return -1;
                    }
                }
                //リトライオーバー
                if (i == RETRY_COUNT)
                {
                    logger.Error("GetDeviceParameter() failed for port " + port.ToString() + ", index " + param.ParameterInfo.Index.ToString());
                    return 4;
                }
            }

            return 0;
        }

        /// <summary>
        /// ベンダーIDとデバイスIDがポートに接続したデバイスと適合しているか確認する
        /// </summary>
        /// <param name="port">ポートの番号</param>
        /// <param name="vendorID">ベンダーID</param>
        /// <param name="deviceID">デバイスID</param>
        /// <returns>true・・・適合、false・・・不適合</returns>
        public bool IsDeviceMatching(int port, int vendorID, int deviceID)
        {
            // Compares against a live identity read. A failed read or a bad port counts as not
            // matching.
            bool ret = false;

            if (CheckPortRange(port) && GetVendorIdDeviceId(port, out var id1, out var id2))
            {
                if (id1 == vendorID && id2 == deviceID)
                {
                    ret = true;
                }
            }

            return ret;

        }

        /// <summary>
        /// ポートのデバイス種別取得
        /// </summary>
        /// <param name="port">ポートの番号</param>
        /// <returns>DeviceTypeの値</returns>
        /// <returns>-1: パラメータエラー</returns>
        public int GetPortIOSetting(int port)
        {
            // Returns the DeviceType number, 0 to 8, not the raw M10 value.
            if (CheckPortRange(port) == false) return -1;
            if (Devices[port] == null) return -1;

            return (int)GetDeviceType(port);
        }

        /// <summary>
        /// ポートのデバイス情報を、プロジェクト情報から取得して設定する
        /// </summary>
        /// <param name="port">ポートの番号</param>
        /// <returns>0: 成功</returns>
        /// <returns>-1: パラメータエラー</returns>
        public int SetPortIOSettingFromProject(int port)
        {
            // Needs a loaded project. For IO-Link modes with a stored vendor ID, the IODD is built
            // for process data only, with no device reads. The parameter list is then taken from
            // the project and sorted by index, then subindex. Other modes change nothing.
            if (CheckPortRange(port) == false) return -1;
            if (Devices[port] == null) return -1;
            if (projectInfo==null || projectInfo.DevicesInfo[port] == null) return -1;

            var deviceType = GetDeviceType(port);
            if(DeviceType.IO_Link_Device == deviceType || DeviceType.IO_Link_Device_None == deviceType)
            {
                if (projectInfo.DevicesInfo[port].VendorId != 0)
                {
                    if (AssignIoddDataToDeviceOffline(port, projectInfo.DevicesInfo[port].VendorId, projectInfo.DevicesInfo[port].DeviceId) != (int)NetworkInfo.Result.RESULT_OK)
                    {
                        logger.Error("AssignIoddDataToDeviceOffline() failed for port " + port.ToString());
                        return -1;
                    }
                }
                Devices[port].parameterInfoList = projectInfo.DevicesInfo[port].parameterInfoList;
                // Replacing the project's list with a sorted copy means later edits to this port's
                // list do not reach projectInfo until SaveProjectSettingsToFile refreshes the
                // snapshot.
                Devices[port].parameterInfoList = Devices[port].parameterInfoList.OrderBy(p => p.ParameterInfo.Index).ThenBy(p => p.ParameterInfo.Subindex).ToList();
                
            }
            return 0;
        }

        /// <summary>
        /// ポートのデバイスNoneにする
        /// </summary>
        /// <param name="port">ポートの番号</param>
        /// <returns>0: 成功</returns>
        /// <returns>-1: パラメータエラー</returns>
        public int SetDeviceNone(int port)
        {
            if (CheckPortRange(port) == false) return -1;
            if (Devices[port] == null) return -1;
            if (Devices[port].parameterInfoList == null) return -1;

            // Puts the port into the no-device state: zero IDs, no IODD, empty parameter and
            // process-data collections, a new empty condition and current condition 0. Existing
            // collection objects are cleared rather than replaced, so anyone holding them sees
            // them empty.
            Devices[port].VendorId = 0;
            Devices[port].DeviceId = 0;
            Devices[port].IODDInfo = null;

            if(Devices[port].parameterInfoList == null)
            {
                Devices[port].parameterInfoList = new List<IOL_Parameter>();
            }
            else
            {
                Devices[port].parameterInfoList.Clear();
            }


            if(Devices[port].pdInDict == null)
            {
                Devices[port].pdInDict = new Dictionary<string, List<ProcessData>>();
            }
            else
            {
                Devices[port].pdInDict.Clear();
            }

            if(Devices[port].pdOutDict == null)
            {
                Devices[port].pdOutDict = new Dictionary<string, List<ProcessData>>();
            }
            else
            {
                Devices[port].pdOutDict.Clear();
            }

            Devices[port].PdCondition = new Condition();
            Devices[port].CurrentCondition = "0";

            if(Devices[port].pdInList == null)
            {
                Devices[port].pdInList = new List<ProcessData>();
            }
            else
            {
                Devices[port].pdInList.Clear();
            }

            if (Devices[port].pdOutList == null)
            {
                Devices[port].pdOutList = new List<ProcessData>();
            }
            else
            {
                Devices[port].pdOutList.Clear();
            }


            return 0;
        }

        /// <summary>
        /// ポートのIO種別を取得して、デバイスとIODDを設定する
        /// </summary>
        /// <param name="port">ポートの番号</param>
        /// <param name="readIOInfo">リモートIO情報読み取り 有無</param>
        /// <param name="readDeviceSetting">リモートデバイス設定情報読み取り 有無</param>
        /// <returns>0: 成功</returns>
        /// <returns>-1: パラメータエラー・取得エラー</returns>
        /// <returns>その他: 通信エラー</returns>
        public int SetPortIOSetting(int port, bool readIOInfo, bool readDeviceSetting)
        {
            // With readIOInfo the I/O mode and pulse setting are read from the master and stored
            // as project values, as uint; otherwise the stored project mode is used. In IO-Link
            // mode the device is looked up and its IODD built. Other modes except None drop the
            // IODD, and mode None leaves it as it is.
            if (CheckPortRange(port) == false) return -1;
            if (Devices[port] == null) return -1;

            int retval = 0;
            int portIOSetting = 0;

            var params_ = PortParams[port];
            if (readIOInfo)
            {
                retval = GetPortIOFunction(port, out portIOSetting);
                if (retval != 0)
                {
                    return retval;
                }

                params_[paramKey_IOSetting].ProjectValue = (uint)portIOSetting;

                retval = GetPortPulseSetting(port, out int pulseSeting);
                if (retval != 0)
                {
                    return retval;
                }

                params_[paramkey_PulseInput].ProjectValue = (uint)pulseSeting;

            }else
            {
                portIOSetting = (int)(uint)params_[paramKey_IOSetting].ProjectValue;
            }

            // With readIOInfo the live IDs replace the stored ones, and any non-zero pair counts
            // as present. Without it, the device counts as present only when the live IDs equal
            // the stored ones. For example, stored 5 and 9 with live 5 and 9 gives present, while
            // live 0 and 0 gives absent.
            if (portIOSetting == (int)IOFunction.IO_Link_Device)
            {
                if (GetVendorIdDeviceId(port, out var vendorId, out var deviceId))
                {
                    Devices[port].DeviceExist = false;
                    if (readIOInfo == false)
                    {
                        if (vendorId != 0 && deviceId != 0 && Devices[port].VendorId == vendorId && Devices[port].DeviceId == deviceId)
                        {
                            Devices[port].DeviceExist = true;
                        }
                    }
                    else
                    {
                        Devices[port].VendorId = vendorId;
                        Devices[port].DeviceId = deviceId;

                        if (vendorId != 0 && deviceId != 0)
                        {
                            Devices[port].DeviceExist = true;
                        }
                    }
                }
                else
                {
                    logger.Error("GetVendorIdDeviceId(" + port.ToString() + ") failed.");
                    return -1;
                }

                // For a present device the in and out process-data lengths are refreshed, with up
                // to three tries, before the IODD is built.
                if (Devices[port].DeviceExist)
                {
                    if (ExecuteWithRetry(GetProcessDegitalAndStatus, port) == false)
                    {
                        logger.Error("GetProcessDegitalAndStatus(" + port.ToString() + ") failed.");
                        return -1;
                    }
                }
                // The key uses the stored IDs. With readIOInfo false and a different device
                // plugged in, the project device's IODD is still the one loaded.
                string ioddkey = Devices[port].VendorId.ToString() + "_" + Devices[port].DeviceId.ToString();

                var iodd = IODDManager.GetIODDInfo(ioddkey);
                if (iodd == null)
                {
                    logger.Error("GetIODDInfo(" + ioddkey + ") failed.");
                    return -1;
                }

                if (readDeviceSetting)
                {
                    // リモートから読み込んだ場合
                    CreateIoddInfoForDevices(port, iodd);
                }
                else
                {
                    // プロジェクトファイルから読み込んだ場合
                    CreateIoddInfoForProcessData(port, iodd);
                }

                // The IODD is attached only after it has been built, so a port never holds a
                // half-built IODD from this path.
                Devices[port].IODDInfo = iodd;
            }
            else if (portIOSetting != (int)(IOFunction.None))
            {
                Devices[port].IODDInfo = null;
            }

            return 0;
        }

        /// <summary>
        /// プロジェクトのデバイス情報ファイルを出力する
        /// </summary>
        /// <param name="projectFilePath">プロジェクトのデバイス情報ファイル名</param>
        /// <returns>true・・・成功、false・・・失敗（パス指定エラー）</returns>
        public bool SaveProjectSettingsToFile(string projectFilePath)
        {
            // Refreshes the snapshot from live state before writing: the Devices array itself, and
            // new dictionary wrappers around the same master and port parameter objects. The file
            // is overwritten as UTF-8, and any failure returns false.
            if (string.IsNullOrEmpty(projectFilePath))
            {
                logger.Error("Invalid project file path.");
                return false;
            }

            try
            {
                projectInfo.MasterProductName = ProductName;
                projectInfo.DevicesInfo = Devices;
                projectInfo.MasterParam = new SerializableDictionary<string, MasterParameterInfo>(MasterParams);
                projectInfo.MasterPortParam = new SerializableDictionary<string, MasterParameterInfo>[PortParams.Length];
                for (int i = 0; i < PortParams.Length; i++)
                {
                    projectInfo.MasterPortParam[i] = new SerializableDictionary<string, MasterParameterInfo>(PortParams[i]);
                }

                var serializer = new XmlSerializer(typeof(ProjectInfo));
                using (var sw = new StreamWriter(projectFilePath, false, Encoding.UTF8))
                {
                    serializer.Serialize(sw, projectInfo);
                }
            }
            catch (Exception ex)
            {
                logger.Error("Failed to serialize project file. " + ex.ToString());
                return false;
            }

            return true;
        }

        /// <summary>
        /// プロジェクトのデバイス情報ファイルを読み込む
        /// </summary>
        /// <param name="projectFilePath">プロジェクトのデバイス情報ファイル名</param>
        /// <returns>true・・・成功、false・・・失敗（パス指定エラー）</returns>
        public bool LoadProjectSettingsFromFile(string projectFilePath)
        {
            // Parses first and only then replaces Devices, ProductName and the params, so a parse
            // failure leaves live state unchanged. Ports missing from the file get a fresh device.
            // The network info object is not replaced, so a file for another product keeps the
            // current transport.
            if (string.IsNullOrEmpty(projectFilePath))
            {
                logger.Error("Invalid project file path.");
                return false;
            }

            if (System.IO.File.Exists(projectFilePath) == false)
            {
                logger.Error("Project file not found. " + projectFilePath);
                return false;
            }

            try
            {
                var serializer = new XmlSerializer(typeof(ProjectInfo));
                using (var sr = new StreamReader(projectFilePath, Encoding.UTF8))
                {
                    projectInfo = (ProjectInfo)serializer.Deserialize(sr);
                }
            }
            catch (Exception ex)
            {
                logger.Error("Failed to deserialize project file. " + ex.ToString());
                return false;
            }

            if (projectInfo == null)
            {
                logger.Error("Failed to deserialize project file. " + projectFilePath);
                return false;
            }

            try
            {
                for (int i = 0; i < IOL_DEVICE_MAX; i++)
                {
                    if (projectInfo.DevicesInfo != null && i < projectInfo.DevicesInfo.Length)
                    {
                        // Device objects from the file are used directly, so projectInfo and
                        // Devices share them from here on.
                        Devices[i] = projectInfo.DevicesInfo[i];
                    }
                    else
                    {
                        Devices[i] = new IOL_Device();
                    }
                }

                this.ProductName = projectInfo.MasterProductName;
                // A missing section becomes an empty dictionary rather than keeping the previous
                // parameters.
                this.MasterParams = projectInfo.MasterParam?.ToDictionary() ?? new Dictionary<string, MasterParameterInfo>();
                this.PortParams = new Dictionary<string, MasterParameterInfo>[projectInfo.MasterPortParam.Length];
                for (int i = 0; i < projectInfo.MasterPortParam.Length; i++)
                {
                    this.PortParams[i] = projectInfo.MasterPortParam[i]?.ToDictionary() ?? new Dictionary<string, MasterParameterInfo>();
                }
            }
            catch (Exception ex)
            {
                logger.Error("Failed to apply project settings. " + ex.ToString());
                return false;
            }

            return true;
        }
        /// <summary>
        /// デバイスのProcessDataをフェッチする
        /// 使用する契機はネットワーク通信で取得する前に実施すること
        /// </summary>
        public async Task FetchProcessDataIn(int port)
        {
            // Contains no await, so it runs to completion on the calling thread before the
            // returned task completes. Handlers get the current list or null. Exceptions,
            // including ones thrown by handlers, are swallowed.
            try
            {
                var cur = GetCurrentData(port);
                if (cur == null)
                {
                    OnProcessDataInChanged(null);
                    return;
                }

                OnProcessDataInChanged(cur.ProcessDataIn);
            }
            catch (Exception)
            {
                return;
            }
        }

        protected virtual void OnProcessDataInChanged(List<ProcessData> pdIn)
        {
            ProcessDataInChanged?.Invoke(this, pdIn);
        }

        /// <summary>
        /// ポートのデバイスがプロジェクトとIOLマスタの状態比較する
        /// </summary>
        /// <param name="port">ポート番号</param>
        /// <returns> 0 : 同一
        ///           1 : 異なる
        ///          -1 : PortNoの範囲外 または 取得失敗</returns>
        public int ComparePortDevices(int port)
        {
            // Compares the live I/O mode and pulse setting with the project values and returns 1
            // at the first difference. For IO-Link projects it also compares the live IDs with the
            // stored ones. Any read or lookup failure returns -1.
            if (CheckPortRange(port) == false) return -1;
            if (Devices[port] == null) return -1;

            int retval = GetPortIOFunction(port, out var portIOSetting);
            if (retval != 0)
            {
                return -1;
            }

            if (PortParams[port].TryGetValue(paramKey_IOSetting, out MasterParameterInfo projectParamInfo) == false)
            {
                return -1;
            }

            // The project value must be boxed as uint for this cast; projectParamInfo is never
            // null after a successful TryGetValue on these dictionaries unless a null was stored.
            if (projectParamInfo == null || (int)(uint)projectParamInfo.ProjectValue != portIOSetting)
            {
                return 1;
            }

            retval = GetPortPulseSetting(port, out var pulseSetting);
            if (retval != 0)
            {
                return -1;
            }

            if (PortParams[port].TryGetValue(paramkey_PulseInput, out projectParamInfo) == false)
            {
                return -1;
            }

            if (projectParamInfo == null || (int)(uint)projectParamInfo.ProjectValue != pulseSetting)
            {
                return 1;
            }


            if (GetDeviceType(port) == DeviceType.IO_Link_Device)
            {
                // IO-Linkモードの場合は、VendorIDとDeviceIDも比較する 
                if (GetVendorIdDeviceId(port, out var vendorId, out var deviceId) == false)
                {
                    logger.Error("GetVendorIdDeviceId(" + port.ToString() + ") failed.");
                    return -1;
                }

                if (Devices[port].VendorId != vendorId || Devices[port].DeviceId != deviceId)
                {
                    return 1;
                }
            }

            return 0;
        }

        /// <summary>
        /// ポートのプロジェクトデバイスを実機状態に上書きする
        /// </summary>
        /// <param name="port">ポート番号</param>
        /// <returns>true:成功, false:失敗</returns> 
        public bool OverwriteDeviceToProject(int port)
        {
            // Steps in order: read the mode and device from the master and rebuild the IODD; then,
            // for IO-Link, refresh the parameter list in English, read device values, and copy
            // them into project values. The first failure returns false and keeps the steps
            // already done.
            if (SetPortIOSetting(port, true, true) != 0)
            {
                return false;
            }
            if (GetDeviceType(port) == DeviceType.IO_Link_Device)
            {
                // Fetch parameters only when IO-Link
                if (UpdateDeviceParameterList(port, LANGUAGE_ENGLISH) != 0)
                {
                    return false;
                }
                if (GetDeviceParameters(port, null) != 0)
                {
                    return false;
                }
                if (UpdateProjectDeviceParameters(port) != 0)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// IO-Linkデバイスにコマンドを送信する汎用的なメソッド
        /// 書き込み専用のパラメータの場合のみ使用可能
        /// </summary>
        /// <param name="port">ポート番号</param>
        /// <param name="index">送信先のインデックス</param>
        /// <param name="subindex">送信先のサブインデックス</param>
        /// <param name="projectValue">送信するプロジェクト値(Datatypeに対応したobjectで入力)</param>
        /// <returns>0:成功, それ以外:失敗</returns>
        public int SendDeviceCommandFromProjectValue(int port, int index, int subindex, object projectValue)
        {
            // Accepts only wo params on an IO-Link port. The byte length comes from BitLength
            // rounded up to whole bytes: 8 bits gives (8+7)/8 = 1 byte and 12 bits gives 2.
            if (CheckDeviceCommandParameter(port, index, subindex, out IOL_Parameter param) != 0) { return -1; }

            int result = -1;
            if (projectValue == null) return -1;
            // ボタン行は、アクセス可の要件　RWを想定していたRO運用もあったため変更した
            if (param.ParameterInfo.AccessRights != "wo") return -1;
            if (param.ProjectValue == null) return -1;

            var dataByteLength = (param.ParameterInfo.BitLength + 7) / 8;
            byte[] buff;
            // For UIntegerT with 16 bits, 300 becomes bytes 2C 01 on a little-endian host, and 01
            // 2C after the reversal below. 4-byte IntegerT and Float32T values are unboxed
            // directly in CreateWriteValue's helpers, so projectValue must then hold exactly an
            // int or a float.
            switch (param.ParameterInfo.Datatype)
            {
                case "BooleanT":
                    buff = CreateWriteValue("bool", projectValue, 1);
                    break;
                case "IntegerT":
                    buff = CreateWriteValue("int", projectValue, dataByteLength);
                    break;
                case "UIntegerT":
                    buff = CreateWriteValue("uint", projectValue, dataByteLength);
                    break;
                case "Float32T":
                    buff = CreateWriteValue("double", projectValue, dataByteLength);
                    break;
                case "TimeSpanT":
                case "StringT":
                case "OctetStringT":
                case "TimeT":
                    // Text types are sent as the UTF-8 bytes of projectValue; the length argument
                    // is not used for strings.
                    buff = CreateWriteValue("string", projectValue, param.ProjectValue.ToString().Length);
                    break;
                default:
                    buff = null;
                    break;
            }

            if (buff == null || buff.Length == 0)
            {
                return -1;
            }
            // A number is built little-endian on the host and reversed so the device receives the
            // most significant byte first. Text bytes are sent in their own order.
            if (param.ParameterInfo.Datatype is not ("TimeSpanT" or "StringT" or "OctetStringT" or "TimeT"))
            {
                Array.Reverse(buff);
            }

            if ((result = networkInfo.WriteDevice((byte)port, (short)index, (byte)subindex, buff, out var receiveData))
                != (int)NetworkInfo.Result.RESULT_OK)
            {
                logger.Error(
        $"SendDeviceCommandFromButtonValue() failed. networkInfo.WriteDevice() ret = {result}, Port={port}, Index={index}, Subindex={subindex}"
    );
                return result;
            }

            return 0;
        }

        /// <summary>
        /// IO-Linkデバイスにコマンドを送信する汎用的なメソッド
        /// 32bit値のコマンドのみ使用可能
        /// </summary>
        /// <param name="port">ポート番号</param>
        /// <param name="index">送信先のインデックス</param>
        /// <param name="subindex">送信先のサブインデックス</param>
        /// <param name="data">送信する値(32bit値のみ使用可能)</param>
        /// <returns>0:成功, それ以外:失敗</returns>
        public int SendDeviceCommandFromButtonValue(int port, int index, int subindex, int data)
        {
            if (CheckDeviceCommandParameter(port, index, subindex, out IOL_Parameter param) != 0) { return -1; }

            int result = -1;

            // Always sends four bytes, most significant first: BitConverter gives little-endian
            // bytes on the usual hosts and the reversal flips them, so 1 is sent as 00 00 00 01.
            byte[] buff = BitConverter.GetBytes(Convert.ToInt32(data));
            Array.Reverse(buff);

            if ((result = networkInfo.WriteDevice((byte)port, (short)index, (byte)subindex, buff, out var receiveData))
                != (int)NetworkInfo.Result.RESULT_OK)
            {
                logger.Error($"SendDeviceCommandFromButtonValue() failed. Port={port}, Index={index}, Subindex={subindex}, ButtonValue={data}");
                return result;
            }

            return (int)NetworkInfo.Result.RESULT_OK;
        }

        /// <summary>
        /// プロジェクトのデバイスパラメータを指定した言語で読み込む
        /// </summary>
        /// <param name="port">ポート番号</param>
        /// <param name="language">言語</param>
        /// <param name="forInitialize">初期化のための処理かどうか</param>
        /// <returns>ture・・・成功、false・・・失敗</returns>
        public bool UpdateIODDLanguage(int port, string language, bool forInitialize = true)
        {
            // Switches the manager language, refreshes this device's IODD entry, then re-runs
            // SetDevice. SetDevice reads the device and resets project values to defaults, which
            // is why UpdateDeviceParameterList restores them afterwards.
            if (CheckPortRange(port) == false) return false;
            if (CheckLanguageSetting(language) == false) return false;
            if (Devices[port] == null) return false;
            if (Devices[port].IODDInfo == null) return false;

            if (forInitialize == false && Devices[port].IODDInfo != null &&
            Devices[port].IODDInfo.Language == language)
            {
                return true;
            }

            // The manager is shared by all ports, so later IODD loads for any port use this
            // language too.
            IODDManager.Language = language;

            if (IODDManager.RefreshIODD_Dic(Devices[port].VendorId.ToString() + "_" + Devices[port].DeviceId.ToString()) == false)
            {
                return false;
            }

            // デバイスを再設定
            if (SetDevice(port, Devices[port].VendorId, Devices[port].DeviceId) != 0)
            {
                return false;
            }

            return true;
        }
        public int UpdateParameterInfoList(int port)
        {
            if (CheckPortRange(port) == false) return -1;
            if (Devices[port] == null) return -1;
            if (Devices[port].IODDInfo == null) return -1;

            // Rebuilds the condition-based info and the list from the current IODD variables, then
            // copies variable values in. This method itself makes no network call.
            if (Devices[port].IODDInfo.CreateParameterInfoForCondition() == false) return -1;
            if (Devices[port].GetParameterList() == false) return -1;

            SetValueFromVariableToParameterInfo(port);

            return 0;
        }

        /// <summary>
        /// Indexとしてプロセスデータコンディションの値を取得し
        /// プロセスデータコンディションの値を設定する
        /// </summary>
        /// <param name="port">ポート番号</param>
        /// <returns>0:成功</returns>
        /// <returns>1～255: マスタからの結果値</returns>
        /// <returns>-1: 不正な引数、取得したデータがnull、または例外発生</returns>
        public int SetProcessDataCondition(int port)
        {
            if (CheckPortRange(port) == false) return -1;
            if (Devices[port] == null) return -1;

            try
            {
                int Index = -1;
                int Subindex = -1;
                // int.TryParse sets its result to 0 on failure, so text that does not parse reads
                // as index or subindex 0. Only negative numbers reach the early return below.
                int.TryParse(Devices[port].PdCondition.Index, out Index);
                int.TryParse(Devices[port].PdCondition.Subindex, out Subindex);

                if (Index < 0 || Subindex < 0) { return -1; }

                int ret = networkInfo.ReadDevice((byte)port, (short)Index, (byte)Subindex, out byte[] value);
                if (ret != (int)NetworkInfo.Result.RESULT_OK)
                {
                    logger.Error($"GetProcessDataCondition() failed. Index={Index}, Subindex={Subindex}, Port={port}");
                    return ret;
                }

                if (value == null)
                {
                    logger.Error("GetProcessDataCondition() result length is zero.");
                    return -1;
                }

                // The response is reversed so the first received byte becomes the most
                // significant, then cut or padded to four bytes. For example, 00 02 reverses to 02
                // 00, pads to 02 00 00 00 and reads as 2. A longer response keeps only its last
                // four received bytes.
                if (BitConverter.IsLittleEndian)
                {
                    Array.Reverse(value);
                }
                //サイズを4固定にする
                Array.Resize(ref value, 4);

                Devices[port].CurrentCondition = BitConverter.ToInt32(value, 0).ToString();

            }
            // 例外エラー
            catch (Exception e)
            {
                logger.Error("SetProcessDataCondition() exception: " + e.ToString());
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// デバイスパラメータのプロジェクト値を初期化する
        /// </summary>
        /// <param name="port">ポート番号</param>
        /// <returns>0:成功, それ以外:失敗</returns>
        public int InitializeDeviceParameterProjectValues(int port)
        {
            if (CheckPortRange(port) == false) return -1;
            if (Devices[port] == null) return -1;
            if (Devices[port].parameterInfoList == null) return -1;

            // Non-wo params with a default take it as their project value. Others keep their
            // current project value, which may be null.
            foreach (var param in Devices[port].parameterInfoList)
            {
                if (param.ParameterInfo.DefaultValue != null && param.ParameterInfo.AccessRights != "wo")
                {
                    param.ProjectValue = param.ParameterInfo.DefaultValue;
                }
            }

            return 0;
        }
        public bool IsDeviceOnline(int port)
        {
            if(CheckPortRange(port) == false) return false;
            if (Devices[port] == null) return false;

            // Refreshes the lengths from the diagnostic block and then puts the in-length back, so
            // only the out-length change sticks. A failed read or an unaccepted connection status
            // means offline.
            int size = Devices[port].ProcessDataInLength;
            if(GetProcessDegitalAndStatus(port) != 0)
            {
                return false;
            }
            Devices[port].ProcessDataInLength = size;

            return true;
        }
        private void Init()
        {
            // Rebuilds all state from scratch: devices, a new IODD manager, data buffers, both
            // parameter sets from the tables, and a fresh project snapshot. The communication type
            // is read from networkInfo at this point, so callers set it first.
            Serial = string.Empty;
            DeviceStatus = string.Empty;

            Devices = new IOL_Device[IOL_DEVICE_MAX];
            for (int i = 0; i < IOL_DEVICE_MAX; i++)
            {
                Devices[i] = new IOL_Device();
            }

            IODDManager = new IODD_Manager();

            CurrentData = new DataBuffer[IOL_DEVICE_MAX];
            for (int i = 0; i < IOL_DEVICE_MAX; i++)
            {
                CurrentData[i] = new DataBuffer();
            }

            MasterParams = new Dictionary<string, MasterParameterInfo>();
            PortParams = new Dictionary<string, MasterParameterInfo>[IOL_DEVICE_MAX];
            for (int i = 0; i < IOL_DEVICE_MAX; i++)
            {
                PortParams[i] = new Dictionary<string, MasterParameterInfo>();
            }

            InitializeMasterParams();
            InitializePortParams();

            this.projectInfo = new ProjectInfo();
            // The snapshot wraps the same parameter objects and device instances, so it reflects
            // later edits until a load replaces it.
            projectInfo.MasterParam = new SerializableDictionary<string, MasterParameterInfo>(MasterParams);
            for (int i = 0; i < IOL_DEVICE_MAX; i++)
            {
                projectInfo.DevicesInfo[i] = Devices[i];
                projectInfo.MasterPortParam[i] = new SerializableDictionary<string, MasterParameterInfo>(PortParams[i]);
            }

            // NLog configuration is loaded from a relative path, which resolves against the
            // process's current working directory, not the assembly folder.
            NLog.LogManager.Setup().LoadConfigurationFromFile(@".\NLog.config",true);
        }

        private void InitializeMasterParams()
        {
            // A row is loaded when its mask contains every bit of the current type, so a row
            // marked for both passes for either. For example, M2_MLP has only the UR bit, so an
            // SLMP master loads M2_CLI in its place.
            int masterType;
            if (this.networkInfo is NetworkInfo.SLMP.NetworkInfo)
            {
                masterType = (byte)CommunicationType.SLMP;
            }
            else
            {
                masterType = (byte)CommunicationType.UR;
            }

            MasterParams.Clear();
            for (int i = 0; i < masterParam.GetLength(0); i++)
            {

                if ((Convert.ToByte(masterParam[i, 21]) & masterType) == masterType)
                {
                    var param = new MasterParameterInfo();

                    // The Id always ends in .0 for master params, while port params use their port
                    // number.
                    param.Id = (string)masterParam[i, 0] + ".0";
                    param.Name = (string)masterParam[i, 1];
                    param.Index = (int)masterParam[i, 2];
                    param.Subindex = (int)masterParam[i, 3];
                    param.Datatype = (string)masterParam[i, 4];
                    param.AccessRights = (string)masterParam[i, 5];
                    param.ByteLength = (int)masterParam[i, 6];
                    // Defaults and values are converted by datatype, so a uint row stores boxed
                    // uint. Later (uint) casts and object.Equals comparisons depend on that.
                    param.DefaultValue = GetValueByDataType(masterParam[i, 7], param.Datatype);
                    param.ProjectValue = GetValueByDataType(masterParam[i, 8], param.Datatype);
                    param.ActualValue = GetValueByDataType(masterParam[i, 9], param.Datatype);

                    var SingleValueList = new List<SingleValue>();
                    var setmasterParamset = (string[,])masterParam[i, 10];
                    for (int j = 0; j < setmasterParamset.GetLength(0); j++)
                    {
                        SingleValue sv = new SingleValue(setmasterParamset[j, 0], setmasterParamset[j, 1]);
                        SingleValueList.Add(sv);
                    }

                    param.SingleValueList = SingleValueList;

                    // Select rows carry empty range text, and range rows carry no items;
                    // CheckParamRange tells the two apart by this.
                    var setvalueRange = (string[])masterParam[i, 11];
                    param.ValueRange = new ValueRange(setvalueRange[0], setvalueRange[1]);

                    param.Description = (string)masterParam[i, 12];
                    param.Format = (string)masterParam[i, 13];
                    param.EtherNet_IP = (bool)masterParam[i, 14];
                    param.EtherCAT = (bool)masterParam[i, 15];
                    param.PROFINET = (bool)masterParam[i, 16];
                    param.Ethernet_Modbus_TCP = (bool)masterParam[i, 17];
                    param.CCLink_IE_Field_Basic = (bool)masterParam[i, 18];
                    param.CCLink_IE_Field = (bool)masterParam[i, 19];
                    param.CCLink_IE_TSN = (bool)masterParam[i, 20];
                    param.Unit = (string)masterParam[i, 22];

                    MasterParams.Add((string)masterParam[i, 0], param);

                    // The IP-address key is set from the last loaded row with index 82. The tables
                    // hold one such row per communication type.
                    if(param.Index == 82)
                    {
                        paramKey_IPAddress = (string)masterParam[i, 0];
                    }
                }
            }
        }

        private void InitializePortParams()
        {
            // Builds a separate parameter object per port for each matching row, so ports never
            // share state. Id gets the port number; the dictionary key does not.
            int masterType;
            if (this.networkInfo is NetworkInfo.SLMP.NetworkInfo)
            {
                masterType = (byte)CommunicationType.SLMP;
            }
            else
            {
                masterType = (byte)CommunicationType.UR;
            }

            // The dictionaries are cleared, not replaced, so references taken earlier stay valid
            // and end up empty.
            foreach (Dictionary<string, MasterParameterInfo> item in PortParams)
            {
                item.Clear();
            }
            for (int j = 0; j < portParam.GetLength(0); j++)
            {

                if ((Convert.ToByte(portParam[j, 21]) & masterType) == masterType)
                {
                    for (int i = 0; i < IOL_DEVICE_MAX; i++)
                    {
                        var param = new MasterParameterInfo();

                        param.Id = (string)portParam[j, 0] + "." + i.ToString();
                        param.Name = (string)portParam[j, 1];
                        param.Index = (int)portParam[j, 2];
                        param.Subindex = (int)portParam[j, 3];
                        param.Datatype = (string)portParam[j, 4];
                        param.AccessRights = (string)portParam[j, 5];
                        param.ByteLength = (int)portParam[j, 6];
                        param.DefaultValue = GetValueByDataType(portParam[j, 7], param.Datatype);
                        param.ProjectValue = GetValueByDataType(portParam[j, 8], param.Datatype);
                        param.ActualValue = GetValueByDataType(portParam[j, 9], param.Datatype);

                        var SingleValueList = new List<SingleValue>();
                        var setportParamset = (string[,])portParam[j, 10];
                        for (int k = 0; k < setportParamset.GetLength(0); k++)
                        {
                            SingleValue sv = new SingleValue(setportParamset[k, 0], setportParamset[k, 1]);
                            SingleValueList.Add(sv);
                        }

                        param.SingleValueList = SingleValueList;

                        var setvalueRange = (string[])portParam[j, 11];
                        param.ValueRange = new ValueRange(setvalueRange[0], setvalueRange[1]);

                        param.Description = (string)portParam[j, 12];
                        param.Format = (string)portParam[j, 13];
                        param.EtherNet_IP = (bool)portParam[j, 14];
                        param.EtherCAT = (bool)portParam[j, 15];
                        param.PROFINET = (bool)portParam[j, 16];
                        param.Ethernet_Modbus_TCP = (bool)portParam[j, 17];
                        param.CCLink_IE_Field_Basic = (bool)portParam[j, 18];
                        param.CCLink_IE_Field = (bool)portParam[j, 19];
                        param.CCLink_IE_TSN = (bool)portParam[j, 20];
                        param.Unit = (string)portParam[j, 22];

                        PortParams[i].Add((string)portParam[j, 0], param);
                    }

                }
            }
        }


        private bool CheckIPAddr(string ipAddr)
        {
            // Needs exactly four dot-separated parts and a successful IPAddress.TryParse.
            // IPAddress.TryParse alone also accepts shortened forms with fewer parts, which the
            // split check refuses.
            string[] token = ipAddr.Split('.');
            if (token.Length != 4)
            {
                return false;
            }

            if (IPAddress.TryParse(ipAddr, out _) == false)
            {
                return false;
            }

            return true;
        }

        private bool CheckPortRange(int port)
        {
            // Valid ports are 0 to 15 inclusive; 16 and any negative number are refused.
            if (port < 0 || port >= IOL_DEVICE_MAX) { return false; }
            return true;
        }

        private bool CheckLanguageSetting(string language)
        {
            if (language != LANGUAGE_ENGLISH && language != LANGUAGE_JAPANESE)
            {
                return false;
            }

            return true;
        }

        private bool ExecuteWithRetry(Func<bool> func)
        {
            // Calls the function up to RETRY_COUNT (3) times with no delay and stops at the first
            // success. This overload treats true as success; the others accept 0, a non-empty
            // string, true, or a non-negative number.
            for (int i = 0; i < RETRY_COUNT; i++)
            {
                if (func()) { return true; }
            }
            return false;
        }

        private bool ExecuteWithRetry(Func<int> func)
        {
            for (int i = 0; i < RETRY_COUNT; i++)
            {
                if (func() == 0) { return true; }
            }
            return false;
        }

        private string ExecuteWithRetry(Func<int, string> func, int port)
        {
            // Returns the first non-empty string, or an empty string after three tries.
            for (int i = 0; i < RETRY_COUNT; i++)
            {
                string retval = func(port);
                if (string.IsNullOrEmpty(retval) == false)
                {
                    return retval;
                }
            }
            return string.Empty;
        }

        private bool ExecuteWithRetry(Func<int, bool> func, int port)
        {
            for (int i = 0; i < RETRY_COUNT; i++)
            {
                if (func(port) == true) { return true; }
            }
            return false;
        }

        private bool ExecuteWithRetry(Func<int, int> func, int port)
        {
            // Any non-negative result counts as success. GetProcessDegitalAndStatus returns only 0
            // or -1, so for it this means 0.
            for (int i = 0; i < RETRY_COUNT; i++)
            {
                if (func(port) >= 0) { return true; }
            }
            return false;
        }

        private int GetProcessDegitalAndStatus(int port)
        {
            // Reads the diagnostic block, and for connection status 3 or 7 stores bytes 9 and 10
            // as the device's process-in and process-out lengths. Other status values, short
            // blocks and exceptions give -1 and leave the stored lengths unchanged.
            if (CheckPortRange(port) == false) return -1;

            byte[] deviceDiagnosticInfo = null;
            try
            {
                // GetDeviceDiagnostic　15バイトで取得する
                if (networkInfo.GetDeviceDiagnosticInformation((byte)port, out deviceDiagnosticInfo) >
                (int)NetworkInfo.Result.RESULT_OK)
                {
                    logger.Error("GetDeviceDiagnostic(" + port.ToString() + ") failed.");
                    return -1;
                }
            }
            catch (Exception e)
            {
                logger.Error(e.ToString());
                return -1;
            }

            if (deviceDiagnosticInfo == null || deviceDiagnosticInfo.Length < IOL_DEVICE_DIAGNOSTIC)
            {
                logger.Error("Invalid DeviceDiagnostic format.");
                return -1;
            }

            // Only the two status values listed below are accepted; any other value leaves the
            // lengths unchanged and returns -1.
            var connectionStatus = deviceDiagnosticInfo[DEVICEDIAGNOSTIC_CONNECTION_STATUS];
            var processInSize = deviceDiagnosticInfo[DEVICEDIAGNOSTIC_PROCESSIN_SIZE];
            var processOutSize = deviceDiagnosticInfo[DEVICEDIAGNOSTIC_PROCESSOUT_SIZE];

            switch (connectionStatus)
            {
                case 3:
                case 7:
                    {
                        Devices[port].ProcessDataInLength = processInSize;
                        Devices[port].ProcessDataOutLength = processOutSize;
                        return 0;
                    }

                default: break;
            }

            return -1;
        }

        private bool GetVendorIdDeviceId(int port, out int vendorid, out int deviceid)
        {
            // Bytes 0 and 1 give the vendor ID and bytes 2 to 4 the device ID, both read
            // little-endian. For example, bytes 34 12 56 34 12 give vendor 0x1234 and device
            // 0x123456. A response shorter than five bytes throws in BlockCopy.
            vendorid = 0;
            deviceid = 0;

            if (CheckPortRange(port) == false)
            {
                deviceid = 0;
                return false;
            }

            if (Devices[port] == null) return false;

            byte[] deviceData = networkInfo.GetDeviceIdentity((byte)port);
            if (deviceData == null) return false;

            var vendorByte = new byte[2];
            var deviceByte = new byte[3];

            Buffer.BlockCopy(deviceData, 0, vendorByte, 0, vendorByte.Length);
            Buffer.BlockCopy(deviceData, 2, deviceByte, 0, deviceByte.Length);

            vendorid = BitConverter.ToUInt16(vendorByte, 0);

            // 3byteのままBitConverter.ToInt32()を実行できないのでデータサイズを4byteに合わせる
            Array.Resize(ref deviceByte, 4);
            deviceid = BitConverter.ToInt32(deviceByte, 0);

            return true;
        }

        /// <summary>
        /// Decodes master replies as little-endian by datatype. An empty reply gives a plain object
        /// rather than a number, and an unknown type returns the raw bytes. String replies are
        /// decoded as UTF-8 with trailing NUL characters removed.
        /// </summary>
        private object GetValueByResponse(string dataType, byte[] response)
        {
            if (response.Length == 0) return new object();

            switch (dataType)
            {
                case "int":
                    return GetIntValueByBytes(response);
                case "uint":
                    return GetUIntValueByBytes(response);
                case "double":
                    return GetDoubleValueByBytes(response);
                case "bool":
                    return BitConverter.ToBoolean(response);
                case "string":
                    return Encoding.GetEncoding("UTF-8").GetString(response).TrimEnd('\0');
                default:
                    return response;
            }
        }

        private object GetIntValueByBytes(byte[] data)
        {
            int retval;
            // Sizes 1, 2 and 4 use fixed decoders; a single byte is read unsigned, so FF gives
            // 255. Other sizes are assembled little-endian, so 01 02 03 gives 0x030201 = 197121.
            switch (data.Length)
            {
                case 1:
                    retval = data[0];
                    break;
                case 2:
                    retval = BitConverter.ToInt16(data);
                    break;
                case 4:
                    retval = BitConverter.ToInt32(data);
                    break;
                default:
                    {
                        retval = 0;
                        for (int i = 0; i < data.Length; i++)
                        {
                            retval += (data[i] & 0xFF) << (8 * i);
                        }
                        break;
                    }
            }

            return retval;
        }

        private object GetUIntValueByBytes(byte[] data)
        {
            uint retval;
            // Uses the same layout as GetIntValueByBytes, for uint: three bytes 00 01 00 give 256,
            // and a two-byte reply 05 00 gives 5.
            switch (data.Length)
            {
                case 1:
                    retval = (byte)data[0];
                    break;
                case 2:
                    retval = (ushort)BitConverter.ToUInt16(data);
                    break;
                case 4:
                    retval = BitConverter.ToUInt32(data);
                    break;
                default:
                    {
                        retval = 0;
                        for (int i = 0; i < data.Length; i++)
                        {
                            retval += (uint)(data[i] & 0xFF) << (8 * i);
                        }
                        break;
                    }
            }

            return retval;
        }

        private object GetDoubleValueByBytes(byte[] data)
        {
            double retval;
            // 2, 4 and 8 bytes decode as half, single and double precision. Other lengths give a
            // plain object rather than a number.
            switch (data.Length)
            {
                case 2:
                    retval = (double)BitConverter.ToHalf(data);
                    break;
                case 4:
                    retval = BitConverter.ToSingle(data);
                    break;
                case 8:
                    retval = BitConverter.ToDouble(data);
                    break;
                default:
                    return new object();
            }
            return retval;
        }

        private byte[] CreateWriteValue(string dataType, object data, int datasize)
        {
            // Encodes a value for writing in host byte order, which is little-endian on the usual
            // hosts. bool gives one byte, strings their UTF-8 bytes, and an unknown type expects
            // data to be a byte array already.
            switch (dataType)
            {
                case "int":
                    return GetBytesByIntValue(data, datasize);
                case "bool":
                    return BitConverter.GetBytes((bool)data);
                case "uint":
                    return GetBytesByUIntValue(data, datasize);
                case "double":
                    return GetBytesByDoubleValue(data, datasize);
                case "string":
                    return Encoding.GetEncoding("UTF-8").GetBytes((string)data);
                default:
                    return (byte[])data;
            }
        }

        private byte[] GetBytesByIntValue(object data, int datasize)
        {
            byte[] retval;
            // Size 1 keeps the lowest byte of the 4-byte form, so 300 gives 2C. Sizes 4 and 8 and
            // the default path unbox data directly and need a boxed int (a long for size 8). Other
            // sizes cut or pad the 4-byte form, so 0x123456 at size 3 gives 56 34 12.
            switch (datasize)
            {
                case 0:
                    retval = Array.Empty<byte>();
                    break;
                case 1:
                    retval = BitConverter.GetBytes(Convert.ToInt32(data));
                    Array.Resize(ref retval, 1);
                    break;
                case 2:
                    retval = BitConverter.GetBytes(Convert.ToInt16(data));
                    break;
                case 4:
                    retval = BitConverter.GetBytes((int)data);
                    break;
                case 8:
                    retval = BitConverter.GetBytes((Int64)data);
                    break;
                default:
                    retval = BitConverter.GetBytes((int)data);
                    Array.Resize(ref retval, datasize);
                    break;
            }

            return retval;
        }

        private byte[] GetBytesByUIntValue(object data, int datasize)
        {
            byte[] retval;
            // Uses Convert, so any boxed number works, but a value too big for the size throws
            // OverflowException, for example 256 at size 1. Other sizes cut or pad the 4-byte
            // form, so 0x00ABCDEF at size 3 gives EF CD AB.
            switch (datasize)
            {
                case 0:
                    retval = Array.Empty<byte>();
                    break;
                case 1:
                    retval = new byte[] { Convert.ToByte(data) };
                    break;
                case 2:
                    retval = BitConverter.GetBytes(Convert.ToUInt16(data));
                    break;
                case 4:
                    retval = BitConverter.GetBytes(Convert.ToUInt32(data));
                    break;
                case 8:
                    retval = BitConverter.GetBytes(Convert.ToUInt64(data));
                    break;
                default:
                    retval = BitConverter.GetBytes(Convert.ToUInt32(data));
                    Array.Resize(ref retval, datasize);
                    break;
            }

            return retval;
        }

        private byte[] GetBytesByDoubleValue(object data, int datasize)
        {
            byte[] retval;
            // Sizes 2, 4 and 8 need data boxed exactly as Half, float and double. Other sizes cut
            // or pad the 8-byte double form.
            switch (datasize)
            {
                case 0:
                    retval = Array.Empty<byte>();
                    break;
                case 2:
                    retval = BitConverter.GetBytes((Half)data);
                    break;
                case 4:
                    retval = BitConverter.GetBytes((float)data);
                    break;

                case 8:
                    retval = BitConverter.GetBytes((double)data);
                    break;
                default:
                    retval = BitConverter.GetBytes((double)data);
                    Array.Resize(ref retval, datasize);
                    break;
            }

            return retval;
        }

        private object GetValueByDataType(object data, string dataType)
        {
            // Turns table literals into values of the row's datatype, so a literal such as
            // 0xFFFFFF00 and a plain 24 both end up typed by the row. Strings lose trailing NUL
            // characters, and unknown types pass through unchanged.
            switch (dataType)
            {
                case "int":
                    return Convert.ToInt32(data);
                case "uint":
                    return Convert.ToUInt32(data);
                case "bool":
                    return Convert.ToBoolean(data);
                case "double":
                    return Convert.ToDouble(data);
                case "string":
                    return data.ToString().TrimEnd('\0');
                default:
                    return data;
            }
        }

        /// <summary>
        /// ポートのIO機能取得
        /// </summary>
        /// <param name="port">ポートの番号</param>
        /// <returns>0: 成功</returns>
        /// <returns>-1: パラメータエラー</returns>
        /// <returns>その他: 通信エラー</returns>
        public int GetPortIOFunction(int port, out Int32 function)
        {
            // Reads port index 10 (the M10 mode) and widens the reply to four bytes little-endian,
            // so a one-byte reply 03 gives 3. On failure the out value stays IOFunction.None (5).
            function = (Int32)IOFunction.None;

            if (CheckPortRange(port) == false) return -1;

            byte[] value = null;
            int ret = (int)NetworkInfo.Result.RESULT_OK;

            // IOモード
            if ((ret = networkInfo.ReadPort(10, (byte)port, out value)) != (int)NetworkInfo.Result.RESULT_OK)
            {
                return ret;
            }

            Array.Resize(ref value, 4);

            function = BitConverter.ToInt32(value, 0);

            return (int)NetworkInfo.Result.RESULT_OK;
        }

        /// <summary>
        /// ポートのパルス種別を取得
        /// </summary>
        /// <param name="port">ポートの番号</param>
        /// <returns>0: 成功</returns>
        /// <returns>-1: パラメータエラー</returns>
        /// <returns>その他: 通信エラー</returns>
        private int GetPortPulseSetting(int port, out Int32 setting)
        {
            // Reads port index 18 (the M18 pulse setting) the same way. On failure the out value
            // stays DeviceType.None (8).
            setting = (int)DeviceType.None;

            if (CheckPortRange(port) == false) return -1;

            byte[] value = null;
            int ret = (int)NetworkInfo.Result.RESULT_OK;

            // パルス設定
            if ((ret = networkInfo.ReadPort(18, (byte)port, out value)) != (int)NetworkInfo.Result.RESULT_OK)
            {
                return ret;
            }

            Array.Resize(ref value, 4);

            setting = BitConverter.ToInt32(value, 0);

            return (int)NetworkInfo.Result.RESULT_OK;
        }

        private bool CheckValueRange(IODD.DeviceParameterInfo paramInfo, object value)
        {
            // Used before device writes. If either bound does not parse as int the check passes,
            // so fractional bounds skip the test. UIntegerT compares against the bounds cast to
            // uint, and Float32T against the int bounds.
            int lower;
            int upper;
            try
            {
                if (paramInfo.ValueRange == null || paramInfo.ValueRange.lowerValue == string.Empty || paramInfo.ValueRange.upperValue == string.Empty)
                {
                    return true;
                }
                if (int.TryParse(paramInfo.ValueRange.lowerValue, out lower) == false || int.TryParse(paramInfo.ValueRange.upperValue, out upper) == false)
                {
                    return true;
                }

                switch (paramInfo.Datatype)
                {
                    case "BooleanT":
                        return true;
                    case "IntegerT":
                        {
                            var intval = Convert.ToInt32(value);
                            if (intval >= lower && intval <= upper)
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                    case "UIntegerT":
                        {
                            var intval = Convert.ToUInt32(value);
                            if (intval >= (uint)lower && intval <= (uint)upper)
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                    case "Float32T":
                        {
                            var floatval = Convert.ToSingle(value);
                            if (floatval < lower || floatval > upper)
                            {
                                return false;
                            }
                            else
                            {
                                return true;
                            }
                        }
                    default:
                        return true;
                }
            }
            catch (Exception e)
            {

                logger.Error("CheckValueRange() exception: " + e.ToString());
                return false;
            }
        }

        /// <summary>
        /// ネットワーク経由でプロジェクトのマスタパラメータを
        /// 実機のマスタパラメータで更新する
        /// </summary>
        /// <param name="updateProjectValue">更新の対象がProjectValueか</param>
        /// <returns>0・・・成功</returns>
        /// <returns>-1・・・失敗（パラメータ指定エラー）</returns>
        /// <returns>その他・・・通信エラー</returns>
        private int UpdateMasterParameterValues(bool updateProjectValue)
        {
            // Reads every R or RW master param that applies to the network type, except the lock
            // params, which come from one lock read split by updateActualLockInfo. The first
            // failed read returns its code, and values read before it are kept.
            int masterNetworkType = -1;

            int result = GetMasterNetworkType(out masterNetworkType);
            if (result != 0)
            {
                logger.Error("UpdateMasterParameterValues() failed to read network type.");
                return (int)result;
            }

            short masterconfigurationindex = 1;

            int Subindex = 0;

            result = -1;

            byte[] masterReceiveData;
            foreach (var kp in MasterParams)
            {
                var param = kp.Value;
                if (param.Index != MASTERINDEX_M262_LOCK)   // ロックパラメータは、最後にまとめて受信
                {
                    if (param.AccessRights == "R" || param.AccessRights == "RW")
                    {
                        if (CheckParameterNetworkType(param, masterNetworkType) == false)
                        {
                            continue;
                        }

                        masterconfigurationindex = (short)param.Index;
                        Subindex = param.Subindex;

                        result = -1;

                        // Some indexes have dedicated read calls. Their replies are still decoded
                        // by the param's datatype like every other reply.
                        switch (masterconfigurationindex)
                        {
                            case MASTERINDEX_102H_PARAMETERREADOUTTIME:
                                result = networkInfo.ReadParameterReadoutTime(Subindex, out masterReceiveData);
                                break;
                            case MASTERINDEX_103H_EVENTERRORMESSAGE:
                                result = networkInfo.ReadEventErrorMessage(out masterReceiveData);
                                break;
                            case MASTERINDEX_10AH_FINDME:
                                result = networkInfo.GetFindMe(out masterReceiveData);
                                break;
                            case MASTERINDEX_111H_DIAGNOSTIC:
                                result = networkInfo.GetDiagnosticInformation(out masterReceiveData);
                                break;
                            case MASTERINDEX_112H_OVERCURRENTSTATUS:
                                result = networkInfo.GetOverCurrentStatus(out masterReceiveData);
                                break;
                            default:
                                result = networkInfo.ReadMaster(masterconfigurationindex, out masterReceiveData);
                                break;
                        }
                        
                        if (result == (int)NetworkInfo.Result.RESULT_OK)
                        {
                            param.ActualValue = GetValueByResponse(param.Datatype, masterReceiveData);
                            if (updateProjectValue)
                            {
                                param.ProjectValue = param.ActualValue;
                            }
                        }
                        else
                        {
                            logger.Error($"UpdateMasterParameterValues() failed. Index={masterconfigurationindex}, Subindex={Subindex}");
                            return result;
                        }
                    }
                }
            }

            result = networkInfo.GetOperationLock(out masterReceiveData);// ロックパラメータを処理
            if (result == (int)NetworkInfo.Result.RESULT_OK)
            {
                // A one-byte reply 05 decodes as 5, which sets M262_1 and M262_3 and clears the
                // other two.
                uint lockconfiguration = (uint)GetValueByResponse("uint", masterReceiveData);
                updateActualLockInfo(lockconfiguration, updateProjectValue);
            }
            else
            {
                logger.Error($"UpdateMasterParameterValues() failed. Index={masterconfigurationindex}, Subindex={Subindex}");
                return result;
            }
            return result;
        }

        private void updateActualLockInfo(uint value, bool updateProjectValue)
        {
            // Each M262 param takes its bit as 0 or 1: subindex 1 reads 0x01, 2 reads 0x02, 3
            // reads 0x04 and 4 reads 0x08, so 0x0A gives 0, 1, 0, 1. Values are stored as uint,
            // matching the table type.
            foreach (var kp in MasterParams)
            {
                var param = kp.Value;
                if (param.Index == MASTERINDEX_M262_LOCK)
                {
                    uint temp = 0;
                    switch (param.Subindex)
                    {
                        case 1:
                            temp = (uint)(((value & 0x01) != 0) ? 1 : 0);
                            break;
                        case 2:
                            temp = (uint)(((value & 0x02) != 0) ? 1 : 0);
                            break;
                        case 3:
                            temp = (uint)(((value & 0x04) != 0) ? 1 : 0);
                            break;
                        case 4:
                            temp = (uint)(((value & 0x08) != 0) ? 1 : 0);
                            break;
                        default:
                            break;
                    }

                    param.ActualValue = temp;
                    if (updateProjectValue)
                    {
                        param.ProjectValue = param.ActualValue;
                    }
                }

            }
        }

        /// <summary>
        /// ネットワーク経由でプロジェクトのポートパラメータを
        /// 実機のポートパラメータで更新する
        /// </summary>
        /// <param name="port">パラメータのポート</param>
        /// <param name="updateProjectValue">更新の対象がProjectValueか</param>
        /// <returns>0・・・成功</returns>
        /// <returns>-1・・・失敗（パラメータ指定エラー）</returns>
        /// <returns>その他・・・通信エラー</returns>
        private int UpdateMasterPortParameterValues(int port, bool updateProjectValue)
        {
            // Port counterpart of UpdateMasterParameterValues, reading through ReadPort or the
            // dedicated calls below. The first failed read returns its code and keeps the values
            // already read.
            if (CheckPortRange(port) == false) return -1;

            int masterNetworkType = -1;

            int result = GetMasterNetworkType(out masterNetworkType);
            if (result != 0)
            {
                logger.Error("UpdateMasterParameterValues() failed to read network type.");
                return result;
            }

            short masterconfigurationindex = 1;

            byte[] receiveData;

            foreach (var kp in PortParams[port])
            {
                var param = kp.Value;

                if (param.AccessRights == "R" || param.AccessRights == "RW")
                {
                    if (CheckParameterNetworkType(param, masterNetworkType) == false)
                    {
                        continue;
                    }

                    masterconfigurationindex = (short)param.Index;

                    // Index 40 gets a default that depends on the network type: 16 for
                    // NETWORKTYPE_ETHERNET_IP, and 2 for NETWORKTYPE_ETHERNET_MODBUS_TCP and
                    // NETWORKTYPE_CCLINK_IE_FIELD_BASIC. Other types keep the table default.
                    if (masterconfigurationindex == 40)
                    {
                        if (masterNetworkType == NETWORKTYPE_ETHERNET_IP)
                        {
                            param.DefaultValue = 16;
                        }
                        else if (masterNetworkType == NETWORKTYPE_ETHERNET_MODBUS_TCP || masterNetworkType == NETWORKTYPE_CCLINK_IE_FIELD_BASIC)
                        {
                            param.DefaultValue = 2;
                        }
                    }

                    result = -1;
                    switch (masterconfigurationindex)
                    {
                        case MASTERINDEX_100H_LASTERRORCODE:
                            result = networkInfo.ReadLastErrorCode((byte)port, out receiveData);
                            break;
                        case MASTERINDEX_101H_CHANNELEVENTDATA:
                            result = networkInfo.ReadEventData((byte)port, out receiveData);
                            break;
                        case MASTERINDEX_10DH_MODELCHECKSUM:
                            result = networkInfo.ReadModelCheckThumb((byte)port, out receiveData);
                            break;
                        case MASTERINDEX_10EH_VERIFICATIONID:
                            result = networkInfo.ReadVerificationData((byte)port, out receiveData);
                            break;
                        case MASTERINDEX_110H_BACKUPINFO:
                            result = networkInfo.GetBackupInfo((byte)port, out receiveData);
                            break;
                        case MASTERINDEX_114H_DEVICEDIAGNOSTIC:
                            result = networkInfo.GetDeviceDiagnosticInformation((byte)port, out receiveData);
                            break;
                        default:
                            result = networkInfo.ReadPort(masterconfigurationindex, (byte)port, out receiveData);
                            break;
                    }
                    
                    if (result == (int)NetworkInfo.Result.RESULT_OK)
                    {
                        param.ActualValue = GetValueByResponse(param.Datatype, receiveData);
                        if (updateProjectValue)
                        {
                            param.ProjectValue = param.ActualValue;
                        }
                    }
                    else
                    {
                        logger.Error($"UpdateMasterPortParameterValues() failed. Index={masterconfigurationindex}, Port={port}");
                        return result;
                    }

                }
            }
            return result;
        }

        private int GetMasterNetworkType(out int masterNetworkType)
        {
            // Reads M2 and widens it to four bytes little-endian, so 05 gives 5. The value must
            // then suit the product suffix: CLI accepts 0 and 1; MLP accepts 2, 5 and 6, returns
            // -3 for 3 and 4, and -2 otherwise. Any other product name gives -4.
            int result = -1;
            masterNetworkType = -1;

            try
            {
                // ネットワークタイプを読み出す
                result = networkInfo.ReadMaster(MASTERINDEX_M2_NETWORKTYPE, out byte[] masterReceiveData);
                if (result != (int)NetworkInfo.Result.RESULT_OK)
                {
                    logger.Error("GetMasterNetworkType() failed to read network type.");
                    return result;
                }
                //サイズを4固定にする
                Array.Resize(ref masterReceiveData, 4);

                masterNetworkType = BitConverter.ToInt32(masterReceiveData, 0);
            }
            catch (Exception e)
            {
                logger.Error("GetMasterNetworkType() exception: " + e.ToString());
                return -1;
            }

            if (ProductName.EndsWith("CLI"))
            {
                if (masterNetworkType != NETWORKTYPE_CCLINK_IE_FIELD
                    && masterNetworkType != NETWORKTYPE_CCLINK_IE_TSN)
                {
                    logger.Error("GetMasterNetworkType() invalid network type for CLI master.");
                    return -2;
                }
            }
            else if (ProductName.EndsWith("MLP"))
            {
                if (masterNetworkType != NETWORKTYPE_ETHERNET_IP
                    && masterNetworkType != NETWORKTYPE_ETHERNET_MODBUS_TCP
                    && masterNetworkType != NETWORKTYPE_CCLINK_IE_FIELD_BASIC)
                {
                    if (masterNetworkType == NETWORKTYPE_ETHERCAT
                        || masterNetworkType == NETWORKTYPE_PROFINET)
                    {
                        logger.Error("GetMasterNetworkType() unsupported network type for MLP master.");
                        return -3;
                    }
                    else
                    {
                        logger.Error("GetMasterNetworkType() invalid network type for MLP master.");
                        return -2;
                    }
                }
            }
            else
            {
                logger.Error("GetMasterNetworkType() invalid master product name.");
                return -4;
            }

            return result;
        }

        private bool CheckParameterNetworkType(MasterParameterInfo paramInfo, int masterNetworkType)
        {
            // Returns the param's flag for the network type. Unknown types give false, so nothing
            // is read or written for them. For example, M67 is flagged only for
            // Ethernet_Modbus_TCP, so every other type skips it.
            switch (masterNetworkType)
            {
                case NETWORKTYPE_ETHERNET_IP:   // EtherNet/IP
                    if (paramInfo.EtherNet_IP == false)
                        return false;
                    break;
                case NETWORKTYPE_ETHERCAT:   // EtherCAT
                    if (paramInfo.EtherCAT == false)
                        return false;
                    break;
                case NETWORKTYPE_PROFINET:   // PROFINET
                    if (paramInfo.PROFINET == false)
                        return false;
                    break;
                case NETWORKTYPE_ETHERNET_MODBUS_TCP:   // EtherNet Modbus TCP
                    if (paramInfo.Ethernet_Modbus_TCP == false)
                        return false;
                    break;
                case NETWORKTYPE_CCLINK_IE_FIELD_BASIC:   // CCLink IE Field Basic
                    if (paramInfo.CCLink_IE_Field_Basic == false)
                        return false;
                    break;
                case NETWORKTYPE_CCLINK_IE_FIELD:
                    if (paramInfo.CCLink_IE_Field == false)
                        return false;
                    break;
                case NETWORKTYPE_CCLINK_IE_TSN:
                    if (paramInfo.CCLink_IE_TSN == false)
                        return false;
                    break;
                default:
                    return false;
            }
            return true;
        }

        private int WritePortParameter(int port, MasterParameterInfo param)
        {
            // Sends one port param only when its project value differs from the actual value (by
            // boxed type and value) and it is RW; otherwise it returns 0 without writing. On
            // success the actual value becomes the project value; on failure it is kept and the
            // code returned.
            if (CheckPortRange(port) == false) return -1;
            if (param == null)
            {
                logger.Error("WritePortParameter() param is null.");
                return -1;
            }

            int result = -1;
            short portconfigurationindex = 1;

            //値が一致、またはRWモードでない場合は送信しない
            if (object.Equals(param.ProjectValue, param.ActualValue) || param.AccessRights.Equals("RW") == false)
            {
                return 0;
            }

            portconfigurationindex = (short)param.Index;
            int settingFlag = 1;
            byte[] receiveData = Array.Empty<byte>();

            // Model checksum and verification data use their own register calls, and device
            // diagnostic is cleared using the project value as a flag.
            switch (portconfigurationindex)
            {
                case MASTERINDEX_10DH_MODELCHECKSUM:
                    {
                        var buff = CreateWriteValue(param.Datatype, param.ProjectValue, param.ByteLength);
                        result = networkInfo.RegisterModelCheckThumb((byte)port, buff, out receiveData);
                        break;
                    }
                case MASTERINDEX_10EH_VERIFICATIONID:
                    {
                        var buff = CreateWriteValue(param.Datatype, param.ProjectValue, param.ByteLength);
                        result = networkInfo.RegisterVerificationData((byte)port, buff, out receiveData);
                        break;
                    }
                case MASTERINDEX_114H_DEVICEDIAGNOSTIC:
                    {
                        settingFlag = Convert.ToInt32(param.ProjectValue);
                        result = networkInfo.ClearDeviceDiagnosticInformation((byte)port, settingFlag, out receiveData);
                        break;
                    }
                default:
                    {
                        var buff = CreateWriteValue(param.Datatype, param.ProjectValue, param.ByteLength);
                        result = networkInfo.WritePort(portconfigurationindex, (byte)port, buff, out receiveData);
                        break;
                    }
            }
            
            if (result == (int)NetworkInfo.Result.RESULT_OK)
            {
                param.ActualValue = param.ProjectValue;
            }
            else
            {
                logger.Error($"WritePortParameter() failed. Index={portconfigurationindex}, Port={port}");
            }

            return result;
        }

        private int WriteDeviceParameter(int port, IOL_Parameter param)
        {
            // Writes only when the project value differs from the device value, the project side
            // is enabled, and the param is rw; otherwise it returns 0. The value must first pass
            // CheckValueRange, or -1 is returned.
            if (CheckPortRange(port) == false) return -1;
            if (param == null) return -1;
            if (Devices[port] == null) return -1;

            int result = 0;
            if (!object.Equals(param.DeviceValue, param.ProjectValue) && param.ParameterInfo.IsProjectParameterEnabled && param.ParameterInfo.AccessRights == "rw")
            {
                if (!CheckValueRange(param.ParameterInfo, param.ProjectValue))
                {
                    return -1;
                }

                //1.Subindex対応確認
                int Subindex = 0;
                byte[] writeValue;
                byte[] receiveData;
                // Without subindex access the whole index is read, retried up to three times until
                // it is long enough to hold the field. Then the field bits are replaced and the
                // whole record is written back at subindex 0. For example, offset 8 and length 8
                // need at least 16 bits, so a 1-byte reply is retried.
                if (param.ParameterInfo.SubIndexAccessSupported == false)
                {
                    //2.現在のデバイスパラメータ情報を取得
                    byte[] value = null;
                    int retryCount = 0;
                    for (; retryCount < RETRY_COUNT; retryCount++)
                    {
                        result = networkInfo.ReadDevice((byte)port, (short)param.ParameterInfo.Index, 0, out value);
                        if (result != (int)NetworkInfo.Result.RESULT_OK)
                        {
                            logger.Error($"WriteDeviceParameter() failed to read for SubindexAccessSupported=false. Index={param.ParameterInfo.Index}, Port={port}");
                            return result;
                        }
                        if (value == null)
                        {
                            logger.Error($"WriteDeviceParameter() read returned null for SubindexAccessSupported=false. Index={param.ParameterInfo.Index}, Port={port}");
                            return -1;
                        }
                        if (value.Length * 8 >= param.ParameterInfo.BitOffset + param.ParameterInfo.BitLength)
                        {
                            break;
                        }
                        logger.Error($"WriteDeviceParameter() read returned insufficient data for SubindexAccessSupported=false. Index={param.ParameterInfo.Index}, Port={port}");

                    }
                    if (retryCount == RETRY_COUNT)
                    {
                        logger.Error($"WriteDeviceParameter() exceeded retry count for SubindexAccessSupported=false. Index={param.ParameterInfo.Index}, Port={port}");
                        return 4;
                    }

                    //3.ビットフィールド値を作成
                    writeValue = param.UpdateValueBytesForBitField(value, param.ParameterInfo.BitLength, param.ParameterInfo.BitOffset, param.GetValueBytes(param.ProjectValue, param.ParameterInfo.BitLength));
                    if (writeValue == null)
                    {
                        logger.Error($"WriteDeviceParameter() failed to create BitField value. Index={param.ParameterInfo.Index}, Port={port}");
                        return -1;
                    }
                }
                else
                {
                    // With subindex access only the param's own bytes are written, at its own
                    // subindex.
                    writeValue = param.GetValueBytes(param.ProjectValue, param.ParameterInfo.BitLength);
                    //Subindexの値をセットする
                    Subindex = param.ParameterInfo.Subindex;
                }

                result = networkInfo.WriteDevice((byte)port, (short)param.ParameterInfo.Index, (byte)Subindex, writeValue, out receiveData);

                // On success the device value and enabled flag follow the project side, so the
                // next write skips this param.
                if (result == (int)NetworkInfo.Result.RESULT_OK)
                {
                    param.DeviceValue = param.ProjectValue;
                    param.ParameterInfo.IsDeviceParameterEnabled = param.ParameterInfo.IsProjectParameterEnabled;
                }
                else
                {
                    logger.Error($"WriteDeviceParameter() failed. Index={param.ParameterInfo.Index}, Subindex={param.ParameterInfo.Subindex}, Port={port}");
                }
            }

            return result;
        }

        private void LogInvalidXmlCharacters(object obj, string path = "")
        {
            if (obj == null)
                return;

            Type type = obj.GetType();

            if (obj is string str)
            {
                for (int i = 0; i < str.Length; i++)
                {
                    var c = str[i];
                }
                return;
            }

            if (obj is System.Collections.IEnumerable enumerable && !(obj is System.Collections.IDictionary))
            {
                int index = 0;
                foreach (var item in enumerable)
                {
                    LogInvalidXmlCharacters(item, $"{path}[{index}]");
                    index++;
                }
                return;
            }

            if (type.IsPrimitive || type.IsEnum || type == typeof(decimal))
                return;

            foreach (var prop in type.GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
            {
                if (!prop.CanRead || prop.GetIndexParameters().Length > 0) continue;
                var value = prop.GetValue(obj);
                LogInvalidXmlCharacters(value, string.IsNullOrEmpty(path) ? prop.Name : path + "." + prop.Name);
            }
        }



        private int AssignIoddDataToDevice(int port, int vendorId, int deviceId)
        {
            // Runs the full build, including device reads and project values from the current
            // list, then stores the IODD and IDs. The key is the decimal IDs joined by an
            // underscore, for example 5_9.
            if (CheckPortRange(port) == false) return -1;

            string ioddkey = vendorId.ToString() + "_" + deviceId.ToString();

            var iodd = IODDManager.GetIODDInfo(ioddkey);
            if (iodd == null)
            {
                logger.Error("GetIODDInfo(" + ioddkey + ") failed.");
                return -1;
            }

            CreateIoddInfoForDevices(port, iodd);

            Devices[port].IODDInfo = iodd;
            Devices[port].VendorId = vendorId;
            Devices[port].DeviceId = deviceId;

            return 0;
        }

        private int AssignIoddDataToDeviceOffline(int port, int vendorId, int deviceId)
        {
            // Builds only what process data needs, with no variable values read from the device,
            // so it works without a connection.
            if (CheckPortRange(port) == false) return -1;

            string ioddkey = vendorId.ToString() + "_" + deviceId.ToString();

            var iodd = IODDManager.GetIODDInfo(ioddkey);
            if (iodd == null)
            {
                logger.Error("GetIODDInfo(" + ioddkey + ") failed.");
                return -1;
            }

            CreateIoddInfoForProcessData(port, iodd);

            Devices[port].IODDInfo = iodd;
            Devices[port].VendorId = vendorId;
            Devices[port].DeviceId = deviceId;

            return 0;
        }

        /// <summary>
        /// バイトデータから、bitLengthとbitOffsetで値を抽出し、
        /// datatypeで指定された型に変換して返す。
        /// </summary>
        /// <param name="datatype">値の型</param>
        /// <param name="bitOffset">ビットオフセット</param>
        /// <param name="bitLength">ビット長</param>
        /// <param name="bytes">元データのバイト配列</param>
        /// <returns>抽出・変換された値（int, ulong, float, bool, stringなど）</returns>
        private object ExtractValueFromBytes(string datatype, int bitOffset, int bitLength, byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0) { return null; }

            // Reverses a copy, so the caller's array stays as received. Bit 0 of the BitArray then
            // becomes the lowest bit of the last received byte, so bit offsets count from the end
            // of the data. For example, received AA BB with offset 0 and length 8 gives 0xBB.
            bytes = (byte[])bytes.Clone();
            if (BitConverter.IsLittleEndian) { Array.Reverse(bytes); }
            var bitArray = new BitArray(bytes);

            // A field that starts past the end gives null. Bits past the end stay 0, so a field
            // that runs off the data is zero-filled at the top.
            if (bitArray.Length < bitOffset) { return null; }

            var resultBitArray1 = new BitArray(bitArray.Length - bitOffset);

            for (int i = 0; i < resultBitArray1.Length; i++)
            {
                if (i + bitOffset >= bitArray.Length) { break; }
                resultBitArray1[i] = bitArray[i + bitOffset];
            }

            var resultBitArray = new BitArray(bitLength);
            for (int i = 0; i < bitLength; i++)
            {
                if (i >= resultBitArray1.Length) { break; }
                resultBitArray[i] = resultBitArray1[i];
            }

            return GetValueFromBitArray(resultBitArray, datatype);
        }

        private static object GetValueFromBitArray(BitArray valueBitArray, string datatype)
        {
            // Bit i of the array becomes bit i of the result, lowest first. IntegerT sign-extends
            // from the field's top bit: 4 bits 1010 give 10, then -6 after bits 4 to 31 are
            // filled. UIntegerT returns a ulong, and Float32T needs exactly 32 bits.
            switch (datatype)
            {
                case "BooleanT":
                    return valueBitArray[0];
                case "IntegerT":
                    int intval = 0;
                    for (int i = valueBitArray.Length - 1; i >= 0; i--)
                    {
                        if (valueBitArray[i]) { intval |= 1 << i; }
                    }

                    if (valueBitArray[valueBitArray.Length - 1])
                    {
                        for (int i = valueBitArray.Length; i < 32; i++)
                        {
                            intval |= 1 << i;
                        }
                    }
                    return intval;
                case "UIntegerT":
                    ulong retval = 0;
                    for (int i = valueBitArray.Length - 1; i >= 0; i--)
                    {
                        if (valueBitArray[i]) { retval |= (ulong)1 << i; }
                    }
                    return retval;
                case "Float32T":
                    if (valueBitArray.Length != 32) { return null; }
                    var intval2 = new byte[4];
                    for (int i = 0; i < 4; i++)
                    {
                        intval2[i] = 0;
                        for (int j = 0; j < 8; j++)
                        {
                            int bitIndex = i * 8 + j;
                            if (valueBitArray[bitIndex])
                            {
                                intval2[i] |= (byte)(1 << j);
                            }
                        }
                    }
                    return BitConverter.ToSingle(intval2, 0);
                case "TimeSpanT":
                case "StringT":
                case "TimeT":
                case "OctetStringT":
                    // Text types rebuild bytes lowest bits first, then reverse them so the first
                    // received byte comes first again. OctetStringT returns upper-case hex, so 41
                    // 42 gives 4142; the other text types decode as ASCII without trailing NUL
                    // characters.
                    int byteLength = (valueBitArray.Length + 7) / 8;
                    byte[] resultBytes = new byte[byteLength];
                    for (int i = 0; i < byteLength; i++)
                    {
                        resultBytes[i] = 0;
                        for (int j = 0; j < 8; j++)
                        {
                            int index = i * 8 + j;
                            if (index >= valueBitArray.Length) break;

                            if (valueBitArray[index])
                            {
                                resultBytes[i] |= (byte)(1 << j);
                            }
                        }
                    }

                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(resultBytes);

                    if (datatype == "OctetStringT")
                    {
                        StringBuilder hexString = new StringBuilder();
                        foreach (byte b in resultBytes)
                        {
                            hexString.Append(b.ToString("X2"));
                        }
                        return hexString.ToString();
                    }

                    return Encoding.ASCII.GetString(resultBytes).TrimEnd('\0');
                default:
                    return null;
            }
        }

        /// <summary>
        /// デバイスから取得した値をProjectデータに格納する
        /// </summary>
        /// <param name="port">ポート番号</param>
        public void UpdateVariableDeviceValue(int port, Dictionary<string, Variable> vdic, Action<double> progress = null)
        {
            // Reads each non-wo variable from the device and checks that the device is online
            // before each one, so a device that drops out part-way stops updating the variables
            // after it. Progress steps as in UpdateActualDeviceParameters. Errors from single
            // reads are not reported.
            double mycomport = port;
            double mystep = 1.0 / (vdic.Keys.Count(k => vdic[k].AccessRights != "wo"));

            foreach (var key in vdic.Keys)
            {
                var var = vdic[key];
                if (var.AccessRights == "wo") continue; // 書き込み専用を除く

                if (IsDeviceOnline(port))
                {
                    UpdateVariableDeviceValue(port, var);
                }
                mycomport = mycomport + mystep;
                if (progress != null) progress.Invoke(mycomport);
            }
        }

        /// <summary>
        /// デバイスから取得した値をProjectデータに格納する
        /// </summary>
        /// <param name="port">ポート番号</param>
        /// <param name="var">Variableインスタンス</param>
        /// <returns>0:成功、それ以外:マスタからのエラー
        /// </returns>
        private int UpdateVariableDeviceValue(int port, Variable var)
        {
            // Without subindex access one read covers the whole index, and array or record items
            // are cut out by bit offset. With it, each item or the simple value is read at its own
            // subindex. Union-type variables are not read. The first failed read returns its code
            // and leaves later items unread.
            int index = var.Index;

            if (var.Datatype.SubindexAccessSupported == false)
            {
                // Subindexアクセスがサポートされていない場合

                int retval = networkInfo.ReadDevice((byte)port, (short)index, 0, out var value);
                if (retval != (int)NetworkInfo.Result.RESULT_OK)
                {
                    logger.Error($"UpdateVariableDeviceValue() failed to read device value. Index={index}, Port={port}");
                    return retval;
                }


                object deviceValue = null;
                if (var.Datatype.Type == "ArrayT")
                {

                    for (int i = 0; i < var.Datatype.ArrayItem.Count; i++)
                    {
                        if (value.Length * 8 - var.Datatype.ArrayItem[i].BitOffset > 0)
                        {
                            deviceValue = ExtractValueFromBytes(var.Datatype.ArrayItem[i].Type, var.Datatype.ArrayItem[i].BitOffset, var.Datatype.ArrayItem[i].BitLength, value);
                            if (deviceValue != null)
                            {
                                var.Datatype.ArrayItem[i].deviceValue = deviceValue;
                            }
                        }
                    }
                }
                else if (var.Datatype.Type == "RecordT")
                {
                    for (int i = 0; i < var.Datatype.RecordItem.Count; i++)
                    {
                        if (value.Length * 8 - var.Datatype.RecordItem[i].BitOffset > 0)
                        {
                            deviceValue = ExtractValueFromBytes(var.Datatype.RecordItem[i].Type, var.Datatype.RecordItem[i].BitOffset, var.Datatype.RecordItem[i].BitLength, value);
                            if (deviceValue != null)
                            {
                                var.Datatype.RecordItem[i].deviceValue = deviceValue;
                            }
                        }
                    }
                }
                else if (var.Datatype.Type != "ProcessDataInUnionT" && var.Datatype.Type != "ProcessDataOutUnionT")
                {
                    // Simple values decode straight from the reply using the variable's type and
                    // bit length.
                    deviceValue = GetDeviceValueByResponse(var.Datatype.Type, var.Datatype.BitLength, value);
                    if (deviceValue != null)
                    {
                        var.Datatype.deviceValue = deviceValue;
                    }
                }
            }
            else    //Subindexアクセスがサポートされている場合
            {
                if (var.Datatype.Type == "ArrayT")
                {
                    for (int i = 0; i < var.Datatype.ArrayItem.Count; i++)
                    {
                        var subindex = var.Datatype.ArrayItem[i].Subindex;
                        int retval = networkInfo.ReadDevice((byte)port, (short)index, (byte)subindex, out var value);
                        if (retval != (int)NetworkInfo.Result.RESULT_OK)
                        {
                            logger.Error($"UpdateVariableDeviceValue() failed to read device value with subindex. Index={index}, Subindex={subindex}, Port={port}");
                            return retval;
                        }

                        if (value.Length * 8 - var.Datatype.ArrayItem[i].BitOffset > 0)
                        {
                            object deviceValue = ExtractValueFromBytes(var.Datatype.ArrayItem[i].Type, var.Datatype.ArrayItem[i].BitOffset, var.Datatype.ArrayItem[i].BitLength, value);
                            if (deviceValue != null)
                            {
                                var.Datatype.ArrayItem[i].deviceValue = deviceValue;
                            }
                        }
                    }
                }
                else if (var.Datatype.Type == "RecordT")
                {
                    for (int i = 0; i < var.Datatype.RecordItem.Count; i++)
                    {
                        var subindex = var.Datatype.RecordItem[i].Subindex;
                        int retval = networkInfo.ReadDevice((byte)port, (short)index, (byte)subindex, out var value);
                        if (retval != (int)NetworkInfo.Result.RESULT_OK)
                        {
                            logger.Error($"UpdateVariableDeviceValue() failed to read device value with subindex. Index={index}, Subindex={subindex}, Port={port}");
                            return retval;
                        }

                        // Record items read at their own subindex decode with
                        // GetDeviceValueByResponse, while array items above are still cut out by
                        // bit offset from their reply.
                        object deviceValue = GetDeviceValueByResponse(var.Datatype.RecordItem[i].Type, var.Datatype.RecordItem[i].BitLength, value);
                        if (deviceValue != null)
                        {
                            var.Datatype.RecordItem[i].deviceValue = deviceValue;
                        }
                    }
                }
                else if (var.Datatype.Type != "ProcessDataInUnionT" && var.Datatype.Type != "ProcessDataOutUnionT")
                {
                    var subindex = var.Datatype.Subindex;
                    int retval = networkInfo.ReadDevice((byte)port, (short)index, (byte)subindex, out var value);
                    if (retval != (int)NetworkInfo.Result.RESULT_OK)
                    {
                        logger.Error($"UpdateVariableDeviceValue() failed to read device value with subindex. Index={index}, Subindex={subindex}, Port={port}");
                        return retval;
                    }

                    object deviceValue = GetDeviceValueByResponse(var.Datatype.Type, var.Datatype.BitLength, value);
                    if (deviceValue != null)
                    {
                        var.Datatype.deviceValue = deviceValue;
                    }
                }
            }

            return (int)NetworkInfo.Result.RESULT_OK;
        }

        public void UpdateVariableProjectValue(IOL_Device device, int index, int subindex, object value)
        {
            // Looks for a variable with the index and stores the value as text on the matching
            // item or on the variable itself. With subindex access a simple variable takes the
            // value only when its subindex matches; without it, a simple variable takes it
            // whatever the subindex. A variable that takes the value ends the search.
            var vdic = device.IODDInfo.GetVariableDic();
            foreach (string key in vdic.Keys)
            {
                var var = vdic[key];
                if (var.Index == index)
                {
                    if (var.Datatype.SubindexAccessSupported == true)
                    {
                        //Subindexアクセスがサポートされている場合
                        if (var.Datatype.Type == "ArrayT")
                        {
                            foreach (var arrayitem in var.Datatype.ArrayItem)
                            {
                                if (arrayitem.Subindex == subindex)
                                {
                                    arrayitem.projectValue = value.ToString();
                                    return;
                                }
                            }
                        }
                        else if (var.Datatype.Type == "RecordT")
                        {
                            foreach (var recorditem in var.Datatype.RecordItem)
                            {
                                if (recorditem.Subindex == subindex)
                                {
                                    recorditem.projectValue = value.ToString();
                                    return;
                                }
                            }
                        }
                        else
                        {
                            if (var.Datatype.Subindex == subindex)
                            {
                                var.Datatype.projectValue = value.ToString();
                                return;
                            }
                        }
                    }
                    else
                    {
                        //Subindexアクセスがサポートされていない場合
                        if (var.Datatype.Type == "ArrayT")
                        {
                            foreach (var arrayitem in var.Datatype.ArrayItem)
                            {
                                if (arrayitem.Subindex == subindex)
                                {
                                    arrayitem.projectValue = value.ToString();
                                    break;
                                }
                            }
                            return;
                        }
                        else if (var.Datatype.Type == "RecordT")
                        {
                            foreach (var recorditem in var.Datatype.RecordItem)
                            {
                                if (recorditem.Subindex == subindex)
                                {
                                    recorditem.projectValue = value.ToString();
                                    break;
                                }
                            }
                            return;
                        }
                        else
                        {
                            var.Datatype.projectValue = value.ToString();
                            return;
                        }

                    }
                }
            }
        }
        /// <summary>
        /// デバイスのパラメータ情報変数をProjectデータに格納する
        /// </summary>
        /// <param name="port">ポート番号</param>
        /// <param name="vdic">Variable辞書</param>
        public void UpdateVariableProjectValue(int port, Dictionary<string, Variable> vdic)
        {
            // Fills each variable's project values from the port's parameter list, matched by
            // index and subindex, and falls back to item or variable defaults. Simple variables
            // without subindex access match by index only, and are left untouched when the list is
            // empty.
            foreach (var key in vdic.Keys)
            {
                var var = vdic[key];
                var index = var.Index;
                if (var.Datatype.Type == "RecordT")
                {
                    for (int i = 0; i < var.Datatype.RecordItem.Count; i++)
                    {
                        var subindex = var.Datatype.RecordItem[i].Subindex;
                        var paramInfo = Devices[port].parameterInfoList.FirstOrDefault(p => p.ParameterInfo != null && p.ParameterInfo.Index == index &&
                        p.ParameterInfo.Subindex == subindex);

                        if (paramInfo != null && paramInfo.ProjectValue != null)
                        {
                            var.Datatype.RecordItem[i].projectValue = paramInfo.ProjectValue;
                        }
                        else
                        {
                            var.Datatype.RecordItem[i].projectValue = var.Datatype.RecordItem[i].DefalutValue;
                        }
                    }
                }
                else if (var.Datatype.Type == "ArrayT")
                {
                    for (int i = 0; i < var.Datatype.ArrayItem.Count; i++)
                    {
                        var subindex = var.Datatype.ArrayItem[i].Subindex;
                        var paramInfo = Devices[port].parameterInfoList.FirstOrDefault(p => p.ParameterInfo != null && p.ParameterInfo.Index == index &&
                        p.ParameterInfo.Subindex == subindex);

                        if (paramInfo != null && paramInfo.ProjectValue != null)
                        {
                            var.Datatype.ArrayItem[i].projectValue = paramInfo.ProjectValue;
                        }
                        else
                        {
                            var.Datatype.ArrayItem[i].projectValue = var.Datatype.ArrayItem[i].DefalutValue;
                        }
                    }
                }
                else if (var.Datatype.SubindexAccessSupported == true)
                {
                    var subindex = var.Datatype.Subindex;
                    var paramInfo = Devices[port].parameterInfoList.FirstOrDefault(p => p.ParameterInfo != null && p.ParameterInfo.Index == index &&
                    p.ParameterInfo.Subindex == subindex);

                    if (paramInfo != null && paramInfo.ProjectValue != null)
                    {
                        var.Datatype.projectValue = paramInfo.ProjectValue;
                    }
                    else
                    {
                        var.Datatype.projectValue = var.DefaultValue;
                    }
                }
                else
                {
                    //デフォルト値を表示 ParameterInfoListの件数で判別
                    if (Devices[port].parameterInfoList.Count > 0)
                    {
                        var paramInfo = Devices[port].parameterInfoList.FirstOrDefault(p => p.ParameterInfo != null && p.ParameterInfo.Index == index);

                        if (paramInfo != null && paramInfo.ProjectValue != null)
                        {
                            var.Datatype.projectValue = paramInfo.ProjectValue;
                        }
                        else
                        {
                            var.Datatype.projectValue = var.DefaultValue;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 変数のプロジェクト値と実機の値を再取得する
        /// </summary>
        /// <param name="port">ポートの番号</param>
        private void UpdateVariableDicValue(int port, IODD.IODD iodd, Action<Double> progress = null)
        {
            // Fills project values from the parameter list first, then device values from the
            // hardware; only the second step makes network reads.
            var vdic = iodd.GetVariableDic();
            UpdateVariableProjectValue(port, vdic);

            //デバイスからパラメータを取得
            UpdateVariableDeviceValue(port, vdic, progress);
        }

        /// <summary>
        /// プロセスデータ用にIODD情報を作成する
        /// </summary>
        /// <param name="port">ポート番号</param>
        /// <param name="iodd">IODD情報</param>
        private void CreateIoddInfoForProcessData(int port, IODD.IODD iodd)
        {
            // Unlike CreateIoddInfoForDevices, this neither fills variable values nor builds the
            // condition-based parameter info, and it reads nothing from the device.
            iodd.ReadDeviceIODD();       // IODD読込 &　デバイスパラメータ取得
            iodd.ReadStdIODD();
            iodd.ReadIODDUnit();
            iodd.GetDatatypeDic();        //  データタイプの辞書取得

            iodd.CreateVariableDic();

            iodd.GetMenuDic();            //  メニュー情報取得    

            iodd.GetProcessDataInfo();    //  プロセスデータ取得

            iodd.GetGradientFromProcessDataRef();

            iodd.CreateEventInfoDic();
            
        }

        private void CreateIoddInfoForParameters(int port, IODD.IODD iodd)
        {
            iodd.ReadDeviceIODD();       // IODD読込 &　デバイスパラメータ取得
            iodd.ReadStdIODD();
            iodd.ReadIODDUnit();
            iodd.GetDatatypeDic();        //  データタイプの辞書取得

            iodd.CreateVariableDic();     //  Variables取得

            UpdateVariableDicValue(port, iodd);

            iodd.CreateParameterInfoForCondition();
        }

        private void CreateIoddInfoForDevices(int port, IODD.IODD iodd)
        {
            // Runs the same loading steps as for process data, plus project values from the
            // current parameter list, device values read from the hardware, and the
            // condition-based parameter info. It therefore needs a live connection to get device
            // values.
            iodd.ReadDeviceIODD();       // IODD読込 &　デバイスパラメータ取得
            iodd.ReadStdIODD();
            iodd.ReadIODDUnit();

            iodd.GetDatatypeDic();        //  データタイプの辞書取得

            iodd.CreateVariableDic();     //  Variables取得

            iodd.GetMenuDic();            //  メニュー情報取得    

            iodd.GetProcessDataInfo();    //  プロセスデータ取得

            iodd.GetGradientFromProcessDataRef();

            UpdateVariableProjectValue(port, iodd.GetVariableDic());

            UpdateVariableDicValue(port, iodd);

            iodd.CreateParameterInfoForCondition();

            iodd.CreateEventInfoDic();

        }
        /// <summary>
        /// 受信したバイトデータを、データ型に従った値に変換する
        /// </summary>
        /// <param name="dataType">データ型</param>
        /// <param name="bitLength">ビット長</param>
        /// <param name="bytes">受信データ</param>
        /// <returns>変換した値、失敗時はnull</returns>
        private object GetDeviceValueByResponse(string dataType, int bitLength, byte[] bytes)
        {
            // Replies arrive most significant byte first. Numeric and octet types reverse the
            // reply in place, so the caller's array ends up reversed. IntegerT then picks a width
            // from the bit length: 01 02 with 16 bits reverses to 02 01 and reads 258. BooleanT
            // and text types read bytes[0], so callers pass at least one byte.
            object retval;
            switch (dataType)
            {
                case "BooleanT":
                    retval = bytes[0] != 0;
                    break;
                case "IntegerT":
                    Array.Reverse(bytes);
                    if (bitLength <= 8)
                    {
                        retval = (sbyte)bytes[0];
                    }
                    else if (bitLength <= 16)
                    {
                        retval = BitConverter.ToInt16(bytes);
                    }
                    else if (bitLength <= 32)
                    {
                        retval = BitConverter.ToInt32(bytes);
                    }
                    else if (bitLength <= 64)
                    {
                        retval = BitConverter.ToInt64(bytes);
                    }
                    else
                    {
                        logger.Error("Invalid bitLength " + bitLength.ToString() + " for IntegerT.");
                        return null;
                    }
                    break;
                // UIntegerT pads to eight bytes after the reversal, so 00 64 gives 100 as a ulong
                // whatever the bit length.
                case "UIntegerT":
                    Array.Reverse(bytes);
                    if (bytes.Length < 8)
                    {
                        Array.Resize(ref bytes, 8);
                    }
                    retval = BitConverter.ToUInt64(bytes, 0);
                    break;
                // Float32T pads short replies to four bytes. The reply 3F 80 00 00 reverses to the
                // little-endian form of 1.0.
                case "Float32T":
                    Array.Reverse(bytes);
                    if (bytes.Length < 4)
                    {
                        Array.Resize(ref bytes, 4);
                    }
                    retval = BitConverter.ToSingle(bytes, 0);
                    break;
                // OctetStringT keeps bitLength/8 bytes of the reversed reply and prints them as
                // hex, so the reply AB CD with 16 bits gives CDAB.
                case "OctetStringT":
                    Array.Reverse(bytes);
                    int len = bitLength / 8;
                    Array.Resize(ref bytes, len);
                    retval = BitConverter.ToString(bytes).Replace("-", "");
                    break;
                case "TimeSpanT":
                case "StringT":
                case "TimeT":
                    if ((bytes[0]) == 0)
                    {
                        retval = string.Empty;
                    }
                    else
                    {
                        retval = Encoding.ASCII.GetString(bytes).TrimEnd('\0');
                    }
                    break;
                default:
                    logger.Error("Invalid datatype " + dataType + ".");
                    return null;
            }

            return retval;
        }

        /// <summary>
        /// IO-Linkデバイスにコマンドを送信する際のパラメータチェック
        /// </summary>
        /// <param name="port">ポート番号</param>
        /// <param name="index">送信先のインデックス</param>
        /// <param name="subindex">送信先のサブインデックス</param>
        /// <returns></returns>
        private int CheckDeviceCommandParameter(int port, int index, int subindex, out IOL_Parameter param)
        {
            // Passes only for an IO-Link port whose list has an entry with the exact index and
            // subindex and access rights wo. param is that entry on success and null on any
            // failure.
            param = null;

            if (CheckPortRange(port) == false) return -1;
            if (Devices[port] == null) return -1;
            if (GetDeviceType(port) != DeviceType.IO_Link_Device) return -1;
            if (Devices[port].parameterInfoList == null) return -1;

            param = Devices[port].parameterInfoList.Find(p => p.ParameterInfo.Index == index && p.ParameterInfo.Subindex == subindex);
            if (param == null) return -1;
            // ボタン行は、アクセス可の要件　RWを想定していたRO運用もあったため変更した
            if (param.ParameterInfo.AccessRights != "wo") return -1;

            return 0;
        }

        /// <summary>
        /// The numbers match the M10 select values, so the two convert by a plain cast; None (5) is
        /// also M10 value 5.
        /// </summary>
        public enum IOFunction
        {
            IO_Link_Device, //0
            PNP_Input,      //1
            NPN_Input,      //2
            PNP_Output,     //3
            NPN_Output,     //4
            None            //5
        }

        /// <summary>
        /// GetPortIOSetting returns this as an int and GetCurrentData passes it as a uint to
        /// UnpackProcessDataIn, so the member order is part of those contracts.
        /// </summary>
        public enum DeviceType
        {
            IO_Link_Device, //0
            IO_Link_Device_None,    //1
            SIO,            //2
            ABZ,            //3
            AB,             //4
            SINGLE,         //5
            FREQ,           //6
            HIFREQ,         //7
            None            //8
        }

        /// <summary>
        /// Result of matching the product name. NONE leads to the UR port in Connect and to an
        /// exception in the constructor that takes only a name.
        /// </summary>
        enum EnumNetworkType
        {
            NONE,
            UR,
            SLMP
        }
        /// <summary>
        /// The root element is named ProjectInfo. XmlLang is a field written as the xml:lang
        /// attribute with the value en-us.
        /// </summary>
        [XmlRoot("ProjectInfo")]
        public class MasterParamXmlInfo
        {
            public string MasterProductName { get; set; }
            [XmlAttribute("xml:lang")]
            public string XmlLang = "en-us";

            [XmlElement("MasterParam")]
            public SerializableDictionary<string, ProjectValueInfo> MasterParam { get; set; } = new();

            public MasterParamXmlInfo()
            {
                MasterProductName = string.Empty;
            }
        }

        /// <summary>
        /// Holds exactly one PortParam entry once constructed. Exports fill slot 0 and imports read
        /// only slot 0, so the file carries no port number.
        /// </summary>
        [XmlRoot("ProjectInfo")]
        public class MasterPortParamXmlInfo
        {
            public string MasterProductName { get; set; }

            [XmlArray("MasterPortParam")]
            [XmlArrayItem("PortParam")]
            public SerializableDictionary<string, ProjectValueInfo>[] MasterPortParam { get; set; }

            [XmlAttribute("xml:lang")]
            public string XmlLang = "en-us";

            public MasterPortParamXmlInfo()
            {
                MasterProductName = string.Empty;
                MasterPortParam = new SerializableDictionary<string, ProjectValueInfo>[1];
                MasterPortParam[0] = new SerializableDictionary<string, ProjectValueInfo>();
            }
        }

        /// <summary>
        /// ProjectValue is typed object, so XmlSerializer records the runtime type of each simple
        /// value and a uint comes back as a uint. The default is a boxed int 0.
        /// </summary>
        public class ProjectValueInfo
        {
            public System.Object ProjectValue { get; set; } = 0;
            public ProjectValueInfo()
            { }
        }

        /// <summary>
        /// Holds a single device entry in slot 0, whose items carry only values, in parameter list
        /// order.
        /// </summary>
        [XmlRoot("ProjectInfo")]
        public class DeviceParamXmlInfo
        {
            public string MasterProductName { get; set; }

            [XmlArray("DevicesInfo")]
            [XmlArrayItem("Device")]
            public DevicePortParamXmlInfo[] DeviceParam { get; set; }
            [XmlAttribute("xml:lang")]
            public string XmlLang = "en-us";
            public DeviceParamXmlInfo()
            {
                MasterProductName = string.Empty;
                DeviceParam = new DevicePortParamXmlInfo[1];
                DeviceParam[0] = new DevicePortParamXmlInfo();
            }
        }

        /// <summary>
        /// The import checks vendor and device names against the target port's IODD. The Item list
        /// is then matched by position against that port's readable and writable entries.
        /// </summary>
        public class DevicePortParamXmlInfo
        {
            [XmlElement("Item")]
            public List<ProjectValueInfo> DevicePortParam { get; set; }
            public string VendorName { get; set; } = "";
            public string DeviceName { get; set; } = "";
            public DevicePortParamXmlInfo()
            {
                DevicePortParam = new List<ProjectValueInfo>();
            }
        }
    }
}
