/*
 * Defines response actions that each compile from one line of response source into a two-byte
 * instruction: the action code followed by one parameter byte. They also turn back into source
 * text. Each class pairs a static Compile, which parses the line's parameters, checks a range or
 * looks the value up in the configuration, and throws with the line on failure, with an instance
 * Encode that emits the two bytes. Classes with a static Decode read the parameter at index + 1
 * and move index past both bytes so the caller can read the next action. ToSource rebuilds a line
 * from a format template plus DescriptionSuffix, and zone and sensor parameters are stored as
 * numbers but shown as list names.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Drawing.Design;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
    /// <summary>
    /// OR input zone with last action value
    /// </summary>
    [Serializable]
    public class ActionOrInputWithValue : ResponseAction
    {
        /// <summary>
        /// First byte of every encoded OR-input action.
        /// </summary>
        public static byte ActionCode = 106;

        private string description = "";
        /// <summary>
        /// Zone stored by number, defaulting to 1; ZoneName converts it to and from the name in
        /// configuration.Zones.
        /// </summary>
        private byte zoneNumber = 1;

        [SRCategory("ORInputWithLastActionValue"), SRDisplayName("Description"), SRDescription("_ActionDescription"), SortedProperty(100)]
        public override string Description { get { return description; } set { description = value; } }
        [SRCategory("ORInputWithLastActionValue"), SRDisplayName("ZoneName"), SRDescription("_ZoneName"), SortedProperty(1)]
        [PropertyFeel("list")]
        public string ZoneName { get { return ConfigListItem.GetListItemName(configuration.Zones, zoneNumber); } set { zoneNumber = (byte)ConfigListItem.GetListItemNumber(configuration.Zones, value); } }

        [Browsable(false)]
        public override LastInputData LastInputData { get { return new LastInputData(ResponseCondition.ArgumentType.LastInputZone, ZoneName); } }

        public override string GetDescriptionId()
        {
            return "ORInputWithLastActionValue";
        }

        /// <summary>
        /// parameters[0] is a zone name, as written by ToSource. GetListItemNumber yielding 0 is
        /// treated as an unknown zone, and the exception quotes the whole source line.
        /// </summary>
        public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
        {
            int zoneNumber = ConfigListItem.GetListItemNumber(configuration.Zones, parameters[0]);
            if (zoneNumber == 0)
                throw new Exception(String.Format("Zone name not present in configuration: {0}", line));
            ActionOrInputWithValue action = new ActionOrInputWithValue();
            action.configuration = configuration;
            action.zoneNumber = (byte)zoneNumber;
            return action;
        }

        public override byte[] Encode()
        {
            // For example, zone 5 encodes as {106, 5}.
            byte[] bytes = new byte[(2)];
            bytes[0] = ActionCode;
            bytes[1] = zoneNumber;
            return bytes;
        }

        public override string ToSource()
        {
            // Writes the zone's name rather than its number, for example "OrInput Front", which
            // Compile resolves back to the same zone number.
            return String.Format(template, ConfigListItem.GetListItemName(configuration.Zones, zoneNumber)) + DescriptionSuffix;
        }

        /// <summary>
        /// index points at the action code on entry; the zone byte after it is taken as is, without
        /// checking that the zone exists.
        /// </summary>
        public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
        {
            ActionOrInputWithValue action = new ActionOrInputWithValue();
            action.configuration = configuration;
            action.zoneNumber = codes[index + 1];
            index += 2;
            return action;
        }

        private static string template = "OrInput {0}";
    }

    /// <summary>
    /// XOR input zone with last action value
    /// </summary>
    [Serializable]
    public class ActionXorInputWithValue : ResponseAction
    {
        /// <summary>
        /// First byte of every encoded XOR-input action; the rest of the layout matches the OR
        /// action.
        /// </summary>
        public static byte ActionCode = 107;

        private string description = "";
        private byte zoneNumber = 1;

        [SRCategory("XORInputWithLastActionValue"), SRDisplayName("Description"), SRDescription("_ActionDescription"), SortedProperty(100)]
        public override string Description { get { return description; } set { description = value; } }
        [SRCategory("XORInputWithLastActionValue"), SRDisplayName("ZoneName"), SRDescription("_ZoneName"), SortedProperty(1)]
        [PropertyFeel("list")]
        public string ZoneName { get { return ConfigListItem.GetListItemName(configuration.Zones, zoneNumber); } set { zoneNumber = (byte)ConfigListItem.GetListItemNumber(configuration.Zones, value); } }

        [Browsable(false)]
        public override LastInputData LastInputData { get { return new LastInputData(ResponseCondition.ArgumentType.LastInputZone, ZoneName); } }

        public override string GetDescriptionId()
        {
            return "XORInputWithLastActionValue";
        }

        /// <summary>
        /// Resolves parameters[0] as a zone name and rejects a result of 0 as not present in the
        /// configuration.
        /// </summary>
        public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
        {
            int zoneNumber = ConfigListItem.GetListItemNumber(configuration.Zones, parameters[0]);
            if (zoneNumber == 0)
                throw new Exception(String.Format("Zone name not present in configuration: {0}", line));
            ActionXorInputWithValue action = new ActionXorInputWithValue();
            action.configuration = configuration;
            action.zoneNumber = (byte)zoneNumber;
            return action;
        }

        public override byte[] Encode()
        {
            byte[] bytes = new byte[(2)];
            bytes[0] = ActionCode;
            // For example, zone 5 encodes as {107, 5}.
            bytes[1] = zoneNumber;
            return bytes;
        }

        public override string ToSource()
        {
            return String.Format(template, ConfigListItem.GetListItemName(configuration.Zones, zoneNumber)) + DescriptionSuffix;
        }

        public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
        {
            ActionXorInputWithValue action = new ActionXorInputWithValue();
            action.configuration = configuration;
            // Reads the zone number from the byte after the code and advances index by two to the
            // next action.
            action.zoneNumber = codes[index + 1];
            index += 2;
            return action;
        }

        private static string template = "XorInput {0}";
    }

    /// <summary>
    /// Omit input
    /// </summary>
    [Serializable]
    public class ActionOmitInput : ResponseAction
    {
        /// <summary>
        /// First byte of an encoded omit-input action, which has the same zone-based layout as the
        /// OR and XOR actions.
        /// </summary>
        public static byte ActionCode = 108;

        private string description = "";
        private byte zoneNumber = 1;

        [SRCategory("OmitInput"), SRDisplayName("Description"), SRDescription("_ActionDescription"), SortedProperty(100)]
        public override string Description { get { return description; } set { description = value; } }
        [SRCategory("OmitInput"), SRDisplayName("ZoneName"), SRDescription("_ZoneName"), SortedProperty(1)]
        [PropertyFeel("list")]
        public string ZoneName { get { return ConfigListItem.GetListItemName(configuration.Zones, zoneNumber); } set { zoneNumber = (byte)ConfigListItem.GetListItemNumber(configuration.Zones, value); } }

        public override string GetDescriptionId()
        {
            return "OmitInput";
        }

        /// <summary>
        /// Looks up parameters[0] as a zone name; a result of 0 aborts compilation with the
        /// offending line.
        /// </summary>
        public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
        {
            int zoneNumber = ConfigListItem.GetListItemNumber(configuration.Zones, parameters[0]);
            if (zoneNumber == 0)
                throw new Exception(String.Format("Zone name not present in configuration: {0}", line));
            ActionOmitInput action = new ActionOmitInput();
            action.configuration = configuration;
            action.zoneNumber = (byte)zoneNumber;
            return action;
        }

        public override byte[] Encode()
        {
            byte[] bytes = new byte[(2)];
            bytes[0] = ActionCode;
            bytes[1] = zoneNumber;
            return bytes;
        }

        public override string ToSource()
        {
            // For example, the source is "Omit Front" followed by the description suffix.
            return String.Format(template, ConfigListItem.GetListItemName(configuration.Zones, zoneNumber)) + DescriptionSuffix;
        }

        public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
        {
            ActionOmitInput action = new ActionOmitInput();
            action.configuration = configuration;
            // The zone byte is copied unchecked, and index then moves past the two bytes.
            action.zoneNumber = codes[index + 1];
            index += 2;
            return action;
        }

        private static string template = "Omit {0}";
    }

    /// <summary>
    /// Set the number of dim level cycles for X10 bright/dim command
    /// </summary>
    [Serializable]
    public class ActionSetX10PresetDimLevel : ResponseAction
    {
        public static byte ActionCode = 109;

        private static string template = "X10 DimLevel {0}";

        private string description = "";
        /// <summary>
        /// Number of cycles, which defaults to 0; the grid validator and Compile both limit it to 0
        /// through 31.
        /// </summary>
        private byte parameterValue;

        [SRCategory("SetNumberOfCyclesForBrightDimCommand"), SRDisplayName("Description"), SRDescription("_ActionDescription"), SortedProperty(100)]
        public override string Description { get { return description; } set { description = value; } }
        [SRCategory("SetNumberOfCyclesForBrightDimCommand"), SRDisplayName("NumberOfCycles"), SRDescription("_NumberOfCycles"), SortedProperty(1)]
        [PropertyFeel("editupdown"), PropertyValidator(typeof(PropertyValidatorMinMax), (byte)0, (byte)31)]
        public byte ParameterValue { get { return parameterValue; } set { parameterValue = value; } }

        public override string GetDescriptionId()
        {
            return "SetNumberOfCyclesForBrightDimCommand";
        }

        public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
        {
            int paramValue;
            // Rejects text that is not an integer, or one outside 0 to 31, before the cast to
            // byte, so the stored value never wraps.
            if (!int.TryParse(parameters[0], out paramValue) || paramValue < 0 || paramValue > 31)
                throw new Exception(String.Format("Invalid parameter value: {0}", line));
            ActionSetX10PresetDimLevel action = new ActionSetX10PresetDimLevel();
            action.configuration = configuration;
            action.parameterValue = (byte)paramValue;
            return action;
        }

        public override byte[] Encode()
        {
            byte[] bytes = new byte[(2)];
            bytes[0] = ActionCode;
            // For example, 12 cycles encode as {109, 12}.
            bytes[1] = parameterValue;
            return bytes;
        }

        public override string ToSource()
        {
            // Writes the number in decimal, which Compile parses back with int.TryParse.
            return String.Format(template, parameterValue.ToString()) + DescriptionSuffix;
        }

        public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
        {
            ActionSetX10PresetDimLevel action = new ActionSetX10PresetDimLevel();
            action.configuration = configuration;
            // Any byte value passes the range check here, so values above 31 are kept as read;
            // index has already moved past the action when the check runs.
            int paramValue = codes[index + 1];
            index += 2;
            if (paramValue < 0 || paramValue > 255)
                throw new Exception(String.Format("Invalid parameter value: {0}", paramValue));
            action.parameterValue = (byte)paramValue;
            return action;
        }
    }

    /// <summary>
    /// Check for new messages for user
    /// </summary>
    [Serializable]
    public class ActionCheckNewMessages : ResponseAction
    {
        public static byte ActionCode = 110;

        private static string template = "CheckNewMessages {0}";

        private string description = "";
        /// <summary>
        /// User number, limited to 1 through 8 by the grid validator, Compile and Decode alike.
        /// </summary>
        private byte userNumber;

        [SRCategory("CheckNewMessages"), SRDisplayName("Description"), SRDescription("_ActionDescription"), SortedProperty(100)]
        public override string Description { get { return description; } set { description = value; } }
        [SRCategory("CheckNewMessages"), SRDisplayName("UserNumber"), SRDescription("_UserNumber"), SortedProperty(1)]
        [PropertyFeel("editupdown"), PropertyValidator(typeof(PropertyValidatorMinMax), (byte)1, (byte)8)]
        public byte UserNumber { get { return userNumber; } set { userNumber = value; } }

        [Browsable(false)]
        public override LastInputData LastInputData { get { return new LastInputData(ResponseCondition.ArgumentType.Messages, userNumber.ToString()); } }
        [Browsable(false)]
        public override bool GetValueOnly { get { return true; } }

        public override string GetDescriptionId()
        {
            return "CheckNewMessages";
        }

        public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
        {
            int paramValue;
            // A non-integer, or a value outside 1 to 8, such as 0 or 9, is rejected with the whole
            // line in the message.
            if (!int.TryParse(parameters[0], out paramValue) || paramValue < 1 || paramValue > 8)
                throw new Exception(String.Format("Invalid user number: {0}", line));
            ActionCheckNewMessages action = new ActionCheckNewMessages();
            action.configuration = configuration;
            action.userNumber = (byte)paramValue;
            return action;
        }

        public override byte[] Encode()
        {
            byte[] bytes = new byte[(2)];
            bytes[0] = ActionCode;
            // For example, user 3 encodes as {110, 3}.
            bytes[1] = userNumber;
            return bytes;
        }

        public override string ToSource()
        {
            return String.Format(template, userNumber.ToString()) + DescriptionSuffix;
        }

        public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
        {
            ActionCheckNewMessages action = new ActionCheckNewMessages();
            action.configuration = configuration;
            // index is advanced before the range check, so if a byte such as 0 or 9 makes this
            // throw, the caller's index already points past this action.
            int paramValue = codes[index + 1];
            index += 2;
            if (paramValue < 1 || paramValue > 8)
                throw new Exception(String.Format("Invalid user number: {0}", paramValue));
            action.userNumber = (byte)paramValue;
            return action;
        }
    }

    /// <summary>
    /// Start door station timer
    /// </summary>
    [Serializable]
    public class ActionStartDoorStationTimer : ResponseAction
    {
        public static byte ActionCode = 111;

        private static string template = "Start DSTimer {0}";

        private string description = "";
        /// <summary>
        /// Duration defaults to 1; the grid validator allows 1 to 255.
        /// </summary>
        private byte duration = 1;

        [SRCategory("StartDoorStationTimer"), SRDisplayName("Description"), SRDescription("_ActionDescription"), SortedProperty(100)]
        public override string Description { get { return description; } set { description = value; } }
        [SRCategory("StartDoorStationTimer"), SRDisplayName("Duration"), SRDescription("_StartDoorStationTimerDuration"), SortedProperty(1)]
        [PropertyFeel("editupdown"), PropertyValidator(typeof(PropertyValidatorMinMax), (byte)1, (byte)255)]
        public byte Duration { get { return duration; } set { duration = value; } }

        public override string GetDescriptionId()
        {
            return "StartDoorStationTimer";
        }

        public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
        {
            int paramValue;
            // Accepts any integer from 0 to 255, which is exactly what one byte can hold.
            if (!int.TryParse(parameters[0], out paramValue) || paramValue < 0 || paramValue > 255)
                throw new Exception(String.Format("Invalid parameter value: {0}", line));
            ActionStartDoorStationTimer action = new ActionStartDoorStationTimer();
            action.configuration = configuration;
            action.duration = (byte)paramValue;
            return action;
        }

        public override byte[] Encode()
        {
            byte[] bytes = new byte[(2)];
            bytes[0] = ActionCode;
            // For example, a duration of 30 encodes as {111, 30}.
            bytes[1] = duration;
            return bytes;
        }

        public override string ToSource()
        {
            return String.Format(template, duration.ToString()) + DescriptionSuffix;
        }

        public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
        {
            ActionStartDoorStationTimer action = new ActionStartDoorStationTimer();
            action.configuration = configuration;
            // Any byte value from 0 to 255 passes the check that follows; index moves past the
            // action first.
            int paramValue = codes[index + 1];
            index += 2;
            if (paramValue < 0 || paramValue > 255)
                throw new Exception(String.Format("Invalid parameter value: {0}", paramValue));
            action.duration = (byte)paramValue;
            return action;
        }
    }

    /// <summary>
    /// Set extended zone sensitivity count
    /// </summary>
    [Serializable]
    public class ActionSetExtendedZoneSensitivityCount : ResponseAction
    {
        public static byte ActionCode = 112;

        private static string template = "Sensitivity Count {0}";

        private string description = "";
        /// <summary>
        /// Count limited to 1 through 5 by the grid validator, Compile and Decode.
        /// </summary>
        private byte sensitivityCount;

        [SRCategory("SetExtendedZoneSensitivityCount"), SRDisplayName("Description"), SRDescription("_ActionDescription"), SortedProperty(100)]
        public override string Description { get { return description; } set { description = value; } }
        [SRCategory("SetExtendedZoneSensitivityCount"), SRDisplayName("SensitivityCount"), SRDescription("_SetExtendedZoneSensitivityCount"), SortedProperty(1)]
        [PropertyFeel("editupdown"), PropertyValidator(typeof(PropertyValidatorMinMax), (byte)1, (byte)5)]
        public byte SensitivityCount { get { return sensitivityCount; } set { sensitivityCount = value; } }

        public override string GetDescriptionId()
        {
            return "SetExtendedZoneSensitivityCount";
        }

        public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
        {
            int paramValue;
            // Anything outside 1 to 5, or text that is not an integer, stops compilation with the
            // source line in the message.
            if (!int.TryParse(parameters[0], out paramValue) || paramValue < 1 || paramValue > 5)
                throw new Exception(String.Format("Invalid parameter value: {0}", line));
            ActionSetExtendedZoneSensitivityCount action = new ActionSetExtendedZoneSensitivityCount();
            action.configuration = configuration;
            action.sensitivityCount = (byte)paramValue;
            return action;
        }

        public override byte[] Encode()
        {
            byte[] bytes = new byte[(2)];
            bytes[0] = ActionCode;
            // For example, a count of 2 encodes as {112, 2}.
            bytes[1] = sensitivityCount;
            return bytes;
        }

        public override string ToSource()
        {
            return String.Format(template, sensitivityCount.ToString()) + DescriptionSuffix;
        }

        public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
        {
            ActionSetExtendedZoneSensitivityCount action = new ActionSetExtendedZoneSensitivityCount();
            action.configuration = configuration;
            // A byte outside 1 to 5 throws after index has already moved past the action.
            int paramValue = codes[index + 1];
            index += 2;
            if (paramValue < 1 || paramValue > 5)
                throw new Exception(String.Format("Invalid parameter value: {0}", paramValue));
            action.sensitivityCount = (byte)paramValue;
            return action;
        }
    }

    /// <summary>
    /// Branch on last condition zero
    /// </summary>
    [Serializable]
    public class ActionBranchIfZero : ActionBranch
    {
        /// <summary>
        /// First byte of an encoded branch taken when the last condition is zero; offset is the
        /// inherited ActionBranch field.
        /// </summary>
        public static byte ActionCode = 114;

        private static string template = "BranchIfZero {0}";

        private string description = "";

        [SRCategory("BranchIfZero"), SRDisplayName("Description"), SRDescription("_ActionDescription"), SortedProperty(100)]
        public override string Description { get { return description; } set { description = value; } }

        public ActionBranchIfZero()
        {
        }

        /// <summary>
        /// Stores the offset as an int; Compile and Decode both pass values already narrowed to
        /// sbyte, so it stays within -128 to 127.
        /// </summary>
        public ActionBranchIfZero(Configuration configuration, int offset)
        {
            this.configuration = configuration;
            this.offset = offset;
        }

        public override string GetDescriptionId()
        {
            return "BranchIfZero";
        }

        public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
        {
            int offset;
            // The range check keeps the offset within one signed byte, so the sbyte cast does not
            // wrap and the value survives Encode and Decode unchanged.
            if (!int.TryParse(parameters[0], out offset) || offset < -128 || offset > 127)
                throw new Exception(String.Format("Invalid offset: {0}", line));
            ActionBranchIfZero action = new ActionBranchIfZero(configuration, (sbyte)offset);
            return action;
        }

        public override byte[] Encode()
        {
            byte[] bytes = new byte[(2)];
            bytes[0] = ActionCode;
            // The signed offset is stored as two's complement: -3 becomes 0xFD.
            bytes[1] = (byte)offset;
            return bytes;
        }

        public override string ToSource()
        {
            // Prints the signed offset, for example "BranchIfZero -3", which Compile accepts back.
            return String.Format(template, offset.ToString()) + DescriptionSuffix;
        }

        public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
        {
            // Casting the byte to sbyte restores the sign: 0xFD decodes to -3, and 0x05 decodes to
            // 5.
            ActionBranchIfZero action = new ActionBranchIfZero(configuration, (sbyte)codes[index + 1]);
            index += 2;
            return action;
        }
    }

    /// <summary>
    /// Branch on last condition nonzero
    /// </summary>
    [Serializable]
    public class ActionBranchIfNonZero : ActionBranch
    {
        /// <summary>
        /// First byte of an encoded branch taken when the last condition is nonzero; it shares the
        /// signed-offset layout of the zero branch.
        /// </summary>
        public static byte ActionCode = 115;

        private static string template = "BranchIfNonZero {0}";

        private string description = "";

        [SRCategory("BranchIfNonZero"), SRDisplayName("Description"), SRDescription("_ActionDescription"), SortedProperty(100)]
        public override string Description { get { return description; } set { description = value; } }

        public ActionBranchIfNonZero()
        {
        }

        public ActionBranchIfNonZero(Configuration configuration, int offset)
        {
            this.configuration = configuration;
            this.offset = offset;
        }

        public override string GetDescriptionId()
        {
            return "BranchIfNonZero";
        }

        public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
        {
            int offset;
            // Limits the offset to -128 through 127 so it fits one signed byte.
            if (!int.TryParse(parameters[0], out offset) || offset < -128 || offset > 127)
                throw new Exception(String.Format("Invalid offset: {0}", line));
            ActionBranchIfNonZero action = new ActionBranchIfNonZero(configuration, (sbyte)offset);
            return action;
        }

        public override byte[] Encode()
        {
            byte[] bytes = new byte[(2)];
            bytes[0] = ActionCode;
            // As with the zero branch, -3 is stored as 0xFD.
            bytes[1] = (byte)offset;
            return bytes;
        }

        public override string ToSource()
        {
            return String.Format(template, offset.ToString()) + DescriptionSuffix;
        }

        public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
        {
            // The sbyte cast turns bytes 0x80 to 0xFF back into negative offsets.
            ActionBranchIfNonZero action = new ActionBranchIfNonZero(configuration, (sbyte)codes[index + 1]);
            index += 2;
            return action;
        }
    }

    /// <summary>
    /// Sensor register
    /// </summary>
    [Serializable]
    public class ActionGetSensorRegister : ResponseAction
    {
        public static byte ActionCode = 116;

        private static string template = "Get SensorRegister {0}";

        private string description = "";
        /// <summary>
        /// Sensor number as stored in the encoded action; SensorName converts it to and from the
        /// name in configuration.SensorResponses for the grid.
        /// </summary>
        private byte sensorNumber;

        [SRCategory("GetSensorRegister"), SRDisplayName("Description"), SRDescription("_ActionDescription"), SortedProperty(100)]
        public override string Description { get { return description; } set { description = value; } }
        [Browsable(false)]
        public byte SensorNumber { get { return sensorNumber; } set { sensorNumber = value; } }
        [SRCategory("GetSensorRegister"), SRDisplayName("SensorRegister"), SRDescription("_SensorRegister"), SortedProperty(1)]
        [PropertyFeel("list")]
        public string SensorName { get { return ConfigListItem.GetListItemName(configuration.SensorResponses, sensorNumber); } set { sensorNumber = (byte)ConfigListItem.GetListItemNumber(configuration.SensorResponses, value); } }

        [Browsable(false)]
        public override LastInputData LastInputData { get { return new LastInputData(ResponseCondition.ArgumentType.SensorRegister, SensorName); } }
        [Browsable(false)]
        public override bool GetValueOnly { get { return true; } }

        public override string GetDescriptionId()
        {
            return "GetSensorRegister";
        }

        public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
        {
            int paramValue;
            // Unlike the zone actions, the source gives the sensor as a number. It is valid only
            // if configuration.SensorResponses has an item with that number, which is checked
            // through a null name.
            if (!int.TryParse(parameters[0], out paramValue) || ConfigListItem.GetListItemName(configuration.SensorResponses, paramValue) == null)
                throw new Exception(String.Format("Invalid sensor number: {0}", line));
            ActionGetSensorRegister action = new ActionGetSensorRegister();
            action.configuration = configuration;
            action.sensorNumber = (byte)paramValue;
            return action;
        }

        public override byte[] Encode()
        {
            byte[] bytes = new byte[(2)];
            bytes[0] = ActionCode;
            // For example, sensor 4 encodes as {116, 4}.
            bytes[1] = sensorNumber;
            return bytes;
        }

        public override string ToSource()
        {
            // Writes the number, not the name, so the text matches what Compile parses.
            return String.Format(template, sensorNumber.ToString()) + DescriptionSuffix;
        }

        public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
        {
            ActionGetSensorRegister action = new ActionGetSensorRegister();
            action.configuration = configuration;
            int paramValue = codes[index + 1];
            index += 2;
            // Checks the decoded number against SensorResponses after index has already moved past
            // the action, so an unknown sensor throws with index advanced.
            if (ConfigListItem.GetListItemName(configuration.SensorResponses, paramValue) == null)
                throw new Exception(String.Format("Invalid sensor number: {0}", paramValue));
            action.sensorNumber = (byte)paramValue;
            return action;
        }
    }

    /// <summary>
    /// Unknown 2-byte action with 1 parameter
    /// </summary>
    [Serializable]
    public class ActionUnknown2 : ResponseAction
    {
        /// <summary>
        /// The code is per instance rather than static, because this class carries whatever code
        /// the source line gives it.
        /// </summary>
        public byte ActionCode;

        private static string template = "Action {0} {1}";

        private string description = "";
        /// <summary>
        /// Raw parameter byte, editable in the grid without range checks beyond the byte type.
        /// </summary>
        private byte parameter1;

        [SRCategory("UnknownAction"), SRDisplayName("Description"), SRDescription("_ActionDescription"), SortedProperty(100)]
        public override string Description { get { return description; } set { description = value; } }
        [SRCategory("UnknownAction"), SRDisplayName("Parameter1"), SRDescription("_ActionParameter"), SortedProperty(101)]
        public byte Parameter1 { get { return parameter1; } set { parameter1 = value; } }

        public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
        {
            // parameters[0] is the action code and parameters[1] the parameter, so at least two
            // entries are needed. A comma in the second entry hands the whole line to
            // ActionUnknown4.Compile instead.
            if (parameters[1].Contains(","))    // We actually have a 4-byte action!
                return ActionUnknown4.Compile(line, parameters, configuration);
            ActionUnknown2 action = new ActionUnknown2();
            action.configuration = configuration;
            // byte.TryParse rejects anything outside 0 to 255, as well as text that is not a
            // number, for both the code and the parameter.
            if (!byte.TryParse(parameters[0], out action.ActionCode))
                throw new Exception(String.Format("Invalid action code: {0}", parameters[0]));
            if (!byte.TryParse(parameters[1], out action.parameter1))
                throw new Exception(String.Format("Invalid action parameter: {0}", parameters[1]));
            return action;
        }

        public override byte[] Encode()
        {
            byte[] bytes = new byte[(2)];
            bytes[0] = ActionCode;
            bytes[1] = parameter1;
            return bytes;
        }

        public override string ToSource()
        {
            // Produces, for example, "Action 120 7", which Compile parses back into code 120 with
            // parameter 7.
            return String.Format(template, ActionCode, parameter1) + DescriptionSuffix;
        }

        public override string GetDescriptionId()
        {
            return "UnknownAction";
        }
    }
}
