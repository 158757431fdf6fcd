/*
 * Builds parameter-support tables from the text rows of a parameter file, where each row has the
 * form "id;hw1,hw2,...". The public constructor only stores those rows in a static field.
 * BaseParam and ProfileParam then parse the rows lazily, the first time each is read, and cache
 * the result. Each table answers two questions: which hardware strings support a given id, and
 * which ids a given hardware string supports.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FMConfiguration
{
    public class ParamTable
    {
        /// <summary>
        /// Pairs a group of parameter ids with the hardware version strings listed for them in the
        /// file.
        /// </summary>
        private class ParamDescription
        {
            public readonly ParamGroup Ids;
            public readonly FMTypeSet SupportedBy;

            public ParamDescription(ParamGroup ids, FMTypeSet supportedBy)
            {
                Ids = ids;
                SupportedBy = supportedBy;
            }

            public ParamDescription(Int32 id, FMTypeSet supportedBy) : this(new ParamRange(id), supportedBy) { }
            public ParamDescription(Int32 first, Int32 last, FMTypeSet supportedBy) : this(new ParamRange(first, last), supportedBy) { }
        }

        /// <summary>
        /// Two descriptions count as equal when the first ids of their groups match, so Distinct
        /// keeps only the first row read for each id.
        /// </summary>
        private class PDComparer : IEqualityComparer<ParamDescription>
        {
            public bool Equals(ParamDescription x, ParamDescription y)
            {
                return x.Ids.AllIds[0] == y.Ids.AllIds[0];
            }

            public int GetHashCode(ParamDescription obj)
            {
                return obj.Ids.AllIds[0].GetHashCode();
            }
        }

        /// <summary>
        /// Sorted set of hardware version strings; repeated entries in a row collapse to one.
        /// </summary>
        private class FMTypeSet
        {
            private FMTypeSet(ISet<String> hws)
            {
                this.hws = hws;
            }

            public static FMTypeSet Set(params String[] hws)
            {
                return new FMTypeSet(new SortedSet<String>(hws));
            }

            public Boolean Contains(String hw)
            {
                return hws.Contains(hw);
            }

            private ISet<String> hws;
        }

        private static ParamDescription[] createParamTables(String targetGroup)
        {
            List<ParamDescription> baseDescriptions = new List<ParamDescription>();
            List<ParamDescription> profileDescriptions = new List<ParamDescription>();

            foreach (var row in _fileContents) // all rows from the parameter file
            {
                string[] fileRow = row.Split(';');
                int paramID;

                // Header and malformed rows are skipped: the first column must parse as an integer
                // and a second column must exist. For example, "1105;A,B" yields id 1105 supported
                // by "A" and "B".
                if (Int32.TryParse(fileRow[0], out paramID) && fileRow.Length >= 2)  // not header row,id - 1 st column parse
                {
                    string[] paramHWvers = fileRow[1].Split(',');
                    // Ids below 1000, or 5000 and above, are base parameters. Ids from 1000 to
                    // 4999 are profile parameters.
                    if (paramID < 1000 || paramID >= 5000)  // for base params
                    {
                        baseDescriptions.Add(new ParamDescription(paramID, FMTypeSet.Set(paramHWvers)));
                    }
                    else // for profile params function is adding 1000
                    {
                        // Profile ids are reduced to their 0–999 offset, so 1105 and 2105 both
                        // become 105. Only the first of them survives the Distinct below.
                        profileDescriptions.Add(new ParamDescription((paramID % 1000), FMTypeSet.Set(paramHWvers)));
                    }
                }
            }
            // Any group name other than "B" or "P" yields null.
            if (targetGroup.Equals("B"))
            {
                return baseDescriptions.Distinct(new PDComparer()).ToArray();
            }
            else if (targetGroup.Equals("P"))
            {
                return profileDescriptions.Distinct(new PDComparer()).ToArray();
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// Stores the rows in the static field that BaseParam and ProfileParam parse. This
        /// constructor must run before either property is first read. Because both tables are
        /// cached once built, rows passed in later do not change a table that already exists.
        /// </summary>
        public ParamTable(List<string> paramsTXTfile)
        {
            _fileContents = paramsTXTfile;
        }

        private ParamTable(params ParamDescription[] pds)
        {
            this.pds = pds;
        }

        private readonly ParamDescription[] pds;

        /// <summary>
        /// Each table is built on first access and then reused by every later caller.
        /// </summary>
        public static ParamTable BaseParam { get { return baseParams ?? (baseParams = new ParamTable(createParamTables("B"))); } }
        public static ParamTable ProfileParam { get { return profileParams ?? (profileParams = new ParamTable(createParamTables("P"))); } }
        private static ParamTable baseParams;
        private static ParamTable profileParams;

        /// <summary>
        /// Sorted, duplicate-free union of every id in the table, computed on first use.
        /// </summary>
        public ISet<Int32> AllIds { get { return allIds ?? (allIds = new SortedSet<int>(pds.SelectMany(pd => pd.Ids.AllIds))); } }
        private ISet<Int32> allIds;


        public Boolean IsSupportedBy(Int32 prmid, String hw)
        {
            // An id found in no description counts as supported by any hardware; otherwise the
            // first description containing it decides.
            ParamDescription pd = pds.FirstOrDefault(p => p.Ids.Contains(prmid));
            return pd == null ? true : pd.SupportedBy.Contains(hw);
        }

        public IEnumerable<Int32> GetSupportedIds(String hw)
        {
            return pds.Where(pd => pd.SupportedBy.Contains(hw)).SelectMany(pd => pd.Ids.AllIds);
        }

        private static List<String> _fileContents;
    }
}
