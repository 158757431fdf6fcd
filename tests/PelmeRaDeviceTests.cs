/*
 * Exercises the device-facing PelmeRa classes against a DeviceFixture. The fixture is started with
 * command-line style options, its Port is handed to the code under test, and it is disposed at the
 * end of each test. SIMCard reports its result through the Completed event, so the test waits on
 * that event before reading SIMStatus. ConfigHelper is checked for a write-then-read round trip
 * behind a password, and for rejection when no form can supply one.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using FMConfiguration;
using PelmeRa;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Runs alone, after the other tests: device stand-ins started side by side with those of the
    /// device tests can fail to start.
    /// </summary>
    [CollectionDefinition("PelmeRa device", DisableParallelization = true)]
    public class PelmeRaDeviceCollection { }

    [Collection("PelmeRa device")]
    public class PelmeRaDeviceTests
    {
        [Theory]
        [InlineData("ready", SIMCard.Status.Ready)]
        [InlineData("locked", SIMCard.Status.Locked)]
        [InlineData("none", SIMCard.Status.NotInserted)]
        public void SimStatusIsReadFromTheDevice(string sim, SIMCard.Status expected)
        {
            using (var d = new DeviceFixture("--sim " + sim))
            using (var done = new ManualResetEventSlim())
            {
                var card = new SIMCard(d.Port, null, "356307042441013", null);
                card.Completed += (s, e) => done.Set();
                card.ServiceAsync();
                // Gives the asynchronous service up to 20 seconds, so a stalled run fails here
                // rather than as a wrong status.
                Assert.True(done.Wait(20000));
                Assert.Equal(expected, card.SIMStatus);
            }
        }

        /// <summary>
        /// The program's form: ConfigHelper asks it for the password.
        /// </summary>
        class PasswordForm : Form
        {
            /// <summary>
            /// Counts the prompts: the write and the read each ask once, which the test checks as
            /// 2.
            /// </summary>
            public int Asked;
            /// <summary>
            /// Returns the same password the fixture was started with via --password.
            /// </summary>
            public string askPassword() { Asked++; return "4321"; }
        }

        [Fact]
        public void ConfigHelperWritesAndReadsBackBehindThePassword()
        {
            using (var d = new DeviceFixture("--password 4321"))
            using (var gui = new PasswordForm())
            {
                var helper = new ConfigHelper(d.Port, gui);
                var progress = new List<int>();
                helper.ProgressChanged += (s, e) => progress.Add(e.progress);
                var config = new RawParameterCollection();
                // Two parameters of different lengths, one byte and two bytes, so each must come
                // back with its own length.
                config[150] = new byte[] { 1 };
                config[1010] = new byte[] { 7, 0 };
                Assert.True(helper.WriteConfig(config));
                var back = helper.ReadConfig();
                Assert.Equal(new byte[] { 1 }, back[150]);
                Assert.Equal(new byte[] { 7, 0 }, back[1010]);
                Assert.Equal(2, gui.Asked);
                Assert.NotEmpty(progress);
            }
        }

        [Fact]
        public void ConfigHelperWithoutPasswordPromptIsRejected()
        {
            using (var d = new DeviceFixture("--password 4321"))
                Assert.Throws<ConnectionRejectedException>(() => new ConfigHelper(d.Port, null).ReadConfig());
        }
    }
}
