/*
 * Reads version text from a growing byte buffer, one text line at a time. Each completed line is
 * split on commas and semicolons, and its third field, split on '*', supplies the SD, AP and
 * optional BL versions. Each call feeds only the bytes after the stored offset, so the same
 * growing list can be passed repeatedly. Any exception while handling a line returns Error.
 */
using Communication;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace FMConfiguration
{
    class ParserBTVersions : Parser
    {
        ParserTextLine lineParser = new ParserTextLine();
        int parsed = 0;
        public BTVersion Result { get; private set; } = new BTVersion();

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
                        string[] splt = resp.Split(',', ';');
                        // Example: a third field "1.2*3.4*5" sets SD "1.2", AP "3.4" and BL "5". A
                        // field "1.2*3.4" sets BL to "X". A field with no '*' clears all three.
                        string[] record = splt[2].Split('*');
                        if(record.Length > 1)
                        {
                            Result.SDVersion = record[0].Trim();
                            Result.APVersion = record[1].Trim();
                            if (record.Length > 2)
                            {
                                Result.BLVersion = record[2].Trim();
                            }
                            else
                            {
                                Result.BLVersion = "X"; // just flag that no BL info
                            }
                        }
                        else
                        {
                            Result.SDVersion = null;
                            Result.APVersion = null;
                            Result.BLVersion = null;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                return ParserResult.Error;
            }

            // The offset advances only after a run that throws nothing; an Error return leaves it
            // unchanged.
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

        /// <summary>
        /// Clears the line buffer, the byte offset and the result so that a new reply starts from
        /// scratch.
        /// </summary>
        protected override void onReset()
        {
            lineParser = new ParserTextLine();
            this.parsed = 0;
            Result = new BTVersion();
        }
    }
}
