/*
 * Holds a hardware version string; it counts as valid once the string is set.
 */
namespace FMConfiguration
{
    public class CFGInfo
    {
        public string HWVersion { get; set; }

        public bool IsValid()
        {
            return HWVersion != null;
        }
    }
}
