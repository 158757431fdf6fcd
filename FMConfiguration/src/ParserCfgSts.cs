/*
 * Waits for a fixed 13-byte reply. It then checks that the first 13 bytes start with "@cfg_sts#"
 * and end with CR LF, and returns Error if either check fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Communication;

namespace FMConfiguration
{
    public class ParserCfgSts : Parser
    {
        private int byteCnt;

        protected override ParserResult onInputUpdate(List<byte> input)
        {
            byteCnt += 1;
            // As in the other counters here, byteCnt counts calls, not the bytes added by each
            // call.
            if (byteCnt < 13) return ParserResult.Parsing;  //@cfg_sts# + 2 bytes + '\r' + '\n'

            string resp = Encoding.ASCII.GetString(input.Take(13).ToArray());

            if (!resp.StartsWith("@cfg_sts#"))
                return ParserResult.Error;

            if (!resp.EndsWith("\r\n"))
                return ParserResult.Error;

            return ParserResult.Completed;
        }

        protected override void onReset()
        {
            byteCnt = 0;
        }
    }
}
