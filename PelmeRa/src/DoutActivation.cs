/*
 * Edits the settings that switch output channels on under six kinds of condition: speed, an analog
 * input, a digital input, GSM jamming, rollover and a chosen I/O value. Each setting is a public
 * property that converts between the number a caller stores and the value a control shows, such as
 * tenths of a second against seconds, or a port number against a list index. Callers are expected
 * to fill the channel lists with SetOutputChannels, set the properties, show the form and read the
 * properties back. Checkbox and radio handlers enable or disable each condition's controls. Load
 * and the constructor hide controls and trim port lists according to HardwareVersion.Current,
 * which is why the port properties map values by item name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PelmeRa
{
    public partial class DoutActivation : Form
    {
        public DoutActivation()
        {
            InitializeComponent();

            // The constructor hides the GSM speed condition on the listed hardware. The checkbox
            // keeps its Checked state, so GSMjammingMode can still report bit 0 if a caller set
            // it.
            Icon = AppStyleS.AppIcon;

            bool visible = !HardwareVersion.Current.IsAnyOf(HW.Eco4, HW.Eco4S_T, HW.Eco4T_RS, HW.Trace5NA, HW.Trace5, HW.Eco5);
            cbxActSpeed.Visible = visible;
            nudGSMspeed.Visible = visible;

            // Raises the analog limit ceiling from the designer's 30 V to 97 V. AinLimit's setter
            // clamps against this maximum, so the ceiling must be in place before that setter
            // runs.
            if (HardwareVersion.Current.HasFeatureHighVoltage())
                nbAinLimit.Maximum = 97;
        }

        #region Propertires

        /// <summary>
        /// Encodes the speed condition as 0 for off, 1 for deactivation by speed and 2 for
        /// deactivation by timeout. Any other value leaves the controls unchanged.
        /// </summary>
        public int SpeedMode
        {
            get
            {
                if (!cbSpeed.Checked)
                    return 0;
                return rbDeactivationSpeed.Checked ? 1 : 2;
            }
            set
            {
                switch (value)
                {
                    case 0:
                        cbSpeed.Checked = false;
                        break;
                    case 1:
                        cbSpeed.Checked = true;
                        // NewActivationSpeed disables the speed radio and checks the timer radio
                        // when activation speed is 0. In that case mode 1 quietly becomes mode 2,
                        // so ActivationSpeed should be set before this property.
                        if (rbDeactivationSpeed.Enabled)
                            rbDeactivationSpeed.Checked = true;
                        break;
                    case 2:
                        cbSpeed.Checked = true;
                        // Both radios share the tSpeed panel, so checking one clears the other.
                        // Their CheckedChanged handlers then enable the matching number box.
                        rbDeactivationTimer.Checked = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Uses the same 0/1/2 encoding as SpeedMode, with 1 meaning deactivation by voltage.
        /// Values outside 0 to 2 are ignored.
        /// </summary>
        public int AinMode
        {
            get
            {
                if (!cbAin.Checked)
                    return 0;

                return rbAinDeactVoltage.Checked ? 1 : 2;
            }
            set
            {
                switch (value)
                {
                    case 0:
                        cbAin.Checked = false;
                        break;
                    case 1:
                        cbAin.Checked = true;
                        rbAinDeactVoltage.Checked = true;
                        break;
                    case 2:
                        cbAin.Checked = true;
                        rbAinDeactTimeout.Checked = true;
                        break;
                }
            }
        }
        /// <summary>
        /// Uses the same 0/1/2 encoding as SpeedMode, with 1 meaning deactivation by input level.
        /// </summary>
        public int DinMode
        {
            get
            {
                if (!cbDin.Checked)
                    return 0;

                return rbDinDeactLevel.Checked ? 1 : 2;
            }
            set
            {
                switch (value)
                {
                    case 0:
                        cbDin.Checked = false;
                        break;
                    case 1:
                        cbDin.Checked = true;
                        rbDinDeactLevel.Checked = true;
                        break;
                    case 2:
                        cbDin.Checked = true;
                        rbDinDeactTimeout.Checked = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Bit mask: 0x01 is activation by speed, 0x02 by ignition and 0x04 by timeout. The getter
        /// returns 0 while the group checkbox is off, even if sub-boxes stay checked. For example,
        /// with the group on and the speed and timeout boxes checked, it returns 0x05.
        /// </summary>
        public int GSMjammingMode
        {
            get
            {
                Byte mode = 0;
                if (cbGSM.Checked)
                {
                    if (cbxActSpeed.Checked) mode |= 0x01;
                    if (cbxActIgnition.Checked) mode |= 0x02;
                    if (cbxActTMO.Checked) mode |= 0x04;
                }
                return mode;
            }
            set
            {
                cbxActSpeed.Checked = (value & 0x01) != 0;
                cbxActIgnition.Checked = (value & 0x02) != 0;
                cbxActTMO.Checked = (value & 0x04) != 0;
                // The group is switched on only when at least one known bit is set. For example,
                // 0x08 clears all three boxes and turns the group off, so the getter then returns
                // 0.
                cbGSM.Checked = cbxActSpeed.Checked || cbxActIgnition.Checked || cbxActTMO.Checked;
            }
        }

        /// <summary>
        /// Uses the same 0/1/2 encoding as SpeedMode for the rollover condition, with 1 meaning
        /// deactivation by level.
        /// </summary>
        public int RolloverMode
        {
            get
            {
                if (!cbRollover.Checked)
                    return 0;

                return rbRolloverDeactLevel.Checked ? 1 : 2;
            }
            set
            {
                switch (value)
                {
                    case 0:
                        cbRollover.Checked = false;
                        break;
                    case 1:
                        cbRollover.Checked = true;
                        rbRolloverDeactLevel.Checked = true;
                        break;
                    case 2:
                        cbRollover.Checked = true;
                        rbRolloverDeactTimeout.Checked = true;
                        break;
                }
            }
        }

        /// <summary>
        /// The four write-only lists hold the I/O ids enabled in profiles 1 to 4.
        /// cbxIOinput_SelectedIndexChanged only reads them when the input selection changes, so set
        /// them before IOInput to get a correct warning.
        /// </summary>
        List<UInt16> enabledIOs1 = new List<UInt16>();
        public List<UInt16> EnabledIO1
        {
            set { enabledIOs1 = value; }
        }

        List<UInt16> enabledIOs2 = new List<UInt16>();
        public List<UInt16> EnabledIO2
        {
            set { enabledIOs2 = value; }
        }

        List<UInt16> enabledIOs3 = new List<UInt16>();
        public List<UInt16> EnabledIO3
        {
            set { enabledIOs3 = value; }
        }

        List<UInt16> enabledIOs4 = new List<UInt16>();
        public List<UInt16> EnabledIO4
        {
            set { enabledIOs4 = value; }
        }

        /// <summary>
        /// Maps I/O ids to the exact strings in cbxIOinput's item list. Lookups in both directions
        /// compare these strings, so a renamed item would no longer match.
        /// </summary>
        readonly Dictionary<UInt16, String> validIOs = new Dictionary<UInt16, String>
        {
            {0x0002, "DIN1" },
            {0x0003, "DIN2" },
            {0x0004, "DIN3" },
            {0x020C, "CAN Driver Seat belt state" }

        };

        /// <summary>
        /// Only the value 1 turns the I/O condition on; any other value turns it off.
        /// </summary>
        public int IOMode
        {
            get
            {
                return (cbIO.Checked) ? 1 : 0;
            }
            set
            {
                cbIO.Checked = (value == 1);
            }
        }

        /// <summary>
        /// The getter translates the selected item name back to its id and returns 0 when the name
        /// has no entry. It expects an item to be selected, since it reads SelectedItem.ToString().
        /// </summary>
        public int IOInput
        {
            get
            {
                int result = 0;
                foreach (KeyValuePair<UInt16, String> pair in validIOs)
                {
                    if (pair.Value == cbxIOinput.SelectedItem.ToString())
                    {
                        result = pair.Key;
                        break;
                    }
                }
                return result;
            }
            set
            {
                foreach (KeyValuePair<UInt16, String> pair in validIOs)
                {
                    if (pair.Key == value)
                    {
                        // Example: 0x0003 finds "DIN2", which is at index 1. Changing the
                        // selection fires cbxIOinput_SelectedIndexChanged, which refreshes the
                        // profile warning.
                        cbxIOinput.SelectedIndex = cbxIOinput.Items.IndexOf(pair.Value);
                        break;
                    }

                }
                // An unknown id leaves any earlier selection in place. The list falls back to the
                // first input only when nothing is selected yet.
                if (cbxIOinput.SelectedIndex == -1)
                    cbxIOinput.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The box spans the full Int32 range, so a value outside that range is rejected by
        /// NumericUpDown when it is assigned.
        /// </summary>
        public Int64 IOValue
        {
            get { return (Int64)nudIOValue.Value; }
            set { nudIOValue.Value = value; }
        }

        /// <summary>
        /// Condition codes: "=" is 0, "&gt;" is 1 and "&lt;" is 2. The speed condition below uses a
        /// different numbering.
        /// </summary>
        public int IOValueCondition
        {
            get
            {
                int result = 0;
                switch (cbxIOValueCondition.SelectedItem.ToString())
                {
                    case "=":
                        result = 0;
                        break;
                    case ">":
                        result = 1;
                        break;
                    case "<":
                        result = 2;
                        break;
                }
                return result;
            }
            set
            {
                switch (value)
                {
                    case 0:
                        cbxIOValueCondition.SelectedIndex = cbxIOValueCondition.Items.IndexOf("=");
                        break;
                    case 1:
                        cbxIOValueCondition.SelectedIndex = cbxIOValueCondition.Items.IndexOf(">");
                        break;
                    case 2:
                        cbxIOValueCondition.SelectedIndex = cbxIOValueCondition.Items.IndexOf("<");
                        break;
                }

            }
        }
        /// <summary>
        /// Only 1 enables the extra speed condition; any other value disables it.
        /// </summary>
        public int IOActivationSpeedEnabled
        {
            get
            {
                return (cbIOspeed.Checked) ? 1 : 0;
            }
            set
            {
                cbIOspeed.Checked = (value == 1);
            }
        }

        /// <summary>
        /// Out-of-range speeds are clamped to the box's 1–250 km/h range instead of letting
        /// NumericUpDown reject them. For example, 0 becomes 1 and 300 becomes 250.
        /// </summary>
        public int IOActivationSpeed
        {
            get { return (int)nudIOspeed.Value; }
            set
            {
                if ((decimal)value < nudIOspeed.Minimum)
                    value = (int)nudIOspeed.Minimum;
                else if ((decimal)value > nudIOspeed.Maximum)
                    value = (int)nudIOspeed.Maximum;
                nudIOspeed.Value = value;
            }
        }

        /// <summary>
        /// Here "&gt;" is 0 and "&lt;" is 1, unlike IOValueCondition, where "&gt;" is 1.
        /// </summary>
        public int IOActivationSpeedCondition
        {
            get
            {
                int result = 0;

                switch (cbxIOspeedConditions.SelectedItem.ToString())
                {
                    case ">":
                        result = 0;
                        break;
                    case "<":
                        result = 1;
                        break;
                }
                return result;
            }
            set
            {
                switch (value)
                {
                    case 0:
                        cbxIOspeedConditions.SelectedIndex = cbxIOspeedConditions.Items.IndexOf(">");
                        break;
                    case 1:
                        cbxIOspeedConditions.SelectedIndex = cbxIOspeedConditions.Items.IndexOf("<");
                        break;
                }

            }
        }
        /// <summary>
        /// Only 1 enables the activation debounce; any other value disables it.
        /// </summary>
        public int IODebounceTimeoutEnabled
        {
            get
            {
                return (cbIOactDebounce.Checked) ? 1 : 0;
            }
            set
            {
                cbIOactDebounce.Checked = (value == 1);
            }
        }

        /// <summary>
        /// The stored value is in tenths of a second and the box shows seconds. For example, 25
        /// shows as 2.5, and 2.5 reads back as 25. Stored values above 650000 are capped at the
        /// 65000 s maximum.
        /// </summary>
        public uint IODebounceTimeout
        {
            get { return (UInt32)(nudIOactDebounce.Value * 10); }
            set
            {
                decimal val = (decimal)0.1 * value;
                nudIOactDebounce.Value = (val <= nudIOactDebounce.Maximum) ? val : nudIOactDebounce.Maximum;
            }
        }

        /// <summary>
        /// The getter returns the raw index: 0 for "&gt;", 1 for "&lt;", or -1 if nothing is
        /// selected. The setter treats every value except 1 as 0.
        /// </summary>
        public int AinEdge
        {
            get { return cbxAinEdge.SelectedIndex; }
            set { cbxAinEdge.SelectedIndex = value == 1 ? 1 : 0; }
        }

        /// <summary>
        /// The getter returns the raw index: 0 for "High", 1 for "Low", or -1 if nothing is
        /// selected. The setter treats every value except 1 as 0.
        /// </summary>
        public int DinEdge
        {
            get { return cbxDinEdge.SelectedIndex; }
            set { cbxDinEdge.SelectedIndex = value == 1 ? 1 : 0; }
        }

        public UInt32 AinLimit
        {
            // The box holds volts with three decimals. They are multiplied by 1000 before
            // Utils.VoltageToParam, so 15.000 V is passed as 15000.
            get { return Utils.VoltageToParam((Int32)(nbAinLimit.Value * 1000)); }
            set
            {
                // The cast to ushort keeps only the low 16 bits of the stored value. The result of
                // Utils.ParamToVoltage is scaled by 0.001 back to volts and clamped into the box's
                // range.
                decimal val = (decimal)Utils.ParamToVoltage((ushort)value) * (decimal)0.001;
                nbAinLimit.Value = (val < nbAinLimit.Minimum) ? nbAinLimit.Minimum : (val <= nbAinLimit.Maximum) ? val : nbAinLimit.Maximum;
            }
        }

        public int AinPort
        {
            // The getter returns the list index as it is, with no name lookup, so it reflects
            // whatever entries Load left in the list.
            get { return cbxAinPort.SelectedIndex; }
            set
            {
                // On these boards, except Trace5 ESP units, Load removes AIN2, so any port above 0
                // is forced to the first entry.
                if (HardwareVersion.Current.IsAnyOf(HW.Trace5NA, HW.Trace5, HW.Smart5, HW.Eco4T_RS) && !HardwareVersion.Current.IsTrace5ESP())
                    if (value > 0)
                        value = 0;
                cbxAinPort.SelectedIndex = value == 1 ? 1 : 0;
            }
        }

        public int DinPort
        {
            get
            {
                // Load removes DIN2 on this board, leaving DIN1, DIN3, DIN4 and so on. Index 0
                // maps to port 0, and any higher index skips the missing slot: index 1 (DIN3)
                // returns 2.
                if (HardwareVersion.Current.DeviceType == HW.Eco4T_RS)
                {
                    if (cbxDinPort.SelectedIndex == 0)
                    {
                        return cbxDinPort.SelectedIndex;
                    }
                    return (cbxDinPort.SelectedIndex + 1);
                }

                else if(HardwareVersion.Current.IsAnyOf(HW.Eco5, HW.Smart5))
                {
                    // On these boards Load can drop any entry, so the port is read from the item's
                    // name. It stays 0 when nothing is selected.
                    int portIndex = 0;
                    if (this.cbxDinPort.SelectedIndex > -1)
                    {
                        switch ((string)this.cbxDinPort.Items[this.cbxDinPort.SelectedIndex])
                        {
                            case "DIN1":
                                portIndex = 0;
                                break;
                            case "DIN2":
                                portIndex = 1;
                                break;
                            case "DIN3":
                                portIndex = 2;
                                break;
                            case "DIN4":
                                portIndex = 3;
                                break;
                            case "DIN5":
                                portIndex = 4;
                                break;
                            case "DIN6":
                                portIndex = 5;
                                break;
                        }
                    }
                    return portIndex;
                }

                return cbxDinPort.SelectedIndex;
            }
            set
            {
                try
                {
                    // Trace5 units other than ESP keep only DIN1 after Load, so any higher port
                    // falls back to index 0.
                    if (HardwareVersion.Current.IsAnyOf(HW.Trace5NA, HW.Trace5) && !HardwareVersion.Current.IsTrace5ESP())
                        if (value > 0)
                            value = 0;

                    // A port number is mapped back to its list index by the item name, so it holds before
                    // and after Load removes entries.
                    if (HardwareVersion.Current.IsAnyOf(HW.Eco4T_RS, HW.Eco5, HW.Smart5))
                    {
                        int index = cbxDinPort.Items.IndexOf("DIN" + (value + 1));
                        // A port whose name is not in the list leaves the selection unchanged.
                        if (index < 0)
                            return;
                        value = index;
                    }

                    // An index past the end of the list throws, and the empty catch below swallows
                    // that exception, so the earlier selection stays.
                    cbxDinPort.SelectedIndex = value;
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Whole seconds, capped at the box's 80000 maximum; the minimum is 0, so no lower check is
        /// needed for an unsigned value.
        /// </summary>
        public UInt32 AinTimeout
        {
            get { return (UInt32)nbAinDeactTimeout.Value; }
            set
            {
                decimal val = value;
                nbAinDeactTimeout.Value = (val > nbAinDeactTimeout.Maximum) ? nbAinDeactTimeout.Maximum : val;
            }
        }

        /// <summary>
        /// Whole seconds, capped at 80000, the same as AinTimeout.
        /// </summary>
        public UInt32 DinTimeout
        {
            get { return (UInt32)nbDinDeactTimeout.Value; }
            set
            {
                decimal val = value;
                nbDinDeactTimeout.Value = (val > nbDinDeactTimeout.Maximum) ? nbDinDeactTimeout.Maximum : val;
            }
        }

        /// <summary>
        /// Clamped into the box's 1–65535 s range. For example, a stored 0 becomes 1.
        /// </summary>
        public UInt32 GsmActivationTimeout
        {
            get { return (UInt32)nudGSMactTMO.Value; }
            set
            {
                decimal val = (decimal)value;
                if (val >= nudGSMactTMO.Minimum && val <= nudGSMactTMO.Maximum)
                    nudGSMactTMO.Value = val;
                else if (val < nudGSMactTMO.Minimum)
                    nudGSMactTMO.Value = nudGSMactTMO.Minimum;
                else if (val > nudGSMactTMO.Maximum)
                    nudGSMactTMO.Value = nudGSMactTMO.Maximum;
            }
        }

        /// <summary>
        /// The box's 65535 maximum equals UInt16.MaxValue, so every value of this type fits.
        /// </summary>
        public UInt16 RolloverTimeout
        {
            get { return (UInt16)nbRolloverDeactTimeout.Value; }
            set
            {
                decimal val = value;
                nbRolloverDeactTimeout.Value = (val > nbRolloverDeactTimeout.Maximum) ? nbRolloverDeactTimeout.Maximum : val;
            }
        }

        /// <summary>
        /// Clamped into 1–250 km/h, the same range as the speed limit.
        /// </summary>
        public UInt32 GsmActivationSpeed
        {
            get { return (UInt32)nudGSMspeed.Value; }
            set
            {
                decimal val = (decimal)value;
                if (val >= nudGSMspeed.Minimum && val <= nudGSMspeed.Maximum)
                    nudGSMspeed.Value = val;
                else if (val < nudGSMspeed.Minimum)
                    nudGSMspeed.Value = nudGSMspeed.Minimum;
                else if (val > nudGSMspeed.Maximum)
                    nudGSMspeed.Value = nudGSMspeed.Maximum;
            }
        }
        /// <summary>
        /// Clamped into 0–65535 s. Because the value is unsigned, only the upper bound can take
        /// effect.
        /// </summary>
        public UInt32 GsmDeactivationTimeout
        {
            get { return (UInt32)nudGSMtimeout.Value; }
            set
            {
                decimal val = (decimal)value;
                if (val >= nudGSMtimeout.Minimum && val <= nudGSMtimeout.Maximum)
                    nudGSMtimeout.Value = val;
                else if (val < nudGSMtimeout.Minimum)
                    nudGSMtimeout.Value = nudGSMtimeout.Minimum;
                else if (val > nudGSMtimeout.Maximum)
                    nudGSMtimeout.Value = nudGSMtimeout.Maximum;
            }
        }

        /// <summary>
        /// Besides setting the limit, this caps the activation speed box so activation can never
        /// exceed it.
        /// </summary>
        public UInt32 SpeedLimit
        {
            get { return (UInt32)nbSpeedLimit.Value; }
            set
            {
                decimal val = (decimal)value;
                nbSpeedLimit.Value = (val < nbSpeedLimit.Minimum) ? nbSpeedLimit.Minimum : (val <= nbSpeedLimit.Maximum) ? val : nbSpeedLimit.Maximum;
                // The comparison and the new maximum use the requested value, not the clamped
                // limit. Lowering the activation speed first fires its ValueChanged, which re-caps
                // the deactivation speed. Example: with activation at 120, a limit of 100 sets
                // activation to 100 and caps deactivation at 99.
                if (nbActivationSpeed.Value > val)
                    nbActivationSpeed.Value = val;
                nbActivationSpeed.Maximum = val;
            }
        }

        /// <summary>
        /// This is capped by the maximum that SpeedLimit sets, so set SpeedLimit first.
        /// </summary>
        public UInt32 ActivationSpeed
        {
            get { return (UInt32)nbActivationSpeed.Value; }
            set
            {
                decimal val = (decimal)value;
                nbActivationSpeed.Value = (val <= nbActivationSpeed.Maximum) ? val : nbActivationSpeed.Maximum;
                // Called directly because ValueChanged does not fire when the value is unchanged,
                // and the deactivation limits must be rebuilt either way.
                NewActivationSpeed();
            }
        }

        /// <summary>
        /// Keeps deactivation speed strictly below activation speed. Both
        /// nbActivationSpeed_ValueChanged and the ActivationSpeed setter run this method.
        /// </summary>
        private void NewActivationSpeed()
        {
            decimal value = nbActivationSpeed.Value;

            // An activation speed of 0 leaves no room below it, so only deactivation by timeout
            // can be chosen.
            if (value < 1)
            {
                rbDeactivationTimer.Checked = true;
                rbDeactivationSpeed.Enabled = false;
            }
            else
            {
                rbDeactivationSpeed.Enabled = true;

                // Example: activation 60 gives deactivation at most 59. If the box held 70, it
                // drops to 59 before its maximum shrinks.
                if (nbDeactivationSpeed.Value + decimal.One > value)
                    nbDeactivationSpeed.Value = value - decimal.One;
                nbDeactivationSpeed.Maximum = value - decimal.One;
            }
        }

        /// <summary>
        /// Capped by the maximum NewActivationSpeed set, so ActivationSpeed must be assigned before
        /// this.
        /// </summary>
        public UInt32 DeactivationSpeed
        {
            get { return (UInt32)nbDeactivationSpeed.Value; }
            set
            {
                decimal val = (decimal)value;
                nbDeactivationSpeed.Value = (val <= nbDeactivationSpeed.Maximum) ? val : nbDeactivationSpeed.Maximum;
            }
        }

        /// <summary>
        /// Whole seconds, capped at 80000.
        /// </summary>
        public UInt32 SpeedDeactivationTimeout
        {
            get { return (UInt32)nbDeactivationTimeout.Value; }
            set
            {
                decimal val = (decimal)value;
                nbDeactivationTimeout.Value = (val <= nbDeactivationTimeout.Maximum) ? val : nbDeactivationTimeout.Maximum;
            }
        }

        /// <summary>
        /// Tenths of a second against a box that shows seconds with one decimal, capped at 60 s.
        /// For example, 35 shows as 3.5, and anything above 600 becomes 60.0.
        /// </summary>
        public UInt32 SpeedDebounceTimeout
        {
            get { return (UInt32)(nbDebounceTimer.Value * 10); }
            set
            {
                decimal val = (decimal)0.1 * value;
                nbDebounceTimer.Value = (val <= nbDebounceTimer.Maximum) ? val : nbDebounceTimer.Maximum;
            }
        }

        /// <summary>
        /// Same tenths-of-a-second scaling and 60 s cap as SpeedDebounceTimeout.
        /// </summary>
        public UInt32 AinDebounceTimeout
        {
            get { return (UInt32)(nbAinDebounce.Value * 10); }
            set
            {
                decimal val = (decimal)0.1 * value;
                nbAinDebounce.Value = (val <= nbAinDebounce.Maximum) ? val : nbAinDebounce.Maximum;
            }
        }

        /// <summary>
        /// Same tenths-of-a-second scaling and 60 s cap as SpeedDebounceTimeout.
        /// </summary>
        public UInt32 DinDebounceTimeout
        {
            get { return (UInt32)(nbDinDebounce.Value * 10); }
            set
            {
                decimal val = (decimal)0.1 * value;
                nbDinDebounce.Value = (val <= nbDinDebounce.Maximum) ? val : nbDinDebounce.Maximum;
            }
        }

        /// <summary>
        /// Tenths of a second, clamped to the box's 1–3600 s range, so stored values below 10
        /// become 1 s and values above 36000 become 3600 s.
        /// </summary>
        public UInt32 GsmDebounceTimeout
        {
            get { return (UInt32)(nudGSMminDuration.Value * 10); }
            set
            {
                decimal val = (decimal)0.1 * value;
                if (val >= nudGSMminDuration.Minimum && val <= nudGSMminDuration.Maximum)
                    nudGSMminDuration.Value = val;
                else if (val < nudGSMminDuration.Minimum)
                    nudGSMminDuration.Value = nudGSMminDuration.Minimum;
                else if (val > nudGSMminDuration.Maximum)
                    nudGSMminDuration.Value = nudGSMminDuration.Maximum;
            }
        }

        /// <summary>
        /// Same tenths-of-a-second scaling and 60 s cap as SpeedDebounceTimeout.
        /// </summary>
        public UInt32 RolloverDebounceTimeout
        {
            get { return (UInt32)(nbRolloverDebounce.Value * 10); }
            set
            {
                decimal val = (decimal)0.1 * value;
                nbRolloverDebounce.Value = (val <= nbRolloverDebounce.Maximum) ? val : nbRolloverDebounce.Maximum;
            }
        }

        /// <summary>
        /// Replaces the items of all six output lists with the same channel names. This must run
        /// before the channel setters, which can only select an item that already exists.
        /// </summary>
        public void SetOutputChannels(string[] channels)
        {
            foreach (ComboBox box in new ComboBox[] { cbxOutputChannel, cbxAinOutput, cbxDinOutput, cbxGSMoutput, cbxRolloverOutput, cbxIOoutput })
            {
                box.Items.Clear();
                box.Items.AddRange(channels);
            }
        }

        /// <summary>
        /// Selects the exact channel name. An unknown name falls back to the first channel, and an
        /// empty list is left with no selection.
        /// </summary>
        private void setOutputChannel(ComboBox box, string channel)
        {
            if (box.Items.Contains(channel))
                box.SelectedItem = channel;
            else
            {
                if (box.Items.Count > 0)
                    box.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The lists use DropDownList style, so Text is the selected channel's name, or empty when
        /// nothing is selected.
        /// </summary>
        public string SpeedChannel
        {
            get { return cbxOutputChannel.Text; }
            set { setOutputChannel(cbxOutputChannel, value); }
        }

        public string AinChannel
        {
            get { return cbxAinOutput.Text; }
            set { setOutputChannel(cbxAinOutput, value); }
        }
        public string DinChannel
        {
            get { return cbxDinOutput.Text; }
            set { setOutputChannel(cbxDinOutput, value); }
        }

        public string GSMChannel
        {
            get { return cbxGSMoutput.Text; }
            set { setOutputChannel(cbxGSMoutput, value); }
        }

        public string RolloverChannel
        {
            get { return cbxRolloverOutput.Text; }
            set { setOutputChannel(cbxRolloverOutput, value); }
        }

        public string IOChannel
        {
            get { return cbxIOoutput.Text; }
            set { setOutputChannel(cbxIOoutput, value); }
        }

        #endregion

        #region Handlers

        private void nbSpeedLimit_ValueChanged(object sender, EventArgs e)
        {
            // Keeps activation speed within the speed limit. If lowering the maximum pulls the
            // activation value down, its own handler re-caps deactivation speed.
            nbActivationSpeed.Maximum = nbSpeedLimit.Value;
        }

        private void nbActivationSpeed_ValueChanged(object sender, EventArgs e)
        {
            NewActivationSpeed();
        }

        private void rbDeactivationSpeed_CheckedChanged(object sender, EventArgs e)
        {
            nbDeactivationSpeed.Enabled = rbDeactivationSpeed.Checked;
        }

        private void rbDeactivationTimer_CheckedChanged(object sender, EventArgs e)
        {
            nbDeactivationTimeout.Enabled = rbDeactivationTimer.Checked;
        }

        /// <summary>
        /// Checking or clearing the condition enables or disables its whole table, including the
        /// radios and boxes inside.
        /// </summary>
        private void cbSpeed_CheckedChanged(object sender, EventArgs e)
        {
            tSpeed.Enabled = cbSpeed.Checked;
        }

        private void cbAin_CheckedChanged(object sender, EventArgs e)
        {
            tAIN.Enabled = cbAin.Checked;
        }

        private void cbDin_CheckedChanged(object sender, EventArgs e)
        {
            tDIN.Enabled = cbDin.Checked;
        }

        private void rbAinDeactTimeout_CheckedChanged(object sender, EventArgs e)
        {
            nbAinDeactTimeout.Enabled = rbAinDeactTimeout.Checked;
        }

        private void rbDinDeactTimeout_CheckedChanged(object sender, EventArgs e)
        {
            nbDinDeactTimeout.Enabled = rbDinDeactTimeout.Checked;
        }

        private void cbGSM_CheckedChanged(object sender, EventArgs e)
        {
            tGSM.Enabled = cbGSM.Checked;
        }

        /// <summary>
        /// The timeout box is only editable while its activation option is checked.
        /// </summary>
        private void cbxActTMO_CheckedChanged(object sender, EventArgs e)
        {
            nudGSMactTMO.Enabled = cbxActTMO.Checked;
        }

        private void cbxActSpeed_CheckedChanged(object sender, EventArgs e)
        {
            nudGSMspeed.Enabled = cbxActSpeed.Checked;
        }

        private void cbRollover_CheckedChanged(object sender, EventArgs e)
        {
            tRollover.Enabled = cbRollover.Checked;
        }

        private void rbRolloverDeactTimeout_CheckedChanged(object sender, EventArgs e)
        {
            nbRolloverDeactTimeout.Enabled = rbRolloverDeactTimeout.Checked;
        }

        private void label16_Click(object sender, EventArgs e)
        {

        }

        #endregion


        /// <summary>
        /// Load runs when the form is first shown, usually after callers have set the properties.
        /// Removing entries can therefore shift or clear a selection that was already made.
        /// </summary>
        private void DoutActivation_Load(object sender, EventArgs e)
        {
            // The rollover group exists in the designer but starts hidden; it is shown on every
            // board except Eco4.
            groupBox5.Visible = !(HardwareVersion.Current.DeviceType == HW.Eco4);

            if (HardwareVersion.Current.IsAnyOf(HW.Trace5NA, HW.Trace5) && !HardwareVersion.Current.IsTrace5ESP())
            {
                // Removing an item that is not in the list has no effect, so the overlapping
                // removals across the board checks below are harmless.
                cbxAinPort.Items.Remove("AIN2");
                cbxDinPort.Items.Remove("DIN2");
                cbxDinPort.Items.Remove("DIN3");
                cbxDinPort.Items.Remove("DIN4");
            }

            if (HardwareVersion.Current.DeviceType == HW.Eco4T_RS)
            {
                cbxAinPort.Items.Remove("AIN2");
                cbxDinPort.Items.Remove("DIN2");
            }

            if (HardwareVersion.Current.DeviceType == HW.HCV5Lite)
            {
                cbxDinPort.Items.Remove("DIN4");
            }

            if (!(HardwareVersion.Current.IsEco5wDIN(5) || HardwareVersion.Current.IsAnyOf(HW.Smart5)))
            {
                cbxDinPort.Items.Remove("DIN5");
            }

            if (!HardwareVersion.Current.IsEco5wDIN(6))
            {
                cbxDinPort.Items.Remove("DIN6");
            }

            if (HardwareVersion.Current.DeviceType == HW.Eco5)
            {
                if (!HardwareVersion.Current.IsEco5wDIN(1))
                {
                    cbxDinPort.Items.Remove("DIN1");
                }

                if (!HardwareVersion.Current.IsEco5wDIN(2))
                {
                    cbxDinPort.Items.Remove("DIN2");
                }
                if (!HardwareVersion.Current.IsEco5wDIN(3))
                {
                    cbxDinPort.Items.Remove("DIN3");
                }
                if (!HardwareVersion.Current.IsEco5wDIN(4))
                {
                    cbxDinPort.Items.Remove("DIN4");
                }
                if (!HardwareVersion.Current.IsEco5wAIN(1))
                {
                    cbxAinPort.Items.Remove("AIN1");
                }
                if (!HardwareVersion.Current.IsEco5wAIN(2))
                {
                    cbxAinPort.Items.Remove("AIN2");
                }

                // Removing the selected entry can leave nothing selected, and this falls back to
                // the first remaining input. The other boards are not reselected here.
                if (this.cbxDinPort.SelectedIndex < 0)
                {
                    this.cbxDinPort.SelectedIndex = 0;
                }
            }

            if(HardwareVersion.Current.IsAnyOf(HW.Smart5))
            {
                cbxAinPort.Items.Remove("AIN2");
                cbxDinPort.Items.Remove("DIN3");
                cbxDinPort.Items.Remove("DIN6");
            }


            // The I/O condition group is only shown on HCV5Lite.
            groupBox6.Visible = HardwareVersion.Current.IsAnyOf(HW.HCV5Lite);
            cbIO.Visible = groupBox6.Visible;

            // The designer leaves these boxes enabled, so they are matched to their checkboxes
            // here; afterwards the CheckedChanged handlers keep them in step.
            cbxIOspeedConditions.Enabled = cbIOspeed.Checked;
            nudIOspeed.Enabled = cbIOspeed.Checked;
            nudIOactDebounce.Enabled = cbIOactDebounce.Checked;
        }

        private void cbIO_CheckedChanged(object sender, EventArgs e)
        {
            tIO.Enabled = cbIO.Checked;
        }

        private void cbIOspeed_CheckedChanged(object sender, EventArgs e)
        {
            cbxIOspeedConditions.Enabled = cbIOspeed.Checked;
            nudIOspeed.Enabled = cbIOspeed.Checked;
        }

        private void cbIOactDebounce_CheckedChanged(object sender, EventArgs e)
        {
            nudIOactDebounce.Enabled = cbIOactDebounce.Checked;
        }

        private void cbxIOinput_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A name missing from validIOs yields the default pair, whose key is 0. Id 0 is then
            // reported as not enabled in every profile that lacks it.
            UInt16 selectedIo = validIOs.FirstOrDefault(x => x.Value == cbxIOinput.SelectedItem.ToString()).Key;
            bool showWarning;

            // The warning shows when the input is missing from any of the four profiles. With the
            // default empty lists, every selection warns.
            showWarning = !enabledIOs1.Contains(selectedIo);
            showWarning |= !enabledIOs2.Contains(selectedIo);
            showWarning |= !enabledIOs3.Contains(selectedIo);
            showWarning |= !enabledIOs4.Contains(selectedIo);

            String textToShow = "";


            if (true == showWarning)
            {
                // Example: id 0x0003 enabled only in profiles 1 and 3 gives "Input not enabled in
                // profile(s): 2 4". TrimEnd drops the trailing space.
                textToShow = "Input not enabled in profile(s): ";
                if (false == enabledIOs1.Contains(selectedIo))
                {
                    textToShow += "1 ";
                }
                if (false == enabledIOs2.Contains(selectedIo))
                {
                    textToShow += "2 ";
                }
                if (false == enabledIOs3.Contains(selectedIo))
                {
                    textToShow += "3 ";
                }
                if (false == enabledIOs4.Contains(selectedIo))
                {
                    textToShow += "4 ";
                }
                textToShow = textToShow.TrimEnd();

                lWarningIOinput.Text = textToShow;
                lWarningIOinput.Visible = true;
            }
            else
            {
                lWarningIOinput.Visible = false;
            }



        }
    }
}
