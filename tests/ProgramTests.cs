/*
 * Runs the main window's user-facing jobs on a shown Form1. These are the lists filled at start,
 * saving, clearing and reopening a configuration, opening a file of another device type, switching
 * language, changing device type, and the COM port box's hidden key combinations. Controls and
 * private fields are fetched by name through the inherited get, and menu items are run with the
 * file name and dialog replies they need. Replies queued in answers serve later dialogs, and asked
 * collects each dialog's caption for the checks. Each test gets its own temporary folder, removed
 * on Dispose.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GALRALIN;
using PelmeRa;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The main window's jobs, on Form1 as Program.Main builds it (dialogs answered as MainWindowTests says).
    /// </summary>
    [Collection("GALRALIN program")]
    public class ProgramTests : MainWindowTests
    {
        /// <summary>
        /// A new GUID for each test instance keeps the saved files of different tests apart.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "galralin-" + Guid.NewGuid().ToString("N"));

        public ProgramTests()
        {
            Directory.CreateDirectory(dir);
            show(true);
        }

        public override void Dispose()
        {
            base.Dispose();
            // Deleted recursively, since tests leave configuration and settings files in it.
            Directory.Delete(dir, true);
        }

        [Fact]
        public void StartListsDeviceTypesAndPorts()
        {
            var devType = get<ComboBox>("cbDevType");
            // Names come in GetExistingDevices order, and the selected one matches
            // HardwareVersion.Current.
            Assert.Equal(HardwareVersion.GetExistingDevices().Select(HardwareVersion.GetDeviceName), devType.Items.Cast<string>());
            Assert.Equal(HardwareVersion.GetDeviceName(HardwareVersion.Current.DeviceType), devType.Text);
            Assert.Equal(HardwareVersion.GetSubVersions(HardwareVersion.Current.DeviceType), get<ComboBox>("comboBox_SubVersions").Items.Cast<string>());
            Assert.Equal("Always on", get<ComboBox>("comboBox2").Text);
            var ports = get<ComboBox>("cbCOMport");
            // The port list is filled only when the box drops down, so that handler is raised
            // directly.
            raise(ports, "OnDropDown", EventArgs.Empty);
            Assert.Equal(form.GetPortNames(), ports.Items.Cast<string>());
        }

        [Fact]
        public void SavedConfigurationComesBackAfterNew()
        {
            get<TextBox>("textBox1").Text = "internet.example";
            get<TextBox>("textBox6").Text = "127.0.0.1";
            get<TextBox>("textBox5").Text = "7001";
            get<NumericUpDown[]>("periodBoxes")[1].Value = 60;
            get<ComboBox>("comboBox5").SelectedItem = "Movement sensor";
            get<ComboBox>("comboBox2").SelectedItem = "Custom ignition";
            get<ComboBox[]>("sleepBoxes")[0].SelectedItem = "Deep sleep";
            get<CheckBox>("checkBox6").Checked = true;
            // Any edit marks the title with " *" until the file is saved.
            Assert.EndsWith(" *", form.Text);
            string file = Path.Combine(dir, "a.eco4");
            menu("saveCFG_ToolStripMenuItem", file);
            Assert.True(File.Exists(file));
            Assert.DoesNotContain("*", form.Text);

            // Yes confirms dropping the current settings.
            menu("newCFG_ToolStripMenuItem", "Yes");
            Assert.Equal("", get<TextBox>("textBox1").Text);
            Assert.Equal(0, get<NumericUpDown[]>("periodBoxes")[1].Value);
            Assert.Equal("Always on", get<ComboBox>("comboBox5").Text);
            // The custom ignition button and button23 follow comboBox2 and checkBox6, so with
            // defaults they are hidden and disabled.
            Assert.False(get<Button>("button_CustomIgnition").Visible);
            Assert.False(get<Button>("button23").Enabled);

            menu("openCFG_ToolStripMenuItem", file);
            Assert.Equal("internet.example", get<TextBox>("textBox1").Text);
            Assert.Equal("127.0.0.1", get<TextBox>("textBox6").Text);
            Assert.Equal("7001", get<TextBox>("textBox5").Text);
            Assert.Equal(60, get<NumericUpDown[]>("periodBoxes")[1].Value);
            Assert.Equal("Movement sensor", get<ComboBox>("comboBox5").Text);
            Assert.True(get<Button>("button_CustomIgnition").Visible);
            Assert.Equal("Deep sleep", get<ComboBox[]>("sleepBoxes")[0].Text);
            Assert.True(get<CheckBox>("checkBox6").Checked && get<Button>("button23").Enabled);
            // The device type stored in the file is selected again.
            Assert.Equal("Eco4", get<ComboBox>("cbDevType").Text);
        }

        [Fact]
        public void FileOfAnotherDeviceTypeAsksFirst()
        {
            var devType = get<ComboBox>("cbDevType");
            devType.SelectedItem = "Pro4";
            get<TextBox>("textBox1").Text = "pro.apn";
            string file = Path.Combine(dir, "b.pro4");
            menu("saveCFG_ToolStripMenuItem", file);
            menu("newCFG_ToolStripMenuItem", "Yes");
            devType.SelectedItem = "Eco4";

            // Cancel at the Wrong CFG type question leaves the selected type and the fields as
            // they were.
            menu("openCFG_ToolStripMenuItem", file, "Cancel");
            Assert.Equal("Wrong CFG type", asked.Last());
            Assert.Equal("Eco4", devType.Text);
            Assert.Equal("", get<TextBox>("textBox1").Text);

            // Yes switches the selection to the file's device type and loads its values.
            menu("openCFG_ToolStripMenuItem", file, "Yes");
            Assert.Equal("Pro4", devType.Text);
            Assert.Equal("pro.apn", get<TextBox>("textBox1").Text);
        }

        [Fact]
        public void LanguageSwitchWritesSettingsAndClosesForTheRestart()
        {
            set("currentProgramsStartPath", dir);
            get<CheckBox>("checkBox_SIMstatusCheck").Checked = false;
            menu("rusianToolStripMenuItem", "Yes");
            // The settings file holds the chosen language, then no_sim_check because the SIM
            // status box was unchecked.
            Assert.Equal(new[] { "ru", "no_sim_check" }, File.ReadAllLines(Path.Combine(dir, "app.settings")));
            // The form closes for the restart, so it is no longer visible.
            Assert.False(form.Visible);

            // A fresh Form1 built under the ru UI culture must pick up the Russian texts.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("ru");
            try
            {
                using (var again = new Form1(false, "ru", null, null))
                    Assert.Equal("Подключить", ((Button)typeof(Form1).GetField("bConnect", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(again)).Text);
            }
            finally
            {
                // Resets the UI culture for the tests that follow.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
            }
        }

        [Fact]
        public void DeviceTypeChangeOffersReset()
        {
            var devType = get<ComboBox>("cbDevType");
            var apn = get<TextBox>("textBox1");
            apn.Text = "kept.apn";
            answers.Enqueue("Cancel");
            // Each change of type raises a Warning, and Cancel puts the old type back.
            devType.SelectedItem = "Pro4";
            Assert.Equal("Eco4", devType.Text);
            Assert.Equal(HW.Eco4, HardwareVersion.Current.DeviceType);

            answers.Enqueue("No");
            // No switches the type but keeps the entered values.
            devType.SelectedItem = "Pro4";
            Assert.Equal(HW.Pro4, HardwareVersion.Current.DeviceType);
            Assert.Equal("kept.apn", apn.Text);

            apn.Text = "lost.apn";
            answers.Enqueue("Yes");
            // Yes switches the type and resets the fields to their defaults.
            devType.SelectedItem = "Eco4";
            Assert.Equal(HW.Eco4, HardwareVersion.Current.DeviceType);
            Assert.Equal("", apn.Text);
            Assert.Equal(new[] { "Warning", "Warning", "Warning" }, asked);
        }

        [Fact]
        public void PortBoxHotKeys()
        {
            var ports = get<ComboBox>("cbCOMport");
            Assert.False(get<Button>("button19").Visible);
            // Ctrl+Alt+L reveals the hidden button19.
            raise(ports, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.Alt | Keys.L));
            Assert.True(get<Button>("button19").Visible);

            answers.Enqueue("OK");
            // Ctrl+Alt+V turns the compatibility check off after an OK dialog and paints bConnect
            // green.
            raise(ports, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.Alt | Keys.V));
            Assert.False(get<bool>("checkForFWCFGcompatibility"));
            Assert.Equal(System.Drawing.Color.Green, get<Button>("bConnect").BackColor);
            answers.Enqueue("OK");
            // Pressed again, the same keys turn the check back on, with a second dialog.
            raise(ports, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.Alt | Keys.V));
            Assert.True(get<bool>("checkForFWCFGcompatibility"));
            Assert.Equal(2, asked.Count);
        }
    }
}
