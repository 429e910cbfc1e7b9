/*
 * Describes one text trigger of a KT03 keypad for the property grid and XML: a name, a page to
 * jump to, a Comfort action that is either a response or a keypad key, and a system action. The
 * action type decides whether the grid shows ResponseName or Key. Encode, Decode and GetIoMapRange
 * do nothing, so these values reach no image bytes through this class, and ToCCL throws.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using VisualHint.SmartPropertyGrid;
using System.Drawing.Design;

namespace Comfort
{
	[Serializable]
	public class KT03TextTrigger : ConfigListItem
	{
		public enum TriggerActionType { None, Response, Key };

		#region General

		[SRCategory("TriggerProperties"), SRDisplayName("Number"), SRListName("NumberShort"), SRDescription("_TriggerNumber"), ReadOnly(true)]
		[SortedProperty(1), XmlAttribute]
		public override int Number
		{
			get { return this.number; }
			set { this.number = value; }
		}

		[SRCategory("TriggerProperties"), SRDisplayName("Name"), SRDescription("_TriggerName"), SortedProperty(2), XmlAttribute]
		[PropertyValidator(typeof(PropertyValidatorName))]
		public string Name
		{
			get { return this.name; }
			set { this.name = value; }
		}

		private string pageJump = "";

		[SortedProperty(8), SRDisplayName("JumpToPage"), SRDescription("_JumpToPage"), XmlAttribute]
        [PropertyFeel("list")]
		[SRCategory("TriggerProperties")]
        public string PageJump
        {
            get { return this.pageJump; }
            set { this.pageJump = value; }
        }
		#endregion

		#region Action

		/// <summary>
		/// Defaults to None, the first member, so a new trigger performs no Comfort action.
		/// </summary>
		TriggerActionType comfortAction;

		/// <summary>
		/// The Comfort action to perform when the trigger is activated.
		/// </summary>
		[SortedProperty(4), SRDisplayName("ComfortActionType"), SRDescription("_ComfortActionType"), XmlAttribute]
		[SRCategory("TriggerProperties"), SRPropertyValueDisplayedAs("None", "Response", "Key")]
		public TriggerActionType ComfortAction
		{
			get { return this.comfortAction; }
			set { this.comfortAction = value; }
		}

		/// <summary>
		/// Null when no response is chosen. The property maps null to the text "NullResponse" and
		/// back, so the grid and XML see that string while the field stays null. Example: setting
		/// "NullResponse" stores null, and reading it returns "NullResponse" again.
		/// </summary>
		string responseName;

		[SortedProperty(5), SRDisplayName("ResponseName"), SRDescription("_ButtonResponse"), XmlAttribute]
		[DynamicPropertyFilter("ComfortAction", "Response")]
        [Editor(typeof(ResponseNameEditor), typeof(UITypeEditor))]
		[UITypeEditorTextBoxVisibility(false)]
		[SRCategory("TriggerProperties")]
		
		public string ResponseName
		{
			get { return this.responseName ?? "NullResponse"; }
			set { this.responseName = (value == "NullResponse") ? null : value; }
		}

		KT03.KeypadKey key;

		[SortedProperty(6), SRDisplayName("KeypadKey"), SRDescription("_KeypadKey"), XmlAttribute]
		[DynamicPropertyFilter("ComfortAction", "Key")]
		[SRCategory("TriggerProperties")]
		
		public KT03.KeypadKey Key
		{
			get { return this.key; }
			set { this.key = value; }
		}

		KT03.SystemActionType systemAction;

		/// <summary>
		/// Has no filter, so it is shown whatever ComfortAction is.
		/// </summary>
		[SortedProperty(7), SRDisplayName("SystemActionType"), SRDescription("_SystemActionType"), XmlAttribute]
		[SRCategory("TriggerProperties"), SRPropertyValueDisplayedAs("None", "BacklightOff", "BacklightOn", "IRReceiverOff", "IRReceiverOn", "SpeakerOff", "SpeakerOn", "ScreenOff", "ScreenOn", "AlarmHistory")]
		
		public KT03.SystemActionType SystemAction
		{
			get { return this.systemAction; }
			set { this.systemAction = value; }
		}

		#endregion

		#region Constructors

		public KT03TextTrigger()
		{
		}

		/// <summary>
		/// Sets number, name and parent directly, and every other field keeps its default: action
		/// None, an empty page jump and a null response.
		/// </summary>
		public KT03TextTrigger(int number, string name, Configuration configuration)
		{
			this.number = number;
			this.name = name;
			this.parent = configuration;
		}

		#endregion

		/// <summary>
		/// Throws on every call, so callers must not ask a trigger for CCL text.
		/// </summary>
		public override string ToCCL()
		{
			throw new Exception("Invalid call");
		}

		public override void Encode()
		{
		}

		public static void Encode(KT03 kt03)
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
	}
}
