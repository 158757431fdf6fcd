/*
 * Exception for write failures. The parameterless form uses the message "WriteError"; the other
 * form takes a caller-supplied message.
 */
using Communication;
using System;

namespace FMConfiguration
{
    public class WriteErrorException : Exception
    {
        public WriteErrorException() : base("WriteError")
        {

        }
        public WriteErrorException(string msg) : base(msg)
        {

        }
    }
}
