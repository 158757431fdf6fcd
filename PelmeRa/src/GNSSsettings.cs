/*
 * Edits three byte settings for GNSS: a constellation code, an antenna choice and an assisted-GNSS
 * flag. Load turns the values in the properties into checkbox and combo box states, showing or
 * hiding controls by HardwareVersion.Current. FormClosing turns the controls back into the same
 * properties. The CheckedChanged handlers keep GPS or GLONASS checked and keep GLONASS and BeiDou
 * from both being checked.
 */
using System;
using System.Windows.Forms;

namespace PelmeRa
{
    public partial class GNSSsettings : Form
    {
        /// <summary>
        /// Constellation code 0 to 7, mapped in Load and FormClosing; for example 5 is GPS plus
        /// GALILEO and 7 is GPS plus BeiDou.
        /// </summary>
        public byte gnssCfg
        {
            get;
            set;
        }
        /// <summary>
        /// 0 is Auto, 1 is Internal, 2 is External; it is read and written only on the hardware
        /// listed in Load and FormClosing.
        /// </summary>
        public byte gnssAntenna
        {
            get;
            set;
        }

        /// <summary>
        /// Only 1 loads as checked; closing always writes 0 or 1.
        /// </summary>
        public byte AGNSS
        {
            get;
            set;
        }

        public GNSSsettings()
        {
            InitializeComponent();

            // Replaces the placeholder text set in InitializeComponent.
            lWarningAssistNow.Text = "Increases data consumption";
        }

        private void bClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void GNSSsettings_Load(object sender, EventArgs e)
        {
            Icon = AppStyleS.AppIcon;

            // Elsewhere the group stays hidden unless the key combination in GNSSsettings_KeyDown
            // reveals it.
            gbAntennaSelection.Visible = HardwareVersion.Current.IsAnyOf(
                HW.HCV5, HW.LCV5, HW.PRO5, HW.Sixt5, HW.SM5, HW.FTE);

            if (HardwareVersion.Current.IsAnyOf(HW.Ftx))
            {
                cbBeiDou.Visible = true;
            }
            else
            {
                // With BeiDou hidden, three columns let the remaining checkboxes fill the row, and
                // a span of 1 keeps Close in the middle column.
                tableLayoutPanel1.ColumnCount = 3;
                tableLayoutPanel1.SetColumnSpan(bClose, 1);
            }
            
            // Setting Checked here fires the CheckedChanged handlers, so their rules and the MC60
            // warning also run at load. Codes above 7 leave every box unchecked.
            switch (gnssCfg)
            {
                case 0:
                    cbGPS.Checked = true;
                    cbGLONASS.Checked = true;
                    break;
                case 1:
                    cbGLONASS.Checked = true;
                    break;
                case 2:
                    cbGPS.Checked = true;
                    break;
                case 3:
                    cbGPS.Checked = true;
                    cbGLONASS.Checked = true;
                    cbGALILEO.Checked = true;
                    break;
                case 4:
                    cbGLONASS.Checked = true;
                    cbGALILEO.Checked = true;
                    break;
                case 5:
                    cbGPS.Checked = true;
                    cbGALILEO.Checked = true;
                    break;
                case 6:
                    cbGPS.Checked = true;
                    cbGALILEO.Checked = true;
                    cbBeiDou.Checked = true;
                    break;
                case 7:
                    cbGPS.Checked = true;
                    cbBeiDou.Checked = true;
                    break;
            }

            // Shown only on the listed hardware, and never on MC60 or Trace5 ESP units.
            cbxAssistNow.Visible = HardwareVersion.Current.IsAnyOf(HW.Eco4S_T, HW.Eco4T_RS, HW.HCV5, HW.LCV5, HW.PRO5, HW.Trace5NA, HW.SM5, HW.FTE, HW.Trace5, HW.HCV5Lite, HW.Ftx, HW.Eco5, HW.Smart5) && !HardwareVersion.Current.HasFeatureMC60() && !HardwareVersion.Current.IsTrace5ESP();
            cbxAssistNow.Checked = AGNSS == 1;
            lWarningAssistNow.Visible = cbxAssistNow.Checked && HardwareVersion.Current.HasFeatureMC60();

            if (HardwareVersion.Current.IsAnyOf(HW.HCV5, HW.LCV5, HW.PRO5, HW.Sixt5, HW.SM5, HW.FTE, HW.HCV5Lite, HW.Ftx))
            {
                // Unknown codes fall back to the first item, Auto.
                switch (gnssAntenna)
                {
                    case 0:
                        cmbAntennaSelection.SelectedItem = "Auto";
                        break;
                    case 1:
                        cmbAntennaSelection.SelectedItem = "Internal";
                        break;
                    case 2:
                        cmbAntennaSelection.SelectedItem = "External";
                        break;
                    default:
                        cmbAntennaSelection.SelectedIndex = 0;
                        break;
                }
            }
        }

        private void GNSSsettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Larger sets are tested before their subsets: GPS, GLONASS and GALILEO gives 3, not
            // the 0 of GPS with GLONASS. If no branch matches, gnssCfg keeps its loaded value.
            if (cbGPS.Checked && cbGALILEO.Checked && cbBeiDou.Checked)
            {
                gnssCfg = 6;
            }
            else if (cbGPS.Checked && cbGLONASS.Checked && cbGALILEO.Checked)
            {
                gnssCfg = 3;
            }
            else if (cbGPS.Checked && cbGLONASS.Checked)
            {
                gnssCfg = 0;
            }
            else if (cbGPS.Checked && cbBeiDou.Checked)
            {
                gnssCfg = 7;
            }
            else if (cbGPS.Checked && cbGALILEO.Checked)
            {
                gnssCfg = 5;
            }
            else if (cbGPS.Checked)
            {
                gnssCfg = 2;
            }
            else if (cbGLONASS.Checked && cbGALILEO.Checked)
            {
                gnssCfg = 4;
            }
            else if (cbGLONASS.Checked)
            {
                gnssCfg = 1;
            }

            if (HardwareVersion.Current.IsAnyOf(HW.HCV5, HW.LCV5, HW.PRO5, HW.Sixt5, HW.SM5, HW.FTE, HW.HCV5Lite, HW.Ftx))
            {
                // With nothing selected the cast gives null, no case matches and gnssAntenna is
                // unchanged.
                switch (cmbAntennaSelection.SelectedItem as string)
                {
                    case "Auto":
                        gnssAntenna = 0;
                        break;
                    case "Internal":
                        gnssAntenna = 1;
                        break;
                    case "External":
                        gnssAntenna = 2;
                        break;
                }
            }

            // Written even when the checkbox is hidden, so a hidden unchecked box stores 0.
            AGNSS = (byte)(cbxAssistNow.Checked ? 1 : 0);
        }

        private void cbGPS_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps GPS or GLONASS checked by re-checking GPS. Setting Checked re-enters this
            // handler, but that run finds GPS checked and changes nothing.
            if (!cbGPS.Checked && !cbGLONASS.Checked)
            {
                cbGPS.Checked = true;
            }
            if (cbGALILEO.Checked && (!cbGLONASS.Checked && !cbGPS.Checked))
            {
                cbGPS.Checked = true;
            }

            checkForMC60validity();
        }

        private void cbGLONASS_CheckedChanged(object sender, EventArgs e)
        {
            if (!cbGLONASS.Checked && !cbGPS.Checked)
            {
                cbGLONASS.Checked = true;
            }
            if (cbGALILEO.Checked && (!cbGPS.Checked && !cbGLONASS.Checked))
            {
                cbGLONASS.Checked = true;
            }
            // Checking GLONASS clears BeiDou, so the two are never both on.
            if (cbBeiDou.Checked && cbGLONASS.Checked)
            {
                cbBeiDou.Checked = false;
            }

            checkForMC60validity();
        }

        private void cbGALILEO_CheckedChanged(object sender, EventArgs e)
        {
            checkForMC60validity();
        }

        /// <summary>
        /// Feature Eco4S (MC60) devices does not currently support use of GPS, GLONASS and GALILEO all at once. 
        /// </summary>
        private void checkForMC60validity()
        {
            // Only warns; the selection is kept as it is.
            if (HardwareVersion.Current.HasFeatureMC60() && cbGPS.Checked && cbGLONASS.Checked && cbGALILEO.Checked)
            {
                messageBoxHelper.msgBoxShow(this, "GPS data source for Eco-Drive is unavailable on Eco4 S devices when 3 navigation systems are in use.", "Warning!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void cbxAssistNow_CheckedChanged(object sender, EventArgs e)
        {
            // Shows the warning whenever the box is checked, whatever the hardware.
            lWarningAssistNow.Visible = cbxAssistNow.Checked;
        }

        private void GNSSsettings_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Shift+Alt+A reveals the antenna group where Load hid it. KeyPreview makes the
            // form receive the keys before its controls.
            if (e.Control && e.Shift && e.Alt && e.KeyCode == Keys.A)
            {
                gbAntennaSelection.Visible = true;
            }
        }

        private void cbBeiDou_CheckedChanged(object sender, EventArgs e)
        {
            // Clearing GLONASS fires its handler. If GPS is off, that handler re-checks GLONASS
            // and then clears BeiDou. For example, with only GLONASS on, checking BeiDou ends with
            // GLONASS on and BeiDou off.
            if (cbGLONASS.Checked && cbBeiDou.Checked)
            {
                cbGLONASS.Checked = false;
            }
        }
}
}
