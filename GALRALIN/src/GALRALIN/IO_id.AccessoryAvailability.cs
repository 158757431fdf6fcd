/*
 * Works out, from the current hardware version and the LCV and CAN selection held in the class's
 * static fields, which accessories and IOs are available, and keeps that selection up to date.
 * Every predicate reads HardwareVersion.Current when it is called, and many are built from other
 * predicates of the partial class, so changing one also changes every predicate built on it.
 * Setting LCVSelected asks lcvMap for that LCV's channels, then SelectLCVChannels recomputes
 * lcvIOsAvailable from lcvSelected and channelsSelected. The CAN-port checks read
 * channelsSelected, so they follow the latest channel selection.
 */
using PelmeRa;
using Communication;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GALRALIN
{
    partial class IO_id
    {
        static bool haveKL()
        { return HardwareVersion.Current.IsAnyOf(HW.CC_Pro_TCO, HW.CC_Pro_TCO_LCV, HW.CC_Pro_TCO_LCV_5, HW.CC_TCO_LCV_LC_5); }
        static bool withAudio() 
        { return HardwareVersion.Current.HasFeatureAudio(); }
        static bool withBattery() 
        { return HardwareVersion.Current.HasFeatureBattery(); }
        static bool hasCustomCan() 
        { return HardwareVersion.Current.HasCustomCan(); }

        /// <summary>
        /// CC_TCO_LCV_BLE, CC_TCO_LCV_BLE_LC and CC_TCO_LCV_LC_5 report MCU temperature instead of
        /// PCB temperature, while CC_TCO_LCV_BLE_Tr5 reports neither.
        /// </summary>
        static bool withPCBTemp()
        { return !HardwareVersion.Current.IsAnyOf(HW.CC_TCO_LCV_BLE, HW.CC_TCO_LCV_BLE_Tr5, HW.CC_TCO_LCV_BLE_LC, HW.CC_TCO_LCV_LC_5); }
        static bool withMCUTemp()
        { return HardwareVersion.Current.IsAnyOf(HW.CC_TCO_LCV_BLE, HW.CC_TCO_LCV_BLE_LC, HW.CC_TCO_LCV_LC_5); }

        static bool gen5Pro4Eco4STEco4TRS() 
        { return HardwareVersion.Current.IsAnyOf(HW.CC_Pro_TCO, HW.CC_Pro_TCO_5, HW.CC_Pro_TCO_LCV, HW.CC_Pro_TCO_LCV_5, HW.CC_Pro_TCO_LCV_BLE, HW.CC_Pro_TCO_LCV_BLE_5, HW.CC_Pro_TCO_FC_CAN, HW.CC_Pro_FC_CAN, HW.CC_Pro_TCO_LCV_FC_CAN, HW.CC_TRS_Pro_TCO_LCV_BLE_5, HW.CC_TCO_LCV_BLE); }
        /// <summary>
        /// True for every variant in the gen5Pro4Eco4STEco4TRS list, plus three more that are not
        /// in it.
        /// </summary>
        static bool haveLacAndCell() 
        { return gen5Pro4Eco4STEco4TRS() || HardwareVersion.Current.IsAnyOf(HW.CC_TCO_LCV_BLE_Tr5, HW.CC_TCO_LCV_BLE_LC, HW.CC_TCO_LCV_LC_5); }

        static bool haveAxisAngle()
        { return !HardwareVersion.Current.IsAnyOf(HW.CC_Pro_TCO_LCV_BLE_FA_IF); }

        /// <summary>
        /// Always false, so anything gated by it is reported as unavailable.
        /// </summary>
        static bool noneAtAll() { return false; }
        static bool notTco5pro5lcv5() { return !(HardwareVersion.Current.IsAnyOf(HW.CC_Pro_TCO, HW.CC_Pro_TCO_5, HW.CC_Pro_TCO_LCV, HW.CC_Pro_TCO_LCV_BLE, HW.CC_Pro_TCO_LCV_5, HW.CC_TCO_LCV_BLE)); }
        /// <summary>
        /// All four conditions must hold. For example, CC_Pro_TCO fails notTco5pro5lcv5, so the
        /// result is false even when the battery feature is present.
        /// </summary>
        static bool not5thGenWithBattery() { return proTcoLcv() && notTco5pro5lcv5() && !HardwareVersion.Current.IsAnyOf(HW.CC_TCO_LCV_BLE_Tr5, HW.CC_TCO_LCV_LC_5) && HardwareVersion.Current.HasFeatureBattery(); }
        static bool tco5pro5fc5lcv5Trace5EspEco5() { return tco5pro5fc5() || HardwareVersion.Current.IsTrace5ESP() || HardwareVersion.Current.IsAnyOf(HW.CC_Pro_TCO_5, HW.CC_TCO_LCV_BLE_LC, HW.CC_TCO_LCV_LC_5); }
        static bool hasBleAdi()
        { return HardwareVersion.Current.IsAnyOf(HW.CC_TCO_LCV_BLE_LC, HW.CC_TCO_LCV_LC_5, HW.CC_TCO_LCV_BLE); }
        static bool edTcoLcvCAN() { return (tco() || lcv()) && edCAN(); }
        static bool edProTcoLcvCAN() { return (pro() || tco() || lcv()) && edCAN(); }

        /// <summary>
        /// The hardware gate is checked first. Past it, the sensor is available if either CAN port
        /// 0 or CAN port 1 is free of the vehicle channels.
        /// </summary>
        static bool tpms()
        {
            if (!HardwareVersion.Current.IsTcoHCV() && !HardwareVersion.Current.IsAnyOf(HW.CC_TCO_LCV_LC_5))
                return false;
            return tpms(0) || tpms(1);
        }
        static bool eDrive()
        { return Module1.GALRALIN_isEcoDrivingEnabled() && !HardwareVersion.Current.IsAnyOf(HW.CC_NoBat, HW.CC_TCO_Pro, HW.CC_Pro_TCO_LCV_BLE_FA_IF); }
        /// <summary>
        /// Same as eDrive, except that CC_TCO_Pro_LCV_BLE_Tr5 is also excluded and notTrace5() must
        /// also be true.
        /// </summary>
        static bool eDrive2()
        { return Module1.GALRALIN_isEcoDrivingEnabled() && !HardwareVersion.Current.IsAnyOf(HW.CC_NoBat, HW.CC_TCO_Pro, HW.CC_Pro_TCO_LCV_BLE_FA_IF, HW.CC_TCO_Pro_LCV_BLE_Tr5) && notTrace5(); }
        static bool ecoEDrive() { return eco() && Module1.GALRALIN_isEcoDrivingEnabled(); }
        static bool edCAN() { return eDrive() && (proTcoLcv() || haveCan()); }
        /// <summary>
        /// Both branches require eDrive(), so edAny below is true exactly when eDrive() is true.
        /// </summary>
        static bool edCanObd() { return edCAN() || (eDrive() && HardwareVersion.Current.HasOBD()); }
        static bool edCanObd5Gen() { return edCanObd() && !HardwareVersion.Current.Is4Gen(); }
        static bool edAcc() { return eDrive(); }
        static bool edAny() { return edCanObd() || edAcc(); }
        static bool edLite5Can() { return edCAN() && HardwareVersion.Current.IsAnyOf(HW.HCV5Lite); }
        static bool haveTellTalesAndFMSCurrent() { return haveTellTales() && proTcoLcv(); }

        // Accessories on the RS232 port
        static bool cameraRS232() { return proTcoLcv(); }
        static bool fatiguesensor() { return proTcoLcv() && !HardwareVersion.Current.Is4Gen(); }
        static bool fatiguesensorWithEco4RS() { return fatiguesensor() || HardwareVersion.Current.IsAnyOf(HW.Eco4T_RS); }

        /// <summary>
        /// Accessories on a CAN port (0 or 1) need the port free of the vehicle's CAN channels.
        /// </summary>
        static bool canPortFree(int can) { return Array.IndexOf(channelsSelected, can + 1) < 0; }
        /// <summary>
        /// Ports are 0-based and channels are 1-based. Port 0 is free when channel 1 is not
        /// selected, so a selection of {1, 2} blocks both ports.
        /// </summary>
        static bool trailersHelper(int can) { return proTco() && canPortFree(can); }
        static bool TKCANHelper(int can) { return proTcoLcv() && canPortFree(can); }
        static bool tpms(int can) { return canPortFree(can); }
        static bool iqfreeze() { return tkCan(); }
        static bool kimax() { return trailers(); }

        static bool haveTripType() { return haveRegistrationSrc(); }
        static bool magnetic8B() { return haveRegistrationSrc() && HardwareVersion.Current.Is4Gen(); }
        static bool magnetic16B() { return haveRegistrationSrc() && !HardwareVersion.Current.Is4Gen(); }
        /// <summary>
        /// Reads the flag straight from the native configuration through a pointer; any nonzero
        /// value enables it.
        /// </summary>
        static unsafe bool thailandMCR() { return Module1.cfg->thailandMCR != 0; }
        static bool uhfRFID_A() { return haveRFIDA(); }
        static bool uhfRFID_B() { return haveRFIDB(); }
        static bool wireless() { return HardwareVersion.Current.HasBluetooth(); }
        static bool withGeofencingAndBorder() { return withGeofencing() && !HardwareVersion.Current.Is4Gen(); }

        /// <summary>
        /// 0 is no IO; the configuration keeps ids in 16 bits.
        /// </summary>
        static bool isValidId(int id) { return id > 0 && id <= ushort.MaxValue; }
        /// <summary>
        /// An exact, case-sensitive match against the stored LCV name.
        /// </summary>
        static bool isDXPSelected() { return lcvSelected == "DXP"; }
        

        #region #define macros

        /// <summary>
        /// Both overloads append to the shared ios list; this one also passes the options bit mask
        /// to the descriptor.
        /// </summary>
        static void addIO(int id, string name, IODescriptor.IOSize size, IODescriptor.Availability avail, ulong options) { ios.Add(new IODescriptor(id, name, size, avail, options)); }
        static void addIO(int id, string name, IODescriptor.IOSize size, IODescriptor.Availability avail) { ios.Add(new IODescriptor(id, name, size, avail)); }

        /// <summary>
        /// The sizes are byte counts, for example io64x3 = 8 * 3 = 24.
        /// </summary>
        static int io8() { return getIOSize(1, 1); }
        static int io16() { return getIOSize(2, 1); }
        static int io32() { return getIOSize(4, 1); }
        static int io64() { return getIOSize(8, 1); }
        static int io64x2() { return getIOSize(8, 2); }
        static int io64x3() { return getIOSize(8, 3); }
        static int getIOSize(int bytes, int count) { return bytes * count; }

        #endregion

        #region LCV specific part

        public static string LCVSelected
        {
            get { return lcvSelected; }
            set
            {
                lcvSelected = value;
                // UpdateLCVIOsAvailable reads lcvSelected, so the field has to be assigned before
                // this call.
                UpdateLCVIOsAvailable();

                // This one is needed because when we select CAN for LCVs we also remember those IOs from that list later.
                if (value != "FMS")
                    lastLCV = value;
            }
        }

        /// <summary>
        /// Uses lastLCV rather than lcvSelected. After SelectCAN switches to "FMS", this still
        /// lists the last non-FMS LCV's IOs for the current channels.
        /// </summary>
        public static ISet<int> getLCVOnlyIOList()
        {
            return lcvMap.GetSupportedIOs(lastLCV, channelsSelected);
        }
        /// <summary>
        /// Returns null when num is past the end of the selection. Otherwise it looks up only the
        /// single channel at position num.
        /// </summary>
        public static ISet<int> getLCVOnlyIOListSelection(int num)
        {
            if (channelsSelected.Length <= num) return null;

            return lcvMap.GetSupportedIOs(lastLCV, channelsSelected[num]); 
        }

        public static void SelectLCVChannels(params int[] channels)
        {
            channelsSelected = channels;

            // Channel 3 is replaced by both channels 1 and 2. For example, (3) or (2, 3) become
            // {1, 2}, while (1, 2) is kept unchanged.
            if (channels.Length == 1)
            {
                if (channels[0] == 3)
                    channelsSelected = new[] { 1, 2 };
            }
            else if (channels.Length > 1 && channels[1] == 3)
                channelsSelected = new[] { 1, 2 };


            // Without a map, the IO set becomes null, but channelsSelected still holds the new
            // channels.
            if (lcvMap == null)
            {
                lcvIOsAvailable = null;
                return;
            }

            lcvIOsAvailable = lcvMap.GetSupportedIOs(lcvSelected, channelsSelected);
        }

        public static ISet<int> getLCVIOList()
        {
            return lcvIOsAvailable;
        }

        /// <summary>
        /// Sets an empty set rather than null, so callers get no LCV IOs. The channel selection is
        /// left unchanged.
        /// </summary>
        public static void SelectNoCAN()
        {
            lcvIOsAvailable = new HashSet<int>();
        }

        /// <summary>
        /// Setting "FMS" first selects the map's FMS channels, and the next call then overrides
        /// them with channel 1. lastLCV keeps the previous non-FMS value.
        /// </summary>
        public static void SelectCAN()
        {
            LCVSelected = "FMS";
            SelectLCVChannels(1);
        }

        /// <summary>
        /// The channels come from the map for the current LCV, and SelectLCVChannels then rebuilds
        /// lcvIOsAvailable from them.
        /// </summary>
        static void UpdateLCVIOsAvailable()
        {
            if (lcvMap == null)
                lcvIOsAvailable = null;
            else
                SelectLCVChannels(lcvMap.GetChannelsAvailable(lcvSelected));
        }

        public static ISet<int> getCustomCanList()
        {
            return CustomCanIOsAvailable;
        }

        /// <summary>
        /// Expects CustomCanIOsAvailable to be set. If any id from 368 to 397 is present, 398 is
        /// added once; the loop stops at the first match, and a second call changes nothing.
        /// </summary>
        public static void handleCustomCanSpecCase()
        {

            List<int> ParkBrkRelayIOs = new List<int>(new[] { 368, 369, 370, 371, 372, 373, 374, 375, 376, 377, 378, 379, 380, 381, 382, 383, 384, 385, 386, 387, 388, 389, 390, 391, 392, 393, 394, 395, 396, 397 });
        
            foreach (var i in ParkBrkRelayIOs)
            {
                if (CustomCanIOsAvailable.Contains(i))
                {
                    CustomCanIOsAvailable.Add(398);
                    break;
                }
            }
        }
        public static void Hide() { hidden = true; }
        public static void Unhide() { hidden = false; }

        #endregion
    }
}
