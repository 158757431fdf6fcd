/*
 * Builds, for one hardware generation, a lookup from a make-plus-group key to channel numbers to
 * the set of supported I/O IDs, read from a CSV embedded in the assembly. Load parses the
 * resource, skips records that fail to parse, groups the rest and wraps the dictionary in an
 * instance. The instance methods only read that map: they return one channel's set, a union over
 * several channels, or the channel list for a key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace PelmeRa
{
    public class LCVIOMap
    {
        #region --- static ---

        /// <summary>
        /// Each Generation must have an entry here, or the indexer in Load throws
        /// KeyNotFoundException.
        /// </summary>
        static Dictionary<Generation, string> resourceNames = new Dictionary<Generation, string>()
        {
            { Generation.Gen4, "PelmeRa.supportedparamLCV.csv" },
            { Generation.Gen5, "PelmeRa.supportedparamLCV5.csv" },
            { Generation.Plug5, "PelmeRa.supportedparamPlug5.csv" }
        };

        public static LCVIOMap Load(Generation gen)
        {
            var asm = Assembly.GetExecutingAssembly();
            var resourceName = resourceNames[gen];
            string[] records;
            using (var stm = asm.GetManifestResourceStream(resourceName))
            using (var rdr = new StreamReader(stm))
            {
                // Splits on each character of Environment.NewLine and drops empty entries, so
                // blank lines vanish; fields are trimmed later, so a leftover carriage return
                // cannot spoil parsing.
                records =
                    rdr.ReadToEnd()
                       .Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            }
            var dict = new Dictionary<string, Dictionary<int, ISet<int>>>();

            foreach (var record in records)
            {
                // Columns are read as manufacturer ID, group ID, channel, then I/O ID; note the
                // channel comes before the I/O.
                var r = record.Split(',').Select((s) => s.Trim()).ToArray();
                int mid = 0, gid = 0, io = 0, chnlId = 0;
                try
                {
                    mid = int.Parse(r[0]);
                    gid = int.Parse(r[1]);
                    chnlId = int.Parse(r[2]);
                    io = int.Parse(r[3]);
                }
                catch
                {
                    // A record with a non-numeric field or fewer than four fields is skipped
                    // without error.
                    continue;
                }

                // For example, if the manufacturer name were "Tractor" and the group ID 2, the key
                // becomes "TRACTOR2".
                var key = (LCV.GetManufName(mid).ToUpper()) + gid.ToString();
                Dictionary<int, ISet<int>> ios;
                if (!dict.TryGetValue(key, out ios))
                {
                    ios = new Dictionary<int, ISet<int>>();
                    dict[key] = ios;
                }
                ISet<int> io_set;
                if (!ios.TryGetValue(chnlId, out io_set))
                {
                    io_set = new HashSet<int>();
                    ios[chnlId] = io_set;
                }
                // Duplicate rows collapse because the target is a set.
                io_set.Add(io);
            }

            // "FMS" shares the same inner dictionary object as "TRACTOR2"; if no record produced
            // "TRACTOR2", this throws KeyNotFoundException.
            dict["FMS"] = dict["TRACTOR2"];

            return new LCVIOMap(dict);
        }

        #endregion

        #region --- inst ---

        private Dictionary<string, Dictionary<int, ISet<int>>> map;

        private LCVIOMap(Dictionary<string, Dictionary<int, ISet<int>>> map)
        {
            this.map = map;
        }

        /// <summary>
        /// Returns all the I/Os available in the channel
        /// </summary>
        /// <returns>I/O IDs</returns>
        public ISet<int> GetSupportedIOs(string makeWithGroup, int channel)
        {
            ISet<int> buff;
            var ret = new HashSet<int>();
            Dictionary<int, ISet<int>> ios;

            if (!map.TryGetValue(makeWithGroup, out ios)) return ret;
            if (!ios.TryGetValue(channel, out buff)) return ret;

            // Returns the stored set itself, so a caller that changes it changes the map; misses
            // return a fresh empty set.
            return buff;
        }

        /// <summary>
        /// Returns all the I/Os available in the specified channels.
        /// </summary>
        /// <returns>I/O IDs</returns>
        public ISet<int> GetSupportedIOs(string makeWithGroup, params int[] channels)
        {
            // With no channels this returns an empty set.
            var ret = new HashSet<int>();
            foreach (var channel in channels)
            {
                ret.UnionWith(GetSupportedIOs(makeWithGroup, channel));
            }
            return ret;
        }

        /// <summary>
        /// Returns the supported channels in the specified MAKE + Group ID.
        /// Will return empty array if none available.
        /// </summary>
        public int[] GetChannelsAvailable(string makeWithGroup)
        {
            Dictionary<int, ISet<int>> chnls;
            if (!map.TryGetValue(makeWithGroup, out chnls)) return new int[0];
            // Keys come in dictionary order, not sorted.
            return chnls.Keys.ToArray();
        }

        #endregion
    }
}
