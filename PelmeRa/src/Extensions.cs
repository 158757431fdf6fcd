/*
 * Extension helpers that turn zero or missing numeric values into "" or null, so that such values
 * show as blank instead of 0.
 */
using System;

namespace PelmeRa
{
    public static class Extensions
    {
        public static object OrEmptyIfZero<T>(this T? value) where T : struct, IComparable
        {

            // Both a missing value and the type's default, for example 0 or 0.0, return "". Any
            // other value is returned boxed.
            if (value.HasValue && value.Value.CompareTo(default(T)) != 0)
                return value.Value;

            return "";
        }

        public static object OrEmptyIfZero(this byte value)
        {
            return value == 0 ? "" : (object)value;
        }

        public static object NullIfZero<T>(this T? value) where T : struct, IComparable
        {
            if (value == null || value.Value.CompareTo(default(T)) == 0)
                return null;

            return value.Value;
        }

    }
}
