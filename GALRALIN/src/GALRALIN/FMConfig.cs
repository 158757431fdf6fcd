namespace GALRALIN
{
    /// <summary>
    /// Scales of the CAN values the device keeps in its configuration.
    /// </summary>
    static class FMConfig
    {
        public static class FMConfigData
        {
            /// <summary>
            /// Engine speed is kept in 0.125 rpm steps.
            /// </summary>
            public const double RpmCoef = 8;

            /// <summary>
            /// Wheel speed is kept in 1/256 km/h steps.
            /// </summary>
            public const double WheelCoef = 256;
        }
    }
}
