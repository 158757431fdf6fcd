namespace AdvancedConfigurator
{
    /// <summary>
    /// Digital input condition of a geozone
    /// </summary>
    struct DinConfig
    {
        /// <summary>
        /// The input is a condition
        /// </summary>
        public readonly bool enabled;

        /// <summary>
        /// The condition is the low level (clear means high)
        /// </summary>
        public readonly bool low;

        /// <summary>
        /// Constructor
        /// </summary>
        public DinConfig(bool enabled, bool low)
        {
            this.enabled = enabled;
            this.low = low;
        }
    }
}
