/*
 * Holds static, class-wide state for IO descriptors: a map that gives CAN channels for a selected
 * LCV, sets of available IO ids, lookup tables from a string and from an int to an IODescriptor,
 * and a long series of IODescriptor.Availability and IODescriptor.IOSize values. UpdateLCVMap
 * replaces the map by loading it for the generation reported by HardwareVersion.Current, and
 * CANChannels combines that map with lcvSelected to produce channel numbers. Because every field
 * is static, all code in the process shares one copy, so a reload changes what every later read of
 * CANChannels returns. CANChannels falls back to a single channel until the map is loaded and an
 * LCV is selected.
 */
using PelmeRa;
using System;
using System.Collections.Generic;
using System.Resources;

namespace GALRALIN
{
    partial class IO_id
    {
        /// <summary>
        /// Starts null and stays null until UpdateLCVMap runs; while it is null, CANChannels
        /// ignores lcvSelected and returns the one-channel default.
        /// </summary>
        private static LCVIOMap lcvMap = null;
        /// <summary>
        /// Starts null; as an ISet, any set assigned here holds each int at most once, so adding an
        /// id that is already present leaves the set unchanged.
        /// </summary>
        private static ISet<int> lcvIOsAvailable = null;
        /// <summary>
        /// A separate set from lcvIOsAvailable with the same null start, so filling or clearing one
        /// never affects the other.
        /// </summary>
        private static ISet<int> CustomCanIOsAvailable = null;
        #region classes and methods
        /// <summary>
        /// bool fields already default to false, so the initializer only makes the starting value
        /// explicit.
        /// </summary>
        private static bool hidden = false;
        /// <summary>
        /// Starts null and is not read by CANChannels, which builds its result on each read instead
        /// of taking it from this field.
        /// </summary>
        private static int[] Channels = null;
        /// <summary>
        /// Discards the previous map and stores whatever LCVIOMap.Load returns for the current
        /// hardware generation; lcvSelected is left as it was. After HardwareVersion.Current
        /// changes, a new call makes CANChannels use the new generation's map; if Load returns
        /// null, CANChannels goes back to its default.
        /// </summary>
        public static void UpdateLCVMap()
        {
            lcvMap = LCVIOMap.Load(HardwareVersion.Current.GetGeneration());
        }
        /// <summary>
        /// Computed on every read and never cached. Example: before UpdateLCVMap has run, or while
        /// lcvSelected is null, a read yields an array holding just 1; once both are non-null, the
        /// result is whatever lcvMap.GetChannelsAvailable returns for the selected LCV string.
        /// </summary>
        public static int[] CANChannels
        {
            get
            {
                // The || short-circuits, so GetChannelsAvailable is called only when both the map
                // and the selection exist. Each fallback read allocates a fresh array, so a caller
                // that modifies it affects no other caller.
                return lcvMap == null || lcvSelected == null ? new int[] { 1 } : lcvMap.GetChannelsAvailable(lcvSelected);
            }
        }
        /// <summary>
        /// The key passed to GetChannelsAvailable. While it is null, CANChannels returns the
        /// default channel 1 even when a map is loaded.
        /// </summary>
        static string lcvSelected = null;
        /// <summary>
        /// Starts null and is kept apart from lcvSelected; CANChannels reads only lcvSelected, so
        /// setting this field has no effect on the channels returned.
        /// </summary>
        static string lastLCV = null;
        /// <summary>
        /// Declared without an initializer, so it is null until assigned; any GetString call made
        /// on it before then throws NullReferenceException.
        /// </summary>
        private static ResourceManager rm;
        /// <summary>
        /// Null until assigned, as are the two dictionaries below; code that enumerates it before
        /// assignment throws NullReferenceException.
        /// </summary>
        private static List<IODescriptor> ios;
        /// <summary>
        /// Created with the default string comparer, a Dictionary compares keys ordinally and
        /// case-sensitively, so names differing only in letter case are separate entries. A null
        /// key cannot be stored, and the indexer throws KeyNotFoundException for a name that is
        /// absent.
        /// </summary>
        private static Dictionary<String, IODescriptor> IOFromIName;
        /// <summary>
        /// A Dictionary holds each key once, so each int id maps to at most one IODescriptor.
        /// Adding an id that is already present with Add throws ArgumentException, while assigning
        /// through the indexer replaces the earlier descriptor.
        /// </summary>
        private static Dictionary<int, IODescriptor> IOFromId;
        /// <summary>
        /// Like every Availability field that follows, this one has no initializer, so it holds its
        /// type's default value until it is assigned.
        /// </summary>
        private static IODescriptor.Availability All;
        private static IODescriptor.Availability Tco;
        private static IODescriptor.Availability HaveTellTales;
        private static IODescriptor.Availability HaveCan;
        private static IODescriptor.Availability HaveCanPro5;
        private static IODescriptor.Availability HaveCanPro5NotSM5;
        private static IODescriptor.Availability HaveTellTalesAndFMSCurrent;
        private static IODescriptor.Availability HaveTellTalesAndFMSCurrentNotTco4HCV;
        private static IODescriptor.Availability Pro;
        private static IODescriptor.Availability Eco;
        private static IODescriptor.Availability NotPlugTrack;
        private static IODescriptor.Availability HasAin1Delta;
        private static IODescriptor.Availability HasAin1;
        private static IODescriptor.Availability HasAin2;
        private static IODescriptor.Availability HasAin3;
        private static IODescriptor.Availability HasAin4;
        private static IODescriptor.Availability NotPlugTrackNotObdavia;
        /// <summary>
        /// This differs from NotPlugTrackNotObdavia only by the additional Eco4RS exclusion in its
        /// name. The similar-looking conditions nearby are separate fields and are not
        /// interchangeable.
        /// </summary>
        private static IODescriptor.Availability NotPlugTrackNotObdaviaNotEco4RS;
        /// <summary>
        /// Each Availability field is its own static slot, so assigning one never changes any
        /// other, however close their names are.
        /// </summary>
        private static IODescriptor.Availability NotPlugTrackNot5thGen;
        private static IODescriptor.Availability NotPlugTrackNotTrace5;
        private static IODescriptor.Availability HaveDIN1;
        private static IODescriptor.Availability HaveDIN2;
        private static IODescriptor.Availability HaveDIN3;
        private static IODescriptor.Availability HaveDIN4;
        private static IODescriptor.Availability HaveDIN5;
        private static IODescriptor.Availability HaveDIN6;
        private static IODescriptor.Availability NotPlugTrackNotTrace5NotEco4RS;
        private static IODescriptor.Availability NotPlugTrackNotTrace5NotEco4RSButESP;
        private static IODescriptor.Availability HasAin2Delta;
        private static IODescriptor.Availability NotPlugTrackNot5thGenNotTrace5;
        private static IODescriptor.Availability NotPlugTrackNot5thGenNotTrace5NotEco4RS;
        private static IODescriptor.Availability HaveAntennaSource;
        private static IODescriptor.Availability HaveAin1;
        private static IODescriptor.Availability HaveAin2;
        private static IODescriptor.Availability HasAin3_4Delta;
        private static IODescriptor.Availability OnlyGen5thNotTrace5NotObdavia5;
        private static IODescriptor.Availability HaveDout3Dout4;
        private static IODescriptor.Availability PlugTrack;
        private static IODescriptor.Availability PlugTrackOrAutoIgn;
        private static IODescriptor.Availability LcvPlugTrack;
        private static IODescriptor.Availability Lcv;
        private static IODescriptor.Availability LcvHcv5;
        private static IODescriptor.Availability HaveSOH;
        private static IODescriptor.Availability HaveAdblue;
        private static IODescriptor.Availability AirportVehicle;
        private static IODescriptor.Availability ProTco;
        private static IODescriptor.Availability ProTcoNotPlug5;
        private static IODescriptor.Availability HaveCanAdvProTco;
        private static IODescriptor.Availability Spreader;
        private static IODescriptor.Availability EcoTco;
        private static IODescriptor.Availability EcoProTco;
        private static IODescriptor.Availability EDCANOBD;
        private static IODescriptor.Availability EDCANOBD5Gen;
        private static IODescriptor.Availability EDCAN;
        private static IODescriptor.Availability EDTcoLcvCAN;
        private static IODescriptor.Availability EDProTcoLcvCAN;
        private static IODescriptor.Availability EDPro5Tco5CAN;
        private static IODescriptor.Availability EDPro5Tco5FteCAN;
        private static IODescriptor.Availability EDPro5Tco5FteANY;
        private static IODescriptor.Availability Pro5Tco5Fte;
        private static IODescriptor.Availability OBD;
        /// <summary>
        /// Fields whose names look like narrower versions of others, such as this one next to OBD,
        /// are independent values, so neither is computed from the other.
        /// </summary>
        private static IODescriptor.Availability OBDNotGen4;
        private static IODescriptor.Availability ExtraEOBD;
        private static IODescriptor.Availability TPMS;
        private static IODescriptor.Availability EDrive;
        private static IODescriptor.Availability EDrive2;
        private static IODescriptor.Availability EcoEDrive;
        private static IODescriptor.Availability EDACC;
        private static IODescriptor.Availability edLite5CAN;
        private static IODescriptor.Availability TcoLcv;
        private static IODescriptor.Availability HaveCanAdcNotAll;
        private static IODescriptor.Availability ProTcoLcv;
        private static IODescriptor.Availability ProTcoLcvPlug5;
        private static IODescriptor.Availability HaveCanAdvAll;
        private static IODescriptor.Availability HaveCanAdvPlug5;
        private static IODescriptor.Availability HaveSDlog;
        private static IODescriptor.Availability DXP;
        private static IODescriptor.Availability ProTcoLcvEcoRS;
        private static IODescriptor.Availability HaveRFIDA;
        private static IODescriptor.Availability HaveRFIDB;
        private static IODescriptor.Availability ProTcoLcvEcoRSNotSM5;
        private static IODescriptor.Availability HaveAlco;
        private static IODescriptor.Availability HaveDFSA1;
        private static IODescriptor.Availability ProTcoLcvTrace5NotESP;
        private static IODescriptor.Availability HaveFuelCounter1;
        private static IODescriptor.Availability HaveFuelCounter2;
        private static IODescriptor.Availability ProTcoLcvObdavia;
        private static IODescriptor.Availability EcoSProTcoLcvObdaviaTrace5;
        private static IODescriptor.Availability HaveGNSSantenna;
        private static IODescriptor.Availability EcoProTcoLcv;
        private static IODescriptor.Availability HaveDoutAct;
        private static IODescriptor.Availability EcoSProTcoLcv;
        private static IODescriptor.Availability EcoSProTcoLcvTrace5;
        private static IODescriptor.Availability EcoSProTcoLcvTrace5NotESP;
        private static IODescriptor.Availability Tco5Pro5;
        private static IODescriptor.Availability Spreader5;
        private static IODescriptor.Availability ProTcoLcvBT;
        private static IODescriptor.Availability Wireless;
        private static IODescriptor.Availability WirelessHW;
        private static IODescriptor.Availability WirelessHWAPI;
        private static IODescriptor.Availability WirelessBcnList;
        private static IODescriptor.Availability Wireless16BReg;
        private static IODescriptor.Availability MobilEye;
        private static IODescriptor.Availability With1Wire;
        private static IODescriptor.Availability With1WireNotLite5;
        private static IODescriptor.Availability With1WireHumd;
        private static IODescriptor.Availability HaveRegistrationSrc;
        private static IODescriptor.Availability WithGeofencing;
        private static IODescriptor.Availability WithGeofencingAndBorder;
        private static IODescriptor.Availability WithAutoGeofence;
        private static IODescriptor.Availability WithFrequencyInp;
        private static IODescriptor.Availability WithFrequencyInpNotTrace5NotEco4RS;
        private static IODescriptor.Availability With3G;
        private static IODescriptor.Availability WithAntiHijack;
        private static IODescriptor.Availability WithSecurityDout;
        private static IODescriptor.Availability Magnetic8B;
        private static IODescriptor.Availability Magnetic16B;
        private static IODescriptor.Availability ThailandMCR;
        private static IODescriptor.Availability UHF_RFID_A;
        private static IODescriptor.Availability UHF_RFID_B;
        private static IODescriptor.Availability ObdaviaOnly;
        private static IODescriptor.Availability HaveDout1;
        private static IODescriptor.Availability HaveDout2;
        private static IODescriptor.Availability HaveTowing;
        private static IODescriptor.Availability NotObdavia;
        private static IODescriptor.Availability HaveRollover;
        private static IODescriptor.Availability HaveShockDet;
        private static IODescriptor.Availability CameraRS232;
        private static IODescriptor.Availability Kimax;
        private static IODescriptor.Availability Trailers;
        private static IODescriptor.Availability ThermoKingCAN;
        private static IODescriptor.Availability LuaScript;
        private static IODescriptor.Availability IQFreeze;
        private static IODescriptor.Availability FatigueSensor;
        private static IODescriptor.Availability FatigueSensorWithEco4RS;
        private static IODescriptor.Availability FatigueOrCamera;
        private static IODescriptor.Availability NotTrace5;
        private static IODescriptor.Availability Trace5;
        private static IODescriptor.Availability HaveATH;
        private static IODescriptor.Availability Tco5Pro5Lcv5;
        private static IODescriptor.Availability HaveLowFreq;
        private static IODescriptor.Availability HaveReconstruction;
        private static IODescriptor.Availability HaveTamper;
        private static IODescriptor.Availability HaveCanLcvAdv;
        private static IODescriptor.Availability Not5thGenWithBattery;
        private static IODescriptor.Availability Tco5Pro5Lcv5Obdavia5Trace5;
        private static IODescriptor.Availability HaveTripType;
        /// <summary>
        /// Like its neighbours, this field holds its type's default until it is assigned, whatever
        /// its name suggests.
        /// </summary>
        private static IODescriptor.Availability NoneAtAll;
        private static IODescriptor.Availability Tco5;
        private static IODescriptor.Availability Lite5;
        private static IODescriptor.Availability Pro4;
        private static IODescriptor.Availability HaveTK;
        private static IODescriptor.Availability HaveOTtempSens;
        private static IODescriptor.Availability FC5;
        private static IODescriptor.Availability HasAutoIGN;
        private static IODescriptor.Availability SM5;
        private static IODescriptor.Availability Tco5Pro5Fc5;
        private static IODescriptor.Availability Tco5pro5fc5lcv5Trace5EspEco5;
        private static IODescriptor.Availability HaveKL;
        private static IODescriptor.Availability WithAudio;
        private static IODescriptor.Availability WithBattery;
        private static IODescriptor.Availability Gen5Pro4Eco4STEco4TRS;
        private static IODescriptor.Availability HasGeoSpeedEvent;
        private static IODescriptor.Availability HasNTPSyncAlways;
        private static IODescriptor.Availability HaveLacAndCell;
        private static IODescriptor.Availability HaveAxisAngle;
        private static IODescriptor.Availability ProTcoLcvNotSM5;
        private static IODescriptor.Availability ProTcoLcvLiteNotSM5;
        private static IODescriptor.Availability HavePCBTemp;
        private static IODescriptor.Availability HaveMCUTemp;
        private static IODescriptor.Availability HaveAxlCalibState;
        private static IODescriptor.Availability HaveAxlAverage;
        private static IODescriptor.Availability HaveOBDAutoconfiguration;
        private static IODescriptor.Availability HaveOBDAdvancedAutoCFG;
        private static IODescriptor.Availability HasTacho;
        private static IODescriptor.Availability HasTachoGen5;
        private static IODescriptor.Availability HaveWiFi;
        private static IODescriptor.Availability HaveLTEBand;
        private static IODescriptor.Availability DebugIOMode;
        /// <summary>
        /// Stored separately from the CustomCanIOsAvailable set, so assigning this field leaves
        /// that set untouched.
        /// </summary>
        private static IODescriptor.Availability HasCustomCan;
        private static IODescriptor.Availability HasULP;
        private static IODescriptor.Availability HasHighVoltage;
        private static IODescriptor.Availability HasHighVoltageAin1;
        private static IODescriptor.Availability HasHighVoltageAin2;
        private static IODescriptor.Availability HasRegWithRest;
        private static IODescriptor.Availability HasBleAdi;
        /// <summary>
        /// IO8 through IO64x3 are six IOSize fields with no initializers, so each starts at its
        /// type's default value, just like the Availability fields above.
        /// </summary>
        private static IODescriptor.IOSize IO8;
        private static IODescriptor.IOSize IO16;
        private static IODescriptor.IOSize IO32;
        private static IODescriptor.IOSize IO64;
        /// <summary>
        /// Name used as it stands; its value is whatever is assigned to it, and it stays separate
        /// from IO64 and IO64x3.
        /// </summary>
        private static IODescriptor.IOSize IO64x2;
        private static IODescriptor.IOSize IO64x3;
        /// <summary>
        /// An int array that is null until assigned. It is distinct from Channels and from the
        /// array CanChannels returns, so changing any one of them leaves the other two unchanged.
        /// </summary>
        private static int[] channelsSelected;
        #endregion
    }
}
