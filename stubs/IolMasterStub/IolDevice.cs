// Stand-in of the IO-Link master device: one IO-Link device on a port, its objects laid out by its IODD.
using System.Text;
using System.Xml.Linq;

namespace IolMasterStub
{
    /// <summary>
    /// Holds every variable the device IODD declares (its own and the standard ones it refers to)
    /// as big-endian bytes of the IODD's length, starting at the IODD defaults. Bit offsets count
    /// from the lowest bit of the last byte, as IO-Link does. Index 2 (system command) acts on
    /// the device: 0x7E/0x7F switch the locator, 0x82 restores the factory parameters.
    /// </summary>
    public class IolDevice
    {
        private const int SystemCommandIndex = 2;
        private static readonly XNamespace ns = "http://www.io-link.com/IODD/2010/10";
        private static readonly XNamespace xsi = "http://www.w3.org/2001/XMLSchema-instance";

        private class Item
        {
            public int BitOffset, BitLength;
            public string Type;
        }

        private class DeviceObject
        {
            public string Type;
            public byte[] Default, Value;
            public Dictionary<int, Item> Items = new Dictionary<int, Item>();
        }

        private readonly Dictionary<int, DeviceObject> objects = new Dictionary<int, DeviceObject>();
        private readonly Dictionary<string, XElement> datatypes = new Dictionary<string, XElement>();
        private ushort processCounter;

        public int VendorId { get; }
        public int DeviceId { get; }
        public int ProcessInLength { get; }
        public int ProcessOutLength { get; }
        public bool LocatorOn { get; private set; }

        public IolDevice(string ioddFile, string standardFile = null)
        {
            var iodd = XDocument.Load(ioddFile);
            standardFile ??= Directory.GetFiles(Path.GetDirectoryName(Path.GetFullPath(ioddFile)), "*StandardDefinitions*.xml").FirstOrDefault();
            var std = standardFile != null ? XDocument.Load(standardFile) : new XDocument(new XElement("none"));
            foreach (var doc in new[] { iodd, std })
            {
                foreach (var dt in doc.Descendants(ns + "DatatypeCollection").Elements(ns + "Datatype"))
                {
                    datatypes.TryAdd((string)dt.Attribute("id"), dt);
                }
            }
            var identity = iodd.Descendants(ns + "DeviceIdentity").First();
            VendorId = (int)identity.Attribute("vendorId");
            DeviceId = (int)identity.Attribute("deviceId");
            ProcessInLength = ProcessLength(iodd, "ProcessDataIn");
            ProcessOutLength = ProcessLength(iodd, "ProcessDataOut");

            var stdVariables = std.Descendants(ns + "Variable").ToDictionary(v => (string)v.Attribute("id"));
            var collection = iodd.Descendants(ns + "VariableCollection").FirstOrDefault();
            foreach (var element in collection?.Elements() ?? Enumerable.Empty<XElement>())
            {
                XElement variable = element;
                if (element.Name == ns + "StdVariableRef")
                {
                    if (!stdVariables.TryGetValue((string)element.Attribute("id"), out variable))
                    {
                        continue;
                    }
                }
                else if (element.Name != ns + "Variable")
                {
                    continue;
                }
                AddObject(variable, element);
            }
        }

        /// <summary>The device IODDs in a folder: files that hold a DeviceIdentity.</summary>
        public static IEnumerable<string> FindDeviceIodds(string folder)
        {
            return Directory.GetFiles(folder, "*.xml", SearchOption.AllDirectories).OrderBy(f => f)
                .Where(f => XDocument.Load(f).Descendants(ns + "DeviceIdentity").Any());
        }

        /// <summary>Whole object for subindex 0, else the record or array item.</summary>
        public byte[] Read(int index, int sub)
        {
            if (!objects.TryGetValue(index, out var obj))
            {
                return null;
            }
            if (sub == 0)
            {
                return (byte[])obj.Value.Clone();
            }
            if (!obj.Items.TryGetValue(sub, out var item))
            {
                return null;
            }
            var data = new byte[(item.BitLength + 7) / 8];
            for (int bit = 0; bit < item.BitLength; bit++)
            {
                SetBit(data, bit, GetBit(obj.Value, item.BitOffset + bit));
            }
            return data;
        }

        public bool Write(int index, int sub, byte[] data)
        {
            if (!objects.TryGetValue(index, out var obj))
            {
                return false;
            }
            if (sub == 0)
            {
                // A write is padded or cut to the object's length and stored even when its length,
                // value range or access rights do not match the IODD; an IO-Link device rejects
                // such a write with an ISDU error instead of storing it.
                obj.Value = Fit(data, obj.Value.Length, obj.Type);
            }
            else
            {
                if (!obj.Items.TryGetValue(sub, out var item))
                {
                    return false;
                }
                var itemData = Fit(data, (item.BitLength + 7) / 8, item.Type);
                for (int bit = 0; bit < item.BitLength; bit++)
                {
                    SetBit(obj.Value, item.BitOffset + bit, GetBit(itemData, bit));
                }
            }
            if (index == SystemCommandIndex)
            {
                RunSystemCommand(obj.Value[^1]);
            }
            return true;
        }

        /// <summary>
        /// Process data in, in the IODD's length: the count of reads so far as a 16-bit big-endian
        /// number in its first two bytes, the rest zero.
        /// </summary>
        public byte[] NextProcessDataIn()
        {
            processCounter++;
            var data = new byte[Math.Max(2, ProcessInLength)];
            data[0] = (byte)(processCounter >> 8);
            data[1] = (byte)processCounter;
            return data[..ProcessInLength];
        }

        private void RunSystemCommand(byte command)
        {
            switch (command)
            {
                case 0x7E:
                    LocatorOn = true;
                    break;
                case 0x7F:
                    LocatorOn = false;
                    break;
                case 0x82:
                    foreach (var obj in objects.Values)
                    {
                        obj.Value = (byte[])obj.Default.Clone();
                    }
                    break;
            }
        }

        private void AddObject(XElement variable, XElement reference)
        {
            var datatype = Resolve(variable);
            if (datatype == null)
            {
                return;
            }
            var obj = new DeviceObject { Type = TypeOf(datatype) };
            int bits = BitLength(datatype);
            if (reference.Attribute("fixedLengthRestriction") != null)
            {
                bits = (int)reference.Attribute("fixedLengthRestriction") * 8;
            }
            obj.Default = new byte[Math.Max(1, (bits + 7) / 8)];
            if (obj.Type == "RecordT")
            {
                foreach (var ri in datatype.Elements(ns + "RecordItem"))
                {
                    var itemType = Resolve(ri);
                    obj.Items[(int)ri.Attribute("subindex")] = new Item { BitOffset = (int)ri.Attribute("bitOffset"), BitLength = BitLength(itemType), Type = TypeOf(itemType) };
                }
            }
            else if (obj.Type == "ArrayT")
            {
                var itemType = Resolve(datatype);
                int count = (int)datatype.Attribute("count"), itemBits = BitLength(itemType);
                for (int i = 1; i <= count; i++)
                {
                    obj.Items[i] = new Item { BitOffset = (count - i) * itemBits, BitLength = itemBits, Type = TypeOf(itemType) };
                }
            }
            string defaultValue = (string)reference.Attribute("defaultValue") ?? (string)variable.Attribute("defaultValue");
            if (defaultValue != null)
            {
                obj.Default = Encode(defaultValue, obj.Type, obj.Default.Length);
            }
            foreach (var info in reference.Elements(ns + "RecordItemInfo").Concat(variable.Elements(ns + "RecordItemInfo")))
            {
                if (info.Attribute("defaultValue") != null && obj.Items.TryGetValue((int)info.Attribute("subindex"), out var item))
                {
                    var itemData = Encode((string)info.Attribute("defaultValue"), item.Type, (item.BitLength + 7) / 8);
                    for (int bit = 0; bit < item.BitLength; bit++)
                    {
                        SetBit(obj.Default, item.BitOffset + bit, GetBit(itemData, bit));
                    }
                }
            }
            obj.Value = (byte[])obj.Default.Clone();
            objects[(int)variable.Attribute("index")] = obj;
        }

        /// <summary>The datatype an element declares inline or refers to.</summary>
        private XElement Resolve(XElement element)
        {
            var inline = element.Element(ns + "Datatype") ?? element.Element(ns + "SimpleDatatype");
            if (inline != null)
            {
                return inline;
            }
            var reference = element.Element(ns + "DatatypeRef");
            return reference != null && datatypes.TryGetValue((string)reference.Attribute("datatypeId"), out var dt) ? dt : null;
        }

        private static string TypeOf(XElement datatype)
        {
            return (string)datatype?.Attribute(xsi + "type") ?? string.Empty;
        }

        private int BitLength(XElement datatype)
        {
            switch (TypeOf(datatype))
            {
                case "BooleanT":
                    return 1;
                case "Float32T":
                    return 32;
                case "TimeT":
                case "TimeSpanT":
                    return 64;
                case "StringT":
                case "OctetStringT":
                    return (int)datatype.Attribute("fixedLength") * 8;
                case "ArrayT":
                    return (int)datatype.Attribute("count") * BitLength(Resolve(datatype));
                default:
                    return (int?)datatype?.Attribute("bitLength") ?? 0;
            }
        }

        private static int ProcessLength(XDocument iodd, string name)
        {
            var element = iodd.Descendants(ns + name).FirstOrDefault();
            return element == null ? 0 : ((int)element.Attribute("bitLength") + 7) / 8;
        }

        /// <summary>A value as the device holds it: numbers big-endian, text left-aligned.</summary>
        private static byte[] Encode(string value, string type, int length)
        {
            switch (type)
            {
                case "StringT":
                    // Text is always encoded as ASCII here, whereas an IODD StringT names its own
                    // encoding (US-ASCII or UTF-8) in its encoding attribute.
                    return Fit(Encoding.ASCII.GetBytes(value), length, type);
                case "BooleanT":
                    return Fit(new[] { (byte)(value == "true" || value == "1" ? 1 : 0) }, length, type);
                case "Float32T":
                    var f = BitConverter.GetBytes(float.Parse(value, System.Globalization.CultureInfo.InvariantCulture));
                    Array.Reverse(f);
                    return Fit(f, length, type);
                case "IntegerT":
                case "UIntegerT":
                    var n = BitConverter.GetBytes(long.Parse(value));
                    Array.Reverse(n);
                    return Fit(n, length, type);
                default:
                    return new byte[length];
            }
        }

        /// <summary>Numbers keep their low (last) bytes; text keeps its first bytes.</summary>
        private static byte[] Fit(byte[] data, int length, string type)
        {
            var result = new byte[length];
            if (type == "StringT" || type == "OctetStringT")
            {
                Array.Copy(data, result, Math.Min(length, data.Length));
            }
            else
            {
                int n = Math.Min(length, data.Length);
                Array.Copy(data, data.Length - n, result, length - n, n);
            }
            return result;
        }

        private static bool GetBit(byte[] data, int bit)
        {
            int i = data.Length - 1 - bit / 8;
            return i >= 0 && (data[i] & (1 << (bit % 8))) != 0;
        }

        private static void SetBit(byte[] data, int bit, bool on)
        {
            int i = data.Length - 1 - bit / 8;
            if (i < 0)
            {
                return;
            }
            data[i] = (byte)(on ? data[i] | (1 << (bit % 8)) : data[i] & ~(1 << (bit % 8)));
        }
    }
}
