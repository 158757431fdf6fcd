/*
 * Describes one IO, or a run of IOs with consecutive ids, for the IO table. Ids and localized
 * names come back as two parallel lists, and lookups match a position in one list to the same
 * position in the other. The 64-bit options mask is read through bit-test properties. Size and
 * availability are delegates, so they give the answer for the moment they are called.
 */
using System;
using System.Collections.Generic;
using System.Resources;

namespace GALRALIN
{
    /// <summary>
    /// One IO of the IO table (IO_id): id, name key in GALRALIN.Messages, size, availability and
    /// the option bits of the table.
    /// </summary>
    class IODescriptor
    {
        public delegate bool Availability();
        public delegate int IOSize();

        /// <summary>
        /// Averaging kind, kept in option bits 60..62.
        /// </summary>
        public enum Averaging
        {
            None = 0,
            Voltage = 1,
            Speed = 2,
            Input = 4
        }

        // Option bits as the table uses them
        const ulong HYSTERESIS = 1ul << 0;
        const ulong CHANGE = 1ul << 1;
        const ulong SMS = 1ul << 2;
        const ulong CALL_ON_CHANGE = 1ul << 3;
        const ulong SMS_ON_CHANGE = 1ul << 4;
        const ulong BUTTON = 1ul << 5;
        const ulong CALL_ON_HYSTERESIS = 1ul << 6;
        const ulong CHANGE_ANALOG = 1ul << 7;
        const ulong SMS_ON_RISING = 1ul << 16;
        const ulong SMS_ON_FALLING = 1ul << 17;
        const ulong BLUETOOTH = 1ul << 53;
        const ulong DXP = 1ul << 54;
        const ulong CAN = 1ul << 56;
        const ulong LCV = 1ul << 57;
        const ulong DELTA = 1ul << 58;
        const ulong ECO_DRIVE = 1ul << 63;
        /// <summary>
        /// Averaging takes the three bits 60..62, masked with 7. For example, bits 60 and 61 set
        /// give 3, which matches no single named member of Averaging.
        /// </summary>
        const int AVERAGING_SHIFT = 60;

        /// <summary>
        /// Options of an IO added without them: on change, with SMS.
        /// </summary>
        const ulong DEFAULT_OPTIONS = CHANGE | SMS;

        protected readonly int id;
        protected readonly string name;
        readonly IOSize size;
        readonly ulong options;
        public readonly Availability Avail;

        public IODescriptor(int id, string name, IOSize size, Availability avail, ulong options)
        {
            this.id = id;
            this.name = name;
            this.size = size;
            this.Avail = avail;
            this.options = options;
        }

        public IODescriptor(int id, string name, IOSize size, Availability avail)
            : this(id, name, size, avail, DEFAULT_OPTIONS) { }

        /// <summary>
        /// Calls the size delegate on every read; nothing is cached.
        /// </summary>
        public int Size { get { return size(); } }

        public virtual List<int> GetIds() { return new List<int> { id }; }

        public virtual List<string> GetINames(ResourceManager rm) { return new List<string> { rm.GetString(name) }; }

        /// <summary>
        /// Uses GetIds and GetINames having the same order and length. An id that is not in the
        /// list gives IndexOf -1, and the List indexer then throws ArgumentOutOfRangeException.
        /// Every call formats all the names again.
        /// </summary>
        public string GetIName(int id, ResourceManager rm) { return GetINames(rm)[GetIds().IndexOf(id)]; }

        /// <summary>
        /// Matches on the localized string, so the result depends on the culture rm returns. A name
        /// that is not in the list throws, as in GetIName.
        /// </summary>
        public int GetId(string iName, ResourceManager rm) { return GetIds()[GetINames(rm).IndexOf(iName)]; }

        /// <summary>
        /// The first ("A") name and id: the only ones of a single IO.
        /// </summary>
        public string GetINameA(ResourceManager rm) { return GetINames(rm)[0]; }

        public int GetIdA(ResourceManager rm) { return GetIds()[0]; }

        /// <summary>
        /// Works as a test for one flag because each constant is a single bit; a multi-bit mask
        /// would be true if any of its bits is set.
        /// </summary>
        bool Has(ulong bit) { return (options & bit) != 0; }

        public bool UsesHysteresis { get { return Has(HYSTERESIS); } }
        public bool UsesChange { get { return Has(CHANGE); } }
        public bool UsesSMS { get { return Has(SMS); } }
        public bool UsesCallOnChange { get { return Has(CALL_ON_CHANGE); } }
        public bool UsesSMSOnChange { get { return Has(SMS_ON_CHANGE); } }
        public bool IsButtonIO { get { return Has(BUTTON); } }
        public bool UsesCallOnHysteresis { get { return Has(CALL_ON_HYSTERESIS); } }
        public bool UsesChangeAnalog { get { return Has(CHANGE_ANALOG); } }
        public bool UsesSMSOnRising { get { return Has(SMS_ON_RISING); } }
        public bool UsesSMSOnFalling { get { return Has(SMS_ON_FALLING); } }
        public bool IsBluetooth { get { return Has(BLUETOOTH); } }
        public bool IsDXP { get { return Has(DXP); } }
        public bool IsCAN { get { return Has(CAN); } }
        public bool IsLCV { get { return Has(LCV); } }
        public bool IsDeltaIO { get { return Has(DELTA); } }
        public bool IsEcoDrive { get { return Has(ECO_DRIVE); } }
        public Averaging AveragingType { get { return (Averaging)((options >> AVERAGING_SHIFT) & 7); } }
    }

    /// <summary>
    /// A run of count IOs with consecutive ids from id, named by the name key's format with the
    /// number 1..count (e.g. "TPMS tire {0}").
    /// </summary>
    class IODescriptorMultiple : IODescriptor
    {
        /// <summary>
        /// A count of zero or less gives empty lists, so GetINameA and GetIdA then throw.
        /// </summary>
        readonly int count;

        public IODescriptorMultiple(int id, string name, IOSize size, Availability avail, int count, ulong options)
            : base(id, name, size, avail, options)
        {
            this.count = count;
        }

        public override List<int> GetIds()
        {
            List<int> ids = new List<int>();
            // With id 100 and count 3, this yields 100, 101, 102.
            for (int i = 0; i < count; i++)
                ids.Add(id + i);
            return ids;
        }

        public override List<string> GetINames(ResourceManager rm)
        {
            List<string> names = new List<string>();
            // The resource string receives a 1-based number: i = 0 fills "{0}" with 1. A string
            // without a placeholder makes every name the same, and GetId then always returns the
            // first id.
            for (int i = 0; i < count; i++)
                names.Add(String.Format(rm.GetString(name), i + 1));
            return names;
        }
    }
}
