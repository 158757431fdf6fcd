/*
 * Drives Module1's static configuration model through raw pointers. The tests check how its fields
 * turn into numbered parameters, how loaded parameters are fitted back, the differential against a
 * stored reference, the packet file on disk, and the rules that switch IOs off. The constructor
 * restores defaults before each test because Module1's static state carries over between tests.
 * The class joins the program collection so xUnit does not run it beside other tests touching that
 * state.
 */
using System;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text;
using FMConfiguration;
using GALRALIN;
using HardwareVersion = PelmeRa.HardwareVersion;
using HW = PelmeRa.HW;
using Xunit;

namespace Tests
{
    /// <summary>Module1's mapping between the configuration model and the parameters, and the file format.</summary>
    [Collection("GALRALIN program")]
    public unsafe class ProgramModelTests
    {
        public ProgramModelTests()
        {
            Module1.PROFILE_default();
        }

        [Fact]
        public void FieldsMapToParameterIds()
        {
            // Per-profile ids grow by 1000 per profile: profile 2's minPeriod lands in 2013, and
            // profile 1's in 1013.
            Module1.getProfile(2)->minPeriod = 300;
            // IO entries sit at 200 plus their index, so IO 5 of profile 3 is parameter 3205.
            Module1.getIO((byte*)Module1.getProfile(3), 5)->id = 151;
            Module1.getIO((byte*)Module1.getProfile(3), 5)->flags = 1;
            Module1.setText(Module1.cfg->apn, "abc");
            // profile_for_config follows the profile chosen here, so the two writes below land in
            // profile 4, as 4001 and 4009.
            Module1.profile_to_configure = 4;
            *(Module1.profile_for_config + (int)Utils.PROFILE.SLEEP_TYPE) = 5;
            *(ushort*)(Module1.profile_for_config + (int)Utils.PROFILE.CUST_SLEEP_IGN_LESS_RPM) = 0x0102;

            var raw = Module1.getCurrentConfig().Raw;
            // 300 is 0x012C, stored low byte first.
            Assert.Equal(new byte[] { 0x2C, 0x01 }, raw[2013]);
            byte[] io = raw[3205].ToArray();
            // An IO entry is 20 bytes, with flags in bytes 0–1 and the id in bytes 16–17.
            Assert.Equal(20, io.Length);
            Assert.Equal(new byte[] { 1, 0 }, io.Take(2));
            Assert.Equal(new byte[] { 151, 0 }, io.Skip(16).Take(2));
            Assert.Equal(Encoding.ASCII.GetBytes("abc"), raw[201]);
            Assert.Equal(5, Module1.getProfile(4)->sleepMode);
            Assert.Equal(new byte[] { 5 }, raw[4001]);
            // 0x0102 comes out little-endian as 2, 1.
            Assert.Equal(new byte[] { 2, 1 }, raw[4009]);
            // No parameter past the fourth profile's range is produced.
            Assert.DoesNotContain(raw.Ids, id => id >= 5000);
        }

        [Fact]
        public void SetConfigFitsValuesAndKeepsUnknownIds()
        {
            var raw = new RawParameterCollection();
            raw[1013] = new byte[] { 7 };
            // Three bytes for a two-byte field: the first two are kept, giving 0x0201 below.
            raw[1012] = new byte[] { 1, 2, 3 };
            raw[202] = Encoding.ASCII.GetBytes("user");
            // 777 maps to no field; it is carried along in the current config until defaults are
            // restored.
            raw[777] = new byte[] { 9, 9 };
            Module1.PROFILE_setConfig(new ConfigFile(raw));

            Assert.Equal(7, Module1.getProfile(1)->minPeriod);
            Assert.Equal(0x0201, Module1.getProfile(1)->sdLogPeriod);
            Assert.Equal("user", Module1.getText(Module1.cfg->apnUser));
            Assert.Equal(new byte[] { 9, 9 }, Module1.getCurrentConfig().Raw[777]);
            Module1.PROFILE_default();
            Assert.DoesNotContain(777, Module1.getCurrentConfig().Raw.Ids);
        }

        [Fact]
        public void DifferentialHoldsOnlyChangesSinceReference()
        {
            Module1.PROFILE_storeReferenceFile();
            // Right after the reference is stored, nothing differs.
            Assert.Empty(Module1.PROFILE_make_differential().Raw);
            Module1.getProfile(2)->ostate_on = 2;
            Module1.cfg->port1 = 7001;
            var diff = Module1.PROFILE_make_differential().Raw;
            // Only the two changed fields appear: port1 as 211 and profile 2's ostate_on as 2014.
            Assert.Equal(new[] { 211, 2014 }, diff.Ids.OrderBy(i => i));
            Module1.PROFILE_storeReferenceFile();
            Assert.Empty(Module1.PROFILE_make_differential().Raw);
        }

        [Fact]
        public void ConfigurationFileHoldsTheDevicePackets()
        {
            string file = Path.GetTempFileName();
            try
            {
                Module1.setText(Module1.cfg->server1, "example.org");
                Module1.getIO((byte*)Module1.getProfile(1), 79)->id = 240;
                var config = Module1.getCurrentConfig();
                Assert.True(config.GetPacketCount() > 1);
                // Writing through FileIO stores the same packets the configuration is split into.
                Assert.True(new ConfigAppLayer { dataLink = new FileIO(file) }.SetConfig(config.Raw));
                byte[] bytes = File.ReadAllBytes(file);
                int packets = 0, at = 0;
                // Each packet is a two-byte length followed by that many bytes, so the walk must
                // end exactly at the end of the file and count GetPacketCount packets.
                for (; at < bytes.Length; at += 2 + BitConverter.ToUInt16(bytes, at))
                    packets++;
                Assert.Equal(bytes.Length, at);
                Assert.Equal(config.GetPacketCount(), packets);
                var back = new ConfigAppLayer { dataLink = new FileIO(file) }.GetConfig();
                Assert.Equal(config.Raw.Ids.OrderBy(i => i), back.Ids.OrderBy(i => i));
                Assert.Equal(Encoding.ASCII.GetBytes("example.org"), back[210]);
                // IO 79 of profile 1 is parameter 1279, with the id at offset 16 as in the first
                // test.
                Assert.Equal(240, BitConverter.ToUInt16(back[1279].ToArray(), 16));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void RulesTurnOffIOsTheDeviceOrTheSettingsLeaveOut()
        {
            HardwareVersion.Current.DeviceType = HW.Eco4;
            // Scans ids 1–999 under Eco4 for one offered IO, one not offered and one eco-driving
            // IO; First throws if any of them is missing.
            int offered = Enumerable.Range(1, 999).First(IO_id.IsAvailable);
            int notOffered = Enumerable.Range(1, 999).First(id => !IO_id.IsAvailable(id));
            int ecoDrive = Enumerable.Range(1, 999).First(IO_id.IsEcoDrive);
            io_entry* io = Module1.getIO((byte*)Module1.getProfile(2), 0);
            io[0].id = (ushort)offered;
            io[1].id = (ushort)notOffered;
            io[2].id = (ushort)ecoDrive;
            io[0].flags = io[1].flags = io[2].flags = 1;

            // Sanitizing clears the flags of IOs the hardware does not offer and leaves the
            // offered one on.
            Module1.GALRALIN_sanitizeParameters();
            Assert.Equal(1, io[0].flags);
            Assert.Equal(0, io[1].flags);

            // Switched on again before detection, which then reports eco driving as enabled.
            io[2].flags = 1;
            Module1.GALRALIN_detectECODrivingEnabled(new ResourceManager("GALRALIN.Messages", typeof(Module1).Assembly));
            Assert.True(Module1.GALRALIN_isEcoDrivingEnabled());
            // While eco driving is on, disableUnneeded keeps its IO.
            Module1.GALRALIN_disableUnneeded(IO_id.RM);
            Assert.Equal(1, io[2].flags);
            Module1.GALRALIN_setEcoDrivingEnabled(false);
            Module1.GALRALIN_disableUnneeded(IO_id.RM);
            // Once eco driving is off, its IO is cleared, while the offered IO is left alone.
            Assert.Equal(0, io[2].flags);
            Assert.Equal(1, io[0].flags);
        }

        [Fact]
        public void KeyValueAnswerIsParsed()
        {
            // Lines are split on CRLF, and the space after the colon is trimmed from the value.
            var dict = kvParser.parse("plockinfo: 1,0,1\r\nother:x\r\n");
            Assert.Equal("1,0,1", dict["plockinfo"]);
            Assert.Equal("x", dict["other"]);
        }
    }
}
