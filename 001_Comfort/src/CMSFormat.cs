/*
 * Holds one CMS reporting format as a configuration list item, edited in a property grid and saved
 * as XML attributes. ToCCL renders the fields as one line of CCL text. Encode packs the same
 * fields into a three-byte slot of the parent configuration's Image, and Decode unpacks that slot
 * back into the fields. The slot sits at the cmsformtab address from the parent's IoMap plus three
 * bytes for each position after baseNumber, so Number 1 uses the first slot. DataType decides
 * which fields take part: Pulse formats carry a data rate and data frequency, and DTMF formats
 * carry a zone digit count and a DTMF type.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Xml.Serialization;
using SmartPropertyGrid = VisualHint.SmartPropertyGrid;

namespace Comfort
{
    [Serializable()]
    public class CMSFormat : ConfigListItem
    {
        /// <summary>
        /// The numeric values are the codes stored in bit 6 of the first image byte, so renumbering
        /// them changes what is written. Decode treats any higher code as DTMF.
        /// </summary>
        public enum CmsDataType
        {
            Pulse = 0, DTMF = 1
        }
        /// <summary>
        /// Stored in bit 5 of the first image byte. ToCCL writes Round2 as 2Round.
        /// </summary>
        public enum CmsVerify
        {
            Round2 = 0, Checksum = 1
        }
        /// <summary>
        /// Each value takes two bits of the second image byte. From the low bits up, those fields
        /// are kissoff, handshake 2 and handshake 1.
        /// </summary>
        public enum CmsFrequency //this is what the unit expects
        {
            None = 0, F1400 = 1, F2300 = 2
        }
        public enum CmsDataFrequency
        {
            /// <summary>
            /// Stored in the top two bits of the second image byte for Pulse formats only. Decode
            /// reads codes above 1 as F1900.
            /// </summary>
            F1800 = 0, F1900 = 1
        }
        public enum CmsDtmfType 
        {
            /// <summary>
            /// Stored in bits 5 and 6 of the third image byte. Decode can also produce code 3,
            /// which has no named member here.
            /// </summary>
            Surgard = 0, ContactId = 1, HighSpeed = 2
        }
        enum Bit
        {
            Dialout = 0x80, Strobe = 0x40, Arm = 0x40, BellDelay = 0x20, DialDelay = 0x10 
        }
        string description = "";
        /// <summary>
        /// Read-only in the grid. Encode and Decode combine it with baseNumber to find the slot, so
        /// a different number addresses a different three-byte slot.
        /// </summary>
        [ReadOnly(true)]
        [XmlAttribute()]
        [SRDisplayName("Number")]
        [SRListName("NumberShort")]
        [SRCategory("CMSFormatProperties")]
        [SmartPropertyGrid.SortedProperty(1)]
        public override int Number
        {
            get
            {
                return number;
            }
            set
            {
                number = value;
            }
        }
        /// <summary>
        /// Hidden from the grid but still serialized. ToCCL writes it as the CmsFormat value.
        /// </summary>
        [XmlAttribute]
        [Browsable(false)]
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
        [XmlAttribute]
        [SRCategory("CMSFormatProperties")]
        [SRDisplayName("Description")]
        [SRDescription("_CMSDescription")]
        [SmartPropertyGrid.SortedProperty(3)]
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }
        CmsDataType dataType = CmsDataType.Pulse;
        [XmlAttribute]
        [SRCategory("CMSFormatProperties")]
        [SRPropertyValueDisplayedAs("Pulse", "DTMF")]
        [SRDisplayName("DataType")]
        [SRDescription("_CMSDataType")]
        [SmartPropertyGrid.SortedProperty(4)]
        public CmsDataType DataType
        {
            get
            {
                return dataType;
            }
            set
            {
                dataType = value;
            }
        }
        CmsVerify verify = CmsVerify.Round2;
        [XmlAttribute]
        [SRCategory("CMSFormatProperties")]
        [SRDisplayName("Verify")]
        [SRDescription("_CMSVerify")]
        [SRPropertyValueDisplayedAs("Round2", "Checksum")]
        [SmartPropertyGrid.SortedProperty(5)]
        public CmsVerify Verify
        {
            get
            {
                return verify;
            }
            set
            {
                verify = value;
            }
        }
        CmsFrequency handshake1 = CmsFrequency.None;
        [XmlAttribute]
        [SRCategory("CMSFormatProperties")]
        [SRDisplayName("Handshake1")]
        [SRListName("HShake1")]
        [SRDescription("_CMSHandshake1")]
        [SRPropertyValueDisplayedAs("None", "F1400", "F2300")]
        [SmartPropertyGrid.SortedProperty(6)]
        public CmsFrequency Handshake1
        {
            get
            {
                return handshake1;
            }
            set
            {
                handshake1 = value;
            }
        }
        CmsFrequency handshake2 = CmsFrequency.None;
        [XmlAttribute]
        [SRCategory("CMSFormatProperties")]
        [SRDisplayName("Handshake2")]
        [SRListName("HShake2")]
        [SRDescription("_CMSHandshake2")]
        [SRPropertyValueDisplayedAs("None", "F1400", "F2300")]
        [SmartPropertyGrid.SortedProperty(7)]
        public CmsFrequency Handshake2
        {
            get
            {
                return handshake2;
            }
            set
            {
                handshake2 = value;
            }
        }
        CmsFrequency kissoff = CmsFrequency.None;
        [XmlAttribute]
        [SRCategory("CMSFormatProperties")]
        [SRDisplayName("Kissoff")]
        [SRDescription("_CMSKissoff")]
        [SRPropertyValueDisplayedAs("None", "F1400", "F2300")]
        [SmartPropertyGrid.SortedProperty(8)]
        public CmsFrequency Kissoff
        {
            get
            {
                return kissoff;
            }
            set
            {
                kissoff = value;
            }
        }

        /// <summary>
        /// The validator range of 10 to 50 keeps Encode's rate code between 15 and 3, which fits
        /// the five low bits of the first byte. Only Pulse formats encode it or write it to CCL.
        /// </summary>
        int dataRate = 10;
        [XmlAttribute]
        [SRCategory("CMSFormatProperties")]
        [SRDisplayName("DataRate")]
        [SRDescription("_CMSDataRate")]
        [SmartPropertyGrid.SortedProperty(9)]
        [SmartPropertyGrid.PropertyFeel("editupdown")]
        [SmartPropertyGrid.PropertyValidator(typeof(SmartPropertyGrid.PropertyValidatorMinMax), 10, 50)]
		[DynamicPropertyFilter("DataType", "Pulse")]
		public int DataRate
        {
            get
            {
                return dataRate;
            }
            set
            {
                dataRate = value;
            }
        }
        CmsDataFrequency dataFrequency = CmsDataFrequency.F1800;
        [XmlAttribute]
        [SRCategory("CMSFormatProperties")]
        [SRDisplayName("DataFrequency")]
        [SRListName("DataFreq")]
        [SRDescription("_CMSDataFrequency")]
        [SRPropertyValueDisplayedAs("F1800", "F1900")]
        [SmartPropertyGrid.SortedProperty(10)]
		[DynamicPropertyFilter("DataType", "Pulse")]
        public CmsDataFrequency DataFrequency
        {
            get
            {
                return dataFrequency;
            }
            set
            {
                dataFrequency = value;
            }
        }
        /// <summary>
        /// The range 1 to 3 fits the two-bit zone field at the top of the second byte. Pulse
        /// formats use that same field for DataFrequency, so only DTMF formats store this value.
        /// </summary>
        int zoneDigits = 1;
        [XmlAttribute]
        [SRCategory("CMSFormatProperties")]
        [SRDisplayName("ZoneDigits")]
        [SRDescription("_CMSZoneDigits")]
        [SmartPropertyGrid.SortedProperty(11)]
        [SmartPropertyGrid.PropertyFeel("editupdown")]
        [SmartPropertyGrid.PropertyValidator(typeof(SmartPropertyGrid.PropertyValidatorMinMax), 1, 3)]
		[DynamicPropertyFilter("DataType", "DTMF")]
		public int ZoneDigits
        {
            get
            {
                return zoneDigits;
            }
            set
            {
                zoneDigits = value;
            }
        }
        /// <summary>
        /// Stored in bits 2 to 4 of the third byte, so values up to 7 fit.
        /// </summary>
        int idDigits = 3;
        [XmlAttribute]
        [SRCategory("CMSFormatProperties")]
        [SRDisplayName("IdDigits")]
        [SRDescription("_CMSIdDigits")]
        [SmartPropertyGrid.SortedProperty(12)]
        [SmartPropertyGrid.PropertyFeel("editupdown")]
        [SmartPropertyGrid.PropertyValidator(typeof(SmartPropertyGrid.PropertyValidatorMinMax), 3, 4)]
        public int IdDigits
        {
            get
            {
                return idDigits;
            }
            set
            {
                idDigits = value;
            }
        }
        /// <summary>
        /// Stored in the two low bits of the third byte. It is encoded and written to CCL for both
        /// data types.
        /// </summary>
        int reportDigits = 1;
        [XmlAttribute]
        [SRCategory("CMSFormatProperties")]
        [SRDisplayName("ReportDigits")]
        [SRListName("RepDigits")]
        [SRDescription("_CMSReportDigits")]
        [SmartPropertyGrid.SortedProperty(13)]
        [SmartPropertyGrid.PropertyFeel("editupdown")]
        [SmartPropertyGrid.PropertyValidator(typeof(SmartPropertyGrid.PropertyValidatorMinMax), 1, 2)]
        [DynamicPropertyFilter("DataType", "Pulse")]
        public int ReportDigits
        {
            get
            {
                return reportDigits;
            }
            set
            {
                reportDigits = value;
            }
        }
        CmsDtmfType dtmfType = CmsDtmfType.Surgard;
        [XmlAttribute]
        [SRCategory("CMSFormatProperties")]
        [SRDisplayName("DtmfType")]
        [SRDescription("_CMSDtmfType")]
        [SRPropertyValueDisplayedAs("Surgard", "ContactId", "HighSpeed")]
        [SmartPropertyGrid.SortedProperty(14)]
        [DynamicPropertyFilter("DataType", "DTMF")]
        public CmsDtmfType DtmfType
        {
            get
            {
                return dtmfType;
            }
            set
            {
                dtmfType = value;
            }
        }
        // constructors
        public CMSFormat()
        {
            // XmlSerializer creates items through this parameterless constructor. baseNumber is
            // set here as well, so deserialized items use the same slot numbering as items built
            // with a parent.
            this.baseNumber = 1;
        }
        /// <summary>
        /// Hides the base static helper and casts its result, so callers get a CMSFormat.
        /// </summary>
        new public static CMSFormat GetItem(CMSFormat[] itemList, int number)
        {
            return (CMSFormat)ConfigListItem.GetListItem(itemList, number);
        }
        new public static string GetHeading()
        {
            return SR.GetString("CMSFormats");
        }
        public CMSFormat(Configuration parent, string name)
            : base(parent, name)
        {
            this.baseNumber = 1;
        }

        /// <summary>
        /// Builds one CCL line in three parts: the common fields, then either the Pulse pair or the
        /// DTMF pair, then the digit counts and the three frequencies, followed by a line break. A
        /// default Pulse format named X gives: CmsFormat=X, Description="", DataType=Pulse,
        /// Verification=2Round, DataRate=10, DataFrequency=1800, IdDigits=3, ReportDigits=1,
        /// Handshake1=NoFreq, Handshake2=NoFreq, Kissoff=NoFreq.
        /// </summary>
        public override string ToCCL()
        {
            StringBuilder sb = new StringBuilder();
            string v = verify == CmsVerify.Checksum ? "Checksum" : "2Round";
            sb.Append(string.Format("CmsFormat={0}, Description=\"{1}\", DataType={2}, Verification={3}", name, description, dataType, v));
            if (dataType == CmsDataType.Pulse)
            {
                // Substring(1) drops the leading F of the enum name, so F1800 is written as 1800.
                sb.Append(string.Format(", DataRate={0}, DataFrequency={1}", dataRate, dataFrequency.ToString().Substring(1)));
            }
            else
            {
                // Surgard is written under a longer keyword. The other DTMF types use their enum
                // names unchanged.
                string dt = dtmfType == CmsDtmfType.Surgard ? "SurgardAdemcoExpress" : dtmfType.ToString();
                sb.Append(string.Format(", ZoneDigits={0}, DtmfType={1}", zoneDigits, dt));
            }
            // Removing F turns F2300 into 2300. None contains no F, so it passes through unchanged
            // and is then mapped to NoFreq.
            string hs1 = handshake1.ToString().Replace("F", "");
            if (hs1 == "None") hs1 = "NoFreq";
            string hs2 = handshake2.ToString().Replace("F", "");
            if (hs2 == "None") hs2 = "NoFreq";
            string kissoffText = kissoff.ToString().Replace("F", "");
            if (kissoffText == "None") kissoffText = "NoFreq";
            sb.Append(string.Format(", IdDigits={0}, ReportDigits={1}, Handshake1={2}, Handshake2={3}, Kissoff={4}", idDigits, reportDigits, hs1, hs2, kissoffText));
            sb.AppendLine();
            return sb.ToString();
        }
        /// <summary>
        /// Byte 0 holds the rate code in bits 0 to 4, Verify in bit 5 and DataType in bit 6. Byte 1
        /// holds Kissoff, Handshake2, Handshake1 and the zone field, two bits each, starting from
        /// the low end. Byte 2 holds ReportDigits in bits 0 to 1, IdDigits in bits 2 to 4 and
        /// DtmfType in bits 5 to 6. Values are ORed in without masking, so each must already fit
        /// its width.
        /// </summary>
        public override void Encode()
        {
            int a = parent.IoMap.GetValue("cmsformtab") + (number - baseNumber) * 3;
            // These locals shadow the dataRate field, which is why the field is read as
            // this.dataRate below.
            byte zone, dataRate;
            if (dataType == CmsDataType.Pulse)
            {
                // Rounds up 1500 / rate / 10. A rate of 10 gives (150 + 9) / 10 = 15, and a rate
                // of 50 gives (30 + 9) / 10 = 3.
                dataRate = (byte)((1500 / this.dataRate + 9) / 10);
                zone = (byte)dataFrequency;
            }
            else
            {
                // DTMF formats store a zero rate code, and the zone field carries the zone digit
                // count instead of the data frequency.
                dataRate = 0;
                zone = (byte)zoneDigits;
            }
            parent.Image[a] = (byte)(dataRate | (byte)verify << 5 | (byte)dataType << 6);
            parent.Image[a + 1] = (byte)((byte)kissoff | (byte)handshake2 << 2 | (byte)handshake1 << 4 | zone << 6);
            parent.Image[a + 2] = (byte)(reportDigits | (byte)idDigits << 2 | (byte)dtmfType << 5);
        }
        /// <summary>
        /// Reads the same slot Encode writes. Only the branch matching the decoded DataType is
        /// updated. A DTMF slot therefore leaves DataRate and DataFrequency at their previous
        /// values, and a Pulse slot leaves ZoneDigits unchanged.
        /// </summary>
        public override void Decode()
        {
            int a = parent.IoMap.GetValue("cmsformtab") + (number - baseNumber) * 3;
            // Bits 6 and 7 give a code of 0 to 3. Math.Min folds 2 and 3 into DTMF, so the result
            // is always a defined member.
            dataType = (CmsDataType)Math.Min((int)parent.Image[a] >> 6, 1);
            if (dataType == CmsDataType.Pulse)
            {
                // Reverses the rate code through 150 instead of 1500/10, so a code of 15 reads
                // back as 10 and 8 reads back as 18 rather than 20; the round trip is not exact. A
                // rate code of zero, as in an unused slot, keeps the current rate.
                int rateCode = (int)parent.Image[a] & 0x1f;
                if (rateCode != 0)
                    dataRate = 150 / rateCode;
                dataFrequency = (CmsDataFrequency)Math.Min((int)parent.Image[a + 1] >> 6, 1);
            }
            else
            {
                // Read raw from the top two bits, giving 0 to 3 with no clamping.
                zoneDigits = (int)parent.Image[a + 1] >> 6;
            }

            // These fields are decoded for every data type, matching Encode, which writes them
            // unconditionally.
            verify = (CmsVerify)((int)parent.Image[a] >> 5 & 1);
            kissoff = (CmsFrequency)((int)parent.Image[a + 1] & 0x03);
            handshake2 = (CmsFrequency)((int)parent.Image[a + 1] >> 2 & 0x03);
            handshake1 = (CmsFrequency)((int)parent.Image[a + 1] >> 4 & 0x03);
            reportDigits = (int)parent.Image[a + 2] & 0x03;
            // The three-bit mask matches the shift used in Encode and gives 0 to 7.
            idDigits = ((int)parent.Image[a + 2] >> 2) & 0x07;
            dtmfType = (CmsDtmfType)((int)parent.Image[a + 2] >> 5 & 0x03);
        }
        public override void GetIoMapRange(List<IoMapRange> rangeList)
        {
            // Reserves 48 bytes from cmsformtab, room for 16 three-byte formats. The range is the
            // same whichever item calls it.
            rangeList.Add(new IoMapRange(parent.IoMap.GetValue("cmsformtab"), 48));
        }
        public override string GetIoData(string name)
        {
            // Encoding first makes the returned bytes reflect the current properties. It also
            // rewrites this slot of the shared Image. The result reads as (address) =
            // byte0,byte1,byte2.
            Encode();
            int a = parent.IoMap.GetValue("cmsformtab") + (number - baseNumber) * 3;
            return string.Format("({0}) = {1},{2},{3}", a, parent.Image[a], parent.Image[a + 1], parent.Image[a + 2]);
        }

    }
}
