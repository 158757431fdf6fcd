/*
 * Builds property objects for named analytics events and passes them to any handlers subscribed to
 * one static event. Every property class derives from AnalyticsEventProperties. It supplies an OS
 * caption, an internal-use flag and an application file version, all computed once by a static
 * constructor, plus a creation timestamp. Each AnalyticsRpt event method builds the matching
 * subclass, mostly from GetACVersion, GetDevType and GetDevSubType. It then passes that object
 * with a fixed name through sendEventMP to OnSendEventMP, which raises MPSendEvent. The
 * configuration-saved properties also flatten selected raw parameters into "id:value" strings.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using static PelmeRa.AppStyleS;

namespace PelmeRa
{
    public class AnalyticsEventProperties
    {
        public string Ip { get; set; }
        public string Os { get; set; }
        public bool InternalEvent { get; set; }
        public string AppVersion { get; set; }
        /// <summary>
        /// Seconds since the Unix epoch at the moment the instance is created, truncated toward
        /// zero by the int cast and then widened to long.
        /// </summary>
        public long Time { get; set; } = (int)(DateTimeOffset.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;

        /// <summary>
        /// These three statics are filled once by the static constructor and copied into every
        /// instance by the instance constructor.
        /// </summary>
        static string operatingSystem;
        static bool dordabexPc = false;
        static string appVersion;

        /// <summary>
        /// Runs once, before the first instance is created. The three try blocks are independent,
        /// so a failure in one leaves the results of the others intact.
        /// </summary>
        static AnalyticsEventProperties()
        {
            try
            {
                using (var os = new System.Management.ManagementObjectSearcher("SELECT * FROM Win32_OperatingSystem"))
                {
                    // The captions of all returned instances are concatenated with no separator.
                    // Appending to the initial null works because string concatenation treats null
                    // as empty.
                    foreach (var item in os.Get())
                        operatingSystem += item.Properties["Caption"].Value?.ToString();
                }
                // If the query yields no instances, the field is still null here and becomes an
                // empty string. A query that throws gives "Unknown" instead.
                if (operatingSystem == null)
                    operatingSystem = "";
            }
            catch
            {
                operatingSystem = "Unknown";
            }

            try
            {
                string dordabexDomain = "dordabex";
                // The machine's domain name is lowercased and checked for a fixed substring, and a
                // match sets the internal flag. If the lookup or ToLower throws, for example on a
                // null name, the flag keeps its false default.
                string domainName = System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties().DomainName;
                if (domainName.ToLower().Contains(dordabexDomain))
                    dordabexPc = true;
            }
            catch (Exception)
            {
            }

            try
            {
                var currentAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                // Frames run from innermost to outermost, so after taking each frame's method
                // assembly, de-duplicating, and keeping those that reference this assembly, Last
                // picks the outermost such caller on the current stack. Because this is a static
                // constructor, that stack belongs to whatever code first touched the class. If no
                // assembly qualifies, Last throws and appVersion stays null.
                var filePath = new System.Diagnostics.StackTrace().GetFrames()
                  .Where(x => x.GetMethod() != null && x.GetMethod().ReflectedType != null)
                  .Select(x => x.GetMethod().ReflectedType.Assembly)
                  .Distinct()
                  .Where(x => x.GetReferencedAssemblies().Any(y => y.FullName == currentAssembly.FullName))
                  .Last().Location;
                var fileVersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(filePath);
                appVersion = fileVersionInfo.FileVersion;

                // A nonzero major file version also marks events as internal, independently of the
                // domain check above.
                if (fileVersionInfo.FileMajorPart != 0)
                    dordabexPc = true;
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Derived constructors run this implicitly before their own assignments, so every subclass
        /// carries the shared values.
        /// </summary>
        public AnalyticsEventProperties()
        {
            Os = operatingSystem;
            InternalEvent = dordabexPc;
            AppVersion = appVersion;
        }
    }

    /// <summary>
    /// Carries the event name and its property object to MPSendEvent handlers.
    /// </summary>
    public class MPEventArgs : EventArgs
    {
        public AnalyticsEventProperties Property { get; set; }
        public string Name { get; set; }
    }

    public class AC_Properties : AnalyticsEventProperties
    {
        public AC_Properties(string acVersion)
        {
            ACVersion = acVersion;
        }
        public string ACVersion { get; set; }
    }

    public class AC_DeviceProperties : AnalyticsEventProperties
    {
        public AC_DeviceProperties(string acVersion, string devModel, string devType)
        {
            ACVersion = acVersion;
            DeviceModel = devModel;
            DeviceType = devType;
        }
        public string ACVersion { get; set; }
        public string DeviceModel { get; set; }
        public string DeviceType { get; set; }
    }

    public class AC_BtAccessoryProperties : AnalyticsEventProperties
    {
        public AC_BtAccessoryProperties(string acVersion, string accessoryType)
        {
            ACVersion = acVersion;
            AccessoryType = accessoryType;
        }
        public string ACVersion { get; set; }
        public string AccessoryType { get; set; }
    }

    public class AC_BtBeaconProperties : AnalyticsEventProperties
    {
        public AC_BtBeaconProperties(string acVersion, string beaconType)
        {
            ACVersion = acVersion;
            BeaconType = beaconType;
        }
        public string ACVersion { get; set; }
        public string BeaconType { get; set; }
    }

    public class AC_ConfigurationLoadedProperties : AnalyticsEventProperties
    {
        public AC_ConfigurationLoadedProperties(string acVersion, string devModel, string devType, string fileType)
        {
            ACVersion = acVersion;
            DeviceModel = devModel;
            DeviceType = devType;
            FileType = fileType;
        }
        public string ACVersion { get; set; }
        public string DeviceModel { get; set; }
        public string DeviceType { get; set; }
        public string FileType { get; set; }
    }

    public class AC_ConfigurationSavedProperties : AnalyticsEventProperties
    {
        /// <summary>
        /// Filled only when the full constructor receives a parameter collection; otherwise it
        /// stays empty.
        /// </summary>
        public List<string> ParameterValues { get; set; } = new List<string>();

        /// <summary>
        /// Parameter ids read one by one, in this order, by Write.
        /// </summary>
        List<uint> paramList = new List<uint> {
            100, 106, 107, 114, 123, 124, 125, 127, 142, 143, 144, 145, 146, 147, 150, 152, 153, 165, 170, 176, 200,
            201, 202, 203, 204, 206, 207, 208, 209, 210, 216, 217, 220, 226, 227, 229, 230, 231, 232, 233, 239, 240,
            241, 242, 243, 244, 245, 246, 250, 255, 256, 257, 258, 259, 260, 261, 262, 263, 264, 265, 267, 272, 276,
            277, 278, 279, 282, 293, 298, 299, 307, 310, 312, 313, 314, 315, 319, 400, 401, 402, 403, 404, 405, 406,
            407, 409, 410, 411, 412, 414, 415, 416, 417, 427, 428, 429, 430, 431, 432, 433, 434, 439, 500, 501, 506,
            507, 508, 509, 549, 550, 551, 552, 577, 600, 601, 634, 646, 647, 648, 650, 651, 652, 653, 654, 699, 1105,
            1106, 1107, 1108, 1109, 1116, 1118, 1119, 1120, 1122, 1124, 1125, 1126, 1128, 1129, 1133, 1134, 1135,
            1136, 1144, 1150, 1151, 23000, 23010, 23011, 23100, 23101, 23103
        };

        /// <summary>
        /// Each pair is a half-open id range: the first id is included and the second is excluded.
        /// For example (104, 105) yields only 104, and (418, 421) yields 418, 419 and 420.
        /// </summary>
        List<Tuple<uint, uint>> paramRange = new List<Tuple<uint, uint>>
        {
            new Tuple<uint, uint>(104, 105), new Tuple<uint, uint>(418, 421), new Tuple<uint, uint>(422, 425), new Tuple<uint, uint>(769, 777)
        };

        /// <summary>
        /// Leaves every string and IO list null; only ParameterValues starts as an empty list.
        /// </summary>
        public AC_ConfigurationSavedProperties()
        {
        }

        public AC_ConfigurationSavedProperties(string acVersion, string devModel, string devType, string fileType, string dest, List<List<string>> ioParams, FMConfiguration.RawParameterCollection ps = null)
        {
            ACVersion = acVersion;
            DeviceModel = devModel;
            DeviceType = devType;
            FileType = fileType;
            Destination = dest;
            // ioParams must hold at least four lists; fewer makes this throw
            // ArgumentOutOfRangeException, and any extra lists are ignored. The lists are stored
            // by reference, so later changes by the caller show up here.
            IOParams1 = ioParams[0]; IOParams2 = ioParams[1]; IOParams3 = ioParams[2]; IOParams4 = ioParams[3];
            if (ps != null)
                Write(ps);
        }

        public string ACVersion { get; set; }
        public string DeviceModel { get; set; }
        public string DeviceType { get; set; }
        public string FileType { get; set; }
        public string Destination { get; set; }
        public List<string> IOParams1 { get; set; }
        public List<string> IOParams2 { get; set; }
        public List<string> IOParams3 { get; set; }
        public List<string> IOParams4 { get; set; }

        /// <summary>
        /// Writes a leading "version:2" entry, then one entry per listed id, then one per id in
        /// each range. Values are read with a one-byte zero array passed as the default for an id
        /// the collection lacks. Because each value is turned into a string first, WriteParameter
        /// always takes its string branch here.
        /// </summary>
        void Write(FMConfiguration.RawParameterCollection ps)
        {
            ParameterValues.Add($"version:2");

            foreach(var id in paramList)
            {
                // The raw bytes are read as a little-endian integer and rendered in decimal.
                var value = Common.LittleEndian.toBigInt(ps.GetValueOrDefault((int)id, new byte[1]).ToArray()).ToString();
                WriteParameter(value, id.ToString());
            }

            foreach(var range in paramRange)
            {
                // The strict less-than makes Item2 exclusive, as described for paramRange.
                for (uint id = range.Item1; id < range.Item2; id++)
                {
                    var value = Common.LittleEndian.toBigInt(ps.GetValueOrDefault((int)id, new byte[1]).ToArray()).ToString();
                    WriteParameter(value, id.ToString());
                }
            }
        }

        /// <summary>
        /// Converts a supported value to invariant-culture text, with booleans written as "1" or
        /// "0". Any other type, and a null value, falls to the default branch and throws
        /// NotSupportedException. A null title produces an entry such as ":5".
        /// </summary>
        void WriteParameter(object value, string title = null)
        {
            string strValue;
            switch (value)
            {
                case string typedValue:
                    strValue = typedValue;
                    break;
                case int typedValue:
                    strValue = typedValue.ToString(CultureInfo.InvariantCulture);
                    break;
                case float typedValue:
                    strValue = typedValue.ToString(CultureInfo.InvariantCulture);
                    break;
                case bool typedValue:
                    strValue = typedValue ? "1" : "0";
                    break;
                case uint typedValue:
                    strValue = typedValue.ToString(CultureInfo.InvariantCulture);
                    break;
                default:
                    throw new NotSupportedException();
            }

            // Each entry has the form "id:value", for example "100:0".
            ParameterValues.Add($"{title}:{strValue}");
        }
    }

    public class AC_ConfigurationStartedProperties : AnalyticsEventProperties
    {
        public AC_ConfigurationStartedProperties(string acVersion, string devConnected, string devType)
        {
            ACVersion = acVersion;
            DeviceConnected = devConnected;
            DeviceType = devType;
        }
        public string ACVersion { get; set; }
        public string DeviceConnected { get; set; }
        public string DeviceType { get; set; }
    }

    public class AC_CSVProperties : AnalyticsEventProperties
    {
        public AC_CSVProperties(string acVersion, string csvType)
        {
            ACVersion = acVersion;
            CSVType = csvType;
        }
        public string ACVersion { get; set; }
        public string CSVType { get; set; }
    }

    public class AC_DefaultCFGOpenedProperties : AnalyticsEventProperties
    {
        public AC_DefaultCFGOpenedProperties(string acVersion, string devType)
        {
            ACVersion = acVersion;
            DeviceType = devType;
        }
        public string ACVersion { get; set; }
        public string DeviceType { get; set; }
    }

    public class AC_DeviceConnectedProperties : AnalyticsEventProperties
    {
        public AC_DeviceConnectedProperties(string acVersion, string blState, string extState, string fwVersion, string hwVersion)
        {
            ACVersion = acVersion;
            BLState = blState;
            ExtenderState = extState;
            FwVersion = fwVersion;
            HwVersion = hwVersion;
        }
        public string ACVersion { get; set; }
        public string BLState { get; set; }
        public string ExtenderState { get; set; }
        public string FwVersion { get; set; }
        public string HwVersion { get; set; }
    }

    public class AC_FirmwareUpdatedProperties : AnalyticsEventProperties
    {
        public AC_FirmwareUpdatedProperties(string acVersion, string devType, string fwSource, string originalVer, string updatedVer)
        {
            ACVersion = acVersion;
            DeviceType = devType;
            FirmwareSource = fwSource;
            OriginalVersion = originalVer;
            UpdatedVersion = updatedVer;
        }
        public string ACVersion { get; set; }
        public string DeviceType { get; set; }
        public string FirmwareSource { get; set; }
        public string OriginalVersion { get; set; }
        public string UpdatedVersion { get; set; }
    }

    public class AC_GeozoneProperties : AnalyticsEventProperties
    {
        public AC_GeozoneProperties(string acVersion, string geoType, int points)
        {
            ACVersion = acVersion;
            GeozoneType = geoType;
            Points = points;
        }
        public string ACVersion { get; set; }
        public string GeozoneType { get; set; }
        public int Points { get; set; }
    }

    public class AnalyticsRpt
    {
        /// <summary>
        /// Handlers are held statically until they unsubscribe, and they always receive a null
        /// sender.
        /// </summary>
        public static event EventHandler<MPEventArgs> MPSendEvent;

        /// <summary>
        /// These three getters read the current application and hardware state on every call, so
        /// each event reflects the state at the moment it is sent.
        /// </summary>
        public static string GetACVersion() { return AppStyleS.AppVersion; }
        public static string GetDevType() { return HardwareVersion.GetDeviceName(HardwareVersion.Current.DeviceType); }
        public static string GetDevSubType() { return HardwareVersion.Current.DeviceSubVersion; }

        public AnalyticsRpt()
        {
        }

        #region MP
        /// <summary>
        /// Entry point for every event method below. It only bundles the name and properties;
        /// delivery depends entirely on the subscribers.
        /// </summary>
        public static void sendEventMP(string _name, AnalyticsEventProperties _property)
        {
            OnSendEventMP(new MPEventArgs { Name = _name, Property = _property });
        }

        protected static void OnSendEventMP(MPEventArgs args)
        {
            // With no subscriber this does nothing. Handlers run synchronously on the caller's
            // thread, so an exception thrown in a handler reaches the code that reported the
            // event.
            MPSendEvent?.Invoke(null, args);
        }
        #endregion

        #region Analytics Events
        /// <summary>
        /// In every method of this region, the event name string is identical to the method name.
        /// </summary>
        public static void AC_DiagnosticsToolOpened()
            { sendEventMP("AC_DiagnosticsToolOpened", new AC_Properties(GetACVersion())); }

        public static void AC_LiveIODataOpened()
            { sendEventMP("AC_LiveIODataOpened", new AC_Properties(GetACVersion())); }

        /// <summary>
        /// AC_DeviceProperties receives the device name as DeviceModel and the sub-version as
        /// DeviceType.
        /// </summary>
        public static void AC_SensorMarkerOpened()
            { sendEventMP("AC_SensorMarkerOpened", new AC_DeviceProperties(GetACVersion(), GetDevType(), GetDevSubType())); }

        public static void AC_SetVirtualOdometerOpened()
            { sendEventMP("AC_SetVirtualOdometerOpened", new AC_DeviceProperties(GetACVersion(), GetDevType(), GetDevSubType())); }

        public static void AC_AuthIDsOpened()
            { sendEventMP("AC_AuthIDsOpened", new AC_Properties(GetACVersion())); }

        public static void AC_AuthIDEdited()
            { sendEventMP("AC_AuthIDEdited", new AC_Properties(GetACVersion())); }

        public static void AC_BtAccessoriesManagerOpened()
            { sendEventMP("AC_BtAccessoriesManagerOpened", new AC_Properties(GetACVersion())); }

        public static void AC_BtAccessoryCreated(string accessoryType)
            { sendEventMP("AC_BtAccessoryCreated", new AC_BtAccessoryProperties(GetACVersion(), accessoryType)); }

        public static void AC_BtAccessoryEdited(string accessoryType)
            { sendEventMP("AC_BtAccessoryEdited", new AC_BtAccessoryProperties(GetACVersion(), accessoryType)); }

        public static void AC_BtBeaconListOpened()
            { sendEventMP("AC_BtBeaconListOpened", new AC_Properties(GetACVersion())); }

        public static void AC_BtBeaconCreated(string beaconType)
            { sendEventMP("AC_BtBeaconCreated", new AC_BtBeaconProperties(GetACVersion(), beaconType)); }

        public static void AC_BtBeaconEdited(string beaconType)
            { sendEventMP("AC_BtBeaconEdited", new AC_BtBeaconProperties(GetACVersion(), beaconType)); }

        /// <summary>
        /// Drag-and-drop reports the same property shape as loading from a file.
        /// </summary>
        public static void AC_ConfigurationFileDragAndDrop(string fileType)
            { sendEventMP("AC_ConfigurationFileDragAndDrop", new AC_ConfigurationLoadedProperties(GetACVersion(), GetDevType(), GetDevSubType(), fileType)); }

        public static void AC_ConfigurationLoadedFromDevice()
            { sendEventMP("AC_ConfigurationLoadedFromDevice", new AC_DeviceProperties(GetACVersion(), GetDevType(), GetDevSubType())); }

        public static void AC_ConfigurationLoadedFromFile(string fileType)
            { sendEventMP("AC_ConfigurationLoadedFromFile", new AC_ConfigurationLoadedProperties(GetACVersion(), GetDevType(), GetDevSubType(), fileType)); }

        /// <summary>
        /// ls must contain at least four lists. A null ps skips the parameter dump, leaving
        /// ParameterValues empty.
        /// </summary>
        public static void AC_ConfigurationSaved(string fileType, string dest, List<List<string>> ls, FMConfiguration.RawParameterCollection ps)
            { sendEventMP("AC_ConfigurationSaved", new AC_ConfigurationSavedProperties(GetACVersion(), GetDevType(), GetDevSubType(), fileType, dest, ls, ps)); }

        /// <summary>
        /// Unlike AC_DeviceProperties, DeviceType here holds the device name from GetDevType rather
        /// than the sub-version.
        /// </summary>
        public static void AC_ConfigurationStarted(string devConnected)
            { sendEventMP("AC_ConfigurationStarted", new AC_ConfigurationStartedProperties(GetACVersion(), devConnected, GetDevType())); }

        public static void AC_CSVImported(string csvType)
            { sendEventMP("AC_CSVImported", new AC_CSVProperties(GetACVersion(), csvType)); }

        public static void AC_CSVExported(string csvType)
            { sendEventMP("AC_CSVExported", new AC_CSVProperties(GetACVersion(), csvType)); }

        /// <summary>
        /// DeviceType here is likewise the device name, not the sub-version.
        /// </summary>
        public static void AC_DefaultCFGOpened()
            { sendEventMP("AC_DefaultCFGOpened", new AC_DefaultCFGOpenedProperties(GetACVersion(), GetDevType())); }

        /// <summary>
        /// Firmware and hardware versions come from the caller rather than from
        /// HardwareVersion.Current.
        /// </summary>
        public static void AC_DeviceConnected(string blState, string extState, string fwVersion, string hwVersion)
            { sendEventMP("AC_DeviceConnected", new AC_DeviceConnectedProperties(GetACVersion(), blState, extState, fwVersion, hwVersion)); }

        public static void AC_DeviceModelChanged()
            { sendEventMP("AC_DeviceModelChanged", new AC_DeviceProperties(GetACVersion(), GetDevType(), GetDevSubType())); }

        public static void AC_EnableIOUsed()
            { sendEventMP("AC_EnableIOUsed", new AC_Properties(GetACVersion())); }

        public static void AC_EnableCommonIOUsed()
            { sendEventMP("AC_EnableCommonIOUsed", new AC_Properties(GetACVersion())); }

        /// <summary>
        /// The device name is read at send time, so it reflects the device state when this is
        /// called after the update.
        /// </summary>
        public static void AC_FirmwareUpdated (string fwSource, string originalVer, string updatedVer)
            { sendEventMP("AC_FirmwareUpdated", new AC_FirmwareUpdatedProperties(GetACVersion(), GetDevType(), fwSource, originalVer, updatedVer)); }

        /// <summary>
        /// The point count is passed through unchanged; nothing here checks its range.
        /// </summary>
        public static void AC_GeozoneCreated(string geoType, int points)
            { sendEventMP("AC_GeozoneCreated", new AC_GeozoneProperties(GetACVersion(), geoType, points)); }

        public static void AC_GeozoneEdited(string geoType, int points)
            { sendEventMP("AC_GeozoneEdited", new AC_GeozoneProperties(GetACVersion(), geoType, points)); }
        #endregion

    }
}
