/*
 * Runs a device firmware update on a background worker and then checks it after the device
 * reboots. DoWork holds configLock throughout. It picks a stream (a user-chosen file, an embedded
 * ReleasePack.fwp package or an embedded image named in firmwareNames), reads versions and states
 * through fmDevice, and calls UpdateFirmware. It then polls GetPortNames until the port disappears
 * and returns, reopens the port and compares the versions read back with those UpdateFirmware
 * reported. Helpers such as ShowMessageBox and GetPortNames marshal onto the UI thread so the
 * worker can call them, and RunWorkerCompleted turns e.Error or e.Result into an error status
 * before closing the port and the progress form. The remaining handlers filter keystrokes, switch
 * the battery off, open a schedule dialog per profile and filter engine-on choices by hardware
 * type.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Communication;
using PelmeRa;
using System.Globalization;
using System.Collections;
using System.Text;

namespace GALRALIN
{
    public partial class Form1 : Form, IStatusDisplay, INotifyPropertyChanged
    {
        private Button bConnect;
        private OpenFileDialog openFileDialog1;
        private Button bBatteryOFF;
        private ToolStripStatusLabel tssl_Text;
        /// <summary>
        /// Read by the worker after flashing; when unchecked, an extra completion notice is shown
        /// before the port wait, but the version check after reconnect still runs.
        /// </summary>
        private CheckBox checkBox_checkVersion;

        /// <summary>
        /// Shared localized string table; every user-visible text here is looked up by key, and
        /// ResourceManager.GetString gives null for a key it cannot find.
        /// </summary>
        private static ResourceManager rm;

        /// <summary>
        /// Maps a hardware type to the name of an embedded firmware resource, used when the worker
        /// is asked for built-in firmware and no ReleasePack.fwp is embedded; a type not listed
        /// makes the lookup throw KeyNotFoundException, which reaches RunWorkerCompleted as
        /// e.Error.
        /// </summary>
        public static Dictionary<HW, string> firmwareNames = new Dictionary<HW, string>()
        {
            { HW.HW_2_4, "stm32-daughter_2.4.4MT.bin" },
            { HW.HW_2_6, "ACv2.6.1.bin" },
            { HW.HW_3_3, "ACv3.3.2.bin" },
            { HW.HW_5_3_B, "ACv5.3.2.bin" },
            { HW.HW_5_3_D, "ACv5.3.2MTD.bin" },
            { HW.HW_5_3_E, "ACv5.3.2MTE.bin" },
            { HW.HW_5_3_F, "ACv5.3.2MTF.bin" },
            { HW.HW_5_3_G, "ACv5.3.2MTG.bin" },
            { HW.HW_6_3_C, "ACv6.3.2MTC1.bin" },
        };


        /// <summary>
        /// Connection to the device; the worker binds it to fmDevice.Comm, matches its portName
        /// against enumerated ports to detect the reboot, and reopens it afterwards.
        /// </summary>
        private ICommunication port;
        /// <summary>
        /// Protocol wrapper through which every version read and the update itself go; each reader
        /// below reassigns Comm to port before using it.
        /// </summary>
        readonly FMDeviceWrapper fmDevice;
        /// <summary>
        /// Firmware version known before the update; in single-image mode the version read after
        /// reboot is compared with it to tell an unchanged version from an updated one.
        /// </summary>
        private string FW_version;

        /// <summary>
        /// DINs plus other options for engine on sources
        /// </summary>
        private BiDictionary<int, string> engineOnOptions = new BiDictionary<int, string>();

        /// <summary>
        /// Held for the whole worker run, so any other code locking on it waits until flashing, the
        /// reboot wait and the check have finished.
        /// </summary>
        private object configLock = new object();

        /// <summary>
        /// Layer for connection state, communication with FW update library due to different time
        /// </summary>
        public progressForm progressF;

        /// <summary>
        /// Culture name applied to the worker thread so resource lookups made there come back in
        /// the chosen language.
        /// </summary>
        public string language;

        /// <summary>
        /// Returns, in system enumeration order, the ports that appear both in PortFactory's list
        /// and in Sys.GetSTMPorts. Called from a non-UI thread, it re-enters itself through a
        /// blocking Invoke so the lookup runs on the UI thread; the worker polls it once per second
        /// to see the device detach and reattach.
        /// </summary>
        public Queue<string> GetPortNames()
        {
            if (InvokeRequired)
            {
                getPortNames mi = new getPortNames(GetPortNames);
                return (Queue<string>)Invoke(mi);
            }
            else
            {
                List<string> portList = Sys.GetSTMPorts();
                Queue<string> resultList = new Queue<string>();
                IEnumerable<string> systemPortList = PortFactory.GetPortList();

                // A port in the STM list that the system does not enumerate is dropped, and an
                // empty result simply yields an empty queue.
                foreach (string s in systemPortList)
                {
                    if (portList.Contains(s))
                        resultList.Enqueue(s);
                }
                return resultList;
            }
        }

        /// <summary>
        /// Uses a blocking Invoke, so a worker calling this waits until the user closes the box
        /// before it continues; that pause is part of the update sequence.
        /// </summary>
        public void ShowMessageBox(string text, string title, MessageBoxIcon icon)
        {
            if (InvokeRequired)
            {
                showMessageBox mi = new showMessageBox(ShowMessageBox);
                object[] arg = { text, title, icon };
                Invoke(mi,arg);
            }
            else
            {
                messageBoxHelperCPP.msgBoxShow(this, text, title, MessageBoxButtons.OK, icon);
            }
        }

        /// <summary>
        /// Every version report uses the success caption as its title, including the exclamation
        /// case for an unchanged version.
        /// </summary>
        void ShowVersionBox(string versionString, MessageBoxIcon icon)
        {
            ShowMessageBox(versionString, rm.GetString("FirmwareUpdatedSuccessfully"), icon);
        }

        /// <summary>
        /// Uses BeginInvoke, so callers such as the progress callback queue the value and continue
        /// without waiting for the UI thread.
        /// </summary>
        public void SetProgressValueAsync(int v)
        {
            if (InvokeRequired)
            {
                setProgressValue mi = new setProgressValue(SetProgressValueAsync);
                object[] arg = { v };
                BeginInvoke(mi, arg);
            }
            else
            {
                SetProgressBarValue(v);
            }
        }

        /// <summary>
        /// msgKey is a resource key rather than display text; it is translated on the UI thread, so
        /// the UI thread's culture picks the language, not the worker's.
        /// </summary>
        public void SetStatusMessageAsync(string msgKey)
        {
            if (InvokeRequired)
            {
                setStatusMessage mi = new setStatusMessage(SetStatusMessageAsync);
                object[] arg = { msgKey };
                BeginInvoke(mi,arg);
            }
            else
            {
                progressF.setInfoText = rm.GetString(msgKey);
            }
        }

        /// <summary>
        /// A true e.Argument selects embedded firmware: ReleasePack.fwp if present, otherwise the
        /// image for the current hardware; null or false uses the file chosen in openFileDialog1.
        /// Failures up to and including UpdateFirmware end the run with their message in e.Result.
        /// Failures after flashing are shown here and leave e.Result null, so the completion
        /// handler takes its success branch.
        /// </summary>
        private void backgroundWorker3_DoWork(object sender, DoWorkEventArgs e)
        {
            lock (configLock)
            {
            // A worker thread does not inherit the form's culture; setting it here makes every
            // rm.GetString on this thread use the selected language.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(language);

            // Binds the wrapper to the current connection before any version read or flash.
            fmDevice.Comm = port;

            Stream s = null;
            string ext = "";
            // A null argument is treated like false, meaning the user-selected file.
            if (e.Argument == null || !((bool)e.Argument))
            {
                // OpenFile opens the chosen file read-only; the extension goes to UpdateFirmware
                // and also decides the post-reboot branch, package check for ".fwp" and
                // single-image check otherwise.
                s = openFileDialog1.OpenFile();
                ext = Path.GetExtension(openFileDialog1.FileName);
            }
            else
            {
                bool releasePackFound = false;
                try
                {
                    s = System.Reflection.Assembly.GetExecutingAssembly().
                                GetManifestResourceStream("ReleasePack.fwp");
                    ext = ".fwp";
                    // GetManifestResourceStream returns null when the resource is absent, which
                    // makes releasePackFound false and triggers the fallback below.
                    releasePackFound = (s != null);
                }
                catch (System.Exception)
                {
                    releasePackFound = false;
                }
                if (!releasePackFound)
                {
                    // ext is cleared so the per-hardware image is treated as a plain image, both
                    // by UpdateFirmware and by the post-reboot check.
                    ext = "";
                    s = System.Reflection.Assembly.GetExecutingAssembly().
                                GetManifestResourceStream(firmwareNames[HardwareVersion.Current.DeviceType]);
                }
            }

            // Progress events raised by the wrapper while flashing are routed to OnFWUProgress.
            fmDevice.FWUProgress += OnFWUProgress;


            string fwVersion = null, bleAppVer = null, bleBlVer = null, bleSdVer = null;
            ReadVersions(false, false);

            // fwAns decides whether the wait-and-verify phase runs at all.
            bool fwAns = true;
            bool hasBLE = HardwareVersion.Current.HasSeparateBluetoothMCU();
            bool hasExt = HardwareVersion.Current.HasFeatureExtCPU();
            bool seqUpdate = false;

            // Default state code passed to UpdateFirmware; the BLE or external-CPU reads below
            // replace it with the numeric state the device reports.
            string bleState = "3";

            // Update Firmware
            try
            {
                // ReadVersions returns null after ten failed tries; the dereferences below then
                // throw, and the message ends the run through e.Result.
                FMConfiguration.FMVersion ver = ReadVersions(false, false);


                // BLE handling applies only to .fwp packages on hardware with a separate Bluetooth
                // MCU.
                if (hasBLE && ext.Equals(".fwp"))
                {
                    {
                        char[] delim = new char[] { '.' };
                        // The version is split on dots and parts 1 and 2 are read as minor and
                        // patch, so "2.6.3" gives minor 6 and patch 3 and meets both thresholds;
                        // fewer than three parts throws, and that message is reported through
                        // e.Result.
                        int fwMinor = Convert.ToInt32(ver.FWVersion.Split(delim)[1]);
                        int fwPatch = Convert.ToInt32(ver.FWVersion.Split(delim)[2]);

                        if (fwMinor >= 6 && fwPatch >= 3)
                        {
                            // Read version with BLE request (important to read exact BLE state)
                            ver = ReadVersions(true, false);

                            // A Bluetooth MCU already in firmware mode stops the update here with
                            // a prompt to connect a power supply.
                            if (ver.BLEState.state == FMConfiguration.BleStatesVal.BTState_MCU_fw_mode)
                                throw new Exception("Please connect power supply to proceed with update");

                            bleState = ((int)ver.BLEState.state).ToString();
                        }

                        // seqUpdate records whether this firmware met the threshold; after reboot,
                        // a BLE device without it is told to repeat the update even when the main
                        // firmware matches.
                        seqUpdate = (fwMinor >= 6 && fwPatch >= 3);
                    }
                }

                // Runs after the BLE block, so on hardware with both, the external CPU's state
                // overwrites bleState.
                if (hasExt && ext.Equals(".fwp"))
                {
                    // Read version with EXT request (important to read exact EXT state)
                    ver = ReadVersions(false, true);

                    if (ver.ExtState.state == FMConfiguration.ExtStatesVal.EXTState_fw_update)
                        throw new Exception("Please connect power supply to proceed with update");

                    bleState = ((int)ver.ExtState.state).ToString();
                }

                // Device type is formatted as uppercase hexadecimal, so a value of 42 becomes
                // "2A".
                string hwVersion = string.Format("{0:x}", ver.DeviceType).ToUpper();

                bool espAvailable = HardwareVersion.Current.HasESPOTA();

                // The out parameters return the versions the post-reboot check compares against; a
                // null one means that component is not judged.
                fmDevice.UpdateFirmware(s, ext, hwVersion, bleState, ver.FWVersion, espAvailable, out fwVersion, out bleAppVer, out bleBlVer, out bleSdVer);
            }
            catch (Exception exc)
            {
                // e.Result carries the text to RunWorkerCompleted, which shows it as a write
                // error.
                fwAns = false;
                e.Result = exc.Message;
            }

            /* if FW wasn't written it's the thread end */
            if (!fwAns)
            {
                return;
            }

            // Gives the device time to begin rebooting before the port is polled.
            System.Threading.Thread.Sleep(3000);

            Console.WriteLine("Waiting USB detach...");

            // Up to 30 one-second polls, or 45 on hardware that needs longer, for the port to
            // vanish; if it never vanishes the loop ends quietly and the attach wait starts
            // anyway.
            int waiting_time = 30;
            if (HardwareVersion.Current.HasToWaitLongerForUSB())
                waiting_time = 45;

            for (int attempt = 0; attempt < waiting_time; ++attempt)
            {
                Console.WriteLine("-> " + attempt);

                if (!GetPortNames().Contains(port.portName))
                {
                    break;
                }

                Thread.Sleep(1000);
            }

            try
            {
                if (!checkBox_checkVersion.Checked)
                {
                    // The worker blocks here until the box is dismissed, because ShowMessageBox
                    // uses Invoke.
                    ShowMessageBox(rm.GetString("FUCompletedNoCheck"),
                        rm.GetString("FUCompletedTitle"), MessageBoxIcon.Information);
                }

                Console.WriteLine("Waiting USB attach...");

                // Up to 180 one-second polls, about three minutes, for the port to come back.
                for (int attempt = 0; attempt < 180; ++attempt)
                {
                    Console.WriteLine("-> " + attempt);

                    if (GetPortNames().Contains(port.portName))
                    {
                        break;
                    }

                    Thread.Sleep(1000);
                }

                // Checked again after the loop so that a timeout becomes a write error, shown by
                // the catch below.
                if (!GetPortNames().Contains(port.portName))
                {
                    Console.WriteLine(rm.GetString("Fwwriteerror") + " -> NO USB");
                    throw new ApplicationException(rm.GetString("Fwwriteerror"));
                }


                Console.WriteLine(rm.GetString("Almost done"));
                SetStatusMessageAsync("AlmostDone");
                progressF.setInfoText = rm.GetString("AlmostDone");
                // Marquee style shows indeterminate progress for the verification that follows.
                progressF.setProgressStyle = (ProgressBarStyle.Marquee);

                // Для того, чтоб все успело проинициализироваться.
                Thread.Sleep(500);

                /* reopen port (after reboot) */
                Console.WriteLine("Opening port");
                // The port is opened again after re-enumeration; the pause and discardInBuffer
                // drop bytes received meanwhile so they are not read as a version reply.
                port.open();
                Thread.Sleep(500);
                port.discardInBuffer();

                if (ext.Equals(".fwp"))
                {
                    Console.WriteLine("FWP mode");

                    /* check if is possible to restart firmware */
                    bool okFW, okAPP, okBL, okSD;
                    // Each flag stays true unless its component was judged and differed; together
                    // they choose between the error and success reports.
                    okFW = okAPP = okBL = okSD = true;

                    string message = "";
                    /* check if file contents was updated */
                    FMConfiguration.FMVersion f = ReadVersions();// Устройство должно перезагрузиться само, дополнительных действий не требуется (есть только пустые команды)
                    // The main firmware is judged only when UpdateFirmware reported a target and a
                    // valid answer came back; otherwise okFW stays true.
                    if (fwVersion != null && f != null && f.IsValid())
                    {
                        if (f.FWVersion != fwVersion)
                        {
                            message += "FW NOT updated!\r\n";
                            okFW = false;
                        }
                        else
                        {
                            message += "FW updated to version " + f.FWVersion + "\r\n";
                        }
                    }

                    if (hasBLE)
                    {
                        FMConfiguration.BTVersion b = null;
                        // BT versions are read only when at least one BLE component has a target,
                        // after a five-second wait.
                        if (bleAppVer != null || bleBlVer != null || bleSdVer != null)
                        {
                            Thread.Sleep(5000);
                            b = ReadBTVersions();
                        }
                        // If that read fails, no BLE component is judged and its flags stay true.
                        if (b != null && b.IsValid())
                        {
                            if (bleAppVer != null)
                            {
                                if (b.APVersion != bleAppVer)
                                {
                                    message += "BLE APP NOT updated!\r\n";
                                    okAPP = false;
                                }
                                else
                                {
                                    message += "BLE APP updated to version " + b.APVersion + "\r\n";
                                }
                            }

                            if (bleBlVer != null)
                            {
                                if (b.BLVersion != bleBlVer)
                                {
                                    message += "BLE BL NOT updated!\r\n";
                                    okBL = false;
                                }
                                else
                                {
                                    message += "BLE BL updated to version " + b.BLVersion + "\r\n";
                                }
                            }

                            if (bleSdVer != null)
                            {
                                if (b.SDVersion != bleSdVer)
                                {
                                    message += "BLE SD NOT updated!\r\n";
                                    okSD = false;
                                }
                                else
                                {
                                    message += "BLE SD updated to version " + b.SDVersion + "\r\n";
                                }
                            }
                        }
                    }

                    // On external-CPU hardware, bleAppVer holds the external firmware target; up
                    // to three reads five seconds apart are made until ExtVer matches it.
                    if (hasExt && bleAppVer != null)
                    {
                        for (int i = 3; i > 0; i--)
                        {
                            Thread.Sleep(5000);
                            FMConfiguration.FMVersion extAns = ReadVersions(false, true);
                            if (extAns != null && extAns.ExtVer == bleAppVer)
                            {
                                message += "EXT FW updated to version " + extAns.ExtVer + "\r\n";
                                break;
                            }
                        }
                        // Success is detected by searching the accumulated message, so the failure
                        // line is added only when no match line was written.
                        if (!message.Contains("EXT FW updated to version"))
                        {
                            message += "EXT FW NOT updated!\r\n";
                            okAPP = false;
                        }
                    }

                    // BLE hardware whose firmware was below the threshold must run the update
                    // again even when the main firmware matched; the report becomes the error
                    // text.
                    if (hasBLE && !seqUpdate && okFW)
                        throw new ApplicationException(message + "\r\nPlease repeat FW update process");

                    // Any component mismatch turns the whole report into an error, shown by the
                    // catch below.
                    if (!okFW || !okAPP || !okBL || !okSD)
                        throw new ApplicationException(message);

                    ShowVersionBox(message, MessageBoxIcon.Information);
                }
                else
                {
                    // Single-image mode: any valid answer counts as success, and the version is
                    // compared with FW_version only to choose between the same-version notice and
                    // the updated-to message.
                    FMConfiguration.FMVersion f = ReadVersions();
                    if (f != null && f.IsValid())
                    {
                        if (f.FWVersion == FW_version)
                        {
                            ShowVersionBox(rm.GetString("Fwpreviousversionisthesameasnow") + " " +
                                FW_version, MessageBoxIcon.Exclamation);
                        }
                        else
                        {
                            ShowVersionBox(rm.GetString("Fwsuccessfullyupdatedto") + " " +
                                f.FWVersion + " " + rm.GetString("version2"), MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        // No valid answer after ten tries is reported as a write error.
                        throw new ApplicationException(rm.GetString("Fwwriteerror"));
                    }
                }
            }
            catch (Exception exc)
            {
                // Post-flash errors are shown here rather than passed back through e.Result.
                ShowMessageBox(exc.Message,
                    rm.GetString("FUCompletedTitle"), MessageBoxIcon.Exclamation);
            }
        } // lock
        }

        /// <summary>
        /// Sends the version query up to ten times, one second apart, and returns the first answer
        /// valid for the request: IsValidWithBLE when bleReq is set, otherwise IsValid. extReq
        /// changes the query and the logging but not which answers are accepted. Exceptions count
        /// as a failed try, and after ten failures it returns null.
        /// </summary>
        FMConfiguration.FMVersion ReadVersions([MarshalAs(UnmanagedType.U1)] bool bleReq, [MarshalAs(UnmanagedType.U1)] bool extReq)
        {
            FMConfiguration.FMVersion ver = null;
            Console.WriteLine("Reading ?version (" + bleReq + ") (" + extReq + ")");
            fmDevice.Comm = port;
            for (int i = 0; i < 10; i++)
            {
                // Cleared each pass so an earlier try's answer is never returned; if GetVersion
                // succeeds but the logging throws, this try's answer is still evaluated below.
                ver = null;
                try
                {
                    Console.WriteLine("Try " + i);
                    ver = fmDevice.GetVersion(reqBLE: bleReq, reqExt: extReq);
                    Console.WriteLine("Answ:");
                    Console.WriteLine("FWVersion: " + ver.FWVersion);
                    Console.WriteLine("BootloaderVersion: " + ver.BootloaderVersion);
                    Console.WriteLine("DeviceType: " + ver.DeviceType);
                    Console.WriteLine("HWVersion: " + ver.HWVersion);
                    if(ver.SolderVersion != null) Console.WriteLine("Solder version: " + ver.SolderVersion);
                    else Console.WriteLine("Solder version: n/a");
                    Console.WriteLine("IsValid: " + ver.IsValid());
                    if (bleReq)
                    {
                        Console.WriteLine("BLEAPPVersion: " + ver.BLEAPPVersion);
                        Console.WriteLine("BLEBLVersion: " + ver.BLEBLVersion);
                        Console.WriteLine("BLESDVersion: " + ver.BLESDVersion);
                        Console.WriteLine("BLEState: " + ver.BLEState);
                        Console.WriteLine("IsValid: " + ver.IsValidWithBLE());
                    }
                    if (extReq)
                    {
                        if (ver.IsValidWithExt())
                        {
                            Console.WriteLine("ExtVersion: " + ver.ExtVer);
                            Console.WriteLine("ExtState: " + ver.ExtState.stateExp);
                            Console.WriteLine("IsValid: " + ver.IsValidWithExt());
                        }
                        else
                        {
                            Console.WriteLine("Ext answer is INVALID!");
                        }
                    }
                }
                catch (Exception)
                {
                }

                if (bleReq)
                {
                    if (ver != null && ver.IsValidWithBLE())
                    {
                        Console.WriteLine("ValidWithBLE");
                        return ver;
                    }
                }
                else
                {
                    if (ver != null && ver.IsValid())
                    {
                        Console.WriteLine("Valid");
                        return ver;
                    }
                }
                System.Threading.Thread.Sleep(1000);
            }
            return null;
        }

        FMConfiguration.FMVersion ReadVersions()
        {
            return ReadVersions(false, false);
        }

        /// <summary>
        /// Same retry scheme as ReadVersions, ten tries one second apart, accepting only answers
        /// that pass IsValidNotNA; otherwise it returns null.
        /// </summary>
        FMConfiguration.BTVersion ReadBTVersions()
        {
            FMConfiguration.BTVersion ver = null;
            Console.WriteLine("Reading BTVER versions");
            fmDevice.Comm = port;
            for (int i = 0; i < 10; i++)
            {
                ver = null;
                try
                {
                    Console.WriteLine("Try " + i);
                    ver = fmDevice.GetBTVersion();
                    Console.WriteLine("Answ:");
                    Console.WriteLine("APVersion: " + ver.APVersion);
                    Console.WriteLine("BLVersion: " + ver.BLVersion);
                    Console.WriteLine("SDVersion: " + ver.SDVersion);
                    Console.WriteLine("IsValid: " + ver.IsValid());
                    Console.WriteLine("IsValidNotNA: " + ver.IsValidNotNA());
                }
                catch (Exception)
                {
                }

                if (ver != null && ver.IsValidNotNA())
                {
                    Console.WriteLine("ValidNotNA");
                    return ver;
                }
                System.Threading.Thread.Sleep(1000);
            }
            return null;
        }

        /// <summary>
        /// A single attempt; any exception yields null.
        /// </summary>
        string ReadBaseVersions()
        {
            string ver = null;
            try
            {
                ver = fmDevice.GetBaseVersion();
            }
            catch (Exception)
            {
            }
            return ver;
        }

        /// <summary>
        /// A single attempt; any exception yields null.
        /// </summary>
        FMConfiguration.CFGInfo ReadCFGInfo()
        {
            FMConfiguration.CFGInfo ver = null;
            try
            {
                ver = fmDevice.GetCFGInfo();
            }
            catch (Exception)
            {
            }
            return ver;
        }

        /// <summary>
        /// Runs on the UI thread after DoWork. e.Error holds an exception that escaped DoWork, and
        /// e.Result holds the message of a failure before flashing; otherwise the status shows
        /// success. In every case the port is closed, the button returns to Connect, and the
        /// progress form is marked closable and closed.
        /// </summary>
        private void backgroundWorker3_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            UnlockGUIAfterConfig();
            if (e.Error != null) {
                ShowMessageBox(e.Error.Message, rm.GetString("Fwwriteerror"), MessageBoxIcon.Error);
                UpdateStatus(Color.Red, rm.GetString("FirmwareUpdateError"));
            } else if (e.Result != null) {
                ShowMessageBox(e.Result.ToString(), rm.GetString("Fwwriteerror"), MessageBoxIcon.Error);
                UpdateStatus(Color.Red, rm.GetString("FirmwareUpdateError"));
            } else {
                UpdateStatus(Color.Green, rm.GetString("FirmwareUpdatedSuccessfully"));
            }
            safeClose();
            bConnect.Text = rm.GetString("Connect");

            progressF.setCanBeClosed = true;
            progressF.Close();
        }

        private void AddText(FileStream fs, string value)
        {
        }

        private void textBox6_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Accepts only digits, dots and Backspace; other keystrokes are marked handled and
            // dropped. Text pasted from the clipboard does not pass through KeyPress.
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
            {
                e.Handled = true;
            }
        }

        private void textBox7_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same filter as textBox6.
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Does nothing without an open port. Otherwise it sends BAT:0 with a 100 ms timeout,
        /// ignores any error or missing reply, then closes the port and updates the UI as if the
        /// battery were off.
        /// </summary>
        private void bBatteryOFF_Click_1(object sender, EventArgs e)
        {
            if (port != null && port.isOpen)
            {
                try
                {
                        ParserTextLine parser = new ParserTextLine();
                        port.executeCommand("BAT:0\r\n", parser, 100);
                }
                catch (Exception)
                {
                }
                safeClose();
                bConnect.Text = rm.GetString("Connect");
                tssl_Text.Visible = true;
                UpdateStatus(rm.GetString("Batterydisabled"));
                bBatteryOFF.Visible = false;
            }
        }

        private void button16_Click(object sender, EventArgs e)
        {
            // Profile 1 is stored in Module1 before the modal schedule dialog opens with the
            // current UI culture name.
            Module1.profile_to_configure = 1;
            Sched f = new Sched(Thread.CurrentThread.CurrentUICulture.Name);
            f.ShowDialog(this);
        }

        private void button35_Click(object sender, EventArgs e)
        {
            // Same as button16_Click, for profile 2.
            Module1.profile_to_configure = 2;
            Sched f = new Sched(Thread.CurrentThread.CurrentUICulture.Name);
            f.ShowDialog(this);
        }

        private void button29_Click(object sender, EventArgs e)
        {
            // Same as button16_Click, for profile 3.
            Module1.profile_to_configure = 3;
            Sched f = new Sched(Thread.CurrentThread.CurrentUICulture.Name);
            f.ShowDialog(this);
        }

        private void button23_Click(object sender, EventArgs e)
        {
            // Same as button16_Click, for profile 4.
            Module1.profile_to_configure = 4;
            Sched f = new Sched(Thread.CurrentThread.CurrentUICulture.Name);
            f.ShowDialog(this);
        }

        private void removeItem(ComboBox box, string item)
        {
            // The selection is cleared first when it shows the item being removed; removing an
            // item that is not in the list changes nothing.
            if (box.Text == item)
                box.SelectedItem = null;

            box.Items.Remove(item);
        }

        /// <summary>
        /// Rebuilds the list from engineOnOptions values, removes entries that do not apply to the
        /// current hardware type, then restores the previous choice if it is still in the list.
        /// </summary>
        private unsafe void updateEngineOnOptions(ComboBox box, Button button)
        {
            string DIN4 = rm.GetString("Ignition(DIN4)");
            string POWERVOLTAGE = rm.GetString("PowerVoltage");
            string CUSTOM = rm.GetString("CustomIgnitionItem");
            string ALWAYSON = rm.GetString("Alwayson");
            string MOTIONSENSOR = rm.GetString("MovSensor");
            string AUTO = rm.GetString("AutoIgnitionItem");

            var engineOnList = new string[engineOnOptions.Count];
            engineOnOptions.Values.CopyTo(engineOnList, 0);

            // Text is captured before Clear, because clearing the items loses the selection.
            string selection = box.Text;
            box.Items.Clear();
            box.Items.AddRange(engineOnList);
            // HW_6_3_C keeps PowerVoltage and drops DIN4; every other type drops PowerVoltage.
            if (HardwareVersion.Current.DeviceType == HW.HW_6_3_C)
                removeItem(box, DIN4);
            else
                removeItem(box, POWERVOLTAGE);

            // These types also lose DIN4, PowerVoltage and the motion sensor entry.
            if (HardwareVersion.Current.IsAnyOf(
                HW.HW_7_7,
                HW.HW_7_3_2_B,
                HW.HW_7_3_3_B,
                HW.HW_7_3_4_B,
                HW.HW_8_7_B,
                HW.HW_8_7_C,
                HW.HW_8_7_D,
                HW.HW_7_0,
                HW.HW_7_0_C,
                HW.HW_8_3_B,
                HW.HW_14_0_B
                ))
            {
                removeItem(box, DIN4);
                removeItem(box, POWERVOLTAGE);
                removeItem(box, MOTIONSENSOR);
            }

            // The automatic option survives only on HW_13_0_F.
            if (!HardwareVersion.Current.IsAnyOf(HW.HW_13_0_F))
                removeItem(box, AUTO);

            if (box.Items.Contains(selection))
                box.SelectedItem = selection;
            else
            {
                // A previous choice no longer in the list falls back to the first entry, and the
                // mov field of the profile that Module1.profile_for_config points to is reset to 0
                // through an unsafe pointer.
                box.SelectedIndex = 0;
                ((profile*)Module1.profile_for_config)->mov = 0;
            }

            // For HW_13_0_F these two entries are removed after the selection step rather than
            // before it.
            if (HardwareVersion.Current.IsAnyOf(HW.HW_13_0_F))
            {
                removeItem(box, DIN4);
                removeItem(box, MOTIONSENSOR);
            }
        }
    }
}
