/*
 * Plain classes mirroring the manifest.json layout for JavaScriptSerializer: property names match
 * the JSON keys, and each class keeps a parameterless constructor for deserialization. FWObj is
 * the root, from which ComboFWParser reads devices, firmwares, combined_update_ver and the two
 * state lists.
 */
using System.Collections.Generic;

namespace FWPProcessor
{
    class constDevicesData
    {
        public string bl_sign { get; set; }
        public string device { get; set; }

        public constDevicesData() { }
        public constDevicesData(string BlSign, string Device)
        {
            bl_sign = BlSign;
            device = Device;
        }
    }

    class constBleUpdatableData
    {
        /// <summary>
        /// Comma-separated list of CPU2 states that allow a combined update.
        /// </summary>
        public string valid_ble_states { get; set; }

        public constBleUpdatableData() { }
        public constBleUpdatableData(string ValidBLEstates)
        {
            valid_ble_states = ValidBLEstates;
        }
    }

    class constUpdatableData
    {
        public string valid_states { get; set; }

        public constUpdatableData() { }
        public constUpdatableData(string ValidStates)
        {
            valid_states = ValidStates;
        }
    }

    class constCombinedUpdateVerData
    {
        public string device { get; set; }
        public string fw_version { get; set; }

        public constCombinedUpdateVerData() { }
        public constCombinedUpdateVerData(string Device, string FwVersion)
        {
            device = Device;
            fw_version = FwVersion;
        }
    }

    class FWObj
    {
        public List<FWData> firmwares { get; set; }
        public List<constDevicesData> devices { get; set; }
        public constBleUpdatableData ble_updatable { get; set; }
        public constUpdatableData ext_updatable { get; set; }
        public List<constCombinedUpdateVerData> combined_update_ver { get; set; }

        /// <summary>
        /// The lists start empty, so a manifest missing those keys yields empty lists instead of
        /// null. ble_updatable and ext_updatable get no default and stay null when absent.
        /// </summary>
        public FWObj()
        {
            firmwares = new List<FWData>();
            devices = new List<constDevicesData>();
            combined_update_ver = new List<constCombinedUpdateVerData>();
        }
    }
}
