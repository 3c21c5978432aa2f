/*
 * Drives a device over a network link held in a CommunicationInfo object. Each public call builds
 * a command string with CommandInfo, sends it, and reads the reply into the shared ResponseBuffer.
 * The reply is then parsed either as comma-separated text or, for MF data, as marker-framed blocks
 * copied into the same buffer. Connect opens the link that all command methods send over, and
 * every command writes its reply at the start of ResponseBuffer, so a reply must be read before
 * the next call. Most methods return a positive byte count or 0 on success and 0 or -1 on failure,
 * and a reply whose result field is empty or NG counts as a failure. A few commands raise the link
 * timeout to 5000 and set it back to 1000 when they finish.
 */
using System;

namespace SJ144_NewSmartPC.Model.NetworkInfo {
    /// <summary>
    /// NWコマンドとの送受信する為の実装クラス
    /// </summary>
    public class NetworkInfo : INetworkInfo {
        /// <summary>
        /// 受信バッファサイズ
        /// </summary>
        private const int RESPONSE_BUFFER_SIZE = 10240;

        /// <summary>
        /// デフォルトIPアドレス
        /// </summary>
        private const string DEFALUT_IPADDR = "192.168.250.1";

        /// <summary>
        /// SAM-moniポート番号
        /// </summary>
        private const int SMAMONI_PORTNO = 64000;

        /// <summary>
        /// デフォルトサブネットマスク
        /// </summary>
        private const string DEFALUT_SUBNETMASK = "255.255.255.0";

        /// <summary>
        /// IPアドレスエラー
        /// </summary>
        private const string ERROR_IPADDER = "illegal IP address";

        /// <summary>
        /// ポート番号
        /// </summary>
        private const string ERROR_PORTNO = "illegal Port number";

        /// <summary>
        /// アンプ接続AMPNO
        /// </summary>
        private const int DR_CONNECT_AMPNO = 16;

        /// <summary>
        /// 電流データ
        /// </summary>
        private const int BODYSIZE_DATA3 = 907;

        /// <summary>
        /// 電流データ
        /// </summary>
        private const int BODYSIZE_DATA2 = 607;

        /// <summary>
        /// 電流データ
        /// </summary>
        private const int BODYSIZE_DATA1 = 307;

        /// <summary>
        /// AD
        /// </summary>
        public enum AD {
            /// <summary>
            /// Command IDs passed to GetADCommand; TYPE also serves as the base from which
            /// GetSerialNumber derives its start indices (6 - 5 = 1, 6 + 251 = 257).
            /// </summary>
            TYPE = 6,
            SERIALNO = 7,
            SOFTWAREVERSION = 9,
        }

        /// <summary>
        /// ログ出力
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// NWコマンドクラスインスタンス
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private CommandInfo commandInfo { get; set; }

        /// <summary>
        /// 通信クラスインスタンス
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private CommunicationInfo commInfo { get; set; }

        /// <summary>
        /// IPアドレス
        /// </summary>
        public string IPAddr { get; set; }

        /// <summary>
        /// SubnetMask
        /// </summary>
        public string SubnetMask { get; set; }

        /// <summary>
        /// ポート番号
        /// </summary>
        public int PortNo { get; set; }

        /// <summary>
        /// 受信データ
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public byte[] ResponseBuffer { get; set; }

        /// <summary>
        /// 通信状態
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int Status { get; set; }

        /// <summary>
        /// 送受信エラー時のエラー情報
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string ErrorInfo { get; set; }

        /// <summary>
        /// ヘッダ
        /// </summary>
        private byte[] MF_HEADER = new byte[] { 0x4D, 0x46 };

        /// <summary>
        /// 初期化処理
        /// </summary>
        public NetworkInfo() {
            commandInfo = new CommandInfo();
            commInfo = new CommunicationInfo();
            // Of these defaults, only IPAddr, SubnetMask and PortNo are public and not marked
            // XmlIgnore, so they are what an XmlSerializer would write; the 10240-byte
            // ResponseBuffer is allocated once here and reused by every command.
            IPAddr = DEFALUT_IPADDR;
            PortNo = SMAMONI_PORTNO;
            SubnetMask = DEFALUT_SUBNETMASK;
            ResponseBuffer = new byte[RESPONSE_BUFFER_SIZE];
            Status = 0;
            ErrorInfo = string.Empty;
        }

        /// <summary>
        /// ネットワーク接続
        /// </summary>
        /// <returns></returns>
        public int Connect() {
            try {
                // An empty address fails before any connection attempt and sets ErrorInfo; a false
                // return from commInfo.Connect also yields -1 but leaves ErrorInfo as it was.
                if (string.IsNullOrEmpty(IPAddr)) {
                    ErrorInfo = ERROR_IPADDER;
                    return -1;
                }
                if (!commInfo.Connect(IPAddr, PortNo)) {
                    return -1;
                }
            }
            catch (Exception ex) {
                // Exceptions become -1 with the full exception text stored in ErrorInfo, so the
                // caller sees a return code instead of a throw.
                ErrorInfo = ex.ToString();
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// ネットワーク切断
        /// </summary>
        /// <returns></returns>
        public int Disconnect() {
            try {
                // Same contract as Connect: 0 on success, -1 with ErrorInfo filled if the
                // disconnect throws.
                commInfo.Disconnect();
            }
            catch (Exception ex) {
                ErrorInfo = ex.ToString();
                return -1;
            }
            return 0;
        }
        /// <summary>
        /// MCコマンド送受信
        /// </summary>
        /// <param name="strCommand"></param>
        /// <returns></returns>
        public int SendCommand(string strCommand, int recvSize) {
            int selectMode;

            // Commands over 1024 characters are refused with 0, not -1, so this case can be told
            // apart from a send failure; callers that test <= 0 treat both as failure.
            if (strCommand.Length > 1024) {
                return 0;
            }

            byte[] buffer = new byte[1024];
            // The 1024-byte array is replaced by the encoded bytes, so exactly the UTF-8 length of
            // the command is sent.
            buffer = System.Text.Encoding.UTF8.GetBytes(strCommand);

            if (commInfo.Send(buffer) == -1) {
                return -1;
            }

            // Commands whose text contains MA are received with mode 1 and all others with mode 2;
            // the mode value is passed to CommunicationInfo.Receive unchanged.
            if (strCommand.Contains("MA")) {
                selectMode = 1;
            } else {
                selectMode = 2;
            }

            // The reply is written from the start of ResponseBuffer and the return value is what
            // Receive reports, which callers treat as a byte count when positive. The parsers
            // below look only at the text before the first carriage return.
            return commInfo.Receive(ResponseBuffer, recvSize, selectMode);
        }

        /// <summary>
        /// MFコマンド送受信
        /// </summary>
        /// <returns></returns>
        public int SendMFCommand(string mfCommand, int recvSize) {

            // A send failure returns -1 without reading; otherwise the result is RecvMFResponse's
            // byte count or its failure value.
            if (SendMFCommand(mfCommand) == -1) {
                logger.Warn("SendMFCommand Failed.");
                return -1;
            }

            return RecvMFResponse(recvSize);

        }

        /// <summary>
        /// ファームウェアバージョンを取得する
        /// </summary>
        /// <returns>送受信状態</returns>
        public int GetNWUVersion() {
            string strCommand = commandInfo.GetVGCommand();

            // 13 is the number of reply bytes requested for the version reply.
            return SendCommand(strCommand, 13);
        }

        /// <summary>
        /// アンプ接続数を取得する
        /// </summary>
        /// <returns>送受信状態</returns>
        public int GetAMPNum() {
            // Reads class 912, instance 1, with DR_CONNECT_AMPNO (16) as the attribute ID; an
            // empty command returns 0 with nothing sent.
            string strCommand = commandInfo.GetDRCommand(912, 1, DR_CONNECT_AMPNO);
            if (string.IsNullOrEmpty(strCommand)) {
                return 0;
            }
            return SendCommand(strCommand, 1024);
        }

        /// <summary>
        /// NWU状態を取得する
        /// </summary>
        /// <returns>送受信状態</returns>
        public int GetNWUSetting(int classID, int instanceID, int attributeID) {
            string strCommand;
            int bufferSize;

            // The class ID picks the command builder: 245, 1 and 246 use NR, 912 uses DR and 65
            // uses GR, all with a 1024-byte receive size; any other class returns 0 with nothing
            // sent.
            if (classID == 245 || classID == 1 || classID == 246) {
                strCommand = commandInfo.GetNRCommand(classID, instanceID, attributeID);
                bufferSize = 1024;
            }
            else if (classID == 912) {
                strCommand = commandInfo.GetDRCommand(classID, instanceID, attributeID);
                bufferSize = 1024;
            }
            else if (classID == 65) {
                strCommand = commandInfo.GetGRCommand(classID, instanceID, attributeID);
                bufferSize = 1024;
            }
            else {
                return 0;
            }

            if (string.IsNullOrEmpty(strCommand)) {
                return 0;
            }

            return SendCommand(strCommand, bufferSize);

        }

        /// <summary>
        /// NWU設定
        /// </summary>
        /// <param name="classID"></param>
        /// <param name="instanceID"></param>
        /// <param name="attributeID"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public int SetNWUSetting(int classID, int instanceID, int attributeID, string value) {
            string strCommand;
            int bufferSize;

            // Write commands exist only for classes 245, 912 and 65, each with its own fixed reply
            // length (14, 17, 15); classes 1 and 246, readable through GetNWUSetting, return 0
            // here.
            if (classID == 245) {
                strCommand = commandInfo.GetNWCommand(classID, instanceID, attributeID, value);
                bufferSize = 14;
            }
            else if (classID == 912) {
                strCommand = commandInfo.GetDWCommand(classID, instanceID, attributeID, value);
                bufferSize = 17;
            }
            else if (classID == 65) {
                strCommand = commandInfo.GetGWCommand(classID, instanceID, attributeID, value);
                bufferSize = 15;
            }
            else {
                return 0;
            }

            if (string.IsNullOrEmpty(strCommand)) {
                return 0;
            }

            int ret = SendCommand(strCommand, bufferSize);
            if (ret > 0) {
                // The reply is split on commas up to the first carriage return; the fifth field
                // (index 4) carries the result, and if it is empty or NG the byte count is turned
                // into 0.
                var rcvDatas = System.Text.Encoding.UTF8.GetString(ResponseBuffer).Split('\r')[0].Split(',');
                var rcvResult = rcvDatas[4];

                if (rcvResult == string.Empty || rcvResult == "NG") {
                    ret = 0;
                }
            }

            return ret;
        }


        /// <summary>
        /// アンプ接続チャンネルを取得する
        /// </summary>
        /// <param name="ch"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public int GetAMPSetting(int ch, int index) {

            // Uses a fixed 22-byte reply size and returns SendCommand's result unchanged, without
            // checking the reply for NG.
            string strCommand = commandInfo.GetARCommand(ch, index);
            if (string.IsNullOrEmpty(strCommand)) {
                return 0;
            }

            int ret = SendCommand(strCommand, 22);

            return ret;
        }

        /// <summary>
        /// アンプ接続チャンネルを設定する
        /// </summary>
        /// <param name="ch"></param>
        /// <param name="index"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public int SetAMPSetting(int ch, int index, string value) {

            string strCommand = commandInfo.GetAWCommand(ch, index, value);
            if (string.IsNullOrEmpty(strCommand)) {
                return 0;
            }

            // The receive size is DR_CONNECT_AMPNO, 16; as in SetNWUSetting, field index 4 holding
            // NG or nothing turns a received reply into 0.
            int ret = SendCommand(strCommand, DR_CONNECT_AMPNO);
            if (ret > 0) {
                var rcvDatas = System.Text.Encoding.UTF8.GetString(ResponseBuffer).Split('\r')[0].Split(',');
                var rcvResult = rcvDatas[4];

                if (rcvResult == string.Empty || rcvResult == "NG") {
                    ret = 0;
                }
            }

            return ret;

        }

        /// <summary>
        /// 計測データを取得する
        /// </summary>
        /// <returns></returns>
        public int GetMeasuredData() {
            string strCommand = commandInfo.GetMACommand();
            if (string.IsNullOrEmpty(strCommand)) {
                return 0;
            }

            int ret = 0;

            // 189 bytes are requested; if the command text contains MA, SendCommand receives with
            // mode 1. Unlike the write commands, the status is in field index 1.
            ret = SendCommand(strCommand, 189);
            if (ret > 0) {
                var rcvDatas = System.Text.Encoding.UTF8.GetString(ResponseBuffer).Split('\r')[0].Split(',');
                var rcvResult = rcvDatas[1];

                if (rcvResult == string.Empty || rcvResult == "NG") {
                    ret = 0;
                }
            }
            return ret;
        }

        /// <summary>
        /// 波形データを取得する
        /// </summary>
        /// <returns></returns>
        public int GetFlowData(int FlowNum, bool SendFlag) {

            // Only 1, 2 or 3 data blocks can be requested; anything else returns 0 before a
            // command is built.
            if (FlowNum > 3 || FlowNum <= 0) {
                logger.Warn("FlowNum Failed.");
                return 0;
            }

            string strCommand = commandInfo.GetMFCommand();
            if (string.IsNullOrEmpty(strCommand)) {
                logger.Warn("strMFCommand Failed. " + FlowNum.ToString());
                return 0;
            }

            //空いてるバッファサイズをセットする
            int recvSize = 0;

            // The size matches one MF frame of 307, 607 or 907 bytes. FlowNum 3 gives 3/3*907 =
            // 907, FlowNum 1 gives 1*300+7 = 307 and FlowNum 2 gives 2*300+7 = 607. RecvMFResponse
            // then picks that same frame size and finishes after one frame.
            if (FlowNum % 3 == 0) {
                recvSize = (FlowNum / 3) * BODYSIZE_DATA3;
            }
            else {
                //出来る限りコマンド受け取るデータサイズをコマンド受信データサイズに合わせる
                recvSize = ((FlowNum % 3) * 300) + 7;
            }

            int ret;
            // With SendFlag false no command is sent and only a reply is read, so a caller can
            // collect the reply to an MF command sent by an earlier call.
            if (SendFlag) {
                ret = SendMFCommand(strCommand, recvSize);
            }
            else {
                ret = RecvMFResponse(recvSize);
            }

            return ret;
        }

        /// <summary>
        /// ソフトウェアバージョンを取得
        /// </summary>
        /// <param name="ch"></param>
        /// <returns></returns>
        public string GetSoftwareVersion(int ch, int type) {
            int startData;
            // type 0 starts at data index 1 and type 1 at 257, the same pair GetType and
            // GetSerialNumber use; other type values return an empty string without sending.
            if (type == 0) {
                startData = 1;
            }
            else if (type == 1) {
                startData = 257;
            }
            else {
                return string.Empty;
            }
            string strCommand = commandInfo.GetADCommand(ch, (int)AD.SOFTWAREVERSION, startData);

            if (string.IsNullOrEmpty(strCommand)) {
                return string.Empty;
            }

            if (SendCommand(strCommand, 23) <= 0) {
                return string.Empty;
            }

            // The version is taken from the fourth field, characters 4 to 7, with a dot inserted
            // after the first character: a field of xxxx1234 becomes 1.234.
            string res = System.Text.Encoding.UTF8.GetString(ResponseBuffer).Split('\r')[0];
            // NG anywhere in the first line, as well as a reply of 0 or fewer bytes, yields an
            // empty string.
            if (res.Contains("NG")) {
                return string.Empty;
            }

            //Forthバージョン値を"."で切り取る
            return res.Split(',')[3].Substring(4, 4).Insert(1, ".");

        }

        /// <summary>
        /// 機器タイプを取得
        /// </summary>
        /// <param name="ch"></param>
        /// <param name="type">0：プライマリ、1：セカンダリ</param>
        /// <returns></returns>
        public string GetType(int ch, int type) {
            string str = string.Empty;
            int startData;
            if (type == 0) {
                startData = 1;
            }
            else if (type == 1) {
                startData = 257;
            }
            else {
                return string.Empty;
            }
            // endData is exclusive, so GetADString sends eight AD requests for data indices
            // startData to startData+7, each adding four characters, for up to 32 characters.
            int endData = startData + 8;

            str = GetADString(ch, startData, endData, (int)AD.TYPE);

            if (!string.IsNullOrEmpty(str)) {
                // The text is cut at the first NUL, which drops padding and anything after it.
                int i = str.IndexOf('\0');
                if (i >= 0) {
                    str = str.Substring(0, i);
                }
            }

            return str;
        }

        /// <summary>
        /// シリアル番号を取得
        /// </summary>
        /// <param name="ch"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public string GetSerialNumber(int ch, int type) {
            string str = string.Empty;
            int startData;
            if (type == 0) {
                // AD.TYPE - 5 and AD.TYPE + 251 evaluate to 1 and 257, the same start indices as
                // GetType and GetSoftwareVersion.
                startData = (int)AD.TYPE - 5;
            }
            else if (type == 1) {
                startData = (int)AD.TYPE + 251;
            }
            else {
                return string.Empty;
            }
            // Two requests, for startData and startData+1, give up to eight characters.
            int endData = startData + 2;

            str = GetADString(ch, startData, endData, (int)AD.SERIALNO);

            if (!string.IsNullOrEmpty(str)) {
                // Only NULs at either end are removed, unlike GetType, which cuts at the first
                // NUL.
                str = str.Trim('\0');
            }

            return str;
        }

        /// <summary>
        /// ユーザーモード切替
        /// </summary>
        /// <param name="ch"></param>
        /// <param name="commandID"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public int SetAMPOperation(int ch, int commandID, int data) {
            try {

                // When commandID equals 16, the link timeout is raised to 5000 for this exchange.
                // The finally block sets it to 1000 on every exit path, including early returns,
                // whatever value it held before.
                if (commandID == DR_CONNECT_AMPNO) {
                    commInfo.TimeoutValue = 5000;
                }

                string strCommand = commandInfo.GetADCommand(ch, commandID, data);

                if (string.IsNullOrEmpty(strCommand)) {
                    return -1;
                }

                if (SendCommand(strCommand, 23) <= 0) {
                    return -1;
                }
                // The result is a code parsed from the reply, not a byte count; see
                // GetADOperationResult.
                return GetADOperationResult();
            }
            finally {
                commInfo.TimeoutValue = 1000;
            }

        }

        /// <summary>
        /// NWUエラー情報を取得
        /// </summary>
        /// <param name="ErrorInfo"></param>
        /// <returns></returns>
        public int GetNWUErrorInfo(int attributeID, out int ErrorInfo) {
            // The out parameter ErrorInfo hides the ErrorInfo property inside this method, so
            // every assignment here goes to the caller's variable and the property is left
            // unchanged. It is set to 0 first so that it has a value on every failure path.
            ErrorInfo = 0;

            // Reads class 913, instance 1, with the caller's attribute ID, asking for up to 1024
            // bytes.
            string strCommand = commandInfo.GetSRCommand(913, 1, attributeID);

            if (string.IsNullOrEmpty(strCommand)) {
                return -1;
            }

            if (SendCommand(strCommand, 1024) <= 0) {
                return -1;
            }

            var rcvDatas = System.Text.Encoding.UTF8.GetString(ResponseBuffer).Split('\r')[0].Split(',');
            var rcvResult = rcvDatas[4];

            if (rcvResult == string.Empty || rcvResult == "NG") {
                return -1;
            }

            // Field index 4 is read as hexadecimal, so a field of 1A gives 26; a field that is not
            // valid hex resets the value to 0 and returns -1.
            if (!int.TryParse(rcvResult,
                System.Globalization.NumberStyles.HexNumber,
                null,
                out ErrorInfo)) {
                ErrorInfo = 0;
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// システム復旧コマンド送信
        /// </summary>
        /// <returns></returns>
        public int SendRFCommand() {
            // RF, NF and NS follow one pattern: a 7-byte reply whose field index 1 must be neither
            // empty nor NG, with -1 for any failure and 0 for success.
            string strCommand = commandInfo.GetRFCommand();

            if (string.IsNullOrEmpty(strCommand)) {
                return -1;
            }

            if (SendCommand(strCommand, 7) <= 0) {
                return -1;
            }

            var rcvDatas = System.Text.Encoding.UTF8.GetString(ResponseBuffer).Split('\r')[0].Split(',');
            var rcvResult = rcvDatas[1];

            if (rcvResult == string.Empty || rcvResult == "NG") {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// ファクトリモードコマンド送信
        /// </summary>
        /// <returns></returns>
        public int SendNFCommand() {
            try {
                // This command gets a 5000 timeout, which the finally block sets back to 1000 even
                // when a check returns early.
                commInfo.TimeoutValue = 5000;
                string strCommand = commandInfo.GetNFCommand();

                if (string.IsNullOrEmpty(strCommand)) {
                    return -1;
                }

                if (SendCommand(strCommand, 7) <= 0) {
                    return -1;
                }

                var rcvDatas = System.Text.Encoding.UTF8.GetString(ResponseBuffer).Split('\r')[0].Split(',');
                var rcvResult = rcvDatas[1];

                if (rcvResult == string.Empty || rcvResult == "NG") {
                    return -1;
                }
            }
            finally {
                commInfo.TimeoutValue = 1000;
            }
            return 0;
        }

        /// <summary>
        /// NWUソフトウェアリセットコマンド送信
        /// </summary>
        /// <returns></returns>
        public int SendNSCommand() {
            // Same 7-byte reply and field index 1 check as SendRFCommand.
            string strCommand = commandInfo.GetNSCommand();

            if (string.IsNullOrEmpty(strCommand)) {
                return -1;
            }

            if (SendCommand(strCommand, 7) <= 0) {
                return -1;
            }

            var rcvDatas = System.Text.Encoding.UTF8.GetString(ResponseBuffer).Split('\r')[0].Split(',');
            var rcvResult = rcvDatas[1];

            if (rcvResult == string.Empty || rcvResult == "NG") {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// AD操作結果を取得
        /// </summary>
        /// <returns></returns>
        private int GetADOperationResult() {
            int err;
            try {
                // Field index 2 is parsed as hex first; a value from 240 to 254 (F0 to FE) is
                // returned directly as the result code.
                string res = System.Text.Encoding.UTF8.GetString(ResponseBuffer).Split('\r')[0];
                if (!int.TryParse(res.Split(",")[2],
                    System.Globalization.NumberStyles.HexNumber,
                    null,
                    out err)) {
                    return -1;
                }

                if (240 <= err && err < 255) return err;

                // Otherwise the code comes from the first two hex characters of field index 3, so
                // a field starting with 0A returns 10. An exception from a missing field or a
                // short substring is caught and turned into -1.
                if (!int.TryParse(res.Split(',')[3].Substring(0, 2),
                    System.Globalization.NumberStyles.HexNumber,
                    null,
                    out err)) {
                    return -1;
                }
            }
            catch (Exception) {
                return -1;
            }
            return err;
        }

        /// <summary>
        /// AD返答文字列を取得
        /// </summary>
        /// <returns></returns>
        private string GetADResponseStr() {
            string str;
            try {
                // Skips the first four characters of field index 3, then turns the next eight hex
                // characters into four bytes and decodes them as UTF-8; for example 41424344 gives
                // ABCD. Any parse error or short field gives an empty string, which GetADString
                // treats as failure.
                string res = System.Text.Encoding.UTF8.GetString(ResponseBuffer).Split('\r')[0].Split(',')[3].Substring(4);
                var byteChars = new System.Collections.Generic.List<byte>();
                for (int i = 0; i < 4; ++i) {
                    byteChars.Add(Convert.ToByte(res.Substring(i * 2, 2), 16));
                }
                var bytes = byteChars.ToArray();
                str = System.Text.Encoding.UTF8.GetString(bytes);
            }
            catch (Exception) {
                str = string.Empty;
            }
            return str;
        }

        /// <summary>
        /// MFコマンド送信
        /// </summary>
        /// <param name="mfCommand"></param>
        /// <returns></returns>
        private int SendMFCommand(string mfCommand) {
            // Only sends; RecvMFResponse reads the reply separately, which is what lets
            // GetFlowData split sending from receiving.
            byte[] buffer = System.Text.Encoding.UTF8.GetBytes(mfCommand);

            if (commInfo.Send(buffer) == -1) {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// MFコマンド受信
        /// </summary>
        /// <param name="recvSize"></param>
        /// <returns></returns>
        private int RecvMFResponse(int recvSize) {

            // header holds the two marker bytes followed by the body, so a whole frame can be
            // copied into ResponseBuffer in one step; body receives the bytes after the marker.
            byte[] header = new byte[1024];
            byte[] body = new byte[1024];

            header[0] = 0;
            header[1] = 0;

            // remain counts the bytes still expected and buffIndex is where the next frame goes in
            // ResponseBuffer; buffIndex is returned as the total number of bytes stored.
            int remain = recvSize;
            int buffIndex = 0;

            byte[] temp1 = new byte[1];
            byte[] temp2 = new byte[1];

            // Bytes are read one at a time until the two-byte marker M then F (MF_HEADER) is
            // found; only then is a frame body read.
            while (remain > 0) {
                int recvResult;

                //ヘッダの判定
                recvResult = commInfo.Receive(temp1, 1, 1);
                // A failed or empty single-byte read ends the search and returns Receive's result
                // unchanged.
                if (recvResult <= 0) {
                    logger.Warn("resSize <= 0");
                    return recvResult;
                }

                //1つ前がMだった場合
                if (header[0] == MF_HEADER[0]) {
                    //今送られたのがFじゃなかった場合
                    if (temp1[0] != MF_HEADER[1]) {
                        // header[0] holding M means the previous byte was an M; only an F
                        // completes the marker, and any other byte restarts the search.
                        header[0] = 0;
                        header[1] = 0;
                        continue;
                    }
                    else {
                        header[1] = temp1[0];
                        //MFだった場合はここまででヘッダが2byte受信できている
                    }

                }
                else {
                    //アスキーデータ"MF"にはならない
                    if (temp1[0] != MF_HEADER[0]) {
                        // A byte other than M cannot start a marker, so it is dropped.
                        header[0] = 0;
                        header[1] = 0;
                        continue;
                    }

                    //2byte目はMFかどうかまだ不明
                    recvResult = commInfo.Receive(temp2, 1, 1);
                    // After an M, a second byte is read straight away to test for F.
                    if (recvResult <= 0) {
                        logger.Warn("resSize <= 0");
                        return recvResult;
                    }

                    //MFだった
                    if (temp2[0] == MF_HEADER[1]) {
                        header[0] = temp1[0];
                        header[1] = temp2[0];
                        //MFの時はここまででヘッダが2byte受信できている
                    }
                    else {
                        // An M following an M is kept as a possible marker start, so the next pass
                        // takes the previous-was-M branch and needs only the F.
                        if (temp2[0] == MF_HEADER[0]) {
                            header[0] = temp2[0];
                            header[1] = 0;
                            continue;
                        }

                        header[0] = 0;
                        header[1] = 0;
                        continue;
                    }
                }

                int recvHeaderSize;
                int recvBodySize;

                //データ分割受信コマンドは、1回の受信で3個、2個、1個分のデータがかえってくる
                if (remain >= BODYSIZE_DATA3) {
                    // The frame size is the largest of 907, 607 or 307 that fits in remain,
                    // falling back to 307 even when fewer bytes remain; for example, remain 907
                    // takes one 907 frame and leaves 0.
                    recvHeaderSize = BODYSIZE_DATA3;
                }
                else if (remain >= BODYSIZE_DATA2) {
                    recvHeaderSize = BODYSIZE_DATA2;
                }
                else {
                    recvHeaderSize = BODYSIZE_DATA1;
                }

                // The two marker bytes are already consumed, so 905, 605 or 305 body bytes are
                // read.
                recvBodySize = recvHeaderSize - MF_HEADER.Length;

                recvResult = commInfo.Receive(body, recvBodySize, 1);
                if (recvResult <= 0) {
                    logger.Warn("resSize <= 0");
                    return recvResult;
                }

                // A short body read returns 0, so a partial frame is never copied into
                // ResponseBuffer.
                if (recvResult < recvBodySize) {
                    logger.Warn("resSize < recvBodySize.");
                    return 0;
                }

                // The body goes after the marker in header, and the full frame, marker included,
                // is appended to ResponseBuffer at buffIndex.
                Buffer.BlockCopy(body, 0, header, 2, recvBodySize);
                Buffer.BlockCopy(header, 0, ResponseBuffer, buffIndex, recvHeaderSize);

                // Once remain reaches zero or less the loop ends, and buffIndex holds the total
                // frame bytes stored.
                remain -= recvHeaderSize;
                buffIndex += recvHeaderSize;
            }

            return buffIndex;
        }

        /// <summary>
        /// AD返答文字列を整形して結合して返す
        /// </summary>
        /// <param name="ch"></param>
        /// <param name="startData"></param>
        /// <param name="endData"></param>
        /// <param name="commandID"></param>
        /// <returns></returns>
        private string GetADString(int ch, int startData, int endData, int commandID) {
            string str = string.Empty;

            // Sends one AD request per data index from startData up to endData (exclusive) and
            // appends each four-character reply. An empty command, a failed exchange or an
            // undecodable reply discards everything gathered and returns an empty string.
            for (int data = startData; data < endData; data++) {
                var strCommand = commandInfo.GetADCommand(ch, commandID, data);

                if (string.IsNullOrEmpty(strCommand)) {
                    return string.Empty;
                }

                if (SendCommand(strCommand, 23) <= 0) {
                    return string.Empty;
                }

                var res = GetADResponseStr();
                if (string.IsNullOrEmpty(res)) {
                    return string.Empty;
                }

                str += res;
            }

            return str;

        }
    }
}
