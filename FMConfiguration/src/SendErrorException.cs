/*
 * Exception for send failures. The parameterless form uses the message "SendError"; the other form
 * takes a caller-supplied message.
 */
using Communication;
using System;

namespace FMConfiguration
{
    public class SendErrorException : Exception
    {
        public SendErrorException() : base("SendError")
        {

        }
        public SendErrorException(string msg) : base(msg)
        {

        }
    }
}
