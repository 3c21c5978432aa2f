using IOL;

namespace SJ144NewSmartPC.Tests
{
    public class IolEventInfoTests
    {
        [Fact]
        public void DecodesEventBlock()
        {
            // 16-bit little-endian codes: events from byte 6, master error at 42, port errors from 44
            var block = new byte[76];
            block[6 + 3 * 2] = 0x10; block[6 + 3 * 2 + 1] = 0x18;   // port 3 event 0x1810
            block[44 + 5 * 2] = 0x01; block[44 + 5 * 2 + 1] = 0x10; // port 5 error 0x1001
            block[44 + 15 * 2] = 0x00; block[44 + 15 * 2 + 1] = 0x50; // port 15 error 0x5000
            var info = new IOLEventInfo();
            info.Set(block);

            Assert.Equal((0x1810u, 0x1001u), (info.GetPortEvent(3), info.GetPortError(5)));
            Assert.Equal(new[] { EnumIOLEventStatus.NoError, EnumIOLEventStatus.Warning, EnumIOLEventStatus.StopCom, EnumIOLEventStatus.Error },
                new[] { 0, 3, 5, 15 }.Select(info.GetPortStatus));
            Assert.True(info.HasPortError() && info.HasEvent());
            Assert.Equal(0u, info.GetMasterError());

            // a device status set afterwards overrides the decoded codes; a short block clears all
            info.SetDeviceStatus(5, EnumIOLEventStatus.NoIODD);
            Assert.Equal(EnumIOLEventStatus.NoIODD, info.GetPortStatus(5));
            info.Set(new byte[75]);
            Assert.False(info.HasError() || info.HasEvent());
        }
    }
}
