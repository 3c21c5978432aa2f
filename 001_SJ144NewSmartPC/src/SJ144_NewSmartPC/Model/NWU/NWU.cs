using Model.AMP;
using SJ144_NewSmartPC.Model.AMP;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace SJ144_NewSmartPC.Model.NWU
{
    #region NWUクラス
    /// <summary>
    /// NWUクラス
    /// </summary>
    public class NWU : INWU
    {
        #region 応答バイト内の各フィールドのレジスタ名

        /// <summary>
        /// AMP動作指示
        /// </summary>
        public enum AD
        {
            /// <summary>
            /// Request IDs sent as the command field of an AD command; GetADCommand writes them as
            /// two hex digits.
            /// </summary>
            INITIALIZE = 0x10,                                      // 初期化モード移行
            TEACHING_SAMPLING = 0x20,                               // 教示サンプリング
            TEACHING_THRESHOLD = 0x21,                              // 教示しきい値決定
            LASER = 0x22,                                           // レーザオン／オフ
            ZERORESET = 0x23,                                       // ゼロリセット
            BANK_SWITCH = 0x24,                                     // バンク切換え
            TIMING_INPUT = 0x25,                                    // タイミング入力
            RESET_INPUT = 0x26,                                     // リセット入力
            FINDME = 0x27,                                          // FindMe設定
        };

        /// <summary>
        /// データ読出し応答 Data Read Return
        /// </summary>
        public enum DR
        {
            /// <summary>
            /// Attribute IDs used with the unit-management class in DR reads.
            /// </summary>
            UNIT_VERSION = 0x01,                                    // ユニットバージョン
            HARDWARE_VERSION = 0x02,                                // ハードウェアバージョン
            SOFTWARE_VERSION = 0x03,                                // ソフトウェアバージョン
            LOT_NUMBER = 0x04,                                      // ロット番号
            TOTAL_POWERON_TIME = 0x0B,                              // 総通電時間
            CONNECTED_CH = 0x10,                                    // 接続CH情報 
            LOGGING_EXTERNAL_INPUT1 = 0x40,                         // データロギング外入力1

        };

        /// <summary>
        /// データ書き込み応答 Data Write Return
        /// </summary>
        public enum DRDW
        {
            UNIT_VERSION = 0x01,                                    // ユニットバージョン
            HARDWARE_VERSION = 0x02,                                // ハードウェアバージョン
            SOFTWARE_VERSION = 0x03,                                // ソフトウェアバージョン 
            LOT_NUMBER = 0x04,                                      // ロット番号

            /// <summary>
            /// These values are turned into NWUDict by member name, so renaming a member changes
            /// the dictionary keys.
            /// </summary>
            PORTNO = 0x0A,                                          // ポート番号
            TOTAL_POWERON_TIME = 0x0B,                              // 総通電時間 
            NTP_IP_ADDRESS = 0x0C,                                  // NTP IPアドレス
            TIME_ZONE = 0x0D,                                       // タイムゾーン
            TIME_CONFIGURATION = 0x0E,                              // 時刻合わせ
            REGISTER_CONNECTED_CH = 0x11,                           // 登録接続CH情報

            AMOUNT_OF_LOGGINGDATA = 0x20,                           // ロギングデータ保存量
            LOGGING_THINNING_NUM = 0x21,                            // ロギング間引き回数
            LOGGING_OVERWRITE_MODE = 0x23,                          // ロギング格納保護制御関連
            LOGGING_START_CONDITION = 0x24,                         // ロギング開始
            LOGGING_START_CONDITION_CH = 0x25,                      // ロギング開始条件判定CH
            LOGGING_START_CONDITION_JUDGE = 0x26,                   // ロギング開始条件判定
            LOGGING_STOP_CONDITION = 0x27,                          // ロギング終了条件
            LOGGING_STOP_CONDITION_CH = 0x28,                       // ロギング終了条件判定CH
            LOGGING_STOP_CONDITION_JUDGE = 0x29,                    // ロギング終了条件判定
            LOGGING_SAMPLING_TIME = 0x2A,                           // ロギングサンプリング時間
            LOGGING_START_DELAY_TIME = 0x2B,                        // ロギング開始遅延時間

            /// <summary>
            /// ロギングデータ1～20
            /// </summary>
            LOGGING_OUTPUT_DATA1 = 0x2C,
            LOGGING_OUTPUT_DATA2 = 0x2D,
            LOGGING_OUTPUT_DATA3 = 0x2E,
            LOGGING_OUTPUT_DATA4 = 0x2F,
            LOGGING_OUTPUT_DATA5 = 0x30,
            LOGGING_OUTPUT_DATA6 = 0x31,
            LOGGING_OUTPUT_DATA7 = 0x32,
            LOGGING_OUTPUT_DATA8 = 0x33,
            LOGGING_OUTPUT_DATA9 = 0x34,
            LOGGING_OUTPUT_DATA10 = 0x35,
            LOGGING_OUTPUT_DATA11 = 0x36,
            LOGGING_OUTPUT_DATA12 = 0x37,
            LOGGING_OUTPUT_DATA13 = 0x38,
            LOGGING_OUTPUT_DATA14 = 0x39,
            LOGGING_OUTPUT_DATA15 = 0x3A,
            LOGGING_OUTPUT_DATA16 = 0x3B,
            LOGGING_OUTPUT_DATA17 = 0x3C,
            LOGGING_OUTPUT_DATA18 = 0x3D,
            LOGGING_OUTPUT_DATA19 = 0x3E,
            LOGGING_OUTPUT_DATA20 = 0x3F,

            LOGGING_EXTERNAL_INPUT1 = 0x40,                         // データロギング外入力1
            LOGGING_EXTERNAL_INPUT2 = 0x41,                         // ロギング外部入力2
            LOGGING_EXTERNAL_OUTPUT1 = 0x42,                        // ロギング外部出力1
            LOGGING_EXTERNAL_OUTPUT2 = 0x43,                        // ロギング外部出力2

            /// <summary>
            /// Paired with FlowDataNum, which defaults to FLOWDATA_NUM.
            /// </summary>
            FLOWDATA_OUTPUT_SIZE = 0x50                             // フローデータ出力可能量

        };

        /// <summary>
        /// 状態バイト内の各フィールドのレジスタ名
        /// </summary>
        public enum GRGW
        {
            /// <summary>
            /// The value stored under this attribute is TimeFormat, either TIMEFORMAT_TIME or
            /// TIMEFORMAT_DATEANDTIME.
            /// </summary>
            TIME_FORMAT = 0x20,                                     // 時刻表現形式
            PRESENT_TIME = 0x21,                                    // 現在時刻
        };

        /// <summary>
        /// 名称参照読出し応答 Name Read Return
        /// </summary>
        public enum NR
        {
            /// <summary>
            /// Members are not in ascending order; the values, not the order, identify the
            /// attribute.
            /// </summary>
            PRODUCT_NAME = 0x07,
            ETHERNETLINK_MACADDRESS = 0x03
        };

        /// <summary>
        /// 名称参照書込み応答 Name Write Return s
        /// </summary>
        public enum NRNW
        {
            /// <summary>
            /// Sole member of NRNW, so NWUNetDict always holds exactly one entry.
            /// </summary>
            INTERFACE_CONFIG = 0x05
        };

        /// <summary>
        /// ステータス読出し応答 Status Read Return
        /// </summary>
        public enum SR
        {
            /// <summary>
            /// Single status attribute available through SR.
            /// </summary>
            UNIT_ERROR_BIT = 0x05
        };
        #endregion

        /// <summary>
        /// AMP 接続最大数
        /// </summary>
        public const int MAX_AMP_NUM = 16;

        /// <summary>
        /// フロー出力データ 最大サイズ
        /// </summary>
        public const int FLOWDATA_NUM = 300;

        /// <summary>
        /// 時刻表現形式 時刻
        /// </summary>
        public const int TIMEFORMAT_TIME = 219;

        /// <summary>
        /// 時刻表現形式 日付＋時刻
        /// </summary>
        public const int TIMEFORMAT_DATEANDTIME = 207;

        /// <summary>
        /// NWU IPアドレス
        /// </summary>
        private const string NWU_IPADDR = "192.168.250.1";

        /// <summary>
        /// NWU サブネットマスク
        /// </summary>
        private const string NWU_SUBNETMASK = "255.255.255.0";

        /// <summary>
        /// NWU ポート番号
        /// </summary>
        private const int  NWU_PORTNO = 64000;

        /// <summary>
        /// NWU IPアドレス
        /// </summary>
        public string IPAddress { get; set; }

        /// <summary>
        /// NWU サブネットマスク
        /// </summary>
        /// 
        public string SubnetMask { get; set; }

        /// <summary>
        /// NWU MACアドレス
        /// </summary>
        public string MACAddress { get; set; }

        /// <summary>
        /// NWU 機種名
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// 接続しているAMP数
        /// </summary>
        public int AMPNum { get; set; }

        /// <summary>
        /// AMPユニット 最大16セット
        /// </summary>
        public SJ144_NewSmartPC.Model.AMP.AMP[] AMPUnit { get; set; }

        /// <summary>
        /// NWU ユニットバージョン
        /// </summary>
        public string UnitVersion { get; set; }

        /// <summary>
        /// NWU ハードウェアバージョン
        /// </summary>
        public string HardwareVersion { get; set; }

        /// <summary>
        /// NWU ソフトウェアバージョン
        /// </summary>
        public string SoftwareVersion { get; set; }

        /// <summary>
        /// NWU ロット番号
        /// </summary>
        public string LotNumber { get; set; }

        /// <summary>
        /// NWU ポート番号
        /// </summary>
        public uint PortNo { get; set; }

        /// <summary>
        /// NWU 総通電時間
        /// </summary>
        public ulong TotalPoweronTime { get; set; }

        /// <summary>
        /// NWU NTPServer IPアドレス
        /// </summary>
        public string NTPServerIP { get; set; }

        /// <summary>
        /// NWU タイムゾーン
        /// </summary>
        public uint TimeZone { get; set; }

        /// <summary>
        /// NWU 時刻合わせ
        /// </summary>
        public uint TimeConfiguration { get; set; }

        /// <summary>
        /// NWU 接続CH情報
        /// </summary>
        public byte ConnectedCH { get; set; }

        /// <summary>
        /// NWU ロギングデータ保存量
        /// </summary>
        public uint AmountOfLoggingData { get; set; }

        /// <summary>
        /// NWU ロギング間引き回数
        /// </summary>
        public uint LoggingThinningNumber { get; set; }

        /// <summary>
        /// NWU タイムスタンプ挿入
        /// </summary>
        public byte InsertTimestamp {get; set;} 

        /// <summary>
        /// NWU オーバーライトモード
        /// </summary>
        public byte OverwriteMode { get; set; }

        /// <summary>
        /// NWU ロギング開始条件
        /// </summary>
        public byte LoggingStartCondition { get; set; }

        /// <summary>
        /// NWU ロギング開始条件判定CH
        /// </summary>
        public byte LoggingStartConditionCh { get; set; }

        /// <summary>
        /// NWU ロギング開始条件判定
        /// </summary>
        public byte LoggingStartConditionJudge { get; set; }

        /// <summary>
        /// NWU ロギング終了条件
        /// </summary>
        public byte LoggingStopCondition { get; set; }

        /// <summary>
        /// NWU ロギング終了条件判定CH
        /// </summary>
        public byte LoggingStopConditionCh { get; set; }

        /// <summary>
        /// NWU ロギング終了条件判定
        /// </summary>
        public byte LoggingStopConditionJudge { get; set; }

        /// <summary>
        /// NWU ロギングサンプリング時間
        /// </summary>
        public uint SamplingTime { get; set; }

        /// <summary>
        /// NWU ロギング開始遅延時間
        /// </summary>
        public uint LoggingStartDelayTime { get; set; }

        /// <summary>
        /// NWU ロギングデータ項目1
        /// </summary>
        public byte OutputData1 { get; set; }
        /// <summary>
        /// NWU ロギングデータ項目2
        /// </summary>
        public byte OutputData2 { get; set; }

        /// <summary>
        /// NWU ロギングデータ項目3
        /// </summary>
        public byte OutputData3 { get; set; }
        /// <summary>
        /// NWU ロギングデータ項目4
        /// </summary>
        public byte OutputData4 { get; set; }

        /// <summary>
        /// NWU ロギングデータ項目5
        /// </summary>
        public byte OutputData5 { get; set; }
        /// <summary>
        /// NWU ロギングデータ項目6
        /// </summary>
        public byte OutputData6 { get; set; }

        /// <summary>
        /// NWU ロギングデータ項目7
        /// </summary>
        public byte OutputData7 { get; set; }
        /// <summary>
        /// NWU ロギングデータ項目8
        /// </summary>
        public byte OutputData8 { get; set; }

        /// <summary>
        /// NWU ロギングデータ項目9
        /// </summary>
        public byte OutputData9 { get; set; }
        /// <summary>
        /// NWU ロギングデータ項目10
        /// </summary>
        public byte OutputData10 { get; set; }

        /// <summary>
        /// NWU ロギングデータ項目11
        /// </summary>
        public byte OutputData11 { get; set; }
        /// <summary>
        /// NWU ロギングデータ項目12
        /// </summary>
        public byte OutputData12 { get; set; }

        /// <summary>
        /// NWU ロギングデータ項目13
        /// </summary>
        public byte OutputData13 { get; set; }
        /// <summary>
        /// NWU ロギングデータ項目14
        /// </summary>
        public byte OutputData14 { get; set; }

        /// <summary>
        /// NWU ロギングデータ項目15
        /// </summary>
        public byte OutputData15 { get; set; }
        /// <summary>
        /// NWU ロギングデータ項目16
        /// </summary>
        public byte OutputData16 { get; set; }

        /// <summary>
        /// NWU ロギングデータ項目17
        /// </summary>
        public byte OutputData17 { get; set; }
        /// <summary>
        /// NWU ロギングデータ項目18
        /// </summary>
        public byte OutputData18 { get; set; }

        /// <summary>
        /// NWU ロギングデータ項目19
        /// </summary>
        public byte OutputData19 { get; set; }
        /// <summary>
        /// NWU ロギングデータ項目20
        /// </summary>
        public byte OutputData20 { get; set; }

        /// <summary>
        /// NWU ロギング外部入力1
        /// </summary>
        public byte ExternalInput1 { get; set; }

        /// <summary>
        /// NWU ロギング外部入力2
        /// </summary>
        public byte ExternalInput2 { get; set; }

        /// <summary>
        /// NWU ロギング外部出力1
        /// </summary>
        public byte ExternalOutput1 { get; set; }

        /// <summary>
        /// NWU ロギング外部出力2
        /// </summary>
        public byte ExternalOutput2 { get; set; }

        /// <summary>
        /// NWU フロー出力可能量
        /// </summary>
        public int FlowDataNum { get; set; }

        /// <summary>
        /// NWU  時刻表現形式
        /// </summary>
        public int TimeFormat { get; set; }

        /// <summary>
        /// NWU設定情報用ディクショナリー
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, int> NWUNetDict { get; set; }

        /// <summary>
        /// NWU設定情報用ディクショナリー
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, int> NWUDict { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public NWU()
        {
            // Defaults use the unit's fixed factory address, mask and port until real values are
            // read or set.
            IPAddress = NWU_IPADDR;
            SubnetMask = NWU_SUBNETMASK;
            MACAddress = string.Empty;
            ProductName = string.Empty;
            // AMPNum starts at 1 while all MAX_AMP_NUM slots are allocated; it counts connected
            // amplifiers, not array length.
            AMPNum = 1;
            // The array always has MAX_AMP_NUM entries, each non-null, so code can index any slot
            // 0..15 without a null check.
            AMPUnit = new SJ144_NewSmartPC.Model.AMP.AMP[MAX_AMP_NUM];
            for (int i = 0;i < MAX_AMP_NUM;i++)
            {
                AMPUnit[i] = new SJ144_NewSmartPC.Model.AMP.AMP();
            }
            UnitVersion = string.Empty;
            HardwareVersion = string.Empty;
            SoftwareVersion = string.Empty;
            LotNumber = string.Empty;
            PortNo = NWU_PORTNO;
            TotalPoweronTime = 0;
            NTPServerIP = "0.0.0.0";
            TimeZone = 0x0f;
            TimeConfiguration = 0x00;
            ConnectedCH = 0x00;
            // Logging defaults: 180000 stored records, thinning 1, sampling time 1, no start
            // delay.
            AmountOfLoggingData = 180000;
            LoggingThinningNumber = 1;
            InsertTimestamp = 0x00;
            OverwriteMode = 0x00;
            LoggingStartCondition = 0x00;
            LoggingStartConditionCh = 0x01;
            LoggingStartConditionJudge = 0x01;
            LoggingStopCondition = 0x00;
            LoggingStopConditionCh = 0x01;
            LoggingStopConditionJudge = 0x01;
            SamplingTime = 1;
            LoggingStartDelayTime = 0;
            // Items 1..16 default to codes 1..16 in order; items 17..20 default to 0.
            OutputData1 = 0x01;
            OutputData2 = 0x02;
            OutputData3 = 0x03;
            OutputData4 = 0x04;
            OutputData5 = 0x05;
            OutputData6 = 0x06;
            OutputData7 = 0x07;
            OutputData8 = 0x08;
            OutputData9 = 0x09;
            OutputData10 = 0x0a;
            OutputData11 = 0x0b;
            OutputData12 = 0x0c;
            OutputData13 = 0x0d;
            OutputData14 = 0x0e;
            OutputData15 = 0x0f;
            OutputData16 = 0x10;
            OutputData17 = 0x00;
            OutputData18 = 0x00;
            OutputData19 = 0x00;
            OutputData20 = 0x00;
            ExternalInput1 = 0x00;
            ExternalInput2 = 0x00;
            ExternalOutput1 = 0x00;
            ExternalOutput2 = 0x00;
            FlowDataNum = FLOWDATA_NUM;
            TimeFormat = TIMEFORMAT_TIME;
            // Dictionaries map each enum member name to its numeric ID, e.g. "PORTNO" -> 10; they
            // are excluded from XML serialization and rebuilt here on construction.
            NWUNetDict = Enum.GetValues(typeof(NRNW)).Cast<NRNW>().ToDictionary(k => k.ToString(), v => (int)v);
            NWUDict = Enum.GetValues(typeof(DRDW)).Cast<DRDW>().ToDictionary(k => k.ToString(), v => (int)v);
        }

        /// <summary>
        /// DeepCpoy
        /// </summary>
        /// <returns></returns>
        public NWU DeepCopy()
        {
            // The member-wise clone shares AMPUnit and both dictionaries with the source; only
            // AMPUnit is replaced below, so the dictionaries remain shared between copies.
            NWU clonedObject = (NWU)this.MemberwiseClone();

            // AMPUnitをディープコピー
            if( clonedObject.AMPUnit != null )
            {
                // A fresh array of MAX_AMP_NUM copies each amplifier; every source slot must be
                // non-null or DeepCopy throws.
                clonedObject.AMPUnit = new SJ144_NewSmartPC.Model.AMP.AMP[MAX_AMP_NUM];
                for (int i = 0; i < MAX_AMP_NUM; i++)
                {
                    clonedObject.AMPUnit[i] = AMPUnit[i].DeepCopy();
                }
            }
            return clonedObject;
        }
    }

    #endregion
}
