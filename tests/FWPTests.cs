/*
 * Builds a firmware pack as an in-memory zip holding a JSON manifest and short named images, then
 * calls ComboFWParser.ComboFWFileParse with a bootloader sign, a Bluetooth state and the installed
 * version. The tests check when it returns the device's own image alone, when it joins the device
 * and Bluetooth images into a combined update, and that an unknown sign yields nothing.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using FWPProcessor;
using Xunit;

namespace Tests
{
    public class FWPTests
    {
        const string Manifest = @"{
  ""firmwares"": [
    { ""device"": ""HCV5"", ""type"": ""FM"", ""cpu2"": ""BLE"", ""version"": ""00.03.08.00"", ""bin"": ""fw/hcv5.bin"", ""dat"": ""fw/hcv5.dat"" },
    { ""device"": ""BLE_APP"", ""type"": ""BLE5"", ""version"": ""2.0.1"", ""bin"": ""ble/app.bin"", ""dat"": ""ble/app.dat"" },
    { ""device"": ""SM5"", ""type"": ""FM"", ""version"": ""00.01.00.00"", ""bin"": ""fw/sm5.bin"", ""dat"": ""fw/sm5.dat"" }
  ],
  ""devices"": [ { ""bl_sign"": ""5A"", ""device"": ""HCV5"" }, { ""bl_sign"": ""60"", ""device"": ""SM5"" } ],
  ""ble_updatable"": { ""valid_ble_states"": ""0,1"" },
  ""combined_update_ver"": [ { ""device"": ""HCV5"", ""fw_version"": ""00.03.05.00"" } ]
}";

        static MemoryStream Pack()
        {
            var ms = new MemoryStream();
            // leaveOpen is true, so disposing the archive writes the zip directory without closing
            // the stream, which is then rewound for reading.
            using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
            {
                void add(string name, string text)
                {
                    using (var w = new StreamWriter(zip.CreateEntry(name).Open()))
                        w.Write(text);
                }
                add("manifest.json", Manifest);
                add("fw/hcv5.bin", "HCV5-BIN");
                add("fw/hcv5.dat", "HD");
                add("ble/app.bin", "APP-BIN");
                add("ble/app.dat", "AD");
                add("fw/sm5.bin", "SM5-BIN");
                add("fw/sm5.dat", "SD");
            }
            ms.Position = 0;
            return ms;
        }

        static byte[] Parse(string blSign, string cpu2State, string fwVersion, out string fw, out string app, out bool combined)
        {
            // Discards the two outputs that these tests do not check.
            return ComboFWParser.ComboFWFileParse(Pack(), blSign, cpu2State, fwVersion, out fw, out app, out _, out _, out combined);
        }

        [Fact]
        public void SingleUpdateTakesTheDevicesOwnImage()
        {
            // Installed 3.4 is older than the 3.5 a combined update needs.
            var data = Parse("5A", "0", "00.03.04.00", out var fw, out var app, out var combined);
            Assert.Equal("HCV5-BIN", Encoding.ASCII.GetString(data));
            Assert.Equal("00.03.08.00", fw);
            Assert.Null(app);
            Assert.False(combined);
        }

        [Fact]
        public void CombinedUpdateJoinsDeviceAndBluetoothImagesBehindTheirLength()
        {
            // State 1 is listed and the installed 3.7 meets the 3.5 minimum, so both images are
            // packed.
            var data = Parse("5A", "1", "00.03.07.00", out var fw, out var app, out var combined);
            Assert.True(combined);
            Assert.Equal("00.03.08.00", fw);
            Assert.Equal("2.0.1", app);
            // The first four bytes hold the total length, header included.
            Assert.Equal((uint)data.Length, System.BitConverter.ToUInt32(data, 0));
            // After the header come the device's dat then its bin, then the Bluetooth app's dat
            // then its bin.
            Assert.Equal("HDHCV5-BINADAPP-BIN", Encoding.ASCII.GetString(data.Skip(4).ToArray()));
        }

        [Fact]
        public void BluetoothStateNotListedFallsBackToSingleImage()
        {
            // State 5 is not in "0,1", so the combined path is refused even though the version
            // qualifies.
            var data = Parse("5A", "5", "00.03.07.00", out _, out _, out var combined);
            Assert.False(combined);
            Assert.Equal("HCV5-BIN", Encoding.ASCII.GetString(data));
        }

        [Fact]
        public void UnknownBootloaderSignGivesNothing()
        {
            // No device has sign 77, so the data and the firmware version both come back null.
            Assert.Null(Parse("77", "0", "00.03.07.00", out var fw, out _, out _));
            Assert.Null(fw);
        }
    }
}
