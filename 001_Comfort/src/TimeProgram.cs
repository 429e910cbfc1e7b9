/*
 * Holds one time program: the days it runs, a time of day, the response it triggers and whether it
 * is enabled. Grid-facing properties (TimeDisplay, TimeProgramDaysDisplay) and XML-facing ones
 * (Time, TimeProgramDays) share the same fields. Encode and Decode map these onto a fixed-size
 * record in the parent's Image buffer, found by GetAddress, plus one bit in a separate enable bit
 * array at "tpbits". The record size depends on parent.TwoByteResponses, which decides whether the
 * response number takes one or two bytes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.ComponentModel;
using System.Xml.Serialization;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
	[Serializable]
	public class TimeProgram : ConfigListItem
	{
		enum Bit
		{
			Dialout = 0x80,
			Strobe = 0x40,
			Arm = 0x40,
			BellDelay = 0x20,
			DialDelay = 0x10,
		};

		/// <summary>
		/// null means no response; the ResponseName property shows it as "NullResponse".
		/// </summary>
		private string responseName = null;
		/// <summary>
		/// Only the hour and minute of this value are encoded or written to CCL.
		/// </summary>
		private DateTime time = new DateTime(2000,1,1,0,0,0);
		private ConfigItem.Days timeProgramDays;
		private bool enabled = false;

		public TimeProgram()
		{
			this.baseNumber = 1;
		}

		public TimeProgram(Configuration parent, string name)
			: base(parent,name)
		{
				this.baseNumber = 1;
		}

		static public TimeProgram GetItem(TimeProgram[] itemList, int number)
		{
			return (TimeProgram)GetListItem(itemList, number);
		}

		public static string GetHeading()
		{
			return SR.GetString("TimePrograms");
		}

		[XmlAttribute]
		[Browsable(false)]
		public override int Number
		{
			get { return this.number; }
			set { this.number = value; }
		}

		[VisualHint.SmartPropertyGrid.SortedProperty(2)]
		[VisualHint.SmartPropertyGrid.PropertyValidator(typeof(PropertyValidatorName))]
		[XmlAttribute]
		[SRCategory("TimeProgramProperties")]
		[SRDisplayName("Name")]
		[SRDescription("_TimeProgramName")]
		public override string Name
		{
			get { return this.name; }
			set { this.name = value; }
		}

		[XmlAttribute]
		[VisualHint.SmartPropertyGrid.UITypeEditorTextBoxVisibility(false)]
		[VisualHint.SmartPropertyGrid.SortedProperty(3)]
		[Editor(typeof(ResponseNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[SRListName("Response")]
		[SRCategory("TimeProgramProperties")]
		[SRDisplayName("ResponseName")]
		[SRDescription("_TimeProgramResponseName")]
		public string ResponseName
		{
			// Maps the null field to the "NullResponse" text, and the setter maps that text back
			// to null, so the grid editor and CCL always see a name while the field stays null.
			get { if (this.responseName == null) return "NullResponse"; return this.responseName; }
			set 
			{
				if (value == "NullResponse")
					this.responseName = null;
				else
					this.responseName = value;
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool ResponseNameSpecified
		{
			// XmlSerializer reads this XxxSpecified property to decide whether to write the
			// ResponseName attribute, so a program with no response omits it; the empty setter
			// keeps deserialization from changing anything.
			get { return (responseName != null); }
			set { }
		}

		[VisualHint.SmartPropertyGrid.SortedProperty(4)]
		[VisualHint.SmartPropertyGrid.PropertyLook(typeof(VisualHint.SmartPropertyGrid.PropertyDateTimeLook), new object[] {"HH:mm"})]
		[VisualHint.SmartPropertyGrid.PropertyFeel("datetime")]
		[ListFormat("HH:mm")]
		[XmlIgnore]
		[SRCategory("TimeProgramProperties")]
		[SRDisplayName("Time")]
		[SRDescription("_TimeProgramTime")]
		public DateTime TimeDisplay
		{
			get { return this.time; }
			set { this.time = value; }
		}

		[Browsable(false)]
		[XmlAttribute]
		public string Time
		{
			get { return (this.time.ToString("HH:mm")); }
			set 
			{
				// If the text does not parse, TryParse sets time to DateTime.MinValue, which
				// encodes as 00:00.
				DateTime.TryParse(value,out time);
			}
		}
   
		[VisualHint.SmartPropertyGrid.SortedProperty(5)]
		[VisualHint.SmartPropertyGrid.PropertyFeel("checkbox")]
		[VisualHint.SmartPropertyGrid.PropertyLook(typeof(VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
		[SRPropertyValueDisplayedAs(new string[8] {"Mon","Tue","Wed","Thu","Fri","Sat","Sun","Hol"})]
		[XmlIgnore]
		[SRCategory("TimeProgramProperties")]
		[SRDisplayName("Days")]
		[SRDescription("_TimeProgramDays")]
		public ConfigItem.Days TimeProgramDaysDisplay
		{
			get { return (this.timeProgramDays); }
			set { this.timeProgramDays = value; }
		}

		[Browsable(false)]
		[XmlAttribute]
		public int TimeProgramDays
		{
			// Exposes the day flags as a plain int for the XML attribute; TimeProgramDaysDisplay
			// edits the same field in the grid.
			get { return (int)timeProgramDays; }
			set { this.timeProgramDays = (ConfigItem.Days)value; }
		}

		[VisualHint.SmartPropertyGrid.PropertyLook(typeof(VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
		[SRPropertyValueDisplayedAs(new string[2]{"Yes","No"})]
		[SRCategory("TimeProgramProperties")]
		[SRDisplayName("Enabled")]
		[SRDescription("_TimeProgramEnabled")]
		[VisualHint.SmartPropertyGrid.SortedProperty(6)]
		[VisualHint.SmartPropertyGrid.PropertyFeel("checkbox")]
		[XmlAttribute]
		public bool Enabled
		{
			get { return this.enabled; }
			set { this.enabled = value; }
		}

		public override string ToCCL()
		{
			StringBuilder CCL = new StringBuilder();

			// A program named Morning on Mon and Fri at 07:30, with no response and enabled,
			// produces "TimeProgram=Morning, Mon=Yes, Fri=Yes, Hours=07, Minutes=30,
			// Response=NullResponse, Enabled=Yes".
			CCL.Append(string.Format("TimeProgram={0}", name));

			if ((timeProgramDays & ConfigItem.Days.Monday) != 0)
				CCL.Append(", Mon=Yes");
			if ((timeProgramDays & ConfigItem.Days.Tuesday) != 0)
				CCL.Append(", Tue=Yes");
			if ((timeProgramDays & ConfigItem.Days.Wednesday) != 0)
				CCL.Append(", Wed=Yes");
			if ((timeProgramDays & ConfigItem.Days.Thursday) != 0)
				CCL.Append(", Thu=Yes");
			if ((timeProgramDays & ConfigItem.Days.Friday) != 0)
				CCL.Append(", Fri=Yes");
			if ((timeProgramDays & ConfigItem.Days.Saturday) != 0)
				CCL.Append(", Sat=Yes");
			if ((timeProgramDays & ConfigItem.Days.Sunday) != 0)
				CCL.Append(", Sun=Yes");
			if ((timeProgramDays & ConfigItem.Days.Holiday) != 0)
				CCL.Append(", Hol=Yes");

			// Formatted "HH:mm" with the invariant culture, so the split gives exactly two parts.
			string[] time = this.time.ToString("HH:mm", System.Globalization.CultureInfo.InvariantCulture).Split(new char[] { ':' });
			CCL.Append(string.Format(", Hours={0}, Minutes={1}", time[0], time[1]));

			CCL.Append(string.Format(", Response={0}", ResponseName));

			CCL.Append(string.Format(", Enabled={0}",enabled?"Yes":"No"));

			CCL.AppendLine();

			return (CCL.ToString());
		}

		public override void Encode()
		{
			int offset = GetAddress();

			parent.Image[offset + 0] = (byte)timeProgramDays;
			// Hour and minute are stored as BCD, one decimal digit per nibble: 17:45 becomes 0x17
			// and 0x45.
			parent.Image[offset + 1] = (byte)(((time.Hour / 10) << 4) + (time.Hour % 10));
			parent.Image[offset + 2] = (byte)(((time.Minute / 10) << 4) + (time.Minute % 10));
			// The response number follows the time at offset + 3 and takes one or two bytes per
			// TwoByteResponses, matching the record size GetAddress assumes.
			parent.StoreResponseNumber(offset + 3, GetListItemNumber(parent.Responses, ResponseName));

			offset = parent.IoMap.GetValue("tpbits");
			// The program index (number - baseNumber) picks a bit in the enable array: program 10
			// has index 9, so byte 1, bit 1, mask 0x02.
			int byteNum = (number-baseNumber) / 8;
			int bitNum = (number-baseNumber) % 8;
			byte bitMask = (byte)(1 << bitNum);
			// The bit is cleared before it is set, so disabling a program takes effect while the
			// other seven programs sharing the byte are untouched.
			parent.Image[offset + byteNum] &= (byte)(~bitMask);
			if (enabled)
				parent.Image[offset + byteNum] |= bitMask;
		}

		public override void Decode()
		{
			int offset = GetAddress();
			timeProgramDays = (ConfigItem.Days)parent.Image[offset];
			// Reverses the BCD packing; results such as hour 24 or more or minute 60 or more fall
			// back to 0, so the DateTime constructor below does not throw.
			int hour = (parent.Image[offset + 1] >> 4) * 10 + (parent.Image[offset + 1] & 15);
			if (hour > 23)
				hour = 0;
			int minute = (parent.Image[offset + 2] >> 4) * 10 + (parent.Image[offset + 2] & 15);
			if (minute > 59)
				minute = 0;
			time = new DateTime(2000, 1, 1, hour, minute, 0);
			int responseNumber;
			parent.GetResponseNumber(offset + 3, out responseNumber);
			responseName = GetListItemName(parent.Responses,responseNumber);

			offset = parent.IoMap.GetValue("tpbits");
			int byteNum = (number - baseNumber) / 8;
			int bitNum = (number - baseNumber) % 8;
			byte bitMask = (byte)(1 << bitNum);
			enabled = ((parent.Image[offset + byteNum] & bitMask) == 0) ? false : true;
		}

		public override void GetIoMapRange(List<IoMapRange> rangeList)
		{
			// The time table spans "TimeRespCount" records of 3 + 1 or 3 + 2 bytes; the enable
			// array is given a fixed 4 bytes, that is 32 bits.
			rangeList.Add(new IoMapRange(parent.IoMap.GetValue("timeAddr"), parent.IoMap.GetValue("TimeRespCount") * (3 + (parent.TwoByteResponses ? 2 : 1))));
			rangeList.Add(new IoMapRange(parent.IoMap.GetValue("tpbits"), 4));
		}

		public override string GetIoData(string name)
		{
			StringBuilder IoData = new StringBuilder();
			ulong enableMask = 0;
			int i;

			// Encode first writes this program's record and bit into Image, so the record bytes
			// dumped below reflect the current properties.
			Encode();

			// The enable bytes are rebuilt from every program's Enabled flag, bit i for array
			// index i, rather than read back from Image.
			for (i = 0; i < this.parent.TimePrograms.Length; i++)
			{
				if (this.parent.TimePrograms[i].Enabled)
					enableMask |= (ulong)(1 << i);
			}

			int offset = GetAddress();
			IoData.Append(string.Format("({0}) = ", offset));

			int respSize;
			if (this.parent.TwoByteResponses)
				respSize = 5;
			else
				respSize = 4;
			
			for (i=0; i<respSize; i++)
			{
				if (i > 0)
					IoData.Append(",");
				IoData.Append(string.Format("{0}", this.parent.Image[offset++]));
			}

			offset = parent.IoMap.GetValue("tpbits");
			// One byte is printed per full group of eight programs; with 16 programs two bytes
			// follow, the first holding programs at indexes 0 to 7.
			int byteCount = this.parent.TimePrograms.Length / 8;
			IoData.Append(string.Format("; ({0}) = ", offset));
			for (i=0; i<byteCount; i++)
			{
				if (i > 0)
					IoData.Append(",");
				IoData.Append(string.Format("{0}", ((enableMask>>(i*8)) & 0xFF)));
			}

			return IoData.ToString();
		}

		private int GetAddress()
		{
			// The record address is "timeAddr" plus the index times the record size: with two-byte
			// responses, program 3 starts 2 * 5 = 10 bytes in.
			return parent.IoMap.GetValue("timeAddr") + (Number - baseNumber) * (3 + (parent.TwoByteResponses ? 2 : 1));
		}
	}
}
