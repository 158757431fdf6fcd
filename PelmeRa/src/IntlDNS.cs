/*
 * Encode and Decode both hand back the given string as is.
 */
using System;

namespace PelmeRa
{
    public static class IntlDNS
    {
        public static String Encode(String s)
        {
            return s;
        }
        public static String Decode(String s)
        {
            return s;
        }
    }
}
