/*
 * Looks up a static catalogue of peripheral entries, each tied to device types, ports, options and
 * conflicts. Every query walks the shared items array, keeps only entries that list the requested
 * device type (and port, where one is given), and turns each entry's resource key into a display
 * string through a ResourceManager. GetPortsOptions also merges entries whose resolved names match
 * into a single PortsOptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Resources;
using PelmeRa;


namespace GALRALIN
{
    /// <summary>
    /// One catalogue entry: a numeric id, a resource key for its display name, the device types it
    /// applies to, and its ports, options and conflict names.
    /// </summary>
    class PeripheralMapItem
    {
        public readonly int Id;
        public readonly string NameId;
        public readonly PortsOptions PO;
        public readonly HW[] Devices;


        /// <summary>
        /// Builds an entry with no conflicts by passing an empty array to the full constructor.
        /// </summary>
        public PeripheralMapItem(int id, string nameId, PortsOptions.Port[] ports, HW[] devices, PortsOptions.Option[] options)
            : this(id, nameId, ports, devices, options, new String[0]) {}


        public PeripheralMapItem(int id, string nameId, PortsOptions.Port[] ports, HW[] devices, PortsOptions.Option[] options, String[] conflicts)
        {
            this.Id = id;
            this.NameId = nameId;
            // The arrays are copied into HashSets, so duplicate ports, options or conflicts
            // collapse into one and later Contains checks are set lookups.
            this.PO = new PortsOptions(new HashSet<PortsOptions.Port>(ports), new HashSet<PortsOptions.Option>(options), new HashSet<String>(conflicts));
            this.Devices = devices;
        }
    }

    class Peripherals :IPeripherals
    {
        private ResourceManager rm;
        /// <summary>
        /// Static, so every Peripherals instance and the static lookups read the same catalogue.
        /// </summary>
        private static PeripheralMapItem[] items;

        public Peripherals(ResourceManager rm)
        {
            this.rm = rm;
        }

        /// <summary>
        /// Maps each matching entry's id to its localized name; an entry is kept only when both the
        /// device type and the port match.
        /// </summary>
        public static BiDictionary<int, object> GetPortItems(HW dev_type, PortsOptions.Port port, ResourceManager rm)
        {
            BiDictionary<int, object> dict = new BiDictionary<int,object>();
            foreach (PeripheralMapItem item in items)
            {
                if (new List<HW>(item.Devices).Contains(dev_type) && (item.PO.Ports.Contains(port)))
                {
                    dict[item.Id] = rm.GetString(item.NameId);
                }
            }
            return dict;
        }

        public List<PortItem> GetItemsForPort(HW dev_type, PortsOptions.Port port)
        {
            List<PortItem> list = new List<PortItem>();
            foreach (PeripheralMapItem item in items)
            {
                if (new List<HW>(item.Devices).Contains(dev_type) && item.PO.Ports.Contains(port))
                {
                    // The caller gets its own list copy of the conflict names, while the options
                    // set is passed as is.
                    list.Add(new PortItem(rm.GetString(item.NameId), item.Id, item.PO.Options, new List<string>(item.PO.Conflicts)));
                }
            }
            return list;
        }

        /// <summary>
        /// Keyed by localized name, so entries whose names match are merged. For example, two
        /// entries both named X, with ports {A} and {B}, yield one X whose ports are {A, B}.
        /// </summary>
        public static Dictionary<string, PortsOptions> GetPortsOptions(HW dev_type, ResourceManager rm)
        {
            Dictionary<string, PortsOptions> dict = new Dictionary<string, PortsOptions>();
            foreach (PeripheralMapItem item in items)
            {
                if (new List<HW>(item.Devices).Contains(dev_type))
                {
                    PortsOptions po = null;
                    string name = rm.GetString(item.NameId);
                    if (dict.TryGetValue(name, out po))
                    {
                        foreach (var p in item.PO.Ports)
                            po.Ports.Add(p);
                        foreach (var o in item.PO.Options)
                            po.Options.Add(o);
                        foreach (var c in item.PO.Conflicts)
                            po.Conflicts.Add(c);
                    }
                    else
                    {
                        // The first entry for a name is stored as a clone, and later entries with
                        // that name add their ports, options and conflicts into this stored
                        // object.
                        dict.Add(name, (PortsOptions)item.PO.Clone());
                    }
                }
            }
            return dict;
        }
    }
}
