/*
 * Holds one device's choice of vehicle manufacturer and group, and checks it against a single
 * static table of groups. Each group carries a type that decides which hardware versions accept it
 * and whether its CAN port uses the LCV or HCV interface. DetectType looks a group up by its
 * numeric manufacturer and group id, records the interface for the port, and adopts the group when
 * the hardware fits. The cans map from port to interface is the shared state: isValidGroup reads
 * it, so the Manufacturers and Groups lists and the group-name getters and setters only offer
 * groups whose interface some port already has. ManufacturersChanged fires when a port's interface
 * is set, and GroupsChanged when the manufacturer is set by name; the static helpers only convert
 * between manufacturer names and ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PelmeRa
{
    /// <summary>
    /// Holds the LCV config
    /// </summary>
    public class LCV
    {
        /// <summary>
        /// Manufacturer
        /// </summary>
        private Mnf? mnf = null;

        /// <summary>
        /// Group
        /// </summary>
        private string groupName = null;
        /// <summary>
        /// Detects the LCV
        /// </summary>
        /// <param name="port">Port to use</param>
        public void DetectType(CanPort port, int mnfId, int groupId)
        {
            // Takes the first table entry that matches both ids, comparing the manufacturer as the
            // enum's integer value. Group ids repeat across manufacturers, so a group id alone
            // does not identify an entry. Example: mnfId 10 and groupId 7 find the Truck entry
            // named Truck7, whose type is HCV5Pro4.
            LCVGroup g = lcvGroups.FirstOrDefault(x => (int)x.Manufacturer == mnfId && x.Id == groupId);

            // With no matching entry the method returns at once and touches neither cans, mnf nor
            // groupName, so an earlier detection for this port stays in place.
            if (g != null)
            {
                //By default it's not LCV
                cans[port] = LCVInterface.NotLCV;

                // The port is first reset to NotLCV by writing the map directly, which raises no
                // event. Only a hardware match in one of the cases below replaces that value,
                // through SetCANInterface, which does raise ManufacturersChanged. A known group on
                // unsuitable hardware therefore leaves the port at NotLCV and keeps the earlier
                // mnf and groupName. Every LCVType member has a case here, and each case pairs a
                // hardware check with one interface.
                switch (g.Type)
                {
                    // TcoLCV groups are accepted on the six listed hardware versions and use the
                    // LCV interface. isValidGroup judges this same type with IsTcoHCV rather than
                    // with this list.
                    case LCVType.TcoLCV:
                        //TCO3+
                        //We need to use the LCV interface
                        if (HardwareVersion.IsAnyOf(HW.Tco4HCV, HW.HCV5, HW.FTE, HW.HCV5Lite, HW.Ftx, HW.Smart5))
                        {
                            // Each matching case runs the same three steps. It stores the group's
                            // manufacturer and name before calling SetCANInterface, so that
                            // ManufacturersChanged handlers calling GetManufacturer or
                            // GetGroupName already see the new selection.
                            mnf = g.Manufacturer;
                            groupName = g.Name;
                            // Replaces the NotLCV written above and raises ManufacturersChanged.
                            // Because the interface feeds isInterface, this call can make the
                            // whole family of LCV-interface groups valid at once.
                            SetCANInterface(port, LCVInterface.LCV);
                        }
                        break;
                    // LCV groups need no explicit hardware list: whatever IsTcoAny accepts takes
                    // them, and they use the LCV interface. isValidGroup applies the same check.
                    case LCVType.LCV:
                        //Pro3+/Tco3+
                        //We need to use the LCV interface
                        if (HardwareVersion.IsTcoAny())
                        {
                            mnf = g.Manufacturer;
                            groupName = g.Name;
                            SetCANInterface(port, LCVInterface.LCV);
                        }
                        break;
                    // HCV groups use the HCV interface on eight hardware versions. Example:
                    // Truck2, an HCV group, on HW.Pro4 sets the port to HCV and makes Truck the
                    // current manufacturer.
                    case LCVType.HCV:
                        //Tco3+/Pro3+
                        //We need to use the HCV inteface
                        if (HardwareVersion.IsAnyOf(HW.Pro4, HW.Tco4HCV, HW.HCV5, HW.PRO5, HW.FTE, HW.HCV5Lite, HW.Ftx, HW.Smart5))
                        {
                            mnf = g.Manufacturer;
                            groupName = g.Name;
                            SetCANInterface(port, LCVInterface.HCV);
                        }
                        break;

                    // LCV5 groups use the LCV interface on seven versions. This list includes
                    // HW.LCV5 and HW.SM5, which appear in no other case.
                    case LCVType.LCV5:
                        if (this.HardwareVersion.IsAnyOf(
                            HW.LCV5, 
                            HW.HCV5, 
                            HW.SM5, 
                            HW.FTE, 
                            HW.HCV5Lite,
                            HW.Ftx,
                            HW.Smart5))
                        {
                            mnf = g.Manufacturer;
                            groupName = g.Name;
                            SetCANInterface(port, LCVInterface.LCV);
                        }
                        break;

                    // HCV5 groups take the HCV list minus Pro4 and Tco4HCV. Example: Truck8 (HCV5)
                    // on HW.Pro4 fails this check, so the port stays NotLCV and the earlier
                    // selection is kept.
                    case LCVType.HCV5:
                        if (this.HardwareVersion.IsAnyOf(
                            HW.HCV5, 
                            HW.PRO5, 
                            HW.FTE, 
                            HW.HCV5Lite,
                            HW.Ftx,
                            HW.Smart5))
                        {
                            mnf = g.Manufacturer;
                            groupName = g.Name;
                            SetCANInterface(port, LCVInterface.HCV);
                        }
                        break;

                    //PRO4 requires PRO4
                    case LCVType.PRO4:
                        // PRO4 groups are accepted only on HW.Pro4 and use the HCV interface.
                        if (this.HardwareVersion.IsAnyOf(
                            HW.Pro4))
                        {
                            mnf = g.Manufacturer;
                            groupName = g.Name;
                            SetCANInterface(port, LCVInterface.HCV);
                        }
                        break;

                    // HCV5Pro4 groups take the HCV5 list plus Pro4. Example: Truck7 on HW.Pro4
                    // passes and sets the port to HCV, where Truck8 on the same hardware does not.
                    case LCVType.HCV5Pro4:
                        if (this.HardwareVersion.IsAnyOf(
                            HW.HCV5, 
                            HW.PRO5, 
                            HW.FTE, 
                            HW.HCV5Lite,
                            HW.Pro4,
                            HW.Ftx,
                            HW.Smart5))
                        {
                            mnf = g.Manufacturer;
                            groupName = g.Name;
                            SetCANInterface(port, LCVInterface.HCV);
                        }
                        break;
                    
                    //HCV5/PRO5 requires HCV5 or PRO5
                    case LCVType.HCV5PRO5:
                        // HCV5PRO5 groups have the narrowest HCV check, only HW.HCV5 or HW.PRO5.
                        // Truck22 uses this type, so on FTE or Ftx hardware it stays undetected,
                        // unlike its HCV5 neighbours.
                        if (this.HardwareVersion.IsAnyOf(
                            HW.HCV5, 
                            HW.PRO5))
                        {
                            mnf = g.Manufacturer;
                            groupName = g.Name;
                            SetCANInterface(port, LCVInterface.HCV);
                        }
                        break;

                    //PLUG5 requires FTX
                    case LCVType.PLUG5:
                        // PLUG5 groups are accepted only on HW.Ftx and use the LCV interface.
                        if (this.HardwareVersion.IsAnyOf(HW.Ftx))
                        {
                            mnf = g.Manufacturer;
                            groupName = g.Name;
                            SetCANInterface(port, LCVInterface.LCV);
                        }
                        break;
                }
            }
        }
        
        /// <summary>
        /// Event for manufacturers updated
        /// </summary>
        public event EventHandler ManufacturersChanged;

        /// <summary>
        /// Event for groups updated
        /// </summary>
        public event EventHandler GroupsChanged;
        
        /// <summary>
        /// HardwareVersion to use
        /// </summary>
        public HardwareVersion HardwareVersion { get; set; } = HardwareVersion.Current;

        /// <summary>
        /// CAN interfaces for the device
        /// </summary>
        private Dictionary<CanPort, LCVInterface> cans = new Dictionary<CanPort, LCVInterface>();

        /// <summary>
        /// Gets the CAN interface
        /// </summary>
        /// <param name="port"></param>
        /// <returns></returns>
        public LCVInterface GetCANInterface(CanPort port)
        {
            // A port never passed to DetectType or SetCANInterface has no map entry, and it reads
            // the same as one explicitly reset to NotLCV.
            LCVInterface i;

            // TryGetValue avoids the KeyNotFoundException that the indexer would throw for an
            // unseen port.
            if (!cans.TryGetValue(port, out i))
            {
                //If they port didn't exist, return NotLCV
                return LCVInterface.NotLCV;
            }
            return i;
        }

        /// <summary>
        /// Sets the CAN interface
        /// </summary>
        /// <param name="port"></param>
        /// <returns></returns>
        public void SetCANInterface(CanPort port, LCVInterface iface)
        {
            // Overwrites any earlier interface for the port, and raises the event even when the
            // value has not changed. It raises ManufacturersChanged rather than GroupsChanged
            // because the set of interfaces decides, through isInterface, which groups count as
            // valid and so which manufacturers the Manufacturers list offers.
            cans[port] = iface;

            //Fire updated event
            this.ManufacturersChanged?.Invoke(this, new EventArgs());
        }
        
        /// <summary>
        /// Sets the current manufacturer from its enum name. It does not check that the
        /// manufacturer has any valid group, and it leaves groupName as it was; GetGroupName later
        /// falls back to this manufacturer's first valid group when the old name does not belong to
        /// it.
        /// </summary>
        public void SetCANManufacturer(string name)
        {
            // A null name leaves everything unchanged and raises no event.
            if (name == null)
                return;

            // Enum.Parse is case-sensitive here. It also accepts a numeric string, so "10" selects
            // Truck. An unknown name throws ArgumentException before mnf changes or GroupsChanged
            // fires.
            this.mnf = (Mnf)Enum.Parse(typeof(Mnf), name);

            //Fire changed event
            this.GroupsChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Checks if any of the ports uses the specified interface
        /// </summary>
        /// <param name="iface"></param>
        /// <returns></returns>
        private bool isInterface(LCVInterface iface) => cans.Values.Contains(iface);

        /// <summary>
        /// Decides whether a group is offered on this device. Its type must accept the current
        /// HardwareVersion, and, unless ignoreIface is true, at least one port (any port, not a
        /// particular one) must already carry the interface that type needs. Example: an LCV5 group
        /// on HW.HCV5 is valid only once some port maps to LCV; while every port is HCV or NotLCV
        /// it is filtered out.
        /// </summary>
        private bool isValidGroup(LCVGroup g, bool ignoreIface = false)
        {
            // Each branch except TcoLCV checks the same hardware set as the matching case in
            // DetectType and requires the interface DetectType would assign. Changing a hardware
            // list in one method without the other therefore splits detection from what the lists
            // offer.
            switch (g.Type)
            {
                // TcoLCV is judged by IsTcoHCV here, not by the six-version list DetectType uses,
                // and it needs an LCV port.
                case LCVType.TcoLCV:
                    return this.HardwareVersion.IsTcoHCV() && (ignoreIface || isInterface(LCVInterface.LCV));
                // LCV groups need IsTcoAny and an LCV port.
                case LCVType.LCV:
                    return this.HardwareVersion.IsTcoAny() && (ignoreIface || isInterface(LCVInterface.LCV));
                // HCV groups need one of the eight versions and an HCV port. Example: on
                // HW.Tco4HCV with one port at HCV, Truck2 through Truck6 pass, while the HCV5
                // Truck entries fail on hardware.
                case LCVType.HCV:
                    return this.HardwareVersion.IsAnyOf(
                        HW.Pro4, 
                        HW.Tco4HCV, 
                        HW.HCV5, 
                        HW.PRO5, 
                        HW.FTE, 
                        HW.HCV5Lite,
                        HW.Ftx,
                        HW.Smart5) && (ignoreIface || isInterface(LCVInterface.HCV));
                // LCV5 groups need one of the seven versions and an LCV port.
                case LCVType.LCV5:
                    return this.HardwareVersion.IsAnyOf(
                        HW.LCV5, 
                        HW.HCV5, 
                        HW.SM5, 
                        HW.FTE, 
                        HW.HCV5Lite,
                        HW.Ftx,
                        HW.Smart5) && (ignoreIface || isInterface(LCVInterface.LCV));
                // HCV5 groups need one of the six versions and an HCV port.
                case LCVType.HCV5:
                    return this.HardwareVersion.IsAnyOf(
                        HW.HCV5, 
                        HW.PRO5, 
                        HW.FTE, 
                        HW.HCV5Lite, 
                        HW.Ftx, 
                        HW.Smart5) && (ignoreIface || isInterface(LCVInterface.HCV));

                // PRO4 groups need HW.Pro4 and an HCV port.
                case LCVType.PRO4:
                    return this.HardwareVersion.IsAnyOf(HW.Pro4) && (ignoreIface || isInterface(LCVInterface.HCV));
                
                // HCV5Pro4 groups need the HCV5 versions or Pro4, plus an HCV port.
                case LCVType.HCV5Pro4:
                    return this.HardwareVersion.IsAnyOf(
                        HW.HCV5, 
                        HW.PRO5, 
                        HW.FTE, 
                        HW.HCV5Lite, 
                        HW.Pro4, 
                        HW.Ftx, 
                        HW.Smart5) && (ignoreIface || isInterface(LCVInterface.HCV));
                
                // HCV5PRO5 groups need HW.HCV5 or HW.PRO5 and an HCV port.
                case LCVType.HCV5PRO5:
                    return this.HardwareVersion.IsAnyOf(HW.HCV5, HW.PRO5) && (ignoreIface || isInterface(LCVInterface.HCV));
            }

            // Reached only for a type without a case above, such as PLUG5. Such a group then
            // counts as valid on any hardware and with any port interfaces.
            return true;
        }

        /// <summary>
        /// Gets the manufacturers list
        /// </summary>
        public string[] Manufacturers
        {
            get
            {
                // Rebuilt on every read, with one name for each manufacturer that has at least one
                // valid group. The result follows HardwareVersion and the port interfaces, which
                // is why SetCANInterface raises ManufacturersChanged. Every table entry has a type
                // with a case in isValidGroup, so the list is empty until some port has an LCV or
                // HCV interface.
                return (from g in lcvGroups
                        where isValidGroup(g)
                        select g.Manufacturer.ToString()).Distinct().ToArray();
            }
        }

        /// <summary>
        /// Gets the manufacturers list manual, otherwise no LCV manufacturers sorting happen.
        /// </summary>
        public string[] ManufacturersManual
        {
            get
            {
                // Lists every manufacturer that has a table entry, ignoring hardware and ports.
                // Mnf members with no entry in the table never appear.
                return lcvGroups.Select(g => g.Manufacturer.ToString()).Distinct().ToArray();
            }
        }

        /// <summary>
        /// Gets a manufacturer's ID by name
        /// </summary>
        /// <param name="name"></param>
        public static int GetManufByName(string name) => (int)Enum.Parse(typeof(Mnf), name);

        /// <summary>
        /// Maps any name containing "None", not only "None" itself, to 0, which no Mnf member uses;
        /// GetManufNameManual maps 0 back to "None". Other names go to the case-sensitive
        /// Enum.Parse, which throws for an unknown name. A null name throws at Contains.
        /// </summary>
        public static int GetManufByNameManual(string name)
        {
            if (name.Contains("None"))
                return 0;
            return (int)Enum.Parse(typeof(Mnf), name);
        }

        /// <summary>
        /// The cast is not checked. An integer that is not a member gives its digits, so 0 gives
        /// "0" here where GetManufNameManual gives "None".
        /// </summary>
        public static string GetManufName(int manuf) => ((Mnf)manuf).ToString();
        /// <summary>
        /// Counterpart of GetManufByNameManual for the 0 value; every other integer behaves as in
        /// GetManufName.
        /// </summary>
        public static string GetManufNameManual(int manuf) {
            if (manuf == 0)
                return "None";
            return ((Mnf)manuf).ToString();
        }
        /// <summary>
        /// Matches the name case-insensitively against the manufacturers valid right now and
        /// returns the list's own spelling. Example: "truck" gives "Truck" only while some Truck
        /// group passes isValidGroup; otherwise the result is null. A null name throws at ToLower.
        /// </summary>
        public string GetManufacturer(string name)
        {
            return this.Manufacturers.FirstOrDefault(m => m.ToLower() == name.ToLower());
        }

        /// <summary>
        /// Gets the Manufacturer
        /// </summary>
        /// <returns>Manufacturer</returns>
        public string GetManufacturer()
        {
            //Filter groups by connected devices and mark
            if (this.mnf.HasValue && lcvGroups.Exists(g => 
            { 
                // The stored manufacturer is kept only if at least one of its groups is valid
                // under the current hardware and port interfaces. A stored manufacturer whose
                // groups all need an interface no port has is passed over without being cleared.
                if (isValidGroup(g))
                {
                    // Comparing against the nullable mnf is false when mnf is null, but the
                    // HasValue check above already skips this search in that case.
                    return g.Manufacturer == this.mnf;
                }
                return false;
            }))
                return this.mnf.Value.ToString();

            // Falls back to the manufacturer of the first valid entry in table order, and does not
            // store it in mnf. Example: on HW.Pro4 with one port at HCV, every entry ahead of the
            // EV_Bus block needs an LCV port, so the result is "EV_Bus".
            LCVGroup g = lcvGroups.FirstOrDefault(x => isValidGroup(x));

            // Null when no group is valid, for example before any port has an LCV or HCV
            // interface.
            return g?.Manufacturer.ToString();
        }

        /// <summary>
        /// Gets the group ID by name
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public int GetIDByName(string name) => 
            lcvGroups.First(g => g.Name.Equals(name, StringComparison.OrdinalIgnoreCase)).Id;

        /// <summary>
        /// Gets the group name
        /// </summary>
        /// <returns>Group name</returns>
        public string GetGroupName()
        {
            // First choice is the stored groupName, if a valid group of the stored manufacturer
            // has exactly that name; the == comparison is case-sensitive. When mnf is null nothing
            // matches, because comparing an enum with a null nullable gives false.
            if (lcvGroups.Exists(g => 
            {
                if (isValidGroup(g))
                {
                    return g.Manufacturer == this.mnf && g.Name == this.groupName;
                }
                return false;
            }))
                return this.groupName;

            // Fallback is the first valid group of the stored manufacturer in table order, and it
            // is not written back to groupName. Example: mnf Truck and groupName "Truck8" on
            // HW.Pro4 with an HCV port. Truck8 (HCV5) is not valid there and Truck1 (TcoLCV) needs
            // an LCV port, so the result is "Truck2".
            LCVGroup g = lcvGroups.FirstOrDefault(x => 
            {
                if (isValidGroup(x))
                {
                    return x.Manufacturer == this.mnf;
                }
                return false;
            });

            // Null when mnf is unset or the manufacturer has no valid group.
            return g?.Name;
        }

        /// <summary>
        /// Sets the group name
        /// </summary>
        /// <param name="name"></param>
        public void SetGroupName(string name)
        {
            // Accepts the name only when it exactly names a valid group of the stored
            // manufacturer; any other name is ignored without notice, and no event fires either
            // way. Because the check uses mnf, call SetCANManufacturer first when switching to a
            // group of another manufacturer.
            if (lcvGroups.Exists(g => 
            {
                if (isValidGroup(g))
                {
                    return g.Manufacturer == this.mnf && g.Name == name;
                }
                return false;
            }))
                this.groupName = name;
        }

        /// <summary>
        /// Gets the groups
        /// </summary>
        /// <returns></returns>
        public string[] Groups
        {
            get
            {
                // Returns an empty array rather than null while no manufacturer is selected, so
                // callers can bind it directly.
                if (!this.mnf.HasValue)
                    return new string[0];
                // Gives the names of the stored manufacturer's valid groups in table order. The
                // array is rebuilt on each read, so it changes with HardwareVersion and port
                // interfaces too, not only when GroupsChanged fires.
                return (from g in lcvGroups where g.Manufacturer == this.mnf.Value && isValidGroup(g) select g.Name).ToArray();
            }
        }

        /// <summary>
        /// Gets the ID of a group by name
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public int GetGroupByName(string name)
        {
            // Searches every manufacturer with no validity check, so the first entry whose name
            // matches case-insensitively wins.
            try
            {
                return lcvGroups.First(g => g.Name.ToLower() == name.ToLower()).Id;
            } catch
            {
                // The catch turns both a missing name (First throws) and a null argument (ToLower
                // throws) into 0. Table ids start at 1, so 0 is never a real group id.
                return 0;
            }
        }

        /// <summary>
        /// Gets the ID of a group by name with manufacturer
        /// </summary>
        /// <param name="mnf"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public int GetGroupByName(string mnf, string name)
        {
            // Like the one-argument overload, but limited to the named manufacturer, compared
            // through its lower-cased enum name, and to groups valid right now.
            try
            {
                return lcvGroups.First(g => g.Name.ToLower() == name.ToLower() && g.Manufacturer.ToString().ToLower() == mnf.ToLower() && isValidGroup(g)).Id;
            } catch
            {
                // Returns 0 for no match, a group not valid now, or a null argument.
                return 0;
            }
        }

        /// <summary>
        /// Gets the group name by Id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetGroupName(int id) => lcvGroups.First(g => g.Manufacturer == mnf.Value && g.Id == id).Name;

        /// <summary>
        /// Gets the group name by manufacturer and group name
        /// </summary>
        /// <param name="mnf"></param>
        /// <param name="group"></param>
        /// <returns></returns>
        public string GetGroupName(string mnf, string group) => lcvGroups.FirstOrDefault(g => g.Manufacturer.ToString().ToLower() == mnf.ToLower() && g.Name.ToLower() == group.ToLower())?.Name;

        /// <summary>
        /// Gets the group name by id and manuf id
        /// </summary>
        /// <param name="mnf"></param>
        /// <param name="groupId"></param>
        public static string GetGroupName(int mnf, int groupId) => lcvGroups.FirstOrDefault(g => (int)g.Manufacturer == mnf && g.Id == groupId)?.Name;

        /// <summary>
        /// Tags each table entry with the rule DetectType and isValidGroup apply: which hardware
        /// versions accept the group and which interface its port gets. LCV, TcoLCV, LCV5 and PLUG5
        /// map to the LCV interface; HCV, PRO4, HCV5Pro4, HCV5 and HCV5PRO5 map to HCV. The enum is
        /// private, so callers only ever see the resulting interface.
        /// </summary>
        private enum LCVType
        {
            /// <summary>
            /// Accepted wherever IsTcoAny is true.
            /// </summary>
            LCV,
            /// <summary>
            /// Accepted on eight hardware versions, the widest HCV set, including Pro4 and Tco4HCV.
            /// </summary>
            HCV,
            /// <summary>
            /// Accepted on Pro4 alone.
            /// </summary>
            PRO4,
            /// <summary>
            /// Checked against a version list in DetectType and against IsTcoHCV in isValidGroup.
            /// </summary>
            TcoLCV,
            /// <summary>
            /// The only type whose list includes the LCV5 and SM5 hardware.
            /// </summary>
            LCV5,
            /// <summary>
            /// The HCV5 set widened by Pro4.
            /// </summary>
            HCV5Pro4,
            /// <summary>
            /// The HCV set without Pro4 and Tco4HCV.
            /// </summary>
            HCV5,
            /// <summary>
            /// Detected only on Ftx hardware; isValidGroup has no case for it and accepts it
            /// everywhere.
            /// </summary>
            PLUG5,
            /// <summary>
            /// Limited to the HCV5 and PRO5 hardware.
            /// </summary>
            HCV5PRO5
        }

        /// <summary>
        /// Manufacturer ids. The integer value is what DetectType's mnfId, the static int helpers
        /// and the static GetGroupName compare against. The member name is what the string lists
        /// show and what Enum.Parse accepts. Values are set explicitly and do not follow
        /// declaration order, so reordering members changes nothing, but renumbering one changes
        /// which entries an id selects.
        /// </summary>
        public enum Mnf
        {
            AlfaRomeo = 42,
            BMW = 14,
            Brilliance = 36,
            Changan = 35,
            Chery = 38,
            Chrysler = 19,
            Citroen = 3,
            CLAAS = 25,
            Dacia = 44,
            DIECI = 46,
            /// <summary>
            /// The underscore is part of the name that the lists show and that Enum.Parse expects.
            /// </summary>
            EV_Bus = 48,
            FAW = 39,
            FIAT = 5,
            Ford = 4,
            Geely = 37,
            Honda = 16,
            Hyundai = 11,
            Hitachi = 33,
            Infiniti = 31,
            Isuzu = 20,
            Jaguar = 30,
            Jeep = 43,
            Kia = 29,
            Komatsu = 23,
            LandRover = 27,
            Lexus = 12,
            Lifan = 40,
            Linde = 32,
            Mahindra = 58,
            Mazda = 22,
            Mercedes = 2,
            Mini = 41,
            Mitsubishi = 17,
            Nissan = 15,
            OPEL = 6,
            Peugeot = 45,
            Porsche = 28,
            Rangerover = 24,
            Renault = 7,
            Saab = 26,
            Saic = 49,
            SsangYong = 21,
            Subaru = 18,
            Suzuki = 34,
            Tata = 57,
            Tesla = 47,
            Toyota = 8,
            /// <summary>
            /// Its table entries are all TcoLCV, so they are offered only with an LCV port.
            /// </summary>
            Tractor = 9,
            /// <summary>
            /// The only manufacturer whose entries use every HCV-interface type except PRO4, plus
            /// one TcoLCV group.
            /// </summary>
            Truck = 10,
            VAG = 1,
            Volvo = 13,
            JAC = 50,
            BYD = 51,
            MG = 52,
            XPENG = 53,
            Proton = 54,
            Iveco = 55,
            GWM = 56,
            /// <summary>
            /// Has the same value, 49, as an earlier member, so both names parse to the same id and
            /// select the same entries; the table itself only uses the earlier name.
            /// </summary>
            SAIC = 49,
            Voyah = 59,
        }

        /// <summary>
        /// Static and shared by every instance; readonly fixes only the reference, and the list is
        /// only read in this class. Each entry is manufacturer, display name, id and type. Ids
        /// start at 1 within each manufacturer and may skip numbers, so they are not list
        /// positions. Every lookup takes the first match, so table order decides the fallbacks in
        /// GetManufacturer and GetGroupName.
        /// </summary>
        private static readonly List<LCVGroup> lcvGroups = new List<LCVGroup>() {
                    // BMW 14
                    new LCVGroup(Mnf.BMW, "BMW1", 1, LCVType.LCV),
                    new LCVGroup(Mnf.BMW, "BMW2", 2, LCVType.LCV),
                    new LCVGroup(Mnf.BMW, "BMW3", 3, LCVType.LCV),
                    new LCVGroup(Mnf.BMW, "BMW4", 4, LCVType.LCV),
                    new LCVGroup(Mnf.BMW, "BMW5", 5, LCVType.LCV),
                    new LCVGroup(Mnf.BMW, "BMW6", 6, LCVType.LCV),
                    new LCVGroup(Mnf.BMW, "BMW7", 7, LCVType.LCV),
                    new LCVGroup(Mnf.BMW, "BMW8", 8, LCVType.LCV5),
                    new LCVGroup(Mnf.BMW, "BMW9", 9, LCVType.LCV5),
                    new LCVGroup(Mnf.BMW, "BMW10", 10, LCVType.LCV5),
                    new LCVGroup(Mnf.BMW, "BMW11", 11, LCVType.LCV5),
                    new LCVGroup(Mnf.BMW, "BMW12", 12, LCVType.LCV5),
                    new LCVGroup(Mnf.BMW, "BMW13", 13, LCVType.LCV5),
                    new LCVGroup(Mnf.BMW, "BMW14", 14, LCVType.LCV5),
                    new LCVGroup(Mnf.BMW, "BMW15", 15, LCVType.LCV5),
                    new LCVGroup(Mnf.BMW, "BMW16", 16, LCVType.LCV5),
                    new LCVGroup(Mnf.BMW, "BMW17", 17, LCVType.LCV5),
                    new LCVGroup(Mnf.BMW, "BMW18", 18, LCVType.LCV5),
                    new LCVGroup(Mnf.BMW, "BMW19", 19, LCVType.LCV5),
                    new LCVGroup(Mnf.BMW, "BMW20", 20, LCVType.LCV5),
                    new LCVGroup(Mnf.BMW, "BMW21", 21, LCVType.LCV5),
                    new LCVGroup(Mnf.BMW, "BMW22", 22, LCVType.LCV5),
                    new LCVGroup(Mnf.BMW, "BMW23", 23, LCVType.LCV5),
                    new LCVGroup(Mnf.BMW, "BMW24", 24, LCVType.LCV5),
                    new LCVGroup(Mnf.BMW, "BMW25", 25, LCVType.LCV5),

                    // BYD 51
                    new LCVGroup(Mnf.BYD, "BYD1", 1, LCVType.LCV5),
                    new LCVGroup(Mnf.BYD, "BYD2", 2, LCVType.LCV5),
                    new LCVGroup(Mnf.BYD, "BYD3", 3, LCVType.LCV5),
                    new LCVGroup(Mnf.BYD, "BYD4", 4, LCVType.LCV5),
                    new LCVGroup(Mnf.BYD, "BYD5", 5, LCVType.LCV5),
                    new LCVGroup(Mnf.BYD, "BYD6", 6, LCVType.LCV5),
                    new LCVGroup(Mnf.BYD, "BYD7", 7, LCVType.LCV5),

                    // Brilliance 36
                    new LCVGroup(Mnf.Brilliance, "Brilliance1", 1, LCVType.LCV),
                    
                    // Changan 35
                    new LCVGroup(Mnf.Changan, "Changan1", 1, LCVType.LCV),
                    new LCVGroup(Mnf.Changan, "Changan2", 2, LCVType.LCV5),

                    // Chery 38
                    new LCVGroup(Mnf.Chery, "Chery1", 1, LCVType.LCV),
                    new LCVGroup(Mnf.Chery, "Chery2", 2, LCVType.LCV),
                    new LCVGroup(Mnf.Chery, "Chery3", 3, LCVType.LCV),
                    new LCVGroup(Mnf.Chery, "Chery4", 4, LCVType.LCV5),
                    new LCVGroup(Mnf.Chery, "Chery5", 5, LCVType.LCV5),
                    new LCVGroup(Mnf.Chery, "Chery6", 6, LCVType.LCV5),
                    new LCVGroup(Mnf.Chery, "Chery7", 7, LCVType.LCV5),
                    new LCVGroup(Mnf.Chery, "Chery8", 8, LCVType.LCV5),
                    new LCVGroup(Mnf.Chery, "Chery9", 9, LCVType.LCV5),
                    new LCVGroup(Mnf.Chery, "Chery10", 10, LCVType.LCV5),

                    // Chrysler 19
                    new LCVGroup(Mnf.Chrysler, "Chrysler1", 1, LCVType.LCV),
                    new LCVGroup(Mnf.Chrysler, "Chrysler2", 2, LCVType.LCV),
                    new LCVGroup(Mnf.Chrysler, "Chrysler3", 3, LCVType.LCV),
                    new LCVGroup(Mnf.Chrysler, "Chrysler4", 4, LCVType.LCV),
                    new LCVGroup(Mnf.Chrysler, "Chrysler5", 5, LCVType.LCV),
                    new LCVGroup(Mnf.Chrysler, "Chrysler6", 6, LCVType.LCV5),
                    new LCVGroup(Mnf.Chrysler, "Chrysler7", 7, LCVType.LCV5),
                    new LCVGroup(Mnf.Chrysler, "Chrysler8", 8, LCVType.LCV5),

                    // Citroen 3
                    new LCVGroup(Mnf.Citroen, "Citroen1", 1, LCVType.LCV),	
                    new LCVGroup(Mnf.Citroen, "Citroen2", 2, LCVType.LCV),
                    new LCVGroup(Mnf.Citroen, "Citroen3", 3, LCVType.LCV),
                    new LCVGroup(Mnf.Citroen, "Citroen4", 4, LCVType.LCV),
                    new LCVGroup(Mnf.Citroen, "Citroen5", 5, LCVType.LCV),
                    new LCVGroup(Mnf.Citroen, "Citroen6", 6, LCVType.LCV),
                    new LCVGroup(Mnf.Citroen, "Citroen7", 7, LCVType.LCV),
                    new LCVGroup(Mnf.Citroen, "Citroen8", 8, LCVType.LCV),
                    new LCVGroup(Mnf.Citroen, "Citroen9", 9, LCVType.LCV),
                    new LCVGroup(Mnf.Citroen, "Citroen10", 10, LCVType.LCV),
                    new LCVGroup(Mnf.Citroen, "Citroen11", 11, LCVType.LCV),
                    new LCVGroup(Mnf.Citroen, "Citroen12", 12, LCVType.LCV),
                    new LCVGroup(Mnf.Citroen, "Citroen13", 13, LCVType.LCV5),
                    new LCVGroup(Mnf.Citroen, "Citroen14", 14, LCVType.LCV5),
                    new LCVGroup(Mnf.Citroen, "Citroen15", 15, LCVType.LCV5),
                    new LCVGroup(Mnf.Citroen, "Citroen16", 16, LCVType.LCV5),
                    new LCVGroup(Mnf.Citroen, "Citroen17", 17, LCVType.LCV5),

                    new LCVGroup(Mnf.CLAAS, "CLAAS1", 1, LCVType.TcoLCV),
                    new LCVGroup(Mnf.CLAAS, "CLAAS2", 2, LCVType.TcoLCV),

                    new LCVGroup(Mnf.DIECI, "DIECI1", 1, LCVType.TcoLCV),

                    new LCVGroup(Mnf.EV_Bus, "EV_Bus1", 1, LCVType.HCV),
                    new LCVGroup(Mnf.EV_Bus, "EV_Bus2", 2, LCVType.HCV),
                    new LCVGroup(Mnf.EV_Bus, "EV_Bus3", 3, LCVType.HCV5),
                    new LCVGroup(Mnf.EV_Bus, "EV_Bus4", 4, LCVType.HCV5),
                    new LCVGroup(Mnf.EV_Bus, "EV_Bus5", 5, LCVType.HCV5),
                    new LCVGroup(Mnf.EV_Bus, "EV_Bus6", 6, LCVType.HCV5),
                    new LCVGroup(Mnf.EV_Bus, "EV_Bus7", 7, LCVType.HCV5),
                    new LCVGroup(Mnf.EV_Bus, "EV_Bus8", 8, LCVType.HCV5),
                    new LCVGroup(Mnf.EV_Bus, "EV_Bus9", 9, LCVType.HCV5),
                    new LCVGroup(Mnf.EV_Bus, "EV_Bus10", 10, LCVType.HCV5),
                    new LCVGroup(Mnf.EV_Bus, "EV_Bus11", 11, LCVType.HCV5),
                    new LCVGroup(Mnf.EV_Bus, "EV_Bus12", 12, LCVType.HCV5),
                    new LCVGroup(Mnf.EV_Bus, "EV_Bus13", 13, LCVType.HCV5),

                    // FAW 39
                    new LCVGroup(Mnf.FAW, "FAW1", 1, LCVType.LCV),
                    new LCVGroup(Mnf.FAW, "FAW2", 2, LCVType.LCV5),
                               
                    // Fiat 5
                    new LCVGroup(Mnf.FIAT, "FIAT1", 1, LCVType.LCV),
                    new LCVGroup(Mnf.FIAT, "FIAT2", 2, LCVType.LCV),
                    new LCVGroup(Mnf.FIAT, "FIAT3", 3, LCVType.LCV),
                    new LCVGroup(Mnf.FIAT, "FIAT4", 4, LCVType.LCV),
                    new LCVGroup(Mnf.FIAT, "FIAT5", 5, LCVType.LCV),
                    new LCVGroup(Mnf.FIAT, "FIAT6", 6, LCVType.LCV),
                    new LCVGroup(Mnf.FIAT, "FIAT7", 7, LCVType.LCV),
                    new LCVGroup(Mnf.FIAT, "FIAT8", 8, LCVType.LCV),
                    new LCVGroup(Mnf.FIAT, "FIAT9", 9, LCVType.LCV),
                    new LCVGroup(Mnf.FIAT, "FIAT10", 10, LCVType.LCV),
                    new LCVGroup(Mnf.FIAT, "FIAT11", 11, LCVType.LCV5),
                    new LCVGroup(Mnf.FIAT, "FIAT12", 12, LCVType.LCV5),
                    new LCVGroup(Mnf.FIAT, "FIAT13", 13, LCVType.LCV5),
                    new LCVGroup(Mnf.FIAT, "FIAT14", 14, LCVType.LCV5),
                    new LCVGroup(Mnf.FIAT, "FIAT15", 15, LCVType.LCV5),
                    new LCVGroup(Mnf.FIAT, "FIAT16", 16, LCVType.LCV5),
                    new LCVGroup(Mnf.FIAT, "FIAT17", 17, LCVType.LCV5),
                    new LCVGroup(Mnf.FIAT, "FIAT18", 18, LCVType.LCV5),
                    new LCVGroup(Mnf.FIAT, "FIAT19", 19, LCVType.LCV5),
                    new LCVGroup(Mnf.FIAT, "FIAT20", 20, LCVType.LCV5),
                    new LCVGroup(Mnf.FIAT, "FIAT21", 21, LCVType.LCV5),
                    new LCVGroup(Mnf.FIAT, "FIAT22", 22, LCVType.LCV5),
                    new LCVGroup(Mnf.FIAT, "FIAT23", 23, LCVType.LCV5),
                    new LCVGroup(Mnf.FIAT, "FIAT24", 24, LCVType.LCV5),
                    new LCVGroup(Mnf.FIAT, "FIAT25", 25, LCVType.LCV5),
                    new LCVGroup(Mnf.FIAT, "FIAT26", 26, LCVType.LCV5),

                    // Ford 4
                    new LCVGroup(Mnf.Ford, "Ford1", 1, LCVType.LCV),  
                    new LCVGroup(Mnf.Ford, "Ford2", 2, LCVType.LCV),
                    new LCVGroup(Mnf.Ford, "Ford3", 3, LCVType.LCV),
                    new LCVGroup(Mnf.Ford, "Ford4", 4, LCVType.LCV),
                    new LCVGroup(Mnf.Ford, "Ford5", 5, LCVType.LCV),
                    new LCVGroup(Mnf.Ford, "Ford6", 6, LCVType.LCV),
                    new LCVGroup(Mnf.Ford, "Ford7", 7, LCVType.LCV),
                    new LCVGroup(Mnf.Ford, "Ford8", 8, LCVType.LCV),
                    new LCVGroup(Mnf.Ford, "Ford9", 9, LCVType.LCV),
                    new LCVGroup(Mnf.Ford, "Ford10", 10, LCVType.LCV),
                    new LCVGroup(Mnf.Ford, "Ford11", 11, LCVType.LCV),
                    new LCVGroup(Mnf.Ford, "Ford12", 12, LCVType.LCV),
                    new LCVGroup(Mnf.Ford, "Ford13", 13, LCVType.LCV),
                    new LCVGroup(Mnf.Ford, "Ford14", 14, LCVType.LCV),
                    new LCVGroup(Mnf.Ford, "Ford15", 15, LCVType.LCV),
                    new LCVGroup(Mnf.Ford, "Ford16", 16, LCVType.LCV),
                    new LCVGroup(Mnf.Ford, "Ford17", 17, LCVType.LCV),
                    new LCVGroup(Mnf.Ford, "Ford18", 18, LCVType.LCV),
                    new LCVGroup(Mnf.Ford, "Ford19", 19, LCVType.LCV),
                    new LCVGroup(Mnf.Ford, "Ford20", 20, LCVType.LCV),
                    new LCVGroup(Mnf.Ford, "Ford21", 21, LCVType.LCV),
                    new LCVGroup(Mnf.Ford, "Ford22", 22, LCVType.LCV),
                    new LCVGroup(Mnf.Ford, "Ford23", 23, LCVType.LCV),
                    new LCVGroup(Mnf.Ford, "Ford24", 24, LCVType.LCV5),
                    new LCVGroup(Mnf.Ford, "Ford25", 25, LCVType.LCV5),
                    new LCVGroup(Mnf.Ford, "Ford26", 26, LCVType.LCV5),
                    new LCVGroup(Mnf.Ford, "Ford27", 27, LCVType.LCV5),
                    new LCVGroup(Mnf.Ford, "Ford28", 28, LCVType.LCV5),
                    new LCVGroup(Mnf.Ford, "Ford29", 29, LCVType.LCV5),
                    new LCVGroup(Mnf.Ford, "Ford30", 30, LCVType.LCV5),
                    new LCVGroup(Mnf.Ford, "Ford31", 31, LCVType.LCV5),
                    new LCVGroup(Mnf.Ford, "Ford32", 32, LCVType.LCV5),
                    new LCVGroup(Mnf.Ford, "Ford33", 33, LCVType.LCV5),
                    new LCVGroup(Mnf.Ford, "Ford34", 34, LCVType.LCV5),
                    new LCVGroup(Mnf.Ford, "Ford35", 35, LCVType.LCV5),
                    new LCVGroup(Mnf.Ford, "Ford36", 36, LCVType.LCV5),
                    new LCVGroup(Mnf.Ford, "Ford37", 37, LCVType.LCV5),
                    new LCVGroup(Mnf.Ford, "Ford38", 38, LCVType.LCV5),
                    new LCVGroup(Mnf.Ford, "Ford39", 39, LCVType.LCV5),
                    new LCVGroup(Mnf.Ford, "Ford40", 40, LCVType.LCV5),
                    new LCVGroup(Mnf.Ford, "Ford41", 41, LCVType.LCV5),
                    new LCVGroup(Mnf.Ford, "Ford42", 42, LCVType.LCV5),
                    new LCVGroup(Mnf.Ford, "Ford43", 43, LCVType.LCV5),
                    new LCVGroup(Mnf.Ford, "Ford44", 44, LCVType.LCV5),
                    new LCVGroup(Mnf.Ford, "Ford45", 45, LCVType.LCV5),
                    new LCVGroup(Mnf.Ford, "Ford46", 46, LCVType.LCV5),
                    new LCVGroup(Mnf.Ford, "Ford47", 47, LCVType.LCV5),
                    new LCVGroup(Mnf.Ford, "Ford48", 48, LCVType.LCV5),
                    new LCVGroup(Mnf.Ford, "Ford49", 49, LCVType.LCV5),
                    new LCVGroup(Mnf.Ford, "Ford50", 50, LCVType.LCV5),

                    // Geely 37

                    new LCVGroup(Mnf.Geely, "Geely1", 1, LCVType.LCV),
                    new LCVGroup(Mnf.Geely, "Geely2", 2, LCVType.LCV5),
                    new LCVGroup(Mnf.Geely, "Geely3", 3, LCVType.LCV5),
                    
                    // Hitachi 33
                    new LCVGroup(Mnf.Hitachi, "Hitachi1", 1, LCVType.TcoLCV),

                    // Honda 16
                    new LCVGroup(Mnf.Honda, "Honda1", 1, LCVType.LCV),
                    new LCVGroup(Mnf.Honda, "Honda2", 2, LCVType.LCV),
                    new LCVGroup(Mnf.Honda, "Honda3", 3, LCVType.LCV5),
                    new LCVGroup(Mnf.Honda, "Honda4", 4, LCVType.LCV5),
                    new LCVGroup(Mnf.Honda, "Honda5", 5, LCVType.LCV5),
                    new LCVGroup(Mnf.Honda, "Honda6", 6, LCVType.LCV5),
                    new LCVGroup(Mnf.Honda, "Honda7", 7, LCVType.LCV5),

                    // Hyundai 11
                    new LCVGroup(Mnf.Hyundai, "Hyundai1", 1, LCVType.LCV),
                    new LCVGroup(Mnf.Hyundai, "Hyundai2", 2, LCVType.LCV),
                    new LCVGroup(Mnf.Hyundai, "Hyundai3", 3, LCVType.LCV),
                    new LCVGroup(Mnf.Hyundai, "Hyundai4", 4, LCVType.LCV),
                    new LCVGroup(Mnf.Hyundai, "Hyundai5", 5, LCVType.LCV),
                    new LCVGroup(Mnf.Hyundai, "Hyundai6", 6, LCVType.LCV),
                    new LCVGroup(Mnf.Hyundai, "Hyundai7", 7, LCVType.LCV),
                    new LCVGroup(Mnf.Hyundai, "Hyundai8", 8, LCVType.LCV),
                    new LCVGroup(Mnf.Hyundai, "Hyundai9", 9, LCVType.LCV),
                    new LCVGroup(Mnf.Hyundai, "Hyundai10", 10, LCVType.LCV),
                    new LCVGroup(Mnf.Hyundai, "Hyundai11", 11, LCVType.LCV),
                    new LCVGroup(Mnf.Hyundai, "Hyundai12", 12, LCVType.LCV),
                    new LCVGroup(Mnf.Hyundai, "Hyundai13", 13, LCVType.LCV),
                    new LCVGroup(Mnf.Hyundai, "Hyundai14", 14, LCVType.LCV),
                    new LCVGroup(Mnf.Hyundai, "Hyundai15", 15, LCVType.LCV5),
                    new LCVGroup(Mnf.Hyundai, "Hyundai16", 16, LCVType.LCV5),
                    new LCVGroup(Mnf.Hyundai, "Hyundai17", 17, LCVType.LCV5),
                    new LCVGroup(Mnf.Hyundai, "Hyundai18", 18, LCVType.LCV5),
                    new LCVGroup(Mnf.Hyundai, "Hyundai19", 19, LCVType.LCV5),
                    new LCVGroup(Mnf.Hyundai, "Hyundai20", 20, LCVType.LCV5),
                    new LCVGroup(Mnf.Hyundai, "Hyundai21", 21, LCVType.LCV5),
                    new LCVGroup(Mnf.Hyundai, "Hyundai22", 22, LCVType.LCV5),
                    new LCVGroup(Mnf.Hyundai, "Hyundai23", 23, LCVType.LCV5),
                    new LCVGroup(Mnf.Hyundai, "Hyundai24", 24, LCVType.LCV5),
                    new LCVGroup(Mnf.Hyundai, "Hyundai25", 25, LCVType.LCV5),
                    new LCVGroup(Mnf.Hyundai, "Hyundai26", 26, LCVType.LCV5),
                    new LCVGroup(Mnf.Hyundai, "Hyundai27", 27, LCVType.LCV5),
                    new LCVGroup(Mnf.Hyundai, "Hyundai28", 28, LCVType.LCV5),
                    new LCVGroup(Mnf.Hyundai, "Hyundai29", 29, LCVType.LCV5),
                    new LCVGroup(Mnf.Hyundai, "Hyundai30", 30, LCVType.LCV5),
                    new LCVGroup(Mnf.Hyundai, "Hyundai31", 31, LCVType.LCV5),
                    new LCVGroup(Mnf.Hyundai, "Hyundai32", 32, LCVType.LCV5),
                    new LCVGroup(Mnf.Hyundai, "Hyundai33", 33, LCVType.LCV5),
                    new LCVGroup(Mnf.Hyundai, "Hyundai34", 34, LCVType.LCV5),
                    new LCVGroup(Mnf.Hyundai, "Hyundai35", 35, LCVType.LCV5),
                    new LCVGroup(Mnf.Hyundai, "Hyundai36", 36, LCVType.LCV5),
                    new LCVGroup(Mnf.Hyundai, "Hyundai37", 37, LCVType.LCV5),
                    new LCVGroup(Mnf.Hyundai, "Hyundai38", 38, LCVType.LCV5),
                    new LCVGroup(Mnf.Hyundai, "Hyundai39", 39, LCVType.LCV5),
                    new LCVGroup(Mnf.Hyundai, "Hyundai40", 40, LCVType.LCV5),
                    new LCVGroup(Mnf.Hyundai, "Hyundai41", 41, LCVType.LCV5),
                    new LCVGroup(Mnf.Hyundai, "Hyundai43", 43, LCVType.LCV5),
                    new LCVGroup(Mnf.Hyundai, "Hyundai44", 44, LCVType.LCV5),
                    new LCVGroup(Mnf.Hyundai, "Hyundai45", 45, LCVType.LCV5),
                    new LCVGroup(Mnf.Hyundai, "Hyundai46", 46, LCVType.LCV5),
                    new LCVGroup(Mnf.Hyundai, "Hyundai47", 47, LCVType.LCV5),
                                
                    // Infiniti 31
                    new LCVGroup(Mnf.Infiniti, "Infiniti1", 1, LCVType.LCV),
                    new LCVGroup(Mnf.Infiniti, "Infiniti2", 2, LCVType.LCV5),
                    new LCVGroup(Mnf.Infiniti, "Infiniti3", 3, LCVType.LCV5),

                    // Isuzu 20
                    new LCVGroup(Mnf.Isuzu, "Isuzu1", 1, LCVType.LCV),
                    new LCVGroup(Mnf.Isuzu, "Isuzu2", 2, LCVType.LCV5),

                    // Jaguar 30
                    new LCVGroup(Mnf.Jaguar, "Jaguar1", 1, LCVType.LCV),
                    new LCVGroup(Mnf.Jaguar, "Jaguar2", 2, LCVType.LCV),

                    // JAC 50
                    new LCVGroup(Mnf.JAC, "JAC1", 1, LCVType.LCV5),
                    new LCVGroup(Mnf.JAC, "JAC2", 2, LCVType.LCV5),
                    new LCVGroup(Mnf.JAC, "JAC3", 3, LCVType.LCV5),

                    // Kia 29
                    new LCVGroup(Mnf.Kia, "Kia1", 1, LCVType.LCV),
                    new LCVGroup(Mnf.Kia, "Kia2", 2, LCVType.LCV),
                    new LCVGroup(Mnf.Kia, "Kia3", 3, LCVType.LCV),
                    new LCVGroup(Mnf.Kia, "Kia4", 4, LCVType.LCV),
                    new LCVGroup(Mnf.Kia, "Kia5", 5, LCVType.LCV),
                    new LCVGroup(Mnf.Kia, "Kia6", 6, LCVType.LCV),
                    new LCVGroup(Mnf.Kia, "Kia7", 7, LCVType.LCV),
                    new LCVGroup(Mnf.Kia, "Kia8", 8, LCVType.LCV),
                    new LCVGroup(Mnf.Kia, "Kia9", 9, LCVType.LCV),
                    new LCVGroup(Mnf.Kia, "Kia10", 10, LCVType.LCV),
                    new LCVGroup(Mnf.Kia, "Kia11", 11, LCVType.LCV),
                    new LCVGroup(Mnf.Kia, "Kia12", 12, LCVType.LCV5),
                    new LCVGroup(Mnf.Kia, "Kia13", 13, LCVType.LCV5),
                    new LCVGroup(Mnf.Kia, "Kia14", 14, LCVType.LCV5),
                    new LCVGroup(Mnf.Kia, "Kia15", 15, LCVType.LCV5),
                    new LCVGroup(Mnf.Kia, "Kia16", 16, LCVType.LCV5),
                    new LCVGroup(Mnf.Kia, "Kia17", 17, LCVType.LCV5),
                    new LCVGroup(Mnf.Kia, "Kia18", 18, LCVType.LCV5),
                    new LCVGroup(Mnf.Kia, "Kia19", 19, LCVType.LCV5),
                    new LCVGroup(Mnf.Kia, "Kia20", 20, LCVType.LCV5),
                    new LCVGroup(Mnf.Kia, "Kia21", 21, LCVType.LCV5),
                    new LCVGroup(Mnf.Kia, "Kia22", 22, LCVType.LCV5),
                    new LCVGroup(Mnf.Kia, "Kia23", 23, LCVType.LCV5),
                    new LCVGroup(Mnf.Kia, "Kia24", 24, LCVType.LCV5),
                    new LCVGroup(Mnf.Kia, "Kia25", 25, LCVType.LCV5),
                    new LCVGroup(Mnf.Kia, "Kia26", 26, LCVType.LCV5),
                    new LCVGroup(Mnf.Kia, "Kia27", 27, LCVType.LCV5),
                    new LCVGroup(Mnf.Kia, "Kia28", 28, LCVType.LCV5),

                    // Komatsu 23
                    new LCVGroup(Mnf.Komatsu, "Komatsu1", 1, LCVType.TcoLCV),
                    new LCVGroup(Mnf.Komatsu, "Komatsu2", 2, LCVType.LCV5),

                    // LandRover 27
                    new LCVGroup(Mnf.LandRover, "LandRover1", 1, LCVType.LCV),
                    new LCVGroup(Mnf.LandRover, "LandRover2", 2, LCVType.LCV),
                    new LCVGroup(Mnf.LandRover, "LandRover3", 3, LCVType.LCV),
                    new LCVGroup(Mnf.LandRover, "LandRover4", 4, LCVType.LCV),
                    new LCVGroup(Mnf.LandRover, "LandRover5", 5, LCVType.LCV5),
                    new LCVGroup(Mnf.LandRover, "LandRover6", 6, LCVType.LCV5),

                    // Lexus 12
                    new LCVGroup(Mnf.Lexus, "Lexus1", 1, LCVType.LCV),
                    new LCVGroup(Mnf.Lexus, "Lexus2", 2, LCVType.LCV),
                    new LCVGroup(Mnf.Lexus, "Lexus3", 3, LCVType.LCV),
                    new LCVGroup(Mnf.Lexus, "Lexus4", 4, LCVType.LCV),
                    new LCVGroup(Mnf.Lexus, "Lexus5", 5, LCVType.LCV),
                    new LCVGroup(Mnf.Lexus, "Lexus6", 6, LCVType.LCV),
                    new LCVGroup(Mnf.Lexus, "Lexus7", 7, LCVType.LCV),
                    new LCVGroup(Mnf.Lexus, "Lexus8", 8, LCVType.LCV5),
                    new LCVGroup(Mnf.Lexus, "Lexus9", 9, LCVType.LCV5),
                    new LCVGroup(Mnf.Lexus, "Lexus10", 10, LCVType.LCV5),
                    new LCVGroup(Mnf.Lexus, "Lexus11", 11, LCVType.LCV5),
                    new LCVGroup(Mnf.Lexus, "Lexus12", 12, LCVType.LCV5),
                    new LCVGroup(Mnf.Lexus, "Lexus13", 13, LCVType.LCV5),

                    // Lifan 40
                    new LCVGroup(Mnf.Lifan, "Lifan1", 1, LCVType.LCV),

                    // Linde 32
                    new LCVGroup(Mnf.Linde, "Linde1", 1, LCVType.LCV),

                    // Mahindra 58
                    new LCVGroup(Mnf.Mahindra, "Mahindra1", 1, LCVType.LCV5),

                    // Mazda 22
                    new LCVGroup(Mnf.Mazda, "Mazda1", 1, LCVType.LCV),
                    new LCVGroup(Mnf.Mazda, "Mazda2", 2, LCVType.LCV),
                    new LCVGroup(Mnf.Mazda, "Mazda3", 3, LCVType.LCV),
                    new LCVGroup(Mnf.Mazda, "Mazda4", 4, LCVType.LCV),
                    new LCVGroup(Mnf.Mazda, "Mazda5", 5, LCVType.LCV5),
                    new LCVGroup(Mnf.Mazda, "Mazda6", 6, LCVType.LCV5),
                    new LCVGroup(Mnf.Mazda, "Mazda7", 7, LCVType.LCV5),

                    // Mercedes 2
                    new LCVGroup(Mnf.Mercedes, "Mercedes1", 1, LCVType.LCV),
                    new LCVGroup(Mnf.Mercedes, "Mercedes2", 2, LCVType.HCV),
                    new LCVGroup(Mnf.Mercedes, "Mercedes3", 3, LCVType.LCV),
                    new LCVGroup(Mnf.Mercedes, "Mercedes4", 4, LCVType.LCV),
                    new LCVGroup(Mnf.Mercedes, "Mercedes5", 5, LCVType.LCV),
                    new LCVGroup(Mnf.Mercedes, "Mercedes6", 6, LCVType.HCV),
                    new LCVGroup(Mnf.Mercedes, "Mercedes7", 7, LCVType.LCV),
                    new LCVGroup(Mnf.Mercedes, "Mercedes8", 8, LCVType.LCV),
                    new LCVGroup(Mnf.Mercedes, "Mercedes9", 9, LCVType.LCV),
                    new LCVGroup(Mnf.Mercedes, "Mercedes10", 10, LCVType.LCV),
                    new LCVGroup(Mnf.Mercedes, "Mercedes11", 11, LCVType.HCV),
                    new LCVGroup(Mnf.Mercedes, "Mercedes12", 12, LCVType.LCV),
                    new LCVGroup(Mnf.Mercedes, "Mercedes13", 13, LCVType.LCV),
                    new LCVGroup(Mnf.Mercedes, "Mercedes14", 14, LCVType.LCV),
                    new LCVGroup(Mnf.Mercedes, "Mercedes15", 15, LCVType.LCV),
                    new LCVGroup(Mnf.Mercedes, "Mercedes16", 16, LCVType.LCV),
                    new LCVGroup(Mnf.Mercedes, "Mercedes17", 17, LCVType.HCV),
                    new LCVGroup(Mnf.Mercedes, "Mercedes18", 18, LCVType.HCV),
                    new LCVGroup(Mnf.Mercedes, "Mercedes19", 19, LCVType.HCV),
                    new LCVGroup(Mnf.Mercedes, "Mercedes20", 20, LCVType.LCV),
                    new LCVGroup(Mnf.Mercedes, "Mercedes21", 21, LCVType.HCV),
                    new LCVGroup(Mnf.Mercedes, "Mercedes22", 22, LCVType.HCV),
                    new LCVGroup(Mnf.Mercedes, "Mercedes23", 23, LCVType.HCV),
                    new LCVGroup(Mnf.Mercedes, "Mercedes24", 24, LCVType.LCV5),
                    new LCVGroup(Mnf.Mercedes, "Mercedes25", 25, LCVType.LCV5),
                    new LCVGroup(Mnf.Mercedes, "Mercedes26", 26, LCVType.LCV5),
                    new LCVGroup(Mnf.Mercedes, "Mercedes27", 27, LCVType.LCV5),
                    new LCVGroup(Mnf.Mercedes, "Mercedes28", 28, LCVType.LCV5),
                    new LCVGroup(Mnf.Mercedes, "Mercedes29", 29, LCVType.LCV5),
                    new LCVGroup(Mnf.Mercedes, "Mercedes30", 30, LCVType.LCV5),
                    new LCVGroup(Mnf.Mercedes, "Mercedes31", 31, LCVType.LCV5),
                    new LCVGroup(Mnf.Mercedes, "Mercedes32", 32, LCVType.LCV5),
                    new LCVGroup(Mnf.Mercedes, "Mercedes33", 33, LCVType.LCV5),
                    new LCVGroup(Mnf.Mercedes, "Mercedes34", 34, LCVType.LCV5),
                    new LCVGroup(Mnf.Mercedes, "Mercedes35", 35, LCVType.LCV5),
                    new LCVGroup(Mnf.Mercedes, "Mercedes36", 36, LCVType.LCV5),
                    new LCVGroup(Mnf.Mercedes, "Mercedes37", 37, LCVType.LCV5),
                    new LCVGroup(Mnf.Mercedes, "Mercedes38", 38, LCVType.HCV5),
                    new LCVGroup(Mnf.Mercedes, "Mercedes39", 39, LCVType.HCV5),
                    new LCVGroup(Mnf.Mercedes, "Mercedes40", 40, LCVType.HCV5),
                    new LCVGroup(Mnf.Mercedes, "Mercedes41", 41, LCVType.LCV5),
                    new LCVGroup(Mnf.Mercedes, "Mercedes42", 42, LCVType.LCV5),
                    new LCVGroup(Mnf.Mercedes, "Mercedes43", 43, LCVType.LCV5),
                    new LCVGroup(Mnf.Mercedes, "Mercedes44", 44, LCVType.HCV5),
                    new LCVGroup(Mnf.Mercedes, "Mercedes45", 45, LCVType.LCV5),
                    new LCVGroup(Mnf.Mercedes, "Mercedes46", 46, LCVType.HCV5),

                    // Mini 41
                    new LCVGroup(Mnf.Mini, "Mini1", 1, LCVType.LCV),

                    // Mitsubishi 17
                    new LCVGroup(Mnf.Mitsubishi, "Mitsubishi1", 1, LCVType.LCV),
                    new LCVGroup(Mnf.Mitsubishi, "Mitsubishi2", 2, LCVType.LCV),
                    new LCVGroup(Mnf.Mitsubishi, "Mitsubishi3", 3, LCVType.LCV),
                    new LCVGroup(Mnf.Mitsubishi, "Mitsubishi4", 4, LCVType.LCV),
                    new LCVGroup(Mnf.Mitsubishi, "Mitsubishi5", 5, LCVType.LCV),
                    new LCVGroup(Mnf.Mitsubishi, "Mitsubishi6", 6, LCVType.LCV),
                    new LCVGroup(Mnf.Mitsubishi, "Mitsubishi7", 7, LCVType.LCV),
                    new LCVGroup(Mnf.Mitsubishi, "Mitsubishi8", 8, LCVType.LCV),
                    new LCVGroup(Mnf.Mitsubishi, "Mitsubishi9", 9, LCVType.LCV),
                    new LCVGroup(Mnf.Mitsubishi, "Mitsubishi10", 10, LCVType.LCV),
                    new LCVGroup(Mnf.Mitsubishi, "Mitsubishi11", 11, LCVType.LCV),
                    new LCVGroup(Mnf.Mitsubishi, "Mitsubishi12", 12, LCVType.LCV5),
                    new LCVGroup(Mnf.Mitsubishi, "Mitsubishi13", 13, LCVType.LCV5),
                    new LCVGroup(Mnf.Mitsubishi, "Mitsubishi14", 14, LCVType.LCV5),
                    new LCVGroup(Mnf.Mitsubishi, "Mitsubishi15", 15, LCVType.LCV5),

                    // Nissan 15
                    new LCVGroup(Mnf.Nissan, "Nissan1", 1, LCVType.LCV),
                    new LCVGroup(Mnf.Nissan, "Nissan2", 2, LCVType.LCV),
                    new LCVGroup(Mnf.Nissan, "Nissan3", 3, LCVType.LCV),
                    new LCVGroup(Mnf.Nissan, "Nissan4", 4, LCVType.LCV),
                    new LCVGroup(Mnf.Nissan, "Nissan5", 5, LCVType.LCV),
                    new LCVGroup(Mnf.Nissan, "Nissan6", 6, LCVType.LCV),
                    new LCVGroup(Mnf.Nissan, "Nissan7", 7, LCVType.LCV),
                    new LCVGroup(Mnf.Nissan, "Nissan8", 8, LCVType.LCV),
                    new LCVGroup(Mnf.Nissan, "Nissan9", 9, LCVType.LCV),
                    new LCVGroup(Mnf.Nissan, "Nissan10", 10, LCVType.LCV),
                    new LCVGroup(Mnf.Nissan, "Nissan11", 11, LCVType.LCV),
                    new LCVGroup(Mnf.Nissan, "Nissan12", 12, LCVType.LCV5),
                    new LCVGroup(Mnf.Nissan, "Nissan13", 13, LCVType.LCV5),
                    new LCVGroup(Mnf.Nissan, "Nissan14", 14, LCVType.LCV5),
                    new LCVGroup(Mnf.Nissan, "Nissan15", 15, LCVType.LCV5),
                    new LCVGroup(Mnf.Nissan, "Nissan16", 16, LCVType.LCV5),
                    new LCVGroup(Mnf.Nissan, "Nissan17", 17, LCVType.LCV5),
                    new LCVGroup(Mnf.Nissan, "Nissan18", 18, LCVType.LCV5),
                    new LCVGroup(Mnf.Nissan, "Nissan19", 19, LCVType.LCV5),
                    new LCVGroup(Mnf.Nissan, "Nissan20", 20, LCVType.LCV5),
                    new LCVGroup(Mnf.Nissan, "Nissan21", 21, LCVType.LCV5),
                    new LCVGroup(Mnf.Nissan, "Nissan22", 22, LCVType.LCV5),
                    new LCVGroup(Mnf.Nissan, "Nissan23", 23, LCVType.LCV5),
                    new LCVGroup(Mnf.Nissan, "Nissan24", 24, LCVType.LCV5),

                    // OPEl 6
                    new LCVGroup(Mnf.OPEL, "OPEL1", 1, LCVType.LCV),
                    new LCVGroup(Mnf.OPEL, "OPEL2", 2, LCVType.LCV),
                    new LCVGroup(Mnf.OPEL, "OPEL3", 3, LCVType.LCV),
                    new LCVGroup(Mnf.OPEL, "OPEL4", 4, LCVType.LCV),
                    new LCVGroup(Mnf.OPEL, "OPEL5", 5, LCVType.LCV),
                    new LCVGroup(Mnf.OPEL, "OPEL6", 6, LCVType.LCV),
                    new LCVGroup(Mnf.OPEL, "OPEL7", 7, LCVType.LCV),
                    new LCVGroup(Mnf.OPEL, "OPEL8", 8, LCVType.LCV),
                    new LCVGroup(Mnf.OPEL, "OPEL9", 9, LCVType.LCV),
                    new LCVGroup(Mnf.OPEL, "OPEL10", 10, LCVType.LCV),
                    new LCVGroup(Mnf.OPEL, "OPEL11", 11, LCVType.LCV),
                    new LCVGroup(Mnf.OPEL, "OPEL12", 12, LCVType.LCV5),
                    new LCVGroup(Mnf.OPEL, "OPEL13", 13, LCVType.LCV5),
                    new LCVGroup(Mnf.OPEL, "OPEL14", 14, LCVType.LCV5),
                    new LCVGroup(Mnf.OPEL, "OPEL15", 15, LCVType.LCV5),
                    new LCVGroup(Mnf.OPEL, "OPEL16", 16, LCVType.LCV5),
                    new LCVGroup(Mnf.OPEL, "OPEL17", 17, LCVType.LCV5),
                    new LCVGroup(Mnf.OPEL, "OPEL18", 18, LCVType.LCV5),
                    new LCVGroup(Mnf.OPEL, "OPEL19", 19, LCVType.LCV5),
                    new LCVGroup(Mnf.OPEL, "OPEL20", 20, LCVType.LCV5),
                    new LCVGroup(Mnf.OPEL, "OPEL21", 21, LCVType.LCV5),
                    new LCVGroup(Mnf.OPEL, "OPEL22", 22, LCVType.LCV5),
                    new LCVGroup(Mnf.OPEL, "OPEL23", 23, LCVType.LCV5),
                    new LCVGroup(Mnf.OPEL, "OPEL24", 24, LCVType.LCV5),

                    // Peugeot 45
                    new LCVGroup(Mnf.Peugeot, "Peugeot1", 1, LCVType.LCV),
                    new LCVGroup(Mnf.Peugeot, "Peugeot2", 2, LCVType.LCV),
                    new LCVGroup(Mnf.Peugeot, "Peugeot3", 3, LCVType.LCV5),
                    new LCVGroup(Mnf.Peugeot, "Peugeot4", 4, LCVType.LCV5),
                    new LCVGroup(Mnf.Peugeot, "Peugeot5", 5, LCVType.LCV5),
                    new LCVGroup(Mnf.Peugeot, "Peugeot6", 6, LCVType.LCV5),
                    new LCVGroup(Mnf.Peugeot, "Peugeot7", 7, LCVType.LCV5),
                    new LCVGroup(Mnf.Peugeot, "Peugeot8", 8, LCVType.LCV5),
                    new LCVGroup(Mnf.Peugeot, "Peugeot9", 9, LCVType.LCV5),
                    new LCVGroup(Mnf.Peugeot, "Peugeot10", 10, LCVType.LCV5),
                    new LCVGroup(Mnf.Peugeot, "Peugeot11", 11, LCVType.LCV5),

                    // Porsche 28
                    new LCVGroup(Mnf.Porsche, "Porsche1", 1, LCVType.LCV5),

                    // Rangerover 24
                    new LCVGroup(Mnf.Rangerover, "Rangerover1", 1, LCVType.LCV),
                    new LCVGroup(Mnf.Rangerover, "Rangerover2", 2, LCVType.LCV5),
                    new LCVGroup(Mnf.Rangerover, "Rangerover3", 3, LCVType.LCV5),
                    new LCVGroup(Mnf.Rangerover, "Rangerover4", 4, LCVType.LCV5),

                    // Renault 7
                    new LCVGroup(Mnf.Renault, "Renault1", 1, LCVType.LCV),
                    new LCVGroup(Mnf.Renault, "Renault2", 2, LCVType.LCV),
                    new LCVGroup(Mnf.Renault, "Renault3", 3, LCVType.LCV),
                    new LCVGroup(Mnf.Renault, "Renault4", 4, LCVType.LCV),
                    new LCVGroup(Mnf.Renault, "Renault5", 5, LCVType.LCV),
                    new LCVGroup(Mnf.Renault, "Renault6", 6, LCVType.LCV),
                    new LCVGroup(Mnf.Renault, "Renault7", 7, LCVType.LCV),
                    new LCVGroup(Mnf.Renault, "Renault8", 8, LCVType.LCV),
                    new LCVGroup(Mnf.Renault, "Renault9", 9, LCVType.LCV),
                    new LCVGroup(Mnf.Renault, "Renault10", 10, LCVType.LCV),
                    new LCVGroup(Mnf.Renault, "Renault11", 11, LCVType.LCV),
                    new LCVGroup(Mnf.Renault, "Renault12", 12, LCVType.LCV),
                    new LCVGroup(Mnf.Renault, "Renault13", 13, LCVType.LCV),
                    new LCVGroup(Mnf.Renault, "Renault14", 14, LCVType.LCV),
                    new LCVGroup(Mnf.Renault, "Renault15", 15, LCVType.LCV),
                    new LCVGroup(Mnf.Renault, "Renault16", 16, LCVType.LCV5),
                    new LCVGroup(Mnf.Renault, "Renault17", 17, LCVType.LCV5),
                    new LCVGroup(Mnf.Renault, "Renault18", 18, LCVType.LCV5),
                    new LCVGroup(Mnf.Renault, "Renault19", 19, LCVType.LCV5),
                    new LCVGroup(Mnf.Renault, "Renault20", 20, LCVType.LCV5),
                    new LCVGroup(Mnf.Renault, "Renault21", 21, LCVType.LCV5),
                    new LCVGroup(Mnf.Renault, "Renault22", 22, LCVType.LCV5),
                    new LCVGroup(Mnf.Renault, "Renault23", 23, LCVType.LCV5),
                    new LCVGroup(Mnf.Renault, "Renault24", 24, LCVType.LCV5),
                    new LCVGroup(Mnf.Renault, "Renault25", 25, LCVType.LCV5),
                    new LCVGroup(Mnf.Renault, "Renault26", 26, LCVType.LCV5),
                    new LCVGroup(Mnf.Renault, "Renault27", 27, LCVType.LCV5),
                    new LCVGroup(Mnf.Renault, "Renault28", 28, LCVType.LCV5),
                    new LCVGroup(Mnf.Renault, "Renault29", 29, LCVType.LCV5),
                    new LCVGroup(Mnf.Renault, "Renault30", 30, LCVType.LCV5),
                    new LCVGroup(Mnf.Renault, "Renault31", 31, LCVType.LCV5),
                    new LCVGroup(Mnf.Renault, "Renault32", 32, LCVType.LCV5),
                    new LCVGroup(Mnf.Renault, "Renault33", 33, LCVType.LCV5),
                    new LCVGroup(Mnf.Renault, "Renault34", 34, LCVType.LCV5),
                    new LCVGroup(Mnf.Renault, "Renault35", 35, LCVType.LCV5),

                    // Saab 26
                    new LCVGroup(Mnf.Saab, "Saab1", 1, LCVType.LCV),
                    new LCVGroup(Mnf.Saab, "Saab2", 2, LCVType.LCV),

                    // SAIC 49
                    new LCVGroup(Mnf.Saic, "Saic1", 1, LCVType.LCV5),
                    new LCVGroup(Mnf.Saic, "Saic2", 2, LCVType.LCV5),
                    new LCVGroup(Mnf.Saic, "Saic3", 3, LCVType.LCV5),
                    new LCVGroup(Mnf.Saic, "Saic4", 4, LCVType.LCV5),
                    new LCVGroup(Mnf.Saic, "Saic5", 5, LCVType.LCV5),
                    new LCVGroup(Mnf.Saic, "Saic6", 6, LCVType.LCV5),
                    new LCVGroup(Mnf.Saic, "Saic7", 7, LCVType.LCV5),
                    new LCVGroup(Mnf.Saic, "Saic8", 8, LCVType.LCV5),
                    new LCVGroup(Mnf.Saic, "Saic9", 9, LCVType.LCV5),
                    new LCVGroup(Mnf.Saic, "Saic10", 10, LCVType.LCV5),
                    new LCVGroup(Mnf.Saic, "Saic11", 11, LCVType.LCV5),
                    new LCVGroup(Mnf.Saic, "Saic12", 12, LCVType.LCV5),

                    // SsangYong 21
                    new LCVGroup(Mnf.SsangYong, "SsangYong1", 1, LCVType.LCV),
                    new LCVGroup(Mnf.SsangYong, "SsangYong2", 2, LCVType.LCV),
                    new LCVGroup(Mnf.SsangYong, "SsangYong3", 3, LCVType.LCV5),
                    new LCVGroup(Mnf.SsangYong, "SsangYong4", 4, LCVType.LCV5),
                    new LCVGroup(Mnf.SsangYong, "SsangYong5", 5, LCVType.LCV5),

                    // Subaru 18
                    new LCVGroup(Mnf.Subaru, "Subaru1", 1, LCVType.LCV),
                    new LCVGroup(Mnf.Subaru, "Subaru2", 2, LCVType.LCV),
                    new LCVGroup(Mnf.Subaru, "Subaru3", 3, LCVType.LCV),
                    new LCVGroup(Mnf.Subaru, "Subaru4", 4, LCVType.LCV),
                    new LCVGroup(Mnf.Subaru, "Subaru5", 5, LCVType.LCV),
                    new LCVGroup(Mnf.Subaru, "Subaru6", 6, LCVType.LCV),
                    new LCVGroup(Mnf.Subaru, "Subaru7", 7, LCVType.LCV),
                    new LCVGroup(Mnf.Subaru, "Subaru8", 8, LCVType.LCV5),

                    // Suzuki 34
                    new LCVGroup(Mnf.Suzuki, "Suzuki1", 1, LCVType.LCV),
                    new LCVGroup(Mnf.Suzuki, "Suzuki2", 2, LCVType.LCV),
                    new LCVGroup(Mnf.Suzuki, "Suzuki3", 3, LCVType.LCV5),
                    new LCVGroup(Mnf.Suzuki, "Suzuki4", 4, LCVType.LCV5),
                    new LCVGroup(Mnf.Suzuki, "Suzuki5", 5, LCVType.LCV5),
                    new LCVGroup(Mnf.Suzuki, "Suzuki6", 6, LCVType.LCV5),
                    new LCVGroup(Mnf.Suzuki, "Suzuki7", 7, LCVType.LCV5),

                    // Tata 57
                    new LCVGroup(Mnf.Tata, "Tata1", 1, LCVType.HCV5),
                    new LCVGroup(Mnf.Tata, "Tata2", 2, LCVType.LCV5),

                    // Tesla 47
                    new LCVGroup(Mnf.Tesla, "Tesla1", 1, LCVType.LCV5),
                    new LCVGroup(Mnf.Tesla, "Tesla2", 2, LCVType.LCV5),

                    // Toyota 8
                    new LCVGroup(Mnf.Toyota, "Toyota1", 1, LCVType.LCV),
                    new LCVGroup(Mnf.Toyota, "Toyota2", 2, LCVType.LCV),
                    new LCVGroup(Mnf.Toyota, "Toyota3", 3, LCVType.LCV),
                    new LCVGroup(Mnf.Toyota, "Toyota4", 4, LCVType.LCV),
                    new LCVGroup(Mnf.Toyota, "Toyota5", 5, LCVType.LCV),
                    new LCVGroup(Mnf.Toyota, "Toyota6", 6, LCVType.LCV),
                    new LCVGroup(Mnf.Toyota, "Toyota7", 7, LCVType.LCV),
                    new LCVGroup(Mnf.Toyota, "Toyota8", 8, LCVType.LCV),
                    new LCVGroup(Mnf.Toyota, "Toyota9", 9, LCVType.LCV),
                    new LCVGroup(Mnf.Toyota, "Toyota10", 10, LCVType.LCV5),
                    new LCVGroup(Mnf.Toyota, "Toyota11", 11, LCVType.LCV5),
                    new LCVGroup(Mnf.Toyota, "Toyota12", 12, LCVType.LCV5),
                    new LCVGroup(Mnf.Toyota, "Toyota13", 13, LCVType.LCV5),
                    new LCVGroup(Mnf.Toyota, "Toyota14", 14, LCVType.LCV5),
                    new LCVGroup(Mnf.Toyota, "Toyota15", 15, LCVType.LCV5),
                    new LCVGroup(Mnf.Toyota, "Toyota16", 16, LCVType.LCV5),
                    new LCVGroup(Mnf.Toyota, "Toyota17", 17, LCVType.LCV5),
                    new LCVGroup(Mnf.Toyota, "Toyota18", 18, LCVType.LCV5),
                    new LCVGroup(Mnf.Toyota, "Toyota19", 19, LCVType.LCV5),
                    new LCVGroup(Mnf.Toyota, "Toyota20", 20, LCVType.LCV5),
                    new LCVGroup(Mnf.Toyota, "Toyota21", 21, LCVType.LCV5),
                    new LCVGroup(Mnf.Toyota, "Toyota22", 22, LCVType.LCV5),
                    new LCVGroup(Mnf.Toyota, "Toyota23", 23, LCVType.LCV5),
                    new LCVGroup(Mnf.Toyota, "Toyota24", 24, LCVType.LCV5),
                    new LCVGroup(Mnf.Toyota, "Toyota25", 25, LCVType.LCV5),
                    new LCVGroup(Mnf.Toyota, "Toyota26", 26, LCVType.LCV5),
                    new LCVGroup(Mnf.Toyota, "Toyota27", 27, LCVType.LCV5),
                    new LCVGroup(Mnf.Toyota, "Toyota28", 28, LCVType.LCV5),
                    new LCVGroup(Mnf.Toyota, "Toyota29", 29, LCVType.LCV5),
                    new LCVGroup(Mnf.Toyota, "Toyota30", 30, LCVType.LCV5),
                    new LCVGroup(Mnf.Toyota, "Toyota31", 31, LCVType.LCV5),
                    new LCVGroup(Mnf.Toyota, "Toyota32", 32, LCVType.LCV5),
                    new LCVGroup(Mnf.Toyota, "Toyota33", 33, LCVType.LCV5),
                    new LCVGroup(Mnf.Toyota, "Toyota34", 34, LCVType.LCV5),
                    new LCVGroup(Mnf.Toyota, "Toyota35", 35, LCVType.LCV5),
                    new LCVGroup(Mnf.Toyota, "Toyota36", 36, LCVType.LCV5),
                    new LCVGroup(Mnf.Toyota, "Toyota37", 37, LCVType.LCV5),
                    new LCVGroup(Mnf.Toyota, "Toyota38", 38, LCVType.LCV5),
                    new LCVGroup(Mnf.Toyota, "Toyota39", 39, LCVType.LCV5),
                    new LCVGroup(Mnf.Toyota, "Toyota40", 40, LCVType.LCV5),
                    new LCVGroup(Mnf.Toyota, "Toyota41", 41, LCVType.LCV5),
                    new LCVGroup(Mnf.Toyota, "Toyota42", 42, LCVType.LCV5),

                    // Tractor 9
                    new LCVGroup(Mnf.Tractor, "Tractor1", 1, LCVType.TcoLCV),
                    new LCVGroup(Mnf.Tractor, "Caterpillar", 2, LCVType.TcoLCV),

                    // Truck 10
                    new LCVGroup(Mnf.Truck, "Truck1", 1, LCVType.TcoLCV),
                    new LCVGroup(Mnf.Truck, "Truck2", 2, LCVType.HCV),
                    new LCVGroup(Mnf.Truck, "Truck3", 3, LCVType.HCV),
                    new LCVGroup(Mnf.Truck, "Truck4", 4, LCVType.HCV),
                    new LCVGroup(Mnf.Truck, "Truck5", 5, LCVType.HCV),
                    new LCVGroup(Mnf.Truck, "Truck6", 6, LCVType.HCV),
                    new LCVGroup(Mnf.Truck, "Truck7", 7, LCVType.HCV5Pro4),
                    new LCVGroup(Mnf.Truck, "Truck8", 8, LCVType.HCV5),
                    new LCVGroup(Mnf.Truck, "Truck9", 9, LCVType.HCV5),
                    new LCVGroup(Mnf.Truck, "Truck10", 10, LCVType.HCV5),
                    new LCVGroup(Mnf.Truck, "Truck11", 11, LCVType.HCV5),
                    new LCVGroup(Mnf.Truck, "Truck12", 12, LCVType.HCV5),
                    new LCVGroup(Mnf.Truck, "Truck13", 13, LCVType.HCV5),
                    new LCVGroup(Mnf.Truck, "Truck14", 14, LCVType.HCV5),
                    new LCVGroup(Mnf.Truck, "Truck15", 15, LCVType.HCV5),
                    new LCVGroup(Mnf.Truck, "Truck16", 16, LCVType.HCV5),
                    new LCVGroup(Mnf.Truck, "Truck17", 17, LCVType.HCV5),
                    new LCVGroup(Mnf.Truck, "Truck18", 18, LCVType.HCV5),
                    new LCVGroup(Mnf.Truck, "Truck19", 19, LCVType.HCV5),
                    new LCVGroup(Mnf.Truck, "Truck20", 20, LCVType.HCV5),
                    new LCVGroup(Mnf.Truck, "Truck21", 21, LCVType.HCV5),
                    new LCVGroup(Mnf.Truck, "Truck22", 22, LCVType.HCV5PRO5),
                    new LCVGroup(Mnf.Truck, "Truck23", 23, LCVType.HCV5),
                    new LCVGroup(Mnf.Truck, "Truck24", 24, LCVType.HCV5),
                    new LCVGroup(Mnf.Truck, "Truck25", 25, LCVType.HCV5),
                    new LCVGroup(Mnf.Truck, "Truck26", 26, LCVType.HCV5),
                    new LCVGroup(Mnf.Truck, "Truck27", 27, LCVType.HCV5),
                    new LCVGroup(Mnf.Truck, "Truck28", 28, LCVType.HCV5),
                    new LCVGroup(Mnf.Truck, "Truck29", 29, LCVType.HCV5),
                    new LCVGroup(Mnf.Truck, "Truck30", 30, LCVType.HCV5),
                    new LCVGroup(Mnf.Truck, "Truck31", 31, LCVType.HCV5),
                    new LCVGroup(Mnf.Truck, "Truck32", 32, LCVType.HCV5),
                    new LCVGroup(Mnf.Truck, "Truck33", 33, LCVType.HCV5),
                    new LCVGroup(Mnf.Truck, "Truck34", 34, LCVType.HCV5),
                    new LCVGroup(Mnf.Truck, "Truck35", 35, LCVType.HCV5),
                    new LCVGroup(Mnf.Truck, "Truck36", 36, LCVType.HCV5),
                    new LCVGroup(Mnf.Truck, "Truck37", 37, LCVType.HCV5),
                    new LCVGroup(Mnf.Truck, "Truck38", 38, LCVType.HCV5),
                    new LCVGroup(Mnf.Truck, "Truck39", 39, LCVType.HCV5),
                    new LCVGroup(Mnf.Truck, "Truck40", 40, LCVType.HCV5),
                    new LCVGroup(Mnf.Truck, "Truck41", 41, LCVType.HCV5),
                    new LCVGroup(Mnf.Truck, "Truck42", 42, LCVType.HCV5),
                    new LCVGroup(Mnf.Truck, "Truck43", 43, LCVType.HCV5),
                    new LCVGroup(Mnf.Truck, "Truck44", 44, LCVType.HCV5),
                    new LCVGroup(Mnf.Truck, "Truck45", 45, LCVType.HCV5),
                    new LCVGroup(Mnf.Truck, "Truck46", 46, LCVType.HCV5),
                    new LCVGroup(Mnf.Truck, "Truck47", 47, LCVType.HCV5),
                    new LCVGroup(Mnf.Truck, "Truck48", 48, LCVType.HCV5),
                    new LCVGroup(Mnf.Truck, "Truck49", 49, LCVType.HCV5),

                    // VAG 1
                    new LCVGroup(Mnf.VAG, "VAG1", 1, LCVType.LCV),
                    new LCVGroup(Mnf.VAG, "VAG2", 2, LCVType.LCV),
                    new LCVGroup(Mnf.VAG, "VAG4", 4, LCVType.LCV),
                    new LCVGroup(Mnf.VAG, "VAG5", 5, LCVType.LCV),
                    new LCVGroup(Mnf.VAG, "VAG6", 6, LCVType.LCV),
                    new LCVGroup(Mnf.VAG, "VAG7", 7, LCVType.LCV),
                    new LCVGroup(Mnf.VAG, "VAG8", 8, LCVType.LCV),
                    new LCVGroup(Mnf.VAG, "VAG9", 9, LCVType.LCV),
                    new LCVGroup(Mnf.VAG, "VAG10", 10, LCVType.LCV),
                    new LCVGroup(Mnf.VAG, "VAG11", 11, LCVType.LCV),
                    new LCVGroup(Mnf.VAG, "VAG12", 12, LCVType.LCV),
                    new LCVGroup(Mnf.VAG, "VAG13", 13, LCVType.LCV),
                    new LCVGroup(Mnf.VAG, "VAG14", 14, LCVType.LCV),
                    new LCVGroup(Mnf.VAG, "VAG15", 15, LCVType.LCV),
                    new LCVGroup(Mnf.VAG, "VAG16", 16, LCVType.LCV),
                    new LCVGroup(Mnf.VAG, "VAG17", 17, LCVType.LCV),
                    new LCVGroup(Mnf.VAG, "VAG18", 18, LCVType.LCV),
                    new LCVGroup(Mnf.VAG, "VAG19", 19, LCVType.LCV),
                    new LCVGroup(Mnf.VAG, "VAG20", 20, LCVType.LCV),
                    new LCVGroup(Mnf.VAG, "VAG21", 21, LCVType.LCV),
                    new LCVGroup(Mnf.VAG, "VAG22", 22, LCVType.LCV),
                    new LCVGroup(Mnf.VAG, "VAG23", 23, LCVType.LCV),
                    new LCVGroup(Mnf.VAG, "VAG24", 24, LCVType.LCV),
                    new LCVGroup(Mnf.VAG, "VAG25", 25, LCVType.LCV),
                    new LCVGroup(Mnf.VAG, "VAG26", 26, LCVType.LCV),
                    new LCVGroup(Mnf.VAG, "VAG27", 27, LCVType.LCV),
                    new LCVGroup(Mnf.VAG, "VAG28", 28, LCVType.LCV),
                    new LCVGroup(Mnf.VAG, "VAG29", 29, LCVType.LCV),
                    new LCVGroup(Mnf.VAG, "VAG30", 30, LCVType.LCV),
                    new LCVGroup(Mnf.VAG, "VAG31", 31, LCVType.LCV5),
                    new LCVGroup(Mnf.VAG, "VAG32", 32, LCVType.LCV5),
                    new LCVGroup(Mnf.VAG, "VAG33", 33, LCVType.LCV5),
                    new LCVGroup(Mnf.VAG, "VAG34", 34, LCVType.LCV5),
                    new LCVGroup(Mnf.VAG, "VAG35", 35, LCVType.LCV5),
                    new LCVGroup(Mnf.VAG, "VAG36", 36, LCVType.LCV5),
                    new LCVGroup(Mnf.VAG, "VAG37", 37, LCVType.LCV5),
                    new LCVGroup(Mnf.VAG, "VAG38", 38, LCVType.LCV5),
                    new LCVGroup(Mnf.VAG, "VAG39", 39, LCVType.LCV5),
                    new LCVGroup(Mnf.VAG, "VAG40", 40, LCVType.LCV5),
                    new LCVGroup(Mnf.VAG, "VAG41", 41, LCVType.LCV5),
                    new LCVGroup(Mnf.VAG, "VAG42", 42, LCVType.LCV5),
                    new LCVGroup(Mnf.VAG, "VAG43", 43, LCVType.LCV5),
                    new LCVGroup(Mnf.VAG, "VAG44", 44, LCVType.LCV5),
                    new LCVGroup(Mnf.VAG, "VAG45", 45, LCVType.LCV5),
                    new LCVGroup(Mnf.VAG, "VAG46", 46, LCVType.LCV5),
                    new LCVGroup(Mnf.VAG, "VAG47", 47, LCVType.LCV5),
                    new LCVGroup(Mnf.VAG, "VAG48", 48, LCVType.LCV5),
                    new LCVGroup(Mnf.VAG, "VAG49", 49, LCVType.LCV5),
                    new LCVGroup(Mnf.VAG, "VAG50", 50, LCVType.LCV5),
                    new LCVGroup(Mnf.VAG, "VAG51", 51, LCVType.LCV5),
                    new LCVGroup(Mnf.VAG, "VAG52", 52, LCVType.LCV5),
                    new LCVGroup(Mnf.VAG, "VAG53", 53, LCVType.LCV5),
                    new LCVGroup(Mnf.VAG, "VAG54", 54, LCVType.LCV5),
                    new LCVGroup(Mnf.VAG, "VAG55", 55, LCVType.LCV5),
                    new LCVGroup(Mnf.VAG, "VAG56", 56, LCVType.LCV5),
                    new LCVGroup(Mnf.VAG, "VAG57", 57, LCVType.LCV5),
                    new LCVGroup(Mnf.VAG, "VAG58", 58, LCVType.LCV5),
                    new LCVGroup(Mnf.VAG, "VAG59", 59, LCVType.LCV5),
                    new LCVGroup(Mnf.VAG, "VAG60", 60, LCVType.LCV5),
                    new LCVGroup(Mnf.VAG, "VAG61", 61, LCVType.LCV5),
                    new LCVGroup(Mnf.VAG, "VAG62", 62, LCVType.LCV5),
                    new LCVGroup(Mnf.VAG, "VAG63", 63, LCVType.LCV5),
                    new LCVGroup(Mnf.VAG, "VAG64", 64, LCVType.LCV5),
                    new LCVGroup(Mnf.VAG, "VAG65", 65, LCVType.LCV5),
                    new LCVGroup(Mnf.VAG, "VAG66", 66, LCVType.LCV5),
                    new LCVGroup(Mnf.VAG, "VAG68", 68, LCVType.LCV5),
                    new LCVGroup(Mnf.VAG, "VAG71", 71, LCVType.LCV5),
                    new LCVGroup(Mnf.VAG, "VAG72", 72, LCVType.LCV5),
                    new LCVGroup(Mnf.VAG, "VAG75", 75, LCVType.LCV5),

                    // Volvo 13
                    new LCVGroup(Mnf.Volvo, "Volvo1", 1, LCVType.LCV),
                    new LCVGroup(Mnf.Volvo, "Volvo2", 2, LCVType.LCV),
                    new LCVGroup(Mnf.Volvo, "Volvo3", 3, LCVType.LCV),
                    new LCVGroup(Mnf.Volvo, "Volvo4", 4, LCVType.LCV),
                    new LCVGroup(Mnf.Volvo, "Volvo5", 5, LCVType.LCV),
                    new LCVGroup(Mnf.Volvo, "Volvo6", 6, LCVType.LCV),
                    new LCVGroup(Mnf.Volvo, "Volvo7", 7, LCVType.LCV),
                    new LCVGroup(Mnf.Volvo, "Volvo8", 8, LCVType.LCV),
                    new LCVGroup(Mnf.Volvo, "Volvo9", 9, LCVType.LCV5),
                    new LCVGroup(Mnf.Volvo, "Volvo10", 10, LCVType.LCV5),
                    new LCVGroup(Mnf.Volvo, "Volvo11", 11, LCVType.LCV5),
                    new LCVGroup(Mnf.Volvo, "Volvo12", 12, LCVType.LCV5),
                    new LCVGroup(Mnf.Volvo, "Volvo13", 13, LCVType.LCV5),
                    new LCVGroup(Mnf.Volvo, "Volvo14", 14, LCVType.LCV5),
                    new LCVGroup(Mnf.Volvo, "Volvo15", 15, LCVType.LCV5),

                    // XPENG 53
                    new LCVGroup(Mnf.XPENG, "Xpeng1", 1, LCVType.LCV5)
        };

        /// <summary>
        /// One row of the table, built once in the static initializer. Its readonly fields are set
        /// in the constructor and never reassigned afterwards.
        /// </summary>
        private class LCVGroup
        {
            /// <summary>
            /// Compared as the enum itself, as its integer value or as its lower-cased name,
            /// depending on the lookup.
            /// </summary>
            public readonly LCV.Mnf Manufacturer;
            /// <summary>
            /// Compared exactly by GetGroupName and SetGroupName, but case-insensitively by
            /// GetGroupByName, GetIDByName and the two-string GetGroupName.
            /// </summary>
            public readonly string Name;
            /// <summary>
            /// Repeats across manufacturers, so DetectType and the static GetGroupName match it
            /// together with Manufacturer.
            /// </summary>
            public readonly int Id;
            /// <summary>
            /// Selects the branch taken in DetectType and isValidGroup.
            /// </summary>
            public readonly LCVType Type;

            /// <summary>
            /// Copies the four values as given, without checking them; this is the only way entries
            /// are created.
            /// </summary>
            public LCVGroup(LCV.Mnf manufacturer, string name, int id, LCVType type)
            {
                Manufacturer = manufacturer;
                Name = name;
                Id = id;
                Type = type;
            }
        }
    }
}
