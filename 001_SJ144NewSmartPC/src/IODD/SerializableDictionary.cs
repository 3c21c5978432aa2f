/*
 * Carries a dictionary in XML as a list of Item elements with Key and Value, which XmlSerializer
 * can write and read. ToDictionary rebuilds a Dictionary by indexer assignment, so a repeated key
 * keeps the last item's value instead of throwing.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace IODD
{
    [XmlRoot("Dictionary")]
    public class SerializableDictionary<TKey, TValue>
    {
        [XmlElement("Item")]
        public List<Item> Items { get; set; } = new List<Item>();

        public SerializableDictionary() { }

        public SerializableDictionary(Dictionary<TKey, TValue> dictionary)
        {
            foreach (var kvp in dictionary)
            {
                Items.Add(new Item { Key = kvp.Key, Value = kvp.Value });
            }
        }

        public Dictionary<TKey, TValue> ToDictionary()
        {
            var dictionary = new Dictionary<TKey, TValue>();
            foreach (var item in Items)
            {
                dictionary[item.Key] = item.Value;
            }
            return dictionary;
        }

        public class Item
        {
            [XmlElement("Key")]
            public TKey Key { get; set; }

            [XmlElement("Value")]
            public TValue Value { get; set; }
        }
    }
}
