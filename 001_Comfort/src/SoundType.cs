/*
 * Holds one sound definition as a configuration list item: two tones, each with a frequency and a
 * duration, plus sweep, alternating and repeat options. ToCCL writes it as one CCL line. Encode
 * and Decode move it to and from a five-byte slot in the parent configuration's Image, at
 * SoundStart plus five bytes for each position after baseNumber. Frequencies are stored as a
 * one-byte code produced by F26uS, and durations are stored in units of 50, so values read back
 * from the image are rounded. GetIoMapRange reserves SoundCount slots, and GetIoData re-encodes
 * before showing a slot's bytes.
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
    public class SoundType : ConfigListItem
    {
        [XmlAttribute]
        [SRListName("NumberShort")]
        [SRDisplayName("Number")]
        [SRCategory("SoundTypeProperties")]
        [SRDescription("_SoundTypeNumber")]
        [ReadOnly(true)]
        [SmartPropertyGrid.SortedProperty(1)]
        public override int Number
        {
            get { return number; }
            set { number = value; }
        }
        [XmlAttribute]
        [SRDisplayName("Name")]
        [SRDescription("_SoundTypeName")]
        [SRCategory("SoundTypeProperties")]
        [SmartPropertyGrid.SortedProperty(2)]
        [SmartPropertyGrid.PropertyValidator(typeof(PropertyValidatorName))]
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
        /// <summary>
        /// Stored in the image as F26uS of the frequency, so Decode returns an approximation: 1000
        /// is stored as 38 and reads back as 1010.
        /// </summary>
        int tone1Frequency;
        [XmlAttribute]
        [SRCategory("SoundTypeProperties")]
        [SRDisplayName("Tone1Frequency")]
        [SRDescription("_Tone1Frequency")]
        [SmartPropertyGrid.SortedProperty(3)]
        [SmartPropertyGrid.PropertyValidator(typeof(PropertyValidatorSoundFrequency))]
        public int Tone1Frequency
        {
            get
            {
                return tone1Frequency;
            }
            set
            {
                tone1Frequency = value;
            }
        }
        /// <summary>
        /// Stored as one byte in units of 50. The validator's upper limit of 12700 is therefore 254
        /// units, and the value read back is rounded down to a multiple of 50.
        /// </summary>
        int tone1Duration;
        [XmlAttribute]
        [SRCategory("SoundTypeProperties")]
        [SRDisplayName("Tone1Duration")]
        [SRDescription("_Tone1Duration")]
        [SmartPropertyGrid.SortedProperty(4)]
        [SmartPropertyGrid.PropertyValidator(typeof(SmartPropertyGrid.PropertyValidatorMinMax), 0, 12700)]
        public int Tone1Duration
        {
            get
            {
                return tone1Duration;
            }
            set
            {
                tone1Duration = value;
            }
        }
        int tone2Frequency;
        [XmlAttribute]
        [SRCategory("SoundTypeProperties")]
        [SRDisplayName("Tone2Frequency")]
        [SRDescription("_Tone2Frequency")]
        [SmartPropertyGrid.SortedProperty(5)]
        [SmartPropertyGrid.PropertyValidator(typeof(PropertyValidatorSoundFrequency))]
        public int Tone2Frequency
        {
            get
            {
                return tone2Frequency;
            }
            set
            {
                tone2Frequency = value;
            }
        }
        int tone2Duration;
        [XmlAttribute]
        [SRCategory("SoundTypeProperties")]
        [SRDisplayName("Tone2Duration")]
        [SRDescription("_Tone2Duration")]
        [SmartPropertyGrid.SortedProperty(6)]
        [SmartPropertyGrid.PropertyValidator(typeof(SmartPropertyGrid.PropertyValidatorMinMax), 0, 12700)]
        public int Tone2Duration
        {
            get
            {
                return tone2Duration;
            }
            set
            {
                tone2Duration = value;
            }
        }
        bool sweep = false;
        [XmlAttribute]
        [SRCategory("SoundTypeProperties")]
        [SRDisplayName("Sweep")]
        [SRDescription("_Sweep")]
        [SmartPropertyGrid.SortedProperty(7)]
        [SmartPropertyGrid.PropertyFeel("checkbox")]
        [SRPropertyValueDisplayedAs("Yes", "No")]
        [SmartPropertyGrid.PropertyLook(typeof(SmartPropertyGrid.PropertyCheckboxLook))]
        public bool Sweep
        {
            get
            {
                return sweep;
            }
            set
            {
                sweep = value;
            }
        }
        bool alternating = false;
        [XmlAttribute]
        [SRCategory("SoundTypeProperties")]
        [SRDisplayName("Alternating")]
        [SRDescription("_Alternating")]
        [SmartPropertyGrid.SortedProperty(8)]
        [SmartPropertyGrid.PropertyFeel("checkbox")]
        [SRPropertyValueDisplayedAs("Yes", "No")]
        [SmartPropertyGrid.PropertyLook(typeof(SmartPropertyGrid.PropertyCheckboxLook))]
        public bool Alternating
        {
            get
            {
                return alternating;
            }
            set
            {
                alternating = value;
            }
        }
        bool repeat = false;
        [XmlAttribute]
        [SRCategory("SoundTypeProperties")]
        [SRDisplayName("Repeat")]
        [SRDescription("_Repeat")]
        [SmartPropertyGrid.SortedProperty(9)]
        [SmartPropertyGrid.PropertyFeel("checkbox")]
        [SRPropertyValueDisplayedAs("Yes", "No")]
        [SmartPropertyGrid.PropertyLook(typeof(SmartPropertyGrid.PropertyCheckboxLook))]
        public bool Repeat
        {
            get
            {
                return repeat;
            }
            set
            {
                repeat = value;
            }
        }
        /// <summary>
        /// The range 0 to 15 fits the low four bits of the fifth byte, below the flag bits. Encode
        /// always stores it, while ToCCL writes it only when Repeat is set.
        /// </summary>
        int repeatCount = 0;
        [XmlAttribute]
        [SRCategory("SoundTypeProperties")]
        [SRDisplayName("RepeatCount")]
        [SRListName("Count")]
        [SRDescription("_RepeatCount")]
        [SmartPropertyGrid.SortedProperty(10)]
        [SmartPropertyGrid.PropertyFeel("editupdown")]
        [SmartPropertyGrid.PropertyValidator(typeof(SmartPropertyGrid.PropertyValidatorMinMax), 0, 15)]
        public int RepeatCount
        {
            get
            {
                return repeatCount;
            }
            set
            {
                repeatCount = value;
            }
        }
        /// <summary>
        /// Flag bits of the fifth slot byte. Encode uses the same values as literals, so the two
        /// must stay in step.
        /// </summary>
        enum Bit
        {
            Alt = 0x80, Sweep = 0x40, Repeat = 0x20
        }

        /// <summary>
        /// Parameterless constructor for XmlSerializer. It leaves baseNumber to the base class.
        /// </summary>
        public SoundType()
        {
        }
        public SoundType(Configuration parent, string name)
            : base(parent, name)
        {
        }

        /// <summary>
        /// Writes each field as a name=value pair on one line, with booleans as Yes or No.
        /// RepeatCount is appended only when Repeat is true.
        /// </summary>
        public override string ToCCL()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(string.Format("SoundType={0}", name));
            sb.Append(string.Format(", Tone1Frequency={0}", tone1Frequency));
            sb.Append(string.Format(", Tone1Duration={0}", tone1Duration));
            sb.Append(string.Format(", Tone2Frequency={0}", tone2Frequency));
            sb.Append(string.Format(", Tone2Duration={0}", tone2Duration));
            sb.Append(string.Format(", Sweep={0}", sweep ? "Yes" : "No"));
            sb.Append(string.Format(", Alternating={0}", alternating ? "Yes" : "No"));
            sb.Append(string.Format(", Repeat={0}", repeat ? "Yes" : "No"));
            if (repeat) sb.Append(string.Format(", RepeatCount={0}", repeatCount));
            sb.AppendLine();
            return sb.ToString();
        }
        /// <summary>
        /// Slot layout: byte 0 is the tone 1 code, byte 1 is tone 1 duration / 50, byte 2 is the
        /// tone 2 code, and byte 3 is tone 2 duration / 50. Byte 4 holds the repeat count in bits 0
        /// to 3, with Repeat, Sweep and Alternating in bits 5, 6 and 7.
        /// </summary>
        public override void Encode()
        {
            int ptr = parent.IoMap.GetValue("SoundStart") + (number - baseNumber) * 5;
            // The byte cast keeps only the low eight bits. F26uS(100) is 384, which is stored as
            // 128. Frequencies of 150 and below give codes above 255.
            parent.Image[ptr++] = (byte)F26uS(tone1Frequency);
            // Integer division truncates, so a duration of 1030 is stored as 20 and reads back as
            // 1000.
            parent.Image[ptr++] = (byte)(tone1Duration / 50);
            // % 256 keeps the low eight bits, the same effect as the plain byte cast used for tone
            // 1.
            parent.Image[ptr++] = (byte)(F26uS(tone2Frequency) % 256);
            parent.Image[ptr++] = (byte)(tone2Duration / 50);
            parent.Image[ptr] = (byte)(repeatCount | (alternating ? 0x80 : 0) | (sweep ? 0x40 : 0) | (repeat ? 0x20 : 0));
        }
        public override void Decode()
        {
            int ptr = parent.IoMap.GetValue("SoundStart") + (number - baseNumber) * 5;
            // Applies the same F26uS conversion to the stored code, because that function also
            // maps a code back to a frequency.
            tone1Frequency = F26uS(parent.Image[ptr++]);
            tone1Duration = parent.Image[ptr++] * 50;
            tone2Frequency = F26uS(parent.Image[ptr++]);
            tone2Duration = parent.Image[ptr++] * 50;
            // The mask keeps bits 0 to 3, so bit 4 of the flag byte is ignored.
            repeatCount = parent.Image[ptr] & 0x0f;
            alternating = (parent.Image[ptr] & (int)Bit.Alt) != 0;
            sweep = (parent.Image[ptr] & (int)Bit.Sweep) != 0;
            repeat = (parent.Image[ptr] & (int)Bit.Repeat) != 0;
        }
        /// <summary>
        /// Computes 100000000 / (n * 2604), which converts a frequency to a code and a code back to
        /// an approximate frequency. For 1000 it gives 38, and for 38 it gives 1010. A zero input
        /// returns zero instead of dividing by zero, so a zero frequency and a zero code map to
        /// each other.
        /// </summary>
        int F26uS(int n)
        {
            int x = n * 2604;
            if (x == 0)
            {
                return 0;
            }
            else
            {
                return 100000000 / x;
            }
        }

        public override void GetIoMapRange(List<IoMapRange> rangeList)
        {
            // Covers SoundCount slots of five bytes each, starting at SoundStart. Both values are
            // read from the parent's IoMap.
            rangeList.Add(new IoMapRange(parent.IoMap.GetValue("SoundStart"), parent.IoMap.GetValue("SoundCount") * 5));
        }
        public override string GetIoData(string name)
        {
            // Encoding first makes the five bytes shown match the current properties. It also
            // overwrites this slot of the shared Image.
            Encode();
            int ptr = parent.IoMap.GetValue("SoundStart") + (number - baseNumber) * 5;
            return string.Format("({0}) = {1},{2},{3},{4},{5}", ptr, parent.Image[ptr], parent.Image[ptr + 1], parent.Image[ptr + 2], parent.Image[ptr + 3], parent.Image[ptr + 4]);
        }

        /// <summary>
        /// Hides the base static helper and casts its result, so callers get a SoundType.
        /// </summary>
        new public static SoundType GetItem(SoundType[] itemList, int number)
        {
            return (SoundType)ConfigListItem.GetListItem(itemList, number);
        }
        new public static string GetHeading()
        {
            return SR.GetString("SoundTypes");
        }
    }
}
