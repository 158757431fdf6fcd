using System.Runtime.InteropServices;

namespace AdvancedConfigurator
{
    /// <summary>
    /// Geozone configuration record of one geozone group in the profile
    /// </summary>
    /// <remarks>
    /// GeozoneSettings reads it by offset: 0 border, 2 and 24 digital input word (low and high
    /// halves), 4 AIN1, 8 AIN2, 12 speed, 16 output timer, 18 ignition flags, 20 ignition delay,
    /// 22 ignition duration
    /// </remarks>
    [StructLayout(LayoutKind.Sequential, Size = 26)]
    struct GeoConfig
    {
    }
}
