using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GALRALIN;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Firmware update from the main window (Update firmware) against the device stand-in, on Form1
    /// as Program.Main builds it. The file dialog is answered with the next of the files given (none:
    /// Cancel), a message box with its first button; the message boxes' texts are kept.
    /// </summary>
    [Collection("GALRALIN program")]
    public class FirmwareTests
    {
        static T field<T>(Form1 form, string name)
        {
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>Connects to the device, clicks Update firmware and returns the messages shown.</summary>
        static List<string> UpdateFirmware(params string[] files)
        {
            var messages = new List<string>();
            var answers = new Queue<string>(files);
            // The port is gone for 4 s after a write: longer than the program's 3 s pause before it looks.
            using (var device = new DeviceFixture("--type 0x10 --firmware 00.03.07.00 --reboot-seconds 4"))
            using (var form = new Form1(false, "en", null, null))
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !(f is progressForm)).ToList())
                    {
                        var buttons = dialog.Controls.OfType<Button>();
                        var text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        var fileName = dialog.Controls.OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                        if (text != null)
                        {
                            messages.Add((string)text.GetValue(dialog));
                            buttons.First().PerformClick();
                        }
                        else if (fileName != null)
                        {
                            string file = answers.Count > 0 ? answers.Dequeue() : null;
                            fileName.Text = file ?? "";
                            buttons.First(b => b.Text == (file == null ? "Cancel" : "Open")).PerformClick();
                        }
                    }
                };
                timer.Start();
                form.Show();
                field<ComboBox>(form, "cbCOMport").Text = device.PortName;
                field<Button>(form, "bConnect").PerformClick();
                Assert.Equal("Connected", field<ToolStripStatusLabel>(form, "tssl_Text").Text);
                field<Button>(form, "bSendFW").PerformClick();
                messages.Add(field<ToolStripStatusLabel>(form, "tssl_Text").Text);
            }
            return messages;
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
            Assert.Equal(new[] { "Update from included pack?", "FW updated to version 00.03.12.00\r\n", "Firmware updated" }, UpdateFirmware());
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
