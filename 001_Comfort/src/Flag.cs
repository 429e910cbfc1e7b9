/*
 * A numbered configuration item that can be renamed and referenced by other items. Its status
 * string is kept only at runtime. ToCCL writes a line only for a flag whose name differs from the
 * default, which is "Flag" followed by the number in at least two digits. Encode, Decode and the
 * IO-map methods do nothing for flags.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
    /// <summary>
	/// The Flag class.
	/// </summary>
	[Serializable]
    public class Flag : ConfigListItem
    {
        /// <summary>
        /// The flag number.
        /// </summary>
        [SRListNameAttribute("NumberShort")]
        [XmlAttribute]
        [SRCategoryAttribute("FlagProperties")]
        [SRDisplayName("Number")]
        [SRDescriptionAttribute("_FlagNumber")]
        [ReadOnly(true)]
        [SortedPropertyAttribute(1)]
        public override int Number
        {
            get { return number; }
            set { number = value; }
        }
        /// <summary>
        /// The name of the flag.
        /// </summary>
        [SRCategoryAttribute("FlagProperties")]
        [SortedPropertyAttribute(2)]
        [XmlAttribute]
        [SRDisplayName("Name")]
        [SRDescriptionAttribute("_FlagName")]
        [PropertyValidatorAttribute(typeof(PropertyValidatorName))]
        public override string Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// The flag's states
        /// </summary>
        [NonSerialized()]
        string status = "Unknown";
        /// <summary>
        /// The flag's states.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public string Status
        {
            get { return status; }
            set { status = value; }
        }
        /// <summary>
        /// Both constructors set the same three base fields: numbering starts at 1, the flag is not
        /// panel data, and it may be referenced.
        /// </summary>
        public Flag()
        {
            baseNumber = 1;
            panelData = false;
            mayBeReferenced = true;
        }
        public Flag(Configuration parent, string name)
            : base(parent, name)
        {
            baseNumber = 1;
            panelData = false;
            mayBeReferenced = true;
        }
        public static string GetHeading()
        {
            return SR.GetString("Flags");
        }
        public override string ToCCL()
        {
            StringBuilder sb = new StringBuilder();
            // For example, number 5 gives "Flag05", and number 123 gives "Flag123".
            string defaultName = String.Format("Flag{0:d2}", number);
            // A flag named "Door" with number 5 produces "Flag=Door, Number=5". A flag still using
            // its default name produces an empty string.
            if (name != defaultName)
                sb.AppendLine(String.Format("Flag={0}, Number={1}", name, number));
            return sb.ToString();
        }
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
        public static Flag GetItem(Flag[] itemList, int number)
        {
            // The item found by GetListItem for the number is cast to Flag.
            return (Flag)Comfort.ConfigListItem.GetListItem(itemList, number);
        }
    }
}
