/*
 * Drives a configurator form's work with a device over an open serial port: applying the detected
 * hardware version, the SIM check and SIM lock after connecting, sending and reading the
 * configuration, starting a firmware upgrade, and opening the per-profile dialogs. After
 * connecting, UpdateSIMStatus starts an asynchronous SIM service and blocks on the modal progressF
 * dialog. The SIM card's Completed event runs whatever simCompletedHandler points to, moving from
 * SIMServiceCompleted to CardLockCompleted and then to ConnectCompleted, which closes the dialog.
 * Configuration transfers follow the same shape: LockGUIForConfig, a background worker guarded by
 * configLock that reports progress into progressF, then UnlockGUIAfterConfig in the completion
 * handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Text;
using Communication;
using System.Globalization;
using System.Threading;
using System.Collections.Generic;
using PelmeRa;

namespace GALRALIN
{
	public partial class Form1 : Form, INotifyPropertyChanged, IStatusDisplay
	{
		/// <summary>
		/// Returns false only when setting the device type box throws with a "CancelPressed" or
		/// missing-key message, after closing the port; any other exception from that step is
		/// swallowed and the connected state is still shown.
		/// </summary>
		private Boolean ProcessVersion(FMConfiguration.FMVersion ver)
		{
			// Detect fills HardwareVersion.Current, which fillSubVersions and processFeatures then
			// read, so it must run before them.
			PelmeRa.HardwareVersion.Current.Detect(ver.DeviceType, ver.BootloaderVersion);

			fillSubVersions();

			processFeatures(ver.HWVersion);

			if (PelmeRa.HardwareVersion.Current.DeviceType != PelmeRa.HW.UNDETECTED)
			{
				try
				{
					cbDevType.SelectedItem = PelmeRa.HardwareVersion.Current.GetDeviceName();
					// A type change in the box resets the model's features and sub-version: detect them again.
					processFeatures(ver.HWVersion);
				}
				catch (Exception ex)
				{
					// Exceptions are told apart by their Message text, so these strings must match
					// exactly what is thrown.
					if (ex.Message.Equals("CancelPressed"))
					{
						port.discardInBuffer();
						safeClose();
						return false;
					}
					else if (ex.Message.Equals("The given key was not present in the dictionary."))
					{
						port.discardInBuffer();
						safeClose();
						messageBoxHelperCPP.msgBoxShow(this, rm.GetString("WrongDeviceType"), rm.GetString("Info"),
								 System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
						return false;
					}
				}

				bConnect.Text = rm.GetString("Disconnect");
				bBatteryOFF.Visible = PelmeRa.HardwareVersion.Current.HasFeatureBattery();
			}
			else
			{
				// An undetected type closes the port and warns, but the method still falls through
				// to storing the reference profile and returns true.
				port.discardInBuffer();
				safeClose();
				messageBoxHelperCPP.msgBoxShow(this, rm.GetString("WrongDeviceType"), rm.GetString("Info"),
				  System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
				cbDevType.SelectedIndex = 0;
				// Detect left UNDETECTED, which no device type stands for: the box's type again.
				PelmeRa.HardwareVersion.Current.DeviceType = PelmeRa.HardwareVersion.GetDeviceByName(cbDevType.Text);
				fillSubVersions();
			}

			// Runs only after the device type and features are settled, so the stored reference
			// reflects the detected hardware.
			Module1.PROFILE_storeReferenceFile();
			// Keeps the form reachable by the garbage collector until this point.
			GC.KeepAlive(this);
			return true;
		}

		private void DisplaySIMStatus(SIMCard.Status status)
		{
			// The resource key is "SIM" plus the enum name, so Status.Ready looks up "SIMReady";
			// each status value needs a matching resource string.
			this.label_SIMStatus.Text = rm.GetString("SIM" + status.ToString());

			if (status == SIMCard.Status.Ready)
			{
				toolTip.SetToolTip(this.label_SIMStatus, "");
				simStatusClickable = false;
				this.label_SIMStatus.BackColor = Color.LightGreen;
			}
			else
			{
				// Non-ready statuses only change the colour; the tooltip and simStatusClickable
				// keep whatever they had before.
				this.label_SIMStatus.BackColor = Color.Salmon;
			}
		}

		private void UpdateSIMStatus()
		{
			port.discardInBuffer(); // in case we have some data in buffer

			string imei = "";
			try
			{
				// The device object must be given the port before GetIMEI, which talks through it.
				this.fmDevice.Comm = port;
				imei = this.fmDevice.GetIMEI();
				if ((imei != null) && (imei.Length > 0))
				{
					this.textBox8.Text = imei;
				}
				else
				{
					// The placeholder covers a null or empty IMEI, while imei itself keeps the
					// returned value (null or empty) and is passed to SIMCard in that form.
					this.textBox8.Text = "XXXXXXXXXXXXXXX";
				}
			}
			catch (Exception)
			{
				this.textBox8.Text = "XXXXXXXXXXXXXXX";
			}

			port.discardInBuffer(); // discard AT_cmd_answer
			// Only these device families get the SIM check; others stop after the IMEI read.
			if (PelmeRa.HardwareVersion.Current.IsPro() ||
				PelmeRa.HardwareVersion.Current.IsTcoHCV() ||
				PelmeRa.HardwareVersion.Current.IsEco() ||
				PelmeRa.HardwareVersion.Current.IsAnyOf(PelmeRa.HW.FM_TCO_LCV) ||
				PelmeRa.HardwareVersion.Current.IsTcoLCV() ||
				PelmeRa.HardwareVersion.Current.IsAnyOf(
					PelmeRa.HW.FMX2_FM5300, PelmeRa.HW.FM_TCO_HCV, PelmeRa.HW.FM_CAN_HCV, PelmeRa.HW.FM_ECO_LITE))
			{
				// The SIM check also needs the checkbox ticked and is skipped on hardware with the
				// MC610 feature.
				if (checkBox_SIMstatusCheck.Checked && (!PelmeRa.HardwareVersion.Current.HasFeatureMC610()))
				{
					this.simCard = new SIMCard(port, rm, imei, this);
					// The first step of the completion chain is set before subscribing and
					// starting, so the first Completed event is routed to SIMServiceCompleted.
					simCompletedHandler = this.SIMServiceCompleted;
					this.simCard.Completed += new EventHandler(this.SIMCardCompletedHandler);
					this.simCard.UserFeedback += new EventHandler<EventArgText>(this.SIMCardUserFeedbackHandler);
					LockGUIForConfig();
					simStatusClickable = false;
					// The service starts before ShowDialog, which blocks here until
					// ConnectCompleted closes the dialog; cancel and close are disabled, so the
					// chain is the only way out.
					this.simCard.ServiceAsync();
					progressF.setCaptionText = "Checking SIM";
					progressF.setCancelAvailable = false;
					progressF.setInfoText = rm.GetString("PleaseWait");
					progressF.setProgressStyle = ProgressBarStyle.Marquee;
					progressF.setCanBeClosed = false;
					progressF.ShowDialog();
				}
			}
		}

		/// <summary>
		/// Asks the device which connection fields are locked and disables the matching controls,
		/// leaving the three lock flags set accordingly.
		/// </summary>
		private void processPlockInfo()
		{
			char[] delimiters = new char[] { ',' };

			// The flags are cleared and the fields unlocked first, so a device without locks
			// leaves no state from an earlier connection.
			ipLock = false;
			portLock = false;
			apnLock = false;

			port.discardInBuffer();
			ParserTextLine parser = new ParserTextLine();

			try
			{
				this.unlockLockedFields();
				// The command ends with CR LF and waits up to 2000 ms for one text line.
				byte[] list = port.executeCommand("?plockinfo" + (char)13 + (char)10, parser, 2000);
				Dictionary<String, String> dict = kvParser.parse(Encoding.ASCII.GetString(list));
				if (dict.TryGetValue("plockinfo", out String lockArrayString))
				{
					// Only a five-character value is handled, e.g. "1,0,1": locks[0]="1" disables
					// the IP fields and sets ipLock, locks[1]="0" leaves the port fields,
					// locks[2]="1" locks the APN controls; any other length locks nothing.
					if (lockArrayString.Length == 5)
					{
						String[] locks = lockArrayString.Split(delimiters);
						if (locks[0].Equals("1"))
						{
							this.textBox6.Enabled = false;
							this.textBox7.Enabled = false;
							ipLock = true;
						}
						if (locks[1].Equals("1"))
						{
							this.textBox5.Enabled = false;
							this.textBox4.Enabled = false;
							portLock = true;
						}
						if (locks[2].Equals("1"))
						{
							this.textBox1.Enabled = false;
							this.cbAutoAPN.Enabled = false;
							this.bAutoAPN.Enabled = false;
							apnLock = true;
						}
					}
				}
			}
			catch (Exception)
			{
				// On any failure every field is unlocked again, so a half-applied lock state is
				// never left behind.
				this.unlockLockedFields();
			}
			port.discardInBuffer();
		}

		/// <summary>
		/// Last step of the SIM chain: clearing the handler makes later Completed events do
		/// nothing, and closing progressF releases the ShowDialog call in UpdateSIMStatus.
		/// </summary>
		private void ConnectCompleted()
		{
			this.simCompletedHandler = null;
			UnlockGUIAfterConfig();
			SetStatusMessageAsync("Connected");
			if (progressF.Visible)
			{
				progressF.setCanBeClosed = true;
				progressF.Close();
			}
		}

		/// <summary>
		/// For a ready card the handler is switched to CardLockCompleted before LockToFMAsync, so
		/// the next Completed event lands there; a false return means no lock operation started, so
		/// the chain finishes at once.
		/// </summary>
		private void SIMServiceCompleted()
		{
			SIMCard.Status status = this.simCard.SIMStatus;
			DisplaySIMStatus(status);
			if (status == SIMCard.Status.Ready)
			{
				this.simCompletedHandler = this.CardLockCompleted;
				if (!this.simCard.LockToFMAsync(this))
				{
					ConnectCompleted();
				}
			}
			else
			{
				ConnectCompleted();
			}
		}

		/// <summary>
		/// A locked card ticks the lock box and disables it so it can't be unticked; when not
		/// locked the box is enabled and its ticked state is left as it was.
		/// </summary>
		private void CardLockCompleted()
		{
			Boolean locked = this.simCard.Locked;

			if (locked)
			{
				checkBox_SIMLock.Checked = true;
			}

			this.checkBox_SIMLock.Enabled = !locked;
			ConnectCompleted();
		}

		/// <summary>
		/// Routes the SIM card's Completed event to the current step of the chain, or ignores it
		/// once the chain has ended.
		/// </summary>
		private void SIMCardCompletedHandler(Object sender, EventArgs e)
		{
			if (this.simCompletedHandler != null)
			{
				this.simCompletedHandler();
			}
		}

		private void SIMCardUserFeedbackHandler(Object sender, EventArgText e)
		{
			SetStatusMessageAsync(e.Message);
		}

		/// <summary>
		/// Password validation runs first and can stop the send without touching the port.
		/// </summary>
		private void bSendCFG_Click(object sender, EventArgs e)
		{
			if (!validatePasswords())
			{
				return;
			}

			if ((port != null) && (port.isOpen))
			{
				Module1.GALRALIN_disableUnneeded(rm);

				LockGUIForConfig();

				resetSystemInfo();
				updateSystemInfo();

				UpdateStatus("");

				progressF.setCaptionText = rm.GetString("SendingConfiguration");
				progressF.setCancelAvailable = false;
				progressF.setInfoText = rm.GetString("PleaseWait");
				progressF.setProgressStyle = ProgressBarStyle.Continuous;
				progressF.setCanBeClosed = false;
				// The dialog's packet count is the configuration's packet count plus one.
				progressF.setPacketCount = Module1.getCurrentConfig().GetPacketCount() + 1;
				progressF.setPercents = 0;
				// The argument true is handed to the worker; ShowDialog then blocks until
				// backgroundWorker1_RunWorkerCompleted closes progressF.
				this.backgroundWorker1.RunWorkerAsync(true);
				progressF.ShowDialog();
			}
			else
			{
				UpdateStatus(Color.Red, rm.GetString("SendingNotStarted"));
				messageBoxHelperCPP.msgBoxShow(this, rm.GetString("SendingNotStarted"), rm.GetString("Warning"),
					System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None);
			}
			GC.KeepAlive(this);
		}

		private void bSendFW_Click(object sender, EventArgs e)
		{
			if ((port != null) && (port.isOpen))
			{
				// FW_version must have at least three dot-separated parts for the index below.
				String[] FW_version_subVersions = FW_version.Split('.');
				if (PelmeRa.HardwareVersion.Current.IsTcoHCV())
				{
					// Parts 1 and 2 are joined and compared as text, e.g. "x.03.11" gives "0311",
					// which sorts before "0312" and triggers the warning.
					if ((FW_version_subVersions[1] + FW_version_subVersions[2]).CompareTo("0312") < 0)
					{
						messageBoxHelperCPP.msgBoxShow(this, "WARNING! It is mandatory to save configuration file and upload it to the device after FW update if you are using LCV functionality.", "WARNING",
							MessageBoxButtons.OK,MessageBoxIcon.Warning);
					}
				}

				if (PelmeRa.HardwareVersion.Current.IsTrace5ESP())
				{
					// Trace5ESP takes its filter from its own key rather than from the current
					// DeviceType.
					openFileDialog1.Filter = firmwareFileFilters[HW.Trace5ESP];
				}
				else
				{
					// Looking up a device type with no filter entry throws here.
					openFileDialog1.Filter = firmwareFileFilters[PelmeRa.HardwareVersion.Current.DeviceType];
				}
				openFileDialog1.FilterIndex = 1;
				openFileDialog1.RestoreDirectory = true;

				if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					LockGUIForConfig();
					if (!backgroundWorker3.IsBusy)
					{
						// Opening and closing the stream makes OpenFile throw now if the chosen
						// file can't be read, before the worker starts.
						Stream stream = openFileDialog1.OpenFile();
						stream.Close();
						UpdateStatus("");
						firmwareUpgradeWorkerStart(false, true);
					}
				}
				else
				{
					// Cancelling the file dialog offers the bundled firmware pack instead; the
					// first argument true selects that source.
					if (DialogResult.Yes == messageBoxHelperCPP.msgBoxShow(this, "Update from included pack?", "Update source selection",
						MessageBoxButtons.YesNo, MessageBoxIcon.Question))
					{
						UpdateStatus("");
						firmwareUpgradeWorkerStart(true, true);
					}
				}
			}
		}

		private void button9_Click(object sender, EventArgs e)
		{
			Form2 form2 = new Form2(Thread.CurrentThread.CurrentUICulture.Name, this.SMSstorageConfigurable);
			form2.ShowDialog(this);


			// Settings changed in the dialog can affect dependent controls, so they are refreshed
			// after it closes.
			this.updateManilaDependencies();

		}

		private void button10_Click(object sender, EventArgs e)
		{
			// Buttons 10, 37, 31 and 25 open the same dialog for profiles 1 to 4, with the profile
			// chosen through this shared static value.
			Module1.profile_to_configure = 1;
			OP op = new OP(Thread.CurrentThread.CurrentUICulture.Name);
			op.ShowDialog(this);
			this.updateProfileSwitchingWarning();
		}

		private void textBox5_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Only digits and Backspace reach the box; every other key is swallowed.
			if (((!Char.IsDigit(e.KeyChar)) && (e.KeyChar != (char)Keys.Back)))
			{
				e.Handled = true;
			}
		}

		private void textBox4_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (((!Char.IsDigit(e.KeyChar)) && (e.KeyChar != (char)Keys.Back)))
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Mirrored by UnlockGUIAfterConfig except for tssl_Text, which is shown here and is not
		/// hidden there.
		/// </summary>
		private void LockGUIForConfig()
		{
			this.bConnect.Enabled = false;
			this.bSendCFG.Enabled = false;
			this.bGetCFG.Enabled = false;
			this.bSendFW.Enabled = false;
			this.bBatteryOFF.Enabled = false;
			this.button19.Enabled = false;
			this.menuStrip1.Enabled = false;
			this.tssl_Text.Visible = true;
			this.button13.Enabled = false;
			this.button39.Enabled = false;
			this.button33.Enabled = false;
			this.button27.Enabled = false;
		}


		/// <summary>
		/// cfgLoadInProgress stays true while the configuration is read, and getCFGok is set once
		/// the modal dialog returns.
		/// </summary>
		private void getCFG()
		{
			cfgLoadInProgress = true;

			try
			{
				if ((port != null) && (port.isOpen))
				{
					resetSystemInfo();

					LockGUIForConfig();

					UpdateStatus("");

					progressF.setCaptionText = rm.GetString("ReceivingConfiguration");
					progressF.setCancelAvailable = false;
					progressF.setInfoText = rm.GetString("PleaseWait");
					progressF.setProgressStyle = ProgressBarStyle.Continuous;
					progressF.setCanBeClosed = false;
					progressF.setPacketCount = Module1.getCurrentConfig().GetPacketCount() + 1;
					progressF.setPercents = 0;

					this.backgroundWorker2.RunWorkerAsync(true);
					progressF.ShowDialog();
					getCFGok = true;
				}
			}
			catch (Exception ex)
			{
				port.discardInBuffer();
				// Running the worker with false makes its DoWork set a false result without
				// reading, so its completion still runs.
				this.backgroundWorker2.RunWorkerAsync(false);
				messageBoxHelperCPP.msgBoxShow(this, ex.Message, "Exception", System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error);
				getCFGok = false;
				cfgLoadInProgress = false;
			}

			cfgLoadInProgress = false;

			GC.KeepAlive(this);
		}

		private void bGetCFG_Click(object sender, EventArgs e)
		{
			getCFG();
		}

		private void radioButton4_CheckedChanged(object sender, EventArgs e)
		{

		}

		private unsafe void timetable_CheckedChanged(CheckBox timetable, profile* prof, Button button)
		{
			if (timetable.Checked)
			{
				// The log-time flag is written straight into the profile and the timetable button
				// follows the checkbox.
				prof->logTimeEnabled = 1;
				button.Enabled = true;
			}
			else
			{
				prof->logTimeEnabled = 0;
				button.Enabled = false;
			}
		}

		/// <summary>
		/// Returns true for the four ignition-type options, and shows the custom-ignition button
		/// for custom and auto ignition, or for power voltage on FM_GAMA.
		/// </summary>
		private unsafe Boolean EngineOptionChanged(Object item, ComboBox sleepBox, Button customIgnition, profile* p, int profileNr)
		{
			Boolean ret = (item == rm.GetString("CustomIgnitionItem") ||
				item == rm.GetString("Ignition(DIN4)") ||
				item == rm.GetString("PowerVoltage") ||
				item == rm.GetString("AutoIgnitionItem"));

			if (item == rm.GetString("CustomIgnitionItem") || item == rm.GetString("AutoIgnitionItem"))
			{
				customIgnition.Visible = true;
			}
			else if (PelmeRa.HardwareVersion.Current.DeviceType == HW.FM_GAMA && item == rm.GetString("PowerVoltage"))
			{
				customIgnition.Visible = true;
				p->ctrlParam = 0;
			}
			else
			{
				customIgnition.Visible = false;
				// Every other option clears ctrlParam and rebuilds the sleep list, since the
				// choice of engine source changes which sleep modes can be offered.
				p->ctrlParam = 0;

				UpdateSleepItems(p, sleepBox);
			}

			if (item != null)
			{
				// The option's display text is turned back into its key, which is stored as a
				// signed byte in ostate_on.
				p->ostate_on = (SByte)engineOnOptions.getKeyByValue(item.ToString());
			}

			return ret;
		}

		/// <summary>
		/// Sleep mode 5 blocks "Always on"; the message is shown here and the caller gets false.
		/// </summary>
		private unsafe Boolean canAlwaysOnBeSelected(profile* p)
		{
			if (p->sleepMode != 5)
			{
				return true;
			}
			messageBoxHelperCPP.msgBoxShow(this, "Can't set Engine to 'Always on' with 'Advanced sleep' enabled.", "Info",
					   System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
			return false;
		}

		private void button13_Click(object sender, EventArgs e)
		{
			Module1.profile_to_configure = 1;

			// The port is closed while the IO dialog runs and its name is passed in; it is
			// reopened afterwards only if it had been open.
			string currentCOMport = "";
			if ((port != null) && (port.isOpen))
			{
				currentCOMport = cbCOMport.Text;
				port.close();
			}

			IO_evt form = new IO_evt(this.language, currentCOMport, GodModeActivated);
			form.thailandMCRmode = this.thailandMCRmode;
			// Of the four IO dialog buttons, only this profile-1 one subscribes to IdSizeChanging.
			form.IdSizeChanging += new EventHandler<CancelEventArgs>(this.OnIdSizeChanging);
			form.setDiffFileFiltersCCC = diffFileFilters;
			form.ShowDialog(this);

			this.thailandMCRmode = form.thailandMCRmode;

			if (!currentCOMport.Equals(""))
			{
				port.open();
			}

			// The dialog may change thailandMCRmode and the IO setup, so the dependent checks and
			// sleep lists are refreshed afterwards.
			checkForThailandMCRstatus();

			updateAllSleepItems();

			updateProfileSwitchingWarning();
		}

		private void setSleepEnable(ComboBox box, int index)
		{
			// The index is mapped to a display name; if the box doesn't offer that name, the first
			// item is chosen instead.
			String item = this.sleepIdxToName[index];

			if (box.Items.Contains(item))
			{
				box.SelectedItem = item;
			}
			else
			{
				box.SelectedIndex = 0;
			}
		}

		private void setSDLogVisible(Boolean v)
		{
			// One chained assignment gives all twelve SD-log controls the same visibility.
			this.numericUpDown_SDLog1.Visible =
			this.label_SDLog1.Visible =
			this.label_SDLogS1.Visible =

			this.numericUpDown_SDLog2.Visible =
			this.label_SDLog2.Visible =
			this.label_SDLogS2.Visible =

			this.numericUpDown_SDLog3.Visible =
			this.label_SDLog3.Visible =
			this.label_SDLogS3.Visible =

			this.numericUpDown_SDLog4.Visible =
			this.label_SDLog4.Visible =
			this.label_SDLogS4.Visible = v;
		}

		private void button37_Click(object sender, EventArgs e)
		{
			Module1.profile_to_configure = 2;
			OP op = new OP(Thread.CurrentThread.CurrentUICulture.Name);
			op.ShowDialog(this);
			this.updateProfileSwitchingWarning();
		}

		private void button39_Click(object sender, EventArgs e)
		{
			Module1.profile_to_configure = 2;

			string currentCOMport = "";
			if ((port != null) && (port.isOpen))
			{
				currentCOMport = cbCOMport.Text;
				port.close();
			}

			IO_evt form = new IO_evt(this.language, currentCOMport, GodModeActivated);
			form.thailandMCRmode = this.thailandMCRmode;
			form.setDiffFileFiltersCCC = diffFileFilters;
			form.ShowDialog(this);

			this.thailandMCRmode = form.thailandMCRmode;

			if (!currentCOMport.Equals(""))
			{
				port.open();
			}

			checkForThailandMCRstatus();

			updateAllSleepItems();

			updateProfileSwitchingWarning();
		}

		private void radioButton10_CheckedChanged(object sender, EventArgs e)
		{

		}

		private void button31_Click(object sender, EventArgs e)
		{
			Module1.profile_to_configure = 3;
			OP op = new OP(Thread.CurrentThread.CurrentUICulture.Name);
			op.ShowDialog(this);
			this.updateProfileSwitchingWarning();
		}

		private void button33_Click(object sender, EventArgs e)
		{
			Module1.profile_to_configure = 3;
			string currentCOMport = "";
			if ((port != null) && (port.isOpen))
			{
				currentCOMport = cbCOMport.Text;
				port.close();
			}

			IO_evt form = new IO_evt(Thread.CurrentThread.CurrentUICulture.Name, currentCOMport, GodModeActivated);
			form.thailandMCRmode = this.thailandMCRmode;
			form.setDiffFileFiltersCCC = diffFileFilters;
			form.ShowDialog(this);

			this.thailandMCRmode = form.thailandMCRmode;

			if (!currentCOMport.Equals(""))
			{
				port.open();
			}

			checkForThailandMCRstatus();
			updateAllSleepItems();

			updateProfileSwitchingWarning();
		}

		private void radioButton8_CheckedChanged(object sender, EventArgs e)
		{

		}

		private void button25_Click(object sender, EventArgs e)
		{
			Module1.profile_to_configure = 4;
			OP op = new OP(Thread.CurrentThread.CurrentUICulture.Name);
			op.ShowDialog(this);
			this.updateProfileSwitchingWarning();
		}

		private void button27_Click(object sender, EventArgs e)
		{
			Module1.profile_to_configure = 4;
			string currentCOMport = "";
			if ((port != null) && (port.isOpen))
			{
				currentCOMport = cbCOMport.Text;
				port.close();
			}

			IO_evt form = new IO_evt(Thread.CurrentThread.CurrentUICulture.Name, currentCOMport, GodModeActivated);
			form.thailandMCRmode = this.thailandMCRmode;
			form.setDiffFileFiltersCCC = diffFileFilters;
			form.ShowDialog(this);

			this.thailandMCRmode = form.thailandMCRmode;

			if (!currentCOMport.Equals(""))
			{
				port.open();
			}

			checkForThailandMCRstatus();
			updateAllSleepItems();

			updateProfileSwitchingWarning();
		}

		private void button17_Click(object sender, EventArgs e)
		{
			Diagnostika diagnostics = new Diagnostika(Thread.CurrentThread.CurrentUICulture.Name);
			diagnostics.ShowDialog(this);
		}

		private void cbCOMport_DropDown(object sender, EventArgs e)
		{
			cbCOMport.Items.Clear();
			// The port list is rebuilt each time the box opens, and the first port is selected
			// when any exist.
			cbCOMport.Items.AddRange(GetPortNames().ToArray());

			if (cbCOMport.Items.Count != 0)
			{
				cbCOMport.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Can be called from a worker thread; Invoke runs the dialog on the UI thread and returns
		/// whatever was typed, including an empty string when nothing was entered.
		/// </summary>
		public string askPassword()
		{
			string retval;

			if (this.InvokeRequired)
			{
				retval = (String)this.Invoke(new StringDelegate(this.askPassword));
			}
			else
			{
				psw_check psw = new psw_check(Thread.CurrentThread.CurrentUICulture.Name);
				psw.ShowDialog();
				retval = psw.maskedTextBox1.Text;
			}

			return retval;
		}

		/// <summary>
		/// Scans the raw profile's IO table: entries are 20 bytes apart from PROFILE.IO, bit 0 of
		/// the first UInt16 marks the entry enabled, and the UInt16 at +16 is its ID; e.g. entry 2
		/// reads its flag at IO+40 and its ID at IO+56.
		/// </summary>
		private unsafe Boolean checkIOenabled(ushort ioID)
		{
			int i = 0;
			Boolean found = false;

			var list = new HW[] { HW.FM_EASY, HW.FM_GAMA, HW.FM_EASY_FM1200, HW.FM_EASY_FM1200_GEN };
			// These four device types only scan the first 40 entries.
			var max = PelmeRa.HardwareVersion.Current.IsAnyOf(list) ? 40 : Module1.IO_ENTRIES;
			while (i < max)
			{
				if (((*(UInt16*)((IntPtr)(Module1.profile_for_config) + (int)Utils.PROFILE.IO + i * 20)) & 1) == 1 && (*(UInt16*)((IntPtr)(Module1.profile_for_config) + (int)Utils.PROFILE.IO + i * 20 + 16)) == ioID)
				{
					found = true;
					break;
				}
				i++;
			}
			return found;
		}

		private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
		{
			ConfigHelper configHelper = null;
			int sleepTime;

			// The UI culture is set on the worker thread so resource strings fetched there use the
			// chosen language.
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(language);
			// If the other configuration worker holds configLock for longer than 50 ms, this run
			// returns false and the completion handler reports a sending error.
			Boolean lockTaken = Monitor.TryEnter(configLock, 50);
			try
			{
				if (!lockTaken)
				{
					e.Result = false;
				}
				else
				{
					ConfigFile configFile = Module1.getCurrentConfig();
					FMConfiguration.RawParameterCollection config = configFile.Raw;
					configHelper = new ConfigHelper(port, this);
					configHelper.ProgressChanged += new EventHandler<FMConfiguration.ProgressArgs>(this.SetProgressHandler);
					if (!configHelper.WriteConfig(config))
					{
						// A failed write only shows this message; e.Result is still set to true
						// further down.
						ShowMessageBox("The current configuration has too many enabled parameters. Disable some parameters and try again.", "Configuration size exceeded", System.Windows.Forms.MessageBoxIcon.Error);
					}

					configHelper.ProgressChanged -= new EventHandler<FMConfiguration.ProgressArgs>(this.SetProgressHandler);

					if (HardwareVersion.Current.IsAnyOf(HW.FM_TCO_LCV))
					{
						progressF.setInfoText = rm.GetString("AlmostDone");
						progressF.setProgressStyle = ProgressBarStyle.Marquee;
						// FM_TCO_LCV waits 2000 ms after writing, or 12000 ms when geofencing or a
						// geozone group IO is enabled.
						sleepTime = 2000;
						if (checkIOenabled((ushort)autoIOfill.eIOlist.Geofencing) || checkIOenabled((ushort)autoIOfill.eIOlist.GeozoneGroup))
						{
							sleepTime += 10000;
						}
						Thread.Sleep(sleepTime);
					}

					e.Result = true;
				}
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(configLock);
				}
			}
			GC.KeepAlive(this);
		}

		private void UnlockGUIAfterConfig()
		{
			this.bConnect.Enabled = true;
			this.bSendCFG.Enabled = true;
			this.bGetCFG.Enabled = true;
			this.bSendFW.Enabled = true;
			this.bBatteryOFF.Enabled = PelmeRa.HardwareVersion.Current.HasFeatureBattery();
			this.button19.Enabled = true;
			this.menuStrip1.Enabled = true;
			this.button13.Enabled = true;
			this.button39.Enabled = true;
			this.button33.Enabled = true;
			this.button27.Enabled = true;
		}

		private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// The GUI is unlocked and progressF closed before the result is checked, which also
			// releases the ShowDialog in bSendCFG_Click.
			UnlockGUIAfterConfig();

			this.progressF.setCanBeClosed = true;
			this.progressF.Close();
			if (e.Error != null)
			{
				UpdateStatus(Color.Red, rm.GetString("ConfigurationSendingError"));
				messageBoxHelperCPP.msgBoxShow(this, rm.GetString("ConfigurationSendingError"), rm.GetString("Error"),
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error);
				// Only a thrown error closes the port and resets the button to Connect; a false
				// result just reports the failure.
				safeClose();
				this.bConnect.Text = rm.GetString("Connect");
			}
			else if ((e.Result == null) || ((bool)e.Result == false))
			{
				UpdateStatus(Color.Red, rm.GetString("ConfigurationSendingError"));
				messageBoxHelperCPP.msgBoxShow(this, rm.GetString("ConfigurationSendingError"), rm.GetString("Error"),
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error);
			}
			else
			{
				UpdateStatus(Color.Green, rm.GetString("ConfigurationSentSuccessfully"));
			}
		}

		private void backgroundWorker2_DoWork(object sender, DoWorkEventArgs e)
		{
			Boolean lockTaken = Monitor.TryEnter(configLock, 50);
			try
			{
				// A busy lock or a null or false argument gives a false result without touching
				// the device.
				if ((!lockTaken) || (e.Argument == null) || ((Boolean)e.Argument == false))
				{
					e.Result = false;
				}
				else
				{
					Thread.CurrentThread.CurrentUICulture = new CultureInfo(language);
					progressBarValue = new object[1];
					ConfigHelper ch = new ConfigHelper(port, this);
					ch.ProgressChanged += new EventHandler<FMConfiguration.ProgressArgs>(this.SetProgressHandler);
					ConfigFile cfg = new ConfigFile(ch.ReadConfig());
					ch.ProgressChanged -= new EventHandler<FMConfiguration.ProgressArgs>(this.SetProgressHandler);

					// The profile is reset to defaults before the read configuration is applied,
					// so settings the read doesn't carry end up at their defaults.
					Module1.PROFILE_default();

					getCFGok = false;
					openCFGok = false;
					configFileName = "";

					Module1.PROFILE_setConfig(cfg);

					e.Result = true;
				}
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(configLock);
				}
			}
			GC.KeepAlive(this);
		}

		private void SetProgressHandler(object sender, FMConfiguration.ProgressArgs e)
		{
			// Raised from the worker thread while ConfigHelper reads or writes, and passes the
			// percentage straight to progressF.
			this.progressF.setPercents = e.progress;
		}

		#region IStatusDisplay Members

		public void SetProgressBarValue(int value)
		{
			try
			{
				// Any exception while setting the value is swallowed, so a failed progress update
				// never stops the caller.
				this.progressF.setPercents = value;
			}
			catch (Exception) { }
		}

		private void UpdateStatus(Color backColor, string text)
		{
			this.statusStrip_Result.BackColor = backColor;

			// colors for update status label based on the background color:
			// - red backcolor => white label text
			// - green backcolor => white label text
			// - otherwise => black label text
			if ((backColor == Color.Red) || (backColor == Color.Green))
			{
				this.statusStrip_Result.ForeColor = Color.White;
			}
			else
			{
				this.statusStrip_Result.ForeColor = Color.Black;
			}

			this.tssl_Text.Text = text;
		}

		private void UpdateStatus(string text)
		{
			// The default back colour falls into the black-text case.
			UpdateStatus(Control.DefaultBackColor, text);
		}

		#endregion
	}
}
