/*
 * Tests IOL_Master with no server: process data decoding, project files, parameter import and
 * export, and the settings report. MasterWithDevice builds a master from the IODD folder in
 * IolIoddTests, with port 0 set offline and a device of vendor 888 assigned. Each test instance
 * gets its own temp directory, which Dispose deletes recursively. Most tests change a value, write
 * it to a file, overwrite it, and confirm that loading restores it.
 */
using System.Globalization;
using IOL;

namespace SJ144NewSmartPC.Tests
{
    /// <summary>
    /// IOL_Master offline: process data decoding, project and parameter files, the settings report.
    /// </summary>
    public class IolMasterTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test writes into its own directory.
        /// </summary>
        private readonly string dir = Directory.CreateTempSubdirectory().FullName;

        public void Dispose() => Directory.Delete(dir, true);

        /// <summary> A UR master with the test device set on port 0 (I/O setting IO-Link). </summary>
        internal static IOL_Master MasterWithDevice()
        {
            var master = new IOL_Master();
            Assert.True(master.UpdateIODDInfo(IolIoddTests.IoddFolder));
            Assert.Equal(0, master.SetPortIOFunctionOffline(0, 0));
            Assert.Equal(0, master.SetDevice(0, 888, 4660));
            return master;
        }

        [Fact]
        public void Device_DecodesProcessDataByIoddLayout()
        {
            var master = MasterWithDevice();
            // The device is marked present by hand, since there is no connection to report it.
            master.Devices[0].DeviceExist = true;
            Assert.Equal(IOL_Master.DeviceType.IO_Link_Device, master.GetDeviceType(0));
            Assert.Equal(3, master.Devices[0].ProcessDataInLength);

            // device bytes, big-endian: Distance 0xFFFE in bits 8..23, Switch in bit 0
            var values = master.Devices[0].UnpackProcessDataIn(new byte[] { 0xFF, 0xFE, 0x01 }, (uint)IOL_Master.DeviceType.IO_Link_Device);
            Assert.Equal(new[] { "-2", "True" }, values.Select(v => v.Data.ToString()));
        }

        [Fact]
        public void Project_SavesAndLoads()
        {
            var master = MasterWithDevice();
            master.MasterParams["M4"].ProjectValue = 10u;
            master.Devices[0].Label = "left";
            string file = Path.Combine(dir, "project.xml");
            Assert.True(master.SaveProjectSettingsToFile(file));

            // The loaded master reads the IODD info before the project, and
            // SetPortIOSettingFromProject applies port 0 so that Devices[0] holds the device name
            // and its 5 parameters.
            var loaded = new IOL_Master();
            loaded.UpdateIODDInfo(IolIoddTests.IoddFolder);
            Assert.True(loaded.LoadProjectSettingsFromFile(file));
            Assert.Equal(0, loaded.SetPortIOSettingFromProject(0));
            Assert.Equal(10u, loaded.MasterParams["M4"].ProjectValue);
            Assert.Equal(("left", 888, "Test Sensor"), (loaded.Devices[0].Label, loaded.Devices[0].VendorId, loaded.GetDeviceName(0)));
            Assert.Equal(5, loaded.Devices[0].parameterInfoList.Count);
            // A file that does not exist makes loading return false instead of throwing.
            Assert.False(loaded.LoadProjectSettingsFromFile(Path.Combine(dir, "none.xml")));
        }

        [Fact]
        public void MasterAndPortParameters_ExportAndImport()
        {
            var master = MasterWithDevice();
            string masterFile = Path.Combine(dir, "master.xml"), portFile = Path.Combine(dir, "port.xml");
            master.MasterParams["M4"].ProjectValue = 10u;
            Assert.Equal(0, master.ExportProjectMasterParameters(masterFile));
            master.MasterParams["M4"].ProjectValue = 3u;
            Assert.Equal(0, master.ImportProjectMasterParameters(masterFile));
            Assert.Equal(10u, master.MasterParams["M4"].ProjectValue);
            // an SLMP master has other parameters
            Assert.Equal(-4, new IOL_Master(new NetworkInfo.SLMP.NetworkInfo(), string.Empty).ImportProjectMasterParameters(masterFile));
            // A CLI product on SLMP exposes M82_CLI among its master parameters.
            Assert.True(new IOL_Master("GD-ILM16C-CLI", new NetworkInfo.SLMP.NetworkInfo()).MasterParams.ContainsKey("M82_CLI"));

            master.PortParams[0]["M29"].ProjectValue = 4660u;
            master.PortParams[0]["M41"].ProjectValue = 4u;
            // Exporting from port 0 and importing into port 1 copies the port values across ports.
            Assert.Equal(0, master.ExportProjectPortParameters(portFile, 0));
            Assert.Equal(0, master.ImportProjectPortParameters(portFile, 1));
            Assert.Equal((4660u, 4u), (master.PortParams[1]["M29"].ProjectValue, master.PortParams[1]["M41"].ProjectValue));
        }

        [Fact]
        public void DeviceParameters_ExportImport_CheckRanges()
        {
            var master = MasterWithDevice();
            string file = Path.Combine(dir, "device.xml");
            var setpoint = master.Devices[0].parameterInfoList.Single(p => p.ParameterInfo.Index == 64);
            setpoint.ProjectValue = 500u;
            Assert.Equal(0, master.ExportProjectDeviceParameters(file, 0));
            setpoint.ProjectValue = 7u;
            Assert.Equal(0, master.ImportProjectDeviceParameters(file, 0));
            Assert.Equal(500u, Convert.ToUInt32(master.Devices[0].parameterInfoList.Single(p => p.ParameterInfo.Index == 64).ProjectValue));

            // Float32T range 0.5..2.5 (the import rebuilds the list)
            master.Devices[0].parameterInfoList.Single(p => p.ParameterInfo.Index == 65).ProjectValue = 3.0f;
            Assert.Equal(0, master.ExportProjectDeviceParameters(file, 0));
            // Export accepts the out-of-range 3.0, but import rejects it with -4.
            Assert.Equal(-4, master.ImportProjectDeviceParameters(file, 0));
        }

        [Fact]
        public void DeviceParameters_UnreadableTextKeepsValue_SavedFloatReadsInAnyCulture()
        {
            var master = MasterWithDevice();
            var setpoint = master.Devices[0].parameterInfoList.Single(p => p.ParameterInfo.Index == 64);
            setpoint.ProjectValue = 500u;
            // Text that cannot be parsed leaves the previous value of 500 in place.
            setpoint.ConvertedProjectValue = "abc";
            Assert.Equal(500u, Convert.ToUInt32(setpoint.ProjectValue));

            // saved where the decimal separator is a comma, opened where it is a point
            var culture = CultureInfo.CurrentCulture;
            string file = Path.Combine(dir, "project.xml");
            try
            {
                CultureInfo.CurrentCulture = new CultureInfo("de-DE");
                master.Devices[0].parameterInfoList.Single(p => p.ParameterInfo.Index == 65).ProjectValue = 1.5f;
                Assert.True(master.SaveProjectSettingsToFile(file));
                CultureInfo.CurrentCulture = new CultureInfo("en-US");
                var loaded = new IOL_Master();
                loaded.UpdateIODDInfo(IolIoddTests.IoddFolder);
                Assert.True(loaded.LoadProjectSettingsFromFile(file));
                Assert.Equal(0, loaded.SetPortIOSettingFromProject(0));
                // 1.5 saved under a comma decimal separator loads back as 1.5 under a point
                // separator.
                Assert.Equal(1.5f, loaded.Devices[0].parameterInfoList.Single(p => p.ParameterInfo.Index == 65).ProjectValue);
            }
            finally
            {
                // Restoring the culture in finally keeps a failed assertion from leaving other
                // tests in de-DE.
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void SettingsReport_InEnglishAndJapanese()
        {
            var master = MasterWithDevice();
            string en = Path.Combine(dir, "en.csv"), ja = Path.Combine(dir, "ja.csv");
            // The second argument selects the language: 0 writes English and 1 writes Japanese.
            Assert.Equal(0, master.PrintAllSettings(en, 0));
            Assert.Equal(0, master.PrintAllSettings(ja, 1));

            var lines = File.ReadAllLines(en);
            Assert.Contains("M4,Display brightness,7", lines);
            Assert.Contains("M82,IP address,192.168.250.1", lines);
            Assert.Contains("Setpoint,100", lines);
            Assert.Contains("M4,ディスプレイ輝度,7", File.ReadAllLines(ja));
        }
    }
}
