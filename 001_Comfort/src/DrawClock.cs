/*
 * Draws a live date and/or time element on a panel and serializes its display options to a fixed
 * 21-byte record in a KT03 image. Draw renders the current text from GetValueNow. On first use it
 * starts a one-second timer that invalidates the parent, so the panel keeps redrawing it. Encode
 * packs the rectangle, page jump, system action and the two clockSettings bytes, and the static
 * Decode reads the same offsets back into a new instance. Clone copies the option fields and
 * leaves the timer to be created again on the copy's first Draw.
 */
#region Using directives
using System;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using VisualHint.SmartPropertyGrid;
#endregion


namespace Comfort
{
	/// <summary>
	/// A "Clock" element on a panel.
	/// </summary>
	[Serializable, XmlType("Clock")]
	public class DrawClock : DrawRectangle
	{
		#region Properties
		/// <summary>
		/// Scale factor 1..4. Draw multiplies a 16-pixel font by it, and Encode stores it as 0..3
		/// (textSize - 1) both in byte 9 and in the low bits of the second settings byte.
		/// </summary>
		private int textSize = 1;
		[XmlAttribute]
		[SRSortedCategory("VisualProperties", 1)]
		[SRDescription("_ClockSize")]
		[SRDisplayName("TextSize")]
		[PropertyValidator(typeof(PropertyValidatorMinMax), new object[] { 1, 4 })]
		[PropertyFeel("editupdown")]
		[SortedPropertyAttribute(12)]
		public int TextSize
		{
			get { return textSize; }
			set { textSize = value; }
		}

		/// <summary>
		/// Explicit values 1, 2 and 3 make DateAndTime the sum of Date and Time, which Decode
		/// relies on when it adds the date bit (1) and time bit (2) back together.
		/// </summary>
		public enum ClockShow
		{
			Date = 1,
			Time = 2,
			DateAndTime = 3
		}
		private ClockShow show = ClockShow.Time;
		[XmlAttribute]
		[SRDescription("_ClockShow")]
		[SRSortedCategory("VisualProperties", 1)]
		[SRDisplayName("Show")]
		[SRPropertyValueDisplayedAs(new string[] { "Date", "Time", "DateAndTime" })]
		[SortedPropertyAttribute(30)]
		public ClockShow Show
		{
			get { return show; }
			set { show = value; }
		}

		/// <summary>
		/// Values 0..2 are shifted into bits 4-5 of the first settings byte.
		/// </summary>
		public enum DateFormats
		{
			DDMMYY,
			MMDDYY,
			YYMMDD
		}
		private DateFormats dateFormat = DateFormats.DDMMYY;
		private bool showMonthName = false;
		private bool year4Digits = true;
		private bool showDayOfWeek = true;

		[XmlAttribute]
		[SRDescription("_DateFormat")]
		[DynamicPropertyFilter("Show", "Date,DateAndTime")]
		[SRSortedCategory("VisualProperties", 1)]
		[SRDisplayName("DateFormat")]
		[SortedPropertyAttribute(31)]
		public DateFormats DateFormat
		{
			get { return dateFormat; }
			set { dateFormat = value; }
		}

		[XmlAttribute]
		[SRDescription("_ShowMonthName")]
		[DynamicPropertyFilter("Show", "Date,DateAndTime")]
		[SRSortedCategory("VisualProperties", 1)]
		[SRDisplayName("ShowMonthName")]
		[SRPropertyValueDisplayedAs(new string[] { "Yes", "No" })]
		[SortedPropertyAttribute(32)]
		public bool ShowMonthName
		{
			get { return showMonthName; }
			set { showMonthName = value; }
		}

		/// <summary>
		/// Space has no explicit value, so it and None are both 0, and Slash, Hyphen and Dot follow
		/// as 1, 2 and 3, filling the two-bit separator field. GetValueNow's Space test therefore
		/// also matches None and yields a space.
		/// </summary>
		public enum DateSeparatorType
		{
			Space,
			None = 0,
			Slash,
			Hyphen,
			Dot
		}
		private DateSeparatorType dateSeparator = DateSeparatorType.Hyphen;

		[XmlAttribute]
		[SRDescription("_DateSeparator")]
		[DynamicPropertyFilter("Show", "Date,DateAndTime")]
		[SRSortedCategory("VisualProperties", 1)]
		[SRDisplayName("DateSeparator")]
		[SRPropertyValueDisplayedAs(new string[] { "Space", "/", "-", "." })]
		[SortedPropertyAttribute(33)]
		public DateSeparatorType DateSeparator
		{
			get { return dateSeparator; }
			set { dateSeparator = value; }
		}

		[XmlAttribute]
		[SRDescription("_YearFormat")]
		[DynamicPropertyFilter("Show", "Date,DateAndTime")]
		[SRSortedCategory("VisualProperties", 1)]
		[SRDisplayName("YearFormat")]
		[SRPropertyValueDisplayedAs(new string[] { "FourDigits", "TwoDigits" })]
		[SortedPropertyAttribute(34)]
		public bool Year4Digits
		{
			get { return year4Digits; }
			set { year4Digits = value; }
		}

		[XmlAttribute]
		[SRDescription("_ShowDayOfWeek")]
		[DynamicPropertyFilter("Show", "Date,DateAndTime")]
		[SRSortedCategory("VisualProperties", 1)]
		[SRDisplayName("ShowDayOfWeek")]
		[SRPropertyValueDisplayedAs(new string[] { "Yes", "No" })]
		[SortedPropertyAttribute(35)]
		public bool ShowDayOfWeek
		{
			get { return showDayOfWeek; }
			set { showDayOfWeek = value; }
		}

		/// <summary>
		/// True selects a 12-hour clock with an AM/PM designator. The settings byte stores the
		/// inverse, setting bit 6 for 24-hour display.
		/// </summary>
		private bool ampm = false;
		[XmlAttribute]
		[SRDescription("_TimeFormat")]
		[DynamicPropertyFilter("Show", "Time,DateAndTime")]
		[SRSortedCategory("VisualProperties", 1)]
		[SRDisplayName("TimeFormat")]
		[SRPropertyValueDisplayedAs(new string[] { "AMPM", "Hours24" })]
		[SortedPropertyAttribute(36)]
		public bool AmPm
		{
			get { return ampm; }
			set { ampm = value; }
		}

		private bool showSeconds = false;
		[XmlAttribute]
		[SRDescription("_ShowSeconds")]
		[DynamicPropertyFilter("Show", "Time,DateAndTime")]
		[SRSortedCategory("VisualProperties", 1)]
		[SRDisplayName("ShowSeconds")]
		[SRPropertyValueDisplayedAs(new string[] { "Yes", "No" })]
		[SortedPropertyAttribute(37)]
		public bool ShowSeconds
		{
			get { return showSeconds; }
			set { showSeconds = value; }
		}

		#region SystemAction
		/// <summary>
		/// Encoded in byte 14 as 255 for None, or as any other member's value minus one. Decode
		/// adds the one back.
		/// </summary>
		private KT03.SystemActionType systemAction;
		[XmlAttribute]
		[SRDescription("_SystemActionType")]
		[SRDisplayName("SystemActionType")]
		[SRSortedCategory("ActionProperties", 2)]
		[SRPropertyValueDisplayedAs(new string[] { "None", "BacklightOff", "BacklightOn", "IRReceiverOff", "IRReceiverOn",
			"SpeakerOff", "SpeakerOn", "ScreenOff", "ScreenOn", "AlarmHistory" })]
		[SortedPropertyAttribute(5)]
		public KT03.SystemActionType SystemAction
		{
			get { return systemAction; }
			set { systemAction = value; }
		}	
		#endregion

		/// <summary>
		/// The literal "None" means no jump. OnClick and OnControlClick skip the jump for it and
		/// for null or empty, while Encode hands the string unchanged to KT03.GetPageJumpNumber.
		/// </summary>
		string pageJump = "None";
		#region PageJump
		[PropertyFeel("list")]
		[SRSortedCategory("PageJumpProperties", 4)]
		[SRDisplayName("JumpToPage")]
		[SRDescription("_JumpToPage")]
		[SortedPropertyAttribute(1)]
		[XmlAttribute]
		public string PageJump
		{
			get { return pageJump; }
			set { pageJump = value; }
		}
		#endregion

		#endregion	

		/// <summary>
		/// Packs the display options into two bytes. First byte: bit 7 date shown, bits 4-5 date
		/// format, bit 3 month name, bit 2 four-digit year, bits 0-1 separator. Second byte: bit 7
		/// time shown, bit 6 24-hour, bit 5 seconds, bit 4 day of week, low bits text size minus
		/// one. With the defaults (Time, DDMMYY, Hyphen, four-digit year, day of week, 24-hour,
		/// size 1) this gives 0x06 and 0xD0.
		/// </summary>
		[XmlIgnore]
		private byte[] clockSettings
		{
			get
			{
				byte[] settings = new byte[2];
				if (show == ClockShow.Date || show == ClockShow.DateAndTime)
					settings[0] |= 0x80;
				settings[0] |= (byte)((int)dateFormat << 4);
				if (showMonthName)
					settings[0] |= 0x08;
				if (year4Digits)
					settings[0] |= 0x04;
				// Masking with 3 keeps the separator in bits 0-1 so it cannot spill into the year
				// bit.
				settings[0] |= (byte)((int)dateSeparator & (byte)0x03);
				if (show == ClockShow.Time || show == ClockShow.DateAndTime)
					settings[1] |= 0x80;
				if (!ampm)
					settings[1] |= 0x40;
				if (showSeconds)
					settings[1] |= 0x20;
				if (showDayOfWeek)
					settings[1] |= 0x10;
				// Text size 1..4 becomes 0..3, matching the two bits Decode reads back with & 3.
				settings[1] |= (byte)(textSize - 1);
				return settings;
			}
		}

		#region Constructors
		public DrawClock() : base()
		{
		}
		
		public DrawClock(int x, int y, int width, int height) : base(x, y, width, height)
		{
		}
		#endregion

		#region Timer
		/// <summary>
		/// Only called from Draw while timer is still null, so each instance creates one timer,
		/// ticking every 1000 ms.
		/// </summary>
		private void StartTimer()
		{
			timer = new System.Windows.Forms.Timer();
			timer.Interval = 1000;
			timer.Tick += new EventHandler(timer_Tick);
			timer.Enabled = true;
		}
		/// <summary>
		/// Not serialized, so a copy made by Clone or by deserialization starts with null and gets
		/// its own timer on its first Draw.
		/// </summary>
		[NonSerialized]
		private System.Windows.Forms.Timer timer = null;
		/// <summary>
		/// Repaints the whole parent each second, which is what makes the displayed seconds
		/// advance. Nothing happens while Parent is null.
		/// </summary>
		private void timer_Tick(object sender, EventArgs e)
		{
			if (Parent != null)
				Parent.Invalidate();
		}
		#endregion

		public override string ToString()
		{
			return string.Format("{0} {1} ({2})", SR.GetString("Clock"), rectangle, GetValueNow());
		}

		#region Clone
		public override DrawObject Clone()
		{
			// Copies every option field, then hands the clone and this element's Parent to
			// FillDrawObjectFields.
			DrawClock clone = new DrawClock()
				{
					rectangle = this.rectangle,
					textSize = this.textSize,
					show = this.show,
					dateFormat = this.dateFormat,
					showMonthName = this.showMonthName,
					dateSeparator = this.dateSeparator,
					year4Digits = this.year4Digits,
					showDayOfWeek = this.showDayOfWeek,
					ampm = this.ampm,
					showSeconds = this.showSeconds,
					systemAction = this.systemAction,
					pageJump = this.pageJump,
				};
			FillDrawObjectFields(clone, Parent);
			return clone;
		}
		#endregion

		#region Draw
		public override void Draw(Graphics g)
		{
			// Lazy start: a clock that is never drawn never ticks.
			if (timer == null)
				StartTimer();

			string text = GetValueNow();

			Brush fgBrush = new SolidBrush(Color.Black);
			// Font height in pixels is 16 times the size setting, e.g. 32 px for TextSize 2.
			Font font = new Font("Arial", 16 * textSize, FontStyle.Bold, GraphicsUnit.Pixel);
			SizeF sizef = g.MeasureString(text, font);
			Size size = new Size((int)sizef.Width, (int)sizef.Height);
			// The rectangle is resized to the measured text on every draw, so its width and height
			// follow the text and font rather than a size set elsewhere. Encode writes whatever
			// size the last Draw left.
			this.rectangle.Width = size.Width;
			this.rectangle.Height = size.Height;
			g.DrawString(text, font, fgBrush, rectangle.X, rectangle.Y);
			fgBrush.Dispose();
		}
		#endregion

		#region OnClick
		public override void OnClick()
		{
			Parent.Invalidate();
			System.Console.Beep();

			// Jumps only when a page other than "None" is set and the parent has a SwitchPage
			// handler. The repaint and beep above happen regardless.
			if (!string.IsNullOrEmpty(pageJump) && pageJump != "None" && Parent.SwitchPage != null)
				Parent.SwitchPage(pageJump);
		}
		#endregion

		#region OnControlClick
		public override void OnControlClick()
		{
			if (!string.IsNullOrEmpty(pageJump) && pageJump != "None" && Parent.SwitchPage != null)
				Parent.SwitchPage(pageJump);
		}
		#endregion

		#region GetValueNow
		private string GetValueNow()
		{
			// Reads the clock once so the date and time parts come from the same instant.
			DateTime now = DateTime.Now;
			StringBuilder dateTimeComponents = new StringBuilder();
			StringBuilder formatString;
			if (show == ClockShow.Date || show == ClockShow.DateAndTime)
			{
				formatString = new StringBuilder();
				if (showDayOfWeek)
					formatString.Append("dddd ");
				// MMM gives the culture's abbreviated month name, and MM gives the two-digit month
				// number.
				string month = showMonthName ? "MMM" : "MM";
				string year = year4Digits ? "yyyy" : "yy";
				string separator = "";
				if (dateSeparator == DateSeparatorType.Space)
					separator = " ";
				else if (dateSeparator == DateSeparatorType.Slash)
					separator = "/";
				else if (dateSeparator == DateSeparatorType.Hyphen)
					separator = "-";
				if (dateSeparator == DateSeparatorType.Dot)
					separator = ".";
				// Builds a .NET custom date format. For example, DDMMYY with Hyphen, numeric
				// month, four-digit year and day of week gives "dddd dd-MM-yyyy".
				switch (dateFormat)
				{
					case DateFormats.DDMMYY:
						formatString.Append(string.Format("dd{0}{1}{0}{2}", separator, month, year));
						break;
					case DateFormats.MMDDYY:
						formatString.Append(string.Format("{1}{0}dd{0}{2}", separator, month, year));
						break;
					case DateFormats.YYMMDD:
						formatString.Append(string.Format("{2}{0}{1}{0}dd", separator, month, year));
						break;
				}
				dateTimeComponents.Append(now.ToString(formatString.ToString()));
			}
			// The single space separates the date and time parts only when both are shown.
			if (show == ClockShow.DateAndTime)
			{
				dateTimeComponents.Append(" ");
			}
			if (show == ClockShow.Time || show == ClockShow.DateAndTime)
			{
				formatString = new StringBuilder();
				// hh is the 12-hour hour and tt the AM/PM designator. With AmPm and seconds the
				// format is "hh:mm:ss tt", so 14:05:09 shows as 02:05:09 PM in an English culture.
				formatString.Append(AmPm ? "hh:mm" : "HH:mm");
				if (showSeconds)
					formatString.Append(":ss");
				if (AmPm)
					formatString.Append(" tt");
				dateTimeComponents.Append(now.ToString(formatString.ToString()));
			}
			return dateTimeComponents.ToString();
		}
		#endregion

		#region Encoding
		/// <summary>
		/// Writes a 21-byte record starting at address and advances address past it, so the caller
		/// can encode the next element there. Byte 14 holds the system action: 255 for None,
		/// otherwise the enum value minus one.
		/// </summary>
		public override void Encode(KT03 kt03, ref int address)
		{
			// The first byte is set to the constant 6. Decode does not read it.
			kt03.Image[address] = 6;

			// Coordinates pass through EncodeCoordinates first. X, Y, Right and Bottom are each
			// stored as a 16-bit little-endian pair (low byte, then high byte), e.g. 300 becomes
			// 44 and 1.
			Rectangle rectKT03 = EncodeCoordinates(kt03, rectangle);
			kt03.Image[address + 1] = (byte)(rectKT03.X & 255);
			kt03.Image[address + 2] = (byte)(rectKT03.X >> 8);
			kt03.Image[address + 3] = (byte)(rectKT03.Y & 255);
			kt03.Image[address + 4] = (byte)(rectKT03.Y >> 8);
			kt03.Image[address + 5] = (byte)(rectKT03.Right & 255);
			kt03.Image[address + 6] = (byte)(rectKT03.Right >> 8);
			kt03.Image[address + 7] = (byte)(rectKT03.Bottom & 255);
			kt03.Image[address + 8] = (byte)(rectKT03.Bottom >> 8);

			// Text size is also written here as 0..3, but Decode ignores this byte and takes the
			// size from byte 20.
			kt03.Image[address + 9] = (byte)(textSize - 1);
			kt03.Image[address + 10] = 255;
			kt03.Image[address + 11] = 255;

			// page jump
			ushort pageJumpNum = kt03.GetPageJumpNumber(pageJump);
			// Page number as 16-bit little-endian in bytes 12-13. Decode treats 0xFFFF as no jump.
			kt03.Image[address + 12] = (byte)(pageJumpNum & 255);
			kt03.Image[address + 13] = (byte)(pageJumpNum >> 8);

			// action
			if (systemAction == KT03.SystemActionType.None)
				kt03.Image[address + 14] = 255;
			else
				kt03.Image[address + 14] = (byte)((int)systemAction - 1);

			// Bytes 15-18 are filled with 255, as are 10-11 above, and Decode reads none of them.
			kt03.Image[address + 15] = 255;
			kt03.Image[address + 16] = 255;
			kt03.Image[address + 17] = 255;
			kt03.Image[address + 18] = 255;

			// Each index re-evaluates the clockSettings getter, building the two-byte array twice.
			// Both builds give the same bytes.
			kt03.Image[address + 19] = clockSettings[0];
			kt03.Image[address + 20] = clockSettings[1];

			address += 21;
		}
		#endregion

		#region Decode
		/// <summary>
		/// Builds a new clock from the record at address, mirroring Encode's offsets. Unlike
		/// Encode, it does not advance address. The system action byte is incremented by one and
		/// assigned only if the result is a defined SystemActionType member; otherwise the field
		/// keeps its default.
		/// </summary>
		public static DrawClock Decode(KT03 kt03, int address)
		{
			DrawClock clock = new DrawClock();

			// Rebuilds each 16-bit coordinate as low + (high << 8), e.g. 44 and 1 give 300.
			int x = kt03.Image[address + 1] + (kt03.Image[address + 2] << 8);
			int y = kt03.Image[address + 3] + (kt03.Image[address + 4] << 8);
			int right = kt03.Image[address + 5] + (kt03.Image[address + 6] << 8);
			int bottom = kt03.Image[address + 7] + (kt03.Image[address + 8] << 8);

			// Width and height are recovered as right - x and bottom - y before DecodeCoordinates
			// converts back from KT03 coordinates.
			clock.Rectangle = DecodeCoordinates(kt03, new Rectangle(x, y, right - x, bottom - y));
			
			int pageJumpNum = kt03.Image[address + 12] + (kt03.Image[address + 13] << 8);
			// 0xFFFF means no jump, which leaves PageJump at "None".
			if (pageJumpNum != 0xffff)
			{
				string s = null;
				// Special page numbers map to "*" plus the localized page name. The two KT03
				// arrays are indexed in parallel by i.
				for (int i = 0; i < KT03.SpecialPages.Length; i++)
				{
					if (pageJumpNum == KT03.SpecialPageNumbers[i])
					{
						s = "*" + SR.GetString(KT03.SpecialPages[i]);
						break;
					}
				}
				// Any other number is zero-based in the image and shown one-based, so 0 becomes
				// "Page1".
				if (s == null)
					s = string.Format("Page{0}", pageJumpNum + 1);
				clock.PageJump = s;
			}

			// system action
			if (Enum.IsDefined(typeof(KT03.SystemActionType), (int)kt03.Image[address + 14] + 1))
				clock.systemAction = (KT03.SystemActionType)((int)kt03.Image[address + 14] + 1);

			byte settings19 = kt03.Image[address + 19];
			byte settings20 = kt03.Image[address + 20];
			// Bits 0-1 give the separator, where 0 comes back as the value shared by Space and
			// None.
			clock.DateSeparator = (DateSeparatorType)(settings19 & 3);
			clock.Year4Digits = (settings19 & 4) != 0;
			clock.ShowMonthName = (settings19 & 8) != 0;
			// Shift binds tighter than &, so this is (settings19 >> 4) & 3, which recovers the
			// date format from bits 4-5.
			clock.DateFormat = (DateFormats)(settings19 >> 4 & 3);
			// Adds the date bit (bit 7 of the first byte, as 1) and the time bit (bit 7 of the
			// second, shifted to 2). The sum gives 1 for Date, 2 for Time and 3 for DateAndTime,
			// and 0, with neither bit set, also falls back to DateAndTime.
			int show = (settings19 >> 7) + ((settings20 & 128) >> 6);
			if (show == 0)
				clock.Show = ClockShow.DateAndTime;
			else
				clock.Show = (ClockShow)show;
			// Only the low two bits are read, giving 1..4.
			clock.TextSize = (settings20 & 3) + 1;
			clock.showDayOfWeek = (settings20 & 16) != 0;
			clock.ShowSeconds = (settings20 & 32) != 0;
			// Bit 6 set means 24-hour, so AmPm is true only when the bit is clear, the inverse of
			// Encode's !ampm test.
			clock.AmPm = (settings20 & 64) == 0;
			return clock;
		}
		#endregion
	}
}
