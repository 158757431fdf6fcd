/*
 * Thrown when the device refuses a configuration session; by default its message is
 * "ConnectionRejected".
 */
using System;

namespace FMConfiguration
{
    public class ConnectionRejectedException : Exception
    {
        public ConnectionRejectedException() : base("ConnectionRejected")
        {
        }
        public ConnectionRejectedException(string msg):base(msg)
        {
        }
    }
}
