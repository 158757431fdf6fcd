/*
 * Waits for a CR LF-terminated OTAINFO reply and reads which slot it names. It then records the
 * other slot in nextOTA. Any other reply, or a slot name other than ota_0 or ota_1, is Error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Communication;

namespace FMConfiguration
{
    public class ParserOTAInfo : Parser
    {
        /// <summary>
        /// Starts at -1 and is not cleared by onReset, so it keeps the last value read when the
        /// parser is reused.
        /// </summary>
        public int nextOTA { get; set; }

        public ParserOTAInfo()
        {
            nextOTA = -1;
        }
        protected override ParserResult onInputUpdate(List<byte> input)
        {
            string resp = Encoding.ASCII.GetString(input.ToArray());

            if (!resp.EndsWith("\r\n"))
                return ParserResult.Parsing;

            if (resp.StartsWith("ID,OTAINFO,"))
            {
                string[] splt = resp.Split(',', ';');      // ID,OTAINFO,ota_1,v.0.23(08);\r\n
                // The named slot is the opposite of the one stored: ota_0 gives 1 and ota_1 gives
                // 0.
                if (string.Equals("ota_0", splt[2]))
                {
                    nextOTA = 1;        // <- it's correct
                    return ParserResult.Completed;
                }
                else if (string.Equals("ota_1", splt[2]))
                {
                    nextOTA = 0;        // <- it's correct
                    return ParserResult.Completed;
                }

            }
            return ParserResult.Error;
        }

        protected override void onReset()
        {

        }
    }
}
