using System;
using System.Collections.Generic;

namespace Communication
{
    public interface ICommunication
    {
        string portName { get; }
        bool isOpen { get; }
        void open();
        void close();
        void discardInBuffer();
        void sendCommand(byte[] cmd);

        /// <summary>
        /// Sends the command and feeds every received byte to the parser until it completes; throws
        /// CommunicationException on a parser error and on a timeout.
        /// </summary>
        byte[] executeCommand(byte[] cmd, Parser parser, int timeout);
        byte[] executeCommand(string cmd, Parser parser, int timeout);

        /// <summary>
        /// Hands each answer the parser completes to the action, on a worker thread, until
        /// cancelled; bytes go there only while no command is executed.
        /// </summary>
        AsyncReceiveHandler receiveAsync(Parser parser, Action<byte[]> onReceive);
        void cancelAsyncReceive(AsyncReceiveHandler handler);
    }

    public class AsyncReceiveHandler
    {
        internal readonly Parser parser;
        internal readonly Action<byte[]> onReceive;

        internal AsyncReceiveHandler(Parser parser, Action<byte[]> onReceive)
        {
            this.parser = parser;
            this.onReceive = onReceive;
        }
    }

    public class CommunicationException : ApplicationException
    {
        public CommunicationException(string message) : base(message)
        {
        }
    }

    public class EventArgText : EventArgs
    {
        public string Message { get; private set; }

        public EventArgText(string message)
        {
            Message = message;
        }
    }

    public static class PortFactory
    {
        public static IEnumerable<string> GetPortList()
        {
            return System.IO.Ports.SerialPort.GetPortNames();
        }
    }
}
