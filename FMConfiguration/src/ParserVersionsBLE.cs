/*
 * Reads a version reply line by line into an FMVersion, also taking the BLE version lines and the
 * BLE state. Each call feeds the bytes past the stored count into a ParserTextLine. Each completed
 * line is split at ':', the key is upper-cased and matched by prefix, and the trimmed value goes
 * to the matching field of Result. A BLE STATE value is turned into an entry of bleStateList.
 * After all new lines are applied, IsValidWithBLE decides between Parsing and Completed. A SOLDER
 * line matches no branch here and is ignored.
 */
using Communication;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace FMConfiguration
{
    /// <summary>
    /// Version parser that also reads the BLE app, SD and bootloader versions and the BLE state. It
    /// completes when IsValidWithBLE succeeds.
    /// </summary>
    class ParserVersionsBLE : Parser
    {
        /// <summary>
        /// Looks up a state number by comparing it with the integer value of each entry's
        /// BleStatesVal. Result.BLEState then refers to the entry object in this list itself.
        /// </summary>
        List<BLEStates> bleStateList = new List<BLEStates>()
        {
            new BLEStates(BleStatesVal.Enabled,  "(0) Enabled"),
            new BLEStates(BleStatesVal.Disabled,  "(1) Disabled"),
            new BLEStates(BleStatesVal.NotConnected,  "(2) Not connected"),
            new BLEStates(BleStatesVal.NotSupported,  "(3) Not supported"),
            new BLEStates(BleStatesVal.BadVersion,  "(4) Bad version"),
            new BLEStates(BleStatesVal.NoPower,  "(5) No power"),
            new BLEStates(BleStatesVal.NoResponse,  "(6) No response")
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
                        // Only the key is upper-cased, so "ble app: 1.2" matches the BLE APP
                        // branch and stores "1.2" with its case kept.
                        string[] splt = resp.Split(':');
                        string cmd = splt[0].ToUpper();
                        // Prefix tests run in order, so a key that starts like an earlier one is
                        // caught by the earlier branch.
                        if (cmd.StartsWith("BOOTLOADER"))
                        {
                            string[] blInfo = splt[1].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                            // For example "BOOTLOADER: 0C 03" gives DeviceType 12 and
                            // BootloaderVersion 3. A third token is ignored.
                            Result.DeviceType = Convert.ToByte(blInfo[0].Trim(), 16);
                            Result.BootloaderVersion = Convert.ToByte(blInfo[1].Trim(), 16);
                        }
                        else if (cmd.StartsWith("FIRMWARE"))
                            Result.FWVersion = splt[1].Trim();
                        else if (cmd.StartsWith("HARDWARE"))
                            Result.HWVersion = splt[1].Trim();

                        else if (cmd.StartsWith("BLE APP"))
                        {
                            // An empty value after the ':' stores an empty string rather than
                            // leaving the field unset.
                            Result.BLEAPPVersion = splt[1].Trim();
                        }
                        else if (cmd.StartsWith("BLE SD"))
                        {
                            Result.BLESDVersion = splt[1].Trim();
                        }
                        else if (cmd.StartsWith("BLE BL"))
                        {
                            Result.BLEBLVersion = splt[1].Trim();
                        }
                        else if (cmd.StartsWith("BLE STATE"))
                        {
                            int state;
                            // A state number that is not in the list makes FirstOrDefault return
                            // null. Text that does not parse gives Unknown instead.
                            if(int.TryParse(splt[1].Trim(), out state))
                            {
                                Result.BLEState = bleStateList.FirstOrDefault(v => (int)v.state == state);
                            }
                            else
                            {
                                Result.BLEState = new BLEStates(BleStatesVal.Unknown, "Unknown");
                            }
                            
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // An exception from any line discards the parse. The position is not advanced, so
                // the same bytes would be read again.
                return ParserResult.Error;
            }

            // After a successful pass all current bytes count as consumed, so the next call sees
            // only bytes appended later.
            parsed = input.Count;
            // Validity is checked once per call, after every line in the batch. A later line in
            // the same batch can still overwrite a field before this check.
            if (!Result.IsValidWithBLE())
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
            // Result is replaced by a new object, so a caller holding the old Result keeps the
            // values from the previous reply.
            lineParser = new ParserTextLine();
            this.parsed = 0;
            Result = new FMVersion();
        }
    }
    /// <summary>
    /// Pairs a state value with its display text. Both properties have public setters.
    /// </summary>
    public class BLEStates
    {
        public BleStatesVal state { get; set; }
        public string stateExp { get; set; }

        public BLEStates(BleStatesVal stateDigit, String stateString)
        {
            state = stateDigit;
            stateExp = stateString;
        }
    }
}
