/*
 * Returns a stream's contents as a byte array. A MemoryStream returns its whole buffer through
 * ToArray regardless of its position. Any other stream is copied from its current position to the
 * end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace FMConfiguration
{
    public static class StreamExtensions
    {
        public static byte[] ReadAllBytes(this Stream instream)
        {
            if (instream is MemoryStream)
                return ((MemoryStream)instream).ToArray();

            using (var memoryStream = new MemoryStream())
            {
                instream.CopyTo(memoryStream);
                return memoryStream.ToArray();
            }
        }
    }
}
