/*
 * Runs IOL_Master against an IolMasterServer on the loopback address, with the test switch IODD
 * plugged on port 0. Each test gets a fresh server and connected master from the constructor, and
 * Dispose disconnects the master before disposing the server. The tests cover master, port and
 * device parameters, device commands, process data and port status, project files and the PLC CSV
 * export. Writes are checked from the other side, either by a second connected master or by
 * reading the server's device directly.
 */
using IOL;
using IolMasterStub;

namespace SJ144NewSmartPC.Tests
{
    /// <summary>
    /// Tests in this collection never run in parallel, because every test starts its own server on
    /// the same address.
    /// </summary>
    [CollectionDefinition("IolMaster", DisableParallelization = true)]
    public class IolMasterCollection { }

    /// <summary>
    /// IOL_Master against the master stand-in on 127.0.0.1 (UR, port 2001), the test switch
    /// (vendor id 40000) on port 0.
    /// </summary>
    [Collection("IolMaster")]
    public class IolMasterDeviceTests : IDisposable
    {
        /// <summary>
        /// Product name given to every master built by NewMaster.
        /// </summary>
        private const string Product = "GD-ILM16C-MLP";
        /// <summary>
        /// Resolved under the test output directory; the folder is read by UpdateIODDInfo, and the
        /// file inside it is plugged into the server.
        /// </summary>
        private static readonly string IoddFolder = Path.Combine(AppContext.BaseDirectory, "Data", "IolMaster");
        private static readonly string IoddFile = Path.Combine(IoddFolder, "Test-Switch-IODD1.1.xml");
        private static readonly string StdFile = Path.Combine(AppContext.BaseDirectory, "IODD", "IODD-StandardDefinitions1.1.xml");
        /// <summary>
        /// Field initializers run before the constructor, so the master exists but is not connected
        /// until the server has started.
        /// </summary>
        private readonly IolMasterServer server = new IolMasterServer();
        private readonly IOL_Master master = NewMaster();

        public IolMasterDeviceTests()
        {
            // Plugging before Start means the device on port 0 is present when the master
            // connects.
            server.Plug(0, IoddFile, StdFile);
            server.Start();
            Assert.True(master.Connect("127.0.0.1"));
        }

        public void Dispose()
        {
            master.Disconnect();
            server.Dispose();
        }

        /// <summary>
        /// Every master, including the second ones used to read back writes, loads the same IODD
        /// folder so device parameters can be resolved.
        /// </summary>
        private static IOL_Master NewMaster()
        {
            var m = new IOL_Master(Product);
            Assert.True(m.UpdateIODDInfo(IoddFolder));
            return m;
        }

        /// <summary>
        /// After these two calls port 0 reports IO_Link_Device, and device reads and writes on the
        /// port succeed.
        /// </summary>
        private static void ReadPortWithDevice(IOL_Master m, int port)
        {
            Assert.Equal(0, m.LoadProjectPortParameters(port));
            Assert.Equal(0, m.SetPortIOSetting(port, true, true));
        }

        private static IOL_Parameter Param(IOL_Master m, int port, int index, int sub = 0)
        {
            // Single throws if no parameter or more than one parameter matches the index and
            // subindex pair.
            return m.Devices[port].parameterInfoList.Single(p => p.ParameterInfo.Index == index && p.ParameterInfo.Subindex == sub);
        }

        [Fact]
        public void Connect_ReadsSerial_AndFailsWhereNothingAnswers()
        {
            Assert.Equal(server.Serial, master.Serial);
            master.Disconnect();
            // With the server gone, a fresh master's Connect returns false instead of throwing.
            server.Dispose();
            Assert.False(NewMaster().Connect("127.0.0.1"));
        }

        [Fact]
        public void MasterParameters_LoadActual_UpdateActual()
        {
            Assert.Equal(0, master.LoadActualMasterParameters());
            Assert.Equal(7u, master.MasterParams["M4"].ActualValue);
            Assert.Equal("127.0.0.1", master.MasterParams["M82_MLP"].ConvertedActualValue);
            Assert.Equal(0, master.UpdateProjectMasterParameters());

            master.MasterParams["M4"].ProjectValue = 12u;
            master.MasterParams["M262_2"].ProjectValue = 1u;
            Assert.Equal(0, master.UpdateActualMasterParameters());

            // A second connection reads the values back, proving the write reached the server and
            // not just local state; M262_1 was not set and stays 0.
            var other = NewMaster();
            Assert.True(other.Connect("127.0.0.1"));
            Assert.Equal(0, other.LoadActualMasterParameters());
            Assert.Equal((12u, 1u, 0u), ((uint)other.MasterParams["M4"].ActualValue, (uint)other.MasterParams["M262_2"].ActualValue, (uint)other.MasterParams["M262_1"].ActualValue));
        }

        [Fact]
        public void PortParameters_AndPortIOSetting()
        {
            // Port 3 has no device, yet its port parameters still round-trip: M11 written as 2
            // reads back as 2.
            Assert.Equal(0, master.LoadProjectPortParameters(3));
            master.PortParams[3]["M11"].ProjectValue = 2u;
            Assert.Equal(0, master.UpdateActualPortParameters(3));
            Assert.Equal(0, master.LoadActualPortParameters(3));
            Assert.Equal(2u, master.PortParams[3]["M11"].ActualValue);

            Assert.Equal(0, master.SetPortIOFunction(3, 1));
            Assert.Equal(0, master.SetPortIOSetting(3, true, false));
            // Function 1 with the flags true, false gives SIO.
            Assert.Equal((int)IOL_Master.DeviceType.SIO, master.GetPortIOSetting(3));
            Assert.True(master.OverwriteDeviceToProject(3));
            ReadPortWithDevice(master, 0);
            Assert.Equal((int)IOL_Master.DeviceType.IO_Link_Device, master.GetPortIOSetting(0));
            Assert.Equal("Test Switch", master.GetDeviceName(0));
        }

        [Fact]
        public void DeviceParameters_ReadWrite_AndDeviceCommands()
        {
            ReadPortWithDevice(master, 0);
            Assert.Equal(0, master.GetDeviceParameters(0));
            Assert.Equal(40000, master.Devices[0].VendorId);
            // Device defaults: 100 at index 64, and 10 and 90 at subindexes 1 and 2 of index 65.
            Assert.Equal((100, 10, 90), (Convert.ToInt32(Param(master, 0, 64).DeviceValue), Convert.ToInt32(Param(master, 0, 65, 1).DeviceValue), Convert.ToInt32(Param(master, 0, 65, 2).DeviceValue)));
            Assert.Equal(0, master.GetConnectedDeviceName(0, out string name));
            Assert.Equal("TSW-1", name);

            Param(master, 0, 64).ProjectValue = 250;
            Assert.Equal(0, master.UpdateActualDeviceParameters(0));
            // The server stores 250 in index 64 as two big-endian bytes, 0 and 250.
            Assert.Equal(new byte[] { 0, 250 }, server.GetDevice(0).Read(64, 0));
            Assert.Equal(250, Convert.ToInt32(Param(master, 0, 64).DeviceValue));

            // 130: restore factory settings
            Assert.Equal(0, master.SendDeviceCommandFromButtonValue(0, 2, 0, 130));
            // Reading back after the command shows index 64 returned to its default of 100.
            Assert.Equal(0, master.GetDeviceParameters(0));
            Assert.Equal(100, Convert.ToInt32(Param(master, 0, 64).DeviceValue));

            Assert.Equal(0, master.SetLocator(0, true));
            Assert.True(server.GetDevice(0).LocatorOn);

            // a write-only text goes in its own order
            Assert.Equal(0, master.SendDeviceCommandFromProjectValue(0, 67, 0, "AB-1"));
            // The server holds the text as its raw UTF-8 bytes.
            Assert.Equal("AB-1"u8.ToArray(), server.GetDevice(0).Read(67, 0));
        }

        [Fact]
        public void ProcessData_AndPortStatus()
        {
            ReadPortWithDevice(master, 0);
            var first = master.GetCurrentData(0).ProcessDataIn;
            Assert.Equal(3, master.Devices[0].ProcessDataInLength);
            Assert.Equal((1, false), (Convert.ToInt32(first[0].Data), (bool)first[1].Data));
            // A second call returns 2 where the first returned 1, so each call reads fresh data
            // from the server.
            Assert.Equal(2, Convert.ToInt32(master.GetCurrentData(0).ProcessDataIn[0].Data));

            // Port 1 is plugged and then unplugged so it reports StopCom; port 2 never had a
            // device and reports NoError.
            server.Plug(1, IoddFile, StdFile);
            server.Unplug(1);
            server.RaiseEvent(0, 0x1800);
            Assert.Equal(0, master.SaveAllChannelEventError());
            Assert.Equal(EnumIOLEventStatus.Warning, master.GetDeviceStatus(0));
            Assert.Equal(EnumIOLEventStatus.StopCom, master.GetDeviceStatus(1));
            Assert.Equal(EnumIOLEventStatus.NoError, master.GetDeviceStatus(2));
        }

        [Fact]
        public void Project_FromMaster_SavedLoadedAndWrittenBack()
        {
            Assert.Equal(0, master.LoadProjectMasterParameters());
            ReadPortWithDevice(master, 0);
            Assert.True(master.OverwriteDeviceToProject(0));
            // The project taken from the live master is saved to a temp file and loaded into a
            // separate master instance.
            string file = Path.GetTempFileName();
            Assert.True(master.SaveProjectSettingsToFile(file));

            var project = NewMaster();
            Assert.True(project.LoadProjectSettingsFromFile(file));
            Assert.True(project.Connect("127.0.0.1"));
            Assert.Equal(0, project.SetPortIOSetting(0, false, false));
            project.MasterParams["M4"].ProjectValue = 15u;
            Param(project, 0, 65, 1).ProjectValue = 20;
            Assert.Equal(0, project.UpdateActualMasterParameters());
            Assert.Equal(0, project.UpdateActualDeviceParameters(0));

            Assert.Equal(0, master.LoadActualMasterParameters());
            Assert.Equal(15u, master.MasterParams["M4"].ActualValue);
            // Only subindex 1 of index 65 changed, so the server holds 20 followed by the
            // untouched 90.
            Assert.Equal(new byte[] { 20, 90 }, server.GetDevice(0).Read(65, 0));
        }

        [Fact]
        public void PlcCsv_ForTheMasterRead()
        {
            Assert.Equal(0, master.LoadProjectMasterParameters());
            ReadPortWithDevice(master, 0);
            string file = Path.GetTempFileName();
            // The export reads the master's address, network type and port 0 device through the
            // iolMaster field.
            var linkage = new PLC_Linkage.PLC_Linkage { iolMaster = master };
            Assert.Equal(0, linkage.ExportProcessDataToCsv(file, "P", 0));
            var lines = File.ReadAllLines(file);
            Assert.Contains("IP Address,127.0.0.1", lines);
            Assert.Contains("Network Type,EtherNet/IP", lines);
            Assert.Contains(lines, l => l.StartsWith("Port0,IO_Link_Device,IO_Link_Device,") && l.Contains(",Test Vendor,Test Switch,,3,0,"));
        }
    }
}
