/*
 * Declares the shared enums and interfaces used across the program. The enums cover hardware
 * kinds, LCV connection states, magnetic card sizes, voice tracks, CAN ports, the column order of
 * a Custom CAN CSV line and preset IO ids. The interfaces look up port items per hardware kind,
 * pair a dialog over an LCV with the manufacturer and protocol it exposes, and hold a status
 * message.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using FMConfiguration;

namespace PelmeRa {
	/// <summary>
	/// Values are numbered from zero in declaration order, so Unknown is 0 and inserting a member
	/// shifts every later number; anything that stores or compares these as integers depends on
	/// that order.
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
		Smart5,
		// Names the parts use; none of them is detected from a device-type byte except
		// Optitemp (see HardwareVersion).
		UNDETECTED,
		Optitemp,
		C2_Teltonika,
		CC_NoBat,
		CC_Pro_FC_CAN,
		CC_Pro_TCO,
		CC_Pro_TCO_5,
		CC_Pro_TCO_FC_CAN,
		CC_Pro_TCO_LCV,
		CC_Pro_TCO_LCV_5,
		CC_Pro_TCO_LCV_BLE,
		CC_Pro_TCO_LCV_BLE_5,
		CC_Pro_TCO_LCV_BLE_FA_IF,
		CC_Pro_TCO_LCV_FC_CAN,
		CC_TCO_LCV_BLE,
		CC_TCO_LCV_BLE_LC,
		CC_TCO_LCV_BLE_Tr5,
		CC_TCO_LCV_LC_5,
		CC_TCO_Pro,
		CC_TCO_Pro_LCV_BLE_Tr5,
		CC_TRS_Pro_TCO_LCV_BLE_5,
		ELA111,
		ELA111_Mining,
		Eco4Light,
		Eco4WRS,
		Eco5w_4Plus4_WITH_NBLB,
		FMBT_1204,
		FMX2_FM5300,
		FM_CAN_HCV,
		FM_EASY,
		FM_EASY_FM1200,
		FM_EASY_FM1200_GEN,
		FM_ECO_LITE,
		FM_GAMA,
		FM_TCO_HCV,
		FM_TCO_LCV,
		HCV4_5,
		HW_13_0_F,
		HW_14_0_B,
		HW_2_4,
		HW_2_6,
		HW_3_3,
		HW_5_3_B,
		HW_5_3_D,
		HW_5_3_E,
		HW_5_3_F,
		HW_5_3_G,
		HW_6_3_C,
		HW_7_0,
		HW_7_0_C,
		HW_7_3_2_B,
		HW_7_3_3_B,
		HW_7_3_4_B,
		HW_7_7,
		HW_8_3_B,
		HW_8_7_B,
		HW_8_7_C,
		HW_8_7_D,
		HW_BT,
		HW_ECO4_AS,
		HW_ECO4_RS,
		HW_ECO4_S,
		HW_ECO5W,
		HW_FMS,
		HW_GPRSCELLTRACK,
		HW_IBUTTON_BLL,
		HW_MC75X,
		HW_MC75XE,
		HW_MC75_EU,
		HW_NAV2GO,
		HW_NAV2GOm,
		HW_OBDAVIA,
		HW_OBDAVIA_GPS,
		HW_OBDAVIA_GPS_WODOWSER,
		HW_OBDAVIA_NAV,
		HW_SFET,
		LCV4BT_RS232_RS422,
		LCV4BT_RS8,
		MT300T2_V2_3,
		MT550_CH,
		Oika,
		Oika_Eco,
		Pro4BT_RS8,
		Pro5Fte,
		QUALEBEX_BT_2014,
		QUALEBEX_FMB_1206,
		QUALEBEX_FMB_918,
		QUALEBEX_FMI_1206,
		QUALEBEX_FMI_918,
		QUALEBEX_FMU_1206,
		QUALEBEX_FMU_918,
		TCO4BT_RS12,
		TCO4BT_RS232_RS422,
		TCO5,
		TDP3_v3,
		Trace53HWA,
		Trace53HWB,
		Trace53HWBS,
		Trace53HWBST,
		Trace53HWC,
		Trace53HWCS,
		Trace53HWCST,
		Trace53HWT,
		Trace53HWT_CAN,
		Trace5HWB,
		Trace5HWC,
		TrackingUnitCAN,
		VCM4,
		VISTA_11,
		VISTA_11_Mining,
		Vista_111,
		eco5_RS,
		eco5_S,
		eco5w_AFH,
		eco5w_MTQ,
		lite5_E,
		lite5_S,
		obd2,
		spreader,
		spreader5_Nobac5,
		trace5_IddAdr,
		trace5_IddEsp,
		trace5_IddStd,
		trace5_S
	}

	/// <summary>
	/// Given a hardware kind and a port, returns the list of port items that apply to that pair.
	/// </summary>
	public interface IPeripherals {
		List<PortItem> GetItemsForPort(HW dev_type, PortsOptions.Port port);

	}

	// Stato di un TELEIS
	public enum LCVInterface {
		NotLCV,												// Non collegato a LCV
		LCV,												// Collegato a LCV
		HCV													// Collegato a HCV
	}

	/// <summary>
	/// Combines a dialog shown over an LCV instance with the Manufacturer and Protocol strings it
	/// exposes.
	/// </summary>
	public interface ILCVSelector {
		DialogResult ShowDialog(LCV lcv);
		string Manufacturer { get; }
		string Protocol { get; }
	}

	/// <summary>
	/// Holds a status message string that can be both read and replaced.
	/// </summary>
	public interface IStatusDisplay {
		string StatusMessage { get; set; }
	}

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

	public enum CanPort {
		INTERNAL,
		EXERNAL
	}

	/// <summary>
	/// Field positions of a Custom CAN CSV line, in the order the export writes them.
	/// </summary>
	public enum cCCFindexes {
		/// <summary>
		/// Factor is index 0 and Channel index 14, so a complete line has 15 fields; reordering
		/// members changes which column each name reads.
		/// </summary>
		Factor,
		Offset,
		FilterMin,
		FilterMax,
		StorageId,
		MsgId,
		MsgType,
		MsgStart,
		MsgLen,
		MsgFormat,
		MultValue,
		MultStart,
		MultLength,
		Part,
		Channel
	}

	/// <summary>
	/// Static holder whose only member is the nested eIOlist enum.
	/// </summary>
	public static class autoIOfill {
		/// <summary>
		/// IOs that can be added with preset settings; the number is the IO id.
		/// </summary>
		public enum eIOlist {
			/// <summary>
			/// Explicit values let each member cast straight to its IO id, for example
			/// (int)eIOlist.Geofencing gives 151.
			/// </summary>
			DavJalterex_9042 = 9042,
			Geofencing = 151,
			GeozoneGroup = 651
		}
	}
}
