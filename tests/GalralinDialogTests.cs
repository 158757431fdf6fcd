/*
 * Opens configuration dialogs on the static configuration held by Module1: each test writes raw
 * values into the profile or cfg structures through pointers, checks what the controls show,
 * changes controls, closes the form and reads the raw values back. The constructor sets the device
 * type and reloads profile defaults before every test, since xUnit makes a new instance per test,
 * and the collection attribute keeps tests in the same collection from running in parallel over
 * that shared state.
 */
using System;
using System.Windows.Forms;
using GALRALIN;
using PelmeRa;
using Xunit;
using Utils = GALRALIN.Utils;

namespace Tests
{
    /// <summary>The dialogs GeozoneSettings, GPSNoFix, RegistrationSettings and CustomIgnition:
    /// each shows the configuration model's values and writes back what was set.</summary>
    [Collection("GALRALIN program")]
    public unsafe class GalralinDialogTests
    {
        public GalralinDialogTests()
        {
            HardwareVersion.Current.DeviceType = HW.HCV5;
            Module1.PROFILE_default();
        }

        /// <summary>
        /// Searches all nested controls and takes the first match; a missing name throws when the
        /// empty result is indexed.
        /// </summary>
        static T Find<T>(Form f, string name) where T : Control { return (T)f.Controls.Find(name, true)[0]; }

        [Fact]
        public void CustomIgnitionLoadsAndWritesTheProfile()
        {
            // Chooses the profile that profile_for_config points at, so the writes below go to
            // profile 2.
            Module1.profile_to_configure = 2;
            byte* p = Module1.profile_for_config;
            *(ushort*)(p + (int)Utils.PROFILE.CUST_SLEEP_IGN_SRC) = 1 | 256 | 1024;   // DIN1, GPS, OR
            *(p + (int)Utils.PROFILE.CUST_SLEEP_IGN_GPS_STOP_SPEED_IN_KPH) = 40;
            *(ushort*)(p + (int)Utils.PROFILE.CUST_SLEEP_IGN_LESS_RPM) = 8000;           // 1000 rpm
            using (var f = new CustomIgnition(0))
            {
                f.Show();
                Assert.True(Find<CheckBox>(f, "checkBox_DIN1").Checked && Find<RadioButton>(f, "rbOR").Checked);
                Assert.Equal(40, Find<NumericUpDown>(f, "numericUpDown_GPSSpeed").Value);
                Assert.Equal(1000, Find<NumericUpDown>(f, "numericUpDown_RPM").Value);
                Find<CheckBox>(f, "checkBox_DIN1").Checked = false;
                Find<CheckBox>(f, "checkBox_DIN2").Checked = true;
                Find<NumericUpDown>(f, "numericUpDown_RPM").Value = 1500;
                f.Close();
            }
            // Clearing DIN1 and setting DIN2 turn 1 | 256 | 1024 into 2 | 256 | 1024, and the GPS
            // and OR bits stay.
            Assert.Equal(2 | 256 | 1024, *(ushort*)(p + (int)Utils.PROFILE.CUST_SLEEP_IGN_SRC));
            // The stored value is eight times the rpm shown: 1500 × 8 = 12000, just as 8000 was
            // shown as 1000.
            Assert.Equal(12000, *(ushort*)(p + (int)Utils.PROFILE.CUST_SLEEP_IGN_LESS_RPM));
            // A field left untouched is written back unchanged.
            Assert.Equal(40, *(p + (int)Utils.PROFILE.CUST_SLEEP_IGN_GPS_STOP_SPEED_IN_KPH));
        }

        [Fact]
        public void InCustomSleepOnlyAwakeSourcesCanBeChosen()
        {
            Module1.profile_to_configure = 1;
            *(Module1.profile_for_config + (int)Utils.PROFILE.CUSTOM_SLEEP_SOURCES + 1) = 1;   // DIN2 stays awake
            // Opened with 3 rather than 0, the dialog offers only sources that stay awake in
            // custom sleep: DIN2 is enabled and DIN1 is not, while the state-duration box stays
            // enabled.
            using (var f = new CustomIgnition(3))
            {
                f.Show();
                Assert.True(Find<CheckBox>(f, "checkBox_DIN2").Enabled);
                Assert.False(Find<CheckBox>(f, "checkBox_DIN1").Enabled);
                Assert.True(Find<CheckBox>(f, "checkBox_StateDuration").Enabled);
            }
        }

        [Fact]
        public void GeozoneSettingsKeepsEachGroup()
        {
            Module1.profile_to_configure = 1;
            byte* geo = Module1.profile_for_config + (int)Utils.PROFILE.GEOZONES;
            *(ushort*)geo = 0x0100 | 1 << 2 | 1;   // entering, DOUT1, enabled
            using (var f = new GeozoneSettings())
            {
                f.Show();
                Assert.True(Find<CheckBox>(f, "checkBox_borderEnable").Checked && Find<CheckBox>(f, "checkBox_entering").Checked);
                Assert.Equal("DOUT1", Find<ComboBox>(f, "comboBox_borderOutput").SelectedItem);
                Find<CheckBox>(f, "checkBox_leaving").Checked = true;
                Find<ComboBox>(f, "comboBox_group").SelectedIndex = 2;   // keeps group 1
                Find<CheckBox>(f, "checkBox_din2").Checked = true;
                Find<RadioButton>(f, "radioButton_din2Low").Checked = true;
                f.Close();
            }
            // Checking leaving turns 0x0105 into 0x0305, and switching the group combo stored
            // group 1's edits before the DIN2 changes went to the group at index 2.
            Assert.Equal(0x0305, *(ushort*)geo);
            // Groups lie 26 bytes apart, so index 2 starts 52 bytes in, and its DIN word sits two
            // bytes further on.
            Assert.Equal(1 | 3 << 10, *(ushort*)(geo + 2 * 26 + 2));   // DIN2 enabled and low
        }

        [Fact]
        public void GPSNoFixLoadsAndWritesTheSettings()
        {
            // timeSync 4 is shown as NTP, which enables the server box.
            Module1.cfg->gpsNoFix = 1 | 8;
            Module1.cfg->timeSync = 4;
            Module1.setText(Module1.cfg->ntpServer, "pool.ntp.org");
            Module1.cfg->gsmRequestInterval = 60;
            using (var f = new GPSNoFix(new System.Resources.ResourceManager("GALRALIN.Messages", typeof(GPSNoFix).Assembly)))
            {
                f.Show();
                Assert.Equal("NTP", Find<ComboBox>(f, "comboBox_TimeSync").SelectedItem);
                Assert.Equal("pool.ntp.org", Find<TextBox>(f, "textBox_NTPServer").Text);
                Assert.True(Find<TextBox>(f, "textBox_NTPServer").Enabled);
                Assert.Equal(60, Find<NumericUpDown>(f, "nud_RequestInterval").Value);
                // Checking this box adds bit 32, so closing stores 1 | 8 | 32 = 41.
                Find<CheckBox>(f, "cB_NullifyTs").Checked = true;
                Find<NumericUpDown>(f, "nud_RequestInterval").Value = 300;
                f.Close();
            }
            Assert.Equal(1 | 8 | 32, Module1.cfg->gpsNoFix);
            Assert.Equal(4, Module1.cfg->timeSync);
            Assert.Equal(300, Module1.cfg->gsmRequestInterval);
            Assert.Equal("pool.ntp.org", Module1.getText(Module1.cfg->ntpServer));

            // A stored server name the box refuses opens as empty, with the caret at 0.
            Module1.setText(Module1.cfg->ntpServer, "ntp_server");
            // A new dialog rereads the stored server name.
            using (var f = new GPSNoFix(new System.Resources.ResourceManager("GALRALIN.Messages", typeof(GPSNoFix).Assembly)))
            {
                f.Show();
                Assert.Equal("", Find<TextBox>(f, "textBox_NTPServer").Text);
            }
        }

        [Fact]
        public void RegistrationModeRulesApplyToWhatIsWritten()
        {
            Module1.cfg->regFunction = 2;              // mandatory registration
            Module1.cfg->regSource = 2;                // iButton
            Module1.cfg->regFlags = 4 | 8;             // passenger registration, passenger buzzer
            Module1.cfg->passengerDin = 1;
            Module1.cfg->buzzerDuration = 15;
            using (var f = new RegistrationSettings())
            {
                f.Show();
                Assert.Equal("Mandatory registration", Find<ComboBox>(f, "comboBox_regFunction").Text);
                Assert.Equal("iButton", Find<ComboBox>(f, "comboBox_regSource").Text);
                Assert.True(Find<CheckBox>(f, "checkBox_passengerRegistration").Checked && Find<CheckBox>(f, "checkBox_PassengerBuzz").Enabled);
                Assert.Equal("DIN1", Find<ComboBox>(f, "cbPassengerRegDIN").Text);
                // buzzerDuration is kept in tenths of a second, so 15 is shown as 1.5.
                Assert.Equal(1.5m, Find<NumericUpDown>(f, "numericUpDown_buzzerDuration").Value);
                // Engine lock registers no passenger and always checks the authorized list.
                Find<ComboBox>(f, "comboBox_regFunction").SelectedItem = "Engine lock";
                f.Close();
            }
            // Engine lock is stored as 3, and regFlags loses both passenger bits (4 | 8 = 12) and
            // becomes 2.
            Assert.Equal(3, Module1.cfg->regFunction);
            Assert.Equal(2, Module1.cfg->regSource);
            Assert.Equal(2, Module1.cfg->regFlags);
            // The buzzer duration is written back unchanged as 15.
            Assert.Equal(15, Module1.cfg->buzzerDuration);
        }

        [Fact]
        public void EnableIOTakesTheIOsEntryElseTheFirstFreeOne()
        {
            // Slot 0 of profile 1 is already in use.
            Module1.getIO((byte*)Module1.getProfile(1), 0)->flags = 1;
            Module1.getIO((byte*)Module1.getProfile(2), 3)->id = 151;   // off, kept for Geofencing
            using (var f = new addPresetIO(new System.Collections.Generic.List<autoIOfill.eIOlist> { autoIOfill.eIOlist.Geofencing }, 1))
            {
                f.Show();
                // The OK result is set before Close, because the added IOs are checked after the
                // dialog closes.
                f.DialogResult = DialogResult.OK;
                f.Close();
            }
            io_entry* added = Module1.getIO((byte*)Module1.getProfile(1), 1);
            // The Geofencing IO goes into slot 1, the first free slot of profile 1, with priority
            // 1.
            Assert.True(added->flags == 1 && added->id == 151 && added->priority == 1);
            // In profile 2 the existing off entry for id 151 in slot 3 is switched on instead of a
            // new slot being used, so slot 0 stays empty.
            Assert.Equal(1, Module1.getIO((byte*)Module1.getProfile(2), 3)->flags);
            Assert.Equal(0, Module1.getIO((byte*)Module1.getProfile(2), 0)->flags);
        }

        [Fact]
        public void GeozoneListWritesTheGroups()
        {
            // Geozone 1 starts in group 2.
            Module1.cfg->geozoneGroups[1] = 2;
            using (var f = new GeozoneList(true))
            {
                f.Show();
                var groups = f.Controls[0].Controls;
                Assert.Equal("Group 3", groups[3].Text);
                ((ComboBox)groups[1]).SelectedIndex = 3;
                f.Close();
            }
            // The combo at child index 1 edits entry 0 of geozoneGroups, and its index 3 is stored
            // as 3.
            Assert.Equal(3, Module1.cfg->geozoneGroups[0]);
            // Entry 1 keeps its value of 2.
            Assert.Equal(2, Module1.cfg->geozoneGroups[1]);
        }
    }
}
