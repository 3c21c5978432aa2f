using System.Xml.Serialization;

namespace IOL
{
    /// <summary>
    /// 値の範囲情報を保持したクラス
    /// </summary>
    [XmlType("ValueRange", Namespace = "IOL")]
    public class ValueRange
    {
        /// <summary> LowValueString:XMLに保存する文字列</summary> 
        private string _lower;
        /// <summary> UpperValueString:XMLに保存する文字列</summary> 
        private string _upper;
        /// <summary> LowValue:数値化したValue</summary> 
        private decimal _lower_num;
        /// <summary> UpperValue:数値化したValue</summary> 
        private decimal _upper_num;

        /// <summary>
        /// lower側の範囲値
        /// </summary>
        public string lowerValue
        {
            get { return _lower; }
            set
            {
                // The string and numeric forms are updated together so that checkRange always
                // matches the text saved to XML.
                _lower = value;
                _lower_num = (strToDecimal(value));
            }
        }
        /// <summary>
        /// upper側の範囲値
        /// </summary>
        public string upperValue
        {
            get { return _upper; }
            set
            {
                _upper = value;
                _upper_num = (strToDecimal(value));
            }
        }

        /// <summary>
        /// lower側の範囲値(実数)
        /// </summary>
        [XmlIgnore]
        public decimal lowerValue_num
        {
            get { return _lower_num; }
        }
        /// <summary>
        /// upper側の範囲値(実数)
        /// </summary>
        [XmlIgnore]
        public decimal upperValue_num
        {
            get { return _upper_num; }
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ValueRange()
        {
            _lower = string.Empty;
            _upper = string.Empty;
            _lower_num = 0;
            _upper_num = 0;
        }
        /// <summary>
        /// コンストラクタ 値範囲(下限と上限を指定する)
        /// </summary>
        /// <param name="lowerValue">低値</param>
        /// <param name="upperValue">高値</param>
        public ValueRange(string lowerValue, string upperValue)
        {
            _lower = lowerValue;
            _upper = upperValue;
            _lower_num = strToDecimal(lowerValue);
            _upper_num = strToDecimal(upperValue);
        }
        /// <summary>
        /// 文字列を実数に変換
        /// </summary>
        private decimal strToDecimal(string value)
        {
            decimal rtValue = 0;
            // The prefix check is case-sensitive, and hex bounds are read as unsigned 64-bit values,
            // so "0xFFFFFFFF" stays positive. Text that fails to parse becomes 0.
            if (value.StartsWith("0x"))
            {
                try
                {
                    rtValue = System.Convert.ToUInt64(value, 16);
                }
                catch
                {
                    rtValue = 0;
                }
            }
            else if (!decimal.TryParse(value, out rtValue))
            {
                rtValue = 0;
            }
            return rtValue;
        }
    }
}
