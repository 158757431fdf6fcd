using System;

namespace PelmeRa
{
    public static class Utils
    {
        /// <summary>
        /// A voltage parameter holds millivolts up to 30000 (30 V) and 2 mV steps above that, so
        /// the 16 bits reach the 97 V of high-voltage hardware: 30000 is 30000 mV, 63500 is
        /// 97000 mV.
        /// </summary>
        private const int LinearLimit = 30000;

        public static int ParamToVoltage(ushort param)
        {
            return param <= LinearLimit ? param : LinearLimit + (param - LinearLimit) * 2;
        }

        public static ushort VoltageToParam(int millivolts)
        {
            int p = millivolts <= LinearLimit ? millivolts : LinearLimit + (millivolts - LinearLimit) / 2;
            return (ushort)Math.Max(0, Math.Min(ushort.MaxValue, p));
        }
    }
}
