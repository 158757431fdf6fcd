/*
 * Drives a device over an ICommunication link by sending text commands and reading replies through
 * parser objects, and defines the exceptions and event arguments these operations use. A firmware
 * update optionally asks the device for its OTA slot and prepares an image, either a combo .fwp
 * file decoded by ComboFWParser or a plain stream, keeping only one half when the slot matters. It
 * then sends a start command, streams the image in numbered 512-byte packets checked against the
 * echoed number, and sends a write command. Packets are built in the shared packetBuffer, counted
 * by packetNo, so one instance must run one update at a time. Progress goes out through
 * FWUProgress, and the query methods each send one command and pick fields out of the reply.
 */
using Communication;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using FWPProcessor;

namespace FMConfiguration
{
    /// <summary>
    /// Carries the id of the parameter that could not be found.
    /// </summary>
    public class ParameterNotFoundException : ApplicationException
    {
        /// <summary>
        /// Public so a handler can read the missing id directly instead of parsing the message
        /// text.
        /// </summary>
        public readonly int paramId;
        public ParameterNotFoundException(int paramId) : base("Parameter not found: " + paramId)
        {
            this.paramId = paramId;
        }
    }
    public class PasswordRejectedException : Exception
    {
        public PasswordRejectedException() : base("PasswordRejected")
        {
        }
        public PasswordRejectedException(string msg) : base(msg)
        {
        }
    }
    public class FWUProgressArgs:EventArgs
    {
        /// <summary>
        /// Percentage passed in by reportFUStatus: a fraction while sending, then 100 when the
        /// write stage starts.
        /// </summary>
        public double Progress { get;private set; }
        public FWUStatus Status { get; private set; }
        public FWUProgressArgs(double progress,FWUStatus status)
        {
            Progress = progress;
            Status = status;
        }
    }
    public class FWUException:ApplicationException
    {
        public FWUException(){
        }
    }
    /// <summary>
    /// Device-level commands: firmware update, versions, IMEI and sensors.
    /// </summary>
    public class FMDevice
    {
        public ICommunication communication { get; set; }
        /// <summary>
        /// Compared with the first 12 bytes of a plain image's 16-byte trailer to decide whether
        /// that image is split into halves.
        /// </summary>
        static readonly byte[] ota_magic =
        {
            0x68,0x7e, 0x4b, 0x2a, 0x64, 0x35, 0x73, 0x51, 0x3e, 0x50, 0x77, 0x35, 
        };
        /// <summary>
        /// With the OTA partition, the image holds two halves plus a 16-byte trailer, and the half
        /// is picked from the device's nextOTA. Of 1040 bytes, each half is 512.
        /// </summary>
        public void UpdateFirmware(Stream st, string fileNameExt, string bl_sign, string cpu2_state, string fw_version,bool useOTAPartition ,out string fwVersion, out string cpu2AppVersion, out string btBlVersion, out string btSdVersion)
        {
            // Cleared first so the out values are assigned on every path; on the plain-image path
            // they stay null.
            fwVersion = null;
            cpu2AppVersion = null;
            btBlVersion = null;
            btSdVersion = null;
            bool useCombinedUpdate =false;
            // Created on every call, but only the OTA path sends the query that fills its nextOTA.
            ParserOTAInfo parserOta = new ParserOTAInfo();
            if (useOTAPartition == true)
            {
                try
                {
                    // The slot query runs before the image is read, so the half to send is known
                    // when the data is prepared.
                    communication.executeCommand("GET,ID,OTAINFO;\r\n", parserOta, 5000);
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            // Placeholder of one byte that is resized once the image size is known.
            byte[] data = new byte[1];
            // The extension is compared exactly and case-sensitively, so ".FWP" is treated as a
            // plain image.
            if (fileNameExt.Equals(".fwp"))
            {
                try
                {
                    // Besides the image bytes, the parser reports the component versions and
                    // whether the combined start and write commands are needed.
                    byte[] comboData = ComboFWParser.ComboFWFileParse(st, bl_sign, cpu2_state, fw_version, out fwVersion, out cpu2AppVersion, out btBlVersion, out btSdVersion, out useCombinedUpdate);
                    // The parser returns no versions at all when the file does not fit this
                    // device.
                    if (fwVersion == null && cpu2AppVersion == null && btBlVersion == null && btSdVersion == null)
                    {
                        throw new Exception("Wrong device type!");
                    }
                    if (useOTAPartition == true)
                    {
                        // If nextOTA is neither 0 nor 1, the buffer stays zero-filled at half
                        // length.
                        Array.Resize<byte>(ref data, (comboData.Length - 16) / 2);
                        // For a 1040-byte image, slot 0 copies bytes 0..511 and slot 1 copies
                        // bytes 512..1023; the trailer at 1024..1039 is dropped either way.
                        if (parserOta.nextOTA == 0)
                            Array.Copy(comboData, 0, data, 0, (comboData.Length - 16) / 2);
                        else if (parserOta.nextOTA == 1)
                            Array.Copy(comboData, (comboData.Length - 16) / 2, data, 0, (comboData.Length - 16) / 2);
                    }
                    else
                    {
                        // Without the OTA partition the whole decoded image, trailer included, is
                        // sent.
                        Array.Resize<byte>(ref data, comboData.Length);
                        Array.Copy(comboData, 0, data, 0, comboData.Length);
                    }
                    // makeNewPacket reads from this stream, advancing its position on each call
                    // until it is exhausted.
                    Stream comboStream = new MemoryStream(data);

                    // Estimated count used only for progress. 1024 bytes gives 3.0, so progress
                    // ends below 100 before the final report.
                    double pktCount = (double)comboStream.Length / 512 + 1;
                    this.reportFUStatus(0, FWUStatus.FWUConnecting);
                    // useCombinedUpdate picks the "_M" start command here and the "_FB" write
                    // command later, so both stages stay in the same mode.
                    if (useCombinedUpdate == true)
                        communication.executeCommand("|FU_STRT_M*\r\n", new ParserFWSend(), 45000);
                    else
                        communication.executeCommand("|FU_STRT*\r\n", new ParserFWSend(), 45000);
                    // Writes the 8-byte prefix into bytes 0..7; makeNewPacket only fills from byte
                    // 8 on, so this must happen before the loop.
                    Encoding.ASCII.GetBytes("|FU_PCK*").CopyTo(packetBuffer, 0);
                    // makeNewPacket increments before building, so the first packet is number 1.
                    packetNo = 0;
                    this.reportFUStatus(0, FWUStatus.FWUSending);
                    byte[] cmd;
                    // A null packet means the stream returned no more bytes.
                    while ((cmd = makeNewPacket(comboStream)) != null)
                    { 
                        var bs = communication.executeCommand(cmd, new ParserFWSend(), 5000);
                        // The device echoes the 16-bit packet number little-endian in bytes 7..8.
                        if ((bs[8] << 8 | bs[7]) != packetNo)
                        {
                            throw new FWUException();
                        }
                        // With a 1024-byte image pktCount is 3.0, so packets 1 and 2 report about
                        // 33.3 and 66.7.
                        this.reportFUStatus(packetNo * 100 / pktCount, FWUStatus.FWUSending);
                    }
                    this.reportFUStatus(100, FWUStatus.FWUWriting);
                    // Write timeout grows with each component the combo file contains.
                    int timeout = 0;
                    // At least one version is non-null here, since all-null throws earlier, so the
                    // timeout is at least 10000 ms; firmware plus BT softdevice gives 80000 ms.
                    if (fwVersion != null)
                        timeout += 20000;
                    if (cpu2AppVersion != null)
                        timeout += 30000;
                    if (btBlVersion != null)
                        timeout += 10000;
                    if (btSdVersion != null)
                        timeout += 60000;
                    if (useCombinedUpdate == true)
                    {
                        // The combined write reply is decoded as ASCII text, and any "ERR" in it
                        // turns into an exception.
                        if (Encoding.ASCII.GetString(communication.executeCommand("|FU_WRITE_FB*\r\n", new ParserFWSendWERR(), timeout)).Contains("ERR"))
                            throw new Exception("FW update error!");
                    }
                    else
                        communication.executeCommand("|FU_WRITE*\r\n", new ParserFWSend(), timeout);
                    try
                    {
                        // Errors from close are swallowed, so a finished write is not reported as
                        // failed because the link failed to close.
                        communication.close();
                    }
                    catch
                    { }
                }
                catch (Exception e)
                {
                    // On a timeout, the update session is ended so the device is not left waiting.
                    // The error is then rethrown.
                    if (e.Message.Contains("Timeout"))
                    {
                        communication.executeCommand("|FU_END*\r\n", new ParserTextLine(), 500);
                    }
                    throw e;
                }
                finally
                {
                    // The caller's stream is closed on every outcome, success or failure.
                    st.Close();
                }
            }
            else
            {
                try
                {
                    if (useOTAPartition == true)
                    {
                        // Sized to half of the image without its 16-byte trailer before the marker
                        // is checked.
                        byte[] tmp = new byte[(st.Length - 16) / 2];
                        byte[] magic = new byte[12];
                        // For a 1040-byte file this reads bytes 1024..1035; the last 4 trailer
                        // bytes are not examined.
                        st.Seek(-16, SeekOrigin.End);
                        st.Read(magic, 0, 12);
                        // Rewound so that, when the marker does not match, the whole stream is
                        // sent from the start.
                        st.Seek(0, SeekOrigin.Begin);
                        // Plain images are split only when their trailer carries the OTA marker;
                        // otherwise the whole stream is sent.
                        if (ota_magic.SequenceEqual(magic))
                        {
                            // Slot 1 starts at the second half; any other slot value reads the
                            // first half from position 0.
                            if (parserOta.nextOTA == 1)
                                st.Seek((st.Length - 16) / 2, SeekOrigin.Begin);
                            st.Read(tmp, 0, (int)((st.Length - 16) / 2));
                            // The caller's stream is closed here and replaced by the half in
                            // memory, which the finally block then closes.
                            st.Close();
                            st = new MemoryStream(tmp);
                        }
                    }
                    // Same progress estimate as the combo path; the start command here allows 120
                    // s.
                    double pktCount = (double)st.Length / 512 + 1;
                    this.reportFUStatus(0, FWUStatus.FWUConnecting);
                    communication.executeCommand("|FU_STRT*\r\n", new ParserFWSend(), 120* 1000);
                    Encoding.ASCII.GetBytes("|FU_PCK*").CopyTo(packetBuffer, 0);
                    packetNo = 0;
                    this.reportFUStatus(0, FWUStatus.FWUSending);
                    byte[] cmd;
                    while ((cmd = makeNewPacket(st)) != null)
                    {
                        var bs = communication.executeCommand(cmd, new ParserFWSend(), 5000);
                        if ((bs[8] << 8 | bs[7]) != packetNo)
                        {
                            throw new FWUException();
                        }
                        this.reportFUStatus(packetNo * 100 / pktCount, FWUStatus.FWUSending);
                    }
                    this.reportFUStatus(100, FWUStatus.FWUWriting);
                    // The plain write always uses a fixed 20 s timeout, whatever the image
                    // contains.
                    communication.executeCommand("|FU_WRITE*\r\n", new ParserFWSend(), 20000);
                    try
                    {
                        communication.close();
                    }
                    catch
                    { }
                }
                catch (ApplicationException e)
                {
                    // Only ApplicationException, such as FWUException, sends the end command;
                    // other exceptions leave this method without it.
                    communication.executeCommand("|FU_END*\r\n", new ParserTextLine(), 500);
                    throw e;
                }
                finally
                {
                    st.Close();
                }
            }
        }
        /// <summary>
        /// BLE takes precedence over Ext when both are requested.
        /// </summary>
        public FMVersion GetVersion(bool reqBLE, bool reqExt)
        {
            // All three parsers are constructed, but only the one matching the flags receives the
            // reply.
            var parser = new ParserVersions();
            var bleParser = new ParserVersionsBLE();
            var extParser = new ParserExtVersion();
            if (reqBLE)
            {
                communication.executeCommand("?version\r\n", bleParser, 10 * 1000);
                return bleParser.Result;
            }
            else if (reqExt)
            {
                communication.executeCommand("?version\r\n", extParser, 10 * 1000);
                return extParser.Result;
            }
            else
            {
                communication.executeCommand("?version\r\n", parser, 10 * 1000);
                return parser.Result;
            }
        }
        /// <summary>
        /// Expects "x,BASE,&lt;ver&gt;;" and returns null when the tag differs or the device
        /// reports ERROR.
        /// </summary>
        public string GetBaseVersion()
        {
            var parser = new ParserTextLine();
            // Fields are split on commas and read by index, so a reply with fewer than three
            // fields throws instead of returning null.
            var baseVerStr = Encoding.ASCII.GetString(communication.executeCommand("GET,ID,BASE;\r\n", parser, 5000));
            var baseVerSs = baseVerStr.Split(',');
            if (baseVerSs[1].ToUpper() != "BASE")
            {
                return null;
            }
            // The version runs up to the first semicolon and is trimmed: "x,BASE,1.2;" gives
            // "1.2".
            var baseVer = baseVerSs[2].Split(';')[0].Trim();
            if (baseVer.ToUpper() == "ERROR")
            {
                return null;
            }

            return baseVer;
        }
        public BTVersion GetBTVersion()
        {
            var parser = new ParserBTVersions();
            communication.executeCommand("GET,RADIO,BTVER;\r\n", parser, 10 * 1000);
            return parser.Result;
        }

        /// <summary>
        /// Each query fills four fixed slots; a reply without the expected prefix leaves those
        /// fields unset.
        /// </summary>
        public TSensors GetTSensors(bool hasHumidity)
        {
            // Slots Temp0..Temp3 map in order to positions 0..3 of each reply.
            TSensor s0 = new TSensor(OWsensorType.Temp0);
            TSensor s1 = new TSensor(OWsensorType.Temp1);
            TSensor s2 = new TSensor(OWsensorType.Temp2);
            TSensor s3 = new TSensor(OWsensorType.Temp3);
            TSensors ss = new TSensors();
            ss.sList = new List<TSensor> { s0, s1, s2, s3 };
            //invoke ?get_temp_ids
            ParserTextLine parser = new ParserTextLine();
            var resStr = Encoding.ASCII.GetString(communication.executeCommand("?get_temp_ids\r\n", parser, 30 * 1000));
            // The tag sits before the colon and the values after it.
            var resSs = resStr.Split(':');

            if (resSs[0].ToUpper().StartsWith("TEMP_IDS"))
            {
                // Split keeps empty entries, so values must be separated by single spaces to land
                // in slots 0..3.
                var res = resSs[1].Trim().Split(new char[] { ' ', '\r' });
                for (int i = 0; i < 4; i++)
                {
                    // Ids of 3 characters or fewer are shown as "-".
                    if (res[i].Trim().Length > 3)
                        ss.sList[i].id = res[i].Trim();
                    else
                        ss.sList[i].id = "-";
                }
            }
            //invoke ?get_temp_val
            parser = new ParserTextLine();
            resStr = Encoding.ASCII.GetString(communication.executeCommand("?get_temp_val\r\n", parser, 30 * 1000));
            resSs = resStr.Split(':');

            if (resSs[0].ToUpper().StartsWith("TEMP_VAL"))
            {
                var res = resSs[1].Trim().Split(new char[] { ' ', '\r' });
                List<float> val = new List<float>();
                // A value that is not a number throws here; this query is not inside a try, so the
                // exception leaves GetTSensors.
                val.Add(float.Parse(res[0]));
                val.Add(float.Parse(res[1]));
                val.Add(float.Parse(res[2]));
                val.Add(float.Parse(res[3]));
                for (int i = 0; i < 4; i++)
                {
                    // Readings are in tenths; 2000 or more means no sensor, so 2999 acts as a fill
                    // value. 235 shows as 23.5.
                    if (val[i] < 2000)
                    {
                        val[i] = val[i] / 10;
                        ss.sList[i].temp = val[i].ToString() + " °C";
                    }
                    else
                        ss.sList[i].temp = "-";
                }
            }
            //invoke ?get_humd_val
            parser = new ParserTextLine();
            // Filled with exactly four values on every path of the try below, including after an
            // exception.
            List<float> valh = new List<float>();
            // Any humidity failure falls back to four "no sensor" values, so the finally loop
            // always has four entries.
            try
            {
                // When the device has no humidity sensors, the query is not sent at all.
                if(hasHumidity == true)
                {
                    resStr = Encoding.ASCII.GetString(communication.executeCommand("?get_humd_val\r\n", parser, 30 * 1000));
                    resSs = resStr.Split(':');

                    if (resSs[0].ToUpper().StartsWith("HUMD_VAL"))
                    {
                        var res = resSs[1].Trim().Split(new char[] { ' ', '\r' });
                        valh.Add(float.Parse(res[0]));
                        valh.Add(float.Parse(res[1]));
                        valh.Add(float.Parse(res[2]));
                        valh.Add(float.Parse(res[3]));
                    }
                    else
                    {
                        valh.Add(2999);
                        valh.Add(2999);
                        valh.Add(2999);
                        valh.Add(2999);
                    }
                }
                else
                {
                    valh.Add(2999);
                    valh.Add(2999);
                    valh.Add(2999);
                    valh.Add(2999);
                }
            }
            catch (Exception)
            {
                valh.Add(2999);
                valh.Add(2999);
                valh.Add(2999);
                valh.Add(2999);
            }
            finally
            {
                // Humidity uses the same tenths scale as temperature: 455 becomes 45.5 % RH.
                for (int i = 0; i < 4; i++)
                {
                    if (valh[i] < 2000)
                    {
                        valh[i] = valh[i] / 10;
                        ss.sList[i].humidity = valh[i].ToString() + " % RH";
                    }
                    else
                        ss.sList[i].humidity = "-";
                }
            }
            //invoke ?get_temp_marks
            parser = new ParserTextLine();
            // Marks are read last and, like temperatures, keep their defaults when the tag does
            // not match.
            resStr = Encoding.ASCII.GetString(communication.executeCommand("?get_temp_marks\r\n", parser, 30 * 1000));
            resSs = resStr.Split(':');

            if (resSs[0].ToUpper().StartsWith("TEMP_MARKS"))
            {
                var res = resSs[1].Trim().Split(new char[] { ' ', '\r' });
                for (int i = 0; i < 4; i++)
                {
                    // A mark of 255 means unset.
                    if (!res[i].Trim().Equals("255"))
                        ss.sList[i].mark = res[i].Trim();
                    else
                        ss.sList[i].mark = "-";
                }
            }
            
            return ss;
        }

        /// <summary>
        /// Unlike the other queries, this command has no '?' prefix; the parser builds the result
        /// from the reply.
        /// </summary>
        public CFGInfo GetCFGInfo()
        {
            var parser = new ParserCFGInfo();
            communication.executeCommand("cfg_info\r\n", parser, 5000);
            return parser.Result;
        }

        public string GetIMEI()
        {
            ParserTextLine parser = new ParserTextLine();
            var imeiStr = Encoding.ASCII.GetString(communication.executeCommand("?imei\r\n", parser, 5000));
            var imeiSs = imeiStr.Split(':');
            // After uppercasing, the text before the colon must be exactly "IMEI", so any extra
            // text makes this return null.
            if (imeiSs[0].ToUpper() != "IMEI")
            {
                return null;
            }
            return imeiSs[1].Trim();
        }

        /// <summary>
        /// Layout: 8-byte command prefix, 2-byte length, 2-byte packet number, up to 512 data
        /// bytes, 2-byte CRC, CRLF, for 528 bytes in total.
        /// </summary>
        private byte[] packetBuffer = new byte[528];
        /// <summary>
        /// Sent as 16 bits, and compared by UpdateFirmware with the number the device echoes back.
        /// </summary>
        private int packetNo;

        /// <summary>
        /// Reads the next chunk into the shared buffer and returns a finished packet, or null at
        /// end of stream.
        /// </summary>
        private byte[] makeNewPacket(Stream s)
        {
            packetNo++;
            // Stream.Read may return fewer than 512 bytes; whatever count it returns is sent as
            // one packet.
            int i = s.Read(packetBuffer, 12, 512);
            if (i == 0) return null;
            // The length covers the data plus number, CRC and CRLF: 512 data bytes give 518.
            var len = i + 6;
            // Length and packet number are both little-endian, in bytes 8..9 and 10..11.
            packetBuffer[8] = (byte)(len & 0xff);
            packetBuffer[9] = (byte)((len >> 8) & 0xff);
            packetBuffer[10] = (byte)(packetNo & 0xff);
            packetBuffer[11] = (byte)((packetNo >> 8) & 0xff);
            // Index just past the data, where the CRC and CRLF go.
            var endOfBuffer = i + 12;
            byte[] pkt;
            if (i == 512)
            {
                // A full packet returns the shared buffer itself, so it is overwritten by the next
                // call.
                pkt = packetBuffer;
            }
            else
            {
                // A short packet is 12 header bytes, i data bytes and 4 trailer bytes: 100 data
                // bytes give a 116-byte packet with length 106.
                pkt = new byte[i + 16];
                Array.Copy(packetBuffer, 0, pkt, 0, endOfBuffer);
            }
            // The CRC is taken from the data in packetBuffer, which holds the same bytes as the
            // copy in pkt.
            var crc = crc16(packetBuffer, 12, i);
            pkt[endOfBuffer] = (byte)(crc & 0xff);
            pkt[endOfBuffer + 1] = (byte)((crc >> 8) & 0xff);
            pkt[endOfBuffer + 2] = 0x0d;
            pkt[endOfBuffer + 3] = 0x0a;
            return pkt;
        }

        /// <summary>
        /// Reflected CRC-16 with polynomial 0x8408 and initial value 0, over data bytes only.
        /// </summary>
        private Int32 crc16(byte[] data, int offset, Int32 length)
        {
            Int32 polynomial = 0x8408;
            Int32 index, lowBit, bit;
            Int32 crc = 0x0000;
            for (index = offset; index < offset + length; index++)
            {
                // Each byte is XORed into the low bits and shifted out one bit at a time; since
                // crc starts at 0 and the polynomial fits in 16 bits, the result stays within 16
                // bits, and empty input gives 0.
                crc = crc ^ data[index];
                for (bit = 0; bit < 8; bit++)
                {
                    lowBit = (crc & 1);
                    crc >>= 1;
                    if (lowBit != 0)
                    {
                        crc ^= polynomial;
                    }
                }
            }
            return crc;
        }

        private void reportFUStatus(double progress,FWUStatus status)
        {
            // With no subscribers this does nothing; handlers run synchronously on the thread
            // doing the update.
            FWUProgress?.Invoke(this, new FWUProgressArgs(progress, status));
        }

        /// <summary>
        /// Raised at connecting, after each packet sent and when writing starts.
        /// </summary>
        public event EventHandler<FWUProgressArgs> FWUProgress;
    }
}
