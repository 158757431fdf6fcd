/*
 * Combines several ParamRange objects into one ParamGroup. An id belongs to it if any range
 * contains it. The full id list is every range's ids joined in constructor order, built on the
 * first read and cached after that.
 */
using System;
using System.Linq;

namespace FMConfiguration
{
    public sealed class ParamMultiRange : ParamGroup
    {
        public ParamMultiRange(params ParamRange[] ranges)
        {
            this.ranges = ranges;
        }

        public override Boolean Contains(Int32 id)
        {
            return ranges.Any(r => r.Contains(id));
        }

        public override Int32[] AllIds
        {
            get
            {
                if (allIds == null) allIds = ranges.SelectMany(r => r.AllIds).ToArray();
                return allIds;
            }
        }

        private readonly ParamRange[] ranges;
        private Int32[] allIds;
    }
}
