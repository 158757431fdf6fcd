/*
 * Lazy sequence helpers: Iterate repeatedly applies a step function without end, IntRange counts
 * up on top of it, and Enumerate numbers items with that counter.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PelmeRa
{
    public static class Prelude
    {
        public static IEnumerable<T> Iterate<T>(T start, Func<T, T> next)
        {
            while (true)
            {
                // The current value is kept before stepping, so the start value is yielded first;
                // callers must bound the endless sequence themselves.
                T current = start;
                start = next(start);
                yield return current;
            }
        }
        public static IEnumerable<int> IntRange(int start) { return Iterate(start, i => i + 1); }
        /// <summary>
        /// Zip stops at the shorter input, so the endless counter ends with the items: start 1 over
        /// {a, b} gives (1,a), (2,b).
        /// </summary>
        public static IEnumerable<Tuple<int, T>> Enumerate<T>(int start, IEnumerable<T> items) { return IntRange(start).Zip(items, (i, it) => Tuple.Create(i, it)); }
    }
}
