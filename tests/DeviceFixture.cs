/*
 * Starts a scripted device through the shell scripts under stubs/device and stops it on dispose.
 * The start script's trimmed standard output is used as the port name. Port opens that port once
 * and returns the same object afterwards, so Device and DataLink share one connection. Reconnect
 * and WaitForPort poll the platform's port list to follow the device as it drops off after a
 * firmware write and comes back.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Communication;
using FMConfiguration;

namespace Tests
{
    /// <summary>
    /// A device stand-in started the README's way (stubs/device/start, with the given options) and
    /// stopped when disposed; Port opens its port, on first use, through the program's serial
    /// communication. The test process needs the preload library
    /// (LD_PRELOAD=$(stubs/device/start --preload)).
    /// </summary>
    public sealed class DeviceFixture : IDisposable
    {
        /// <summary>
        /// Found once per process by climbing from the folder of the test binaries until
        /// stubs/device/start exists.
        /// </summary>
        static readonly string root = FindRoot(AppDomain.CurrentDomain.BaseDirectory);

        public readonly string PortName;
        private SerialCommunication port;

        public DeviceFixture(params string[] options)
        {
            // The check runs before any script, so a missing preload fails at once with the
            // command to use.
            if (!(Environment.GetEnvironmentVariable("LD_PRELOAD") ?? "").Contains("ptymodem"))
                throw new InvalidOperationException("Run the tests with LD_PRELOAD=$(stubs/device/start --preload)");
            // Every device gets a one-second reboot delay ahead of the caller's options. Options
            // are joined with spaces and passed on unquoted.
            PortName = Script("start", "--reboot-seconds 1 " + string.Join(" ", options));
        }

        public SerialCommunication Port
        {
            get
            {
                // The port is created and opened on first access only. Later accesses return the
                // same object without opening it again.
                if (port == null)
                {
                    port = new SerialCommunication(PortName);
                    port.open();
                }
                return port;
            }
        }

        /// <summary>
        /// Each access builds a new FMDevice, but all of them use the one shared port.
        /// </summary>
        public FMDevice Device => new FMDevice { communication = Port };

        public DataLink DataLink(Func<string> password = null)
        {
            return new DataLink { communication = Port, GetPassword = password };
        }

        /// <summary>
        /// Waits, as the program does after a firmware write, for the port to go and come back,
        /// then opens it again.
        /// </summary>
        public void Reconnect()
        {
            // Waiting first for the port to disappear keeps the old, still-listed port from being
            // taken as the returned one.
            WaitForPort(false);
            WaitForPort(true);
            Thread.Sleep(300);
            Port.open();
            Port.discardInBuffer();
        }

        public void WaitForPort(bool listed)
        {
            // Polls up to 150 times at 100 ms, about 15 seconds, and stops as soon as the port's
            // presence matches listed. The check after the loop decides between returning and
            // throwing.
            for (int i = 0; i < 150 && PortFactory.GetPortList().Contains(PortName) != listed; i++)
                Thread.Sleep(100);
            if (PortFactory.GetPortList().Contains(PortName) != listed)
                throw new TimeoutException(PortName + (listed ? " did not come back" : " did not go"));
        }

        public void Dispose()
        {
            // Closes the port only if Port was ever used, then stops the device by its port name.
            // A failing stop script makes Dispose throw.
            port?.close();
            Script("stop", PortName);
        }

        static string Script(string name, string args)
        {
            var start = new ProcessStartInfo("bash", Path.Combine(root, "stubs", "device", name) + " " + args)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            using (var process = Process.Start(start))
            {
                // Standard output is read to the end before WaitForExit, so a full pipe cannot
                // block the child. A nonzero exit code throws with the script's output.
                var output = process.StandardOutput.ReadToEnd().Trim();
                process.WaitForExit();
                if (process.ExitCode != 0)
                    throw new InvalidOperationException("stubs/device/" + name + " failed: " + output);
                return output;
            }
        }

        static string FindRoot(string dir)
        {
            // If no parent folder holds the script, GetDirectoryName eventually returns null and
            // Path.Combine throws.
            while (!File.Exists(Path.Combine(dir, "stubs", "device", "start")))
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            return dir;
        }
    }
}
