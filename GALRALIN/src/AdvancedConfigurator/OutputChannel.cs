using System;
using System.Collections.Generic;
using System.Resources;
using GALRALIN;

namespace AdvancedConfigurator
{
    /// <summary>
    /// Output channels a geozone or a registration can drive, named from GALRALIN.Messages
    /// </summary>
    class OutputChannel
    {
        /// <summary>
        /// Channels, by the number kept in the configuration
        /// </summary>
        public enum Channel
        {
            None = 0,
            DOUT1 = 1,
            DOUT2 = 2,
            DOUT3 = 3,
            DOUT4 = 4,
            Block = 5
        }

        /// <summary>
        /// Resource keys of the channel names
        /// </summary>
        private static readonly Dictionary<Channel, string> nameKeys = new Dictionary<Channel, string>
        {
            { Channel.None, "OutputNone" },
            { Channel.DOUT1, "DOUT1" },
            { Channel.DOUT2, "DOUT2" },
            { Channel.DOUT3, "DOUT3" },
            { Channel.DOUT4, "DOUT4" },
            { Channel.Block, "Blocking" }
        };

        /// <summary>
        /// IO whose availability tells whether the device has the output (DOUTn status);
        /// blocking drives DOUT1
        /// </summary>
        private static readonly Dictionary<Channel, int> statusIOs = new Dictionary<Channel, int>
        {
            { Channel.DOUT1, 405 },
            { Channel.DOUT2, 406 },
            { Channel.DOUT3, 111 },
            { Channel.DOUT4, 112 },
            { Channel.Block, 405 }
        };

        /// <summary>
        /// Resource manager
        /// </summary>
        private ResourceManager rm = new ResourceManager("GALRALIN.Messages", typeof(OutputChannel).Assembly);

        /// <summary>
        /// Name of the channel
        /// </summary>
        public string getChannelName(Channel channel)
        {
            return rm.GetString(nameKeys[channel]);
        }

        /// <summary>
        /// Channel of the name; throws KeyNotFoundException for an unknown name
        /// </summary>
        public Channel getChannel(string name)
        {
            foreach (KeyValuePair<Channel, string> key in nameKeys)
            {
                if (rm.GetString(key.Value) == name)
                {
                    return key.Key;
                }
            }
            throw new KeyNotFoundException(name);
        }

        /// <summary>
        /// The device has the channel
        /// </summary>
        public bool isChannelAvailable(Channel channel)
        {
            return channel == Channel.None || IO_id.IsAvailable(statusIOs[channel]);
        }

        /// <summary>
        /// Names of the available channels, None left out
        /// </summary>
        public string[] getGeoChannelNames()
        {
            List<string> names = new List<string>();
            foreach (Channel channel in Enum.GetValues(typeof(Channel)))
            {
                if (channel != Channel.None && isChannelAvailable(channel))
                {
                    names.Add(getChannelName(channel));
                }
            }
            return names.ToArray();
        }
    }
}
