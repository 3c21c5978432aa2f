// Stand-in of the IO-Link master device: answers UR parameter requests over UDP on 127.0.0.1.
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace IolMasterStub
{
    /// <summary>
    /// Request: 53, command (04 read, 0C write), unit (FF master, port|0x80 device), index low,
    /// index high, subindex, then the read size (2 bytes, little-endian) or the written data.
    /// Reply: the request's command byte, an end status (00 OK, else an error and no payload),
    /// then the data read. Master and port values are little-endian; device objects big-endian.
    /// </summary>
    public class IolMasterServer : IDisposable
    {
        public const int DefaultPort = 2001;
        public const int PortCount = 16;
        public const byte StatusOk = 0x00, StatusBadFrame = 0x01, StatusNoDevice = 0x02, StatusNoObject = 0x03;

        private const byte CmdRead = 0x04, CmdWrite = 0x0C, MasterUnit = 0xFF;
        private const int IdxInitialize = 1, IdxIOSetting = 10, IdxUptime = 61, IdxNetworkTime = 65,
            IdxSubnetMask = 81, IdxIPAddress = 82, IdxProcessIn = 267,
            IdxOverCurrent = 274, IdxVendorDevice = 275, IdxDeviceDiagnostic = 276,
            IdxEventBlock = 292, IdxMacSerial = 511;
        private const ushort CodeComLost = 0x1001;

        private readonly UdpClient udp;
        private readonly object sync = new object();
        private readonly Dictionary<(int index, int sub), byte[]> values = new();
        private readonly IolDevice[] devices = new IolDevice[PortCount];
        private readonly ushort[] portEvents = new ushort[PortCount];
        private readonly ushort[] portErrors = new ushort[PortCount];
        private readonly DateTime started = DateTime.UtcNow;
        private Thread thread;

        public string Serial { get; } = "IOLSTUB0001";
        public byte[] Mac { get; } = { 0x00, 0x00, 0x5E, 0x00, 0x53, 0x01 };

        public IolMasterServer(int udpPort = DefaultPort)
        {
            udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, udpPort));
            ResetMaster();
        }

        public void Start()
        {
            thread = new Thread(Serve) { IsBackground = true, Name = "IolMasterStub" };
            thread.Start();
        }

        /// <summary>Connects a device described by its IODD to a port (0-15).</summary>
        public IolDevice Plug(int port, string ioddFile, string standardFile = null)
        {
            var device = new IolDevice(ioddFile, standardFile);
            lock (sync)
            {
                devices[port] = device;
                portErrors[port] = 0;
            }
            return device;
        }

        /// <summary>Disconnects the device: the port reports a lost communication until replugged.</summary>
        public void Unplug(int port)
        {
            lock (sync)
            {
                devices[port] = null;
                portErrors[port] = CodeComLost;
            }
        }

        /// <summary>The device on the port reports an IO-Link event (0 clears it).</summary>
        public void RaiseEvent(int port, ushort code)
        {
            lock (sync) { portEvents[port] = code; }
        }

        public IolDevice GetDevice(int port)
        {
            lock (sync) { return devices[port]; }
        }

        public void Dispose()
        {
            udp.Dispose();
            thread?.Join(1000);
        }

        private void Serve()
        {
            while (true)
            {
                IPEndPoint remote = null;
                byte[] request;
                try
                {
                    request = udp.Receive(ref remote);
                }
                catch (SocketException e) when (e.SocketErrorCode == SocketError.ConnectionReset)
                {
                    continue;
                }
                catch (Exception)
                {
                    return;
                }
                byte[] reply;
                lock (sync)
                {
                    reply = Handle(request);
                }
                try
                {
                    udp.Send(reply, reply.Length, remote);
                }
                catch (Exception)
                {
                    return;
                }
            }
        }

        private byte[] Handle(byte[] req)
        {
            if (req.Length < 6 || req[0] != 0x53 || (req[1] != CmdRead && req[1] != CmdWrite) || (req[1] == CmdRead && req.Length < 8))
            {
                return Reply(req.Length > 1 ? req[1] : (byte)0, StatusBadFrame);
            }
            byte cmd = req[1];
            byte unit = req[2];
            int index = req[3] | (req[4] << 8);
            int sub = req[5];
            if (unit == MasterUnit)
            {
                if (cmd == CmdRead)
                {
                    int size = req[6] | (req[7] << 8);
                    byte[] value = ReadMaster(index, sub);
                    if (size > 0)
                    {
                        Array.Resize(ref value, size);
                    }
                    return Reply(cmd, StatusOk, value);
                }
                WriteMaster(index, sub, req[6..]);
                return Reply(cmd, StatusOk);
            }
            int port = unit & 0x7F;
            if ((unit & 0x80) == 0 || port >= PortCount || devices[port] == null)
            {
                return Reply(cmd, StatusNoDevice);
            }
            var device = devices[port];
            if (cmd == CmdRead)
            {
                byte[] data = device.Read(index, sub);
                return data == null ? Reply(cmd, StatusNoObject) : Reply(cmd, StatusOk, data);
            }
            return device.Write(index, sub, req[6..]) ? Reply(cmd, StatusOk) : Reply(cmd, StatusNoObject);
        }

        private static byte[] Reply(byte cmd, byte status, byte[] payload = null)
        {
            payload ??= Array.Empty<byte>();
            var reply = new byte[2 + payload.Length];
            reply[0] = cmd;
            reply[1] = status;
            payload.CopyTo(reply, 2);
            return reply;
        }

        /// <summary>Factory state: EtherNet/IP, display brightness 7, 24 = UTC+0, all ports IO-Link.</summary>
        private void ResetMaster()
        {
            values.Clear();
            values[(2, 0)] = new byte[] { 2 };
            values[(4, 0)] = new byte[] { 7 };
            values[(6, 0)] = new byte[] { 24 };
            values[(60, 0)] = BitConverter.GetBytes(10203u);
            values[(63, 0)] = BitConverter.GetBytes((ushort)240);
            values[(64, 0)] = BitConverter.GetBytes((short)350);
            values[(IdxSubnetMask, 0)] = IPAddress.Parse("255.0.0.0").GetAddressBytes().Reverse().ToArray();
            values[(IdxIPAddress, 0)] = IPAddress.Loopback.GetAddressBytes().Reverse().ToArray();
            for (int port = 0; port < PortCount; port++)
            {
                values[(IdxIOSetting, port)] = new byte[] { 0 };
                values[(40, port)] = new byte[] { 16 };
                values[(41, port)] = new byte[] { 2 };
            }
        }

        private byte[] ReadMaster(int index, int sub)
        {
            int port = sub < PortCount ? sub : 0;
            var device = devices[port];
            switch (index)
            {
                case IdxUptime:
                    // eighths of an hour
                    return BitConverter.GetBytes((uint)((DateTime.UtcNow - started).TotalHours * 8));
                case IdxNetworkTime:
                    var local = DateTime.UtcNow.AddHours(Get(6, 0)[0] - 24);
                    return Encoding.ASCII.GetBytes(local.ToString("HH:mm:ss yy/MM/dd"));
                case IdxVendorDevice:
                    var id = new byte[10];
                    if (device != null)
                    {
                        BitConverter.GetBytes((ushort)device.VendorId).CopyTo(id, 0);
                        BitConverter.GetBytes(device.DeviceId).AsSpan(0, 3).CopyTo(id.AsSpan(2));
                    }
                    return id;
                case IdxDeviceDiagnostic:
                    var diag = new byte[15];
                    if (device != null && IsIOLink(port))
                    {
                        diag[9] = (byte)device.ProcessInLength;
                        diag[10] = (byte)device.ProcessOutLength;
                        diag[11] = 3;
                    }
                    return diag;
                case IdxProcessIn:
                    return device != null && IsIOLink(port) ? device.NextProcessDataIn() : new byte[1];
                case IdxEventBlock:
                    var block = new byte[76];
                    for (int ch = 0; ch < PortCount; ch++)
                    {
                        BitConverter.GetBytes(portEvents[ch]).CopyTo(block, 6 + ch * 2);
                        BitConverter.GetBytes(portErrors[ch]).CopyTo(block, 44 + ch * 2);
                    }
                    return block;
                case IdxMacSerial:
                    var ident = new byte[24];
                    Mac.CopyTo(ident, 0);
                    Encoding.ASCII.GetBytes(Serial.PadRight(16)).CopyTo(ident, 8);
                    return ident;
                default:
                    return (byte[])Get(index, sub).Clone();
            }
        }

        private void WriteMaster(int index, int sub, byte[] data)
        {
            switch (index)
            {
                case IdxInitialize:
                    ResetMaster();
                    break;
                case IdxOverCurrent:
                    values.Remove((index, sub));
                    break;
                case IdxProcessIn:
                case IdxVendorDevice:
                case IdxDeviceDiagnostic:
                case IdxEventBlock:
                case IdxMacSerial:
                    break;
                default:
                    values[(index, sub)] = data;
                    break;
            }
        }

        private byte[] Get(int index, int sub)
        {
            return values.TryGetValue((index, sub), out var v) ? v : new byte[1];
        }

        private bool IsIOLink(int port)
        {
            return Get(IdxIOSetting, port)[0] == 0;
        }
    }
}
