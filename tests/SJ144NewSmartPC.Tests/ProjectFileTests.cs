/*
 * Round-trips project settings and master data through files with MonitorTool, without connecting
 * to a unit. The first test writes edited unit, amp and screen values to a temp file, reads them
 * into a new tool and checks them, then checks that a missing file is refused. The second test
 * exports master data to a CSV whose first line is the amp type, imports it back unchanged, and
 * checks that a file with unparsable data is refused.
 */
using SJ144_NewSmartPC.Model.MonitorTool;

namespace SJ144NewSmartPC.Tests
{
    public class ProjectFileTests
    {
        [Fact]
        public void ProjectFileKeepsChangedUnitAndAmpValues()
        {
            var path = Path.GetTempFileName();
            var tool = new MonitorTool();
            tool.ProjectNWUSetting.IPAddress = "127.0.0.1";
            tool.ProjectNWUSetting.AMPNum = 3;
            tool.ProjectNWUSetting.AMPUnit[2].AMPType = "AMP-TYPE-1";
            tool.ProjectNWUSetting.AMPUnit[2].BasicSettingObj.MeasurementInterval = 7;
            tool.ScreenSettings.SpScreen.AcSettings[1].CHAnalize = 3;
            Assert.True(tool.WriteProjectSettingToFile(path));

            var read = new MonitorTool();
            Assert.True(read.ReadProjectSettingFromFile(path));
            Assert.Equal("127.0.0.1", read.ProjectNWUSetting.IPAddress);
            Assert.Equal(3, read.ProjectNWUSetting.AMPNum);
            // The amplifier array is read back with 16 entries even though AMPNum is 3.
            Assert.Equal(16, read.ProjectNWUSetting.AMPUnit.Length);
            Assert.Equal("AMP-TYPE-1", read.ProjectNWUSetting.AMPUnit[2].AMPType);
            Assert.Equal(7, read.ProjectNWUSetting.AMPUnit[2].BasicSettingObj.MeasurementInterval);
            Assert.Equal(3, read.ScreenSettings.SpScreen.AcSettings[1].CHAnalize);
            Assert.False(read.ReadProjectSettingFromFile(path + ".missing"));
            File.Delete(path);
        }

        [Fact]
        public void MasterDataExportedIsImportedBack()
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            var tool = new MonitorTool();
            tool.ProjectNWUSetting.AMPUnit[1].AMPType = "AMP-TYPE-1";
            tool.ScreenSettings.SpScreen.AcSettings[0].CHAnalize = 2;
            double[] data = { 1.5, -2.25, 3 };
            // The export adds ".csv" to the path. Its first line is the AMPType of the amp passed
            // as the third argument, which is 1 here.
            Assert.True(tool.ExportMasterData(path, data, 1, 0));
            Assert.Equal("AMP-TYPE-1", File.ReadLines(path + ".csv").First());

            var read = Array.Empty<double>();
            Assert.True(tool.ImportMasterData(path + ".csv", ref read, 0));
            Assert.Equal(data, read);
            // An empty or unparsable file is refused.
            File.WriteAllText(path + ".csv", "x\nCriteriaData\nabc\n");
            Assert.False(tool.ImportMasterData(path + ".csv", ref read, 0));
            File.Delete(path + ".csv");
        }
    }
}
