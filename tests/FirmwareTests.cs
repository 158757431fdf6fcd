using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Firmware update from the main window (Update firmware) against the device stand-in, on Form1
    /// as Program.Main builds it.
    /// </summary>
    [Collection("GALRALIN device")]
    public class FirmwareTests : MainWindowTests
    {
        /// <summary>
        /// Connects to the device, clicks Update firmware answering the dialogs with the replies,
        /// and returns the messages shown, then the status.
        /// </summary>
        List<string> UpdateFirmware(params string[] replies)
        {
            // The port is gone for 4 s after a write: longer than the program's 3 s pause before it looks.
            using (var device = new DeviceFixture("--type 0x10 --firmware 00.03.07.00 --reboot-seconds 4"))
            {
                show(false);
                get<ComboBox>("cbCOMport").Text = device.PortName;
                click("bConnect");
                Assert.Equal("Connected", get<ToolStripStatusLabel>("tssl_Text").Text);
                click("bSendFW", replies);
                told.Add(get<ToolStripStatusLabel>("tssl_Text").Text);
            }
            return told;
        }

        static string Pack(string blSign, string version)
        {
            string file = Path.Combine(Path.GetTempPath(), "firmware-" + Guid.NewGuid().ToString("N") + ".fwp");
            using (var zip = new ZipArchive(File.Create(file), ZipArchiveMode.Create))
            {
                using (var s = new StreamWriter(zip.CreateEntry("manifest.json").Open()))
                    s.Write("{\"firmwares\":[{\"device\":\"Trace5\",\"bin\":\"t5.bin\",\"version\":\"" + version + "\"}]," +
                        "\"devices\":[{\"bl_sign\":\"" + blSign + "\",\"device\":\"Trace5\"}],\"combined_update_ver\":[]}");
                using (var s = new StreamWriter(zip.CreateEntry("t5.bin").Open()))
                    s.Write("Trace5 firmware " + version);
            }
            return file;
        }

        [Fact]
        public void UpdatesFromChosenFile()
        {
            string file = Path.Combine(Path.GetTempPath(), "firmware-" + Guid.NewGuid().ToString("N") + ".bin");
            File.WriteAllText(file, "Trace5 firmware 00.03.09.00");
            try
            {
                Assert.Equal(new[] { "Firmware successfully updated to 00.03.09.00 version", "Firmware updated" }, UpdateFirmware(file));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void UpdatesFromBundledPack()
        {
            // Cancelling the file dialog offers the bundled pack (ReleasePack.fwp).
            Assert.Equal(new[] { "Update from included pack?", "FW updated to version 00.03.12.00\r\n", "Firmware updated" }, UpdateFirmware("Cancel", "Yes"));
        }

        [Fact]
        public void PackOfAnotherDeviceIsRefused()
        {
            string file = Pack("F", "00.03.10.00");
            try
            {
                Assert.Equal(new[] { "Wrong device type!", "Firmware update error" }, UpdateFirmware(file));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
