using System.Xml.Serialization;

namespace IOL
{
    /// <summary>
    /// 単値情報のクラス
    /// </summary>
    [XmlType("SingleValue", Namespace = "IOL")]

    public class SingleValue
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 値
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SingleValue()
        {
            // Empty strings, not null, so XML round trips and comparisons never see null.
            Name = string.Empty;
            Value = string.Empty;
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="name">名称</param>
        /// <param name="value">値</param>
        public SingleValue(string name, string value)
        {
            Name = name;
            Value = value;
        }
    }
}
