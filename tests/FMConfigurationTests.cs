/*
 * Tests the configuration and device-command layers against in-memory port and link classes.
 * ScriptedPort works out a reply from each command's text and feeds it byte by byte into the
 * caller's parser, so the parser's rules decide where an answer ends; MemoryLink keeps written
 * fragments and hands them back on read. Round-trip tests write a parameter collection through
 * ConfigAppLayer and read it back, parser tests push raw text through Feed, and size tests build
 * packets with Record and Packet to check ProfileSizeCalculator and the guard in
 * DataLink.WriteConfig.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Common;
using Communication;
using FMConfiguration;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Answers each command with text worked out from it, fed byte by byte into the parser.
    /// </summary>
    class ScriptedPort : ICommunication
    {
        /// <summary>
        /// Called once per command with the command text decoded as Latin-1; it returns the whole
        /// reply at once.
        /// </summary>
        public Func<string, string> Answer;
        public List<string> Sent = new List<string>();

        public string portName => "scripted";
        public bool isOpen => true;
        public void open() { }
        public void close() { }
        public void discardInBuffer() { }
        public void sendCommand(byte[] cmd) { Sent.Add(Encoding.ASCII.GetString(cmd)); }
        public AsyncReceiveHandler receiveAsync(Parser parser, Action<byte[]> onReceive) { throw new NotSupportedException(); }
        public void cancelAsyncReceive(AsyncReceiveHandler handler) { }

        public byte[] executeCommand(string cmd, Parser parser, int timeout)
        {
            return executeCommand(Encoding.ASCII.GetBytes(cmd), parser, timeout);
        }

        public byte[] executeCommand(byte[] cmd, Parser parser, int timeout)
        {
            // The parser is reset before each command so that state left by an earlier answer
            // cannot complete or fail this one.
            parser.reset();
            sendCommand(cmd);
            // Code page 28591 (ISO-8859-1) maps each character 0–255 to one byte and back, so
            // control bytes and bytes above 127 in commands and replies pass through unchanged,
            // which ASCII would not do.
            foreach (var b in Encoding.GetEncoding(28591).GetBytes(Answer(Encoding.GetEncoding(28591).GetString(cmd))))
            {
                var result = parser.addByte(b);
                // Returning on the first Completed leaves the rest of the reply unread; the
                // version test relies on this for its trailing line.
                if (result == ParserResult.Completed) return parser.getInput();
                if (result == ParserResult.Error) throw new CommunicationException("Unexpected answer");
            }
            // Running out of reply bytes without reaching Completed is reported like a device that
            // went silent.
            throw new CommunicationException("Timeout");
        }
    }

    /// <summary>
    /// Keeps the fragments it is given, as a device's configuration memory does.
    /// </summary>
    class MemoryLink : IDataLink
    {
        public List<byte[]> Fragments = new List<byte[]>();
        public int MaxPayloadSize { get; set; } = 509;
        public Func<string> GetPassword { get; set; }
        public IEnumerable<IEnumerable<byte>> ReadConfig() { return Fragments; }
        public bool WriteConfig(IEnumerable<IEnumerable<byte>> packets)
        {
            // Each packet is copied into its own array, and the new list replaces the old one, so
            // a second write does not append.
            Fragments = packets.Select(p => p.ToArray()).ToList();
            return true;
        }
    }

    public class FMConfigurationTests
    {
        /// <summary>
        /// Returns only the result of the last byte fed, so assertions check the parser state after
        /// the final character; an empty text gives Parsing.
        /// </summary>
        static ParserResult Feed(Parser parser, string text)
        {
            var result = ParserResult.Parsing;
            foreach (var b in Encoding.GetEncoding(28591).GetBytes(text))
                result = parser.addByte(b);
            return result;
        }

        [Fact]
        public void ConfigSurvivesEncodingIntoFragmentsAndBack()
        {
            // A 40-byte payload limit forces the eleven records across several fragments.
            var link = new MemoryLink { MaxPayloadSize = 40 };
            var layer = new ConfigAppLayer { dataLink = link };
            var ps = new RawParameterCollection();
            for (int id = 0; id < 10; id++)
                ps[1000 + id] = Encoding.ASCII.GetBytes("value" + id);
            ps[40000] = new byte[] { 1, 2 };   // above 32767: comes back through the sign fold

            Assert.True(layer.SetConfig(ps));
            // Records of 3 + 6 bytes behind 2 bytes of count: 4 fit in 40, so 11 records take 3.
            Assert.Equal(3, link.Fragments.Count);
            // Fragment 0 opens with its record count 4 as two little-endian bytes, then id 1000 =
            // 0x03E8 as E8 03, then that record's value length 6.
            Assert.Equal(new byte[] { 4, 0, 0xE8, 0x03, 6 }, link.Fragments[0].Take(5).ToArray());
            // CountPackets has to predict the same fragment count that the write actually
            // produced.
            Assert.Equal(link.Fragments.Count, layer.CountPackets(ps));

            var back = layer.GetConfig();
            // Ids are compared sorted, so the test does not depend on the order in which records
            // are written or read back.
            Assert.Equal(ps.Ids.OrderBy(i => i), back.Ids.OrderBy(i => i));
            Assert.Equal("value7", Encoding.ASCII.GetString(back[1007].ToArray()));
            Assert.Equal(new byte[] { 1, 2 }, back[40000]);
        }

        [Fact]
        public void TruncatedRecordEndsTheFragment()
        {
            var link = new MemoryLink();
            // Count 2, then record id 5 with length 1 and value 9, then id 6 with no length byte,
            // so the second record is cut off.
            link.Fragments.Add(new byte[] { 2, 0, 5, 0, 1, 9, 6, 0 });
            var back = new ConfigAppLayer { dataLink = link }.GetConfig();
            Assert.Equal(new[] { 5 }, back.Ids);
            // The cut-off record is dropped instead of being read with a made-up length, so asking
            // for id 6 throws.
            Assert.Throws<ParameterNotFoundException>(() => back[6]);
        }

        [Fact]
        public void CfgFrameCompletesAfterItsLengthAndRejectsOtherPrefixes()
        {
            var parser = new ParserCfg();
            // After the prefix the frame is still Parsing at the "\r" and completes only on the
            // "\n" that follows.
            Assert.Equal(ParserResult.Parsing, Feed(parser, "@cfg#\x07\x00\x01" + "ab\r"));
            Assert.Equal(ParserResult.Completed, Feed(parser, "\n"));

            parser.reset();
            // This frame completes right after the third byte that follows the prefix.
            Assert.Equal(ParserResult.Completed, Feed(parser, "@cfg#\0\0\x02"));

            parser.reset();
            // One wrong letter in the prefix is an Error.
            Assert.Equal(ParserResult.Error, Feed(parser, "@cfx#\x07\x00\x01"));
            parser.reset();
            // Changing only the first byte after the prefix, here to 2, is also an Error.
            Assert.Equal(ParserResult.Error, Feed(parser, "@cfg#\x02\x00\x01"));
        }

        [Fact]
        public void CfgStatusNeedsPrefixAndLineEnd()
        {
            var parser = new ParserCfgSts();
            // The status line stays Parsing at "\r" and completes on "\n".
            Assert.Equal(ParserResult.Parsing, Feed(parser, "@cfg_sts#10\r"));
            Assert.Equal(ParserResult.Completed, Feed(parser, "\n"));
            parser.reset();
            Assert.Equal(ParserResult.Error, Feed(parser, "@cfg_sta#10\r\n"));
            parser.reset();
            // Anything other than "\r\n" after the value gives Error rather than more Parsing.
            Assert.Equal(ParserResult.Error, Feed(parser, "@cfg_sts#10xx"));
        }

        [Fact]
        public void FirmwareAnswersCompleteOnlyOnOkOrOnErrWhereErrIsAllowed()
        {
            // Each line uses a fresh parser, so no reset is needed; ParserFWSend accepts only the
            // OK answer, while ParserFWSendWERR also accepts the ERR answer but still refuses text
            // with neither tag.
            Assert.Equal(ParserResult.Completed, Feed(new ParserFWSend(), "*FU_OK|\x01\x00\r\n"));
            Assert.Equal(ParserResult.Error, Feed(new ParserFWSend(), "*FU_ERR|\r\n"));
            Assert.Equal(ParserResult.Completed, Feed(new ParserFWSendWERR(), "*FU_ERR|\r\n"));
            Assert.Equal(ParserResult.Error, Feed(new ParserFWSendWERR(), "garbage\r\n"));
        }

        /// <summary>
        /// The three lines GetVersion always waits for; the Bluetooth test appends four more.
        /// </summary>
        const string VersionReply = "Bootloader: 0x5A  0x07\r\nFirmware: 00.03.07.00\r\nHardware: 5.1\r\n";

        [Fact]
        public void VersionsCompleteOnceTheRequiredLinesArrived()
        {
            // The noise line before the reply is skipped, and the line after it is never fed,
            // because ScriptedPort stops at Completed.
            var port = new ScriptedPort { Answer = cmd => "noise line\r\n" + VersionReply + "never read\r\n" };
            var ver = new FMDevice { communication = port }.GetVersion(false, false);
            Assert.Equal(new[] { "?version\r\n" }, port.Sent);
            // Device type and bootloader version come from the two hex fields of the Bootloader
            // line, 0x5A and 0x07.
            Assert.Equal(0x5A, ver.DeviceType);
            Assert.Equal(7, ver.BootloaderVersion);
            Assert.Equal("00.03.07.00", ver.FWVersion);
            Assert.Equal("5.1", ver.HWVersion);
        }

        [Fact]
        public void VersionsWithBluetoothWaitForTheBluetoothLines()
        {
            var port = new ScriptedPort { Answer = cmd => VersionReply + "BLE APP: 2.0.1\r\nBLE SD: 6.1\r\nBLE BL: 1.0\r\nBLE STATE: 5\r\n" };
            // With the first flag true, completion also waits for the BLE APP, SD, BL and STATE
            // lines.
            var ver = new FMDevice { communication = port }.GetVersion(true, false);
            Assert.Equal("2.0.1", ver.BLEAPPVersion);
            // The state value 5 is expected to map to NoPower.
            Assert.Equal(BleStatesVal.NoPower, ver.BLEState.state);
        }

        [Fact]
        public void MalformedVersionLineFailsTheCommand()
        {
            var port = new ScriptedPort { Answer = cmd => "Bootloader: 0xZZ 0x07\r\n" };
            // A non-hex field makes the parser fail or never complete; either way ScriptedPort
            // throws CommunicationException, and GetVersion passes it on.
            Assert.Throws<CommunicationException>(() => new FMDevice { communication = port }.GetVersion(false, false));
        }

        [Fact]
        public void ImeiAndBaseVersionAreTakenFromTheirTaggedLines()
        {
            // The reply is chosen by command prefix: the IMEI query and the base-version query get
            // their tagged lines, and any other command gets the BTVER line.
            var port = new ScriptedPort
            {
                Answer = cmd => cmd.StartsWith("?imei") ? "IMEI: 356307042441013\r\n" : cmd.StartsWith("GET,ID,BASE") ? "ID,BASE,1.2.3;\r\n" : "X,BTVER,6.1*2.0*n/a;\r\n"
            };
            var device = new FMDevice { communication = port };
            Assert.Equal("356307042441013", device.GetIMEI());
            Assert.Equal("1.2.3", device.GetBaseVersion());
            var bt = device.GetBTVersion();
            Assert.True(bt.IsValid());
            // The "n/a" part still counts as valid, but it makes IsValidNotNA false.
            Assert.False(bt.IsValidNotNA());
        }

        static IEnumerable<byte> Record(int id, int len)
        {
            // One record: the id as two little-endian bytes, one length byte, then len zero bytes,
            // 3 + len bytes in all.
            return LittleEndian.toBytes(id, 2).Concat(new[] { (byte)len }).Concat(new byte[len]);
        }

        static IEnumerable<byte> Packet(params IEnumerable<byte>[] records)
        {
            // A packet is a two-byte little-endian record count followed by the records back to
            // back.
            return LittleEndian.toBytes(records.Length, 2).Concat(records.SelectMany(r => r));
        }

        [Fact]
        public void ProfileSizeLimitIsStrict()
        {
            // Profile 1 (ids 1000..1999) may hold less than 8 KiB: 32 records of 3 + 252 bytes
            // reach 8160, one more of 29 makes exactly 8192.
            var under = Enumerable.Range(1000, 32).Select(id => Record(id, 252)).ToList();
            Assert.True(new ProfileSizeCalculator(new[] { Packet(under.ToArray()) }).isSizesAreOk());
            // Id 1100 is in profile 1, so it adds 3 + 29 = 32 bytes and brings the total to
            // exactly 8192.
            under.Add(Record(1100, 29));
            Assert.False(new ProfileSizeCalculator(new[] { Packet(under.ToArray()) }).isSizesAreOk());
            // Ids outside every profile are not counted.
            var outside = Enumerable.Range(6000, 40).Select(id => Record(id, 252)).ToArray();
            // 40 records of 255 bytes, 10200 in all, would be over 8 KiB if they were counted.
            Assert.True(new ProfileSizeCalculator(new[] { Packet(outside) }).isSizesAreOk());
        }

        [Fact]
        public void OversizedConfigIsNotSentToTheDevice()
        {
            // The status reply is ready if asked, so an empty Sent list shows that the write
            // stopped before any command went out.
            var port = new ScriptedPort { Answer = cmd => "@cfg_sts#10\r\n" };
            // 40 records of 3 + 252 bytes, 10200 in all, must make WriteConfig return false.
            var big = Enumerable.Range(0, 40).Select(id => Record(id, 252)).ToArray();
            Assert.False(new DataLink { communication = port }.WriteConfig(new[] { Packet(big) }));
            Assert.Empty(port.Sent);
        }
    }
}
