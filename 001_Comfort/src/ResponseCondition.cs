/*
 * Models one condition of a response. A condition picks an argument kind, optionally a numbered
 * item such as a zone, counter or flag, a comparison and a byte value. Three static tables run
 * parallel to the ArgumentType enum and are indexed by its integer value: resource keys for
 * display names, the comparison enum that applies, and a matching ResponseAction parameter. The
 * property grid shows only the properties that fit the current argument, through
 * DynamicPropertyFilter. Item names and list values are looked up in the attached Configuration,
 * which must be set first. GetArgumentTypes must run before ArgumentString is assigned, because it
 * builds the lookup from localized names.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Collections.Generic;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
    [Serializable]
	public class ResponseCondition : FilterablePropertyBase
	{
        // DO NOT change the argumentType enumerations as they are used in .CCL files
        public enum ArgumentType
        {
            LastActionValue,
            /// <summary>
            /// The display resource key for this member is ActiveAlarmType, but ToString writes the
            /// enum name AlarmType.
            /// </summary>
            AlarmType,
            AlarmState,
            AnalogInput,
            Counter,
            Hours,
            Minutes,
            Seconds,
            Day,
            Month,
            Year,
            Century,
            DayOfWeek,
            DoorStationId,
            Flag,
            Input,
            KeypadId,
            LastUcmCounter,
            Messages,
            Output,
            SecurityMode,
            SensorRegister,
            SirenType,
            Arming,
            EntryAlert,
            RequireEngineerReset,
            RemoteAccess,
            Strobe,
            Holiday,
            LastAlarmZone,
            DialingOut,
            NightTime,
            AwayHoliday,
            Offhook,
            LastInputZone,
            /// <summary>
            /// The display resource key for this member is TimerRunning, while ToString writes
            /// Timer.
            /// </summary>
            Timer,
            UserNo,
            LastSensor,
        }

        /// <summary>
        /// Holds resource keys, not display text; entry i is the key for ArgumentType i. Inserting
        /// or reordering an argument means changing this table, ComparisonTypes and
        /// ArgumentTypeActions at the same position.
        /// </summary>
        public static string[] ArgumentTypes = new string[]
        {
            "LastActionValue",
            "ActiveAlarmType",
            "AlarmState",
            "AnalogInput",
            "Counter",
            "Hours",
            "Minutes",
            "Seconds",
            "Day",
            "Month",
            "Year",
            "Century",
            "DayOfWeek",
            "DoorStationId",
            "Flag",
            "Input",
            "KeypadId",
            "LastUcmCounter",
            "Messages",
            "Output",
            "SecurityMode",
            "SensorRegister",
            "SirenType",
            "Arming",
            "EntryAlert",
            "RequireEngineerReset",
            "RemoteAccess",
            "Strobe",
            "Holiday",
            "LastAlarmZone",
            "DialingOut",
            "NightTime",
            "AwayHoliday",
            "Offhook",
            "LastInputZone",
            "TimerRunning",
            "UserNo",
            "LastSensor",
        };
        /// <summary>
        /// Maps localized display names back to argument kinds. It stays null until
        /// GetArgumentTypes builds it, and the ArgumentString setter depends on it.
        /// </summary>
        private static SortedDictionary<string, ArgumentType> argumentTypeDictionary = null;

        public enum Comparison
        {
            Equals,
            NotEquals,
            LessThan,
            LessThanOrEquals,
            GreaterThan,
            GreaterThanOrEquals
        }

        /// <summary>
        /// Used by on/off arguments, which can only be tested against zero.
        /// </summary>
        public enum ZeroComparison
        {
            EqualsZero,
            NotEqualsZero,
        }

        /// <summary>
        /// Entry i decides whether ArgumentType i uses the six-way Comparison or the zero-only
        /// ZeroComparison. ComparisonType, ComparisonEquals, ComparisonNotEquals and ToString all
        /// read it.
        /// </summary>
        public static Type[] ComparisonTypes = new Type[]
        {
            typeof(Comparison),     // LastActionValue
            typeof(Comparison),     // ActiveAlarmType
            typeof(Comparison),     // AlarmState
            typeof(Comparison),     // AnalogInput
            typeof(Comparison),     // Counter
            typeof(Comparison),     // Hours
            typeof(Comparison),     // Minutes
            typeof(Comparison),     // Seconds
            typeof(Comparison),     // Day
            typeof(Comparison),     // Month
            typeof(Comparison),     // Year
            typeof(Comparison),     // Century
            typeof(Comparison),     // DayOfWeek
            typeof(Comparison),     // DoorStationId
            typeof(ZeroComparison), // Flag
            typeof(ZeroComparison), // Input
            typeof(Comparison),     // KeypadId
            typeof(Comparison),     // LastUcmCounter
            typeof(ZeroComparison), // Messages
            typeof(ZeroComparison), // Output
            typeof(Comparison),     // SecurityMode
            typeof(Comparison),     // SensorRegister
            typeof(Comparison),     // SirenType
            typeof(ZeroComparison), // Arming
            typeof(ZeroComparison), // EntryAlert
            typeof(ZeroComparison), // RequireEngineerReset
            typeof(ZeroComparison), // RemoteAccess
            typeof(ZeroComparison), // Strobe
            typeof(ZeroComparison), // Holiday
            typeof(Comparison),     // LastAlarmZone
            typeof(ZeroComparison), // DialingOut
            typeof(ZeroComparison), // NightTime
            typeof(ZeroComparison), // AwayHoliday
            typeof(ZeroComparison), // Offhook
            typeof(Comparison),     // LastInputZone
            typeof(ZeroComparison), // Timer
            typeof(Comparison),     // UserNo
            typeof(Comparison),     // LastSensor
        };

        /// <summary>
        /// Pairs each argument with the ResponseAction parameter at the same index. None marks
        /// arguments that have no counterpart.
        /// </summary>
        public static ResponseAction.Parameter[] ArgumentTypeActions = new ResponseAction.Parameter[]
        {
            ResponseAction.Parameter.None,             // LastActionValue
            ResponseAction.Parameter.AlarmType,        // ActiveAlarmType
            ResponseAction.Parameter.AlarmState,       // AlarmState
            ResponseAction.Parameter.None,             // AnalogInput
            ResponseAction.Parameter.None,             // Counter
            ResponseAction.Parameter.Hours,            // Hours
            ResponseAction.Parameter.Minutes,          // Minutes
            ResponseAction.Parameter.Seconds,          // Seconds
            ResponseAction.Parameter.Day,              // Day
            ResponseAction.Parameter.Month,            // Month
            ResponseAction.Parameter.Year,             // Year
            ResponseAction.Parameter.Century,          // Century
            ResponseAction.Parameter.DayOfWeek,        // DayOfWeek
            ResponseAction.Parameter.DoorStationId,    // DoorStationId
            ResponseAction.Parameter.None,             // Flag
            ResponseAction.Parameter.None,             // Input
            ResponseAction.Parameter.KeypadId,         // KeypadId
            ResponseAction.Parameter.None,             // LastUcmCounter
            ResponseAction.Parameter.None,             // Messages
            ResponseAction.Parameter.None,             // Output
            ResponseAction.Parameter.SecurityMode,     // SecurityMode
            ResponseAction.Parameter.None,             // SensorRegister
            ResponseAction.Parameter.SirenType,        // SirenType
            ResponseAction.Parameter.Arming,           // Arming
            ResponseAction.Parameter.EntryAlert,       // EntryAlert
            ResponseAction.Parameter.RequireEngineerReset, // RequireEngineerReset
            ResponseAction.Parameter.RemoteAccess,     // RemoteAccess
            ResponseAction.Parameter.Strobe,           // Strobe
            ResponseAction.Parameter.Holiday,          // Holiday
            ResponseAction.Parameter.LastAlarmZone,    // LastAlarmZone
            ResponseAction.Parameter.DialingOut,       // DialingOut
            ResponseAction.Parameter.NightTime,        // NightTime
            ResponseAction.Parameter.AwayHoliday,      // AwayHoliday
            ResponseAction.Parameter.Offhook,          // Offhook
            ResponseAction.Parameter.LastInputZone,    // LastInputZone
            ResponseAction.Parameter.None,             // TimerRunning
            ResponseAction.Parameter.UserNumber,       // UserNo
            ResponseAction.Parameter.None,             // LastSensor
        };

        /// <summary>
        /// Seventeen display strings. Indices 0 to 15 stand for users 1 to 16, and index 16 covers
        /// any stored value above 16.
        /// </summary>
        public static string[] UserNumbers = new string[]
        {
            "01",
            "02",
            "03",
            "04",
            "05",
            "06",
            "07",
            "08",
            "09",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16",
            "90 (Keypad User)"
        };

        /// <summary>
        /// Excluded from both binary and XML serialization, so it must be set again after loading
        /// before Name or ArgumentValueString can look anything up.
        /// </summary>
        [NonSerialized]
        protected Configuration configuration = null;

		private ArgumentType argument;
        /// <summary>
        /// The number of the selected item, such as a zone, flag or counter, for arguments that
        /// name one. The Name setter sets it to 0 for arguments that do not.
        /// </summary>
        private int number;
		private ZeroComparison zeroCompare;
		private Comparison compare;
        /// <summary>
        /// A single byte, so compared values range from 0 to 255.
        /// </summary>
        private byte argumentValue;
        /// <summary>
        /// The word that joins this condition to the one before it in the collection summary. It is
        /// excluded from binary serialization.
        /// </summary>
        [NonSerialized]
        private string listCombination;


        public ResponseCondition()
        {
        }

        [Browsable(false)]
        public Type ComparisonType
        {
            get
            {
                return ComparisonTypes[(int)argument];
            }
        }

        [Browsable(false), XmlIgnore]
        public Configuration Configuration
        {
            get
            {
                return configuration;
            }
            set
            {
                configuration = value;
            }
        }

        [Browsable(false)]
        public ArgumentType Argument
		{
			get
			{
				return argument;
			}
			set
			{
				argument = value;
			}
		}

        [SortedProperty(0)]
        [PropertyFeel("list")]
        [SRCategory("ConditionProperties")]
		[SRDisplayName("Attribute")]
        [SRDescription("_ConditionAttribute")]
        [Listable(false)]
		public string ArgumentString
		{
			get
			{
                return SR.GetString(ArgumentTypes[(int)argument]);
			}
			set
			{
				// Only a name produced by GetArgumentTypes is found; any other text throws
				// KeyNotFoundException.
				argument = argumentTypeDictionary[value];

				// clear the value if it's a comparison argument type
                if (argument == ArgumentType.LastActionValue || argument == ArgumentType.AnalogInput ||
                    argument == ArgumentType.Counter ||
                    argument == ArgumentType.Hours || argument == ArgumentType.Minutes  ||
                    argument == ArgumentType.Seconds || argument == ArgumentType.Year ||
                    argument == ArgumentType.Century || argument == ArgumentType.LastUcmCounter||
                    argument == ArgumentType.SensorRegister || argument == ArgumentType.LastSensor)
                        argumentValue = 0;
                else if (argument == ArgumentType.Day || argument == ArgumentType.Month || 
                    argument == ArgumentType.DayOfWeek || argument == ArgumentType.DoorStationId || 
                    argument == ArgumentType.KeypadId || argument == ArgumentType.SensorRegister ||
                    argument == ArgumentType.UserNo || argument == ArgumentType.LastAlarmZone ||
                    argument == ArgumentType.LastInputZone)
                        argumentValue = 1;			
			}
		}

        /// <summary>
        /// Shown only for arguments that refer to a numbered item. The getter and setter translate
        /// between that item's number and its configured name.
        /// </summary>
        [SortedProperty(1)]
        [PropertyFeel("list")]
        [SRCategory("ConditionProperties")]
		[SRDisplayName("Name")]
        [SRDescription("_ConditionName")]
        [DynamicPropertyFilter("Argument", "AnalogInput,Counter,Flag,Input,Messages,Output,SensorRegister,Timer")]
        [Listable(false)]
        public string Name
        {
            get
            {
                switch (argument)
                {
                    case ArgumentType.AnalogInput:
                        return ConfigListItem.GetListItemName(configuration.Zones, number);

                    // Input numbers above 64 refer to SCS/RIO responses, while numbers up to 64
                    // refer to zones. Number 70 is therefore named from ScsRioResponses.
                    case ArgumentType.Input:
                        if (number > 64)
                            return ConfigListItem.GetListItemName(configuration.ScsRioResponses, number);
                        return ConfigListItem.GetListItemName(configuration.Zones, number);

                    case ArgumentType.Counter:
                        return ConfigListItem.GetListItemName(configuration.Counters, number);

                    case ArgumentType.Flag:
                        return ConfigListItem.GetListItemName(configuration.Flags, number);

                    // Message conditions have no configured list, so the number itself is the
                    // name.
                    case ArgumentType.Messages:
                        return number.ToString();

                    case ArgumentType.Output:
                        return ConfigListItem.GetListItemName(configuration.Outputs, number);

                    case ArgumentType.SensorRegister:
                        return ConfigListItem.GetListItemName(configuration.SensorResponses, number);

                    case ArgumentType.Timer:
                        return ConfigListItem.GetListItemName(configuration.Timers, number);
                    
                    default:
                        return "";
                }
            }
            set
            {
                switch (argument)
                {
                    case ArgumentType.AnalogInput:
                        number = ConfigListItem.GetListItemNumber(configuration.Zones, value, true);
                        break;

                    // SCS/RIO responses are searched first, and a result of 0 means not found, so
                    // the search falls back to zones.
                    case ArgumentType.Input:
                        number = ConfigListItem.GetListItemNumber(configuration.ScsRioResponses, value, false);
                        if (number == 0)
                            number = ConfigListItem.GetListItemNumber(configuration.Zones, value, true);
                        break;

                    case ArgumentType.Counter:
                        number = ConfigListItem.GetListItemNumber(configuration.Counters, value, true);
                        break;

                    case ArgumentType.Flag:
                        number = ConfigListItem.GetListItemNumber(configuration.Flags, value, true);
                        break;

                    case ArgumentType.Messages:
                        // Message numbers are limited to 1 through 8; "9" or non-numeric text
                        // becomes 1.
                        if (!int.TryParse(value, out number) || number < 1 || number > 8)
                            number = 1;
                        break;

                    case ArgumentType.Output:
                        number = ConfigListItem.GetListItemNumber(configuration.Outputs, value, true);
                        break;

                    case ArgumentType.SensorRegister:
                        number = ConfigListItem.GetListItemNumber(configuration.SensorResponses, value, true);
                        break;

                    case ArgumentType.Timer:
                        number = ConfigListItem.GetListItemNumber(configuration.Timers, value, true);
                        break;

                    // Arguments without a named item clear the number, so no stale item survives
                    // an argument change.
                    default:
                        number = 0;
                        break;
                }
            }
        }

        /// <summary>
        /// Shown for on/off arguments, whose ComparisonTypes entry is ZeroComparison. The grid
        /// displays the two values as "= 0" and "&lt;&gt; 0".
        /// </summary>
        [SortedProperty(2)]
        [SRCategory("ConditionProperties")]
        [SRDisplayName("Comparison")]
        [SRDescription("_ConditionComparison")]
        [DynamicPropertyFilter("Argument", "Flag,Input,Messages,Output,Arming,EntryAlert,RequireEngineerReset,RemoteAccess,Strobe,Holiday,DialingOut,NightTime,AwayHoliday,Offhook,Timer")]
        [PropertyValueDisplayedAs(new string[] { "= 0", "<> 0" })]
        [Listable(false)]
        public ZeroComparison ZeroCompare
        {
            get
            {
                return zeroCompare;
            }
            set
            {
                zeroCompare = value;
            }
        }

        /// <summary>
        /// Shown for arguments whose ComparisonTypes entry is Comparison. The six display strings
        /// follow the enum order.
        /// </summary>
        [SortedProperty(3)]
        [SRCategory("ConditionProperties")]
        [Listable(false)]
        [SRDisplayName("Comparison")]
        [SRDescription("_ConditionComparison")]
        [DynamicPropertyFilter("Argument", "LastActionValue,AlarmType,AlarmState,AnalogInput,Counter,Hours,Minutes,Seconds,Day,Month,Year,Century,DayOfWeek,DoorStationId,KeypadId,LastUcmCounter,SecurityMode,SensorRegister,SirenType,UserNo,LastAlarmZone,LastInputZone,LastSensor")]
        [PropertyValueDisplayedAs(new string[] { "= (Equals)", "<> (Not Equals)", "< (Less Than)", "<= (Less Than Or Equals)", "> (Greater Than)", ">= (Greater Than Or Equals)" })]
        public Comparison Compare
		{
			get
			{
				return compare;
			}
			set
			{
				compare = value;
			}
        }

        /// <summary>
        /// Only the comparison field that fits the current argument is consulted. A Flag condition
        /// with zeroCompare EqualsZero is therefore true even when compare holds NotEquals.
        /// </summary>
        [Browsable(false)]
        public bool ComparisonEquals
        {
            get
            {
                return (ComparisonType == typeof(ZeroComparison) && zeroCompare == ZeroComparison.EqualsZero) ||
                       (ComparisonType == typeof(Comparison) && compare == Comparison.Equals);
            }
        }

        [Browsable(false)]
        public bool ComparisonNotEquals
        {
            get
            {
                return (ComparisonType == typeof(ZeroComparison) && zeroCompare == ZeroComparison.NotEqualsZero) ||
                       (ComparisonType == typeof(Comparison) && compare == Comparison.NotEquals);
            }
        }

        /// <summary>
        /// The numeric spin editor, shown for arguments whose value is a plain number rather than a
        /// list choice.
        /// </summary>
        [SortedProperty(4)]
        [SRCategory("ConditionProperties")]
        [SRDisplayName("Value")]
        [SRDescription("_ConditionValue")]
        [PropertyFeel("editupdown")]
        [DynamicPropertyFilter("Argument", "LastActionValue,AnalogInput,Counter,Hours,Minutes,Seconds,Day,Month,Year,Century,DayOfWeek,DoorStationId,KeypadId,LastUcmCounter,SensorRegister,LastSensor")]
        [Listable(false)]
        public int ArgumentValue
		{
			get
			{
				return argumentValue;
			}
			set
			{
                // The value is cast to a byte, which keeps only the low eight bits in an unchecked
                // context; 300 would be stored as 44.
                argumentValue = (byte)value;
			}
		}

        /// <summary>
        /// The list editor, shown for arguments whose value is picked by name. It converts between
        /// that name and the stored byte.
        /// </summary>
        [SortedProperty(5)]
        [SRCategory("ConditionProperties")]
		[SRDisplayName("Value")]
        [SRDescription("_ConditionValue")]
        [PropertyFeel("list")]
        [DynamicPropertyFilter("Argument", "AlarmType,AlarmState,SecurityMode,SirenType,UserNo,LastAlarmZone,LastInputZone")]
        [Listable(false)]
        public string ArgumentValueString
		{
			get
			{
				if (argument == ArgumentType.AlarmType)
				{
                    return ConfigListItem.GetListItemName(configuration.AlarmTypes, argumentValue);
				}
                else if (argument == ArgumentType.AlarmState)
                {
                    // AlarmState and SecurityMode are turned directly into the enum member name; a
                    // byte with no matching member gives its number as text.
                    return ((AlarmType.AlarmState)argumentValue).ToString();
                }
                else if (argument == ArgumentType.SecurityMode)
                {
                    return ((ResponseAction.ActionSecurityMode)argumentValue).ToString();
                }
				else if (argument == ArgumentType.SirenType)
				{
                    return ConfigListItem.GetListItemName(configuration.SirenTypes, argumentValue);
				}
				else if (argument == ArgumentType.Counter)
				{
                    return ConfigListItem.GetListItemName(configuration.Counters, argumentValue);
				}
                else if (argument == ArgumentType.LastAlarmZone || argument == ArgumentType.LastInputZone)
                {
                    return ConfigListItem.GetListItemName(configuration.Zones, argumentValue);
                }
                else if (argument == ArgumentType.UserNo)
                {
                    // Stored values 1 to 16 map to UserNumbers[value - 1], so 5 shows as "05".
                    // Anything above 16 shows as the keypad user entry.
                    if (argumentValue > 16)
                        return UserNumbers[16];
                    else
                        return UserNumbers[argumentValue - 1];
                }

				else
					return null;
			}
			set
			{
                if (argument == ArgumentType.AlarmType)
				{
                    argumentValue = (byte)ConfigListItem.GetListItemNumber(configuration.AlarmTypes, value);
				}
                else if (argument == ArgumentType.AlarmState)
                {
                    try
                    {
                        // Names are parsed case-insensitively. A parse failure is turned into an
                        // exception that carries the rejected text.
                        argumentValue = (byte)(AlarmType.AlarmState)Enum.Parse(typeof(AlarmType.AlarmState), value, true);
                    }
                    catch
                    {
                        throw new Exception(string.Format("Invalid alarm state: {0}", value));
                    }
                }
                else if (argument == ArgumentType.SecurityMode)
                {
                    try
                    {
                        argumentValue = (byte)(ResponseAction.ActionSecurityMode)Enum.Parse(typeof(ResponseAction.ActionSecurityMode), value, true);
                    }
                    catch
                    {
                        throw new Exception(string.Format("Invalid security mode: {0}", value));
                    }
                }
                else if (argument == ArgumentType.SirenType)
                {
                    argumentValue = (byte)ConfigListItem.GetListItemNumber(configuration.SirenTypes, value);
                }
                else if (argument == ArgumentType.Counter)
                {
                    argumentValue = (byte)ConfigListItem.GetListItemNumber(configuration.Counters, value);
                }
                else if (argument == ArgumentType.LastAlarmZone || argument == ArgumentType.LastInputZone)
                {
                    argumentValue = (byte)ConfigListItem.GetListItemNumber(configuration.Zones, value);
                }
                else if (argument == ArgumentType.UserNo)
                {
                    int userNumber;

                    // Only 1 to 16 parse as ordinary users. "05" stores 5, while the list entry
                    // "90 (Keypad User)" does not parse as an integer and therefore stores 90.
                    if (int.TryParse(value, out userNumber) && 
                        userNumber >= 1 && userNumber <= 16)
                        argumentValue = (byte)userNumber;
                    else
                        argumentValue = (byte)90;   // Keypad User
                }
                else
                    throw new Exception(string.Format("Invalid condition argument value {0}", argumentValue));
			}
        }

        /// <summary>
        /// Hidden from the grid; ConditionCollectionConverter reads it when joining conditions into
        /// one line.
        /// </summary>
        [SortedProperty(6)]
        [Browsable(false)]
        [Listable(false)]
        public string ListCombination
        {
            get
            {
                return listCombination;
            }
            set
            {
                listCombination = value;
            }
        }

        /// <summary>
        /// The one property marked Listable(true), so list views show the condition text produced
        /// by ToString.
        /// </summary>
        [SortedProperty(7)]
        [Browsable(false)]
        [Listable(true)]
        [SRDisplayName("Condition")]
        public String Condition
        {
            get
            {
                return this.ToString();
            }
        }

        /// <summary>
        /// Returns the localized ResponseCondition.ArgumentTypes
        /// </summary>
        public static string[] GetArgumentTypes()
        {
            // Built on first call and reused afterwards. Each localized name is the key for the
            // enum value at its index, and two names that localize to the same text keep only the
            // later index.
            if (argumentTypeDictionary == null)
            {
                argumentTypeDictionary = new SortedDictionary<string, ArgumentType>();
                for (int i = 0; i < ArgumentTypes.Length; i++)
                {
                    argumentTypeDictionary[SR.GetString(ArgumentTypes[i])] = (ArgumentType)i;
                }
            }

            // The names come back in the dictionary's sorted key order, not in enum order.
            string[] list = new string[ArgumentTypes.Length];
            argumentTypeDictionary.Keys.CopyTo(list, 0);
            return list;
        }


		public override string ToString()
		{
            string arg = argument.ToString();

            // Arguments that refer to a numbered item add its configured name, for example "Flag "
            // followed by the flag's name.
            if (argument == ArgumentType.AnalogInput || argument == ArgumentType.Counter || argument == ArgumentType.Flag ||
                argument == ArgumentType.Input || argument == ArgumentType.Messages || argument == ArgumentType.Output ||
                argument == ArgumentType.SensorRegister || argument == ArgumentType.Timer)
                {
                    arg += " " + this.Name;
                }

			string op = "";
			string val;
            // Zero-type arguments always compare against the literal 0, whatever argumentValue
            // holds. A NotEqualsZero flag condition reads "Flag <name> <> 0".
            if (ComparisonType == typeof(ZeroComparison))
            {
                if (zeroCompare == ZeroComparison.EqualsZero)
                    op = "=";
                else
                    op = "<>";
                val = "0";
            }
            else
            {
                // op stays empty if compare holds a value outside the six members.
                if (compare == Comparison.Equals)
                    op = "=";
                else if (compare == Comparison.NotEquals)
                    op = "<>";
                else if (compare == Comparison.GreaterThan)
                    op = ">";
                else if (compare == Comparison.GreaterThanOrEquals)
                    op = ">=";
                else if (compare == Comparison.LessThan)
                    op = "<";
                else if (compare == Comparison.LessThanOrEquals)
                    op = "<=";

                // These arguments print their value by name through ArgumentValueString. The
                // others print the raw byte, so Hours with GreaterThanOrEquals and value 7 gives
                // "Hours >= 7", and a UserNo condition prints 90 rather than its list text.
                if (argument == ArgumentType.AlarmType || argument == ArgumentType.AlarmState ||
                    argument == ArgumentType.SecurityMode || argument == ArgumentType.SirenType ||
                    argument == ArgumentType.LastAlarmZone || argument == ArgumentType.LastInputZone)
                    val = ArgumentValueString;
                else
                    val = argumentValue.ToString();
            }

            return String.Format("{0} {1} {2}", arg, op, val);
        }
    }
}
