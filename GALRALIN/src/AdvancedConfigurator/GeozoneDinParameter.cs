namespace AdvancedConfigurator
{
    /// <summary>
    /// Geozone digital input parameter
    /// </summary>
    class GeozoneDinParameter : GeozoneParameter
    {
        /// <summary>
        /// Digital input configuration
        /// </summary>
        private DinConfig[] dinConfig = new DinConfig[6];

        /// <summary>
        /// Parameterless constructor
        /// </summary>
        public GeozoneDinParameter()
            : this(0) { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="config">Geozone configuration</param>
        /// <remarks>
        /// Upper 24-bit is digital input configuration,
        /// lower 8-bit is geozone configuration
        /// </remarks>
        public GeozoneDinParameter(uint config)
            : base((ushort)config)
        {
            // Skips the lower 8 bits of geozone settings, so the first input pair starts at bit 8.
            config = config >> 8;

            for (int index = 0; index < dinConfig.Length; ++index)
            {
                // Each input takes two bits: bit 0 of the pair is its enabled flag and bit 1 its low flag,
                // giving 6 × 2 = 12 bits (8 to 19).
                dinConfig[index] = new DinConfig((config & 1) != 0, (config & 2) != 0);
                config = config >> 2;
            }
        }

        /// <summary>
        /// Geozone configuration
        /// </summary>
        public override uint config
        {
            get
            {
                // Only the lower 16 bits reached the base, so the input bits from 16 up are
                // rebuilt here from dinConfig.
                uint cfg = base.config;
                int shiftValue = 8;
                bool enabledGeozone = false;

                foreach (DinConfig pConfig in dinConfig)
                {
                    if (pConfig.enabled)
                    {
                        // Input n uses bit 8 + 2n. For example, input 2 sets bit 12 (0x1000).
                        cfg |= (uint)1 << shiftValue;
                        enabledGeozone = true;
                    }

                    if (pConfig.low)
                    {
                        cfg |= (uint)2 << shiftValue;
                    }

                    shiftValue += 2;
                }

                // Any enabled input also sets bit 0 of the word.
                if (enabledGeozone)
                {
                    cfg |= 1;
                }

                return cfg;
            }
        }

        /// <summary>
        /// Returns configuration for given digital input
        /// </summary>
        public DinConfig getDinConfig(int dinIndex)
        {
            // Valid indexes are 0 to 5. Any other index throws IndexOutOfRangeException.
            return dinConfig[dinIndex];
        }

        /// <summary>
        /// Sets given config for given digital input
        /// </summary>
        public void setDinConfig(int dinIndex, DinConfig cfg)
        {
            dinConfig[dinIndex] = cfg;
        }
    }
}
