/*
 * Walks a SIM card through PIN or PUK unlocking and then replaces its configured PIN, using short
 * text commands sent over an ICommunication port. SIMCard sends each step through InvokeCommand.
 * That call hands the command to SIMCommand and blocks the background worker on a shared wait
 * handle until the reply callback fires, Cancel is called or the timeout passes. User dialogs and
 * message boxes are marshalled onto the parent control's UI thread. CANSymbols builds a parameter
 * table from an embedded binary resource, and Sys lists serial port names of selected USB devices.
 */
using Common;
using Communication;
using FMConfiguration;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using System.Resources;
using System.Threading;
using System.Windows.Forms;

namespace PelmeRa
{
	public class SIMCard
	{
		private SIMCommand  command;
		private ICommunication port;
		private System.Resources.ResourceManager rm;
		/// <summary>
		/// When this is an empty string, the PUK flow and the PIN change after unlocking are both
		/// refused with a message box.
		/// </summary>
		private readonly string imei;

		public enum Status
		{
			Ready = 0,
			PinRequest,
			PukRequest,
			Locked,
			Error,
			UnknownStatus,
            NotInserted
		}

		public event EventHandler<EventArgText>  UserFeedback;
		public event EventHandler                Completed;

		public Status SIMStatus { get; private set; }
		public bool   Locked { get; private set; }

		/// <summary>
		/// Translates the integer in a sim_lks reply into a Status; an integer not listed here
		/// throws inside the reply converter, which InvokeCommand turns into failure.
		/// </summary>
		private static Dictionary<int, Status> statusFromInt = 
			new Dictionary<int, Status>();

		static SIMCard()
		{
			statusFromInt.Add(0, Status.UnknownStatus);
			statusFromInt.Add(1, Status.Ready);
			statusFromInt.Add(2, Status.PinRequest);
			statusFromInt.Add(3, Status.PukRequest);
			statusFromInt.Add(4, Status.Locked);
            statusFromInt.Add(5, Status.NotInserted);
		}

		private Control parent;
		/// <summary>
		/// Shared by every InvokeCommand call and by Cancel, so only one command can be awaited at
		/// a time; auto-reset means each Set releases exactly one wait.
		/// </summary>
		private EventWaitHandle waitHandle = 
			new EventWaitHandle(false, EventResetMode.AutoReset);

		public SIMCard(ICommunication port, 
			ResourceManager rm, string imei, Control parent)
		{
			this.port = port;
			this.command = new SIMCommand(port);
			this.rm = rm;
			this.imei = imei;
			this.parent = parent;
			// Stays Error until a ServiceAsync run completes and stores its result.
			this.SIMStatus = Status.Error;
		}

		private void ParentInvoke(Action action)
		{
			// Control.Invoke blocks the calling background thread until the action has finished on
			// the UI thread, so dialog results can be read right after this returns.
			parent.Invoke(action);
		}

		private Status GetStatus()
		{
			// Returned unchanged when the command fails, times out or replies with an unmapped
			// number; for example a reply "sim_lks:5" gives NotInserted.
			Status status = Status.Error;

			InvokeCommand("CheckingSIMStatusPleaseWait", "CheckingSIMStatus", "sim_lks",
			null, args =>
			{
				int statusInt = int.Parse(args[0]);
				status = statusFromInt[statusInt];
				return true;
			});

			return status;
		}

		private string GetId()
		{
			// An empty result means the ICCID could not be read, and callers test for exactly
			// that.
			string simId ="";

			InvokeCommand("ReadingICCIDPleaseWait", "ReadingICCID", "sim_id",
			null, args =>
			{
                simId= args[0];
                return true;
			});
            return simId;
        }

		private bool GetRetries(out int pinRetries, out int pukRetries)
		{
			// The -1 values reach the caller only when the reply never arrives; a reply
			// "sim_cr:3,10" yields 3 PIN and 10 PUK retries.
			int pins = -1;
			int puks = -1;
			bool res =
			InvokeCommand("ReadingRetriesPleaseWait", "ReadingRetries", "sim_cr", 
			null, args =>
			{
				pins = int.Parse(args[0]);
				puks = int.Parse(args[1]);
				return true;
			});

			pinRetries = pins;
			pukRetries = puks;

			return res;
		}

		private bool EnterPIN(string pin)
		{
			return 
			InvokeCommand("EnteringPINPleaseWait", "EnteringPIN", "sim_ep", 
			pin, args => true); 
		}

		private bool EnterPUK(string puk, string pin)
		{
			return 
			InvokeCommand("EnteringPUKPleaseWait", "EnteringPUK", "sim_eu",
			string.Format("{0},{1}", puk, pin), args => true); 
		}

		private bool ChangePIN(string oldPIN, string newPIN)
		{
			return 
			InvokeCommand("ChangingPINPleaseWait", "ChangingPIN", "sim_cp", 
			string.Format("{0},{1}", oldPIN, newPIN),args => true); 
		}

		private bool EnablePINRequest(bool enable, string pin)
		{
			// In both modes the PIN must be four characters long.
			System.Diagnostics.Debug.Assert(
			(!enable && pin.Length == 4) || (enable && pin.Length == 4));

			string mode = enable?"1":"0";
			string modeAndPin = mode + "," + pin;

			return 
			InvokeCommand("LockingSIMPleaseWait", "LockingSIM", "sim_cls", modeAndPin,
			args =>  args[0] == mode); 
		}

		private bool GetPINRequestStatus(out bool status)
		{
			bool res = false;
			bool ok = 
			InvokeCommand("GetSIMLockStatusPleaseWait", "GetSIMLockStatus", "sim_cls", "2,0000",
			args =>  
			{
				res = args[0] == "1";
				return true;
			});

			status = res;

			return ok;
		}

		public void Cancel()
		{
			command.Cancel();
			// Setting the handle releases a waiting InvokeCommand, which then returns its result
			// flag, still false when no reply arrived.
			waitHandle.Set();
		}

		private void SendUserFeedback(string messageName)
		{
			if (UserFeedback != null)
			{
				UserFeedback(this, new EventArgText(messageName));
			}
		}

		/// <summary>
		/// Runs one command synchronously from the caller's point of view. It returns true only
		/// when the command was accepted, a reply came within the timeout, the reply named the same
		/// command, and convert accepted its fields.
		/// </summary>
		private bool InvokeCommand(
			string messageName,
			string titleName,
			string cmd,
			string args,
			Func<string[], bool> convert)
		{
			bool res = false;

			SendUserFeedback(messageName);

			// Clears any stale signal left by an earlier reply or Cancel before the new command is
			// sent.
			waitHandle.Reset();

			if (!command.InvokeAsync(cmd, args, (c, astr) =>
			{
				try
				{
					// The callback runs on the port's receive side; any exception from convert,
					// such as int.Parse on a bad field or indexing an empty array, counts as
					// failure instead of escaping.
					res = c == cmd && convert(astr);
				}
				catch
				{
					res = false;
				}
				waitHandle.Set();
			}))
			{
				return false;
			}

			// 12000 * 10 milliseconds is a 120 second limit for the reply.
			if (!waitHandle.WaitOne(12000 * 10))
			{
				return false;
			}

			return res;
		}

        private bool RequestPIN(out Status status)
        {
            int pinReqs;
            bool res = false;

            // The stored old PIN is tried first, and the dialog appears only if that attempt fails
            // or no config file exists.
            PINConfigFile pc = PINConfigFile.Load("simrent.ini");

            if (pc != null)
            {
                res = EnterPIN(pc.OldPIN);
            }
            
            int unused;
            // The PIN retry count is read so the dialog can show it; if retries cannot be read, no
            // dialog is shown and res stays false.
            if (!res && GetRetries(out pinReqs, out unused))
            {
                SendUserFeedback("EnterPIN");

                string enteredPin = null;
                parent.Invoke(new Action(() =>
                {
                    PinPukRequest ppr = 
                        new PinPukRequest(rm, PinPukRequest.Mode.PinRequest, pinReqs);
                    ppr.Text = rm.GetString("EnterPIN");
                    if (ppr.ShowDialog() == DialogResult.OK)
                    {
                        enteredPin = ppr.PIN;
                        res = true;
                    }
                }));

                // res here only says that the dialog was confirmed; whether the typed PIN worked
                // shows up in the status read next.
                if (res)
                {
                    EnterPIN(enteredPin);
                }
            }

            // The caller's loop decides what to do next from this refreshed status.
            status = GetStatus();
            return res;
        }

		private bool RequestPUK(out Status status)
		{
			DialogResult  dr  = DialogResult.Cancel;
			int pukReqs;   
			bool res = false;

			if (imei != "")
			{
				int unused; 
				// The PUK dialog is shown only if the PUK retry count can be read.
				if (GetRetries(out unused, out pukReqs))
				{                    
					PINConfigFile pc = PINConfigFile.Load("simrent.ini");

					string puk = "";
					string newPin = "";

					SendUserFeedback("EnterPUK");

					parent.Invoke(new Action(() =>
					{
						PinPukRequest ppr = 
							new PinPukRequest(rm, PinPukRequest.Mode.PukRequest, pukReqs);
						ppr.Text = rm.GetString("EnterPUK");
						if (pc != null)
						{
							// Pre-fills the new PIN with the configured one so the log and card
							// get the expected value unless the user edits it.
							ppr.PIN = pc.NewPIN;
						}
						dr = ppr.ShowDialog();
						puk    = ppr.PUK;
						newPin = ppr.PIN;
					}));

					if (dr == DialogResult.OK)
					{
						// The ICCID is needed to log the new PIN, so the PUK is not entered when
						// it cannot be read.
						string sn = GetId();

						if (sn != "")
						{
							// The log is backed up before the card changes, and the new PIN is
							// logged only when EnterPUK succeeds.
							PINLog.Backup();

							if (EnterPUK(puk, newPin))
							{
								PINLog.Log(sn, imei, newPin);
							}

							// Set even if EnterPUK failed, so ServiceAsync keeps looping as long
							// as the refreshed status still asks for PIN or PUK.
							res = true;
						}
					}
				}
			}
			else
			{
				ParentInvoke(() =>
				{
					messageBoxHelper.msgBoxShow(null,
						"IMEI is unknown. PIN will not be changed.",
						"Error",
						MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				});
			}

			status = GetStatus();
			return res;
		}

		/// <summary>
		/// Runs the whole unlock-and-change sequence on a background task, then stores the final
		/// status in SIMStatus and raises Completed, with Error if the task threw.
		/// </summary>
		public void ServiceAsync()
		{
			new SimpleBackgroundTask<Status>(() =>
				{
					bool res = false;
					bool requestedPUK = false;

					Status status = GetStatus();

					// Ready or any other status matches no case, leaves res false and ends the
					// loop at once; a declined dialog also ends it.
					do
					{
						switch (status)
						{
							case Status.PinRequest:
								res = RequestPIN(out status);
								break;
							case Status.PukRequest:
								requestedPUK = true;
								res = RequestPUK(out status);
								break;
						}
					} while (res &&
						(status == Status.PinRequest ||
						status == Status.PukRequest));

					PINConfigFile pc = PINConfigFile.Load("simrent.ini");

					// The PIN change is skipped after a PUK unlock, because that flow already set
					// the new PIN.
					if (pc != null && !requestedPUK)
					{
						if (status == Status.Ready)
						{
							if (imei != "")
							{
								string sn = GetId();
								if (sn == "")
								{
									ParentInvoke(() =>
										{
											messageBoxHelper.msgBoxShow(null,
												"Could not read ICCID, unable to change PIN.",
												"Error",
												MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
										});

									return status;
								}

								bool pinRequestEnabled;
								if (!GetPINRequestStatus(out pinRequestEnabled))
								{
									ParentInvoke(() =>
									{
										messageBoxHelper.msgBoxShow(null,
											"Cannot get SIM lock status.",
											"Error",
											MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
									});

									return GetStatus();
								}

								// The PIN request is switched on with the old PIN before ChangePIN
								// runs; if it is already enabled, this step is skipped.
								if (!pinRequestEnabled && !EnablePINRequest(true, pc.OldPIN))
								{
									ParentInvoke(() =>
									{
										messageBoxHelper.msgBoxShow(null,
											"Cannot lock SIM card.",
											"Error",
											MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
									});

									return GetStatus();
								}

								string newPIN = pc.NewPIN;
								// As in the PUK flow, the log is backed up first and gets an entry
								// only when the change succeeds.
								PINLog.Backup();
								if (ChangePIN(pc.OldPIN, newPIN))
								{
									PINLog.Log(sn, imei, newPIN);
								}
								else
								{
									ParentInvoke(() =>
									{
										messageBoxHelper.msgBoxShow(null,
											"Cannot change PIN.",
											"Error",
											MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
									});

									return GetStatus();
								}
							}
							else
							{
								ParentInvoke(() =>
								{
									messageBoxHelper.msgBoxShow(null,
										"IMEI is unknown. PIN will not be changed.",
										"Error",
										MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
								});
							}
						}
						else
						{
							ParentInvoke(() =>
							{
								messageBoxHelper.msgBoxShow(null,
									"Could not unlock SIM card. PIN will not be changed.",
									"Error",
									MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							});
						}
					}

					return status;
				},
				(res, ex) =>
				{
                    // The status returned by the task is kept only when no exception was thrown.
                    SIMStatus = ex != null ? Status.Error : res;
                    if (Completed != null)
                    {
                        Completed(this, new EventArgs());
                    }
				});
			}

		public bool LockToFMAsync(Form gui)
		{
			// Reset at once, so a caller reading Locked before Completed sees false.
			Locked = false;

			PINConfigFile pc = PINConfigFile.Load("simrent.ini");

			// Returns false straight away and raises no Completed event when there is no config
			// file or locking is not enabled in it.
			if (pc == null || !pc.Lock)
			{
				return false;
			}

			new SimpleBackgroundTask(() =>
				{
					SendUserFeedback("LockingSIMPleaseWait");
					// Writes parameter 150 with the single byte 1 through ConfigHelper on a
					// background task; an exception there produces the error box instead of
					// setting Locked.
					ConfigHelper c = new ConfigHelper(port, gui);
					RawParameterCollection r = new RawParameterCollection();
					r[150] = new byte[] { 1 };
					c.WriteConfig(r);
				},
				ex =>
				{
					if (ex != null)
					{
						messageBoxHelper.msgBoxShow(gui, 
							"Cannot lock SIM to FM.",
							"Error",
							MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
					else
					{
						Locked = true;
					}

					if (Completed != null)
					{
						Completed(this, new EventArgs());
					}
				});

			return true;
		}
	}

	/// <summary>
	/// Sends "?cmd" or "?cmd:args" lines and parses the first reply line into fields, keeping one
	/// receive handler registered at a time.
	/// </summary>
	public class SIMCommand
	{
		private ICommunication port;
		private AsyncReceiveHandler handler;

		public SIMCommand(ICommunication port)
		{
			this.port = port;
		}

		public bool InvokeAsync(string cmd, string args, Action<string, string[]> onResponse)
		{
			try
			{
				// For example cmd "sim_ep" with args "1234" sends "?sim_ep:1234\r\n", while null
				// or empty args send just "?sim_ep\r\n".
				string s = "?" + cmd;
				if (args != null && args != "")
				{
					s += ":" + args;
				}
					
				s += "\r\n";
				byte[] data = port.executeCommand(s, new ParserTextLine(), 100);
				// The port's immediate response must be the bare echo "?cmd\r\n" with no
				// arguments; anything else reports failure without registering a handler.
				if (System.Text.Encoding.ASCII.GetString(data) != "?" + cmd + "\r\n")
				{
					return false;
				}
				// Removes the handler left by an earlier command so its replies cannot reach this
				// command's callback.
				Cancel();
				handler = port.receiveAsync(new ParserTextLine(), bs =>
					{
						string line = System.Text.Encoding.ASCII.GetString(bs);
						// A line for another command is reported as "error", which InvokeCommand
						// then treats as failure because it does not match cmd.
						if (!line.StartsWith(cmd))
						{
							onResponse("error", new string[] { });
							return;
						}
						string afterCommand = line.Substring(cmd.Length);
						if (!afterCommand.StartsWith(":"))
						{
							// A reply without a colon gives an empty field array; converters that
							// accept any reply succeed, while those that index fields fail.
							onResponse(cmd, new string[] { });
							return;
						}

						// For example "sim_cr: 3, 10" becomes ["3", "10"].
						string[] fields = afterCommand.Substring(1).Split(',').Select(part => part.Trim()).ToArray();
						onResponse(cmd, fields);
					});

				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		public void Cancel()
		{
			if (handler != null)
			{
				port.cancelAsyncReceive(handler);
				handler = null;
			}
		}
	}

	public class CANSymbols
	{
		private static Dictionary<Generation, string> symFileNames = new Dictionary<Generation, string>()
		{
			{ Generation.Gen4, "PelmeRa.Symbols.bin" },
			{ Generation.Gen5, "PelmeRa.Symbols5.bin" },
			{ Generation.Plug5, "PelmeRa.SymbolsF.bin" }
		};

		private Dictionary<uint, IEnumerable<byte[]>> symbols = new Dictionary<uint, IEnumerable<byte[]>>();
		private Dictionary<int, byte[]> parameters = new Dictionary<int, byte[]>();

		public CANSymbols(int make, int type, int firstId, int count, Generation gen)
		{
			// A zero make or type leaves the parameter table empty, so every GetParameter call
			// returns null.
			if (make == 0 || type == 0)
			{
				return;
			}
			// A generation missing from symFileNames throws KeyNotFoundException here.
			LoadCANSymbols(symFileNames[gen]);
			var par = GetSymbolData(make, type);

			var ids = Enumerable.Range(firstId, count);

			// Zip stops at the shorter sequence: with firstId 100, count 3 and five symbol
			// entries, ids 100 to 102 get the first three entries.
			parameters = ids.Zip(par, (id, p) => Tuple.Create(id, p))
							.ToDictionary(t => t.Item1, t => t.Item2);
		}

		public byte[] GetParameter(int id)
		{
			byte[] bytes = null;
			parameters.TryGetValue(id, out bytes);
			return bytes;

		}

		private void LoadCANSymbols(string name)
		{
			using (var s = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(name))
			{
				while (true)
				{
					// Each record is a 6-byte header, made of a 4-byte key and a 2-byte total
					// length, followed by entries that each have a length byte and then that many
					// bytes.
					byte[] bHdr = new byte[6];

					if (s.Read(bHdr, 0, 6) < 6)
					{
						// A short header read ends the load, which is how the end of the stream is
						// detected.
						return;
					}

					uint key = BitConverter.ToUInt32(bHdr, 0);
					int  length = BitConverter.ToUInt16(bHdr, 4);

					var list = new List<byte[]>();

					while (length > 0)
					{
						int entryLength = s.ReadByte();
						byte[] entry = new byte[entryLength];
						s.Read(entry, 0, entryLength);
						// The one length byte is counted along with the entry; for example a total
						// of 7 with entries of 2 and 3 bytes goes 7 to 4 to 0.
						length -= entryLength + 1;
						list.Add(entry);
					}

					// A key that appears again replaces the earlier record.
					symbols[key] = list;
				}            
			}
		}

		public IEnumerable<byte[]> GetSymbolData(int make, int type)
		{
			IEnumerable<byte[]> symData = null;
			// The key packs make into the upper 16 bits and type into the lower 16, so make 2 and
			// type 5 give 0x00020005.
			if (symbols.TryGetValue((uint)(make << 16 | type), out symData))
			{
				return symData;
			}
			return new byte[][] { };
		}
	}

	public static class Sys
	{
        public static List<string> GetSTMPorts_()
        {
            using (ManagementObjectSearcher searcher
                = new ManagementObjectSearcher("SELECT * FROM WIN32_SerialPort"))
            {
                var names = System.IO.Ports.SerialPort.GetPortNames();
                // The WMI DeviceId of each serial port whose PNPDeviceID starts with one of these
                // prefixes is returned.
                var ports = searcher.Get().Cast<ManagementBaseObject>().
                    Where(p => ((string)p["PNPDeviceID"]).StartsWith("USB\\VID_0483&PID_5740") ||
                               ((string)p["PNPDeviceID"]).StartsWith("USB\\VID_10C4&PID_EA60") ||
                               ((string)p["PNPDeviceID"]).StartsWith("USB\\VID_1A86&PID_7523")
                            ).
                                   Select(p => (string)p["DeviceId"]).
                                   ToList();
                return ports;
            }
        }

        public static List<string> GetSTMPorts()
		{
			List<string> s = new List<string>(20);

			try
			{
				using (Microsoft.Win32.RegistryKey devicesKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Enum\USB"))
				{
					if (devicesKey == null)
					{
						return s;
					}
					foreach (string portKeyName in devicesKey.GetSubKeyNames())
					{
                        // Key names are upper-cased so the vendor and product match ignores case.
                        if (portKeyName.ToUpper().Contains("VID_1FC9&PID_0094") ||
                            portKeyName.ToUpper().Contains("VID_0483&PID_5740") ||
                            portKeyName.ToUpper().Contains("VID_10C4&PID_EA60") ||
                            portKeyName.ToUpper().Contains("VID_1A86&PID_7523") ||
                            portKeyName.ToUpper().Contains("VID_303A&PID_4001")
                          )                                                                                               
						{
							using (Microsoft.Win32.RegistryKey portKey = devicesKey.OpenSubKey(portKeyName))
							{
								if (portKey == null)
								{
									// An unopenable matching key ends the whole scan and returns
									// the names collected so far.
									return s;
								}

								foreach (string portSubKeyName in portKey.GetSubKeyNames())
								{
									using (Microsoft.Win32.RegistryKey productKey = portKey.OpenSubKey(portSubKeyName + @"\Device Parameters"))
									{
										if (productKey != null)
										{
											string value = productKey.GetValue("PortName") as string;
											if (value != null)
											{
												s.Add(value);
											}
										}
									}
								}
							}
						}
					}
				}
			}
			catch
			{
			}
			// The empty catch means any registry error also returns a partial list instead of
			// throwing.
			return s;
		}
    }
}
