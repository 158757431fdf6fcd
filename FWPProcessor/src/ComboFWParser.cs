/*
 * Reads a firmware package zip and picks the firmware for a device identified by its bootloader
 * sign. It returns either that one image or a combined blob of several images. The manifest.json
 * entry is deserialized into FWObj, whose devices list maps the sign to a device name and whose
 * firmwares list gives the archive paths that FindBinData loads into each FWData. A combined
 * update is chosen only when the device's current version is at or above the manifest's minimum
 * and its second CPU state is listed as valid; otherwise only the main bin is returned. Version
 * strings for each included image come back through the out parameters.
 */
using System;
using System.Linq;
using System.Web.Script.Serialization;
using System.Text;
using System.IO;
using System.IO.Compression;

namespace FWPProcessor
{
    public static class ComboFWParser
    {
        /// <summary>
        /// Bluetooth application type strings that GetTargetBluetoothApp hands out, compared
        /// against FWData.type when collecting combined-update images.
        /// </summary>
        private const string BLETypeDordabex = "BLE5";
        private const string BLETypeSM5 = "BLESM5";
        private const string BLETypePlug5 = "BLEP5";

        /// <summary>
        /// Returns null when the archive has no manifest.json, when no device entry has the given
        /// bl_sign, or when a single update is chosen and no firmware matches the device.
        /// fw_version is the device's current version, and cpu2_state is checked against the
        /// manifest's comma-separated state lists.
        /// </summary>
        public static byte[] ComboFWFileParse(Stream stream, string bl_sign, string cpu2_state, string fw_version,
            out string fwVersion, out string cpu2AppVersion, out string btBlVersion, out string btSdVersion, out bool useCombinedUpdate)
        {
            // Every out parameter starts as null or false, so it is defined on each return path;
            // only those matching an included image get filled.
            fwVersion = null;
            cpu2AppVersion = null;
            btBlVersion = null;
            btSdVersion = null;
            useCombinedUpdate = false;

            bool isNewerVersion = false;
            bool isCpuState = false;
            bool isExtState = false;

            string targetDevice = null;
            FWObj fwFile = null;
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            // The first four bytes are reserved for the total length prefix written at the end of
            // the combined path.
            var retVal = new byte[4];

            using (var archive = new ZipArchive(stream, ZipArchiveMode.Read))
            {  //open zip file
                // Matched by Name rather than FullName, so the first manifest.json in any folder
                // of the archive is used.
                var manifestEntry = archive.Entries.FirstOrDefault(f => f.Name.Equals("manifest.json"));
                if (manifestEntry != null)
                {
                    //open file
                    using (var reader = manifestEntry.Open())
                    {
                        var manifestText = new StreamReader(reader).ReadToEnd(); //and read json text to string
                        Console.WriteLine(manifestText);
                        fwFile = serializer.Deserialize<FWObj>(manifestText); //then convert the json data to the object
                    }

                    // Exact, case-sensitive match on the bootloader sign; the first matching entry
                    // wins.
                    var devicesData = fwFile.devices.FirstOrDefault(d => d.bl_sign.Equals(bl_sign));
                    if (devicesData == null)
                    {
                        Console.WriteLine($"Device for BL sign {bl_sign} not found");
                        return null;
                    }
                    targetDevice = devicesData.device;

                    // targetFW may be null here. The single-update path below reports that, and
                    // the combined path is only entered when it is non-null.
                    var targetFW = fwFile.firmwares.FirstOrDefault(f => f.device.Equals(targetDevice)); //find the corresponding fw
                    var combinedUpdateData = fwFile.combined_update_ver.FirstOrDefault(v => v.device.Equals(targetDevice));

                    if (combinedUpdateData != null)
                    {
                        string[] currentVer = fw_version.Split('.');
                        string[] updatableFromVer = combinedUpdateData.fw_version.Split('.');

                        if (currentVer.Length == 4 && updatableFromVer.Length == 4) //only new FW version format can have combined update
                        {
                            int currentMajor = int.Parse(currentVer[1]);
                            int currentMinor = int.Parse(currentVer[2]);

                            int updatableFromMajor = int.Parse(updatableFromVer[1]);
                            int updatableFromMinor = int.Parse(updatableFromVer[2]);

                            if (currentMajor > updatableFromMajor || (currentMajor == updatableFromMajor && currentMinor >= updatableFromMinor))
                            {
                                isNewerVersion = true;
                            }
                        }
                        else
                        {
                            // Reached when either string lacks four parts, and the message shows
                            // the manifest value.
                            Console.WriteLine($"Bad version string {combinedUpdateData.fw_version}");
                        }
                    }

                    if (isNewerVersion && targetFW != null)
                    {
                        // A null cpu2, or one containing BLE, is checked against ble_updatable,
                        // and EXT5 is checked against ext_updatable. Any other cpu2 value leaves
                        // both flags false, which forces a single update.
                        if (targetFW.cpu2 == null || targetFW.cpu2.Contains("BLE"))
                        {
                            // States must match exactly as split on commas, so spaces around a
                            // state in the manifest keep it from matching.
                            var cpu2StateArray = fwFile.ble_updatable.valid_ble_states.Split(',').ToList();
                            if (cpu2StateArray.Count(state => state.Equals(cpu2_state)) > 0)
                            {
                                isCpuState = true;
                            }
                        }
                        else //BLE5EXT device
                        {
                            if (targetFW.cpu2.Equals("EXT5"))
                            {
                                var cpu2StateArray = fwFile.ext_updatable.valid_states.Split(',').ToList();
                                if (cpu2StateArray.Count(state => state.Equals(cpu2_state)) > 0)
                                {
                                    isExtState = true;
                                }
                            }
                        }
                    }

                    // A combined update needs a qualifying version plus a valid CPU2 or EXT state;
                    // anything else falls back to the device's own image.
                    if (!isNewerVersion || !(isCpuState || isExtState))
                    {
                        useCombinedUpdate = false;
                        if (targetFW != null)
                        {
                            FindBinData(archive, targetFW);
                            fwVersion = targetFW.version;
                            // Only the bin bytes are returned here, with no dat bytes and no
                            // length prefix.
                            return targetFW.getBinBytes();
                        }
                        else
                        {
                            Console.WriteLine($"Firmware for device {targetDevice} not found");
                            return null;
                        }
                    }
                    else //do combined update
                    {
                        useCombinedUpdate = true;
                        foreach (var fw in fwFile.firmwares)
                        {
                            // Each firmware, in manifest order, is included if it is the device's
                            // own image, the Bluetooth app for that device, or the image whose
                            // type equals the device's cpu2 value. For devices
                            // GetTargetBluetoothApp does not list, it returns null and that test
                            // never matches.
                            if (targetDevice.Equals(fw.device) || fw.type.Equals(GetTargetBluetoothApp(targetDevice)) || fw.type.Equals(targetFW.cpu2))
                            {
                                FindBinData(archive, fw); //find bin data in archive

                                // Each included image contributes its dat bytes followed by its
                                // bin bytes, appended after the length prefix.
                                retVal = Util.AppendDataToByteArray(retVal, fw.getDatBytes());
                                retVal = Util.AppendDataToByteArray(retVal, fw.getBinBytes());

                                // Sorts versions into the out parameters by device name. BLE_PROV
                                // adds data but reports no version, and any unlisted name is
                                // treated as the main firmware, with the last such one winning.
                                switch (fw.device)
                                {
                                    case "BLE_PROV": break;
                                    case "BLE_APP":
                                    case "LITE5_EXT":
                                        cpu2AppVersion = fw.version;
                                        break;
                                    case "BLE_BL":
                                        btBlVersion = fw.version;
                                        break;
                                    case "BLE_SD":
                                        btSdVersion = fw.version;
                                        break;
                                    default:
                                        fwVersion = fw.version;
                                        break;
                                }
                            }
                        }

                        // Overwrites the reserved prefix with the total length, those four bytes
                        // included, in the machine's byte order. Example: one image with 20 dat
                        // and 300 bin bytes gives 4 + 320 = 324.
                        Array.Copy(BitConverter.GetBytes((uint)retVal.Length), 0, retVal, 0, 4);

                        return retVal;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Maps a device name to the Bluetooth app type bundled with it in a combined update; names
        /// not listed return null.
        /// </summary>
        private static string GetTargetBluetoothApp(string targetDevice)
        {
            if (targetDevice.Equals("SM5"))
            {
                return BLETypeSM5;
            }
            else if (targetDevice.Equals("HCV5") || targetDevice.Equals("LCV5") || targetDevice.Equals("PRO5") || targetDevice.Equals("FTE"))
            {
                return BLETypeDordabex;
            }
            else if (targetDevice.Equals("Plug5"))
            {
                return BLETypePlug5;
            }
            return null;
        }
           

        /// <summary>
        /// Loads the bin and dat entries named by fwData's paths, matched against each entry's full
        /// archive path. A missing entry leaves the corresponding bytes unset.
        /// </summary>
        private static void FindBinData(ZipArchive archive, FWData fwData)
        {
            var bin_entry = archive.Entries.FirstOrDefault(f => f.FullName.Equals(fwData.bin));
            if (bin_entry != null)
            {
                using (Stream stream = bin_entry.Open())
                {
                    fwData.binBytes = StreamExtensions.ReadAllBytes(stream); //read bytes from archive bin file
                }
            }

            var dat_entry = archive.Entries.FirstOrDefault(f => f.FullName.Equals(fwData.dat));
            if (dat_entry != null)
            {
                using (Stream stream = dat_entry.Open())
                {
                    fwData.datBytes = StreamExtensions.ReadAllBytes(stream); //read bytes from archive dat file
                }
            }
        }
    }
}
