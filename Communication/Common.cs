using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;

namespace Common
{
    /// <summary>
    /// The link that carries configuration fragments to a device (or a file) and back.
    /// </summary>
    public interface IDataLink
    {
        int MaxPayloadSize { get; }
        Func<string> GetPassword { get; set; }
        IEnumerable<IEnumerable<byte>> ReadConfig();
        bool WriteConfig(IEnumerable<IEnumerable<byte>> packets);
    }

    /// <summary>
    /// A layer that turns parameters into data link fragments.
    /// </summary>
    public interface IAppLayer
    {
    }

    public static class LittleEndian
    {
        /// <summary>
        /// Signed: the top bit of the last byte gives the sign, so 0xFF 0xFF is -1.
        /// </summary>
        public static int toInt(IEnumerable<byte> bytes)
        {
            return (int)toBigInt(bytes.ToArray());
        }

        public static BigInteger toBigInt(byte[] bytes)
        {
            return new BigInteger(bytes);
        }

        public static IEnumerable<byte> toBytes(int value, int count)
        {
            return Enumerable.Range(0, count).Select(i => (byte)(value >> (8 * i)));
        }
    }

    public static class Utils
    {
        public static string ToString(IEnumerable<byte> bytes)
        {
            return BitConverter.ToString(bytes.ToArray());
        }
    }
}
