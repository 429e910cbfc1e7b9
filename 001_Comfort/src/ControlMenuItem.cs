/*
 * Models one entry of a control menu: a phrase of up to four vocabulary words, a feedback source
 * that reports a status, and eleven sub items. Encode and Decode move these values into and out of
 * the parent configuration's byte image, at offsets taken from IoMap keys plus ten entries per
 * group, and pass the same group index on to each sub item. Two feedback layouts exist, a single
 * packed byte or a separate type byte. The layout is chosen by whether IoMap has "fbtype" and by
 * ComfortVersion and ComfortRevision, and GetIoMapRange and GetIoData apply the same test.
 * ToCCL(int) writes the item as text lines.
 */
using System;
using System.Text;
using System.ComponentModel;
using VisualHint.SmartPropertyGrid;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Comfort
{
    [Serializable]
	public class ControlMenuItem : ConfigListItem
	{
		#region Properties

		#region General
		
		/// <summary>
		/// Shown read-only; the number is also the item's position inside its group and is the
		/// per-item offset in every Encode and Decode address.
		/// </summary>
		[SRCategory("ControlMenuItemProperties"), SRDisplayName("Key"), SRDescription("_ControlMenuItemKey"), SortedProperty(1), XmlAttribute]
        [ReadOnly(true)]
		public override int Number
		{
			get { return this.number; }
			set { this.number = value; }
		}

        /// <summary>
        /// Hidden from the grid and not written to XML; the phrase words are the item's visible
        /// text.
        /// </summary>
        [Browsable(false), XmlIgnore]
		public override string Name
		{
			get { return this.name; }
			set { this.name = value; }
		}

		// Phrase.

		string phraseWord1 = "";

		[SRCategory("ControlMenuItemProperties"), SRDisplayName("PhraseWord1"), SRDescription("_ControlMenuItemPhrase"), SortedProperty(2), XmlAttribute]
        [Listable(false)]
		[PropertyFeel("list")]
		public string PhraseWord1
		{
			get { return this.phraseWord1; }
			set { this.phraseWord1 = value; }
		}

        /// <summary>
        /// Follows the XmlSerializer Specified pattern, so PhraseWord1 is written as an attribute
        /// only when it is non-empty. The empty setter means deserialization cannot change it, and
        /// the getter always reflects the current word.
        /// </summary>
        [Browsable(false), XmlIgnore]
        public bool PhraseWord1Specified
        {
            get { return this.phraseWord1.Length > 0; }
            set { }
        }

		string phraseWord2 = "";

		[SRCategory("ControlMenuItemProperties"), SRDisplayName("PhraseWord2"), SRDescription("_ControlMenuItemPhrase"), SortedProperty(3), XmlAttribute]
		[Listable(false)]
		[PropertyFeel("list")]
		public string PhraseWord2
		{
			get { return this.phraseWord2; }
			set { this.phraseWord2 = value; }
		}

        [Browsable(false), XmlIgnore]
        public bool PhraseWord2Specified
        {
            get { return this.phraseWord2.Length > 0; }
            set { }
        }

		string phraseWord3 = "";

		[SRCategory("ControlMenuItemProperties"), SRDisplayName("PhraseWord3"), SRDescription("_ControlMenuItemPhrase"), SortedProperty(4), XmlAttribute]
        [Listable(false)]
		[PropertyFeel("list")]
		public string PhraseWord3
		{
			get { return this.phraseWord3; }
			set { this.phraseWord3 = value; }
		}

        [Browsable(false), XmlIgnore]
        public bool PhraseWord3Specified
        {
            get { return this.phraseWord3.Length > 0; }
            set { }
        }

		string phraseWord4 = "";

		[SRCategory("ControlMenuItemProperties"), SRDisplayName("PhraseWord4"), SRDescription("_ControlMenuItemPhrase"), SortedProperty(5), XmlAttribute]
        [Listable(false)]
		[PropertyFeel("list")]
		public string PhraseWord4
		{
			get { return this.phraseWord4; }
			set { this.phraseWord4 = value; }
		}

        [Browsable(false), XmlIgnore]
        public bool PhraseWord4Specified
        {
            get { return this.phraseWord4.Length > 0; }
            set { }
        }

        /// <summary>
        /// Joins the non-empty words with single spaces, but is empty whenever the first word is
        /// empty, even if later words are set. Example: words "Garage", "", "Door", "" give "Garage
        /// Door". ToCCL(int) uses an empty phrase to skip the item entirely.
        /// </summary>
        [SRCategory("ControlMenuItemProperties"), SRListName("Phrase"), Browsable(false), SortedProperty(5)]
        [XmlIgnore]
		public string Phrase
		{
			get
			{
				if (this.phraseWord1.Length == 0)
					return "";

				StringBuilder phrase = new StringBuilder();

				phrase.Append(this.phraseWord1);

				if (this.phraseWord2.Length > 0)
				{
					phrase.Append(" ");
					phrase.Append(this.phraseWord2);
				}

				if (this.phraseWord3.Length > 0)
				{
					phrase.Append(" ");
					phrase.Append(this.phraseWord3);
				}

				if (this.phraseWord4.Length > 0)
				{
					phrase.Append(" ");
					phrase.Append(this.phraseWord4);
				}

				return phrase.ToString();
			}
		}

		#region Feedback

		/// <summary>
		/// The member order fixes the values 0 to 7. The separate layout stores these values
		/// directly as the type byte, and Decode casts them back, so reordering or inserting
		/// members changes what existing images mean.
		/// </summary>
		public enum Feedback { None, Zone, AnalogInput, Output, Counter, Flag, X10Status, Sensor };

		Feedback feedbackType = Feedback.None;

		[SRCategory("ControlMenuItemProperties"), SRDisplayName("FeedbackType"), SRDescription("_ControlMenuFeedbackType"), SortedProperty(6), XmlAttribute]
		public Feedback FeedbackType
		{
			get { return this.feedbackType; }
			set { this.feedbackType = value; }
		}

		string feedbackName = "";

		/// <summary>
		/// For most types this is the name of the list item the feedback points to. For X10Status
		/// it is a house letter plus unit such as "C5". Encode and Status resolve the name against
		/// the parent's list for the type.
		/// </summary>
		[SRCategory("ControlMenuItemProperties"), SRDisplayName("FeedbackName"), SRDescription("_ControlMenuFeedbackName"), SortedProperty(7), DynamicPropertyFilter("FeedbackType", "Zone,AnalogInput,Output,Counter,Flag,X10Status,Sensor"), XmlAttribute]
        [PropertyFeel("list")]
		public string FeedbackName
		{
			get { return this.feedbackName; }
			set { this.feedbackName = value; }
		}

        /// <summary>
        /// Static, so one value is shared by every ControlMenuItem: ticking ShowStatus on one item
        /// changes it for all, and the value is not saved to XML.
        /// </summary>
        [NonSerialized]
        static bool showStatus = false;

        [SRCategory("ControlMenuItemProperties"), SRDisplayName("ShowStatus"), SortedProperty(8), DynamicPropertyFilter("FeedbackType", "Zone,AnalogInput,Output,Counter,Flag,Sensor"), PropertyId(999), PropertyFeel("checkbox"), PropertyLook(typeof(PropertyCheckboxLook)), XmlIgnore, Listable(false), SRPropertyValueDisplayedAs("Yes", "No")]
        public bool ShowStatus
        {
            get { return showStatus; }
            set { showStatus = value; }
        }

        /// <summary>
        /// True only when ShowStatus is on and the type has a looked-up status. None and X10Status
        /// give false, and the Status property is filtered on this value.
        /// </summary>
        [Browsable(false), XmlIgnore]
        public bool DisplayStatus
        {
            get { return (showStatus && (this.feedbackType == Feedback.AnalogInput || this.feedbackType == Feedback.Zone
                || this.feedbackType == Feedback.Output || this.feedbackType == Feedback.Counter || this.feedbackType == Feedback.Flag || this.feedbackType == Feedback.Sensor)); }
        }

		[SRCategory("ControlMenuItemProperties"), SRDisplayName("Status"), ReadOnly(true), SortedProperty(16), DynamicPropertyFilter("DisplayStatus", "True"), XmlIgnore, ListableIf("ShowStatus")]
		public string Status
		{
			// Looks the name up in the list matching the type, with AnalogInput searching Zones
			// like Zone, and returns that item's Status. Gives "Unknown" for None or X10Status, or
			// when no item has that name.
			get
			{
				if (this.feedbackType == Feedback.Zone || this.feedbackType == Feedback.AnalogInput)
				{
					Zone zone = (Zone)GetListItem(parent.Zones, this.feedbackName);
					if (zone != null)
						return zone.Status;
				}
				
				if (this.feedbackType == Feedback.Output)
				{
					Output output = (Output)GetListItem(parent.Outputs, this.feedbackName);
					if (output != null)
						return output.Status;
				}

				if (this.feedbackType == Feedback.Counter)
				{
					Counter counter = (Counter)GetListItem(parent.Counters, this.feedbackName);
					if (counter != null)
						return counter.Status;
				}

				if (this.feedbackType == Feedback.Flag)
				{
					Flag flag = (Flag)GetListItem(parent.Flags, this.feedbackName);
					if (flag != null)
						return flag.Status;
				}

                if (this.feedbackType == Feedback.Sensor)
                {
                    SensorResponse sensor = (SensorResponse)GetListItem(parent.SensorResponses, this.feedbackName);
                    if (sensor != null)
                        return sensor.Status;
                }

				return "Unknown";
			}
		}

		#endregion

		#endregion Feedback

        #region Sub items

        /// <summary>
        /// The two-argument constructor fills this with eleven sub items, numbered 0 to 10. The
        /// parameterless constructor leaves it null, so it must be assigned, for example by
        /// deserialization, before Encode, Decode, GetIoMapRange or ToCCL(int) runs.
        /// </summary>
        ControlMenuSubItem[] controlMenuSubItems;

        [Browsable(false)]
        public ControlMenuSubItem[] ControlMenuSubItems
        {
            get { return controlMenuSubItems; }
            set { controlMenuSubItems = value; }
        }

        #endregion Sub items

        #endregion

		#region Constructors

		public ControlMenuItem()
		{
		}

		public ControlMenuItem(Configuration parent, string name)
			: base(parent, name)
		{
            // Each sub item gets the same parent, a null name and its array index as its number.
            this.controlMenuSubItems = new ControlMenuSubItem[11];
            for (int num = 0; num < this.controlMenuSubItems.Length; num++)
            {
                this.controlMenuSubItems[num] = new ControlMenuSubItem(parent, null);
                this.controlMenuSubItems[num].Number = num;
            }
		}

		#endregion

		public override string ToCCL()
		{
            // This cannot be called from within ControlMenuGroup.ToCCL(), because it does not have the correct information.
            return null;
		}
        /// <summary>
        /// Writes a "Menu=" line, then the sub items' text, then "End Menu", or returns an empty
        /// string when Phrase is empty. The menu number is number + group * 10, so item 3 in group
        /// 2 gives Menu=23. Spaces in the phrase become '+', the type prints as its enum name, and
        /// Feedback= is added only when the type is not None.
        /// </summary>
        public string ToCCL(int group)
        {
            StringBuilder ccl = new StringBuilder();
            if (this.Phrase.Length > 0)
            {
                ccl.Append(string.Format("Menu={0}, Phrase={1}, FeedbackType={2}", this.number + group * 10, this.Phrase.Replace(" ", "+"), this.feedbackType));
                if (this.feedbackType != Feedback.None)
                    ccl.Append(string.Format(", Feedback={0}", this.feedbackName));
                ccl.AppendLine();
                foreach (ControlMenuSubItem subItem in this.controlMenuSubItems)
                {
                    ccl.Append(subItem.ToCCL());
                }
                ccl.AppendLine("End Menu");
            }
            return ccl.ToString();
        }

		public override void Encode()
		{
			// This cannot be called from within ControlMenuGroup.Encode(), because it does not have the correct information.
		}

		// The index is relative menu items index (1-10, 11-19, etc), not the device number.
		public void Encode(int controlGroupIndex)
		{
            // The phrase table holds four bytes per item and forty per group. Group 1, item 2
            // starts at outputvoicetab + 40 + 8 and fills offsets 48 to 51. Each word is written
            // as its vocabulary number cast to a byte.
            int baseAddress = this.parent.IoMap.GetValue("outputvoicetab") + (controlGroupIndex * 10 * 4) + (this.number * 4);
            this.parent.Image[baseAddress++] = (Byte)this.parent.Vocabulary.GetWordNumber(this.phraseWord1);
            this.parent.Image[baseAddress++] = (Byte)this.parent.Vocabulary.GetWordNumber(this.phraseWord2);
            this.parent.Image[baseAddress++] = (Byte)this.parent.Vocabulary.GetWordNumber(this.phraseWord3);
            this.parent.Image[baseAddress++] = (Byte)this.parent.Vocabulary.GetWordNumber(this.phraseWord4);

			// The outinputs table holds one feedback byte per item and ten per group.
			baseAddress = this.parent.IoMap.GetValue("outinputs") + (controlGroupIndex * 10) + this.number;
            // The packed layout is used when IoMap has no positive "fbtype" value, or the version
            // is 1 to 3, or it is version 4 with a revision below 155. Version 0 passes both
            // version tests, so then only "fbtype" decides.
            if (this.parent.IoMap.GetValue("fbtype", false) <= 0 || (this.parent.ConfigInfo.ComfortVersion > 0 && this.parent.ConfigInfo.ComfortVersion < 4) || (this.parent.ConfigInfo.ComfortVersion == 4 && this.parent.ConfigInfo.ComfortRevision < 155))
			{
                if (this.feedbackType == Feedback.None)
                {
                    this.parent.Image[baseAddress] = 0;
                }
                else if (this.feedbackType == Feedback.Counter)
                {
                    // Counter, Output and AnalogInput add 192, 128 and 64 to the item number, so
                    // the type sits in the top two bits; Output 5 is stored as 133. Item numbers
                    // must stay below 64 for Decode to read them back as the same type.
                    this.parent.Image[baseAddress] = (Byte)(192 + GetListItemNumber(this.parent.Counters, this.feedbackName));
                }
                else if (this.feedbackType == Feedback.Output)
                {
                    this.parent.Image[baseAddress] = (Byte)(128 + GetListItemNumber(this.parent.Outputs, this.feedbackName));
                }
                else if (this.feedbackType == Feedback.AnalogInput)
                {
                    this.parent.Image[baseAddress] = (Byte)(64 + GetListItemNumber(this.parent.Zones, this.feedbackName));
                }
                else if (this.feedbackName.Length > 0)
                {
                    this.parent.Image[baseAddress] = (Byte)GetListItemNumber(this.parent.Zones, this.feedbackName);
                    if (this.parent.Image[baseAddress] == 0)
                        this.parent.Image[baseAddress] = (Byte)GetListItemNumber(this.parent.ScsRioResponses, this.feedbackName);
                }
                else
                {
                    this.parent.Image[baseAddress] = 0;
                }
			}
			else
			{
                // In the separate layout, the type byte sits in the fbtype table at the same group
                // and item offset, and the outinputs byte holds a plain item number.
                int fbTypeBaseAddress = this.parent.IoMap.GetValue("fbtype") + (controlGroupIndex * 10) + this.number;

                this.parent.Image[fbTypeBaseAddress] = (Byte)this.feedbackType;

                if (this.feedbackType == Feedback.Zone || this.feedbackType == Feedback.AnalogInput)
                {
                    this.parent.Image[baseAddress] = (Byte)GetListItemNumber(this.parent.Zones, this.feedbackName);
                    if (this.parent.Image[baseAddress] == 0)
                        this.parent.Image[baseAddress] = (Byte)GetListItemNumber(this.parent.ScsRioResponses, this.feedbackName);
                }
                else if (this.feedbackType == Feedback.Output)
                {
                    this.parent.Image[baseAddress] = (Byte)GetListItemNumber(this.parent.Outputs, this.feedbackName);
                }
                else if (this.feedbackType == Feedback.Counter)
                {
                    this.parent.Image[baseAddress] = (Byte)GetListItemNumber(this.parent.Counters, this.feedbackName);
                }
                else if (this.feedbackType == Feedback.Flag)
                {
                    this.parent.Image[baseAddress] = (Byte)GetListItemNumber(this.parent.Flags, this.feedbackName);
                }
                else if (this.FeedbackType == Feedback.X10Status)
                {
                    // Packs the house letter into the high nibble and the unit minus one into the
                    // low nibble. For "C5", X = 2 and unit = 5, so the byte is 0x24 = 36. An empty
                    // name leaves X = 0 and unit = 1, so 0 is stored.
                    byte X = 0;
                    int unit = 1;
                    if (this.feedbackName.Length > 0)
                    {
                        X = (byte)(this.feedbackName[0] - 'A');
                        int.TryParse(this.feedbackName.Substring(1), out unit);
                    }
                    this.parent.Image[baseAddress] = (byte)((X << 4) + (unit - 1));
                }
                else if (this.FeedbackType == Feedback.Sensor)
                {
                    this.parent.Image[baseAddress] = (Byte)GetListItemNumber(this.parent.SensorResponses, this.feedbackName);
                }
                else
                {
                    // For None, and any value outside the enum, both the type byte and the item
                    // byte are cleared.
                    this.parent.Image[fbTypeBaseAddress] = 0;
                    this.parent.Image[baseAddress] = 0;
                }
			}

            // Each sub item is encoded with the same group index and this item's number less
            // baseNumber.
            for (int index = 0; index < this.controlMenuSubItems.Length; index++)
            {
                this.controlMenuSubItems[index].Encode(controlGroupIndex, this.number - this.baseNumber);
            }
        }

		public override void Decode()
		{
		}

		// The index is relative menu items index (1-10, 11-19, etc), not the device number.
		public void Decode(int controlGroupIndex)
		{
            // Uses the same phrase address as Encode. A zero first byte means no phrase, so all
            // four words are cleared and the other three bytes are not read.
            int baseAddress = this.parent.IoMap.GetValue("outputvoicetab") + (controlGroupIndex * 10 * 4) + (this.number * 4);
            if (this.parent.Image[baseAddress] == 0)
			{
				this.phraseWord1 = "";
				this.phraseWord2 = "";
				this.phraseWord3 = "";
				this.phraseWord4 = "";
			}
			else
			{
				this.phraseWord1 = this.parent.Vocabulary.GetWord(this.parent.Image[baseAddress++]);
				this.phraseWord2 = this.parent.Vocabulary.GetWord(this.parent.Image[baseAddress++]);
				this.phraseWord3 = this.parent.Vocabulary.GetWord(this.parent.Image[baseAddress++]);
				this.phraseWord4 = this.parent.Vocabulary.GetWord(this.parent.Image[baseAddress++]);
			}

			baseAddress = this.parent.IoMap.GetValue("outinputs") + (controlGroupIndex * 10) + this.number;
            byte address = this.parent.Image[baseAddress];

            if (this.parent.IoMap.GetValue("fbtype", false) <= 0 || (this.parent.ConfigInfo.ComfortVersion > 0 && this.parent.ConfigInfo.ComfortVersion < 4) || (this.parent.ConfigInfo.ComfortVersion == 4 && this.parent.ConfigInfo.ComfortRevision < 155))
            {
                // Both 0 and 255 mean no feedback, and feedbackName is left as it was. The other
                // ranges mirror Encode: 192 and up is Counter, 128 to 191 Output, 64 to 127
                // AnalogInput, and below 64 Zone. Example: 130 gives Output 2.
                if (address == 255 || address == 0)
                {
                    this.feedbackType = Feedback.None;
                }
                else if (address >= 192)
                {
                    this.feedbackType = Feedback.Counter;
                    this.feedbackName = GetListItemName(this.parent.Counters, address - 192);
                }
                else if (address >= 128)
                {
                    this.feedbackType = Feedback.Output;
                    this.feedbackName = GetListItemName(this.parent.Outputs, address - 128);
                }
                else if (address >= 64)
                {
                    this.feedbackType = Feedback.AnalogInput;
                    this.feedbackName = GetListItemName(this.parent.Zones, address - 64);
                }
                else
                {
                    this.feedbackType = Feedback.Zone;
                    this.feedbackName = GetListItemName(this.parent.Zones, address);
                }
            }
            else
            {
                int fbTypeBaseAddress = this.parent.IoMap.GetValue("fbtype") + (controlGroupIndex * 10) + this.number;
                // The type byte is cast straight to the enum, so a byte above 7 matches no branch
                // and ends as None.
                this.feedbackType = (Feedback)this.parent.Image[fbTypeBaseAddress];

                if (this.feedbackType == Feedback.Zone || this.feedbackType == Feedback.AnalogInput)
                    this.feedbackName = GetListItemName(this.parent.Zones, address);
                else if (this.feedbackType == Feedback.Output)
                    this.feedbackName = GetListItemName(this.parent.Outputs, address);
                else if (this.feedbackType == Feedback.Counter)
                    this.feedbackName = GetListItemName(this.parent.Counters, address);
                else if (this.feedbackType == Feedback.Flag)
                    this.feedbackName = GetListItemName(this.parent.Flags, address);
                else if (this.FeedbackType == Feedback.X10Status)
                    this.feedbackName = string.Format("{0}{1}", (char)(address / 16 + 65), address % 16 + 1);
                else if (this.FeedbackType == Feedback.Sensor)
                    this.feedbackName = GetListItemName(this.parent.SensorResponses, address);
                else
                    this.feedbackType = Feedback.None;
            }
            
            for (int index = 0; index < this.controlMenuSubItems.Length; index++)
            {
                this.controlMenuSubItems[index].Decode(controlGroupIndex, this.number - this.baseNumber);
            }
        }

		public override void GetIoMapRange(List<IoMapRange> rangeList)
		{
            // Ranges cover the whole tables for all maxsets groups, not just this item: forty
            // phrase bytes and ten feedback bytes per group. Ten type bytes per group are added
            // when the separate layout applies, decided by the inverse of Encode's test. Only the
            // first sub item is asked for its ranges.
            rangeList.Add(new IoMapRange(this.parent.IoMap.GetValue("outputvoicetab"), this.parent.IoMap.GetValue("maxsets") * 10 * 4));

            rangeList.Add(new IoMapRange(this.parent.IoMap.GetValue("outinputs"), this.parent.IoMap.GetValue("maxsets") * 10));

            if (this.parent.IoMap.GetValue("fbtype", false) > 0 && !(this.parent.ConfigInfo.ComfortVersion > 0 && this.parent.ConfigInfo.ComfortVersion < 4) && !(this.parent.ConfigInfo.ComfortVersion == 4 && this.parent.ConfigInfo.ComfortRevision < 155))
            {
                rangeList.Add(new IoMapRange(this.parent.IoMap.GetValue("fbtype"), this.parent.IoMap.GetValue("maxsets") * 10));
            }

            this.controlMenuSubItems[0].GetIoMapRange(rangeList);
		}

        public override string GetIoData(string name)
        {
            return "";
        }

        /// <summary>
        /// Calls Encode first, so reading the data also rewrites this item's bytes and its sub
        /// items' bytes in the image from the current values. The output looks like "(addr) =
        /// w1,w2,w3,w4; (addr) = b". A "; (addr) = t" part for the type byte is added only in the
        /// separate layout.
        /// </summary>
        public string GetIoData(int controlGroupIndex)
		{
            StringBuilder info = new StringBuilder();

            this.Encode(controlGroupIndex);
            
            int baseAddress = this.parent.IoMap.GetValue("outputvoicetab") + (controlGroupIndex * 10 * 4) + (this.number * 4);
            info.Append(string.Format("({0}) = {1},{2},{3},{4}", baseAddress, this.parent.Image[baseAddress], this.parent.Image[baseAddress + 1], this.parent.Image[baseAddress + 2], this.parent.Image[baseAddress + 3]));

            baseAddress = this.parent.IoMap.GetValue("outinputs") + (controlGroupIndex * 10) + this.number;
            info.Append(string.Format("; ({0}) = {1}", baseAddress, this.parent.Image[baseAddress]));

            if (this.parent.IoMap.GetValue("fbtype", false) <= 0 || (this.parent.ConfigInfo.ComfortVersion > 0 && this.parent.ConfigInfo.ComfortVersion < 4) || (this.parent.ConfigInfo.ComfortVersion == 4 && this.parent.ConfigInfo.ComfortRevision < 155))
            {
                
			}
			else
			{
                int fbTypeBaseAddress = this.parent.IoMap.GetValue("fbtype") + (controlGroupIndex * 10) + this.number;
                info.Append(string.Format("; ({0}) = {1}", fbTypeBaseAddress, this.parent.Image[fbTypeBaseAddress]));
			}

			return info.ToString();
		}

		/// <summary>
		/// Finds a group by number through GetListItem and casts the result to ControlMenuGroup.
		/// </summary>
		public static ControlMenuGroup GetItem(ControlMenuGroup[] itemList, int number)
		{
            return (ControlMenuGroup)GetListItem(itemList, number);
		}

        public static string GetHeading()
        {
            return "";
        }
   }
}
