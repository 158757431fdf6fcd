/*
 * Reads device version information from a growing byte buffer, one text line at a time. Each line
 * is split on ':', and its upper-cased key decides which field of Result the text after the first
 * colon fills. The keys cover bootloader, firmware, hardware, solder, extension version and
 * extension state. Only bytes after the stored offset are fed in each call. Parsing reports
 * Completed once Result, including the extension fields, is valid, and any exception reports
 * Error.
 */
using Communication;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace FMConfiguration
{
    class ParserExtVersion : Parser
    {

        /// <summary>
        /// Maps numeric EXT STAT codes 0 to 3 to display text. A number outside this list leaves
        /// ExtState null, while text that is not a number gives Unknown.
        /// </summary>
        List<ExtStates> extStateList = new List<ExtStates>()
        {
            new ExtStates(ExtStatesVal.Compatible,  "(0) Compatible"),
            new ExtStates(ExtStatesVal.NotCompatible,  "(1) Not compatible"),
            new ExtStates(ExtStatesVal.NotResponsive,  "(2) Not responsive"),
            new ExtStates(ExtStatesVal.NotPowered,  "(3) Not powered")
        };

        ParserTextLine lineParser = new ParserTextLine();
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
                        string[] splt = resp.Split(':');
                        string cmd = splt[0].ToUpper();
                        // Keys are matched by prefix after upper-casing, so "Firmware version"
                        // also selects the firmware branch.
                        if (cmd.StartsWith("BOOTLOADER"))
                        {
                            // Example: "Bootloader: 1A 05" sets DeviceType to 0x1A and
                            // BootloaderVersion to 5. A token that is not hex, or a missing second
                            // token, throws and makes the call return Error.
                            string[] blInfo = splt[1].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                            Result.DeviceType = Convert.ToByte(blInfo[0].Trim(), 16);
                            Result.BootloaderVersion = Convert.ToByte(blInfo[1].Trim(), 16);
                        }
                        else if (cmd.StartsWith("FIRMWARE"))
                            Result.FWVersion = splt[1].Trim();
                        else if (cmd.StartsWith("HARDWARE"))
                            Result.HWVersion = splt[1].Trim();
                        else if (cmd.StartsWith("SOLDER"))
                            Result.SolderVersion = splt[1].Trim();

                        else if (cmd.StartsWith("EXT VER"))
                        {
                            Result.ExtVer = splt[1].Trim();
                        }
                        else if (cmd.StartsWith("EXT STAT"))
                        {
                            int state;
                            if (int.TryParse(splt[1].Trim(), out state))
                            {
                                Result.ExtState = extStateList.FirstOrDefault(v => (int)v.state == state);
                            }
                            else
                            {
                                Result.ExtState = new ExtStates(ExtStatesVal.Unknown, "Unknown");
                            }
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
            if (!Result.IsValidWithExt())
            {
                return ParserResult.Parsing;
            }
            else
            {
                return ParserResult.Completed;
            }
        }

        /// <summary>
        /// Clears the line buffer, the offset and the result, so values from an earlier reply do
        /// not carry over.
        /// </summary>
        protected override void onReset()
        {
            lineParser = new ParserTextLine();
            this.parsed = 0;
            Result = new FMVersion();
        }
    }
    /// <summary>
    /// Pairs an extension state value with the text shown for it.
    /// </summary>
    public class ExtStates
    {
        public ExtStatesVal state { get; set; }
        public string stateExp { get; set; }

        public ExtStates(ExtStatesVal stateDigit, String stateString)
        {
            state = stateDigit;
            stateExp = stateString;
        }
    }
}
