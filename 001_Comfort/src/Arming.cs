/*
 * Holds the alarm panel's arming and disarming timing settings and moves them between three forms:
 * properties edited in a property grid with min/max validators, bytes in the parent
 * Configuration's Image, and a text listing. Encode and Decode each copy one byte per setting at
 * the address that parent.IoMap returns for a lowercase key. GetIoMapRange registers those same
 * seven one-byte addresses, so all three methods must use matching keys. ToCCL and GetIoData only
 * read state. Encode, Decode, GetIoMapRange and ToCCL dereference parent, so an instance needs its
 * Configuration before any of them runs.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Xml.XPath;
using GlacialComponents.Controls;
using VisualHint.SmartPropertyGrid;
#endregion
namespace Comfort
{
	/// <summary>
	/// Summary description for Arming.
	/// </summary>
	[Serializable]
	public class Arming : ConfigItem
	{	
		/// <summary>
		/// Stored as its underlying integer (FinalDoor 0, AfterExitDelay 1, ExitTerminator 2),
		/// which Encode writes as a single byte and Decode casts straight back.
		/// </summary>
		public enum ArmingMethod
		{
			/// <summary>Armed when final exit door(s) closed and locked. Doors should be fitted with reed switches or similar.</summary>
			FinalDoor,
			/// <summary>Armed when exit delay has elapsed.</summary>
			AfterExitDelay,
			/// <summary>Only armed after special exittermination action.</summary>
			ExitTerminator
		}

		#region Properties

		/// <summary>
		/// Entry delay in seconds. Grid edits are held to 10..255, which fits the single byte
		/// Encode writes.
		/// </summary>
		private int entryTime;
		[SRCategory("ArmingDisarming")]
		[SortedPropertyAttribute(1)]
		[SRDescription("_EntryTime")]
		[SRDisplayName("EntryTimeSeconds")]
		[PropertyFeel("editupdown")]
		[PropertyValidator(typeof(PropertyValidatorMinMax), new object[] { 10, 255 })]
		[XmlAttribute]
		public int EntryTime
		{
			get { return entryTime; }
			set { entryTime = value; }
		}

		/// <summary>
		/// Exit delay in seconds, also held to 10..255 in the grid and stored at the "exittime"
		/// address.
		/// </summary>
		private int exitTime;
		[SRCategory("ArmingDisarming")]
		[SortedPropertyAttribute(2)]
		[SRDescription("_ExitTime")]
		[SRDisplayName("ExitTimeSeconds")]
		[PropertyFeel("editupdown")]
		[PropertyValidator(typeof(PropertyValidatorMinMax), new object[] { 10, 255 })]
		[XmlAttribute]
		public int ExitTime
		{
			get { return exitTime; }
			set { exitTime = value; }
		}

		/// <summary>
		/// Written at the "entrytime2" address. Its range is 0..255, so zero is allowed here,
		/// unlike the entry and exit times.
		/// </summary>
		private int entryWarningTime;
		[SRCategory("ArmingDisarming")]
		[SortedPropertyAttribute(3)]
		[SRDescription("_EntryWarningTime")]
		[SRDisplayName("EntryWarningTimeSeconds")]
		[PropertyFeel("editupdown")]
		[PropertyValidator(typeof(PropertyValidatorMinMax), new object[] { 0, 255 })]
		[XmlAttribute]
		public int EntryWarningTime
		{
			get { return entryWarningTime; }
			set { entryWarningTime = value; }
		}

		/// <summary>
		/// Held to 1..255 in the grid and stored at the "nightexit" address.
		/// </summary>
		private int nightExitTime;
		[SRCategory("ArmingDisarming")]
		[SortedPropertyAttribute(4)]
		[SRDescription("_NightExitTime")]
		[SRDisplayName("NightExitTimeSeconds")]
		[PropertyFeel("editupdown")]
		[PropertyValidator(typeof(PropertyValidatorMinMax), new object[] { 1, 255 })]
		[XmlAttribute]
		public int NightExitTime
		{
			get { return nightExitTime; }
			set { nightExitTime = value; }
		}

		/// <summary>
		/// Held to 1..30 by the grid, and its display name marks minutes rather than seconds. It is
		/// stored at the "armtime" address.
		/// </summary>
		private int exitTimeAbort;
		[SRCategory("ArmingDisarming")]
		[SortedPropertyAttribute(5)]
		[SRDescription("_ExitTimeAbort")]
		[SRDisplayName("ExitTimeAbortMinutes")]
		[PropertyFeel("editupdown")]
		[PropertyValidator(typeof(PropertyValidatorMinMax), new object[] { 1, 30 })]
		[XmlAttribute]
		public int ExitTimeAbort
		{
			get { return exitTimeAbort; }
			set { exitTimeAbort = value; }
		}

		/// <summary>
		/// Held to 0..255 and stored at the "abortsecs" address.
		/// </summary>
		private int alarmAbortTime;
		[SRCategory("ArmingDisarming")]
		[SortedPropertyAttribute(6)]
		[SRDescription("_AlarmAbortTime")]
		[SRDisplayName("AlarmAbortTimeSeconds")]
		[PropertyFeel("editupdown")]
		[PropertyValidator(typeof(PropertyValidatorMinMax), new object[] { 0, 255 })]
		[XmlAttribute]
		public int AlarmAbortTime
		{
			get { return alarmAbortTime; }
			set { alarmAbortTime = value; }
		}

		/// <summary>
		/// Shown as radio buttons. The field starts at FinalDoor because an enum field defaults to
		/// 0.
		/// </summary>
		private ArmingMethod awayArmingMethod;
		[SRCategory("ArmingDisarming")]
		[SortedPropertyAttribute(7)]
		[SRDescription("_AwayArmingMethod")]
		[SRDisplayName("AwayArmingMethod")]
		[SRPropertyValueDisplayedAs(new string[] { "FinalDoor", "AfterExitDelay", "ExitTerminator" })]
		[PropertyLook(typeof(PropertyRadioButtonLook))]
		[PropertyFeel("radiobutton")]
		[XmlAttribute]
		public ArmingMethod AwayArmingMethod
		{
			get { return awayArmingMethod; }
			set { awayArmingMethod = value; }
		}
		#endregion

		#region Constructors
		/// <summary>
		/// XmlSerializer requires a public parameterless constructor. This one passes no
		/// Configuration to the base, unlike the overload below.
		/// </summary>
		public Arming() : base() { }
		public Arming(Configuration parent) : base(parent) { }
		#endregion

		#region GetHeading
		/// <summary>
		/// Localized section title, looked up through SR by the same "ArmingDisarming" key that the
		/// properties use as their grid category.
		/// </summary>
		public static string GetHeading()
		{
			return SR.GetString("ArmingDisarming");
		}
		#endregion

		#region ToCCL
		/// <summary>
		/// Produces one Key=Value line per setting in a fixed order. The enum prints by member
		/// name, e.g. AwayArmingMethod=AfterExitDelay, while GetIoData prints its number. The lines
		/// after the seven own settings read parent.Modules and parent.Status, so they reflect
		/// other sections' current values rather than anything this class stores.
		/// </summary>
		public override string ToCCL()
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendLine(string.Format("EntryTime={0}", entryTime));
			sb.AppendLine(string.Format("ExitTime={0}", exitTime));
			sb.AppendLine(string.Format("EntryWarningTime={0}", entryWarningTime));
			sb.AppendLine(string.Format("NightExitTime={0}", nightExitTime));
			sb.AppendLine(string.Format("ExitTimeAbort={0}", exitTimeAbort));
			sb.AppendLine(string.Format("AlarmAbortTime={0}", alarmAbortTime));
			sb.AppendLine(string.Format("AwayArmingMethod={0}", awayArmingMethod));

			// For information only
			sb.AppendLine(string.Format("AlertTime={0}", parent.Modules.AlertTime));
			sb.AppendLine(string.Format("ArmedAlarmOutput={0}", parent.Status.ArmedAlarmOutput));
			sb.AppendLine(string.Format("HomeTroubleOutput={0}", parent.Status.HomeTroubleOutput));
			sb.AppendLine(string.Format("DialoutOutput={0}", parent.Status.DialoutOutput));
			sb.AppendLine(string.Format("LineCutOutput={0}", parent.Status.LineCutOutput));
			sb.AppendLine(string.Format("LineCutTimer={0}", parent.Modules.LineCutTimer));
			sb.AppendLine(string.Format("BatteryTestInterval={0}", parent.Modules.BatteryTestInterval));
			sb.AppendLine(string.Format("BatteryTestDuration={0}", parent.Modules.BatteryTestDuration));
			sb.AppendLine(string.Format("AutoShunt={0}", parent.Modules.AutoShunt));
			sb.AppendLine(string.Format("SirenDelay={0}", parent.Modules.SirenDelay));
			return sb.ToString();
		}
		#endregion
		#region Encode
		/// <summary>
		/// Encode instance to KT-03.
		/// </summary>
		public override void Encode()
		{
			// Each cast keeps only the low byte: within the validator ranges nothing is lost, but
			// 256 would be stored as 0. Keys differ from property names: entryWarningTime goes to
			// "entrytime2", exitTimeAbort to "armtime" and alarmAbortTime to "abortsecs". Decode
			// and GetIoMapRange use the same pairs.
			this.parent.Image[this.parent.IoMap.GetValue("entrytime")] = (byte)this.entryTime;
			this.parent.Image[this.parent.IoMap.GetValue("exittime")] = (byte)this.exitTime;
			this.parent.Image[this.parent.IoMap.GetValue("entrytime2")] = (byte)this.entryWarningTime;
			this.parent.Image[this.parent.IoMap.GetValue("nightexit")] = (byte)this.nightExitTime;
			this.parent.Image[this.parent.IoMap.GetValue("armtime")] = (byte)this.exitTimeAbort;
			this.parent.Image[this.parent.IoMap.GetValue("abortsecs")] = (byte)this.alarmAbortTime;
			this.parent.Image[this.parent.IoMap.GetValue("armoption")] = (byte)this.awayArmingMethod;
		}
		#endregion

		#region Decode
		/// <summary>
		/// Decode instance from KT-03.
		/// </summary>
		public override void Decode()
		{
			// Reverses Encode. Each byte is widened back to int, so read values land in 0..255
			// whatever the grid ranges are, and the arming method byte is cast to the enum as is.
			entryTime = this.parent.Image[this.parent.IoMap.GetValue("entrytime")];
			exitTime = this.parent.Image[this.parent.IoMap.GetValue("exittime")];
			entryWarningTime = this.parent.Image[this.parent.IoMap.GetValue("entrytime2")];
			nightExitTime = this.parent.Image[this.parent.IoMap.GetValue("nightexit")];
			exitTimeAbort = this.parent.Image[this.parent.IoMap.GetValue("armtime")];
			alarmAbortTime = this.parent.Image[this.parent.IoMap.GetValue("abortsecs")];
			awayArmingMethod = (ArmingMethod)this.parent.Image[this.parent.IoMap.GetValue("armoption")];

		}
		#endregion

		/// <summary>
		/// Adds one range of length 1 for each of the seven addresses Encode writes. The list is
		/// appended to, not cleared.
		/// </summary>
		public override void GetIoMapRange(List<IoMapRange> rangeList)
		{
			rangeList.Add(new IoMapRange(this.parent.IoMap.GetValue("entrytime"), 1));
			rangeList.Add(new IoMapRange(this.parent.IoMap.GetValue("exittime"), 1));
			rangeList.Add(new IoMapRange(this.parent.IoMap.GetValue("entrytime2"), 1));
			rangeList.Add(new IoMapRange(this.parent.IoMap.GetValue("nightexit"), 1));
			rangeList.Add(new IoMapRange(this.parent.IoMap.GetValue("armtime"), 1));
			rangeList.Add(new IoMapRange(this.parent.IoMap.GetValue("abortsecs"), 1));
			rangeList.Add(new IoMapRange(this.parent.IoMap.GetValue("armoption"), 1));
		}

		/// <summary>
		/// Maps a property name, matched case-sensitively, to the IoMap address in parentheses
		/// followed by the current value. For example, AwayArmingMethod set to ExitTerminator ends
		/// in "= 2", since the enum is printed as its integer.
		/// </summary>
		public override string GetIoData(string name)
		{
			switch (name)
			{
				case "EntryTime":
					return string.Format("({0}) = {1}", this.parent.IoMap.GetValue("entrytime"), this.entryTime);
				case "ExitTime":
					return string.Format("({0}) = {1}", this.parent.IoMap.GetValue("exittime"), this.exitTime);
				case "EntryWarningTime":
					return string.Format("({0}) = {1}", this.parent.IoMap.GetValue("entrytime2"), this.entryWarningTime);
				case "NightExitTime":
					return string.Format("({0}) = {1}", this.parent.IoMap.GetValue("nightexit"), this.nightExitTime);
				case "ExitTimeAbort":
					return string.Format("({0}) = {1}", this.parent.IoMap.GetValue("armtime"), this.exitTimeAbort);
				case "AlarmAbortTime":
					return string.Format("({0}) = {1}", this.parent.IoMap.GetValue("abortsecs"), this.alarmAbortTime);
				case "AwayArmingMethod":
					return string.Format("({0}) = {1}", this.parent.IoMap.GetValue("armoption"), (int)this.awayArmingMethod);
				// Any other name, null included, gives an empty string rather than an error.
				default:
					return "";
			}
		}
	}
}
