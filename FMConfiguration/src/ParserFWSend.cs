/*
 * Decodes the whole buffer on every call and waits for a trailing CR LF. A finished reply is
 * Completed only if it begins with "*FU_OK|"; any other reply is Error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Communication;

namespace FMConfiguration
{
    public class ParserFWSend : Parser
    {
        protected override ParserResult onInputUpdate(List<byte> input)
        {
            string resp = Encoding.ASCII.GetString(input.ToArray());

            if (!resp.EndsWith("\r\n"))
                return ParserResult.Parsing;

            if(resp.StartsWith("*FU_OK|"))
            {
                return ParserResult.Completed;

            }
            return ParserResult.Error;
        }

        /// <summary>
        /// Holds no state, so there is nothing to clear.
        /// </summary>
        protected override void onReset()
        {
            
        }
    }
}
