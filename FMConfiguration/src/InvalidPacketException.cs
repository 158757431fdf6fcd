/*
 * Thrown when a configuration reply is too short or out of sequence.
 */
using System;

namespace FMConfiguration
{
    class InvalidPacketException:Exception
    {
        public InvalidPacketException() : base("InvalidPacket")
        {
        }
        public InvalidPacketException(string msg) : base(msg)
        {
        }
    }
}
