/*
 * Turns a device's text reply into an FMVersion. Each call feeds only the bytes past the stored
 * count into a ParserTextLine. Each completed line is split at ':' into an upper-cased key and a
 * trimmed value, which is stored on Result. onReset restores the line parser, the count and an
 * empty Result, so a new reply starts clean.
 */
using Communication;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace FMConfiguration
{
    /// <summary>
    /// The same line protocol as ParserExtVersion, without the EXT keys. Completion follows
    /// Result.IsValid.
    /// </summary>
    class ParserVersions : Parser
    {
        /// <summary>
        /// Holds the partial line between calls. It is replaced after each completed line so that
        /// the next line starts with no leftover bytes.
        /// </summary>
        ParserTextLine lineParser = new ParserTextLine();
        /// <summary>
        /// Counts the input bytes already fed. input.Skip uses it, so bytes from an earlier call
        /// are not read twice.
        /// </summary>
        int parsed = 0;
        public FMVersion Result { get; private set; } = new FMVersion();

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
                        // Only splt[1] is read as the value, so text after a second ':' is
                        // dropped; for example "FIRMWARE: 1:2" stores "1".
                        string[] splt = resp.Split(':');
                        string cmd = splt[0].ToUpper();
                        if (cmd.StartsWith("BOOTLOADER"))
                        {
                            // Splitting on spaces with empty entries removed allows runs of
                            // several spaces between the two hex tokens.
                            string[] blInfo = splt[1].Split(new char[]{' '}, StringSplitOptions.RemoveEmptyEntries);
                            // Each token is read as hex, so "1A" becomes 26. A token such as "1FF"
                            // overflows a byte and throws.
                            Result.DeviceType = Convert.ToByte(blInfo[0].Trim(), 16);
                            Result.BootloaderVersion = Convert.ToByte(blInfo[1].Trim(), 16);
                        }
                        else if (cmd.StartsWith("FIRMWARE"))
                            Result.FWVersion = splt[1].Trim();
                        else if (cmd.StartsWith("HARDWARE"))
                            Result.HWVersion = splt[1].Trim();
                        else if (cmd.StartsWith("SOLDER"))
                            Result.SolderVersion = splt[1].Trim();
                    }
                }
            }
            catch (Exception e)
            {
                // Any malformed line, such as a missing ':' or a bad hex value, fails the whole
                // reply.
                return ParserResult.Error;
            }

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
            Result = new FMVersion();
        }
    }


}
