/*
 * Drives MonitorTool's read, write, control, sensing, analysis and copy operations over TCP
 * against an NwuServer with four amplifiers. The results are then checked against the values the
 * server holds, read through Unit, Amp and NetConfig. The constructor starts a fresh server and
 * connects the tool before each test, and Dispose disconnects before stopping the server. The
 * "NWU" collection keeps these tests from running in parallel with each other. The tool's
 * amplifier index n appears in the server as Amp(n + 1, register); for example, tool amp 1 average
 * times lands in Amp(2, 0x90).
 */
using System.Net;
using System.Net.Sockets;
using NwuStub;
using SJ144_NewSmartPC.Model.ChartSettings;
using SJ144_NewSmartPC.Model.DataBuffer;
using SJ144_NewSmartPC.Model.MonitorTool;

namespace SJ144NewSmartPC.Tests
{
    /// <summary>MonitorTool jobs against the network unit stand-in (4 amplifiers), started per test.</summary>
    [Collection("NWU")]
    public class MonitorToolNwuTests : IDisposable
    {
        /// <summary>
        /// The server's listening port is read from nwu.Port after Start, so the connection uses
        /// whatever port the server reports.
        /// </summary>
        readonly NwuServer nwu = new(0, 4);
        readonly MonitorTool mt = new();

        public MonitorToolNwuTests()
        {
            // Start must run before Connect, or the connection has nothing to reach.
            nwu.Start();
            Assert.True(mt.Connect("127.0.0.1", nwu.Port));
        }

        public void Dispose()
        {
            mt.DisConnect();
            nwu.Stop();
        }

        [Fact]
        public void ConnectAndDisconnect()
        {
            // A second Connect on an already connected tool returns false, and so does a second
            // DisConnect.
            Assert.False(mt.Connect("127.0.0.1", nwu.Port));
            Assert.True(mt.DisConnect());
            Assert.False(mt.DisConnect());
            Assert.True(mt.Connect("127.0.0.1", nwu.Port));

            // Starting a listener on port 0 and stopping it leaves a port with nothing listening,
            // so a fresh tool's Connect to that port must fail.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            var port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            Assert.False(new MonitorTool().Connect("127.0.0.1", port));
        }

        [Fact]
        public void ReadAllSettingsFromUnit()
        {
            // Fills SensorNWUSetting with the stub's unit data and the data of every amplifier in
            // one call.
            Assert.True(mt.ReadNWUSettingFromSensor());
            var s = mt.SensorNWUSetting;
            Assert.Equal(4, s.AMPNum);
            Assert.Equal("NWU-STUB", s.ProductName);
            Assert.Equal("02:00:00:00:00:01", s.MACAddress);
            Assert.Equal(9u, s.TimeZone);
            Assert.Equal(1, s.ExternalInput1);
            Assert.Equal(150, s.FlowDataNum);
            // The reported network config is the stub's own endpoint, with a mask of 255.0.0.0.
            Assert.True(mt.GetNetworkConfigFromSensor(out var ip, out var port, out var mask));
            Assert.Equal(("127.0.0.1", nwu.Port, "255.0.0.0"), (ip, port, mask));
            Assert.Equal(("AMP-X100", "1.203", "AS00001", "HD-0100A"),
                (s.AMPUnit[0].AMPType, s.AMPUnit[0].AMPVersion, s.AMPUnit[0].AMPSerialNo, s.AMPUnit[0].HeadType));
            Assert.True(s.AMPUnit[0].AnalogSupport);
            Assert.False(s.AMPUnit[1].AnalogSupport);
            Assert.Equal(-50000, s.AMPUnit[3].BankSettingObj[2].LowTH);
        }

        [Fact]
        public void WriteAllSettingsToUnit()
        {
            // Reading first fills every field, so the write sends the stub's values along with the
            // edits below.
            Assert.True(mt.ReadNWUSettingFromSensor());
            var s = mt.SensorNWUSetting;
            s.TimeZone = 3;
            s.FlowDataNum = 9;
            s.IPAddress = "10.1.2.3";
            s.SubnetMask = "255.255.0.0";
            s.AMPUnit[1].BankSettingObj[2].LowTH = -12345;
            Assert.True(mt.WriteNWUSettingToSensor());
            // Unit registers 0x0D and 0x50 receive the time zone and the flow data count. Amp 2
            // register 0x41 receives the bank-2 low threshold of tool amp 1.
            Assert.Equal((3, 9, -12345), (nwu.Unit(0x0D), nwu.Unit(0x50), nwu.Amp(2, 0x41)));
            Assert.StartsWith("0A010203FFFF0000", nwu.NetConfig);
        }

        [Fact]
        public void AmpSettingsReadWriteAndSimpleSetting()
        {
            var amp = mt.SensorNWUSetting.AMPUnit[1];
            amp.MeasurementSettingObj.AverageTimes = 7;
            Assert.True(mt.WriteAMPSettings(1));
            Assert.Equal(7, nwu.Amp(2, 0x90));
            // Clearing the local value before the read proves that the 7 comes back from the stub.
            amp.MeasurementSettingObj.AverageTimes = 0;
            Assert.True(mt.ReadAMPSettings(1));
            Assert.Equal(7, amp.MeasurementSettingObj.AverageTimes);

            Assert.True(mt.BankSwitchingAmp(1, 2));
            var trend = mt.ScreenSettings.TrendScreen;
            (trend.ThresholdHigh, trend.ThresholdLow, trend.SamplingNumber, trend.AverageNumber) = (0.25, -0.25, 5, 6);
            Assert.True(mt.WriteSimpleSettingToAmp(1));
            Assert.Equal((25000, -25000, 5, 6), (nwu.Amp(2, 0x40), nwu.Amp(2, 0x41), nwu.Amp(2, 0x80), nwu.Amp(2, 0x90)));
            Assert.True(mt.SetSettingIntersection(1, 1234));
            Assert.Equal(1234, nwu.Amp(2, 0xCC));
        }

        [Fact]
        public void AmpControlsAndStatus()
        {
            // A threshold teach issued before the sampling-interval teach returns 14. The same
            // call returns 0 once the sampling interval has been taught.
            Assert.Equal(14, mt.TeachingThresholdAmp(0));
            Assert.Equal(0, mt.TeachingSamplingIntervalAmp(0));
            Assert.Equal(0, mt.TeachingThresholdAmp(0));
            Assert.InRange(nwu.Amp(1, 0x00), -100000, 100000);
            Assert.True(mt.LaserControlAmp(0, 1));
            Assert.Equal(0, mt.ZeroResetControlAmp(0, 1));
            Assert.Equal(0, mt.TimingInputControlAmp(0, 1));
            Assert.Equal(0, mt.ResetInputControlAmp(0, 1));
            Assert.True(mt.FindmeControlAmp(0, 1));
            Assert.True(mt.BankSwitchingAmp(0, 3));
            // The status value 0x1F sets the low five bits. The decoded flags then show
            // LaserStatus false and the other four true.
            Assert.True(mt.GetControlStatusFromAMP(0, out var status));
            Assert.Equal(0x1F, status);
            var amp = mt.SensorNWUSetting.AMPUnit[0];
            Assert.Equal((false, true, true, true, true), (amp.LaserStatus, amp.ZeroresetStatus, amp.TimingStatus, amp.ResetStatus, amp.FindmeStatus));
            Assert.Equal(3, nwu.Amp(1, 0xCA));
            // InitializeAmp clears the control status back to 0.
            Assert.True(mt.InitializeAmp(0));
            Assert.True(mt.GetControlStatusFromAMP(0, out status));
            Assert.Equal(0, status);
        }

        [Fact]
        public void LiveValuesFollowThresholdsAndZeroReset()
        {
            Assert.True(mt.ReadNWUSettingFromSensor());
            // Only amp 2 gets the lower high threshold of 20000, while the others keep 50000, so
            // its judgement differs from theirs.
            mt.SensorNWUSetting.AMPUnit[2].BankSettingObj[0].HighTH = 20000;
            Assert.True(mt.WriteAMPSettings(2));
            Assert.Equal(0, mt.ZeroResetControlAmp(2, 1));
            var cr = new CurrentData[4];
            Assert.True(mt.GetSensingData(cr));
            foreach (var (d, high) in cr.Zip(new[] { 50000, 50000, 20000, 50000 })) {
                // Measured values are scaled by 1e5 before comparing. For example, 0.3 becomes
                // 30000, which is above amp 2's 20000, so that reading must report AmpOutHigh.
                var mv = (int)Math.Round(d.MeasuredValue * 1e5);
                Assert.Equal((mv > high, mv < -50000), (d.AmpOutHigh, d.AmpOutLow));
                // Pass holds exactly when neither the high output nor the low output is set.
                Assert.Equal(d.AmpOutPass, !d.AmpOutHigh && !d.AmpOutLow);
                Assert.True(d.AmpStatusEnable);
            }
            Assert.True(cr[2].AmpStatusZeroReset);
            // After the zero reset, the inner value minus the shown value, scaled by 1e5, equals
            // what the stub holds in amp 3 register 0x03.
            Assert.Equal(nwu.Amp(3, 0x03), (int)Math.Round((cr[2].CurrentInnerMeasuredValue - cr[2].MeasuredValue) * 1e5));
        }

        [Fact]
        public void FlowDataAndFlowPositionReset()
        {
            // The count is written before fetching, which makes each fetch return 7 points.
            mt.SensorNWUSetting.FlowDataNum = 7;
            Assert.True(mt.WriteFlowDataNum());
            var ts = new[] { new TimeSeries(), new TimeSeries() };
            Assert.True(mt.GetSensingFlowData(ts));
            var times = ts[1].MeasuredTimeQueue.ToArray();
            Assert.Equal(7, times.Length);
            Assert.Equal(Enumerable.Range(0, 7).Select(i => (long)i), times);
            foreach (var (v, j) in ts[1].MeasuredValueQueue.Zip(ts[1].JudgementResultQueue))
                Assert.Equal(v > 0.5 ? 4 : v < -0.5 ? 16 : 8, j);
            // A second fetch continues from time 7. After ResetFlowdataPosition the next fetch
            // restarts at time 0.
            Assert.True(mt.GetSensingFlowData(ts));
            Assert.Equal(7, ts[0].MeasuredTimeQueue.First());
            Assert.True(mt.ResetFlowdataPosition());
            Assert.True(mt.GetSensingFlowData(ts));
            Assert.Equal(0, ts[0].MeasuredTimeQueue.First());
            // An array of 17 series is refused.
            Assert.False(mt.GetSensingFlowData(new TimeSeries[17]));
        }

        /// <summary>
        /// Sets trigger channel 1, start condition 1 with a slope threshold of 0, and stop
        /// condition 4 after 20 points. It also places cursors at 19 and 0 on every analysis
        /// channel, so each captured segment is 20 points long.
        /// </summary>
        static void Capture(AnalysisSettings a)
        {
            a.TriggerChannel = 1;
            (a.StartTriggerSettings.TriggerCondition, a.StartTriggerSettings.TriggerDataSlopeTH) = (1, 0.0);
            (a.StopTriggerSettings.TriggerCondition, a.StopTriggerSettings.TriggerPointNum) = (4, 20);
            foreach (var c in a.AcSettings) (c.Cursor1Pos, c.Cursor2Pos) = (19, 0);
        }

        [Fact]
        public void SuperpositionAndMasterDifferenceCapture()
        {
            Assert.True(mt.ReadNWUSettingFromSensor());
            Capture(mt.ScreenSettings.SpScreen);
            Capture(mt.ScreenSettings.McScreen);
            // Each channel gets a five-slot array for the statistics computed over its captured
            // segment.
            var fv = Enumerable.Range(0, 4).Select(_ => new double[5]).ToArray();
            var ts = Enumerable.Range(0, 4).Select(_ => new List<TimeSeries>()).ToArray();
            Assert.Equal(0, mt.GetSuperPositionData(ts, fv, 1));
            var seg = ts[0].Single().MeasuredValueQueue.ToArray();
            Assert.Equal(20, seg.Length);
            Assert.True(seg[0] > 0);
            // The five statistics are stored in order as max, min, average, max minus min, and
            // sum.
            Assert.Equal(new[] { seg.Max(), seg.Min(), seg.Average(), seg.Max() - seg.Min(), seg.Sum() }, fv[0]);

            for (var tab = 0; tab < 4; tab++) {
                // Every tab receives 20 master values of 0.1, and GetMasterData confirms each one
                // can be read back.
                Assert.True(mt.AddMasterData(new Queue<double>(Enumerable.Repeat(0.1, 20)), tab));
                Assert.True(mt.GetMasterData(new double[20], tab));
            }
            ts = Enumerable.Range(0, 4).Select(_ => new List<TimeSeries>()).ToArray();
            // Mode 2 fills MasterDifferenceQueue with measured value minus master value, and the
            // statistics are then taken over that difference.
            Assert.Equal(0, mt.GetSuperPositionData(ts, fv, 2));
            var diff = ts[0].Single().MeasuredValueQueue.Select(v => v - 0.1);
            Assert.Equal(diff, ts[0].Single().MasterDifferenceQueue);
            Assert.Equal(diff.Max(), fv[0][0]);
            // CalcStatisticsValue returns false for modes 2 and 3.
            Assert.False(mt.CalcStatisticsValue(fv, 2));
            Assert.False(mt.CalcStatisticsValue(fv, 3));
        }

        [Fact]
        public void CopyAndCompareSensorAndProject()
        {
            Assert.True(mt.ReadNWUSettingFromSensor());
            // Copying sensor to project makes the two identical, so the comparison returns 0.
            Assert.True(mt.CopySensorSettingSensorToProject());
            var ampInfo = new int[17];
            var diff = new[] { new SJ144_NewSmartPC.Model.NWU.NWU() };
            Assert.Equal(0, mt.CompareSensorSettings(ampInfo, diff));

            mt.ProjectNWUSetting.TimeZone = 5;
            mt.ProjectNWUSetting.AMPUnit[1].DisplaySettingObj.Digits = 2;
            // After the time zone and the amp 1 digits are changed on the project side, the
            // comparison returns 1.
            Assert.Equal(1, mt.CompareSensorSettings(ampInfo, diff));
            Assert.Equal(new[] { -3, 0, -3, 0, 0 }, ampInfo.Take(5));
            Assert.True(mt.CopyNWUSettingProjectToSensor());
            Assert.True(mt.CopyAMPSettingProjectToSensor(1));
            Assert.Equal((5u, 2, "AMP-X101"), (mt.SensorNWUSetting.TimeZone, mt.SensorNWUSetting.AMPUnit[1].DisplaySettingObj.Digits, mt.SensorNWUSetting.AMPUnit[1].AMPType));

            // Copying status is refused for the pairs (0, 2) and (1, 2) and allowed for (1, 3).
            // That copy then puts 2 into stub amp 4 register 0xC2.
            Assert.False(mt.IsEnableCopyAmpStatus(0, 2));
            Assert.False(mt.IsEnableCopyAmpStatus(1, 2));
            Assert.True(mt.IsEnableCopyAmpStatus(1, 3));
            Assert.True(mt.CopyAmpStatus(1, 3));
            Assert.Equal(2, nwu.Amp(4, 0xC2));
        }

        [Fact]
        public void UnitCommands()
        {
            mt.SensorNWUSetting.FlowDataNum = 5;
            Assert.True(mt.WriteFlowDataNum());
            // InitializeNWU puts the flow data count back from 5 to 150.
            Assert.True(mt.InitializeNWU());
            Assert.Equal(150, nwu.Unit(0x50));
            Assert.True(mt.RebootNWU());
            Assert.True(mt.ResetFlowdataPosition());
        }

        [Fact]
        public void Refusals()
        {
            // Each call here is refused: amp index 16 or -1, a negative intersection, laser value
            // 2, bank 4, find-me on amp 5, and a simple setting with sampling number 10.
            Assert.False(mt.ReadAMPSettings(16));
            Assert.False(mt.WriteAMPSettings(-1));
            Assert.False(mt.SetSettingIntersection(0, -1));
            Assert.False(mt.LaserControlAmp(0, 2));
            Assert.False(mt.BankSwitchingAmp(0, 4));
            Assert.False(mt.FindmeControlAmp(5, 1));
            Assert.False(mt.GetControlStatusFromAMP(16, out _));
            mt.ScreenSettings.TrendScreen.SamplingNumber = 10;
            Assert.False(mt.WriteSimpleSettingToAmp(0));

            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            // The master-data export for amp 3 is refused and leaves no .csv file.
            Assert.False(mt.ExportMasterData(path, new[] { 1.0 }, 3, 0));
            Assert.False(File.Exists(path + ".csv"));
        }
    }
}
