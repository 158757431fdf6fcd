/*
 * Edits CAN line terminations and J1939 PGN request settings held in public properties, which the
 * caller sets before showing the form and reads after it closes. On Load the properties fill the
 * controls, and the nibbles of CAN_Selection, the bits of OBD_Vendor and the EasyCAN/Harness flags
 * decide which termination checkboxes stay editable. Terminations and CAN2 mode are written back
 * only in FormClosing. J1939 values are written back at once by the change handlers, which detach
 * themselves while they rewrite their own control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Media;
using System.Text.RegularExpressions;

namespace PelmeRa
{
    public partial class advancedCAN : Form
    {
        /// <summary>
        /// These strings are both the combo box items and the values compared when closing: "High
        /// Speed" maps to Can2_Mode 0 and the other item to 1.
        /// </summary>
        private const string singleWire = "Single Wire";
        private const string highSpeed = "High Speed";

        /// <summary>
        /// Terminación de linea CAN1 (Si / No)
        /// </summary>
        public byte Can1_R120
        {
            // Only the value 1 shows as checked on Load; closing writes back 1 or 0, so any other
            // input value comes back as 0.
            get;
            set;
        }
        /// <summary>
        /// Terminación de línea CAN2 (Si / No)
        /// </summary>
        public byte Can2_R120
        {
            get;
            set;
        }
        /// <summary>
        /// Modo de la segunda línea CAN (high Speed / single wire)
        /// </summary>
        public byte Can2_Mode
        {
            // On Load, 0 selects High Speed and any other value selects Single Wire; closing
            // stores 0 or 1.
            get;
            set;
        }
        /// <summary>
        /// Situación del equipo en la topologia de formación CAN
        /// </summary>
        public byte CAN_Selection
        {
            // Read only on Load: the low nibble is the CAN1 mode and the high nibble is the CAN2
            // mode, so 0x32 gives CAN1 mode 2 and CAN2 mode 3.
            get;
            set;
        }
        /// <summary>
        /// Libraría CAN1 / J1708 habilitada
        /// </summary>
        public bool CAN1_Enabled
        {
            get;
            set;
        }
        /// <summary>
        /// Librería CAN2 habilitada
        /// </summary>
        public bool CAN2_Enabled
        {
            get;
            set;
        }
        /// <summary>
        /// Variable de configuración OBD_Vendor
        /// </summary>
        public UInt16 OBD_Vendor
        {
            // Only bits 0x1 and 0x10 are read, on Load; either one, with its line enabled, locks
            // both termination checkboxes.
            get;
            set;
        }
        /// <summary>
        /// Es el equipo un toughbook o belrorel4 sin terminaciones CAN internas
        /// </summary>
        public bool CAN1_EasyCAN
        {
            get;
            set;
        }
        public bool CAN2_EasyCAN
        {
            get;
            set;
        }
        /// <summary>
        /// El equipo se alimenta desde el OBDII y tiene instalados los conecotres en 'Y'
        /// </summary>
        public bool CAN1_Harness
        {
            get;
            set;
        }
        public bool CAN2_Harness
        {
            get;
            set;
        }
        /// <summary>
        /// Restore J1939PgnRequests enabled
        /// </summary>
        public bool J1939PGNReqEn
        {
            // Updated as soon as the Enable checkbox changes, not on close.
            get;
            set;
        }
        /// <summary>
        /// Single address J1939 PGN requests
        /// </summary>
        public byte J1939PgnReqAddr
        {
            get;
            set;
        }
        /// <summary>
        /// Length of 10ms between PGN requests
        /// </summary>
        public UInt16 J1939PGNPeriod
        {
            // Counted in 10 ms steps. Load multiplies it by 10 into a spin box limited to
            // 1000..15000, so a stored value outside 100..1500 makes that assignment throw.
            get;
            set;
        }
        /// <summary>
        /// List of PGN to requests
        /// </summary>
        public UInt16[] J1939CPGNList { get; set; }
        #region + Constructor

        public advancedCAN()
        {
            InitializeComponent();
            cbCan2Mode.Items.Add(highSpeed);
            cbCan2Mode.Items.Add(singleWire);

            // Five entries, one per PGN text box. Load reads indices 0 to 4, so any array assigned
            // later must hold at least five.
            J1939CPGNList = new UInt16[5];
        }
        #endregion

        #region + Form Events
        /// <summary>
        /// Inicializar
        /// </summary>
        private void advancedCAN_Load(object sender, EventArgs e)
        {
            Icon = AppStyleS.AppIcon;

            cbxCAN1.Checked = (Can1_R120 == 1);
            cbxCAN2.Checked = (Can2_R120 == 1);
            // Setting SelectedItem fires SelectedIndexChanged, which enables cbxCAN2 only for High
            // Speed. The lock rules below run afterwards, so their disabling wins. A selection
            // must exist because FormClosing calls ToString on it.
            cbCan2Mode.SelectedItem = (Can2_Mode == 0) ? highSpeed : singleWire;
            gbCANmode.Visible = false;

            // Example: CAN_Selection 0x92 gives CAN1mode 2 and CAN2mode 9.
            byte CAN1mode = (byte)(CAN_Selection & 0xF);
            byte CAN2mode = (byte)((CAN_Selection & 0xF0) >> 4);
            bool EasyCAN1 = ((OBD_Vendor & 0x1) == 0x1);
            bool EasyCAN2 = ((OBD_Vendor & 0x10) == 0x10);
            // Mode 2 with EasyCAN on an enabled line locks only that line's checkbox.
            if ((CAN1mode == 2) && CAN1_EasyCAN && CAN1_Enabled)
            {
                cbxCAN1.Enabled = false;
            }
            if ((CAN2mode == 2) && CAN2_EasyCAN && CAN2_Enabled)
            {
                cbxCAN2.Enabled = false;
            }
            // Modes 3 and 9 with a harness on an enabled line lock both checkboxes, not just that
            // line's.
            if ((CAN1mode == 3) || (CAN1mode == 9))
            {
                if (CAN1_Harness && CAN1_Enabled)
                {
                    cbxCAN1.Enabled = false;
                    cbxCAN2.Enabled = false;
                }
            }
            if ((CAN2mode == 3) || (CAN2mode == 9))
            {
                if (CAN2_Harness && CAN2_Enabled)
                {
                    cbxCAN1.Enabled = false;
                    cbxCAN2.Enabled = false;
                }
            }
            if (((EasyCAN1 && CAN1_Enabled) || (EasyCAN2 && CAN2_Enabled)))
            {
                cbxCAN1.Enabled = false;
                cbxCAN2.Enabled = false;
            }
            // Hiding the box does not clear it, so its Checked state is still written to Can2_R120
            // on close.
            if (HardwareVersion.Current.IsAnyOf(HW.Ftx, HW.Smart5))
                cbxCAN2.Visible = false;

            gbJ1939PgnReq.Visible = HardwareVersion.Current.IsAnyOf(HW.HCV5Lite, HW.Smart5);

            this.cbJ1939PgnEn.Checked = this.J1939PGNReqEn;
            // Example: a stored period of 150 shows as 1500 ms. If the value changes, ValueChanged
            // fires and stores the same period back.
            this.numPgnPeriod.Value = J1939PGNPeriod * 10;
            // "X" gives uppercase hex without leading zeros, so 0xF9 shows as "F9"; this fires
            // TextChanged, which parses it back.
            this.tbPgnReqAddr.Text = J1939PgnReqAddr.ToString("X");

            this.tbCPgn1.Text = J1939CPGNList[0].ToString("X");
            this.tbCPgn2.Text = J1939CPGNList[1].ToString("X");
            this.tbCPgn3.Text = J1939CPGNList[2].ToString("X");
            this.tbCPgn4.Text = J1939CPGNList[3].ToString("X");
            this.tbCPgn5.Text = J1939CPGNList[4].ToString("X");

            // Called directly because assigning Checked its current value fires no CheckedChanged,
            // and the enable states must still match it.
            this.cbJ1939PgnEn_CheckedChanged(cbJ1939PgnEn, null);
        }
        /// <summary>
        /// Cerrar formulario
        /// </summary>
        private void bClose_Click(object sender, EventArgs e)
        {
            Close();
        }


        private void advancedCAN_FormClosing(object sender, FormClosingEventArgs e)
        {
            // FormClosing also runs when the window is closed from its title bar, so the values
            // are saved either way; the J1939 values were already stored by their handlers.
            Can1_R120 = (byte)(cbxCAN1.Checked == true ? 1 : 0);
            Can2_R120 = (byte)(cbxCAN2.Checked == true ? 1 : 0);
            Can2_Mode = (byte)(cbCan2Mode.SelectedItem.ToString() == highSpeed ? 0 : 1);
        }
        #endregion
        /// <summary>
        /// Cambiar modo CAN2
        /// </summary>
        private void cbCan2Mode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only High Speed leaves the CAN2 termination editable.
            cbxCAN2.Enabled = cbCan2Mode.SelectedItem.ToString().Equals(highSpeed);
        }

        private void cbJ1939PgnEn_CheckedChanged(object sender, EventArgs e)
        {
            // The sender is cast to CheckBox because Load also calls this handler, passing the
            // checkbox itself.
            J1939PGNReqEn = (sender as CheckBox).Checked;
            if (J1939PGNReqEn)
            {
                lbPgnAddr.Enabled = true;
                tbPgnReqAddr.Enabled = true;
                lbCPgn1.Enabled = true;
                lbCPgn2.Enabled = true;
                lbCPgn3.Enabled = true;
                lbCPgn4.Enabled = true;
                lbCPgn5.Enabled = true;
                tbCPgn1.Enabled = true;
                tbCPgn2.Enabled = true;
                tbCPgn3.Enabled = true;
                tbCPgn4.Enabled = true;
                tbCPgn5.Enabled = true;
                lbPeriod.Enabled = true;
                numPgnPeriod.Enabled = true;
                lbPeriodMs.Enabled = true;
            }
            else
            {
                lbPgnAddr.Enabled = false;
                tbPgnReqAddr.Enabled = false;
                lbCPgn1.Enabled = false;
                lbCPgn2.Enabled = false;
                lbCPgn3.Enabled = false;
                lbCPgn4.Enabled = false;
                lbCPgn5.Enabled = false;
                tbCPgn1.Enabled = false; 
                tbCPgn2.Enabled = false;
                tbCPgn3.Enabled = false;
                tbCPgn4.Enabled = false;
                tbCPgn5.Enabled = false;
                lbPeriod.Enabled = false;
                numPgnPeriod.Enabled = false;
                lbPeriodMs.Enabled = false;
            }
        }

        /// <summary>
        /// Removes non-hex characters, or uppercases the text when there are none. Rewriting Text
        /// resets the cursor, so the saved position is restored, one place earlier after a removal:
        /// "1G2" with the cursor at 2 becomes "12" with the cursor at 1.
        /// </summary>
        private void checkForHex(TextBox tb)
        {
            int savedCursorPos = tb.SelectionStart;
            if (Regex.IsMatch(tb.Text, "[^a-fA-F0-9]"))
            {
                tb.Text = Regex.Replace(tb.Text, "[^a-fA-F0-9]", "");
                tb.SelectionStart = Math.Max(0, savedCursorPos - 1);
                SystemSounds.Beep.Play();
            }
            else
            {
                tb.Text = tb.Text.ToUpper();
                tb.SelectionStart = savedCursorPos;
            }

            // An empty box becomes "0", so the callers' base-16 conversion always receives digits.
            if (tb.TextLength == 0)
                tb.Text = "0";
        }

        /// <summary>
        /// The handler is detached while checkForHex rewrites Text; otherwise each assignment would
        /// re-enter it. MaxLength 4 keeps typed values within FFFF, which fits UInt16.
        /// </summary>
        private void tbCPgn1_TextChanged(object sender, EventArgs e)
        {
            (sender as TextBox).TextChanged -= tbCPgn1_TextChanged;
            checkForHex(sender as TextBox);
            this.J1939CPGNList[0] = Convert.ToUInt16((sender as TextBox).Text, 16);
            (sender as TextBox).TextChanged += tbCPgn1_TextChanged;
        }

        /// <summary>
        /// Same pattern as PGN-1, storing into index 1.
        /// </summary>
        private void tbCPgn2_TextChanged(object sender, EventArgs e)
        {
            (sender as TextBox).TextChanged -= tbCPgn2_TextChanged;
            checkForHex(sender as TextBox);
            this.J1939CPGNList[1] = Convert.ToUInt16((sender as TextBox).Text, 16);
            (sender as TextBox).TextChanged += tbCPgn2_TextChanged;
        }

        /// <summary>
        /// Same pattern, storing into index 2.
        /// </summary>
        private void tbCPgn3_TextChanged(object sender, EventArgs e)
        {
            (sender as TextBox).TextChanged -= tbCPgn3_TextChanged;
            checkForHex(sender as TextBox);
            this.J1939CPGNList[2] = Convert.ToUInt16((sender as TextBox).Text, 16);
            (sender as TextBox).TextChanged += tbCPgn3_TextChanged;
        }

        /// <summary>
        /// Same pattern, storing into index 3.
        /// </summary>
        private void tbCPgn4_TextChanged(object sender, EventArgs e)
        {
            (sender as TextBox).TextChanged -= tbCPgn4_TextChanged;
            checkForHex(sender as TextBox);
            this.J1939CPGNList[3] = Convert.ToUInt16((sender as TextBox).Text, 16);
            (sender as TextBox).TextChanged += tbCPgn4_TextChanged;
        }

        /// <summary>
        /// Same pattern, storing into index 4.
        /// </summary>
        private void tbCPgn5_TextChanged(object sender, EventArgs e)
        {
            (sender as TextBox).TextChanged -= tbCPgn5_TextChanged;
            checkForHex(sender as TextBox);
            this.J1939CPGNList[4] = Convert.ToUInt16((sender as TextBox).Text, 16);
            (sender as TextBox).TextChanged += tbCPgn5_TextChanged; 
        }

        /// <summary>
        /// Rounds the value to the nearest multiple of 10 (1234 gives 1230, 1235 gives 1240) while
        /// the handler is detached, so the rewrite does not re-enter it. It then stores the result
        /// in 10 ms units.
        /// </summary>
        private void numPgnPeriod_ValueChanged(object sender, EventArgs e)
        {
            (sender as NumericUpDown).ValueChanged -= numPgnPeriod_ValueChanged;
            (sender as NumericUpDown).Value = (Math.Floor((sender as NumericUpDown).Value / 10) * 10) + (((sender as NumericUpDown).Value % 10 > 4) ? 10 : 0);
            // The rounded value lies within 1000..15000, so the stored period is 100..1500.
            this.J1939PGNPeriod = Convert.ToUInt16((sender as NumericUpDown).Value / 10);
            (sender as NumericUpDown).ValueChanged += numPgnPeriod_ValueChanged;
        }

        /// <summary>
        /// MaxLength 2 keeps the address within FF, so Convert.ToByte cannot overflow; an empty box
        /// has already become "0".
        /// </summary>
        private void tbPgnReqAddr_TextChanged(object sender, EventArgs e)
        {
            (sender as TextBox).TextChanged -= tbPgnReqAddr_TextChanged;
            checkForHex(sender as TextBox);
            this.J1939PgnReqAddr = Convert.ToByte((sender as TextBox).Text, 16);
            (sender as TextBox).TextChanged += tbPgnReqAddr_TextChanged;
        }
    }
}
