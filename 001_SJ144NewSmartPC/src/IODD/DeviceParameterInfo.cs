/*
 * Describes one device parameter: index and subindex, data type, bit layout, access rights,
 * allowed values, scaling and display settings. The DefaultValue setter turns text into a boxed
 * value whose CLR type follows Datatype and BitLength. For empty text it falls back to the first
 * single value, then the range's lower bound, then zero. ConvertedRangeUpper and
 * ConvertedRangeLower show the stored raw range bounds in display units through
 * DataFormatConverter, and store edited display text back as raw values. The setter reads
 * Datatype, BitLength, SingleValueList and ValueRange, so those must be set before DefaultValue is
 * assigned.
 */
using System.Text.Json;
using System.Xml.Serialization;

namespace IODD;

public class DeviceParameterInfo
{
    public string? Name { get; set; }

    public int Index { get; set; }

    public int Subindex { get; set; }

    public string? Datatype { get; set; }

    public string? AccessRights { get; set; }

    public int BitLength { get; set; }

    public int BitOffset { get; set; }

    /// <summary>
    /// Backing store for DefaultValue. It holds a boxed value whose type follows Datatype and
    /// BitLength, such as sbyte for an 8-bit IntegerT.
    /// </summary>
    private object? _defalutValue;

    public object? DefaultValue
    {
        get
        {
            return _defalutValue;
        }
        set
        {
            try
            {
                if (Datatype == "IntegerT")
                {
                    // BitLength picks the storage type: up to 8 bits sbyte, up to 16 short, up to
                    // 32 int, anything larger long. A 12-bit IntegerT is therefore stored as
                    // short.
                    if (BitLength <= 8)
                    {
                        // 处理空字符串的情况
                        if (value is string strValue)
                        {
                            // 处理空字符串的情况
                            if (!string.IsNullOrEmpty(strValue))
                            {
                                // "-5" with BitLength 8 stores (sbyte)-5. "200" overflows sbyte
                                // and ends in the setter's InvalidOperationException.
                                _defalutValue = sbyte.Parse(strValue);
                            }
                            else if (SingleValueList.Count > 0)
                            {
                                // Empty text falls back to the first listed single value. A null
                                // SingleValueList or ValueRange here also ends in the
                                // InvalidOperationException.
                                _defalutValue = sbyte.Parse(SingleValueList[0].Value);
                            }
                            else if (!string.IsNullOrEmpty(ValueRange.lowerValue))
                            {
                                // With no single values, the range's lower bound is used next.
                                _defalutValue = sbyte.Parse(ValueRange.lowerValue);
                            }
                            else
                            {
                                // Zero is used only when there are neither single values nor a
                                // lower bound, and it is typed to match the chosen width.
                                _defalutValue = (sbyte)0;
                            }
                        }
                    }
                    else if (BitLength <= 16)
                    {
                        // 处理空字符串的情况
                        if (value is string strValue)
                        {
                            // 处理空字符串的情况
                            if (!string.IsNullOrEmpty(strValue))
                            {
                                _defalutValue = short.Parse(strValue);
                            }
                            else if (SingleValueList.Count > 0)
                            {
                                _defalutValue = short.Parse(SingleValueList[0].Value);
                            }
                            else if (!string.IsNullOrEmpty(ValueRange.lowerValue))
                            {
                                _defalutValue = short.Parse(ValueRange.lowerValue);
                            }
                            else
                            {
                                _defalutValue = (short)0;
                            }
                        }
                    }
                    else if (BitLength <= 32)
                    {
                        // 处理空字符串的情况
                        if (value is string strValue)
                        {
                            // 处理空字符串的情况
                            if (!string.IsNullOrEmpty(strValue))
                            {
                                _defalutValue = int.Parse(strValue);
                            }
                            else if (SingleValueList.Count > 0)
                            {
                                _defalutValue = int.Parse(SingleValueList[0].Value);
                            }
                            else if (!string.IsNullOrEmpty(ValueRange.lowerValue))
                            {
                                _defalutValue = int.Parse(ValueRange.lowerValue);
                            }
                            else
                            {
                                _defalutValue = (int)0;
                            }
                        }
                    }
                    else
                    {
                        // 处理空字符串的情况
                        if (value is string strValue)
                        {
                            // 处理空字符串的情况
                            if (!string.IsNullOrEmpty(strValue))
                            {
                                // Wider than 32 bits, the same chain is parsed as long.
                                _defalutValue = long.Parse(strValue);
                            }
                            else if (SingleValueList.Count > 0)
                            {
                                _defalutValue = long.Parse(SingleValueList[0].Value);
                            }
                            else if (!string.IsNullOrEmpty(ValueRange.lowerValue))
                            {
                                _defalutValue = long.Parse(ValueRange.lowerValue);
                            }
                            else
                            {
                                _defalutValue = (long)0;
                            }
                        }
                    }
                }
                else if (Datatype == "BooleanT")
                {
                    // A bool is stored unchanged.
                    if (value is bool boolValue)
                    {
                        _defalutValue = boolValue;
                    }
                    else if (value is string strValue)
                    {
                        // 处理空字符串的情况
                        if (string.IsNullOrEmpty(strValue))
                        {
                            if (SingleValueList.Count > 0)
                            {
                                // bool.Parse accepts only "true" or "false" text here, unlike the
                                // explicit-text branch below, which also takes "1" and "0".
                                _defalutValue = bool.Parse(SingleValueList[0].Value);
                            }
                            else
                            {
                                _defalutValue = false;
                            }
                        }
                        else
                        {
                            // 处理字符串值 "1"/"0" 或 "true"/"false"
                            string normalized = strValue.Trim().ToLower();
                            // The text is trimmed and lower-cased first, so " TRUE " and "1" both
                            // store true. Anything else throws.
                            if (normalized == "1" || normalized == "true")
                            {
                                _defalutValue = true;
                            }
                            else if (normalized == "0" || normalized == "false")
                            {
                                _defalutValue = false;
                            }
                            else
                            {
                                throw new InvalidOperationException("Invalid value type for the current Type.");
                            }
                        }
                    }
                    else
                    {
                        // Non-string, non-bool input other than a JSON element goes through
                        // Convert.ToBoolean; for example, the number 0 gives false.
                        _defalutValue = value is JsonElement element ? element.GetBoolean() : Convert.ToBoolean(value);
                    }
                }
                else if (Datatype == "UIntegerT")
                {
                    // Unsigned widths step the same way as IntegerT, through byte, ushort, uint
                    // and ulong. Text such as "-1" fails to parse and ends in the
                    // InvalidOperationException.
                    if (BitLength <= 8)
                    {
                        // 处理空字符串的情况
                        if (value is string strValue)
                        {
                            // 处理空字符串的情况
                            if (!string.IsNullOrEmpty(strValue))
                            {
                                _defalutValue = byte.Parse(strValue);
                            }
                            else if (SingleValueList.Count > 0)
                            {
                                _defalutValue = byte.Parse(SingleValueList[0].Value);
                            }
                            else if (!string.IsNullOrEmpty(ValueRange.lowerValue))
                            {
                                _defalutValue = byte.Parse(ValueRange.lowerValue);
                            }
                            else
                            {
                                _defalutValue = (byte)0;
                            }
                        }
                    }
                    else if (BitLength <= 16)
                    {
                        // 处理空字符串的情况
                        if (value is string strValue)
                        {
                            // 处理空字符串的情况
                            if (!string.IsNullOrEmpty(strValue))
                            {
                                _defalutValue = ushort.Parse(strValue);
                            }
                            else if (SingleValueList.Count > 0)
                            {
                                _defalutValue = ushort.Parse(SingleValueList[0].Value);
                            }
                            else if (!string.IsNullOrEmpty(ValueRange.lowerValue))
                            {
                                _defalutValue = ushort.Parse(ValueRange.lowerValue);
                            }
                            else
                            {
                                _defalutValue = (ushort)0;
                            }
                        }
                    }
                    else if (BitLength <= 32)
                    {
                        // 处理空字符串的情况
                        if (value is string strValue)
                        {
                            // 处理空字符串的情况
                            if (!string.IsNullOrEmpty(strValue))
                            {
                                _defalutValue = uint.Parse(strValue);
                            }
                            else if (SingleValueList.Count > 0)
                            {
                                _defalutValue = uint.Parse(SingleValueList[0].Value);
                            }
                            else if (!string.IsNullOrEmpty(ValueRange.lowerValue))
                            {
                                _defalutValue = uint.Parse(ValueRange.lowerValue);
                            }
                            else
                            {
                                _defalutValue = (uint)0;
                            }
                        }
                    }
                    else
                    {
                        // 处理空字符串的情况
                        if (value is string strValue)
                        {
                            // 处理空字符串的情况
                            if (!string.IsNullOrEmpty(strValue))
                            {
                                _defalutValue = ulong.Parse(strValue);
                            }
                            else if (SingleValueList.Count > 0)
                            {
                                _defalutValue = ulong.Parse(SingleValueList[0].Value);
                            }
                            else if (!string.IsNullOrEmpty(ValueRange.lowerValue))
                            {
                                _defalutValue = ulong.Parse(ValueRange.lowerValue);
                            }
                            else
                            {
                                _defalutValue = (ulong)0;
                            }
                        }
                    }
                }
                else if (Datatype == "Float32T")
                {
                    // 处理空字符串的情况
                    if (value is string strValue)
                    {
                        // 处理空字符串的情况
                        if (!string.IsNullOrEmpty(strValue))
                        {
                            // Float32T ignores BitLength. float.Parse follows the current culture,
                            // so the decimal separator it expects depends on the machine's
                            // settings.
                            _defalutValue = float.Parse(strValue);
                        }
                        else if (SingleValueList.Count > 0)
                        {
                            _defalutValue = float.Parse(SingleValueList[0].Value);
                        }
                        else if (!string.IsNullOrEmpty(ValueRange.lowerValue))
                        {
                            _defalutValue = float.Parse(ValueRange.lowerValue);
                        }
                        else
                        {
                            _defalutValue = (float)0;
                        }
                    }
                }
                else if (Datatype == "StringT" || Datatype == "OctetStringT" || Datatype == "TimeT" || Datatype == "TimeSpanT")
                {
                    // String-like types keep text as given. Any other non-null value is stored as
                    // its ToString(), and null becomes an empty string.
                    if (value is string strValue)
                    {
                        _defalutValue = strValue;
                    }
                    else
                    {
                        _defalutValue = value?.ToString() ?? string.Empty;
                    }
                }
                else if (value != null)
                {
                    // An empty or unknown Datatype throws for every non-null value.
                    throw new InvalidOperationException("Invalid value type for the current Type.");
                }
            }
            catch (Exception)
            {
                // Every inner failure, whether from parsing, overflow or the explicit throws
                // above, becomes this one exception; the original cause is not kept.
                throw new InvalidOperationException("Invalid value type for the current Type.");
            }
        }
    }

    /// <summary>
    /// The DefaultValue setter reads the first entry as a fallback when its input text is empty.
    /// </summary>
    public List<SingleValue>? SingleValueList { get; set; }
    /// <summary>
    /// Holds the bounds as raw device-unit strings; ConvertedRangeUpper and ConvertedRangeLower
    /// translate them for display.
    /// </summary>
    public ValueRange? ValueRange { get; set; }

    public enum EnumValueType
    {
        None,
        Range,
        Single,
        Button
    }


    /// <summary>
    /// [外部上限值]，转换为界面单位的值
    /// </summary>
    [XmlIgnore]
    public string? ConvertedRangeUpper
    {
        get
        {
            // 读取界面单位值
            if (string.IsNullOrEmpty(ValueRange!.upperValue))
            {
                return string.Empty;
            }

            //字符串类型的值不需要转换
            if (DisplayFormat is "Bin" or "Hex")
            {
                return ValueRange.upperValue;
            }

            return DataFormatConverter.ToDisplayString(ValueRange.upperValue, Datatype!, Gradient, Offset, DisplayFormat!);
        }

        // In Hex or Bin format the display text is stored unchanged. Otherwise FromDisplayString
        // converts it back to raw units and the result is stored through ToString, so "20" with
        // Gradient 0.1 stores "200". Empty text stores an empty bound.
        set
        {
            //字符串类型的值不需要转换
            if (DisplayFormat is "Bin" or "Hex")
            {
                ValueRange!.upperValue = value.ToString();
                return;
            }

            // 设置界面单位值
            ValueRange!.upperValue = DataFormatConverter.FromDisplayString(value, Datatype!, Gradient, Offset, DisplayFormat!).ToString();
        }
    }

    /// <summary>
    /// [外部下限值]，转换为界面单位的值
    /// </summary>
    [XmlIgnore]
    public string? ConvertedRangeLower
    {
        get
        {
            // 读取界面单位值
            if (string.IsNullOrEmpty(ValueRange!.lowerValue))
            {
                return string.Empty;
            }

            //字符串类型的值不需要转换
            if (DisplayFormat is "Bin" or "Hex")
            {
                return ValueRange.lowerValue;
            }

            return DataFormatConverter.ToDisplayString(ValueRange.lowerValue, Datatype!, Gradient, Offset, DisplayFormat!);
        }

        set
        {
            //字符串类型的值不需要转换
            if (DisplayFormat is "Bin" or "Hex")
            {
                ValueRange!.lowerValue = value.ToString();
                return;
            }

            // 设置界面单位值
            ValueRange!.lowerValue = DataFormatConverter.FromDisplayString(value, Datatype!, Gradient, Offset, DisplayFormat!).ToString();
        }
    }

    public Button? Button { get; set; }

    public Condition? Condition { get; set; }

    public string? Unit { get; set; }

    /// <summary>
    /// Display value = raw * Gradient + Offset. The constructor sets 1 and 0, so values show
    /// unscaled until these are changed.
    /// </summary>
    public decimal Gradient { get; set; }

    public decimal Offset { get; set; }

    public string? DisplayFormat { get; set; }

    public string? DeviceUnit { get; set; }

    public decimal DeviceGradient { get; set; }

    public decimal DeviceOffset { get; set; }

    public string? DeviceDisplayFormat { get; set; }

    public string? AccessRightRestriction { get; set; }

    public bool Dynamic { get; set; }

    public bool ModifiesOtherVariable { get; set; }

    public bool ExcludedFromDataStrage { get; set; }

    public bool ModifiesOtherVariables { get; set; }

    public bool SubIndexAccessSupported { get; set; }

    public String? Description { get; set; }

    /// <summary>
    /// 过程数据配置-项目有效
    /// </summary>
    public bool IsProjectParameterEnabled { get; set; }

    /// <summary>
    /// 过程数据配置-设备有效
    /// </summary>
    public bool IsDeviceParameterEnabled { get; set; }

    /// <summary>
    /// 是否有子项[用于TreeView显示折叠 + 展开按钮]
    /// </summary>
    [XmlIgnore]
    public bool HasCondition { get; set; }

    /// <summary>
    /// Creates non-null SingleValueList, ValueRange, Button and Condition objects, so the
    /// DefaultValue fallbacks and the range properties can dereference them. Datatype starts empty,
    /// so a non-null DefaultValue assigned before Datatype is set throws.
    /// </summary>
    public DeviceParameterInfo()
    {
        Name = string.Empty;
        Index = 0;
        Subindex = 0;
        Datatype = string.Empty;
        AccessRights = string.Empty;
        BitLength = 0;
        BitOffset = 0;
        SingleValueList = new();
        ValueRange = new();
        Button = new();
        Condition = new();
        Unit = string.Empty;
        Gradient = 1.0M;
        Offset = 0.0M;
        AccessRightRestriction = string.Empty;
        DisplayFormat = string.Empty;
        Dynamic = false;
        ModifiesOtherVariable = false;
        ExcludedFromDataStrage = false;
        Description = string.Empty;
        ModifiesOtherVariable = false;
        SubIndexAccessSupported = true;
        IsProjectParameterEnabled = true;
        IsDeviceParameterEnabled = true;
        HasCondition = false;
    }

    /// <summary>
    /// Copies through System.Text.Json, which carries public read/write properties and ignores
    /// XmlIgnore. It then writes the private default field directly, so the copy holds the source's
    /// typed default object rather than whatever the setter produced from the JSON value.
    /// </summary>
    public static DeviceParameterInfo DeepCopy(DeviceParameterInfo parameterInfo)
    {
        string json = JsonSerializer.Serialize(parameterInfo);
        var copy = JsonSerializer.Deserialize<DeviceParameterInfo>(json)!;
        copy._defalutValue = parameterInfo._defalutValue;
        return copy;
    }
}
