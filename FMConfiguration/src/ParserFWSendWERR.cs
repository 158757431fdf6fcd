/*
 * Decodes the whole buffer on every call and waits for a trailing CR LF. Replies starting with
 * "*FU_OK|" and replies starting with "*FU_ERR|" both return Completed, so the result alone does
 * not tell them apart. Any other reply is Error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Communication;

namespace FMConfiguration
{
    public class ParserFWSendWERR : Parser
    {
        protected override ParserResult onInputUpdate(List<byte> input)
        {
            string resp = Encoding.ASCII.GetString(input.ToArray());

            if (!resp.EndsWith("\r\n"))
                return ParserResult.Parsing;

            if (resp.StartsWith("*FU_OK|"))
            {
                return ParserResult.Completed;

            }

            if (resp.StartsWith("*FU_ERR|"))
            {
                return ParserResult.Completed;
            }
            return ParserResult.Error;
        }

        protected override void onReset()
        {

        }
    }
}
