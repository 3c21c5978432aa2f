/*
 * Holds one master-device parameter: its raw default, project and actual values, plus the Format,
 * Datatype, allowed range and select options that decide how those values are read and shown.
 * SetProjectValue turns user text into a raw value. It parses by Format, undoes display scaling
 * through tryInvert, checks the result against the numeric bounds of ValueRange with checkRange,
 * and stores it boxed per Datatype through updateProjectValue. The Converted* properties go the
 * other way, sending values and range text through convertValue or convertRange to numberConvert,
 * covertToIPAddress or convertVersion. Conversion errors in convertValue and convertRange come
 * back as an empty string. IP text is packed into a uint with the first octet in the top byte.
 */
using System.Xml.Serialization;
using System.Text.RegularExpressions;
using System.Numerics;

namespace IOL
{
    /// <summary>
    /// この機器のパラメータ情報のクラス
    /// </summary>
    public class MasterParameterInfo
    {
        /// <summary> Format：Select </summary>
        public const string FORMAT_SELECT = "Select";
        /// <summary> Format：String</summary>
        public const string FORMAT_STRING = "String";
        /// <summary> Format：Number </summary>
        public const string FORMAT_NUMBER = "Number";
        /// <summary> Format：Hex </summary>
        public const string FORMAT_HEX6 = "Hex";
        /// <summary> Format：IPAddress </summary>
        public const string FORMAT_IPADDRESS = "IPAddress";
        /// <summary> Format：TimeDiff </summary>
        public const string FORMAT_TIMEDIFF = "TimeDiff";
        /// <summary> Format：Version </summary>
        public const string FORMAT_VERSION = "Version";
        /// <summary> Format：X0.1 </summary>
        public const string FORMAT_X0_1 = "x0.1";
        /// <summary> Format：X0.01 </summary>
        public const string FORMAT_X0_01 = "x0.01";
        /// <summary> Format：div_8 </summary>
        public const string FORMAT_DIV_8 = "div_8";
        /// <summary> Format：div_64 </summary>
        public const string FORMAT_DIV_64 = "div_64";
        /// <summary> Format：Uptime,ProcessingTime </summary>
        public const string FORMAT_YMDHMSF = "HH:mm:ss.ffff_yy/MM/dd";
        /// <summary> Format：VersionLatestConnectTime </summary>
        public const string FORMAT_YMDHMS = "HH:mm:ss_yy/MM/dd";
        /// <summary> データ型：int </summary>
        public const string DATATYPE_INT = "int";
        /// <summary> データ型：uint </summary>
        public const string DATATYPE_UINT = "uint";
        /// <summary> データ型：bool </summary>
        public const string DATATYPE_BOOL = "bool";
        /// <summary> データ型：double </summary>
        public const string DATATYPE_DOUBLE = "double";
        /// <summary> データ型：string </summary>
        public const string DATATYPE_STRING = "string";

        //プロトコルタイプ
        /// <summary> UR通信 </summary>
        public const byte PROTOCOLTYPE_UR = 1;
        /// <summary> SLMP通信 </summary>
        public const byte PROTOCOLTYPE_SLMP = 2;
        /// <summary> ALL </summary>
        public const byte PROTOCOLTYPE_ALL = 3;       // URとSLMPの両方を実行

        /// <summary>
        /// Id
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// Name
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Index
        /// </summary>
        public int Index { get; set; }
        /// <summary>
        /// Subindex
        /// </summary>
        public int Subindex { get; set; }
        /// <summary>
        /// Datatype
        /// </summary>
        public string Datatype { get; set; }
        /// <summary>
        /// AccessRights
        /// </summary>
        public string AccessRights { get; set; }
        /// <summary>
        /// ByteLength
        /// </summary>
        public int ByteLength { get; set; }
        /// <summary>
        /// デフォルト値
        /// </summary>
        public object? DefaultValue { get; set; }
        /// <summary>
        /// ProjectValue
        /// </summary>
        public object? ProjectValue { get; set; }
        /// <summary>
        /// ActualValue
        /// </summary>
        public object? ActualValue { get; set; }
        /// <summary>
        /// SingleValueList
        /// </summary>
        public List<SingleValue> SingleValueList { get; set; }
        /// <summary>
        /// ValueRange
        /// </summary>
        public ValueRange ValueRange { get; set; }
        /// <summary>
        /// Description
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// Format
        /// </summary>
        public string Format { get; set; }
        /// <summary>
        /// EtherNet_IP
        /// </summary>
        public bool EtherNet_IP { get; set; }
        /// <summary>
        /// EtherCAT
        /// </summary>
        public bool EtherCAT { get; set; }
        /// <summary>
        /// PROFINET
        /// </summary>
        public bool PROFINET { get; set; }
        /// <summary>
        /// Ethernet_Modbus_TCP
        /// </summary>
        public bool Ethernet_Modbus_TCP { get; set; }
        /// <summary>
        /// CCLink_IE_Field_Basic
        /// </summary>
        public bool CCLink_IE_Field_Basic { get; set; }
        /// <summary>
        /// CCLink_IE_Field
        /// </summary>
        public bool CCLink_IE_Field { get; set; }
        /// <summary>
        /// CCLink_IE_TSN
        /// </summary>
        public bool CCLink_IE_TSN { get; set; }

        /// <summary>
        /// Unit
        /// </summary>
        public string Unit { get; set; }      	// n-10-3 

        /// <summary>
        /// Format が SELECT か判定
        /// </summary>
        [XmlIgnore]
        public bool IsSelectItem
        {
            get
            {
                // Exact, case-sensitive comparison, so "select" or an empty Format is not treated
                // as a select item.
                return FORMAT_SELECT == Format;
            }
        }
        /// <summary>
        /// 変換したProjectValue 取得
        /// </summary>
        [XmlIgnore]
        public string ConvertedProjectValue
        {
            get
            {
                // Recomputed on every read from the current Format and Datatype; nothing is
                // cached.
                return convertValue(ProjectValue);
            }
        }
        /// <summary>
        /// 変換したActualValue
        /// </summary>
        [XmlIgnore]
        public string ConvertedActualValue
        {
            get
            {
                return convertValue(ActualValue);
            }
        }
        /// <summary>
        /// 変換したDefaultValue
        /// </summary>
        [XmlIgnore]
        public string ConvertedDefaultValue
        {
            get
            {
                return convertValue(DefaultValue);
            }
        }
        /// <summary>
        /// valueRange変換したupperValue
        /// </summary>
        [XmlIgnore]
        public string ConvertedRangeUpper
        {
            get
            {
                // ValueRange is dereferenced directly, so a null ValueRange throws here rather
                // than returning an empty string.
                return convertRange(ValueRange.upperValue);
            }
        }
        /// <summary>
        /// valueRange変換したlowerValue
        /// </summary>
        [XmlIgnore]
        public string ConvertedRangeLower
        {
            get
            {
                return convertRange(ValueRange.lowerValue);
            }
        }

        /// <summary> IPアドレス変換用定義</summary>
        private readonly int SEG_SIZE = 4;
        /// <summary> IPアドレス変換用範囲最小値</summary>
        private static int SEGVALUE_MIN = 0;
        /// <summary> IPアドレス変換用範囲最大値</summary>
        private static int SEGVALUE_MAX = 255;
        /// <summary>
        /// IPアドレス用正規表現
        /// </summary>
        private static Regex? _regEx_IPAddress = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MasterParameterInfo()
        {
            Id = string.Empty;
            Name = string.Empty;
            Index = 0;
            Subindex = 0;
            Datatype = string.Empty;
            AccessRights = string.Empty;
            ByteLength = 0;
            // The three values start as boxed int 0 whatever the Datatype; under Datatype "uint"
            // the unboxing casts in toDecimal and toLong fail, are caught, and still yield 0.
            DefaultValue = 0;
            ProjectValue = 0;
            ActualValue = 0;
            SingleValueList = new List<SingleValue>();
            ValueRange = new ValueRange();
            Description = string.Empty;
            Format = string.Empty;
            // Every network flag starts as true.
            EtherNet_IP = true;
            EtherCAT = true;
            PROFINET = true;
            Ethernet_Modbus_TCP = true;
            CCLink_IE_Field_Basic = true;
            CCLink_IE_Field = true;
            CCLink_IE_TSN = true;
            Unit = string.Empty;        // n-10-3
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="other">コピー元MasterParameterInfo</param>
        public MasterParameterInfo(MasterParameterInfo other)   // n-8
        {
            Id = other.Id;
            Name = other.Name;
            Index = other.Index;
            Subindex = other.Subindex;
            Datatype = other.Datatype;
            AccessRights = other.AccessRights;
            ByteLength = other.ByteLength;
            DefaultValue = other.DefaultValue;
            ProjectValue = other.ProjectValue;
            ActualValue = other.ActualValue;
            // The list and its SingleValue entries are rebuilt, so editing an entry in the copy
            // leaves the source's entries unchanged.
            SingleValueList = new List<SingleValue>();      // n-8-3
            foreach (SingleValue value in other.SingleValueList)
            {
                var temp = new SingleValue();
                temp.Name = value.Name;
                temp.Value = value.Value;
                SingleValueList.Add(temp);
            }
            // ValueRange is a class and is assigned by reference, so the copy and the source share
            // one range object and a bound set on either shows in both.
            ValueRange = other.ValueRange;
            Description = other.Description;
            Format = other.Format;
            EtherNet_IP = other.EtherNet_IP;
            EtherCAT = other.EtherCAT;
            PROFINET = other.PROFINET;
            Ethernet_Modbus_TCP = other.Ethernet_Modbus_TCP;
            CCLink_IE_Field_Basic = other.CCLink_IE_Field_Basic;
            CCLink_IE_Field = other.CCLink_IE_Field;
            CCLink_IE_TSN = other.CCLink_IE_TSN;
            Unit = other.Unit;          // n-10-3
        }

        /// <summary>
        /// 設定値から解析してプロジェクト値を設定する
        /// </summary>
        /// <param name="str">設定値</param>
        /// <returns>true: 成功,false:失敗(不正な値)</returns>
        public bool SetProjectValue(string str)
        {
            bool rtValue = false;
            decimal valueNum = 0;
            uint value;
            DateTime dtValue;
            // Format picks the parse path; an unknown Format falls to default, returns false and
            // leaves ProjectValue unchanged, as does every failed parse or range check.
            switch (Format)
            {
                case FORMAT_IPADDRESS:
                    {
                        value = 0;
                        rtValue = convertIPAdderessStrToUint(str, out value);
                        if (rtValue)
                        {
                            ProjectValue = value;
                        }
                    }
                    break;
                case FORMAT_STRING:
                    // Accepted only when Datatype is "string"; otherwise the method returns false.
                    if (DATATYPE_STRING == Datatype)
                    {
                        //文字列そのまま設定
                        ProjectValue = str;
                        rtValue = true;
                    }
                    break;
                case FORMAT_VERSION:
                    if (decimal.TryParse(str, out valueNum) && (DATATYPE_UINT == Datatype))
                    {
                        // Version text is scaled by 10^8 before the range check, e.g. "1.02"
                        // becomes 102000000, which convertVersion prints back as "1.02000000".
                        valueNum = valueNum * 100000000;
                        if (checkRange(valueNum))
                        {
                            // The decimal-to-uint cast drops any fraction left after scaling.
                            ProjectValue = (uint)valueNum;
                            rtValue = true;
                        }
                    }
                    break;
                case FORMAT_SELECT:
                    // Select input gets no range check; it only has to equal one of the
                    // SingleValueList values.
                    if (decimal.TryParse(str, out valueNum))
                    {
                        foreach (var value2 in SingleValueList)
                        {
                            // Value is a string, so the string overload of toDecimal is chosen; an
                            // entry whose text does not parse compares as 0.
                            if (toDecimal(value2.Value) == valueNum)
                            {   
                                // The first matching entry ends the search, so duplicate values
                                // change nothing.
                                rtValue = updateProjectValue(valueNum);
                                break;
                            }
                        }
                    }
                    break;
                case FORMAT_NUMBER:
                    if (decimal.TryParse(str, out valueNum) && checkRange(valueNum))
                    {
                        rtValue = updateProjectValue(valueNum);
                    }
                    break;
                case FORMAT_HEX6:
                    try
                    {
                        // Convert.ToInt64 with base 16 throws on bad hex or overflow; the empty
                        // catch leaves rtValue false. The result is stored as uint whatever the
                        // Datatype.
                        valueNum = System.Convert.ToInt64(str, 16);
                        if (checkRange(valueNum))
                        {
                            ProjectValue = (uint)valueNum;
                            rtValue = true;
                        }
                    }
                    catch
                    {

                    }
                    break;
                case FORMAT_X0_01:
                case FORMAT_X0_1:
                case FORMAT_DIV_8:
                case FORMAT_DIV_64:
                case FORMAT_TIMEDIFF:
                    //適切な演算を行い登録
                    if (tryInvert(str, out valueNum) && checkRange(valueNum))
                    {
                        rtValue = updateProjectValue(valueNum);
                    }
                    break;
                case FORMAT_YMDHMS:
                    if (DateTime.TryParse(str, out dtValue))
                    {
                        if (DATATYPE_STRING == Datatype)
                        {
                            // Any text DateTime.TryParse accepts is allowed; it is stored as a
                            // string in "HH:mm:ss yy/MM/dd" form, and only when Datatype is
                            // "string".
                            ProjectValue = dtValue.ToString("HH:mm:ss yy/MM/dd");
                            rtValue = true;
                        }
                    }
                    break;
                default:
                    //Not Support
                    break;
            }
            return rtValue;
        }

        /// <summary>
        /// IPアドレス用一時変数のデフォルト設定
        /// </summary>
        /// <param name="str">設定値</param>
        /// <returns>true:成功,false:失敗</returns>  
        public bool SetDefaultValueIPAddress(string str)
        {
            bool rtValue = false;
            // Only the IPAddress format is handled; any other Format returns false and leaves
            // DefaultValue unchanged.
            switch (Format)
            {
                case FORMAT_IPADDRESS:
                    {
                        uint defaultValue = 0;
                        rtValue = convertIPAdderessStrToUint(str, out defaultValue);
                        if (rtValue == true)
                        {
                            DefaultValue = defaultValue;
                        }
                    }
                    break;
                default:
                    break;
            }
            return rtValue;
        }

        /// <summary>
        /// IPアドレスから実通信用の数値に変換する
        /// </summary>
        private bool convertIPAdderessStrToUint(string ipAddress, out uint newValue)
        {
            bool bRtValue = false;
            uint[] seg = new uint[SEG_SIZE];
            bool isErr = false;

            if (IsIPAddress(ipAddress))
            {
                string[] segStr = ipAddress.Split('.');
                if (segStr.Length == SEG_SIZE)
                {
                    for (int i = 0; i < SEG_SIZE; i++)
                    {
                        if (!isValidIPValue(segStr[i]))
                        {
                            isErr = true;
                            break;
                        }

                        // By this point the segment has already passed the 0–255 check in
                        // isValidIPValue.
                        seg[i] = uint.Parse(segStr[i]);
                    }
                }
                else
                {
                    isErr = true;
                }
            }
            else
            {
                isErr = true;
            }
            // newValue is 0 whenever validation failed, so the out value is always assigned.
            newValue = 0;
            if (!isErr)
            {
                newValue = (uint)(seg[0] << 24);
                newValue = (uint)(newValue | seg[1] << 16);
                newValue = (uint)(newValue | seg[2] << 8);
                newValue = (uint)(newValue | seg[3]);
                bRtValue = true;
            }
            return bRtValue;
        }

        /// <summary>
        /// オブジェクトを文字列に変換する
        /// </summary>
        private string convertValue(object? obj)
        {
            // A null object gives an empty string, and so does any exception thrown during
            // conversion (caught below).
            string rtValue = string.Empty;
            if (obj == null)
            {
                return string.Empty;
            }
            try
            {
                switch (Format)
                {
                    case FORMAT_NUMBER:
                    case FORMAT_SELECT:
                        // Number and Select print the raw value without any scaling.
                        rtValue = obj.ToString() ?? string.Empty;
                        break;
                    case FORMAT_STRING:
                    case FORMAT_YMDHMS:
                    case FORMAT_YMDHMSF:
                        // The cast needs a stored string; a boxed number, such as the
                        // constructor's default 0, throws and is caught, giving an empty string.
                        rtValue = (string)obj;
                        break;      // n-8-5 値をそのまま出力
                    case FORMAT_IPADDRESS:
                        rtValue = covertToIPAddress(obj);
                        break;
                    case FORMAT_VERSION:     //n-2-3 
                        rtValue = convertVersion(obj);
                        break;
                    case FORMAT_DIV_64:
                    case FORMAT_HEX6:
                    case FORMAT_DIV_8:
                    case FORMAT_X0_01:
                    case FORMAT_X0_1:
                    case FORMAT_TIMEDIFF:
                        //適切な演算を行い登録
                        rtValue = numberConvert(toDecimal(obj));
                        break;
                    default:
                        if (DATATYPE_STRING == Datatype)
                        {
                            rtValue = (string)obj;
                        }
                        else
                        {
                            rtValue = obj.ToString() ?? string.Empty;
                        }
                        break;
                }
            }
            catch
            {
                //例外が発生しても空で返す
                rtValue = string.Empty;
            }

            return rtValue;
        }
        /// <summary>
        /// Value範囲用変換メソッド
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private string convertRange(string value)
        {
            // Range bounds are the raw XML strings; they go through the same Format rules as
            // values so they display in the same units.
            string rtValue = string.Empty;
            try
            {
                switch (Format)
                {
                    case FORMAT_DIV_8:
                    case FORMAT_X0_01:
                    case FORMAT_DIV_64:
                    case FORMAT_X0_1:
                    case FORMAT_TIMEDIFF:
                        rtValue = numberConvert(toDecimal(value));
                        break;
                    case FORMAT_HEX6:
                        // toLong reads a "0x"-prefixed bound as hex, whereas toDecimal would turn
                        // that text into 0.
                        rtValue = numberConvert(toLong(value));
                        break;
                    case FORMAT_VERSION:     //n-2-3 
                        rtValue = convertVersion(value);
                        break;
                    case FORMAT_IPADDRESS:
                        rtValue = covertToIPAddress(value);
                        break;
                    default:
                        // Every other format returns the bound text unchanged.
                        rtValue = value;
                        break;
                }
            }
            catch
            {
                //例外が発生しても空で返す
                rtValue = string.Empty;
            };
            return rtValue;
        }

        /// <summary>
        /// Valueを少数などを考慮して出力形式に変換する
        /// </summary>
        /// <param name="value">対象の値</param>
        /// <returns>変換後の文字列</returns>
        private string numberConvert(decimal value)
        {
            string rtValue = string.Empty;
            switch (Format)
            {
                case FORMAT_HEX6:
                    //符号を捨てて変換
                    uint convVal = (uint)value;
                    // "X6" pads to at least six hex digits, e.g. 4096 gives "001000"; larger
                    // values print more digits.
                    rtValue = convVal.ToString("X6");
                    break;
                case FORMAT_X0_1:
                    // Display scaling is the inverse of tryInvert: x0.1 raw 125 gives "12.5",
                    // div_8 raw 20 gives "2.5", and div_64 raw 100 gives 1.5625, shown as "1.56".
                    value = value / 10;
                    rtValue = value.ToString("F1");
                    break;
                case FORMAT_X0_01:
                    value = value / 100;
                    rtValue = value.ToString("F2");
                    break;
                case FORMAT_DIV_8:
                    value = value / 8;
                    rtValue = value.ToString("F1");
                    break;
                case FORMAT_DIV_64:
                    value = value / 64;
                    rtValue = value.ToString("F2");
                    break;
                case FORMAT_TIMEDIFF:
                    // TimeDiff raw values carry an offset of 24: raw 33 shows as "9" and raw 0
                    // shows as "-24".
                    value = value - 24;
                    rtValue = value.ToString();
                    break;
                default:
                    //一切の変換がない場合、ToString()の結果を出力
                    rtValue = value.ToString();
                    break;
            }
            return rtValue;
        }

        /// <summary>
        /// Valueの入力された値から実際に通信される値を計算する
        /// </summary>
        /// <param name="str">入力値</param>
        /// <param name="result">出力結果</param>
        /// <returns></returns>
        private bool tryInvert(string str, out decimal result)
        {
            bool rtValue = false;
            decimal value = 0;
            // Unparsable text gives false with result 0; a format with no scaling case passes the
            // parsed number through unchanged.
            if (decimal.TryParse(str, out value))
            {
                switch (Format)
                {
                    case FORMAT_X0_1:
                        // The fraction is kept here, e.g. x0.1 input "12.34" gives 123.4, which
                        // updateProjectValue later cuts to 123 for int or uint.
                        value = value * 10;
                        break;
                    case FORMAT_X0_01:
                        value = value * 100;
                        break;
                    case FORMAT_DIV_8:
                        value = value * 8;
                        break;
                    case FORMAT_DIV_64:
                        value = value * 64;
                        break;
                    case FORMAT_TIMEDIFF:
                        value = value + 24;
                        break;
                    default:
                        //一切の変換がない場合、出力をstrのまま。
                        break;
                }
                result = value;
                rtValue = true;
            }
            else
            {
                result = 0;
            }
            return rtValue;
        }
        /// <summary>
        /// IPアドレッスに変換する
        /// </summary>
        /// <param name="obj">対象の値</param>
        /// <returns>変換結果文字列</returns>
        private string covertToIPAddress(object obj)
        {
            string strValue = string.Empty;
            try
            {
                long value = toLong(obj);
                string strHex = value.ToString("X8");

                strValue = System.Convert.ToInt16(strHex.Substring(0, 2), 16).ToString() + ".";
                strValue = strValue + System.Convert.ToInt16(strHex.Substring(2, 2), 16).ToString() + ".";
                strValue = strValue + System.Convert.ToInt16(strHex.Substring(4, 2), 16).ToString() + ".";
                strValue += System.Convert.ToInt16(strHex.Substring(6, 2), 16).ToString();
            }
            catch
            {
            }
            return strValue;
        }
        /// <summary>
        /// Version型変換
        /// </summary>
        /// <param name="obj">対象の値</param>
        /// <returns>変換結果文字列</returns>
        private string convertVersion(object obj)
        {
            // Left-pads to nine digits and puts the dot after the first one, e.g. 102000000 gives
            // "1.02000000" and 5 gives "0.00000005". Longer numbers keep only their last nine
            // digits, and a toLong failure shows as "0.00000000".
            long version = toLong(obj);
            string strversion = "000000000" + version.ToString();
            strversion = strversion.Substring(strversion.Length - 9);
            return strversion.Substring(0, 1) + "." + strversion.Substring(1);
        }
        /// <summary>
        /// IPアドレス　オブジェクトかどうかを確認
        /// </summary>
        /// <param name="target">対象の値</param>
        /// <returns>変換結果文字列</returns>
        public static bool IsIPAddress(string target)
        {
            // The regex is built on first use and cached in a static field shared by every
            // instance.
            if (null == _regEx_IPAddress)
            {
                _regEx_IPAddress = new Regex("[0-9]+\\.[0-9]+\\.[0-9]+\\.[0-9]+");
            }
            bool rtValue = _regEx_IPAddress.IsMatch(target);
            return rtValue;
        }
        /// <summary>
        /// Value　IP値を確認
        /// </summary>
        /// <param name="value">対象の値</param>
        /// <returns>変換結果文字列</returns>
        private static bool isValidIPValue(string value)
        {
            bool bRtValue = false;
            int iValue;
            // Only text that parses as an int in 0–255 inclusive passes; "256", "" and "x" all
            // fail.
            if (int.TryParse(value, out iValue))
            {
                if ((SEGVALUE_MIN <= iValue) && (iValue <= SEGVALUE_MAX))
                {
                    bRtValue = true;
                }
            }
            return bRtValue;
        }

        /// <summary>
        /// 扱う型に合わせてlong型に変換
        /// </summary>
        private long toLong(object obj)
        {
            long rtValue = 0;
            try
            {
                // Type name "String" lowercased matches "string", so this branch handles stored
                // text. Text starting with "0x" or "0X" and longer than two characters is read as
                // hex; other text is read as decimal, and fractional text such as "1.5" throws and
                // yields 0.
                if (obj.GetType().Name.ToLower().Equals(DATATYPE_STRING))
                {
                    //値が文字列打ちがどうか
                    string hexvalue = (string)obj;
                    if ((hexvalue.Length > 2) && (hexvalue.Substring(0, 2).ToLower().Equals("0x")))
                    {
                        //値が0x始まりかどうか
                        rtValue = System.Convert.ToInt64(hexvalue, 16);
                    }
                    else
                    {
                        rtValue = System.Convert.ToInt64(hexvalue);
                    }
                }
                else
                {
                    //値が数値だった場合long型に変換
                    switch (Datatype)
                    {
                        case DATATYPE_UINT:
                            // Unboxing needs the exact boxed type, so a boxed int under Datatype
                            // "uint" throws and the catch returns 0. Any Datatype other than int
                            // or uint also gives 0.
                            rtValue = (uint)obj;
                            break;
                        case DATATYPE_INT:
                            rtValue = (int)obj;
                            break;
                        default:
                            rtValue = 0;
                            break;
                    }
                }
            }
            catch
            {

            }
            return rtValue;
        }

        /// <summary>
        /// 扱い値に合わせてdecimal型に変換
        /// </summary>
        /// <param name="value">対象の値</param>
        /// <returns>値変換したdecimal</returns>
        private decimal toDecimal(string value)
        {
            decimal rtValue;
            // If the parse fails, rtValue stays 0, so "", "abc" and "0x10" all become 0.
            decimal.TryParse(value, out rtValue);
            return rtValue;
        }

        /// <summary>
        /// obj をコンバートして decimalに変換
        /// </summary>
        /// <param name="obj">対象の値</param>
        /// <returns>値変換したdecimal</returns>
        private decimal toDecimal(object? obj)
        {
            // Unboxes per Datatype; a mismatched boxed type, a double too large for decimal, or
            // any other Datatype (including string) gives 0.
            if (obj == null)
            {
                return decimal.Zero;
            }
            decimal rtValue = 0;
            try
            {
                switch (Datatype)
                {
                    case DATATYPE_INT:
                        rtValue = (int)obj;
                        break;
                    case DATATYPE_UINT:
                        rtValue = (uint)obj;
                        break;
                    case DATATYPE_DOUBLE:
                        rtValue = (decimal)(double)obj;
                        break;
                    default:
                        rtValue = 0;
                        break;
                }
            }
            catch{}
            return rtValue;
        }

        /// <summary>
        /// プロジェクト値の更新
        /// </summary>
        /// <param name="value">対象の値</param>
        /// <returns>true:成功,false:失敗</returns>
        private bool updateProjectValue(decimal value)
        {
            bool rtValue = false;
            try
            {
                // Stores the value boxed as exactly the Datatype type, which toDecimal and toLong
                // need to unbox it later. The int and uint casts drop fractions, and an
                // out-of-range value throws, is caught, and returns false.
                switch (Datatype)
                {
                    case DATATYPE_INT:
                        ProjectValue = (int)value;
                        rtValue = true;
                        break;
                    case DATATYPE_UINT:
                        ProjectValue = (uint)value;
                        rtValue = true;
                        break;
                    case DATATYPE_DOUBLE:
                        ProjectValue = (double)value;
                        rtValue = true;
                        break;
                    default:
                        // Datatypes such as "bool" or "string" are not handled and return false.
                        break;
                }
            }
            catch
            {
            }
            return rtValue;
        }

        /// <summary>
        /// 設定範囲チェック
        /// </summary>
        /// <param name="value">対象の値</param>
        /// <returns>true:範囲内,false:範囲外</returns>
        private bool checkRange(decimal value)
        {
            bool rtValue = false;
            // Both bounds are inclusive and compared in raw units; with the default ValueRange
            // (both bounds 0) only 0 passes.
            if ((ValueRange.lowerValue_num <= value) && (value <= ValueRange.upperValue_num))
            {
                rtValue = true;
            }
            return rtValue;
        }
    }
}
