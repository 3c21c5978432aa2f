/*
 * Turns raw device values into the text shown on screen and parses that text back. The type name
 * and display format strings pick the path. For numeric values in decimal formats, ToDisplayString
 * computes raw * gradient + offset. For integers in Hex or Bin format it shows the raw bits at the
 * narrowest fitting width, using FormatHex or FormatBin. FromDisplayString does the reverse: it
 * parses the text, subtracts the offset and divides by the gradient, or it strips the h or b
 * suffix that FormatHex and FormatBin add. Nothing is stored between calls; every member is
 * static.
 */
using System.Text.RegularExpressions;

namespace IODD
{
    public static class DataFormatConverter
    {
        /// <summary>
        /// Null data gives an empty string. IntegerT, UIntegerT and Float32T share one switch on
        /// the format. A format that matches none of its cases, or Hex or Bin on Float32T, leaves
        /// the result empty. Types not listed fall through to data.ToString().
        /// </summary>
        public static string ToDisplayString(object data, string type, decimal gradient, decimal offset, string displayFormat)
        {
            if (data is null)
            {
                return string.Empty;
            }
            string displayString = string.Empty;

            switch (type)
            {
                case "IntegerT":
                case "UIntegerT":
                case "Float32T":
                    switch (displayFormat)
                    {
                        case var format when string.IsNullOrEmpty(format) || format == "Dec":
                            // An empty or null format counts as Dec. Example: raw 20 with gradient
                            // 0.5 and offset 1 scales to 11.0, and FormatDecimalAuto prints "11".
                            displayString = FormatDecimalAuto((Convert.ToDecimal(data) * gradient) + offset);
                            break;
                        case string format when format.StartsWith("Dec."):
                            decimal convertedValue = (Convert.ToDecimal(data) * gradient) + offset;
                            // Dec.N gives the number of decimals, so Dec.2 with a scaled 3.14159
                            // prints "3.14". If N is missing or not an integer, the unrounded
                            // scaled value is printed.
                            Match match = Regex.Match(format, @"Dec\.(\d+)");
                            if (match.Success && int.TryParse(match.Groups[1].Value, out int decimalPlaces))
                            {
                                // AwayFromZero makes 2.5 at Dec.0 print "3", not the banker's "2".
                                // F{N} pads to exactly N decimals, so 3 at Dec.2 prints "3.00".
                                displayString = Math.Round(convertedValue, decimalPlaces, MidpointRounding.AwayFromZero)
                                    .ToString($"F{decimalPlaces}");
                            }
                            else
                            {
                                displayString = convertedValue.ToString();
                            }
                            break;
                        case string format when format.StartsWith("Hex") || format.StartsWith("Bin"):
                            // Hex and Bin show the raw stored value; gradient and offset are not
                            // applied here.
                            if (type == "IntegerT" || type == "UIntegerT")
                            {
                                displayString = displayFormat.StartsWith("Hex")
                                    ? FormatHex(data, type)
                                    : FormatBin(data, type);
                            }
                            break;
                    }
                    break;

                case "BooleanT":
                    switch (displayFormat)
                    {
                        case "Dec":
                            // Only a boxed true prints "1"; false or any non-bool data prints "0".
                            displayString = (data is bool boolValueDec && (boolValueDec ? boolValueDec : false)) ? "1" : "0";
                            break;
                        default:
                            // Every other format, including an empty one, prints "true" only for a
                            // boxed true.
                            displayString = (data is bool boolValueText && boolValueText) ? "true" : "false";
                            break;
                    }
                    break;

                case "OctetStringT":
                    string hexString = data.ToString() ?? string.Empty;
                    var hexValues = new List<string>();

                    // The data is read as hex text. An odd length gets a leading 0 so it splits
                    // into whole bytes: "ABC" becomes "0ABC" and is shown as "0x0A,0xBC".
                    if (hexString.Length % 2 != 0)
                    {
                        hexString = "0" + hexString;
                    }
                    for (int i = 0; i < hexString.Length; i += 2)
                    {
                        string byteString = hexString.Substring(i, 2);
                        hexValues.Add($"0x{byteString}");
                    }
                    displayString = string.Join(",", hexValues);
                    break;

                default:
                    displayString = data.ToString() ?? string.Empty;
                    break;
            }

            return displayString;
        }

        /// <summary>
        /// Decimal keeps its scale, so 5.00m would print as "5.00"; a whole value is printed
        /// through long instead and shows as "5". A fractional value prints as decimal text.
        /// </summary>
        private static string FormatDecimalAuto(decimal value)
        {
            return decimal.Truncate(value) == value
                ? ((long)value).ToString()
                : value.ToString();
        }

        /// <summary>
        /// 将数值按BIT长度自动格式化为16进制字符串
        /// </summary>
        /// <param name="data">输入数据</param>
        /// <param name="type">数值类型（IntegerT/UIntegerT）</param>
        /// <returns></returns>
        private static string FormatHex(object data, string type)
        {
            if (type == "IntegerT")
            {
                // Picks the narrowest signed width that holds the value and prints its
                // two's-complement digits. So 5 gives "05h", -1 gives "FFh" and 300 gives "012Ch".
                long value = Convert.ToInt64(data);
                // 根据数值范围动态选择 BIT 长度
                if (value >= sbyte.MinValue && value <= sbyte.MaxValue)
                {
                    int digits = 2;
                    return $"{((sbyte)value).ToString($"X{digits}")}h"; // 8BIT, 2位十六进制
                }
                else if (value >= short.MinValue && value <= short.MaxValue)
                {
                    int digits = 4;
                    return $"{((short)value).ToString($"X{digits}")}h"; // 16BIT, 4位十六进制
                }
                else if (value >= int.MinValue && value <= int.MaxValue)
                {
                    int digits = 8;
                    return $"{((int)value).ToString($"X{digits}")}h"; // 32BIT, 8位十六进制
                }
                else if (value >= long.MinValue && value <= long.MaxValue)
                {
                    int digits = 16;
                    return $"{value.ToString($"X{digits}")}h"; // 64BIT, 16位十六进制
                }
                else
                {
                    return value.ToString();
                }
            }
            else // UIntegerT（无符号整数）
            {
                // Unsigned values step through the same widths: 255 gives "FFh" and 256 gives
                // "0100h".
                ulong value = Convert.ToUInt64(data);
                // 根据数值范围动态选择 BIT 长度
                if (value <= byte.MaxValue)
                {
                    int digits = 2;
                    return $"{((byte)value).ToString($"X{digits}")}h"; // 8BIT, 2位十六进制
                }
                else if (value <= ushort.MaxValue)
                {
                    int digits = 4;
                    return $"{((ushort)value).ToString($"X{digits}")}h"; // 16BIT, 4位十六进制
                }
                else if (value <= uint.MaxValue)
                {
                    int digits = 8;
                    return $"{((uint)value).ToString($"X{digits}")}h"; // 32BIT, 8位十六进制
                }
                else if (value <= ulong.MaxValue)
                {
                    int digits = 16;
                    return $"{value.ToString($"X{digits}")}h"; // 64BIT, 16位十六进制
                }
                else
                {
                    return value.ToString();
                }
            }
        }

        /// <summary>
        /// 将数值按BIT长度自动格式化为2进制字符串
        /// </summary>
        /// <param name="data">输入数据</param>
        /// <param name="type">数值类型（IntegerT/UIntegerT）</param>
        /// <returns></returns>
        private static string FormatBin(object data, string type)
        {
            // Chooses 8, 16, 32 or 64 binary digits the same way FormatHex picks its width. It
            // then puts a space after every group of four and appends "b".
            string binaryString;
            int bits;

            if (type == "IntegerT")
            {
                long value = Convert.ToInt64(data);
                // 根据数值范围动态选择BIT长度
                if (value >= sbyte.MinValue && value <= sbyte.MaxValue)
                {
                    bits = 8; /* int8BIT,8位二进制 */
                    // Casting to byte keeps the sbyte bit pattern, so -2 becomes 254 and prints as
                    // 11111110, giving "1111 1110b".
                    binaryString = Convert.ToString((byte)value, 2).PadLeft(bits, '0');
                }
                else if (value >= short.MinValue && value <= short.MaxValue)
                {
                    bits = 16; /* 16BIT,16位二进制 */
                    binaryString = Convert.ToString((short)value, 2).PadLeft(bits, '0');
                }
                else if (value >= int.MinValue && value <= int.MaxValue)
                {
                    bits = 32; /* int32BIT,32位二进制 */
                    binaryString = Convert.ToString((int)value, 2).PadLeft(bits, '0');
                }
                else if (value >= long.MinValue && value <= long.MaxValue)
                {
                    bits = 64; /* 64BIT,64位二进制 */
                    binaryString = Convert.ToString(value, 2).PadLeft(bits, '0');
                }
                else
                {
                    return value.ToString();
                }
            }
            else // UIntegerT（无符号整数）
            {
                ulong value = Convert.ToUInt64(data);
                // 根据数值范围动态选择BIT长度
                if (value <= byte.MaxValue)
                {
                    bits = 8; /* uint8BIT,8位二进制 */
                    binaryString = Convert.ToString((byte)value, 2).PadLeft(bits, '0');
                }
                else if (value <= ushort.MaxValue)
                {
                    bits = 16; /* uint16BIT,16位二进制 */
                    binaryString = Convert.ToString((ushort)value, 2).PadLeft(bits, '0');
                }
                else if (value <= uint.MaxValue)
                {
                    bits = 32; /* uint32BIT,32位二进制 */
                    binaryString = Convert.ToString((uint)value, 2).PadLeft(bits, '0');
                }
                else if (value <= ulong.MaxValue)
                {
                    bits = 64; /* 64BIT,64位二进制 */
                    binaryString = Convert.ToString((long)value, 2).PadLeft(bits, '0');
                }
                else
                {
                    return value.ToString();
                }
            }

            // 确保二进制字符串长度是4的倍数，前面补0直到是4的倍数
            binaryString = binaryString.PadLeft((binaryString.Length + 3) / 4 * 4, '0');
            // 格式化字符串，每4字符添加一个空格
            binaryString = Regex.Replace(binaryString, ".{4}", "$0 ");
            // 去除多余的空格
            return binaryString.TrimEnd() + "b";
        }

        /// <summary>
        /// Null text returns null and empty text returns an empty string, before any parsing. Every
        /// failure inside, including an unsupported format or type, is rethrown as an
        /// InvalidOperationException that holds the cause as its inner exception.
        /// </summary>
        public static object FromDisplayString(string displayString, string type, decimal gradient, decimal offset, string displayFormat)
        {
            if (displayString is null)
            {
                return null;
            }
            if (displayString == string.Empty)
            {
                return string.Empty;
            }

            try
            {
                // Dec, Dec.N and an empty format all mean scaled decimal text. The N precision
                // plays no part in parsing.
                bool isDecimal = string.IsNullOrEmpty(displayFormat)
                     || displayFormat == "Dec"
                     || displayFormat.StartsWith("Dec.");
                switch (type)
                {
                    case "IntegerT":
                        if (isDecimal)
                        {
                            decimal valueDecimal = decimal.Parse(displayString);
                            // Undoes the display scaling: "11" with gradient 0.5 and offset 1
                            // gives (11 - 1) / 0.5 = 20. A gradient of 0 raises
                            // DivideByZeroException, which reaches the caller wrapped.
                            int valueRaw = (int)Math.Round((valueDecimal - offset) / gradient, 0, MidpointRounding.AwayFromZero);
                            return valueRaw;
                        }
                        else if (displayFormat == "Hex")
                        {
                            string hexString = displayString;
                            string hexDigits = hexString.TrimEnd('h');
                            // The digit count picks the signed width to match FormatHex: "FFh"
                            // reads as sbyte and gives -1, while "00FFh" reads as short and gives
                            // 255.
                            if (hexDigits.Length == 2) return (int)Convert.ToSByte(hexDigits, 16);
                            if (hexDigits.Length == 4) return (int)Convert.ToInt16(hexDigits, 16);
                            return (int)Convert.ToInt64(hexDigits, 16);
                        }
                        else if (displayFormat == "Bin")
                        {
                            // 处理二进制字符串格式，例如 "0000 0000 1111 0100b"
                            string binString = displayString.Replace(" ", "").TrimEnd('b');
                            // The spaces from the grouping are removed first. Eight digits read as
                            // sbyte, so "1111 1110b" gives -2.
                            if (binString.Length == 8) return (int)Convert.ToSByte(binString, 2);
                            if (binString.Length == 16) return (int)Convert.ToInt16(binString, 2);
                            return (int)Convert.ToInt64(binString, 2);
                        }
                        throw new InvalidOperationException("Unsupported display format.");

                    case "UIntegerT":
                        if (isDecimal)
                        {
                            decimal valueDecimal = decimal.Parse(displayString);
                            // The result rounds to the nearest integer, as for IntegerT: "15.09"
                            // with gradient 0.1 and offset 0 gives 151.
                            uint valueRaw = (uint)Math.Round((valueDecimal - offset) / gradient, 0, MidpointRounding.AwayFromZero);
                            return valueRaw;
                        }
                        else if (displayFormat == "Hex")
                        {
                            string hexString = displayString;
                            // Unsigned hex is read without a width step, so "FFh" gives 255.
                            return (uint)Convert.ToUInt64(hexString.TrimEnd('h'), 16);
                        }
                        else if (displayFormat == "Bin")
                        {
                            // 处理二进制字符串格式，例如 "0000 0000 1111 0100b"
                            string binString = displayString.Replace(" ", "").TrimEnd('b');
                            return (uint)Convert.ToUInt64(binString, 2);
                        }
                        throw new InvalidOperationException("Unsupported display format.");

                    case "Float32T":
                        if (isDecimal)
                        {
                            decimal valueDecimal = decimal.Parse(displayString);
                            // No rounding is done, so the raw float keeps any fraction the
                            // division leaves.
                            float valueFloat = (float)((valueDecimal - offset) / gradient);
                            return valueFloat;
                        }
                        throw new InvalidOperationException("Unsupported display format.");

                    case "BooleanT":
                        // "true" in any letter case, or "1", gives true; any other text gives
                        // false.
                        return displayString.ToLower() == "true" || displayString == "1";
                    case "StringT":
                    case "TimeT":
                    case "TimeSpanT":
                        return displayString;

                    case "OctetStringT":
                        // Undoes the OctetStringT display: "0x0A,0xBC" gives "0ABC". Items that
                        // are not exactly "0x" plus two characters are skipped without an error.
                        string[] hexValues = displayString.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        string processedString = string.Empty;
                        foreach (string hexValue in hexValues)
                        {
                            if (hexValue.StartsWith("0x") && hexValue.Length == 4)
                            {
                                processedString += hexValue.Substring(2, 2);
                            }
                        }
                        return processedString;

                    default:
                        throw new InvalidOperationException("Unsupported data type.");
                }
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Error converting from display string.", ex);
            }
        }
    }
}
