namespace AdvancedConfigurator
{
    /// <summary>
    /// Geozone parameter with a long field
    /// </summary>
    class GeozoneLongParameter : GeozoneParameter
    {
        /// <summary>
        /// Parameterless constructor
        /// </summary>
        public GeozoneLongParameter()
            : this(0) { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="config">Geozone configuration</param>
        public GeozoneLongParameter(uint config)
            : base((ushort)config) { }

        /// <summary>
        /// Long field
        /// </summary>
        /// <remarks>
        /// Returns Geozone configuration
        /// </remarks>
        public virtual uint longConfig
        {
            get
            {
                // Subclasses OR their own fields onto this word.
                return config;
            }
        }
    }
}
