/*
 * Holds version and state data reported by a device, with checks for whether the fields needed in
 * a given case have been filled in. A zero byte or a null string counts as unset. IsValid covers
 * the core fields, and the other checks add BLE, extension or SolderVersion fields on top of it.
 */
namespace FMConfiguration
{
    public class FMVersion
    {
        public byte DeviceType { get; set; }
        public byte BootloaderVersion { get; set; }
        public string FWVersion { get; set; }
        public string HWVersion { get; set; }
        public string SolderVersion { get; set; }
        public string BLEAPPVersion { get; set; }
        public string BLESDVersion { get; set; }
        public string BLEBLVersion { get; set; }
        public BLEStates BLEState { get; set; }
        public string ExtVer { get; set; }
        public ExtStates ExtState { get; set; }

        public bool IsValid()
        {
            return DeviceType != 0 && BootloaderVersion != 0 && FWVersion != null && HWVersion != null;
        }

        public bool IsValidWithBLE()
        {
            // Repeats IsValid's checks inline instead of calling it, then adds the BLE fields.
            return DeviceType != 0 && BootloaderVersion != 0 && FWVersion != null && HWVersion != null
                && BLEAPPVersion != null && BLESDVersion != null && BLEBLVersion != null && BLEState != null;
        }
        public bool IsValidWithExt()
        {
            return IsValid() && ExtVer != null && ExtState != null;
        }

        public bool IsValidESP()
        {
            return IsValid() && SolderVersion != null;
        }
    }
}
