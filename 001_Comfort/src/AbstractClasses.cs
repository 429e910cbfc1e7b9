/*
 * Holds the configuration items for a panel's UCM expansion modules and sensor responses, and
 * converts them between objects, CCL text and a byte image. UcmVelbusToComfort entries are written
 * to and read from fixed 24-byte records in a UcmVelbus image starting at 0x100. UCM.Scan sends an
 * identify query to each of eight slots and stores the replies in Configuration.UcmInformation. It
 * then rebuilds Configuration.UCMs, keeping existing items whose type fits a slot and creating
 * subclass instances for the rest. SensorResponse items map a sensor number to a response number
 * stored in the parent image at an address derived from the "sensorreg" I/O map value.
 * TrackBarEditor offers a drop-down slider for int properties in a property grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Text;
using VisualHint.SmartPropertyGrid;


namespace Comfort
{
    /// <summary>
    /// Plain XML-serialised record of a firmware model's name, number and file-system value; it has
    /// no behaviour of its own.
    /// </summary>
    public class FirmwareModel
    {
        string name;
        int number;
        int fileSystem;

        [XmlAttribute]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [XmlAttribute]
        public int Number
        {
            get { return number; }
            set { number = value; }
        }

        [XmlAttribute]
        public int FileSystem
        {
            get { return fileSystem; }
            set { fileSystem = value; }
        }
    }

    /// <summary>
    /// Identify reply for one UCM slot; Scan fills each field from a two-character hex pair of the
    /// panel's response.
    /// </summary>
    public class UcmInfo
    {
        public int SubType;
        public int Version;
        public int Revision;
    }


    /// <summary>
    /// One Velbus channel mapped to a Comfort counter or sensor response; each entry becomes one
    /// 24-byte record in the UcmVelbus image: 4 header bytes, a 16-byte name, function, ramp and 2
    /// unused bytes.
    /// </summary>
    [Serializable]
    public class UcmVelbusToComfort : FilterablePropertyBase
    {
        /// <summary>
        /// Image offset of the first record; Decode and GetIoMapRange both count from here.
        /// </summary>
        const int baseAddress = 0x100;
        UcmVelbus.ModuleType type = UcmVelbus.ModuleType.VMB1BL;
        int address = 0;
        int channel = 1;
        string name = "";
        int itemNumber = 0;
        UcmVelbus.SwitchFunction function = UcmVelbus.SwitchFunction.None;
        int ramp = 0;

        /// <summary>
        /// Must be set before CounterName or SensorName is read or assigned, unless itemNumber is
        /// 255, because both dereference it; Decode sets it from ucmVelbus.Parent.
        /// </summary>
        [NonSerialized]
        protected Configuration configuration;

        [XmlAttribute, SRCategory("VelbusToComfort"), SRDisplayName("Type"), SRDescription("_VelbusToComfortType"), SRPropertyValueDisplayedAs(new string[] {"VMB1BL", "VMB2BL", "VMB1RY", "VMB4RY", "VMB1DM", "VMB4PD", "VMB6IN", "VMB8PB", "VMB1TS" } ), SortedProperty(1)]
        public UcmVelbus.ModuleType Type
        {
            get { return type; }
            set { type = value; }
        }

        [XmlAttribute, SRCategory("VelbusToComfort"), SRDisplayName("Address"), PropertyFeel("list"), SortedProperty(2)]
        public int Address
        {
            get { return address; }
            set { address = value; }
        }

        [XmlAttribute, SRCategory("VelbusToComfort"), SRDisplayName("Channel"), PropertyFeel("list"), SortedProperty(3)]
        public int Channel
        {
            get { return channel; }
            set { channel = value; }
        }

        [XmlAttribute, SRCategory("VelbusToComfort"), SRDisplayName("Name"), PropertyValidator(typeof(PropertyValidatorName)), SortedProperty(4)]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [XmlAttribute, Browsable(false)]
        public int ItemNumber
        {
            get { return itemNumber; }
            set { itemNumber = value; }
        }

        /// <summary>
        /// CounterNumber and SensorNumber are both views of itemNumber, so only one is meaningful
        /// per entry; the Type filter shows the sensor pair for VMB1TS and the counter pair for the
        /// other listed types.
        /// </summary>
        [XmlIgnore, SRCategory("VelbusToComfort"), SRDisplayName("CounterNumber1"), SRDescription("_ComfortCounter_Velbus"), Listable(false), SortedProperty(9), ReadOnly(true), DynamicPropertyFilter("Type", "VMB8PB,VMB1RY,VMB1BL,VMB6IN,VMB1DM,VMB4RY,VMB2BL,VMB4PD")]
        public int CounterNumber
        {
            get { return itemNumber; }
            set { itemNumber = value; }
        }

        [XmlIgnore, SRCategory("VelbusToComfort"), SRDisplayName("CounterName"), SRDescription("_ComfortCounter_Velbus"), PropertyFeel("list"), SortedProperty(10), DynamicPropertyFilter("Type", "VMB8PB,VMB1RY,VMB1BL,VMB6IN,VMB1DM,VMB4RY,VMB2BL,VMB4PD")]
        public string CounterName
        {
            // 255 marks "no counter" and reads back as an empty name; any other value is looked up
            // in the configuration's counter list.
            get { return itemNumber == 255 ? "" : ConfigListItem.GetListItemName(configuration.Counters, (int)itemNumber); }
            // Assigning null or an empty string stores 255; other names are converted to their
            // list number and cast to a byte.
            set { if (String.IsNullOrEmpty(value)) itemNumber = 255; else itemNumber = (byte)ConfigListItem.GetListItemNumber(configuration.Counters, value); }
        }

        [XmlIgnore, SRCategory("VelbusToComfort"), SRDisplayName("SensorNumber"), SRDescription("_ComfortSensor_Velbus"), Listable(false), SortedProperty(11), ReadOnly(true), DynamicPropertyFilter("Type", "VMB1TS")]
        public int SensorNumber
        {
            get { return itemNumber; }
            set { itemNumber = value; }
        }

        [XmlIgnore, SRCategory("VelbusToComfort"), SRDisplayName("SensorName"), SRDescription("_ComfortSensor_Velbus"), PropertyFeel("list"), SortedProperty(12), DynamicPropertyFilter("Type", "VMB1TS")]
        public string SensorName
        {
            // Same 255 convention as CounterName, but resolved against the sensor responses list
            // instead of counters.
            get { return itemNumber == 255 ? "" : ConfigListItem.GetListItemName(configuration.SensorResponses, (int)itemNumber); }
            set { if (String.IsNullOrEmpty(value)) itemNumber = 255; else itemNumber = (byte)ConfigListItem.GetListItemNumber(configuration.SensorResponses, value); }
        }

        [XmlAttribute, SRCategory("VelbusToComfort"), SRDisplayName("Function"), SRDescription("_Function_Velbus"), SortedProperty(13), DynamicPropertyFilter("Type", "VMB8PB,VMB6IN,VMB4PD")]
        public UcmVelbus.SwitchFunction Function
        {
            get { return function; }
            set { function = value; }
        }

        [XmlAttribute, SRCategory("VelbusToComfort"), SRDisplayName("Ramp"), SRDescription("_Ramp_Velbus"), PropertyFeel("editupdown"), PropertyValidator(typeof(PropertyValidatorMinMax), 0, 255), SortedProperty(14), DynamicPropertyFilter("Type", "VMB8PB,VMB6IN,VMB4PD")]
        public int Ramp
        {
            get { return ramp; }
            set { ramp = value; }
        }

        [XmlIgnore, Browsable(false)]
        public Configuration Configuration
        {
            get { return configuration; }
            set { configuration = value; }
        }


        /// <summary>
        /// Writes every entry in list order as consecutive 24-byte records from baseAddress; bytes
        /// not written, such as unused name positions and the two trailing bytes, keep whatever the
        /// image already held.
        /// </summary>
        public static void Encode(UcmVelbus ucmVelbus)
        {
            int imageIndex = baseAddress;
            foreach (UcmVelbusToComfort entry in ucmVelbus.UcmVelbusToComfortList)
            {
                // Record layout: address, type code, channel, then the item number, which is the
                // sensor number for VMB1TS and the counter number otherwise.
                ucmVelbus.Image[imageIndex++] = (byte)entry.Address;
                // The enum's integer value indexes ModuleTypeValue to get the byte the module
                // expects; GetType performs the reverse mapping on decode.
                ucmVelbus.Image[imageIndex++] = UcmVelbus.ModuleTypeValue[(int)entry.Type];
                ucmVelbus.Image[imageIndex++] = (byte)entry.Channel;

                if (entry.Type == UcmVelbus.ModuleType.VMB1TS)
                    ucmVelbus.Image[imageIndex++] = (byte)entry.SensorNumber;
                else
                    ucmVelbus.Image[imageIndex++] = (byte)entry.CounterNumber;
            
                int i;
                // Each character is cast to a byte, keeping only its low 8 bits.
                for (i = 0; i < entry.Name.Length; i++)
                {
                    ucmVelbus.Image[imageIndex++] = (byte)entry.Name[i];
                }
                // Advances past the rest of the 16-byte name field, e.g. a 5-character name skips
                // 11 more bytes, so function always lands 20 bytes into the record.
                imageIndex += (16 - entry.Name.Length);
                ucmVelbus.Image[imageIndex++] = (byte)entry.Function;
                ucmVelbus.Image[imageIndex++] = (byte)entry.Ramp;
                // Skips the last two bytes so the next record starts exactly 24 bytes after this
                // one.
                imageIndex += 2;
            }
        }

        /// <summary>
        /// Rebuilds UcmVelbusToComfortList from the image, reading consecutive 24-byte records from
        /// baseAddress until the end marker or 512 records.
        /// </summary>
        public static void Decode(UcmVelbus ucmVelbus)
        {
            int imageIndex = baseAddress;
            ucmVelbus.UcmVelbusToComfortList.Clear();
            // At most 512 records are read, which is 512 × 24 = 0x3000 bytes, the span
            // GetIoMapRange reports.
            for (int scanIndex = 0; scanIndex < 512; scanIndex++)
            {
                // A record whose first four bytes are all 0xff ends the list; the entries read so
                // far stay in the list.
                if (ucmVelbus.Image[imageIndex] == 0xff && ucmVelbus.Image[imageIndex+1] == 0xff && ucmVelbus.Image[imageIndex+2] == 0xff && ucmVelbus.Image[imageIndex+3] == 0xff)
                    return;
                UcmVelbusToComfort entry = new UcmVelbusToComfort();
                entry.Address = ucmVelbus.Image[imageIndex++];
                // Unknown type codes fall back to VMB1BL through GetType.
                entry.Type = GetType(ucmVelbus.Image[imageIndex++]);
                entry.Channel = ucmVelbus.Image[imageIndex++];
                if (entry.Type == UcmVelbus.ModuleType.VMB1TS)
                    entry.SensorNumber = ucmVelbus.Image[imageIndex++];
                else
                    entry.CounterNumber = ucmVelbus.Image[imageIndex++];
                StringBuilder name = new StringBuilder();
                int nameStart = imageIndex;
                // The name ends at the first 0xff byte or after 16 bytes, whichever comes first;
                // e.g. bytes "Hall" followed by 0xff give "Hall".
                while (imageIndex - nameStart < 16 && ucmVelbus.Image[imageIndex] != 0xff)
                {
                    char c = (char)ucmVelbus.Image[imageIndex++];
                    // Control characters are dropped from the name but still consume their byte in
                    // the field.
                    if (!Char.IsControl(c))
                        name.Append(c);
                }
                entry.Name = name.ToString();
                // Gives the entry the configuration it needs for CounterName and SensorName
                // lookups.
                entry.Configuration = ucmVelbus.Parent;
                ucmVelbus.UcmVelbusToComfortList.Add(entry);
                // The skip is based on where the name field started, so dropped control characters
                // do not move the index past the end of the name field.
                imageIndex = nameStart + 16;
                int function = ucmVelbus.Image[imageIndex++];
                // A function byte outside the SwitchFunction enum is read as None instead of being
                // stored as an undefined enum value.
                if (Enum.IsDefined(typeof(UcmVelbus.SwitchFunction), function))
                    entry.Function = (UcmVelbus.SwitchFunction)function;
                else
                    entry.Function = UcmVelbus.SwitchFunction.None;
                entry.Ramp = ucmVelbus.Image[imageIndex++];
                // Skips the two unused bytes to reach the start of the next record.
                imageIndex += 2;
            }
        }

        public static void GetIoMapRange(List<IoMapRange> rangeList, UcmVelbus ucmVelbus)
        {
            // Reports the whole 512-record table, 0x3000 bytes from baseAddress, for every
            // UcmVelbus.
            rangeList.Add(new IoMapRange(baseAddress, 0x3000));
        }

        /// <summary>
        /// Linear search of ModuleTypeValue for the byte read from the image; the first matching
        /// index becomes the enum value, and no match gives VMB1BL.
        /// </summary>
        public static UcmVelbus.ModuleType GetType(int type)
        {
            UcmVelbus.ModuleType result = UcmVelbus.ModuleType.VMB1BL;
            for (int i = 0; i < UcmVelbus.ModuleTypeValue.Length; i++)
            {
                if (UcmVelbus.ModuleTypeValue[i] == type)
                {
                    result = (UcmVelbus.ModuleType)i;
                    break;
                }
            }
            return result;
        }

        
    }

        
    /// <summary>
    /// A UCM slot entry. The XmlInclude list lets the serializer store the module-specific
    /// subclasses in the same UCMs array.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(UcmHdl))]
    [XmlInclude(typeof(UcmZWave))]
    [XmlInclude(typeof(UcmKnx))]
    [XmlInclude(typeof(UcmVelbus))]
    [XmlInclude(typeof(UcmCbus))]
    [XmlInclude(typeof(UcmGsm))]
    [XmlInclude(typeof(UcmUniversal))]
    public class UCM : ConfigListItem
    {
        /// <summary>
        /// Module families. Entries 0 to 16 line up with UcmTypes, while UcmPlus and
        /// IntercomAudioCoupler have no entry there, so Scan never assigns either of them.
        /// </summary>
        public enum UcmType
        {
            Access = 0,
            CBus = 1,
            CWM = 2,
            Dynalite = 3,
            EIB = 4,          
            EnOcean = 5,        
            General = 6,
            GSM = 7,
            HDL = 8,
            KNX = 9,
            Lutron = 10,
            Other = 11,
            Rako = 12,
            Smartfit = 13,
            Ulti = 14,
            Velbus = 15,
            ZWave = 16,
            UcmPlus = 17,
            IntercomAudioCoupler = 18
        }

        /// <summary>
        /// Indexed by UcmType: entry i is the identify subtype that the panel reports for UcmType
        /// i. Several types share 10, which Scan handles separately; EIB and KNX share 9, and the
        /// reverse lookup in Scan returns the last match, so subtype 9 gives KNX.
        /// </summary>
        public static int[] UcmTypes = new int[] { 17, 6, 5, 10, 9, 0x1f, 10, 13, 0x1e, 9, 10, 10, 10, 7, 10, 20, 14 };
        /// <summary>
        /// New items start as General with version "Unknown" until Scan or the XML attributes fill
        /// them in.
        /// </summary>
        UcmType type = UcmType.General;
        string version = "Unknown";
        
        [SRDisplayName("Id"), SRDescription("_UcmId"), PropertyValidator(typeof(PropertyValidatorMinMax), 1, 8), SRSortedCategory("UCMProperties", 0), XmlAttribute, PropertyFeel("editupdown"), SortedProperty(1)]
        public override int Number
        {
            get { return number; }
            set { number = value; }
        }

        [SRDisplayName("Name"), SRDescription("_UcmName"), PropertyValidator(typeof(PropertyValidatorName)), SRSortedCategory("UCMProperties", 0), XmlAttribute, SortedProperty(2)]
        public override string Name
        {
            get { return name; }
            set { name = value; }
        }

        [SRDisplayName("Type"), SRDescription("_UcmType"), SRSortedCategory("UCMProperties", 0), XmlAttribute, PropertyFeel("list"), SortedProperty(3)]
        public UcmType Type
        {
            get { return type; }
            set { type = value; }
        }

        [SRDisplayName("Version"), SRDescription("_ModuleVersion"), SRSortedCategory("UCMProperties", 0), XmlAttribute, SortedProperty(4), ReadOnly(true)]
        public string Version
        {
            get { return version; }
            set { version = value; }
        }

        
        /// <summary>
        /// Both constructors set the same inherited flags: numbering starts at 1, which matches the
        /// 1 to 8 Id range, the item is not panel data, and it may be referenced by other items.
        /// </summary>
        public UCM()
        {
            baseNumber = 1;
            panelData = false;
            mayBeReferenced = true;
        }

        public UCM(Configuration parent, string name)
            : base(parent, name)
        {
            baseNumber = 1;
            panelData = false;
            mayBeReferenced = true;
        }


        /// <summary>
        /// Produces one CCL line, e.g. "UCMX=UCM03, Number=3, Type=KNX".
        /// </summary>
        public override string ToCCL()
        {
            StringBuilder code = new StringBuilder();
            code.Append(string.Format("UCMX={0}, Number={1}, Type={2}", name, number, type));
            // An item with Type CBus must be a UcmCbus instance, as Scan creates, since the flag
            // is read through that cast.
            if (type == UcmType.CBus && ((UcmCbus)this).Concatenate)
                code.Append(", Concatenate=Yes");
            code.AppendLine();
            return code.ToString();
        }


        /// <summary>
        /// A base UCM keeps no data in the panel image, so Encode, Decode, GetIoMapRange and
        /// GetIoData do nothing and return nothing.
        /// </summary>
        public override void Encode()
        {
        }


        public override void Decode()
        {
        }


        public override void GetIoMapRange(List<IoMapRange> rangeList)
        {
        }


        public override string GetIoData(string name)
        {
            return "";
        }


        public static UCM GetItem(UCM[] itemList, int number)
        {
            return GetUcm(itemList, number);
        }


        public static string GetHeading()
        {
            return "UCMs";
        }


        /// <summary>
        /// Queries all eight UCM slots, records their identify data, and replaces
        /// configuration.UCMs with one item per responding slot. Existing items are reused where
        /// their type fits, and new ones are created otherwise.
        /// </summary>
        public static void Scan(Configuration configuration, ComfortPanel panel)
        {
            // Working pool of existing items; each reused item is removed from it so it can fill
            // at most one slot.
            List<UCM> items = new List<UCM>(configuration.UCMs);
            List<UCM> newList = new List<UCM>();
            // The information array is created once with eight slots, one per UCM, and later scans
            // overwrite it.
            if (configuration.UcmInformation == null)
                configuration.UcmInformation = new UcmInfo[0x08];

            // Send identify command
            for (int i = 0; i < 8; i++)
            {
                // Slots 0 to 7 are addressed as "u?11" to "u?18"; the same string is passed as
                // both the command and the second argument of RequestUcm.
                string cclIndex = string.Format("u?{0:X2}", i + 0x11);
                string response = panel.RequestUcm(cclIndex, cclIndex, 2000, true, 1);
                // Replies shorter than 10 characters, or none at all, mark the slot empty.
                // Otherwise characters 4–9 hold hex pairs, e.g. "0A0103" gives SubType 10, Version
                // 1, Revision 3, and a non-hex pair makes int.Parse throw out of Scan.
                if (response != null && response.Length >= 10)
                    configuration.UcmInformation[i] = new UcmInfo
                    {
                        SubType = int.Parse(response.Substring(4, 2), NumberStyles.AllowHexSpecifier),
                        Version = int.Parse(response.Substring(6, 2), NumberStyles.AllowHexSpecifier),
                        Revision = int.Parse(response.Substring(8, 2), NumberStyles.AllowHexSpecifier)
                    };
                else
                    configuration.UcmInformation[i] = null;
            }

            // Verify items in the list and add non-existent items
            for (int ucmIndex = 1; ucmIndex <= 8; ucmIndex++)
            {
                // UCM numbers are 1-based, while UcmInformation is indexed from 0.
                UcmInfo ucmInfo = configuration.UcmInformation[ucmIndex - 1];
                // Subtypes 0xff and 0x0f are treated as no module, so such slots get no item.
                if (ucmInfo == null || ucmInfo.SubType == 0xff || ucmInfo.SubType == 0x0f)
                    continue;
                
                // Built from the decimal values, so Version 1 and Revision 3 give "1.3".
                string version = string.Format("{0}.{1}", ucmInfo.Version, ucmInfo.Revision);

                UcmType thisUcmType;
                bool added = false;

                // Subtype 10 is shared by several types in UcmTypes, so an existing General,
                // Lutron, Rako, Dynalite or Ulti item is reused as is and keeps its own type; only
                // a newly created item becomes General.
                if (ucmInfo.SubType == 0x0A)
                {
                    thisUcmType = UcmType.General;
                    for (int itemIndex = 0; itemIndex < items.Count; itemIndex++)
                    {
                        UCM item = items[itemIndex];
                        item.Version = version;
                        if (item.Type == UcmType.General || item.Type == UcmType.Lutron || item.Type == UcmType.Rako || item.Type == UcmType.Dynalite || item.Type == UcmType.Ulti)
                        {
                            item.Number = ucmIndex;
                            newList.Add(item);
                            items.RemoveAt(itemIndex);
                            added = true;
                            break;
                        }
                    }
                }
                else
                {
                    // Get type of item in this slot
                    int i = UcmTypes.Length - 1;
                    // Reverse lookup of UcmTypes; the last index with a matching subtype wins,
                    // and no match gives Other.
                    for (; i >= 0; i--)
                        if (UcmTypes[i] == ucmInfo.SubType)
                            break;

                    // No matching subtype gives Other; since 10 is handled above, this lookup
                    // never sees it.
                    if (i >= 0)
                        thisUcmType = (UcmType)i;
                    else
                        thisUcmType = UcmType.Other;

                    // If item is there, just update the number and version; an EIB item stays for a
                    // KNX module
                    for (int itemIndex = 0; itemIndex < items.Count; itemIndex++)
                    {
                        UCM item = items[itemIndex];

                        // Reuses the first remaining item of the same type. A KNX slot also
                        // accepts an EIB item, which keeps its EIB type.
                        if (item.Type == thisUcmType || (thisUcmType == UcmType.KNX && item.Type == UcmType.EIB))
                        {
                            item.Number = ucmIndex;
                            item.Version = version;
                            newList.Add(item);
                            items.RemoveAt(itemIndex);
                            added = true;
                            break;
                        }
                    }
                }

                // With no item to reuse, a new one is created and named from the slot number, e.g.
                // slot 3 becomes "UCM03". The types with their own settings get their subclass,
                // and all others get a plain UCM.
                if (!added)
                {
                    if (thisUcmType == UcmType.CBus)
                        newList.Add(new UcmCbus
                        {
                            Number = ucmIndex,
                            Name = String.Format("UCM{0:d2}", ucmIndex),
                            Type = thisUcmType,
                            Version = version,
                            Parent = configuration
                        });
                    else if (thisUcmType == UcmType.GSM)
                        newList.Add(new UcmGsm
                        {
                            Number = ucmIndex,
                            Name = String.Format("UCM{0:d2}", ucmIndex),
                            Type = thisUcmType,
                            Version = version,
                            Parent = configuration
                        });
                    else if (thisUcmType == UcmType.HDL)
                        newList.Add(new UcmHdl
                        {
                            Number = ucmIndex,
                            Name = String.Format("UCM{0:d2}", ucmIndex),
                            Type = thisUcmType,
                            Version = version,
                            Parent = configuration
                        });
                    else if (thisUcmType == UcmType.KNX)
                        newList.Add(new UcmKnx
                        {
                            Number = ucmIndex,
                            Name = String.Format("UCM{0:d2}", ucmIndex),
                            Type = thisUcmType,
                            Version = version,
                            Parent = configuration
                        });
                    else if (thisUcmType == UcmType.ZWave)
                    {
                        // The Z-Wave module's counters are also given the configuration before the
                        // module is added.
                        UcmZWave ucm = new UcmZWave
                        {
                            Number = ucmIndex,
                            Name = String.Format("UCM{0:d2}", ucmIndex),
                            Type = thisUcmType,
                            Version = version,
                            Parent = configuration
                        };

                        foreach (UcmZWaveCounter uzc in ucm.UcmZWaveCounters)
                            uzc.Configuration = configuration;
                        
                        newList.Add(ucm);
                    }
                    else
                        newList.Add(new UCM
                        {
                            Number = ucmIndex,
                            Name = String.Format("UCM{0:d2}", ucmIndex),
                            Type = thisUcmType,
                            Version = version,
                            Parent = configuration
                        });
                }
                // Runs after each detected slot, so existing items not claimed by any slot are
                // dropped from configuration.UCMs. Because the assignment sits after the continue
                // checks, a scan that detects no module leaves configuration.UCMs unchanged.
                configuration.UCMs = newList.ToArray();
                configuration.UpdateUcms();
            }
        }
    }


    [Serializable]
    public class UcmCbus : UCM
    {
        /// <summary>
        /// Defaults to true, so a new C-Bus item emits ", Concatenate=Yes" in its CCL line until
        /// this is cleared.
        /// </summary>
        bool concatenate = true;

        [XmlAttribute, SRCategory("UcmCbusProperties"), SRDisplayName("Concatenate"), SRDescription("_Concatenate"), PropertyFeel("checkbox"), PropertyLook(typeof(PropertyCheckboxLook)), SRPropertyValueDisplayedAs(new string[] { "Yes", "No" }), SortedProperty(10)]
        public bool Concatenate
        {
            get { return concatenate; }
            set { concatenate = value; }
        }
    }


    /// <summary>
    /// Property-grid editor that shows a drop-down TrackBar for int properties.
    /// </summary>
    public class TrackBarEditor : UITypeEditor
    {
        public TrackBarEditor()
        {
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Edits only int properties with a full context and a service provider; any other case
            // returns the value unchanged.
            if (context != null && context.Instance != null && context.PropertyDescriptor != null && context.PropertyDescriptor.PropertyType == typeof(int) && provider != null)
            {
                System.Windows.Forms.TrackBar tb = new System.Windows.Forms.TrackBar();
                tb.TickStyle = TickStyle.TopLeft;
                // Clamps to the TrackBar's own range, which by WinForms default is 0 to 10, e.g.
                // 25 becomes 10 and -3 becomes 0, since setting an out-of-range Value would throw.
                tb.Value = Math.Max(tb.Minimum, Math.Min(tb.Maximum, (int)value));
                IWindowsFormsEditorService srv = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                // Blocks until the drop-down closes, so the returned Value is the slider position
                // the user left it at.
                srv.DropDownControl(tb);
                return tb.Value;
            }
            return value;
        }


        /// <summary>
        /// DropDown is requested only when there is an instance to edit; otherwise the base
        /// editor's style applies.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            if (context != null && context.Instance != null)
            {
                return UITypeEditorEditStyle.DropDown;
            }


            return base.GetEditStyle(context);
        }
    }

    /// <summary>
    /// Links one sensor number to a response by name, and stores the response number in the
    /// parent's image.
    /// </summary>
    [Serializable]
        public class SensorResponse : ConfigListItem
    {
        /// <summary>
        /// null means no response; the ResponseName property shows and accepts this as the text
        /// "NullResponse".
        /// </summary>
        string responseName = null;

        [XmlAttribute, SRCategory("SensorResponseProperties"), SRDisplayName("Number"), SRDescription("_SensorResponseNumber"), SRListName("NumberShort"), SortedProperty(1), ReadOnly(true)]
        public override int Number
        {
            get { return number; }
            set { number = value; }
        }

        [XmlAttribute, SRCategory("SensorResponseProperties"), SRDisplayName("Name"), SRDescription("_SensorResponseName"), PropertyValidator(typeof(PropertyValidatorName)), SortedProperty(2)]
        public override string Name
        {
            get { return name; }
            set { name = value; }
        }
                
        [XmlAttribute, SRCategory("SensorResponseProperties"), SRDisplayName("ResponseName"), SRDescription("_SensorResponseResponseName"), SRListName("Response"), Editor(typeof(ResponseNameEditor), typeof(UITypeEditor)), UITypeEditorTextBoxVisibility(false), SortedProperty(3)]
        public string ResponseName
        {
            get { return responseName == null ? "NullResponse" : responseName; }
            set { if (value == "NullResponse") responseName = null; else responseName = value; }
        }

        /// <summary>
        /// Follows the XmlSerializer "Specified" pattern: when responseName is null, the
        /// ResponseName attribute is left out of the XML, and the setter ignores input.
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public bool ResponseNameSpecified
        {
            get { return responseName == null ? false : true; } 
            set { }
        }

        /// <summary>
        /// Runtime-only status, kept out of both binary and XML serialization.
        /// </summary>
        [NonSerialized]
        private string status = "Unknown";

        [XmlIgnore, Browsable(false)]
        public string Status
        {
            get { return status; }
            set { status = value; }
        }

        
        
		public SensorResponse()
		{
            mayBeReferenced = true;
        }

        public SensorResponse(Configuration parent, string name)
            : base(parent, name)
        {
            mayBeReferenced = true;
        }

        /// <summary>
        /// Writes a CCL line only if the item differs from its defaults, e.g. number 5 named
        /// "SensorResponse005" with no response emits nothing but the line break.
        /// </summary>
        public override string ToCCL()
        {
            StringBuilder ccl = new StringBuilder();
            string defaultName = string.Format("SensorResponse{0:d3}", number);
            if (name != defaultName || ResponseName != "NullResponse")
            {
                ccl.Append(string.Format("SensorResponse={0}, Number={1}", name, number));
                if (ResponseName != "NullResponse")
                    ccl.Append(string.Format(", Response={0}", ResponseName));
            }
            // Runs in both cases, so even a default item returns a newline.
            ccl.AppendLine();
            return ccl.ToString();
        }


        /// <summary>
        /// Converts ResponseName to its number in parent.Responses and stores it at this sensor's
        /// image address.
        /// </summary>
        public override void Encode()
        {
            parent.StoreResponseNumber(GetAddress(), ConfigListItem.GetListItemNumber(parent.Responses, ResponseName));
        }


        /// <summary>
        /// Reverse of Encode: reads the stored number and resolves it back to a name through
        /// parent.Responses, writing the field directly.
        /// </summary>
        public override void Decode()
        {
            int responseNumber;
            parent.GetResponseNumber(GetAddress(), out responseNumber);
            responseName = ConfigListItem.GetListItemName(parent.Responses, responseNumber);
        }


        /// <summary>
        /// One entry per sensor, each one or two bytes wide depending on TwoByteResponses, starting
        /// at the "sensorreg" address.
        /// </summary>
        public override void GetIoMapRange(List<IoMapRange> rangeList)
        {
            rangeList.Add(new IoMapRange(parent.IoMap.GetValue("sensorreg"), parent.IoMap.GetValue("numsensors") * (parent.TwoByteResponses ? 2 : 1)));
        }


        /// <summary>
        /// Encodes first so the reported bytes reflect the current response, then reports
        /// "(address) = byte" or "(address) = byte,byte" for two-byte responses.
        /// </summary>
        public override string GetIoData(string name)
        {
            StringBuilder sb = new StringBuilder();
            Encode();
            int address = GetAddress();
            sb.Append(string.Format("({0}) = ", address));
            sb.Append(string.Format("{0}", parent.Image[address++]));
            if (parent.TwoByteResponses)
                sb.Append(string.Format(",{0}", parent.Image[address++]));
            return sb.ToString();
        }


        public void Set(ComfortPanel panel, int value)
        {
            // Sends number and value as hex, e.g. number 12 and value 255 give "s!0CFF"; X2 is a
            // minimum width, so values above 0xFF widen the field.
            string commandLine = String.Format("s!{0:X2}{1:X2}", number, value);
            panel.RequestUcm(commandLine, "sr", 2000);
        }


        /// <summary>
        /// Address of this sensor's slot, e.g. with sensorreg 512, two-byte responses and a
        /// baseNumber of 1, number 3 gives 512 + 2 × 2 = 516.
        /// </summary>
        private int GetAddress()
        {
            return parent.IoMap.GetValue("sensorreg") + (number - baseNumber) * (parent.TwoByteResponses ? 2 : 1);
        }


        public static SensorResponse GetItem(SensorResponse[] itemList, int number)
        {
            return (SensorResponse)GetListItem(itemList, number);
        }


        public static string GetHeading()
        {
            return SR.GetString("SensorResponses");
        }


        /// <summary>
        /// Names the sensor after its response and makes the name unique among the parent's sensor
        /// responses, ignoring case; nothing happens when no response is set.
        /// </summary>
        public void AutoGenerateName()
        {
            if (responseName == null)
                return;
            string newName = responseName;
            int i = 0;
            string candidate = newName;

            // Tries the bare response name first, then appends 0, 1, 2 and so on until no other
            // sensor response has that name.
            while (true)
            {
                bool isUnique = true;
                foreach (SensorResponse sr in parent.SensorResponses)
                {
                    // The item itself is skipped, so its current name never counts as a clash.
                    if (sr != this && sr.Name.ToLower() == candidate.ToLower())
                    {
                        isUnique = false;
                        break;
                    }
                }

                if (isUnique)
                    break;

                // Append number
                string addition = String.Format("{0}", i);
                i++;
                // Trims the base so the candidate stays within 16 characters, e.g. a 16-character
                // base plus "0" drops the last base character before appending.
                int extras = newName.Length + addition.Length - 16;
                if (extras > 0)
                    candidate = newName.Substring(0, newName.Length - extras) + addition;
                else
                    candidate = newName + addition;
            }

            if (candidate != name)
                name = candidate;
        }
    }
}
