namespace AdvancedConfigurator
{
    /// <summary>
    /// Geozone parameter: the lower 8 bits of a geozone configuration word
    /// </summary>
    /// <remarks>
    /// Bit 0 enabled, bit 1 outside (clear means inside), bits 2 to 7 output channel
    /// </remarks>
    class GeozoneParameter
    {
        /// <summary>
        /// Enabled
        /// </summary>
        private bool m_enabled;

        /// <summary>
        /// Outside the geozone
        /// </summary>
        private bool m_outside;

        /// <summary>
        /// Output channel
        /// </summary>
        private OutputChannel.Channel m_outputChannel;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="config">Geozone configuration</param>
        public GeozoneParameter(ushort config)
        {
            m_enabled = (config & 1) != 0;
            m_outside = (config & 2) != 0;
            m_outputChannel = (OutputChannel.Channel)((config >> 2) & 0x3F);
        }

        /// <summary>
        /// Geozone configuration
        /// </summary>
        public virtual uint config
        {
            get
            {
                return (m_enabled ? 1u : 0u) | (m_outside ? 2u : 0u) | ((uint)m_outputChannel << 2);
            }
        }

        /// <summary>
        /// Enabled
        /// </summary>
        public bool enabled
        {
            get { return m_enabled; }
            set { m_enabled = value; }
        }

        /// <summary>
        /// Outside the geozone
        /// </summary>
        public bool outside
        {
            get { return m_outside; }
            set { m_outside = value; }
        }

        /// <summary>
        /// Output channel
        /// </summary>
        public OutputChannel.Channel outputChannel
        {
            get { return m_outputChannel; }
            set { m_outputChannel = value; }
        }
    }
}
