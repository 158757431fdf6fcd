/*
 * Event payload carrying one integer, set once at construction.
 */
using System;

namespace PelmeRa
{
    public class IntEventArgs : EventArgs
    {
        public readonly int Value;

        public IntEventArgs(int value)
        {
            Value = value;
        }
    }
}
