using System;
using System.IO;

namespace PelmeRa
{
    /// <summary>
    /// Settings read from a text file: line one is the current PIN, line two the new PIN or
    /// "random", an optional line three "lock".
    /// </summary>
    class PINConfigFile
    {
        public readonly string OldPIN;
        readonly string newPIN;
        public readonly bool Lock;


        private PINConfigFile(string oldPIN, string newPIN, bool toLock)
        {
            OldPIN = oldPIN;
            this.newPIN = newPIN;
            Lock = toLock;
            // The blacklist field is static but is only filled here, so NewPIN must not run before
            // a PINConfigFile has been created.
            randomBlacklist = new System.Collections.Generic.List<int> { 0, 1111, 1234 };
        }

        public static PINConfigFile Load(string name)
        {
            try
            {
                string[] lines = File.ReadAllLines(name);
                // Fewer than two lines, a PIN that is not all digits, or a missing file all give
                // null.
                if (lines.Length < 2)
                    return null;

                string oldPIN = lines[0].Trim().ToLower();
                if (!numeric.Match(oldPIN).Success)
                    return null;

                string newPIN = lines[1].Trim().ToLower();
                if (newPIN == "random")
                    newPIN = null;
                else if (!numeric.Match(newPIN).Success)
                    return null;

                // Lock is set only when a third line exists and equals "lock", ignoring case and
                // surrounding spaces.
                return new PINConfigFile(oldPIN, newPIN, lines.Length >= 3 && lines[2].Trim().ToLower() == "lock");
            }
            catch (FileNotFoundException) { }

            return null;
        }

        // Some random numbers do not work as a PIN on some SIMs. They are blacklisted in this list.
        // The full blacklist is 0,1111,1234,2222,3333,4444,3690,5555,6666,7777,8888,9999,2222,5050,6060,8181,2020,8500,7081,1010,7878,7979,5151,4949,2244,6646,1122,4321-8765,8765-4321,6666-8888,8888-6666
        // We however don't need them all, since some of them are not numeric.
        // We also don't need all the 4 digit sequences, since we will never use the allotted 10 PIN tries per 24 hours.
        // We however need something because the management server checks that the PIN is unique in its SIM rental history, but we don't.
        static System.Collections.Generic.List<int> randomBlacklist;

        public string NewPIN
        {
            get
            {
                if (newPIN != null)
                    return newPIN;

                // Starting at 0, which is blacklisted, forces at least one draw. Each read of
                // NewPIN in random mode can give a different PIN, so read it once and keep it.
                int pin = 0;
                while (randomBlacklist.Contains(pin))
                    pin = NextRandom(9999);
                // Values below 1000 keep four digits, e.g. 42 becomes "0042".
                return pin.ToString().PadLeft(4, '0');
            }
        }

        static int NextRandom(int maxValue)
        {
            byte[] bytes = new byte[4];
            random.GetBytes(bytes);
            // The result is 0 to maxValue - 1, so 9999 itself is never chosen; maxValue must be
            // positive.
            return (int)(BitConverter.ToUInt32(bytes, 0) % (uint)maxValue);
        }

        /// <summary>
        /// Four or more digits and nothing else, e.g. "0042" or "123456"; the match is
        /// case-sensitive but the input is already lower-cased.
        /// </summary>
        static System.Text.RegularExpressions.Regex numeric = new System.Text.RegularExpressions.Regex(@"^\d{4,}$");
        static System.Security.Cryptography.RandomNumberGenerator random = System.Security.Cryptography.RandomNumberGenerator.Create();
    }
}
