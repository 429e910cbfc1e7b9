/*
 * Maps two kinds of configuration items between editable properties, a CCL text form and the
 * configuration's byte image. CMS holds two account entries, and AlarmType holds one numbered
 * alarm type record plus an optional name slot. Property grid attributes drive editing, while
 * XmlAttribute and XmlIgnore decide what is saved to XML. Encode writes the current properties
 * into parent.Image at addresses looked up in parent.IoMap, Decode reads them back, GetIoMapRange
 * reports the bytes each item occupies, and GetIoData encodes first so its byte dump matches the
 * properties. Format, siren, response and phrase names are stored in the image as list or sentence
 * numbers and turned back into names on decode.
 */
using System;
using System.ComponentModel;
using SmartPropertyGrid = VisualHint.SmartPropertyGrid;

namespace Comfort
{
	/// <summary>
	/// Holds two CMS entries in one fixed table at the IoMap value "cmstable". Each entry is five
	/// bytes: a three-byte packed account code, a voice flag byte and a format number byte.
	/// </summary>
	[Serializable]
	public class CMS : ConfigItem
	{
		/// <summary>
		/// Account codes are kept as integers. The grid validator limits them to 0..999999 so they
		/// fit the six packed digits that Encode writes.
		/// </summary>
		private int cms1AccountCode;
		private bool cms1Voice2Way;
		private int cms2AccountCode;
		private bool cms2Voice2Way;

		[SRSortedCategory("CMS1Properties", 1)]
		[SRDisplayName("AccountCode")]
		[SRDescription("_CMSAccountCode")]
		[SmartPropertyGrid.SortedProperty(1)]
		[SmartPropertyGrid.PropertyValidator(typeof(SmartPropertyGrid.PropertyValidatorMinMax), 0, 999999)]
		[System.Xml.Serialization.XmlAttribute]
		public int CMS1AccountCode
		{
			get { return this.cms1AccountCode; }
			set { this.cms1AccountCode = value; }
		}

		[SRDisplayName("TwoWayVoice")]
		[SRSortedCategory("CMS1Properties", 1)]
		[SRDescription("_CMSTwoWayVoice")]
		[SmartPropertyGrid.SortedProperty(2)]
		[SRPropertyValueDisplayedAs("Yes", "No")]
		[SmartPropertyGrid.PropertyFeel("checkbox")]
		[SmartPropertyGrid.PropertyLook(typeof(SmartPropertyGrid.PropertyCheckboxLook))]
		[System.Xml.Serialization.XmlAttribute]
		public bool CMS1Voice2Way
		{
			get { return this.cms1Voice2Way; }
			set { this.cms1Voice2Way = value; }
		}

		/// <summary>
		/// Raw format name as saved in XML. It is hidden from the grid, which edits it through
		/// CMS1FormatDisplay instead.
		/// </summary>
		[Browsable(false)]
		[System.Xml.Serialization.XmlAttribute]
		public string CMS1Format
		{
			get { return this.cms1Format; }
			set { this.cms1Format = value; }
		}

		[SRDescription("_CMSFormat")]
		[SRDisplayName("Format")]
		[SRSortedCategory("CMS1Properties", 1)]
		[SmartPropertyGrid.SortedProperty(3)]
		[SmartPropertyGrid.PropertyFeel("list")]
		[System.Xml.Serialization.XmlIgnore]
		public string CMS1FormatDisplay
		{
			// Shows the format as "Number - Description" from parent.CMSFormats. A list number of
			// 0 from GetListItemNumber is treated as 1, so the first format is shown, and an empty
			// name shows as an empty string.
			get
			{
				if (this.cms1Format.Length == 0)
					return "";
				else
				{
					int index = ConfigListItem.GetListItemNumber(this.parent.CMSFormats, this.cms1Format);
					if (index == 0)
						index = 1;
					CMSFormat cmsFormat = this.parent.CMSFormats[index - 1];
					return string.Format("{0} - {1}", cmsFormat.Number, cmsFormat.Description);
				}
			}
			// Accepts either the grid's "Number - Description" text or a plain name. With a dash,
			// the text before the first dash is parsed as a list number and the format at that
			// position is stored by name, e.g. "2 - X" stores CMSFormats[1].Name. Text without a
			// dash is stored unchanged.
			set
			{
				string[] values = value.Split('-');
				if (values.Length > 1)
				{
					// int.Parse throws on a non-numeric part before the dash. Surrounding spaces,
					// as in "2 ", are accepted.
					int number = int.Parse(values[0]);
					// Number 0 maps to the first format, matching the getter.
					if (number == 0) number = 1;
					this.cms1Format = this.parent.CMSFormats[number - 1].Name;
				}
				else
				{
					this.cms1Format = value;
				}
			}
		}

		[SRDescription("_CMSAccountCode")]
		[SRSortedCategory("CMS2Properties", 2)]
		[SRDisplayName("AccountCode")]
		[SmartPropertyGrid.SortedProperty(1)]
		[SmartPropertyGrid.PropertyValidator(typeof(SmartPropertyGrid.PropertyValidatorMinMax), 0, 999999)]
		[System.Xml.Serialization.XmlAttribute]
		public int CMS2AccountCode
		{
			get { return this.cms2AccountCode; }
			set { this.cms2AccountCode = value; }
		}

		[SRDescription("_CMSTwoWayVoice")]
		[SRDisplayName("TwoWayVoice")]
		[SRSortedCategory("CMS2Properties", 2)]
		[SmartPropertyGrid.SortedProperty(2)]
		[SRPropertyValueDisplayedAs("Yes", "No")]
		[SmartPropertyGrid.PropertyFeel("checkbox")]
		[SmartPropertyGrid.PropertyLook(typeof(SmartPropertyGrid.PropertyCheckboxLook))]
		[System.Xml.Serialization.XmlAttribute]
		public bool CMS2Voice2Way
		{
			get { return this.cms2Voice2Way; }
			set { this.cms2Voice2Way = value; }
		}

		/// <summary>
		/// Raw name of the second entry's format, saved to XML and edited through
		/// CMS2FormatDisplay.
		/// </summary>
		[Browsable(false)]
		[System.Xml.Serialization.XmlAttribute]
		public string CMS2Format
		{
			get { return this.cms2Format; }
			set { this.cms2Format = value; }
		}

		/// <summary>
		/// Works the same way as CMS1FormatDisplay, but on the second entry's format name.
		/// </summary>
		[SRSortedCategory("CMS2Properties", 1)]
		[System.Xml.Serialization.XmlIgnore]
		[SRDisplayName("Format")]
		[SRDescription("_CMSFormat")]
		[SmartPropertyGrid.SortedProperty(3)]
		[SmartPropertyGrid.PropertyFeel("list")]
		public string CMS2FormatDisplay
		{
			get
			{
				if (this.cms2Format.Length == 0)
					return "";
				else
				{
					int index = ConfigListItem.GetListItemNumber(this.parent.CMSFormats, this.cms2Format);
					if (index == 0)
						index = 1;
					CMSFormat cmsFormat = this.parent.CMSFormats[index - 1];
					return string.Format("{0} - {1}", cmsFormat.Number, cmsFormat.Description);
				}
			}
			set
			{
				string[] values = value.Split('-');
				if (values.Length > 1)
				{
					int number = int.Parse(values[0]);
					if (number == 0) number = 1;
					this.cms2Format = this.parent.CMSFormats[number - 1].Name;
				}
				else
				{
					this.cms2Format = value;
				}
			}
		}

		/// <summary>
		/// Formats start empty, which the display getters return as an empty string.
		/// </summary>
		string cms1Format = "";
		string cms2Format = "";

		/// <summary>
		/// Passes no parent to the base, unlike the other constructor. CMS1FormatDisplay, ToCCL and
		/// the image methods all read this.parent.
		/// </summary>
		public CMS()
		{
		}
		
		public CMS(Configuration parent) : base(parent)
		{
		}
		
		/// <summary>
		/// Heading text looked up through SR.GetString with the key "CMS".
		/// </summary>
		public static string GetHeading()
		{
			return SR.GetString("CMS");
		}

		/// <summary>
		/// Writes one key=value line per value, seven lines in all. The voice flags are written as
		/// Yes/No and the formats as raw names. CMSDelay is taken from the parent's Dialling
		/// settings rather than from this item.
		/// </summary>
		public override string ToCCL()
		{
			System.Text.StringBuilder cclLine = new System.Text.StringBuilder();

			cclLine.AppendLine(string.Format("CMS1AccountCode={0}", this.cms1AccountCode));
			cclLine.AppendLine(string.Format("CMS1Voice2Way={0}", this.cms1Voice2Way ? "Yes" : "No"));
			cclLine.AppendLine(string.Format("CMS1Format={0}", this.cms1Format));
			cclLine.AppendLine(string.Format("CMS2AccountCode={0}", this.cms2AccountCode));
			cclLine.AppendLine(string.Format("CMS2Voice2Way={0}", this.cms2Voice2Way ? "Yes" : "No"));
			cclLine.AppendLine(string.Format("CMS2Format={0}", this.cms2Format));
			cclLine.AppendLine(string.Format("CMSDelay={0}", this.parent.Dialling.CmsDelay));
			return cclLine.ToString();
		}

		/// <summary>
		/// Writes both entries into parent.Image starting at "cmstable". Each account code becomes
		/// six decimal digits packed two per byte, least significant digit first in the low nibble.
		/// Leading zeros are replaced by 0xF so that Decode can find where the number ends.
		/// </summary>
		public override void Encode()
		{
			int addr = this.parent.IoMap.GetValue("cmstable");

			// Encode the first CMS
			string accountCode = string.Format("{0:d6}", this.cms1AccountCode);
			byte[] ifvValue = new byte[6];
			// first stays true while only zeros have been seen, and those leading zeros become
			// 0xF. "001234" gives the digits F,F,1,2,3,4, and an account code of 0 gives six 0xF
			// digits.
			bool first = true;
			for (int i = 0; i < 6; i++)
			{
				ifvValue[i] = (byte)(accountCode[i] - '0');
				if (ifvValue[i] != 0) first = false;
				else if ((first) && (ifvValue[i] == 0)) ifvValue[i] = 0xF;
			}

			// Packs from the last digit, so F,F,1,2,3,4 gives the bytes 0x34, 0x12, 0xFF. Even i
			// assigns the byte, clearing its old value, before odd i ORs in the high nibble, so
			// this order matters.
			for (int i = 0; i < 6; i++)
			{
				byte b = ifvValue[5 - i];		// Digit value 0-0xf
				if ((i & 1) == 0)
					this.parent.Image[addr + (i / 2)] = b;
				else
					this.parent.Image[addr + (i / 2)] |= (byte)(b << 4);
			}
			// Byte 3 holds the voice flag as 1 or 0, and byte 4 holds the format's list number
			// from parent.CMSFormats.
			this.parent.Image[addr + 3] = (byte)(this.cms1Voice2Way ? 1 : 0);
			this.parent.Image[addr + 4] = (byte)ConfigListItem.GetListItemNumber(this.parent.CMSFormats, this.cms1Format);
			// Moves to the second five-byte entry.
			addr += 5;

			// Encode the second CMS
			accountCode = string.Format("{0:d6}", this.cms2AccountCode);
			first = true;
			for (int i = 0; i < 6; i++)
			{
				ifvValue[i] = (byte)(accountCode[i] - '0');
				if (ifvValue[i] != 0) first = false;
				else if ((first) && (ifvValue[i] == 0)) ifvValue[i] = 0xF;
			}

			for (int i = 0; i < 6; i++)
			{
				byte b = ifvValue[5 - i];		// Digit value 0-0xf
				if ((i & 1) == 0)
					this.parent.Image[addr + (i / 2)] = b;
				else
					this.parent.Image[addr + (i / 2)] |= (byte)(b << 4);
			}
			this.parent.Image[addr + 3] = (byte)(this.cms2Voice2Way ? 1 : 0);
			this.parent.Image[addr + 4] = (byte)ConfigListItem.GetListItemNumber(this.parent.CMSFormats, this.cms2Format);
		}

		/// <summary>
		/// Reverses Encode for both entries at "cmstable", reading the same five-byte layout.
		/// </summary>
		public override void Decode()
		{
			int addr = this.parent.IoMap.GetValue("cmstable");

			// Decode the first CMS
			System.Text.StringBuilder account = new System.Text.StringBuilder();
			// Reads nibbles in the order Encode wrote them, low digit first, and stops at the
			// first 0xF. Each digit is inserted at the front, so the string ends up most
			// significant first: the bytes 0x34, 0x12, 0xFF give "1234".
			for (int i = 0; i < 6; i++)
			{
				byte digit;
				if ((i & 1) == 0)
					digit = (byte)(this.parent.Image[addr + (i / 2)] & 0xf);
				else
					digit = (byte)((this.parent.Image[addr + (i / 2)] >> 4) & 0xf);

				if (digit == 0xf)
					break;

				account.Insert(0, digit.ToString());
			}

			// If no digits were read, the string is empty, TryParse fails and the code stays 0.
			// This matches how Encode stores 0 as all 0xF.
			this.cms1AccountCode = 0;
			int.TryParse(account.ToString(), out this.cms1AccountCode);
			this.cms1Voice2Way = (this.parent.Image[addr + 3] != 0);
			int fnum = this.parent.Image[addr + 4];
			// The stored list number is turned back into a format name.
			this.cms1Format = ConfigListItem.GetListItemName(this.parent.CMSFormats, fnum);
			addr += 5;

			// Decode the second CMS
			account.Length = 0;
			for (int i = 0; i < 6; i++)
			{
				byte digit;
				if ((i & 1) == 0)
					digit = (byte)(this.parent.Image[addr + (i / 2)] & 0xf);
				else
					digit = (byte)((this.parent.Image[addr + (i / 2)] >> 4) & 0xf);

				if (digit == 0xf)
					break;

				account.Insert(0, digit.ToString());
			}

			this.cms2AccountCode = 0;
			int.TryParse(account.ToString(), out this.cms2AccountCode);
			this.cms2Voice2Way = (this.parent.Image[addr + 3] != 0);
			fnum = this.parent.Image[addr + 4];
			this.cms2Format = ConfigListItem.GetListItemName(this.parent.CMSFormats, fnum);
		}

		/// <summary>
		/// Reports the whole ten-byte table as one range.
		/// </summary>
		public override void GetIoMapRange(System.Collections.Generic.List<IoMapRange> rangeList)
		{
			rangeList.Add(new IoMapRange(this.parent.IoMap.GetValue("cmstable"), IoMapValueCMSTableLength));
		}

		/// <summary>
		/// Calls Encode first, which writes into parent.Image, so the dump reflects the current
		/// properties. The output looks like "(addr) = b0,b1,...,b9" and covers all ten table
		/// bytes.
		/// </summary>
		public override string GetIoData(string name)
		{
			System.Text.StringBuilder ioData = new System.Text.StringBuilder();
			Encode();
			int addr = this.parent.IoMap.GetValue("cmstable");
			ioData.Append(string.Format("({0}) = {1}", addr, parent.Image[addr++]));
			for (int i = 0; i < (IoMapValueCMSTableLength - 1); i++)
			{
				ioData.Append(string.Format(",{0}", this.parent.Image[addr++]));
			}
			return ioData.ToString();
		}

		#region Private Constants

		/// <summary>
		/// Each entry has three packed account bytes plus the voice and format bytes, five in all,
		/// so the table is 2 * 5 = 10 bytes.
		/// </summary>
		const int IoMapValueCMSTableLength			= 2 * ((3 * sizeof(byte)) + (2 * sizeof(byte)));  /* Two entries, each with Format and Voice */

		#endregion // Private Constants

	}

	/// <summary>
	/// One numbered alarm type. Its fixed record in the "AlarmTStart" table holds siren, strobe and
	/// dial-out bits, a phrase number, a response number, a dial index mask, report and restore
	/// codes, a state-and-flags byte and a class code. When the IoMap defines "alarmtexttab", its
	/// name also has a fixed-width text slot.
	/// </summary>
	[Serializable]
	public class AlarmType : ConfigListItem
	{
		/// <summary>
		/// State values fit in the low two bits of the flags byte, and Decode masks with 3.
		/// </summary>
		public enum AlarmState
		{
			Idle = 0,
			Trouble,
			Alert,
			Alarm,
		}

		/// <summary>
		/// One bit per dial index 1 to 8. The whole set fits in one image byte, and ToCCL lists the
		/// set bits as "1+3" and so on.
		/// </summary>
		[Flags]
		public enum DialIndices
		{
			D1 = 1,
			D2 = 2,
			D3 = 4,
			D4 = 8,
			D5 = 16,
			D6 = 32,
			D7 = 64,
			D8 = 128
		}

		/// <summary>
		/// Bit masks into the image record. Dialout and Strobe share the first byte with the siren
		/// number, while DialDelay, BellDelay and Repuser belong to the flags byte. Strobe and Arm
		/// have the same value, 64.
		/// </summary>
		enum Bit
		{
			Dialout = 128,
			Strobe = 64,
			Arm = 64,
			BellDelay = 32,
			DialDelay = 16,
			Repuser = 8
		}

		/// <summary>
		/// responseName is null when no response is set, and ResponseName shows that case as the
		/// text "NullResponse".
		/// </summary>
		private string responseName;
		private string sirenTypeName;

		private bool dialOut = false;

		private DialIndices dialIndex = 0;
		
		private bool dialDelay = false;
		
		/// <summary>
		/// alarmPhraseNumber is what the image and XML carry. alarmPhrase only holds text set while
		/// there is no vocabulary, for Fixup to convert later.
		/// </summary>
		private int alarmPhraseNumber = 0;
		private string alarmPhrase = "";

		private bool strobe = false;

		private bool sirenDelay = false;
		
		private AlarmState state = AlarmState.Idle;

		/// <summary>
		/// Report and restore codes are kept as hex text, which Encode parses to one byte each. The
		/// grid validator limits classCode to 0..15.
		/// </summary>
		string   reportCode = "00";
		string   restoreCode = "00";
		int	     classCode = 0;

		/// <summary>
		/// baseNumber 1 means the item numbered 1 uses the first record and the first text slot in
		/// the image.
		/// </summary>
		public AlarmType()
		{
			this.baseNumber = 1;
			this.mayBeReferenced = true;
		}
		
		public AlarmType(Configuration parent, string name) : base(parent, name)
		{
			this.baseNumber = 1;
			this.mayBeReferenced = true;
		}

		/// <summary>
		/// Builds one comma-separated CCL line. DialIndex and DialDelay appear only when dial-out
		/// is on, Response is left out for "NullResponse", and SirenType is left out when empty.
		/// The phrase is written as its sentence number.
		/// </summary>
		public override string ToCCL()
		{
			System.Text.StringBuilder cclLine = new System.Text.StringBuilder();
			cclLine.Append(string.Format("AlarmType={0}", this.name));
			cclLine.Append(string.Format(", Dialout={0}", this.dialOut ? "Yes" : "No"));
			if (this.dialOut)
			{
				cclLine.Append(", DialIndex=");
				// Lists each set bit as its 1-based index, joined by '+'. For dialIndex D1|D3 (5)
				// this writes "DialIndex=1+3"; a '+' is added only when the previous character is
				// not the '='.
				for (int i = 0; i < 8; i++)
				{
					if ((((byte)this.dialIndex) & (1 << i)) != 0)
					{
						if (cclLine[cclLine.Length - 1] != '=')
							cclLine.Append("+");
						cclLine.Append((i + 1).ToString());
					}
				}
				cclLine.Append(string.Format(", DialDelay={0}", this.dialDelay ? "Yes" : "No"));
			}
			cclLine.Append(string.Format(", CmsReportCode={0}", this.reportCode));
			cclLine.Append(string.Format(", CmsRestoreCode={0}", this.restoreCode));
			cclLine.Append(string.Format(", ClassCode={0}", this.classCode));
			if (this.ResponseName != "NullResponse")
				cclLine.Append(string.Format(", Response={0}", this.responseName));
			// AlarmPhrase reads the sentence text for the stored number, and GetSentenceNumber
			// turns that text back into a number.
			cclLine.Append(string.Format(", Phrase={0}", this.parent.Vocabulary.GetSentenceNumber(this.AlarmPhrase)));
			cclLine.Append(string.Format(", Strobe={0}", this.strobe ? "Yes" : "No"));
			if (!string.IsNullOrEmpty(this.sirenTypeName))
				cclLine.Append(string.Format(", SirenType={0}", this.sirenTypeName));
			cclLine.Append(string.Format(", SirenDelay={0}", this.sirenDelay ? "Yes" : "No"));
			cclLine.Append(string.Format(", AlarmState={0}", this.state.ToString()));
			cclLine.AppendLine();
			return cclLine.ToString();
		}

		/// <summary>
		/// Read-only in the grid. Together with baseNumber, the number decides where GetAddress and
		/// the text slot point.
		/// </summary>
		[SRCategory("AlarmTypeProperties")]
		[System.Xml.Serialization.XmlAttribute]
		[SRDisplayName("Number")]
		[SRListName("NumberShort")]
		[SRDescription("AlarmTypeNumber")]
		[ReadOnly(true)]
		[SmartPropertyGrid.SortedProperty(1)]
		public override int Number
		{
			get { return this.number; }
			set { this.number = value; }
		}

		[SRCategory("AlarmTypeProperties")]
		[System.Xml.Serialization.XmlAttribute]
		[SRDisplayName("Name")]
		[SRDescription("AlarmTypeName")]
		[SmartPropertyGrid.SortedProperty(2)]
		[SmartPropertyGrid.PropertyValidator(typeof(PropertyValidatorName))]
		public override string Name
		{
			get { return this.name; }
			set { this.name = value; }
		}

		[SmartPropertyGrid.PropertyLook(typeof(SmartPropertyGrid.PropertyCheckboxLook))]
		[SmartPropertyGrid.PropertyFeel("checkbox")]
		[SRCategory("AlarmTypeProperties")]
		[SRDisplayName("DialOut")]
		[SRListName("DialoutShort")]
		[SRDescription("_DialOut")]
		[DynamicPropertyFilter("ShowFull", "True")]
		[ListableIf("ShowFull")]
		[SmartPropertyGrid.SortedProperty(3)]
		[SRPropertyValueDisplayedAs("Yes", "No")]
		[System.Xml.Serialization.XmlAttribute]
		public bool DialOut
		{
			get { return this.dialOut; }
			set	{this.dialOut = value;}
		}

		[SRCategory("AlarmTypeProperties")]
		[System.Xml.Serialization.XmlIgnore]
		[SRDisplayName("DialIndex")]
		[SRDescription("_DialIndex")]
		[DynamicPropertyFilter("ShowFull", "True")]
		[ListableIf("ShowFull")]
		[SmartPropertyGrid.SortedProperty(4)]
		[SmartPropertyGrid.PropertyLook(typeof(SmartPropertyGrid.PropertyCheckboxLook))]
		[SmartPropertyGrid.PropertyFeel("checkbox")]
		[SRPropertyValueDisplayedAs("1", "2", "3", "4", "5", "6", "7", "8")]
		public DialIndices DialIndex
		{
			get	{return this.dialIndex;}
			set	{this.dialIndex = value;}
		}

		/// <summary>
		/// DialIndex is XmlIgnore, so the XML keeps the dial index flags as a plain integer through
		/// this hidden property.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute]
		[Browsable(false)]
		public int DialIndexInt
		{
			get {return (int)this.dialIndex;}
			set	{this.dialIndex = (DialIndices)value;}
		}

		[SmartPropertyGrid.PropertyLook(typeof(SmartPropertyGrid.PropertyCheckboxLook))]
		[SRCategory("AlarmTypeProperties")]
		[SRDisplayName("DialDelay")]
		[SRListName("DialDelayShort")]
		[SRDescription("_DialDelay")]
		[DynamicPropertyFilter("ShowFull", "True")]
		[ListableIf("ShowFull")]
		[SmartPropertyGrid.SortedProperty(5)]
		[SRPropertyValueDisplayedAs("Yes", "No")]
		[SmartPropertyGrid.PropertyFeel("checkbox")]
		[System.Xml.Serialization.XmlAttribute]
		public bool DialDelay
		{
			get {return this.dialDelay;}
			set	{this.dialDelay = value;}
		}
		
		[SRCategory("AlarmTypeProperties")]
		[Editor(typeof(ResponseNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[SmartPropertyGrid.SortedProperty(6)]
		[SRListName("Response")]
		[SRDescription("_AlarmTypeResponse")]
		[SmartPropertyGrid.UITypeEditorTextBoxVisibility(false)]
		[System.Xml.Serialization.XmlAttribute]
		[SRDisplayName("ResponseName")]
		public string ResponseName
		{
			// null and the text "NullResponse" are interchangeable: the getter shows null as that
			// text, and the setter stores that text as null. ToCCL and ResponseNameSpecified rely
			// on this to spot the no-response case.
			get { if (this.responseName == null) return "NullResponse"; else return this.responseName; }
			set { if (value == "NullResponse") this.responseName = null; else this.responseName = value; }
		}

		/// <summary>
		/// Follows XmlSerializer's Specified convention: while this is false, the ResponseName
		/// attribute is left out of the XML. The empty setter lets deserialization assign it
		/// without effect.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		[Browsable(false)]
		public bool ResponseNameSpecified
		{
			get { return this.responseName != null; }
			set { }
		}

		[System.Xml.Serialization.XmlAttribute]
		[Browsable(false)]
		public int AlarmPhraseNumber
		{
			get { return this.alarmPhraseNumber; }
			set { this.alarmPhraseNumber = value; }
		}

		[System.Xml.Serialization.XmlAttribute]
		[SRCategory("AlarmTypeProperties")]
		[SRDisplayName("AlarmPhrase")]
		[SRListName("Phrase")]
		[SRDescription("_AlarmPhrase")]
		[DynamicPropertyFilter("ShowFull", "True")]
		[ListableIf("ShowFull")]
		[SmartPropertyGrid.SortedProperty(7)]
		[SmartPropertyGrid.PropertyFeel("list")]
		public string AlarmPhrase
		{
			// Reads the phrase text through the parent's vocabulary, so the getter needs a parent
			// that has a Vocabulary.
			get { return parent.Vocabulary.GetSentence(this.alarmPhraseNumber); }
			// With no parent or vocabulary, as during an XML load, the text is kept in alarmPhrase
			// for Fixup to convert later. Otherwise it is stored straight away as a sentence
			// number.
			set
			{
				/* Ignore this assignment in a deserialize operation. */
				if ((this.parent == null) || (this.parent.Vocabulary == null))
					alarmPhrase = value;
				else
					this.alarmPhraseNumber = parent.Vocabulary.GetSentenceNumber(value);
			}
		}

		[ListableIf("ShowFull")]
		[SRDisplayName("Strobe")]
		[SRDescription("_Strobe")]
		[SRPropertyValueDisplayedAs("Yes", "No")]
		[DynamicPropertyFilter("ShowFull", "True")]
		[SRCategory("AlarmTypeProperties")]
		[SmartPropertyGrid.SortedProperty(8)]
		[SmartPropertyGrid.PropertyFeel("checkbox")]
		[SmartPropertyGrid.PropertyLook(typeof(SmartPropertyGrid.PropertyCheckboxLook))]
		[System.Xml.Serialization.XmlAttribute]
		public bool Strobe
		{
			get { return this.strobe;}
			set	{this.strobe = value;}
		}

		[SRCategory("AlarmTypeProperties")]
		[SRDisplayName("SirenTypeName")]
		[SRListName("SirenType")]
		[SRDescription("_SirenType")]
		[DynamicPropertyFilter("ShowFull", "True")]
		[ListableIf("ShowFull")]
		[SmartPropertyGrid.SortedProperty(9)]
		[SmartPropertyGrid.PropertyFeel("list")]
		[System.Xml.Serialization.XmlAttribute]
		public string SirenTypeName
		{
			get { return this.sirenTypeName; }
			set { this.sirenTypeName = value; }
		}

		[SRDescription("_SirenDelay")]
		[SRCategory("AlarmTypeProperties")]
		[SRDisplayName("SirenDelay")]
		[SRListName("SirenDelayShort")]
		[DynamicPropertyFilter("ShowFull", "True")]
		[ListableIf("ShowFull")]
		[SmartPropertyGrid.SortedProperty(10)]
		[SRPropertyValueDisplayedAs("Yes", "No")]
		[SmartPropertyGrid.PropertyFeel("checkbox")]
		[SmartPropertyGrid.PropertyLook(typeof(SmartPropertyGrid.PropertyCheckboxLook))]
		[System.Xml.Serialization.XmlAttribute]
		public bool SirenDelay
		{
			get {return this.sirenDelay;}
			set	{this.sirenDelay = value;}
		}
		
		[SmartPropertyGrid.SortedProperty(11)]
		[SRCategory("AlarmTypeProperties")]
		[SRDisplayName("State")]
		[SRDescription("_AlarmState")]
		[SRPropertyValueDisplayedAs("Idle", "Trouble", "Alert", "Alarm")]
		[DynamicPropertyFilter("ShowFull", "True")]
		[ListableIf("ShowFull")]
		[System.Xml.Serialization.XmlAttribute]
		public AlarmState State
		{
			get {return this.state;}
			set	{this.state = value;}
		}

		[SRCategory("AlarmTypeProperties")]
		[SRDisplayName("ReportCode")]
		[SRListName("Report")]
		[SRDescription("_AlarmReportCode")]
		[DynamicPropertyFilter("ShowFull", "True")]
		[ListableIf("ShowFull")]
		[SmartPropertyGrid.SortedProperty(12)]
		[SmartPropertyGrid.PropertyValidator(typeof(PropertyValidatorMinMaxHex), 0, 0xff)]
		[System.Xml.Serialization.XmlAttribute]
		public string ReportCode
		{
			get { return this.reportCode; }
			set { this.reportCode = value; }
		}

		[SRCategory("AlarmTypeProperties")]
		[SRDisplayName("RestoreCode")]
		[SRListName("Restore")]
		[SRDescription("_AlarmRestoreCode")]
		[DynamicPropertyFilter("ShowFull", "True")]
		[ListableIf("ShowFull")]
		[SmartPropertyGrid.SortedProperty(13)]
		[SmartPropertyGrid.PropertyValidator(typeof(PropertyValidatorMinMaxHex), 0, 0xff)]
		[System.Xml.Serialization.XmlAttribute]
		public string RestoreCode
		{
			get {return this.restoreCode;}
			set	{this.restoreCode = value;}
		}

		[SRCategory("AlarmTypeProperties")]
		[SRDisplayName("ClassCode")]
		[SRListName("Class")]
		[SRDescription("_AlarmClassCode")]
		[DynamicPropertyFilter("ShowFull", "True")]
		[ListableIf("ShowFull")]
		[SmartPropertyGrid.SortedProperty(14)]
		[SmartPropertyGrid.PropertyFeel("editupdown")]
		[SmartPropertyGrid.PropertyValidator(typeof(SmartPropertyGrid.PropertyValidatorMinMax), 0, 15)]
		[System.Xml.Serialization.XmlAttribute]
		public int ClassCode
		{
			get {return this.classCode;}
			set	{this.classCode = value;}
		}

		/// <summary>
		/// Writes this item's record at GetAddress. The first byte ORs the siren list number with
		/// the Strobe and Dialout bits, so siren numbers must stay below 0x20 for Decode's 0x1F
		/// mask to read them back.
		/// </summary>
		public override void Encode()
		{
			int addr = GetAddress();

			// Get the siren type number
			int siren = GetListItemNumber(this.parent.SirenTypes, this.sirenTypeName);

			this.parent.Image[addr++] = (byte)((int)siren | (this.strobe ? (int)Bit.Strobe : 0) | (this.dialOut ? (int)Bit.Dialout : 0));
            this.parent.Image[addr++] = (byte)this.AlarmPhraseNumber;

			int responseNumber = GetListItemNumber(this.parent.Responses, this.ResponseName);
			// StoreResponseNumber writes the response number and returns the address after it. The
			// record size allows two bytes for it when TwoByteResponses is set and one byte
			// otherwise.
			addr = this.parent.StoreResponseNumber(addr, responseNumber);

            this.parent.Image[addr++] = (byte)this.dialIndex;
			// Each code is parsed as hex, e.g. "1A" becomes 0x1A. TryParse writes straight into
			// the image and leaves 0 there if the text does not parse.
			byte.TryParse(this.reportCode, System.Globalization.NumberStyles.AllowHexSpecifier, null, out this.parent.Image[addr++]);
			byte.TryParse(this.restoreCode, System.Globalization.NumberStyles.AllowHexSpecifier, null, out this.parent.Image[addr++]);
			// In the flags byte, the state takes bits 0 and 1, 0x10 marks dial delay and 0x20
			// marks siren delay. 0x40 and Repuser (8) are always set. Decode reads 0x10 and 0x20
			// back through Bit.DialDelay and Bit.BellDelay.
			this.parent.Image[addr++] = (byte)((int)this.state | (this.DialDelay ? 0x10 : 0) | (this.SirenDelay ? 0x20 : 0) | 0x40 | (int)Bit.Repuser);
			this.parent.Image[addr] = (byte)classCode;

            // Each item owns numalarmchars bytes at alarmtexttab, indexed the same way as its
            // record. Names longer than the slot are cut to fit.
            if (parent.IoMap.Defined("alarmtexttab"))
            {
                int maxChars = parent.IoMap.GetValue("numalarmchars");
                addr = parent.IoMap.GetValue("alarmtexttab") + ((this.number - this.baseNumber) * (maxChars));
                string s = this.name;
                if (s.Length > maxChars)
                    s = s.Substring(0, maxChars);
                byte[] chars = System.Text.Encoding.ASCII.GetBytes(s);
                Array.Copy(chars, 0, this.parent.Image, addr, chars.Length);
            }
		}

		/// <summary>
		/// Encodes every alarm type in the configuration, in array order.
		/// </summary>
		public static void Encode(Configuration configuration)
		{
			for (int i = 0; i < configuration.AlarmTypes.Length; i++)
			{
				configuration.AlarmTypes[i].Encode();
			}
		}

		/// <summary>
		/// Reads the record at GetAddress in the same layout that Encode writes.
		/// </summary>
		public override void Decode()
		{
			int addr = GetAddress();

			// Get the siren type
			int sirenNumber = this.parent.Image[addr] & 0x1F;
			this.sirenTypeName = ConfigListItem.GetListItemName(this.parent.SirenTypes, sirenNumber);
			this.strobe = (((this.parent.Image[addr] & (int)Bit.Strobe) != 0) ? true : false);
			this.dialOut = (((this.parent.Image[addr++] & (int)Bit.Dialout) != 0) ? true : false);

			this.alarmPhraseNumber = this.parent.Image[addr++];

			int responseNumber;
			// GetResponseNumber reads the response number and returns the next address, mirroring
			// StoreResponseNumber.
			addr = this.parent.GetResponseNumber(addr, out responseNumber);
			this.responseName = GetListItemName(this.parent.Responses, responseNumber);

			this.DialIndex = (DialIndices)this.parent.Image[addr++];
			// Codes come back as two uppercase hex digits, e.g. 0x1A gives "1A".
			this.ReportCode = string.Format("{0:X2}", this.parent.Image[addr++]);
			this.RestoreCode = string.Format("{0:X2}", this.parent.Image[addr++]);
			// Only the low two bits give the state. Both delay bits are read from the same byte
			// before addr moves on.
			this.State = (AlarmState)(this.parent.Image[addr] & 3);
			this.DialDelay = ((this.parent.Image[addr] & (int)Bit.DialDelay) != 0) ? true : false;
			this.SirenDelay = ((this.parent.Image[addr++] & (int)Bit.BellDelay) != 0) ? true : false;
			// The class code keeps the low four bits, matching its 0..15 range.
			this.ClassCode = (((this.parent.Image[addr]) & 0x0F));

            // Rebuilds the name from its slot and stops at 0xFF. It skips bytes outside '-'..'z',
            // anything that is not a letter, digit, '-' or '_', and a non-letter in the first
            // byte. The name is replaced only if at least one character survives, so an empty slot
            // keeps the current name.
            if (parent.IoMap.Defined("alarmtexttab"))
            {
                int maxChars = parent.IoMap.GetValue("numalarmchars");
                addr = parent.IoMap.GetValue("alarmtexttab") + ((this.number - this.baseNumber) * (maxChars));

                System.Text.StringBuilder s = new System.Text.StringBuilder();
                for (int i = 0; i < maxChars; i++)
                {
                    char c = (char)this.parent.Image[addr + i];
                    if (c == 0xff)
                        break;		// End of name has been reached
                    if ((c < '-') || (c > 'z'))
                        continue;
                    if (i == 0)
                    {
                        if (!char.IsLetter(c))
                            continue;
                    }

                    if (!(char.IsLetterOrDigit(c) || (c == '-') || (c == '_')))
                        continue;

                    s.Append(c);
                }
                if (s.Length > 0)
                    this.name = s.ToString();
            }
		}

		/// <summary>
		/// Decodes every alarm type in the configuration, in array order.
		/// </summary>
		public static void Decode(Configuration configuration)
		{
			for (int i = 0; i < configuration.AlarmTypes.Length; i++)
			{
				configuration.AlarmTypes[i].Decode();
			}
		}

		/// <summary>
		/// Reports up to two ranges: AlarmTCount records of 7 bytes plus one or two response bytes,
		/// and, if the text table is defined, AlarmTCount slots of numalarmchars bytes. For
		/// example, 10 alarm types with one-byte responses take 80 bytes of records.
		/// </summary>
		public override void GetIoMapRange(System.Collections.Generic.List<IoMapRange> rangeList)
		{
			rangeList.Add(new IoMapRange(this.parent.IoMap.GetValue("AlarmTStart"), this.parent.IoMap.GetValue("AlarmTCount") * (IoMapValueAlarmTStartLength + (this.parent.TwoByteResponses ? 2 : 1))));
            if (parent.IoMap.Defined("alarmtexttab"))
                rangeList.Add(new IoMapRange(this.parent.IoMap.GetValue("alarmtexttab"), parent.IoMap.GetValue("AlarmTCount") * parent.IoMap.GetValue("numalarmchars")));
		}

		/// <summary>
		/// Encodes first, then shows the record's address and its first five bytes. C# evaluates
		/// the addr++ arguments left to right, so the bytes come out in image order.
		/// </summary>
		public override string GetIoData(string name)
		{
			System.Text.StringBuilder ioData = new System.Text.StringBuilder();
			Encode();
			int addr = GetAddress();
            ioData.Append(string.Format("({0}) = {1},{2},{3},{4},{5}", addr, this.parent.Image[addr++], this.parent.Image[addr++], this.parent.Image[addr++], this.parent.Image[addr++], this.parent.Image[addr++]));

            // Lists the name's character codes and adds 255 after the name when it is shorter than
            // the slot. A name that fills the whole slot gets no 255.
            if (parent.IoMap.Defined("alarmtexttab"))
            {
                int maxChars = parent.IoMap.GetValue("numalarmchars");
                addr = parent.IoMap.GetValue("alarmtexttab") + ((this.number - this.baseNumber) * (maxChars));
                ioData.Append(string.Format("; ({0}) = ", addr));
                for (int i = 0; i < maxChars; i++)
                {
                    if (i > 0)
                        ioData.Append(",");
                    if (i < this.name.Length)
                    {
                        ioData.Append(((byte)this.name[i]).ToString());
                    }
                    else
                    {
                        ioData.Append("255");
                        break;
                    }
                }
            }

			return ioData.ToString();
		}

		/// <summary>
		/// The record address is AlarmTStart plus (number - baseNumber) records of 7 bytes plus 1
		/// or 2 response bytes. With one-byte responses, alarm type 3 starts at AlarmTStart + 16.
		/// </summary>
		int GetAddress()
		{
			return this.parent.IoMap.GetValue("AlarmTStart") + ((this.number - this.baseNumber) * (IoMapValueAlarmTStartLength + (this.parent.TwoByteResponses ? 2 : 1)));
		}

		#region Static Methods

		/// <summary>
		/// Looks up an item by number through GetListItem and casts it to AlarmType.
		/// </summary>
		public static AlarmType GetItem(AlarmType[] itemList, int number)
		{
			return (AlarmType)GetListItem(itemList, number);
		}

		/// <summary>
		/// Heading text looked up through SR.GetString with the key "AlarmTypes".
		/// </summary>
		public static string GetHeading()
		{
			return SR.GetString("AlarmTypes");
		}

		/// <summary>
		/// Gives a sentence number to each alarm type whose phrase arrived as text while no
		/// vocabulary existed, using the configuration's vocabulary. Items that already have a
		/// nonzero number are left alone.
		/// </summary>
		public static void Fixup(Configuration configuration)
		{
            AlarmType[] alarmTypes = configuration.AlarmTypes;

            for (int i = 0; i < alarmTypes.Length; i++)
            {
                AlarmType alarmType = alarmTypes[i];

                // Attempt to re-encode Alarm Phrase Number if originally it was as the string
                if (alarmType.alarmPhraseNumber == 0 && !string.IsNullOrEmpty(alarmType.alarmPhrase))
                {
                    alarmType.alarmPhraseNumber = configuration.Vocabulary.GetSentenceNumber(alarmType.alarmPhrase);
                }
            }
		}
		
		#endregion // Static Methods

		#region Private Constants

		/// <summary>
		/// Record size without the response number: 7 bytes for siren/flags, phrase, dial index,
		/// report, restore, flags and class code. The response's 1 or 2 bytes are added wherever
		/// the size is used.
		/// </summary>
		const int IoMapValueAlarmTStartLength		= (3 * sizeof(byte)) + (4 * sizeof(byte));  /* No Format and no Voice Flag */

		#endregion // Private Constants

	}
}
