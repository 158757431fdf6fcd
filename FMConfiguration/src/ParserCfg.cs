/*
 * Frames a packet that starts with "@cfg#". Once eight calls have been seen, it checks the prefix
 * and reads a two-byte little-endian length at offset 5. It then keeps reporting Parsing until the
 * count reaches that length, less three, plus eight.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Common;
using Communication;
namespace FMConfiguration
{
    public class ParserCfg : Parser
    {
        private int byteCnt;
        private bool prefixChecked;
        private int packetLength;

        protected override ParserResult onInputUpdate(List<byte> input)
        {
            // byteCnt goes up by one per call whatever the input length, so it equals the buffer
            // length only when each call adds exactly one byte.
            byteCnt += 1;
            if (prefixChecked == false && byteCnt >= 8)
            {
                if (Encoding.ASCII.GetString(input.Take(5).ToArray()) != "@cfg#") return ParserResult.Error;

                packetLength = LittleEndian.toInt(input.Skip(5).Take(2));
                // Lengths 1 to 3 cannot cover the three bytes subtracted below, so they are
                // rejected.
                if (packetLength > 0 && packetLength < 4) return ParserResult.Error; //should never be but just in case error
                if (packetLength > 0) packetLength -= 3; // minus length of CRC+lf+cr
                
                prefixChecked = true;
            }

            if (!prefixChecked) return ParserResult.Parsing;
            // Example: a stored length of 10 becomes 7, so the packet completes once the count
            // reaches 15. A length of 0 completes at 8.
            if (byteCnt < (packetLength + 8)) return ParserResult.Parsing;

            return ParserResult.Completed;
        }

        protected override void onReset()
        {
            byteCnt = 0;
            prefixChecked = false;
            packetLength = 0;
        }
    }
}
