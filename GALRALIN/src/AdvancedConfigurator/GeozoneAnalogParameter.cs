using System;

namespace AdvancedConfigurator
{
    /// <summary>
    /// A theshold for an analog input geozone
    /// </summary>
    class GeozoneAnalogParameter : GeozoneLongParameter
    {
        /// <summary>
        /// Comparison options
        /// </summary>
        public enum Comparison
        {
            /// <summary>
            /// Equals
            /// </summary>
            Equals = 0,

            /// <summary>
            /// LessThan
            /// </summary>
            LessThan = 256,

            /// <summary>
            /// GreaterThan
            /// </summary>
            GreaterThan = 512,

            /// <summary>
            /// Mask
            /// </summary>
            Mask = Comparison.LessThan | Comparison.GreaterThan
        }

        /// <summary>
        /// Analog threshold
        /// </summary>
        private ushort m_threshold;

        /// <summary>
        /// Analog threshold comparison
        /// </summary>
        private Comparison m_comparison;

        /// <summary>
        /// Parameterless constructor
        /// </summary>
        public GeozoneAnalogParameter()
            : this(0) { }
        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="config">Geozone configuration</param>
        public GeozoneAnalogParameter(uint config)
            : base(config)
        {
            // The threshold is read from the full 32-bit word here, because the base only keeps
            // its lower 16 bits.
            m_threshold = (ushort)(config >> 16);
            // Only bits 8 and 9 are kept. If both are set, the value reads back as Mask.
            m_comparison = (Comparison)(config & (uint)Comparison.Mask);
        }

        /// <summary>
        /// Long field
        /// </summary>
        /// <remarks>
        /// Returns Geozone configuration
        /// </remarks>
        public override uint longConfig
        {
            get
            {
                uint cfg = base.longConfig;
                // Rebuilds the word from its parts. For example, threshold 1000 with LessThan adds
                // 0x03E80000 | 0x100 to the base word.
                cfg |= ((uint)threshold) << 16;
                cfg |= (uint)comparison;
                return cfg;
            }
        }

        /// <summary>
        /// Analog threshold
        /// </summary>
        public ushort threshold
        {
            get
            {
                return m_threshold;
            }

            set
            {
                m_threshold = value;
            }
        }

        /// <summary>
        /// Analog threshold comparison
        /// </summary>
        public Comparison comparison
        {
            get
            {
                return m_comparison;
            }

            set
            {
                m_comparison = value;
            }
        }
    }
}
