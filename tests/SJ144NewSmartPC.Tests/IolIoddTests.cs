/*
 * Tests of IODD handling, run against the IODD files that sit next to the test binary under
 * Data/IODD. The manager first indexes a folder for a language, and entries are then looked up by
 * key. CreateIODDInfo must run before the parameter, process data and event lists are read. One
 * test saves an edited copy of the IODD to a temporary folder to check process data scaling.
 * Another checks that a raw value survives a round trip through its display text.
 */
using System.Xml.Linq;
using IODD;

namespace SJ144NewSmartPC.Tests
{
    /// <summary>
    /// IODD files: the manager's folder index and the parse of one IODD in two languages.
    /// </summary>
    public class IolIoddTests
    {
        /// <summary>
        /// Resolved from the test binary's folder, so the IODD data must be copied to the build
        /// output.
        /// </summary>
        internal static readonly string IoddFolder = Path.Combine(AppContext.BaseDirectory, "Data", "IODD");
        /// <summary>
        /// Dictionary key of the only device IODD in the folder; its first part equals the vendor
        /// ID asserted in the parse test.
        /// </summary>
        internal const string Key = "888_4660";

        [Fact]
        public void Manager_IndexesFolder_AndRefreshesInAnotherLanguage()
        {
            var manager = new IODD_Manager { IODD_Folder = IoddFolder };
            Assert.True(manager.LoadIODD_Folder("en"));

            Assert.Equal(new[] { Key }, manager.IODD_Dic.Keys);
            Assert.Equal(Path.Combine(IoddFolder, "ts1-pic.png"), manager.IODD_Dic[Key].ImageFileName);
            // An unknown key gives null rather than throwing.
            Assert.Null(manager.GetIODDInfo("1_1"));
            Assert.Equal("Test Sensor", manager.GetIODDInfo(Key).DeviceIdentity.DeviceName);

            // Changing Language does not change an indexed entry on its own; RefreshIODD_Dic
            // re-reads the given key and returns false for a key that is not in the index.
            manager.Language = "ja";
            Assert.True(manager.RefreshIODD_Dic(Key));
            var iodd = manager.GetIODDInfo(Key);
            Assert.Equal("ja", iodd.Language);
            Assert.Equal("テストセンサ", iodd.DeviceIdentity.DeviceName);
            Assert.False(manager.RefreshIODD_Dic("1_1"));
        }

        [Fact]
        public void Parse_ReadsIdentityParametersProcessDataEventsAndTexts()
        {
            var manager = new IODD_Manager { IODD_Folder = IoddFolder };
            manager.LoadIODD_Folder("en");
            var iodd = manager.GetIODDInfo(Key);
            // The parameter, process data and event lists are read only after this call.
            iodd.CreateIODDInfo();

            Assert.Equal("888", iodd.DeviceIdentity.VendorId);
            Assert.Equal("Test Vendor", iodd.DeviceIdentity.VendorName);
            // menus: two standard variables, then the parameter menu with its unit from the unit file
            Assert.Equal(new[] { "Vendor Name", "Product Name", "Setpoint", "Gain", "Mode" }, iodd.ParameterInfoList.Select(p => p.Name));
            // Index 2 because the two standard variables come first in the menu order asserted
            // above.
            var setpoint = iodd.ParameterInfoList[2];
            Assert.Equal((64, "UIntegerT", "rw", "mm"), (setpoint.Index, setpoint.Datatype, setpoint.AccessRights, setpoint.Unit));
            Assert.Equal(("0", "1000"), (setpoint.ValueRange.lowerValue, setpoint.ValueRange.upperValue));
            // process data: one record, items by subindex with their bit layout
            var pdIn = iodd.ProcessDataInfoList.Single().pdInList;
            Assert.Equal(new[] { ("Distance", "IntegerT", 8, 16), ("Switch", "BooleanT", 0, 1) },
                pdIn.Select(p => (p.Name, p.Type, p.BitOffset, p.BitLength)));
            // events: a standard event by reference and the device's own
            Assert.Equal("Device temperature over-run", iodd.EventInfoDic["16912"].Name);
            Assert.Equal(("Warning", "Lens dirty"), (iodd.EventInfoDic["6144"].Type, iodd.EventInfoDic["6144"].Name));

            manager.Language = "ja";
            // No RefreshIODD_Dic comes before this, yet the assertion below expects the Japanese
            // text.
            var ja = manager.GetIODDInfo(Key);
            ja.CreateIODDInfo();
            // a text the Japanese collection has, and one it lacks (primary language)
            Assert.Equal(new[] { "設定値", "Gain" }, ja.ParameterInfoList.Skip(2).Take(2).Select(p => p.Name));
        }

        [Fact]
        public void ProcessDataRef_ScalesTheObservedProcessData()
        {
            // The document is edited in memory. An observation menu that refers to the setpoint
            // variable is added, and a ProcessDataRef gives subindex 1 a gradient and a unit code.
            var doc = XDocument.Load(Path.Combine(IoddFolder, "Test-Sensor-IODD1.1.xml"));
            XNamespace ns = doc.Root.Name.Namespace;
            var ui = doc.Root.Element(ns + "UserInterface");
            ui.Element(ns + "MenuCollection").Add(new XElement(ns + "Menu", new XAttribute("id", "M_Obs"),
                new XElement(ns + "VariableRef", new XAttribute("variableId", "V_Setpoint"))));
            ui.Element(ns + "SpecialistRoleMenuSet").Add(new XElement(ns + "ObservationMenu", new XAttribute("menuId", "M_Obs")));
            ui.Add(new XElement(ns + "ProcessDataRefCollection", new XElement(ns + "ProcessDataRef", new XAttribute("processDataId", "PDIn"),
                new XElement(ns + "ProcessDataRecordItemInfo", new XAttribute("subindex", 1), new XAttribute("gradient", "0.1"), new XAttribute("unitCode", "1013")))));
            // A fresh temporary folder keeps the shared Data/IODD files unchanged; it is deleted
            // only when the assertions pass.
            string folder = Directory.CreateTempSubdirectory().FullName;
            doc.Save(Path.Combine(folder, "Test-Sensor-IODD1.1.xml"));

            var manager = new IODD_Manager { IODD_Folder = folder };
            manager.LoadIODD_Folder("en");
            var iodd = manager.GetIODDInfo(Key);
            iodd.CreateIODDInfo();
            // The first item is Distance, as the parse test shows.
            var distance = iodd.ProcessDataInfoList.Single().pdInList[0];
            Assert.Equal((0.1m, "mm"), (distance.Gradient, distance.Unit));
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Negative raw values in Hex and Bin, and a gradient whose decimal text is rounded to two
        /// places, must still give back exactly the same raw value.
        /// </summary>
        [Theory]
        [InlineData(-2, "IntegerT", 1, "Hex")]
        [InlineData(-300, "IntegerT", 1, "Hex")]
        [InlineData(-2, "IntegerT", 1, "Bin")]
        [InlineData(-300, "IntegerT", 1, "Bin")]
        [InlineData(1, "UIntegerT", 0.3333, "Dec.2")]
        public void DisplayText_ReadsBackTheSameRaw(int raw, string type, double gradient, string format)
        {
            string text = DataFormatConverter.ToDisplayString(raw, type, (decimal)gradient, 0, format);
            Assert.Equal(raw, Convert.ToInt32(DataFormatConverter.FromDisplayString(text, type, (decimal)gradient, 0, format)));
        }
    }
}
