/*
 * Byte helpers: a bitwise CRC-16 over a whole array, and appending one array to another.
 */
using System;
using Communication;
using log4net;

namespace FMConfiguration
{
    internal static class Util
    {
        /// <summary>
        /// Processes bits least-significant first with the reflected polynomial 0x8408, a start
        /// value of zero and no final XOR. An empty array returns 0.
        /// </summary>
        public static ushort CRC16(byte[] data)
        {
            uint i;
            byte j, xorSign;
            ushort CRC_POLYNOMIAL = 0x8408;
            ushort CRCResult = 0x0000;

            for (i = 0; i < data.Length; i++)
            {
                CRCResult ^= data[i];
                for (j = 0; j < 8; j++)
                {
                    xorSign = (byte)(CRCResult & 0x0001);
                    CRCResult >>= 1;
                    if (xorSign > 0) CRCResult ^= CRC_POLYNOMIAL;
                }
            }
            return CRCResult;
        }

        public static byte[] AppendDataToByteArray(byte[] target, byte[] data)
        {
            int start = target.Length;
            // Array.Resize creates a new array, so callers must use the returned array; the
            // passed-in array keeps its old length.
            Array.Resize(ref target, start + data.Length);
            Array.Copy(data, 0, target, start, data.Length);

            return target;
        }
    }
}
