/*
 * Covers PelmeRa pieces that need no device: the LCV I/O tables for each generation, the choice of
 * LCV interface by hardware, and the voltage parameter scale. It also covers Punycode label
 * conversion, the byte format of custom BLE sensor rules and their grid editor, and
 * FilteringList's exclusion. The class shares the program's collection, so xUnit runs it one test
 * at a time together with the window tests.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using PelmeRa;
using Xunit;

namespace Tests
{
    // A dialog is shown here too, so these run in turn with the window tests, never beside them.
    [Collection("GALRALIN program")]
    public class PelmeRaLibraryTests
    {
        [Fact]
        public void LcvIoMapLoadsEveryGenerationTable()
        {
            foreach (Generation gen in System.Enum.GetValues(typeof(Generation)))
            {
                // Every value of Generation must load; a generation without a table would fail the
                // loop here.
                var map = LCVIOMap.Load(gen);
                Assert.Contains(1, map.GetChannelsAvailable("VAG1"));
                Assert.Contains(197, map.GetSupportedIOs("VAG1", 1));
                // FMS reads the Tractor group 2 table.
                Assert.Equal(map.GetSupportedIOs("TRACTOR2", 1), map.GetSupportedIOs("FMS", 1));
            }
            var gen5 = LCVIOMap.Load(Generation.Gen5);
            Assert.Contains(518, gen5.GetSupportedIOs("VAG1", 1, 2));
            // An unknown channel or group gives an empty result rather than an exception.
            Assert.Empty(gen5.GetSupportedIOs("VAG1", 9));
            Assert.Empty(gen5.GetChannelsAvailable("NOSUCH1"));
        }

        [Fact]
        public void LcvGroupTakesThePortOnlyOnFittingHardware()
        {
            var lcv = new LCV { HardwareVersion = new HardwareVersion { DeviceType = HW.HCV5 } };
            // The Tractor group on the internal port makes that port LCV on HCV5 hardware, while
            // the external port stays NotLCV.
            lcv.DetectType(CanPort.INTERNAL, (int)LCV.Mnf.Tractor, 2);
            Assert.Equal(LCVInterface.LCV, lcv.GetCANInterface(CanPort.INTERNAL));
            Assert.Equal(LCVInterface.NotLCV, lcv.GetCANInterface(CanPort.EXERNAL));

            var eco = new LCV { HardwareVersion = new HardwareVersion { DeviceType = HW.Eco4 } };
            // The same input on Eco4 hardware does not claim the port.
            eco.DetectType(CanPort.INTERNAL, (int)LCV.Mnf.Tractor, 2);
            Assert.Equal(LCVInterface.NotLCV, eco.GetCANInterface(CanPort.INTERNAL));
        }

        [Fact]
        public void VoltageParameterKeepsMillivoltsTo30VoltsThenTwoMillivoltSteps()
        {
            // Up to 30 V a value is stored as its own millivolts, so 13300 round-trips unchanged.
            Assert.Equal(13300, Utils.ParamToVoltage(Utils.VoltageToParam(13300)));
            // Above 30 V each step is 2 mV: 30000 + (63500 − 30000) × 2 = 97000, and the same sum
            // holds in reverse.
            Assert.Equal(63500, Utils.VoltageToParam(97000));
            Assert.Equal(97000, Utils.ParamToVoltage(63500));
            // Input out of range is clamped to 0 and to ushort.MaxValue.
            Assert.Equal(0, Utils.VoltageToParam(-5));
            Assert.Equal(ushort.MaxValue, Utils.VoltageToParam(200000));
        }

        [Fact]
        public void PunycodeRoundTrip()
        {
            // One label, without the ACE prefix (RFC 3492's "bücher" example).
            Assert.Equal("bcher-kva", Punycode.ToASCII("Bücher"));
            // The upper-case input decodes back in lower case, so ToASCII does not keep the letter
            // case.
            Assert.Equal("bücher", Punycode.ToUnicode("bcher-kva"));
            // A label with no ASCII letters at all also round-trips.
            Assert.Equal("мойдомен", Punycode.ToUnicode(Punycode.ToASCII("мойдомен")));
            // A character outside the basic multilingual plane is one code point, not two halves.
            Assert.Equal("bcher-kva83980g", Punycode.ToASCII("Bücher😀"));
            Assert.Equal("bücher😀", Punycode.ToUnicode("bcher-kva83980g"));
        }

        [Fact]
        public void CustomSensorRulesRoundTripThroughBytes()
        {
            // The constructor argument is the same value later passed to FromChunks when reading
            // back.
            var config = new CustomSensorConfig(2);
            config.Rules.Add(new CustomRule { AdType = "16", Offset = 4, Length = 2, Action = 0, IoNumber = 600, IoLength = 2, Endianness = 1, Multiplier = 0.1, Constant = -40, Sign = 1 });
            config.Rules.Add(new CustomRule { AdType = "FF", Offset = 0, Length = 2, Action = 1, MatchValue = "4C00", IoNumber = 0, IoLength = 0, Endianness = 0, Multiplier = 0, Constant = 0, Sign = 0 });
            var bytes = config.ToBytes();
            // Two rules make 52 bytes, so each record takes 26.
            Assert.Equal(52, bytes.Length);
            // A chunk's trailing bytes shorter than a record are ignored.
            var back = CustomSensorConfig.FromChunks(2, new List<byte[]> { bytes.Concat(new byte[10]).ToArray() });
            // The 10 extra zero bytes are fewer than one 26-byte record, so only the two rules
            // come back.
            Assert.Equal(2, back.Rules.Count);
            // Re-encoding gives identical bytes, so every field survives, including the hex
            // MatchValue and the IoNumber.
            Assert.Equal(bytes, back.ToBytes());
            Assert.Equal("4C00", back.Rules[1].MatchValue);
            Assert.Equal(600, (int)back.Rules[0].IoNumber);
        }

        [Fact]
        public void CustomSensorMultiplierTypedWithADotKeepsItsValue()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // The invariant culture makes the dot the decimal separator, so "1.5" must parse as
            // one and a half; the previous culture is restored in finally.
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            try
            {
                using (var f = new CustomBleCfgTable(1))
                {
                    var config = new CustomSensorConfig(1);
                    config.Rules.Add(new CustomRule { AdType = "16", Offset = 2, Length = 2, Action = 0, IoNumber = 600, IoLength = 2, Endianness = 1, Multiplier = 0.1, Constant = 0, Sign = 1 });
                    f.LoadRulesIntoGrid(config);
                    f.Show();
                    // Find searches nested controls, because the grid sits inside the form's
                    // layout.
                    var grid = (System.Windows.Forms.DataGridView)f.Controls.Find("dgvCustomSensor", true)[0];
                    grid.CurrentCell = grid.Rows[0].Cells["cMultiplier"];
                    grid.BeginEdit(true);
                    grid.EditingControl.Text = "1.5";
                    // EndEdit commits the typed text before GetConfig reads the grid back.
                    grid.EndEdit();
                    Assert.Equal(1.5, f.GetConfig().Rules[0].Multiplier);
                }
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void FilteringListHidesExcludedItemsAndKeepsThem()
        {
            var list = new FilteringList();
            list.AddRange(new[] { new KeyValuePair<string, int>("a", 1), new KeyValuePair<string, int>("b", 2), new KeyValuePair<string, int>("c", 3) });
            var events = new List<ListChangedType>();
            list.ListChanged += (s, e) => events.Add(e.ListChangedType);
            // Exclusion matches items by this property, here the Value of each pair.
            list.ExcludeByProperty = TypeDescriptor.GetProperties(typeof(KeyValuePair<string, int>))["Value"];
            list.ExcludeItems(new object[] { 2 });
            Assert.Equal(new[] { "a", "c" }, list.Cast<KeyValuePair<string, int>>().Select(p => p.Key));
            // Unfiltered still holds all three items, so excluded items are hidden, not removed.
            Assert.Equal(3, list.Unfiltered.Count());
            Assert.Contains(ListChangedType.ItemDeleted, events);
            // An empty exclusion list shows everything again.
            list.ExcludeItems(new object[0]);
            Assert.Equal(3, list.Count);
        }
    }
}
