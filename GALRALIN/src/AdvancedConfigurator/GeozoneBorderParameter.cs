namespace AdvancedConfigurator
{
    /// <summary>
    /// Geozone border crossing parameter
    /// </summary>
    /// <remarks>
    /// Bit 8 entering, bit 9 leaving
    /// </remarks>
    class GeozoneBorderParameter : GeozoneParameter
    {
        /// <summary>
        /// Entering the geozone
        /// </summary>
        private bool m_entering;

        /// <summary>
        /// Leaving the geozone
        /// </summary>
        private bool m_leaving;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="config">Geozone configuration</param>
        public GeozoneBorderParameter(ushort config)
            : base(config)
        {
            m_entering = (config & 0x100) != 0;
            m_leaving = (config & 0x200) != 0;
        }

        /// <summary>
        /// Geozone configuration
        /// </summary>
        public override uint config
        {
            get
            {
                return base.config | (m_entering ? 0x100u : 0u) | (m_leaving ? 0x200u : 0u);
            }
        }

        /// <summary>
        /// Entering the geozone
        /// </summary>
        public bool entering
        {
            get { return m_entering; }
            set { m_entering = value; }
        }

        /// <summary>
        /// Leaving the geozone
        /// </summary>
        public bool leaving
        {
            get { return m_leaving; }
            set { m_leaving = value; }
        }
    }
}
