/*
 * Holds voice settings (keypad and phone voice levels, menu and message speeds, record level,
 * remote phone to intercom gain and record quality) as raw byte values at addresses looked up by
 * name in the parent's IoMap. The three Display properties show those values on a flipped scale
 * when the IoMap reports a minimum above the maximum. Encode, Decode, GetIoMapRange and ToCCL
 * include message speed and record quality only when the parent's DspType is 1, and GetIoData
 * returns an address and value pair for a property name.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Collections.Generic;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
	[Serializable]
	public class Voice : ConfigItem
	{
		#region Properties
		/// <summary>
		/// Raw value written to the "AfmVol" byte; the grid edits it through
		/// KeypadVoiceLevelDisplay.
		/// </summary>
		private int keypadVoiceLevel = 80;
		[Browsable(false)]
		[XmlAttribute]
		public int KeypadVoiceLevel
		{
			get { return keypadVoiceLevel; }
			set { keypadVoiceLevel = value; }
		}
		[SRDescription("_KeypadVoiceLevel")]
		[SRCategory("VoiceProperties")]
		[SRDisplayName("KeypadVoiceLevel")]
		[SortedProperty(1)]
		[TrackBarSettings(1, 1, 1)]
		[PropertyFeel("trackbar")]
		[XmlIgnore]
		public int KeypadVoiceLevelDisplay
		{
			// When the range runs backwards, the displayed value is rangeMin minus the stored one,
			// and the setter applies the same subtraction, so the two are inverses: with a minimum
			// of 15 and a maximum of 0, stored 3 shows as 12, and entering 12 stores 3.
			get
			{
				int rangeMin = Parent.IoMap.GetMinimum("AfmVol");
				int rangeMax = Parent.IoMap.GetMaximum("AfmVol");
				if (rangeMin > rangeMax)
					return rangeMin - keypadVoiceLevel;
				else
					return keypadVoiceLevel;
			}
			set
			{
				int rangeMin = Parent.IoMap.GetMinimum("AfmVol");
				int rangeMax = Parent.IoMap.GetMaximum("AfmVol");
				if (rangeMin > rangeMax)
					keypadVoiceLevel = rangeMin - value;
				else
					keypadVoiceLevel = value;
			}
		}

		/// <summary>
		/// Raw value for the "VMVol" byte, edited through PhoneVoiceLevelDisplay; its default of 80
		/// matches the keypad level's.
		/// </summary>
		private int phoneVoiceLevel = 80;
		[Browsable(false)]
		[XmlAttribute]
		public int PhoneVoiceLevel
		{
			get { return phoneVoiceLevel; }
			set { phoneVoiceLevel = value; }
		}
		[XmlIgnore]
		[SRCategory("VoiceProperties")]
		[SRDisplayName("PhoneVoiceLevel")]
		[SRDescription("_PhoneVoiceLevel")]
		[SortedProperty(2)]
		[TrackBarSettings(1, 1, 1)]
		[PropertyFeel("trackbar")]
		public int PhoneVoiceLevelDisplay
		{
			// Same flipping as KeypadVoiceLevelDisplay, using the "VMVol" range.
			get
			{
				int rangeMin = Parent.IoMap.GetMinimum("VMVol");
				int rangeMax = Parent.IoMap.GetMaximum("VMVol");
				if (rangeMin > rangeMax)
					return rangeMin - phoneVoiceLevel;
				else
					return phoneVoiceLevel;
			}
			set
			{
				int rangeMin = Parent.IoMap.GetMinimum("VMVol");
				int rangeMax = Parent.IoMap.GetMaximum("VMVol");
				if (rangeMin > rangeMax)
					phoneVoiceLevel = rangeMin - value;
				else
					phoneVoiceLevel = value;
			}
		}

		/// <summary>
		/// Raw value for the "playspeed" byte, edited through VoiceMenuSpeedDisplay.
		/// </summary>
		private int voiceMenuSpeed;
		[Browsable(false)]
		[XmlAttribute]
		public int VoiceMenuSpeed
		{
			get { return voiceMenuSpeed; }
			set { voiceMenuSpeed = value; }
		}
		[SRDescription("_VoiceMenuSpeed")]
		[SRCategory("VoiceProperties")]
		[SRDisplayName("VoiceMenuSpeed")]
		[SortedProperty(3)]
		[TrackBarSettings(1, 1, 1)]
		[PropertyFeel("trackbar")]
		[XmlIgnore]
		public int VoiceMenuSpeedDisplay
		{
			// Same flipping as KeypadVoiceLevelDisplay, using the "playspeed" range.
			get
			{
				int rangeMin = Parent.IoMap.GetMinimum("playspeed");
				int rangeMax = Parent.IoMap.GetMaximum("playspeed");
				if (rangeMin > rangeMax)
					return rangeMin - voiceMenuSpeed;
				else
					return voiceMenuSpeed;
			}
			set
			{
				int rangeMin = Parent.IoMap.GetMinimum("playspeed");
				int rangeMax = Parent.IoMap.GetMaximum("playspeed");
				if (rangeMin > rangeMax)
					voiceMenuSpeed = rangeMin - value;
				else
					voiceMenuSpeed = value;
			}
		}

		/// <summary>
		/// Its image byte is read and written only when DspType is 1; the filter attribute names
		/// the same property and value.
		/// </summary>
		private int messageSpeed = 1;
		[SRCategory("VoiceProperties")]
		[XmlAttribute]
		[SRDisplayName("MessageSpeed")]
		[SRDescription("_MessageSpeed")]
		[SortedProperty(4)]
		[TrackBarSettings(1, 1, 1)]
		[PropertyFeel("trackbar")]
		[DynamicPropertyFilter("DspType", "1")]
		public int MessageSpeed
		{
			get { return messageSpeed; }
			set { messageSpeed = value; }
		}

		private int recordLevel;
		[XmlAttribute]
		[SRCategory("VoiceProperties")]
		[SRDisplayName("RecordLevel")]
		[SRDescription("_RecordLevel")]
		[SortedProperty(5)]
		[TrackBarSettings(1, 1, 1)]
		[PropertyFeel("trackbar")]
		public int RecordLevel
		{
			get { return recordLevel; }
			set { recordLevel = value; }
		}

		/// <summary>
		/// Exposed as PhoneIntercomVoiceLevel and stored at "vstationlevel"; ToCCL writes it as
		/// DSVoiceLevel.
		/// </summary>
		private int remotePhoneToIntercomInputGain;
		[TrackBarSettings(1, 1, 1)]
		[SRDisplayName("RemotePhoneToIntercomInputGain")]
		[SRDescription("_RemotePhoneToIntercomInputGain")]
		[SortedProperty(6)]
		[SRCategory("VoiceProperties")]
		[PropertyFeel("trackbar")]
		[XmlAttribute]
		public int PhoneIntercomVoiceLevel
		{
			get { return remotePhoneToIntercomInputGain; }
			set { remotePhoneToIntercomInputGain = value; }
		}

		private int recordQuality;
		[SRCategory("VoiceProperties")]
		[SRDisplayName("RecordQuality")]
		[SRDescription("_RecordQuality")]
		[SortedProperty(7)]
		[TrackBarSettings(1, 1, 1)]
		[PropertyFeel("trackbar")]
		[DynamicPropertyFilter("DspType", "1")]
		[XmlAttribute]
		public int RecordQuality
		{
			get { return recordQuality; }
			set { recordQuality = value; }
		}
		#endregion

		public Voice()
		{
		}

		public Voice(Configuration parent)
			: base(parent)
		{
		}

		public static string GetHeading()
		{
			return SR.GetString("VoiceSettings");
		}

		/// <summary>
		/// Writes the stored raw values, not the Display values; OffWordNumber is not a Voice field
		/// but the vocabulary number of the modules' zone-off word.
		/// </summary>
		public override string ToCCL()
		{
			StringBuilder builder = new StringBuilder();
			builder.AppendLine(String.Format("KPVoiceLevel={0}", keypadVoiceLevel));
			builder.AppendLine(String.Format("VoiceMenuVolume={0}", phoneVoiceLevel));
			builder.AppendLine(String.Format("VoiceMenuSpeed={0}", voiceMenuSpeed));
			builder.AppendLine(String.Format("OffWordNumber={0}", parent.Vocabulary.GetWordNumber(parent.Modules.ZoneOffWord)));
			builder.AppendLine(String.Format("RecordLevel={0}", recordLevel));
			builder.AppendLine(String.Format("DSVoiceLevel={0}", remotePhoneToIntercomInputGain));
			if (parent.DspType == 1)
			{
				builder.AppendLine(String.Format("MessageSpeed={0}", messageSpeed));
				builder.AppendLine(String.Format("RecordQuality={0}", recordQuality));
			}
			return builder.ToString();
		}

		public override void Encode()
		{
			// Each value is cast to byte, so anything above 255 wraps; for example, 300 is written
			// as 44.
			parent.Image[parent.IoMap.GetValue("AfmVol")] = (byte)keypadVoiceLevel;
			parent.Image[parent.IoMap.GetValue("VMVol")] = (byte)phoneVoiceLevel;
			parent.Image[parent.IoMap.GetValue("playspeed")] = (byte)voiceMenuSpeed;
			parent.Image[parent.IoMap.GetValue("recordlevel")] = (byte)recordLevel;
			parent.Image[parent.IoMap.GetValue("vstationlevel")] = (byte)remotePhoneToIntercomInputGain;
			if (parent.DspType == 1)
			{
				parent.Image[parent.IoMap.GetValue("msgspeed")] = (byte)messageSpeed;
				parent.Image[parent.IoMap.GetValue("RecordQuality")] = (byte)recordQuality;
			}
		}

		public override void Decode()
		{
			keypadVoiceLevel = parent.Image[parent.IoMap.GetValue("AfmVol")];
			phoneVoiceLevel = parent.Image[parent.IoMap.GetValue("VMVol")];
			voiceMenuSpeed = parent.Image[parent.IoMap.GetValue("playspeed")];
			recordLevel = parent.Image[parent.IoMap.GetValue("recordlevel")];
			// A record level or intercom gain of 255 is read as 0; the other fields keep whatever
			// byte is stored.
			if (recordLevel == 255)
				recordLevel = 0;
			remotePhoneToIntercomInputGain = parent.Image[parent.IoMap.GetValue("vstationlevel")];
			if (remotePhoneToIntercomInputGain == 255)
				remotePhoneToIntercomInputGain = 0;

			// With any other DspType, message speed and record quality keep their current values
			// instead of being read.
			if (parent.DspType == 1)
			{
				messageSpeed = parent.Image[parent.IoMap.GetValue("msgspeed")];
				recordQuality = parent.Image[parent.IoMap.GetValue("RecordQuality")];
			}
		}

		/// <summary>
		/// One single-byte range per setting, in the same order and under the same DspType
		/// condition as Encode.
		/// </summary>
		public override void GetIoMapRange(List<IoMapRange> rangeList)
		{
			rangeList.Add(new IoMapRange(parent.IoMap.GetValue("AfmVol"), 1));
			rangeList.Add(new IoMapRange(parent.IoMap.GetValue("VMVol"), 1));
			rangeList.Add(new IoMapRange(parent.IoMap.GetValue("playspeed"), 1));
			rangeList.Add(new IoMapRange(parent.IoMap.GetValue("recordlevel"), 1));
			rangeList.Add(new IoMapRange(parent.IoMap.GetValue("vstationlevel"), 1));
			if (parent.DspType == 1)
			{
				rangeList.Add(new IoMapRange(parent.IoMap.GetValue("msgspeed"), 1));
				rangeList.Add(new IoMapRange(parent.IoMap.GetValue("RecordQuality"), 1));
			}
		}

		/// <summary>
		/// Names match the property names shown in the grid. Values are the stored raw bytes, even
		/// for the Display properties, and unknown names give an empty string.
		/// </summary>
		public override string GetIoData(string name)
		{
			int idSize = parent.IoMap.GetValue("IDSize");
			switch (name)
			{
				case "KeypadVoiceLevelDisplay":
					return String.Format(
						"({0}) = {1}",
						parent.IoMap.GetValue("AfmVol"),
						keypadVoiceLevel);
				case "PhoneVoiceLevelDisplay":
					return String.Format(
						"({0}) = {1}",
						parent.IoMap.GetValue("VMVol"),
						phoneVoiceLevel);
				case "VoiceMenuSpeedDisplay":
					return String.Format(
						"({0}) = {1}",
						parent.IoMap.GetValue("playspeed"),
						voiceMenuSpeed);
				case "MessageSpeed":
					return String.Format(
						"({0}) = {1}",
						parent.IoMap.GetValue("msgspeed"),
						messageSpeed);
				case "RecordLevel":
					return String.Format(
						"({0}) = {1}",
						parent.IoMap.GetValue("recordlevel"),
						recordLevel);
				case "PhoneIntercomVoiceLevel":
					return String.Format(
						"({0}) = {1}",
						parent.IoMap.GetValue("vstationlevel"),
						remotePhoneToIntercomInputGain);
				case "RecordQuality":
					return String.Format(
						"({0}) = {1}",
						parent.IoMap.GetValue("RecordQuality"),
						recordQuality);
				default:
					return "";
			}
		}
	}
}
