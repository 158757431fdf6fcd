/*
 * Decides whether a parameter id is supported by a hardware version, using one ParamTable.
 */
using System.Linq;
using System;
using System.Collections.Generic;

namespace FMConfiguration
{
    public class ParamFilter
    {
        ISet<int> unsupportedIds;
        readonly string hw;
        readonly ParamTable table;
        public ParamFilter(ParamTable table, string hw)
        {
            this.hw = hw;
            this.table = table;
        }
        public bool IsSupported(int id)
        {
            // The unsupported set is built on the first call and cached: all table ids minus those
            // supported for hw.
            if (unsupportedIds == null)
            {
                var unsupported = new SortedSet<int>(table.AllIds);
                var supported = new SortedSet<int>(table.GetSupportedIds(hw));
                unsupported.ExceptWith(supported);
                unsupportedIds = unsupported;
            }
            // Ids absent from the table are not in the set, so they count as supported.
            return !unsupportedIds.Contains(id);
        }
    }
}
