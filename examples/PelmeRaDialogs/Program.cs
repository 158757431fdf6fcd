// Example program: opens one of the library's dialogs by name with sample input and, once the
// dialog is closed, prints what it hands back.
//   mono PelmeRaDialogs.exe                    lists the dialogs
//   mono PelmeRaDialogs.exe <dialog> [port]    opens one (SSLSettings talks to the device on port)
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Communication;
using PelmeRa;

namespace PelmeRaDialogs
{
    /// <summary>
    /// Looks up args[0] among the calls first, then among the dialogs; a dialog is built by its
    /// factory, shown modally, and afterwards its declared public members and the factory's own
    /// report are printed.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Each entry makes the dialog with sample input and returns it with a function that
        /// reports what the dialog holds after it is closed (beyond its public fields and
        /// properties, which are always printed).
        /// </summary>
        static readonly Dictionary<string, Func<string[], Tuple<Form, Func<string>>>> dialogs =
            new Dictionary<string, Func<string[], Tuple<Form, Func<string>>>>(StringComparer.OrdinalIgnoreCase)
        {
            { "GNSSsettings", a => Plain(new GNSSsettings { gnssCfg = 3, gnssAntenna = 0, AGNSS = 1 }) },
            { "AdvancedSleep", a => Plain(new AdvancedSleep(new SampleStrings()) { periodForWakeup = 60, movement = 1, voltageHigh = 13300, voltageLow = 9000 }) },
            { "DMPsettings", a => Plain(new DMPsettings { Enable = 1, PeriodicConnect = 60, InactivityTMO = 30, usIoTPort = 8883 }) },
            { "DoutActivation", a => Plain(new DoutActivation()) },
            { "advancedCAN", a => Plain(new advancedCAN { CAN1_Enabled = true, J1939PGNPeriod = 100, J1939CPGNList = new ushort[] { 0xFEF1, 0, 0, 0, 0 } }) },
            { "CustomCan", a => CustomCanDialog() },
            { "SSLSettings", a => SslDialog(a) },
            { "AuthorizedIdsFC", a => AuthorizedIds() },
            { "CustomBleCfgTable", a => CustomBle() },
            { "GeozoneSettings", a => Galralin(new GALRALIN.GeozoneSettings()) },
            { "GPSNoFix", a => Galralin(new GALRALIN.GPSNoFix(new ResourceManager("GALRALIN.Messages", typeof(GALRALIN.GPSNoFix).Assembly))) },
            { "RegistrationSettings", a => Galralin(new GALRALIN.RegistrationSettings()) },
        };

        /// <summary>
        /// The program's library calls (GALRALINHelpers), each with what it returns.
        /// </summary>
        static readonly Dictionary<string, Func<string>> calls = new Dictionary<string, Func<string>>(StringComparer.OrdinalIgnoreCase)
        {
            { "GetLCVSelectModels", () => "makes: " + string.Join(", ", ((LCV)GALRALIN.GALRALINHelpers.GetLCVSelectModels(HardwareVersion.Current, LCVInterface.LCV, LCVInterface.NotLCV)).Manufacturers) },
            { "GetLCVIOs", () => "IOs of BMW1 only: " + string.Join(", ", ((string[])GALRALIN.GALRALINHelpers.GetLCVIOs("BMW1", HardwareVersion.Current, LCVInterface.LCV, LCVInterface.NotLCV, "")).Where(n => n != null)) },
        };

        /// <summary>
        /// Windows Forms expects its UI thread in a single-threaded COM apartment; without it,
        /// features that use COM, such as the clipboard or drag and drop, fail.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            // Set before either table is used, so the calls, which are handed
            // HardwareVersion.Current, see an HCV5 device.
            HardwareVersion.Current.DeviceType = HW.HCV5;
            // Calls are checked before dialogs, so a name present in both tables would run the
            // call; both lookups ignore case through OrdinalIgnoreCase.
            if (args.Length > 0 && calls.ContainsKey(args[0]))
            {
                Console.WriteLine(calls[args[0]]());
                return 0;
            }
            if (args.Length == 0 || !dialogs.ContainsKey(args[0]))
            {
                Console.WriteLine("dialogs: " + string.Join(", ", dialogs.Keys));
                Console.WriteLine("calls: " + string.Join(", ", calls.Keys));
                // No argument is a plain listing and returns 0; an unknown name such as "foo" also
                // lists both tables but returns 1.
                return args.Length == 0 ? 0 : 1;
            }
            // Must run before the factory creates any control, or the dialog's controls keep the
            // classic look.
            Application.EnableVisualStyles();
            // The whole args array goes to the factory; only the SSLSettings entry reads past
            // args[0], taking args[1] as the serial port.
            var made = dialogs[args[0]](args);
            // ShowDialog blocks until the dialog closes, and closing a modal form hides it rather
            // than disposing it, so the reads below still work.
            var result = made.Item1.ShowDialog();
            Console.WriteLine("DialogResult: " + result);
            Console.WriteLine(Describe(made.Item1));
            // Item2 runs only now, after closing, so it reports the state the user left the dialog
            // in.
            Console.WriteLine(made.Item2());
            return 0;
        }

        /// <summary>
        /// For dialogs whose state Describe covers: the report is the empty string, printed as an
        /// empty line.
        /// </summary>
        static Tuple<Form, Func<string>> Plain(Form f) { return Tuple.Create(f, (Func<string>)(() => "")); }

        /// <summary>
        /// The program's dialogs edit its configuration model: what they hand back are the
        /// parameters that now differ from the new configuration.
        /// </summary>
        static Tuple<Form, Func<string>> Galralin(Form f)
        {
            // Runs when the entry is built, before ShowDialog, so the reference is taken before
            // the user edits anything.
            GALRALIN.Module1.PROFILE_storeReferenceFile();
            // Entries are sorted by key and values printed as dash-separated hex, e.g. key 5 with
            // bytes 1 and 2 prints "parameter 5: 01-02".
            return Tuple.Create(f, (Func<string>)(() => string.Join(Environment.NewLine,
                GALRALIN.Module1.PROFILE_make_differential().Raw.OrderBy(p => p.Key).Select(p => "parameter " + p.Key + ": " + BitConverter.ToString(p.Value.ToArray())))));
        }

        static Tuple<Form, Func<string>> CustomCanDialog()
        {
            // The row set up below uses 1001 from this map as its destination.
            var destIo = new Dictionary<int, List<string>> { { 1001, new List<string> { "IO 1001" } }, { 1002, new List<string> { "IO 1002" } } };
            var f = new CustomCan(10, destIo, 0x11) { cfgSrc = 0 };
            // initNewSymbol's return value is the index of the row that every setter below fills.
            byte row = (byte)f.initNewSymbol();
            f.setMsgType(0, row);
            f.setMsgId(0x123, row);
            f.setMsgStart(8, row);
            f.setMsgLength(16, row);
            f.setMsgFormat(0, row);
            f.setFactor(0.5f, row);
            f.setOffset(0, row);
            f.setFilterMin(0, row);
            f.setFilterMax(1000, row);
            f.setMultValue(0, row);
            f.setMultStart(0, row);
            f.setMultLength(0, row);
            f.setDestId(1001, 0, row);
            f.setChannel(0, row);
            // The report walks every row the dialog holds once it is closed, not just the sample
            // row, printing the id in hex, e.g. 0x123.
            return Tuple.Create((Form)f, (Func<string>)(() => string.Join(Environment.NewLine,
                Enumerable.Range(0, f.getSymbolCnt()).Select(i => string.Format("row {0}: id 0x{1:X} start {2} length {3} factor {4} offset {5} channel {6}",
                    i, f.getMsgId(i), f.getMsgStart(i), f.getMsgLength(i), f.getFactor(i), f.getOffset(i), f.getChannel(i))))));
        }

        static Tuple<Form, Func<string>> SslDialog(string[] args)
        {
            // Without a port argument the dialog runs with no device connection.
            var f = new SSLSettings(true, true);
            if (args.Length > 1)
            {
                f.Communication = new SerialCommunication(args[1]);
                // The port is opened before the dialog is shown, so the dialog can use the
                // connection as soon as it appears.
                f.Communication.open();
            }
            return Plain(f);
        }

        static Tuple<Form, Func<string>> AuthorizedIds()
        {
            // size is the byte length of one ID and count the number of IDs; count also goes to
            // Is250or500.
            const int size = 8, count = 10;
            var f = new AuthorizedIdsFC(size) { Is250or500 = count };
            // Each ID is its own unmanaged block of size bytes; the dialog gets the pointers, and
            // the report reads the same blocks back after closing.
            var items = Enumerable.Range(0, count).Select(i => Marshal.AllocHGlobal(size)).ToArray();
            // BitConverter uses the machine's byte order, so on little-endian hardware ID 0 prints
            // as 88-77-66-55-44-33-22-11.
            var sample = BitConverter.GetBytes(0x1122334455667788L);
            for (int i = 0; i < count; i++)
            {
                // Copies exactly size bytes; sample is 8 bytes, matching size, while the other IDs
                // get zeros.
                Marshal.Copy(i == 0 ? sample : new byte[size], 0, items[i], size);
                f.AddItem(items[i]);
                // Timestamps run one day (86400 s) apart from 1700000000, e.g. ID 2 gets
                // 1700172800.
                f.AddTimestamp(1700000000u + (uint)i * 86400);
            }
            return Tuple.Create((Form)f, (Func<string>)(() => string.Join(Environment.NewLine, items.Select((p, i) =>
            {
                var b = new byte[size];
                Marshal.Copy(p, b, 0, size);
                // GetMask(i) prints zero-padded to 8 hex digits.
                return string.Format("id {0}: {1} mask 0x{2:X8}", i, BitConverter.ToString(b), f.GetMask(i));
            }))));
        }

        static Tuple<Form, Func<string>> CustomBle()
        {
            var f = new CustomBleCfgTable(1);
            var config = new CustomSensorConfig(1);
            config.Rules.Add(new CustomRule { AdType = "16", Offset = 2, Length = 2, Action = 0, IoNumber = 600, IoLength = 2, Endianness = 1, Multiplier = 0.1, Constant = 0, Sign = 1 });
            // The report rebuilds the configuration from the dialog with GetConfig and prints its
            // ToBytes result as dash-separated hex.
            f.LoadRulesIntoGrid(config);
            return Tuple.Create((Form)f, (Func<string>)(() => "config bytes: " + BitConverter.ToString(f.GetConfig().ToBytes())));
        }

        /// <summary>
        /// The public fields and properties the dialog's own class declares.
        /// </summary>
        static string Describe(Form f)
        {
            // DeclaredOnly limits the listing to the dialog's own class, leaving out the many
            // public members inherited from Form.
            const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
            // Indexed properties are skipped because GetValue without index arguments throws for
            // them; write-only ones cannot be read; a getter that throws still aborts the whole
            // listing.
            var values = f.GetType().GetFields(flags).Select(x => Tuple.Create(x.Name, x.GetValue(f)))
                .Concat(f.GetType().GetProperties(flags).Where(p => p.CanRead && p.GetIndexParameters().Length == 0)
                    .Select(p => Tuple.Create(p.Name, p.GetValue(f))));
            // Fields come first, then properties, one "name = value" line each.
            return string.Join(Environment.NewLine, values.Select(v => v.Item1 + " = " + Show(v.Item2)));
        }

        static string Show(object v)
        {
            // Byte arrays print as dash-separated hex, e.g. 01-0A; this check precedes the
            // IEnumerable one, which would print them as [1, 10].
            if (v is byte[] b) return BitConverter.ToString(b);
            // Strings are enumerable chars, so they are excluded to print whole; elements print by
            // their own ToString and null elements as empty text.
            if (v is IEnumerable e && !(v is string)) return "[" + string.Join(", ", e.Cast<object>()) + "]";
            return v == null ? "null" : v.ToString();
        }

        /// <summary>
        /// Sample texts: the key itself, for dialogs that take the program's resource manager.
        /// </summary>
        class SampleStrings : ResourceManager
        {
            /// <summary>
            /// Underscores become spaces, e.g. "a_b" shows as "a b".
            /// </summary>
            public override string GetString(string name) { return name.Replace('_', ' '); }
        }
    }
}
