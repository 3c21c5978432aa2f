// Stand-in of the IO-Link master device (UR framing over UDP on 127.0.0.1): starts IolMasterServer.
using IolMasterStub;

// Arguments: [IODD folder] [IODD standard definitions file] [UDP port]. Each device IODD found in
// the folder is plugged into the next port, starting at port 0.
string folder = args.Length > 0 ? args[0] : ".";
string standardFile = args.Length > 1 ? args[1] : null;
int udpPort = args.Length > 2 ? int.Parse(args[2]) : IolMasterServer.DefaultPort;

using var server = new IolMasterServer(udpPort);
int port = 0;
foreach (var file in IolDevice.FindDeviceIodds(folder))
{
    var device = server.Plug(port, file, standardFile);
    Console.WriteLine($"port {port}: vendor {device.VendorId} device {device.DeviceId} ({Path.GetFileName(file)})");
    port++;
}
server.Start();
Console.WriteLine($"IO-Link master stand-in on 127.0.0.1:{udpPort}, serial {server.Serial}. Ctrl+C stops it.");
var stop = new ManualResetEventSlim();
Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
stop.Wait();
