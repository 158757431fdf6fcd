using FMConfiguration;

namespace GALRALIN
{
    /// <summary>
    /// A whole configuration as parameters (id -> bytes), as read from a device or a file.
    /// </summary>
    public class ConfigFile
    {
        public ConfigFile(RawParameterCollection raw)
        {
            Raw = raw;
        }

        public RawParameterCollection Raw { get; private set; }

        /// <summary>How many packets the configuration takes on the device link.</summary>
        public int GetPacketCount()
        {
            return new ConfigAppLayer().CountPackets(Raw);
        }
    }
}
