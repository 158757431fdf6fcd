/*
 * Converts between a parameter collection and the packet fragments exchanged through an IDataLink.
 * GetConfig reads fragments from the link and unpacks each into id/value pairs. SetConfig and
 * CountPackets both pack the collection with makePackets, splitting it so that each packet fits
 * the link's MaxPayloadSize. Each packet is a 2-byte little-endian entry count followed by entries
 * made of a 2-byte id, a 1-byte length and the value bytes. The dataLink property starts as a
 * placeholder whose read and write throw, so a real link must be assigned before GetConfig or
 * SetConfig.
 */
using Common;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FMConfiguration
{
    public class ConfigAppLayer:IAppLayer
    {
        ILog logger = LogManager.GetLogger(typeof(ConfigAppLayer));

        public IDataLink dataLink
        {
            get;
            set;
        } = new DummyDataLink();

        public ConfigAppLayer()
        {
        }

        /// <summary>
        /// Merges the entries of every fragment into one collection.
        /// </summary>
        public RawParameterCollection GetConfig()
        {
            var ret = new RawParameterCollection();
            foreach (var fragment in dataLink.ReadConfig())
            {
                var data = fragment.ToList();
                // The first offset (2) bytes of a fragment hold the number of entries in it.
                var count = LittleEndian.toInt(data.GetRange(0, offset));
                data.RemoveRange(0, offset);
                for (; count > 0; count--)
                {
                    // Stops on a truncated entry header instead of reading past the end.
                    if (data.Take(3).Count() < 3) break;
                    var id = LittleEndian.toInt(data.GetRange(0, 2));
                    // A negative decoded id is mapped into 0..65535; for example, -1 becomes
                    // 65535.
                    if (id < 0) id += 65536;
                    var ps = data[2];
                    var value = data.GetRange(3, ps);
                    if (value.Count() != ps) break;
                    // If an id appears again, the later value overwrites the earlier one.
                    ret[id] = value;
                    // Drops the 3-byte header and the value, so the next entry starts at index 0.
                    data.RemoveRange(0, ps + 3);
                }
            }
            return ret;
        }
        /// <summary>
        /// Lays out one entry. For example, id 300 with a 2-byte value gives 2C 01 02 followed by
        /// the two value bytes, since 300 is 0x012C written little-endian.
        /// </summary>
        IEnumerable<byte> paramToBytes(int id, IEnumerable<byte> bs)
        {
            return LittleEndian.toBytes(id, 2).Concat(LittleEndian.toBytes(bs.Count(), 1)).Concat(bs);
        }

        /// <summary>
        /// Size of the entry count that leads each packet.
        /// </summary>
        const int offset = 2;
        IEnumerable<IEnumerable<byte>> makePackets(RawParameterCollection ps)
        {
            var buffer = new List<byte>() as IEnumerable<byte>;
            var packets = new List<IEnumerable<byte>>();
            // Running size of the current packet, starting with room for the count.
            var sizes = offset;
            var n = 0;

            foreach (var item in ps)
            {
                logger.Debug(string.Format("ConfigId: {0}, content: {1}", item.Key, Utils.ToString(item.Value)));

                var r = paramToBytes(item.Key, item.Value);
                var size = r.Count();

                // Closes the current packet before the entry that would overflow it. With a limit
                // of 509 and 7-byte entries, a packet holds 72 entries (2 + 72*7 = 506), because a
                // 73rd would make 513.
                if (sizes + size > dataLink.MaxPayloadSize)
                {
                    logger.Debug("End of packet");
                    // The count is prefixed only at this point, once n is known.
                    packets.Add(LittleEndian.toBytes(n, 2).Concat(buffer));
                    n = 0;
                    buffer = new List<byte>();
                    sizes = offset;
                }
                buffer = buffer.Concat(r);
                sizes += size;
                n++;
            }

            if (sizes != 0)
            {
                logger.Debug("End of packet");
                packets.Add(LittleEndian.toBytes(n, 2).Concat(buffer));
            }
            return packets;
        }

        public int CountPackets(RawParameterCollection ps)
        {
            return makePackets(ps).Count();
        }

        public bool SetConfig(RawParameterCollection ps)
        {
            return dataLink.WriteConfig(makePackets(ps));
        }

        /// <summary>
        /// Placeholder link: its MaxPayloadSize lets CountPackets work, but reading, writing and
        /// GetPassword throw.
        /// </summary>
        private class DummyDataLink : IDataLink, IDisposable
        {
            public Func<string> GetPassword
            {
                get
                {
                    throw new NotImplementedException();
                }

                set
                {
                    throw new NotImplementedException();
                }
            }

            public int MaxPayloadSize { get; } = 509;

            public void Dispose()
            {
            }

            public IEnumerable<IEnumerable<byte>> ReadConfig()
            {
                throw new NotImplementedException();
            }

            public bool WriteConfig(IEnumerable<IEnumerable<byte>> packets)
            {
                throw new NotImplementedException();
            }
        }
    }
}
