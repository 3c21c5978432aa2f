/*
 * Plain data classes that hold one port's settings and process-data lists, plus rows addressed
 * either by byte and bit or by word. Their only code is constructors, and each one sets strings to
 * empty, numbers to zero and lists to new empty lists, so no property starts as null.
 */
using System.Collections.Generic;

namespace PLC_Linkage
{
    public class PortSettings
    {
        public int Port { get; set; }
        public string Portstring { get; set; }
        public IOL.IOL_Master.DeviceType DevType { get; set; }
        public IOL.IOL_Master.IOFunction IOFunc { get; set; }
        public int Endian { get; set; }
        public string VendorName { get; set; }
        public string DeviceName { get; set; }
        public string Label { get; set; }
        public List<IODD.ProcessData> PdInList { get; set; }
        public List<IODD.ProcessData> PdOutList { get; set; }
        /// <summary>
        /// The sizes and word counts are set separately, and nothing here derives one from another,
        /// so callers must keep them consistent.
        /// </summary>
        public int PdInSize { get; set; }
        public int PdOutSize { get; set; }
        public int PdInputWordCount { get; set; }
        public int PdOutputWordCount { get; set; }

        /// <summary>
        /// DevType and IOFunc both default to their IO_Link_Device members, and both lists start
        /// empty, so callers can add entries straight away.
        /// </summary>
        public PortSettings()
        {
            Port = 0;
            Portstring = string.Empty;
            DevType = IOL.IOL_Master.DeviceType.IO_Link_Device;
            IOFunc = IOL.IOL_Master.IOFunction.IO_Link_Device;
            Endian = 0;
            VendorName = string.Empty;
            DeviceName = string.Empty;
            Label = string.Empty;
            PdInList = new List<IODD.ProcessData>();
            PdOutList = new List<IODD.ProcessData>();
            PdInSize = 0;
            PdOutSize = 0;
            PdInputWordCount = 0;
            PdOutputWordCount = 0;
        }
    }

    /// <summary>
    /// Unlike CsvEntryWord, this row has both a byte address and a bit address, a type string, and
    /// a bit offset and length.
    /// </summary>
    public class CsvEntry
    {
        public string InOut { get; set; }
        public int ByteAddr { get; set; }
        public int BitAddr { get; set; }
        public string Comment { get; set; }
        public string Type { get; set; }
        public int BitOffset { get; set; }
        public int BitLength { get; set; }

        public CsvEntry()
        {
            InOut = string.Empty;
            ByteAddr = 0;
            BitAddr = 0;
            Comment = string.Empty;
            Type = string.Empty;
            BitOffset = 0;
            BitLength = 0;
        }
    }

    /// <summary>
    /// The word-addressed counterpart of CsvEntry, with WordAddr and WordOffset but no bit address
    /// or type.
    /// </summary>
    public class CsvEntryWord
    {
        public string InOut { get; set; }
        public int WordAddr { get; set; }
        public string Comment { get; set; }
        public int WordOffset { get; set; }
        public int BitLength { get; set; }

        public CsvEntryWord()
        {
            InOut = string.Empty;
            WordAddr = 0;
            Comment = string.Empty;
            WordOffset = 0;
            BitLength = 0;
        }
    }
}
