/*
 * Builds an IO-Link master in memory from the shared IODD test folder and has PLC_Linkage write
 * its process-data address map as CSV. The first test checks the four header lines, the port row,
 * the rows derived from the IODD layout and a Japanese header label. The second test checks an
 * item whose start is moved inside a byte. The third checks that a missing master gives error 1001
 * and writes no file. Each test instance gets its own temporary directory, and Dispose deletes
 * that directory recursively.
 */
using IOL;

namespace SJ144NewSmartPC.Tests
{
    /// <summary>
    /// PLC_Linkage.ExportProcessDataToCsv: the address map of a master filled in memory.
    /// </summary>
    public class IolPlcLinkageTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so every test writes into a fresh
        /// directory.
        /// </summary>
        private readonly string dir = Directory.CreateTempSubdirectory().FullName;

        public void Dispose() => Directory.Delete(dir, true);

        [Fact]
        public void ExportsAddressMap_InEnglishAndJapanese()
        {
            var master = new IOL_Master("GD-ILM16E-MLP");
            master.UpdateIODDInfo(IolIoddTests.IoddFolder);
            // Port 0's IO function is set offline before a device is assigned, and SetDevice then
            // reports 0 for success.
            master.SetPortIOFunctionOffline(0, 0);
            Assert.Equal(0, master.SetDevice(0, 888, 4660));
            var linkage = new PLC_Linkage.PLC_Linkage { iolMaster = master };
            string en = Path.Combine(dir, "en.csv"), ja = Path.Combine(dir, "ja.csv");

            // The last argument picks the label language: 0 gives the English file and 1 gives the
            // Japanese one, as the header-label assertions show.
            Assert.Equal(0, linkage.ExportProcessDataToCsv(en, "P1", 0));
            Assert.Equal(0, linkage.ExportProcessDataToCsv(ja, "P1", 1));
            var lines = File.ReadAllLines(en);
            Assert.Equal(new[] { "ProjectName,P1", "IO-Link Master,GD-ILM16E-MLP", "IP Address,192.168.250.1", "Network Type,EtherNet/IP" }, lines.Take(4));
            // The port row lists the vendor and product names taken from the IODD, followed by
            // further fields the assertion does not check.
            Assert.Contains(lines, l => l.StartsWith("Port0,IO_Link_Device,IO_Link_Device,Little endian,Test Vendor,Test Sensor,,3,0,"));
            // the device's process data by its IODD layout, after the 4 header bytes
            Assert.Contains("In,4,0,Port0_Switch,BooleanT,0,1", lines);
            // Columns run direction, byte, bit, name, data type, bit offset, bit length. This row
            // is the Distance item at IODD bit offset 8, width 16.
            Assert.Contains("In,6,7,Port0_Distance,IntegerT,8,16", lines);
            // Header rows always have byte 0, bit 0 and an empty bit offset, so they are told
            // apart only by their label.
            Assert.Contains("In,0,0,Header_DigitalInput_Port0,Boolean,,1", lines);
            Assert.Contains("In,0,0,ヘッダ_デジタル入力_Port0,Boolean,,1", File.ReadAllLines(ja));
        }

        [Fact]
        public void ItemStartingInsideAByte_ContinuesInTheNextByte()
        {
            var master = new IOL_Master("GD-ILM16E-MLP");
            master.UpdateIODDInfo(IolIoddTests.IoddFolder);
            master.SetPortIOFunctionOffline(0, 0);
            Assert.Equal(0, master.SetDevice(0, 888, 4660));
            // Distance moved to bit offset 4: its 16 bits run from byte 4 bit 4 to byte 6 bit 3
            master.Devices[0].pdInList.Single(pd => pd.Name == "Distance").BitOffset = 4;
            string file = Path.Combine(dir, "shifted.csv");

            Assert.Equal(0, new PLC_Linkage.PLC_Linkage { iolMaster = master }.ExportProcessDataToCsv(file, "P1", 0));
            var lines = File.ReadAllLines(file);
            Assert.Contains("In,4,0,Port0_Switch,BooleanT,0,1", lines);
            // After the shift, the Distance item also produces rows for byte 5 and byte 6, because
            // its 16 bits reach past its starting byte.
            Assert.Contains("In,5,0,Port0_Distance,IntegerT,4,16", lines);
            Assert.Contains("In,6,3,Port0_Distance,IntegerT,4,16", lines);
        }

        [Fact]
        public void RefusesWithoutMaster()
        {
            string file = Path.Combine(dir, "none.csv");
            // No iolMaster was assigned, so the export stops with code 1001 before any file is
            // created.
            Assert.Equal(1001, new PLC_Linkage.PLC_Linkage().ExportProcessDataToCsv(file, "P1", 0));
            Assert.False(File.Exists(file));
        }
    }
}
