/*
 * Defines response actions that each encode as one byte, plus a configuration item for location
 * and daylight-saving time. Every action class derives from ResponseAction and follows the same
 * pattern: Encode returns a one-byte array holding ActionCode, ToSource returns its template
 * followed by DescriptionSuffix, and GetDescriptionId returns the resource key for its
 * description. ActionUnknown1 differs in that Compile builds it from a numeric parameter and its
 * per-instance code is formatted into its source text. LatLong keeps location and DST settings
 * that are edited in a property grid. ToCCL writes the DST settings as text, and Encode and Decode
 * copy them to and from a nine-byte block of the parent's Image at the address the IoMap gives for
 * "daysavetab". GraphicsProperties holds a color and a line width, each of which may be undefined.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.Design.Behavior;
using System.Windows.Forms.VisualStyles;

using ReportPrinting;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
	/// <summary>
	/// Encodes as the single byte in ActionCode with no operand bytes; ToSource and
	/// GetDescriptionId return fixed strings.
	/// </summary>
	[Serializable]
	public class ActionGetNegative : ResponseAction
	{
		/// <summary>
		/// The field is static but not readonly, so all instances share it, and assigning it
		/// changes the byte that every instance encodes.
		/// </summary>
		public static byte ActionCode = 0x27;

		private static string template = "Get Negative";

		private string description = "";

		[SRCategory ("GetNegative")]
		[SRDisplayName ("Description")]
		[SRDescription ("_ActionDescription")]
		[SortedProperty (100)]
		public override string Description
		{
			get {return description;}
			set {description = value;}
		}

		public override byte [] Encode ()
		{
			// The array has length 1 because the action has no operands; the whole encoded form is
			// the code byte.
			byte [] a = new byte [1];
			a [0] = ActionCode;

			return a;
		}

		// Return the action in source format
		public override string ToSource ()
		{
			// The template has no placeholders, so it is used verbatim and DescriptionSuffix from
			// ResponseAction is appended after it.
			string source = template + DescriptionSuffix;
			return source;
		}

		// Return the id of the description resource string.
		public override string GetDescriptionId ()
		{
			return "GetNegative";
		}
	}

	/// <summary>
	/// Same single-byte encoding as the other actions, but this class also overrides LastInputData.
	/// </summary>
	[Serializable]
	public class ActionConvertCtoF : ResponseAction
	{
		public static byte ActionCode = 40;

		private static string template = "Convert C to F";

		private string description = "";

		[SRCategory ("ConvertCtoF")]
		[SRDisplayName ("Description")]
		[SRDescription ("_ActionDescription")]
		[SortedProperty (100)]
		public override string Description
		{
			get {return description;}
			set {description = value;}
		}

		/// <summary>
		/// Hidden from the property grid. Each read builds a new LastInputData of type
		/// LastActionValue with a null second argument, while the other actions here keep whatever
		/// the base class provides.
		/// </summary>
		[Browsable (false)]
		public override LastInputData LastInputData
		{
			get
			{
				return new LastInputData (ResponseCondition.ArgumentType.LastActionValue, null);
			}
		}

		public override byte [] Encode ()
		{
			byte [] a = new byte [1];
			a [0] = ActionCode;

			return a;
		}

		// Return the action in source format
		public override string ToSource ()
		{
			string source = template + DescriptionSuffix;
			return source;
		}

		// Return the id of the description resource string.
		public override string GetDescriptionId ()
		{
			return "ConvertCtoF";
		}
	}

	/// <summary>
	/// Single-byte action with the same structure as ActionGetNegative; only the code, template and
	/// resource key differ.
	/// </summary>
	[Serializable]
	public class ActionDisableRinger : ResponseAction
	{
		public static byte ActionCode = 41;

		private static string template = "Disable Ringer";

		private string description = "";

		[SRCategory ("DisableRinger")]
		[SRDisplayName ("Description")]
		[SRDescription ("_ActionDescription")]
		[SortedProperty (100)]
		public override string Description
		{
			get {return description;}
			set {description = value;}
		}

		public override byte [] Encode ()
		{
			byte [] a = new byte [1];
			a [0] = ActionCode;

			return a;
		}

		// Return the action in source format
		public override string ToSource ()
		{
			string source = template + DescriptionSuffix;
			return source;
		}

		// Return the id of the description resource string.
		public override string GetDescriptionId ()
		{
			return "DisableRinger";
		}
	}

	[Serializable]
	public class ActionMarker : ResponseAction
	{
		/// <summary>
		/// The static code is shared by every instance, as in the classes above.
		/// </summary>
		public static byte ActionCode = 0xc0;

		private static string template = "Marker";

		private string description = "";

		[SRCategory ("Marker")]
		[SRDisplayName ("Description")]
		[SRDescription ("_ActionDescription")]
		[SortedProperty (100)]
		public override string Description
		{
			get {return description;}
			set {description = value;}
		}

		public override byte [] Encode ()
		{
			byte [] a = new byte [1];
			a [0] = ActionCode;

			return a;
		}

		// Return the action in source format
		public override string ToSource ()
		{
			string source = template + DescriptionSuffix;
			return source;
		}

		// Return the id of the description resource string.
		public override string GetDescriptionId ()
		{
			return "Marker";
		}
	}

	[Serializable]
	public class ActionExitResponse : ResponseAction
	{
		public static byte ActionCode = 0xc1;

		private static string template = "Exit Response";

		private string description = "";

		[SRCategory ("ExitResponse")]
		[SRDisplayName ("Description")]
		[SRDescription ("_ActionDescription")]
		[SortedProperty (100)]
		public override string Description
		{
			get {return description;}
			set {description = value;}
		}

		public override byte [] Encode ()
		{
			byte [] a = new byte [1];
			a [0] = ActionCode;

			return a;
		}

		// Return the action in source format
		public override string ToSource ()
		{
			string source = template + DescriptionSuffix;
			return source;
		}

		// Return the id of the description resource string.
		public override string GetDescriptionId ()
		{
			return "ExitResponse";
		}
	}

	/// <summary>
	/// The template and resource key here are written without spaces, and ToSource emits the
	/// template exactly as written.
	/// </summary>
	[Serializable]
	public class ActionInvertSkipFlag : ResponseAction
	{
		public static byte ActionCode = 0xc4;

		private static string template = "InvertSkipFlag";

		private string description = "";

		[SRCategory ("InvertSkipFlag")]
		[SRDisplayName ("Description")]
		[SRDescription ("_ActionDescription")]
		[SortedProperty (100)]
		public override string Description
		{
			get {return description;}
			set {description = value;}
		}

		public override byte [] Encode ()
		{
			byte [] a = new byte [1];
			a [0] = ActionCode;

			return a;
		}

		// Return the action in source format
		public override string ToSource ()
		{
			string source = template + DescriptionSuffix;
			return source;
		}

		// Return the id of the description resource string.
		public override string GetDescriptionId ()
		{
			return "InvertSkipFlag";
		}
	}

	[Serializable]
	public class ActionTerminateResponse : ResponseAction
	{
		/// <summary>
		/// Like the other codes this is a plain static byte field, so the encoded value is whatever
		/// it holds when Encode runs.
		/// </summary>
		public static byte ActionCode = 0xff;

		private static string template = "TerminateResponse";

		private string description = "";

		[SRCategory ("TerminateResponse")]
		[SRDisplayName ("Description")]
		[SRDescription ("_ActionDescription")]
		[SortedProperty (100)]
		public override string Description
		{
			get {return description;}
			set {description = value;}
		}

		public override byte [] Encode ()
		{
			byte [] a = new byte [1];
			a [0] = ActionCode;

			return a;
		}

		// Return the action in source format
		public override string ToSource ()
		{
			string source = template + DescriptionSuffix;
			return source;
		}

		// Return the id of the description resource string.
		public override string GetDescriptionId ()
		{
			return "TerminateResponse";
		}
	}

	// Used for unknown actions. We will just echo the action codes.
	[Serializable]
	public class ActionUnknown1 : ResponseAction
	{
		/// <summary>
		/// This is the only template in the file with a {0} placeholder, and ToSource fills it with
		/// the action's own code.
		/// </summary>
		private static string template = "Action {0}";

		private string description = "";

		/// <summary>
		/// This is an instance field rather than a static one, so each unknown action carries and
		/// echoes back its own code.
		/// </summary>
		public byte ActionCode;

		[SRCategory ("UnknownAction")]
		[SRDisplayName ("Description")]
		[SRDescription ("_ActionDescription")]
		[SortedProperty (100)]
		public override string Description
		{
			get {return description;}
			set {description = value;}
		}

		/// <summary>
		/// Builds an action from the first parameter. An empty parameters array fails at the index
		/// before parsing starts. byte.TryParse accepts decimal 0 to 255: "200" gives code 200,
		/// while "256" or "-1" makes it throw an Exception that quotes the text.
		/// </summary>
		public static ResponseAction Compile (string line, string [] parameters, Configuration configuration)
		{
			ActionUnknown1 action = new ActionUnknown1 ();
			action.configuration = configuration;

			// TryParse writes straight into the field through out, and the Exception stops any
			// action with a failed parse from being returned.
			if (!byte.TryParse (parameters [0], out action.ActionCode))
				throw new Exception (string.Format ("Invalid action code: {0}", parameters [0]));

			return action;
		}

		public override byte [] Encode ()
		{
			byte [] a = new byte [1];
			a [0] = ActionCode;

			return a;
		}

		// Return the action in source format
		public override string ToSource ()
		{
			// The template alone is passed through string.Format, which puts the numeric code in
			// place of {0}, and DescriptionSuffix is appended afterwards. Example: code 200 gives "Action 200".
			string source = string.Format (template, ActionCode) + DescriptionSuffix;
			return source;
		}

		// Return the id of the description resource string.
		public override string GetDescriptionId ()
		{
			return "UnknownAction";
		}
	}


	#region LatLong

	[Serializable]
	/// <summary>
	/// Class to hold location and time zone configuration items.
	/// </summary>
	public class LatLong : ConfigItem
	{
		#region Private Fields.
		/// <summary>
		/// Position is stored as whole degrees and minutes plus hemisphere flags rather than signed
		/// values. The ranges 0–89/0–59 and 0–179/0–59 are applied only by the grid's
		/// PropertyValidator attributes, not by the setters.
		/// </summary>
		private string country;
		private string city;
		private int latitudeDegrees = 0;
		private int latitudeMinutes = 0;
		private bool north = true;
		private int longitudeDegrees = 0;
		private int longitudeMinutes = 0;
		private bool east = true;
		private double timezone = 0.0;

		/// <summary>
		/// dstUsed controls the increment byte that Encode writes, while ToCCL checks dstIncrement
		/// &gt; 0 instead. The start and end fields default to January, Sunday and days 1 to 31.
		/// </summary>
		private bool dstUsed = false;
		private int dstIncrement = 0;
		private Util.Month dstStartMonth = Util.Month.January;
		private Util.DayOfWeek dstStartDayOfWeek = Util.DayOfWeek.Sunday;
		private int dstStartEarliestDay = 1;
		private int dstStartLatestDay = 31;
		private Util.Month dstEndMonth = Util.Month.January;
		private Util.DayOfWeek dstEndDayOfWeek = Util.DayOfWeek.Sunday;
		private int dstEndEarliestDay = 1;
		private int dstEndLatestDay = 31;
		#endregion

		#region Public Properties

		/// <summary>
		/// Each XmlAttribute makes the property serialize as an attribute. The attributes that
		/// follow control the grid's category, the order and the editor style.
		/// </summary>
		[XmlAttribute ()]

		[SRDisplayName ("Country")]
		[SRDescription ("_Country")]
		[SRSortedCategory ("LatitudeLongitude", 1)]
		[SortedProperty (0)]
		[PropertyFeel ("list")]
		public string Country
		{
			get {return country;}
			set {country = value;}
		}

		[SRDisplayName ("City")]
		[SRDescription ("_City")]
		[SRSortedCategory ("LatitudeLongitude", 1)]
		[SortedProperty (1)]
		[PropertyFeel ("list")]
		[XmlAttribute ()]

		public string City
		{
			get {return city;}
			set {city = value;}
		}

		[SRDisplayName ("LatitudeDegrees")]
		[SRDescription ("_Latitude")]
		[SRSortedCategory ("LatitudeLongitude", 1)]
		[SortedProperty (2)]
		[PropertyFeel ("editupdown")]
		[PropertyValidator (typeof (PropertyValidatorMinMax), 0, 89)]
		[XmlAttribute ()]

		public int LatitudeDegrees
		{
			get {return latitudeDegrees;}
			set {latitudeDegrees = value;}
		}

		[SRDisplayName ("LatitudeMinutes")]
		[SRDescription ("_Latitude")]
		[SRSortedCategory ("LatitudeLongitude", 1)]
		[SortedProperty (3)]
		[PropertyFeel ("editupdown")]
		[PropertyValidator (typeof (PropertyValidatorMinMax), 0, 59)]
		[XmlAttribute ()]
		public int LatitudeMinutes
		{
			get {return latitudeMinutes;}
			set {latitudeMinutes = value;}
		}

		/// <summary>
		/// The grid shows true as "North" and false as "South"; East below maps true to "East" in
		/// the same way.
		/// </summary>
		[SRDisplayName ("NorthSouth")]
		[SRDescription ("_Latitude")]
		[SRSortedCategory ("LatitudeLongitude", 1)]
		[SortedProperty (4)]
		[SRPropertyValueDisplayedAs (new string [] {"North", "South"})] 
		[XmlAttribute ()]
		public bool North
		{
			get {return north;}
			set {north = value;}
		}

		[SRDisplayName ("LongitudeDegrees")]
		[SRDescription ("_Longitude")]
		[SRSortedCategory ("LatitudeLongitude", 1)]
		[SortedProperty (5)]
		[PropertyFeel ("editupdown")]
		[PropertyValidator (typeof (PropertyValidatorMinMax), 0, 179)]
		[XmlAttribute ()]
		public int LongitudeDegrees
		{
			get {return longitudeDegrees;}
			set {longitudeDegrees = value;}
		}

		[SRDisplayName ("LongitudeMinutes")]
		[SRDescription ("_Longitude")]
		[SRSortedCategory ("LatitudeLongitude", 1)]
		[SortedProperty (6)]
		[PropertyFeel ("editupdown")]
		[PropertyValidator (typeof (PropertyValidatorMinMax), 0, 59)]
		[XmlAttribute ()]
		public int LongitudeMinutes
		{
			get {return longitudeMinutes;}
			set {longitudeMinutes = value;}
		}

		[SRDisplayName ("EastWest")]
		[SRDescription ("_Longitude")]
		[SRSortedCategory ("LatitudeLongitude", 1)]
		[SortedProperty (7)]
		[SRPropertyValueDisplayedAs (new string [] {"East", "West"})] 
		[XmlAttribute ()]
		public bool East
		{
			get {return east;}
			set {east = value;}
		}

		[SRDisplayName ("Timezone")]
		[SRDescription ("_Timezone")]
		[SRSortedCategory ("LatitudeLongitude", 1)]
		[SortedProperty (8)]
		[PropertyFeel ("list")]
		[XmlAttribute ()]
		public double Timezone
		{
			get {return timezone;}
			set {timezone = value;}
		}

		/// <summary>
		/// The grid edits this as a checkbox. DynamicPropertyFilter("DSTUsed", "True") on the later
		/// properties shows them only while this is true.
		/// </summary>
		[SRDisplayName ("DSTUsed")]
		[SRDescription ("_DSTUsed")]
		[SRSortedCategory ("DaylightSavingTime", 2)]
		[SortedProperty (9)]
		[SRPropertyValueDisplayedAs (new string [] {"Yes", "No"})]
		[PropertyFeel ("checkbox")]
		[PropertyLook(typeof(PropertyCheckboxLook))]
		[XmlAttribute ()]
		public bool DSTUsed
		{
			get {return dstUsed;}
			set {dstUsed = value;}
		}

		/// <summary>
		/// The setter does no range checks; only Decode bounds this value, resetting anything above
		/// 120 to 0.
		/// </summary>
		[SRDisplayName ("DSTIncrement")]
		[SRDescription ("_DSTIncrement")]
		[SRSortedCategory ("DaylightSavingTime", 2)]
		[SortedProperty (10)]
		[PropertyFeel ("list")]
		[DynamicPropertyFilter ("DSTUsed", "True")]
		[XmlAttribute ()]
		public int DSTIncrement
		{
			get {return dstIncrement;}
			set {dstIncrement = value;}
		}

		[SRDisplayName ("StartMonth")]
		[SRDescription ("_DSTStartMonth")]
		[SRSortedCategory ("DaylightSavingTime", 2)]
		[SortedProperty (11)]
		[DynamicPropertyFilter ("DSTUsed", "True")]
		[XmlAttribute ()]
		public Util.Month DSTStartMonth
		{
			get {return dstStartMonth;}
			set {dstStartMonth = value;}
		}

		[SRDisplayName ("StartDayOfWeek")]
		[SRDescription ("_DSTStartDayOfWeek")]
		[SRSortedCategory ("DaylightSavingTime", 2)]
		[SortedProperty (12)]
		[DynamicPropertyFilter ("DSTUsed", "True")]
		[XmlAttribute ()]
		public Util.DayOfWeek DSTStartDayOfWeek
		{
			get {return dstStartDayOfWeek;}
			set {dstStartDayOfWeek = value;}
		}

		/// <summary>
		/// The 1–31 bounds apply only to grid edits, and nothing checks that the earliest day is
		/// not after the latest.
		/// </summary>
		[SRDisplayName ("StartEarliestDay")]
		[SRDescription ("_DSTStartEarliestDay")]
		[SRSortedCategory ("DaylightSavingTime", 2)]
		[SortedProperty (13)]
		[PropertyFeel ("editupdown")]
		[PropertyValidator (typeof (PropertyValidatorMinMax), 1, 31)]
		[DynamicPropertyFilter ("DSTUsed", "True")]
		[XmlAttribute ()]
		public int DSTStartEarliestDay
		{
			get {return dstStartEarliestDay;}
			set {dstStartEarliestDay = value;}
		}

		[SRDisplayName ("StartLatestDay")]
		[SRDescription ("_DSTStartLatestDay")]
		[SRSortedCategory ("DaylightSavingTime", 2)]
		[SortedProperty (14)]
		[PropertyFeel ("editupdown")]
		[PropertyValidator (typeof (PropertyValidatorMinMax), 1, 31)]
		[DynamicPropertyFilter ("DSTUsed", "True")]
		[XmlAttribute ()]
		public int DSTStartLatestDay
		{
			get {return dstStartLatestDay;}
			set {dstStartLatestDay = value;}
		}

		[SRDisplayName ("EndMonth")]
		[SRDescription ("_DSTEndMonth")]
		[SRSortedCategory ("DaylightSavingTime", 2)]
		[SortedProperty (15)]
		[DynamicPropertyFilter ("DSTUsed", "True")]
		[XmlAttribute ()]
		public Util.Month DSTEndMonth
		{
			get {return dstEndMonth;}
			set {dstEndMonth = value;}
		}

		[SRDisplayName ("EndDayOfWeek")]
		[SRDescription ("_DSTEndDayOfWeek")]
		[SRSortedCategory ("DaylightSavingTime", 2)]
		[SortedProperty (16)]
		[DynamicPropertyFilter ("DSTUsed", "True")]
		[XmlAttribute ()]
		public Util.DayOfWeek DSTEndDayOfWeek
		{
			get {return dstEndDayOfWeek;}
			set {dstEndDayOfWeek = value;}
		}

		[SRDisplayName ("EndEarliestDay")]
		[SRDescription ("_DSTEndEarliestDay")]
		[SRSortedCategory ("DaylightSavingTime", 2)]
		[SortedProperty (17)]
		[PropertyFeel ("editupdown")]
		[PropertyValidator (typeof (PropertyValidatorMinMax), 1, 31)]
		[DynamicPropertyFilter ("DSTUsed", "True")]
		[XmlAttribute ()]
		public int DSTEndEarliestDay
		{
			get {return dstEndEarliestDay;}
			set {dstEndEarliestDay = value;}
		}

		[SRDisplayName ("EndLatestDay")]
		[SRDescription ("_DSTEndLatestDay")]
		[SRSortedCategory ("DaylightSavingTime", 2)]
		[SortedProperty (18)]
		[PropertyFeel ("editupdown")]
		[PropertyValidator (typeof (PropertyValidatorMinMax), 1, 31)]
		[DynamicPropertyFilter ("DSTUsed", "True")]
		[XmlAttribute ()]
		public int DSTEndLatestDay
		{
			get {return dstEndLatestDay;}
			set {dstEndLatestDay = value;}
		}

		#endregion

		/// <summary>
		/// Builds CCL text with one AppendLine per entry. With dstIncrement 0 the result is just
		/// "DSTIncrement=0" and a newline; with a positive increment, DSTStart and DSTEnd lines
		/// follow.
		/// </summary>
		public override string ToCCL ()
		{
			StringBuilder source = new StringBuilder ();

			source.AppendLine (string.Format ("DSTIncrement={0}", dstIncrement));

			if (dstIncrement > 0)
			{
				// The enums are cast to int, so their numeric values are written. The field order
				// here is month, day of week, earliest day, latest day, which differs from the
				// image order used by Encode.
				source.AppendLine (string.Format ("DSTStart={0};{1};{2};{3}",
					(int)dstStartMonth, (int)dstStartDayOfWeek, dstStartEarliestDay, dstStartLatestDay));

				source.AppendLine (string.Format ("DSTEnd={0};{1};{2};{3}",
					(int)dstEndMonth, (int)dstEndDayOfWeek, dstEndEarliestDay, dstEndLatestDay));
			}

			return source.ToString ();
		}

		// Encode into the image before download.
		public override void Encode ()
		{
			// If the IoMap has no "daysavetab" entry, nothing is written and the image keeps its
			// bytes.
			if (!parent.IoMap.Defined ("daysavetab"))
				return;

			// a starts at the table address and is post-incremented after each store, so the nine
			// writes fill consecutive bytes from that address.
			int a = parent.IoMap.GetValue ("daysavetab");

			// When DST is disabled only this byte becomes 0; the other eight bytes are still
			// written from the current fields.
			parent.Image [a++] = dstUsed ? Util.ToBCD (dstIncrement) : (byte)0;
			// The image order is month, earliest day, latest day, day of week for the start and
			// then the same for the end. Decode reads this same order, so the two methods must
			// change together.
			parent.Image [a++] = Util.ToBCD ((int)dstStartMonth);
			parent.Image [a++] = Util.ToBCD (dstStartEarliestDay);
			parent.Image [a++] = Util.ToBCD (dstStartLatestDay);
			parent.Image [a++] = Util.ToBCD ((int)dstStartDayOfWeek);
			parent.Image [a++] = Util.ToBCD ((int)dstEndMonth);
			parent.Image [a++] = Util.ToBCD (dstEndEarliestDay);
			parent.Image [a++] = Util.ToBCD (dstEndLatestDay);
			parent.Image [a++] = Util.ToBCD ((int)dstEndDayOfWeek);
		}

		// Decode from a freshly downloaded image.
		public override void Decode ()
		{
			// Without the table entry every field keeps its current value.
			if (!parent.IoMap.Defined ("daysavetab"))
				return;

			int a = parent.IoMap.GetValue ("daysavetab");

			// Reads the nine bytes in Encode's order, converting each from BCD with Util.FromBCD.
			// dstUsed is not set here and keeps its current value.
			dstIncrement = Util.FromBCD (parent.Image [a++]);

			// Values above 120 are treated as invalid and reset to 0: a decoded 150 becomes 0,
			// while 120 is kept.
			if (dstIncrement > 120)
				dstIncrement = 0;

			int value = Util.FromBCD (parent.Image [a++]);

			// Enum.IsDefined checks that the number names a Util.Month member; any other value
			// falls back to January.
			if (Enum.IsDefined (typeof (Util.Month), value))
				dstStartMonth = (Util.Month)value;
			else
				dstStartMonth = Util.Month.January;

			dstStartEarliestDay = Util.FromBCD (parent.Image [a++]);

			// A day outside 1–31 falls back to 1.
			if ((dstStartEarliestDay < 1) || (dstStartEarliestDay > 31))
				dstStartEarliestDay = 1;

			dstStartLatestDay = Util.FromBCD (parent.Image [a++]);

			// The latest day also falls back to 1, not to the field's initial value of 31.
			if ((dstStartLatestDay < 1) || (dstStartLatestDay > 31))
				dstStartLatestDay = 1;

			value = Util.FromBCD (parent.Image [a++]);

			// Unknown day-of-week numbers fall back to Sunday, as in the end-of-DST check below.
			if (Enum.IsDefined (typeof (Util.DayOfWeek), value))
				dstStartDayOfWeek = (Util.DayOfWeek)value;
			else
				dstStartDayOfWeek = Util.DayOfWeek.Sunday;

			value = Util.FromBCD (parent.Image [a++]);

			if (Enum.IsDefined (typeof (Util.Month), value))
				dstEndMonth = (Util.Month)value;
			else
				dstEndMonth = Util.Month.January;

			dstEndEarliestDay = Util.FromBCD (parent.Image [a++]);

			if ((dstEndEarliestDay < 1) || (dstEndEarliestDay > 31))
				dstEndEarliestDay = 1;

			dstEndLatestDay = Util.FromBCD (parent.Image [a++]);

			if ((dstEndLatestDay < 1) || (dstEndLatestDay > 31))
				dstEndLatestDay = 1;

			value = Util.FromBCD (parent.Image [a++]);

			if (Enum.IsDefined (typeof (Util.DayOfWeek), value))
				dstEndDayOfWeek = (Util.DayOfWeek)value;
			else
				dstEndDayOfWeek = Util.DayOfWeek.Sunday;
		}

		// Add all the IO map entries that we use to the list (rangeList).
		public override void GetIoMapRange (List <IoMapRange> rangeList)
		{
			// Uses the same guard as Encode and Decode, so no range is added when the table is
			// absent.
			if (!parent.IoMap.Defined ("daysavetab"))
				return;

			// The length 9 matches the nine bytes that Encode writes and Decode reads, starting at
			// the same address.
			rangeList.Add (new IoMapRange (parent.IoMap.GetValue ("daysavetab"), 9));
		}

		/// <summary>
		/// Returns an empty string for every name.
		/// </summary>
		public override string GetIoData (string name)
		{
			return "";
		}
	}
	#endregion

	#region GraphicsProperties
	/// <summary>
	/// Holds optional drawing settings; a property without a value means that setting is undefined.
	/// </summary>
	class GraphicsProperties
	{
		public GraphicsProperties ()
		{
			// A Nullable created with its parameterless constructor has no value and equals null,
			// so HasValue is false for both properties until they are assigned.
			Color = new Nullable <Color> ();	// undefined
			LineWidth = new Nullable <int> ();	// undefined
		}

		public Nullable <Color> Color {get; set;}
		public Nullable <int> LineWidth {get; set;}
	}
	#endregion
}
