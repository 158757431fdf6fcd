/*
 * Holds one table of hardware models, each row giving a model's device-type byte, lowest matching
 * bootloader, display name, generation, feature flags and sub-versions, and keeps the active model
 * in the shared Current instance. Detect picks a row from the bytes the device reports, and
 * setting DeviceType copies that row's features and clears the sub-version. DetectFeatures then
 * adds reported features and a sub-version from the revision text, so it must run after the model
 * is set; calling it first reads the features of whatever model was set before. Every predicate
 * tests bits of the current feature mask or the current model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace PelmeRa
{
    /// <summary>
    /// The hardware the configurator works for: the model (detected from the device-type byte and
    /// the bootloader version that "?version" reports, or chosen by the user), its sub-version and
    /// its features. One table below holds every model; the predicates read the current row.
    /// </summary>
    public class HardwareVersion
    {
        /// <summary>
        /// Backed by long because ULP, ESP and the family bits sit at bit 32 and above, which an
        /// int-based enum could not hold.
        /// </summary>
        [Flags]
        private enum F : long
        {
            None = 0,
            // Reported by the device in its hardware revision text as well (DetectFeatures).
            Audio = 1L << 0, BLE = 1L << 1, Battery = 1L << 2, ExtCPU = 1L << 3, HighVoltage = 1L << 4,
            MC60 = 1L << 5, MC610 = 1L << 6, UMTS = 1L << 7, WiFi = 1L << 8,
            // Model features.
            OneWire = 1L << 9, OneWireHumd = 1L << 10, AntiHijack = 1L << 11, BeaconList = 1L << 12,
            Bluetooth = 1L << 13, BluetoothCentral = 1L << 14, CustomCan = 1L << 15, Din3 = 1L << 16,
            DordabexBluetoothAPI = 1L << 17, ESPOTA = 1L << 18, GeoSpeedEvent = 1L << 19,
            Geofencing = 1L << 20, IoT = 1L << 21, NTPSyncAlways = 1L << 22, NormalSleep = 1L << 23,
            OBD = 1L << 24, RegWithRest = 1L << 25, Scripting = 1L << 26, SecurityDout = 1L << 27,
            SeparateBluetoothMCU = 1L << 28, Tacho = 1L << 29, TachoGen5 = 1L << 30,
            WaitLongerForUSB = 1L << 31, ULP = 1L << 32, ESP = 1L << 33,
            // Families.
            Eco = 1L << 40, Pro = 1L << 41, TcoHCV = 1L << 42, TcoLCV = 1L << 43,
            // Groups used by the table.
            Gen4Base = OneWire | Geofencing | NormalSleep | Battery | Din3,
            Gen5Base = OneWire | OneWireHumd | Geofencing | GeoSpeedEvent | NTPSyncAlways | IoT | Scripting | Battery | Din3,
            Ble5 = BLE | Bluetooth | BluetoothCentral | BeaconList | DordabexBluetoothAPI,
            Tco5 = TcoHCV | Tacho | TachoGen5 | CustomCan,
            /// <summary>
            /// DetectFeatures uses this as a mask, so only these nine bits can be added from text;
            /// the other bits come only from the table.
            /// </summary>
            Reported = Audio | BLE | Battery | ExtCPU | HighVoltage | MC60 | MC610 | UMTS | WiFi
        }

        /// <summary>
        /// One table row; Type is the device-type byte and MinBootloader the lowest bootloader
        /// version the row accepts.
        /// </summary>
        private class Model
        {
            public HW Device; public byte Type; public byte MinBootloader; public string Name;
            public Generation Gen; public F Features; public string[] SubVersions;
        }

        /// <summary>
        /// With no sub-versions given the row gets {"Standard"}, so SubVersions is never empty;
        /// Eco5 passes its own list, which also starts with "Standard".
        /// </summary>
        private static Model M(HW device, byte type, byte minBootloader, string name, Generation gen, F features, params string[] subVersions)
        {
            return new Model { Device = device, Type = type, MinBootloader = minBootloader, Name = name, Gen = gen, Features = features,
                SubVersions = subVersions.Length > 0 ? subVersions : new[] { "Standard" } };
        }

        /// <summary>
        /// The device-type byte is the model's HW value; the ESP models run on the board of
        /// Trace5 (0x10) and Eco4T_RS (0x0D) and tell themselves apart by a bootloader of 0x20 or
        /// higher. Eco5 sub-versions name their wired inputs and outputs: W-(DINs)D(AINs)A(DOUTs)O.
        /// </summary>
        private static readonly Model[] models =
        {
            M(HW.Eco4,      0x01, 0x01, "Eco4",       Generation.Gen4, F.Gen4Base | F.Eco),
            M(HW.Pro4,      0x02, 0x01, "Pro4",       Generation.Gen4, F.Gen4Base | F.Pro | F.CustomCan | F.HighVoltage | F.Audio | F.Bluetooth | F.SecurityDout | F.AntiHijack | F.RegWithRest),
            M(HW.Tco4HCV,   0x03, 0x01, "Tco4 HCV",   Generation.Gen4, F.Gen4Base | F.TcoHCV | F.Tacho | F.CustomCan | F.HighVoltage | F.Bluetooth | F.AntiHijack | F.RegWithRest),
            M(HW.Tco4LCV,   0x04, 0x01, "Tco4 LCV",   Generation.Gen4, F.Gen4Base | F.TcoLCV | F.Tacho | F.CustomCan | F.Bluetooth | F.RegWithRest),
            M(HW.Plug4,     0x05, 0x01, "Plug4",      Generation.Gen4, F.Geofencing | F.NormalSleep | F.OBD),
            M(HW.Eco4S_T,   0x06, 0x01, "Eco4 S/T",   Generation.Gen4, F.Gen4Base | F.Eco),
            M(HW.Sixt,      0x07, 0x01, "Sixt",       Generation.Gen4, F.Gen4Base),
            M(HW.HCV5,      0x08, 0x01, "HCV5",       Generation.Gen5, F.Gen5Base | F.Tco5 | F.HighVoltage | F.Ble5 | F.SeparateBluetoothMCU | F.AntiHijack | F.RegWithRest),
            M(HW.LCV5,      0x09, 0x01, "LCV5",       Generation.Gen5, F.Gen5Base | F.TcoLCV | F.Tacho | F.TachoGen5 | F.CustomCan | F.Ble5 | F.SeparateBluetoothMCU | F.RegWithRest),
            M(HW.PRO5,      0x0A, 0x01, "Pro5",       Generation.Gen5, F.Gen5Base | F.Pro | F.CustomCan | F.HighVoltage | F.Audio | F.Ble5 | F.SeparateBluetoothMCU | F.SecurityDout | F.AntiHijack | F.RegWithRest),
            M(HW.Sixt5,     0x0B, 0x01, "Sixt5",      Generation.Gen5, F.Gen5Base),
            M(HW.Trace5NA,  0x0C, 0x01, "Trace5 NA",  Generation.Gen5, F.Gen5Base | F.UMTS),
            M(HW.Eco4T_RS,  0x0D, 0x01, "Eco4 T/RS",  Generation.Gen4, F.Gen4Base | F.Eco),
            M(HW.SM5,       0x0E, 0x01, "SM5",        Generation.Gen5, F.Gen5Base | F.OBD),
            M(HW.FTE,       0x0F, 0x01, "FTE",        Generation.Gen5, F.Gen5Base | F.Tco5 | F.HighVoltage | F.Ble5 | F.SeparateBluetoothMCU | F.RegWithRest),
            M(HW.Trace5,    0x10, 0x01, "Trace5",     Generation.Gen5, F.Gen5Base | F.ULP),
            M(HW.Trace5ESP, 0x10, 0x20, "Trace5 ESP", Generation.Gen5, F.Gen5Base | F.ULP | F.ESP | F.WiFi | F.ESPOTA | F.WaitLongerForUSB),
            M(HW.Eco4TESP,  0x0D, 0x20, "Eco4 T ESP", Generation.Gen4, F.Gen4Base | F.Eco | F.WiFi | F.ESPOTA | F.WaitLongerForUSB),
            M(HW.HCV5Lite,  0x13, 0x01, "HCV5 Lite",  Generation.Gen5, F.Gen5Base | F.Tco5 | F.HighVoltage | F.ULP),
            M(HW.Ftx,       0x14, 0x01, "Ftx",        Generation.Gen5, F.Gen5Base | F.Tco5 | F.HighVoltage | F.Ble5 | F.SeparateBluetoothMCU | F.ExtCPU),
            M(HW.Eco5,      0x15, 0x01, "Eco5",       Generation.Gen5, F.Gen5Base | F.Eco | F.ULP | F.BLE, "Standard", "W-2D1A1O", "W-4D2A2O", "W-5D2A4O"),
            M(HW.Smart5,    0x16, 0x01, "Smart5",     Generation.Gen5, F.Gen5Base | F.Tco5 | F.OBD | F.BLE),
            M(HW.Optitemp,  0x18, 0x01, "Optitemp",   Generation.Gen5, F.OneWire | F.OneWireHumd | F.Battery | F.Geofencing),
        };

        /// <summary>
        /// ToDictionary throws on a duplicate key, so each HW value may appear once in the table;
        /// type bytes may repeat (0x10, 0x0D) because type lookups go through Detect, not this map.
        /// </summary>
        private static readonly Dictionary<HW, Model> byDevice = models.ToDictionary(m => m.Device);
        /// <summary>
        /// Display names must be unique as well, or building this map throws when the class is
        /// first used.
        /// </summary>
        private static readonly Dictionary<string, HW> byName = models.ToDictionary(m => m.Name, m => m.Device);

        public static HardwareVersion Current { get; } = new HardwareVersion();

        /// <summary>
        /// Holds the table features of the current model plus any bits DetectFeatures added.
        /// </summary>
        private HW deviceType;
        private F features;

        /// <summary>
        /// Setting the model (a user's choice) takes its table features and clears the sub-version.
        /// </summary>
        public HW DeviceType
        {
            get { return deviceType; }
            set
            {
                deviceType = value;
                // A value with no row, such as UNDETECTED, gets no features, so every feature
                // predicate returns false.
                features = byDevice.TryGetValue(value, out Model m) ? m.Features : F.None;
                // An empty sub-version makes WiredCount return 0.
                DeviceSubVersion = "";
            }
        }

        public string DeviceSubVersion { get; private set; } = "";

        public bool DBGIOMode { get; set; }

        /// <summary>
        /// Picks the model of this type byte with the highest bootloader minimum that the
        /// bootloader reaches; UNDETECTED when there is none.
        /// </summary>
        public void Detect(byte deviceType, byte bootloaderVersion)
        {
            // Example: type 0x10 with bootloader 0x25 matches Trace5 (0x01) and Trace5 ESP (0x20);
            // the descending order picks Trace5 ESP. Bootloader 0x05 matches only Trace5, and
            // bootloader 0x00 or an unknown type byte matches nothing.
            var m = models.Where(x => x.Type == deviceType && bootloaderVersion >= x.MinBootloader)
                          .OrderByDescending(x => x.MinBootloader).FirstOrDefault();
            DeviceType = m != null ? m.Device : HW.UNDETECTED;
        }

        /// <summary>
        /// Reads the hardware revision text ("Hardware:" of "?version"): each word that names a
        /// reported feature (MC60, MC610, UMTS, WiFi, BLE, ExtCPU, Audio, Battery, HighVoltage)
        /// adds it to the model's features, and a word equal to one of the model's sub-versions
        /// becomes DeviceSubVersion (else it is empty).
        /// </summary>
        public void DetectFeatures(string hwRev)
        {
            // Reassigning the same model resets features to the table row and clears the
            // sub-version, so flags from an earlier call do not carry over.
            DeviceType = deviceType;
            foreach (var word in (hwRev ?? "").Split(new[] { ' ', ',', ';', '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Enum.TryParse ignores case and also accepts numbers and group names; the mask
                // keeps only reported bits, the inequality drops the name "Reported", and the
                // digit test drops words like "1". Example: "wifi" adds WiFi, "OBD" is rejected. A
                // rejected word is tried as a sub-version; the last matching word wins and is
                // stored in the table's spelling.
                if (Enum.TryParse(word, true, out F f) && (f & ~F.Reported) == 0 && f != F.Reported && !Regex.IsMatch(word, @"^\d"))
                    features |= f;
                else if (GetSubVersions(deviceType).Contains(word, StringComparer.OrdinalIgnoreCase))
                    DeviceSubVersion = GetSubVersions(deviceType).First(s => s.Equals(word, StringComparison.OrdinalIgnoreCase));
            }
        }

        /// <summary>
        /// Throws KeyNotFoundException for a model with no row, UNDETECTED included.
        /// </summary>
        public static string GetDeviceName(HW device) { return byDevice[device].Name; }

        public string GetDeviceName() { return GetDeviceName(DeviceType); }

        /// <summary>
        /// Expects the display name from the table, such as "Tco4 HCV"; any other text throws.
        /// </summary>
        public static HW GetDeviceByName(string name) { return byName[name]; }

        /// <summary>
        /// Returns models in table order.
        /// </summary>
        public static HW[] GetExistingDevices() { return models.Select(m => m.Device).ToArray(); }

        /// <summary>
        /// The sub-versions a model comes in; never empty.
        /// </summary>
        public static string[] GetSubVersions(HW device)
        {
            // An unknown model still gets {"Standard"}.
            return byDevice.TryGetValue(device, out Model m) ? m.SubVersions : new[] { "Standard" };
        }

        public Generation GetGeneration()
        {
            // A model with no row counts as Gen4; no row uses Plug5.
            return byDevice.TryGetValue(DeviceType, out Model m) ? m.Gen : Generation.Gen4;
        }

        /// <summary>
        /// An empty list gives false.
        /// </summary>
        public bool IsAnyOf(params HW[] devices) { return devices.Contains(DeviceType); }

        /// <summary>
        /// All bits of f must be set; the callers pass single bits, so this tests one flag.
        /// </summary>
        private bool Has(F f) { return (features & f) == f; }

        // Wired I/O of an Eco5 "W" sub-version, read from its name.
        private int WiredCount(char kind)
        {
            // Example: "W-4D2A2O" gives groups 4, 2 and 2; "Standard" or an empty sub-version does
            // not match.
            var m = Regex.Match(DeviceSubVersion, @"^W-(\d+)D(\d+)A(\d+)O$");
            // The kind's position in "DAO" plus one picks the group: 'A' is at 1, so group 2,
            // which is 2 for "W-4D2A2O".
            return m.Success ? int.Parse(m.Groups["DAO".IndexOf(kind) + 1].Value) : 0;
        }

        /// <summary>
        /// Example: n = 3 on "W-2D1A1O" gives 2 &gt;= 3, false; on "W-4D2A2O" it is true. An n of 0
        /// or less is true for any Eco5.
        /// </summary>
        public bool IsEco5wDIN(int n) { return DeviceType == HW.Eco5 && WiredCount('D') >= n; }
        public bool IsEco5wAIN(int n) { return DeviceType == HW.Eco5 && WiredCount('A') >= n; }
        public bool IsEco5wDOUT(int n) { return DeviceType == HW.Eco5 && WiredCount('O') >= n; }
        /// <summary>
        /// No model check here, but only Eco5 rows have "W" sub-versions, so this is true only for
        /// Eco5 "W-5D2A4O".
        /// </summary>
        public bool Lite5W4Douts() { return WiredCount('O') >= 4; }

        /// <summary>
        /// An undetected model also counts as Gen4.
        /// </summary>
        public bool Is4Gen() { return GetGeneration() == Generation.Gen4; }
        public bool IsEco() { return Has(F.Eco); }
        public bool IsPro() { return Has(F.Pro); }
        public bool IsTcoHCV() { return Has(F.TcoHCV); }
        public bool IsTcoLCV() { return Has(F.TcoLCV); }
        public bool IsTcoAny() { return IsTcoHCV() || IsTcoLCV(); }
        /// <summary>
        /// Only the Trace5 ESP row carries F.ESP; Eco4 T ESP does not.
        /// </summary>
        public bool IsTrace5ESP() { return Has(F.ESP); }

        /// <summary>
        /// These bits can come from the table row or be added by DetectFeatures.
        /// </summary>
        public bool HasFeatureAudio() { return Has(F.Audio); }
        public bool HasFeatureBLE() { return Has(F.BLE); }
        public bool HasFeatureBattery() { return Has(F.Battery); }
        public bool HasFeatureExtCPU() { return Has(F.ExtCPU); }
        public bool HasFeatureHighVoltage() { return Has(F.HighVoltage); }
        public bool HasFeatureMC60() { return Has(F.MC60); }
        public bool HasFeatureMC610() { return Has(F.MC610); }
        public bool HasFeatureUMTS() { return Has(F.UMTS); }
        public bool HasFeatureWiFi() { return Has(F.WiFi); }

        /// <summary>
        /// These bits come from the table row alone, except Battery, which the revision text can
        /// also add.
        /// </summary>
        public bool Has1Wire() { return Has(F.OneWire); }
        public bool Has1WireHumd() { return Has(F.OneWireHumd); }
        public bool HasAntiHijack() { return Has(F.AntiHijack); }
        public bool HasBeaconList() { return Has(F.BeaconList); }
        public bool HasBluetooth() { return Has(F.Bluetooth); }
        public bool HasBluetoothCentral() { return Has(F.BluetoothCentral); }
        public bool HasCustomCan() { return Has(F.CustomCan); }
        public bool HasDin3() { return Has(F.Din3); }
        public bool HasDordabexBluetoothAPI() { return Has(F.DordabexBluetoothAPI); }
        public bool HasESPOTA() { return Has(F.ESPOTA); }
        public bool HasGeoSpeedEvent() { return Has(F.GeoSpeedEvent); }
        public bool HasGeofencing() { return Has(F.Geofencing); }
        public bool HasIoTSuppot() { return Has(F.IoT); }
        public bool HasNTPSyncAlways() { return Has(F.NTPSyncAlways); }
        public bool HasNormalSleep() { return Has(F.NormalSleep); }
        public bool HasOBD() { return Has(F.OBD); }
        public bool HasRegWithRest() { return Has(F.RegWithRest); }
        public bool HasScripting() { return Has(F.Scripting); }
        public bool HasSecurityDout() { return Has(F.SecurityDout); }
        public bool HasSeparateBluetoothMCU() { return Has(F.SeparateBluetoothMCU); }
        public bool HasTacho() { return Has(F.Tacho); }
        public bool HasTachoGen5() { return Has(F.TachoGen5); }
        public bool HasToWaitLongerForUSB() { return Has(F.WaitLongerForUSB); }
        public bool HasULPEnabled() { return Has(F.ULP); }
    }
}
