using System.Xml.Serialization;

namespace IODD
{
    /// <summary>
    /// This is one named entry of a value list. Value is kept as text and parsed per Datatype by
    /// DeviceParameterInfo.DefaultValue.
    /// </summary>
    [XmlType("SingleValue", Namespace = "IODD")]
    public class SingleValue
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 参数值
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// 构造
        /// </summary>
        public SingleValue() { }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="name">名称</param>
        /// <param name="value">参数值</param>
        public SingleValue(string name, string value)
        {
            this.Name = name;
            this.Value = value;
        }
    }
}
