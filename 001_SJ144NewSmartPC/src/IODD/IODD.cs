/*
 * Loads a device IODD, the IODD standard definitions, a unit-code reference file and per-language
 * text files into XDocuments. It then turns them into dictionaries and lists of datatypes,
 * variables, menus, parameter entries, process data and events for the rest of the program.
 * CreateIODDInfo shows the required order: read the files, build DatatypeDic, then VariableDic
 * (whose parsing looks types up in DatatypeDic), then MenuDic (built from copies of VariableDic
 * entries), then parameter entries, process data with their scaling, and finally events. Many
 * steps share the mutable state CurrentIODDDocument and IsStandardIODD, which decide where Name
 * and Description text ids are resolved and which language-file prefix is used, so running steps
 * out of order changes the texts produced. Many methods report failure by returning false and
 * clearing the collection they fill, while some let dictionary or parsing exceptions escape.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace IODD
{

    /// <summary>
    /// IODDの取り扱い
    /// </summary>
    public class IODD
    {
        /// <summary>
        /// IODDのバージョン
        /// </summary>
        public string IODDVersion { get; set; }

        /// <summary>
        /// IODDのRevision
        /// </summary>
        public string IODDProfileRevition { get; set; }

        /// <summary>
        /// 使用しているIODD標準のはバージョン
        /// </summary>
        public string ReleaseDate { get; set; }

        /// <summary>
        /// IODDファイルのパス
        /// </summary>
        public string IODDPath { get; set; }
        /// <summary>
        /// Parsed device IODD, replaced by ReadDeviceIODD. It starts as an empty XDocument, so
        /// queries such as Descendants on it yield nothing before a file is read instead of failing
        /// on null.
        /// </summary>
        private XDocument IODDDocument { get; set; }

        /// <summary>
        /// 標準IODD(IODD-StandardDefinitions.xml)のパス
        /// </summary>
        public string StandardIODDPath { get; set; }
        /// <summary>
        /// Parsed standard definitions, replaced by ReadStdIODD, which also edits the loaded tree
        /// in memory: the default of V_DeviceAccessLocks and the order of the STD_D_LockUnlock
        /// single values. Every later reader of this document, including CreateStdVariableDic and
        /// ExtractRecordItemRef, sees those edits.
        /// </summary>
        private XDocument StandardIODDDocument { get; set; }

        /// <summary>
        /// 標準IODD(IODD-StandardDefinitions.xml)かどうか
        /// </summary>
        public bool IsStandardIODD { get; set; }

        /// <summary>
        /// 現在扱っているIODDファイル.
        /// </summary>
        private XDocument CurrentIODDDocument { get; set; }

        /// <summary>
        /// IODD-Unit-Code-Referencesのパス
        /// </summary>
        public string UnitFilePath { get; set; }
        /// <summary>
        /// Unit-code reference searched by GetUnit. While it is still the empty document from the
        /// constructor, or after ReadIODDUnit has failed, every unit lookup yields an empty string.
        /// </summary>
        private XDocument UnitDocument { get; set; }

        /// <summary>
        /// 各国の対象言語識別子と対象文書のDictionary
        /// </summary>
        private Dictionary<string, XDocument> LanguageDic { get; set; }

        /// <summary>
        /// デバイス機器の識別情報
        /// </summary>
        public DeviceIdentity DeviceIdentity { get; set; }

        /// <summary>
        /// device parameter navigation用
        /// device parameterのリストExportで使用
        /// </summary>
        public List<DeviceParameterInfo> ParameterInfoList { get; set; }

        /// <summary>
        /// ProcessData情報リスト
        /// </summary>
        public List<ProcessDataInfo> ProcessDataInfoList { get; set; }
        /// <summary>
        /// ProcessDataInfo objects keyed by the ProcessData id attribute, filled by
        /// GetProcessDataInfo. ProcessDataInfoList holds copies of these made by
        /// GetGradientFromObservationMenu, or these same objects when the fallback in
        /// GetGradientFromProcessDataRef fills it.
        /// </summary>
        public Dictionary<string, ProcessDataInfo> ProcessDataInfoDic { get; set; }

        /// <summary>
        /// ObservationMenuに登録されているVariableID
        /// </summary>
        private Dictionary<string, Menu> MenuDic { get; set; }

        /// <summary>
        /// IODD-StandardDefinitionsのVariableCollection内のKeyとVariable情報のDictionary
        /// </summary>
        private Dictionary<string, Variable> VariableDic { get; set; }

        /// <summary>
        /// IODDのStdVariableRefを参照するためのDictionary
        /// </summary>
        private Dictionary<string, Variable> StdVariableRefDic { get; set; }
        /// <summary>
        /// Datatypes by id from both the device IODD and the standard definitions. GetDatatypeDic
        /// reads the device IODD first, and CreateDatatypeDic adds only ids not yet present, so a
        /// device datatype hides a standard one with the same id.
        /// </summary>
        private Dictionary<string, Datatype> DatatypeDic { get; set; }

        /// <summary>
        /// IODD-StandardDefinitionsのイベント情報のDictionary
        /// </summary>
        public Dictionary<string, EventInfo> StdEventInfoDic { get; set; }

        /// <summary>
        /// デバイスIODDのイベント情報のDictionary
        /// </summary>
        public Dictionary<string, EventInfo> EventInfoDic { get; set; }

        /// <summary>
        /// Language code used by GetXmlDocumentByLanguageCode and GetTextFromTextCollection to pick
        /// a per-language file and the Language element whose xml:lang equals it; the comparison
        /// with xml:lang in the text lookup is case-sensitive.
        /// </summary>
        public string Language { get; set; }

        /// <summary>
        /// Namespace of the IODD schema. Every element query in this class, including those on the
        /// unit-code document, is built from it, so a document in another namespace matches
        /// nothing.
        /// </summary>
        private readonly XNamespace ns = "http://www.io-link.com/IODD/2010/10";
        private readonly XNamespace ns2009 = "http://www.io-link.com/IODD/2009/11";
        /// <summary>
        /// XML Schema instance namespace, used to read the xsi:type attribute that names a
        /// datatype's kind, such as RecordT, ArrayT or IntegerT.
        /// </summary>
        private readonly XNamespace xmlns = "http://www.w3.org/2001/XMLSchema-instance";
        /// <summary>
        /// Predefined XML namespace, used for the xml:lang attribute on Language and
        /// PrimaryLanguage elements.
        /// </summary>
        private readonly XNamespace xml = "http://www.w3.org/XML/1998/namespace";

        /// <summary>
        /// Sets every path to empty, Language to "en", every document to an empty XDocument and
        /// every collection to an empty instance. The Read, Get and Create methods can then run on
        /// a fresh object and find empty data rather than null.
        /// </summary>
        public IODD()
        {
            IODDVersion = string.Empty;
            IODDProfileRevition = string.Empty;
            ReleaseDate = string.Empty;
            IODDPath = string.Empty;
            StandardIODDPath = string.Empty;
            UnitFilePath = string.Empty;
            Language = "en";
            IODDDocument = new XDocument();
            StandardIODDDocument = new XDocument();
            IsStandardIODD = false;
            //初期値はデバイスIODD。
            CurrentIODDDocument = IODDDocument;
            UnitDocument = new XDocument();
            LanguageDic = new Dictionary<string, XDocument>();
            DeviceIdentity = new DeviceIdentity();
            ParameterInfoList = new List<DeviceParameterInfo>();
            ProcessDataInfoList = new List<ProcessDataInfo>();
            ProcessDataInfoDic = new Dictionary<string, ProcessDataInfo>();
            MenuDic = new Dictionary<string, Menu>();
            VariableDic = new Dictionary<string, Variable>();
            StdVariableRefDic = new Dictionary<string, Variable>();
            DatatypeDic = new Dictionary<string, Datatype>();
            StdEventInfoDic = new Dictionary<string, EventInfo>();
            EventInfoDic = new Dictionary<string, EventInfo>();
        }

        /// <summary>
        /// languageCodeに対応するXmlDocumentを取得する
        /// </summary>
        /// <param name="languageCode">ja等</param>
        /// <returns>languageCodeに対応するXmlDocument
        /// languageCodeが不正な場合はnullを返す</returns>
        public XDocument? GetXmlDocumentByLanguageCode(string languageCode)
        {
            // An empty code returns null, so text lookups fall back to the document passed to
            // them.
            if (string.IsNullOrEmpty(languageCode) || LanguageDic == null)
            {
                return null;
            }
            // Keys carry a prefix naming the IODD a language file came from, so the same code can
            // exist for both. The prefix follows IsStandardIODD at call time. Example:
            // IsStandardIODD false and code "de" look up "dev_de", while the same call after
            // ReadStdIODD looks up "std_de".
            string key = IsStandardIODD ? "std_" : "dev_";
            key += languageCode;
            XDocument xDocument;
            if (LanguageDic.TryGetValue(key, out xDocument))
            {
                return xDocument;
            }
            return null;
        }

        #region "Read"

        /// <summary>
        /// Loads UnitDocument from UnitFilePath. An empty path, a missing file or any load
        /// exception returns false and leaves UnitDocument unchanged, because XDocument.Load throws
        /// before the assignment happens.
        /// </summary>
        public bool ReadIODDUnit()
        {
            try
            {
                if (string.IsNullOrEmpty(UnitFilePath))
                {
                    return false;
                }

                if (!File.Exists(UnitFilePath))
                {
                    return false;
                }

                UnitDocument = XDocument.Load(UnitFilePath);
                if (UnitDocument == null)
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Finds every .xml file in the folder of path whose name starts with that file's base
        /// name, parses each one and stores it in LanguageDic under the current prefix plus a
        /// language code. IsStandardIODD must already be set so the right prefix is used;
        /// ReadDeviceIODD and ReadStdIODD set it before they call this. A file that fails to parse
        /// throws out of this method, so files after it in the listing are not read.
        /// </summary>
        public bool ReadIODDLanguage(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }

            // Path.GetDirectoryName returns null for a root path, and that case throws here rather
            // than returning false.
            string directory = Path.GetDirectoryName(path);
            if (directory == null)
            {
                throw new ArgumentException("Invalid file path.");
            }

            // Base name without extension, the prefix that related files must share.
            string fileName = Path.GetFileNameWithoutExtension(path);

            string[] files = Directory.GetFiles(directory);

            // Captures two word characters between a hyphen and a final ".xml". Example:
            // "Dev-IODD1.1-de.xml" gives "de", while "Dev-IODD1.1.xml" has no match because "1."
            // is not two word characters.
            Regex regex = new Regex(@"-(\w{2})\.xml$");
            string id = IsStandardIODD ? "std_" : "dev_";

            foreach (string file in files)
            {
                string name = Path.GetFileName(file);
                // Any file whose name begins with the base name qualifies, so the main file itself
                // is parsed a second time here and stored as a language entry.
                if (name.StartsWith(fileName) && name.EndsWith(".xml"))
                {
                    // 言語コードを抽出
                    string languageCode = "en";
                    // Files without a two-letter suffix, such as the main file, keep "en". So with
                    // the default Language "en", a main file without that suffix can become the
                    // "dev_en" or "std_en" entry that text lookups use.
                    Match match = regex.Match(name);
                    if (match.Success)
                    {
                        languageCode = match.Groups[1].Value;
                    }

                    XDocument document = new XDocument();
                    // A file that fails to parse throws out of this method.
                    document = XDocument.Load(Path.Combine(directory, name));
                    // Only the first document per key is kept, in the order Directory.GetFiles
                    // returns the names. A later file mapping to the same key is parsed but
                    // dropped.
                    if (!LanguageDic.ContainsKey(id + languageCode))
                    {
                        LanguageDic.Add(id + languageCode, document);
                    }
                }
            }

            return true;

        }

        /// <summary>
        /// IODD-StandardDefinitions.xml or IODDの宣言する言語に対応するファイルがあるかどうかを確認する。
        /// ファイルを発見した場合は、CurrentIODDDocumentを変更する。
        /// </summary>
        /// <param name="languageCode">国コード</param>
        /// <returns></returns>
        public bool IsExistLanguage(string languageCode)
        {
            // The call with true checks the standard definitions and the call with false checks
            // the device IODD. Both always run and each one reassigns CurrentIODDDocument, so
            // afterwards it refers to IODDDocument whatever the result.
            bool dev = IsExistLanguage_Internal(languageCode, true);
            bool std = IsExistLanguage_Internal(languageCode, false);

            return dev || std;
        }

        /// <summary>
        /// Reports whether one document offers a language. It checks a loaded language file in
        /// LanguageDic first, then the xml:lang of the document's PrimaryLanguage, then each
        /// Language element in its ExternalTextCollection. The dictionary lookup is case-sensitive,
        /// while both XML comparisons ignore case. CurrentIODDDocument is switched before any
        /// check, even when the method returns false early.
        /// </summary>
        private bool IsExistLanguage_Internal(string languageCode, bool isStandardIODD)
        {
            if (isStandardIODD)
            {
                CurrentIODDDocument = StandardIODDDocument;
            }
            else
            {
                CurrentIODDDocument = IODDDocument;
            }


            if (LanguageDic == null || string.IsNullOrEmpty(languageCode))
            {
                return false;
            }

            // Example: "ja" with isStandardIODD true gives the key "std_ja".
            string key = isStandardIODD ? "std_" + languageCode : "dev_" + languageCode;
            XDocument xDocument;
            if (LanguageDic.TryGetValue(key, out xDocument))
            {
                return true;
            }

            if (CurrentIODDDocument == null)
            {
                return false;
            }

            XElement? primaryLanguage = CurrentIODDDocument.Element(ns + "IODevice")?.Element(ns + "ExternalTextCollection")?.Element(ns + "PrimaryLanguage");
            // A document without a PrimaryLanguage element returns false here, without looking at
            // its Language elements.
            if (primaryLanguage != null)
            {
                if (primaryLanguage.Attribute(xml + "lang") != null && primaryLanguage.Attribute(xml + "lang").Value.Equals(languageCode, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            else
            {
                return false;
            }


            // Reached when the primary language differs. Each Language element's xml:lang is
            // compared, ignoring case.
            IEnumerable<XElement>? languageColletion = CurrentIODDDocument.Element(ns + "IODevice")?.Element(ns + "ExternalTextCollection")?.Elements(ns + "Language");
            if (languageColletion != null)
            {
                foreach (XElement language in languageColletion)
                {
                    if (language.Attribute(xml + "lang") != null && language.Attribute(xml + "lang").Value.Equals(languageCode, StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// IODDファイルを読み、IODDDocumentをセットする
        /// </summary>
        /// <returns></returns>
        public bool ReadDeviceIODD()
        {
            // An empty IODDPath returns false without touching IODDDocument.
            if (string.IsNullOrEmpty(IODDPath))
            {
                return false;
            }
            try
            {
                // A failure in this load or in ReadIODDLanguage returns false. In the second case
                // IODDDocument already holds the new document, and language files read before the
                // failing one are already in LanguageDic.
                IODDDocument = XDocument.Load(IODDPath);
                // Must be false before ReadIODDLanguage so the language files are filed under
                // "dev_".
                IsStandardIODD = false;
                ReadIODDLanguage(IODDPath);
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Loads the standard definitions, edits two definitions in the loaded tree, then loads its
        /// language files under "std_". There is no try/catch here, so a missing file or bad XML
        /// reaches the caller as an exception. The document must define the variable
        /// V_DeviceAccessLocks and the datatype STD_D_LockUnlock, because both lookups below are
        /// used without null checks.
        /// </summary>
        public bool ReadStdIODD()
        {
            if (string.IsNullOrEmpty(StandardIODDPath))
            {
                return false;
            }

            StandardIODDDocument = XDocument.Load(StandardIODDPath);

            // Local namespace with the same value as the field ns.
            XNamespace ns = "http://www.io-link.com/IODD/2010/10";
            // DeviceAccessLocksの取り出し
            XElement document = StandardIODDDocument.Root;

            // First Variable anywhere in the document whose id is V_DeviceAccessLocks.
            var deviceAccessLocksElement = document
                .Descendants(ns + "Variable")
                .FirstOrDefault(e => (string)e.Attribute("id") == "V_DeviceAccessLocks");

            // Overrides the defaultValue attribute in the loaded tree, so every later reader,
            // including CreateStdVariableDic, sees "false" as the default.
            deviceAccessLocksElement.SetAttributeValue("defaultValue", "false");

            // First Datatype whose id is STD_D_LockUnlock; its SingleValue children with value
            // "true" and "false" are found next.
            var lockUnlockSV = document.Descendants(ns + "Datatype").FirstOrDefault(e => (string)e.Attribute("id") == "STD_D_LockUnlock");
            XElement? trueElement = lockUnlockSV.Elements(ns + "SingleValue").FirstOrDefault(x => x.Attribute("value")?.Value == "true");
            XElement? falseElement = lockUnlockSV.Elements(ns + "SingleValue").FirstOrDefault(x => x.Attribute("value")?.Value == "false");

            // Moves the false entry directly in front of the true one, so lists built from the
            // SingleValue elements in document order, as GetSingleValues builds them, list false
            // first. If either value is absent, the order stays as loaded.
            if (trueElement != null && falseElement != null)
            {
                // Unlockが0でLockが1
                falseElement.Remove();
                trueElement.AddBeforeSelf(falseElement);
            }


            // Set before ReadIODDLanguage so these files get the "std_" prefix. It stays true
            // afterwards, so later lookups through GetXmlDocumentByLanguageCode use "std_" keys
            // until a method sets it back.
            IsStandardIODD = true;
            ReadIODDLanguage(StandardIODDPath);
            return true;
        }


        #endregion

        #region "IODDInfo"

        /// <summary>
        /// IODDDocumentからIODDのバージョン情報(version)を取得する
        /// </summary>
        /// <returns>取得を行えなかったらfalse</returns>
        public bool GetIODDVersion()
        {
            try
            {
                if (IODDDocument == null)
                {
                    return false;
                }
                // The version attribute of IODevice/DocumentInfo. A missing IODevice gives false
                // directly, and a missing DocumentInfo raises an exception that the catch turns
                // into false.
                if (IODDDocument.Element(ns + "IODevice")?.Element(ns + "DocumentInfo").Attribute("version") != null)
                {
                    IODDVersion = IODDDocument.Element(ns + "IODevice").Element(ns + "DocumentInfo").Attribute("version").Value;
                }
                else
                {
                    return false;
                }


            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// IODDDocumentからIODDのProfileRevision情報(ProfileRevision)を取得する
        /// version1.1.0ならば10にした文字が返ってくる
        /// </summary>
        public bool GetIODDRevision()
        {
            try
            {
                if (IODDDocument == null)
                {
                    return false;
                }
                // Stores the text content of ProfileHeader/ProfileRevision as is; it is an element
                // value, not an attribute.
                if (IODDDocument.Element(ns + "IODevice")?.Element(ns + "ProfileHeader")?.Element(ns + "ProfileRevision") != null)
                {
                    IODDProfileRevition = IODDDocument.Element(ns + "IODevice").Element(ns + "ProfileHeader").Element(ns + "ProfileRevision").Value;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// IODDDocumentからIODDのリリース情報(releaseDate)を取得する
        /// </summary>
        /// <returns></returns>
        public bool GetReleaseDate()
        {
            try
            {
                if (IODDDocument == null)
                {
                    return false;
                }
                // Same lookup pattern as GetIODDVersion, for the releaseDate attribute of
                // DocumentInfo.
                if (IODDDocument.Element(ns + "IODevice")?.Element(ns + "DocumentInfo").Attribute("releaseDate") != null)
                {
                    ReleaseDate = IODDDocument.Element(ns + "IODevice").Element(ns + "DocumentInfo").Attribute("releaseDate").Value;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// IODDファイルからデバイスの識別情報IODDDocumentを取得する
        /// ConfigurationScreenで表示情報として使用する
        /// </summary>
        /// <exception cref="System.InvalidOperationException"></exception>
        public bool GetDeviceIdentity()
        {
            try
            {
                if (IODDDocument == null)
                {
                    return false;
                }

                // Text ids resolve against the per-language file for Language when one is loaded,
                // otherwise against the device IODD. Which file is found depends on the prefix
                // that IsStandardIODD selects at this moment.
                XDocument? document = GetXmlDocumentByLanguageCode(Language);
                if (document == null)
                {
                    document = IODDDocument;
                }
                if (document == null)
                {
                    return false;
                }

                string id = string.Empty;

                // The elements and attributes below are read without null checks. A missing one
                // throws and the catch returns false, while DeviceIdentity fields assigned before
                // that point keep their new values.
                XElement deviceIdentity = IODDDocument.Element(ns + "IODevice")
                    .Element(ns + "ProfileBody")
                    .Element(ns + "DeviceIdentity");

                DeviceIdentity.VendorId = deviceIdentity.Attribute("vendorId").Value;
                DeviceIdentity.VendorName = deviceIdentity.Attribute("vendorName").Value;
                DeviceIdentity.DeviceId = deviceIdentity.Attribute("deviceId").Value;

                id = deviceIdentity.Element(ns + "VendorText").Attribute("textId").Value;
                DeviceIdentity.VendorText = GetTextFromTextCollection(document, id);

                id = deviceIdentity.Element(ns + "VendorUrl").Attribute("textId").Value;
                DeviceIdentity.VendorUrl = GetTextFromTextCollection(document, id);

                // The logo keeps the name attribute as is, with no text lookup.
                DeviceIdentity.VendorLogo = deviceIdentity.Element(ns + "VendorLogo").Attribute("name").Value;

                id = deviceIdentity.Element(ns + "DeviceName").Attribute("textId").Value;
                DeviceIdentity.DeviceName = GetTextFromTextCollection(document, id);

                id = deviceIdentity.Element(ns + "DeviceFamily").Attribute("textId").Value;
                DeviceIdentity.DeviceFamily = GetTextFromTextCollection(document, id);

                // Cleared first so that a repeated call replaces the variants instead of appending
                // to them.
                DeviceIdentity.DeviceVariantList.Clear();

                foreach (XElement dvElement in deviceIdentity.Element(ns + "DeviceVariantCollection").Elements(ns + "DeviceVariant"))
                {
                    // Each variant needs Name and Description child elements, because their textId
                    // is read directly; a variant without one throws and fails the whole method.
                    DeviceIdentity.DeviceVariant dv = new DeviceIdentity.DeviceVariant
                    {
                        ProductId = (string)dvElement.Attribute("productId"),
                        DeviceSymbol = (string)dvElement.Attribute("deviceSymbol"),  // Nullable型にして存在しない場合はnullを返す
                        DeviceIcon = (string)dvElement.Attribute("deviceIcon"),  // 同様にNullable型に
                        DeviceVariantName = GetTextFromTextCollection(document, (string)dvElement.Element(ns + "Name").Attribute("textId")),
                        Description = GetTextFromTextCollection(document, (string)dvElement.Element(ns + "Description").Attribute("textId"))
                    };
                    DeviceIdentity.DeviceVariantList.Add(dv);
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Rebuilds DatatypeDic from the device IODD, then from the standard definitions. Before
        /// each pass it sets CurrentIODDDocument and IsStandardIODD so Name text ids resolve in the
        /// matching document, and both stay on the standard side afterwards. A failed pass clears
        /// the dictionary, and an empty result also returns false.
        /// </summary>
        public bool GetDatatypeDic()
        {
            DatatypeDic.Clear();
            CurrentIODDDocument = IODDDocument;
            IsStandardIODD = false;
            if (!CreateDatatypeDic())
            {
                DatatypeDic.Clear();
                return false;
            }

            CurrentIODDDocument = StandardIODDDocument;
            IsStandardIODD = true;
            if (!CreateDatatypeDic())
            {
                DatatypeDic.Clear();
                return false;
            }

            if (DatatypeDic.Count == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// getterであり、Deviceが持っているVariableDicを返す
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, Variable> GetVariableDic()
        {
            return VariableDic;
        }
        /// <summary>
        /// Builds VariableDic in three steps that must run in this order, after GetDatatypeDic. It
        /// parses every standard Variable into StdVariableRefDic, then every device Variable into
        /// VariableDic, then adds the device's StdVariableRef entries as copies taken from
        /// StdVariableRefDic. GetVariable rejects every variable while DatatypeDic is empty, so
        /// running this too early leaves VariableDic empty and returns false.
        /// </summary>
        public bool CreateVariableDic()
        {

            // StdVariableRefDic is cleared inside CreateStdVariableDic, not here.
            VariableDic.Clear();

            if (!CreateStdVariableDic())
            {
                StdVariableRefDic.Clear();
                return false;
            }

            if (!CreateDeviceVariableDic())
            {
                VariableDic.Clear();
                return false;
            }

            if (!AddStdVariableDic())
            {
                VariableDic.Clear();
                return false;
            }

            if (VariableDic.Count == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// IODD内ProcessData以外(以下に記載のMenu内)のVariableをProjectDic内に格納する
        /// IdentificationMenu, ParameterMenu, DiagnosisMenu
        /// </summary>
        /// <returns></returns>
        public bool CreateParameterInfo()
        {
            // Fills ParameterInfoList from MenuDic for the Identification, Parameter and Diagnosis
            // menus named in SpecialistRoleMenuSet, so GetMenuDic must have run. Record variables
            // give one entry per record item, arrays one per element, and process data union
            // variables none. A failed conversion clears the list, but an exception, such as a
            // menuId missing from MenuDic, returns false and keeps the entries added so far.
            ParameterInfoList.Clear();
            DeviceParameterInfo deviceParameterInfo = new DeviceParameterInfo();
            // Direct children of every SpecialistRoleMenuSet element; each child's menuId is
            // looked up in MenuDic.
            var elementList = IODDDocument.Descendants(ns + "SpecialistRoleMenuSet").Elements();
            string localName;
            try
            {
                foreach (var element in elementList)
                {
                    localName = element.Name.LocalName;
                    string menu_menuId = (string)element.Attribute("menuId");
                    // IdentificationMenu、ParameterMenu、DiagnosisMenuのみ考慮する
                    if (localName == "IdentificationMenu" || localName == "ParameterMenu" || localName == "DiagnosisMenu")
                    {
                        // Iterates the Variable objects stored in MenuDic itself, not copies. A
                        // menuId absent from MenuDic throws KeyNotFoundException.
                        foreach (var variable in MenuDic[menu_menuId].Variable)
                        {
                            // Process data union variables produce no parameter entry.
                            if (variable.Datatype.Type == "ProcessDataInUnionT" || variable.Datatype.Type == "ProcessDataOutUnionT")
                            {
                                continue;
                            }

                            if (variable.Datatype.Type == "RecordT")
                            {
                                foreach (var item in variable.Datatype.RecordItem)
                                {
                                    // item belongs to the Variable stored in MenuDic, so setting
                                    // SubindexAccessSupported on it also changes that stored
                                    // entry. The copy then takes Datatype.DeepCopy of the item as
                                    // its Datatype, so the entry carries the item's own name,
                                    // subindex, bit offset and values.
                                    Variable variableTmp = Variable.DeepCopy(variable);
                                    item.SubindexAccessSupported = variableTmp.Datatype.SubindexAccessSupported;
                                    variableTmp.Datatype = Datatype.DeepCopy(item);
                                    if (!ConvertVariableToParameterInfo(variableTmp))
                                    {
                                        ParameterInfoList.Clear();
                                        return false;
                                    }
                                }
                            }
                            else if (variable.Datatype.Type == "ArrayT")
                            {
                                Variable arrayVariable = Variable.DeepCopy(variable);
                                // Element count is FixedLengthRestriction when it is positive,
                                // else the datatype's count attribute. Example: count 4 with
                                // fixedLengthRestriction 2 gives 2 elements.
                                int limit = arrayVariable.FixedLengthRestriction > 0 ? arrayVariable.FixedLengthRestriction : arrayVariable.Datatype.Count;

                                for (int i = 0; i < limit; i++)
                                {
                                    foreach (var item in arrayVariable.Datatype.ArrayItem)
                                    {
                                        Variable variableTmp = Variable.DeepCopy(arrayVariable);
                                        variableTmp.Datatype = Datatype.DeepCopy(item);
                                        // Element names get the index appended, for example
                                        // "Levels[0]" and "Levels[1]".
                                        variableTmp.Name = arrayVariable.Name + "[" + i.ToString() + "]";
                                        variableTmp.Description = arrayVariable.Description;
                                        // arrayの添字は小さい方から
                                        variableTmp.Datatype.BitOffset = item.BitLength * (limit - (i + 1));
                                        if (!ConvertVariableToParameterInfo(variableTmp))
                                        {
                                            ParameterInfoList.Clear();
                                            return false;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (!ConvertVariableToParameterInfo(variable))
                                {
                                    ParameterInfoList.Clear();
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }

            // A run that finds no entries counts as a failure.
            if (ParameterInfoList.Count == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 条件がかかっているparameterを含めてparameterを生成する
        /// </summary>
        /// <returns></returns>
        public bool CreateParameterInfoForCondition()
        {
            // Rebuilds ParameterInfoList by walking, through ExtractMenu, the Identification,
            // Parameter and Diagnosis menus of each SpecialistRoleMenuSet under the first
            // UserInterface element. ExtractMenu follows nested MenuRef elements and carries
            // enable flags and conditions down. Unlike CreateParameterInfo, it reads menus from
            // the XML rather than MenuDic, but VariableDic must be filled. An exception from
            // ExtractMenu returns false and keeps the entries added so far, while an empty result
            // still returns true.
            ParameterInfoList.Clear();
            string localName;
            try
            {
                // Only the first UserInterface element in the device IODD is searched.
                XElement document = IODDDocument?.Descendants(ns + "UserInterface")?.FirstOrDefault();
                if (document != null)
                {
                    IEnumerable<XElement> menulist = document.Elements();
                    foreach (XElement element in menulist)
                    {
                        localName = element.Name.LocalName;
                        if (localName == "SpecialistRoleMenuSet")
                        {
                            IEnumerable<XElement> menuItems = element.Elements();
                            foreach (XElement menuItem in menuItems)
                            {
                                if (menuItem.Name.LocalName == "IdentificationMenu" || menuItem.Name.LocalName == "ParameterMenu" || menuItem.Name.LocalName == "DiagnosisMenu")
                                {
                                    // Menus without a menuId attribute, or with an empty one, are
                                    // skipped.
                                    XAttribute menuIdAttr = menuItem.Attribute("menuId");
                                    if (menuIdAttr != null)
                                    {
                                        string menuId = menuIdAttr.Value;
                                        if (!string.IsNullOrEmpty(menuId))
                                        {
                                            ExtractMenu(menuId, "        ");
                                        }
                                    }

                                }
                            }
                        }

                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// メニュー呼び出し(MenuRef)の略歴の可能性があるので、全解析する
        /// </summary>
        /// <param name="menuId"></param>
        public void ExtractMenu(string menuId, string INDENT, bool projectEnabled = true, bool projectParentEnabled = true, bool deviceEnabled = true, bool deviceParentEnabled = true, bool hasCondition = false)
        {
            // Walks the first Menu in the device IODD with this id and turns each VariableRef and
            // RecordItemRef child into parameter entries, recursing into MenuRef children. A
            // level's effective project and device flags are its own flag ANDed with its parent's.
            // Any exception, including one for an unknown child element or a missing VariableDic
            // entry, is rethrown as InvalidOperationException and aborts the whole walk. A menuId
            // with no Menu adds nothing.
            try
            {
                // 'Menu' タグを特定
                XElement? menuElement = IODDDocument?.Descendants(ns + "Menu")?
                    .FirstOrDefault(x => (string)x.Attribute("id") == menuId);
                if (menuElement != null)
                {

                    // メニュー内の要素をループ処理
                    foreach (var element in menuElement.Elements())
                    {
                        string localName = element.Name.LocalName;
                        string attrName = element.FirstAttribute?.Name.LocalName;
                        // Value of the first attribute in document order. A MenuRef passes it on
                        // as the submenu id, so menuId is expected to be a MenuRef's first
                        // attribute.
                        string attrValue = element.FirstAttribute?.Value ?? "";

                        var attributes = element.Attributes().Select(a => a.Name.LocalName == "unitCode" ? "Unit=" + GetUnit(a.Value) : $"{a.Name.LocalName}={a.Value}");
                        var attributesString = string.Join(" ", attributes);

                        // variableId is read by name, so VariableRef lookups in VariableDic do not
                        // depend on attribute order.
                        string variableId = element.Attribute("variableId")?.Value ?? "";
                        string subindex = null;

                        switch (localName)
                        {
                            case "Name":
                                GetTextFromTextCollection(CurrentIODDDocument, attrValue);
                                break;
                            case "VariableRef":
                                ExtractVariableRef(attrValue, INDENT + "    ");
                                // Works on a copy from Variable.DeepCopy rather than the
                                // VariableDic entry itself. A variableId missing from VariableDic
                                // throws and ends the walk.
                                Variable variable = Variable.DeepCopy(VariableDic[variableId]);
                                // A Button child turns the entry into a button, and
                                // ConvertVariableToParameterInfo then keeps only the button and
                                // skips offset, gradient, unit and display format. Without a
                                // Button, the reference's subindex, unit, gradient, offset,
                                // display format and access restriction are applied.
                                if (element.Element(ns + "Button") != null)
                                {
                                    GetVariableButton(variable, element.Element(ns + "Button"));
                                }
                                else
                                {
                                    GetRefAttribute(element, variable);
                                }

                                // A record becomes one entry per record item, each with the ANDed
                                // own and parent flags. A failed conversion clears the whole list
                                // and stops this record, but the walk goes on with the next child.
                                if (variable.Datatype.Type == "RecordT")
                                {
                                    foreach (var item in variable.Datatype.RecordItem)
                                    {
                                        Variable variableTmp = Variable.DeepCopy(variable);
                                        // Here item comes from the copy's RecordItem list, whereas
                                        // in CreateParameterInfo it comes from the MenuDic entry
                                        // itself.
                                        item.SubindexAccessSupported = variableTmp.Datatype.SubindexAccessSupported;
                                        variableTmp.Datatype = Datatype.DeepCopy(item);
                                        if (!ConvertVariableToParameterInfo(variableTmp, projectEnabled & projectParentEnabled, deviceEnabled & deviceParentEnabled, hasCondition))
                                        {
                                            ParameterInfoList.Clear();
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    // Arrays, plain types and process data unions go through
                                    // SetVariableInfo with the same combined flags.
                                    SetVariableInfo(variable, projectEnabled & projectParentEnabled, deviceEnabled & deviceParentEnabled, hasCondition);
                                }

                                break;
                            case "RecordItemRef":
                                // A RecordItemRef needs both variableId and subindex; an element
                                // missing either one is skipped without output.
                                if (element.Attribute("variableId") != null)
                                {
                                    variableId = element.Attribute("variableId").Value;
                                }
                                else
                                {
                                    variableId = null;
                                }
                                subindex = element.Attribute("subindex")?.Value;
                                if (variableId != null && subindex != null)
                                {
                                    ExtractRecordItemRef(element, variableId, subindex, projectEnabled & projectParentEnabled, deviceEnabled & deviceParentEnabled, INDENT + "    ", hasCondition);
                                }
                                break;
                            case "MenuRef":
                                // Flags for the submenu start from this level's combined flags and
                                // are narrowed by the MenuRef's Condition children.
                                bool menuProjectEnabled = projectEnabled & projectParentEnabled;
                                bool menuDeviceEnabled = deviceEnabled & deviceParentEnabled;
                                // Once a MenuRef carries a condition, hasCondition stays true for
                                // every entry below it.
                                bool hasConditionTmp = hasCondition;
                                // 転写に設定されている条件だけは、extractMenuの条件を参照して判断する
                                foreach (var condition in element.Elements(ns + "Condition"))
                                {
                                    // Missing attributes become empty strings. An empty or unknown
                                    // variableId fails the VariableDic lookup and aborts the walk.
                                    string conditionId = condition.Attribute("variableId")?.Value ?? "";
                                    string conditionSubindex = condition.Attribute("subindex")?.Value ?? "";
                                    string conditionValue = condition.Attribute("value")?.Value ?? "";
                                    hasConditionTmp = true;
                                    Variable conditionVariable = VariableDic[conditionId];
                                    // Without a subindex, the condition is checked against the
                                    // variable's own values. With one, it is checked against the
                                    // record item whose Subindex as text equals it, and if no such
                                    // item exists the flags stay unchanged.
                                    if (string.IsNullOrEmpty(conditionSubindex))
                                    {
                                        // A null value leaves the flag unchanged. Otherwise the
                                        // flag stays true only if it already was and the value's
                                        // text equals the condition value. Example: condition
                                        // value "1" keeps the flag when projectValue prints as "1"
                                        // and clears it for "0"; once cleared, a later condition
                                        // cannot set it again.
                                        if (conditionVariable.Datatype.projectValue != null)
                                        {
                                            if (menuProjectEnabled && conditionVariable.Datatype.projectValue.ToString() == conditionValue)
                                            {
                                                menuProjectEnabled = true;
                                            }
                                            else
                                            {
                                                menuProjectEnabled = false;
                                            }
                                        }
                                        // The device flag follows the same rule with deviceValue,
                                        // independently of the project flag.
                                        if (conditionVariable.Datatype.deviceValue != null)
                                        {
                                            if (menuDeviceEnabled && conditionVariable.Datatype.deviceValue.ToString() == conditionValue)
                                            {
                                                menuDeviceEnabled = true;
                                            }
                                            else
                                            {
                                                menuDeviceEnabled = false;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (conditionVariable.Datatype.RecordItem != null)
                                        {
                                            // The record item is chosen by comparing Subindex as
                                            // text, so "2" matches subindex 2 but "02" does not.
                                            Datatype recodItem = conditionVariable.Datatype.RecordItem.FirstOrDefault(x => x.Subindex.ToString() == conditionSubindex);
                                            if (recodItem != null)
                                            {
                                                if (recodItem.projectValue != null)
                                                {
                                                    if (menuProjectEnabled && recodItem.projectValue.ToString() == conditionValue)
                                                    {
                                                        menuProjectEnabled = true;
                                                    }
                                                    else
                                                    {
                                                        menuProjectEnabled = false;
                                                    }
                                                }
                                                if (recodItem.deviceValue != null)
                                                {
                                                    if (menuDeviceEnabled && recodItem.deviceValue.ToString() == conditionValue)
                                                    {
                                                        menuDeviceEnabled = true;
                                                    }
                                                    else
                                                    {
                                                        menuDeviceEnabled = false;
                                                    }
                                                }
                                            }
                                        }

                                    }


                                }

                                // The submenu receives the narrowed flags as its own and this
                                // level's combined flags as its parent flags. The callee ANDs them
                                // again, so a false at any level turns off everything below it.
                                ExtractMenu(attrValue, INDENT + "    ", menuProjectEnabled, projectParentEnabled & projectEnabled, menuDeviceEnabled, deviceParentEnabled & deviceEnabled, hasConditionTmp);
                                break;
                            default:
                                // Any other child element name throws; the catch below converts it
                                // to the same exception.
                                throw new InvalidOperationException("Unsupported Element Type");
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Every failure leaves this method as this one exception type with a fixed
                // message, and the original exception is not attached as the inner exception.
                throw new InvalidOperationException("Unsupported Element Type");
            }
        }

        public void ExtractVariableRef(string variableId, string INDENT)
        {
            // 'VariableRef' タグを特定する
            XElement? variableRefElement = CurrentIODDDocument?.Descendants(ns + "VariableRef")?
                .FirstOrDefault(x => x.Attribute("id")?.Value == variableId);

            if (variableRefElement != null)
            {

                var attributes = variableRefElement.Attributes()
                                                   .Select(a => $"{a.Name.LocalName}={a.Value}");
                var attributesString = string.Join(" ", attributes);



                // VariableRef タグの子要素をループ処理
                foreach (var childElement in variableRefElement.Elements())
                {
                    string childLocalName = childElement.Name.LocalName;
                    string childAttrName = childElement.FirstAttribute?.Name.LocalName ?? "";
                    string childAttrValue = childElement.FirstAttribute?.Value ?? "";


                    switch (childAttrName)
                    {
                        case "textId":
                            string textId = GetTextFromTextCollection(CurrentIODDDocument, childAttrValue);
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Adds the parameter entry for one record item reached through a RecordItemRef. It first
        /// looks for the item's declaration: a RecordItem with this subindex inside the Variable
        /// definition of the device IODD, else of the standard definitions, and failing both, a
        /// RecordItemInfo in the same two places. Only when one is found does it copy the
        /// VariableDic entry, take the record item whose Subindex matches, and convert it with the
        /// caller's flags. Button and ref attributes of node are applied only in the RecordItem
        /// case.
        /// </summary>
        public void ExtractRecordItemRef(XElement node, string variableId, string subindex, bool projectEnabled, bool deviceEnabled, string INDENT, bool hasCondition = false)
        {
            string recordItemText = string.Empty;

            //デバイスで定義したVariableの定義か確認する。なかったら標準IODDを参照する
            XElement? subVariableElement = IODDDocument?
                .Descendants(ns + "Variable")?
                .FirstOrDefault(x => (string)x.Attribute("id") == variableId)?
                .Descendants(ns + "RecordItem")?
                .FirstOrDefault(x => (string)x.Attribute("subindex") == subindex)
                ?? StandardIODDDocument?.Descendants(ns + "Variable")?
                    .FirstOrDefault(x => (string)x.Attribute("id") == variableId)?
                    .Descendants(ns + "RecordItem")?
                    .FirstOrDefault(x => (string)x.Attribute("subindex") == subindex);




            if (subVariableElement != null)
            {

                foreach (var element in subVariableElement.Elements())
                {
                    string localName = element.Name.LocalName;
                    string attrName = element.FirstAttribute?.Name.LocalName ?? "";
                    string attrValue = element.FirstAttribute?.Value ?? "";

                    switch (attrName)
                    {
                        case "textId":
                            recordItemText = GetTextFromTextCollection(CurrentIODDDocument, attrValue);
                            break;

                        default:
                            break;
                    }
                }

                // Works on a copy from Variable.DeepCopy. A variableId missing from VariableDic
                // throws to ExtractMenu, which rethrows it as InvalidOperationException.
                Variable variable = Variable.DeepCopy(VariableDic[variableId]);
                foreach (var item in variable.Datatype.RecordItem)
                {
                    // Subindex is compared as text, so "1" matches 1 but "01" does not.
                    if (item.Subindex.ToString() == subindex)
                    {
                        Variable variableTmp = Variable.DeepCopy(variable);
                        // Passes the record's subindexAccessSupported flag down to the item so the
                        // resulting entry reports it.
                        item.SubindexAccessSupported = variableTmp.Datatype.SubindexAccessSupported;
                        variableTmp.Datatype = Datatype.DeepCopy(item);
                        if (node.Element(ns + "Button") != null)
                        {
                            GetVariableButton(variableTmp, node.Element(ns + "Button"));
                        }
                        else
                        {
                            GetRefAttribute(node, variableTmp);
                        }
                        // The conversion result is not checked; if it fails, the entry is simply
                        // absent.
                        ConvertVariableToParameterInfo(variableTmp, projectEnabled, deviceEnabled, hasCondition);
                    }
                }
            }
            else
            {
                // RecordItemInfo要素も確認(device)
                subVariableElement = IODDDocument?
                    .Descendants(ns + "Variable")?
                    .FirstOrDefault(x => (string)x.Attribute("id") == variableId)?
                    .Descendants(ns + "RecordItemInfo")?
                    .FirstOrDefault(x => (string)x.Attribute("subindex") == subindex);

                // Falls back to a RecordItemInfo in the standard definitions when the device IODD
                // has none.
                if (subVariableElement == null)
                {
                    subVariableElement = StandardIODDDocument?
                        .Descendants(ns + "Variable")?
                        .FirstOrDefault(x => (string)x.Attribute("id") == variableId)?
                        .Descendants(ns + "RecordItemInfo")?
                        .FirstOrDefault(x => (string)x.Attribute("subindex") == subindex);
                }

                if (subVariableElement != null)
                {

                    foreach (var element in subVariableElement.Elements())
                    {
                        string localName = element.Name.LocalName;
                        string attrName = element.FirstAttribute?.Name.LocalName ?? "";
                        string attrValue = element.FirstAttribute?.Value ?? "";

                        switch (attrName)
                        {
                            case "textId":
                                recordItemText = GetTextFromTextCollection(CurrentIODDDocument, attrValue);
                                break;

                            default:
                                break;
                        }
                    }

                    {
                        // Same selection as above, but without Button or ref attributes from node,
                        // so the entry keeps the variable's own scaling.
                        Variable variable = Variable.DeepCopy(VariableDic[variableId]);
                        foreach (var item in variable.Datatype.RecordItem)
                        {
                            if (item.Subindex.ToString() == subindex)
                            {
                                Variable variableTmp = Variable.DeepCopy(variable);
                                item.SubindexAccessSupported = variableTmp.Datatype.SubindexAccessSupported;
                                variableTmp.Datatype = Datatype.DeepCopy(item);
                                ConvertVariableToParameterInfo(variableTmp, projectEnabled, deviceEnabled, hasCondition);
                            }
                        }
                    }
                }
            }


        }

        /// <summary>
        /// DeviceManage画面で出力するVariableをメニューから抽出し、parameterInfoを生成する
        /// </summary>
        /// <param name="variable"></param>
        /// <param name="projectEnabled"></param>
        /// <param name="deviceEnabled"></param>
        /// <param name="hasCondition"></param>
        /// <returns></returns>
        private bool SetVariableInfo(Variable variable, bool projectEnabled, bool deviceEnabled, bool hasCondition = false)
        {
            // Same splitting as in CreateParameterInfo: unions are skipped, records give one entry
            // per item and arrays one per element. Here, though, the caller's enable flags and
            // condition marker are passed to every entry. A failed conversion clears the whole
            // list and returns false.
            if (variable.Datatype.Type == "ProcessDataInUnionT" || variable.Datatype.Type == "ProcessDataOutUnionT")
            {
                return true;
            }

            if (variable.Datatype.Type == "RecordT")
            {
                foreach (var item in variable.Datatype.RecordItem)
                {
                    Variable variableTmp = Variable.DeepCopy(variable);
                    item.SubindexAccessSupported = variableTmp.Datatype.SubindexAccessSupported;
                    variableTmp.Datatype = Datatype.DeepCopy(item);
                    if (!ConvertVariableToParameterInfo(variableTmp, projectEnabled, deviceEnabled, hasCondition))
                    {
                        ParameterInfoList.Clear();
                        return false;
                    }
                }
            }
            else if (variable.Datatype.Type == "ArrayT")
            {
                Variable arrayVariable = Variable.DeepCopy(variable);
                // Same element count and bit layout as in CreateParameterInfo: element 0 takes the
                // highest offset.
                int limit = arrayVariable.FixedLengthRestriction > 0 ? arrayVariable.FixedLengthRestriction : arrayVariable.Datatype.Count;

                for (int i = 0; i < limit; i++)
                {
                    foreach (var item in arrayVariable.Datatype.ArrayItem)
                    {
                        Variable variableTmp = Variable.DeepCopy(arrayVariable);
                        variableTmp.Datatype = Datatype.DeepCopy(item);
                        variableTmp.Name = arrayVariable.Name + "[" + i.ToString() + "]";
                        variableTmp.Description = arrayVariable.Description;
                        variableTmp.Datatype.BitOffset = item.BitLength * (limit - (i + 1));
                        if (!ConvertVariableToParameterInfo(variableTmp, projectEnabled, deviceEnabled, hasCondition))
                        {
                            ParameterInfoList.Clear();
                            return false;
                        }
                    }
                }
            }
            else
            {
                if (!ConvertVariableToParameterInfo(variable, projectEnabled, deviceEnabled, hasCondition))
                {
                    ParameterInfoList.Clear();
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// EventCollection内のイベントタブに表示される情報(EventInfo)を生成する
        /// </summary>
        /// <returns>falseは取得処理に失敗</returns>
        public bool CreateEventInfoDic()
        {
            // Fills StdEventInfoDic from every Event in the standard definitions first, because
            // the device's StdEventRef elements are resolved from it. It then fills EventInfoDic
            // from the device's Event and StdEventRef elements, both keyed by code. An event
            // without code, type or name text returns false with earlier entries kept, and a
            // repeated code makes Dictionary.Add throw ArgumentException.
            StdEventInfoDic.Clear();
            EventInfoDic.Clear();
            var stdElements = StandardIODDDocument.Descendants(ns + "EventCollection").Descendants(ns + "Event");
            foreach (var element in stdElements)
            {
                EventInfo info = new EventInfo();
                // Name and Description ids resolve in the standard definitions here, and in the
                // device IODD below.
                if (!GetEvent(StandardIODDDocument, element, ref info))
                {
                    StdEventInfoDic.Clear();
                    return false;
                }
                if (string.IsNullOrEmpty(info.Code) || string.IsNullOrEmpty(info.Type) || string.IsNullOrEmpty(info.Name))
                {
                    return false;
                }
                StdEventInfoDic.Add(info.Code, info);
            }

            // All descendants at any depth; only Event and StdEventRef elements are used.
            var elements = IODDDocument.Descendants(ns + "EventCollection").Descendants();
            foreach (var element in elements)
            {
                if (element.Name.LocalName == "Event" || element.Name.LocalName == "StdEventRef")
                {
                    EventInfo info = new EventInfo();
                    if (!GetEvent(IODDDocument, element, ref info))
                    {
                        EventInfoDic.Clear();
                        return false;
                    }
                    if (string.IsNullOrEmpty(info.Code) || string.IsNullOrEmpty(info.Type) || string.IsNullOrEmpty(info.Name))
                    {
                        return false;
                    }

                    // A StdEventRef entry is the same EventInfo object as in StdEventInfoDic, so a
                    // change to one shows in the other.
                    EventInfoDic.Add(info.Code, info);
                }
            }
            return true;
        }

        /// <summary>
        /// IODDからモニタやパラメータ設定で参照されるメニュー呼び出しを行う情報を取得し、
        /// 表示に必要な情報をMenuDicに格納する。
        /// ProcessData以外のObservationMenuの情報を取得する。
        /// menu呼び出しでdeviceAccess等の条件が入っているものはメニュー解析と合わせて
        /// parameter生成時に利用する。
        /// </summary>
        /// <returns></returns>
        public bool GetMenuDic()
        {
            // Builds MenuDic in two passes over every Menu in MenuCollection. The first pass
            // stores menus with no MenuRef child. The second handles the rest, building referenced
            // menus on demand and copying their variables with the MenuRef's condition attached.
            // Menus already stored are never replaced, and menus without variables are never
            // stored; VariableDic must be filled, because menu entries are built from copies of
            // its variables.
            MenuDic.Clear();
            var menuCollections = IODDDocument.Descendants(ns + "MenuCollection").Descendants(ns + "Menu");
            string menuId;
            // 最初にMenuRefのないメニューを一覧化する
            foreach (var menuCollection in menuCollections)
            {
                menuId = (string)menuCollection.Attribute("id");
                // A false here, from an exception such as an unknown variableId, clears MenuDic
                // and fails the whole build.
                if (!GetMenuListFromMenuCollectionWithoutMenuRef(menuId))
                {
                    MenuDic.Clear();
                    return false;
                }
            }

            foreach (var menuCollection in menuCollections)
            {
                menuId = (string)menuCollection.Attribute("id");
                // A false here means a MenuRef target never reached MenuDic, for example because
                // that menu has no variables.
                if (!GetMenuListFromMenuCollectionWithMenuRef(menuId))
                {
                    MenuDic.Clear();
                    return false;
                }
            }

            if (MenuDic.Count == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// IODDからProcessData関連の情報を取得しProcessDataInfo格納する
        /// </summary>
        /// <returns></returns>
        public bool GetProcessDataInfo()
        {
            // Reads every ProcessData under the first ProcessDataCollection into
            // ProcessDataInfoDic, each with its optional Condition and its input and output item
            // lists. GetGradientFromObservationMenu then fills ProcessDataInfoList with scaled
            // copies. This needs DatatypeDic for types, VariableDic for conditions and MenuDic for
            // scaling. A repeated ProcessData id makes Dictionary.Add throw ArgumentException.
            ProcessDataInfoList.Clear();
            ProcessDataInfoDic.Clear();
            var processDataCollections = IODDDocument.Descendants(ns + "ProcessDataCollection").FirstOrDefault();
            if (processDataCollections == null)
            {
                return false;
            }


            var processDatas = processDataCollections.Descendants(ns + "ProcessData");

            if (processDatas == null)
            {
                return false;
            }

            foreach (var procData in processDatas)
            {

                ProcessDataInfo proDataInfo = GetProcessDataInfo(procData);

                if (proDataInfo == null)
                {
                    ProcessDataInfoDic.Clear();
                    return false;
                }
                // Keyed by the ProcessData id attribute; ProcessDataInfoList is filled only later.
                ProcessDataInfoDic.Add(proDataInfo.Id, proDataInfo);
            }

            if (ProcessDataInfoDic.Count == 0)
            {
                return false;
            }

            // Runs only when at least one ProcessData was read.
            GetGradientFromObservationMenu();

            return true;
        }

        /// <summary>
        /// Runs the whole load in its required order. The result of every step is ignored, so a
        /// failed step leaves its collection empty or partial and later steps work on that state;
        /// an exception from ReadStdIODD or a later step ends the sequence. ParameterInfoList comes
        /// from CreateParameterInfoForCondition here, not from CreateParameterInfo.
        /// GetGradientFromProcessDataRef applies ProcessDataRef scaling on top of the
        /// ObservationMenu step that runs inside GetProcessDataInfo.
        /// </summary>
        public void CreateIODDInfo()
        {
            //ファイルを読み込み
            ReadDeviceIODD();
            // Leaves IsStandardIODD true. GetDatatypeDic sets both IsStandardIODD and
            // CurrentIODDDocument explicitly before any text lookup depends on them.
            ReadStdIODD();
            ReadIODDUnit();

            //Datatypeを一覧化
            GetDatatypeDic();

            //StdVariableRefとdeviceVariableを一覧化して辞書を作成
            CreateVariableDic();

            //menuIDとvariableを格納したリスト
            GetMenuDic();

            // 条件ありのデバイスparameterをText表示用のClass形式に格納する
            CreateParameterInfoForCondition();

            //processDateを一覧化
            GetProcessDataInfo();

            //menuRefの情報を取得するためのメソッド
            GetGradientFromProcessDataRef();

            //eventを一覧化したリスト形式を格納する
            CreateEventInfoDic();
        }

        /// <summary>
        /// IODDのProcessDataCollectionに関するGetProcessDataInfo取得する
        /// </summary>
        /// <param name="procData">ProcessDataInfoを取得したいVariableのXElement</param>
        /// <returns>ProcessDataのInとOutのIODDの情報</returns>
        private ProcessDataInfo GetProcessDataInfo(XElement procData)
        {
            // Builds one ProcessDataInfo from the element's id, optional Condition and the item
            // lists of its ProcessDataIn and ProcessDataOut children; each list is null when that
            // child is absent. Returns null only for a null element.
            if (procData == null)
            {
                return null;
            }

            ProcessDataInfo processDataInfo = new ProcessDataInfo();

            processDataInfo.Id = (string)procData.Attribute("id");

            XElement condition = procData.Element(ns + "Condition");
            if (condition != null)
            {
                // GetCondition looks the variable up in VariableDic, so a condition on an unknown
                // variable throws out of GetProcessDataInfo.
                processDataInfo.Condition = GetCondition(condition);
            }

            processDataInfo.pdInList = GetProcessData(procData, "ProcessDataIn");

            processDataInfo.pdOutList = GetProcessData(procData, "ProcessDataOut");


            return processDataInfo;
        }

        /// <summary>
        /// IODDのProcessDataCollectionに関するRecordItemを取得する
        /// </summary>
        /// <param name="variableElement">RcordItemを取得したいVariableのXElement</param>
        /// <returns></returns>
        private List<Datatype> GetRecordItemsFromDataType(XElement xElement)
        {
            if (xElement.Elements(ns + "RecordItem") == null)
            {
                return null;
            }

            // Builds one Datatype per RecordItem child, in document order. An item with a
            // DatatypeRef starts from a copy of the referenced type, which must already be in
            // DatatypeDic; Name, Description and SimpleDatatype details then override it. The
            // subindex and bitOffset attributes are required, because casting an absent attribute
            // to int throws.
            List<Datatype> recordItemList = new List<Datatype>();
            foreach (var recordItem in xElement.Elements(ns + "RecordItem"))
            {
                Datatype datatype = new Datatype();
                if (recordItem.Element(ns + "DatatypeRef") != null)
                {
                    string datatypeId = (string)recordItem.Element(ns + "DatatypeRef").Attribute("datatypeId");
                    datatype = Datatype.DeepCopy(DatatypeDic[datatypeId]);
                }

                if (recordItem.Element(ns + "Description") != null)
                {
                    string id = (string)recordItem.Element(ns + "Description").Attribute("textId");
                    // Texts resolve in CurrentIODDDocument, the document currently being read.
                    datatype.Description = GetTextFromTextCollection(CurrentIODDDocument, id);
                }

                if (recordItem.Element(ns + "Name") != null)
                {
                    string id = (string)recordItem.Element(ns + "Name").Attribute("textId");
                    datatype.Name = GetTextFromTextCollection(CurrentIODDDocument, id);
                }

                if (recordItem.Element(ns + "SimpleDatatype") != null)
                {
                    if (recordItem.Element(ns + "SimpleDatatype").Attribute(xmlns + "type") != null)
                    {
                        datatype.Type = (string)recordItem.Element(ns + "SimpleDatatype").Attribute(xmlns + "type");
                    }

                    if (recordItem.Element(ns + "SimpleDatatype").Attribute("bitLength") != null)
                    {
                        datatype.BitLength = (int)recordItem.Element(ns + "SimpleDatatype").Attribute("bitLength");
                    }

                    if (recordItem.Element(ns + "SimpleDatatype").Attribute("bitOffset") != null)
                    {
                        datatype.BitOffset = (int)recordItem.Element(ns + "SimpleDatatype").Attribute("bitOffset");
                    }

                    if (recordItem.Element(ns + "SimpleDatatype").Attribute("fixedLength") != null)
                    {
                        datatype.FixedLength = (int)recordItem.Element(ns + "SimpleDatatype").Attribute("fixedLength");
                    }

                    if (recordItem.Element(ns + "SimpleDatatype").Element(ns + "ValueRange") != null)
                    {
                        datatype.ValueRange = GetValueRange(recordItem.Element(ns + "SimpleDatatype"));
                    }

                    if (recordItem.Element(ns + "SimpleDatatype").Element(ns + "SingleValue") != null)
                    {
                        datatype.SingleValue = GetSingleValues(recordItem.Element(ns + "SimpleDatatype"));
                    }

                    // Fixed widths for BooleanT and Float32T, and 8 bits per octet for
                    // OctetStringT. Example: fixedLength 4 gives 32.
                    if (datatype.Type == "BooleanT")
                    {
                        datatype.BitLength = 1;
                    }

                    if (datatype.Type == "Float32T")
                    {
                        datatype.BitLength = 32;
                    }

                    if (datatype.Type == "OctetStringT")
                    {
                        datatype.BitLength = datatype.FixedLength * 8;
                    }

                }

                // Set after the type details, so the RecordItem's own bitOffset replaces any
                // offset taken from the SimpleDatatype or the referenced type.
                datatype.Subindex = (int)recordItem.Attribute("subindex");
                datatype.BitOffset = (int)recordItem.Attribute("bitOffset");


                if (recordItem.Attribute("accessRightRestriction") != null)
                {
                    // Kept on the item so ConvertVariableToParameterInfo can prefer it over the
                    // variable's access rights.
                    datatype.AccessRightRestriction = (string)recordItem.Attribute("accessRightRestriction");
                }

                recordItemList.Add(datatype);
            }

            return recordItemList;
        }

        /// <summary>
        /// ProcessDataCollectionのProcessDataInまたはprocessDataOutを取得する
        /// </summary>
        /// <param name="procRoot"></param>
        /// <param name="processIO"></param>
        /// <returns></returns>
        private List<ProcessData>? GetProcessData(XElement procRoot, string processIO)
        {
            // Turns a ProcessDataIn or ProcessDataOut child into ProcessData items. A DatatypeRef
            // takes its type from DatatypeDic and an inline Datatype is parsed. A RecordT type is
            // then replaced by one item per record item, while a non-record type gives one item.
            // Every item gets the In or Out element's id, which GetGradientFromProcessDataRef
            // compares with processDataId; the result is null when the child is absent.
            if (procRoot == null || string.IsNullOrEmpty(processIO))
            {
                return null;
            }
            XElement procIO = procRoot.Element(ns + processIO);
            if (procIO == null)
            {
                return null;
            }

            string procId = (string)procIO.Attribute("id");

            List<ProcessData> processDataList = new List<ProcessData>();

            Datatype datatype = new Datatype();
            // DatatypeRefの場合
            if (procIO.Element(ns + "DatatypeRef") != null)
            {
                string dataTypeRefId = (string)procIO.Element(ns + "DatatypeRef").Attribute("datatypeId");
                if (dataTypeRefId != null)
                {
                    // RecordTで定義している場合はここにくる。
                    ProcessData processData = new ProcessData();
                    // The DatatypeDic entry itself is used here, not a copy; GetProcessDatatype
                    // only reads from it. An unknown datatypeId throws KeyNotFoundException.
                    datatype = DatatypeDic[dataTypeRefId];
                    GetProcessDatatype(processData, datatype);
                    // Replaces the datatype id copied by GetProcessDatatype with the In or Out
                    // element's id.
                    processData.Id = procId;
                    processDataList.Add(processData);
                }
            }
            else if (procIO.Elements(ns + "Datatype") != null)
            {
                ProcessData processData = new ProcessData();
                datatype = GetDatatype(procIO.Element(ns + "Datatype"));
                GetProcessDatatype(processData, datatype);
                processData.Id = procId;
                processDataList.Add(processData);
            }
            else if (procIO.Elements(ns + "SimpleDatatype") != null)
            {
                ProcessData processData = new ProcessData();
                datatype = GetDatatype(procIO.Element(ns + "SimpleDatatype"));
                GetProcessDatatype(processData, datatype);
                processData.Id = procId;
                processDataList.Add(processData);
            }

            // RecordTで定義されているProcessDataCollection
            // 基本的にBigEndianなので、subindexの順に並ぶ
            if (datatype.Type == "RecordT")
            {
                // Drops the single record-level item added above before adding the per-item ones.
                processDataList.Clear();
                foreach (var recordItem in datatype.RecordItem)
                {
                    ProcessData processData = new ProcessData();
                    GetProcessDatatype(processData, recordItem);
                    processData.Id = procId;
                    processDataList.Add(processData);
                }
            }

            return processDataList;
        }

        /// <summary>
        /// IODDに記載されているgradiant情報をそれぞれのProcessDataに取得し、登録する
        /// </summary>
        public void GetGradientFromProcessDataRef()
        {
            // This is the fallback when GetGradientFromObservationMenu added nothing. The entries
            // added here are the dictionary's own objects, while entries from the ObservationMenu
            // step come from ProcessDataInfo.DeepCopy. The loop below updates the list's entries.
            if (ProcessDataInfoList.Count == 0 && ProcessDataInfoDic.Count > 0)
            {
                foreach (var value in ProcessDataInfoDic)
                {
                    ProcessDataInfoList.Add(value.Value);
                }
            }

            // Without a ProcessDataRefCollection, the list keeps the scaling from the
            // ObservationMenu step unchanged.
            if (!IODDDocument.Descendants(ns + "ProcessDataRefCollection").Any())
            {
                return;
            }

            // Out, inのPDそれぞれについて、個別にgradientを割り当てる。

            foreach (ProcessDataInfo pInfo in ProcessDataInfoList)
            {
                // A missing direction gives an empty list, so nothing is done for it.
                var pInList = pInfo.pdInList != null ? pInfo.pdInList : new List<ProcessData>();

                foreach (ProcessData prosData in pInList)
                {
                    // Called once per item with that item's id. All items of one list share the In
                    // or Out id, so each call walks the whole list again and assigns the same
                    // values, and repeating it does not change the result.
                    GetGradientFromProcessDataRef(prosData.Id, pInList);
                }

                var pOutList = pInfo.pdOutList != null ? pInfo.pdOutList : new List<ProcessData>();
                foreach (ProcessData processData in pOutList)
                {
                    GetGradientFromProcessDataRef(processData.Id, pOutList);
                }
            }
        }

        /// <summary>
        /// IODDに記載されているgradiant情報をそれぞれのProcessDataに取得し、登録する
        /// ProcessDataInInfoの場合はpdIndは、indのListで取得する。
        /// </summary>
        /// <param name="Id">pInfoの種類での識別ID(ID_x)</param>
        /// <param name="pInfoList">登録する対象のListを格納する。pInfoList.pInInfoListとpInfoList.pOutInfoListは混在しないように使用する</param>
        private void GetGradientFromProcessDataRef(string Id, List<ProcessData> pInfoList)
        {
            if (!IODDDocument.Descendants(ns + "ProcessDataRefCollection").Any())
            {
                return;
            }

            if (pInfoList == null || string.IsNullOrEmpty(Id))
            {
                return;
            }

            IEnumerable<XElement> procelements = IODDDocument.Descendants(ns + "ProcessDataRefCollection").Descendants(ns + "ProcessDataRef");
            if (procelements == null)
            {
                return;
            }

            // For each ProcessDataRef whose processDataId equals Id, a ProcessDataInfo child
            // applies to every item in the list, and a ProcessDataRecordItemInfo child applies
            // only to the item with the same subindex. Example: processDataId "PD_In" with a
            // ProcessDataRecordItemInfo of subindex 2 and gradient 0.5 changes only the item with
            // Subindex 2 in that list.
            foreach (var element in procelements)
            {
                foreach (ProcessData pInIInfo in pInfoList)
                {
                    string sourceId = (string)element.Attribute("processDataId");
                    // Only the first ProcessDataInfo child of each ProcessDataRef is read.
                    XElement? procInfo = element.Element(ns + "ProcessDataInfo");
                    if (procInfo != null)
                    {
                        if (sourceId == Id)
                        {
                            GetPRefAttribute(procInfo, pInIInfo);
                        }
                    }

                    // Applied after the ProcessDataInfo child, so the record-level values win for
                    // that item; only the first such child is read.
                    XElement? procInfoSubindex = element.Element(ns + "ProcessDataRecordItemInfo");

                    if (procInfoSubindex != null)
                    {
                        // The subindex attribute is required; casting an absent one to int throws.
                        int subindex = (int)procInfoSubindex.Attribute("subindex");
                        if ((sourceId == Id) && (subindex == pInIInfo.Subindex))
                        {
                            GetPRefAttribute(procInfoSubindex, pInIInfo);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// pInfoにプロセスデータのDatatypeからの内容をセットする
        /// </summary>
        /// <param name="pInfo">ProcessData</param>
        /// <param name="datatype">プロセスデータの値（ID,Name等格納された値）</param>
        private void GetProcessDatatype(ProcessData pInfo, Datatype datatype)
        {
            // Copies id, subindex, name, type, bit length and bit offset from a datatype; callers
            // overwrite Id afterwards. For BooleanT, each SingleValue value is parsed with
            // bool.Parse and mapped to its name in BoolName. bool.Parse accepts "true" or "false"
            // in any case, so a value such as "1" throws FormatException.
            pInfo.Id = datatype.Id;
            pInfo.Subindex = datatype.Subindex;
            pInfo.Name = datatype.Name;
            pInfo.Type = datatype.Type;
            pInfo.BitLength = datatype.BitLength;
            pInfo.BitOffset = datatype.BitOffset;
            if (pInfo.Type == "BooleanT")
            {
                foreach (var singleValue in datatype.SingleValue)
                {
                    pInfo.BoolName.Add(bool.Parse(singleValue.Value), singleValue.Name);
                }
            }

        }

        /// <summary>
        /// IODDファイルのXDocumentのデータタイプのリストを作成する。
        /// 内包と外部参照(Ref)に分けて、内包を先にしている。
        /// ここで実行するのは、variable作成時にRefから参照する場合があるため
        /// 行えるだけ、作成しておく必要がある。
        /// id, datatypeで辞書化
        /// </summary>
        /// <returns>パースに失敗するとfalseを返す</returns>
        private bool CreateDatatypeDic()
        {
            // Adds the datatypes of CurrentIODDDocument to DatatypeDic without clearing it, so the
            // caller must set the document and clear the dictionary.
            if (CurrentIODDDocument == null || DatatypeDic == null)
            {
                return false;
            }

            // All direct children of every DatatypeCollection in the current document.
            List<XElement>? datatypeCollectionElements = CurrentIODDDocument
                .Descendants(ns + "DatatypeCollection")
                .SelectMany(vc => vc.Elements())
                .ToList();

            if (datatypeCollectionElements == null)
            {
                return false;
            }

            // The first pass adds types that can be built alone. The second adds RecordT and
            // ArrayT, whose items may use DatatypeRef and so need the first pass's entries in
            // DatatypeDic. Example: a RecordT whose item refers to an IntegerT defined after it in
            // the file still resolves, because the IntegerT was added in pass one. Elements
            // without xsi:type are skipped in both passes.
            foreach (var element in datatypeCollectionElements)
            {
                string type = (string)element.Attribute(xmlns + "type");
                //内包のみ対象にしているため、直下にデータ型がないRecordT, ArrayTは一度スキップさせる
                if (type != null && type != "RecordT" && type != "ArrayT")
                {
                    Datatype datatype = GetDatatype(element);

                    if (datatype != null)
                    {
                        //内包のリストに内包と外部参照(Ref)が混ざっている場合、辞書の後ろに混在して登録する。
                        if (!DatatypeDic.ContainsKey(datatype.Id))
                        {
                            DatatypeDic.Add(datatype.Id, datatype);
                        }
                    }
                }
            }

            foreach (var element in datatypeCollectionElements)
            {
                string type = (string)element.Attribute(xmlns + "type");
                if (type == "RecordT" || type == "ArrayT")
                {
                    Datatype datatype = GetDatatype(element);

                    if (datatype != null)
                    {
                        //内包のリストに内包と外部参照(Ref)が混ざっている場合、辞書の後ろに混在して登録する。
                        if (!DatatypeDic.ContainsKey(datatype.Id))
                        {
                            DatatypeDic.Add(datatype.Id, datatype);
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// dataTypeCollectionに記載されているデータ型を取得する
        /// dataTypeRefは考慮しない
        /// </summary>
        /// <param name="datatypeElement">DataTypeRefを読みたいXElement</param>
        /// <returns>特定のstringKeyを持つDataTypeRefのリストを返す</returns>
        private Datatype? GetDatatype(XElement? datatypeElement)
        {
            if (datatypeElement == null)
            {
                return null;
            }
            // Builds a Datatype from a Datatype or SimpleDatatype element, taking Name through
            // CurrentIODDDocument. A numeric or boolean attribute that does not convert throws to
            // the caller.
            Datatype datatype = new Datatype();

            // データタイプにNameが存在する
            if (datatypeElement.Element(ns + "Name") != null)
            {
                string textId = (string)datatypeElement.Element(ns + "Name").Attribute("textId");
                datatype.Name = GetTextFromTextCollection(CurrentIODDDocument, textId);
            }

            if (datatypeElement.Attribute("id") != null)
            {
                datatype.Id = (string)datatypeElement.Attribute("id");
            }

            if (datatypeElement.Attribute(xmlns + "type") != null)
            {
                datatype.Type = (string)datatypeElement.Attribute(xmlns + "type");
            }

            if (datatypeElement.Attribute("bitLength") != null)
            {
                datatype.BitLength = (int)datatypeElement.Attribute("bitLength");
            }

            if (datatypeElement.Attribute("bitOffset") != null)
            {
                datatype.BitOffset = (int)datatypeElement.Attribute("bitOffset");
            }

            if (datatypeElement.Attribute("fixedLength") != null)
            {
                datatype.FixedLength = (int)datatypeElement.Attribute("fixedLength");
            }

            if (datatypeElement.Attribute("subindexAccessSupported") != null)
            {
                datatype.SubindexAccessSupported = (bool)datatypeElement.Attribute("subindexAccessSupported");
            }

            // Widths are forced by type regardless of any bitLength attribute; OctetStringT with
            // fixedLength 16 gives 128.
            if (datatype.Type == "BooleanT")
            {
                datatype.BitLength = 1;
            }

            if (datatype.Type == "Float32T")
            {
                datatype.BitLength = 32;
            }

            if (datatype.Type == "OctetStringT")
            {
                datatype.BitLength = datatype.FixedLength * 8;
            }

            if (datatype.Type == "RecordT")
            {
                // Record items that use a DatatypeRef look the type up in DatatypeDic, so that
                // type must have been added before.
                datatype.RecordItem = GetRecordItemsFromDataType(datatypeElement);
            }
            else if (datatype.Type == "ArrayT")
            {
                // Count comes from the count attribute and stays at its default when the attribute
                // is absent; callers replace it with a variable's FixedLengthRestriction when that
                // is positive.
                if (datatypeElement.Attribute("count") != null)
                {
                    datatype.Count = (int)datatypeElement.Attribute("count");
                }

                // ArrayTの定義要素はDatatype, DatatypeRef, SimpleDatatype。
                // Datatypeまたはdatatyperef .Type属性, SimpleDataTypeは.Typeが存在しないのでBase(DataType)と同様
                Datatype baseDatatype = new Datatype();
                // The element type comes from a DatatypeRef, as Datatype.DeepCopy of the
                // DatatypeDic entry, or from an inline SimpleDatatype. The array's own id and
                // subindexAccessSupported are copied onto it.
                if (datatypeElement.Element(ns + "DatatypeRef") != null)
                {
                    string baseDatatypeId = (string)datatypeElement.Element(ns + "DatatypeRef").Attribute("datatypeId");
                    baseDatatype = Datatype.DeepCopy(DatatypeDic[baseDatatypeId]);
                }
                else if (datatypeElement.Element(ns + "SimpleDatatype") != null)
                {
                    baseDatatype = GetDatatype(datatypeElement.Element(ns + "SimpleDatatype"));
                }

                if (datatypeElement.Attribute("id") != null)
                {
                    baseDatatype.Id = (string)datatypeElement.Attribute("id");
                }

                if (datatypeElement.Attribute("subindexAccessSupported") != null)
                {
                    baseDatatype.SubindexAccessSupported = (bool)datatypeElement.Attribute("subindexAccessSupported");
                }
                if (baseDatatype == null)
                {
                    return null;
                }

                // The array holds a single element template; CreateParameterInfo and
                // SetVariableInfo expand it once per element.
                datatype.ArrayItem.Add(baseDatatype);
            }
            else if (datatype.Type != null)
            {
                // Only simple types read ValueRange and SingleValue children here.
                if (datatypeElement.Element(ns + "ValueRange") != null)
                {
                    datatype.ValueRange = GetValueRange(datatypeElement);
                }

                if (datatypeElement.Element(ns + "SingleValue") != null)
                {
                    datatype.SingleValue = GetSingleValues(datatypeElement);
                }
            }
            return datatype;
        }



        /// <summary>
        /// IODDファイルのVariableCollection内のVariableをDictionaryに登録する
        /// ここではVariableの格納のみを行う。
        /// </summary>
        private bool CreateDeviceVariableDic()
        {
            // Adds to VariableDic without clearing it; CreateVariableDic clears it first.
            if (IODDDocument == null || VariableDic == null)
            {
                return false;
            }

            //VariableCollection内のVariableを一つ一つ解析していく
            //Dictionaryで管理
            IEnumerable<XElement>? variables = IODDDocument.Descendants(ns + "VariableCollection").Descendants(ns + "Variable");
            if (variables == null)
            {
                return false;
            }
            // Set before parsing so Name and Description text ids resolve in the device IODD. Both
            // stay set this way afterwards, and AddStdVariableDic then uses them for its own text
            // lookups.
            CurrentIODDDocument = IODDDocument;
            IsStandardIODD = false;
            foreach (var element in variables)
            {
                // variableの情報をリストに加える
                Variable variable = new Variable();
                // Variables that GetVariable rejects are skipped; a repeated id makes
                // Dictionary.Add throw ArgumentException.
                if (GetVariable(element, variable))
                {
                    VariableDic.Add(variable.Id, variable);
                }
            }
            return true;
        }

        /// <summary>
        /// IODDファイルのStdVariableRefファイルのXDocumentのVariableのリストを作成する
        /// IODD-StandardDefinitions内のStdVariableからリストを作成する
        /// </summary>
        private bool CreateStdVariableDic()
        {
            if (StandardIODDDocument == null || StdVariableRefDic == null)
            {
                return false;
            }
            StdVariableRefDic.Clear();
            //IODDDocumentのVariableCollection内のStdVariableRefを一つ一つ解析していく
            //StdVariableRefDictionaryで管理
            IEnumerable<XElement>? variables = StandardIODDDocument.Descendants(ns + "VariableCollection").Descendants(ns + "Variable");
            if (variables == null)
            {
                return false;
            }
            // Set before parsing so texts resolve in the standard definitions.
            CurrentIODDDocument = StandardIODDDocument;
            IsStandardIODD = true;
            foreach (var element in variables)
            {
                // StdVariableの情報をリストに加える
                Variable variable = new Variable();
                // Rejected variables are skipped; an accepted one with a repeated id throws
                // ArgumentException.
                if (GetVariable(element, variable))
                {
                    StdVariableRefDic.Add(variable.Id, variable);
                }
            }
            return true;
        }

        /// <summary>
        ///IODDファイルにある、IODD-StandardDefinitionsを参照するStdVariableRefをVariableDicに追加する
        /// </summary>
        private bool AddStdVariableDic()
        {
            if (IODDDocument == null || StdVariableRefDic == null)
            {
                return false;
            }

            // IODDのStandardVariableRefだけ追加して、辞書を完成させる
            IEnumerable<XElement>? variableRefs = IODDDocument.Descendants(ns + "VariableCollection").Descendants(ns + "StdVariableRef");
            if (variableRefs == null)
            {
                return false;
            }

            // Handles each StdVariableRef in the device IODD. A ref without child elements takes a
            // whole copy of the standard variable, and only fixedLengthRestriction and
            // defaultValue come from the ref. A ref with children keeps the standard index, access
            // rights, name and description but starts with empty SingleValue and RecordItem lists.
            // These are refilled only with the values and record items the ref names, plus any
            // value range and default it declares.
            foreach (var element in variableRefs)
            {
                // StdVariableの情報をシングルトンで保有しているStdVariableRefDictionaryからリストを参照する
                Variable variable = new Variable();
                string? id = (string)element.Attribute("id");
                if (id != null)
                {
                    // An id that the standard definitions do not define throws
                    // KeyNotFoundException out of CreateVariableDic.
                    Variable stdVariableRef = StdVariableRefDic[id];


                    variable.Id = id;
                    variable.Name = stdVariableRef.Name;
                    variable.Description = stdVariableRef.Description;

                    variable.Index = stdVariableRef.Index;
                    variable.AccessRights = stdVariableRef.AccessRights;
                    variable.ModifiesOtherVariables = stdVariableRef.ModifiesOtherVariables;
                    // StdVariableは参照されることは少ないので、ここでコピー
                    // そうないのでDeepCopyの分で実行速度は速くならないと思われる
                    variable.Datatype = Datatype.DeepCopy(stdVariableRef.Datatype);
                    // Emptied so that only the values and items named by this ref remain.
                    variable.Datatype.SingleValue.Clear();
                    variable.Datatype.RecordItem.Clear();

                    // テキストなしの場合の分

                    if (!element.HasElements)
                    {
                        variable = Variable.DeepCopy(StdVariableRefDic[id]);
                        if (element.Attribute("fixedLengthRestriction") != null)
                        {
                            variable.FixedLengthRestriction = (int)element.Attribute("fixedLengthRestriction");
                        }

                        if (element.Attribute("defaultValue") != null)
                        {
                            variable.DefaultValue = (string)element.Attribute("defaultValue");
                        }

                    }
                    else
                    {
                        // IODDファイル内でStdVariableのリストを確認し、
                        // それを利用したStdVariablRefのものはリストアップしておく
                        // SingleValue
                        foreach (var iteme in element.Descendants(ns + "StdSingleValueRef"))
                        {
                            // Picks the first standard single value whose value text equals the
                            // ref's value.
                            string? value = (string)iteme.Attribute("value");
                            Variable tmpVariable = StdVariableRefDic[id];
                            if (tmpVariable != null)
                            {
                                foreach (var singleValue in tmpVariable.Datatype.SingleValue)
                                {
                                    if (singleValue.Value == value)
                                    {
                                        variable.Datatype.SingleValue.Add(singleValue);
                                        break;
                                    }
                                }
                            }

                        }

                        // Device-defined SingleValue children are added after those from
                        // StdSingleValueRef. Their names resolve through CurrentIODDDocument,
                        // which CreateDeviceVariableDic left on the device IODD.
                        foreach (var iteme in element.Descendants(ns + "SingleValue"))
                        {
                            string singleValueName = string.Empty;
                            string value = (string)iteme.Attribute("value");
                            if (iteme.Element(ns + "Name") != null)
                            {
                                singleValueName = GetTextFromTextCollection(CurrentIODDDocument, iteme.Element(ns + "Name").Attribute("textId").Value);
                            }
                            SingleValue singleValued = new SingleValue(singleValueName, value);
                            variable.Datatype.SingleValue.Add(singleValued);
                        }

                        // ValueRange
                        // ValueRangeはStdVariableの場合は0~0xFFとなっているので使われない実装も存在
                        foreach (var iteme in element.Descendants(ns + "ValueRange"))
                        {
                            // With several ValueRange descendants, the last one processed wins.
                            variable.Datatype.ValueRange = GetValueRange(iteme);
                        }

                        // RecordItem
                        foreach (var iteme in element.Descendants(ns + "StdRecordItemRef"))
                        {
                            // The subindex attribute is required; casting an absent one to int
                            // throws.
                            int subindex = (int)iteme.Attribute("subindex");
                            string recordItemDefaultValue = string.Empty;
                            if (iteme.Attribute("defaultValue") != null)
                            {
                                recordItemDefaultValue = (string)iteme.Attribute("defaultValue");
                            }
                            Variable tmpVariable = Variable.DeepCopy(StdVariableRefDic[id]);
                            if (tmpVariable != null)
                            {
                                foreach (var recordItem in tmpVariable.Datatype.RecordItem)
                                {
                                    if (recordItem.Subindex == subindex)
                                    {
                                        if (!string.IsNullOrEmpty(recordItemDefaultValue))
                                        {
                                            recordItem.DefalutValue = recordItemDefaultValue;
                                        }
                                        variable.Datatype.RecordItem.Add(recordItem);
                                        break;
                                    }
                                }
                            }
                        }

                    }

                    // A defaultValue on the ref replaces the standard one in both branches.
                    if (element.Attribute("defaultValue") != null)
                    {
                        variable.DefaultValue = (string)element.Attribute("defaultValue");
                    }

                    // Stored as another copy. An id that is also defined as a device Variable
                    // makes Add throw ArgumentException.
                    VariableDic.Add(id, Variable.DeepCopy(variable));
                }
            }
            return true;
        }

        /// <summary>
        /// VariableのXDocumentに存在するVariableの項目を取得する
        /// </summary>
        /// <param name="variableRoot">variableのXDocument</param>
        /// <returns>取得に失敗するとfalseを返す</returns>
        private bool GetVariable(XElement variableElement, Variable variable)
        {
            if (variableElement == null || variable == null)
            {
                return false;
            }

            if (DatatypeDic == null)
            {
                return false;
            }

            // An empty DatatypeDic rejects every variable, which is why GetDatatypeDic must run
            // before CreateVariableDic.
            if (DatatypeDic.Count == 0)
            {
                return false;
            }

            // Its result is not checked; a conversion error there leaves the variable with only
            // the fields read before the error.
            GetValiableAttribute(variableElement, variable);

            // An inline Datatype is parsed here. A DatatypeRef takes Datatype.DeepCopy of the
            // DatatypeDic entry, and a variable with neither is rejected.
            if (variableElement.Element(ns + "Datatype") != null)
            {
                variable.Datatype = GetDatatype(variableElement.Element(ns + "Datatype"));
                if (variable.Datatype == null)
                {
                    return false;
                }
            }
            else if (variableElement.Element(ns + "DatatypeRef") != null)
            {
                string datatypeId = (string)variableElement.Element(ns + "DatatypeRef").Attribute("datatypeId");

                if (datatypeId != null)
                {
                    // An unknown datatypeId throws KeyNotFoundException.
                    variable.Datatype = Datatype.DeepCopy(DatatypeDic[datatypeId]);
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

            // recorditmに標準と異なるdefaultValueが定義されている場合コピーしておく
            if (variable.Datatype.Type == "RecordT")
            {
                // Each RecordItemInfo writes defaultValue onto the matching record item, but
                // modifiesOtherVariables and excludedFromDataStorage onto the whole variable, so
                // the last RecordItemInfo carrying them decides. One without a subindex uses -1
                // and matches nothing.
                foreach (var recordItemInfo in variableElement.Elements(ns + "RecordItemInfo"))
                {
                    int subindex = -1;
                    if (recordItemInfo.Attribute("subindex") != null)
                    {
                        subindex = (int)recordItemInfo.Attribute("subindex");
                    }

                    foreach (var recordItem in variable.Datatype.RecordItem)
                    {
                        if (recordItem.Subindex == subindex)
                        {
                            recordItem.Subindex = subindex;
                            if (recordItemInfo.Attribute("defaultValue") != null)
                            {
                                recordItem.DefalutValue = (string)recordItemInfo.Attribute("defaultValue");
                            }

                            if (recordItemInfo.Attribute("modifiesOtherVariables") != null)
                            {
                                variable.ModifiesOtherVariables = (bool)recordItemInfo.Attribute("modifiesOtherVariables");
                            }
                            if (recordItemInfo.Attribute("excludedFromDataStorage") != null)
                            {
                                variable.ExcludedFromDataStrage = (bool)recordItemInfo.Attribute("excludedFromDataStorage");
                            }
                            break;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// VariableのXElementからVariableの属性を取得する
        /// </summary>
        /// <param name="variableRoot">variableのXElement</param>
        /// <returns>取得に失敗するとfalseを返す</returns>
        private bool GetValiableAttribute(XElement? variableElement, Variable variable)
        {
            if (variableElement == null || variable == null)
            {
                return false;
            }

            // Only attributes that are present overwrite fields. A value that does not convert,
            // such as a non-numeric index, is caught and returns false with the earlier fields
            // already set.
            try
            {
                if (variableElement.Attribute("id") != null)
                {
                    variable.Id = (string)variableElement.Attribute("id");
                }

                if (variableElement.Attribute("index") != null)
                {
                    variable.Index = (int)variableElement.Attribute("index");
                }

                if (variableElement.Attribute("accessRights") != null)
                {
                    variable.AccessRights = (string)variableElement.Attribute("accessRights");
                }

                if (variableElement.Attribute("defaultValue") != null)
                {
                    variable.DefaultValue = (string)variableElement.Attribute("defaultValue");
                }

                if (variableElement.Attribute("excludedFromDataStorage") != null)
                {
                    variable.ExcludedFromDataStrage = (bool)variableElement.Attribute("excludedFromDataStorage");
                }

                if (variableElement.Attribute("modifiesOtherVariables") != null)
                {
                    variable.ModifiesOtherVariables = (bool)variableElement.Attribute("modifiesOtherVariables");
                }

                if (variableElement.Attribute("fixedLengthRestriction") != null)
                {
                    variable.FixedLengthRestriction = (int)variableElement.Attribute("fixedLengthRestriction");
                }


                // Name and Description resolve through CurrentIODDDocument, which the caller sets
                // to the document being read.
                if (variableElement.Element(ns + "Name") != null)
                {
                    if (variableElement.Element(ns + "Name").Attribute("textId") != null)
                    {
                        variable.Name = GetTextFromTextCollection(CurrentIODDDocument, (string)variableElement.Element(ns + "Name").Attribute("textId"));
                    }
                }

                if (variableElement.Element(ns + "Description") != null)
                {
                    if (variableElement.Element(ns + "Description").Attribute("textId") != null)
                    {
                        variable.Description = GetTextFromTextCollection(CurrentIODDDocument, (string)variableElement.Element(ns + "Description").Attribute("textId"));
                    }
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// IODDから取得したVariableの値をDeviceParameterInfoクラスに変換する
        /// </summary>
        /// <param name="variable">InfodData情報</param>
        /// <param name="projectEnable">menuで最終的に決定するprojectEnabledの有効フラグ</param>
        private bool ConvertVariableToParameterInfo(Variable variable, bool projectEnabled = true, bool deviceEnabled = true, bool hasCondition = false)
        {
            if (variable == null)
            {
                return false;
            }

            // Builds one DeviceParameterInfo from a variable and appends it to ParameterInfoList;
            // the caller has already narrowed the variable's Datatype to a record item or array
            // element where needed. Any exception returns false without appending.
            DeviceParameterInfo pInfo = new DeviceParameterInfo();
            try
            {
                pInfo.HasCondition = hasCondition;
                pInfo.IsProjectParameterEnabled = projectEnabled;
                pInfo.IsDeviceParameterEnabled = deviceEnabled;
                pInfo.Condition = variable.Condition;
                // A button entry keeps only the button. Other entries copy offset, gradient, unit
                // and display format twice, once as the device values and once as the working
                // values, plus the menu's access restriction.
                if (string.IsNullOrEmpty(variable.button.ButtonValue))
                {
                    // デバイスの標準値
                    pInfo.DeviceOffset = variable.Offset;
                    pInfo.DeviceGradient = variable.Gradient;
                    pInfo.DeviceUnit = variable.Unit;
                    pInfo.DeviceDisplayFormat = variable.DisplayFormat;


                    pInfo.Offset = variable.Offset;
                    pInfo.Gradient = variable.Gradient;
                    pInfo.Unit = variable.Unit;
                    pInfo.DisplayFormat = variable.DisplayFormat;

                    pInfo.AccessRightRestriction = variable.AccessRightRestriction;
                }
                else
                {
                    pInfo.Button = variable.button;
                }



                // ParanName
                // VariableのNameとDatatypeのNameが連結
                if (string.IsNullOrEmpty(variable.Datatype.Name))
                {
                    pInfo.Name = variable.Name;
                }
                else if (string.IsNullOrEmpty(variable.Name))
                {
                    pInfo.Name = variable.Datatype.Name;
                }
                else
                {
                    // Example: variable name "Output" with item name "Mode" gives "Output-Mode";
                    // when either name is empty, the other is used alone.
                    pInfo.Name = variable.Name + "-" + variable.Datatype.Name;
                }


                // パラメータアドレスがない場合はsubindexを見にいく
                pInfo.Index = variable.Index;

                pInfo.Description = variable.Description;
                pInfo.Dynamic = variable.Dynamic;

                // Datatypeのアクセス権を優先
                pInfo.AccessRights = variable.AccessRights;
                // Precedence is the record item's accessRightRestriction, then the menu
                // reference's restriction, then the variable's accessRights.
                if (!string.IsNullOrEmpty(variable.Datatype.AccessRightRestriction))
                {
                    pInfo.AccessRights = variable.Datatype.AccessRightRestriction;
                }
                else if (!string.IsNullOrEmpty(variable.AccessRightRestriction))
                {
                    pInfo.AccessRights = variable.AccessRightRestriction;
                }

                pInfo.Datatype = variable.Datatype.Type;
                pInfo.SubIndexAccessSupported = variable.Datatype.SubindexAccessSupported;
                pInfo.Subindex = variable.Datatype.Subindex;

                pInfo.BitOffset = variable.Datatype.BitOffset;

                // OctetStringはbitLength = 0 になっていることがある
                if (pInfo.Datatype == "OctetStringT")
                {
                    // Example: fixedLength 2 gives 16 bits.
                    pInfo.BitLength = variable.Datatype.FixedLength * 8;
                }
                else if (pInfo.Datatype == "BooleanT")
                {
                    // Booleanはビット単位
                    pInfo.BitLength = 1;
                }
                else if (pInfo.Datatype == "Float32T")
                {
                    // Float32はビット単位
                    pInfo.BitLength = 32;
                }

                else
                {
                    pInfo.BitLength = variable.Datatype.BitLength;
                }

                // 選択肢
                // Valueは単一か、もしくは上下限値セットのどちらか。両方持つことはない
                // SelectorType, NormalはprojectValueにバイナリ型で格納
                // (IIや設定値等健全性チェックは、ここにbinaryで格納されている。)
                if (variable.Datatype.SingleValue.Count > 0)
                {
                    // singleValueが記載されている場合
                    pInfo.SingleValueList = variable.Datatype.SingleValue;
                }
                else if (!string.IsNullOrEmpty(variable.Datatype.ValueRange.lowerValue) && !string.IsNullOrEmpty(variable.Datatype.ValueRange.upperValue))
                {
                    // valueRangeが記載されている場合
                    pInfo.ValueRange = variable.Datatype.ValueRange;
                }
                else
                {
                    // SingleValueもValueRangeも定義していない場合はデフォルトのValueRangeを格納する
                    pInfo.ValueRange = GetDefaultValueRange(pInfo.Datatype, pInfo.BitLength);
                }

                // RecordItemにdefaultValueが設定されている場合はそちらを優先する
                if (string.IsNullOrEmpty(variable.Datatype.DefalutValue))
                {
                    // Without a record-item default, the default value and both flags come from
                    // the variable; with one, all three come from the record item's own fields.
                    pInfo.ExcludedFromDataStrage = variable.ExcludedFromDataStrage;
                    pInfo.ModifiesOtherVariables = variable.ModifiesOtherVariables;
                    pInfo.DefaultValue = variable.DefaultValue;
                }
                else
                {
                    pInfo.DefaultValue = variable.Datatype.DefalutValue;
                    pInfo.ExcludedFromDataStrage = variable.Datatype.excludedFromDataStrage;
                    pInfo.ModifiesOtherVariables = variable.Datatype.modifiesOtherVariables;
                }

                // Entries are appended in call order, so the list follows the order of the menu
                // walk.
                ParameterInfoList.Add(pInfo);
            }
            catch (Exception)
            {
                return false;
            }



            return true;
        }

        /// <summary>
        /// 標準IODDで定義されているデフォルトのvalueをGetするための処理
        /// </summary>
        /// <param name="datatype"></param>
        /// <param name="bitLength"></param>
        /// <returns></returns>
        private ValueRange GetDefaultValueRange(string datatype, int bitLength)
        {
            // Gives the full range of a signed or unsigned integer of the given width, or the
            // float range; other types get an empty ValueRange.
            ValueRange valueRange = new ValueRange();
            switch (datatype)
            {
                case "IntegerT":
                    // Example: bitLength 16 gives -32768 to 32767.
                    long minLimit = -((long)Math.Pow(2, bitLength - 1));
                    long maxLimit = ((long)Math.Pow(2, bitLength - 1)) - 1;
                    valueRange.lowerValue = minLimit.ToString();
                    valueRange.upperValue = maxLimit.ToString();
                    break;
                case "UIntegerT":
                    valueRange.lowerValue = "0";
                    // Example: bitLength 8 gives an upper value of 255.
                    long maxLimit2 = (long)Math.Pow(2, bitLength) - 1;
                    valueRange.upperValue = maxLimit2.ToString();
                    break;
                case "Float32T":
                    // The float limits are formatted with the current culture's number format.
                    valueRange.lowerValue = float.MinValue.ToString();
                    valueRange.upperValue = float.MaxValue.ToString();
                    break;
                default:
                    break;
            }

            return valueRange;
        }

        /// <summary>
        /// Fills eventInfo from an Event element. For a StdEventRef it replaces eventInfo with the
        /// existing entry from StdEventInfoDic, which must therefore be filled first. Name is
        /// required on an Event and read without a null check; Description is optional. Returns
        /// false for a StdEventRef when StdEventInfoDic is empty or lacks the code.
        /// </summary>
        private bool GetEvent(XDocument document, XElement eventElement, ref EventInfo eventInfo)
        {
            if (document == null || eventElement == null || eventInfo == null)
            {
                return false;
            }

            if (eventElement.Name.LocalName == "StdEventRef")
            {
                if (StdEventInfoDic == null || StdEventInfoDic.Count == 0)
                {
                    return false;
                }

                string code = (string)eventElement.Attribute("code");
                if (!StdEventInfoDic.ContainsKey(code))
                {
                    return false;
                }
                // The shared object from StdEventInfoDic, not a copy; the ref parameter carries it
                // back to the caller.
                eventInfo = StdEventInfoDic[code];
            }
            else if (eventElement.Name.LocalName == "Event")
            {
                // マスタへの通知内容を解析する
                eventInfo.Code = (string)eventElement.Attribute("code");
                eventInfo.Type = (string)eventElement.Attribute("type");

                eventInfo.Name = GetTextFromTextCollection(document, (string)eventElement.Element(ns + "Name").Attribute("textId"));

                // Descriptionは省略する要素
                if (eventElement.Element(ns + "Description") != null)
                {
                    eventInfo.Description = GetTextFromTextCollection(document, (string)eventElement.Element(ns + "Description").Attribute("textId"));
                }
            }
            return true;
        }

        /// <summary>
        /// menuIDに紐づくVariabelおよび、Menu名文字列をMenuDicに格納する
        /// </summary>
        /// <returns></returns>
        private bool GetMenuListFromMenuCollectionWithMenuRef(string menuID)
        {
            // Builds the Menu for menuID from the first MenuCollection and stores it in MenuDic if
            // it is absent and non-empty. A VariableRef adds a copy of the variable with button or
            // ref attributes. A RecordItemRef adds a copy narrowed to one record item, or the
            // whole variable for process data unions. A MenuRef builds the referenced menu first,
            // then appends copies of its variables with the MenuRef's condition attached.
            // Exceptions are swallowed and still give true; false comes only from a missing
            // MenuCollection or a MenuRef target that is not in MenuDic.
            var menuCollection = IODDDocument.Descendants(ns + "MenuCollection").FirstOrDefault();
            if (menuCollection == null)
            {
                return false;
            }
            // Children of every Menu with this id, concatenated in document order.
            var menuElements = menuCollection.Descendants(ns + "Menu")
                .Where(mr => (string)mr.Attribute("id") == menuID)
                .SelectMany(vc => vc.Elements())
                .ToList();
            if (menuElements == null)
            {
                return false;
            }

            try
            {
                string variableId = string.Empty;
                Menu menu = new Menu();
                Variable variable = new Variable();
                foreach (var element in menuElements)
                {
                    switch (element.Name.LocalName)
                    {
                        case "Name":
                            menu.Name = GetTextFromTextCollection(CurrentIODDDocument, (string)element.Attribute("textId"));
                            break;
                        case "RecordItemRef":
                            variableId = (string)element.Attribute("variableId");
                            // A variableId missing from VariableDic throws, and the catch below
                            // then drops the whole menu without error.
                            variable = Variable.DeepCopy(VariableDic[variableId]);
                            int recordItemSubindex = (int)element.Attribute("subindex");

                            // 内部からの要求または、メニュー内のObservationや、DiagnosisをみるRecordItemRefは基本 Recordの1subindexと一致
                            if (variable.Datatype.Type == "RecordT")
                            {

                                // Only the record item whose Subindex equals the ref's subindex is
                                // kept, so the stored variable's RecordItem list has exactly one
                                // entry, which GetRecordItemRefButton reads as RecordItem[0].
                                foreach(var recordItem in variable.Datatype.RecordItem)
                                {
                                    if(recordItem.Subindex == recordItemSubindex)
                                    {
                                        Variable tmpVariable = Variable.DeepCopy(variable);
                                        tmpVariable.Datatype.RecordItem.Clear();
                                        tmpVariable.Datatype.RecordItem.Add(Datatype.DeepCopy(recordItem));
                                        if (element.Element(ns + "Button") != null)
                                        {
                                            GetRecordItemRefButton(tmpVariable, element.Element(ns + "Button"));
                                        }
                                        else
                                        {
                                            GetRefAttribute(element, tmpVariable);
                                        }
                                        menu.Variable.Add(tmpVariable);
                                    }
                                }
                            }
                            else if (variable.Datatype.Type == "ProcessDataInUnionT" || variable.Datatype.Type == "ProcessDataOutUnionT")
                            {
                                // Process data union variables are kept whole; a RecordItemRef to
                                // any other non-record type adds nothing.
                                GetRefAttribute(element, variable);
                                menu.Variable.Add(variable);
                            }

                            break;

                        case "VariableRef":
                            variableId = (string)element.Attribute("variableId");

                            variable = Variable.DeepCopy(VariableDic[variableId]);
                            // バリューリファレンスはbuttonがある。
                            if (element.Element(ns + "Button") != null)
                            {
                                GetVariableButton(variable, element.Element(ns + "Button"));
                            }
                            else
                            {
                                GetRefAttribute(element, variable);
                            }

                            menu.Variable.Add(variable);
                            break;
                        case "MenuRef":
                            // MenuRefを取得し、MenuDicの中にあればmenu.Variableをコピー＆Menuに格納する。Menuがなければfalseを返し、終了。
                            string menuRef = (string)element.Attribute("menuId");
                            if (menuRef != null)
                            {
                                // MenuDicからVariableをコピー。Name、Variableのみを対象にする。
                                Condition? condition = null;
                                // Uses only the MenuRef's first Condition child; GetCondition
                                // resolves its variable's index.
                                if (element.Element(ns + "Condition") != null)
                                {
                                    condition = GetCondition(element.Element(ns + "Condition"));
                                }

                                // Builds the referenced menu first. Its return value is ignored,
                                // and whether the menu reached MenuDic decides what happens below.
                                GetMenuListFromMenuCollectionWithMenuRef(menuRef);

                                if (MenuDic.ContainsKey(menuRef))
                                {
                                    Menu menuCp = Menu.DeepCopy(MenuDic[menuRef]);

                                    // Variables without a condition of their own (empty Id and
                                    // Index) take this MenuRef's condition. Those that already
                                    // have one get it as ParentCondition, replacing any parent
                                    // they had. Example: A refs B under X and B refs C under Y:
                                    // C's variables carry Y inside B, and once copied into A they
                                    // also get X as parent, which GetCombinedConditionKey turns
                                    // into a two-part key.
                                    foreach (Variable variableItem in menuCp.Variable)
                                    {
                                        if (variableItem.Condition.Id == "" && variableItem.Condition.Index == "" && condition != null)
                                        {
                                            variableItem.Condition = Condition.DeepCopy(condition);
                                        }
                                        // ネスト構造の場合は、親にparent条件として入れていく(条件を追加していく)
                                        // parentにデータを追加する場合は、condition.Name, Condition.Valueには反映されないので注意
                                        else if (condition != null)
                                        {
                                            variableItem.Condition.ParentCondition = Condition.DeepCopy(condition);
                                        }
                                    }

                                    menu.Variable.AddRange(menuCp.Variable);
                                }
                                else
                                {
                                    return false;
                                }
                            }

                            break;
                        default:
                            break;
                    }
                }


                // ユニークになるように(Duplicateはしない)
                if (!MenuDic.ContainsKey(menuID))
                {
                    // Menus without variables are never stored, so a MenuRef pointing to one makes
                    // the referring menu return false.
                    if (menu.Variable.Count > 0)
                    {
                        MenuDic.Add(menuID, Menu.DeepCopy(menu));
                    }
                }

            }
            catch (Exception)
            {
            }
            return true;
        }


        /// <summary>
        /// conditionのIndexがVariableのIndexと等しい場合を繰り返し出力する
        /// </summary>
        /// <param name="index"></param>
        /// <returns>存在しなければfalseを返す</returns>
        public bool IsCondition(int index, int subindex)
        {
            // True when any variable in any stored menu has a condition on this index and
            // subindex, compared as decimal text. A condition without a subindex was stored with
            // "0". Only each variable's own condition is checked, not its ParentCondition.
            foreach (Menu menu in MenuDic.Values)
            {
                foreach (Variable variable in menu.Variable)
                {
                    Condition condition = variable.Condition;

                    if (condition.Index == index.ToString() && condition.Subindex == subindex.ToString())
                    {
                        return true;
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Returns the chain from the outermost parent down to the given condition. Example: C with
        /// parent B, whose parent is A, gives [A, B, C]; null gives an empty list.
        /// </summary>
        public static List<Condition> GetConditionChain(Condition condition)
        {
            List<Condition> chain = new List<Condition>();

            // 現在のConditionから親Conditionを辿ってリストを作成
            Condition current = condition;
            while (current != null)
            {
                // リストの先頭に追加して、親から順に並べる
                chain.Insert(0, current);
                // 親Conditionへ進む
                current = current.ParentCondition;
            }

            return chain;
        }

        /// <summary>
        /// Joins the chain as Index_Subindex_Value separated by "&gt;". Example: a parent on index
        /// 60, subindex 0, value 1 and a child on index 61, subindex 2, value 0 give
        /// "60_0_1&gt;61_2_0"; equal chains give equal keys.
        /// </summary>
        public static string GetCombinedConditionKey(Condition condition)
        {
            // ConditionChainを取得
            List<Condition> chain = GetConditionChain(condition);

            // その条件を基に、結合したキーを作成
            return string.Join(">", chain.Select(c => $"{c.Index}_{c.Subindex}_{c.Value}"));
        }

        /// <summary>
        /// menuIDに紐づくVariabelおよび、Menu名文字列をListに格納する
        /// </summary>
        /// <returns></returns>
        private bool GetMenuListFromMenuCollectionWithoutMenuRef(string menuID)
        {
            // Same parsing as the MenuRef variant, minus MenuRef handling. A MenuRef child returns
            // true at once and the menu is not stored, leaving it to the second pass of
            // GetMenuDic. Unlike that variant, an exception returns false, which makes GetMenuDic
            // clear MenuDic.
            var menuCollection = IODDDocument.Descendants(ns + "MenuCollection").FirstOrDefault();
            if (menuCollection == null)
            {
                return false;
            }
            var menuElements = menuCollection.Descendants(ns + "Menu")
                .Where(mr => (string)mr.Attribute("id") == menuID)
                .SelectMany(vc => vc.Elements())
                .ToList();
            if (menuElements == null)
            {
                return false;
            }

            try
            {
                string variableId = string.Empty;
                Menu menu = new Menu();
                Variable variable = new Variable();
                foreach (var element in menuElements)
                {
                    switch (element.Name.LocalName)
                    {
                        case "Name":
                            menu.Name = GetTextFromTextCollection(CurrentIODDDocument, (string)element.Attribute("textId"));
                            break;
                        case "MenuRef":
                            // Returns before the final store, even when variables were collected
                            // earlier in the menu.
                            return true;
                        case "RecordItemRef":
                            variableId = (string)element.Attribute("variableId");
                            // A variableId missing from VariableDic throws here, which fails the
                            // whole GetMenuDic.
                            variable = Variable.DeepCopy(VariableDic[variableId]);
                            int recordItemSubindex = (int)element.Attribute("subindex");

                            // 内部からの要求または、メニュー内のObservationや、DiagnosisをみるRecordItemRefは基本 Recordの1subindexと一致
                            if (variable.Datatype.Type == "RecordT")
                            {

                                foreach (var recordItem in variable.Datatype.RecordItem)
                                {
                                    if (recordItem.Subindex == recordItemSubindex)
                                    {
                                        Variable tmpVariable = Variable.DeepCopy(variable);
                                        tmpVariable.Datatype.RecordItem.Clear();
                                        tmpVariable.Datatype.RecordItem.Add(Datatype.DeepCopy(recordItem));
                                        if (element.Element(ns + "Button") != null)
                                        {
                                            GetRecordItemRefButton(tmpVariable, element.Element(ns + "Button"));
                                        }
                                        else
                                        {
                                            GetRefAttribute(element, tmpVariable);
                                        }
                                        menu.Variable.Add(tmpVariable);
                                    }
                                }
                            }
                            else if (variable.Datatype.Type == "ProcessDataInUnionT" || variable.Datatype.Type == "ProcessDataOutUnionT")
                            {
                                GetRefAttribute(element, variable);
                                menu.Variable.Add(variable);
                            }

                            break;
                        case "VariableRef":
                            variableId = (string)element.Attribute("variableId");

                            variable = Variable.DeepCopy(VariableDic[variableId]);
                            // バリューリファレンスはbuttonがある。
                            if (element.Element(ns + "Button") != null)
                            {
                                GetVariableButton(variable, element.Element(ns + "Button"));
                            }
                            else
                            {
                                GetRefAttribute(element, variable);
                            }

                            menu.Variable.Add(variable);
                            break;


                        default:
                            break;
                    }
                }


                // ユニークになるように(Duplicateはしない)
                if (!MenuDic.ContainsKey(menuID))
                {
                    if (menu.Variable.Count > 0)
                    {
                        MenuDic.Add(menuID, Menu.DeepCopy(menu));
                    }
                }

            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Turns a record-item menu entry into a button. ButtonValue comes from the required
        /// buttonValue attribute, and the label comes from the first record item's single value
        /// with that value text; if several match, the last one wins. Optional Description and
        /// ActionStartedMessage text ids resolve through CurrentIODDDocument.
        /// </summary>
        private void GetRecordItemRefButton(Variable variable, XElement element)
        {
            Button button = variable.button;
            button.ButtonValue = element.Attribute("buttonValue").Value;

            foreach (var singleValue in variable.Datatype.RecordItem[0].SingleValue)
            {
                if (singleValue.Value == button.ButtonValue)
                {
                    button.Label = singleValue.Name;
                }
            }

            if (element.Element(ns + "Description") != null)
            {
                string? tmp = element.Element(ns + "Description").Attribute("textId").Value;
                if (tmp != null)
                {
                    button.Description = GetTextFromTextCollection(CurrentIODDDocument, tmp);
                }
            }

            if (element.Element(ns + "ActionStartedMessage") != null)
            {
                string? tmp = element.Element(ns + "ActionStartedMessage").Attribute("textId").Value;
                if (tmp != null)
                {
                    button.ActionStartedMessage = GetTextFromTextCollection(CurrentIODDDocument, tmp);
                }
            }
        }

        /// <summary>
        /// Same as GetRecordItemRefButton, but the label comes from the variable's own SingleValue
        /// list.
        /// </summary>
        private void GetVariableButton(Variable variable, XElement element)
        {
            Button button = variable.button;
            button.ButtonValue = element.Attribute("buttonValue").Value;

            foreach (var singleValue in variable.Datatype.SingleValue)
            {
                if (singleValue.Value == button.ButtonValue)
                {
                    button.Label = singleValue.Name;
                }
            }

            if (element.Element(ns + "Description") != null)
            {
                string? tmp = element.Element(ns + "Description").Attribute("textId").Value;
                if (tmp != null)
                {
                    button.Description = GetTextFromTextCollection(CurrentIODDDocument, tmp);
                }
            }

            if (element.Element(ns + "ActionStartedMessage") != null)
            {
                string? tmp = element.Element(ns + "ActionStartedMessage").Attribute("textId").Value;
                if (tmp != null)
                {
                    button.ActionStartedMessage = GetTextFromTextCollection(CurrentIODDDocument, tmp);
                }
            }
        }

        /// <summary>
        /// Copies unit text (looked up from unitCode), gradient, offset and display format from a
        /// ProcessDataRef child onto one item; absent attributes keep the current value. gradient
        /// and offset are parsed as invariant-culture decimals, so "0.1" works under any system
        /// locale.
        /// </summary>
        private void GetPRefAttribute(XElement ele, ProcessData processData)
        {
            if (ele.Attribute("unitCode") != null)
            {
                string unit = GetUnit((string)ele.Attribute("unitCode"));
                processData.Unit = unit;
            }

            if (ele.Attribute("gradient") != null)
            {
                processData.Gradient = (decimal)ele.Attribute("gradient");
            }

            if (ele.Attribute("offset") != null)
            {
                processData.Offset = (decimal)ele.Attribute("offset");
            }

            if (ele.Attribute("displayFormat") != null)
            {
                processData.DisplayFormat = (string)ele.Attribute("displayFormat");
            }
        }


        /// <summary>
        /// Applies the attributes of a menu VariableRef or RecordItemRef to a variable; only
        /// attributes that are present overwrite.
        /// </summary>
        private void GetRefAttribute(XElement ele, Variable variable)
        {
            if (ele.Attribute("subindex") != null)
            {
                // The reference's subindex; SetGradientToProcessDataInfo matches process data
                // items against it.
                variable.Subindex = (int)ele.Attribute("subindex");
            }


            if (ele.Attribute("unitCode") != null)
            {

                // An unknown unit code gives an empty unit text.
                string unit = GetUnit((string)ele.Attribute("unitCode"));
                variable.Unit = unit;
            }


            if (ele.Attribute("gradient") != null)
            {
                variable.Gradient = (decimal)ele.Attribute("gradient");
            }
            if (ele.Attribute("offset") != null)
            {
                variable.Offset = (decimal)ele.Attribute("offset");
            }

            if (ele.Attribute("displayFormat") != null)
            {
                variable.DisplayFormat = (string)ele.Attribute("displayFormat");
            }

            if (ele.Attribute("accessRightRestriction") != null)
            {
                variable.AccessRightRestriction = (string)ele.Attribute("accessRightRestriction");
            }
        }

        /// <summary>
        /// Conditionの取得を行う
        /// </summary>
        /// <param name="variableRoot"></param>
        /// <returns></returns>
        private Condition? GetCondition(XElement element)
        {
            if (element == null)
            {
                return null;
            }
            // Builds a Condition from variableId, value and an optional subindex. It stores the
            // referenced variable's index as text, so IsCondition and GetCombinedConditionKey
            // compare without another lookup. variableId and value are required, and the variable
            // must be in VariableDic, otherwise this throws. Example: a condition on a variable
            // with index 64 and no subindex gets Index "64" and Subindex "0".
            Condition condition = new Condition();
            condition.Id = element.Attribute("variableId").Value;

            // conditonのvariableIdから、indexを決定する
            Variable variable = VariableDic[condition.Id];
            condition.Index = variable.Index.ToString();
            condition.Value = element.Attribute("value").Value;
            if (element.Attribute("subindex") != null)
            {
                // RecordItemのsubindex
                condition.Subindex = element.Attribute("subindex").Value;
            }
            else
            {
                // Variable自体
                condition.Subindex = "0";
            }
            return condition;
        }

        /// <summary>
        /// singleValueがある場合の処理
        /// </summary>
        /// <param name="dataElement"></param>
        /// <returns></returns>
        private List<SingleValue>? GetSingleValues(XElement dataElement)
        {
            if (dataElement == null)
            {
                return null;
            }

            List<SingleValue> singleValueList = new List<SingleValue>();
            IEnumerable<XElement> singleValues = dataElement.Elements(ns + "SingleValue");

            // Returns null, not an empty list, when there is no SingleValue child; both callers
            // only call this when one exists.
            if (singleValues.Count() == 0)
            {
                return null;
            }
            foreach (var item in singleValues)
            {
                string singleValueName = string.Empty;
                string value = (string)item.Attribute("value");
                if (item.Element(ns + "Name") != null)
                {
                    // A Name child must carry textId, which is read without a null check.
                    singleValueName = GetTextFromTextCollection(CurrentIODDDocument, item.Element(ns + "Name").Attribute("textId").Value);
                }
                SingleValue singcleValue = new SingleValue(singleValueName, value);
                singleValueList.Add(singcleValue);
            }
            return singleValueList;
        }

        /// <summary>
        /// valueRangeがある場合の処理
        /// </summary>
        /// <param name="dataElement"></param>
        /// <returns></returns>
        private ValueRange? GetValueRange(XElement dataElement)
        {
            // Reads lowerValue and upperValue of the first ValueRange child as strings, null when
            // an attribute is absent. ConvertVariableToParameterInfo uses the range only when both
            // are non-empty.
            if (dataElement.Element(ns + "ValueRange") == null)
            {
                return null;
            }
            ValueRange valueRange = new ValueRange()
            {
                lowerValue = (string)dataElement.Element(ns + "ValueRange").Attribute("lowerValue"),
                upperValue = (string)dataElement.Element(ns + "ValueRange").Attribute("upperValue"),
            };
            return valueRange;
        }

        /// <summary>
        /// VariableRefで設定している単位Unitを取得する
        /// </summary>
        /// <param name="unitCode">単位コードが記載されている文字列</param>
        /// <returns>取得に失敗するとstring.emptyを返す</returns>
        private string GetUnit(string? unitCode)
        {
            string retUnitText = string.Empty;

            if (string.IsNullOrEmpty(unitCode))
            {
                return string.Empty;
            }

            if (UnitDocument == null)
            {
                return string.Empty;
            }

            // Unit elements are matched by exact code text in the IODD namespace. The abbr
            // attribute is returned, or an empty string when nothing matches.
            XElement? unitElement = UnitDocument.Descendants(ns + "Unit")
                .FirstOrDefault(t => (string)t.Attribute("code") == unitCode);

            if (unitElement != null)
            {
                retUnitText = (string)unitElement.Attribute("abbr");
            }

            return retUnitText;
        }

        /// <summary>
        /// 言語のIDから、IODDファイル内でテキストを取得する
        /// </summary>
        /// <param name="document">テキストを探すIODDファイル</param>
        /// <param name="strId">取得したいテキストのId</param>
        /// <returns>テキストへのパスをTextCollection内で探し、返却する</returns>
        private string? GetTextFromTextCollection(XDocument? document, string strId)
        {
            // An empty id, a null document or a text that is not found gives an empty string.
            string retValue = string.Empty;

            if (string.IsNullOrEmpty(strId))
            {
                return string.Empty;
            }

            if (document == null)
            {
                return string.Empty;
            }

            // The language file is chosen by Language and by the prefix from IsStandardIODD, and
            // it may differ from document. With the default "en", it can be the main IODD or
            // standard file itself, which ReadIODDLanguage files under "en" unless its name ends
            // in a two-letter suffix.
            XDocument? XML = GetXmlDocumentByLanguageCode(Language);
            if (XML == null)
            {
                // 標準は言語子なども入っているため、Language内のTextCollectionから抜き取っていく

                // StandarddefinitionsでIODD固有のものではない言語ファイルは
                // 言語が先頭に配置されているので、さらに検索する
                // これの分岐が必要なためGetXMLDocumentByLanguageCode内では
                // IsStandardIODDを参照するよう分岐は行っていない。
                XElement? language = document.Descendants(ns + "Language")
                    .FirstOrDefault(t => t.Attribute(xml + "lang").Value == Language);

                // The default is the first Text with this id anywhere in document, which may
                // belong to any language. It is replaced whenever the requested Language element
                // exists, even if the search there finds nothing.
                XElement? textCollectionLang = document.Descendants(ns + "Text")
                    .FirstOrDefault(t => (string)t.Attribute("id") == strId);

                if (language != null)
                {
                    textCollectionLang = language.Descendants(ns + "Text")
                    .FirstOrDefault(t => (string)t.Attribute("id") == strId);
                }

                if (textCollectionLang != null)
                {
                    string? id = (string)textCollectionLang.Attribute("id");
                    retValue = (string)textCollectionLang.Attribute("value");
                }
            }
            else
            {
                // The Language element is searched in the language file, while the default still
                // comes from document.
                XElement? language = XML.Descendants(ns + "Language")
                    .FirstOrDefault(t => t.Attribute(xml + "lang").Value == Language);

                XElement? textCollectionLang = document.Descendants(ns + "Text")
                    .FirstOrDefault(t => (string)t.Attribute("id") == strId);

                if (language != null)
                {
                    textCollectionLang = language.Descendants(ns + "Text")
                    .FirstOrDefault(t => (string)t.Attribute("id") == strId);
                }

                if (textCollectionLang != null)
                {
                    string? id = (string)textCollectionLang.Attribute("id");
                    retValue = (string)textCollectionLang.Attribute("value");
                }
            }


            // 言語IDが存在しない場合、IODDにて宣言している第一言語を使用する
            // 第一言語は表示されるため、これも存在しない場合は変換不可能のためstring.emptyを返しておく
            if (string.IsNullOrEmpty(retValue))
            {
                // Falls back to the first PrimaryLanguage of document. Example: Language "de" with
                // a text missing from the German block takes the primary-language text.
                XElement? textCollection = document.Descendants(ns + "PrimaryLanguage").FirstOrDefault();

                if (textCollection == null)
                {
                    return string.Empty;
                }

                XElement? textCollectionPrim = textCollection.Descendants(ns + "Text")
                   .FirstOrDefault(t => (string)t.Attribute("id") == strId);

                if (textCollectionPrim != null)
                {
                    string? id = (string)textCollectionPrim.Attribute("id");
                    retValue = (string)textCollectionPrim.Attribute("value");
                }
            }

            return retValue;
        }

        /// <summary>
        /// processDataのgradientをobservationMenuからの値で上書き処理する
        /// </summary>
        private void GetGradientFromObservationMenu()
        {
            var menuRefList = new List<Menu>();

            // The first ObservationMenu among the SpecialistRoleMenuSet children. Without one,
            // ProcessDataInfoList stays empty until a later GetGradientFromProcessDataRef call
            // fills it with the dictionary entries.
            var observationMenu = IODDDocument.Descendants(ns + "SpecialistRoleMenuSet").Elements().FirstOrDefault(e => e.Name.LocalName == "ObservationMenu");
            if (observationMenu == null)
            {
                return;
            }

            var menuId = (string)observationMenu.Attribute("menuId");
            if (string.IsNullOrEmpty(menuId))
            {
                return;
            }

            // All MenuRef elements at any depth below the Menu that the ObservationMenu names.
            var menuRefs = IODDDocument.Descendants(ns + "MenuCollection").Elements(ns + "Menu").FirstOrDefault(e => (string)e.Attribute("id") == menuId)
                .Descendants(ns + "MenuRef");

            if (menuRefs == null)
            {
                return;
            }

            try
            {
                // MenuRefが存在する場合は、MenuDicから取得
                if (menuRefs.Any())
                {
                    // For each MenuRef whose stored menu's first variable id contains
                    // V_ProcessData, every ProcessDataInfo is copied with
                    // ProcessDataInfo.DeepCopy, scaled from that menu's variables and appended. So
                    // one ProcessData can appear once per matching MenuRef.
                    foreach (var menuRef in menuRefs)
                    {
                        Menu prosMenu = new Menu();
                        // A menu id absent from MenuDic throws, and the catch ends the method
                        // silently with what was added so far.
                        prosMenu = MenuDic[(string)menuRef.Attribute("menuId")];

                        // Menu以下に"V_ProcessData"というidのVariableを探し、ProcessDataInfoList情報を置き換える
                        if (prosMenu != null)
                        {
                            // Only the first variable of the referenced menu decides whether it is
                            // a process data menu.
                            if (prosMenu.Variable[0].Id.Contains("V_ProcessData"))
                            {
                                // ProcessDataIn、ProcessDataOutのリストに情報を格納する。subidから探索
                                foreach (var key in ProcessDataInfoDic.Keys)
                                {
                                    ProcessDataInfo prosInfo = ProcessDataInfo.DeepCopy(ProcessDataInfoDic[key]);

                                    if (menuRef.Element(ns + "Condition") != null)
                                    {
                                        // ObservationMenuの条件が入っているかチェック
                                        Condition obserCond = null;
                                        obserCond = GetCondition(menuRef.Element(ns + "Condition"));

                                        // When both the MenuRef and the ProcessData have
                                        // conditions, the copy is added only if variable id, index
                                        // and value all match; otherwise it is added. Example: a
                                        // ProcessData conditioned on V_Mode value 1 is added under
                                        // a MenuRef conditioned on V_Mode value 1, but not under
                                        // one with value 2.
                                        if (prosInfo.Condition.Id != "" && prosInfo.Condition.Index != "" && prosInfo.Condition.Value != "" && obserCond != null)
                                        {
                                            if (prosInfo.Condition.Id == obserCond.Id && prosInfo.Condition.Value == obserCond.Value
                                                && prosInfo.Condition.Index == obserCond.Index)
                                            {
                                                SetGradientToProcessDataInfo(prosMenu, prosInfo);
                                                ProcessDataInfoList.Add(prosInfo);
                                            }
                                        }
                                        else
                                        {
                                            SetGradientToProcessDataInfo(prosMenu, prosInfo);
                                            ProcessDataInfoList.Add(prosInfo);
                                        }
                                    }
                                    else
                                    {
                                        SetGradientToProcessDataInfo(prosMenu, prosInfo);
                                        ProcessDataInfoList.Add(prosInfo);
                                    }

                                }
                            }
                        }
                    }
                }
                // MenuRefがない場合は、veriableRefから探索し、MenuVariableDicから取得
                else
                {
                    // Without MenuRefs, the observation menu itself must be in MenuDic. Every
                    // ProcessDataInfo copy is scaled against its variables, with no condition
                    // check.
                    Menu menu = new Menu();
                    menu = MenuDic[menuId];
                    if (menu != null)
                    {
                        foreach (var key in ProcessDataInfoDic.Keys)
                        {
                            var proscDataInfo = ProcessDataInfo.DeepCopy(ProcessDataInfoDic[key]);
                            SetGradientToProcessDataInfo(menu, proscDataInfo);
                            ProcessDataInfoList.Add(proscDataInfo);
                        }

                    }
                }
            }
            catch (Exception)
            {
                return;
            }

            return;
        }

        /// <summary>
        /// ProcessDataInfoのGradientをセットする
        /// </summary>
        /// <param name="menu">TagReferenceのメニュー</param>
        /// <param name="pInfo">グレディエントをセットしたいVariableの詳細</param>
        private void SetGradientToProcessDataInfo(Menu menu, ProcessDataInfo pInfo)
        {
            // pdInList and pdOutList are null when the ProcessData lacks that direction. A null
            // list is skipped.
            foreach (var procData in pInfo.pdInList ?? new List<ProcessData>())
            {
                foreach (var variable in menu.Variable)
                {
                    // Items and menu variables are matched by subindex; the variable's subindex
                    // comes from the menu reference's subindex attribute. The first matching
                    // variable with non-default scaling wins and ends the search, while one with
                    // gradient 1, offset 0 and no format or unit is passed over so a later match
                    // can still apply. Example: a RecordItemRef with subindex 2 and gradient 0.1
                    // scales only the item with Subindex 2.
                    if ((procData.Subindex == variable.Subindex) && variable.Id.Contains("V_ProcessData"))
                    {
                        // プロセスデータから取ってきたデータを優先。プロセスデータが存在しない場合はデフォルトのデータを入れる。
                        // デフォルトの設定に値や空欄以外がはいっている場合のみ
                        // 何かオーバーライドされているとみなす。
                        if (variable.Gradient != 1.0M || variable.Offset != 0.0M || !string.IsNullOrEmpty(variable.DisplayFormat) || !string.IsNullOrEmpty(variable.Unit))
                        {
                            procData.Gradient = variable.Gradient;
                            procData.Offset = variable.Offset;
                            procData.DisplayFormat = variable.DisplayFormat;
                            procData.Unit = variable.Unit;
                            break;
                        }
                    }
                }
            }

            foreach (var procData in pInfo.pdOutList ?? new List<ProcessData>())
            {
                foreach (var variable in menu.Variable)
                {
                    // Same rule for the output items.
                    if ((procData.Subindex == variable.Subindex) && variable.Id.Contains("V_ProcessData"))
                    {
                        // プロセスデータから取ってきたデータを優先。プロセスデータが存在しない場合はデフォルトのデータを入れる。
                        // デフォルトの設定に値や空欄以外がはいっている場合のみ
                        // 何かオーバーライドされているとみなす。
                        if (variable.Gradient != 1.0M || variable.Offset != 0.0M || !string.IsNullOrEmpty(variable.DisplayFormat) || !string.IsNullOrEmpty(variable.Unit))
                        {
                            procData.Gradient = variable.Gradient;
                            procData.Offset = variable.Offset;
                            procData.DisplayFormat = variable.DisplayFormat;
                            procData.Unit = variable.Unit;
                            break;
                        }
                    }
                }
            }
        }

        #endregion
    }

}
