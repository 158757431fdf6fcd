/*
 * Reads configuration info from a growing byte buffer, one text line at a time. Each line is split
 * on ':', and a key starting with HWREV, in any letter case, sets the hardware version from the
 * text after the first colon. Other lines are ignored. Parsing stays in progress until the result
 * is valid.
 */
using Communication;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace FMConfiguration
{
    class ParserCFGInfo : Parser
    {
        ParserTextLine lineParser = new ParserTextLine();
        int parsed = 0;
        public CFGInfo Result { get; private set; } = new CFGInfo();

        protected override ParserResult onInputUpdate(List<byte> input)
        {
            
            try
            {
                foreach (byte b in input.Skip(parsed))
                {
                    if (lineParser.addByte(b) == ParserResult.Completed)
                    {
                        string resp = Encoding.ASCII.GetString(lineParser.getInput());
                        lineParser = new ParserTextLine();
                        string[] splt = resp.Split(':');
                        string cmd = splt[0].ToUpper();

                        // Example: "hwrev: 3" sets HWVersion to "3". Text after a second colon is
                        // dropped, and a line with no colon throws, which returns Error.
                        if (cmd.StartsWith("HWREV"))
                        {
                            Result.HWVersion = splt[1].Trim();
                        }
                            
                    }
                }
            }
            catch (Exception e)
            {
                return ParserResult.Error;
            }

            // Only bytes beyond this count are processed on the next call.
            parsed = input.Count;
            if (!Result.IsValid())
            {
                return ParserResult.Parsing;
            }
            else
            {
                return ParserResult.Completed;
            }
        }

        protected override void onReset()
        {
            lineParser = new ParserTextLine();
            this.parsed = 0;
            Result = new CFGInfo();
        }
    }
}
