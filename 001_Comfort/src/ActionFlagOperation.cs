using System;

using VisualHint.SmartPropertyGrid;
using System.ComponentModel;

namespace Comfort
{
	/// <summary>
	/// A response step that sets, clears, toggles or reads one configured flag, encoded as three
	/// bytes: action code, flag number and operation.
	/// </summary>
	[Serializable]
	public class ActionFlagOperation : ResponseAction
    {
        #region Properties

        /// <summary>
        /// The numeric values are written as the third byte by Encode and read back by Decode, so
        /// they must not be renumbered.
        /// </summary>
        public enum FlagOperationType
        {
            Clear = 0,
            Set = 1,
            Get = 2,
            Toggle = 3
        }

        private string description = "";
        private byte flagNumber = 1;

        private FlagOperationType operation;

        [
        SRCategory("SetFlag"),
        SRDescription("_ActionDescription"),
        SRDisplayName("Description"),
        SortedProperty(100),
        ]
        public override string Description
        {
            get { return description; }
            set { description = value; }
        }

        [Browsable(false)]
        public byte FlagNumber
        {
            get { return flagNumber; }
            set { flagNumber = value; }
        }

        [
        PropertyFeel("list"),
        SortedProperty(1),
        SRDescription("_FlagName"),
        SRCategory("SetFlag"),
        SRDisplayName("FlagName"),
        ]
        public string FlagName
        {
            // The name is looked up in the configuration's flag list on every access, so the step
            // holds only the number.
            get { return Comfort.ConfigListItem.GetListItemName(configuration.Flags, flagNumber); }
            set { flagNumber = (byte)Comfort.ConfigListItem.GetListItemNumber(configuration.Flags, value); }
        }

        [
        SortedProperty(1),
        SRDescription("_SetFlag"),
        SRCategory("SetFlag"),
        SRDisplayName("FlagOperation"),
        ]
        public FlagOperationType FlagOperation
        {
            get { return operation; }
            set { operation = value; }
        }

        [Browsable(false)]
        public override LastInputData LastInputData
        {
            // Only a Get produces a value for later steps to test; the other operations report no
            // last input.
            get
            {
                if (operation == FlagOperationType.Get)
                    return new LastInputData(ResponseCondition.ArgumentType.Flag, FlagName);
                else
                    return null;
            }
        }

        [Browsable(false)]
        public override bool GetValueOnly
        {
            get { return operation == FlagOperationType.Get; }
        }

        #endregion

        #region Methods

        public ActionFlagOperation()
		{}

		// Return the category used in the property grid for the different action description properties
		// This description can be found in the resource files SR.*.resx 
		// and used for displaying help text at the bottom of the SmartPropertyGrid
		public override string GetDescriptionId()
        {
            return "SetFlag";
        }

		// Creates an instance of this action based on the source text parameter(s), which will have already been parsed
		public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
		{
			ActionFlagOperation action = new ActionFlagOperation();
            action.configuration = configuration;

            // Matching is by prefix and case-insensitive, so "settle" would also compile as Set;
            // the order of the tests matters only if one keyword prefixes another.
            string op = parameters[0].ToLower();
			if (op.StartsWith("set"))
				action.operation = FlagOperationType.Set;
			else if (op.StartsWith("clear"))
				action.operation = FlagOperationType.Clear;
			else if (op.StartsWith("get"))
				action.operation = FlagOperationType.Get;
            else if (op.StartsWith("toggle"))
                action.operation = FlagOperationType.Toggle;
            else
				throw new Exception(String.Format("Invalid flag operation: {0}", line));

            // A lookup result of 0 is taken to mean the name is not in the flag list.
            int flagNumber = ConfigListItem.GetListItemNumber(configuration.Flags, parameters[1]);
            if (flagNumber == 0)
                throw new Exception(String.Format("Flag name not present in configuration: {0}", line));
            action.flagNumber = (byte)flagNumber;

            return action;
		}

		// Returns an array of bytes for this action, for downloading to the alarm
		public override byte[] Encode()
		{
			byte[] codes = new byte[3];
			codes[0] = ActionCode;
			codes[1] = flagNumber;
			codes[2] = (byte)operation;
			return codes;
		}

		private static string template = "{0} Flag {1}";

		// Returns a string representation of this action, used for uploading and viewing in the UI
		public override string ToSource()
		{
            // The operation is written by its enum name, e.g. "Toggle Flag Porch", which Compile
            // accepts again because it lower-cases and matches by prefix.
            return String.Format(template,
                operation.ToString(),
                ConfigListItem.GetListItemName(configuration.Flags, flagNumber)) + DescriptionSuffix;
		}

		public static byte ActionCode = 0x84;					// Instruction number

		// Creates an instance of this action based on the bytes provided, which will have been uploaded from an alarm
		public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
		{
			ActionFlagOperation action = new ActionFlagOperation();
            action.configuration = configuration;
            action.flagNumber = codes[index+1];
			action.operation = (FlagOperationType)codes[index+2];
			index += 3;
			return action;
		}

        #endregion
    }
}
