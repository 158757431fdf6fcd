/*
 * Holds one port entry: its name, config value, option set and conflicting names, assigned only in
 * the constructor. The static Properties collection is read from a throwaway instance built with
 * empty values, giving descriptors for the public properties without needing a real item.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace PelmeRa
{
    public class PortItem
    {
        public readonly static PropertyDescriptorCollection Properties = TypeDescriptor.GetProperties(GetDummy());
        private static PortItem GetDummy()
        {
            return new PortItem("", 0, new HashSet<PortsOptions.Option>(), new List<string>());
        }

        public string Name { get; private set; }

        public int ConfigValue { get; private set; }

        public ISet<PortsOptions.Option> Options { get; private set; }

        public List<string> ConflictingNames { get; private set; }

        public PortItem(string name, int configValue, ISet<PortsOptions.Option> options, List<string> conflictingNames)
        {
            Name = name;
            ConfigValue = configValue;
            Options = options;
            ConflictingNames = conflictingNames;
        }
    }
}
