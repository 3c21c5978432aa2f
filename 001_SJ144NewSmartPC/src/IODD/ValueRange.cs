using System;
using System.Xml.Serialization;

namespace IODD
{
    /// <summary>
    /// 设备变量属性范围
    /// </summary>
    [XmlType("ValueRange", Namespace = "IODD")]
    public class ValueRange
    {
        /// <summary>
        /// 提示
        /// </summary>
        public String Name { get; set; }

        /// <summary>
        /// 下限
        /// </summary>
        public String lowerValue { get; set; }

        /// <summary>
        /// 上限
        /// </summary>
        public String upperValue { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ValueRange()
        {
            // Empty bounds mean no bound is set; the ConvertedRange getters return an empty string
            // for them.
            Name = String.Empty;
            lowerValue = String.Empty;
            upperValue = String.Empty;
        }
    }
}
