// Stand-in for the tracking device (no part of the program): serves the simulated device on one end
// of a socat pseudo-terminal pair whose other end is linked as the device's port. Started by
// stubs/device/start; see the README.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace DeviceSimulator
{
    static class Program
    {
        const string Usage = "DeviceSimulator --link /dev/ttyUSB<N> --end <path> [--type 0x10] [--bootloader 0x01]\n" +
            "  [--firmware 00.03.07.00] [--hardware text] [--solder text] [--hwrev text] [--base version]\n" +
            "  [--ble app,sd,bl,state] [--ext version,state] [--password text] [--imei digits] [--plock ip,port,apn]\n" +
            "  [--sim ready|pin|puk|locked|none] [--sim-pin 1234] [--sim-puk 12345678] [--iccid digits]\n" +
            "  [--sensors id:temp[:humidity[:mark]],...] [--config file] [--reboot-seconds 5]";

        static int Main(string[] args)
        {
            var options = new Dictionary<string, string>();
            for (int i = 0; i + 1 < args.Length; i += 2)
                options[args[i].TrimStart('-')] = args[i + 1];
            string link, end;
            int rebootMs;
            Device device;
            try
            {
                if (args.Length % 2 != 0)
                    throw new ArgumentException("each option takes a value");
                link = Get(options, "link", null);
                end = Get(options, "end", null);
                if (link == null || end == null)
                    throw new ArgumentException("--link and --end are needed");
                rebootMs = int.Parse(Get(options, "reboot-seconds", "5")) * 1000;
                device = new Device(options);
                foreach (var name in options.Keys)
                    throw new ArgumentException("unknown option --" + name);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message + "\n" + Usage);
                return 2;
            }
            Device.WarmUp();
            while (true)
            {
                Serve(device, link, end);
                Console.WriteLine("rebooting: port gone for " + rebootMs + " ms");
                Thread.Sleep(rebootMs);
                device.Boot();
            }
        }

        public static string Get(Dictionary<string, string> options, string name, string deflt)
        {
            string value;
            if (!options.TryGetValue(name, out value))
                return deflt;
            options.Remove(name);
            return value;
        }

        /// <summary>
        /// Makes the pair (the port appears), answers until the device reboots, then takes the
        /// pair down again (the port disappears, as a USB device's does).
        /// </summary>
        static void Serve(Device device, string link, string end)
        {
            var socat = Process.Start(new ProcessStartInfo("socat",
                "pty,rawer,link=" + link + " pty,rawer,link=" + end) { UseShellExecute = false });
            try
            {
                while (!File.Exists(end) || !File.Exists(link))
                {
                    if (socat.HasExited)
                        throw new IOException("socat failed for " + link);
                    Thread.Sleep(20);
                }
                using (var stream = new FileStream(end, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1))
                {
                    device.Output = bytes =>
                    {
                        lock (stream)
                        {
                            stream.Write(bytes, 0, bytes.Length);
                            stream.Flush();
                        }
                    };
                    Console.WriteLine("ready on " + link);
                    var buffer = new byte[4096];
                    while (!device.Rebooting)
                    {
                        int n = stream.Read(buffer, 0, buffer.Length);
                        if (n <= 0)
                            throw new IOException("the pair closed");
                        device.Receive(buffer, n);
                    }
                    // The last answer leaves before the port goes.
                    Thread.Sleep(500);
                    device.Output = bytes => { };
                }
            }
            finally
            {
                if (!socat.HasExited)
                    socat.Kill();
                socat.WaitForExit();
                File.Delete(link);
                File.Delete(end);
            }
        }
    }
}
