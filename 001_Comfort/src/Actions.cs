/*
 * Defines the script actions that a response program is built from. Each class turns one source
 * line's parameters into an action object (Compile), writes itself as two bytes (Encode), rebuilds
 * itself from those bytes (Decode) and writes its source line back (ToSource). Every encoding here
 * is the class's ActionCode byte followed by one argument byte. Every Decode moves the caller's
 * shared index forward by two, so a byte stream can be walked one action at a time. Named
 * arguments are stored as numbers and translated through the configuration's lists, so
 * configuration must be set before name properties or ToSource are used.
 */
using System;
using System.Collections.Generic;
using VisualHint.SmartPropertyGrid;
using System.ComponentModel;


namespace Comfort
{
    /// <summary>
    /// Action naming one configured counter. Only the counter's number is stored, and the name is
    /// looked up in configuration.Counters each time it is read.
    /// </summary>
    [Serializable()]      
    public class ActionIncrementCounter : ResponseAction
    {
        /// <summary>
        /// Kept only on the object: Encode does not write it and Decode does not set it, so an
        /// action rebuilt from bytes has an empty description.
        /// </summary>
        string description              = "";
        /// <summary>
        /// Position of the counter in configuration.Counters, held in one byte because Encode
        /// writes it as the single argument byte.
        /// </summary>
        byte   counterNumber            = 0;

        // Properties:

        [SRCategory("IncrementCounter"), SRDisplayName("Description"), SRDescription("_ActionDescription")]
        [SortedProperty(100)]
        public override string Description
        {
            get { return description; }
            set { description = value; }
        }           
        /// <summary>
        /// SortedProperty(1) puts this parameter ahead of Description (100) in the grid. Each get
        /// or set goes through the configuration lookup, so a renamed counter shows its new name
        /// without changing the stored number.
        /// </summary>
        [SortedProperty(1)]
        [PropertyFeel("list")]
        [SRCategory("IncrementCounter"), SRDisplayName("CounterName"), SRDescription("_CounterName")]
        public string CounterName
        {
            get { return ConfigListItem.GetListItemName(configuration.Counters, counterNumber); }
            set 
            {
                // The looked-up number is narrowed to a byte, the same width Encode writes.
                counterNumber = (byte)(ConfigListItem.GetListItemNumber(configuration.Counters, value));
            }
        }
        /// <summary>
        /// Hidden from the grid. Each read builds a new value pairing the Counter argument kind
        /// with the current counter name.
        /// </summary>
        [Browsable(false)]
        public override LastInputData LastInputData
        {
            get
            {
                return new LastInputData(ResponseCondition.ArgumentType.Counter, CounterName);
            }
        }

        // Functions:

        public override string GetDescriptionId()
        {
            // Same key as the SRCategory used on this class's properties.
            return "IncrementCounter";
        }
        /// <summary>
        /// parameters[0] is the counter name. A lookup result of -1 raises an exception that quotes
        /// the whole source line. Any other result becomes the counter number; for example, a name
        /// that maps to 3 later encodes as ActionCode followed by 3.
        /// </summary>
        public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
        {
            int number = ConfigListItem.GetListItemNumber(configuration.Counters, parameters[0]);
            if (number == -1)
                throw new Exception(String.Format("Counter name not present in configuration: {0}", line));

            ActionIncrementCounter action = new ActionIncrementCounter();
            // Set before returning because CounterName, LastInputData and ToSource all read
            // configuration.
            action.configuration = configuration;

            action.counterNumber = (byte)number;

            return action;
        }

        /// <summary>
        /// Opcode byte written first by Encode: the character code of 'S'. Being static, it is
        /// shared by every instance of the class.
        /// </summary>
        public static byte ActionCode = (byte)'S';
        /// <summary>
        /// {0} receives the counter name looked up from the stored number.
        /// </summary>
        static string template = "Increment {0}";
         
        /// <summary>
        /// Layout is [ActionCode, counterNumber]. With counter 3 the result is {(byte)'S', 3}, and
        /// Decode turns it back into counter 3.
        /// </summary>
        public override byte[] Encode()
        {
            byte[] codes = new byte[2];
            codes[0] = ActionCode;
            codes[1] = counterNumber;

            return codes;
        }
        public override string ToSource()
        {
            // DescriptionSuffix is appended after the formatted text, so the description goes into
            // the script text along with the counter name.
            return String.Format(template,
                                ConfigListItem.GetListItemName(configuration.Counters, counterNumber)) + DescriptionSuffix;
        }

        /// <summary>
        /// Reads only codes[index + 1] and never looks at codes[index], so the caller must already
        /// have matched that byte to ActionCode. No lookup is done here, so a number missing from
        /// the configuration is taken as is.
        /// </summary>
        public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
        {
            ActionIncrementCounter action = new ActionIncrementCounter();
            action.configuration = configuration;

            action.counterNumber = codes[index + 1];

            // Moves the caller's position past both bytes, e.g. index 10 becomes 12, where the
            // next action starts.
            index += 2;
            return action;
        }
    }

    /// <summary>
    /// Same shape as ActionIncrementCounter. The encodings differ only in the opcode byte, and the
    /// source lines differ only in the template.
    /// </summary>
    [Serializable()]      
    public class ActionDecrementCounter : ResponseAction
    {
        string description = "";
        /// <summary>
        /// Number in configuration.Counters; Encode writes it as the argument byte.
        /// </summary>
        byte counterNumber = 0;

        // Properties:

        [SRCategory("DecrementCounter"), SRDisplayName("Description"), SRDescription("_ActionDescription")]
        [SortedProperty(100)]
        public override string Description
        {
            get { return description; }
            set { description = value; }
        }         
        /// <summary>
        /// Each get and set translates through configuration.Counters. The result is narrowed to a
        /// byte, the same as in the increment action.
        /// </summary>
        [SortedProperty(1)]
        [PropertyFeel("list")]
        [SRCategory("DecrementCounter"), SRDisplayName("CounterName"), SRDescription("_CounterName")]
        public string CounterName
        {
            get { return ConfigListItem.GetListItemName(configuration.Counters, counterNumber); }
            set
            {
                counterNumber = (byte)(ConfigListItem.GetListItemNumber(configuration.Counters, value));
            }
        }
        /// <summary>
        /// Reports a Counter argument under the current counter name, rebuilt on every read.
        /// </summary>
        [Browsable(false)]
        public override LastInputData LastInputData
        {
            get
            {
                return new LastInputData(ResponseCondition.ArgumentType.Counter, CounterName);
            }
        }

        // Functions:     

        public override string GetDescriptionId()
        {
            return "DecrementCounter";
        }
        /// <summary>
        /// A lookup result of -1 rejects the name with the full line in the message. Any other
        /// result is stored as the counter number.
        /// </summary>
        public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
        {
            int number = ConfigListItem.GetListItemNumber(configuration.Counters, parameters[0]);
            if (number == -1)
                throw new Exception(String.Format("Counter name not present in configuration: {0}", line));

            ActionDecrementCounter action = new ActionDecrementCounter();
            action.configuration = configuration;

            action.counterNumber = (byte)number;

            return action;
        }

        /// <summary>
        /// Opcode byte for this action, the character code of 'T'.
        /// </summary>
        public static byte ActionCode = (byte)'T';
        static string template = "Decrement {0}";

        /// <summary>
        /// For counter 5 this yields {(byte)'T', 5}.
        /// </summary>
        public override byte[] Encode()
        {
            byte[] codes = new byte[2];
            codes[0] = ActionCode;
            codes[1] = counterNumber;

            return codes;
        }
        public override string ToSource()
        {
            return String.Format(template,
                                ConfigListItem.GetListItemName(configuration.Counters, counterNumber)) + DescriptionSuffix;
        }

        /// <summary>
        /// Takes the argument byte without checking it against configuration.Counters. The opcode
        /// at codes[index] is not re-read here.
        /// </summary>
        public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
        {
            ActionDecrementCounter action = new ActionDecrementCounter();
            action.configuration = configuration;

            action.counterNumber = codes[index + 1];

            // Advances past opcode and argument so the caller continues at the next action.
            index += 2;
            return action;
        }
    }

    /// <summary>
    /// Stops a configured timer stored by its number in configuration.Timers. This class has no
    /// LastInputData or GetValueOnly override of its own.
    /// </summary>
    [Serializable()]      
    public class ActionStopTimer : ResponseAction
    {
        string description = "";
        /// <summary>
        /// Starts at 1, so an action created from the grid already points at timer number 1 before
        /// a name is chosen.
        /// </summary>
        byte timerNumber = 1;

        // Properties:

        [SRCategory("StopTimer"), SRDisplayName("Description"), SRDescription("_ActionDescription")]
        [SortedProperty(100)]
        public override string Description
        {
            get { return description; }
            set { description = value; }
        }
        /// <summary>
        /// Name shown in the grid, translated to and from timerNumber through configuration.Timers
        /// on each access.
        /// </summary>
        [SortedProperty(1)]
        [PropertyFeel("list")]
        [SRCategory("StopTimer"), SRDisplayName("TimerName"), SRDescription("_TimerName")]
        public string TimerName
        {
            get { return ConfigListItem.GetListItemName(configuration.Timers, timerNumber); }
            set
            {
                timerNumber = (byte)ConfigListItem.GetListItemNumber(configuration.Timers, value);
            }
        }

        // Functions:

        public override string GetDescriptionId()
        {
            return "StopTimer";
        }
        /// <summary>
        /// Here a lookup result of 0 is treated as a missing name and raises an exception quoting
        /// the whole line. Any other value becomes the timer number.
        /// </summary>
        public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
        {
            int number = ConfigListItem.GetListItemNumber(configuration.Timers, parameters[0]);
            if (number == 0)
                throw new Exception(String.Format("Timer name not present in configuration: {0}", line));

            ActionStopTimer action = new ActionStopTimer();
            action.configuration = configuration;

            action.timerNumber = (byte)number;

            return action;
        }

        /// <summary>
        /// Opcode byte for this action, the character code of 'U'.
        /// </summary>
        public static byte ActionCode = (byte)'U';
        static string template = "Stop Timer {0}";

        /// <summary>
        /// Layout is [ActionCode, timerNumber]; timer 2 gives {(byte)'U', 2}.
        /// </summary>
        public override byte[] Encode()
        {
            byte[] codes = new byte[2];
            codes[0] = ActionCode;
            codes[1] = timerNumber;

            return codes;
        }
        /// <summary>
        /// {0} is filled with the timer name looked up from the stored number.
        /// </summary>
        public override string ToSource()
        {
            return String.Format(template,
                                ConfigListItem.GetListItemName(configuration.Timers, timerNumber)) + DescriptionSuffix;
        }
        /// <summary>
        /// Copies the argument byte without a configuration check and advances index by two.
        /// </summary>
        public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
        {
            ActionStopTimer action = new ActionStopTimer();
            action.configuration = configuration;

            action.timerNumber = codes[index + 1];

            index += 2;
            return action;
        }
    }

    /// <summary>
    /// Reads a timer's value rather than changing it. GetValueOnly is fixed true, and LastInputData
    /// reports a Timer argument.
    /// </summary>
    [Serializable()]      
    public class ActionCheckTimer : ResponseAction
    {
        /// <summary>
        /// Defaults to the first timer number, like ActionStopTimer.
        /// </summary>
        byte timerNumber = 1;
        string description = "";

        // Properties:

        [ Browsable(false)]
        public byte TimerNumber
        {
            // Raw number, hidden from the grid. Unlike TimerName it does no lookup, so any byte
            // can be set here.
            get { return timerNumber; }
            set { timerNumber = value; }
        }
        /// <summary>
        /// Grid-facing name. It reads and writes timerNumber through configuration.Timers.
        /// </summary>
        [SortedProperty(1)]
        [PropertyFeel("list")]
        [SRCategory("CheckTimer"), SRDisplayName("TimerName"), SRDescription("_TimerName")]
        public string TimerName
        {
            get { return ConfigListItem.GetListItemName(configuration.Timers, timerNumber); }
            set
            {
                timerNumber = (byte)ConfigListItem.GetListItemNumber(configuration.Timers, value);
            }
        }
        [SRCategory("CheckTimer"), SRDisplayName("Description"), SRDescription("_ActionDescription")]
        [SortedProperty(100)]
        public override string Description
        {
            get { return description; }
            set { description = value; }
        }
        /// <summary>
        /// Pairs the Timer argument kind with the current timer name, built fresh on every read.
        /// </summary>
        [Browsable(false)]
        public override LastInputData LastInputData
        {
            get
            {
                return new LastInputData(ResponseCondition.ArgumentType.Timer, TimerName);
            }
        }
        [Browsable(false)]
        public override bool GetValueOnly
        {
            // Fixed true for this class; ActionReadAnalogInput does the same.
            get
            {
                return true;
            }
        }

        // Functions:

        public override string GetDescriptionId()
        {
            return "CheckTimer";
        }
        /// <summary>
        /// A lookup result of 0 rejects the name, with the full source line in the exception
        /// message.
        /// </summary>
        public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
        {
            int number = ConfigListItem.GetListItemNumber(configuration.Timers, parameters[0]);
            if (number == 0)
                throw new Exception(String.Format("Timer name not present in configuration: {0}", line));

            ActionCheckTimer action = new ActionCheckTimer();
            action.configuration = configuration;

            action.timerNumber = (byte)number;

            return action;
        }

        /// <summary>
        /// Opcode byte for this action, the character code of 'V'.
        /// </summary>
        public static byte ActionCode = (byte)'V';
        static string template = "Get Timer {0}";

        public override byte[] Encode()
        {
            byte[] codes = new byte[2];
            codes[0] = ActionCode;
            codes[1] = timerNumber;

            return codes;
        }
        public override string ToSource()
        {
            // Goes through TimerName, which is the same lookup the other actions make directly.
            return String.Format(template, TimerName) + DescriptionSuffix;
        }

        /// <summary>
        /// Unlike the counter decoders, it checks the number against configuration.Timers. A null
        /// name means the number is unknown, and an exception is thrown.
        /// </summary>
        public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
        {
            ActionCheckTimer action = new ActionCheckTimer();
            action.configuration = configuration;

            byte _timerNumber = codes[index + 1];
            // index is advanced before the check, so if the check throws, the caller's index has
            // already moved past these two bytes.
            index += 2;

            // Sanity check:

            if (ConfigListItem.GetListItemName(configuration.Timers, _timerNumber) == null)
                throw new Exception(String.Format("Invalid timer number: {0}", _timerNumber));

            // Assigned only after the check passes, so a rejected number never reaches the action.
            action.timerNumber = _timerNumber;
            return action;
        }
    }   

    /// <summary>
    /// Action naming one alarm type from configuration.AlarmTypes, stored as its number and encoded
    /// in the argument byte.
    /// </summary>
    [Serializable()]      
    public class ActionDoAlarmTypeUser : ResponseAction
    {
        string description              = "";
        /// <summary>
        /// Defaults to alarm type number 1 until a name is chosen or compiled.
        /// </summary>
        byte   alarmTypeNumber            = 1;

        // Properties:

        [SRCategory("DoAlarmTypeReportUser"), SRDisplayName("Description"), SRDescription("_ActionDescription")]
        [SortedProperty(100)]
        public override string Description
        {
            get { return description; }
            set { description = value; }
        }
        /// <summary>
        /// Each get and set translates through configuration.AlarmTypes, and the set narrows the
        /// result to a byte.
        /// </summary>
        [SortedProperty(1)]
        [PropertyFeel("list")]
        [SRCategory("DoAlarmTypeReportUser"), SRDisplayName("AlarmTypeName"), SRDescription("_AlarmTypeName")]
        public string AlarmTypeName
        {
            get { return ConfigListItem.GetListItemName(configuration.AlarmTypes, alarmTypeNumber); }
            set { alarmTypeNumber = (byte)ConfigListItem.GetListItemNumber(configuration.AlarmTypes, value); }
        }

        // Functions:

        public override string GetDescriptionId()
        {
            return "DoAlarmTypeReportUser";
        }
        /// <summary>
        /// A lookup result of 0 rejects the alarm type name, quoting the source line. Any other
        /// result is stored as the number.
        /// </summary>
        public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
        {
            int number = ConfigListItem.GetListItemNumber(configuration.AlarmTypes, parameters[0]);
            if (number == 0)
                throw new Exception(String.Format("Alarm Type name not present in configuration: {0}", line));

            ActionDoAlarmTypeUser action = new ActionDoAlarmTypeUser();
            action.configuration = configuration;

            action.alarmTypeNumber = (byte)number;

            return action;
        }

        /// <summary>
        /// Opcode byte for this action, the character code of 'X'.
        /// </summary>
        public static byte ActionCode = (byte)'X';
        static string template = "AlarmUser {0}";

        /// <summary>
        /// For alarm type 4 this gives {(byte)'X', 4}.
        /// </summary>
        public override byte[] Encode()
        {
            byte[] codes = new byte[2];
            codes[0] = ActionCode;
            codes[1] = alarmTypeNumber;

            return codes;
        }
        public override string ToSource()
        {
            // Writes the alarm type's name, looked up from the stored number, into the template.
            return String.Format(template, ConfigListItem.GetListItemName(configuration.AlarmTypes, alarmTypeNumber)) + DescriptionSuffix;
        }

        /// <summary>
        /// The argument byte is taken without a configuration check. The caller's index then moves
        /// past both bytes.
        /// </summary>
        public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
        {
            ActionDoAlarmTypeUser action = new ActionDoAlarmTypeUser();
            action.configuration = configuration;

            action.alarmTypeNumber = codes[index + 1];

            index += 2;
            return action;
        }
    }
    
    /// <summary>
    /// Reads the analog input of one zone from configuration.Zones. It reports an Input argument
    /// through LastInputData and sets GetValueOnly true.
    /// </summary>
    [Serializable()]      
    public class ActionReadAnalogInput : ResponseAction
    {
        /// <summary>
        /// Defaults to zone number 1.
        /// </summary>
        byte zoneNumber = 1;
        string description = "";

        // Properties:

        [ Browsable(false)]
        public byte ZoneNumber
        {
            // Raw zone number, hidden from the grid. It bypasses the name lookup that ZoneName
            // does.
            get { return zoneNumber; }
            set { zoneNumber = value; }
        }
        /// <summary>
        /// Name shown in the grid, translated to and from zoneNumber through configuration.Zones on
        /// each access.
        /// </summary>
        [SortedProperty(1)]
        [PropertyFeel("list")]
        [SRCategory("ReadAnalogInput"), SRDisplayName("ZoneName"), SRDescription("_ZoneName")]

        public string ZoneName
        {
            get { return ConfigListItem.GetListItemName(configuration.Zones, zoneNumber); }
            set
            {
                zoneNumber = (byte)ConfigListItem.GetListItemNumber(configuration.Zones, value);
            }
        }
        [SRCategory("ReadAnalogInput"), SRDisplayName("Description"), SRDescription("_ActionDescription")]
        [SortedProperty(100)]
        public override string Description
        {
            get { return description; }
            set { description = value; }
        }
        /// <summary>
        /// Pairs the Input argument kind with the current zone name.
        /// </summary>
        [Browsable(false)]
        public override LastInputData LastInputData
        {
            get
            {
                return new LastInputData(ResponseCondition.ArgumentType.Input, ZoneName);
            }
        }
        [Browsable(false)]
        public override bool GetValueOnly
        {
            get
            {
                // Fixed true, matching ActionCheckTimer.
                return true;
            }
        }

        // Functions:

        public override string GetDescriptionId()
        {
            return "ReadAnalogInput";
        }
        /// <summary>
        /// A lookup result of 0 rejects the zone name with the full source line in the message. Any
        /// other result becomes the zone number.
        /// </summary>
        public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
        {
            int zoneNumber = ConfigListItem.GetListItemNumber(configuration.Zones, parameters[0]);
            if (zoneNumber == 0)
                throw new Exception(String.Format("Zone name not present in configuration: {0}", line));

            ActionReadAnalogInput action = new ActionReadAnalogInput();
            action.configuration = configuration;

            action.zoneNumber = (byte)zoneNumber;

            return action;
        }

        /// <summary>
        /// Opcode byte for this action, the character code of 'Y'.
        /// </summary>
        public static byte ActionCode = (byte)'Y';
        static string template = "Get AnalogInput {0}";

        /// <summary>
        /// Layout is [ActionCode, zoneNumber]; zone 7 gives {(byte)'Y', 7}.
        /// </summary>
        public override byte[] Encode()
        {
            byte[] codes = new byte[2];
            codes[0] = ActionCode;
            codes[1] = zoneNumber;

            return codes;
        }
        public override string ToSource()
        {
            return String.Format(template, ZoneName) + DescriptionSuffix;
        }

        /// <summary>
        /// Checks the decoded number against configuration.Zones and throws when no name is found.
        /// </summary>
        public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
        {
            ActionReadAnalogInput action = new ActionReadAnalogInput();
            action.configuration = configuration;

            byte _zoneNumber = codes[index + 1];
            // Advanced before the check, so a throw still leaves the caller's index two bytes
            // further on.
            index += 2;

            // Sanity check:
            if (ConfigListItem.GetListItemName(configuration.Zones, _zoneNumber) == null)
                throw new Exception(String.Format("Invalid input number: {0}", _zoneNumber));
                
            // Stored only once the zone is known to exist in the configuration.
            action.zoneNumber = _zoneNumber;
            return action;
        }
    }

    /// <summary>
    /// Switches the auxiliary supply on or off. The argument is a flag, so no configuration list is
    /// involved, though configuration is still assigned.
    /// </summary>
    [Serializable()]
    public class ActionSetAux : ResponseAction
    {
        string description = "";
        /// <summary>
        /// False until set, so a new action starts as Off.
        /// </summary>
        bool on;

        // Properties:

        [SRCategory("SwitchedAuxSupplyOnOff"), SRDisplayName("Description"), SRDescription("_ActionDescription")]
        [SortedProperty(100)]
        public override string Description
        {
            get { return description; }
            set { description = value; }
        }
        /// <summary>
        /// SRPropertyValueDisplayedAs shows the bool in the grid with the On and Off labels.
        /// </summary>
        [SortedProperty(1)]
        [SRCategory("SwitchedAuxSupplyOnOff"), SRDisplayName("OnOff"), SRDescription("_SwitchedAuxSupplyOnOff")]
        [SRPropertyValueDisplayedAs(new string[] { "On", "Off" })]
        public bool On
        {
            get { return on; }
            set { on = value; }
        }

        // Functions:

        public override string GetDescriptionId()
        {
            return "SwitchedAuxSupplyOnOff";
        }
        /// <summary>
        /// The match ignores case, so "ON", "on" and "On" all give true. Anything else, including
        /// an empty string, throws an exception naming the parameter rather than the whole line.
        /// </summary>
        public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
        {
            ActionSetAux action = new ActionSetAux();
            action.configuration = configuration;

            if (parameters[0].ToLower() == "off")
                action.on = false;
            else if (parameters[0].ToLower() == "on")
                action.on = true;
            else
                throw new Exception(String.Format("Invalid parameter: {0}", parameters[0]));

            return action;
        }

        public static byte ActionCode = (byte)'Z';
        static string template = "Aux {0}";

        public override byte[] Encode()
        {
            byte[] codes = new byte[2];
            codes[0] = ActionCode;
            // Writes 1 for on and 0 for off.
            codes[1] = (byte)(on ? 1 : 0);

            return codes;
        }
        public override string ToSource()
        {
            // Writes "On" or "Off", which Compile accepts back in any case.
            return String.Format(template, (on ? "On" : "Off")) + DescriptionSuffix;
        }

        public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
        {
            ActionSetAux action = new ActionSetAux();
            action.configuration = configuration;

            // Any non-zero byte counts as on, so both 1 and 7 decode to true, while Encode itself
            // writes only 0 or 1.
            action.on = (codes[index + 1] != 0);

            index += 2;
            return action;
        }
    }

    /// <summary>
    /// Jumps the keypad to a menu from ResponseAction.KeypadMenu. The enum value itself is used as
    /// the argument byte.
    /// </summary>
    [Serializable()]      
    public class ActionGotoKeypadMenu : ResponseAction
    {           
        string description = "";
        /// <summary>
        /// Default menu for a newly created action.
        /// </summary>
        KeypadMenu keypadMenu = KeypadMenu.ArmSecurity;

        // Properties:

        [SRCategory("GotoKeypadMenu"), SRDisplayName("Description"), SRDescription("_ActionDescription")]
        [SortedProperty(100)]
        public override string Description
        {
            get { return description; }
            set { description = value; }
        }
        [SortedProperty(1)]
        [SRCategory("GotoKeypadMenu"), SRDisplayName("KeypadMenu"), SRDescription("_GotoKeypadMenu")]
        public ResponseAction.KeypadMenu GotoKeypadMenu
        {
            get { return keypadMenu; }
            set { keypadMenu = value; }
        }

        // Functions:

        public override string GetDescriptionId()
        {
            return "GotoKeypadMenu";
        }
        /// <summary>
        /// Enum.Parse is called with ignoreCase true, so member names match in any case. Any parse
        /// failure is caught and replaced by one exception that quotes the whole line.
        /// </summary>
        public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
        {
            ActionGotoKeypadMenu action = new ActionGotoKeypadMenu();
            action.configuration = configuration;

            try
            {
                action.keypadMenu = (ResponseAction.KeypadMenu)Enum.Parse(typeof(ResponseAction.KeypadMenu), parameters[0], true);
            }
            catch
            {
                throw new Exception(String.Format("Invalid keypad menu name: {0}", line));
            }

            return action;
        }
        
        public static byte ActionCode = (byte)'[';
        static string template = "Keypad Menu {0}";

        public override byte[] Encode()
        {
            byte[] codes = new byte[2];
            codes[0] = ActionCode;
            // The enum value is narrowed to the single argument byte.
            codes[1] = (byte)keypadMenu;

            return codes;
        }
        public override string ToSource()
        {
            // Writes the member name, which Compile parses back.
            return String.Format(template, keypadMenu.ToString()) + DescriptionSuffix;
        }

        /// <summary>
        /// Checks the byte with Enum.IsDefined before casting, so a number that is not a KeypadMenu
        /// member throws.
        /// </summary>
        public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
        {
            ActionGotoKeypadMenu action = new ActionGotoKeypadMenu();
            action.configuration = configuration;

            byte _Md = codes[index + 1];
            // The index moves on before the check, so a failure still leaves it past this action.
            index += 2;

            // Sanity check:
            if (!Enum.IsDefined(typeof(ResponseAction.KeypadMenu), (int)_Md))
                throw new Exception(String.Format("Invalid keypad menu number: {0}", _Md));

            action.keypadMenu = (ResponseAction.KeypadMenu)_Md;            
            return action;
        }
    }

    /// <summary>
    /// Enables or disables engineer sign-in through a flag byte. Its Compile can also produce an
    /// ActionEngineerReset.
    /// </summary>
    [Serializable()]      
    public class ActionEnableEngineer : ResponseAction
    {
        string description = "";
        bool enabled;

        // Properties:

        [SRCategory("EngineerSignInEnable"), SRDisplayName("Description"), SRDescription("_ActionDescription")]
        [SortedProperty(100)]
        public override string Description
        {
            get { return description; }
            set { description = value; }
        }
        /// <summary>
        /// The bool is shown with Yes and No labels in the grid.
        /// </summary>
        [SortedProperty(1)]
        [SRCategory("EngineerSignInEnable"), SRDisplayName("Enabled"), SRDescription("_EngineerEnabled")]
        [SRPropertyValueDisplayedAs(new string[] { "Yes", "No" })]
        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        public override string GetDescriptionId()
        {
            return "EngineerSignInEnable";
        }
        /// <summary>
        /// "reset" is tested first and returns an ActionEngineerReset, which is why the return type
        /// is ResponseAction. That object gets the configuration through the Configuration
        /// property, not the field. Otherwise "enable" or "disable" is matched in any case, and any
        /// other word throws.
        /// </summary>
        public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
        {
            if (parameters[0].ToLower() == "reset")
            {
                ActionEngineerReset action2 = new ActionEngineerReset();
                action2.Configuration = configuration;
                return action2;
            }

            ActionEnableEngineer action = new ActionEnableEngineer();
            action.configuration = configuration;

            if (parameters[0].ToLower() == "disable")
                action.enabled = false;
            else if (parameters[0].ToLower() == "enable")
                action.enabled = true;
            else
                throw new Exception(String.Format("Invalid parameter: {0}", parameters[0]));

            return action;
        }

        /// <summary>
        /// Opcode byte for this action: a single backslash, escaped in the char literal.
        /// </summary>
        public static byte ActionCode = (byte)'\\';
        static string template = "Engineer {0}";

        public override byte[] Encode()
        {
            byte[] codes = new byte[2];
            codes[0] = ActionCode;
            // Writes 1 for enabled and 0 for disabled.
            codes[1] = (byte)(enabled ? 1 : 0);

            return codes;
        }
        public override string ToSource()
        {
            // Writes "Enable" or "Disable", the words Compile accepts.
            return String.Format(template, (enabled ? "Enable" : "Disable")) + DescriptionSuffix;
        }

        public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
        {
            ActionEnableEngineer action = new ActionEnableEngineer();
            action.configuration = configuration;

            // Any non-zero byte decodes as enabled.
            action.enabled = (codes[index + 1] != 0);

            index += 2;
            return action;
        }
    }

    /// <summary>
    /// Assigns a keypad or door station for baby monitoring. The id's numeric enum value is the
    /// argument in both bytes and source text.
    /// </summary>
    [Serializable()]
    public class ActionAssignBabyKeypad : ResponseAction
    {
        string description = "";
        BabyKeypad babyKeypadId = BabyKeypad.Keypad1;

        /// <summary>
        /// Allowed ids. Their numbers are what Compile accepts, Encode writes and ToSource prints,
        /// so every value must fit in a byte.
        /// </summary>
        public enum BabyKeypad
        {
            Keypad1 = 1,
            Keypad2 = 2,
            Keypad3 = 3,
            Keypad4 = 4,
            Keypad5 = 5,
            Keypad6 = 6,
            Keypad7 = 7,
            Keypad8 = 8,
            Doorstation1 = 49,
            Doorstation2 = 50,
            Doorstation3 = 51
        }

        // Properties:

        [SRCategory("AssignKeypadForBabyMonitor"), SRDisplayName("Description"), SRDescription("_ActionDescription")]
        [SortedProperty(100)]
        public override string Description
        {
            get { return description; }
            set { description = value; }
        }
        [SortedProperty(1)]
        [SRCategory("AssignKeypadForBabyMonitor"), SRDisplayName("KeypadId"), SRDescription("_AssignKeypadForBabyMonitor")]
        public BabyKeypad BabyKeypadId
        {
            get { return babyKeypadId; }
            set { babyKeypadId = value; }
        }

        // Functions:

        public override string GetDescriptionId()
        {
            return "AssignKeypadForBabyMonitor";
        }
        /// <summary>
        /// The parameter must parse as an int and equal one of BabyKeypad's values. For example,
        /// "3" gives Keypad3, while "9" and "abc" throw with the whole line.
        /// </summary>
        public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
        {
            int parameter;
            // Casting GetValues to int[] relies on the enum's default int base type. The list is
            // rebuilt on every call.
            List<int> babyKeypadList = new List<int>((int[])Enum.GetValues(typeof(BabyKeypad)));

            if ((!int.TryParse(parameters[0], out parameter)) || (!babyKeypadList.Contains(parameter)))
                throw new Exception(String.Format("Invalid keypad number: {0}", line));

            ActionAssignBabyKeypad action = new ActionAssignBabyKeypad();
            action.configuration = configuration;

            action.babyKeypadId = (BabyKeypad)parameter;
            return action;
        }

        public static byte ActionCode = (byte)']';
        static string template = "Baby Keypad {0}";

        public override byte[] Encode()
        {
            byte[] codes = new byte[2];
            codes[0] = ActionCode;
            // The enum value becomes the argument byte; Doorstation1 is written as 49.
            codes[1] = (byte)babyKeypadId;

            return codes;
        }
        public override string ToSource()
        {
            // Writes the number, not the member name, so Doorstation1 gives "Baby Keypad 49",
            // which Compile parses back.
            return String.Format(template, ((int)(babyKeypadId)).ToString()) + DescriptionSuffix;
        }

        public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
        {
            ActionAssignBabyKeypad action = new ActionAssignBabyKeypad();
            action.configuration = configuration;

            byte babyKeypad = codes[index + 1];
            index += 2;

            // Sanity check:
            List<int> babyKeypadList = new List<int>((int[])Enum.GetValues(typeof(BabyKeypad)));
            // The byte widens to int for Contains, so this is the same membership test Compile
            // makes.
            if (!babyKeypadList.Contains(babyKeypad))
                throw new Exception(String.Format("Invalid keypad number: {0}", babyKeypad));

            action.babyKeypadId = (BabyKeypad)babyKeypad;
            return action;
        }
    }  

    /// <summary>
    /// Assigns a keypad number from 1 to 8 for voice station monitoring. The number is stored
    /// directly, with no configuration lookup.
    /// </summary>
    [Serializable()]      
    public class ActionAssignVoiceKeypad : ResponseAction
    {
         string description = "";
         byte keypadNumber;

        // Properties:

        [SRCategory("AssignKeypadToZoneForVoiceStationMonitoring"), SRDisplayName("Description"), SRDescription("_ActionDescription")]
        [SortedProperty(100)]
        public override string Description
        {
            get { return description; }
            set { description = value; }
        }
        /// <summary>
        /// The 1 to 8 range here matches the checks in Compile and Decode, so grid edits and
        /// compiled or decoded values follow the same limits.
        /// </summary>
        [SortedProperty(1)]
        [PropertyFeel("editupdown")]
        [PropertyValidator(typeof(PropertyValidatorMinMax), new object[] { (byte)1, (byte)8 })]
        [SRCategory("AssignKeypadToZoneForVoiceStationMonitoring"), SRDisplayName("BabyKeypadNumber"), SRDescription("_AssignKeypadToZoneForVoiceStationMonitoring")]
        public byte KeypadNumber
        {
            get { return keypadNumber; }
            set { keypadNumber = value; }
        }

        // Functions:

        public override string GetDescriptionId()
        {
            return "AssignKeypadToZoneForVoiceStationMonitoring";
        }
        /// <summary>
        /// The parameter must parse as an int between 1 and 8 inclusive. "8" is accepted, while
        /// "0", "9" or non-numeric text throws with the whole line.
        /// </summary>
        public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
        {
            int parameter;
            if ((!int.TryParse(parameters[0], out parameter)) || (parameter < 1 || parameter > 8))
                throw new Exception(String.Format("Invalid keypad number: {0}", line));

            ActionAssignVoiceKeypad action = new ActionAssignVoiceKeypad();
            action.configuration = configuration;

            action.keypadNumber = (byte)parameter;
            return action;
        }

        public static byte ActionCode = (byte)'^';
        static string template = "Voice Keypad {0}";

        public override byte[] Encode()
        {
            byte[] codes = new byte[2];
            codes[0] = ActionCode;
            // Stored as 1 to 8, which fits the single argument byte unchanged.
            codes[1] = keypadNumber;

            return codes;
        }
        public override string ToSource()
        {
            // Writes the plain number, e.g. "Voice Keypad 4".
            return String.Format(template, keypadNumber.ToString()) + DescriptionSuffix;
        }
        public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
        {
            ActionAssignVoiceKeypad action = new ActionAssignVoiceKeypad();
            action.configuration = configuration;

            byte _keypadNumber = codes[index + 1];
            // Advanced before the range test, so a rejected byte has already moved the caller's
            // index.
            index += 2;

            // Sanity check:
            if (_keypadNumber < 1 || _keypadNumber > 8)
                throw new Exception(String.Format("Invalid keypad number: {0}", _keypadNumber));                

            action.keypadNumber = _keypadNumber;
            return action;
        }
    }   

    /// <summary>
    /// Turns call screening on or off, with the same flag handling as ActionSetAux but its own
    /// opcode and template.
    /// </summary>
    [Serializable()]      
    public class ActionCallScreening : ResponseAction
    {
        string description = "";
        /// <summary>
        /// False until set, so a new action starts as Off.
        /// </summary>
        bool on;

        // Properties:

        [SRCategory("CallScreeningOnOff"), SRDisplayName("Description"), SRDescription("_ActionDescription")]
        [SortedProperty(100)]
        public override string Description
        {
            get { return description; }
            set { description = value; }
        }
        [SortedProperty(1)]
        [SRCategory("CallScreeningOnOff"), SRDisplayName("OnOff"), SRDescription("_CallScreeningOnOff")]
        [SRPropertyValueDisplayedAs(new string[] { "On", "Off" })]
        public bool On
        {
            get { return on; }
            set { on = value; }
        }

        // Functions:

        public override string GetDescriptionId()
        {
            return "CallScreeningOnOff";
        }
        public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
        {
            ActionCallScreening action = new ActionCallScreening();
            action.configuration = configuration;

            // Case-insensitive match on "on" and "off". Any other text throws with the parameter
            // in the message.
            if (parameters[0].ToLower() == "off")
                action.on = false;
            else if (parameters[0].ToLower() == "on")
                action.on = true;
            else
                throw new Exception(String.Format("Invalid parameter: {0}", parameters[0]));

            return action;
        }
        
        /// <summary>
        /// Opcode byte for this action, the underscore character.
        /// </summary>
        public static byte ActionCode = (byte)'_';
        static string template = "CallScreening {0}";

        public override byte[] Encode()
        {
            byte[] codes = new byte[2];
            codes[0] = ActionCode;
            // Writes 1 for on and 0 for off.
            codes[1] = (byte)(on ? 1 : 0);

            return codes;
        }

        public override string ToSource()
        {
            // Produces "CallScreening On" or "CallScreening Off", both of which Compile reads
            // back.
            return String.Format(template, (on ? "On" : "Off")) + DescriptionSuffix;
        }

        public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
        {
            ActionCallScreening action = new ActionCallScreening();
            action.configuration = configuration;

            // Any non-zero argument byte counts as on.
            action.on = (codes[index + 1] != 0);

            index += 2;
            return action;
        }
    }

}
