/*
 * Lets the user edit the no-GPS-fix and GSM tracking settings held in the shared config struct at
 * Module1.cfg. GPSNoFix_Load unpacks the gpsNoFix bit flags and other fields into the controls,
 * and GPSNoFix_FormClosing packs them back with the same bit layout, so the two must change
 * together. In between, the CheckedChanged and SelectedIndexChanged handlers enable each group's
 * controls only when the checkbox or time sync choice they depend on allows it. itemMap lets the
 * combo box show localized names while the config stores numeric codes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Communication;
using System.Resources;
using PelmeRa;
using System.Text.RegularExpressions;
using FMConfiguration;

namespace GALRALIN
{
    public partial class GPSNoFix : Form
    {
        /// <summary>
        /// Controls enabled only when NTP is the chosen time sync and timeless send is on;
        /// UpdateNTPControlsEnabled sets all of them together.
        /// </summary>
        Control[] NotGSMControls;
        ResourceManager rm;
        /// <summary>
        /// Maps the stored time sync codes 0, 2 and 4 to localized labels; Load shows the labels
        /// and FormClosing reverses the lookup to get the code back.
        /// </summary>
        BiDictionary<int, string> itemMap;
        /// <summary>
        /// Last NTP server text that passed the character check, restored when an edit is rejected.
        /// </summary>
        string lastGoodHost;

        public GPSNoFix(ResourceManager _rm)
        {
            rm = _rm;

            lastGoodHost = "";

            itemMap = new BiDictionary<int, string>();
            itemMap.Add(0, rm.GetString("TimeSyncNone"));
            itemMap.Add(2, rm.GetString("GSM"));
            itemMap.Add(4, rm.GetString("NTP"));

            InitializeComponent();
            // Built after InitializeComponent because the controls are null before it runs.
            NotGSMControls = new Control[]
            {
               textBox_NTPServer,
               numericUpDown_RefreshInterval,
               label_NTPServer,
               label_ReadInterval,
               label_h,
               cbAlwaysRefreshNTP,
               bEnableIO
            };
        }

        private void UpdateNTPControlsEnabled()
        {
            bool ntpEnabled = (comboBox_TimeSync.SelectedItem == rm.GetString("NTP") &&
                checkBox_EnableTimelessSend.Checked);
            foreach (Control control in NotGSMControls)
            {
                control.Enabled = ntpEnabled;
            }
        }

        private void button_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void cb_EnableGSMTracking_CheckedChanged(object sender, EventArgs e)
        {
            showGSMtrackingGroup(checkBox_EnableGSMTracking);

            // Warns once per switch-on: trackingNote records that the user was warned and is
            // cleared when tracking is turned off, so turning it on again warns again.
            if (checkBox_EnableGSMTracking.Checked && !Module1.trackingNote)
            {
                messageBoxHelperCPP.msgBoxShow(
                    this, 
                    rm.GetString("WarningDataIncrease"),
                    rm.GetString("Warning"),
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Warning
                    );
                Module1.trackingNote = true;
            }
            else if (!checkBox_EnableGSMTracking.Checked && Module1.trackingNote)
                Module1.trackingNote = false;
        }

        private void showGSMtrackingGroup(CheckBox cb)
        {
            bool e = cb.Checked;
            checkBox_TrackWhenEngineOn.Enabled = e;
            label_RequestInterval.Enabled = e;
            label_RequestPositionAfter.Enabled = e;
            nud_RequestInterval.Enabled = e;
            nud_RequestPositionAfter.Enabled = e;
        }

        private void showTimelessTrackingGroup(CheckBox cb)
        {
            bool e = cb.Checked;
            checkBox_CollectData.Enabled = e;
            label_useTimeSynchronization.Enabled = e;
            comboBox_TimeSync.Enabled = e;
            label_NTPServer.Enabled = e;
            textBox_NTPServer.Enabled = e;
            label_ReadInterval.Enabled = e;
            numericUpDown_RefreshInterval.Enabled = e;
            label_h.Enabled = e;
            // Must run last: the lines above enable the NTP server and refresh controls along with
            // the rest, and this call turns them back off unless NTP is selected.
            UpdateNTPControlsEnabled();
        }

        private void textBox_NTPServer_TextChanged(object sender, EventArgs e)
        {
            string hostEnc;
            int oldSelectionStart = textBox_NTPServer.SelectionStart;

            hostEnc = IntlDNS.Encode(textBox_NTPServer.Text);

            // Checks the encoded form, so typing "_" after "pool" gives "pool_", which matches and
            // is reverted to "pool" with the caret moved from 5 to 4. Setting Text raises
            // TextChanged again, this time with the restored text.
            if (Regex.IsMatch(hostEnc, "[^0-9a-zA-Z.-]"))
            {
                textBox_NTPServer.Text = lastGoodHost;
                // Puts the caret back where it was before the rejected keystroke. With the caret
                // at 0 it stays at 0, since the property does not accept -1.
                textBox_NTPServer.SelectionStart = Math.Max(0, oldSelectionStart - 1);
            }
            else
                lastGoodHost = textBox_NTPServer.Text;
        }

        private unsafe void GPSNoFix_Load(object sender, EventArgs e)
        {
            config* cfg = Module1.cfg;
            comboBox_TimeSync.Items.AddRange(new List<string>(itemMap.Values).ToArray());
            // The items come from the itemMap values; a stored code not in the map selects the
            // entry for code 0.
            comboBox_TimeSync.SelectedItem = itemMap.ContainsKey(cfg->timeSync) ? itemMap[cfg->timeSync] : itemMap[0];
            textBox_NTPServer.Text = IntlDNS.Decode(Module1.getText(cfg->ntpServer));
            numericUpDown_RefreshInterval.Value = cfg->ntpRefresh;
            // The checkbox is shown only when the hardware supports it, but its bit is still read
            // here and written back on close.
            cbAlwaysRefreshNTP.Visible = HardwareVersion.Current.HasNTPSyncAlways();
            cbAlwaysRefreshNTP.Checked = (cfg->gpsNoFix & 4) != 0;
            checkBox_CollectData.Checked = (cfg->gpsNoFix & 2) != 0;
            checkBox_EnableTimelessSend.Checked = (cfg->gpsNoFix & 1) != 0;
            // Called explicitly because assigning Checked raises CheckedChanged only when the
            // value changes, so an unchanged box would leave the group's enabled state unset.
            showTimelessTrackingGroup(checkBox_EnableTimelessSend);
            // Tracking that is on already needs no warning.
            Module1.trackingNote |= (cfg->gpsNoFix & 8) != 0;
            checkBox_EnableGSMTracking.Checked = (cfg->gpsNoFix & 8) != 0;
            showGSMtrackingGroup(checkBox_EnableGSMTracking);
            checkBox_TrackWhenEngineOn.Checked = (cfg->gpsNoFix & 16) != 0;
            // Clamps stored values into the control's 30 to 43200 range, since setting Value
            // outside it throws; a stored 0 shows as 30 and 50000 as 43200.
            nud_RequestInterval.Value = Math.Max(nud_RequestInterval.Minimum, Math.Min(nud_RequestInterval.Maximum, cfg->gsmRequestInterval));
            nud_RequestPositionAfter.Value = Math.Max(nud_RequestPositionAfter.Minimum, Math.Min(nud_RequestPositionAfter.Maximum, cfg->gsmRequestAfter));
            cB_NullifyTs.Checked = (cfg->gpsNoFix & 32) != 0;
        }

        private unsafe void GPSNoFix_FormClosing(object sender, FormClosingEventArgs e)
        {
            config* cfg = Module1.cfg;
            // Runs on every close, so any way of closing commits the edits. Bits: 1 timeless send,
            // 2 collect data, 4 always refresh NTP, 8 GSM tracking, 16 engine-on tracking, 32
            // cB_NullifyTs.
            cfg->gpsNoFix = (byte)((checkBox_EnableTimelessSend.Checked ? 1 : 0) |
                                   (checkBox_CollectData.Checked ? 2 : 0) |
                                   (cbAlwaysRefreshNTP.Checked ? 4 : 0) |
                                   (checkBox_EnableGSMTracking.Checked ? 8 : 0) |
                                   (checkBox_TrackWhenEngineOn.Checked ? 16 : 0) |
                                   (cB_NullifyTs.Checked ? 32 : 0));
            cfg->timeSync = (byte)itemMap.getKeyByValue((string)comboBox_TimeSync.SelectedItem);
            Module1.setText(cfg->ntpServer, IntlDNS.Encode(textBox_NTPServer.Text));
            // The control's maximum of 255 keeps this byte cast in range; the GSM values likewise
            // stay within 43200, which fits in a ushort.
            cfg->ntpRefresh = (byte)numericUpDown_RefreshInterval.Value;
            cfg->gsmRequestInterval = (ushort)nud_RequestInterval.Value;
            cfg->gsmRequestAfter = (ushort)nud_RequestPositionAfter.Value;
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            showTimelessTrackingGroup(checkBox_EnableTimelessSend);
        }

        private void comboBox_TimeSync_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateNTPControlsEnabled();
        }

        private void cbAlwaysRefreshNTP_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void checkBox_CollectData_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void cB_NullifyTs_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void bEnableIO_Click(object sender, EventArgs e)
        {
            List<PelmeRa.autoIOfill.eIOlist> alwaysDisplayedIOs = new List<PelmeRa.autoIOfill.eIOlist>();
            alwaysDisplayedIOs.Add(PelmeRa.autoIOfill.eIOlist.DavJalterex_9042);
            // Opens addPresetIO modally with DavJalterex_9042 as its single always-displayed IO
            // and 0 as the second argument.
            addPresetIO fio = new addPresetIO(alwaysDisplayedIOs, 0);
            fio.ShowDialog(this);
        }
    }
}
