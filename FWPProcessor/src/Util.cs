/*
 * Appends one byte array to another by resizing.
 */
using System;

namespace FWPProcessor
{
    static class Util
    {
        /// <summary>
        /// Array.Resize creates a new array, so callers must keep the returned reference.
        /// </summary>
        public static byte[] AppendDataToByteArray(byte[] target, byte[] data)
        {
            int offset = target.Length;
            Array.Resize<byte>(ref target, offset + data.Length);
            System.Array.Copy(data, 0, target, offset, data.Length);
            return target;
        }
    }
}
