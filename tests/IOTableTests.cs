/*
 * Tests IO_id, a static IO table whose answers depend on HardwareVersion.Current.DeviceType and on
 * the hide and CAN-selection state it keeps, along with the LCV model helpers built on it. Each
 * test sets the device type it needs, and tests that call Hide finish with Unhide so that later
 * tests in the shared collection see every IO again.
 */
using System.Linq;
using System.Resources;
using GALRALIN;
using PelmeRa;
using Xunit;

namespace Tests
{
    /// <summary>The IO table (IO_id) and the LCV helpers of GALRALINHelpers.</summary>
    [Collection("GALRALIN program")]
    public class IOTableTests
    {
        public IOTableTests()
        {
            // IO_id.RM is static, so it is set before every test, ahead of any lookup.
            IO_id.RM = new ResourceManager("GALRALIN.Messages", typeof(IO_id).Assembly);
        }

        [Fact]
        public void IOsLookedUpByIdAndNamePerDevice()
        {
            HardwareVersion.Current.DeviceType = HW.HCV5;
            Assert.Equal("TCOCAN total driving time", IO_id.GetName(117));
            Assert.Equal(117, IO_id.GetId("TCOCAN total driving time"));
            Assert.Equal(4, IO_id.GetSize("TCOCAN total driving time"));
            Assert.Equal(258, IO_id.GetId("TPMS tire 3"));
            Assert.Equal("TPMS tire 36", IO_id.GetNameRaw(291));

            HardwareVersion.Current.DeviceType = HW.Eco4;
            // On Eco4, IO 117 is not available: GetName gives null, while GetNameRaw ignores the
            // device type.
            Assert.Null(IO_id.GetName(117));
            Assert.Equal("TCOCAN total driving time", IO_id.GetNameRaw(117));
            Assert.Contains("DIN1", IO_id.GetAvailableIONames());
            Assert.DoesNotContain("TCOCAN total driving time", IO_id.GetAvailableIONames());
            // An unknown name gives 0 rather than an exception.
            Assert.Equal(0, IO_id.GetId("no such IO"));
            Assert.Null(IO_id.GetName(1));
        }

        [Fact]
        public void OptionBitsOfTheTable()
        {
            Assert.True(IO_id.IsEcoDrive(140) && IO_id.IsCAN(201) && IO_id.IsLCV(197) && IO_id.IsDeltaIO(26) && IO_id.IsBluetooth(600));
            Assert.False(IO_id.IsCAN(2) || IO_id.IsEcoDrive(2));
            Assert.True(IO_id.UsesChange(2) && IO_id.UsesSMSOnRising(2) && IO_id.UsesHysteresis(22));
            Assert.Equal(IODescriptor.Averaging.Speed, IO_id.AveragingType(176));
            // Without options an IO is on change with SMS.
            Assert.True(IO_id.UsesChange(28) && IO_id.UsesSMS(28) && !IO_id.UsesHysteresis(28));
        }

        [Fact]
        public void CANSelectionHidesOtherCANIOs()
        {
            HardwareVersion.Current.DeviceType = HW.HCV5;
            // The LCV map is rebuilt for HCV5 before Hide and SelectCAN use it.
            IO_id.UpdateLCVMap();
            IO_id.Hide();
            IO_id.SelectCAN();
            Assert.True(IO_id.IsAvailable(197));   // FMS, channel 1
            Assert.False(IO_id.IsAvailable(518));  // not in the FMS table
            // SelectNoCAN hides CAN IOs such as 197 but leaves ordinary IOs such as 2 in place.
            IO_id.SelectNoCAN();
            Assert.False(IO_id.IsAvailable(197));
            Assert.True(IO_id.IsAvailable(2));     // not a CAN IO
            IO_id.Unhide();
            // Unhide brings back the IOs that the CAN selection had hidden.
            Assert.True(IO_id.IsAvailable(197));
        }

        [Fact]
        public void LCVIONamesAreThoseOfTheSelectedModel()
        {
            HardwareVersion.Current.DeviceType = HW.HCV5;
            IO_id.Hide();   // as the program starts
            var lcv = (LCV)GALRALINHelpers.GetLCVSelectModels(HardwareVersion.Current, LCVInterface.LCV, LCVInterface.NotLCV);
            Assert.Contains("BMW", lcv.Manufacturers);

            // Entries of the returned array can be null and are filtered out before the
            // comparison.
            var names = ((string[])GALRALINHelpers.GetLCVIOs("BMW1", HardwareVersion.Current, LCVInterface.LCV, LCVInterface.NotLCV, "")).Where(n => n != null);
            Assert.Equal(new[] { "CANenginespeed", "CANfuellevel1", "CANhighresolutiontotalvehicledistance" }, names.OrderBy(n => n));
            // Fetching the LCV data leaves the current device type as it was.
            Assert.Equal(HW.HCV5, HardwareVersion.Current.DeviceType);
            IO_id.Unhide();
        }
    }
}
