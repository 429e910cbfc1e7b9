/*
 * Defines serializable response actions that move between three forms: a text source line, a short
 * byte encoding, and an object edited in a property grid. Compile builds an action from a line's
 * parameters and checks names against the lists held by the Configuration. ToSource writes the
 * line back, Encode emits the action code followed by the argument, and Decode reads the argument
 * at index + 1 and advances the shared index by two. Zone, output, counter and response arguments
 * are stored as numbers or names and converted through ConfigListItem lookups on the action's
 * configuration each time they are read. The get-style actions report GetValueOnly as true and
 * describe the value they produce through LastInputData.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;

using VisualHint.SmartPropertyGrid;


namespace Comfort
{
    #region Security

    /// <summary>
    /// Action that carries one security mode. Its text form is the template filled with the mode's
    /// enum name, and its binary form is ActionCode followed by the mode's numeric value.
    /// </summary>
    [Serializable()]
    public class ActionKeyswitchArm: ResponseAction
    {
        #region Constructors

        public ActionKeyswitchArm()
        {
        }

        #endregion

        #region Included Declarations

        private string description = "";
        /// <summary>
        /// Default mode used until Compile, Decode or the property grid replaces it, so a freshly
        /// constructed action already encodes and writes a valid mode.
        /// </summary>
        private ResponseAction.ActionSecurityMode securityMode = ResponseAction.ActionSecurityMode.PartRight;
              
        #endregion

        #region Anchor: Declarations

        /// <summary>
        /// First byte Encode writes for this action. It is public static and not readonly, so any
        /// assignment to it changes the encoding for every instance.
        /// </summary>
        public static byte ActionCode = 0x48;
        /// <summary>
        /// ToSource fills {0} with the mode name, which is the same token Compile later reads back
        /// from parameters[0].
        /// </summary>
        private static string template = "KeyswitchArm {0}";
       
        #endregion

        #region Description

        /// <summary>
        /// Free text kept only in the object. Encode does not write it; ToSource adds the base
        /// class's DescriptionSuffix after the formatted command. SortedProperty 100 orders it
        /// relative to the argument property, which uses 1.
        /// </summary>
        [SRCategoryAttribute("KeyswitchArm")]
        [SRDisplayName("Description")]
        [SRDescription("_ActionDescription")]
        [SortedProperty(100)]
        public override string Description
        {
            get
            {
                return description;
            }

            set
            {
                description = value;
            }
        }

        #endregion

        #region Security Mode

        /// <summary>
        /// Grid-editable mode. Because the type is an enum, the grid can offer its defined names.
        /// The value is stored as is, with no validation beyond the enum type.
        /// </summary>
        [SRCategoryAttribute("KeyswitchArm")]
        [SRDisplayName("SecurityMode")]
        [SRDescription("_SecurityMode")]
        [SortedProperty(1)]
        public ResponseAction.ActionSecurityMode SecurityMode
        {
            get
            {
                return securityMode;
            }

            set
            {
                securityMode = value;
            }
        }

        #endregion

        #region GetDescriptionId

        /// <summary>
        /// Returns a fixed key that is the same string used as this class's SRCategoryAttribute
        /// name.
        /// </summary>
        public override string GetDescriptionId()
        {
            return "KeyswitchArm";
        }


        #endregion

        #region Compile

        /// <summary>
        /// Builds the action from the first parsed parameter. Any failure inside the try is caught
        /// and rethrown as a plain Exception that quotes the whole source line, whether the array
        /// has no element or the name matches no mode, so callers see one error type.
        /// </summary>
        public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
        {
            ActionKeyswitchArm Action = new ActionKeyswitchArm();
            Action.configuration = configuration;           

            try
            {
                // Enum.Parse is called with ignoreCase true, so "partright" and "PARTRIGHT" both
                // give PartRight.
                Action.securityMode = (ResponseAction.ActionSecurityMode) Enum.Parse(typeof(ResponseAction.ActionSecurityMode), parameters[0], true);
            }
            catch
            {
                throw new Exception(string.Format("Invalid security mode value: {0}", line));
            }

            return Action;
        }

        #endregion

        #region Encode

        /// <summary>
        /// Produces exactly two bytes: [ActionCode, mode]. The cast keeps only the low eight bits
        /// of the mode's value, so Decode's single byte can carry it back.
        /// </summary>
        public override byte[] Encode()
        {
            byte[] codes = new byte[2];

            codes[0] = ActionCode;
            codes[1] = (byte) securityMode;

            return codes;
        }

        #endregion

        #region ToSource

        public override string ToSource()
        {
            // The mode is written back with its enum name, which Compile parses again.
            return string.Format(template, securityMode.ToString()) + DescriptionSuffix;
        }

        /// <summary>
        /// Reads this action from a byte stream in which codes[index] is this action's code byte.
        /// For example, with index 10 the mode comes from codes[11] and index leaves as 12. The
        /// index moves before validation, so a thrown exception still leaves the caller's index
        /// past this action.
        /// </summary>
        public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
        {
            ActionKeyswitchArm Action = new ActionKeyswitchArm();
            Action.configuration = configuration;
            
            byte securityModeCode = codes[index + 1];

            index+=2;

            // Rejects byte values that name no mode. A value that passes is then cast directly to
            // the enum.
            if(!Enum.IsDefined(typeof(ResponseAction.ActionSecurityMode), (int) securityModeCode))
                throw new Exception(string.Format("Invalid security mode code: {0}", securityModeCode));

            Action.securityMode = (ResponseAction.ActionSecurityMode) securityModeCode;

            return Action;
        }


        #endregion
    }



    #endregion

    #region Parameters

    /// <summary>
    /// Action that fetches the value of one system parameter chosen from ResponseAction.Parameter.
    /// Its binary form is ActionCode plus the parameter's numeric value, and its text form is the
    /// template filled with the parameter name.
    /// </summary>
    [Serializable()]
    public class ActionGetParameterValue: ResponseAction
    {
        #region Constructors

        public ActionGetParameterValue()
        {
        }

        #endregion

        #region Included Declarations

        private string description = "";       
        /// <summary>
        /// No initializer, so the field starts at the enum's zero value until Compile, Decode or
        /// the grid sets it.
        /// </summary>
        private ResponseAction.Parameter parameter;

        #endregion

        #region Anchor: Declarations

        public static byte ActionCode = 0x49;
        private static string template = "GetParameterValue {0}";
       
        #endregion

        #region Description

        [SRCategoryAttribute("GetParameterValue")]
        [SRDisplayName("Description")]
        [SRDescription("_ActionDescription")]
        [SortedProperty(100)]
        public override string Description
        {
            get
            {
                return description;
            }

            set
            {
                description = value;
            }
        }

        #endregion

        #region Parameter

        [SRDisplayName("Parameter")]
	    [SRCategoryAttribute("GetParameterValue")]
	    [SRDescription("_Parameter")]
	    [SortedProperty(1)]
        public ResponseAction.Parameter GetParameter
		{
			get
			{
                return parameter;
			}
			set
			{
                parameter = value;
			}
		}

        #endregion

        #region LastInputData

        /// <summary>
        /// Tells consumers what kind of value this action yields. Each listed parameter maps to the
        /// ArgumentType of the same name, except UserNumber, which maps to UserNo. Any parameter
        /// not listed yields null. The second constructor argument is null here because a parameter
        /// has no named list item, unlike outputs or inputs.
        /// </summary>
        [Browsable(false)]
        public override LastInputData LastInputData
        {
            get 
            { 
                if(GetParameter == ResponseAction.Parameter.AlarmState)
                    return new LastInputData(ResponseCondition.ArgumentType.AlarmState, null);
                else if(GetParameter == ResponseAction.Parameter.AlarmType)
                    return new LastInputData(ResponseCondition.ArgumentType.AlarmType, null);
                else if (GetParameter == ResponseAction.Parameter.Arming)
                    return new LastInputData(ResponseCondition.ArgumentType.Arming, null);
                else if (GetParameter == ResponseAction.Parameter.AwayHoliday)
                    return new LastInputData(ResponseCondition.ArgumentType.AwayHoliday, null);
                else if (GetParameter == ResponseAction.Parameter.Century)
                    return new LastInputData(ResponseCondition.ArgumentType.Century, null);
                else if (GetParameter == ResponseAction.Parameter.Day)
                    return new LastInputData(ResponseCondition.ArgumentType.Day, null);
                else if (GetParameter == ResponseAction.Parameter.DayOfWeek)
                    return new LastInputData(ResponseCondition.ArgumentType.DayOfWeek, null);
                else if (GetParameter == ResponseAction.Parameter.DialingOut)
                    return new LastInputData(ResponseCondition.ArgumentType.DialingOut, null);
                else if (GetParameter == ResponseAction.Parameter.DoorStationId)
                    return new LastInputData(ResponseCondition.ArgumentType.DoorStationId, null);
                else if (GetParameter == ResponseAction.Parameter.EntryAlert)
                    return new LastInputData(ResponseCondition.ArgumentType.EntryAlert, null);
                else if (GetParameter == ResponseAction.Parameter.Holiday)
                    return new LastInputData(ResponseCondition.ArgumentType.Holiday, null);
                else if (GetParameter == ResponseAction.Parameter.Hours)
                    return new LastInputData(ResponseCondition.ArgumentType.Hours, null);
                else if (GetParameter == ResponseAction.Parameter.KeypadId)
                    return new LastInputData(ResponseCondition.ArgumentType.KeypadId, null);
                else if (GetParameter == ResponseAction.Parameter.LastInputZone)
                    return new LastInputData(ResponseCondition.ArgumentType.LastInputZone, null);
                else if (GetParameter == ResponseAction.Parameter.LastAlarmZone)
                    return new LastInputData(ResponseCondition.ArgumentType.LastAlarmZone, null);
                else if (GetParameter == ResponseAction.Parameter.Minutes)
                    return new LastInputData(ResponseCondition.ArgumentType.Minutes, null);
                else if (GetParameter == ResponseAction.Parameter.Month)
                    return new LastInputData(ResponseCondition.ArgumentType.Month, null);
                else if (GetParameter == ResponseAction.Parameter.NightTime)
                    return new LastInputData(ResponseCondition.ArgumentType.NightTime, null);
                else if (GetParameter == ResponseAction.Parameter.Offhook)
                    return new LastInputData(ResponseCondition.ArgumentType.Offhook, null);
                else if (GetParameter == ResponseAction.Parameter.RemoteAccess)
                    return new LastInputData(ResponseCondition.ArgumentType.RemoteAccess, null);
                else if (GetParameter == ResponseAction.Parameter.RequireEngineerReset)
                    return new LastInputData(ResponseCondition.ArgumentType.RequireEngineerReset, null);
                else if (GetParameter == ResponseAction.Parameter.Seconds)
                    return new LastInputData(ResponseCondition.ArgumentType.Seconds, null);
                else if (GetParameter == ResponseAction.Parameter.SecurityMode)
                    return new LastInputData(ResponseCondition.ArgumentType.SecurityMode, null);
                else if (GetParameter == ResponseAction.Parameter.SirenType)
                    return new LastInputData(ResponseCondition.ArgumentType.SirenType, null);
                else if (GetParameter == ResponseAction.Parameter.Strobe)
                    return new LastInputData(ResponseCondition.ArgumentType.Strobe, null);
                else if (GetParameter == ResponseAction.Parameter.UserNumber)
                    return new LastInputData(ResponseCondition.ArgumentType.UserNo, null);
                else if (GetParameter == ResponseAction.Parameter.Year)
                    return new LastInputData(ResponseCondition.ArgumentType.Year, null);
                else
                    return null;
            }
        }

        #endregion

        #region GetValueOnly

        /// <summary>
        /// Marks this action as one that only produces a value. The other get-style actions here
        /// override this the same way.
        /// </summary>
        [Browsable(false)]
        public override bool GetValueOnly
        {
            get
            {
                return true;
            }
        }

        #endregion

        #region GetDescriptionId

        public override string GetDescriptionId()
        {
            return "GetParameterValue";
        }


        #endregion

        #region Compile

        /// <summary>
        /// Parses parameters[0] case-insensitively into a Parameter. A missing element or an
        /// unknown name is rethrown as an Exception that quotes the line.
        /// </summary>
        public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
        {
            ActionGetParameterValue Action = new ActionGetParameterValue();
            Action.configuration = configuration;           

            try
            {
                Action.parameter = (ResponseAction.Parameter) Enum.Parse(typeof(ResponseAction.Parameter), parameters[0], true);
            }
            catch
            {
                throw new Exception(string.Format("Invalid parameter value: {0}", line));
            }

            return (Action);
        }

        #endregion

        #region Encode

        /// <summary>
        /// Two bytes: [ActionCode, parameter]. The parameter's numeric value must fit in a byte to
        /// survive the round trip through Decode.
        /// </summary>
        public override byte[] Encode()
        {
            byte[] codes = new byte[2];

            codes[0] = ActionCode;
            codes[1] = (byte) parameter;

            return codes;
        }

        #endregion

        #region ToSource

        public override string ToSource()
        {
            // Writes the enum name, which Compile can parse back.
            return string.Format(template, parameter.ToString()) + DescriptionSuffix;
        }

        /// <summary>
        /// Reads the parameter byte at index + 1 and advances index by 2 before checking it, so an
        /// undefined value throws after the index has already moved.
        /// </summary>
        public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
        {
            ActionGetParameterValue Action = new ActionGetParameterValue();
            Action.configuration = configuration;
            
            byte parameterCode = codes[index + 1];

            index+=2;

            if(!Enum.IsDefined(typeof(ResponseAction.Parameter), (int) parameterCode))
                throw new Exception(string.Format("Invalid parameter code: {0}", parameterCode));

            Action.parameter = (ResponseAction.Parameter) parameterCode;

            return Action;
        }


        #endregion
    }

    #endregion

    #region Do Response

    /// <summary>
    /// Action that runs another response named in the configuration. It keeps the response's name
    /// rather than its number, so the number is resolved against configuration.Responses whenever
    /// it is encoded.
    /// </summary>
    [Serializable()]
    public class ActionDoResponse: ResponseAction
    {
        #region Constructors

        public ActionDoResponse()
        {
        }

        #endregion

        #region Included Declarations

        private string description = "";       
        /// <summary>
        /// "NullResponse" is the sentinel name for response number 0. ResponseNumber converts
        /// between the two in both directions. The field is internal, so code in the same assembly
        /// can set it without going through ResponseName.
        /// </summary>
        internal string responseName = "NullResponse";

        #endregion

        #region Anchor: Declarations

        /// <summary>
        /// Code for the two-byte form only. Encode switches to ActionDoResponse2.ActionCode when
        /// the number exceeds 255.
        /// </summary>
        public static byte ActionCode = 0x4A;
        private static string template = "Do {0}";
       
        #endregion

        #region Description

        [SRDisplayName("Description")]
        [SRCategoryAttribute("DoResponse")]
        [SRDescription("_ActionDescription")]
        [SortedProperty(100)]
        public override string Description
        {
            get
            {
                return description;
            }

            set
            {
                description = value;
            }
        }

        #endregion

        #region ResponseName

        /// <summary>
        /// Edited through ResponseNameEditor. UITypeEditorTextBoxVisibility(false) hides the text
        /// box, so the grid offers only the editor's choice. The setter stores whatever it is given
        /// without checking it.
        /// </summary>
        [SRCategoryAttribute("DoResponse")]
        [SortedProperty(1)]
        [SRDisplayName("ResponseName")]
        [SRDescription("_ResponseName")]
        [Editor(typeof(ResponseNameEditor), typeof(UITypeEditor))]
        [UITypeEditorTextBoxVisibility(false)]
        public string ResponseName
		{
			get
			{
                return responseName;
			}
			set
			{
                responseName = value;
			}
		}

        #endregion

        #region ResponseNumber

        /// <summary>
        /// Derived on every access from responseName and configuration.Responses; no number is
        /// stored. It is hidden from the grid and used by Encode and Decode.
        /// </summary>
        [Browsable(false)]
        public Int16 ResponseNumber
        {
            get
            {
                // Null and the sentinel both count as response 0, so no lookup is made for them.
                if(responseName == null || responseName == "NullResponse")
                    return(0);

                // The list number is narrowed to Int16 for the encoding. Encode then chooses
                // between one byte and two.
                return((Int16) ConfigListItem.GetListItemNumber(configuration.Responses, responseName));
            }

            set
            {
                // Zero restores the sentinel name. Any other number is turned into a name through
                // the configuration list, so the name stays the single source of truth.
                if(value == 0) 
                    responseName = "NullResponse";
                else
                    responseName = ConfigListItem.GetListItemName(configuration.Responses, value);
            }
        }

        #endregion

        #region GetDescriptionId

        public override string GetDescriptionId()
        {
            return "DoResponse";
        }


        #endregion

        #region Compile

        /// <summary>
        /// Resolves parameters[0] against the configured responses only to validate it; -1 is the
        /// not-found result checked here. The name itself is stored, and its number is recomputed
        /// later.
        /// </summary>
        public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
        {
            int responseNumber = ConfigListItem.GetListItemNumber(configuration.Responses, parameters[0]);

            if(responseNumber == -1)
                throw new Exception(string.Format("Response name not present in configuration: {0}", line));

            ActionDoResponse Action = new ActionDoResponse();
            Action.configuration = configuration;           
            Action.responseName = parameters[0];
            
            return Action;
        }

        #endregion

        #region Encode

        /// <summary>
        /// Chooses the encoding by size. For example, number 12 gives [ActionCode, 12], while
        /// number 300 gives [ActionDoResponse2.ActionCode, 44, 1] because 300 % 256 = 44 and 300 /
        /// 256 = 1, with the low byte first. The getter performs a lookup each time it is read
        /// here.
        /// </summary>
        public override byte[] Encode()
        {
            if(ResponseNumber > 255)
            {
                byte[] codes2 = new byte[3];

                codes2[0] = ActionDoResponse2.ActionCode;
                codes2[1] = (byte)(ResponseNumber % 256);
                codes2[2] = (byte)(ResponseNumber / 256);

                return(codes2);
            }

            byte[] codes = new byte[2];

            codes[0] = ActionCode;
            codes[1] = (byte) ResponseNumber;

            return codes;
        }

        #endregion

        #region ToSource

        public override string ToSource()
        {
            return string.Format(template, ResponseName) + DescriptionSuffix;
        }

        /// <summary>
        /// Reads one byte, so only numbers 0 to 255 come through this path, and advances index by
        /// 2. The number goes through the ResponseNumber setter, which looks up and stores the
        /// name.
        /// </summary>
        public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
        {
            ActionDoResponse Action = new ActionDoResponse();
            Action.configuration = configuration;
            Action.ResponseNumber = codes[index + 1];

            index+=2;
            
            // An unknown response does not throw, unlike the other Decode methods in this file.
            // The action is kept, a note is written into its description, and it falls back to
            // response 0, so loading can continue.
            if(ConfigListItem.GetResponse(configuration.Responses, Action.ResponseNumber) == null)
            {
                Action.description = string.Format("Non-existent response number {0} replaced by NullResponse", Action.ResponseNumber);
                Action.ResponseNumber = 0;
            }

            return Action;
        }


        #endregion
    }

    #endregion

    #region Zone Bypass

    /// <summary>
    /// Action that bypasses one configured zone. It stores the zone number as a byte and turns it
    /// into a name on demand through configuration.Zones.
    /// </summary>
    [Serializable()]
    public class ActionBypassZone: ResponseAction
    {
        #region Constructors

        public ActionBypassZone()
        {
        }

        #endregion

        #region Included Declarations

        private string description = "";       
        /// <summary>
        /// Starts at zone 1. Because the field is a byte, zone numbers above 255 cannot be held.
        /// </summary>
        private byte zoneNumber = 1;

        #endregion

        #region Anchor: Declarations

        public static byte ActionCode = 0x4B;
        private static string template = "Bypass {0}";
       
        #endregion

        #region Description

        [SRDisplayName("Description")]
        [SRCategoryAttribute("BypassZone")]
        [SRDescription("_ActionDescription")]
        [SortedProperty(100)]
        public override string Description
        {
            get
            {
                return description;
            }

            set
            {
                description = value;
            }
        }

        #endregion

        #region ZoneName

        /// <summary>
        /// Shown as a drop-down list in the grid. The getter converts the stored number to a name
        /// each time it is read, and the setter stores the looked-up number narrowed to a byte.
        /// </summary>
        [SRDisplayName("ZoneName")]
        [SRCategoryAttribute("BypassZone")]
        [SRDescription("_ZoneName")]
        [SortedProperty(1)]
        [PropertyFeel("list")]
        public string ZoneName
        {
            get
            {
                return ConfigListItem.GetListItemName(configuration.Zones, zoneNumber);
            }

            set
            {
                zoneNumber = (byte) ConfigListItem.GetListItemNumber(configuration.Zones, value);
            }
        }

        #endregion

        #region GetDescriptionId

        public override string GetDescriptionId()
        {
            return "BypassZone";
        }

        #endregion

            #region Compile

        /// <summary>
        /// Checks the zone name against configuration.Zones and treats 0 as the not-found result. A
        /// found number is then narrowed to a byte.
        /// </summary>
        public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
        {
            int zoneNumber = ConfigListItem.GetListItemNumber(configuration.Zones, parameters[0]);

            if(zoneNumber == 0)
                throw new Exception(string.Format("Zone name not present in configuration: {0}", line));

            ActionBypassZone Action = new ActionBypassZone();
            Action.configuration = configuration;
            Action.zoneNumber = (byte) zoneNumber;           
            
            return Action;
        }

        #endregion

        #region Encode

        public override byte[] Encode()
        {
            byte[] codes = new byte[2];

            codes[0] = ActionCode;
            codes[1] = zoneNumber;

            return codes;
        }

        #endregion

        #region ToSource

        public override string ToSource()
        {
            // The zone is written by its current configured name, so renaming a zone changes this
            // text while the encoded byte stays the same.
            return string.Format(template, ConfigListItem.GetListItemName(configuration.Zones, zoneNumber)) + DescriptionSuffix;
        }

        /// <summary>
        /// Copies the byte at index + 1 into zoneNumber without checking it against
        /// configuration.Zones, then advances index by 2.
        /// </summary>
        public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
        {
            ActionBypassZone Action = new ActionBypassZone();
            Action.configuration = configuration;           
            Action.zoneNumber = codes[index + 1];

            index+=2;
            
            return Action;
        }


        #endregion
    }

    #endregion

    #region Zone Unbypass

    /// <summary>
    /// Counterpart of ActionBypassZone with its own code and template. Storage, lookup and
    /// validation follow the same pattern.
    /// </summary>
    [Serializable()]
    public class ActionUnbypassZone: ResponseAction
    {
        #region Constructors

        public ActionUnbypassZone()
        {
        }

        #endregion

        #region Included Declarations

        private string description = "";       
        private byte zoneNumber = 1;

        #endregion

        #region Anchor: Declarations

        public static byte ActionCode = 0x4C;
        private static string template = "Unbypass {0}";
       
        #endregion

        #region Description

        [SRDisplayName("Description")]
        [SRCategoryAttribute("UnbypassZone")]
        [SRDescription("_ActionDescription")]
        [SortedProperty(100)]
        public override string Description
        {
            get
            {
                return description;
            }

            set
            {
                description = value;
            }
        }

        #endregion

        #region ZoneName

        [SRDisplayName("ZoneName")]
        [SRCategoryAttribute("UnbypassZone")]
        [SRDescription("_ZoneName")]
        [SortedProperty(1)]
        [PropertyFeel("list")]
        public string ZoneName
        {
            get
            {
                return ConfigListItem.GetListItemName(configuration.Zones, zoneNumber);
            }

            set
            {
                zoneNumber = (byte) ConfigListItem.GetListItemNumber(configuration.Zones, value);
            }
        }

        #endregion

        #region GetDescriptionId

        public override string GetDescriptionId()
        {
            return "UnbypassZone";
        }

        #endregion

        #region Compile

        /// <summary>
        /// Treats 0 as the not-found result, matching the bypass action.
        /// </summary>
        public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
        {
            int zoneNumber = ConfigListItem.GetListItemNumber(configuration.Zones, parameters[0]);

            if(zoneNumber == 0)
                throw new Exception(string.Format("Zone name not present in configuration: {0}", line));

            ActionUnbypassZone Action = new ActionUnbypassZone();
            Action.configuration = configuration;
            Action.zoneNumber = (byte) zoneNumber;           
            
            return Action;
        }

        #endregion

        #region Encode

        public override byte[] Encode()
        {
            byte[] codes = new byte[2];

            codes[0] = ActionCode;
            codes[1] = zoneNumber;

            return codes;
        }

        #endregion

        #region ToSource

        public override string ToSource()
        {
            // Writes the zone by name, which Compile resolves again through configuration.Zones.
            return string.Format(template, ConfigListItem.GetListItemName(configuration.Zones, zoneNumber)) + DescriptionSuffix;
        }

        /// <summary>
        /// Accepts any byte as the zone number without a configuration check, then advances index
        /// by 2.
        /// </summary>
        public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
        {
            ActionUnbypassZone Action = new ActionUnbypassZone();
            Action.configuration = configuration;           
            Action.zoneNumber = codes[index + 1];

            index+=2;

            return Action;
        }


        #endregion
    }

    #endregion

    #region Output State Get

    /// <summary>
    /// Action that reads the state of one configured output. It stores the output number and
    /// reports the produced value as an Output argument through LastInputData.
    /// </summary>
    [Serializable()]
    public class ActionGetOutputState: ResponseAction
    {
        #region Constructors

        public ActionGetOutputState()
        {
        }

        #endregion

        #region Included Declarations

        private byte outputNumber = 1;
        private string description = "";

        #endregion

        #region Anchor: Declarations

        public static byte ActionCode = 0x4D;
        private static string template = "Get Output {0}";

        #endregion
        #region OutputNumber

        /// <summary>
        /// Raw number hidden from the grid. Code can set it directly without a name lookup.
        /// </summary>
        [Browsable(false)]
        public byte OutputNumber
        {
            get
            {
                return outputNumber;
            }

            set
            {
                outputNumber = value;
            }
        }

        #endregion

        #region OutputName

        /// <summary>
        /// Drop-down in the grid. It converts between the stored byte and the name in
        /// configuration.Outputs.
        /// </summary>
        [SRDisplayName("OutputName")]
        [SRCategoryAttribute("GetOutputState")]
        [SRDescription("_OutputName")]
        [SortedProperty(1)]
        [PropertyFeel("list")]
        public string OutputName
        {
            get
            {
                return ConfigListItem.GetListItemName(configuration.Outputs, outputNumber);
            }

            set
            {
                outputNumber = (byte) ConfigListItem.GetListItemNumber(configuration.Outputs, value);
            }
        }

        #endregion
        #region Description

        [SRDisplayName("Description")]
        [SRCategoryAttribute("GetOutputState")]
        [SRDescription("_ActionDescription")]
        [SortedProperty(100)]
        public override string Description
        {
            get
            {
                return description;
            }

            set
            {
                description = value;
            }
        }

        #endregion

        #region LastInputData

        /// <summary>
        /// Pairs the Output argument type with the output's current name. The name is looked up on
        /// each read, so it follows any rename in the configuration.
        /// </summary>
        [Browsable(false)]
        public override LastInputData LastInputData
        {
            get 
            { 
                return new LastInputData(ResponseCondition.ArgumentType.Output, OutputName);
            }
        }

        #endregion

        #region GetValueOnly

        [Browsable(false)]
        public override bool GetValueOnly
        {
            get
            {
                return true;
            }
        }

        #endregion

        #region GetDescriptionId

        public override string GetDescriptionId()
        {
            return "GetOutputState";
        }


        #endregion

        #region Compile

        /// <summary>
        /// Only a negative result counts as not found here, so any non-negative list number is
        /// accepted and narrowed to a byte.
        /// </summary>
        public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
        {
            int outputNumber = ConfigListItem.GetListItemNumber(configuration.Outputs, parameters[0]);

            if(outputNumber < 0)
                throw new Exception(string.Format("Output name not present in configuration: {0}", line));

            ActionGetOutputState Action = new ActionGetOutputState();
            Action.configuration = configuration;
            Action.outputNumber = (byte) outputNumber;           
            
            return Action;
        }

        #endregion

        #region Encode

        public override byte[] Encode()
        {
            byte[] codes = new byte[2];

            codes[0] = ActionCode;
            codes[1] = outputNumber;

            return codes;
        }

        #endregion

        #region ToSource

        public override string ToSource()
        {
            return string.Format(template, OutputName) + DescriptionSuffix;
        }

        /// <summary>
        /// Reads the output byte and advances index by 2, then checks that configuration.Outputs
        /// has a name for that number. An unknown number throws after the index has moved.
        /// </summary>
        public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
        {
            ActionGetOutputState Action = new ActionGetOutputState();
            Action.configuration = configuration;           

            byte outputCode = codes[index + 1];

            index+=2;
            
            if(ConfigListItem.GetListItemName(configuration.Outputs, outputCode) == null)
                throw new Exception(string.Format("Invalid output number: {0}", outputCode));

            Action.outputNumber = outputCode;

            return Action;
        }


        #endregion
    }

    #endregion

    #region Output State Toggle

    /// <summary>
    /// Action that toggles one configured output. It stores the output number the same way as
    /// ActionGetOutputState and also reports an Output argument through LastInputData.
    /// </summary>
    [Serializable()]
    public class ActionToggleOutputState: ResponseAction
    {
        #region Constructors

        public ActionToggleOutputState()
        {
        }

        #endregion

        #region Included Declarations

        private string description = "";       
        private byte outputNumber = 1;

        #endregion

        #region Anchor: Declarations

        public static byte ActionCode = 0x4E;
        private static string template = "Toggle Output {0}";
       
        #endregion

        #region Description

        [SRDisplayName("Description")]
        [SRCategoryAttribute("ToggleOutputState")]
        [SRDescription("_ActionDescription")]
        [SortedProperty(100)]
        public override string Description
        {
            get
            {
                return description;
            }

            set
            {
                description = value;
            }
        }

        #endregion

        #region OutputName

        [SRDisplayName("OutputName")]
        [SRCategoryAttribute("ToggleOutputState")]
        [SRDescription("_OutputName")]
        [SortedProperty(1)]
        [PropertyFeel("list")]
        public string OutputName
        {
            get
            {
                return ConfigListItem.GetListItemName(configuration.Outputs, outputNumber);
            }

            set
            {
                outputNumber = (byte) ConfigListItem.GetListItemNumber(configuration.Outputs, value);
            }
        }

        #endregion

        #region LastInputData

        /// <summary>
        /// Describes the toggled output as an Output argument with its current name. GetValueOnly
        /// is not overridden here, so the base class's value applies.
        /// </summary>
        [Browsable(false)]
        public override LastInputData LastInputData
        {
            get 
            { 
                return new LastInputData(ResponseCondition.ArgumentType.Output, OutputName);
            }
        }

        #endregion

        #region GetDescriptionId

        public override string GetDescriptionId()
        {
            return "ToggleOutputState";
        }

        #endregion

        #region Compile

        /// <summary>
        /// Only a negative list number is rejected. The found number is narrowed to a byte.
        /// </summary>
        public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
        {
            int outputNumber = ConfigListItem.GetListItemNumber(configuration.Outputs, parameters[0]);

            if(outputNumber < 0)
                throw new Exception(string.Format("Output name not present in configuration: {0}", line));

            ActionToggleOutputState Action = new ActionToggleOutputState();
            Action.configuration = configuration;
            Action.outputNumber = (byte) outputNumber;           
            
            return Action;
        }

        #endregion

        #region Encode

        public override byte[] Encode()
        {
            byte[] codes = new byte[2];

            codes[0] = ActionCode;
            codes[1] = outputNumber;

            return codes;
        }

        #endregion

        #region ToSource

        public override string ToSource()
        {
            return string.Format(template, ConfigListItem.GetListItemName(configuration.Outputs, outputNumber)) + DescriptionSuffix;
        }

        /// <summary>
        /// Reads the output byte, checks it against configuration.Outputs and only then advances
        /// index by 2. On an unknown number the caller's index still points at this action's code
        /// byte.
        /// </summary>
        public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
        {
            ActionToggleOutputState Action = new ActionToggleOutputState();
            Action.configuration = configuration;           
            Action.outputNumber = codes[index + 1];

            if(ConfigListItem.GetListItemName(configuration.Outputs, Action.outputNumber) == null)
                throw new Exception(string.Format("Invalid output number: {0}", Action.outputNumber));

            index+=2;
            
            return Action;
        }


        #endregion
    }

    #endregion

    #region Get Input State

    /// <summary>
    /// Action that reads one input. The input number may belong to configuration.Zones or to
    /// configuration.ScsRioResponses, which share one byte, and the zone list is always tried
    /// first.
    /// </summary>
    [Serializable()]
    public class ActionGetInputState: ResponseAction
    {
        #region Constructors

        public ActionGetInputState()
        {
        }

        #endregion

        #region Included Declarations

        private byte zoneNumber = 1;
        private string description = "";

        #endregion

        #region Anchor: Declarations

        public static byte ActionCode = 0x4F;
        private static string template = "Get Input {0}";

        #endregion
        #region ZoneNumber

        /// <summary>
        /// Raw input number hidden from the grid. Setting it skips both list lookups.
        /// </summary>
        [Browsable(false)]
        public byte ZoneNumber
        {
            get
            {
                return zoneNumber;
            }

            set
            {
                zoneNumber = value;
            }
        }

        #endregion

        #region ZoneName

        [SRDisplayName("ZoneName")]
        [SRCategoryAttribute("GetInputState")]
        [SRDescription("_ZoneName")]
        [SortedProperty(1)]
        [PropertyFeel("list")]
        public string ZoneScsName
        {
            get
            {
                string zoneScsName = ConfigListItem.GetListItemName(configuration.Zones, zoneNumber);

                if(zoneScsName == null)
                    zoneScsName = ConfigListItem.GetListItemName(configuration.ScsRioResponses, zoneNumber);

                return zoneScsName;
            }

            set
            {
                // The setter looks in the zone list first and falls back to ScsRioResponses when
                // the result is 0. A name found only in the second list is therefore stored under
                // that list's number.
                zoneNumber = (byte) ConfigListItem.GetListItemNumber(configuration.Zones, value);

                if(zoneNumber == 0)
                    zoneNumber = (byte) ConfigListItem.GetListItemNumber(configuration.ScsRioResponses, value);
            }
        }

        #endregion
        #region Description

        [SRDisplayName("Description")]
        [SRCategoryAttribute("GetInputState")]
        [SRDescription("_ActionDescription")]
        [SortedProperty(100)]
        public override string Description
        {
            get
            {
                return description;
            }

            set
            {
                description = value;
            }
        }

        #endregion

        #region LastInputData

        [Browsable(false)]
        public override LastInputData LastInputData
        {
            get 
            { 
                // Reports an Input argument carrying the name resolved by ZoneScsName, which may
                // come from either list.
                return new LastInputData(ResponseCondition.ArgumentType.Input, ZoneScsName);
            }
        }

        #endregion

        #region GetValueOnly

        [Browsable(false)]
        public override bool GetValueOnly
        {
            get
            {
                return true;
            }
        }

        #endregion

        #region GetDescriptionId

        public override string GetDescriptionId()
        {
            return "GetInputState";
        }


        #endregion

        #region Compile

        /// <summary>
        /// Applies the same zones-then-ScsRioResponses search as the setter. A result of 0 after
        /// both lookups means the name is unknown and throws, quoting the line.
        /// </summary>
        public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
        {
            int zoneNumber = ConfigListItem.GetListItemNumber(configuration.Zones, parameters[0]);
            
            if(zoneNumber == 0)
                zoneNumber = ConfigListItem.GetListItemNumber(configuration.ScsRioResponses, parameters[0]);

            if(zoneNumber == 0)
                throw new Exception(string.Format("Zone name not present in configuration: {0}", line));

            ActionGetInputState Action = new ActionGetInputState();
            Action.configuration = configuration;
            Action.zoneNumber = (byte) zoneNumber;                      
            
            return Action;
        }

        #endregion

        #region Encode

        public override byte[] Encode()
        {
            byte[] codes = new byte[2];

            codes[0] = ActionCode;
            codes[1] = zoneNumber;

            return codes;
        }

        #endregion

        #region ToSource

        public override string ToSource()
        {
            return string.Format(template, ZoneScsName) + DescriptionSuffix;
        }

        /// <summary>
        /// Advances index by 2 before validating. The number is accepted if either list has a name
        /// for it, and the error reports it as an input number.
        /// </summary>
        public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
        {
            ActionGetInputState Action = new ActionGetInputState();
            Action.configuration = configuration;           
            byte zoneCode = codes[index + 1];

            index+=2;
            
            if(ConfigListItem.GetListItemName(configuration.Zones, zoneCode) == null &&
                ConfigListItem.GetListItemName(configuration.ScsRioResponses, zoneCode) == null )
                throw new Exception(string.Format("Invalid input number: {0}", zoneCode));

            Action.zoneNumber = zoneCode;

            return Action;
        }


        #endregion
    }

    #endregion

    #region Get Counter Value

    /// <summary>
    /// Action that reads the value of one configured counter. It stores the counter number and
    /// reports a Counter argument through LastInputData.
    /// </summary>
    [Serializable()]
    public class ActionGetCounterValue: ResponseAction
    {
        #region Constructors

        public ActionGetCounterValue()
        {
        }

        #endregion

        #region Included Declarations

        /// <summary>
        /// No initializer, so the counter number starts at 0 until Compile, Decode or the grid sets
        /// it.
        /// </summary>
        private byte counterNumber;
        private string description = "";

        #endregion

        #region Anchor: Declarations

        public static byte ActionCode = 0x51;
        private static string template = "Get Counter {0}";
        #endregion

        #region CounterNumber

        [Browsable(false)]
        public byte CounterNumber
        {
            get
            {
                return counterNumber;
            }

            set
            {
                counterNumber = value;
            }
        }

        #endregion

        #region CounterName

        /// <summary>
        /// Drop-down in the grid. It converts between the stored byte and the name in
        /// configuration.Counters on each access.
        /// </summary>
        [SRDisplayName("CounterName")]
        [SRCategoryAttribute("GetCounterValue")]
        [SRDescription("_CounterName")]
        [SortedProperty(1)]
        [PropertyFeel("list")]
        public string CounterName
        {
            get
            {
                return ConfigListItem.GetListItemName(configuration.Counters, counterNumber);
            }

            set
            {
                counterNumber = (byte) ConfigListItem.GetListItemNumber(configuration.Counters, value);
            }
        }

        #endregion
        #region Description

        [SRDisplayName("Description")]
        [SRCategoryAttribute("GetCounterValue")]
        [SRDescription("_ActionDescription")]
        [SortedProperty(100)]
        public override string Description
        {
            get
            {
                return description;
            }

            set
            {
                description = value;
            }
        }

        #endregion

        #region LastInputData

        [Browsable(false)]
        public override LastInputData LastInputData
        {
            get 
            { 
                // Pairs the Counter argument type with the counter's current name.
                return new LastInputData(ResponseCondition.ArgumentType.Counter, CounterName);
            }
        }

        #endregion

        #region GetValueOnly

        [Browsable(false)]
        public override bool GetValueOnly
        {
            get
            {
                return true;
            }
        }

        #endregion

        #region GetDescriptionId

        public override string GetDescriptionId()
        {
            return "GetCounterValue";
        }


        #endregion

        #region Compile

        /// <summary>
        /// Only a negative list number is rejected. The found number is narrowed to a byte.
        /// </summary>
        public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
        {
            int counterNumber = ConfigListItem.GetListItemNumber(configuration.Counters, parameters[0]);

            if(counterNumber < 0)
                throw new Exception(string.Format("Counter name not present in configuration: {0}", line));

            ActionGetCounterValue Action = new ActionGetCounterValue();
            Action.configuration = configuration;
            Action.counterNumber = (byte) counterNumber;           
            
            return Action;
        }

        #endregion

        #region Encode

        public override byte[] Encode()
        {
            byte[] codes = new byte[2];

            codes[0] = ActionCode;
            codes[1] = counterNumber;

            return codes;
        }

        #endregion

        #region ToSource

        public override string ToSource()
        {
            return string.Format(template, CounterName) + DescriptionSuffix;
        }

        /// <summary>
        /// Reads the counter byte and advances index by 2, then requires configuration.Counters to
        /// name that number. An unknown number throws after the index has moved.
        /// </summary>
        public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
        {
            ActionGetCounterValue Action = new ActionGetCounterValue();
            Action.configuration = configuration;           
            byte counterCode = codes[index + 1];

            index+=2;
            
            if(ConfigListItem.GetListItemName(configuration.Counters, counterCode) == null)
                throw new Exception(string.Format("Invalid counter number: {0}", counterCode));

            Action.counterNumber = counterCode;
            
            return Action;
        }


        #endregion
    }

    #endregion

    #region Test Battery

    /// <summary>
    /// Action that runs a battery test for a number of minutes held in one byte. Compile, Decode
    /// and the grid validator all limit that number to 1 to 254.
    /// </summary>
    [Serializable()]
    public class ActionTestBattery: ResponseAction
    {
        #region Constructors

        public ActionTestBattery()
        {
        }

        #endregion

        #region Included Declarations

        private string description = "";
        /// <summary>
        /// Starts at 0, which is outside the range accepted elsewhere. Until Compile, Decode or the
        /// grid sets it, ToSource writes "Test Battery For 0 Minutes".
        /// </summary>
        private byte testDuration = 0;

        #endregion

        #region Anchor: Declarations

        public static byte ActionCode = 0x52;
        private static string template = "Test Battery For {0} Minutes";
       
        #endregion

        #region Description

        [SRDisplayName("Description")]
        [SRCategoryAttribute("DoBatteryTest")]
        [SRDescription("_ActionDescription")]
        [SortedProperty(100)]
        public override string Description
        {
            get
            {
                return description;
            }

            set
            {
                description = value;
            }
        }

        #endregion

        #region TestDuration

        /// <summary>
        /// PropertyValidatorMinMax bounds grid edits to 1 to 254, the same range Compile and Decode
        /// enforce. "editupdown" gives the value a spin editor.
        /// </summary>
        [SRDisplayName("TestDuration")]
        [SRCategoryAttribute("DoBatteryTest")]
        [SRDescription("_DoBatteryTest")]
        [SortedProperty(1)]
        [PropertyValidator(typeof(PropertyValidatorMinMax), (byte) 1, (byte) 254)]
        [PropertyFeel("editupdown")]
        public byte TestDuration
		{
			get
			{
                return testDuration;
			}
			set
			{
                testDuration = value;
			}
		}

        #endregion

        #region GetDescriptionId

        public override string GetDescriptionId()
        {
            return "DoBatteryTest";
        }


        #endregion

        #region Compile

        /// <summary>
        /// parameters[0] must parse as an int in 1 to 254. For example, "30" is stored as 30, while
        /// "0", "255" or a non-number throws with the whole line quoted.
        /// </summary>
        public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
        {
            int testDuration;

            if(!int.TryParse(parameters[0], out testDuration) ||
                testDuration < 1 || testDuration > 254)
                    throw new Exception(string.Format("Invalid batttery test duration: {0}", line));

            ActionTestBattery Action = new ActionTestBattery();
            Action.configuration = configuration;
            Action.testDuration = (byte) testDuration;
            
            return Action;
        }

        #endregion

        #region Encode

        public override byte[] Encode()
        {
            byte[] codes = new byte[2];

            codes[0] = ActionCode;
            codes[1] = testDuration;

            return codes;
        }

        #endregion

        #region ToSource

        /// <summary>
        /// Writes the minutes as a decimal number in the template, which Compile parses back.
        /// </summary>
        public override string ToSource()
        {
            return string.Format(template, testDuration.ToString()) + DescriptionSuffix;
        }

        /// <summary>
        /// Reads the duration byte and advances index by 2 before the range check. A byte value of
        /// 0 or 255 throws after the index has already moved.
        /// </summary>
        public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
        {
            ActionTestBattery Action = new ActionTestBattery();
            Action.configuration = configuration;
            byte testDuration = codes[index + 1];

            index+=2;
            
            if(testDuration < 1 || testDuration > 254)
                throw new Exception(string.Format("Invalid batttery test duration: {0}", testDuration));

            Action.testDuration = testDuration;

            return Action;
        }


        #endregion
    }

    #endregion
}
