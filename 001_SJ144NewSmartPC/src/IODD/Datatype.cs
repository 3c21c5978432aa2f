using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Xml.Serialization;

namespace IODD
{
    /// <summary>
    /// Describes one IODD datatype; records nest their items in RecordItem and arrays their element
    /// type in ArrayItem, so a Datatype can be a tree.
    /// </summary>
    public class Datatype
    {

        /// <summary>
        /// datatype id
        /// </summary>
        public string Id { get; set; }


        /// <summary>
        /// datatype type attribute, corresponding IODD XML attribute: xsi:type
        /// </summary>
        public string Type { get; set; }


        /// <summary>
        /// datatype bitlength attribute, corresponding IODD XML attribute: bitLength
        /// </summary>
        public int BitLength { get; set; }


        /// <summary>
        /// datatype fixed length attribute, corresponding IODD XML attribute: fixedLength
        /// </summary>
        public int FixedLength { get; set; }


        /// <summary>
        /// datatype subindex attribute, child of record, corresponding IODD XML attribute: subindex
        /// </summary>
        public int Subindex { get; set; }


        /// <summary>
        /// datatype bitoffset attribute, child of record, corresponding IODD XML attribute: bitOffset
        /// </summary>
        public int BitOffset { get; set; }


        /// <summary>
        /// datatype access rights attribute, child of variable, corresponding IODD XML attribute: accessRightRestriction
        /// </summary>
        public string AccessRightRestriction { get; set; }


        /// <summary>
        /// datatype record item, corresponding IODD XML node: RecordItem
        /// </summary>
        public List<Datatype> RecordItem { get; set; }


        /// <summary>
        /// datatype count attribute, child of array, corresponding IODD XML attribute: count
        /// </summary>
        public int Count { get; set; }


        /// <summary>
        /// datatype array item, corresponding IODD XML node: Datatype. Used in Array datatype definition.
        /// </summary>
        public List<Datatype> ArrayItem { get; set; }


        /// <summary>
        /// datatype single values, 
        /// singleValue provides finite values associated with individual variables, e.g. the OperationMode.
        /// corresponding IODD XML node: SingleValue.
        /// </summary>
        public List<SingleValue> SingleValue { get; set; }


        /// <summary>
        /// datatype single values, 
        /// valueRange corresponding IODD XML node: ValueRange
        /// </summary>
        public ValueRange? ValueRange { get; set; }



        /// <summary>
        /// datatype name
        /// </summary>
        public string Name { get; set; }


        /// <summary>
        /// datatype description
        /// </summary>
        public string Description { get; set; }


        /// <summary>
        /// datatype subindex access support
        /// </summary>
        public bool SubindexAccessSupported { get; set; }


        /// <summary>
        /// datatype default value
        /// </summary>
        public string DefalutValue { get; set; }


        /// <summary>
        /// datatype modifies other variables
        /// </summary>
        public bool modifiesOtherVariables { get; set; }


        /// <summary>
        /// datatype excluded from data storage
        /// </summary>
        public bool excludedFromDataStrage { get; set; }


        /// <summary>
        /// projectValue 用于保存项目值
        /// </summary>
        [XmlIgnore]
        public object? projectValue { get; set; }


        /// <summary>
        /// deviceValue 用于保存设备值
        /// </summary>
        [XmlIgnore]
        public object? deviceValue { get; set; }



        /// <summary>
        /// Every string and list starts non-null so that callers can read or append without null
        /// checks; ValueRange starts as an empty instance rather than null.
        /// </summary>
        public Datatype()
        {
            Id = string.Empty;
            Type = string.Empty;
            BitLength = 0;
            Subindex = 0;
            BitOffset = 0;
            AccessRightRestriction = string.Empty;
            FixedLength = 0;
            ValueRange = new ValueRange();
            Name = string.Empty;
            Description = string.Empty;
            // Subindex access defaults to supported, so a definition that never sets it is treated
            // as accessible by subindex.
            SubindexAccessSupported = true;
            RecordItem = new List<Datatype>();
            Count = 0;
            ArrayItem = new List<Datatype>();
            SingleValue = new List<SingleValue>();
            DefalutValue = string.Empty;
            modifiesOtherVariables = false;
            excludedFromDataStrage = false;
            // Project and device values start unset; null means no value has been set or read yet.
            projectValue = null;
            deviceValue = null;
        }

        /// <summary>
        /// DeepCopy
        /// </summary>
        /// <param name="datatype"></param>
        /// <returns></returns>
        public static Datatype DeepCopy(Datatype datatype)
        {
            // The copy goes through JSON, so only public properties with getters and setters
            // survive; projectValue and deviceValue are typed object and come back as JsonElement,
            // not as their original runtime type.
            string json = JsonSerializer.Serialize(datatype);
            // Deserialize returns null only when the JSON text is the literal null, which happens
            // when the argument itself is null.
            Datatype? result = JsonSerializer.Deserialize<Datatype>(json);
            return result;
        }
    }

}
