using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace IODD
{
    /// <summary>
    /// Keeps the IODD files of a folder, keyed "vendorId_deviceId" in decimal, and hands out IODD
    /// objects for them. The standard definition files are read from the IODD folder beside the
    /// program (STANDARD_FOLDER).
    /// </summary>
    public class IODD_Manager
    {
        /// <summary> folder of the standard definition files, below the program folder </summary>
        public const string STANDARD_FOLDER = "IODD";
        public const string STANDARD_DEFINITIONS_FILE = "IODD-StandardDefinitions1.1.xml";
        public const string STANDARD_UNIT_DEFINITIONS_FILE = "IODD-StandardUnitDefinitions1.1.xml";

        /// <summary>
        /// An IODD file of the folder.
        /// </summary>
        public class IODDFileInfo
        {
            /// <summary> path of the device IODD </summary>
            public string IODDPath { get; set; } = string.Empty;
            /// <summary> path of the device picture (DeviceSymbol of the first variant), or empty </summary>
            public string ImageFileName { get; set; } = string.Empty;
        }

        /// <summary> folder holding the device IODD files </summary>
        public string IODD_Folder { get; set; } = string.Empty;

        /// <summary> language code ("en", "ja") of the IODD objects handed out </summary>
        public string Language { get; set; } = "en";

        /// <summary> IODD files by "vendorId_deviceId" </summary>
        public Dictionary<string, IODDFileInfo> IODD_Dic { get; set; } = new Dictionary<string, IODDFileInfo>();

        private static readonly Regex languageFileRegex = new Regex(@"-\w{2}\.xml$", RegexOptions.IgnoreCase);

        /// <summary>
        /// Reads the identity of every device IODD in IODD_Folder into IODD_Dic.
        /// Language files (name ending in -xx.xml) and files without a device identity are skipped.
        /// </summary>
        public bool LoadIODD_Folder(string language)
        {
            Language = language;
            IODD_Dic.Clear();
            if (string.IsNullOrEmpty(IODD_Folder) || !Directory.Exists(IODD_Folder))
            {
                return false;
            }
            foreach (string file in Directory.GetFiles(IODD_Folder, "*.xml").OrderBy(f => f))
            {
                if (languageFileRegex.IsMatch(Path.GetFileName(file)))
                {
                    continue;
                }
                IODD iodd = ReadIdentity(file);
                string key = iodd == null ? null : GetKey(iodd.DeviceIdentity);
                if (key != null && !IODD_Dic.ContainsKey(key))
                {
                    IODD_Dic.Add(key, CreateFileInfo(file, iodd));
                }
            }
            return true;
        }

        /// <summary>
        /// Reads the file of the key again, in the current Language. False when the key is
        /// unknown or its file no longer gives that key.
        /// </summary>
        public bool RefreshIODD_Dic(string key)
        {
            if (key == null || !IODD_Dic.TryGetValue(key, out IODDFileInfo info))
            {
                return false;
            }
            IODD iodd = ReadIdentity(info.IODDPath);
            if (iodd == null || GetKey(iodd.DeviceIdentity) != key)
            {
                IODD_Dic.Remove(key);
                return false;
            }
            IODD_Dic[key] = CreateFileInfo(info.IODDPath, iodd);
            return true;
        }

        /// <summary>
        /// A new IODD for the key with its paths and language set and its device identity read,
        /// or null when the key is unknown or the file cannot be read.
        /// </summary>
        public IODD GetIODDInfo(string key)
        {
            if (key == null || !IODD_Dic.TryGetValue(key, out IODDFileInfo info))
            {
                return null;
            }
            return ReadIdentity(info.IODDPath);
        }

        private IODD ReadIdentity(string path)
        {
            string standardFolder = Path.Combine(AppContext.BaseDirectory, STANDARD_FOLDER);
            IODD iodd = new IODD
            {
                IODDPath = path,
                StandardIODDPath = Path.Combine(standardFolder, STANDARD_DEFINITIONS_FILE),
                UnitFilePath = Path.Combine(standardFolder, STANDARD_UNIT_DEFINITIONS_FILE),
                Language = Language
            };
            if (!iodd.ReadDeviceIODD() || !iodd.GetDeviceIdentity())
            {
                return null;
            }
            return iodd;
        }

        private IODDFileInfo CreateFileInfo(string path, IODD iodd)
        {
            string symbol = iodd.DeviceIdentity.DeviceVariantList.FirstOrDefault()?.DeviceSymbol;
            return new IODDFileInfo
            {
                IODDPath = path,
                ImageFileName = string.IsNullOrEmpty(symbol) ? string.Empty : Path.Combine(Path.GetDirectoryName(path), symbol)
            };
        }

        /// <summary>
        /// "vendorId_deviceId" in decimal, as IOL_Master builds it, or null for ids that are not numbers.
        /// </summary>
        private static string GetKey(DeviceIdentity identity)
        {
            if (uint.TryParse(identity.VendorId, out uint vendorId) && uint.TryParse(identity.DeviceId, out uint deviceId))
            {
                return vendorId.ToString() + "_" + deviceId.ToString();
            }
            return null;
        }
    }
}
