/*
 * Checks HardwareVersion's model detection from a type byte and a bootloader value, the features
 * parsed from a hardware revision string, and the mapping between models and their display names.
 * An unknown type byte ends in HW.UNDETECTED, and looking up a missing name or model throws
 * KeyNotFoundException.
 */
using System.Collections.Generic;
using PelmeRa;
using Xunit;

namespace Tests
{
    public class PelmeRaHardwareTests
    {
        [Fact]
        public void DetectPicksModelByTypeByteAndBootloader()
        {
            var hw = new HardwareVersion();
            hw.Detect(0x10, 0x05);
            Assert.Equal(HW.Trace5, hw.DeviceType);
            Assert.False(hw.IsTrace5ESP());
            // The same type byte with another bootloader value gives the ESP model, so both inputs
            // take part in the choice.
            hw.Detect(0x10, 0x20);
            Assert.Equal(HW.Trace5ESP, hw.DeviceType);
            Assert.True(hw.IsTrace5ESP() && hw.HasESPOTA() && hw.HasToWaitLongerForUSB());
            hw.Detect(0x08, 0x01);
            Assert.True(hw.IsTcoHCV() && hw.IsTcoAny() && hw.HasSeparateBluetoothMCU());
            Assert.Equal(Generation.Gen5, hw.GetGeneration());
            // Each Detect replaces the earlier result; an unknown type byte leaves no name to look
            // up.
            hw.Detect(0x7F, 0x01);
            Assert.Equal(HW.UNDETECTED, hw.DeviceType);
            Assert.Throws<KeyNotFoundException>(() => hw.GetDeviceName());
        }

        [Fact]
        public void HardwareRevisionAddsFeaturesAndSubVersion()
        {
            var hw = new HardwareVersion { DeviceType = HW.Eco5 };
            // The second word of the revision becomes DeviceSubVersion, and the I/O counts and
            // modem checks below are read from the same string.
            hw.DetectFeatures("1.4 W-4D2A2O MC60");
            Assert.Equal("W-4D2A2O", hw.DeviceSubVersion);
            Assert.True(hw.IsEco5wDIN(4) && hw.IsEco5wAIN(2) && hw.IsEco5wDOUT(2) && hw.HasFeatureMC60());
            Assert.False(hw.IsEco5wDIN(5) || hw.HasFeatureMC610());
            // Choosing the model again drops what the device reported.
            hw.DeviceType = HW.Eco5;
            Assert.False(hw.IsEco5wDIN(1) || hw.HasFeatureMC60());
            Assert.Equal("", hw.DeviceSubVersion);
        }

        [Fact]
        public void DeviceNamesRoundTrip()
        {
            // Every listed model must map to a name and back to the same model.
            foreach (var device in HardwareVersion.GetExistingDevices())
                Assert.Equal(device, HardwareVersion.GetDeviceByName(HardwareVersion.GetDeviceName(device)));
            Assert.Throws<KeyNotFoundException>(() => HardwareVersion.GetDeviceByName("no such model"));
        }
    }
}
