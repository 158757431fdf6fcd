/*
 * Talks to a device over a serial port at 115200 baud. Once open starts it, a background reader
 * thread appends every byte it reads to one shared queue and wakes any waiter. executeCommand
 * holds commandLock so only one command runs at a time, and sets executing so dispatch leaves the
 * queue alone while the command takes bytes for its own parser. Between commands, dispatch hands
 * each queued byte to every registered async handler. The queue also serves as the lock guarding
 * executing and the handler list.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;
using System.Threading;

namespace Communication
{
    /// <summary>
    /// ICommunication over a serial (USB CDC) port. A reader thread queues what arrives; an
    /// executed command takes the queue, and between commands the async receivers do.
    /// </summary>
    public class SerialCommunication : ICommunication
    {
        private readonly SerialPort serialPort;
        private readonly Queue<byte> received = new Queue<byte>();
        private readonly List<AsyncReceiveHandler> handlers = new List<AsyncReceiveHandler>();
        private readonly object commandLock = new object();
        private Thread reader;
        private bool executing;

        public SerialCommunication(string portName)
        {
            // The 50 ms read timeout makes Read return regularly, so readLoop notices a closed
            // port; a write may block up to 5 s.
            serialPort = new SerialPort(portName, 115200) { ReadTimeout = 50, WriteTimeout = 5000 };
        }

        public string portName => serialPort.PortName;

        public bool isOpen => serialPort.IsOpen;

        public void open()
        {
            serialPort.Open();
            serialPort.DtrEnable = true;
            // A background thread does not keep the process alive while it is blocked in Read.
            reader = new Thread(readLoop) { IsBackground = true };
            reader.Start();
        }

        public void close()
        {
            try
            {
                serialPort.Close();
            }
            finally
            {
                // Closing the port ends readLoop through its IsOpen check; the join waits at most
                // one second.
                reader?.Join(1000);
                reader = null;
            }
        }

        public void discardInBuffer()
        {
            lock (received)
            {
                // Both clears happen under the queue lock, so readLoop cannot enqueue bytes
                // between them.
                if (serialPort.IsOpen)
                    serialPort.DiscardInBuffer();
                received.Clear();
            }
        }

        public void sendCommand(byte[] cmd)
        {
            serialPort.Write(cmd, 0, cmd.Length);
        }

        public byte[] executeCommand(string cmd, Parser parser, int timeout)
        {
            return executeCommand(Encoding.ASCII.GetBytes(cmd), parser, timeout);
        }

        public byte[] executeCommand(byte[] cmd, Parser parser, int timeout)
        {
            lock (commandLock)
            {
                // Set before sending, so dispatch cannot hand the first bytes of the answer to
                // async receivers.
                lock (received)
                    executing = true;
                try
                {
                    parser.reset();
                    sendCommand(cmd);
                    // The timeout covers the whole answer, not each byte: with 1000 ms, bytes
                    // arriving at 600 ms and the rest at 1100 ms still time out.
                    var end = DateTime.Now.AddMilliseconds(timeout);
                    lock (received)
                    {
                        while (true)
                        {
                            while (received.Count == 0)
                            {
                                var left = end - DateTime.Now;
                                // Wait releases the queue lock so readLoop can enqueue and pulse.
                                // False means the remaining time ran out; a wakeup with the queue
                                // still empty waits again for what is left.
                                if (left <= TimeSpan.Zero || !Monitor.Wait(received, left))
                                    throw new CommunicationException("Timeout on " + portName);
                            }
                            // Bytes after the completing one stay queued for dispatch.
                            var result = parser.addByte(received.Dequeue());
                            if (result == ParserResult.Completed)
                                return parser.getInput();
                            if (result == ParserResult.Error)
                                throw new CommunicationException("Unexpected answer: " + Encoding.ASCII.GetString(parser.getInput()));
                        }
                    }
                }
                finally
                {
                    // Cleared on success, timeout and parser error alike; dispatch then passes
                    // leftover bytes to the async receivers.
                    lock (received)
                        executing = false;
                    dispatch();
                }
            }
        }

        public AsyncReceiveHandler receiveAsync(Parser parser, Action<byte[]> onReceive)
        {
            var handler = new AsyncReceiveHandler(parser, onReceive);
            parser.reset();
            lock (received)
                handlers.Add(handler);
            // Bytes already queued reach the new handler at once.
            dispatch();
            return handler;
        }

        public void cancelAsyncReceive(AsyncReceiveHandler handler)
        {
            lock (received)
                handlers.Remove(handler);
        }

        private void readLoop()
        {
            var buffer = new byte[4096];
            while (serialPort.IsOpen)
            {
                int n;
                try
                {
                    n = serialPort.Read(buffer, 0, buffer.Length);
                    // Mono reads nothing, at once, from a port whose device is gone.
                    if (n == 0)
                        throw new System.IO.EndOfStreamException();
                }
                catch (TimeoutException)
                {
                    // Nothing arrived within 50 ms; loop to recheck IsOpen.
                    continue;
                }
                catch (Exception)
                {
                    // The device is gone (unplugged or rebooting): the port is no longer open.
                    try { serialPort.Close(); } catch { }
                    // Ends the thread; isOpen reports false from now on.
                    break;
                }
                lock (received)
                {
                    for (int i = 0; i < n; i++)
                        received.Enqueue(buffer[i]);
                    // Wakes executeCommand waiting in Monitor.Wait.
                    Monitor.PulseAll(received);
                }
                dispatch();
            }
        }

        /// <summary>
        /// Feeds what is queued to the async receivers while no command is executed.
        /// </summary>
        private void dispatch()
        {
            lock (received)
            {
                // With no handler, bytes stay queued for the next command or receiver.
                while (!executing && handlers.Count > 0 && received.Count > 0)
                {
                    var b = received.Dequeue();
                    // Every handler's parser gets the same byte.
                    foreach (var handler in handlers.ToArray())
                    {
                        var result = handler.parser.addByte(b);
                        if (result == ParserResult.Completed)
                        {
                            var answer = handler.parser.getInput();
                            // The action runs on a pool thread, so it cannot block the queue lock
                            // or this loop.
                            ThreadPool.QueueUserWorkItem(_ => handler.onReceive(answer));
                        }
                        // Completed and Error both restart the parser, so an error drops that
                        // answer's bytes and parsing resumes with the next byte.
                        if (result != ParserResult.Parsing)
                            handler.parser.reset();
                    }
                }
            }
        }
    }
}
