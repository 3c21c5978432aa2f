/*
 * Connects the PC screens to a networked sensor unit with up to sixteen amplifier channels. It
 * keeps SensorNWUSetting as the device's view of the settings and ProjectNWUSetting as the project
 * file's view. Read and Write methods move settings between the device and SensorNWUSetting
 * through retried commands, while the Copy and Compare methods copy or compare values between the
 * two models. GetSensingData and GetSensingFlowData decode measurement packets into sixteen
 * DataBuffer slots. GetSuperPositionData runs a start/stop trigger state machine across calls,
 * using GetDataFlg, DataCount, loggingSkipCounter and the previous-sample fields, and feeds
 * CalcStatisticsValue. Projects are saved and loaded as XML, and master data as CSV.
 */
using Model.AMP;
using SJ144_NewSmartPC.Model.ChartSettings;
using SJ144_NewSmartPC.Model.DataBuffer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Xml.Serialization;
using System.Text;
using System.IO;
using NLog;

namespace SJ144_NewSmartPC.Model.MonitorTool
{
    /// <summary>
    /// MonitorTool
    /// </summary>
    public class MonitorTool
    {
        #region static object
        /// <summary>
        /// Nwu status の エラーフラグ
        /// </summary>
        public const int NWUSTATUS_ERROR = 0x0020 * 4;

        /// <summary>
        /// Nwu status の 外部入力フラグ
        /// </summary>
        public const int NWUSTATUS_OUTERINPUT = 0x0001 * 3;

        /// <summary>
        /// 機能ステータス の enable フラグ
        /// </summary>
        public const int AMPSTATUS_ENABLE = 0x0001 * 2;

        /// <summary>
        /// 機能ステータス の warning フラグ
        /// </summary>
        public const int AMPSTATUS_WARNING = 0x0001 * 4;

        /// <summary>
        /// 機能ステータス の error フラグ
        /// </summary>
        public const int AMPSTATUS_ERROR = 0x0001 * 8;

        /// <summary>
        /// 機能ステータス の レーザーフラグ
        /// </summary>
        public const int AMPSTATUS_LAZER = 0x0001 * 16;

        /// <summary>
        /// 機能ステータス の 外部入力1フラグ
        /// </summary>
        public const int AMPSTATUS_OUTERINPUT1 = 0x0001 * 16;

        /// <summary>
        /// 機能ステータス の ゼロリセットフラグ
        /// </summary>
        public const int AMPSTATUS_ZERORESET = 0x0001 * 32;

        /// <summary>
        /// 機能ステータス の 外部入力2フラグ
        /// </summary>
        public const int AMPSTATUS_OUTERINPUT2 = 0x0001 * 32;

        /// <summary>
        /// 機能ステータス の タイミングフラグ
        /// </summary>
        public const int AMPSTATUS_TIMING = 0x0001 * 64;

        /// <summary>
        /// 機能ステータス の リセットフラグ
        /// </summary>
        public const int AMPSTATUS_RESET = 0x0001 * 128;

        /// <summary>
        /// 測定結果 の High High フラグ
        /// </summary>
        public const int AMPOUTPUT_HIGHHIGH = 0x0001;

        /// <summary>
        /// 測定結果 の Low Low フラグ
        /// </summary>
        public const int AMPOUTPUT_LOWLOW = 0x0001 * 2;

        /// <summary>
        /// 測定結果 の High フラグ
        /// </summary>
        public const int AMPOUTPUT_HIGH = 0x0001 * 4;

        /// <summary>
        /// 測定結果 の PASS フラグ
        /// </summary>
        public const int AMPOUTPUT_PASS = 0x0001 * 8;

        /// <summary>
        /// 測定結果 の Low フラグ
        /// </summary>
        public const int AMPOUTPUT_LOW = 0x0001 * 16;

        /// <summary>
        /// 測定結果 の error フラグ
        /// </summary>
        public const int AMPOUTPUT_ERROR = 0x0001 * 32;

        /// <summary>
        /// 測定結果 の 判定結果のフラグ
        /// </summary>
        public const int AMPOUTPUT_JUDGEMENTRESULT = 4 + 8 + 16;

        /// <summary>
        /// 外部入力1フラグ
        /// </summary>
        public const int OUTERINPUT_NO1 = 1;

        /// <summary>
        /// 外部入力2フラグ
        /// </summary>
        public const int OUTERINPUT_NO2 = 2;

        //実測定値ヘッダのオフセット
        const int MA_HEADER_OFFSET = 3;
        //外部入力値のオフセット
        const int MA_OUTERINPUT_OFFSET = 10;
        //実測定本体のオフセット
        const int MA_BODY_OFFSET = 12;
        //１Byteのオフセット
        const int MA_BYTE_OFFSET = 1;
        //測定結果のオフセット
        const int MA_MEASUERMENT_OFFSET = 4;
        //タイムスタンプの大きさ
        const int MA_TIMESTAMP_SIZE = 6;
        //実測定値本体の大きさ
        const int MA_BODY_SIZE = 11;
        //測定値の大きさ
        const int MA_MEASUREMENT_SIZE = 4;

        //フローデータヘッダのオフセット
        const int MF_HEADER_OFFSET = 5;
        //１Byteのオフセット
        const int MF_BYTE_OFFSET = 1;
        //チェックサム、CR、LFのオフセット
        const int MF_SUMCRLF_OFFSET = 4;
        //フローデータの１パケット内の件数
        const int MF_PACK_NUM = 3;
        //フローデータのタイムスタンプの大きさ
        const int MF_TIMESTAMP_SIZE = 12;
        //フローデータの測定値の大きさ
        const int MF_MEASUREMENT_SIZE = 4;
        //判定結果～外部出力３の大きさ
        const int MF_RESDATA_SIZE = 6;
        //予約～判定結果反転の大きさ
        const int MF_RESERVE_SIZE = 15;

        //NWU設定項目数
        const int NWU_SETTING_NUM = 281;
        //比較対象が同じ
        const int COMPARE_SAME = 0;
        //比較対象が違う
        const int COMPARE_DIFF = 1;
        //設定値が差異あり
        const int SETTING_DIFFERENCIAL = -3;
        //設定値が差異なし
        const int SETTING_SAME = 0;
        //測定間隔の最小限
        const int SAMPLING_MIN = 0;
        //測定間隔の最大限
        const int SAMPLING_MAX = 9;
        //平均処理の最小限
        const int AVETIME_MIN = 0;
        //平均処理の最大限
        const int AVETIME_MAX = 12;
        //閾値の最大限
        const int THRESHOLD_MAX = 999999999;
        //閾値の最小限
        const int THRESHOLD_MIN = -999999999;
        //閾値表示倍数
        const double THRESHOLD_DISPLAY_COFF = 1E5;
        //リトライ回数
        const int RETRY_COUNT = 3;
        //Stopトリガータイムアウト値
        const int STOPTRIGGER_TIMEOUT = 60 * 1000;
        #endregion

        #region LoggerInitialize
        /// <summary>
        /// Loggerオブジェクトのインスタンス作成
        /// </summary>
        public static readonly Logger logger = LogManager.GetCurrentClassLogger();
        #endregion

        #region public methods
        /// <summary>
        /// sensor設定値
        /// </summary>
        public NWU.NWU SensorNWUSetting
        {
            // Model of what the device holds. The Get* readers fill it, the Set* writers send it
            // to the device, and the Copy methods change it from the project.
            get;
            set;
        }

        /// <summary>
        /// project設定値
        /// </summary>
        public NWU.NWU ProjectNWUSetting
        {
            // Model of the project's unit and AMP settings. It is the same object as
            // projectData.nwuSettings, so it is what WriteProjectSettingToFile saves.
            get;
            set;
        }

        /// <summary>
        /// 画面保持設定値
        /// </summary>
        public ChartSettings.ChartSettings ScreenSettings
        {
            // Chart settings for the trend, superposition and master-difference screens. They are
            // shared with projectData, so they are saved with the project.
            get;
            set;
        }

        /// <summary>
        /// 通信ユーティリティクラスのポインタ
        /// </summary>
        NetworkInfo.NetworkInfo NetworkInfo
        {
            // Transport object that every device request goes through. Its ResponseBuffer holds
            // the latest reply, and all the response parsers in this class read from that buffer.
            get;
            set;
        }

        /// <summary>
        /// データバッファのポインタ
        /// </summary>
        DataBuffer.DataBuffer[] SensorDataBuffer
        {
            // Sixteen per-channel buffers holding current values, flow-data queues, master data
            // and feature queues. Only slots 0 to 3 are used for master and feature data, one slot
            // per analysis tab.
            get;
            set;
        }

        /// <summary>
        /// 設定変更フラグ
        /// </summary>
        public bool ChangeSettingFlg
        {
            get;
            set;
        }

        /// <summary>
        /// 通信状態フラグ
        /// </summary>
        public bool ConnectNWUFlg
        {
            // Set only after a successful Connect and cleared only by a successful DisConnect. The
            // device read and write entry points check it first.
            get;
            set;
        }

        /// <summary>
        /// True while a trigger-started capture is running. It survives between
        /// GetSuperPositionData calls so that one group can span several flow batches.
        /// ResetFlowdataPosition clears it.
        /// </summary>
        bool GetDataFlg
        {
            get;
            set;
        }

        /// <summary>
        /// Number of samples captured in the current group. It is reset when a start trigger is
        /// accepted, and it is compared with the time, point-count and stopTriggerLimit stop
        /// conditions. In master-difference mode it also indexes criteriaData.
        /// </summary>
        int DataCount
        {
            get;
            set;
        }

        /// <summary>
        /// Measured value of the last trigger-channel sample. NaN means no sample has been seen
        /// since construction or since InitializeFeatureValue.
        /// </summary>
        double previousMeasuredValue
        {
            get;
            set;
        }

        /// <summary>
        /// process
        /// </summary>
        public int iProgress;

        /// <summary>
        /// available card number counter
        /// </summary>
        public int iAllNum;

        /// <summary>
        /// previous judgementResult
        /// </summary>
        int previousJudgementResult;

        /// <summary>
        /// previous ampStatus
        /// </summary>
        int previousAmpStatus;

        /// <summary>
        /// previous outerInput
        /// </summary>
        int previousOuterInput;

        /// <summary>
        /// Nwu status (error, warning, input) value
        /// </summary>
        public int NWUErrorStatus;

        /// <summary>
        /// プロジェクト情報構造体
        /// </summary>
        public class Project
        {
            /// <summary>
            /// XmlSerializer writes and reads both properties, so they need a public get and set
            /// for the project file to round-trip.
            /// </summary>
            public NWU.NWU nwuSettings { get; set; }

            public ChartSettings.ChartSettings chartSettings { get; set; }
        }

        /// <summary>
        /// プロジェクト情報のインスタンス
        /// </summary>
        Project projectData;

        /// <summary>
        /// MonitorTool level error info struct
        /// </summary>
        public class MonitorToolErrorInfo
        {
            /// <summary>
            /// Method name
            /// </summary>
            public string Method { get; set; }

            /// <summary>
            /// MonitorToolErrorInfo key
            /// </summary>
            public string Key { get; set; }

            /// <summary>
            /// MonitorToolErrorInfo value
            /// </summary>
            public string Value { get; set; }

            /// <summary>
            /// A new instance starts with Method, Key and Value all empty.
            /// </summary>
            public MonitorToolErrorInfo()
            {
                Init();
            }

            public void Init()
            {
                Method = string.Empty;
                Key = string.Empty;
                Value = string.Empty;
            }
        }

        /// <summary>
        /// Describes the last failure as a method name, a setting key and a value. Many helpers
        /// fill it, and most do not clear it on success, so reset it with
        /// InitializeMonitorToolErrorInfo before an operation whose error text should stand alone.
        /// </summary>
        public MonitorToolErrorInfo mErrorInfo { get; set; }

        /// <summary>
        /// Hard cap on the number of samples in one captured group, whatever the stop condition.
        /// The constructor sets it to 60000.
        /// </summary>
        public int stopTriggerLimit
        {
            get; set;
        }

        /// <summary>
        /// Counter that thins out start triggers. It is -1 until the first start is accepted, then
        /// counts the firings skipped until TriggerStartSamplingInterval is reached.
        /// </summary>
        int loggingSkipCounter
        {
            get; set;
        }

        /// <summary>
        /// Reference curves per tab for master-difference mode. GetMasterData copies them in, and
        /// ClearMasterData sets them back to null.
        /// </summary>
        double[][] criteriaData
        {
            get; set;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MonitorTool()
        {
            //中身の初期化
            NetworkInfo = new NetworkInfo.NetworkInfo();
            // Sixteen slots are created because channel loops and checks here index
            // SensorDataBuffer from 0 to 15. Every slot must exist before GetSensingFlowData
            // clears and fills them all.
            SensorDataBuffer = new DataBuffer.DataBuffer[16];
            for (int i = 0; i < 16; i++) {
                SensorDataBuffer[i] = new DataBuffer.DataBuffer();
            }
            ChangeSettingFlg = false;
            ConnectNWUFlg = false;
            GetDataFlg = false;
            DataCount = 0;
            // NaN marks that no trigger sample has been seen. The first sample
            // GetSuperPositionData processes is then used only to set the previous values, and
            // InitializeFeatureValue restores the NaN.
            previousMeasuredValue = Double.NaN;
            previousJudgementResult = 0;
            previousAmpStatus = 0;
            previousOuterInput = 0;
            SensorNWUSetting = new NWU.NWU();
            ProjectNWUSetting = new NWU.NWU();
            ScreenSettings = new ChartSettings.ChartSettings();
            projectData = new Project();
            // projectData shares the same NWU and chart objects as ProjectNWUSetting and
            // ScreenSettings, so edits through either path are what WriteProjectSettingToFile
            // serialises. Methods that replace one of these objects also reassign the other so
            // they keep pointing at the same object.
            projectData.nwuSettings = ProjectNWUSetting;
            projectData.chartSettings = ScreenSettings;
            mErrorInfo = new MonitorToolErrorInfo();
            // -1 means no start trigger has been accepted since the last reset. The next trigger
            // that fires is then taken at once, and counting starts from 0.
            loggingSkipCounter = -1;
            // The group-size cap starts at 60000 samples. GetSuperPositionData applies it on top
            // of whatever stop condition is selected.
            stopTriggerLimit = STOPTRIGGER_TIMEOUT;
            // Four slots, one per analysis tab, each null until GetMasterData stores a reference
            // curve. Master-difference mode queues no difference for a tab whose slot is null.
            criteriaData = new double[4][];
            iAllNum = 0;
            iProgress = 0;
            NWUErrorStatus = 0;
        }

        /// <summary>
        /// センサへの接続
        /// </summary>
        /// <param name="ipaddr">IPアドレス</param>
        /// <returns>true:成功,false:失敗</returns>
        public bool Connect(string ipaddr)
        {
            // The previous address is kept so that a failed attempt leaves NetworkInfo pointing
            // where it did before the call.
            var prevIPAddr = this.NetworkInfo.IPAddr;
            // A second Connect while already connected is refused rather than reopening the link,
            // so DisConnect must be called first.
            if (ConnectNWUFlg) {
                return false;
            }

            // Validation uses IPAddress.TryParse, so IPv6 text and the short IPv4 forms it accepts
            // also pass. Null or empty text fails here before any network call is made.
            if (!CheckIPAddr(ipaddr)) {
                return false;
            }

            this.NetworkInfo.IPAddr = ipaddr;
            var retryCount = 0;
            // Up to three attempts are made. NetworkInfo.Connect returning 0 means success and
            // ends the loop early, leaving retryCount below 3.
            for (; retryCount < RETRY_COUNT; retryCount++) {
                if (this.NetworkInfo.Connect() == 0) {
                    break;
                }
            }

            // retryCount only reaches 3 when every attempt failed, which is the loop's only
            // failure signal.
            if (retryCount == RETRY_COUNT) {
                this.NetworkInfo.IPAddr = prevIPAddr;
                return false;
            }

            // The flag gates DisConnect, ReadNWUSettingFromSensor and WriteNWUSettingToSensor, so
            // it is set only after a real connection.
            ConnectNWUFlg = true;
            return true;
        }

        /// <summary>
        /// センサへの接続
        /// </summary>
        /// <param name="ipaddr">IPアドレス</param>
        /// <param name="portno">ポート番号</param>
        /// <returns>true:成功,false:失敗</returns>
        public bool Connect(string ipaddr, int portno)
        {
            // Both the address and the port are captured so both can be rolled back together if
            // all three attempts fail.
            var prevIPAddr = this.NetworkInfo.IPAddr;
            var prevPortNo = this.NetworkInfo.PortNo;
            if (ConnectNWUFlg) {
                return false;
            }

            if (!CheckIPAddr(ipaddr)) {
                return false;
            }

            // The port must be 0 to 65535 inclusive, and 0 passes the check.
            if (!CheckPortNoRange(portno)) {
                return false;
            }

            this.NetworkInfo.IPAddr = ipaddr;
            this.NetworkInfo.PortNo = portno;
            var retryCount = 0;
            for (; retryCount < RETRY_COUNT; retryCount++) {
                if (this.NetworkInfo.Connect() == 0) {
                    break;
                }
            }

            // Both values are rolled back, so GetNetworkConfigFromSensor still reports the last
            // pair that was in place after a failed connect.
            if (retryCount == RETRY_COUNT) {
                this.NetworkInfo.IPAddr = prevIPAddr;
                this.NetworkInfo.PortNo = prevPortNo;
                return false;
            }

            ConnectNWUFlg = true;
            return true;
        }

        /// <summary>
        /// センサとの切断
        /// </summary>
        /// <returns>true:成功,false:失敗</returns>
        public bool DisConnect()
        {
            // Disconnecting while not connected returns false without touching the network.
            if (!ConnectNWUFlg) {
                return false;
            }

            // Only -1 from NetworkInfo.Disconnect counts as failure. In that case ConnectNWUFlg
            // stays true, so the caller can retry.
            if (this.NetworkInfo.Disconnect() == -1) {
                return false;
            }

            ConnectNWUFlg = false;
            return true;
        }

        /// <summary>
        /// ネットワーク設定のプロジェクトへの設定
        /// </summary>
        /// <param name="IPAddr">IPアドレス</param>
        /// <param name="PortNo">ポート番号</param>
        /// <param name="SubnetMask">サブネットマスク</param>
        /// <returns>true:成功,false:失敗</returns>
        public bool SetNetworkConfigToProject(string IPAddr, int PortNo, string SubnetMask)
        {
            if (!CheckIPAddr(IPAddr)) {
                return false;
            }

            // The subnet mask goes through the same IP parser, so any text IPAddress.TryParse
            // accepts is taken as a mask. Its bit pattern is not checked here.
            if (!CheckIPAddr(SubnetMask)) {
                return false;
            }

            if (!CheckPortNoRange(PortNo)) {
                return false;
            }

            // Writing both references keeps ProjectNWUSetting and projectData.nwuSettings in step
            // even if they point at different objects. Nothing is sent to the device here.
            ProjectNWUSetting.IPAddress = projectData.nwuSettings.IPAddress = IPAddr;
            // The int port is cast to uint for the model. The range check above means the cast
            // cannot wrap.
            ProjectNWUSetting.PortNo = projectData.nwuSettings.PortNo = (uint)PortNo;
            ProjectNWUSetting.SubnetMask = projectData.nwuSettings.SubnetMask = SubnetMask;
            return true;
        }

        /// <summary>
        /// センサのネットワーク設定の取得
        /// </summary>
        /// <param name="IPAddress">IPアドレス</param>
        /// <param name="PortNo">ポート番号</param>
        /// <param name="SubnetMask">サブネットマスク</param>
        /// <returns>true:成功,false:失敗</returns>
        public bool GetNetworkConfigFromSensor(out string IPAddress, out int PortNo, out string SubnetMask)
        {
            // These values come from NetworkInfo's cache, not from the device. Connect sets them,
            // and so do GetNWUNetworkInfo and GetNWUPortNo during ReadNWUSettingFromSensor, so one
            // of those must run first for real values.
            IPAddress = this.NetworkInfo.IPAddr;
            PortNo = this.NetworkInfo.PortNo;
            SubnetMask = this.NetworkInfo.SubnetMask;
            // The out values are filled even when validation fails, so callers must check the
            // result before using them.
            if (!CheckIPAddr(IPAddress) || !CheckIPAddr(SubnetMask) || !CheckPortNoRange(PortNo)) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// プロジェクトのネットワーク設定の取得
        /// </summary>
        /// <param name="IPAddress">IPアドレス</param>
        /// <param name="PortNo">ポート番号</param>
        /// <param name="SubnetMask">サブネットマスク</param>
        /// <returns>true:成功,false:失敗</returns>
        public bool GetNetworkConfigFromProject(out string IPAddress, out int PortNo, out string SubnetMask)
        {
            // Reads from ProjectNWUSetting, which after ReadProjectSettingFromFile holds the
            // file's values. A null address or mask simply fails the IPAddress.TryParse check.
            IPAddress = ProjectNWUSetting.IPAddress;
            // The uint port is cast to int. In an unchecked context a value above int.MaxValue
            // turns negative and then fails the range check.
            PortNo = (int)ProjectNWUSetting.PortNo;
            SubnetMask = ProjectNWUSetting.SubnetMask;
            if (!CheckIPAddr(IPAddress) || !CheckIPAddr(SubnetMask) || !CheckPortNoRange(PortNo)) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// センサからの設定値の読み出し
        /// </summary>
        /// <returns>true:成功,false:失敗</returns>
        public bool ReadNWUSettingFromSensor()
        {
            // iAllNum and iProgress form a progress counter for the caller. The total is fixed at
            // 281, and each item the Get* helpers read successfully adds one to iProgress.
            iAllNum = NWU_SETTING_NUM;
            iProgress = 0;
            // The progress values are reset before the connection check, so a call while
            // disconnected still leaves a fresh 0 of 281.
            if (!ConnectNWUFlg) {
                return false;
            }

            // Unit settings must be read first because ReadAMPSettings loops over
            // SensorNWUSetting.AMPNum, which GetAmpNum fills inside ReadNWUSettings.
            if (!ReadNWUSettings()) {
                return false;
            }

            if (!ReadAMPSettings()) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// センサへの設定値の書き込み
        /// </summary>
        /// <returns>true:成功,false:失敗</returns>
        public bool WriteNWUSettingToSensor()
        {
            // Writes SensorNWUSetting, not the project model, so copy project values across with
            // CopySensorSettingProjectToSensor first when the project is the source. iProgress is
            // not reset here, so a caller showing progress has to reset it.
            if (!ConnectNWUFlg) {
                return false;
            }

            if (!WriteNWUSettings()) {
                return false;
            }

            // The amplifier pass stops at the first channel that fails. Later channels stay
            // unwritten, while the unit settings have already been written.
            if (!WriteAMPSettings()) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// フローデータ件数の書き込み
        /// </summary>
        /// <returns>true:成功,false:失敗</returns>
        public bool WriteFlowDataNum()
        {
            // FlowDataNum is sent as uppercase hex text without padding, for example 300 becomes
            // "12C". Any result above 0 counts as success, and up to three attempts are made.
            var retryCount = 0;
            while (retryCount < RETRY_COUNT
                && !(this.NetworkInfo.SetNWUSetting(0x390, 0x01, 0x50, SensorNWUSetting.FlowDataNum.ToString("X")) > 0)
                ) {
                ++retryCount;
            }

            // On failure only Method and Key are set. Value keeps whatever an earlier error left
            // unless the error info was reset.
            if (retryCount == RETRY_COUNT) {
                mErrorInfo.Method = MethodBase.GetCurrentMethod().Name;
                mErrorInfo.Key = "FLOWDATA_NUM";
                return false;
            }

            return true;
        }

        /// <summary>
        /// プロジェクトファイル設定の読み出し
        /// </summary>
        /// <param name="projectFilePath">プロジェクトファイルのパス</param>
        /// <returns>true:成功,false:失敗</returns>
        public bool ReadProjectSettingFromFile(string projectFilePath)
        {
            try {
                // XmlSerializer reads the whole Project graph, the NWU settings and the chart
                // settings together.
                var serializer = new XmlSerializer(typeof(Project));
                using (var reader = new StreamReader(projectFilePath)) {
                    // projectData is replaced only after Deserialize returns, so a malformed file
                    // leaves the current project unchanged.
                    projectData = (Project)serializer.Deserialize(reader);
                    // Pointing both properties at the deserialised objects keeps the three
                    // references aliased as the constructor set them up, so later edits through
                    // ProjectNWUSetting or ScreenSettings are saved.
                    ProjectNWUSetting = projectData.nwuSettings;
                    ScreenSettings = projectData.chartSettings;
                }
            } catch (Exception) {
                // Any error, whether a missing file or malformed XML, is reduced to false with no
                // detail recorded in mErrorInfo.
                return false;
            }

            return true;
        }

        /// <summary>
        /// プロジェクトファイルへの設定の書き込み
        /// </summary>
        /// <param name="projectFilePath">プロジェクトファイルのパス</param>
        /// <returns>true:成功,false:失敗</returns>
        public bool WriteProjectSettingToFile(string projectFilePath)
        {
            try {
                var serializer = new XmlSerializer(typeof(Project));
                // append is false, so an existing file is overwritten, and the text is written as
                // UTF-8.
                using (var writer = new StreamWriter(projectFilePath, false, Encoding.UTF8)) {
                    // Serialises projectData, which is why the setters elsewhere keep it aliased
                    // with ProjectNWUSetting and ScreenSettings.
                    serializer.Serialize(writer, projectData);
                }
            } catch (Exception) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// センサ⇔PC設定値のコピー(PC⇒センサ)
        /// </summary>
        /// <returns>true:成功,false:失敗</returns>
        public bool CopySensorSettingProjectToSensor()
        {
            try {
                // Only the in-memory sensor model changes here. WriteNWUSettingToSensor must
                // follow before the device sees the new values.
                if (!CopyNWUSettingProjectToSensor()) {
                    return false;
                }

                // Loops over the project's AMP count, not the sensor's. Any exception from
                // indexing an AMPUnit entry is caught below and reported as false, with earlier
                // channels already copied.
                var uiAmpNum = ProjectNWUSetting.AMPNum;
                for (var ch = 0; ch < uiAmpNum; ch++) {
                    if (!CopyAMPSettingProjectToSensor(ch)) {
                        return false;
                    }
                }
            } catch {
                return false;
            }

            return true;
        }

        /// <summary>
        /// センサ⇔PC設定値のコピー(センサ⇒PC)
        /// </summary>
        /// <returns>true:成功,false:失敗</returns>
        public bool CopySensorSettingSensorToProject()
        {
            try {
                // DeepCopy gives the project its own object, so later reads from the device do not
                // change it. Both references are assigned, so the copy is what the next project
                // save writes. Chart settings are left unchanged.
                ProjectNWUSetting= projectData.nwuSettings = SensorNWUSetting.DeepCopy();
            }
            catch {
                return false;
            }

            return true;
        }
        /// <summary>
        /// NWU設定のPC⇒センサのコピー
        /// </summary>
        /// <returns></returns>
        public bool CopyNWUSettingProjectToSensor()
        {
            try {
                // Only user-editable unit fields are copied. Product name, lot number, MAC
                // address, port number, versions and AMP count keep the values read from the
                // device.
                SensorNWUSetting.IPAddress = ProjectNWUSetting.IPAddress;
                SensorNWUSetting.SubnetMask = ProjectNWUSetting.SubnetMask;
                SensorNWUSetting.TimeConfiguration = ProjectNWUSetting.TimeConfiguration;
                SensorNWUSetting.TimeZone = ProjectNWUSetting.TimeZone;
                SensorNWUSetting.NTPServerIP = ProjectNWUSetting.NTPServerIP;
                SensorNWUSetting.TimeFormat = ProjectNWUSetting.TimeFormat;

                SensorNWUSetting.AmountOfLoggingData = ProjectNWUSetting.AmountOfLoggingData;
                SensorNWUSetting.LoggingThinningNumber = ProjectNWUSetting.LoggingThinningNumber;
                SensorNWUSetting.InsertTimestamp = ProjectNWUSetting.InsertTimestamp;
                SensorNWUSetting.OverwriteMode = ProjectNWUSetting.OverwriteMode;
                SensorNWUSetting.LoggingStartCondition = ProjectNWUSetting.LoggingStartCondition;
                SensorNWUSetting.LoggingStartConditionCh = ProjectNWUSetting.LoggingStartConditionCh;
                SensorNWUSetting.LoggingStartConditionJudge = ProjectNWUSetting.LoggingStartConditionJudge;
                SensorNWUSetting.LoggingStopCondition = ProjectNWUSetting.LoggingStopCondition;
                SensorNWUSetting.LoggingStopConditionCh = ProjectNWUSetting.LoggingStopConditionCh;
                SensorNWUSetting.LoggingStopConditionJudge = ProjectNWUSetting.LoggingStopConditionJudge;
                SensorNWUSetting.SamplingTime = ProjectNWUSetting.SamplingTime;
                SensorNWUSetting.LoggingStartDelayTime = ProjectNWUSetting.LoggingStartDelayTime;
                SensorNWUSetting.OutputData1 = ProjectNWUSetting.OutputData1;
                SensorNWUSetting.OutputData2 = ProjectNWUSetting.OutputData2;
                SensorNWUSetting.OutputData3 = ProjectNWUSetting.OutputData3;
                SensorNWUSetting.OutputData4 = ProjectNWUSetting.OutputData4;
                SensorNWUSetting.OutputData5 = ProjectNWUSetting.OutputData5;
                SensorNWUSetting.OutputData6 = ProjectNWUSetting.OutputData6;
                SensorNWUSetting.OutputData7 = ProjectNWUSetting.OutputData7;
                SensorNWUSetting.OutputData8 = ProjectNWUSetting.OutputData8;
                SensorNWUSetting.OutputData9 = ProjectNWUSetting.OutputData9;
                SensorNWUSetting.OutputData10 = ProjectNWUSetting.OutputData10;
                SensorNWUSetting.OutputData11 = ProjectNWUSetting.OutputData11;
                SensorNWUSetting.OutputData12 = ProjectNWUSetting.OutputData12;
                SensorNWUSetting.OutputData13 = ProjectNWUSetting.OutputData13;
                SensorNWUSetting.OutputData14 = ProjectNWUSetting.OutputData14;
                SensorNWUSetting.OutputData15 = ProjectNWUSetting.OutputData15;
                SensorNWUSetting.OutputData16 = ProjectNWUSetting.OutputData16;
                SensorNWUSetting.OutputData17 = ProjectNWUSetting.OutputData17;
                SensorNWUSetting.OutputData18 = ProjectNWUSetting.OutputData18;
                SensorNWUSetting.OutputData19 = ProjectNWUSetting.OutputData19;
                SensorNWUSetting.OutputData20 = ProjectNWUSetting.OutputData20;

                // ExternalInput1 is not copied in this direction, and SetNWUUnitManagementSettings
                // has no case for it either, so it is never sent to the device from the project.
                SensorNWUSetting.ExternalInput2 = ProjectNWUSetting.ExternalInput2;
                SensorNWUSetting.ExternalOutput1 = ProjectNWUSetting.ExternalOutput1;
                SensorNWUSetting.ExternalOutput2 = ProjectNWUSetting.ExternalOutput2;
            } catch {
                return false;
            }

            return true;
        }

        /// <summary>
        /// NWU設定値のセンサ⇒PCのコピー
        /// </summary>
        /// <returns></returns>
        public bool CopyNWUSettingSensorToProject()
        {
            try {
                
                // Read Only
                ProjectNWUSetting.ProductName = SensorNWUSetting.ProductName;
                ProjectNWUSetting.LotNumber = SensorNWUSetting.LotNumber;

                // Unlike the opposite copy, this direction also copies port, MAC address,
                // versions, power-on time, AMP count and connected channel count, so the project
                // records the hardware it was taken from.
                ProjectNWUSetting.IPAddress = SensorNWUSetting.IPAddress;
                ProjectNWUSetting.SubnetMask = SensorNWUSetting.SubnetMask;
                ProjectNWUSetting.PortNo = SensorNWUSetting.PortNo;
                ProjectNWUSetting.MACAddress = SensorNWUSetting.MACAddress;
                ProjectNWUSetting.TimeConfiguration = SensorNWUSetting.TimeConfiguration;
                ProjectNWUSetting.TimeZone = SensorNWUSetting.TimeZone;
                ProjectNWUSetting.NTPServerIP = SensorNWUSetting.NTPServerIP;
                ProjectNWUSetting.TimeFormat = SensorNWUSetting.TimeFormat;

                ProjectNWUSetting.AmountOfLoggingData = SensorNWUSetting.AmountOfLoggingData;
                ProjectNWUSetting.LoggingThinningNumber = SensorNWUSetting.LoggingThinningNumber;
                ProjectNWUSetting.InsertTimestamp = SensorNWUSetting.InsertTimestamp;
                ProjectNWUSetting.OverwriteMode = SensorNWUSetting.OverwriteMode;
                ProjectNWUSetting.LoggingStartCondition = SensorNWUSetting.LoggingStartCondition;
                ProjectNWUSetting.LoggingStartConditionCh = SensorNWUSetting.LoggingStartConditionCh;
                ProjectNWUSetting.LoggingStartConditionJudge = SensorNWUSetting.LoggingStartConditionJudge;
                ProjectNWUSetting.LoggingStopCondition = SensorNWUSetting.LoggingStopCondition;
                ProjectNWUSetting.LoggingStopConditionCh = SensorNWUSetting.LoggingStopConditionCh;
                ProjectNWUSetting.LoggingStopConditionJudge = SensorNWUSetting.LoggingStopConditionJudge;
                ProjectNWUSetting.SamplingTime = SensorNWUSetting.SamplingTime;
                ProjectNWUSetting.LoggingStartDelayTime = SensorNWUSetting.LoggingStartDelayTime;
                ProjectNWUSetting.OutputData1 = SensorNWUSetting.OutputData1;
                ProjectNWUSetting.OutputData2 = SensorNWUSetting.OutputData2;
                ProjectNWUSetting.OutputData3 = SensorNWUSetting.OutputData3;
                ProjectNWUSetting.OutputData4 = SensorNWUSetting.OutputData4;
                ProjectNWUSetting.OutputData5 = SensorNWUSetting.OutputData5;
                ProjectNWUSetting.OutputData6 = SensorNWUSetting.OutputData6;
                ProjectNWUSetting.OutputData7 = SensorNWUSetting.OutputData7;
                ProjectNWUSetting.OutputData8 = SensorNWUSetting.OutputData8;
                ProjectNWUSetting.OutputData9 = SensorNWUSetting.OutputData9;
                ProjectNWUSetting.OutputData10 = SensorNWUSetting.OutputData10;
                ProjectNWUSetting.OutputData11 = SensorNWUSetting.OutputData11;
                ProjectNWUSetting.OutputData12 = SensorNWUSetting.OutputData12;
                ProjectNWUSetting.OutputData13 = SensorNWUSetting.OutputData13;
                ProjectNWUSetting.OutputData14 = SensorNWUSetting.OutputData14;
                ProjectNWUSetting.OutputData15 = SensorNWUSetting.OutputData15;
                ProjectNWUSetting.OutputData16 = SensorNWUSetting.OutputData16;
                ProjectNWUSetting.OutputData17 = SensorNWUSetting.OutputData17;
                ProjectNWUSetting.OutputData18 = SensorNWUSetting.OutputData18;
                ProjectNWUSetting.OutputData19 = SensorNWUSetting.OutputData19;
                ProjectNWUSetting.OutputData20 = SensorNWUSetting.OutputData20;

                ProjectNWUSetting.ExternalInput1 = SensorNWUSetting.ExternalInput1;
                ProjectNWUSetting.ExternalInput2 = SensorNWUSetting.ExternalInput2;
                ProjectNWUSetting.ExternalOutput1 = SensorNWUSetting.ExternalOutput1;
                ProjectNWUSetting.ExternalOutput2 = SensorNWUSetting.ExternalOutput2;

                ProjectNWUSetting.UnitVersion = SensorNWUSetting.UnitVersion;
                ProjectNWUSetting.HardwareVersion = SensorNWUSetting.HardwareVersion;
                ProjectNWUSetting.SoftwareVersion = SensorNWUSetting.SoftwareVersion;
                ProjectNWUSetting.TotalPoweronTime = SensorNWUSetting.TotalPoweronTime;
                ProjectNWUSetting.LotNumber = SensorNWUSetting.LotNumber;
                // AMPNum must be copied so that loops over ProjectNWUSetting.AMPNum, such as the
                // one in CopySensorSettingProjectToSensor, match the device.
                ProjectNWUSetting.AMPNum = SensorNWUSetting.AMPNum;
                ProjectNWUSetting.ConnectedCH = SensorNWUSetting.ConnectedCH;

            } catch {
                return false;
            }

            return true;
        }

        public void SyncAmpNumSensorToProject()
        {
            // Sets the AMP count in both project references from the sensor model in one chained
            // assignment. No per-AMP settings are copied.
            projectData.nwuSettings.AMPNum = ProjectNWUSetting.AMPNum = SensorNWUSetting.AMPNum;
        }
        /// <summary>
        /// 実機-PCセンサ情報のAMP情報コピー（PC版⇒センサー側）   
        /// </summary>
        /// <param name="ch">AMP-CH</param>
        /// <returns>true:成功,false:失敗</returns>
        public bool CopyAMPSettingProjectToSensor(int ch)
        {
            // Before the project AMP overwrites the sensor entry, the code saves the hardware
            // identity, each bank's zero-reset flag and level, and the active bank number, then
            // puts them back. This way values owned by the device survive the copy. It matches
            // SetBankSettings never writing zero-reset entries and SetShortcutSettings never
            // writing the bank number.
            try {
                // Check Only
                var sourceAmpType = SensorNWUSetting.AMPUnit[ch].AMPType;
                var sourceAmpVersion = SensorNWUSetting.AMPUnit[ch].AMPVersion;
                var sourceAmpSerial = SensorNWUSetting.AMPUnit[ch].AMPSerialNo;
                var sourceHeadType = SensorNWUSetting.AMPUnit[ch].HeadType;
                var sourceHeadVersion = SensorNWUSetting.AMPUnit[ch].HeadVersion;
                var sourceHeadSerial = SensorNWUSetting.AMPUnit[ch].HeadSerialNo;
                var sourceBankNum = SensorNWUSetting.AMPUnit[ch].BankNum;
                var sourceAnalogSupport = SensorNWUSetting.AMPUnit[ch].AnalogSupport;
                var sourceChNum = SensorNWUSetting.AMPUnit[ch].ChNum;
                int[] sourceZeroResetFlag = new int[4];
                int[] sourceZeroResetLevel = new int[4];
                // Four banks are assumed, matching the four bank command offsets used elsewhere,
                // so BankSettingObj needs at least four entries on both sides.
                for (int bc = 0; bc < 4; bc++) {
                    sourceZeroResetFlag[bc] = SensorNWUSetting.AMPUnit[ch].BankSettingObj[bc].ZeroResetFlag;
                    sourceZeroResetLevel[bc] = SensorNWUSetting.AMPUnit[ch].BankSettingObj[bc].ZeroResetLevel;
                }

                // The active bank is kept because the device changes it through BankSwitchingAmp,
                // not through the settings write.
                int sourceBankNo = SensorNWUSetting.AMPUnit[ch].ShortcutSettingObj.BankNo;

                //実機にコピーする
                SensorNWUSetting.AMPUnit[ch] = ProjectNWUSetting.AMPUnit[ch].DeepCopy();
                //特定のAMPのバンク
                SensorNWUSetting.AMPUnit[ch].AMPType = sourceAmpType;
                SensorNWUSetting.AMPUnit[ch].AMPVersion = sourceAmpVersion;
                SensorNWUSetting.AMPUnit[ch].AMPSerialNo = sourceAmpSerial;
                SensorNWUSetting.AMPUnit[ch].HeadType = sourceHeadType;
                SensorNWUSetting.AMPUnit[ch].HeadVersion = sourceHeadVersion;
                SensorNWUSetting.AMPUnit[ch].HeadSerialNo = sourceHeadSerial;
                SensorNWUSetting.AMPUnit[ch].BankNum = sourceBankNum;
                SensorNWUSetting.AMPUnit[ch].AnalogSupport = sourceAnalogSupport;
                SensorNWUSetting.AMPUnit[ch].ChNum = sourceChNum;
                for (int bc = 0; bc < 4; bc++) {
                    SensorNWUSetting.AMPUnit[ch].BankSettingObj[bc].ZeroResetFlag = sourceZeroResetFlag[bc];
                    SensorNWUSetting.AMPUnit[ch].BankSettingObj[bc].ZeroResetLevel = sourceZeroResetLevel[bc];
                }

                //ショートカット設定
                SensorNWUSetting.AMPUnit[ch].ShortcutSettingObj.BankNo = sourceBankNo;

            } catch {
                // An out-of-range ch or a missing AMP entry ends here as false. If the failure
                // happens after the DeepCopy, the sensor entry has already been replaced.
                return false;
            }

            return true;
        }

        /// <summary>
        /// 実機-PCセンサ情報のAMP情報コピー（センサー側⇒PC版）   
        /// </summary>
        /// <param name="ch">AMP-CH</param>
        /// <returns>true:成功,false:失敗</returns>
        public bool CopyAMPSettingSensorToProject(int ch)
        {
            try {
                // Copies the whole AMP with no fields held back, including identity, zero-reset
                // state and the active bank number.
                ProjectNWUSetting.AMPUnit[ch] = SensorNWUSetting.AMPUnit[ch].DeepCopy();
            } catch {
                return false;
            }

            return true;
        }

        /// <summary>
        /// センサ設定情報の差分確認(センサ側 vs プロジェクト側
        /// </summary>
        /// <param name="ampInfo">用途未定　昔の名残り</param>
        /// <param name="difference">用途未定　昔の名残り</param>
        /// <returns>1:要通信,0:差異なし</returns>
        public int CompareSensorSettings(int[] ampInfo,NWU.NWU[] difference)
        {
            // Returns 1 when anything differs and 0 otherwise. Per-part results go into ampInfo,
            // where index 0 is the unit and index n is AMP n, so ampInfo needs at least the larger
            // AMPNum plus one entries.
            int ret = 0;
            int ampSize = 1;

            // Every entry is zeroed first, so entries not written below read as no difference.
            for (int i = 0; i < ampInfo.Length; i++) {
                ampInfo[i] = 0;
            }

            // When the counts differ, only the common channels are compared and the extra entries
            // are marked: -1 for AMPs only in the project and -2 for AMPs only on the device.
            // Example: project 3 and sensor 2 give ampSize 2 and ampInfo[3] = -1.
            if (ProjectNWUSetting.AMPNum != SensorNWUSetting.AMPNum) {
                if (ProjectNWUSetting.AMPNum > SensorNWUSetting.AMPNum) {
                    ampSize = SensorNWUSetting.AMPNum;

                    for (int i = SensorNWUSetting.AMPNum + 1; i <= ProjectNWUSetting.AMPNum; i++) {
                        ampInfo[i] = -1;
                    }
                } else if (ProjectNWUSetting.AMPNum < SensorNWUSetting.AMPNum) {
                    ampSize = ProjectNWUSetting.AMPNum;

                    for (int i = ProjectNWUSetting.AMPNum + 1; i <= SensorNWUSetting.AMPNum; i++) {
                        ampInfo[i] = -2;
                    }
                }

                // A count mismatch alone already makes the result 1.
                ret = 1;
            } else {
                ampSize = SensorNWUSetting.AMPNum;
            }

            // Only difference[0] is used, both for the unit comparison and for its AMPUnit
            // entries, which receive the per-field 0 or 1 flags.
            ampInfo[0] = CompareNWUSettings(difference[0]);

            for (int i = 0; i < ampSize; i++) {
                // ampInfo counts AMPs from 1 while AMPUnit counts from 0, hence i + 1. Each entry
                // gets 0, SETTING_DIFFERENCIAL (-3), or -1 for a rejected channel.
                ampInfo[i + 1] = CompareAmpSettings(difference[0].AMPUnit[i], i);
            }

            // Scans indices 0 to ampSize inclusive, covering the unit and every compared AMP. Any
            // nonzero value, including -3 or -1, makes the result 1.
            for (int i = 0; i <= ampSize; i++) {
                if (ampInfo[i] != 0) {
                    ret = 1;
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// AMPステータスコピー可能性チェック
        /// </summary>
        /// <param name="srcAmpCH">コピー元</param>
        /// <param name="dstAmpCH">コピー先</param>
        /// <returns>true:成功,false:失敗</returns>
        public bool IsEnableCopyAmpStatus(int srcAmpCH,int dstAmpCH)
        {
            // Copying a channel onto itself is refused.
            if (srcAmpCH == dstAmpCH) {
                return false;
            }

            // Index 0 is refused as either source or destination, so the first AMP never takes
            // part in a status copy.
            if (srcAmpCH == 0 || dstAmpCH == 0) {
                return false;
            }
            // AMP形式が異なる場合はコピー不可
            var dstAmpType = SensorNWUSetting.AMPUnit[dstAmpCH].AMPType;
            var srcAmpType = SensorNWUSetting.AMPUnit[srcAmpCH].AMPType;
            // string.CompareTo is culture-sensitive, and only a result of 0 lets the check go on.
            if (srcAmpType.CompareTo(dstAmpType) != 0) {
                return false;
            }

            // ヘッド形式が異なる場合もコピー不可
            var srcHeadType = SensorNWUSetting.AMPUnit[srcAmpCH].HeadType.Substring(0, 8);
            // Only the first eight characters of HeadType are compared, so heads that differ after
            // that prefix count as the same type. Both HeadType values need at least eight
            // characters, or Substring throws and nothing here catches it.
            var dstHeadType = SensorNWUSetting.AMPUnit[dstAmpCH].HeadType.Substring(0, 8);
            if (srcHeadType.CompareTo(dstHeadType) != 0) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// AMPステータスのコピー
        /// </summary>
        /// <param name="srcAmpCH">コピー元CH</param>
        /// <param name="dstAmpCH">コピー先CH</param>
        /// <returns>true:成功,false:失敗</returns>
        public bool CopyAmpStatus(int srcAmpCH,int dstAmpCH)
        {
            //AMPステータス：バンク切替、キーロック
            if (!IsEnableCopyAmpStatus(srcAmpCH, dstAmpCH)) {
                return false;
            }

            //センサ側のショートカット設定登録
            var srcId = srcAmpCH;
            var dstId = dstAmpCH;

            //切替元、先それぞれのショートカットを切替元のショートカットに更新する。
            ProjectNWUSetting.AMPUnit[dstId] = ProjectNWUSetting.AMPUnit[srcId].DeepCopy();
            // Both models get a deep copy of the source AMP, so the destination takes every source
            // setting, including identity fields and the shortcut bank number.
            SensorNWUSetting.AMPUnit[dstId] = SensorNWUSetting.AMPUnit[srcId].DeepCopy();

            // The source channel is rewritten too, not only the destination. If this write fails,
            // the destination is not sent to the device, although both models were already changed
            // above.
            if (!WriteAMPSettings(srcId)) {
                return false;
            }

            if (!WriteAMPSettings(dstId)) {
                return false;
            }

            //切替元、先の chno で各AMPバンク切り替え実行
            if (!BankSwitchingAmp(srcId, ProjectNWUSetting.AMPUnit[srcId].ShortcutSettingObj.BankNo)) {
                return false;
            }

            // The destination switches to its copied bank number, which now equals the source's,
            // so both AMPs end on the same active bank. BankSwitchingAmp also records the bank in
            // SensorNWUSetting.
            if (!BankSwitchingAmp(dstId, ProjectNWUSetting.AMPUnit[dstId].ShortcutSettingObj.BankNo)) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Simple設定でのAMP設定
        /// </summary>
        /// <param name="dstAmpCH">AMP-CH</param>
        /// <returns>true:成功,false:失敗</returns>
        public bool WriteSimpleSettingToAmp(int dstAmpCH)
        {
            // Bank command offsets: each key's command code is ORed with its bank's offset, so a
            // key value of 0x05 targets 0x05, 0x25, 0x45 or 0x65 for banks 0 to 3.
            int[] bankCommand = { 0x00, 0x20, 0x40, 0x60 };
            int command;
            var data = 0;

            //パラメータのチェック
            if (!CheckSimpleSettingParameter()) {
                return false;
            }

            //アクティブ時バンク番号取得
            if (!GetAmpSetting(dstAmpCH, 0xCA, out var bankNo)) {
                return false;
            }

            // Only the active bank's thresholds change. bankNo comes straight from the device and
            // must be 0 to 3, because it indexes both BankDict and bankCommand, and an
            // out-of-range value throws out of this method.
            foreach (var ampSetting in SensorNWUSetting.AMPUnit[dstAmpCH].BankDict[bankNo]) {
                // command is built before the key is checked, but only the two threshold keys
                // reach SetAmpSetting.
                command = ampSetting.Value | bankCommand[bankNo];
                switch (ampSetting.Key) {
                case "THRESHOLD_HIGH":
                    // The display value is scaled by 1E5 and rounded with Math.Round's default
                    // round-half-to-even rule, so 1.23456 becomes 123456.
                    // CheckSimpleSettingParameter has already kept the result within ±999999999.
                    data = (int)Math.Round((ScreenSettings.TrendScreen.ThresholdHigh * THRESHOLD_DISPLAY_COFF));
                    SensorNWUSetting.AMPUnit[dstAmpCH].BankSettingObj[bankNo].HighTH = data;
                    // Both models are updated before the device write, so a failed write leaves
                    // them holding the new threshold while the device keeps the old one.
                    ProjectNWUSetting.AMPUnit[dstAmpCH].BankSettingObj[bankNo].HighTH = data;
                    break;
                case "THRESHOLD_LOW":
                    data = (int)Math.Round((ScreenSettings.TrendScreen.ThresholdLow * THRESHOLD_DISPLAY_COFF));
                    SensorNWUSetting.AMPUnit[dstAmpCH].BankSettingObj[bankNo].LowTH = data;
                    ProjectNWUSetting.AMPUnit[dstAmpCH].BankSettingObj[bankNo].LowTH = data;
                    break;
                default:
                    // Every other key in the bank is skipped without a write.
                    continue;
                }

                if (!SetAmpSetting(dstAmpCH, command, data)) {
                    return false;
                }
            }

            // SamplingNumber, 0 to 9 after validation, goes to the measurement interval with the
            // fixed command 0x80, which is not bank-specific.
            data = ScreenSettings.TrendScreen.SamplingNumber;
            SensorNWUSetting.AMPUnit[dstAmpCH].BasicSettingObj.MeasurementInterval = data;
            ProjectNWUSetting.AMPUnit[dstAmpCH].BasicSettingObj.MeasurementInterval = data;

            if (!SetAmpSetting(dstAmpCH, 0x80, data)) {
                return false;
            }


            // AverageNumber, 0 to 12 after validation, goes to the averaging setting with the
            // fixed command 0x90. As above, both models change before the device confirms.
            data = ScreenSettings.TrendScreen.AverageNumber;
            SensorNWUSetting.AMPUnit[dstAmpCH].MeasurementSettingObj.AverageTimes = data;
            ProjectNWUSetting.AMPUnit[dstAmpCH].MeasurementSettingObj.AverageTimes = data;
            if (!SetAmpSetting(dstAmpCH, 0x90, data)) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// トレンド表示設定の読み出し
        /// </summary>
        /// <returns>トレンド画面の設定値</returns>
        public TrendSettings GetTrendSetting()
        {
            // Reads from ScreenSettings, which after ReadProjectSettingFromFile is the chart part
            // of the loaded project.
            return ScreenSettings.TrendScreen;
        }

        /// <summary>
        /// トレンド表示設定の書き込み
        /// </summary>
        /// <param name="trendScreen">トレンド画面の設定値</param>
        /// <returns>true:成功,false:失敗</returns>
        public bool SetTrendSetting(TrendSettings trendScreen)
        {
            // null is refused so TrendScreen always holds a value for CheckSimpleSettingParameter
            // and WriteSimpleSettingToAmp to read.
            if (trendScreen == null) {
                return false;
            }

            // The trend settings inside ScreenSettings are shared with projectData, so the change
            // is saved by the next WriteProjectSettingToFile.
            ScreenSettings.TrendScreen = trendScreen;

            return true;
        }

        /// <summary>
        /// 重ね合わせ表示設定の読み出し
        /// </summary>
        /// <returns>重ね合わせ表示画面の設定値</returns>
        public AnalysisSettings GetSuperPositionSetting()
        {
            // SpScreen holds the settings that GetSuperPositionData, CalcStatisticsValue and
            // WriteMasterFile use when they run with type 1.
            return ScreenSettings.SpScreen;
        }

        /// <summary>
        /// 重ね合わせ表示設定の書き込み
        /// </summary>
        /// <param name="spScreen">重ね合わせ表示画面の設定値</param>
        /// <returns>true:成功,false:失敗</returns>
        public bool SetSuperPositionSetting(AnalysisSettings spScreen)
        {
            // null is refused because GetSuperPositionData and CalcStatisticsValue read SpScreen's
            // analysis channels, triggers and cursors without null checks.
            if (spScreen == null) {
                return false;
            }

            ScreenSettings.SpScreen = spScreen;

            return true;
        }

        /// <summary>
        /// マスタ差分表示設定の読み出し
        /// </summary>
        /// <returns>マスタ差分表示画面の設定値</returns>
        public AnalysisSettings GetMasterDiffrenceSetting()
        {
            // McScreen holds the settings those methods use with type 2, the master-difference
            // mode.
            return ScreenSettings.McScreen;
        }

        /// <summary>
        /// マスタ差分表示設定の書き込み
        /// </summary>
        /// <param name="mcScreen">マスタ差分表画面の設定値</param>
        /// <returns>true:成功,false:失敗</returns>
        public bool SetMasterDiffrenceSetting(AnalysisSettings mcScreen)
        {
            // null is refused for the same reason as in the superposition setter.
            if (mcScreen == null) {
                return false;
            }

            ScreenSettings.McScreen = mcScreen;

            return true;
        }

        /// <summary>
        /// マスターデータ取得
        /// </summary>
        /// <param name="tabNo">TabNo</param>
        /// <returns>データ数</returns>
        public int GetMasterDataSize(int tabNo)
        {
            int cnt;
            try {
                // -1 signals an invalid tab (outside 0 to 3) or an exception, which keeps it apart
                // from 0 for an empty queue.
                if (!CheckTabNo(tabNo)) {
                    return -1;
                }

                cnt = SensorDataBuffer[tabNo].TimeSeriesObj.MasterDataQueue.Count;
            } catch {
                cnt = -1;
            }

            return cnt;
        }

        /// <summary>
        /// マスターデータクリア
        /// </summary>
        /// <param name="tabNo">TabNo</param>
        /// <returns>true:成功,false:失敗</returns>
        public bool ClearMasterData(int tabNo)
        {
            try {
                if (!CheckTabNo(tabNo)) {
                    return false;
                }

                // Clearing the queue also drops criteriaData for the tab, so master-difference
                // values stop until GetMasterData stores a new reference.
                SensorDataBuffer[tabNo].TimeSeriesObj.MasterDataQueue.Clear();
                criteriaData[tabNo] = null;
            } catch {
                return false;
            }

            return true;
        }

        /// <summary>
        /// マスターデータ取得
        /// </summary>
        /// <param name="masterData">masterdata</param>
        /// <param name="tabNo">TabNo</param>
        /// <returns>true:成功,false:失敗</returns>
        public bool GetMasterData(double[] masterData, int tabNo)
        {
            try {
                if (!CheckTabNo(tabNo)) {
                    return false;
                }

                // masterData must be at least as long as the queue, or CopyTo throws and the
                // method returns false. Elements beyond the queue's count keep their old contents.
                SensorDataBuffer[tabNo].TimeSeriesObj.MasterDataQueue.CopyTo(masterData, 0);
                criteriaData[tabNo] = null;
                // criteriaData gets its own copy of the whole caller array, trailing elements
                // included, so later edits to masterData do not affect it. This copy is what
                // GetSuperPositionData subtracts in type 2.
                criteriaData[tabNo] = new double[masterData.Length];
                masterData.CopyTo(criteriaData[tabNo], 0);
            } catch {
                return false;
            }

            return true;
        }

        /// <summary>
        /// マスターデータ追加
        /// </summary>
        /// <param name="ImportMeasuredQueue">キューデータ</param>
        /// <param name="tabNo">TabNo</param>
        /// <returns>true:成功,false:失敗</returns>
        public bool AddMasterData(Queue<double> ImportMeasuredQueue, int tabNo)
        {
            try {
                if (!CheckTabNo(tabNo)) {
                    return false;
                }

                // The incoming queue is copied to an array and appended in order after any master
                // data the tab already holds. Nothing is cleared first.
                var orgMeasurementValueArray = ImportMeasuredQueue.ToArray();
                for (int measureIndex = 0; measureIndex < ImportMeasuredQueue.Count; measureIndex++) {
                    SensorDataBuffer[tabNo].TimeSeriesObj.MasterDataQueue.Enqueue(orgMeasurementValueArray[measureIndex]);
                }
            } catch (Exception) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// マスターファイルの読み取り
        /// </summary>
        /// <param name="masterFilePath">マスターデータのファイルパス</param>
        /// <param name="masterData">マスターデータの配列</param>
        /// <param name="tabNo">TabNo</param>
        /// <returns>true:成功,false:失敗</returns>
        public bool ImportMasterData(string masterFilePath, ref double[] masterData, int tabNo)
        {
            try {
                if (!CheckTabNo(tabNo)) {
                    return false;
                }

                // The incoming array is only checked for null. Its contents and length are not
                // used, because it is replaced below.
                if (masterData == null) {
                    return false;
                }

                if (string.IsNullOrEmpty(masterFilePath)) {
                    return false;
                }

                // マスターファイルの読み取り
                if (!ReadMasterFile(masterFilePath, tabNo)) {
                    return false;
                }

                // 読み取ったマスターデータを配列へ格納
                masterData = new double[SensorDataBuffer[tabNo].TimeSeriesObj.MasterDataQueue.Count];
                // The ref parameter is replaced with a new array holding exactly the values read,
                // so its length follows the file. criteriaData stays null after the clear inside
                // ReadMasterFile until GetMasterData is called.
                masterData = SensorDataBuffer[tabNo].TimeSeriesObj.MasterDataQueue.ToArray();
            } catch (Exception) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// マスターファイルの書き込み
        /// </summary>
        /// <param name="masterFilePath">マスターデータのファイルパス</param>
        /// <param name="masterData">マスターファイルに書き出すマスターデータ</param>
        /// <param name="type">重ね合わせ/マスタ差分の種別</param>
        /// <param name="tabNo">TabNo</param>
        /// <returns>true：処理成功、false：処理失敗</returns>
        public bool ExportMasterData(string masterFilePath, double[] masterData, int type, int tabNo)
        {
            try {
                if (!CheckTabNo(tabNo)) {
                    return false;
                }

                if (masterData == null) {
                    return false;
                }

                if (string.IsNullOrEmpty(masterFilePath)) {
                    return false;
                }

                // WriteMasterFile appends ".csv" to the path and uses type (1 or 2) and tabNo to
                // pick the AMP type for the header. Any other type makes it return false.
                if (!WriteMasterFile(masterFilePath, masterData, type, tabNo)) {
                    return false;
                }
            } catch (Exception) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 実測定値、ステータスの取得
        /// </summary>
        /// <param name="crData">実測定値、ステータス情報</param>
        /// <returns>true:成功,false:失敗</returns>
        public bool GetSensingData(CurrentData[] crData)
        {
            try {
                int retryCount;
                int operationCode;
                bool isNWUError = false;
                // Buffer sizes follow the packet layout: a six-byte timestamp and four-byte signed
                // values.
                byte[] commonTime = new byte[MA_TIMESTAMP_SIZE];
                byte[] measuredValue = new byte[MA_MEASUREMENT_SIZE];
                byte[] correctionValue = new byte[MA_MEASUREMENT_SIZE];

                // Up to three reads are made. A result above 0 means a packet is in
                // NetworkInfo.ResponseBuffer.
                for (retryCount = 0; retryCount < RETRY_COUNT; retryCount++) {
                    if (NetworkInfo.GetMeasuredData() > 0) {
                        break;
                    }
                }

                if (retryCount == RETRY_COUNT) {
                    return false;
                }

                // The timestamp starts after a three-byte header and is reversed into host order
                // on little-endian machines.
                Buffer.BlockCopy(NetworkInfo.ResponseBuffer, MA_HEADER_OFFSET, commonTime, 0, MA_TIMESTAMP_SIZE);
                if (BitConverter.IsLittleEndian) {
                    Array.Reverse(commonTime);
                }

                // Bit 0x80 of byte 10 decides whether the unit's error details are fetched below.
                isNWUError = (NetworkInfo.ResponseBuffer[MA_OUTERINPUT_OFFSET] & NWUSTATUS_ERROR) != 0;

                // crData.Length sets how many channels are decoded, so it must not exceed 16 or
                // the number of channels in the packet. Each channel block is 11 bytes starting at
                // offset 12: two status bytes, a four-byte measured value, a four-byte corrected
                // value and one trailing byte. Channel 2 therefore starts at 12 + 22 = 34.
                for (var ch = 0; ch < crData.Length; ch++) {
                    var offset = MA_BODY_OFFSET + ch * MA_BODY_SIZE;
                    byte ampStatus1 = NetworkInfo.ResponseBuffer[offset]; offset += MA_BYTE_OFFSET;
                    byte ampStatus2 = NetworkInfo.ResponseBuffer[offset]; offset += MA_BYTE_OFFSET;
                    Buffer.BlockCopy(NetworkInfo.ResponseBuffer, offset, measuredValue, 0, MA_MEASUREMENT_SIZE); offset += MA_MEASUREMENT_SIZE;
                    // The extra 1 steps over the eleventh byte of the block, which is not decoded.
                    Buffer.BlockCopy(NetworkInfo.ResponseBuffer, offset, correctionValue, 0, MA_MEASUREMENT_SIZE); offset += MA_MEASUREMENT_SIZE + 1;
                    // The values arrive big-endian, so they are reversed before BitConverter reads
                    // them on a little-endian host.
                    if (BitConverter.IsLittleEndian) {
                        Array.Reverse(measuredValue);
                        Array.Reverse(correctionValue);
                    }

                    var mV = BitConverter.ToInt32(measuredValue, 0);
                    var cV = BitConverter.ToInt32(correctionValue, 0);
                    // Raw integers are fixed-point with five decimals, so 123456 becomes 1.23456.
                    // This is the same 1E5 factor used when thresholds are written.
                    SensorDataBuffer[ch].CurrentDataObj.MeasuredValue = mV / THRESHOLD_DISPLAY_COFF;
                    SensorDataBuffer[ch].CurrentDataObj.CurrentInnerMeasuredValue = cV / THRESHOLD_DISPLAY_COFF;
                    // Status byte 1 holds enable (0x02), warning (0x04) and error (0x08). Status
                    // byte 2 holds the judgement outputs: HighHigh 0x01, LowLow 0x02, High 0x04,
                    // Pass 0x08 and Low 0x10.
                    SensorDataBuffer[ch].CurrentDataObj.AmpStatusEnable = ((ampStatus1 & AMPSTATUS_ENABLE) != 0);
                    SensorDataBuffer[ch].CurrentDataObj.AmpStatusError = ((ampStatus1 & AMPSTATUS_ERROR) != 0);
                    SensorDataBuffer[ch].CurrentDataObj.AmpStatusWarning = ((ampStatus1 & AMPSTATUS_WARNING) != 0);
                    SensorDataBuffer[ch].CurrentDataObj.AmpOutHighHigh = ((ampStatus2 & AMPOUTPUT_HIGHHIGH) != 0);
                    SensorDataBuffer[ch].CurrentDataObj.AmpOutHigh = ((ampStatus2 & AMPOUTPUT_HIGH) != 0);
                    SensorDataBuffer[ch].CurrentDataObj.AmpOutPass = ((ampStatus2 & AMPOUTPUT_PASS) != 0);
                    SensorDataBuffer[ch].CurrentDataObj.AmpOutLow = ((ampStatus2 & AMPOUTPUT_LOW) != 0);
                    SensorDataBuffer[ch].CurrentDataObj.AmpOutLowLow = ((ampStatus2 & AMPOUTPUT_LOWLOW) != 0);
                }

                if (isNWUError) {
                    // When the unit error bit is set, the detail word is fetched with argument 5
                    // into NWUErrorStatus. A negative result fails the whole call, even though the
                    // channel values are already decoded into the buffers.
                    if (NetworkInfo.GetNWUErrorInfo(5, out NWUErrorStatus) < 0) {
                        return false;
                    }
                } else {
                    // Without the error bit, NWUErrorStatus is cleared so an old error no longer
                    // blocks the control-status queries below.
                    NWUErrorStatus = 0;
                }

                for (int i = 0; i < crData.Length; i++) {
                    // Control status is queried per AMP only when that AMP reports no error and
                    // NWUErrorStatus has neither bit 0x04 nor 0x10 set. Each query is one extra
                    // device command per channel per call.
                    if (!SensorDataBuffer[i].CurrentDataObj.AmpStatusError && (NWUErrorStatus & 0x14) == 0) {
                        //制御状態を個別に取得する
                        if (GetControlStatusFromAMP(i, out operationCode)) {
                            // GetControlStatusFromAMP has just refreshed these flags in
                            // SensorNWUSetting. If that query fails, this block is skipped and
                            // CurrentDataObj keeps its earlier flags.
                            SensorDataBuffer[i].CurrentDataObj.AmpStatusLaser = SensorNWUSetting.AMPUnit[i].LaserStatus;
                            SensorDataBuffer[i].CurrentDataObj.AmpStatusZeroReset = SensorNWUSetting.AMPUnit[i].ZeroresetStatus;
                            SensorDataBuffer[i].CurrentDataObj.AmpStatusReset = SensorNWUSetting.AMPUnit[i].ResetStatus;
                            SensorDataBuffer[i].CurrentDataObj.AmpStatusTiming = SensorNWUSetting.AMPUnit[i].TimingStatus;
                        }
                    } else {
                        // On an AMP or unit error every control flag is forced false, and Enable
                        // is overridden even though it was just decoded from the packet.
                        SensorDataBuffer[i].CurrentDataObj.AmpStatusLaser = false;
                        SensorDataBuffer[i].CurrentDataObj.AmpStatusZeroReset = false;
                        SensorDataBuffer[i].CurrentDataObj.AmpStatusReset = false;
                        SensorDataBuffer[i].CurrentDataObj.AmpStatusTiming = false;
                        SensorDataBuffer[i].CurrentDataObj.AmpStatusEnable = false;
                    }

                    // Each slot's CurrentDataObj goes into the caller's array only after all the
                    // updates above.
                    crData[i] = SensorDataBuffer[i].CurrentDataObj;
                }
            } catch (Exception) {
                // Any exception, such as a packet too short for BlockCopy, becomes false.
                return false;
            }

            return true;
        }

        /// <summary>
        /// 時系列データの取得
        /// </summary>
        /// <param name="tsData">時系列データ領域</param> 
        /// <returns>true:成功,false:失敗</returns>
        public bool GetSensingFlowData(TimeSeries[] tsData)
        {
            // All sixteen channels' queues are emptied first, so each call returns only the
            // records fetched in that call.
            for (int i = 0; i < 16; i++) {
                SensorDataBuffer[i].TimeSeriesObj.MeasuredTimeQueue.Clear();
                SensorDataBuffer[i].TimeSeriesObj.MeasuredValueQueue.Clear();
                SensorDataBuffer[i].TimeSeriesObj.AmpStatusQueue.Clear();
                SensorDataBuffer[i].TimeSeriesObj.OuterInputQueue.Clear();
                SensorDataBuffer[i].TimeSeriesObj.JudgementResultQueue.Clear();
            }

            try {
                var isFirst = true;
                var offset = 0;
                // FlowDataNum is the number of records to fetch, requested three at a time, so 7
                // records mean requests of 3, 3 and 1. A value of zero or less skips the loop and
                // returns true with empty queues.
                var flowDataCount = SensorNWUSetting.FlowDataNum;
                var flowPackNum = MF_PACK_NUM;
                int outerInput;

                byte[] commonTime = new byte[MF_TIMESTAMP_SIZE];
                byte ampStatus1;
                byte ampStatus2;
                byte[] measuredValue = new byte[MF_MEASUREMENT_SIZE];
                byte[] correctionValue = new byte[MF_MEASUREMENT_SIZE];
                byte[] tmpResData = new byte[MF_RESDATA_SIZE];

                while (flowDataCount > 0) {
                    // The last request is shrunk to the remaining count.
                    if (flowDataCount < flowPackNum) {
                        flowPackNum = flowDataCount;
                    }

                    // isFirst is true only on the first request of each call. A result of 0 or
                    // less abandons the read and leaves the queues partly filled.
                    if (NetworkInfo.GetFlowData(flowPackNum, isFirst) <= 0) {
                        Console.WriteLine("GetFlowData Failed");
                        return false;
                    }

                    // Skips the five-byte header at the start of each response.
                    offset += 5;

                    // Each record is 300 bytes: 12 timestamp bytes, 1 external-input byte, 16
                    // channel blocks of 17 bytes and 15 reserved bytes. Record 0 starts at offset
                    // 5 and record 1 at 305.
                    for (int i = 0; i < flowPackNum; i++) {
                        Buffer.BlockCopy(NetworkInfo.ResponseBuffer, offset, commonTime, 0, MF_TIMESTAMP_SIZE);
                        offset += MF_TIMESTAMP_SIZE;
                        // The external-input byte is shared by all sixteen channels and is queued
                        // with each of them.
                        outerInput = NetworkInfo.ResponseBuffer[offset];
                        offset += MF_BYTE_OFFSET;

                        for (int j = 0; j < 16; j++) {
                            // Each 17-byte channel block holds status 1, status 2, a four-byte
                            // measured value, a four-byte corrected value, one skipped byte and
                            // six result bytes.
                            ampStatus1 = NetworkInfo.ResponseBuffer[offset]; offset += MF_BYTE_OFFSET;
                            ampStatus2 = NetworkInfo.ResponseBuffer[offset]; offset += MF_BYTE_OFFSET;
                            Buffer.BlockCopy(NetworkInfo.ResponseBuffer, offset, measuredValue, 0, MF_MEASUREMENT_SIZE); offset += MF_MEASUREMENT_SIZE;
                            Buffer.BlockCopy(NetworkInfo.ResponseBuffer, offset, correctionValue, 0, MF_MEASUREMENT_SIZE); offset += MF_MEASUREMENT_SIZE;
                            offset += MF_BYTE_OFFSET;
                            Buffer.BlockCopy(NetworkInfo.ResponseBuffer, offset, tmpResData, 0, MF_RESDATA_SIZE); offset += MF_RESDATA_SIZE;

                            // These bytes are read without the reversal GetSensingData applies, so
                            // BitConverter reads them in host byte order.
                            var mv = BitConverter.ToInt32(measuredValue, 0);
                            var cv = BitConverter.ToInt32(correctionValue, 0);

                            // The timestamp queue holds the first eight of the twelve timestamp
                            // bytes, read as an Int64 in host order.
                            SensorDataBuffer[j].TimeSeriesObj.MeasuredTimeQueue.Enqueue(BitConverter.ToInt64(commonTime));
                            SensorDataBuffer[j].TimeSeriesObj.MeasuredValueQueue.Enqueue(mv / THRESHOLD_DISPLAY_COFF);
                            SensorDataBuffer[j].TimeSeriesObj.AmpStatusQueue.Enqueue(ampStatus1);
                            SensorDataBuffer[j].TimeSeriesObj.OuterInputQueue.Enqueue(outerInput);
                            // Only the High, Pass and Low bits of status 2 are kept (mask 28),
                            // which are the judgement bits CheckIOTrigger tests.
                            SensorDataBuffer[j].TimeSeriesObj.JudgementResultQueue.Enqueue((ampStatus2 & AMPOUTPUT_JUDGEMENTRESULT));
                        }

                        // Steps over the reserved tail so the next record's timestamp lines up.
                        offset += MF_RESERVE_SIZE;
                    }

                    isFirst = false;
                    // offset restarts at 0 because the next response is read from the start of
                    // ResponseBuffer.
                    offset = 0;
                    flowDataCount -= flowPackNum;
                }

                // tsData.Length must not exceed 16. Each caller entry gets the slot's queues as
                // they stand after the loop.
                for (int i = 0; i < tsData.Length; ++i) {
                    tsData[i].MeasuredTimeQueue = SensorDataBuffer[i].TimeSeriesObj.MeasuredTimeQueue;
                    tsData[i].MeasuredValueQueue = SensorDataBuffer[i].TimeSeriesObj.MeasuredValueQueue;
                    tsData[i].AmpStatusQueue = SensorDataBuffer[i].TimeSeriesObj.AmpStatusQueue;
                    tsData[i].OuterInputQueue = SensorDataBuffer[i].TimeSeriesObj.OuterInputQueue;
                    tsData[i].JudgementResultQueue = SensorDataBuffer[i].TimeSeriesObj.JudgementResultQueue;
                }
            } catch (Exception e) {
                // Exceptions, such as a response shorter than the records it claims to contain,
                // are logged as warnings and turned into false.
                logger.Warn(e.ToString());
                return false;
            }

            return true;
        }

        /// <summary>
        /// 重ね合わせ/マスタ差分の取得
        /// </summary>
        /// <param name="tsData">取得した時系列データのQueue配列</param> 
        /// <param name="featuredValue">測定データの特徴値格納用配列</param>
        /// <param name="type">重ね合わせ/マスタ差分フラグ</param>
        /// <returns>0:正常、-1:異常、1:データ取得中</returns> 
        public int GetSuperPositionData(List<TimeSeries>[] tsData, double[][] featuredValue, int type)
        {
            // Returns 1 when the last processed sample was captured, 0 when idle or when a group
            // has just ended, and -1 when the flow read fails. Groups for the four tabs are
            // appended to tsData, and featuredValue receives statistics when a group ends.
            var ret = 0;
            var groupCount = -1;

            // All five statistics for each tab are reset to NaN first, so a call that finishes no
            // group reports NaN. Each featuredValue[i] must be a non-null array of at least five
            // entries.
            for (var i = 0; i < 4; ++i) {
                featuredValue[i][0] = Double.NaN;
                featuredValue[i][1] = Double.NaN;
                featuredValue[i][2] = Double.NaN;
                featuredValue[i][4] = Double.NaN;
                featuredValue[i][3] = Double.NaN;
            }
            // One temporary TimeSeries per connected AMP receives this call's flow records.
            // CHAnalize and TriggerChannel must therefore point at channels below AMPNum, or the
            // indexing below throws.
            var sensorDataBuffer = new TimeSeries[SensorNWUSetting.AMPNum];
            for (int i = 0; i < SensorNWUSetting.AMPNum; ++i) {
                sensorDataBuffer[i] = new TimeSeries();
            }
            if (!GetSensingFlowData(sensorDataBuffer)) {
                return -1;
            }

            var analysisChs = new int[4];
            // Each of the four tabs analyses one AMP. CHAnalize counts from 1 in the settings,
            // hence the - 1. Type 1 reads the superposition screen, and any other type reads the
            // master-difference screen.
            for (int i = 0; i < analysisChs.Length; i++) {
                if (type == 1) {
                    analysisChs[i] = ScreenSettings.SpScreen.AcSettings[i].CHAnalize - 1 ;
                } else {
                    analysisChs[i] = ScreenSettings.McScreen.AcSettings[i].CHAnalize - 1 ;
                }
            }

            long[][] measuredTimeArray = new long[4][];
            int[][] judgementResultArray = new int[4][];
            int[][] ampStatusArray = new int[4][];
            int[][] outerInputArray = new int[4][];
            double[][] measuredValueArray = new double[4][];

            // Per-tab snapshots indexed by sample position i below. All channels come from the
            // same records, so they have the same length as the trigger channel.
            for (int i = 0; i < analysisChs.Length; ++i) {
                measuredValueArray[i] = sensorDataBuffer[analysisChs[i]].MeasuredValueQueue.ToArray();
                measuredTimeArray[i] = sensorDataBuffer[analysisChs[i]].MeasuredTimeQueue.ToArray();
                ampStatusArray[i] = sensorDataBuffer[analysisChs[i]].AmpStatusQueue.ToArray();
                outerInputArray[i] = sensorDataBuffer[analysisChs[i]].OuterInputQueue.ToArray();
                judgementResultArray[i] = sensorDataBuffer[analysisChs[i]].JudgementResultQueue.ToArray();
            }

            var triggerChannelId = -1;
            if (type == 1) {
                // The trigger channel is chosen separately from the analysed channels and also
                // counts from 1 in the settings.
                triggerChannelId = ScreenSettings.SpScreen.TriggerChannel - 1;
            } else {
                triggerChannelId = ScreenSettings.McScreen.TriggerChannel - 1;
            }

            double[] measuredValueForTrigger = sensorDataBuffer[triggerChannelId].MeasuredValueQueue.ToArray();
            int[] judgementResultForTrigger = sensorDataBuffer[triggerChannelId].JudgementResultQueue.ToArray();
            int[] ampStatusForTrigger = sensorDataBuffer[triggerChannelId].AmpStatusQueue.ToArray();
            int[] outerInputForTrigger = sensorDataBuffer[triggerChannelId].OuterInputQueue.ToArray();

            TriggerSettings startTriggerSettings = new TriggerSettings();
            TriggerSettings stopTriggerSettings = new TriggerSettings();

            // For a type other than 1 or 2, the start and stop triggers stay as default
            // TriggerSettings objects.
            if (type == 1) {
                startTriggerSettings = ScreenSettings.SpScreen.StartTriggerSettings;
                stopTriggerSettings = ScreenSettings.SpScreen.StopTriggerSettings;
            } else if (type == 2) {
                startTriggerSettings = ScreenSettings.McScreen.StartTriggerSettings;
                stopTriggerSettings = ScreenSettings.McScreen.StopTriggerSettings;
            }

            var stopTriggerTimeout = 0;
            // Condition 3 is a time limit: seconds and milliseconds are combined, so 2 s and 500
            // ms give 2500. That number is compared with DataCount, the count of samples captured
            // in the group.
            if (stopTriggerSettings.TriggerCondition == 3) {
                var timeSeconds = stopTriggerSettings.TriggerTimeSeconds;
                var timeMilliseconds = stopTriggerSettings.TriggerTimeMilliSeconds;
                stopTriggerTimeout = timeSeconds * 1000 + timeMilliseconds;
            }

            // only initialize when performing data acquisition because of memory issue
            if (GetDataFlg) {
                // When a capture is still running from an earlier call, a fresh group is opened
                // for each tab for this batch's samples, and groupCount becomes 0. No new feature
                // queue is added, so the running group keeps filling the last feature queue.
                for (var i = 0; i < 4; ++i) {
                    tsData[i].Add(new TimeSeries());
                }

                // groupCount counts the groups opened in this call and is used directly as the
                // index into each tsData list, starting from 0.
                groupCount++;
            }

            // Walks the trigger channel's samples in order. Every decision compares the current
            // sample with the previous-sample fields, which persist across calls so an edge split
            // across two batches is still detected.
            for (var i = 0; i < measuredValueForTrigger.Length; ++i) {
                // The first sample since construction or InitializeFeatureValue only sets the
                // previous values. No trigger can fire on it and it is not captured.
                if (Double.IsNaN(previousMeasuredValue)) {
                    //1回目
                    previousMeasuredValue = measuredValueForTrigger[i];
                    previousJudgementResult = judgementResultForTrigger[i];
                    previousAmpStatus = ampStatusForTrigger[i];
                    previousOuterInput = outerInputForTrigger[i];
                } else {
                    //2回目以降
                    var judgementResult = judgementResultForTrigger[i];
                    var ampStatus = ampStatusForTrigger[i];
                    var outerInput = outerInputForTrigger[i];
                    var measuredValue = measuredValueForTrigger[i];

                    // Start condition 0 is an IO edge, 1 a level crossing and 2 a window entry or
                    // exit. Any other value never starts a capture.
                    if (!GetDataFlg) {
                        //開始トリガ処理
                        if (startTriggerSettings.TriggerCondition == 0) {
                            GetDataFlg = CheckIOTrigger(startTriggerSettings.TriggerIOType, startTriggerSettings.TriggerIOCondition, judgementResult, ampStatus, outerInput);
                        } else if (startTriggerSettings.TriggerCondition == 1) {
                            GetDataFlg = CheckDataSlope(startTriggerSettings.TriggerDataSlopeType, startTriggerSettings.TriggerDataSlopeTH, measuredValue);
                        } else if (startTriggerSettings.TriggerCondition == 2) {
                            GetDataFlg = CheckDataWindow(startTriggerSettings.TriggerDataWindowType, startTriggerSettings.TriggerDataWindowTHHigh, startTriggerSettings.TriggerDataWindowTHLow, measuredValue);
                        }

                        if (GetDataFlg) {
                            // Start triggers are thinned out. The first accepted trigger after a
                            // reset is taken at once; after that, a trigger is taken only when
                            // loggingSkipCounter reaches TriggerStartSamplingInterval. With an
                            // interval of 3, the 1st, 4th and 7th firings start groups and the
                            // ones in between are ignored.
                            if (loggingSkipCounter < 0) {
                                loggingSkipCounter = 0;
                            } else {
                                loggingSkipCounter++;
                                if (loggingSkipCounter < startTriggerSettings.TriggerStartSamplingInterval) {
                                    GetDataFlg = false;
                                } else {
                                    loggingSkipCounter = 0;
                                }
                            }
                        }

                        if (GetDataFlg) {
                            // A new group is opened for each of the four tabs, along with a new
                            // feature queue in SensorDataBuffer 0 to 3, and DataCount restarts at
                            // 0. The triggering sample itself falls through and is captured below.
                            for (var j = 0; j < 4; ++j) {
                                tsData[j].Add(new TimeSeries());
                                SensorDataBuffer[j].TimeSeriesObj.FeatureCalcBaseQueueList.Add(new Queue<double>());
                            }

                            groupCount++;
                            DataCount = 0;
                        }
                    } else {
                        //終了トリガ処理
                        if (stopTriggerSettings.TriggerCondition == 0) {
                            // Stop conditions 0 to 2 reuse the start checks negated: the capture
                            // stays on until the edge, crossing or window change happens.
                            GetDataFlg = !CheckIOTrigger(stopTriggerSettings.TriggerIOType, stopTriggerSettings.TriggerIOCondition, judgementResult, ampStatus, outerInput);
                        } else if (stopTriggerSettings.TriggerCondition == 1) {
                            GetDataFlg = !CheckDataSlope(stopTriggerSettings.TriggerDataSlopeType, stopTriggerSettings.TriggerDataSlopeTH, measuredValue);
                        } else if (stopTriggerSettings.TriggerCondition == 2) {
                            GetDataFlg = !CheckDataWindow(stopTriggerSettings.TriggerDataWindowType, stopTriggerSettings.TriggerDataWindowTHHigh, stopTriggerSettings.TriggerDataWindowTHLow, measuredValue);
                        } else if (stopTriggerSettings.TriggerCondition == 3) {
                            // Condition 3 stops once DataCount reaches the combined
                            // seconds-and-milliseconds value.
                            if (DataCount >= stopTriggerTimeout) {
                                GetDataFlg = false;
                            }
                        } else if (stopTriggerSettings.TriggerCondition == 4) {
                            // Condition 4 stops when DataCount divided by
                            // ScreenSettings.SamplingInterval reaches TriggerPointNum.
                            if (DataCount / ScreenSettings.SamplingInterval >= stopTriggerSettings.TriggerPointNum) {
                                GetDataFlg = false;
                            }
                        }

                        // stopTriggerLimit caps every group regardless of the stop condition. With
                        // the default of 60000, a group never holds more than 60000 samples.
                        if (DataCount >= stopTriggerLimit) {
                            GetDataFlg = false;
                        }

                        // When a group ends, statistics are computed from the first feature queue
                        // and all feature queues are then cleared. On failure only this method's
                        // own featuredValue reference is set to null, and the arrays the caller
                        // passed keep the NaN values written at the start.
                        if (!GetDataFlg) {
                            //特徴値の算出
                            if (!CalcStatisticsValue(featuredValue, type)) {
                                featuredValue = null;
                            }

                            // The rest of the batch is thrown away after a stop, so the
                            // previous-sample fields jump to the batch's last record. The next
                            // start trigger is compared against that record.
                            var lastIndex = measuredValueForTrigger.Length - 1;
                            previousOuterInput = outerInputForTrigger[lastIndex];
                            previousAmpStatus = ampStatusForTrigger[lastIndex];
                            previousJudgementResult = judgementResultForTrigger[lastIndex];
                            previousMeasuredValue = measuredValueForTrigger[lastIndex];
                            ret = 0;
                            // break ends the loop, so at most one group ends per call and the
                            // stopping sample is not captured.
                            break;
                        }
                    }

                    if (GetDataFlg) {
                        // tsData must not hold more than four lists, because the per-tab arrays
                        // have four entries.
                        for (var j = 0; j < tsData.Length; j++) {
                            tsData[j][groupCount].MeasuredValueQueue.Enqueue(measuredValueArray[j][i]);
                            tsData[j][groupCount].MeasuredTimeQueue.Enqueue(measuredTimeArray[j][i]);
                            tsData[j][groupCount].JudgementResultQueue.Enqueue(judgementResultArray[j][i]);
                            tsData[j][groupCount].AmpStatusQueue.Enqueue(ampStatusArray[j][i]);
                            tsData[j][groupCount].OuterInputQueue.Enqueue(outerInputArray[j][i]);

                            // Master-difference mode subtracts the tab's reference value at the
                            // same position in the group, so a measured 1.25 against a reference
                            // 1.20 gives 0.05. When no reference is set, or DataCount has passed
                            // its length, no difference is queued, but the raw values above still
                            // are.
                            if (type == 2) {
                                if (null != criteriaData[j] && DataCount < criteriaData[j].Length) {
                                    var difValue = measuredValueArray[j][i] - criteriaData[j][DataCount];
                                    tsData[j][groupCount].MasterDifferenceQueue.Enqueue(difValue);
                                    SensorDataBuffer[j].TimeSeriesObj.FeatureCalcBaseQueueList.Last().Enqueue(difValue);
                                }
                            } else {
                                // Superposition mode puts the raw measured value into the feature
                                // queue.
                                SensorDataBuffer[j].TimeSeriesObj.FeatureCalcBaseQueueList.Last().Enqueue(measuredValueArray[j][i]);
                            }
                        }

                        // DataCount is the position within the current group and indexes
                        // criteriaData.
                        DataCount++;
                        ret = 1;
                    } else {
                        ret = 0;
                    }

                    // The previous-sample fields advance on every sample after the first, whether
                    // or not it was captured.
                    previousOuterInput = outerInput;
                    previousAmpStatus = ampStatus;
                    previousJudgementResult = judgementResult;
                    previousMeasuredValue = measuredValue;
                }
            }

            return ret;
        }

        /// <summary>
        /// 特徴値の算出回数取得
        /// </summary>
        public int GetStatisticsValueNum()
        {
            // Counts the feature queues on slot 0, one for each group started since the last
            // clear. CalcStatisticsValue and InitializeFeatureValue bring it back to 0.
            return SensorDataBuffer[0].TimeSeriesObj.FeatureCalcBaseQueueList.Count;
        }

        /// <summary>
        /// 特徴値の算出
        /// </summary>
        /// <param name="featuredValue">特徴配列</param>
        /// <param name="type">重ね合わせ/マスタ差分フラグ</param>
        /// <returns>true:成功,false:失敗</returns>
        public bool CalcStatisticsValue(double[][] featuredValue, int type)
        {
            // A missing array, a type other than 1 or 2, or no captured group makes it return
            // false before anything is written.
            if (featuredValue == null) {
                return false;
            }

            if (type < 1 || type > 2) {
                return false;
            }

            if (SensorDataBuffer[0].TimeSeriesObj.FeatureCalcBaseQueueList.Count == 0) {
                return false;
            }

            // 表示成分の最大値と最小値の差分を算出する
            for (int i = 0; i < 4; ++i) {
                // Cursor positions come from the screen that matches type and are sample indices
                // into the group.
                int pos1 = 0;
                int pos2 = 0;
                if (type == 1) {
                    pos1 = ScreenSettings.SpScreen.AcSettings[i].Cursor1Pos;
                    pos2 = ScreenSettings.SpScreen.AcSettings[i].Cursor2Pos;
                } else if (type == 2) {
                    pos1 = ScreenSettings.McScreen.AcSettings[i].Cursor1Pos;
                    pos2 = ScreenSettings.McScreen.AcSettings[i].Cursor2Pos;
                }

                //開始位置、終了位置を取得する
                var startPos = Math.Min(pos1, pos2);
                // Cursors can be in either order. Ordering them means cursors 10 and 4 give the
                // same range, 4 to 10.
                var endPos = Math.Max(pos1, pos2);

                //特徴値算出配列のデータ個数と開始位置・終了位置の差が同じ場合
                //特徴値算出配列のデータ個数と開始位置の値が同じ場合
                //開始位置か終了位置が0（カーソルが0の場合）
                //→特徴値を計算できないため、算出結果にnullを格納する。
                if (endPos - startPos == 0 
                    || startPos >= SensorDataBuffer[i].TimeSeriesObj.FeatureCalcBaseQueueList[0].Count
                    || endPos <= 0)
                {
                    // A null entry marks a tab whose range is empty, starts past the data, or ends
                    // at or before 0. The caller must treat it as having no result.
                    featuredValue[i] = null;
                }
                else
                {
                    // A negative start is clamped to 0.
                    if (startPos < 0) {
                        startPos = 0;
                    }
                    // The range is inclusive and trimmed to the data. Cursors 4 and 10 with 8
                    // samples give a length of 7, which is cut to 8 - 4 = 4, so samples 4 to 7 are
                    // used.
                    var arrLength = endPos - startPos + 1;
                    if (arrLength > SensorDataBuffer[i].TimeSeriesObj.FeatureCalcBaseQueueList[0].Count - startPos) {
                        arrLength = SensorDataBuffer[i].TimeSeriesObj.FeatureCalcBaseQueueList[0].Count - startPos;
                    }
                    var tmpPick = new double[arrLength];
                    // Only the first group in FeatureCalcBaseQueueList is used, and later groups
                    // are dropped by the clear below.
                    Array.Copy(SensorDataBuffer[i].TimeSeriesObj.FeatureCalcBaseQueueList[0].ToArray(), startPos, tmpPick, 0, arrLength);

                    // The slots are 0 max, 1 min, 2 mean, 3 range (max - min) and 4 sum. Slot 3 is
                    // filled last because it needs slots 0 and 1.
                    featuredValue[i][0] = tmpPick.Max();
                    featuredValue[i][1] = tmpPick.Min();
                    featuredValue[i][2] = tmpPick.Average();
                    featuredValue[i][4] = tmpPick.Sum();
                    featuredValue[i][3] = featuredValue[i][0] - featuredValue[i][1];

                    tmpPick = null;
                }
            }

            // Every tab's feature queues are cleared after a successful calculation.
            // GetStatisticsValueNum then returns 0, and a second call returns false until a new
            // group starts.
            ClearFeatureCalcBaseList();

            return true;
        }

        /// <summary>
        /// AMPステータスの初期化
        /// </summary>
        /// <param name="ch">AMP-CH</param>
        /// <returns>true:成功,false:失敗</returns>
        public bool InitializeAmp(int ch)
        {
            var resultFlg = true;  
            // Sends control command 0x10 with data 0. Only a device result of 0 counts as success,
            // so 15 or 14 also give false.
            if (SetContorlToAmp(ch, 0x10, 0x00) == 0) {
                resultFlg = true;
            } else {
                resultFlg = false;
            }

            return resultFlg;
        }

        /// <summary>
        /// 実サンプリングの処理
        /// </summary>
        /// <param name="ch">AMP-CH</param>
        /// <returns>0:処理完了,15:平均中,14:リトライオーバー（ERROR）</returns>
        public int TeachingSamplingIntervalAmp(int ch)
        {
            // Returns the device result unchanged, or -1 when SetContorlToAmp rejects the channel.
            return SetContorlToAmp(ch, 0x20, 0x00);
        }

        /// <summary>
        /// 閾値教示処理
        /// </summary>
        /// <param name="ch">AMP-CH</param>
        /// <returns>0:処理完了,15:平均中,14:リトライオーバー（ERROR）</returns>
        public int TeachingThresholdAmp(int ch)
        {
            //閾値教示
            var result = SetContorlToAmp(ch, 0x21, 0x00);
            // Any result other than 0, 15 or 14, including SetContorlToAmp's own -1, is reported
            // as -1.
            if (result != 0 && result != 15 && result != 14) {
                return -1;
            }

            return result;
        }

        /// <summary>
        /// レーザ発光/消灯
        /// </summary>
        /// <param name="ch">AMP-CH</param>
        /// <param name="OnOff">制御する値</param>
        /// <returns>true:成功,false:失敗</returns>
        public bool LaserControlAmp(int ch, int OnOff)
        {
            // OnOff must be 0 or 1, or SetContorlToAmp refuses it. The cached flag changes only
            // after the device accepts.
            if (SetContorlToAmp(ch, 0x22, OnOff) != 0) {
                return false;
            }

            // Data 0 records LaserStatus true and 1 records false. This matches
            // GetControlStatusFromAMP, which treats a clear 0x01 bit as laser on.
            if (OnOff == 0) {
                SensorNWUSetting.AMPUnit[ch].LaserStatus = true;
            } else {
                SensorNWUSetting.AMPUnit[ch].LaserStatus = false;
            }

            return true;
        }

        /// <summary>
        /// ゼロリセットの制御
        /// </summary>
        /// <param name="ch">AMP-CH</param>
        /// <param name="OnOff">0:ゼロリセット解除,1:ゼロリセット実行</param>
        /// <returns>0:処理完了,15:平均中,14:リトライオーバー（ERROR）</returns>
        public int ZeroResetControlAmp(int ch, int OnOff)
        {
            //ゼロリセット関連
            var status = 0;
            // A non-zero result, including 15 or 14, is returned without changing the cached
            // ZeroresetStatus.
            status = SetContorlToAmp(ch, 0x23, OnOff);
            if (status != 0) {
                return status;
            }

            // OnOff 1 records the zero reset as active, and 0 records it as released.
            if (OnOff == 1) {
                SensorNWUSetting.AMPUnit[ch].ZeroresetStatus = true;
            } else {
                SensorNWUSetting.AMPUnit[ch].ZeroresetStatus = false;
            }

            return status;
        }

        /// <summary>
        /// バンクの切り替え
        /// </summary>
        /// <param name="ch">AMP-CH</param>
        /// <param name="BankNo">バンク番号</param>
        /// <returns>true:成功,false:失敗</returns>
        public bool BankSwitchingAmp(int ch, int BankNo)
        {
            // Command 0x24 is the one control command whose data may be 0 to 3. The cached bank
            // number changes only on success, and CopyAMPSettingProjectToSensor keeps it.
            if (SetContorlToAmp(ch, 0x24, BankNo) != 0) {
                return false;
            }

            SensorNWUSetting.AMPUnit[ch].ShortcutSettingObj.BankNo = BankNo;

            return true;
        }

        /// <summary>
        /// タイミング入力
        /// </summary>
        /// <param name="ch">AMP-CH</param>
        /// <param name="OnOff">1:対象CHのタイミング入力ON,空白:対象CHのタイミング入力OFF</param>
        /// <returns>0:処理完了,15:平均中,14:リトライオーバー（ERROR）</returns>
        public int TimingInputControlAmp(int ch, int OnOff)
        {
            // SetContorlToAmp limits OnOff to 0 or 1. A non-zero device result leaves TimingStatus
            // unchanged.
            var status = SetContorlToAmp(ch, 0x25, OnOff);
            if (status != 0) {
                return status;
            }

            if (OnOff == 1) {
                SensorNWUSetting.AMPUnit[ch].TimingStatus = true;
            } else {
                SensorNWUSetting.AMPUnit[ch].TimingStatus = false;
            }

            return status;
        }

        /// <summary>
        /// リセット入力
        /// </summary>
        /// <param name="ch">AMP-CH</param>
        /// <param name="OnOff">1:対象CHのリセット入力ON,空白:対象CHのリセット入力OFF</param>
        /// <returns>0:処理完了,15:平均中,14:リトライオーバー（ERROR）</returns>
        public int ResetInputControlAmp(int ch, int OnOff)
        {
            // Same pattern as the timing input, using control command 0x26 and ResetStatus.
            var status = SetContorlToAmp(ch, 0x26, OnOff);
            if (status != 0) {
                return status;
            }

            if (OnOff == 1) {
                SensorNWUSetting.AMPUnit[ch].ResetStatus = true;
            } else {
                SensorNWUSetting.AMPUnit[ch].ResetStatus = false;
            }

            return status;
        }

        /// <summary>
        /// ファインディモードの設定
        /// </summary>
        /// <param name="ch">AMP-CH</param>
        /// <param name="OnOff">1:ファインディON,空白:ファインディOFF</param>
        /// <returns>true:成功,false:失敗</returns>
        public bool FindmeControlAmp(int ch, int OnOff)
        {
            // Uses command 0x27. Unlike the timing and reset variants, this returns only true or
            // false, so the 15 and 14 codes cannot be told apart.
            if (SetContorlToAmp(ch, 0x27, OnOff) != 0) {
                return false;
            }

            if (OnOff == 1) {
                SensorNWUSetting.AMPUnit[ch].FindmeStatus = true;
            } else {
                SensorNWUSetting.AMPUnit[ch].FindmeStatus = false;
            }

            return true;
        }

        /// <summary>
        /// AMP制御状態の取得
        /// </summary>
        /// <param name="ch">Ampch</param>
        /// <param name="status">AMP制御状態</param>
        /// <returns>true:成功,false:失敗</returns>
        public bool GetControlStatusFromAMP(int ch, out int status)
        {
            status = 0;
            // ch counts from 0 here, and GetAmpSetting adds 1 for the device.
            if (ch < 0 || ch >= 16) {
                return false;
            }

            // Reads the control-status word with command 224 (0xE0). status stays 0 if all three
            // attempts fail.
            if (!GetAmpSetting(ch, 224, out status)) {
                return false;
            }

            // Bit 0x01 is inverted: set means laser off. For example, status 0x06 records laser
            // on, zero reset on, timing on, reset off and find-me off.
            SensorNWUSetting.AMPUnit[ch].LaserStatus = ((status & 0x01) == 0x01) ? false : true;
            SensorNWUSetting.AMPUnit[ch].ZeroresetStatus = ((status & 0x02) != 0);
            SensorNWUSetting.AMPUnit[ch].TimingStatus = ((status & 0x04) != 0);
            SensorNWUSetting.AMPUnit[ch].ResetStatus = ((status & 0x08) != 0);
            SensorNWUSetting.AMPUnit[ch].FindmeStatus = ((status & 0x10) != 0);

            return true;
        }
        /// <summary>
        /// NWU設定の読み出し
        /// </summary>
        /// <returns>true:成功,false:失敗</returns>
        public bool ReadNWUSettings()
        {
            // The product name is read first, then the AMP count, which the AMP reads that follow
            // depend on.
            if (!GetNWUType()) {
                return false;
            }

            if (!GetAmpNum()) {
                return false;
            }
            
            // Unit management settings are read before the network info because GetNWUPortNo
            // copies SensorNWUSetting.PortNo, which this step fills when NWUDict has a PORTNO
            // entry.
            if (!GetNWUUnitManagementSettings()) {
                return false;
            }

            if (!GetNWUNetworkInfo()) {
                return false;
            }

            // 機器の他のコマンドの影響で適切なTimeFormatが
            // 取れない場合があったため、通信が安定してから
            // その値をとるように移動
            if (!GetNWUTimeFormat())  {
                return false;
            }

            return true;
        }
        /// <summary>
        /// NWU設定の書き込み
        /// </summary>
        /// <returns>true:成功,false:失敗</returns>
        public bool WriteNWUSettings()
        {
            // Writes the flow-data count, the time format, the unit management entries and finally
            // the address and mask. It stops at the first failure, with the earlier steps already
            // applied on the device.
            if (!WriteFlowDataNum()) {
                return false;
            }

            // SetNWUTimeFormat accepts only two format values. Any other TimeFormat makes the
            // whole write return false here, before the unit management and network steps run.
            if (!SetNWUTimeFormat()) {
                return false;
            }

            if (!SetNWUUnitManagementSettings()) {
                return false;
            }

            if (!SetNWUNetworkInfo()) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// NWUの設定値の比較
        /// </summary>
        /// <param name="difference">照合先との差異</param>
        /// <returns>SETTING_DIFFERENCIAL:差異有り, 0:差異無し</returns>
        public int CompareNWUSettings(NWU.NWU difference)
        {
            // Compares ProjectNWUSetting with SensorNWUSetting property by property through
            // reflection, writing 0 (same) or 1 (different) into the same property of difference.
            var ret = COMPARE_SAME; int rawRet;

            // Properties are listed from difference's type and read from both models with the same
            // PropertyInfo, so all three must be the same NWU type.
            foreach (var prop in difference.GetType().GetProperties()) {
                // Only the listed user settings are compared. Identity, version and count
                // properties are skipped and left as they are in difference.
                switch (prop.Name) {
                case "IPAddress":
                case "SubnetMask":
                case "NTPServerIP":
                case "OutputData1":
                case "OutputData2":
                case "OutputData3":
                case "OutputData4":
                case "OutputData5":
                case "OutputData6":
                case "OutputData7":
                case "OutputData8":
                case "OutputData9":
                case "TimeZone":
                case "TimeConfiguration":
                case "AmountOfLoggingData":
                case "LoggingThinningNumber":
                case "LoggingStartCondition":
                case "LoggingStartDelayTime":
                case "InsertTimestamp":
                case "ExternalOutput1":
                case "ExternalOutput2":
                case "OverwriteMode":
                case "LoggingStartConditionCh":
                case "LoggingStartConditionJudge":
                case "LoggingStopCondition":
                case "LoggingStopConditionCh":
                case "LoggingStopConditionJudge":
                case "SamplingTime":
                case "OutputData10":
                case "OutputData20":
                case "OutputData11":
                case "OutputData12":
                case "OutputData13":
                case "OutputData14":
                case "OutputData15":
                case "OutputData16":
                case "OutputData17":
                case "OutputData18":
                case "OutputData19":
                case "ExternalInput1":
                case "ExternalInput2":
                    break;
                default:continue;
                }

                // Values are boxed and compared with Equals called on the project side, so
                // project-side values must not be null. An unset string there would throw, and
                // nothing here catches it.
                rawRet = prop.GetValue(ProjectNWUSetting).Equals(prop.GetValue(SensorNWUSetting)) ? COMPARE_SAME : COMPARE_DIFF;

                if (COMPARE_SAME == rawRet) {
                    // SetCompareResult converts the 0 or 1 to the property's own type.
                    SetCompareResult(prop, difference, 0);
                } else {
                    SetCompareResult(prop, difference, 1);
                    // One differing property makes the whole result SETTING_DIFFERENCIAL (-3), but
                    // the loop carries on so every listed property gets its flag.
                    ret = SETTING_DIFFERENCIAL;
                }
            }

            return ret;
        }

        /// <summary>
        /// AMP設定の読み出し
        /// </summary>
        /// <param name="ch">ch</param>
        /// <returns>true:成功,false:失敗</returns>
        public bool ReadAMPSettings(int ch)
        {
            // ch counts from 0. The upper bound of 16 matches the sixteen buffer slots.
            if (ch < 0 || ch >= 16) {
                return false;
            }

            // Type and head are read first because analog support below is worked out from the AMP
            // type string.
            if (!GetAMPType(ch)) {
                return false;
            }

            if (!GetHeadType(ch)) {
                return false;
            }

            // CheckAnalogSupport returns -1 for an empty or unreadable type, which stops the read.
            var analog = CheckAnalogSupport(SensorNWUSetting.AMPUnit[ch].AMPType);
            if (analog == -1) {
                return false;
            }

            // AnalogSupport is only ever set to true here. A result of 0 leaves whatever value the
            // model already held.
            if (analog == 1) {
                SensorNWUSetting.AMPUnit[ch].AnalogSupport = true;
            }
            // The bank, basic and IO reads skip analog-only keys unless AnalogSupport is true, so
            // this order is required.
            for (var bank = 0; bank < 4; bank++) {
                if (!GetBankSettings(ch, bank)) {
                    return false;
                }
            }

            if (!GetBasicSettings(ch)) {
                return false;
            }

            if (!GetMeasurementSettings(ch)) {
                return false;
            }

            if (!GetIOSettings(ch)) {
                return false;
            }

            if (!GetDisplaySettings(ch)) {
                return false;
            }

            if (!GetShortcutSettings(ch)) {
                return false;
            }

            // The full order is type, head, four banks, basic, measurement, IO, display, shortcut
            // and others. Each helper adds to iProgress for the items it reads.
            if (!GetOthersSettings(ch)) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// AMP設定値の書き込み
        /// </summary>
        /// <param name="ch">書き込むAMP-CH</param>
        /// <returns>true:成功,false:失敗</returns>
        public bool WriteAMPSettings(int ch)
        {
            if (ch < 0 || ch >= 16) {
                return false;
            }

            // Writes from SensorNWUSetting, never from the project. Identity values are not
            // written, only banks, basic, measurement, IO, display, shortcut and others, and
            // writing stops at the first group that fails.
            for (var bank = 0; bank < 4; bank++) {
                if (!SetBankSettings(ch, bank)) {
                    return false;
                }
            }

            if (!SetBasicSettings(ch)) {
                return false;
            }

            if (!SetMeasurementSettings(ch)) {
                return false;
            }

            if (!SetIOSettings(ch)) {
                return false;
            }

            if (!SetDisplaySettings(ch)) {
                return false;
            }

            if (!SetShortcutSettings(ch)) {
                return false;
            }

            if (!SetOthersSettings(ch)) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// AMP設定値の比較
        /// </summary>
        /// <param name="difference">比較先</param>
        /// <param name="ch">AMP-CH</param>
        /// <returns>設定値情報</returns>
        public int CompareAmpSettings(AMP.AMP difference, int ch)
        {
            var compareResult = 0;
            // Returns -1 for an invalid channel or a null target, otherwise 0 or
            // SETTING_DIFFERENCIAL (-3).
            if (ch < 0 || ch >= 16 || difference == null) {
                return -1;
            }

            //BANK設定
            var tmpResult = CompareAmpBankSettings(difference.BankSettingObj, ch);
            // Every group is compared even after a difference is found, so every flag in
            // difference gets written.
            if (tmpResult == SETTING_DIFFERENCIAL) {
                compareResult = SETTING_DIFFERENCIAL;
            }

            tmpResult = CompareAmpBasicSettings(difference.BasicSettingObj, ch);
            if (tmpResult == SETTING_DIFFERENCIAL) {
                compareResult = SETTING_DIFFERENCIAL;
            }

            tmpResult = CompareAmpMeasurementSettings(difference.MeasurementSettingObj, ch);
            if (tmpResult == SETTING_DIFFERENCIAL) {
                compareResult = SETTING_DIFFERENCIAL;
            }

            tmpResult = CompareAmpDisplaySettings(difference.DisplaySettingObj, ch);
            if (tmpResult == SETTING_DIFFERENCIAL) {
                compareResult = SETTING_DIFFERENCIAL;
            }
   
            tmpResult = CompareAmpIoSettings(difference.IOSettingObj, ch);
            if (tmpResult == SETTING_DIFFERENCIAL) {
                compareResult = SETTING_DIFFERENCIAL;
            }

            tmpResult = CompareAmpShortCutSettings(difference.ShortcutSettingObj, ch);
            if (tmpResult == SETTING_DIFFERENCIAL) {
                compareResult = SETTING_DIFFERENCIAL;
            }
 
            tmpResult = CompareAmpOthersSettings(difference.OthersSettingObj, ch);
            if (tmpResult == SETTING_DIFFERENCIAL) {
                compareResult = SETTING_DIFFERENCIAL;
            }
 
            return compareResult;
        }

        /// <summary>
        /// time series trend frame reset
        /// </summary>
        /// <returns>true:成功,false:失敗</returns>
        public bool ResetFlowdataPosition()
        {
            // Any capture in progress is dropped before the RF command is sent, so even a failed
            // send leaves GetDataFlg false. DataCount and the previous-sample fields are left
            // unchanged.
            GetDataFlg = false;

            // Only -1 counts as failure.
            if (this.NetworkInfo.SendRFCommand() == -1) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 閾値直接設定
        /// </summary>
        /// <param name="ch">AMP-CH</param>
        /// <param name="value">閾値</param>
        /// <returns>true:成功,false:失敗</returns>
        public bool SetSettingIntersection(int ch, int value)
        {
            if (ch < 0 || ch >= 16) {
                return false;
            }

            // The value must be 0 to 999999999, and negative values are refused here.
            if (value < 0 || value > THRESHOLD_MAX) {
                return false;
            }

            // Sent with command 0xCC. The cached shortcut value changes only after the device
            // confirms.
            if (!SetAmpSetting(ch, 0xCC, value)) {
                return false;
            }

            SensorNWUSetting.AMPUnit[ch].ShortcutSettingObj.SettingIntersection = value;

            return true;
        }

        /// <summary>
        /// MonitorToolのエラー情報の初期化
        /// </summary>
        public void InitializeMonitorToolErrorInfo()
        {
            // Clears Method, Key and Value. GetAMPType and GetHeadType append to Key, so this must
            // run before a read whose error text should stand alone.
            mErrorInfo.Init();
        }

        /// <summary>
        /// 特徴値情報の初期化
        /// </summary>
        public void InitializeFeatureValue()
        {
            // Covers the four analysis tabs. FeatureValueQueue must hold at least five queues.
            for (var cnt = 0; cnt < 4; cnt++) {
                var SensorTimeSeriesObj = SensorDataBuffer[cnt].TimeSeriesObj;
                SensorTimeSeriesObj.FeatureCalcBaseQueueList.Clear();
                SensorTimeSeriesObj.FeatureValueQueue[0].Clear();
                SensorTimeSeriesObj.FeatureValueQueue[1].Clear();
                SensorTimeSeriesObj.FeatureValueQueue[2].Clear();
                SensorTimeSeriesObj.FeatureValueQueue[4].Clear();
                SensorTimeSeriesObj.FeatureValueQueue[3].Clear();
            }

            // Resetting the previous-sample fields and the skip counter makes the next
            // GetSuperPositionData call start fresh from its first sample and take the first start
            // trigger at once. GetDataFlg, DataCount and master data are not reset here.
            previousMeasuredValue = Double.NaN;
            previousJudgementResult = 0;
            previousAmpStatus = 0;
            previousOuterInput = 0;
            loggingSkipCounter = -1;
        }

        /// <summary>
        /// センサ設定の初期化（工場出荷設定）
        /// </summary>
        /// <returns>true:成功,false:失敗</returns>
        public bool InitializeNWU()
        {
            // Sends the NF command. Only -1 counts as failure, so any other result returns true.
            return this.NetworkInfo.SendNFCommand() != -1;
        }

        /// <summary>
        /// センサ再起動
        /// </summary>
        /// <returns>true:成功,false:失敗</returns>
        public bool RebootNWU()
        {
            // Sends the NS command, with the same rule that only -1 means failure.
            return this.NetworkInfo.SendNSCommand() != -1;
        }
        #endregion

        #region private methods
        /// <summary>
        /// IPアドレスのチェック
        /// </summary>
        /// <param name="ipAddr">ipAddr</param>
        /// <returns>true:成功,false:失敗</returns>
        private bool CheckIPAddr(string ipAddr)
        {
            // IPAddress.TryParse returns false for null or empty text, and it accepts IPv6 as well
            // as shortened IPv4 forms.
            return IPAddress.TryParse(ipAddr, out _);
        }

        /// <summary>
        /// ポート番号のチェック
        /// </summary>
        /// <param name="portNo">portNo</param>
        /// <returns>true:成功,false:失敗</returns>
        private bool CheckPortNoRange(int portNo)
        {
            // Both bounds are inclusive, so 0 and 65535 pass while -1 and 65536 fail.
            if (portNo < 0 || portNo > 65535) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 特徴値算出用バッファのクリア
        /// </summary>
        private void ClearFeatureCalcBaseList()
        {
            // Clears the feature queues of the four tabs only, the same four that
            // GetSuperPositionData adds to.
            for (var i = 0; i < 4; i++) {
                SensorDataBuffer[i].TimeSeriesObj.FeatureCalcBaseQueueList.Clear();
            }
        }

        /// <summary>
        /// IOリンク正論理/負論理トリガのチェック
        /// </summary>
        /// <param name="trType">トリガ種別</param>
        /// <param name="onoff">on/off</param>
        /// <param name="judgementResult">judgementResult</param>
        /// <param name="AmpStatus">AmpStatus</param>
        /// <param name="outerInput">outerInput</param>
        /// <returns>true:トリガ条件成立,false:トリガ条件不成立</returns>
        private bool CheckIOTrigger(int trType, int onoff, int judgementResult, int AmpStatus, int outerInput)
        {
            // Detects an edge between the previous-sample fields and the current values. onoff 0
            // means the bit went from set to clear; any other value means clear to set. trType
            // picks the bit: 0 High, 1 Pass and 2 Low of the judgement result, 3 timing and 4
            // enable of AMP status, and 5 and 6 external inputs 1 and 2. An unknown trType never
            // fires.
            if (trType == 0) {
                if (onoff == 0) {
                    //負論理
                    if ((previousJudgementResult & AMPOUTPUT_HIGH) == AMPOUTPUT_HIGH 
                        && (judgementResult & AMPOUTPUT_HIGH) == 0) {
                        return true;
                    }
                } else {
                    //正論理
                    if ((previousJudgementResult & AMPOUTPUT_HIGH) == 0
                        && (judgementResult & AMPOUTPUT_HIGH) == AMPOUTPUT_HIGH) {
                        return true;
                    }
                }
            } else if (trType == 2) {
                if (onoff == 0) {
                    //負論理
                    if ((previousJudgementResult & AMPOUTPUT_LOW) == AMPOUTPUT_LOW
                        && (judgementResult & AMPOUTPUT_LOW) == 0) {
                        return true;
                    }
                } else {
                    //正論理
                    if ((previousJudgementResult & AMPOUTPUT_LOW) == 0
                        && (judgementResult & AMPOUTPUT_LOW) == AMPOUTPUT_LOW) {
                        return true;
                    }
                }
            } else if (trType == 1) {
                // Example: a previous judgement of 0x08 and a current one of 0x04 fires trType 1
                // with onoff 0 (Pass fell) and trType 0 with onoff 1 (High rose).
                if (onoff == 0) {
                    //負論理
                    if ((previousJudgementResult & AMPOUTPUT_PASS) == AMPOUTPUT_PASS
                        && (judgementResult & AMPOUTPUT_PASS) == 0) {
                        return true;
                    }
                } else {
                    //正論理
                    if ((previousJudgementResult & AMPOUTPUT_PASS) == 0
                        && (judgementResult & AMPOUTPUT_PASS) == AMPOUTPUT_PASS) {
                        return true;
                    }
                }
            } else if (trType == 3) {
                // The timing bit (0x40) and enable bit (0x02) come from status byte 1, as
                // GetSensingFlowData queues it.
                if (onoff == 0) {
                    //負論理
                    if ((previousAmpStatus & AMPSTATUS_TIMING) == AMPSTATUS_TIMING
                        && (AmpStatus & AMPSTATUS_TIMING) == 0) {
                        return true;
                    }
                } else {
                    //正論理
                    if ((previousAmpStatus & AMPSTATUS_TIMING) == 0
                        && (AmpStatus & AMPSTATUS_TIMING) == AMPSTATUS_TIMING) {
                        return true;
                    }
                }
            } else if (trType == 4) {
                if (onoff == 0) {
                    //負論理
                    if ((previousAmpStatus & AMPSTATUS_ENABLE) == AMPSTATUS_ENABLE
                        && (AmpStatus & AMPSTATUS_ENABLE) == 0) {
                        return true;
                    }
                } else {
                    //正論理
                    if ((previousAmpStatus & AMPSTATUS_ENABLE) == 0
                        && (AmpStatus & AMPSTATUS_ENABLE) == AMPSTATUS_ENABLE) {
                        return true;
                    }
                }
            } else if (trType == 5) {
                // External input bits 1 and 2 come from the input byte of the whole record, which
                // every channel shares.
                if (onoff == 0) {
                    //負論理
                    if ((previousOuterInput & OUTERINPUT_NO1) == OUTERINPUT_NO1
                        && (outerInput & OUTERINPUT_NO1) == 0) {
                        return true;
                    }
                } else {
                    //正論理
                    if ((previousOuterInput & OUTERINPUT_NO1) == 0
                        && (outerInput & OUTERINPUT_NO1) == OUTERINPUT_NO1) {
                        return true;
                    }
                }
            } else if (trType == 6) {
                if (onoff == 0) {
                    //負論理
                    if ((previousOuterInput & OUTERINPUT_NO2) == OUTERINPUT_NO2
                        && (outerInput & OUTERINPUT_NO2) == 0) {
                        return true;
                    }
                } else {
                    //正論理
                    if ((previousOuterInput & OUTERINPUT_NO2) == 0
                        && (outerInput & OUTERINPUT_NO2) == OUTERINPUT_NO2) {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// 傾きのチェック
        /// </summary>
        /// <param name="trType">トリガ種別</param>
        /// <param name="th">閾値</param>
        /// <param name="measuredValue">measuredValue</param>
        /// <returns>true:トリガ条件成立,false:トリガ条件不成立</returns>
        private bool CheckDataSlope(int trType, double th, double measuredValue)
        {
            // Type 0 fires on an upward crossing, with the previous value at or below th and the
            // current one above it. With th 1.0, a step from 0.9 to 1.1 fires, while 1.0 to 1.0
            // does not.
            if (trType == 0) {
                if (previousMeasuredValue <= th && measuredValue > th) {
                    return true;
                }
            } else if (trType == 1) {
                // Type 1 fires on a downward crossing. Any other type never fires.
                if (previousMeasuredValue >= th && measuredValue < th) {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// ウィンドウコンパレータのチェック
        /// </summary>
        /// <param name="trType">トリガ種別</param>
        /// <param name="measuredValue">measuredValue</param>
        /// <param name="thHigh">閾値上限</param>
        /// <param name="thLow">閾値下限</param>
        /// <returns>true:トリガ条件成立,false:トリガ条件不成立</returns>
        private bool CheckDataWindow(int trType, double thHigh, double thLow, double measuredValue)
        {
            // Type 0 fires when the value enters the inclusive window from thLow to thHigh from
            // outside. With a window of 1 to 2, a previous value of 2.5 followed by 1.5 fires.
            if (trType == 0) {
                if (previousMeasuredValue < thLow || previousMeasuredValue > thHigh) {
                    if (measuredValue >= thLow && measuredValue <= thHigh) {
                        return true;
                    }
                }
            } else if (trType == 1) {
                // Type 1 fires when the value leaves the window from inside. A value equal to
                // either bound counts as inside.
                if (previousMeasuredValue >= thLow) {
                    if (previousMeasuredValue <= thHigh) {
                        if (measuredValue < thLow || measuredValue > thHigh) {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// VGコマンドの実行結果の取得
        /// </summary>
        /// <param name="iVersion">ファームウェアバージョン</param>
        /// <returns>true:成功,false:失敗</returns>
        private bool GetVGResponse(out int iVersion)
        {
            iVersion = 0;

            try {
                // Reads field 1 of the first line ending in a carriage return. A reply with fewer
                // than two comma-separated fields throws and is caught as false.
                var resp = Encoding.UTF8.GetString(this.NetworkInfo.ResponseBuffer).Split('\r')[0].Split(',')[1];
                if (resp == string.Empty || resp.Equals("NG")) {
                    return false;
                }

                var lstVersion = new List<byte>();
                // The first eight characters are read as four hex byte pairs. Those bytes are
                // decoded as UTF-8 text, which must then parse as a decimal integer.
                for (var cnt = 0; cnt < 4; cnt++) {
                    lstVersion.Add(Convert.ToByte(resp.Substring(cnt * 2, 2), 16)); // 16進数を変換
                }

                byte[] bytVersion = lstVersion.ToArray();
                string strVersion = Encoding.UTF8.GetString(bytVersion);
                // Convert.ToInt32 throws on text that is not an integer, and the catch turns that
                // into false.
                iVersion = Convert.ToInt32(strVersion);
            } catch (Exception) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// DRコマンドの実行結果の取得
        /// </summary>
        /// <param name="strResponse">0x1234など、レスポンスのストリーム</param>
        /// <returns>true:成功,false:失敗</returns>
        private bool GetDRResponse(out string strResponse)
        {
            strResponse = string.Empty;

            try {
                // The value is field 4, the fifth field, of the first line. A reply with fewer
                // fields throws and is caught below, and "NG" or an empty field means the device
                // refused.
                string[] response = Encoding.UTF8.GetString(this.NetworkInfo.ResponseBuffer).Split('\r')[0].Split(',');
                strResponse = response[4];
                if (strResponse == string.Empty || strResponse.Equals("NG")){
                    return false;
                }
            } catch (Exception) {
                return false;
            }

            return true;
        }
        /// <summary>
        /// DRコマンドの実行結果の取得
        /// </summary>
        /// <param name="Response">取得結果を10進数のintに変換したもの</param>
        /// <returns>true:成功,false:失敗</returns>
        private bool GetDRResponse(out int Response)
        {
            Response = 0;

            try {
                string[] response = Encoding.UTF8.GetString(this.NetworkInfo.ResponseBuffer).Split('\r')[0].Split(',');
                string strResponse = response[4];
                if (strResponse == string.Empty || strResponse.Equals("NG")) {
                    Response = default(int);
                    return false;
                }

                // AllowHexSpecifier reads the field as hex with no prefix, so "1A" gives 26 and
                // "FFFFFFFF" gives -1.
                if (!int.TryParse(strResponse, System.Globalization.NumberStyles.AllowHexSpecifier, null, out Response)) {
                    Response = default(int);
                    return false;
                }
                return true;
            } catch (Exception) {
                Response = default(int);
                return false;
            }
        }

        /// <summary>
        /// NRコマンドの実行結果の取得
        /// </summary>
        /// <param name="strResponse">0x1234など、レスポンスのストリーム</param>
        /// <returns>true:成功,false:失敗</returns>
        private bool GetNRResponse(out string strResponse)
        {
            strResponse = string.Empty;

            try {
                // Same field-4 rule as the DR reply, returned as raw text.
                string[] response = Encoding.UTF8.GetString(this.NetworkInfo.ResponseBuffer).Split('\r')[0].Split(',');
                strResponse = response[4];
                if (strResponse == string.Empty || strResponse.Equals("NG")) {
                    return false;
                }
            } catch (Exception) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// NWU機種情報の取得
        /// </summary>
        /// <returns>true:成功,false:失敗</returns>
        private bool GetNWUType()
        {
            string strValue = string.Empty;

            var retryCount = 0;
            // An attempt succeeds only when the request returns above 0 and the reply parses, so a
            // reply that fails to parse is also retried, up to three times.
            while (
                retryCount < RETRY_COUNT
                && !(this.NetworkInfo.GetNWUSetting(0x01, 0x01, 0x07) > 0 && GetNRResponse(out strValue))
                ) {
                ++retryCount;
            }

            if (retryCount == RETRY_COUNT) {
                mErrorInfo.Method = MethodBase.GetCurrentMethod().Name;
                mErrorInfo.Key = "NWU_TYPE";
                return false;
            }

            // strValue holds the last parsed reply and is stored only after a successful attempt.
            SensorNWUSetting.ProductName = strValue;

            return true;
        }

        /// <summary>
        /// AMP接続数の取得
        /// </summary>
        /// <returns>true:成功,false:失敗</returns>
        private bool GetAmpNum()
        {
            //AMPの個数 
            int ampNum = 0;
            var retryCount = 0;
            // The count is parsed as hex by GetDRResponse, so a reply of "10" means 16.
            while (retryCount < RETRY_COUNT
                && !(this.NetworkInfo.GetNWUSetting(0x390, 0x01, 0x10) > 0 && GetDRResponse(out ampNum))
                ) {
                ++retryCount;
            }

            // Zero AMPs also counts as failure, which stops ReadNWUSettings before any per-AMP
            // read.
            if (retryCount == RETRY_COUNT || ampNum == 0) {
                mErrorInfo.Method = MethodBase.GetCurrentMethod().Name;
                mErrorInfo.Key = "NWU_CONNECTEDCH";
                return false;
            } else {
                SensorNWUSetting.AMPNum = ampNum;
                // ConnectedCH stores the same count cast to a byte.
                SensorNWUSetting.ConnectedCH = (byte)ampNum;
            }

            return true;
        }

        /// <summary>
        /// NWUのネットワーク情報のみの取得
        /// </summary>
        /// <returns>true:成功,false:失敗</returns>
        private bool GetNWUNetworkInfo()
        {
            //NWUアドレス情報
            string strNetInfo = "";
            var retryCount = 0;
            // The reply is a hex string whose first 16 characters hold the IP address and the
            // subnet mask, eight hex digits each.
            while (retryCount < RETRY_COUNT
                && !(this.NetworkInfo.GetNWUSetting(0xF5, 0x01, 0x05) > 0 && GetNRResponse(out strNetInfo))
                ) {
                ++retryCount;
            }

            if (retryCount == RETRY_COUNT) {
                mErrorInfo.Method = MethodInfo.GetCurrentMethod().Name;
                mErrorInfo.Key = "NWU_NETWORKINFO";
                return false;
            }

            // These two calls also update NetworkInfo's cached address and mask, which
            // GetNetworkConfigFromSensor returns.
            GetNWUIPAddress(strNetInfo);
            GetNWUSubnetMask(strNetInfo);
            // The port is not in this reply. GetNWUPortNo copies the value that
            // GetNWUUnitManagementSettings read earlier.
            if (!GetNWUPortNo()) {
                mErrorInfo.Method = MethodInfo.GetCurrentMethod().Name;
                mErrorInfo.Key = "NWU_PORTNO";
                return false;
            }

            if (!GetNWUMACAddress()) {
                mErrorInfo.Method = MethodInfo.GetCurrentMethod().Name;
                mErrorInfo.Key = "NWU_MACADDRESS";
                return false;
            }

            return true;
        }

        /// <summary>
        /// IPアドレス取得
        /// </summary>
        /// <param name="strIFConfig">IFコンフィグ情報</param>
        /// <returns>IPアドレス</returns>
        private string GetNWUIPAddress(string strIFConfig)
        {
            // The string needs at least eight characters, or Substring throws, and nothing in this
            // method catches it.
            string strIPAddr = strIFConfig.Substring(0, 8);

            SensorNWUSetting.IPAddress = ConvertHexToIPAddr(strIPAddr);

            // Also replaces NetworkInfo.IPAddr, the same field Connect sets before connecting.
            this.NetworkInfo.IPAddr = SensorNWUSetting.IPAddress;

            return SensorNWUSetting.IPAddress;
        }

        /// <summary>
        /// サブネットマスク取得
        /// </summary>
        /// <param name="strIFConfig">IFコンフィグ情報</param>
        /// <returns>サブネットマスク</returns>
        private string GetNWUSubnetMask(string strIFConfig)
        {
            // Characters 8 to 15 hold the mask, so the string needs at least 16 characters.
            string strSubnetMask = strIFConfig.Substring(8, 8);

            SensorNWUSetting.SubnetMask = ConvertHexToIPAddr(strSubnetMask);

            this.NetworkInfo.SubnetMask = SensorNWUSetting.SubnetMask;

            return SensorNWUSetting.SubnetMask;
        }

        /// <summary>
        /// ポート番号取得
        /// </summary>
        /// <returns>取得結果</returns>
        private bool GetNWUPortNo()
        {
            if (SensorNWUSetting == null) {
                mErrorInfo.Method = MethodInfo.GetCurrentMethod().Name;
                return false;
            }

            // Copies the port read earlier into NetworkInfo without a device request. The
            // uint-to-int cast wraps in an unchecked context for values above int.MaxValue.
            this.NetworkInfo.PortNo = (int)SensorNWUSetting.PortNo;

            return true;
        }

        /// <summary>
        /// 16進数IPアドレス変換
        /// </summary>
        /// <param name="strNetInfo">ネットワーク情報</param>
        /// <returns>IPアドレス</returns>
        private string ConvertHexToIPAddr(string strNetInfo)
        {
            string strIPAddr = "";
            // Each pair of hex digits becomes one decimal octet, so "FF" becomes 255, and the
            // octets are joined with dots before the trailing dot is removed. Invalid hex makes
            // Convert.ToInt32 throw to the caller.
            for (var cnt = 0; cnt < 4; cnt++) {
                int intIPNo = Convert.ToInt32(strNetInfo.Substring(cnt * 2, 2), 16);
                strIPAddr += intIPNo.ToString() + ".";
            }

            return strIPAddr.Remove(strIPAddr.Length - 1);
        }

        /// <summary>
        /// ヘキサ値へのIPアドレス変換
        /// </summary>
        /// <param name="IPAddr">IPアドレス情報</param>
        /// <returns>取得結果</returns>
        private ulong ConvertIPAddrToHex(string IPAddr)
        {

            IPAddress ipAddress = null;

            // Unparseable text returns 0, which callers then write as all zeros.
            if (!IPAddress.TryParse(IPAddr, out ipAddress)) {
                return 0;
            }

            // The octets are reversed and read as a little-endian UInt64, so on a little-endian
            // host a.b.c.d becomes a·2^24 + b·2^16 + c·2^8 + d, and ToString("X8") prints them in
            // written order. An IPv6 address has 16 bytes, more than the 8-byte buffer, so
            // Array.Copy throws.
            var array = ipAddress.GetAddressBytes().Reverse().ToArray();
            var buff = new byte[8];
            Array.Copy(array, buff, array.Length);
            return BitConverter.ToUInt64(buff.ToArray(), 0);
        }

        /// <summary>
        /// NWUのユニット管理設定書き込み
        /// </summary>
        /// <returns>true:成功,false:失敗</returns>
        private bool SetNWUUnitManagementSettings()
        {
            var var_value = 0;
            // Walks every NWUDict entry. Only the keys listed below are written, each to the
            // entry's command code, and other keys are skipped without a progress step.
            foreach (var nwuDict in SensorNWUSetting.NWUDict) {
                switch (nwuDict.Key) {
                case "NTP_IP_ADDRESS":
                    // The NTP address is narrowed to int. In an unchecked context the bits are
                    // kept, so ToString("X") still prints the same eight hex digits for addresses
                    // above 0x7FFFFFFF.
                    var_value = (int)ConvertIPAddrToHex(SensorNWUSetting.NTPServerIP);
                    break;
                case "TIME_ZONE":
                    var_value = (int)SensorNWUSetting.TimeZone;
                    break;
                case "TIME_CONFIGURATION":
                    var_value = (int)SensorNWUSetting.TimeConfiguration;
                    break;
                case "AMOUNT_OF_LOGGINGDATA":
                    var_value = (int)SensorNWUSetting.AmountOfLoggingData;
                    break;
                case "LOGGING_THINNING_NUM":
                    var_value = (int)SensorNWUSetting.LoggingThinningNumber;
                    break;
                case "LOGGING_OVERWRITE_MODE":
                    var_value = SensorNWUSetting.OverwriteMode;
                    break;
                case "LOGGING_START_CONDITION":
                    var_value = SensorNWUSetting.LoggingStartCondition;
                    break;
                case "LOGGING_START_CONDITION_CH":
                    var_value = SensorNWUSetting.LoggingStartConditionCh;
                    break;
                case "LOGGING_START_CONDITION_JUDGE":
                    var_value = SensorNWUSetting.LoggingStartConditionJudge;
                    break;
                case "LOGGING_STOP_CONDITION":
                    var_value = SensorNWUSetting.LoggingStopCondition;
                    break;
                case "LOGGING_STOP_CONDITION_CH":
                    var_value = SensorNWUSetting.LoggingStopConditionCh;
                    break;
                case "LOGGING_STOP_CONDITION_JUDGE":
                    var_value = SensorNWUSetting.LoggingStopConditionJudge;
                    break;
                case "LOGGING_SAMPLING_TIME":
                    var_value = (int)SensorNWUSetting.SamplingTime;
                    break;
                case "LOGGING_START_DELAY_TIME":
                    var_value = (int)SensorNWUSetting.LoggingStartDelayTime;
                    break;
                case "LOGGING_OUTPUT_DATA1":
                    var_value = SensorNWUSetting.OutputData1;
                    break;
                case "LOGGING_OUTPUT_DATA2":
                    var_value = SensorNWUSetting.OutputData2;
                    break;
                case "LOGGING_OUTPUT_DATA3":
                    var_value = SensorNWUSetting.OutputData3;
                    break;
                case "LOGGING_OUTPUT_DATA4":
                    var_value = SensorNWUSetting.OutputData4;
                    break;
                case "LOGGING_OUTPUT_DATA5":
                    var_value = SensorNWUSetting.OutputData5;
                    break;
                case "LOGGING_OUTPUT_DATA6":
                    var_value = SensorNWUSetting.OutputData6;
                    break;
                case "LOGGING_OUTPUT_DATA7":
                    var_value = SensorNWUSetting.OutputData7;
                    break;
                case "LOGGING_OUTPUT_DATA8":
                    var_value = SensorNWUSetting.OutputData8;
                    break;
                case "LOGGING_OUTPUT_DATA9":
                    var_value = SensorNWUSetting.OutputData9;
                    break;
                case "LOGGING_OUTPUT_DATA10":
                    var_value = SensorNWUSetting.OutputData10;
                    break;
                case "LOGGING_OUTPUT_DATA11":
                    var_value = SensorNWUSetting.OutputData11;
                    break;
                case "LOGGING_OUTPUT_DATA12":
                    var_value = SensorNWUSetting.OutputData12;
                    break;
                case "LOGGING_OUTPUT_DATA13":
                    var_value = SensorNWUSetting.OutputData13;
                    break;
                case "LOGGING_OUTPUT_DATA14":
                    var_value = SensorNWUSetting.OutputData14;
                    break;
                case "LOGGING_OUTPUT_DATA15":
                    var_value = SensorNWUSetting.OutputData15;
                    break;
                case "LOGGING_OUTPUT_DATA16":
                    var_value = SensorNWUSetting.OutputData16;
                    break;
                case "LOGGING_OUTPUT_DATA17":
                    var_value = SensorNWUSetting.OutputData17;
                    break;
                case "LOGGING_OUTPUT_DATA18":
                    var_value = SensorNWUSetting.OutputData18;
                    break;
                case "LOGGING_OUTPUT_DATA19":
                    var_value = SensorNWUSetting.OutputData19;
                    break;
                case "LOGGING_OUTPUT_DATA20":
                    var_value = SensorNWUSetting.OutputData20;
                    break;
                case "LOGGING_EXTERNAL_INPUT2":
                    var_value = SensorNWUSetting.ExternalInput2;
                    break;
                case "LOGGING_EXTERNAL_OUTPUT1":
                    var_value = SensorNWUSetting.ExternalOutput1;
                    break;
                case "LOGGING_EXTERNAL_OUTPUT2":
                    var_value = SensorNWUSetting.ExternalOutput2;
                    break;
                default : continue;
                                        
                }

                // Up to three attempts per entry. The value is sent as unpadded uppercase hex, so
                // 10 becomes "A".
                var retryCount = 0;
                while (retryCount < RETRY_COUNT
                    && !(this.NetworkInfo.SetNWUSetting(0x390, 0x01, nwuDict.Value, var_value.ToString("X")) > 0)
                    ) {
                    ++retryCount;
                }

                // The failing key and its hex value are recorded, and writing stops with the
                // earlier entries already on the device.
                if (retryCount == RETRY_COUNT) {
                    mErrorInfo.Method = MethodInfo.GetCurrentMethod().Name;
                    mErrorInfo.Key = nwuDict.Key;
                    mErrorInfo.Value = var_value.ToString("X");
                    return false;
                }

                // One progress step per entry written.
                iProgress++;
            }

            return true;
        }

        /// <summary>
        /// NWUのユニット管理設定読み出し
        /// </summary>
        /// <returns>true:成功,false:失敗</returns>
        private bool GetNWUUnitManagementSettings()
        {
            var retryCount = 0;
            int var_ret;
            // Every NWUDict entry is requested, including those with no case below. Those are
            // fetched and thrown away without a progress step.
            foreach (var nwuDict in SensorNWUSetting.NWUDict) {
                // The retry count restarts for each entry, so each entry gets three attempts.
                retryCount = 0;
                while (retryCount < RETRY_COUNT
                    && (this.NetworkInfo.GetNWUSetting(0x390, 0x01, nwuDict.Value) <= 0)
                    ) {
                    ++retryCount;
                }

                // A request failure records the command code as Value. A parse failure below
                // records the parsed value instead, which is then 0.
                if (retryCount == RETRY_COUNT) {
                    mErrorInfo.Method = MethodInfo.GetCurrentMethod().Name;
                    mErrorInfo.Key = nwuDict.Key;
                    mErrorInfo.Value = nwuDict.Value.ToString();
                    return false;
                }
                // Parsing happens once, outside the retry loop, so a bad reply to a request that
                // otherwise succeeded is not retried.
                if (!GetDRResponse(out var_ret)) {
                    mErrorInfo.Method = MethodInfo.GetCurrentMethod().Name;
                    mErrorInfo.Key = nwuDict.Key;
                    mErrorInfo.Value = var_ret.ToString();
                    return false;
                }

                switch (nwuDict.Key) {
                case "HARDWARE_VERSION":
                    // Versions are formatted as at least four hex digits and cut to four. 0x102
                    // gives "0102", while 0x12345 gives "12345" and is cut to "1234".
                    SensorNWUSetting.HardwareVersion = var_ret.ToString("X4").Substring(0, 4);
                    break;
                case "SOFTWARE_VERSION":
                    SensorNWUSetting.SoftwareVersion = var_ret.ToString("X4").Substring(0, 4);
                    break;
                case "TOTAL_POWERON_TIME":
                    SensorNWUSetting.TotalPoweronTime = (ulong)var_ret;
                    break;
                case "UNIT_VERSION":
                    SensorNWUSetting.UnitVersion = var_ret.ToString("X4").Substring(0, 4);
                    break;
                case "LOT_NUMBER":
                    // The lot number is kept as eight hex digits, with leading zeros.
                    SensorNWUSetting.LotNumber = var_ret.ToString("X8");
                    break;
                case "TIME_CONFIGURATION":
                    SensorNWUSetting.TimeConfiguration = (uint)var_ret;
                    break;

                case "PORTNO":
                    SensorNWUSetting.PortNo = (uint)var_ret;
                    break;
                case "NTP_IP_ADDRESS":
                    // The NTP address arrives as one hex number and is formatted to eight digits
                    // before conversion, so leading zero octets are kept.
                    SensorNWUSetting.NTPServerIP = ConvertHexToIPAddr(var_ret.ToString("X8"));
                    break;
                case "TIME_ZONE":
                    SensorNWUSetting.TimeZone = (uint)var_ret;
                    break;

                case "AMOUNT_OF_LOGGINGDATA":
                    SensorNWUSetting.AmountOfLoggingData = (uint)var_ret;
                    break;
                case "LOGGING_SAMPLING_TIME":
                    // Most logging values are narrowed to byte, keeping only the low eight bits of
                    // the parsed value.
                    SensorNWUSetting.SamplingTime = (byte)var_ret;
                    break;
                case "LOGGING_OUTPUT_DATA10":
                    SensorNWUSetting.OutputData10 = (byte)var_ret;
                    break;
                case "LOGGING_OUTPUT_DATA20":
                    SensorNWUSetting.OutputData20 = (byte)var_ret;
                    break;
                case "LOGGING_OUTPUT_DATA11":
                    SensorNWUSetting.OutputData11 = (byte)var_ret;
                    break;
                case "LOGGING_OUTPUT_DATA12":
                    SensorNWUSetting.OutputData12 = (byte)var_ret;
                    break;
                case "LOGGING_OUTPUT_DATA13":
                    SensorNWUSetting.OutputData13 = (byte)var_ret;
                    break;
                case "LOGGING_OUTPUT_DATA14":
                    SensorNWUSetting.OutputData14 = (byte)var_ret;
                    break;
                case "LOGGING_OUTPUT_DATA15":
                    SensorNWUSetting.OutputData15 = (byte)var_ret;
                    break;
                case "LOGGING_OUTPUT_DATA16":
                    SensorNWUSetting.OutputData16 = (byte)var_ret;
                    break;
                case "LOGGING_OUTPUT_DATA17":
                    SensorNWUSetting.OutputData17 = (byte)var_ret;
                    break;
                case "LOGGING_OUTPUT_DATA18":
                    SensorNWUSetting.OutputData18 = (byte)var_ret;
                    break;
                case "LOGGING_OUTPUT_DATA19":
                    SensorNWUSetting.OutputData19 = (byte)var_ret;
                    break;
                case "LOGGING_THINNING_NUM":
                    SensorNWUSetting.LoggingThinningNumber = (uint)var_ret;
                    break;
                case "LOGGING_OUTPUT_DATA1":
                    SensorNWUSetting.OutputData1 = (byte)var_ret;
                    break;
                case "LOGGING_OUTPUT_DATA2":
                    SensorNWUSetting.OutputData2 = (byte)var_ret;
                    break;
                case "LOGGING_OUTPUT_DATA3":
                    SensorNWUSetting.OutputData3 = (byte)var_ret;
                    break;
                case "LOGGING_OUTPUT_DATA4":
                    SensorNWUSetting.OutputData4 = (byte)var_ret;
                    break;
                case "LOGGING_OUTPUT_DATA5":
                    SensorNWUSetting.OutputData5 = (byte)var_ret;
                    break;
                case "LOGGING_OUTPUT_DATA6":
                    SensorNWUSetting.OutputData6 = (byte)var_ret;
                    break;
                case "LOGGING_OUTPUT_DATA7":
                    SensorNWUSetting.OutputData7 = (byte)var_ret;
                    break;
                case "LOGGING_OUTPUT_DATA8":
                    SensorNWUSetting.OutputData8 = (byte)var_ret;
                    break;
                case "LOGGING_OUTPUT_DATA9":
                    SensorNWUSetting.OutputData9 = (byte)var_ret;
                    break;
                case "LOGGING_OVERWRITE_MODE":
                    SensorNWUSetting.OverwriteMode = (byte)var_ret;
                    break;
                case "LOGGING_STOP_CONDITION":
                    SensorNWUSetting.LoggingStopCondition = (byte)var_ret;
                    break;
                case "LOGGING_START_CONDITION":
                    SensorNWUSetting.LoggingStartCondition = (byte)var_ret;
                    break;
                case "LOGGING_START_CONDITION_CH":
                    SensorNWUSetting.LoggingStartConditionCh = (byte)var_ret;
                    break;
                case "LOGGING_START_CONDITION_JUDGE":
                    SensorNWUSetting.LoggingStartConditionJudge = (byte)var_ret;
                    break;
                case "LOGGING_STOP_CONDITION_CH":
                    SensorNWUSetting.LoggingStopConditionCh = (byte)var_ret;
                    break;
                case "LOGGING_STOP_CONDITION_JUDGE":
                    SensorNWUSetting.LoggingStopConditionJudge = (byte)var_ret;
                    break;
                case "LOGGING_EXTERNAL_INPUT1":
                    SensorNWUSetting.ExternalInput1 = (byte)var_ret;
                    break;
                case "LOGGING_EXTERNAL_INPUT2":
                    SensorNWUSetting.ExternalInput2 = (byte)var_ret;
                    break;
                case "LOGGING_START_DELAY_TIME":
                    SensorNWUSetting.LoggingStartDelayTime = (byte)var_ret;
                    break;
                case "LOGGING_EXTERNAL_OUTPUT1":
                    SensorNWUSetting.ExternalOutput1 = (byte)var_ret;
                    break;
                case "LOGGING_EXTERNAL_OUTPUT2":
                    SensorNWUSetting.ExternalOutput2 = (byte)var_ret;
                    break;
                case "FLOWDATA_OUTPUT_SIZE":
                    // FlowDataNum is the record count GetSensingFlowData later requests.
                    SensorNWUSetting.FlowDataNum = var_ret;
                    break;
                default:
                    continue;
                }
            // Progress advances only for keys handled above, because the default case's continue
            // skips this line.
            iProgress++;
            }

            return true;
        }

        /// <summary>
        /// AMP設定値の読み出し
        /// </summary>
        /// <returns>true:成功,false:失敗</returns>
        private bool ReadAMPSettings()
        {
            // Reads channels 0 to AMPNum - 1 and stops at the first failure. AMPNum comes from
            // GetAmpNum.
            var ampSize = SensorNWUSetting.AMPNum;
            for (int i = 0; i < ampSize; ++i) {
                if (!ReadAMPSettings(i)) {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// AMPに登録されたソフトウェア設定の取得
        /// </summary>
        /// <param name="ch">chNo</param>
        /// <param name="command">AM取得コマンド</param>
        /// <param name="iRet">解釈された設定値</param>
        /// <returns>true:成功,false:失敗</returns>
        private bool GetAmpSetting(int ch, int command, out int iRet)
        {
            iRet = 0;

            var retryCount = 0;
            // Device channels count from 1, hence ch + 1. An attempt succeeds only when the
            // request returns above 0 and the AR reply parses, up to three times.
            while (retryCount < RETRY_COUNT
                && !(this.NetworkInfo.GetAMPSetting(ch + 1, command) > 0 && GetARCommandResponse(out iRet))
                ) {
                ++retryCount;
            }

            if (retryCount == RETRY_COUNT) {
                // On failure iRet is 0, because the parser resets it before each parse and a
                // failed parse leaves it at 0.
                return false;
            }

            return true;
        }

        /// <summary>
        /// ARコマンドの実行結果の取得
        /// </summary>
        /// <param name="iRet">10進数に解釈する前の値</param>
        /// <returns>取得結果</returns>
        private bool GetARCommandResponse(out int iRet)
        {
            iRet = 0;

            try {
                string[] response = Encoding.UTF8.GetString(this.NetworkInfo.ResponseBuffer).Split('\r')[0].Split(',');
                string strResponse = response[4];
                // An empty field or "NG" marks a refused request. NumberStyles.HexNumber then
                // reads the field as hex and also allows surrounding whitespace, so "FFFFFFFB"
                // parses to -5 and negative settings round-trip with SetAmpSetting.
                if (string.IsNullOrEmpty(strResponse) || strResponse.Equals("NG")) {
                    return false;
                }

                //16進列→10進数に変換
                if (!Int32.TryParse(strResponse, System.Globalization.NumberStyles.HexNumber, null, out iRet)) {
                    return false;
                }
            } catch (Exception) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// AMPソフトウェア設定の書き込み
        /// </summary>
        /// <param name="ch">chNo</param>
        /// <param name="command">ソフトウェア設定の変更</param>
        /// <param name="iDat">設定値</param>
        /// <returns>true:成功,false:失敗</returns>
        private bool SetAmpSetting(int ch, int command, int iDat)
        {
            //0-16進数変換
            var retryCount = 0;
            // Values are sent as two's-complement hex, so -5 becomes "FFFFFFFB" and 123456 becomes
            // "1E240". An attempt succeeds only when the request returns above 0 and the AW reply
            // carries a value that is neither empty nor "NG".
            while (retryCount < RETRY_COUNT
                && !(this.NetworkInfo.SetAMPSetting(ch + 1, command, iDat.ToString("X")) > 0 && GetAWCommandResponse())
                ) {
                ++retryCount;
            }

            if (retryCount == RETRY_COUNT) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// AWコマンドの実行結果の取得
        /// </summary>
        /// <returns>true:成功,false:失敗</returns>
        private bool GetAWCommandResponse()
        {
            try {
                string[] response = Encoding.UTF8.GetString(this.NetworkInfo.ResponseBuffer).Split('\r')[0].Split(',');
                // Only checks that field 4 exists and is neither empty nor "NG". Its content is
                // not compared with what was sent.
                string strResponse = response[4];
                if (string.IsNullOrEmpty(strResponse) || strResponse.Equals("NG")) {
                    return false;
                }
            } catch (Exception) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 簡易設定のショートカット項目の設定
        /// </summary>
        /// <param name="ch">chNo</param>
        /// <returns>true:成功,false:失敗</returns>
        private bool SetShortcutSettings(int ch)
        {
            int iDat = 0;
            // Only KEYLOCK and SETTING_INTERSECTION are written, and BANKNO and every other key
            // are skipped. The active bank is set separately through BankSwitchingAmp.
            foreach (var shortcutList in SensorNWUSetting.AMPUnit[ch].ShortcutDict) {
                switch (shortcutList.Key) {
                case "KEYLOCK":
                    iDat = SensorNWUSetting.AMPUnit[ch].ShortcutSettingObj.KeyLock;
                    break;
                case "SETTING_INTERSECTION":
                    iDat = SensorNWUSetting.AMPUnit[ch].ShortcutSettingObj.SettingIntersection;
                    break;
                default : continue;
                                        
                }

                // A failure records the key and its decimal value in mErrorInfo and stops the
                // remaining shortcut writes.
                if (!SetAmpSetting(ch, shortcutList.Value, iDat)) {
                    mErrorInfo.Method = MethodInfo.GetCurrentMethod().Name;
                    mErrorInfo.Key = shortcutList.Key;
                    mErrorInfo.Value = iDat.ToString();
                    return false;
                }

                iProgress++;
            }

            return true;
        }

        /// <summary>
        /// AMP設定の取得
        /// </summary>
        /// <param name="ch">chNo</param>
        /// <returns>true:成功,false:失敗</returns>
        private bool GetShortcutSettings(int ch)
        {
            int iDat;
            // Every shortcut key is read, including BANKNO. Unknown keys are read and counted in
            // iProgress but not stored.
            foreach (var shortcutList in SensorNWUSetting.AMPUnit[ch].ShortcutDict) {
                if (!GetAmpSetting(ch, shortcutList.Value, out iDat)) {
                    mErrorInfo.Method = MethodInfo.GetCurrentMethod().Name;
                    mErrorInfo.Key = shortcutList.Key;
                    // On failure iDat is 0, so Value records 0 rather than a device value.
                    mErrorInfo.Value = iDat.ToString();
                    return false;
                }

                switch (shortcutList.Key) {
                case "BANKNO":
                    SensorNWUSetting.AMPUnit[ch].ShortcutSettingObj.BankNo = iDat;
                    break;
                case "KEYLOCK":
                    SensorNWUSetting.AMPUnit[ch].ShortcutSettingObj.KeyLock = iDat;
                    break;
                case "SETTING_INTERSECTION":
                    SensorNWUSetting.AMPUnit[ch].ShortcutSettingObj.SettingIntersection = iDat;
                    break;
                }

                iProgress++;
            }

            return true;
        }

        /// <summary>
        /// その他の設定の書き込み
        /// </summary>
        /// <param name="ch">chNo</param>
        /// <returns>true:成功,false:失敗</returns>
        private bool SetOthersSettings(int ch)
        {
            int iDat = 0;
            foreach (var othesrList in SensorNWUSetting.AMPUnit[ch].OthersDict) {
                // Only LANGUAGE is written and counted. Other keys are neither written nor
                // counted.
                if (othesrList.Key == "LANGUAGE") {
                    iDat = SensorNWUSetting.AMPUnit[ch].OthersSettingObj.Language;
                    if (!SetAmpSetting(ch, othesrList.Value, iDat)) {
                        mErrorInfo.Method = MethodInfo.GetCurrentMethod().Name;
                        mErrorInfo.Key = othesrList.Key;
                        mErrorInfo.Value = iDat.ToString();
                        return false;
                    }

                    iProgress++;
                }
            }

            return true;
        }

        /// <summary>
        /// その他の設定の読み出し
        /// </summary>
        /// <param name="ch">chNo</param>
        /// <returns>true:成功,false:失敗</returns>
        private bool GetOthersSettings(int ch)
        {
            foreach (var othesrList in SensorNWUSetting.AMPUnit[ch].OthersDict) {
                // Every key is requested, so a failure on any key stops the read, but only
                // LANGUAGE is stored and counted.
                if (!GetAmpSetting(ch, othesrList.Value, out var iDat)) {
                    mErrorInfo.Method = MethodInfo.GetCurrentMethod().Name;
                    mErrorInfo.Key = othesrList.Key;
                    mErrorInfo.Value = iDat.ToString();
                    return false;
                }

                if (othesrList.Key == "LANGUAGE") {
                    SensorNWUSetting.AMPUnit[ch].OthersSettingObj.Language = iDat;
                    iProgress++;
                }
            }

            return true;
        }

        /// <summary>
        /// 表示設定値の書き込み
        /// </summary>
        /// <param name="ch">chNo</param>
        /// <returns>true:成功,false:失敗</returns>
        private bool SetDisplaySettings(int ch)
        {
            int iDat = 0;
            // Each display key is sent with its own command code from DisplayDict, one progress
            // step per key.
            foreach (var displayList in SensorNWUSetting.AMPUnit[ch].DisplayDict) {
                switch (displayList.Key) {
                case "REVERSE":
                    iDat = SensorNWUSetting.AMPUnit[ch].DisplaySettingObj.Reverse;
                    break;
                case "BRIGHTNESS":
                    iDat = SensorNWUSetting.AMPUnit[ch].DisplaySettingObj.Brightness;
                    break;
                case "DIGITS":
                    iDat = SensorNWUSetting.AMPUnit[ch].DisplaySettingObj.Digits;
                    break;
                case "HEAD_DISPLAY_MODE":
                    iDat = SensorNWUSetting.AMPUnit[ch].DisplaySettingObj.HeadDisplayMode;
                    break;
                case "STARTUPDISPLAY":
                    iDat = SensorNWUSetting.AMPUnit[ch].DisplaySettingObj.StartupDisplay;
                    break;
                }

                if (!SetAmpSetting(ch, displayList.Value, iDat)) {
                    mErrorInfo.Method = MethodInfo.GetCurrentMethod().Name;
                    mErrorInfo.Key = displayList.Key;
                    mErrorInfo.Value = iDat.ToString();
                    return false;
                }

                iProgress++;
            }

            return true;
        }

        /// <summary>
        /// 表示設定値の読み出し
        /// </summary>
        /// <param name="ch">chNo</param>
        /// <returns>true:成功,false:失敗</returns>
        private bool GetDisplaySettings(int ch)
        {
            // Reads every display key and stores the five known ones. A failure records the key
            // and stops the read.
            foreach (var displayList in SensorNWUSetting.AMPUnit[ch].DisplayDict) {
                if (!GetAmpSetting(ch, displayList.Value, out var iDat)) {
                    mErrorInfo.Method = MethodInfo.GetCurrentMethod().Name;
                    mErrorInfo.Key = displayList.Key;
                    mErrorInfo.Value = iDat.ToString();
                    return false;
                }

                switch (displayList.Key) {
                case "REVERSE":
                    SensorNWUSetting.AMPUnit[ch].DisplaySettingObj.Reverse = iDat;
                    break;
                case "BRIGHTNESS":
                    SensorNWUSetting.AMPUnit[ch].DisplaySettingObj.Brightness = iDat;
                    break;
                case "DIGITS":
                    SensorNWUSetting.AMPUnit[ch].DisplaySettingObj.Digits = iDat;
                    break;
                case "HEAD_DISPLAY_MODE":
                    SensorNWUSetting.AMPUnit[ch].DisplaySettingObj.HeadDisplayMode = iDat;
                    break;
                case "STARTUPDISPLAY":
                    SensorNWUSetting.AMPUnit[ch].DisplaySettingObj.StartupDisplay = iDat;
                    break;
                }

                iProgress++;
            }

            return true;
        }

        /// <summary>
        /// 入出力設定の書き込み
        /// </summary>
        /// <param name="ch">chNo</param>
        /// <returns>true:成功,false:失敗</returns>
        private bool SetIOSettings(int ch)
        {
            int iDat = 0;
            foreach (var ioList in SensorNWUSetting.AMPUnit[ch].IoDict) {
                // Keys containing NONMEASUREMENT_OUTPUT_LEVEL are written only for AMPs with
                // analog support, and all other keys are always written.
                if (!ioList.Key.Contains("NONMEASUREMENT_OUTPUT_LEVEL") || SensorNWUSetting.AMPUnit[ch].AnalogSupport) {
                    switch (ioList.Key) {
                    case "OUTPUT_LOGIC":
                        iDat = SensorNWUSetting.AMPUnit[ch].IOSettingObj.OutputLogic;
                        break;
                    case "HOLD":
                        iDat = SensorNWUSetting.AMPUnit[ch].IOSettingObj.Hold;
                        break;
                    case "SELF_TRIGGER_LEVEL":
                        iDat = SensorNWUSetting.AMPUnit[ch].IOSettingObj.SelfTriggerLevel;
                        break;
                    case "TIMER_MODE":
                        iDat = SensorNWUSetting.AMPUnit[ch].IOSettingObj.TimerMode;
                        break;
                    case "TIMER_TIME":
                        iDat = SensorNWUSetting.AMPUnit[ch].IOSettingObj.TimerTime;
                        break;
                    case "HYSTERISIS_WIDTH":
                        iDat = SensorNWUSetting.AMPUnit[ch].IOSettingObj.HysteresisWidth;
                        break;
                    case "INPUT_SWITCH_TYPE":
                        iDat = SensorNWUSetting.AMPUnit[ch].IOSettingObj.InputSwichType;
                        break;
                    case "OUTER_INPUT":
                        iDat = SensorNWUSetting.AMPUnit[ch].IOSettingObj.OuterInput;
                        break;
                    case "ZERORESET_MEMORY":
                        iDat = SensorNWUSetting.AMPUnit[ch].IOSettingObj.ZeroResetMemory;
                        break;
                    case "SYNCHRONIZATION":
                        iDat = SensorNWUSetting.AMPUnit[ch].IOSettingObj.Syncronizetion;
                        break;
                    case "KEEP_FUNCTION":
                        iDat = SensorNWUSetting.AMPUnit[ch].IOSettingObj.KeepFunction;
                        break;
                    case "KEEP_COUNT":
                        iDat = SensorNWUSetting.AMPUnit[ch].IOSettingObj.KeepCount;
                        break;
                    case "NONMEASUREMENT_OUTPUT_LEVEL_5V":
                        iDat = SensorNWUSetting.AMPUnit[ch].IOSettingObj.NonMeasurementOutputLevel5V;
                        break;
                    case "NONMEASUREMENT_OUTPUT_LEVEL_1_5V":
                        iDat = SensorNWUSetting.AMPUnit[ch].IOSettingObj.NonMeasurementOutputLevel1Vto5V;
                        break;
                    case "NONMEASUREMENT_OUTPUT_LEVEL_0_5V":
                        iDat = SensorNWUSetting.AMPUnit[ch].IOSettingObj.NonMeasurementOutputLevel0Vto5V;
                        break;
                    case "NONMEASUREMENT_OUTPUT_LEVEL_4_20MA":
                        iDat = SensorNWUSetting.AMPUnit[ch].IOSettingObj.NonMeasurementOutputLevel4mAto20mA;
                        break;
                    }

                    if (!SetAmpSetting(ch, ioList.Value, iDat)) {
                        mErrorInfo.Method = MethodInfo.GetCurrentMethod().Name;
                        mErrorInfo.Key = ioList.Key;
                        mErrorInfo.Value = iDat.ToString();
                        return false;
                    }

                    iProgress++;
                }
            }

            return true;
        }

        /// <summary>
        /// 入出力設定値の読み出し
        /// </summary>
        /// <param name="ch">chNo</param>
        /// <returns>true:成功,false:失敗</returns>
        private bool GetIOSettings(int ch)
        {
            foreach (var ioList in SensorNWUSetting.AMPUnit[ch].IoDict) {
                // The read filter tests the shorter text NONMEASUREMENT, so any key containing it
                // is skipped on AMPs without analog support.
                if (!ioList.Key.Contains("NONMEASUREMENT") || SensorNWUSetting.AMPUnit[ch].AnalogSupport) {
                    if (!GetAmpSetting(ch, ioList.Value, out var iDat)) {
                        mErrorInfo.Method = MethodInfo.GetCurrentMethod().Name;
                        mErrorInfo.Key = ioList.Key;
                        mErrorInfo.Value = iDat.ToString();
                        return false;
                    }

                    switch (ioList.Key) {
                    case "OUTPUT_LOGIC":
                        SensorNWUSetting.AMPUnit[ch].IOSettingObj.OutputLogic = iDat;
                        break;
                    case "HOLD":
                        SensorNWUSetting.AMPUnit[ch].IOSettingObj.Hold = iDat;
                        break;
                    case "SELF_TRIGGER_LEVEL":
                        SensorNWUSetting.AMPUnit[ch].IOSettingObj.SelfTriggerLevel = iDat;
                        break;
                    case "TIMER_MODE":
                        SensorNWUSetting.AMPUnit[ch].IOSettingObj.TimerMode = iDat;
                        break;
                    case "TIMER_TIME":
                        SensorNWUSetting.AMPUnit[ch].IOSettingObj.TimerTime = iDat;
                        break;
                    case "HYSTERISIS_WIDTH":
                        SensorNWUSetting.AMPUnit[ch].IOSettingObj.HysteresisWidth = iDat;
                        break;
                    case "INPUT_SWITCH_TYPE":
                        SensorNWUSetting.AMPUnit[ch].IOSettingObj.InputSwichType = iDat;
                        break;
                    case "OUTER_INPUT":
                        SensorNWUSetting.AMPUnit[ch].IOSettingObj.OuterInput = iDat;
                        break;
                    case "ZERORESET_MEMORY":
                        SensorNWUSetting.AMPUnit[ch].IOSettingObj.ZeroResetMemory = iDat;
                        break;
                    case "SYNCHRONIZATION":
                        SensorNWUSetting.AMPUnit[ch].IOSettingObj.Syncronizetion = iDat;
                        break;
                    case "KEEP_FUNCTION":
                        SensorNWUSetting.AMPUnit[ch].IOSettingObj.KeepFunction = iDat;
                        break;
                    case "KEEP_COUNT":
                        SensorNWUSetting.AMPUnit[ch].IOSettingObj.KeepCount = iDat;
                        break;
                    case "NONMEASUREMENT_OUTPUT_LEVEL_5V":
                        SensorNWUSetting.AMPUnit[ch].IOSettingObj.NonMeasurementOutputLevel5V = iDat;
                        break;
                    case "NONMEASUREMENT_OUTPUT_LEVEL_1_5V":
                        SensorNWUSetting.AMPUnit[ch].IOSettingObj.NonMeasurementOutputLevel1Vto5V = iDat;
                        break;
                    case "NONMEASUREMENT_OUTPUT_LEVEL_0_5V":
                        SensorNWUSetting.AMPUnit[ch].IOSettingObj.NonMeasurementOutputLevel0Vto5V = iDat;
                        break;
                    case "NONMEASUREMENT_OUTPUT_LEVEL_4_20MA":
                        SensorNWUSetting.AMPUnit[ch].IOSettingObj.NonMeasurementOutputLevel4mAto20mA = iDat;
                        break;
                    }

                    iProgress++;
                }
            }

            return true;
        }

        /// <summary>
        /// 測定設定値の書き込み
        /// </summary>
        /// <param name="ch">chNo</param>
        /// <returns>true:成功,false:失敗</returns>
        private bool SetMeasurementSettings(int ch)
        {
            int iDat = 0;
            // Every measurement key is written with its own command code, one progress step per
            // key.
            foreach (var measurementList in SensorNWUSetting.AMPUnit[ch].MeasurementDict) {
                switch (measurementList.Key) {
                case "AVERAGE_TIMES":
                    iDat = SensorNWUSetting.AMPUnit[ch].MeasurementSettingObj.AverageTimes;
                    break;
                case "MEASUREMENT_SCALING":
                    iDat = SensorNWUSetting.AMPUnit[ch].MeasurementSettingObj.MeasurementScaling;
                    break;
                case "DISPLAY_BEFORE_SCALING1":
                    iDat = SensorNWUSetting.AMPUnit[ch].MeasurementSettingObj.DisplayBeforeScaling1;
                    break;
                case "DISPLAY_AFTER_SCALING1":
                    iDat = SensorNWUSetting.AMPUnit[ch].MeasurementSettingObj.DisplayAfterScaling1;
                    break;
                case "DISPLAY_BEFORE_SCALING2":
                    iDat = SensorNWUSetting.AMPUnit[ch].MeasurementSettingObj.DisplayBeforeScaling2;
                    break;
                case "DISPLAY_AFTER_SCALING2":
                    iDat = SensorNWUSetting.AMPUnit[ch].MeasurementSettingObj.DisplayAfterScaling2;
                    break;
                case "DETECTION_SURFACE":
                    iDat = SensorNWUSetting.AMPUnit[ch].MeasurementSettingObj.DetectionSurface;
                    break;
                case "MEASURE_INCDEC_DIRECTION":
                    iDat = SensorNWUSetting.AMPUnit[ch].MeasurementSettingObj.MeasuredValueDirection;
                    break;
                case "DIFFERENCIAL":
                    iDat = SensorNWUSetting.AMPUnit[ch].MeasurementSettingObj.Differencial;
                    break;
                case "DIFFERENCIAL_CYCLE":
                    iDat = SensorNWUSetting.AMPUnit[ch].MeasurementSettingObj.DifferencialCycle;
                    break;
                }

                if (!SetAmpSetting(ch, measurementList.Value, iDat)) {
                    mErrorInfo.Method = MethodInfo.GetCurrentMethod().Name;
                    mErrorInfo.Key = measurementList.Key;
                    mErrorInfo.Value = iDat.ToString();
                    return false;
                }

                iProgress++;
            }

            return true;
        }

        /// <summary>
        /// 測定設定値の読み出し
        /// </summary>
        /// <param name="ch">chNo</param>
        /// <returns>true:成功,false:失敗</returns>
        private bool GetMeasurementSettings(int ch)
        {
            // Every measurement key is read and stored, one progress step per key.
            foreach (var measurementList in SensorNWUSetting.AMPUnit[ch].MeasurementDict) {
                if (!GetAmpSetting(ch, measurementList.Value, out var iDat)) {
                    mErrorInfo.Method = MethodInfo.GetCurrentMethod().Name;
                    mErrorInfo.Key = measurementList.Key;
                    mErrorInfo.Value = iDat.ToString();
                    return false;
                }

                switch (measurementList.Key) {
                case "AVERAGE_TIMES":
                    SensorNWUSetting.AMPUnit[ch].MeasurementSettingObj.AverageTimes = iDat;
                    break;
                case "MEASUREMENT_SCALING":
                    SensorNWUSetting.AMPUnit[ch].MeasurementSettingObj.MeasurementScaling = iDat;
                    break;
                case "DISPLAY_BEFORE_SCALING1":
                    SensorNWUSetting.AMPUnit[ch].MeasurementSettingObj.DisplayBeforeScaling1 = iDat;
                    break;
                case "DISPLAY_AFTER_SCALING1":
                    SensorNWUSetting.AMPUnit[ch].MeasurementSettingObj.DisplayAfterScaling1 = iDat;
                    break;
                case "DISPLAY_BEFORE_SCALING2":
                    SensorNWUSetting.AMPUnit[ch].MeasurementSettingObj.DisplayBeforeScaling2 = iDat;
                    break;
                case "DISPLAY_AFTER_SCALING2":
                    SensorNWUSetting.AMPUnit[ch].MeasurementSettingObj.DisplayAfterScaling2 = iDat;
                    break;
                case "DETECTION_SURFACE":
                    SensorNWUSetting.AMPUnit[ch].MeasurementSettingObj.DetectionSurface = iDat;
                    break;
                case "MEASURE_INCDEC_DIRECTION":
                    SensorNWUSetting.AMPUnit[ch].MeasurementSettingObj.MeasuredValueDirection = iDat;
                    break;
                case "DIFFERENCIAL":
                    SensorNWUSetting.AMPUnit[ch].MeasurementSettingObj.Differencial = iDat;
                    break;
                case "DIFFERENCIAL_CYCLE":
                    SensorNWUSetting.AMPUnit[ch].MeasurementSettingObj.DifferencialCycle = iDat;
                    break;
                }

                iProgress++;
            }

            return true;
        }

        /// <summary>
        /// 基本設定値の書き込み
        /// </summary>
        /// <param name="ch">chNo</param>
        /// <returns>true:成功,false:失敗</returns>
        private bool SetBasicSettings(int ch)
        {
            int iDat = 0;
            foreach (var basicList in SensorNWUSetting.AMPUnit[ch].BasicDict) {
                // Keys containing ANALOG are handled only on AMPs with analog support.
                if (!basicList.Key.Contains("ANALOG") || SensorNWUSetting.AMPUnit[ch].AnalogSupport) {
                    if (basicList.Key == "ADJUSTMENT_OPERATION") {
                        //1ヘッドユニットの場合はADJUSTMENT_OPERATIONは無効（常にOFFに設定）
                        if (ch > 0 || SensorNWUSetting.AMPNum == 1) {
                            // For any AMP but the first, or when only one AMP is attached, the
                            // adjustment operation is forced to 0 in the model and not sent. Only
                            // channel 0 of a unit with several AMPs writes it.
                            SensorNWUSetting.AMPUnit[ch].BasicSettingObj.AdjustmentOperation = 0;
                            continue;
                        }
                    }

                    // TICKNESS is sent only when the model's AdjustmentOperation is 1, which after
                    // the forcing above can only happen on channel 0 of a unit with several AMPs.
                    if (basicList.Key != "TICKNESS" || SensorNWUSetting.AMPUnit[ch].BasicSettingObj.AdjustmentOperation == 1) {
                        switch (basicList.Key) {
                        case "MEASUREMENT_INTERVAL":
                            iDat = SensorNWUSetting.AMPUnit[ch].BasicSettingObj.MeasurementInterval;
                            break;
                        case "ADJUSTMENT_OPERATION":
                            iDat = SensorNWUSetting.AMPUnit[ch].BasicSettingObj.AdjustmentOperation;
                            break;
                        case "TICKNESS":
                            iDat = SensorNWUSetting.AMPUnit[ch].BasicSettingObj.Tickness;
                            break;
                        case "ANALOG_OUTPUT":
                            iDat = SensorNWUSetting.AMPUnit[ch].BasicSettingObj.AnalogOutput;
                            break;
                        default:
                            // Keys without a case here are skipped entirely, neither written nor
                            // counted.
                            continue;
                        }

                        if (!SetAmpSetting(ch, basicList.Value, iDat)) {
                            mErrorInfo.Method = MethodInfo.GetCurrentMethod().Name;
                            mErrorInfo.Key = basicList.Key;
                            mErrorInfo.Value = iDat.ToString();
                            return false;
                        }

                        iProgress++;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// 基本設定値の読み出し
        /// </summary>
        /// <param name="ch">chNo</param>
        /// <returns>true:成功,false:失敗</returns>
        private bool GetBasicSettings(int ch)
        {
            // The read uses the same gating as the write. Analog keys need analog support, the
            // adjustment operation is read only on channel 0 of a unit with several AMPs and
            // forced to 0 elsewhere, and TICKNESS is read only when the adjustment operation is 1.
            foreach (var basicList in SensorNWUSetting.AMPUnit[ch].BasicDict) {
                if (!basicList.Key.Contains("ANALOG") || SensorNWUSetting.AMPUnit[ch].AnalogSupport) {
                    if (basicList.Key == "ADJUSTMENT_OPERATION") {
                        //1ヘッドユニットの場合はADJUSTMENT_OPERATIONは無効（常にOFFに設定）
                        if (ch > 0 || SensorNWUSetting.AMPNum == 1) {
                            SensorNWUSetting.AMPUnit[ch].BasicSettingObj.AdjustmentOperation = 0;
                            continue;
                        }
                    }

                    if (basicList.Key != "TICKNESS" || SensorNWUSetting.AMPUnit[ch].BasicSettingObj.AdjustmentOperation == 1) {
                        if (!GetAmpSetting(ch, basicList.Value, out var iDat)) {
                            mErrorInfo.Method = MethodInfo.GetCurrentMethod().Name;
                            mErrorInfo.Key = basicList.Key;
                            mErrorInfo.Value = iDat.ToString();
                            return false;
                        }

                        switch (basicList.Key) {
                        case "MEASUREMENT_INTERVAL":
                            SensorNWUSetting.AMPUnit[ch].BasicSettingObj.MeasurementInterval = iDat;
                            break;
                        case "ADJUSTMENT_OPERATION":
                            SensorNWUSetting.AMPUnit[ch].BasicSettingObj.AdjustmentOperation = iDat;
                            break;
                        case "TICKNESS":
                            SensorNWUSetting.AMPUnit[ch].BasicSettingObj.Tickness = iDat;
                            break;
                        case "ANALOG_OUTPUT":
                            SensorNWUSetting.AMPUnit[ch].BasicSettingObj.AnalogOutput = iDat;
                            break;
                        }

                        // Progress counts only the keys actually read.
                        iProgress++;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// ユーザ設定Bank設定値の書き込み
        /// </summary>
        /// <param name="ch">chNo</param>
        /// <param name="bank">Bank番号</param>
        /// <returns>true:成功,false:失敗</returns>
        private bool SetBankSettings(int ch, int bank)
        {
            // Banks 0 to 3 add 0x00, 0x20, 0x40 or 0x60 to each key's command code, the same
            // offsets WriteSimpleSettingToAmp uses.
            int[] bankCommand = { 0x00, 0x20, 0x40, 0x60 };
            int command;
            int iDat = 0;

            foreach (var bankSetting in SensorNWUSetting.AMPUnit[ch].BankDict[bank]) {
                if (!bankSetting.Key.Contains("ANALOG") || SensorNWUSetting.AMPUnit[ch].AnalogSupport) {
                    // Zero-reset level and flag are never written, so project values cannot
                    // overwrite them. CopyAMPSettingProjectToSensor and CompareAmpBankSettings
                    // treat these two the same way.
                    if (bankSetting.Key != "ZERORESET_LEVEL" 
                        && bankSetting.Key != "ZERORESET_FLAG") {
                        command = bankSetting.Value | bankCommand[bank];
                        switch (bankSetting.Key) {
                        case "THRESHOLD_HIGH":
                            iDat = SensorNWUSetting.AMPUnit[ch].BankSettingObj[bank].HighTH;
                            break;
                        case "THRESHOLD_LOW":
                            iDat = SensorNWUSetting.AMPUnit[ch].BankSettingObj[bank].LowTH;
                            break;
                        case "ZERORESET_DISPLAY_VALUE":
                            iDat = SensorNWUSetting.AMPUnit[ch].BankSettingObj[bank].ZeroResetDisplay;
                            break;
                        case "ZERORESET_LEVEL":
                            iDat = SensorNWUSetting.AMPUnit[ch].BankSettingObj[bank].ZeroResetLevel;
                            break;
                        case "ZERORESET_FLAG":
                            iDat = SensorNWUSetting.AMPUnit[ch].BankSettingObj[bank].ZeroResetFlag;
                            break;
                        case "ANALOG_OUTPUT_SCALING":
                            iDat = SensorNWUSetting.AMPUnit[ch].BankSettingObj[bank].AnalogOutputScaling;
                            break;
                        case "ANALOG_TH_HIGH":
                            iDat = SensorNWUSetting.AMPUnit[ch].BankSettingObj[bank].AnalogOutputHighTH;
                            break;
                        case "ANALOG_TH_LOW":
                            iDat = SensorNWUSetting.AMPUnit[ch].BankSettingObj[bank].AnalogOutputLowTH;
                            break;
                        }

                        // A failure records which key and value stopped the write. Banks processed
                        // earlier stay written.
                        if (!SetAmpSetting(ch, command, iDat)) {
                            mErrorInfo.Method = MethodInfo.GetCurrentMethod().Name;
                            mErrorInfo.Key = bankSetting.Key;
                            mErrorInfo.Value = iDat.ToString();
                            return false;
                        }

                        iProgress++;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Reads the type, software version and serial number of AMP ch, passing the 1-based
        /// channel and 0. All three must be non-empty for an attempt to count.
        /// </summary>
        private bool GetAMPType(int ch)
        {
            int chNo = ch + 1;
            var ampType = string.Empty;
            var ampVersion = string.Empty;
            var ampSerialNo = string.Empty;

            var retryCount = 0;
            // Three attempts, and all three values are fetched again on each one.
            for (; retryCount < RETRY_COUNT; retryCount++) {
                ampType = this.NetworkInfo.GetType(chNo, 0);
                ampVersion = this.NetworkInfo.GetSoftwareVersion(chNo, 0);
                ampSerialNo = this.NetworkInfo.GetSerialNumber(chNo, 0);
                if (ampType != string.Empty && ampVersion != string.Empty && ampSerialNo != string.Empty) {
                    break;
                }
            }

            if (retryCount == RETRY_COUNT) {
                mErrorInfo.Method = MethodInfo.GetCurrentMethod().Name;
                // The name of each value that is still empty is appended to Key with a leading
                // space, giving for example " AMP_VERSION AMP_SERIALNO". Because the text is
                // appended, earlier error text stays unless the error info was reset.
                if (ampType == string.Empty) {
                    mErrorInfo.Key += " AMP_TYPE";
                }

                if (ampVersion == string.Empty) {
                    mErrorInfo.Key += " AMP_VERSION";
                }

                if (ampSerialNo == string.Empty) {
                    mErrorInfo.Key += " AMP_SERIALNO";
                }

                return false;
            } else {
                // The model is updated only when all three values arrived.
                SensorNWUSetting.AMPUnit[ch].AMPType = ampType;
                SensorNWUSetting.AMPUnit[ch].AMPVersion = ampVersion;
                SensorNWUSetting.AMPUnit[ch].AMPSerialNo = ampSerialNo;
            }

            return true;
        }

        /// <summary>
        /// Works like GetAMPType but passes 1 as the second argument and fills the head's type,
        /// version and serial number. IsEnableCopyAmpStatus later compares the first eight
        /// characters of this type.
        /// </summary>
        private bool GetHeadType(int ch)
        {
            int chNo = ch+ 1;
            string headType = string.Empty;
            string headVersion =string.Empty;
            string headSerialNo = string.Empty;

            var retryCount = 0;
            for (; retryCount < RETRY_COUNT; retryCount++) {
                headType = this.NetworkInfo.GetType(chNo, 1);
                headVersion = this.NetworkInfo.GetSoftwareVersion(chNo, 1);
                headSerialNo = this.NetworkInfo.GetSerialNumber(chNo, 1);
                if (headType != string.Empty && headVersion != string.Empty && headSerialNo != string.Empty) {
                    break;
                }
            }

            if (retryCount == RETRY_COUNT) {
                mErrorInfo.Method = MethodInfo.GetCurrentMethod().Name;
                if (headType == string.Empty) {
                    mErrorInfo.Key += " HEAD_TYPE";
                }

                if (headVersion == string.Empty) {
                    mErrorInfo.Key += " HEAD_VERSION";
                }

                if (headSerialNo == string.Empty) {
                    mErrorInfo.Key += " HEAD_SERIALNO";
                }

                return false;
            } else {
                SensorNWUSetting.AMPUnit[ch].HeadType = headType;
                SensorNWUSetting.AMPUnit[ch].HeadVersion = headVersion;
                SensorNWUSetting.AMPUnit[ch].HeadSerialNo = headSerialNo;
            }

            return true;
        }

        /// <summary>
        /// ユーザ設定Bank設定値の読み出し
        /// </summary>
        /// <param name="ch">chNo</param>
        /// <param name="bank">Bank番号</param>
        /// <returns>true:成功,false:失敗</returns>
        private bool GetBankSettings(int ch, int bank)
        {
            int[] bankCommand = { 0x00, 0x20, 0x40, 0x60 };

            // Unlike the write, zero-reset level and flag are read too, so the sensor model always
            // holds the device's zero-reset state.
            foreach (var bankSetting in SensorNWUSetting.AMPUnit[ch].BankDict[bank]) {
                if (!bankSetting.Key.Contains("ANALOG") || SensorNWUSetting.AMPUnit[ch].AnalogSupport) {
                    // A key code of 0x05 in bank 2 becomes 0x45.
                    var command = bankSetting.Value | bankCommand[bank];
                    if (!GetAmpSetting(ch, command, out var iDat)) {
                        mErrorInfo.Method = MethodInfo.GetCurrentMethod().Name;
                        mErrorInfo.Key = bankSetting.Key;
                        mErrorInfo.Value = iDat.ToString();
                        return false;
                    }

                    switch (bankSetting.Key) {
                    case "THRESHOLD_HIGH":
                        SensorNWUSetting.AMPUnit[ch].BankSettingObj[bank].HighTH = iDat;
                        break;
                    case "THRESHOLD_LOW":
                        SensorNWUSetting.AMPUnit[ch].BankSettingObj[bank].LowTH = iDat;
                        break;
                    case "ZERORESET_DISPLAY_VALUE":
                        SensorNWUSetting.AMPUnit[ch].BankSettingObj[bank].ZeroResetDisplay = iDat;
                        break;
                    case "ZERORESET_LEVEL":
                        SensorNWUSetting.AMPUnit[ch].BankSettingObj[bank].ZeroResetLevel = iDat;
                        break;
                    case "ZERORESET_FLAG":
                        SensorNWUSetting.AMPUnit[ch].BankSettingObj[bank].ZeroResetFlag = iDat;
                        break;
                    case "ANALOG_OUTPUT_SCALING":
                        SensorNWUSetting.AMPUnit[ch].BankSettingObj[bank].AnalogOutputScaling = iDat;
                        break;
                    case "ANALOG_TH_HIGH":
                        SensorNWUSetting.AMPUnit[ch].BankSettingObj[bank].AnalogOutputHighTH = iDat;
                        break;
                    case "ANALOG_TH_LOW":
                        SensorNWUSetting.AMPUnit[ch].BankSettingObj[bank].AnalogOutputLowTH = iDat;
                        break;
                    }

                    iProgress++;
                }
            }

            return true;
        }

        /// <summary>
        /// AMP設定の書き込み
        /// </summary>
        /// <returns>true:成功,false:失敗</returns>
        private bool WriteAMPSettings()
        {
            // Loops over the sensor model's AMP count, writing channels 0 to AMPNum - 1 in order
            // and stopping at the first failure.
            var uiAmpNum = SensorNWUSetting.AMPNum;
            for (var ch = 0; ch < uiAmpNum; ch++) {
                if (!WriteAMPSettings(ch)) {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 検索結果の型に応じて検索結果格納構造体にテンプレート値を書き込む
        /// </summary>
        /// <param name="prop">構造体のプロパティ</param>
        /// <param name="difference">設定値格納用構造体</param>
        /// <param name="compareResult">NWU設定値の比較結果</param>
        private void SetCompareResult(PropertyInfo prop, NWU.NWU difference, int compareResult)
        {
            // Converts the 0 or 1 flag to the property's type: "0" or "1" for strings, and ulong,
            // uint or byte where needed. Any other type receives a boxed int, so such properties
            // must be int or SetValue throws.
            if (prop.PropertyType == typeof(string)) {
                prop.SetValue(difference, compareResult.ToString());
            } else if (prop.PropertyType == typeof(ulong)) {
                prop.SetValue(difference, Convert.ToUInt64(compareResult));
            } else if (prop.PropertyType == typeof(uint)) {
                prop.SetValue(difference, Convert.ToUInt32(compareResult));
            } else if (prop.PropertyType == typeof(byte)) {
                prop.SetValue(difference, Convert.ToByte(compareResult));
            }else {
                prop.SetValue(difference, compareResult);
            }
        }

        /// <summary>
        /// AMPのBank設定値の比較
        /// </summary>
        /// <param name="difference">設定値格納用構造体</param>
        /// <param name="ch">照らし合わせる先のAMP-CH</param>
        /// <returns>設定値の差異有無情報</returns>
        private int CompareAmpBankSettings(BankSetting[] difference, int ch)
        {
            var ret = 0;

            // Four banks are compared property by property through reflection, so difference must
            // hold four BankSetting objects.
            for (var i = 0; i < 4; i++) {
                foreach (var prop in difference[i].GetType().GetProperties()) {
                    //0を除く差分が無かった場合に、diff用差分フラグを0に設定する
                    if (prop.Name != "ZeroResetLevel" && prop.Name != "ZeroResetFlag") {
                        // Zero-reset level and flag are left out, so they never count as a
                        // difference. The flags are stored as boxed int, so every other property
                        // here must be int.
                        if (prop.GetValue(ProjectNWUSetting.AMPUnit[ch].BankSettingObj[i]).Equals(prop.GetValue(SensorNWUSetting.AMPUnit[ch].BankSettingObj[i]))) {
                            prop.SetValue(difference[i], 0);
                        } else {
                            prop.SetValue(difference[i], 1);
                            // A differing property in any bank makes the result
                            // SETTING_DIFFERENCIAL.
                            ret = SETTING_DIFFERENCIAL;
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// AMPの基本設定値比較
        /// </summary>
        /// <param name="difference">設定値格納用構造体</param>
        /// <param name="ch">AMP-CH</param>
        /// <returns>設定値の差異有無情報</returns>
        private int CompareAmpBasicSettings(BasicSetting difference, int ch)
        {
            var ret = 0;

            // Every public property is compared with Equals on boxed values, and a flag of 0 or 1
            // is written as a boxed int.
            foreach (var prop in difference.GetType().GetProperties()) {
                //0を除く差分が無かった場合に、diff用差分フラグを0に設定する
                if (prop.GetValue(ProjectNWUSetting.AMPUnit[ch].BasicSettingObj).Equals(prop.GetValue(SensorNWUSetting.AMPUnit[ch].BasicSettingObj))) {
                    prop.SetValue(difference, 0);
                } else {
                    prop.SetValue(difference, 1);
                    ret = SETTING_DIFFERENCIAL;
                }
            }

            return ret;
        }

        /// <summary>
        /// AMPの測定設定値比較
        /// </summary>
        /// <param name="difference">設定値格納用構造体</param>
        /// <param name="ch">AMP-CH</param>
        /// <returns>設定値の差異有無情報</returns>
        private int CompareAmpMeasurementSettings(MeasurementSetting difference, int ch)
        {
            var ret = 0;

            // Measurement properties are compared the same way, and the flags need int-typed
            // properties.
            foreach (var prop in difference.GetType().GetProperties()) {
                //0を除く差分が無かった場合に、diff用差分フラグを0に設定する
                if (prop.GetValue(ProjectNWUSetting.AMPUnit[ch].MeasurementSettingObj).Equals(prop.GetValue(SensorNWUSetting.AMPUnit[ch].MeasurementSettingObj))) {
                    prop.SetValue(difference, 0);
                } else {
                    prop.SetValue(difference, 1);
                    ret = SETTING_DIFFERENCIAL;
                }
            }

            return ret;
        }

        /// <summary>
        /// AMPの表示設定比較
        /// </summary>
        /// <param name="difference">設定値格納用構造体</param>
        /// <param name="ch">AMP-CH</param>
        /// <returns>設定値の差異有無情報</returns>
        private int CompareAmpDisplaySettings(DisplaySetting difference, int ch)
        {
            var ret = 0;

            // Display properties are compared the same way, with one flag per property.
            foreach (var prop in difference.GetType().GetProperties()) {
                //0を除く差分が無かった場合に、diff用差分フラグを0に設定する
                if (prop.GetValue(ProjectNWUSetting.AMPUnit[ch].DisplaySettingObj).Equals(prop.GetValue(SensorNWUSetting.AMPUnit[ch].DisplaySettingObj))) {
                    prop.SetValue(difference, 0);
                } else {
                    prop.SetValue(difference, 1);
                    ret = SETTING_DIFFERENCIAL;
                }
            }

            return ret;
        }

        /// <summary>
        /// 入出力設定の比較
        /// </summary>
        /// <param name="difference">設定値格納用構造体</param>
        /// <param name="ch">AMP-CH</param>
        /// <returns>設定の差異有無情報</returns>
        private int CompareAmpIoSettings(IOSetting difference, int ch)
        {
            var ret = 0;

            // IO properties are compared the same way, including the analog-only ones that reads
            // and writes skip on AMPs without analog support.
            foreach (var prop in difference.GetType().GetProperties()) {
                //0を除く差分が無かった場合に、diff用差分フラグを0に設定する
                if (prop.GetValue(ProjectNWUSetting.AMPUnit[ch].IOSettingObj).Equals(prop.GetValue(SensorNWUSetting.AMPUnit[ch].IOSettingObj))) {
                    prop.SetValue(difference, 0);
                } else {
                    prop.SetValue(difference, 1);
                    ret = SETTING_DIFFERENCIAL;
                }
            }

            return ret;
        }

        /// <summary>
        /// 簡易設定のショートカット項目の設定値比較
        /// </summary>
        /// <param name="difference">ショートカットの差異格納情報</param>
        /// <param name="ch">AMP-CH</param>
        /// <returns>設定値の差異有無情報</returns>
        private int CompareAmpShortCutSettings(ShortcutSetting difference, int ch)
        {
            var ret = 0;

            // Shortcut properties are compared the same way, and a flag of 1 marks a property that
            // differs.
            foreach (var prop in difference.GetType().GetProperties()) {
                //0を除く差分が無かった場合に、diff用差分フラグを0に設定する
                if (prop.GetValue(ProjectNWUSetting.AMPUnit[ch].ShortcutSettingObj).Equals(prop.GetValue(SensorNWUSetting.AMPUnit[ch].ShortcutSettingObj))) {
                    prop.SetValue(difference, 0);
                } else {
                    prop.SetValue(difference, 1);
                    ret = SETTING_DIFFERENCIAL;
                }
            }

            return ret;
        }

        /// <summary>
        /// その他設定の比較
        /// </summary>
        /// <param name="difference">その他設定差異格納情報</param>
        /// <param name="ch">AMP-CH</param>
        /// <returns>設定値の差異有無情報</returns>
        private int CompareAmpOthersSettings(OthersSetting difference, int ch)
        {
            var ret = 0;

            // Only Language is compared and flagged, matching SetOthersSettings, which writes only
            // LANGUAGE. Other properties in difference are left as they are.
            foreach (var prop in difference.GetType().GetProperties()) {
                //0を除く差分が無かった場合に、diff用差分フラグを0に設定する
                if (prop.Name == "Language") {
                    if (prop.GetValue(ProjectNWUSetting.AMPUnit[ch].OthersSettingObj).Equals(prop.GetValue(SensorNWUSetting.AMPUnit[ch].OthersSettingObj))) {
                        prop.SetValue(difference, 0);
                    } else {
                        prop.SetValue(difference, 1);
                        ret = SETTING_DIFFERENCIAL;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// マスターファイルの読み取り
        /// </summary>
        /// <param name="masterFilePath">マスターデータのファイルパス</param>
        /// <param name="TabNo">TabNo</param>
        /// <returns>true：読み取り成功、false：読み取り失敗</returns>
        private bool ReadMasterFile(string masterFilePath, int TabNo)
        {
            var strRecord = string.Empty;
            var bReadFlag = false;
            var cnt = 0;

            try {
                // The tab's queue and reference are cleared first, so a failed read leaves the tab
                // with no reference and possibly a partial queue.
                if (!ClearMasterData(TabNo)) {
                    return false;
                }

                var reader = new StreamReader(masterFilePath);
                // Lines before the one containing "CriteriaData" are header, where WriteMasterFile
                // puts the AMP type, and are skipped. Every line after it must be a number.
                while ((strRecord = reader.ReadLine()) != null) {
                    // At most 60000 values are read, the same number as the default cap on samples
                    // per captured group.
                    if (cnt >= STOPTRIGGER_TIMEOUT) {
                        break;
                    }

                    if (strRecord.Contains("CriteriaData")) {
                        bReadFlag = true;
                    } else {
                        if (bReadFlag) {
                            // double.TryParse uses the current culture, as WriteMasterFile's
                            // ToString does, so a file reads back under the same culture settings.
                            // A blank line after the marker fails the whole read.
                            if (!double.TryParse(strRecord, out var val)) {
                                reader.Close();
                                return false; 
                            }
                            // Infinite values are refused.
                            if (double.IsInfinity(val) || double.IsNegativeInfinity(val)) {
                                reader.Close();
                                return false;
                            }

                            SensorDataBuffer[TabNo].TimeSeriesObj.MasterDataQueue.Enqueue(val);
                            ++cnt;
                        }
                    }
                }

                reader.Close();
                // A file with no marker, or with no values after it, counts as failure.
                if (cnt == 0) {
                    return false;
                }
            } catch (Exception) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// マスターファイルの書き込み
        /// </summary>
        /// <param name="masterFilePath">マスターデータのファイルパス</param>
        /// <param name="masterData">マスターファイルに書き出すマスターデータ</param>
        /// <param name="type">重ね合わせ/マスタ差分の種別</param>
        /// <param name="tabNo">TabNo</param>
        /// <returns>true：処理成功、false：処理失敗</returns>
        private bool WriteMasterFile(string masterFilePath, double[] masterData, int type, int tabNo)
        {
            try {
                // An empty array is refused as well as null.
                if (masterData == null || masterData.Length == 0) {
                    return false;
                }

                var ampNum = 0;
                // type selects the screen, 1 for superposition and 2 for master difference. tabNo
                // picks the analysis slot whose 1-based CHAnalize names the AMP whose type goes at
                // the top of the file.
                if(type == 1)
                {
                    ampNum = ScreenSettings.SpScreen.AcSettings[tabNo].CHAnalize - 1 ;
                }
                else if(type == 2)
                {
                    ampNum = ScreenSettings.McScreen.AcSettings[tabNo].CHAnalize - 1 ;
                }
                else
                {
                    return false;
                }
                // ".csv" is appended to the given path, so reading the file back needs the full
                // name including the extension. Any existing file is overwritten.
                StreamWriter writer = new StreamWriter(masterFilePath + ".csv");
                // The AMP type is taken from the project model, not from the device.
                string buff = ProjectNWUSetting.AMPUnit[ampNum].AMPType;
                writer.WriteLine(buff);
                buff = "CriteriaData";
                writer.WriteLine(buff);
                // After the marker, one value per line, which is the layout ReadMasterFile
                // expects.
                for(int cnt=0;cnt<masterData.Length;cnt++)
                {
                    buff = masterData[cnt].ToString();
                    writer.WriteLine(buff);
                }
                writer.Close();
            } catch (Exception) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// タブNoのチェック処理
        /// </summary>
        /// <param name="tabNo">タブNo</param>
        /// <returns>true：成功、false：失敗</returns>
        private bool CheckTabNo(int tabNo)
        {
            // Four tabs, 0 to 3, matching criteriaData and the four analysis slots.
            if (tabNo < 0 || tabNo >= 4) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// アナログ出力対応AMPチェック
        /// </summary>
        /// <param name="strAmpType">AMP情報</param>
        /// <returns>-1:処理エラー,0:アナログ出力非対応AMP,1:アナログ出力対応AMP</returns>
        private int CheckAnalogSupport(string strAmpType)
        {
            int intPrdNo = 0;
            int ret = 0;

            if (string.IsNullOrEmpty(strAmpType)) {
                mErrorInfo.Method = MethodInfo.GetCurrentMethod().Name;
                return -1;
            }

            // The digit checked is four characters after the first '-', so with the dash at index
            // 2 the character at index 6 is read. With no dash, IndexOf gives -1 and index 3 is
            // read. A string too short for that index makes Substring throw out of this method.
            int strLength = strAmpType.IndexOf("-");

            if (!int.TryParse(strAmpType.Substring(strLength + 4, 1), out intPrdNo)) {
                mErrorInfo.Method = MethodInfo.GetCurrentMethod().Name;
                return -1;
            }

            // Digits 0 and 5 mean analog support and any other digit means none, while a non-digit
            // is an error (-1).
            if (intPrdNo == 0 || intPrdNo == 5) {
                ret = 1;
            }

            return ret;
        }

        /// <summary>
        /// Reads the time format with its own request codes and GR reply parsing. ReadNWUSettings
        /// calls it as its last step.
        /// </summary>
        private bool GetNWUTimeFormat()
        {
            int response = 0;
            var retryCount = 0;
            // Up to three attempts, each needing the request to return above 0 and the reply to
            // parse.
            while (retryCount < RETRY_COUNT
                && !(this.NetworkInfo.GetNWUSetting(0x41, 0x00, 0x20) > 0 && GetGRResponse(out response))
                ) {
                ++retryCount;
            }

            if (retryCount == RETRY_COUNT) {
                mErrorInfo.Method = MethodInfo.GetCurrentMethod().Name;
                mErrorInfo.Key = "NWU_TIME_FORMAT";
                return false;
            }

            SensorNWUSetting.TimeFormat = response;
            return true;
        }

        /// <summary>
        /// Same layout as the DR reply: field 4 of the first line, parsed as hex with no prefix.
        /// </summary>
        private bool GetGRResponse(out int response)
        {
            response = 0;
            string strValue = string.Empty;

            try {
                strValue = Encoding.UTF8.GetString(this.NetworkInfo.ResponseBuffer).Split('\r')[0].Split(',')[4];
                if (strValue == string.Empty || strValue.Equals("NG")) {
                    return false;
                }

                //16進列→10進数に変換
                if (!Int32.TryParse(strValue, System.Globalization.NumberStyles.AllowHexSpecifier, null, out response)) {
                    return false;
                }
            } catch (Exception) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sends the time format only when it is one of the two values listed below. Anything else
        /// returns false with no device write and no error text.
        /// </summary>
        private bool SetNWUTimeFormat()
        {
            var iData = SensorNWUSetting.TimeFormat;

            //①定周期出力開始時刻（フォーマット）
            switch (iData) {
            case 0xcf://YY/MM/DD hh:mm
            case 0xdb://YY/MM/DD
                var retryCount = 0;
                // Written as unpadded hex text, so 0xCF becomes "CF".
                while (retryCount < RETRY_COUNT
                    && !(this.NetworkInfo.SetNWUSetting(0x41, 0x00, 0x20, iData.ToString("X")) > 0)
                    ) {
                    ++retryCount;
                }

                if (retryCount == RETRY_COUNT) {
                    mErrorInfo.Method = MethodInfo.GetCurrentMethod().Name;
                    mErrorInfo.Key = "NWU_TIME_FORMAT";
                    return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// 簡易設定のパラメータのチェック
        /// </summary>
        /// <returns>true：成功、false：失敗</returns>
        private bool CheckSimpleSettingParameter()
        {
            // Thresholds are checked after the same scaling and rounding WriteSimpleSettingToAmp
            // applies, so the limits amount to ±9999.99999 in display units.
            var thH = (int)Math.Round((ScreenSettings.TrendScreen.ThresholdHigh * THRESHOLD_DISPLAY_COFF));
            var thL = (int)Math.Round((ScreenSettings.TrendScreen.ThresholdLow * THRESHOLD_DISPLAY_COFF));
            if (thH > THRESHOLD_MAX || thH < THRESHOLD_MIN) {
                return false;
            }

            if (thL > THRESHOLD_MAX || thL < THRESHOLD_MIN) {
                return false;
            }

            // The sampling number must be 0 to 9 and the average number 0 to 12, both inclusive.
            if (ScreenSettings.TrendScreen.SamplingNumber < SAMPLING_MIN || ScreenSettings.TrendScreen.SamplingNumber > SAMPLING_MAX) {
                return false;
            }

            if (ScreenSettings.TrendScreen.AverageNumber < AVETIME_MIN || ScreenSettings.TrendScreen.AverageNumber > AVETIME_MAX) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// AMP制御コマンド送信処理
        /// </summary>
        /// <param name="ch">制御対象のCH</param>
        /// <param name="command">制御コマンド</param>
        /// <param name="data">制御する値</param>
        /// <returns>0:処理完了,15:平均中,14:リトライオーバー（ERROR）</returns>
        private int SetContorlToAmp(int ch, int command, int data)
        {

            // A rejected argument returns -1 before anything is sent.
            if (ch < 0 || ch >= 16) {
                return -1;
            }

            // The allowed commands are 0x10 and 0x20 to 0x27.
            if (command != 0x10 && (command < 0x20 || command > 0x27)) {
                return -1;
            }

            // Every command except the bank switch takes only 0 or 1.
            if (command != 0x24 && (data < 0 || data > 1)) {
                return -1;
            }

            // The bank switch (0x24) takes 0 to 3.
            if (command == 0x24 && (data < 0 || data >= 4)) {
                return -1;
            }

            // The data byte goes into the second-lowest byte of the word, so data 3 builds
            // "00000300", which parses as hex to 0x300 = 768.
            if (!int.TryParse("0000" + data.ToString("X2") + "00", System.Globalization.NumberStyles.AllowHexSpecifier, null, out var iDat)) {
                return -1;
            }
            BitConverter.GetBytes(iDat);

            // The device channel counts from 1. The returned code is passed through unchanged,
            // with 0 meaning done.
            return this.NetworkInfo.SetAMPOperation(ch + 1, command, iDat);
        }

        private bool GetNWUMACAddress()
        {
            string strValue = string.Empty;

            // Method is set first so any early return leaves it naming this method, and it is
            // cleared again only on success.
            mErrorInfo.Method = MethodInfo.GetCurrentMethod().Name;
            if (this.NetworkInfo.GetNWUSetting(0xF6, 0x01, 0x03) <= 0) {
                return false;
            }

            if (!GetNRResponse(out strValue)) {
                return false;
            }

            // PhysicalAddress.TryParse parses the raw reply text and fails on text it cannot read
            // as an address.
            if (!PhysicalAddress.TryParse(strValue, out var MACAddr)) {
                return false;
            }

            string strMAC = string.Empty;
            byte[] bMAC = MACAddr.GetAddressBytes();
            // Reformats the bytes as uppercase pairs joined by colons, so six bytes give 17
            // characters.
            for (var macCnt = 0; macCnt < bMAC.Length; macCnt++) {
                strMAC += bMAC[macCnt].ToString("X2");

                if (macCnt != bMAC.Length - 1) {
                    strMAC += ":";
                }
            }

            // An address with no bytes gives an empty string and fails here.
            if (string.IsNullOrEmpty(strMAC)) {
                return false;
            }

            SensorNWUSetting.MACAddress = strMAC;

            mErrorInfo.Method = string.Empty;
            return true;
        }

        private bool SetNWUNetworkInfo()
        {
            var retryCount = 0;
            string strEmptyVal = "00000000";
            string strWeelIFVal = "0000";
            // Both values go through ConvertIPAddrToHex, so an unparseable address or mask becomes
            // 0 and is written as zeros.
            ulong var_value = ConvertIPAddrToHex(SensorNWUSetting.IPAddress);
            ulong var_value2 = ConvertIPAddrToHex(SensorNWUSetting.SubnetMask);
            // The value is made of hex IP, hex mask (8 digits each) and fixed zero fields.
            string strIFSetting = var_value.ToString("X8") + var_value2.ToString("X8") + strEmptyVal + strEmptyVal + strEmptyVal + strWeelIFVal;

            retryCount = 0;
            // The 44-character value (8 + 8 + 3 × 8 + 4) is sent with the same request codes
            // GetNWUNetworkInfo reads from, up to three times.
            while (retryCount < RETRY_COUNT
                && !(this.NetworkInfo.SetNWUSetting(0xF5, 0x01, 0x05, strIFSetting) > 0)
                ) {
                ++retryCount;
            }

            // Failure records the method and key, but not the value that was sent.
            if (retryCount == RETRY_COUNT) {
                mErrorInfo.Method = MethodInfo.GetCurrentMethod().Name;
                mErrorInfo.Key = "NWU_NETWORKINFO";
                return false;
            }

            return true;
        }
        #endregion
    }
}
