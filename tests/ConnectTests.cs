using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Communication;
using GALRALIN;
using PelmeRa;
using Xunit;

namespace Tests
{
    /// <summary>
    /// DisableParallelization keeps xUnit from running this collection at the same time as any
    /// other collection, so its tests run one after another.
    /// </summary>
    [CollectionDefinition("GALRALIN device", DisableParallelization = true)]
    public class GALRALINDeviceCollection { }

    /// <summary>
    /// The device jobs of the main window (connect, read and send configuration, SIM check,
    /// battery off), on Form1 as Program.Main builds it (dialogs answered as MainWindowTests says),
    /// against the device stand-in.
    /// </summary>
    [Collection("GALRALIN device")]
    public class ConnectTests : MainWindowTests
    {
        /// <summary>
        /// Set by start and disposed last in Dispose; it is still null if a test fails before
        /// start, hence the null-conditional there.
        /// </summary>
        DeviceFixture device;

        void start(string options, bool simCheck = false)
        {
            device = new DeviceFixture(options);
            show(simCheck);
        }

        public override void Dispose()
        {
            get<ICommunication>("port")?.close();
            base.Dispose();
            device?.Dispose();
        }

        string text(string control)
        {
            return get<Control>(control).Text;
        }

        /// <summary>Picks the stand-in's port from the port box's drop-down and connects.</summary>
        void connect(params string[] replies)
        {
            var ports = get<ComboBox>("cbCOMport");
            raise(ports, "OnDropDown", EventArgs.Empty);
            Assert.Contains(device.PortName, ports.Items.Cast<string>());
            ports.SelectedItem = device.PortName;
            click("bConnect", replies);
        }

        /// <summary>
        /// Both must hold: the port is open and the button has switched to its Disconnect text.
        /// </summary>
        bool connected => get<ICommunication>("port")?.isOpen == true && text("bConnect") == "Disconnect";

        /// <summary>The start script's file of the stand-in (log, pid).</summary>
        string deviceFile(string extension) => File.ReadAllText(Path.Combine("/tmp/galralin-device", Path.GetFileName(device.PortName) + extension));

        /// <summary>A configuration file of the stand-in: one fragment of records {LE16 id, length, value}.</summary>
        static string configFile(params (int id, byte[] value)[] records)
        {
            // The record count is stored as a low byte with a zero high byte, so at most 255
            // records fit; each value's length is also one byte.
            var bytes = new List<byte> { (byte)records.Length, 0 };
            // Example: (211, {0x59, 0x1B}) gives D3 00 02 59 1B; the value read as LE16 is 0x59 |
            // 0x1B << 8 = 7001, the port the read test expects in textBox5.
            foreach (var r in records)
                bytes.AddRange(new[] { (byte)r.id, (byte)(r.id >> 8), (byte)r.value.Length }.Concat(r.value));
            string file = Path.GetTempFileName();
            File.WriteAllBytes(file, bytes.ToArray());
            return file;
        }

        [Fact]
        public void ConnectShowsTheDeviceAndItsLocks_DisconnectRestoresTheWindow()
        {
            // The expected Enabled values pair the plock flags (IP, port, APN) with controls: IP 1
            // locks textBox6 and textBox7, port 0 leaves textBox5 and textBox4 free, APN 1 locks
            // textBox1 and cbAutoAPN.
            start("--type 0x15 --hardware W-4D2A2O --imei 352093081234567 --plock 1,0,1");
            connect();
            Assert.True(connected);
            Assert.Equal("Connected", form.StatusMessage);
            Assert.Equal("Eco5", text("cbDevType"));
            Assert.Equal("W-4D2A2O", text("comboBox_SubVersions"));
            Assert.Equal("W-4D2A2O", HardwareVersion.Current.DeviceSubVersion);
            Assert.Equal("352093081234567", text("textBox8"));
            Assert.Equal(new[] { false, false, true, true, false, false },
                new[] { "textBox6", "textBox7", "textBox5", "textBox4", "textBox1", "cbAutoAPN" }.Select(c => get<Control>(c).Enabled));

            // A second click disconnects: the IMEI box is cleared, every locked control is enabled
            // again, and no dialog is asked.
            click("bConnect");
            Assert.False(get<ICommunication>("port").isOpen);
            Assert.Equal(new[] { "Connect", "Disconnected", "" }, new[] { text("bConnect"), form.StatusMessage, text("textBox8") });
            Assert.True(new[] { "textBox6", "textBox7", "textBox1", "cbAutoAPN" }.All(c => get<Control>(c).Enabled));
            Assert.Empty(asked);
        }

        [Fact]
        public void UnknownDeviceTypeOrClosedPortStaysDisconnected()
        {
            // An unknown device type gives exactly one Info dialog, and the connection is not
            // kept.
            start("--type 0x7E");
            connect();
            Assert.Equal(new[] { "Info" }, asked);
            Assert.False(connected);
            Assert.Equal(HardwareVersion.GetDeviceByName(text("cbDevType")), HardwareVersion.Current.DeviceType);

            // No such port exists, so opening it fails; the status strip turns red and, with asked
            // still holding a single entry, no further dialog is shown.
            get<ComboBox>("cbCOMport").Text = device.PortName + "-gone";
            click("bConnect");
            Assert.False(connected);
            Assert.Equal(Color.Red, get<StatusStrip>("statusStrip_Result").BackColor);
            Assert.Single(asked);
        }

        [Fact]
        public void ReadConfigurationShowsTheDevicesSettings()
        {
            // Three records: id 201 holds the APN text, id 211 the port 7001 as LE16, and id 1013
            // the first period, 30.
            string file = configFile((201, "net.example".Select(c => (byte)c).ToArray()), (211, new byte[] { 0x59, 0x1B }), (1013, new byte[] { 30, 0 }));
            start("--config " + file);
            File.Delete(file);
            connect();
            click("bGetCFG");
            Assert.Equal("Configuration received", form.StatusMessage);
            Assert.Equal(new[] { "net.example", "7001" }, new[] { text("textBox1"), text("textBox5") });
            Assert.Equal(30, get<NumericUpDown[]>("periodBoxes")[0].Value);
            Assert.False(form.progressF.Visible);
            Assert.True(get<Button>("bSendCFG").Enabled);
            Assert.Empty(asked);
        }

        [Fact]
        public void SendConfigurationAsksThePasswordAndTheDeviceKeepsTheSettings()
        {
            start("--password 4711");
            connect();
            get<TextBox>("textBox1").Text = "internet.example";
            get<TextBox>("textBox6").Text = "127.0.0.1";
            get<TextBox>("textBox5").Text = "7001";
            get<NumericUpDown[]>("periodBoxes")[1].Value = 60;
            click("bSendCFG", "4711", "OK");
            Assert.Equal("Configuration sent", form.StatusMessage);

            // The fields are changed locally before reading back, so the final asserts only pass
            // if the values came from the device's stored parameters.
            get<TextBox>("textBox1").Text = "changed";
            get<NumericUpDown[]>("periodBoxes")[1].Value = 1;
            click("bGetCFG", "4711", "OK");
            Assert.Equal(new[] { "internet.example", "127.0.0.1", "7001" }, new[] { text("textBox1"), text("textBox6"), text("textBox5") });
            Assert.Equal(60, get<NumericUpDown[]>("periodBoxes")[1].Value);
            Assert.Equal(new[] { "Configuration password", "Configuration password" }, asked);
        }

        [Fact]
        public void SendRefusesUnequalPasswordsAndTheDeviceRefusesAWrongOne()
        {
            start("--password 4711");
            connect();
            get<TextBox>("textBox_Password").Text = "new";
            click("bSendCFG", "OK");
            Assert.DoesNotContain("#cfg_start@", deviceFile(".log"));

            get<TextBox>("textBox_PasswordRepeat").Text = "new";
            // The entries now match, but 1234 is not the device password; the device refuses it,
            // the window reports an error and ends the connection.
            click("bSendCFG", "1234", "OK", "OK");
            Assert.Equal(new[] { "Error", "Configuration password", "Error" }, asked);
            Assert.Equal("Configuration sending error", form.StatusMessage);
            Assert.False(connected);
        }

        [Fact]
        public void ReadConfigurationFromADeviceThatDoesNotAnswerTimesOut()
        {
            start("");
            connect();
            get<TextBox>("textBox1").Text = "kept";
            string group = deviceFile(".pid").Trim();
            signal("STOP", group);
            try
            {
                click("bGetCFG", "OK");
            }
            finally
            {
                signal("CONT", group);
            }
            Assert.Equal(new[] { "Error" }, asked);
            Assert.Equal("Configuration receiving error", form.StatusMessage);
            // A failed read leaves the window's fields as they were and the read button usable.
            Assert.Equal("kept", text("textBox1"));
            Assert.True(get<Button>("bGetCFG").Enabled);
        }

        static void signal(string name, string processGroup)
        {
            // "kill -NAME -- -group" signals every process in the group; waiting for kill to exit
            // makes the signal sent before the test goes on.
            Process.Start(new ProcessStartInfo("kill", "-" + name + " -- -" + processGroup) { UseShellExecute = false }).WaitForExit();
        }

        [Fact]
        public void BatteryOffSendsItClosesThePortAndSaysSo()
        {
            start("");
            connect();
            Assert.True(get<Button>("bBatteryOFF").Visible);
            click("bBatteryOFF");
            Assert.Contains("<- BAT:0", deviceFile(".log"));
            Assert.False(get<ICommunication>("port").isOpen);
            Assert.Equal(new[] { "Connect", "Battery disabled" }, new[] { text("bConnect"), form.StatusMessage });
            Assert.False(get<Button>("bBatteryOFF").Visible);
        }

        [Fact]
        public void SimCheckAsksThePinAndShowsTheStatus_AgainOnReconnect()
        {
            start("--type 0x01 --sim pin", simCheck: true);
            connect("1111", "OK", "1234", "OK");
            Assert.Equal(new[] { "Enter PIN", "Enter PIN" }, asked);
            Assert.Equal("SIM ready", text("label_SIMStatus"));
            Assert.True(connected && get<Button>("bGetCFG").Enabled);

            click("bConnect");
            connect();
            Assert.Equal("SIM ready", text("label_SIMStatus"));
            Assert.Equal(2, asked.Count);
        }

        [Fact]
        public void SimCheckAsksThePukAndANewPin()
        {
            start("--type 0x01 --sim puk", simCheck: true);
            connect("12345678", "4321", "OK");
            Assert.Equal(new[] { "Enter PUK" }, asked);
            Assert.Equal("SIM ready", text("label_SIMStatus"));
        }

        [Fact]
        public void SimRentalChangesThePinAndLocksTheSimToTheDevice()
        {
            string dir = Path.Combine(Path.GetTempPath(), "galralin-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // The window reads simrent.ini from the current directory; the test expects it to
            // enter PIN 1234 from the file and change it to 5678 without asking.
            File.WriteAllLines(Path.Combine(dir, "simrent.ini"), new[] { "1234", "5678", "lock" });
            string cwd = Environment.CurrentDirectory;
            Environment.CurrentDirectory = dir;
            try
            {
                start("--type 0x01 --sim pin --iccid 8937204016201230000", simCheck: true);
                connect();
                Assert.Empty(asked);
                Assert.Equal("SIM ready", text("label_SIMStatus"));
                Assert.EndsWith(",8937204016201230000,356307042441013,5678", File.ReadAllText(Path.Combine(dir, "Pelnodor.csv")).Trim());
                var simLock = get<CheckBox>("checkBox_SIMLock");
                Assert.True(simLock.Checked && !simLock.Enabled);
                simLock.Checked = false;
                // Reading the configuration sets the lock box again after the test cleared it;
                // only disconnecting makes it editable.
                click("bGetCFG");
                Assert.True(simLock.Checked);
                click("bConnect");
                Assert.True(simLock.Enabled);
            }
            finally
            {
                // The working directory is restored before the folder is deleted, so the folder is
                // no longer the current directory and later tests run where they expect.
                Environment.CurrentDirectory = cwd;
                Directory.Delete(dir, true);
            }
        }
    }
}
