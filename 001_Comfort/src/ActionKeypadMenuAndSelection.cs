using System;

using VisualHint.SmartPropertyGrid;
using System.ComponentModel;

namespace Comfort
{
    /// <summary>
    /// A response step that opens a keypad menu and presses one key in it, encoded as action code,
    /// menu number and key number.
    /// </summary>
    [Serializable]
    public class ActionKeypadMenuAndSelection : ResponseAction
    {
        #region Properties

        private string description = "";
        private KeypadMenu keypadMenu = KeypadMenu.ArmSecurity;
        private byte selection;

        [
        SRCategory("KeypadMenuAndSelection"),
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
        SortedProperty(1),
        SRDescription("_KeypadMenuAndSelection"),
        SRCategory("KeypadMenuAndSelection"),
        SRDisplayName("KeypadMenu")
        ]
        public KeypadMenu GotoKeypadMenu
        {
            get { return keypadMenu; }
            set { keypadMenu = value; }
        }

        [
        SortedProperty(2),
        SRDescription("_KeypadMenuAndSelection"),
        SRCategory("KeypadMenuAndSelection"),
        SRDisplayName("KeypadMenuKey")
        ]
        public char KeypadSelection
        {
            // Key numbers 0 to 9 map to the characters '0' to '9' and 10 maps to '*'.
            get { return (selection == 10) ? '*' : (Char)('0' + selection); }
            // Any other character is stored as its distance from '0', unchecked, e.g. '#' gives an
            // out-of-range byte.
            set { selection = (value == '*') ? (byte)10 : (byte)(value - '0'); }
        }

        #endregion

        #region Methods

        public ActionKeypadMenuAndSelection()
		{}

		// Return the category used in the property grid for the different action description properties
		// This description can be found in the resource files SR.*.resx 
		// and used for displaying help text at the bottom of the SmartPropertyGrid
		public override string GetDescriptionId()
        {
            return "KeypadMenuAndSelection";
        }

		// Creates an instance of this action based on the source text parameter(s), which will have already been parsed
		public static ResponseAction Compile(string line, string[] parameters, Configuration configuration)
		{
			ActionKeypadMenuAndSelection action = new ActionKeypadMenuAndSelection();
            action.configuration = configuration;

            try
			{
                // Menu name, matched against the names of the KeypadMenu enumeration
				action.keypadMenu = (KeypadMenu)Enum.Parse(typeof(KeypadMenu), parameters[0], true);
			}
			catch
			{
				throw new Exception(String.Format("Invalid keypad menu name: {0}", line));
			}

			if (parameters[1] == "*")
			{
				// If the selection key is specified as the * key
				action.selection = 10;
			}
			else
			{
				int num;
				if (!int.TryParse(parameters[1], out num) || num < 0 || num > 10)
					throw new Exception(String.Format("Invalid menu key selection: {0}", line));

				action.selection = (byte)num;
			}
			return action;
		}

		// Returns an array of bytes for this action, for downloading to the alarm
		public override byte[] Encode()
		{
			byte[] codes = new byte[3];
			codes[0] = ActionCode;
			// The enum's numeric value is the byte the panel receives, and Decode checks it with
			// Enum.IsDefined.
			codes[1] = (byte)keypadMenu;
			codes[2] = selection;
			return codes;
		}

		private static string template = "Keypad Menu {0} Selection {1}";

		// Returns a string representation of this action, used for uploading and viewing in the UI
		public override string ToSource()
		{
            return String.Format(template, keypadMenu.ToString(),
                (selection < 10) ? selection.ToString() : "*") + DescriptionSuffix; // The * key is internally referred to as selection button 10    
		}

		public static byte ActionCode = 0x86;					// Instruction number

		// Creates an instance of this action based on the bytes provided, which will have been uploaded from an alarm
		public static ResponseAction Decode(byte[] codes, ref int index, Configuration configuration)
		{
			ActionKeypadMenuAndSelection action = new ActionKeypadMenuAndSelection();
            action.configuration = configuration;
            byte keyMenuNumber = codes[index+1];
			byte keySelectionNumber = codes[index+2];
			index += 3;

			// Make sure the keypad menu number is valid
			if (!Enum.IsDefined(typeof(KeypadMenu), (int)keyMenuNumber))
				throw new Exception(String.Format("Invalid keypad menu number: {0}", keyMenuNumber));
			action.keypadMenu = (KeypadMenu)keyMenuNumber;

            // keySelectionNumber ranges from 0 to 10 where 10 refers to key *
			action.selection = keySelectionNumber;

			return action;
		}

        #endregion
    }
}
