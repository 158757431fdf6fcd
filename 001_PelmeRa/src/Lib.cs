using System.Windows.Forms;
using Ralnotra.Packets;
using System.Collections.Generic;
using FMConfiguration;

namespace PelmeRa {
	/// <summary>
	/// Unknown is 0, so an unset HW field reads as Unknown. Members take implicit consecutive
	/// values, so inserting one shifts every later value; add new models at the end.
	/// </summary>
	public enum HW {
		Unknown,
		Eco4,
		Pro4,
		Tco4HCV,
		Tco4LCV,
		Plug4,
		Eco4S_T,
		Sixt,
		HCV5,
		LCV5,
		PRO5,
		Sixt5,
		Trace5NA,
		Eco4T_RS,
		SM5,
		FTE,
		Trace5,
		Trace5ESP,
		Eco4TESP,
		HCV5Lite,
		Ftx,
        Eco5,
		Smart5
	}

	public interface IPeripherals {
		/// <summary>
		/// The returned list depends on both the hardware model and the port.
		/// </summary>
		List<PortItem> GetItemsForPort(HW dev_type, PortsOptions.Port port);

	}

	// Stato di un TELEIS
	public enum LCVInterface {
		NotLCV,												// Non collegato a LCV
		LCV,												// Collegato a LCV
		HCV													// Collegato a HCV
	}

	public interface ILCVSelector {
		DialogResult ShowDialog(LCV lcv);
		string Manufacturer { get; }
		string Protocol { get; }
	}

	public interface IStatusDisplay {
		string StatusMessage { get; set; }
	}

	/// <summary>
	/// Bytes8 is 0 and so the default.
	/// </summary>
	public enum MagneticBytes {
		Bytes8,
		Bytes16
	}

	public enum VoiceTrack {
		IgnitionOn,
		Overspeeding,
		RegistrationRequired,
		RegistrationError
	}
}
