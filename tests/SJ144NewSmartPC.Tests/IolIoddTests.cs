using IODD;

namespace SJ144NewSmartPC.Tests
{
    /// <summary>
    /// IODD files: the manager's folder index and the parse of one IODD in two languages.
    /// </summary>
    public class IolIoddTests
    {
        internal static readonly string IoddFolder = Path.Combine(AppContext.BaseDirectory, "Data", "IODD");
        internal const string Key = "888_4660";

        [Fact]
        public void Manager_IndexesFolder_AndRefreshesInAnotherLanguage()
        {
            var manager = new IODD_Manager { IODD_Folder = IoddFolder };
            Assert.True(manager.LoadIODD_Folder("en"));

            Assert.Equal(new[] { Key }, manager.IODD_Dic.Keys);
            Assert.Equal(Path.Combine(IoddFolder, "ts1-pic.png"), manager.IODD_Dic[Key].ImageFileName);
            Assert.Null(manager.GetIODDInfo("1_1"));
            Assert.Equal("Test Sensor", manager.GetIODDInfo(Key).DeviceIdentity.DeviceName);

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
            iodd.CreateIODDInfo();

            Assert.Equal("888", iodd.DeviceIdentity.VendorId);
            Assert.Equal("Test Vendor", iodd.DeviceIdentity.VendorName);
            // menus: two standard variables, then the parameter menu with its unit from the unit file
            Assert.Equal(new[] { "Vendor Name", "Product Name", "Setpoint", "Gain", "Mode" }, iodd.ParameterInfoList.Select(p => p.Name));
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
            var ja = manager.GetIODDInfo(Key);
            ja.CreateIODDInfo();
            // a text the Japanese collection has, and one it lacks (primary language)
            Assert.Equal(new[] { "設定値", "Gain" }, ja.ParameterInfoList.Skip(2).Take(2).Select(p => p.Name));
        }

        [Theory]
        [InlineData(-2, "Hex")]
        [InlineData(-300, "Hex")]
        [InlineData(-2, "Bin")]
        [InlineData(-300, "Bin")]
        public void DisplayText_NegativeIntegerReadsBackSigned(int raw, string format)
        {
            string text = DataFormatConverter.ToDisplayString(raw, "IntegerT", 1, 0, format);
            Assert.Equal(raw, DataFormatConverter.FromDisplayString(text, "IntegerT", 1, 0, format));
        }
    }
}
