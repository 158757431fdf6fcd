/*
 * Gives access to a device through one private FMDevice instance, passing each call, result and
 * out value straight through to it. The Comm property reads and replaces the communication object
 * held by that device. Firmware-update progress handlers are attached to the device's own event,
 * not stored here.
 */
using System;
using Communication;
using System.IO;
using FMConfiguration;

namespace PelmeRa
{
    public class FMDeviceWrapper
    {
        /// <summary>
        /// Created with the wrapper and never replaced, so every call on one wrapper reaches the
        /// same device object.
        /// </summary>
        private FMDevice device = new FMDevice();

        public ICommunication Comm
        {
            // Reads and writes the device's communication field directly, so assigning here
            // changes what the wrapped device holds.
            get => device.communication;
            set => device.communication = value;
        }

        public void UpdateFirmware(Stream st, string fileNameExt, string bl_sign, string cpu2_state, string fw_version,
            bool useOTAPartition, out string fwVersion, out string cpu2AppVersion, out string btBlVersion, out string btSdVersion)
        {
            try
            {
                // The out values come straight from the device call; if it throws, the exception
                // is rethrown from the catch below.
                device.UpdateFirmware(st, fileNameExt, bl_sign, cpu2_state, fw_version, useOTAPartition,
                    out fwVersion, out cpu2AppVersion, out btBlVersion, out btSdVersion);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public string GetIMEI()
        {
            return device.GetIMEI();
        }

        public FMVersion GetVersion()
        {
            // Same as calling GetVersion(false, false).
            return device.GetVersion(false, false);
        }

        public FMVersion GetVersion(bool reqBLE, bool reqExt)
        {
            return device.GetVersion(reqBLE, reqExt);
        }

        public BTVersion GetBTVersion()
        {
            return device.GetBTVersion();
        }

        public TSensors GetTSensors(bool hasHumidity)
        {
            return device.GetTSensors(hasHumidity);
        }

        public string GetBaseVersion()
        {
            return device.GetBaseVersion();
        }

        public CFGInfo GetCFGInfo()
        {
            return device.GetCFGInfo();
        }

        /// <summary>
        /// Handlers are added to and removed from the device's event itself, so events are raised
        /// by the device and not by this wrapper.
        /// </summary>
        public event EventHandler<FWUProgressArgs> FWUProgress
        {
            add
            {
                device.FWUProgress += value;
            }
            remove
            {
                device.FWUProgress -= value;
            }
        }
    }
}
