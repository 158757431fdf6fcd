/*
 * Converts custom sensor rules to and from fixed 26-byte records. CustomRule.ToBytes builds one
 * record from its properties, and CustomRule.FromBytes reads one back from a given offset.
 * CustomSensorConfig joins the records of its Rules list in order, and it rebuilds a list from
 * received chunks by reading them in 26-byte steps. All-zero header bytes mark an unused record.
 * Multi-byte fields use BitConverter, so their byte order is the machine's own.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PelmeRa
{
    public class CustomRule
    {
        public string AdType { get; set; }
        public byte Offset { get; set; }
        public byte Length { get; set; }
        public byte? Action { get; set; }
        public string MatchValue { get; set; }
        public ushort? IoNumber { get; set; }
        public byte? IoLength { get; set; }
        public byte? Endianness { get; set; }
        public double? Multiplier { get; set; }
        public long? Constant { get; set; }
        public byte? Sign { get; set; }
        /// <summary>
        /// Record layout: byte 0 is the ad type, 1 the offset, 2 the length and 3 the action. Byte
        /// 4 is the match count and 5-8 the match bytes. Then come the I/O number at 9-10, the I/O
        /// length at 11, endianness at 12, multiplier at 13-20, constant at 21-24 and sign at 25.
        /// </summary>
        public byte[] ToBytes()
        {
            System.Collections.Generic.List<byte> list = new System.Collections.Generic.List<byte>();

            // AD Type
            list.Add(string.IsNullOrEmpty(AdType) ? (byte)0 : Convert.ToByte(AdType, 16));
            list.Add(Offset);
            list.Add(Length);
            list.Add(Action ?? 0);

            // Match Value
            if (Action == 1)
            {
                // Match bytes are zero-padded to 4. For example, "0A1B" gives count 2 and bytes 0A
                // 1B 00 00.
                byte[] array = new byte[4];
                if (!string.IsNullOrEmpty(MatchValue))
                {
                    // Each pair of hex characters becomes one byte, and only the first 4 pairs are
                    // kept.
                    byte[] value = (from i in Enumerable.Range(0, MatchValue.Length / 2)
                                    select Convert.ToByte(MatchValue.Substring(i * 2, 2), 16)).Take(4).ToArray();
                    Array.Copy(value, 0, array, 0, value.Length);
                }

                list.Add((byte)(MatchValue?.Length / 2 ?? 0)); // Number of byte pairs in MatchValue
                list.AddRange(array); // Always 4 Bytes
            }
            else
            {
                list.AddRange(new byte[5]); // Fill with empty bytes to keep 26 bytes overall length
            }

            // I/O Details
            list.AddRange(BitConverter.GetBytes(IoNumber ?? 0)); // 2 Bytes
            list.Add(IoLength ?? 0);
            list.Add(Endianness ?? 0);
            list.AddRange(BitConverter.GetBytes(Multiplier ?? 0)); // 8 Bytes
            // Constant is a long but is narrowed to int so that it fits the 4-byte slot.
            list.AddRange(BitConverter.GetBytes((int)(Constant ?? 0))); // 4 Bytes
            list.Add(Sign ?? 0);

            return list.ToArray();
        }

        public static CustomRule FromBytes(byte[] data, int offset = 0)
        {
            // Returns null when fewer than 26 bytes remain after offset, so callers can stop at a
            // partial trailing record.
            if (data.Length < offset + 26) return null; // one full entry is 26 bytes

            var adType = data[offset];
            var ruleOffset = data[offset+1];
            var length = data[offset+2];
            var action = data[offset + 3];

            // A record whose first four bytes are all zero counts as empty, and the caller skips
            // it.
            if(adType == 0 && ruleOffset == 0 && length == 0 && action == 0)
            {
                return null; // nothing set
            }

            var rule = new CustomRule
            {
                AdType = adType == 0 ? "" : adType.ToString("X2"), // This is to keep consitency with Custom Rule GUI formats
                Offset = ruleOffset,
                Length = length,
                Action = action
            };

            // Match Value
            if (action == 1) // match
            {
                // Only the first matchLen of the 4 stored bytes are used. For example, count 2
                // with 0A 1B 00 00 gives "0A1B" in uppercase hex with no dashes.
                byte matchLen = data[offset + 4];
                byte[] value = new byte[4];
                Array.Copy(data, offset + 5, value, 0, 4);
                rule.MatchValue = value.Take(matchLen).Any() ? BitConverter.ToString(value.Take(matchLen).ToArray()).Replace("-", "") : "";

                // In a match record the I/O fields are set to zero rather than read, except
                // Endianness, which is still taken from byte 12.
                rule.IoNumber = 0;
                rule.IoLength = 0;
                rule.Endianness = data[offset + 12];
                rule.Multiplier = 0;
                rule.Constant = 0;
                rule.Sign = 0;
            }
            else
            {
                rule.IoNumber = BitConverter.ToUInt16(data, offset + 9); // Input Number starting at 9
                rule.IoLength = data[offset + 11];
                rule.Endianness = data[offset + 12];
                rule.Multiplier = BitConverter.ToDouble(data, offset + 13); // 13-20 for Double
                rule.Constant = BitConverter.ToInt32(data, offset + 21); // 21-24 for Int32
                rule.Sign = data[offset + 25];
            }

            return rule;
        }
    }

    public class CustomSensorConfig
    {
        public int SensorSlot { get; set; }
        public List<CustomRule> Rules { get; set; } = new List<CustomRule>();

        public CustomSensorConfig(int Slot)
        {
            this.SensorSlot = Slot;
        }

        /// <summary>
        /// Records are joined in list order with no count or header, so the result's length is 26
        /// times Rules.Count.
        /// </summary>
        public byte[] ToBytes()
        {
            var list = new System.Collections.Generic.List<byte>();
            foreach (var rule in Rules)
                list.AddRange(rule.ToBytes());
            return list.ToArray(); // 26 bytes per entry
        }

        public static CustomSensorConfig FromChunks(int slot, List<byte[]> chunks)
        {
            var cfg = new CustomSensorConfig(slot);
            foreach (var chunk in chunks)
            {
                // Steps through each chunk in 26-byte records. Any leftover bytes shorter than a
                // full record are ignored, and empty records are dropped.
                for (int i = 0; i + 26 <= chunk.Length; i += 26)
                {
                    var r = CustomRule.FromBytes(chunk, i);
                    if (r != null) cfg.Rules.Add(r);
                }
            }
            return cfg;
        }
    }
}
