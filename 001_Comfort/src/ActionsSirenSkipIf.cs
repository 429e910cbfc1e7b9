/*
 * Defines eight response actions that each turn one script parameter into a two-byte code entry
 * and back again. Each class follows the same cycle. The static Compile parses parameters[0] and
 * binds the Configuration. Encode emits [ActionCode, operand]. The static Decode reads the operand
 * at index + 1 and advances the caller's index by two. ToSource rebuilds the text from a format
 * template plus DescriptionSuffix. The operand is a siren-type list number, an on/off flag, a raw
 * byte or an ActionSecurityMode value, and the grid attributes sort each operand property before
 * Description.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
    /// <summary>
    /// Activates a siren chosen from configuration.SirenTypes. The script and the grid both use the
    /// type's name, but only its list number is stored and encoded.
    /// </summary>
    [Serializable]
    public class ActionSirenType : ResponseAction
    {
        private string description = "";
        /// <summary>
        /// List number of the siren type, 1 by default. Compile treats 0 as a name missing from the
        /// list and rejects it.
        /// </summary>
        private byte sirenTypeNumber = 1;
        /// <summary>
        /// Opcode written as byte 0 of the entry. The classes in this file use one value each, from
        /// 0x40 to 0x47, so a new action needs a code none of these use.
        /// </summary>
        public static byte ActionCode = 0x40;
        /// <summary>
        /// ToSource fills {0} with the siren type's name, not its number.
        /// </summary>
        private static string template = "Siren {0}";      

        public ActionSirenType() : base() { }

        [SRCategory("ActivateSiren")]
        [SRDisplayName("Description"), SortedProperty(100)]
        [SRDescription("_ActionDescription")]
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

        [SRCategory("ActivateSiren")]
        [SRDisplayName("SirenTypeName")]
        [SortedProperty(1)]
        [SRDescription("_SirenTypeName")]
        [PropertyFeel("list")]
        public string SirenTypeName
        {
            get
            {
                // Both directions look up configuration.SirenTypes, so configuration must be set
                // before the grid reads or writes this property. Compile and Decode both set it.
                return ConfigListItem.GetListItemName(configuration.SirenTypes, sirenTypeNumber);
            }
            set
            {
                // GetListItemNumber returns an int, and the unchecked cast keeps only its low
                // byte, so list numbers must stay between 0 and 255.
                sirenTypeNumber = (byte)ConfigListItem.GetListItemNumber(configuration.SirenTypes, value);
            }
        }


        public override string GetDescriptionId()
        {
            return "ActivateSiren";
        }

        /// <summary>
        /// Only parameters[0] is read. An empty parameters array throws IndexOutOfRangeException.
        /// line is used only in the error message, so the whole source line is reported.
        /// </summary>
        public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
        {
            ActionSirenType action = new ActionSirenType();
            action.configuration = configuration;

            int sirenTypeNumber = ConfigListItem.GetListItemNumber(configuration.SirenTypes, parameters[0]);
            // Zero means the name was not found in SirenTypes, so the line is refused rather than
            // encoded with type 0.
            if (sirenTypeNumber == 0)
                throw new Exception(string.Format("Siren Type name not present in configuration: {0}", line));
            action.sirenTypeNumber = (byte)sirenTypeNumber;
            return action;
        }

        public override byte[] Encode()
        {
            // Entry layout shared by every action in this file: byte 0 is the opcode and byte 1 is
            // the operand.
            byte[] entry = new byte[2];
            entry[0] = ActionCode;
            entry[1] = sirenTypeNumber;
            return entry;
        }

        public override string ToSource()
        {
            return string.Format(template, ConfigListItem.GetListItemName(configuration.SirenTypes, sirenTypeNumber)) + DescriptionSuffix;
        }

        /// <summary>
        /// codes[index] is neither read nor checked here; only the operand at index + 1 is used.
        /// With index 10, the operand comes from codes[11] and index leaves as 12, the start of the
        /// next entry. An entry cut off at the end of codes throws before index moves.
        /// </summary>
        public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
        {
            ActionSirenType action = new ActionSirenType();

            action.sirenTypeNumber = codes[index + 1];
            index += 2;	// Skip to next entry

            action.configuration = configuration;
            return action;
        }
    }

    /// <summary>
    /// Switches the bell output on or off. The state is kept as a bool and encoded as operand 1 or
    /// 0.
    /// </summary>
    [Serializable]
    public class ActionBellOutput : ResponseAction
    {

        private string description = "";
        private bool on;
        public static byte ActionCode = 0x41;
        private static string template = "Bell {0}";

        public ActionBellOutput() : base() { }

        [SRCategory("BellOutput")]
        [SRDisplayName("Description"), SortedProperty(100)]
        [SRDescription("_ActionDescription")]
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
        [SRCategory("BellOutput")]
        [SRDisplayName("OnOff"), SortedProperty(1)]
        [SRDescription("_BellOutput")]
        [SRPropertyValueDisplayedAs("On", "Off")]
        public bool On
        {
            get
            {
                return on;
            }
            set
            {
                on = value;
            }
        }




        public override string GetDescriptionId()
        {
            return "BellOutput";
        }

        public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
        {
            ActionBellOutput action = new ActionBellOutput();
            action.configuration = configuration;

            // Matching goes through ToLower, so "ON", "On" and "on" are all accepted. Any other
            // word, including an empty string, throws with the parameter quoted.
            if (parameters[0].ToLower() == "off") action.on = false;
            else if (parameters[0].ToLower() == "on") action.on = true;
            else
                throw new Exception(string.Format("Invalid parameter: {0}", parameters[0]));
            return action;
        }

        public override byte[] Encode()
        {
            byte[] entry = new byte[2];
            entry[0] = ActionCode;
            entry[1] = (byte)((on) ? 1 : 0);
            return entry;
        }

        public override string ToSource()
        {
            // Always writes "On" or "Off", which Compile reads back because it lowercases its
            // input.
            return string.Format(template, (on) ? "On" : "Off") + DescriptionSuffix;
        }

        public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
        {
            ActionBellOutput action = new ActionBellOutput();
            action.configuration = configuration;
            // Any nonzero operand counts as on, so a byte of 2 decodes as on and is encoded again
            // as 1.
            action.on = (codes[index + 1] != 0);
            index += 2;	        // Skip to next entry
            return action;
        }
    }


    /// <summary>
    /// Parses, encodes and prints exactly like ActionBellOutput, but for the strobe output under
    /// opcode 0x42.
    /// </summary>
    [Serializable]
    public class ActionStrobeOutput : ResponseAction
    {
        private string description = "";
        private bool on;
        public static byte ActionCode = 0x42;
        private static string template = "Strobe {0}";

        public ActionStrobeOutput() : base() { }

        [SRCategory("StrobeOutput")]
        [SRDisplayName("Description"), SortedProperty(100)]
        [SRDescription("_ActionDescription")]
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

        [SRCategory("StrobeOutput")]
        [SRDisplayName("OnOff"), SortedProperty(1)]
        [SRDescription("_StrobeOutput")]
        [SRPropertyValueDisplayedAs("On", "Off")]
        public bool On
        {
            get
            {
                return on;
            }
            set
            {
                on = value;
            }
        }


        public override string GetDescriptionId()
        {
            return "StrobeOutput";
        }

        public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
        {
            ActionStrobeOutput action = new ActionStrobeOutput();
            action.configuration = configuration;

            if (parameters[0].ToLower() == "off") action.on = false;
            else if (parameters[0].ToLower() == "on") action.on = true;
            else
                throw new Exception(string.Format("Invalid parameter: {0}", parameters[0]));
            return action;
        }

        public override byte[] Encode()
        {
            byte[] entry = new byte[2];
            entry[0] = ActionCode;
            entry[1] = (byte)((on) ? 1 : 0);
            return entry;
        }

        public override string ToSource()
        {
            return string.Format(template, (on) ? "On" : "Off") + DescriptionSuffix;
        }

        public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
        {
            ActionStrobeOutput action = new ActionStrobeOutput();
            action.configuration = configuration;
            action.on = (codes[index + 1] != 0);
            index += 2;	        // Skip to next entry
            return action;
        }
    }

    /// <summary>
    /// Holds one byte operand under opcode 0x43. This class only compiles, encodes and prints that
    /// operand.
    /// </summary>
    [Serializable]
    public class ActionSkipIfEqual : ResponseAction
    {
        private string description = "";
        /// <summary>
        /// Operand byte, also shown as the grid's Value property. It ranges from 0 to 255 and
        /// defaults to 0.
        /// </summary>
        private byte value;
        public static byte ActionCode = 0x43;
        private static string template = "SkipIfEqual {0}";

        public ActionSkipIfEqual() : base() { }

        [SRCategory("SkipIfEqual")]
        [SRDisplayName("Value")]
        [SortedProperty(1)]
        public byte Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }        
        [SRCategory("SkipIfEqual")]
        [SRDisplayName("Description"), SortedProperty(100)]
        [SRDescription("_ActionDescription")]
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

        public override string GetDescriptionId()
        {
            return "SkipIfEqual";
        }

        public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
        {
            ActionSkipIfEqual action = new ActionSkipIfEqual();
            action.configuration = configuration;

            // byte.TryParse limits the operand to 0–255 and writes straight into the field. "200"
            // compiles to 0xC8, while "256", "-1" or "abc" fail and throw with the full line.
            if (!byte.TryParse(parameters[0], out action.value))
                throw new Exception(string.Format("Invalid action value: {0}", line));
            return action;
        }

        public override byte[] Encode()
        {
            byte[] entry = new byte[2];
            entry[0] = ActionCode;
            entry[1] = value;
            return entry;
        }

        public override string ToSource()
        {
            // Prints the byte in decimal, for example "SkipIfEqual 200", which Compile parses back
            // to the same byte.
            return string.Format(template, value.ToString()) + DescriptionSuffix;
        }

        public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
        {
            ActionSkipIfEqual action = new ActionSkipIfEqual();
            action.configuration = configuration;
            action.value = codes[index + 1];
            index += 2;	        // Skip to next entry
            return action;
        }
    }

    /// <summary>
    /// Same byte operand rules as ActionSkipIfEqual: Compile accepts 0–255, and Encode and Decode
    /// copy the byte unchanged. Only the opcode 0x44 and the keyword differ.
    /// </summary>
    [Serializable]
    public class ActionSkipIfNotEqual : ResponseAction
    {
        private string description = "";
        private byte value;
        public static byte ActionCode = 0x44;
        private static string template = "SkipIfNotEqual {0}";

        public ActionSkipIfNotEqual() : base() { }

        [SRCategory("SkipIfNotEqual")]
        [SRDisplayName("Value")]
        [SortedProperty(1)]
        public byte Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }
        [SRCategory("SkipIfNotEqual")]
        [SRDisplayName("Description"), SortedProperty(100)]
        [SRDescription("_ActionDescription")]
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

        public override string GetDescriptionId()
        {
            return "SkipIfNotEqual";
        }

        public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
        {
            ActionSkipIfNotEqual action = new ActionSkipIfNotEqual();
            action.configuration = configuration;

            if (!byte.TryParse(parameters[0], out action.value))
                throw new Exception(string.Format("Invalid action value: {0}", line));
            return action;
        }

        public override byte[] Encode()
        {
            byte[] entry = new byte[2];
            entry[0] = ActionCode;
            entry[1] = value;
            return entry;
        }

        public override string ToSource()
        {
            return string.Format(template, value.ToString()) + DescriptionSuffix;
        }

        public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
        {
            ActionSkipIfNotEqual action = new ActionSkipIfNotEqual();
            action.configuration = configuration;
            action.value = codes[index + 1];
            index += 2;	        // Skip to next entry
            return action;
        }
    }

    /// <summary>
    /// Same byte operand handling as ActionSkipIfEqual, under opcode 0x45 and the keyword
    /// SkipIfGreaterThanOrEqual.
    /// </summary>
    [Serializable]
    public class ActionSkipIfGreaterThanOrEqual : ResponseAction
    {
        private string description = "";
        private byte value;
        public static byte ActionCode = 0x45;
        private static string template = "SkipIfGreaterThanOrEqual {0}";

        public ActionSkipIfGreaterThanOrEqual() : base() { }

        [SRCategory("SkipIfGreaterThanOrEqual")]
        [SRDisplayName("Value")]
        [SortedProperty(1)]
        public byte Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }
        [SRCategory("SkipIfGreaterThanOrEqual")]
        [SRDisplayName("Description"), SortedProperty(100)]
        [SRDescription("_ActionDescription")]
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

        public override string GetDescriptionId()
        {
            return "SkipIfGreaterThanOrEqual";
        }

        public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
        {
            ActionSkipIfGreaterThanOrEqual action = new ActionSkipIfGreaterThanOrEqual();
            action.configuration = configuration;

            if (!byte.TryParse(parameters[0], out action.value))
                throw new Exception(string.Format("Invalid action value: {0}", line));
            return action;
        }

        public override byte[] Encode()
        {
            byte[] entry = new byte[2];
            entry[0] = ActionCode;
            entry[1] = value;
            return entry;
        }

        public override string ToSource()
        {
            return string.Format(template, value.ToString()) + DescriptionSuffix;
        }

        public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
        {
            ActionSkipIfGreaterThanOrEqual action = new ActionSkipIfGreaterThanOrEqual();
            action.configuration = configuration;
            action.value = codes[index + 1];
            index += 2;	        // Skip to next entry
            return action;
        }
    }

    /// <summary>
    /// Same byte operand handling as ActionSkipIfEqual, under opcode 0x46 and the keyword
    /// SkipIfLessThan.
    /// </summary>
    [Serializable]
    public class ActionSkipIfLessThan : ResponseAction
    {
        private string description = "";
        private byte value;
        public static byte ActionCode = 0x46;
        private static string template = "SkipIfLessThan {0}";

        public ActionSkipIfLessThan() : base() { }

        [SRCategory("SkipIfLessThan")]
        [SRDisplayName("Value")]
        [SortedProperty(1)]
        public byte Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }        
        [SRCategory("SkipIfLessThan")]
        [SRDisplayName("Description"), SortedProperty(100)]
        [SRDescription("_ActionDescription")]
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

        public override string GetDescriptionId()
        {
            return "SkipIfLessThan";
        }

        public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
        {
            ActionSkipIfLessThan action = new ActionSkipIfLessThan();
            action.configuration = configuration;

            if (!byte.TryParse(parameters[0], out action.value))
                throw new Exception(string.Format("Invalid action value: {0}", line));
            return action;
        }

        public override byte[] Encode()
        {
            byte[] entry = new byte[2];
            entry[0] = ActionCode;
            entry[1] = value;
            return entry;
        }

        public override string ToSource()
        {
            return string.Format(template, value.ToString()) + DescriptionSuffix;
        }

        public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
        {
            ActionSkipIfLessThan action = new ActionSkipIfLessThan();
            action.configuration = configuration;
            action.value = codes[index + 1];
            index += 2;	        // Skip to next entry
            return action;
        }
    }

    /// <summary>
    /// Selects a security mode. The ActionSecurityMode value itself becomes the operand byte.
    /// </summary>
    [Serializable]
    public class ActionAutoArm : ResponseAction
    {
        private string description = "";
        /// <summary>
        /// Encode casts this value to a byte, so only members whose values fit in one byte survive
        /// Encode followed by Decode.
        /// </summary>
        private ActionSecurityMode securityMode;
        public static byte ActionCode = 0x47;
        private static string template = "AutoArm {0}";

        public ActionAutoArm() : base() { }

        [SRCategory("ChangeModeAutoarm")]
        [SRDisplayName("Description"), SortedProperty(100)]
        [SRDescription("_ActionDescription")]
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

        [SRCategory("ChangeModeAutoarm")]
        [SRDisplayName("SecurityMode"), SortedProperty(1)]
        [SRDescription("_SecurityMode")]
        public ActionSecurityMode SecurityMode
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

        public override string GetDescriptionId()
        {
            return "ChangeModeAutoarm";
        }

        public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
        {
            ActionAutoArm action = new ActionAutoArm();
            action.configuration = configuration;

            // Enum.Parse runs with ignoreCase set to true, so a member name in any letter case is
            // accepted. Any failure, such as a null or unknown name, is caught and rethrown as a
            // single exception quoting the whole line, which loses the original exception type.
            try
            {
                action.securityMode = (ActionSecurityMode)Enum.Parse(typeof(ActionSecurityMode), parameters[0], true);
            }
            catch
            {
                throw new Exception(string.Format("Invalid security mode value: {0}", line));
            }
            return action;
        }

        public override byte[] Encode()
        {
            byte[] entry = new byte[2];
            entry[0] = ActionCode;
            entry[1] = (byte)securityMode;
            return entry;
        }

        public override string ToSource()
        {
            // ToString yields the member name, the form that Compile's Enum.Parse reads back.
            return string.Format(template, securityMode.ToString()) + DescriptionSuffix;
        }

        public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
        {
            ActionAutoArm action = new ActionAutoArm();
            action.configuration = configuration;
            byte securityModeCode = codes[index + 1];
            // index moves past the entry before the mode is checked. If the check then throws, the
            // caller's index already points at the next entry.
            index += 2;	        // Skip to next entry
            // Unlike the other Decode methods in this file, this one rejects operand bytes that
            // match no ActionSecurityMode member.
            if (!Enum.IsDefined(typeof(ActionSecurityMode), (int)securityModeCode))
                throw new Exception(string.Format("Invalid security mode code: {0}", securityModeCode));
            action.securityMode = (ActionSecurityMode)securityModeCode;
            return action;
        }
    }
}
