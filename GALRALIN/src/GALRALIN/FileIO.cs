using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Common;

namespace GALRALIN
{
    /// <summary>
    /// The configuration file: the packets a device would get (ConfigAppLayer's fragments: LE16
    /// record count, records {LE16 id, u8 length, value}), each preceded by its LE16 length.
    /// </summary>
    public class FileIO : IDataLink
    {
        private readonly string path;

        public FileIO(string path)
        {
            this.path = path;
        }

        public int MaxPayloadSize { get { return 509; } }

        public Func<string> GetPassword { get; set; }

        public IEnumerable<IEnumerable<byte>> ReadConfig()
        {
            var packets = new List<IEnumerable<byte>>();
            byte[] data = File.ReadAllBytes(path);
            for (int i = 0; i + 2 <= data.Length; )
            {
                int length = data[i] | data[i + 1] << 8;
                packets.Add(data.Skip(i + 2).Take(length).ToArray());
                i += 2 + length;
            }
            return packets;
        }

        public bool WriteConfig(IEnumerable<IEnumerable<byte>> packets)
        {
            using (var file = File.Create(path))
                foreach (var packet in packets)
                {
                    byte[] bytes = packet.ToArray();
                    file.Write(LittleEndian.toBytes(bytes.Length, 2).ToArray(), 0, 2);
                    file.Write(bytes, 0, bytes.Length);
                }
            return true;
        }
    }
}
