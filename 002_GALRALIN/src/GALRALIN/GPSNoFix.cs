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
        Control[] NotGSMControls;
        ResourceManager rm;
        BiDictionary<int, string> itemMap;
        string lastGoodIP;

        public GPSNoFix(ResourceManager _rm)
        {
            rm = _rm;

            lastGoodIP = "";

            // Keys 0, 2 and 4 map to the localized time sync names; the map works in both
            // directions between value and shown text.
            itemMap = new BiDictionary<int, string>();
            itemMap.Add(0, rm.GetString("TimeSyncNone"));
            itemMap.Add(2, rm.GetString("GSM"));
            itemMap.Add(4, rm.GetString("NTP"));

            InitializeComponent();
            // Built after InitializeComponent, because the controls are still null before it runs.
            Control[] NotGSMControlsCopy =
            {
               textBox_NTPServer,
               numericUpDown_RefreshInterval,
               label_NTPServer,
               label_ReadInterval,
               label_h,
               cbAlwaysRefreshNTP,
               bEnableIO
            };
            NotGSMControls = NotGSMControlsCopy;
        }

        private void UpdateNTPRefreshVisiblity()
        {
            // The NTP controls are enabled only when NTP is the selected source and timeless
            // sending is checked; the item is compared by reference to the resource string.
            bool visible = (comboBox_TimeSync.SelectedItem == rm.GetString("NTP") &&
                checkBox_EnableTimelessSend.Checked) ? true : false;
            foreach (Control i in NotGSMControls)
            {
                i.Enabled = visible;
            }
        }

        private void button_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void cb_EnableGSMTracking_CheckedChanged(object sender, EventArgs e)
        {
            showGSMtrackingGroup(checkBox_EnableGSMTracking);

            // The data use warning is shown only on the first check while the shared flag is
            // clear. Unchecking clears the flag, so the warning comes back on the next check.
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
            UpdateNTPRefreshVisiblity();
        }

        private void textBox_NTPServer_TextChanged(object sender, EventArgs e)
        {
            string hostEnc;
            int oldSelectionStart = textBox_NTPServer.SelectionStart;

            // The check runs on the encoded form, so internationalized names that encode to
            // letters, digits, dots and hyphens are accepted as typed.
            hostEnc = IntlDNS.Encode(textBox_NTPServer.Text);

            if (Regex.IsMatch(hostEnc, "[^0-9a-zA-Z.-]"))
            {
                // Any other character reverts the box to the last accepted text. Assigning Text
                // raises this handler again, which then matches and stores the same value.
                textBox_NTPServer.Text = lastGoodIP;
                // Puts the caret back where it was before the rejected keystroke. With the caret
                // at 0 this computes -1, which the property does not accept.
                textBox_NTPServer.SelectionStart = oldSelectionStart - 1;
            }
            else
                lastGoodIP = textBox_NTPServer.Text;
        }

        private void bEnableIO_Click(object sender, EventArgs e)
        {
            List<PelmeRa.autoIOfill.eIOlist> alwaysDisplayedIOs = new List<PelmeRa.autoIOfill.eIOlist>();
            alwaysDisplayedIOs.Add(PelmeRa.autoIOfill.eIOlist.DavJalterex_9042);
            addPresetIO fio = new addPresetIO(alwaysDisplayedIOs, 0);
            fio.ShowDialog(this);
        }
    }
}
