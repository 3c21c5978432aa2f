// Stand-in of the network unit (NWU) device and its amplifiers: a TCP server on 127.0.0.1 answering the
// commands that SJ144_NewSmartPC.Model.NetworkInfo sends, with the unit's and each amplifier's registers
// held in memory and live/flow values computed from them (a sine wave per channel).
using System.Buffers.Binary;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace NwuStub
{
    public class NwuServer
    {
        const int Amplitude = 100000, Period = 100;     // raw units (1/100000) and samples per wave
        const string DefaultNet = "7F000001FF000000" + "0000000000000000000000000000";
        readonly object sync = new();
        readonly TcpListener listener;
        readonly List<TcpClient> clients = new();
        readonly DateTime started = DateTime.UtcNow;
        readonly int[][] amp;
        readonly int[] zeroOffset, teach;
        Dictionary<int, int> unit;
        int timeFormat;
        long flowPos;

        /// <summary>Network settings last written with NW (IP, mask and zero fields in hex).</summary>
        public string NetConfig { get; private set; }
        public int AmpCount { get; }
        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

        public NwuServer(int port, int ampCount)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            AmpCount = ampCount;
            amp = new int[ampCount][];
            zeroOffset = new int[ampCount];
            teach = new int[ampCount];
            FactoryReset();
        }

        /// <summary>Unit register (class 0x390) as the PC last wrote or the unit holds it.</summary>
        public int Unit(int attr) { lock (sync) return unit[attr]; }

        /// <summary>Register of amplifier ch (1-based).</summary>
        public int Amp(int ch, int index) { lock (sync) return amp[ch - 1][index]; }

        public void Start()
        {
            listener.Start();
            Task.Run(async () => {
                try {
                    while (true) {
                        var c = await listener.AcceptTcpClientAsync();
                        lock (clients) clients.Add(c);
                        _ = Task.Run(() => Serve(c));
                    }
                } catch (Exception) { }
            });
        }

        public void Stop()
        {
            listener.Stop();
            lock (clients) clients.ForEach(c => c.Close());
        }

        void FactoryReset()
        {
            unit = new Dictionary<int, int> {
                [0x01] = 0x0100, [0x02] = 0x0001, [0x03] = 0x0102, [0x04] = 0x20261214, [0x0C] = 0, [0x0D] = 0x09,
                [0x0E] = 0, [0x11] = AmpCount, [0x20] = 180000, [0x21] = 1, [0x50] = 150,
            };
            for (var a = 0x23; a <= 0x43; a++) unit[a] = a >= 0x2C && a <= 0x3B ? a - 0x2B : 0;
            unit[0x25] = unit[0x26] = unit[0x28] = unit[0x29] = unit[0x2A] = unit[0x40] = 1;
            timeFormat = 0xDB;
            NetConfig = DefaultNet;
            for (var i = 0; i < AmpCount; i++) InitAmp(i);
        }

        void InitAmp(int i)
        {
            amp[i] = new int[256];
            for (var b = 0; b < 4; b++) {
                amp[i][b * 0x20] = 50000;
                amp[i][b * 0x20 + 1] = -50000;
            }
            amp[i][0x80] = 3;
            amp[i][0x90] = 4;
            zeroOffset[i] = 0;
            teach[i] = int.MinValue;
        }

        async Task Serve(TcpClient c)
        {
            try {
                using (c) {
                    c.NoDelay = true;
                    var s = c.GetStream();
                    var buf = new byte[4096];
                    var line = new StringBuilder();
                    int n;
                    while ((n = await s.ReadAsync(buf)) > 0) {
                        for (var i = 0; i < n; i++) {
                            if (buf[i] != '\n') { line.Append((char)buf[i]); continue; }
                            byte[] reply;
                            lock (sync) reply = Reply(line.ToString().TrimEnd('\r').Split(','));
                            line.Clear();
                            await s.WriteAsync(reply);
                        }
                    }
                }
            } catch (Exception) { }
        }

        static int Hex(string s) => (int)Convert.ToUInt32(s, 16);

        byte[] Reply(string[] f)
        {
            // Replies echo the request's first four fields, then the value or status (empty or NG on failure).
            string Echo(string v) => string.Join(",", f.Take(4)) + "," + (v ?? "NG") + "\r\n";
            string ok = "OK";
            var obj = f.Length > 3 ? f[1] + "," + f[2] : "";
            try {
                switch (f[0]) {
                case "VG": return A("VG," + Convert.ToHexString(Encoding.ASCII.GetBytes("0102")) + "\r\n");
                case "NR":
                    return A(Echo((obj, f[3]) switch {
                        ("F5,1", "5") => "7F000001" + NetConfig.Substring(8),
                        ("1,1", "7") => "NWU-STUB",
                        ("F6,1", "3") => "020000000001",
                        _ => null
                    }));
                case "NW":
                    if (obj != "F5,1" || f[3] != "5" || f[4].Length != DefaultNet.Length || !f[4].All(Uri.IsHexDigit)) ok = null;
                    else NetConfig = f[4];
                    return A(Echo(ok));
                case "DR":
                    var attr = Hex(f[3]);
                    return A(Echo(obj != "390,1" ? null : attr switch {
                        0x0A => Port.ToString("X"),
                        0x0B => ((int)(DateTime.UtcNow - started).TotalHours).ToString("X"),
                        0x10 => AmpCount.ToString("X"),
                        _ => unit.TryGetValue(attr, out var v) ? v.ToString("X") : null
                    }));
                case "DW":
                    if (obj != "390,1" || !unit.ContainsKey(Hex(f[3]))) ok = null;
                    else unit[Hex(f[3])] = Hex(f[4]);
                    return A(Echo(ok));
                case "GR": return A(Echo(obj == "41,0" && f[3] == "20" ? timeFormat.ToString("X") : null));
                case "GW":
                    if (obj != "41,0" || f[3] != "20") ok = null;
                    else timeFormat = Hex(f[4]);
                    return A(Echo(ok));
                case "SR": return A(Echo(obj == "391,1" && f[3] == "5" ? "0" : null));
                case "AR": return A(Echo(Connected(f[1], out var a) ? amp[a][Hex(f[2])].ToString("X") : null));
                case "AW":
                    if (!Connected(f[1], out a)) ok = null;
                    else amp[a][Hex(f[2])] = Hex(f[4]);
                    return A(Echo(ok));
                case "AD": return A($"AD,{f[1]},{AmpData(f)}\r\n");
                case "MA": return Live();
                case "MF": return Flow();
                case "RF": flowPos = 0; return A("RF,OK\r\n");
                case "NF": FactoryReset(); flowPos = 0; return A("NF,OK\r\n");
                case "NS":
                    // A reboot keeps the stored settings and drops the flow position and control states.
                    flowPos = 0;
                    for (var i = 0; i < AmpCount; i++) { amp[i][0xE0] = 0; zeroOffset[i] = 0; teach[i] = int.MinValue; }
                    return A("NS,OK\r\n");
                }
            } catch (Exception) { }
            return A(f[0] == "AD" ? $"AD,{f[1]},F0,000000000000\r\n" : f.Length > 3 ? Echo(null) : f[0] + ",NG\r\n");
        }

        static byte[] A(string s) => Encoding.ASCII.GetBytes(s);

        bool Connected(string ch, out int a)
        {
            a = Hex(ch) - 1;
            return a >= 0 && a < AmpCount;
        }

        // AD: identity reads (6 type, 7 serial, 9 version; data 1.. primary, 257.. head) and controls.
        string AmpData(string[] f)
        {
            var cmd = Hex(f[2]);
            var data = Hex(f[3].Substring(0, 4));
            if (!Connected(f[1], out var a)) return "F1,000000000000";
            var head = data > 0x100;
            string text = cmd switch {
                6 => head ? "HD-0100A" : $"AMP-X10{a % 2}",
                7 => (head ? "HS" : "AS") + (a + 1).ToString("D5"),
                _ => null
            };
            if (text != null) {
                var chunk = text.PadRight(32, '\0').Substring(((data & 0xFF) - 1) * 4, 4);
                return $"{f[2]},{data:X4}{Convert.ToHexString(Encoding.ASCII.GetBytes(chunk))}";
            }
            if (cmd == 9) return $"{f[2]},{data:X4}{(head ? 0x2001 : 0x1203):X4}0000";
            return $"{f[2]},{Control(a, cmd, data >> 8):X2}0000000000";
        }

        // Controls return 0 when done, 14 when the teaching has no sample; E0 holds the control bits
        // (1 laser off, 2 zero reset, 4 timing, 8 reset, 16 find-me).
        int Control(int a, int cmd, int v)
        {
            var r = amp[a];
            var bank = r[0xCA] * 0x20;
            switch (cmd) {
            case 0x10: InitAmp(a); return 0;
            case 0x20: teach[a] = Raw(a, Now) - zeroOffset[a]; return 0;
            case 0x21:
                if (teach[a] == int.MinValue) return 14;
                r[bank] = teach[a];
                return 0;
            case 0x22: Bit(r, 1, v); return 0;
            case 0x23:
                zeroOffset[a] = v == 1 ? Raw(a, Now) : 0;
                r[bank + 3] = zeroOffset[a];
                r[bank + 4] = v;
                Bit(r, 2, v);
                return 0;
            case 0x24:
                if (v > 3) return 0xF2;
                r[0xCA] = v;
                return 0;
            case 0x25: Bit(r, 4, v); return 0;
            case 0x26: Bit(r, 8, v); return 0;
            case 0x27: Bit(r, 16, v); return 0;
            }
            return 0xF0;
        }

        static void Bit(int[] r, int bit, int on) => r[0xE0] = on == 1 ? r[0xE0] | bit : r[0xE0] & ~bit;

        long Now => (long)(DateTime.UtcNow - started).TotalMilliseconds;

        int Raw(int a, long n) => (int)Math.Round(Amplitude * Math.Sin(2 * Math.PI * (n + 10 * a) / Period));

        // Status, judgement against the active bank's thresholds, measured and uncorrected value of one channel.
        (byte s1, byte s2, int mv, int raw) Sample(int a, long n)
        {
            var r = amp[a];
            var raw = Raw(a, n);
            var mv = raw - zeroOffset[a];
            var bank = r[0xCA] * 0x20;
            var s1 = 0x02 | ((r[0xE0] & 1) == 0 ? 0x10 : 0) | (r[0xE0] & 2) << 4 | (r[0xE0] & 4) << 4 | (r[0xE0] & 8) << 4;
            var s2 = mv > r[bank] ? 0x04 : mv < r[bank + 1] ? 0x10 : 0x08;
            return ((byte)s1, (byte)s2, mv, raw);
        }

        // MA: 189 bytes, "MA," + 6-byte time, unit status at 10, 11 bytes a channel from 12, big-endian.
        byte[] Live()
        {
            var b = new byte[189];
            var n = Now;
            A("MA,").CopyTo(b, 0);
            for (var i = 0; i < 6; i++) b[3 + i] = (byte)(n >> (8 * (5 - i)));
            for (var a = 0; a < AmpCount; a++) {
                var o = 12 + 11 * a;
                (b[o], b[o + 1], var mv, var raw) = Sample(a, n);
                BinaryPrimitives.WriteInt32BigEndian(b.AsSpan(o + 2), mv);
                BinaryPrimitives.WriteInt32BigEndian(b.AsSpan(o + 6), raw);
            }
            return b;
        }

        // MF: FlowDataNum (attr 0x50) samples from the flow position, up to 3 a chunk:
        // "MF" + count + 2 reserved, 300 bytes a sample (12-byte time, input, 17 bytes a channel), CR LF.
        byte[] Flow()
        {
            var ms = new MemoryStream();
            for (var left = unit[0x50]; left > 0; left -= 3) {
                var k = Math.Min(left, 3);
                var b = new byte[7 + 300 * k];
                b[0] = (byte)'M'; b[1] = (byte)'F'; b[2] = (byte)k;
                for (var s = 0; s < k; s++, flowPos++) {
                    var o = 5 + 300 * s;
                    BinaryPrimitives.WriteInt64LittleEndian(b.AsSpan(o), flowPos);
                    for (var a = 0; a < AmpCount; a++) {
                        var c = o + 13 + 17 * a;
                        (b[c], b[c + 1], var mv, var raw) = Sample(a, flowPos);
                        BinaryPrimitives.WriteInt32LittleEndian(b.AsSpan(c + 2), mv);
                        BinaryPrimitives.WriteInt32LittleEndian(b.AsSpan(c + 6), raw);
                    }
                }
                b[^2] = (byte)'\r'; b[^1] = (byte)'\n';
                ms.Write(b);
            }
            return ms.ToArray();
        }
    }
}
