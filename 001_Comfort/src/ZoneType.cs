/*
 * Defines a zone type entry that holds four security modes, four input flags, a sensitivity and
 * two alarm type names, and packs them into four bytes of the parent configuration image. Encode
 * and Decode both find the record at ZoneTStart from parent.IoMap plus (number - baseNumber) * 4,
 * so record 1 sits at ZoneTStart itself. Alarm types are kept as names and become numbers through
 * parent.AlarmTypes only when the image is written or read. ToCCL gives a text form, and GetIoData
 * shows the four encoded bytes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Xml.Serialization;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
    [Serializable]
    public class ZoneType : ConfigListItem
    {
        /// <summary>
        /// Encode stores the enum position, not the milliseconds, so this order (with MS70 after
        /// MS200) is the encoding. The display strings on Sensitivity follow the same order.
        /// </summary>
        public enum ZoneSensitivity { MS10, MS20, MS50, MS100, MS200, MS70, MS500, MS850 };
        /// <summary>
        /// Four values fit the two bits each mode gets in the first image byte.
        /// </summary>
        public enum SecurityMode { Disabled, Alert, Perimeter, Immediate };

        /// <summary>
        /// Flag bits of the second image byte. The low three bits hold the sensitivity, and Encode
        /// sets 0x80 on every write.
        /// </summary>
        private enum Bit { Entry = 0x40, NO = 0x20, Hr24 = 0x10, Digital = 0x08, }

        private SecurityMode homeMode = SecurityMode.Disabled;
        private SecurityMode awayMode = SecurityMode.Disabled;
        private SecurityMode nightMode = SecurityMode.Disabled;
        private SecurityMode dayMode = SecurityMode.Disabled;
        private bool entryDoor = false;
        private bool normallyOpen = false;
        private bool hr24 = false;
        private bool digital = false;
        private ZoneSensitivity sensitivity = ZoneSensitivity.MS10;
        private string alarmTypeNormal = "";
        private string alarmTypeTrouble = "";

        /// <summary>
        /// Both constructors set baseNumber to 1, which Encode and Decode subtract from number to
        /// find the record position. The parameterless one lets XmlSerializer create instances.
        /// </summary>
        public ZoneType()
        {
            baseNumber = 1;
            mayBeReferenced = true;
        }

        public ZoneType(Configuration parent, string name)
            : base(parent, name)
        {
            baseNumber = 1;
            mayBeReferenced = true;
        }

        #region Serialized properties
        /// <summary>
        /// Shown read-only in the grid, and its value decides where Encode and Decode place this
        /// record.
        /// </summary>
        [SRListName("NumberShort")]
        [SRCategory("ZoneTypeProperties")]
        [SRDisplayName("Number")]
        [SRDescription("_ZoneTypeNumber")]
        [SortedProperty(1)]
        [XmlAttribute]
        [ReadOnly(true)]
        public override int Number
        {
            get { return number; }
            set { number = value; }
        }

        [SRCategory("ZoneTypeProperties")]
        [SRDisplayName("Name")]
        [SRDescription("_ZoneTypeName")]
        [SortedProperty(2)]
        [PropertyValidator(typeof(PropertyValidatorName))]
        [XmlAttribute]
        public override string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Displayed as SecurityOff and stored in the lowest two bits of byte 0, below Away, Night
        /// and Day.
        /// </summary>
        [SRDescription("_ZoneTypeSecurityOff")]
        [SRCategory("ZoneTypeProperties")]
        [SRDisplayName("SecurityOff")]
        [SRListName("SecOff")]
        [SortedProperty(3)]
        [XmlAttribute]
        public SecurityMode HomeMode
        {
            get { return homeMode; }
            set { homeMode = value; }
        }

        [SortedProperty(4)]
        [SRCategory("ZoneTypeProperties")]
        [SRDisplayName("Away")]
        [SRDescription("_ZoneTypeAway")]
        [XmlAttribute]
        public SecurityMode AwayMode
        {
            get { return awayMode; }
            set { awayMode = value; }
        }

        [SRDisplayName("Night")]
        [SRCategory("ZoneTypeProperties")]
        [XmlAttribute]
        [SRDescription("_ZoneTypeNight")]
        [SortedProperty(5)]
        public SecurityMode NightMode
        {
            get { return nightMode; }
            set { nightMode = value; }
        }

        [XmlAttribute]
        [SRCategory("ZoneTypeProperties")]
        [SRDisplayName("Day")]
        [SRDescription("_ZoneTypeDay")]
        [SortedProperty(6)]
        public SecurityMode DayMode
        {
            get { return dayMode; }
            set { dayMode = value; }
        }

        [PropertyLook(typeof(PropertyCheckboxLook))]
        [XmlAttribute]
        [SRCategory("ZoneTypeProperties")]
        [SRDisplayName("EntryDoor")]
        [SRListName("Entry")]
        [SRDescription("_EntryDoor")]
        [SortedProperty(7)]
        [SRPropertyValueDisplayedAs("Yes", "No")]
        [PropertyFeel("checkbox")]
        public bool EntryDoor
        {
            get { return entryDoor; }
            set { entryDoor = value; }
        }

        [XmlAttribute]
        [SRCategory("ZoneTypeProperties")]
        [SRDisplayName("NormallyOpen")]
        [SRListName("NO")]
        [SRDescription("_NormallyOpen")]
        [SRPropertyValueDisplayedAs("Yes", "No")]
        [PropertyFeel("checkbox")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [SortedProperty(8)]
        public bool NormallyOpen
        {
            get { return normallyOpen; }
            set { normallyOpen = value; }
        }

        [PropertyFeel("checkbox")]
        [SRCategory("ZoneTypeProperties")]
        [SRDisplayName("Hour24")]
        [SRListName("Hr24")]
        [SRDescription("_Hour24")]
        [SortedProperty(9)]
        [SRPropertyValueDisplayedAs("Yes", "No")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [XmlAttribute]
        public bool Hr24
        {
            get { return hr24; }
            set { hr24 = value; }
        }

        [PropertyFeel("checkbox")]
        [SRCategory("ZoneTypeProperties")]
        [SRDisplayName("Digital")]
        [SRListName("Dig")]
        [SRDescription("_Digital")]
        [SortedProperty(10)]
        [SRPropertyValueDisplayedAs("Yes", "No")]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [XmlAttribute]
        public bool Digital
        {
            get { return digital; }
            set { digital = value; }
        }

        [SRDisplayName("Sensitivity")]
        [SRCategory("ZoneTypeProperties")]
        [XmlAttribute]
        [SRListName("Sens")]
        [SRDescription("_Sensitivity")]
        [SortedProperty(11)]
        [SRPropertyValueDisplayedAs("10", "20", "50", "100", "200", "70", "500", "850")]
        public ZoneSensitivity Sensitivity
        {
            get { return sensitivity; }
            set { sensitivity = value; }
        }

        /// <summary>
        /// Stored as the alarm type's name. Encode looks up its number in parent.AlarmTypes, and
        /// Decode maps the number back to a name.
        /// </summary>
        [SRCategory("ZoneTypeProperties")]
        [XmlAttribute]
        [SRDisplayName("AlarmTypeNormal")]
        [SRListName("Normal")]
        [SRDescription("_AlarmTypeNormal")]
        [SortedProperty(12)]
        [PropertyFeel("list")]
        public string AlarmTypeNormal
        {
            get { return alarmTypeNormal; }
            set { alarmTypeNormal = value; }
        }

        [XmlAttribute]
        [SRCategory("ZoneTypeProperties")]
        [SRDisplayName("AlarmTypeTrouble")]
        [SRListName("Trouble")]
        [SRDescription("_AlarmTypeTrouble")]
        [SortedProperty(13)]
        [PropertyFeel("list")]
        public string AlarmTypeTrouble
        {
            get { return alarmTypeTrouble; }
            set { alarmTypeTrouble = value; }
        }
        #endregion

        /// <summary>
        /// Writes one CCL line with each field as name=value. Booleans become Yes or No, and
        /// Sensitivity drops the MS prefix, so MS100 is written as 100.
        /// </summary>
        public override string ToCCL()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(String.Format("ZoneType={0}", name));
            sb.Append(String.Format(", HomeMode={0}", homeMode));
            sb.Append(String.Format(", AwayMode={0}", awayMode));
            sb.Append(String.Format(", NightMode={0}", nightMode));
            sb.Append(String.Format(", DayMode={0}", dayMode));
            sb.Append(String.Format(", AlarmTypeNormal={0}", alarmTypeNormal));
            sb.Append(String.Format(", AlarmTypeTrouble={0}", alarmTypeTrouble));
            sb.Append(String.Format(", EntryDoor={0}", entryDoor ? "Yes" : "No"));
            sb.Append(String.Format(", Digital={0}", digital ? "Yes" : "No"));
            sb.Append(String.Format(", NormallyOpen={0}", normallyOpen ? "Yes" : "No"));
            sb.Append(String.Format(", Hr24={0}", hr24 ? "Yes" : "No"));
            sb.Append(String.Format(", Sensitivity={0}", sensitivity.ToString().Substring(2)));
            sb.AppendLine();
            return sb.ToString();
        }
        /// <summary>
        /// Example for number 3 with Home Alert, Away Perimeter, Night Immediate, Day Disabled,
        /// MS100, Digital and EntryDoor. The record starts at ZoneTStart + 8. Byte 0 is 0&lt;&lt;6
        /// | 3&lt;&lt;4 | 2&lt;&lt;2 | 1 = 0x39, and byte 1 is 3 | 0x08 | 0x40 | 0x80 = 0xCB. Bytes
        /// 2 and 3 are the normal and trouble alarm type numbers.
        /// </summary>
        public override void Encode()
        {
            int index = parent.IoMap.GetValue("ZoneTStart") + (number - baseNumber) * 4;
            parent.Image[index++] = (byte)((byte)dayMode << 6 | (byte)nightMode << 4 | (byte)awayMode << 2 | (byte)homeMode);
            parent.Image[index++] = (byte)((byte)sensitivity | (digital ? (byte)Bit.Digital : 0x00) | (hr24 ? (byte)Bit.Hr24 : 0x00) | (normallyOpen ? (byte)Bit.NO : 0x00) | (entryDoor ? (byte)Bit.Entry : 0x00) | 0x80);
            parent.Image[index++] = (byte)ConfigListItem.GetListItemNumber(parent.AlarmTypes, alarmTypeNormal);
            parent.Image[index++] = (byte)ConfigListItem.GetListItemNumber(parent.AlarmTypes, alarmTypeTrouble);
        }

        /// <summary>
        /// Reverses Encode. Each mode is a two-bit field shifted back down, the sensitivity is the
        /// low three bits of the second byte, and the 0x80 bit that Encode sets is ignored. Index
        /// advances past byte 0 only after all four modes are read from it.
        /// </summary>
        public override void Decode()
        {
            int index = parent.IoMap.GetValue("ZoneTStart") + (number - baseNumber) * 4;
            dayMode = (SecurityMode)((parent.Image[index] >> 6) & 0x03);
            nightMode = (SecurityMode)((parent.Image[index] >> 4) & 0x03);
            awayMode = (SecurityMode)((parent.Image[index] >> 2) & 0x03);
            homeMode = (SecurityMode)(parent.Image[index++] & 0x03);
            sensitivity = (ZoneSensitivity)(parent.Image[index] & 0x07);
            digital = (parent.Image[index] & (byte)Bit.Digital) != 0x00;
            hr24 = (parent.Image[index] & (byte)Bit.Hr24) != 0x00;
            normallyOpen = (parent.Image[index] & (byte)Bit.NO) != 0x00;
            entryDoor = (parent.Image[index++] & (byte)Bit.Entry) != 0x00;
            alarmTypeNormal = ConfigListItem.GetListItemName(parent.AlarmTypes, parent.Image[index++]);
            alarmTypeTrouble = ConfigListItem.GetListItemName(parent.AlarmTypes, parent.Image[index++]);
        }

        /// <summary>
        /// Claims the whole zone type table: ZoneTCount records of four bytes from ZoneTStart, so
        /// 16 records cover 64 bytes.
        /// </summary>
        public override void GetIoMapRange(List<IoMapRange> rangeList)
        {
            rangeList.Add(new IoMapRange(parent.IoMap.GetValue("ZoneTStart"), parent.IoMap.GetValue("ZoneTCount") * 4));
        }

        /// <summary>
        /// Runs Encode first so the bytes shown reflect the current properties, which also writes
        /// them into parent.Image. The output is the record offset in parentheses followed by its
        /// four byte values.
        /// </summary>
        public override string GetIoData(string name)
        {
            Encode();
            int index = parent.IoMap.GetValue("ZoneTStart") + (number - baseNumber) * 4;
            return String.Format("({0}) = {1},{2},{3},{4}", index,
                parent.Image[index],
                parent.Image[index + 1],
                parent.Image[index + 2],
                parent.Image[index + 3]);
        }

        #region Item type-specific methods

        /// <summary>
        /// Looks up an item by number through ConfigListItem.GetListItem and casts the result to
        /// ZoneType.
        /// </summary>
        public static ZoneType GetItem(ZoneType[] itemList, int number)
        {
            return (ZoneType)ConfigListItem.GetListItem(itemList, number);
        }

        /// <summary>
        /// The heading text comes from the SR resource entry ZoneTypes.
        /// </summary>
        public static string GetHeading()
        {
            return SR.GetString("ZoneTypes");
        }
        #endregion
    }
}
