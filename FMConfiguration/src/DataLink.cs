/*
 * Carries configuration data as ASCII commands over an ICommunication. ReadConfig and WriteConfig
 * each open a session with #cfg_start, sending a password when the device asks for one. They then
 * transfer numbered fragments and send #cfg_end in a finally block. Replies are checked at fixed
 * byte positions, and an unexpected status throws a specific exception. ProgressFeedback is raised
 * after each fragment with that fragment's number.
 */
using Communication;
using Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace FMConfiguration
{
    public class DataLink : IDataLink, IDisposable
    {
        public int MaxPayloadSize { get; } = 509;

        public DataLink()
        {
        }

        public ICommunication communication { get; set; }
        public Func<string> GetPassword { get; set; }

        public event EventHandler<ProgressArgs> ProgressFeedback;

        private void open()
        {
            var cfgStartCmd = Encoding.ASCII.GetBytes("#cfg_start@\r\n");
            var res = communication.executeCommand(cfgStartCmd, new ParserCfgSts(), 15 * 1000);
            // Byte 9 of the status reply must be '1' for the session to be accepted.
            if (res[9] != '1')
            {
                throw new ConnectionRejectedException();
            }
            // Byte 10 set to '1' means a password is required. Without a GetPassword callback this
            // falls through to the else branch, which rejects the connection.
            if (res[10] == '1' && GetPassword != null)
            {
                var psw = GetPassword();
                var cfgPswCmd = Encoding.ASCII.GetBytes("#cfg_psw@" + psw + "\r\n");
                res = communication.executeCommand(cfgPswCmd, new ParserCfgSts(), 1000);
                // After the password, the reply must show the session accepted and no password
                // still pending.
                if (res[9] != '1' || res[10] != '0')
                {
                    throw new PasswordRejectedException();
                }
            }
            else if (res[10] != '0')
            {
                // Accepeted but password field is not 0 (no password)
                throw new ConnectionRejectedException();
            }
        }

        private void close()
        {
            var cmd = Encoding.ASCII.GetBytes("#cfg_end@\r\n");
            communication.executeCommand(cmd, new ParserCfgSts(), 15 * 1000);
        }

        public IEnumerable<IEnumerable<byte>> ReadConfig()
        {
            var ret = new List<IEnumerable<byte>>();
            try
            {
                open();
                // Byte 9 of this command, the \x01, is overwritten with the fragment number on
                // each pass.
                var cmd = Encoding.ASCII.GetBytes("#cfg_get@\x01\r\n");
                int actualSize = 0;
                for (var i = 1; ; i++)
                {
                    cmd[9] = (byte)i;
                    var resp = communication.executeCommand(cmd, new ParserCfg(), 5000);

                    // Reply layout: bytes 5-6 hold a little-endian length, byte 7 echoes the
                    // fragment number, and the payload starts at byte 8.
                    if (resp.Length < 8) throw new InvalidPacketException();
                    var bs = new List<byte>(resp);
                    actualSize = LittleEndian.toInt(bs.GetRange(5, 2));
                    if (resp[7] != i) throw new InvalidPacketException();
                    // A length of zero marks the end of the configuration.
                    if (actualSize == 0) break;
                    // The length also counts its own 2 bytes and the number byte, matching
                    // WriteConfig's fragment size plus 3; for example, 103 gives a 100-byte
                    // payload.
                    actualSize -= 3;
                    if (resp.Length < 8 + actualSize) throw new InvalidPacketException();
                    ret.Add(bs.GetRange(8, actualSize));

                    if (ProgressFeedback != null)
                    {
                        // The total is always passed as 100, whatever the number of fragments.
                        ProgressFeedback(this, new ProgressArgs(i, 100));
                    }

                }
            }
            finally
            {
                // Sends #cfg_end even when open or a read throws.
                close();
            }
            return ret;
        }

        public bool WriteConfig(IEnumerable<IEnumerable<byte>> packets)
        {
            // The size check runs before open, so a rejected collection returns false without
            // contacting the device.
            ProfileSizeCalculator sizeCalculator = new ProfileSizeCalculator(packets);
            if (!sizeCalculator.isSizesAreOk())
                return false;
            try
            {
                open();
                var baseCmd = new List<byte>(Encoding.ASCII.GetBytes("#cfg_send@")); 
                var writeCmd = Encoding.ASCII.GetBytes("#cfg_write@\r\n");
                var num = 1;
                foreach (var fragment in packets)
                {
                    var cmd = new List<byte>(baseCmd);
                    // The length field is the fragment size plus 3, covering the field itself and
                    // the number byte; a 100-byte fragment sends 103.
                    cmd.AddRange(LittleEndian.toBytes(fragment.Count() + 3, 2));
                    cmd.Add((byte)num);
                    cmd.AddRange(fragment);
                    cmd.AddRange(new byte[] { 0x0d, 0x0a });
                    var bs = communication.executeCommand(cmd.ToArray(), new ParserCfgSts(), 2000);
                    // Byte 10 must echo the fragment number as a raw byte, not as an ASCII digit.
                    if (bs[9] != '1' || bs[10] != num) throw new SendErrorException();
                    if (ProgressFeedback != null)
                    {
                        ProgressFeedback(this, new ProgressArgs(num, 100));
                    }
                    num += 1;
                }
                // Commits the fragments sent so far, allowing up to 60 s for it.
                var res = communication.executeCommand(writeCmd, new ParserCfgSts(), 60 * 1000);
                if (res[9] != '1' || res[10] != '0') throw new WriteErrorException();
            }
            finally
            {
                close();
            }
            return true;
        }

        public void Dispose()
        {
            throw new NotImplementedException();
        }
    }
}
