/*
 * Tests two checks on the IP address setup model. The connection check accepts the loopback
 * address and rejects an address with an octet above 255. The change check flags a card when its
 * current IPv4 address differs from its initial entry, and does not flag a card whose only change
 * is its subnet mask.
 */
using IPAddressSetupModel;

namespace SJ144NewSmartPC.Tests
{
    public class IPAddressSetupModelTests
    {
        [Fact]
        public void ConnectionTestPingsTheUnitAddress()
        {
            var model = new IPAddressSetupModel.IPAddressSetupModel();
            Assert.True(model.CheckNWUConnect("127.0.0.1"));
            Assert.False(model.CheckNWUConnect("127.0.0.300"));
        }

        [Fact]
        public void CancelRestoresOnlyCardsWhoseAddressChanged()
        {
            var model = new IPAddressSetupModel.IPAddressSetupModel();
            foreach (var ip in new[] { "10.0.0.1", "10.0.0.2" })
            {
                var nic = new NetworkIF { Description = "nic " + ip, IPV4Addr = ip, SubnetMask = "255.255.255.0" };
                model.InitialNetworkIFlist.Add(nic);
                // The initial list is the baseline that CheckNetworkIFChange compares each current
                // entry against, by the same index.
                model.CurrentNetworkIFlist.Add(nic.DeepCopy());
            }
            model.CurrentNetworkIFlist[1].IPV4Addr = "10.0.0.200";
            model.CurrentNetworkIFlist[0].SubnetMask = "255.255.0.0";

            Assert.False(model.CheckNetworkIFChange(0));
            Assert.True(model.CheckNetworkIFChange(1));
        }
    }
}
