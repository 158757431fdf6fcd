/*
 * Event data carrying a progress value and the value that counts as done. The total defaults to
 * 100, so progress reads as a percentage unless another total is given.
 */
using System;
using Communication;

using Common;

namespace FMConfiguration
{
    public class ProgressArgs : EventArgs
    {
        public ProgressArgs(Int32 progress, Int32 complete = 100)
        {
            this.progress = progress;
            this.complete = complete;
        }

        public Int32 progress { get; set; }
        public Int32 complete { get; set; }
    }
}
