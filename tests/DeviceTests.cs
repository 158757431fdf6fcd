/*
 * Each test starts its own scripted device with the options it needs, drives one program job
 * through the fixture, and checks the answer. The using block stops the device even when an
 * assertion fails. Version, IMEI and sensor tests compare the program's readings with the values
 * given to the script. Configuration tests send parameter collections to the device and read them
 * back through ConfigAppLayer over a DataLink. Firmware tests feed a generated image, plain or
 * zipped with a manifest, to UpdateFirmware and then reconnect. The remaining tests send raw
 * commands to check CRC refusal, timeouts, loss of the port, and an answer that follows its echo.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading;
using Communication;
using FMConfiguration;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The device jobs of FMConfiguration through the program's serial communication, against the
    /// device stand-in.
    /// </summary>
    public class DeviceTests
    {
        [Fact]
        public void ReadsVersions()
        {
            using (var d = new DeviceFixture("--type 0x10 --bootloader 0x01 --firmware 00.03.07.00 --hardware MC60 --hwrev B --base 2.1.0"))
            {
                var v = d.Device.GetVersion(false, false);
                // Type and bootloader are compared as bytes and the versions as strings, all in
                // one array, so a mismatch shows all four values together.
                Assert.Equal(new object[] { (byte)0x10, (byte)0x01, "00.03.07.00", "MC60" }, new object[] { v.DeviceType, v.BootloaderVersion, v.FWVersion, v.HWVersion });
                Assert.Equal("2.1.0", d.Device.GetBaseVersion());
                Assert.Equal("B", d.Device.GetCFGInfo().HWVersion);
            }
        }

        [Fact]
        public void ReadsBluetoothAndExtensionVersions()
        {
            using (var d = new DeviceFixture("--type 0x14 --ble 1.4.0,7.0.0,2.0.1,3 --ext 5.1,0"))
            {
                // With the first flag set, the answer carries the BLE application version and
                // state. The next call sets the second flag to get the extension state instead.
                var v = d.Device.GetVersion(true, false);
                Assert.Equal(new object[] { "1.4.0", BleStatesVal.NotSupported }, new object[] { v.BLEAPPVersion, v.BLEState.state });
                Assert.Equal(ExtStatesVal.Compatible, d.Device.GetVersion(false, true).ExtState.state);
                var bt = d.Device.GetBTVersion();
                // The second --ble value is expected in SDVersion, the first in APVersion and the
                // third in BLVersion.
                Assert.Equal(new[] { "7.0.0", "1.4.0", "2.0.1" }, new[] { bt.SDVersion, bt.APVersion, bt.BLVersion });
            }
        }

        [Fact]
        public void ReadsImei()
        {
            using (var d = new DeviceFixture("--imei 352093081234567"))
                Assert.Equal("352093081234567", d.Device.GetIMEI());
        }

        [Fact]
        public void ReadsConfiguration()
        {
            // The script gets the file by path. The file is deleted only after the device has
            // stopped and both assertions have passed.
            var file = Path.GetTempFileName();
            // One fragment: 2 records, id 101 = {7}, id 2001 = {1, 2}.
            File.WriteAllBytes(file, new byte[] { 2, 0, 101, 0, 1, 7, 0xD1, 0x07, 2, 1, 2 });
            using (var d = new DeviceFixture("--config " + file))
            {
                var config = new ConfigAppLayer { dataLink = d.DataLink() }.GetConfig();
                // Ids are sorted before comparing, so the order in which the collection yields
                // them does not matter.
                Assert.Equal(new[] { 101, 2001 }, config.Ids.OrderBy(i => i));
                Assert.Equal(new byte[] { 1, 2 }, config[2001]);
            }
            File.Delete(file);
        }

        [Fact]
        public void WritesConfigurationThenReadsItBack()
        {
            var config = new RawParameterCollection();
            // Values holding CR and LF, enough of them for several fragments.
            for (int i = 0; i < 300; i++)
                config[1000 + i] = new byte[] { (byte)i, 13, 10 };
            using (var d = new DeviceFixture())
            {
                var app = new ConfigAppLayer { dataLink = d.DataLink() };
                Assert.True(app.SetConfig(config));
                var back = app.GetConfig();
                // Both checks are needed: the first catches missing or extra ids, the second
                // catches a changed value under a matching id.
                Assert.Equal(config.Ids.OrderBy(i => i), back.Ids.OrderBy(i => i));
                Assert.All(back, p => Assert.Equal(config[p.Key], p.Value));
            }
        }

        [Fact]
        public void PasswordAcceptedAndRefused()
        {
            var config = new RawParameterCollection();
            config[150] = new byte[] { 1 };
            using (var d = new DeviceFixture("--password 4711"))
            {
                // With device password 4711, a wrong answer raises PasswordRejectedException, and
                // a DataLink with no password callback raises ConnectionRejectedException. Each
                // attempt uses a new ConfigAppLayer and DataLink on the same port.
                Assert.Throws<PasswordRejectedException>(() => new ConfigAppLayer { dataLink = d.DataLink(() => "1234") }.SetConfig(config));
                Assert.Throws<ConnectionRejectedException>(() => new ConfigAppLayer { dataLink = d.DataLink() }.GetConfig());
                var app = new ConfigAppLayer { dataLink = d.DataLink(() => "4711") };
                Assert.True(app.SetConfig(config));
                Assert.Equal(new byte[] { 1 }, app.GetConfig()[150]);
            }
        }

        static byte[] Image(string version)
        {
            // The fixed seed 3 makes every call produce the same random bytes. Only the ASCII text
            // "version <v>" at offset 600 differs, and the tests expect the device to report that
            // version after the write.
            var image = new byte[1300];
            new Random(3).NextBytes(image);
            Encoding.ASCII.GetBytes("version " + version).CopyTo(image, 600);
            return image;
        }

        static string UpdateFirmware(DeviceFixture d, Stream file, string ext)
        {
            var v = d.Device.GetVersion(false, false);
            string fwVersion, cpu2, btBl, btSd;
            // The device type is passed as uppercase hex without a prefix, for example 0x10
            // becomes "10". Of the out values, only fwVersion is returned.
            d.Device.UpdateFirmware(file, ext, string.Format("{0:x}", v.DeviceType).ToUpper(), "3", v.FWVersion, false, out fwVersion, out cpu2, out btBl, out btSd);
            // After the update, the program has closed the port itself. Reconnect then waits for
            // the device to drop and return before reopening.
            Assert.False(d.Port.isOpen);
            d.Reconnect();
            return fwVersion;
        }

        [Fact]
        public void UpdatesFirmwareFromBin()
        {
            using (var d = new DeviceFixture("--firmware 00.03.07.00"))
            {
                UpdateFirmware(d, new MemoryStream(Image("00.03.09.00")), ".bin");
                Assert.Equal("00.03.09.00", d.Device.GetVersion(false, false).FWVersion);
            }
        }

        static MemoryStream Pack(string blSign, byte[] bin)
        {
            var stream = new MemoryStream();
            // leaveOpen is true, so disposing the archive writes the zip's closing records but
            // leaves the stream usable. Position is then reset so the reader starts at byte 0.
            using (var zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
            {
                var manifest = "{\"firmwares\":[{\"device\":\"Trace5\",\"bin\":\"fw/trace5.bin\",\"version\":\"00.03.10.00\"}]," +
                    "\"devices\":[{\"bl_sign\":\"" + blSign + "\",\"device\":\"Trace5\"}],\"combined_update_ver\":[]}";
                using (var s = zip.CreateEntry("manifest.json").Open())
                    s.Write(Encoding.ASCII.GetBytes(manifest), 0, manifest.Length);
                using (var s = zip.CreateEntry("fw/trace5.bin").Open())
                    s.Write(bin, 0, bin.Length);
            }
            stream.Position = 0;
            return stream;
        }

        [Fact]
        public void UpdatesFirmwareFromPackOfItsDevice()
        {
            using (var d = new DeviceFixture("--type 0x10 --firmware 00.03.07.00"))
            {
                // The first pack's bl_sign, 0F, does not match device type 10, so the update
                // throws a plain Exception. The same image packed with bl_sign 10 is accepted.
                var e = Assert.Throws<Exception>(() => d.Device.UpdateFirmware(Pack("0F", Image("00.03.10.00")), ".fwp", "10", "3", "00.03.07.00", false, out _, out _, out _, out _));
                Assert.Equal("Wrong device type!", e.Message);
                Assert.Equal("00.03.10.00", UpdateFirmware(d, Pack("10", Image("00.03.10.00")), ".fwp"));
                Assert.Equal("00.03.10.00", d.Device.GetVersion(false, false).FWVersion);
            }
        }

        [Fact]
        public void PacketWithBadCrcIsRefused()
        {
            using (var d = new DeviceFixture())
            {
                // FU_STRT opens the update session that the packet needs. This packet differs from
                // the accepted one in PortClosesWhenDeviceGoes only in the two bytes before CR LF.
                d.Port.executeCommand("|FU_STRT*\r\n", new ParserFWSend(), 1000);
                var packet = Encoding.ASCII.GetBytes("|FU_PCK*").Concat(new byte[] { 7, 0, 1, 0, 1, 0x12, 0x34, 13, 10 }).ToArray();
                Assert.Throws<CommunicationException>(() => d.Port.executeCommand(packet, new ParserFWSend(), 1000));
            }
        }

        [Fact]
        public void UnansweredCommandTimesOut()
        {
            using (var d = new DeviceFixture())
            {
                // The device gives no answer to this command, so the 300 ms limit expires and the
                // exception message must mention Timeout.
                var e = Assert.Throws<CommunicationException>(() => d.Port.executeCommand("?nothing\r\n", new ParserTextLine(), 300));
                Assert.Contains("Timeout", e.Message);
            }
        }

        [Fact]
        public void PortClosesWhenDeviceGoes()
        {
            using (var d = new DeviceFixture())
            {
                // A firmware write reboots the device while the port stays open here.
                d.Port.executeCommand("|FU_STRT*\r\n", new ParserFWSend(), 1000);
                var packet = Encoding.ASCII.GetBytes("|FU_PCK*").Concat(new byte[] { 7, 0, 1, 0, 1, 0x89, 0x11, 13, 10 }).ToArray();
                d.Port.executeCommand(packet, new ParserFWSend(), 1000);
                d.Port.executeCommand("|FU_WRITE*\r\n", new ParserFWSend(), 1000);
                // The port must first disappear from the list. The 300 ms pause then gives the
                // program's side time to notice, and isOpen false shows it closed the port on its
                // own.
                d.WaitForPort(false);
                Thread.Sleep(300);
                Assert.False(d.Port.isOpen);
            }
        }

        [Fact]
        public void SimAnswerArrivesAfterEcho()
        {
            using (var d = new DeviceFixture("--sim pin"))
            {
                // Within 100 ms only the echo of the command arrives. The answer comes later and
                // is caught by receiveAsync.
                Assert.Equal("?sim_lks\r\n", Encoding.ASCII.GetString(d.Port.executeCommand("?sim_lks\r\n", new ParserTextLine(), 100)));
                string answer = null;
                var received = new ManualResetEvent(false);
                // The callback runs when the parser completes a line. answer is set before Set, so
                // it is readable once WaitOne returns true, at most 2 seconds later.
                var handler = d.Port.receiveAsync(new ParserTextLine(), bs => { answer = Encoding.ASCII.GetString(bs); received.Set(); });
                Assert.True(received.WaitOne(2000));
                d.Port.cancelAsyncReceive(handler);
                Assert.Equal("sim_lks: 2\r\n", answer);
            }
        }

        [Fact]
        public void ReadsSensors()
        {
            using (var d = new DeviceFixture("--sensors 28FF11223344:235:451:1,28FF55667788:-50"))
            {
                var s = d.Device.GetTSensors(true).sList;
                // The script's 235 and 451 are expected as 23.5 °C and 45.1 % RH. The expected
                // texts come from float-to-string concatenation, which uses the current culture.
                Assert.Equal(new[] { "28FF11223344", 23.5f + " °C", 45.1f + " % RH", "1" }, new[] { s[0].id, s[0].temp, s[0].humidity, s[0].mark });
                // A sensor given without humidity or mark shows "-" for both, and -50 becomes -5
                // °C. The third, unconfigured slot shows "-" for id and temperature.
                Assert.Equal(new[] { "28FF55667788", -5f + " °C", "-", "-" }, new[] { s[1].id, s[1].temp, s[1].humidity, s[1].mark });
                Assert.Equal(new[] { "-", "-" }, new[] { s[2].id, s[2].temp });
            }
        }
    }
}
