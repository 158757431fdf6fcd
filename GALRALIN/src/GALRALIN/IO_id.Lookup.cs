/*
 * Maps IO ids and localized IO names to IODescriptor entries, and decides which IOs the current
 * hardware and settings expose. Lookups go through two dictionaries, IOFromId and IOFromIName;
 * setting RM rebuilds the name map, so it must be set before name-based calls such as GetId and
 * GetSize can find anything. The public flag queries share one pattern: look up the id, return
 * false if it is unknown, otherwise combine isValidId with a descriptor flag. isAvailable adds LCV
 * and custom CAN permission lists on top of io.Avail(). The private predicates each answer one
 * hardware question from HardwareVersion.Current.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using PelmeRa;

using System.Resources;

namespace GALRALIN
{
    partial class IO_id
    {
        /// <summary>
        /// Setting RM discards the old name map and builds a new one from every descriptor in ios,
        /// using the names that descriptor gives for the new resource manager. If two descriptors
        /// yield the same name, Dictionary.Add throws, and the map is left holding only the names
        /// added before that point.
        /// </summary>
        static public ResourceManager RM
        {
            get { return rm; }
            set
            {
                rm = value;
                // A fresh dictionary replaces the old one, so names from the previous language
                // stop resolving in GetId and GetSize once the setter has run.
                IOFromIName = new Dictionary<string, IODescriptor>();
                // Create a new dictionary with the new language names but the same ids;
                foreach (IODescriptor io in ios) {
                    List<string> inames = io.GetINames(rm);
                    foreach(string iname in inames) {
                        IOFromIName.Add(iname, io);
                    }
                }
            }
        }

        /// <summary>
        /// Takes a IO and returns its name if the IO is available for the current combination of HW and SW, otherwise null
        /// </summary>
        /// <param name="id">Numeric representation of the IO id</param>
        /// <returns>Name of the IO</returns>
        static public string GetName(int id)
        {
            // Returns null both for an unknown id and for a descriptor whose Avail() is false.
            // Only io.Avail() is checked here, not isAvailable, so the LCV and CAN permission
            // lists and isValidId do not affect the result.
            IODescriptor io = null;
            if(!IOFromId.TryGetValue(id, out io)) {
                return null;
            }
            if(!io.Avail()) return null;
            return io.GetIName(id, rm);
        }

        /// <summary>
        /// Same lookup as GetName without any availability check, so it names IOs that GetName
        /// would hide.
        /// </summary>
        static public string GetNameRaw(int id)
        {
            IODescriptor io = null;
            if(!IOFromId.TryGetValue(id, out io)) {
                return null;
            }
            return io.GetIName(id, rm);
        }

        /// <summary>
        /// Returns 0 for a name that is not in the current language's map. A descriptor can carry
        /// several names, and it resolves which of its ids belongs to the name given.
        /// </summary>
        static public int GetId(string iName)
        {
            IODescriptor io = null; 
            if(!IOFromIName.TryGetValue(iName, out io)) {
                return 0;
            }
            return io.GetId(iName, rm);
        }

        /// <summary>
        /// Size is read from the descriptor, so every name of one descriptor reports the same size;
        /// an unknown name gives 0.
        /// </summary>
        static public int GetSize(string iName)
        {
            IODescriptor io = null; 
            if(!IOFromIName.TryGetValue(iName, out io)) {
                return 0;
            }
            return io.Size;
        }

        /// <summary>
        /// Keeps the order of ios and includes every name of each descriptor that passes
        /// isAvailable. Duplicate names are not filtered out here.
        /// </summary>
        static public string[] GetAvailableIONames()
        {
            List<string> availableIONames = new List<string>();

            foreach (IODescriptor io in ios) {
                if(isAvailable(io)) {
                    List<string> inames = io.GetINames(rm);
                    foreach(string iname in inames) {
                        availableIONames.Add(iname);
                    }
                }
            }
            return availableIONames.ToArray();
        }

        static public Dictionary<UInt16, string> GetAvailableIONamesDictionary()
        {
            // The result is keyed by each descriptor's "A" id, so at most one entry per available
            // descriptor appears.
            Dictionary<UInt16, string> availableIONamesDictionary = new Dictionary<ushort, string>();
            foreach (IODescriptor io in ios) {
                // Every available IO is listed under its "A" name and id. The cast keeps
                // only the low 16 bits, so an id of 65537 becomes 1; a repeated key makes Add
                // throw.
                if(!isAvailable(io)) continue;
                string iname = io.GetINameA(rm);   // Always use "A" name
                availableIONamesDictionary.Add((UInt16)io.GetIdA(rm), iname);
            }
            return availableIONamesDictionary;
        }

        /// <summary>
        /// U1 marshals the bool as a single byte for unmanaged callers. The descriptor has to be
        /// found under this id, and isValidId has to accept this id, but isAvailable judges the
        /// descriptor by its first id.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        static public bool IsAvailable(int id)
        {
            IODescriptor io = null;
            if(!IOFromId.TryGetValue(id, out io)) {
                return false;
            }
            return isValidId(id) && isAvailable(io);
        }

        /// <summary>
        /// Each flag query below works like this one: an unknown id gives false, and a known id
        /// gives the descriptor flag only when isValidId also accepts it. The flag belongs to the
        /// descriptor, so every id of one descriptor gives the same answer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        static public bool IsEcoDrive(int id)
        {
            IODescriptor io = null;
            if(!IOFromId.TryGetValue(id, out io)) {
                return false;
            }
            return isValidId(id) && io.IsEcoDrive;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        static public bool UsesSMS(int id)
        {
            IODescriptor io = null;
            if(!IOFromId.TryGetValue(id, out io)) {
                return false;
            }
            return isValidId(id) && io.UsesSMS;

        }

        [return: MarshalAs(UnmanagedType.U1)]
        static public bool UsesSMSOnChange(int id)
        {
            IODescriptor io = null;
            if(!IOFromId.TryGetValue(id, out io)) {
                return false;
            }
            return isValidId(id) && io.UsesSMSOnChange;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        static public bool UsesCallOnChange(int id)
        {
            IODescriptor io = null;
            if(!IOFromId.TryGetValue(id, out io)) {
                return false;
            }
            return isValidId(id) && io.UsesCallOnChange;
        }


        [return: MarshalAs(UnmanagedType.U1)]
        static public bool UsesCallOnHysteresis(int id)
        {
            IODescriptor io = null;
            if(!IOFromId.TryGetValue(id, out io)) {
                return false;
            }
            return isValidId(id) && io.UsesCallOnHysteresis;
        }


        /// <summary>
        /// Same pattern as the other flag queries, reading IsButtonIO.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        static public bool IsButtonIO(int id)
        {
            IODescriptor io = null;
            if(!IOFromId.TryGetValue(id, out io)) {
                return false;
            }
            return isValidId(id) && io.IsButtonIO;

        }

        [return: MarshalAs(UnmanagedType.U1)]
        static public bool IsLCV(int id)
        {
            IODescriptor io = null;
            if(!IOFromId.TryGetValue(id, out io)) {
                return false;
            }
            return isValidId(id) && io.IsLCV;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        static public bool IsDXP(int id)
        {
            IODescriptor io = null;
            if(!IOFromId.TryGetValue(id, out io)) {
                return false;
            }
            return isValidId(id) && io.IsDXP;
        }


        [return: MarshalAs(UnmanagedType.U1)]
        static public bool IsBluetooth(int id)
        {
            IODescriptor io = null;
            if(!IOFromId.TryGetValue(id, out io)) {
                return false;
            }
            return isValidId(id) && io.IsBluetooth;
        }

        /// <summary>
        /// isAvailable also calls this with a descriptor's first id to decide whether the CAN
        /// permission list applies.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        static public bool IsCAN(int id)
        {
            IODescriptor io = null;
            if(!IOFromId.TryGetValue(id, out io)) {
                return false;
            }
            return isValidId(id) && io.IsCAN;
        }



        [return: MarshalAs(UnmanagedType.U1)]
        static public bool UsesSMSOnRising(int id)
        {
            IODescriptor io = null;
            if(!IOFromId.TryGetValue(id, out io)) {
                return false;
            }
            return isValidId(id) && io.UsesSMSOnRising;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        static public bool UsesSMSOnFalling(int id)
        {
            IODescriptor io = null;
            if(!IOFromId.TryGetValue(id, out io)) {
                return false;
            }
            return isValidId(id) && io.UsesSMSOnFalling;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        static public bool UsesChangeAnalog(int id)
        {
            IODescriptor io = null;
            if(!IOFromId.TryGetValue(id, out io)) {
                return false;
            }
            return isValidId(id) && io.UsesChangeAnalog;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        static public bool UsesChange(int id)
        {
            IODescriptor io = null;
            if(!IOFromId.TryGetValue(id, out io)) {
                return false;
            }
            return isValidId(id) && io.UsesChange;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        static public bool UsesHysteresis(int id)
        {
            IODescriptor io = null;
            if(!IOFromId.TryGetValue(id, out io)) {
                return false;
            }
            return isValidId(id) && io.UsesHysteresis;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        static public bool IsDeltaIO(int id)
        {
            IODescriptor io = null;
            if(!IOFromId.TryGetValue(id, out io)) {
                return false;
            }
            return isValidId(id) && io.IsDeltaIO;
        }

        /// <summary>
        /// Unknown and invalid ids both give Averaging.None, which callers cannot tell apart from a
        /// descriptor whose averaging is None.
        /// </summary>
        static public IODescriptor.Averaging AveragingType(int id)
        {
            IODescriptor io = null;
            if(!IOFromId.TryGetValue(id, out io)) {
                return IODescriptor.Averaging.None;
            }
            if(!isValidId(id)) {
                return IODescriptor.Averaging.None;
            }
            return io.AveragingType;
        }

        /// <summary>
        /// Public one-byte-marshalled wrapper around the private extraEOBD check.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        static public bool IsExtraEOBD()
        {
            return extraEOBD();
        }


        #region Private methods


        /// <summary>
        /// Takes the restricted path only when every one of these holds: hidden is true, at least
        /// one permission list is non-null, the first id is CAN or LCV, and DXP is not both
        /// selected and matched by the IO. If any of these fails, only isValidId and Avail()
        /// decide. ids[0] requires the descriptor to have at least one id. IsCAN and IsLCV return
        /// false for an id missing from IOFromId, so such an IO takes the unrestricted path.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        static private bool isAvailable(IODescriptor io)
        {
            List<int> ids = io.GetIds();
            if((isDXPSelected() && IsDXP(ids[0])) || (!IsCAN(ids[0]) && !IsLCV(ids[0])) || (lcvIOsAvailable == null && CustomCanIOsAvailable == null) || !hidden) {
                // No restrictions
                return isValidId(ids[0]) && io.Avail();
            }
            // The bits only record which list matched. The value is tested only against zero, so a
            // match in either list is enough. Example: a CAN IO whose id is in lcvIOsAvailable but
            // not in CustomCanIOsAvailable gets 1 and stays visible.
            byte permitted = 0; // Assume no permitions, 1 == LCV allowed, 2 == CanBus allowed
            if(lcvIOsAvailable != null && lcvIOsAvailable.Contains(ids[0])) {
                permitted |= 1;
            }
            if(CustomCanIOsAvailable != null && CustomCanIOsAvailable.Contains(ids[0])) {
                permitted |= 2;
            }
            // Only show this IO if it has been explicitly permitted
            if(permitted == 0) return false;
            return isValidId(ids[0]) && io.Avail();
        }

        // HW Restrictions
        // Activated HW specific IOs
        [return: MarshalAs(UnmanagedType.U1)]
        static private bool all()
        {
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        static private bool tco()
        {
            // Each of the following one-line checks forwards a single query to
            // HardwareVersion.Current.
            return HardwareVersion.Current.IsTcoHCV();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        static private bool hasTacho()
        {
            return HardwareVersion.Current.HasTacho();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        static private bool hasTachoGen5()
        {
            return HardwareVersion.Current.HasTachoGen5();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        static private bool haveWiFi()
        {
            return HardwareVersion.Current.HasFeatureWiFi();
        }


        [return: MarshalAs(UnmanagedType.U1)]
        static private bool haveLTEBand()
        {
            /* The TRACE5 (OBD-less without ETH) also uses LTE and the LTE bands */
            return HardwareVersion.Current.IsAnyOf(HW.HW_IBUTTON_BLL, HW.HW_MC75X, HW.HW_NAV2GO, HW.HW_FMS, HW.Eco5, HW.HW_ECO5W, HW.HW_OBDAVIA, HW.HW_GPRSCELLTRACK) ||
                HardwareVersion.Current.IsTrace5ESP(); 
        }

        [return: MarshalAs(UnmanagedType.U1)]
        static private bool debugIOMode()
        {
            return HardwareVersion.Current.DBGIOMode;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        static private bool hasULPEnabled()
        {
            return HardwareVersion.Current.HasULPEnabled();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        static private bool hasHighVoltage()
        {
            return HardwareVersion.Current.HasFeatureHighVoltage();
        }
        
        [return: MarshalAs(UnmanagedType.U1)]
        static private bool hasHighVoltageAin1()
        {
            // Needs the high-voltage feature and AIN1 as decided by hasAin1, so an SFET without
            // IsEco5wAIN(1) gives false even with high voltage.
            return HardwareVersion.Current.HasFeatureHighVoltage() && hasAin1();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        static private bool hasHighVoltageAin2()
        {
             return HardwareVersion.Current.HasFeatureHighVoltage() && hasAin2();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        static private bool hasRegWithRest()
        {
            return HardwareVersion.Current.HasRegWithRest();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        static private bool haveTellTales()
        {
            // && binds tighter than ||, so HW_FMS gives true even if IsTcoHCV() is true. Any other
            // model needs to be neither TCO HCV nor HW_MC75XE or HW_NAV2GOm.
            return !HardwareVersion.Current.IsTcoHCV() && !HardwareVersion.Current.IsAnyOf(HW.HW_MC75XE, HW.HW_NAV2GOm) || HardwareVersion.Current.IsAnyOf(HW.HW_FMS);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        static private bool haveTellTalesAndFMSCurrentNotTco4HCV()
        {
            // Narrows haveTellTalesAndFMSCurrent by excluding Tco4HCV.
            return haveTellTalesAndFMSCurrent() && !HardwareVersion.Current.IsAnyOf(HW.Tco4HCV);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        static private bool eco()
        {
            // eco() accepts all three ECO4 variants, while ecoS() below drops HW_ECO4_AS.
            return HardwareVersion.Current.IsAnyOf(HW.HW_ECO4_AS, HW.HW_ECO4_RS, HW.HW_ECO4_S);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        static private bool ecoS()
        {
            return HardwareVersion.Current.IsAnyOf(HW.HW_ECO4_RS, HW.HW_ECO4_S);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        static private bool eco5()
        {
             return HardwareVersion.Current.IsAnyOf(HW.HW_ECO5W);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        static private bool obdavia()
        {
            return HardwareVersion.Current.IsAnyOf(HW.HW_OBDAVIA_NAV, HW.HW_OBDAVIA_GPS);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        static private bool notObdavia()
        {
            // HW_OBDAVIA and HW_OBDAVIA_GPS_WODOWSER are not in obdavia(), so they pass this test.
            // haveRollover and haveShockDet use the same rule.
            return !obdavia();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        static private bool haveRollover()
        {
            // Same rule as notObdavia.
            return !obdavia();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        static private bool haveShockDet()
        {
            return !obdavia();
        }
        
        [return: MarshalAs(UnmanagedType.U1)]
        static private bool haveTowing()
        {
            // One of the listed models, or a Trace5ESP device, is required, and HW_BT is excluded
            // even when it also matches one of them.
            return (HardwareVersion.Current.IsAnyOf(HW.HW_OBDAVIA_NAV, HW.HW_OBDAVIA_GPS, HW.HW_MC75XE, HW.HW_ECO5W)
                || HardwareVersion.Current.IsTrace5ESP() ) && !HardwareVersion.Current.IsAnyOf(HW.HW_BT);        
        }

        [return: MarshalAs(UnmanagedType.U1)]
        static private bool trace5()
        {
            return HardwareVersion.Current.IsAnyOf(HW.Trace5, HW.Trace5ESP);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        static private bool haveATH()
        { 
            // The trailing clause makes the result false whenever IsTrace5ESP() is true, even
            // though HW.Trace5ESP is in the list.
            return HardwareVersion.Current.IsAnyOf(HW.Trace5, HW.Trace5ESP, HW.HW_FMS, HW.HW_MC75X, HW.HW_MC75XE, HW.HW_ECO5W) && !HardwareVersion.Current.IsTrace5ESP();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        static private bool notOBD()
        {
            // True for every model except HW_SFET and HW_BT.
            return !HardwareVersion.Current.IsAnyOf(HW.HW_SFET, HW.HW_BT);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        static private bool hasAin1()
        {
            // False only on HW_SFET or HW_ECO5W when IsEco5wAIN(1) is also false. Example:
            // HW_ECO5W with IsEco5wAIN(1) true gives !(true && false) = true.
            return !(HardwareVersion.Current.IsAnyOf(HW.HW_SFET, HW.HW_ECO5W) && !HardwareVersion.Current.IsEco5wAIN(1));
        }

        [return: MarshalAs(UnmanagedType.U1)]
        static private bool hasAin2()
        {
            // False only when the model is listed, IsTrace5ESP() is false and IsEco5wAIN(2) is
            // false. So a Trace5ESP device, or an ECO5W that reports AIN2, keeps AIN2.
            return !(HardwareVersion.Current.IsAnyOf(HW.Trace5, HW.Trace5ESP, HW.HW_NAV2GO, HW.HW_SFET, HW.HW_OBDAVIA_NAV, HW.HW_ECO5W) && !HardwareVersion.Current.IsTrace5ESP() && !HardwareVersion.Current.IsEco5wAIN(2));
        }

        [return: MarshalAs(UnmanagedType.U1)]
        static private bool hasAin3()
        {
           // HW_OBDAVIA_GPS needs Din3 for AIN3, while hasAin4 accepts it without that.
           return (onlyGen5() && HardwareVersion.Current.IsAnyOf(HW.Trace5, HW.Trace5ESP, HW.HW_NAV2GO)) || (HardwareVersion.Current.IsAnyOf(HW.HW_OBDAVIA_GPS) && HardwareVersion.Current.HasDin3());
        }

        [return: MarshalAs(UnmanagedType.U1)]
        static private bool hasAin4()
        {
           // Gen5 Trace5, Trace5ESP and NAV2GO qualify, as does every HW_OBDAVIA_GPS.
           return (onlyGen5() && HardwareVersion.Current.IsAnyOf(HW.Trace5, HW.Trace5ESP, HW.HW_NAV2GO)) || HardwareVersion.Current.IsAnyOf(HW.HW_OBDAVIA_GPS);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        static private bool hasAin1Delta()
        {
            // Same as hasAin1, with the three OBDAVIA models also losing AIN1 unless IsEco5wAIN(1)
            // is true.
            return !(HardwareVersion.Current.IsAnyOf(HW.HW_SFET, HW.HW_ECO5W, HW.HW_OBDAVIA_NAV, HW.HW_OBDAVIA_GPS, HW.HW_OBDAVIA_GPS_WODOWSER) && !HardwareVersion.Current.IsEco5wAIN(1));
        }

        [return: MarshalAs(UnmanagedType.U1)]
        static private bool notOBDnotOBDAVIA()
        {
            // Excludes HW_SFET and the NAV and GPS OBDAVIA models, but not
            // HW_OBDAVIA_GPS_WODOWSER.
            return !HardwareVersion.Current.IsAnyOf(HW.HW_SFET, HW.HW_OBDAVIA_NAV, HW.HW_OBDAVIA_GPS); 
        }

        [return: MarshalAs(UnmanagedType.U1)]
        static private bool notOBDnotSIXTnotECO4RS()
        {
            // Adds HW_ECO4_RS to the models excluded by notOBDnotOBDAVIA.
            return notOBDnotOBDAVIA() && !HardwareVersion.Current.IsAnyOf(HW.HW_ECO4_RS);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        static private bool notOBDnot5thGen()
        {
            // True only when the model is none of the listed ones and IsTrace5ESP() is false.
            return !HardwareVersion.Current.IsAnyOf(HW.HW_SFET, HW.HW_MC75X, HW.HW_MC75XE, HW.HW_MC75_EU, HW.HW_OBDAVIA_NAV, HW.HW_OBDAVIA_GPS, HW.HW_OBDAVIA_GPS_WODOWSER, HW.HW_NAV2GO, HW.HW_NAV2GOm, HW.Eco5, HW.HW_ECO5W) && !HardwareVersion.Current.IsTrace5ESP();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        static private bool notOBDnotTrace5()
        {
            // Adds both Trace5 models to the exclusions of notOBD.
            return notOBD() && !HardwareVersion.Current.IsAnyOf(HW.Trace5, HW.Trace5ESP);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        static private bool haveDIN1()
        {
            // Same shape as hasAin1: false only on HW_SFET, HW_ECO5W or HW_BT when IsEco5wDIN(1)
            // is false.
            return !(HardwareVersion.Current.IsAnyOf(HW.HW_SFET, HW.HW_ECO5W, HW.HW_BT) && !HardwareVersion.Current.IsEco5wDIN(1));
        }
        #endregion
    }
}
