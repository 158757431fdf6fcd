/*
 * Reads a whole stream into a byte array, as FindBinData does for zip entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace FWPProcessor
{
    public static class StreamExtensions
    {
        public static byte[] ReadAllBytes(this Stream instream)
        {
            // A MemoryStream returns its whole contents regardless of position; other streams are
            // copied from their current position to the end.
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
