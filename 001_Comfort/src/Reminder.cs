/*
 * Holds one reminder (weekday and holiday flags, a time of day, a mailbox number and an enabled
 * flag) for editing in a property grid and for XML storage, and moves it in and out of the parent
 * configuration's image. Encode writes three bytes per reminder (day flags, BCD hour, BCD minute)
 * at the "reminders" address, one mailbox byte at "reminderbox", and one enable bit in the shared
 * "reminderbits" bytes; Decode reads the same places back. Every address comes from the parent's
 * IoMap, offset by Number minus baseNumber, so Number must be set before either call.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
	[Serializable]
	public class Reminder : ConfigListItem
	{
		#region Properties
		/// <summary>
		/// Hidden from the grid but saved to XML; Number minus baseNumber picks this reminder's
		/// slot in every image area, and the constructors set baseNumber to 1 so Number 1 is slot
		/// 0.
		/// </summary>
		[Browsable(false)]
		[XmlAttribute]
		public override int Number
		{
			get { return number; }
			set { number = value; }
		}

		[SRDisplayName("Name")]
		[SRCategory("ReminderProperties")]
		[SRDescription("_ReminderName")]
		[PropertyValidator(typeof(PropertyValidatorName))]
		[SortedProperty(2)]
		[XmlAttribute]
		public override string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// Kept to 0..8 by the grid validator and stored as a single byte per reminder.
		/// </summary>
		private int mailbox = 0;
		[SortedProperty(3)]
		[SRDisplayName("Mailbox")]
		[SRDescription("_Mailbox")]
		[PropertyFeel("editupdown")]
		[PropertyValidator(typeof(PropertyValidatorMinMax), 0, 8)]
		[SRCategory("ReminderProperties")]
		[XmlAttribute]
		public int Mailbox
		{
			get { return mailbox; }
			set { mailbox = value; }
		}

		/// <summary>
		/// Only the hour and minute are used; the date part stays at 2000-01-01 here and in Decode.
		/// </summary>
		private DateTime time = new DateTime(2000, 1, 1, 0, 0, 0);
		[SRDisplayName("Time")]
		[SRCategory("ReminderProperties")]
		[SRDescription("_ReminderTime")]
		[PropertyLook(typeof(PropertyDateTimeLook), "HH:mm")]
		[PropertyFeel("datetime")]
		[ListFormat("HH:mm")]
		[SortedProperty(4)]
		[XmlIgnore]
		public DateTime TimeDisplay
		{
			get { return time; }
			set { time = value; }
		}

		/// <summary>
		/// XML form of the time. If parsing fails, TryParse sets time to DateTime.MinValue, which
		/// reads as 00:00.
		/// </summary>
		[XmlAttribute]
		[Browsable(false)]
		public string Time
		{
			get { return time.ToString("HH:mm"); }
			set { DateTime.TryParse(value, out time); }
		}

		private Days reminderDays;
		[PropertyFeel("checkbox")]
		[SRDisplayName("Days")]
		[SRDescription("_ReminderDays")]
		[PropertyLook(typeof(PropertyCheckboxLook))]
		[SRCategory("ReminderProperties")]
		[SRPropertyValueDisplayedAs("Mon", "Tue", "Wed", "Thu", "Fri", "Sat", "Sun", "Hol")]
		[SortedProperty(5)]
		[XmlIgnore]
		public Days ReminderDays
		{
			get { return reminderDays; }
			set { reminderDays = value; }
		}

		[XmlAttribute]
		[Browsable(false)]
		public int ReminderDaysInt
		{
			get { return (int)reminderDays; }
			set { reminderDays = (Days)value; }
		}

		private bool enabled = false;
		[SRPropertyValueDisplayedAs("Yes", "No")]
		[SRDisplayName("Enabled")]
		[SRDescription("_ReminderEnabled")]
		[PropertyLook(typeof(PropertyCheckboxLook))]
		[PropertyFeel("checkbox")]
		[SRCategory("ReminderProperties")]
		[SortedProperty(6)]
		[XmlAttribute]
		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; }
		}
		#endregion

		public Reminder()
		{
			baseNumber = 1;
			mayBeReferenced = true;
		}

		public Reminder(Configuration parent, string name)
			: base(parent, name)
		{
			baseNumber = 1;
			mayBeReferenced = true;
		}

		public static Reminder GetItem(Reminder[] itemList, int number)
		{
			return (Reminder)GetListItem(itemList, number);
		}

		public static string GetHeading()
		{
			return SR.GetString("Reminders");
		}

		/// <summary>
		/// Example: Monday and Friday at 07:05, mailbox 2, enabled gives "Reminder=&lt;name&gt;,
		/// Mon=Yes, Fri=Yes, Hours=07, Minutes=05, Mailbox=2, Enabled=Yes" followed by a line
		/// break.
		/// </summary>
		public override string ToCCL()
		{
			StringBuilder builder = new StringBuilder();
			builder.Append(String.Format("Reminder={0}", name));
			if ((reminderDays & Days.Monday) != 0) builder.Append(", Mon=Yes");
			if ((reminderDays & Days.Tuesday) != 0) builder.Append(", Tue=Yes");
			if ((reminderDays & Days.Wednesday) != 0) builder.Append(", Wed=Yes");
			if ((reminderDays & Days.Thursday) != 0) builder.Append(", Thu=Yes");
			if ((reminderDays & Days.Friday) != 0) builder.Append(", Fri=Yes");
			if ((reminderDays & Days.Saturday) != 0) builder.Append(", Sat=Yes");
			if ((reminderDays & Days.Sunday) != 0) builder.Append(", Sun=Yes");
			if ((reminderDays & Days.Holiday) != 0) builder.Append(", Hol=Yes");
			// Formats with the invariant culture so the time always reads "HH:mm" and the split
			// always yields two parts.
			String[] words = time.ToString("HH:mm", CultureInfo.InvariantCulture).Split(new char[] { ':' });
			builder.Append(String.Format(", Hours={0}, Minutes={1}", words[0], words[1]));
			builder.Append(String.Format(", Mailbox={0}", mailbox));
			builder.Append(String.Format(", Enabled={0}", enabled ? "Yes" : "No"));

			builder.AppendLine();
			return builder.ToString();
		}

		public override void Encode()
		{
			int address = GetAddressReminders();
			parent.Image[address] = (byte)reminderDays;
			// Hour and minute are packed as BCD with the tens digit in the high nibble: 17 becomes
			// (1 << 4) + 7 = 0x17.
			parent.Image[address + 1] = (byte)((time.Hour / 10 << 4) + time.Hour % 10);
			parent.Image[address + 2] = (byte)((time.Minute / 10 << 4) + time.Minute % 10);

			address = GetAddressReminderBox();
			parent.Image[address] = (byte)mailbox;

			// Enable bits share bytes with other reminders: slot index 9 (Number 10) is byte 1,
			// bit 1, mask 0x02.
			if (parent.IoMap.Defined("reminderbits"))
			{
				address = parent.IoMap.GetValue("reminderbits");
				int byteNumber = (number - baseNumber) / 8;
				int bitNumber = (number - baseNumber) % 8;
				byte mask = (byte)(1 << bitNumber);
				// Clearing the bit first lets a disabled reminder overwrite an earlier enabled
				// state while the other seven bits of the byte stay untouched.
				parent.Image[address + byteNumber] &= (byte)~mask;
				if (enabled)
					parent.Image[address + byteNumber] |= mask;
			}
		}

		public override void Decode()
		{
			int address = GetAddressReminders();
			reminderDays = (Days)parent.Image[address];
			// Undoes the BCD packing; nibbles that give an hour over 23 or a minute over 59, such
			// as 0xFF giving 15 * 10 + 15 = 165, fall back to 0.
			int hour = (parent.Image[address + 1] >> 4) * 10 + (parent.Image[address + 1] & 0x0F);
			if (hour > 23) hour = 0;
			int minute = (parent.Image[address + 2] >> 4) * 10 + (parent.Image[address + 2] & 0x0F);
			if (minute > 59) minute = 0;
			time = new DateTime(2000, 1, 1, hour, minute, 0);

			address = GetAddressReminderBox();
			mailbox = parent.Image[address];

			address = parent.IoMap.GetValue("reminderbits");
			int byteNumber = (number - baseNumber) / 8;
			int bitNumber = (number - baseNumber) % 8;
			byte mask = (byte)(1 << bitNumber);
			enabled = ((parent.Image[address + byteNumber] & mask) != 0);
		}

		public override void GetIoMapRange(System.Collections.Generic.List<IoMapRange> rangeList)
		{
			// Three bytes per reminder for days and time, one byte per reminder for the mailbox,
			// and two bytes of enable bits, which is room for 16 reminders.
			rangeList.Add(new IoMapRange(parent.IoMap.GetValue("reminders"), parent.IoMap.GetValue("numReminders") * 3));
			rangeList.Add(new IoMapRange(parent.IoMap.GetValue("reminderbox"), parent.IoMap.GetValue("numReminders")));
			rangeList.Add(new IoMapRange(parent.IoMap.GetValue("reminderbits"), 2));
		}

		public override string GetIoData(string name)
		{
			StringBuilder buffer = new StringBuilder();
			// Encode runs first so the image bytes printed below reflect the current property
			// values.
			Encode();

			ulong reminderBits = 0;
			// Builds a mask over all reminders, bit i for array index i, from their Enabled
			// properties rather than from the image.
			for (int thisReminder = 0; thisReminder < parent.Reminders.Length; thisReminder++)
			{
				if (parent.Reminders[thisReminder].Enabled)
					reminderBits |= (ulong)(1 << thisReminder);
			}

			int address = GetAddressReminders();
			buffer.Append(String.Format("({0}) = {1},{2},{3}", address, parent.Image[address], parent.Image[address + 1], parent.Image[address + 2]));
			address = GetAddressReminderBox();
			// One byte per eight reminders, printed low byte first; with 16 reminders this prints
			// two values.
			int numReminderBytes = parent.Reminders.Length / 8;
			buffer.Append(String.Format("; ({0}) = ", address));
			for (int bitNumber = 0; bitNumber < numReminderBytes; bitNumber++)
			{
				if (bitNumber > 0)
					buffer.Append(",");
				buffer.Append(String.Format("{0}", (reminderBits >> bitNumber * 8) & 0xffu));
			}

			return buffer.ToString();
		}

		private int GetAddressReminders()
		{
			// Each reminder's block is three bytes wide, so Number 3 starts 6 bytes past
			// "reminders".
			return parent.IoMap.GetValue("reminders") + (Number - baseNumber) * 3;
		}

		private int GetAddressReminderBox()
		{
			return parent.IoMap.GetValue("reminderbox") + (Number - baseNumber);
		}
	}
}
