/*
 * Removes from a raw parameter collection the ids that the given hardware version does not
 * support, checking profile ids and base ids against separate tables.
 */
using System.Linq;

namespace FMConfiguration
{
    public class RawParamFilter : IRawParameterFilter
    {
        public string Hw { get; }

        public RawParamFilter(string hw)
        {
            this.Hw = hw;
            baseFilter = new ParamFilter(ParamTable.BaseParam, hw);
            profileFilter = new ParamFilter(ParamTable.ProfileParam, hw);
        }

        ParamFilter baseFilter;
        ParamFilter profileFilter;

        /// <summary>
        /// Builds a new collection and leaves src as it was.
        /// </summary>
        public RawParameterCollection Filter(RawParameterCollection src)
        {
            return new RawParameterCollection(src.Where(p => IsSupported(p.Key)));
        }

        bool IsSupported(int p)
        {
            ParamFilter filter;
            int id;
            // Profile ids are reduced to their last three digits before lookup, so 2015 is checked
            // as 15 in ProfileParam. Ids below 1000, or from 5000 up, are checked unchanged in
            // BaseParam.
            if (IsProfileParam(p))
            {
                filter = profileFilter;
                id = p % 1000;
            }
            else
            {
                filter = baseFilter;
                id = p;
            }
            return filter.IsSupported(id);
        }

        /// <summary>
        /// Ids from 1000 to 4999 inclusive are profile parameters.
        /// </summary>
        bool IsProfileParam(int p)
        {
            return p >= 1000 && p < 5000;
        }
    }
}
