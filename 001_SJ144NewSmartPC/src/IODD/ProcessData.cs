/*
 * Describes one process data item: its bit position, type, scaling and display format, plus its
 * current value. The Data setter keeps only values whose CLR type fits Type, so Type must be set
 * first. ConvertedValueString recomputes the display text from Data through DataFormatConverter on
 * every read. BoolName is used in code as a Dictionary and reaches XmlSerializer through
 * XmlBoolName as a SerializableDictionary, since XmlSerializer cannot write a Dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace IODD
{
    public class ProcessData
    {
        /// <summary>
        /// 过程数据的唯一标识符
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 用于存储和获取布尔名称的字典
        /// </summary>
        [XmlElement("BoolName")]
        public SerializableDictionary<bool, string> XmlBoolName
        {
            // Each read builds a new wrapper from BoolName, so changes made to the returned object
            // do not reach BoolName. Setting null leaves an empty dictionary.
            get { return new SerializableDictionary<bool, string>(BoolName); }
            set { BoolName = value?.ToDictionary() ?? new Dictionary<bool, string>(); }
        }

        /// <summary>
        /// 过程数据的子索引
        /// </summary>
        public int Subindex { get; set; }

        /// <summary>
        /// 过程数据的名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 过程数据的类型
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// 定义数据所占用的比特长度
        /// </summary>
        public int BitLength { get; set; }

        /// <summary>
        /// 定义数据在过程数据中的比特偏移量
        /// </summary>
        public int BitOffset { get; set; }

        /// <summary>
        /// 过程数据的单位
        /// </summary>
        public string Unit { get; set; }

        /// <summary>
        /// 过程数据的梯度
        /// </summary>
        public decimal Gradient { get; set; }

        /// <summary>
        /// 过程数据的偏移量
        /// </summary>
        public decimal Offset { get; set; }

        /// <summary>
        /// 过程数据的显示格式
        /// </summary>
        public string DisplayFormat { get; set; }

        /// <summary>
        /// 关联的进程数据ID（用于PDIn/PDOut）
        /// </summary>
        public string ProcessDataId { get; set; }

        /// <summary>
        /// 存储转换后的值，避免重复转换
        /// </summary>
        [XmlIgnore]
        private string _convertedValueString;

        /// <summary>
        /// 转换后的值
        /// </summary>
        [XmlIgnore]
        public string ConvertedValueString
        {
            get
            {
                // Every read recomputes the text from Data, replacing anything given to the
                // setter. Data 151 as IntegerT with Gradient 0.1 reads "15.1".
                _convertedValueString = DataFormatConverter.ToDisplayString(Data, Type, Gradient, Offset, DisplayFormat);
                return _convertedValueString;
            }
            set
            {
                _convertedValueString = value;
            }
        }

        /// <summary>
        /// 用于存储和获取布尔名称的字典
        /// </summary>
        [XmlIgnore]
        public Dictionary<bool, string> BoolName { get; set; } = new();

        /// <summary>
        /// 存储进程数据内容
        /// </summary>
        [XmlIgnore]
        private object _value;

        /// <summary>
        /// 进程数据内容
        /// </summary>
        /// <exception cref="InvalidOperationException"></exception>
        [XmlIgnore]
        public object Data
        {
            get
            {
                return _value;
            }
            set
            {
                // 确保这里的判断和类型一致，防止存入错误的数据类型
                if (Type == "IntegerT" && value is not string)
                {
                    _value = value;
                    return;
                }
                if (Type == "BooleanT" && value is bool)
                {
                    _value = value;
                    return;
                }
                if (Type == "UIntegerT" && value is not string)
                {
                    _value = value;
                    return;
                }
                // Float32T takes only a boxed float; a double such as 1.5 is rejected.
                if (Type == "Float32T" && value is float)
                {
                    _value = value;
                    return;
                }
                if (Type == "StringT" && value is string)
                {
                    _value = value;
                    return;
                }
                if (Type == "OctetStringT" && value is string)
                {
                    _value = value;
                    return;
                }
                if(Type == "TimeT" && value is string)
                {
                    _value = value;
                    return;
                }
                if(Type == "TimeSpanT" && value is string)
                {
                    _value = value;
                    return;
                }
                // 处理空值情况
                if (value is null)
                {
                    _value = null;
                    return;
                }
                throw new InvalidOperationException("Invalid value type for the current Type.");
            }
        }

        /// <summary>
        /// 构造函数，初始化成员变量
        /// </summary>
        public ProcessData()
        {
            _value = new object();

            Id = string.Empty;
            Subindex = 0;
            Name = string.Empty;
            Type = string.Empty;
            BitLength = 0;
            BitOffset = 0;
            Unit = string.Empty;
            Gradient = 1.0M;
            Offset = 0.0M;
            DisplayFormat = string.Empty;
            ProcessDataId = string.Empty;
            BoolName = new Dictionary<bool, string>();
            // Passes the setter's null branch while Type is still empty.
            Data = null;
            ConvertedValueString = string.Empty;
        }

        /// <summary>
        /// 过程数据的深度复制
        /// </summary>
        /// <param name="processData">需要复制的过程数据</param>
        /// <returns>复制的过程数据</returns>
        public static ProcessData DeepCopy(ProcessData processData)
        {
            // Copies member by member and gives BoolName its own dictionary. Data is assigned the
            // same object, because the initializer sets Type before Data and the setter's check
            // sees the copied Type. ConvertedValueString is not copied, since each read rebuilds
            // it.
            return new ProcessData
            {
                Id = processData.Id,
                Subindex = processData.Subindex,
                Name = processData.Name,
                Type = processData.Type,
                BitLength = processData.BitLength,
                BitOffset = processData.BitOffset,
                Unit = processData.Unit,
                Gradient = processData.Gradient,
                Offset = processData.Offset,
                DisplayFormat = processData.DisplayFormat,
                ProcessDataId = processData.ProcessDataId,
                BoolName = new Dictionary<bool, string>(processData.BoolName),
                Data = processData.Data,
            };
        }
    }
}
