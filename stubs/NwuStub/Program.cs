// Stand-in of the network unit (NWU) device: starts NwuServer on 127.0.0.1. Args: <port> [amp count]
using NwuStub;

var port = args.Length > 0 ? int.Parse(args[0]) : 64000;
var amps = args.Length > 1 ? int.Parse(args[1]) : 4;
var server = new NwuServer(port, amps);
server.Start();
Console.WriteLine($"NWU stand-in on 127.0.0.1:{server.Port} with {amps} amplifiers; Ctrl+C stops it.");
var stop = new ManualResetEventSlim();
Console.CancelKeyPress += (_, e) => { e.Cancel = true; stop.Set(); };
stop.Wait();
server.Stop();
