/*
 * Defines response actions that each convert between three forms: a source-text line, a two-byte
 * code, and properties edited in a property grid. A static Compile builds an action from the
 * tokenised line and the Configuration. Encode writes the action code followed by one operand
 * byte. The static Decode reads that operand from a byte array and advances the caller's index by
 * two, and ToSource rebuilds text ending in DescriptionSuffix. Several actions store a number into
 * a Configuration list (reminders, alarm types, counters, zones) and map it to and from a display
 * name through ConfigListItem, so configuration must be set before those properties or ToSource
 * are used.
 */
using System;
using System.Text;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
	/// <summary>
	/// Selects which message slot a recording is tagged for: greeting, alarm, a mailbox (1 to 8), a
	/// mailbox name (1 to 8) or a reminder. The operand byte packs both the tag type and its number
	/// into disjoint ranges.
	/// </summary>
	[Serializable]
		public class ActionSetMessageTag : ResponseAction
	{
		/// <summary>
		/// First byte of every encoding produced by Encode; the decoder matching this class is
		/// chosen elsewhere from this value.
		/// </summary>
		public static byte ActionCode = 0x60;
    private static string template = "MessageTag {0} +";

		private string description = "";
		private ResponseAction.MessageTagType tagType ;
		/// <summary>
		/// Shared by the Mailbox and MailboxName tag types; kept in 1..8 by Compile, Decode and the
		/// grid validator.
		/// </summary>
		private byte mailboxNumber = 1;
		/// <summary>
		/// Used only when tagType is Reminder; it is an index into configuration.Reminders, not a
		/// name.
		/// </summary>
		private byte reminderNumber = 1;


    [SRDescriptionAttribute("_ActionDescription")]
    [SRCategoryAttribute("SetMessageTagForRecording")]
    [SortedProperty(100)]
    [SRDisplayName("Description")]
		public override string Description
		{
        get { return this.description; }
        set { this.description = value; }
	  }
    [SRDisplayName("TagType")]
    [SRDescriptionAttribute("_SetMessageTagForRecording")]
    [SRCategoryAttribute("SetMessageTagForRecording")]
    [SortedProperty(1)]
		public ResponseAction.MessageTagType TagType
		{
      get {return this.tagType;}
      set { this.tagType = value; }
		}
    
    /// <summary>
    /// DynamicPropertyFilter shows this property only when TagType is Mailbox or MailboxName, so
    /// the grid hides a number that Encode would ignore.
    /// </summary>
    [SortedProperty(2)]
    [DynamicPropertyFilter("TagType", "Mailbox,MailboxName")]
    [SRDisplayName("MailboxNumber")]
    [SRCategoryAttribute("SetMessageTagForRecording")]
    [PropertyFeel("editupdown")]
    [SRDescriptionAttribute("_SetMessageTagForRecording")]
    [PropertyValidator(typeof(PropertyValidatorMinMax), new object[] { (byte)1, (byte)8 })]
    public byte MailboxNumber
    {
      get { return this.mailboxNumber; }
      set { this.mailboxNumber = value; }
    }

    [PropertyFeel("list")]
    [SRDescriptionAttribute("_SetMessageTagForRecording")]
    [DynamicPropertyFilter("TagType", "Reminder")]
    [SortedProperty(3)]
    [SRDisplayName("ReminderName")]
    [SRCategoryAttribute("SetMessageTagForRecording")]
    public string ReminderName
    {
      // Translates the stored number into its configured reminder name and back, so the grid shows
      // a list of names while the byte operand stays numeric; it needs configuration to be
      // assigned first.
      get { return ConfigListItem.GetListItemName(configuration.Reminders, this.reminderNumber); }
      set { this.reminderNumber = (byte)ConfigListItem.GetListItemNumber(configuration.Reminders, value); }
    }

    public override string GetDescriptionId()
    {
      return "SetMessageTagForRecording";
    }

    /// <summary>
    /// parameters[0] names the tag type, compared case-insensitively through ToLower, and
    /// parameters[1] carries the number for the Mailbox, MailboxName and Reminder types. For
    /// example, "mailbox" with "3" yields Mailbox with mailboxNumber 3, while "mailbox" with "9" or
    /// "x" throws with the whole line in the message.
    /// </summary>
    public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
		{
			ActionSetMessageTag action = new ActionSetMessageTag();
      // Set before anything else so the name-based properties and ToSource can reach the reminder
      // list.
      action.configuration = configuration;
			if (parameters[0].ToLower() == "greeting")
			{
				action.tagType = MessageTagType.Greeting;
			}
			else if (parameters[0].ToLower() == "alarm")
			{
				action.tagType = MessageTagType.Alarm;
			}
			else if (parameters[0].ToLower() == "mailbox")
			{
				action.tagType = MessageTagType.Mailbox;
				int mailboxNum;
				if (!Int32.TryParse(parameters[1] , out mailboxNum) || mailboxNum < 1 || mailboxNum > 8)
					throw new Exception(String.Format("Invalid mailbox number: {0}", line));
				action.mailboxNumber = (byte)mailboxNum;
			}
			else if (parameters[0].ToLower() == "reminder")
			{
        action.tagType = MessageTagType.Reminder;
				int reminderNum;
        // The reminder upper bound comes from the configuration's numReminders value rather than a
        // constant, so the accepted range varies with the configuration; Decode uses the same
        // bound.
        if (!Int32.TryParse(parameters[1] , out reminderNum) || reminderNum < 1 || reminderNum > configuration.IoMap.GetValue("numReminders"))
					throw new Exception(String.Format("Invalid reminder number: {0}", line));
				action.reminderNumber = (byte)reminderNum;
			}
			else if (parameters[0].ToLower() == "mailboxname")
			{
				action.tagType = MessageTagType.MailboxName;
				int mailboxNum;
				if (!Int32.TryParse(parameters[1] , out mailboxNum) || mailboxNum < 1 || mailboxNum > 8)
					throw new Exception(String.Format("Invalid mailbox number: {0}", line));
				action.mailboxNumber = (byte)mailboxNum;
			}
			else
			{
				throw new Exception(String.Format("Invalid parameter: {0}", parameters[0]));
			}
			return action;
		}

    /// <summary>
    /// Emits two bytes: the action code and a tag code whose range identifies the tag type.
    /// </summary>
    public override byte[] Encode()
		{
			byte tagCode = 0;
			// Mapping: Greeting is 0x00 and Alarm is 0x40. Mailbox n gives n+0x9F (1 becomes 0xA0,
			// 8 becomes 0xA7), MailboxName n gives n+0x0F (1 becomes 0x10, 8 becomes 0x17), and
			// Reminder n gives n+0x2F (1 becomes 0x30). A tagType that matches no branch keeps
			// tagCode at 0, the same byte as Greeting.
			if (this.tagType == MessageTagType.Greeting)
				tagCode = 0x00;
			else if (this.tagType == MessageTagType.Alarm)
				tagCode = 0x40;
			else if (this.tagType == MessageTagType.Mailbox)
				tagCode = (byte)(this.mailboxNumber + 0x9F);
			else if (this.tagType == MessageTagType.MailboxName)
				tagCode = (byte)(this.mailboxNumber + 0x0F);
			else if (this.tagType == MessageTagType.Reminder)
				tagCode = (byte)(this.reminderNumber + 0x2F);

      byte[] result = new byte[2];
      result[0] = ActionCode;
			result[1] = tagCode;
			return result;
		}

		/// <summary>
		/// Writes the enum name of the tag type and, for numbered types, the number. For example
		/// Mailbox 3 becomes "MessageTag Mailbox 3" plus the description suffix, which Compile
		/// reads back because it matches names case-insensitively.
		/// </summary>
		public override string ToSource()
		{
      StringBuilder sb = new StringBuilder();

      sb.Append("MessageTag ");
      sb.Append(this.tagType.ToString());
      if (this.tagType == MessageTagType.Mailbox || this.tagType == MessageTagType.MailboxName)
      {
        sb.Append(" ");
        sb.Append(this.mailboxNumber.ToString());
      }
      else if (this.tagType == MessageTagType.Reminder)
      {
        sb.Append(" ");
        sb.Append(this.reminderNumber.ToString());
      }
      sb.Append(DescriptionSuffix);

      return sb.ToString();
		}

		/// <summary>
		/// Reverses Encode by testing the tag byte against each range in turn; the byte at
		/// codes[index] is not checked here.
		/// </summary>
		public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
		{
			ActionSetMessageTag action = new ActionSetMessageTag();
      action.configuration = configuration;
			// The operand is read before the index moves, so codes must hold at least index+2
			// bytes.
			byte tagCode = codes[index+1];

			// The index advances before validation, so a throw below leaves it already past this
			// action.
			index += 2;
			
			if (tagCode == 0x00)
			{
				action.tagType = MessageTagType.Greeting;
			}
			else if (tagCode == 0x40)
			{
				action.tagType = MessageTagType.Alarm;
			}
			else if (tagCode >= 0xA0 && tagCode < 0xA8)
			{
				// Subtracting 0x9F undoes the Encode offset: 0xA3 gives mailbox 4. The exclusive
				// bound 0xA8 limits mailboxes to 1..8.
				action.tagType = MessageTagType.Mailbox;
				action.mailboxNumber = (byte)(tagCode - 0x9F);
			}
      else if (tagCode >= 0x30 && tagCode < 0x30+configuration.IoMap.GetValue("numReminders"))  // offset by 47
			{
				// 0x30 maps to reminder 1. The upper bound follows numReminders, so with 4
				// reminders the bytes 0x30 to 0x33 are accepted and 0x34 falls through to the
				// later checks.
				action.tagType = MessageTagType.Reminder;
				action.reminderNumber = (byte)(tagCode - 0x2F);
			}
			else if (tagCode >= 0x10 && tagCode < 0x18)
			{
				// 0x10 to 0x17 map back to mailbox names 1 to 8 by subtracting 0x0F.
				action.tagType = MessageTagType.MailboxName;
				action.mailboxNumber = (byte)(tagCode - 0x0F);
			}
			else
			{
				throw new Exception(String.Format("Invalid message tag value: {0}", tagCode));
			}

			return action;
		}

	}

	/// <summary>
	/// Triggers one configured reminder message, identified on the wire by its number and in source
	/// text by its name.
	/// </summary>
	[Serializable]
		public class ActionActivateReminder : ResponseAction
	{
    public static byte ActionCode = 0x61;
    private static string template = "Reminder {0}";

		private string description = "";
    private byte reminderNumber = 1;

    [SRDescriptionAttribute("_ActionDescription")]
    [SortedProperty(100)]
    [SRCategoryAttribute("ActivateReminderMessage")]
    [SRDisplayName("Description")]
		public override string Description
		{
        get { return this.description; }
        set { this.description = value; }
	  }

    [PropertyFeel("list")]
    [SRDescriptionAttribute("_ReminderName")]
    [SRCategoryAttribute("ActivateReminderMessage")]
    [SortedProperty(1)]
    [SRDisplayName("ReminderName")]
    public string ReminderName
    {
      // Name lookup in configuration.Reminders; the grid presents a list of names while the object
      // stores only the number.
      get { return ConfigListItem.GetListItemName(configuration.Reminders, this.reminderNumber); }
      set { this.reminderNumber = (byte)ConfigListItem.GetListItemNumber(configuration.Reminders, value); }
    }

    public override string GetDescriptionId()
    {
      return "ActivateReminderMessage";
    }

    /// <summary>
    /// The source operand is a reminder name. A lookup result of 0 is rejected as missing, and any
    /// other result is narrowed to a byte for the operand.
    /// </summary>
    public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
		{
      int num = ConfigListItem.GetListItemNumber(configuration.Reminders, parameters[0]);
      if (num == 0) throw new Exception(String.Format("Reminder name not present in configuration: {0}", line));

			ActionActivateReminder action = new ActionActivateReminder();
      action.configuration = configuration;
			action.reminderNumber = (byte)num;
			return action;
		}

    public override byte[] Encode()
		{
			byte[] result = new byte[2];
			result[0] = ActionCode;
			result[1] = reminderNumber;
			return result;
		}

		public override string ToSource()
		{
			// Writes the reminder name rather than its number, so the text depends on the current
			// reminder list; renaming a reminder changes this output.
			return String.Format(template, ConfigListItem.GetListItemName(configuration.Reminders, this.reminderNumber)) + DescriptionSuffix;
		}

		public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
		{
			ActionActivateReminder action = new ActionActivateReminder();
      action.configuration = configuration;
			// The operand is stored without a range check against the reminder list.
			action.reminderNumber = codes[index+1];
			index += 2;
			return action;
		}
	}

  /// <summary>
  /// Shifts the clock for daylight saving by one hour forward or back; operand 1 means +1 and 2
  /// means -1.
  /// </summary>
  [Serializable]
  public class ActionDSTAdjust : ResponseAction
  {
    public static byte ActionCode = 0x62;
    private static string template = "DSTAdjust {0}";

    private string description = "";
    /// <summary>
    /// Holds 1 or 2 once it has been set through DstAdjustment or Decode; its default is 0, which
    /// the getter shows as "-1".
    /// </summary>
    private byte dstAdjustment;

    [SRDescriptionAttribute("_ActionDescription")]
    [SortedProperty(100)]
    [SRCategoryAttribute("DaylightSavingTimeAdjust")]
    [SRDisplayName("Description")]
    public override string Description
    {
      get { return this.description; }
      set { this.description = value; }
    }

    [PropertyFeel("list")]
    [SRDescriptionAttribute("_DaylightSavingTimeAdjust")]
    [SRCategoryAttribute("DaylightSavingTimeAdjust")]
    [SortedProperty(1)]
    [SRDisplayName("DstAdjustment")]
    public string DstAdjustment
    {
      // Any value other than 1, including the default 0, displays as "-1".
      get { if (this.dstAdjustment == 1) return "+1"; else return "-1"; }
      // Only the exact text "+1" selects 1; every other string, such as "-1" or "1", stores 2.
      set { if (value == "+1") this.dstAdjustment = 1; else this.dstAdjustment = 2; }
    }

    public override string GetDescriptionId()
    {
      return "DaylightSavingTimeAdjust";
    }

    public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
    {
      ActionDSTAdjust action = new ActionDSTAdjust();
      action.configuration = configuration;
      // Goes through the string property, so any token other than "+1" compiles to a backward
      // adjustment without raising an error.
      action.DstAdjustment = parameters[0];
      return action;
    }

    public override byte[] Encode()
    {
      byte[] result = new byte[2];
      result[0] = ActionCode;
      result[1] = this.dstAdjustment;
      return result;
    }

    public override string ToSource()
    {
      return String.Format(template, this.DstAdjustment) + DescriptionSuffix;
    }

    public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
    {
      ActionDSTAdjust action = new ActionDSTAdjust();
      action.configuration = configuration;
      byte dstAdjustment = codes[index+1];
      index += 2;
      action.dstAdjustment = dstAdjustment;
      // The field is assigned before this check, but the throw discards the action; only 1 and 2
      // are accepted.
      if (dstAdjustment < 1 || dstAdjustment > 2) throw new Exception(String.Format("Invalid DST adjustment: {0}", dstAdjustment));

      return action;
    }
  }

  /// <summary>
  /// Sets which keypad menu operations need an authorisation code, as a flags value that fits in
  /// one byte.
  /// </summary>
  [Serializable]
  public class ActionSetAuthorisationCode : ResponseAction
  {
    public static byte ActionCode = 0x63;
    private static string template = "Authorise {0}";

    private string description = "";
    private KeypadAuthorisation authorisation = KeypadAuthorisation.None;

    [SRDescriptionAttribute("_ActionDescription")]
    [SortedProperty(100)]
    [SRCategoryAttribute("SetAuthorizationCodesForKeypadMenu")]
    [SRDisplayName("Description")]
    public override string Description
    {
      get { return this.description; }
      set { this.description = value; }
    }

    /// <summary>
    /// The checkbox feel lets the grid edit the flags enum as separate boxes; the displayed strings
    /// follow the order listed here.
    /// </summary>
    [PropertyLook(typeof(PropertyCheckboxLook))]
    [PropertyFeel("checkbox")]
    [SRDescriptionAttribute("_AwayArmingMethod")]
    [SortedProperty(1)]
    [SRPropertyValueDisplayedAs(new string[] { "None", "LocalDisarm", "LocalArm", "RemoteDisarm", "RemoteArm", "AlarmDisarm", "SecurityMenu", "HomeControl", "Program", "All" })]
    [SRCategoryAttribute("SetAuthorizationCodesForKeypadMenu")]
    [SRDisplayName("AwayArmingMethod")]
    public KeypadAuthorisation SetKeypadAuthorisation
    {
      get { return this.authorisation; }
      set { this.authorisation = value; }
    }


    public override string GetDescriptionId()
    {
      return "SetAuthorizationCodesForKeypadMenu";
    }

    /// <summary>
    /// The operand is a '+'-joined list of KeypadAuthorisation names. For example
    /// "LocalArm+RemoteArm" combines both flags by OR into one value.
    /// </summary>
    public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
    {
      string[] authLevels = parameters[0].Split('+');
      KeypadAuthorisation authMode = KeypadAuthorisation.None;

      foreach (string s in authLevels)
      {
        try
        {
          // Enum.Parse ignores case here and also accepts numeric text. An empty segment, such as
          // the one between the plus signs in "A++B", makes it throw, and that error is rethrown
          // with the full line.
          authMode |= (KeypadAuthorisation)Enum.Parse(typeof(KeypadAuthorisation), s, true);
        }
    		catch
        {
          throw new Exception(String.Format("Invalid keypad authorisation value: {0}", line));
        }
      }

      ActionSetAuthorisationCode action = new ActionSetAuthorisationCode();
      action.configuration = configuration;
      action.authorisation = authMode;

      return action;
    }

    public override byte[] Encode()
    {
      byte[] result = new byte[2];
      result[0] = ActionCode;
      // Narrowing to a byte keeps only the low eight bits of the flags.
      result[1] = (byte)this.authorisation;
      return result;
    }

    public override string ToSource()
    {
      StringBuilder sb = new StringBuilder();
      // Enum.GetValues returns members sorted by value, so names are written in ascending flag
      // order whatever order the source used.
      foreach (KeypadAuthorisation auth in Enum.GetValues(typeof(KeypadAuthorisation)))
      {
        // All is skipped so that a full set is written as its individual names. A value of None
        // matches no flag, so it is written by name after the loop.
        if (auth != KeypadAuthorisation.All && (this.authorisation & auth) != 0)
        {
          if (sb.Length > 0) sb.Append("+");
          sb.Append(auth.ToString());
        }
      }

      if (sb.Length == 0) sb.Append(KeypadAuthorisation.None.ToString());

      // Example: LocalDisarm plus LocalArm gives "Authorise LocalDisarm+LocalArm" followed by the
      // description suffix.
      return String.Format(template, sb.ToString()) + DescriptionSuffix;
    }

    public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
    {
      ActionSetAuthorisationCode action = new ActionSetAuthorisationCode();
      action.configuration = configuration;
      byte authLevels = codes[index+1];
      index += 2;
      // Any byte is accepted and cast straight to the flags type, including bits that no named
      // member covers.
      action.authorisation = (KeypadAuthorisation)authLevels;
      return action;
    }
  }
  
  /// <summary>
  /// Restricts dialout to a subset of eight phones, stored as a bitmask in which phone n is bit
  /// n-1.
  /// </summary>
  [Serializable]
  public class ActionLimitDialout : ResponseAction
  {
    public static byte ActionCode = 0x64;
    private static string template = "Limit Dialout +";
    private string description = "";
    private PhoneSelection dialout;

    /// <summary>
    /// All equals every phone bit set together, so it is a combination of the other members rather
    /// than a separate option.
    /// </summary>
    [Flags]
    public enum PhoneSelection
    {
      None = 0x00,
      All = 0xff,
      Phone1 = 0x01,
      Phone2 = 0x02,
      Phone3 = 0x04,
      Phone4 = 0x08,
      Phone5 = 0x10,
      Phone6 = 0x20,
      Phone7 = 0x40,
      Phone8 = 0x80
    }

    [SRDescriptionAttribute("_ActionDescription")]
    [SortedProperty(100)]
    [SRCategoryAttribute("LimitDialoutToPhoneSettings")]
    [SRDisplayName("Description")]
    public override string Description
    {
      get { return this.description; }
      set { this.description = value; }
    }

    [PropertyLook(typeof(PropertyCheckboxLook))]
    [PropertyFeel("checkbox")]
    [SRDescriptionAttribute("_DialoutPhones")]
    [SortedProperty(1)]
    [SRCategoryAttribute("LimitDialoutToPhoneSettings")]
    [SRDisplayName("DialoutPhones")]
    public PhoneSelection DialoutPhones
    {
      get { return this.dialout; }
      set { this.dialout = value; }
    }


    public override string GetDescriptionId()
    {
      return "LimitDialoutToPhoneSettings";
    }

    /// <summary>
    /// Accepts a single '+'-joined list of phone numbers from 1 to 8. With no parameters, or with
    /// more than one, nothing is parsed and the mask stays 0 (None).
    /// </summary>
    public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
    {
      byte dialoutVal = 0;

      if (parameters.Length == 1)
      {
        string[] phoneNumbers = parameters[0].Split('+');

        foreach (string s in phoneNumbers)
        {
          int n;
          if (!Int32.TryParse(s, out n) || n < 1 || n > 8)
            throw new Exception(String.Format("Invalid phone index: {0}", line));
          // Phone n sets bit n-1: "1+3" gives 0x01 | 0x04 = 0x05, and phone 8 gives 0x80.
          // Repeating a number sets the same bit again without error.
          dialoutVal |= (byte)(1 << (n-1));
        }
      }

      ActionLimitDialout action = new ActionLimitDialout();
      action.configuration = configuration;
      action.dialout = (PhoneSelection)dialoutVal;

      return action;
    }

    public override byte[] Encode()
    {
      byte[] result = new byte[2];
      result[0] = ActionCode;
      result[1] = (byte)this.dialout;
      return result;
    }

    public override string ToSource()
    {
      StringBuilder sb = new StringBuilder();
      sb.Append("Limit Dialout");

      // A zero mask writes only "Limit Dialout" with no list, which Compile turns back into None.
      byte val = (byte)this.dialout;
      if (val != 0)
      {
        sb.Append(" ");
        // Bits are scanned from the lowest upward, so phones come out in ascending order; 0x05
        // produces "Limit Dialout 1+3".
        for (int i = 0; i < 8; i++)
        {
          if ((val & (1 << i)) != 0)
		  {
            // The first number follows the space written above; every later one is preceded by
            // '+', since a digit is never a space.
            if (sb[sb.Length-1] != ' ') sb.Append("+");
            sb.Append((i+1).ToString());
 		  }
        }
      }

      sb.Append(DescriptionSuffix);
      return sb.ToString();
    }

    public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
    {
      ActionLimitDialout action = new ActionLimitDialout();
      action.configuration = configuration;
      // Every byte value maps to a valid mask, so no validation is needed.
      action.dialout = (PhoneSelection) codes[index+1];
      index += 2;

      return action;
    }
  }

  /// <summary>
  /// Selects a numeric parameter value from 0 to 254 carried directly as the operand byte.
  /// </summary>
  [Serializable]
  public class ActionSelectParameter : ResponseAction
  {
    public static byte ActionCode = 0x65;
    private static string template = "Set Parameter {0}";

    private string description = "";
    private byte parameterValue;

    [SRDescriptionAttribute("_ActionDescription")]
    [SortedProperty(100)]
    [SRCategoryAttribute("SelectParameter")]
    [SRDisplayName("Description")]
    public override string Description
    {
      get { return this.description; }
      set { this.description = value; }
    }

    /// <summary>
    /// The grid limits the value to the same 0..254 range that Compile enforces and Decode checks.
    /// </summary>
    [PropertyValidator(typeof(PropertyValidatorMinMax), new object[] { (byte)0, (byte)254 })]
    [PropertyFeel("editupdown")]
    [SRDescriptionAttribute("_SelectParameter")]
    [SortedProperty(1)]
    [SRCategoryAttribute("SelectParameter")]
    [SRDisplayName("ParameterValue")]
    public byte ParameterValue
    {
      get { return this.parameterValue; }
      set { this.parameterValue = value; }
    }

    public override string GetDescriptionId()
    {
      return "SelectParameter";
    }

    public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
    {
      int n;
      // 255 is excluded, so the operand byte is never 0xFF.
      if (!Int32.TryParse(parameters[0], out n) || n < 0 || n > 254)
				throw new Exception(String.Format("Invalid parameter value: {0}", line));

      ActionSelectParameter action = new ActionSelectParameter();
      action.configuration = configuration;
      action.parameterValue = (byte)n;

      return action;
    }

    public override byte[] Encode()
    {
      byte[] result = new byte[2];
      result[0] = ActionCode;
      result[1] = this.parameterValue;
      return result;
    }

    public override string ToSource()
    {
      return String.Format(template, this.parameterValue.ToString()) + DescriptionSuffix;
    }

    public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
    {
      ActionSelectParameter action = new ActionSelectParameter();
      action.configuration = configuration;
      byte val = codes[index+1];
      index += 2;

      // A byte is never below 0, so in effect only 255 is rejected here.
      if (val < 0 || val > 254)	throw new Exception(String.Format("Invalid parameter value: {0}", val));

      action.parameterValue = val;
      return action;
    }
  }
  
  /// <summary>
  /// Reports an alarm of a configured alarm type for a zone; the operand is the alarm type's list
  /// number.
  /// </summary>
  [Serializable]
  public class ActionDoAlarmTypeZone : ResponseAction
  {
    public static byte ActionCode = 0x66;
    private static string template = "AlarmZone {0}";

    private string description = "";
    private byte alarmTypeNumber = 1;

    [SRDescriptionAttribute("_ActionDescription")]
    [SortedProperty(100)]
    [SRCategoryAttribute("DoAlarmTypeReportZone")]
    [SRDisplayName("Description")]
    public override string Description
    {
      get { return this.description; }
      set { this.description = value; }
    }

    [PropertyFeel("list")]
    [SRDescriptionAttribute("_AlarmTypeName")]
    [SortedProperty(1)]
    [SRCategoryAttribute("DoAlarmTypeReportZone")]
    [SRDisplayName("AlarmTypeName")]
    public string AlarmTypeName
    {
      // Converts between the stored number and its name in configuration.AlarmTypes for the list
      // editor.
      get { return ConfigListItem.GetListItemName(configuration.AlarmTypes, this.alarmTypeNumber); }
      set { this.alarmTypeNumber = (byte)ConfigListItem.GetListItemNumber(configuration.AlarmTypes, value); }
    }

    public override string GetDescriptionId()
    {
      return "DoAlarmTypeReportZone";
    }

    public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
    {
      // A lookup result of 0 is treated as an unknown alarm type name and rejected.
      int num = ConfigListItem.GetListItemNumber(configuration.AlarmTypes, parameters[0]);
      if (num == 0) throw new Exception(String.Format("Alarm Type name not present in configuration: {0}", line));

      ActionDoAlarmTypeZone action = new ActionDoAlarmTypeZone();
      action.configuration = configuration;
      action.alarmTypeNumber = (byte)num;
      return action;
    }

    public override byte[] Encode()
    {
      byte[] result = new byte[2];
      result[0] = ActionCode;
      result[1] = alarmTypeNumber;
      return result;
    }

    public override string ToSource()
    {
      return String.Format(template, ConfigListItem.GetListItemName(configuration.AlarmTypes, this.alarmTypeNumber)) + DescriptionSuffix;
    }

    public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
    {
      ActionDoAlarmTypeZone action = new ActionDoAlarmTypeZone();
      action.configuration = configuration;
      // Stored without checking it against the configured alarm type list.
      action.alarmTypeNumber = codes[index+1];
      index += 2;

      return action;
    }
  }
  
  /// <summary>
  /// Loads a named counter with the value produced by the last action; the operand is the counter's
  /// list number.
  /// </summary>
  [Serializable]
  public class ActionLoadCounterWithInput : ResponseAction
  {
    public static byte ActionCode = 0x67;
    private static string template = "Set {0}";

    private string description = "";
    /// <summary>
    /// Defaults to 0, unlike the list numbers in the other actions, which default to 1.
    /// </summary>
    private byte counterNumber = 0;


    [SRDescriptionAttribute("_ActionDescription")]
    [SortedProperty(100)]
    [SRCategoryAttribute("LoadCounterWithLastActionValue")]
    [SRDisplayName("Description")]
    public override string Description
    {
      get { return this.description; }
      set { this.description = value; }
    }

    [PropertyFeel("list")]
    [SRDescriptionAttribute("_CounterName")]
    [SortedProperty(1)]
    [SRCategoryAttribute("LoadCounterWithLastActionValue")]
    [SRDisplayName("CounterName")]
    public string CounterName
    {
      get { return ConfigListItem.GetListItemName(configuration.Counters, this.counterNumber); }
      set { this.counterNumber = (byte)ConfigListItem.GetListItemNumber(configuration.Counters, value); }
    }

    /// <summary>
    /// Hidden from the grid; it reports a counter-type argument named after the current counter,
    /// derived afresh on each read from counterNumber.
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(false)]
    public override LastInputData LastInputData
    {
      get { return new LastInputData(ResponseCondition.ArgumentType.Counter, CounterName); }
    }

    public override string GetDescriptionId()
    {
      return "LoadCounterWithLastActionValue";
    }

    public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
    {
      int num = ConfigListItem.GetListItemNumber(configuration.Counters, parameters[0]);
      // Only -1 is rejected as a missing counter. Any other result, 0 included, is accepted and
      // narrowed to a byte.
      if (num == -1) throw new Exception(String.Format("Counter name not present in configuration: {0}", line));

      ActionLoadCounterWithInput action = new ActionLoadCounterWithInput();
      action.configuration = configuration;
      action.counterNumber = (byte)num;
      return action;
    }

    public override byte[] Encode()
    {
      byte[] result = new byte[2];
      result[0] = ActionCode;
      result[1] = counterNumber;
      return result;
    }

    public override string ToSource()
    {
      // Writes the counter's name, so the output follows the current list in
      // configuration.Counters.
      return String.Format(template, ConfigListItem.GetListItemName(configuration.Counters, this.counterNumber)) + DescriptionSuffix;
    }

    public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
    {
      ActionLoadCounterWithInput action = new ActionLoadCounterWithInput();
      action.configuration = configuration;
      action.counterNumber = codes[index+1];
      index += 2;

      return action;
    }
  }

  /// <summary>
  /// Subtracts a named counter from the value of the last action; it is built like the load-counter
  /// action but uses its own action code and keyword.
  /// </summary>
  [Serializable]
  public class ActionSubtractCounterFromInput : ResponseAction
  {
    public static byte ActionCode = 0x68;
    private static string template = "Subtract {0}";

    private string description = "";
    private byte counterNumber = 0;


    [SRDescriptionAttribute("_ActionDescription")]
    [SortedProperty(100)]
    [SRCategoryAttribute("SubtractCounterFromLastActionValue")]
    [SRDisplayName("Description")]
    public override string Description
    {
      get { return this.description; }
      set { this.description = value; }
    }

    [PropertyFeel("list")]
    [SRDescriptionAttribute("_CounterName")]
    [SortedProperty(1)]
    [SRCategoryAttribute("SubtractCounterFromLastActionValue")]
    [SRDisplayName("CounterName")]
    public string CounterName
    {
      get { return ConfigListItem.GetListItemName(configuration.Counters, this.counterNumber); }
      set { this.counterNumber = (byte)ConfigListItem.GetListItemNumber(configuration.Counters, value); }
    }

    /// <summary>
    /// Hidden from the grid; it identifies the counter argument by its current name, in the same
    /// way as the load-counter action.
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(false)]
    public override LastInputData LastInputData
    {
      get { return new LastInputData(ResponseCondition.ArgumentType.Counter, CounterName); }
    }

    public override string GetDescriptionId()
    {
      return "SubtractCounterFromLastActionValue";
    }

    public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
    {
      int num = ConfigListItem.GetListItemNumber(configuration.Counters, parameters[0]);
      // As in the load-counter action, only -1 counts as a missing counter.
      if (num == -1) throw new Exception(String.Format("Counter name not present in configuration: {0}", line));

      ActionSubtractCounterFromInput action = new ActionSubtractCounterFromInput();
      action.configuration = configuration;
      action.counterNumber = (byte)num;
      return action;
    }

    public override byte[] Encode()
    {
      byte[] result = new byte[2];
      result[0] = ActionCode;
      result[1] = counterNumber;
      return result;
    }

    public override string ToSource()
    {
      return String.Format(template, ConfigListItem.GetListItemName(configuration.Counters, this.counterNumber)) + DescriptionSuffix;
    }

    public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
    {
      ActionSubtractCounterFromInput action = new ActionSubtractCounterFromInput();
      action.configuration = configuration;
      // Taken as-is; no check against the number of configured counters.
      action.counterNumber = codes[index+1];
      index += 2;

      return action;
    }
  }

  /// <summary>
  /// ANDs a named zone's input with the last action value; the operand is the zone's list number.
  /// </summary>
  [Serializable]
  public class ActionAndInputWithValue : ResponseAction
  {
    public static byte ActionCode = 0x69;
    private static string template = "AndInput {0}";

    private string description = "";
    private byte zoneNumber = 1;

    [SRDescriptionAttribute("_ActionDescription")]
    [SortedProperty(100)]
    [SRCategoryAttribute("ANDInputWithLastActionValue")]
    [SRDisplayName("Description")]
    public override string Description
    {
      get { return this.description; }
      set { this.description = value; }
    }

    [PropertyFeel("list")]
    [SRDescriptionAttribute("_ZoneName")]
    [SortedProperty(1)]
    [SRCategoryAttribute("ANDInputWithLastActionValue")]
    [SRDisplayName("ZoneName")]
    public string ZoneName
    {
      // Converts the zone number to and from its name in configuration.Zones so the grid can offer
      // a list of names.
      get { return ConfigListItem.GetListItemName(configuration.Zones, this.zoneNumber); }
      set { this.zoneNumber = (byte)ConfigListItem.GetListItemNumber(configuration.Zones, value); }
    }

    /// <summary>
    /// Hidden from the grid; it exposes the selected zone as a last-input-zone argument, keyed by
    /// name.
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(false)]
    public override LastInputData LastInputData
    {
      get { return new LastInputData(ResponseCondition.ArgumentType.LastInputZone, ZoneName); }
    }

    public override string GetDescriptionId()
    {
      return "ANDInputWithLastActionValue";
    }

    public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
    {
      int num = ConfigListItem.GetListItemNumber(configuration.Zones, parameters[0]);
      // A lookup result of 0 means the zone name was not found and is rejected with the full line.
      if (num == 0) throw new Exception(String.Format("Zone name not present in configuration: {0}", line));

      ActionAndInputWithValue action = new ActionAndInputWithValue();
      action.configuration = configuration;
      action.zoneNumber = (byte)num;
      return action;
    }

    public override byte[] Encode()
    {
      byte[] result = new byte[2];
      result[0] = ActionCode;
      result[1] = zoneNumber;
      return result;
    }

    public override string ToSource()
    {
      return String.Format(template, ConfigListItem.GetListItemName(configuration.Zones, this.zoneNumber)) + DescriptionSuffix;
    }

    public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
    {
      ActionAndInputWithValue action = new ActionAndInputWithValue();
      action.configuration = configuration;
      // The zone number is read without a range check; the index then moves past the two-byte
      // action.
      action.zoneNumber = codes[index+1];
      index += 2;

      return action;
    }
  }
}
