/*
 * Defines the response actions that take no parameter, each one a ResponseAction subclass that
 * answers three questions: Encode gives its byte form, ToSource gives its text form and
 * GetDescriptionId gives the key that names it. Each coded action's Encode returns a new one-byte
 * array holding its public static ActionCode. Its ToSource appends the inherited DescriptionSuffix
 * to a fixed template string. ActionComment and ActionPlaceholder encode to zero bytes instead, so
 * only their place in a list of actions marks them. ActionGetUcmCounterValue, ActionConvertFtoC
 * and ActionGetLastSensor also override LastInputData, and the first and last of these also
 * override GetValueOnly.
 */
using System;

namespace Comfort
{
	/// <summary>
	/// This response action does nothing, it merely inserts a comment.
	/// </summary>
	[Serializable]
	public class ActionComment : ResponseAction {

		/// <summary>
		/// Per-instance text behind Description. It starts as an empty string rather than null.
		/// Being an instance field, it is kept when the Serializable object is serialized, while
		/// static fields such as the two below are not.
		/// </summary>
		private string description = "";
		/// <summary>
		/// The SRCategory string here is the same one GetDescriptionId returns, which holds for
		/// every class in this file that carries an SRCategory attribute. The SortedProperty key is
		/// 100 in every class.
		/// </summary>
		[SRDisplayName("Description")]
		[SRCategory("Comment")]
		[SRDescription("_ActionDescription")]
		[VisualHint.SmartPropertyGrid.SortedProperty(100)]
		public override string Description {
			get { return description; }
			set { description = value; }
		}

		private static byte actionCode = 0;
		private static string template = "";

		/// <summary>
		/// Returns a fresh empty array on each call, so a comment contributes no bytes at all to
		/// the encoded form.
		/// </summary>
		public override byte[] Encode () {
			return new byte [0];
		}
		/// <summary>
		/// There is no template, so the source text is only the DescriptionSuffix, and the comment
		/// appears in source only through that suffix.
		/// </summary>
		public override string ToSource () {
			return DescriptionSuffix;
		}
		public override string GetDescriptionId () {
			return "Comment";
		}

	}

	/// <summary>
	/// Encodes to zero bytes and produces an empty source string. Browsable(false) keeps its
	/// Description out of property grids, so it has no visible or encoded content of its own.
	/// </summary>
	[Serializable]
	public class ActionPlaceholder : ResponseAction {
		private string description = "";
		[System.ComponentModel.Browsable (false)]
		public override string Description { get { return description; } set { description = value; } }
		private static byte actionCode = 0;
		private static string template = "";
		/// <summary>
		/// Like ActionComment, yields an empty array, so nothing reaches the encoded form.
		/// </summary>
		public override byte[] Encode () { return new byte[0]; }
		/// <summary>
		/// Returns an empty string instead of DescriptionSuffix, so even a set Description never
		/// reaches the source text.
		/// </summary>
		public override string ToSource () { return ""; }
		public override string GetDescriptionId () { return "Placeholder"; }
	}

	/// <summary>
	/// Encodes as the single byte 1. Its source text starts with "Say ZoneName", which differs from
	/// its description id "AnnounceZoneName".
	/// </summary>
	[Serializable]
	public class ActionSayZoneName : ResponseAction {
		
		/// <summary>
		/// Public and static but not readonly, so one value is shared by every instance, and an
		/// assignment anywhere changes what all of them encode. Each one-byte action in this file
		/// has a distinct value here.
		/// </summary>
		public static byte ActionCode = 1;
		private string description = "";
		[SRDisplayName("Description")]
		[SRCategory("AnnounceZoneName")]
		[SRDescription("_ActionDescription")]
		[VisualHint.SmartPropertyGrid.SortedProperty(100)]
		public override string Description {
			get { return description; }
			set { description = value; }
		}

		private static string template = "Say ZoneName";

		/// <summary>
		/// Allocates a new one-element array on each call, so a caller may change the returned
		/// array without affecting later calls. For this class the result is {1}.
		/// </summary>
		public override byte[] Encode () {
			byte [] result = new byte[1];
			result[0] = ActionCode;
			return result;
		}
		/// <summary>
		/// Concatenates the template and the inherited DescriptionSuffix: "Say ZoneName" followed
		/// by whatever that suffix yields.
		/// </summary>
		public override string ToSource () {
			return template + DescriptionSuffix;
		}
		public override string GetDescriptionId () {
			return "AnnounceZoneName";
		}
	}

	/// <summary>
	/// Encodes as {2}. Its template and description id are both "Offhook".
	/// </summary>
	[Serializable]
	public class ActionOffHook : ResponseAction {
		
		public static byte ActionCode = 2;
		private string description = "";
		[SRDisplayName("Description")]
		[SRCategory("Offhook")]
		[SRDescription("_ActionDescription")]
		[VisualHint.SmartPropertyGrid.SortedProperty(100)]
		public override string Description {
			get { return description; }
			set { description = value; }
		}

		private static string template = "Offhook";

		/// <summary>
		/// Same one-byte pattern as the other coded actions. With ActionCode 2 the output is {2}.
		/// </summary>
		public override byte[] Encode () {
			byte [] result = new byte[1];
			result[0] = ActionCode;
			return result;
		}
		/// <summary>
		/// The source text begins "Offhook", so changing template changes the text form without
		/// touching the encoded byte.
		/// </summary>
		public override string ToSource () {
			return template + DescriptionSuffix;
		}
		public override string GetDescriptionId () {
			return "Offhook";
		}
	}

	/// <summary>
	/// Encodes as {3}. Template and id are both "Onhook", the counterpart of ActionOffHook's code
	/// 2.
	/// </summary>
	[Serializable]
	public class ActionOnHook : ResponseAction {
		
		public static byte ActionCode = 3;
		private string description = "";
		[SRDisplayName("Description")]
		[SRCategory("Onhook")]
		[SRDescription("_ActionDescription")]
		[VisualHint.SmartPropertyGrid.SortedProperty(100)]
		public override string Description {
			get { return description; }
			set { description = value; }
		}

		private static string template = "Onhook";

		/// <summary>
		/// Output is {3}, built freshly on each call.
		/// </summary>
		public override byte[] Encode () {
			byte [] result = new byte[1];
			result[0] = ActionCode;
			return result;
		}
		public override string ToSource () {
			return template + DescriptionSuffix;
		}
		public override string GetDescriptionId () {
			return "Onhook";
		}
	}

	/// <summary>
	/// Encodes as {4}. Its template "Start EntryDelay" contains a space that the id
	/// "StartEntryDelay" lacks, so the two strings are not interchangeable.
	/// </summary>
	[Serializable]
	public class ActionStartEntryDelay : ResponseAction {
		
		public static byte ActionCode = 4;
		private string description = "";
		[SRDisplayName("Description")]
		[SRCategory("StartEntryDelay")]
		[SRDescription("_ActionDescription")]
		[VisualHint.SmartPropertyGrid.SortedProperty(100)]
		public override string Description {
			get { return description; }
			set { description = value; }
		}

		private static string template = "Start EntryDelay";

		/// <summary>
		/// Output is {4}.
		/// </summary>
		public override byte[] Encode () {
			byte [] result = new byte[1];
			result[0] = ActionCode;
			return result;
		}
		public override string ToSource () {
			return template + DescriptionSuffix;
		}
		public override string GetDescriptionId () {
			return "StartEntryDelay";
		}
	}

	/// <summary>
	/// Encodes as {5}. Its template is "Cancel EntryDelay", paired with ActionStartEntryDelay's
	/// code 4.
	/// </summary>
	[Serializable]
	public class ActionCancelEntryDelay : ResponseAction {
		
		public static byte ActionCode = 5;
		private string description = "";
		[SRDisplayName("Description")]
		[SRCategory("CancelEntryDelay")]
		[SRDescription("_ActionDescription")]
		[VisualHint.SmartPropertyGrid.SortedProperty(100)]
		public override string Description {
			get { return description; }
			set { description = value; }
		}

		private static string template = "Cancel EntryDelay";

		/// <summary>
		/// Output is {5}.
		/// </summary>
		public override byte[] Encode () {
			byte [] result = new byte[1];
			result[0] = ActionCode;
			return result;
		}
		public override string ToSource () {
			return template + DescriptionSuffix;
		}
		public override string GetDescriptionId () {
			return "CancelEntryDelay";
		}
	}

	/// <summary>
	/// Encodes as {6}. Template and id are both "ExitTerminator".
	/// </summary>
	[Serializable]
	public class ActionExitTerminator : ResponseAction {
		
		public static byte ActionCode = 6;
		private string description = "";
		[SRDisplayName("Description")]
		[SRCategory("ExitTerminator")]
		[SRDescription("_ActionDescription")]
		[VisualHint.SmartPropertyGrid.SortedProperty(100)]
		public override string Description {
			get { return description; }
			set { description = value; }
		}

		private static string template = "ExitTerminator";

		/// <summary>
		/// Output is {6}.
		/// </summary>
		public override byte[] Encode () {
			byte [] result = new byte[1];
			result[0] = ActionCode;
			return result;
		}
		public override string ToSource () {
			return template + DescriptionSuffix;
		}
		public override string GetDescriptionId () {
			return "ExitTerminator";
		}
	}

	/// <summary>
	/// Encodes as {7}. Its source text starts with "Siren Off".
	/// </summary>
	[Serializable]
	public class ActionSirenOff : ResponseAction {
		
		public static byte ActionCode = 7;
		private string description = "";
		[SRDisplayName("Description")]
		[SRCategory("SirenOff")]
		[SRDescription("_ActionDescription")]
		[VisualHint.SmartPropertyGrid.SortedProperty(100)]
		public override string Description {
			get { return description; }
			set { description = value; }
		}

		private static string template = "Siren Off";

		/// <summary>
		/// Output is {7}.
		/// </summary>
		public override byte[] Encode () {
			byte [] result = new byte[1];
			result[0] = ActionCode;
			return result;
		}
		public override string ToSource () {
			return template + DescriptionSuffix;
		}
		public override string GetDescriptionId () {
			return "SirenOff";
		}
	}

	/// <summary>
	/// Encodes as {8}. Its source text starts with "AllOutputs Off".
	/// </summary>
	[Serializable]
	public class ActionAllOutputsOff : ResponseAction {
		
		public static byte ActionCode = 8;
		private string description = "";
		[SRDisplayName("Description")]
		[SRCategory("AllOutputsOff")]
		[SRDescription("_ActionDescription")]
		[VisualHint.SmartPropertyGrid.SortedProperty(100)]
		public override string Description {
			get { return description; }
			set { description = value; }
		}

		private static string template = "AllOutputs Off";

		/// <summary>
		/// Output is {8}.
		/// </summary>
		public override byte[] Encode () {
			byte [] result = new byte[1];
			result[0] = ActionCode;
			return result;
		}
		public override string ToSource () {
			return template + DescriptionSuffix;
		}
		public override string GetDescriptionId () {
			return "AllOutputsOff";
		}
	}

	/// <summary>
	/// Encodes as {9}. The id "ActivateDoorphone" uses a lower-case p, while the template "Activate
	/// DoorPhone" does not, so a lookup by id must use the id's spelling.
	/// </summary>
	[Serializable]
	public class ActionActivateDoorPhone : ResponseAction {
		
		public static byte ActionCode = 9;
		private string description = "";
		[SRDisplayName("Description")]
		[SRCategory("ActivateDoorphone")]
		[SRDescription("_ActionDescription")]
		[VisualHint.SmartPropertyGrid.SortedProperty(100)]
		public override string Description {
			get { return description; }
			set { description = value; }
		}

		private static string template = "Activate DoorPhone";

		/// <summary>
		/// Output is {9}.
		/// </summary>
		public override byte[] Encode () {
			byte [] result = new byte[1];
			result[0] = ActionCode;
			return result;
		}
		public override string ToSource () {
			return template + DescriptionSuffix;
		}
		public override string GetDescriptionId () {
			return "ActivateDoorphone";
		}
	}

	/// <summary>
	/// Encodes as {10}. Its template "Unbypass All" is shorter than the class name, and its id is
	/// "UnbypassAll".
	/// </summary>
	[Serializable]
	public class ActionUnbypassAllZones : ResponseAction {
		
		public static byte ActionCode = 10;
		private string description = "";
		[SRDisplayName("Description")]
		[SRCategory("UnbypassAll")]
		[SRDescription("_ActionDescription")]
		[VisualHint.SmartPropertyGrid.SortedProperty(100)]
		public override string Description {
			get { return description; }
			set { description = value; }
		}

		private static string template = "Unbypass All";

		/// <summary>
		/// Output is {10}.
		/// </summary>
		public override byte[] Encode () {
			byte [] result = new byte[1];
			result[0] = ActionCode;
			return result;
		}
		public override string ToSource () {
			return template + DescriptionSuffix;
		}
		public override string GetDescriptionId () {
			return "UnbypassAll";
		}
	}

	/// <summary>
	/// Encodes as {12}. Template and id are both "ExitIfZero".
	/// </summary>
	[Serializable]
	public class ActionExitIfZero : ResponseAction {
		
		/// <summary>
		/// The value here is 12, not the 11 that would follow ActionUnbypassAllZones, so codes
		/// cannot be derived from the order of classes in this file.
		/// </summary>
		public static byte ActionCode = 12;
		private string description = "";
		[SRDisplayName("Description")]
		[SRCategory("ExitIfZero")]
		[SRDescription("_ActionDescription")]
		[VisualHint.SmartPropertyGrid.SortedProperty(100)]
		public override string Description {
			get { return description; }
			set { description = value; }
		}

		private static string template = "ExitIfZero";

		/// <summary>
		/// Output is {12}.
		/// </summary>
		public override byte[] Encode () {
			byte [] result = new byte[1];
			result[0] = ActionCode;
			return result;
		}
		public override string ToSource () {
			return template + DescriptionSuffix;
		}
		public override string GetDescriptionId () {
			return "ExitIfZero";
		}
	}

	/// <summary>
	/// Encodes as {13}, the NonZero partner of ActionExitIfZero's 12.
	/// </summary>
	[Serializable]
	public class ActionExitIfNonZero : ResponseAction {
		
		public static byte ActionCode = 13;
		private string description = "";
		[SRDisplayName("Description")]
		[SRCategory("ExitIfNonZero")]
		[SRDescription("_ActionDescription")]
		[VisualHint.SmartPropertyGrid.SortedProperty(100)]
		public override string Description {
			get { return description; }
			set { description = value; }
		}

		private static string template = "ExitIfNonZero";

		/// <summary>
		/// Output is {13}.
		/// </summary>
		public override byte[] Encode () {
			byte [] result = new byte[1];
			result[0] = ActionCode;
			return result;
		}
		public override string ToSource () {
			return template + DescriptionSuffix;
		}
		public override string GetDescriptionId () {
			return "ExitIfNonZero";
		}
	}

	/// <summary>
	/// Encodes as {14}. It is the unconditional form of the three SkipToMarker actions, whose codes
	/// are 14, 15 and 16.
	/// </summary>
	[Serializable]
	public class ActionSkipToMarker : ResponseAction {
		
		public static byte ActionCode = 14;
		private string description = "";
		[SRDisplayName("Description")]
		[SRCategory("SkipToMarker")]
		[SRDescription("_ActionDescription")]
		[VisualHint.SmartPropertyGrid.SortedProperty(100)]
		public override string Description {
			get { return description; }
			set { description = value; }
		}

		private static string template = "SkipToMarker";

		/// <summary>
		/// Output is {14}.
		/// </summary>
		public override byte[] Encode () {
			byte [] result = new byte[1];
			result[0] = ActionCode;
			return result;
		}
		public override string ToSource () {
			return template + DescriptionSuffix;
		}
		public override string GetDescriptionId () {
			return "SkipToMarker";
		}
	}

	/// <summary>
	/// Encodes as {15}. Template and id are both "SkipToMarkerIfZero".
	/// </summary>
	[Serializable]
	public class ActionSkipToMarkerIfZero : ResponseAction {
		
		public static byte ActionCode = 15;
		private string description = "";
		[SRDisplayName("Description")]
		[SRCategory("SkipToMarkerIfZero")]
		[SRDescription("_ActionDescription")]
		[VisualHint.SmartPropertyGrid.SortedProperty(100)]
		public override string Description {
			get { return description; }
			set { description = value; }
		}

		private static string template = "SkipToMarkerIfZero";

		/// <summary>
		/// Output is {15}.
		/// </summary>
		public override byte[] Encode () {
			byte [] result = new byte[1];
			result[0] = ActionCode;
			return result;
		}
		public override string ToSource () {
			return template + DescriptionSuffix;
		}
		public override string GetDescriptionId () {
			return "SkipToMarkerIfZero";
		}
	}

	/// <summary>
	/// Encodes as {16}. Template and id are both "SkipToMarkerIfNonZero".
	/// </summary>
	[Serializable]
	public class ActionSkipToMarkerIfNonZero : ResponseAction {
		
		public static byte ActionCode = 16;
		private string description = "";
		[SRDisplayName("Description")]
		[SRCategory("SkipToMarkerIfNonZero")]
		[SRDescription("_ActionDescription")]
		[VisualHint.SmartPropertyGrid.SortedProperty(100)]
		public override string Description {
			get { return description; }
			set { description = value; }
		}

		private static string template = "SkipToMarkerIfNonZero";

		/// <summary>
		/// Output is {16}.
		/// </summary>
		public override byte[] Encode () {
			byte [] result = new byte[1];
			result[0] = ActionCode;
			return result;
		}
		public override string ToSource () {
			return template + DescriptionSuffix;
		}
		public override string GetDescriptionId () {
			return "SkipToMarkerIfNonZero";
		}
	}


	/// <summary>
	/// Encodes as {17}. The source template is "ForceArm", but the category and description id are
	/// the longer "ForceArmIfArming".
	/// </summary>
	[Serializable]
	public class ActionForceArm : ResponseAction {
		
		public static byte ActionCode = 17;
		private string description = "";
		[SRDisplayName("Description")]
		[SRCategory("ForceArmIfArming")]
		[SRDescription("_ActionDescription")]
		[VisualHint.SmartPropertyGrid.SortedProperty(100)]
		public override string Description {
			get { return description; }
			set { description = value; }
		}

		private static string template = "ForceArm";

		/// <summary>
		/// Output is {17}.
		/// </summary>
		public override byte[] Encode () {
			byte [] result = new byte[1];
			result[0] = ActionCode;
			return result;
		}
		public override string ToSource () {
			return template + DescriptionSuffix;
		}
		public override string GetDescriptionId () {
			return "ForceArmIfArming";
		}
	}

	/// <summary>
	/// Encodes as {18}. Its source text starts with "Generate DTMF", and its id is
	/// "GenerateDtmfDigitFromInputValue".
	/// </summary>
	[Serializable]
	public class ActionGenerateDtmf : ResponseAction {
		
		public static byte ActionCode = 18;
		private string description = "";
		[SRDisplayName("Description")]
		[SRCategory("GenerateDtmfDigitFromInputValue")]
		[SRDescription("_ActionDescription")]
		[VisualHint.SmartPropertyGrid.SortedProperty(100)]
		public override string Description {
			get { return description; }
			set { description = value; }
		}

		private static string template = "Generate DTMF";

		/// <summary>
		/// Output is {18}.
		/// </summary>
		public override byte[] Encode () {
			byte [] result = new byte[1];
			result[0] = ActionCode;
			return result;
		}
		public override string ToSource () {
			return template + DescriptionSuffix;
		}
		public override string GetDescriptionId () {
			return "GenerateDtmfDigitFromInputValue";
		}
	}

	/// <summary>
	/// Encodes as {19}, alongside ActionGenerateDtmf's 18. Its source text starts with "Stop DTMF".
	/// </summary>
	[Serializable]
	public class ActionStopDtmf : ResponseAction {
		
		public static byte ActionCode = 19;
		private string description = "";
		[SRDisplayName("Description")]
		[SRCategory("StopDtmfToneGenerate")]
		[SRDescription("_ActionDescription")]
		[VisualHint.SmartPropertyGrid.SortedProperty(100)]
		public override string Description {
			get { return description; }
			set { description = value; }
		}

		private static string template = "Stop DTMF";

		/// <summary>
		/// Output is {19}.
		/// </summary>
		public override byte[] Encode () {
			byte [] result = new byte[1];
			result[0] = ActionCode;
			return result;
		}
		public override string ToSource () {
			return template + DescriptionSuffix;
		}
		public override string GetDescriptionId () {
			return "StopDtmfToneGenerate";
		}
	}

	/// <summary>
	/// Encodes as {20}. Its template is "Require Engineer Reset", and its id is
	/// "RequireEngineerResetToArm".
	/// </summary>
	[Serializable]
	public class ActionRequireEngineerReset : ResponseAction {
		
		public static byte ActionCode = 20;
		private string description = "";
		[SRDisplayName("Description")]
		[SRCategory("RequireEngineerResetToArm")]
		[SRDescription("_ActionDescription")]
		[VisualHint.SmartPropertyGrid.SortedProperty(100)]
		public override string Description {
			get { return description; }
			set { description = value; }
		}

		private static string template = "Require Engineer Reset";

		/// <summary>
		/// Output is {20}.
		/// </summary>
		public override byte[] Encode () {
			byte [] result = new byte[1];
			result[0] = ActionCode;
			return result;
		}
		public override string ToSource () {
			return template + DescriptionSuffix;
		}
		public override string GetDescriptionId () {
			return "RequireEngineerResetToArm";
		}
	}

	/// <summary>
	/// Encodes as {21}. Its template is "Skip Alarm", and its id is "SkipAlarmForZone".
	/// </summary>
	[Serializable]
	public class ActionSkipAlarm : ResponseAction {
		
		public static byte ActionCode = 21;
		private string description = "";
		[SRDisplayName("Description")]
		[SRCategory("SkipAlarmForZone")]
		[SRDescription("_ActionDescription")]
		[VisualHint.SmartPropertyGrid.SortedProperty(100)]
		public override string Description {
			get { return description; }
			set { description = value; }
		}

		private static string template = "Skip Alarm";

		/// <summary>
		/// Output is {21}.
		/// </summary>
		public override byte[] Encode () {
			byte [] result = new byte[1];
			result[0] = ActionCode;
			return result;
		}
		public override string ToSource () {
			return template + DescriptionSuffix;
		}
		public override string GetDescriptionId () {
			return "SkipAlarmForZone";
		}
	}

	/// <summary>
	/// Encodes as {22}. Its template is "Keypad Intercom", and its id is "KeypadIntercomRequest".
	/// </summary>
	[Serializable]
	public class ActionKeypadIntercomRequest : ResponseAction {
		
		public static byte ActionCode = 22;
		private string description = "";
		[SRDisplayName("Description")]
		[SRCategory("KeypadIntercomRequest")]
		[SRDescription("_ActionDescription")]
		[VisualHint.SmartPropertyGrid.SortedProperty(100)]
		public override string Description {
			get { return description; }
			set { description = value; }
		}

		private static string template = "Keypad Intercom";

		/// <summary>
		/// Output is {22}.
		/// </summary>
		public override byte[] Encode () {
			byte [] result = new byte[1];
			result[0] = ActionCode;
			return result;
		}
		public override string ToSource () {
			return template + DescriptionSuffix;
		}
		public override string GetDescriptionId () {
			return "KeypadIntercomRequest";
		}
	}

	/// <summary>
	/// Encodes as {23}. Its template is "Skip Announcement", and its id is
	/// "SkipAnnouncementOfZone".
	/// </summary>
	[Serializable]
	public class ActionSkipAnnouncement : ResponseAction {
		
		public static byte ActionCode = 23;
		private string description = "";
		[SRDisplayName("Description")]
		[SRCategory("SkipAnnouncementOfZone")]
		[SRDescription("_ActionDescription")]
		[VisualHint.SmartPropertyGrid.SortedProperty(100)]
		public override string Description {
			get { return description; }
			set { description = value; }
		}

		private static string template = "Skip Announcement";

		/// <summary>
		/// Output is {23}.
		/// </summary>
		public override byte[] Encode () {
			byte [] result = new byte[1];
			result[0] = ActionCode;
			return result;
		}
		public override string ToSource () {
			return template + DescriptionSuffix;
		}
		public override string GetDescriptionId () {
			return "SkipAnnouncementOfZone";
		}
	}

	/// <summary>
	/// Encodes as {24}. Its template is "Echo Dialout", and its id is "EchoDialOutOnKeypad", with a
	/// capital O.
	/// </summary>
	[Serializable]
	public class ActionEchoDialout : ResponseAction {
		
		public static byte ActionCode = 24;
		private string description = "";
		[SRDisplayName("Description")]
		[SRCategory("EchoDialOutOnKeypad")]
		[SRDescription("_ActionDescription")]
		[VisualHint.SmartPropertyGrid.SortedProperty(100)]
		public override string Description {
			get { return description; }
			set { description = value; }
		}

		private static string template = "Echo Dialout";

		/// <summary>
		/// Output is {24}.
		/// </summary>
		public override byte[] Encode () {
			byte [] result = new byte[1];
			result[0] = ActionCode;
			return result;
		}
		public override string ToSource () {
			return template + DescriptionSuffix;
		}
		public override string GetDescriptionId () {
			return "EchoDialOutOnKeypad";
		}
	}

	/// <summary>
	/// Encodes as {25}. This is distinct from ActionRequireEngineerReset, which encodes as 20. Its
	/// template is "Engineer Reset", and its id is "PerformEngineerReset".
	/// </summary>
	[Serializable]
	public class ActionEngineerReset : ResponseAction {
		
		public static byte ActionCode = 25;
		private string description = "";
		[SRDisplayName("Description")]
		[SRCategory("PerformEngineerReset")]
		[SRDescription("_ActionDescription")]
		[VisualHint.SmartPropertyGrid.SortedProperty(100)]
		public override string Description {
			get { return description; }
			set { description = value; }
		}

		private static string template = "Engineer Reset";

		/// <summary>
		/// Output is {25}.
		/// </summary>
		public override byte[] Encode () {
			byte [] result = new byte[1];
			result[0] = ActionCode;
			return result;
		}
		public override string ToSource () {
			return template + DescriptionSuffix;
		}
		public override string GetDescriptionId () {
			return "PerformEngineerReset";
		}
	}

	/// <summary>
	/// Encodes as {26}. Its template is "Stop Ringer", and its id is "StopDoorStationRinger".
	/// </summary>
	[Serializable]
	public class ActionStopDSRinger : ResponseAction {
		
		public static byte ActionCode = 26;
		private string description = "";
		[SRDisplayName("Description")]
		[SRCategory("StopDoorStationRinger")]
		[SRDescription("_ActionDescription")]
		[VisualHint.SmartPropertyGrid.SortedProperty(100)]
		public override string Description {
			get { return description; }
			set { description = value; }
		}

		private static string template = "Stop Ringer";

		/// <summary>
		/// Output is {26}.
		/// </summary>
		public override byte[] Encode () {
			byte [] result = new byte[1];
			result[0] = ActionCode;
			return result;
		}
		public override string ToSource () {
			return template + DescriptionSuffix;
		}
		public override string GetDescriptionId () {
			return "StopDoorStationRinger";
		}
	}

	/// <summary>
	/// Encodes as {28}, again not one more than the preceding class's 26. Template "System Reset"
	/// and id "SystemReset" differ only by the space.
	/// </summary>
	[Serializable]
	public class ActionSystemReset : ResponseAction {
		
		public static byte ActionCode = 28;
		private string description = "";
		[SRDisplayName("Description")]
		[SRCategory("SystemReset")]
		[SRDescription("_ActionDescription")]
		[VisualHint.SmartPropertyGrid.SortedProperty(100)]
		public override string Description {
			get { return description; }
			set { description = value; }
		}

		private static string template = "System Reset";

		/// <summary>
		/// Output is {28}.
		/// </summary>
		public override byte[] Encode () {
			byte [] result = new byte[1];
			result[0] = ActionCode;
			return result;
		}
		public override string ToSource () {
			return template + DescriptionSuffix;
		}
		public override string GetDescriptionId () {
			return "SystemReset";
		}
	}

	/// <summary>
	/// Encodes as {29}. Its template is "Say Time", and its id is "AnnounceTime".
	/// </summary>
	[Serializable]
	public class ActionSayTime : ResponseAction {
		
		public static byte ActionCode = 29;
		private string description = "";
		[SRDisplayName("Description")]
		[SRCategory("AnnounceTime")]
		[SRDescription("_ActionDescription")]
		[VisualHint.SmartPropertyGrid.SortedProperty(100)]
		public override string Description {
			get { return description; }
			set { description = value; }
		}

		private static string template = "Say Time";

		/// <summary>
		/// Output is {29}.
		/// </summary>
		public override byte[] Encode () {
			byte [] result = new byte[1];
			result[0] = ActionCode;
			return result;
		}
		public override string ToSource () {
			return template + DescriptionSuffix;
		}
		public override string GetDescriptionId () {
			return "AnnounceTime";
		}
	}

	/// <summary>
	/// Encodes as {30}. Its template is "Force DSDialout", and its id is
	/// "ForceDialoutForDoorStation".
	/// </summary>
	[Serializable]
	public class ActionForceDSDialout : ResponseAction {
		
		public static byte ActionCode = 30;
		private string description = "";
		[SRDisplayName("Description")]
		[SRCategory("ForceDialoutForDoorStation")]
		[SRDescription("_ActionDescription")]
		[VisualHint.SmartPropertyGrid.SortedProperty(100)]
		public override string Description {
			get { return description; }
			set { description = value; }
		}

		private static string template = "Force DSDialout";

		/// <summary>
		/// Output is {30}.
		/// </summary>
		public override byte[] Encode () {
			byte [] result = new byte[1];
			result[0] = ActionCode;
			return result;
		}
		public override string ToSource () {
			return template + DescriptionSuffix;
		}
		public override string GetDescriptionId () {
			return "ForceDialoutForDoorStation";
		}
	}


	/// <summary>
	/// Encodes as {31}. Besides the usual members, it overrides LastInputData and GetValueOnly,
	/// both hidden from property grids.
	/// </summary>
	[Serializable]
	public class ActionGetUcmCounterValue : ResponseAction {
		
		public static byte ActionCode = 31;
		private string description = "";
		[SRDisplayName("Description")]
		[SRCategory("GetUcmCounterValue")]
		[SRDescription("_ActionDescription")]
		[VisualHint.SmartPropertyGrid.SortedProperty(100)]
		public override string Description {
			get { return description; }
			set { description = value; }
		}

		/// <summary>
		/// Each read builds a new LastInputData tagged with
		/// ResponseCondition.ArgumentType.LastUcmCounter and a null second argument. There is no
		/// setter, so every instance reports the same type.
		/// </summary>
		[System.ComponentModel.Browsable (false)]
		public override LastInputData LastInputData {
			get { return new LastInputData (ResponseCondition.ArgumentType.LastUcmCounter, null); }
		}

		/// <summary>
		/// Fixed at true for every instance, with no setter, whatever Description holds.
		/// </summary>
		[System.ComponentModel.Browsable (false)]
		public override bool GetValueOnly { get { return true; } }

		private static string template = "GetUcmCounterValue";

		/// <summary>
		/// Output is {31}. The LastInputData and GetValueOnly overrides add nothing to the encoded
		/// bytes.
		/// </summary>
		public override byte[] Encode () {
			byte [] result = new byte[1];
			result[0] = ActionCode;
			return result;
		}
		public override string ToSource () {
			return template + DescriptionSuffix;
		}
		public override string GetDescriptionId () {
			return "GetUcmCounterValue";
		}
	}


	/// <summary>
	/// Encodes as {32}. It overrides LastInputData but not GetValueOnly, unlike the counter and
	/// sensor getters.
	/// </summary>
	[Serializable]
	public class ActionConvertFtoC : ResponseAction {
		
		public static byte ActionCode = 32;
		private string description = "";
		[SRDisplayName("Description")]
		[SRCategory("ConvertFtoC")]
		[SRDescription("_ActionDescription")]
		[VisualHint.SmartPropertyGrid.SortedProperty(100)]
		public override string Description {
			get { return description; }
			set { description = value; }
		}

		/// <summary>
		/// Reports ResponseCondition.ArgumentType.LastActionValue with a null second argument,
		/// building a new object on each read.
		/// </summary>
		[System.ComponentModel.Browsable (false)]
		public override LastInputData LastInputData {
			get { return new LastInputData (ResponseCondition.ArgumentType.LastActionValue, null); }
		}

		private static string template = "Convert F to C";

		/// <summary>
		/// Output is {32}. The conversion carries no operand bytes; only the code is written.
		/// </summary>
		public override byte[] Encode () {
			byte [] result = new byte[1];
			result[0] = ActionCode;
			return result;
		}
		public override string ToSource () {
			return template + DescriptionSuffix;
		}
		public override string GetDescriptionId () {
			return "ConvertFtoC";
		}
	}


	/// <summary>
	/// Encodes as {33}. Its template is "Say Number", and its id is "AnnounceNumber".
	/// </summary>
	[Serializable]
	public class ActionAnnounceNumber : ResponseAction {
		
		public static byte ActionCode = 33;
		private string description = "";
		[SRDisplayName("Description")]
		[SRCategory("AnnounceNumber")]
		[SRDescription("_ActionDescription")]
		[VisualHint.SmartPropertyGrid.SortedProperty(100)]
		public override string Description {
			get { return description; }
			set { description = value; }
		}

		private static string template = "Say Number";

		/// <summary>
		/// Output is {33}.
		/// </summary>
		public override byte[] Encode () {
			byte [] result = new byte[1];
			result[0] = ActionCode;
			return result;
		}
		public override string ToSource () {
			return template + DescriptionSuffix;
		}
		public override string GetDescriptionId () {
			return "AnnounceNumber";
		}
	}


	/// <summary>
	/// Encodes as {34}. Its template is "Say Degrees", and its id is "AnnounceDegrees".
	/// </summary>
	[Serializable]
	public class ActionAnnounceDegrees : ResponseAction {
		
		public static byte ActionCode = 34;
		private string description = "";
		[SRDisplayName("Description")]
		[SRCategory("AnnounceDegrees")]
		[SRDescription("_ActionDescription")]
		[VisualHint.SmartPropertyGrid.SortedProperty(100)]
		public override string Description {
			get { return description; }
			set { description = value; }
		}

		private static string template = "Say Degrees";

		/// <summary>
		/// Output is {34}.
		/// </summary>
		public override byte[] Encode () {
			byte [] result = new byte[1];
			result[0] = ActionCode;
			return result;
		}
		public override string ToSource () {
			return template + DescriptionSuffix;
		}
		public override string GetDescriptionId () {
			return "AnnounceDegrees";
		}
	}


	/// <summary>
	/// Encodes as {35}. It has no LastInputData override, unlike ActionGetUcmCounterValue.
	/// </summary>
	[Serializable]
	public class ActionSaveLastCounter : ResponseAction {
		
		public static byte ActionCode = 35;
		private string description = "";
		[SRDisplayName("Description")]
		[SRCategory("SaveLastCounter")]
		[SRDescription("_ActionDescription")]
		[VisualHint.SmartPropertyGrid.SortedProperty(100)]
		public override string Description {
			get { return description; }
			set { description = value; }
		}

		private static string template = "Save Last Counter";

		/// <summary>
		/// Output is {35}.
		/// </summary>
		public override byte[] Encode () {
			byte [] result = new byte[1];
			result[0] = ActionCode;
			return result;
		}
		public override string ToSource () {
			return template + DescriptionSuffix;
		}
		public override string GetDescriptionId () {
			return "SaveLastCounter";
		}
	}


	/// <summary>
	/// Encodes as {36}. Like ActionGetUcmCounterValue, it overrides both LastInputData and
	/// GetValueOnly.
	/// </summary>
	[Serializable]
	public class ActionGetLastSensor : ResponseAction {

		public static byte ActionCode = 36;
		private string description = "";
		[SRDisplayName("Description")]
		[SRCategory("GetLastSensor")]
		[SRDescription("_ActionDescription")]
		[VisualHint.SmartPropertyGrid.SortedProperty(100)]
		public override string Description {
			get { return description; }
			set { description = value; }
		}

		/// <summary>
		/// Each read returns a new LastInputData tagged with
		/// ResponseCondition.ArgumentType.LastSensor and a null second argument.
		/// </summary>
		[System.ComponentModel.Browsable (false)]
		public override LastInputData LastInputData {
			get { return new LastInputData (ResponseCondition.ArgumentType.LastSensor, null); }
		}

		/// <summary>
		/// Fixed at true and hidden from property grids, as in ActionGetUcmCounterValue.
		/// </summary>
		[System.ComponentModel.Browsable (false)]
		public override bool GetValueOnly { get { return true; } }

		private static string template = "Get Last Sensor";

		/// <summary>
		/// Output is {36}.
		/// </summary>
		public override byte[] Encode () {
			byte [] result = new byte[1];
			result[0] = ActionCode;
			return result;
		}
		public override string ToSource () {
			return template + DescriptionSuffix;
		}
		public override string GetDescriptionId () {
			return "GetLastSensor";
		}
	}


	/// <summary>
	/// Encodes as {37}, next to ActionGetLastSensor's 36. Unlike that class, it adds no
	/// LastInputData override.
	/// </summary>
	[Serializable]
	public class ActionSaveLastSensor : ResponseAction {
		
		public static byte ActionCode = 37;
		private string description = "";
		[SRDisplayName("Description")]
		[SRCategory("SaveLastSensor")]
		[SRDescription("_ActionDescription")]
		[VisualHint.SmartPropertyGrid.SortedProperty(100)]
		public override string Description {
			get { return description; }
			set { description = value; }
		}

		private static string template = "Save Last Sensor";

		/// <summary>
		/// Output is {37}.
		/// </summary>
		public override byte[] Encode () {
			byte [] result = new byte[1];
			result[0] = ActionCode;
			return result;
		}
		public override string ToSource () {
			return template + DescriptionSuffix;
		}
		public override string GetDescriptionId () {
			return "SaveLastSensor";
		}
	}

	/// <summary>
	/// Encodes as {38}, the highest code in this file. Its template is "Get High Byte", and its id
	/// is "GetHighByte".
	/// </summary>
	[Serializable]
		public class ActionGetHighByte : ResponseAction {
		
			public static byte ActionCode = 38;
			private string description = "";
			[SRDisplayName("Description")]
			[SRCategory("GetHighByte")]
			[SRDescription("_ActionDescription")]
			[VisualHint.SmartPropertyGrid.SortedProperty(100)]
			public override string Description {
			get { return description; }
			set { description = value; }
			}

			private static string template = "Get High Byte";


		/// <summary>
		/// Output is {38}, built in the same way as the other one-byte actions.
		/// </summary>
		public override byte[] Encode () {
			byte [] result = new byte[1];
			result[0] = ActionCode;
			return result;
		}
		/// <summary>
		/// The source text is "Get High Byte" followed by the inherited DescriptionSuffix.
		/// </summary>
		public override string ToSource () {
			return template + DescriptionSuffix;
		}
		public override string GetDescriptionId () {
			return "GetHighByte";
		}
	}
}
