/*
 * Handles the form's device-type selection and its menu commands for loading, saving, resetting
 * and exporting configurations. A device-type change in cbDevType may first ask whether to reset
 * the profile. It then zeroes the read counters, sanitizes the Module1 parameters, rebuilds the
 * tab pages and control visibility, and stores a reference profile. Opening a file builds a dialog
 * filter from configFileFilters, and loadCFGprocess matches the chosen file's extension against
 * each device's filter, switching the device type if the user agrees. _selIndex and _selText hold
 * the last accepted device type, and openCFGok, getCFGok and cfgLoadInProgress carry load state
 * between these handlers.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.IO.Ports;
using System.IO;
using System.Diagnostics;
using System.Text;
using Communication;
using System.Resources;
using System.Runtime.InteropServices;
using System.Drawing;
using System.ComponentModel;
using FMConfiguration;

namespace GALRALIN
{
    public partial class Form1 : Form, PelmeRa.IStatusDisplay, INotifyPropertyChanged
    {
        private void cbDevType_SelectedIndexChanged(object sender, EventArgs e)
        {
            String message = null;
            bool keepConfiguration = false;
            // Setting SelectedIndex in code fires this handler again. Because of this check, the
            // Cancel branch below and the device switch in loadCFGprocess re-enter and return at
            // once instead of showing the dialog a second time.
            if (cbDevType.SelectedIndex == _selIndex)
            {
                return;
            }
            // The warning appears only when something could be lost: a configuration was opened or
            // read, the form holds changes, or a connection is open (the connect button then shows
            // the Disconnect text).
            if (openCFGok || getCFGok || cfgChanged() || bConnect.Text == rm.GetString("Disconnect"))
            {
                // offerYesNo is false when switching to Optitemp or when the previous selection
                // was the Hcv5Lite entry. In those cases the user gets only OK/Cancel and cannot
                // keep the existing configuration.
                bool offerYesNo = PelmeRa.HardwareVersion.GetDeviceByName(cbDevType.Text) != PelmeRa.HW.Optitemp && _selText != rm.GetString("Hcv5Lite");
                message = "The current configuration might not be fully compatible with the selected device type.\r\nWe recommend using a new configuration for this device type.\r\n\r\nWould you like to make a new configuration?\r\n\r\nPress:\r\n";
                if (offerYesNo)
                {
                    message = message + "- [Yes] New configuration will be loaded and device type WILL be changed\r\n";
                    message = message + "- [No] Existing configuration will be left and device type WILL be changed\r\n";
                }
                else
                    message = message + "- [OK] New configuration will be loaded and device type WILL be changed\r\n";
                message = message + "- [Cancel] This window is closed and device type is not changed\r\n\r\n";
                if (offerYesNo)
                    message = message + "NOTE: If [Yes] or [No] chosen data loss may occur!";
                else
                    message = message + "NOTE: If [OK] chosen data loss may occur!";
                // Both branches below overwrite this OK value, so it never reaches the dialog.
                MessageBoxButtons buttons = MessageBoxButtons.OK;
                if (offerYesNo)
                    buttons = MessageBoxButtons.YesNoCancel;
                else
                    buttons = MessageBoxButtons.OKCancel;
                DialogResult dialogResult = messageBoxHelperCPP.msgBoxShow(this, message, rm.GetString("Warning"), buttons, MessageBoxIcon.Exclamation);
                switch (dialogResult)
                {
                    // OK and Yes replace the profile with defaults, forget the opened file and
                    // store the defaults as the new reference before the form is reloaded.
                    case DialogResult.OK:
                    case DialogResult.Yes:
                        Module1.PROFILE_default();
                        getCFGok = (openCFGok = false);
                        configFileName = "";
                        Module1.PROFILE_storeReferenceFile();
                        FORMS_reload();
                        break;
                    // Cancel restores the previous index; the re-fired event returns at the
                    // equality check. DeviceType is then taken again from the restored text, and
                    // the method returns before _selIndex or any counter changes.
                    case DialogResult.Cancel:
                        cbDevType.SelectedIndex = _selIndex;
                        PelmeRa.HardwareVersion.Current.DeviceType = PelmeRa.HardwareVersion.GetDeviceByName(cbDevType.Text);
                        fillSubVersions();
                        return;
                    // Abort, Retry and Ignore cannot come back from YesNoCancel or OKCancel; they
                    // fall through like No, except that keepConfiguration stays false.
                    case DialogResult.Abort:
                        break;
                    case DialogResult.Retry:
                        break;
                    case DialogResult.Ignore:
                        break;
                    // No keeps the loaded values; keepConfiguration is handed to resetParamsForESP
                    // below.
                    case DialogResult.No:
                        keepConfiguration = true;
                        break;
                }
            }
            // Recording the accepted selection here gives the next change, and the early return
            // above, the new index to compare against.
            _selIndex = cbDevType.SelectedIndex;
            _selText = cbDevType.Text;
            // These counters are cleared before GALRALIN_sanitizeParameters runs further down. Values
            // taken for the previous device type then do not carry over.
            Module1.tacho_read_taken = 0;
            Module1.card_read_taken = 0;
            Module1.Optitemp_taken = 0;
            updateRecordOrder();
            // From here on PelmeRa.HardwareVersion.Current.DeviceType holds the new type, and the
            // visibility checks further down read it.
            PelmeRa.HardwareVersion.Current.DeviceType = PelmeRa.HardwareVersion.GetDeviceByName(cbDevType.Text);
            fillSubVersions();
            resetParamsForESP(keepConfiguration, false);
            // Each of the four ignition combo boxes is refreshed together with its own
            // custom-ignition button.
            updateEngineOnOptions(comboBox2, button_CustomIgnition);
            updateEngineOnOptions(comboBox6, button_CustomIgnition2);
            updateEngineOnOptions(comboBox5, button_CustomIgnition3);
            updateEngineOnOptions(comboBox4, button_CustomIgnition4);
            // Trace5ESP forces checkBox18 on and locks it. Other types only unlock it and keep
            // whatever checked state it had.
            if (PelmeRa.HardwareVersion.Current.DeviceType == PelmeRa.HW.Trace5ESP)
            {
                checkBox18.Checked = true;
                checkBox18.Enabled = false;
            }
            else
                checkBox18.Enabled = true;
            groupBox_MovSensor.Visible = true;
            groupBox6.Visible = true;
            // Clearing and re-adding tabPage1 to tabPage4 restores a fixed tab order, whatever
            // tabs another device type had shown.
            tabControl1.TabPages.Clear();
            tabControl1.Controls.Add(tabPage1);
            tabControl1.Controls.Add(tabPage2);
            tabControl1.Controls.Add(tabPage3);
            tabControl1.Controls.Add(tabPage4);
            // The same twelve-type list decides the visibility of eight controls (checkBox9,
            // button16, checkBox13, button35, checkBox10, button29, checkBox6, button23). A change
            // to the list has to be made in all eight statements.
            checkBox9.Visible = !PelmeRa.HardwareVersion.Current.IsAnyOf(PelmeRa.HW.Trace5HWB, PelmeRa.HW.Trace5HWC, PelmeRa.HW.Trace53HWA
                , PelmeRa.HW.Trace53HWB, PelmeRa.HW.Trace53HWBS, PelmeRa.HW.Trace53HWBST, PelmeRa.HW.Trace53HWC
                , PelmeRa.HW.Trace53HWCS, PelmeRa.HW.Trace53HWCST, PelmeRa.HW.Optitemp, PelmeRa.HW.Trace53HWT
                , PelmeRa.HW.Trace53HWT_CAN);
            button16.Visible = !PelmeRa.HardwareVersion.Current.IsAnyOf(PelmeRa.HW.Trace5HWB, PelmeRa.HW.Trace5HWC, PelmeRa.HW.Trace53HWA
                , PelmeRa.HW.Trace53HWB, PelmeRa.HW.Trace53HWBS, PelmeRa.HW.Trace53HWBST, PelmeRa.HW.Trace53HWC
                , PelmeRa.HW.Trace53HWCS, PelmeRa.HW.Trace53HWCST, PelmeRa.HW.Optitemp, PelmeRa.HW.Trace53HWT
                , PelmeRa.HW.Trace53HWT_CAN);
            checkBox13.Visible = !PelmeRa.HardwareVersion.Current.IsAnyOf(PelmeRa.HW.Trace5HWB, PelmeRa.HW.Trace5HWC, PelmeRa.HW.Trace53HWA
                , PelmeRa.HW.Trace53HWB, PelmeRa.HW.Trace53HWBS, PelmeRa.HW.Trace53HWBST, PelmeRa.HW.Trace53HWC
                , PelmeRa.HW.Trace53HWCS, PelmeRa.HW.Trace53HWCST, PelmeRa.HW.Optitemp, PelmeRa.HW.Trace53HWT
                , PelmeRa.HW.Trace53HWT_CAN);
            button35.Visible = !PelmeRa.HardwareVersion.Current.IsAnyOf(PelmeRa.HW.Trace5HWB, PelmeRa.HW.Trace5HWC, PelmeRa.HW.Trace53HWA
                , PelmeRa.HW.Trace53HWB, PelmeRa.HW.Trace53HWBS, PelmeRa.HW.Trace53HWBST, PelmeRa.HW.Trace53HWC
                , PelmeRa.HW.Trace53HWCS, PelmeRa.HW.Trace53HWCST, PelmeRa.HW.Optitemp, PelmeRa.HW.Trace53HWT
                , PelmeRa.HW.Trace53HWT_CAN);
            checkBox10.Visible = !PelmeRa.HardwareVersion.Current.IsAnyOf(PelmeRa.HW.Trace5HWB, PelmeRa.HW.Trace5HWC, PelmeRa.HW.Trace53HWA
                , PelmeRa.HW.Trace53HWB, PelmeRa.HW.Trace53HWBS, PelmeRa.HW.Trace53HWBST, PelmeRa.HW.Trace53HWC
                , PelmeRa.HW.Trace53HWCS, PelmeRa.HW.Trace53HWCST, PelmeRa.HW.Optitemp, PelmeRa.HW.Trace53HWT
                , PelmeRa.HW.Trace53HWT_CAN);
            button29.Visible = !PelmeRa.HardwareVersion.Current.IsAnyOf(PelmeRa.HW.Trace5HWB, PelmeRa.HW.Trace5HWC, PelmeRa.HW.Trace53HWA
                , PelmeRa.HW.Trace53HWB, PelmeRa.HW.Trace53HWBS, PelmeRa.HW.Trace53HWBST, PelmeRa.HW.Trace53HWC
                , PelmeRa.HW.Trace53HWCS, PelmeRa.HW.Trace53HWCST, PelmeRa.HW.Optitemp, PelmeRa.HW.Trace53HWT
                , PelmeRa.HW.Trace53HWT_CAN);
            checkBox6.Visible = !PelmeRa.HardwareVersion.Current.IsAnyOf(PelmeRa.HW.Trace5HWB, PelmeRa.HW.Trace5HWC, PelmeRa.HW.Trace53HWA
                , PelmeRa.HW.Trace53HWB, PelmeRa.HW.Trace53HWBS, PelmeRa.HW.Trace53HWBST, PelmeRa.HW.Trace53HWC
                , PelmeRa.HW.Trace53HWCS, PelmeRa.HW.Trace53HWCST, PelmeRa.HW.Optitemp, PelmeRa.HW.Trace53HWT
                , PelmeRa.HW.Trace53HWT_CAN);
            button23.Visible = !PelmeRa.HardwareVersion.Current.IsAnyOf(PelmeRa.HW.Trace5HWB, PelmeRa.HW.Trace5HWC, PelmeRa.HW.Trace53HWA
                , PelmeRa.HW.Trace53HWB, PelmeRa.HW.Trace53HWBS, PelmeRa.HW.Trace53HWBST, PelmeRa.HW.Trace53HWC
                , PelmeRa.HW.Trace53HWCS, PelmeRa.HW.Trace53HWCST, PelmeRa.HW.Optitemp, PelmeRa.HW.Trace53HWT
                , PelmeRa.HW.Trace53HWT_CAN);
            // These controls are shown for every device type.
            label15.Visible = true;
            label16.Visible = true;
            numericUpDown5.Visible = true;
            comboBox2.Visible = true;
            label8.Visible = true;
            setSDLogVisible(IO_id.IsAvailable(113));   // the device type logs to an SD card (IO "SD_card_log")
            // Sanitizing runs after the counters are zeroed and the new type is set. The form is
            // then reloaded with the result, and that result becomes the reference profile.
            Module1.GALRALIN_sanitizeParameters();
            FORMS_reload();
            Module1.PROFILE_storeReferenceFile();
            // SMS generation is disabled for Trace5ESP and enabled for every other type.
            genSMS_toolStripMenuItem.Enabled = PelmeRa.HardwareVersion.Current.DeviceType != PelmeRa.HW.Trace5ESP;
            // GC.KeepAlive keeps the form reachable until the end of the handler.
            GC.KeepAlive(this);
        }

        private void Form1_Click(object sender, EventArgs e)
        {
            // A click on the form's background moves focus to the COM port box, then runs the
            // change check.
            cbCOMport.Focus();
            checkForChanges();
        }

        private void cbCOMport_KeyDown(object sender, KeyEventArgs e)
        {
            // Enum.Format with "G" yields the key's name, for example Keys.D gives "D". Ctrl+Alt+D
            // is only swallowed; Ctrl+Alt+L reveals button19.
            if (e.Alt && e.Control && Enum.Format(typeof(Keys), e.KeyCode, "G") == "D")
                e.Handled = true;
            if (e.Alt && e.Control && Enum.Format(typeof(Keys), e.KeyCode, "G") == "L")
            {
                button19.Visible = true;
                e.Handled = true;
            }
            if (e.Alt && e.Control && Enum.Format(typeof(Keys), e.KeyCode, "G") == "V")
            {
                e.Handled = true;
                // Ctrl+Alt+V toggles checkForFWCFGcompatibility. Starting from true, one press
                // sets it false, paints bConnect green and reports "OFF"; a second press restores
                // the system colour and reports "ON".
                checkForFWCFGcompatibility = !checkForFWCFGcompatibility;
                bConnect.BackColor = checkForFWCFGcompatibility ? SystemColors.Control : Color.Green;
                bConnect.UseVisualStyleBackColor = checkForFWCFGcompatibility;
                string parText = checkForFWCFGcompatibility ? "ON" : "OFF";
                messageBoxHelperCPP.msgBoxShow(this, "FW and CFG compatibility check " + parText + "!!!", rm.GetString("Info"), MessageBoxButtons.OK, MessageBoxIcon.None);
            }
        }

        private void Form1_MouseClick(object sender, MouseEventArgs e)
        {
            // Mouse clicks on the form take the same path as Form1_Click.
            cbCOMport.Focus();
            checkForChanges();
        }

        private void button19_Click(object sender, EventArgs e)
        {
            // The lock dialog gets the shared port, the UI culture name and the text of textBox8,
            // and it runs modally over this form.
            pLockForm pLockForm = new pLockForm(port, Thread.CurrentThread.CurrentUICulture.Name, textBox8.Text);
            pLockForm.ShowDialog(this);
        }

        private void comboBox12_SelectedIndexChanged(object sender, EventArgs e)
        {
            // comboBox12 zeroes the same three counters as a device-type change and re-sanitizes,
            // but does not reload the form or store a reference.
            Module1.Optitemp_taken = 0;
            Module1.tacho_read_taken = 0;
            Module1.card_read_taken = 0;
            Module1.GALRALIN_sanitizeParameters();
            System.GC.KeepAlive(this);
        }

        private void exit_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Close raises Form1_FormClosing, which closes an open port.
            Close();
        }

        private void englishToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.DialogResult.Yes == messageBoxHelperCPP.msgBoxShow(this, rm.GetString("Programwillberestarting.Doyouwanttocontinue"), rm.GetString("Info"), MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
            {
                // app.settings is overwritten with two lines: the language code and the SIM-check
                // choice, for example "en" followed by "no_sim_check" when checkBox_SIMstatusCheck
                // is clear.
                StreamWriter streamWriter = new StreamWriter(string.Concat(currentProgramsStartPath, "\\app.settings"));
                streamWriter.WriteLine("en");
                string value;
                if (checkBox_SIMstatusCheck.Checked)                
                    value = "sim_check";                
                else                
                    value = "no_sim_check";
                streamWriter.WriteLine(value);
                streamWriter.Close();
                // RestartApplication, as shown, closes the port and the form; nothing in this
                // handler starts a new process.
                RestartApplication();
            }
        }

        private void rusianToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.DialogResult.Yes == messageBoxHelperCPP.msgBoxShow(this, rm.GetString("Programwillberestarting.Doyouwanttocontinue"), rm.GetString("Info"), MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
            {
                StreamWriter streamWriter = new StreamWriter(string.Concat(currentProgramsStartPath, "\\app.settings"));
                // Same as the English handler except that the first line written is "ru".
                streamWriter.WriteLine("ru");
                string value;
                if (checkBox_SIMstatusCheck.Checked)               
                    value = "sim_check";               
                else               
                    value = "no_sim_check";
                streamWriter.WriteLine(value);
                streamWriter.Close();
                RestartApplication();
            }
        }

        private void newCFG_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (messageBoxHelperCPP.msgBoxShow(this, rm.GetString("ParametersWillBeReset"), rm.GetString("Info"), MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == System.Windows.Forms.DialogResult.Yes)
            {
                // Same reset as the Yes/OK branch of the device-type change, followed by
                // resetParamsForESP with keepConfiguration false.
                Module1.PROFILE_default();
                getCFGok = (openCFGok = false);
                configFileName = "";
                Module1.PROFILE_storeReferenceFile();
                FORMS_reload();
                resetParamsForESP(false, false);
            }
            System.GC.KeepAlive(this);
        }

        private void RestartApplication()
        {
            // The port is closed only when one exists and is open. Close then runs
            // Form1_FormClosing, which repeats this check.
            if (port != null && port.isOpen)
                safeClose();
            Close();
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs for every close, whether started by the menu, by RestartApplication or by the
            // window frame, and then detaches the console through Module1.FreeConsole.
            if (port != null && port.isOpen)            
                safeClose();
            Module1.FreeConsole();
            System.GC.KeepAlive(this);
        }

        private void saveCFG_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Saving stops silently here when validatePasswords returns false; saveCFG is called
            // with false.
            if (!validatePasswords())            
                return;            
            saveCFG(false);
        }

        private void processFeatures(string hwRev)
        {
            // Features and the sub-version come from the hardware revision string. An empty
            // sub-version selects the first list entry, which needs the list to hold at least one
            // item.
            PelmeRa.HardwareVersion.Current.DetectFeatures(hwRev);
            string subVer = PelmeRa.HardwareVersion.Current.DeviceSubVersion;
            //if sub version is empty set index 0 otherwise find it in list of subversions
            if (string.IsNullOrEmpty(subVer))            
                comboBox_SubVersions.SelectedIndex = 0;            
            else            
                comboBox_SubVersions.SelectedItem = PelmeRa.HardwareVersion.Current.DeviceSubVersion;
        }

        /// <summary>
        /// The return value is marshalled as a one-byte bool. The method takes the extension after
        /// the last '.', for example "a.b.xyz" gives "xyz", and without a dot the whole name is
        /// used. It looks for the first existing device whose filter ends with that extension; with
        /// no match it returns false before anything loads. If the match differs from the current
        /// type, it asks whether to switch, load without switching, or cancel. Afterwards it syncs
        /// the eco-driving and authorized-ID boxes and resets the parameters.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool loadCFGprocess()
        {
            string currentFilter = null;
            bool result = false;
            cfgLoadInProgress = true;
            bool keepConfiguration = false;
            string fileName = openFileDialog1.FileName;
            string extension = fileName.Substring(fileName.LastIndexOf('.') + 1);
            // Trace5ESP has no filter of its own here and uses the HCV5Lite one.
            if (PelmeRa.HardwareVersion.Current.IsTrace5ESP())           
                currentFilter = configFileFilters[PelmeRa.HW.HCV5Lite];
            else       
                currentFilter = configFileFilters[PelmeRa.HardwareVersion.Current.DeviceType];           
            string fileDeviceName = "";
            PelmeRa.HW[] existingDevices = PelmeRa.HardwareVersion.GetExistingDevices();
            // If several devices share an extension, the first one in GetExistingDevices wins.
            for (int i = 0; i < existingDevices.Length; i++)
            {
                PelmeRa.HW device = existingDevices[i];
                string filter = configFileFilters[device];
                if (!filter.Substring(filter.LastIndexOf('.') + 1).Equals(extension))
                    continue;            
                fileDeviceName = PelmeRa.HardwareVersion.GetDeviceName(device);
                break;
            }
            if(fileDeviceName == "")            
                return false;            
            if (!currentFilter.Substring(currentFilter.LastIndexOf('.') + 1).Equals(extension))
            {
                string message = "You selected CFG file from other type of device!\r\n\r\n";
                message = message + "Now you try to load CFG file for [" + fileDeviceName + "] device, but in Advanced Configurator you selected [" + cbDevType.Text + "]\r\n\r\n";
                message = message + "Change device type in Advanced Configurator?\r\n\r\n";
                message = message + "Press:\r\n";
                // When the current type is Optitemp, only OK/Cancel is offered, so the existing
                // configuration cannot be kept.
                if(!PelmeRa.HardwareVersion.Current.IsAnyOf(PelmeRa.HW.Optitemp))
                {
                    message = message + "- [Yes] CFG file will be loaded and device type WILL be changed\r\n";
                    message = message + "- [No] CFG file will be loaded, but device type WILL NOT be changed\r\n";
                }
                else                
                    message = message + "- [OK] New configuration will be loaded and device type WILL be changed\r\n";
                
                message = message + "- [Cancel] Don't load file and don't change device type\r\n\r\n";                
                if (!PelmeRa.HardwareVersion.Current.IsAnyOf(PelmeRa.HW.Optitemp))
                {
                    message = message + "NOTE: If [Yes] or [No] chosen data loss may occur!";
                }
                else                
                    message = message + "NOTE: If [OK] chosen data loss may occur!";
                
                MessageBoxButtons buttons = MessageBoxButtons.YesNoCancel;
                if (PelmeRa.HardwareVersion.Current.IsAnyOf(PelmeRa.HW.Optitemp))                
                    buttons = MessageBoxButtons.OKCancel;                
                DialogResult dialogResult = messageBoxHelperCPP.msgBoxShow(this, message, "Wrong CFG type", buttons, MessageBoxIcon.Exclamation);
                // No loads the file but keeps the device type. keepConfiguration then tells
                // resetParamsForESP to keep that configuration. Cancel loads nothing and returns false.
                if (dialogResult != DialogResult.OK && dialogResult != DialogResult.Yes)
                {
                    // keepConfiguration set here is the only way it becomes true in this method.
                    if (dialogResult == DialogResult.No)    //IF NO: load file, keep device type
                    {
                        loadCFGFile(false);
                        keepConfiguration = true;
                        result = true;
                    }
                }
                else //IF OK OR YES: change device type
                {
                    existingDevices = PelmeRa.HardwareVersion.GetExistingDevices();

                    for (int j = 0; j < existingDevices.Length; j++)
                    {
                        PelmeRa.HW device = existingDevices[j];
                        string filter = configFileFilters[device];
                        if (!filter.Substring(filter.LastIndexOf('.') + 1).Equals(extension)) //SEARCH FILE EXTENSION STARTING WITH THE LAST INDEX.IF THE FILE EXTENSION IS DIFFERENT THEN CURRENT LOOP ELEMENT, SKIP LOOP ELEMENT
                            continue;
                        // openCFGok is cleared before the selection change, so the device-type
                        // handler's warning then depends only on getCFGok, unsaved changes or an
                        // open connection.
                        openCFGok = false;
                        int index = _selIndex;
                        // Setting SelectedItem fires cbDevType_SelectedIndexChanged, which may
                        // show its own dialog. If the user cancels there, the index is restored to
                        // _selIndex, equals index, and the file is not loaded, though result is
                        // still true.
                        cbDevType.SelectedItem = PelmeRa.HardwareVersion.GetDeviceName(device);
                        if (cbDevType.SelectedIndex != index)
                            loadCFGFile(false);
                        result = true;
                        break;
                    }
                }
            }
            else
            {
                // The extension matches the current device type, so the file loads without any
                // question.
                loadCFGFile(false);
                result = true;
            }
            // Reached on every path except the early return, including Cancel. It refreshes
            // eco-driving detection and the checkBox17 and checkBox18 states from Module1, then
            // resets the parameters with keepConfiguration.
            Module1.GALRALIN_detectECODrivingEnabled(rm);
            checkBox17.Checked = Module1.GALRALIN_isEcoDrivingEnabled();
            checkBox18.Checked = Module1.GALRALIN_isAuthorizedIDsEnabled();
            updateRecordOrder();            
            resetParamsForESP(keepConfiguration, false);
            cfgLoadInProgress = false;
            GC.KeepAlive(this);
            return result;
        }

        private void openCFG_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The combined filter is built from the text after the last '|' of each device filter.
            // Given filters "A|*.a" and "B|*.b", the loop and trims produce "FM Configuration file
            // (*.a, *.b) | *.a; *.b". At least one existing device is needed, since the trims
            // search for ';' and ','.
            string allPatterns = "";
            string allFilesFilter = "FM Configuration file (";
            PelmeRa.HW[] existingDevices = PelmeRa.HardwareVersion.GetExistingDevices();
            for (int j = 0; j < existingDevices.Length; j++)
            {
                PelmeRa.HW device = existingDevices[j];
                string filter = configFileFilters[device];
                string pattern = filter.Substring(filter.LastIndexOf('|') + 1);
                allPatterns = allPatterns + pattern;
                allPatterns += "; ";
                allFilesFilter = allFilesFilter + pattern;
                allFilesFilter += ", ";
            }
            allPatterns = allPatterns.Substring(0, allPatterns.LastIndexOf(';'));
            allFilesFilter = allFilesFilter.Substring(0, allFilesFilter.LastIndexOf(','));
            allFilesFilter += ") | ";
            allFilesFilter += allPatterns;
            string deviceFilter = "FM ";
            if (PelmeRa.HardwareVersion.Current.IsTrace5ESP())            
                deviceFilter += configFileFilters[PelmeRa.HW.HCV5Lite];
            else
            {
                // If the lookup throws for the current type, the error is shown and no dialog
                // opens.
                try
                {
                    deviceFilter += configFileFilters[PelmeRa.HardwareVersion.Current.DeviceType];
                }
                catch (Exception ex)
                {
                    ShowMessageBox(ex.Message, "Error", MessageBoxIcon.Hand);
                    return;
                }
            }
            // The current device's filter comes first, so FilterIndex 1 preselects it; the
            // all-devices entry follows.
            openFileDialog1.Filter = string.Concat(rm.GetString("ConfigFile"), deviceFilter, "|", allFilesFilter);
            openFileDialog1.FileName = "";
            openFileDialog1.Title = rm.GetString("Loadconfigurationfile");
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.RestoreDirectory = true;
            // The file is processed only when the dialog returns OK; the result of loadCFGprocess
            // is not used here.
            if (openFileDialog1.ShowDialog() == DialogResult.OK)            
                loadCFGprocess();            
        }

        private void genSMS_toolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The differential profile is written through a ConfigAppLayer whose data link is a
            // FileIO on a new temp file. The external tool then gets that path with -f and a list
            // file with -l: CFGList2 for Trace5ESP, CFGList1 otherwise.
            string tempFile = Path.GetTempFileName();
            try
            {
                FileIO fileIO = new FileIO(tempFile);
                ConfigAppLayer configAppLayer = new ConfigAppLayer();
                configAppLayer.dataLink = fileIO;
                configAppLayer.SetConfig(Module1.PROFILE_make_differential().Raw);
                string arguments = string.Format(" -d -f \"{0}\" -l \"{1}\"", tempFile, PelmeRa.HardwareVersion.Current.DeviceType == PelmeRa.HW.Trace5ESP ? "CFGList2.cfglst" : "CFGList1.cfglst");
                // Process.Start does not wait for the tool, so the temp file is left in place on
                // success for it to read.
                Process.Start("DiffToSMS.exe", arguments);
            }
            catch (Exception)
            {
                // The temp file is removed only when an exception occurs, and a failure to delete
                // it is ignored.
                try
                {
                    File.Delete(tempFile);
                }
                catch (Exception)
                {
                }
            }
            GC.KeepAlive(this);
        }
    }
}
