using System;

using VisualHint.SmartPropertyGrid;
using System.ComponentModel;

namespace Comfort
{
	/// <summary>
	/// A response step that sends one X10 extended data byte and one command byte unchanged.
	/// </summary>
	[Serializable]
	public class ActionX10ExtendedCommand : ResponseAction
    {
        #region Properties

        private string description = "";
        private byte data;
        private byte command;

        [
        SortedProperty(100),
        SRCategory("SetX10ExtendedDataAndCommand"),
        SRDescription("_ActionDescription"),
        SRDisplayName("Description")
        ]
        public override string Description
        {
            get { return description; }
            set { description = value; }
        }

        [
        PropertyValidator(typeof(PropertyValidatorMinMax), (byte)0, (byte)255),
        SortedProperty(1),
        PropertyFeel("editupdown"),
        SRDescription("_SetX10ExtendedDataAndCommand"),
        SRCategory("SetX10ExtendedDataAndCommand"),
        SRDisplayName("X10Data")
        ]
        public byte Data
        {
            get { return data; }
            set { data = value; }
        }

        [
        PropertyValidator(typeof(PropertyValidatorMinMax), (byte)0, (byte)255),
        SortedProperty(1),
        PropertyFeel("editupdown"),
        SRDescription("_SetX10ExtendedDataAndCommand"),
        SRCategory("SetX10ExtendedDataAndCommand"),
        SRDisplayName("X10Command")
        ]
        public byte Command
        {
            get { return command; }
            set { command = value; }
        }

        #endregion

        #region Methods
        
        public ActionX10ExtendedCommand()
		{}

		// Return the category used in the property grid for the different action description properties
		// This description can be found in the resource files SR.*.resx 
		// and used for displaying help text at the bottom of the SmartPropertyGrid
		public override string GetDescriptionId()
        {
            return "SetX10ExtendedDataAndCommand";
        }

		// Creates an instance of this action based on the source text parameter(s), which will have already been parsed
		public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
		{
			ActionX10ExtendedCommand action = new ActionX10ExtendedCommand();
            action.configuration = configuration;
            int number;

			// Check the extended data is valid
			if (!int.TryParse(parameters[0], out number) || number < 0 || number > 255)
				throw new Exception(String.Format("Invalid X10 data value: {0}", line));
			action.data = (byte)number;

			// Check the extended command is valid
			if (!int.TryParse(parameters[1], out number) || number < 0 || number > 255)
				throw new Exception(String.Format("Invalid X10 command value: {0}", line));
			action.command = (byte)number;
			
            return action;
		}

		// Returns an array of bytes for this action, for downloading to the alarm
		public override byte[] Encode()
		{
			byte[] codes = new byte[3]; codes[0] = ActionCode;
			codes[1] = data;
			codes[2] = command;
			return codes;
		}

		private static string template = "X10 Extended {0} {1}";

		// Returns a string representation of this action, used for uploading and viewing in the UI
		public override string ToSource()
		{
            return String.Format(template, data.ToString(), command.ToString()) + DescriptionSuffix;
		}

		public static byte ActionCode = 0x8c;					// Instruction number

		// Creates an instance of this action based on the bytes provided, which will have been uploaded from an alarm
		public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
		{
			// Any two byte values are accepted, so no validation is done when reading.
			ActionX10ExtendedCommand action = new ActionX10ExtendedCommand();
            action.configuration = configuration;
            action.data = codes[index + 1];
			action.command = codes[index + 2];
			index += 3;

			return action;
		}

        #endregion
	}
}
