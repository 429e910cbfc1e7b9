using System;

using VisualHint.SmartPropertyGrid;
using System.ComponentModel;

namespace Comfort
{
	/// <summary>
	/// A response step that turns announcements on one keypad on or off, encoded as action code,
	/// keypad number plus 64, and 1 for on or 0 for off.
	/// </summary>
	[Serializable]
	public class ActionKeypadBroadcast : ResponseAction
    {
        #region Properties

        private string description = "";
        private byte keypadNumber = 1;
        private bool enable;

        [
        SRCategory("KeypadAnnouncementOnOff"),
        SRDescription("_ActionDescription"),
        SRDisplayName("Description"),
        SortedProperty(100)
        ]
        public override string Description
        {
            get { return description; }
            set { description = value; }
        }

        [
        PropertyFeel("editupdown"),
        PropertyValidator(typeof(PropertyValidatorMinMax), (byte)1, (byte)8),
        SortedProperty(1),
        SRDescription("_KeypadAnnouncementOnOff"),
        SRCategory("KeypadAnnouncementOnOff"),
        SRDisplayName("BabyKeypadNumber")
        ]
        public byte KeypadNumber
        {
            get { return keypadNumber; }
            set { keypadNumber = value; }
        }

        [
        SRPropertyValueDisplayedAs(new string[] { "On", "Off"}),
        SortedProperty(2),
        SRDescription("_KeypadAnnouncementOnOff"),
        SRCategory("KeypadAnnouncementOnOff"),
        SRDisplayName("OnOff")
        ]
        public bool Enable
        {
            get { return enable; }
            set { enable = value; }
        }

        #endregion

        #region Methods

        public ActionKeypadBroadcast()
		{}

		// Return the category used in the property grid for the different action description properties
		// This description can be found in the resource files SR.*.resx 
		// and used for displaying help text at the bottom of the SmartPropertyGrid
		public override string GetDescriptionId()
        {
            return "KeypadAnnouncementOnOff";
        }

		// Creates an instance of this action based on the source text parameter(s), which will have already been parsed
		public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
		{
			int number;
			if (!int.TryParse(parameters[0], out number) || number < 1 || number > 8)
				throw new Exception(String.Format("Invalid keypad number: {0}", line));

			ActionKeypadBroadcast action = new ActionKeypadBroadcast();
            action.configuration = configuration;
            action.keypadNumber = (byte)number;

            // Only "enable" and "disable" are accepted, case-insensitively; ToSource writes the
            // same words.
            if (parameters[1].ToLower() == "disable")
                action.enable = false;
            else if (parameters[1].ToLower() == "enable")
                action.enable = true;
            else    
                throw new Exception(String.Format("Invalid keyword: {0}", line));

			return action;
		}

		// Returns an array of bytes for this action, for downloading to the alarm
		public override byte[] Encode()
		{
			byte[] codes = new byte[3];
			codes[0] = ActionCode;
			// Keypads are addressed as 65 to 72, e.g. keypad 2 is sent as 66.
			codes[1] = (byte)(keypadNumber + 64);
			codes[2] = (byte)(enable?1:0);
			return codes;
		}

		private static string template = "Keypad {0} Broadcast {1}";

		// Returns a string representation of this action, used for uploading and viewing in the UI
		public override string ToSource()
		{
            return String.Format(template, keypadNumber.ToString(), enable?"Enable":"Disable") + DescriptionSuffix;
		}

		public static byte ActionCode = 0x8b;					// Instruction number

		// Creates an instance of this action based on the bytes provided, which will have been uploaded from an alarm
		public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
		{
			ActionKeypadBroadcast action = new ActionKeypadBroadcast();
            action.configuration = configuration;
            // Removing the offset of 64 wraps bytes below 64 to large values, which the range
            // check below then refuses.
            action.keypadNumber = (byte)(codes[index+1] - 64);

			if (action.keypadNumber < 1 || action.keypadNumber > 8)
				throw new Exception(String.Format("Invalid keypad number: {0}", action.keypadNumber));

            if (codes[index + 2] == 0)
                action.enable = false;
            else if (codes[index + 2] == 1)
                action.enable = true;
			else
				throw new Exception(String.Format("Invalid keyword: {0}", codes[index+2]));

			// Index is advanced only after both checks pass, unlike the other Decode methods.
			index += 3;

			return action;
		}
        #endregion
	}
}
