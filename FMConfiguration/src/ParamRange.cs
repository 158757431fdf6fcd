/*
 * Describes a contiguous block of parameter ids as a ParamGroup. Contains tests the two bounds,
 * and AllIds lists every id in order: first 10 and last 13 give 10, 11, 12, 13.
 */
using System;
using System.Linq;

namespace FMConfiguration
{
    /// <summary>
    /// The ids from first to last, both included.
    /// </summary>
    public sealed class ParamRange : ParamGroup
    {
        public ParamRange(Int32 id) : this(id, id)
        {
        }

        public ParamRange(Int32 first, Int32 last)
        {
            this.first = first;
            this.last = last;
        }

        public override Boolean Contains(Int32 id)
        {
            return id >= first && id <= last;
        }

        public override Int32[] AllIds
        {
            get { return Enumerable.Range(first, last - first + 1).ToArray(); }
        }

        private readonly Int32 first;
        private readonly Int32 last;
    }
}
