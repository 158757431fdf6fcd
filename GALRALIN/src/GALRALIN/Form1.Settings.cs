/*
 * Connects the window to a device over a serial port, keeps the on-screen settings and the
 * in-memory configuration held by Module1 in step, and loads and saves that configuration as
 * files. FORMS_reload copies Module1.cfg and each profile into the controls while the reloading
 * flag is raised, so that settingChanged and the engine box handler ignore the events this causes.
 * settingChanged and the per-profile handlers copy edits back into the configuration. After a
 * load, a receive or a save, PROFILE_storeReferenceFile makes the current configuration the
 * reference, and checkForChanges compares against it to mark unsaved changes in the title.
 * Per-profile controls live in parallel arrays indexed by profile number minus one, and the shared
 * handlers find their profile by the sender's position in its array.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using Communication;
using FMConfiguration;
using PelmeRa;

namespace GALRALIN
{
    public partial class Form1
    {
        /// <summary>
        /// Delegate types for calls handed to the UI thread through Invoke or BeginInvoke; the
        /// StatusMessage setter uses setStatusMessage.
        /// </summary>
        private delegate Queue<string> getPortNames();
        private delegate void showMessageBox(string text, string title, MessageBoxIcon icon);
        private delegate void setProgressValue(int v);
        private delegate void setStatusMessage(string msgKey);
        private delegate string StringDelegate();

        private SIMCard simCard;
        private Action simCompletedHandler;
        private bool simStatusClickable;
        /// <summary>
        /// The three lock flags are cleared together by unlockLockedFields when the device is
        /// disconnected.
        /// </summary>
        private bool ipLock, portLock, apnLock;
        /// <summary>
        /// loadCFGFile sets openCFGok and clears getCFGok once a file has been loaded.
        /// </summary>
        private bool getCFGok, openCFGok, cfgLoadInProgress;
        private bool checkForFWCFGcompatibility = true;
        private bool thailandMCRmode;
        private bool GodModeActivated;
        private bool SMSstorageConfigurable = true;
        /// <summary>
        /// An empty name means no file is open, and checkForChanges then shows no file name in the
        /// title.
        /// </summary>
        private string configFileName = "";
        private string currentProgramsStartPath = Application.StartupPath;
        private int _selIndex = -1;
        private string _selText = "";
        private object[] progressBarValue;
        /// <summary>
        /// Keyed by hardware type and filled in the constructor, one entry per existing device.
        /// </summary>
        private readonly Dictionary<HW, string> configFileFilters = new Dictionary<HW, string>();
        private readonly Dictionary<HW, string> firmwareFileFilters = new Dictionary<HW, string>();
        private readonly Dictionary<HW, string> diffFileFilters = new Dictionary<HW, string>();
        /// <summary>Sleep mode (profile.sleepMode) to its name in the sleep boxes.</summary>
        private string[] sleepIdxToName;
        /// <summary>Set while FORMS_reload fills the window, so that settingChanged doesn't store half of it.</summary>
        private bool reloading;

        /// <summary>
        /// Raised by the StatusMessage setter after the status text is updated.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <param name="simCheck">the SIM is checked on connect (app.settings sim_check)</param>
        /// <param name="language">UI culture name ("en", "ru"; "" the neutral one)</param>
        /// <param name="models">the models offered in the model box</param>
        /// <param name="args">the command line (the window takes nothing from it)</param>
        public Form1(bool simCheck, string language, List<string> models, string[] args)
        {
            this.language = language;
            // The resource manager is created only when it is not yet set.
            if (rm == null)
                rm = new ResourceManager("GALRALIN.Messages", typeof(Form1).Assembly);
            fmDevice = new FMDeviceWrapper();
            InitializeComponent();
            Icon = AppStyleS.AppIcon;
            progressF = new progressForm();
            checkBox_SIMstatusCheck.Checked = simCheck;

            // Keys are the values of a profile's ostate_on; FORMS_reload and
            // engineBox_SelectedIndexChanged map between a stored value and its text through this
            // table, and keys 4 and 5 are the ones UpdateSleepItems treats as custom ignition.
            engineOnOptions.Add(0, rm.GetString("Alwayson"));
            engineOnOptions.Add(1, rm.GetString("Ignition(DIN4)"));
            engineOnOptions.Add(2, rm.GetString("MovSensor"));
            engineOnOptions.Add(3, rm.GetString("PowerVoltage"));
            engineOnOptions.Add(4, rm.GetString("CustomIgnitionItem"));
            engineOnOptions.Add(5, rm.GetString("AutoIgnitionItem"));
            // A name's position in this array is the profile's sleepMode value, so the order must
            // match what the device stores.
            sleepIdxToName = new[] { "NoSleep", "Sleep", "DeepSleep", "CustomSleep", "OnlineDeepSleep", "AdvancedSleep" }
                .Select(rm.GetString).ToArray();

            foreach (HW device in HardwareVersion.GetExistingDevices())
            {
                string name = HardwareVersion.GetDeviceName(device);
                // The extension is the device name cut to letters and digits, in lower case: a
                // name "Ab-12 X" gives "ab12x" and the filter "Ab-12 X (*.ab12x)|*.ab12x".
                string ext = new string(name.Where(char.IsLetterOrDigit).ToArray()).ToLower();
                configFileFilters[device] = name + " (*." + ext + ")|*." + ext;
                // Differential files use the same extension with "d" appended, for example
                // "*.ab12xd".
                diffFileFilters[device] = name + " (*." + ext + "d)|*." + ext + "d";
                firmwareFileFilters[device] = "Firmware (*.fwp;*.bin)|*.fwp;*.bin";
                cbDevType.Items.Add(name);
            }
            if (models != null)
                comboBox12.Items.AddRange(models.ToArray());
            // With no models given, or a null list, the model label and box are hidden.
            label_Model.Visible = comboBox12.Visible = comboBox12.Items.Count > 0;

            // The defaults become the reference at once, so the new window starts with no unsaved
            // changes.
            Module1.PROFILE_default();
            Module1.PROFILE_storeReferenceFile();
            // Lays the window out for the first device type and fills it from the new configuration.
            cbDevType.SelectedIndex = 0;
        }

        public string StatusMessage
        {
            get { return tssl_Text.Text; }
            set
            {
                // From another thread the setter re-posts itself on the UI thread with BeginInvoke
                // and returns without waiting for it.
                if (InvokeRequired)
                {
                    BeginInvoke(new setStatusMessage(v => StatusMessage = v), value);
                    return;
                }
                UpdateStatus(value);
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("StatusMessage"));
            }
        }

        private void safeClose()
        {
            // Any exception from closing is swallowed, including the one a null port would raise,
            // so the disconnect and failure paths carry on.
            try
            {
                port.close();
            }
            catch (Exception)
            {
            }
        }

        private void bConnect_Click(object sender, EventArgs e)
        {
            textBox8.Text = label_SIMStatus.Text = "";
            label_SIMStatus.BackColor = Color.Empty;
            checkBox_SIMLock.Enabled = true;
            // With an open port the button acts as Disconnect: it closes the port, frees the
            // locked fields and restores the button text.
            if (port != null && port.isOpen)
            {
                safeClose();
                unlockLockedFields();
                bConnect.Text = rm.GetString("Connect");
                bBatteryOFF.Visible = false;
                UpdateStatus(rm.GetString("Disconnected"));
                return;
            }
            try
            {
                // A new port object is made on each connect from the name in the COM box; if
                // opening fails, the error text is shown in red and nothing else changes.
                port = new SerialCommunication(cbCOMport.Text);
                port.open();
            }
            catch (Exception ex)
            {
                UpdateStatus(Color.Red, ex.Message);
                return;
            }
            // A null version means the device did not answer, so the port is closed again.
            FMVersion ver = ReadVersions();
            if (ver == null)
            {
                safeClose();
                UpdateStatus(Color.Red, rm.GetString("NoAnswer"));
                return;
            }
            FW_version = ver.FWVersion;
            // ProcessVersion can reject the device, and the port may no longer be open afterwards;
            // in either case the lock and SIM steps are skipped.
            if (!ProcessVersion(ver) || !port.isOpen)
                return;
            processPlockInfo();
            UpdateSIMStatus();
            UpdateStatus(Color.Green, rm.GetString("Connected"));
        }

        private void backgroundWorker2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            UnlockGUIAfterConfig();
            progressF.setCanBeClosed = true;
            progressF.Close();
            // The || checks e.Error first, so e.Result is cast to bool only when the worker ended
            // without an exception.
            if (e.Error != null || !(bool)e.Result)
            {
                UpdateStatus(Color.Red, rm.GetString("ConfigurationReceivingError"));
                if (e.Error != null)
                    messageBoxHelperCPP.msgBoxShow(this, e.Error.Message, rm.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The window is refilled before the reference is stored, and checkForChanges runs
            // last, so a freshly received configuration shows no asterisk.
            Module1.GALRALIN_detectECODrivingEnabled(rm);
            FORMS_reload();
            Module1.PROFILE_storeReferenceFile();
            checkForChanges();
            UpdateStatus(Color.Green, rm.GetString("ConfigurationReceivedSuccessfully"));
        }

        private void firmwareUpgradeWorkerStart(bool useBundledPack, bool showProgress)
        {
            LockGUIForConfig();
            progressF.setCaptionText = rm.GetString("FirmwareUpdate");
            progressF.setCancelAvailable = false;
            progressF.setInfoText = rm.GetString("PleaseWait");
            progressF.setProgressStyle = ProgressBarStyle.Continuous;
            // The user cannot close the progress dialog while the upgrade runs; the completion
            // handler is expected to allow it.
            progressF.setCanBeClosed = false;
            progressF.setPacketCount = 100;
            progressF.setPercents = 0;
            // The worker starts before the modal dialog opens, so it runs while ShowDialog blocks;
            // with showProgress false this method returns at once.
            backgroundWorker3.RunWorkerAsync(useBundledPack);
            if (showProgress)
                progressF.ShowDialog();
        }

        private void OnFWUProgress(object sender, FWUProgressArgs e)
        {
            // Progress is cast to an int and the status goes to the window as its ToString text,
            // both through the async setters.
            SetProgressValueAsync((int)e.Progress);
            SetStatusMessageAsync(e.Status.ToString());
        }

        /// <summary>The configuration password must be typed the same twice.</summary>
        private bool validatePasswords()
        {
            // The comparison is exact and case-sensitive; two empty boxes count as a match.
            if (textBox_Password.Text == textBox_PasswordRepeat.Text)
                return true;
            messageBoxHelperCPP.msgBoxShow(this, rm.GetString("PasswordsDoNotMatch"), rm.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        /// <summary>The configuration's system info: what program made it, for which firmware.</summary>
        private unsafe void resetSystemInfo()
        {
            Module1.setText(Module1.cfg->systemInfo, "");
        }

        private unsafe void updateSystemInfo()
        {
            // For example "GALRALIN <app version> FW <firmware version>", where FW_version is the
            // one read from the device in bConnect_Click.
            Module1.setText(Module1.cfg->systemInfo, "GALRALIN " + AppStyleS.AppVersion + " FW " + FW_version);
        }

        private void fillSubVersions()
        {
            comboBox_SubVersions.Items.Clear();
            comboBox_SubVersions.Items.AddRange(HardwareVersion.GetSubVersions(HardwareVersion.Current.DeviceType));
            // Expects at least one sub-version for the current device type, because index 0 of an
            // empty list throws.
            comboBox_SubVersions.SelectedIndex = 0;
        }

        private void unlockLockedFields()
        {
            // These are the APN, server and port boxes, as FORMS_reload shows.
            textBox1.Enabled = textBox4.Enabled = textBox5.Enabled = textBox6.Enabled = textBox7.Enabled = true;
            cbAutoAPN.Enabled = bAutoAPN.Enabled = true;
            ipLock = portLock = apnLock = false;
        }

        /// <summary>Form2 edited the configuration: the window shows whether it changed.</summary>
        private void updateManilaDependencies()
        {
            checkForChanges();
        }

        /// <summary>OP edited a profile's operators: the window shows whether the configuration changed.</summary>
        private void updateProfileSwitchingWarning()
        {
            checkForChanges();
        }

        /// <summary>The Thailand card reader mode chosen in IO_evt goes into the configuration.</summary>
        private unsafe void checkForThailandMCRstatus()
        {
            // Stored as 1 for the mode on and 0 for off.
            Module1.cfg->thailandMCR = (byte)(thailandMCRmode ? 1 : 0);
            checkForChanges();
        }

        private unsafe void updateAllSleepItems()
        {
            // Profiles are numbered from 1 while the sleep boxes are indexed from 0.
            for (int n = 0; n < Module1.PROFILES; n++)
                UpdateSleepItems(Module1.getProfile(n + 1), sleepBoxes[n]);
        }

        /// <summary>
        /// Offers the sleep modes the device and the profile's custom ignition allow (CustomIgnition
        /// warns of the same): GPS speed on a device with normal sleep rules out sleep and deep sleep;
        /// GPS speed or DIN6 otherwise, RPM, wheel speed and CAN ignition rule out deep sleep.
        /// </summary>
        private unsafe void UpdateSleepItems(profile* p, ComboBox sleepBox)
        {
            // Values 4 and 5 are the custom and auto ignition options of engineOnOptions; for any
            // other engine option src and din stay 0 and add no restrictions.
            bool custom = p->ostate_on == 4 || p->ostate_on == 5;
            // Both words are read as ushorts at byte offsets from the start of the profile, given
            // by Utils.PROFILE.
            int src = custom ? *(ushort*)((byte*)p + (int)Utils.PROFILE.CUST_SLEEP_IGN_SRC) : 0;
            int din = custom ? *(ushort*)((byte*)p + (int)Utils.PROFILE.CUST_SLEEP_IGN_DIN_LOGIC) : 0;
            bool normalSleep = HardwareVersion.Current.HasNormalSleep();
            // For example, src = 256 removes both sleep and deep sleep; src = 64 on a device with
            // normal sleep removes only deep sleep; din bit 2 on a device without normal sleep
            // removes deep sleep, and sleep is already gone there.
            bool noSleep = !normalSleep || ((src & 256) != 0);
            bool noDeepSleep = ((src & 256) != 0) || (((din & 2) != 0) && !normalSleep) || ((src & (64 | 128 | 2048)) != 0);
            sleepBox.Items.Clear();
            // Only indices 1 and 2 can be dropped, so a box's item positions can differ from
            // sleepMode values, which is why sleepBox_SelectedIndexChanged looks names up in
            // sleepIdxToName.
            for (int i = 0; i < sleepIdxToName.Length; i++)
                if (!(i == 1 && noSleep) && !(i == 2 && noDeepSleep))
                    sleepBox.Items.Add(sleepIdxToName[i]);
            setSleepEnable(sleepBox, p->sleepMode);
        }

        private void OnIdSizeChanging(object sender, CancelEventArgs e)
        {
            // The change is cancelled unless the user answers Yes; closing the box counts as No.
            e.Cancel = messageBoxHelperCPP.msgBoxShow(this, rm.GetString("IdSizeChanging"), rm.GetString("Warning"),
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes;
        }

        /// <summary>Module1 -> window.</summary>
        private unsafe void FORMS_reload()
        {
            config* c = Module1.cfg;
            // Raised before any control is set, because each assignment can fire settingChanged,
            // which would otherwise write a half-filled window back into the configuration.
            reloading = true;
            textBox1.Text = Module1.getText(c->apn);
            textBox2.Text = Module1.getText(c->apnUser);
            textBox3.Text = Module1.getText(c->apnPassword);
            textBox6.Text = Module1.getText(c->server1);
            textBox7.Text = Module1.getText(c->server2);
            textBox5.Text = c->port1.ToString();
            textBox4.Text = c->port2.ToString();
            radioButton8.Checked = !(radioButton7.Checked = c->protocol1 == 0);
            radioButton10.Checked = !(radioButton9.Checked = c->protocol2 == 0);
            cbAutoAPN.Checked = c->autoAPN != 0;
            checkBox_SIMLock.Checked = c->simLock != 0;
            numericUpDown_MovSens.Value = c->movSensitivity;
            updateRecordOrder();
            checkBox17.Checked = Module1.GALRALIN_isEcoDrivingEnabled();
            checkBox18.Checked = Module1.GALRALIN_isAuthorizedIDsEnabled();
            // Both password boxes get the keyword, so validatePasswords passes for a loaded
            // configuration.
            textBox_Password.Text = textBox_PasswordRepeat.Text = Module1.getText(c->keyword);
            thailandMCRmode = c->thailandMCR != 0;
            for (int n = 0; n < Module1.PROFILES; n++)
            {
                profile* p = Module1.getProfile(n + 1);
                periodBoxes[n].Value = p->minPeriod;
                sdLogBoxes[n].Value = p->sdLogPeriod;
                timetableBoxes[n].Checked = p->logTimeEnabled != 0;
                timetable_CheckedChanged(timetableBoxes[n], p, schedButtons[n]);
                // An unknown ostate_on, or an option the box does not offer, falls back to the
                // box's first item.
                string engine = engineOnOptions.ContainsKey(p->ostate_on) ? engineOnOptions[p->ostate_on] : null;
                if (engine != null && engineBoxes[n].Items.Contains(engine))
                    engineBoxes[n].SelectedItem = engine;
                else
                    engineBoxes[n].SelectedIndex = 0;
                // Called directly because engineBox_SelectedIndexChanged returns early while
                // reloading is set.
                EngineOptionChanged(engineBoxes[n].SelectedItem, sleepBoxes[n], customIgnitionButtons[n], p, n + 1);
                UpdateSleepItems(p, sleepBoxes[n]);
            }
            reloading = false;
        }

        /// <summary>Window -> Module1, on any change of a setting that no handler of its own stores.</summary>
        private unsafe void settingChanged(object sender, EventArgs e)
        {
            // Ignores the events that FORMS_reload causes while it fills the window.
            if (reloading)
                return;
            config* c = Module1.cfg;
            Module1.setText(c->apn, textBox1.Text);
            Module1.setText(c->apnUser, textBox2.Text);
            Module1.setText(c->apnPassword, textBox3.Text);
            Module1.setText(c->server1, textBox6.Text);
            Module1.setText(c->server2, textBox7.Text);
            // When parsing fails, TryParse writes 0 into the port, so "abc" or "70000" stores port
            // 0.
            ushort.TryParse(textBox5.Text, out c->port1);
            ushort.TryParse(textBox4.Text, out c->port2);
            // A checked radioButton8 stores protocol 1, matching how FORMS_reload reads it back.
            c->protocol1 = (byte)(radioButton8.Checked ? 1 : 0);
            c->protocol2 = (byte)(radioButton10.Checked ? 1 : 0);
            c->autoAPN = (byte)(cbAutoAPN.Checked ? 1 : 0);
            c->simLock = (byte)(checkBox_SIMLock.Checked ? 1 : 0);
            c->movSensitivity = (byte)numericUpDown_MovSens.Value;
            c->recordOrder = (byte)(radioButton4.Checked ? 1 : 0);
            c->authorizedIds = (byte)(checkBox18.Checked ? 1 : 0);
            Module1.setText(c->keyword, textBox_Password.Text);
            Module1.GALRALIN_setEcoDrivingEnabled(checkBox17.Checked);
            // Only the two periods are stored here; the timetable, engine and sleep boxes have
            // handlers of their own.
            for (int n = 0; n < Module1.PROFILES; n++)
            {
                Module1.getProfile(n + 1)->minPeriod = (ushort)periodBoxes[n].Value;
                Module1.getProfile(n + 1)->sdLogPeriod = (ushort)sdLogBoxes[n].Value;
            }
            checkForChanges();
        }

        private unsafe void engineBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The profile comes from the sender's index in engineBoxes, plus 1.
            int n = Array.IndexOf(engineBoxes, sender);
            profile* p = Module1.getProfile(n + 1);
            object item = engineBoxes[n].SelectedItem;
            if (item == null || reloading)
                return;
            // The comparison uses the localized text; if "Always on" is refused for this profile,
            // the box goes back to the option for the stored ostate_on.
            if ((string)item == rm.GetString("Alwayson") && !canAlwaysOnBeSelected(p))
            {
                engineBoxes[n].SelectedItem = engineOnOptions[p->ostate_on];
                return;
            }
            EngineOptionChanged(item, sleepBoxes[n], customIgnitionButtons[n], p, n + 1);
            UpdateSleepItems(p, sleepBoxes[n]);
            checkForChanges();
        }

        private unsafe void sleepBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            int n = Array.IndexOf(sleepBoxes, sender);
            if (sleepBoxes[n].SelectedItem == null)
                return;
            // The stored value is the name's index in the full list, not in the box: a box holding
            // "NoSleep" and "CustomSleep" with the second selected stores 3.
            Module1.getProfile(n + 1)->sleepMode = (byte)Array.IndexOf(sleepIdxToName, sleepBoxes[n].SelectedItem);
            checkForChanges();
        }

        private unsafe void timetableBox_CheckedChanged(object sender, EventArgs e)
        {
            int n = Array.IndexOf(timetableBoxes, sender);
            timetable_CheckedChanged(timetableBoxes[n], Module1.getProfile(n + 1), schedButtons[n]);
            checkForChanges();
        }

        private unsafe void button_CustomIgnition_Click(object sender, EventArgs e)
        {
            int n = Array.IndexOf(customIgnitionButtons, sender);
            Module1.profile_to_configure = n + 1;
            // The dialog is modal, so the sleep items are rebuilt only after it closes, from
            // whatever ignition settings it left in the profile.
            new CustomIgnition(Module1.getProfile(n + 1)->sleepMode).ShowDialog(this);
            UpdateSleepItems(Module1.getProfile(n + 1), sleepBoxes[n]);
            checkForChanges();
        }

        private void bAutoAPN_Click(object sender, EventArgs e)
        {
            // The device picks the APN of its SIM's operator; the manual fields are cleared.
            textBox1.Text = textBox2.Text = textBox3.Text = "";
            cbAutoAPN.Checked = true;
        }

        private bool cfgChanged()
        {
            // The configuration counts as changed when the differential against the stored
            // reference holds any ids.
            return Module1.PROFILE_make_differential().Raw.Ids.Any();
        }

        /// <summary>The title tells the configuration file and whether there are unsaved changes.</summary>
        private void checkForChanges()
        {
            // For example, with file "C:\cfg\car.ab12x" and unsaved changes the title becomes the
            // Title text followed by " - car.ab12x *".
            Text = rm.GetString("Title") + (configFileName == "" ? "" : " - " + Path.GetFileName(configFileName)) + (cfgChanged() ? " *" : "");
        }

        /// <summary>The Trace5 ESP starts with authorized ids on, unless the configuration is kept.</summary>
        private unsafe void resetParamsForESP(bool keepConfiguration, bool storeReference)
        {
            // Changes nothing unless the current device is the Trace5 ESP and the configuration is
            // not being kept.
            if (keepConfiguration || !HardwareVersion.Current.IsTrace5ESP())
                return;
            Module1.cfg->authorizedIds = 1;
            // Refills the window so that the authorized ids box shows the new value.
            FORMS_reload();
            // With storeReference the changed value becomes part of the reference, so it does not
            // count as an unsaved change.
            if (storeReference)
                Module1.PROFILE_storeReferenceFile();
        }

        private unsafe void updateRecordOrder()
        {
            // A recordOrder of 0 checks radioButton3, and any other value checks radioButton4.
            radioButton4.Checked = !(radioButton3.Checked = Module1.cfg->recordOrder == 0);
        }

        private void loadCFGFile(bool silent)
        {
            try
            {
                // Reads the file named in openFileDialog1, so that name must be set before this is
                // called.
                var app = new ConfigAppLayer { dataLink = new FileIO(openFileDialog1.FileName) };
                ConfigFile cfg = new ConfigFile(app.GetConfig());
                // The configuration is reset to defaults before the file's configuration is
                // applied; if reading fails, an error box is shown and the window is left as it
                // was.
                Module1.PROFILE_default();
                Module1.PROFILE_setConfig(cfg);
            }
            catch (Exception ex)
            {
                ShowMessageBox(ex.Message, rm.GetString("Error"), MessageBoxIcon.Error);
                return;
            }
            FORMS_reload();
            // The loaded configuration becomes the reference, so the title shows the new file name
            // without an asterisk.
            Module1.PROFILE_storeReferenceFile();
            openCFGok = true;
            getCFGok = false;
            configFileName = openFileDialog1.FileName;
            checkForChanges();
            if (!silent)
                UpdateStatus(Color.Green, rm.GetString("ConfigurationLoaded"));
        }

        private void saveCFG(bool silent)
        {
            // A Trace5 ESP configuration is saved with the HCV5Lite file filter.
            HW device = HardwareVersion.Current.IsTrace5ESP() ? HW.HCV5Lite : HardwareVersion.Current.DeviceType;
            saveFileDialog1.Filter = "FM " + configFileFilters[device];
            saveFileDialog1.FileName = Path.GetFileName(configFileName);
            saveFileDialog1.Title = rm.GetString("Saveconfigurationfile");
            saveFileDialog1.RestoreDirectory = true;
            // A cancelled dialog leaves the file name, the reference and the title unchanged.
            if (saveFileDialog1.ShowDialog() != DialogResult.OK)
                return;
            var app = new ConfigAppLayer { dataLink = new FileIO(saveFileDialog1.FileName) };
            app.SetConfig(Module1.getCurrentConfig().Raw);
            // What was just written becomes the reference, so checkForChanges clears the asterisk
            // and shows the new file name.
            Module1.PROFILE_storeReferenceFile();
            configFileName = saveFileDialog1.FileName;
            checkForChanges();
            if (!silent)
                UpdateStatus(Color.Green, rm.GetString("ConfigurationSaved"));
        }
    }
}
