/*
 * Decides, feature by feature, whether the device model reported by HardwareVersion.Current
 * supports it. Every method here is a parameterless static predicate that reads that shared
 * current-hardware value and keeps no state, so each answer follows whatever model is current when
 * it is called. Most predicates use IsAnyOf either to test whether the device type is in an HW
 * list or, negated, to exclude a list of models; others delegate to a Has... capability query. The
 * composite ones combine family tests such as pro(), tco(), lcv() and trace5() with exclusion
 * lists, and several are built from other predicates in this class. Each bool return is marshaled
 * as a one-byte value.
 */
using PelmeRa;

namespace GALRALIN
{
	internal partial class IO_id
	{
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool haveRFIDA()
		{
			// Inclusion and exclusion are separate steps. A device first passes the family tests
			// or the Eco4WRS/PRO5 list, and then a match on Pro5Fte or TCO5 vetoes it, even when
			// pro() or tco() already returned true. Traced: PRO5 is in the first list and not in
			// the second, so it has RFID A; Pro5Fte is rejected whatever pro() says.
			return (pro() || tco() || lcv() || HardwareVersion.Current.IsAnyOf(new HW[]
			{
				HW.Eco4WRS,
				HW.PRO5
			})) && !HardwareVersion.Current.IsAnyOf(new HW[]
			{
				HW.Pro5Fte,
				HW.TCO5
			});
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool haveRFIDB()
		{
			// Unlike haveRFIDA, there is no extra inclusion list, and PRO5 joins the exclusion
			// list. So PRO5 reports RFID A but not RFID B, and Eco4WRS passes here only if one of
			// the family tests is true for it.
			return (pro() || tco() || lcv()) && !HardwareVersion.Current.IsAnyOf(new HW[]
			{
				HW.PRO5,
				HW.Pro5Fte,
				HW.TCO5
			});
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool proTcoLcvEcoRSnotSM5()
		{
			// Both conditions must hold: the ProTcoLcvEcoRS member must be non-null, and the
			// device must not be the single model that onlySM5() matches.
			return ProTcoLcvEcoRS != null && !onlySM5();
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool haveAlco()
		{
			// Starts from the same gate as proTcoLcvEcoRSnotSM5, then drops devices for which
			// IsTrace5ESP() is true and the four listed models. The only list difference from
			// haveDFSA1 is PRO5: with everything else passing, PRO5 has DFSA1 but no Alco.
			return ProTcoLcvEcoRS != null && !onlySM5() && !HardwareVersion.Current.IsTrace5ESP() && !HardwareVersion.Current.IsAnyOf(new HW[]
			{
				HW.PRO5,
				HW.Pro5Fte,
				HW.LCV5,
				HW.TCO5
			});
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool haveDFSA1()
		{
			// Mirrors haveAlco except that PRO5 is not excluded here.
			return ProTcoLcvEcoRS != null && !onlySM5() && !HardwareVersion.Current.IsTrace5ESP() && !HardwareVersion.Current.IsAnyOf(new HW[]
			{
				HW.Pro5Fte,
				HW.LCV5,
				HW.TCO5
			});
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool proTcoLcvTrace5notESP()
		{
			// The ESP test narrows only the trace5() branch. A device that passes pro(), tco() or
			// lcv() is accepted even if IsTrace5ESP() is true, because || short-circuits before
			// the parenthesised term is evaluated.
			return pro() || tco() || lcv() || (trace5() && !HardwareVersion.Current.IsTrace5ESP());
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool haveFuelCounter1()
		{
			// In contrast to proTcoLcvTrace5notESP, the IsTrace5ESP exclusion here applies after
			// the whole family group, so it rejects a device whichever family test it passed.
			// Pro5Fte and TCO5 are rejected as well.
			return (pro() || tco() || lcv() || trace5()) && !HardwareVersion.Current.IsTrace5ESP() && !HardwareVersion.Current.IsAnyOf(new HW[]
			{
				HW.Pro5Fte,
				HW.TCO5
			});
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool haveFuelCounter2()
		{
			// Compared with haveFuelCounter1, trace5() is not in the family group, so a Trace5
			// device that has the first counter has no second one. There is also no ESP check
			// here.
			return (pro() || tco() || lcv()) && !HardwareVersion.Current.IsAnyOf(new HW[]
			{
				HW.Pro5Fte,
				HW.TCO5
			});
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool proTcoLcvObdavia()
		{
			// Adds the two models in obdaviaOnly's list to whatever proTcoLcv() accepts.
			return proTcoLcv() || obdaviaOnly();
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool proBT()
		{
			return HardwareVersion.Current.IsAnyOf(new HW[]
			{
				HW.Pro4BT_RS8
			});
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool tcoBT()
		{
			// PRO5 sits in this list alongside the two TCO4BT models, so tcoBT(), and with it
			// proTcoLcvBT(), is true for PRO5.
			return HardwareVersion.Current.IsAnyOf(new HW[]
			{
				HW.TCO4BT_RS12,
				HW.TCO4BT_RS232_RS422,
				HW.PRO5
			});
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool lcvBT()
		{
			return HardwareVersion.Current.IsAnyOf(new HW[]
			{
				HW.LCV4BT_RS8,
				HW.LCV4BT_RS232_RS422
			});
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool proTcoLcvBT()
		{
			// True if the current type is in any of the three BT lists or in the six-model list of
			// tco5pro5lcv5().
			return proBT() || tcoBT() || lcvBT() || tco5pro5lcv5();
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool with1Wire()
		{
			return HardwareVersion.Current.Has1Wire();
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool with1WireNotLite5()
		{
			// This is with1Wire() with PRO5 carved out: PRO5 gets false here even when Has1Wire()
			// is true.
			return HardwareVersion.Current.Has1Wire() && !HardwareVersion.Current.IsAnyOf(new HW[]
			{
				HW.PRO5
			});
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool with1WireHumd()
		{
			return HardwareVersion.Current.Has1WireHumd();
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool haveRegistrationSrc()
		{
			// Either capability is enough, so a device with Bluetooth but no 1-Wire still has a
			// registration source.
			return HardwareVersion.Current.Has1Wire() || HardwareVersion.Current.HasBluetooth();
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool withGeofencing()
		{
			return HardwareVersion.Current.HasGeofencing();
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool withAutoGeofence()
		{
			// This is an exclusion list: any HW value not named here yields true, so a model gets
			// auto geofencing unless it is added to this list.
			return !HardwareVersion.Current.IsAnyOf(new HW[]
			{
				HW.C2_Teltonika,
				HW.Eco4Light,
				HW.Eco5,
				HW.TrackingUnitCAN,
				HW.Trace5ESP
			});
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool withFrequencyInp()
		{
			// Besides the listed models, this also rejects any device for which IsTrace5ESP() is
			// true; that check runs after the list test.
			return !HardwareVersion.Current.IsAnyOf(new HW[]
			{
				HW.C2_Teltonika,
				HW.Eco5,
				HW.TrackingUnitCAN,
				HW.Trace5ESP,
				HW.PRO5,
				HW.Pro5Fte,
				HW.LCV5,
				HW.TCO5
			}) && !HardwareVersion.Current.IsTrace5ESP();
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool withFrequencyInpNotTrace5NotEco4RS()
		{
			// Extends the withFrequencyInp list with Eco4, Eco4WRS and Trace5, but has no separate
			// IsTrace5ESP() check. Any model not listed yields true.
			return !HardwareVersion.Current.IsAnyOf(new HW[]
			{
				HW.C2_Teltonika,
				HW.Eco5,
				HW.TrackingUnitCAN,
				HW.Eco4,
				HW.Eco4WRS,
				HW.Trace5,
				HW.Trace5ESP,
				HW.PRO5,
				HW.Pro5Fte,
				HW.LCV5,
				HW.TCO5
			});
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool haveOBDAutoconfiguration()
		{
			return HardwareVersion.Current.IsAnyOf(new HW[]
			{
				HW.TCO4BT_RS12,
				HW.LCV4BT_RS8,
				HW.TCO4BT_RS232_RS422,
				HW.PRO5
			});
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool haveOBDAdvancedAutoCFG()
		{
			// Disjoint from haveOBDAutoconfiguration: only Pro5Fte passes here, and Pro5Fte is not
			// in that list.
			return HardwareVersion.Current.IsAnyOf(new HW[]
			{
				HW.Pro5Fte
			});
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool with3G()
		{
			return HardwareVersion.Current.HasFeatureUMTS();
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool withAntiHijack()
		{
			return HardwareVersion.Current.HasAntiHijack();
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool edTco5Pro5CAN()
		{
			// && binds tighter than ||, so this reads as (edCAN() && tco5pro5()) || the list.
			// TCO4BT_RS232_RS422 and Pro5Fte therefore pass whatever edCAN() returns.
			return edCAN() && tco5pro5() || HardwareVersion.Current.IsAnyOf(new HW[]
			{
				HW.TCO4BT_RS232_RS422,
				HW.Pro5Fte
			});
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool edTco5Pro5FteCAN()
		{
			return edCAN() && Tco5Pro5Fte();
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool edTco5Pro5FteAny()
		{
			// Uses the same device gate as edTco5Pro5FteCAN, but with edAny() in place of edCAN().
			return edAny() && Tco5Pro5Fte();
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool withSecurityDout()
		{
			return HardwareVersion.Current.HasSecurityDout();
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool tcoNewCAN()
		{
			return tco();
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool tcoPT()
		{
			// Accepts the model that pt() matches, in addition to the devices accepted by tco()
			// and lcv().
			return tco() || pt() || lcv();
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool obdNotGen4()
		{
			// Needs three things: OBD present, Is4Gen() false, and a device other than the
			// onlySM5() model. Failing any one of them gives false.
			return HardwareVersion.Current.HasOBD() && !HardwareVersion.Current.Is4Gen() && !onlySM5();
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool pt()
		{
			// Uses exact equality on DeviceType rather than IsAnyOf, so it matches one model.
			return HardwareVersion.Current.DeviceType == HW.C2_Teltonika;
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool pro()
		{
			return HardwareVersion.Current.IsPro();
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool lcv()
		{
			return HardwareVersion.Current.IsTcoLCV();
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool lcvHcv5()
		{
			// Widens IsTcoLCV() with the two TCO4BT models.
			return HardwareVersion.Current.IsTcoLCV() || HardwareVersion.Current.IsAnyOf(new HW[]
			{
				HW.TCO4BT_RS12,
				HW.TCO4BT_RS232_RS422
			});
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool haveSOH()
		{
			return HardwareVersion.Current.IsAnyOf(new HW[]
			{
				HW.TCO4BT_RS12,
				HW.TCO4BT_RS232_RS422,
				HW.LCV4BT_RS8,
				HW.LCV4BT_RS232_RS422,
				HW.PRO5,
				HW.Pro5Fte,
				HW.TCO5
			});
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool haveAdblue()
		{
			// The SOH and AdBlue lists share six models. SOH has LCV4BT_RS232_RS422 where AdBlue
			// has Pro4BT_RS8 instead.
			return HardwareVersion.Current.IsAnyOf(new HW[]
			{
				HW.TCO4BT_RS12,
				HW.TCO4BT_RS232_RS422,
				HW.LCV4BT_RS8,
				HW.Pro4BT_RS8,
				HW.PRO5,
				HW.Pro5Fte,
				HW.TCO5
			});
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool airportVehicle()
		{
			return HardwareVersion.Current.IsAnyOf(new HW[]
			{
				HW.TCO4BT_RS12,
				HW.TCO4BT_RS232_RS422,
				HW.Pro4BT_RS8,
				HW.PRO5,
				HW.Pro5Fte,
				HW.TCO5
			});
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool obdaviaOnly()
		{
			// proTcoLcvObdavia uses this to admit these two models.
			return HardwareVersion.Current.IsAnyOf(new HW[]
			{
				HW.Eco5,
				HW.TrackingUnitCAN
			});
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool haveDout1()
		{
			// A listed model gets output 1 only when IsEco5wDOUT(1) is true, while any unlisted
			// model always gets it. Traced: LCV5 is listed, so the answer is whatever
			// IsEco5wDOUT(1) returns; Pro4 is not listed, so the result is true without calling
			// IsEco5wDOUT.
			return !HardwareVersion.Current.IsAnyOf(new HW[]
			{
				HW.Eco5,
				HW.C2_Teltonika,
				HW.TrackingUnitCAN,
				HW.Pro5Fte,
				HW.LCV5
			}) || HardwareVersion.Current.IsEco5wDOUT(1);
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool haveDout2()
		{
			// Uses the same list as haveDout1 and differs only in the output number passed to
			// IsEco5wDOUT.
			return !HardwareVersion.Current.IsAnyOf(new HW[]
			{
				HW.Eco5,
				HW.C2_Teltonika,
				HW.TrackingUnitCAN,
				HW.Pro5Fte,
				HW.LCV5
			}) || HardwareVersion.Current.IsEco5wDOUT(2);
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool trailers()
		{
			// Checks helper index 0 and then index 1. Because || stops at the first true,
			// trailersHelper(1) runs only when index 0 yields false.
			return trailersHelper(0) || trailersHelper(1);
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool tkCan()
		{
			// Follows the same two-index pattern as trailers(); haveTK uses the result as a
			// fallback.
			return TKCANHelper(0) || TKCANHelper(1);
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool luaScript()
		{
			return HardwareVersion.Current.HasScripting();
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool fatiguesensorOrCamera()
		{
			return fatiguesensor() || cameraRS232();
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool notTrace5()
		{
			// Returns false for both Eco4 and Trace5; every other model, Trace5ESP included,
			// yields true.
			return !HardwareVersion.Current.IsAnyOf(new HW[]
			{
				HW.Eco4,
				HW.Trace5
			});
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool tco5pro5lcv5()
		{
			// Lists the 4BT models plus PRO5. The lists of proBT, tcoBT and lcvBT are each a
			// subset of this one.
			return HardwareVersion.Current.IsAnyOf(new HW[]
			{
				HW.TCO4BT_RS12,
				HW.LCV4BT_RS8,
				HW.Pro4BT_RS8,
				HW.LCV4BT_RS232_RS422,
				HW.TCO4BT_RS232_RS422,
				HW.PRO5
			});
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool haveLowFreq()
		{
			// Names the same five models as haveTamper; haveReconstruction adds Pro5Fte and PRO5
			// to this set.
			return HardwareVersion.Current.IsAnyOf(new HW[]
			{
				HW.TCO4BT_RS12,
				HW.LCV4BT_RS8,
				HW.Pro4BT_RS8,
				HW.LCV4BT_RS232_RS422,
				HW.TCO4BT_RS232_RS422
			});
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool haveReconstruction()
		{
			return HardwareVersion.Current.IsAnyOf(new HW[]
			{
				HW.TCO4BT_RS12,
				HW.LCV4BT_RS8,
				HW.Pro4BT_RS8,
				HW.LCV4BT_RS232_RS422,
				HW.TCO4BT_RS232_RS422,
				HW.Pro5Fte,
				HW.PRO5
			});
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool haveTamper()
		{
			return HardwareVersion.Current.IsAnyOf(new HW[]
			{
				HW.TCO4BT_RS12,
				HW.LCV4BT_RS8,
				HW.Pro4BT_RS8,
				HW.LCV4BT_RS232_RS422,
				HW.TCO4BT_RS232_RS422
			});
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool haveCanLcvAdv()
		{
			// Uses the haveReconstruction list with TCO5 added.
			return HardwareVersion.Current.IsAnyOf(new HW[]
			{
				HW.TCO4BT_RS12,
				HW.LCV4BT_RS8,
				HW.Pro4BT_RS8,
				HW.LCV4BT_RS232_RS422,
				HW.TCO4BT_RS232_RS422,
				HW.Pro5Fte,
				HW.PRO5,
				HW.TCO5
			});
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool wirelessHw()
		{
			return HardwareVersion.Current.HasFeatureBLE();
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool wireless16BReg()
		{
			return HardwareVersion.Current.HasBluetoothCentral();
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool wirelessHwAPI()
		{
			return HardwareVersion.Current.HasDordabexBluetoothAPI();
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool wirelessBcnList()
		{
			return HardwareVersion.Current.HasBeaconList();
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool tco5pro5lcv5sixt5trace5()
		{
			// Lists twelve models, including TrackingUnitCAN, Eco4 and Trace5 alongside the 4BT
			// and 5-series types.
			return HardwareVersion.Current.IsAnyOf(new HW[]
			{
				HW.TCO4BT_RS12,
				HW.LCV4BT_RS8,
				HW.Pro4BT_RS8,
				HW.TrackingUnitCAN,
				HW.Eco4,
				HW.LCV4BT_RS232_RS422,
				HW.TCO4BT_RS232_RS422,
				HW.Trace5,
				HW.PRO5,
				HW.Pro5Fte,
				HW.LCV5,
				HW.TCO5
			});
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool onlyHCV5()
		{
			return HardwareVersion.Current.IsAnyOf(new HW[]
			{
				HW.TCO4BT_RS12,
				HW.PRO5
			});
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool onlyLITE5()
		{
			// Tests HW.PRO5, the same value that with1WireNotLite5 excludes.
			return HardwareVersion.Current.IsAnyOf(new HW[]
			{
				HW.PRO5
			});
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool onlyPRO4()
		{
			return HardwareVersion.Current.IsAnyOf(new HW[]
			{
				HW.Pro4
			});
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool haveTK()
		{
			// A model outside this three-entry list still qualifies when tkCan() is true. tkCan()
			// is evaluated only after the list test fails.
			return HardwareVersion.Current.IsAnyOf(new HW[]
			{
				HW.TCO4BT_RS12,
				HW.TCO4BT_RS232_RS422,
				HW.Pro4BT_RS8
			}) || tkCan();
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool haveOTtempSens()
		{
			return HardwareVersion.Current.IsAnyOf(new HW[]
			{
				HW.TCO4BT_RS12
			});
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool onlyFC5()
		{
			return HardwareVersion.Current.IsAnyOf(new HW[]
			{
				HW.TCO4BT_RS232_RS422
			});
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool hasAutoIGN()
		{
			return HardwareVersion.Current.IsAnyOf(new HW[]
			{
				HW.Pro5Fte
			});
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool onlySM5()
		{
			// Uses equality on DeviceType. This single model is the one excluded by
			// proTcoLcvEcoRSnotSM5, haveAlco, haveDFSA1 and obdNotGen4.
			return HardwareVersion.Current.DeviceType == HW.LCV4BT_RS232_RS422;
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private static bool tco5pro5fc5()
		{
			// Names the same six models as airportVehicle, in a different order.
			return HardwareVersion.Current.IsAnyOf(new HW[]
			{
				HW.TCO4BT_RS12,
				HW.Pro4BT_RS8,
				HW.TCO4BT_RS232_RS422,
				HW.PRO5,
				HW.Pro5Fte,
				HW.TCO5
			});
		}
	}
}
