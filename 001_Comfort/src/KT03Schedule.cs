/*
 * Defines one KT03 timed schedule: a weekly day set or a yearly date, a time, holiday handling, an
 * enable flag and one action (a response, a keypad key, a counter or a sensor register). Most
 * fields come as pairs: a typed property for the property grid and a hidden string or int property
 * used as the XML attribute. The static Encode and Decode move a whole KT03's schedule list to and
 * from its Image bytes at addresses from the modules IO map. They handle an enable bitmask block
 * first, then one 16-byte slot per schedule. The per-item overrides are empty or throw, so the
 * image work goes through the static pair.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
  [Serializable]
  public class KT03Schedule : ConfigListItem
  {
    #region Constructors
    public KT03Schedule()
    {
    }

    /// <summary>
    /// parent.Counters[0] is read unconditionally, so the configuration needs at least one counter.
    /// The sensor register name stays null when there are no sensor responses.
    /// </summary>
    public KT03Schedule(int number, string name, Configuration configuration)
    {
      this.number = number;
      this.name = name;
      this.parent = configuration;
      counterName = parent.Counters[0].Name;
      if (parent.SensorResponses.Length > 0)
        sensorRegisterName = parent.SensorResponses[0].Name;
    }
    #endregion

    #region Fields
    private ScheduleFrequencyType frequency = ScheduleFrequencyType.Weekly;
    /// <summary>
    /// Only the month and day of scheduleDate, and the hour and minute of scheduleTime, reach the
    /// image. Year 2000 is a leap year, so 29 February can be held.
    /// </summary>
    private DateTime scheduleDate = new DateTime(2000, 1, 1);
    private DateTime scheduleTime = new DateTime(2000, 1, 1);
    private Day scheduleDays;
    private ScheduleHolidayAction runOnHoliday;
    private bool enabled;
    private ScheduleActionType comfortAction;
    private string responseName;
    private KT03.KeypadKey key;
    private string counterName;
    private string sensorRegisterName;
    #endregion

    #region Public Properties
    [SortedProperty(1)]
    [XmlAttribute, SRListName("NumberShort")]
    [SRDisplayName("Number"), SRDescription("_ScheduleNumber")]
    [SRCategory("ScheduleProperties")]
    [ReadOnly(true)]
    public override int Number
    {
      get { return number; }
      set { number = value; }
    }

    [SortedProperty(2)]
    [PropertyValidator(typeof(PropertyValidatorName))]
    [SRDisplayName("Name"), SRDescription("_ScheduleName")]
    [SRCategory("ScheduleProperties")]
    [XmlAttribute]
    public string Name
    {
      get { return name; }
      set { name= value; }
    }

    [XmlAttribute]
    [SortedProperty(3)]
    [SRCategory("ScheduleProperties")]
    [SRDisplayName("Frequency"), SRDescription("_ScheduleFrequency")]
    public ScheduleFrequencyType Frequency
    {
      get { return frequency; }
      set { frequency = value; }
    }

    [SortedProperty(4)]
    [SRCategory("ScheduleProperties")]
    [SRDisplayName("Days"), SRDescription("_ScheduleDays")]
    [PropertyLook(typeof(PropertyCheckboxLook))]
    [PropertyFeel("checkbox")]
    [DynamicPropertyFilter("Frequency", "Weekly")]
    [SRPropertyValueDisplayedAs("Mon", "Tue", "Wed", "Thu", "Fri", "Sat", "Sun")]
    [XmlIgnore]
    public Day ScheduleDaysDisplay
    {
      get { return scheduleDays; }
      set { scheduleDays = value; }
    }
    /// <summary>
    /// The XML value packs the flags in a different bit order: Monday is 0x80 down to Sunday at
    /// 0x02, and bit 0 is not mapped. Example: Monday|Sunday (flags 0x41) saves as 0x82, and 0x82
    /// loads back as 0x41. Encode writes the Day flags to the image without this conversion.
    /// </summary>
    [XmlAttribute("Days"), Browsable(false)]
    public int ScheduleDays 
    {
      get {
        int val = 0;
        if ((scheduleDays & Day.Monday) != 0) val |= 0x80;
        if ((scheduleDays & Day.Tuesday) != 0) val |= 0x40;
        if ((scheduleDays & Day.Wednesday) != 0) val |= 0x20;
        if ((scheduleDays & Day.Thursday) != 0) val |= 0x10;
        if ((scheduleDays & Day.Friday) != 0) val |= 0x08;
        if ((scheduleDays & Day.Saturday) != 0) val |= 0x04;
        if ((scheduleDays & Day.Sunday) != 0) val |= 0x02;
        return val;
      }
      set {
        Day d = 0;
        if ((value & 0x80) != 0) d |= Day.Monday;
        if ((value & 0x40) != 0) d |= Day.Tuesday;
        if ((value & 0x20) != 0) d |= Day.Wednesday;
        if ((value & 0x10) != 0) d |= Day.Thursday;
        if ((value & 0x08) != 0) d |= Day.Friday;
        if ((value & 0x04) != 0) d |= Day.Saturday;
        if ((value & 0x02) != 0) d |= Day.Sunday;
        scheduleDays = d;
      }
    }

    [SortedProperty(5)]
    [XmlIgnore]
    [SRCategory("ScheduleProperties")]
    [SRDisplayName("Date"), SRDescription("_ScheduleDate")]
    [PropertyLook(typeof(PropertyDateTimeLook), "dd-MMM")]
    [PropertyFeel("datetime")]
    [DynamicPropertyFilter("Frequency", "Annually")]
    [ListFormat("dd-MMM")]
    public DateTime ScheduleDateDisplay
    {
      get { return scheduleDate; }
      set { scheduleDate = value; }
    }
    [XmlAttribute("Date"),Browsable(false)]
    public string ScheduleDate 
    {
      get { return scheduleDate.ToString("dd-MMM"); }
      // On a parse failure TryParse sets scheduleDate to DateTime.MinValue. Any year it parses
      // does not matter, because only the month and day are used.
      set { DateTime.TryParse(value, out scheduleDate); }
    }
    
    [SortedProperty(6)]
    [XmlIgnore]
    [PropertyLook(typeof(PropertyDateTimeLook), "HH:mm")]
    [SRCategory("ScheduleProperties")]
    [SRDisplayName("Time"), SRDescription("_ScheduleTime")]
    [ListFormat("HH:mm")]
    [PropertyFeel("datetime")]
    public DateTime ScheduleTimeDisplay
    {
      get { return scheduleTime; }
      set { scheduleTime = value; }
    }
    [XmlAttribute, Browsable(false)]
    public string ScheduleTime 
    {
      get { return scheduleTime.ToString("HH:mm"); }
      // As with ScheduleDate, a failed parse gives DateTime.MinValue, and any date part is ignored
      // because only the hour and minute are encoded.
      set { DateTime.TryParse(value, out scheduleTime); }
    }

    [SortedProperty(7)]
    [XmlAttribute]
    [SRDisplayName("RunOnHoliday"), SRDescription("_ScheduleRunOnHoliday")]
    [SRCategory("ScheduleProperties")]
    [PropertyLook(typeof(PropertyRadioButtonLook))]
    [PropertyFeel("radiobutton")]
    [SRPropertyValueDisplayedAs("Ignore", "Run", "DontRun")]
    public ScheduleHolidayAction RunOnHoliday
    {
      get { return runOnHoliday; }
      set { runOnHoliday = value; }
    }

    [SortedProperty(8)]
    [XmlAttribute]
    [SRCategory("ScheduleProperties")]
    [SRDisplayName("Enabled"), SRDescription("_ScheduleEnabled")]
    [PropertyLook(typeof(PropertyCheckboxLook))]
    [PropertyFeel("checkbox")]
    [SRPropertyValueDisplayedAs("Yes", "No")]
    public bool Enabled
    {
      get { return enabled; }
      set { enabled = value; }
    }
        
    [XmlAttribute]
    [SortedProperty(11)]
    [SRCategory("ScheduleProperties")]
    [SRDisplayName("ComfortActionType"), SRDescription("_ComfortActionType")]
    [SRPropertyValueDisplayedAs("None", "Response", "Key", "SetCounter", "SetSensorRegister")]
    public ScheduleActionType ComfortAction
    {
      get { return comfortAction; }
      set { comfortAction = value; }
    }

    [SortedProperty(12)]
    [XmlAttribute]
    [ListableAttribute(false)]
    [DynamicPropertyFilter("ComfortAction", "Response")]
    [SRDisplayName("ResponseName"), SRDescription("_ScheduleResponse")]
    [Editor(typeof(ResponseNameEditor), typeof(UITypeEditor))]
    [UITypeEditorTextBoxVisibility(false)]
    [SRCategory("ScheduleProperties")]
    public string ResponseName
    {
      // No response is stored as null but shown and saved as the text "NullResponse". The setter
      // maps that text back to null, so the two forms round-trip.
      get { return responseName == null ? "NullResponse" : responseName; }
      set { responseName = value == "NullResponse" ? null : value; }
    }

    [SortedProperty(13)]
    [XmlAttribute]
    [ListableAttribute(false)]
    [SRDisplayName("KeypadKey"), SRDescription("_KeypadKey")]
    [DynamicPropertyFilter("ComfortAction", "Key")]
    [SRCategory("ScheduleProperties")]
    public KT03.KeypadKey Key
    {
      get { return key; }
      set { key = value; }
    }

    [SortedProperty(14)]
    [XmlAttribute]
    [ListableAttribute(false)]
    [SRDisplayName("CounterName"), SRDescription("_CounterName")]
    [DynamicPropertyFilter("ComfortAction", "SetCounter")]
    [PropertyFeel("list")]
    [SRCategory("ScheduleProperties")]
    public string CounterName
    {
      get { return counterName; }
      set { counterName = value; }
    }

    [SortedProperty(15)]
    [XmlAttribute]
    [ListableAttribute(false)]
    [SRDisplayName("SensorRegisterName"), SRDescription("_SensorRegisterName")]
    [DynamicPropertyFilter("ComfortAction", "SetSensorRegister")]
    [PropertyFeel("list")]
    [SRCategory("ScheduleProperties")]
    public string SensorRegisterName
    {
      get { return sensorRegisterName; }
      set { sensorRegisterName = value; }
    }

    [Browsable(false)]
    [XmlIgnore]
    [ListableAttribute(true)]
    [SRDisplayName("ActionName")]
    [SortedProperty(15)]
    public string ActionName
    {
      // This reads the raw fields, so a Response action with no response chosen gives null rather
      // than "NullResponse". Any other action type gives an empty string.
      get
      {
        if (comfortAction == ScheduleActionType.Response)
          return responseName;
        else if (comfortAction == ScheduleActionType.Key)
          return key.ToString();
        else if (comfortAction == ScheduleActionType.SetCounter)
          return counterName;
        else if (comfortAction == ScheduleActionType.SetSensorRegister)
          return sensorRegisterName;
        else return "";
      }
    }

    #endregion

    #region Enums
    public enum ScheduleFrequencyType
    {
      Weekly = 0,
      Annually = 1
    }

    /// <summary>
    /// The image's days byte holds these flag values unchanged. Only the XML Days attribute uses
    /// the reordered bits.
    /// </summary>
    [Flags]
    public enum Day
    {
      Monday = 1,
      Tuesday = 2,
      Wednesday = 4,
      Thursday = 8,
      Friday = 0x10,
      Saturday = 0x20,
      Sunday = 0x40
    }

    public enum ScheduleHolidayAction
    {
      Ignore,
      Run,
      DontRun
    }

    #endregion

    #region Virtual Methods
    public override string ToCCL()
    {
      throw new Exception("Invalid call");
    }

    /// <summary>
    /// Kept empty; the static Encode(KT03, List) writes every schedule in one pass.
    /// </summary>
    public override void Encode()
    {
    }

    public static void Encode(KT03 kt03, List<IoMapRange> rangeList)
    {
      ModulesIoMap ioMap = kt03.Parent.modulesIoMap;

      // Schedule enable flags
      int address = ioMap.GetValue(typeof(KT03), "ScheduleEnableFlags");
      // Eight bytes of eight bits cover 64 schedules, so kt03.Schedules must hold at least 64
      // items. Bit j of byte i is schedule i*8+j. Example: with only schedules 0 and 3 enabled,
      // the first byte is 0x09.
      rangeList.Add(new IoMapRange(address, 8));
      for (int i = 0; i < 8; i++)
      {
        int val = 0;
        for (int j = 0; j < 8; j++)
        {
          KT03Schedule schedule = kt03.Schedules[i * 8 + j];
          if (schedule.Enabled)
            val |= 1 << j;
        }
        kt03.Image[address++] = (byte)val;
      }

      // Day, date, times
      address = ioMap.GetValue(typeof(KT03), "SchedulesTable");
      // Each schedule has a 16-byte slot. The loop writes eight bytes per slot and then steps past
      // eight more.
      rangeList.Add(new IoMapRange(address, 16 * kt03.Schedules.Count));
      for (int i = 0; i < kt03.Schedules.Count; i++)
      {
        KT03Schedule schedule = kt03.Schedules[i];
        // Weekly schedules write 255 in both the month and day bytes; Decode checks the month byte
        // for 0xff to recognise them.
        kt03.Image[address++] = (schedule.frequency == ScheduleFrequencyType.Annually) ? Util.ToBCD(schedule.scheduleDate.Month) : (byte)255;
        kt03.Image[address++] = (schedule.frequency == ScheduleFrequencyType.Annually) ? Util.ToBCD(schedule.scheduleDate.Day) : (byte)255;
        // Annual schedules write 0 for the days byte.
        kt03.Image[address++] = schedule.frequency == ScheduleFrequencyType.Weekly ? (byte)schedule.scheduleDays : (byte)0;
        kt03.Image[address++] = (byte)schedule.runOnHoliday;
        kt03.Image[address++] = Util.ToBCD(schedule.scheduleTime.Hour);
        kt03.Image[address++] = Util.ToBCD(schedule.scheduleTime.Minute);
        // The high nibble is the action type minus one: Response gives 0, Key 1, SetCounter 2 and
        // SetSensorRegister 3. For None, -1 shifted becomes 0xF0 after the cast. The else branch
        // then makes it 0xFF, which Decode reads as nibble 15, meaning None.
        byte actionOccurred = (byte)(((int)schedule.ComfortAction - 1) << 4);
        byte actionValue = 255;
        if (schedule.ComfortAction == ScheduleActionType.Response)
        {
          int responseNumber = ConfigListItem.GetListItemNumber(kt03.Parent.Responses, schedule.ResponseName);
          // The response number is split: number/256 goes into the low nibble and number%256 into
          // actionValue. Example: response 300 gives 0x01 and 44, and Decode rebuilds 44 + 1*256 =
          // 300. The number must stay below 4096 to fit the nibble.
          actionOccurred |= (byte)(responseNumber / 256);
          actionValue = (byte)(responseNumber % 256);
        }
        else if (schedule.ComfortAction == ScheduleActionType.Key)
        {
          actionValue = (byte)schedule.Key;
        }
        else if (schedule.ComfortAction == ScheduleActionType.SetCounter)
        {
          int counterNumber = ConfigListItem.GetListItemNumber(kt03.Parent.Counters, schedule.CounterName);
          // Counter and register numbers are cast to byte, so only their low eight bits are
          // stored.
          actionValue = (byte)counterNumber;
        }
        else if (schedule.ComfortAction == ScheduleActionType.SetSensorRegister)
        {
          int registerNumber = ConfigListItem.GetListItemNumber(kt03.Parent.SensorResponses, schedule.SensorRegisterName);
          actionValue = (byte)registerNumber;
        }
        else
        {
          actionOccurred |= 15;
        }
        kt03.Image[address++] = actionOccurred;
        kt03.Image[address++] = actionValue;
        // Moves to the start of the next 16-byte slot.
        address += 8;
      }
    }

    public override void Decode()
    {
    }

    /// <summary>
    /// Reads the same layout that the static Encode writes, also assuming at least 64 schedules for
    /// the enable block.
    /// </summary>
    public static void Decode(KT03 kt03)
    {
      ModulesIoMap ioMap = kt03.Parent.modulesIoMap;

      // Schedule enable flag
      int address = ioMap.GetValue(typeof(KT03), "ScheduleEnableFlags");
      for (int i = 0; i < 8; i++)
      {
        byte val = kt03.Image[address++];
        for (int j = 0; j < 8; j++)
        {
          KT03Schedule schedule = kt03.Schedules[i * 8 + j];
          schedule.Enabled = (val & (1 << j)) != 0;
        }
      }

      // Day, date, times
      address = ioMap.GetValue(typeof(KT03), "SchedulesTable");
      for (int i = 0; i < kt03.Schedules.Count; i++)
      {
        KT03Schedule schedule = kt03.Schedules[i];
        int month = kt03.Image[address++];
        int day = kt03.Image[address++];
        int days = kt03.Image[address++];
        byte holidayAction = kt03.Image[address++];
        // Any byte above DontRun falls back to Ignore instead of producing an undefined enum
        // value.
        if (holidayAction > (byte)ScheduleHolidayAction.DontRun)
          schedule.runOnHoliday = ScheduleHolidayAction.Ignore;
        else
          schedule.runOnHoliday = (ScheduleHolidayAction)holidayAction;
        int hour = Util.FromBCD(kt03.Image[address++]);
        int minute = Util.FromBCD(kt03.Image[address++]);

        // The raw month byte, before BCD decoding, tells the two cases apart. Weekly resets month
        // and day to 1 so the date below can be built. The annual branch leaves scheduleDays as it
        // was.
        if (month == 0xff)
        {
          schedule.frequency = ScheduleFrequencyType.Weekly;
          month = 1;
          day = 1;
          schedule.scheduleDays = (Day)days;
        }
        else
        {
          schedule.frequency = ScheduleFrequencyType.Annually;
          month = Util.FromBCD((byte)month);
          day = Util.FromBCD((byte)day);
        }
        // An impossible month or day makes the constructor throw. The catch keeps the previous
        // scheduleDate; the time block below works the same way.
        try
        {
          schedule.scheduleDate = new DateTime(2000, month, day, 0, 0, 0);
        }
        catch
        {
        }
        try
        {
          schedule.scheduleTime = new DateTime(2000, 1, 1, hour, minute, 0);
        }
        catch
        {
        }

        byte actionOccurred = kt03.Image[address++];
        byte actionValue = kt03.Image[address++];
        // Nibbles 0 to 3 map back to the four action types, and any other nibble becomes None.
        int actionHi = actionOccurred >> 4;
        if (actionHi == 0)
        {
          schedule.ComfortAction = ScheduleActionType.Response;
          int responseNumber = actionValue + (actionOccurred & 0x0f) * 256;
          schedule.ResponseName = ConfigListItem.GetListItemName(kt03.Parent.Responses, responseNumber);
        }
        else if (actionHi == 1)
        {
          schedule.ComfortAction = ScheduleActionType.Key;
          schedule.Key = (KT03.KeypadKey)actionValue;
        }
        else if (actionHi == 2)
        {
          schedule.ComfortAction = ScheduleActionType.SetCounter;
          schedule.CounterName = ConfigListItem.GetListItemName(kt03.Parent.Counters, actionValue);
        }
        else if (actionHi == 3)
        {
          schedule.ComfortAction = ScheduleActionType.SetSensorRegister;
          schedule.SensorRegisterName = ConfigListItem.GetListItemName(kt03.Parent.SensorResponses, actionValue);
        }
        else
        {
          schedule.ComfortAction = ScheduleActionType.None;
        }

        // Skips the same eight bytes per slot that Encode steps over.
        address += 8;
      }
    }

    /// <summary>
    /// Ranges for schedules are added by the static Encode, so this per-item call throws.
    /// </summary>
    public override void GetIoMapRange(List<IoMapRange> rangeList)
    {
      throw new Exception("This should not be called");
    }

    public override string GetIoData(string name)
    {
      return "";
    }
    
    /// <summary>
    /// Each value is one above the nibble Encode writes for it, so None has no nibble of its own
    /// and is written as 15.
    /// </summary>
    public enum ScheduleActionType
    {
      None = 0,
      Response = 1,
      Key = 2,
      SetCounter = 3,
      SetSensorRegister = 4
    }

    #endregion
  }
}
