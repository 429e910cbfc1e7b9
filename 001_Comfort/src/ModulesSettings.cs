/*
 * Holds a panel's installed-module counts, option flags and timing settings, shows them in a
 * property grid, and copies them between its own fields and the parent configuration's byte image.
 * Decode reads bytes from parent.Image at addresses looked up by name in parent.IoMap, and Encode
 * writes them back in the same layout. GetIoMapRange reports which image bytes the class owns,
 * GetIoData reports one property's address and stored value, and ToCCL renders the settings as
 * Key=Value text. Encode, Decode and GetIoMapRange each handle every UCM in parent.UCMs after
 * their own work. The parent's IoMap, Image, Vocabulary and Dialling must all exist before any of
 * these methods run.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Xml.Serialization;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
	/// <summary>
	/// Module setting management - EEPROM locations starting at, and including MidnightAdjust
	/// </summary>
	[Serializable]
	public class ModulesSettings : ConfigItem
	{
		/// <summary>
		/// Bit masks for the byte at "eepromflags". Values 0x01 and 0x40 have no member, so Encode
		/// always leaves those two bits zero and Decode ignores them.
		/// </summary>
		private enum Byte0Bit
		{
			PABX = 0x02,
			ForceArm = 0x04,
			PhoneVoltsFromRinger = 0x08,
			HearAnnouncementsOnPhone = 0x10,
			CallScreening = 0x20,
			WaitForDialTone = 0x80
		}

		/// <summary>
		/// Bit masks for the byte at "eepromflags" + 1. All eight bits are assigned, so Encode
		/// rewrites the whole byte.
		/// </summary>
		private enum Byte1Bit
		{
			SirenReverse = 0x01,
			IgnoreLineCut = 0x02,
			RGR02 = 0x04,
			SeizeLineForDialouts = 0x08,
			DisableVoiceOnDS = 0x10,
			LEM03 = 0x20,
			RepeatAlarmZoneOnKP = 0x40,
			AnswerBypass = 0x80
		}

		/// <summary>
		/// Bit masks for the byte at "eepromflags" + 3. The byte at + 2 has no enum; Encode clears
		/// it and Decode never reads it.
		/// </summary>
		private enum Byte3Bit
		{
			ShowAlarms = 0x01,
			EntryDialDelay = 0x02,
			AllowLowBatteryArm = 0x04,
			RequireEngineer = 0x08,
			DetectBatteryDisconnected = 0x10,
			EntryAlertNoCMS = 0x20,
			UnusedBit6 = 0x40,
			UnusedBit7 = 0x80,
		}

		/// <summary>
		/// Module counts, stored as single bytes at "IDSize" + 0..4 in the order ucms, slaves,
		/// doorstations, keypads, scsrio.
		/// </summary>
		private int keypads;
		private int doorstations;
		private int slaves;
		private int ucms;
		private int scsrio;
		private bool lem03;
		private bool rgr02 = false;
		/// <summary>
		/// Flags given a true initializer keep it only until Decode or XML deserialization
		/// overwrites them.
		/// </summary>
		private bool waitForDialTone = true;
		private bool ignoreLineCut = false;
		private bool forceArm = false;
		private bool sirenReverse = false;
		private bool phoneVoltsFromRinger = true;
		private bool seizeLineForDialouts = false;
		private bool disableVoiceOnDS = false;
		private bool repeatAlarmZoneOnKP = false;
		private bool callScreening = false;
		private bool answerBypass = false;
		private bool hearAnnouncementsOnPhone = false;
		private bool showAlarms = true;
		private bool entryDialDelay = false;
		private bool allowLowBatteryArm = false;
		private bool requireEngineerCodeToDownload = true;
		private bool detectBatteryDisconnected = false;
		/// <summary>
		/// Persisted only through XML and the grid; Encode, Decode and ToCCL never touch it.
		/// </summary>
		private bool writeUserCodes = true;
		private bool entryAlertNoCMS = false;
		private bool unusedBit6 = false;
		private bool unusedBit7 = false;
		private int batteryTestInterval;
		private int batteryTestDuration;
		private int autoShunt;
		/// <summary>
		/// Signed value kept in -30..29 and stored in the image as 0..59; see Encode and Decode for
		/// the mapping.
		/// </summary>
		private int timeAdjust;
		private int alertTime;
		private int lineCutTimer;
		private int sirenDelay;
		/// <summary>
		/// Holds the text of a vocabulary word; the image stores only that word's number.
		/// </summary>
		private string zoneOffWord = "";
		/// <summary>
		/// Filled by Decode from the firmware version, not from the image.
		/// </summary>
		private bool useBranchActions;

		/// <summary>
		/// Empty constructor required for Serialization
		/// </summary>
		public ModulesSettings()
		{
		}

		/// <summary>
		/// Ties this object to the Configuration whose Image, IoMap, Vocabulary, Dialling and UCMs
		/// every encode and decode path reads through parent.
		/// </summary>
		public ModulesSettings(Configuration parent) : base(parent)
		{
		}

		[XmlAttribute]
		[SortedProperty(1)]
		[SRSortedCategory("InstalledModules", 1)]
		[SRDisplayName("NumberOfKeypads")]
		[SRDescription("_NumberOfKeypads")]
		[PropertyFeel("editupdown")]
		[PropertyValidator(typeof(PropertyValidatorMinMax), 0, 8)]
		public int Keypads
		{
			// The setter does no range check; the 0..8 limit applies only through the grid's
			// validator attribute, and Encode keeps just the low byte of whatever value is stored.
			get { return keypads; }
			set { keypads = value; }
		}

		[XmlAttribute]
		[SortedProperty(2)]
		[SRSortedCategory("InstalledModules", 1)]
		[SRDisplayName("NumberOfDoorStations")]
		[SRDescription("_NumberOfDoorStations")]
		[PropertyFeel("editupdown")]
		[PropertyValidator(typeof(PropertyValidatorMinMax), 0, 3)]
		public int Doorstations
		{
			get { return doorstations; }
			set { doorstations = value; }
		}

		[XmlAttribute]
		[SortedProperty(3)]
		[SRSortedCategory("InstalledModules", 1)]
		[SRDisplayName("NumberOfSlaves")]
		[SRDescription("_NumberOfSlaves")]
		[PropertyFeel("editupdown")]
		[PropertyValidator(typeof(PropertyValidatorMinMax), 0, 3)]
		public int Slaves
		{
			get { return slaves; }
			set { slaves = value; }
		}

		[XmlAttribute]
		[SortedProperty(4)]
		[SRSortedCategory("InstalledModules", 1)]
		[SRDisplayName("NumberOfUCMs")]
		[SRDescription("_NumberOfUCMs")]
		[PropertyFeel("editupdown")]
		[PropertyValidator(typeof(PropertyValidatorMinMax), 0, 8)]
		public int UCMs
		{
			get { return ucms; }
			set { ucms = value; }
		}

		[XmlAttribute]
		[SortedProperty(4)]
		[SRSortedCategory("InstalledModules", 1)]
		[SRDisplayName("NumberOfSCSRIO")]
		[SRDescription("_NumberOfSCSRIO")]
		[PropertyFeel("editupdown")]
		public int ScsRio
		{
			// Unlike the other counts this property has no validator attribute; Decode resets a
			// stored value above "maxswitchmod" to 0.
			get { return scsrio; }
			set { scsrio = value; }
		}

		[XmlAttribute]
		[SortedProperty(5)]
		[SRSortedCategory("InstalledModules", 1)]
		[SRDisplayName("LEM0324Zone")]
		[SRDescription("_LEM0324Zone")]
		[SRPropertyValueDisplayedAs("Yes", "No")]
		[PropertyLook(typeof(PropertyCheckboxLook))]
		[PropertyFeel("checkbox")]
		public bool LEM03
		{
			get { return lem03; }
			set { lem03 = value; }
		}

		[XmlAttribute]
		[SortedProperty(6)]
		[SRSortedCategory("InstalledModules", 1)]
		[SRDisplayName("Ringer")]
		[SRDescription("_Ringer")]
		[SRPropertyValueDisplayedAs("RGR02", "RGR01/RGR03")]
		[PropertyLook(typeof(PropertyRadioButtonLook))]
		[PropertyFeel("radiobutton")]
		public bool RGR02
		{
			// Shown as a radio pair: true displays the first label and sets mask 0x04 in byte + 1,
			// false displays the second and clears it.
			get { return rgr02; }
			set { rgr02 = value; }
		}

		[XmlAttribute]
		[SortedProperty(1)]
		[SRSortedCategory("ConfigurationFlags", 2)]
		[SRDisplayName("WaitForDialTone")]
		[SRDescription("_WaitForDialTone")]
		[SRPropertyValueDisplayedAs("Yes", "No")]
		[PropertyLook(typeof(PropertyCheckboxLook))]
		[PropertyFeel("checkbox")]
		public bool WaitForDialTone
		{
			get { return waitForDialTone; }
			set { waitForDialTone = value; }
		}

		[XmlAttribute]
		[SortedProperty(2)]
		[SRSortedCategory("ConfigurationFlags", 2)]
		[SRDisplayName("IgnoreLineCut")]
		[SRDescription("_IgnoreLineCut")]
		[SRPropertyValueDisplayedAs("Yes", "No")]
		[PropertyLook(typeof(PropertyCheckboxLook))]
		[PropertyFeel("checkbox")]
		public bool IgnoreLineCut
		{
			get { return ignoreLineCut; }
			set { ignoreLineCut = value; }
		}

		/// <summary>
		/// PABX flag is in both modules and dialler tabs, both need updating.
		/// </summary>
		[XmlIgnore]
		[System.ComponentModel.Browsable(false)]
		public bool Pabx
		{
			// Has no backing field. The value lives in parent.Dialling, so this tab and the
			// dialling settings read and write one shared flag. The setter does nothing when
			// parent is null.
			get { return parent.Dialling.Pabx; }
			set { if (parent != null) parent.Dialling.Pabx = value; }
		}

		[XmlAttribute]
		[SortedProperty(3)]
		[SRSortedCategory("ConfigurationFlags", 2)]
		[SRDisplayName("AllowForceArm")]
		[SRDescription("_AllowForceArm")]
		[SRPropertyValueDisplayedAs("Yes", "No")]
		[PropertyLook(typeof(PropertyCheckboxLook))]
		[PropertyFeel("checkbox")]
		public bool ForceArm
		{
			get { return forceArm; }
			set { forceArm = value; }
		}

		[XmlAttribute]
		[SortedProperty(4)]
		[SRSortedCategory("ConfigurationFlags", 2)]
		[SRDisplayName("SirenReverse")]
		[SRDescription("_SirenReverse")]
		[SRPropertyValueDisplayedAs("Yes", "No")]
		[PropertyLook(typeof(PropertyCheckboxLook))]
		[PropertyFeel("checkbox")]
		public bool SirenReverse
		{
			get { return sirenReverse; }
			set { sirenReverse = value; }
		}

		[XmlAttribute]
		[SortedProperty(5)]
		[SRSortedCategory("ConfigurationFlags", 2)]
		[SRDisplayName("LocalPhoneVoltageFromRinger")]
		[SRDescription("_LocalPhoneVoltageFromRinger")]
		[SRPropertyValueDisplayedAs("Yes", "No")]
		[PropertyLook(typeof(PropertyCheckboxLook))]
		[PropertyFeel("checkbox")]
		public bool PhoneVoltsFromRinger
		{
			get { return phoneVoltsFromRinger; }
			set { phoneVoltsFromRinger = value; }
		}

		[XmlAttribute]
		[SortedProperty(6)]
		[SRSortedCategory("ConfigurationFlags", 2)]
		[SRDisplayName("SeizeLineForDialoutsForIdleAlarms")]
		[SRDescription("_SeizeLineForDialoutsForIdleAlarms")]
		[SRPropertyValueDisplayedAs("Yes", "No")]
		[PropertyLook(typeof(PropertyCheckboxLook))]
		[PropertyFeel("checkbox")]
		public bool SeizeLineForDialouts
		{
			get { return seizeLineForDialouts; }
			set { seizeLineForDialouts = value; }
		}

		[XmlAttribute]
		[SortedProperty(7)]
		[SRSortedCategory("ConfigurationFlags", 2)]
		[SRDisplayName("DisableArmingVoiceOnDoorStation")]
		[SRDescription("_DisableArmingVoiceOnDoorStation")]
		[SRPropertyValueDisplayedAs("Yes", "No")]
		[PropertyLook(typeof(PropertyCheckboxLook))]
		[PropertyFeel("checkbox")]
		public bool DisableVoiceOnDS
		{
			get { return disableVoiceOnDS; }
			set { disableVoiceOnDS = value; }
		}

		[XmlAttribute]
		[SortedProperty(8)]
		[SRSortedCategory("ConfigurationFlags", 2)]
		[SRDisplayName("RepeatLastAlarmZoneOnKeypads")]
		[SRDescription("_RepeatLastAlarmZoneOnKeypads")]
		[SRPropertyValueDisplayedAs("Yes", "No")]
		[PropertyLook(typeof(PropertyCheckboxLook))]
		[PropertyFeel("checkbox")]
		public bool RepeatAlarmZoneOnKP
		{
			get { return repeatAlarmZoneOnKP; }
			set { repeatAlarmZoneOnKP = value; }
		}

		[XmlAttribute]
		[SortedProperty(9)]
		[SRSortedCategory("ConfigurationFlags", 2)]
		[SRDisplayName("CallScreeningOnKeypad")]
		[SRDescription("_CallScreeningOnKeypad")]
		[SRPropertyValueDisplayedAs("Yes", "No")]
		[PropertyLook(typeof(PropertyCheckboxLook))]
		[PropertyFeel("checkbox")]
		public bool CallScreening
		{
			get { return callScreening; }
			set { callScreening = value; }
		}

		[XmlAttribute]
		[SortedProperty(10)]
		[SRSortedCategory("ConfigurationFlags", 2)]
		[SRDisplayName("AnsweringMachineBypass")]
		[SRDescription("_AnsweringMachineBypass")]
		[SRPropertyValueDisplayedAs("Yes", "No")]
		[PropertyLook(typeof(PropertyCheckboxLook))]
		[PropertyFeel("checkbox")]
		public bool AnswerBypass
		{
			get { return answerBypass; }
			set { answerBypass = value; }
		}

		[XmlAttribute]
		[SortedProperty(11)]
		[SRSortedCategory("ConfigurationFlags", 2)]
		[SRDisplayName("HearAnnouncementsOnPhone")]
		[SRDescription("_HearAnnouncementsOnPhone")]
		[SRPropertyValueDisplayedAs("Yes", "No")]
		[PropertyLook(typeof(PropertyCheckboxLook))]
		[PropertyFeel("checkbox")]
		public bool HearAnnouncementsOnPhone
		{
			get { return hearAnnouncementsOnPhone; }
			set { hearAnnouncementsOnPhone = value; }
		}

		[XmlAttribute]
		[SortedProperty(12)]
		[SRSortedCategory("ConfigurationFlags", 2)]
		[SRDisplayName("ShowAlarms")]
		[SRDescription("_ShowAlarms")]
		[SRPropertyValueDisplayedAs("Yes", "No")]
		[PropertyLook(typeof(PropertyCheckboxLook))]
		[PropertyFeel("checkbox")]
		public bool ShowAlarms
		{
			get { return showAlarms; }
			set { showAlarms = value; }
		}

		[XmlAttribute]
		[SortedProperty(13)]
		[SRSortedCategory("ConfigurationFlags", 2)]
		[SRDisplayName("EntryDialDelay")]
		[SRDescription("_EntryDialDelay")]
		[SRPropertyValueDisplayedAs("Yes", "No")]
		[PropertyLook(typeof(PropertyCheckboxLook))]
		[PropertyFeel("checkbox")]
		public bool EntryDialDelay
		{
			get { return entryDialDelay; }
			set { entryDialDelay = value; }
		}

		[XmlAttribute]
		[SortedProperty(14)]
		[SRSortedCategory("ConfigurationFlags", 2)]
		[SRDisplayName("AllowLowBatteryArm")]
		[SRDescription("_AllowLowBatteryArm")]
		[SRPropertyValueDisplayedAs("Yes", "No")]
		[PropertyLook(typeof(PropertyCheckboxLook))]
		[PropertyFeel("checkbox")]
		public bool AllowLowBatteryArm
		{
			get { return allowLowBatteryArm; }
			set { allowLowBatteryArm = value; }
		}

		[XmlAttribute]
		[SortedProperty(15)]
		[SRSortedCategory("ConfigurationFlags", 2)]
		[SRDisplayName("RequireEngineerCodeToDownload")]
		[SRDescription("_RequireEngineerCodeToDownload")]
		[SRPropertyValueDisplayedAs("Yes", "No")]
		[PropertyLook(typeof(PropertyCheckboxLook))]
		[PropertyFeel("checkbox")]
		public bool RequireEngineerCodeToDownload
		{
			get { return requireEngineerCodeToDownload; }
			set { requireEngineerCodeToDownload = value; }
		}

		[XmlAttribute]
		[SortedProperty(16)]
		[SRSortedCategory("ConfigurationFlags", 2)]
		[SRDisplayName("DetectBatteryDisconnected")]
		[SRDescription("_DetectBatteryDisconnected")]
		[SRPropertyValueDisplayedAs("Yes", "No")]
		[PropertyLook(typeof(PropertyCheckboxLook))]
		[PropertyFeel("checkbox")]
		public bool DetectBatteryDisconnected
		{
			get { return detectBatteryDisconnected; }
			set { detectBatteryDisconnected = value; }
		}

		[XmlAttribute]
		[SortedProperty(17)]
		[SRSortedCategory("ConfigurationFlags", 2)]
		[SRDisplayName("WriteUserCodes")]
		[SRDescription("_WriteUserCodes")]
		[SRPropertyValueDisplayedAs("Yes", "No")]
		[PropertyLook(typeof(PropertyCheckboxLook))]
		[PropertyFeel("checkbox")]
		public bool WriteUserCodes
		{
			get { return writeUserCodes; }
			set { writeUserCodes = value; }
		}

		[XmlAttribute]
		[SortedProperty(18)]
		[SRSortedCategory("ConfigurationFlags", 2)]
		[SRDisplayName("EntryAlertNoCMS")]
		[SRDescription("_EntryAlertNoCMS")]
		[SRPropertyValueDisplayedAs("Yes", "No")]
		[PropertyLook(typeof(PropertyCheckboxLook))]
		[PropertyFeel("checkbox")]
		public bool EntryAlertNoCMS
		{
			get { return entryAlertNoCMS; }
			set { entryAlertNoCMS = value; }
		}

		[XmlAttribute]
		[SortedProperty(19)]
		[SRSortedCategory("ConfigurationFlags", 2)]
		[SRDisplayName("UnusedBit6")]
		[SRDescription("_UnusedBits")]
		[SRPropertyValueDisplayedAs("Yes", "No")]
		[PropertyLook(typeof(PropertyCheckboxLook))]
		[PropertyFeel("checkbox")]
		public bool UnusedBit6
		{
			get { return unusedBit6; }
			set { unusedBit6 = value; }
		}

		[XmlAttribute]
		[SortedProperty(20)]
		[SRSortedCategory("ConfigurationFlags", 2)]
		[SRDisplayName("UnusedBit7")]
		[SRDescription("_UnusedBits")]
		[SRPropertyValueDisplayedAs("Yes", "No")]
		[PropertyLook(typeof(PropertyCheckboxLook))]
		[PropertyFeel("checkbox")]
		public bool UnusedBit7
		{
			get { return unusedBit7; }
			set { unusedBit7 = value; }
		}

		[XmlAttribute]
		[SortedProperty(1)]
		[SRSortedCategory("MiscellaneousSettings", 3)]
		[SRDisplayName("BatteryTestInterval")]
		[SRDescription("_BatteryTestInterval")]
		[PropertyFeel("editupdown")]
		[PropertyValidator(typeof(PropertyValidatorMinMax), 0, 255)]
		public int BatteryTestInterval
		{
			get { return batteryTestInterval; }
			set { batteryTestInterval = value; }
		}

		[XmlAttribute]
		[SortedProperty(2)]
		[SRSortedCategory("MiscellaneousSettings", 3)]
		[SRDisplayName("BatteryTestDuration")]
		[SRDescription("_BatteryTestDuration")]
		[PropertyFeel("editupdown")]
		[PropertyValidator(typeof(PropertyValidatorMinMax), 0, 255)]
		public int BatteryTestDuration
		{
			get { return batteryTestDuration; }
			set { batteryTestDuration = value; }
		}

		[XmlAttribute]
		[SortedProperty(3)]
		[SRSortedCategory("MiscellaneousSettings", 3)]
		[SRDisplayName("ZoneAutoShuntCount")]
		[SRDescription("_ZoneAutoShuntCount")]
		[PropertyFeel("editupdown")]
		[PropertyValidator(typeof(PropertyValidatorMinMax), 0, 255)]
		public int AutoShunt
		{
			get { return autoShunt; }
			set { autoShunt = value; }
		}

		[XmlAttribute]
		[SortedProperty(4)]
		[SRSortedCategory("MiscellaneousSettings", 3)]
		[SRDisplayName("TimeAdjust")]
		[SRDescription("_TimeAdjust")]
		[PropertyFeel("editupdown")]
		[PropertyValidator(typeof(PropertyValidatorMinMax), -30, 29)]
		public int TimeAdjust
		{
			// A negative value is stored with 60 added; for example -5 is written as 55.
			get { return timeAdjust; }
			set { timeAdjust = value; }
		}

		[XmlAttribute]
		[SortedProperty(5)]
		[SRSortedCategory("MiscellaneousSettings", 3)]
		[SRDisplayName("AlertTimeMinutes")]
		[SRDescription("_AlertTimeMinutes")]
		[PropertyFeel("editupdown")]
		[PropertyValidator(typeof(PropertyValidatorMinMax), 1, 60)]
		public int AlertTime
		{
			// The validator allows 1..60, but Decode copies the raw byte, so a loaded value can
			// lie outside that range.
			get { return alertTime; }
			set { alertTime = value; }
		}

		[XmlAttribute]
		[SortedProperty(6)]
		[SRSortedCategory("MiscellaneousSettings", 3)]
		[SRDisplayName("LineCutTimerSeconds")]
		[SRDescription("_LineCutTimerSeconds")]
		[PropertyFeel("editupdown")]
		[PropertyValidator(typeof(PropertyValidatorMinMax), 0, 255)]
		public int LineCutTimer
		{
			get { return lineCutTimer; }
			set { lineCutTimer = value; }
		}

		[XmlAttribute]
		[SortedProperty(7)]
		[SRSortedCategory("MiscellaneousSettings", 3)]
		[SRDisplayName("SirenDelayMinutes")]
		[SRDescription("_SirenDelayMinutes")]
		[PropertyFeel("editupdown")]
		[PropertyValidator(typeof(PropertyValidatorMinMax), 0, 255)]
		public int SirenDelay
		{
			get { return sirenDelay; }
			set { sirenDelay = value; }
		}

		[XmlAttribute]
		[SortedProperty(8)]
		[SRSortedCategory("MiscellaneousSettings", 3)]
		[SRDisplayName("ZoneOffWord")]
		[SRDescription("_ZoneOffWord")]
		[PropertyFeel("list")]
		public string ZoneOffWord
		{
			// Encode turns this text into a word number with parent.Vocabulary.GetWordNumber, and
			// Decode turns the stored number back with GetWord.
			get { return zoneOffWord; }
			set { zoneOffWord = value; }
		}

		// The word list belongs to the vocabulary and is not serialized here
		[XmlIgnore]
		[SortedProperty(9)]
		[SRSortedCategory("MiscellaneousSettings", 3)]
		[SRDisplayName("WordList")]
		[SRDescription("_WordList")]
		[PropertyFeel("list")]
		public string WordList
		{
			// Reads and writes the name on the shared parent.Vocabulary object, so a change here
			// is seen by every other holder of that vocabulary.
			get { return parent.Vocabulary.Name; }
			set { parent.Vocabulary.Name = value; }
		}

		// Must be serialized but this property is not exposed anywhere
		[XmlAttribute]
		[System.ComponentModel.Browsable( false)]
		public bool UseBranchActions
		{
			// Encode never writes this value to the image; only XML and ToCCL carry it beyond this
			// object.
			get { return useBranchActions; }
			set { useBranchActions = value; }
		}

		/// <summary>
		/// Not an user setting- set by the engineer software settings page (SettingsFile.cs)
		/// </summary>
		[XmlIgnore]
		public static byte RequireEngineerCodeToDownloadMask
		{
			// Returns mask 0x08 of the byte at "eepromflags" + 3, so other code can test or set
			// that bit without this class's private enum.
			get { return (byte)Byte3Bit.RequireEngineer; }
		}
		#region Overrides
		/// <summary>
		/// Builds one Key=Value line per setting, with flags as Yes or No. Some keys differ from
		/// the property names, such as Switches for ScsRio, UCM for UCMs and AnsweringMachineBypass
		/// for AnswerBypass. Only the settings listed here appear in the output.
		/// </summary>
		public override string ToCCL()
		{
			StringBuilder ccl = new StringBuilder();
			ccl.AppendLine(String.Format("Slaves={0}", slaves));
			ccl.AppendLine(String.Format("DoorStations={0}", doorstations));
			ccl.AppendLine(String.Format("Keypads={0}", keypads));
			ccl.AppendLine(String.Format("UCM={0}", ucms));
			ccl.AppendLine(String.Format("Switches={0}", scsrio));
			ccl.AppendLine(String.Format("TimeAdjust={0}", timeAdjust));

			ccl.AppendLine(String.Format("WaitForDialTone={0}", (waitForDialTone) ? ("Yes") : ("No")));
			ccl.AppendLine(String.Format("IgnoreLineCut={0}", (ignoreLineCut) ? ("Yes") : ("No")));
			// Read through the property, so the text reflects the flag held in parent.Dialling.
			ccl.AppendLine(String.Format("PABX={0}", Pabx ? ("Yes") : ("No")));
			ccl.AppendLine(String.Format("ForceArm={0}", forceArm ? ("Yes") : ("No")));
			ccl.AppendLine(String.Format("HearAnnouncements={0}", hearAnnouncementsOnPhone ? ("Yes") : ("No")));
			ccl.AppendLine(String.Format("SirenReverse={0}", sirenReverse ? ("Yes") : ("No")));
			ccl.AppendLine(String.Format("PhoneVoltsFromRinger={0}", phoneVoltsFromRinger ? ("Yes") : ("No")));
			ccl.AppendLine(String.Format("SeizeLineForDialouts={0}", seizeLineForDialouts ? ("Yes") : ("No")));
			ccl.AppendLine(String.Format("DisableVoiceOnDS={0}", disableVoiceOnDS ? ("Yes") : ("No")));
			ccl.AppendLine(String.Format("LEM03={0}", lem03 ? ("Yes") : ("No")));
			ccl.AppendLine(String.Format("RepeatAlarmZoneOnKP={0}", repeatAlarmZoneOnKP ? ("Yes") : ("No")));
			ccl.AppendLine(String.Format("CallScreening={0}", callScreening ? ("Yes") : ("No")));
			ccl.AppendLine(String.Format("AnsweringMachineBypass={0}", answerBypass ? ("Yes") : ("No")));
			ccl.AppendLine(String.Format("ShowAlarms={0}", showAlarms ? ("Yes") : ("No")));
			ccl.AppendLine(String.Format("EntryDialDelay={0}", entryDialDelay ? ("Yes") : ("No")));
			ccl.AppendLine(String.Format("AllowLowBatteryArm={0}", allowLowBatteryArm ? ("Yes") : ("No")));
			//unusedBit3-5
			ccl.AppendLine(String.Format("UnusedBit3={0}", ("No")));
			ccl.AppendLine(String.Format("UnusedBit4={0}", ("No")));
			ccl.AppendLine(String.Format("UnusedBit5={0}", ("No")));
			ccl.AppendLine(String.Format("UnusedBit6={0}", (unusedBit6) ? ("Yes") : ("No")));
			ccl.AppendLine(String.Format("UnusedBit7={0}", (unusedBit7) ? ("Yes") : ("No")));
			// Emitted after the flag lines; the value comes from the field that Decode derives
			// from the version.
			ccl.AppendLine(String.Format("UseBranchActions={0}", useBranchActions ? "Yes" : "No"));

			return ccl.ToString();
		}
		public override void Encode()
		{
			// Writes the five counts to consecutive bytes starting at "IDSize". If "IDSize" were
			// 100, ucms would go to 100 and scsrio to 104. The byte cast keeps only the low 8
			// bits, so 300 would be stored as 44.
			int address = parent.IoMap.GetValue("IDSize");

			parent.Image[address++] = (byte)ucms;
			parent.Image[address++] = (byte)slaves;
			parent.Image[address++] = (byte)doorstations;
			parent.Image[address++] = (byte)keypads;
			parent.Image[address] = (byte)scsrio;

			address = parent.IoMap.GetValue("eepromflags");
			// ORs the masks of the set flags into one byte. If only Pabx and WaitForDialTone are
			// true, the byte is 0x02 | 0x80 = 0x82 = 130. Pabx is read through the property, so
			// the value comes from parent.Dialling.
			parent.Image[address] =
				(byte)((Pabx ? (byte)Byte0Bit.PABX : (byte)0) |
				(forceArm ? (byte)Byte0Bit.ForceArm : (byte)0) |
				(phoneVoltsFromRinger ? (byte)Byte0Bit.PhoneVoltsFromRinger : (byte)0) |
				(hearAnnouncementsOnPhone ? (byte)Byte0Bit.HearAnnouncementsOnPhone : (byte)0) |
				(callScreening ? (byte)Byte0Bit.CallScreening : (byte)0) |
				(waitForDialTone ? (byte)Byte0Bit.WaitForDialTone : (byte)0));

			// Every bit of this byte comes from a field, so a bit set earlier in the image is
			// always overwritten.
			parent.Image[address + 1] =
				(byte)((sirenReverse ? (byte)Byte1Bit.SirenReverse : (byte)0) |
				(ignoreLineCut ? (byte)Byte1Bit.IgnoreLineCut : (byte)0) |
				(rgr02 ? (byte)Byte1Bit.RGR02 : (byte)0) |
				(seizeLineForDialouts ? (byte)Byte1Bit.SeizeLineForDialouts : (byte)0) |
				(disableVoiceOnDS ? (byte)Byte1Bit.DisableVoiceOnDS : (byte)0) |
				(lem03 ? (byte)Byte1Bit.LEM03 : (byte)0) |
				(repeatAlarmZoneOnKP ? (byte)Byte1Bit.RepeatAlarmZoneOnKP : (byte)0) |
				(answerBypass ? (byte)Byte1Bit.AnswerBypass : (byte)0));

			// Decode never reads this byte back, so whatever the smart flags later write here does
			// not reach any field.
			parent.Image[address + 2] = (byte)0;	//Required to be cleared, so smart flags can use it

			// Includes the two unused bits, so values loaded into them are kept through a Decode
			// and Encode round trip.
			parent.Image[address + 3] =
				(byte)((showAlarms ? (byte)Byte3Bit.ShowAlarms : (byte)0) |
				(entryDialDelay ? (byte)Byte3Bit.EntryDialDelay : (byte)0) |
				(allowLowBatteryArm ? (byte)Byte3Bit.AllowLowBatteryArm : (byte)0) |
				(requireEngineerCodeToDownload ? (byte)Byte3Bit.RequireEngineer : (byte)0) |
				(detectBatteryDisconnected ? (byte)Byte3Bit.DetectBatteryDisconnected : (byte)0) |
				(entryAlertNoCMS ? (byte)Byte3Bit.EntryAlertNoCMS : (byte)0) |
				(unusedBit6 ? (byte)Byte3Bit.UnusedBit6 : (byte)0) |
				(unusedBit7 ? (byte)Byte3Bit.UnusedBit7 : (byte)0));

			// Stores -30..-1 as 30..59 and 0..29 unchanged, so the byte always falls in 0..59 when
			// the field is in range. For example, -30 becomes 30 and 29 stays 29.
			address = parent.IoMap.GetValue("timeadjloc");
			if(timeAdjust < 0)
				parent.Image[address] = (byte)(timeAdjust + 60);
			else
				parent.Image[address] = (byte)timeAdjust;
			// Each remaining setting takes one byte at its own named address and is truncated to 8
			// bits like the counts.
			parent.Image[parent.IoMap.GetValue("chkFBci")] = (byte)batteryTestInterval;
			parent.Image[parent.IoMap.GetValue("battdurmins")] = (byte)batteryTestDuration;
			parent.Image[parent.IoMap.GetValue("linectrloc")] = (byte)lineCutTimer;
			parent.Image[parent.IoMap.GetValue("swingercount")] = (byte)autoShunt;
			parent.Image[parent.IoMap.GetValue("belldelay")] = (byte)sirenDelay;
			parent.Image[parent.IoMap.GetValue("alertloc")] = (byte)alertTime;
			// Stores the vocabulary index of the chosen word, not its text.
			parent.Image[parent.IoMap.GetValue("offword")] = (byte)parent.Vocabulary.GetWordNumber(zoneOffWord);

			// Runs after this class's bytes are written, so each UCM writes its own section of the
			// image.
			foreach (UCM ucm in parent.UCMs)
				ucm.Encode();
		}

		public override void Decode()
		{
			// Reads the counts in the same order Encode writes them.
			int address = parent.IoMap.GetValue("IDSize");
			ucms = parent.Image[address++];
			slaves = parent.Image[address++];
			doorstations = parent.Image[address++];
			keypads = parent.Image[address++];
			scsrio = parent.Image[address];
			// Any count above the value under "maxswitchmod" is treated as unusable and replaced
			// with 0. The other four counts are copied without a check.
			if (scsrio > parent.IoMap.GetValue("maxswitchmod"))
				scsrio = 0;	//Corrupt ?

			address = parent.IoMap.GetValue("eepromflags");

			// Assigned through the property, so the decoded bit lands in parent.Dialling and not
			// in this object.
			Pabx = (parent.Image[address] & (byte)Byte0Bit.PABX) != 0;
			forceArm = (parent.Image[address] & (byte)Byte0Bit.ForceArm) != 0;
			phoneVoltsFromRinger = (parent.Image[address] & (byte)Byte0Bit.PhoneVoltsFromRinger) != 0;
			hearAnnouncementsOnPhone = (parent.Image[address] & (byte)Byte0Bit.HearAnnouncementsOnPhone) != 0;
			callScreening = (parent.Image[address] & (byte)Byte0Bit.CallScreening) != 0;
			waitForDialTone = (parent.Image[address] & (byte)Byte0Bit.WaitForDialTone) != 0;

			sirenReverse = (parent.Image[address + 1] & (byte)Byte1Bit.SirenReverse) != 0;
			ignoreLineCut = (parent.Image[address + 1] & (byte)Byte1Bit.IgnoreLineCut) != 0;
			rgr02 = (parent.Image[address + 1] & (byte)Byte1Bit.RGR02) != 0;
			seizeLineForDialouts = (parent.Image[address + 1] & (byte)Byte1Bit.SeizeLineForDialouts) != 0;
			disableVoiceOnDS = (parent.Image[address + 1] & (byte)Byte1Bit.DisableVoiceOnDS) != 0;
			lem03 = (parent.Image[address + 1] & (byte)Byte1Bit.LEM03) != 0;
			repeatAlarmZoneOnKP = (parent.Image[address + 1] & (byte)Byte1Bit.RepeatAlarmZoneOnKP) != 0;
			answerBypass = (parent.Image[address + 1] & (byte)Byte1Bit.AnswerBypass) != 0;

			// Reads byte + 3. Byte + 2 is skipped because it holds none of this class's settings.
			showAlarms = (parent.Image[address + 3] & (byte)Byte3Bit.ShowAlarms) != 0;
			entryDialDelay = (parent.Image[address + 3] & (byte)Byte3Bit.EntryDialDelay) != 0;
			allowLowBatteryArm = (parent.Image[address + 3] & (byte)Byte3Bit.AllowLowBatteryArm) != 0;
			RequireEngineerCodeToDownload = (parent.Image[address + 3] & (byte)Byte3Bit.RequireEngineer) != 0;
			detectBatteryDisconnected = (parent.Image[address + 3] & (byte)Byte3Bit.DetectBatteryDisconnected) != 0;
			entryAlertNoCMS = (parent.Image[address + 3] & (byte)Byte3Bit.EntryAlertNoCMS) != 0;
			unusedBit6 = (parent.Image[address + 3] & (byte)Byte3Bit.UnusedBit6) != 0;
			unusedBit7 = (parent.Image[address + 3] & (byte)Byte3Bit.UnusedBit7) != 0;

			address = parent.IoMap.GetValue("timeadjloc");
			// Reverses Encode's mapping: stored 55 gives 55 - 60 = -5, stored 30 gives -30, and
			// stored 0..29 stays as it is.
			timeAdjust = parent.Image[address];
			if(timeAdjust >= 30)
				timeAdjust -= 60;
			// Clamps a byte outside 0..59. For example, 200 becomes 140 after the step above and
			// is then clamped to 29.
			if (timeAdjust < -30)
				timeAdjust = -30;
			else if (timeAdjust > 29)
				timeAdjust = 29;

			// Raw byte values 0..255 are copied without range checks.
			batteryTestInterval = parent.Image[parent.IoMap.GetValue("chkFBci")];
			batteryTestDuration = parent.Image[parent.IoMap.GetValue("battdurmins")];
			lineCutTimer = parent.Image[parent.IoMap.GetValue("linectrloc")];
			autoShunt = parent.Image[parent.IoMap.GetValue("swingercount")];
			sirenDelay = parent.Image[parent.IoMap.GetValue("belldelay")];
			alertTime = parent.Image[parent.IoMap.GetValue("alertloc")];
			// Turns the stored index back into word text through the current vocabulary, so a
			// different vocabulary yields a different word for the same byte.
			zoneOffWord = parent.Vocabulary.GetWord(parent.Image[parent.IoMap.GetValue("offword")]);
			// True for any ComfortVersion above 4, or for version 4 when ComfortRevision is at
			// least 230. For example, version 4 revision 229 gives false, version 4 revision 230
			// gives true, and version 3 gives false.
			useBranchActions = (parent.ConfigInfo.ComfortVersion > 4)	// comfort 11 or above
				|| (parent.ConfigInfo.ComfortVersion == 4 && parent.ConfigInfo.ComfortRevision >= 230 ); //comfort 10.3 or above
			// Each UCM decodes its own section after the shared settings are loaded.
			foreach(UCM ucm in parent.UCMs)
				ucm.Decode();
		}
		/// <summary>
		/// Adds (start address, length) pairs for every image byte this class writes: four flag
		/// bytes including the cleared byte + 2, five count bytes and eight single bytes. The
		/// ranges of every UCM in parent.UCMs are appended after them.
		/// </summary>
		public override void GetIoMapRange(List<IoMapRange> rangeList)
		{
			rangeList.Add(new IoMapRange(parent.IoMap.GetValue("eepromflags"), 4));
			rangeList.Add(new IoMapRange(parent.IoMap.GetValue("IDSize"), 5));
			rangeList.Add(new IoMapRange(parent.IoMap.GetValue("timeadjloc"), 1));
			rangeList.Add(new IoMapRange(parent.IoMap.GetValue("chkFBci"), 1));
			rangeList.Add(new IoMapRange(parent.IoMap.GetValue("battdurmins"), 1));
			rangeList.Add(new IoMapRange(parent.IoMap.GetValue("linectrloc"), 1));
			rangeList.Add(new IoMapRange(parent.IoMap.GetValue("swingercount"), 1));
			rangeList.Add(new IoMapRange(parent.IoMap.GetValue("belldelay"), 1));
			rangeList.Add(new IoMapRange(parent.IoMap.GetValue("alertloc"), 1));
			rangeList.Add(new IoMapRange(parent.IoMap.GetValue("offword"), 1));
			foreach (UCM ucm in parent.UCMs)
				ucm.GetIoMapRange(rangeList);
		}
		/// <summary>
		/// Returns the image address and the value for one property name as "(address) = value",
		/// both in decimal. Offsets from "IDSize" match Encode's layout.
		/// </summary>
		public override string GetIoData(string name)
		{
			int address = parent.IoMap.GetValue("IDSize");
			switch (name)
			{
				case "Keypads":
					return String.Format("({0}) = {1}", address + 3, keypads);
				case "Doorstations":
					return String.Format("({0}) = {1}", address +2, doorstations);
				case "Slaves":
					return String.Format("({0}) = {1}", address + 1, slaves);
				case "UCMs":
					return String.Format("({0}) = {1}", address, ucms);
				case "ScsRio":
					return String.Format("({0}) = {1}", address + 4, scsrio);
				case "BatteryTestInterval":
					return String.Format("({0}) = {1}", parent.IoMap.GetValue("chkFBci"), batteryTestInterval);
				case "BatteryTestDuration":
					return String.Format("({0}) = {1}", parent.IoMap.GetValue("battdurmins"), batteryTestDuration);
				case "AutoShunt":
					return String.Format("({0}) = {1}", parent.IoMap.GetValue("swingercount"), autoShunt);
				case "TimeAdjust":
					// Applies the same +60 mapping as Encode, so TimeAdjust -30 is reported as 30.
					int val;
					if (timeAdjust < 0)
						val = timeAdjust + 60;
					else
						val = timeAdjust;
					return String.Format("({0}) = {1}", parent.IoMap.GetValue("timeadjloc"), val);
				case "AlertTime":
					return String.Format("({0}) = {1}", parent.IoMap.GetValue("alertloc"), alertTime);
				case "LineCutTimer":
					return String.Format("({0}) = {1}", parent.IoMap.GetValue("linectrloc"), lineCutTimer);
				case "SirenDelay":
					return String.Format("({0}) = {1}", parent.IoMap.GetValue("belldelay"), sirenDelay);
				case "ZoneOffWord":
					// Reports the word's vocabulary number, the same value Encode stores.
					return String.Format("({0}) = {1}", parent.IoMap.GetValue("offword"), parent.Vocabulary.GetWordNumber(zoneOffWord));

					//options 
				case "Pabx":
				case "ForceArm":
				case "PhoneVoltsFromRinger":
				case "HearAnnouncementsOnPhone":
				case "CallScreening":
				case "WaitForDialTone":
					// Runs a full Encode first so the flag byte reflects the current fields, then
					// reads it back. This rewrites every byte the class owns and every UCM's
					// section. If only ForceArm and PhoneVoltsFromRinger are set, the result is
					// 0x04 | 0x08 = 12.
					Encode();
					int addr = parent.IoMap.GetValue("eepromflags");
					return String.Format("({0}) = {1}", addr, parent.Image[addr]);

				case "SirenReverse":
				case "IgnoreLineCut":
				case "RGR02":
				case "SeizeLineForDialouts":
				case "DisableVoiceOnDS":
				case "LEM03":
				case "RepeatAlarmZoneOnKP":
				case "AnswerBypass":
					Encode();
					// These names all share byte + 1, so each reports the whole byte and not a
					// single bit.
					addr = parent.IoMap.GetValue("eepromflags") + 1;
					return String.Format("({0}) = {1}", addr, parent.Image[addr]);

				case "ShowAlarms":
				case "EntryDialDelay":
				case "AllowLowBatteryArm":
				case "RequireEngineerCodeToDownload":
				case "DetectBatteryDisconnected":
				case "EntryAlertNoCMS":
				case "UnusedBit5":
				case "UnusedBit6":
				case "UnusedBit7":
					Encode();
					// Also accepts "UnusedBit5", which has no matching property; the reported byte
					// is + 3 like the others in this group.
					addr = parent.IoMap.GetValue("eepromflags") + 3;
					return String.Format("({0}) = {1}", addr, parent.Image[addr]);

			}
			// Any name not listed, such as WriteUserCodes, WordList or UseBranchActions, gets an
			// empty string.
			return "";
		}
		public static String GetHeading()
		{
			// Looks up the localized heading text by the resource key "ModulesSettings".
			return SR.GetString("ModulesSettings");
		} 
		#endregion
	}
}
