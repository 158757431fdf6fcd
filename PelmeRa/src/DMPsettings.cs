/*
 * Dialog for DMP and IoT/MQTT connection settings. The caller fills the properties and byte
 * buffers before showing it. DMPsettings_Load copies them into the controls.
 * DMPsettings_FormClosing writes the controls back so the caller can read them after the dialog
 * closes. The DMP and MQTT check boxes exclude each other, and each text box rejects disallowed
 * characters as they are typed.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Communication;
using FMConfiguration;

namespace PelmeRa
{
    public partial class DMPsettings : Form
    {
        // Preset2
        private const UInt32 Preset2_Freq = 12 * 60 * 60, Preset2_Tmo = 5 * 60;

        // IoT CTRL Field
        private byte enable;
        /// <summary>
        /// Buffered values, touched by the controls only in Load and FormClosing, so reading
        /// PeriodicConnect while the dialog is open returns the buffered value, not the spinner's.
        /// </summary>
        private UInt32 periodicConnect, inactivityTMO;
        /// <summary>
        /// Last accepted text of each box; the TextChanged handlers restore it when a disallowed
        /// character appears.
        /// </summary>
        private String sIoTEndpointPrev, sClientIdPrev, sUserNamePrev, sPasswordPrev;

        /// <summary>
        /// Zero-padded buffers whose lengths equal the MaxLength of the matching text box (100 and
        /// 23). Each accepted character is one ASCII byte, so the text fits and the remaining bytes
        /// stay zero.
        /// </summary>
        public byte[] sIoTEndpoint { get; set; } = new byte[100];
        public byte[] sClientId { get; set; } = new byte[23];
        public byte[] sMqttUsername { get; set; } = new byte[23];
        public byte[] sMqttPassword { get; set; } = new byte[23];

        public DMPsettings()
        {
            InitializeComponent();

            this.Icon = AppStyleS.AppIcon;
        }

        /// <summary>
        /// Stored as 0 or 1; Load checks cbEnable only for 1.
        /// </summary>
        public Byte Enable
        {
            get { return this.enable; }
            set
            {
                // Any other nonzero value counts as enabled, e.g. 5 is stored as 1.
                if ((value != 0) && (value != 1))
                    this.enable = 1;
                else
                    this.enable = value;
            }
        }

        public UInt32 PeriodicConnect
        {
            get { return this.periodicConnect; }
            set
            {
                // Out-of-range input falls back to the minimum rather than being clamped, e.g.
                // 3,000,000 exceeds 2,419,200 and becomes 60.
                if ((value < nudConnectionFrequency.Minimum) || (value > nudConnectionFrequency.Maximum))
                    this.periodicConnect = (UInt32)nudConnectionFrequency.Minimum;
                else
                    this.periodicConnect = value;
            }
        }

        public UInt32 InactivityTMO
        {
            get { return this.inactivityTMO; }
            set
            {
                // Same fallback against 60..3600, e.g. 4000 becomes 60.
                if ((value < nudInactivityTMO.Minimum) || (value > nudInactivityTMO.Maximum))
                    this.inactivityTMO = (UInt32)nudInactivityTMO.Minimum;
                else
                    this.inactivityTMO = value;
            }
        }

        /// <summary>
        /// Bound directly to the check box, not buffered. Setting it true before showing can still
        /// be undone in Load: if Enable is 1, checking cbEnable there clears this box.
        /// </summary>
        public bool ucIoTMode
        {
            get { return cbEnableMQTTIoT.Checked; }
            set { cbEnableMQTTIoT.Checked = value; }
        }

        public bool ucIoTSSL
        {
            get { return cbEnableSSL.Checked; }
            set { cbEnableSSL.Checked = value; }
        }

        /// <summary>
        /// Written straight to the spinner (designer default 8883), so the value is live rather
        /// than committed on close.
        /// </summary>
        public UInt16 usIoTPort
        {
            get { return (UInt16)nudIoTPort.Value; }
            set
            {
                if ((value < nudIoTPort.Minimum) || (value > nudIoTPort.Maximum))
                    this.nudIoTPort.Value = this.nudIoTPort.Minimum;
                else
                    this.nudIoTPort.Value = value;

            }
        }

        /// <summary>
        /// Checking DMP clears MQTT; unchecking it only disables the DMP group and leaves MQTT as
        /// it was.
        /// </summary>
        private void cbEnable_CheckedChanged(object sender, EventArgs e)
        {
            if (cbEnable.Checked == true)  // If Enable then disable the IoT
            {
                this.gbIoTMqtt.Enabled = false;
                this.cbEnableMQTTIoT.Checked = false;
            }
            this.groupBox1.Enabled = this.cbEnable.Checked;
        }

        /// <summary>
        /// The frequency and timeout inputs are editable only while Custom is selected.
        /// </summary>
        private void customEnabled()
        {
            lConnectionFrequency.Enabled = rbCustom.Checked;
            nudConnectionFrequency.Enabled = rbCustom.Checked;
            lConnectionFrequncyS.Enabled = rbCustom.Checked;
            lInactivityTMO.Enabled = rbCustom.Checked;
            nudInactivityTMO.Enabled = rbCustom.Checked;
            lInactivityTMOS.Enabled = rbCustom.Checked;
        }

        /// <summary>
        /// cbEnable is set first, so its handler can clear MQTT before the group states are synced
        /// below.
        /// </summary>
        private void DMPsettings_Load(object sender, EventArgs e)
        {
            cbEnable.Checked = (this.enable == 1);
            nudConnectionFrequency.Value = this.periodicConnect;
            nudInactivityTMO.Value = this.inactivityTMO;

            // Without IoT support the MQTT section is hidden, and cbEnable keeps its designer
            // state of disabled.
            if (HardwareVersion.Current.HasIoTSuppot())
            {
                cbEnable.Enabled = true;
                this.Text = "IoT Settings";
                // Trailing zero padding is trimmed so the boxes show only the stored text.
                tbIoTEndpoint.Text = Encoding.Default.GetString(this.sIoTEndpoint).TrimEnd('\0');
                tbMQTTClientId.Text = Encoding.Default.GetString(this.sClientId).TrimEnd('\0');
                tbMQTTUseName.Text = Encoding.Default.GetString(this.sMqttUsername).TrimEnd('\0');
                tbMqttPassword.Text = Encoding.Default.GetString(this.sMqttPassword).TrimEnd('\0');
            }
            else
            {
                this.gbIoTMqtt.Visible = false;
                this.cbEnableMQTTIoT.Visible = false;
            }

            // Re-synced explicitly, because the CheckedChanged handlers run only when a value
            // actually changes.
            groupBox1.Enabled = cbEnable.Checked;
            gbIoTMqtt.Enabled = cbEnableMQTTIoT.Checked;

            // Preset 2 is 12 × 60 × 60 = 43200 s between connections and 5 × 60 = 300 s timeout;
            // any other pair shows as Custom.
            if ((periodicConnect == Preset2_Freq) && (inactivityTMO == Preset2_Tmo))
            {
                rbTwiceADay.Checked = true;
                // Preset 2                
            }
            else
            {
                rbCustom.Checked = true;
                // Custom
            }
            // Needed when Twice a day is chosen, since rbCustom then stays unchecked and its
            // handler does not fire.
            customEnabled();
        }

        /// <summary>
        /// Runs on every close, whatever the DialogResult, so the properties always reflect the
        /// controls afterwards.
        /// </summary>
        private void DMPsettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            enable = (cbEnable.Checked) ? (byte)1 : (byte)0;
            periodicConnect = (UInt32)nudConnectionFrequency.Value;
            inactivityTMO = (UInt32)nudInactivityTMO.Value;

            // Each buffer is freshly zero-filled before copying, so a shorter new value leaves no
            // bytes from the old one.
            byte[] endpointBytes = Encoding.ASCII.GetBytes(this.tbIoTEndpoint.Text);
            this.sIoTEndpoint = new byte[100];
            Array.Copy(endpointBytes, this.sIoTEndpoint, endpointBytes.Length);

            byte[] clientIdBytes = Encoding.ASCII.GetBytes(this.tbMQTTClientId.Text);
            this.sClientId = new byte[23];
            Array.Copy(clientIdBytes, this.sClientId, clientIdBytes.Length);

            byte[] userNameBytes = Encoding.ASCII.GetBytes(this.tbMQTTUseName.Text);
            this.sMqttUsername = new byte[23];
            Array.Copy(userNameBytes, this.sMqttUsername, userNameBytes.Length);

            byte[] passwordBytes = Encoding.ASCII.GetBytes(this.tbMqttPassword.Text);
            this.sMqttPassword = new byte[23];
            Array.Copy(passwordBytes, this.sMqttPassword, passwordBytes.Length);
        }

        private void rbCustom_CheckedChanged(object sender, EventArgs e)
        {
            customEnabled();
        }

        /// <summary>
        /// Fires on both check and uncheck, so on switching to Custom the spinners start at 43200
        /// and 300.
        /// </summary>
        private void rbTwiceADay_CheckedChanged(object sender, EventArgs e)
        {
            nudConnectionFrequency.Value = Preset2_Freq;
            nudInactivityTMO.Value = Preset2_Tmo;
        }

        private void cbEnableMQTTIoT_CheckedChanged(object sender, EventArgs e)
        {
            if (cbEnableMQTTIoT.Checked == true) // If Enable then disable the DMP
            {
                this.groupBox1.Enabled = false;
                this.cbEnable.Checked = false;
            }
            this.gbIoTMqtt.Enabled = this.cbEnableMQTTIoT.Checked;
        }

        /// <summary>
        /// The pattern matches any character outside letters, digits, '_', ':' and '-'. For
        /// example, "ab c" matches on the space and reverts to "ab". Restoring the text raises
        /// TextChanged again, that text passes and is stored again, and the caret moves to the end.
        /// </summary>
        private void tbMQTTClientId_TextChanged(object sender, EventArgs e)
        {
            const string MatchTextPattern = @"[^a-zA-Z0-9_:-]";
            if ((Regex.IsMatch(tbMQTTClientId.Text, MatchTextPattern) == true) && (tbMQTTClientId.Text.Length > 0))
            {
                MessageBox.Show("Only alphanumeric characters, hyphens, colons and underscores are allowed");
                tbMQTTClientId.Text = sClientIdPrev;
                tbMQTTClientId.SelectionStart = tbMQTTClientId.Text.Length;

            }
            else
                sClientIdPrev = tbMQTTClientId.Text;
        }

        /// <summary>
        /// Endpoints may hold only letters, digits, '.' and '-'.
        /// </summary>
        private void tbIoTEndpoint_TextChanged(object sender, EventArgs e)
        {
            const string MatchTextPattern = @"[^0-9a-zA-Z.-]";
            if ((Regex.IsMatch(tbIoTEndpoint.Text, MatchTextPattern) == true) && (tbIoTEndpoint.Text.Length > 0))
            {
                MessageBox.Show("Only alphanumeric characters, hyphens and dots are allowed");
                tbIoTEndpoint.Text = sIoTEndpointPrev;
                tbIoTEndpoint.SelectionStart = tbIoTEndpoint.Text.Length;
            }
            else
                sIoTEndpointPrev = tbIoTEndpoint.Text;
        }

        /// <summary>
        /// Same rule and revert behaviour as the client ID box.
        /// </summary>
        private void tbMQTTUseName_TextChanged(object sender, EventArgs e)
        {
            const string MatchTextPattern = @"[^a-zA-Z0-9_:-]";
            if ((Regex.IsMatch(tbMQTTUseName.Text, MatchTextPattern) == true) && (tbMQTTUseName.Text.Length > 0))
            {
                MessageBox.Show("Only alphanumeric characters, hyphens, colons and underscores are allowed");
                tbMQTTUseName.Text = sUserNamePrev;
                tbMQTTUseName.SelectionStart = tbMQTTUseName.Text.Length;
            }
            else
                sUserNamePrev = tbMQTTUseName.Text;
        }

        /// <summary>
        /// Same rule and revert behaviour as the client ID box.
        /// </summary>
        private void tbMqttPassword_TextChanged(object sender, EventArgs e)
        {
            const string MatchTextPattern = @"[^a-zA-Z0-9_:-]";
            if ((Regex.IsMatch(tbMqttPassword.Text, MatchTextPattern) == true) && (tbMqttPassword.Text.Length > 0))
            {
                MessageBox.Show("Only alphanumeric characters, hyphens, colons and underscores are allowed");
                tbMqttPassword.Text = sPasswordPrev;
                tbMqttPassword.SelectionStart = tbMqttPassword.Text.Length;
            }
            else
                sPasswordPrev = tbMqttPassword.Text;
        }
    }
}
