/*
 * Decides, for the device model reported by HardwareVersion.Current, which features and I/O
 * channels are present, with each answer coming from a private static predicate. Nothing is
 * cached, so every call reads the current hardware version again. Most predicates follow one
 * pattern: a family test (notOBD, pro, tco, lcv, eco and others), narrowed by an IsAnyOf exclusion
 * list, then a fallback that readmits variants through IsTrace5ESP or the IsEco5w pin checks.
 * Several predicates build on others: onlyGen5 feeds four of them, haveCan feeds haveCanPro5 and
 * haveCanPro5NotSM5, and proTcoLcv feeds proTcoLcvPlug5 and haveAxlAverage. Every bool return is
 * marshalled as a one-byte value.
 */
using PelmeRa;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

namespace GALRALIN
{
	internal partial class IO_id
	{
		/// <summary>
		/// Any notOBD model outside the four listed types gets true. Any other model needs
		/// IsTrace5ESP or IsEco5wDIN(2). For example, an eco5_RS device fails the first test, so
		/// its result rests only on those two checks.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private static bool haveDIN2()
		{
			if (IO_id.notOBD() && !HardwareVersion.Current.IsAnyOf(HW.eco5_S, HW.eco5_RS, HW.eco5w_MTQ, HW.trace5_S))
			{
				return true;
			}
			return HardwareVersion.Current.IsTrace5ESP() || HardwareVersion.Current.IsEco5wDIN(2);
		}

		/// <summary>
		/// Both paths end in HasDin3, so DIN3 always requires it. The exclusion list only decides
		/// whether IsTrace5ESP or IsEco5wDIN(3) must hold as well. For example, eco5w_AFH skips the
		/// first branch, so it needs one of those checks and also HasDin3.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private static bool haveDIN3()
		{
			if (IO_id.notOBD() && !HardwareVersion.Current.IsAnyOf(HW.eco5_S, HW.eco5w_MTQ, HW.trace5_S, HW.eco5w_AFH))
			{
				return HardwareVersion.Current.HasDin3();
			}
			if (!HardwareVersion.Current.IsTrace5ESP() && !HardwareVersion.Current.IsEco5wDIN(3))
			{
				return false;
			}
			return HardwareVersion.Current.HasDin3();
		}

		/// <summary>
		/// This exclusion list adds lite5_S and leaves out eco5_RS, unlike haveDIN2's list. An
		/// eco5_RS device therefore returns true whenever notOBD holds.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private static bool haveDIN4()
		{
			if (IO_id.notOBD() && !HardwareVersion.Current.IsAnyOf(HW.eco5_S, HW.eco5w_MTQ, HW.lite5_S, HW.trace5_S))
			{
				return true;
			}
			if (!HardwareVersion.Current.IsTrace5ESP())
			{
				return HardwareVersion.Current.IsEco5wDIN(4);
			}
			return true;
		}

		/// <summary>
		/// notOBD is not consulted here; only the Eco5w DIN5 pin check or the eco5w_AFH type gives
		/// true.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private static bool haveDIN5()
		{
			if (!HardwareVersion.Current.IsEco5wDIN(5))
			{
				return HardwareVersion.Current.IsAnyOf(HW.eco5w_AFH);
			}
			return true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private static bool haveDIN6()
		{
			return HardwareVersion.Current.IsEco5wDIN(6);
		}

		/// <summary>
		/// Uses haveDIN2's first test without trace5_S in the list, and has no fallback, so the
		/// listed types and OBD devices always get false.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private static bool notOBDnotTrace5notEco4RS()
		{
			if (IO_id.notOBD() && !HardwareVersion.Current.IsAnyOf(HW.eco5_S, HW.eco5_RS, HW.eco5w_MTQ))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Adds a fallback to the test above: Trace5 ESP, or an Eco5w model that passes the DIN2
		/// pin check IsEco5wDIN(2).
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private static bool notOBDnotTrace5notEco4RSbutESP()
		{
			if (IO_id.notOBD() && !HardwareVersion.Current.IsAnyOf(HW.eco5_S, HW.eco5_RS, HW.eco5w_MTQ))
			{
				return true;
			}
			if (!HardwareVersion.Current.IsTrace5ESP())
			{
				return HardwareVersion.Current.IsEco5wDIN(2);
			}
			return true;
		}

		/// <summary>
		/// This is the longest exclusion list in the file. Listed models are admitted only through
		/// IsTrace5ESP or IsEco5wAIN(2). Unlike haveAin2, it also excludes spreader5_Nobac5 and
		/// lite5_S, so those two can get true from haveAin2 but false here.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private static bool hasAin2Delta()
		{
			if (IO_id.notOBD() && !HardwareVersion.Current.IsAnyOf(HW.eco5_S, HW.eco5_RS, HW.eco5w_MTQ, HW.spreader5_Nobac5, HW.lite5_S, HW.trace5_S, HW.eco5w_AFH))
			{
				return true;
			}
			if (!HardwareVersion.Current.IsTrace5ESP())
			{
				return HardwareVersion.Current.IsEco5wAIN(2);
			}
			return true;
		}

		/// <summary>
		/// All three conditions must hold. Because &amp;&amp; short-circuits, notOBDnot5thGen is
		/// not called once notOBD or the exclusion check fails.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private static bool notOBDnot5thGenNotTrace5()
		{
			if (IO_id.notOBD() && !HardwareVersion.Current.IsAnyOf(HW.eco5_S, HW.eco5w_MTQ) && IO_id.notOBDnot5thGen())
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Same as notOBDnot5thGenNotTrace5, with eco5_RS also excluded.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private static bool notOBDnot5thGenNotTrace5notEco4RS()
		{
			if (IO_id.notOBD() && !HardwareVersion.Current.IsAnyOf(HW.eco5_S, HW.eco5_RS, HW.eco5w_MTQ) && IO_id.notOBDnot5thGen())
			{
				return true;
			}
			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private static bool hasGeoSpeedEvent()
		{
			return HardwareVersion.Current.HasGeoSpeedEvent();
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private static bool hasNTPSyncAlways()
		{
			return HardwareVersion.Current.HasNTPSyncAlways();
		}

		/// <summary>
		/// A fixed list of ten types. haveAntennaSource, hasAin3_4Delta,
		/// onlyGen5thNotTrace5NotSixt5 and haveDout3Dout4 all start from it, so changing this list
		/// changes those four too.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private static bool onlyGen5()
		{
			return HardwareVersion.Current.IsAnyOf(HW.trace5_IddEsp, HW.trace5_IddAdr, HW.trace5_IddStd, HW.Sixt5, HW.eco5_S, HW.spreader5_Nobac5, HW.lite5_E, HW.eco5w_MTQ, HW.lite5_S, HW.LCV5);
		}

		/// <summary>
		/// LCV5 is already in onlyGen5's list, so the result is onlyGen5's types minus eco5_S,
		/// eco5w_MTQ and lite5_S.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private static bool haveAntennaSource()
		{
			if ((IO_id.onlyGen5() || HardwareVersion.Current.IsAnyOf(HW.LCV5)) && !HardwareVersion.Current.IsAnyOf(HW.eco5_S, HW.eco5w_MTQ, HW.lite5_S))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Tests types directly instead of calling notOBD. It is true unless the type is obd2 or
		/// trace5_S, and even those two pass if IsEco5wAIN(1) holds.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private static bool haveAin1()
		{
			if (!HardwareVersion.Current.IsAnyOf(HW.obd2, HW.trace5_S) || HardwareVersion.Current.IsEco5wAIN(1))
			{
				return true;
			}
			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private static bool haveAin2()
		{
			if (IO_id.notOBD() && !HardwareVersion.Current.IsAnyOf(HW.eco5_S, HW.eco5_RS, HW.eco5w_MTQ, HW.trace5_S, HW.eco5w_AFH))
			{
				return true;
			}
			if (!HardwareVersion.Current.IsTrace5ESP())
			{
				return HardwareVersion.Current.IsEco5wAIN(2);
			}
			return true;
		}

		/// <summary>
		/// Removes five of onlyGen5's ten types. That leaves trace5_IddEsp, trace5_IddAdr,
		/// trace5_IddStd, Sixt5 and lite5_E.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private static bool hasAin3_4Delta()
		{
			if (IO_id.onlyGen5() && !HardwareVersion.Current.IsAnyOf(HW.eco5_S, HW.eco5w_MTQ, HW.spreader5_Nobac5, HW.lite5_S, HW.LCV5))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// onlyGen5 minus eco5_S, Sixt5 and eco5w_MTQ, which leaves seven types.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private static bool onlyGen5thNotTrace5NotSixt5()
		{
			if (IO_id.onlyGen5() && !HardwareVersion.Current.IsAnyOf(HW.eco5_S, HW.Sixt5, HW.eco5w_MTQ))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// The first branch leaves trace5_IddEsp, trace5_IddAdr, trace5_IddStd, spreader5_Nobac5
		/// and lite5_E.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private static bool haveDout3Dout4()
		{
			if (IO_id.onlyGen5() && !HardwareVersion.Current.IsAnyOf(HW.eco5_S, HW.Sixt5, HW.eco5w_MTQ, HW.lite5_S, HW.LCV5))
			{
				return true;
			}
			// lite5_S is excluded above but is readmitted when Lite5W4Douts reports the
			// four-output build.
			if (HardwareVersion.Current.IsAnyOf(HW.lite5_S) && HardwareVersion.Current.Lite5W4Douts())
			{
				return true;
			}
			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private static bool obd()
		{
			return HardwareVersion.Current.DeviceType == HW.obd2;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private static bool extraEOBD()
		{
			return HardwareVersion.Current.IsAnyOf(HW.LCV5);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private static bool obdign()
		{
			return HardwareVersion.Current.IsAnyOf(HW.obd2, HW.LCV5);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private static bool lcvObd()
		{
			if (!IO_id.lcv() && !IO_id.obd())
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// eco5w_AFH qualifies even when neither pro nor tco holds. haveCanAdvProTco applies the
		/// same test.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private static bool proTco()
		{
			if (!IO_id.pro() && !IO_id.tco() && !HardwareVersion.Current.IsAnyOf(HW.eco5w_AFH))
			{
				return false;
			}
			return true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private static bool proTcoNotPlug5()
		{
			if (IO_id.proTco() && !HardwareVersion.Current.IsAnyOf(HW.LCV5))
			{
				return true;
			}
			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private static bool haveCanAdvProTco()
		{
			if (!IO_id.pro() && !IO_id.tco() && !HardwareVersion.Current.IsAnyOf(HW.eco5w_AFH))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Unlike proTco, this does not admit eco5w_AFH. Pro or tco models are rejected when the
		/// type is spreader, lite5_S or LCV5.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private static bool spreader()
		{
			if ((IO_id.pro() || IO_id.tco()) && !HardwareVersion.Current.IsAnyOf(HW.spreader, HW.lite5_S, HW.LCV5))
			{
				return true;
			}
			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private static bool ecoTco()
		{
			if (!IO_id.eco() && !IO_id.tco())
			{
				return false;
			}
			return true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private static bool ecoProTco()
		{
			if (!IO_id.eco() && !IO_id.pro() && !IO_id.tco())
			{
				return false;
			}
			return true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private static bool ecoProTcoLcv()
		{
			if (!IO_id.eco() && !IO_id.pro() && !IO_id.tco() && !IO_id.lcv())
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// The eco5 family counts only with IsEco5wDOUT(1), while the other five families count
		/// outright. LCV5 is rejected whichever family test passed.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private static bool haveDoutAct()
		{
			if ((IO_id.eco() || IO_id.pro() || IO_id.tco() || IO_id.lcv() || IO_id.trace5() || (IO_id.eco5() && HardwareVersion.Current.IsEco5wDOUT(1))) && !HardwareVersion.Current.IsAnyOf(HW.LCV5))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Adds obdavia and trace5 to the ecoS, pro, tco and lcv families.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private static bool ecoSProTcoLcvSixtTrace5()
		{
			if (!IO_id.ecoS() && !IO_id.pro() && !IO_id.tco() && !IO_id.lcv() && !IO_id.obdavia() && !IO_id.trace5())
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Uses the family set of ecoSProTcoLcvSixtTrace5 without trace5, then rejects lite5_S and
		/// eco5w_AFH.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private static bool haveGNSSantenna()
		{
			if ((IO_id.ecoS() || IO_id.pro() || IO_id.tco() || IO_id.lcv() || IO_id.obdavia()) && !HardwareVersion.Current.IsAnyOf(HW.lite5_S, HW.eco5w_AFH))
			{
				return true;
			}
			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private static bool ecoSProTcoLcv()
		{
			if (!IO_id.ecoS() && !IO_id.pro() && !IO_id.tco() && !IO_id.lcv())
			{
				return false;
			}
			return true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private static bool ecoSProTcoLcvTrace5()
		{
			if (!IO_id.ecoS() && !IO_id.pro() && !IO_id.tco() && !IO_id.lcv() && !IO_id.trace5())
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Trace5 ESP variants are rejected even when one of the family tests passed.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private static bool ecoSProTcoLcvTrace5notESP()
		{
			if ((IO_id.ecoS() || IO_id.pro() || IO_id.tco() || IO_id.lcv() || IO_id.trace5()) && !HardwareVersion.Current.IsTrace5ESP())
			{
				return true;
			}
			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private static bool tcoLcv()
		{
			if (!IO_id.tco() && !IO_id.lcv())
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// tco alone is enough. An lcv model qualifies unless its type is eco5w_AFH, and every
		/// other model gets false.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private static bool haveCanAdvNotAll()
		{
			if (!IO_id.tco())
			{
				if (IO_id.lcv())
				{
					return !HardwareVersion.Current.IsAnyOf(HW.eco5w_AFH);
				}
				return false;
			}
			return true;
		}

		/// <summary>
		/// Three fixed types. Tco5Pro5Fte adds lite5_E, and spreader5 uses the first two of these
		/// three.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private static bool tco5pro5()
		{
			return HardwareVersion.Current.IsAnyOf(HW.trace5_IddEsp, HW.trace5_IddStd, HW.lite5_S);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private static bool Tco5Pro5Fte()
		{
			if (!IO_id.tco5pro5() && !HardwareVersion.Current.IsAnyOf(HW.lite5_E))
			{
				return false;
			}
			return true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private static bool spreader5()
		{
			return HardwareVersion.Current.IsAnyOf(HW.trace5_IddEsp, HW.trace5_IddStd);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private static bool proTcoLcv()
		{
			if (!IO_id.pro() && !IO_id.tco() && !IO_id.lcv())
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Widens proTcoLcv to include LCV5 devices.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private static bool proTcoLcvPlug5()
		{
			if (!IO_id.proTcoLcv() && !HardwareVersion.Current.IsAnyOf(HW.LCV5))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Applies the same pro, tco or lcv test as proTcoLcv.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private static bool haveCanAdvAll()
		{
			if (!IO_id.pro() && !IO_id.tco() && !IO_id.lcv())
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Seven fixed types. haveCanPro5 adds trace5_IddStd, and haveCanPro5NotSM5 then removes
		/// spreader5_Nobac5.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private static bool haveCan()
		{
			return HardwareVersion.Current.IsAnyOf(HW.LCV5, HW.lite5_E, HW.trace5_IddEsp, HW.lite5_S, HW.spreader5_Nobac5, HW.trace5_IddAdr, HW.eco5w_AFH);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private static bool haveCanPro5()
		{
			if (!IO_id.haveCan() && !HardwareVersion.Current.IsAnyOf(HW.trace5_IddStd))
			{
				return false;
			}
			return true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private static bool haveCanPro5NotSM5()
		{
			if (IO_id.haveCanPro5() && !HardwareVersion.Current.IsAnyOf(HW.spreader5_Nobac5))
			{
				return true;
			}
			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private static bool haveCanAdvPlug5()
		{
			return HardwareVersion.Current.IsAnyOf(HW.LCV5, HW.eco5w_AFH);
		}

		/// <summary>
		/// Pro, tco or lcv models, minus lite5_S, spreader5_Nobac5, LCV5 and eco5w_AFH.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private static bool haveSDlog()
		{
			if ((IO_id.pro() || IO_id.tco() || IO_id.lcv()) && !HardwareVersion.Current.IsAnyOf(HW.lite5_S, HW.spreader5_Nobac5, HW.LCV5, HW.eco5w_AFH))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Same family test as haveSDlog, but it excludes spreader instead of lite5_S and
		/// spreader5_Nobac5.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private static bool dxp()
		{
			if ((IO_id.pro() || IO_id.tco() || IO_id.lcv()) && !HardwareVersion.Current.IsAnyOf(HW.spreader, HW.LCV5, HW.eco5w_AFH))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Also requires onlySM5 to be false. proTcoLcvLiteNotSM5 below differs only in not
		/// excluding lite5_S.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private static bool proTcoLcvNotSM5()
		{
			if ((IO_id.pro() || IO_id.tco() || IO_id.lcv()) && !IO_id.onlySM5() && !HardwareVersion.Current.IsAnyOf(HW.lite5_S, HW.LCV5, HW.eco5w_AFH))
			{
				return true;
			}
			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private static bool proTcoLcvLiteNotSM5()
		{
			if ((IO_id.pro() || IO_id.tco() || IO_id.lcv()) && !IO_id.onlySM5() && !HardwareVersion.Current.IsAnyOf(HW.LCV5, HW.eco5w_AFH))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Exclusion only: true for every type except obd2, Eco5, Trace5 and spreader.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private static bool haveAxlCalibState()
		{
			return !HardwareVersion.Current.IsAnyOf(HW.obd2, HW.Eco5, HW.Trace5, HW.spreader);
		}

		/// <summary>
		/// proTcoLcv models qualify unless the type is eco5w_AFH, and every other case falls back
		/// to an LCV5 check, so LCV5 is true either way. For example, an eco5w_AFH device passing
		/// proTcoLcv enters the branch and returns false.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private static bool haveAxlAverage()
		{
			if (!IO_id.proTcoLcv() || HardwareVersion.Current.IsAnyOf(HW.eco5w_AFH))
			{
				return HardwareVersion.Current.IsAnyOf(HW.LCV5);
			}
			return true;
		}

		/// <summary>
		/// Widens the pro, tco or lcv test to include eco5_RS devices.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private static bool proTcoLcvEcoRS()
		{
			if (!IO_id.pro() && !IO_id.tco() && !IO_id.lcv() && !HardwareVersion.Current.IsAnyOf(HW.eco5_RS))
			{
				return false;
			}
			return true;
		}
	}
}
