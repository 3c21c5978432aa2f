/*
 * Holds the process-data and parameter state of one device and converts raw input bytes to typed
 * values and typed output values back to bytes. Assigning IODDInfo sets PdCondition and builds
 * per-condition input and output ProcessData dictionaries. Setting CurrentCondition then picks the
 * active pdInList and pdOutList from those dictionaries, so IODDInfo must be assigned before
 * IO-Link input can be decoded. UnpackProcessDataIn copies raw input into pdIn and either decodes
 * it against pdInList or, for other device types, builds fixed encoder or switch entries;
 * PackProcessDataOut builds output bytes from pdOutList. XmlSerializer persists the properties not
 * marked XmlIgnore, with the dictionaries written as PdInDict and PdOutDict.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using IODD;
using NLog;


namespace IOL
{
    /// <summary>
    /// IO-Link デバイスクラス
    /// </summary>
    public class IOL_Device
    {
        [XmlIgnore]
        private static readonly Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The numeric values matter because callers pass devType as a uint compared against these
        /// casts (IO_Link_Device is 0, ABZ is 3, FREQ is 6), so reordering members changes how
        /// incoming data is decoded.
        /// </summary>
        private enum DeviceType
        {
            IO_Link_Device,
            IO_Link_Device_None,
            SIO,
            ABZ, AB, SINGLE, FREQ, HIFREQ, None
        }

        /// <summary>
        /// Little reverses the whole process-data buffer before decoding and after encoding; Big
        /// keeps buffer order and reverses each multi-byte input field; ByteSwap swaps the two
        /// bytes of a 2-byte output buffer only.
        /// </summary>
        public enum Endian
        {
            Little,
            Big,
            ByteSwap
        }
        public enum SIOState
        {
            OFF, ON
        }

        /// <summary>
        /// Indexed by the first input byte in UpdateProcessDataInSIO, in the same order as
        /// SIOState: 0 gives the OFF entry, 1 the ON entry, and any other value makes decoding
        /// return null.
        /// </summary>
        public static readonly string[] SIOStateString =
        {
            "IODD_Definition_Value_OFF", "IODD_Definition_Value_ON"
        };

        /// <summary>
        /// These strings become the Name of the ProcessData entries that UpdateProcessDataInSIO
        /// builds for non-IO-Link devices.
        /// </summary>
        public static readonly string ENCODER_COUNTER = "IODD_Definition_Label_Counter";
        public static readonly string ENCODER_FREQUENCY = "IODD_Definition_Label_Frequency";
        public static readonly string ENCODER_ROTATION = "IODD_Definition_Label_Rotation";
        public static readonly string ENCODER_FREQUENCY_MEASUREMENT = "IODD_Definition_Label_Frequency_Measurement";
        public static readonly string ENCODER_FREQ_UNIT = "Hz";
        public static readonly string SIO_INPUT = "IODD_Definition_Label_Input";
        /// <summary>
        /// Only changed through IODDInfo or the constructor, so the IODD-derived state stays in
        /// step with the dictionaries built from it.
        /// </summary>
        [XmlIgnore]
        private IODD.IODD? _ioddInfo = null;
        // Propertyで置き換えられるFieldを使わないため警告抑制
#pragma warning disable CS0414 // フィールドは割り当てられていますが、その値は使用されていません
        private int _processDataInLength = 0;
        /// <summary>
        /// Receives the last computed maximum bit end from the ProcessDataOutLength getter; values
        /// assigned through the setter are replaced on the next read.
        /// </summary>
        private int _processDataOutLength = 0;
#pragma warning restore CS0414 // フィールドは割り当てられていますが、その値は使用されていません
        /// <summary>
        /// Backing field for CurrentCondition; it is the key into pdInDict and pdOutDict.
        /// </summary>
        private string? _currentCondition;

        [XmlIgnore]
        public IODD.IODD? IODDInfo
        {
            get => _ioddInfo;
            // Assigning null keeps the previous PdCondition and dictionaries, because both helpers
            // return early when no IODD is present.
            set
            {
                _ioddInfo = value;
                // PdCondition must come from the first process-data entry before the dictionaries
                // are rebuilt; the second call also sets CurrentCondition, which swaps in the
                // active lists.
                GetProcessDataConditionFromIODDInfo();
                SetProcessDataDictionaryByCondition();
            }
        }

        public string Label { get; set; } = string.Empty;
        public Endian PdEndian { get; set; } = Endian.Little;
        public Condition? PdCondition { get; set; } = new Condition();
        /// <summary>
        /// The getter never returns the stored field; it recomputes the byte count from the active
        /// pdInList on every read, so the result follows CurrentCondition.
        /// </summary>
        public int ProcessDataInLength
        {
            get
            {
                if (this.pdInList == null || this.pdInList.Count == 0)
                {
                    return 0;
                }
                // Each entry ends at BitOffset plus BitLength, with a BooleanT counted as one bit;
                // the largest end is the bit length of the whole block.
                int len = this.pdInList.Max(pd => pd.BitOffset + (pd.Type != "BooleanT" ? pd.BitLength : 1));
                _processDataInLength = len;
                // Rounds bits up to whole bytes: a largest end of 12 bits gives (12 + 7) / 8 = 2
                // bytes, and exactly 16 bits also gives 2.
                int nBytes = (_processDataInLength + 7) / 8;
                return nBytes;
            }
            // Stored only; the getter ignores this value.
            set => _processDataInLength = value;
        }
        public int ProcessDataOutLength
        {
            get
            {
                if (this.pdOutList == null || this.pdOutList.Count == 0)
                {
                    return 0;
                }
                // Same bit-end rule as the input side and as PackProcessDataOut, so this byte
                // count matches the buffer size PackProcessDataOut allocates.
                int len = this.pdOutList.Max(pd => pd.BitOffset + (pd.Type != "BooleanT" ? pd.BitLength : 1));
                _processDataOutLength = len;
                int nBytes = (_processDataOutLength + 7) / 8;
                return nBytes;
            }
            set => _processDataOutLength = value;
        }

        [XmlIgnore]
        public List<ProcessData>? pdInList { get; set; }
        [XmlIgnore]
        public List<ProcessData>? pdOutList { get; set; }
        /// <summary>
        /// Selects which condition's lists are active; the lists are shared with the dictionaries,
        /// so values decoded into pdInList are also visible through pdInDict.
        /// </summary>
        public string? CurrentCondition
        {
            get => _currentCondition;
            set
            {
                _currentCondition = value;
                // A null or empty condition leaves no active lists, so decoding and packing return
                // null until a condition is set again.
                if (string.IsNullOrEmpty(_currentCondition))
                {
                    pdInList = null;
                    pdOutList = null;
                    return;
                }
                // A condition with no matching key clears that side's list rather than keeping the
                // previous one; the input and output sides are looked up independently.
                if (this.pdInDict.ContainsKey(_currentCondition))
                {
                    pdInList = this.pdInDict[_currentCondition];
                }
                else
                {
                    pdInList = null;
                }
                if (this.pdOutDict.ContainsKey(_currentCondition))
                {
                    pdOutList = this.pdOutDict[_currentCondition];
                }
                else
                {
                    pdOutList = null;
                }
            }
        }

        /// <summary>
        /// XML form of pdInDict, which itself is ignored by the serializer; assigning this does not
        /// refresh pdInList, which only changes when CurrentCondition is set afterward.
        /// </summary>
        [XmlElement("PdInDict")]
        public SerializableDictionary<string, List<ProcessData>>? PdInDictXml
        {
            get => new SerializableDictionary<string, List<ProcessData>>(pdInDict);
            // A missing PdInDict element yields an empty dictionary instead of null, so later
            // lookups through CurrentCondition never see a null dictionary.
            set => pdInDict = value?.ToDictionary() ?? new Dictionary<string, List<ProcessData>>();
        }

        [XmlElement("PdOutDict")]
        public SerializableDictionary<string, List<ProcessData>>? PdOutDictXml
        {
            get => new SerializableDictionary<string, List<ProcessData>>(pdOutDict);
            set => pdOutDict = value?.ToDictionary() ?? new Dictionary<string, List<ProcessData>>();
        }

        public List<IOL_Parameter>? parameterInfoList { get; set; }
        public List<IOL_Parameter>? thresholdList { get; set; }
        /// <summary>
        /// Holds a private copy of the last raw input; both decoding paths may reverse it in place,
        /// so after decoding it is in the reversed order when PdEndian is Little.
        /// </summary>
        [XmlIgnore]
        public byte[] pdIn { get; set; }
        [XmlIgnore]
        public byte[] pdOut { get; set; }
        /// <summary>
        /// Maps a condition value from the IODD to that condition's input ProcessData list; filled
        /// by SetProcessDataDictionaryByCondition or from XML.
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<ProcessData>> pdInDict { get; set; } = new Dictionary<string, List<ProcessData>>();
        [XmlIgnore]
        public Dictionary<string, List<ProcessData>> pdOutDict { get; set; } = new Dictionary<string, List<ProcessData>>();
        public int VendorId { get; set; } = 0;
        public int DeviceId { get; set; } = 0;

        [XmlIgnore]
        public bool DeviceExist { get; set; } = false;

        /// <summary>
        /// Setting CurrentCondition to "0" runs while pdInDict is still empty, so pdInList and
        /// pdOutList end up null after construction, replacing the empty lists assigned just above.
        /// </summary>
        public IOL_Device()
        {
            _ioddInfo = null;
            this.Label = string.Empty;
            this.PdEndian = Endian.Little;
            this.PdCondition = new Condition();
            this.ProcessDataInLength = 0;
            this.ProcessDataOutLength = 0;
            this.pdInList = new List<ProcessData>();
            this.pdOutList = new List<ProcessData>();
            this.parameterInfoList = new List<IOL_Parameter>();
            this.thresholdList = new List<IOL_Parameter>();
            this.pdIn = Array.Empty<byte>();
            this.pdOut = Array.Empty<byte>();
            this.CurrentCondition = "0";
            this.pdInDict = new Dictionary<string, List<ProcessData>>();
            this.pdOutDict = new Dictionary<string, List<ProcessData>>();
            this.VendorId = 0;
            this.DeviceId = 0;
            this.DeviceExist = false;

            // Load nlog.config
            LogManager.Setup().LoadConfigurationFromFile(".\\NLog.config");
        }

        /// <summary>
        /// プロセスデータの取得(プロセスデータ入力)
        /// </summary>
        /// <param name="data"></param>
        /// <param name="devType"></param>
        /// <returns></returns>
        public List<ProcessData>? UnpackProcessDataIn(byte[] data, uint devType)
        {
            // Empty input is rejected here, which is what lets both decoding paths index pdIn[0]
            // or its last byte without an empty check.
            if (data == null || data.Length == 0)
            {
                logger.Error("UnpackProcessDataIn() input data is null or empty.");
                return null;
            }
            try
            {
                // Copying keeps the caller's array intact, because the decoders below reverse pdIn
                // in place for little-endian data.
                this.pdIn = new byte[data.Length];
                Array.Copy(data, this.pdIn, data.Length);
            }
            catch (Exception ex)
            {
                logger.Error(ex.ToString());
                return null;
            }

            // IO-Link Device
            if (devType == (uint)DeviceType.IO_Link_Device)
            {
                // IO-Link decoding needs the IODD-derived pdInList, so a device without an IODD,
                // or with no process-data definitions, cannot be decoded.
                if (_ioddInfo == null)
                {
                    logger.Error("UnpackProcessDataIn() IODDInfo is null.");
                    return null;
                }
                if (_ioddInfo.ProcessDataInfoList.Count == 0)
                {
                    logger.Error("UnpackProcessDataIn() ProcessDataInfoList is empty.");
                    return null;
                }
                // The IODD's process-data list is checked here, but the layout actually used is
                // the active pdInList chosen by CurrentCondition.
                return UpdateProcessDataIn();
            }
            // IO-Link Device 以外
            else
            {
                // Every devType other than IO_Link_Device takes this path, including
                // IO_Link_Device_None, SIO, None and any unknown value.
                return UpdateProcessDataInSIO(devType);
            }
        }

        /// <summary>
        /// プロセスデータの生成(プロセスデータ出力)
        /// </summary>
        /// <returns></returns>
        public byte[]? PackProcessDataOut()
        {
            // Without an active output list there is no layout to pack, so null is returned rather
            // than an empty buffer.
            if (this.pdOutList == null || this.pdOutList.Count == 0)
            {
                return null;
            }

            // 最大ビットオフセットを計算
            int maxBitOffset = 0;
            foreach (var pd in this.pdOutList)
            {
                // Same end-bit rule as ProcessDataOutLength: an entry at offset 8 with 8 bits ends
                // at 16, giving a 2-byte buffer below.
                int pdMaxBit = pd.BitOffset + (pd.Type != "BooleanT" ? pd.BitLength : 1);
                if (pdMaxBit > maxBitOffset)
                {
                    maxBitOffset = pdMaxBit;
                }
            }
            // バイト配列のサイズを計算
            int maxByteOffset = (maxBitOffset + 7) / 8;

            // New byte arrays start zeroed, so bits of entries that are skipped or false stay 0
            // and values are only ORed in.
            byte[] dataArray = new byte[maxByteOffset];

            try
            {
                int bitOffset = 0;
                foreach (var pd in this.pdOutList)
                {
                    // One missing value aborts the whole packing, so the device never receives a
                    // partial output image.
                    if (pd.Data == null)
                    {
                        logger.Error("PackProcessDataOut() pd.Data is null for Type: " + pd.Type);
                        return null;
                    }
                    bitOffset = pd.BitOffset;

                    int uintValue = 0;
                    if (pd.Type == "BooleanT")
                    {
                        // A non-bool Data throws an invalid cast here, which the catch below turns
                        // into a null result.
                        uintValue = (bool)pd.Data == true ? 1 : 0;
                    }
                    else if (pd.Type == "IntegerT" || pd.Type == "UIntegerT")
                    {
                        // Unsigned values above int.MaxValue make this conversion throw, so
                        // packing then returns null; only the low BitLength bits are written
                        // below.
                        uintValue = Convert.ToInt32(pd.Data);
                    }
                    else if (pd.Type == "OctetStringT" || pd.Type == "StringT" || pd.Type == "TimeT" || pd.Type == "TimeSpanT")
                    {
                        // Non-string Data is skipped silently and its bytes stay zero; this branch
                        // writes bytes directly and the bit loop below does nothing for these
                        // types.
                        if (pd.Data is string str)
                        {
                            // strをbyte配列に変換し、dataArrayに挿入する。
                            byte[] strBytes = System.Text.Encoding.ASCII.GetBytes(str);
                            // The copy is capped at the bytes left from the entry's start byte to
                            // the buffer end, so a long string is cut off instead of overflowing.
                            int byteLength = Math.Min(strBytes.Length, maxByteOffset - bitOffset / 8);
                            Array.Copy(strBytes, 0, dataArray, bitOffset / 8, byteLength);
                        }
                    }
                    else if (pd.Type == "Float32T")
                    {
                        // Only a boxed float is written; a double or other numeric Data leaves the
                        // field zero.
                        if (pd.Data is float fVal)
                        {
                            // floatをbyte配列に変換し、dataArrayに挿入する。
                            byte[] fBytes = BitConverter.GetBytes(fVal);
                            int byteLength = Math.Min(fBytes.Length, maxByteOffset - bitOffset / 8);
                            // BitConverter gives host byte order, so on a little-endian host the
                            // bytes are reversed to put the most significant byte first before
                            // copying.
                            if (BitConverter.IsLittleEndian)
                            {
                                Array.Reverse(fBytes);
                            }
                            Array.Copy(fBytes, 0, dataArray, bitOffset / 8, byteLength);
                        }
                        // The float bytes are already placed, so the bit-level loop below is
                        // skipped for this entry.
                        continue;
                    }
                    else
                    {
                        // Unrecognised types contribute nothing to the buffer and do not stop
                        // packing.
                        continue;
                    }

                    if (pd.Type == "IntegerT" || pd.Type == "UIntegerT")
                    {
                        // For integer types this is always pd.BitLength; the BooleanT case cannot
                        // reach this branch.
                        int bitLength = pd.Type != "BooleanT" ? pd.BitLength : 1;

                        for (int bl = 0; bl < bitLength; bl++)
                        {
                            // Bits are written most significant first and placed as booleans are:
                            // indexed from the end of the buffer and counted from the low bit. For
                            // example, a 4-bit value 0b1010 at offset 4 in a 1-byte buffer sets
                            // bits 7 and 5 of byte 0.
                            int byteIndex = maxByteOffset - (bitOffset + bitLength - 1 - bl) / 8 - 1;
                            int bitIndex = (bitOffset + bitLength - 1 - bl) % 8;

                            if (((uintValue >> (bitLength - 1 - bl)) & 1) == 1)
                            {
                                dataArray[byteIndex] |= (byte)(1 << bitIndex);
                            }
                        }
                    }
                    else if (pd.Type == "BooleanT")
                    {
                        // Booleans count bytes from the end of the buffer and bits from the low
                        // bit: offset 9 in a 2-byte buffer gives byte index 2 - 1 - 1 = 0 and bit
                        // 1, which lands in byte 1 after the little-endian reversal below.
                        int byteIndex = maxByteOffset - bitOffset / 8 - 1;
                        int bitIndex = bitOffset % 8;
                        if (uintValue == 1)
                        {
                            dataArray[byteIndex] |= (byte)(1 << bitIndex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.ToString());
                return null;
            }

            // Reversing the whole buffer turns the end-indexed layout into the order sent for
            // little-endian devices; Big returns the buffer as built.
            if (this.PdEndian == Endian.Little)
            {
                Array.Reverse(dataArray);
            }
            else if (this.PdEndian == Endian.ByteSwap && dataArray.Length == 2)
            {
                // ByteSwap swaps only when the buffer is exactly 2 bytes; for any other length the
                // buffer is returned as built.
                byte tmp = dataArray[0];
                dataArray[0] = dataArray[1];
                dataArray[1] = tmp;
            }

            return dataArray;
        }

        /// <summary>
        /// Rebuilds parameterInfoList from the IODD definitions, merges entries that share an
        /// index, subindex and button value, then sorts and removes duplicates; returns false when
        /// there is no IODD, no definitions or nothing left to sort.
        /// </summary>
        public bool GetParameterList()
        {
            if (_ioddInfo == null)
            {
                logger.Error("GetParameterList() IODDInfo is null.");
                return false;
            }
            if (_ioddInfo.ParameterInfoList.Count == 0)
            {
                logger.Error("GetParameterList() ParameterInfoList is empty.");
                return false;
            }

            // ここでパラメータを再取得するため、イベントが発生して最新状態に更新しても変更分が破棄される
            // 一旦元のリストをクリアしてから再設定
            parameterInfoList.Clear();
            // Records the first definition seen for each (Index, Subindex, ButtonValue) key;
            // because the list was just cleared, any match found below comes from an earlier
            // iteration of this loop.
            var processedKeys = new Dictionary<(int Index, int Subindex, string? ButtonValue), DeviceParameterInfo>();
            foreach (var param in _ioddInfo.ParameterInfoList)
            {
                if (param == null) continue;
                // Matching includes the button value, so definitions for different buttons on the
                // same index and subindex remain separate entries.
                var existingIOLParam = this.parameterInfoList.FirstOrDefault(p => p.ParameterInfo.Index == param.Index && p.ParameterInfo.Subindex == param.Subindex && p.ParameterInfo.Button.ButtonValue == param.Button.ButtonValue);
                // 上記で再取得すれば、ここでレコードを見つけられることは基本的になくなる
                if (existingIOLParam != null && param.HasCondition)
                {
                    // 既存のパラメータがある場合
                    if (processedKeys.ContainsKey((param.Index, param.Subindex, param.Button.ButtonValue)))
                    {
                        // Enabled flags are only ever turned on while merging, so an entry counts
                        // as enabled if any merged definition enabled it.
                        if (param.IsProjectParameterEnabled && !existingIOLParam.ParameterInfo.IsProjectParameterEnabled)
                        {
                            existingIOLParam.ParameterInfo.IsProjectParameterEnabled = true;
                        }
                        if (param.IsDeviceParameterEnabled && !existingIOLParam.ParameterInfo.IsDeviceParameterEnabled)
                        {
                            existingIOLParam.ParameterInfo.IsDeviceParameterEnabled = true;
                        }
                    }
                    // Project-side scaling and unit come from the latest definition that has the
                    // project parameter enabled; the device-side block below follows the same
                    // rule.
                    if (param.IsProjectParameterEnabled)
                    {
                        existingIOLParam.ParameterInfo.Offset = param.Offset;
                        existingIOLParam.ParameterInfo.Gradient = param.Gradient;
                        existingIOLParam.ParameterInfo.DisplayFormat = param.DisplayFormat;
                        existingIOLParam.ParameterInfo.Unit = param.Unit;
                    }
                    if (param.IsDeviceParameterEnabled)
                    {
                        existingIOLParam.ParameterInfo.DeviceOffset = param.DeviceOffset;
                        existingIOLParam.ParameterInfo.DeviceGradient = param.DeviceGradient;
                        existingIOLParam.ParameterInfo.DeviceDisplayFormat = param.DeviceDisplayFormat;
                        existingIOLParam.ParameterInfo.DeviceUnit = param.DeviceUnit;
                    }
                    // Name, description and button text are taken from the last definition with
                    // either flag enabled.
                    if (param.IsProjectParameterEnabled || param.IsDeviceParameterEnabled)
                    {
                        existingIOLParam.ParameterInfo.Name = param.Name;
                        existingIOLParam.ParameterInfo.Description = param.Description;
                        existingIOLParam.ParameterInfo.Button.Label = param.Button.Label;
                        existingIOLParam.ParameterInfo.Button.ButtonValue = param.Button.ButtonValue;
                    }
                }
                else
                {
                    // 新規追加
                    this.parameterInfoList.Add(new IOL_Parameter { ParameterInfo = param });
                }

                // Only the first definition per key is recorded; later ones with the same key
                // leave the stored definition unchanged.
                if (!processedKeys.ContainsKey((param.Index, param.Subindex, param.Button.ButtonValue)))
                {
                    processedKeys[(param.Index, param.Subindex, param.Button.ButtonValue)] = param;
                }
            }
            // Sort
            if (!SortParameterList(true))
            {
                // An empty list also makes sorting fail, so an IODD whose definitions are all null
                // makes this method return false.
                logger.Error("SortParameterList() failed.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// パラメータリストを整列する
        /// ・Index と Subindex で昇順に整列
        /// ・Buttonで "<value> <parameter>" パターンは、整数値順
        /// ・removeがtrueのとき、
        ///   とりあえず同じIndex_Subindexの組で1つしか残さないために、後着を削除
        /// </summary>
        private bool SortParameterList(bool remove = false)
        {
            if (_ioddInfo == null)
            {
                logger.Error("SortParameterList() IODDInfo is null.");
                return false;
            }
            // Logged as an error and reported as failure so GetParameterList does not report
            // success for an empty list.
            if (parameterInfoList.Count == 0)
            {
                logger.Error("SortParameterList() ParameterInfoList is empty.");
                return false;
            }

            // IndexとSubindexで昇順に整列し、ButtonがIntの場合は値順に整列
            parameterInfoList = parameterInfoList
                .OrderBy(p => p.ParameterInfo.Index)
                .ThenBy(p => p.ParameterInfo.Subindex)
                .ThenBy(p =>
                {
                    // The (isInt, val) key puts non-numeric button values first (false sorts
                    // before true) and numeric ones in value order, so "abc", "10" and "3" sort as
                    // "abc", "3", "10"; OrderBy is stable, so ties keep their earlier order.
                    bool isInt = int.TryParse(p.ParameterInfo.Button.ButtonValue, out int val);
                    return (isInt, val);
                })
                .ToList();

            // Removal keeps the first entry for each (Index, Subindex, ButtonValue) key after
            // sorting, which is the one that came first in the IODD order for that key.
            if (remove)
            {
                var newparameterInfoList = new List<IOL_Parameter>();
                var processedKeys = new HashSet<(int, int, string?)>();
                foreach (var param in parameterInfoList)
                {
                    var key = (param.ParameterInfo.Index, param.ParameterInfo.Subindex, param.ParameterInfo.Button.ButtonValue);
                    // Entries at subindex 0 on parameters without subindex access are always kept,
                    // even when their key repeats.
                    if (!processedKeys.Contains(key) || (param.ParameterInfo.Subindex == 0 && !param.ParameterInfo.SubIndexAccessSupported))
                    {
                        newparameterInfoList.Add(param);
                        processedKeys.Add(key);
                    }
                }
                parameterInfoList = newparameterInfoList;
            }

            return true;
        }

		/// <summary>
		/// Threshold candidates are writable integer or float parameters of at least 16 bits that
		/// have a named value range.
		/// </summary>
		public List<IOL_Parameter>? GetThresholdListFromParameter()
		{
			if (this._ioddInfo == null)
			{
				logger.Error("GetParameterListByCondition() IODDInfo is null.");
				return null;
			}

            // Clearing empties the list object returned by an earlier call before a new list
            // replaces it, so callers holding that earlier result see it become empty.
            thresholdList.Clear();
			thresholdList = (from pi in this._ioddInfo.ParameterInfoList
							 where (pi.Datatype == "IntegerT" || pi.Datatype == "UIntegerT" || pi.Datatype == "Float32T") && pi.AccessRights == "rw"
							 && pi.BitLength >= 16 && !string.IsNullOrEmpty(pi.ValueRange.Name)
							 select new IOL_Parameter() { ParameterInfo = pi }).ToList();
            return thresholdList;
		}

        /// <summary>
        /// ProcessDataの条件コードを取得する
        /// </summary>
        /// <returns></returns>
        private bool GetProcessDataConditionFromIODDInfo()
        {
            // Leaves PdCondition unchanged when there is nothing to read; the IODDInfo setter
            // ignores the return value.
            if (_ioddInfo == null)
            {
                return false;
            }
            if (_ioddInfo.ProcessDataInfoList.Count == 0)
            {
                return false;
            }
            // Only the first process-data definition sets the condition, regardless of how many
            // conditions the IODD lists.
            PdCondition = _ioddInfo.ProcessDataInfoList[0].Condition;
            return true;
        }

        /// <summary>
        /// ProcessDataの条件コードに基づいて、辞書を初期化する
        /// </summary>
        private void SetProcessDataDictionaryByCondition()
        {
            // Each early return keeps the existing dictionaries and CurrentCondition, so a device
            // without conditional process data keeps its previous layout.
            if (_ioddInfo == null)
            {
                return;
            }
            if (_ioddInfo.ProcessDataInfoList.Count == 0)
            {
                return;
            }
            if (_ioddInfo.ProcessDataInfoList[0].Condition == null)
            {
                return;
            }
            try
            {
                // Both dictionaries are rebuilt from scratch so no condition from a previous IODD
                // survives.
                pdInDict.Clear();
                pdOutDict.Clear();
                foreach (var item in _ioddInfo.ProcessDataInfoList)
                {
                    // Assumes every entry has a Condition; a missing one throws and is only logged
                    // by the catch below, leaving the dictionaries partly filled.
                    string conditionKey = item.Condition.Value;
                    // An empty condition value stops the rebuild: entries after it are not added
                    // and CurrentCondition is not updated.
                    if (string.IsNullOrEmpty(conditionKey))
                    {
                        return;
                    }
                    // For repeated condition values the first entry's list wins; the lists are
                    // stored by reference, so decoding writes into the IODD's own ProcessData
                    // objects.
                    if (!pdInDict.ContainsKey(conditionKey))
                    {
                        pdInDict.Add(conditionKey, item.pdInList);
                    }
                    if (!pdOutDict.ContainsKey(conditionKey))
                    {
                        pdOutDict.Add(conditionKey, item.pdOutList);
                    }
                }
                // Selecting the first condition here makes its lists active through the
                // CurrentCondition setter.
                CurrentCondition = _ioddInfo.ProcessDataInfoList[0].Condition.Value;
            }
            catch (Exception ex)
            {
                logger.Error(ex.ToString());
            }
            return;
        }


        /// <summary>
        /// IO-Link Device 以外の場合のプロセスデータの取得
        /// </summary>
        /// <param name="devType"></param>
        /// <returns></returns>
        private List<ProcessData>? UpdateProcessDataInSIO(uint devType)
        {
            // Little <--> Big 切替
            List<ProcessData> pdInList = new List<ProcessData>();
            // Reversal happens in place on pdIn, so every offset below refers to the byte order
            // after reversal.
            if (PdEndian == Endian.Little)
            {
                Array.Reverse(this.pdIn);
            }

            // エンコーダ
            if (devType == (uint)DeviceType.ABZ)
            {
                // ABZ layout: 16-bit signed counter in bytes 0-1, 32-bit rotation in bytes 2-5,
                // 32-bit frequency in bytes 6-9, each read in host byte order.
                ProcessData pd_01 = new ProcessData();
                pd_01.BitOffset = 0;
                pd_01.BitLength = 16;
                pd_01.Type = "IntegerT";
                pd_01.Name = ENCODER_COUNTER;
                pd_01.Unit = "";
                // A field whose bytes are not all present is reported as 0 instead of failing the
                // whole list.
                pd_01.Data = (this.pdIn.Length >= 2) ? BitConverter.ToInt16(this.pdIn, 0) : 0;
                pdInList.Add(pd_01);

                ProcessData pd_02 = new ProcessData();
                pd_02.BitOffset = 16;
                pd_02.BitLength = 32;
                pd_02.Type = "UIntegerT";
                pd_02.Name = ENCODER_ROTATION;
                pd_02.Unit = "";
                pd_02.Data = (this.pdIn.Length >= 6) ? BitConverter.ToUInt32(this.pdIn, 2) : 0;
                pdInList.Add(pd_02);

                ProcessData pd_03 = new ProcessData();
                pd_03.BitOffset = 48;
                pd_03.BitLength = 32;
                pd_03.Type = "UIntegerT";
                pd_03.Name = ENCODER_FREQUENCY;
                pd_03.Unit = ENCODER_FREQ_UNIT;
                pd_03.Data = (this.pdIn.Length >= 10) ? BitConverter.ToUInt32(this.pdIn, 6) : 0;
                pdInList.Add(pd_03);
            }
            else if (devType == (uint)DeviceType.AB || devType == (uint)DeviceType.SINGLE)
            {
                // AB and SINGLE layout: a 48-bit signed counter in bytes 0-5 followed by a 32-bit
                // frequency in bytes 6-9.
                ProcessData pd_01 = new ProcessData();
                pd_01.BitOffset = 0;
                pd_01.BitLength = 48;
                pd_01.Type = "IntegerT";
                pd_01.Name = ENCODER_COUNTER;
                pd_01.Unit = "";
                // The counter bytes are staged in a 6-byte buffer so a shorter input leaves the
                // missing high bytes zero.
                byte[] tmpData = new byte[6];
                Array.Copy(this.pdIn, 0, tmpData, 0, Math.Min(6, this.pdIn.Length));
                byte[] dataToConvert = new byte[8];

                // 負数が含まれる可能性のある場合のバイナリ変換余白を埋める処理
                int actualLength = this.pdIn.Length < 6 ? this.pdIn.Length : 6;
                // If the top counter byte has its high bit set the value is negative, so the upper
                // bytes of the 8-byte buffer are filled with 0xFF to sign-extend it; for example,
                // six bytes FE FF FF FF FF FF become -2 rather than 281474976710654.
                if ((tmpData[actualLength - 1] & 0x80) != 0)
                {
                    for (int i = actualLength; i < 8; i++)
                    {
                        dataToConvert[i] = 0xFF;
                    }
                }
                Array.Copy(tmpData, 0, dataToConvert, 0, 6);

                // The eight bytes are read in host byte order, which gives a correct signed value
                // on a little-endian host.
                pd_01.Data = BitConverter.ToInt64(dataToConvert, 0);
                pdInList.Add(pd_01);

                ProcessData pd_02 = new ProcessData();
                pd_02.BitOffset = 48;
                pd_02.BitLength = 32;
                pd_02.Type = "UIntegerT";
                pd_02.Name = ENCODER_FREQUENCY;
                pd_02.Unit = ENCODER_FREQ_UNIT;
                pd_02.Data = (this.pdIn.Length >= 10) ? BitConverter.ToUInt32(this.pdIn, 6) : 0;
                pdInList.Add(pd_02);
            }
            else if (devType == (uint)DeviceType.FREQ || devType == (uint)DeviceType.HIFREQ)
            {
                // Frequency devices send a single 32-bit unsigned frequency in bytes 0-3.
                ProcessData pd_01 = new ProcessData();
                pd_01.BitOffset = 0;
                pd_01.BitLength = 32;
                pd_01.Type = "UIntegerT";
                pd_01.Name = ENCODER_FREQUENCY_MEASUREMENT;
                pd_01.Unit = ENCODER_FREQ_UNIT;
                pd_01.Data = (this.pdIn.Length >= 4) ? BitConverter.ToUInt32(this.pdIn, 0) : 0;
                pdInList.Add(pd_01);
            }
            else
            {
                // All remaining types are treated as a switch input whose state is carried in a
                // single byte.
                ProcessData pd_01 = new ProcessData();
                pd_01.BitOffset = 0;
                pd_01.BitLength = 16;
                pd_01.Type = "StringT";
                pd_01.Name = SIO_INPUT;
                pd_01.Unit = "";
                if (this.pdIn.Length == 0) return null;
                // After the little-endian reversal above, pdIn[0] holds the last byte that was
                // received.
                int index = this.pdIn[0];
                if (index < 0 || index >= SIOStateString.Length) return null;
                pd_01.Data = SIOStateString[index];
                pdInList.Add(pd_01);
            }
            return pdInList;
        }


        /// <summary>
        /// IO-Link Device のプロセスデータの取得
        /// </summary>
        /// <returns></returns>
        private List<ProcessData>? UpdateProcessDataIn()
        {
            // A new list is used for iteration, but it holds the same ProcessData objects as
            // pdInList, so decoded values are written into the active list and its dictionary
            // entry too.
            var updatedList = new List<ProcessData>();

            try
            {

                // Input longer than 32 bytes is rejected outright rather than partly decoded.
                if (this.pdInList == null || this.pdInList.Count == 0 || this.pdIn == null || this.pdIn.Length > (32))
                {
                    return null;
                }

                // 値をコピー
                foreach (var item in this.pdInList)
                {
                    updatedList.Add(item);
                }

                // For little-endian data the whole buffer is reversed so that each BitOffset
                // counts from the front.
                if (PdEndian == Endian.Little)
                {
                    Array.Reverse(this.pdIn);
                }

                int index = 0;
                int byteIndex = 0;
                foreach (var item in updatedList)
                {
                    int charLen;
                    if (item.Type != "BooleanT")
                    {
                        // Field width rounds up to whole bytes, e.g. 12 bits read 2 bytes; a
                        // BooleanT reads the single byte that holds its bit.
                        charLen = ((item.BitLength + 7) / 8);

                    }
                    else
                    {
                        charLen = 1;
                    }
                    byteIndex = item.BitOffset / 8;
                    byte[] littleEndianValue = new byte[charLen];

                    // Items after the first one past the buffer end are not decoded and keep
                    // whatever Data they held before.
                    if (byteIndex > this.pdIn.Length)
                    {
                        break;
                    }

                    // A field that reaches past the end of pdIn makes this copy throw, and the
                    // catch turns that into a null result.
                    Buffer.BlockCopy(this.pdIn, byteIndex, littleEndianValue, 0, charLen);

                    // Big-endian fields arrive most significant byte first; reversing the slice
                    // lets the host-order read below work on a little-endian host.
                    if (PdEndian == Endian.Big)
                    {
                        if (charLen > 1)
                        {
                            Array.Reverse(littleEndianValue);
                        }
                    }

                    if (item.Type == "OctetStringT")
                    {
                        // Octet strings become uppercase hex without separators, e.g. bytes 0x12
                        // 0xAB become "12AB".
                        item.Data = BitConverter.ToString(littleEndianValue).Replace("-", "");
                    }
                    else if (item.Type == "StringT" || item.Type == "TimeT" || item.Type == "TimeSpanT")
                    {
                        string dataStr;
                        // A leading zero byte means an empty string; otherwise trailing NUL
                        // padding is trimmed from the ASCII text.
                        if (littleEndianValue[0] == 0)
                        {
                            dataStr = string.Empty;
                        }
                        else
                        {
                            dataStr = System.Text.Encoding.ASCII.GetString(littleEndianValue).TrimEnd('\0');
                        }
                        updatedList.ElementAt(index).Data = dataStr;
                    }
                    else
                    {
                        // Numeric fields of up to 4 bytes are zero-padded to 4 so one 32-bit read
                        // serves 8, 16, 24 and 32-bit widths.
                        byte[] tmpData = new byte[4];
                        Array.Clear(tmpData, 0, tmpData.Length);
                        Array.Copy(littleEndianValue, 0, tmpData, 0, littleEndianValue.Length);
                        uint dataU32 = BitConverter.ToUInt32(tmpData, 0);

                        // 外付けのシフト操作を実施する
                        // 4byte 境界を超えない限り途中ではみ出ることは無い
                        int start_bit = item.BitOffset % 8;

                        // Values are shifted down by BitOffset modulo 8 and masked to BitLength,
                        // so fields packed inside a byte are separated.
                        if (item.Type == "IntegerT")
                        {
                            // A 32-bit width uses the full mask directly, because shifting 1 left
                            // by 32 would wrap around.
                            uint mask = (item.BitLength == 32) ? uint.MaxValue : ((uint)1 << item.BitLength) - 1;
                            int integerData = ((int)(dataU32 >> start_bit)) & ((int)mask);
                            // The sign bit is the top bit of the field: a 4-bit raw value 14
                            // (0b1110) has it set, and ORing with ~0xF gives -2.
                            if ((integerData >> (item.BitLength - 1)) != 0)
                            {
                                integerData |= ~(int)mask;
                                // Negative values are boxed as sbyte, short or int by width, while
                                // non-negative values are always boxed as int.
                                if (item.BitLength <= 8) updatedList.ElementAt(index).Data = unchecked((sbyte)integerData);
                                else if (item.BitLength <= 16) updatedList.ElementAt(index).Data = unchecked((short)integerData);
                                else if (item.BitLength <= 32) updatedList.ElementAt(index).Data = unchecked((int)integerData);
                            }
                            else
                            {
                                updatedList.ElementAt(index).Data = integerData;
                            }
                        }
                        else if (item.Type == "UIntegerT")
                        {
                            // Unsigned results are always boxed as uint, whatever the field width.
                            ulong mask = (item.BitLength == 32) ? uint.MaxValue : (uint)((1 << item.BitLength) - 1);
                            updatedList.ElementAt(index).Data = (uint)((dataU32 >> start_bit) & mask);
                        }
                        else if (item.Type == "BooleanT")
                        {
                            // A boolean is just the bit at BitOffset modulo 8 within its byte.
                            updatedList.ElementAt(index).Data = false;
                            if (((dataU32 >> start_bit) & 1) == 1)
                            {
                                updatedList.ElementAt(index).Data = true;
                            }
                        }
                        else if (item.Type == "Float32T")
                        {
                            // A float needs exactly 4 bytes; any other width fails the whole
                            // decode.
                            if (littleEndianValue.Length != sizeof(float))
                            {
                                updatedList.ElementAt(index).Data = null;
                                logger.Warn("UpdateProcessDataIn() Float32T length is not 4byte: " + littleEndianValue.Length);
                                return null;
                            }
                            float data = BitConverter.ToSingle(littleEndianValue, 0);
                            updatedList.ElementAt(index).Data = data;
                        }
                        else
                        {
                            // An unknown type aborts the decode so no partial list is returned.
                            updatedList.ElementAt(index).Data = null;
                            logger.Warn("UpdateProcessDataIn() Unsupported Type: " + item.Type);
                            return null;
                        }
                    }
                    index++;

                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.ToString());
                return null;
            }

            // Any entry left without a value makes the whole result null, so callers either get
            // every field decoded or nothing.
            foreach (var pd in updatedList)
            {
                if (pd.Data == null)
                {
                    return null;
                }
            }
            return updatedList;
        }

    }
}
