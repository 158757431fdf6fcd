using System.Collections.Generic;

namespace PelmeRa
{
    /// <summary>
    /// A device's available ports and options, plus conflict messages as free text.
    /// </summary>
    public class PortsOptions
    {
        public enum Port { PortA, PortB, PortC, PortK };

        // Implemented tachograph options
        public enum Option
        {
            // Main Board device configurations
            SingleDev, TwoDevs,                     // On TK one/two device(s)
            Configurable, TachoRead,                // On TM all ports runtime configurable. TM always has one device
            ThailandOnly, NotInThailand,            // On Thailand board (contains a GSM modem and a GPS module)
            FMSLike, VoiceBox,                      // On TK: FMS server commands (including mileage, make tachograph card permanently read, configurable ports) or VoiceBox replacement functions (EcoLight, GSM handling)
            TKLike,                                 // TM: Command 0x40 (from K) instead of 0x68 (management specific use)
            ConfDropDown,                           // TM: Display #K command as Dropdown instead of Slider

        };

        public readonly ISet<Port> Ports;
        public readonly ISet<Option> Options;
        /// <summary>
        /// The two-argument constructor gives an empty set here, so Conflicts is never null through
        /// it.
        /// </summary>
        public readonly ISet<string> Conflicts;

        public PortsOptions(ISet<Port> ports, ISet<Option> options, ISet<string> conflicts)
        {
            // The given sets are stored, not copied, so later changes by the caller show through.
            this.Ports = ports;
            this.Options = options;
            this.Conflicts = conflicts;
        }

        public PortsOptions(ISet<Port> ports, ISet<Option> options) : this(ports, options, new HashSet<string>()) { }

        /// <summary>
        /// Each set is copied into a new HashSet, so the clone's sets can be changed without
        /// touching this instance, though any comparer of the source sets is not carried over.
        /// </summary>
        public virtual object Clone()
        {
            return new PortsOptions(new HashSet<Port>(this.Ports), new HashSet<Option>(this.Options), new HashSet<string>(this.Conflicts));
        }
    }
}
