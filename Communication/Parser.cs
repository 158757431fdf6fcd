using System.Collections.Generic;

namespace Communication
{
    public enum ParserResult
    {
        Parsing,
        Completed,
        Error
    }

    /// <summary>
    /// Collects the received bytes of one answer; the subclass decides, byte by byte, when the
    /// answer is complete or wrong.
    /// </summary>
    public abstract class Parser
    {
        private readonly List<byte> input = new List<byte>();

        /// <summary>
        /// Appends one byte and asks the subclass once, with all bytes so far.
        /// </summary>
        public ParserResult addByte(byte b)
        {
            input.Add(b);
            return onInputUpdate(input);
        }

        public byte[] getInput()
        {
            return input.ToArray();
        }

        public void reset()
        {
            input.Clear();
            onReset();
        }

        protected abstract ParserResult onInputUpdate(List<byte> input);

        protected abstract void onReset();
    }

    /// <summary>
    /// One line of text; the answer keeps its line end (CR LF).
    /// </summary>
    public class ParserTextLine : Parser
    {
        protected override ParserResult onInputUpdate(List<byte> input)
        {
            return input[input.Count - 1] == '\n' ? ParserResult.Completed : ParserResult.Parsing;
        }

        protected override void onReset()
        {
        }
    }
}
