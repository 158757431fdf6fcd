/*
 * Edits a set of sleep and wake-up options in a dialog. The caller fills the public properties
 * before showing the form. On Load the form fills the combo boxes, hides or disables rows that the
 * current hardware does not support, and copies the properties into the controls. On every close
 * attempt, the FormClosing handler copies the controls back into the same properties. It cancels
 * the close when no wake-up condition is enabled, so the caller should read the properties only
 * after the dialog has closed.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Text;
using System.Windows.Forms;

namespace PelmeRa
{
    public partial class AdvancedSleep : Form
    {
        /// <summary>
        /// Used directly as the SelectedIndex of a two-item combo box, so only 0 or 1 can be
        /// loaded; a larger value makes the ComboBox throw.
        /// </summary>
        public byte batteryCharge { get; set; }
        public bool InvalidateTs { get; set; }
        /// <summary>
        /// Loaded into nudPeriodWakeUp, whose range is 0 to 10080 in the designer; a value above
        /// that makes NumericUpDown throw.
        /// </summary>
        public uint periodForWakeup { get; set; }
        public byte movement { get; set; }
        /// <summary>
        /// Each DIN mode is an index into four items added in Load: 0 Disabled, 1 to High, 2 to
        /// Low, 3 to Any.
        /// </summary>
        public byte din1Mode { get; set; }
        public byte din2Mode { get; set; }
        public byte din3Mode { get; set; }
        public byte din4Mode { get; set; }
        public byte din5Mode { get; set; }
        public byte din6Mode { get; set; }
        public byte mode { get; set; }
        /// <summary>
        /// These hold encoded parameter values, not the numbers shown in the dialog; Load converts
        /// them with Utils.ParamToVoltage and FormClosing converts them back with
        /// Utils.VoltageToParam.
        /// </summary>
        public UInt16 voltageHigh { get; set; }
        public UInt16 voltageLow { get; set; }
        public bool voltageHighEn { get; set; }
        public bool voltageLowEn { get; set; }
        public bool ledIndication { get; set; }

        /// <summary>
        /// Kept from the constructor because the localized combo box items are only added in Load.
        /// </summary>
        private ResourceManager rmLocal;

        public AdvancedSleep(ResourceManager rm)
        {
            this.rmLocal = rm;

            InitializeComponent();
            Icon = AppStyleS.AppIcon;
        }

        private void bClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void CustomSleep_Load(object sender, EventArgs e)
        {
            cmbMode.Items.Add(rmLocal.GetString("Light_Sleep"));
            cmbMode.Items.Add(rmLocal.GetString("Deep_Sleep"));

            cmbBatCharge.Items.Add(rmLocal.GetString("Disabled"));
            cmbBatCharge.Items.Add(rmLocal.GetString("Enabled"));

            cmbMovement.Items.Add(rmLocal.GetString("Disabled"));
            cmbMovement.Items.Add(rmLocal.GetString("Enabled"));

            cmbDIN1.Items.Add("Disabled");
            cmbDIN1.Items.Add("to High");
            cmbDIN1.Items.Add("to Low");
            cmbDIN1.Items.Add("to Any");

            cmbDIN2.Items.Add("Disabled");
            cmbDIN2.Items.Add("to High");
            cmbDIN2.Items.Add("to Low");
            cmbDIN2.Items.Add("to Any");

            cmbDIN3.Items.Add("Disabled");
            cmbDIN3.Items.Add("to High");
            cmbDIN3.Items.Add("to Low");
            cmbDIN3.Items.Add("to Any");

            cmbDIN4.Items.Add("Disabled");
            cmbDIN4.Items.Add("to High");
            cmbDIN4.Items.Add("to Low");
            cmbDIN4.Items.Add("to Any");

            cmbDIN5.Items.Add("Disabled");
            cmbDIN5.Items.Add("to High");
            cmbDIN5.Items.Add("to Low");
            cmbDIN5.Items.Add("to Any");

            cmbDIN6.Items.Add("Disabled");
            cmbDIN6.Items.Add("to High");
            cmbDIN6.Items.Add("to Low");
            cmbDIN6.Items.Add("to Any");

            if(!HardwareVersion.Current.IsAnyOf(HW.HCV5Lite, HW.Eco5, HW.Smart5) && !HardwareVersion.Current.IsTrace5ESP())
            {
                cB_InvalidateTs.Visible = false;
                l_InvalidateTs.Visible = false;
            }

            if (!HardwareVersion.Current.HasULPEnabled() && !HardwareVersion.Current.IsAnyOf(HW.Smart5))
            {
                cmbMode.Visible = false;
                lbl_mode.Visible = false;
                gb_PowerSupplyConditions.Visible = false;
                lbl_led_indication.Visible = false;
                cb_led_indication.Visible = false;
            }

            // These assignments must follow the Items.Add calls above, because each stored byte is
            // used as an index into those lists.
            cmbBatCharge.SelectedIndex = this.batteryCharge;
            nudPeriodWakeUp.Value = this.periodForWakeup;
            cmbMovement.SelectedIndex = this.movement;
            cmbDIN1.SelectedIndex = this.din1Mode;
            cmbDIN2.SelectedIndex = this.din2Mode;
            cmbDIN3.SelectedIndex = this.din3Mode;
            cmbDIN4.SelectedIndex = this.din4Mode;
            cmbDIN5.SelectedIndex = this.din5Mode;
            cmbDIN6.SelectedIndex = this.din6Mode;
            cmbMode.SelectedIndex = this.mode;
            cB_InvalidateTs.Checked = InvalidateTs;
            cb_led_indication.Checked = ledIndication;

            // The Maximum must be raised before the values are assigned below, or values above
            // 30000 would be clamped to 30000.
            if (HardwareVersion.Current.HasFeatureHighVoltage())
            {
                nudWakeUpVoltageHigh.Maximum = 97000;
                nudWakeUpVoltageLow.Maximum = 97000;
            }
            // Enabled is also set explicitly on the next lines, because CheckedChanged does not
            // fire when the stored flag is false and the box is already unchecked.
            cb_UseWakeUpVoltageHigh.Checked = voltageHighEn;
            cb_UseWakeUpVoltageLow.Checked = voltageLowEn;

            nudWakeUpVoltageHigh.Enabled = cb_UseWakeUpVoltageHigh.Checked;
            nudWakeUpVoltageLow.Enabled = cb_UseWakeUpVoltageLow.Checked;

            // Math.Min clamps only against Maximum, so a converted value below the Minimum of 9000
            // is still rejected by NumericUpDown. The high value is assigned first. If voltLow is
            // larger, for example high 12000 and low 14000, the low handler raises high to 14000.
            int voltHigh = Utils.ParamToVoltage(voltageHigh);
            int voltLow = Utils.ParamToVoltage(voltageLow);

            nudWakeUpVoltageHigh.Value = Math.Min(voltHigh, nudWakeUpVoltageHigh.Maximum);
            nudWakeUpVoltageLow.Value = Math.Min(voltLow, nudWakeUpVoltageLow.Maximum);

            // On other hardware the battery charge choice stays visible but locked, and its loaded
            // index is still written back on close.
            if(!HardwareVersion.Current.IsAnyOf(HW.Eco5, HW.Smart5))
            {
                cmbBatCharge.Enabled = false;
            }

            // Forcing index 0 means a hidden input is always saved as Disabled.
            if(HardwareVersion.Current.IsAnyOf(HW.HCV5Lite))
            {
                cmbDIN4.Visible = false;
                labelDIN4.Visible = false;
                cmbDIN4.SelectedIndex = 0;
            }

            // On Eco5, IsEco5wDIN decides which of inputs 1 to 5 are shown. Each hidden input is
            // reset to 0 so it cannot keep a wake-up mode the user cannot see, and DIN6 is always
            // hidden.
            if (HardwareVersion.Current.IsAnyOf(HW.Eco5))
            {
                cmbDIN1.Visible = HardwareVersion.Current.IsEco5wDIN(1);
                cmbDIN1.SelectedIndex = cmbDIN1.Visible ? cmbDIN1.SelectedIndex : 0;
                labelDIN1.Visible = cmbDIN1.Visible;

                cmbDIN2.Visible = HardwareVersion.Current.IsEco5wDIN(2);
                cmbDIN2.SelectedIndex = cmbDIN2.Visible ? cmbDIN2.SelectedIndex : 0;
                labelDIN2.Visible = cmbDIN2.Visible;

                cmbDIN3.Visible = HardwareVersion.Current.IsEco5wDIN(3);
                cmbDIN3.SelectedIndex = cmbDIN3.Visible ? cmbDIN3.SelectedIndex : 0;
                labelDIN3.Visible = cmbDIN3.Visible;

                cmbDIN4.Visible = HardwareVersion.Current.IsEco5wDIN(4);
                cmbDIN4.SelectedIndex = cmbDIN4.Visible ? cmbDIN4.SelectedIndex : 0;
                labelDIN4.Visible = cmbDIN4.Visible;

                cmbDIN5.Visible = HardwareVersion.Current.IsEco5wDIN(5);
                cmbDIN5.SelectedIndex = cmbDIN5.Visible ? cmbDIN5.SelectedIndex : 0;
                labelDIN5.Visible = cmbDIN5.Visible;

                cmbDIN6.Visible = false;
                cmbDIN6.SelectedIndex = cmbDIN6.Visible ? cmbDIN6.SelectedIndex : 0;
                labelDIN6.Visible = cmbDIN6.Visible;
            }
            else if (HardwareVersion.Current.IsAnyOf(HW.Smart5))
            {
                // Smart5 shows DIN1, DIN2, DIN4 and DIN5 with their loaded values, and hides and
                // zeroes DIN3 and DIN6.
                cmbDIN1.Visible = true;
                labelDIN1.Visible = cmbDIN1.Visible;

                cmbDIN2.Visible = true;
                labelDIN2.Visible = cmbDIN2.Visible;

                cmbDIN3.Visible = false;
                cmbDIN3.SelectedIndex = 0;
                labelDIN3.Visible = cmbDIN3.Visible;

                cmbDIN4.Visible = true;
                labelDIN4.Visible = cmbDIN4.Visible;

                cmbDIN5.Visible = true;
                labelDIN5.Visible = cmbDIN5.Visible;

                cmbDIN6.Visible = false;
                labelDIN6.Visible = false;
                cmbDIN6.SelectedIndex = 0;
            }
            else
            {
                // On all other hardware, DIN1 to DIN4 keep their loaded values, except DIN4 on
                // HCV5Lite, while DIN5 and DIN6 are hidden and zeroed.
                cmbDIN5.Visible = false;
                labelDIN5.Visible = false;
                cmbDIN5.SelectedIndex = 0;

                cmbDIN6.Visible = false;
                labelDIN6.Visible = false;
                cmbDIN6.SelectedIndex = 0;
            }
        }

        private void CustomSleep_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This runs on every close attempt, including ones cancelled below, so the properties
            // reflect the controls even while the dialog stays open.
            this.batteryCharge = (byte)cmbBatCharge.SelectedIndex;
            this.mode = (byte)cmbMode.SelectedIndex;
            this.periodForWakeup = (uint)nudPeriodWakeUp.Value;
            this.movement = (byte)cmbMovement.SelectedIndex;
            this.din1Mode = (byte)cmbDIN1.SelectedIndex;
            this.din2Mode = (byte)cmbDIN2.SelectedIndex;
            this.din3Mode = (byte)cmbDIN3.SelectedIndex;
            this.din4Mode = (byte)cmbDIN4.SelectedIndex;
            this.din5Mode = (byte)cmbDIN5.SelectedIndex;
            this.din6Mode = (byte)cmbDIN6.SelectedIndex;
            this.voltageHigh = Utils.VoltageToParam((int)nudWakeUpVoltageHigh.Value);
            this.voltageLow = Utils.VoltageToParam((int)nudWakeUpVoltageLow.Value);
            this.voltageHighEn = cb_UseWakeUpVoltageHigh.Checked;
            this.voltageLowEn = cb_UseWakeUpVoltageLow.Checked;
            this.InvalidateTs = cB_InvalidateTs.Checked;
            this.ledIndication = cb_led_indication.Checked;

            // Battery charge, mode, timestamp invalidation and LED indication do not count as
            // wake-up conditions. For example, a period of 0, every combo box on Disabled and both
            // voltage boxes unchecked triggers the message.
            if (this.periodForWakeup == 0 && this.movement == 0 && this.din1Mode == 0 && this.din2Mode == 0
                && this.din3Mode == 0 && this.din4Mode == 0 && this.din5Mode == 0 && this.din6Mode == 0 
                && !this.voltageLowEn && !this.voltageHighEn)
            {
                messageBoxHelper.msgBoxShow(
                    this, 
                    "At least one wake up condition must be enabled!", 
                    "Info",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                // Cancelling keeps the dialog open so the user can enable a condition; the
                // properties keep the values copied above.
                e.Cancel = true;
            }
        }

        private void cmbMode_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void nudWakeUpVoltageHigh_ValueChanged(object sender, EventArgs e)
        {
            // Keeps high at or above low by pulling low down. For example, with high 13300 and low
            // 12000, setting high to 11000 makes low 11000. The low handler then sees equal values
            // and changes nothing, so the two handlers do not loop.
            if (nudWakeUpVoltageHigh.Value < nudWakeUpVoltageLow.Value)
            {
                nudWakeUpVoltageLow.Value = nudWakeUpVoltageHigh.Value;
            }
        }

        private void nudWakeUpVoltageLow_ValueChanged(object sender, EventArgs e)
        {
            // Mirror of the high handler: raising low above high pushes high up to the same value.
            if (nudWakeUpVoltageLow.Value > nudWakeUpVoltageHigh.Value)
            {
                nudWakeUpVoltageHigh.Value = nudWakeUpVoltageLow.Value;
            }
        }

        private void cb_UseWakeUpVoltageHigh_CheckedChanged(object sender, EventArgs e)
        {
            // Only enables or disables editing; FormClosing still saves the numeric value whether
            // or not the box is checked.
            nudWakeUpVoltageHigh.Enabled = cb_UseWakeUpVoltageHigh.Checked;
        }

        private void cb_UseWakeUpVoltageLow_CheckedChanged(object sender, EventArgs e)
        {
            nudWakeUpVoltageLow.Enabled = cb_UseWakeUpVoltageLow.Checked;
        }
    }
}
