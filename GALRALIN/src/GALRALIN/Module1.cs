using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Resources;
using System.Runtime.InteropServices;
using System.Text;
using FMConfiguration;
using PelmeRa;

namespace GALRALIN
{
    /// <summary>
    /// Offsets into a profile that the dialogs address as raw bytes (CustomIgnition).
    /// </summary>
    public static class Utils
    {
        public enum PROFILE
        {
            SLEEP_TYPE = 0,                             // byte: sleep mode (profile.sleepMode)
            CUST_SLEEP_IGN_SRC = 6,                     // ushort: custom ignition source bits (see CustomIgnition)
            CUST_SLEEP_IGN_DIN_LOGIC = 8,               // ushort: DIN5 = 1, DIN6 = 2
            CUST_SLEEP_IGN_GPS_STOP_SPEED_IN_KPH = 10,  // byte: km/h
            CUST_SLEEP_IGN_LESS_VBATT_IN_mV = 12,       // ushort: PelmeRa.Utils.VoltageToParam(mV)
            CUST_SLEEP_IGN_LESS_RPM = 14,               // ushort: rpm * RpmCoef
            CUST_SLEEP_IGN_LESS_CURR_SPEED = 16,        // ushort: speed * WheelCoef (or CAN speed)
            CUST_SLEEP_IGN_LESS_DURATION_SEC = 18,      // ushort: s
            IO = 204,                                   // 80 IO entries of 20 bytes (io_entry)
            CUSTOM_SLEEP_SOURCES = 1811,                // 21 bytes: 1 = source i wakes the device in custom sleep (mode 3)
            OSTATE_ON = 1832,                           // sbyte: engine-on source, 0 = always on (no ignition)
            GEOZONES = 64,                              // GEOZONE_GROUPS records of 26 bytes (AdvancedConfigurator.GeoConfig)
        }
    }

    /// <summary>
    /// One profile (1..4) as the device keeps it: a packed block addressed by byte offsets.
    /// Each field goes to the device as parameter 1000 * profile + n (Module1.profileParams).
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 2048)]
    public unsafe struct profile
    {
        [FieldOffset((int)Utils.PROFILE.SLEEP_TYPE)] public byte sleepMode;   // n 1: 0 no sleep, 1 sleep, 2 deep sleep, 3 custom sleep, 5 advanced sleep
        [FieldOffset(1)] public sbyte logTimeEnabled;                          // n 2: timetable (Sched) on
        [FieldOffset(2)] public byte mov;                                      // n 3: movement sensor start source, 0 off
        [FieldOffset(4)] public ushort ctrlParam;                              // n 4: engine source parameter (custom / power voltage ignition)
        [FieldOffset(20)] public ushort sdLogPeriod;                           // n 12: SD card log period, s (0 off)
        [FieldOffset(22)] public ushort minPeriod;                             // n 13: minimum record period, s
        [FieldOffset(24)] public fixed byte timetable[Module1.TIMETABLE_SIZE * 4]; // n 20..29: {weekday bits (bit 0 Monday, 0 unused), hour, minute, 0}
        [FieldOffset((int)Utils.PROFILE.OSTATE_ON)] public sbyte ostate_on;  // n 14: key of Form1.engineOnOptions
        [FieldOffset(1836)] public fixed uint operators[Module1.OPERATORS];     // n 100..149: operator codes (MCC * 100 + MNC, 0 unused)
    }

    /// <summary>
    /// An IO entry of a profile, at offset 204 + 20 * i (i 0..79); parameter 1000 * profile + 200 + i carries all 20 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 20)]
    public struct io_entry
    {
        [FieldOffset(0)] public ushort flags;      // bit 0: enabled
        [FieldOffset(2)] public byte priority;     // 0 low, 1 high, 2 panic
        [FieldOffset(3)] public byte eventType;    // 0 monitoring, 1 on change, 2 hysteresis, 3 rising, 4 falling
        [FieldOffset(4)] public int levelHigh;
        [FieldOffset(8)] public int levelLow;
        [FieldOffset(12)] public ushort averaging;
        [FieldOffset(14)] public ushort options;   // SMS / call flags
        [FieldOffset(16)] public ushort id;        // IO id (IO_id table)
    }

    /// <summary>
    /// The settings shared by all profiles (parameters below 1000). Texts are zero-padded ASCII
    /// of Module1.TEXT_SIZE bytes; offsets from 512 on are free for the dialogs' settings
    /// (from 1024 on: Form2, Diagnostika).
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 2048)]
    public unsafe struct config
    {
        [FieldOffset(0)] public byte recordOrder;     // 100: 0 newest first, 1 oldest first
        [FieldOffset(1)] public byte authorizedIds;   // 101: authorized driver ids on
        [FieldOffset(2)] public byte thailandMCR;     // 102: Thailand magnetic card reader mode
        [FieldOffset(3)] public byte movSensitivity;  // 103: movement sensor sensitivity
        [FieldOffset(4)] public byte simLock;         // 150: SIM locked to the device (SIMCard writes it)
        [FieldOffset(5)] public byte autoAPN;         // 200
        [FieldOffset(6)] public byte protocol1;       // 212: 0 TCP, 1 UDP
        [FieldOffset(7)] public byte protocol2;       // 222
        [FieldOffset(8)] public ushort port1;         // 211
        [FieldOffset(10)] public ushort port2;        // 221
        [FieldOffset(64)] public fixed byte keyword[Module1.TEXT_SIZE];     // 1: configuration password
        [FieldOffset(128)] public fixed byte apn[Module1.TEXT_SIZE];        // 201
        [FieldOffset(192)] public fixed byte apnUser[Module1.TEXT_SIZE];    // 202
        [FieldOffset(256)] public fixed byte apnPassword[Module1.TEXT_SIZE]; // 203
        [FieldOffset(320)] public fixed byte server1[Module1.TEXT_SIZE];    // 210: IP or domain
        [FieldOffset(384)] public fixed byte server2[Module1.TEXT_SIZE];    // 220
        [FieldOffset(448)] public fixed byte systemInfo[Module1.TEXT_SIZE]; // 900: program and firmware that made the configuration
        // GPSNoFix
        [FieldOffset(512)] public byte gpsNoFix;               // 310: 1 send without fix, 2 collect data, 4 NTP always, 8 GSM tracking, 16 only with engine on, 32 nullify timestamp
        [FieldOffset(513)] public byte timeSync;               // 311: 0 none, 2 GSM, 4 NTP
        [FieldOffset(514)] public byte ntpRefresh;             // 312: h
        [FieldOffset(516)] public ushort gsmRequestInterval;   // 313: s
        [FieldOffset(518)] public ushort gsmRequestAfter;      // 314: s
        [FieldOffset(576)] public fixed byte ntpServer[Module1.TEXT_SIZE]; // 315
        // RegistrationSettings
        [FieldOffset(520)] public byte regFunction;            // 400
        [FieldOffset(521)] public byte regSource;              // 401
        [FieldOffset(522)] public byte regOutputs;             // 402: bit n-1 DOUTn
        [FieldOffset(523)] public byte regFlags;               // 403: 1 reset, 2 only authorized, 4 passenger, 8 passenger buzzer, 16 blocking alert, 32 reset passenger, 64 no deregistration, 128 unique id
        [FieldOffset(524)] public byte passengerDin;           // 404
        [FieldOffset(525)] public byte buzzerDuration;         // 405: 0.1 s
        [FieldOffset(526)] public ushort regTimeout;           // 406: s
        [FieldOffset(528)] public ushort alertDuration;        // 407: s
        [FieldOffset(530)] public ushort maxEngineOn;          // 408: s
        [FieldOffset(532)] public ushort minEngineOff;         // 409: s
        // GeozoneList
        [FieldOffset(540)] public fixed byte geozoneGroups[Module1.GEOZONES]; // 320: group of each geozone
        [FieldOffset(1024)] public byte smsStorage;   // 252: SMS events kept while they can't be sent (Form2)
        [FieldOffset(1025)] public byte diagnostics;  // 300: diagnostic records on (Diagnostika)
        [FieldOffset(1026)] public ushort diagPeriod; // 301: diagnostic record period, s
        [FieldOffset(1088)] public fixed byte smsLogin[Module1.TEXT_SIZE];    // 250: SMS commands' login
        [FieldOffset(1152)] public fixed byte smsPassword[Module1.TEXT_SIZE]; // 251: SMS commands' password
        [FieldOffset(1216)] public fixed byte smsNumbers[Module1.TEXT_SIZE * Module1.SMS_NUMBERS]; // 260..264: authorized phone numbers
    }

    /// <summary>
    /// The configuration model: the shared settings and four profiles in one unmanaged block that
    /// never moves, the reference copy that changes are measured against, and the rules between
    /// them. A parameter is {id, bytes}: id below 1000 a shared setting, 1000 * p + n field n of
    /// profile p; ids nobody here knows are kept as read and sent back unchanged.
    /// </summary>
    public static unsafe class Module1
    {
        public const int TEXT_SIZE = 64, PROFILES = 4, IO_ENTRIES = 80, TIMETABLE_SIZE = 10, OPERATORS = 50, SMS_NUMBERS = 5, GEOZONE_GROUPS = 4, GEOZONES = 32;

        /// <summary>A parameter: id, offset in its block, size in bytes, text (sent up to its first zero).</summary>
        public struct Param
        {
            public int id, offset, size;
            public bool text;
            public Param(int id, int offset, int size, bool text = false) { this.id = id; this.offset = offset; this.size = size; this.text = text; }
        }

        public static readonly Param[] configParams = new[]
        {
            new Param(1, 64, TEXT_SIZE, true), new Param(100, 0, 1), new Param(101, 1, 1), new Param(102, 2, 1),
            new Param(103, 3, 1), new Param(150, 4, 1), new Param(200, 5, 1), new Param(201, 128, TEXT_SIZE, true),
            new Param(202, 192, TEXT_SIZE, true), new Param(203, 256, TEXT_SIZE, true), new Param(210, 320, TEXT_SIZE, true),
            new Param(211, 8, 2), new Param(212, 6, 1), new Param(220, 384, TEXT_SIZE, true), new Param(221, 10, 2),
            new Param(222, 7, 1), new Param(900, 448, TEXT_SIZE, true),
            new Param(310, 512, 1), new Param(311, 513, 1), new Param(312, 514, 1), new Param(313, 516, 2), new Param(314, 518, 2),
            new Param(315, 576, TEXT_SIZE, true), new Param(320, 540, GEOZONES), new Param(400, 520, 1), new Param(401, 521, 1),
            new Param(402, 522, 1), new Param(403, 523, 1), new Param(404, 524, 1), new Param(405, 525, 1), new Param(406, 526, 2),
            new Param(407, 528, 2), new Param(408, 530, 2), new Param(409, 532, 2),
            new Param(250, 1088, TEXT_SIZE, true), new Param(251, 1152, TEXT_SIZE, true), new Param(252, 1024, 1),
            new Param(300, 1025, 1), new Param(301, 1026, 2),
        }
            .Concat(Enumerable.Range(0, SMS_NUMBERS).Select(i => new Param(260 + i, 1216 + TEXT_SIZE * i, TEXT_SIZE, true)))
            .ToArray();

        /// <summary>Profile fields; n is the id within the profile (1000 * profile + n).</summary>
        public static readonly Param[] profileParams = new[]
        {
            new Param(1, (int)Utils.PROFILE.SLEEP_TYPE, 1), new Param(2, 1, 1), new Param(3, 2, 1), new Param(4, 4, 2),
            new Param(5, (int)Utils.PROFILE.CUST_SLEEP_IGN_SRC, 2), new Param(6, (int)Utils.PROFILE.CUST_SLEEP_IGN_DIN_LOGIC, 2),
            new Param(7, (int)Utils.PROFILE.CUST_SLEEP_IGN_GPS_STOP_SPEED_IN_KPH, 1), new Param(8, (int)Utils.PROFILE.CUST_SLEEP_IGN_LESS_VBATT_IN_mV, 2),
            new Param(9, (int)Utils.PROFILE.CUST_SLEEP_IGN_LESS_RPM, 2), new Param(10, (int)Utils.PROFILE.CUST_SLEEP_IGN_LESS_CURR_SPEED, 2),
            new Param(11, (int)Utils.PROFILE.CUST_SLEEP_IGN_LESS_DURATION_SEC, 2), new Param(12, 20, 2), new Param(13, 22, 2),
            new Param(14, (int)Utils.PROFILE.OSTATE_ON, 1), new Param(30, (int)Utils.PROFILE.CUSTOM_SLEEP_SOURCES, 21),
        }
            .Concat(Enumerable.Range(0, GEOZONE_GROUPS).Select(g => new Param(40 + g, (int)Utils.PROFILE.GEOZONES + 26 * g, 26)))
            .Concat(Enumerable.Range(0, TIMETABLE_SIZE).Select(i => new Param(20 + i, 24 + 4 * i, 4)))
            .Concat(Enumerable.Range(0, OPERATORS).Select(i => new Param(100 + i, 1836 + 4 * i, 4)))
            .Concat(Enumerable.Range(0, IO_ENTRIES).Select(i => new Param(200 + i, (int)Utils.PROFILE.IO + 20 * i, 20)))
            .ToArray();

        /// <summary>The shared settings, then profiles 1..4; allocated once, freed with the process.</summary>
        static readonly byte* block = (byte*)Marshal.AllocHGlobal(sizeof(config) + PROFILES * sizeof(profile));

        public static config* cfg { get { return (config*)block; } }

        /// <summary>Profile n (1..4).</summary>
        public static profile* getProfile(int n) { return (profile*)(block + sizeof(config) + (n - 1) * sizeof(profile)); }

        /// <summary>IO entry i (0..79) of a profile.</summary>
        public static io_entry* getIO(byte* prof, int i) { return (io_entry*)(prof + (int)Utils.PROFILE.IO + 20 * i); }

        /// <summary>The profile that the dialogs edit, as raw bytes; set through profile_to_configure.</summary>
        public static byte* profile_for_config = (byte*)getProfile(1);

        static int profileToConfigure = 1;

        /// <summary>Profile 1..4 that the next dialog edits; points profile_for_config at it.</summary>
        public static int profile_to_configure
        {
            get { return profileToConfigure; }
            set { profileToConfigure = value; profile_for_config = (byte*)getProfile(value); }
        }

        /// <summary>Parameters read that no field holds, sent back as they came.</summary>
        static RawParameterCollection unknown = new RawParameterCollection();
        static RawParameterCollection reference = new RawParameterCollection();

        /// <summary>How many IO entries of the once-only kinds are in use (IO_evt counts them; reset on a device type change).</summary>
        public static int tacho_read_taken, card_read_taken, Optitemp_taken;
        /// <summary>GPSNoFix has told once that GSM tracking is on.</summary>
        public static bool trackingNote;
        static bool ecoDrivingEnabled;

        public static string getText(byte* field)
        {
            int n = 0;
            while (n < TEXT_SIZE && field[n] != 0) n++;
            return Encoding.ASCII.GetString(field, n);
        }

        public static void setText(byte* field, string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text ?? "");
            for (int i = 0; i < TEXT_SIZE; i++)
                field[i] = i < bytes.Length ? bytes[i] : (byte)0;
        }

        /// <summary>Each block with the id its parameters start at: 0 the shared settings, 1000 * n profile n.</summary>
        static Dictionary<int, IntPtr> blocks()
        {
            var ret = new Dictionary<int, IntPtr> { { 0, (IntPtr)block } };
            for (int n = 1; n <= PROFILES; n++)
                ret[1000 * n] = (IntPtr)getProfile(n);
            return ret;
        }

        static Param[] paramsOf(int baseId) { return baseId == 0 ? configParams : profileParams; }

        static Module1()
        {
            PROFILE_default();
        }

        /// <summary>A new configuration: everything zero (no sleep, engine always on, timetable off, IO entries off) but the geozone groups' ignition times.</summary>
        public static void PROFILE_default()
        {
            for (int i = 0; i < sizeof(config) + PROFILES * sizeof(profile); i++)
                block[i] = 0;
            // A geozone group's ignition delay and duration lie in 1..3600 s (GeozoneSettings).
            for (int n = 1; n <= PROFILES; n++)
                for (int g = 0; g < GEOZONE_GROUPS; g++)
                {
                    *(ushort*)((byte*)getProfile(n) + (int)Utils.PROFILE.GEOZONES + 26 * g + 20) = 60;
                    *(ushort*)((byte*)getProfile(n) + (int)Utils.PROFILE.GEOZONES + 26 * g + 22) = 12;
                }
            unknown = new RawParameterCollection();
            ecoDrivingEnabled = false;
        }

        /// <summary>Takes the parameters into the fields; a value shorter than its field is zero-padded, a longer one cut.</summary>
        public static void PROFILE_setConfig(ConfigFile cfgFile)
        {
            var known = new HashSet<int>();
            foreach (var b in blocks())
                foreach (Param p in paramsOf(b.Key))
                {
                    known.Add(b.Key + p.id);
                    IEnumerable<byte> value = cfgFile.Raw.GetValueOrDefault(b.Key + p.id, null);
                    if (value == null) continue;
                    byte[] bytes = value.ToArray();
                    for (int i = 0; i < p.size; i++)
                        ((byte*)b.Value)[p.offset + i] = i < bytes.Length ? bytes[i] : (byte)0;
                }
            foreach (var item in cfgFile.Raw)
                if (!known.Contains(item.Key))
                    unknown[item.Key] = item.Value;
        }

        /// <summary>Every parameter of the model, the kept unknown ones included.</summary>
        public static ConfigFile getCurrentConfig()
        {
            var raw = new RawParameterCollection(unknown);
            foreach (var b in blocks())
                foreach (Param p in paramsOf(b.Key))
                {
                    int size = p.size;
                    if (p.text)
                        size = getText((byte*)b.Value + p.offset).Length;
                    byte[] bytes = new byte[size];
                    Marshal.Copy(b.Value + p.offset, bytes, 0, size);
                    raw[b.Key + p.id] = bytes;
                }
            return new ConfigFile(raw);
        }

        /// <summary>The current configuration becomes the one that changes are measured against.</summary>
        public static void PROFILE_storeReferenceFile()
        {
            reference = getCurrentConfig().Raw;
        }

        /// <summary>Only the parameters that differ from the reference.</summary>
        public static ConfigFile PROFILE_make_differential()
        {
            var diff = new RawParameterCollection();
            foreach (var item in getCurrentConfig().Raw)
            {
                IEnumerable<byte> old = reference.GetValueOrDefault(item.Key, null);
                if (old == null || !old.SequenceEqual(item.Value))
                    diff[item.Key] = item.Value;
            }
            return new ConfigFile(diff);
        }

        /// <summary>The enabled IO entries of all profiles.</summary>
        static List<IntPtr> enabledIOs()
        {
            var ret = new List<IntPtr>();
            for (int n = 1; n <= PROFILES; n++)
                for (int i = 0; i < IO_ENTRIES; i++)
                    if ((getIO((byte*)getProfile(n), i)->flags & 1) != 0)
                        ret.Add((IntPtr)getIO((byte*)getProfile(n), i));
            return ret;
        }

        /// <summary>Turns off IO entries whose IO the selected device type doesn't offer.</summary>
        public static void GALRALIN_sanitizeParameters()
        {
            foreach (IntPtr io in enabledIOs())
                if (!IO_id.IsAvailable(((io_entry*)io)->id))
                    ((io_entry*)io)->flags &= 0xFFFE;
        }

        /// <summary>Eco driving counts as on when any profile has an eco driving IO enabled.</summary>
        public static void GALRALIN_detectECODrivingEnabled(ResourceManager rm)
        {
            IO_id.RM = rm;
            ecoDrivingEnabled = enabledIOs().Any(io => IO_id.IsEcoDrive(((io_entry*)io)->id));
        }

        public static bool GALRALIN_isEcoDrivingEnabled() { return ecoDrivingEnabled; }

        public static void GALRALIN_setEcoDrivingEnabled(bool enabled) { ecoDrivingEnabled = enabled; }

        public static bool GALRALIN_isAuthorizedIDsEnabled() { return cfg->authorizedIds != 0; }

        /// <summary>Before sending: with eco driving off, its IO entries are turned off too.</summary>
        public static void GALRALIN_disableUnneeded(ResourceManager rm)
        {
            IO_id.RM = rm;
            if (!ecoDrivingEnabled)
                foreach (IntPtr io in enabledIOs())
                    if (IO_id.IsEcoDrive(((io_entry*)io)->id))
                        ((io_entry*)io)->flags &= 0xFFFE;
        }

        /// <summary>The Mobileye IOs come over CAN: offered where the device reads custom CAN.</summary>
        public static bool isMobileyeAvailable() { return HardwareVersion.Current.HasCustomCan(); }

        /// <summary>The program's console output stops here (the Windows build detached its console).</summary>
        public static void FreeConsole()
        {
            Console.Out.Flush();
            Console.SetOut(TextWriter.Null);
        }
    }
}
