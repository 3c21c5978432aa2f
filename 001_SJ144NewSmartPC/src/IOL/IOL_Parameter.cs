/*
 * Keeps one IO-Link parameter's raw device value and raw project value, and passes every
 * assignment through ConvertValue, which coerces it to the type named by ParameterInfo.Datatype.
 * The project value is mirrored as an invariant-culture string, which XmlSerializer writes as the
 * ProjectValue element and parses back on load; the device value is not serialized. The Converted
 * properties turn raw values into display text and back through IODD.DataFormatConverter, using
 * either the project or the device scaling fields. GetValueBytes encodes a value as bytes, and
 * UpdateValueBytesForBitField writes such bytes into a bit range of a buffer.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace IOL
{
    public class IOL_Parameter
    {
        /// <summary>
        /// The parameter information from the IODD
        /// </summary>
        public IODD.DeviceParameterInfo ParameterInfo { get; set; }

        /// <summary>
        /// The current value of the parameter on the device (raw value)
        /// </summary>
        private object _deviceValue;
        /// <summary>
        /// Only the project value reaches the XML, so the device value starts as null after a load.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public object DeviceValue
        {
            get
            {
                return _deviceValue;
            }
            set
            {
                // Passing the old value as current means an unparsable string for an integer or
                // float type leaves the device value unchanged instead of clearing it. Other bad
                // input throws InvalidOperationException before the assignment, so the field keeps
                // its old value.
                _deviceValue = ConvertValue(ParameterInfo?.Datatype, value, _deviceValue);
            }
        }

        /// <summary>
        /// The value of the parameter in the project (raw value)
        /// </summary>
        private object _projectValue;
        /// <summary>
        /// Ignored here; ProjectValueXml carries the same value as text under the ProjectValue
        /// element name.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public object ProjectValue
        {
            get
            {
                return _projectValue;
            }
            set
            {
                _projectValue = ConvertValue(ParameterInfo?.Datatype, value, _projectValue);
                // The mirror uses the invariant culture, so a float 1.5 is written as "1.5" on any
                // system. A null raw value gives a null string, which XmlSerializer omits from the
                // output.
                _projectValueXml = _projectValue == null ? null : Convert.ToString(_projectValue, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// The project value as string for XML serialization
        /// </summary>
        private string _projectValueXml;
        [System.Xml.Serialization.XmlElement("ProjectValue")] // Serialisiere als String
        public string ProjectValueXml
        {
            get
            {
                return _projectValueXml; // Den zuvor gesetzten String zurückgeben
            }
            set
            {
                // During deserialization this runs with the XML text. If ParameterInfo is still
                // null at that point, ConvertValue returns the string itself as the raw value, so
                // an integer parameter would hold "42" rather than 42.
                _projectValue = ConvertValue(ParameterInfo?.Datatype, value, _projectValue);
                // The text is kept as given rather than re-formatted from the converted value, and
                // null becomes an empty string while the raw value becomes null.
                _projectValueXml = value ?? string.Empty; // Speichere den XML-Wert
            }
        }

        /// <summary>
        /// The converted display value of the project value for UI binding and editing
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string ConvertedProjectValue
        {
            get
            {
                // Without ParameterInfo there is no datatype or scaling, so both Converted getters
                // return empty text and their setters do nothing.
                if (ParameterInfo == null)
                    return string.Empty;

                // Convert from raw value to display value using DataFormatConverter with project parameters
                return ConvertDisplayValue(_projectValue, isProject: true);
            }
            set
            {
                if (ParameterInfo == null)
                    return;

                // Parse display value back to raw value using DataFormatConverter with project parameters
                ProjectValue = ConvertFromDisplayValue(value, isProject: true);
            }
        }

        /// <summary>
        /// The converted display value of the device value for UI binding and editing
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string ConvertedDeviceValue
        {
            get
            {
                if (ParameterInfo == null)
                    return string.Empty;

                // Convert from raw value to display value using DataFormatConverter with device parameters
                return ConvertDisplayValue(_deviceValue, isProject: false);
            }
            set
            {
                if (ParameterInfo == null)
                    return;

                // Parse display value back to raw value using DataFormatConverter with device parameters
                DeviceValue = ConvertFromDisplayValue(value, isProject: false);
            }
        }

        /// <summary>
        /// Parameterless so XmlSerializer can create instances. Until ParameterInfo is set,
        /// assigned values are stored without coercion and GetValueBytes returns an empty array.
        /// </summary>
        public IOL_Parameter()
        {
            ParameterInfo = null;
            _deviceValue = null;
            _projectValue = null;
        }

        /// <summary>
        /// bitLength only picks the integer width, rounded up to 8, 16, 32 or 64 bits, so 12 bits
        /// gives a 2-byte Int16 encoding. A value outside that width makes Convert throw
        /// OverflowException, which is not caught here.
        /// </summary>
        public byte[] GetValueBytes(object value, int bitLength)
        {
            // A null value or a missing ParameterInfo yields an empty array instead of an
            // exception.
            if (value == null) return Array.Empty<byte>();
            if (ParameterInfo == null) return Array.Empty<byte>();

            // OctetStringT reads the text as hex digit pairs, so "0A1B" gives {0x0A, 0x1B}; an odd
            // trailing digit is dropped and a non-hex pair throws FormatException. The text types
            // are UTF-8 encoded, and an unknown datatype throws ArgumentException.
            byte[] valueBytes = ParameterInfo?.Datatype switch
            {
                "IntegerT" => bitLength switch
                {
                    <= 8 => new byte[] { (byte)Convert.ToSByte(value) },
                    <= 16 => BitConverter.GetBytes(Convert.ToInt16(value)),
                    <= 32 => BitConverter.GetBytes(Convert.ToInt32(value)),
                    _ => BitConverter.GetBytes(Convert.ToInt64(value)) // Default to 64-bit
                },
                "BooleanT" => BitConverter.GetBytes(Convert.ToBoolean(value)),
                "UIntegerT" => bitLength switch
                {
                    <= 8 => new byte[] { Convert.ToByte(value) },
                    <= 16 => BitConverter.GetBytes(Convert.ToUInt16(value)),
                    <= 32 => BitConverter.GetBytes(Convert.ToUInt32(value)),
                    _ => BitConverter.GetBytes(Convert.ToUInt64(value)) // Default to 64-bit
                },
                "Float32T" => BitConverter.GetBytes(Convert.ToSingle(value)),
                "OctetStringT" => Enumerable.Range(0, (value.ToString() ?? string.Empty).Length / 2)
                    .Select(i => Convert.ToByte((value.ToString() ?? string.Empty).Substring(i * 2, 2), 16))
                    .ToArray(),
                "TimeSpanT" => Encoding.UTF8.GetBytes(value.ToString() ?? string.Empty),
                "StringT" => Encoding.UTF8.GetBytes(value.ToString() ?? string.Empty),
                "TimeT" => Encoding.UTF8.GetBytes(value.ToString() ?? string.Empty),
                _ => throw new ArgumentException("Unsupported datatype: " + ParameterInfo?.Datatype, nameof(ParameterInfo.Datatype))
            };

            // Handle big-endian to little-endian conversion (if necessary)
            if (ParameterInfo.Datatype == "IntegerT" ||
                ParameterInfo.Datatype == "BooleanT" ||
                ParameterInfo.Datatype == "UIntegerT" ||
                ParameterInfo.Datatype == "Float32T")
            {
                // BitConverter uses host byte order, so on little-endian machines the bytes are
                // reversed to put the most significant byte first: UIntegerT 0x1234 at 16 bits
                // becomes {0x12, 0x34}. Octet and text bytes keep their order.
                if (BitConverter.IsLittleEndian)
                    Array.Reverse(valueBytes);
            }

            return valueBytes;
        }

        /// <summary>
        /// Copies the low length bits of value into data starting at bit offset and returns a new
        /// buffer. On a little-endian host the offset counts from the least significant bit of the
        /// last byte. Example: data {0x00, 0x00}, offset 4, length 4 and value {0x0F} give {0x00,
        /// 0xF0}.
        /// </summary>
        public byte[] UpdateValueBytesForBitField(byte[] data, int length, int offset, byte[] value)
        {
            try
            {
                // Both arrays are reversed in place, so the caller's data and value come back
                // reversed. Reversal puts the least significant byte at index 0 for
                // most-significant-first input such as GetValueBytes output, which the bit
                // arithmetic below relies on.
                if(BitConverter.IsLittleEndian)
                {
                    if (data != null)
                        Array.Reverse(data);
                    Array.Reverse(value);
                }
                // The buffer size in bits is the larger of the existing data and the end of the
                // field. For example, data null, offset 10 and length 3 give 13 bits, so 2 bytes.
                int newLength = Math.Max((data?.Length ?? 0) * 8, (offset + length));
                byte[] result = new byte[(newLength + 7) / 8];
                // result is never shorter than data, so all of data is copied into the low-order
                // bytes and any added bytes start at zero.
                if (data != null)
                    Array.Copy(data, result, Math.Min(data.Length, result.Length));

                for (int i = 0; i < length; i++)
                {
                    int targetBitIndex = offset + i;
                    int targetByte = targetBitIndex / 8;
                    int targetBit = targetBitIndex % 8;

                    int sourceBitIndex = i;
                    int sourceByte = sourceBitIndex / 8;
                    int sourceBit = sourceBitIndex % 8;

                    // Bits of value are read least significant first, so value must hold at least
                    // (length + 7) / 8 bytes; a shorter array throws and ends in the catch. Each
                    // target bit is set or cleared, so bits outside the field keep their old
                    // state.
                    if ((value[sourceByte] & (1 << sourceBit)) != 0)
                        result[targetByte] |= (byte)(1 << targetBit);
                    else
                        result[targetByte] &= (byte)~(1 << targetBit);
                }

                if(BitConverter.IsLittleEndian)
                {
                    // Restores most-significant-first order for the returned buffer.
                    Array.Reverse(result);
                }
                return result;
            }
            catch (Exception ex)
            {
                // Any failure is logged through NLog and reported as null, so callers must check
                // the result before using it.
                var logger = NLog.LogManager.GetCurrentClassLogger();
                logger.Error(ex.ToString());
                return null;
            }
        }

        // Konvertiert den Parameterwert basierend auf dem Datentyp
        private object ConvertValue(string datatype, object value, object current)
        {
            // Without a datatype the value is stored as given, with no type coercion.
            if (datatype == null)
                return value;
            if (value == null)
                return null;


            var stringValue = value?.ToString() ?? string.Empty;


            object result = null;

            // Every exception in this block, including overflow from Convert.ToInt32, a bad
            // boolean string or an unknown datatype, leaves as InvalidOperationException with the
            // same message.
            try
            {
                if (datatype == "IntegerT")
                {
                    // int.TryParse uses the current culture. "42" gives 42, while "abc" or a
                    // number beyond the int range returns current, so a bad string never clears
                    // the value.
                    if (value is int intValue)
                        result = intValue;
                    else if (value is string stringServal)
                    {
                        if (int.TryParse(stringServal, out int parsedInt))
                            result = parsedInt;
                        else
                            result = current; // Behalte den aktuellen Wert bei, wenn die Konvertierung fehlschlägt
                    }
                    else
                        result = Convert.ToInt32(value);
                }
                else if (datatype == "BooleanT")
                {
                    if (value is bool boolValue)
                        result = boolValue;
                    else if (value is string stringValueLocal)
                    {
                        // An empty string counts as false. Otherwise only 1, 0, true and false, in
                        // any letter case and with surrounding spaces, are accepted.
                        if (string.IsNullOrEmpty(stringValueLocal))
                        {
                            result = false;
                        }
                        else
                        {
                            string normalizedValue = stringValueLocal.Trim().ToLower();
                            if (normalizedValue == "1" || normalizedValue == "true")
                                result = true;
                            else if (normalizedValue == "0" || normalizedValue == "false")
                                result = false;
                            else
                            {
                                throw new InvalidOperationException("Invalid value type for the current Type.");
                            }
                        }
                    }
                    else
                        result = Convert.ToBoolean(value);
                }
                else if (datatype == "UIntegerT")
                {
                    // A negative text such as "-1" fails uint.TryParse and keeps current, whereas
                    // a negative int passed directly makes Convert.ToUInt32 throw.
                    if (value is uint uintValue)
                        result = uintValue;
                    else if (value is string stringServal)
                    {
                        if (uint.TryParse(stringServal, out uint uintValueParsed))
                            result = uintValueParsed;
                        else
                            result = current; // Behalte den aktuellen Wert bei, wenn die Konvertierung fehlschlägt
                    }
                    else
                        result = Convert.ToUInt32(value);
                }
                else if (datatype == "Float32T")
                {
                    if (value is float floatValue)
                        result = floatValue;
                    else if (value is string stringServal)
                    {
                        // The invariant parse runs first, so text written by the ProjectValue
                        // mirror, such as "1.5", reads back the same under any culture. The
                        // current-culture parse then accepts input like "1,5" on a comma-decimal
                        // system.
                        if (float.TryParse(stringServal, NumberStyles.Float, CultureInfo.InvariantCulture, out float floatValueParsed)
                            || float.TryParse(stringServal, out floatValueParsed))
                            result = floatValueParsed;
                        else
                            result = current; // Behalte den aktuellen Wert bei, wenn die Konvertierung fehlschlägt
                    }
                    else
                        result = Convert.ToSingle(value);
                }
                else if (datatype == "StringT")
                {
                    // The four text-like types store the value's ToString() result without
                    // validation, so an OctetStringT hex string is only checked when GetValueBytes
                    // encodes it.
                    result = value as string ?? value?.ToString() ?? string.Empty;
                }
                else if (datatype == "OctetStringT")
                {
                    result = value as string ?? value?.ToString() ?? string.Empty;
                }
                else if (datatype == "TimeT")
                {
                    result = value as string ?? value?.ToString() ?? string.Empty;
                }
                else if (datatype == "TimeSpanT")
                {
                    result = value as string ?? value?.ToString() ?? string.Empty;
                }
                else
                {
                    throw new InvalidOperationException("Invalid value type for the current Type.");
                }
            }
            catch (Exception)
            {
                throw new InvalidOperationException("Invalid value type for the current Type.");
            }

            return result;
        }

        /// <summary>
        /// Konvertiert den rohen Wert in einen Anzeigewert basierend auf den IODD-Parametern
        /// </summary>
        /// <param name="rawValue">Der rohe Wert</param>
        /// <param name="isProject">True für Projekt-Wert, False für Device-Wert</param>
        /// <returns>Der konvertierte Anzeigewert als String</returns>
        private string ConvertDisplayValue(object rawValue, bool isProject = true)
        {
            if (rawValue == null)
                return string.Empty;

            string result = string.Empty;
            try
            {
                string unit;
                decimal gradient;
                decimal offset;
                string format;

                // Project and device values share the datatype, but each side has its own
                // gradient, offset and display format, so the same raw value may display
                // differently.
                if (isProject)
                {
                    unit = ParameterInfo.Unit;
                    gradient = ParameterInfo.Gradient;
                    offset = ParameterInfo.Offset;
                    format = ParameterInfo.DisplayFormat;
                }
                else
                {
                    unit = ParameterInfo.DeviceUnit;
                    gradient = ParameterInfo.DeviceGradient;
                    offset = ParameterInfo.DeviceOffset;
                    format = ParameterInfo.DeviceDisplayFormat;
                }

                result = IODD.DataFormatConverter.ToDisplayString(rawValue, ParameterInfo.Datatype, gradient, offset, format);
            }
            catch (Exception)
            {
                // A raw value the converter cannot format shows as empty text instead of throwing
                // into the UI binding.
                result = string.Empty;
            }

            return result;
        }

        /// <summary>
        /// Konvertiert einen Anzeigewert zurück in einen rohen Wert basierend auf den IODD-Parametern
        /// </summary>
        /// <param name="displayValue">Der Anzeigewert</param>
        /// <param name="isProject">True für Projekt-Wert, False für Device-Wert</param>
        /// <returns>Der konvertierte rohe Wert</returns>
        private object ConvertFromDisplayValue(string displayValue, bool isProject = true)
        {
            // null passes through so the property setter clears the raw value. Empty text is
            // handed on unchanged for ConvertValue to handle per datatype.
            if (displayValue == null)
                return null;

            if (displayValue == string.Empty)
                return string.Empty;

            string unit;
            decimal gradient;
            decimal offset;
            string format;

            if (isProject)
            {
                unit = ParameterInfo.Unit;
                gradient = ParameterInfo.Gradient;
                offset = ParameterInfo.Offset;
                format = ParameterInfo.DisplayFormat;
            }
            else
            {
                unit = ParameterInfo.DeviceUnit;
                gradient = ParameterInfo.DeviceGradient;
                offset = ParameterInfo.DeviceOffset;
                format = ParameterInfo.DeviceDisplayFormat;
            }

            try
            {
                return IODD.DataFormatConverter.FromDisplayString(displayValue, ParameterInfo.Datatype, gradient, offset, format);
            }
            catch (Exception)
            {
                // A display text that cannot be parsed returns the current raw value, so the
                // property setter keeps the stored value.
                return isProject ? _projectValue : _deviceValue;
            }
        }
    }
}
