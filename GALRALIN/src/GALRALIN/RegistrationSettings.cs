/*
 * A settings dialog that loads the registration options from the shared native config struct
 * reached through Module1.cfg into its controls, lets the user edit them, and writes them back
 * when the form closes. On Load it builds lookup tables that map each function, source and DIN
 * enum value to its localized text, and it fills the combos only with entries the current hardware
 * supports. Choosing a function enables, disables, clears or hides the dependent controls and
 * refills the source list. Changing the source then adjusts the passenger and only-authorized
 * boxes. The handlers read those tables, so Load must run before any of them does real work.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using PelmeRa;
using AdvancedConfigurator;

namespace GALRALIN {
	public partial class RegistrationSettings : Form {
		public event EventHandler<CancelEventArgs> IdSizeChanging;

		private CheckBox checkBox_reset;
		private CheckBox checkBox_onlyAuth;
		private Button button_close;
		private Label label4;
		private NumericUpDown numericUpDown_timeout;
		private Label label3;
		private Label label2;
		private Label label1;
		/// <summary>
		/// Supplies which digital output channels exist and their display names; the output list is
		/// built from it on Load, and checked names are turned back into channels on close.
		/// </summary>
		private OutputChannel outputChan;
		private ComboBox comboBox_regSource;
		private CheckedListBox checkedListBox_output;
		/// <summary>
		/// Maps each offered function to its localized combo text and back again through
		/// getKeyByValue; the combo holds exactly these strings, so the selected text can be turned
		/// back into an enum value.
		/// </summary>
		private BiDictionary<RegFunction, string> regFunctions;
		private BiDictionary<RegSource, string> regSources;
		private BiDictionary<DinNumbers, string> dinNumbers;
		/// <summary>
		/// Reads the "GALRALIN.Messages" resources that give the display text for functions,
		/// sources and passenger DINs.
		/// </summary>
		private System.Resources.ResourceManager rm;
		private ComboBox comboBox_regFunction;
		private string smartphoneItem = null;
		private CheckBox checkBox_passengerRegistration;
		/// <summary>
		/// Text of the last function whose rules were applied without error; the catch in the
		/// function handler restores it.
		/// </summary>
		private string lastRegFunction = null;
		/// <summary>
		/// Source text captured just before fillRegSources clears the combo, so the same source can
		/// be selected again afterwards.
		/// </summary>
		private string lastRegSource = null;
		private NumericUpDown numericUpDown_buzzerDuration;
		private Label label5;
		private CheckBox checkBox_PassengerBuzz;
		private NumericUpDown numericUpDown_AlertDuration;
		private Label label6;
		private bool ignoreSourceChange = false;
		private CheckBox cbBlockingAlert;
		private TableLayoutPanel tableLayoutPanel1;
		private TableLayoutPanel tableLayoutPanel2;
		private Label lPassengerRegDIN;
		private ComboBox cbPassengerRegDIN;
		private CheckBox cbxResetPassengerID;
		private CheckBox cbDisableDeregistration;
		private CheckBox cbxUniqueIDForDualReg;
		private Label lMaxEngOn;
		private NumericUpDown nud_MaxEngOn;
		private Label lMinEngOff;
		private NumericUpDown nud_MinEngOff;

		/// <summary>
		/// If building the controls or the output channel helper throws, the form is disposed so
		/// that the controls already created are released, and then the exception is rethrown to
		/// the caller.
		/// </summary>
		public RegistrationSettings() {
			try {
				InitializeComponent();
				outputChan = new OutputChannel();
			} catch {
				Dispose();
				throw;
			}
		}
		/// <summary>
		/// The numeric value is what gets stored as a byte in cfg-&gt;regFunction, and the name
		/// forms the resource key, e.g. "RegFunction_EngineLock".
		/// </summary>
		private enum RegFunction {
			Disabled = 0,
			Registration = 1,
			MandatoryRegistration = 2,
			EngineLock = 3,
			DualRegistration = 4,
			CarSharing = 5,
			Security = 6,
			BlockingWithRest = 7,
		}
		/// <summary>
		/// Values are stored in cfg-&gt;regSource, and names form "RegSource_" resource keys; the
		/// gap after DS1971_EEROM (5) means the two wireless kinds are stored as 10 and 11.
		/// </summary>
		public enum RegSource {
			RFID_A = 0,
			RFID_B = 1,
			IButton = 2,
			Smartphone = 3,
			MagneticCard = 4,
			DS1971_EEROM = 5,
			Wireless = 10,      //Wireless reader || Passive Transponder
			Wireless_RFID = 11, //Wireless reader || RFID cards
		}

		/// <summary>
		/// Values are stored in cfg-&gt;passengerDin; DIN5 and DIN6 come after the NBLB inputs, so
		/// their stored values are 8 and 9.
		/// </summary>
		private enum DinNumbers {
			DIN1 = 1,
			DIN2 = 2,
			DIN3 = 3,
			DIN4 = 4,
			AutoReg = 5,
			NBLB1 = 6,
			NBLB2 = 7,
			DIN5 = 8,
			DIN6 = 9,
		}

		private void button_close_Click(object sender, EventArgs e) {
			Close();
		}
		/// <summary>
		/// Writes Enabled only when it would change.
		/// </summary>
		private void enableRegSource(bool enable) {
			if (comboBox_regSource.Enabled != enable) {
				comboBox_regSource.Enabled = enable;
			}
		}

		// enabling and disabling items according to the selected mode
		private void comboBox_regFunction_SelectedIndexChanged(object sender, EventArgs e) {
			// Nothing is selected while the combo is being filled or has no items, and the handler
			// has no mode rules to apply in that case.
			if (comboBox_regFunction.SelectedItem == null) {
				return;
			}
			// The controls that the Disabled and Security branches below turn off, and that the
			// general branch turns back on.
			var control_list = new List<Control>();
			control_list.Add(checkedListBox_output);

			var skip = false;
			// SelectedItem is typed object, so == compares references here; the combo items are
			// the strings taken from regFunctions in Load. The unique-ID option is kept only in
			// dual registration; in every other mode it is also unchecked.
			if (regFunctions.ContainsKey(RegFunction.DualRegistration) && (comboBox_regFunction.SelectedItem == regFunctions[RegFunction.DualRegistration])) {
				// if Dual registration enable unique id
				cbxUniqueIDForDualReg.Enabled = true;
			} else {
				cbxUniqueIDForDualReg.Enabled = false;
				cbxUniqueIDForDualReg.Checked = false;
			}
			// In Disabled mode the output list stays visible but cannot be edited.
			if (comboBox_regFunction.SelectedItem == regFunctions[RegFunction.Disabled]) {
				label2.Visible = true;
				checkedListBox_output.Visible = true;
				// all outputs are disabled in disabled mode selected and the user can not edit them
				foreach (Control c in control_list) {
					c.Enabled = false;
				}
				skip = true;
			}
			// When the hardware has a security output, that mode hides the output list and forces
			// the source to iButton.
			if ((!skip) && HardwareVersion.Current.HasSecurityDout() && (comboBox_regFunction.SelectedItem == regFunctions[RegFunction.Security])) {
				foreach (Control c in control_list) {
					c.Enabled = false;
				}
				label2.Visible = false;
				checkedListBox_output.Visible = false;
				skip = true;
				// Picks the entry whose text is exactly "iButton"; if there is none, IndexOf gives
				// −1 and the selection is cleared. The fillRegSources call below keeps whichever
				// source is selected at that point, if it is still offered.
				comboBox_regSource.SelectedIndex = comboBox_regSource.Items.IndexOf("iButton");
			}
			if (!skip) {
				label2.Visible = true;
				checkedListBox_output.Visible = true;
				foreach (Control c in control_list) {
					c.Enabled = true;
				}
				skip = true;
			}
			try {
				// These two are switched on for every mode here, and only the CarSharing case
				// turns them off again.
				numericUpDown_timeout.Enabled = true;
				checkBox_reset.Enabled = true;
				ignoreSourceChange = true;
				// Refilling sets SelectedIndex again, which runs
				// comboBox_regSource_SelectedIndexChanged, so the passenger options follow the
				// newly chosen function.
				fillRegSources();
				ignoreSourceChange = false;
				//chaning reg functios enable or disable based on register function
				switch (regFunctions.getKeyByValue((string)comboBox_regFunction.SelectedItem)) {
					case RegFunction.Disabled:
						//e' diverso perche in Disabilitato appunto non fa registrazione
						enableRegSource(false);
						numericUpDown_buzzerDuration.Enabled = true;
						// Passenger registration can be used only with an iButton, DS1971_EEROM or
						// Wireless_RFID source; with any other source the box is disabled, but its
						// checked state is kept.
						checkBox_passengerRegistration.Enabled =
							isRegSource(RegSource.IButton) ||
							isRegSource(RegSource.DS1971_EEROM) ||
							isRegSource(RegSource.Wireless_RFID)
						;
						numericUpDown_AlertDuration.Enabled = false;
						cbBlockingAlert.Enabled = false;
						cbBlockingAlert.Checked = false;//the Alert duration associated with cbBlockingAlert control
						cbDisableDeregistration.Enabled = false;
						// On VCM4 hardware the buzzer duration is never editable in this mode.
						if (HardwareVersion.Current.DeviceType == HW.VCM4) {
							numericUpDown_buzzerDuration.Enabled = false;
						}
						nud_MaxEngOn.Visible = false;
						lMaxEngOn.Visible = false;
						nud_MinEngOff.Visible = false;
						lMinEngOff.Visible = false;
						break;
					case RegFunction.Registration:
						enableRegSource(true);
						numericUpDown_buzzerDuration.Enabled = true;
						checkBox_passengerRegistration.Enabled =
							isRegSource(RegSource.IButton) ||
							isRegSource(RegSource.DS1971_EEROM) ||
							isRegSource(RegSource.Wireless_RFID)
						;
						cbBlockingAlert.Enabled = false;
						cbBlockingAlert.Checked = false;//the Alert duration associated with cbBlockingAlert control
						numericUpDown_AlertDuration.Enabled = true;
						cbDisableDeregistration.Enabled = false;
						if (HardwareVersion.Current.DeviceType == HW.VCM4) {
							numericUpDown_buzzerDuration.Enabled = false;
							numericUpDown_AlertDuration.Enabled = false;
						}
						nud_MaxEngOn.Visible = false;
						lMaxEngOn.Visible = false;
						nud_MinEngOff.Visible = false;
						lMinEngOff.Visible = false;
						break;
					case RegFunction.MandatoryRegistration:
						enableRegSource(true);
						numericUpDown_buzzerDuration.Enabled = true;
						checkBox_passengerRegistration.Enabled =
							isRegSource(RegSource.IButton) ||
							isRegSource(RegSource.DS1971_EEROM) ||
							isRegSource(RegSource.Wireless_RFID)
						;
						numericUpDown_AlertDuration.Enabled = false;
						// The blocking alert is enabled unless the device is the Eco5w 4+4 NBLB
						// variant without a second DOUT; in that one case its previous Enabled
						// state is left unchanged.
						if (!HardwareVersion.Current.IsAnyOf(HW.Eco5w_4Plus4_WITH_NBLB) ||
							HardwareVersion.Current.IsEco5wDOUT(2)) {
							cbBlockingAlert.Enabled = true;
						}
						// The alert duration is editable only while the blocking alert is checked,
						// the same rule that cbBlockingAlert_CheckedChanged keeps.
						numericUpDown_AlertDuration.Enabled = cbBlockingAlert.Checked;
						cbDisableDeregistration.Enabled = false;
						nud_MaxEngOn.Visible = false;
						lMaxEngOn.Visible = false;
						nud_MinEngOff.Visible = false;
						lMinEngOff.Visible = false;
						break;
					case RegFunction.EngineLock:
						enableRegSource(true);
						//i checkbox in modalità engine lock non sono editabili
						numericUpDown_buzzerDuration.Enabled = false;
						// Unchecking fires checkBox_passengerRegistration_CheckedChanged, which
						// disables the DIN controls and clears the passenger buzz.
						checkBox_passengerRegistration.Checked = false;
						checkBox_passengerRegistration.Enabled = false;
						numericUpDown_AlertDuration.Enabled = false;
						cbBlockingAlert.Enabled = false;
						cbBlockingAlert.Checked = false;//the Alert duration associated with cbBlockingAlert control
						cbDisableDeregistration.Enabled = false;
						nud_MaxEngOn.Visible = false;
						lMaxEngOn.Visible = false;
						nud_MinEngOff.Visible = false;
						lMinEngOff.Visible = false;
						break;
					case RegFunction.DualRegistration:
						enableRegSource(false);
						numericUpDown_buzzerDuration.Enabled = false;
						checkBox_passengerRegistration.Checked = false;
						checkBox_passengerRegistration.Enabled = false;
						numericUpDown_AlertDuration.Enabled = false;
						cbBlockingAlert.Enabled = false;
						cbBlockingAlert.Checked = false;//the Alert duration associated with cbBlockingAlert control
						cbDisableDeregistration.Enabled = true;
						nud_MaxEngOn.Visible = false;
						lMaxEngOn.Visible = false;
						nud_MinEngOff.Visible = false;
						lMinEngOff.Visible = false;
						break;
					case RegFunction.CarSharing:
						enableRegSource(false);
						numericUpDown_buzzerDuration.Enabled = false;
						checkBox_passengerRegistration.Checked = false;
						checkBox_passengerRegistration.Enabled = false;
						numericUpDown_AlertDuration.Enabled = false;
						cbBlockingAlert.Enabled = false;
						cbBlockingAlert.Checked = false;//the Alert duration associated with cbBlockingAlert control
						cbDisableDeregistration.Enabled = true;
						// Car sharing is the only mode that also locks the timeout and the reset
						// option.
						numericUpDown_timeout.Enabled = false;
						checkBox_reset.Enabled = false;
						nud_MaxEngOn.Visible = false;
						lMaxEngOn.Visible = false;
						nud_MinEngOff.Visible = false;
						lMinEngOff.Visible = false;
						break;
					case RegFunction.Security:
						enableRegSource(true);
						numericUpDown_buzzerDuration.Enabled = true;
						checkBox_passengerRegistration.Checked = false;
						checkBox_passengerRegistration.Enabled = false;
						cbBlockingAlert.Enabled = true;
						numericUpDown_AlertDuration.Enabled = cbBlockingAlert.Checked;
						cbDisableDeregistration.Enabled = false;
						// The engine-on and engine-off limits are shown only in Security mode and
						// are hidden in every other mode.
						nud_MaxEngOn.Visible = true;
						lMaxEngOn.Visible = true;
						nud_MinEngOff.Visible = true;
						lMinEngOff.Visible = true;
						break;
					// Every other named RegFunction has its own case, so BlockingWithRest is the
					// only named value that lands here; passenger registration stays enabled
					// whatever the source is.
					default:
						enableRegSource(false);
						numericUpDown_buzzerDuration.Enabled = false;
						checkBox_passengerRegistration.Enabled = true;
						numericUpDown_AlertDuration.Enabled = false;
						cbBlockingAlert.Enabled = false;
						cbBlockingAlert.Checked = false;//the Alert duration associated with cbBlockingAlert control
						cbDisableDeregistration.Enabled = false;
						nud_MaxEngOn.Visible = false;
						lMaxEngOn.Visible = false;
						nud_MinEngOff.Visible = false;
						lMinEngOff.Visible = false;
						break;
				}
				// These run after the switch because they read the enabled and checked states that
				// the case has just set.
				UpdatePassengerBuzz();
				UpdateOnlyAuthorized();
				lastRegFunction = comboBox_regFunction.Text;
				if (!cbDisableDeregistration.Enabled) {
					cbDisableDeregistration.Checked = false;
				}
			} catch (Exception) {
				// If anything above throws, the selection goes back to the last function that
				// applied cleanly, or to Disabled. Setting SelectedItem runs this handler again
				// for that item.
				comboBox_regFunction.SelectedItem =
					lastRegFunction ??
					regFunctions[RegFunction.Disabled];
			}

			// When the mode locks the source, any source except iButton or DS1971_EEROM is
			// replaced by the first entry. For example, in CarSharing with Smartphone selected,
			// the selection jumps to index 0, while iButton is kept.
			if (!comboBox_regSource.Enabled && (
				(comboBox_regSource.SelectedItem == null) ||
				((comboBox_regSource.SelectedItem != regSources[RegSource.IButton]) &&
				(comboBox_regSource.SelectedItem != regSources[RegSource.DS1971_EEROM])))) {
				comboBox_regSource.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// The passenger buzz is allowed only in mandatory registration with passenger registration
		/// checked, and not on VCM4; in every other case it is also unchecked.
		/// </summary>
		private void UpdatePassengerBuzz() {
			if (regFunctions.getKeyByValue((string)comboBox_regFunction.SelectedItem) == RegFunction.MandatoryRegistration
				&& checkBox_passengerRegistration.Checked && HardwareVersion.Current.DeviceType != HW.VCM4) {
				checkBox_PassengerBuzz.Enabled = true;
			} else {
				checkBox_PassengerBuzz.Checked = false;
				checkBox_PassengerBuzz.Enabled = false;
			}
		}

		/// <summary>
		/// The DIN selector is always shown. The DIN choice and the passenger-ID reset can be
		/// edited only while passenger registration is checked.
		/// </summary>
		private void updatePassengerDinControls() {
			lPassengerRegDIN.Visible = true;
			cbPassengerRegDIN.Visible = true;
			cbPassengerRegDIN.Enabled = checkBox_passengerRegistration.Checked;
			cbxResetPassengerID.Enabled = checkBox_passengerRegistration.Checked;
		}

		private void comboBox_regSource_SelectedIndexChanged(object sender, EventArgs e) {
			// In mandatory registration and engine lock, the source decides both passenger
			// registration and the only-authorized choice. An unsupported source forces
			// only-authorized on and passenger registration off.
			if (
				isRegFunction(RegFunction.MandatoryRegistration) ||
				isRegFunction(RegFunction.EngineLock)) {
				var passengerEnabled = isRegSource(RegSource.IButton) ||
					isRegSource(RegSource.DS1971_EEROM) ||
					isRegSource(RegSource.Wireless_RFID)
				;
				checkBox_passengerRegistration.Enabled = passengerEnabled;
				checkBox_onlyAuth.Enabled = passengerEnabled;
				if (!passengerEnabled) {
					checkBox_passengerRegistration.Checked = false;
					checkBox_onlyAuth.Checked = true;
				}
				// Same hardware rule as in the MandatoryRegistration case: the NBLB variant
				// without a second DOUT gets no blocking alert.
				if (HardwareVersion.Current.IsAnyOf(HW.Eco5w_4Plus4_WITH_NBLB) &&
					!HardwareVersion.Current.IsEco5wDOUT(2)) {
					cbBlockingAlert.Enabled = false;
				}
			} else if (regFunctions.ContainsKey(RegFunction.DualRegistration) && comboBox_regFunction.SelectedItem == regFunctions[RegFunction.DualRegistration]) {
				checkBox_passengerRegistration.Enabled = false;
				checkBox_passengerRegistration.Checked = false;
			} else {
				checkBox_passengerRegistration.Enabled =
					isRegSource(RegSource.IButton) ||
					isRegSource(RegSource.DS1971_EEROM) ||
					isRegSource(RegSource.Wireless_RFID)
				;
			}
		}

		/// <summary>
		/// Matches the combo's displayed text against the localized name. Any exception, for
		/// example from regFunctions not yet being built before Load, counts as no match.
		/// </summary>
		private bool isRegFunction(RegFunction f) {
			try {
				return regFunctions.ContainsKey(f) && (comboBox_regFunction.Text == regFunctions[f]);
			} catch (Exception) {
				return false;
			}
		}
		/// <summary>
		/// Matches the displayed source text against the localized name; any exception from the
		/// lookup counts as no match.
		/// </summary>
		private bool isRegSource(RegSource r) {
			try {
				return comboBox_regSource.Text == regSources[r];
			} catch (Exception) {
				return false;
			}
		}
		/// <summary>
		/// True for the modes that check the authorization list: mandatory registration only when
		/// only-authorized is checked, and engine lock and dual registration always.
		/// </summary>
		private bool usingAuthList() {
			return
				(isRegFunction(RegFunction.MandatoryRegistration) && checkBox_onlyAuth.Checked) ||
				isRegFunction(RegFunction.EngineLock) ||
				isRegFunction(RegFunction.DualRegistration);
		}
		private void checkBox_onlyAuth_CheckedChanged(object sender, EventArgs e) {
		}

		/// <summary>
		/// Keeps the alert duration editable only while the blocking alert is on.
		/// </summary>
		private void cbBlockingAlert_CheckedChanged(object sender, EventArgs e) {
			numericUpDown_AlertDuration.Enabled = cbBlockingAlert.Checked;
		}

		/// <summary>
		/// The reset option and the passenger-ID reset exclude each other. Checking reset clears
		/// the passenger-ID reset, and disables it while passenger registration is on. Without
		/// passenger registration, updatePassengerDinControls already keeps it disabled.
		/// </summary>
		private void checkBox_reset_CheckedChanged(object sender, EventArgs e) {
			if (checkBox_passengerRegistration.Checked) {
				cbxResetPassengerID.Enabled = !checkBox_reset.Checked;
			}
			if (checkBox_reset.Checked) {
				cbxResetPassengerID.Checked = false;
			}
		}
		/// <summary>
		/// The counterpart of checkBox_reset_CheckedChanged: a checked passenger-ID reset unchecks
		/// and locks the general reset.
		/// </summary>
		private void cbxResetPassengerID_CheckedChanged(object sender, EventArgs e) {
			checkBox_reset.Enabled = !cbxResetPassengerID.Checked;
			if (cbxResetPassengerID.Checked) {
				checkBox_reset.Checked = false;
			}
		}
		private void enableDeregistration(bool enable) {
			numericUpDown_timeout.Enabled = enable;
		}

		/// <summary>
		/// Turning deregistration off locks the timeout value.
		/// </summary>
		private void cbDisableDeregistration_CheckedChanged(object sender, EventArgs e) {
			enableDeregistration(!((CheckBox)sender).Checked);
		}

		/// <summary>
		/// Only-authorized is a choice in mandatory registration; the modes that always check the
		/// list show it checked, the others unchecked.
		/// </summary>
		private void UpdateOnlyAuthorized() {
			checkBox_onlyAuth.Enabled = isRegFunction(RegFunction.MandatoryRegistration);
			if (!checkBox_onlyAuth.Enabled) {
				checkBox_onlyAuth.Checked = usingAuthList();
			}
		}

		/// <summary>
		/// Lists the sources the device reads, keeping the selection where it is still offered.
		/// </summary>
		private void fillRegSources() {
			// Each source is offered only if its IO id is available or the hardware has the
			// matching feature. iButton and DS1971_EEROM both depend on 1-Wire, and both wireless
			// kinds depend on BLE.
			var available = new Dictionary<RegSource, bool> {
				{ RegSource.RFID_A, IO_id.IsAvailable(171) },
				{ RegSource.RFID_B, IO_id.IsAvailable(172) },
				{ RegSource.IButton, HardwareVersion.Current.Has1Wire() },
				{ RegSource.Smartphone, HardwareVersion.Current.HasBluetooth() },
				{ RegSource.MagneticCard, IO_id.IsAvailable(581) || IO_id.IsAvailable(617) },
				{ RegSource.DS1971_EEROM, HardwareVersion.Current.Has1Wire() },
				{ RegSource.Wireless, HardwareVersion.Current.HasFeatureBLE() },
				{ RegSource.Wireless_RFID, HardwareVersion.Current.HasFeatureBLE() },
			};
			// Captured before Items.Clear, because clearing the items also clears the text.
			lastRegSource = comboBox_regSource.Text;
			comboBox_regSource.Items.Clear();
			foreach (var source in available) {
				if (source.Value) {
					comboBox_regSource.Items.Add(regSources[source.Key]);
				}
			}
			// Keeps the previous source if it is still listed, otherwise the first entry. For
			// example, a source that is no longer offered gives IndexOf −1, which becomes 0. An
			// empty list gives Count − 1 = −1, so nothing is selected.
			comboBox_regSource.SelectedIndex = Math.Min(Math.Max(comboBox_regSource.Items.IndexOf(lastRegSource), 0), comboBox_regSource.Items.Count - 1);
		}

		private unsafe void RegistrationSettings_Load(object sender, EventArgs e) {
			config* cfg = Module1.cfg;
			// The lookup tables are built here rather than in the constructor. Until Load runs,
			// handlers that use them either fail or treat every check as no match.
			rm = new System.Resources.ResourceManager("GALRALIN.Messages", typeof(RegistrationSettings).Assembly);
			regSources = new BiDictionary<RegSource, string>();
			foreach (RegSource source in Enum.GetValues(typeof(RegSource))) {
				regSources.Add(source, rm.GetString("RegSource_" + source));
			}
			// Disabled, Registration and MandatoryRegistration are always offered; every other
			// function depends on one hardware check.
			var offered = new Dictionary<RegFunction, bool> {
				{ RegFunction.Disabled, true },
				{ RegFunction.Registration, true },
				{ RegFunction.MandatoryRegistration, true },
				{ RegFunction.EngineLock, IO_id.IsAvailable(405) },
				{ RegFunction.DualRegistration, HardwareVersion.Current.Has1Wire() },
				{ RegFunction.CarSharing, HardwareVersion.Current.HasBluetooth() },
				{ RegFunction.Security, HardwareVersion.Current.HasSecurityDout() },
				{ RegFunction.BlockingWithRest, HardwareVersion.Current.HasRegWithRest() },
			};
			regFunctions = new BiDictionary<RegFunction, string>();
			foreach (var function in offered) {
				if (function.Value) {
					regFunctions.Add(function.Key, rm.GetString("RegFunction_" + function.Key));
					comboBox_regFunction.Items.Add(regFunctions[function.Key]);
				}
			}
			var dinIOs = new Dictionary<DinNumbers, int> {
				{ DinNumbers.DIN1, 2 }, { DinNumbers.DIN2, 3 }, { DinNumbers.DIN3, 4 }, { DinNumbers.DIN4, 5 }, { DinNumbers.DIN5, 988 }, { DinNumbers.DIN6, 989 },
			};
			dinNumbers = new BiDictionary<DinNumbers, string>();
			foreach (DinNumbers din in Enum.GetValues(typeof(DinNumbers))) {
				bool nblb = din == DinNumbers.NBLB1 || din == DinNumbers.NBLB2;
				if (dinIOs.ContainsKey(din) ? IO_id.IsAvailable(dinIOs[din]) : !nblb || HardwareVersion.Current.IsAnyOf(HW.Eco5w_4Plus4_WITH_NBLB)) {
					dinNumbers.Add(din, rm.GetString("PassengerDIN_" + din));
					cbPassengerRegDIN.Items.Add(dinNumbers[din]);
				}
			}
			foreach (OutputChannel.Channel channel in new[] { OutputChannel.Channel.DOUT1, OutputChannel.Channel.DOUT2, OutputChannel.Channel.DOUT3, OutputChannel.Channel.DOUT4 }) {
				if (outputChan.isChannelAvailable(channel)) {
					// A channel whose integer value is n uses bit n−1 of regOutputs. For example,
					// regOutputs 5 (binary 101) starts the channels with values 1 and 3 checked.
					checkedListBox_output.Items.Add(outputChan.getChannelName(channel), (cfg->regOutputs & (1 << ((int)channel - 1))) != 0);
				}
			}
			// regFlags packs eight options, one bit each: 1 reset, 2 only authorized, 4 passenger
			// registration, 8 passenger buzz, 16 blocking alert, 32 passenger-ID reset, 64
			// deregistration disabled, 128 unique ID for dual registration. FormClosing writes the
			// same layout back.
			checkBox_reset.Checked = (cfg->regFlags & 1) != 0;
			checkBox_onlyAuth.Checked = (cfg->regFlags & 2) != 0;
			checkBox_passengerRegistration.Checked = (cfg->regFlags & 4) != 0;
			checkBox_PassengerBuzz.Checked = (cfg->regFlags & 8) != 0;
			cbBlockingAlert.Checked = (cfg->regFlags & 16) != 0;
			cbxResetPassengerID.Checked = (cfg->regFlags & 32) != 0;
			cbDisableDeregistration.Checked = (cfg->regFlags & 64) != 0;
			cbxUniqueIDForDualReg.Checked = (cfg->regFlags & 128) != 0;
			// A stored DIN that this hardware does not offer leaves the selector empty. On close,
			// an empty selector leaves cfg->passengerDin as it was.
			cbPassengerRegDIN.SelectedItem = dinNumbers.ContainsKey((DinNumbers)cfg->passengerDin) ? dinNumbers[(DinNumbers)cfg->passengerDin] : null;
			// Stored values above the control's maximum are clamped to it, e.g. a timeout of 40000
			// is shown as 30000, because NumericUpDown rejects values outside its range.
			numericUpDown_timeout.Value = Math.Min(numericUpDown_timeout.Maximum, cfg->regTimeout);
			// The buzzer is stored in tenths of the displayed unit and clamped to 0.1–25. For
			// example, a stored 25 shows as 2.5, and a stored 0 shows as the 0.1 minimum.
			numericUpDown_buzzerDuration.Value = Math.Max(numericUpDown_buzzerDuration.Minimum, Math.Min(numericUpDown_buzzerDuration.Maximum, cfg->buzzerDuration / 10m));
			numericUpDown_AlertDuration.Value = Math.Max(numericUpDown_AlertDuration.Minimum, Math.Min(numericUpDown_AlertDuration.Maximum, cfg->alertDuration));
			nud_MaxEngOn.Value = Math.Min(nud_MaxEngOn.Maximum, cfg->maxEngineOn);
			nud_MinEngOff.Value = Math.Min(nud_MinEngOff.Maximum, cfg->minEngineOff);
			updatePassengerDinControls();
			// The source first: choosing the function keeps it and applies the mode's rules.
			if (regSources.ContainsKey((RegSource)cfg->regSource)) {
				comboBox_regSource.Items.Add(regSources[(RegSource)cfg->regSource]);
				comboBox_regSource.SelectedIndex = 0;
			}
			// A stored function that this device does not offer falls back to Disabled. Selecting
			// it runs the function handler, which applies the mode rules to every value loaded
			// above.
			comboBox_regFunction.SelectedItem = regFunctions.ContainsKey((RegFunction)cfg->regFunction) ? regFunctions[(RegFunction)cfg->regFunction] : regFunctions[RegFunction.Disabled];
		}

		private unsafe void RegistrationSettings_FormClosing(object sender, FormClosingEventArgs e) {
			config* cfg = Module1.cfg;
			// The selected text is turned back into the enum value, which is stored as a byte.
			cfg->regFunction = (byte)regFunctions.getKeyByValue((string)comboBox_regFunction.SelectedItem);
			// With no source selected, the previously stored source is kept.
			if (comboBox_regSource.SelectedItem != null) {
				cfg->regSource = (byte)regSources.getKeyByValue((string)comboBox_regSource.SelectedItem);
			}
			byte outputs = 0;
			foreach (object item in checkedListBox_output.CheckedItems) {
				// Rebuilds the bitmask from scratch using the same bit-per-channel layout that
				// Load reads, so unchecked or unlisted channels are stored as 0.
				outputs |= (byte)(1 << ((int)outputChan.getChannel((string)item) - 1));
			}
			cfg->regOutputs = outputs;
			cfg->regFlags = (byte)((checkBox_reset.Checked ? 1 : 0) |
				(checkBox_onlyAuth.Checked ? 2 : 0) |
				(checkBox_passengerRegistration.Checked ? 4 : 0) |
				(checkBox_PassengerBuzz.Checked ? 8 : 0) |
				(cbBlockingAlert.Checked ? 16 : 0) |
				(cbxResetPassengerID.Checked ? 32 : 0) |
				(cbDisableDeregistration.Checked ? 64 : 0) |
				(cbxUniqueIDForDualReg.Checked ? 128 : 0));
			if (cbPassengerRegDIN.SelectedItem != null) {
				cfg->passengerDin = (byte)dinNumbers.getKeyByValue((string)cbPassengerRegDIN.SelectedItem);
			}
			cfg->regTimeout = (ushort)numericUpDown_timeout.Value;
			// The reverse of the load scaling: 2.5 is stored as 25, and the 25 maximum is stored
			// as 250, which still fits in a byte.
			cfg->buzzerDuration = (byte)(numericUpDown_buzzerDuration.Value * 10);
			cfg->alertDuration = (ushort)numericUpDown_AlertDuration.Value;
			cfg->maxEngineOn = (ushort)nud_MaxEngOn.Value;
			cfg->minEngineOff = (ushort)nud_MinEngOff.Value;
		}

		/// <summary>
		/// The function handler has not run yet when nothing is selected, so the buzz rule is
		/// skipped until a mode is chosen.
		/// </summary>
		private void checkBox_passengerRegistration_CheckedChanged(object sender, EventArgs e) {
			updatePassengerDinControls();
			if (comboBox_regFunction.SelectedItem != null) {
				UpdatePassengerBuzz();
			}
		}

		private void checkBox_PassengerBuzz_CheckedChanged(object sender, EventArgs e) {
		}

		private void cbPassengerRegDIN_SelectedIndexChanged(object sender, EventArgs e) {
		}

		private void numericUpDown_AlertDuration_ValueChanged(object sender, EventArgs e) {
		}
	}
}
