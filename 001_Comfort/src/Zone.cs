/*
 * Represents one zone as a set of editable properties and moves it in and out of the parent
 * configuration's byte image. Encode and Decode find the zone's bytes from IoMap offsets and the
 * zone number, and they translate zone type, response and vocabulary word names to and from list
 * numbers. GetIoMapRange reports the image areas that all zones occupy, and GetIoData re-encodes
 * the zone and prints its raw bytes. The attributes drive the property grid and list columns,
 * while the ...Specified properties tell XmlSerializer which optional attributes to write. ToCCL
 * gives a one-line text form, and AutoGenerateName builds a unique name from the zone's words.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Data;
using System.Windows.Forms;
using System.Text;

using VisualHint.SmartPropertyGrid;

namespace Comfort
{
    [Serializable()] 
    public class Zone : ConfigListItem
    {
        private string zoneTypeName = "";
        private string zoneWord1 = "";
        private string zoneWord2 = "";
        private string zoneWord3 = "";
        private string zoneWord4 = "";
        private bool entryPath = false;
        private bool restore = false;

        private int partition = 0;
        private bool virtualInput = false;
        private bool announce = false;

        /// <summary>
        /// null means no response is assigned; the public properties show this case as the text
        /// NullResponse.
        /// </summary>
        private string onResponseName = null;
        private string offResponseName = null;

        /// <summary>
        /// Bit masks for flags that share a byte with another value. Restore and EntryPath sit in
        /// the first zone byte with the zone type, and Announce and Virtual sit in the third byte
        /// with the partition. Because they belong to different bytes, the same values appear
        /// twice.
        /// </summary>
        private enum Bit
        {
            Restore = 128,
            EntryPath = 64,
            // Third byte if exists
            Announce = 128,
            Virtual = 64
        }

        /// <summary>
        /// Status is kept as a string, starting from the text of Unknown.
        /// </summary>
        public enum ZoneStatus
        {
            Off = 0,
            On = 1,
            ShortCircuit = 2,
            OpenCircuit = 3,
            Unknown = 4
        }

        // Local variables
        [NonSerialized]
        private string status = ZoneStatus.Unknown.ToString();
        /// <summary>
        /// This field is static, so one flag is shared by every Zone, and setting any zone's Number
        /// clears it for all of them.
        /// </summary>
        [NonSerialized]
        private static bool showStatus = false;
        [NonSerialized] private int analogValue = 0;

        private bool bypassed = false;

        [SRDescriptionAttribute("_ZoneNumber"), SRDisplayNameAttribute("Number"), SRListNameAttribute("NumberShort")]
        [SRCategoryAttribute("ZoneProperties"), ReadOnlyAttribute(true), SortedPropertyAttribute(1)]
        [System.Xml.Serialization.XmlAttribute()] 
        public override int Number 
        {
            get
            {
                return number;
            }
            set 
            { 
                number = value; 
                // Status is filtered on ShowStatus, so clearing the shared flag on renumbering
                // turns status display off for every zone.
                showStatus = false; 
            }
        }

        [SRCategoryAttribute("ZoneProperties"), SRDisplayNameAttribute("Name"), SRDescriptionAttribute("_ZoneName"), SortedPropertyAttribute(2), PropertyValidatorAttribute(typeof(PropertyValidatorName))]
        [System.Xml.Serialization.XmlAttribute()] 
        public override string Name 
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        [SRDescriptionAttribute("_ZoneType"), SRDisplayNameAttribute("ZoneType"), SRCategoryAttribute("ZoneProperties"), 
        Listable(false), DynamicPropertyFilter("ShowFull", "True"), ListableIf("ShowFull"),
            SortedPropertyAttribute(3), PropertyFeel("list")]
        [System.Xml.Serialization.XmlAttribute()] 
        public string ZoneTypeName
        {
            get
            {
                return zoneTypeName;
            }
            set
            {
                zoneTypeName = value;
            }
        }

        /// <summary>
        /// List-column form of the type: the type name followed by its number in the parent's
        /// ZoneTypes list. For example, type X numbered 3 shows "X [3]". The value is empty when no
        /// type is set.
        /// </summary>
        [SRCategoryAttribute("ZoneProperties"), SRDisplayNameAttribute("ZoneType"), Browsable(false), Listable(true),
        DynamicPropertyFilter("ShowFull", "True"), ListableIf("ShowFull"), SortedPropertyAttribute(3)]
        [System.Xml.Serialization.XmlIgnore()] 
        public string ZoneTypeNameList
        {
            get
            {
                if (zoneTypeName.Length == 0)
                    return "";
                else 
                    return String.Format("{0} [{1}]", zoneTypeName, ConfigListItem.GetListItemNumber(parent.ZoneTypes, zoneTypeName));
            }
        }

        [SRCategoryAttribute("ZoneProperties"), SRDisplayNameAttribute("ZoneWord1"), SRDescriptionAttribute("_ZoneWords"), Listable(false),
        DynamicPropertyFilter("ShowFull", "True"), ListableIf("ShowFull"), SortedPropertyAttribute(4), PropertyFeel("list")]
        [System.Xml.Serialization.XmlAttribute()] 
        public string ZoneWord1 
        {
            get
            {
                return zoneWord1;
            }
            set
            {
                zoneWord1 = value;
            }
        }

        /// <summary>
        /// XmlSerializer writes the ZoneWord1 attribute only when this is true, so empty words are
        /// left out of the XML. The empty setter lets deserialization assign the property without
        /// effect.
        /// </summary>
        [Browsable(false)]
        [System.Xml.Serialization.XmlIgnore()] 
        public Boolean ZoneWord1Specified
        {
            get
            {
                return zoneWord1.Length > 0;
            }
            set { }
        } 

        [SRCategoryAttribute("ZoneProperties"), SRDisplayNameAttribute("ZoneWord2"), SRDescriptionAttribute("_ZoneWords"), Listable(false),
        DynamicPropertyFilter("ShowFull", "True"), ListableIf("ShowFull"), SortedPropertyAttribute(5), PropertyFeel("list")]
        [System.Xml.Serialization.XmlAttribute()] 
        public string ZoneWord2 
        {
            get
            {
                return zoneWord2;
            }
            set
            {
                zoneWord2 = value;
            }
        }
        
        /// <summary>
        /// Same pattern as ZoneWord1Specified, for the second word.
        /// </summary>
        [Browsable(false), System.Xml.Serialization.XmlIgnore()] 
        public Boolean ZoneWord2Specified
        {
            get
            {
                return zoneWord2.Length > 0;
            }
            set { }
        } 

        [SRCategoryAttribute("ZoneProperties"), SRDisplayNameAttribute("ZoneWord3"), SRDescriptionAttribute("_ZoneWords"), Listable(false),
        DynamicPropertyFilter("ShowFull", "True"), ListableIf("ShowFull"), SortedPropertyAttribute(6), PropertyFeel("list")]
        [System.Xml.Serialization.XmlAttribute()] 
        public string ZoneWord3 
        {
            get
            {
                return zoneWord3;
            }
            set
            {
                zoneWord3 = value;
            }
        }

        /// <summary>
        /// Same pattern as ZoneWord1Specified, for the third word.
        /// </summary>
        [Browsable(false), System.Xml.Serialization.XmlIgnore()] 
        public Boolean ZoneWord3Specified
        {
            get
            {
                return zoneWord3.Length > 0;
            }
            set { }
        } 

        [SRCategoryAttribute("ZoneProperties"), SRDisplayNameAttribute("ZoneWord4"), SRDescriptionAttribute("_ZoneWords"), Listable(false),
        DynamicPropertyFilter("ShowFull", "True"), ListableIf("ShowFull"), SortedPropertyAttribute(7), PropertyFeel("list")]
        [System.Xml.Serialization.XmlAttribute()] 
        public string ZoneWord4 
        {
            get
            {
                return zoneWord4;
            }
            set
            {
                zoneWord4 = value;
            }
        }

        /// <summary>
        /// Same pattern as ZoneWord1Specified, for the fourth word.
        /// </summary>
        [Browsable(false), System.Xml.Serialization.XmlIgnore()] 
        public Boolean ZoneWord4Specified
        {
            get
            {
                return zoneWord4.Length > 0;
            }
            set { }
        } 


        [SRListNameAttribute("Phrase"), SRCategoryAttribute("ZoneProperties"), Browsable(false), ListableIf("ShowFull"), SortedPropertyAttribute(8)]
        [System.Xml.Serialization.XmlIgnore()] 
        public string ZonePhrase 
        {
            get
            {
                // Joins the non-empty words with single spaces, so "Front", "", "Door", "" gives
                // "Front Door". If the first word is empty, the phrase is empty whatever the other
                // words hold.
                if (zoneWord1.Length == 0)
                    return "";
                else 
                {
                    StringBuilder zonePhrase = new StringBuilder();
                    zonePhrase.Append(zoneWord1);
                    if (zoneWord2.Length > 0)
                    {
                        zonePhrase.Append(" ");
                        zonePhrase.Append(zoneWord2);
                    }
                    if (zoneWord3.Length > 0)
                    {
                        zonePhrase.Append(" ");
                        zonePhrase.Append(zoneWord3);
                    }
                    if (zoneWord4.Length > 0)
                    {
                        zonePhrase.Append(" ");
                        zonePhrase.Append(zoneWord4);
                    }

                    return zonePhrase.ToString();
                }
            }
        }

        [SRDisplayNameAttribute("EntryPath"), SRCategoryAttribute("ZoneProperties")]
        [System.Xml.Serialization.XmlAttribute()] 
        [SRListNameAttribute("Entry"), SRDescriptionAttribute("_EntryPath"), PropertyFeel("checkbox"), PropertyLook(typeof(PropertyCheckboxLook)), DynamicPropertyFilter("ShowFull", "True"), ListableIf("ShowFull"), SortedPropertyAttribute(9), SRPropertyValueDisplayedAs("Yes","No")]
        public bool EntryPath 
        {
            get
            {
                return entryPath;
            }
            set
            {
                entryPath = value;
            }
        }

        [SRDisplayNameAttribute("Restore"), SRCategoryAttribute("ZoneProperties"), SRDescriptionAttribute("_Restore"), PropertyFeel("checkbox"), PropertyLook(typeof(PropertyCheckboxLook)), DynamicPropertyFilter("ShowFull", "True"), ListableIf("ShowFull"), SortedPropertyAttribute(10), SRPropertyValueDisplayedAs("Yes","No")]
        [System.Xml.Serialization.XmlAttribute()] 
        public bool Restore 
        {
            get
            {
                return restore;
            }
            set
            {
                restore = value;
            }
        }

        /// <summary>
        /// The allowed range of 0 to 3 matches the two low bits that Decode reads back with the
        /// mask 3.
        /// </summary>
        [SRCategoryAttribute("ZoneProperties"), SRDisplayNameAttribute("Partition"), SRDescriptionAttribute("_Partition"), DynamicPropertyFilter("ShowPartition", "True"), ListableIf("ShowPartition"), SortedPropertyAttribute(11), PropertyValidator(typeof(PropertyValidatorMinMax), 0, 3), PropertyFeel("editupdown")]
        [System.Xml.Serialization.XmlAttribute()] 
        public int Partition
        {
            get
            {
                return partition;
            }
            set
            {
                partition = value;
            }
        }

        [SRCategoryAttribute("ZoneProperties"), SRDisplayNameAttribute("VirtualInput"), SRDescriptionAttribute("_VirtualInput"), PropertyFeel("checkbox"), PropertyLook(typeof(PropertyCheckboxLook)), DynamicPropertyFilter("ShowExtZoneFlags", "True"), ListableIf("ShowExtZoneFlags"), SortedPropertyAttribute(12), ReadOnly(true), SRPropertyValueDisplayedAs("Yes","No")]
        [System.Xml.Serialization.XmlAttribute()] 
        public bool VirtualInput
        {
            get
            {
                return virtualInput;
            }
            set
            {
                virtualInput = value;
            }
        }

        [SRDisplayNameAttribute("Announce"), SRDescriptionAttribute("_Announce"), SRCategoryAttribute("ZoneProperties"), PropertyFeel("checkbox"), PropertyLook(typeof(PropertyCheckboxLook)), DynamicPropertyFilter("ShowExtZoneFlags", "True"), ListableIf("ShowExtZoneFlags"), SortedPropertyAttribute(13), SRPropertyValueDisplayedAs("Yes","No")]
        [System.Xml.Serialization.XmlAttribute()] 
        public bool Announce
        {
            get
            {
                return announce;
            }
            set
            {
                announce = value;
            }
        }

        [SRCategoryAttribute("ZoneProperties"), SRDisplayNameAttribute("OnResponse"), SRDescriptionAttribute("_ZoneOnResponse"), SortedPropertyAttribute(14), UITypeEditorTextBoxVisibility(false), Editor(typeof(ResponseNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.Xml.Serialization.XmlAttribute()] 
        public string OnResponseName 
        {
            // A null field is shown as the text NullResponse, and assigning that text stores null
            // again. Grid and XML therefore never see null.
            get
            {
                if (onResponseName == null)
                    return "NullResponse";
                else
                    return onResponseName;
            }
            set
            {
                if (value == "NullResponse")
                    onResponseName = null;
                else
                    onResponseName = value;
            }
        }

        /// <summary>
        /// Keeps the OnResponse attribute out of the XML when no response is set.
        /// </summary>
        [Browsable(false), System.Xml.Serialization.XmlIgnore()] 
        public Boolean OnResponseNameSpecified
        {
            get
            {
                return onResponseName != null;
            }
            set { }
        } 

        [SRCategoryAttribute("ZoneProperties"), SRDisplayNameAttribute("OffResponse"), SRDescriptionAttribute("_ZoneOffResponse"), SortedPropertyAttribute(15), UITypeEditorTextBoxVisibility(false), Editor(typeof(ResponseNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.Xml.Serialization.XmlAttribute()] 
        public string OffResponseName 
        {
            // Maps null to and from NullResponse in the same way as OnResponseName.
            get
            {
                if (offResponseName == null)
                    return "NullResponse";
                else
                    return offResponseName;
            }
            set
            {
                if (value == "NullResponse")
                    offResponseName = null;
                else
                    offResponseName = value;
            }
        }

        /// <summary>
        /// Keeps the OffResponse attribute out of the XML when no response is set.
        /// </summary>
        [Browsable(false), System.Xml.Serialization.XmlIgnore()] 
        public Boolean OffResponseNameSpecified
        {
            get
            {
                return offResponseName != null;
            }
            set { }
        } 

        /// <summary>
        /// Not saved to XML, and shared by all zones through the static field.
        /// </summary>
        [SRDisplayNameAttribute("ShowStatus"), SRDescriptionAttribute("_ShowStatus"), SRCategoryAttribute("ZoneProperties"), 
        PropertyFeel("checkbox"), PropertyLook(typeof(PropertyCheckboxLook)), Listable(false), SortedPropertyAttribute(16), PropertyIdAttribute(999), SRPropertyValueDisplayedAs("Yes","No")]
        [System.Xml.Serialization.XmlIgnore()] 
        public bool ShowStatus
        {
            get
            {
                return showStatus;
            }
            set
            {
                showStatus = value;
            }
        }

        [SRCategoryAttribute("ZoneProperties"), SRDisplayNameAttribute("Status"), SRDescriptionAttribute("_ShowStatus"), ReadOnly(true), 
        DynamicPropertyFilter("ShowStatus", "True"), ListableIf("ShowStatus"), SortedPropertyAttribute(17)]
        [System.Xml.Serialization.XmlIgnore()] 
        public string Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
            }
        }

        [Browsable(false), System.Xml.Serialization.XmlIgnore()] 
        public int AnalogValue
        {
            get
            {
                return analogValue;
            }
            set
            {
                analogValue = value;
            }
        }

        [Browsable(false), System.Xml.Serialization.XmlIgnore()] 
        public bool Bypassed
        {
            get { return bypassed; }
            set { bypassed = value; }
        }

        [Browsable(false), System.Xml.Serialization.XmlIgnore()] 
        public bool ShowPartition
        {
            // The Partition row and list column appear only when the IoMap gives a nonzero
            // NumPartitions and ShowFull is true.
            get
            {
                return parent.IoMap.GetValue("NumPartitions") > 0 && this.ShowFull;
            }
        }

        [System.Xml.Serialization.XmlIgnore(), Browsable(false)] 
        public bool ShowExtZoneFlags
        {
            get
            {
                // The VirtualInput and Announce rows appear only when ExtZoneFlags is exactly 1
                // and ShowFull is true.
                return parent.IoMap.GetValue("ExtZoneFlags") == 1 && this.ShowFull;
            }
        }




        /// <summary>
        /// A baseNumber of 1 makes zone 1 the first record at each table start. Both constructors
        /// set the same two values.
        /// </summary>
        public Zone()
        {
            // default constructor
            baseNumber = 1;
            mayBeReferenced = true;
        }

        public Zone(Configuration parent, string name)
            : base(parent, name)
        {
            baseNumber = 1;
            mayBeReferenced = true;
        }


        /// <summary>
        /// Produces one text line, for example "Zone=N, Number=3, Type=T, EntryPath=Yes,
        /// Restore=No, Phrase=Front+Door". OnResponse and OffResponse appear only when a response
        /// is set.
        /// </summary>
        public override string ToCCL()
        {
            StringBuilder ccl = new StringBuilder();
            ccl.Append(string.Format("Zone={0}, Number={1}, Type={2}", name, number, zoneTypeName));
            ccl.Append(string.Format(", EntryPath={0}", entryPath ? "Yes" : "No"));
            ccl.Append(string.Format(", Restore={0}", restore ? "Yes" : "No"));
            if (this.OnResponseName != "NullResponse")
                ccl.Append(string.Format(", OnResponse={0}", this.onResponseName));
            if (this.OffResponseName != "NullResponse")
                ccl.Append(string.Format(", OffResponse={0}", this.offResponseName));
            // Spaces in the phrase become '+', which keeps the phrase a single value within the
            // comma-separated line.
            ccl.Append(string.Format(", Phrase={0}", this.ZonePhrase.Replace(" ", "+")));
            ccl.AppendLine();
            return ccl.ToString();
        }

        /// <summary>
        /// Writes this zone into parent.Image in up to three places: its record in the zone table,
        /// its four word numbers, and its name text when the IoMap defines zonetexttab.
        /// </summary>
        public override void Encode()
        {
            // Record offset from the zone number: with ZoneStart 100 and BytesInZoneData 4, zone 3
            // starts at 100 + (3 - 1) * 4 = 108.
            int next = parent.IoMap.GetValue("ZoneStart") + (number - baseNumber) * parent.IoMap.GetValue("BytesInZoneData");

            // First byte
            int zoneType = ConfigListItem.GetListItemNumber(parent.ZoneTypes, zoneTypeName);
            // Stores the zone type number ORed with the Restore (128) and EntryPath (64) flags;
            // Decode reads the type back from the low five bits.
            parent.Image[next++] = (byte)(zoneType | (restore ? (int)Bit.Restore : 0) | (entryPath ? (int)Bit.EntryPath : 0));

            // On response number
            int onResponseNumber = ConfigListItem.GetListItemNumber(parent.Responses, this.OnResponseName);
            // StoreResponseNumber writes the number and returns the offset after it. The off
            // response therefore follows directly, and next ends up on the third byte.
            next = parent.StoreResponseNumber(next, onResponseNumber);

            // Off response number
            int offResponseNumber = ConfigListItem.GetListItemNumber(parent.Responses, this.OffResponseName);
            next = parent.StoreResponseNumber(next, offResponseNumber);

            // Third byte (if exists)
            if (parent.IoMap.GetValue("BytesInZoneData") > 3)
            {
                byte thirdByte = 0;
                // When the record has room for it, the third byte is always written. It holds the
                // partition and flags only if the IoMap enables extended flags or partitions;
                // otherwise it is 0.
                if (parent.IoMap.GetValue("ExtZoneFlags", false) == 1 || parent.IoMap.GetValue("NumPartitions", false) > 0)
                {
                    thirdByte = (byte)(partition | (announce ? (int)Bit.Announce : 0) | (virtualInput ? (int)Bit.Virtual : 0));
                }
                // next is not advanced here because the word table is located separately from its
                // own IoMap offset.
                parent.Image[next] = thirdByte;
            }

            // The word table has four bytes per zone, so zone 3 with ZoneWords at 500 uses bytes
            // 508 to 511. Each word is stored as its vocabulary number cast to a byte.
            next = parent.IoMap.GetValue("ZoneWords") + (number - baseNumber) * 4;
            parent.Image[next++] = (byte)parent.Vocabulary.GetWordNumber(zoneWord1);
            parent.Image[next++] = (byte)parent.Vocabulary.GetWordNumber(zoneWord2);
            parent.Image[next++] = (byte)parent.Vocabulary.GetWordNumber(zoneWord3);
            parent.Image[next++] = (byte)parent.Vocabulary.GetWordNumber(zoneWord4);

            if (parent.IoMap.Defined("zonetexttab"))
            {
                int numDetChars = parent.IoMap.GetValue("numdetchars");
                next = parent.IoMap.GetValue("zonetexttab") + (number - baseNumber) * numDetChars;
                string textOut = name;
                // The name is cut to numdetchars characters and copied as ASCII. When it is
                // shorter, the remaining bytes of the slot are not written here.
                if (textOut.Length > numDetChars)
                    textOut = textOut.Substring(0, numDetChars);
                byte[] textBytes = System.Text.Encoding.ASCII.GetBytes(textOut);
                Array.Copy(textBytes, 0, parent.Image, next, textBytes.Length);
            }
        }
        
        /// <summary>
        /// Reverse of Encode: reads the same offsets and turns the stored numbers back into names
        /// and flags on this zone.
        /// </summary>
        public override void Decode()
        {
            int next = parent.IoMap.GetValue("ZoneStart") + (number - baseNumber) * parent.IoMap.GetValue("BytesInZoneData");

            // First byte
            int zoneType = parent.Image[next] & 0x1F;
            // The low five bits hold the type. An unknown type number gives an empty type name
            // instead of null.
            zoneTypeName = ConfigListItem.GetListItemName(parent.ZoneTypes, zoneType);
            if (zoneTypeName == null)
                zoneTypeName = "";
            restore = ((parent.Image[next] & (int)Bit.Restore) != 0);
            // The post-increment moves next past the first byte only after both flags have been
            // read from it.
            entryPath = ((parent.Image[next++] & (int)Bit.EntryPath) != 0);

            int responseNumber = 0;
            // GetResponseNumber returns the offset after the stored number, so the same variable
            // walks on to the off response and then to the third byte.
            next = parent.GetResponseNumber(next, out responseNumber);

            // A null lookup result leaves the field null, which OnResponseName then reports as
            // NullResponse.
            onResponseName = ConfigListItem.GetListItemName(parent.Responses, responseNumber);

            next = parent.GetResponseNumber(next, out responseNumber);

            offResponseName = ConfigListItem.GetListItemName(parent.Responses, responseNumber);

            // Third byte (if exists)
            if (parent.IoMap.GetValue("BytesInZoneData") > 3)
            {
                // Without extended flags or partitions the third byte is ignored, and partition,
                // announce and virtualInput keep their current values.
                if (parent.IoMap.GetValue("ExtZoneFlags", false) == 1 || parent.IoMap.GetValue("NumPartitions", false) > 0)
                {
                    partition = parent.Image[next] & 3;
                    announce = ((parent.Image[next] & (int)Bit.Announce) != 0);
                    virtualInput = ((parent.Image[next] & (int)Bit.Virtual) != 0);
                }
            }

            next = parent.IoMap.GetValue("ZoneWords") + (number - baseNumber) * 4;
            // Each word is read back from its vocabulary number in the same four-byte slot that
            // Encode fills.
            zoneWord1 = parent.Vocabulary.GetWord(parent.Image[next++]);
            zoneWord2 = parent.Vocabulary.GetWord(parent.Image[next++]);
            zoneWord3 = parent.Vocabulary.GetWord(parent.Image[next++]);
            zoneWord4 = parent.Vocabulary.GetWord(parent.Image[next++]);

            if (parent.IoMap.Defined("zonetexttab"))
            {
                int numDetChars = parent.IoMap.GetValue("numdetchars");
                next = parent.IoMap.GetValue("zonetexttab") + (number - baseNumber) * numDetChars;
                StringBuilder nameIn = new StringBuilder();
                // Reads at most numdetchars bytes, so bytes 65, 66, 255 give "AB". The letter rule
                // tests slot position 0 only; once that byte is skipped, later bytes only need to
                // pass the letter, digit, dash or underscore check.
                for (int i = 0; i < numDetChars; i++)
                {
                    // A 255 ends the name; other characters outside 45..122 are skipped and the
                    // loop goes on.
                    char c = (char)parent.Image[next + i];

                    if (c == 255)
                        break;

                    // Name characters are 45 thru 122, everything else is skipped
                    if ((c < 45) || (c > 122))
                        continue;

                    // 1st character must be a letter
                    if ((i == 0) && !char.IsLetter(c))
                        continue;

                    // Others must be letters, digits, dash or underscore
                    if (!char.IsLetterOrDigit(c) && (c != '-') && (c != '_'))
                        continue;

                    nameIn.Append(c);
                }

                // The name is replaced only when at least one character survives the filter, so a
                // blank or unreadable slot keeps the current name.
                if (nameIn.Length > 0)
                    name = nameIn.ToString();
            }
        }

        /// <summary>
        /// Adds the image areas used by all zones, not only this one. These are ZoneCount records
        /// of BytesInZoneData bytes, ZoneCount four-byte word slots, and ZoneCount name slots when
        /// zonetexttab is defined. For example, 8 zones of 4 bytes give a 32-byte range at
        /// ZoneStart.
        /// </summary>
        public override void GetIoMapRange(System.Collections.Generic.List<IoMapRange> rangeList)
        {
            rangeList.Add(new IoMapRange(parent.IoMap.GetValue("ZoneStart"), 
                parent.IoMap.GetValue("ZoneCount") * parent.IoMap.GetValue("BytesInZoneData")));
            rangeList.Add(new IoMapRange(parent.IoMap.GetValue("ZoneWords"), 
                parent.IoMap.GetValue("ZoneCount") * 4));
            if (parent.IoMap.Defined("zonetexttab"))
                rangeList.Add(new IoMapRange(parent.IoMap.GetValue("zonetexttab"),
                    parent.IoMap.GetValue("ZoneCount") * parent.IoMap.GetValue("numdetchars")));

        }


        public override string GetIoData(string name)
        {
            StringBuilder ioOut = new StringBuilder();

            // Encode runs first so the bytes shown match the current properties; this also writes
            // them into parent.Image.
            Encode();

            // First few bytes in the zone area
            int next = parent.IoMap.GetValue("ZoneStart") + (number - baseNumber) * parent.IoMap.GetValue("BytesInZoneData");
            // C# evaluates the format arguments left to right, so {0} is the start offset and the
            // bytes follow in order. Five bytes are shown with two-byte responses, three
            // otherwise.
            if (parent.TwoByteResponses)
                ioOut.Append(String.Format("({0}) = {1},{2},{3},{4},{5}", next, parent.Image[next++], parent.Image[next++], parent.Image[next++], parent.Image[next++], parent.Image[next++]));
            else
                ioOut.Append(String.Format("({0}) = {1},{2},{3}", next, parent.Image[next++], parent.Image[next++], parent.Image[next++]));

            // When the record is longer than four bytes, the byte now at next is appended as well.
            if (parent.IoMap.GetValue("BytesInZoneData") > 4)
                ioOut.Append(String.Format(",{0}", parent.Image[next]));

            // Zone words
            next = parent.IoMap.GetValue("ZoneWords") + (number - baseNumber) * 4;
            // The same left-to-right evaluation prints the word slot offset followed by its four
            // word numbers.
            ioOut.Append(String.Format("; ({0}) = {1},{2},{3},{4}", next, parent.Image[next++], parent.Image[next++], parent.Image[next++], parent.Image[next++]));

            if (parent.IoMap.Defined("zonetexttab"))
            {
                int numDetChars = parent.IoMap.GetValue("numdetchars");
                next = parent.IoMap.GetValue("zonetexttab") + (number - baseNumber) * numDetChars;
                ioOut.Append(String.Format("; ({0}) = ", next));
                // Lists the name's character codes, then one 255 if the name is shorter than the
                // slot. For example, name "AB" with 8 characters gives 65,66,255; a longer name
                // stops at numdetchars codes.
                for (int i = 0; i < numDetChars; i++)
                {
                    if (i > 0)
                        ioOut.Append(",");

                    if (i < this.name.Length)
                        ioOut.Append(((byte)this.name[i]).ToString());
                    else
                    {
                        ioOut.Append("255");
                        break;
                    }
                }
            }

            return ioOut.ToString();
        }
        
        public static string GetHeading()
        {
            return SR.GetString("ZonesInputs");
        }

        public static Zone GetItem(Zone[] itemList, int number)
        {
            // Finds the zone by number through the base class lookup and casts the result to Zone.
            return (Zone)GetListItem(itemList, number);
        }

        /// <summary>
        /// Copies every persisted setting except the number, so the target keeps its own table
        /// slot. Status, analog value and bypass state are not copied.
        /// </summary>
        public void CopyZoneData(Zone fromZone)
        {
            name = fromZone.Name;
            zoneTypeName = fromZone.ZoneTypeName;
            zoneWord1 = fromZone.ZoneWord1;
            zoneWord2 = fromZone.ZoneWord2;
            zoneWord3 = fromZone.ZoneWord3;
            zoneWord4 = fromZone.ZoneWord4;
            entryPath = fromZone.EntryPath;
            restore = fromZone.Restore;
            onResponseName = fromZone.OnResponseName;
            offResponseName = fromZone.OffResponseName;
            partition = fromZone.Partition;
            announce = fromZone.Announce;
            virtualInput = fromZone.VirtualInput;
        }

        /// <summary>
        /// Builds a name from ZonePhrase and makes it unique among the parent's zones, ignoring
        /// case. Nothing changes if the phrase yields no usable character.
        /// </summary>
        public void AutoGenerateName()
        {
            StringBuilder autoName = new StringBuilder();
            string phrase = ZonePhrase;
            int i = 0;
            char c;
            // Takes at most 16 characters. The first must be a letter, and later ones may be
            // letters, digits, '_' or '-'; spaces and anything else are dropped.
            while ((autoName.Length < 16) && (i < phrase.Length))
            {
                c = phrase[i];
                if (((autoName.Length == 0) && char.IsLetter(c)) || ((autoName.Length > 0) && (char.IsLetterOrDigit(c) || (c == '_') || (c == '-'))))
                {
                    // A character that starts the name or follows a space is upper-cased, so
                    // "front door 2" gives "FrontDoor2".
                    if ((autoName.Length == 0) || ((i > 0) && (phrase[i - 1] == ' ')))
                    {
                        c = char.ToUpper(c);
                    }
                    autoName.Append(c);
                }
                i++;
            }

            if (autoName.Length == 0)
                return;

            string baseName = autoName.ToString();
            int seq = 0;
            string tried = baseName;

            // Tries the base name first, then appends 0, 1, 2 and so on until no other zone has
            // the same name, ignoring case.
            while (true)
            {
                bool conflict = false;
                foreach (Zone z in parent.Zones)
                {
                    if (z != this)
                    {
                        if (z.Name.ToLower() == tried.ToLower())
                        {
                            conflict = true;
                            break;
                        }
                    }
                }
                if (!conflict)
                {
                    // The zone itself is excluded from the search above, so its current name
                    // counts as free.
                    if (tried != name)
                        name = tried;
                    return;
                }
                string sequenceString = String.Format("{0}", seq);
                seq++;
                // Shortens the base so the name stays within 16 characters. For example, a
                // 16-character base with suffix "0" keeps its first 15 characters followed by "0".
                int excess = (baseName.Length + sequenceString.Length) - 16;

                if (excess > 0)
                    tried = baseName.Substring(0, baseName.Length - excess) + sequenceString;
                else
                    tried = baseName + sequenceString;
            }
        }
    }

}
