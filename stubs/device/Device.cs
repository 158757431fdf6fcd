// Stand-in for the tracking device (no part of the program): answers the device's serial protocol
// from its start options and from what it was sent.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace DeviceSimulator
{
    /// <summary>
    /// The simulated device: its state, and the answer to each command. Commands are text lines
    /// ending CR LF, except the framed ones (firmware packets, configuration fragments and reads)
    /// whose binary parts may hold any byte.
    /// </summary>
    class Device
    {
        static readonly Encoding Latin1 = Encoding.GetEncoding(28591);
        static readonly string[] framedPrefixes = { "|FU_PCK*", "#cfg_send@", "#cfg_get@" };
        const int MaxFragment = 509;

        public Action<byte[]> Output = bytes => { };
        public bool Rebooting { get; private set; }

        readonly byte type, bootloader;
        readonly string hardware, solder, hwrev, baseVersion, password, imei;
        string plock;
        readonly string[] ble, ext;
        readonly string[][] sensors = new string[4][];
        readonly SimCard sim;
        readonly SortedDictionary<int, byte[]> parameters = new SortedDictionary<int, byte[]>();
        readonly List<byte> input = new List<byte>();
        string firmware, writtenFirmware;
        int otaSlot;

        // Configuration session: open after #cfg_start@, authorized once the password (if any)
        // was given; fragments sent are kept apart until #cfg_write@.
        bool sessionOpen, authorized;
        readonly List<KeyValuePair<int, byte[]>> pending = new List<KeyValuePair<int, byte[]>>();
        int nextFragment;

        // Upload (firmware or SSL file): the data of the packets accepted so far; null when none.
        List<byte> upload;
        int nextPacket;
        readonly byte[][] sslFiles = new byte[4][];

        public Device(Dictionary<string, string> options)
        {
            Func<string, string, string> get = (name, deflt) => Program.Get(options, name, deflt);
            type = Hex(get("type", "0x10"));
            bootloader = Hex(get("bootloader", "0x01"));
            firmware = get("firmware", "00.03.07.00");
            hardware = get("hardware", "MC60");
            solder = get("solder", null);
            hwrev = get("hwrev", hardware);
            baseVersion = get("base", null);
            ble = Fields(get("ble", null), 4);
            ext = Fields(get("ext", null), 2);
            password = get("password", "");
            imei = get("imei", "356307042441013");
            plock = get("plock", "0,0,0");
            sim = new SimCard(get("sim", "ready"), get("sim-pin", "1234"), get("sim-puk", "12345678"), get("iccid", "8937204016201234567"));
            var list = get("sensors", "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < 4; i++)
            {
                // Slot fields: id, temperature and humidity in tenths (2999: none), mark (255: unset).
                var given = i < list.Length ? list[i].Split(':') : new string[0];
                sensors[i] = new[] { "0", "2999", "2999", "255" }.Select((d, k) => k < given.Length ? given[k] : d).ToArray();
            }
            var config = get("config", null);
            if (config != null)
                foreach (var p in Records(File.ReadAllBytes(config)) ?? throw new ArgumentException(config + " holds no fragments"))
                    parameters[p.Key] = p.Value;
        }

        static byte Hex(string s)
        {
            return Convert.ToByte(s.StartsWith("0x") ? s.Substring(2) : s, 16);
        }

        static string[] Fields(string s, int count)
        {
            if (s == null)
                return null;
            var fields = s.Split(',');
            if (fields.Length != count)
                throw new ArgumentException(s + ": " + count + " fields expected");
            return fields;
        }

        /// <summary>
        /// After the reboot: a written firmware runs (from the other OTA slot), sessions are gone,
        /// and a SIM with its PIN request on asks for the PIN again.
        /// </summary>
        public void Boot()
        {
            if (writtenFirmware != null)
            {
                firmware = writtenFirmware;
                otaSlot ^= 1;
                writtenFirmware = null;
            }
            input.Clear();
            sessionOpen = authorized = false;
            upload = null;
            sim.Boot();
            Rebooting = false;
        }

        /// <summary>
        /// A real device answers its first command at once: the simulator's first-use work (code
        /// compiled on its first call, regular expressions built and cached) is done here, before
        /// the port is served, by one command of each kind to a throwaway device that neither logs
        /// nor answers.
        /// </summary>
        public static void WarmUp()
        {
            var log = Console.Out;
            Console.SetOut(TextWriter.Null);
            var image = Latin1.GetBytes("00.00.00.00");
            var commands = Latin1.GetBytes("?sim_lks\r\n?plockset:0,0,0\r\n#cfg_psw@\r\n?version\r\n?get_temp_ids\r\nssl_chksm\r\nwarm\r\n#cfg_start@\r\n#cfg_send@")
                .Concat(LE(9, 2)).Concat(new byte[] { 1, 1, 0, 1, 0, 1, 0, 13, 10 })
                .Concat(Latin1.GetBytes("#cfg_write@\r\n#cfg_get@\u0001\r\n|FU_STRT*\r\n|FU_PCK*"))
                .Concat(LE(image.Length + 6, 2)).Concat(LE(1, 2)).Concat(image).Concat(LE(Crc16(image), 2))
                .Concat(Latin1.GetBytes("\r\n|FU_WRITE*\r\n")).ToArray();
            new Device(new Dictionary<string, string>()).Receive(commands, commands.Length);
            Console.SetOut(log);
        }

        public void Receive(byte[] bytes, int count)
        {
            input.AddRange(bytes.Take(count));
            while (!Rebooting)
            {
                int length = FrameLength();
                if (length == 0 || input.Count < length)
                    return;
                var frame = input.GetRange(0, length).ToArray();
                input.RemoveRange(0, length);
                var text = Latin1.GetString(frame);
                Console.WriteLine("<- " + Regex.Replace(text.Length > 60 ? text.Substring(0, 60) + "..." : text, @"[^\x20-\x7e]", "."));
                if (text.StartsWith("|FU_PCK*"))
                    Packet(frame);
                else if (text.StartsWith("#cfg_send@"))
                    ConfigFragment(frame);
                else if (text.StartsWith("#cfg_get@"))
                    ConfigRead(frame[9]);
                else
                    Command(text.TrimEnd('\r', '\n'));
            }
        }

        /// <summary>
        /// The length of the command at the start of the input; 0 while it is not known yet.
        /// </summary>
        int FrameLength()
        {
            var start = Latin1.GetString(input.Take(10).ToArray());
            if (start.StartsWith("|FU_PCK*"))
                return input.Count < 10 ? 0 : 10 + (input[8] | input[9] << 8);
            if (start.StartsWith("#cfg_send@"))
                return input.Count < 12 ? 0 : 12 + (input[10] | input[11] << 8);
            if (start.StartsWith("#cfg_get@"))
                return 12;
            if (framedPrefixes.Any(p => p.StartsWith(start)))
                return 0;
            return input.IndexOf((byte)'\n') + 1;
        }

        void Send(byte[] bytes)
        {
            try
            {
                Output(bytes);
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException)
            {
            }
        }

        void Line(string text)
        {
            Send(Latin1.GetBytes(text + "\r\n"));
        }

        void Command(string line)
        {
            if (line.StartsWith("?sim_"))
            {
                // The device echoes the command at once and answers when the SIM has.
                int colon = line.IndexOf(':');
                var cmd = colon < 0 ? line.Substring(1) : line.Substring(1, colon - 1);
                Line("?" + cmd);
                var answer = sim.Answer(cmd, colon < 0 ? "" : line.Substring(colon + 1));
                Task.Delay(300).ContinueWith(t => Line(answer));
                return;
            }
            if (line.StartsWith("?plockset:"))
            {
                // Three flags (IP, port, APN), each 0 or 1; anything else leaves the locks as they are.
                var flags = line.Substring(10);
                if (Regex.IsMatch(flags, "^[01],[01],[01]$"))
                    plock = flags;
                Line("plockinfo: " + plock);
                return;
            }
            if (line.StartsWith("#cfg_psw@"))
            {
                authorized = sessionOpen && line.Substring(9) == password;
                Status(authorized ? '1' : '0', authorized ? '0' : '1');
                return;
            }
            switch (line)
            {
                case "?version":
                    Versions();
                    break;
                case "?imei":
                    Line("IMEI: " + imei);
                    break;
                case "GET,ID,BASE;":
                    Line("ID,BASE," + (baseVersion ?? "ERROR") + ";");
                    break;
                case "GET,RADIO,BTVER;":
                    Line("RADIO,BTVER," + (ble == null ? "n/a*n/a*n/a" : ble[1] + "*" + ble[0] + "*" + ble[2]) + ";");
                    break;
                case "cfg_info":
                    Line("HWREV: " + hwrev);
                    break;
                case "GET,ID,OTAINFO;":
                    Line("ID,OTAINFO,ota_" + otaSlot + "," + firmware + ";");
                    break;
                case "?get_temp_ids":
                    Sensors("TEMP_IDS", 0);
                    break;
                case "?get_temp_val":
                    Sensors("TEMP_VAL", 1);
                    break;
                case "?get_humd_val":
                    Sensors("HUMD_VAL", 2);
                    break;
                case "?get_temp_marks":
                    Sensors("TEMP_MARKS", 3);
                    break;
                case "?plockinfo":
                    Line("plockinfo: " + plock);
                    break;
                case "BAT:0":
                    Line("BAT:0 OK");
                    break;
                case "#cfg_start@":
                    sessionOpen = true;
                    authorized = password == "";
                    pending.Clear();
                    nextFragment = 1;
                    Status('1', authorized ? '0' : '1');
                    break;
                case "#cfg_write@":
                    if (authorized)
                        foreach (var p in pending)
                            parameters[p.Key] = p.Value;
                    pending.Clear();
                    Status(authorized ? '1' : '0', '0');
                    break;
                case "#cfg_end@":
                    sessionOpen = authorized = false;
                    pending.Clear();
                    Status('1', '0');
                    break;
                case "|FU_STRT*":
                case "|FU_STRT_M*":
                case "|FU_STRT_S*":
                    upload = new List<byte>();
                    nextPacket = 1;
                    Line("*FU_OK|");
                    break;
                case "|FU_WRITE*":
                case "|FU_WRITE_FB*":
                    WriteFirmware(line == "|FU_WRITE_FB*");
                    break;
                case "|FU_WRITE_S1*":
                case "|FU_WRITE_S2*":
                case "|FU_WRITE_CC*":
                case "|FU_WRITE_PK*":
                    var slot = Array.IndexOf(new[] { "S1", "S2", "CC", "PK" }, line.Substring(10, 2));
                    if (upload != null)
                        sslFiles[slot] = upload.ToArray();
                    Line(upload != null ? "*FU_OK|" : "*FU_ERR|");
                    upload = null;
                    break;
                case "|FU_END*":
                case "ssl_cancel":
                    upload = null;
                    Line(line == "ssl_cancel" ? "ssl_cancel=ok" : "*FU_OK|");
                    break;
                case "ssl_chksm":
                    Line("ssl_chksm=" + string.Join(",", sslFiles.Select(f => f == null ? "0" : Crc16(f).ToString("x"))));
                    break;
                case "ssl_remove":
                    Array.Clear(sslFiles, 0, sslFiles.Length);
                    Line("ssl_remove=ok");
                    break;
                default:
                    Console.WriteLine("unknown command, no answer");
                    break;
            }
        }

        void Versions()
        {
            var lines = new List<string> { string.Format("Bootloader: 0x{0:X2} 0x{1:X2}", type, bootloader), "Firmware: " + firmware };
            if (solder != null)
                lines.Add("Solder: " + solder);
            if (ble != null)
                lines.AddRange(new[] { "BLE APP: " + ble[0], "BLE SD: " + ble[1], "BLE BL: " + ble[2], "BLE STATE: " + ble[3] });
            if (ext != null)
                lines.AddRange(new[] { "EXT VER: " + ext[0], "EXT STAT: " + ext[1] });
            // Hardware comes last: each version parser completes on the line that fills its set,
            // so it takes the whole answer and leaves nothing behind.
            lines.Add("Hardware: " + hardware);
            Line(string.Join("\r\n", lines));
        }

        void Sensors(string key, int field)
        {
            Line(key + ": " + string.Join(" ", sensors.Select(s => s[field])));
        }

        void Status(char accepted, char second)
        {
            Line("@cfg_sts#" + accepted + second);
        }

        /// <summary>
        /// "#cfg_send@", LE16 length (the fragment plus 3), the fragment's number, the fragment,
        /// CR LF; answered "@cfg_sts#1" and the number, or "@cfg_sts#0" and the number when refused.
        /// </summary>
        void ConfigFragment(byte[] frame)
        {
            byte number = frame[12];
            var records = Records(frame.Skip(13).Take(frame.Length - 15).ToArray());
            bool ok = authorized && number == nextFragment && records != null && frame[frame.Length - 1] == '\n';
            if (ok)
            {
                pending.AddRange(records);
                nextFragment++;
            }
            Send(Latin1.GetBytes("@cfg_sts#" + (ok ? '1' : '0')).Concat(new[] { number, (byte)'\r', (byte)'\n' }).ToArray());
        }

        /// <summary>
        /// "@cfg#", LE16 length (the fragment plus 3), the number asked, the fragment; past the
        /// last fragment the length is 0.
        /// </summary>
        void ConfigRead(byte number)
        {
            if (!authorized)
            {
                Status('0', '0');
                return;
            }
            var fragments = new List<List<byte>>();
            foreach (var p in parameters)
            {
                var record = LE(p.Key, 2).Concat(new[] { (byte)p.Value.Length }).Concat(p.Value).ToArray();
                if (fragments.Count == 0 || fragments.Last().Count + record.Length > MaxFragment)
                    fragments.Add(new List<byte> { 0, 0 });
                var fragment = fragments.Last();
                fragment.AddRange(record);
                // At most 169 records fit in a fragment: the count's high byte stays 0.
                fragment[0]++;
            }
            var data = number >= 1 && number <= fragments.Count ? fragments[number - 1].ToArray() : new byte[0];
            Send(Latin1.GetBytes("@cfg#").Concat(LE(data.Length == 0 ? 0 : data.Length + 3, 2)).Concat(new[] { number }).Concat(data).ToArray());
        }

        /// <summary>
        /// Reads configuration fragments (each: LE16 record count, then records of LE16 id, a
        /// length byte and the value); null when the bytes are not whole fragments.
        /// </summary>
        static List<KeyValuePair<int, byte[]>> Records(byte[] data)
        {
            var records = new List<KeyValuePair<int, byte[]>>();
            int at = 0;
            while (at < data.Length)
            {
                if (at + 2 > data.Length)
                    return null;
                int count = data[at] | data[at + 1] << 8;
                for (at += 2; count > 0; count--)
                {
                    if (at + 3 > data.Length || at + 3 + data[at + 2] > data.Length)
                        return null;
                    records.Add(new KeyValuePair<int, byte[]>(data[at] | data[at + 1] << 8, data.Skip(at + 3).Take(data[at + 2]).ToArray()));
                    at += 3 + data[at + 2];
                }
            }
            return records;
        }

        /// <summary>
        /// "|FU_PCK*", LE16 length (data plus 6), LE16 packet number (from 1), the data, LE16
        /// CRC of the data, CR LF. A wrong number or CRC refuses the packet and ends the upload.
        /// </summary>
        void Packet(byte[] frame)
        {
            int length = frame[8] | frame[9] << 8;
            int number = frame[10] | frame[11] << 8;
            var data = frame.Skip(12).Take(length - 6).ToArray();
            bool ok = upload != null && length >= 6 && number == nextPacket && Crc16(data) == (frame[length + 6] | frame[length + 7] << 8);
            if (!ok)
            {
                Console.WriteLine("packet " + number + " refused");
                upload = null;
                Line("*FU_ERR|");
                return;
            }
            upload.AddRange(data);
            nextPacket++;
            Send(Latin1.GetBytes("*FU_OK|").Concat(LE(number, 2)).Concat(new[] { (byte)'\r', (byte)'\n' }).ToArray());
        }

        /// <summary>
        /// Accepts the uploaded image and reboots into it. A combined image (_FB) starts with its
        /// whole length (LE32). The new firmware version is the first text of the form
        /// NN.NN.NN.NN in the image (a firmware carries its version string); without one the
        /// version stays.
        /// </summary>
        void WriteFirmware(bool combined)
        {
            var image = upload == null ? new byte[0] : upload.ToArray();
            upload = null;
            if (image.Length == 0 || combined && (image.Length < 4 || BitConverter.ToInt32(image, 0) != image.Length))
            {
                Line("*FU_ERR|");
                return;
            }
            var version = Regex.Match(Latin1.GetString(image), @"\d\d\.\d\d\.\d\d\.\d\d");
            writtenFirmware = version.Success ? version.Value : firmware;
            Line("*FU_OK|");
            Rebooting = true;
        }

        static byte[] LE(int value, int count)
        {
            return Enumerable.Range(0, count).Select(i => (byte)(value >> 8 * i)).ToArray();
        }

        /// <summary>
        /// Reflected CRC-16, polynomial 0x8408, initial value 0.
        /// </summary>
        static int Crc16(IEnumerable<byte> data)
        {
            int crc = 0;
            foreach (var b in data)
            {
                crc ^= b;
                for (int i = 0; i < 8; i++)
                    crc = (crc & 1) != 0 ? crc >> 1 ^ 0x8408 : crc >> 1;
            }
            return crc;
        }
    }
}
