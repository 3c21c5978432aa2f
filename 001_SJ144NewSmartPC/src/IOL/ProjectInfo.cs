/*
 * Holds a project's master product name, master parameters, and 16 port parameter dictionaries and
 * device entries, with attributes that shape how XmlSerializer writes them. The constructor fills
 * every port slot with an empty instance, so all 16 entries exist before any is read or set.
 */
using IODD;
using System.Xml.Serialization;

namespace IOL
{
    public class ProjectInfo
    {
        public string MasterProductName { get; set; }

        [XmlElement("MasterParam")]
        public SerializableDictionary<string, MasterParameterInfo> MasterParam { get; set; } = new SerializableDictionary<string, MasterParameterInfo>();
        
        [XmlArray("MasterPortParam")]
        [XmlArrayItem("PortParam")]
        public SerializableDictionary<string, MasterParameterInfo>[] MasterPortParam { get; set; }

        [XmlArray("DevicesInfo")]
        [XmlArrayItem("Device")]
        public IOL_Device[] DevicesInfo { get; set; }

        /// <summary>
        /// Written as the xml:lang attribute of the ProjectInfo element, with en-us as the default.
        /// </summary>
        [XmlAttribute("xml:lang")]
        public string lang = "en-us";

        public ProjectInfo()
        {
            MasterProductName = string.Empty;
            MasterPortParam = new SerializableDictionary<string, MasterParameterInfo>[16];
            for (int portNum = 0; portNum < 16; portNum++)
            {
                MasterPortParam[portNum] = new SerializableDictionary<string, MasterParameterInfo>();
            }

            DevicesInfo = new IOL_Device[16];
            for (int portNum = 0; portNum < 16; portNum++)
            {
                DevicesInfo[portNum] = new IOL_Device();
            }
        }
    }
}
